namespace LedshowYQ
{
    /// <summary>
    /// Device codes of the boards the sensor panels name: the VMF board, the board that reads its
    /// sensor over USB-RS485, and the four RS485 boards.
    /// </summary>
    public enum DeviceTypeEnum
    {
        DEVICE_VM_FULL_COLOR = 0x2958,
        DEVICE_YD_SYNC = 0x2A58,
        DEVICE_4_SERIAL_25 = 0x2058,
        DEVICE_4_SERIAL_25_A = 0x2158,
        DEVICE_9_SERIAL = 0x2558,
        DEVICE_NP_YK_FULL_COLOR = 0x2758
    }
}
