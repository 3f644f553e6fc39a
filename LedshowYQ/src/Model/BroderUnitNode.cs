/*
 * A leaf node in the editing tree that wraps a single BroderUnitType, always named and displayed
 * as "BroderUnit". It cannot take children. When it is removed, its data object is also dropped
 * from the broder_unit list of the parent's BroderType.
 */
using System;
using System.Collections.Generic;
using Alrerel.Xml;

namespace LedshowYQ.Model
{
    [Serializable]
    public class BroderUnitNode : AbstractTreeNode
    {
        private BroderUnitType mObj;
        internal BroderUnitType Obj
        {
            get { return mObj; }
            set { mObj = value; }
        }
        public override string Name
        {
            get { return "BroderUnit"; }
        }
        public override string DisplayName
        {
            get { return "BroderUnit"; }
        }

        public override AbstractTreeNode SelectedNode
        {
            get { return this; }
        }
        /// <summary>
        /// Only defers to the base class and changes no broder_unit list.
        /// </summary>
        public override void AddChildNode(AbstractTreeNode node)
        {
            base.AddChildNode(node);
        }
        public override void RemoveChildNode(AbstractTreeNode node)
        {
            // Removes this node's own Obj, not the argument's data, from the list held by the
            // argument's parent. The cast requires that parent's DataType to be a BroderType.
            Children.Remove(node);
            BroderUnitType bp = Obj;
            BroderType bbs = (BroderType)node.Parent.DataType;
            bbs.broder_unit.Remove(bp);
        }
        public override string ToString()
        {
            return "BroderUnit";
        }
        public BroderUnitNode()
            : this(new BroderUnitType())
        {

        }
        /// <summary>
        /// Obj and DataType refer to the same object, and CanAddChild is false, so this node stays
        /// a leaf.
        /// </summary>
        public BroderUnitNode(BroderUnitType pt)
        {
            Obj = pt;
            CanAddChild = false;
            CanDeleteNode = true;
            CanEditNode = true;
            this.Icon = "";
            this.DisplayName = "BroderUnit";
            this.Name = "BroderUnit";
            this.DataType = pt;
        }
    }
}
