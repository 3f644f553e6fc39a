namespace LedshowYQ
{
    /// <summary>
    /// SensorType.physicalType, as the sensor views and the upload compare it (0 temperature ... 15).
    /// </summary>
    public enum SensorNodeTypeEnum
    {
        SENSOR_TEMPERATURE = 0,
        SENSOR_HUMIDITY = 1,
        SENSOR_NOLASH = 2,
        SENSOR_LIGHT = 3,
        SENSOR_PIRYEAR = 4,
        // no area of the program makes the two infrared sensors; their codes stay clear of the wind
        // power (16) and carbon dioxide (17) sensors that it makes
        SENSOR_INFRAREDSCANNING = 21,
        SENSOR_INFRARED_REFLECTION = 22,
        SENSOR_WINDSPEED = 7,
        SENSOR_WINDDIRECTION = 8,
        SENSOR_ATMOSPHERICPRESSURE = 9,
        SENSOR_PM25 = 10,
        SENSOR_PM10 = 11,
        SENSOR_ILLUMINATION = 12,
        SENSOR_NH3_10 = 18,
        SENSOR_WINDDIR_10 = 19,
        SENSOR_MEIMO_10 = 20
    }
}
