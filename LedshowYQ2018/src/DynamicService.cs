/*
 * Declares the shared data types of the LED controller program: fixed-layout structs whose byte
 * images match a packed wire or native format, plain info structs, enums of operation, result and
 * error codes, and a node-editor interface with a tree-node validation delegate. Each struct
 * marked Sequential with Pack = 1 keeps its fields in declared order with no padding, so its
 * marshaled size is the plain sum of its field sizes. The file holds no logic; any ordering rules
 * live in the code that fills and reads these types.
 */
using LedshowYQ2018;
using LedshowYQ2018.Model;
using System;
using System.IO.Compression;
using System.Runtime.InteropServices;
using System.Web.Services;
using System.Windows.Forms;

namespace LedshowYQ2018
{
    /// <summary>
    /// Marshals to 8 bytes: a two-byte year followed by six single-byte fields.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct LedNetSystemClockCorrect
    {
        public ushort year;
        public byte Month;
        public byte Day;
        public byte Hour;
        public byte Minute;
        public byte Second;
        public byte Week;
    }

    /// <summary>
    /// Has no layout attribute, so it gets the default sequential struct layout; its strings are
    /// managed references, not a fixed byte image.
    /// </summary>
    public struct LedVanCardInfo
    {
        public string SeqId;
        public string BarCode;
        public string Alias;
    }

    public struct LogoInfo
    {
        public string picpath;
        public string logopath;
        public int PositionMode;
        public int LogoX;
        public int LogoY;
        public int LogoW;
        public int LogoH;
    }

    /// <summary>
    /// Thirteen consecutive codes from 0xff00 to 0xff0c: the high byte stays 0xff and the low byte
    /// counts up from 0 to 0x0c.
    /// </summary>
    public enum OperateCode
    {
        CsConn = 0xff00,
        CsDisConn = 0xff01,
        FTPUpload = 0xff02,
        PlayProgramStart = 0xff03,
        PlayProgramEnd = 0xff04,
        PlayBulletinStart = 0xff05,
        PlayBulletinEnd = 0xff06,
        CorrectSysTime = 0xff07,
        SetVolume = 0xff08,
        Brightness = 0xff09,
        ScreenSwitch = 0xff0a,
        ScreenTurnOnOff = 0xff0b,
        SetScreen = 0xff0c,
    }
    /// <summary>
    /// wifi网卡信息
    /// </summary>
    public struct PCNetworkAdapterInfo
    {
        public string Name;
        public string IsConnect;//连接状态
        public string Status;//工作状态
        public string Speed;//速度
        public string[] IPs;
        public string[] DNSs;
        public System.Net.NetworkInformation.NetworkInterface NetworkInfo;
    }
    /// <summary>
    /// Marshals to 16 bytes: 2+2+1+1+2+1 for the scalar fields, 6 for Secret, 1 for ReplyMode.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PackHead
    {
        /// <summary>
        /// Each MarshalAs width matches the field's own size, so the marshaled width of every
        /// scalar field is explicit.
        /// </summary>
        [MarshalAs(UnmanagedType.I2)]
        public short DstAddr;
        [MarshalAs(UnmanagedType.I2)]
        public short SrcAddr;
        [MarshalAs(UnmanagedType.I1)]
        public byte ProtocolVer;
        [MarshalAs(UnmanagedType.I1)]
        public byte ProtocolType;
        [MarshalAs(UnmanagedType.I2)]
        public short DeviceType;
        [MarshalAs(UnmanagedType.I1)]
        public byte EncryptionType;
        /// <summary>
        /// ByValArray copies Secret inline as exactly SizeConst bytes, so the array is expected to
        /// hold six elements.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public byte[] Secret;
        [MarshalAs(UnmanagedType.I1)]
        public byte ReplyMode;
    }

