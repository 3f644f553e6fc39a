/*
 * The root of the group tree, wrapping a RootGroup. It always reports Name and DisplayName as
 * "Root" and identifies itself by the group's unique_identifier in ToString. Each child node's
 * GroupType is added to or removed from Obj.Items along with the node itself.
 */
using System;
using System.Collections.Generic;
using Alrerel.Utils.Helper;
using Alrerel.Xml;

namespace LedshowYQ.Model
{
    [Serializable]
    public class RootGroupNode : AbstractTreeNode
    {
        RootGroup gp = null;
        internal RootGroup Obj
        {
            get
            {
                return gp;
            }
            set
            {
                gp = value;
            }
        }

        public override String Name
        {
            get
            {
                return "Root";
            }
        }

        public override String DisplayName
        {
            get
            {
                return "Root";
            }
        }

        public override AbstractTreeNode SelectedNode
        {
            get { return this; }
        }

        /// <summary>
        /// Children must carry a GroupType in DataType; any other type makes the cast throw after
        /// the node has already been added to Children.
        /// </summary>
        public override void AddChildNode(AbstractTreeNode node)
        {
            Children.Add(node);
            Obj.Items.Add((GroupType)node.DataType);

        }

        public override void RemoveChildNode(AbstractTreeNode node)
        {
            Children.Remove(node);
            Obj.Items.Remove((GroupType)node.DataType);
        }

        public override String ToString()
        {

            return Obj.unique_identifier;

        }

        /// <summary>
        /// Builds a new empty root with a fresh identifier from GlobalHelper.OnCreateGuid, version
        /// "1" and an empty Items list ready for AddChildNode.
        /// </summary>
        public RootGroupNode()
        {
            
            Obj = new RootGroup();
            Obj.unique_identifier = GlobalHelper.OnCreateGuid();
            Obj.version = "1";
            Obj.Items = new List<GroupType>();

            this.CanAddChild = true;
            this.CanDeleteNode = true;
            this.CanEditNode = true;
            this.Icon = "";
            this.DisplayName = "Root";
            this.Name = "Root";
            this.DataType = Obj;

        }

        /// <summary>
        /// Wraps an existing RootGroup as it is, without setting its fields; its Items must already
        /// be non-null for AddChildNode and RemoveChildNode to work.
        /// </summary>
        public RootGroupNode(RootGroup gt)
        {
            Obj = gt;
            this.CanAddChild = true;
            this.CanDeleteNode = true;
            this.CanEditNode = true;
            this.Icon = "";
            this.DisplayName = "Root";
            this.Name = "Root";
            this.DataType = gt;

        }

    }
}
