namespace LedshowYQ
{
    /// <summary>
    /// ScreenType.network_mode: 1 the controller dials the PC's server, 3 through the cloud.
    /// </summary>
    public enum SwitchNetworkType
    {
        Server = 1,
        ProtocolWireless = 3
    }
}
