using System.Windows.Forms;
using LedshowYQ2018.Model;




namespace LedshowYQ2018.Model
{
    /// <summary>
    /// Walks a TreeView depth-first, forwards or backwards, and stops at the first node the
    /// delegate accepts. The start-node flag is reset at the start of each search, so every
    /// search on the same instance skips to its own start node again.
    /// </summary>
    public class FindTreeNode
    {
        private TreeView treeView;
        private bool isFoundStartTreeNode;
        private enum Direction { prev, next }
        public FindTreeNode(TreeView treeView)
        {
            this.treeView = treeView;
            this.isFoundStartTreeNode = false;

        }
        /// <summary>
        /// With no start node every node is checked, from the first root node down.
        /// </summary>
        public bool FindNextNode(LedshowYQ2018.Model.YBValidTreeNodeDelegate validTreeNodeDelegate/*用于验证树节点是否是需要的树节点的验证方法*/)
        {
            return this.FindNode(Direction.next, validTreeNodeDelegate/*用于验证树节点是否是需要的树节点的验证方法*/, null);
        }
        /// <summary>
        /// The given node itself is not checked; checking begins with the next node in pre-order.
        /// </summary>
        public bool FindNextNode(System.Windows.Forms.TreeNode treeNode, LedshowYQ2018.Model.YBValidTreeNodeDelegate _ValidTreeNodeDelegate)
        {
            return this.FindNode(Direction.next, _ValidTreeNodeDelegate, treeNode);
        }
        public bool FindPrevNode(YBValidTreeNodeDelegate _ValidTreeNodeDelegate)
        {
            return this.FindNode(Direction.prev, _ValidTreeNodeDelegate, null);
        }
        /// <summary>
        /// The given node is not checked, nor are its children, which follow it. Backwards order
        /// still visits a parent before its children, so this is not the exact reverse of the
        /// forward order.
        /// </summary>
        public bool FindPrevNode(TreeNode treeNode, YBValidTreeNodeDelegate _ValidTreeNodeDelegate)
        {
            return this.FindNode(Direction.prev, _ValidTreeNodeDelegate, treeNode);
        }
        /// <summary>
        /// Root-level loop. A node is skipped until the start node has been seen. It is marked as
        /// seen only after its own check, so the start node is never passed to the delegate, but
        /// its children are when searching forwards; backwards they follow it and are not searched.
        /// </summary>
        private bool FindNode(Direction _Direction, LedshowYQ2018.Model.YBValidTreeNodeDelegate _ValidTreeNodeDelegate/*用于验证树节点是否是需要的树节点的验证方法*/, System.Windows.Forms.TreeNode startTreeNode/*开始验证的树节点*/)
        {
            bool isFoundResult = false;
            this.isFoundStartTreeNode = false;
            if (_Direction == Direction.next)
            {
                for (int startIndex = 0; startIndex < this.treeView.Nodes.Count; startIndex++)
                {
                    // Empty branch on purpose: before the start node is reached, nothing is
                    // checked, but the loop still recurses to find it.
                    if (startTreeNode != null && this.isFoundStartTreeNode == false)
                    {//则开始验证方法不为空，且未验证到需要开始验证的树节点,则不验证		
                    }
                    else
                    {
                        isFoundResult = _ValidTreeNodeDelegate(this.treeView.Nodes[startIndex]);
                        if (isFoundResult) break;
                    }
                    if (this.treeView.Nodes[startIndex] == startTreeNode)
                    {
                        this.isFoundStartTreeNode = true;
                    }
                    // Recursion carries the result up, so a match deep in the tree ends every loop
                    // above it.
                    isFoundResult = FindNode(this.treeView.Nodes[startIndex], _Direction, _ValidTreeNodeDelegate, startTreeNode);
                    if (isFoundResult) break;
                }
            }
            else
            {
                // Same as the forward loop but from the last root node; children are still visited
                // after their parent, except the start node's, which follow it.
                for (int startIndex = this.treeView.Nodes.Count - 1; startIndex >= 0; startIndex--)
                {
                    if (startTreeNode != null && this.isFoundStartTreeNode == false)
                    {//则开始验证方法不为空，且未验证到需要开始验证的树节点,则不验证		
                    }
                    else
                    {
                        isFoundResult = _ValidTreeNodeDelegate(this.treeView.Nodes[startIndex]);
                        if (isFoundResult) break;
                    }
                    if (this.treeView.Nodes[startIndex] == startTreeNode)
                    {
                        this.isFoundStartTreeNode = true;
                    }
                    isFoundResult = this.treeView.Nodes[startIndex] != startTreeNode && FindNode(this.treeView.Nodes[startIndex], _Direction, _ValidTreeNodeDelegate, startTreeNode);
                    if (isFoundResult) break;
                }
            }
            return isFoundResult;
        }
        /// <summary>
        /// Child-level search with the same rules as the root loop. The shared start-node flag lets
        /// the start node be found in any subtree. Recursion depth equals tree depth.
        /// </summary>
        private bool FindNode(System.Windows.Forms.TreeNode treeNode, Direction _Direction, LedshowYQ2018.Model.YBValidTreeNodeDelegate _ValidTreeNodeDelegate/*用于验证树节点是否是需要的树节点的验证方法*/, System.Windows.Forms.TreeNode startTreeNode/*开始验证的树节点*/)
        {
            bool isFoundResult = false;
            if (_Direction == Direction.next)
            {
                for (int startIndex = 0; startIndex < treeNode.Nodes.Count; startIndex++)
                {
                    if (startTreeNode != null && this.isFoundStartTreeNode == false)
                    {//则开始验证方法不为空，且未验证到需要开始验证的树节点,则不验证		
                    }
                    else
                    {
                        isFoundResult = _ValidTreeNodeDelegate(treeNode.Nodes[startIndex]);
                        if (isFoundResult) break;

                    }
                    if (treeNode.Nodes[startIndex] == startTreeNode)
                    {
                        this.isFoundStartTreeNode = true;
                    }
                    isFoundResult = FindNode(treeNode.Nodes[startIndex], _Direction, _ValidTreeNodeDelegate, startTreeNode);
                    if (isFoundResult) break;
                }
            }
            else
            {
                for (int startIndex = treeNode.Nodes.Count - 1; startIndex >= 0; startIndex--)
                {
                    if (startTreeNode != null && this.isFoundStartTreeNode == false)
                    {//则开始验证方法不为空，且未验证到需要开始验证的树节点,则不验证		
                    }
                    else
                    {
                        isFoundResult = _ValidTreeNodeDelegate(treeNode.Nodes[startIndex]);
                        if (isFoundResult) break;

                    }
                    if (treeNode.Nodes[startIndex] == startTreeNode)
                    {
                        this.isFoundStartTreeNode = true;
                    }
                    isFoundResult = treeNode.Nodes[startIndex] != startTreeNode && FindNode(treeNode.Nodes[startIndex], _Direction, _ValidTreeNodeDelegate, startTreeNode);
                    if (isFoundResult) break;
                }
            }
            return isFoundResult;
        }
    }
}
