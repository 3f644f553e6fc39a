namespace LedshowYQ
{
    /// <summary>
    /// Values count up by one from ERR_NO = 0, so the hex in each comment holds only while no
    /// member is inserted, removed or reordered.
    /// </summary>
    public enum ERRORTYPE
     {
        ERR_NO = 0,
        /// <summary>
        /// ERR_OUTOFGROUP is 1; each following member is one more, up to ERR_PROPERTY_READONLY at
        /// 0x42.
        /// </summary>
        ERR_OUTOFGROUP,//0x01,//包组号超过范围 
        ERR_NOCMD,//0x02,//命令号错误
        ERR_BUSY,//0x03,//系统忙（上次命令未执行完）
        ERR_MEMORYVOLUME,//0x04,//内存不足
        ERR_CHECKSUM,//0x05,  //校验值错误
         ERR_FILENOTEXIST,//0x06,
        ERR_FLASH,//0x07,   //表示写数据到FLASH时失败！ 
        ERR_FILE_DOWNLOAD,//0x08,//表示文件下载失败
         ERR_FILE_NAME,//0x09,//文件名错误 
        ERR_FILE_TYPE,//0x0A,//文件类型错误 
        ERR_FILE_CRC16,//0x0B, //文件CRC 32校验错误
        ERR_FONT_NOT_EXIST,//0x0C,//字体不存在 
        ERR_FIRMWARE_TYPE,//0x0D,//固件类型错误
        ERR_DATE_TIME_FORMAT,//0x0E,//日期格式错误 
        ERR_FILE_EXIST,//0x0F,//文件已存在
         ERR_FILE_BLOCK_NUM,//0x10,//文件块号错误
         ERR_CONTROLLER_TYPE,//0x11,//控制器型号错误
         ERR_SCREEN_PARA,//0x12,//屏幕参数错误
         ERR_CONTROLLER_ID,//0x13,//控制器ID错误
         ERR_USER_SECRET,//0x14,//用户密码错误
        ERR_OLD_SECRET,//0x15,//旧密码错误
        ERR_PHY1_NO_SECRET,//0x16,//未用单点版本密码构造协议的IP
        ERR_PHY_USE_SECTET,//0x17,//不可以用物理口1的密码
        ERR_FILE_READ,//0x18,//文件读取失败
         ERR_XML_TOP,//0x19,//XML格式错误
        ERR_DIR_NULL,//0x1A,//创建文件夹目录无效 
        ERR_DIR_MK,//0x1B,//文件系统创建文件夹时错误 
        ERR_DIR_NOT_EXIST,//0x1C,//目录不存在
        ERR_NOHEAD,//0x1D,//没有包头
        ERR_DISK_NAME,//0x1E,//磁盘名称错误
        ERR_DISK_NOT_EXIST,//0x1F,//磁盘不存在
        ERR_OPEN_FILE,//0x20,//打开文件时错误 
        ERR_FILE_SEEK,//0x21,//定位文件指针时错误
         ERR_CMD_UNFINISHED,//0x22,//查询命令状态,命令执行未完成
         ERR_CMD_DBG,//0x23,//查询命令状态,命令为调试用命令
         ERR_CMD_NOT_SUPPORT,//0x24,//查询命令状态,命令不支持
         ERR_PERMISSIONS,//0x25,//固件权限不够
         ERR_UNLAWFUL_OPERATION,//0x26,//当前运行模式为正常模式，不允许修改和正常模式冲突的属性
         ERR_NO_RTC_CHIP,//0x27,//没有RTC芯片
         ERR_APP_NUM,//0x28,//节目数量错误
         ERR_APP_NOT_EXIST,//0x29,//节目不存在
         ERR_APP_EXIST,//0x2A,//节目已经存在
         ERR_CMD_BUSY,//0x2B,//接口卡繁忙
         ERR_NO_LIST_PLAYING,//0x2C,//没有播放节目单
         ERR_NO_PROGRAM_PLAYING,//0x2D,//没有播放节目
         ERR_APP_PATH,//0x2E,//节目路径不正确
         ERR_MEMRY_USEOUT,//0x2F,//eMMC剩余空间不足
         ERR_FTP_IP,//0x30,//指定的IP地址为无效IP
        ERR_USER_EXIST,//0x31,//用户已经存在
        ERR_NOT_LOGIN,//0x32,//未登录不允许添加用户，管理用户
        ERR_USER_NOT_EXIST,//0x33,//用户不存在
        ERR_USER_PASSWORD,//0x34,//用户密码错误
        ERR_USER_ALREADY_LOGIN,//0x35,//用户已经处于登录状态
        ERR_PASSWORD_INCONSISTENT,//0x36,//两次密码不一致
         ERR_USER_NUM_MAX,//0x37,//用户数量已达上限（最大支持10个）
         ERR_USER_NAME_NULL,//0x38,//用户名为空
         ERR_LOG_MODE,//0x39,//日志开关错误
         ERR_READ_DIR,//0x3A,//读取文件夹目录时错误 
        ERR_IP_FORMAT,//0x3B,//IP地址格式错误 
        ERR_NULL_TARGET,//0x3C,//子节点为空
        ERR_NULL_PATH,//0x3D,//路径为空
        ERR_NULL_USER,//0x3E,//用户名为空
        ERR_NULL_IP,//0x3F,//IP地址为空
        ERR_FONT_FORMAT,//0x40,//字体格式错误
        ERR_PROPERTY_NOT_EXIST,//0x41,//表示查询的属性不存在
        ERR_PROPERTY_READONLY,//0x42,//表示查询的属性为只读属性
        /// <summary>
        /// Explicit values leave a gap: 0x43 to 0xFC have no member, and a cast from such a byte
        /// gives an unnamed enum value.
        /// </summary>
        ERR_XSER_ERROR=0xfD,
        /// <summary>
        /// ERR_OTHER is 0xFE; no member takes 0xFF.
        /// </summary>
        ERR_OTHER =0xFE
     };
}
