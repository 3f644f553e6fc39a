namespace LedshowYQ
{
    /// <summary>
    /// 传感器主板信息(SensorAnalyer.ResolverMFBInfo 解析所得)；Status 不是 Normal 表示有错误。
    /// </summary>
    public struct SensorMainBoardInfo
    {
        public string Status;
        public string DevId;//硬件id号
        public string DevType;//大卡、主卡
        public string BootVersion;
        public string AppName;
        public string AppVersion;
        public string AppCreateTime;
        public string UniqueID;
    }
}
