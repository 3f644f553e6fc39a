namespace LedshowYQ
{
    /// <summary>
    /// Authentication net_login uses (the login flag: 2 for 9816, 0 otherwise).
    /// </summary>
    public enum NetSecondAuthMode
    {
        NET_AUTH_MODE_STA = 0,
        NET_AUTH_MODE_AP = 2
    }
}
