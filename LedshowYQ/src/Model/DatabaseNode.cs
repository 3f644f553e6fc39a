/*
 * Adding or removing a child changes both Children and Obj.db_unit in one call, casting the
 * child's DataType to DatabaseUnitType, so each unit node must carry that type. The selected child
 * is stored here. Choosing a different one raises SelectedNodeChanged and then PropertyChanged;
 * choosing the same node again raises nothing.
 */
using System;
using System.ComponentModel;
using Alrerel.Xml;

namespace LedshowYQ.Model
{
    /// <summary>
    /// Database area; its children are the database units, kept in step with Obj.db_unit.
    /// </summary>
    [Serializable]
    public class DatabaseNode : AbstractTreeNode
    {
        private AbstractTreeNode selectedNode;
        internal DatabaseType Obj { get; set; }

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
            // Throws InvalidCastException when the child's DataType is of another type.
            Obj.db_unit.Add((DatabaseUnitType)node.DataType);
        }

        public override void RemoveChildNode(AbstractTreeNode node)
        {
            Children.Remove(node);
            // Uses the same cast as adding, so a child of any other type throws here too.
            Obj.db_unit.Remove((DatabaseUnitType)node.DataType);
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
        /// Hidden with new, so subscribers reached through an AbstractTreeNode reference do not get
        /// the SelectedNode notice.
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string proName)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(proName));
        }

        /// <summary>
        /// Starts from a fresh DatabaseType.
        /// </summary>
        public DatabaseNode()
            : this(new DatabaseType())
        {
        }

        public DatabaseNode(DatabaseType pt)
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
