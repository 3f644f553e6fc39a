using System;
using System.Runtime.InteropServices;

namespace Alrerel.Utils.Helper.LedNetServerLib
{
    /// <summary>
    /// Pack=1 removes padding, so this is exactly 9 bytes (2+2+1+4). That must match the native
    /// return_type, or the fields read after r_cmd_pcs_stat shift.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct return_type
    {
        /// <summary>
        /// Filled by the native call through the ref ack parameter. The caller supplies the
        /// storage.
        /// </summary>
        public short r_status;
        public short r_error;
        public byte r_cmd_pcs_stat;
        /// <summary>
        /// With Pack=1 this sits at byte offset 5, not 8.
        /// </summary>
        public UInt32 r_timerid;
    }

    /// <summary>
    /// Packed layout totalling 47 bytes: 16+2+8+1+2+1+2+2+1+1+1+2+8. Each ByValArray must hold
    /// exactly its SizeConst elements when marshalled to native, or marshalling fails.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct YQ_LedNet_PingInfo
    {
        /// <summary>
        /// 屏幕IP
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] Screen_IP;
        /// <summary>
        /// 控制卡类型
        /// 0xABCD    A:BIT[0]:1 RCS2000 接收卡 BIT[5]:1  U5000M 控制卡
        /// A B C D 0866 R 08 UL RCS2000B TSWH 二代无线单双色
        /// 6101 R 08 UL RCS2000 TSWB 二代无线三色
        /// 9101 R 08 UL RCS2008 TSWB 二代无线全彩
        /// 6107 R 06 – RCS4000 TSWC 二代无线三色
        /// 9107 R 16 – RCS4008 TSWC 二代无线全彩
        /// 0066 R 08 U1 U1 二代无线单双色
        /// 9175 N 08 U3M5000
        /// </summary>
        public UInt16 ControllerType;
        /// <summary>
        /// 系统固件版本，放在最后的是实际版本数据
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] FirmwareVersion;
        /// <summary>
        /// 最后一次是否更改屏参数标识（在通讯中使用）
        /// 0：屏体除静态IP外的其他参数未被修改过
        /// 1：屏体除静态IP外的其他参数已修改
        /// </summary>
        public byte ScreenParaStatus;
        /// <summary>
        /// 本屏被设置的IFI地址
        /// </summary>
        public UInt16 Address;
        /// <summary>
        /// 本屏的通讯波特率, 1=57600, 2=512000, 3=1M, 4=2M, 5=6M
        /// </summary>
        public byte Baudrate;
        /// <summary>
        /// 本屏的宽度（基于点阵布局）
        /// </summary>
        public ushort ScreenWidth;
        /// <summary>
        /// 本屏的高度（基于点阵布局）
        /// </summary>
        public ushort ScreenHeight;
        /// <summary>
        /// 颜色状态：红/绿/蓝/包含赤绿蓝
        /// </summary>
        public byte Color;
        /// <summary>
        /// 当前100级亮度
        /// </summary>
        public byte CurrentBrightness;
        /// <summary>
        /// 当前开关屏状态
        /// </summary>
        public byte CurrentOnOffStatus;
        /// <summary>
        /// 扫屏参数编号
        /// </summary>
        public UInt16 ScanConfNumber;

        /// <summary>
        /// 备用字段
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] Backup;
    }

    /// <summary>
    /// No StructLayout attribute and a string field, so this type is not shaped to match a native
    /// layout.
    /// </summary>
    public struct YQ_LedNet_Property_Info
    {
        public int propertyType;
        /// <summary>
        /// Kept as a managed string, not as the raw bytes of a property value.
        /// </summary>
        public string propertyVal;
    }
}
