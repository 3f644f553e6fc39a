namespace LedshowYQ
{
    /// <summary>
    /// SensorType.physicalType of the gas and weather sensors the tree names (0 temperature, 1
    /// humidity, 2 noise, 9 pressure, 10 PM2.5, 11 PM10, 16 wind power, 17 CO2).
    /// </summary>
    public enum SensorTypeValue
    {
        温度传感器 = 0,
        湿度传感器 = 1,
        噪声传感器 = 2,
        气压传感器 = 9,
        PM2_5传感器 = 10,
        PM10传感器 = 11,
        风力传感器 = 16,
        CO2传感器 = 17,
        CO传感器 = 18,
        HCHO传感器 = 19,
        TVOC传感器 = 20,
        H2S传感器 = 21,
        O3传感器 = 22,
        O2气体传感器 = 23,
        海拔传感器 = 24,
        CH4传感器 = 25
    }
}
