using System;
using System.Runtime.InteropServices;

namespace LedshowYQ
{
    /// <summary>
    /// A controller connected to the program's server: its connection handle and the ids it
    /// reported. It is also copied whole into GobalData.OneServerOnlineInfo for the main form's
    /// connect and close messages, so the texts are held in place (fixed-size, Unicode).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class YBSocketInfo
    {
        public uint dwhand;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string Barcode;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string PID;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string StripPID;
    }
}
