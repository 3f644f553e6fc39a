/*
 * A plain holder with no layout attributes, so it is filled field by field rather than marshalled;
 * Backup and the strings stay null until assigned.
 */
namespace LedshowYQ
{
    /// <summary>
    /// 传感器固件文件(.rel)头：GobalData.OnReadSensorRELFileHeader 逐字节读出的各字段
    /// </summary>
    public struct SensorFileRelHeader
    {
        public int FileType;
        public int FileVersion;
        public int ProductType;
        public int ICType;//1:nRF52832 2:Rtl876xx
        public byte[] Backup;
        public string ControllerType;
        public string FirmwareVersion;
        public string FirmwareDateTime;
        public int EncryptSeed;
    }
}
