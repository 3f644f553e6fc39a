namespace LedshowYQ
{
    /// <summary>
    /// Default controller type of a device list entry.
    /// </summary>
    public enum ControllerType
    {
        TYPE_SUPERSPECIAL_1 = 0
    }
}
