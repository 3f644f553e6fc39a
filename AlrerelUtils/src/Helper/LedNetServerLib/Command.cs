/*
 * Drives a UDP broadcast session with an LED controller through the LedNetServerComm wrappers, and
 * defines the protocol constants and error codes the controller reports. A session opens a
 * broadcast handle, sets the device parameters, logs in with the fixed guest credentials, pings
 * the controller, and checks that the reported controller type matches the one requested.
 * YB_Query_ControllerID_Info runs that login, reads the "ControllerID" property and closes the
 * session. Every call checks two results: the bool returned by the native call and ack.r_status,
 * which must equal ACK_STATUS. Any failure after the handle is opened closes the broadcast before
 * returning.
 */
using System;
using System.Text;
using System.Collections;

namespace Alrerel.Utils.Helper.LedNetServerLib
{
    public class Command
    {
        /// <summary>
        /// These codes are matched against ack.r_error after a cast to byte, as in the login check
        /// for ERR_CONTROLLER_TYPE.
        /// </summary>
        public enum ERRORTYPE : int
        {
            ERR_NO = 0x00,
            ERR_OUTOFGROUP = 0x01,
            ERR_NOCMD = 0x02,
            ERR_BUSY = 0x03,
            ERR_MEMORYVOLUME = 0x04,
            ERR_CHECKSUM = 0x05,
            ERR_FILENOTEXIST = 0x06,
            ERR_FLASH = 0x07,
            ERR_FILE_DOWNLOAD = 0x08,
            ERR_FILE_NAME = 0x09,
            ERR_FILE_TYPE = 0X0A,
            ERR_FILE_CRC16 = 0X0B,
            ERR_FONT_NOT_EXIST = 0X0C,
            ERR_FIRMWARE_TYPE = 0X0D,
            ERR_DATE_TIME_FORMAT = 0X0E,
            ERR_FILE_EXIST = 0X0F,
            ERR_FILE_BLOCK_NUM = 0X10,
            ERR_CONTROLLER_TYPE = 0X11,
            ERR_SCREEN_PARA = 0X12,
            ERR_CONTROLLER_ID = 0X13,
            ERR_USER_SECRET = 0X14,
            ERR_OLD_SECRET = 0X15,
            ERR_PHY1_NO_SECRET = 0X16,
            ERR_PHY_USE_SECTET = 0X17,
            ERR_FILE_READ = 0X18,
            ERR_XML_TOP = 0X19,
            ERR_DIR_NULL = 0X1A,
            ERR_DIR_MK = 0X1B,
            ERR_DIR_NOT_EXIST = 0X1C,
            ERR_NOHEAD = 0X1D,
            ERR_DISK_NAME = 0X1E,
            ERR_DISK_NOT_EXIST = 0X1F,
            ERR_OPEN_FILE = 0X20,
            ERR_FILE_SEEK = 0X21,
            ERR_CMD_UNFINISHED = 0X22,
            ERR_CMD_DBG = 0X23,
            ERR_CMD_NOT_SUPPORT = 0X24,
            ERR_PERMISSIONS = 0X25,
            ERR_UNLAWFUL_OPERATION = 0X26,
            ERR_NO_RTC_CHIP = 0X27,
            ERR_APP_NUM = 0x28,
            ERR_APP_NOT_EXIST = 0X29,
            ERR_APP_EXIST = 0X2A,
            ERR_CMD_BUSY = 0x2B,
            ERR_NO_LIST_PLAYING = 0x2C,
            ERR_NO_PROGRAM_PLAYING = 0x2D,
            ERR_APP_PATH = 0x2E,
            ERR_MEMRY_USEOUT = 0x2F,
            ERR_FTP_IP = 0X30,
            ERR_USER_EXIST = 0X31,
            ERR_NOT_LOGIN = 0X32,
            ERR_USER_NOT_EXIST = 0X33,
            ERR_USER_PASSWORD = 0x34,
            ERR_USER_ALREADY_LOGIN = 0X35,
            ERR_PASSWORD_INCONSISTENT = 0X36,
            ERR_USER_NUM_MAX = 0X37,
            ERR_USER_NAME_NULL = 0X38,
            ERR_LOG_MODE = 0X39,
            ERR_READ_DIR = 0X3A,
            ERR_IP_FORMAT = 0X3B,
            ERR_NULL_TARGET = 0X3C,
            ERR_NULL_PATH = 0X3D,
            ERR_NULL_USER = 0X3E,
            ERR_NULL_IP = 0X3F,
            ERR_FONT_FORMAT = 0X40,
            ERR_PROPERTY_NOT_EXIST = 0X41,
            ERR_PROPERTY_READONLY = 0X42,

