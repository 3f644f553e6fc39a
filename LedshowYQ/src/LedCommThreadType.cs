namespace LedshowYQ
{
    /// <summary>
    /// 接口卡命令类型
    /// </summary>
    public enum LedCommThreadType
    {
        /// <summary>
        /// Numbering starts at 0 and counts up; inserting a member renumbers every later command.
        /// </summary>
        PlayProgram,//播放节目
        UpdateApp,//更新控制器APP
        CorrectSysTime,//校正系统时间
        PlayBulletin,//播放字幕
        /// <summary>
        /// ScreenParameters has no comment of its own; its value is 4 by position.
        /// </summary>
        ScreenParameters,
        ScreenScan,//屏体扫描
        SetVolume,//设置音量
        QueryCurFirmwareInfo,//查询屏体当前固件信息
        RestoreFactoryFirmware,//恢复出厂固件
        DisplayParameters,//显示参数
        SmartScan,//智能扫描
        Brightness,//亮度
        ScreenSwitch,//手动控制屏的开关屏
        SetLogo,//开机图片设置
        ExportProject,//导出工程文件
        ScreenTurnOn,//开屏
        ScreenTurnOff,//关屏
        ReceiveCardArray_Connection,//接收卡连接
        Check_ReceiveCardList,//查询接收卡列表
        Update_ReceiveCardFirmware,//更新接收卡固件
        Check_TC_FirmwareVersion,//查询模组固件信息
        Update_TC_Firmware,//更新模组固件
        Set_IP_INFO,//设置屏体IP地址
        Set_SMART_SCAN,//保存拼接信息
        Set_SCREEN_DISP,//保存显示参数
        ImportProject,//导入工程文件
        SaveToUSB,//导出节目文件到USB
        PlaySD,//切换SD卡节目
        PlayUSB,//播放USB中的节目
        SetMAC,//设置控制器的MAC地址
        CheckMAC,//查询控制器的MAC地址
        ImportParameters,//从USB中导入参数
        ExportParameters,//将屏参数导出到USB中
        ScreenDPARA,//锁定/解锁屏显示
        QuerySensorFirmwareInfo,//查询传感器固件
        ScreenDebug,//自动调试功能
        UpdateSensorFirmwareInfo,//更新传感器固件
        PlayEMMC,//播放EMMC中的节目
        SearchBroadCast,//查询广播
        ChangeIPMode, //修改IP模式
        DeleteBulletin,//删除字幕
        ParametersReadback, //参数读回
        SetBarcode, //设置模组参数
        QueryProperty,//查询属性
        PlusScreen,//新增的读卡应用
        SetWifiScanFlag, //wifi搜索开关命令
        GetScanWifis,//获得搜索到的wifi列表
        ConnectWifiFlag,//连接wifi命令
        DisconnectWifiFlag, //断开wifi命令
        SendXSerPassThrough,//xser指令透传
        SetProperty,//设置属性
        SetOutputType,//设置输出类型
        LockProgram,//锁定节目
        UnLockProgram,//解锁节目
        SetAPProperty,//设置无线热点
        QueryControllerStatus,//查询控制器状态
        CheckOutputType,//查询输出类型
        SetTimeZoneServAddr,//设置时区服务器地址
        SetAPNProperty,//设置flash共享无线热点属性
        /// <summary>
        /// SaveAS through UnInstallFont carry no comments; their values still follow position.
        /// </summary>
        SaveAS,
        QueryInstallFont,
        InstallFont,
        UnInstallFont,
        SetWorkMode,//设置广告机和LED双网口工作模式
        CheckWorkMode,
        GetScreenCapture,//获取屏幕截图
        SensorConfig,//预留温度、噪音、湿度传感器的配置功能
        QuerySensorConfig,//预留温度、噪音、湿度传感器的配置查询功能
        ResetScreenParameters,
        PlayInsertProgram,   //播放插播节目
        CancelPlayInsertProgram,   // 关闭插播节目
        SwitchLanguage,//设置语言
        VideoConvert,
        ChangePassword,//修改用户名、密码
        GetCartLog,//获取盒盖数据
        GetLanguage,
        SetJtc,
        SetIO,
        SetTLS,
        DeleteTLS,
        GroupSetIP,// 批量设置IP
        PlayAudio,//播放语音节目
        StopPlayAudio,// 停止播放语音节目
        UploadAudioFile,//上传TTS节目音频语音文件到指定路径
        SetSerial,//配置串口参数
        SetLiquidThreshold,//设置液位阈值
        TCPSetServerIPPort,//配置TCP服务器通讯
        GalleryManage,//下载图库节目
        DeleteGalleryFile,//删除图库节目
        SetProxy,//配置网管
        GetAPWiFiStauts,//查询AP的WiFi开关状态及wifi参数
        GetGalleryFolder,//查询图库节目中各文件夹容量
        QueryDBStatus,//查询控制器数据库应用状态
        LedshowScreenSend,
        DownloadCabinetInfo,
        AdjustDevice,
        /// <summary>
        /// None is fixed at 99 so it stays apart from the counted members; the last counted member
        /// must stay below 99 to avoid a clash.
        /// </summary>
        None = 99 //空命令
    }
}
