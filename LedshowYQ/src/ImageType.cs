namespace LedshowYQ
{
    /// <summary>
    /// 节目树图标序号，与 TreePanelView 图标列表的顺序一致(1 屏，5 节目)
    /// </summary>
    public enum ImageType
    {
        Screen = 1,
        Program = 5,
    }
}
