namespace LedshowYQ
{
    /// <summary>
    /// Where a new area's name is counted.
    /// </summary>
    public enum NodeLevelEnum
    {
        FirstLevelPanel = 0
    }
}
