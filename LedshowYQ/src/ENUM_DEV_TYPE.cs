namespace LedshowYQ
{
    /// <summary>
    /// Default device code of a device list entry.
    /// </summary>
    public enum ENUM_DEV_TYPE
    {
        DEV_1024_384 = 0x0158
    }
}
