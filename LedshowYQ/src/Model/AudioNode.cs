/*
 * A tree node that wraps an AudioType. The AudioType's name supplies Name, DisplayName and
 * ToString. Adding or removing a child node also adds or removes that child's AudioUnitType in
 * Obj.audio_unit, so the tree and the data model change together.
 */
using System;
using System.Collections.Generic;
using Alrerel.Xml;


namespace LedshowYQ.Model
{
    [Serializable]
    public class AudioNode : AbstractTreeNode
    {
        AudioType gq = null;
        internal AudioType Obj
        {
            get
            {
                return gq;
            }
            set
            {
                gq = value;
            }
        }

        public override String Name
        {
            get
            {
                return Obj.name;
            }
        }

        public override String DisplayName
        {
            get
            {
                return Obj.name;
            }
        }

        public override AbstractTreeNode SelectedNode
        {
            get { return this; }
        }


        /// <summary>
        /// node.DataType must be an AudioUnitType; otherwise the cast throws after the node is
        /// already in Children.
        /// </summary>
        public override void AddChildNode(AbstractTreeNode node)
        {
            Children.Add(node);
            Obj.audio_unit.Add((AudioUnitType)node.DataType);
        }

        public override void RemoveChildNode(AbstractTreeNode node)
        {
            Children.Remove(node);
            Obj.audio_unit.Remove((AudioUnitType)node.DataType);
        }

        public override String ToString()
        {

            return Obj.name;

        }

        public AudioNode()
            : this(new AudioType())
        {

        }

        /// <summary>
        /// The Name and DisplayName getters read Obj.name each time, so renaming the wrapped
        /// AudioType later shows up without touching the node.
        /// </summary>
        public AudioNode(AudioType bbst)
        {
            Obj = bbst;
            this.CanAddChild = true;
            this.CanDeleteNode = true;
            this.CanEditNode = true;
            this.Icon = "~/ico/11.bmp";
            this.DisplayName = Obj.name;
            this.Name = Obj.name;
            this.DataType = bbst;

        }

    }
}
