namespace LedshowYQ.BrireLix
{
    /// <summary>
    /// How the minimum OE width is chosen.
    /// </summary>
    public enum TRxc_OEMin_Mode
    {
        OEMin_Recommended = 0
    }
}
