/*
 * Pairs a name with an integer index, both freely settable; ToString returns only the name, so it
 * gives null until a name is set.
 */
using System;

namespace LedshowYQ.PopView
{
    public class UnitTypeInfo
    {
        private string name;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        private int index;

        public int Index
        {
            get { return index; }
            set { index = value; }
        }

        override
        public string ToString()
        {
            return Name;
        }
    }
}
