namespace LedshowYQ
{
    /// <summary>
    /// Default controller type of a device list entry.
    /// </summary>
    public enum CONTROLLER_TYPE
    {
        CONTROLLER_A6 = 0
    }
}
