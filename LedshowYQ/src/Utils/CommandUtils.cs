/*
 * Connects the program to LED controllers through native libraries. Two command paths exist:
 * LedNetServerLibAPI handles for 2.0 controllers, and NetCommSecondGeneration handles for the
 * protocol the comments call 3.0; LedVan calls reach cards through the cloud service, and
 * broadcast calls set up Wi-Fi. The static stdcall_ methods sit in delegate fields for the XSer
 * layer: each looks up a screen by GUID through GobalData, logs in, passes raw or Base64-wrapped
 * frames through, and logs out. Most instance methods wrap one library call and resend it when ack
 * reports a timeout or CRC overrun. Shared state lives in GobalData and in the static commPtr.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Drawing;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.IO;
using System.Windows.Forms;
using XSer;
using Alrerel.Xml;
using System.ServiceModel;
using System.Management;
using System.Linq;
using System.Xml;
using Ledshow.Controller;

using LedshowYQ.Model;
using LedshowYQ.GlobalView;
using LedshowYQ.BrireLix;
using LedshowCommand;
using LeshowSecondCommand;

using System.Threading;
using log4net;
using System.Collections;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;



namespace LedshowYQ.Utils
{
    /// <summary>
    /// Resend-style methods take a handle the caller opened, return the library's bool and leave
    /// the controller's answer in the ref ack. The only state kept across calls is commPtr,
    /// sendMegCount and the random source; everything else is read from or written to GobalData.
    /// </summary>
    public class CommandUtils
    {
        private static readonly ILog logger = LogManager.GetLogger(typeof(CommandUtils));
        /// <summary>
        /// Supplies the 16 fresh random bytes that OnUserLogin sends with the user name and
        /// password on every login.
        /// </summary>
        private readonly RandomNumberGenerator random = RandomNumberGenerator.Create();
        private GroupSetupUtils setupUtils;
        public CommandUtils()
        {
            // GroupSetupUtils reports progress through CommShowNoticeMessage; subscribing here
            // routes those notices to OnCommShowNoticeMessage, which only logs them.
            this.setupUtils = new GroupSetupUtils();
            this.setupUtils.CommShowNoticeMessage += new GroupSetupUtils.CommShowNoticeMessageHandler(OnCommShowNoticeMessage);
        }

        /// <summary>
        /// Each g_ field wraps the static stdcall_ method with the same suffix in its XSer_YQ
        /// delegate type. Holding the delegate in a field keeps it reachable for as long as this
        /// CommandUtils lives.
        /// </summary>
        public XSer_YQ.TCreateClient_TW g_CreateClient_TW = new XSer_YQ.TCreateClient_TW(stdcall_CreateClient_TW);
        /// <summary>
        /// Shared by all screens. stdcall_CreateClient_TW stores every handle that net_login
        /// returns here, and a later UPDATEONLY login hands back this stored handle instead of
        /// logging in again. It is therefore zero until some non-update login has run.
        /// </summary>
        private static IntPtr commPtr;

        /// <summary>
        /// Opens a session for the screen whose GUID arrives in srt_std_Object.pCsGuid; returns
        /// non-zero on success and zero on any failure. On the second protocol the handle goes into
        /// srt_std_Object.dwhand_2th and the return is 1; on the older protocol the 2.0 handle
        /// itself is returned. Potocol_Ver is written back so the send callbacks can choose their
        /// path. Any exception becomes a logged 0.
        /// </summary>
        public static int stdcall_CreateClient_TW(ref XSer_YQ.srt_std_Object srt_std_Object, int nSendCmd, int MessageHdl, int nLoginMode, ref int nResult)
        {
            try
            {
                string csguid = Marshal.PtrToStringAnsi(srt_std_Object.pCsGuid);
                ScreenNode curscreennode = GobalData.GetScreenNode(csguid);
                // A barcode longer than 12 characters whose five characters from index 4 contain
                // 'B' forces device_type to 0x2C58. The screen-size callbacks below apply the same
                // barcode test, so all of them look up the same device entry.
                if (!string.IsNullOrEmpty(curscreennode.Obj.barcode) && curscreennode.Obj.barcode.Length > 12 && curscreennode.Obj.barcode.Substring(4, 5).Contains("B"))
                {
                    curscreennode.Obj.device_type = 0x2C58;
                }
                if (curscreennode != null)
                {
                    try
                    {
                        // A communication password is needed first only when van_user is "pwd",
                        // the device type lies in the inclusive range TB03..XTB04AC3, and the
                        // login mode is neither 2 nor 3.
                        if (curscreennode.Obj.van_user.Equals("pwd") && curscreennode.Obj.device_type >= (int)DeviceType.TB03 && curscreennode.Obj.device_type <= (int)DeviceType.XTB04AC3 && nLoginMode != 2 && nLoginMode != 3)
                        {
                            string pwd = "";
                            // A password already remembered for this seq_id is reused without
                            // asking; otherwise the user is prompted.
                            if (GobalData.RememberCommunicationPwds.TryGetValue(curscreennode.Obj.seq_id, out pwd))
                            {
                                GobalData.communicationPwd = pwd;
                            }
                            else
                            {
                                // The dialog is modal and runs on the calling thread, so the login
                                // waits for the user's answer.
                                PasswordCommunicationForm pcForm = new PasswordCommunicationForm();
                                pcForm.Icon = GobalData.MainForm.Icon;
                                pcForm.Config(curscreennode.Obj.seq_id, true);
                                pcForm.ShowDialog();
                                // If the dialog did not close with m_bModalClose set, the login is
                                // abandoned and 0 is returned.
                                if (!pcForm.m_bModalClose)
                                {
                                    return 0;
                                }
                            }
                        }
                        // Outside the TB03..XTB04AC3 range no communication password applies. Any
                        // value an earlier screen left behind is cleared, so net_login below falls
                        // back to the configured password.
                        if (curscreennode.Obj.device_type < (int)DeviceType.TB03 || curscreennode.Obj.device_type > (int)DeviceType.XTB04AC3)
                        {

                            GobalData.communicationPwd = "";
                        }
                        // ScreenSendInfo bundles the screen node with the caller's message window
                        // handle for the login helpers used below.
                        ScreenSendInfo screensendinfo = new ScreenSendInfo();
                        screensendinfo.ScreenInfo = curscreennode;
                        screensendinfo.Hwnd = new IntPtr(MessageHdl);
                        // Copied so that later callbacks, which receive the struct by value, can
                        // branch on Potocol_Ver without looking the screen up again.
                        srt_std_Object.Potocol_Ver = curscreennode.Obj.potocol_version;//2，3.0协议
                        if (curscreennode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)//3.0协议
                        {
                            // Cleared first, so an early return leaves no stale handle in the
                            // struct.
                            srt_std_Object.dwhand_2th = IntPtr.Zero;
                            string szerrormessage = "";
                            int port = 0;

                            // A non-zero ScreenObj means the caller already supplied the address
                            // in a NoAddScreenInfo block, so the screen's stored address is not
                            // consulted.
                            if (srt_std_Object.ScreenObj != IntPtr.Zero)
                            {
                                NoAddScreenInfo noAddScreenInfo = (NoAddScreenInfo)Marshal.PtrToStructure(srt_std_Object.ScreenObj, typeof(NoAddScreenInfo));
                                // szerrormessage holds the controller IP here. The IP field is
                                // UTF-16 text; it is cut at the first NUL and stripped of the
                                // "&#x0;" entity and the listed stray character before use.
                                szerrormessage = System.Text.Encoding.Unicode.GetString(noAddScreenInfo.IP);
                                szerrormessage = szerrormessage.Split(new char[1] { '\0' })[0];
                                szerrormessage = szerrormessage.Replace("&#x0;", "");
                                szerrormessage = szerrormessage.Replace("쳌", "");
                                port = noAddScreenInfo.port;
                            }
                            else
                            {

                                // With no block supplied, IP and port come from the screen's
                                // settings through FormPublicMethod.OnGetMainIPPort; if that
                                // fails, no login is tried and 0 is returned.
                                bool isget = FormPublicMethod.OnGetMainIPPort(screensendinfo.ScreenInfo.Obj, out szerrormessage, out port);
                                if (!isget)
                                {
                                    return 0;
                                }

                            }
                            // Firmware-update logins reuse the handle of the last net_login
                            // (commPtr) instead of opening another session.
                            if (nLoginMode == (int)Packet.LoginPurpose.UPDATEONLY)//固件升级使用通讯端口
                            {
                                srt_std_Object.dwhand_2th = commPtr;
                            }
                            else
                            {
                                // Logs in with the configured second-generation user. The password
                                // is the communication password when one is set, otherwise the
                                // configured one. TB16 devices use CONNECT_2812 and all others
                                // CONNECT_UDP. The IP goes out as ASCII bytes, and the port is
                                // truncated to 16 bits.
                                srt_std_Object.dwhand_2th = NetCommSecondGeneration.net_login(
                                Encoding.ASCII.GetBytes(szerrormessage), (ushort)port,
                                GobalData.AppSoftConfigInfo.SecondLoginUser,
                                string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd,
                                screensendinfo.ScreenInfo.Obj.device_type == (int)DeviceType.TB16 ? (int)ConnectType.CONNECT_2812 : (int)ConnectType.CONNECT_UDP);
                                // Stored even when zero, so a failed login also clears the handle
                                // that a later UPDATEONLY call would reuse.
                                commPtr = srt_std_Object.dwhand_2th;
                            }


                            // The result is 1 rather than the handle; the handle travels back in
                            // dwhand_2th.
                            if (srt_std_Object.dwhand_2th != IntPtr.Zero)
                                return 1;
                            else
                                return 0;
                        }
                        else//2.0协议
                        {
                            bool isconnect = false;

                            uint dwhand = 0;
                            if (srt_std_Object.ScreenObj != IntPtr.Zero)
                            {
                                // A supplied NoAddScreenInfo already carries an open 2.0 handle in
                                // Dwhand, which is returned as is, without a login.
                                NoAddScreenInfo noAddScreenInfo = (NoAddScreenInfo)Marshal.PtrToStructure(srt_std_Object.ScreenObj, typeof(NoAddScreenInfo));
                                dwhand = noAddScreenInfo.Dwhand;
                            }
                            else
                            {
                                LedshowCommand.return_type ack = new LedshowCommand.return_type();
                                string szerrormessage = "";

                                // Otherwise OnTCPAndLogin makes a TCP connection plus user login;
                                // both its result and ack.r_status must report success.
                                isconnect = GobalData.cmdUtils.OnTCPAndLogin(ref screensendinfo, ref dwhand, ref ack, true, ref szerrormessage);
                                if (!isconnect || ack.r_status != (byte)r_status_ok.R_OK)
                                {
                                    return 0;
                                }
                            }
                            // The 2.0 handle is returned directly, so a zero handle also reads as
                            // failure to the caller.
                            return (int)dwhand;
                        }

                    }
                    catch (Exception ex)
                    {
                        logger.ErrorFormat("stdcall_CreateClient_TW > curscreennode != null >> ERROR>{0:s}", ex.Message);
                        return 0;
                    }

                }
                else
                {
                    return 0;
                }

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("stdcall_CreateClient_TW >> ERROR>{0:s}", ex.Message);
                return 0;
            }

        }
        public XSer_YQ.TCloseClient_TW g_CloseClient_TW = new XSer_YQ.TCloseClient_TW(stdcall_CloseClient_TW);

        /// <summary>
        /// Closes what stdcall_CreateClient_TW opened. Only second-protocol handles are logged out
        /// here, and only for FOREGROUND and BACKGROUND logins; 2.0 handles are left untouched.
        /// SUCCESS comes back even when nothing needed logging out; only an unknown GUID or an
        /// exception gives FAILED.
        /// </summary>
        public static int stdcall_CloseClient_TW(ref XSer_YQ.srt_std_Object srt_std_Object, int MessageHdl, int nLoginMode)
        {
            string csguid = Marshal.PtrToStringAnsi(srt_std_Object.pCsGuid);
            ScreenNode curscreennode = GobalData.GetScreenNode(csguid);
            if (curscreennode != null)
            {
                try
                {
                    if (curscreennode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)//3.0协议
                    {
                        // UPDATEONLY logins are not logged out here, so the handle they took from
                        // commPtr stays open.
                        if (srt_std_Object.dwhand_2th != IntPtr.Zero && (nLoginMode == (int)Packet.LoginPurpose.FOREGROUND || nLoginMode == (int)Packet.LoginPurpose.BACKGROUND))
                        {
                            NetCommSecondGeneration.net_logout(srt_std_Object.dwhand_2th);
                        }
                    }
                    return ERRORS.SUCCESS;//成功
                }
                catch (Exception ex)
                {
                    logger.ErrorFormat("OnUpdatePropress >> ERROR>{0:s}", ex.Message);
                    return ERRORS.FAILED;
                }

            }
            else
            {
                return ERRORS.FAILED;
            }


        }
        public XSer_YQ.TSendXSerPassThrough g_SendXSerPassThrough = new XSer_YQ.TSendXSerPassThrough(stdcall_SendXSerPassThrough);

        /// <summary>
        /// Passes an opaque frame to the controller and copies the reply into pReadData. On the
        /// Potocol_Ver 2 path the frame goes Base64-encoded through set_xser_cmd; if the controller
        /// answers 'wait', READ commands poll until XSerWaitTimeOut_ms runs out. On the 2.0 path
        /// FPGA_SendPassTrough does the exchange in one call. nResult becomes TCP_READ_SUCCESS only
        /// on success.
        /// </summary>
        public static int stdcall_SendXSerPassThrough(XSer_YQ.srt_std_Object srt_std_Object, int XSerWaitTimeOut_ms, System.IntPtr pSendData, int nSendLen, System.IntPtr pReadData, ref int nReadLen, int MessageHdl, ref int nResult)
        {
            // The unmanaged send data is first copied into managed memory; nSendLen bytes must be
            // readable at pSendData.
            byte[] SendBuff = new byte[nSendLen];

            Marshal.Copy(pSendData, SendBuff, 0, nSendLen);
            // Receives the reply. On the Base64 path it first holds the reply's Base64 text, at
            // most 4096 characters, which decode to at most 3072 bytes.
            byte[] ReadBuff = new byte[4096];
            // Rounds the millisecond timeout up to whole seconds. 2500 ms gives 2, plus 1 for the
            // remainder, so 3 seconds, and nTimeOut becomes DEFULT_TIMEOUT_SEC + 3. Only the 2.0
            // path uses nTimeOut.
            int wait_sec = XSerWaitTimeOut_ms / 1000;
            if (XSerWaitTimeOut_ms % 1000 != 0)
                wait_sec++;
            int nTimeOut = GobalData.DEFULT_TIMEOUT_SEC + wait_sec;

            // stdcall_CreateClient_TW wrote Potocol_Ver from the screen's potocol_version. The
            // value 2 selects the set_xser_cmd path, which the comment labels 3.0.
            if (srt_std_Object.Potocol_Ver == 2)//3.0协议
            {
                string csGuid = Marshal.PtrToStringAnsi(srt_std_Object.pCsGuid);
                // set_xser_cmd takes the payload as Base64 text, while nSendLen still gives the
                // raw byte count.
                string strSend = Convert.ToBase64String(SendBuff);
                string strReceiceRead = "";
                int Result_buff = 0;
                int nCmdResult = 0;
                int nDealPacketLen = 0;
                // Start time of the whole exchange. The wait loop below measures
                // XSerWaitTimeOut_ms from here, so the first send already counts against the
                // timeout.
                DateTime dtstart = DateTime.Now;
                //发送
                int ret = NetCommSecondGeneration.set_xser_cmd(srt_std_Object.dwhand_2th, (int)CMD_ACK_ID.CMD_ACK_ID_BURN, strSend, nSendLen, ReadBuff, ref Result_buff, ref nCmdResult, ref nDealPacketLen);
                // The first call sends the frame with CMD_ACK_ID_BURN. nCmdResult then reports 0
                // when the reply is ready in ReadBuff, 1 on failure, or TCP_READ_WAIT when the
                // reply must be fetched later.
                if (nCmdResult == 0)//发送成功
                {
                    // The reply arrives as Base64 text in ReadBuff. It is decoded with the default
                    // code page, every NUL is removed, and the remaining Base64 string is decoded
                    // into the actual reply bytes.
                    strReceiceRead = System.Text.Encoding.Default.GetString(ReadBuff);
                    strReceiceRead = strReceiceRead.Replace("\0", "");
                    ReadBuff = Convert.FromBase64String(strReceiceRead);
                    nReadLen = ReadBuff.Length;
                    // The reply is copied to pReadData before the length check, so the caller's
                    // buffer is filled even when FAILED follows; pReadData must hold the decoded
                    // length.
                    System.Runtime.InteropServices.Marshal.Copy(ReadBuff, 0, pReadData, nReadLen);
                    // nDealPacketLen is the reply length the library reports; if it differs from
                    // the decoded length, the exchange counts as failed.
                    if (nDealPacketLen != ReadBuff.Length)
                    {
                        return ERRORS.FAILED;
                    }
                    nResult = (int)DALLANOResultCode.TCP_READ_SUCCESS;
                    // On success the return value is whatever set_xser_cmd returned, not
                    // ERRORS.SUCCESS.
                    return ret;
                }
                else if (nCmdResult == 1)
                {
                    return ERRORS.FAILED;
                }
                else if (nCmdResult == (int)DALLANOResultCode.TCP_READ_WAIT)//等待读
                {
                    // Polls for the pending reply until XSerWaitTimeOut_ms has passed since
                    // dtstart. With a 1000 ms timeout and the 150 ms sleep, roughly six or seven
                    // READ polls run, depending on how long each call takes; if none succeeds,
                    // Result stays FAILED.
                    TimeSpan ts = DateTime.Now - dtstart;
                    int Result = ERRORS.FAILED;
                    while (ts.TotalMilliseconds < XSerWaitTimeOut_ms)
                    {
                        Thread.Sleep(150);
                        string strSendRead = "";
                        int Result_buffRead = 0;
                        // The buffer is zeroed before each poll, so a shorter reply does not mix
                        // with text left over from the previous one.
                        Array.Clear(ReadBuff, 0, ReadBuff.Length);

                        // CMD_ACK_ID_READ with an empty payload asks for the reply to the earlier
                        // BURN; nCmdResult carries the same three outcomes as the first call.
                        int ret2 = NetCommSecondGeneration.set_xser_cmd(srt_std_Object.dwhand_2th, (int)CMD_ACK_ID.CMD_ACK_ID_READ, strSendRead, 0, ReadBuff, ref Result_buffRead, ref nCmdResult, ref nDealPacketLen);
                        if (nCmdResult == 0)//发送成功
                        {
                            strReceiceRead = System.Text.Encoding.Default.GetString(ReadBuff);
                            strReceiceRead = strReceiceRead.Replace("\0", "");
                            ReadBuff = Convert.FromBase64String(strReceiceRead);
                            nReadLen = ReadBuff.Length;
                            System.Runtime.InteropServices.Marshal.Copy(ReadBuff, 0, pReadData, nReadLen);
                            if (nDealPacketLen != ReadBuff.Length)
                            {
                                Result = ERRORS.FAILED;
                                break;
                            }
                            nResult = (int)DALLANOResultCode.TCP_READ_SUCCESS;
                            // A successful poll returns ret from the first BURN call, not from the
                            // READ poll.
                            Result = ret;
                            break;
                        }
                        else if (nCmdResult == 1)
                        {
                            Result = ERRORS.FAILED;
                            break;
                        }
                        else if (nCmdResult == (int)DALLANOResultCode.TCP_READ_WAIT)//等待读
                        {
                            // Still waiting: only the elapsed time is refreshed, and the loop
                            // condition decides whether to poll again.
                            ts = DateTime.Now - dtstart;
                        }
                        else
                        {
                            // Any other status ends the wait as a failure.
                            Result = ERRORS.FAILED;
                            break;
                        }
                    }
                    return Result;
                }
                else
                    return ERRORS.FAILED;
            }
            else//2.0协议
            {
                // The 2.0 path works on the uint handle in srt_std_Object.dwhand. ReadBuff must
                // hold whatever nReadLen the library reports, because that many bytes are copied
                // out.
                LedshowCommand.return_type rettype = new LedshowCommand.return_type();
                bool isSuccessful1 = LedNetServerLibAPI.FPGA_SendPassTrough((uint)srt_std_Object.dwhand, nTimeOut, ref rettype, SendBuff, nSendLen, ReadBuff, ref nReadLen);
                // Success needs both the call result and an r_status of 0.
                if (isSuccessful1 && rettype.r_status == 0)//r_status 0：操作成功完成 
                {
                    System.Runtime.InteropServices.Marshal.Copy(ReadBuff, 0, pReadData, nReadLen);
                    nResult = (int)DALLANOResultCode.TCP_READ_SUCCESS;
                    return ERRORS.SUCCESS;
                }
                else
                {
                    return ERRORS.FAILED;
                }
            }
        }
        public XSer_YQ.TSendData_TW g_SendData_TW = new XSer_YQ.TSendData_TW(stdcall_SendData_TW);

        /// <summary>
        /// Sends a command without passing reply data to the caller. On the Potocol_Ver 2 path the
        /// payload goes Base64-encoded through set_xser_cmd with nSendCmd as the command id; on the
        /// 2.0 path nSendCmd is split into two bytes for SendBuff. nResult is TCP_READ_SUCCESS
        /// whenever the method does not fail.
        /// </summary>
        public static int stdcall_SendData_TW(XSer_YQ.srt_std_Object srt_std_Object, int nSendCmd, System.IntPtr pSendData, int nSendLen, int MessageHdl, ref int nResult)
        {
            byte[] ReadBuff = new byte[4096];

            if (srt_std_Object.Potocol_Ver == 2)//3.0协议
            {
                byte[] SendBuff = new byte[nSendLen];

                Marshal.Copy(pSendData, SendBuff, 0, nSendLen);
                string csGuid = Marshal.PtrToStringAnsi(srt_std_Object.pCsGuid);
                string strSendBuff = Convert.ToBase64String(SendBuff);
                string strReceiceRead = "";
                int Result_buff = 0;
                int nDealPacketLen = 0;
                //发送
                int nCmdResult = 0;
                int ret = NetCommSecondGeneration.set_xser_cmd(srt_std_Object.dwhand_2th, nSendCmd, strSendBuff, nSendLen, ReadBuff, ref Result_buff, ref nCmdResult, ref nDealPacketLen);//改为同一发送函数
                // A wait status (2) means the command went out and only its reply is pending.
                if (nCmdResult != 0 && nCmdResult != (int)DALLANOResultCode.TCP_READ_WAIT)
                {
                    return ERRORS.FAILED;
                }
                // The reply is decoded from Base64 as in the pass-through callback but not handed
                // back, since this callback has no read buffer. The decode also runs when the
                // status was TCP_READ_WAIT.
                strReceiceRead = System.Text.Encoding.Default.GetString(ReadBuff);
                strReceiceRead = strReceiceRead.Replace("\0", "");
                ReadBuff = Convert.FromBase64String(strReceiceRead);
                int nReadLen = ReadBuff.Length;

                nResult = (int)DALLANOResultCode.TCP_READ_SUCCESS;
                // Returns set_xser_cmd's own result rather than ERRORS.SUCCESS.
                return ret;

            }
            else//2.0协议
            {
                // The command id is split high byte first: nSendCmd 0x1234 gives cmdH 0x12 and
                // cmdL 0x34; bits above the low 16 are dropped.
                byte cmdH = (byte)((nSendCmd >> 8) & 0xFF);
                byte cmdL = (byte)(nSendCmd & 0xFF);
                byte[] SendBuff = new byte[nSendLen];
                Marshal.Copy(pSendData, SendBuff, 0, nSendLen);
                LedshowCommand.return_type rettype = new LedshowCommand.return_type();

                // The payload length is narrowed to short, so 40000 bytes would go out as -25536.
                // Only the bool result is checked; rettype is not inspected.
                bool isSuccessful = LedNetServerLibAPI.SendBuff((uint)srt_std_Object.dwhand, GobalData.DEFULT_TIMEOUT_SEC, cmdH, cmdL, SendBuff, (short)nSendLen, ref rettype);
                if (isSuccessful)
                {
                    nResult = (int)DALLANOResultCode.TCP_READ_SUCCESS;
                    return ERRORS.SUCCESS;
                }
                else
                {
                    return ERRORS.FAILED;
                }
            }
        }
        public XSer_YQ.TSendDataAndRev_TW g_SendDataAndRev_TW = new XSer_YQ.TSendDataAndRev_TW(stdcall_SendDataAndRev_TW);

        /// <summary>
        /// Sends a command and returns its reply in pReadData, with the byte count in nReadLen.
        /// Unlike stdcall_SendData_TW, the Potocol_Ver 2 path accepts only status 0 here;
        /// TCP_READ_WAIT counts as failure because this method does not poll.
        /// </summary>
        public static int stdcall_SendDataAndRev_TW(XSer_YQ.srt_std_Object srt_std_Object, int nSendCmd, System.IntPtr pSendData, int nSendLen, System.IntPtr pReadData, ref int nReadLen, int MessageHdl, ref int nResult)
        {
            byte[] ReadBuff = new byte[4096];

            if (srt_std_Object.Potocol_Ver == 2)//3.0协议
            {
                byte[] SendBuff = new byte[nSendLen];

                Marshal.Copy(pSendData, SendBuff, 0, nSendLen);
                string csGuid = Marshal.PtrToStringAnsi(srt_std_Object.pCsGuid);
                string strSend = Convert.ToBase64String(SendBuff);
                string strReceiceRead = "";
                int Result_buff = 0;
                int nDealPacketLen = 0;
                //发送
                int nCmdResult = 0;
                int ret = NetCommSecondGeneration.set_xser_cmd(srt_std_Object.dwhand_2th, nSendCmd, strSend, nSendLen, ReadBuff, ref Result_buff, ref nCmdResult, ref nDealPacketLen);
                if (nCmdResult != 0)
                {
                    return ERRORS.FAILED;
                }
                // Same Base64 unwrapping as the pass-through callback; pReadData must hold the
                // decoded length, at most 3072 bytes from the 4096-character buffer.
                strReceiceRead = System.Text.Encoding.Default.GetString(ReadBuff);
                strReceiceRead = strReceiceRead.Replace("\0", "");
                ReadBuff = Convert.FromBase64String(strReceiceRead);
                nReadLen = ReadBuff.Length;
                System.Runtime.InteropServices.Marshal.Copy(ReadBuff, 0, pReadData, nReadLen);
                nResult = (int)DALLANOResultCode.TCP_READ_SUCCESS;
                return ret;

            }
            else//2.0协议
            {
                // The command id is split into high and low bytes as in stdcall_SendData_TW.
                byte cmdH = (byte)((nSendCmd >> 8) & 0xFF);
                byte cmdL = (byte)(nSendCmd & 0xFF);
                byte[] SendBuff = new byte[nSendLen];
                Marshal.Copy(pSendData, SendBuff, 0, nSendLen);
                short outrecvlen = 0;

                // SendAndRecvBuff fills ReadBuff and reports the reply length in outrecvlen;
                // exactly that many bytes are copied to pReadData.
                bool isSuccessful = LedNetServerLibAPI.SendAndRecvBuff((uint)srt_std_Object.dwhand, GobalData.DEFULT_TIMEOUT_SEC, cmdH, cmdL, SendBuff, (short)nSendLen, ReadBuff, ref outrecvlen);
                if (isSuccessful)
                {
                    System.Runtime.InteropServices.Marshal.Copy(ReadBuff, 0, pReadData, outrecvlen);
                    nReadLen = outrecvlen;
                    nResult = (int)DALLANOResultCode.TCP_READ_SUCCESS;
                    return ERRORS.SUCCESS;
                }
                else
                {
                    return ERRORS.FAILED;
                }
            }
        }
        public XSer_YQ.TSendInfo_TW g_SendInfo_TW = new XSer_YQ.TSendInfo_TW(stdcall_SendInfo_TW);

        /// <summary>
        /// Starts an XSer send on a background thread and returns at once; nothing reports back
        /// through this method. An unknown GUID is ignored, and exceptions raised before the thread
        /// starts are only logged.
        /// </summary>
        public static void stdcall_SendInfo_TW(int MessageHdl, int SelfHdl, System.IntPtr pCsGuid, int CsGuidLen, int nSendCmd, System.IntPtr pFile, int nFileLen)
        {

            string csguid = Marshal.PtrToStringAnsi(pCsGuid);
            ScreenNode curscreennode = GobalData.GetScreenNode(csguid);
            if (curscreennode != null)
            {
                try
                {
                    XSer_YQ.XSer_ThreadObject xSer_ThreadObject = new XSer_YQ.XSer_ThreadObject();
                    xSer_ThreadObject.MessageHdl = MessageHdl;
                    xSer_ThreadObject.SelfHdl = SelfHdl;
                    xSer_ThreadObject.CsGuid = Marshal.PtrToStringAnsi(pCsGuid);
                    xSer_ThreadObject.nXSerSendCmd = nSendCmd;
                    // The file path arrives as UTF-16 while the GUID is ANSI, hence the two
                    // different marshalling calls.
                    xSer_ThreadObject.File = Marshal.PtrToStringUni(pFile);
                    xSer_ThreadObject.ScreenName = curscreennode.Obj.name;
                    // scan_path is tried as given, then under ProjectPath, then under ProjectPath
                    // plus projectPath, projectResourcePath and projectResourcePicPath in that
                    // order. The last candidate is used without an existence check, so a scan file
                    // found nowhere still yields that final path.
                    string scanpath = curscreennode.Obj.scan_path;
                    if (!File.Exists(scanpath))
                    {
                        scanpath = GobalData.ProjectPath + curscreennode.Obj.scan_path;
                        if (!File.Exists(scanpath))
                        {
                            scanpath = GobalData.ProjectPath + GobalData.projectPath + curscreennode.Obj.scan_path;
                            if (!File.Exists(scanpath))
                            {
                                scanpath = GobalData.ProjectPath + GobalData.projectResourcePath + curscreennode.Obj.scan_path;
                                if (!File.Exists(scanpath))
                                {
                                    scanpath = GobalData.ProjectPath + GobalData.projectResourcePicPath + curscreennode.Obj.scan_path;
                                }
                            }
                        }
                    }

                    xSer_ThreadObject.ScanPath = scanpath;

                    ScreenSendInfo screensendinfo = new ScreenSendInfo();
                    screensendinfo.ScreenInfo = curscreennode;
                    screensendinfo.Hwnd = new IntPtr(MessageHdl);
                    screensendinfo.ThreadType = LedCommThreadType.SendXSerPassThrough;
                    // YQ_SendInfo runs on a new thread with xSer_ThreadObject as its argument; the
                    // thread reference is kept only in the local screensendinfo.
                    screensendinfo.SendThread = new Thread(XSer.XSer_YQ.YQ_SendInfo);//创建新线程
                    screensendinfo.SendThread.Priority = System.Threading.ThreadPriority.Normal;//设置优先级
                    screensendinfo.SendThread.Start(xSer_ThreadObject);//启动。
                }
                catch (Exception ex)
                {
                    logger.ErrorFormat("stdcall_SendInfo_TW >> ERROR>{0:s}", ex.Message);
                }

            }
        }
        public XSer_YQ.TGetScreenInfo_TW g_GetScreenInfo_TW = new XSer_YQ.TGetScreenInfo_TW(stdcall_GetScreenInfo_TW);

        /// <summary>
        /// Reports the screen geometry to XSer. Width and height come straight from the screen, and
        /// the maximum height equals the screen height. The maximum width is derived from that
        /// height and the device list entry. ModuleType and nDataType are always reported as 0.
        /// </summary>
        public static void stdcall_GetScreenInfo_TW(System.IntPtr pCsGuid, int CsGuidLen, ref int nScreenWidth, ref int nScreenHeight, ref int nMaxWidth, ref int nMaxHeight, ref int ModuleType, ref int nDataType)
        {

            string csguid = Marshal.PtrToStringAnsi(pCsGuid);
            ScreenNode curscreennode = GobalData.GetScreenNode(csguid);
            nScreenWidth = curscreennode.Obj.w;
            nScreenHeight = curscreennode.Obj.h;
            nMaxHeight = nScreenHeight;

            int kindex = -1, tempindex = -1;
            // The lookup fills kindex and tempindex, but they are not read here.
            XmlElement device_list_device = DeviceListXmlTools.Get_device_list_device_from_device_type(GobalData.DeviceListXml, curscreennode.Obj.device_type, ref kindex, ref tempindex);
            // Barcodes that pass the 'B' test use the device list entry of 0x2C58 instead of the
            // screen's own device_type, in line with stdcall_CreateClient_TW.
            if (!string.IsNullOrEmpty(curscreennode.Obj.barcode) && curscreennode.Obj.barcode.Length > 12 && curscreennode.Obj.barcode.Substring(4, 5).Contains("B"))
                device_list_device = DeviceListXmlTools.Get_device_list_device_from_device_type(GobalData.DeviceListXml, 0x2C58, ref kindex, ref tempindex);

            // The width that GobalData.GetcurHeightMaxWidth returns for the screen height and
            // device entry is combined with 1 through GobalData.GetMax before it is reported.
            nMaxWidth = GobalData.GetMax(GobalData.GetcurHeightMaxWidth(curscreennode.Obj.h, device_list_device), 1);

            ModuleType = 0;
            nDataType = 0;

        }
        public XSer_YQ.TRefreshY0MaxWidth g_RefreshY0MaxWidth = new XSer_YQ.TRefreshY0MaxWidth(stdcall_RefreshY0MaxWidth);
        /// <summary>
        /// Countdown that OnQueryServerOnlineListSecond uses to refresh an empty card list only on
        /// every fourth empty poll. It starts at 3 and is refilled to 4 when it runs out.
        /// </summary>
        private int sendMegCount = 3;
        /// <summary>
        /// Returns 1 only when the device entry's send_port_count is 0 (also the default when the
        /// node is missing) and nDoorNum is 0; every other combination returns 0. The device type
        /// used for the lookup follows the same 'B' barcode rule as the other callbacks.
        /// </summary>
        public static int stdcall_RefreshY0MaxWidth(System.IntPtr pCsGuid, int CsGuidLen, int nDoorNum, int Max_Width)
        {

            string csguid = Marshal.PtrToStringAnsi(pCsGuid);
            ScreenNode curscreennode = GobalData.GetScreenNode(csguid);

            int nScreenWidth = curscreennode.Obj.w;

            int devicetype = curscreennode.Obj.device_type;

            if (!string.IsNullOrEmpty(curscreennode.Obj.barcode) && curscreennode.Obj.barcode.Length > 12 && curscreennode.Obj.barcode.Substring(4, 5).Contains("B"))
                devicetype = 0x2C58;

            int kindex = -1, tempindex = -1;
            XmlElement device_list_device = DeviceListXmlTools.Get_device_list_device_from_device_type(GobalData.DeviceListXml, devicetype, ref kindex, ref tempindex);

            if (!string.IsNullOrEmpty(curscreennode.Obj.barcode) && curscreennode.Obj.barcode.Length > 12 && curscreennode.Obj.barcode.Substring(4, 5).Contains("B"))
                device_list_device = DeviceListXmlTools.Get_device_list_device_from_device_type(GobalData.DeviceListXml, 0x2C58, ref kindex, ref tempindex);

            int ydoor = GobalData.GetXMLNodeValue(device_list_device, ProgramInfoXmlString.YB_Soft_device_list_send_port_count, 0);
            if (ydoor == 0 && nDoorNum == 0)
            {
                return 1;
            }
            else
                return 0;
        }

        /// <summary>
        /// Returns a fixed 18-byte command frame; OnSetSensorConfig appends a checksum byte before
        /// sending it.
        /// </summary>
        private byte[] OnEraseFlashCmd()
        {
            IList<byte> byteList = new List<byte>();
            byteList.Add(0x00);
            byteList.Add(0x40);
            byteList.Add(0x10);
            byteList.Add(0xF0);
            byteList.Add(0x10);
            byteList.Add(0x30);
            byteList.Add(0x03);
            byteList.Add(0x00);
            byteList.Add(0x00);
            byteList.Add(0x70);
            byteList.Add(0x00);
            byteList.Add(0x00);
            byteList.Add(0x18);
            byteList.Add(0x00);
            byteList.Add(0x01);
            byteList.Add(0x00);
            byteList.Add(0x00);
            byteList.Add(0x00);
            return byteList.ToArray();
        }
        /// <summary>
        /// Fixed 18-byte header of the first write; OnSetSensorConfig appends the first 512 bytes
        /// of VMF_data.bin and then a checksum.
        /// </summary>
        private byte[] OnWriteFlashCmd()
        {
            IList<byte> byteList = new List<byte>();
            byteList.Add(0x00);
            byteList.Add(0x40);
            byteList.Add(0x10);
            byteList.Add(0xF0);
            byteList.Add(0x10);
            byteList.Add(0x90);
            byteList.Add(0x03);
            byteList.Add(0x00);
            byteList.Add(0x00);
            byteList.Add(0x71);
            byteList.Add(0x00);
            byteList.Add(0x00);
            byteList.Add(0x18);
            byteList.Add(0x00);
            byteList.Add(0x00);
            byteList.Add(0x02);
            byteList.Add(0x00);
            byteList.Add(0x00);
            return byteList.ToArray();
        }
        /// <summary>
        /// Header of the second write. It differs from OnWriteFlashCmd in one byte and is followed
        /// by the next part of VMF_data.bin.
        /// </summary>
        private byte[] OnWriteFlashCmd2()
        {
            IList<byte> byteList = new List<byte>();
            byteList.Add(0x00);
            byteList.Add(0x40);
            byteList.Add(0x10);
            byteList.Add(0xF0);
            byteList.Add(0x10);
            byteList.Add(0x90);
            byteList.Add(0x03);
            byteList.Add(0x00);
            byteList.Add(0x00);
            byteList.Add(0x71);
            byteList.Add(0x00);
            byteList.Add(0x02);
            byteList.Add(0x18);
            byteList.Add(0x00);
            byteList.Add(0x00);
            byteList.Add(0x02);
            byteList.Add(0x00);
            byteList.Add(0x00);
            return byteList.ToArray();
        }
        /// <summary>
        /// Fixed 12-byte command frame, built the same way as the other frames.
        /// </summary>
        private byte[] OnParamRstCmd()
        {
            IList<byte> byteList = new List<byte>();
            byteList.Add(0x00);
            byteList.Add(0x40);
            byteList.Add(0x10);
            byteList.Add(0xF0);
            byteList.Add(0x10);
            byteList.Add(0x70);
            byteList.Add(0x03);
            byteList.Add(0x00);
            byteList.Add(0x00);
            byteList.Add(0x80);
            byteList.Add(0xFF);
            byteList.Add(0x00);
            return byteList.ToArray();
        }
        /// <summary>
        /// Fixed 11-byte frame that OnSetSensorConfig sends last, after the three flash commands
        /// have succeeded; its checksum comes from UtiltsHelper.ExclusiveOR.
        /// </summary>
        private byte[] OnParamUpdateCmd()
        {
            IList<byte> byteList = new List<byte>();
            byteList.Add(0x00);
            byteList.Add(0x40);
            byteList.Add(0x10);
            byteList.Add(0xF0);
            byteList.Add(0x10);
            byteList.Add(0x70);
            byteList.Add(0x03);
            byteList.Add(0x00);
            byteList.Add(0x00);
            byteList.Add(0x84);
            byteList.Add(0x00);
            return byteList.ToArray();
        }

        /// <summary>
        /// Writes the sensor configuration in VMF_data.bin to a second-protocol controller as four
        /// BURN commands in fixed order: erase, write the first 512 bytes, write the rest, then the
        /// update frame. Each step runs only if the one before returned 0 with status 0, and true
        /// means all four did. With a zero intPtr the method logs in itself and logs out at the
        /// end; a handle passed in is left open.
        /// </summary>
        public bool OnSetSensorConfig(ScreenNode sn, string mainIP, int mainPort, IntPtr intPtr)
        {
            bool isupdatesensor = false;
            bool islogin = false;
            if (intPtr == IntPtr.Zero)
            {
                // Logs in with the same user, password and connect-type rules as
                // stdcall_CreateClient_TW.
                intPtr = NetCommSecondGeneration.net_login(
                Encoding.ASCII.GetBytes(mainIP), (ushort)mainPort,
                GobalData.AppSoftConfigInfo.SecondLoginUser,
                string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd,
                sn.Obj.device_type == (int)DeviceType.TB16 ? (int)ConnectType.CONNECT_2812 : (int)ConnectType.CONNECT_UDP);
                islogin = true;
            }
            // The handle can only be zero here when the login above failed.
            if (intPtr == IntPtr.Zero)
            {
                return false;
            }
            List<byte> byteList = new List<byte>();
            byte[] eraseFlushBuff = OnEraseFlashCmd();
            byteList = eraseFlushBuff.ToList();
            // The checksum XORs every byte except the last two. For the 18-byte erase frame that
            // covers bytes 0 to 15, and the result is appended as the 19th byte. The loop bound
            // Count - 2 is what leaves those two bytes out.
            byte calCheckSumWdt2 = (byte)(byteList[0] ^ byteList[1]);
            for (int i = 2; i < (byteList.Count - 2); i++)
            {
                calCheckSumWdt2 = (byte)(calCheckSumWdt2 ^ byteList[i]);
            }
            byteList.Add(calCheckSumWdt2);
            // set_xser_cmd takes the frame as Base64 text together with the raw byte count.
            string strSendBuff = Convert.ToBase64String(byteList.ToArray());
            byte[] ReadBuff = new byte[4096];
            string strReceiceRead = "";
            int Result_buff = 0;
            // As its comment says, 0 means success and 1 failure. All four calls reuse it, so only
            // the latest status remains.
            int nResult = 0;//操作状态,0:成功，1：失败
            int nDealPacketLen = 0;
            DateTime dtstart = DateTime.Now;
            //第一条命令
            int ret = NetCommSecondGeneration.set_xser_cmd(intPtr, (int)CMD_ACK_ID.CMD_ACK_ID_BURN, strSendBuff, byteList.Count, ReadBuff, ref Result_buff, ref nResult, ref nDealPacketLen);
            // Both the call's return value and the reported status must be 0 before the next
            // command is built.
            if (ret == 0 && nResult == 0)
            {
                byte[] writeFlushBuff = OnWriteFlashCmd();
                byteList = writeFlushBuff.ToList();
                byte[] vmfDataBuff = new byte[1024];
                try
                {
                    // VMF_data.bin is read from the settings folder. ReadBytes returns fewer than
                    // 1024 bytes when the file is shorter, and the pieces taken below shrink
                    // accordingly.
                    using (FileStream fs = new FileStream(GobalData.gdata_yb_appsoft_settings_path + "\\VMF_data.bin", FileMode.Open, FileAccess.Read))
                    {
                        BinaryReader br = new BinaryReader(fs);
                        fs.Position = 0;
                        vmfDataBuff = br.ReadBytes(1024);
                    }
                }
                catch (Exception ex)
                {
                    // A missing or unreadable file ends the method before any flash write: the
                    // session is closed if this method opened it, and false is returned.
                    logger.ErrorFormat("OnSetSensorConfig >ERROR {0:s}", ex.Message);
                    if (islogin)
                    {
                        NetCommSecondGeneration.net_logout(intPtr);
                    }
                    return false;
                }
                // The first write carries data bytes 0..511: 18 header bytes plus 512 data bytes
                // make 530, the checksum covers the first 528, and 531 bytes are sent.
                byteList.AddRange(vmfDataBuff.Skip(0).Take(512));
                calCheckSumWdt2 = (byte)(byteList[0] ^ byteList[1]);
                for (int i = 2; i < (byteList.Count - 2); i++)
                {
                    calCheckSumWdt2 = (byte)(calCheckSumWdt2 ^ byteList[i]);
                }
                byteList.Add(calCheckSumWdt2);
                // The frame is Base64-encoded after the checksum is appended, so the byte count
                // passed with it includes the checksum byte.
                string strSendBuff2 = Convert.ToBase64String(byteList.ToArray());
                //第二条命令
                ret = NetCommSecondGeneration.set_xser_cmd(intPtr, (int)CMD_ACK_ID.CMD_ACK_ID_BURN, strSendBuff2, byteList.Count, ReadBuff, ref Result_buff, ref nResult, ref nDealPacketLen);
                if (ret == 0 && nResult == 0)
                {
                    byteList = OnWriteFlashCmd2().ToList();
                    // Skip(512).Take(1024) yields whatever follows the first 512 bytes. After a
                    // full 1024-byte read that is the remaining 512, so the frame is again 530
                    // bytes plus a checksum byte.
                    byteList.AddRange(vmfDataBuff.Skip(512).Take(1024));
                    calCheckSumWdt2 = (byte)(byteList[0] ^ byteList[1]);
                    for (int i = 2; i < (byteList.Count - 2); i++)
                    {
                        calCheckSumWdt2 = (byte)(calCheckSumWdt2 ^ byteList[i]);
                    }
                    byteList.Add(calCheckSumWdt2);
                    string strSendBuff3 = Convert.ToBase64String(byteList.ToArray());
                    //第三条命令
                    ret = NetCommSecondGeneration.set_xser_cmd(intPtr, (int)CMD_ACK_ID.CMD_ACK_ID_BURN, strSendBuff3, byteList.Count, ReadBuff, ref Result_buff, ref nResult, ref nDealPacketLen);
                    if (ret == 0 && nResult == 0)
                    {
                        byte[] updateBuff = OnParamUpdateCmd();
                        byteList = updateBuff.ToList();
                        // The update frame's checksum comes from UtiltsHelper.ExclusiveOR, called
                        // with the frame, its length 11 and 0, not from the loop used for the
                        // flash frames.
                        byte checksum = UtiltsHelper.ExclusiveOR(byteList.ToArray(), byteList.Count, 0);
                        byteList.Add(checksum);
                        string strSendUpdate = Convert.ToBase64String(byteList.ToArray());
                        ret = NetCommSecondGeneration.set_xser_cmd(intPtr, (int)CMD_ACK_ID.CMD_ACK_ID_BURN, strSendUpdate, byteList.Count, ReadBuff, ref Result_buff, ref nResult, ref nDealPacketLen);
                        if (ret == 0 && nResult == 0)
                        {
                            // Set only after the fourth command succeeds; any earlier failure
                            // falls through and false is returned.
                            isupdatesensor = true;
                        }
                    }
                }
            }

            //退出登录
            if (islogin)
            {
                // Logout happens only for a session this method opened; its result does not affect
                // the return value.
                ret = NetCommSecondGeneration.net_logout(intPtr);
            }
            return isupdatesensor;
        }

        #region 一代控制卡相关

        /// <summary>
        /// Close callback passed to CreateClient and CreateClientByName; it does nothing with the
        /// handle or the error code.
        /// </summary>
        private static void OnClientClose(uint hand, int err)
        {

        }
        void OnCommShowNoticeMessage(string csguid, string ip, string message, int processVal, object returnInfo)
        {
            // Notices from GroupSetupUtils are written to the debug log with their IP; the other
            // arguments are not used.
            logger.DebugFormat("IP >{0:s}>> {1:s}", ip, message);
        }
        /// <summary>
        /// Resend pattern shared by the 2.0 commands below. After the library call, if ack.r_error
        /// is TIMEOUT or EXCEEDCRCTIMES and resendCount &gt; 0, the method calls itself with one
        /// fewer resend and sleeps resendWaitTime seconds once that inner call returns. With
        /// resendCount 2 and every attempt timing out, the command is sent three times and the
        /// thread sleeps twice; ack and the bool come from the last attempt.
        /// </summary>
        public bool OnSystemInitialize(uint dwHand, int timeout_sec, ref LedshowCommand.return_type ack, LedNetStorageMedia storagemedia, int resendCount, int resendWaitTime)
        {
            // The storage medium maps to a byte: Flash 0, SD 1, USB 2, EMMC 3. Any other value
            // stays 0, the same as Flash.
            byte storagemediatype = 0;
            if (storagemedia == LedNetStorageMedia.Flash)
            {
                storagemediatype = 0x00;
            }
            else if (storagemedia == LedNetStorageMedia.SD)
            {
                storagemediatype = 0x01;
            }
            else if (storagemedia == LedNetStorageMedia.USB)
            {
                storagemediatype = 0x02;
            }
            else if (storagemedia == LedNetStorageMedia.EMMC)
            {
                storagemediatype = 0x03;
            }
            // Here timeout_sec is passed through to the library.
            bool isSuccessful = LedNetServerLibAPI.Conf_SystemInitialize(dwHand, timeout_sec, ref ack, storagemediatype);

            if (ack.r_error == (int)r_error_code.TIMEOUT || ack.r_error == (int)r_error_code.EXCEEDCRCTIMES)
            {
                if (resendCount > 0)
                {
                    resendCount--;
                    isSuccessful = OnSystemInitialize(dwHand, timeout_sec, ref ack, storagemedia, resendCount, resendWaitTime);
                    // The sleep comes after the inner attempt, so the first resend goes out
                    // immediately after the failure.
                    Thread.Sleep(resendWaitTime * 1000);
                }
            }
            return isSuccessful;
        }
        /// <summary>
        /// The boot logo path is sent as ASCII bytes with its byte length; enableflag is narrowed
        /// to one byte.
        /// </summary>
        public bool OnSetBootLogo(uint dwHand, int timeout_sec, ref LedshowCommand.return_type ack, int enableflag, string filepath, int resendCount, int resendWaitTime)
        {
            byte flagget = (byte)enableflag;
            byte[] filebuffget = Encoding.ASCII.GetBytes(filepath);
            int filelength = filebuffget.Length;

            bool isSuccessful = LedNetServerLibAPI.Conf_SetBootLogo(dwHand, timeout_sec, ref ack, flagget, filebuffget, filelength);

            if (ack.r_error == (int)r_error_code.TIMEOUT || ack.r_error == (int)r_error_code.EXCEEDCRCTIMES)
            {
                if (resendCount > 0)
                {
                    resendCount--;
                    isSuccessful = OnSetBootLogo(dwHand, timeout_sec, ref ack, enableflag, filepath, resendCount, resendWaitTime);
                    Thread.Sleep(resendWaitTime * 1000);
                }
            }
            return isSuccessful;
        }
        public bool OnSetBarcode(uint dwHand, int timeout_sec, ref LedshowCommand.return_type ack, string barcode, int resendCount, int resendWaitTime)
        {
            // The barcode is encoded with the system default code page, so its byte count can
            // differ from its character count.
            byte[] barcodeBuff = Encoding.Default.GetBytes(barcode);

            bool isSuccessful = LedNetServerLibAPI.Conf_SetBarcode(dwHand, timeout_sec, ref ack, barcodeBuff, barcodeBuff.Length);

            if (ack.r_error == (int)r_error_code.TIMEOUT || ack.r_error == (int)r_error_code.EXCEEDCRCTIMES)
            {
                if (resendCount > 0)
                {
                    resendCount--;
                    isSuccessful = OnSetBarcode(dwHand, timeout_sec, ref ack, barcode, resendCount, resendWaitTime);
                    Thread.Sleep(resendWaitTime * 1000);
                }
            }
            return isSuccessful;
        }
        /// <summary>
        /// Sets a named property. The name is padded with NULs to 32 characters before encoding;
        /// longer names are sent whole. Type 0 sends the value as UTF-8 text, and null gives an
        /// empty value. Type 1 sends a 4-byte integer in the machine's byte order, so 5 becomes 05
        /// 00 00 00 on a little-endian PC. Any other type sends an empty value.
        /// </summary>
        public bool OnSetProperty(uint dwHand, int timeout_sec, ref LedshowCommand.return_type ack, int propertyType, string propertyName, object propertyValue, int resendCount, int resendWaitTime)
        {
            byte[] propertyNameBuff = Encoding.Default.GetBytes(propertyName.PadRight(32, '\0'));
            byte[] propertyValBuff = new byte[0];
            if (propertyType == 0)
            {
                if (propertyValue != null)
                {
                    propertyValBuff = Encoding.UTF8.GetBytes((string)propertyValue);
                }
            }
            else if (propertyType == 1)
            {
                // Convert.ToInt32 accepts numbers and numeric strings; null gives 0, and text that
                // is not a number throws.
                propertyValBuff = BitConverter.GetBytes(Convert.ToInt32(propertyValue));
            }
            bool isSuccessful = LedNetServerLibAPI.Conf_SetProperty(dwHand, timeout_sec, ref ack, (byte)propertyType, propertyNameBuff, propertyValBuff);

            if (ack.r_error == (int)r_error_code.TIMEOUT || ack.r_error == (int)r_error_code.EXCEEDCRCTIMES)
            {
                if (resendCount > 0)
                {
                    resendCount--;
                    isSuccessful = OnSetProperty(dwHand, timeout_sec, ref ack, propertyType, propertyName, propertyValue, resendCount, resendWaitTime);
                    Thread.Sleep(resendWaitTime * 1000);
                }
            }
            return isSuccessful;
        }
        public bool OnRemoveProgram(uint dwHand, int timeout_sec, ref LedshowCommand.return_type ack, byte mode, byte num, byte[] progs, int resendCount, int resendWaitTime)
        {
            // mode, num and progs go to Program_Remove unchanged; num is not checked against
            // progs.Length here.
            bool isSuccessful = LedNetServerLibAPI.Program_Remove(dwHand, timeout_sec, ref ack, mode, num, progs);

            if (ack.r_error == (int)r_error_code.TIMEOUT || ack.r_error == (int)r_error_code.EXCEEDCRCTIMES)
            {
                if (resendCount > 0)
                {
                    resendCount--;
                    isSuccessful = OnRemoveProgram(dwHand, timeout_sec, ref ack, mode, num, progs, resendCount, resendWaitTime);
                    Thread.Sleep(resendWaitTime * 1000);
                }
            }
            return isSuccessful;
        }
        public bool OnCleanShareMaterial(uint dwHand, int timeout_sec, ref LedshowCommand.return_type ack, byte mode, int resendCount, int resendWaitTime)
        {
            // The one-byte mode goes straight to Conf_CleanShareMaterial.
            bool isSuccessful = LedNetServerLibAPI.Conf_CleanShareMaterial(dwHand, timeout_sec, ref ack, mode);

            if (ack.r_error == (int)r_error_code.TIMEOUT || ack.r_error == (int)r_error_code.EXCEEDCRCTIMES)
            {
                if (resendCount > 0)
                {
                    resendCount--;
                    isSuccessful = OnCleanShareMaterial(dwHand, timeout_sec, ref ack, mode, resendCount, resendWaitTime);
                    Thread.Sleep(resendWaitTime * 1000);
                }
            }
            return isSuccessful;
        }

        public bool OnFtpServerReset(uint dwHand, int timeout_sec, ref LedshowCommand.return_type ack, int resendCount, int resendWaitTime)
        {
            // Conf_FtpServerReset takes nothing beyond the handle and the timeout.
            bool isSuccessful = LedNetServerLibAPI.Conf_FtpServerReset(dwHand, timeout_sec, ref ack);

            if (ack.r_error == (int)r_error_code.TIMEOUT || ack.r_error == (int)r_error_code.EXCEEDCRCTIMES)
            {
                if (resendCount > 0)
                {
                    resendCount--;
                    isSuccessful = OnFtpServerReset(dwHand, timeout_sec, ref ack, resendCount, resendWaitTime);
                    Thread.Sleep(resendWaitTime * 1000);
                }
            }
            return isSuccessful;
        }
        public bool OnSystemClockCorrect(uint dwHand, int timeout_sec, ref LedshowCommand.return_type ack, int resendCount, int resendWaitTime)
        {
            // Uses the PC's local time. Week is DayOfWeek as a number, Sunday 0 to Saturday 6, and
            // the year is sent as a 16-bit value. A resend builds a new timestamp, so a retried
            // command carries the time of the retry.
            DateTime dtNow = System.DateTime.Now;
            LedNetSystemClockCorrect systemClock = new LedNetSystemClockCorrect();
            systemClock.year = (ushort)dtNow.Year;
            systemClock.Month = (byte)dtNow.Month;
            systemClock.Day = (byte)dtNow.Day;
            systemClock.Hour = (byte)dtNow.Hour;
            systemClock.Minute = (byte)dtNow.Minute;
            systemClock.Second = (byte)dtNow.Second;
            systemClock.Week = (byte)dtNow.DayOfWeek;

            // The library call uses GobalData.DEFULT_BASE_TIMEOUT_SEC; timeout_sec is only carried
            // into resends.
            bool isSuccessful = LedNetServerLibAPI.Conf_SystemClockCorrect(dwHand, GobalData.DEFULT_BASE_TIMEOUT_SEC, ref ack,
                systemClock.year, systemClock.Month, systemClock.Day, systemClock.Hour, systemClock.Minute, systemClock.Second, systemClock.Week);

            if (ack.r_error == (int)r_error_code.TIMEOUT || ack.r_error == (int)r_error_code.EXCEEDCRCTIMES)
            {
                if (resendCount > 0)
                {
                    resendCount--;
                    isSuccessful = OnSystemClockCorrect(dwHand, timeout_sec, ref ack, resendCount, resendWaitTime);
                    Thread.Sleep(resendWaitTime * 1000);
                }
            }
            return isSuccessful;
        }
        public bool OnForceSwitchScreen(uint dwHand, int timeout_sec, ref LedshowCommand.return_type ack, int screenStatus, int resendCount, int resendWaitTime)
        {
            // screenStatus is narrowed to a byte, and the timeout used is DEFULT_BASE_TIMEOUT_SEC.
            bool isSuccessful = LedNetServerLibAPI.Conf_ForceSwitchScreen(dwHand, GobalData.DEFULT_BASE_TIMEOUT_SEC, ref ack, (byte)screenStatus);

            if (ack.r_error == (int)r_error_code.TIMEOUT || ack.r_error == (int)r_error_code.EXCEEDCRCTIMES)
            {
                if (resendCount > 0)
                {
                    resendCount--;
                    isSuccessful = OnForceSwitchScreen(dwHand, timeout_sec, ref ack, screenStatus, resendCount, resendWaitTime);
                    Thread.Sleep(resendWaitTime * 1000);
                }
            }
            return isSuccessful;
        }

        public bool OnAdjustBrightness(uint dwHand, int timeout_sec, ref LedshowCommand.return_type ack, int mode, byte[] brightnessinfo, int resendCount, int resendWaitTime)
        {
            // Packs 97 bytes: mode first, then entries 0..95 of brightnessinfo. brightnessinfo
            // must hold at least 96 entries or the copy throws; any further entries are ignored.
            byte[] newbyte = new byte[97];
            newbyte[0] = (byte)mode;
            for (int i = 1; i < 97; i++)
            {
                newbyte[i] = brightnessinfo[i - 1];
            }
            bool isSuccessful = LedNetServerLibAPI.Conf_AdjustBrightness(dwHand, timeout_sec, ref ack, newbyte);
            if (ack.r_error == (int)r_error_code.TIMEOUT || ack.r_error == (int)r_error_code.EXCEEDCRCTIMES)
            {
                if (resendCount > 0)
                {
                    resendCount--;
                    isSuccessful = OnAdjustBrightness(dwHand, timeout_sec, ref ack, mode, brightnessinfo, resendCount, resendWaitTime);
                    Thread.Sleep(resendWaitTime * 1000);
                }
            }
            return isSuccessful;
        }
        /// <summary>
        /// Renames the controller. A 16-byte id block and a mode word choose how the controller is
        /// addressed. A barcode id of 16 or more bytes is sent as its first 16 bytes with
        /// CM_USING_SEQ_ID. Without a barcode, a seq id converted by UtiltsHelper.ToBytes is sent
        /// with CM_USING_BAR_CODE. With neither, or with a barcode shorter than 16 bytes, the block
        /// is all zeros and the mode is 0xFFFF. matchId does not enter the packet.
        /// </summary>
        public bool OnSetControllerName(uint dwHand, int timeout_sec, ref LedshowCommand.return_type ack, string controllerName, string barcodeId, string seqId, int matchId, int resendCount, int resendWaitTime)
        {
            short mode = (short)DALLANO.LED.PacketResolve.BarCodeMode.CM_USING_SEQ_ID;
            byte[] barcodeTemp = new byte[16];
            int barcodeIndex = 0;

            if (string.IsNullOrEmpty(barcodeId))
            {
                byte[] barcodeByte = new byte[20];
                // Copies from a fresh zero array, so barcodeTemp stays all zeros at this point.
                for (int i = 0; i < 16; i++)
                {
                    mode = (short)DALLANO.LED.PacketResolve.BarCodeMode.CM_USING_SEQ_ID;
                    barcodeTemp[barcodeIndex++] = barcodeByte[i];
                }
                barcodeIndex = 0;
                if (string.IsNullOrEmpty(seqId))
                {
                    // The bytes 0xFF 0xFF read as Int16 give -1, which the ushort cast below sends
                    // as 0xFFFF.
                    byte[] seqIdTmp = new byte[] { 0xFF, 0xFF };
                    mode = BitConverter.ToInt16(seqIdTmp, 0);
                }
                else
                {
                    // UtiltsHelper.ToBytes must yield at least 16 bytes; a shorter result makes
                    // the copy throw, and this method has no catch.
                    byte[] seqIdTmp = UtiltsHelper.ToBytes(seqId);
                    for (int i = 0; i < 16; i++)
                    {
                        barcodeTemp[barcodeIndex++] = seqIdTmp[i];
                    }
                    mode = (short)DALLANO.LED.PacketResolve.BarCodeMode.CM_USING_BAR_CODE;
                }
            }
            else
            {
                barcodeIndex = 0;
                byte[] barcodeIdBuff = Encoding.Default.GetBytes(barcodeId);
                if (barcodeIdBuff.Length >= 16)
                {
                    for (int i = 0; i < 16; i++)
                    {
                        barcodeTemp[barcodeIndex++] = barcodeIdBuff[i];
                    }
                    mode = (short)DALLANO.LED.PacketResolve.BarCodeMode.CM_USING_SEQ_ID;
                }
                else
                {
                    byte[] barcodeByte = new byte[20];
                    for (int i = 0; i < 16; i++)
                    {
                        mode = 0x0;
                        barcodeTemp[barcodeIndex++] = barcodeByte[i];
                    }
                    byte[] seqIdTmp = new byte[] { 0xFF, 0xFF };
                    mode = BitConverter.ToInt16(seqIdTmp, 0);
                }
            }

            // The name is sent in full as UTF-8 with its byte length; it is neither padded nor
            // truncated here.
            byte[] controllerNameBuff = Encoding.UTF8.GetBytes(controllerName);

            bool isSuccessful = LedNetServerLibAPI.Conf_SetCardName(dwHand, timeout_sec, ref ack, controllerNameBuff, controllerNameBuff.Length, barcodeTemp, (ushort)mode);

            if (ack.r_error == (int)r_error_code.TIMEOUT || ack.r_error == (int)r_error_code.EXCEEDCRCTIMES)
            {
                if (resendCount > 0)
                {
                    resendCount--;
                    isSuccessful = OnSetControllerName(dwHand, timeout_sec, ref ack, controllerName, barcodeId, seqId, matchId, resendCount, resendWaitTime);
                    Thread.Sleep(resendWaitTime * 1000);
                }
            }
            return isSuccessful;
        }
        /// <summary>
        /// Reads the controller name into a 1024-byte buffer and decodes all of it with the default
        /// code page, so unused bytes remain as NUL characters at the end of controllerName. When a
        /// resend happens, the inner call's name and result are returned directly.
        /// </summary>
        public bool OnReadControllerName(uint dwHand, int timeout_sec, ref LedshowCommand.return_type ack, out string controllerName, int resendCount, int resendWaitTime)
        {
            byte[] controllerNameBuff = new byte[1024];

            bool isSuccessful = LedNetServerLibAPI.Conf_ReadControllerID(dwHand, timeout_sec, ref ack, controllerNameBuff);

            if (ack.r_error == (int)r_error_code.TIMEOUT || ack.r_error == (int)r_error_code.EXCEEDCRCTIMES)
            {
                if (resendCount > 0)
                {
                    resendCount--;
                    isSuccessful = OnReadControllerName(dwHand, timeout_sec, ref ack, out controllerName, resendCount, resendWaitTime);
                    Thread.Sleep(resendWaitTime * 1000);
                    return isSuccessful;
                }
            }
            controllerName = Encoding.Default.GetString(controllerNameBuff);
            return isSuccessful;
        }

        /// <summary>
        /// For unlock, Program_UnLock is sent with no program data. Any other lockMode sends
        /// Program_Lock with lockMode, the fixed values 0x02 and 120, and programName as 4 bytes in
        /// machine byte order. Both calls use DEFULT_TIMEOUT_SEC, and every attempt's result is
        /// logged with its handle.
        /// </summary>
        public bool OnLockUnLockProgram(uint dwHand, int timeout_sec, ref LedshowCommand.return_type ack, int lockMode, int programName, int resendCount, int resendWaitTime)
        {
            bool isSuccessful;
            //解锁
            if (lockMode == (int)DALLANO.LED.ISP.ProgramLockMode.M_UNLOCK)
            {
                isSuccessful = LedNetServerLibAPI.Program_UnLock(dwHand, GobalData.DEFULT_TIMEOUT_SEC, ref ack);

                if (ack.r_error == (int)r_error_code.TIMEOUT || ack.r_error == (int)r_error_code.EXCEEDCRCTIMES)
                {
                    if (resendCount > 0)
                    {
                        resendCount--;
                        isSuccessful = OnLockUnLockProgram(dwHand, timeout_sec, ref ack, lockMode, programName, resendCount, resendWaitTime);
                        // The count logged here is the one left after the decrement, so the last
                        // resend logs 0.
                        logger.InfoFormat("dwHand {0} > OnUnLockProgram > result >{1} > resendCount {2}", dwHand, isSuccessful.ToString(), resendCount);
                        Thread.Sleep(resendWaitTime * 1000);
                    }
                }
                logger.InfoFormat("dwHand {0} > OnUnLockProgram > result >{1} ", dwHand, isSuccessful.ToString());
                return isSuccessful;
            }
            else//锁定
            {
                byte[] progName = BitConverter.GetBytes(programName);
                // programName is sent as the four bytes of the int together with that length, 4.
                isSuccessful = LedNetServerLibAPI.Program_Lock(dwHand, GobalData.DEFULT_TIMEOUT_SEC, ref ack, (byte)lockMode, 0x02, 120, progName, progName.Length);

                if (ack.r_error == (int)r_error_code.TIMEOUT || ack.r_error == (int)r_error_code.EXCEEDCRCTIMES)
                {
                    if (resendCount > 0)
                    {
                        resendCount--;
                        isSuccessful = OnLockUnLockProgram(dwHand, timeout_sec, ref ack, lockMode, programName, resendCount, resendWaitTime);
                        logger.InfoFormat("dwHand {0} > OnLockUnLockProgram > result >{1} > resendCount {2}", dwHand, isSuccessful.ToString(), resendCount);
                        Thread.Sleep(resendWaitTime * 1000);
                    }
                }
                logger.InfoFormat("dwHand {0} > OnLockUnLockProgram > result >{1} ", dwHand, isSuccessful.ToString());
                return isSuccessful;
            }

        }
        public bool OnLockUnLockScreen(uint dwHand, int timeout_sec, ref LedshowCommand.return_type ack, int lockMode, int resendCount, int resendWaitTime)
        {
            // lockMode is narrowed to a byte, and the result of every attempt is logged.
            bool isSuccessful = LedNetServerLibAPI.Conf_LockScreen(dwHand, GobalData.DEFULT_TIMEOUT_SEC, ref ack, (byte)lockMode);

            if (ack.r_error == (int)r_error_code.TIMEOUT || ack.r_error == (int)r_error_code.EXCEEDCRCTIMES)
            {
                if (resendCount > 0)
                {
                    resendCount--;
                    isSuccessful = OnLockUnLockScreen(dwHand, timeout_sec, ref ack, lockMode, resendCount, resendWaitTime);
                    logger.InfoFormat("dwHand {0} > OnLockUnLockScreen > result >{1} > resendCount {2}", dwHand, isSuccessful.ToString(), resendCount);
                    Thread.Sleep(resendWaitTime * 1000);
                }
            }
            logger.InfoFormat("dwHand {0} > OnLockUnLockScreen > result >{1} ", dwHand, isSuccessful.ToString());
            return isSuccessful;
        }

        public bool OnProgramResume(uint dwHand, int timeout_sec, ref LedshowCommand.return_type ack, int resendCount, int resendWaitTime)
        {
            // Program_Resume takes only the handle and DEFULT_TIMEOUT_SEC.
            bool isSuccessful = LedNetServerLibAPI.Program_Resume(dwHand, GobalData.DEFULT_TIMEOUT_SEC, ref ack);

            if (ack.r_error == (int)r_error_code.TIMEOUT || ack.r_error == (int)r_error_code.EXCEEDCRCTIMES)
            {
                if (resendCount > 0)
                {
                    resendCount--;
                    isSuccessful = OnProgramResume(dwHand, timeout_sec, ref ack, resendCount, resendWaitTime);
                    Thread.Sleep(resendWaitTime * 1000);
                }
            }
            return isSuccessful;
        }
        public bool OnProgramStop(uint dwHand, int timeout_sec, ref LedshowCommand.return_type ack, int flag, int resendCount, int resendWaitTime)
        {
            // flag is narrowed to a byte before sending.
            bool isSuccessful = LedNetServerLibAPI.Program_Stop(dwHand, GobalData.DEFULT_TIMEOUT_SEC, ref ack, (byte)flag);

            if (ack.r_error == (int)r_error_code.TIMEOUT || ack.r_error == (int)r_error_code.EXCEEDCRCTIMES)
            {
                if (resendCount > 0)
                {
                    resendCount--;
                    isSuccessful = OnProgramStop(dwHand, timeout_sec, ref ack, ((byte)flag), resendCount, resendWaitTime);
                    Thread.Sleep(resendWaitTime * 1000);
                }
            }
            return isSuccessful;
        }
        public bool OnAppRestart(uint dwHand, int timeout_sec, ref LedshowCommand.return_type ack, int mode, int resendCount, int resendWaitTime)
        {
            // Restarts the controller's application with a one-byte mode.
            bool isSuccessful = LedNetServerLibAPI.App_Restart(dwHand, GobalData.DEFULT_TIMEOUT_SEC, ref ack, (byte)mode);

            if (ack.r_error == (int)r_error_code.TIMEOUT || ack.r_error == (int)r_error_code.EXCEEDCRCTIMES)
            {
                if (resendCount > 0)
                {
                    resendCount--;
                    isSuccessful = OnAppRestart(dwHand, timeout_sec, ref ack, mode, resendCount, resendWaitTime);
                    Thread.Sleep(resendWaitTime * 1000);
                }
            }
            return isSuccessful;
        }
        public bool OnSetVolume(uint dwHand, int timeout_sec, ref LedshowCommand.return_type ack, int volume, int resendCount, int resendWaitTime)
        {

            // volume is narrowed to a byte, so values above 255 wrap: 260 is sent as 4.
            bool isSuccessful = LedNetServerLibAPI.Conf_SetVolume(dwHand, GobalData.DEFULT_TIMEOUT_SEC, ref ack, (byte)volume);

            if (ack.r_error == (int)r_error_code.TIMEOUT || ack.r_error == (int)r_error_code.EXCEEDCRCTIMES)
            {
                if (resendCount > 0)
                {
                    resendCount--;
                    isSuccessful = OnSetVolume(dwHand, timeout_sec, ref ack, volume, resendCount, resendWaitTime);
                    Thread.Sleep(resendWaitTime * 1000);
                }
            }
            return isSuccessful;
        }

        public bool OnSetIPDisplayFlag(uint dwHand, int timeout_sec, ref LedshowCommand.return_type ack, int flag, int resendCount, int resendWaitTime)
        {
            // flag is narrowed to one byte for Conf_SetIPDisplayFlag.
            bool isSuccessful = LedNetServerLibAPI.Conf_SetIPDisplayFlag(dwHand, GobalData.DEFULT_TIMEOUT_SEC, ref ack, (byte)flag);

            if (ack.r_error == (int)r_error_code.TIMEOUT || ack.r_error == (int)r_error_code.EXCEEDCRCTIMES)
            {
                if (resendCount > 0)
                {
                    resendCount--;
                    isSuccessful = OnSetIPDisplayFlag(dwHand, timeout_sec, ref ack, flag, resendCount, resendWaitTime);
                    Thread.Sleep(resendWaitTime * 1000);
                }
            }
            return isSuccessful;
        }
        public bool OnSetScreenDebugFlag(uint dwHand, int timeout_sec, ref LedshowCommand.return_type ack, int flag, int resendCount, int resendWaitTime)
        {
            // flag is narrowed to one byte for Conf_EnableScreenDebug.
            bool isSuccessful = LedNetServerLibAPI.Conf_EnableScreenDebug(dwHand, GobalData.DEFULT_TIMEOUT_SEC, ref ack, (byte)flag);

            if (ack.r_error == (int)r_error_code.TIMEOUT || ack.r_error == (int)r_error_code.EXCEEDCRCTIMES)
            {
                if (resendCount > 0)
                {
                    resendCount--;
                    isSuccessful = OnSetScreenDebugFlag(dwHand, timeout_sec, ref ack, flag, resendCount, resendWaitTime);
                    Thread.Sleep(resendWaitTime * 1000);
                }
            }
            return isSuccessful;
        }
        public bool OnSetOutputType(uint dwHand, int timeout_sec, ref LedshowCommand.return_type ack, int flag, int resendCount, int resendWaitTime)
        {
            // flag is narrowed to one byte for Conf_SetOutputType.
            bool isSuccessful = LedNetServerLibAPI.Conf_SetOutputType(dwHand, GobalData.DEFULT_TIMEOUT_SEC, ref ack, (byte)flag);

            if (ack.r_error == (int)r_error_code.TIMEOUT || ack.r_error == (int)r_error_code.EXCEEDCRCTIMES)
            {
                if (resendCount > 0)
                {
                    resendCount--;
                    isSuccessful = OnSetOutputType(dwHand, timeout_sec, ref ack, flag, resendCount, resendWaitTime);
                    Thread.Sleep(resendWaitTime * 1000);
                }
            }
            return isSuccessful;
        }
        public bool OnQueryCmdStatus
            (uint dwHand, int timeout_sec, ref LedshowCommand.return_type ack, uint timerid,
            byte[] data, ref int len, int resendCount, int resendWaitTime)
        {

            // Global_QueryCmdStatus fills data and len for timerid; a resend refills the same
            // buffer and length.
            bool isSuccessful = LedNetServerLibAPI.Global_QueryCmdStatus(dwHand, GobalData.DEFULT_TIMEOUT_SEC, ref ack, timerid, data, ref len);

            if (ack.r_error == (int)r_error_code.TIMEOUT || ack.r_error == (int)r_error_code.EXCEEDCRCTIMES)
            {
                if (resendCount > 0)
                {
                    resendCount--;
                    isSuccessful = OnQueryCmdStatus(dwHand, timeout_sec, ref ack, timerid, data, ref len, resendCount, resendWaitTime);
                    Thread.Sleep(resendWaitTime * 1000);
                }
            }
            return isSuccessful;
        }

        public bool OnEnableSchTask(uint dwHand, int timeout_sec, ref LedshowCommand.return_type ack, int enabled, int resendCount, int resendWaitTime)
        {
            // enabled is narrowed to one byte for SMEnableSchTask.
            bool isSuccessful = LedNetServerLibAPI.SMEnableSchTask(dwHand, GobalData.DEFULT_TIMEOUT_SEC, ref ack, (byte)enabled);

            if (ack.r_error == (int)r_error_code.TIMEOUT || ack.r_error == (int)r_error_code.EXCEEDCRCTIMES)
            {
                if (resendCount > 0)
                {
                    resendCount--;
                    isSuccessful = OnEnableSchTask(dwHand, timeout_sec, ref ack, enabled, resendCount, resendWaitTime);
                    Thread.Sleep(resendWaitTime * 1000);
                }
            }
            return isSuccessful;
        }

        public bool OnRMSyncData(uint dwHand, int timeout_sec, ref LedshowCommand.return_type ack, int resendCount, int resendWaitTime)
        {
            // RMSyncData takes only the handle and DEFULT_TIMEOUT_SEC.
            bool isSuccessful = LedNetServerLibAPI.RMSyncData(dwHand, GobalData.DEFULT_TIMEOUT_SEC, ref ack);

            if (ack.r_error == (int)r_error_code.TIMEOUT || ack.r_error == (int)r_error_code.EXCEEDCRCTIMES)
            {
                if (resendCount > 0)
                {
                    resendCount--;
                    isSuccessful = OnRMSyncData(dwHand, timeout_sec, ref ack, resendCount, resendWaitTime);
                    Thread.Sleep(resendWaitTime * 1000);
                }
            }
            return isSuccessful;
        }


        public bool OnAppUpdate(uint dwHand, int timeout_sec, ref LedshowCommand.return_type ack, int resendCount, int resendWaitTime)
        {
            // App_Update takes only the handle and DEFULT_TIMEOUT_SEC.
            bool isSuccessful = LedNetServerLibAPI.App_Update(dwHand, GobalData.DEFULT_TIMEOUT_SEC, ref ack);

            if (ack.r_error == (int)r_error_code.TIMEOUT || ack.r_error == (int)r_error_code.EXCEEDCRCTIMES)
            {
                if (resendCount > 0)
                {
                    resendCount--;
                    isSuccessful = OnAppUpdate(dwHand, timeout_sec, ref ack, resendCount, resendWaitTime);
                    Thread.Sleep(resendWaitTime * 1000);
                }
            }
            return isSuccessful;
        }

        /// <summary>
        /// Asks the controller to download a file from an FTP server. Every string is sent as ASCII
        /// bytes with its length, and the library takes destUrl before taskPath. The port is
        /// narrowed to 16 bits and totalSize to int, so sizes above int.MaxValue wrap.
        /// </summary>
        public bool OnRMDownloadFileFromServer
            (uint dwHand, int timeout_sec, ref LedshowCommand.return_type ack, string ftp_ip, string taskPath, string destUrl,
            string loginName, string loginPwd, int ftp_port, long totalSize, int resendCount, int resendWaitTime)
        {
            byte[] ipBuffer = Encoding.ASCII.GetBytes(ftp_ip);
            byte[] taskPathBuff = Encoding.ASCII.GetBytes(taskPath);
            byte[] destUrlBuff = Encoding.ASCII.GetBytes(destUrl);
            byte[] loginNameBuff = Encoding.ASCII.GetBytes(loginName);
            byte[] loginPwdBuff = Encoding.ASCII.GetBytes(loginPwd);

            bool isSuccessful = LedNetServerLibAPI.RMDownloadFileFromServer(dwHand, GobalData.DEFULT_TIMEOUT_SEC, ref ack, ipBuffer, ipBuffer.Length,
                destUrlBuff, destUrlBuff.Length, taskPathBuff, taskPathBuff.Length, loginNameBuff, loginNameBuff.Length,
                loginPwdBuff, loginPwdBuff.Length, (ushort)ftp_port, (int)totalSize);

            if (ack.r_error == (int)r_error_code.TIMEOUT || ack.r_error == (int)r_error_code.EXCEEDCRCTIMES)
            {
                if (resendCount > 0)
                {
                    resendCount--;
                    isSuccessful = OnRMDownloadFileFromServer(dwHand, timeout_sec, ref ack, ftp_ip, taskPath, destUrl, loginName, loginPwd, ftp_port, totalSize, resendCount, resendWaitTime);
                    Thread.Sleep(resendWaitTime * 1000);
                }
            }
            return isSuccessful;
        }

        public bool OnRMCancelDownloadFileFromUrlList(uint dwHand, int timeout_sec, ref LedshowCommand.return_type ack, int taskID, int resendCount, int resendWaitTime)
        {
            // taskID goes to RMCancelDownloadFileFromUrlList as an int.
            bool isSuccessful = LedNetServerLibAPI.RMCancelDownloadFileFromUrlList(dwHand, GobalData.DEFULT_TIMEOUT_SEC, ref ack, taskID);

            if (ack.r_error == (int)r_error_code.TIMEOUT || ack.r_error == (int)r_error_code.EXCEEDCRCTIMES)
            {
                if (resendCount > 0)
                {
                    resendCount--;
                    isSuccessful = OnRMCancelDownloadFileFromUrlList(dwHand, timeout_sec, ref ack, taskID, resendCount, resendWaitTime);
                    Thread.Sleep(resendWaitTime * 1000);
                }
            }
            return isSuccessful;
        }
        /// <summary>
        /// Reads the screen parameters into a 38912-byte buffer and turns its first
        /// Marshal.SizeOf(ScreenParameter) bytes into a ScreenParameter through a temporary
        /// unmanaged block, which is freed right after. The struct is parsed even when the call
        /// returned false, from whatever the buffer holds. Any exception yields a default
        /// ScreenParameter and false.
        /// </summary>
        public bool OnQueryControllerStatus(uint dwHand, int timeOutSec, ref LedshowCommand.return_type ack, out ScreenParameter screenInfo, int resendCount, int resendWaitTime)
        {
            try
            {

                byte[] resultBuff = new byte[38912];
                bool result = LedNetServerLibAPI.Conf_QueryScreenParameter(dwHand, timeOutSec, ref ack, resultBuff);
                if (ack.r_error == (int)r_error_code.TIMEOUT || ack.r_error == (int)r_error_code.EXCEEDCRCTIMES)
                {
                    if (resendCount > 0)
                    {
                        resendCount--;
                        result = OnQueryControllerStatus(dwHand, timeOutSec, ref ack, out screenInfo, resendCount, resendWaitTime);
                        Thread.Sleep(resendWaitTime * 1000);
                        // After a resend, the inner call's screenInfo and result are returned
                        // unchanged.
                        return result;
                    }
                }
                screenInfo = new ScreenParameter();
                IntPtr headAllocInit = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(ScreenParameter)));
                byte[] headBuff = resultBuff;
                int headBuffSize = Marshal.SizeOf(typeof(ScreenParameter));
                Marshal.Copy(headBuff, 0, headAllocInit, Marshal.SizeOf(typeof(ScreenParameter)));
                ScreenParameter vmf_sys_screen_para_t = (ScreenParameter)Marshal.PtrToStructure(headAllocInit, typeof(ScreenParameter));
                Marshal.FreeHGlobal(headAllocInit);
                screenInfo = vmf_sys_screen_para_t;
                return result;

            }
            catch (Exception)
            {
                screenInfo = new ScreenParameter();
                return false;
            }
        }

        /// <summary>
        /// mode 0 disables bulletins and mode 1 enables them; any other mode sends nothing and
        /// returns false.
        /// </summary>
        public bool OnBulletinSetDisable(uint dwHand, int timeout_sec, ref LedshowCommand.return_type ack, int mode, int resendCount, int resendWaitTime)
        {
            bool isSuccessful = false;
            if (mode == 0)
            {
                isSuccessful = LedNetServerLibAPI.Bulletin_Disable(dwHand, GobalData.DEFULT_TIMEOUT_SEC, ref ack);
            }
            else if (mode == 1)
            {
                isSuccessful = LedNetServerLibAPI.Bulletin_Enable(dwHand, GobalData.DEFULT_TIMEOUT_SEC, ref ack);
            }
            if (ack.r_error == (int)r_error_code.TIMEOUT || ack.r_error == (int)r_error_code.EXCEEDCRCTIMES)
            {
                if (resendCount > 0)
                {
                    resendCount--;
                    isSuccessful = OnBulletinSetDisable(dwHand, timeout_sec, ref ack, mode, resendCount, resendWaitTime);
                    Thread.Sleep(resendWaitTime * 1000);
                }
            }
            return isSuccessful;
        }
        public bool OnBulletinDelete(uint dwHand, int timeout_sec, ref LedshowCommand.return_type ack, byte[] list, byte count, int resendCount, int resendWaitTime)
        {
            // Deletes count bulletins named in list; count is one byte, so at most 255.
            bool isSuccessful = LedNetServerLibAPI.Bulletin_Delete(dwHand, GobalData.DEFULT_TIMEOUT_SEC, ref ack, list, count);
            if (ack.r_error == (int)r_error_code.TIMEOUT || ack.r_error == (int)r_error_code.EXCEEDCRCTIMES)
            {
                if (resendCount > 0)
                {
                    resendCount--;
                    isSuccessful = OnBulletinDelete(dwHand, timeout_sec, ref ack, list, count, resendCount, resendWaitTime);
                    Thread.Sleep(resendWaitTime * 1000);
                }
            }
            return isSuccessful;
        }
        /// <summary>
        /// Sends each bulletin that is neither deleted nor unchecked, one library call per
        /// bulletin. The return value is the result of the last bulletin sent, or false when none
        /// qualified. A timeout on any bulletin triggers a recursive call that resends the whole
        /// list from the start; the loop then carries on with the remaining bulletins.
        /// </summary>
        public bool OnBulletinSend(uint dwHand, int timeout_sec, ref LedshowCommand.return_type ack, List<BulletinType> bts, int resendCount, int resendWaitTime)
        {
            bool isSuccessful = false;
            foreach (BulletinType bulletin in bts)
            {
                if (bulletin.is_delete == 1)
                {
                    continue;
                }

                if (bulletin.is_checked == 0)
                {
                    continue;
                }

                // Times are normalised to HH:mm:ss and dates to yyyy-MM-dd. Null or empty values
                // pass through unchanged and are sent as empty byte arrays. DateTime.Parse throws
                // on text it cannot read, and this method has no catch.
                string ontime = string.IsNullOrEmpty(bulletin.ontime) ? bulletin.ontime : DateTime.Parse(bulletin.ontime).ToString("HH:mm:ss");
                string offtime = string.IsNullOrEmpty(bulletin.offtime) ? bulletin.offtime : DateTime.Parse(bulletin.offtime).ToString("HH:mm:ss");
                string start_date = string.IsNullOrEmpty(bulletin.start_date) ? bulletin.start_date : DateTime.Parse(bulletin.start_date).ToString("yyyy-MM-dd");
                string stop_date = string.IsNullOrEmpty(bulletin.stop_date) ? bulletin.stop_date : DateTime.Parse(bulletin.stop_date).ToString("yyyy-MM-dd");

                string separator = "";
                separator = ",";

                string conergebufftemp = "";
                // Each character of content is converted on its own by
                // FormPublicMethod.OnConvertTextToHexString, and the results are joined with
                // commas: "AB" becomes the conversion of "A", a comma, then the conversion of "B".
                // Empty content gives an empty string.
                for (int i = 0; i < bulletin.content.Length; i++)
                {
                    string contemp = bulletin.content[i] + "";
                    if (i == bulletin.content.Length - 1)
                    {
                        conergebufftemp += FormPublicMethod.OnConvertTextToHexString(contemp);
                    }
                    else
                    {
                        conergebufftemp += FormPublicMethod.OnConvertTextToHexString(contemp) + separator;
                    }
                }
                // The joined string is ASCII-encoded for sending, with its byte length passed
                // alongside.
                byte[] contentBuff = Encoding.ASCII.GetBytes(conergebufftemp);

                // When bg_transparency reads as true, the fixed colour text "0x00000000" replaces
                // bg_color. Both colours are sent as their 32-bit ARGB value.
                Color bgcolor = FormPublicMethod.OnConvertStringToBool(bulletin.bg_transparency.ToString()) ? ColorTranslator.FromHtml("0x00000000") : ColorTranslator.FromHtml(bulletin.bg_color);
                Color fontColor = ColorTranslator.FromHtml(bulletin.font_color);
                uint bg_colorArgb = (uint)bgcolor.ToArgb();
                uint font_colorArgb = (uint)fontColor.ToArgb();



                // The name and font also pass through OnConvertTextToHexString before ASCII
                // encoding. The effect name becomes an index through
                // UtiltsHelper.OnDisplayEffectNameGetEffectIndex, and every numeric field is
                // narrowed to byte or ushort.
                isSuccessful = LedNetServerLibAPI.Bulletin_Send(dwHand, GobalData.DEFULT_TIMEOUT_SEC, ref ack, (byte)bulletin.order, Encoding.ASCII.GetBytes(FormPublicMethod.OnConvertTextToHexString(bulletin.name)), (byte)bulletin.layout_mode,
                     (ushort)bulletin.x, (ushort)bulletin.y, (ushort)bulletin.w, (ushort)bulletin.h, (byte)bulletin.transparency, bg_colorArgb, (byte)bulletin.cover_flag, (byte)bulletin.save_flag,
                     string.IsNullOrEmpty(start_date) ? new byte[] { } : Encoding.ASCII.GetBytes(start_date), string.IsNullOrEmpty(stop_date) ? new byte[] { } : Encoding.ASCII.GetBytes(stop_date),
                     string.IsNullOrEmpty(ontime) ? new byte[] { } : Encoding.ASCII.GetBytes(ontime), string.IsNullOrEmpty(offtime) ? new byte[] { } : Encoding.ASCII.GetBytes(offtime), Encoding.ASCII.GetBytes(FormPublicMethod.OnConvertTextToHexString(bulletin.font)), (ushort)bulletin.font_size,
                     font_colorArgb, (byte)bulletin.font_code, (byte)UtiltsHelper.OnDisplayEffectNameGetEffectIndex(bulletin.display_effects_name, 0), (byte)bulletin.display_speed, (byte)bulletin.clear_effects, (byte)bulletin.clear_speed, (byte)bulletin.pixel_speed, (byte)bulletin.stay_time, contentBuff, contentBuff.Length);

                if (ack.r_error == (int)r_error_code.TIMEOUT || ack.r_error == (int)r_error_code.EXCEEDCRCTIMES)
                {
                    if (resendCount > 0)
                    {
                        resendCount--;
                        isSuccessful = OnBulletinSend(dwHand, timeout_sec, ref ack, bts, resendCount, resendWaitTime);
                        Thread.Sleep(resendWaitTime * 1000);
                    }
                }
            }

            return isSuccessful;
        }


        /// <summary>
        /// Builds a 42-byte settings block: IP mode; IP, mask and gateway at 4 bytes each; TCP and
        /// UDP ports, low byte first; the P2P flag; the P2P server IP and port. That fills 24
        /// bytes, and the rest stays zero. Resends use GobalData.NACKResendCount and
        /// NACKResendWaitTime in a loop rather than parameters.
        /// </summary>
        public bool OnNetworkSetEthernetIP(uint dwHand, int timeout_sec, ref LedshowCommand.return_type ack, byte IPMode, string IPAddress, string SubNetMask, string GateWay, ushort TcpPort, ushort UdpPort, byte P2PEnableFlag, string P2PServerIPAddr, ushort P2PServerPort)
        {
            byte[] setNetBuffer = new byte[42];
            int i = 0;
            setNetBuffer[i++] = IPMode;
            string[] iparray = IPAddress.Split(new char[] { '.' });
            foreach (string str in iparray)
            {
                // Each dotted part must be 0..255 or Convert.ToByte throws; this method has no
                // catch.
                setNetBuffer[i++] = Convert.ToByte(str);
            }
            string[] subnets = SubNetMask.Split(new char[] { '.' });
            foreach (string snet in subnets)
            {
                setNetBuffer[i++] = Convert.ToByte(snet);
            }
            string[] gw = GateWay.Split(new char[] { '.' });
            foreach (string g in gw)
            {
                setNetBuffer[i++] = Convert.ToByte(g);
            }
            // Ports go low byte first: 5005 (0x138D) is written as 0x8D, 0x13.
            setNetBuffer[i++] = (byte)(TcpPort & 0xFF);
            setNetBuffer[i++] = (byte)(TcpPort >> 8);
            setNetBuffer[i++] = (byte)(UdpPort & 0xFF);
            setNetBuffer[i++] = (byte)(UdpPort >> 8);
            setNetBuffer[i++] = P2PEnableFlag;
            if (string.IsNullOrEmpty(P2PServerIPAddr))
            {
                P2PServerIPAddr = "1.1.1.1";
            }
            string[] p2psip = P2PServerIPAddr.Split(new char[] { '.' });
            foreach (string s in p2psip)
            {
                setNetBuffer[i++] = Convert.ToByte(s);
            }
            setNetBuffer[i++] = (byte)(P2PServerPort & 0xFF);
            setNetBuffer[i++] = (byte)(P2PServerPort >> 8);
            bool isSuccessful = LedNetServerLibAPI.Network_SetEthernetIP(dwHand, timeout_sec, ref ack, setNetBuffer);

            int resendCount = GobalData.NACKResendCount;
            int resendWaitTime = GobalData.NACKResendWaitTime;
            // Unlike the recursive resends, this loop resends the same buffer and sleeps after
            // each retry.
            while ((ack.r_error == (int)r_error_code.TIMEOUT || ack.r_error == (int)r_error_code.EXCEEDCRCTIMES) && resendCount > 0)
            {
                resendCount--;
                isSuccessful = LedNetServerLibAPI.Network_SetEthernetIP(dwHand, timeout_sec, ref ack, setNetBuffer);
                Thread.Sleep(resendWaitTime * 1000);
            }
            return isSuccessful;
        }

        /// <summary>
        /// Forces a controller's IP, mask and gateway, addressing it with the same 16-byte id block
        /// and mode rules as OnSetControllerName. Parsing errors, such as a part above 255 or more
        /// than four parts, are caught and return false.
        /// </summary>
        public bool OnNetworkForceSetIPAddress(uint dwHand, int timeout_sec, ref LedshowCommand.return_type ack, string IPAddress, string SubNetMask, string GateWay, string barcodeId, string seqId, int matchId, int resendCount, int resendWaitTime)
        {
            try
            {
                byte[] ipArray = new byte[4];
                int i = 0;
                // Each address may have at most four parts; a fifth runs past the 4-byte array and
                // is caught below.
                string[] ipParts = IPAddress.Split(new char[] { '.' });
                i = 0;
                foreach (string str in ipParts)
                {
                    ipArray[i++] = Convert.ToByte(str);
                }
                byte[] maskArray = new byte[4];
                string[] maskParts = SubNetMask.Split(new char[] { '.' });
                i = 0;
                foreach (string str in maskParts)
                {
                    maskArray[i++] = Convert.ToByte(str);
                }
                byte[] gwArray = new byte[4];
                string[] gatewayParts = GateWay.Split(new char[] { '.' });
                i = 0;
                foreach (string str in gatewayParts)
                {
                    gwArray[i++] = Convert.ToByte(str);
                }


                short mode = (short)DALLANO.LED.PacketResolve.BarCodeMode.CM_USING_SEQ_ID;
                byte[] barcodeTemp = new byte[16];
                int barcodeIndex = 0;

                if (string.IsNullOrEmpty(barcodeId))
                {
                    byte[] barcodeByte = new byte[20];
                    for (int j = 0; j < 16; j++)
                    {
                        mode = (short)DALLANO.LED.PacketResolve.BarCodeMode.CM_USING_SEQ_ID;
                        barcodeTemp[barcodeIndex++] = barcodeByte[j];
                    }
                    barcodeIndex = 0;
                    if (string.IsNullOrEmpty(seqId))
                    {
                        byte[] seqIdTmp = new byte[] { 0xFF, 0xFF };
                        mode = BitConverter.ToInt16(seqIdTmp, 0);
                    }
                    else
                    {
                        byte[] seqIdTmp = UtiltsHelper.ToBytes(seqId);
                        for (int j = 0; j < 16; j++)
                        {
                            barcodeTemp[barcodeIndex++] = seqIdTmp[j];
                        }
                        mode = (short)DALLANO.LED.PacketResolve.BarCodeMode.CM_USING_BAR_CODE;
                    }
                }
                else
                {
                    barcodeIndex = 0;
                    byte[] barcodeIdBuff = Encoding.Default.GetBytes(barcodeId);
                    if (barcodeIdBuff.Length >= 16)
                    {
                        for (int j = 0; j < 16; j++)
                        {
                            barcodeTemp[barcodeIndex++] = barcodeIdBuff[j];
                        }
                        mode = (short)DALLANO.LED.PacketResolve.BarCodeMode.CM_USING_SEQ_ID;
                    }
                    else
                    {
                        byte[] barcodeByte = new byte[20];
                        for (int j = 0; j < 16; j++)
                        {
                            mode = 0x0;
                            barcodeTemp[barcodeIndex++] = barcodeByte[j];
                        }
                        byte[] seqIdTmp = new byte[] { 0xFF, 0xFF };
                        mode = BitConverter.ToInt16(seqIdTmp, 0);
                    }
                }
                // mode is passed as the short built above, where -1 marks the all-zero id case.
                bool isSuccessful = LedNetServerLibAPI.Network_SetIp(dwHand, timeout_sec,
                    ref ack, ipArray, maskArray, gwArray, barcodeTemp,
                    mode);

                if (ack.r_error == (int)r_error_code.TIMEOUT || ack.r_error == (int)r_error_code.EXCEEDCRCTIMES)
                {
                    if (resendCount > 0)
                    {
                        resendCount--;
                        isSuccessful = OnNetworkForceSetIPAddress(dwHand, timeout_sec, ref ack, IPAddress, SubNetMask, GateWay, barcodeId, seqId, matchId, resendCount, resendWaitTime);
                        Thread.Sleep(resendWaitTime * 1000);
                    }
                }
                return isSuccessful;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnNetworkForceSetIPAddress >> ERROR>{0:s}", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Builds a 29-byte client-mode block that exactly fills the buffer: mode, server IP (4),
        /// port low byte first (2), password (8), heartbeat interval low byte first (2) and network
        /// id (12).
        /// </summary>
        public bool OnNetworkEnableClientMode(uint dwHand, int timeout_sec, ref LedshowCommand.return_type ack, byte NetMode, string ServerIP, ushort ServerPort, string ServerPwd, ushort HeartInterval, string Net_ID, int resendCount, int resendWaitTime)
        {
            byte[] setNetBuffer = new byte[29];
            int i = 0;
            setNetBuffer[i++] = NetMode;
            // An empty server IP becomes four null strings, which Convert.ToByte turns into
            // 0.0.0.0.
            string[] iparray = string.IsNullOrEmpty(ServerIP) ? new string[4] : ServerIP.Split(new char[] { '.' });
            foreach (string str in iparray)
            {
                setNetBuffer[i++] = Convert.ToByte(str);
            }
            setNetBuffer[i++] = (byte)(ServerPort & 0xFF);
            setNetBuffer[i++] = (byte)(ServerPort >> 8);
            // The password is padded on the right with '0' to 8 characters, and only the first 8
            // are sent: "abc" becomes "abc00000", and an empty value "00000000". Each character
            // goes in as its code, so a character above 255 throws.
            string svrpwd = string.IsNullOrEmpty(ServerPwd) ? "0" : ServerPwd;
            while (svrpwd.Length < 8)
            {
                svrpwd += '0';
            }
            int j = 0;
            for (; j < 8; j++)
            {
                setNetBuffer[i++] = Convert.ToByte(svrpwd[j]);
            }
            setNetBuffer[i++] = (byte)(HeartInterval & 0xFF);
            setNetBuffer[i++] = (byte)(HeartInterval >> 8);
            // The network id follows the same rule with 12 characters: empty becomes twelve '0's,
            // and longer ids are cut to 12.
            string netid = string.IsNullOrEmpty(Net_ID) ? "0" : Net_ID;
            while (netid.Length < 12)
            {
                netid += '0';
            }
            j = 0;
            for (; j < 12; j++)
            {
                setNetBuffer[i++] = Convert.ToByte(netid[j]);
            }
            bool isSuccessful = LedNetServerLibAPI.Network_EnableClientMode(dwHand, timeout_sec, ref ack, setNetBuffer);

            if (ack.r_error == (int)r_error_code.TIMEOUT || ack.r_error == (int)r_error_code.EXCEEDCRCTIMES)
            {
                if (resendCount > 0)
                {
                    resendCount--;
                    isSuccessful = OnNetworkEnableClientMode(dwHand, timeout_sec, ref ack, NetMode, ServerIP, ServerPort, ServerPwd, HeartInterval, Net_ID, resendCount, resendWaitTime);
                    Thread.Sleep(resendWaitTime * 1000);
                }
            }
            return isSuccessful;
        }

        /// <summary>
        /// Sends the FTP directory, user and password as ASCII with their lengths, plus the server
        /// IP as four bytes and the port. The IP must have at most four parts of 0..255 or parsing
        /// throws, and nothing here catches it.
        /// </summary>
        public bool OnNetworkSetRemoteFtpServer(uint dwHand, int timeout_sec, ref LedshowCommand.return_type ack, string ftp_dir, string userName, string pwd, string ftp_ip, ushort ftp_port, int resendCount, int resendWaitTime)
        {
            byte[] dirBuff = Encoding.ASCII.GetBytes(ftp_dir);
            int dirLength = dirBuff.Length;

            byte[] userNameBuff = Encoding.ASCII.GetBytes(userName);
            int userNameLength = userNameBuff.Length;

            byte[] pwdBuff = Encoding.ASCII.GetBytes(pwd);
            int pwdLength = pwdBuff.Length;

            string[] iparray = ftp_ip.Split(new char[] { '.' });
            byte[] ipArray = new byte[4];
            int i = 0;
            foreach (string str in iparray)
            {
                ipArray[i++] = Convert.ToByte(str);
            }

            bool isSuccessful = LedNetServerLibAPI.Network_SetRemoteFtpServer(dwHand, timeout_sec, ref ack,
                dirBuff, dirLength, userNameBuff, userNameLength, pwdBuff, pwdLength,
                ipArray, ftp_port);

            if (ack.r_error == (int)r_error_code.TIMEOUT || ack.r_error == (int)r_error_code.EXCEEDCRCTIMES)
            {
                if (resendCount > 0)
                {
                    resendCount--;
                    isSuccessful = OnNetworkSetRemoteFtpServer(dwHand, timeout_sec, ref ack, ftp_dir, userName, pwd, ftp_ip, ftp_port, resendCount, resendWaitTime);
                    Thread.Sleep(resendWaitTime * 1000);
                }
            }
            return isSuccessful;
        }

        public bool OnNetworkSetIpMode(byte mode, string barcodeId, string seqId, uint broadhand,
            ref LedshowCommand.return_type ack, int resendCount, int resendWaitTime)
        {
            try
            {
                short mode2 = (short)DALLANO.LED.PacketResolve.BarCodeMode.CM_USING_SEQ_ID;
                byte[] barcodeTemp = new byte[16];
                if (string.IsNullOrEmpty(barcodeId))
                {
                    byte[] barcodeByte = new byte[20];
                    for (int i = 0; i < 16; i++)
                    {
                        mode2 = (short)DALLANO.LED.PacketResolve.BarCodeMode.CM_USING_SEQ_ID;
                        barcodeTemp[i] = barcodeByte[i];
                    }
                    if (string.IsNullOrEmpty(seqId))
                    {
                        byte[] seqIdTmp = new byte[] { 0xFF, 0xFF };
                        mode2 = BitConverter.ToInt16(seqIdTmp, 0);
                    }
                    else
                    {
                        mode2 = (short)DALLANO.LED.PacketResolve.BarCodeMode.CM_USING_BAR_CODE;
                        byte[] seqIdTmp = UtiltsHelper.ToBytes(seqId);
                        for (int i = 0; i < 16; i++)
                        {
                            barcodeTemp[i] = seqIdTmp[i];
                        }
                    }
                }
                else
                {
                    byte[] barcodeIdBuff = Encoding.Default.GetBytes(barcodeId);
                    for (int i = 0; i < 16; i++)
                    {
                        barcodeTemp[i] = barcodeIdBuff[i];
                    }
                    mode2 = (short)DALLANO.LED.PacketResolve.BarCodeMode.CM_USING_SEQ_ID;
                }
                // A handle opened here is passed on to resends, but this method does not close it.
                if (broadhand == 0)
                {
                    broadhand = OnInitBroadCast("255.255.255.255", 5007);
                    if (broadhand == 0)
                    {
                        return false;
                    }
                }

                bool isSuccessful = LedNetServerLibAPI.Network_SetIpMode(broadhand, GobalData.DEFULT_TIMEOUT_SEC, ref ack,
                    mode, barcodeTemp, mode2);

                if (ack.r_error == (int)r_error_code.TIMEOUT || ack.r_error == (int)r_error_code.EXCEEDCRCTIMES)
                {
                    if (resendCount > 0)
                    {
                        resendCount--;
                        isSuccessful = OnNetworkSetIpMode(mode, barcodeId, seqId, broadhand, ref ack, resendCount, resendWaitTime);
                        Thread.Sleep(resendWaitTime * 1000);
                    }
                }
                return isSuccessful;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool OnParametersReadback(uint dwHand, int timeOutSec, ref LedshowCommand.return_type ack, out ScreenParameter screenInfo, int resendCount, int resendWaitTime)
        {
            try
            {

                byte[] resultBuff = new byte[38912];
                bool result = LedNetServerLibAPI.Conf_QueryScreenParameter(dwHand, timeOutSec, ref ack, resultBuff);
                if (ack.r_error == (int)r_error_code.TIMEOUT || ack.r_error == (int)r_error_code.EXCEEDCRCTIMES)
                {
                    if (resendCount > 0)
                    {
                        resendCount--;
                        result = OnParametersReadback(dwHand, timeOutSec, ref ack, out screenInfo, resendCount, resendWaitTime);
                        Thread.Sleep(resendWaitTime * 1000);
                        return result;
                    }
                }
                screenInfo = new ScreenParameter();
                IntPtr headAllocInit = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(ScreenParameter)));
                byte[] headBuff = resultBuff;
                int headBuffSize = Marshal.SizeOf(typeof(ScreenParameter));
                Marshal.Copy(headBuff, 0, headAllocInit, Marshal.SizeOf(typeof(ScreenParameter)));
                ScreenParameter vmf_sys_screen_para_t = (ScreenParameter)Marshal.PtrToStructure(headAllocInit, typeof(ScreenParameter));
                Marshal.FreeHGlobal(headAllocInit);
                screenInfo = vmf_sys_screen_para_t;
                return result;

            }
            catch (Exception)
            {
                screenInfo = new ScreenParameter();
                return false;
            }
        }

        /// <summary>
        /// Runs a first-generation UDP search and passes the result to the main form by
        /// PostMessage: the card count and the GobalData.UDPSearchData buffer. A search with
        /// isSetIP that finds cards uses REFRESH_SETUDP_LIST_MESSAGE; otherwise
        /// REFRESH_UDP_LIST_MESSAGE is used. Returns the card count, or 0 without a main form or on
        /// error.
        /// </summary>
        public int OnSearchClientModeAndBoardList(bool isSetIP = false)
        {
            try
            {
                if (GobalData.MainForm == null)
                {
                    return 0;
                }
                int cardcou = 0;
                // The search waits for the configured broadcast timeout plus 2.
                LedNetServerLibAPI.Broad_GetCardList(GobalData.DEFULT_UDP_BROADCAST_TIMEOUT_SEC + 2, GobalData.UDPSearchData, ref cardcou);
                if (cardcou > 0)
                {
                    if (isSetIP)
                    {
                        Win32API.PostMessage(GobalData.MainForm.formhand, Win32API.REFRESH_SETUDP_LIST_MESSAGE, (uint)cardcou, GobalData.UDPSearchData);
                    }
                    else
                    {
                        Win32API.PostMessage(GobalData.MainForm.formhand, Win32API.REFRESH_UDP_LIST_MESSAGE, (uint)cardcou, GobalData.UDPSearchData);
                    }
                }
                else
                {
                    Win32API.PostMessage(GobalData.MainForm.formhand, Win32API.REFRESH_UDP_LIST_MESSAGE, (uint)cardcou, GobalData.UDPSearchData);
                }
                return cardcou;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnSearchClientModeAndBoardList >> ERROR>{0:s}", ex.Message);
                return 0;
            }
        }
        /// <summary>
        /// Second-generation UDP search. With isSetIP the raw result is posted to the main form.
        /// Otherwise each BroadCast2 record is decoded, checked, matched against the main form's
        /// broadcast list, and either updated or added as a new card. The form's card list and
        /// count are then refreshed and its PCNetworkTimer re-enabled. Returns the raw card count,
        /// or 0 on error.
        /// </summary>
        public int OnSearchClientModeAndBoardListSecond(bool isSetIP = false)
        {
            try
            {
                if (GobalData.MainForm == null)
                {
                    return 0;
                }
                int cardcou = 0;
                NetCommSecondGeneration.search_card(GobalData.UDPSearchSecondData, ref cardcou);
                logger.Info("search_card count >> " + cardcou);
                if (cardcou > 0)
                {
                    if (isSetIP)
                    {
                        Win32API.PostMessage(GobalData.MainForm.formhand, Win32API.REFRESH_SET_UDP_LIST_MESSAGE, (uint)cardcou, GobalData.UDPSearchSecondData);
                    }
                    else
                    {
                        IList<string> pidList = new List<string>();
                        // Copies the fixed-size search buffer into managed memory; records are
                        // read from it at offset i * SizeOf(BroadCast2).
                        byte[] tempsearchData = new byte[GobalData.DEFAULT_CONTROLLER_SEARCHDATA_BYTE_SIZE];
                        Marshal.Copy(GobalData.UDPSearchSecondData, tempsearchData, 0, tempsearchData.Length);

                        for (int i = 0; i < cardcou; i++)
                        {
                            // Each record is copied into a temporary unmanaged block, marshalled
                            // to a BroadCast2, and the block is freed.
                            IntPtr buff = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(BroadCast2)));//非托管内存分配空间
                            Marshal.Copy(tempsearchData, Marshal.SizeOf(typeof(BroadCast2)) * i, buff, Marshal.SizeOf(typeof(BroadCast2)));
                            BroadCast2 dat = (BroadCast2)Marshal.PtrToStructure(buff, typeof(BroadCast2));
                            Marshal.FreeHGlobal(buff);

                            // pid and barcode are UTF-16 text. They are cut at the first NUL, then
                            // the "&#x0;" entity and the listed stray characters are removed.
                            string pid = (System.Text.Encoding.Unicode.GetString(dat.pid)).Contains("\0") == false ? (System.Text.Encoding.Unicode.GetString(dat.pid)).Replace("&#x0;", "").Replace("쳌", "").Replace("몭", "") : (System.Text.Encoding.Unicode.GetString(dat.pid)).Split(new char[1] { '\0' })[0].Replace("&#x0;", "").Replace("쳌", "").Replace("몭", "");
                            string barcode = (System.Text.Encoding.Unicode.GetString(dat.barcode)).Contains("\0") == false ? (System.Text.Encoding.Unicode.GetString(dat.barcode)).Replace("&#x0;", "").Replace("쳌", "").Replace("몭", "") : (System.Text.Encoding.Unicode.GetString(dat.barcode)).Split(new char[1] { '\0' })[0].Replace("&#x0;", "").Replace("쳌", "").Replace("몭", "");

                            // A record is logged and skipped if its pid is empty or not exactly 32
                            // characters, or if port or screen_type lies outside 0..65535.
                            if (string.IsNullOrEmpty(pid) || dat.port < 0 || dat.port > 65535 || dat.screen_type < 0 || dat.screen_type > 65535 || pid.Length != 32)
                            {
                                logger.InfoFormat("search_card Marshal.Copy Empty pid >>{0} >> {1} >>  ", pid, dat.screen_type);
                                continue;
                            }

                            // Collects the BroadCastList entries that test as BroadCast2 and carry
                            // the same pid; a non-empty collection means the card is already
                            // known.
                            IList<BroadCast2> databroadlist = new List<BroadCast2>();

                            foreach (KeyValuePair<string, object> dbp in GobalData.MainForm.BroadCastList)
                            {
                                object db = dbp;
                                if (db is BroadCast2)
                                {
                                    BroadCast2 db2 = (BroadCast2)db;
                                    string pid2 = (System.Text.Encoding.Unicode.GetString(db2.pid)).Contains("\0") == false ? (System.Text.Encoding.Unicode.GetString(db2.pid)).Replace("&#x0;", "").Replace("쳌", "") : (System.Text.Encoding.Unicode.GetString(db2.pid)).Split(new char[1] { '\0' })[0].Replace("&#x0;", "").Replace("쳌", "");
                                    if (pid2.Equals(pid))
                                    {
                                        logger.InfoFormat("search_card pid2 >>{0} >> {1} >>  ", pid, pid2);
                                        databroadlist.Add(db2);
                                    }
                                }
                            }

                            if (databroadlist != null && databroadlist.Count() > 0)
                            {
                                // local_net, local_ip and ip are decoded the same way; local_ip is
                                // also trimmed.
                                string local_net = System.Text.Encoding.Unicode.GetString(dat.local_net);
                                local_net = (local_net.Contains("\0") == false ? local_net : local_net.Split(new char[1] { '\0' })[0]);
                                local_net = local_net.Replace("&#x0;", "");
                                string local_ip = System.Text.Encoding.Unicode.GetString(dat.local_ip);
                                local_ip = (local_ip.Contains("\0") == false ? local_ip : local_ip.Split(new char[1] { '\0' })[0]);
                                local_ip = local_ip.Replace("&#x0;", "");
                                local_ip = local_ip.Replace("쳌", "");
                                local_ip = local_ip.TrimStart();
                                local_ip = local_ip.Trim();

                                string ip = System.Text.Encoding.Unicode.GetString(dat.ip);
                                ip = (ip.Contains("\0") == false ? ip : ip.Split(new char[1] { '\0' })[0]);
                                ip = ip.Replace("&#x0;", "");
                                ip = ip.Replace("쳌", "");

                                // A known card that reports neither address is skipped.
                                if (string.IsNullOrEmpty(local_ip) && string.IsNullOrEmpty(ip))
                                {
                                    logger.InfoFormat("search_card ip >>{0} >> {1} >>  ", pid, ip);
                                    continue;
                                }

                                bool isMap = false;
                                foreach (string lip in GobalData.LocalIP)
                                {
                                    if (lip.Equals(local_ip) && ip.Split(new char[1] { '.' }).Length > 2 && ip.Split(new char[1] { '.' })[2].Equals(lip.Split(new char[1] { '.' })[2]))
                                    {
                                        isMap = true;
                                        break;
                                    }
                                }
                                if (!isMap)
                                {
                                    logger.InfoFormat("search_card isMap >>{0} >> {1} >>  ", local_ip, dat.ip[2].ToString());
                                    continue;
                                }
                                // Known entries take the new addresses from this record.
                                foreach (BroadCast2 dbp in databroadlist)
                                {
                                    object db = dbp;
                                    if (db is BroadCast2)
                                    {
                                        BroadCast2 db2 = (BroadCast2)db;
                                        db2.local_net = dat.local_net;
                                        db2.local_ip = dat.local_ip;
                                        db2.ip = dat.ip;
                                    }

                                }
                                // The matching local address is stored as GobalData.UseIP; with
                                // several cards, the last one processed wins.
                                GobalData.UseIP = local_ip;
                            }
                            else
                            {
                                // An unknown card is added to the main form, and its pid is
                                // collected for the refresh below.
                                pidList.Add(pid);
                                GobalData.MainForm.AddBroadCastsCard(dat);
                            }

                        }
                        logger.InfoFormat("search_card pids count >>{0} >> {1} >>  ", pidList.Count, System.DateTime.Now);
                        // Only the pids of newly added cards are passed on, tagged CONN_2812.
                        GobalData.MainForm.OnRefreshNewCardList(pidList, (int)NetType.CONN_2812);
                        GobalData.MainForm.OnRefreshNewCardCount();
                        if (GobalData.MainForm != null && GobalData.MainForm.PCNetworkTimer != null)
                        {
                            GobalData.MainForm.PCNetworkTimer.Enabled = true;
                        }
                    }
                }
                else
                {
                    // When no card is found, even with isSetIP, the list is refreshed with an
                    // empty pid list and the timer is re-enabled.
                    IList<string> pidList = new List<string>();
                    GobalData.MainForm.OnRefreshNewCardList(pidList, (int)NetType.CONN_2812);
                    GobalData.MainForm.OnRefreshNewCardCount();
                    if (GobalData.MainForm != null && GobalData.MainForm.PCNetworkTimer != null)
                    {
                        GobalData.MainForm.PCNetworkTimer.Enabled = true;
                    }
                }
                return cardcou;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnSearchClientModeAndBoardListSecond >> ERROR>{0:s}", ex.Message);
                return 0;
            }
        }
        /// <summary>
        /// Fills a screen node from a first-generation broadcast answer. It sets the AP Wi-Fi
        /// address. For non-server controllers it also picks the IP to use (adding a PC address on
        /// the controller's subnet when needed), copies mode, timing and timezone, and updates
        /// device type and screen size. Finally it tells the main form whether statistics need a
        /// full refresh. A null node does nothing; exceptions are logged and swallowed, leaving the
        /// node partly updated.
        /// </summary>
        public void OnDirectConnect(ref ScreenNode sn, BroadCast bc, bool setIP = true)
        {
            try
            {
                if (sn == null)
                {
                    return;
                }
                // seq_id is the PID as hex text, and strip_seq_id is the simplified form from
                // UtiltsHelper.OnSimplifiedPID.
                string seqId = UtiltsHelper.ToHexString(bc.PID);
                string stripSeqId = UtiltsHelper.OnSimplifiedPID(bc.PID);
                // Barcode, controller name and timezone are decoded with the default code page and
                // cleaned of NULs and the "&#x0;" entity.
                string barCode = Encoding.Default.GetString(bc.BarcodeID);
                barCode = barCode.Replace("\0", "");
                barCode = barCode.Replace("&#x0;", "");
                string controllerName = Encoding.Default.GetString(bc.ControllerName);
                controllerName = controllerName.Replace("\0", "");
                controllerName = controllerName.Replace("&#x0;", "");
                string timezone = (Encoding.Default.GetString(bc.Timezone));

                timezone = timezone.Replace("\0", "");

                timezone = timezone.Replace("&#x0;", "");


                string screenLocalIp = bc.ApIPAddress[0] == 0 ? "" :
                            bc.ApIPAddress[0] + "." + bc.ApIPAddress[1] + "." + bc.ApIPAddress[2] + "." + bc.ApIPAddress[3];
                if (bc.NetDeviceFlag == 5 && string.IsNullOrEmpty(screenLocalIp))
                {
                    screenLocalIp = "192.168.22.1";
                }
                sn.Obj.ap_wifi_ip = screenLocalIp;
                // Server-mode controllers (ClientMode 1) stop here, with only ap_wifi_ip updated.
                if (bc.ClientMode == 1)//服务器模式
                {
                    return;
                }
                // Refreshes GobalData.PCAdapters, then collects every adapter address together
                // with the names of adapters that have at least one.
                GobalData.OnGetPCAdapterInfo();
                IList<string> ips = new List<string>();
                IList<string> maps = new List<string>();
                foreach (PCNetworkAdapterInfo adapInfo in GobalData.PCAdapters)
                {
                    if (adapInfo.IPs != null && adapInfo.IPs.Count() > 0)
                    {
                        foreach (string str in adapInfo.IPs)
                        {
                            maps.Add(str);
                        }
                        ips.Add(adapInfo.Name);
                    }
                }
                // isEnableDHCP stays true when no PC address shares the controller's third octet,
                // and also when a PC address equals the controller IP itself, since that case
                // breaks out first. A shared third octet sets the node's IP and FTP IP at once and
                // skips adding an address.
                bool isEnableDHCP = true;
                foreach (string map in maps)
                {
                    string newip = bc.IP[0] + "." + bc.IP[1] + "." + bc.IP[2] + "." + bc.IP[3];
                    if (newip.Equals(map))
                    {
                        isEnableDHCP = true;
                        break;
                    }
                    if (bc.IP[2].ToString() == map.Split(new char[] { '.' })[2])
                    {
                        sn.Obj.ip = bc.IP[0] + "." + bc.IP[1] + "." + bc.IP[2] + "." + bc.IP[3];
                        sn.Obj.ftp_ip = sn.Obj.ip;
                        isEnableDHCP = false;
                        break;
                    }
                }
                // When an address is needed and setIP allows it, OnEnableDHCP adds one on the
                // controller's subnet to the listed adapters, and the node's IP is set only if
                // that returns true. With setIP false, the IP is set directly.
                if (isEnableDHCP && setIP)
                {
                    if (OnEnableDHCP(false, true, bc.IP, ips) == true)
                    {
                        sn.Obj.ip = bc.IP[0] + "." + bc.IP[1] + "." + bc.IP[2] + "." + bc.IP[3];
                        sn.Obj.ftp_ip = sn.Obj.ip;
                    }
                }
                else
                {
                    sn.Obj.ip = bc.IP[0] + "." + bc.IP[1] + "." + bc.IP[2] + "." + bc.IP[3];
                    sn.Obj.ftp_ip = sn.Obj.ip;
                }

                sn.Obj.ip_mode = bc.IPMode;
                sn.Obj.network_mode = bc.ClientMode;
                sn.Obj.auto_timing = bc.AutoTiming;
                sn.Obj.timezone = timezone;
                ObservableCollection<Model.AbstractTreeNode> node = GobalData.ScreenNodes;

                // OnCheckDeviceType may adjust the node from the broadcast before the device type
                // is compared.
                GobalData.xmlHelper.OnCheckDeviceType(ref sn, ref node, bc);

                bool changedType = false;
                // A ControllerType of 0 in the answer keeps the node's current device type.
                if (bc.ControllerType != 0 && sn.Obj.device_type != bc.ControllerType)
                {
                    changedType = true;
                }

                sn.Obj.device_type = bc.ControllerType == 0 ? sn.Obj.device_type : bc.ControllerType;

                if (changedType)
                {
                    // On a type change, the device name for the new type is read from the device
                    // list XML, and XSer receives the screen size and the device defaults.
                    sn.Obj.device_name = GobalData.xmlHelper.OnGetXmlForDeviceType(sn.Obj.device_type).SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_device_name).InnerText;

                    XSer.XSer_YQ.RefreshScreenSize(sn.Obj.w, sn.Obj.h, 0, sn.Obj.fold_type);
                    int controllerType = Convert.ToInt32(GobalData.xmlHelper.OnGetXmlForDeviceType(sn.Obj.device_type).SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_controller_type).InnerText);
                    int kindex = -1, tempindex = -1;
                    XmlElement device_list_device;
                    // The 'B' barcode rule here reads sn.Obj.barcode before the new barcode from
                    // the broadcast is stored below, so the previous barcode decides.
                    if (!string.IsNullOrEmpty(sn.Obj.barcode) && sn.Obj.barcode.Length > 12 && sn.Obj.barcode.Substring(4, 5).Contains("B"))
                        device_list_device = DeviceListXmlTools.Get_device_list_device_from_device_type(GobalData.DeviceListXml, 0x2C58, ref kindex, ref tempindex);
                    else
                        device_list_device = DeviceListXmlTools.Get_device_list_device_from_device_type(GobalData.DeviceListXml, sn.Obj.device_type, ref kindex, ref tempindex);

                    // Defaults come from the device entry, with fallbacks for missing nodes:
                    // DefTypeX1, TYPE_SUPERSPECIAL_1, bus mode 0, scan mode 1, Def_Scan_PointCount
                    // and configuration 0.
                    int defaultdevicetype = GobalData.GetXMLNodeValue(device_list_device, ProgramInfoXmlString.YB_Soft_device_list_device_type, (int)DeviceType.DefTypeX1);//SO_Default_device_type
                    int defaultcontrollertype = GobalData.GetXMLNodeValue(device_list_device, ProgramInfoXmlString.YB_Soft_device_list_controller_type, (int)ControllerType.TYPE_SUPERSPECIAL_1);
                    int busmode = GobalData.GetXMLNodeValue(device_list_device, ProgramInfoXmlString.SO_bUSBMode, 0);
                    int defscanmode = GobalData.GetXMLNodeValue(device_list_device, ProgramInfoXmlString.SO_DefScan_Mode, 1);
                    int defscan = GobalData.GetXMLNodeValue(device_list_device, ProgramInfoXmlString.SO_DefScan, GobalData.Def_Scan_PointCount);
                    int defconfnum = GobalData.GetXMLNodeValue(device_list_device, ProgramInfoXmlString.SO_DefConf_Num, 0x00);
                    XSer.XSer_YQ.RefreshControllerType(defaultdevicetype, defaultcontrollertype, sn.Obj.w, sn.Obj.h, busmode, sn.Obj.fold_type, defscanmode, defscan, defconfnum);
                }
                bool changedScreen = false;
                // If the broadcast reports a different size, the node takes it over and the change
                // is flagged.
                if (sn.Obj.w != bc.ScreenWidth || sn.Obj.h != bc.ScreenHeight)
                {
                    sn.Obj.w = bc.ScreenWidth;
                    sn.Obj.h = bc.ScreenHeight;
                    changedScreen = true;
                }
                sn.Obj.barcode = barCode;
                sn.Obj.seq_id = seqId;
                sn.Obj.strip_seq_id = stripSeqId;
                sn.Obj.place = controllerName;
                // wParam 1 tells the main form that size or type changed; 0 means neither did.
                if (changedScreen || changedType)
                {
                    Win32API.PostMessage(GobalData.MainForm.Handle, Win32API.PUBLIC_REFRESH_STATISTICS, 1u, 0u);
                }
                else
                {
                    Win32API.PostMessage(GobalData.MainForm.Handle, Win32API.PUBLIC_REFRESH_STATISTICS, 0u, 0u);
                }

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnDirectConnect >> ERROR>{0:s}", ex.Message);
                return;
            }

        }
        /// <summary>
        /// Adds a PC address on the controller's subnet to each named adapter, or pings that
        /// address, through a hidden cmd.exe with redirected input. The address keeps the
        /// controller's first three octets and ends in the highest value from 100 to 254 that
        /// differs from the controller's last octet. Returns true when a ping line contains "(0%
        /// loss)" or when a TCP connection to the controller on port 5005 succeeds after the
        /// address is added; otherwise false.
        /// </summary>
        public bool OnEnableDHCP(bool ping, bool isSet, byte[] ipArray, IList<string> netWorkNames)
        {
            string newip = ipArray[0] + "." + ipArray[1] + "." + ipArray[2] + "." + "222";
            int lastvalue = ipArray[3] + 1;
            for (int i = 100; i < 255; i++)
            {
                if (i != ipArray[3])
                {
                    lastvalue = i;
                }
            }

            newip = ipArray[0] + "." + ipArray[1] + "." + ipArray[2] + "." + lastvalue;
            bool isok = false;
            // The chosen address is recorded in GobalData.SoftewareSetIP before any command runs.
            GobalData.SoftewareSetIP = newip;
            foreach (string oneNetWork in netWorkNames)
            {
                // Double quotes are removed from the adapter name because the netsh command places
                // it inside quotes.
                string safeNetWork = oneNetWork.Replace("\"", "");
                string strCommand = "";
                if (ping)
                {
                    strCommand = "ping " + newip;
                }
                else
                {
                    strCommand = "netsh interface ip ";
                    if (isSet)
                    {
                        strCommand += "add address name=\"" + safeNetWork + "\" " + newip + " 255.255.255.0 store=active";
                    }
                    else
                    {
                        strCommand += "add address name=\"" + safeNetWork + "\" " + "addr=" + newip;
                    }
                }
                // The command is written to the standard input of a hidden cmd.exe rather than
                // passed as arguments.
                Process p = new Process();
                p.StartInfo.FileName = "cmd.exe";
                p.StartInfo.Arguments = @"C:\WINDOWS\system32\cmd.exe";
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.RedirectStandardInput = true;  //可以重定向输入  
                p.StartInfo.RedirectStandardOutput = true;//可以重定向输出  ,在动态添加IP地址的时候需要打开这种注释
                p.StartInfo.RedirectStandardError = true;//可以重定向输出  //可以重定向输出错误
                p.StartInfo.CreateNoWindow = true;
                p.StartInfo.Verb = "RunAs";
                p.Start();

                //发送DOS命令
                p.StandardInput.WriteLine(strCommand);
                // ClearARP.ArpDelete clears the ARP cache after each command.
                ClearARP.ArpDelete();

                if (ping)
                {
                    // Only the first output line is examined. In ping mode every branch returns,
                    // so only the first adapter is handled.
                    string strCurLine = p.StandardOutput.ReadLine();//逐行读取p的输出  
                    if (!string.IsNullOrEmpty(strCurLine))
                    {
                        if ((strCurLine.IndexOf("(0% loss)") != -1))
                        {
                            p.Close();
                            return true;
                        }
                        else if ((strCurLine.IndexOf("Destination host unreachable.") != -1))
                        {
                            p.Close();
                            return false;
                        }
                        else if ((strCurLine.IndexOf("Request timed out.") != -1))
                        {
                            p.Close();
                            return false;
                        }
                        else if ((strCurLine.IndexOf("Unknown host") != -1))
                        {
                            p.Close();
                            return false;
                        }
                    }
                    p.Close();
                    return false;
                }
                else
                {
                    p.Close();
                    //判断IP是否能正常使用
                    TcpClient t = new TcpClient();
                    // Checks the controller on TCP port 5005 through the new address. When it
                    // cannot be reached, TcpClient.Connect throws and the exception leaves this
                    // method.
                    t.Connect(ipArray[0] + "." + ipArray[1] + "." + ipArray[2] + "." + ipArray[3], 5005);
                    if (t.Connected)
                    {
                        return true;
                    }
                    // If the connection does not come up, the adapter is switched back to DHCP
                    // before the next adapter is tried.
                    strCommand = "netsh interface ip ";
                    strCommand += "set address name=\"" + safeNetWork + "\" source=dhcp ";
                    Process p2 = new Process();
                    p2.StartInfo.FileName = "cmd.exe";
                    p2.StartInfo.Arguments = @"C:\WINDOWS\system32\cmd.exe";
                    p2.StartInfo.UseShellExecute = false;
                    p2.StartInfo.RedirectStandardInput = true;  //可以重定向输入  
                    p2.StartInfo.RedirectStandardOutput = true;//可以重定向输出  
                    p2.StartInfo.RedirectStandardError = true;//可以重定向输出  //可以重定向输出错误
                    p2.StartInfo.CreateNoWindow = true;
                    p2.StartInfo.Verb = "RunAs";
                    p2.Start();
                    //发送DOS命令
                    p2.StandardInput.WriteLine(strCommand);
                    p2.Close();
                }
            }
            // isok keeps its initial false, so reaching this line returns false.
            return isok;
        }
        /// <summary>
        /// Polls the second-generation cards connected to this PC as server. Screens whose seq_id
        /// equals a listed pid are marked CONNECT_CLIENT, known cards get their addresses updated,
        /// and new ones are added to the main form. PCNetworkTimer is switched off at the start and
        /// switched back on here only if an exception occurs. Returns the card count, or 0 without
        /// a main form or on error.
        /// </summary>
        public int OnQueryServerOnlineListSecond(bool isSetIP = false)
        {
            try
            {
                if (GobalData.MainForm == null)
                {
                    return 0;
                }
                if (GobalData.MainForm != null && GobalData.MainForm.PCNetworkTimer != null)
                {
                    GobalData.MainForm.PCNetworkTimer.Enabled = false;
                }

                logger.Info("OnQueryServerOnlineListSecond  1");
                // Get_CardList fills this managed buffer directly and reports the count.
                byte[] searchDataBuf = new byte[GobalData.DEFAULT_CONTROLLER_SEARCHDATA_BYTE_SIZE];
                int cardCount = 0;
                logger.Info("OnQueryServerOnlineListSecond  2");
                NetCommSecondGeneration.Get_CardList(searchDataBuf, ref cardCount);
                logger.Info("OnQueryServerOnlineListSecond  3");
                IList<string> pidList = new List<string>();
                if (cardCount > 0)
                {
                    logger.Info("OnQueryServerOnlineListSecond  4");
                    // The buffer is copied to unmanaged memory and that copy is freed at once;
                    // records are read from searchDataBuf itself below.
                    IntPtr buff = Marshal.AllocHGlobal(searchDataBuf.Length);
                    logger.Info("OnQueryServerOnlineListSecond  5");
                    Marshal.Copy(searchDataBuf, 0, buff, searchDataBuf.Length);
                    Marshal.FreeHGlobal(buff);
                    logger.Info("OnQueryServerOnlineListSecond  6");
                    for (int i = 0; i < cardCount; i++)
                    {
                        IntPtr hostBuff = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(BroadCast2)));
                        logger.Info("OnQueryServerOnlineListSecond  7 > for > " + i);
                        Marshal.Copy(searchDataBuf, Marshal.SizeOf(typeof(BroadCast2)) * i, hostBuff, Marshal.SizeOf(typeof(BroadCast2)));
                        logger.Info("OnQueryServerOnlineListSecond  8 > for > " + i);
                        BroadCast2 data = (BroadCast2)Marshal.PtrToStructure(hostBuff, typeof(BroadCast2));
                        logger.Info("OnQueryServerOnlineListSecond  9 > for > " + i);
                        Marshal.FreeHGlobal(hostBuff);
                        logger.Info("OnQueryServerOnlineListSecond  10 > for > " + i);
                        // Here pid and barcode are cut at the first NUL and cleaned of the "&#x0;"
                        // entity and one stray character.
                        string pid = Encoding.Unicode.GetString(data.pid);
                        pid = pid.Split(new char[1] { '\0' })[0].Replace("&#x0;", "").Replace("쳌", "");
                        logger.Info("OnQueryServerOnlineListSecond  11 > for > " + i);
                        string barcode = Encoding.Unicode.GetString(data.barcode);
                        barcode = barcode.Split(new char[1] { '\0' })[0].Replace("&#x0;", "").Replace("쳌", "");
                        logger.Info("OnQueryServerOnlineListSecond  12 > for > " + i);
                        // Same record check as the UDP search: a 32-character pid, with port and
                        // screen_type within 0..65535.
                        if (string.IsNullOrEmpty(pid) || data.port < 0 || data.port > 65535 || data.screen_type < 0 || data.screen_type > 65535 || pid.Length != 32)
                        {
                            continue;
                        }
                        logger.Info("OnQueryServerOnlineListSecond  13 > for > " + i);
                        // Every child of the first root node is treated as a GroupNode; each
                        // screen node under such a group whose seq_id equals the pid gets
                        // network_mode CONNECT_CLIENT.
                        for (int k = 0; k < GobalData.ScreenNodes[0].Children.Count; k++)
                        {
                            logger.Info("OnQueryServerOnlineListSecond  14 > for > " + i + " > for screen > " + k);
                            GroupNode b = (GroupNode)GobalData.ScreenNodes[0].Children[k];
                            if (b.Children.Count <= 0)
                            {
                                continue;
                            }
                            logger.Info("OnQueryServerOnlineListSecond  15 > for > " + i + " > for screen > " + k);
                            foreach (Object o in b.Children)
                            {

                                if (o is ScreenNode)
                                {
                                    ScreenNode sn = (ScreenNode)o;
                                    if (sn.Obj.seq_id == pid)
                                    {
                                        sn.Obj.network_mode = (int)ConnectType.CONNECT_CLIENT;
                                    }
                                }
                            }
                        }

                        IList<BroadCast2> databroadlist = new List<BroadCast2>();

                        foreach (KeyValuePair<string, object> dbp in GobalData.MainForm.BroadCastList)
                        {
                            object db = dbp;
                            if (db is BroadCast2)
                            {
                                BroadCast2 db2 = (BroadCast2)db;
                                string pid2 = Encoding.Unicode.GetString(db2.pid);
                                pid2 = pid2.Split(new char[1] { '\0' })[0].Replace("&#x0;", "").Replace("쳌", "");
                                if (pid2.Equals(pid))
                                {
                                    databroadlist.Add(db2);
                                }
                            }
                        }

                        if (databroadlist != null && databroadlist.Count() > 0)
                        {
                            // Unlike the UDP search, this removes every NUL instead of cutting at
                            // the first one.
                            string local_net = System.Text.Encoding.Unicode.GetString(data.local_net);
                            local_net = local_net.Replace("\0", "");
                            local_net = local_net.Replace("&#x0;", "");
                            string local_ip = System.Text.Encoding.Unicode.GetString(data.local_ip);
                            local_ip = local_ip.Replace("\0", "");
                            local_ip = local_ip.Replace("&#x0;", "");
                            local_ip = local_ip.Replace("쳌", "");
                            local_ip = local_ip.TrimStart();
                            local_ip = local_ip.Trim();

                            string ip = System.Text.Encoding.Unicode.GetString(data.ip);
                            ip = ip.Replace("\0", "");
                            ip = ip.Replace("&#x0;", "");
                            ip = ip.Replace("쳌", "");

                            if (string.IsNullOrEmpty(local_ip) && string.IsNullOrEmpty(ip))
                            {
                                continue;
                            }

                            bool isMap = false;
                            foreach (string lip in GobalData.LocalIP)
                            {
                                // Same third-octet check against GobalData.LocalIP as in
                                // OnSearchClientModeAndBoardListSecond.
                                if (lip.Equals(local_ip) && ip.Split(new char[1] { '.' }).Length > 2 && ip.Split(new char[1] { '.' })[2].Equals(lip.Split(new char[1] { '.' })[2]))
                                {
                                    isMap = true;
                                    break;
                                }
                            }
                            if (!isMap)
                            {
                                continue;
                            }
                            foreach (BroadCast2 dbp in databroadlist)
                            {
                                object db = dbp;
                                if (db is BroadCast2)
                                {
                                    BroadCast2 db2 = (BroadCast2)db;
                                    db2.local_net = data.local_net;
                                    db2.local_ip = data.local_ip;
                                    db2.ip = data.ip;
                                }

                            }
                            GobalData.UseIP = local_ip;
                        }
                        else
                        {
                            pidList.Add(pid);
                            GobalData.MainForm.AddBroadCastsCard(data);
                        }
                    }
                    logger.Info("OnQueryServerOnlineListSecond  16");
                    // Only the pids of newly added cards go to the refresh.
                    GobalData.MainForm.OnRefreshNewCardList(pidList, (int)NetType.CONN_2812);
                    logger.Info("OnQueryServerOnlineListSecond  17");
                }
                else
                {
                    logger.Info("OnQueryServerOnlineListSecond  18");
                    // With no cards, the empty list is sent only once sendMegCount has run down.
                    // Starting from 3, it falls to 0 over three empty polls; the fourth poll
                    // refreshes and refills it to 4, and the decrement leaves 3. So every fourth
                    // consecutive empty poll refreshes. A poll that finds cards does not reset the
                    // count.
                    if (sendMegCount <= 0)
                    {
                        logger.Info("OnQueryServerOnlineListSecond  19");
                        GobalData.MainForm.OnRefreshNewCardList(pidList, (int)NetType.CONN_2812);
                        logger.Info("OnQueryServerOnlineListSecond  20");
                        sendMegCount = 4;
                    }
                    sendMegCount--;

                }
                return cardCount;
            }
            catch (Exception ex)
            {
                if (GobalData.MainForm != null && GobalData.MainForm.PCNetworkTimer != null)
                {
                    GobalData.MainForm.PCNetworkTimer.Enabled = true;
                }
                logger.ErrorFormat("OnQueryServerOnlineListSecond >> ERROR>{0:s}", ex.Message);
                return 0;
            }
        }
        /// <summary>
        /// Asks the controller to ping and adds the results to srt_pinginfo as LedNetPingInfo
        /// entries. The 8192-byte buffer holds at most 128 records of 64 bytes, so count is clipped
        /// to 128. Records are parsed only when the call succeeded and r_status is R_OK; resends
        /// loop with the global NACK settings.
        /// </summary>
        public bool OnSendPing(uint dwHand, int timeout_sec, ref LedshowCommand.return_type ack, ref ArrayList srt_pinginfo, ref int count)
        {
            byte[] resultBuff = new byte[8192];

            bool isSuccessful = LedNetServerLibAPI.Conf_Ping(dwHand, timeout_sec, ref ack, resultBuff, ref count);

            int resendCount = GobalData.NACKResendCount;
            int resendWaitTime = GobalData.NACKResendWaitTime;
            while ((ack.r_error == (int)r_error_code.TIMEOUT || ack.r_error == (int)r_error_code.EXCEEDCRCTIMES) && resendCount > 0)
            {
                resendCount--;
                isSuccessful = LedNetServerLibAPI.Conf_Ping(dwHand, timeout_sec, ref ack, resultBuff, ref count);
                Thread.Sleep(resendWaitTime * 1000);
            }
            if (isSuccessful && ack.r_status == (byte)r_status_ok.R_OK)
            {
                int pingcount = resultBuff.Length / 64;
                if (pingcount < count)
                    count = pingcount;

                for (int i = 0; i < count; i++)
                {
                    byte[] temp = new byte[64];
                    Array.Copy(resultBuff, i * 64, temp, 0, 64);
                    LedNetPingInfo temresult = (LedNetPingInfo)GobalData.BytesToStruct(temp, typeof(LedNetPingInfo));
                    srt_pinginfo.Add(temresult);
                }
            }
            return isSuccessful;
        }

        #endregion

        #region 4代控制卡相关
        /// <summary>
        /// Finds a card's address through the LedVan service. The service must be up
        /// (g_bVANSvrStatus); then the card is connected by seq_id and its IP read. NULs are
        /// removed from the IP, and only P2P screens store it in screen.ip. Returns false at the
        /// first failing step, with ip empty.
        /// </summary>
        public bool OnP2PModeGetVritualIP(ScreenType screen, out string ip)
        {
            bool isSuccessful = false;
            ip = "";
            if (!GobalData.g_bVANSvrStatus)
            {
                return false;
            }
            isSuccessful = this.OnLedVanConnectTo(screen.seq_id);
            if (!isSuccessful)
            {
                return false;
            }
            isSuccessful = OnLedVanGetCardIp(screen.seq_id, out ip);
            if (!isSuccessful)
            {
                return false;
            }
            ip = ip.Replace("\0", "");
            if (screen.network_mode == (int)ConnectType.CONNECT_P2P)
            {
                screen.ip = ip;
            }
            return true;
        }
        /// <summary>
        /// Logs the user in to the VAN server. User, password and server IP are sent in the default
        /// code page, and the port is narrowed to short, so 40000 goes out as -25536. A result of 0
        /// or more is success; a negative code is translated by OnGetVPNError.
        /// </summary>
        public bool OnLedVanLogin(string user, string pwd, string svrIp, int svrPort, ref VPNError vpnError)
        {
            vpnError = VPNError.Normal;
            byte[] userBuff = Encoding.Default.GetBytes(user);
            byte[] pwdBuff = Encoding.Default.GetBytes(pwd);
            byte[] svrIpBuff = Encoding.Default.GetBytes(svrIp);
            short svrIPPort = (short)svrPort;

            int vpnLoginResult = LedshowCommand.LedVanUserLibApi.LedVan_Login(userBuff, pwdBuff, svrIpBuff, svrIPPort);
            if (vpnLoginResult >= 0)
            {
                return true;
            }
            vpnError = OnGetVPNError(vpnLoginResult);
            return false;
        }
        /// <summary>
        /// Maps the login codes -1 to -9 and -100 to VPNError values; any other code gives Unknown.
        /// </summary>
        VPNError OnGetVPNError(int errorCode)
        {
            VPNError vpnError = VPNError.Normal;
            switch (errorCode)
            {
                case -1:
                    vpnError = VPNError.USER_NOT_EXIST;
                    break;
                case -2:
                    vpnError = VPNError.USER_PWD_ERROR;
                    break;
                case -3:
                    vpnError = VPNError.USER_ALREADY_LOGIN;
                    break;
                case -4:
                    vpnError = VPNError.USER_OFFLINE;
                    break;
                case -5:
                    vpnError = VPNError.TAP_IP_CONFLICT;
                    break;
                case -6:
                    vpnError = VPNError.USER_PAUSED;
                    break;
                case -7:
                    vpnError = VPNError.CARD_NOT_EXIST;
                    break;
                case -8:
                    vpnError = VPNError.CARD_ALREADY_LOGIN;
                    break;
                case -9:
                    vpnError = VPNError.CARD_OFFLINE;
                    break;
                case -100:
                    vpnError = VPNError.NO_RECV;
                    break;
                default:
                    vpnError = VPNError.Unknown;
                    break;
            }
            return vpnError;
        }
        /// <summary>
        /// The card IP comes back in a 256-byte buffer that is decoded whole, so trailing NULs stay
        /// in cardIp; OnP2PModeGetVritualIP removes them.
        /// </summary>
        public bool OnLedVanGetCardIp(string cardId, out string cardIp)
        {
            bool isSuccessful = false;
            cardIp = "";
            byte[] cardIdBuff = Encoding.Default.GetBytes(cardId);
            byte[] cardIpBuff = new byte[256];
            isSuccessful = LedshowCommand.LedVanUserLibApi.LedVan_GetCardIp(cardIdBuff, cardIpBuff);
            if (isSuccessful)
            {
                cardIp = Encoding.Default.GetString(cardIpBuff);
            }
            return isSuccessful;
        }
        /// <summary>
        /// Reads the card list as 140-byte records: 40 bytes of seq id, 20 of barcode and 80 of
        /// alias, each decoded with the default code page, with NULs and spaces removed. A count of
        /// 0 or less returns false with an empty array. If LedVan_GetCardList fails, the entries
        /// are still built from the buffer and false is returned.
        /// </summary>
        public bool OnLedVanGetCardList(out LedVanCardInfo[] cardInfos)
        {
            bool isSuccessful = false;
            cardInfos = new LedVanCardInfo[0];
            int count = LedshowCommand.LedVanUserLibApi.LedVan_GetCardCount();
            if (count <= 0)
                return false;
            byte[] cardBuff = new byte[140 * count];
            int result = LedshowCommand.LedVanUserLibApi.LedVan_GetCardList(cardBuff);
            if (result >= 0)
                isSuccessful = true;
            else
                isSuccessful = false;

            byte[] temp = new byte[140];
            byte[] seqIdBuff = new byte[40];
            byte[] barCodeBuff = new byte[20];
            byte[] aliasBuff = new byte[80];

            cardInfos = new LedVanCardInfo[count];
            for (int i = 0; i < count; i++)
            {
                cardInfos[i] = new LedVanCardInfo();
                Array.Copy(cardBuff, 140 * i, temp, 0, 140);
                Array.Copy(temp, 0, seqIdBuff, 0, 40);
                Array.Copy(temp, 40, barCodeBuff, 0, 20);
                Array.Copy(temp, 60, aliasBuff, 0, 80);
                cardInfos[i].SeqId = Encoding.Default.GetString(seqIdBuff).Replace("\0", "").Replace(" ", "");
                cardInfos[i].BarCode = Encoding.Default.GetString(barCodeBuff).Replace("\0", "").Replace(" ", "");
                cardInfos[i].Alias = Encoding.Default.GetString(aliasBuff).Replace("\0", "").Replace(" ", "");
            }
            return isSuccessful;
        }

        #endregion

        #region 整合命令(四代卡+三代卡+其余)
        /// <summary>
        /// Starts a Wi-Fi scan on a controller over broadcast. The id block follows the
        /// OnNetworkSetIpMode rules, including the throw on a barcode id shorter than 16 bytes. The
        /// broadcast handle is closed after the call, whether it was passed in or opened here.
        /// </summary>
        public bool OnSetScanWifiFlag(byte mode, string barcodeId, string seqId, uint broadhand)
        {
            try
            {
                short mode2 = (short)DALLANO.LED.PacketResolve.BarCodeMode.CM_USING_SEQ_ID;
                byte[] barcodeTemp = new byte[16];
                if (string.IsNullOrEmpty(barcodeId))
                {
                    byte[] barcodeByte = new byte[20];
                    for (int i = 0; i < 16; i++)
                    {
                        mode2 = (short)DALLANO.LED.PacketResolve.BarCodeMode.CM_USING_SEQ_ID;
                        barcodeTemp[i] = barcodeByte[i];
                    }
                    if (string.IsNullOrEmpty(seqId))
                    {
                        byte[] seqIdTmp = new byte[] { 0xFF, 0xFF };
                        mode2 = BitConverter.ToInt16(seqIdTmp, 0);
                    }
                    else
                    {
                        mode2 = (short)DALLANO.LED.PacketResolve.BarCodeMode.CM_USING_BAR_CODE;
                        byte[] seqIdTmp = UtiltsHelper.ToBytes(seqId);
                        for (int i = 0; i < 16; i++)
                        {
                            barcodeTemp[i] = seqIdTmp[i];
                        }
                    }
                }
                else
                {
                    byte[] barcodeIdBuff = Encoding.Default.GetBytes(barcodeId);
                    for (int i = 0; i < 16; i++)
                    {
                        barcodeTemp[i] = barcodeIdBuff[i];
                    }
                    mode2 = (short)DALLANO.LED.PacketResolve.BarCodeMode.CM_USING_SEQ_ID;
                }
                if (broadhand == 0)
                {
                    broadhand = OnInitBroadCast("255.255.255.255", 5007);
                    if (broadhand == 0)
                    {
                        return false;
                    }
                }
                LedshowCommand.return_type ack = new LedshowCommand.return_type();
                bool isSuccessful = LedNetServerLibAPI.Wifi_Scan(broadhand, GobalData.DEFULT_UDP_BROADCAST_TIMEOUT_SEC, ref ack, mode, barcodeTemp, (ushort)mode2);
                OnUDPLogout(broadhand);
                return isSuccessful;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Connects a controller to a Wi-Fi network. For the P2P Wi-Fi model, ip, submark and
        /// gateway are parsed into 4 bytes each; other models send zeros. A failing call is
        /// repeated up to GobalData.WIFICount more times without pause, and the broadcast handle is
        /// closed at the end.
        /// </summary>
        public bool OnConnectWifi(string ssid, string psk, string barcodeId, string seqId, uint broadhand, int wifiModel, string ip, string submark, string gateway)
        {
            try
            {
                short mode = (short)DALLANO.LED.PacketResolve.BarCodeMode.CM_USING_SEQ_ID;
                byte[] barcodeTemp = new byte[16];
                if (string.IsNullOrEmpty(barcodeId))
                {
                    byte[] barcodeByte = new byte[20];
                    for (int i = 0; i < 16; i++)
                    {
                        mode = (short)DALLANO.LED.PacketResolve.BarCodeMode.CM_USING_SEQ_ID;
                        barcodeTemp[i] = barcodeByte[i];
                    }
                    if (string.IsNullOrEmpty(seqId))
                    {
                        byte[] seqIdTmp = new byte[] { 0xFF, 0xFF };
                        mode = BitConverter.ToInt16(seqIdTmp, 0);
                    }
                    else
                    {
                        mode = (short)DALLANO.LED.PacketResolve.BarCodeMode.CM_USING_BAR_CODE;
                        byte[] seqIdTmp = UtiltsHelper.ToBytes(seqId);
                        for (int i = 0; i < 16; i++)
                        {
                            barcodeTemp[i] = seqIdTmp[i];
                        }
                    }
                }
                else
                {
                    byte[] barcodeIdBuff = Encoding.Default.GetBytes(barcodeId);
                    for (int i = 0; i < 16; i++)
                    {
                        barcodeTemp[i] = barcodeIdBuff[i];
                    }
                    mode = (short)DALLANO.LED.PacketResolve.BarCodeMode.CM_USING_SEQ_ID;
                }
                if (broadhand == 0)
                {
                    broadhand = OnInitBroadCast("255.255.255.255", 5007);
                    if (broadhand == 0)
                    {
                        return false;
                    }
                }
                LedshowCommand.return_type ack = new LedshowCommand.return_type();

                int i2 = 0;
                byte[] cipArray = new byte[] { 0, 0, 0, 0 };
                if (wifiModel == (int)WIFIType.P2P)
                {
                    string[] ipParts = ip.Split(new char[] { '.' });
                    foreach (string str in ipParts)
                    {
                        cipArray[i2++] = Convert.ToByte(str);
                    }
                }

                i2 = 0;
                byte[] csubArray = new byte[] { 0, 0, 0, 0 };
                if (wifiModel == (int)WIFIType.P2P)
                {

                    string[] maskParts = submark.Split(new char[] { '.' });
                    foreach (string str in maskParts)
                    {
                        csubArray[i2++] = Convert.ToByte(str);
                    }
                }


                i2 = 0;
                byte[] cgateArray = new byte[] { 0, 0, 0, 0 };
                if (wifiModel == (int)WIFIType.P2P)
                {
                    string[] gatewayParts = gateway.Split(new char[] { '.' });
                    foreach (string str in gatewayParts)
                    {
                        cgateArray[i2++] = Convert.ToByte(str);
                    }
                }

                bool isSuccessful = LedNetServerLibAPI.Wifi_ConnectNetwork(broadhand, GobalData.WIFITimeout, ref ack, Encoding.Default.GetBytes(ssid), Encoding.Default.GetBytes(psk), barcodeTemp, (ushort)mode, (byte)wifiModel, cipArray, csubArray, cgateArray);
                int wificount = GobalData.WIFICount;
                while (!isSuccessful && wificount > 0)
                {
                    isSuccessful = LedNetServerLibAPI.Wifi_ConnectNetwork(broadhand, GobalData.WIFITimeout, ref ack, Encoding.Default.GetBytes(ssid), Encoding.Default.GetBytes(psk), barcodeTemp, (ushort)mode, (byte)wifiModel, cipArray, csubArray, cgateArray);
                    wificount--;
                }

                OnUDPLogout(broadhand);
                return isSuccessful;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Disconnects a controller from a Wi-Fi network. An empty ssid sends 32 zero bytes;
        /// otherwise the ssid's default-code-page bytes are sent at their own length. The broadcast
        /// handle is closed afterwards.
        /// </summary>
        public bool OnDisconnectWifi(string ssid, string barcodeId, string seqId, uint broadhand)
        {
            try
            {
                short mode = (short)DALLANO.LED.PacketResolve.BarCodeMode.CM_USING_SEQ_ID;
                byte[] barcodeTemp = new byte[16];
                if (string.IsNullOrEmpty(barcodeId))
                {
                    byte[] barcodeByte = new byte[20];
                    for (int i = 0; i < 16; i++)
                    {
                        barcodeTemp[i] = barcodeByte[i];
                        mode = (short)DALLANO.LED.PacketResolve.BarCodeMode.CM_USING_SEQ_ID;
                    }
                    if (string.IsNullOrEmpty(seqId))
                    {
                        byte[] seqIdTmp = new byte[] { 0xFF, 0xFF };
                        mode = BitConverter.ToInt16(seqIdTmp, 0);
                    }
                    else
                    {
                        byte[] seqIdTmp = UtiltsHelper.ToBytes(seqId);
                        mode = (short)DALLANO.LED.PacketResolve.BarCodeMode.CM_USING_BAR_CODE;
                        for (int i = 0; i < 16; i++)
                        {
                            barcodeTemp[i] = seqIdTmp[i];
                        }

                    }
                }
                else
                {
                    byte[] barcodeIdBuff = Encoding.Default.GetBytes(barcodeId);
                    for (int i = 0; i < 16; i++)
                    {
                        barcodeTemp[i] = barcodeIdBuff[i];
                    }
                    mode = (short)DALLANO.LED.PacketResolve.BarCodeMode.CM_USING_SEQ_ID;
                }
                if (broadhand == 0)
                {
                    broadhand = OnInitBroadCast("255.255.255.255", 5007);
                    if (broadhand == 0)
                    {
                        return false;
                    }
                }
                byte[] ssidTemp = new byte[32];
                if (!string.IsNullOrEmpty(ssid))
                {
                    ssidTemp = Encoding.Default.GetBytes(ssid);
                }
                LedshowCommand.return_type ack = new LedshowCommand.return_type();
                bool isSuccessful = LedNetServerLibAPI.Wifi_DisconnectNetwork(broadhand, GobalData.DEFULT_TIMEOUT_SEC, ref ack, ssidTemp, barcodeTemp, (ushort)mode);
                OnUDPLogout(broadhand);
                return isSuccessful;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Reads Wi-Fi scan results, retrying up to WIFICount more times while the reported length
        /// is 0 or less. hostCount is lenght / 56, so 168 bytes give 3 hosts, each marshalled from
        /// offset i * SizeOf(WifiHost) through one reused unmanaged block. Returns true even when
        /// no hosts came back, with wifiHosts null; false only when no broadcast handle could be
        /// opened or an exception occurred.
        /// </summary>
        public bool OnGetScanWifis(string barcodeId, string seqId, uint broadhand, ref LedshowCommand.return_type ack, out WifiHost[] wifiHosts)
        {
            try
            {

                short mode = (short)DALLANO.LED.PacketResolve.BarCodeMode.CM_USING_SEQ_ID;
                byte[] barcodeTemp = new byte[16];
                if (string.IsNullOrEmpty(barcodeId))
                {
                    byte[] barcodeByte = new byte[20];
                    for (int i = 0; i < 16; i++)
                    {
                        mode = (short)DALLANO.LED.PacketResolve.BarCodeMode.CM_USING_SEQ_ID;
                        barcodeTemp[i] = barcodeByte[i];

                    }
                    if (string.IsNullOrEmpty(seqId))
                    {
                        byte[] seqIdTmp = new byte[] { 0xFF, 0xFF };
                        mode = BitConverter.ToInt16(seqIdTmp, 0);
                    }
                    else
                    {
                        byte[] seqIdTmp = UtiltsHelper.ToBytes(seqId);
                        mode = (short)DALLANO.LED.PacketResolve.BarCodeMode.CM_USING_BAR_CODE;
                        for (int i = 0; i < 16; i++)
                        {
                            barcodeTemp[i] = seqIdTmp[i];
                        }
                    }
                }
                else
                {
                    byte[] barcodeIdBuff = Encoding.Default.GetBytes(barcodeId);
                    for (int i = 0; i < 16; i++)
                    {
                        barcodeTemp[i] = barcodeIdBuff[i];
                    }
                    mode = (short)DALLANO.LED.PacketResolve.BarCodeMode.CM_USING_SEQ_ID;
                }
                if (broadhand == 0)
                {
                    broadhand = OnInitBroadCast("255.255.255.255", 5007);
                    if (broadhand == 0)
                    {
                        wifiHosts = null;
                        return false;
                    }
                }
                byte[] wifiInfoBuff = new byte[38912];
                short lenght = 0;
                LedNetServerLibAPI.Wifi_GetScanResults(broadhand, GobalData.WIFITimeout, ref ack, barcodeTemp, (ushort)mode, wifiInfoBuff, ref lenght);
                int wificount = GobalData.WIFICount;
                while (lenght <= 0 && wificount > 0)
                {
                    LedNetServerLibAPI.Wifi_GetScanResults(broadhand, GobalData.WIFITimeout, ref ack, barcodeTemp, (ushort)mode, wifiInfoBuff, ref lenght);
                    wificount--;
                }

                // The buffer always has its fixed 38912 bytes, so lenght alone decides here.
                if (lenght > 0 && wifiInfoBuff.Length > 56)
                {
                    IList<WifiHost> wifiHosts1 = new List<WifiHost>();
                    IntPtr buff = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(WifiHost)));
                    int hostCount = lenght / 56;
                    for (int i = 0; i < hostCount; i++)
                    {
                        Marshal.Copy(wifiInfoBuff, Marshal.SizeOf(typeof(WifiHost)) * i, buff, Marshal.SizeOf(typeof(WifiHost)));
                        WifiHost wifiHost = (WifiHost)Marshal.PtrToStructure(buff, typeof(WifiHost));
                        wifiHosts1.Add(wifiHost);
                    }
                    Marshal.FreeHGlobal(buff);
                    wifiHosts = wifiHosts1.ToArray();
                }
                else
                {
                    wifiHosts = null;
                }

                OnUDPLogout(broadhand);
                return true;
            }
            catch (Exception)
            {
                wifiHosts = null;
                return false;
            }
        }
        /// <summary>
        /// Configures the controller's access point: flag, SSID, key and IP go out in the default
        /// code page, together with the DHCP byte and the id block. The broadcast handle is closed
        /// after the call.
        /// </summary>
        public bool OnSetAPWifi(byte flag, string ssid, string psk, string ip, byte dhcp, string barcodeId, string seqId, uint broadhand)
        {
            try
            {
                short mode = (short)DALLANO.LED.PacketResolve.BarCodeMode.CM_USING_SEQ_ID;
                byte[] barcodeTemp = new byte[16];
                if (string.IsNullOrEmpty(barcodeId))
                {
                    byte[] barcodeByte = new byte[20];
                    for (int i = 0; i < 16; i++)
                    {
                        mode = (short)DALLANO.LED.PacketResolve.BarCodeMode.CM_USING_SEQ_ID;
                        barcodeTemp[i] = barcodeByte[i];
                    }
                    if (string.IsNullOrEmpty(seqId))
                    {
                        byte[] seqIdTmp = new byte[] { 0xFF, 0xFF };
                        mode = BitConverter.ToInt16(seqIdTmp, 0);
                    }
                    else
                    {
                        mode = (short)DALLANO.LED.PacketResolve.BarCodeMode.CM_USING_BAR_CODE;
                        byte[] seqIdTmp = UtiltsHelper.ToBytes(seqId);
                        for (int i = 0; i < 16; i++)
                        {
                            barcodeTemp[i] = seqIdTmp[i];
                        }
                    }
                }
                else
                {
                    byte[] barcodeIdBuff = Encoding.Default.GetBytes(barcodeId);
                    for (int i = 0; i < 16; i++)
                    {
                        barcodeTemp[i] = barcodeIdBuff[i];
                    }
                    mode = (short)DALLANO.LED.PacketResolve.BarCodeMode.CM_USING_SEQ_ID;
                }
                if (broadhand == 0)
                {
                    broadhand = OnInitBroadCast("255.255.255.255", 5007);
                    if (broadhand == 0)
                    {
                        return false;
                    }
                }
                LedshowCommand.return_type ack = new LedshowCommand.return_type();
                bool isSuccessful = LedNetServerLibAPI.Wifi_SetApProperty(broadhand, GobalData.DEFULT_TIMEOUT_SEC, ref ack, flag, Encoding.Default.GetBytes(ssid), Encoding.Default.GetBytes(psk), Encoding.Default.GetBytes(ip), dhcp, barcodeTemp, (ushort)mode);
                OnUDPLogout(broadhand);
                return isSuccessful;
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion

        #region Public Methods
        public bool OnFPGAReset(uint dwHand, int timeout_sec, ref LedshowCommand.return_type ack, int resendCount, int resendWaitTime)
        {
            // FPGA_Reset uses DEFULT_TIMEOUT_SEC; timeout_sec only reaches the resends.
            bool isSuccessful = LedNetServerLibAPI.FPGA_Reset(dwHand, GobalData.DEFULT_TIMEOUT_SEC, ref ack);

            if (ack.r_error == (int)r_error_code.TIMEOUT || ack.r_error == (int)r_error_code.EXCEEDCRCTIMES)
            {
                if (resendCount > 0)
                {
                    resendCount--;
                    isSuccessful = OnFPGAReset(dwHand, timeout_sec, ref ack, resendCount, resendWaitTime);
                    Thread.Sleep(resendWaitTime * 1000);
                }
            }
            return isSuccessful;
        }
        public bool OnFPGAUpdateSyncScan(uint dwHand, int timeout_sec, ref LedshowCommand.return_type ack, int updatesync, int updateflag, int resendCount, int resendWaitTime)
        {
            // Both flags are narrowed to one byte.
            bool isSuccessful = LedNetServerLibAPI.FPGA_UpdateSyncScanParas(dwHand, GobalData.DEFULT_TIMEOUT_SEC, ref ack, (byte)updatesync, (byte)updateflag);

            if (ack.r_error == (int)r_error_code.TIMEOUT || ack.r_error == (int)r_error_code.EXCEEDCRCTIMES)
            {
                if (resendCount > 0)
                {
                    resendCount--;
                    isSuccessful = OnFPGAUpdateSyncScan(dwHand, timeout_sec, ref ack, updatesync, updateflag, resendCount, resendWaitTime);
                    Thread.Sleep(resendWaitTime * 1000);
                }
            }
            return isSuccessful;
        }

        public bool OnSetBoot(uint dwHand, int timeout_sec, ref LedshowCommand.return_type ack, int nScreenW, int nscreenH, int nLCDW, int nLCDH, int resendCount, int resendWaitTime)
        {
            // Screen and LCD sizes are narrowed to short, so values above 32767 wrap negative.
            bool isSuccessful = LedNetServerLibAPI.Conf_SetBootPara(dwHand, GobalData.DEFULT_TIMEOUT_SEC, ref ack, (short)nScreenW, (short)nscreenH, (short)nLCDW, (short)nLCDH);

            if (ack.r_error == (int)r_error_code.TIMEOUT || ack.r_error == (int)r_error_code.EXCEEDCRCTIMES)
            {
                if (resendCount > 0)
                {
                    resendCount--;
                    isSuccessful = OnSetBoot(dwHand, timeout_sec, ref ack, nScreenW, nscreenH, nLCDW, nLCDH, resendCount, resendWaitTime);
                    Thread.Sleep(resendWaitTime * 1000);
                }
            }
            return isSuccessful;
        }

        public bool OnUARTThroughTrans
            (uint dwHand, int timeout_sec, ref LedshowCommand.return_type ack, byte[] sendData, byte[] temData, ref int revLen, int resendCount, int resendWaitTime)
        {
            // Sends sendData through the controller's UART and receives into temData; revLen is
            // set to the reply length, and temData must be large enough for it.
            bool isSuccessful = LedNetServerLibAPI.UART_ThroughTrans(dwHand, timeout_sec, ref ack, sendData, sendData.Length, temData, ref revLen);

            if (ack.r_error == (int)r_error_code.TIMEOUT || ack.r_error == (int)r_error_code.EXCEEDCRCTIMES)
            {
                if (resendCount > 0)
                {
                    resendCount--;
                    isSuccessful = OnUARTThroughTrans(dwHand, timeout_sec, ref ack, sendData, temData, ref revLen, resendCount, resendWaitTime);
                    Thread.Sleep(resendWaitTime * 1000);
                }
            }
            return isSuccessful;
        }

        /// <summary>UDP初始化</summary>
        public uint OnInitBroadCast(string broad_ip, uint broad_port)
        {
            // When the LEDSHOW_BROADCAST_IP environment variable is set, it replaces the given
            // broadcast address.
            broad_ip = Environment.GetEnvironmentVariable("LEDSHOW_BROADCAST_IP") ?? broad_ip;
            IntPtr ip = Marshal.StringToHGlobalAnsi(broad_ip);
            // Returns 0 when the library cannot open the broadcast; callers treat 0 as failure.
            uint dwHand = LedNetServerLibAPI.InitBroadCast(ip, broad_port);
            if (dwHand == 0)
            {
                return 0;
            }
            Marshal.FreeHGlobal(ip);
            return dwHand;
        }
        /// <summary>
        /// Queries a named property. The name is NUL-padded to 32 characters and ASCII-encoded. The
        /// 128-byte answer holds the type in its first byte and the value in the remaining 127.
        /// Type 1 is read as an integer by FormPublicMethod.OnBytesToInt; other types are read as
        /// UTF-8 text up to the first NUL. After a resend, the inner call's result is returned.
        /// </summary>
        public bool OnConfQueryProperty
            (uint dwHand, int timeout_sec, ref LedshowCommand.return_type ack, string Name, out LedNetPropertyInfo propertyInfo, int resendCount, int resendWaitTime)
        {
            propertyInfo = new LedNetPropertyInfo();

            byte[] nameBuff = Encoding.ASCII.GetBytes(Name.PadRight(32, '\0'));

            byte[] propertyInfoBuff = new byte[128];

            bool isSuccessful = LedNetServerLibAPI.Conf_QueryProperty(dwHand, GobalData.DEFULT_BASE_TIMEOUT_SEC, ref ack, nameBuff, propertyInfoBuff);

            if (ack.r_error == (int)r_error_code.TIMEOUT || ack.r_error == (int)r_error_code.EXCEEDCRCTIMES)
            {
                if (resendCount > 0)
                {
                    resendCount--;
                    isSuccessful = OnConfQueryProperty(dwHand, timeout_sec, ref ack, Name, out propertyInfo, resendCount, resendWaitTime);
                    Thread.Sleep(resendWaitTime * 1000);
                    return isSuccessful;
                }
            }
            int newArrayLen = propertyInfoBuff.Length - 1;
            byte[] newArray = new byte[newArrayLen];
            for (int i = 0; i < newArrayLen; i++)
            {
                newArray[i] = propertyInfoBuff[i + 1];
            }
            propertyInfo.propertyType = propertyInfoBuff[0];
            string strTemp = Encoding.UTF8.GetString(newArray);
            // With a NUL at index 0, or no NUL at all, index is not positive and the whole
            // 127-character text is kept, NULs included.
            int index = strTemp.IndexOf('\0');
            if (index > 0)
            {
                if (propertyInfo.propertyType == 1)
                {
                    int propertyVal = FormPublicMethod.OnBytesToInt(newArray, 0);
                    propertyInfo.propertyVal = propertyVal.ToString();
                }
                else
                {
                    propertyInfo.propertyVal = strTemp.Substring(0, index);
                }
            }
            else
            {
                if (propertyInfo.propertyType == 1)
                {
                    int propertyVal = FormPublicMethod.OnBytesToInt(newArray, 0);
                    propertyInfo.propertyVal = propertyVal.ToString();
                }
                else
                {
                    propertyInfo.propertyVal = (strTemp);
                }
            }


            return isSuccessful;
        }

        /// <summary>
        /// Lists up to six disk names from a 60-byte answer made of six 10-byte ASCII fields. Each
        /// name is stripped of NULs and of spaces at its ends, and stored only if non-empty, so
        /// missing disks keep their defaults. Returns false before parsing when the call failed.
        /// </summary>
        public bool OnRMQueryDiskList(uint dwHand, int timeout_sec, ref LedshowCommand.return_type ack, out LedNetDiskList diskList, int resendCount, int resendWaitTime)
        {
            bool isSuccessful = false;
            diskList = new LedNetDiskList();
            byte[] diskListBuff = new byte[60];

            isSuccessful = LedNetServerLibAPI.RMQueryDiskList(dwHand, timeout_sec, ref ack, diskListBuff);

            if (ack.r_error == (int)r_error_code.TIMEOUT || ack.r_error == (int)r_error_code.EXCEEDCRCTIMES)
            {
                if (resendCount > 0)
                {
                    resendCount--;
                    isSuccessful = OnRMQueryDiskList(dwHand, timeout_sec, ref ack, out diskList, resendCount, resendWaitTime);
                    Thread.Sleep(resendWaitTime * 1000);
                }
            }
            if (!isSuccessful)
                return false;

            ArrayList LedNetDisks = new ArrayList();
            byte[] Disk1 = new byte[10];
            byte[] Disk2 = new byte[10];
            byte[] Disk3 = new byte[10];
            byte[] Disk4 = new byte[10];
            byte[] Disk5 = new byte[10];
            byte[] Disk6 = new byte[10];
            for (int i = 0; i < 10; i++)
            {
                Disk1[i] = diskListBuff[i];
                Disk2[i] = diskListBuff[i + 10];
                Disk3[i] = diskListBuff[i + 20];
                Disk4[i] = diskListBuff[i + 30];
                Disk5[i] = diskListBuff[i + 40];
                Disk6[i] = diskListBuff[i + 50];
            }
            string strDisk1 = System.Text.Encoding.ASCII.GetString(Disk1).Replace("\0", "").Trim();
            if (strDisk1 != "")
            {
                diskList.Disk1 = strDisk1;
            }
            string strDisk2 = System.Text.Encoding.ASCII.GetString(Disk2).Replace("\0", "").Trim();
            if (strDisk2 != "")
            {
                diskList.Disk2 = strDisk2;
            }
            string strDisk3 = System.Text.Encoding.ASCII.GetString(Disk3).Replace("\0", "").Trim();
            if (strDisk3 != "")
            {
                diskList.Disk3 = strDisk3;
            }
            string strDisk4 = System.Text.Encoding.ASCII.GetString(Disk4).Replace("\0", "").Trim();
            if (strDisk4 != "")
            {
                diskList.Disk4 = strDisk4;
            }
            string strDisk5 = System.Text.Encoding.ASCII.GetString(Disk5).Replace("\0", "").Trim();
            if (strDisk5 != "")
            {
                diskList.Disk5 = strDisk5;
            }
            string strDisk6 = System.Text.Encoding.ASCII.GetString(Disk6).Replace("\0", "").Trim();
            if (strDisk6 != "")
            {
                diskList.Disk6 = strDisk6;
            }
            return isSuccessful;
        }

        /// <summary>
        /// Reads one disk's details from an 83-byte answer: total, used and free size as 32-bit
        /// values in machine byte order at offsets 0, 4 and 8; the used percentage at 12; a 20-byte
        /// path at 13; and a 50-byte file system name at 33. After a resend, the inner call's
        /// result is returned; a failed call returns false without parsing.
        /// </summary>
        public bool OnRMQueryDiskInfo(uint dwHand, string diskname, int timeout_sec, ref LedshowCommand.return_type ack, out LedNetDiskInfo diskInfo, int resendCount, int resendWaitTime)
        {
            bool isSuccessful = false;
            diskInfo = new LedNetDiskInfo();
            byte[] diskNameBuff = Encoding.ASCII.GetBytes(diskname);
            int diskNameLength = diskNameBuff.Length;

            byte[] diskTmpBuff = new byte[83];

            isSuccessful = LedNetServerLibAPI.RMQueryDiskInfo(dwHand, timeout_sec, ref ack, diskNameBuff, diskNameLength, diskTmpBuff);

            if (ack.r_error == (int)r_error_code.TIMEOUT || ack.r_error == (int)r_error_code.EXCEEDCRCTIMES)
            {
                if (resendCount > 0)
                {
                    resendCount--;
                    isSuccessful = OnRMQueryDiskInfo(dwHand, diskname, timeout_sec, ref ack, out diskInfo, resendCount, resendWaitTime);
                    Thread.Sleep(resendWaitTime * 1000);
                    return isSuccessful;
                }
            }
            if (!isSuccessful)
                return false;

            byte[] TotalSize = new byte[4];
            byte[] UsedSize = new byte[4];
            byte[] FreeSize = new byte[4];
            byte[] Path = new byte[20];
            byte[] FileSystem = new byte[50];
            for (int i = 0; i < 4; i++)
            {
                TotalSize[i] = diskTmpBuff[i];
                UsedSize[i] = diskTmpBuff[i + 4];
                FreeSize[i] = diskTmpBuff[i + 8];
            }
            byte UsedPercent = diskTmpBuff[12];
            for (int i = 0; i < 20; i++)
            {
                Path[i] = diskTmpBuff[13 + i];
            }
            for (int i = 0; i < 50; i++)
            {
                FileSystem[i] = diskTmpBuff[33 + i];
            }

            diskInfo.TotalSize = BitConverter.ToUInt32(TotalSize, 0);
            diskInfo.UsedSize = BitConverter.ToUInt32(UsedSize, 0);
            diskInfo.FreeSize = BitConverter.ToUInt32(FreeSize, 0);
            diskInfo.UsedPercent = UsedPercent;
            diskInfo.path = Path;
            diskInfo.FileSystem = FileSystem;
            return isSuccessful;
        }
        /// <summary>
        /// Finds the handle of a controller connected to this PC as client, looking up the
        /// upper-cased id in the given CommSocket; returns 0 when GetSockInfoByPID does not set
        /// brefresh.
        /// </summary>
        public uint OnGetScreenDwhand(string seqID, CommSocket ybcommsock)
        {
            YBSocketInfo tempInfo = new YBSocketInfo();
            bool brefresh = false;
            int index = -1;
            tempInfo = ybcommsock.GetSockInfoByPID(seqID.ToUpper(), ref index, ref brefresh);
            if (brefresh)
            {
                return tempInfo.dwhand;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Opens a 2.0 TCP client to led_ip:led_port with DEFULT_BASE_TIMEOUT_SEC; 0 means failure.
        /// </summary>
        public uint OnCreateClient(string led_ip, uint led_port, LedNetServerLibAPI.CallBackClientClose pCloseFunc)
        {
            byte[] led_ipByte = System.Text.Encoding.ASCII.GetBytes(led_ip);
            return LedNetServerLibAPI.CreateClient(led_ipByte, led_port, GobalData.DEFULT_BASE_TIMEOUT_SEC, pCloseFunc);
        }

        /// <summary>
        /// Opens a 2.0 client by host name and service text; DDNS connections use it with the port
        /// passed as text.
        /// </summary>
        public uint OnCreateClientByName(string led, string led_service, LedNetServerLibAPI.CallBackClientClose pCloseFunc)
        {
            //1.0 IP资料转化
            IntPtr led_buf = Marshal.StringToHGlobalAnsi(led);
            //1.1 软件名称资料转化
            IntPtr service_buf = Marshal.StringToHGlobalAnsi(led_service);
            //2.调用
            uint dwHand = LedNetServerLibAPI.CreateClientByName(led_buf, service_buf, pCloseFunc);
            if (dwHand == 0)
                return 0;
            Marshal.FreeHGlobal(led_buf);
            Marshal.FreeHGlobal(service_buf);
            return dwHand;
        }

        public void OnDestroyClient(uint dwHand)
        {
            LedNetServerLibAPI.DestroyClient(dwHand);
        }

        #endregion

        #region 四代控制卡相关
        /// <summary>
        /// Connects to a card through the LedVan service, using its id in the default code page.
        /// </summary>
        public bool OnLedVanConnectTo(string cardId)
        {
            byte[] cardIdBuff = Encoding.Default.GetBytes(cardId);
            return LedshowCommand.LedVanUserLibApi.LedVan_ConnectTo(cardIdBuff);
        }
        public void OnLedVanDisConnect(string cardId)
        {
            byte[] cardIdBuff = Encoding.Default.GetBytes(cardId);
            LedshowCommand.LedVanUserLibApi.LedVan_DisConnect(cardIdBuff);
        }

        #endregion

        #region 通讯数据打包连接模式
        /// <summary>
        /// Logs a user in on a 2.0 handle, sending the ASCII user and password with 16 fresh random
        /// bytes. The resend check is an if, not a loop, so at most one resend happens whatever
        /// resendCount is, and it reuses the same random bytes.
        /// </summary>
        public bool OnUserLogin(uint dwHand, int timeout_sec, ref LedshowCommand.return_type ack
            , string loginname, string password, int resendCount, int resendWaitTime)
        {
            byte[] randomBuff = new byte[16];
            random.GetBytes(randomBuff);
            byte[] loginnameBuff = Encoding.ASCII.GetBytes(loginname);
            int loginnameLength = loginnameBuff.Length;

            byte[] passwordBuff = Encoding.ASCII.GetBytes(password);
            int passwordLength = passwordBuff.Length;

            bool isSuccessful = LedNetServerLibAPI.UserLogin(dwHand, GobalData.DEFULT_BASE_TIMEOUT_SEC,
                ref ack, loginnameBuff, loginnameLength, passwordBuff, passwordLength, randomBuff);

            if (ack.r_error == (int)r_error_code.TIMEOUT || ack.r_error == (int)r_error_code.EXCEEDCRCTIMES)
            {
                if (resendCount > 0)
                {
                    resendCount--;
                    isSuccessful = LedNetServerLibAPI.UserLogin(dwHand, GobalData.DEFULT_BASE_TIMEOUT_SEC,
                ref ack, loginnameBuff, loginnameLength, passwordBuff, passwordLength, randomBuff);
                    Thread.Sleep(resendWaitTime * 1000);
                }
            }
            return isSuccessful;
        }

        /// <summary>
        /// Returns a 2.0 handle for the screen, reusing one cached in GobalData.DWHAND_PORT under
        /// the screen's IP. Otherwise it connects on the fixed port 7005 in the way the screen's IP
        /// mode and network mode require, without a user login, and caches the new handle. On
        /// failure it returns 0 with a translated message, or with the exception text on error.
        /// </summary>
        public uint OnTCPLogin(ScreenSendInfo screensendinfo, ref LedshowCommand.return_type ack, out string szerrormessage)
        {
            try
            {
                uint dwhand = 0;
                bool isconnect = false;
                szerrormessage = "";
                string ip = screensendinfo.ScreenInfo.Obj.ip;
                if (GobalData.DWHAND_PORT != null && GobalData.DWHAND_PORT.Count > 0)
                {
                    IEnumerable<KeyValuePair<string, uint>> entityList = GobalData.DWHAND_PORT.Where(T => T.Key == ip);
                    if (entityList != null && entityList.Count() > 0)
                    {
                        List<KeyValuePair<string, uint>> list = entityList.ToList();
                        dwhand = list[0].Value;
                        return dwhand;
                    }
                }
                int port = 7005;
                string user = screensendinfo.ScreenInfo.Obj.user;
                string pwd = screensendinfo.ScreenInfo.Obj.pwd;
                string ddns = screensendinfo.ScreenInfo.Obj.ddns;
                string vipip = "";
                // A static IP is connected directly, unless the screen is in client mode, where
                // the controller has connected to the PC.
                if (screensendinfo.ScreenInfo.Obj.ip_mode == (int)IPType.STATIC_IP && screensendinfo.ScreenInfo.Obj.network_mode != (int)ConnectType.CONNECT_CLIENT)
                {
                    dwhand = OnCreateClient(ip, (uint)port, OnClientClose);
                }
                else
                {
                    if (screensendinfo.ScreenInfo.Obj.network_mode == (int)ConnectType.CONNECT_P2P)
                    {
                        // P2P first resolves the card's virtual IP through LedVan.
                        isconnect = OnP2PModeGetVritualIP(screensendinfo.ScreenInfo.Obj, out vipip);
                        if (!isconnect)
                        {
                            szerrormessage = GobalData.allcatalog.GetString("TCP connection control card failed!");
                            return 0;
                        }
                    }
                    if (screensendinfo.ScreenInfo.Obj.network_mode == (int)ConnectType.CONNECT_CLIENT)
                    {
                        // Client-mode handles come from GobalData.Commsock: by strip_seq_id when
                        // neither seq_id nor barcode is set, otherwise by seq_id and then by
                        // barcode.
                        if (string.IsNullOrEmpty(screensendinfo.ScreenInfo.Obj.seq_id) && string.IsNullOrEmpty(screensendinfo.ScreenInfo.Obj.barcode))
                        {
                            dwhand = OnGetScreenDwhand(screensendinfo.ScreenInfo.Obj.strip_seq_id, GobalData.Commsock);
                        }
                        else
                        {
                            dwhand = OnGetScreenDwhand(screensendinfo.ScreenInfo.Obj.seq_id, GobalData.Commsock);
                            if (dwhand == 0)
                            {
                                dwhand = OnGetScreenDwhand(screensendinfo.ScreenInfo.Obj.barcode, GobalData.Commsock);
                            }
                        }
                    }
                    else if (screensendinfo.ScreenInfo.Obj.network_mode == (int)ConnectType.CONNECT_P2P)
                    {
                        // P2P connects to the virtual IP and stores it as the screen's IP and FTP
                        // IP; the cache entry below still uses the IP read at the start.
                        dwhand = OnCreateClient(vipip, (uint)port, OnClientClose);
                        screensendinfo.ScreenInfo.Obj.ip = vipip;
                        screensendinfo.ScreenInfo.Obj.ftp_ip = vipip;
                    }
                    else if (screensendinfo.ScreenInfo.Obj.network_mode == (int)ConnectType.CONNECT_WAN || screensendinfo.ScreenInfo.Obj.network_mode == (int)ConnectType.CONNECT_UDP)
                    {
                        dwhand = OnCreateClient(ip, (uint)port, OnClientClose);
                    }
                    else if (screensendinfo.ScreenInfo.Obj.network_mode == (int)ConnectType.CONNECT_DDNS)
                    {
                        // DDNS connects by name, with the port as text.
                        dwhand = OnCreateClientByName(ddns, port.ToString(), OnClientClose);
                    }
                }
                if (dwhand == 0)
                {
                    szerrormessage = GobalData.allcatalog.GetString("TCP connection control card failed!");
                    return 0;
                }
                byte[] channelarry = new byte[6];
                // The handle is cached under the IP, so the next call for the same IP returns it
                // without reconnecting.
                GobalData.DWHAND_PORT.Add(ip, dwhand);
                isconnect = true;
                return dwhand;
            }
            catch (Exception ex)
            {
                szerrormessage = ex.Message;
                logger.ErrorFormat("OnTCPLogin >> ERROR>{0:s}", ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// Connects to the screen's controller on its tcp_port and, if isLogin, logs in with the
        /// screen's user and password. serverModeIsUseClientMode forces a direct connection to the
        /// stored IP. The connection rules match OnTCPLogin, but nothing is cached. After a failed
        /// login the handle is destroyed only for WAN, P2P and DDNS screens.
        /// </summary>
        public bool OnTCPAndLogin(ref ScreenSendInfo screensendinfo, ref uint dwhand, ref LedshowCommand.return_type ack, bool isLogin, ref string szerrormessage, bool serverModeIsUseClientMode = false)
        {
            bool isconnect = false;
            try
            {
                int port = screensendinfo.ScreenInfo.Obj.tcp_port;
                string user = screensendinfo.ScreenInfo.Obj.user;
                string pwd = screensendinfo.ScreenInfo.Obj.pwd;
                string ddns = screensendinfo.ScreenInfo.Obj.ddns;
                string vipip = "";
                if (serverModeIsUseClientMode)
                {
                    dwhand = OnCreateClient(screensendinfo.ScreenInfo.Obj.ip, (uint)port, OnClientClose);
                }
                else if (screensendinfo.ScreenInfo.Obj.ip_mode == (int)IPType.STATIC_IP && screensendinfo.ScreenInfo.Obj.network_mode != (int)ConnectType.CONNECT_CLIENT)
                {
                    dwhand = OnCreateClient(screensendinfo.ScreenInfo.Obj.ip, (uint)port, OnClientClose);
                }
                else
                {
                    if (screensendinfo.ScreenInfo.Obj.network_mode == (int)ConnectType.CONNECT_P2P)
                    {
                        isconnect = OnP2PModeGetVritualIP(screensendinfo.ScreenInfo.Obj, out vipip);
                        if (!isconnect)
                        {
                            szerrormessage = GobalData.allcatalog.GetString("TCP connection control card failed!");
                            return false;
                        }
                    }
                    if (screensendinfo.ScreenInfo.Obj.network_mode == (int)ConnectType.CONNECT_CLIENT)
                    {
                        if (string.IsNullOrEmpty(screensendinfo.ScreenInfo.Obj.seq_id) && string.IsNullOrEmpty(screensendinfo.ScreenInfo.Obj.barcode))
                        {
                            dwhand = OnGetScreenDwhand(screensendinfo.ScreenInfo.Obj.strip_seq_id, GobalData.Commsock);
                        }
                        else
                        {
                            dwhand = OnGetScreenDwhand(screensendinfo.ScreenInfo.Obj.seq_id, GobalData.Commsock);
                            if (dwhand == 0)
                            {
                                dwhand = OnGetScreenDwhand(screensendinfo.ScreenInfo.Obj.barcode, GobalData.Commsock);
                            }
                        }
                    }
                    else if (screensendinfo.ScreenInfo.Obj.network_mode == (int)ConnectType.CONNECT_P2P)
                    {
                        dwhand = OnCreateClient(vipip, (uint)port, OnClientClose);
                        screensendinfo.ScreenInfo.Obj.ip = vipip;
                        screensendinfo.ScreenInfo.Obj.ftp_ip = vipip;
                    }
                    else if (screensendinfo.ScreenInfo.Obj.network_mode == (int)ConnectType.CONNECT_WAN || screensendinfo.ScreenInfo.Obj.network_mode == (int)ConnectType.CONNECT_UDP)
                    {
                        dwhand = OnCreateClient(screensendinfo.ScreenInfo.Obj.ip, (uint)port, OnClientClose);
                    }
                    else if (screensendinfo.ScreenInfo.Obj.network_mode == (int)ConnectType.CONNECT_DDNS)
                    {
                        dwhand = OnCreateClientByName(ddns, port.ToString(), OnClientClose);
                    }
                }
                if (dwhand == 0)
                {
                    szerrormessage = GobalData.allcatalog.GetString("TCP connection control card failed!");
                    return false;
                }
                byte[] channelarry = new byte[6];
                // FE FF read as Int16 on a little-endian PC is 0xFFFE (-2); it is passed as the
                // channel together with the two timeout types and 150.
                byte[] temparry = new byte[] { 0xFE, 0xFF };
                Int16 channel = BitConverter.ToInt16(temparry, 0);
                LedNetServerLibAPI.SetDevParam(dwhand, 0, 0, (byte)STP_TIMEOUT_TYPE.STT_TYPE_QUERY, (byte)STP_TIMEOUT_TYPE.STT_TYPE_SELFDEF_SINGLE, channel, 150, channelarry);
                if (isLogin)
                {
                    isconnect = OnUserLogin(dwhand, GobalData.DEFULT_BASE_TIMEOUT_SEC, ref ack, user, pwd, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                    if (!isconnect || ack.r_status != (byte)r_status_ok.R_OK)
                    {
                        // A device-type mismatch gets its own message. In both failure cases only
                        // WAN, P2P and DDNS handles are destroyed, the same modes OnTCPLogout
                        // destroys.
                        if (ack.r_error == (byte)r_error_code.DEVICETYPE_NO_MATCH)
                        {
                            if (screensendinfo.ScreenInfo.Obj.network_mode == (int)ConnectType.CONNECT_WAN || screensendinfo.ScreenInfo.Obj.network_mode == (int)ConnectType.CONNECT_P2P || screensendinfo.ScreenInfo.Obj.network_mode == (int)ConnectType.CONNECT_DDNS)
                            {
                                OnDestroyClient(dwhand);

                            }
                            szerrormessage = GobalData.allcatalog.GetString("Controller model mismatch!");
                            return false;
                        }
                        if (screensendinfo.ScreenInfo.Obj.network_mode == (int)ConnectType.CONNECT_WAN || screensendinfo.ScreenInfo.Obj.network_mode == (int)ConnectType.CONNECT_P2P || screensendinfo.ScreenInfo.Obj.network_mode == (int)ConnectType.CONNECT_DDNS)
                        {
                            OnDestroyClient(dwhand);
                        }
                        szerrormessage = GobalData.allcatalog.GetString("Logining control card failed!");
                        return false;
                    }
                }
                else
                {
                    // Without a login, a non-zero handle counts as connected.
                    isconnect = true;
                }
                return isconnect;
            }
            catch (Exception ex)
            {
                szerrormessage = ex.Message;
                logger.ErrorFormat("OnTCPAndLogin >> ERROR>{0:s}", ex.Message);
                return false;
            }

        }

        /// <summary>
        /// Ends a 2.0 session: optionally logs the user out, then destroys the handle for WAN, P2P
        /// and DDNS screens. A zero handle does nothing, and handles of other modes stay open.
        /// </summary>
        public void OnTCPLogout(ScreenSendInfo screensendinfo, uint dwhand, ref LedshowCommand.return_type ack, bool isUserLogout = true)
        {
            if (dwhand == 0)
            {
                return;
            }
            if (isUserLogout)
            {
                LedNetServerLibAPI.UserLogout(dwhand, GobalData.DEFULT_BASE_TIMEOUT_SEC, ref ack);
            }
            if (screensendinfo.ScreenInfo.Obj.network_mode == (int)ConnectType.CONNECT_WAN || screensendinfo.ScreenInfo.Obj.network_mode == (int)ConnectType.CONNECT_P2P || screensendinfo.ScreenInfo.Obj.network_mode == (int)ConnectType.CONNECT_DDNS)
            {
                OnDestroyClient(dwhand);

            }
        }

        public bool OnUDPLogin(ScreenSendInfo screensendinfo, ref uint broadhand, ref LedshowCommand.return_type ack, bool ballow_uncompatible, ref string szerrormessage)
        {
            bool isconnect = false;
            try
            {
                broadhand = OnInitBroadCast("255.255.255.255", 5007);
                if (broadhand == 0)
                {
                    szerrormessage = GobalData.allcatalog.GetString("UDP broadcast initial failed!");
                    return false;
                }
                byte[] channelarry = new byte[6];
                LedNetServerLibAPI.SetDevParam(broadhand, 0, 0, (byte)STP_TIMEOUT_TYPE.STT_TYPE_QUERY, (byte)STP_TIMEOUT_TYPE.STT_TYPE_SELFDEF_SINGLE, (short)screensendinfo.ScreenInfo.Obj.device_type, 150, channelarry);
                isconnect = OnUserLogin(broadhand, GobalData.DEFULT_BASE_TIMEOUT_SEC, ref ack, screensendinfo.ScreenInfo.Obj.user, screensendinfo.ScreenInfo.Obj.pwd, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                if (!isconnect || ack.r_status != (byte)r_status_ok.R_OK)
                {
                    if (ack.r_error == (byte)r_error_code.DEVICETYPE_NO_MATCH)
                    {
                        szerrormessage = GobalData.allcatalog.GetString("Controller model mismatch!");
                        OnUDPLogout(broadhand);
                        return false;
                    }
                    szerrormessage = GobalData.allcatalog.GetString("Logining control card failed!");
                    OnUDPLogout(broadhand);
                    return false;
                }

                return isconnect;
            }
            catch
            {
                // An exception returns false and leaves szerrormessage unchanged.
                return false;
            }

        }

        /// <summary> UDP退出连接</summary> 
        public void OnUDPLogout(uint broadhand)
        {
            // A zero handle is ignored.
            if (broadhand != 0)
            {
                LedNetServerLibAPI.CloseBroadCast(broadhand);
            }
        }
        #endregion

        #region 工程工具相关

        /// <summary>
        /// Returns a file's length in bytes, or 0 when the file does not exist or the length cannot
        /// be read; the long length is narrowed to int without a range check.
        /// </summary>
        public int OnGetFileSize(string file_name)
        {
            FileInfo fileinfo = new FileInfo(file_name);
            if (!fileinfo.Exists)
            {
                return 0;
            }
            FileStream fs = new FileStream(file_name, FileMode.Open);
            BinaryReader br = new BinaryReader(fs);
            try
            {
                int bytecount = (int)br.BaseStream.Length;
                fs.Close();
                br.Close();
                return bytecount;
            }
            catch
            {
                fs.Close();
                br.Close();
                return 0;
            }

        }

        #endregion

    }
}
