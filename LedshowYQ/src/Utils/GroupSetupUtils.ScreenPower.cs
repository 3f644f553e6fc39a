/*
 * Switches one controller's screen on or off and reports each stage through fl, keyed by the
 * screen's identifier and IP. The protocol version stored on the screen picks one of two paths.
 * The second-generation path resolves the main card's IP and port, probes the card with
 * get_barcode, then logs in, sends the command and logs out. The first-generation path goes
 * through GobalData.cmdUtils: TCP login, forced switch, then logout. Early failures are reported
 * at progress 0, while the final result of the command exchange is reported at progress 100, and
 * exceptions are caught and kept in ErrorMeg.
 */
using System;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using UIA.Utils;
using LedshowYQ.BrireLix;
using GNU.Gettext;
using LedshowCommand;
using Ledshow.Controller;

namespace LedshowYQ.Utils
{
    public partial class GroupSetupUtils : ITask
    {
        /// <summary>
        /// screenStatus 0x00 selects the turn-off messages and any other value selects the turn-on
        /// messages; the byte itself is passed unchanged to the controller call. The result is true
        /// only when the command call reports success.
        /// </summary>
        public bool OnScreenTurnOnOff(ScreenSendInfo screensendinfo, byte screenStatus)
        {
            bool succeeded = false;
            string strTemp = "";
            // Every message shown through fl gets a trailing CRLF via this format.
            string strformat = "{0}\r\n";
            try
            {

                #region 发送开关屏命令
                // These three locals are filled by reference only on the first-generation path.
                uint _tcpHandle = 0;
                LedshowCommand.return_type tReturn = new LedshowCommand.return_type();
                string retmsg = "";

                this.fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Connection card") + "...", 0, null);
                if ((int)Protocol_G2.Protocol_Second == screensendinfo.ScreenInfo.Obj.potocol_version)       //第二代通讯协议
                {
                    string ComIp = "";
                    int ComPort = 0;
                    // On failure ComPort carries a status code instead of a port; -40 is the case
                    // reported as several controllers being detected on the LAN while direct
                    // linking.
                    succeeded = FormPublicMethod.OnGetMainIPPort(screensendinfo.ScreenInfo, out ComIp, out ComPort, false, false, false);
                    if (succeeded == false)
                    {
                        //获取主卡IP和端口失败
                        if (-40 == ComPort)
                        {
                            this.fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"), 0, null);
                            return false;
                        }
                        else
                        {
                            this.fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString(" failed!"), 0, null);
                            return false;
                        }
                    }

                    // The get_barcode call acts as a credential check before login: return code
                    // 0x16 is treated as a wrong password and any other non-zero code aborts.
                    byte[] barcodeBuffer = new byte[LCDW_MIN];            //128
                    // The password is GobalData.communicationPwd when it is set, otherwise the
                    // configured SecondLoginPwd; net_login below makes the same choice.
                    int retValue = LeshowSecondCommand.NetCommSecondGeneration.get_barcode(Encoding.ASCII.GetBytes(ComIp), (ushort)ComPort,
                                                        GobalData.AppSoftConfigInfo.SecondLoginUser,
                                                        string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd,
                                                        barcodeBuffer);
                    if (retValue == 0x16)
                    {
                        screensendinfo.ScreenInfo.Obj.van_user = "pwd";
                        this.fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Password is error!"), 0, null);
                        return false;
                    }
                    else if (retValue != 0)
                    {
                        // The turn-off failure text is used here whatever screenStatus is.
                        this.fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, string.Format(strformat, GobalData.allcatalog.GetString("Turn off the screen failed!")), 0, null);
                        return false;
                    }

                    // The last argument is 2 for device_type 0x2658 and 0 for any other device
                    // type. A zero handle means the login failed.
                    IntPtr hTcpHandle = LeshowSecondCommand.NetCommSecondGeneration.net_login(Encoding.ASCII.GetBytes(ComIp),
                                              (ushort)ComPort,
                                              GobalData.AppSoftConfigInfo.SecondLoginUser,
                                              string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd,
                                              screensendinfo.ScreenInfo.Obj.device_type == 0x2658 ? 2 : 0);
                    if (hTcpHandle == IntPtr.Zero)
                    {
                        this.fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("TCP connection control card failed!"), 0, null);
                        return false;
                    }
                    int ret = LeshowSecondCommand.NetCommSecondGeneration.set_screen_turnonoff_dwhand(hTcpHandle, screenStatus);
                    // The logout comes before ret is checked, so the handle is released whether
                    // the command succeeded or not.
                    LeshowSecondCommand.NetCommSecondGeneration.net_logout(hTcpHandle);

