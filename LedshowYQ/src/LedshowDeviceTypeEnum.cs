namespace LedshowYQ
{
    /// <summary>
    /// Device codes of the noise sensor boards: the RS485 boards, the boards with an on-board sensor,
    /// and the top of the second-generation range (as the atmospheric-pressure panel lists them).
    /// </summary>
    public enum LedshowDeviceTypeEnum
    {
        MX_32_64 = 0x2058,
        MX_32X_64 = 0x2158,
        MX_32_64_LC = 0x2558,
        MX_64_128_V2 = 0x2758,
        YX_32_80_V2 = 0x2C58,
        YX_48_128_V2 = 0x2D58,
        YX_48_128_LS_V2 = 0x2878,
        YX_64_128_S_V5 = 0xA710
    }
}
