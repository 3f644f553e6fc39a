/*
 * Wraps editor data objects in tree nodes and holds one display's settings. SensorNode is a leaf
 * around a SensorType. ProgramInfoNode is a container around a ProgramInfo: every child it adds or
 * removes in the tree is mirrored into the program's Items list, so both lists change together.
 * Each node also stores its wrapped object as DataType, which is how a parent node finds the data
 * to add or remove. ProgramInfoNode.Clone deep-copies a node through binary serialization, which
 * is why the types are marked Serializable. ScreenInfo is a plain serializable record of
 * communication, brightness and power-schedule settings, with default values.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Alrerel.Xml;
using System.Collections;
using LedshowYQ;

namespace LedshowYQ.Model
{
    /// <summary>
    /// A leaf node: CanAddChild is false, and deleting and editing are allowed. Name, DisplayName
    /// and ToString all read Obj.name when called, so renaming the wrapped SensorType renames the
    /// node.
    /// </summary>
    [Serializable]
    public class SensorNode : AbstractTreeNode
    {
        /// <summary>
        /// SensorType.physicalType of the weather sensors.
        /// </summary>
        public enum SensorPhysical
        {
            WindSpeed = 7,
            WindDirection = 8,
            AtmosphericPressure = 9,
            PM2_5 = 10,
            PM10 = 11
        }

        private SensorType sensorType;
        /// <summary>
        /// Every name getter dereferences this, so a node whose Obj is null throws
        /// NullReferenceException on Name, DisplayName or ToString.
        /// </summary>
        internal SensorType Obj
        {
            get { return this.sensorType; }
            set { this.sensorType = value; }
        }

        /// <summary>
        /// Only the getter is overridden. The constructor's assignment goes through the inherited
        /// setter, but reads always return the live Obj.name.
        /// </summary>
        public override string Name
        {
            get
            {
                return this.Obj.name;
            }
        }

        public override string DisplayName
        {
            get
            {
                return this.Obj.name;
            }
        }
        /// <summary>
        /// Selecting a sensor selects the node itself rather than passing selection to a parent or
        /// child.
        /// </summary>
        public override AbstractTreeNode SelectedNode
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Unlike ProgramInfoNode, no data list is updated here; the call is passed straight to the
        /// base.
        /// </summary>
        public override void AddChildNode(AbstractTreeNode node)
        {
            base.AddChildNode(node);
        }
        /// <summary>
        /// First removes the tree child, then removes this node's own SensorType from the
        /// ProgramType carried by that child's parent.
        /// </summary>
        public override void RemoveChildNode(AbstractTreeNode node)
        {
            this.Children.Remove(node);
            SensorType sensor = this.Obj;
            // The node's parent must carry a ProgramType. Otherwise this cast throws
            // InvalidCastException after the tree child has already been removed, leaving the
            // tree and the data out of step.
            ProgramType program = (ProgramType)node.Parent.DataType;
            program.Items.Remove(sensor);
        }

        

        public override string ToString()
        {
            return this.Obj.name;
        }

        /// <summary>
        /// Chains to the other constructor with a new SensorType, so Obj is never null on this
        /// path.
        /// </summary>
        public SensorNode()
            : this(new SensorType())
        {

        }
        public SensorNode(SensorType pt)
        {
            this.Obj = pt;
            this.CanAddChild = false;
            this.CanDeleteNode = true;
            this.CanEditNode = true;
            this.Icon = "";
            // These two writes go to the inherited setters; the overridden getters still report
            // Obj.name.
            this.DisplayName = this.Obj.name;
            this.Name = this.Obj.name;
            // DataType is the same instance as Obj, so a parent that removes by DataType removes
            // this exact SensorType.
            this.DataType = pt;
        }
    }
    /// <summary>
    /// A container node whose children are program items. Unlike SensorNode, its add and remove
    /// methods keep ProgramInfo.Items in step with Children.
    /// </summary>
    [Serializable]
    public class ProgramInfoNode : AbstractTreeNode,System.ICloneable
    {
        private ProgramInfo programInfo;
        internal ProgramInfo Obj
        {
            get { return this.programInfo; }
            set { this.programInfo = value; }
        }

        public override string Name
        {
            get
            {
                return this.Obj.name;
            }
        }

        public override string DisplayName
        {
            get
            {
                return this.Obj.name;
            }
        }
        public override AbstractTreeNode SelectedNode
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Adds the tree child first, then appends the child's DataType to Items. Items must
        /// already exist: the parameterless constructor creates it, while the other constructor
        /// relies on the passed ProgramInfo having one.
        /// </summary>
        public override void AddChildNode(AbstractTreeNode node)
        {
            this.Children.Add(node);
            ProgramInfo program = this.Obj;
            program.Items.Add(node.DataType);
        }

        /// <summary>
        /// Removes the child's DataType object from Items, so the program loses the same object the
        /// tree child carried.
        /// </summary>
        public override void RemoveChildNode(AbstractTreeNode node)
        {
            this.Children.Remove(node);
            ProgramInfo program = this.Obj;
            program.Items.Remove(node.DataType);
        }
        

        public override string ToString()
        {
            return this.Obj.name;
        }

        /// <summary>
        /// Builds a new ProgramInfo with fixed defaults, a width of 128 and a height of 96, and an
        /// empty Items list, so AddChildNode can append straight away.
        /// </summary>
        public ProgramInfoNode()
        {
            this.Obj = new ProgramInfo();
            this.Obj.name = "节目1";
            this.Obj.bg_color = "0xff000000";
            this.Obj.bg_pic = "";
            this.Obj.DeviceType = "0x0358";
            this.Obj.h = 96;
            this.Obj.level = 10;
            this.Obj.version = "2";
            this.Obj.w = 128;
            this.Obj.wild_card = "??58";
            this.Obj.Items = new List<Object>();
            this.CanAddChild = true;
            this.CanDeleteNode = true;
            this.CanEditNode = true;
            this.Icon = "";
            this.DisplayName = this.Obj.name;
            this.Name = this.Obj.name;
            this.DataType = this.Obj;
        }
        /// <summary>
        /// Wraps an existing ProgramInfo as is, applying no defaults. Its name and Items come from
        /// the caller.
        /// </summary>
        public ProgramInfoNode(ProgramInfo pt)
        {
            this.Obj = pt;
            this.CanAddChild = true;
            this.CanDeleteNode = true;
            this.CanEditNode = true;
            this.Icon = "";
            this.DisplayName = pt.name;
            this.Name = pt.name;
            this.DataType = pt;
        }
        /// <summary>
        /// Makes a deep copy: everything reachable through this node's serialized fields, including
        /// Obj and its Items, is written and read back, so the result shares no such objects with
        /// the original. Any reachable type not marked Serializable makes Serialize throw
        /// SerializationException.
        /// </summary>
        public object Clone()
        {
            using (System.IO.Stream objectStream = new System.IO.MemoryStream())
            {
                System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                formatter.Serialize(objectStream, this);
                // Serialize leaves the stream position at the end; without rewinding, Deserialize
                // would start reading past the data and fail.
                objectStream.Seek(0, System.IO.SeekOrigin.Begin);
                return (ProgramInfoNode)formatter.Deserialize(objectStream);
            }
        }
    }

    /// <summary>
    /// A serializable settings record for one display. Every field is public and takes its default
    /// from a field initializer; the constructor only creates the program list.
    /// </summary>
    [Serializable]
    public class ScreenInfo 
    {
        /// <summary>
        /// Starts as an empty list, created in the constructor.
        /// </summary>
        public IList<ProgramInfo> programs;
        //通信方式
        #region 通信方式
        /// <summary>
        /// 组guid
        /// </summary>
        public string group_csGuid;
        /// <summary>
        /// 组名称
        /// </summary>
        public string group_name;

        /// <summary>
        /// 显示屏guid
        /// </summary>
        public string csGuid;
        public System.UInt32 dwhand;
        //文件
        public string soft_name = "screen";
        public string soft_place = "";  //存储路径
        //screen
        public Int32 soft_locked = 0;//锁屏
        public Int32 soft_checked = 0;
        public Int32 soft_Left=0;        //用于记录外置显示窗体位置
        public Int32 soft_top=0;
        public Int32 soft_width=0;     
        public Int32 soft_height=0;
        public int m_width = 16;	    //横向模组数
        public int m_height = 8;	    //纵向模组数
        public bool soft_fix_to_window = true; //软屏是否适应窗口大小
        public double soft_zoom_times = 1.0f; //如果软屏不是充满窗口，其值为缩放比
        public string soft_backcolor = "0xff000000";
        public string soft_backmage_path="";
        public bool soft_backimage_visable=false;
        public bool soft_grid_visable=false;
        public string soft_grid_color = "0xffffff";
        public int device_type = 0;//卡类型
        public int relay = 0;//级联模式
        public string board_addr = "769";
        public string addr_type = "1543";
        public string device_name = "BX-YQ1";
        /// <summary>
        /// Stored as an int converted from the enum, so code reading it must convert back to
        /// LedCardStorageMedia to compare.
        /// </summary>
        public int Storage = Convert.ToInt32(LedCardStorageMedia.Flash);//存储器，默认flash
        /// <summary>
        /// Field initializers run for each new instance, so every constructed ScreenInfo calls
        /// GobalData.AutoGetUserMAC and appends its result to the fixed "00-FF-FE" prefix.
        /// </summary>
        public string mac = "00-FF-FE" + GobalData.AutoGetUserMAC();
        public int network_mode = 0;	//网络模式，0表示静态IP，1表示DHCP（仅对以太网和无线有效）
        public string ip = "192.168.0.199";            //IP地址（仅对以太网和无线有效）        
        public Int32 tcp_port = 5005;        //TCP端口（仅对以太网和无线有效）        
        public string seq_id = "C00000001";   //接收卡序列号    
        public string barcode = "1234567890";//出厂条码
        public string alias = "BX-YQ-Test1"; //显示屏花名，用于方便管理
        public string van_svrIp = "203.0.113.177";//VAN服务器的IP地址（仅对OSM有用）
        public Int32 van_svrPort = 8000;//VAN服务器的UDP端口号（仅对OSM有用）
        public string van_user = "test";//VAN服务器登陆的用户名（仅对OSM有用）
        public string van_pwd = "123456";//VAN服务器登陆的密码（仅对OSM有用）
        public string van_ip = "192.168.100.100";//该显示屏在VAN服务器上的设备地址码（仅对OSM有用）
        public string network_id = "NET_00000001";//网络ID号，此参数与FTP服务器传送有关。
        public Int32 udp_port = 5007;//通讯端口
        public Int32 ftp_port = 21;//FTP端口
        public string scan_path = "";
        public string receivecard_path = "";

        public Int32 old_device_type = 0;//动态品牌控制系统用，预制旧的控制系统型号
        public int old_soft_width = 0;
        public int old_soft_height = 0;
        public string ftp_ip = "192.168.0.199";//FTP IP
        public string remote_ftp_dir = "NET_00000001";//FTP远程路径
        public string subnetmask = "255.255.255.0";//子网掩码，用于静态IP模式
        public string gateway = "192.168.0.1";//网关，用于静态IP模式
        public string server_ip = "192.168.0.100";//服务器IP，用于静态IP模式
        public Int32 server_port = 8000;//服务器端口，用于静态IP模式
        public Int32 heartbeat_interval = 20;//心跳间隔秒数，用于静态IP模式
        public string user = "guest";//用户名，用于静态IP模式
        public string pwd = "guest";//密码，用于静态IP模式
        public string ddns = "";//保留字符串，预留
        public Int32 volume = 50;//音量

        public int light_mode = 0;//亮度模式，0-手动，1-时间段
        /// <summary>
        /// 0xFF is 255, the top of the 0-255 range given for these four levels.
        /// </summary>
        public int light_1 = 0xFF;//时间段遮光等级1 ，0-255
        public int light_2 = 0xFF;//时间段遮光等级2 ，0-255
        public int light_3 = 0xFF;//时间段遮光等级3 ，0-255
        public int light_4 = 0xFF;//时间段遮光等级4 ，0-255

        /// <summary>
        /// Together with the minute fields below, the four default time points are 00:00, 06:00,
        /// 12:00 and 16:00.
        /// </summary>
        public int light_time_hour_1 = 0;//时间段 时间1 ，单位 小时 00-24
        public int light_time_hour_2 = 6;//时间段 时间2 ，单位 小时 00-24
        public int light_time_hour_3 = 12;//时间段 时间3 ，单位 小时 00-24
        public int light_time_hour_4 = 16;//时间段 时间4 ，单位 小时 00-24

        public int light_time_minute_1 = 0; //时间段 时间1 ，单位 分钟 00-60
        public int light_time_minute_2 = 0; //时间段 时间2 ，单位 分钟 00-60
        public int light_time_minute_3 = 0; //时间段 时间3 ，单位 分钟 00-60
        public int light_time_minute_4 = 0; //时间段 时间4 ，单位 分钟 00-60

        public bool light_enable_time_1 = true;//允许调节时间1
        public bool light_enable_time_2 = true;//允许调节时间2
        public bool light_enable_time_3 = true;//允许调节时间3
        public bool light_enable_time_4 = true;//允许调节时间4

        public int light_manual = 255;//手动遮光等级
        public int light_auto_mode = 0;//亮度自动调整方式

        /// <summary>
        /// The sixteen defaults rise step by step from 10 to 40000, one per ambient-light band
        /// listed in the comments.
        /// </summary>
        public int light_auto_value1 = 10;//亮度自动调整 环境光照的取值 ，预设0-80
        public int light_auto_value2 = 24;	    //亮度自动调整 环境光照的取值 ，预设81-160
        public int light_auto_value3 = 60;	    //亮度自动调整 环境光照的取值 ，预设161-240
        public int light_auto_value4 = 148;	    //亮度自动调整 环境光照的取值 ，预设241-320
        public int light_auto_value5 = 280;	    //亮度自动调整 环境光照的取值 ，预设321-400
        public int light_auto_value6 = 437;	    //亮度自动调整 环境光照的取值 ，预设401-480
        public int light_auto_value7 = 550;	    //亮度自动调整 环境光照的取值 ，预设481-560
        public int light_auto_value8 = 693;	    //亮度自动调整 环境光照的取值 ，预设561-640
        public int light_auto_value9 = 873;	    //亮度自动调整 环境光照的取值 ，预设641-720
        public int light_auto_value10 = 1100;	//亮度自动调整 环境光照的取值 ，预设721-800
        public int light_auto_value11 = 1793;	//亮度自动调整 环境光照的取值 ，预设801-1600
        public int light_auto_value12 = 3336;	//亮度自动调整 环境光照的取值 ，预设1601-3200
        public int light_auto_value13 = 6207;	//亮度自动调整 环境光照的取值 ，预设3201-6400
        public int light_auto_value14 = 11551;	//亮度自动调整 环境光照的取值 ，预设6401-12800
        public int light_auto_value15 = 21495;	//亮度自动调整 环境光照的取值 ，预设12801-25600
        public int light_auto_value16 = 40000;	//亮度自动调整 环境光照的取值 ，预设25601或者更多
        public string fontlib = "";//初始字库
        /// <summary>
        /// Defaults to false, so the power-on schedule below starts switched off.
        /// </summary>
        public Boolean display_enable = false;//自动关开机功能，是否允许开机


        /// <summary>
        /// Times are kept as "HH:mm:ss" strings. The four default windows cover 00:00:01 to
        /// 07:59:59 in two-hour slices.
        /// </summary>
        public string display_starttime_1 = "00:00:01";//开机1起始时间
        public string display_endtime_1 = "01:59:59";//开机1结束时间
        public string display_starttime_2 = "02:00:01";//开机2起始时间
        public string display_endtime_2 = "03:59:59";//开机2结束时间
        public string display_starttime_3 = "04:00:01";//开机3起始时间
        public string display_endtime_3 = "05:59:59";//开机3结束时间
        public string display_starttime_4 = "06:00:01";//开机4起始时间
        public string display_endtime_4 = "07:59:59";//开机4结束时间

        /// <summary>
        /// All four windows default to disabled, so the default times have no effect until a window
        /// is enabled.
        /// </summary>
        public bool display_enable_time_1 = false;//允许开机时间段1
        public bool display_enable_time_2 = false;//允许开机时间段2
        public bool display_enable_time_3 = false;//允许开机时间段3
        public bool display_enable_time_4 = false;//允许开机时间段4


        /// <summary>
        /// A new screen starts in the not-sent state.
        /// </summary>
        public GobalData.SendStatus sendstatus = GobalData.SendStatus.Send_No_Send;

        /// <summary>
        /// 无敌云目的地址
        /// </summary>
        public Int16 DstAddr = 0;
        /// <summary>
        /// 无敌云源地址
        /// </summary>
        public Int16 SrcAddr = 0;
        /// <summary>
        /// 协议版本号
        /// </summary>
        public byte ProtocolVer = 0x05;
        /// <summary>
        /// 协议类型
        /// </summary>
        public byte ProtocolType = 0x02;
        /// <summary>
        /// 加密类型
        /// </summary>
        public byte EncryptionType = 0x96;
        /// <summary>
        /// 秘密属性
        /// </summary>
        public byte[] Secret = new byte[6];
        #endregion
        //公告
        /// <summary>
        /// 公告
        /// </summary>
        public RootBulletin Bulletins = new RootBulletin();
        /// <summary>
        /// 声音
        /// </summary>
        public RootAudio Audios = new RootAudio();

        /// <summary>
        /// Only programs is set here; Bulletins, Audios, Secret and every other field get their
        /// values from field initializers, which run before this body.
        /// </summary>
        public ScreenInfo()
        {
            programs = new List<ProgramInfo>();
        }
    }
 
}
