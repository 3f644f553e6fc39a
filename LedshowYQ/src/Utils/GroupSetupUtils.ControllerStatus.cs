/*
 * Queries and controls an LED controller card over the network for one screen at a time. It reads
 * firmware versions and screen status or work mode, reboots the controller, takes a screen capture
 * and fetches logs. The firmware and status queries have two paths chosen by the screen's protocol
 * version. On the second-generation path the code resolves the address, checks the credentials
 * with get_barcode, opens an IntPtr handle with net_login, sends one command and then calls
 * net_logout. On the other path it logs in through GobalData.cmdUtils with a UInt32 handle. The
 * reboot, capture and log methods act only on the second-generation protocol. Progress goes out
 * through fl.Invoke as a screen id, an IP, a localized message and a percentage.
 */
using System;
using System.Collections.Generic;
using System.Web.Services;
using Alrerel.Utils.Helper;
using XPTable.Models;
using LedshowYQ.BrireLix;
using Dratarex.Utils;
using System.Text;
using UIA.Utils;
using log4net;
using System.Collections;
using Aspose.Words;
using LeshowSecondCommand;
using Ledshow.Controller;

namespace LedshowYQ.Utils
{
    public partial class GroupSetupUtils : ITask
    {
        /// <summary>
        /// Reads the application info of an already logged-in controller into ledcard_app_info from
        /// fixed offsets of a 4096-byte reply. If the library call fails or reports a nonzero
        /// r_status, it returns false before any field is written. Callers must pass a handle from
        /// OnTCPAndLogin; OnQueryCurFirmwareInfo does this on its non-second-generation path.
        /// </summary>
        public static bool OnAppQueryCurrInfo(UInt32 dwHand, int timeout_sec, ref LedCardAppInfo ledcard_app_info)
        {
            byte[] buffer = new byte[4096];
            Int32 size = 0;
            LedshowCommand.return_type return_status = new LedshowCommand.return_type();

            // The library fills buffer and reports a length in size. The fields below are taken
            // from fixed positions in buffer.
            bool result = LedshowCommand.LedNetServerLibAPI.App_QueryCurrInfo(dwHand,timeout_sec,ref return_status,buffer,ref size);
            if (!result || return_status.r_status != 0)
            {
                return false;
            }

            ledcard_app_info.AppName = System.Text.ASCIIEncoding.ASCII.GetString(buffer, 0, LCDW_MIN);
            ledcard_app_info.Version = System.Text.ASCIIEncoding.ASCII.GetString(buffer, LCDW_MIN, 8);
            // Datetime is read as 20 ASCII bytes starting at offset 136, which is 128 plus 8.
            ledcard_app_info.Datetime = System.Text.ASCIIEncoding.ASCII.GetString(buffer, 128 + 8, 20);
            // The byte at offset 156 holds the number of 9-byte version entries that follow. Being
            // a byte, the count is at most 255. For the last possible entry, n = 254, the offset
            // is 157 + 2286 = 2443, so reads end at byte 2451, well inside the 4096-byte buffer.
            byte number = buffer[156];
            byte type = 0;
            int offset = 0;
            string ver = "";
            ledcard_app_info.AppName = "";
            ledcard_app_info.XSerVersion = "";
            for (int n = 0; n < number; n++)
            {
                // Entries start right after the count byte. Each one is a type byte followed by 8
                // ASCII version bytes. For example, n = 2 gives offset 175: the type is at 175 and
                // the version text is at 176 through 183.
                offset = 157 + n * 9;
                type = buffer[offset];
                ver = System.Text.ASCIIEncoding.ASCII.GetString(buffer, offset+1, 8);
                // Type 0 fills XSerVersion and type 1 fills AppVersion, while other types are
                // skipped. If a type repeats, the later entry overwrites the earlier one.
                if (type == 0)
                    ledcard_app_info.XSerVersion = ver;
                else if(type == 1)
                    ledcard_app_info.AppVersion = ver;
            }
            // result is always true here, because the failure case has already returned.
            return result;
        }

