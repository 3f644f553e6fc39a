/*
 * Keeps the editor's program-wide state in one static class, together with the start-up steps that
 * fill it: App.config settings, project folder paths, the device list and config settings unpacked
 * from packed files, the screen tree, the display effect tables and the PC's network adapters. The
 * steps feed each other. OnInitalAppConfig rebuilds every project path from Load.ProjectName,
 * YB_FmMain_Set_Settings_Folder_Path fills DeviceListXml for OnCheckVideoConvert,
 * OnInitConfigSettingsXmlDoc sets AppSoftConfigInfo for OnInitXml, and LoadALLPopView needs
 * MainForm and the Area.Min values. Native callbacks arrive through static delegates and are
 * passed on to MainForm.TopView as posted window messages. Several start-up steps catch exceptions
 * and only log the message, so a failed step leaves the fields it had not reached at their
 * defaults.
 */
using System;
using System.IO;
using System.Xml;
using System.Data;
using System.Text;
using System.Drawing;
using System.Threading;
using System.Reflection;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

using System.Collections.Generic;

using Aspose.Words;
using log4net;
using Alrerel.Utils.Helper;
using GNU.Gettext;
using LedshowYQ.Language;
using System.Net;
using LedshowYQ.Utils;
using LedshowYQ.CommView;
using YBObjectPreview;
using LedshowYQ.Settings;
using LedshowYQ.Model;
using LedshowYQ.BrireLix;
using System.Collections.ObjectModel;
using System.Configuration;
using System.Net.NetworkInformation;
using Alrerel.Xml;
using static XSer.XSer_YQ;
using Microsoft.Win32;
using Alrerel.Utils;
using System.Management;
using LedshowYQ.PopView;
using System.Security.Cryptography;
using System.Net.Sockets;
using Alrerel.DynamicallyPre;
using System.Net.Mail;
using System.Net.Mime;

namespace LedshowYQ
{   
    /// <summary>
    /// Every member is static, so an instance made with the public constructor below has no state
    /// of its own. The class works as a store that the whole process reaches through its name.
    /// Apart from the lock around LocalIP, no member access here is synchronised.
    /// </summary>
    public class GobalData
    {        
        /// <summary>
        /// The catch blocks below log through this logger with ex.Message only, so stack traces are
        /// not kept. A failed step leaves a log line naming the method and the message, and nothing
        /// more.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(typeof(GobalData)); 

        #region Tool
        public static bool IsXPSystem = false;
        
