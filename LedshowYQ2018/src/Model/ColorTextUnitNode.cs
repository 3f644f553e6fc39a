/*
 * Tree node wrapping one PictureColorfulUnitType inside a colour text area. Its name, display name
 * and text are fixed, and it accepts no children. Removing a child also removes this node's own
 * unit data from the ColorTextType held by that child's parent.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Alrerel.Xml;

namespace LedshowYQ2018.Model
{
    /// <summary>
    /// 功能区域	断点Class0001	
    /// 代码功能	一个字符串树节点的结构ColorTextUnitNode
    /// 函 数 名	ColorTextUnitNode
    /// 简要说明	节目下面的文本区域中的‘字符串’模块
    /// </summary>
    /// 
    [Serializable]	//是实现DeepCopy所必需的
    public class ColorTextUnitNode: AbstractTreeNode
    {
        private PictureColorfulUnitType obj;
        internal PictureColorfulUnitType Obj
        {
            get { return obj; }
            set { obj = value; }
        }
        /// <summary>
        /// Always returns the fixed label, whatever value the constructor stores.
        /// </summary>
        public override string Name
        {
            get
            {
                return "PicColorfulUnit";
            }
        }

        public override string DisplayName
        {
            get
            {
                return "PicColorfulUnit";

            }
        }

        public override AbstractTreeNode SelectedNode
        {
            get
            {
                return this;
            }
        }

        public override void AddChildNode( AbstractTreeNode node )
        {
            base.AddChildNode( node );
        }

        /// <summary>
        /// Removes the child from Children. It then casts the data of the child's parent to
        /// ColorTextType and removes this node's Obj, not the child's data, from its Items. A
        /// parent whose data is not a ColorTextType throws InvalidCastException.
        /// </summary>
        public override void RemoveChildNode( AbstractTreeNode node )
        {
            this.Children.Remove( node );
            //删除节目下的文本框区域中的‘模块’数据，如：日期数据/天气数据/文本模块数据 等。
            PictureColorfulUnitType pu = this.Obj;
            ColorTextType ct = (ColorTextType)( (AbstractTreeNode)node.Parent).DataType;
            //从文本块ColorTextType对象中的Items中删除指定的对象
            ct.Items.Remove( pu );
        }

        /// <summary>
        /// 根据树节点的内容返回相应的字符串形式
        /// </summary>
        /// <returns>树节点的字符串内容</returns>
        public override string ToString()
        {
            return "PicColorfulUnit";

        }

        /// <summary>
        /// 用指定的文本框区域中的‘字符串Unit 模块’的数据创建ColorTextUnitNode结点
        /// </summary>
        public ColorTextUnitNode()
            : this( new PictureColorfulUnitType() )
        {
        }

        /// <summary>
        /// 用指定的文本框区域中的‘字符串Unit 模块’的数据创建ColorTextUnitNode结点
        /// </summary>
        /// <param name="pt">文本框区域中的‘字符串Unit 模块’的数据</param>
        public ColorTextUnitNode( PictureColorfulUnitType pt )
        {
            Obj = pt;
            this.CanAddChild = false;
            this.CanDeleteNode = true;
            this.CanEditNode = true;
            this.Icon = "";
            this.DisplayName = "PicColorfulUnit";
            this.Name = "PicColorfulUnit";
            // DataType and Obj refer to the same unit object, so changes made through either are
            // seen by both.
            this.DataType = pt;
        }

    }
}
