/*
 * Runs group operations against one LED controller: it sets volume, brightness, the IP display
 * flag and the output type, and it reads the output type back. Each of the five operations
 * branches on potocol_version. The second-generation path resolves an address through
 * FormPublicMethod.OnGetMainIPPort, gets an IntPtr handle from NetCommSecondGeneration.net_login,
 * issues one call, then calls net_logout. The other path goes through GobalData.cmdUtils in the
 * order OnTCPAndLogin, command, OnTCPLogout, with a uint handle and a shared return_type. Outcomes
 * go to fl as status text with 0 on most failure paths and 100 on success, and are returned as a
 * bool. Caught exceptions leave their message in ErrorMeg. byteArray2UShortArray turns brightness
 * tables from bytes into 16-bit values for the second-generation calls.
 */
using LedshowYQ.BrireLix;
using LedshowCommand;
using LeshowSecondCommand;
using System;
using System.Text;
using UIA.Utils;
using XSer;
using Ledshow.Controller;
using static XSer.XSer_YQ;

namespace LedshowYQ.Utils{
    public partial class GroupSetupUtils : UIA.Utils.ITask
    {
        #region 调节亮度和设置亮度
        // 群组操作 - 设置音量
        public bool OnSetVolume(ScreenSendInfo screensendinfo)
        {
            // The result starts false and is set true only after a command reports success. Early
            // exits return false directly, and the catch block resets it to false.
            bool res = false;
            LedshowCommand.return_type sndreturn = new LedshowCommand.return_type();

            // Every message built from this template gets a trailing CRLF, so "Set Volume failed!"
            // becomes "Set Volume failed!\r\n" before it is passed on.
            string resString = "{0}\r\n";
            string meg = "";

            try
            {
                uint handlecmd = 0;
                string retmeg = "";
                // Before any connection attempt, fl receives the screen's unique identifier, its
                // IP, the translated "Connection card..." text and 0. The other operations in this
                // file open the same way.
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Connection card") + "...", 0, null);

                // Second-generation controllers are driven through NetCommSecondGeneration with an
                // IntPtr handle. Every other protocol value goes through GobalData.cmdUtils with a
                // uint handle and the sndreturn status block.
                if (screensendinfo.ScreenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    int error = -1;

                    int port = 0;
                    string ipStr = "";
                    // On failure the out port doubles as an error code. The value -40 is reported
                    // as several controllers found on a LAN where direct link allows only one, and
                    // any other failure gets a generic " failed!" text.
                    res = FormPublicMethod.OnGetMainIPPort(screensendinfo.ScreenInfo.Obj, out ipStr, out port, false,false,false);
                    if (!res)
                    {
                        if (port == -40)
                        {
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"), 0, null);
                            
                            return false;
                        }

                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString(" failed!"), 0, null);
                        return false;
                    }

                    // Only this method replaces the resolved port with 5080 for device type 9816.
                    // The other methods in this file keep the resolved port and pass login mode 2
                    // for that same device type.
                    if (screensendinfo.ScreenInfo.Obj.device_type == 9816)//特殊设备类型
                        port = 5080;//该设备的端口号
                    // The buffer is filled by get_barcode but is not read again here. The call
                    // works as a credential check before login: a return of 22 is treated as a
                    // wrong password, and any other nonzero value as a general failure.
                    byte[] setbarcode = new byte[LCDW_MIN];
                    int retqr = -1;
                    // The password rule used throughout this file: GobalData.communicationPwd is
                    // sent when it is non-empty, otherwise the configured SecondLoginPwd. The user
                    // name always comes from SecondLoginUser.
                    retqr = NetCommSecondGeneration.get_barcode(System.Text.Encoding.ASCII.GetBytes(ipStr), (ushort)port, GobalData.AppSoftConfigInfo.SecondLoginUser, string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, setbarcode);
                    if (retqr == 22)
                    {
                        // Sets van_user on the screen object to "pwd" before returning. The failed
                        // login further down does the same.
                        screensendinfo.ScreenInfo.Obj.van_user = "pwd";
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Password is error!"), 0, null);
                        return false;
                    }
                    if (retqr != 0)
                    {
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, string.Format(resString, GobalData.allcatalog.GetString("Set Volume failed!")), 0, null);
                        return false;
                    }

                    // The last argument is 2 for device type 9816 and 0 otherwise. A zero handle
                    // means the login failed, and nothing further is sent.
                    IntPtr comhand = NetCommSecondGeneration.net_login(System.Text.Encoding.ASCII.GetBytes(ipStr), (ushort)port, GobalData.AppSoftConfigInfo.SecondLoginUser, string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, screensendinfo.ScreenInfo.Obj.device_type == 9816 ? 2 : 0);
                    if (comhand == IntPtr.Zero)
                    {
                        screensendinfo.ScreenInfo.Obj.van_user = "pwd";
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("TCP connection control card failed!"), 0, null);
                        return false;
                    }


