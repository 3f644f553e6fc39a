namespace LedshowYQ
{
    /// <summary>
    /// What a sensor main board reports about itself.
    /// </summary>
    public struct SensorMainBoardInfo
    {
        public string Status;//如果不是Normal表示有错误
        public string DevId;//硬件id号
        public string DevType;//大卡、主卡
        public string BootVersion;
        public string AppName;
        public string AppVersion;
        public string AppCreateTime;
        public string UniqueID;
    }
}
