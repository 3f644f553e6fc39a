/*
 * Tree node that wraps a VideoUnitType model object, stored both in Obj and in the inherited
 * DataType. Overrides fix Name, DisplayName, ToString and SelectedNode. The node cannot take
 * children but can be deleted and edited. It also carries conversion state (IsConvertFinish,
 * IsBeingConverted, Progress) as plain fields with no checks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Alrerel.Xml;

namespace LedshowYQ2018.Model
{
    [Serializable]
    public class VideoUnitNode : AbstractTreeNode
    {
        internal VideoUnitType Obj { get; set; }

        /// <summary>
        /// Only the getter is overridden, so the constructor's assignment sets the base value while
        /// this getter always returns the fixed text.
        /// </summary>
        public override string Name
        {
            get
            {
                return "VideoUnit";
            }
        }

        public override string DisplayName
        {
            get
            {
                return "VideoUnit";
            }
        }
         

        /// <summary>
        /// Always returns this node, so a value stored through the inherited setter, as
        /// OnIsSelectedChanged does, is never read back here.
        /// </summary>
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
        /// Removes node from Children, then removes this node's own Obj from the VideoType held by
        /// node.Parent; node.Parent must be set and hold a VideoType, or the call throws.
        /// </summary>
        public override void RemoveChildNode(AbstractTreeNode node)
        {
            Children.Remove(node);
            VideoUnitType obj = this.Obj;
            VideoType parent = (VideoType)node.Parent.DataType;
            parent.video_unit.Remove(obj);
        }

        
        public override string ToString()
        {
            return "VideoUnit";
        }

         
        /// <summary>
        /// 制卡转码是否完成;
        /// </summary>
        private int isConvertFinish = 0;
        public int IsConvertFinish
        {
            get { return isConvertFinish; }
            set { isConvertFinish = value; }
        }
        private bool isBeingConverted = false;
        public bool IsBeingConverted
        {
            get { return isBeingConverted; }
            set { isBeingConverted = value; }
        }

        private int progress = 0;
        public int Progress
        {
            get { return progress; }
            set { progress = value; }
        }

        /// <summary>
        /// The parameterless form supplies a new, empty VideoUnitType.
        /// </summary>
        public VideoUnitNode() : this(new VideoUnitType()) { }
        public VideoUnitNode(VideoUnitType pt)
        {
            this.Obj = pt;
            CanAddChild = false;
            CanDeleteNode = true;
            CanEditNode = true;

            Icon = "";
            DisplayName = "VideoUnit";
            Name = "VideoUnit";
            DataType = pt;
        }
    }
}
