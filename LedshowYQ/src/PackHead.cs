/*
 * Packed 16-byte packet header. It holds 2-byte destination and source addresses, 1-byte protocol
 * version and type, a 2-byte device type, a 1-byte encryption type, a 6-byte Secret array and a
 * 1-byte reply mode.
 */
using System.Runtime.InteropServices;

namespace LedshowYQ
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PackHead
    {
        [MarshalAs(UnmanagedType.I2)]
        public short DstAddr;//目的地址
        [MarshalAs(UnmanagedType.I2)]
        public short SrcAddr;//源地址
        [MarshalAs(UnmanagedType.I1)]
        public byte ProtocolVer;//协议版本
        [MarshalAs(UnmanagedType.I1)]
        public byte ProtocolType;//协议类型
        [MarshalAs(UnmanagedType.I2)]
        public short DeviceType;//设备类型
        [MarshalAs(UnmanagedType.I1)]
        public byte EncryptionType;//加密类型
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public byte[] Secret; //密钥
        [MarshalAs(UnmanagedType.I1)]
        public byte ReplyMode; //应答类型
    }
}