                    // The volume sent is the value already stored on the screen object. No bounds
                    // are checked here.
                    error = NetCommSecondGeneration.set_screen_volumn_dwhand(comhand, screensendinfo.ScreenInfo.Obj.volume);
                    // Logout happens right after the command and before its result is examined, so
                    // the handle is released on both the success and the failure path.
                    NetCommSecondGeneration.net_logout(comhand);


                    // Neither outcome returns here. Both fall through to the shared report after
                    // the branch, so a failed second-generation volume set reaches fl with 100 and
                    // the method still returns false.
                    if (error != 0)
                    {
                        res = false;
                        meg = string.Format(resString, GobalData.allcatalog.GetString("Set Volume failed!"));
                    }
                    else
                    {
                        res = true;
                        meg = string.Format(resString, GobalData.allcatalog.GetString("Set Volume Successed!"));
                    }
                }
                else
                {
                    // The screen info and handle are passed by ref, so the call can update them.
                    // On failure retmeg carries the reason text, which is reported as is.
                    res = GobalData.cmdUtils.OnTCPAndLogin(ref screensendinfo, ref handlecmd, ref sndreturn, true, ref retmeg);
                    if (!res)
                    {
                        meg = string.Format(resString, retmeg);
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, meg, 0, null);
                        return false;
                    }

                    // This command uses DEFULT_BASE_TIMEOUT_SEC, while the other commands in this
                    // file use DEFULT_TIMEOUT_SEC. The volume is cast to byte. Success needs both
                    // a true return and r_status 0.
                    res = GobalData.cmdUtils.OnSetVolume(handlecmd, GobalData.DEFULT_BASE_TIMEOUT_SEC, ref sndreturn, (byte)(screensendinfo.ScreenInfo.Obj.volume), GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                    if (!res || sndreturn.r_status != 0)
                    {
                        // The session is closed before reporting the failure, so an error does not
                        // leave the controller connection open.
                        GobalData.cmdUtils.OnTCPLogout(screensendinfo, handlecmd, ref sndreturn, true);

                        meg = string.Format(resString, GobalData.allcatalog.GetString("Set Volume failed!"));
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, meg, 0, null);

                        return false;
                    }

                    GobalData.cmdUtils.OnTCPLogout(screensendinfo, handlecmd, ref sndreturn, true);

