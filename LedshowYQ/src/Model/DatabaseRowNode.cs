using System;
using Alrerel.Xml;

namespace LedshowYQ.Model
{
    /// <summary>
    /// A row setting of a database unit.
    /// </summary>
    [Serializable]
    public class DatabaseRowNode : AbstractTreeNode
    {
        internal DbSpecifyRowType Obj { get; set; }

        public override string Name
        {
            get { return "DBRow"; }
        }

        public override string DisplayName
        {
            get { return "DBRow"; }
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
        /// The child leaves the tree, and its entity leaves the list of the unit this row belongs to,
        /// as a row holds no list of its own.
        /// </summary>
        public override void RemoveChildNode(AbstractTreeNode node)
        {
            Children.Remove(node);
            DatabaseUnitType owner = (DatabaseUnitType)Parent.DataType;
            owner.Items.Remove(node.DataType);
        }

        public override string ToString()
        {
            return "DBRow";
        }

        public DatabaseRowNode()
            : this(new DbSpecifyRowType())
        {
        }

        public DatabaseRowNode(DbSpecifyRowType pt)
        {
            Obj = pt;
            CanAddChild = true;
            CanDeleteNode = true;
            CanEditNode = true;
            Icon = "";
            DisplayName = "DBRow";
            Name = "DBRow";
            DataType = pt;
        }
    }
}
