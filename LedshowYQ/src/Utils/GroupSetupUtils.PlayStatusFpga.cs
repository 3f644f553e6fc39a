/*
 * Sends one-off control commands to an LED controller and reports whether each succeeded.
 * OnSendSetScreenPlayStatus works on a handle that is already open and changes up to three things
 * in a fixed order: scheduled tasks, bulletins, then program playback. OnCommFPGAUpdateParaReset
 * sends a brightness table, then a sync-scan update, then an optional FPGA reset, and reports any
 * failure through fl. OnSetLanguage and OnPing open and close their own sessions. OnPing writes
 * the controller type into the caller's screen object, and OnSetLanguage reads that device_type to
 * choose its login auth mode.
 */
using System;
using System.Windows.Forms;

using System.Data.SqlClient;
using System.Collections;
using System.Data;
using System.Threading;
using UIA.Utils;
using LedshowCommand;
using LedshowYQ.BrireLix;

using System.Net.NetworkInformation;
using LeshowSecondCommand;

namespace LedshowYQ.Utils
{
    public partial class GroupSetupUtils : ITask
    {
        /// <summary>
        /// 设置控制器播放状态（定时任务、公告信息、节目）
        /// </summary>
        /// <param name="screensendinfo">当前发送屏信息</param>
        /// <returns>发送命令结果状态
        /// 成功：true
        /// 失败：false</returns>
        public static bool OnSendSetScreenPlayStatus(ScreenSendInfo screensendinfo, uint dwhand, bool SetSchTask, bool EnabledSchTask,
            bool SetBulletin, bool EnabledBulletin, bool SetProgram, bool EnabledProgram)
        {
            bool result = false;
            bool returnValue = true;
            return_type sRet = new return_type();
            String cmdInfo = "";
            String showText = "";
            string messageFormat = "{0}\r\n";
            string failedSuffix = GobalData.allcatalog.GetString(" failed!");
            string succeededSuffix = GobalData.allcatalog.GetString(" successed!");

            GobalData.My_lParam objInfo = new GobalData.My_lParam();

            // Each block runs only when its Set flag is true, and the matching Enabled flag
            // chooses resume or stop. A failure returns false before any later block runs, so
            // changes made by earlier blocks stay on the controller.
            if (SetSchTask)
            {
                byte EnableSchTask;
                if (EnabledSchTask)
                {
                    // The byte passed to OnEnableSchTask is 1 to resume scheduled tasks and 0 to
                    // stop them.
                    EnableSchTask = 1;
                    cmdInfo = GobalData.allcatalog.GetString("Resume scheduled tasks");
                }
                else
                {
                    EnableSchTask = 0;
                    cmdInfo = GobalData.allcatalog.GetString("Stop scheduled tasks");
                }
                showText = string.Format(messageFormat, cmdInfo + " ......");
                objInfo.szShowInfo = cmdInfo + " ......";
                result = GobalData.cmdUtils.OnEnableSchTask(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref sRet, EnableSchTask, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                // A step fails if the call returns false or the reply status is not RET_SUCCESS.
                // On failure the handle is logged out with OnTCPLogout, so the caller must not
                // reuse dwhand after a false result. On success the handle stays open and the
                // caller still owns it.
                if (!result || sRet.r_status != (int)ReturnStatus.RET_SUCCESS)
                {
                    GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref sRet, true);
                    returnValue = false;
                    return returnValue;
                }
            }

            if (SetBulletin)
            {
                if (EnabledBulletin)
                {
                    cmdInfo = GobalData.allcatalog.GetString("Resume bulletin infos");
                }
                else
                {
                    cmdInfo = GobalData.allcatalog.GetString("Stop bulletin infos");
                }
                showText = string.Format(messageFormat, cmdInfo + " ......");

                objInfo.szShowInfo = cmdInfo + " ......";
                {
                    // OnBulletinSetDisable gets 1 when EnabledBulletin is true and 0 when it is
                    // false; no other values are sent.
                    if (EnabledBulletin)
                    {
                        result = GobalData.cmdUtils.OnBulletinSetDisable(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref sRet, 1, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                    }
                    else
                    {
                        result = GobalData.cmdUtils.OnBulletinSetDisable(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref sRet, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                    }
                    if (!result || sRet.r_status != (int)ReturnStatus.RET_SUCCESS)
                    {
                        GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref sRet, true);
                        returnValue = false;
                        return returnValue;
                    }
                }
            }

            if (SetProgram)
            {
                if (EnabledProgram)
                {
                    cmdInfo = GobalData.allcatalog.GetString("Resume playing program infos");
                }
                else
                {
                    cmdInfo = GobalData.allcatalog.GetString("Stop playing program infos");
                }
                showText = string.Format(messageFormat, cmdInfo + " ......");
                objInfo.szShowInfo = cmdInfo + " ......";

                // Resume takes no extra argument, while stop passes 0 as an extra argument to
                // OnProgramStop.
                if (EnabledProgram)
                {
                    result = GobalData.cmdUtils.OnProgramResume(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref sRet, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                }
                else
                {
                    result = GobalData.cmdUtils.OnProgramStop(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref sRet, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                }
                // The failure test is the same as in the earlier blocks, with one exception added
                // just below.
                if (!result || sRet.r_status != (int)ReturnStatus.RET_SUCCESS)
                {
                    // If the reply error is ERR_NO_DATA or ERR_NULL_DATA, the program step counts
                    // as success. The method returns true and does not log out, so the handle
                    // stays with the caller. This block is last, so no later step is skipped by
                    // the early return.
                    if (sRet.r_error == (int)ReturnError.ERR_NO_DATA || sRet.r_error == (int)ReturnError.ERR_NULL_DATA)
                    {
                        result = true;
                        sRet.r_status = (int)ReturnStatus.RET_SUCCESS;
                        sRet.r_error = (int)ReturnError.ERR_NO_ERROR;
                        return returnValue;
                    }

                    showText = string.Format(messageFormat, cmdInfo + failedSuffix);
                    // The session is closed before the method returns false, just as in the
                    // scheduled-task and bulletin failures.
                    GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref sRet, true);
                    returnValue = false;
                    return returnValue;
                }
            }

            // The method reaches this point with true, including when all three Set flags are
            // false and no command was sent.
            return returnValue;
        }

       
        /// <summary>
        /// 亮度微调烧写Flash参数和重启FPGA
        /// </summary>
        /// <param name="dwHand">TCP连接句柄</param>
        /// <param name="updatesync">扫描方式：
        /// 0：同步更新；
        /// 1：异步更新</param>
        /// <param name="updateflag">同步模式同步参数 </param>
        /// <param name="bResetFPGA">同步更新时是否重启FPGA</param>
        /// <returns>
        /// true：成功
        /// false：失败</returns>
        public bool OnCommFPGAUpdateParaReset(ScreenSendInfo screensendinfo, uint dwHand, int updatesync, int updateflag, bool bResetFPGA)
        {
            bool BoolValue = false;
            bool returnValue = true;
            String cmdInfo = "";
            String showText = "";

            string sStr = "{0}\r\n";
            string sError = GobalData.allcatalog.GetString(" failed!");
            string sOk = GobalData.allcatalog.GetString(" successed!");

            GobalData.My_lParam objInfo = new GobalData.My_lParam();
            return_type sRet = new return_type();

            // The table holds 48 byte pairs, 96 bytes in all. Every even index is 255 and every
            // odd index is 0. For example, brightness[0]=255, brightness[1]=0, and so on up to
            // brightness[94]=255, brightness[95]=0.
            int iLength = 48;
            byte[] brightness = new byte[iLength * 2];
            for (int i = 0; i < iLength; i++)
            {
                brightness[i * 2] = 255;
                brightness[i * 2 + 1] = 0;
            }

            //一代控制卡调节亮度后需要切换一次锁存方式
            BoolValue = GobalData.cmdUtils.OnAdjustBrightness(dwHand, GobalData.DEFULT_TIMEOUT_SEC, ref sRet, 0, brightness, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
            // On failure the connection is torn down with LedNetServerLibAPI.DestroyClient, not
            // OnTCPLogout, and the text is stored in ErrorMeg and reported through fl. cmdInfo is
            // never set in this method, so the reported text is just the localized failed suffix.
            if (!BoolValue || sRet.r_status != (int)ReturnStatus.RET_SUCCESS)
            {
                showText = string.Format(sStr, cmdInfo + sError);
                ErrorMeg = cmdInfo + sError;
                LedNetServerLibAPI.DestroyClient(dwHand);

                objInfo.szShowInfo = cmdInfo + sError;
                objInfo.enum_SendStatus = GobalData.SendStatus.Send_Failed;
                fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, showText, 0, null);

                returnValue = false;
                return returnValue;
            }

            // updatesync and updateflag are passed to the controller unchanged. The brightness
            // step must succeed first, because a failure above has already destroyed the handle
            // and returned.
            BoolValue = GobalData.cmdUtils.OnFPGAUpdateSyncScan(dwHand, GobalData.DEFULT_TIMEOUT_SEC, ref sRet, updatesync, updateflag, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
            if (!BoolValue || sRet.r_status != (int)ReturnStatus.RET_SUCCESS)
            {
                showText = string.Format(sStr, cmdInfo + sError);
                ErrorMeg = cmdInfo + sError;
                LedNetServerLibAPI.DestroyClient(dwHand);

                objInfo.szShowInfo = cmdInfo + sError;
                objInfo.enum_SendStatus = GobalData.SendStatus.Send_Failed;
                fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, showText, 0, null);

                returnValue = false;
                return returnValue;
            }

            // The FPGA reset is sent only when updatesync is 0 and bResetFPGA is true. In any
            // other case the method returns true after the two earlier commands.
            if (updatesync == 0 && bResetFPGA)
            {
                BoolValue = GobalData.cmdUtils.OnFPGAReset(dwHand, GobalData.DEFULT_TIMEOUT_SEC, ref sRet, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                if (!BoolValue || sRet.r_status != (int)ReturnStatus.RET_SUCCESS)
                {
                    showText = string.Format(sStr, cmdInfo + sError);
                    ErrorMeg = cmdInfo + sError;
                    LedNetServerLibAPI.DestroyClient(dwHand);
                    objInfo.szShowInfo = cmdInfo + sError;
                    objInfo.enum_SendStatus = GobalData.SendStatus.Send_Failed;
                    fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, showText, 0, null);

                    returnValue = false;
                    return returnValue;
                }
            }

            // On success the handle is not destroyed, so the caller keeps ownership of dwHand.
            return returnValue;
        }


        /// <summary>
        /// ASC 码 设置语言
        /// </summary>
        /// <param name="screensendinfo">当前发送屏信息</param>
        /// <param name="flag">语言标识，ascii码，中文统一用ch</param>
        /// <returns>
        /// true：成功
        /// false：失败</returns>
        public bool OnSetLanguage(ScreenSendInfo screensendinfo, string flag)
        {
            bool result = false;
            string returnValue = "";

            string sStr = "{0}\r\n";
            string sCardCmd = GobalData.allcatalog.GetString("Switch languages");
            string sError = GobalData.allcatalog.GetString(" failed!");
            string sOk = GobalData.allcatalog.GetString(" successed!");
            try
            {
                // The first report goes out before any network work, so the UI shows a connection
                // message even if the attempt later fails.
                fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Connection card") + "...", 0, null);

                // Only screens whose protocol_version is DOUBLE are handled. For any other version
                // nothing is sent, result stays false, and the final report below carries an empty
                // message.
                if (screensendinfo.ScreenInfo.Obj.potocol_version == GobalData.ProtocolVersion.DOUBLE)
                {
                    string driverLedCardIp = "";
                    int driverLedCardPort = 0;
                    result = FormPublicMethod.OnGetMainIPPort(screensendinfo.ScreenInfo.Obj, out driverLedCardIp, out driverLedCardPort);
                    if (result == false)
                    {
                        // When OnGetMainIPPort fails and sets the port to -40, the
                        // multiple-controllers message is reported. Any other failure gets the
                        // generic failed text.
                        if (driverLedCardPort == -40)
                        {
                            fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"), 0, null);//"直连限制局域网内只允许有一个屏幕,当前局域网检测到多台控制器!"
                            return false;
                        }
                        fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString(" failed!"), 0, null);
                        return false;
                    }
                    // The IP is passed as ASCII bytes. The password is communicationPwd when it is
                    // non-empty and SecondLoginPwd otherwise. The auth mode is AP for a YQ9816
                    // device and STA for every other device_type.
                    IntPtr player = NetCommSecondGeneration.net_login(System.Text.Encoding.ASCII.GetBytes(driverLedCardIp), (ushort)driverLedCardPort, GobalData.AppSoftConfigInfo.SecondLoginUser, string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, screensendinfo.ScreenInfo.Obj.device_type == (int)DeviceType.YQ9816 ? (int)NetSecondAuthMode.NET_AUTH_MODE_AP : (int)NetSecondAuthMode.NET_AUTH_MODE_STA);
                    if (player == IntPtr.Zero)
                    {
                        fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("TCP connection control card failed!"), 0, null);
                        return false;
                    }
                    int nRet = NetCommSecondGeneration.set_screen_language_dwhand(player, flag);
                    // The session is logged out straight after the single language command and
                    // before nRet is checked, so it is closed on both the success and failure
                    // paths.
                    NetCommSecondGeneration.net_logout(player);
                    if (nRet != (int)ReturnStatus.RET_SUCCESS)
                    {
                        result = false;
                        returnValue = string.Format(sStr, sCardCmd + sError);
                    }
                    else
                    {

                        returnValue = string.Format(GobalData.allcatalog.GetString("Restarting controller firmware (at least {0} seconds) ......"), 5);
                        // The restart notice is reported right away, and the wait follows it.
                        fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, returnValue, 10, null);
                       
                        Thread.Sleep(3500);//至少3.5S 针对语言切换立即获取时，语言切换未结束

                        result = true;
                        returnValue = string.Format(sStr, sCardCmd + sOk);
                    }
                }

                // This single final report carries either the success or the failure text built
                // above. It runs after the protocol branch, whichever path was taken.
                fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, returnValue, 100, null);
            }
            catch (Exception e)
            {
                // Any exception in the try block ends here, including one thrown by fl.Invoke or
                // by the native calls. The method then returns false and stores the exception
                // message in ErrorMeg.
                result = false;
                ErrorMeg = e.Message;
                returnValue = string.Format(sStr, sCardCmd + sError);
                fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, returnValue, 0, null);
            }

            return result;
        }

        /// <summary>
        /// 以太网PING
        /// </summary>
        /// <param name="screensendinfo">当前发送屏信息</param>
        /// <returns>
        /// true：成功
        /// false：失败</returns>
        public bool OnPing(ref ScreenSendInfo screensendinfo)
        {
            bool result = false;
            return_type sRet = new return_type();
            uint dwhand = 0;
            try
            {
                string ipPort = "";
                // If login fails, the method returns false without calling OnTCPLogout.
                if (!GobalData.cmdUtils.OnTCPAndLogin(ref screensendinfo, ref dwhand, ref sRet, false, ref ipPort, false) || sRet.r_status != (int)ReturnStatus.RET_SUCCESS)
                {
                    return false;
                }

                ArrayList SendRev = new ArrayList();
                int nCount = 0;
                // OnSendPing fills SendRev with reply entries and nCount with a count. A failed
                // ping logs out the session before returning false.
                if (!GobalData.cmdUtils.OnSendPing(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref sRet, ref SendRev, ref nCount) || sRet.r_status != (int)ReturnStatus.RET_SUCCESS)
                {
                    GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref sRet, true);
                    return false;
                }

                // Only the first reply entry is read. If SendRev is empty, the index throws, and
                // the catch below handles it and logs out.
                LedNetPingInfo pingInfo = (LedNetPingInfo)SendRev[0];
                // The firmware version bytes are decoded as ASCII.
                string szFirmwareVersion = System.Text.Encoding.ASCII.GetString(pingInfo.FirmwareVersion);//字节数据转字符串
                int type = pingInfo.ControllerType;//小端
                // Writing through the ref parameter is how the ping result reaches the caller.
                // OnSetLanguage later uses this device_type to choose between AP and STA login.
                screensendinfo.ScreenInfo.Obj.device_type = type;

                // This success path logs out of the dwhand session before returning.
                GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref sRet, true);
                return true;
            }
            catch (Exception ex)
            {
                // Any exception returns false with its message in ErrorMeg. Logout is still
                // attempted with dwhand, which is still 0 if the exception came before login set
                // it.
                result = false;
                ErrorMeg = ex.Message;
                GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref sRet, true);
            }
            return result;
        }
    }
}
