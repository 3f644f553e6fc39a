/*
 * Packed 47-byte layout for one screen. It holds a 16-byte IP, the controller type, an 8-byte
 * firmware version, then status, address, baud rate, size, colour, brightness, on/off state and
 * scan configuration, and ends with an 8-byte Backup.
 */
using System.Runtime.InteropServices;
namespace LedshowYQ
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct LedNetPingInfo
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] Screen_IP;
        public ushort ControllerType;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] FirmwareVersion;
        public byte ScreenParaStatus;
        /// <summary>
        /// With Pack = 1, this 2-byte field lands at offset 27, an odd offset.
        /// </summary>
        public ushort Address;
        public byte Baudrate;
        public ushort ScreenWidth;
        public ushort ScreenHeight;
        public byte Color;
        public byte CurrentBrightness;
        public byte CurrentOnOffStatus;//0: 未开屏 1: 已开屏
        public ushort ScanConfNumber;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] Backup;
    }

 
}
