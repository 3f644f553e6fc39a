namespace LedshowYQ
{
    /// <summary>
    /// SensorType.physicalType of the sensor panels the main form adds.
    /// </summary>
    public enum SensorTypeEnum
    {
        AddHumidity = 1,
        AddNoise = 2,
        AddWater = 5,
        AddLiquid = 6
    }
}
