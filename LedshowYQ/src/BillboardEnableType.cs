namespace LedshowYQ
{
    /// <summary>
    /// ymd_enable / week_enable of clock areas.
    /// </summary>
    public enum BillboardEnableType
    {
        BillboardEnable_None = 0,
        BillboardEnable_Time = 1
    }
}
