/*
 * Wraps a ClockType as a leaf tree node that takes no children and counts itself as selected; its
 * name, display name and text are read from Obj.name on every call.
 */
using System;
using Alrerel.Xml;

namespace LedshowYQ.Model
{
    /// <summary>
    /// Dial clock area.
    /// </summary>
    [Serializable]
    public class ClockNode : AbstractTreeNode
    {
        internal ClockType Obj { get; set; }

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
            // Assumes the parent of the removed node holds a ProgramType; it is this clock's Obj
            // that is taken out of that program's Items.
            ProgramType program = (ProgramType)node.Parent.DataType;
            program.Items.Remove(Obj);
        }

        public override string ToString()
        {
            return Obj.name;
        }

        public ClockNode()
            : this(new ClockType())
        {
        }

        public ClockNode(ClockType pt)
        {
            Obj = pt;
            // No children can be added to a clock area.
            CanAddChild = false;
            CanDeleteNode = true;
            CanEditNode = true;
            Icon = "";
            DisplayName = Obj.name;
            Name = Obj.name;
            DataType = pt;
        }
    }
}
