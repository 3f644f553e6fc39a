/*
 * Each add or remove changes Children and Obj.Items together, casting the child's DataType to
 * TTSUnitType, so only speech unit nodes fit. The node stores its selected child itself. A change
 * to a different child raises SelectedNodeChanged followed by PropertyChanged.
 */
using System;
using System.ComponentModel;
using Alrerel.Xml;

namespace LedshowYQ.Model
{
    /// <summary>
    /// Speech area; its children are the speech units, kept in step with Obj.Items.
    /// </summary>
    [Serializable]
    public class TTSNode : AbstractTreeNode
    {
        private AbstractTreeNode selectedNode;
        internal TTSType Obj { get; set; }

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
                // Assigning the node that is already selected does nothing.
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
            // A child whose DataType is not a TTSUnitType makes this cast throw.
            Obj.Items.Add((TTSUnitType)node.DataType);
        }

        public override void RemoveChildNode(AbstractTreeNode node)
        {
            Children.Remove(node);
            // Removes the same object that was added for this child.
            Obj.Items.Remove((TTSUnitType)node.DataType);
        }

        public override string ToString()
        {
            return Obj.name;
        }

        public event EventHandler SelectedNodeChanged;
        protected virtual void OnSelectedNodeChanged()
        {
            if (SelectedNodeChanged != null) SelectedNodeChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Hidden with new, so only code holding a TTSNode reference sees these PropertyChanged
        /// notices; base-typed subscribers do not.
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string proName)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(proName));
        }

        /// <summary>
        /// Starts from a fresh TTSType.
        /// </summary>
        public TTSNode()
            : this(new TTSType())
        {
        }

        public TTSNode(TTSType pt)
        {
            Obj = pt;
            CanAddChild = true;
            CanDeleteNode = true;
            CanEditNode = true;
            Icon = "";
            DisplayName = Obj.name;
            Name = Obj.name;
            DataType = pt;
        }
    }
}
