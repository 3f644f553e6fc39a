namespace LedshowYQ
{
    /// <summary>
    /// ScreenType.network_mode of screens reached through the cloud.
    /// </summary>
    public enum LedNetWorkMode
    {
        Counst = 3
    }
}
