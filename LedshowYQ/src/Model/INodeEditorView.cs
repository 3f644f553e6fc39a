namespace LedshowYQ.Model
{
    /// <summary>
    /// 节点编辑器视图，AbstractTreeNode.OpenView 的返回类型
    /// </summary>
    public interface INodeEditorView
    {
    }
}
