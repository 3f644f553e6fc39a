/*
 * Runs three commands against LED controller cards and a progress poll for uploads: it cancels an
 * insert program, reads a screen's MAC address and writes a new one. Each command branches on the
 * screen's protocol version. Second-generation screens go through NetCommSecondGeneration calls,
 * after first resolving the main IP and port or installing a signed UDP stamp. Other screens go
 * through GobalData.cmdUtils or LedNetServerLibAPI: log in, send the command, log out. Each step's
 * status text and percentage are passed to fl, and every method catches exceptions itself, ending
 * with false or, for the poll, a log entry.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using log4net;
using LedshowCommand;
using LedshowYQ.ftp;
using LedshowYQ.BrireLix;
using LeshowSecondCommand;
using UIA.Utils;
using Alrerel.Xml;
using Ledshow.Controller;

namespace LedshowYQ.Utils
{
    public partial class GroupSetupUtils : ITask
    {
        //停插播
        /// <summary>
        /// 停插播
        /// </summary>
        /// <param name="screensendinfo"></param>
        /// <returns></returns>
        public bool OnCancelPlayInsertProgram(ScreenSendInfo screensendinfo)
        {

            string stateInfo = "";
            // Info is later joined with the localized suffix, e.g. "Cancel Insert Program" + "
            // failed!", to form the final status text.
            string Info = GobalData.allcatalog.GetString("Cancel Insert Program");
            string infoErr = GobalData.allcatalog.GetString(" failed!");
            string infoSuc = GobalData.allcatalog.GetString(" successed!");

            try
            {
                // Only second-generation screens get a command here. For any other protocol
                // version the try block does nothing, and execution falls through to the success
                // report with 100.
                if (screensendinfo.ScreenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    string mainip;
                    int mainport;

                    // When resolving fails, mainport carries the reason: -40 selects the
                    // multiple-controllers message, and any other value gets the generic failure
                    // suffix.
                    bool ret = FormPublicMethod.OnGetMainIPPort(screensendinfo.ScreenInfo, out mainip, out mainport, false, false, false);

                    if (!ret)
                    {
                        if (mainport == -40)
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"), 0, null);
                        else
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, infoErr, 0, null);
                        return false;
                    }

                    byte[] barcodeBuffer = new byte[LCDW_MIN];
                    int rr = -1;
                    // get_barcode runs before login as a connection and password check. A
                    // non-empty GobalData.communicationPwd overrides the configured
                    // SecondLoginPwd, and the same choice is repeated for net_login below.
                    rr = NetCommSecondGeneration.get_barcode(Encoding.ASCII.GetBytes(mainip), (ushort)mainport, GobalData.AppSoftConfigInfo.SecondLoginUser, (string.IsNullOrEmpty(GobalData.communicationPwd)) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, barcodeBuffer);
                    // Result 22 is treated as a wrong password, so the screen is marked with "pwd"
                    // in van_user before returning false. Any other non-zero result falls to the
                    // generic connection failure below.
                    if (rr == 22)
                    {
                        screensendinfo.ScreenInfo.Obj.van_user = "pwd";
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Password is error!"), 0, null);
                        return false;
                    }

                    if (rr != 0)
                    {
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("TCP connection control card failed!"), 0, null);
                        return false;
                    }

                    // The last argument is 2 when device_type is 9816 and 0 otherwise. IntPtr.Zero
                    // means no session was opened.
                    IntPtr sockid = NetCommSecondGeneration.net_login(Encoding.ASCII.GetBytes(mainip), (ushort)mainport, GobalData.AppSoftConfigInfo.SecondLoginUser, (string.IsNullOrEmpty(GobalData.communicationPwd)) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd,
                        screensendinfo.ScreenInfo.Obj.device_type == 9816 ? 2 : 0
                        );
                    if (sockid == System.IntPtr.Zero)
                    {
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("TCP connection control card failed!"), 0, null);
                        return false;
                    }

                    int ret1 = NetCommSecondGeneration.stop_play_insert_list_dwhand(sockid);
                    // Logout runs before ret1 is inspected, so the session is closed whether the
                    // stop command succeeded or not.
                    NetCommSecondGeneration.net_logout(sockid);

                    if (ret1 != 0)
                    {
                        stateInfo = Info + infoErr;
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, stateInfo, 0, null);
                        return false;
                    }
                }

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnPlayInsertProgram >> ERROR>{0:s}", ex.Message);
                stateInfo = Info + infoErr;
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, stateInfo, 0, null);
                return false;
            }

            // Reached on a successful stop, and also for non-second-generation screens.
            stateInfo = Info + infoSuc;
            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, stateInfo, 100, null);

            return true;
        }

        //进度更新
        /// <summary>
        /// 进度更新
        /// </summary>
        /// <param name="utils"></param>
        private void OnQueryRate(object utils)
        {
            try
            {
                // Cancellation is checked first, so a cancelled worker gets one status with empty
                // identifier and IP, and no counters are read.
                if (GobalData.MainForm.bgWorker.CancellationPending)
                {
                    fl("", "", GobalData.allcatalog.GetString("User cancel operation"), 0, null);
                    return;
                }

                if (utils is ProgramUploads)
                {
                    ProgramUploads program_send = (ProgramUploads)utils;
                    // The counters are written by ref into members of this class that persist
                    // between polls. The ProgramUploads2 branch reuses rate, remainsec, taskCount
                    // and completeCount, but writes total and cur instead of oneTotal and onecur.
                    program_send.FTPComm.OnGetRate(ref oneTotal, ref onecur, ref rate, ref remainsec, ref taskCount, ref completeCount);

                    // Progress counts finished tasks and is scaled to 90 with a floor of 9. For
                    // example, 3 of 10 tasks gives 27, and 0 of 10 gives 0, which is raised to 9.
                    double percent = (completeCount / (double)taskCount) * 90;
                    if (percent < 9)
                        percent = 9;

                    logger.InfoFormat("taskCount:{0:s}>> completeCount:{1:s}>> rate:{2:s}>> remainsec:{3:s}>> process:{4:s}", taskCount + "", completeCount + "", rate + "", remainsec + "", percent + "");
                    // The shown count is the remaining number of tasks (taskCount -
                    // completeCount). remainsec is divided by 1000 before formatting, which the
                    // other branch does not do.
                    fl(program_send.ScreenNode.Obj.unique_identifier, program_send.ScreenNode.Obj.ip, GobalData.allcatalog.GetString("upload file to the control card...") + " (" + (taskCount - completeCount) + "/ " + taskCount + ") | " + rate + "KB/S | " + FormPublicMethod.OnFormatLongToTimeStr(remainsec / 1000), (int)percent, null);

                }
                else if (utils is ProgramUploads2)
                {
                    ProgramUploads2 program_send = (ProgramUploads2)utils;
                    NetCommSecondGeneration.query_rate(program_send.PlayList, ref total, ref cur, ref rate, ref remainsec, ref taskCount, ref completeCount);

                    // A full report needs both tasks and a non-zero rate. With tasks but no rate
                    // yet, a fixed 5 is shown. With no tasks, nothing is reported.
                    if (taskCount > 0 && rate > 0)
                    {
                        // Progress here comes from transferred amount, not finished tasks, with a
                        // floor of 5. For example, cur 30 of total 120 gives 25, and cur 2 of 120
                        // gives 1.67, which is raised to 5.
                        double percent = (cur / (double)total) * 100;
                        if (percent < 5)
                            percent = 5;

                        logger.InfoFormat("taskCount:{0:s}>> completeCount:{1:s}>> rate:{2:s}>> remainsec:{3:s}>> process:{4:s} >> cur:{5:s}", taskCount + "", completeCount + "", rate + "", remainsec + "", percent + "", cur + "");
                        // rate >> 10 divides by 1024, so 204800 shows as 200 KB/S. Here the shown
                        // count is tasks completed, and remainsec is formatted unchanged.
                        fl(program_send.ScreenNode.Obj.unique_identifier, program_send.ScreenNode.Obj.ip, GobalData.allcatalog.GetString("upload file to the control card...") + " (" + (completeCount) + "/ " + taskCount + ") | " + (rate >> 10) + "KB/S | " + FormPublicMethod.OnFormatLongToTimeStr(remainsec), (int)percent, null);
                    }
                    else if (taskCount > 0)
                    {
                        logger.InfoFormat("taskCount:{0:s}>> completeCount:{1:s}>> rate:{2:s}>> remainsec:{3:s}>> process:{4:s} >> cur:{5:s}", taskCount + "", completeCount + "", rate + "", remainsec + "", "5", cur + "");
                        fl(program_send.ScreenNode.Obj.unique_identifier, program_send.ScreenNode.Obj.ip, GobalData.allcatalog.GetString("upload file to the control card..."), 5, null);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only logged, so a failed poll returns normally and reports
                // nothing.
                logger.ErrorFormat("OnQueryRate >> ERROR>{0:s}", ex.Message);
            }
        }

        //检查屏的mac地址，用于检测是否相同
        /// <summary>
        /// 检查屏的mac地址，用于检测是否相同
        /// </summary>
        /// <param name="screensendinfo"></param>
        /// <returns></returns>
        public bool OnCheckScreenMACInfo(ScreenSendInfo screensendinfo)
        {
            bool ret = false;
            string formatTip = "{0}\r\n";
            string stateInfo = "";
            string Info = GobalData.allcatalog.GetString("Check the screen MAC information command");

            string infoErr = GobalData.allcatalog.GetString(" failed!");
            string infoSuc = GobalData.allcatalog.GetString(" successed!");

            ScreenType scr = screensendinfo.ScreenInfo.Obj;
            uint CtrlHandle = 0;
            return_type retT = new return_type();

            string newmac = "";

            try
            {
                String lastIP = "";
                // An empty status at 0 is sent before any network work starts.
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, stateInfo, 0, null);


                if (screensendinfo.ScreenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    String mainIp;
                    int mainPort;

                    // Same main IP and port resolution as the cancel command, where -40 means
                    // several controllers answered on the LAN.
                    ret = FormPublicMethod.OnGetMainIPPort(screensendinfo.ScreenInfo, out mainIp, out mainPort, false, false, false);
                    if (!ret)
                    {
                        if (mainPort == -40)
                            fl( screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"), 0, null);
                        else
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, " failed!", 0, null);
                        return false;
                    }
                    string stamp = "";
                    // A stamp is built from the screen's barcode and seq_id, signed with the
                    // configured certificate path and password, and installed with set_udp_stamp
                    // before the MAC query is sent.
                    OnGetUdpStamp(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, out stamp, true);
                    string pathSign;
                    string stampSign;
                    FormPublicMethod.OnSign(screensendinfo.ScreenInfo.Obj.unique_identifier, stamp, GobalData.AppSoftConfigInfo.CommunicationCeritificatePath, GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd, out pathSign, out stampSign);
                    NetCommSecondGeneration.set_udp_stamp(pathSign, stampSign);
                    // The 128-byte buffer is decoded as UTF-16, so it holds at most 64 characters.
                    byte[] buf = new byte[128];
                    int ret1 = NetCommSecondGeneration.get_screen_mac(System.Text.Encoding.ASCII.GetBytes(mainIp), (ushort)mainPort, GobalData.AppSoftConfigInfo.SecondLoginUser, GobalData.AppSoftConfigInfo.SecondLoginPwd, buf);

                    if (ret1 != 0)
                    {
                        ret = false;
                        stateInfo = Info + infoErr;
                    }
                    else
                    {
                        ret = true;
                        string s = Encoding.Unicode.GetString(buf);
                        // The text is cut at the first '\0', so a buffer holding "X\0\0..." yields
                        // "X" and the unused zero bytes are dropped.
                        newmac = s.Split('\0')[0];
                        newmac = newmac.Replace("&#x0;", "");   //LED控制卡固件数据不全，填补信息错误
                        newmac = newmac.Replace("쳌", "");   //LED控制卡固件数据不全，填补信息错误

                        // The cleaned MAC is stored on the screen object and, on success, is also
                        // handed to fl as its last argument at the final report.
                        screensendinfo.ScreenInfo.Obj.mac = newmac;
                        stateInfo = Info + infoSuc;
                    }
                }
                else
                {
                    // For first-generation screens, a failed login leaves its status text in
                    // lastIP, and that text is reported as is.
                    ret = GobalData.cmdUtils.OnTCPAndLogin(ref screensendinfo, ref CtrlHandle, ref retT, true, ref lastIP, false);
                    if (!ret || retT.r_status != 0)
                    {
                        stateInfo = lastIP;
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, stateInfo, 0, null);
                        return false;
                    }


                    LedNetPropertyInfo info = new LedNetPropertyInfo();
                    // The "MAC" property is read with the global NACK resend count and wait time,
                    // and its value arrives in info.propertyVal.
                    ret = GobalData.cmdUtils.OnConfQueryProperty(CtrlHandle, GobalData.DEFULT_TIMEOUT_SEC, ref retT, "MAC", out info, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                    if (!ret || retT.r_status != 0)
                    {
                        stateInfo = String.Format(formatTip, Info + infoErr);

                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, stateInfo, 0, null);

                        // Logout happens on this failure path and after a successful read, so no
                        // session is left open by a normal return.
                        GobalData.cmdUtils.OnTCPLogout(screensendinfo, CtrlHandle, ref retT, true);

                        return ret;
                    }
                    newmac = info.propertyVal;
                    screensendinfo.ScreenInfo.Obj.mac = newmac;

                    GobalData.cmdUtils.OnTCPLogout(screensendinfo, CtrlHandle, ref retT, true);

                    stateInfo = Info + infoSuc;
                }
                // Both protocol branches end here: success reports 100 together with the MAC, and
                // failure reports 0 with no result string.
                if (ret)
                {
                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, stateInfo, 100, newmac);
                }
                else
                {
                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, stateInfo, 0, null);

                }
            }
            catch (Exception ex)
            {
                stateInfo = String.Format(formatTip, Info + infoErr + ex.Message);

                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, stateInfo, 0, null);

                ret = false;
                ErrorMeg = ex.Message;
                // The catch logs out with whatever handle CtrlHandle holds at that moment, which
                // is 0 if login never happened.
                GobalData.cmdUtils.OnTCPLogout(screensendinfo, CtrlHandle, ref retT, true);
            }

            return ret;
        }

        //设置screen的mac
        /// <summary>
        /// 设置screen的mac
        /// </summary>
        /// <param name="screensendinfo"></param>
        /// <param name="mac_info"></param>
        /// <param name="mac"></param>
        /// <returns></returns>
        public bool OnSetScreenMAC(ScreenSendInfo screensendinfo, byte[] mac_info, string mac = "")
        {
            bool ret = false;
            string ip = screensendinfo.ScreenInfo.Obj.ip;
            if (screensendinfo.ScreenInfo.Obj.wifi_connection == 1)
            {
                ip = screensendinfo.ScreenInfo.Obj.wifi_ip;
            }
            else if (screensendinfo.ScreenInfo.Obj.wifi_connection == 2)
            {
                ip = screensendinfo.ScreenInfo.Obj.ap_wifi_ip;
            }
            string formatTip = "{0}\r\n";
            string stateInfo = "";
            string Info = GobalData.allcatalog.GetString("Send command to set the screen MAC information");

            string infoErr = GobalData.allcatalog.GetString(" failed!");
            string infoSuc = GobalData.allcatalog.GetString(" successed!");

            ScreenType scr = screensendinfo.ScreenInfo.Obj;
            uint CtrlHandle = 0;
            return_type retT = new return_type();

            try
            {
                String lastIP = "";
                // A "......" status at 0 is sent first. Second-generation screens take the textual
                // mac, and other screens take the raw mac_info bytes, so callers must fill the
                // form that matches the screen's protocol.
                stateInfo = String.Format(formatTip, Info + " ......");

                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, stateInfo, 0, null);

                if (screensendinfo.ScreenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    string stamp = "";
                    OnGetUdpStamp(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, out  stamp, true);
                    string pathSign;
                    string stampSign;
                    FormPublicMethod.OnSign(screensendinfo.ScreenInfo.Obj.unique_identifier, stamp, GobalData.AppSoftConfigInfo.CommunicationCeritificatePath, GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd, out pathSign, out stampSign);
                    NetCommSecondGeneration.set_udp_stamp(pathSign, stampSign);
                    int waitsec = 0;
                    int rebootsec = 0;
                    // The MAC is addressed by barcode and seq_id rather than by IP. waitsec and
                    // rebootsec are filled by the call.
                    int ret1 = NetCommSecondGeneration.set_screen_mac(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, mac, ref waitsec, ref rebootsec);
                    if (ret1 != 0)
                    {
                        ret = false;
                        stateInfo = Info + infoErr;
                    }
                    else
                    {
                        // When the controller asks for a wait, 80 is reported and the thread
                        // blocks for that many seconds, e.g. waitsec 15 sleeps 15000 ms. The ARP
                        // clearing and a new second-generation search happen only after that,
                        // followed by a 500 ms pause.
                        if (waitsec > 0)
                        {
                            stateInfo = String.Format(GobalData.allcatalog.GetString("Restarting controller firmware (at least {0} seconds) ......"), waitsec);
                            fl( screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, stateInfo, 80, null);
                            Thread.Sleep(waitsec * 1000);

                        }
                        ret = true;
                        stateInfo = Info + infoSuc;
                        ClearARP.ArpDelete();
                        int couter = GobalData.cmdUtils.OnSearchClientModeAndBoardListSecond(true);
                        Thread.Sleep(500);
                    }
                }
                else
                {

                    int couter = 0;

                    // The broadcast search results are copied from GobalData.UDPSearchData into a
                    // 38912-byte managed buffer. Entry i is then read from offset i *
                    // sizeof(BroadCast), so only entries that fit inside that buffer can be
                    // decoded.
                    byte[] data = new byte[38912];
                    LedNetServerLibAPI.Broad_GetCardList(GobalData.DEFULT_BROADCAST_TIMEOUT_SEC, GobalData.UDPSearchData, ref couter);

                    IList<BroadCast> lstBroadCast = new List<BroadCast>();
                    Marshal.Copy(GobalData.UDPSearchData, data, 0, data.Length);
                    // One unmanaged block the size of a single BroadCast is reused for every entry
                    // and freed after the loop.
                    IntPtr pReadConfRtListTemp = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(BroadCast)));

                    for (int i = 0; i < couter; i++)
                    {
                        Marshal.Copy(data, Marshal.SizeOf(typeof(BroadCast)) * i, pReadConfRtListTemp, Marshal.SizeOf(typeof(BroadCast)));
                        BroadCast b = (BroadCast)Marshal.PtrToStructure(pReadConfRtListTemp, typeof(BroadCast));
                        String pid = UtiltsHelper.ToHexString(b.PID);

                        // Entries with an empty PID are skipped, and so are entries whose PID hex
                        // string is already listed. For example, PIDs A, A, B leave two distinct
                        // controllers.
                        if (String.IsNullOrEmpty(pid)) { continue; }

                        var boradlist = lstBroadCast.Where(v => UtiltsHelper.ToHexString(v.PID) == pid);

                        if (boradlist != null && boradlist.Count() > 0) { continue; }
                        lstBroadCast.Add(b);
                    }
                    Marshal.FreeHGlobal(pReadConfRtListTemp);

                    // More than one distinct controller stops the command before login, and "99"
                    // is passed as the last argument to fl.
                    if (lstBroadCast.Count > 1)
                    {
                        GobalData.cmdUtils.OnTCPLogout(screensendinfo, CtrlHandle, ref retT, true);
                        stateInfo = GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!");
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, stateInfo, 0, "99");
                        return false;
                    }

                    // UDP login is used for first-generation screens. On failure, lastIP holds the
                    // status text that is reported.
                    ret = GobalData.cmdUtils.OnUDPLogin(screensendinfo, ref CtrlHandle, ref retT, true, ref lastIP);

                    if (!ret || retT.r_status != 0)
                    {
                        stateInfo = lastIP;
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, stateInfo, 0, null);
                        return false;
                    }

                    // The raw mac_info bytes are written in one call, and a false result or a
                    // non-zero r_status logs out and reports failure.
                    ret = LedNetServerLibAPI.Network_SetMacAddress(CtrlHandle, GobalData.DEFULT_TIMEOUT_SEC, ref retT, mac_info);
                    if (!ret || retT.r_status != 0)
                    {
                        stateInfo = String.Format(formatTip, Info + infoErr);

                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, stateInfo, 0, null);

                        GobalData.cmdUtils.OnUDPLogout(CtrlHandle);

                        return ret;
                    }



                    // After the MAC is written, an application restart is sent. If the restart
                    // fails, the method logs out and returns false with the same set-failure text.
                    ret = GobalData.cmdUtils.OnAppRestart(CtrlHandle, GobalData.DEFULT_TIMEOUT_SEC, ref retT, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                    if (!ret || retT.r_status != 0)
                    {
                        stateInfo = String.Format(formatTip, Info + infoErr);

                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, stateInfo, 0, null);

                        GobalData.cmdUtils.OnUDPLogout(CtrlHandle);

                        return false;
                    }
                    // The restart message is shown at 0, then ARP entries are cleared, a
                    // first-generation board search runs, and the method blocks for
                    // DEFULT_APP_RESET seconds before reporting.
                    stateInfo = String.Format(GobalData.allcatalog.GetString("Restarting controller firmware (at least {0} seconds) ......"), GobalData.DEFULT_APP_RESET);
                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, stateInfo, 0, null);

                    ClearARP.ArpDelete();
                    GobalData.cmdUtils.OnSearchClientModeAndBoardList(false);
                    Thread.Sleep(GobalData.DEFULT_APP_RESET * 1000);
                }
                // Shared final report for both protocol branches: 100 on success, 0 otherwise.
                if (ret)
                {
                    stateInfo = Info + infoSuc;
                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, stateInfo, 100, null);
                }
                else
                {
                    stateInfo = String.Format(formatTip, Info + infoErr);
                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, stateInfo, 0, null);

                }
            }
            catch (Exception ex)
            {
                // The exception message is appended to the failure text, and a UDP logout is
                // attempted with the current handle.
                stateInfo = String.Format(formatTip, Info + infoErr + ex.Message);

                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, stateInfo, 0, null);

                ret = false;
                ErrorMeg = ex.Message;
                GobalData.cmdUtils.OnUDPLogout(CtrlHandle);
            }

            return ret;
        }
    }
}
