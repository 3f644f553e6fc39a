namespace LedshowYQ
{
    /// <summary>
    /// SensorType.showUnit.
    /// </summary>
    public enum IsShowUnitEnum
    {
        no = 0,
        show = 1
    }
}
