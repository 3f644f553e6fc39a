/*
 * Wraps a TTSUnitType object as a node in the editing tree. The constructor stores the object in
 * both Obj and DataType, and marks the node as deletable and editable but unable to take children.
 * Removing a child drops it from Children, then removes this node's own object from the Items list
 * held by the removed node's parent data.
 */
using Alrerel.Xml;
using LedshowYQ.Model;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace LedshowYQ.Model
{
    [Serializable]
    public class TTSUnitNode : AbstractTreeNode
    {
        private TTSUnitType jj;
        internal TTSUnitType Obj
        {
            get => jj;
            set => jj = value;
        }
        public override string Name
        {
            get
            {
                return "TTSUnit";
            }
        }
        public override string DisplayName
        {
            get
            {
                return "TTSUnit";
            }
        }

        public override AbstractTreeNode SelectedNode
        {
            get
            {
                return this;
            }
        }

        public override void AddChildNode(AbstractTreeNode node)
        {
            base.AddChildNode(node);
        }
        public override void RemoveChildNode(AbstractTreeNode node)
        {
            this.Children.Remove(node);
            TTSUnitType tts = this.Obj;
            // The cast throws InvalidCastException if the removed node's parent holds data that is
            // not a TTSType.
            TTSType ltt = (TTSType)node.Parent.DataType;
            ltt.Items.Remove(tts);
        }

        public override string ToString()
        {
            return "DynamicUnit";
        }
        public TTSUnitNode() : this(new TTSUnitType())
        {
        }
        public TTSUnitNode(TTSUnitType pt)
        {
            Obj = pt;
            CanAddChild = false;
            CanDeleteNode = true;
            CanEditNode = true;
            Icon = "";
            DisplayName = "TTSUnit";
            Name = "TTSUnit";
            DataType = pt;
        }
    }
}
