/*
 * Packed layout of a controller's full parameter set, exchanged with unmanaged memory through the
 * marshaller. It keeps BroadCast2's field order but inserts fold_type, fold_count, logic_width and
 * logic_height after screen_brigtness_mode, and timezone_flag after screen_rotation. It also
 * appends four 256-byte buffers, so the two structs are not interchangeable. With sixteen leading
 * ints, screen_type is at offset 64 here, against 44 in BroadCast2, and the whole struct is 2114
 * bytes.
 */
using System.Runtime.InteropServices;
namespace LedshowYQ
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ControllerInfo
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
        public int fold_type;
        public int fold_count;
        public int logic_width;
        public int logic_height;
        public int screen_rotation;
        public int timezone_flag;
        public int screen_file_verify_switch;
        public ushort screen_type ;      
        /// <summary>
        /// storagemedia starts at offset 66, directly after the 2-byte screen_type, because Pack =
        /// 1 leaves no padding.
        /// </summary>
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
        /// <summary>
        /// The four trailing 256-byte buffers occupy offsets 1090 to 2113. Every array must keep
        /// its exact SizeConst length when marshalled, or the copy fails.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] fold_width;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] fold_height;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] timezone;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] timezone_server;
    }
}
