namespace LedshowYQ
{
    /// <summary>
    /// How enable_screen_server / set_screen_server secure the controller's link to the server.
    /// </summary>
    public enum CommunicationType
    {
        PrivateNoApp = 0,
        PrivateApp1 = 1,
        Tls = 2
    }
}
