namespace LedshowYQ
{
    /// <summary>
    /// SensorType.sensor_type: how the sensor is read.
    /// </summary>
    public enum TransferModeEnum
    {
        Io_Board = 0,
        Io_RS485 = 1
    }
}
