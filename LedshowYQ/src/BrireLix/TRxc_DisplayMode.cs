namespace LedshowYQ.BrireLix
{
    /// <summary>
    /// Display mode of the display parameters, kept as the number the tx file holds.
    /// </summary>
    public enum TRxc_DisplayMode
    {
        Normal = 0
    }
}
