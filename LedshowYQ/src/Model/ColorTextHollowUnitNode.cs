using System;
using Alrerel.Xml;

namespace LedshowYQ.Model
{
    /// <summary>
    /// A hollow (style) unit of a colourful text area.
    /// </summary>
    [Serializable]
    public class ColorTextHollowUnitNode : AbstractTreeNode
    {
        internal PictureColorfulStyleUnitType Obj { get; set; }

        public override string Name
        {
            get { return "PicColorfulStyleUnit"; }
        }

        public override string DisplayName
        {
            get { return "PicColorfulStyleUnit"; }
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
        /// Like the sibling unit nodes: the child leaves the tree, and this node's own entity leaves
        /// the list of the child's parent.
        /// </summary>
        public override void RemoveChildNode(AbstractTreeNode node)
        {
            Children.Remove(node);
            ColorTextType owner = (ColorTextType)node.Parent.DataType;
            owner.Items.Remove(Obj);
        }

        public override string ToString()
        {
            return "PicColorfulStyleUnit";
        }

        public ColorTextHollowUnitNode()
            : this(new PictureColorfulStyleUnitType())
        {
        }

        public ColorTextHollowUnitNode(PictureColorfulStyleUnitType pt)
        {
            Obj = pt;
            CanAddChild = false;
            CanDeleteNode = true;
            CanEditNode = true;
            Icon = "";
            DisplayName = "PicColorfulStyleUnit";
            Name = "PicColorfulStyleUnit";
            DataType = pt;
        }
    }
}
