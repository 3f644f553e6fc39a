/*
 * Wraps a CountDownType data object as a tree node that can be edited and deleted but takes no
 * children. Its name, display name and text all read Obj.name. Its child-removal override also
 * detaches this node's own CountDownType from the ProgramType held by the given node's parent.
 */
using Alrerel.Xml;
using System;
using System.Collections.Generic;

namespace LedshowYQ.Model
{
    /// <summary>
    /// 倒计时
    /// </summary>
    [Serializable]
    public class CountDownNode : AbstractTreeNode
    {
        internal CountDownType Obj { get; set; }

        public CountDownNode() : this(new CountDownType())
        {

        }

        public CountDownNode(CountDownType pt)
        {
            Obj = pt;
            CanAddChild = false;
            CanDeleteNode = true;
            CanEditNode = true;
            Icon = "";
            this.DisplayName = Obj.name;
            this.Name = Obj.name;

            // DataType exposes the same CountDownType to generic node code, which reads and casts
            // it the way GroupNode does with a child's DataType.
            this.DataType = pt;
        }

        /// <summary>
        /// Name and DisplayName read Obj.name on every access, so a rename of the data object shows
        /// up without resetting these properties.
        /// </summary>
        public override string Name
        {
            get { return Obj.name; }
        }

        /// <summary>
        /// 显示名称
        /// </summary>
        public override string DisplayName
        {
            get
            {
                return Obj.name;
            }
        }

        public override AbstractTreeNode SelectedNode
        {
            get { return this; }
        }

        public override void AddChildNode(AbstractTreeNode node)
        {
            base.AddChildNode(node);
        }

        public override void RemoveChildNode(AbstractTreeNode node)
        {
            this.Children.Remove(node);
            // This removes this node's own Obj, not the passed node's data, from the ProgramType
            // of node.Parent. node.Parent must be non-null and its DataType must be a ProgramType,
            // or the cast throws.
            CountDownType CountDownType = Obj;
            ProgramType programType = (ProgramType)node.Parent.DataType;
            programType.Items.Remove(CountDownType);
        }

        public override string ToString()
        {
            return Obj.name;
        }
    }
}
