/*
 * Converts managed arguments into the byte buffers and pointers the native LedNetServerLibAPI
 * functions take, and converts their outputs back. Most methods pass straight through; the work is
 * in string handling. Login names and passwords go in as ASCII bytes with explicit lengths, the
 * broadcast IP as an unmanaged ANSI string, property names as a 32-byte NUL-padded field, and
 * property results come back as a type byte followed by NUL-terminated text.
 */
using System;
using System.Text;

namespace Alrerel.Utils.Helper.LedNetServerLib
{
    class LedNetServerComm
    {
        /// <summary>
        /// Both version bytes default to 0x02 and are forwarded unchanged.
        /// </summary>
        public static void YQ_InitSock(byte minorVer = 0x02, byte majorVer = 0x02)
        {
            LedNetServerLibAPI.InitSock(minorVer, majorVer);
        }
        public static void YQ_ReleaseSock()
        {
            LedNetServerLibAPI.ReleaseSock();
        }
        public static uint YQ_InitBroadCast(string broad_ip, uint broad_port)
        {
            // The native call takes a pointer, so the IP string is copied into unmanaged memory as
            // ANSI.
            IntPtr broadIpPtr = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(broad_ip);
            uint broadhand = LedNetServerLibAPI.InitBroadCast(broadIpPtr,broad_port);
            if (broadhand == 0)
                return 0;
            System.Runtime.InteropServices.Marshal.FreeHGlobal(broadIpPtr);
            return broadhand;
        }
        public static void YQ_CloseBroadCast()
        {
            LedNetServerLibAPI.CloseBroadCast();
        }
        public static void YQ_SetDevParam(uint dwHand, short DstAddr, short SrcAddr,
            byte ProtocolVer, byte ProtocolType, short DeviceType, byte EncryptionType)
        {
            // Six zero bytes are passed as the remote MAC for every handle.
            byte[] RemoteMac = new byte[6]{0x00,0x00,00,00,00,00};
            LedNetServerLibAPI.SetDevParam(dwHand,DstAddr,SrcAddr,
                ProtocolVer,ProtocolType,DeviceType,EncryptionType,RemoteMac);
        }
        public static bool YQ_UserLogin(uint dwHand, int timeout_sec, ref return_type ack,string loginname,string password)
        {
            // The fixed seed makes these 16 bytes identical on every call and in every process.
            Random random = new Random(1000);
            byte[] data = new byte[16];
            random.NextBytes(data); //请勿修改
            // ASCII with explicit lengths, so "guest" goes as 5 bytes and no terminator is added.
            byte[] bytes_name = Encoding.ASCII.GetBytes(loginname);
            int name_len = bytes_name.Length;
            byte[] bytes_pwd = Encoding.ASCII.GetBytes(password);
            int pwd_len = bytes_pwd.Length;
            return LedNetServerLibAPI.UserLogin(dwHand, timeout_sec, ref ack, bytes_name, name_len, bytes_pwd,pwd_len,data);
        }
        public static bool YQ_UserLogout(uint dwHand, int timeout_sec, ref return_type ack)
        {
            return LedNetServerLibAPI.UserLogout(dwHand, timeout_sec, ref ack);
        }
        public static bool YQ_Conf_Ping(uint dwHand, int timeout_sec, ref return_type ack, byte[] pinginfo, ref int count)
        {
            return LedNetServerLibAPI.Conf_Ping(dwHand, timeout_sec, ref ack, pinginfo ,ref count);
        }
        public static bool YQ_Conf_QueryProperty(uint dwHand, int timeout_sec, ref return_type ack,
            string Name, out YQ_LedNet_Property_Info propertyInfo)
        {
            propertyInfo = new YQ_LedNet_Property_Info();
            // Pads to 32 characters with NULs, e.g. "ControllerID" (12) plus 20 NULs; a name
            // longer than 32 is left unchanged, and more bytes are sent.
            byte[] bytes_name = Encoding.ASCII.GetBytes(Name.PadRight(32, '\0'));
            byte[] result_getPropertyInfo = new byte[128];
            bool isOk = LedNetServerLibAPI.Conf_QueryProperty(dwHand, timeout_sec, ref ack, bytes_name, result_getPropertyInfo);
            // Byte 0 of the 128-byte result is the property type and bytes 1 to 127 are the value
            // text.
            int len_getPropertyInfo = result_getPropertyInfo.Length - 1;
            byte[] data_getPropertyInfo = new byte[len_getPropertyInfo];
            for (int i = 0; i < len_getPropertyInfo; i++)
                data_getPropertyInfo[i] = result_getPropertyInfo[i + 1];
            //ASCII
            propertyInfo.propertyType = result_getPropertyInfo[0];
            string propertyText = Encoding.ASCII.GetString(data_getPropertyInfo);
            // The value ends at the first NUL, so [type, 'A', 'B', 0, ...] gives "AB"; with no NUL
            // all 127 bytes are used.
            int idx = propertyText.IndexOf('\0');
            propertyInfo.propertyVal = (idx>=0 ? propertyText.Substring(0,idx) : propertyText);
            // The buffer is parsed even when isOk is false, so callers must check the result
            // before using propertyInfo.
            return isOk;
        }
    }
}
