/*
 * Wraps a ProgramType record as a node of an editable tree that can take, lose and edit children.
 * Name, DisplayName and ToString read Obj.name on each call. Adding or removing a child changes
 * both Children and Obj.Items, so the tree and the program data change together.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Alrerel.Xml;
using Alrerel.Utils;

namespace LedshowYQ.Model
{
    public class ProgramNode : AbstractTreeNode
    {
        /// <summary>
        /// Backing field for Obj. Both constructors set it first, because the name getters read
        /// through it.
        /// </summary>
        ProgramType fo;
        internal ProgramType Obj
        {
            get { return fo; }
            set { fo = value; }
        }


        public override string Name
        {
            get { return Obj.name; }
        }

        public override string DisplayName
        {
            get { return Obj.name; }
        }



        /// <summary>
        /// A program node reports itself as the selected node.
        /// </summary>
        public override AbstractTreeNode SelectedNode
        {
            get { return this; }
        }

        /// <summary>
        /// Keeps the tree and the program data in step: the node goes into Children and its
        /// DataType into Obj.Items.
        /// </summary>
        public override void AddChildNode(AbstractTreeNode node)
        {
            this.Children.Add(node);
            Obj.Items.Add(node.DataType);
        }

        public override void RemoveChildNode(AbstractTreeNode node)
        {
            this.Children.Remove(node);
            Obj.Items.Remove(node.DataType);
        }

        public override string ToString()
        {
            return Obj.name;
        }

        #region 构造函数
        public ProgramNode()
        {
            // Obj is assigned first because the lines below and the Name getter read it.
            Obj = new ProgramType();            
            this.Obj.name = "节目-1";
            this.Obj.bg_color = "0xff000000";
            this.Obj.bg_image = "";
            this.Obj.DeviceType = "0x0358";
            this.Obj.h = 96;
            this.Obj.w = 128;
            // A new empty list lets AddChildNode append straight away. The default program is 128
            // wide by 96 high.
            Obj.Items = new List<object>();
            base.CanAddChild = true;
            base.CanDeleteNode = true;
            base.CanEditNode = true;
            this.Icon = "";
            this.DisplayName = Obj.name;
            this.Name = Obj.name;
            // DataType is the same object as Obj, so a parent that stores DataType holds this very
            // ProgramType.
            base.DataType = Obj;
        }

        /// <summary>
        /// Wraps the given ProgramType as it is. Its Items must already be non-null
        /// before children are added or removed.
        /// </summary>
        public ProgramNode(ProgramType pt)
        {
            this.Obj = pt;
            base.CanAddChild = true;
            base.CanDeleteNode = true;
            base.CanEditNode = true;
            this.Icon = "";
            this.DisplayName = pt.name;
            this.Name = pt.name;
            base.DataType = pt;
        }

        #endregion
    }
}
