namespace LedshowYQ.BrireLix
{
    /// <summary>
    /// Cabling of a port, as TTxcPortInfo.Get_Rxc_Connect reads it.
    /// </summary>
    public enum TRxc_Connect
    {
        Standed_Connect = 0,
        Complex_Connect = 1
    }
}
