namespace LedshowYQ2018
{
    /// <summary>
    ///按键类型枚举
    /// </summary>
    public enum KeyVal
    {
        /// <summary>
        /// Explicit values 1 and 2.
        /// </summary>
        Key_Delete = 1, Key_Ctrl = 2
    }
    #region Enums
    /// <summary>
    ///显示设备运行命令类型,EN/CN
    /// </summary>
    public enum LedCommThreadType
    {
        /// <summary>
        /// Members without explicit values are numbered from 0 in declaration order. Inserting a
        /// member shifts every later value, so new entries belong before None.
        /// </summary>
        PlayProgram, UpdateApp, CorrectSysTime, PlayBulletin, ScreenParameters, ScreenScan, SetVolume,

        /// <summary>
        /// 查询当前控制器固件版本和日期
        /// </summary>
        QueryCurFirmwareInfo,

        /// <summary>
        /// 恢复固件
        /// </summary>
        RestoreFactoryFirmware,

        DisplayParameters,  //显示参数设置
        /// <summary>
        /// 拼接扫描
        /// </summary>
        SmartScan,

        /// <summary>
        /// 控制器的亮度控制:亮度级别，控制模式，是否继续之前的亮度
        /// </summary>
        Brightness,
        ScreenSwitch,//切换显示，屏之间

        /// <summary>
        /// 设置屏的Logo图片
        /// </summary>
        SetLogo,

        ExportProject, //导出，制作程序更新包
        ScreenTurnOn,//开屏
        ScreenTurnOff,//关屏

        ReceiveCardArray_Connection, //检测接收卡是否连接
        Check_ReceiveCardList,  //查询接收卡当前Logo和版本号
        Update_ReceiveCardFirmware, //更新接收卡Logo和版本号

        //固件管理
        Check_TC_FirmwareVersion, //查询接收卡固件版本
        Update_TC_Firmware, //更新TC板卡固件
        /// <summary>
        /// 网络设置
        /// </summary>
        Set_IP_INFO, //设置TC IP监听地址
        Set_SMART_SCAN,
        /// <summary>
        /// 显示配置
        /// </summary>
        Set_SCREEN_DISP, //设置TC显示的配置
        ImportProject,  //导入XML节目文件，

        SaveToUSB,  //复制节目到USB存储

        PlaySD, //播放SD卡节目文件
        PlayUSB,    //播放USB
        SetMAC,     //设置MAC地址

        CheckMAC,   //查询当前MAC地址，只有特殊版本才支持修改MAC地址，原则上MAC地址不让修改,以免引起冲突

        ImportParameters,   //导入屏幕参数文件
        ExportParameters,   //导出屏幕参数文件

        ScreenDPARA,    //屏体参数设置

        #region 传感器

        /// <summary>
        /// 查询传感器固件版本
        /// </summary>
        QuerySensorFirmwareInfo,

        #endregion

        /// <summary>
        /// 屏幕调试模式，发送XML节目文件作为调试节目
        /// </summary>
        ScreenDebug,

        /// <summary>
        /// 更新传感器固件
        /// </summary>
        UpdateSensorFirmwareInfo,

        PlayEMMC,    //播放内存节目文件

        SearchBroadCast,//搜索广播

        ChangeIPMode,   //Dhcp模式变更

        DeleteBulletin,//删除字幕

        ParametersReadback,//参数回读

        SetBarcode,  //设置条码

        QueryProperty, //查询属性值

        #region 备份到电脑
        PlusScreen,//级联
        #endregion

        #region TCP Connect
        SetWifiScanFlag,//开始扫描附近WIFI

        GetScanWifis,//获取扫描到的WIFI

        ConnectWifiFlag,//连接WIFI

        DisconnectWifiFlag,//断开WIFI
        #endregion

        #region 透传
        SendXSerPassThrough,//屏发送串口透传命令
        #endregion

        #region AS32
        SetProperty,//修改属性值
        #endregion

        #region 设置输出类型
        SetOutputType,
        #endregion

        #region 节目锁定控制命令
        LockProgram,    //加锁节目
        UnLockProgram,  //解锁节目
        #endregion

        #region 无线参数设置
        SetAPProperty,  //设置WiFi AP参数
        #endregion

        #region 屏幕控制器状态查询
        QueryControllerStatus,
        #endregion

        #region 输出类型回读
        CheckOutputType,
        #endregion

        #region 时区服务器设置
        SetTimeZoneServAddr,
        #endregion

