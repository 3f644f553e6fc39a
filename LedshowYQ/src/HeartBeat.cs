/*
 * Packed 48-byte heartbeat layout. IP, mask and gateway are 4-byte uints in native byte order,
 * followed by a 2-byte port and then 6-, 12- and 16-byte arrays for Mac, NetID and PID.
 */
using System.Runtime.InteropServices;
namespace LedshowYQ
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
     public struct HeartBeat
    {
      public  uint IP;
      public  uint NetMask;
      public  uint Gate;
      public  ushort Port;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
      public  byte[] Mac;
      [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
      public  byte[] NetID;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] PID;
 
    }
}
