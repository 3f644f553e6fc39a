/*
 * Tree node that wraps one BroderUnitType as a leaf under a border node. It cannot take children,
 * and its name, display name and text form are all the fixed text "BroderUnit". Its removal step
 * goes through the removed node's Parent to take a data object out of that parent's broder_unit
 * list.
 */
namespace LedshowYQ2018.Model
{
    using Alrerel.Xml;
    using System;
    using System.Collections.Generic;

    [Serializable]
    public class BroderUnitNode : AbstractTreeNode
    {
        private BroderUnitType obj;
        internal BroderUnitType Obj
        {
            get { return obj; }
            set { obj = value; }
        }

        public override string Name
        {
            get
            {
                return "BroderUnit";
            }
        }

        public override string DisplayName
        {
            get
            {
                return "BroderUnit";
            }
        }

        public override AbstractTreeNode SelectedNode
        {
            get { return this; }
        }

        /// <summary>
        /// 增加一child节点
        /// </summary>
        public override void AddChildNode(AbstractTreeNode node)
        {
            base.AddChildNode(node);
        }

        /// <summary>
        /// 移除一child节点
        /// </summary>
        public override void RemoveChildNode(AbstractTreeNode node)
        {
            Children.Remove(node);
            // Takes this node's own Obj out of the broder_unit list of the BroderType that
            // node.Parent holds. If that parent's DataType is not a BroderType, the cast gives
            // null and the Remove call throws.
            BroderUnitType cty = Obj;
            BroderType gt = node.Parent.DataType as BroderType;
            gt.broder_unit.Remove(cty);
        }

        public override string ToString()
        {
            return "BroderUnit";
        }

        /// <summary>
        /// The parameterless form passes a new BroderUnitType on, so Obj and DataType are never
        /// null after construction.
        /// </summary>
        public BroderUnitNode()
            : this(new BroderUnitType())
        {
        }
        public BroderUnitNode(BroderUnitType pt)
        {
            Obj = pt;
            CanAddChild = false;
            CanDeleteNode = true;
            CanEditNode = true;
            Icon = "";
            DisplayName = "BroderUnit";
            Name = "BroderUnit";
            // DataType is the same object as Obj, and that reference is what a parent BroderNode
            // adds to and removes from broder_unit.
            DataType = pt;
        }
    }
}
