/*
 * Two byte-exact layouts for controller network and screen settings, built to be copied to or from
 * unmanaged memory by the interop marshaller. Pack = 1 places every field directly after the
 * previous one with no padding, so each offset is the sum of the sizes before it: BroadCast is 590
 * bytes and BroadCast2 is 1070. When a value is marshalled to unmanaged memory, every ByValArray
 * field must hold exactly its SizeConst elements. Multi-byte numbers are read and written in the
 * machine's native byte order. Reordering, resizing or adding a field shifts every later offset.
 */
using System.Runtime.InteropServices;
namespace LedshowYQ
{
    /// <summary>
    /// Tracing the offsets: IP through PID take 34 bytes (4+4+4+6+16). IPMode is at 34, ClientMode
    /// at 35, ControllerType at 36, BarcodeID at 38, ScreenWidth at 54, ScreenHeight at 56 and
    /// ControllerName at 58.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
     public struct BroadCast
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] IP;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] SubNetMask;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] Gate;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public byte[] Mac;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] PID;
        public byte IPMode;
        public byte ClientMode;
        public ushort ControllerType;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] BarcodeID;
        public ushort ScreenWidth;
        public ushort ScreenHeight;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public byte[] ControllerName;
        public byte NetDeviceFlag;
        public byte AutoTiming;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] Timezone;
        public byte NetworkInterface;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] EthIPAddress;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] EthSubNetmask;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] EthGateway;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] ApIPAddress;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] ApSubNetMask;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] ApGateWay;
        /// <summary>
        /// Reserved covers offsets 221 to 313. NetWorkIP starts at 314 and NetWork at 330, so
        /// changing this block's size moves both of them.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 93)]
        public byte[] Reserved;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] NetWorkIP;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 260)]
        public byte[] NetWork;
    }

    /// <summary>
    /// Here each address is a 40-byte buffer, not a 4-byte array as in BroadCast. The eleven
    /// leading ints take 44 bytes, so screen_type is at offset 44 and storagemedia starts at 46.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct BroadCast2
    {
        public int is_dhcp;                                           
        public int wifi_is_dhcp;  
        public int output_type;
        public int port;
        public int screen_w;                               
        public int screen_h;                                
        public int screen_volume;                             
        public int screen_brigtness;
        public int screen_brigtness_mode;
        public int screen_rotation ;            
        public int screen_file_verify_switch;     
        public ushort screen_type ;            
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public byte[] storagemedia;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 34)]
        public byte[] barcode;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public byte[] ip;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public byte[] source_ip;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public byte[] sub_mark;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public byte[] gateway;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public byte[] mac;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public byte[] local_ip;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 66)]
        public byte[] pid;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public byte[] local_net;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public byte[] ap_wifi_ip;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public byte[] wifi_ip;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public byte[] wifi_sub_mark;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public byte[] wifi_gateway;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public byte[] dns_server;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public byte[] network_device;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public byte[] network_mode;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] controller_name;
    }
}
