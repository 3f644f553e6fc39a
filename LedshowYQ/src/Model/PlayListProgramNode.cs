/*
 * Wraps objects from Alrerel.Xml (PlayItemType, VideoType, TimeType, AudioUnitType) in
 * AbstractTreeNode subclasses for a tree view. Each node keeps its backing object twice: in a
 * private field exposed through the internal Obj property, and in DataType, which the constructor
 * sets. The base class and other code use DataType to reach the data behind a node. VideoNode
 * keeps its Children list and its VideoType.video_unit list in step on add and remove. TimeNode
 * and AudioUnitNode delete their backing object from the data held by the argument node's parent.
 * YBTimePanel_Unit is a plain serializable record of string fields.
 */
namespace LedshowYQ.Model
{
    using Alrerel.Xml;
    using System;
    using System.Collections.Generic;
    using System.Xml;
    using System.Xml.Serialization;
    using LedshowYQ.PopView;
    using log4net;

    [Serializable]
    public class PlayListProgramNode : AbstractTreeNode
    {
        /// <summary>
        /// Backing play item for this node; the constructor stores the same object in DataType.
        /// </summary>
        private PlayItemType _pi;
        internal Alrerel.Xml.PlayItemType Obj
        {
            get { return _pi; }
            set { _pi = value; }
        }

        public override string Name
        {
            get
            {
                return "program";
            }
        }

