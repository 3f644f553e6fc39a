/*
 * Tree node that wraps one PictureUnitType, keeping the same object as both Obj and DataType, with
 * the fixed name "PicUnit" and the flags of a leaf that can be edited and deleted.
 */
using System;
using System.Collections.Generic;
using Alrerel.Xml;

namespace LedshowYQ.Model
{
    [Serializable]
    public class PictureUnitNode : AbstractTreeNode
    {
        private PictureUnitType pictureUnit;
        internal PictureUnitType Obj
        {
            get { return pictureUnit; }
            set { pictureUnit = value; }
        }

        public override  string Name
        {
            get { return "PicUnit"; }
        }

        public override  string DisplayName
        {
            get { return "PicUnit"; }
        }

        public override  AbstractTreeNode SelectedNode
        {
            get { return this; }
        }

        public override void   AddChildNode(AbstractTreeNode node)
        {
            base.AddChildNode(node);
        }

        public override void RemoveChildNode(AbstractTreeNode node)
        {
            Children.Remove(node);
            PictureUnitType ls = Obj;
            // The removed node's parent must carry a PictureType as its DataType or this cast
            // throws; what is then removed from its Items is this node's own Obj, not anything
            // taken from the removed node.
            PictureType pictureType = (PictureType)node.Parent.DataType;
            pictureType.Items.Remove(ls);
        }

        public override string ToString()
        {
            return "PicUnit";
        }

        public PictureUnitNode()
            : this(new PictureUnitType())
        {
        }

        public PictureUnitNode(PictureUnitType pt)
        {
            Obj = pt;
            // CanAddChild false makes this node a leaf, while deleting and editing stay allowed.
            CanAddChild = false;
            CanDeleteNode = true;
            CanEditNode = true;
            Icon = "";
            DisplayName = "PicUnit";
            Name = "PicUnit";
            DataType = pt;
        }
    }
}
