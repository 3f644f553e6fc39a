namespace LedshowYQ.BrireLix
{
    /// <summary>
    /// Scan mode of the sending card, as TTx.Get_Scan_Mode reads it.
    /// </summary>
    public enum TScan_Mode
    {
        Scan_Quick = 0,
        Scan_Normal = 1
    }
}