            ERR_XSER_ERROR = 0xfd,
            ERR_OTHER = 0xfe
        };

        //UDP广播IP
        public const string UDP_BROADCAST_IP = "255.255.255.255";
        //UDP广播端口
        public const int UDP_BROADCAST_PORT = 5007;
        //默认UDP指令返回默认超时时间
        public const int DEFULT_TIMEOUT_SEC = 5;
        /// <summary>
        /// Shorter timeout used only for the ping step of the login, while login and property
        /// queries use DEFULT_TIMEOUT_SEC.
        /// </summary>
        public const int DEFULT_UDP_BROADCAST_TIMEOUT_SEC = 3;

        /// <summary>
        /// Fixed credentials sent by every login in this class.
        /// </summary>
        public const String USER = "guest";
        public const String PASSWORD = "guest";

        //--------------协议帧参数设置--begin------------------ * 
        public const byte ProtocolVer = 5;
        public const byte ProtocolType = 2;
        public const short Device_Type = 344;
        public const byte EncryptionType = 150;//加密关键字，置0时不加密
        //--------------协议帧参数设置--end------------------ * 

        public const int ACK_STATUS = 0;
        public const int NACK_STATUS = 1;

        /// <summary>
        /// Size in bytes of one ping record in the buffer that Conf_Ping fills.
        /// </summary>
        public const int PING_INFO_LENGTH = 64;
        //--------------内部方法--begin-------------------
        
        /// <summary> 将byte数组转换为结构体 </summary>
        /// <param name="bytes">byte数组</param>
        /// <param name="strcutType">结构体类型</param>
        /// <returns>转换后的结果</returns>
        public static object BytesToStruct(byte[] bytes, Type strcutType)
        {
            //得到结构体的大小     
            Int32 size = System.Runtime.InteropServices.Marshal.SizeOf(strcutType);
            //分配结构体大小的内存空间     
            IntPtr structPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(size);
            // bytes must hold at least the marshalled size of strcutType or Marshal.Copy throws,
            // and the unmanaged block is freed in finally on success and on failure alike.
            try
            {
                //将byte数组拷到分配好的内存空间     
                System.Runtime.InteropServices.Marshal.Copy(bytes, 0, structPtr, size);
                //将内存空间转换为目标结构体并返回     
                return System.Runtime.InteropServices.Marshal.PtrToStructure(structPtr, strcutType);
            }
            finally
            {
                //释放内存空间     
                System.Runtime.InteropServices.Marshal.FreeHGlobal(structPtr);
            }
        }
        /// <summary>
        /// Sends one ping and adds a YQ_LedNet_PingInfo to srt_pinginfo for each reply; count comes
        /// back from the native call as the number of records written.
        /// </summary>
        public static bool Send_Ping(UInt32 dwHand, int timeout_sec, ref return_type ack, ref ArrayList srt_pinginfo, ref int count)
        {
            // 8192 bytes hold at most 8192 / 64 = 128 ping records.
            byte[] pinginfo = new byte[8192];
            bool isok = LedNetServerComm.YQ_Conf_Ping(dwHand, timeout_sec, ref ack, pinginfo, ref count);
            if (isok && ack.r_status == ACK_STATUS)
            {
                int maxCount = pinginfo.Length / PING_INFO_LENGTH;
                // Limits count to the buffer's capacity, so a reported count of 200 is cut to 128
                // and the copy never reads past the buffer.
                if (maxCount < count)
                    count = maxCount;
                for (int j = 0; j < count; j++)
                {
                    byte[] data = new byte[PING_INFO_LENGTH];
                    Array.Copy(pinginfo, j * PING_INFO_LENGTH, data, 0, PING_INFO_LENGTH);
                    YQ_LedNet_PingInfo ping =
                        (YQ_LedNet_PingInfo)BytesToStruct(data, typeof(YQ_LedNet_PingInfo));
                    srt_pinginfo.Add(ping);
                }
            }
            // Returns only the transport result; the caller still has to check ack.r_status.
            return isok;
        }

