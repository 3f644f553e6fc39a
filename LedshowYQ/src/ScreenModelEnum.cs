namespace LedshowYQ
{
    /// <summary>
    /// Device codes: the controllers from 0x2058 to 0xA710 (42768) log in with a per-card password (see
    /// LedshowYQMain.ControllerConfig, LedshowYQMain.ScreenContextMenu).
    /// </summary>
    public enum ScreenModelEnum
    {
        LSD6X6 = 0x2058,
        P35 = 0x2658,
        LCD060 = 0xA710
    }
}
