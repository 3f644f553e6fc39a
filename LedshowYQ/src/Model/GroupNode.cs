/*
 * Represents a group in the tree, backed by a GroupType whose Items list holds ScreenType objects.
 * Adding or removing a child updates both the node's Children and the group's Items, so the two
 * lists stay in step as long as changes go through these overrides.
 */
using System;

namespace LedshowYQ.Model
{
    /// <summary>
    ///分组节点
    /// </summary>
    [Serializable]
    public class GroupNode : AbstractTreeNode
    {
        internal Alrerel.Xml.GroupType Obj { get; set; }

        /// <summary>
        /// Creates a new group named 分组1 with a fresh identifier, unlocked (locked 0) and checked
        /// (is_checked 1). It also gets an empty screen list, so AddChildNode can append to Items
        /// straight away.
        /// </summary>
        public GroupNode()
        {
            Obj = new Alrerel.Xml.GroupType();
            Obj.name = "分组1";
            Obj.unique_identifier = Alrerel.Utils.Helper.GlobalHelper.OnCreateGuid();
            Obj.locked = 0;
            Obj.is_checked = 1;
            Obj.Items = new System.Collections.Generic.List<Alrerel.Xml.ScreenType>();
            CanAddChild = true;
            CanDeleteNode = true;
            CanEditNode = true;
            Icon = "";
            this.DisplayName = Obj.name;
            this.Name = Obj.name;
            this.DataType = Obj;
        }

        /// <summary>
        /// Wraps an existing GroupType and uses its Items list as given, so that list must be
        /// non-null before AddChildNode or RemoveChildNode is called.
        /// </summary>
        public GroupNode(Alrerel.Xml.GroupType gt)
        {
            Obj = gt;
            CanAddChild = true;
            CanDeleteNode = true;
            CanEditNode = true;
            Icon = "";
            this.DisplayName = gt.name;
            this.Name = gt.name;
            this.DataType = gt;
        }

        public override string Name
        {
            get { return Obj.name; }
        }

        /// <summary>
        /// 显示名称-分组名称
        /// </summary>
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
            // The child's DataType must be a ScreenType. Any other type makes the cast below throw
            // after the node has already been added to Children.
            this.Children.Add(node);
            Alrerel.Xml.GroupType gt = this.Obj;
            gt.Items.Add((Alrerel.Xml.ScreenType)node.DataType);
        }

        public override void RemoveChildNode(AbstractTreeNode node)
        {
            this.Children.Remove(node);
            Alrerel.Xml.GroupType gt = this.Obj;
            // List.Remove drops only the first matching screen and does nothing if the screen is
            // absent.
            gt.Items.Remove((Alrerel.Xml.ScreenType)node.DataType);
        }

        public override string ToString()
        {
            return Obj.name;
        }

    }
}
