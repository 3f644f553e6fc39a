using System;
using System.Runtime.InteropServices ;

namespace XSer
{
	/// <summary>
	/// Static P/Invoke wrapper over LedXSer_YQ.dll. Every import uses StdCall and CharSet.Unicode,
	/// and each YQ_ method forwards its arguments unchanged except YQ_SendScreenInfo and
	/// YQ_SendInfo, which marshal strings first.
	/// </summary>
	public class XSer_YQ
	{
		#region 数据结构
		/// <summary>
		/// 串口信息
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct srt_Object
		{
			/// <summary>
			/// 单片机的Hex指针
			/// </summary>
			public IntPtr pCsGuid;
			/// <summary>
			/// 单片机的Hex字符串长度
			/// </summary>
			public int nCsGuidLen;
			/// <summary>
			/// 单片机的备注信息指针
			/// </summary>
			public IntPtr pScreenRemark;
			/// <summary>
			/// 单片机的备注信息长度
			/// </summary>
			public int nScreenRemarkLen;
			/// <summary>
			/// 单片机的备注信息指针
			/// </summary>
			public IntPtr pScreenFile;
			/// <summary>
			/// 单片机的备注信息长度
			/// </summary>
			public int nScreenFilekLen;
			/// <summary>
			/// 单片机的标志
			/// </summary>
			public IntPtr ScreenObj;	
		}

		/// <summary>
		/// Field order and Pack = 1 must match the native layout. This struct is passed by ref to
		/// TCreateClient_TW and TCloseClient_TW, and by value to the send callbacks, so reordering
		/// or adding fields shifts every later offset the native library reads.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
			public struct srt_std_Object
		{
			/// <summary>
			/// 单片机的Hex指针
			/// </summary>
			public IntPtr pCsGuid;
			/// <summary>
			/// 单片机的Hex字符串长度
			/// </summary>
			public int nCsGuidLen;
			/// <summary>
			/// 协议版本号
			/// </summary>
			public int Potocol_Ver;
			/// <summary>
			/// 与操作函数相对应的参数AppHandle
			/// </summary>
			public int dwhand;
			/// <summary>
			/// 与操作函数相对应的参数AppHandle
			/// </summary>
			public IntPtr dwhand_2th;
			/// <summary>
			/// 单片机的标志
			/// </summary>
			public IntPtr ScreenObj;

		}

		/// <summary>
		/// 串口信息
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct srt_SendStatus
		{
			/// <summary>
			/// 单片机的Hex指针
			/// </summary>
			public IntPtr pCsGuid;
			/// <summary>
			/// 单片机的Hex字符串长度
			/// </summary>
			public int nCsGuidLen;
			/// <summary>
			/// 当前进度
			/// </summary>
			public int nPercentValue;
			/// <summary>
			/// 是否显示进度条
			/// </summary>
			public int bShowProgress;
			/// <summary>
			/// 信息提示标志
			/// </summary>
			public int bMessageExist;
			/// <summary>
			/// 信息提示字符串指针
			/// </summary>
			public IntPtr pMessagestr;
			/// <summary>
			/// 信息提示字符串长度
			/// </summary>
			public int nMessagestrLen;
			/// <summary>
			/// 控制卡地址
			/// </summary>
			public int nController_Addr;			
			/// <summary>
			/// 是否读取数据
			/// </summary>
			public int bReadData;
			/// <summary>
			/// 执行结果是否允许显示
			/// </summary>
			public int bShowString;
			
		}

        /// <summary>
        /// 交叉屏信息
        /// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct Ttag_CrossScreen
		{
			/// <summary>
			/// 是否交叉屏
			/// </summary>
			public int CrossScreen;
			/// <summary>
			/// 整个屏幕宽度
			/// </summary>
			public int M_Width;
			/// <summary>
			/// 整个屏幕高度
			/// </summary>
			public int M_Height;
			/// <summary>
			/// 顶部卡接屏宽度
			/// </summary>
			public int Width_Top;
			/// <summary>
			/// 顶部卡接屏高度
			/// </summary>
			public int Height_Top;
			/// <summary>
			/// 中间卡接屏宽度
			/// </summary>
			public int Width_Center;
			/// <summary>
			/// 中间卡接屏高度
			/// </summary>
			public int Height_Center;
			/// <summary>
			/// 底部卡接屏宽度
			/// </summary>
			public int Width_Bottom;
			/// <summary>
			/// 底部卡接屏高度
			/// </summary>
			public int Height_Bottom;
		}
		#endregion
		#region 链接库导出函数
	