        public override string DisplayName
        {
            get
            {
                return "program";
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
        /// Chains to the main constructor with a fresh PlayItemType, so a default-built node starts
        /// with an empty backing object rather than null.
        /// </summary>
        public PlayListProgramNode() : this(new PlayItemType()) { }


        public PlayListProgramNode(PlayItemType mt)
            : base()
        {
            this.Obj = mt;
            // A program node is a leaf that can be edited and deleted; no children are added under
            // it.
            this.CanAddChild = false;
            this.CanDeleteNode = true;
            this.CanEditNode = true;
            this.Icon = "";
            this.DisplayName = "program";
            this.Name = "program";
            this.DataType = mt;
        }
    }

    [Serializable]
    public class VideoNode : AbstractTreeNode
    {
        /// <summary>
        /// Backing video object; Name, DisplayName and ToString all read its name field.
        /// </summary>
        private VideoType _vt;

        internal Alrerel.Xml.VideoType Obj
        {
            get { return _vt; }
            set { _vt = value; }
        }

        private string _cropType;
        public string CropType { get { return _cropType; } set { _cropType = value; } }

        /// <summary>
        /// Reads _vt.name on every access, so renaming the VideoType shows here without touching
        /// the node. The value the constructor assigns to Name is not what this getter returns.
        /// </summary>
        public override string Name
        {
            get
            {
                return _vt.name;
            }
        }

        public override string DisplayName
        {
            get
            {
                return _vt.name;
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
        /// The child goes into Children first, and then its DataType is cast to VideoUnitType and
        /// appended to video_unit. A child whose DataType is any other type makes the cast throw
        /// after Children has already been changed.
        /// </summary>
        public override void AddChildNode(AbstractTreeNode node)
        {
            Children.Add(node);
            VideoType vt = this.Obj;
            vt.video_unit.Add((VideoUnitType)node.DataType);
        }
        /// <summary>
        /// Mirrors AddChildNode, removing the same child from both Children and the VideoType's
        /// video_unit list.
        /// </summary>
        public override void RemoveChildNode(AbstractTreeNode node)
        {
            Children.Remove(node);
            VideoType vt = this.Obj;
            vt.video_unit.Remove((VideoUnitType)node.DataType);
        }
        public override string ToString()
        {
            return this._vt.name;
        }

        /// <summary>
        /// 修改界面上的播放百分比
        /// </summary>
        public void ProgressUpdated(VideoUnitNode vuNode, LedshowYQ.PopView.VideoView1 propView)
        {
            // With no view open (null), the progress change is dropped; otherwise the view gets
            // the unit's current Progress together with the unit node itself.
            if (propView != null)
            {
                propView.UpdateUI(vuNode.Progress, vuNode);
            }
        }


        public VideoNode()
            : this(new VideoType())
        {

        }

        /// <summary>
        /// The constructor reads _vt.name right after Obj is set, so passing a null VideoType
        /// throws here.
        /// </summary>
        public VideoNode(VideoType vt)
            : base()
        {
            this.Obj = vt;
            this.CanAddChild = true;
            this.CanDeleteNode = true;
            this.CanEditNode = true;
            this.Icon = "/WpfSI;component/Images/blockseq.png";
            this.DisplayName = this._vt.name;
            this.Name = this._vt.name;
            this.DataType = vt;
        }


    }

    [Serializable]
    public class TimeNode : AbstractTreeNode
    {
        private TimeType _tt;

        internal Alrerel.Xml.TimeType Obj
        {
            get { return _tt; }
            set { _tt = value; }
        }

        public override string Name
        {
            get
            {
                return this._tt.name;
            }
        }

        public override string DisplayName
        {
            get
            {
                return this._tt.name;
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
        /// Adds a child node
        /// </summary>
        /// <param name="node">node</param>
        public override void AddChildNode(AbstractTreeNode node)
        {
            // Forwards to the base class unchanged, even though the constructor sets CanAddChild
            // to false.
            base.AddChildNode(node);
        }

        /// <summary>
        /// Removes the argument from Children, then removes this node's own TimeType from the Items
        /// of the argument's parent. That parent's DataType must be a ProgramType, or the cast
        /// throws.
        /// </summary>
        public override void RemoveChildNode(AbstractTreeNode node)
        {
            Children.Remove(node);
            TimeType tt = this.Obj;
            ProgramType pt = (ProgramType)node.Parent.DataType;
            pt.Items.Remove(tt);
        }

        public override string ToString()
        {
            return this._tt.name;
        }
        public TimeNode()
            : this(new TimeType())
        {

        }

        /// <summary>
        /// Builds a leaf node, because CanAddChild is false. Name and DisplayName are taken from
        /// the TimeType, so pt must not be null.
        /// </summary>
        public TimeNode(TimeType pt)
            : base()
        {
            this.Obj = pt;
            this.CanAddChild = false;
            this.CanDeleteNode = true;
            this.CanEditNode = true;


            this.Icon = "";
            this.DisplayName = this._tt.name;
            this.Name = this._tt.name;
            this.DataType = pt;
        }


    }
    /// <summary>
    /// Every field is stored as text, including position, size and alignment. This class does not
    /// parse or range-check any of them.
    /// </summary>
    [Serializable]
    public class YBTimePanel_Unit
    {
        public string x;
        public string y;
        public string w;
        public string h;

        public string align_h;
        public string align_v;
        public string type;

        public string color;
        public string mode;
        public string table;
    }

    [Serializable]
    public class AudioUnitNode : AbstractTreeNode
    {
        private AudioUnitType _aut;

        internal Alrerel.Xml.AudioUnitType Obj
        {
            get { return _aut; }
            set { _aut = value; }
        }

        public override string Name
        {
            get
            {
                return "AudioUnit";
            }
        }

        public override string DisplayName
        {
            get
            {
                return "AudioUnit";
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
        /// Adds a child node
        /// </summary>
        /// <param name="node">node</param>
        public override void AddChildNode(AbstractTreeNode node)
        {
            base.AddChildNode(node);
        }

        /// <summary>
        /// Follows the same pattern as TimeNode: this node's AudioUnitType is removed from the
        /// audio_unit list of the argument's parent, whose DataType must be an AudioType.
        /// </summary>
        public override void RemoveChildNode(AbstractTreeNode node)
        {
            Children.Remove(node);
            AudioUnitType tt = this.Obj;
            AudioType pt = (AudioType)node.Parent.DataType;
            pt.audio_unit.Remove(tt);
        }

        public override string ToString()
        {
            return "AudioUnit";
        }
        public AudioUnitNode()
            : this(new AudioUnitType())
        {

        }

        /// <summary>
        /// Uses the fixed label "AudioUnit" instead of any field of the AudioUnitType, so every
        /// audio unit shows under the same name.
        /// </summary>
        public AudioUnitNode(AudioUnitType pt)
            : base()
        {
            this.Obj = pt;
            this.CanAddChild = false;
            this.CanDeleteNode = true;
            this.CanEditNode = true;


            this.Icon = "";
            this.DisplayName = "AudioUnit";
            this.Name = "AudioUnit";
            this.DataType = pt;
        }


    }
}
