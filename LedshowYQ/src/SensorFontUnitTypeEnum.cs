namespace LedshowYQ
{
    /// <summary>
    /// Unit a sensor area shows.
    /// </summary>
    public enum SensorFontUnitTypeEnum
    {
        NONE,
        CELSIUS,
        FAHRENHEIT,
        HUMIDITY
    }
}
