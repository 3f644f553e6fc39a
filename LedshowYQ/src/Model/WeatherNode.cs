/*
 * Wraps one WeatherType as a leaf node in the program tree that can be edited or deleted but takes
 * no children; its names come live from the wrapped object.
 */
namespace LedshowYQ.Model
{
    using Alrerel.Xml;
    using System;

    [Serializable]
    public class WeatherNode : AbstractTreeNode
    {
        private WeatherType obj;

        /// <summary>
        /// Wraps a fresh WeatherType, so Obj is never null after construction.
        /// </summary>
        public WeatherNode() : this(new WeatherType())
        {
        }

        public WeatherNode(WeatherType pt)
        {
            this.Obj = pt;
            base.CanAddChild = false;
            base.CanDeleteNode = true;
            base.CanEditNode = true;
            base.Icon = "";
            base.DisplayName = this.Obj.name;
            base.Name = this.Obj.name;
            base.DataType = pt;
        }

        public override void AddChildNode(AbstractTreeNode node)
        {
            base.AddChildNode(node);
        }

        public override string ToString()
        {
            return this.Obj.name;
        }

        public override void RemoveChildNode(AbstractTreeNode node)
        {
            base.Children.Remove(node);
            WeatherType item = this.Obj;
            // The removed node's parent must hold a ProgramType as DataType, or the cast throws
            // after Children has already changed.
            ProgramType dataType = (ProgramType) node.Parent.DataType;
            dataType.Items.Remove(item);
        }

        internal WeatherType Obj
        {
            get
            {
                return this.obj;
            }
            set
            {
                this.obj = value;
            }
        }

        /// <summary>
        /// Reads Obj.name on every access, so renaming the WeatherType shows here without resetting
        /// the base value.
        /// </summary>
        public override string Name
        {
            get
            {
                return this.Obj.name;
            }
        }

        public override string DisplayName
        {
            get
            {
                return this.Obj.name;
            }
        }

        public override AbstractTreeNode SelectedNode
        {
            get { return this; }
        }
    }
}
