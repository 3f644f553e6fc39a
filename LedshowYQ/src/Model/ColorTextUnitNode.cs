/*
 * Wraps a PictureColorfulUnitType as a tree leaf that can be edited and deleted but takes no
 * children; Name, DisplayName and ToString all read "PicColorfulUnit". The constructor stores one
 * object as both Obj and DataType, so edits through the node reach the model directly.
 * RemoveChildNode keeps tree and model aligned: it drops a node from Children, then removes Obj
 * from the Items of the ColorTextType held by that node's parent.
 */
using System;
using Alrerel.Xml;

namespace LedshowYQ.Model
{
    [Serializable]
    public class ColorTextUnitNode : AbstractTreeNode
    {
        private PictureColorfulUnitType obj;

        internal PictureColorfulUnitType Obj
        {
            get => obj;
            set => obj = value;
        }

        public override string Name
        {
            get
            {
                return "PicColorfulUnit";
            }
        }

        public override string DisplayName
        {
            get
            {
                return "PicColorfulUnit";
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
        /// With no arguments, the node gets a new, empty unit object.
        /// </summary>
        public ColorTextUnitNode() : this(new PictureColorfulUnitType())
        {
        }

        public ColorTextUnitNode(PictureColorfulUnitType pt)
        {
            Obj = pt;
            CanAddChild = false;
            CanDeleteNode = true;
            CanEditNode = true;
            Icon = "";
            DisplayName = "PicColorfulUnit";
            Name = "PicColorfulUnit";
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
            PictureColorfulUnitType pic = Obj;
            // Precondition: the parent's DataType must be a ColorTextType, or the cast throws
            // InvalidCastException; a null Parent throws NullReferenceException.
            ColorTextType data = (ColorTextType)node.Parent.DataType;
            // The item removed is this node's own Obj rather than the removed node's data.
            data.Items.Remove(pic);

        }

        public override string ToString()
        {
            return "PicColorfulUnit";
        }
        #endregion
    }
}
