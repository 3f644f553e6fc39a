/*
 * Types for controller storage and import/export: a storage-media enum, an import/export style
 * enum, a packed disk-usage record, and two plain managed holders for disk names and a property
 * value.
 */
using System.Runtime.InteropServices;

namespace LedshowYQ
{
    #region 数据结构
    #region 枚举类型定义

    /// <summary>
    /// The values are set explicitly to 0 through 3, so the numbers stay fixed even if the members
    /// are reordered.
    /// </summary>
    public enum LedNetStorageMedia
    {
        Flash = 0,
        SD = 1,
        USB = 2,
        EMMC = 3
    }

    public enum ImportExportStyle
    {
        OnlyProgramFile,
        OnlyScreenParam,
        All
    }
    #endregion
    #region 结构体定义

    /// <summary>
    /// Packed 83 bytes: three 4-byte sizes, a 1-byte percentage, then a 20-byte path buffer and a
    /// 50-byte FileSystem buffer.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct LedNetDiskInfo
    {
        [MarshalAs(UnmanagedType.U4)]
        public uint TotalSize;
        [MarshalAs(UnmanagedType.U4)]
        public uint UsedSize;
        [MarshalAs(UnmanagedType.U4)]
        public uint FreeSize;
        [MarshalAs(UnmanagedType.U1)]
        public byte UsedPercent;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public byte[] path;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
        public byte[] FileSystem;
    }
    public struct LedNetDiskList
    {
        public string Disk1;
        public string Disk2;
        public string Disk3;
        public string Disk4;
        public string Disk5;
        public string Disk6;
    }
    public struct LedNetPropertyInfo
    {
        public int propertyType;
        public string propertyVal;
    }

    #endregion
    #endregion
}
