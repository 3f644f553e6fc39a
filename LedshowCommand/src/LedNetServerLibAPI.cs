namespace LedshowCommand {
	
	using System;
	using System.Runtime.InteropServices;

	public class LedNetServerLibAPI {

		//显示卡连接回调(IP , PID)的字符串指针
		[UnmanagedFunctionPointer(CallingConvention.StdCall)]
		public delegate void CallBackLedConnect( uint hand , IntPtr imei , IntPtr pid );

		//显示卡断开回调(IP , PID)的字符串指针
		[UnmanagedFunctionPointer(CallingConvention.StdCall)]
		public delegate void CallBackLedClose( uint hand , IntPtr imei , IntPtr pid , int err );

		//关闭客户端回调
		[UnmanagedFunctionPointer(CallingConvention.StdCall)]
		public delegate void CallBackClientClose( uint hand , int err );

		//局域网内查找到指定卡回调函数
		[UnmanagedFunctionPointer(CallingConvention.StdCall)]
		public delegate void CallBackStartFindCard( IntPtr data );
		
		//初始化ksocket
		/// Return Type: void
		///minorVer: unsigned char
		///majorVer: unsigned char
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		public static extern  void InitSock(byte minorVer=2, byte majorVer=2);
		
		
		///Return Type: void
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		public static extern  void ReleaseSock();
		
		
		///Return Type: BOOL
		///port: unsigned int
		///pConnectFunc: CallBackLedConnect
		///pCloseFunc: CallBackLedClose
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//启动客户端监听
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool StartServer(uint port, CallBackLedConnect pConnectFunc, CallBackLedClose pCloseFunc );
		
		///Return Type: void
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		public static extern  void CloseServer();
		
		
		///Return Type: void
		///dwHand: unsigned int
		///time_sec: int
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//设置显示卡状态查询时间
		public static extern  void SetLedAliveTick(uint dwHand, int time_sec );
		
		
		///Return Type: unsigned int
		///led_ip: unsigned char*
		///led_port: unsigned int
		///tmout_sec: int
		///pCloseFunc: CallBackClientClose
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//根据IP地址创建客户端
		public static extern  uint CreateClient([MarshalAs(UnmanagedType.LPArray, SizeConst=4)] byte[] led_ip, uint led_port, int tmout_sec, CallBackClientClose pCloseFunc );
		
		
		///Return Type: void
		///dwHand: unsigned int
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//销毁客户端
		public static extern  void DestroyClient(uint dwHand);
		
		
		///Return Type: void
		///dwHand: unsigned int
		///ip: unsigned char*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode, EntryPoint = "FindLedIp")]
		private static extern  void FindLedIpNative(uint dwHand, [MarshalAs(UnmanagedType.LPArray, SizeConst=4)] byte[] ip);
		
		public static void FindLedIp(uint dwHand, ref byte[] ip) {
			FindLedIpNative(dwHand, ip);
		}
		
		
		///Return Type: unsigned int
		///broad_ip: PCSTR->CHAR*
		///broad_port: unsigned int
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//初始化广播客户端
		public static extern  uint InitBroadCast(IntPtr broad_ip, uint broad_port);
		
		
		///Return Type: void
		///dwHand: unsigned int
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//关闭广播
		public static extern  void CloseBroadCast(uint dwHand);
		
		
		///Return Type: BOOL
		///timeout_sec: int
		///setServer: void (__stdcall *)(void*)
		///count: int*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//读卡
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Broad_GetCardList(int timeout_sec, IntPtr setServer, ref int count);
		
		
		///Return Type: void
		///timeout_sec: int
		///ip: unsigned char*
		///setServer: void (__stdcall *)(void*)
		///count: int*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//读取本地卡
		public static extern  void Broad_GetLocalCardList(int timeout_sec, [MarshalAs(UnmanagedType.LPArray, SizeConst=4)] byte[] ip, IntPtr setServer, ref int count);
		
		
		///Return Type: void
		///dwHand: unsigned int
		///Target: unsigned char*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//设置通信协议
		public static extern  void SetDevParam(uint dwHand, short DstAddr, short SrcAddr, byte ProtocolVer, byte ProtocolType, short DeviceType, byte EncryptionType, [MarshalAs(UnmanagedType.LPArray, SizeConst=4)] byte[] Secret);
		
		
		///Return Type: unsigned int
		///led: wstring
		///led_service: wstring
		///pCloseFunc: CallBackClientClose
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//设置寻找服务器的名字
		public static extern  uint CreateClientByName(IntPtr led, IntPtr led_service, CallBackClientClose pCloseFunc );
		
		
		///Return Type: int
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//服务器存活
		public static extern  int ServerIsAlive();
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///revd: unsigned char*
		///len: int
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//Program管理->播放单方案相关
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Program_Setplaylist(uint dwHand, int timeout_sec, ref return_type ack, [MarshalAs(UnmanagedType.LPArray, SizeConst=16)] byte[] revd, int len);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///revd: unsigned char*
		///len: int
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Program_Playlist(uint dwHand, int timeout_sec, ref return_type ack, [MarshalAs(UnmanagedType.LPArray, SizeConst=16)] byte[] revd, int len);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///flag: unsigned char
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//Program停止播放节目
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Program_Stop(uint dwHand, int timeout_sec, ref return_type ack, byte flag);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//Program恢复播放节目
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Program_Resume(uint dwHand, int timeout_sec, ref return_type ack);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///insertmode: unsigned char
		///inserttime: unsigned short
		///document_name: unsigned char*
		///len: int
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//Program插播
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Program_Insert(uint dwHand, int timeout_sec, ref return_type ack, byte insertmode, ushort inserttime, [MarshalAs(UnmanagedType.LPArray, SizeConst=48)] byte[] document_name, int len);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//Program取消插播
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Program_Uninsert(uint dwHand, int timeout_sec, ref return_type ack);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///lockmode: unsigned char
		///playmode: int
		///playtime: int
		///document_name: unsigned char*
		///len: int
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//Program锁定节目
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Program_Lock(uint dwHand, int timeout_sec, ref return_type ack, byte lockmode, int playmode, int playtime, [MarshalAs(UnmanagedType.LPArray, SizeConst=48)] byte[] document_name, int len);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//Program解锁节目
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Program_UnLock(uint dwHand, int timeout_sec, ref return_type ack);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///ps: unsigned char*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//Program查询显示卡播放节目信息
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Program_Querycurrprograminfo(uint dwHand, int timeout_sec, ref return_type ack, [MarshalAs(UnmanagedType.LPArray, SizeConst=32)] byte[] ps);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///playlistname: unsigned char*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//Program查询播放单方案信息
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Program_Queryplaylist(uint dwHand, int timeout_sec, ref return_type ack, [MarshalAs(UnmanagedType.LPArray, SizeConst=16)] byte[] playlistname);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///enableFlag: unsigned char
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//Program使能/禁能播放时钟到秒
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Program_Enableclocksec(uint dwHand, int timeout_sec, ref return_type ack, byte enableFlag);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///mode: unsigned char
		///num: unsigned char
		///prog: unsigned char*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//Program删除节目
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Program_Remove(uint dwHand, int timeout_sec, ref return_type ack, byte mode, byte num, [MarshalAs(UnmanagedType.LPArray, SizeConst=16)] byte[] prog);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///mode: unsigned char
		///num: unsigned char
		///szTotal: unsigned int
		///prog: unsigned char*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//Program更新节目
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Program_Update(uint dwHand, int timeout_sec, ref return_type ack, byte mode, byte num, uint szTotal, [MarshalAs(UnmanagedType.LPArray, SizeConst=16)] byte[] prog);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///rate: unsigned char*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//Program获取更新进度
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Program_GetUpdateRate(uint dwHand, int timeout_sec, ref return_type ack, ref byte rate);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///loginname: unsigned char*
		///loginname_len: int
		///password: unsigned char*
		///loginpsw_len: int
		///randomcode: unsigned char*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//User用户登陆
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool UserLogin(uint dwHand, int timeout_sec, ref return_type ack, [MarshalAs(UnmanagedType.LPArray, SizeConst=16)] byte[] loginname, int loginname_len, [MarshalAs(UnmanagedType.LPArray, SizeConst=16)] byte[] password, int loginpsw_len, [MarshalAs(UnmanagedType.LPArray, SizeConst=4)] byte[] randomcode);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//User用户退出登陆
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool UserLogout(uint dwHand, int timeout_sec, ref return_type ack);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//User密码复位
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool UserResetPassword(uint dwHand, int timeout_sec, ref return_type ack);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///u_type: unsigned char
		///old_psw: unsigned char*
		///old_psw_len: int
		///new_psw: unsigned char*
		///new_psw_len: int
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//User密码修改
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool UserChangePassword(uint dwHand, int timeout_sec, ref return_type ack, byte u_type, [MarshalAs(UnmanagedType.LPArray, SizeConst=16)] byte[] old_psw, int old_psw_len, [MarshalAs(UnmanagedType.LPArray, SizeConst=16)] byte[] new_psw, int new_psw_len);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///user_name: unsigned char*
		///user_n_len: int
		///user_psw: unsigned char*
		///user_psw_len: int
		///anti_user_psw: unsigned char*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//User用户删除
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool UserDelete(uint dwHand, int timeout_sec, ref return_type ack, [MarshalAs(UnmanagedType.LPArray, SizeConst=16)] byte[] user_name, int user_n_len, [MarshalAs(UnmanagedType.LPArray, SizeConst=16)] byte[] user_psw, int user_psw_len, [MarshalAs(UnmanagedType.LPArray, SizeConst=16)] byte[] anti_user_psw);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///user_num: unsigned char*
		///user_name: unsigned char*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//User用户查询
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool UserQueryRegistered(uint dwHand, int timeout_sec, ref return_type ack, [MarshalAs(UnmanagedType.LPArray, SizeConst=4)] byte[] user_num, [MarshalAs(UnmanagedType.LPArray, SizeConst=16)] byte[] user_name);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///order: unsigned char
		///name: unsigned char*
		///LayoutMode: unsigned char
		///X: unsigned short
		///Y: unsigned short
		///Width: unsigned short
		///Height: unsigned short
		///transparency: unsigned char
		///BgColor: unsigned int
		///CoverFlag: unsigned char
		///saveflag: unsigned char
		///StartDate: unsigned char[3]
		///StopDate: unsigned char[3]
		///OnTime: unsigned char[3]
		///OffTime: unsigned char[3]
		///FontName: unsigned char*
		///FontSize: unsigned short
		///FontColor: unsigned int
		///FontCode: unsigned char
		///DisplayEffects: unsigned char
		///DisplaySpeed: unsigned char
		///ClearEffects: unsigned char
		///ClearSpeed: unsigned char
		///PixelSpeed: unsigned char
		///StayTime: unsigned char
		///BulletinContent: unsigned char*
		///N: int
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//Bulletin发送口令和关键字
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Bulletin_Send(uint dwHand, int timeout_sec, ref return_type ack, byte order, [MarshalAs(UnmanagedType.LPArray, SizeConst = 16)] byte[] name, byte LayoutMode, ushort X, ushort Y, ushort Width, ushort Height, byte transparency, uint BgColor, byte CoverFlag, byte saveflag, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] byte[] StartDate, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] byte[] StopDate, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] byte[] OnTime, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] byte[] OffTime, [MarshalAs(UnmanagedType.LPArray, SizeConst = 48)] byte[] FontName, ushort FontSize, uint FontColor, byte FontCode, byte DisplayEffects, byte DisplaySpeed, byte ClearEffects, byte ClearSpeed, byte PixelSpeed, byte StayTime, [MarshalAs(UnmanagedType.LPArray, SizeConst = 512)] byte[] BulletinContent, int N);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///numList: unsigned char*
		///count: unsigned char
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//Bulletin删除口令和关键字
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Bulletin_Delete(uint dwHand, int timeout_sec, ref return_type ack, [MarshalAs(UnmanagedType.LPArray, SizeConst = 16)] byte[] numList, byte count);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Bulletin_AllSave(uint dwHand, int timeout_sec, ref return_type ack);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//Bulletin使能口令和关键字
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Bulletin_Enable(uint dwHand, int timeout_sec, ref return_type ack);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//Bulletin禁能口令和关键字
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Bulletin_Disable(uint dwHand, int timeout_sec, ref return_type ack);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///SourcePath: unsigned char*
		///s_len: int
		///TargetPath: unsigned char*
		///t_len: int
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//拷贝文件
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool RMCopyFile(uint dwHand, int timeout_sec, ref return_type ack, [MarshalAs(UnmanagedType.LPArray, SizeConst=48)] byte[] SourcePath, int s_len, [MarshalAs(UnmanagedType.LPArray, SizeConst=48)] byte[] TargetPath, int t_len);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///SourcePath: unsigned char*
		///s_len: int
		///TargetPath: unsigned char*
		///t_len: int
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//移动文件
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool RMMoveFile(uint dwHand, int timeout_sec, ref return_type ack, [MarshalAs(UnmanagedType.LPArray, SizeConst=48)] byte[] SourcePath, int s_len, [MarshalAs(UnmanagedType.LPArray, SizeConst=48)] byte[] TargetPath, int t_len);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///TargetPath: unsigned char*
		///t_len: int
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//删除文件
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool RMDeleteFile(uint dwHand, int timeout_sec, ref return_type ack, [MarshalAs(UnmanagedType.LPArray, SizeConst=48)] byte[] TargetPath, int t_len);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///OldName: unsigned char*
		///o_len: int
		///NewName: unsigned char*
		///n_len: int
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//重命名文件
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool RMRenameFile(uint dwHand, int timeout_sec, ref return_type ack, [MarshalAs(UnmanagedType.LPArray, SizeConst=48)] byte[] OldName, int o_len, [MarshalAs(UnmanagedType.LPArray, SizeConst=48)] byte[] NewName, int n_len);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///TargetPath: unsigned char*
		///t_len: int
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//创建文件夹
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool RMMakeDir(uint dwHand, int timeout_sec, ref return_type ack, [MarshalAs(UnmanagedType.LPArray, SizeConst=48)] byte[] TargetPath, int t_len);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///TargetPath: unsigned char*
		///t_len: int
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//清空文件夹
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool RMClearDir(uint dwHand, int timeout_sec, ref return_type ack, [MarshalAs(UnmanagedType.LPArray, SizeConst=48)] byte[] TargetPath, int t_len);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///FtpIP: unsigned char*
		///f_len: int
		///TargetName: unsigned char*
		///t_len: int
		///SavePath: unsigned char*
		///s_len: int
		///LoginName: unsigned char*
		///n_len: int
		///LoginPassword: unsigned char*
		///p_len: int
		///FtpPort: unsigned short
		///FileSize: int
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//下载文件
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool RMDownloadFileFromServer(uint dwHand, int timeout_sec, ref return_type ack, [MarshalAs(UnmanagedType.LPArray, SizeConst=48)] byte[] FtpIP, int f_len, [MarshalAs(UnmanagedType.LPArray, SizeConst=48)] byte[] TargetName, int t_len, [MarshalAs(UnmanagedType.LPArray, SizeConst=48)] byte[] SavePath, int s_len, [MarshalAs(UnmanagedType.LPArray, SizeConst=48)] byte[] LoginName, int n_len, [MarshalAs(UnmanagedType.LPArray, SizeConst=48)] byte[] LoginPassword, int p_len, ushort FtpPort, int FileSize);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//取消下载文件
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool RMCancelDownloadFile(uint dwHand, int timeout_sec, ref return_type ack);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///FtpIP: unsigned char*
		///f_len: int
		///LoginName: unsigned char*
		///n_len: int
		///LoginPassword: unsigned char*
		///p_len: int
		///FileType: unsigned char
		///TargetName: unsigned char*
		///t_len: int
		///RemoteSavePath: unsigned char*
		///s_len: int
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//上传文件
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool RMUpLoadFileToFtpServer(uint dwHand, int timeout_sec, ref return_type ack, [MarshalAs(UnmanagedType.LPArray, SizeConst=48)] byte[] FtpIP, int f_len, [MarshalAs(UnmanagedType.LPArray, SizeConst=48)] byte[] LoginName, int n_len, [MarshalAs(UnmanagedType.LPArray, SizeConst=48)] byte[] LoginPassword, int p_len, byte FileType, [MarshalAs(UnmanagedType.LPArray, SizeConst=48)] byte[] TargetName, int t_len, [MarshalAs(UnmanagedType.LPArray, SizeConst=48)] byte[] RemoteSavePath, int s_len);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//取消上传文件
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool RMCancelUploadFile(uint dwHand, int timeout_sec, ref return_type ack);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///timestamp: int
		///ProcessState: unsigned char*
		///ProcessRate: unsigned char*
		///taskID: int*
		///error: short*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//查询任务状态
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool RMQueryFtpTaskStatus(uint dwHand, int timeout_sec, ref return_type ack, int timestamp, ref byte ProcessState, ref byte ProcessRate, ref int taskID, ref short error);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///timestamp: int
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//取消URL下载文件
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool RMCancelDownloadFileFromUrlList(uint dwHand, int timeout_sec, ref return_type ack, int timestamp);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///Disk: unsigned char*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//查询储存磁盘分区结构
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool RMQueryDiskList(uint dwHand, int timeout_sec, ref return_type ack, [MarshalAs(UnmanagedType.LPArray, SizeConst=4)] byte[] Disk);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///Data: unsigned char*
		///reallen: int
		///r_info: unsigned char*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//查询磁盘详情
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool RMQueryDiskInfo(uint dwHand, int timeout_sec, ref return_type ack, [MarshalAs(UnmanagedType.LPArray, SizeConst=4)] byte[] Data, int reallen, [MarshalAs(UnmanagedType.LPArray, SizeConst=36)] byte[] r_info);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///Data: unsigned char*
		///reallen: int
		///Format: unsigned char
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//格式化磁盘
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool RMFormatDisk(uint dwHand, int timeout_sec, ref return_type ack, [MarshalAs(UnmanagedType.LPArray, SizeConst=4)] byte[] Data, int reallen, byte Format);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///Data: unsigned char*
		///reallen: int
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//挂载磁盘
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool RMMountDisk(uint dwHand, int timeout_sec, ref return_type ack, [MarshalAs(UnmanagedType.LPArray, SizeConst=4)] byte[] Data, int reallen);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//数据同步
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool RMSyncData(uint dwHand, int timeout_sec, ref return_type ack);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///total_size: int
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//更新程序
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool RMUpdateScreenFile(uint dwHand, int timeout_sec, ref return_type ack, int total_size);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///type: unsigned char
		///rate: unsigned char*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//查询FTP下载状态
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool RMGetFileDownloadState(uint dwHand, int timeout_sec, ref return_type ack, byte type, ref byte rate);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//硬件系统重启
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Conf_SystemReboot(uint dwHand, int timeout_sec, ref return_type ack);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///enableflag: unsigned char
		///filepath: unsigned char*
		///filelen: int
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//设置启动LOGO
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Conf_SetBootLogo(uint dwHand, int timeout_sec, ref return_type ack, byte enableflag, [MarshalAs(UnmanagedType.LPArray, SizeConst=48)] byte[] filepath, int filelen);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///screenw: short
		///screenh: short
		///resolutionw: short
		///resolutionh: short
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//更改开机设置
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Conf_SetBootPara(uint dwHand, int timeout_sec, ref return_type ack, short screenw, short screenh, short resolutionw, short resolutionh);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///year: unsigned short
		///month: unsigned char
		///day: unsigned char
		///hour: unsigned char
		///minute: unsigned char
		///second: unsigned char
		///week: unsigned char
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//校正日期和时间
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Conf_SystemClockCorrect(uint dwHand, int timeout_sec, ref return_type ack, ushort year, byte Month, byte Day, byte Hour, byte Minute, byte Second, byte Week);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///bEnable: unsigned char
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//使能屏体调试模式
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Conf_EnableScreenDebug(uint dwHand, int timeout_sec, ref return_type ack, byte bEnable);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///RtcTime: unsigned char*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//查询时钟芯片当前时间
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Conf_QueryCurrRtcTime(uint dwHand, int timeout_sec, ref return_type ack, [MarshalAs(UnmanagedType.LPArray, SizeConst=16)] byte[] RtcTime);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///ScreenStatus: unsigned char
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//强制切换屏体状态
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Conf_ForceSwitchScreen(uint dwHand, int timeout_sec, ref return_type ack, byte ScreenStatus);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///brightnessinfo: unsigned char*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//手动控制亮度
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Conf_AdjustBrightness(uint dwHand, int timeout_sec, ref return_type ack, [MarshalAs(UnmanagedType.LPArray, SizeConst=3)] byte[] brightnessinfo);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///ControllerID: unsigned char*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//读取控制卡ID
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Conf_ReadControllerID(uint dwHand, int timeout_sec, ref return_type ack, [MarshalAs(UnmanagedType.LPArray, SizeConst=16)] byte[] ControllerID);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///ControllerName: unsigned char*
		///len: int
		///id: unsigned char*
		///matchid: unsigned short
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//设置控制卡名字
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Conf_SetCardName(uint dwHand, int timeout_sec, ref return_type ack, [MarshalAs(UnmanagedType.LPArray, SizeConst=32)] byte[] ControllerName, int len, [MarshalAs(UnmanagedType.LPArray, SizeConst=6)] byte[] id, ushort matchid);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///CopyrigntInformation: unsigned char*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//读取版权信息
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Conf_ReadCopyrightInfo(uint dwHand, int timeout_sec, ref return_type ack, [MarshalAs(UnmanagedType.LPArray, SizeConst=384)] byte[] CopyrigntInformation);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//打开智能优化
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Conf_SetDispOptimizationOption(uint dwHand, int timeout_sec, ref return_type ack);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///controlstatusinfo: unsigned char*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//查询控制卡状态
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Conf_QueryControllerStatus(uint dwHand, int timeout_sec, ref return_type ack, [MarshalAs(UnmanagedType.LPArray, SizeConst=204)] byte[] controlstatusinfo);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///pinginfo: unsigned char*
		///count: int*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//PING命令
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Conf_Ping(uint dwHand, int timeout_sec, ref return_type ack, [MarshalAs(UnmanagedType.LPArray, SizeConst=4)] byte[] pinginfo, ref int count);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///RelayStatus: unsigned char
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//设置继电器状态
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Conf_SetRelayStatus(uint dwHand, int timeout_sec, ref return_type ack, byte RelayStatus);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///RelayStatus: unsigned char*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//查询继电器状态
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Conf_QueryRelayStatus(uint dwHand, int timeout_sec, ref return_type ack, [MarshalAs(UnmanagedType.LPArray, SizeConst=16)] byte[] RelayStatus);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///FileName: unsigned char*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//截屏命令
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Conf_ScreenCapture(uint dwHand, int timeout_sec, ref return_type ack, [MarshalAs(UnmanagedType.LPArray, SizeConst=16)] byte[] FileName);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//恢复出厂设置
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Conf_RestoreFactorySettings(uint dwHand, int timeout_sec, ref return_type ack);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///bLockMode: unsigned char
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//锁定屏幕
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Conf_LockScreen(uint dwHand, int timeout_sec, ref return_type ack, byte bLockMode);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///Name: unsigned char*
		///Value: unsigned char*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//查询属性值
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Conf_QueryProperty(uint dwHand, int timeout_sec, ref return_type ack, [MarshalAs(UnmanagedType.LPArray, SizeConst=32)] byte[] Name, [MarshalAs(UnmanagedType.LPArray, SizeConst=32)] byte[] Value);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///bVolume: unsigned char
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//调节音量
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Conf_SetVolume(uint dwHand, int timeout_sec, ref return_type ack, byte bVolume);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///StorageMedia: unsigned char
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//系统初始化
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Conf_SystemInitialize(uint dwHand, int timeout_sec, ref return_type ack, byte StorageMedia);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///Value: unsigned char*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//查询系统版本信息
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Conf_QuerySysVersionInfo(uint dwHand, int timeout_sec, ref return_type ack, [MarshalAs(UnmanagedType.LPArray, SizeConst=47)] byte[] Value);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//启动智能通知
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Conf_UpdatePromptInfo(uint dwHand, int timeout_sec, ref return_type ack);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//Ftp服务器复位
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Conf_FtpServerReset(uint dwHand, int timeout_sec, ref return_type ack);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///flag: unsigned char
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//设置输出类型
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Conf_SetOutputType(uint dwHand, int timeout_sec, ref return_type ack, byte flag);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///propertType: unsigned char
		///Name: unsigned char*
		///Value: unsigned char*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//设置属性值
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Conf_SetProperty(uint dwHand, int timeout_sec, ref return_type ack, byte propertType, [MarshalAs(UnmanagedType.LPArray, SizeConst=32)] byte[] Name, [MarshalAs(UnmanagedType.LPArray, SizeConst=32)] byte[] Value);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///mode: unsigned char
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//清除共享素材
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Conf_CleanShareMaterial(uint dwHand, int timeout_sec, ref return_type ack, byte mode);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///flag: unsigned char
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Conf_SetIPDisplayFlag(uint dwHand, int timeout_sec, ref return_type ack, byte flag);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///barcode: unsigned char*
		///len: int
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//发送条形码
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Conf_SetBarcode(uint dwHand, int timeout_sec, ref return_type ack, [MarshalAs(UnmanagedType.LPArray, SizeConst=64)] byte[] barcode, int len);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///info: unsigned char*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//查询屏体参数
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Conf_QueryScreenParameter(uint dwHand, int timeout_sec, ref return_type ack, [MarshalAs(UnmanagedType.LPArray, SizeConst=262)] byte[] info);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///AppPath: unsigned char*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool App_Install(uint dwHand, int timeout_sec, ref return_type ack, [MarshalAs(UnmanagedType.LPArray, SizeConst=20)] byte[] AppPath);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///AppPath: unsigned char*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//设备卸载应用
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool App_Uninstall(uint dwHand, int timeout_sec, ref return_type ack, [MarshalAs(UnmanagedType.LPArray, SizeConst=20)] byte[] AppPath);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///AppPath: unsigned char*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//设备激活应用
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool App_Activate(uint dwHand, int timeout_sec, ref return_type ack, [MarshalAs(UnmanagedType.LPArray, SizeConst=20)] byte[] AppPath);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///reset_flag: unsigned char
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//重启应用
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool App_Restart(uint dwHand, int timeout_sec, ref return_type ack, byte reset_flag);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///AppInfo: unsigned char*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//查询设备中已经安装的应用信息
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool App_QueryInstalled(uint dwHand, int timeout_sec, ref return_type ack, [MarshalAs(UnmanagedType.LPArray, SizeConst=1638)] byte[] AppInfo);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///currInfo: unsigned char*
		///Info_len: int*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//查询当前应用
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool App_QueryCurrInfo(uint dwHand, int timeout_sec, ref return_type ack, [MarshalAs(UnmanagedType.LPArray, SizeConst=20)] byte[] currInfo, ref int Info_len);
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///total_size: int
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//获取应用
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool App_Get(uint dwHand, int timeout_sec, ref return_type ack, int total_size);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//更新应用
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool App_Update(uint dwHand, int timeout_sec, ref return_type ack);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///AppName: unsigned char*
		///name_len: int
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//安装字库
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Font_Install(uint dwHand, int timeout_sec, ref return_type ack, [MarshalAs(UnmanagedType.LPArray, SizeConst=16)] byte[] AppName, int name_len);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///r_info: unsigned char*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//字库查询
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Font_QueryInstalled(uint dwHand, int timeout_sec, ref return_type ack, [MarshalAs(UnmanagedType.LPArray, SizeConst=1414)] byte[] r_info);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///UninstallMode: unsigned char
		///FontName: unsigned char*
		///length: int
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//删除字库
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Font_Uninstall(uint dwHand, int timeout_sec, ref return_type ack, byte UninstallMode, [MarshalAs(UnmanagedType.LPArray, SizeConst=20)] byte[] FontName, int length);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///currInfo: unsigned char*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//查询板载FPGA版本信息
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool FPGA_GetVer(uint dwHand, int timeout_sec, ref return_type ack, [MarshalAs(UnmanagedType.LPArray, SizeConst=20)] byte[] currInfo);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///progress: unsigned char*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//更新板载FPGA
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool FPGA_Update(uint dwHand, int timeout_sec, ref return_type ack, [MarshalAs(UnmanagedType.LPArray, SizeConst=36)] byte[] progress);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///updatesync: unsigned char
		///updatesyncflag: unsigned short
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//更新扫描参数和板载同步参数
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool FPGA_UpdateSyncScanParas(uint dwHand, int timeout_sec, ref return_type ack, byte updatesync, ushort updatesyncflag);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///controllerid: unsigned char*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//获取FPGA的控制芯片ID
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool FPGA_GetControllerID(uint dwHand, int timeout_sec, ref return_type ack, [MarshalAs(UnmanagedType.LPArray, SizeConst=32)] byte[] controllerid);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///lk: unsigned char
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//板载FPGA屏锁
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool FPGA_ScreenLock(uint dwHand, int timeout_sec, ref return_type ack, byte lk);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//板载FPGA复位
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool FPGA_Reset(uint dwHand, int timeout_sec, ref return_type ack);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///s_data: unsigned char*
		///s_len: int
		///r_data: unsigned char*
		///r_len: int*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//板载FPGA透传指令
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool FPGA_SendPassTrough(uint dwHand, int timeout_sec, ref return_type ack, [MarshalAs(UnmanagedType.LPArray, SizeConst=1500)] byte[] s_data, int s_len, [MarshalAs(UnmanagedType.LPArray, SizeConst=1536)] byte[] r_data, ref int r_len);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///waittimeout: unsigned short
		///def_waittimeout: int*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//板载芯片接口等待超时时间
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool FPGA_SetCommWaitTimeOut(uint dwHand, int timeout_sec, ref return_type ack, ushort waittimeout, ref int def_waittimeout);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//进入调试模式
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool FPGA_StartScan(uint dwHand, int timeout_sec, ref return_type ack);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//退出调试状态
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool FPGA_ExitScan(uint dwHand, int timeout_sec, ref return_type ack);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///modle_type: short
		///mu: short
		///hu: short
		///empty_point_num: short
		///empty_row_num: short
		///chipid: short
		///decoder_unen: unsigned char
		///routeseq: unsigned char
		///chn: unsigned char
		///scan: unsigned char
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//设置驱动芯片参数
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool FPGA_ScanSetMParas(uint dwHand, int timeout_sec, ref return_type ack, short modle_type, short mu, short hu, short empty_point_num, short empty_row_num, short chipid, byte decoder_unen, byte routeseq, byte chn, byte scan);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///DA: unsigned char
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//设置芯片DA地址
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool FPGA_ScanSetDA(uint dwHand, int timeout_sec, ref return_type ack, byte DA);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///OE: unsigned char
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//设置OE信号
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool FPGA_ScanSetOE(uint dwHand, int timeout_sec, ref return_type ack, byte OE);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///red: unsigned char
		///green: unsigned char
		///blue: unsigned char
		///black: unsigned char
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//设置调试颜色
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool FPGA_ScanFillRGB(uint dwHand, int timeout_sec, ref return_type ack, byte red, byte green, byte blue, byte black);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///red: unsigned char
		///green: unsigned char
		///blue: unsigned char
		///black: unsigned char
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//设置调试像素点像素
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool FPGA_ScanFillRGB_PIN(uint dwHand, int timeout_sec, ref return_type ack, byte red, byte green, byte blue, byte black);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///RowsPerChn: unsigned short
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//设置扫描参数每个通道的行数
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool FPGA_ScanSetRowsPerChn(uint dwHand, int timeout_sec, ref return_type ack, ushort RowsPerChn);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///FoldNum: unsigned short
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//设置扫描参数折叠行数
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool FPGA_ScanSetFoldNum(uint dwHand, int timeout_sec, ref return_type ack, ushort FoldNum);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///PixelPos: unsigned short
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//画定位点
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool FPGA_ScanDrawPixel(uint dwHand, int timeout_sec, ref return_type ack, ushort PixelPos);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///RowPos: unsigned short
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//画定位行
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool FPGA_ScanDrawRow(uint dwHand, int timeout_sec, ref return_type ack, ushort RowPos);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///EnableFlag: unsigned char
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//使能/禁能定时任务
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool SMEnableSchTask(uint dwHand, int timeout_sec, ref return_type ack, byte EnableFlag);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//删除所有定时任务
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool SMClearAllSchTask(uint dwHand, int timeout_sec, ref return_type ack);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///LogMode: unsigned char
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//设置软件中log查看方式
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Log_SetLevel(uint dwHand, int timeout_sec, ref return_type ack, byte LogMode);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//清除硬件的LOG信息
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Log_ClearFile(uint dwHand, int timeout_sec, ref return_type ack);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///mac: unsigned char*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//软件对设备MAC地址设置
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Network_SetMacAddress(uint dwHand, int timeout_sec, ref return_type ack, [MarshalAs(UnmanagedType.LPArray, SizeConst=6)] byte[] mac);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///setipinfo: unsigned char*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//设置硬件的以太网口IP模式
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Network_SetEthernetIP(uint dwHand, int timeout_sec, ref return_type ack, [MarshalAs(UnmanagedType.LPArray, SizeConst=16)] byte[] setipinfo);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///ip: unsigned char*
		///mask: unsigned char*
		///gateway: unsigned char*
		///id: unsigned char*
		///matchId: short
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//设置控制卡IP地址
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Network_SetIp(uint dwHand, int timeout_sec, ref return_type ack, [MarshalAs(UnmanagedType.LPArray, SizeConst=4)] byte[] ip, [MarshalAs(UnmanagedType.LPArray, SizeConst=4)] byte[] mask, [MarshalAs(UnmanagedType.LPArray, SizeConst=4)] byte[] gateway, [MarshalAs(UnmanagedType.LPArray, SizeConst=6)] byte[] id, short matchId);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///setServer: unsigned char*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//设置gscreen工作模式
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Network_EnableClientMode(uint dwHand, int timeout_sec, ref return_type ack, [MarshalAs(UnmanagedType.LPArray, SizeConst=24)] byte[] setServer);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///heartbeatinfo: unsigned char*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//设置搜索时间
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Network_Search(uint dwHand, int timeout_sec, ref return_type ack, [MarshalAs(UnmanagedType.LPArray, SizeConst=48)] byte[] heartbeatinfo);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///path: unsigned char*
		///path_len: int
		///userName: unsigned char*
		///name_len: int
		///pwd: unsigned char*
		///pwd_len: int
		///Ip: unsigned char*
		///port: unsigned short
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//设置远程FTP服务器
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Network_SetRemoteFtpServer(uint dwHand, int timeout_sec, ref return_type ack, [MarshalAs(UnmanagedType.LPArray, SizeConst=48)] byte[] path, int path_len, [MarshalAs(UnmanagedType.LPArray, SizeConst=48)] byte[] userName, int name_len, [MarshalAs(UnmanagedType.LPArray, SizeConst=48)] byte[] pwd, int pwd_len, [MarshalAs(UnmanagedType.LPArray, SizeConst=48)] byte[] Ip, ushort port);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///mode: unsigned char
		///id: unsigned char*
		///matchid: short
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//开启/关闭DHCP
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Network_SetIpMode(uint dwHand, int timeout_sec, ref return_type ack, byte mode, [MarshalAs(UnmanagedType.LPArray, SizeConst=6)] byte[] id, short matchid);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//系统重启
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Mon_SystemReboot(uint dwHand, int timeout_sec, ref return_type ack);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//应用激励播放
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Mon_ActiveDefaultApp(uint dwHand, int timeout_sec, ref return_type ack);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///setipinfo: unsigned char*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//设置硬件的以太网口IP模式
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Mon_SetEthernetIP(uint dwHand, int timeout_sec, ref return_type ack, [MarshalAs(UnmanagedType.LPArray, SizeConst=16)] byte[] setipinfo);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///BatchCmdUUID: unsigned int
		///BatchFileID: unsigned int*
		///Status: unsigned char*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//查询批量指令状态
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Batch_QueryBatchCmdStatus(uint dwHand, int timeout_sec, ref return_type ack, uint BatchCmdUUID, ref uint BatchFileID, [MarshalAs(UnmanagedType.LPArray, SizeConst=4)] byte[] Status);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///CmdTimeStamp: unsigned int
		///r_data: unsigned char*
		///r_len: int*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//查询指令状态
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Global_QueryCmdStatus(uint dwHand, int timeout_sec, ref return_type ack, uint CmdTimeStamp, [MarshalAs(UnmanagedType.LPArray, SizeConst=512)] byte[] r_data, ref int r_len);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///data: unsigned char*
		///len: int
		///r_data: unsigned char*
		///r_len: int*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//透传各种主控指令
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool UART_ThroughTrans(uint dwHand, int timeout_sec, ref return_type ack, [MarshalAs(UnmanagedType.LPArray, SizeConst=272)] byte[] data, int len, [MarshalAs(UnmanagedType.LPArray, SizeConst=272)] byte[] r_data, ref int r_len);
		
		
		///Return Type: BOOL
		///startFindCard: void (__stdcall *)(void*)
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//局域网内查找到指定卡回调
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool StartFindCard(  CallBackStartFindCard startFindCard ); 

		
		///Return Type: BOOL
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		//停止局域网内查找到指定卡回调
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool StopFindCard(  );
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///flag: unsigned char
		///id: unsigned char*
		///matchid: unsigned short
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode )]
		//扫描wifi
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Wifi_Scan(uint dwHand, int timeout_sec, ref return_type ack, byte flag, [MarshalAs(UnmanagedType.LPArray, SizeConst=6)] byte[] id, ushort matchid);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///id: unsigned char*
		///matchid: unsigned short
		///info: unsigned char*
		///pLen: short*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode )]
		//获取wifi扫描结果
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Wifi_GetScanResults(uint dwHand, int timeout_sec, ref return_type ack, [MarshalAs(UnmanagedType.LPArray, SizeConst=6)] byte[] id, ushort matchid, [MarshalAs(UnmanagedType.LPArray, SizeConst=8192)] byte[] info, ref short pLen);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///ssid: unsigned char*
		///Psk: unsigned char*
		///id: unsigned char*
		///matchid: unsigned short
		///wifiMode: unsigned char
		///ip: unsigned char*
		///submask: unsigned char*
		///gateway: unsigned char*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode )]
		//连接wifi网络
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Wifi_ConnectNetwork(uint dwHand, int timeout_sec, ref return_type ack, [MarshalAs(UnmanagedType.LPArray, SizeConst=16)] byte[] ssid, [MarshalAs(UnmanagedType.LPArray, SizeConst=16)] byte[] Psk, [MarshalAs(UnmanagedType.LPArray, SizeConst=6)] byte[] id, ushort matchid, byte wifiMode, [MarshalAs(UnmanagedType.LPArray, SizeConst=4)] byte[] ip, [MarshalAs(UnmanagedType.LPArray, SizeConst=4)] byte[] submask, [MarshalAs(UnmanagedType.LPArray, SizeConst=4)] byte[] gateway);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///ssid: unsigned char*
		///id: unsigned char*
		///matchid: unsigned short
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode )]
		//断开无线网络
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Wifi_DisconnectNetwork(uint dwHand, int timeout_sec, ref return_type ack, [MarshalAs(UnmanagedType.LPArray, SizeConst=16)] byte[] ssid, [MarshalAs(UnmanagedType.LPArray, SizeConst=6)] byte[] id, ushort matchid);
		
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///timeout_sec: int
		///ack: return_type*
		///flag: unsigned char
		///ssid: unsigned char*
		///psk: unsigned char*
		///ip: unsigned char*
		///dhcp: unsigned char
		///id: unsigned char*
		///matchid: unsigned short
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode )]
		//设置SoftAp网络
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool Wifi_SetApProperty(uint dwHand, int timeout_sec, ref return_type ack, byte flag, [MarshalAs(UnmanagedType.LPArray, SizeConst=16)] byte[] ssid, [MarshalAs(UnmanagedType.LPArray, SizeConst=16)] byte[] psk, [MarshalAs(UnmanagedType.LPArray, SizeConst=4)] byte[] ip, byte dhcp, [MarshalAs(UnmanagedType.LPArray, SizeConst=6)] byte[] id, ushort matchid);
		
		
		///Return Type: bool
		///dwHand: unsigned int
		///timeout_sec: int
		///cmd_group: unsigned char
		///cmd: unsigned char
		///cmd_data: unsigned char*
		///data_len: short
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode )]
		//通用类指令
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool SendBuff(uint dwHand, int timeout_sec, byte cmd_group, byte cmd, [MarshalAs(UnmanagedType.LPArray, SizeConst=1024)] byte[] cmd_data, short data_len, ref return_type ack);
		
		
		///Return Type: bool
		///dwHand: unsigned int
		///timeout_sec: int
		///cmd_group: unsigned char
		///cmd: unsigned char
		///cmd_data: unsigned char*
		///data_len: short
		///data: unsigned char*
		///p_recv_len: short*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode )]
		//通用查询类指令
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool SendAndRecvBuff(uint dwHand, int timeout_sec, byte cmd_group, byte cmd, [MarshalAs(UnmanagedType.LPArray, SizeConst=1024)] byte[] cmd_data, short data_len, [MarshalAs(UnmanagedType.LPArray, SizeConst=8192)] byte[] data, ref short p_recv_len);

		

		///Return Type: BOOL
		///dwHand: unsigned int
		///remotePath: unsigned char*
		///localPath: unsigned char*
		///overWrite: bool
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode )]
		//增加文件任务
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool AddFileTask(uint dwHand, [MarshalAs(UnmanagedType.LPArray, SizeConst=260)] byte[] remotePath, [MarshalAs(UnmanagedType.LPArray, SizeConst=260)] byte[] localPath, bool overWrite);
		
		///Return Type: BOOL
		///dwHand: unsigned int
		///remotePath: unsigned char*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode )]
		//增加文件夹任务
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool AddDirTask(uint dwHand, [MarshalAs(UnmanagedType.LPArray, SizeConst=260)] byte[] remotePath);
		

		///Return Type: unsigned int
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode )]
		//初始化FTP
		public static extern  uint CreateFtp();
		
		///Return Type: void
		///dwFtp: unsigned int
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode )]
		//释放FTP
		public static extern  void DestroyFtp(uint dwFtp);
		
		///Return Type: BOOL
		///dwFtp: unsigned int
		///ip: unsigned char*
		///port: short
		///user: unsigned char*
		///pwd: unsigned char*
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode )]
		//登录FTP服务器
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool LoginFtp(uint dwFtp, [MarshalAs(UnmanagedType.LPArray, SizeConst=16)] byte[] ip, short port, [MarshalAs(UnmanagedType.LPArray, SizeConst=260)] byte[] user, [MarshalAs(UnmanagedType.LPArray, SizeConst=260)] byte[] pwd);

		///Return Type: void
		///dwFtp: unsigned int
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode )]
		//登出FTP服务器
		public static extern  void CloseFtp(uint dwFtp);
		
		///Return Type: BOOL
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode )]
		//启动线程
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool RunTask(uint dwFtp);

		///Return Type: BOOL
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode )]
		//任务空
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern  bool TaskEmpty(uint dwFtp);

		///Return Type: void
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode )]
		//清除任务
		public static extern  void CancelTask(uint dwFtp);

		///Return Type: int
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode )]
		//获取文件列表
		public static extern  int GetDir(uint dwFtp, [MarshalAs(UnmanagedType.LPArray, SizeConst=260)] byte[] path, [MarshalAs(UnmanagedType.LPArray, SizeConst=65536)] byte[] dirList);

		///Return Type: void
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode )]
		//总传输量，当前传输量，码率，剩余时长，任务总数，完成任务数
		public static extern  void GetRate(uint dwFtp, ref int total, ref int cur, ref int rate, ref int remainMS, ref int taskCount, ref int completeCount);

		
	}
}
