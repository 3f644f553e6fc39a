using System;
using System.Runtime.InteropServices;

namespace Alrerel.Utils.Helper.LedNetServerLib
{
    /// <summary>
    /// P/Invoke declarations for LedNetServerLib.dll. No parameter is a string, so CharSet.Unicode
    /// changes nothing here. Byte arrays are passed as pointers to their first element, so each
    /// length must be passed separately and must match the array.
    /// </summary>
    internal class LedNetServerLibAPI
    {
        /// <summary>
        /// 初始化网口，在使用广播功能或指定本机发送网口等功能时需要先调用该函数。
        ///函数原型：extern \"C\" LED_NET_API void InitSock(char minorVer = 2, char majorVer = 2);
        /// </summary>
        /// <param name="minorVer">次版本号</param>
        /// <param name="majorVer">主版本号</param>
        /// 注意：使用UDP广播功能或者在指定发送包的网口相关的函数在调用前需要先调用该函数，其他函数可不调用。
        [DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
        public static extern void InitSock(byte minorVer = 2, byte majorVer = 2);

        /// <summary>
        /// 释放网口，在使用广播功能或指定本机发送网口等功能结束后需要调用该函数。
        /// 函数原型：extern \"C\" LED_NET_API void ReleaseSock();
        /// 注意：该函数只是调用确认次数加一，不会真正关闭网口资源。只有当调用到ReleaseSock时，才会真正关闭socket资源。所以属初始化和释放网口的使用需要成对使用。
        /// </summary>
        [DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
        public static extern void ReleaseSock();

        /// <summary>
        /// 开启广播功能，向指定网段发送广播包
        /// 函数原型：extern \"C\" LED_NET_API unsigned int InitBroadCast(char *broad_ip, unsigned int broad_port);
        /// </summary>
        /// <param name="broad_ip">广播的ip</param>
        /// <returns>0 开启失败</returns>
        [DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
        public static extern uint InitBroadCast(IntPtr broad_ip, uint broad_port);

        /// <summary>
        /// 关闭广播功能
        /// 函数原型：extern \"C\" LED_NET_API void CloseBroadCast();
        /// </summary>
        [DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
        public static extern void CloseBroadCast();

        /// <summary>
        /// 设置设备参数
        /// 函数原型：extern \"C\" LED_NET_API void SetDevParam(unsigned int dwHand, short DstAddr, short SrcAddr, char ProtocolVer, char ProtocolType, short DeviceType, char EncryptionType, char *Secret);
        /// </summary>
        /// 注意：该函数用于客户端时，请使用默认值。
        [DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
        public static extern void SetDevParam(uint dwHand, Int16 DstAddr, Int16 SrcAddr, byte ProtocolVer, byte ProtocolType, Int16 DeviceType, byte EncryptionType, byte[] Secret);

        /// <summary>
        /// 用户登录
        /// 函数原型：extern \"C\" LED_NET_API bool UserLogin (unsigned int dwHand, int timeout_sec, return_type *ack, const unsigned char *loginname, int loginname_len, const unsigned char *password, int loginpsw_len, const unsigned char *randomcode);
        /// </summary>
        [DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool UserLogin(uint dwHand, int timeout_sec, ref return_type ack, byte[] loginname, int loginname_len, byte[] password, int loginpsw_len, byte[] randomcode);

        /// <summary>
        /// 用户登出
        /// extern \"C\" LED_NET_API bool UserLogout(unsigned int dwHand, int timeout_sec, return_type *ack);
        /// </summary>
        [DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool UserLogout(uint dwHand, int timeout_sec, ref return_type ack);

        /// <summary>
        /// 屏体的IP、屏的宽高信息、控制卡类型、固件版本、固件的日期、亮度、电源状态、内置版本号等信息。
        /// 函数原型：extern \"C\" LED_NET_API bool Conf_Ping(unsigned int dwHand, int timeout_sec, return_type *ack, unsigned char *pinginfo, int *count);
        /// </summary>
        [DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Conf_Ping(uint dwHand, int timeout_sec, ref return_type ack, byte[] pinginfo, ref int count);

        /// <summary>
        /// 设置参数属性
        /// extern \"C\" LED_NET_API bool Conf_QueryProperty(unsigned int dwHand, int timeout_sec, return_type *ack, const unsigned char *Name,const unsigned char *Value);
        /// </summary>
        [DllImport("LedNetServerLib.dll", CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Conf_QueryProperty(uint dwHand, int timeout_sec, ref return_type ack, byte[] Name,  byte[] Value);

    }
}
