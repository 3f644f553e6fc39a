using System;
using Alrerel.Xml;

namespace LedshowYQ.Model
{
    /// <summary>
    /// A cell setting of a database unit.
    /// </summary>
    [Serializable]
    public class DatabaseCellNode : AbstractTreeNode
    {
        internal DbSpecifyCellType Obj { get; set; }

        public override string Name
        {
            get { return "DBCell"; }
        }

        public override string DisplayName
        {
            get { return "DBCell"; }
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
            return "DBCell";
        }

        public DatabaseCellNode()
            : this(new DbSpecifyCellType())
        {
        }

        public DatabaseCellNode(DbSpecifyCellType pt)
        {
            Obj = pt;
            CanAddChild = true;
            CanDeleteNode = true;
            CanEditNode = true;
            Icon = "";
            DisplayName = "DBCell";
            Name = "DBCell";
            DataType = pt;
        }
    }
}
