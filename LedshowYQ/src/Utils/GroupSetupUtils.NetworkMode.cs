/*
 * Switches an LED controller's network mode over a UDP broadcast session and reads its controller
 * ID, reporting each stage through the fl callback. OnSetNetWorkMode opens a broadcast handle,
 * logs in with the screen's stored user and password, then queries Client_mode and ControllerID.
 * It sends the client-mode settings, restarts the firmware and waits only when the mode differs or
 * the target mode is 1. Results are written back onto screensendinfo.ScreenInfo.Obj as seq_id and
 * is_binding. OnGetUdpStamp separately fetches a stamp string for a barcode and sequence ID from
 * NetCommSecondGeneration.
 */
using LedshowCommand;
using UIA.Utils;
using LedshowYQ.BrireLix;
using System;
using System.Data;
using System.Threading;
using Alrerel.Xml;
using System.Text;
using System.Collections.Generic;
using XSer;
using Alrerel.Utils;
using LeshowSecondCommand;
using System.Security.Cryptography;

namespace LedshowYQ.Utils
{
    public partial class GroupSetupUtils : ITask
    {
        /// <summary>
        /// Returns false on a broadcast, login, configuration or restart failure, or on any
        /// exception. Each of those paths reports progress 0 through fl, and all but the broadcast
        /// failure log out the handle first. The fl calls carry a progress value that rises 0, 20,
        /// 65, 80, 100 as the steps complete.
        /// </summary>
        private bool OnSetNetWorkMode(ref LedshowYQ.BrireLix.ScreenSendInfo screensendinfo)
        {
            bool bFlag = false;
            string sformat = "{0:s}";
            string message = "";
            string sSetIP = GobalData.allcatalog.GetString("Set screen IP address command");
            string failedSuffix = GobalData.allcatalog.GetString(" failed!");
            string sSuccess = GobalData.allcatalog.GetString(" successed!");
            uint hand = 0;
            LedshowCommand.return_type re = new LedshowCommand.return_type();

            try
            {
                string sErrorMeg = "";
                message = string.Format(sformat, sSetIP + " ......");
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Connection card") + "...", 0, null);

                hand = GobalData.cmdUtils.OnInitBroadCast("255.255.255.255", 5007);
                if (hand == 0)
                {
                    hand = GobalData.cmdUtils.OnInitBroadCast("255.255.255.255", 5007);
                    if (hand == 0)
                    {
                        hand = GobalData.cmdUtils.OnInitBroadCast("255.255.255.255", 5007);
                    }
                    // No handle exists here, so there is nothing to log out before returning.
                    if (hand == 0)
                    {
                        message = string.Format(sformat, GobalData.allcatalog.GetString("UDP broadcast initial failed!"));
                        if (fl != null)
                        {
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 0, null);
                        }
                        return false;
                    }
                }
                if (fl != null)
                {
                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 0, null);
                }

                short device_type = (short)screensendinfo.ScreenInfo.Obj.device_type;


                byte[] ip = new byte[6];

                LedNetServerLibAPI.SetDevParam(hand, 0, 0, 5, 2, device_type, 150, ip);

                bool needchangemode = false;
                // Both the call result and re.r_status must indicate success; a true return with a
                // nonzero status is still treated as a login failure.
                bFlag = GobalData.cmdUtils.OnUserLogin(hand, GobalData.DEFULT_TIMEOUT_SEC, ref re,
                    screensendinfo.ScreenInfo.Obj.user, screensendinfo.ScreenInfo.Obj.pwd, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);

                if (!bFlag || re.r_status != 0L)
                {
                    // Error code 17 is reported as a model mismatch and every other login error as
                    // a generic failure; both paths log out before returning false.
                    if (re.r_error == 17L)//机型不匹配
                    {
                        message = string.Format(sformat, GobalData.allcatalog.GetString("Controller model mismatch!"));
                        sErrorMeg = message;
                        if (fl != null)
                        {
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 0, null);
                        }
                        GobalData.cmdUtils.OnUDPLogout(hand);
                        return false;
                    }
                    else
                    {
                        message = string.Format(sformat, GobalData.allcatalog.GetString("Logining control card failed!"));
                        sErrorMeg = message;
                        if (fl != null)
                        {
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 0, null);
                        }
                        GobalData.cmdUtils.OnUDPLogout(hand);


