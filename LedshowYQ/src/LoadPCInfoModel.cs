namespace LedshowYQ
{
    /// <summary>
    /// Controller families that the sensor upload treats apart, as screen device_type codes. The
    /// codes are not in the code base; these sit in the (n << 8) + 0x58 pattern of the device
    /// codes, apart from every code the program names.
    /// </summary>
    public static class LoadPCInfoModel
    {
        public const int LEDSHOW_TYPE_TB = 0xF058;
        public const int LEDSHOW_TYPE_FS = 0xF158;
        public const int LEDSHOW_TYPE_SPTF = 0xF258;
        public const int LEDSHOW_TYPE_CLV = 0xF358;
        public const int LEDSHOW_TYPE_YQ = 0xF458;
        public const int LEDSHOW_TYPE_YQ_A5 = 0xF558;
        public const int LEDSHOW_TYPE_YQ_B1 = 0xF658;
    }
}
