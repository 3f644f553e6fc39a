/*
 * Wraps a ListType as a node in the project tree. The node's name, display name and string form
 * all come from the wrapped object's type field. The constructor marks the node as one that may
 * take children, be deleted and be edited. The parameterless constructor supplies a fresh
 * ListType, so Obj starts out non-null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Alrerel.Xml;
using LedshowYQ.Model;

namespace LedshowYQ.Model
{
    [Serializable]
    public class PlayListNode : AbstractTreeNode
    {
        private ListType m_Obj = null;
        internal ListType Obj
        {
            get { return m_Obj; }
            set { m_Obj = value; }
        }

        public override string Name
        {
            get
            {
                // Obj is read on every call, so if Obj is set to null then Name, DisplayName and
                // ToString throw NullReferenceException.
                return this.Obj.type.ToString();
            }
        }

        public override string DisplayName
        {
            get
            {
                return this.Obj.type.ToString();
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
            base.AddChildNode(node);
        }

        /// <summary>
        /// Unlike AddChildNode, which goes through the base class, this removes the node straight
        /// from Children.
        /// </summary>
        public override void RemoveChildNode(AbstractTreeNode node)
        {
            this.Children.Remove(node);
        }
        
        public override string ToString()
        {
            return this.m_Obj.type.ToString();
        }

        public PlayListNode()
            : this(new ListType())
        {
        }

        public PlayListNode(ListType mt)
        {
            this.Obj = mt;

            this.CanAddChild = true;
            this.CanDeleteNode = true;
            this.CanEditNode = true;
            this.Icon = "";
            this.DisplayName = mt.type.ToString();
            this.Name = mt.type.ToString();
            // DataType refers to the same ListType instance as Obj.
            this.DataType = mt;
        }
    }
}