                        return false;
                    }
                }

                LedNetPropertyInfo proper = new LedNetPropertyInfo();
                // The controller's current mode comes back as a string and is compared with the
                // target mode's ToString form. For example, a reported "0" against a target of 1
                // sets needchangemode.
                GobalData.cmdUtils.OnConfQueryProperty(hand, GobalData.DEFULT_TIMEOUT_SEC, ref re, "Client_mode", out proper, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                if (proper.propertyVal != screensendinfo.ScreenInfo.Obj.network_mode.ToString())
                {
                    needchangemode = true;
                }



                message = string.Format(sformat, sSetIP) + "......";
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier,
                                         screensendinfo.ScreenInfo.Obj.ip,
                                         message,
                                         20, null);

                byte[] newip = { 0xFF, 0xFF };
                short newnum = BitConverter.ToInt16(newip, 0);
                message = GobalData.allcatalog.GetString("Switching control card for IP mode") + "......";
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier,
                                 screensendinfo.ScreenInfo.Obj.ip,
                                 message,
                                 65, null);

                string user = screensendinfo.ScreenInfo.Obj.user;
                string pwd = screensendinfo.ScreenInfo.Obj.pwd;

                GobalData.cmdUtils.OnConfQueryProperty(hand, GobalData.DEFULT_TIMEOUT_SEC, ref re, "ControllerID", out proper, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                // NUL padding is stripped first, so a property made only of NULs becomes empty and
                // clears seq_id. Any other value is stored upper-cased, so "ab12" becomes "AB12".
                proper.propertyVal = proper.propertyVal.Replace("\0", "");
                if (proper.propertyVal.Contains("\0") || string.IsNullOrEmpty(proper.propertyVal))
                {
                    screensendinfo.ScreenInfo.Obj.seq_id = "";
                }
                else
                {
                    screensendinfo.ScreenInfo.Obj.seq_id = proper.propertyVal.ToUpper();
                }

                // A target mode of 1 is always re-sent even when the controller already reports
                // it. With reported "0" and target 0 this block is skipped, and the controller is
                // neither reconfigured nor restarted.
                if (needchangemode || screensendinfo.ScreenInfo.Obj.network_mode == 1)
                {
                    bFlag = GobalData.cmdUtils.OnNetworkEnableClientMode(hand, GobalData.DEFULT_TIMEOUT_SEC, ref re,
                    (byte)screensendinfo.ScreenInfo.Obj.network_mode,
                    screensendinfo.ScreenInfo.Obj.server_ip,
                    (ushort)screensendinfo.ScreenInfo.Obj.server_port,
                    screensendinfo.ScreenInfo.Obj.user,
                     (ushort)screensendinfo.ScreenInfo.Obj.heartbeat_interval,
                    
                     screensendinfo.ScreenInfo.Obj.network_id,
                    GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                    if (!bFlag || re.r_status != 0L)
                    {
                        message = string.Format(sformat, sSetIP + failedSuffix);
                        GobalData.cmdUtils.OnUDPLogout(hand);
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier,
                                         screensendinfo.ScreenInfo.Obj.ip,
                                         message,
                                         0, null);

                        // A nonzero r_status counts as a failure even when the call itself
                        // returned true.
                        return false;
                    }

                    // The firmware is restarted so the controller takes up the new mode; a failure
                    // here reports the same failure message as a failed configuration.
                    bFlag = GobalData.cmdUtils.OnAppRestart(hand, GobalData.DEFULT_TIMEOUT_SEC, ref re,
                     0,
                     GobalData.NACKResendCount, GobalData.NACKResendWaitTime);

                    if (!bFlag || re.r_status != 0L)
                    {
                        message = string.Format(sformat, sSetIP + failedSuffix);
                        GobalData.cmdUtils.OnUDPLogout(hand);
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier,
                                         screensendinfo.ScreenInfo.Obj.ip,
                                         message,
                                         0, null);

                        return false;
                    }

                    message = string.Format(GobalData.allcatalog.GetString("Restarting controller firmware (at least {0} seconds) ......"), GobalData.DEFULT_APP_RESET);
                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier,
                                     screensendinfo.ScreenInfo.Obj.ip,
                                     message,
                                     80, null);

                    // Blocks the calling thread for DEFULT_APP_RESET seconds; a value of 10 sleeps
                    // 10000 ms before success is reported.
                    Thread.Sleep(GobalData.DEFULT_APP_RESET * 1000);
                }

                message = sSetIP + sSuccess;
                // Marks the screen as bound once either path reaches this point.
                screensendinfo.ScreenInfo.Obj.is_binding = 1;
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier,
                                 screensendinfo.ScreenInfo.Obj.ip,
                                 message,
                                 100, null);
                // The DWHAND_PORT entry for this IP is removed and the handle logged out only when
                // no mode change was needed. After a mode change and restart, both are left as
                // they are.
                if (!needchangemode)
                {
                    GobalData.DWHAND_PORT.Remove(screensendinfo.ScreenInfo.Obj.ip);
                    GobalData.cmdUtils.OnUDPLogout(hand);
                }

                // When the mode block was skipped, bFlag still holds the successful login result.
                // Otherwise it holds the OnAppRestart result, which was already checked.
                return bFlag;
            }
            catch (Exception exception)
            {

                message = string.Format(sformat, sSetIP + failedSuffix + exception.Message);


                bFlag = false;
                // Keeps the raw exception text in ErrorMeg, while the reported message prefixes it
                // with the failed-command text.
                ErrorMeg = exception.Message;
                GobalData.cmdUtils.OnUDPLogout(hand);

                fl(screensendinfo.ScreenInfo.Obj.unique_identifier,
                                  screensendinfo.ScreenInfo.Obj.ip,
                                 message,
                                 0, null);
            }
            // Reached only after an exception, where bFlag was set to false.
            return bFlag;
        }


        /// <summary>
        /// Returns true with the stamp in code only when the native call fills the buffer with a
        /// non-empty string. An empty result or any exception returns false and leaves code as "".
        /// </summary>
        public bool OnGetUdpStamp(string barcode, string seqId, out string code, bool isComm = false)
        {
            code = "";
            try
            {
                // The native call writes into this fixed 256-byte buffer, so the result is bounded
                // by its size and the unused bytes stay zero.
                byte[] result = new byte[256];
                NetCommSecondGeneration.get_udp_stamp(barcode, seqId, result, isComm ? 1 : 0);
                // The buffer is decoded with the system default encoding, and the zero padding is
                // then removed so that an untouched buffer reads as empty.
                string ss = System.Text.Encoding.Default.GetString(result);
                ss = ss.Replace("\0", "");
                if (string.IsNullOrEmpty(ss))
                {
                    return false;
                }
                else
                {
                    code = ss;
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
