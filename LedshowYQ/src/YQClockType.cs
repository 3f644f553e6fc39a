namespace LedshowYQ
{
    /// <summary>
    /// ClockType.clock_style.
    /// </summary>
    public enum YQClockType
    {
        General = 0
    }
}
