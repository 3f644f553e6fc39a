/*
 * Wraps a PictureColorfulBGType as a tree leaf that can be edited and deleted but takes no
 * children, and whose Name and DisplayName getters always return "PicColorfulBG". The constructor
 * puts the same object in both Obj and DataType, so the tree and the data model share one
 * instance. RemoveChildNode keeps the two in step: it drops a node from Children and removes Obj
 * from the Items list of the ColorTextType held by that node's parent.
 */
using System;
using Alrerel.Xml;

namespace LedshowYQ.Model
{
    [Serializable]
    public class ColorTextBgUnitNode : AbstractTreeNode
    {
        private PictureColorfulBGType obj;

        internal PictureColorfulBGType Obj
        {
            get => obj;
            set => obj = value;
        }

        public override string Name
        {
            get
            {
                return "PicColorfulBG";
            }
        }

        public override string DisplayName
        {
            get
            {
                return "PicColorfulBG";
            }
        }

        public override AbstractTreeNode SelectedNode
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Called with no arguments, the node starts with its own new background object.
        /// </summary>
        public ColorTextBgUnitNode() : this(new PictureColorfulBGType())
        {
        }

        public ColorTextBgUnitNode(PictureColorfulBGType pt)
        {
            Obj = pt;
            CanAddChild = false;
            CanDeleteNode = true;
            CanEditNode = true;
            Icon = "";
            DisplayName = "PicColorfulBG";
            Name = "PicColorfulBG";
            DataType = pt;
        }

        #region AbstractTreeNode

        /// <summary>
        /// 添加子节点
        /// </summary>
        /// <param name="node">节点对象</param>
        public override void AddChildNode(AbstractTreeNode node)
        {
            base.AddChildNode(node);
        }

        /// <summary>
        /// 删除子节点
        /// </summary>
        /// <param name="node">节点对象</param>
        public override void RemoveChildNode(AbstractTreeNode node)
        {
            Children.Remove(node);
            PictureColorfulBGType pic = Obj;
            // Precondition: the parent's DataType must be a ColorTextType, or the cast throws
            // InvalidCastException; a null Parent throws NullReferenceException.
            ColorTextType data = (ColorTextType)node.Parent.DataType;
            // The item removed is this node's own Obj, not the removed node's data.
            data.Items.Remove(pic);
        }

        public override string ToString()
        {
            return "PicColorfulUnit";
        }
        #endregion
    }
}
