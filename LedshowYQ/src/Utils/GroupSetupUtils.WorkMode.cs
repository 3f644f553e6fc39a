/*
 * Sets the controller's working mode, reads it back into the screen object, and switches screen
 * debug on or off, reporting progress through fl. Each method branches on the screen's protocol
 * version. On the second-generation path it resolves the main IP and port, logs in through
 * NetCommSecondGeneration for a handle, makes one call and logs out. On the other path it logs in
 * through GobalData.cmdUtils for hForCmd, sends a property command and calls OnTCPLogout. Reports
 * carry the screen's unique identifier, IP, a localized message and progress 0 or 100. Caught
 * exceptions leave their text in ErrorMeg.
 */
using LedshowCommand;
using LedshowYQ.BrireLix;
using System;
using UIA.Utils;
using Ledshow.Controller;

namespace LedshowYQ.Utils
{
    public partial class GroupSetupUtils : ITask
    {
        /// <summary>
        /// Sends flag to the controller as its working mode, passed through unchanged on both
        /// protocol paths. Returns true only if the sequence completes without an early return or
        /// exception.
        /// </summary>
        public bool OnSetWorkMode(ScreenSendInfo screensendinfo, int flag)
        {
            bool succeeded = false;
            string errorMessage = string.Empty;
            // Each status message gets CRLF appended, so the action label plus a suffix becomes
            // one line of report text.
            string format = "{0}\r\n";
            string actionName = GobalData.allcatalog.GetString("Set working mode");
            string failedSuffix = GobalData.allcatalog.GetString(" failed!");
            string succeededSuffix = GobalData.allcatalog.GetString(" successed!");
            // return_type is shared by login, the property call and logout, each overwriting it,
            // so r_status is read right after each call whose outcome matters.
            return_type return_type = default(return_type);
            try
            {
                uint hForCmd = 0u;
                string message = "";
                // The first report, at progress 0, announces the connection attempt before any
                // network call is made.
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Connection card") + "...", 0, null);
                if (screensendinfo.ScreenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    int resultCode = -1;
                    string ip = "";
                    int port = 0;
                    // OnGetMainIPPort supplies the address to log in to. When it fails, a port of
                    // -40 selects the message about multiple controllers on the LAN, and any other
                    // failure gets the bare failure suffix.
                    succeeded = FormPublicMethod.OnGetMainIPPort(screensendinfo.ScreenInfo.Obj, out ip, out port);
                    if (!succeeded)
                    {
                        if (port == -40)
                        {
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"), 0, null);
                        }
                        else
                        {
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString(" failed!"), 0, null);
                        }
                        return false;
                    }
                    // Login takes the IP as ASCII bytes and the port cast to ushort. The password
                    // is GobalData.communicationPwd when that is non-empty, otherwise the
                    // configured SecondLoginPwd. The last argument is 2 for device_type 9816 and 0
                    // for every other type.
                    IntPtr handle = LeshowSecondCommand.NetCommSecondGeneration.net_login(System.Text.Encoding.ASCII.GetBytes(ip), (ushort)port, GobalData.AppSoftConfigInfo.SecondLoginUser, (!string.IsNullOrEmpty(GobalData.communicationPwd)) ? GobalData.communicationPwd : GobalData.AppSoftConfigInfo.SecondLoginPwd, (screensendinfo.ScreenInfo.Obj.device_type != 9816) ? 0 : 2);
                    // A zero handle means the login failed; resultCode then stays at -1 and the failure
                    // branch below reports it, so no logout is attempted on an invalid handle.
                    if (handle != IntPtr.Zero)
                    {
                        // The handle is released right after the single set call, whatever it
                        // returns, so only resultCode carries the outcome onward.
                        resultCode = LeshowSecondCommand.NetCommSecondGeneration.set_screen_player_type_dwhand(handle, flag);
                        LeshowSecondCommand.NetCommSecondGeneration.net_logout(handle);
                    }
                    // Any nonzero code fails, including the -1 left in place by a failed login.
                    if (resultCode != 0)
                    {
                        succeeded = false;
                        message = string.Format(format, actionName + failedSuffix);
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 0, null);
                        return false;
                    }
                    succeeded = true;
                    // This report at 100 uses only the success suffix; the method then continues
                    // to the shared tail, which reports the labelled success message as well.
                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString(" successed!"), 100, null);
                }
                else
                {
                    // OnTCPAndLogin fills message with its own error message, which is reported as is
                    // if the connection or login fails.
                    succeeded = GobalData.cmdUtils.OnTCPAndLogin(ref screensendinfo, ref hForCmd, ref return_type, true, ref message);
                    // Both the call result and r_status must be clean; a true return with a
                    // nonzero r_status still counts as a failure.
                    if (!succeeded || return_type.r_status != 0)
                    {
                        message = string.Format(format, message);
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 0, null);
                        return false;
                    }
                    // Writes flag to the "WorkMode" property using the shared timeout and the NACK
                    // resend count and wait time from GobalData.
                    succeeded = GobalData.cmdUtils.OnSetProperty(hForCmd, GobalData.DEFULT_TIMEOUT_SEC, ref return_type, 1, "WorkMode", flag, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                    if (!succeeded || return_type.r_status != 0)
                    {
                        // Logout comes before the failure report so the session is closed on this
                        // exit too; return_type is overwritten by it and not checked afterwards.
                        GobalData.cmdUtils.OnTCPLogout(screensendinfo, hForCmd, ref return_type);
                        message = string.Format(format, actionName + failedSuffix);
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 0, null);
                        return false;
                    }
                    // The logout result is not checked, so a failed logout does not change the
                    // reported outcome.
                    GobalData.cmdUtils.OnTCPLogout(screensendinfo, hForCmd, ref return_type);
                }
                message = string.Format(format, actionName + succeededSuffix);
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 100, null);
            }
            catch (Exception ex)
            {
                succeeded = false;
                // The exception text goes to ErrorMeg, while the user-facing report shows only the
                // generic labelled failure message.
                ErrorMeg = ex.Message;
                errorMessage = string.Format(format, actionName + failedSuffix);
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, errorMessage, 0, null);
            }
            // succeeded is true here only when the try block ran to its end; every early return
            // has already given false.
            return succeeded;
        }

        /// <summary>
        /// Queries the controller's working mode and stores a readable label in
        /// screensendinfo.ScreenInfo.Obj.work_mode, which the success report passes to fl as its
        /// last argument. When no value gets mapped, the previous label stays.
        /// </summary>
        public bool OnCheckWorkMode(ScreenSendInfo screensendinfo)
        {
            bool succeeded = false;
            string message = string.Empty;
            string format = "{0}\r\n";
            string actionName = GobalData.allcatalog.GetString("Check working mode");
            string failedSuffix = GobalData.allcatalog.GetString(" failed!");
            string succeededSuffix = GobalData.allcatalog.GetString(" successed!");
            return_type return_type = default(return_type);
            try
            {
                uint hForCmd = 0u;
                string loginMessage = "";
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Connection card") + "...", 0, null);
                if (screensendinfo.ScreenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    int resultCode = -1;
                    string ip = "";
                    int port = 0;
                    succeeded = FormPublicMethod.OnGetMainIPPort(screensendinfo.ScreenInfo.Obj, out ip, out port);
                    if (!succeeded)
                    {
                        if (port == -40)
                        {
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"), 0, null);
                        }
                        else
                        {
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString(" failed!"), 0, null);
                        }
                        return false;
                    }
                    IntPtr handle = LeshowSecondCommand.NetCommSecondGeneration.net_login(System.Text.Encoding.ASCII.GetBytes(ip), (ushort)port, GobalData.AppSoftConfigInfo.SecondLoginUser, (!string.IsNullOrEmpty(GobalData.communicationPwd)) ? GobalData.communicationPwd : GobalData.AppSoftConfigInfo.SecondLoginPwd, (screensendinfo.ScreenInfo.Obj.device_type != 9816) ? 0 : 2);
                    if (handle != IntPtr.Zero)
                    {
                        // The value -1 marks that the query did not fill state, in which case
                        // work_mode is left untouched.
                        int state = -1;
                        resultCode = LeshowSecondCommand.NetCommSecondGeneration.get_screen_player_mode_dwhand(handle, ref state);
                        if (state != -1)
                        {
                            // Only 0 means asynchronous; any other value, for example 1 or 2, is
                            // labelled DVI/HDMI synchronization, so this path never yields the
                            // CVBS label.
                            screensendinfo.ScreenInfo.Obj.work_mode = ((state != 0) ? "Synchronization mode(DVI/HDMI)" : "Asynchronous mode");
                        }
                        // Logout happens after the mode is stored and before resultCode is judged,
                        // so a failed query still closes the session.
                        LeshowSecondCommand.NetCommSecondGeneration.net_logout(handle);
                    }
                    // Only the query's return code decides success; a failed login leaves resultCode at
                    // -1 and is reported as a failure.
                    if (resultCode != 0)
                    {
                        succeeded = false;
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString(" failed!"), 0, null);
                        return false;
                    }
                    else
                    {
                        succeeded = true;
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString(" successed!"), 100, null);
                    }
                }
                else
                {
                    // On a login failure, the message from OnTCPAndLogin is reported as is,
                    // without the check action label.
                    succeeded = GobalData.cmdUtils.OnTCPAndLogin(ref screensendinfo, ref hForCmd, ref return_type, true, ref loginMessage);
                    if (!succeeded || return_type.r_status != 0)
                    {
                        loginMessage = string.Format(format, loginMessage);
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, loginMessage, 0, null);
                        return false;
                    }
                    LedNetPropertyInfo ledNetPropertyInfo = default(LedNetPropertyInfo);
                    // The property value comes back as text in ledNetPropertyInfo.propertyVal and
                    // is read only after both checks below pass.
                    succeeded = GobalData.cmdUtils.OnConfQueryProperty(hForCmd, GobalData.DEFULT_TIMEOUT_SEC, ref return_type, "WorkMode", out ledNetPropertyInfo, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                    if (!succeeded || return_type.r_status != 0)
                    {
                        GobalData.cmdUtils.OnTCPLogout(screensendinfo, hForCmd, ref return_type);
                        message = string.Format(format, actionName + failedSuffix);
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 0, null);
                        return false;
                    }
                    // Values are matched as strings, so any text other than "0", "1" or "2", such
                    // as "3", leaves work_mode as it was while the method still reports success.
                    if (ledNetPropertyInfo.propertyVal.Equals("0"))
                    {
                        screensendinfo.ScreenInfo.Obj.work_mode = "Asynchronous mode";
                    }
                    else if (ledNetPropertyInfo.propertyVal.Equals("1"))
                    {
                        screensendinfo.ScreenInfo.Obj.work_mode = "Synchronization mode(CVBS)";
                    }
                    else if (ledNetPropertyInfo.propertyVal.Equals("2"))
                    {
                        screensendinfo.ScreenInfo.Obj.work_mode = "Synchronization mode(DVI/HDMI)";
                    }
                    GobalData.cmdUtils.OnTCPLogout(screensendinfo, hForCmd, ref return_type);
                }
                message = string.Format(format, actionName + succeededSuffix);
                // The work_mode label is passed only on this success report; every failure report
                // in the method passes null instead.
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 100, screensendinfo.ScreenInfo.Obj.work_mode);
            }
            catch (Exception ex)
            {
                succeeded = false;
                ErrorMeg = ex.Message;
                message = string.Format(format, actionName + failedSuffix);
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 0, null);
            }
            return succeeded;
        }

        /// <summary>
        /// Switches screen debug on or off. screenDebugType 1 labels the action as opening and any
        /// other value as closing, and the value itself goes to the device unchanged on both paths.
        /// </summary>
        public bool OnScreenDebug(ScreenSendInfo screensendinfo, int screenDebugType)
        {
            bool succeeded = false;
            string errorMessage = string.Empty;
            string format = "{0}\r\n";
            string actionName = (screenDebugType != 1) ? GobalData.allcatalog.GetString("Close Screen Debug") : GobalData.allcatalog.GetString("Open Screen Debug");
            string failedSuffix = GobalData.allcatalog.GetString(" failed!");
            string succeededSuffix = GobalData.allcatalog.GetString(" successed!");
            return_type return_type = default(return_type);
            try
            {
                uint hForCmd = 0u;
                string message = "";
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Connection card") + "...", 0, null);
                if (screensendinfo.ScreenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    string ip = "";
                    int port = 0;
                    succeeded = FormPublicMethod.OnGetMainIPPort(screensendinfo.ScreenInfo, out ip, out port);
                    if (!succeeded)
                    {
                        if (port == -40)
                        {
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"), 0, null);
                        }
                        else
                        {
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, " failed!", 0, null);
                        }
                        return false;
                    }
                    IntPtr handle = LeshowSecondCommand.NetCommSecondGeneration.net_login(System.Text.Encoding.ASCII.GetBytes(ip), (ushort)port, GobalData.AppSoftConfigInfo.SecondLoginUser, (!string.IsNullOrEmpty(GobalData.communicationPwd)) ? GobalData.communicationPwd : GobalData.AppSoftConfigInfo.SecondLoginPwd, (screensendinfo.ScreenInfo.Obj.device_type != 9816) ? 0 : 2);
                    // Unlike the two work-mode methods, a failed login here returns at once with a
                    // connection failure message instead of going through a result code.
                    if (handle == IntPtr.Zero)
                    {
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("TCP connection control card failed!"), 0, null);
                        return false;
                    }
                    // The result code only picks the message; nothing is reported until after
                    // logout, when the shared report after the branch sends whichever message was
                    // chosen.
                    int resultCode = LeshowSecondCommand.NetCommSecondGeneration.set_screen_led_flag_dwhand(handle, screenDebugType);
                    if (resultCode != 0)
                    {
                        succeeded = false;
                        message = string.Format(format, actionName + failedSuffix);
                    }
                    else
                    {
                        succeeded = true;
                        message = string.Format(format, actionName + succeededSuffix);
                    }
                    LeshowSecondCommand.NetCommSecondGeneration.net_logout(handle);
                }
                else
                {
                    // On a connection or login failure, message holds OnTCPAndLogin's own message
                    // and is reported without the action label.
                    succeeded = GobalData.cmdUtils.OnTCPAndLogin(ref screensendinfo, ref hForCmd, ref return_type, true, ref message);
                    if (!succeeded || return_type.r_status != 0)
                    {
                        message = string.Format(format, message);
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 0, null);
                        return false;
                    }
                    // Sends screenDebugType as the debug flag, with the shared timeout and NACK
                    // resend settings from GobalData.
                    succeeded = GobalData.cmdUtils.OnSetScreenDebugFlag(hForCmd, GobalData.DEFULT_TIMEOUT_SEC, ref return_type, screenDebugType, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                    if (!succeeded || return_type.r_status != 0)
                    {
                        GobalData.cmdUtils.OnTCPLogout(screensendinfo, hForCmd, ref return_type);
                        message = string.Format(format, actionName + failedSuffix);
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 0, null);
                        return false;
                    }
                    GobalData.cmdUtils.OnTCPLogout(screensendinfo, hForCmd, ref return_type);
                    // The success message is prepared here so that both protocol paths end at the
                    // same final report.
                    message = string.Format(format, actionName + succeededSuffix);
                }
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 100, null);
            }
            catch (Exception ex)
            {
                succeeded = false;
                ErrorMeg = ex.Message;
                errorMessage = string.Format(format, actionName + failedSuffix);
                // As in the other methods, the exception text is kept in ErrorMeg and only the
                // labelled failure message is shown.
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, errorMessage, 0, null);
            }
            return succeeded;
        }
    }
}
