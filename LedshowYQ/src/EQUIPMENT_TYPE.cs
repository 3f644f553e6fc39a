/*
 * Holds two integer constants, each equal to the number in its name.
 */
namespace LedshowYQ
{
    /// <summary>
    /// Device codes.
    /// </summary>
    public static class EQUIPMENT_TYPE
    {
        public const int DVISYSTEL_1880 = 1880;
        public const int DEVICE_9816 = 9816;
    }
}
