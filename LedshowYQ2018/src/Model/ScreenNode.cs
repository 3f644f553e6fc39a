using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Alrerel.Xml;
using System.ComponentModel;
using System.Runtime.Serialization.Formatters.Binary;

namespace LedshowYQ2018.Model
{
    /// <summary>
    /// This is the common tree node for a level.
    /// </summary>
    [Serializable]
    public class ScreenNode : AbstractTreeNode
    {
        internal ScreenType Obj
        {
            get { return screenType; }
            set { screenType = value; }
        }
        public bool IsSend
        {
            get { return this.isSend; }
            set { this.isSend = value; }
        }
        public RootBulletin Bulletins
        {
            get { return this.bulletins; }
            set { this.bulletins = value; }
        }
        public uint DisplayKey
        {
            get { return this.displayKey; }
            set { this.displayKey = value; }
        }
        public IntPtr SendHandle
        {
            get { return this.sendHandle; }
            set { this.sendHandle = value; }
        }
        /// <summary>
        /// This property must be overrided.
        /// It returns a field that will be shown on the tree view.
        /// </summary>
        public override string Name
        {
            get
            {
                return Obj.name;
            }
        }

        private ScreenType screenType;

        #region Overidden methods

        /// <summary>
        /// This property must be overrided.
        /// It returns a field that will be shown on the tree view.
        /// </summary>
        public override string DisplayName
        {
            get
            {
                return Obj.name;
            }
        }

        /// <summary>
        /// This property must be overrided.
        /// It returns itself if this node is selected. Otherwise it tries to find the
        /// selected node in its children tree.
        /// </summary>
        public override AbstractTreeNode SelectedNode
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Add a child to this node.
        /// </summary>
        /// <param name="node">The node to add.</param>
        public override void AddChildNode(AbstractTreeNode node)
        {
            // Keeps the tree children and ScreenType.Items in step; the node's DataType must be a
            // ScreenProgramType, or the cast throws.
            Children.Add(node);
            ScreenType slevel = Obj;
            slevel.Items.Add((ScreenProgramType)node.DataType);

        }
        /// <summary>
        /// Remove a child from this node.
        /// </summary>
        /// <param name="node">The node to remove.</param>
        public override void RemoveChildNode(AbstractTreeNode node)
        {
            // Takes this screen out of its parent group's items, so node.Parent must already be
            // set and its DataType must be a GroupType.
            Children.Remove(node);
            ScreenType slevel = Obj;
            GroupType gp = (GroupType)node.Parent.DataType;
            gp.Items.Remove(slevel);

        }

        /// <summary>
        /// Return the string that will be shown in the header of the property view.
        /// </summary>
        /// <returns>A string represents the state of the object.</returns>
        public override string ToString()
        {
            return Obj.name;
        }

        #endregion

        #region Initialization

        /// <summary>
        /// Constructor
        /// </summary>
        public ScreenNode()
            : this(new ScreenType())
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="st">The screen data associated with this node.</param>
        public ScreenNode(ScreenType st)
        {
            Obj = st;
            // Each new node starts with display key 0.
            DisplayKey = 0;
            CanAddChild = true;
            CanDeleteNode = true;
            CanEditNode = true;
            Icon = "";
            // Name and DisplayName are set from the screen name here, but the overridden getters
            // always read Obj.name, so renaming the screen changes what they return.
            DisplayName = st.name;
            Name = st.name;
            DataType = st;

        }
        #endregion
        #region ---Clone---

        /// <summary>
        /// Makes a deep copy through binary serialization, so every object reachable from this node
        /// must be [Serializable], or Serialize throws.
        /// </summary>
        public Object Clone()
        {
            using (Stream objStream = new MemoryStream()) //实例化一个流对象
            {
                IFormatter formatter = new BinaryFormatter();
                formatter.Serialize(objStream, this);//序列化 
                // The stream has to be rewound to the start before it can be deserialized.
                objStream.Seek(0, SeekOrigin.Begin);//设置当前流的位置为流的开始 
                return (ScreenNode)formatter.Deserialize(objStream); //反序列化、返回object 
            }
        }
        /// <summary>
        /// Copies only the identifier, width and height into a fresh ScreenNode; every other field
        /// keeps its default value.
        /// </summary>
        public Object CloneForValidation()
        {
            ScreenNode obj = new ScreenNode();
            obj.Obj = new ScreenType();
            obj.Obj.unique_identifier = this.Obj.unique_identifier;
            obj.Obj.w = this.Obj.w;
            obj.Obj.h = this.Obj.h;
            return obj;
        }
        #endregion

        #region private variable
        private bool isSend;
        private RootBulletin bulletins;
        private uint displayKey;
        private IntPtr sendHandle;
        #endregion
    }
}
