/*
 * Wraps a ScreenProgramType as a leaf tree node whose labels come from Obj.name on every read, and
 * which is always its own selected node.
 */
using System;
using Alrerel.Xml;

namespace LedshowYQ.Model
{
    /// <summary>
    /// A program entry of a screen (ScreenType.Items): where the program file lies and when it
    /// plays.
    /// </summary>
    [Serializable]
    public class ScreenProgramNode : AbstractTreeNode
    {
        internal ScreenProgramType Obj { get; set; }

        public override string Name
        {
            get
            {
                return Obj.name;
            }
        }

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
            Children.Remove(node);
            // The parent of the removed node must hold a ScreenType, or the cast throws; this
            // entry's Obj is taken out of that screen's Items.
            ScreenType screen = (ScreenType)node.Parent.DataType;
            screen.Items.Remove(Obj);
        }

        public override string ToString()
        {
            return Obj.name;
        }

        public ScreenProgramNode()
            : this(new ScreenProgramType())
        {
        }

        /// <summary>
        /// spt becomes both Obj and DataType, so edits made through either are seen by the other.
        /// </summary>
        public ScreenProgramNode(ScreenProgramType spt)
        {
            Obj = spt;
            // Program entries hold no child nodes.
            CanAddChild = false;
            CanDeleteNode = true;
            CanEditNode = true;
            Icon = "";
            DisplayName = spt.name;
            Name = spt.name;
            DataType = spt;
        }
    }
}
