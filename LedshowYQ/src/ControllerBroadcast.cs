/*
 * Packed 60-byte layout: a controller's IPv4 address, mask and gateway at 4 bytes each, followed
 * by three 16-byte blocks for PID, BarcodeID and Reserved. Each array must keep its SizeConst
 * length when marshalled.
 */
using System.Runtime.InteropServices;
namespace LedshowYQ
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
     public struct ControllerBroadcast
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] IP;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] SubNetMask;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] Gate;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] PID;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] BarcodeID;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] Reserved;
    }

 
}
