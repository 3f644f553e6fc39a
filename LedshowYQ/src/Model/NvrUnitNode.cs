/*
 * Wraps an NvrUnitType as a leaf tree node whose constructor stores it as both Obj and DataType
 * and allows editing and deleting but not children. Name, DisplayName and ToString always return
 * "NvrUnit", and SelectedNode returns the node itself. Removing a child also drops Obj from the
 * parent NvrType's nvr_unit list. Conversion status, progress, frame count and local path are
 * plain settable properties.
 */
using Alrerel.DynamicallyPre;
using Alrerel.Xml;
using System;

namespace LedshowYQ.Model
{
    [Serializable]
    public class NvrUnitNode : AbstractTreeNode
    {
        NvrUnitType _pt;


        internal NvrUnitType Obj
        {
            get { return _pt; }
            set { _pt = value; }
        }

        public override string Name
        {
            get { return "NvrUnit"; }
        }

        public override string DisplayName
        {
            get { return "NvrUnit"; }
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

        public override void RemoveChildNode(AbstractTreeNode node)
        {
            this.Children.Remove(node);
            // The entry taken from the parent's list is this node's own Obj. node.Parent must be
            // non-null and have an NvrType DataType, or the line below throws.
            var dataTypeNodeo = Obj;

            var parentDataTypeNo = (NvrType)node.Parent.DataType;
            parentDataTypeNo.nvr_unit.Remove(dataTypeNodeo);


        }

        public override string ToString()
        {
            return "NvrUnit";
        }

        /// <summary>
        /// 视频模板转换时文件状态
        /// 0：未操作   1：完成  -1：失败
        /// </summary>
        public int IsConvertFinish { get; set; }

        /// <summary>
        /// 视频模板是否正在转换
        /// </summary>
        public bool IsBeingConverted { get; set; }

        /// <summary>
        /// 进度
        /// </summary>
        public int Progress { get; set; }
        /// <summary>
        /// 总帧数
        /// </summary>
        public int TotalTime { get; set; }



        /// <summary>
        /// 视频模板保存到本地的地址
        /// </summary>
        public string Uri { get; set; }




        /// <summary>
        /// Chains to the main constructor with a new NvrUnitType, so Obj and DataType are set from
        /// the start.
        /// </summary>
        public NvrUnitNode()
            : this(new NvrUnitType())
        {
        }


        public NvrUnitNode(NvrUnitType pt)
        {
            Obj = pt;
            CanAddChild = false;
            CanDeleteNode = true;
            CanEditNode = true;
            Icon = "";
            DisplayName = "NvrUnit";
            Name = "NvrUnit";
            DataType = pt;
        }



    }
}
