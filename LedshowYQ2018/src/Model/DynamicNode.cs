/*
 * Tree node that wraps one DynamicType, a dynamic area, whose children are its units. Adding or
 * removing a child changes both the tree's Children and Obj.Items, which keeps the two in step.
 * Name and DisplayName are read from Obj.name, and a change of SelectedNode raises
 * SelectedNodeChanged and then PropertyChanged.
 */
using System;
using System.ComponentModel;
using Alrerel.Xml;

namespace LedshowYQ2018.Model
{
    /// <summary>
    /// 软件节点
    /// </summary>
    [Serializable]
    public class DynamicNode : AbstractTreeNode
    {
        //选中节点
        private AbstractTreeNode selectedNode;

        /// <summary>
        /// The constructor also stores this object as DataType. ProgramUploads2 reads each area and
        /// its units through this property.
        /// </summary>
        internal DynamicType Obj { get; set; }

        public override string Name
        {
            get
            {
                // Reads always come from Obj.name, so the values assigned in the constructor don't
                // change what is returned; a rename has to go through Obj.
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
            get { return selectedNode; }
            set
            {
                // Events fire only when the new value differs, so assigning the current node again
                // raises nothing.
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
            Children.Add(node);

            var pt = Obj;
            // Each child's DataType must be a DynamicUnitType, which becomes one unit in the
            // area's Items.
            pt.Items.Add((DynamicUnitType)node.DataType);
        }

        public override void RemoveChildNode(AbstractTreeNode node)
        {
            Children.Remove(node);

            var pt = Obj;
            pt.Items.Remove((DynamicUnitType)node.DataType);
        }

        public override String ToString()
        {
            return Obj.name;
        }

        public DynamicNode()
            : this(new DynamicType())
        {

        }

        public DynamicNode(DynamicType pt)
        {
            Obj = pt;
            CanAddChild = true;
            CanDeleteNode = true;
            CanEditNode = true;
            this.Icon = "";

            DisplayName = Obj.name;
            Name = Obj.name;
            DataType = pt;
        }

        /// <summary>
        /// 已选中节点改变事件
        /// </summary>
        public event EventHandler SelectedNodeChanged;
        /// <summary>
        /// 已选中节点改变事件
        /// </summary>
        protected virtual void OnSelectedNodeChanged()
        {
            if (SelectedNodeChanged != null) SelectedNodeChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// 属性改变事件
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// 属性改变事件
        /// </summary>
        /// <param name="proName">属性名称</param>
        protected virtual void OnPropertyChanged(String proName)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(proName));
        }
    }
}
