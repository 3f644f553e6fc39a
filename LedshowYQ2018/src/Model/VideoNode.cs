/*
 * Tree node for one VideoType, labelled by the model's name, that can be edited, deleted and given
 * children. Adding or removing a child updates both Children and the model's video_unit list, so
 * the tree and the saved data stay in step.
 */
using System;
using System.Collections.Generic;
using Alrerel.Xml;
using System.Xml.Serialization;

namespace LedshowYQ2018.Model {
    /// <summary>
    /// 电视区域
    /// </summary>
    [Serializable]
    public class VideoNode : AbstractTreeNode {
        internal Alrerel.Xml.VideoType Obj { get; set; }

        public override string Name {
            get { return Obj.name; }
        }

        public override string DisplayName {
            get { return Obj.name; }
        }

        public override AbstractTreeNode SelectedNode {
            get { return this; }
        }

        public override void AddChildNode(AbstractTreeNode node) {
            Children.Add(node);
            VideoType screenType = Obj;
            // The child's DataType must be a VideoUnitType; otherwise the cast throws after the
            // node has already joined Children.
            screenType.video_unit.Add((VideoUnitType)node.DataType);
        }

        public override void RemoveChildNode(AbstractTreeNode node) {
            Children.Remove(node);
            VideoType screenType = Obj;
            screenType.video_unit.Remove((VideoUnitType)node.DataType);
        }

        public VideoNode()
            : this(new VideoType()) {
        }

        /// <summary>
        /// The overridden Name and DisplayName getters read Obj.name, so a later rename of the
        /// model shows without reassigning them.
        /// </summary>
        public VideoNode(VideoType bbst) {
            Obj = bbst;
            CanAddChild = true;
            CanDeleteNode = true;
            CanEditNode = true;
            Icon = "/WpfSI;component/Images/blockseq.png";
            DisplayName = Obj.name;
            Name = Obj.name;
            DataType = bbst;
        }

        #region Override

        public override string ToString() {
            return Obj.name;
        }
        #endregion

    }
}
