using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.ObjectModel;
using Alrerel.Xml;
using System.Drawing;

namespace LedshowYQ.Model
{
    /// <summary>
    /// Base of every node in the editor tree. Subclasses keep Children in step with the matching
    /// Items list of the entity held in DataType, so every edit has to touch both collections.
    /// </summary>
    [Serializable]
    public abstract class AbstractTreeNode : INotifyPropertyChanged
    {
        /// <summary>
        /// The property changed event.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 选中状态更改。
        /// </summary>
        [field: NonSerialized]
        public event EventHandler IsSelectedChanged;

        /// <summary>
        /// 允许添加子节点
        /// </summary>
        public bool CanAddChild { get; set; }

        /// <summary>
        /// 是否允许删除
        /// </summary>
        public bool CanDeleteNode { get; set; }

        /// <summary>
        /// 是否允许编辑
        /// </summary>
        public bool CanEditNode { get; set; }

        /// <summary>
        /// 本节点的实体类。如节点类型是Picture,则DataType就是PictureInfo对象
        /// </summary>
        public object DataType { get; protected set; }

        /// <summary>
        /// 图标
        /// </summary>
        public string Icon { get; protected set; }

        /// <summary>
        /// 显示名称
        /// </summary>
        public virtual string DisplayName { get; protected set; }

        /// <summary>
        /// 名称
        /// </summary>
        public virtual string Name { get; protected set; }

        /// <summary>
        /// 是否选中
        /// </summary>
        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                // Notifies only on a real change, so setting the current value again raises no
                // PropertyChanged.
                if (isSelected != value)
                {
                    isSelected = value;
                    FirePropertyChanged("IsSelected");
                }
            }
        }
        private bool isSelected;

        /// <summary>
        /// 被选中的节点。
        /// 如果本节点是ScreenNode,那么只返回自己
        /// </summary>
        virtual public AbstractTreeNode SelectedNode { get; set; }

        /// <summary>
        /// 父节点
        /// </summary>>
        public AbstractTreeNode Parent { get; set; }

        /// <summary>
        /// 子节点
        /// </summary>
        public ObservableCollection<AbstractTreeNode> Children { get; private set; }

        /// <summary>
        /// 打开节点编辑器
        /// </summary>
        /// <returns></returns>
        virtual public INodeEditorView OpenView()
        {
            return null;
        }

        /// <summary>
        /// 添加一个子节点。
        /// </summary>
        /// <param name="node"></param>
        virtual public void AddChildNode(AbstractTreeNode node)
        {
        }

        /// <summary>
        /// 删除一个子节点。
        /// </summary>
        /// <param name="node"></param>
        virtual public void RemoveChildNode(AbstractTreeNode node)
        {
        }

        public AbstractTreeNode()
        {
            Children = new ObservableCollection<AbstractTreeNode>();
        }

        #region Mothod
        /// <summary>
        /// 向上移动当前的转小屏
        /// </summary>
        public void MoveUp()
        {
            // A root node has no parent, so moving it does nothing and its selection is left
            // alone.
            if (Parent != null)
            {
                //父级信息
                ProgramType program = (ProgramType)Parent.DataType;
                // These casts assume the parent holds a ProgramType and this node a PictureType;
                // any other pairing throws InvalidCastException.
                PictureType picture = ((PictureType)DataType);

                //树节点中上移
                int nodeIndex = Parent.Children.IndexOf(this);
                int itemIndex = program.Items.IndexOf(picture);
                // The first child cannot move up. The move only keys off the tree index, so the
                // entity index is expected to sit at the same position.
                if (nodeIndex > 0)
                {
                    Parent.Children.RemoveAt(nodeIndex);
                    program.Items.RemoveAt(itemIndex);

                    // Pre-decrement is used so the item is reinserted one slot earlier. For
                    // example, a node at index 2 is removed and then inserted at 1.
                    Parent.Children.Insert(--nodeIndex, this);
                    program.Items.Insert(--itemIndex, picture);
                }
                // This runs even when no move happened. It fires before IsSelected is set, so
                // handlers and SelectedNode still see the old selection state.
                OnIsSelectedChanged();
                IsSelected = true;
            }
        }
        /// <summary>
        ///向下移动当前的转小屏
        /// </summary>
        public void MoveDown()
        {
            if (Parent != null)
            {
                //父级信息
                ProgramType program = (ProgramType)Parent.DataType;
                PictureType picture = ((PictureType)DataType);

                //树节点中下移
                int nodeIndex = Parent.Children.IndexOf(this);
                int itemIndex = program.Items.IndexOf(picture);
                // The last child cannot move down.
                if (nodeIndex < Parent.Children.Count - 1)
                {
                    Parent.Children.RemoveAt(nodeIndex);
                    program.Items.RemoveAt(itemIndex);

                    // After RemoveAt, index nodeIndex+1 in the shortened list is the slot just past the
                    // old neighbour. For example, in a list of four, a node at 1 is removed and
                    // inserted at 2.
                    Parent.Children.Insert(++nodeIndex, this);
                    program.Items.Insert(++itemIndex, picture);
                }
                OnIsSelectedChanged();
                IsSelected = true;
            }
        }
        /// <summary>
        /// 当 改变属性选中项属性时引发。
        /// </summary>
        protected virtual void OnIsSelectedChanged()
        {
            if (IsSelectedChanged != null)
            {
                IsSelectedChanged(this, EventArgs.Empty);
            }
            // Only a node that is already selected makes itself the SelectedNode.
            if (IsSelected)
            {
                SelectedNode = this;
            }
        }
        /// <summary>
        /// Fires the property changed event.
        /// </summary>
        /// <param name="name">The property name.</param>
        public void FirePropertyChanged(string name)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
        #endregion Mothod
        /// <summary>
        /// Deep copy by binary serialization. Every object reachable from this node, including
        /// Parent and DataType, must be serializable or Serialize throws.
        /// </summary>
        public object Clone()
        {
            using (System.IO.Stream objectStream = new System.IO.MemoryStream())
            {
                System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                formatter.Serialize(objectStream, this);
                objectStream.Seek(0, System.IO.SeekOrigin.Begin);
                return (AbstractTreeNode)formatter.Deserialize(objectStream);
            }
        }
    }
}
