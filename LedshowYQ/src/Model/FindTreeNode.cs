/*
 * Searches a WinForms TreeView for the next or previous node that a caller-supplied predicate
 * accepts, optionally starting just after a given node. The public methods only choose a direction
 * and pass the start node to a private top-level walk. That walk recurses through the same kind of
 * per-level walk for every subtree. All levels share one flag recording whether the start node has
 * been passed, and the search stops at the first node for which the delegate returns true.
 */
using System.Windows.Forms;

namespace LedshowYQ.Model
{
    public class FindTreeNode
    {
        /// <summary>
        /// The tree being searched. It is set once by the constructor, and every search walks its
        /// Nodes collection.
        /// </summary>
        private TreeView treeView;
        /// <summary>
        /// Set once the start node has been passed and reset at the start of each search, so every
        /// search on the same instance skips to its own start node again.
        /// </summary>
        private bool isFoundStartTreeNode;

        public FindTreeNode(TreeView treeView)
        {
            this.treeView = treeView;
            this.isFoundStartTreeNode = false;
        }

        /// <summary>
        /// With no start node every node is handed to the delegate, top-level nodes before their
        /// children.
        /// </summary>
        public bool FindNextNode(YBValidTreeNodeDelegate validTreeNodeDelegate)
        {
            return FindNode(Direction.next, validTreeNodeDelegate, null);
        }

        /// <summary>
        /// The start node itself is never handed to the delegate; testing begins with the first
        /// node after it in the forward walk, which is its own first child if it has one.
        /// </summary>
        public bool FindNextNode(TreeNode treeNode, YBValidTreeNodeDelegate _ValidTreeNodeDelegate)
        {
            return FindNode(Direction.next, _ValidTreeNodeDelegate, treeNode);
        }

        /// <summary>
        /// With no start node the walk runs from the last top-level node back to the first, still
        /// testing each parent before its children.
        /// </summary>
        public bool FindPrevNode(YBValidTreeNodeDelegate _ValidTreeNodeDelegate)
        {
            return FindNode(Direction.prev, _ValidTreeNodeDelegate, null);
        }

        public bool FindPrevNode(TreeNode treeNode, YBValidTreeNodeDelegate _ValidTreeNodeDelegate)
        {
            return FindNode(Direction.prev, _ValidTreeNodeDelegate, treeNode);
        }

        /// <summary>
        /// Visits each top-level node and then its subtree; in backward order a parent is still
        /// tested before its children, so this is not an exact reverse of the forward walk, and the
        /// start node's subtree, which follows it, is not searched.
        /// </summary>
        private bool FindNode(Direction direction, YBValidTreeNodeDelegate _ValidTreeNodeDelegate, TreeNode startTreeNode)
        {
            bool isFound = false;
            isFoundStartTreeNode = false;
            if (direction == Direction.next)
            {

                for (int index = 0; index < treeView.Nodes.Count; index++)
                {
                    // Before the start node is reached, nodes are only compared with it by
                    // reference and never tested. For example, with top-level nodes A, B and C and
                    // start B, A and its subtree are only compared, B sets the flag, and B's
                    // children and then C are tested.
                    if (startTreeNode == null || isFoundStartTreeNode)
                    {
                        isFound = _ValidTreeNodeDelegate(treeView.Nodes[index]);
                        if (isFound)
                        {
                            break;
                        }
                    }
                    else
                    {
                        if (treeView.Nodes[index] == startTreeNode)
                        {
                            // This node is not tested itself. The recursion just below then
                            // searches its children with the flag already set.
                            isFoundStartTreeNode = true;
                        }
                    }

                    // The recursion runs even before the start node is found, so a start node at
                    // any depth can be located and can set the flag.
                    isFound = FindNode(treeView.Nodes[index], direction, _ValidTreeNodeDelegate, startTreeNode);
                    if (isFound)
                    {
                        break;
                    }
                }
            }
            else
            {
                for (int index = treeView.Nodes.Count - 1; index >= 0; index--)
                {
                    if (startTreeNode == null || isFoundStartTreeNode)
                    {
                        isFound = _ValidTreeNodeDelegate(treeView.Nodes[index]);
                        if (isFound)
                        {
                            break;
                        }
                    }
                    else
                    {
                        if (treeView.Nodes[index] == startTreeNode)
                        {
                            isFoundStartTreeNode = true;
                        }
                    }

                    // The short-circuit skips the start node's own subtree in the backward walk.
                    // With A, B and C and start B, the tested order is C, C's subtree, then A and
                    // A's subtree.
                    isFound = treeView.Nodes[index] != startTreeNode && FindNode(treeView.Nodes[index], direction, _ValidTreeNodeDelegate, startTreeNode);
                    if (isFound)
                    {
                        break;
                    }
                }
            }
            // Returns false when nothing matched. It also returns false when a start node is given
            // but is not in the tree, because the delegate is then never called.
            return isFound;
        }

        /// <summary>
        /// Applies the same rules to one node's children. Because it sets the shared flag, finding
        /// the start node deep down makes every later sibling at shallower levels a candidate too.
        /// </summary>
        private bool FindNode(TreeNode treeNode, Direction direction, YBValidTreeNodeDelegate _ValidTreeNodeDelegate, TreeNode startTreeNode)
        {
            bool isFound = false;
            if (direction == Direction.next)
            {
                for (int index = 0; index < treeNode.Nodes.Count; index++)
                {
                    if (startTreeNode == null || isFoundStartTreeNode)
                    {
                        isFound = _ValidTreeNodeDelegate(treeNode.Nodes[index]);
                        if (isFound)
                        {
                            break;
                        }
                    }
                    else
                    {
                        if (treeNode.Nodes[index] == startTreeNode)
                        {
                            isFoundStartTreeNode = true;
                        }
                    }



                    isFound = FindNode(treeNode.Nodes[index], direction, _ValidTreeNodeDelegate, startTreeNode);
                    if (isFound)
                    {
                        break;
                    }
                }
            }
            else
            {
                for (int index = treeNode.Nodes.Count - 1; index >= 0; index--)
                {
                    if (startTreeNode == null || isFoundStartTreeNode)
                    {
                        isFound = _ValidTreeNodeDelegate(treeNode.Nodes[index]);
                        if (isFound)
                        {
                            break;
                        }
                    }
                    else
                    {
                        if (treeNode.Nodes[index] == startTreeNode)
                        {
                            isFoundStartTreeNode = true;
                        }
                    }


                    // Same skip as the top-level backward walk: a start node found at this depth
                    // has its descendants excluded.
                    isFound = treeNode.Nodes[index] != startTreeNode && FindNode(treeNode.Nodes[index], direction, _ValidTreeNodeDelegate, startTreeNode);
                    if (isFound)
                    {
                        break;
                    }
                }
            }
            return isFound;
        }

        private enum Direction
        {
            prev,
            next
        }
    }
}
