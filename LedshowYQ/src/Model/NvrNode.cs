/*
 * A tree node that wraps an NvrType and takes its name and display name from that object's name.
 * Adding or removing a child changes both the node's Children and the wrapped object's nvr_unit
 * list, which keeps the tree and the data model matching. Each child's DataType must be an
 * NvrUnitType.
 */
using System;
using System.Collections.Generic;
using Alrerel.Xml;

namespace LedshowYQ.Model
{
    [Serializable]
    public class NvrNode : AbstractTreeNode
    {
        private NvrType mObj;
        private string mCropType;
        internal NvrType Obj
        {
            get { return mObj; }
            set { mObj = value; }
        }
        /// <summary>
        /// Reads Obj.name each time, so a renamed NvrType shows its new name without any update to
        /// the node.
        /// </summary>
        public override string Name
        {
            get { return Obj.name; }
        }
        public override string DisplayName
        {
            get { return Obj.name; }
        }
        public override AbstractTreeNode SelectedNode
        {
            get { return this; }
        }
        public string CropType
        {
            get { return mCropType; }
            set { mCropType = value; }
        }
        /// <summary>
        /// Appends to Children and to nvr_unit in the same call, so both lists keep their entries
        /// in the same order.
        /// </summary>
        public override void AddChildNode(AbstractTreeNode node)
        {
            Children.Add(node);
            NvrType item = Obj;
            item.nvr_unit.Add((NvrUnitType)node.DataType);
        }
        public override void RemoveChildNode(AbstractTreeNode node)
        {
            Children.Remove(node);
            NvrType item = Obj;
            // Removing a child whose data is not in nvr_unit still takes the node out of Children.
            item.nvr_unit.Remove((NvrUnitType)node.DataType);
        }
        public override string ToString()
        {
            return Obj.name;
        }
        public NvrNode()
            : this(new NvrType())
        {

        }
        /// <summary>
        /// bbst must not be null, because the constructor reads Obj.name right away.
        /// </summary>
        public NvrNode(NvrType bbst)
        {
            Obj = bbst;
            CanAddChild = true;
            CanDeleteNode = true;
            CanEditNode = true;
            this.Icon = "/WpfSI;component/Images/blockseq.png";
            this.DisplayName = Obj.name;
            this.Name = Obj.name;
            this.DataType = bbst;
        }
    }
}
