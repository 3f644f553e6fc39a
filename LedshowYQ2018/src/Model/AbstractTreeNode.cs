/*
 * Base class for nodes in an observable tree that links a view to model objects. Each node holds
 * its model object in DataType, a Parent link and an ObservableCollection of children, and it
 * raises PropertyChanged when IsSelected changes. MoveUp and MoveDown move a node among its
 * siblings and make the same shift in the parent's ProgramType.Items. Clone makes a deep copy
 * through binary serialization, which is why the class is marked Serializable.
 */
using System;
using System.ComponentModel;
using System.Collections.ObjectModel;
using Alrerel.Xml;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

namespace LedshowYQ2018.Model
{
    [Serializable]
    public abstract class AbstractTreeNode : INotifyPropertyChanged
    {
        /// <summary>
        /// The field-targeted attribute keeps binding listeners out of the binary stream that Clone
        /// writes.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raised only from OnIsSelectedChanged, which MoveUp and MoveDown call; setting IsSelected
        /// alone raises PropertyChanged and not this event.
        /// </summary>
        public event EventHandler IsSelectedChanged;
        public bool CanAddChild { get; set; }
        public bool CanDeleteNode { get; set; }
        public bool CanEditNode { get; set; }

        /// <summary>
        /// Holds the model object for this node. MoveUp and MoveDown cast it to PictureType and
        /// cast the parent's to ProgramType, so any other type makes them throw
        /// InvalidCastException.
        /// </summary>
        public object DataType { get; protected set; }
        public string Icon { get; protected set; }
        public virtual string DisplayName { get; protected set; }
        public virtual string Name { get; protected set; }

        private bool isSelected = false;
        public bool IsSelected
        {
            get
            {
                return isSelected;
            }
            set
            {
                // Returning early on an unchanged value means PropertyChanged fires only on a real
                // change.
                if (isSelected == value) return;
                isSelected = value;
                FirePropertyChanged("IsSelected");
            }
        }

        /// <summary>
        /// OnIsSelectedChanged sets this to the node itself when the node is selected; subclasses
        /// may override it.
        /// </summary>
        public virtual AbstractTreeNode SelectedNode { get; set; }
        public AbstractTreeNode Parent { get; set; }
        public ObservableCollection<AbstractTreeNode> Children { get; private set; }

        /// <summary>
        /// These base versions do nothing or return null; subclasses override them to supply an
        /// editor or to keep children and model in step.
        /// </summary>
        public virtual INodeEditorView OpenView()
        {
            return null;
        }

        public virtual void AddChildNode(AbstractTreeNode node)
        {
        }
        public virtual void RemoveChildNode(AbstractTreeNode node)
        {
        }


        /// <summary>
        /// 1.构造列表;
        /// </summary>
        public AbstractTreeNode()
        {
            // Children is created here and its setter is private, so it is never null on any node.
            this.Children = new ObservableCollection<AbstractTreeNode>();
        }

        public void MoveUp()
        {
            if (this.Parent != null)
            {
                ProgramType pt = (ProgramType)this.Parent.DataType;
                PictureType dt = (PictureType)this.DataType;

                // Example: with siblings [A, B, C] and this node B, nodeIndex is 1, and after the
                // move the list reads [B, A, C].
                int nodeIndex = this.Parent.Children.IndexOf(this);

                int itemIndex = pt.Items.IndexOf(dt);
                // A node that is already first is left in place, but it is still reselected below.
                if (nodeIndex > 0)
                {
                    this.Parent.Children.RemoveAt(nodeIndex);
                    // The model index is looked up on its own because it may differ from the view
                    // index; if dt is missing from Items, itemIndex is -1 and RemoveAt throws.
                    pt.Items.RemoveAt(itemIndex);
                    // Pre-decrement puts the node one slot earlier in both lists.
                    this.Parent.Children.Insert(--nodeIndex, this);
                    pt.Items.Insert(--itemIndex, dt);
                }
                // This runs before IsSelected is set to true, so if the node was not selected yet,
                // SelectedNode is not updated by this call.
                OnIsSelectedChanged();
                this.IsSelected = true;
            }
        }
        public void MoveDown()
        {
            if (this.Parent != null)
            {
                ProgramType pt = (ProgramType)this.Parent.DataType;
                PictureType dt = (PictureType)this.DataType;

                int nodeIndex = this.Parent.Children.IndexOf(this);

                int itemIndex = pt.Items.IndexOf(dt);
                // The last sibling stays in place. For example, with three children, nodeIndex 2
                // fails this test.
                if (nodeIndex < this.Parent.Children.Count - 1)
                {
                    this.Parent.Children.RemoveAt(nodeIndex);
                    pt.Items.RemoveAt(itemIndex);
                    // After the removal, inserting at the next index moves the node one slot
                    // later. Example: moving A in [A, B, C] leaves [B, C], then inserting at 1
                    // gives [B, A, C].
                    this.Parent.Children.Insert(++nodeIndex, this);
                    pt.Items.Insert(++itemIndex, dt);
                }
                OnIsSelectedChanged();
                this.IsSelected = true;
            }
        }


        protected virtual void OnIsSelectedChanged()
        {
            if (IsSelectedChanged != null)
            {
                IsSelectedChanged(this, EventArgs.Empty);
            }
            if(IsSelected)
            {
                SelectedNode = this;
            }
        }

        /// <summary>
        /// Public, so callers and subclasses can raise a change notice for any property name.
        /// </summary>
        public void FirePropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Copies the whole subtree, including Parent and anything else reachable. PropertyChanged
        /// subscribers are not copied; IsSelectedChanged subscribers are copied as well.
        /// </summary>
        public object Clone()
        {
            using (Stream objectStream = new MemoryStream())
            {
                // BinaryFormatter throws if any reachable object, such as DataType or a node along
                // the Parent chain, is not serializable.
                IFormatter formatter = new BinaryFormatter();
                formatter.Serialize(objectStream, this);
                // The stream must be rewound so Deserialize reads the bytes just written.
                objectStream.Seek(0, SeekOrigin.Begin);
                return (AbstractTreeNode)formatter.Deserialize(objectStream);
            }
        }
    }
}
