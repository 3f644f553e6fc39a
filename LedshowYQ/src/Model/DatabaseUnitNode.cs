/*
 * Wraps a DatabaseUnitType as a leaf tree node labelled with its database IP and user name. Child
 * add and remove calls mirror each change into the wrapped object's Items list. Removal also
 * detaches the unit from the DatabaseType held by the removed node's parent.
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
    public class DatabaseUnitNode:AbstractTreeNode
    {
          private DatabaseUnitType obj;
          internal DatabaseUnitType Obj
          {
              get { return obj; }
              set { obj = value; }
          }
        public override string Name
        {
            get
            {
                return "DBUnit";
            }
        }
        public override string DisplayName
        {
            get
            {
                return "DBUnit";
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
        /// Children and Obj.Items are appended together, so both lists keep the same order.
        /// </summary>
        public override void AddChildNode(AbstractTreeNode node)
        {
            this.Children.Add(node);
            DatabaseUnitType pt = Obj;
            pt.Items.Add(node.DataType);
        }
        public override void RemoveChildNode(AbstractTreeNode node)
        {
            Children.Remove(node);
            DatabaseUnitType pt = Obj;
            pt.Items.Remove(node.DataType);

            // Requires node.Parent to be set and its DataType to be a DatabaseType, otherwise the
            // cast throws.
            DatabaseType r = (DatabaseType)node.Parent.DataType;
            r.db_unit.Remove(pt);
        }
        public override string ToString()
        {
            return Obj.db_ip + "(" + Obj.user_name + ")";
        }
        public DatabaseUnitNode()
            : this(new DatabaseUnitType())
        {

        }
        public DatabaseUnitNode(DatabaseUnitType pt)
        {
            // Obj and DataType hold the same instance, so a change made through either is seen by
            // both; the Name and DisplayName getters above return fixed text whatever is assigned
            // here.
            Obj = pt;
            CanAddChild = false;
            CanDeleteNode = true;
            CanEditNode = true;
            Icon = "";
            DisplayName = "DBUnit";
            Name = "DBUnit";
            DataType = pt;
        }
    }
}
