namespace LedshowYQ
{
    /// <summary>
    /// ScreenType.ip_mode (0 the controller gets its address itself).
    /// </summary>
    public enum IPType
    {
        AUTO_IP = 0,
        STATIC_IP = 1
    }
}
