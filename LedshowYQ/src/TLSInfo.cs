using System;
using System.Runtime.InteropServices;
namespace LedshowYQ
{
    /// <summary>
    /// Signing data of a file sent to a controller (UtiltsHelper.OnCreateTLS): the signed range
    /// and pointers to the unmanaged fingerprint, signature and digest names.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TLSInfo
    {
        public int offset;
        public int len;
        public IntPtr fingerprint;
        public IntPtr sign;
        public IntPtr digest;
    }
}
