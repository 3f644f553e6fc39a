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
        /// Like the sibling unit nodes: the child leaves the tree, and this node's own entity leaves
        /// the list of the child's parent.
        /// </summary>
        public override void RemoveChildNode(AbstractTreeNode node)
        {
            Children.Remove(node);
            DatabaseUnitType owner = (DatabaseUnitType)node.Parent.DataType;
            owner.Items.Remove(Obj);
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