                    // A failed command does not return early here; it falls through so the failure
                    // text is reported at progress 100 at the end of the region.
                    if (ret != 0x0)   //失败
                    {
                        succeeded = false;
                        if (screenStatus == 0x00)
                        {
                            strTemp = string.Format(strformat, GobalData.allcatalog.GetString("Turn off the screen failed!"));
                        }
                        else
                        {
                            strTemp = string.Format(strformat, GobalData.allcatalog.GetString("Turn on the screen failed!"));
                        }
                    }
                    else                                             //成功
                    {
                        succeeded = true;
                        if (screenStatus == 0x00)
                        {
                            strTemp = string.Format(strformat, GobalData.allcatalog.GetString("Turn off the screen success!"));
                        }
                        else
                        {
                            strTemp = string.Format(strformat, GobalData.allcatalog.GetString("Turn on the screen success!"));
                        }
                    }
                }
                else//第一代通讯协议
                {
                    // OnTCPAndLogin fills the handle, tReturn and retmsg. The call's result and
                    // tReturn.r_status must both show success, and on failure retmsg is shown as
                    // is, without a logout call.
                    succeeded = GobalData.cmdUtils.OnTCPAndLogin(ref screensendinfo, ref _tcpHandle, ref tReturn, true, ref retmsg, false);
                    if (succeeded == false || tReturn.r_status != 0)
                    {
                        strTemp = string.Format(strformat, retmsg);
                        this.fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, strTemp, 0, null);
                        return false;
                    }

                    // The command uses the global default timeout and the global NACK resend count
                    // and wait time.
                    succeeded = GobalData.cmdUtils.OnForceSwitchScreen(_tcpHandle, GobalData.DEFULT_TIMEOUT_SEC, ref tReturn, screenStatus, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);

                    if (succeeded == false || tReturn.r_status != 0)        //失败
                    {
                        if (screenStatus == 0x00)
                        {
                            strTemp = string.Format(strformat, GobalData.allcatalog.GetString("Turn off the screen failed!"));
                        }
                        else
                        {
                            strTemp = string.Format(strformat, GobalData.allcatalog.GetString("Turn on the screen failed!"));
                        }
                        this.fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, strTemp, 0, null);
                        // The session is closed before returning so the failure path also releases
                        // the handle.
                        GobalData.cmdUtils.OnTCPLogout(screensendinfo, _tcpHandle, ref tReturn, true);
                        return false;
                    }
                    GobalData.cmdUtils.OnTCPLogout(screensendinfo, _tcpHandle, ref tReturn, true);
                    if (screenStatus == 0x00)
                    {
                        strTemp = string.Format(strformat, GobalData.allcatalog.GetString("Turn off the screen success!"));
                    }
                    else
                    {
                        strTemp = string.Format(strformat, GobalData.allcatalog.GetString("Turn on the screen success!"));
                    }
                }
                // This line is reached by both second-generation outcomes and by first-generation
                // success.
                this.fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, strTemp, 100, null);

                #endregion
            }
            catch (Exception e)
            {
                // Any exception, including one from the native calls, ends here. Its message is
                // stored in ErrorMeg and the turn-off failure text is shown whatever screenStatus
                // is.
                succeeded = false;
                this.ErrorMeg = e.Message;
                strTemp = string.Format(strformat, GobalData.allcatalog.GetString("Turn off the screen failed!"));//关屏失败
                this.fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, strTemp, 0, null);
            }
            return succeeded;
        }
    }
}