		/// <summary>
		/// 同步字典资源
		/// </summary>
		/// <param name="App">应用程序对象</param>
		[DllImport("LedXSer_YQ.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		public static extern void SyncApp(IntPtr App);
		/// <summary>
		/// 初始化资源
		/// </summary>
		/// <param name="CreateClient_TW">协议库创建客户端函数</param>
		/// <param name="CloseClient_TW">协议库关闭客户端函数</param>
		/// <param name="SendXSerPassThrough">收发包括XSer_PassThrough在内的XSer协议数据-函数</param>
		/// <param name="SendData_TW">协议库发送数据-函数</param>
		/// <param name="SendDataAndRev_TW">协议库发送并且接收数据-函数</param>
		/// <param name="SendInfo_TW">协议库发送数据到界面显示端-函数</param>
		/// <param name="GetScreenInfo_TW">从界面读取屏幕的信息-函数</param>
		/// <param name="RefreshY0MaxWidth">交叉屏刷新Y0方向屏幕最大宽度-函数</param>
		[DllImport("LedXSer_YQ.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		public static extern void InitResource(
			TCreateClient_TW CreateClient_TW, TCloseClient_TW CloseClient_TW, 
			TSendXSerPassThrough SendXSerPassThrough, 
			TSendData_TW SendData_TW, TSendDataAndRev_TW SendDataAndRev_TW,
			TSendInfo_TW SendInfo_TW, TGetScreenInfo_TW GetScreenInfo_TW,
			TRefreshY0MaxWidth RefreshY0MaxWidth 
			);
		#region 协议库需要的回调函数类型定义
		/// <summary>
		/// 协议库需要的回调函数类型-客户端连接
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.StdCall)]//保证与DLL方法一致
		public delegate int TCreateClient_TW(ref srt_std_Object srtStdObject, int nSendCmd, int MessageHdl, int nLoginMode, ref int nResult);
		/// <summary>
		/// 协议库需要的回调函数类型-客户端关闭
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.StdCall)]//保证与DLL方法一致
		public delegate int TCloseClient_TW(ref srt_std_Object srtStdObject, int MessageHdl, int nLoginMode);
		/// <summary>
		/// 协议库需要的回调函数类型-收发包括XSer_PassThrough在内的XSer协议数据
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.StdCall)]//保证与DLL方法一致
		public delegate int TSendXSerPassThrough(srt_std_Object srtStdObject, int XSerWaitTime_Out, IntPtr pSendData, int nSendLen, IntPtr pReadData, ref int nReadLen, int MessageHdl, ref int nResult);
		/// <summary>
		/// 协议库需要的回调函数类型-协议库发送数据
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.StdCall)]//保证与DLL方法一致
		public delegate int TSendData_TW(srt_std_Object srtStdObject, int nSendCmd, IntPtr pSendData, int nSendLen, int MessageHdl, ref int nResult);
		/// <summary>
		/// 协议库需要的回调函数类型-协议库发送并且接收数据
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.StdCall)]//保证与DLL方法一致
		public delegate int TSendDataAndRev_TW(srt_std_Object srtStdObject, int nSendCmd, IntPtr pSendData, int nSendLen, IntPtr pReadData, ref int nReadLen, int MessageHdl, ref int nResult);
		/// <summary>
		/// 协议库需要的回调函数类型-协议库发送数据到界面显示端
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.StdCall)]//保证与DLL方法一致
		public delegate void TSendInfo_TW(int MessageHdl, int SelfHdl, IntPtr pCsGuid, int CsGuidLen, int nSendCmd, IntPtr pFile, int nFileLen);
		/// <summary>
		/// 协议库需要的回调函数类型-从界面读取屏幕的信息
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.StdCall)]//保证与DLL方法一致
		public delegate void TGetScreenInfo_TW(IntPtr pCsGuid, int CsGuidLen, ref int nScreenWidth, ref int nScreenHeight, ref int nMaxWidth, ref int nMaxHeight, ref int ModuleType, ref int nDataType);
		/// <summary>
		/// 交叉屏刷新Y0方向屏幕最大宽度
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.StdCall)]//保证与DLL方法一致
		public delegate int TRefreshY0MaxWidth(IntPtr pCsGuid, int CsGuidLen, int nDoorNum, int Max_Width);
		#endregion
		/// <summary>
		/// 刷新语言信息
		/// </summary>
		[DllImport("LedXSer_YQ.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		public static extern void RefreshLanguage(int nLanguageID);
		/// <summary>
		/// 刷新显示卡类型
		/// </summary>
		/// <param name="nControllerType_TW">台湾现在在使用（M系列和公模系列显示卡参数）32位版</param>
		/// <param name="nControllerType">深圳显示卡类型7672专用的显示卡类型</param>
		/// <param name="nWidth">宽度例如8672公模使用的宽度</param>
		/// <param name="nHeight">长度</param>
		/// <param name="bUSBMode">USB模式</param>
		/// <param name="FoldScreen">使用屏卡属性，是否支持折叠扫描</param>
		/// <param name="DefScan_Mode">默认扫描方式</param>
		/// <param name="DefScan">默认扫描方式的值</param>
		/// <param name="DefConf_Num">默认配置文件值</param>
		[DllImport("LedXSer_YQ.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		public static extern void RefreshControllerType(int nControllerType_TW,int nControllerType, int nWidth, int nHeight, int bUSBMode, int FoldScreen, int DefScan_Mode, int DefScan, int DefConf_Num);
	
	/// <summary>
	/// 显示设置显示接收卡连接界面
	/// </summary>
	/// <param name="Parent">父窗口句柄</param>
	/// <param name="ParentForm">父窗口对应Form</param>
	/// <returns>RxcsForm的Handle</returns>
	[DllImport("LedXSer_YQ.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	public static extern IntPtr ShowRxcs_Connection(IntPtr Parent, IntPtr ParentForm);
	/// <summary>
	/// 显示扫描设置显示接收卡扫描连接界面
	/// </summary>
	/// <param name="Parent">父窗口句柄</param>
	/// <param name="ParentForm">父窗口对应Form</param>
	/// <param name="ShowScanList">是不是显示预设的扫描方式</param>
	/// <returns>RxcsForm的Handle</returns>
	[DllImport("LedXSer_YQ.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	public static extern IntPtr ShowRxcs_Scan(IntPtr Parent, IntPtr ParentForm, Int32 ShowScanList);
	/// <summary>
	/// 显示普清模式设置界面
	/// </summary>
	/// <param name="Parent">父窗口句柄</param>
	/// <param name="ParentForm">父窗口对应Form</param>
	/// <returns>RxcsForm的Handle</returns>
	[DllImport("LedXSer_YQ.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	public static extern IntPtr ShowRxcs_DisplayMode(IntPtr Parent, IntPtr ParentForm);
	/// <summary>
	/// 显示接收卡固件升级界面
	/// </summary>
	/// <param name="Parent">父窗口句柄</param>
	/// <param name="ParentForm">父窗口对应Form</param>
	/// <returns>RxcsForm的Handle</returns>
	[DllImport("LedXSer_YQ.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	public static extern IntPtr ShowRxcs_Firmware(IntPtr Parent, IntPtr ParentForm);
	/// <summary>
	/// 显示发送卡固件升级界面
	/// </summary>
	/// <param name="Parent">父窗口句柄</param>
	/// <param name="ParentForm">父窗口对应Form</param>
	/// <returns>RxcsForm的Handle</returns>
	[DllImport("LedXSer_YQ.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	public static extern IntPtr ShowTxc_Firmware(IntPtr Parent, IntPtr ParentForm);	
	/// <summary>
	/// 显示公模显示卡固件升级界面
	/// </summary>
	/// <param name="Parent">父窗口句柄</param>
	/// <param name="ParentForm">父窗口对应Form</param>
	/// <returns>RxcsForm的Handle</returns>
	[DllImport("LedXSer_YQ.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	public static extern IntPtr ShowMfc_Firmware(IntPtr Parent, IntPtr ParentForm);
	
	/// <summary>
	/// 关闭所有显示的窗口
	/// </summary>
	[DllImport("LedXSer_YQ.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	public static extern void CloseALLForm();
	/// <summary>
	/// 使用界面上面的信息生成扫描文件
	/// </summary>
	/// <returns>0：取消；1：确定；其他返回值异常；</returns>
	[DllImport("LedXSer_YQ.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	public static extern int RefreshScreenInfo(srt_Object srtObject, int nControllerType_TW, int nControllerType, int nWidth, int nHeight, int bUSBMode, int FoldScreen, int DefScan_Mode, int DefScan, int DefConf_Num, int bCurrent_Save);
#region 支持铁电
	/// <summary>
	/// 获得屏幕通道数量
	/// </summary>
	/// <returns>通道数量</returns>
	[DllImport("LedXSer_YQ.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	public static extern int GetScreenOutputCount();
	/// <summary>
	/// 根据扫描方式切换总宽度
	/// </summary>
	/// <returns>屏幕的总宽度</returns>
	[DllImport("LedXSer_YQ.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	public static extern int RefreshScreenSize(int nWidth, int nHeight, int bUSBMode, int FoldScreen);
	/// <summary>
	/// 使用界面上面的信息生成扫描文件
	/// </summary>
	/// <returns>0：取消；1：确定；其他返回值异常；</returns>
	[DllImport("LedXSer_YQ.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	public static extern int ShowScreenDoorInfos(ref int nDoorNum,
		ref int SOutput0, ref int EOutput0, ref int DoorWidth0,
		ref int SOutput1, ref int EOutput1, ref int DoorWidth1,
		ref int SOutput2, ref int EOutput2, ref int DoorWidth2,
		ref int SOutput3, ref int EOutput3, ref int DoorWidth3);

#endregion
	/// <summary>
	/// 遵循xser2010.dll 向单片机发送屏幕信息
	/// </summary>
	/// <param name="srtObject">单片机对象</param>
	/// <param name="MessageHdl">界面消息句柄</param>
	/// <param name="SelfHdl">自身句柄</param>
	/// <param name="nSendCmd">设置有卡还是无卡协议模式。</param>
	/// <param name="pFile">扫描文件路径</param>
	[DllImport("LedXSer_YQ.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	public static extern int SendScreenInfo(srt_Object srtObject, int MessageHdl, int SelfHdl, int nSendCmd, IntPtr pFile);
	/// <summary>
	/// 向单片机发送屏幕的宽高
	/// </summary>
	/// <param name="MessageHdl">界面消息句柄</param>
	/// <param name="nWidth">宽度</param>
	/// <param name="nHeight">长度</param>
	/// <returns>返回值 PORTERR_FILE_DF(访问扫描文件失败)处理是否成功</returns>
	[DllImport("LedXSer_YQ.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	public static extern int SendScreenSize(srt_Object srtObject, int MessageHdl, int SelfHdl, int nWidth, int nHeight);
	/// <summary>
	/// 从单片机读取屏幕尺寸
	/// </summary>
	/// <param name="MessageHdl">界面消息句柄</param>
	/// <returns>返回值 PORTERR_FILE_DF(访问扫描文件失败)处理是否成功</returns>
	[DllImport("LedXSer_YQ.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	public static extern int ReadScreenSize(srt_Object srtObject, int MessageHdl, int SelfHdl);

	/// <summary>
	/// 同步字典资源
	/// </summary>
	/// <param name="App">应用程序对象</param>
	public static void YQ_SyncApp(IntPtr App)
	{
		SyncApp(App);
	}
	/// <summary>
	/// 初始化资源
	/// </summary>
	/// <param name="CreateClient_TW">协议库创建客户端函数</param>
	/// <param name="CloseClient_TW">协议库关闭客户端函数</param>
	/// <param name="SendXSerPassThrough">收发包括XSer_PassThrough在内的XSer协议数据-函数</param>
	/// <param name="SendData_TW">协议库发送数据-函数</param>
	/// <param name="SendDataAndRev_TW">协议库发送并且接收数据-函数</param>
	/// <param name="SendInfo_TW">协议库发送数据到界面显示端-函数</param>
	/// <param name="GetScreenInfo_TW">从界面读取屏幕的信息-函数</param>
	/// <param name="RefreshY0MaxWidth">交叉屏刷新Y0方向屏幕最大宽度-函数</param>
	public static void YQ_InitResource(TCreateClient_TW CreateClient_TW, TCloseClient_TW CloseClient_TW, 
		TSendXSerPassThrough SendXSerPassThrough, 
		TSendData_TW SendData_TW, TSendDataAndRev_TW SendDataAndRev_TW,
		TSendInfo_TW SendInfo_TW, TGetScreenInfo_TW GetScreenInfo_TW,
		TRefreshY0MaxWidth RefreshY0MaxWidth 
		)
	{
		// The delegates passed here are handed to native code as function pointers. The caller
		// must keep references to them for as long as the native library may call back, because
		// the GC does not see native references and a collected delegate leaves a dangling
		// pointer.
		InitResource(CreateClient_TW, CloseClient_TW, SendXSerPassThrough, SendData_TW, SendDataAndRev_TW, SendInfo_TW, GetScreenInfo_TW, RefreshY0MaxWidth );
	}
	/// <summary>
	/// 刷新语言信息
	/// </summary>
	public static void YQ_RefreshLanguage(int nLanguageID)
	{
		RefreshLanguage(nLanguageID);
	}
	/// <summary>
	/// 刷新显示卡类型
	/// </summary>
	/// <param name="nControllerType_TW">台湾现在在使用（M系列和公模系列显示卡参数）32位版</param>
	/// <param name="nControllerType">深圳显示卡类型7672专用的显示卡类型</param>
	/// <param name="nWidth">宽度例如8672公模使用的宽度</param>
	/// <param name="nHeight">长度</param>
	/// <param name="bUSBMode">USB模式</param>
	/// <param name="FoldScreen">使用屏卡属性，是否支持折叠扫描</param>
	/// <param name="DefScan_Mode">默认扫描方式</param>
	/// <param name="DefScan">默认扫描方式的值</param>
	/// <param name="DefConf_Num">默认配置文件值</param>
	public static void YQ_RefreshControllerType(int nControllerType_TW, int nControllerType, int nWidth, int nHeight, int bUSBMode, int FoldScreen, int DefScan_Mode, int DefScan, int DefConf_Num)
	{
		RefreshControllerType(nControllerType_TW, nControllerType,  nWidth,  nHeight,  bUSBMode,  FoldScreen,  DefScan_Mode,  DefScan,  DefConf_Num);
	}
	/// <summary>
	/// 显示设置显示接收卡连接界面
	/// </summary>
	/// <param name="Parent">父窗口句柄</param>
	/// <param name="ParentForm">父窗口对应Form</param>
	/// <returns>RxcsForm的Handle</returns>
	public static IntPtr YQ_ShowRxcs_Connection(IntPtr Parent, IntPtr ParentForm)
	{
		return ShowRxcs_Connection(Parent, ParentForm);
	}
	/// <summary>
	/// 显示扫描设置显示接收卡扫描连接界面
	/// </summary>
	/// <param name="Parent">父窗口句柄</param>
	/// <param name="ParentForm">父窗口对应Form</param>
	/// <param name="ShowScanList">是不是显示预设的扫描方式</param>
	/// <returns>RxcsForm的Handle</returns>
	public static IntPtr YQ_ShowRxcs_Scan(IntPtr Parent, IntPtr ParentForm, Int32 ShowScanList)
	{
		return ShowRxcs_Scan(Parent, ParentForm, ShowScanList);
	}
	/// <summary>
	/// 显示普清模式设置界面
	/// </summary>
	/// <param name="Parent">父窗口句柄</param>
	/// <param name="ParentForm">父窗口对应Form</param>
	/// <returns>RxcsForm的Handle</returns>
	public static IntPtr YQ_ShowRxcs_DisplayMode(IntPtr Parent, IntPtr ParentForm)
	{
		return ShowRxcs_DisplayMode(Parent, ParentForm);
	}
	/// <summary>
	/// 显示接收卡固件升级界面
	/// </summary>
	/// <param name="Parent">父窗口句柄</param>
	/// <param name="ParentForm">父窗口对应Form</param>
	/// <returns>RxcsForm的Handle</returns>
	public static IntPtr YQ_ShowRxcs_Firmware(IntPtr Parent, IntPtr ParentForm)
	{
		return ShowRxcs_Firmware(Parent, ParentForm);
	}
	/// <summary>
	/// 显示发送卡固件升级界面
	/// </summary>
	/// <param name="Parent">父窗口句柄</param>
	/// <param name="ParentForm">父窗口对应Form</param>
	/// <returns>RxcsForm的Handle</returns>
	public static IntPtr YQ_ShowTxc_Firmware(IntPtr Parent, IntPtr ParentForm)
	{
		return ShowTxc_Firmware(Parent, ParentForm);
	}
	/// <summary>
	/// 显示公模显示卡固件升级界面
	/// </summary>
	/// <param name="Parent">父窗口句柄</param>
	/// <param name="ParentForm">父窗口对应Form</param>
	/// <returns>RxcsForm的Handle</returns>
	public static IntPtr YQ_ShowMfc_Firmware(IntPtr Parent, IntPtr ParentForm)
	{
		return ShowMfc_Firmware(Parent, ParentForm);
	}
	/// <summary>
	/// 关闭所有显示的窗口
	/// </summary>
	public static void YQ_CloseALLForm()
	{
		CloseALLForm();
	}
	/// <summary>
	/// 使用界面上面的信息生成扫描文件
	/// </summary>
	/// <returns>0：取消；1：确定；其他返回值异常；</returns>
	public static int YQ_RefreshScreenInfo(srt_Object srtObject, int nControllerType_TW, int nControllerType, int nWidth, int nHeight, int bUSBMode, int FoldScreen, int DefScan_Mode, int DefScan, int DefConf_Num, int bCurrent_Save)
	{
		return RefreshScreenInfo(srtObject, nControllerType_TW, nControllerType, nWidth, nHeight, bUSBMode, FoldScreen, DefScan_Mode, DefScan, DefConf_Num, bCurrent_Save);
	}
	#region 支持铁电
	/// <summary>
	/// Returns the output channel count from the native library. It pairs with
	/// YQ_ShowScreenDoorInfos, whose output indexes refer to these channels.
	/// </summary>
	public static int YQ_GetScreenOutputCount()
	{
		return GetScreenOutputCount();
	}
	/// <summary>
	/// 根据扫描方式切换总宽度
	/// </summary>
	/// <returns>屏幕的总宽度</returns>
	public static int YQ_RefreshScreenSize(int nWidth, int nHeight, int bUSBMode, int FoldScreen)
	{
		return RefreshScreenSize(nWidth, nHeight, bUSBMode, FoldScreen);
	}
	/// <summary>
	/// 使用界面上面的信息生成扫描文件
	/// </summary>
	/// <returns>0：取消；1：确定；其他返回值异常；</returns>
	public static int YQ_ShowScreenDoorInfos(ref int nDoorNum,
		ref int SOutput0, ref int EOutput0, ref int DoorWidth0,
		ref int SOutput1, ref int EOutput1, ref int DoorWidth1,
		ref int SOutput2, ref int EOutput2, ref int DoorWidth2 ,
		ref int SOutput3, ref int EOutput3, ref int DoorWidth3 )
	{
		// The thirteen values are passed by ref so the native dialog can write back the door count
		// and the start output, end output and width for up to four doors. Slots beyond nDoorNum
		// are still passed.
		return ShowScreenDoorInfos( ref nDoorNum,
			ref  SOutput0,  ref  EOutput0,  ref  DoorWidth0,
			ref  SOutput1,  ref  EOutput1,  ref  DoorWidth1,
			ref  SOutput2,  ref  EOutput2,  ref  DoorWidth2,
			ref  SOutput3,  ref  EOutput3,  ref  DoorWidth3);
	}
	#endregion
	/// <summary>
	/// 遵循xser2010.dll 向单片机发送屏幕信息
	/// </summary>
	/// <param name="srtObject">单片机对象</param>
	/// <param name="MessageHdl">界面消息句柄</param>
	/// <param name="SelfHdl">自身句柄</param>
	/// <param name="nSendCmd">设置有卡还是无卡协议模式。</param>
	/// <param name="File">扫描文件路径</param>
	public static int YQ_SendScreenInfo(srt_Object srtObject, int MessageHdl, int SelfHdl, int nSendCmd, string File)
	{
		// StringToHGlobalUni returns IntPtr.Zero for a null File, so the native call then gets a
		// null path. The block allocated here is not released after SendScreenInfo returns.
		IntPtr pt = Marshal.StringToHGlobalUni(File);
		return SendScreenInfo( srtObject, MessageHdl, SelfHdl, nSendCmd, pt);
	}
	/// <summary>
	/// 向单片机发送屏幕的宽高
	/// </summary>
	/// <param name="MessageHdl">界面消息句柄</param>
	/// <param name="nWidth">宽度</param>
	/// <param name="nHeight">长度</param>
	/// <returns>返回值 PORTERR_FILE_DF(访问扫描文件失败)处理是否成功</returns>
	public static int YQ_SendScreenSize(srt_Object srtObject,  int MessageHdl, int SelfHdl, int nWidth, int nHeight)
	{
		return SendScreenSize(  srtObject, MessageHdl,  SelfHdl,  nWidth,  nHeight);
	}
	/// <summary>
	/// 从单片机读取屏幕尺寸
	/// </summary>
	/// <param name="MessageHdl">界面消息句柄</param>
	/// <returns>返回值 PORTERR_FILE_DF(访问扫描文件失败)处理是否成功</returns>
	public static int YQ_ReadScreenSize(srt_Object srtObject, int MessageHdl, int SelfHdl)
	{
		return ReadScreenSize(srtObject, MessageHdl, SelfHdl);
	}
	/// <summary>
	/// 单片机控制管理线程使用的结构体
	/// </summary>
	public struct XSer_ThreadObject
	{
		/// <summary>
		/// The handles are int, matching the int MessageHdl and SelfHdl parameters of
		/// SendScreenInfo. A pointer-sized handle would be truncated on a 64-bit process.
		/// </summary>
		public int MessageHdl;
		public int SelfHdl;
		public string CsGuid;
		public int nXSerSendCmd;
		public string File;
		public string ScreenName;
		public string ScanPath;
	}
	/// <summary>
	/// 单片机控制管理
	/// </summary>
	/// <param name="xser_threadobject">线程对象</param>
	public static void YQ_SendInfo(object xser_threadobject)
	{
		// The parameter is typed object so this method can be used as a ParameterizedThreadStart.
		// Any argument that is not a boxed XSer_ThreadObject, including null, is ignored silently
		// and nothing is sent.
		if (xser_threadobject is XSer_ThreadObject)
		{
			XSer_ThreadObject threadObject = (XSer_ThreadObject)xser_threadobject;
			string strCsGuid = threadObject.CsGuid;
			string strScreenName = threadObject.ScreenName;
			int MessageHdl = threadObject.MessageHdl;
			int SelfHdl = threadObject.SelfHdl;
			string strScanPath = threadObject.ScanPath;
			int nXSerSendCmd = threadObject.nXSerSendCmd;
			string File = threadObject.File;
			srt_Object srt_object;
			{
				// Native memory from StringToHGlobalAnsi and StringToHGlobalUni here and in the
				// next two blocks is not freed in this method; each call to YQ_SendInfo allocates
				// three blocks.
				srt_object.pCsGuid = Marshal.StringToHGlobalAnsi(strCsGuid);
				// Length counts UTF-16 chars, not bytes; pCsGuid is ANSI, so the two match only
				// when every char encodes to a single byte. A null CsGuid, ScreenName or ScanPath
				// throws NullReferenceException at the matching Length read.
				srt_object.nCsGuidLen = strCsGuid.Length;
				srt_object.pScreenRemark = Marshal.StringToHGlobalUni(strScreenName);
				// nScreenRemarkLen is a char count while pScreenRemark is UTF-16, so the byte
				// length is twice this value, e.g. 5 chars take 10 bytes plus a 2-byte terminator.
				srt_object.nScreenRemarkLen = strScreenName.Length;

				// pScreenFile is a UTF-16 string. YQ_RemoveScanFile takes this pointer and length
				// as a pair, so the two values must describe the same allocation.
				srt_object.pScreenFile = Marshal.StringToHGlobalUni(strScanPath);
				srt_object.nScreenFilekLen = strScanPath.Length;
				// new IntPtr() is IntPtr.Zero, so the native side receives a null ScreenObj.
				srt_object.ScreenObj = new IntPtr();//暂时不使用这个参数
			}
			// File is marshalled again inside YQ_SendScreenInfo into its own HGlobal block,
			// separate from pScreenFile built from ScanPath.
			YQ_SendScreenInfo(srt_object, MessageHdl, SelfHdl, nXSerSendCmd, File);
		}
	}
	/// <summary>
	/// 显示显示卡监控界面
	/// </summary>
	/// <param name="Parent">父窗口句柄</param>
	/// <param name="ParentForm">父窗口对应Form</param>
	[DllImport("LedXSer_YQ.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	public static extern IntPtr Show_MfcMonitor(IntPtr Parent, IntPtr ParentForm);

	[DllImport("LedXSer_YQ.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	public static extern void Close_MfcMonitor();


	/// <summary>
	/// Pack = 1 layout of 17 ints: one auto flag, then brightness values 0 through 15, 68 bytes in
	/// all. Field order is the wire layout the native function reads.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct srt_MfcBrightness
	{
		/// <summary>
		/// 自动调节
		/// </summary>
		public int BRI_Auto;
		/// <summary>
		/// 亮度0
		/// </summary>
		public int BRI_Value0;
		/// <summary>
		/// 亮度1
		/// </summary>
		public int BRI_Value1;
		/// <summary>
		/// 亮度2
		/// </summary>
		public int BRI_Value2;
		/// <summary>
		/// 亮度3
		/// </summary>
		public int BRI_Value3;
		/// <summary>
		/// 亮度4
		/// </summary>
		public int BRI_Value4;
		/// <summary>
		/// 亮度5
		/// </summary>
		public int BRI_Value5;
		/// <summary>
		/// 亮度6
		/// </summary>
		public int BRI_Value6;
		/// <summary>
		/// 亮度7
		/// </summary>
		public int BRI_Value7;
		/// <summary>
		/// 亮度8
		/// </summary>
		public int BRI_Value8;
		/// <summary>
		/// 亮度9
		/// </summary>
		public int BRI_Value9;
		/// <summary>
		/// 亮度10
		/// </summary>
		public int BRI_Value10;
		/// <summary>
		/// 亮度11
		/// </summary>
		public int BRI_Value11;
		/// <summary>
		/// 亮度12
		/// </summary>
		public int BRI_Value12;
		/// <summary>
		/// 亮度13
		/// </summary>
		public int BRI_Value13;
		/// <summary>
		/// 亮度14
		/// </summary>
		public int BRI_Value14;
		/// <summary>
		/// 亮度15
		/// </summary>
		public int BRI_Value15;
	}
	/// <summary>
	/// srt_Object and srt_MfcBrightness are passed by value, so the native side gets copies and
	/// cannot change the caller's structs. Unlike SendScreenSize, the handles here are IntPtr
	/// rather than int.
	/// </summary>
	[DllImport("LedXSer_YQ.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	public static extern int Send_MfcBrightness(srt_Object srtObject,  IntPtr MessageHdl,  IntPtr SelfHdl,  srt_MfcBrightness srt_MfcBrightness);
	
	/// <summary>
	/// Returns the native handle of the monitor window. YQ_Close_MfcMonitor closes it and takes no
	/// handle, so only the library tracks which window is open.
	/// </summary>
	public static IntPtr YQ_Show_MfcMonitor(IntPtr Parent, IntPtr ParentForm)
	{
		return Show_MfcMonitor( Parent,  ParentForm);
	}
	public static void YQ_Close_MfcMonitor()
	{
		Close_MfcMonitor();
	}
	public static int YQ_Send_MfcBrightness(srt_Object srtObject, IntPtr MessageHdl, IntPtr SelfHdl, srt_MfcBrightness mfc)
	{
		return Send_MfcBrightness( srtObject, MessageHdl,  SelfHdl,  mfc);
	}


	/// <summary>
	/// 比较宽度
	/// </summary>
	[DllImport("LedXSer_YQ.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	public static extern void GetCurY0_MaxWidth(srt_Object srtObject, int Height, int curMaxWidth, ref int Max_Width);
	/// <summary>
	/// Max_Width is ref and is written by native code, so the caller's variable must hold a
	/// meaningful initial value only if the native side reads it before writing.
	/// </summary>
	public static void YQ_GetCurY0_MaxWidth(srt_Object srtObject, int Height, int curMaxWidth, ref int Max_Width)
	{
		GetCurY0_MaxWidth(srtObject, Height, curMaxWidth, ref Max_Width);
	}

	#region 特殊卡接屏与分屏设置
	/// <summary>
	/// 分屏设置界面
	/// </summary>
	[DllImport("LedXSer_YQ.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	public static extern void ShowRxc_Separate();
	public static void YQ_ShowRxc_Separate()
	{
		ShowRxc_Separate();
	}
	/// <summary>
	/// 数据偏移设置界面
	/// </summary>
	[DllImport("LedXSer_YQ.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	public static extern void ShowRxc_DataOffset();
	public static void YQ_ShowRxc_DataOffset()
	{
		ShowRxc_DataOffset();
	}
	/// <summary>
	/// 特殊卡接屏设置界面
	/// </summary>
	[DllImport("LedXSer_YQ.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	public static extern IntPtr ShowRxc_CrossScreen(IntPtr Parent, IntPtr ParentForm);
	/// <summary>
	/// Pair with YQ_GetRxcCrossScreenInfo to read back the values entered in this dialog into
	/// Ttag_CrossScreen.
	/// </summary>
	public static IntPtr YQ_ShowRxc_CrossScreen(IntPtr Parent, IntPtr ParentForm)
	{
		return ShowRxc_CrossScreen(Parent, ParentForm);
	}
	/// <summary>
	/// 获取交叉屏界面上的信息
	/// </summary>
	[DllImport("LedXSer_YQ.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	public static extern void GetRxcCrossScreenInfo(ref Ttag_CrossScreen tagCrossScreen);
	/// <summary>
	/// Ttag_CrossScreen is passed by ref and filled in by the native side. It holds nine ints with
	/// Pack = 1, which must match the native struct.
	/// </summary>
	public static void YQ_GetRxcCrossScreenInfo(ref Ttag_CrossScreen tagCrossScreen)
	{
		GetRxcCrossScreenInfo(ref tagCrossScreen);
	}
	/// <summary>
	/// 设置是否交叉屏状态
	/// </summary>
	[DllImport("LedXSer_YQ.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	public static extern void SetRxcCrossScreenStatus(int nCrossScreen);
	public static void YQ_SetRxcCrossScreenStatus(int nCrossScreen)
	{
		SetRxcCrossScreenStatus(nCrossScreen);
	}
	#endregion
	/// <summary>
	/// 使用完毕之后释放文件句柄和指针对象，安全删除
	/// </summary>
	/// <param name="pScreenFile">文件路径的指针</param>
	/// <param name="nScreenFilekLen">文件路径的长度</param>
	[DllImport("LedXSer_YQ.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	public static extern void RemoveScanFile(IntPtr pScreenFile, int nScreenFilekLen);
	        /// <summary>
	        /// Pass the same pScreenFile and nScreenFilekLen that were stored in srt_Object, with
	        /// the length counted in chars.
	        /// </summary>
	        public static void YQ_RemoveScanFile(IntPtr pScreenFile, int nScreenFilekLen)
        {
            RemoveScanFile(pScreenFile, nScreenFilekLen);

        }
        #endregion

        #region 错误提示
        /// <summary>
        /// Success for the port operation is 11, not 0, so a zero result must not be taken as
        /// success.
        /// </summary>
        public const int seOK_TW = 11;                                 //返回成功端口操作完毕
        #endregion
    }

}
