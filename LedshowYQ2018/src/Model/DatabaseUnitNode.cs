/*
 * Tree node wrapping one DatabaseUnitType, a database entry in the play list settings. Adding or
 * removing a child keeps Children and the unit's Items in step. Removing a child also drops this
 * unit from the db_unit list of the child's parent's DatabaseType.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Alrerel.Xml;

namespace LedshowYQ2018.Model
{
    /// <summary>
    /// 功能区域	断点Class0001	
    /// 代码功能	一个字符串树节点的结构DatabaseUnitNode
    /// 函 数 名	DatabaseUnitNode
    /// 简要说明	播放列表公共设置中‘设置显示服SQL数据库’模块
    /// </summary>
    /// 
    [Serializable]	//是实现DeepCopy所必需的
    public class DatabaseUnitNode: AbstractTreeNode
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
        /// The child node and its DataType are added together, so the tree and the data list keep
        /// the same members.
        /// </summary>
        public override void AddChildNode( AbstractTreeNode node )
        {
            this.Children.Add( node );
            //添加当前的数据
            DatabaseUnitType su = this.Obj;
            su.Items.Add( node.DataType );
        }
        public override void RemoveChildNode( AbstractTreeNode node )
        {
            this.Children.Remove( node );
            DatabaseUnitType su = this.Obj;
            su.Items.Remove( node.DataType );

            // This cast throws InvalidCastException when the parent's data is not a DatabaseType.
            DatabaseType db = (DatabaseType)((AbstractTreeNode)node.Parent).DataType;
            db.db_unit.Remove( su );
        }


        /// <summary>
        /// 根据树节点的内容返回相应的字符串形式
        /// </summary>
        /// <returns>树节点的字符串内容</returns>
        public override string ToString()
        {
            // Shows db_ip followed by user_name in brackets. For example, ip "host" and user
            // "admin" give "host(admin)".
            return Obj.db_ip + "(" + Obj.user_name + ")";
        }

        /// <summary>
        /// 用指定的播放列表公共设置中‘设置显示服SQL数据库’模块 的数据创建树节点
        /// </summary>
        public DatabaseUnitNode()
            : this( new DatabaseUnitType() )
        {
        }

        /// <summary>
        /// 用指定的播放列表公共设置中‘设置显示服SQL数据库’模块 的数据创建树节点
        /// </summary>
        /// <param name="pt">播放列表公共设置中‘设置显示服SQL数据库’模块的数据</param>
        public DatabaseUnitNode( DatabaseUnitType pt )
        {
            Obj = pt;
            this.CanAddChild = false;
            this.CanDeleteNode = true;
            this.CanEditNode = true;
            this.Icon = "";
            this.DisplayName = "DBUnit";
            this.Name = "DBUnit";
            this.DataType = pt;
        }

    }
}
