using System.Runtime.InteropServices;

namespace LedshowYQ
{
    /// <summary>
    /// Packed layout: three four-byte ints then two 64-byte buffers, 140 bytes in total.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
      public struct NoAddScreenInfo
    {
          /// <summary>
          /// 连接端口（物理口：0/1）
          /// </summary>
          public int port;

        /// <summary>
        /// 通信协议版本号
        /// </summary>
          public int PortoclVer;
        /// <summary>
        /// 句柄
        /// </summary>
          public uint  Dwhand;
        /// <summary>
        /// IP地址 192.168.100.101
        /// </summary>
          [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
         public byte[] IP;
        /// <summary>
        /// ParaID
        /// </summary>
          [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
         public byte[] PID;
    }
}
