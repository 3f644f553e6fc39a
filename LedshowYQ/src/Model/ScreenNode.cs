/*
 * Tree node that wraps a ScreenType entity and carries extra per-screen state for sending, dynamic
 * data, bulletins and audio. Adding or removing a child mirrors the child's DataType, as
 * ScreenProgramType, into the entity's Items, so the tree and the entity list keep the same order.
 * SelectedNode always returns the node itself. Clone makes a full deep copy through binary
 * serialization, while CloneForValidation builds a new node that carries only the entity's
 * unique_identifier, w and h.
 */
using System;
using Alrerel.Xml;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace LedshowYQ.Model
{
    [Serializable]
    public class ScreenNode : AbstractTreeNode
    {
        private uint _displayKey;

        /// <summary>
        /// 实际的实体对象。
        /// </summary>
        internal ScreenType Obj { get; set; }

        /// <summary>
        /// 是否发送中
        /// </summary>
        public bool IsSend { get; set; }

        /// <summary>
        /// 收到设备返回的再次开始的命令
        /// </summary>
        public bool AgainPlay { get; set; }

        /// <summary>
        /// 是否改变了屏的宽高
        /// </summary>
        public bool ChangeSize { get; set; }

        public RootBulletin Bulletins { get; set; }

        public RootAudio Audios { get; set; }

        /// <summary>
        /// DisplayKey
        /// </summary>
        public uint DisplayKey
        {
            get { return _displayKey; }
            set { _displayKey = value; }
        }

        /// <summary>
        /// SendHandle
        /// </summary>
        public IntPtr SendHandle { get; set; }

        /// <summary>
        /// 开启动态数据
        /// </summary>
        public bool IsStartDynamic { get; set; }

        /// <summary>
        /// 动态控件打开动态数据的进程ID
        /// </summary>
        public int StartDynmaicProcessID { get; set; }

        /// <summary>
        /// 越界显示信息
        /// </summary>
        public string CrossBroderInfo { get; set; }

        /// <summary>
        /// 节目之外是否显示黑色
        /// </summary>
        public bool IsNoProgramBlack { get; set; }

        /// <summary>
        /// 内部名称
        /// </summary>
        public override string Name
        {
            get
            {
                return Obj.name;
            }
        }

        /// <summary>
        /// 显示名称
        /// </summary>
        public override string DisplayName
        {
            get
            {
                return Obj.name;
            }
        }

        /// <summary>
        /// 当前被选中的节点，自己
        /// </summary>
        public override AbstractTreeNode SelectedNode
        {
            get
            {
                // No setter is overridden, so an assignment such as the base OnIsSelectedChanged's
                // SelectedNode = this is stored in the base backing field, which this getter never
                // reads.
                return this;
            }
        }


        /// <summary>
        /// 添加一个子节点
        /// </summary>
        /// <param name="node"></param>
        public override void AddChildNode(AbstractTreeNode node)
        {
            //界面直接添加节点
            Children.Add(node);

            //添加实体类
            ScreenType st = Obj;
            // This hard cast throws on a DataType of the wrong type, whereas RemoveChildNode uses
            // as, which passes null instead.
            st.Items.Add((ScreenProgramType)node.DataType);
        }

        /// <summary>
        /// 删除一个子节点
        /// </summary>
        /// <param name="node"></param>
        public override void RemoveChildNode(AbstractTreeNode node)
        {
            //界面直接删除节点
            Children.Remove(node);

            //删除实体类
            Obj.Items.Remove(node.DataType as ScreenProgramType);
        }


        public override string ToString()
        {
            return Obj.name;
        }

        public ScreenNode()
            : this(new ScreenType())
        {

        }


        public ScreenNode(ScreenType st)
        {
            Obj = st;

            // Neither constructor sets IsSend, SendHandle, Bulletins or Audios, so Bulletins and
            // Audios stay null until the caller assigns them.
            DisplayKey = 0;

            CanAddChild = true;
            CanDeleteNode = true;
            CanEditNode = true;

            Icon = "";
            DisplayName = st.name;
            Name = st.name;

            DataType = st;
        }


        /// <summary>
        /// Deep copy by binary serialization. Bulletins, Audios and anything reachable from Parent
        /// must be serializable.
        /// </summary>
        public object Clone()
        {
            using (System.IO.Stream objectStream = new MemoryStream())
            {
                IFormatter formatter = new BinaryFormatter();
                formatter.Serialize(objectStream, this);
                objectStream.Seek(0, SeekOrigin.Begin);
                // Deserialization rebuilds the whole reachable graph, so the copy gets its own
                // Parent chain and Children; handlers on the base events are not carried over
                // because those event fields are NonSerialized.
                return (ScreenNode)formatter.Deserialize(objectStream);
            }
        }


        public object CloneForValidation()
        {
            // Only unique_identifier, w and h are copied into a fresh ScreenType; children, name
            // and the other screen state keep their defaults.
            ScreenNode clone = new ScreenNode();

            clone.Obj = new ScreenType();

            clone.Obj.unique_identifier = this.Obj.unique_identifier;

            clone.Obj.w = this.Obj.w;

            clone.Obj.h = this.Obj.h;

            return clone;
        }
    }
}