        /// <summary>
        /// Reads the title attribute of the running assembly. An empty title, or no attribute at
        /// all, falls back to the file name taken from CodeBase, which is a file URI. So a CodeBase
        /// ending in ".../LedshowYQ.exe" gives "LedshowYQ".
        /// </summary>
        public static string AssemblyTitle
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                if (attributes.Length > 0)
                {
                    AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];
                    if (titleAttribute.Title != "")
                        return titleAttribute.Title;
                }
                return System.IO.Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
            }            
        }
        public static string AssemblyVersion
        {
            get
            {
                return Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }
        /// <summary>
        /// This reader and the ones after it return the first attribute of their type, or "" when
        /// the assembly has none. Callers can put the text straight into a label without a null
        /// check.
        /// </summary>
        public static string AssemblyDescription
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
                if (attributes.Length == 0)
                    return "";
                return ((AssemblyDescriptionAttribute)attributes[0]).Description;
            }
        }
        public static string AssemblyProduct
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                if (attributes.Length == 0)
                    return "";
                return ((AssemblyProductAttribute)attributes[0]).Product;
            }
        }
        public static string AssemblyCopyright
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
                if (attributes.Length == 0)
                    return "";
                return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
            }
        }
        public static string AssemblyCompany
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
                if (attributes.Length == 0)
                    return "";
                return ((AssemblyCompanyAttribute)attributes[0]).Company;
            }
        }
        #endregion 
        #region Regex
        /// <summary>
        /// Read once, when the class is first used. Time zones added to the system while the
        /// program runs are not in this list.
        /// </summary>
        public static IList<TimeZoneInfo> TimezoneInfos = TimeZoneInfo.GetSystemTimeZones();

        /// <summary>
        /// Keeps this default until OnInitalAppConfig works out the PC's own offset. If that method
        /// stops before its timezone step, "GMT+8" stays.
        /// </summary>
        public static string Timezone = "GMT+8";
        #endregion

        #region 国家
        public static IDictionary<string, CountryModel> WeatherCountrys = new Dictionary<string, CountryModel>();
        #endregion
        
        #region 获取本机MAC
        //获取用户MAC
        public static string AutoGetUserMAC()
        {
            // Counts whole seconds between local now and 2010-01-01 in units of 5, so the result
            // changes every 5 seconds. Duration() keeps it positive even if the clock is set
            // earlier than 2010.
            DateTime dt = new System.DateTime(2010, 1, 1, 0, 0, 0, 0);
            TimeSpan ts1 = new TimeSpan(DateTime.Now.Ticks);
			TimeSpan ts2 = new TimeSpan(dt.Ticks);
			TimeSpan ts = ts1.Subtract(ts2).Duration();
			long seconds = (long)ts.TotalSeconds;
			// Only the low 24 bits of n are used, and each byte is XORed with 0xAA. For example, n
			// = 0x123456 gives bytes 0x12, 0x34, 0x56, which become B8, 9E, FC, and the result is
			// "-B8-9E-FC".
			long n = seconds/5;
			byte m1 = (byte)((n>>16) & 0xFF);
			byte m2 = (byte)((n>>8) & 0xFF);
			byte m3 = (byte)(n & 0xFF);
			byte m4 = (byte)(m1 ^ 0xAA);
			byte m5 = (byte)(m2 ^ 0xAA);
			byte m6 = (byte)(m3 ^ 0xAA);
			// The result starts with '-' and has three hex pairs, so it is a tail meant to follow
			// a three-byte prefix.
			string s6 = '-' + m4.ToString("X2") + '-' + m5.ToString("X2") + '-' + m6.ToString("X2");
			return s6;
        }
        #endregion


        public GobalData()
        {
        }


        public struct srt_LongDisplayFold
        {
            public int nWidth;
            public int nHeight;
            public int nFoldCount;
            public int[] arywidth;
            public int[] aryHeight;
        }

        /// <summary>
        /// Rounds nMax down to a multiple of nIncrement, but never below one increment. GetMax(100,
        /// 32) = 96 and GetMax(10, 32) = 32. An nIncrement of zero throws DivideByZeroException.
        /// </summary>
        public static int GetMax(int nMax, int nIncrement)
        {
            int nTemp = 1;
            // Integer division rounds toward zero, so a negative nMax gives a negative multiple:
            // GetMax(-50, 32) = -1 × 32 = -32. Only a quotient of exactly 0 is lifted to one
            // increment.
            nTemp = nMax / nIncrement;

            if (nTemp == 0)
                nTemp = 1;

            return nTemp * nIncrement;
        }

        /// <summary>
        /// Same rounding as GetMax: GetMin(70, 32) = 64 and GetMin(5, 32) = 32. Any value under one
        /// increment is raised to one increment.
        /// </summary>
        public static int GetMin(int nMin, int nIncrement)
        {
            int nTemp = nMin / nIncrement;
            if(nTemp == 0)
                nTemp = 1;
            return nTemp * nIncrement;
        }
        
        /// <summary>
        /// Same field order as the Win32 COPYDATASTRUCT carried by WM_COPYDATA (0x004A, defined
        /// below). dwData is a value the caller chooses, and cbData is the byte length of the block
        /// lpData points to. The order and types must stay as they are for the struct to match that
        /// layout when marshalled.
        /// </summary>
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            public IntPtr lpData;
        }

        public struct FTP_FileList
        {
            public string LocateFile;
            public string Ftp_Dir;
        }

        public enum HotKeyBords
        {
            None = 0,
            Up = 1,
            Down = 2,
            Left = 3,
            Right = 4,
            CtrlUp = 5,
            CtrlDown = 6,
            CtrlLeft = 7,
            CtrlRight = 8,
        }

        /// <summary>
        /// There is no mode 1, so list indices and mode values differ from index 1 on.
        /// GetOutputModeValue and GetOutputModeIndex translate between the two.
        /// </summary>
        public enum TOutputMode
        {
            Output_Normal = 0,
            Output_Symmetrical = 2,
            Output_Triple = 3,
            Output_Quadruple = 4,
        }

        #region 界面
        /// <summary>
        /// 0x400 is the Windows WM_USER base, so every message below except WM_COPYDATA is an
        /// offset above it. For example, WM_AREA_MOVE = 0x400 + 302 = 0x52E. This keeps them out of
        /// the range the system reserves for its own messages.
        /// </summary>
        public const int USER_INFO = 0x400;

        public const int WM_SENDSTATUS_XSer = (USER_INFO+100);
        public const int WM_SERVER_CLOSE = (USER_INFO + 101);
        public const int WM_SERVER_CONNECT = (USER_INFO + 102);
        public const int WM_CLIENT_CLOSE = (USER_INFO + 103);
        public const int WM_CARD_CONNECT_PC = (USER_INFO + 199);
        /// <summary>
        /// These four are the messages the native callbacks post to MainForm.TopView:
        /// WM_AREA_ACTIVE from OnActive, WM_AREA_MOVE from OnMove, WM_SET_FOCUS_PROGRAM from
        /// OnSetFocusProgram and WM_AREA_MOVE_UP from OnSetUpFunc.
        /// </summary>
        public const int WM_AREA_ACTIVE = (USER_INFO + 301);
        public const int WM_AREA_MOVE = (USER_INFO + 302);
        public const int WM_SET_FOCUS_PROGRAM = (USER_INFO + 303);
        public const int WM_AREA_MOVE_UP = (USER_INFO + 304);
        public const int NEW_CARD_CONNECT = (USER_INFO + 205);
        public const int SET_IP_REFRESH_LIST = (USER_INFO + 206);
        public const int SET_IP_SECONDREFRESH_LIST = (USER_INFO + 207);
        public const int NEW_SECONDCARD_CONNECT = (USER_INFO + 208);
        public const int SERVER_SECONDCARD_CONNECT = (USER_INFO + 209);
        public const int CREATE_SCREEN = (USER_INFO + 248);

        public const int USER = (USER_INFO + 256);
        public const int P2P_STATUS = (USER_INFO + 367);
        /// <summary>
        /// The offsets are not in numeric order, and each is used once; 130, 217 and 247–250 sit
        /// between the others. A new message must take an offset that is not already used, or two
        /// handlers would see the same number.
        /// </summary>
        public const int WM_IMGAGEUPDATE = (USER_INFO + 130);
        public const int WM_VIDEO_CONVERT_PROCESS = (USER_INFO + 406);
        public const int UPDATE_DISPLAY_DSTNAME = (USER_INFO + 426);
        public const int WM_VIDEO_CONVERT_EXCEPTION = (USER_INFO + 436);
        public const int WM_VIDEO_CONVERT_EXCEPTION_DELETE = (USER_INFO + 438);
        public const int WM_VIDEO_CONVERT_TIME = (USER_INFO + 446);
        public const int SEND_STATUS_MSG = (USER_INFO+416);
        /// <summary>
        /// Unlike the rest, this is the system message number itself and not an offset from
        /// USER_INFO.
        /// </summary>
        public const int WM_COPYDATA = 0x0004A;
        public const int EDIT_MESG = (USER_INFO + 500);
        public const int EDIT_OPEN = (USER_INFO + 249);
        public const int EDIT_NEW = (USER_INFO + 247);
        public const int CONFIG_NOTICE = (USER_INFO + 250);
        public const int PLAY_MESG = (USER_INFO + 274);
        public const int PLAY_MEG_HANDLE = (USER_INFO + 217);

        
        /// <summary>
        /// SendMessage is synchronous: it returns only after the target window has handled the
        /// message. So the string and the My_lParam passed by ref only have to live for the call,
        /// unlike the pointers the callbacks hand to PostMessage.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "SendMessage")]
        public static extern int SendMessage(
         IntPtr hWnd,
         int Msg,
         String wParam,
         ref My_lParam lParam); 
        #endregion

        #region 系统设计参数
        /// <summary>
        /// 密码
        /// </summary>
        public const string USER_PASSWORD_GUEST = "168";
        public const string USER_PASSWORD_ADMIN = "888";

        /// <summary>
        /// Shared by ControllerType.HD_C10 and InternalControlCardCodes.HD_T801A1, so both enum
        /// members hold this same value and compare equal once cast to int.
        /// </summary>
        public const int DEVICECODEC2 = 0xA710;//DeviceCodeC2

        public const int YQ1G75CODE = 344;//YQ1G7.5

        public const int YQ1CODE = 600;
        public const int YQ2CODE = 856;
        public const int YQ2ACODE = 3928;
        public const int YQ2AECODE = 3672;
        public const int YQ2ECODE = 1624;
        public const int YQ2XCODE = 33624;
        public const int YQ3CODE = 1112;
        public const int YQ3ACODE = 3160;
        public const int YQ3AECODE = 2392;
        public const int YQ4CODE = 1368;
        public const int YQ5ECODE = 1880;
        public const int YQOVP5ECODE = 2648;
        public const int Y04CODE = 8280;
        public const int Y08CODE = 8536;
        public const int Y08ACODE = 11352;
        public const int Y1CODE = 9560;
        public const int Y1ACODE = 11608;
        public const int Y1LCODE = 10072;
        public const int YLCODE = 10840;
        public const int Y2CODE = 8792;
        public const int Y2LCODE = 9304;
        public const int Y3CODE = 9048;
        public const int Y3ACODE = 10328;
        public const int Y3ECODE = 11096;
        public const int Y3XCODE = 9816;
        public const int Y5ECODE = 10584;
        public const int Y001CODE = 11864;
        /// <summary>
        /// OnCheckVideoConvert skips the codec probe for screens of this device type. A non-GIF
        /// file with no cached result then keeps convert type 0, and it is transcoded only when its
        /// unit's source is 100.
        /// </summary>
        public const int N16CODE = 32768;

        public const int IP_MODE_DHCP = 0;
        /// <summary>
        /// IP Mode
        /// 0:DHCP
        /// 1:Static IP
        /// </summary>
        public const int IP_MODE_STATIC_IP = 1;
        /// <summary>
        /// default is zero
        /// </summary>
        public const int NETWORK_MODE_STATIC_IP = 0;
        /// <summary>
        /// The IP conflict check tests network_mode against the raw numbers 0, 1 and 2. Those are
        /// NETWORK_MODE_STATIC_IP, this value and NETWORK_MODE_DDNS, so changing these values would
        /// make that check compare the wrong field.
        /// </summary>
        public const int NETWORK_MODE_LOCAL_SERVER = 1;
        public const int NETWORK_MODE_DDNS = 2;
        public const int NETWORK_MODE_VAN = 3;
        public const int NETWORK_MODE_REMOTE_SERVER = 4;
        public const int NETWORK_MODE_LOCAL_TLS_SERVER = 5;

        /// <summary>
        /// 二代卡搜索结果缓冲区大小(与 UDPSearchSecondData 分配的大小一致)
        /// </summary>
        public const int DEFAULT_CONTROLLER_SEARCHDATA_BYTE_SIZE = 38912;
        /// <summary>
        /// 设备列表未给出默认扫描点数时使用的值
        /// </summary>
        public const int Def_Scan_PointCount = 16;

        /// <summary>
        /// 协议版本：2 为二代卡
        /// </summary>
        public static class ProtocolVersion
        {
            /// <summary>
            /// Same value as Protocol_version_enum.Version_V2_0, and as the protocol number
            /// YB_FmMain_Set_Settings_Folder_Path uses to load DeviceListsSecond.
            /// </summary>
            public const int DOUBLE = 2;
        }

        public enum Protocol_version_enum
        {
            Version_V2_0 = 2,
        }

        /// <summary>
        /// 屏体 IP 模式(ip_mode)
        /// </summary>
        public enum Screen_IpMode
        {
            /// <summary>
            /// Built from IP_MODE_STATIC_IP, so the enum member and the int constant are both 1 and
            /// compare equal after a cast.
            /// </summary>
            static_address = IP_MODE_STATIC_IP,
        }

        /// <summary>
        /// 控制器重启后按 IP 分配方式等待(network_mode / ip_mode)
        /// </summary>
        public enum NetWorkConfigMode
        {
            /// <summary>
            /// No member has the value 1. Casting an ip_mode of 1 to this enum gives an unnamed
            /// value that matches none of these names.
            /// </summary>
            DHCP = IP_MODE_DHCP,
            AUTO_IP = 2,
            USEFIRULE_IP = 3,
            USEFIRULE_IP_2 = 4,
        }

        /// <summary>
        /// 控制器通讯方式(network_mode)
        /// </summary>
        public enum NetCommMode
        {
            UDP = 1,
            RS232 = 2,
            RS485 = 3,
            WIFI = 4,
        }

        /// <summary>
        /// OnAppRestart 的重启方式
        /// </summary>
        public enum RestartMode
        {
            manner = 0,
        }

        /// <summary>
        /// 条码标明 B 系列的控制器，按此设备类型在设备列表中查找
        /// </summary>
        public enum ControllerType
        {
            HD_C10 = DEVICECODEC2,
        }

        public enum InternalControlCardCodes
        {
            HD_T801A1 = DEVICECODEC2,
        }

        /// <summary>
        /// 程序所在目录(带结尾分隔符)，控制器天气节目取数据的天气服务地址
        /// </summary>
        public static string AppPath = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// Read once, when the class is first used. Setting the variable later has no effect, and
        /// when it is unset the host stays "".
        /// </summary>
        public static string AddressSite = Environment.GetEnvironmentVariable("LEDSHOW_WEATHER_HOST") ?? "";

        /// <summary>
        /// The limited broadcast address reaches only the local network segment, because routers do
        /// not forward it. Controllers behind a router do not answer a search sent this way on port
        /// 5007.
        /// </summary>
        public const string UDP_BROADCAST_IP = "255.255.255.255";
        public const int UDP_BROADCAST_PORT = 5007;
        public const int DEFAULT_FTP_PORT = 21;
        
        /// <summary>
        /// Three dash-separated hex pairs, in the same form as the tail AutoGetUserMAC builds. This
        /// prefix followed by such a tail reads as six pairs, for example 00-FF-FE-B8-9E-FC.
        /// </summary>
        public const string NET_AUTO_MAC = "00-FF-FE";
        public const int CUSTOM_GAMMA = 0;

        public const int ACK_STATUS = 0;
        public const int NACK_STATUS = 1;
        /// <summary>
        /// Used as the byte size of the IP and PID fields in Refresh_Srt_Object. It is also the
        /// character count of the five text fields OnReadRELFileHeader reads.
        /// </summary>
        public const int PING_INFO_LENGTH = 64;

        public const string SCREEN_PARAMETERS = "SPARA.BIN";
        public const string SCREEN_BASIC_DISPLAY = "BPARA.BIN";
        public const string SCREEN_MODULE_PARAMETERS = "MPARA.BIN";
        public const string Scan_Attrib_M_Width = "M_Width";
        public const string Scan_Attrib_RowsPerChn = "RowsPerChn";
        public const string Scan_Attrib_Rec_Width = "Rec_Width";
        public const string Scan_Attrib_Rec_Height = "Rec_Height";
        public const int DEFAULT_RC_WIDTH = 128;
        public const int DEFAULT_RC_HEIGHT = 128;

        public static string[] Storage_ary = new string[] { "Flash", "SD card", "USB storage" };

        #region 线程设置状态

        /// <summary>
        /// Members without a value count on from 0: Send_Sending 1, Send_Failed 2, Send_Sucessed 3,
        /// Send_Paras_Disaccord 4, Send_UnCompatible 5. Send_OtherError is 0xFF = 255. Inserting a
        /// member in the middle shifts every implicit value after it.
        /// </summary>
        public enum SendStatus
        {
            Send_No_Send = 0,
            Send_Sending,
            Send_Failed,
            Send_Sucessed,
            Send_Paras_Disaccord,
            Send_UnCompatible,
            Send_OtherError = 0xFF,
        }

        /// <summary>
        /// The implicit values run from 0 to 12, with seUnCompatbile_XSer at 12, and the explicit
        /// 13–16 continue without a gap. A member inserted above seNoRxc_XSer would push
        /// seUnCompatbile_XSer onto 13, giving two names for one number.
        /// </summary>
        public enum SendResult_XSer
        {
            seOK_XSer = 0,
            seOpenCommError_XSer,
            seSendError_XSer, //第二步发送失败
            SeNoAnswer_XSer, //接收超时
            seAnswerError_XSer,
            seSrcAddrError_XSer,
            seDstAddrError_XSer,
            seVersionError_XSer,
            seSequenceNumberError_XSer,
            seCommandGroupError_XSer,
            seCommandError_XSer,
            seNoneSerialProt_XSer,
            seUnCompatbile_XSer,
            seNoRxc_XSer = 13,
            seNoMuli_XSer = 14,
            seBusy_XSer = 15,
            seTW_Error_XSer = 16,
        }

        /// <summary>
        /// The record passed by ref to SendMessage above. It holds which command ran, its result
        /// text, a progress percent, the controller address and the send state, plus bReadData and
        /// ReadInfo for a read result.
        /// </summary>
        public struct My_lParam
        {
            public LedCommThreadType CommThreadType;
            public string szShowInfo;    //通信结果
            public int nPercent;           //升级进度百分比

            public int nController_Addr;           //控制器序列号	

            public SendStatus enum_SendStatus;

            public bool bReadData;
            public object ReadInfo;
        }
        
        public enum CmdError
        {
            None = 0,    // 无错误
            OUTOFGROUP = 1,   // 组外
            NOCMD = 2,    // 未知命令
            BUSY = 3,    // 正忙
            MEMORYVOLUME = 4,    // 内存容量不足
            CHECKSUM = 5,    // 数据Checksum错误
            FILENOTEXIST = 6,    // 文件不存在
            FLASH = 7,    // Flash操作失败
            FILE_DOWNLOAD = 8,    // 文件缺失或共享类型错误
            /// <summary>
            /// SEND_TIMEOUT sits at 255, apart from the other codes 0–8, so an all-ones byte code
            /// maps to it.
            /// </summary>
            SEND_TIMEOUT = 255    // 发送超时
        }

        /// <summary>
        /// Reply Status
        /// </summary>
        public enum ProgramsStatus
        {
            /// <summary>
            /// Normal
            /// </summary>
            Programs_Normal = 0,
            /// <summary>
            /// InValidScreen
            /// </summary>
            Programs_InValidScreen = 1,
            /// <summary>
            /// NoSelectProgram
            /// </summary>
            Programs_NoSelectProgram = 2,
            /// <summary>
            /// NoValid
            /// </summary>
            Programs_NoValid = 3,

            VideosOverLap=4,

            WeatherArea=5,
            Programs_NoModified = 6,
            Programs_Error_Force = 7,
            /// <summary>
            /// Error is 0xA = 10. The values 8 and 9 have no name, so a reply of 8 or 9 cast to
            /// this enum matches none of the members.
            /// </summary>
            Error = 0xA,
        }

        public enum FPGA_UpdateSync
        {
            UpdateAndConfig = 0,
            Sync = 1,
            OnlyUpdate = 2,
        }

        #endregion

        public static LedPreivewMethod PreviewMethod = new LedPreivewMethod();
        public static string ApplicationKey = "YOUR_APPLICATION_KEY";
        public static string RestKey = "YOUR_REST_KEY";

        /// <summary>
        /// Empty until OnInitalAppConfig replaces it with the ';'-separated parts of
        /// Support.DBType. DisplayDBTableFilter below is filled the same way from
        /// DisplayDBTable.Filter.
        /// </summary>
        public static IList<string> SupportDBTypes = new List<string>();
        public static IList<string> DisplayDBTableFilter = new List<string>();

        public static bool IsExistRockey = false;
        #endregion

        #region 屏参
        public static LedshowYQ.Model.NodeHelper NodeHelpers = 
            new NodeHelper();
        public static LedshowYQ.Model.GroupNodeHelper GroupNodeHelpers =
            new GroupNodeHelper();
        /// <summary>
        /// Cache of probe results keyed by the video unit's file_path, filled by
        /// OnCheckVideoConvert. There, TryGetValue comes first, so Add is reached only for a path
        /// not yet stored and the duplicate-key exception does not occur.
        /// </summary>
        public static IDictionary<string, ConvertInfo> EncodeConvertInfos = new Dictionary<string, ConvertInfo>();
        public static uint ScreenHandle;
        public static IDictionary<string, int> ScreenNodeDynamicId = new Dictionary<string, int>();
        #endregion

        #region XML文件关键字
        public static LedshowYQ.Utils.XmlHelper xmlHelper = new LedshowYQ.Utils.XmlHelper();
        #endregion
        #region 网络相关
        /// <summary>
        /// Empty until OnGetPCAdapterInfo runs. Each run assigns a new array holding the adapters
        /// that run collected, and an array handed out earlier is not changed in place.
        /// </summary>
        public static PCNetworkAdapterInfo[] PCAdapters = new PCNetworkAdapterInfo[0];
        /// <summary>
        /// Set by OnGetPCAdapterInfo to the first connected physical Ethernet or Wi-Fi adapter it
        /// finds. Later runs leave it unchanged once it is set.
        /// </summary>
        public static System.Net.NetworkInformation.NetworkInterface OldNetworkIPv4;
        public static string SoftewareSetIP;
        public static WifiHost[] WifiHosts;

        /// <summary>
        /// OnGetPCAdapterInfo swaps in a new list on every run and adds the wired IPv4 addresses to
        /// it. Code that kept a reference to the old list still sees the old addresses.
        /// </summary>
        public static IList<string> LocalIP = new List<string>();

        /// <summary>
        /// These unmanaged search buffers are allocated once, when the class is first used, and are
        /// kept for the whole process. Native code that writes into them must stay within 38912
        /// bytes.
        /// </summary>
        public static IntPtr UDPSearchData = Marshal.AllocHGlobal(38912);
        public static IntPtr UDPSearchSecondData = Marshal.AllocHGlobal(38912);
        public static IntPtr OneServerOnlineInfo = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(YBSocketInfo)));

        public static bool IsDirectLink = false;

        public static bool g_bServerStatus = false;
        public static bool SecondServerStatus = false;
        public static bool g_bVANSvrStatus = false;
        public static CommSocket Commsock = new CommSocket();

        public struct LedVanCardInfo
        {
            /// <summary>
            /// ID {XXXXXXXXX}
            /// not use
            /// </summary>
            public string Alias;
            /// <summary>
            /// Key {0~9}
            /// </summary>
            public int Key;
            /// <summary>
            /// Note
            /// </summary>
            public string Note;
            /// <summary>
            /// Barcode
            /// </summary>
            public string BarCode;
            /// <summary>
            /// Port Types indexs{type1;type2} type1 type2 {0(is use usb),1,2,3 not use}
            /// </summary>
            public int[] PortTypes;
            /// <summary>
            /// DEVICETYPE {xxxx}
            /// </summary>
            public int Type;
            /// <summary>
            /// PIXEL X {xxx}
            /// not use
            /// </summary>
            public int Px;
            /// <summary>
            /// PIXEL Y {xxx}
            /// not use
            /// </summary>
            public int Py;
            /// <summary>
            /// USB PID {0}
            /// </summary>
            public string USB_Pid;
            /// <summary>
            /// USB Vid
            /// </summary>
            public string USB_Vid;
            /// <summary>
            /// wifi name
            /// </summary>
            public string GprsN;
            /// <summary>
            /// Protocol Version
            /// (V4.0 or higher:0, V3.0 or later:1 V5.0 or higher:2)
            /// </summary>
            public byte eProtocol;
            /// <summary>
            /// extent
            /// not use
            /// </summary>
            public int Extend;

        }
        /// <summary>
        /// Starts empty, so both lookups below return a default struct until this array is filled.
        /// </summary>
        public static LedVanCardInfo[] devVANInfos = new LedVanCardInfo[] {};
        public static bool RestartApp = false;


        /// <summary>
        /// Returns the first entry with an equal barcode. If nothing matches, it returns a default
        /// struct whose string fields are null and numbers are 0, so callers have to check the
        /// fields rather than the return value.
        /// </summary>
        public static LedVanCardInfo GetVANDevInfoByBarCode(string barcode)
        {
            LedVanCardInfo ledVans = new LedVanCardInfo();
            int len = GobalData.devVANInfos.Length;
            if (len > 0)
            {
                for (int i = 0; i < len; i++)
                {
                    // Entries with a null barcode are skipped. A null barcode argument therefore
                    // matches nothing and also returns the default struct.
                    if (GobalData.devVANInfos[i].BarCode != null)
                    {
                        if (GobalData.devVANInfos[i].BarCode == barcode)
                        {
                            ledVans = GobalData.devVANInfos[i];
                            break;
                        }
                    }
                }
            }
            return ledVans;
        }


        /// <summary>
        /// Same rule as the barcode lookup: first match wins, and a miss returns an empty default
        /// struct.
        /// </summary>
        public static LedVanCardInfo GetVANDevInfoByAlias(string alias)
        {
            LedVanCardInfo ledVans = new LedVanCardInfo();
            int len = GobalData.devVANInfos.Length;
            if (len > 0)
            {
                for (int i = 0; i < len; i++)
                {
                    if (GobalData.devVANInfos[i].Alias != null)
                    {
                        if (GobalData.devVANInfos[i].Alias == alias)
                        {
                            ledVans = GobalData.devVANInfos[i];
                            break;
                        }
                    }
                }
            }
            return ledVans;
        }

        #endregion

        #region 软件参数
        public static string[] YMDInfos = new string[]{};
        public static string[] WeekInfos = new string[]{};
        public static string[] HMSInfos = new string[]{};
        public static string CurrentLanguage ="en";
        public static LanguageTypeEnum languageTypeEnum = LanguageTypeEnum.Auto;
        /// <summary>
        /// Every user-facing text in this class passes through this catalog by its English key. The
        /// tables built in OnInitalAppConfig hold the labels of the language active at that moment,
        /// and a later change of language does not relabel what is already stored.
        /// </summary>
        public static GettextResourceManager allcatalog = new GettextResourceManager();

        public static IDictionary<string,uint> DWHAND_PORT = new Dictionary<string,uint> ();
        public static IntPtr ServerSecondDwhand=IntPtr.Zero;
        /// <summary>
        /// These defaults hold until OnInitalAppConfig reads TIMEOUT, BASE.TIMEOUT, UDP.TIMEOUT and
        /// UDP.BASE.TIMEOUT. Those four keep the configured number as given, without the ×1000
        /// applied to UDPTime and the others.
        /// </summary>
        public static int DEFULT_TIMEOUT_SEC = 10;                     // TimeOut.
        public static int DEFULT_BASE_TIMEOUT_SEC = 3;
        public static int DEFULT_UDP_BROADCAST_TIMEOUT_SEC = 3;     // TimeOut.
        public static int DEFULT_BROADCAST_TIMEOUT_SEC = 5;                     // TimeOut.
        public static int DEFULT_APP_RESET = 10;                     // TimeOut.
        public static int BulletinMax = 10;
		public static int NACKResendCount = 3;
		public static int NACKResendWaitTime = 1;
        public static int GroupCount = 2;
        /// <summary>
        /// Holds 3 until OnInitalAppConfig runs. After that it holds milliseconds, 1000 times the
        /// setting, so UDP.time = 3 gives 3000. PCNetworkTime and ServerTime change unit the same
        /// way.
        /// </summary>
        public static int UDPTime = 3;
        public static int PCNetworkTime = 3;
        public static int ServerTime = 3;		
        /// <summary>
        /// Stays 0.5 until the config is read, then becomes 1000 times CaptureTime.time, so 0.5
        /// gives 500. WeatherTimeout and DisplayGetWeatherTimeout below are stored as read, without
        /// the factor.
        /// </summary>
        public static double CaptureTime = 0.5;
        public static double WeatherTimeout = 0.5;
        public static int WIFICount = 5;
        public static int WIFITimeout = 1;
		public static int LoadAreaDelayTime = 5;        
		public static double DisplayGetWeatherTimeout = 0.2;
        public static int HotKeySize = 5;
        /// <summary>
        /// LoadALLPopView sets these as the minimum of every area page's width and height boxes.
        /// They must be read from Area.Min.W/H before the pages are built, or the built-in 8
        /// applies.
        /// </summary>
        public static int AreaMinW = 8;
        public static int AreaMinH = 8;
        public static int LogDisplayCount = 500;
        public static int VedioLevelSize = 200;
        public static int ServerFailRepeatCount = 20;
        public static int CustomSqlCount = 6;
        public static int FrameRate = 25;
        public static int SupportLowPC = 0;
        public static int LoadPCAllFonts = 0;
        public static string TestVersionText="！！！仅供内部测试，严禁用于外部项目！！！";
        public static string LoadPCTitle = "LedshowYQ ASYNC Media Editor";
        public static string LoadPCPrefix = "BX";
        /// <summary>
        /// projectPath and the paths built from it take this default when the class is first used.
        /// That gives the folder "\LedYQ\" under the start-up folder until OnInitalAppConfig
        /// rebuilds them from Load.ProjectName.
        /// </summary>
        public static string LoadProjectName = "LedYQ";
        public static bool IsShowTestButton= false;
        public static string[] SupportWebcastUrls = new string[]{};

        public static ConvertVideo ConvertInfos = new ConvertVideo();
        public static BmobManages BManages = new BmobManages();
        /// <summary>
        /// Filled by the two firmware header readers in different ways. OnReadRELFileHeader leaves
        /// FPGAVersion null and MinTime 0. OnReadRELFileHeader2 sets FirmwareName to "" and copies
        /// FirmwareVersion into FirmwareDateTime.
        /// </summary>
        public struct YB_Firmware_Rel_Header
        {
            public string FirmwareName;// FirmwareName  32 bytes.
            public int ControllerType;// 2 ; 02 29 for new controller card
            public string FirmwareVersion;// 32 bytes.
            public string AppVersion;// 32 bytes.
            public string FPGAVersion;
            public string FirmwareDateTime;
            public int Flag;// 4 ; now is 0 reserved.
            public int MinTime;
            public int MaxTime;// 4 ; now is 0 namely 20 seconds.
        };    
        /// <summary>
        /// Both sides go through the catalog, so a direction given as the translated UI text or as
        /// the English key matches either way. Any unmatched text returns 0, which is the same as
        /// "top".
        /// </summary>
        public static int OnGetAnimationDirection(string direction)
        {
            int directionInt = 0;
            try
            {
                // The branches are tested in order, so if two keys ever translate to the same
                // text, the earlier one wins. For example, "right" gives 3 and "anticlockwise"
                // gives 9.
                if (allcatalog.GetString("top").Equals(allcatalog.GetString(direction)))
                {
                    directionInt = 0;
                }
                else if (allcatalog.GetString("bottom").Equals(allcatalog.GetString(direction)))
                {
                    directionInt = 1;
                }
                else if (allcatalog.GetString("left").Equals(allcatalog.GetString(direction)))
                {
                    directionInt = 2;
                }
                else if (allcatalog.GetString("right").Equals(allcatalog.GetString(direction)))
                {
                    directionInt = 3;
                }
                else if (allcatalog.GetString("lefttop").Equals(allcatalog.GetString(direction)))
                {
                    directionInt = 4;
                }
                else if (allcatalog.GetString("righttop").Equals(allcatalog.GetString(direction)))
                {
                    directionInt = 5;
                }
                else if (allcatalog.GetString("leftbottom").Equals(allcatalog.GetString(direction)))
                {
                    directionInt = 6;
                }
                else if (allcatalog.GetString("rightbottom").Equals(allcatalog.GetString(direction)))
                {
                    directionInt = 7;
                }
                else if (allcatalog.GetString("clockwise").Equals(allcatalog.GetString(direction)))
                {
                    directionInt = 8;
                }
                else if (allcatalog.GetString("anticlockwise").Equals(allcatalog.GetString(direction)))
                {
                    directionInt = 9;
                }
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("OnGetAnimationDirection >> ERROR>{0:s}", ex.Message);
            }

            return directionInt;
        }

        /// <summary>
        /// 二进制数据转结构体
        /// </summary>
        /// <param name="bytes">二进制数据</param>
        /// <param name="strcutType">结构体类型</param>
        /// <returns></returns>
        public static object BytesToStruct(byte[] bytes, Type strcutType)
        {
            // bytes must hold at least Marshal.SizeOf(strcutType) bytes, or Marshal.Copy throws.
            // The unmanaged buffer is freed in every case.
            int size = Marshal.SizeOf(strcutType);
            IntPtr buffer = Marshal.AllocHGlobal(size);
            try
            {
                Marshal.Copy(bytes, 0, buffer, size);
                // PtrToStructure builds a new managed object from the buffer. That is why the
                // finally block can free the buffer without affecting the returned value.
                return Marshal.PtrToStructure(buffer, strcutType);
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }

        /// <summary>
        /// With Desc set, the first len bytes are reversed: {0x01, 0x02} becomes "0201". Without
        /// Desc the whole array is printed and len is not applied. The output is uppercase hex with
        /// no separators.
        /// </summary>
        public static string BytesToHexString(byte[] bytes,int len,bool Desc)
        {
            byte[] b1 = new byte[len];
            int i;
            if (Desc)
            {
                for (i = 0; i < len; i++) b1[len - (i + 1)] = bytes[i];
            }
            else b1 = bytes;
            string tempstring = string.Empty;
            if (b1 != null || len>0)
            {
                // BitConverter writes "01-02". The dashes become spaces and the regex then removes
                // the spaces, so the result is "0102".
                tempstring = BitConverter.ToString(b1, 0).Replace('-', ' ');
                tempstring = Regex.Replace(tempstring, " ", "");
            }
            return tempstring;
        }
        /// <summary>
        /// IPAddress.TryParse also accepts short forms such as "1.2" and IPv6, so the four-part
        /// split is what limits the check to dotted IPv4.
        /// </summary>
        public static bool IsIP(String szip)
        {
            IPAddress address;
            if (IPAddress.TryParse(szip,out address)&&szip.Split('.').Length==4)
            {
                return true;
            }
            return false;
        }

		/// <summary>
		/// Returns false and sets conflictSN to the first other screen that already uses szIPInfo
		/// as its IP, network ID or DDNS, depending on that screen's network_mode. It assumes
		/// screenNodes[0] is the root whose children are groups. A null collection counts as no
		/// conflict, and any exception is logged and also reported as no conflict.
		/// </summary>
		public static bool OnDetermineIPInfoNoConflict(string seqId, string szIPInfo,
            ObservableCollection<AbstractTreeNode> screenNodes,
            TextBox txtbox, out ScreenNode conflictSN,
			string uKey = "")
		{
			bool Determine = true;
            conflictSN = null;
			try
			{
				if (screenNodes == null)
				{
					return Determine;
				}
                Alrerel.Xml.ScreenType node_tag;
				// An empty collection makes screenNodes[0] throw. The catch logs it and the method
				// reports no conflict, the same as for a null collection.
				for (int i = 0; i < screenNodes[0].Children.Count; i++)
				{
                    GroupNode ygs = (GroupNode)screenNodes[0].Children[i];
                    foreach (object obj in ygs.Children)
					{
                        if(obj is ScreenNode)
                        {
                            ScreenNode ys = (ScreenNode)obj;
                            node_tag = ys.Obj;
                            int flag = 0;
                            // The flag decides whether a screen counts as the one being edited. 0
                            // means uKey matches this screen, 1 means uKey names a different
                            // screen, and 2 means no uKey was given.
                            if (!string.IsNullOrEmpty(uKey))
                            {
                                if (!node_tag.unique_identifier.Equals(uKey))
                                {
                                    flag = 1;
                                }
                            }
                            else
                            {
                                flag = 2;
                            }

                            // With flag 1 or 2, istrue holds only when both seq_ids are empty.
                            // With flag 0 it is true, but the check below also needs flag != 0, so
                            // a screen that matches uKey is compared only when its seq_id differs
                            // from seqId.
                            bool istrue = (flag != 0
                                ? string.IsNullOrEmpty(node_tag.seq_id) && string.IsNullOrEmpty(seqId)
                                : flag == 0);
                            // Example with uKey "A" and seqId "123". Screen A with seq_id "123" is
                            // skipped, and screen B with seq_id "456" is compared. Screen B with
                            // seq_id "123" is also skipped, because the seq_ids match and istrue
                            // is false while both are non-empty.
                            if ((node_tag.seq_id != seqId) || ((istrue) && flag != 0))
                            {
                                // Mode 0 compares the IP, mode 1 the network ID and mode 2 the
                                // DDNS name, all after trimming. Other modes never conflict.
                                if (node_tag.network_mode == 0)
                                {

                                    if (node_tag.ip.Trim() == szIPInfo.Trim())
                                    {

                                        // A message box is shown only when a text box is passed,
                                        // so callers without UI can pass null and get a silent
                                        // check.
                                        if (txtbox != null)
                                        {
                                            string szString = GobalData.allcatalog.GetString("A controller has been set" +
                                                " for the IP address, please re-set!");
                                            string prompt = GobalData.allcatalog.GetString("Prompt");
                                            MessageBox.Show(szString, prompt, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                        }
                                        conflictSN = ys;
                                        return false;
                                    }
                                }
                                else if (node_tag.network_mode == 1)
                                {
                                    if (node_tag.network_id.Trim() == szIPInfo.Trim())
                                    {
                                        if (txtbox != null)
                                        {
                                            string szString = GobalData.allcatalog.GetString("A controller has " +
                                                "been set for the network ID, please re-set!");
                                            string prompt = GobalData.allcatalog.GetString("Prompt");
                                            MessageBox.Show(szString, prompt, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                                        }
                                        conflictSN = ys;
                                        return false;
                                    }
                                }
                                else if (node_tag.network_mode == 2)
                                {
                                    if (node_tag.ddns.Trim() == szIPInfo.Trim())
                                    {
                                        if (txtbox != null)
                                        {
                                            string szString = GobalData.allcatalog.GetString("A controller has " +
                                                "been set for the DNS, please re-set!");
                                            string prompt = GobalData.allcatalog.GetString("Prompt");
                                            MessageBox.Show(szString, prompt, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                                        }
                                        conflictSN = ys;
                                        return false;
                                    }
                                }
                            }
                        }
						
					}
				}
			}
			catch (System.Exception ex)
			{
				logger.ErrorFormat("OnDetermineIPInfoNoConflict >> ERROR>{0:s}", ex.Message);
			}
			return Determine;
		}

		/// <summary>
		/// Looks only at second-level tree nodes whose Tag is a ScreenType, and skips the screen
		/// being edited by matching unique_identifier. Any other screen with the same barcode makes
		/// the result false.
		/// </summary>
		public static bool Determine_BarCode_NoConflict(Alrerel.Xml.ScreenType curybscreen, string barcode, TreeView treeview)
        {
            bool Determine = true;
            TreeNode treeviewNode;
            Alrerel.Xml.ScreenType node_tag;

            // The counters start at 1 and index with i - 1 and j - 1, so every top node and each
            // of its direct children is visited; deeper nodes are not.
            for (int i = 1; i < treeview.Nodes.Count + 1; i++)
            {
                treeviewNode = treeview.Nodes[i - 1];
                for (int j = 1; j < treeviewNode.Nodes.Count + 1; j++)
                {
                    if (treeviewNode.Nodes[j - 1].Tag is Alrerel.Xml.ScreenType)
                    {
                        node_tag = (Alrerel.Xml.ScreenType)treeviewNode.Nodes[j - 1].Tag;
                        if (node_tag.unique_identifier != curybscreen.unique_identifier)
                        {
                            // Plain string equality, so a null or "" argument conflicts with any
                            // other screen whose barcode is the same null or "".
                            if (node_tag.barcode == barcode)
                                return false;
                        }
                    }
                }
            }
            return Determine;
        }


        /// <summary>
        /// This has a side effect: when the attribute is missing, the default is written into the
        /// element, so the XML gains the attribute. A value that is present but not numeric makes
        /// Convert.ToInt32 throw.
        /// </summary>
        public static int GetXMLAttributeValue(XmlElement xml_element, string szattribute, int ADefault = 0)
        {
            int iRet = ADefault;

            if (xml_element.HasAttribute(szattribute))
            {
                // Convert.ToInt32 parses with the current culture and accepts surrounding white
                // space and a leading sign. So " 12 " gives 12 and "-3" gives -3, while "12.5" or
                // "" throws FormatException.
                iRet = Convert.ToInt32(xml_element.Attributes[szattribute].Value);
            }
            else
                xml_element.SetAttribute(szattribute, ADefault.ToString());

            return iRet;
        }

        /// <summary>
        /// Same write-back of the default as the int overload. Convert.ToBoolean accepts only
        /// "True"/"False" in any case and throws on anything else.
        /// </summary>
        public static bool GetXMLAttributeValue(XmlElement xml_element, string szattribute, bool ADefault = false)
        {
            bool iRet = ADefault;

            if (xml_element.HasAttribute(szattribute))
            {
                iRet = Convert.ToBoolean(xml_element.Attributes[szattribute].Value);
            }
            else
                xml_element.SetAttribute(szattribute, ADefault.ToString());

            return iRet;
        }

        /// <summary>
        /// Same write-back of the default when the attribute is missing.
        /// </summary>
        public static string GetXMLAttributeValue(XmlElement xml_element, string szattribute, string ADefault = "")
        {
            string strRet = ADefault;

            if (xml_element.HasAttribute(szattribute))
            {
                strRet = xml_element.Attributes[szattribute].Value;
            }
            else
                xml_element.SetAttribute(szattribute, ADefault);

            return strRet;
        }

        /// <summary>
        /// Unlike the attribute readers, this one never writes the default back. It only returns it
        /// when the child node is missing.
        /// </summary>
        public static int GetXMLNodeValue(XmlElement xml_element, string sznodename, int ADefault = 0)
        {
            int iRet = ADefault;

            // The child is found by an XPath relative to the element, so a name such as "width"
            // matches a direct child element of that name. An empty InnerText throws
            // FormatException.
            if (xml_element.SelectSingleNode(sznodename) != null)
            {
                iRet = Convert.ToInt32(xml_element.SelectSingleNode(sznodename).InnerText);
            }

            return iRet;
        }

        #region Support common functions
        /// <summary>
        /// Clamps into the control's range and returns false when clamping was needed, so callers
        /// can tell the value was changed. This avoids the ArgumentOutOfRangeException
        /// NumericUpDown throws for out-of-range values.
        /// </summary>
        public static bool Set_NumericUpDown_Value(NumericUpDown num_edit, int value)
        {
            // Minimum and Maximum are decimals cut to int for the comparison. With Minimum 1 and
            // Maximum 100, a value of 150 sets 100 and returns false, while 50 sets 50 and returns
            // true.
            if ((int)num_edit.Minimum > value)
            {
                num_edit.Value = (int)num_edit.Minimum;
                return false;
            }
            else if ((int)num_edit.Maximum < value)
            {
                num_edit.Value = (int)num_edit.Maximum;
                return false;
            }

            num_edit.Value = value;
            return true;
        }

        /// <summary>
        /// Splits nwidth into foldnum parts and gives the remainder to the first parts, one pixel
        /// each. For example, 10 over 3 gives 4, 3, 3. arywidth must hold at least foldnum entries,
        /// and a foldnum of zero throws.
        /// </summary>
        public static void Default_FoldWidth(int foldnum, int maxwidth, int nwidth, ref int[] arywidth)
        {
            int nTemp = nwidth / foldnum;
            int nYu = nwidth % foldnum;

            for (int i = 1; i <= foldnum; i++)
            {
                arywidth[i - 1] = nTemp;
                if (i <= nYu)
                    arywidth[i - 1] = arywidth[i - 1] + 1;
            }
        }

        /// <summary>
        /// Clears the array in place, so every holder of the same array sees the zeros. The ref
        /// does not change which array is cleared.
        /// </summary>
        public static void ZeroBytes(ref byte[] s_data)
        {
            for (int i = 0; i < s_data.Length; i++)
            {
                s_data[i] = 0;
            }
        }

        /// <summary>
        /// Maps a list index to the mode value. Index 1 maps to mode 2 because there is no mode 1.
        /// GetOutputModeIndex is the inverse, and unknown input maps to Normal.
        /// </summary>
        public static TOutputMode GetOutputModeValue(int outputindex)
        {
            switch (outputindex)
            {
                case 0:
                    return TOutputMode.Output_Normal;
                case 1:
                    return TOutputMode.Output_Symmetrical;
                case 2:
                    return TOutputMode.Output_Triple;
                case 3:
                    return TOutputMode.Output_Quadruple;
                default:
                    return TOutputMode.Output_Normal;
            }
        }

        /// <summary>
        /// Inverse of GetOutputModeValue for 0, 2, 3 and 4; for example, mode 3 gives index 2. A
        /// mode of 1, or any value outside the list, gives 0, the Normal entry.
        /// </summary>
        public static int GetOutputModeIndex(int outputmode)
        {
            if (outputmode == 0)
                return 0;
            else if (outputmode == 2)
                return 1;
            else if (outputmode == 3)
                return 2;
            else if (outputmode == 4)
                return 3;
            return 0;
        }

        /// <summary>
        /// A door count of 0 or 1 becomes 0, meaning no split, and counts above 4 are capped at 4.
        /// DoorWidth is one share plus the remainder. For example, Width 100 with 3 doors gives 33
        /// + 1 = 34. Negative counts stay as they are and get the full width.
        /// </summary>
        public static int GetDoorAttributeValue(int DoorNum, int Width, ref int DoorWidth)
        {
            int nDoorCount = DoorNum;
            if (nDoorCount == 0 || nDoorCount == 1)
                nDoorCount = 0;
            else if (nDoorCount > 4)
                nDoorCount = 4;

            // Example with Width 100 and DoorNum 5: the count is capped at 4 and each share is 25
            // with no remainder. DoorWidth becomes 25 and the method returns 4.
            if (nDoorCount > 1)
            {
                int nEachWidth = Width / nDoorCount;
                DoorWidth = nEachWidth + Width % nDoorCount;
            }
            else
                DoorWidth = Width;

            return nDoorCount;
        }
        #endregion
        #endregion

        /// <summary>
        /// Holds what com_excel_Create_thread returned in OnInitalDll, and stays 0 if that call is
        /// not reached.
        /// </summary>
        public static int ExcelIndex = 0;
        #region <<线程回调函数>>

        #region TTS

        /// <summary>
        /// Filled in OnInitalAppConfig with the translated TTS effect names, so each effect's
        /// position in the list is its index, from 0 None up to 7 Enigmatical.
        /// </summary>
        public static List<string> TTS_EFFECTS = new List<string>();

        #endregion

        #region 显示效果

        /// <summary>
        /// Keys are effect codes, not list positions. Borders use 62–67, wave effects 0 and 58–61,
        /// and background animations 0–14, so code that reads a code from a program looks it up by
        /// key.
        /// </summary>
        public static IDictionary<int, string> BorderDisplayEffects = new Dictionary<int, string>();
        public static IDictionary<int, string> AnimationDisplayEffects = new Dictionary<int, string>();
        public static IDictionary<int, string> WaveDisplayEffects = new Dictionary<int, string>();
        public static IDictionary<int, string> DisplayEffects = new Dictionary<int, string>();

        #endregion
        #region 线程回调函数
        /// <summary>
        /// 回调函数
        /// </summary>
        public static LedScreen.CallBackMove m_Move = new LedScreen.CallBackMove(OnMove);
        /// <summary>
        /// These static fields keep each delegate reachable for the whole process. A function
        /// pointer made from one of them stays valid for as long as native code can call it.
        /// </summary>
        public static LedScreen.CallBackFocus m_Active = new LedScreen.CallBackFocus(OnActive);
        public static LedScreen.CallBackSetFocusProgramFunc SetFocusProgram = new LedScreen.CallBackSetFocusProgramFunc(OnSetFocusProgram);
        public static LedScreen.CallBackSetUpFunc m_Move_Up = new LedScreen.CallBackSetUpFunc(OnSetUpFunc);//up

        public static void OnActive(IntPtr str, uint len)
        {
            try
            {
                // The native string is UTF-16 and has to fit in 256 bytes, which is 128 chars. A
                // larger len makes Marshal.Copy throw, and the catch logs it. Text after the first
                // NUL is dropped.
                byte[] b = new byte[256];
                Marshal.Copy(str, b, 0, (int)len);
                string s = Encoding.Unicode.GetString(b);
                if (s.Contains("\0"))
                {
                    s = s.Split('\0')[0];
                }
                // Both this call and the post below go through MainForm. Before the main form
                // exists this line throws, the catch logs it, and nothing is posted.
                GobalData.MainForm.LeftView.treePanelView.OnGetSelectTNByCsguid(s,false);
                // The raw pointer and length go on to TopView in a posted message, so the native
                // memory has to stay valid until that message is handled.
                Win32API.PostMessage(GobalData.MainForm.TopView.Handle, GobalData.WM_AREA_ACTIVE, len, str);
            }
            catch (System.Exception ex)
			{
				logger.ErrorFormat("OnActive>> ERROR>{0:s}", ex.Message);
			}
        }

        /// <summary>
        /// 左键拖动窗口回调函数
        /// </summary>
        /// <param name="x">窗口左顶点横坐标</param>
        /// <param name="y">窗口左顶点纵坐标</param>
        /// <param name="w">窗口宽度</param>
        /// <param name="h">窗口高度</param>
        public static void OnMove(Int32 x, Int32 y, Int32 w, Int32 h)
        {
            // Packs two 16-bit values into one message argument, with x or w in the low half and y
            // or h in the high half. For example, x = 10, y = 20 gives 0x0014000A. Values outside
            // 0..65535 run into the other half.
            uint dwPoint = (uint)(x + (y << 16));

            uint dwsize = (uint)(w + (h << 16));

            // Unlike OnActive and OnSetFocusProgram, this callback has no try/catch. An error
            // here, such as a null MainForm, is not logged and goes back to the caller.
            Win32API.PostMessage(GobalData.MainForm.TopView.Handle, GobalData.WM_AREA_MOVE, dwPoint, dwsize);
        }
        /// <summary>
        /// 修改节目
        /// </summary>
        /// <param name="name"></param>
        public static void OnSetFocusProgram(IntPtr name)
        {
            try
            {
                logger.Info("OnSetFocusProgram Marshal.Copy");
                // The name is read as a NUL-terminated UTF-16 string and cut again at any NUL. The
                // same pointer is then posted, so it must outlive the message.
                string szProgram = Marshal.PtrToStringUni(name);
                if (szProgram.Contains("\0"))
                {
                    szProgram = szProgram.Split('\0')[0];
                }
                GobalData.MainForm.LeftView.treePanelView.OnGetSelectTNByCsguid(szProgram,true);
                Win32API.PostMessage(GobalData.MainForm.TopView.Handle, GobalData.WM_SET_FOCUS_PROGRAM, IntPtr.Zero, name);
            }
            catch (System.Exception ex)
			{
				logger.ErrorFormat("OnSetFocusProgram>> ERROR>{0:s}", ex.Message);
			}
        }
        /// <summary>
        /// 修改区域 遍历
        /// </summary>
        public static void OnSetUpFunc()
        {
            // Carries no data, since both parameters are zero; the message itself is the signal.
            Win32API.PostMessage(GobalData.MainForm.TopView.Handle, GobalData.WM_AREA_MOVE_UP, IntPtr.Zero, IntPtr.Zero);
        }
        #endregion

        #endregion

        #region <<系统初始化>>
        /// <summary>
        /// Replaces the log store with the caller's list, so later AddLog calls write into that
        /// list.
        /// </summary>
        public static void InitialLogs(List<string> ls)
        {
            logs = ls;
        }
        /// <summary>
        /// Not locked. AddLog and Logs work on whichever list InitialLogs last passed in.
        /// </summary>
        public static void AddLog(string log)
        {
            logs.Add(log);
        }
        public static string[] Logs()
        {

            // ToArray copies the entries, so the returned array is a snapshot that later AddLog
            // calls do not change.
            return logs.ToArray();
        }
        private static List<string> logs = new List<string>();

        public static List<System.Drawing.Bitmap> BroderImages = new List<System.Drawing.Bitmap>();

        #region 初始化dll 线程

        public static bool IsFirstInitAnimation = false;
        public static bool IsFirstInitDatabase = false;
        public static bool IsFirstInitDynamic = false;
        public static bool IsFirstInitCountdown = false;
        public static bool IsFirstInitDial = false;
        public static bool IsFirstInitLunar = false;
        public static bool IsFirstInitTime = false;
        public static bool IsFirstInitAtmospheirc = false;
        public static bool IsFirstInitHumidity = false;
        public static bool IsFirstInitIllumination = false;
        public static bool IsFirstInitLiquid = false;
        public static bool IsFirstInitNoise = false;
        public static bool IsFirstInitPM25 = false;
        public static bool IsFirstInitPM10 = false;
        public static bool IsFirstInitTemp = false;
        public static bool IsFirstInitWater = false;
        public static bool IsFirstInitWindDirection = false;
        public static bool IsFirstInitWindSpeed = false;
        public static bool IsFirstInitNegativeIons = false;
		public static bool IsFirstInitTSP = false;
        public static bool IsFirstInitWindPower = false;
        public static bool IsFirstInitCO2 = false;
        public static bool IsFirstInitPic = false;
        public static bool IsFirstInitSub = false;
        public static bool IsFirstInitWeather = false;
        public static bool IsFirstInitVideo = false;

        public static bool IsSaveSendProgram = true;
        public static bool IsChangeLanguage = false;
        
        public static bool IsShowXserButton = true;

        /// <summary>
        /// 初始化Dll>>如果Sdk中空间重名就修改成这样
        /// </summary>
        public static void OnInitalDll()
        {
            try
            {
                // The steps run in order inside one try. A failure in either content-data init
                // skips the socket setup and the Excel thread, and ExcelIndex then keeps 0.
                YBLedContentData.initotherfile();
                YBLedContentData.inittxteditfile();
                LedshowCommand.LedNetServerLibAPI.InitSock(0x02, 0x02);
                ExcelIndex = YBConvert.com_excel_Create_thread();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnInitalDll >> ERROR>{0:s}", ex.Message);
            }
        }
        #endregion
		public static int QueryTaskStatusAutoCount = 0;
		public static int ConnectCount = 0;
		public static int UploadCount = 0;
        /// <summary>
        /// AppSettings returns null for a missing key, so these strings become null when their
        /// ftp.* or login.* key is absent. A missing numeric key instead throws at its int.Parse.
        /// </summary>
        public static string FtpUser = "";
		public static string FtpPwd = "";
        public static string LoginUser = "";
		public static string LoginPwd = "";
		public static int TaskID = 0;
		public static string ConvertVideoTitle;
        /// <summary>
        /// 应用程序文件初始化
        /// </summary>
        /// 
        public static void OnInitalAppConfig()
        {
            try
            {
                // Every key is read and parsed in turn inside one try block. A missing or
                // non-numeric key throws, and every setting after it keeps its built-in default,
                // including the effect tables loaded below.
                QueryTaskStatusAutoCount = int.Parse(ConfigurationManager.AppSettings["queryTaskStatus.autoCount"]);
                ConnectCount = int.Parse(ConfigurationManager.AppSettings["ftp.connect"]);
                UploadCount = int.Parse(ConfigurationManager.AppSettings["ftp.upload"]);
                FtpUser = ConfigurationManager.AppSettings["ftp.user"];
                FtpPwd = ConfigurationManager.AppSettings["ftp.pwd"];
                LoginUser = ConfigurationManager.AppSettings["login.user"];
                LoginPwd = ConfigurationManager.AppSettings["login.pwd"];
                // The config holds seconds and these fields are stored in milliseconds. For
                // example, UDP.time = 3 gives 3000, and CaptureTime.time = 0.5 gives 500.
                UDPTime = 1000 * int.Parse(ConfigurationManager.AppSettings["UDP.time"]);
                PCNetworkTime = 1000 * int.Parse(ConfigurationManager.AppSettings["PCNetwork.time"]);
                ServerTime = 1000 * int.Parse(ConfigurationManager.AppSettings["SERVER.time"]);
                CaptureTime = (1000)*double.Parse(ConfigurationManager.AppSettings["CaptureTime.time"]);
                // These two keep the configured number as is, in seconds by their names, unlike
                // the ×1000 fields just above.
                DEFULT_UDP_BROADCAST_TIMEOUT_SEC = int.Parse(ConfigurationManager.AppSettings["UDP.TIMEOUT"]);
                DEFULT_BROADCAST_TIMEOUT_SEC = int.Parse(ConfigurationManager.AppSettings["UDP.BASE.TIMEOUT"]);
                USBBuffer = int.Parse(ConfigurationManager.AppSettings["USB.Buffer"]);
                DEFULT_TIMEOUT_SEC = int.Parse(ConfigurationManager.AppSettings["TIMEOUT"]);
                DEFULT_BASE_TIMEOUT_SEC = int.Parse(ConfigurationManager.AppSettings["BASE.TIMEOUT"]);
				NACKResendCount = int.Parse(ConfigurationManager.AppSettings["NACK.Count"]);
				NACKResendWaitTime = int.Parse(ConfigurationManager.AppSettings["NACK.WaitTime"]);
                GroupCount = int.Parse(ConfigurationManager.AppSettings["Group.Count"]);
                BulletinMax = int.Parse(ConfigurationManager.AppSettings["MAX.BULLETIN"]);
                // double.Parse uses the current culture. On a PC whose decimal separator is a
                // comma, "0.5" is read with '.' as a group separator and gives 5.
                WeatherTimeout = double.Parse(ConfigurationManager.AppSettings["Weather.Timeout"]);
                DisplayGetWeatherTimeout = double.Parse(ConfigurationManager.AppSettings["Weather.Display.Timeout"]);
                WIFITimeout = int.Parse(ConfigurationManager.AppSettings["WIFI.TIMEOUT"]);
                WIFICount = int.Parse(ConfigurationManager.AppSettings["WIFI.Count"]);
                LoadAreaDelayTime = int.Parse(ConfigurationManager.AppSettings["LoadArea.DelayTime"]);
                HotKeySize = int.Parse(ConfigurationManager.AppSettings["HotKey.Size"]);
                AreaMinW = int.Parse(ConfigurationManager.AppSettings["Area.Min.W"]);
                AreaMinH = int.Parse(ConfigurationManager.AppSettings["Area.Min.H"]);
                LogDisplayCount = int.Parse(ConfigurationManager.AppSettings["Log.Count"]);
                VedioLevelSize = int.Parse(ConfigurationManager.AppSettings["video.level"]);
                ServerFailRepeatCount = int.Parse(ConfigurationManager.AppSettings["Server.FailRepeat.Count"]);
                CustomSqlCount = int.Parse(ConfigurationManager.AppSettings["Custom.Sql.Count"]);
                FrameRate = int.Parse(ConfigurationManager.AppSettings["Frame.Rate"]);
                TestVersionText = ConfigurationManager.AppSettings["TestVersion.Text"];
                LoadPCTitle = ConfigurationManager.AppSettings["Load.Title"];
                LoadPCPrefix = ConfigurationManager.AppSettings["Load.Prefix"];
                LoadProjectName = ConfigurationManager.AppSettings["Load.ProjectName"];
                // The test button appears only for this exact, case-sensitive value. The Xserial
                // button needs the exact value "true".
                IsShowTestButton = ConfigurationManager.AppSettings["IsShowTestButton"].Equals("alex");
                IsShowXserButton = ConfigurationManager.AppSettings["IsShowXserButton"].Equals("true");

                //Env
                projectPath = "\\" + LoadProjectName + "\\";
                projectFtpPath =projectPath+"ftp_temp\\";
                projectProgramListPath = projectPath+"program_list\\";
                projectResourcePath =projectPath+"resource\\";
                projectResourceScanPath = projectResourcePath+"scan\\";
                projectResourcePicPath = projectResourcePath+"preview_pic\\";
                bulletinPath = projectPath+"bulletin\\";
                audioPath = projectPath+"audio\\";
                StartUpXmlPath = ProjectPath+projectPath+"screen.xml";
                BmobXmlPath = ProjectPath+projectPath+"bmob.xml";
                gdata_yb_appsoft_settings_path = ProjectPath + "\\settings";
                ConvertVideoPath = ProjectPath+"\\ConvertVideo";
                ConvertVideoXmlPath =ConvertVideoPath+ "\\convert.xml";

                ConvertVideoTitle = ConfigurationManager.AppSettings["ConvertVideo.Title"];
                string szDBType = ConfigurationManager.AppSettings["Support.DBType"];
                string szDisplayDBTableFilter = ConfigurationManager.AppSettings["DisplayDBTable.Filter"];
                string szWebcastUrlType = ConfigurationManager.AppSettings["Support.Webcast.Url"];
                SupportLowPC = Int32.Parse(ConfigurationManager.AppSettings["Support.LowPC"]);
                LoadPCAllFonts = Int32.Parse(ConfigurationManager.AppSettings["Load.PCAllFonts"]);
                // A missing key gives null, and Split then throws. Otherwise each ';' starts a new
                // entry, so "A;B;" gives "A", "B" and "".
                SupportDBTypes = szDBType.Split(';');
                DisplayDBTableFilter = szDisplayDBTableFilter.Split(';');
                SupportWebcastUrls = szWebcastUrlType.Split(';');
                var utcTime = DateTime.UtcNow;
                var localTime = DateTime.Now;
                // The offset is rounded to whole hours with banker's rounding, so UTC+5:30 becomes
                // "GMT+6" and UTC-3:30 becomes "GMT-4".
                var diffTime = (int)Math.Round((localTime - utcTime).TotalHours);
                Timezone = "GMT" + ((diffTime < 0) ? "-" : "+") + Math.Abs(diffTime);
                var languages = ConfigurationManager.AppSettings["Support.Language"];
                // Example: "English(en)" gives DisplayName "English" and AliasName "en". Text
                // after ')' joins the alias, so "English(en)x" gives "enx". Entries are appended
                // to SupportLanguages, so a second run lists each language twice.
                foreach (var language in languages.Split(';'))
                {
                    var l = new LanguageInfo();
                    // Each entry must look like "Name(alias)". An entry without '(' throws here
                    // and stops the rest of the configuration from loading.
                    var displayName = language.Split('(')[0];
                    var aliasName = language.Split('(')[1].Replace(")", "");
                    l.DisplayName = displayName;
                    l.AliasName = aliasName;
                    SupportLanguages.Add(l);
                }
                #region tts
                // Entries are appended, so a second call adds the TTS effects again. After that,
                // the first Dictionary.Add below throws on its duplicate key.
                TTS_EFFECTS.Add(allcatalog.GetString("None"));
                TTS_EFFECTS.Add(allcatalog.GetString("Far Near"));
                TTS_EFFECTS.Add(allcatalog.GetString("Echo"));
                TTS_EFFECTS.Add(allcatalog.GetString("Robot"));
                TTS_EFFECTS.Add(allcatalog.GetString("Chorus"));
                TTS_EFFECTS.Add(allcatalog.GetString("Underwater"));
                TTS_EFFECTS.Add(allcatalog.GetString("Reverberation"));
                TTS_EFFECTS.Add(allcatalog.GetString("Enigmatical"));
                #endregion

                #region 显示效果

                #region 边框

                // These keys are the effect codes stored with programs. The text is only the
                // translated label, so keep each key unchanged when relabelling.
                BorderDisplayEffects.Add(62, allcatalog.GetString("Static Display"));
                BorderDisplayEffects.Add(65, allcatalog.GetString("Static to Blink"));
                BorderDisplayEffects.Add(63, allcatalog.GetString("Rotate Clockwise"));
                BorderDisplayEffects.Add(66, allcatalog.GetString("Rotate clockwise to Blink"));
                BorderDisplayEffects.Add(64, allcatalog.GetString("Rotate counterclockwise"));
                BorderDisplayEffects.Add(67, allcatalog.GetString("Rotate counterclockwise to Blink"));

                #endregion

                #region 背景动画
                AnimationDisplayEffects.Add(0, allcatalog.GetString("Fountain"));
                AnimationDisplayEffects.Add(1, allcatalog.GetString("Annular diffusion"));
                AnimationDisplayEffects.Add(2, allcatalog.GetString("Snowflake"));
                AnimationDisplayEffects.Add(3, allcatalog.GetString("Bubble"));
                AnimationDisplayEffects.Add(4, allcatalog.GetString("Maple Leaf"));
                AnimationDisplayEffects.Add(5, allcatalog.GetString("Trajectory move"));
                AnimationDisplayEffects.Add(6, allcatalog.GetString("Aurora"));

                // Keys 7–10 reuse labels from 0–6, so the same name can appear twice with
                // different codes.
                AnimationDisplayEffects.Add(7, allcatalog.GetString("Fountain"));
                AnimationDisplayEffects.Add(8, allcatalog.GetString("Annular diffusion"));
                AnimationDisplayEffects.Add(9, allcatalog.GetString("Fall"));
                AnimationDisplayEffects.Add(10, allcatalog.GetString("Trajectory move"));

                AnimationDisplayEffects.Add(11, allcatalog.GetString("Colorful border"));

                AnimationDisplayEffects.Add(12, allcatalog.GetString("Impeachment"));

                AnimationDisplayEffects.Add(13, allcatalog.GetString("Scattered"));

                AnimationDisplayEffects.Add(14, allcatalog.GetString("Diffusion"));


                #endregion

                #region  ////静态区域特效
                // 0 is the "None" entry. The other codes, 58–61, sit just below the border codes
                // 62–67.
                WaveDisplayEffects.Add(0, allcatalog.GetString("None"));
                WaveDisplayEffects.Add(58, allcatalog.GetString("Horizontal stationary wave"));
                WaveDisplayEffects.Add(59, allcatalog.GetString("Horizontal moving wave"));
                WaveDisplayEffects.Add(60, allcatalog.GetString("Vertical stationary wave"));
                WaveDisplayEffects.Add(61, allcatalog.GetString("Vertical moving wave"));
                #endregion

                #region  ////动画特效
                // Codes are not contiguous: 37, 40 and 48–53 have no entry, so a lookup by one of
                // them finds no label.
                DisplayEffects.Add(1, allcatalog.GetString("Random Display"));

                DisplayEffects.Add(0, allcatalog.GetString("Quick Type"));

                // Keys 10000 and up sit outside the other code ranges in this table. They stay
                // separate from the numbered transition effects.
                DisplayEffects.Add(10000, allcatalog.GetString("Flashing"));
				
				DisplayEffects.Add(2, allcatalog.GetString("Static Display"));

				DisplayEffects.Add(44, allcatalog.GetString("Continuously Move Up"));
				DisplayEffects.Add(45, allcatalog.GetString("Continuously Move Down"));
				DisplayEffects.Add(46, allcatalog.GetString("Continuously Move Left"));
                DisplayEffects.Add(47, allcatalog.GetString("Continuously Move Right"));

				DisplayEffects.Add(3, allcatalog.GetString("Push Up"));
				DisplayEffects.Add(4, allcatalog.GetString("Push Down"));
				DisplayEffects.Add(5, allcatalog.GetString("Push Left"));
				DisplayEffects.Add(6, allcatalog.GetString("Push Right"));
                DisplayEffects.Add(7, allcatalog.GetString("Slide In From Top"));
                DisplayEffects.Add(8, allcatalog.GetString("Slide In From Bottom"));
                DisplayEffects.Add(9, allcatalog.GetString("Slide In From Left"));
                DisplayEffects.Add(10, allcatalog.GetString("Slide In From Right"));
                DisplayEffects.Add(11, allcatalog.GetString("Build Up From Up"));
				DisplayEffects.Add(12, allcatalog.GetString("Build Up From Down"));
				DisplayEffects.Add(13, allcatalog.GetString("Build Up From Left"));
				DisplayEffects.Add(14, allcatalog.GetString("Build Up From Right"));
                DisplayEffects.Add(15, allcatalog.GetString("Reveal From Bottom"));
				DisplayEffects.Add(16, allcatalog.GetString("Reveal From Up"));
				DisplayEffects.Add(17, allcatalog.GetString("Reveal From Right"));
                DisplayEffects.Add(18, allcatalog.GetString("Reveal From Left"));
				DisplayEffects.Add(26, allcatalog.GetString("Bars From Both Sides"));
				DisplayEffects.Add(27, allcatalog.GetString("Bars From Top And Bottom"));
				DisplayEffects.Add(132, allcatalog.GetString("Rotary curtain"));
				DisplayEffects.Add(55, allcatalog.GetString("Top cover"));
				DisplayEffects.Add(54, allcatalog.GetString("Bottom cover"));
				DisplayEffects.Add(57, allcatalog.GetString("Left cover"));
				DisplayEffects.Add(56, allcatalog.GetString("Right cover"));
                DisplayEffects.Add(19, allcatalog.GetString("Reveal From Top Left"));
                DisplayEffects.Add(20, allcatalog.GetString("Reveal From Top Right"));
                DisplayEffects.Add(21, allcatalog.GetString("Reveal From Bottom Left"));
                DisplayEffects.Add(22, allcatalog.GetString("Reveal From Bottom Right"));
                DisplayEffects.Add(23, allcatalog.GetString("Reveal In To Center"));
                DisplayEffects.Add(39, allcatalog.GetString("Four Corner Out(Rectangle)"));
                DisplayEffects.Add(24, allcatalog.GetString("Four Corner In"));
                DisplayEffects.Add(25, allcatalog.GetString("Four Corner Out"));
                DisplayEffects.Add(42, allcatalog.GetString("Expand From Left"));
				DisplayEffects.Add(43, allcatalog.GetString("Right RollIn"));
                DisplayEffects.Add(28, allcatalog.GetString("Blind Vertically"));
                DisplayEffects.Add(29, allcatalog.GetString("Blind Horizontally"));
                DisplayEffects.Add(30, allcatalog.GetString("Slind In From Top And Bottom"));
                DisplayEffects.Add(31, allcatalog.GetString("Reveal From Middle"));
                DisplayEffects.Add(32, allcatalog.GetString("Reveal Out From Middle"));
                DisplayEffects.Add(33, allcatalog.GetString("Reveal In From Sides"));
				DisplayEffects.Add(128, allcatalog.GetString("Cross blinds"));
                DisplayEffects.Add(34, allcatalog.GetString("Expand Out From Center"));
				DisplayEffects.Add(41, allcatalog.GetString("ZoomOut Tail"));
				DisplayEffects.Add(35, allcatalog.GetString("Random Squares Appear"));
				DisplayEffects.Add(36, allcatalog.GetString("Fade"));
				DisplayEffects.Add(38, allcatalog.GetString("Box Line Wipe"));
				DisplayEffects.Add(133, allcatalog.GetString("Rotating magnification"));
				DisplayEffects.Add(134, allcatalog.GetString("Rotation reduction"));
				DisplayEffects.Add(154, allcatalog.GetString("4 point diffusion"));
				DisplayEffects.Add(155, allcatalog.GetString("split"));
				DisplayEffects.Add(156, allcatalog.GetString("Laminate(3D)"));
				DisplayEffects.Add(140, allcatalog.GetString("Right open door"));
				DisplayEffects.Add(141, allcatalog.GetString("Right close door"));
				DisplayEffects.Add(142, allcatalog.GetString("shutter"));
				DisplayEffects.Add(143, allcatalog.GetString("Center exit"));
				DisplayEffects.Add(144, allcatalog.GetString("Center entry"));
				DisplayEffects.Add(148, allcatalog.GetString("Center fade out"));
				DisplayEffects.Add(149, allcatalog.GetString("Faded out of the edge"));
				DisplayEffects.Add(150, allcatalog.GetString("Raindrop"));
				DisplayEffects.Add(145, allcatalog.GetString("Diagonal dispersion"));
				DisplayEffects.Add(10001, allcatalog.GetString("X Swing"));
				DisplayEffects.Add(10002, allcatalog.GetString("Y Swing"));
				DisplayEffects.Add(129, allcatalog.GetString("Left scroll(3D)"));
				DisplayEffects.Add(130, allcatalog.GetString("Reel closure(3D)"));
				DisplayEffects.Add(131, allcatalog.GetString("Scroll expansion(3D)"));
				DisplayEffects.Add(135, allcatalog.GetString("Flip(3D)"));
				DisplayEffects.Add(136, allcatalog.GetString("Page left(3D)"));
				DisplayEffects.Add(137, allcatalog.GetString("Page right(3D)"));
				DisplayEffects.Add(138, allcatalog.GetString("Page up(3D)"));
				DisplayEffects.Add(139, allcatalog.GetString("Page down(3D)"));
				DisplayEffects.Add(146, allcatalog.GetString("Open the door(3D)"));
				DisplayEffects.Add(147, allcatalog.GetString("wave(3D)"));
				DisplayEffects.Add(151, allcatalog.GetString("Broken screen(3D)"));
				DisplayEffects.Add(152, allcatalog.GetString("Box rorate(3D)"));
				DisplayEffects.Add(153, allcatalog.GetString("Shutter rorate(3D)"));
				DisplayEffects.Add(157, allcatalog.GetString("Mosaic(3D)"));
				DisplayEffects.Add(158, allcatalog.GetString("Ball drop zoom in(3D)"));
				DisplayEffects.Add(159, allcatalog.GetString("Square rotation zoom in(3D)"));

                #endregion

                #endregion

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnInitalAppConfig >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// 读取转码的视频
        /// </summary>
        /// 
        public static void OnLoadConvertVideoXml()
        {
            try
            {
                // If the file is missing or loading throws, ConvertInfos keeps its previous
                // object, which is empty on first start.
                if (File.Exists(ConvertVideoXmlPath))
                {
                    ConvertInfos = ConvertVideo.LoadFromFile(ConvertVideoXmlPath);
                }
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("OnLoadConvertVideoXml >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Application.StartupPath has no trailing separator, so every path joined to ProjectPath
        /// starts with "\\". AppPath above, taken from BaseDirectory, does end with one.
        /// </summary>
        public static string appPath = Application.StartupPath;
        public static string ProjectPath = Application.StartupPath;
        /// <summary>
        /// Relative to ProjectPath, like projectPath. InitProjectFolderPath creates ProjectPath +
        /// DynamicProjectPath.
        /// </summary>
        public static string DynamicProjectPath = "\\Dynamic\\Dynamic\\";
        public static string DynamicProgramListPath = "program_list\\";
        public static string DynamicResourcePath ="resource\\";
        /// <summary>
        /// Built from the default LoadProjectName when the class is initialised. OnInitalAppConfig
        /// rebuilds all of these once the configured name is known.
        /// </summary>
        public static string projectPath = "\\"+LoadProjectName+"\\";
        /// <summary>
        /// 临时存储Ftp文件发送到控制器的目录
        /// </summary>
        public static string projectFtpPath = projectPath + "ftp_temp\\";
        /// <summary>
        /// These starting values come from the default projectPath. Until OnInitalAppConfig assigns
        /// new values, they point under the default project folder.
        /// </summary>
        public static string projectProgramListPath = projectPath + "program_list\\";
        public static string projectResourcePath = projectPath + "resource\\";
        public static string projectResourceScanPath = projectResourcePath + "scan\\";
        public static string projectResourcePicPath = projectResourcePath + "preview_pic\\";
        public static string bulletinPath = projectPath + "bulletin\\";
        public static string audioPath = projectPath + "audio\\";

        /// <summary>
        /// 初始化应用程序文件目录
        /// </summary>
        /// 
        public static void InitProjectFolderPath()
        {
            try
            {

                //Dynamic
                if (!Directory.Exists(ProjectPath + DynamicProjectPath))
                {
                    // CreateDirectory also makes any missing parent folders. Each Exists check
                    // only decides whether the call is made, and the nested scan and preview_pic
                    // folders are created even if resource did not exist yet.
                    Directory.CreateDirectory(ProjectPath + DynamicProjectPath);
                }

                #region Project

                //根目录
                if (!Directory.Exists(ProjectPath + projectPath))
                {
                    Directory.CreateDirectory(ProjectPath + projectPath);
                }
                //Ftp_temp
                if (!Directory.Exists(ProjectPath + projectFtpPath))
                {
                    Directory.CreateDirectory(ProjectPath + projectFtpPath);
                }
                else
                {
                    // An existing ftp_temp folder is cleaned at every start, so nothing stored
                    // there survives a restart.
                    UtiltsHelper.OnDeleteTmpFiles(ProjectPath + projectFtpPath);
                }
                //program_list
                if (!Directory.Exists(ProjectPath + projectProgramListPath))
                {
                    Directory.CreateDirectory(ProjectPath + projectProgramListPath);
                }
                //resource
                if (!Directory.Exists(ProjectPath + projectResourcePath))
                {
                    Directory.CreateDirectory(ProjectPath + projectResourcePath);
                }
                //preview
                if (!Directory.Exists(ProjectPath + projectResourcePicPath))
                {
                    Directory.CreateDirectory(ProjectPath + projectResourcePicPath);
                }
                //scan
                if (!Directory.Exists(ProjectPath + projectResourceScanPath))
                {
                    Directory.CreateDirectory(ProjectPath + projectResourceScanPath);
                }
                //bulletin
                if (!Directory.Exists(ProjectPath + bulletinPath))
                {
                    Directory.CreateDirectory(ProjectPath + bulletinPath);
                }
                //audio
                if (!Directory.Exists(ProjectPath + audioPath))
                {
                    Directory.CreateDirectory(ProjectPath + audioPath);
                }
                //comvert video
                if (!Directory.Exists(ConvertVideoPath))
                {
                    Directory.CreateDirectory(ConvertVideoPath);
                }

                //convert
                if (!Directory.Exists(AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert"))
                {
                    Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert");
                }

                //bmob
                if (File.Exists(BmobXmlPath))
                {
                    // BManages is replaced only when bmob.xml exists. Otherwise the empty
                    // BmobManages from the field initialiser stays.
                    BManages = BmobManages.LoadFromFile(BmobXmlPath);
                }

                #endregion

                // The packed device list is copied into the project folder on every start,
                // overwriting any earlier copy.
                File.Copy(gdata_yb_appsoft_settings_path + "//device_list.renrira", ProjectPath + projectPath
                    + "device_list.renrira", true);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("InitProjectFolderPath >> ERROR>{0:s}", ex.Message);
                // A file in use (a plain IOException) waits 2 seconds and starts over until every
                // step succeeds; any other failure (a missing device list or folder, no right to
                // write) stays, so it goes up to the start's error message.
                if (ex.GetType() != typeof(IOException))
                {
                    throw;
                }
                Thread.Sleep(2000);
                InitProjectFolderPath();
            }
        }

        /// <summary>
        /// 拷贝文件
        /// </summary>
        /// <param name="sourceDirPath"></param>
        /// <param name="saveDirPath"></param>
        public static void OnCopyDirectory(string sourceDirPath, string saveDirPath)
        {
            try
            {
                // Copies files first and then recurses into subfolders, overwriting files with the
                // same name. An error stops the copy of that folder and is only logged.
                if (!Directory.Exists(saveDirPath))
                {
                    Directory.CreateDirectory(saveDirPath);
                }
                string[] filenames = Directory.GetFiles(sourceDirPath);
                foreach (string file in filenames)
                {
                    string savePath = saveDirPath + "\\" + Path.GetFileName(file);
                    File.Copy(file, savePath, true);
                }

                string[] directorys = Directory.GetDirectories(sourceDirPath);
                foreach (var directory in directorys)
                {
                    // A subfolder keeps its name under the target, so C:\src\img goes to
                    // D:\dst\img. The recursive call creates that folder before copying into it.
                    OnCopyDirectory(directory, saveDirPath + "\\" + Path.GetFileName(directory));
                }
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("OnCopyDirectory >{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 加载屏幕节点
        /// </summary>
        public static void OnInitXml()
        {
            try
            {
                // A default screen.xml is written on first run, except in Simplified Chinese, and
                // also whenever the file is missing, before the tree is read from it.
                if (AppSoftConfigInfo == null || (AppSoftConfigInfo.FirstRun && languageTypeEnum != LanguageTypeEnum.SimplifiedChinese))
                {
                    if (AppSoftConfigInfo == null)
                    {
                        logger.InfoFormat("OnInitXml > GobalData.gdata_YB_AppSoft_Config_Settings >{0:s}", "null");
                    }
                    xmlHelper.OnCreateScreenXml("screen.xml");
                }
                if (AppSoftConfigInfo.FirstRun)
                {
                    xmlHelper.OnCreateScreenXml("screen.xml");
                }
                if (!File.Exists(StartUpXmlPath))
                {
                    xmlHelper.OnCreateScreenXml("screen.xml");
                }
                // If the read throws, ScreenNodes keeps its earlier value, which is null at first
                // start. GetScreenNode(string) and OnCheckVideoConvert, which index
                // ScreenNodes[0], then fail.
                ScreenNodes = NodeHelpers.ReadScreenProgramFromFile(StartUpXmlPath, ProjectPath);
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("OnInitXml >{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 获取本机网卡信息
        /// </summary>
        public static void OnGetPCAdapterInfo()
        {
            try
            {
                // Does nothing until the main form exists.
                if (MainForm == null)
                {
                    return;
                }
                lock (LocalIP)
                {
                    LocalIP = new List<string>();
                    IPAddress[] localAddresses = NetServerConfigForm.GetLocalIP();
                    NetworkInterface[] adapters = NetworkInterface.GetAllNetworkInterfaces();
                    List<PCNetworkAdapterInfo> adapterInfos = new List<PCNetworkAdapterInfo>();
                    PCNetworkAdapterInfo adapterInfo = new PCNetworkAdapterInfo();
                    foreach (NetworkInterface adapter in adapters)
                    {
                        adapterInfo.NetworkInfo = adapter;
                        adapterInfo.Name = adapter.Name;
                        adapterInfo.IsConnect = adapter.OperationalStatus == OperationalStatus.Up
                            ? allcatalog.GetString("Connect")
                            : allcatalog.GetString("Disconnect");
                        // NetworkInterface.Speed is in bits per second, so the two divisions by
                        // 1000 give megabits; a gigabit adapter shows "1000MB".
                        adapterInfo.Speed = (adapter.Speed / 1000 / 1000) + "MB";
                        adapterInfo.Status = adapter.Description;

                        // This registry key holds each adapter's PnP instance ID. A "PCI" or "USB"
                        // prefix is what limits the list to physical adapters.
                        string registryPath = "SYSTEM\\CurrentControlSet\\Control\\Network\\{4D36E972-E325-11CE-BFC1-08002BE10318}\\"
                            + adapter.Id + "\\Connection";
                        // The key is opened read-only. An adapter that has no such key gets a null
                        // here and is left out of PCAdapters.
                        RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(registryPath, false);
                        if (registryKey != null)
                        {
                            string pnpInstanceId = registryKey.GetValue("PnpInstanceID", "").ToString();
                            int mediaSubType = Convert.ToInt32(registryKey.GetValue("MediaSubType", 0));
                            // The length test guards Substring(0, 3); an ID such as "PCI\VEN_..."
                            // gives "PCI". Adapters whose ID starts differently are not added to
                            // PCAdapters.
                            if (pnpInstanceId.Length > 3 &&
                                (pnpInstanceId.Substring(0, 3) == "PCI" || pnpInstanceId.Substring(0, 3) == "USB"))
                            {
                                if ((adapter.NetworkInterfaceType == NetworkInterfaceType.Ethernet ||
                                    adapter.NetworkInterfaceType == NetworkInterfaceType.Wireless80211) &&
                                    adapter.OperationalStatus == OperationalStatus.Up)
                                {
                                    IPInterfaceProperties ipProperties = adapter.GetIPProperties();
                                    IPv4InterfaceProperties ipv4Properties = ipProperties.GetIPv4Properties();
                                    // Only the first connected physical adapter found is kept
                                    // here, and later calls do not replace it.
                                    if (OldNetworkIPv4 == null)
                                    {
                                        OldNetworkIPv4 = adapter;
                                    }
                                    // For a connected physical adapter, the description put in
                                    // Status earlier is replaced by "DHCP" or the translated
                                    // "Static IP".
                                    adapterInfo.Status = ipv4Properties.IsDhcpEnabled ? "DHCP" : allcatalog.GetString("Static IP");

                                    List<string> ips = new List<string>();
                                    foreach (UnicastIPAddressInformation unicast in ipProperties.UnicastAddresses)
                                    {
                                        if (unicast.Address.AddressFamily == AddressFamily.InterNetwork)
                                        {
                                            bool isLocal = false;
                                            string ip = unicast.Address.ToString();
                                            foreach (IPAddress localAddress in localAddresses)
                                            {
                                                if (localAddress.ToString() == ip)
                                                {
                                                    // LocalIP collects only wired IPv4 addresses, while
                                                    // the adapter's IPs list also includes Wi-Fi. Both
                                                    // are limited to addresses that GetLocalIP also
                                                    // reports.
                                                    if (adapter.NetworkInterfaceType == NetworkInterfaceType.Ethernet)
                                                    {
                                                        LocalIP.Add(ip);
                                                    }
                                                    isLocal = true;
                                                }
                                            }
                                            if (isLocal)
                                            {
                                                ips.Add(ip);
                                            }
                                        }
                                    }
                                    adapterInfo.IPs = ips.ToArray();

                                    IPAddressCollection dnsAddresses = ipProperties.DnsAddresses;
                                    if (dnsAddresses.Count > 0)
                                    {
                                        List<string> dnss = new List<string>();
                                        foreach (IPAddress dns in dnsAddresses)
                                        {
                                            dnss.Add(dns.ToString());
                                        }
                                        adapterInfo.DNSs = dnss.ToArray();
                                    }
                                    adapterInfos.Add(adapterInfo);
                                }
                                // Reassigned after each physical adapter, so it holds all adapters
                                // collected so far.
                                PCAdapters = adapterInfos.ToArray();
                            }
                            else if (mediaSubType == 2)
                            {
                                continue;
                            }
                            registryKey.Close();
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("OnGetPCAdapterInfo >{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// The flags and treesKey are handed to StartUp unchanged. This method only makes sure a
        /// file exists and logs what fails.
        /// </summary>
        public static void LoadXml(string xmlPath, bool isReloadXml, bool isCheckWorkMode, bool isCheckFileExist, string treesKey = "")
        {
            try
            {
                // A default screen.xml is created when the file is missing, so StartUp always has
                // a file to read.
                if (!File.Exists(xmlPath))
                {
                    xmlHelper.OnCreateScreenXml("screen.xml");
                }
                string errorMsg = "";
                // MainForm must be set; without it this call throws, the catch logs it, and no
                // tree is loaded. Errors that StartUp reports through errorMsg are logged, not
                // shown to the user.
                MainForm.LeftView.treePanelView.StartUp(xmlPath, isReloadXml, isCheckWorkMode, isCheckFileExist, out errorMsg, treesKey);
                if (!string.IsNullOrEmpty(errorMsg))
                {
                    logger.ErrorFormat("LoadXml >> Load xml StartUp ERROR>{0:s}", errorMsg);
                }
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("LoadXml >> ERROR>{0:s}", ex.Message);
            }
        }

        public static void AddPanelPage(Control control, string panelPageName)
        {
            try
            {
                // Name and Text are both the given name, so the page can be found later by that
                // key in TabPages, for example "Timer".
                TabPage page = new TabPage(panelPageName);
                page.Name = panelPageName;
                MainForm.BottomView.tabControlScreenProgram.TabPages.Add(page);
                page.Controls.Add(control);
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("ERROR: {0}", ex.Message);
            }
        }

        public static void LoadALLPopView()
        {
            try
            {
                // Pages are added in the order of these calls, which becomes the tab order. An
                // exception in any constructor stops the rest, and the pages added before it stay.
                GroupView groupView = new GroupView();
                AddPanelPage(groupView, "Group");
                logger.InfoFormat("LoadALLPopView >> GroupView>{0:s}", "ok");
                ScreenView screenView = new ScreenView();
                AddPanelPage(screenView, "Screen");
                logger.InfoFormat("LoadALLPopView >> ScreenView>{0:s}", "ok");
                ProgramView programView = new ProgramView();
                AddPanelPage(programView, "Program");
                logger.InfoFormat("LoadALLPopView >> ProgramView>{0:s}", "ok");

                var treePanelView = MainForm.LeftView.treePanelView;
                // Each area page takes its minimum size from the configured Area.Min.W/H, so that
                // config has to be loaded before this runs.
                AddPanelPage(new CountDownView(treePanelView) { numUpDownW = { Minimum = AreaMinW }, numUpDownH = { Minimum = AreaMinH } }, "Timer");
                logger.InfoFormat("LoadALLPopView >> CountDownView>{0:s}", "ok");
                AddPanelPage(new DialView(treePanelView) { numUpDownW = { Minimum = AreaMinW }, numUpDownH = { Minimum = AreaMinH } }, "Dial");
                logger.InfoFormat("LoadALLPopView >> DialView>{0:s}", "ok");
                AddPanelPage(new HumiditySensorView(treePanelView) { numUpDownW = { Minimum = AreaMinW }, numUpDownH = { Minimum = AreaMinH } }, "Humidity");
                logger.InfoFormat("LoadALLPopView >> HumiditySensorView>{0:s}", "ok");
                AddPanelPage(new LiquidSensorView(treePanelView) { numUpDownW = { Minimum = AreaMinW }, numUpDownH = { Minimum = AreaMinH } }, "Liquid");
                logger.InfoFormat("LoadALLPopView >> LiquidSensorView>{0:s}", "ok");
                AddPanelPage(new RainfallSensorView(treePanelView) { numUpDownW = { Minimum = AreaMinW }, numUpDownH = { Minimum = AreaMinH } }, "Rainfall");
                logger.InfoFormat("LoadALLPopView >> RainfallSensorView>{0:s}", "ok");
                AddPanelPage(new LunarView(treePanelView) { numUpDownW = { Minimum = AreaMinW }, numUpDownH = { Minimum = AreaMinH } }, "Lunar");
                logger.InfoFormat("LoadALLPopView >> LunarView>{0:s}", "ok");
                AddPanelPage(new NoiseSensorView(treePanelView) { numUpDownW = { Minimum = AreaMinW }, numUpDownH = { Minimum = AreaMinH } }, "Noise");
                logger.InfoFormat("LoadALLPopView >> NoiseSensorView>{0:s}", "ok");
                AddPanelPage(new PictureView1(treePanelView) { numUpDownW = { Minimum = AreaMinW }, numUpDownH = { Minimum = AreaMinH } }, "Picture");
                logger.InfoFormat("LoadALLPopView >> PictureView>{0:s}", "ok");
                AddPanelPage(new SubtitleView(treePanelView) { numUpDownW = { Minimum = AreaMinW }, numUpDownH = { Minimum = AreaMinH } }, "Subtitle");
                logger.InfoFormat("LoadALLPopView >> SubtitleView>{0:s}", "ok");
                AddPanelPage(new ColorfulSubtitleView(treePanelView) { numUpDownW = { Minimum = AreaMinW }, numUpDownH = { Minimum = AreaMinH } }, "Colorful words");
                logger.InfoFormat("LoadALLPopView >> ColorfulSubtitleView>{0:s}", "ok");
                AddPanelPage(new TemperatureSensorView(treePanelView) { numUpDownW = { Minimum = AreaMinW }, numUpDownH = { Minimum = AreaMinH } }, "Temperature");
                logger.InfoFormat("LoadALLPopView >> TemperatureSensorView>{0:s}", "ok");
                AddPanelPage(new TimeView(treePanelView) { numUpDownW = { Minimum = AreaMinW }, numUpDownH = { Minimum = AreaMinH } }, "Time");
                logger.InfoFormat("LoadALLPopView >> TimeView>{0:s}", "ok");
                AddPanelPage(new VideoView1(treePanelView) { numUpDownW = { Minimum = AreaMinW }, numUpDownH = { Minimum = AreaMinH } }, "Video");
                logger.InfoFormat("LoadALLPopView >> VideoView>{0:s}", "ok");
                AddPanelPage(new InputVideoView(treePanelView) { numUpDownW = { Minimum = AreaMinW }, numUpDownH = { Minimum = AreaMinH } }, "InputVideo");
                logger.InfoFormat("LoadALLPopView >> InputVideoView>{0:s}", "ok");
                AddPanelPage(new WaterSensorView(treePanelView) { numUpDownW = { Minimum = AreaMinW }, numUpDownH = { Minimum = AreaMinH } }, "Water");
                logger.InfoFormat("LoadALLPopView >> WaterSensorView>{0:s}", "ok");
                AddPanelPage(new WeatherView(treePanelView) { numUpDownW = { Minimum = AreaMinW }, numUpDownH = { Minimum = AreaMinH } }, "Weather");
                logger.InfoFormat("LoadALLPopView >> WeatherView>{0:s}", "ok");
                AddPanelPage(new PM25SensorView(treePanelView) { numUpDownW = { Minimum = AreaMinW }, numUpDownH = { Minimum = AreaMinH } }, "PM 2.5");
                logger.InfoFormat("LoadALLPopView >> PM25SensorView>{0:s}", "ok");
                AddPanelPage(new PM10SensorView(treePanelView) { numUpDownW = { Minimum = AreaMinW }, numUpDownH = { Minimum = AreaMinH } }, "PM 10");
                logger.InfoFormat("LoadALLPopView >> PM10SensorView>{0:s}", "ok");
                AddPanelPage(new WindSpeedSensorView(treePanelView) { numUpDownW = { Minimum = AreaMinW }, numUpDownH = { Minimum = AreaMinH } }, "Wind speed");
                logger.InfoFormat("LoadALLPopView >> WindSpeedSensorView>{0:s}", "ok");
                AddPanelPage(new WindDirectionSensorView(treePanelView) { numUpDownW = { Minimum = AreaMinW }, numUpDownH = { Minimum = AreaMinH } }, "Wind direction");
                logger.InfoFormat("LoadALLPopView >> WindDirectionSensorView>{0:s}", "ok");
                AddPanelPage(new AtmosphericPressureSensorView(treePanelView) { numUpDownW = { Minimum = AreaMinW }, numUpDownH = { Minimum = AreaMinH } }, "Atmospheric pressure");
                logger.InfoFormat("LoadALLPopView >> AtmosphericPressureSensorView>{0:s}", "ok");
                AddPanelPage(new NegativeOxygenIonsSensorView(treePanelView) { numUpDownW = { Minimum = AreaMinW }, numUpDownH = { Minimum = AreaMinH } }, "Negative ions");
                logger.InfoFormat("LoadALLPopView >> NegativeOxygenIonsSensorView>{0:s}", "ok");
                AddPanelPage(new TSPSensorView(treePanelView) { numUpDownW = { Minimum = AreaMinW }, numUpDownH = { Minimum = AreaMinH } }, "TSP");
                logger.InfoFormat("LoadALLPopView >> TSPSensorView>{0:s}", "ok");
                AddPanelPage(new SensorView(treePanelView) { numUpDownW = { Minimum = AreaMinW }, numUpDownH = { Minimum = AreaMinH } }, "Sensor");
                logger.InfoFormat("LoadALLPopView >> SensorView>{0:s}", "ok");
                AddPanelPage(new DatabaseView(treePanelView) { numUpDownW = { Minimum = AreaMinW }, numUpDownH = { Minimum = AreaMinH } }, "Database");
                logger.InfoFormat("LoadALLPopView >> DatabaseView>{0:s}", "ok");
                AddPanelPage(new AnimationView(treePanelView) { numUpDownW = { Minimum = AreaMinW }, numUpDownH = { Minimum = AreaMinH } }, "Animation BG");
                logger.InfoFormat("LoadALLPopView >> AnimationView>{0:s}", "ok");
                AddPanelPage(new DynamicView(treePanelView) { numUpDownW = { Minimum = AreaMinW }, numUpDownH = { Minimum = AreaMinH } }, "Dynamic");
                logger.InfoFormat("LoadALLPopView >> DynamicView>{0:s}", "ok");
                AddPanelPage(new TTSView(treePanelView) { numUpDownW = { Minimum = AreaMinW }, numUpDownH = { Minimum = AreaMinH } }, "TTS");
                logger.InfoFormat("LoadALLPopView >> TTSView>{0:s}", "ok");
                AddPanelPage(new JsonView(treePanelView) { numUpDownW = { Minimum = AreaMinW }, numUpDownH = { Minimum = AreaMinH } }, "Network data");
                AddPanelPage(new NvrView(treePanelView) { numUpDownW = { Minimum = AreaMinW }, numUpDownH = { Minimum = AreaMinH } }, "NVR");
                logger.InfoFormat("LoadALLPopView >> NvrView>{0:s}", "ok");
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("LoadALLPopView >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 检查节目中的视频是否需要转码
        /// </summary>
        public static void OnCheckVideoConvert()
        {
            // Walks every video area of every screen, decides per file whether the target card
            // needs transcoding, and queues the files that do. bAddFile records whether anything
            // was queued, so the converter is started once at the end, or also after an error.
            bool bAddFile = false;
            try
            {
                // A null ScreenNodes makes this line throw. The catch logs it, and with bAddFile
                // still false, nothing is converted.
                for (int i = 0; i < ScreenNodes[0].Children.Count; i++)
                {
                    GroupNode groupNode = (GroupNode)ScreenNodes[0].Children[i];
                    foreach (object obj in groupNode.Children)
                    {
                        if (!(obj is ScreenNode))
                        {
                            continue;
                        }
                        ScreenNode screenNode = (ScreenNode)obj;
                        if (screenNode.Children == null || screenNode.Children.Count <= 0 || screenNode.Obj == null)
                        {
                            continue;
                        }

                        int nProtocolIndex = -1;
                        int nDeviceIndex = -1;
                        // The device's codec limits and size caps come from the device list entry
                        // for the screen's device_type. A missing node throws and stops the whole
                        // scan.
                        XmlElement deviceElement = DeviceListXmlTools.Get_device_list_device_from_device_type
                            (DeviceListXml, screenNode.Obj.device_type, ref nProtocolIndex, ref nDeviceIndex);
                        XmlElement videoInfosElement = (XmlElement)deviceElement.SelectSingleNode(ProgramInfoXmlString.YB_Soft_video_infos);
                        GetXMLAttributeValue(videoInfosElement, ProgramInfoXmlString.YB_Soft_video_infos_filter, "");
                        XmlElement codeInfosElement = (XmlElement)deviceElement.SelectSingleNode(ProgramInfoXmlString.Code_infos);
                        string noSupportAudioCode = GetXMLAttributeValue(codeInfosElement, ProgramInfoXmlString.NoSupportAuidoCode, "");
                        string noSupportVideoCode = GetXMLAttributeValue(codeInfosElement, ProgramInfoXmlString.NoSupportVedioCode, "");
                        string specialVideoCode = GetXMLAttributeValue(codeInfosElement, ProgramInfoXmlString.SpecialVedioCode, "");
                        string specialVideoFilter = GetXMLAttributeValue(codeInfosElement, ProgramInfoXmlString.SpecialVedioFilter, "");
                        int maxVideoWidth = Convert.ToInt32(deviceElement.SelectSingleNode(ProgramInfoXmlString.YB_Soft_Max_Video_width).InnerText);
                        int maxVideoHeight = Convert.ToInt32(deviceElement.SelectSingleNode(ProgramInfoXmlString.YB_Soft_Max_Video_height).InnerText);
                        int videoCheckStep = Convert.ToInt32(deviceElement.SelectSingleNode(ProgramInfoXmlString.YB_Soft_Video_Check_Step).InnerText);
                        XmlNodeList videoCodeRules = deviceElement.SelectSingleNode(ProgramInfoXmlString.YB_Soft_Support_video_code_rules).ChildNodes;

                        foreach (AbstractTreeNode programNode in screenNode.Children)
                        {
                            if (!(programNode is ProgramInfoNode) || programNode.Children == null || programNode.Children.Count <= 0)
                            {
                                continue;
                            }
                            foreach (AbstractTreeNode areaNode in programNode.Children)
                            {
                                if (areaNode is VideoNode)
                                {
                                    VideoNode videoNode = (VideoNode)areaNode;
                                    if (videoNode.Obj.video_unit == null || videoNode.Obj.video_unit.Count <= 0)
                                    {
                                        continue;
                                    }
                                    // Only video_type 0 and 2 are checked, and type 0 counts as
                                    // normal video in the adapt check below.
                                    if (videoNode.Obj.video_type != 0 && videoNode.Obj.video_type != 2)
                                    {
                                        continue;
                                    }
                                    if (areaNode.Children == null || areaNode.Children.Count <= 0)
                                    {
                                        continue;
                                    }

                                    YBPPicInfo picInfo = new YBPPicInfo();
                                    foreach (AbstractTreeNode unitNode in areaNode.Children)
                                    {
                                        VideoUnitNode videoUnitNode = (VideoUnitNode)unitNode;
                                        string srcFilePath = videoUnitNode.Obj.src_file_path;
                                        if (!File.Exists(srcFilePath))
                                        {
                                            continue;
                                        }
                                        bool isQueued = false;
                                        if (Poem.FileInfos.Count > 0)
                                        {
                                            foreach (KeyValuePair<string, object[]> fileInfo in Poem.FileInfos)
                                            {
                                                // A file that is already queued or being converted
                                                // is skipped, and the scan goes on.
                                                if (fileInfo.Key == srcFilePath)
                                                {
                                                    isQueued = true;
                                                }
                                            }
                                        }
                                        if (isQueued || Poem.currentFile == srcFilePath)
                                        {
                                            continue;
                                        }
                                        bool isNormalVideo = videoNode.Obj.video_type == 0;
                                        // Units whose source is 10 are never transcoded.
                                        if (videoUnitNode.Obj.source == 10)
                                        {
                                            continue;
                                        }

                                        int nConvertType = 0;
                                        int nWidth;
                                        int nHeight;
                                        string extension = Path.GetExtension(videoUnitNode.Obj.file_path);
                                        ConvertInfo convertInfo;
                                        // Results are cached by file_path so each file is probed
                                        // only once. GIFs are always given type 1 and their size
                                        // is re-measured.
                                        if (EncodeConvertInfos.TryGetValue(videoUnitNode.Obj.file_path, out convertInfo))
                                        {
                                            if (extension.ToLower().Equals(".gif"))
                                            {
                                                nConvertType = 1;
                                                Poem.GetMovWidthAndHeight(videoUnitNode.Obj.file_path, out nWidth, out nHeight);
                                                picInfo.width = nWidth;
                                                picInfo.height = nHeight;
                                                convertInfo.Info = picInfo;
                                            }
                                            else
                                            {
                                                nConvertType = convertInfo.IsConvert;
                                                picInfo = convertInfo.Info;
                                            }
                                        }
                                        else if (extension.ToLower().Equals(".gif"))
                                        {
                                            Poem.GetMovWidthAndHeight(srcFilePath, out nWidth, out nHeight);
                                            picInfo.width = nWidth;
                                            picInfo.height = nHeight;
                                            ConvertInfo newInfo = new ConvertInfo();
                                            newInfo.ConvertKey = videoUnitNode.Obj.unique_identifier;
                                            newInfo.Info = picInfo;
                                            nConvertType = 1;
                                            newInfo.IsConvert = 1;
                                            EncodeConvertInfos.Add(videoUnitNode.Obj.file_path, newInfo);
                                        }
                                        else if (screenNode.Obj.device_type != N16CODE)
                                        {
                                            nConvertType = VideoConvertUtils.OnCheckVideoAdaptLedCard(srcFilePath,
                                                noSupportAudioCode, noSupportVideoCode, specialVideoCode, specialVideoFilter,
                                                maxVideoWidth, maxVideoHeight, videoCheckStep, videoCodeRules,
                                                screenNode.Obj, isNormalVideo, out picInfo);
                                            ConvertInfo newInfo = new ConvertInfo();
                                            newInfo.ConvertKey = videoUnitNode.Obj.unique_identifier;
                                            newInfo.Info = picInfo;
                                            newInfo.IsConvert = nConvertType;
                                            EncodeConvertInfos.Add(videoUnitNode.Obj.file_path, newInfo);
                                        }

                                        // Forced transcoding resets the type to 0, so only units
                                        // already marked source 100 are converted. Those then skip
                                        // queueing below because of the second check.
                                        if (AppSoftConfigInfo.ForceVideoTranscoding)
                                        {
                                            nConvertType = 0;
                                        }
                                        if (videoUnitNode.Obj.source == 100 && nConvertType == 0)
                                        {
                                            nConvertType = 1;
                                        }
                                        // Types 0 and 2 mean the file can be played as it is.
                                        if (nConvertType == 0 || nConvertType == 2)
                                        {
                                            continue;
                                        }

                                        // Marks the unit as converted, so later scans send it down
                                        // the forced path.
                                        videoUnitNode.Obj.source = 100;
                                        // Slots in order: 0 source path, 1 size, rate and codec
                                        // text, 2 the video area's GUID, 3 the target file name, 4
                                        // the probe info, 5 a zero pointer, 6 the unit node, 7 the
                                        // screen node, 8 the mode, 9 the GIF flag, 10 zero.
                                        object[] convertParams = new object[11];
                                        // play_time 0 or less is filled in from framecount divided
                                        // by 1,000,000. For example, 15,000,000 gives 15.
                                        videoUnitNode.Obj.play_time = videoUnitNode.Obj.play_time <= 0
                                            ? (int)(picInfo.framecount / 1000000)
                                            : videoUnitNode.Obj.play_time;
                                        convertParams[0] = srcFilePath;
                                        // The text is "width,height,delayf/s,codec". For example,
                                        // width 1920, height 1080 and delay 25 give
                                        // "1920,1080,25f/s," followed by the string
                                        // picInfo.encodestr points to.
                                        convertParams[1] = string.Format("{0},{1},{2}f/s,{3}", picInfo.width.ToString(),
                                            picInfo.height.ToString(), picInfo.delay.ToString(), Marshal.PtrToStringUni(picInfo.encodestr));
                                        convertParams[2] = videoNode.Obj.unique_identifier;
                                        ConvertVideoInfo convertVideoInfo = VideoConvertUtils.GetConvertVideoInfo(screenNode.Obj);
                                        string dstFileName = VideoConvertUtils.ConvertFileName(2, srcFilePath, convertVideoInfo.VideoCodecStyle, "img");
                                        convertParams[3] = dstFileName;
                                        convertParams[4] = picInfo;
                                        convertParams[5] = IntPtr.Zero;
                                        convertParams[6] = videoUnitNode;
                                        convertParams[7] = screenNode;
                                        // Slot 8 carries the conversion mode: types 3 and 4 map to
                                        // 3, type 6 to 1, and all others to 0. Slot 9 is 1 for GIF
                                        // sources.
                                        if (nConvertType == 3 || nConvertType == 4)
                                        {
                                            convertParams[8] = 3;
                                        }
                                        else if (nConvertType == 6)
                                        {
                                            convertParams[8] = 1;
                                        }
                                        else
                                        {
                                            convertParams[8] = 0;
                                        }
                                        convertParams[9] = Path.GetExtension(srcFilePath).ToLower().Equals(".gif") ? 1 : 0;
                                        convertParams[10] = 0;

                                        // Output that already exists for this file and screen is
                                        // not converted again.
                                        if (VideoConvertUtils.OnCheckConvertVideoExist(srcFilePath, dstFileName, screenNode, ""))
                                        {
                                            continue;
                                        }
                                        if (AppSoftConfigInfo.ForceVideoTranscoding)
                                        {
                                            continue;
                                        }

                                        // A new file is queued once. If it is the file being
                                        // converted, it is queued again only when the converter is
                                        // idle, otherwise it is recorded as a repeat.
                                        if (Poem.FileInfos.Count > 0)
                                        {
                                            bool isNewFile = true;
                                            foreach (KeyValuePair<string, object[]> fileInfo in Poem.FileInfos)
                                            {
                                                if (fileInfo.Key == srcFilePath)
                                                {
                                                    isNewFile = false;
                                                }
                                            }
                                            if (isNewFile)
                                            {
                                                Poem.AddFile(videoUnitNode.Obj.unique_identifier, srcFilePath, convertParams);
                                                bAddFile = true;
                                            }
                                        }
                                        else if (Poem.currentFile != srcFilePath)
                                        {
                                            Poem.AddFile(videoUnitNode.Obj.unique_identifier, srcFilePath, convertParams);
                                            bAddFile = true;
                                        }
                                        else if (!Poem.converting)
                                        {
                                            Poem.AddFile(videoUnitNode.Obj.unique_identifier, srcFilePath, convertParams);
                                            bAddFile = true;
                                        }
                                        else if (Poem.FindFileByGUID(videoUnitNode.Obj.unique_identifier))
                                        {
                                            logger.Info("exist");
                                            bAddFile = true;
                                        }
                                        else
                                        {
                                            Poem.AddRepeatFile(srcFilePath);
                                            bAddFile = true;
                                        }
                                    }
                                }
                                else if (areaNode is JsonNode)
                                {
                                    JsonNode jsonNode = (JsonNode)areaNode;
                                    try
                                    {
                                        // Network-data areas get their value fetched during the
                                        // same scan. On failure they show "N/A" and the scan
                                        // continues.
                                        object json = RestfulUtils.GetJson(jsonNode.Obj.url);
                                        if (json != null)
                                        {
                                            string fieldPath = "";
                                            jsonNode.GetData = RestfulUtils.ReadJsonForField(json.ToString(), jsonNode.Obj.data, out fieldPath).ToString();
                                        }
                                    }
                                    catch (System.Exception ex)
                                    {
                                        jsonNode.GetData = "N/A";
                                        logger.ErrorFormat("OnCheckVideoConvert GetJson >> ERROR>{0:s}", ex.Message);
                                    }
                                }
                            }
                        }
                    }
                }
                if (bAddFile)
                {
                    Poem.ConvertNext();
                }
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("OnCheckVideoConvert >> ERROR>{0:s}", ex.Message);
                if (bAddFile)
                {
                    Poem.ConvertNext();
                }
            }
        }

        public static string gdata_yb_appsoft_settings_path = ProjectPath + "\\settings";
        public static string gdata_yb_appsoft_userinfo_file_path = "";
        public static string webcastsettings_xml_path = "";
        public static string UseIP;
        public static YBAppSoftXmlDateLayer gdata_YB_AppSoft_Xml_DataLayer = null;
        public static YBAppSoftConfigSettings AppSoftConfigInfo = null;
        public static XmlDocument DeviceListXml = null;
        public static XmlNodeList ProtocolVersionListNode = null;
        public static XmlElement DeviceLists = null;
        public static XmlElement DeviceListsSecond = null;

        public static YBPicturePanelDefaultValueSettings pictureDefaultValueSettings = new YBPicturePanelDefaultValueSettings();
        public static YBPictureUnitDefaultValueSettings pictureUnitDefaultValueSettings = new YBPictureUnitDefaultValueSettings();
        public static YBVideoPanelDefaultValueSettings videoDefaultValueSettings = new YBVideoPanelDefaultValueSettings();
        public static YBVideoUnitDefaultValueSettings videoUnitDefaultValueSettings = new YBVideoUnitDefaultValueSettings();
        public static YBClockPanelDefaultValueSettings clockPanelDefaultValueSettings = new YBClockPanelDefaultValueSettings();
        public static YBTimePanelDefaultValueSettings timePanelDefaultValueSettings = new YBTimePanelDefaultValueSettings();
        public static YBCountDownDefaultValueSettings countDownDefaultValueSetting = new YBCountDownDefaultValueSettings();
        public static YBLunarPanelDefaultValueSettings lunarDefaultValueSettings = new YBLunarPanelDefaultValueSettings();
        public static YBSensorPanelDefaultValueSettings sensorDefaultValueSettings = new YBSensorPanelDefaultValueSettings();
        public static YBTemperatureSensorPanelDefaultValueSettings temperatureDefaultValueSettings = new YBTemperatureSensorPanelDefaultValueSettings();
        public static YBHumiditySensorPanelDefaultValueSettings humidityDefaultValueSettings = new YBHumiditySensorPanelDefaultValueSettings();
        public static YBNoiseSensorPanelDefaultValueSettings noiseDefaultValueSettings = new YBNoiseSensorPanelDefaultValueSettings();
        public static YBWaterSensorPanelDefaultValueSettings waterDefaultValueSettings = new YBWaterSensorPanelDefaultValueSettings();
        public static YBAppSoftFontSettings fontTableDefaultSettings = new YBAppSoftFontSettings();
        public static YBAppSoftFTPSettings ftpDefaultValueSettings = new YBAppSoftFTPSettings();
        public static YBAppVideoConvertDefaultValueSettings VideoConvDefaultValueSettings = new YBAppVideoConvertDefaultValueSettings();
        public static YBAppVideoSizeValueSettings VideoSizeValueSettings = new YBAppVideoSizeValueSettings();
        public static WebcastSettings WebcastListValueSettings = null;

        public static string StartUpXmlPath = ProjectPath + projectPath + "screen.xml";

        public static string BmobXmlPath = ProjectPath + projectPath + "bmob.xml";
        public static string ConvertVideoPath = ProjectPath + "\\ConvertVideo";
        public static string ConvertVideoXmlPath = ConvertVideoPath + "\\convert.xml";

        /// <summary>
        /// 所有屏节点 相关。处理加载的ygs可能为空的情况
        /// </summary>
        public static ObservableCollection<AbstractTreeNode> ScreenNodes = null;

        /// <summary>
        /// Fills srtobject with unmanaged copies of the GUID (ANSI), remark and scan file (UTF-16),
        /// plus an optional NoAddScreenInfo block. This memory is not freed here, so the consumer
        /// of srtobject owns it. The length fields are character counts, not byte counts.
        /// </summary>
        public static void Refresh_Srt_Object(ScreenNode screenobj, ref srt_Object srtobject, bool noAddScreen = false, uint dwhand = 0)
        {
            string csGuid = screenobj.Obj.unique_identifier;
            string screenRemark = screenobj.Obj.name;
            string screenFile = ProjectPath + screenobj.Obj.scan_path;
            // scan_path is tried relative to the app folder first and the project folder second.
            // If neither exists, the first path is kept.
            if (!File.Exists(ProjectPath + screenobj.Obj.scan_path) &&
                File.Exists(ProjectPath + projectPath + screenobj.Obj.scan_path))
            {
                screenFile = ProjectPath + projectPath + screenobj.Obj.scan_path;
            }

            // StringToHGlobalAnsi writes one byte per character of a plain ASCII GUID, so
            // nCsGuidLen is also its byte length. The two UTF-16 strings take two bytes per
            // character, so a remark of 4 characters uses 8 bytes plus the terminator.
            srtobject.pCsGuid = Marshal.StringToHGlobalAnsi(csGuid);
            srtobject.nCsGuidLen = csGuid.Length;
            srtobject.pScreenRemark = Marshal.StringToHGlobalUni(screenRemark);
            srtobject.nScreenRemarkLen = screenRemark.Length;
            srtobject.pScreenFile = Marshal.StringToHGlobalUni(screenFile);
            srtobject.nScreenFilekLen = screenFile.Length;

            if (!noAddScreen)
            {
                srtobject.ScreenObj = IntPtr.Zero;
            }
            else
            {
                NoAddScreenInfo screenInfo = new NoAddScreenInfo();
                screenInfo.IP = new byte[PING_INFO_LENGTH];
                byte[] ipBytes = Encoding.Unicode.GetBytes(screenobj.Obj.ip);
                // The IP is copied as UTF-16 into a 64-byte field, so it must be at most 32
                // characters. The PID is cut to fit instead.
                Array.Copy(ipBytes, screenInfo.IP, ipBytes.Length);
                screenInfo.PID = new byte[PING_INFO_LENGTH];
                byte[] pidBytes = Encoding.Unicode.GetBytes(screenobj.Obj.seq_id);
                Array.Copy(pidBytes, screenInfo.PID, Math.Min(pidBytes.Length, screenInfo.PID.Length));
                screenInfo.port = screenobj.Obj.tcp_port;
                screenInfo.PortoclVer = screenobj.Obj.potocol_version;
                screenInfo.Dwhand = dwhand;
                int size = Marshal.SizeOf(typeof(NoAddScreenInfo));
                IntPtr buffer = Marshal.AllocHGlobal(size);
                // The buffer is newly allocated, so false tells StructureToPtr there is no old
                // content to free first.
                Marshal.StructureToPtr(screenInfo, buffer, false);
                srtobject.ScreenObj = buffer;
            }
        }

        /// <summary>
        /// 获取屏幕宽度
        /// </summary>
        public static int GetcurHeightMaxWidth(int ncurheight, XmlElement cur_device_element)
        {
            // Works out the widest picture allowed at ncurheight for a device. ncurheight must be
            // positive, because it is used as a divisor.
            int ncurMaxWidth = 0;

            int nDeviceListMax_Width_Algorithm = Convert.ToInt32(cur_device_element.SelectSingleNode
                (ProgramInfoXmlString.YB_Soft_device_list_max_width_algorithm).InnerText);

            // Algorithm 1 takes the width from the first table row whose max height is at least
            // ncurheight. If no row matches, the result is 0.
            if (nDeviceListMax_Width_Algorithm == 1)
            {
                int max_height = 0;
                XmlNodeList device_list_cur_Max_AreaNodeList = ((XmlElement)cur_device_element.SelectSingleNode
                    (ProgramInfoXmlString.YB_Soft_device_list_max_area_table)).ChildNodes;

                foreach (XmlNode device_list_cur_Max_AreaNode in device_list_cur_Max_AreaNodeList)
                {
                    XmlElement device_list_cur_Max_AreaElement = (XmlElement)device_list_cur_Max_AreaNode;
                    if (device_list_cur_Max_AreaElement != null)
                    {
                        // The write-back in GetXMLAttributeValue adds max_height 1080, and
                        // max_width 1920 below, to a table row that lacks them. So this read
                        // changes the device element in memory.
                        max_height = GobalData.GetXMLAttributeValue
                        (
                            device_list_cur_Max_AreaElement,
                            ProgramInfoXmlString.YB_Soft_device_list_cur_max_height,
                            1080
                        );

                        if (ncurheight <= max_height)
                        {
                            ncurMaxWidth = GobalData.GetXMLAttributeValue
                            (
                                device_list_cur_Max_AreaElement,
                                ProgramInfoXmlString.YB_Soft_device_list_cur_max_width,
                                1920
                            );
                            break;
                        }

                    }
                }
            }
            else
            {
                // Otherwise the width is the area cap divided by the height, limited by max_width.
                // For example, area 2,073,600 at height 1080 gives 1920.
                int max_area = Convert.ToInt32(cur_device_element.SelectSingleNode
                    (ProgramInfoXmlString.YB_Soft_device_list_max_area).InnerText);
                int max_width = Convert.ToInt32(cur_device_element.SelectSingleNode
                    (ProgramInfoXmlString.YB_Soft_device_list_max_width).InnerText);
                int max_height = Convert.ToInt32(cur_device_element.SelectSingleNode
                    (ProgramInfoXmlString.YB_Soft_device_list_max_height).InnerText);
                int ntemp = 0;
                ntemp = max_area / ncurheight;
                if (ntemp > max_width)
                {
                    ncurMaxWidth = max_width;
                }
                else
                {
                    ncurMaxWidth = ntemp;
                }

            }

            // Check compatible size


            XmlElement device_list_uncompatible_sizeEle = (XmlElement)cur_device_element.SelectSingleNode
                (ProgramInfoXmlString.YB_Soft_device_list_uncompatible_size);
            // Listed heights that are not compatible override the width with the listed width
            // minus 16. For example, 1920 becomes 1904.
            int bunc = GetXMLAttributeValue(device_list_uncompatible_sizeEle, ProgramInfoXmlString.YB_Soft_device_list_buncompatible, 0);
            if (bunc == 1)
            {

                int nheighttemp = 0;
                XmlNodeList device_list_uncompatible_sizeNodeList = device_list_uncompatible_sizeEle.ChildNodes;

                foreach (XmlNode device_list_uncompatible_sizeNode in device_list_uncompatible_sizeNodeList)
                {
                    XmlElement device_list_uncompatible_sizeElement = (XmlElement)device_list_uncompatible_sizeNode;
                    if (device_list_uncompatible_sizeElement != null)
                    {
                        nheighttemp = GetXMLAttributeValue
                        (
                            device_list_uncompatible_sizeElement,
                            ProgramInfoXmlString.YB_Soft_device_list_height,
                            1080
                        );

                        if (ncurheight == nheighttemp)
                        {
                            ncurMaxWidth = GetXMLAttributeValue
                            (
                                device_list_uncompatible_sizeElement,
                                ProgramInfoXmlString.YB_Soft_device_list_width,
                                1920
                            );
                            ncurMaxWidth -= 16;
                            break;
                        }
                    }
                }

            }


            // Check comparison of LCD size.

            int bFixLcdWidth = Convert.ToInt32(cur_device_element.SelectSingleNode
                (ProgramInfoXmlString.YB_Soft_device_list_fix_lcd).InnerText);
            // Mode 1 caps the width at the fixed LCD width.
            if (bFixLcdWidth == 1)
            {
                int nlcdwidth = Convert.ToInt32(cur_device_element.SelectSingleNode
                    (ProgramInfoXmlString.YB_Soft_device_list_lcd_width).InnerText);
                if (nlcdwidth < ncurMaxWidth)
                {
                    ncurMaxWidth = nlcdwidth;
                }
            }
            else if (bFixLcdWidth == 0)
            {
                int nlcdwidth = Convert.ToInt32(cur_device_element.SelectSingleNode
                    (ProgramInfoXmlString.YB_Soft_device_list_lcd_width).InnerText);
                int nlcdheight = Convert.ToInt32(cur_device_element.SelectSingleNode
                    (ProgramInfoXmlString.YB_Soft_device_list_lcd_height).InnerText);
                int lcdarea = nlcdwidth * nlcdheight;
                int ntemp = 0;
                ntemp = lcdarea / ncurheight;
                // In mode 0, a width that is not a multiple of 32 is rounded down to one, unless
                // the LCD area allows the next multiple. For example, 1000 becomes 992 when the
                // area per row is at most 1024.
                if (ntemp > ncurMaxWidth)
                {
                    if (ncurMaxWidth % 32 == 0)
                        ntemp = ncurMaxWidth;
                    else if (!(((ncurMaxWidth / 32) + 1) * 32 < ntemp))
                        ncurMaxWidth = (ncurMaxWidth / 32) * 32;
                }
            }

            return ncurMaxWidth;
        }

        public static void YB_FmMain_Set_Settings_Folder_Path()
        {
            // Creates the settings folder if needed and sets the paths of usrinfo.ini and
            // WebcastSettings.xml. Neither file is read here.
            if (!Directory.Exists(gdata_yb_appsoft_settings_path))
            {
                Directory.CreateDirectory(gdata_yb_appsoft_settings_path);
            }

            gdata_yb_appsoft_userinfo_file_path = gdata_yb_appsoft_settings_path + "\\usrinfo.ini";
            webcastsettings_xml_path = gdata_yb_appsoft_settings_path + "\\WebcastSettings.xml";

            //start temp (if exists)
            try
            {
                // The packed device list is unpacked to a temporary XML file, parsed, and then
                // deleted. The short sleeps give the file system time between delete and write.
                string szDestDeviceListXmlPath = ProjectPath + "//device_list.xml";
                if (File.Exists(szDestDeviceListXmlPath))
                {
                    File.Delete(szDestDeviceListXmlPath);
                    Thread.Sleep(200);
                }
                // decompress to temp path
                UtiltsHelper.DecompressFile(gdata_yb_appsoft_settings_path + "//device_list.renrira", szDestDeviceListXmlPath);
                // use temp
                if (File.Exists(szDestDeviceListXmlPath))
                {
                    DeviceListXml = DeviceListXmlTools.OnGetDeviceListXML(szDestDeviceListXmlPath);
                    ProtocolVersionListNode = DeviceListXmlTools.OnGetProtocolVersionXmlNodeList(DeviceListXml);
                    // Protocol 1 and protocol 2 device tables are kept apart as DeviceLists and
                    // DeviceListsSecond.
                    DeviceLists = DeviceListXmlTools.OnGetDeviceListByProtocolVersion
                    (
                        ProtocolVersionListNode, 1
                    );
                    DeviceListsSecond = DeviceListXmlTools.OnGetDeviceListByProtocolVersion
                    (
                        ProtocolVersionListNode, 2
                    );

                    Thread.Sleep(200);
                    // delete temp
                    File.Delete(szDestDeviceListXmlPath);
                }
                
            }
            catch (System.Exception ex)
            {
                // Errors go to the console only, not to the log. DeviceListXml and the two device
                // tables keep whatever was assigned before the failure, which is null at first
                // start.
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// AppSoftConfigInfo is always assigned at the end. If anything fails, it falls back to a
        /// new default settings object.
        /// </summary>
        public static void OnInitConfigSettingsXmlDoc()
        {
            YBAppSoftConfigSettings curAppSoftConfigInfo = new YBAppSoftConfigSettings();
            if (gdata_YB_AppSoft_Xml_DataLayer == null)
            {
                gdata_YB_AppSoft_Xml_DataLayer = new YBAppSoftXmlDateLayer();
            }
            try
            {
                logger.Info("File.Exists begin");
                // The temporary XML sits in the start-up folder. Any leftover there, including the
                // file OnSaveConfigSettingsXmlDoc leaves behind, is deleted first so the unpacked
                // copy is fresh.
                string szSrcConfigSettingsXmlPath = ProjectPath + "//ConfigSettings.xml";
                if (File.Exists(szSrcConfigSettingsXmlPath))
                {
                    File.Delete(szSrcConfigSettingsXmlPath);
                    Thread.Sleep(200);
                }
                UtiltsHelper.DecompressFile(gdata_yb_appsoft_settings_path + "//ConfigSettings.renrira", szSrcConfigSettingsXmlPath);
                if (File.Exists(szSrcConfigSettingsXmlPath))
                {
                    logger.Info("File.Exists YB_AppSoft_Reader_Xml_Doc begin");
                    curAppSoftConfigInfo =
                        (YBAppSoftConfigSettings)gdata_YB_AppSoft_Xml_DataLayer.YB_AppSoft_Reader_Xml_Doc
                        (
                            curAppSoftConfigInfo, szSrcConfigSettingsXmlPath
                        );
                    logger.Info("File.Exists YB_AppSoft_Reader_Xml_Doc end");
                    // judge
                    if (curAppSoftConfigInfo == null)
                    {
                        File.Delete(szSrcConfigSettingsXmlPath);
                        curAppSoftConfigInfo = new YBAppSoftConfigSettings();
                        bool result = gdata_YB_AppSoft_Xml_DataLayer.YB_AppSoft_Writer_Xml_Doc
                        (
                            curAppSoftConfigInfo, szSrcConfigSettingsXmlPath
                        );
                        if (result)
                        {
                            curAppSoftConfigInfo =
                            (YBAppSoftConfigSettings)gdata_YB_AppSoft_Xml_DataLayer.YB_AppSoft_Reader_Xml_Doc
                            (
                                curAppSoftConfigInfo, szSrcConfigSettingsXmlPath
                            );
                        }
                    }

                    Thread.Sleep(200);
                    // delete temp
                    File.Delete(szSrcConfigSettingsXmlPath);
                }
                else
                {
                    // With no packed config, defaults are written and read back, so the temp file
                    // is created and then removed.
                    bool result = gdata_YB_AppSoft_Xml_DataLayer.YB_AppSoft_Writer_Xml_Doc
                    (
                        curAppSoftConfigInfo, szSrcConfigSettingsXmlPath
                    );
                    if (result)
                    {
                        curAppSoftConfigInfo =
                        (YBAppSoftConfigSettings)gdata_YB_AppSoft_Xml_DataLayer.YB_AppSoft_Reader_Xml_Doc
                        (
                            curAppSoftConfigInfo, szSrcConfigSettingsXmlPath
                        );
                        File.Delete(szSrcConfigSettingsXmlPath);
                    }
                }

            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("OnInitConfigSettingsXmlDoc >> ERROR>{0:s}", ex.Message);
            }

            AppSoftConfigInfo = curAppSoftConfigInfo;
        }

        public static void OnSaveConfigSettingsXmlDoc()
        {
            try
            {
                if (gdata_YB_AppSoft_Xml_DataLayer == null)
                    gdata_YB_AppSoft_Xml_DataLayer = new YBAppSoftXmlDateLayer();
                // Keeps the two server ports apart by moving Server_Port up by one.
                if (AppSoftConfigInfo.ServerSecondPort == AppSoftConfigInfo.Server_Port)
                {
                    AppSoftConfigInfo.Server_Port = AppSoftConfigInfo.Server_Port + 1;
                }

                // The plain XML written here stays in the start-up folder after packing; the next
                // OnInitConfigSettingsXmlDoc deletes it before unpacking. A null AppSoftConfigInfo
                // throws at the port check above, so nothing is saved.
                gdata_YB_AppSoft_Xml_DataLayer.YB_AppSoft_Writer_Xml_Doc
                (
                    AppSoftConfigInfo, ProjectPath + "//ConfigSettings.xml"
                );


                // The old packed config is renamed to ConfigSettings1 before compression and
                // deleted only once the new file exists. If compression fails, the backup stays in
                // place.
                if (File.Exists(gdata_yb_appsoft_settings_path + "//ConfigSettings.renrira"))
                {
                    if (File.Exists(gdata_yb_appsoft_settings_path + "//ConfigSettings1.renrira"))
                    {
                        File.Delete(gdata_yb_appsoft_settings_path + "//ConfigSettings1.renrira");
                    }
                    File.Move
                    (
                        gdata_yb_appsoft_settings_path + "//ConfigSettings.renrira",
                        gdata_yb_appsoft_settings_path + "//ConfigSettings1.renrira"
                    );
                }

                UtiltsHelper.CompressFile(ProjectPath + "//ConfigSettings.xml", gdata_yb_appsoft_settings_path + "//ConfigSettings.renrira");

                if (File.Exists(gdata_yb_appsoft_settings_path + "//ConfigSettings.renrira") &&
                    File.Exists(gdata_yb_appsoft_settings_path + "//ConfigSettings1.renrira")
                    )
                {
                    File.Delete(gdata_yb_appsoft_settings_path + "//ConfigSettings1.renrira");
                }
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("OnSaveConfigSettingsXmlDoc >> ERROR>{0:s}", ex.Message);
            }

        }

        /// <summary>
        /// Levels 0–3 are group, screen, program and area. A group returns its first screen, or
        /// null if it has no children.
        /// </summary>
        public static TreeNode GetScreenNode(TreeNode selectednode)
        {
            TreeNode ScreenNode = null;
            if (selectednode == null)
            {
                return null;
            }
            if (selectednode.Level == 0)
            {
                if (selectednode.Nodes.Count > 0)
                {
                    ScreenNode = selectednode.Nodes[0];
                }
                else
                {
                    ScreenNode = null;
                }
            }
            else if (selectednode.Level == 1)
            {
                ScreenNode = selectednode;
            }
            else if (selectednode.Level == 2)
            {
                ScreenNode = selectednode.Parent;
            }
            else if (selectednode.Level == 3)
            {
                // Nodes below level 3 fall through and return null, the same as a group with no
                // screens.
                ScreenNode = selectednode.Parent.Parent;
            }

            return ScreenNode;
        }

		/// <summary>
		/// Returns a clone of the matching screen, so changes to it do not reach the tree. A GUID
		/// that is not found returns null.
		/// </summary>
		public static ScreenNode GetScreenNode(string csGuid)
		{
            ScreenNode copy = new ScreenNode();
			bool bFind = false;
			// ScreenNodes must already be loaded. Both loops stop at the first GUID match through
			// bFind.
			for (int i = 0; i < ScreenNodes[0].Children.Count; i++)
			{
                GroupNode ygs = (GroupNode)ScreenNodes[0].Children[i];
                foreach (object obj in ygs.Children)
				{
                    if (obj is ScreenNode)
                    {
                        ScreenNode ys = (ScreenNode)obj;
                        if (ys.Obj.unique_identifier.Equals(csGuid))
                        {
                            copy = (ScreenNode)ys.Clone();
                            bFind = true;
                            break;
                        }
                    }
				}
				if (bFind)
				{
					break;
				}
			}
			if (bFind)
			{
				return copy;
			}
			return null;
		}
        /// <summary>
        /// Old firmware header layout: int flag, int maxtime, 8 chars, 32 chars, then five 64-char
        /// fields for name, firmware version, app version, controller type and date. Fields are cut
        /// at '\n'/'\0' and blanks. A controller type that is not numeric makes the method return
        /// false.
        /// </summary>
        public static bool OnReadRELFileHeader(string relfile, out YB_Firmware_Rel_Header app_rel_header)
        {
            bool lRet = false;
            app_rel_header = new YB_Firmware_Rel_Header();

            try
            {
                // BinaryReader reads UTF-8 by default, so ReadChars counts characters, which equal
                // bytes for an ASCII header. The name starts at 48, firmware version at 112, app
                // version at 176, controller type at 240 and date at 304, ending at 368.
                FileStream fs = new FileStream(relfile, FileMode.Open, FileAccess.Read);
                BinaryReader br = new BinaryReader(fs);
                fs.Position = 0;
                //well we should check the validates of rel file, but no rule for it on server
                int flag = br.ReadInt32();
                int maxtime = br.ReadInt32();
                char[] cVer = br.ReadChars(8);
                char[] szFileType = br.ReadChars(32);
                char[] szFirmwearName = br.ReadChars(PING_INFO_LENGTH);
                char[] szFirmwearVer = br.ReadChars(PING_INFO_LENGTH);
                char[] szAppVer = br.ReadChars(PING_INFO_LENGTH);
                char[] szControllerType = br.ReadChars(PING_INFO_LENGTH);
                char[] szFirmwearDateTime = br.ReadChars(PING_INFO_LENGTH);
                char[] szTrim = new char[2] { '\n', '\0' };
                String strVer = new String(szAppVer);
                String strName = new String(szFirmwearName);
                String strFirmwear = new String(szFirmwearVer);
                String strFileTime = new String(szFirmwearDateTime);
                String strConType = new String(szControllerType);

                app_rel_header.AppVersion = strVer.Trim(szTrim).Trim();
                app_rel_header.FirmwareName = strName.Trim(szTrim).Trim();
                app_rel_header.FirmwareVersion = strFirmwear.Trim(szTrim).Trim();
                app_rel_header.FirmwareDateTime = strFileTime.Trim(szTrim).Trim();
                app_rel_header.Flag = flag;
                app_rel_header.MaxTime = maxtime;
                app_rel_header.ControllerType = Convert.ToInt32(strConType.Trim(szTrim).Trim());
                br.Close();
                br.Dispose();
                br = null;
                fs.Close();
                fs.Dispose();
                fs = null;
                lRet = true;
            }
            catch
            {
                lRet = false;
            }

            return lRet;
        }

        public static bool OnReadRELFileHeader2(string relfile, out YB_Firmware_Rel_Header app_rel_header)
        {
            // Starts true. Only a firmware type other than "upgrade", an exception, or a file
            // without the "HDR1" mark gives false.
            bool lRet = true;
            app_rel_header = new YB_Firmware_Rel_Header();

            try
            {
                FileStream fs = new FileStream(relfile, FileMode.Open, FileAccess.Read);
                BinaryReader br = new BinaryReader(fs);
                fs.Position = 0;
                // New header layout: "HDR1", reserved, CRC, 2-char type, enabled, format, 4-char
                // version, header length, comment length. The comment starts at HEAD_LEN.
                char[] cVer = br.ReadChars(4);  // "HDR1" ,
                // For ASCII data the fields read before the seek take 4+4+4+2+1+1+4+4+4 = 28
                // bytes. The seek to HEAD_LEN skips whatever lies between them and the comment.
                if (new String(cVer).Equals("HDR1"))
                {
                    uint Reserved = br.ReadUInt32();
                    uint CRC = br.ReadUInt32();
                    char[] TypeofHDR = br.ReadChars(2);  //  "A0",

                    char Enabled = br.ReadChar();
                    char Format = br.ReadChar();
                    char[] szFileVer = br.ReadChars(4);  //1.0.0
                    uint HEAD_LEN = br.ReadUInt32();   // 56
                    uint HD_COMMENT_LEN = br.ReadUInt32();   //  62

                    br.BaseStream.Seek(HEAD_LEN, SeekOrigin.Begin);

                    // The comment holds one "key=value" per line. Substring skips the key plus one
                    // separator character.
                    char[] commentbyte = br.ReadChars((int)HD_COMMENT_LEN);
                    String commentstr = new String(commentbyte);
                    string[] commentstr_line = commentstr.Split('\n');
                    foreach (string s in commentstr_line)
                    {
                        // The tests run in order, and a line takes the first key it contains.
                        // "controllertype=17" is cut at index 14 + 1 = 15, giving "17". Lines are
                        // split on '\n' only, so with CRLF text each string value keeps a trailing
                        // '\r'; Convert.ToInt32 and Int32.Parse skip it as white space.
                        if (s.Contains("controllertype"))
                        {
                            app_rel_header.ControllerType = Convert.ToInt32(s.Substring("controllertype".Length + 1));
                        }
                        else if (s.Contains("reliedversion"))
                        {
                            app_rel_header.AppVersion = s.Substring("reliedversion".Length + 1);
                        }
                        else if (s.Contains("firmwareversion"))
                        {
                            app_rel_header.FirmwareVersion = s.Substring("firmwareversion".Length + 1);
                        }
                        else if (s.Contains("fpgaversion"))
                        {
                            app_rel_header.FPGAVersion = s.Substring("fpgaversion".Length + 1);
                        }
                        else if (s.Contains("firmwaretype"))
                        {
                            string v = s.Substring("firmwaretype".Length + 1);
                            // Any firmware type other than "upgrade" makes the result false, but
                            // the other fields are still filled in.
                            if (!v.Equals("upgrade"))
                                lRet = false;
                        }
                        else if (s.Contains("minwait"))
                        {
                            string v = s.Substring("minwait".Length + 1);
                            // A value that is not a number makes Int32.Parse throw. The catch then
                            // returns false, and the fields read so far stay filled.
                            app_rel_header.MinTime = Int32.Parse(v);

                        }
                        else if (s.Contains("maxwait"))
                        {
                            string v = s.Substring("maxwait".Length + 1);
                            app_rel_header.MaxTime = Int32.Parse(v);
                        }
                    }

                    // This format has no name or date, so the firmware version also serves as the
                    // date.
                    app_rel_header.FirmwareName = "";
                    app_rel_header.FirmwareDateTime = app_rel_header.FirmwareVersion;

                    br.Close();
                    br.Dispose();
                    br = null;
                    fs.Close();
                    fs.Dispose();
                    fs = null;
                }else
                {

                    br.Close();
                    br.Dispose();
                    br = null;
                    fs.Close();
                    fs.Dispose();
                    fs = null;
                    return false;
                }
                
            }
            catch
            {
                lRet = false;
            }

            return lRet;
        }

        public static bool OnReadSensorRELFileHeader(string relfile, out SensorFileRelHeader app_rel_header)
        {
            bool lRet = false;
            app_rel_header = new SensorFileRelHeader();

            try
            {
                FileStream fs = new FileStream(relfile, FileMode.Open, FileAccess.Read);
                BinaryReader br = new BinaryReader(fs);
                // 38-byte sensor header: 0 file type, 1 version, 2 product, 3 IC, 4–7 backup, 8–9
                // controller (ASCII), 10–17 firmware version, 18–36 date, 37 encrypt seed. A file
                // shorter than 38 bytes throws, and the method returns false.
                byte[] headerbyte = br.ReadBytes(38);
                app_rel_header.FileType = headerbyte[0];
                app_rel_header.FileVersion = headerbyte[1];
                app_rel_header.ProductType = headerbyte[2];
                app_rel_header.ICType = headerbyte[3];
                app_rel_header.Backup = new byte[4];
                Array.Copy(headerbyte, 4, app_rel_header.Backup, 0, 4);
                byte[] tempbyte1 = new byte[2];
                Array.Copy(headerbyte, 8, tempbyte1, 0, 2);
                // Two ASCII bytes; the ASCII decoder turns any byte above 0x7F into '?'. The
                // version and date strings keep any trailing NUL bytes, because nothing here trims
                // them.
                app_rel_header.ControllerType = Encoding.ASCII.GetString(tempbyte1);
                byte[] tempbyte2 = new byte[8];
                Array.Copy(headerbyte, 10, tempbyte2, 0, 8);
                app_rel_header.FirmwareVersion = Encoding.ASCII.GetString(tempbyte2);
                byte[] tempbyte3 = new byte[19];
                Array.Copy(headerbyte, 18, tempbyte3, 0, 19);
                app_rel_header.FirmwareDateTime = Encoding.ASCII.GetString(tempbyte3);
                app_rel_header.EncryptSeed = headerbyte[37];
                br.Close();
                br.Dispose();
                br = null;
                fs.Close();
                fs.Dispose();
                fs = null;
                lRet = true;
            }
            catch
            {
                lRet = false;
            }
            return lRet;
        }
        #endregion

        #region 软件相关

        #region 获取默认DDNS
        /// <summary>
        /// 获取可用的DDNS
        /// </summary>
        /// <param name="treeview"></param>
        /// <returns></returns>
        public static string Get_Default_DDNS(TreeView treeview)
        {
            // Tries screen1, screen2 and so on, restarting the whole scan after every hit until no
            // screen uses the name. Only second-level nodes whose Tag is a ScreenNode are checked.
            int nddnsiteration = 1;
            string cur_ddns = String.Format("screen{0}.ddns.example", nddnsiteration);

            if (treeview != null)
            {
                TreeNode treeviewNode;
                ScreenNode node_tag;

                bool findcurddns = true;



                // Example: with screens using screen1 and screen2, the first pass hits screen1 and
                // the second hits screen2. The third pass finds nothing, and
                // "screen3.ddns.example" is returned. A null tree returns screen1 at once.
                while (findcurddns)
                {
                    findcurddns = false;
                    for (int i = 1; i < treeview.Nodes.Count + 1; i++)
                    {
                        treeviewNode = treeview.Nodes[i - 1];
                        for (int j = 1; j < treeviewNode.Nodes.Count + 1; j++)
                        {
                            if (treeviewNode.Nodes[j - 1].Tag is ScreenNode)
                            {
                                node_tag = (ScreenNode)treeviewNode.Nodes[j - 1].Tag;

                                if (node_tag.Obj.ddns.Trim() == cur_ddns.Trim())
                                {
                                    nddnsiteration = nddnsiteration + 1;
                                    cur_ddns = String.Format("screen{0}.ddns.example", nddnsiteration);
                                    findcurddns = true;
                                    break;
                                }
                            }
                        }
                        if (findcurddns)
                        {
                            break;
                        }
                    }
                }
            }
            return cur_ddns;
        }
        #endregion

        public static CommandUtils cmdUtils = new CommandUtils();
        #region weather及拼音
        public static WeatherRenrira weatherThread = new WeatherRenrira();

		/// <summary>
		/// A single shared converter obtained from GetInstance. OnCheckVideoConvert adds files to
		/// its queue and starts it with ConvertNext.
		/// </summary>
		public static VideoConvertHelper Poem = VideoConvertHelper.GetInstance();

		/// <summary>
		/// 通信业务
		/// </summary>
        public static GlobalHelper GlobalHelprs = new GlobalHelper();

        public static IList<SystemFontsInfo> SystemFont = new List<SystemFontsInfo>();
        /// <summary>
        /// 本机
        /// </summary>
        /// 
        public static bool ThisPCIsServer = false;
        public static TLSHelper TLSUtils = new TLSHelper();
        public static RestfulHelper RestfulUtils = new RestfulHelper();
        public static ImageUtils ImgUtils = new ImageUtils();
        public static ColorfulUtils ColorfulPicUtil = new ColorfulUtils();
        
        /// <summary>
        /// OnInitalAppConfig appends to this list from Support.Language without clearing it first.
        /// </summary>
        public static IList<LanguageInfo> SupportLanguages = new List<LanguageInfo>();
        #endregion

        #region 
        public static IDictionary<string,string> RememberCommunicationPwds = new Dictionary<string, string>();
        #endregion
        #region static functions

		//USB buffer
		public static int USBBuffer = 4;

        //系统常量
        public static bool ShowScreen = false;
        #endregion

        #region Server
        /// <summary>
        /// Null until assigned. OnGetPCAdapterInfo returns early while it is null. The native
        /// callbacks, LoadXml, AddPanelPage and LoadALLPopView all need it set.
        /// </summary>
        public static LedshowYQMain MainForm = null;
        public static ScreenParamsSetForm ScreenParamsForm = null;
        #endregion
        /// <summary>
		/// 通信密码
		/// </summary>
		public static string communicationPwd;
        #endregion
    }
}
