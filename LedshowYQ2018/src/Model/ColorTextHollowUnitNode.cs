using System;
using System.Collections.Generic;
using log4net;
using Alrerel.Xml;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Security.Cryptography;
using log4net.Config;
using LeshowSecondCommand;
using LedshowYQ2018.BrireLix;
using LedshowYQ2018.Model;

namespace LedshowYQ2018.Model
{
    /// <summary>
    /// 镂空字幕，多字幕
    /// </summary>
    [Serializable]
    public class ColorTextHollowUnitNode : AbstractTreeNode
    {
        PictureColorfulStyleUnitType obj;

        /// <summary>
        /// Typed payload for this node; the constructor stores the same object in DataType, so both
        /// always refer to one instance unless either is reassigned later.
        /// </summary>
        internal PictureColorfulStyleUnitType Obj
        {
            set
            {
                obj = value;
            }
            get
            {
                return obj;
            }
        }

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
            get
            {
                return this;
            }
        }

        public override void AddChildNode(AbstractTreeNode node)
        {
            base.AddChildNode(node);
        }

        /// <summary>
        /// Removes the node from the tree and then removes this node's own Obj from the parent's
        /// ColorTextType item list. It relies on node.Parent.DataType being a ColorTextType,
        /// otherwise the cast throws. The Obj removed is the one on this node, not the one on the
        /// argument.
        /// </summary>
        public override void RemoveChildNode(AbstractTreeNode node)
        {
            Children.Remove(node);
            PictureColorfulStyleUnitType pt = this.Obj;
            ColorTextType cText = (ColorTextType)node.Parent.DataType;
            cText.Items.Remove(pt);
        }

        public override string ToString()
        {
            return "PicColorfulUnit";
        }

        public ColorTextHollowUnitNode()
            : this(new PictureColorfulStyleUnitType())
        {

        }

        /// <summary>
        /// Leaf node: children cannot be added, but the node can be deleted and edited. Name and
        /// DisplayName always return the fixed label, whatever the setters are given.
        /// </summary>
        public ColorTextHollowUnitNode(PictureColorfulStyleUnitType pt)
        {
            Obj = pt;

            CanAddChild = false;
            this.CanDeleteNode = true;
            this.CanEditNode = true;
            this.Icon = "";
            this.DisplayName = "PicColorfulStyleUnit";
            this.Name = "PicColorfulStyleUnit";
            DataType = pt;
        }
    }

}