        #region 设置网络参数设置

        SetAPNProperty,
        #endregion

        #region 屏控制器另存为名称
        /// <summary>
        /// 另存为命令
        /// </summary>
        SaveAS,
        #endregion

        #region 字体管理 
        /// <summary>
        /// 获取已经安装字体文件列表
        /// </summary>
        QueryInstallFont,

        /// <summary>
        /// 安装字体
        /// </summary>
        InstallFont,

        /// <summary>
        /// 卸载字体
        /// </summary>
        UnInstallFont,
        #endregion

        #region 模式切换
        /// <summary>
        /// 设置工作模式
        /// </summary>
        SetWorkMode,

        /// <summary>
        /// 查询当前工作模式
        /// </summary>
        CheckWorkMode,
        #endregion

        #region 截屏
        /// <summary>
        /// 截屏命令
        /// </summary>
        GetScreenCapture,
        #endregion

        #region 传感器
        /// <summary>
        /// 传感器配置
        /// </summary>
        SensorConfig,
        /// <summary>
        /// 查询传感器配置
        /// </summary>
        QuerySensorConfig,
        #endregion
        #region 屏幕运行参数设置与查询
        /// <summary>
        /// 设置屏幕运行参数
        /// </summary>
        ResetScreenParameters,
        #endregion
        #region 节目插播命令
        PlayInsertProgram, //播放节目插播命令
        CancelPlayInsertProgram, //取消节目插播命令
        #endregion

        /// <summary>
        /// None is fixed at 99, so it stays the same when members are added before it.
        /// </summary>
        None = 99
    }



    /// <summary>
    /// 命令传输时，客户端返回的错误类型码
    /// </summary>
    public enum ERRORTYPE
    {
        /// <summary>
        /// Codes after ERR_NO count up from 0 in order, so their numbers depend on their position.
        /// New codes must be added before ERR_XSER_ERROR.
        /// </summary>
        ERR_NO = 0,			/**< 没有错误 */
        ERR_OUTOFGROUP,		/**< 非法数据 */
        ERR_NOCMD,			/**< 没有指定的处理 */
        ERR_BUSY,			/**< 系统忙 */
        ERR_MEMORYVOLUME,	/**< 空间不足 */
        ERR_CHECKSUM,		/**< 校验和出错 */
        ERR_FILENOTEXIST,	/**< 指定的文件不存在 */
        ERR_FLASH,			/**< FLASH操作出错 */

        ERR_FILE_DOWNLOAD,	/**< 文件未下载完成 */
        ERR_FILE_NAME,		/**< 文件名出错 */
        ERR_FILE_TYPE,		/**< 文件类型出错 */
        ERR_FILE_CRC16,		/**< 文件CRC16出错 */

        ERR_FONT_NOT_EXIST,	/**< 字体不存在 */

        ERR_FIRMWARE_TYPE,	/**< 固件类型不匹配 */

        ERR_DATE_TIME_FORMAT, /**< 日期时间格式错误 */

        ERR_FILE_EXIST,			/**< 文件存在 */
        ERR_FILE_BLOCK_NUM,	/**< 文件块号不正确，比如顺序不对 */

        ERR_CONTROLLER_TYPE,	/**< 设备类型信息错误 */
        ERR_SCREEN_PARA,		/**< 屏幕信息，不与硬件匹配 */
        ERR_CONTROLLER_ID,		/**< 设备标识问题 */

        ERR_USER_SECRET,	/**< 旧密码不正确（对于升级固件来说） */
        ERR_OLD_SECRET,		/**< 旧的加密方式（对于删除文件时） */
        ERR_PHY1_NO_SECRET, /**< 物理1接口没有授权加密 */
        ERR_PHY_USE_SECTET,	/**< 物理1已经被授权给其他设备了 */

        ERR_FILE_READ, /**< 文件不能读取 */

        ERR_XML_TOP, /**< XML 根节点不对 */

        ERR_DIR_NULL, /**< 路径为空 */
        ERR_DIR_MK, /**< 路径创建失败 */
        ERR_DIR_NOT_EXIST, /**< 路径不存在 */
        ERR_NOHEAD, /**< 文件头不对，可能是下载的文件时出错 */

        ERR_DISK_NAME, /**< 磁盘名称不对 */
        ERR_DISK_NOT_EXIST, /**< 磁盘不存在 */

        ERR_OPEN_FILE, /**< 打开文件失败 */
        ERR_FILE_SEEK, /**<  文件定位到指定位置出错 */

