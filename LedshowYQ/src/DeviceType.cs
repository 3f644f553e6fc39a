namespace LedshowYQ
{
    /// <summary>
    /// Device codes: the password-login range 0x2058..0xA710 (42768), 9816 (which logs in with mode 2) and
    /// the default 0x0158.
    /// </summary>
    public enum DeviceType
    {
        DefTypeX1 = 0x0158,
        TB03 = 0x2058,
        TB16 = 9816,
        YQ9816 = 9816,
        XTB04AC3 = 0xA710
    }
}
