/*
 * Tree node that wraps one PictureType entity and keeps it in step with the tree: adding or
 * removing a child node also adds or removes the child's DataType, cast to PictureUnitType, in the
 * entity's Items. Name, DisplayName and ToString read the entity's name at each call. Selection
 * changes raise SelectedNodeChanged and this class's own PropertyChanged, which is a separate
 * event from the one the base FirePropertyChanged raises.
 */
using System;
using Alrerel.Xml;
using System.ComponentModel;

namespace LedshowYQ.Model
{
    [Serializable]
    public class PictureNode : AbstractTreeNode
    {
        private AbstractTreeNode selectedNode;
        internal PictureType Obj { get; set; }

        public override string Name
        {
            get
            {
                return Obj.name;
            }
        }

        public override string DisplayName
        {
            get
            {
                return Obj.name;
            }
        }

        public override AbstractTreeNode SelectedNode
        {
            get
            {
                return selectedNode;
            }
            set
            {
                // Only a real change raises SelectedNodeChanged and then PropertyChanged;
                // assigning the current node again raises nothing.
                if (selectedNode != value)
                {
                    selectedNode = value;
                    OnSelectedNodeChanged();
                    OnPropertyChanged("SelectedNode");
                }
            }
        }

        public override void AddChildNode(AbstractTreeNode node)
        {
            //界面直接添加节点
            Children.Add(node);

            PictureType pt = Obj;
            // The cast throws if the child's DataType is not a PictureUnitType, and by then the
            // node has already joined Children.
            pt.Items.Add((PictureUnitType)node.DataType);
        }

        public override void RemoveChildNode(AbstractTreeNode node)
        {
            //界面直接删除节点
            Children.Remove(node);

            //删除实体类
            PictureType advs = Obj;
            advs.Items.Remove((PictureUnitType)node.DataType);
        }

        public override string ToString()
        {
            return Obj.name;
        }

        /// <summary>
        /// 节点被选中时引发。
        /// </summary>
        public event EventHandler SelectedNodeChanged;
        protected virtual void OnSelectedNodeChanged()
        {
            if (SelectedNodeChanged != null) SelectedNodeChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// 属性更改事件
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string proName)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(proName));
        }

        public PictureNode()
            : this(new PictureType())
        {

        }

        public PictureNode(PictureType pt)
        {
            Obj = pt;

            CanAddChild = true;
            CanDeleteNode = true;
            CanEditNode = true;

            Icon = "";
            // These go to the inherited base setters, but the overriding getters ignore those
            // values and return Obj.name, so renaming the entity later shows up without touching
            // the node.
            DisplayName = Obj.name;
            Name = Obj.name;

            // DataType and Obj hold the same entity; the base MoveUp and MoveDown cast DataType to
            // PictureType.
            DataType = pt;
        }
    }
}
