namespace LedshowYQ
{
    /// <summary>
    /// timediff_flag of time and clock areas.
    /// </summary>
    public enum TimeTypeEnum
    {
        TIMEDIFF_EAST = 0,
        TIMEDIFF_WEST = 1
    }
}
