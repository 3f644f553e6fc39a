/*
 * Declares the native entry points of LedVanUserLib.dll as static P/Invoke methods; no state is
 * held on the C# side.
 */
namespace LedshowCommand {

	using System;
	using System.Runtime.InteropServices;

	//四代卡远程连接库(LedVanUserLib.dll)：登录服务器、查询在线卡、连接卡；字符串为未补零的字节数组
	public class LedVanUserLibApi {

		//登录：>=0 成功，<0 为错误码(-1 用户不存在 … -100 无应答)
		[DllImport("LedVanUserLib.dll", CharSet = CharSet.Unicode)]
		public static extern int LedVan_Login(byte[] user, byte[] pwd, byte[] svrIp, short svrPort);

		/// <summary>
		/// bool results are marshalled as a four-byte Win32 BOOL. CharSet.Unicode does not affect
		/// the byte-array arguments.
		/// </summary>
		[DllImport("LedVanUserLib.dll", CharSet = CharSet.Unicode)]
		public static extern bool LedVan_GetCardIp(byte[] cardId, byte[] cardIp);

		/// <summary>
		/// Use this count to size the list buffer: three cards need 3 times 140, or 420 bytes.
		/// </summary>
		[DllImport("LedVanUserLib.dll", CharSet = CharSet.Unicode)]
		public static extern int LedVan_GetCardCount();

		//每张卡140字节：序列号40、条码20、别名80
		[DllImport("LedVanUserLib.dll", CharSet = CharSet.Unicode)]
		public static extern int LedVan_GetCardList(byte[] cardList);

		[DllImport("LedVanUserLib.dll", CharSet = CharSet.Unicode)]
		public static extern bool LedVan_ConnectTo(byte[] cardId);

		[DllImport("LedVanUserLib.dll", CharSet = CharSet.Unicode)]
		public static extern void LedVan_DisConnect(byte[] cardId);
	}
}
