/*
 * Declares the byte-exact blocks exchanged with the screen controller's native API: a broadcast
 * frame, the general controller configuration, a sensor reading and a status snapshot. Each uses
 * sequential layout with Pack = 1, so fields sit back to back with no padding and declaration
 * order is byte order; reordering, resizing or inserting a field shifts every later offset.
 * Addresses, names and identifiers travel as fixed-length byte buffers rather than strings, and
 * each such array must be allocated at exactly its SizeConst length before the struct is
 * marshalled.
 */
using System;
using System.Runtime.InteropServices; //结构体，非托管类型库

namespace LedshowYQ2018
{
    /// <summary>
    ///屏控制器使用API的广播帧结构体
    /// </summary>      
    [StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)] //非托管，按1byte对齐，常规类型，单字节
    public struct ControllerBroadcast
    {
        /// <summary>
        /// ControllerBroadcast totals 4 + 4 + 4 + 16 + 16 + 16 = 60 bytes, with IP at offset 0,
        /// SubNetMask at 4 and Gate at 8.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]//指定类型,长度
        public Byte[] IP;	//CtrIP1.CtrIP2.CtrIP3.CtrIP4
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public Byte[] SubNetMask;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public Byte[] Gate;
        /// <summary>
        /// PID starts at offset 12, BarcodeID at 28 and Reserved at 44; Reserved is part of the
        /// frame, so it still needs a 16-byte array.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public Byte[] PID; //设备唯一标识
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public Byte[] BarcodeID;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public Byte[] Reserved;
    }
    /// <summary>
    /// 屏控制器使用API的通用结构体
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct ControllerInfo
    {
        /// <summary>
        /// 是否DHCP网络发现状态
        /// </summary>
        public Int32 is_dhcp; //Enum NetCfgState  0:静态IP配置，1：动态IP，DHCP获取
        /// <summary>
        /// The thirteen Int32 fields of ControllerInfo fill offsets 0 to 51, each 4 bytes in the
        /// host's byte order.
        /// </summary>
        public Int32 wifi_is_dhcp;
        /// <summary>
        /// 单片机输出类型配置
        /// </summary>
        public Int32 output_type; ///Enum HW_Output_Type
        /// <summary>
        /// 监听端口号
        /// </summary>
        public Int32 port;
        /// <summary>
        /// //屏宽度
        /// </summary>
        public Int32 screen_w;
        /// <summary>
        /// 屏高度
        /// </summary>
        public Int32 screen_h;
        /// <summary>
        /// 屏音量
        /// </summary>
        public Int32 screen_volume;
        /// <summary>
        /// 屏亮度
        /// </summary>
        public Int32 screen_brigtness;
        /// <summary>
        /// 当前屏亮度调节模式  0手动，1环境光自动
        /// </summary>
        public Int32 screen_brigtness_mode; //Enum
        /// <summary>
        /// 屏状态，保留字段
        /// </summary>
        public Int32 fold_type;
        /// <summary>
        /// 自动分组
        /// </summary>
        public Int32 fold_count;
        /// <summary>
        /// logic_width and logic_height sit at offsets 44 and 48, just before the 2-byte
        /// screen_type at 52, so storagemedia starts at 54.
        /// </summary>
        public Int32 logic_width;
        public Int32 logic_height;
        /// <summary>
        ///屏类型
        /// </summary>
        public UInt16 screen_type;
        /// <summary>
        /// 控制器使用的存储介质
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public Byte[] storagemedia; //Enum LedNetStorageMedia
        /// <summary>
        ///控制器barcode 
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 34)]
        public Byte[] barcode; //Controller Barcode
        /// <summary>
        /// 监听IP地址
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public Byte[] ip;
        /// <summary>
        /// 目标IP地址
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public Byte[] source_ip;
        /// <summary>
        /// 子网掩码
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public Byte[] sub_mark;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public Byte[] gateway;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public Byte[] mac;
        /// <summary>
        /// 网络状态，返回实际使用的IP
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public Byte[] local_ip; 
        /// <summary>
        /// 设备唯一标识
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 66)]
        public Byte[] pid;
        /// <summary>
        /// Note:控制器网络现状
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public Byte[] local_net;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public Byte[] ap_wifi_ip;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public Byte[] wifi_ip;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public Byte[] wifi_sub_mark;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public Byte[] wifi_gateway;
        /// <summary>
        /// dns_server starts at offset 742; after network_device come three 256-byte buffers,
        /// bringing ControllerInfo to 1550 bytes, where default packing would round it up to 1552.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public Byte[] dns_server;
        /// <summary>
        /// 使能的网卡设备
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public Byte[] network_device;
        /// <summary>
        /// Note:控制器名称修改
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public Byte[] controller_name;
        /// <summary>
        /// 折叠后的屏宽度
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public Byte[] fold_width;
        /// <summary>
        /// 折叠后的屏高度
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public Byte[] fold_height;
    }



    /// <summary>
    /// 屏控制器使用API的传感器结构体
    /// </summary>
    [StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)] //非托管，按1byte对齐，常规类型，单字节
    public struct ControllerSensor
    {
        /// <summary>
        /// ControllerSensor is 4 + 3 × 40 = 124 bytes: a 4-byte single-precision float at offset 0,
        /// then the three buffers at 4, 44 and 84.
        /// </summary>
        public float SensorValue;	//4byte
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]//指定类型,长度
        public Byte[] SensorSequence;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public Byte[] SensorState;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public Byte[] SensorAddress;
    }
    /// <summary>
    /// 控制器状态结构体
    /// </summary>
    [StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct ControllerStatus
    {
        /// <summary>
        /// ControllerStatus totals 278 bytes; these three single bytes take offsets 0 to 2.
        /// </summary>
        public byte ForceSwitchScreenStatus;  //强制切屏状态，0：解除强制切屏，1：移动侦测，2：语音侦测，3：遥摇器，255：还没有状态
        public byte BrightnessAdjMode;  //当前调节模式，亮度控制，0：手动，1：外部光自动
        public byte Brightness;  //当前控制器亮度级别
        /// <summary>
        /// The 256-byte program identifier fills offsets 3 to 258, leaving the two lock bytes and
        /// RunningMode at 259, 260 and 261.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] CurrentProgram;  // 当前播放的节目UUID
        public byte ScreenLockStatus;  // 屏锁定状态状态
        public byte ProgramLockStatus;  // 节目锁定状态
        public byte RunningMode; //运行模式参考RUNMODE
        /// <summary>
        /// RTCYear is a 2-byte unsigned value at offset 262, wide enough for a four-digit year;
        /// month, date, hour, minute, second and week follow as single bytes at 264 to 269.
        /// </summary>
        public UInt16 RTCYear;//年
        public byte RTCMonth;//月
        public byte RTCDate; //日
        public byte RTCHour; //小时
        public byte RTCMinute; //分钟
        public byte RTCSecond; //秒钟
        public byte RTCWeek; //星期
        /// <summary>
        /// Both temperatures are unsigned 16-bit values at offsets 270 and 272, so neither can hold
        /// a negative number as such.
        /// </summary>
        public UInt16 Temperature1;//温度1
        public UInt16 Temperature2;//温度2
        public byte Humidity;//湿度
        public byte Noise;//噪声
        public byte LogMode;//日志记录模式,参考日志记录模式
        public byte EncriptionMode;//加密模式
    }
}
