using System;
using System.Collections.Generic;
using Alrerel.Xml;

namespace LedshowYQ2018.Model
{
    [Serializable]
    public class DatabaseCellNode : AbstractTreeNode
    {
        internal DbSpecifyCellType Obj
        {
            get { return this.obj; }
            set { this.obj = value; }
        }
        #region Overidden methods

        /// <summary>
        /// This property must be overrided.
        /// It returns a field that will be shown on the tree view.
        /// </summary>
        public override string Name
        {
            get
            {
                return "DBCell";
            }
        }

        /// <summary>
        /// This property must be overrided.
        /// It returns a field that will be shown on the tree view.
        /// </summary>
        public override string DisplayName
        {
            get
            {
                return "DBCell";
            }
        }

        /// <summary>
        /// This property must be overrided.
        /// It returns itself if this node is selected. Otherwise it tries to find the
        /// selected node in its children tree.
        /// </summary>
        public override AbstractTreeNode SelectedNode
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Add a child to this node.
        /// </summary>
        /// <param name="node">The node to add.</param>
        public override void AddChildNode(AbstractTreeNode node)
        {
            base.AddChildNode(node);

        }
        /// <summary>
        /// Remove a child from this node.
        /// </summary>
        /// <param name="node">The node to remove.</param>
        public override void RemoveChildNode(AbstractTreeNode node)
        {
            // A cell holds no list of its own, so the child's data is removed from the unit of this
            // node's Parent, whose DataType must be a DatabaseUnitType, or the cast throws.
            Children.Remove(node);
            DatabaseUnitType lpt = (DatabaseUnitType)Parent.DataType;
            lpt.Items.Remove(node.DataType);

        }

        /// <summary>
        /// Return the string that will be shown in the header of the property view.
        /// </summary>
        /// <returns>A string represents the state of the object.</returns>
        public override string ToString()
        {
            return "DBCell";
        }

        #endregion

        private DbSpecifyCellType obj;

        #region Initialization

        /// <summary>
        /// Constructor
        /// </summary>
        public DatabaseCellNode()
            : this(new DbSpecifyCellType())
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="pt">The cell data associated with this node.</param>
        public DatabaseCellNode(DbSpecifyCellType pt)
        {
            Obj = pt;
            // Unlike a column node, a cell node accepts children.
            CanAddChild = true;
            CanDeleteNode = true;
            CanEditNode = true;
            Icon = "";
            DisplayName = "DBCell";
            Name = "DBCell";
            DataType = pt;

        }
        #endregion
    }
}
