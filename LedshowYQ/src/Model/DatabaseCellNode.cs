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
        /// The child leaves the tree, and its entity leaves the list of the unit this cell belongs to,
        /// as a cell holds no list of its own.
        /// </summary>
        public override void RemoveChildNode(AbstractTreeNode node)
        {
            Children.Remove(node);
            DatabaseUnitType owner = (DatabaseUnitType)Parent.DataType;
            owner.Items.Remove(node.DataType);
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
