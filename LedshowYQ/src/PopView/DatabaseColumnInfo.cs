/*
 * Mutable record of one database column: a custom flag, order, name, alias, database name and a
 * free Tag object. ToString builds the display text from the name and the database name.
 */
using System.Windows.Forms;

namespace LedshowYQ.PopView
{
    public  class DatabaseColumnInfo
    {
        private bool _IsCustom;

        public bool IsCustom
        {
            get { return _IsCustom; }
            set { _IsCustom = value; }
        }

        private int _Order;

        public int Order
        {
            get { return _Order; }
            set { _Order = value; }
        }

        private string _Name;

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private string _AliaseName;

        public string AliaseName
        {
            get { return _AliaseName; }
            set { _AliaseName = value; }
        }
        private string _DBName;

        public string DBName
        {
            get { return _DBName; }
            set { _DBName = value; }
        }


        private object _Tag;
        public object Tag
        {
            get { return _Tag; }
            set { _Tag = value; }
        }
        public override string ToString()
        {
            // DBName is appended in parentheses only when it is non-empty. Name "Price" with
            // DBName "shop" gives "Price(shop)", and with DBName null or "" it gives just "Price".
            // A null Name is treated as empty when concatenated.
            string Txt = Name + (!string.IsNullOrEmpty(DBName) ? "(" + DBName + ")" : "");
            return Txt;
        }

    }
}
