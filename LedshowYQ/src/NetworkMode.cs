namespace LedshowYQ
{
    /// <summary>
    /// ScreenType.network_mode of screens reached through the cloud.
    /// </summary>
    public static class NetworkMode
    {
        public const int VAN_TYPE = 3;
    }
}
