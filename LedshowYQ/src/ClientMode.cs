namespace LedshowYQ
{
    /// <summary>
    /// BroadCast.ClientMode (ClientModeInfo.ClientModeIntToString).
    /// </summary>
    public enum ClientMode
    {
        AP = 0
    }
}
