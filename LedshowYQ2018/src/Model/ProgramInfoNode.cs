/*
 * Tree node for one ProgramInfo, a program that holds display areas as children. Adding or
 * removing a child keeps Children and the program's Items list in step. Clone produces a deep copy
 * through binary serialization.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Alrerel.Xml;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;
using System.IO;

namespace LedshowYQ2018.Model
{
    /// <summary>
    /// 功能区域	断点Class0003	
    /// 代码功能	一个节目树节点的结构ProgramInfoNode
    /// 函 数 名	ProgramInfoNode
    /// 简要说明	节目类型，一个播放列表类型下面可以设置多个节目
    /// </summary>
    /// 
    [Serializable]	//是实现DeepCopy所必需的
    public class ProgramInfoNode: AbstractTreeNode, ICloneable
    {
        private ProgramInfo obj;
        internal ProgramInfo Obj
        {
            get { return obj; }
            set { obj = value; }
        }
        public override string Name
        {
            get { return Obj.name; }
        }

        public override string DisplayName
        {
            get { return Obj.name; }
        }

        public override AbstractTreeNode SelectedNode
        {
            get { return this; }
        }

        /// <summary>
        /// Items must be non-null. The parameterless constructor creates it, while a ProgramInfo
        /// passed in brings its own list.
        /// </summary>
        public override void AddChildNode(AbstractTreeNode node)
        {
            this.Children.Add(node);
            //添加显示区域
            ProgramInfo pi = this.Obj;
            pi.Items.Add(node.DataType);
        }

        public override void RemoveChildNode(AbstractTreeNode node)
        {
            this.Children.Remove(node);
            //删除显示区域
            ProgramInfo pi = this.Obj;
            pi.Items.Remove(node.DataType);
        }

        /// <summary>
        /// 根据树节点的内容返回相应的字符串形式
        /// </summary>
        /// <returns>树节点的字符串内容</returns>
        public override string ToString()
        {
            return Obj.name;
        }

        /// <summary>
        /// 新创建一个节目的数据创建ProgramInfoNode结点
        /// </summary>
        public ProgramInfoNode()
        {
            // A new program gets fixed defaults: name, background, device values, a 128 by 96 size
            // and an empty Items list.
            Obj = new ProgramInfo();
            Obj.name = "节目1";
            Obj.bg_color = "0xff000000";
            Obj.bg_pic = "";
            Obj.DeviceType = "0x0358";
            Obj.h = 96;//控制卡的宽和高
            Obj.level = 10;
            Obj.version = "2";
            Obj.w = 128;
            Obj.wild_card = "??58";
            Obj.Items = new List<Object>();
            this.CanAddChild = true;
            this.CanDeleteNode = true;
            this.CanEditNode = true;
            this.Icon = "";
            this.DisplayName = Obj.name;
            this.Name = Obj.name;
            this.DataType = Obj;
        }


        /// <summary>
        /// 用指定的节目的数据创建ProgramInfoNode结点
        /// </summary>
        /// <param name="pt">节目的数据</param>
        public ProgramInfoNode( ProgramInfo pt)
        {
            Obj = pt;
            this.CanAddChild = true;
            this.CanDeleteNode = true;
            this.CanEditNode = true;
            this.Icon = "";
            this.DisplayName = pt.name;
            this.Name = pt.name;
            this.DataType = pt;
        }


        /// <summary>
        /// Serializes this node and everything it references into a memory stream and reads it
        /// back, so the copy shares no objects with the original. Every reachable type must be
        /// serializable.
        /// </summary>
        public Object Clone()
        {
            using (Stream objectStream = new MemoryStream())
            {
                IFormatter formatter = new BinaryFormatter();
                formatter.Serialize(objectStream, this);
                // Rewinds to the start, because Deserialize reads from the current position, which
                // is at the end after Serialize.
                objectStream.Seek(0, SeekOrigin.Begin);
                return (ProgramInfoNode)formatter.Deserialize(objectStream);
            }
        }
    }
}
