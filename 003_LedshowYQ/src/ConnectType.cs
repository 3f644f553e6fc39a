namespace LedshowYQ
{
    /// <summary>
    /// ScreenType.network_mode (0 LAN, 1 the controller dials the PC's server, 3 through the cloud)
    /// and the connect mode net_login takes (2 as for device 9816).
    /// </summary>
    public enum ConnectType
    {
        CONNECT_UDP = 0,
        CONNECT_CLIENT = 1,
        CONNECT_WAN = 2,
        CONNECT_2812 = 2,
        CONNECT_P2P = 3,
        CONNECT_DDNS = 4
    }
}
