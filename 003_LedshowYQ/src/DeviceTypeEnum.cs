namespace LedshowYQ
{
    /// <summary>
    /// Device codes of the boards the sensor panels name.
    /// </summary>
    public enum DeviceTypeEnum
    {
        DEVICE_VM_FULL_COLOR = 0x0158,
        DEVICE_YD_SYNC = 0x0258,
        DEVICE_4_SERIAL_25 = 0x0358,
        DEVICE_4_SERIAL_25_A = 0x8358,
        DEVICE_9_SERIAL = 0x0C58,
        DEVICE_NP_YK_FULL_COLOR = 0x0F58
    }
}
