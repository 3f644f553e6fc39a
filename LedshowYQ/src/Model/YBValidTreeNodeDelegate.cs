using System.Windows.Forms;

namespace LedshowYQ.Model
{
    /// <summary>
    /// 验证树节点是否是需要的树节点，FindTreeNode 用它查找
    /// </summary>
    public delegate bool YBValidTreeNodeDelegate(TreeNode treeNode);
}
