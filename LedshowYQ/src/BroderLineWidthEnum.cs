namespace LedshowYQ
{
    /// <summary>
    /// Number of border line widths.
    /// </summary>
    public enum BroderLineWidthEnum
    {
        M_1024_BORDER_LINE_WIDTH = 8
    }
}
