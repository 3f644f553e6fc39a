/*
 * Leaf tree node that wraps a ScreenProgramType: it allows no children, returns itself as its own
 * SelectedNode, and takes Name and DisplayName from Obj.name.
 */
using System;
using Alrerel.Xml;

namespace LedshowYQ2018.Model
{
	/// <summary>
	/// 异形屏幅节点
	/// </summary>
	[Serializable]
	public class ScreenProgramNode:AbstractTreeNode
	{
	    internal ScreenProgramType Obj { get; set; }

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
			base.AddChildNode (node);
		}

		public override void RemoveChildNode(AbstractTreeNode node)
		{
			Children.Remove (node);

			var pt=Obj;
			// This removes this node's own ScreenProgramType, not the child's data, from the Items
			// of the child's parent, read as a ScreenType.
			var screentype=(ScreenType)node.Parent.DataType;
			screentype.Items.Remove (pt);
		}

		public override String ToString()
		{
			return Obj.name;
		}

		public ScreenProgramNode() 
			:this(new ScreenProgramType())
		{

		}

		public ScreenProgramNode(ScreenProgramType spt)
		{
			Obj=spt;
			CanAddChild = false;
			CanDeleteNode = true;
			CanEditNode = true;
			this.Icon = "";

			DisplayName = spt.name;
			Name = spt.name;
		    DataType = spt;
		}
	}
}