        //--------------内部方法--end-------------------
        
        #region UdpBroadcast协议
        /// <summary>
        /// 登录控制器，初始化发送广播
        /// </summary>
        /// <param name="broadhand">初始化广播返回句柄</param>
        /// <param name="device_type">控制器型号</param>
        /// <param name="ack">控制器返回结果</param>
        /// <param name="read_pinginfo">PING报文包</param>
        /// <returns>成功返回true，失败返回false</returns>
        public bool YB_LedUDP_Login(ref uint broadhand, short device_type, ref return_type ack, ref YQ_LedNet_PingInfo read_pinginfo,bool ballow_uncompatible,ref string szerrormessage)
        {
            // Steps run in a fixed order: open the broadcast, set device parameters, log in, ping,
            // then compare controller types. The handle is written to broadhand first, so the
            // caller can close it later.
            string errorformat = "{0}\r\n";
            string errormessage = "";
            try
            {
                //初始化广播
                broadhand = LedNetServerComm.YQ_InitBroadCast(Command.UDP_BROADCAST_IP, (uint)Command.UDP_BROADCAST_PORT);
                // A zero handle means the broadcast could not be opened, and nothing has been
                // opened that needs closing.
                if (broadhand == 0)
                {
                    errormessage = string.Format(errorformat, "UDP广播初始化失败！");
                    return false;
                }
                //设置通讯参数
                short DstAddr_LSB = 0, DstAddr_MSB = 0;
                // Device parameters have to be set before login, since UserLogin goes over this
                // handle with these protocol settings.
                LedNetServerComm.YQ_SetDevParam(broadhand, DstAddr_LSB, DstAddr_MSB, Command.ProtocolVer, Command.ProtocolType, device_type, Command.EncryptionType);
                //登录
                if (!LedNetServerComm.YQ_UserLogin(broadhand, Command.DEFULT_TIMEOUT_SEC, ref ack, Command.USER, Command.PASSWORD) ||
                    ack.r_status != Command.ACK_STATUS)//登录失败
                {
                    // A controller-type rejection gets its own message; every other login failure
                    // shares a generic one.
                    if (ack.r_error == (byte)Command.ERRORTYPE.ERR_CONTROLLER_TYPE)
                        errormessage = "控制器型号不匹配！";
                    else
                        errormessage = "登录控制器失败！";

                    // Closes the broadcast that succeeded above before the method reports failure.
                    YB_LedUDP_Logout(broadhand);
                    return false;
                }
                //读取控制器PING信息
                errormessage = "正在Ping显示屏......";
                ArrayList pinginfolist = new ArrayList();
                int pingCount = 0;
                // The ping uses the shorter broadcast timeout and collects every controller that
                // answers.
                bool isok = Send_Ping(broadhand, Command.DEFULT_UDP_BROADCAST_TIMEOUT_SEC, ref ack, ref pinginfolist, ref pingCount);
                if (!isok || ack.r_status != Command.ACK_STATUS)
                {
                    errormessage = "Ping显示屏失败！";
                    YB_LedUDP_Logout(broadhand);
                    return false;
                }
                // Only the first reply is used; if none came back the index throws, and the catch
                // below closes the handle and returns false.
                read_pinginfo = (YQ_LedNet_PingInfo)pinginfolist[0];

                //控制器固件版本
                string firmware_version = Encoding.ASCII.GetString(read_pinginfo.FirmwareVersion);

                //控制器型号
                int controller_type = read_pinginfo.ControllerType;
                //显示屏宽度
                int screen_width = read_pinginfo.ScreenWidth;
                //显示屏高度
                int screen_height = read_pinginfo.ScreenHeight;
                // Checks the type the controller reports about itself against the type the caller
                // asked for, even after a successful login.
                if (device_type != controller_type)
                {
                    YB_LedUDP_Logout(broadhand);
                    errormessage = "控制器型号不匹配！";
                    return false;
                }
            }
            catch (Exception ex)
            {
                // broadhand may still be zero here, and in that case the logout call does nothing.
                YB_LedUDP_Logout(broadhand);
                errormessage = ex.Message;
                return false;
            }
            return true;
        }
        /// <summary>
        /// Only closes the broadcast; it sends no user logout to the controller.
        /// </summary>
        public void YB_LedUDP_Logout(uint broadhand)
        {
            if (broadhand == 0)
                return;
            // CloseBroadCast takes no handle, so it closes the broadcast opened by the library
            // rather than a specific handle.
            LedNetServerComm.YQ_CloseBroadCast();
        }
        //------------------------------------------------------------
        #endregion
        
