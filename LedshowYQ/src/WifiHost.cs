using System.Runtime.InteropServices;

namespace LedshowYQ
{
    /// <summary>
    /// 控制器扫描到的一个WiFi热点（Wifi_GetScanResults 每条 56 字节，Pack = 1）：
    /// 连接状态与信号强度为四字节原始数据，SSID 32 字节。
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct WifiHost
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] Connection;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] SignalLevel;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] Ssid;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] Reserved;
    }
}
