/*
 * Tree node for a background entry of a ColorTextType item. It wraps one PictureColorfulBGType,
 * exposed both as Obj and as the base DataType, reports the fixed name "PicColorfulBG" and allows
 * no child nodes.
 */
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
    /// 镂空字幕，背景
    /// </summary>
    [Serializable]
    public class ColorTextBgUnitNode : AbstractTreeNode
    {
        /// <summary>
        /// The constructor also stores this object as DataType, so replacing Obj later leaves
        /// DataType pointing at the old one.
        /// </summary>
        PictureColorfulBGType obj;

        internal PictureColorfulBGType Obj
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
            // The getter returns this fixed text.
            get { return "PicColorfulBG"; }
        }

        public override string DisplayName
        {
            get { return "PicColorfulBG"; }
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
        /// Removes this node's own background Obj from the parent's ColorTextType item list. The
        /// parent's DataType must be a ColorTextType.
        /// </summary>
        public override void RemoveChildNode(AbstractTreeNode node)
        {
            Children.Remove(node);
            PictureColorfulBGType pt = this.Obj;
            ColorTextType cText = (ColorTextType)node.Parent.DataType;
            cText.Items.Remove(pt);
        }

        public override string ToString()
        {
            return "PicColorfulUnit";
        }

        /// <summary>
        /// The default constructor wraps a new, empty PictureColorfulBGType.
        /// </summary>
        public ColorTextBgUnitNode()
            : this(new PictureColorfulBGType())
        {

        }

        public ColorTextBgUnitNode(PictureColorfulBGType pt)
        {
            Obj = pt;

            // CanAddChild false makes this a leaf, though it can still be deleted and edited.
            CanAddChild = false;
            this.CanDeleteNode = true;
            this.CanEditNode = true;
            this.Icon = "";
            this.DisplayName = "PicColorfulBG";
            this.Name = "PicColorfulBG";
            DataType = pt;
        }
    }

}
