namespace LedshowYQ.BrireLix
{
    /// <summary>
    /// Data channels of a receiving card, as TRxc.Get_Rxc_ChExpand reads it.
    /// </summary>
    public enum TRxc_ChExpand
    {
        Data_16 = 0,
        Data_24 = 1
    }
}
