/*
 * Wraps a DynamicUnitType as a tree node whose name, display name and label are all the fixed text
 * DynamicUnit. Adding a child is left to the base class. Removal drops the child and detaches this
 * node's unit from the DynamicType held by the removed node's parent.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Alrerel.Utils;
using Alrerel.Xml;

namespace LedshowYQ.Model
{
      [Serializable]
    public class DynamicUnitNode : AbstractTreeNode
    {
          private DynamicUnitType obj;
          internal DynamicUnitType Obj
          {
              get { return obj; }
              set { obj = value; }
          }

        public override string Name
        {
            get
            {
                return "DynamicUnit";
            }
        }
        public override string DisplayName
        {
            get
            {
                return "DynamicUnit";
            }
        }
        public override AbstractTreeNode SelectedNode
        {
            get
            {
                return this;
            }
        }
        public override void AddChildNode(AbstractTreeNode node)
        {
            // Unlike removal, adding a child leaves Obj and the parent's Items untouched.
            base.AddChildNode(node);
        }
        public override void RemoveChildNode(AbstractTreeNode node)
        {
            Children.Remove(node);
            DynamicUnitType pt = Obj;
            // Requires node.Parent.DataType to be a DynamicType; it is this node's Obj, not the
            // removed node's data, that is taken out of r.Items.
            DynamicType r = (DynamicType)node.Parent.DataType;
            r.Items.Remove(pt);
        }
        public override string ToString()
        {
            return "DynamicUnit";
        }
        public DynamicUnitNode()
            : this(new DynamicUnitType())
        {

        }
        public DynamicUnitNode(DynamicUnitType pt)
        {
            Obj = pt;
            CanAddChild = false;
            CanDeleteNode = true;
            CanEditNode = true;
            Icon = "";
            DisplayName = "DynamicUnit";
            Name = "DynamicUnit";
            DataType = pt;
        }
    }
}
