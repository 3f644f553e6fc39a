using System;
using Alrerel.Xml;

namespace LedshowYQ.Model
{
    /// <summary>
    /// A column setting of a database unit.
    /// </summary>
    [Serializable]
    public class DatabaseColumnNode : AbstractTreeNode
    {
        internal DbSpecifyColumnType Obj { get; set; }

        public override string Name
        {
            get { return "DBColumn"; }
        }

        public override string DisplayName
        {
            get { return "DBColumn"; }
        }

        public override AbstractTreeNode SelectedNode
        {
            get { return this; }
        }

        public override void AddChildNode(AbstractTreeNode node)
        {
            base.AddChildNode(node);
        }

        /// <summary>
        /// The child leaves the tree, and its entity leaves the list of the unit this column belongs
        /// to, as a column holds no list of its own.
        /// </summary>
        public override void RemoveChildNode(AbstractTreeNode node)
        {
            Children.Remove(node);
            DatabaseUnitType owner = (DatabaseUnitType)Parent.DataType;
            owner.Items.Remove(node.DataType);
        }

        public override string ToString()
        {
            return "DBColumn";
        }

        public DatabaseColumnNode()
            : this(new DbSpecifyColumnType())
        {
        }

        public DatabaseColumnNode(DbSpecifyColumnType pt)
        {
            Obj = pt;
            CanAddChild = true;
            CanDeleteNode = true;
            CanEditNode = true;
            Icon = "";
            DisplayName = "DBColumn";
            Name = "DBColumn";
            DataType = pt;
        }
    }
}
