using System;
using System.Collections.Generic;
using Alrerel.Xml;

namespace LedshowYQ.Model
{
    [Serializable]
    public class DatabaseConditionDisplayNode : AbstractTreeNode
    {
        #region 接口实现
        ConditionDisplayType obj;
        internal ConditionDisplayType Obj
        {
            get { return this.obj; }
            set { this.obj = value; }
        }

        public override string Name
        {
            get
            {
                return "DBConditionDisplay";
            }
        }

        public override string DisplayName
        {
            get
            {
                return "DBConditionDisplay";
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
        /// This does not call the base method. It removes the child from the tree and then the
        /// child's object from the database unit this node belongs to, as a condition display
        /// holds no list of its own.
        /// </summary>
        public override void RemoveChildNode(AbstractTreeNode node)
        {
            this.Children.Remove(node);
            // The cast fails unless this node's parent carries a DatabaseUnitType as its data type.
            DatabaseUnitType databaseUnitType = (DatabaseUnitType)this.Parent.DataType;
            databaseUnitType.Items.Remove(node.DataType);
        }

        public override string ToString()
        {
            return "DBConditionDisplay";
        }

        #endregion

        /// <summary>
        /// A new node starts with an empty condition object. DataType and Obj always refer to the
        /// same instance when created through either constructor.
        /// </summary>
        public DatabaseConditionDisplayNode() : this(new ConditionDisplayType()) { }
        public DatabaseConditionDisplayNode(ConditionDisplayType pt)
        {
            this.Obj = pt;
            CanAddChild = true;
            CanDeleteNode = true;
            CanEditNode = true;
            this.Icon = "";
            // The name and display name are fixed, matching the overridden getters and ToString.
            DisplayName = "DBConditionDisplay";
            Name = "DBConditionDisplay";
            DataType = pt;
        }
    } 
}
