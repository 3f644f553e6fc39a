namespace LedshowYQ
{
    /// <summary>
    /// WiFi mode of a controller.
    /// </summary>
    public enum WIFIType
    {
        AP = 0,
        P2P = 1
    }
}