        /// <summary>
        /// Reads the controller's firmware and application versions and delivers them to the caller
        /// as the last argument of the final fl.Invoke. The return value is true only when the read
        /// succeeded. Early failures report a localized message at 0 percent and return false.
        /// </summary>
        public bool OnQueryCurFirmwareInfo(ScreenSendInfo screensendinfo)
        {
            bool result = false;
            string messageFormat = "{0}\r\n";
            string msg = "";
            string viewID = "";
            // The localized suffixes are appended to viewID to build the failure and success
            // messages used throughout.
            string failedSuffix = GobalData.allcatalog.GetString(" failed!");
            string succeededSuffix = GobalData.allcatalog.GetString(" successed!");

            // hand stays 0 unless OnTCPAndLogin sets it. The catch block passes whatever value it
            // holds to OnTCPLogout.
            UInt32 hand = 0;
            LedshowCommand.return_type return_status = new LedshowCommand.return_type();
            try
            {
                viewID = GobalData.allcatalog.GetString("Check the firmware");
                string message = "";
                // First progress report, at 0 percent, before any connection is attempted.
                fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Connection card") + "...", 0, null);
                LedCardAppInfo ledcard_app_info = new LedCardAppInfo();
                // Second-generation controllers are handled by NetCommSecondGeneration with an
                // IntPtr handle. Every other protocol version goes through GobalData.cmdUtils with
                // a UInt32 handle.
                if (screensendinfo.ScreenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    string tIPv6 = "";
                    int tPort = 0;
                    // OnGetMainIPPort resolves the controller address and port. On failure, tPort
                    // carries a code, and -40 is reported as several controllers found on the LAN
                    // while in direct-link mode.
                    result = FormPublicMethod.OnGetMainIPPort(screensendinfo.ScreenInfo, out tIPv6, out tPort, false, false, false);
                    if (!result)
                    {
                        if (tPort == -40)
                        {
                            fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"), 0, null);
                            return false;
                        }
                        // Any other address failure is reported with the unlocalized " failed!"
                        // text.
                        fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, " failed!", 0, null);

                        return false;
                    }

                    byte[] wday_ver = new byte[128];
                    int timer0_out = -1;
                    // get_barcode is called before login with the address bytes, the port, the
                    // configured user and a password. A nonempty GobalData.communicationPwd takes
                    // precedence over the configured SecondLoginPwd. A return of 22 is handled as
                    // a wrong password.
                    timer0_out = LeshowSecondCommand.NetCommSecondGeneration.get_barcode(ASCIIEncoding.ASCII.GetBytes(tIPv6), (UInt16)tPort, GobalData.AppSoftConfigInfo.SecondLoginUser, string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, wday_ver);
                    if (timer0_out == 22)
                    {
                        // The screen object itself is changed here, so after a password failure
                        // the caller sees van_user set to "pwd".
                        screensendinfo.ScreenInfo.Obj.van_user = "pwd";
                        fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Password is error!"), 0, null);
                        return false;
                    }
                    // Any other nonzero result stops the method before login, so no handle is ever
                    // opened in this case.
                    if (timer0_out != 0)
                    {
                        fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, String.Format(messageFormat, viewID + failedSuffix), 0, null);
                        return false;
                    }

                    // The last login argument is 2 for DEVICE_9816 and 0 for every other device
                    // type. A returned IntPtr.Zero means the login failed.
                    IntPtr dwHand_p = LeshowSecondCommand.NetCommSecondGeneration.net_login(ASCIIEncoding.ASCII.GetBytes(tIPv6), (UInt16)tPort, GobalData.AppSoftConfigInfo.SecondLoginUser, string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, screensendinfo.ScreenInfo.Obj.device_type == EQUIPMENT_TYPE.DEVICE_9816 ? 2 : 0);

                    if (dwHand_p == IntPtr.Zero)
                    {
                        fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("TCP connection control card failed!"), 0, null);
                        return false;
                    }
                    // Each fixed 64-byte buffer is handed to the native version call, and the
                    // decoded text is cut at the first NUL character.
                    byte[] hardwareinfo = new byte[64];
                    byte[] fpgaVer_p = new byte[64];
                    byte[] appName_p = new byte[64];
                    byte[] appVer_p = new byte[64];
                    byte[] gprs_info = new byte[64];
                    // A return of 0 means the version buffers were filled. Any other value leads
                    // to the failure message below.
                    int ret = LeshowSecondCommand.NetCommSecondGeneration.get_firmware_version_dwhand(dwHand_p, hardwareinfo, appVer_p, gprs_info);
                    if (ret != 0)
                    {
                        result = false;
                        msg = String.Format(messageFormat, viewID + failedSuffix);
                    }
                    else
                    {
                        ledcard_app_info.Datetime = Encoding.Unicode.GetString(fpgaVer_p).Split(new char[] { '\0' })[0];
                        // The buffers are decoded as UTF-16 little-endian and cut at the first NUL
                        // character. For example, the bytes 0x33 0x00 0x2E 0x00 0x00 0x00 decode
                        // to "3." followed by a NUL, so the text kept is "3.".
                        ledcard_app_info.AppVersion = Encoding.Unicode.GetString(appVer_p).Split(new char[] { '\0' })[0];
                        ledcard_app_info.AppName = Encoding.Unicode.GetString(appName_p).Split(new char[] { '\0' })[0];
                        ledcard_app_info.Version = Encoding.Unicode.GetString(hardwareinfo).Split(new char[] { '\0' })[0];
                        ledcard_app_info.FPGAVersion = Encoding.Unicode.GetString(gprs_info).Split(new char[] { '\0' })[0];
                        // XSerVersion is copied from Version, so on this path both fields hold the
                        // same hardware string.
                        ledcard_app_info.XSerVersion = ledcard_app_info.Version;
                        result = true;
                        msg = String.Format(messageFormat, viewID + succeededSuffix);
                    }
                    // The handle is released whether the version read succeeded or not, before the
                    // shared final report.
                    LeshowSecondCommand.NetCommSecondGeneration.net_logout(dwHand_p);
                }
                else
                {
                    // OnTCPAndLogin sets hand and return_status and may update screensendinfo
                    // through the ref parameter. Both the boolean result and r_status must
                    // indicate success.
                    result = GobalData.cmdUtils.OnTCPAndLogin(ref screensendinfo, ref hand, ref return_status, true, ref message, false);
                    if (!result || return_status.r_status != 0)
                    {
                        msg = GobalData.allcatalog.GetString("TCP connection control card failed!");
                        fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, msg, 0, null);
                        return false;
                    }
                    msg = String.Format(messageFormat, viewID + " ......");
                    // Progress is set to 90 percent before the query, which may block for up to
                    // the default timeout.
                    fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, msg, 90, null);

                    result = OnAppQueryCurrInfo(hand, GobalData.DEFULT_TIMEOUT_SEC, ref ledcard_app_info);
                    if (!result)
                    {
                        msg = String.Format(messageFormat, viewID + failedSuffix);
                        fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, msg, 0, null);
                        // The session is logged out before the early return so the handle is not
                        // left open on the controller.
                        GobalData.cmdUtils.OnTCPLogout(screensendinfo, hand, ref return_status, true);
                        return result;
                    }

                    msg = String.Format(messageFormat, viewID + succeededSuffix);
                    GobalData.cmdUtils.OnTCPLogout(screensendinfo, hand, ref return_status, true);
                }

                // Final report at 100 percent, carrying ledcard_app_info. This is the only point
                // where the caller receives the version fields.
                fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, msg, 100, ledcard_app_info);
            }
            catch (Exception err)
            {
                // The exception text is appended to the failure message and kept in ErrorMeg.
                // OnTCPLogout is then called with the current hand value before the failure is
                // reported at 0 percent.
                msg = String.Format(messageFormat, viewID + failedSuffix + err.Message);
                result = false;
                this.ErrorMeg = err.Message;
                GobalData.cmdUtils.OnTCPLogout(screensendinfo, hand, ref return_status, true);
                fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, msg, 0, null);
            }
            return result;
        }

        /// <summary>
        /// Reads the controller's screen parameters into cs and collects readable mode labels into
        /// workStatus. The output-type label comes first, then the work-mode label, and either may
        /// be missing. Both out parameters are assigned before the try block, so callers get
        /// non-null objects even when the method returns early or throws internally.
        /// </summary>
        public bool OnQueryControllerStatus(ScreenSendInfo screensendinfo, out ScreenParameter cs, out IList<string> workStatus)
        {
            bool result = false;
            string messageFormat = "{0}\r\n";
            string msg = "";
            string viewID = "";
            string failedSuffix = GobalData.allcatalog.GetString(" failed!");
            string succeededSuffix = GobalData.allcatalog.GetString(" successed!");
            UInt32 hand = 0;
            LedshowCommand.return_type return_status = new LedshowCommand.return_type();

            cs = new ScreenParameter();
            workStatus = new List<string>();
            try
            {
                // viewID is built by joining two localized strings, with no separator between
                // them.
                viewID = GobalData.allcatalog.GetString("Controller") + GobalData.allcatalog.GetString("Check the screen state");
                string message = "";
                fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Connection card") + "...", 0, null);

                if (screensendinfo.ScreenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    string tIPv6 = "";
                    int tPort = 0;
                    result = FormPublicMethod.OnGetMainIPPort(screensendinfo.ScreenInfo, out tIPv6, out tPort, false, false, false);
                    if (!result)
                    {
                        if (tPort == -40)
                        {
                            fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"), 0, null);
                            return false;
                        }
                        fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, " failed!", 0, null);

                        return false;
                    }

                    byte[] wday_ver = new byte[128];
                    int timer0_out = -1;
                    timer0_out = LeshowSecondCommand.NetCommSecondGeneration.get_barcode(ASCIIEncoding.ASCII.GetBytes(tIPv6), (UInt16)tPort, GobalData.AppSoftConfigInfo.SecondLoginUser, string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, wday_ver);
                    if (timer0_out == 22)
                    {
                        screensendinfo.ScreenInfo.Obj.van_user = "pwd";
                        fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Password is error!"), 0, null);
                        return false;
                    }
                    if (timer0_out != 0)
                    {
                        fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, String.Format(messageFormat, viewID + failedSuffix), 0, null);
                        return false;
                    }

                    IntPtr dwHand_p = LeshowSecondCommand.NetCommSecondGeneration.net_login(ASCIIEncoding.ASCII.GetBytes(tIPv6), (UInt16)tPort, GobalData.AppSoftConfigInfo.SecondLoginUser, string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, screensendinfo.ScreenInfo.Obj.device_type == EQUIPMENT_TYPE.DEVICE_9816 ? 2 : 0);

                    if (dwHand_p == IntPtr.Zero)
                    {
                        fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("TCP connection control card failed!"), 0, null);
                        return false;
                    }

                    // Buffers the native status call fills. The screen on/off buffer is the
                    // largest, at 8192 bytes.
                    byte[] rtc_Time = new byte[128];
                    byte[] screenName = new byte[128];
                    byte[] scrOnOff = new byte[8192];
                    byte[] s_language = new byte[128];
                    byte[] gps_Status = new byte[128];
                    int forceToShowPro = 0;//强制切换节目
                    int sc_Brightness = 0;//亮度
                    int brightReg_t = 0;//亮度自动调节设置
                    int sc_vol = 0;//声音
                    int scrFlock = 0;//屏幕是否上锁 1 已上锁 0 未上锁
                    int scrPlock = 0;//导控是否上锁
                    int syncMode = 0;
                    int scrAVOut = 0;//同步模式
                    // A return of 0 means every ref integer and byte buffer has been written. Any
                    // other value leaves cs at its defaults and reports failure.
                    int ret = LeshowSecondCommand.NetCommSecondGeneration.get_screen_status_dwhand(dwHand_p, ref forceToShowPro, ref sc_Brightness, ref brightReg_t,
                          ref sc_vol, ref scrFlock, ref scrPlock, ref syncMode, ref scrAVOut, rtc_Time, screenName, scrOnOff, s_language, gps_Status);
                    if (ret != 0)
                    {
                        result = false;
                        msg = String.Format(messageFormat, viewID + failedSuffix);
                    }
                    else
                    {
                        result = true;
                        // The integer readings are narrowed to byte. In C#'s default unchecked
                        // context only the low 8 bits are kept, so a value of 300 would become 44.
                        cs.ForceSwitchScreen = (byte)forceToShowPro;
                        cs.Brightness = (byte)sc_Brightness;
                        cs.BrightnessAdjMode = (byte)brightReg_t;
                        cs.Volume = (byte)sc_vol;
                        cs.ScreenLockStatus = (byte)scrFlock;
                        cs.ProgramLockStatus = (byte)scrPlock;
                        // The clock text is decoded as UTF-16 up to the first NUL. It must hold a
                        // date and a time separated by a space, with the date parts split by '-'
                        // and the time parts split by ':'. If the space is missing, the index
                        // access throws; a non-numeric or out-of-range part makes Parse throw.
                        // Either exception falls to the catch block and is reported as a failure.
                        string sDateTime = System.Text.Encoding.Unicode.GetString(rtc_Time).Split(new char[] { '\0' })[0];

                        string[] dateAndTimeStr = sDateTime.Split(new char[] { ' ' });
                        string[] arrDateStr = dateAndTimeStr[0].Split(new char[] { '-' });
                        string[] arrTimeStr = dateAndTimeStr[1].Split(new char[] { ':' });
                        cs.RTCYear = UInt16.Parse(arrDateStr[0]);
                        cs.RTCMonth = byte.Parse(arrDateStr[1]);
                        cs.RTCDate = byte.Parse(arrDateStr[2]);
                        cs.RTCHour = byte.Parse(arrTimeStr[0]);
                        cs.RTCMinute = byte.Parse(arrTimeStr[1]);
                        cs.RTCSecond = byte.Parse(arrTimeStr[2]);
                        // These four fields hold the raw byte arrays as filled, not decoded text.
                        cs.ControllerName = screenName;
                        cs.ScreenCustomerOnoff = scrOnOff;
                        cs.ScreenLanguage = s_language;
                        cs.ScreenGps = gps_Status;

                        // syncMode -1 adds no label, 0 adds "LED Screen", and any other value adds
                        // "DVI/HDMI".
                        if (syncMode == -1)
                        {
                        }
                        else if (syncMode == 0)
                        {
                            workStatus.Add(GobalData.allcatalog.GetString("LED Screen"));
                        }
                        else
                        {
                            workStatus.Add(GobalData.allcatalog.GetString("DVI/HDMI"));
                        }

                        // scrAVOut follows the same scheme: -1 adds nothing, 0 adds the
                        // asynchronous label, and any other value adds the DVI/HDMI
                        // synchronization label. So this path yields zero to two entries.
                        if (scrAVOut == -1)
                        {
                        }
                        else if (scrAVOut == 0)
                        {

                            workStatus.Add(GobalData.allcatalog.GetString("Asynchronous mode(Memory playback)"));
                        }
                        else
                        {

                            workStatus.Add(GobalData.allcatalog.GetString("Synchronization mode(DVI/HDMI)"));
                        }

                        msg = String.Format(messageFormat, viewID + succeededSuffix);
                    }

                    // The handle is released on both outcomes, before the shared final report.
                    LeshowSecondCommand.NetCommSecondGeneration.net_logout(dwHand_p);
                }
                else
                {
                    result = GobalData.cmdUtils.OnTCPAndLogin(ref screensendinfo, ref hand, ref return_status, true, ref message, false);
                    if (!result || return_status.r_status != 0)
                    {
                        msg = GobalData.allcatalog.GetString("TCP connection control card failed!");
                        fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, msg, 0, null);
                        return false;
                    }
                    msg = String.Format(messageFormat, viewID + " ......");
                    fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, msg, 90, null);

                    // On this path cs is replaced by the object that
                    // cmdUtils.OnQueryControllerStatus returns through its out parameter. The
                    // object created at the top of the method is discarded. The NACK resend count
                    // and wait time are passed through to that call.
                    result = GobalData.cmdUtils.OnQueryControllerStatus(hand, GobalData.DEFULT_TIMEOUT_SEC, ref return_status, out cs, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                    if (!result)
                    {
                        msg = String.Format(messageFormat, viewID + failedSuffix);
                        fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, msg, 0, null);
                        GobalData.cmdUtils.OnTCPLogout(screensendinfo, hand, ref return_status, true);
                        return result;
                    }

                    // Only DVISYSTEL_1880 devices are asked for the "OutputType" property. A
                    // failure there ends the method with a logout, just as a failed status query
                    // does.
                    if (screensendinfo.ScreenInfo.Obj.device_type == EQUIPMENT_TYPE.DVISYSTEL_1880)
                    {
                        LedNetPropertyInfo ledshow_property;
                        result = GobalData.cmdUtils.OnConfQueryProperty(hand, GobalData.DEFULT_TIMEOUT_SEC, ref return_status, "OutputType", out ledshow_property, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                        if (!result)
                        {
                            msg = String.Format(messageFormat, viewID + failedSuffix);
                            fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, msg, 0, null);
                            GobalData.cmdUtils.OnTCPLogout(screensendinfo, hand, ref return_status, true);
                            return result;
                        }

                        // Only the values "0" and "1" add a label. Any other value adds nothing to
                        // workStatus.
                        if (ledshow_property.propertyVal.Equals("0"))
                        {
                            workStatus.Add(GobalData.allcatalog.GetString("LED Screen"));
                        }
                        else if (ledshow_property.propertyVal.Equals("1"))
                        {
                            workStatus.Add(GobalData.allcatalog.GetString("DVI/HDMI"));
                        }
                    }

                    LedNetPropertyInfo ledshow_property1;
                    // The "WorkMode" property is read for every device type on this path. Its
                    // result overwrites result, so a failure here makes the whole method fail even
                    // if the status query succeeded.
                    result = GobalData.cmdUtils.OnConfQueryProperty(hand, GobalData.DEFULT_TIMEOUT_SEC, ref return_status, "WorkMode", out ledshow_property1, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                    if (!result)
                    {
                        msg = String.Format(messageFormat, viewID + failedSuffix);
                        fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, msg, 0, null);
                        GobalData.cmdUtils.OnTCPLogout(screensendinfo, hand, ref return_status, true);
                        return result;
                    }

                    // "0" maps to asynchronous mode, "1" to CVBS synchronization and "2" to
                    // DVI/HDMI synchronization. Other values add no label.
                    if (ledshow_property1.propertyVal.Equals("0"))
                    {
                        workStatus.Add(GobalData.allcatalog.GetString("Asynchronous mode(Memory playback)"));
                    }
                    else if (ledshow_property1.propertyVal.Equals("1"))
                    {
                        workStatus.Add(GobalData.allcatalog.GetString("Synchronization mode(CVBS)"));
                    }
                    else if (ledshow_property1.propertyVal.Equals("2"))
                    {
                        workStatus.Add(GobalData.allcatalog.GetString("Synchronization mode(DVI/HDMI)"));
                    }


                    msg = String.Format(messageFormat, viewID + succeededSuffix);
                    GobalData.cmdUtils.OnTCPLogout(screensendinfo, hand, ref return_status, true);
                }

                // The final report is 100 percent on success and 0 percent otherwise. A nonzero
                // native status on the second-generation path arrives here with the failure
                // message already set.
                if (result)
                {
                    fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, msg, 100, null);
                }
                else
                {
                    fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, msg, 0, null);
                }
            }
            catch (Exception err)
            {
                // The exception text is kept in ErrorMeg. OnTCPLogout is called with the current
                // hand value, and the failure is reported at 0 percent.
                msg = String.Format(messageFormat, viewID + failedSuffix + err.Message);
                result = false;
                this.ErrorMeg = err.Message;
                GobalData.cmdUtils.OnTCPLogout(screensendinfo, hand, ref return_status, true);
                fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, msg, 0, null);
            }
            return result;
        }

        /// <summary>
        /// Reboots a second-generation controller by resolving its address, logging in, sending
        /// restart_boot_dwhand and logging out. Unlike the query methods, it makes no get_barcode
        /// check and has no try/catch, so exceptions from these calls reach the caller.
        /// </summary>
        public bool OnReboot(ScreenSendInfo screensendinfo)
        {
            if (screensendinfo.ScreenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
            {
                string tIPv6 = "";
                // Address resolution and its -40 multiple-controller case are handled the same way
                // as in the query methods.
                int tPort = 0;
                bool result = FormPublicMethod.OnGetMainIPPort(screensendinfo.ScreenInfo, out tIPv6, out tPort, false, false, false);
                if (!result)
                {
                    if (tPort == -40)
                    {
                        fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"), 0, null);
                        return false;
                    }
                    fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, " failed!", 0, null);

                    return false;
                }

                // The login mode is 2 for DEVICE_9816 and 0 otherwise, with the same password
                // precedence as the other methods.
                IntPtr dwHand_p = LeshowSecondCommand.NetCommSecondGeneration.net_login(ASCIIEncoding.ASCII.GetBytes(tIPv6), (UInt16)tPort, GobalData.AppSoftConfigInfo.SecondLoginUser, string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, screensendinfo.ScreenInfo.Obj.device_type == EQUIPMENT_TYPE.DEVICE_9816 ? 2 : 0);

                if (dwHand_p == IntPtr.Zero)
                {
                    fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("TCP connection control card failed!"), 0, null);
                    return false;
                }
                // restart_boot_dwhand is called, and then the handle is released with net_logout.
                int ret = LeshowSecondCommand.NetCommSecondGeneration.restart_boot_dwhand(dwHand_p);
                LeshowSecondCommand.NetCommSecondGeneration.net_logout(dwHand_p);
            }
            return true;
        }

        /// <summary>
        /// Takes a preview capture on a second-generation controller and downloads it to
        /// destFilePath. The controller first saves the capture under a path it returns. The code
        /// copies that capture to a temporary file, downloads the copy, then deletes it. Progress
        /// at 100 percent is reported only on success, and exceptions are logged and turn into
        /// false.
        /// </summary>
        public bool OnGetScreenCapture(ScreenSendInfo screensendinfo, string destFilePath)
        {
            try
            {
                bool result = false;
                string failedSuffix = GobalData.allcatalog.GetString(" failed!");
                string succeededSuffix = GobalData.allcatalog.GetString(" successed!");

                fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Connection card") + "...", 0, null);

                if (screensendinfo.ScreenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    string tIPv6 = "";
                    int tPort = 0;
                    result = FormPublicMethod.OnGetMainIPPort(screensendinfo.ScreenInfo, out tIPv6, out tPort, false, false, false);
                    if (!result)
                    {
                        if (tPort == -40)
                        {
                            fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"), 0, null);
                            return false;
                        }
                        fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, " failed!", 0, null);

                        return false;
                    }

                    // Same credential check as the query methods. A return of 22 marks the screen
                    // with "pwd" and reports a wrong password.
                    byte[] wday_ver = new byte[128];
                    int timer0_out = -1;
                    timer0_out = LeshowSecondCommand.NetCommSecondGeneration.get_barcode(ASCIIEncoding.ASCII.GetBytes(tIPv6), (UInt16)tPort, GobalData.AppSoftConfigInfo.SecondLoginUser, string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, wday_ver);
                    if (timer0_out == 22)
                    {
                        screensendinfo.ScreenInfo.Obj.van_user = "pwd";
                        fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Password is error!"), 0, null);
                        return false;
                    }
                    if (timer0_out != 0)
                    {
                        fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, failedSuffix, 0, null);
                        return false;
                    }

                    IntPtr dwHand_p = LeshowSecondCommand.NetCommSecondGeneration.net_login(ASCIIEncoding.ASCII.GetBytes(tIPv6), (UInt16)tPort, GobalData.AppSoftConfigInfo.SecondLoginUser, string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, screensendinfo.ScreenInfo.Obj.device_type == EQUIPMENT_TYPE.DEVICE_9816 ? 2 : 0);

                    if (dwHand_p == IntPtr.Zero)
                    {
                        fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("TCP connection control card failed!"), 0, null);
                        return false;
                    }

                    // The preview size is capped at 629 by 429. For example, a 1024 by 256 screen
                    // gives w 629 and h 256.
                    int w = screensendinfo.ScreenInfo.Obj.w < 629 ? screensendinfo.ScreenInfo.Obj.w : 629; //预览图片宽度
                    int h = screensendinfo.ScreenInfo.Obj.h < 429 ? screensendinfo.ScreenInfo.Obj.h : 429; //预览图片高度
                    int sc_restart_time_out = 0;
                    int scr_prev_wait_time = 0;
                    byte[] screenName = new byte[128];
                    // Besides taking the capture, this call returns a restart wait in seconds, a
                    // preview wait in seconds and, in screenName, the capture's path on the
                    // controller as UTF-16 text.
                    int ret = LeshowSecondCommand.NetCommSecondGeneration.get_screen_capture_dwhand1(dwHand_p, destFilePath,
                        w, h, ref sc_restart_time_out,
                                ref scr_prev_wait_time, screenName);
                    string scrCapturePath = Encoding.Unicode.GetString(screenName).Split(new char[] { '\0' })[0];
                    // The deadline is set before the restart sleep, so that sleep uses up part of
                    // the wait. For example, a preview wait of 10 seconds with a restart of 15
                    // seconds leaves the deadline already passed, and the loop below makes a
                    // single pass.
                    DateTime endTime = DateTime.Now.AddSeconds(scr_prev_wait_time);
                    if (sc_restart_time_out > 0)
                    {
                        fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, string.Format(GobalData.allcatalog.GetString("Restarting controller firmware (at least {0} seconds) ......"), sc_restart_time_out), 30, null);
                        // Blocks the calling thread for the full restart time, in milliseconds.
                        System.Threading.Thread.Sleep(sc_restart_time_out * 1000);
                    }
                    ret = -1;
                    // Temporary name on the controller: the share folder plus a fresh GUID with a
                    // .jpg extension. This keeps each capture's copy separate.
                    string srcPath = @"share/" + Alrerel.Utils.Helper.GlobalHelper.OnCreateGuid() + ".jpg";
                    // If no capture path was returned, the method logs out and returns false
                    // without sending a failure message.
                    if (string.IsNullOrEmpty(scrCapturePath))
                    {
                        LeshowSecondCommand.NetCommSecondGeneration.net_logout(dwHand_p);
                        return false;
                    }
                    // The capture is copied to the temporary path. A nonzero return makes the loop
                    // below skip every download attempt.
                    ret = LeshowSecondCommand.NetCommSecondGeneration.copy_file_dwhand1(dwHand_p,scrCapturePath, srcPath);

                    // The loop polls every 500 ms until the download succeeds or the deadline
                    // passes. If the copy failed, ret stays nonzero and the loop waits out the
                    // whole deadline without downloading. If the deadline has already passed, one
                    // download is still attempted.
                    do
                    {
                        System.Threading.Thread.Sleep(500);
                        if (ret == 0)
                        {
                            ret = LeshowSecondCommand.NetCommSecondGeneration.download_file_dwhand(dwHand_p, srcPath, destFilePath);
                        }

                        if (ret == 0)
                        {
                            break;
                        }
                    } while (endTime > DateTime.Now);

                    // The temporary copy is deleted through a separate address-based call, not the
                    // open handle. The download result kept in ret decides the reported result.
                    LeshowSecondCommand.NetCommSecondGeneration.delete_file(ASCIIEncoding.ASCII.GetBytes(tIPv6), (UInt16)tPort, GobalData.AppSoftConfigInfo.SecondLoginUser, string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, srcPath);
                    LeshowSecondCommand.NetCommSecondGeneration.net_logout(dwHand_p);
                    // Success is reported with an empty message at 100 percent. A failed download
                    // returns false without a progress message.
                    if (ret == 0)
                    {
                        result = true;
                        fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, "", 100, null);
                    }
                }

                // result is still false here for any protocol other than the second generation.
                return result;
            }
            catch (Exception err)
            {
                // The exception is only logged, and no progress message is sent to fl.
                logger.ErrorFormat("OnGetScreenCapture >> ERROR>{0:s}", err.Message);
                return false;
            }
        }

        /// <summary>
        /// Fetches the controller's log for a second-generation screen into the two caller-supplied
        /// paths with a single native call. Success is reported at 100 percent. A nonzero return,
        /// or any other protocol version, gives false without a final message, and exceptions are
        /// logged and turn into false.
        /// </summary>
        public bool OnGetScreenLog(ScreenSendInfo screensendinfo, string destFilePath, string destFilePath1)
        {
            try
            {
                bool result = false;
                string failedSuffix = GobalData.allcatalog.GetString(" failed!");
                string succeededSuffix = GobalData.allcatalog.GetString(" successed!");

                string viewID = GobalData.allcatalog.GetString("Check") + GobalData.allcatalog.GetString("Log Info");
                fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Connection card") + "...", 0, null);

                if (screensendinfo.ScreenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    string tIPv6 = "";
                    int tPort = 0;
                    result = FormPublicMethod.OnGetMainIPPort(screensendinfo.ScreenInfo, out tIPv6, out tPort, false, false, false);
                    if (!result)
                    {
                        if (tPort == -40)
                        {
                            fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"), 0, null);
                            return false;
                        }
                        fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, " failed!", 0, null);

                        return false;
                    }
                    // Same credential check as the other methods. Failures other than a wrong
                    // password are reported with the log viewID and the failure suffix.
                    byte[] wday_ver = new byte[128];
                    int timer0_out = -1;
                    timer0_out = LeshowSecondCommand.NetCommSecondGeneration.get_barcode(ASCIIEncoding.ASCII.GetBytes(tIPv6), (UInt16)tPort, GobalData.AppSoftConfigInfo.SecondLoginUser, string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, wday_ver);
                    if (timer0_out == 22)
                    {
                        screensendinfo.ScreenInfo.Obj.van_user = "pwd";
                        fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Password is error!"), 0, null);
                        return false;
                    }
                    if (timer0_out != 0)
                    {
                        fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, viewID + failedSuffix, 0, null);
                        return false;
                    }

                    IntPtr dwHand_p = LeshowSecondCommand.NetCommSecondGeneration.net_login(ASCIIEncoding.ASCII.GetBytes(tIPv6), (UInt16)tPort, GobalData.AppSoftConfigInfo.SecondLoginUser, string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, screensendinfo.ScreenInfo.Obj.device_type == EQUIPMENT_TYPE.DEVICE_9816 ? 2 : 0);

                    if (dwHand_p == IntPtr.Zero)
                    {
                        fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("TCP connection control card failed!"), 0, null);
                        return false;
                    }

                    // Both destination paths go straight to the native call. The handle is
                    // released before ret is checked, so the session is closed whatever the
                    // outcome.
                    int ret = LeshowSecondCommand.NetCommSecondGeneration.get_screen_log_dwhand(dwHand_p, destFilePath, destFilePath1);
                    LeshowSecondCommand.NetCommSecondGeneration.net_logout(dwHand_p);
                    if (ret == 0)
                    {
                        result = true;
                        fl.Invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, viewID + succeededSuffix, 100, null);
                    }
                }

                return result;
            }
            catch (Exception err)
            {
                logger.ErrorFormat("OnGetScreenLog >> ERROR>{0:s}", err.Message);
                return false;
            }
        }
    }
}