        public bool YB_Query_ControllerID_Info(short device_type, ref string controller_id_info)
        {
            // controller_id_info is written only when login and query both succeed; on every other
            // path it keeps the caller's value.
            bool isok = false;
            string message = "";
            string fundesc = "查询控制器ID信息";
            string failstring = "失败！";
            string successstring = "成功！";
            uint broadhand = 0;
            return_type rtyp = new return_type();
            try
            {
                //登录显示屏
                YQ_LedNet_PingInfo pinginfo = new YQ_LedNet_PingInfo();
                string search_message = "";
                message = fundesc + " ......";
                isok = YB_LedUDP_Login(ref broadhand, device_type,
                                                            ref rtyp, ref pinginfo, true, ref search_message);
                // The login has already closed the broadcast on its own failures, so this path
                // returns without another logout.
                if (!isok || rtyp.r_status != Command.ACK_STATUS)
                {
                    message = search_message;
                    return false;
                }

                //读取显示屏ID
                YQ_LedNet_Property_Info propertyInfo = new YQ_LedNet_Property_Info();
                // The name "ControllerID" is padded to a fixed 32-byte field by the wrapper before
                // it is sent.
                isok = LedNetServerComm.YQ_Conf_QueryProperty(broadhand, Command.DEFULT_TIMEOUT_SEC, ref rtyp, "ControllerID", out propertyInfo);
                if (!isok || rtyp.r_status != Command.ACK_STATUS)
                {
                    message = fundesc + failstring;
                    YB_LedUDP_Logout(broadhand);
                    return false;
                }
                // propertyVal is the text up to the first NUL, which the query wrapper has already
                // trimmed.
                string retvalue = propertyInfo.propertyVal;
                //退出
                YB_LedUDP_Logout(broadhand);
                // The session is closed before the output is set, so the result never depends on
                // an open handle.
                controller_id_info = retvalue;
                message = fundesc + successstring;
            }
            catch (Exception)
            {
                // The exception is swallowed, and isok keeps whatever value it had when the throw
                // happened.
                message = fundesc + failstring;
                YB_LedUDP_Logout(broadhand);
            }
            // Returns the last native call's bool; on the NACK paths above false is returned
            // directly.
            return isok;
        }
    }
}
