/*
 * Holds the application's settings as public fields whose initializers are the values a fresh
 * instance carries: network and server endpoints, sensor toggles, certificates, media conversion,
 * time sync, design canvas, playback schedule and dial-up values. The type has no methods,
 * properties or checks, so every range or format rule on these values rests with the code that
 * reads or writes them. Startup reads LanguageType, CertificationUser and FirstRun through
 * GobalData.AppSoftConfigInfo, and only after GobalData.OnInitConfigSettingsXmlDoc has loaded the
 * configuration.
 */
using LedshowYQ.Language;
using System;
using System.Drawing;

namespace LedshowYQ.Settings
{
    /// <summary>
    /// All members are plain instance fields rather than properties, so callers change them
    /// directly and no change notification exists.
    /// </summary>
    public class YBAppSoftConfigSettings
    {
        public String ProjectName = "p_1";
        public bool LockState = false;
        /// <summary>
        /// Startup turns this value into its description string, and a description of "auto" makes
        /// it detect the system language through MUI.YB_Get_Language_Type instead.
        /// </summary>
        public LanguageTypeEnum LanguageType = LanguageTypeEnum.Auto;
        /// <summary>
        /// When true, Startup shows LoginForm before the main window, and cancelling that dialog
        /// kills the process at once.
        /// </summary>
        public bool CertificationUser = false;
        public String SDCard_Root = "sd";
        public int UDisk_Mode = 1;
        public String DefIP = "192.168.0.199";
        public String Server_IP = "192.168.2.100";
        public String ServerSecondIP = "192.168.1.100";
        public int Server_Port = 8001;
        public int ServerSecondPort = 8401;
        public int Server_PC_Port = 8009;
        public String WebServerIP = "203.0.113.10";
        public String InternationalWebServerIP = "203.0.113.20";
        public String CustomWebServerIP = "";
        /// <summary>
        /// The default of -1 lies outside the 0 to 65535 TCP port range, so it is not a usable port
        /// until it is set, just as CustomWebServerIP starts empty.
        /// </summary>
        public int CustomWebServerPort = -1;

        public bool LocalPCISFTPServer = true;
        public String ServerPCFTPIP = "127.0.0.1";

        public int WebServerPort = 3800;
        public int WebSecondServerPort = 3802;
        public String WebServerFtpIP = "203.0.113.10";
        public int WebServerFtpPort = 2121;
        public String InternationalWebServerFtpIP = "203.0.113.20";
        public int InternationalWebServerFtpPort = 2121;

        public int SecondTCP = 80;
        public String SecondLoginUser = "guest";
        public String SecondLoginPwd = "guest";


        public String VAN_Svr_IP = "192.168.2.100";
        public int VAN_Svr_Port = 8000;
        public String VAN_UserName = "vanuser";
        public String VAN_PassWord = "123456";
        public int VAN_MappingPort = 11111;

        public int TaskTimeId = 0;

        /// <summary>
        /// All six sensor flags in this group start false, so a new configuration enables none of
        /// these sensor kinds.
        /// </summary>
        public bool Sensor_Temperature = false;
        public bool Sensor_Humidity = false;
        public bool Sensor_Noise = false;
        public bool Sensor_GeneralSensor = false;
        public bool Sensor_WaterSensor = false;
        public bool Sensor_LiquidSensor = false;

        public int VideoIsCopy = 0;
        /// <summary>
        /// MaterialCertificate and CommunicationCeritificate each pair an on/off switch with a file
        /// path and a password, and all of these start off or empty.
        /// </summary>
        public bool MaterialCertificate = false;
        public String MaterialCeritificatePath = "";
        public String MaterialCeritificatePwd = "";

        public bool CommunicationCeritificate = false;
        public String CommunicationCeritificatePath = "";
        public String CommunicationCeritificatePwd = "";

        /// <summary>
        /// Starts true. Startup's failure path sets it to false in memory just before it hands over
        /// to the watchdog.
        /// </summary>
        public bool FirstRun = true;

        /// <summary>
        /// 转码后得视频声音
        /// </summary>
        public int VideoVolume = 100;
        /// <summary>
        /// 强制使用MPEG-1转换
        /// </summary>
        public bool ForceVideoTranscoding = true;
        /// <summary>
        /// 音频转换
        /// </summary>
        public bool AudioConvert = true;
        /// <summary>
        /// 天气为空是否发送
        /// </summary>
        public bool WeatherNoneIsSend = true;

