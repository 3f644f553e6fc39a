/*
 * Declares managed bindings, through platform invoke, to functions exported by the native
 * LedNetServerLib library, plus one thin wrapper, FindLedIp. Most command bindings share one
 * shape: a UInt32 first argument, an int timeout_sec, a return_type passed by reference, then
 * command-specific arguments, with a Boolean result read as a single byte. Text and binary data
 * travel as Byte[] buffers, so the caller chooses the encoding and fills the bytes. The native
 * side reads those buffers through pinned pointers, writes replies into them and into the ref
 * arguments, and the caller reads the result, ack and buffers after the call returns. The class
 * keeps no fields, so any state that lasts across calls lives inside the native library.
 */
using System;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using LedshowCommand;

namespace YQLedNetServerLib
{
    /// <summary>
    /// Every declared method is static and the class has no fields, so it is never needed as an
    /// instance; it only groups the bindings and the three callback delegate types.
    /// </summary>
    public class LedNetServerLibAPI
    {
        /// <summary>
        /// Both parameters are optional, so InitSock() passes minorVer 2 and majorVer 2. The minor
        /// value comes first: InitSock(1, 2) sets minorVer to 1 and majorVer to 2, which is the
        /// reverse of the usual major.minor reading order.
        /// </summary>
        [DllImport("LedNetServerLib.dll",CharSet=CharSet.Unicode)]
        public static extern void InitSock(Byte minorVer = 2, byte majorVer = 2);
        [DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
        public static extern void ReleaseSock();
        /// <summary>
        /// The two callbacks are stored by the native library and fire later on its own threads,
        /// not during this call. Keep both delegate instances alive in a field for as long as the
        /// server runs, and make their bodies safe to run concurrently with the caller.
        /// </summary>
        [DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern Boolean StartServer(byte[] ip,UInt32 port,CallBackLedConnect pConnectFunc,CallBackLedClose pCloseFunc);
        /// <summary>
        /// Returns nothing, so this call gives the caller no way to tell whether a server was
        /// running or whether shutdown succeeded.
        /// </summary>
        [DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
        public static extern void CloseServer();
        /// <summary>
        /// time_sec is a signed int, so zero or a negative value can be passed. The binding
        /// forwards it unchanged and does no range check.
        /// </summary>
        [DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
        public static extern void SetLedAliveTick(UInt32 dwHand,int time_sec);
        /// <summary>
        /// led_ip is a Byte[] with no length argument, so native code receives only a pointer to
        /// its first element and must find the extent on its own. The UInt32 result is returned
        /// raw, and nothing here tests it for a failure value.
        /// </summary>
        [DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
        public static extern UInt32 CreateClient(byte[] led_ip,UInt32 led_port,CallBackClientClose pCloseFunc);
        /// <summary>
        /// Takes the same kind of UInt32 that CreateClient returns and reports no status back to
        /// the caller.
        /// </summary>
        [DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
        public static extern void DestroyClient(UInt32 dwHand);
        /// <summary>
        /// [In, Out] makes the copy direction explicit. A byte array is blittable, so the runtime
        /// pins it and native writes land directly in the caller's array. This binding is private
        /// so callers go through FindLedIp.
        /// </summary>
        [DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode, EntryPoint = "FindLedIp")]
        private static extern void FindLedIpNative(System.UInt32 dwHand, [In, Out] byte[] ip);
        /// <summary>
        /// The ref is only read to obtain the array, and the wrapper never assigns a new array to
        /// it. The caller therefore has to allocate ip with enough room beforehand and read the
        /// result from that same array. A null array reaches native code as a null pointer.
        /// </summary>
        public static void FindLedIp(System.UInt32 dwHand,ref byte[] ip)
        {
            // Passes the caller's array object itself, so the native writes are visible through
            // the caller's variable once the call returns.
            FindLedIpNative(dwHand, ip);
        }
        /// <summary>
        /// broad_ip is an IntPtr, so the marshaler neither converts nor copies anything. The caller
        /// allocates that memory, keeps it valid at least for the length of the call, and releases
        /// it afterward.
        /// </summary>
        [DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
        public static extern UInt32 InitBroadCast(IntPtr broad_ip,UInt32 broad_port);
        [DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
        public static extern void CloseBroadCast();
        /// <summary>
        /// Arguments are matched by position only, so reordering DstAddr and SrcAddr still compiles
        /// but sends the values swapped. The Int16 fields are signed and hold -32768 to 32767, so a
        /// value such as 0xFFFF has to be cast unchecked and arrives as -1 with the same bits.
        /// Secret is sent without a length.
        /// </summary>
        [DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
        public static extern void SetDevParam(UInt32 dwHand,
			        Int16 DstAddr,
			        Int16 SrcAddr,
			        Byte ProtocolVer,
			        Byte ProtocolType,
			        Int16 DeviceType,
			        Byte EncryptionType,
			        Byte[] Secret);
        /// <summary>
        /// Both names are raw IntPtr values, unlike CreateClient, which takes a Byte[]. The caller
        /// prepares and frees the memory they point to, and the marshaler applies no character set
        /// conversion to it.
        /// </summary>
        [DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
        public static extern UInt32 CreateClientByName(IntPtr led,IntPtr led_service,CallBackClientClose pCloseFunc);
        /// <summary>
        /// This is the only query here that returns a plain int rather than a Boolean marshaled as
        /// I1, so the raw value reaches the caller unconverted and must be compared as a number.
        /// </summary>
        [DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
        public static extern int ServerIsAlive();
		/// <summary>
		/// The I1 return attribute tells the runtime the native function returns a one-byte boolean
		/// where nonzero means true. Without it the default four-byte BOOL marshaling would also
		/// read three undefined bytes. ack is passed by address, so native code can overwrite it;
		/// read it only after the call. revd is sent together with len, which is independent of
		/// revd.Length.
		/// </summary>
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean Program_Setplaylist(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte[] revd, int len);
		/// <summary>
		/// Has exactly the same signature as Program_Setplaylist. Only the entry point differs, so
		/// confusing the two compiles and runs without any error.
		/// </summary>
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean Program_Playlist(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte[] revd, int len);
		/// <summary>
		/// Passes no command data beyond the common three arguments, so the Boolean result and ack
		/// are all the caller gets back.
		/// </summary>
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean Program_Stop(UInt32 dwHand, int timeout_sec, ref return_type ack);
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean Program_Resume(UInt32 dwHand, int timeout_sec, ref return_type ack);
		/// <summary>
		/// inserttime is a UInt16 and holds 0 to 65535. A larger int has to be cast and wraps, so
		/// 70000 arrives as 4464. Keep len within document_name.Length, because the binding does
		/// not compare the two.
		/// </summary>
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean Program_Insert(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte insertmode, UInt16 inserttime, Byte[] document_name, int len);
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean Program_Uninsert(UInt32 dwHand, int timeout_sec, ref return_type ack);
		/// <summary>
		/// lockmode is a single byte placed before the name buffer. The same buffer-and-length
		/// pairing as Program_Insert applies.
		/// </summary>
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean Program_Lock(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte lockmode, Byte[] document_name, int len);
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean Program_UnLock(UInt32 dwHand, int timeout_sec, ref return_type ack);
		/// <summary>
		/// ps is passed as a pinned pointer without its Length, so native code is not told how much
		/// room it has. Allocate it large enough for the full reply before calling.
		/// </summary>
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean Program_Querycurrprograminfo(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte[] ps);
		/// <summary>
		/// playlistname works like the ps buffer above: the caller sizes it in advance, and the
		/// reply is read from it after the call.
		/// </summary>
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean Program_Queryplaylist(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte[] playlistname);
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean Program_Enableclocksec(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte enableFlag);
		/// <summary>
		/// num is a Byte, so only 0 to 255 can be expressed. prog is sent without any length
		/// argument.
		/// </summary>
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean Program_Remove(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte mode, Byte num, Byte[] prog);
		/// <summary>
		/// szTotal is a UInt32, so totals above 2,147,483,647 fit here, although they would not fit
		/// in the int total_size of RMUpdateScreenFile or App_Get.
		/// </summary>
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean Program_Update(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte mode, Byte num, UInt32 szTotal, Byte[] prog);
		/// <summary>
		/// rate is a single byte passed by address. Its value after the call is whatever native
		/// code wrote, and if nothing was written it is the value passed in.
		/// </summary>
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean Program_GetUpdateRate(UInt32 dwHand, int timeout_sec, ref return_type ack, ref Byte rate);
		/// <summary>
		/// loginname and password each carry their own length, but randomcode has none. Each length
		/// is checked against nothing on the managed side.
		/// </summary>
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean UserLogin(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte[] loginname, int loginname_len, Byte[] password, int loginpsw_len, Byte[] randomcode);
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean UserLogout(UInt32 dwHand, int timeout_sec, ref return_type ack);
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean UserResetPassword(UInt32 dwHand, int timeout_sec, ref return_type ack);
		/// <summary>
		/// The old and new passwords are separate buffer-and-length pairs. Swapping them compiles,
		/// because both pairs have the same types.
		/// </summary>
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean UserChangePassword(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte u_type, Byte[] old_psw, int old_psw_len, Byte[] new_psw, int new_psw_len);
		/// <summary>
		/// anti_user_psw follows the two length-carrying pairs and has no length of its own.
		/// </summary>
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean UserDelete(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte[] user_name, int user_n_len, Byte[] user_psw, int user_psw_len, Byte[] anti_user_psw);
		/// <summary>
		/// Both user_num and user_name are passed without lengths. Any reply written into them
		/// lands in the caller's arrays because byte arrays are pinned.
		/// </summary>
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean UserQueryRegistered(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte[] user_num, Byte[] user_name);
		/// <summary>
		/// The StartDate, StopDate and OnTime/OffTime arrays are passed as raw pointers with no
		/// lengths. Each one must match the layout native code expects. The argument order has to
		/// match the native signature exactly, because positional marshaling offers no name
		/// checking.
		/// </summary>
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean Bulletin_Send(UInt32 dwHand,int timeout_sec,ref return_type ack,
						Byte[] name,
						UInt16 X,
						UInt16 Y,
						UInt16 Width,
						UInt16 Height,
						UInt32 BgColor,
						Byte CoverFlag,
						Byte PowerDownProtection,
						Byte[] StartDate,
						Byte[] StopDate,
						Byte[] OnTime1,
						Byte[] OffTime1,
						Byte[] OnTime2,
						Byte[] OffTime2,
						Byte[] OnTime3,
						Byte[] OffTime3,
						Byte[] FontName,
						UInt16 FontSize,
						UInt32 FontColor,
						UInt32 playtime,
						Byte[] BulletinContent,
						Int32 N);
		/// <summary>
		/// Like the next three bindings, this one passes only the common three arguments and
		/// returns the Boolean result with ack.
		/// </summary>
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean Bulletin_AllDelete(UInt32 dwHand, int timeout_sec, ref return_type ack);
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean Bulletin_AllSave(UInt32 dwHand, int timeout_sec, ref return_type ack);
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean Bulletin_Enable(UInt32 dwHand, int timeout_sec, ref return_type ack);
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean Bulletin_Disable(UInt32 dwHand, int timeout_sec, ref return_type ack);
		/// <summary>
		/// MoveFlg is a single byte that the binding forwards unchanged.
		/// </summary>
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean Bulletin_SetMove(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte MoveFlg);
		/// <summary>
		/// s_len and t_len are passed separately from the arrays, and nothing compares them with
		/// SourcePath.Length or TargetPath.Length. Keep each count within its array.
		/// </summary>
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean RMCopyFile(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte[] SourcePath, int s_len, Byte[] TargetPath, int t_len);
		/// <summary>
		/// Has the same signature as RMCopyFile, so only the entry point separates a move from a
		/// copy.
		/// </summary>
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean RMMoveFile(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte[] SourcePath, int s_len, Byte[] TargetPath, int t_len);
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean RMDeleteFile(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte[] TargetPath, int t_len);
		/// <summary>
		/// OldName comes before NewName. Both are Byte[] with int lengths, so a swapped call still
		/// compiles.
		/// </summary>
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean RMRenameFile(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte[] OldName, int o_len, Byte[] NewName, int n_len);
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean RMMakeDir(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte[] TargetPath, int t_len);
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean RMClearDir(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte[] TargetPath, int t_len);
		/// <summary>
		/// Five buffer-and-length pairs come in a fixed order: FtpIP, TargetName, SavePath,
		/// LoginName, LoginPassword. FtpPort is a UInt16 (0 to 65535), and FileSize is an int
		/// capped at 2,147,483,647.
		/// </summary>
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean RMDownloadFileFromServer(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte[] FtpIP, int f_len, Byte[] TargetName, int t_len, Byte[] SavePath, int s_len, Byte[] LoginName, int n_len, Byte[] LoginPassword, int p_len, UInt16 FtpPort, int FileSize);
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean RMCancelDownloadFile(UInt32 dwHand, int timeout_sec, ref return_type ack);
		/// <summary>
		/// The pair order differs from RMDownloadFileFromServer: the login pair comes right after
		/// FtpIP, and TargetName follows FileType. Copying the argument list from the download call
		/// by analogy passes the wrong buffers without any error.
		/// </summary>
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean RMUpLoadFileToFtpServer(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte[] FtpIP, int f_len, Byte[] LoginName, int n_len, Byte[] LoginPassword, int p_len, Byte FileType, Byte[] TargetName, int t_len, Byte[] RemoteSavePath, int s_len);
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean RMCancelUploadFile(UInt32 dwHand, int timeout_sec, ref return_type ack);
		/// <summary>
		/// timestamp goes in by value, while ProcessState, ProcessRate and taskID go by address.
		/// Read those three after the call returns, since native code may have overwritten them.
		/// </summary>
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean RMQueryFtpTaskStatus(UInt32 dwHand, int timeout_sec, ref return_type ack, int timestamp, ref Byte ProcessState, ref Byte ProcessRate, ref Int32 taskID);
		/// <summary>
		/// timestamp is an int passed by value, as in RMQueryFtpTaskStatus.
		/// </summary>
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern Boolean RMCancelDownloadFileFromUrlList(UInt32 dwHand, int timeout_sec, ref return_type ack, int timestamp);
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean RMQueryDiskList(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte[] Disk);
		/// <summary>
		/// Data and reallen form the input pair, and r_info is a separate buffer with no length
		/// that the caller has to size in advance.
		/// </summary>
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean RMQueryDiskInfo(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte[] Data, int reallen, Byte[] r_info);
		/// <summary>
		/// Format is a single byte placed after the Data pair. Its meaning is defined by native
		/// code.
		/// </summary>
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean RMFormatDisk(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte[] Data, int reallen, Byte Format);
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean RMMountDisk(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte[] Data, int reallen);
        [DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern Boolean RMSyncData(UInt32 dwHand, int timeout_sec, ref return_type ack);
		/// <summary>
		/// total_size is a signed int, so the largest value it can express is 2,147,483,647, and a
		/// negative value is not rejected here.
		/// </summary>
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean RMUpdateScreenFile(UInt32 dwHand, int timeout_sec, ref return_type ack, int total_size);
		/// <summary>
		/// type goes in by value and rate is written back by address, the same way as the out value
		/// in Program_GetUpdateRate.
		/// </summary>
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean RMGetFileDownloadState(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte type, ref Byte rate);
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean Conf_SystemReboot(UInt32 dwHand,int timeout_sec,ref return_type ack);
		/// <summary>
		/// enableflag comes before the path pair. filelen must stay within filepath.Length.
		/// </summary>
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean Conf_SetBootLogo(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte enableflag, Byte[] filepath, int filelen);
		/// <summary>
		/// All four sizes are signed Int16 values. The largest is 32767, and a value such as 40000
		/// cannot be passed without an unchecked cast that makes it negative.
		/// </summary>
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean Conf_SetBootPara(UInt32 dwHand, int timeout_sec, ref return_type ack, Int16 screenw, Int16 screenh, Int16 resolutionw, Int16 resolutionh);
		/// <summary>
		/// year is 16-bit while the other fields are single bytes. A value such as 2024 does not
		/// fit in a Byte, so the widths must not be made uniform.
		/// </summary>
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean Conf_SystemClockCorrect(UInt32 dwHand, int timeout_sec, ref return_type ack, UInt16 year, Byte Month, Byte Day, Byte Hour, Byte Minute, Byte Second, Byte Week);
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean Conf_EnableScreenDebug(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte bEnable);
		/// <summary>
		/// RtcTime is a reply buffer with no length passed, so allocate it before the call.
		/// </summary>
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean Conf_QueryCurrRtcTime(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte[] RtcTime);
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean Conf_ForceSwitchScreen(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte ScreenStatus);
		/// <summary>
		/// brightnessinfo is pinned and passed without a length, so native code can both read and
		/// write it.
		/// </summary>
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean Conf_AdjustBrightness(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte[] brightnessinfo);
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean Conf_ReadControllerID(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte[] ControllerID);
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean Conf_ReadCopyrightInfo(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte[] CopyrigntInformation);
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean Conf_SetDispOptimizationOption(UInt32 dwHand, int timeout_sec, ref return_type ack);
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean Conf_QueryControllerStatus(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte[] controlstatusinfo);
		/// <summary>
		/// pinginfo has no length argument, and count is passed by address. Read both after the
		/// call returns.
		/// </summary>
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean Conf_Ping(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte[] pinginfo, ref Int32 count);
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean Conf_SetRelayStatus(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte RelayStatus);
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean Conf_QueryRelayStatus(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte[] RelayStatus);
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean Conf_ScreenCapture(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte[] FileName);
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean Conf_RestoreFactorySettings(UInt32 dwHand, int timeout_sec, ref return_type ack);
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean Conf_LockScreen(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte bLockMode);
		/// <summary>
		/// Neither Name nor Value has a length argument. Value is the buffer that reply bytes can
		/// land in, so it has to be allocated large enough.
		/// </summary>
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean Conf_QueryProperty(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte[] Name, Byte[] Value);
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean Conf_SetVolume(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte bVolume);
		/// <summary>
		/// StorageMedia is a single byte, forwarded as given.
		/// </summary>
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean Conf_SystemInitialize(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte StorageMedia);
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean Conf_QuerySysVersionInfo(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte[] Value);
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean Conf_UpdatePromptInfo(UInt32 dwHand, int timeout_sec, ref return_type ack);
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean Conf_FtpServerReset(UInt32 dwHand, int timeout_sec, ref return_type ack);
        /// <summary>
        /// mode is a single byte. The binding applies no validation.
        /// </summary>
        [DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern Boolean Conf_CleanShareMaterial(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte mode);
        [DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern Boolean Conf_SetIPDisplayFlag(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte flag);
		/// <summary>
		/// AppPath has no length argument, unlike Font_Install, which pairs its name with name_len.
		/// Native code therefore receives only the pointer.
		/// </summary>
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean App_Install(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte[] AppPath);
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean App_Uninstall(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte[] AppPath);
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean App_Activate(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte[] AppPath);
        /// <summary>
        /// reset_flag is a single byte, forwarded unchanged.
        /// </summary>
        [DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern Boolean App_Restart(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte reset_flag);
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean App_QueryInstalled(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte[] AppInfo);
		/// <summary>
		/// Info_len is passed by address next to the currInfo buffer. Read it after the call to
		/// learn what native code wrote there.
		/// </summary>
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean App_QueryCurrInfo(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte[] currInfo, ref int Info_len);
		/// <summary>
		/// total_size is an int, with the same 2,147,483,647 limit as in RMUpdateScreenFile.
		/// </summary>
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean App_Get(UInt32 dwHand, int timeout_sec, ref return_type ack, int total_size);
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean App_Update(UInt32 dwHand, int timeout_sec, ref return_type ack);
        [DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern Boolean Font_Install(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte[] AppName, int name_len);
        [DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern Boolean Font_QueryInstalled(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte[] r_info);
        /// <summary>
        /// UninstallMode comes before the FontName pair, and length is independent of
        /// FontName.Length.
        /// </summary>
        [DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern Boolean Font_Uninstall(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte UninstallMode, Byte[] FontName, int length);
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean FPGA_GetVer(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte[] currInfo);
		/// <summary>
		/// progress is passed as a pinned buffer with no length, so any bytes native code writes
		/// are visible in the caller's array after return.
		/// </summary>
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean FPGA_Update(UInt32 dwHand, int timeout_sec, ref return_type ack,Byte[] progress);
		/// <summary>
		/// updatesync is a byte and updatesyncflag a UInt16 (0 to 65535). Both are passed by value
		/// in this order.
		/// </summary>
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean FPGA_UpdateSyncScanParas(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte updatesync, UInt16 updatesyncflag);
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean FPGA_GetControllerID(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte[] controllerid);
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean FPGA_ScreenLock(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte lk);
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean FPGA_Reset(UInt32 dwHand, int timeout_sec, ref return_type ack);
		/// <summary>
		/// s_data and s_len are the outgoing pair. r_data has no length of its own, and r_len is
		/// passed by address, so read r_len after the call before trusting r_data.
		/// </summary>
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean FPGA_SendPassTrough(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte[] s_data, int s_len, Byte[] r_data, ref int r_len);
		/// <summary>
		/// waittimeout is a UInt16 passed by value, while def_waittimeout is an int passed by
		/// address. The two widths differ, so a value read back can exceed what waittimeout can
		/// carry.
		/// </summary>
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean FPGA_SetCommWaitTimeOut(UInt32 dwHand, int timeout_sec, ref return_type ack, UInt16 waittimeout, ref int def_waittimeout);
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean FPGA_StartScan(UInt32 dwHand, int timeout_sec, ref return_type ack);
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean FPGA_ExitScan(UInt32 dwHand, int timeout_sec, ref return_type ack);
		/// <summary>
		/// Six Int16 values precede four Byte values, and every one is matched by position.
		/// Reordering two of the same type compiles and sends them swapped.
		/// </summary>
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean FPGA_ScanSetMParas(UInt32 dwHand, int timeout_sec, ref return_type ack, Int16 modle_type, Int16 mu, Int16 hu, Int16 empty_point_num, Int16 empty_row_num, Int16 chipid, Byte decoder_unen, Byte routeseq, Byte chn, Byte scan);
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean FPGA_ScanSetDA(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte DA);
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean FPGA_ScanSetOE(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte OE);
		/// <summary>
		/// The four colour bytes are positional: red, green, blue, then black.
		/// </summary>
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean FPGA_ScanFillRGB(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte red, Byte green, Byte blue, Byte black);
		/// <summary>
		/// Has the same signature and argument order as FPGA_ScanFillRGB. Only the entry point
		/// differs.
		/// </summary>
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean FPGA_ScanFillRGB_PIN(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte red, Byte green, Byte blue, Byte black);
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean FPGA_ScanSetRowsPerChn(UInt32 dwHand, int timeout_sec, ref return_type ack, UInt16 RowsPerChn);
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean FPGA_ScanSetFoldNum(UInt32 dwHand, int timeout_sec, ref return_type ack, UInt16 FoldNum);
		/// <summary>
		/// PixelPos is a UInt16, so positions above 65535 cannot be expressed and would wrap when
		/// cast.
		/// </summary>
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean FPGA_ScanDrawPixel(UInt32 dwHand, int timeout_sec, ref return_type ack, UInt16 PixelPos);
		/// <summary>
		/// RowPos has the same UInt16 range as PixelPos.
		/// </summary>
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean FPGA_ScanDrawRow(UInt32 dwHand, int timeout_sec, ref return_type ack, UInt16 RowPos);
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean SMEnableSchTask(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte EnableFlag);
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean SMClearAllSchTask(UInt32 dwHand, int timeout_sec, ref return_type ack);
		/// <summary>
		/// LogMode is a single byte. The binding does not check it against any set of values.
		/// </summary>
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean Log_SetLevel(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte LogMode);
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean Log_ClearFile(UInt32 dwHand, int timeout_sec, ref return_type ack);
		/// <summary>
		/// mac is sent as a pointer with no length, so the array has to hold whatever number of
		/// bytes native code reads.
		/// </summary>
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean Network_SetMacAddress(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte[] mac);
		/// <summary>
		/// Has the same signature as Mon_SetEthernetIP. Only the entry point chosen decides which
		/// one runs.
		/// </summary>
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean Network_SetEthernetIP(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte[] setipinfo);
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean Network_EnableClientMode(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte[] setServer);
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean Network_Search(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte[] heartbeatinfo);
		/// <summary>
		/// Three buffer-and-length pairs are followed by Ip, which has no length, and by port as a
		/// UInt16 (0 to 65535).
		/// </summary>
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean Network_SetRemoteFtpServer(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte[] path, int path_len, Byte[] userName, int name_len, Byte[] pwd, int pwd_len, Byte[] Ip, UInt16 port);
		/// <summary>
		/// This call takes no dwHand, unlike the other commands. The count argument is passed by
		/// reference, so read it back after the call rather than relying on the value passed in.
		/// </summary>
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean Broad_GetCardList(int timeout_sec, Byte[] setServer, ref int count);
		/// <summary>
		/// mode is a byte and matchid a signed Int16, with the id buffer sent between them and no
		/// length.
		/// </summary>
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean Network_SetIpMode(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte mode, Byte[] id, Int16 matchid);
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean Mon_SystemReboot(UInt32 dwHand, int timeout_sec, ref return_type ack);
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean Mon_ActiveDefaultApp(UInt32 dwHand, int timeout_sec, ref return_type ack);
		/// <summary>
		/// Has the same argument list as Network_SetEthernetIP but binds a different entry point.
		/// </summary>
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean Mon_SetEthernetIP(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte[] setipinfo);
		/// <summary>
		/// BatchCmdUUID goes in by value, while BatchFileID comes back by address and Status is a
		/// reply buffer without a length.
		/// </summary>
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean Batch_QueryBatchCmdStatus(UInt32 dwHand, int timeout_sec, ref return_type ack, UInt32 BatchCmdUUID, ref UInt32 BatchFileID, Byte[] Status);
		/// <summary>
		/// CmdTimeStamp is a UInt32 here, whereas the RM timestamp parameters are int. r_len is
		/// passed by address like in FPGA_SendPassTrough.
		/// </summary>
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean Global_QueryCmdStatus(UInt32 dwHand, int timeout_sec, ref return_type ack, UInt32 CmdTimeStamp, Byte[] r_data, ref int r_len);
		/// <summary>
		/// Has the same buffer layout as FPGA_SendPassTrough: an outgoing data and len pair, then
		/// r_data with r_len passed by address. Read r_len after return.
		/// </summary>
		[DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern Boolean UART_ThroughTrans(UInt32 dwHand, int timeout_sec, ref return_type ack, Byte[] data, int len, Byte[] r_data, ref int r_len);

        
		/// <summary>
		/// Callback delegates reach native code only as raw function pointers, and the garbage
		/// collector does not see the native side holding them. Any instance passed to StartServer,
		/// CreateClient or CreateClientByName must stay referenced from managed code until
		/// CloseServer or DestroyClient returns. Otherwise a later connect or close event calls
		/// into a collected delegate.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.StdCall)]
		public delegate void CallBackLedConnect(UInt32 hand, IntPtr imei, IntPtr pid);
		/// <summary>
		/// Like the connect callback, imei and pid are raw native pointers and are not copied by
		/// the marshaler. Read what is needed from them inside the callback, before it returns.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.StdCall)]
		public delegate void CallBackLedClose(UInt32 hand, IntPtr imei, IntPtr pid, int err);
		/// <summary>
		/// The err value is passed through unchanged from the native library.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.StdCall)]
		public delegate void CallBackClientClose(UInt32 hand, int err);
    }
}
