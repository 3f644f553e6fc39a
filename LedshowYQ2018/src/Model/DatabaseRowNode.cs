using System;
using System.Collections.Generic;
using log4net;
using Alrerel.Xml;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Security.Cryptography;
using log4net.Config;
using LeshowSecondCommand;
using LedshowYQ2018.BrireLix;

namespace LedshowYQ2018.Model
{
    /// <summary>
    /// 字符数据，多行
    /// </summary>
    [Serializable]
    public class DatabaseRowNode : AbstractTreeNode
    {
        DbSpecifyRowType obj;

        internal DbSpecifyRowType Obj
        {
            set
            {
                obj = value;
            }
            get
            {
                return obj;
            }
        }

        public override string Name
        {
            get { return "DBRow"; }
        }

        public override string DisplayName
        {
            get { return "DBRow"; }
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
        /// Removes the node from the tree and then its data from the DatabaseUnitType item list of
        /// this row's parent, as a row holds no list of its own. The cast throws if the parent's
        /// DataType is any other type.
        /// </summary>
        public override void RemoveChildNode(AbstractTreeNode node)
        {

            Children.Remove(node);
            DatabaseUnitType dbUnit = (DatabaseUnitType)this.Parent.DataType;
            dbUnit.Items.Remove(node.DataType);
        }

        public override string ToString()
        {
            return "DBRow";
        }

        public DatabaseRowNode()
            : this(new DbSpecifyRowType())
        {

        }

        /// <summary>
        /// Unlike the subtitle unit nodes, a row accepts child nodes. The label is fixed at
        /// "DBRow".
        /// </summary>
        public DatabaseRowNode(DbSpecifyRowType pt)
        {
            Obj = pt;

            CanAddChild = true;
            this.CanDeleteNode = true;
            this.CanEditNode = true;
            this.Icon = "";
            this.DisplayName = "DBRow";
            this.Name = "DBRow";
            DataType = pt;
        }
    }

}
