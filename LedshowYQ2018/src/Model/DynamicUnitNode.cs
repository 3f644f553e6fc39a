/*
 * Tree node that wraps one DynamicUnitType and always reports the fixed label "DynamicUnit". It
 * can be edited and deleted but takes no children. Removing a child drops that node from Children
 * and then removes this node's own model object from the Items of the DynamicType held by the
 * removed node's parent.
 */
using System;
using System.Collections.Generic;
using Alrerel.Xml;
using System.Xml.Serialization;

namespace LedshowYQ2018.Model {
    /// <summary>
    /// 动态动态区域
    /// </summary>
    [Serializable]
    public class DynamicUnitNode : AbstractTreeNode {
        /// <summary>
        /// Model object this node wraps; the constructor also stores it as DataType.
        /// </summary>
        internal Alrerel.Xml.DynamicUnitType Obj { get; set; }

        #region AbstractTreeNode 成员

        public override string Name {
            get { return "DynamicUnit"; }
        }

        public override string DisplayName {
            get { return "DynamicUnit"; }
        }

        public override AbstractTreeNode SelectedNode {
            get { return this; }
        }

        public override void AddChildNode(AbstractTreeNode node) {
            base.AddChildNode(node);
        }

        public override void RemoveChildNode(AbstractTreeNode node) {
            Children.Remove(node);
            DynamicUnitType obj = Obj;
            // The cast throws InvalidCastException if the removed node's parent holds anything
            // other than a DynamicType.
            DynamicType type = (DynamicType)node.Parent.DataType;
            type.Items.Remove(obj);
        }

        #endregion

        #region Constructors and Destructor

        public DynamicUnitNode()
            : this(new DynamicUnitType()) {
        }

        public DynamicUnitNode(DynamicUnitType pt) {
            Obj = pt;

            CanAddChild = false;
            CanDeleteNode = true;
            CanEditNode = true;

            Icon = "";
            DisplayName = "DynamicUnit";
            Name = "DynamicUnit";
            DataType = pt;
        }

        #endregion

        #region Override
        public override string ToString() {
            return "DynamicUnit";
        }
        #endregion
    }
}
