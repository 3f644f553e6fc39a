/*
 * Declares more blocks shared with the controller's native API, plus two managed records.
 * BroadCast2 uses sequential layout with Pack = 1, so declaration order is byte order and each
 * byte array must be allocated at exactly its SizeConst length. LedNetDiskInfo packs to 83 bytes:
 * three UInt32 sizes in KB, a one-byte percentage, then 20- and 50-byte buffers. LedNetDiskList
 * and LedNetPropertyInfo have no layout attributes and hold managed strings, so they are plain
 * in-memory values.
 */
using System;
using System.Runtime.InteropServices; //结构体，非托管类型库

namespace LedshowYQ2018
{
    /// <summary>
    ///屏控制器使用API的广播帧结构体的第二个版本
    /// </summary>      
    [StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)] //非托管，按1byte对齐，常规类型，单字节
    public struct BroadCast2
    {
        /// <summary>
        /// BroadCast2 repeats ControllerInfo's leading fields but lacks fold_type, fold_count,
        /// logic_width and logic_height, so after these nine Int32 fields screen_type sits at
        /// offset 36 instead of 52.
        /// </summary>
        public Int32 is_dhcp;
        public Int32 wifi_is_dhcp;
        public Int32 output_type; //Enum HW_Output_Type
        public Int32 port;
        public Int32 screen_w;  //屏宽度
        public Int32 screen_h;  //屏高度
        public Int32 screen_volume; //屏音量
        public Int32 screen_brigtness; //屏亮度
        public Int32 screen_brigtness_mode; //当前屏亮度调节模式  0手动，1环境光自动
        public UInt16 screen_type; //屏类型
        /// <summary>
        /// From storagemedia at offset 38 onward, the buffers match ControllerInfo's in size and
        /// order through controller_name.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public Byte[] storagemedia; //控制器使用的存储介质
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 34)]
        public Byte[] barcode;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public Byte[] ip;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public Byte[] source_ip;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public Byte[] sub_mark;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public Byte[] gateway;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public Byte[] mac;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public Byte[] local_ip; ///网络状态，返回实际使用的IP
        /// <summary>
        /// pid starts at offset 332, and local_net follows at 398.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 66)]
        public Byte[] pid;          //设备唯一标识
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public Byte[] local_net;      //Note:控制器网络现状
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public Byte[] ap_wifi_ip;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public Byte[] wifi_ip;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public Byte[] wifi_sub_mark;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public Byte[] wifi_gateway;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public Byte[] dns_server;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public Byte[] network_device; //使能的网卡设备
        /// <summary>
        /// controller_name at offset 766 is the last field, so BroadCast2 ends at 1022 bytes, with
        /// no fold_width or fold_height buffers after it.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public Byte[] controller_name;   //Note:控制器名称修改
    }



    /// <summary>
    /// LedNet播放器磁盘信息
    /// </summary>
    [StructLayoutAttribute(LayoutKind.Sequential, Pack = 1)]
    public struct LedNetDiskInfo
    {
        /// <summary>
        /// 磁盘总容量（单位KB）
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]
        public UInt32 TotalSize;
        /// <summary>
        /// 已用容量（单位KB）
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]
        public UInt32 UsedSize;
        /// <summary>
        /// 空余容量（单位KB）
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]
        public UInt32 FreeSize;
        /// <summary>
        /// 使用百分比
        /// </summary>
        [MarshalAs(UnmanagedType.U1)]
        public Byte UsedPercent;
        /// <summary>
        /// 中间值
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public Byte[] path;
        /// <summary>
        /// 磁盘文件系统类型
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
        public Byte[] FileSystem;
    }
    /// <summary>
    /// LedNet播放器磁盘列表
    /// </summary>
    public struct LedNetDiskList
    {
        /// <summary>
        /// 磁盘名称1
        /// </summary>
        public string Disk1;
        /// <summary>
        /// 磁盘名称2
        /// </summary>
        public string Disk2;
        /// <summary>
        /// 磁盘名称3
        /// </summary>
        public string Disk3;
        /// <summary>
        /// 磁盘名称4
        /// </summary>
        public string Disk4;
        /// <summary>
        /// 磁盘名称5
        /// </summary>
        public string Disk5;
        /// <summary>
        /// 磁盘名称6
        /// </summary>
        public string Disk6;
    }


    #region ledNet

    /// <summary>
    /// LedNet使用属性结构体
    /// </summary>
    public struct LedNetPropertyInfo
    {
        /// <summary>
        /// The value is always kept as text whatever its type code, so a numeric property has to be
        /// converted from propertyVal before numeric use.
        /// </summary>
        public Int32 propertyType;
        public string propertyVal;
    }
    #endregion
}
