/*
 * Tree node for one ListType play list, which can hold child nodes. Its Name, DisplayName and text
 * are read from Obj.type on each call, so changing the type renames the node.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Alrerel.Xml;

namespace LedshowYQ2018.Model
{
    /// <summary>
    /// 功能区域	断点Class0005	
    /// 代码功能	一个播放列表树节点的结构PlayListNode
    /// 函 数 名	PlayListNode
    /// 简要说明	播放列表类型，用来分类节目到“播放列表类1、播放列表类2...”中
    /// </summary>
    /// 
    [Serializable]	//是实现DeepCopy所必需的
    public class PlayListNode: AbstractTreeNode
    {
        private ListType mt;
        internal ListType Obj
        {
            get { return mt; }
            set { mt = value; }
        }
        public override string Name
        {
            get { return Obj.type.ToString(); }
        }

        public override string DisplayName
        {
            get { return Obj.type.ToString(); }
        }

        public override AbstractTreeNode SelectedNode
        {
            get { return this; }
        }

        public override void AddChildNode(AbstractTreeNode node)
        {
            base.AddChildNode(node);
        }

        /// <summary>
        /// Only the tree child is removed; the ListType data is left unchanged here.
        /// </summary>
        public override void RemoveChildNode(AbstractTreeNode node)
        {
            this.Children.Remove(node);
        }

        /// <summary>
        /// 根据树节点的内容返回相应的字符串形式
        /// </summary>
        /// <returns>树节点的字符串内容</returns>
        public override string ToString()
        {
            return Obj.type.ToString();
        }

        /// <summary>
        /// 用指定的播放列表的数据创建PlayListNode结点
        /// </summary>
        public PlayListNode()
            : this(new ListType())
        {
        }

        /// <summary>
        /// 用指定的播放列表的数据创建PlayListNode结点
        /// </summary>
        /// <param name="mt">播放列表的数据</param>
        public PlayListNode(ListType mt)
        {
            Obj = mt;
            this.CanAddChild = true;
            this.CanDeleteNode = true;
            this.CanEditNode = true;
            this.Icon = "";
            // Uses the type's ToString value at construction; the overridden getters read it again
            // from Obj each time.
            this.DisplayName = mt.type.ToString();
            this.Name = mt.type.ToString();
            this.DataType = mt;
        }

     
    }
}
