/*
 * Holds an area's identifier and display name as plain settable strings, and makes ToString return
 * the name, so converting an instance to text yields it.
 */
namespace LedshowYQ.PopView
{
    public class AreaInfo
    {
        private string id;
        private string areaName;
        public string ID
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }
        public string name
        {
            get
            {
                return areaName;
            }
            set
            {
                areaName = value;
            }
        }


        /// <summary>
        /// Returns null while name is unset, because the backing field starts as null.
        /// </summary>
        public override string ToString()
        {
            return name;
        }

    }
}