    /// <summary>
    /// Marshals to 8641 bytes, most of it the 8192-byte ScreenCustomerOnoff block; the scalar
    /// fields plus the 256, 16, 16 and 128 byte arrays add 449.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ScreenParameter
    {
        public byte ForceSwitchScreen;
        public byte BrightnessAdjMode;
        public byte Brightness;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] CurrentProgram;
        public byte ScreenLockStatus;
        public byte ProgramLockStatus;
        public byte RunningMode;
        /// <summary>
        /// The RTC fields use the same order and widths as LedNetSystemClockCorrect: a two-byte
        /// year, then month, date, hour, minute, second and week.
        /// </summary>
        public UInt16 RTCYear;
        public byte RTCMonth;
        public byte RTCDate;
        public byte RTCHour;
        public byte RTCMinute;
        public byte RTCSecond;
        public byte RTCWeek;
        public UInt16 Temperature1;
        public UInt16 Temperature2;
        public byte Humidity;
        public byte Noise;
        public byte log_mode;
        public byte EncriptionMode;
        public UInt16 ScreenW;
        public UInt16 ScreenH;
        public UInt16 ResolutionW;
        public UInt16 ResolutionH;
        public byte Volume;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] ControllerID;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] BarcodeID;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public byte[] ControllerName;
        public UInt16 ControllerType;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8192)]
        public byte[] ScreenCustomerOnoff;
    }
    /// <summary>
    /// 设置屏幕专用的参数结构体（即未包含adr,crc16,sn的结构体）
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ScreenParameter2
    {
        /// <summary>
        /// Unlike ScreenParameter, size, volume and brightness are four-byte ints here; the whole
        /// struct marshals to 202 bytes (24 + 2 + 16 + 32 + 128).
        /// </summary>
        public int port;
        public int ScreenW;
        public int ScreenH;
        public int Volume;
        public int Brightness;
        public int BrightnessMode;
        public UInt16 ControllerType;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] BarcodeID;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] PID;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public byte[] ControllerName;

    }
    /// <summary>
    /// Has no layout attribute, and Backup is an unsized managed array, so the struct has no fixed
    /// byte image.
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
        public int CommType;// 1:网同 2:串口
        public string FirmwareDateTime;
        public int EncryptSeed;
    }
    /// <summary>
    /// 传感器主板固件信息
    ///  Status;//如果不是Normal表示有错误
    ///  DevId;//硬件id号
    ///  BootVersion;
    ///  AppName;
    ///  AppVersion;
    ///  AppCreateTime;
    ///  UniqueID;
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

    /// <summary>
    /// The members take the implicit values 0 through 6 in declared order.
    /// </summary>
    public enum SensorPanelType
    {
        TemperaturePanel,
        HumidityPanel,
        NoisePanel,
        LightPanel,
        WaterSensorPanel,
        LiquidSensorPanel,
        GeneralSensorPanel
    }

    /// <summary>
    /// pScanName is a raw pointer, so reading what it points to needs Marshal calls rather than
    /// field access.
    /// </summary>
    public struct TagScanInfo
    {
        public int nrealscan;
        public IntPtr pScanName;
    }

    /// <summary>
    /// Login and card errors take the codes -1 to -9, success is 0, and NO_RECV (-100) and Unknown
    /// (9999) sit far outside that range.
    /// </summary>
    public enum VPNError
    {
        /// <summary>
        /// -1:用户不存在
        /// </summary>
        USER_NOT_EXIST = -1,
        /// <summary>
        /// -2:用户密码错误
        /// </summary>
        USER_PWD_ERROR = -2,
        /// <summary>
        /// -3:已登陆
        /// </summary>
        USER_ALREADY_LOGIN = -3,//用户已经登录
        /// <summary>
        /// -4:用户不在线
        /// </summary>
        USER_OFFLINE = -4,//用户不在线
        /// <summary>
        /// -5:TAP IP冲突
        /// </summary>
        TAP_IP_CONFLICT = -5,//TAP IP 冲突
        /// <summary>
        /// -6:用户已暂停
        /// </summary>
        USER_PAUSED = -6,
        /// <summary>
        /// -7:卡ID不存在
        /// </summary>
        CARD_NOT_EXIST = -7,
        /// <summary>
        /// -8:今天已注册卡ID
        /// </summary>
        CARD_ALREADY_LOGIN = -8,
        /// <summary>
        /// -9:卡ID不在线
        /// </summary>
        CARD_OFFLINE = -9,
        NO_RECV = -100,
        Normal = 0,
        Unknown = 9999,
    }
    /// <summary>
    /// Marshals to 56 bytes: 4 + 4 + 32 + 16.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct WifiHost
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] Connection;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] SignalLevel;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] Ssid;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] Reserved;
    }

    //串口收发错误类型
    public enum XSer_Error
    {
        /// <summary>
        /// Every code except XSer_Other_Err is zero or a distinct power of two; 254 equals the OR
        /// of every bit from XSer_CRC_Err to XSer_WriteFlash_Err (2+4+…+128), which leaves out only
        /// XSer_Comm_Err.
        /// </summary>
        XSer_No_Err = 0,
        XSer_Comm_Err = 1,
        XSer_CRC_Err = 2,
        XSer_Version_Err = 4,
        XSer_CMD_Err = 8,
        XSer_NOCMD_Err = 16,
        XSer_WaitOut_Err = 32,
        XSer_EraseFlash_Err = 64,
        XSer_WriteFlash_Err = 128,
        XSer_Other_Err = 254,
    };

    public enum XSer_Result
    {
        /// <summary>
        /// Codes 0 to 9 run in order, then a second group counts down from 254 to 249.
        /// </summary>
        Result_OK = 0,
        Result_StatusError = 1,
        Result_SendError = 2,
        Result_NoAnswer = 3,
        Result_AnswerError = 4,
        Result_SrcAddrError = 5,
        Result_DstAddrError = 6,
        Result_VersionError = 7,
        Result_SeqNumError = 8,
        Result_CommandError = 9,
        Result_NoMuli = 249,
        Result_Rxc_Online_Err = 250,
        Result_NoRxc = 251,
        Result_DataErr = 252,
        Result_Rxc_List_Err = 253,//监控列表读取有误
        Result_Other_Err = 254,
    };

    /// <summary>
    /// Both fields are int-backed enums, so the struct marshals to 8 bytes: the result first, then
    /// the error.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct XSer_Status
    {
        public XSer_Result xser_result;
        public XSer_Error xser_error;
    };

    /// <summary>
    /// Failed is 0 and Success is 1, so a default-initialized value reads as Failed; Unknown is set
    /// apart at 99.
    /// </summary>
    public enum YBResult
    {
        Failed,
        Success,
        Unknown = 99
    }

}

namespace LedshowYQ2018.Model
{
    /// <summary>
    /// Config receives the node and an isEditor flag, PropNodeItem exposes a node, and Save takes
    /// no arguments, so whatever is saved comes from the implementer's own state.
    /// </summary>
    public interface INodeEditorView
    {
        AbstractTreeNode PropNodeItem { get; }
        void Save();
        void Config(AbstractTreeNode node, bool isEditor);
    }
    /// <summary>
    /// Takes a Windows Forms TreeNode and returns a bool verdict; TreeNode comes from the
    /// System.Windows.Forms import.
    /// </summary>
    public delegate bool YBValidTreeNodeDelegate(TreeNode treeNode);

}
