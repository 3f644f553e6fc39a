namespace LedshowYQ
{
    /// <summary>
    /// ScreenType.network_mode (0 LAN, 1 the controller dials the PC's server, 2 the controller's host name
    /// (DNS mode), 3 through the cloud, 4 a fixed address and server port)
    /// and the connect mode net_login takes (2 as for device 9816).
    /// </summary>
    public enum ConnectType
    {
        CONNECT_UDP = 0,
        CONNECT_CLIENT = 1,
        CONNECT_WAN = 4,
        CONNECT_2812 = 2,
        CONNECT_P2P = 3,
        CONNECT_DDNS = 2
    }
}
