using LedshowCommand;
using LedshowYQ.BrireLix;
using System;
using UIA.Utils;

namespace LedshowYQ.Utils
{
    public partial class GroupSetupUtils : ITask
    {
        /// <summary>
        /// Switches the controller's work mode and reports progress through fl: 0 while connecting
        /// or on failure, 100 on success. Returns true only when the controller accepted the new
        /// mode; exceptions are caught, stored in ErrorMeg and reported as a failure.
        /// </summary>
        public bool OnSetWorkMode(ScreenSendInfo screensendinfo, int flag)
        {
            bool flag2 = false;
            string empty = string.Empty;
            string format = "{0}\r\n";
            string @string = GobalData.allcatalog.GetString("Set working mode");
            string string2 = GobalData.allcatalog.GetString(" failed!");
            string string3 = GobalData.allcatalog.GetString(" successed!");
            return_type return_type = default(return_type);
            try
            {
                uint hForCmd = 0u;
                string text = "";
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Connection card") + "...", 0, null);
                // Protocol version 2 controllers go through the second-generation native API with
                // an explicit login and logout; every other version uses the TCP command session
                // in cmdUtils.
                if (screensendinfo.ScreenInfo.Obj.potocol_version == 2)
                {
                    int num = -1;
                    string ip = "";
                    int port = 0;
                    flag2 = FormPublicMethod.OnGetMainIPPort(screensendinfo.ScreenInfo.Obj, out ip, out port);
                    if (!flag2)
                    {
                        // A port of -40 from OnGetMainIPPort marks the case where direct link
                        // found more than one controller on the LAN, which gets its own message
                        // instead of the generic failure.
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
                    // The saved communication password takes precedence over the configured
                    // default login password when it is set. Device type 9816 logs in with mode 2,
                    // all others with 0.
                    IntPtr handle = LeshowSecondCommand.NetCommSecondGeneration.net_login(System.Text.Encoding.ASCII.GetBytes(ip), (ushort)port, GobalData.AppSoftConfigInfo.SecondLoginUser, (!string.IsNullOrEmpty(GobalData.communicationPwd)) ? GobalData.communicationPwd : GobalData.AppSoftConfigInfo.SecondLoginPwd, (screensendinfo.ScreenInfo.Obj.device_type != 9816) ? 0 : 2);
                    // A zero handle means the login failed; num then stays at -1 and the failure
                    // branch below reports it, so no logout is attempted on an invalid handle.
                    if (handle != IntPtr.Zero)
                    {
                        // flag is passed to the controller unchanged as the player type; this
                        // method does no range check on it.
                        num = LeshowSecondCommand.NetCommSecondGeneration.set_screen_player_type_dwhand(handle, flag);
                        // Logout happens before the result is checked, so the session is released
                        // whether or not the mode change succeeded.
                        LeshowSecondCommand.NetCommSecondGeneration.net_logout(handle);
                    }
                    if (num != 0)
                    {
                        flag2 = false;
                        text = string.Format(format, @string + string2);
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, text, 0, null);
                        return false;
                    }
                    flag2 = true;
                    // On this path the bare " successed!" text is reported here, and the combined
                    // message is reported again after the branch, so the caller sees two progress
                    // messages at 100.
                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString(" successed!"), 100, null);
                }
                else
                {
                    // OnTCPAndLogin fills text with its own error message, which is reported as is
                    // if the connection or login fails.
                    flag2 = GobalData.cmdUtils.OnTCPAndLogin(ref screensendinfo, ref hForCmd, ref return_type, true, ref text);
                    if (!flag2 || return_type.r_status != 0)
                    {
                        text = string.Format(format, text);
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, text, 0, null);
                        return false;
                    }
                    // The work mode is written as the "WorkMode" property; the meaning of the 1
                    // argument is defined by OnSetProperty.
                    flag2 = GobalData.cmdUtils.OnSetProperty((uint)hForCmd, GobalData.DEFULT_TIMEOUT_SEC, ref return_type, 1, "WorkMode", flag, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                    if (!flag2 || return_type.r_status != 0)
                    {
                        // Logout is called on both the failure and the success path so the command
                        // session never stays open after the property write.
                        GobalData.cmdUtils.OnTCPLogout(screensendinfo, (uint)hForCmd, ref return_type);
                        text = string.Format(format, @string + string2);
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, text, 0, null);
                        return false;
                    }
                    GobalData.cmdUtils.OnTCPLogout(screensendinfo, (uint)hForCmd, ref return_type);
                }
                text = string.Format(format, @string + string3);
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, text, 100, null);
            }
            catch (Exception ex)
            {
                flag2 = false;
                ErrorMeg = ex.Message;
                empty = string.Format(format, @string + string2);
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, empty, 0, null);
            }
            return flag2;
        }

        /// <summary>
        /// Reads the controller's current work mode into ScreenInfo.Obj.work_mode and reports it as
        /// the extra argument of the final fl call. The stored strings are untranslated mode names,
        /// not catalog entries.
        /// </summary>
        public bool OnCheckWorkMode(ScreenSendInfo screensendinfo)
        {
            bool flag = false;
            string empty = string.Empty;
            string format = "{0}\r\n";
            string @string = GobalData.allcatalog.GetString("Check working mode");
            string string2 = GobalData.allcatalog.GetString(" failed!");
            string string3 = GobalData.allcatalog.GetString(" successed!");
            return_type return_type = default(return_type);
            try
            {
                uint hForCmd = 0u;
                string text = "";
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Connection card") + "...", 0, null);
                if (screensendinfo.ScreenInfo.Obj.potocol_version == 2)
                {
                    int num = -1;
                    string ip = "";
                    int port = 0;
                    flag = FormPublicMethod.OnGetMainIPPort(screensendinfo.ScreenInfo.Obj, out ip, out port);
                    if (!flag)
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
                    // Same login rules as in OnSetWorkMode: the saved communication password wins
                    // over the default, and device type 9816 uses mode 2.
                    IntPtr handle = LeshowSecondCommand.NetCommSecondGeneration.net_login(System.Text.Encoding.ASCII.GetBytes(ip), (ushort)port, GobalData.AppSoftConfigInfo.SecondLoginUser, (!string.IsNullOrEmpty(GobalData.communicationPwd)) ? GobalData.communicationPwd : GobalData.AppSoftConfigInfo.SecondLoginPwd, (screensendinfo.ScreenInfo.Obj.device_type != 9816) ? 0 : 2);
                    if (handle != IntPtr.Zero)
                    {
                        int state = -1;
                        num = LeshowSecondCommand.NetCommSecondGeneration.get_screen_player_mode_dwhand(handle, ref state);
                        // state keeps -1 when the query returns nothing, and work_mode is left at
                        // its previous value. Any nonzero state counts as DVI/HDMI
                        // synchronization, so this protocol never reports CVBS.
                        if (state != -1)
                        {
                            screensendinfo.ScreenInfo.Obj.work_mode = ((state != 0) ? "Synchronization mode(DVI/HDMI)" : "Asynchronous mode");
                        }
                        LeshowSecondCommand.NetCommSecondGeneration.net_logout(handle);
                    }
                    // Only the query's return code decides success; a failed login leaves num at
                    // -1 and is reported as a failure.
                    if (num != 0)
                    {
                        flag = false;
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString(" failed!"), 0, null);
                        return false;
                    }
                    else
                    {
                        flag = true;
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString(" successed!"), 100, null);
                    }
                }
                else
                {
                    flag = GobalData.cmdUtils.OnTCPAndLogin(ref screensendinfo, ref hForCmd, ref return_type, true, ref text);
                    if (!flag || return_type.r_status != 0)
                    {
                        text = string.Format(format, text);
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, text, 0, null);
                        return false;
                    }
                    LedNetPropertyInfo ledNetPropertyInfo = default(LedNetPropertyInfo);
                    flag = GobalData.cmdUtils.OnConfQueryProperty(hForCmd, GobalData.DEFULT_TIMEOUT_SEC, ref return_type, "WorkMode", out ledNetPropertyInfo, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                    if (!flag || return_type.r_status != 0)
                    {
                        GobalData.cmdUtils.OnTCPLogout(screensendinfo, (uint)hForCmd, ref return_type);
                        empty = string.Format(format, @string + string2);
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, empty, 0, null);
                        return false;
                    }
                    // Only "0", "1" and "2" are mapped. Any other property value leaves work_mode
                    // unchanged, yet the method still reports success.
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
                    // Logout happens after the value has been interpreted, and on the failure path
                    // above, so the session is always closed.
                    GobalData.cmdUtils.OnTCPLogout(screensendinfo, (uint)hForCmd, ref return_type);
                }
                empty = string.Format(format, @string + string3);
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, empty, 100, screensendinfo.ScreenInfo.Obj.work_mode);
            }
            catch (Exception ex)
            {
                flag = false;
                ErrorMeg = ex.Message;
                empty = string.Format(format, @string + string2);
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, empty, 0, null);
            }
            return flag;
        }

        /// <summary>
        /// Turns the screen test display on when screenDebugType is 1; any other value is labelled
        /// as closing it, and the value is passed to the controller unchanged.
        /// </summary>
        public bool OnScreenDebug(ScreenSendInfo screensendinfo, int screenDebugType)
        {
            bool flag = false;
            string empty = string.Empty;
            string format = "{0}\r\n";
            string text = (screenDebugType != 1) ? GobalData.allcatalog.GetString("Close Screen Debug") : GobalData.allcatalog.GetString("Open Screen Debug");
            string @string = GobalData.allcatalog.GetString(" failed!");
            string string2 = GobalData.allcatalog.GetString(" successed!");
            return_type return_type = default(return_type);
            try
            {
                uint hForCmd = 0u;
                string text2 = "";
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Connection card") + "...", 0, null);
                if (screensendinfo.ScreenInfo.Obj.potocol_version == 2)
                {
                    string ip = "";
                    int port = 0;
                    // This call passes ScreenInfo rather than ScreenInfo.Obj, unlike the other two
                    // methods.
                    flag = FormPublicMethod.OnGetMainIPPort(screensendinfo.ScreenInfo, out ip, out port);
                    if (!flag)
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
                    // Unlike the other two methods, a failed login is reported here with its own
                    // connection message and returns at once.
                    if (handle == IntPtr.Zero)
                    {
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("TCP connection control card failed!"), 0, null);
                        return false;
                    }
                    // The result message is built here but reported only after the branch, once
                    // the handle has been logged out.
                    int num = LeshowSecondCommand.NetCommSecondGeneration.set_screen_led_flag_dwhand(handle, screenDebugType);
                    if (num != 0)
                    {
                        flag = false;
                        text2 = string.Format(format, text + @string);
                    }
                    else
                    {
                        flag = true;
                        text2 = string.Format(format, text + string2);
                    }
                    // Logout runs regardless of the set result, so the handle is released before
                    // the outcome is reported.
                    LeshowSecondCommand.NetCommSecondGeneration.net_logout(handle);
                }
                else
                {
                    // On a connection or login failure, text2 holds OnTCPAndLogin's own message
                    // and is reported without the action label.
                    flag = GobalData.cmdUtils.OnTCPAndLogin(ref screensendinfo, ref hForCmd, ref return_type, true, ref text2);
                    if (!flag || return_type.r_status != 0)
                    {
                        text2 = string.Format(format, text2);
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, text2, 0, null);
                        return false;
                    }
                    flag = GobalData.cmdUtils.OnSetScreenDebugFlag((uint)hForCmd, GobalData.DEFULT_TIMEOUT_SEC, ref return_type, screenDebugType, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                    if (!flag || return_type.r_status != 0)
                    {
                        // The session is logged out before the failure is reported so it is not
                        // left open.
                        GobalData.cmdUtils.OnTCPLogout(screensendinfo, (uint)hForCmd, ref return_type);
                        text2 = string.Format(format, text + @string);
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, text2, 0, null);
                        return false;
                    }
                    GobalData.cmdUtils.OnTCPLogout(screensendinfo, (uint)hForCmd, ref return_type);
                    text2 = string.Format(format, text + string2);
                }
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, text2, 100, null);
            }
            catch (Exception ex)
            {
                flag = false;
                ErrorMeg = ex.Message;
                // The action label is chosen before the try block, so the exception message still
                // names whether opening or closing the test display failed.
                empty = string.Format(format, text + @string);
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, empty, 0, null);
            }
            return flag;
        }
    }
}