        /// <summary>
        /// 自动校准
        /// </summary>
        public bool AutoTiming = false;
        /// <summary>
        /// 时区选择
        /// </summary>
        public int TimezoneIndex = 0;
        /// <summary>
        /// 时区选择
        /// </summary>
        public string TimezoneStr = "(UTC+08:00) 北京，重庆，香港特别行政区，乌鲁木齐";
        /// <summary>
        /// 时区偏移
        /// </summary>
        public double Timezone = 4444;
        /// <summary>
        /// 自定义服务器
        /// </summary>
        public bool Customizing = false;
        /// <summary>
        /// 服务器地址
        /// </summary>
        public string TimezoneSerAddr = "120.25.115.20,202.112.29.82,ntp.aliyun.com,pool.ntp.org";
        /// <summary>
        /// 图片最大绘制尺寸
        /// </summary>
        public Int32 MaxPicWidth = 4096;
        /// <summary>
        /// 图片最大绘制尺寸
        /// </summary>
        public Int32 MaxPicHeight = 4096;
        /// <summary>
        /// 软件主版本号
        /// </summary>
        public String MainVersion = "16080101";
        /// <summary>
        /// 上一次的软件版本
        /// </summary>
        public String MainNewVersion = "16112901";
        /// <summary>
        /// 能够编辑的字幕窗体位置
        /// </summary>
        public int SubtitleShowEditFormX = 8;
        /// <summary>
        /// Together with SubtitleShowEditFormX this gives the starting position of the editable
        /// subtitle window, 8 on each axis by default.
        /// </summary>
        public int SubtitleShowEditFormY = 8;


        #region 分时播放对应的屏幕参数
        /// <summary>
        /// 是否分时综合显示
        /// </summary>
        public Boolean SynchronousDisplay = false;
        /// <summary>
        /// 分时综合的开始时间
        /// </summary>
        public String SynchronousStartTime = "00:00:00";
        /// <summary>
        /// 分时综合的结束时间
        /// </summary>
        public String SynchronousEndTime = "23:59:59";

        /// <summary>
        /// 低配电脑预览模式
        /// </summary>
        public bool LowPCPreview = false;
        #endregion
        #region 定义设计图当前的选中模式窗体的大小位置信息和背景以及与之对应的数据

        /// <summary>
        /// 节目的左坐标位置
        /// </summary>
        public int YB_DesignForm_Left = 80;
        /// <summary>
        /// 节目的上坐标位置
        /// </summary>
        public int YB_DesignForm_Top = 120;
        /// <summary>
        /// 节目的宽度
        /// </summary>
        public int YB_DesignForm_Width = 800;
        /// <summary>
        /// 节目的高度
        /// </summary>
        public int YB_DesignForm_Height = 200;
        /// <summary>
        /// 节目的是否大于屏幕大小
        /// </summary>
        public bool YB_DesignForm_AutoSize = false;
        /// <summary>
        /// 节目的背景图片
        /// </summary>
        public string YB_DesignForm_BackgroundImage = "";
        /// <summary>
        /// 节目的背景颜色
        /// </summary>
        public Color YB_DesignForm_BackColor = Color.Black;
        /// <summary>
        /// 设计窗口背景图片显示类型
        /// </summary>
        public int YB_DesignForm_BackgroudImage_DisplayStyle = 1;
        /// <summary>
        /// 背景图片是否可见
        /// </summary>
        public bool YB_DesignForm_BackgroudImage_Visible = true;
        /// <summary>
        /// 是否显示网格
        /// </summary>
        public bool YB_DesignForm_Grid_Visable = true;
        /// <summary>
        /// 网格颜色
        /// </summary>
        public Color YB_DesignForm_Grid_Color = System.Drawing.Color.Green;

        #endregion

        //定时计划的一些参数
        public int play_mode = 1;
        /// <summary>
        /// Together with play_mode and play_time this gives the default schedule counts, 1, 60 and
        /// 1. Each restriction group below pairs an *_enable flag, false by default, with its own
        /// bounds.
        /// </summary>
        public int play_second = 60;
        public int play_time = 1;
        public bool playaging_enable = false;
        /// <summary>
        /// Kept as yyyy-MM-dd text rather than DateTime, so parsing and comparing fall to whichever
        /// code reads these values. The two defaults lie far apart.
        /// </summary>
        public string aging_start_time ="1900-01-01";
        public string aging_stop_time ="2100-12-30";
        public bool playperiod_enable = false;
        /// <summary>
        /// Kept as HH:mm:ss text. The defaults cover a whole day, the same span as
        /// SynchronousStartTime and SynchronousEndTime.
        /// </summary>
        public string period_ontime ="00:00:00";
        public string period_offtime = "23:59:59";
        public int priority = 0;
        /// <summary>
        /// playweek_enable and play_week start false and 0, while all seven weekday flags below
        /// start true.
        /// </summary>
        public bool playweek_enable = false;
        public int play_week = 0;
        public bool week_monday = true;
        public bool week_tuesday = true;
        public bool week_wednesday = true;
        public bool week_thursday = true;
        public bool week_friday = true;
        public bool week_saturday = true;
        public bool week_sunday = true;

        //ppp解拨号参数
        public string ppp_apn ="cmnet";
        /// <summary>
        /// The PPP dial-up user name, password and dial number, kept as plain strings next to
        /// ppp_apn.
        /// </summary>
        public string ppp_username = "CARD";
        public string ppp_password = "CARD";
        public string ppp_number = "*99#";
    }
}