        ERR_CMD_UNFINISHED, /**< 命令没有执行完毕，仅仅是状态查询使用 */

        ERR_CMD_DBG, /**< 调试命令信息错误 */

        ERR_CMD_NOT_SUPPORT, /**< 不支持的命令 */

        ERR_PERMISSIONS, /**< 没有权限进行某操作 */
        ERR_UNLAWFUL_OPERATION, /**<非法操作*/
        ERR_NO_RTC_CHIP, /**<无时钟芯片*/

        ERR_APP_NUM, /**<应用程序响应错误*/
        ERR_APP_NOT_EXIST , /**<文件不存在*/
        ERR_APP_EXIST, /**<文件已经存在*/

        ERR_CMD_BUSY,/**<命令执行中(状态查询使用)，命令执行，下载完成之前发送删除文件相关的命令*/

        ERR_NO_LIST_PLAYING, /**没有播放列表播放中*/
        ERR_NO_PROGRAM_PLAYING, /**没有节目播放中*/

        ERR_APP_PATH,   /**< 文件路径不合法 */
        ERR_MEMRY_USEOUT,   /**< 内存已经满*/

        ERR_FTP_IP,     /**< 缺少FTPIP地址*/

        ERR_USER_EXIST, /**< 用户已经存在*/
        ERR_NOT_LOGIN, /**< 用户没有登录*/
        ERR_USER_NOT_EXIST, /**< 用户不存在*/
        ERR_USER_PASSWORD, /**< 用户密码错误*/
        ERR_USER_ALREADY_LOGIN, /**< 用户已经登录*/
        ERR_PASSWORD_INCONSISTENT, /**< 两次新密码不一致 */

        ERR_USER_NUM_MAX, /**< 用户个数达到最大*/
        ERR_USER_NAME_NULL, /**< 用户名为空*/

        ERR_LOG_MODE,  /**< 日志模式错误 */

        ERR_READ_DIR, /**< 读取目录内容错误 */

        ERR_IP_FORMAT, /**< IP地址格式错误 */

        ERR_NULL_TARGET, /**< 目的磁盘为空 */
        ERR_NULL_PATH, /**< 源目录为空 */

        ERR_NULL_USER, /**< 用户名为空 */
        ERR_NULL_IP, /**< IP地址为空 */

        ERR_FONT_FORMAT, /**< 格式不被支持的字体 */

        ERR_PROPERTY_NOT_EXIST, /**< 器件属性不存在*/
        ERR_PROPERTY_READONLY, /**< 器件属性只读*/

        /// <summary>
        /// Set explicitly to 253, which makes ERR_OTHER 254.
        /// </summary>
        ERR_XSER_ERROR = 253, //数据层出错，如校验……

        ERR_OTHER, /**< 其它错误 */
    }


    /// <summary>
    /// 播放设备存储类型枚举
    /// </summary>
    public enum LedCardStorageMedia
    {
        /// <summary>
        /// Both storage enums share values 0 to 2; only the network one adds EMMC as 3.
        /// </summary>
        Flash = 0,
        SD = 1,
        USB = 2,
    }
    /// <summary>
    /// 播放设备存储类型枚举
    /// </summary>
    public enum LedNetStorageMedia
    {
        Flash = 0,
        SD = 1,
        USB = 2,
        EMMC = 3
    }
    #endregion
    /// <summary>
    ///程序的导出类型枚举
    /// </summary>
    public enum ImportExportStyle
    {
        /// <summary>
        /// The values are explicit, so reordering the members does not change stored numbers.
        /// </summary>
        OnlyProgramFile = 0,
        OnlyScreenParam = 1,
        All = 2
    }

    /// <summary>
    /// 视频转码信息
    /// </summary>
    public struct EncodeConvetInfo
    {
        /// <summary>
        /// Holds the parameters for a video and audio conversion job; it has no marshalling layout,
        /// so it is used only in managed code.
        /// </summary>
        public string apppath;
        public string srcname;
        public string dstname;

        public int Video_copy;
        public int Video_w;
        public int Video_h;
        public int Video_codec;
        public int Video_bitrate;
        public int Video_FPS;
        public int Video_Size;
        public int Video_AspectRatio;
        public int Video_Strecth;
        public int Video_Container;
        public int Audio_copy;
        public int Audio_codec;
        public int Audio_bitrate;
        public int Audio_Channels;
        public int Audio_SampleRate;
    }
}
