using System.Runtime.InteropServices; //结构体，非托管类型库

namespace LedshowYQ2018
{
	#region Struct 

	/// <summary>
	/// 屏播放器软件信息
	/// </summary>
	public struct LedCardAppInfo
	{
		/// <summary>
		/// Text fields only; the versions are kept as strings as reported.
		/// </summary>
		public string AppName;
		public string Version;
		public string Datetime;
        /// <summary>
        /// 中间件版本
        /// </summary>
		public string XSerVersion;
        /// <summary>
        /// App版本
        /// </summary>
		public string AppVersion;
        /// <summary>
        /// 主控板FPGA版本
        /// </summary>
		public string FPGAVersion;
	}

	#endregion

}
