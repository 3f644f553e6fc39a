namespace LedshowYQ
{
    /// <summary>
    /// Device codes of the noise sensor boards.
    /// </summary>
    public enum LedshowDeviceTypeEnum
    {
        MX_32_64 = 0x2058,
        MX_32X_64,
        MX_32_64_LC,
        MX_64_128_V2,
        YX_32_80_V2,
        YX_48_128_V2,
        YX_48_128_LS_V2,
        YX_64_128_S_V5
    }
}
