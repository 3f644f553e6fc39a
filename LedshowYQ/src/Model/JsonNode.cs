/*
 * Wraps a JsonType as a leaf tree node whose name, display name and text all come from Obj.name on
 * every read; it takes no children and is always its own selected node.
 */
using System;
using Alrerel.Xml;

namespace LedshowYQ.Model
{
    /// <summary>
    /// Network data (JSON) area.
    /// </summary>
    [Serializable]
    public class JsonNode : AbstractTreeNode
    {
        internal JsonType Obj { get; set; }

        /// <summary>
        /// The value last read from the area's data source, shown in the preview.
        /// </summary>
        public string GetData { get; set; }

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
            get { return this; }
        }

        public override void AddChildNode(AbstractTreeNode node)
        {
            base.AddChildNode(node);
        }

        public override void RemoveChildNode(AbstractTreeNode node)
        {
            Children.Remove(node);
            // The parent of the removed node must hold a ProgramType, or the cast throws; it is
            // this area's Obj that is taken from that program's Items.
            ProgramType program = (ProgramType)node.Parent.DataType;
            program.Items.Remove(Obj);
        }

        public override string ToString()
        {
            return Obj.name;
        }

        /// <summary>
        /// Starts from a fresh JsonType; GetData stays null until it is set.
        /// </summary>
        public JsonNode()
            : this(new JsonType())
        {
        }

        public JsonNode(JsonType pt)
        {
            Obj = pt;
            // JSON areas hold no child nodes.
            CanAddChild = false;
            CanDeleteNode = true;
            CanEditNode = true;
            Icon = "";
            DisplayName = Obj.name;
            Name = Obj.name;
            DataType = pt;
        }
    }
}