                    meg = string.Format(resString, GobalData.allcatalog.GetString("Set Volume Successed!"));
                }
                // Shared report for both protocol branches, reached only when no early return
                // fired. The value 100 is passed whether meg holds the success or the failure
                // text.
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, meg, 100, null);
            }
            catch (System.Exception exp)
            {
                // Any exception thrown after the initial report lands here. Its message goes to
                // ErrorMeg, while fl receives only the translated generic failure text.
                res = false;
                this.ErrorMeg = exp.Message;
                meg = string.Format(resString, GobalData.allcatalog.GetString("Set Volume failed!"));
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, meg, 0, null);
            }
            return res;
        }

        // 群组操作 - 调节亮度 手动 感应 上升沿
        public bool OnAdjustBrightness(ScreenSendInfo screensendinfo, int mode, byte[] data, XSer.XSer_YQ.srt_MfcBrightness mfc)
        {
            // The mode selects the second-generation call: 0 sends light_manual, 1 sends a table
            // built from data, and 2 or 3 send a pair of 16-entry tables from data plus an option
            // tied to mfc. The legacy path passes mode and data through unchanged.
            bool res = false;
            LedshowCommand.return_type sndreturn = new LedshowCommand.return_type();

            try
            {
                uint handlecmd = 0;
                string retmeg = "";

                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Connection card") + "...", 0, null);
                if (screensendinfo.ScreenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    string ipaddress = "";
                    int port = 0;

                    // Address resolution matches OnSetVolume, including the -40 case, but there is
                    // no port override or barcode check before login here.
                    res = FormPublicMethod.OnGetMainIPPort(screensendinfo.ScreenInfo.Obj, out ipaddress, out port, false,false,false);
                    if (!res)
                    {
                        if (port == -40)
                        {
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"), 0, null);
                            return false;
                        }
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString(" failed!"), 0, null);
                        return false;
                    }
                    // Because error starts at -1, a mode outside 0–3 sends no command and is still
                    // reported as a failure after logout.
                    int error = -1;
                    IntPtr hand = NetCommSecondGeneration.net_login(System.Text.Encoding.ASCII.GetBytes(ipaddress), (ushort)port, GobalData.AppSoftConfigInfo.SecondLoginUser, string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, screensendinfo.ScreenInfo.Obj.device_type == 9816 ? 2 : 0);
                    if (hand == IntPtr.Zero)
                    {
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("TCP connection control card failed!"), 0, null);

                        return false;
                    }
                    if (mode == 0)
                    {
                        // Mode 0 ignores the data array and uses the brightness level stored on
                        // the screen object.
                        error = NetCommSecondGeneration.set_screen_brightness_dwhand(hand, screensendinfo.ScreenInfo.Obj.light_manual);
                    }
                    else if (mode == 1)
                    {
                        int[] arr_bri = new int[data.Length];
                        // Mode 1 reads data.Length / 2 values, so an odd trailing byte is dropped.
                        // For example, 7 bytes give 3 values taken from bytes 0–5.
                        ushort[] ddd = byteArray2UShortArray(data, data.Length / 2);
                        error = NetCommSecondGeneration.set_screen_cus_brightness_dwhand(hand, ddd, ddd.Length);
                    }
                    else if (mode == 2 || mode == 3)
                    {
                        // The first 32 bytes become light_result and the next 32 become
                        // light_orig. Data shorter than 64 bytes throws, which the outer catch
                        // turns into a false result.
                        ushort[] light_result = byteArray2UShortArray(data, 16, 0);
                        ushort[] light_orig = byteArray2UShortArray(data, 16, 16);
                        // The last of the 16 light_orig entries is overwritten with 0xFF whatever
                        // data held at that position.
                        light_orig[light_orig.Length - 1] = 0xFF;
                        // The final string argument is chosen only by whether mfc.BRI_Auto equals
                        // 10. No other part of mfc reaches this call.
                        error = NetCommSecondGeneration.set_screen_auto_brightness_dwhand(hand, light_orig, light_orig.Length, light_result, light_result.Length, mfc.BRI_Auto == 10 ? "0x823" : "0x8000");
                    }
                    // Logout comes before the error check, so the handle is released for every
                    // mode, including an unhandled one.
                    LeshowSecondCommand.NetCommSecondGeneration.net_logout(hand);
                    if (error != 0)
                    {
                        res = false;
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Adjust brightness failed!"), 0, null);
                    }
                    else
                    {
                        res = true;
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Adjust brightness success!"), 100, null);
                    }
                }
                else
                {

                    // A failed login stores the reason in ErrorMeg and passes it to fl without the
                    // CRLF template the other methods use.
                    res = GobalData.cmdUtils.OnTCPAndLogin(ref screensendinfo, ref handlecmd, ref sndreturn, true, ref retmeg);
                    if (!res)
                    {
                        this.ErrorMeg = retmeg;
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, this.ErrorMeg, 0, null);
                        return false;
                    }

                    // Once logged in, fl receives the "Adjusting brightness" text with 60 before
                    // the command is sent.
                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Adjusting brightness ....."), 60, null);

                    // The mode and the raw byte data are forwarded unchanged. No conversion to
                    // 16-bit values happens on this path.
                    res = GobalData.cmdUtils.OnAdjustBrightness(handlecmd, GobalData.DEFULT_TIMEOUT_SEC, ref sndreturn, mode, data, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                    if (!res || sndreturn.r_status != 0)
                    {
                        GobalData.cmdUtils.OnTCPLogout(screensendinfo, handlecmd, ref sndreturn, true);
                        this.ErrorMeg = GobalData.allcatalog.GetString("Adjust brightness failed!");

                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, this.ErrorMeg, 0, null);

                        return false;
                    }

                    // On the legacy path, modes 2 and 3 need a second step after the brightness
                    // command: the mfc settings are sent separately through
                    // XSer_YQ.Send_MfcBrightness.
                    if ((mode == 2 || mode == 3))
                    {
                        #region 发送自动调节
                        try
                        {
                            // The command session is closed first, so it is not held open while
                            // the separate mfc send runs.
                            GobalData.cmdUtils.OnTCPLogout(screensendinfo, handlecmd, ref sndreturn, true);
                            srt_Object send_target_point = new srt_Object();
                            // Fills send_target_point from the screen info; the false argument is
                            // passed through to Refresh_Srt_Object.
                            GobalData.Refresh_Srt_Object(screensendinfo.ScreenInfo, ref send_target_point,false);
                            // Passes the main form's formhand and a zero pointer along with mfc.
                            // Only a return of 0 counts as success.
                            int ret = XSer_YQ.Send_MfcBrightness(send_target_point, GobalData.MainForm.formhand, IntPtr.Zero, mfc);
                            if (ret == 0)
                            {
                                res = true;
                            }
                            else
                            {
                                this.ErrorMeg = GobalData.allcatalog.GetString("Adjust brightness failed!");

                                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, ErrorMeg, 0, null);

                                return false;
                            }
                        }
                        catch (Exception eer)
                        {
                            // This inner catch reports the exception text after " >> " to fl with
                            // 0, so a failure in the mfc step is reported even though the outer
                            // catch makes no fl call.
                            res = false;
                            this.ErrorMeg = GobalData.allcatalog.GetString("Adjust brightness failed!") + " >> " + eer.Message;

                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, ErrorMeg, 0, null);

                            return false;
                        }
                        #endregion
                    }
                    else
                    {
                        // Modes 0 and 1 need only the brightness command, so the session closes
                        // here.
                        GobalData.cmdUtils.OnTCPLogout(screensendinfo, handlecmd, ref sndreturn, true);
                    }
                    // Reached on the legacy path after the brightness command, plus the mfc send
                    // for modes 2 and 3, has succeeded.
                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Adjust brightness success!"), 100, null);
                }
            }
            catch (System.Exception exp)
            {
                // Unlike the other operations in this file, this catch only fills ErrorMeg with
                // the failure text and exception message. It makes no fl call.
                res = false;
                this.ErrorMeg = GobalData.allcatalog.GetString("Adjust brightness failed!") + " >> " + exp.Message;
            }
            return res;
        }

        /// <summary>
        /// Builds items 16-bit values from little-endian byte pairs: the low byte comes first, so
        /// bytes 0x34, 0x12 give 0x1234. startIndex counts 16-bit elements, so element i is read
        /// from bytes 2i and 2i+1.
        /// </summary>
        public ushort[] byteArray2UShortArray(byte[] data, int items, int startIndex = 0)
        {
            ushort[] arr = new ushort[items];
            int length = arr.Length;
            // A nonzero startIndex doubles the loop bound to items * 2, so the loop runs items * 2
            // - startIndex times. With startIndex equal to items, as in its call here, that is
            // exactly items passes: items 16 and startIndex 16 read bytes 32–63 into entries 0–15.
            if (startIndex != 0)
            {
                length *= 2;
            }
            int ii = 0;
            for (int i = startIndex; i < length; i++)
            {
                // Masking with 0xFF keeps each byte as 0–255 after it is promoted to int. Shifting
                // the second byte left by 8 places it in the high half.
                arr[ii] = (ushort)((data[i * 2] & 0xFF) | ((data[i * 2 + 1] & 0xFF) << 8));
                ii++;
            }
            return arr;
        }
        /// <summary>
		/// 群组操作 - 设置IP显示开关
		/// </summary>
		/// <param name="screensendinfo"></param>
		/// <param name="flag">0-关闭1-开启</param>
		/// <returns></returns>
        public bool OnSetIPDisplayFlag(ScreenSendInfo screensendinfo, int flag)
        {
            bool res = false;
            string meg = "";
            string resString = "{0}\r\n";
            // Only flag 1 selects the "Open" wording, and any other value selects "Close". The
            // flag itself is forwarded unchanged to whichever protocol path runs.
            string okStr = (flag == 1) ? GobalData.allcatalog.GetString("Open IP Display Flag") : GobalData.allcatalog.GetString("Close IP Display Flag");
            // The message is the action text followed by one of these suffixes, for example "Close
            // IP Display Flag" + " failed!".
            string failStr = GobalData.allcatalog.GetString(" failed!");
            string okStrS = GobalData.allcatalog.GetString(" successed!");
            LedshowCommand.return_type sndreturn = new LedshowCommand.return_type();
            try
            {
                uint handlecmd = 0;
                string retmeg = "";
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Connection card") + "...", 0, null);

                if (screensendinfo.ScreenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    string ipaddress = "";
                    int port = 0;

                    // The same address resolution as the other second-generation paths, with -40
                    // handled as the multiple-controller case.
                    res = FormPublicMethod.OnGetMainIPPort(screensendinfo.ScreenInfo.Obj, out ipaddress, out port, false,false,false);
                    if (!res)
                    {
                        if (port == -40)
                        {
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"), 0, null);
                            return false;
                        }
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, " failed!", 0, null);
                        return false;
                    }


                    IntPtr hand = NetCommSecondGeneration.net_login(System.Text.Encoding.ASCII.GetBytes(ipaddress), (ushort)port, GobalData.AppSoftConfigInfo.SecondLoginUser, string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, screensendinfo.ScreenInfo.Obj.device_type == 9816 ? 2 : 0);
                    if (hand == IntPtr.Zero)
                    {
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("TCP connection control card failed!"), 0, null);

                        return false;
                    }
                    // The flag is sent once, and the handle is released before the result is
                    // examined.
                    int ret = NetCommSecondGeneration.set_screen_ip_flag_dwhand(hand, flag);
                    NetCommSecondGeneration.net_logout(hand);
                    if (ret != 0)
                    {
                        res = false;
                        // As in OnSetVolume, a failed second-generation result falls through to
                        // the shared report after the branch, which passes 100.
                        meg = string.Format(resString, okStr + failStr);
                    }
                    else
                    {
                        res = true;
                        meg = string.Format(resString, okStr + okStrS);
                    }
                }
                else
                {
                    // This login check also rejects a nonzero r_status, which OnSetVolume and
                    // OnAdjustBrightness do not check after login.
                    res = GobalData.cmdUtils.OnTCPAndLogin(ref screensendinfo, ref handlecmd, ref sndreturn, true, ref retmeg);
                    if (!res || sndreturn.r_status != 0)
                    {
                        meg = string.Format(resString, retmeg);
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, meg, 0, null);
                        return false;
                    }

                    // Success needs both a true return and r_status 0. On failure the session is
                    // closed before reporting.
                    res = GobalData.cmdUtils.OnSetIPDisplayFlag(handlecmd, GobalData.DEFULT_TIMEOUT_SEC, ref sndreturn, flag, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                    if (!res || sndreturn.r_status != 0)
                    {
                        GobalData.cmdUtils.OnTCPLogout(screensendinfo, handlecmd, ref sndreturn, true);

                        meg = string.Format(resString, okStr + failStr);

                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, meg, 0, null);

                        return false;
                    }

                    // The session is closed on success before the message is built.
                    GobalData.cmdUtils.OnTCPLogout(screensendinfo, handlecmd, ref sndreturn, true);

                    meg = string.Format(resString, okStr + okStrS);
                }
                // Shared report for both branches, reached only when neither returned early.
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, meg, 100, null);
            }
            catch (System.Exception exp)
            {
                // Exceptions are reported with the combined action and " failed!" text, and the
                // exception message itself stays in ErrorMeg.
                res = false;
                this.ErrorMeg = exp.Message;
                meg = string.Format(resString, okStr + failStr);
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, meg, 0, null);
            }
            return res;
        }
        #endregion

        #region 扫描配置：设置输出方式、查询输出方式
        /// <summary>
        /// 群组操作 - 设置输出方式
        /// </summary>
        /// <param name="screensendinfo"></param>
        /// <param name="flag">0-LED屏1-DVI/HDMI</param>
        /// <returns></returns>
        public bool OnSetOutputType(ScreenSendInfo screensendinfo, int flag)
        {
            bool res = false;
            string meg = "";
            string resString = "{0}\r\n";
            // The messages combine this action text with the suffixes below, as in
            // OnSetIPDisplayFlag.
            string okStr = GobalData.allcatalog.GetString("Set output type");
            string failStr = GobalData.allcatalog.GetString(" failed!");
            string okStrS = GobalData.allcatalog.GetString(" successed!");
            LedshowCommand.return_type sndreturn = new LedshowCommand.return_type();
            try
            {
                uint handlecmd = 0;
                string retmeg = "";
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Connection card") + "...", 0, null);

                if (screensendinfo.ScreenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)/////////第二代
                {
                    string ipaddress = "";
                    int port = 0;
                    res = FormPublicMethod.OnGetMainIPPort(screensendinfo.ScreenInfo, out ipaddress, out port, false,false,false);
                    if (!res)
                    {
                        if (port == -40)
                        {
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"), 0, null);
                            return false;
                        }
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, " failed!", 0, null);
                        return false;
                    }

                    // Login uses the same credential rule and the same device-type-9816 mode
                    // argument as the other methods.
                    IntPtr hand = NetCommSecondGeneration.net_login(System.Text.Encoding.ASCII.GetBytes(ipaddress), (ushort)port, GobalData.AppSoftConfigInfo.SecondLoginUser, string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, screensendinfo.ScreenInfo.Obj.device_type == 9816 ? 2 : 0);
                    if (hand == IntPtr.Zero)
                    {
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("TCP connection control card failed!"), 0, null);

                        return false;
                    }
                    // Unlike the other second-generation paths, the message is built before
                    // logout. No return comes between the two, so the handle is still released.
                    int ret = NetCommSecondGeneration.set_screen_output_type_dwhand(hand, flag);
                    if (ret != 0)
                    {
                        res = false;
                        meg = string.Format(resString, okStr + failStr);
                    }
                    else
                    {
                        res = true;
                        meg = string.Format(resString, okStr + okStrS);
                    }
                    // The handle is released on both outcomes before the shared report.
                    NetCommSecondGeneration.net_logout(hand);
                }
                else
                {
                    res = GobalData.cmdUtils.OnTCPAndLogin(ref screensendinfo, ref handlecmd, ref sndreturn, true, ref retmeg);
                    if (!res || sndreturn.r_status != 0)
                    {
                        meg = string.Format(resString, retmeg);
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, meg, 0, null);
                        return false;
                    }

                    // The flag is sent as given. Success needs a true return and r_status 0.
                    res = GobalData.cmdUtils.OnSetOutputType(handlecmd, GobalData.DEFULT_TIMEOUT_SEC, ref sndreturn, flag, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                    if (!res || sndreturn.r_status != 0)
                    {
                        GobalData.cmdUtils.OnTCPLogout(screensendinfo, handlecmd, ref sndreturn, true);

                        meg = string.Format(resString, okStr + failStr);

                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, meg, 0, null);

                        return false;
                    }

                    #region  重启
                    // A value above 1 in r_cmd_pcs_stat is taken as a request to restart the
                    // controller, and the same value is used as the wait time in seconds.
                    if (sndreturn.r_cmd_pcs_stat > 1)  // 需要用户重启
                    {
                        // Network modes 0, 2 and 3, or ip_mode 0, wait r_cmd_pcs_stat seconds. For
                        // example, a value of 5 blocks this thread for 5 seconds.
                        if (screensendinfo.ScreenInfo.Obj.network_mode == 0 || screensendinfo.ScreenInfo.Obj.network_mode == 2 || screensendinfo.ScreenInfo.Obj.network_mode == 3 || screensendinfo.ScreenInfo.Obj.ip_mode == 0)
                        {
                            meg = string.Format(GobalData.allcatalog.GetString("Restarting controller firmware (at least {0} seconds) ......"), (int)sndreturn.r_cmd_pcs_stat);
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, meg, 75, null);

                            System.Threading.Thread.Sleep(sndreturn.r_cmd_pcs_stat * 1000);
                        }

                        // Network mode 1 waits 10 seconds longer. If ip_mode is also 0, both waits
                        // run, so a value of 5 gives 5 + 15 = 20 seconds in total.
                        if (screensendinfo.ScreenInfo.Obj.network_mode == 1)
                        {
                            meg = string.Format(GobalData.allcatalog.GetString("Restarting controller firmware (at least {0} seconds) ......"), sndreturn.r_cmd_pcs_stat + 10);
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, meg, 75, null);

                            int index_ = sndreturn.r_cmd_pcs_stat + 10;
                            System.Threading.Thread.Sleep(index_ * 1000);
                        }
                        uint rtimerid = sndreturn.r_timerid;
                        // A fresh login after the wait decides the outcome. Only its bool result
                        // is checked, and r_status is not examined here.
                        res = GobalData.cmdUtils.OnTCPAndLogin(ref screensendinfo, ref handlecmd, ref sndreturn, true, ref retmeg);
                        if (!res)
                        {
                            meg = string.Format(resString, okStr + failStr);
                            this.ErrorMeg = okStr + failStr;
                            // On a failed re-login the handle from that attempt is logged out, and
                            // the combined failure text goes to ErrorMeg and fl.
                            GobalData.cmdUtils.OnTCPLogout(screensendinfo, handlecmd, ref sndreturn, true);
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, meg, 0, null);
                            return res;
                        }
                    }
                    #endregion

                    // Closes either the original session or the one reopened after the restart
                    // wait.
                    GobalData.cmdUtils.OnTCPLogout(screensendinfo, handlecmd, ref sndreturn, true);

                    meg = string.Format(resString, okStr + okStrS);
                }
                // Shared report for both branches. A failed second-generation result also reaches
                // this with 100.
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, meg, 100, null);
            }
            catch (System.Exception exp)
            {
                // Exceptions, including any thrown during the restart wait or re-login, end here
                // with res false.
                res = false;
                this.ErrorMeg = exp.Message;
                meg = string.Format(resString, okStr + failStr);
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, meg, 0, null);
            }
            return res;
        }

        /// <summary>
        /// 群组操作 - 查询输出方式
        /// </summary>
        /// <param name="screensendinfo"></param>
        /// <returns></returns>
        public bool OnCheckOutputType(ScreenSendInfo screensendinfo)
        {
            bool res = false;
            string meg = "";
            string resString = "{0}\r\n";
            // The final message pairs this action text with " successed!" or " failed!".
            string okStr = GobalData.allcatalog.GetString("Check output type");
            string failStr = GobalData.allcatalog.GetString(" failed!");
            string okStrS = GobalData.allcatalog.GetString(" successed!");
            LedshowCommand.return_type sndreturn = new LedshowCommand.return_type();
            try
            {
                uint handlecmd = 0;
                string retmeg = "";
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Connection card") + "...", 0, null);
                if (screensendinfo.ScreenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    int error = -1;
                    string ipaddress = "";
                    int port = 0;
                    res = FormPublicMethod.OnGetMainIPPort(screensendinfo.ScreenInfo.Obj, out ipaddress, out port, false,false,false);
                    if (!res)
                    {
                        if (port == -40)
                        {
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"), 0, null);
                            return false;
                        }
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString(" failed!"), 0, null);
                        return false;
                    }

                    // Unlike the other methods, a zero handle does not return here. Because error
                    // is still -1, it falls into the failure branch below.
                    IntPtr hand = NetCommSecondGeneration.net_login(System.Text.Encoding.ASCII.GetBytes(ipaddress), (ushort)port, GobalData.AppSoftConfigInfo.SecondLoginUser, string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, screensendinfo.ScreenInfo.Obj.device_type == 9816 ? 2 : 0);
                    if (hand != IntPtr.Zero)
                    {
                        int newtyp = -1;
                        // newtyp starts at -1 and is only mapped if the call changed it: 0 stores
                        // "LED Screen" and any other value stores "DVI/HDMI".
                        error = NetCommSecondGeneration.get_screen_output_type_dwhand(hand, ref newtyp);
                        if (newtyp != -1)
                        {
                            screensendinfo.ScreenInfo.Obj.output_style = newtyp == 0 ? "LED Screen" : "DVI/HDMI";
                        }
                        // Logout happens only when a handle was obtained, and before the error
                        // check.
                        NetCommSecondGeneration.net_logout(hand);
                    }
                    if (error != 0)
                    {
                        res = false;
                        // The failure report uses the bare translated " failed!" text, without the
                        // action name.
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString(" failed!"), 0, null);
                        return false;
                    }
                    else
                    {
                        res = true;
                        // No return here: success continues to the shared report after the branch,
                        // so the second-generation path passes fl two success messages.
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString(" successed!"), 100, null);
                    }
                }
                else
                {
                    res = GobalData.cmdUtils.OnTCPAndLogin(ref screensendinfo, ref handlecmd, ref sndreturn, true, ref retmeg);
                    if (!res || sndreturn.r_status != 0)
                    {
                        meg = string.Format(resString, retmeg);
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, meg, 0, null);
                        return false;
                    }


                    // 查询当前输出方式
                    LedNetPropertyInfo outputType = new LedNetPropertyInfo();
                    // Queries the property named "OutputType" into outputType. Its propertyVal of
                    // "0" is then stored as "LED Screen", and any other value as "DVI/HDMI".
                    res = GobalData.cmdUtils.OnConfQueryProperty(handlecmd, GobalData.DEFULT_TIMEOUT_SEC, ref sndreturn, "OutputType", out outputType, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                    if (!res || sndreturn.r_status != 0)
                    {
                        GobalData.cmdUtils.OnTCPLogout(screensendinfo, handlecmd, ref sndreturn, true);

                        meg = string.Format(resString, okStr + failStr);

                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, meg, 0, null);

                        return false;
                    }
                    // 设置数据
                    screensendinfo.ScreenInfo.Obj.output_style = outputType.propertyVal.Equals("0") ? "LED Screen" : "DVI/HDMI";

                    // The session is closed after output_style has been updated on the screen
                    // object.
                    GobalData.cmdUtils.OnTCPLogout(screensendinfo, handlecmd, ref sndreturn, true);
                }
                // Both branches reach this on success. It is the only fl call in this file whose
                // last argument is a value, the stored output_style, rather than null.
                meg = string.Format(resString, okStr + okStrS);
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, meg, 100, screensendinfo.ScreenInfo.Obj.output_style);
            }
            catch (System.Exception exp)
            {
                // On an exception output_style keeps whatever was last stored, and the method
                // returns false.
                res = false;
                this.ErrorMeg = exp.Message;
                meg = string.Format(resString, okStr + failStr);
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, meg, 0, null);
            }
            return res;
        }
        #endregion
    }
}
