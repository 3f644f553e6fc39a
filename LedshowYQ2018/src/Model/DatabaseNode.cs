/*
 * Wraps a DatabaseType as a node in the project tree model and reads its name for display. When
 * children are added or removed, it keeps the node's Children list and the wrapped object's
 * db_unit list in step. A change of selected child raises SelectedNodeChanged and then a
 * PropertyChanged notification for "SelectedNode".
 */
using System;
using System.ComponentModel;

using Alrerel.Xml;

namespace LedshowYQ2018.Model
{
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
                // Reassigning the same node raises no event; both events fire after the field is
                // updated, so handlers read the new value.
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
            // The child must carry a DatabaseUnitType in DataType; any other type makes the cast
            // below throw after the node has already joined Children.
            Children.Add(node);
            DatabaseType dt = Obj;
            dt.db_unit.Add((DatabaseUnitType)node.DataType);
        }

        public override void RemoveChildNode(AbstractTreeNode node)
        {
            // Removal mirrors AddChildNode, so the node should be the one whose DataType was added
            // to db_unit.
            Children.Remove(node);
            DatabaseType dt = Obj;
            dt.db_unit.Remove((DatabaseUnitType)node.DataType);
        }

        public override string ToString()
        {
            return Obj.name;
        }

        public DatabaseNode() : this(new DatabaseType())
        {
        }

        public DatabaseNode(DatabaseType pt)
        {
            // Obj is set first because the Name and DisplayName assignments below read Obj.name.
            Obj = pt;
            CanAddChild = true;
            CanDeleteNode = true;
            CanEditNode = true;
            Icon = "";
            DisplayName = Obj.name;
            Name = Obj.name;
            DataType = pt;
        }

        public event EventHandler SelectedNodeChanged;

        protected virtual void OnSelectedNodeChanged()
        {
            if (SelectedNodeChanged != null)
            {
                SelectedNodeChanged(this, EventArgs.Empty);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string proName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(proName));
            }
        }
    }
}
