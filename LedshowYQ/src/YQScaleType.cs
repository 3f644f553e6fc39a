namespace LedshowYQ
{
    /// <summary>
    /// VideoUnitType.scale_mode.
    /// </summary>
    public enum YQScaleType
    {
        NORMAL = 0,
        HIGH = 1
    }
}
