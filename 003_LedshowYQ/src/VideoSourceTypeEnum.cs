namespace LedshowYQ
{
    /// <summary>
    /// VideoUnitType.source.
    /// </summary>
    public enum VideoSourceTypeEnum
    {
        FILE = 0,
        DIALOG = 1
    }
}
