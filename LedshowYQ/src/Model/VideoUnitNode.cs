/*
 * Tree node that wraps one VideoUnitType, which it keeps both as Obj and as the base DataType.
 * Besides the fixed "VideoUnit" names and node flags (no children, deletable, editable), it stores
 * conversion state in plain settable fields: a finish value, an in-progress flag, progress and
 * total time. ConvertProgress hands this node to its parent VideoNode for progress updates.
 * RemoveChildNode drops a node from Children and removes this node's unit from the parent
 * VideoType's video_unit list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Xml.Serialization;
using Alrerel.Xml;
using LedshowYQ.PopView;

namespace LedshowYQ.Model
{
    [Serializable]
    public class VideoUnitNode : AbstractTreeNode
    {
        private VideoUnitType obj;

        internal VideoUnitType Obj
        {
            get
            {
                return obj;
            }
            set
            {
                obj = value;
            }
        }

        /// <summary>
        /// The getter always returns "VideoUnit", so reads give this constant whatever value is
        /// assigned through Name.
        /// </summary>
        public override string Name
        {
            get { return "VideoUnit"; }
        }

        public override string DisplayName
        {
            get { return "VideoUnit"; }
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
        /// Removes node from Children, then casts node.Parent.DataType to VideoType and removes
        /// this node's own Obj from its video_unit; if that DataType is not a VideoType, the cast
        /// throws InvalidCastException.
        /// </summary>
        public override void RemoveChildNode(AbstractTreeNode node)
        {
            Children.Remove(node);
            VideoUnitType vt = this.Obj;
            VideoType nodevideotype = (VideoType)node.Parent.DataType;
            nodevideotype.video_unit.Remove(vt);
        }

        public override string ToString()
        {
            return "VideoUnit";
        }

        /// <summary>
        /// This is an int, not a bool, and defaults to 0; like the three fields below, it takes any
        /// value with no range check.
        /// </summary>
        int isConvertFinish;
        public int IsConvertFinish
        {
            get { return isConvertFinish; }
            set { isConvertFinish = value; }
        }

        bool isBeingConverted;
        public bool IsBeingConverted
        {
            get { return isBeingConverted; }
            set { isBeingConverted = value; }
        }

        private int progress;
        public int Progress
        {
            get
            {
                return progress;
            }
            set
            {
                progress = value;
            }
        }

        int totalTime;
        public int TotalTime
        {
            get { return totalTime; }
            set { totalTime = value; }
        }

        /// <summary>
        /// SelectedNode returns this node, so its Parent must be a VideoNode or the cast throws.
        /// </summary>
        public void ConvertProgress(VideoView1 propView)
        {
            VideoNode vn = (VideoNode)SelectedNode.Parent;
            vn.ProgressUpdated(this, propView);
        }
        /// <summary>
        /// Chains with a fresh VideoUnitType, so on this path Obj and DataType both refer to one
        /// new non-null object.
        /// </summary>
        public VideoUnitNode()
            : this(new VideoUnitType())
        {
        }

        public VideoUnitNode(VideoUnitType pt)
            : base()
        {
            // The same pt object is stored as Obj and as DataType, so changes through one
            // reference are seen through the other.
            this.Obj = pt;
           
            this.CanAddChild = false;
            this.CanDeleteNode = true;
            this.CanEditNode = true;

            this.Icon = "";
            this.DisplayName = "VideoUnit";
            this.Name = "VideoUnit";
            this.DataType = pt;
        }
    }
}
