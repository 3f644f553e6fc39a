/*
 * Pushes three kinds of settings to an LED controller card: a new barcode, the screen name or user
 * properties, and network time settings. Each method picks one of two routes by the screen's
 * potocol_version. The second-generation route resolves the main IP and port, checks the
 * credentials with get_barcode, logs in to get a session handle, issues one command on that handle
 * and logs out. The other route opens a numbered socket with cmdUtils.OnTCPAndLogin, writes one or
 * more properties, and closes it with OnTCPLogout. In every method, success sets is_binding to 1,
 * and an exception stores its message in ErrorMeg and returns false.
 */
using System;
using System.Linq;
using System.Text;
using UIA.Utils;
using System.Web;
using System.Web.Services;
using System.ServiceModel;
using System.ServiceModel.Channels;
using LedshowYQ.BrireLix;
using System.Net.Cache;
using System.Security.Cryptography;
using LedshowCommand;
using log4net;
using LedshowYQ.Utils;
using LedshowYQ;
using System.Threading;
using Ledshow.Controller;

namespace LedshowYQ.Utils
{
    public partial class GroupSetupUtils : UIA.Utils.ITask
    {
        /// <summary>
        /// Writes newBarcode to the controller and returns true only when the write succeeds. On
        /// the second-generation route with isActiveTTS set, active_tts_dwhand must succeed, at
        /// once or on a retry, before the barcode is sent. The other route does not use
        /// isActiveTTS. Every failure before the command logs its own message and returns false at
        /// once.
        /// </summary>
        public bool OnSetBarcode(ScreenSendInfo screensendinfo, string newBarcode, bool isActiveTTS = false)
        {
            // rBoo carries the result through the steps. On the second-generation route it is set
            // to true by OnGetMainIPPort and is cleared only by a failed TTS activation or a
            // failed barcode command.
            bool rBoo = false;
            // Applied to a string argument, "{0:s}" inserts the string unchanged, so every message
            // built with it is just the joined text.
            string sFormat = "{0:s}";
            string sResault = "";
            // The three localized strings are joined as sOperating + sFailed or sOperating +
            // sSuccessed to build each result message.
            string sOperating = GobalData.allcatalog.GetString("Set Barcode");
            string sFailed = GobalData.allcatalog.GetString(" failed!");  //  failed
            string sSuccessed = GobalData.allcatalog.GetString(" successed!");  //  successed
            // Declared outside the try block so that the catch block can pass the same socket and
            // return record to OnTCPLogout.
            uint uSocket = 0;
            LedshowCommand.return_type commReturn = new LedshowCommand.return_type();
            try
            {
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Connection card") + "...", 0, null);	//链接控制卡...
                string ipAddress = "";
                sResault = string.Format(sFormat, sOperating + " ......");	//置号中……
                // Protocol_Second controllers take handle-based NetCommSecondGeneration calls. Any
                // other protocol value goes through cmdUtils with a numeric socket.
                if (screensendinfo.ScreenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    string mainIP = "";
                    int mainPort = 0;
                    // Resolves the address and port to contact. When it fails, mainPort holds a
                    // status code instead of a port.
                    rBoo = FormPublicMethod.OnGetMainIPPort(screensendinfo.ScreenInfo, out mainIP, out mainPort, false, false, false);
                    if (!rBoo)
                    {
                        // -40 is the code that this method pairs with the multiple-controllers
                        // message. Any other failure code gets the generic " failed!" text.
                        if (mainPort == -40)
                        {
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"), 0, null);	//直连方式局域网只允许一块屏幕，当前局域网中检测到多个控制器！
                            return false;
                        }
                        else
                        {
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, " failed!", 0, null);	//失败
                            return false;
                        }
                    }
                    // get_barcode fills this buffer, but nothing reads the buffer later. The call
                    // therefore only decides whether the method goes on to log in.
                    byte[] barcodeBuffer = new byte[LCDW_MIN];
                    int rt = -1;
                    // The password is communicationPwd when it is set, otherwise the configured
                    // SecondLoginPwd. Every second-generation call in this class uses the same
                    // rule.
                    rt = LeshowSecondCommand.NetCommSecondGeneration.get_barcode(System.Text.Encoding.ASCII.GetBytes(mainIP), (ushort)mainPort
                        , GobalData.AppSoftConfigInfo.SecondLoginUser
                        , string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, barcodeBuffer);
                    // Return code 22 is handled as a wrong password. The screen's van_user is set
                    // to "pwd" before the method returns false.
                    if (rt == 22)
                    {
                        screensendinfo.ScreenInfo.Obj.van_user = "pwd";
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Password is error!"), 0, null);  //密码错误
                        return false;
                    }
                    if (rt != 0)
                    {
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, string.Format(sFormat, sOperating + sFailed), 0, null);
                        return false;
                    }
                    // Opens the session that the following commands use. The last argument is 2
                    // when device_type is 9816 and 0 for any other device. A zero handle means the
                    // login failed.
                    System.IntPtr masterSocket = LeshowSecondCommand.NetCommSecondGeneration.net_login(System.Text.Encoding.ASCII.GetBytes(mainIP), (ushort)mainPort, GobalData.AppSoftConfigInfo.SecondLoginUser, string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, (byte)(screensendinfo.ScreenInfo.Obj.device_type == 9816 ? 2 : 0));
                    if (masterSocket == IntPtr.Zero)
                    {
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("TCP connection control card failed!"), 0, null);	//TCP链接控制卡失败
                        return false;
                    }

                    int rResult = -1;
                    // rResult starts at -1 and is set only by the commands below, so only their
                    // return codes count.
                    if (isActiveTTS)
                    {
                        rResult = LeshowSecondCommand.NetCommSecondGeneration.active_tts_dwhand(masterSocket);
                        // When activation fails, the session is closed and opened again.
                        // Activation is then retried up to 20 times, 500 ms apart, about 10
                        // seconds at most. rBoo takes the last result, so the barcode is written
                        // only if one of the retries returns 0.
                        if (rResult != 0)
                        {
                            LeshowSecondCommand.NetCommSecondGeneration.net_logout(masterSocket);
                            masterSocket = LeshowSecondCommand.NetCommSecondGeneration.net_login(System.Text.Encoding.ASCII.GetBytes(mainIP), (ushort)mainPort
                                , GobalData.AppSoftConfigInfo.SecondLoginUser
                                , string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd
                                , (byte)(screensendinfo.ScreenInfo.Obj.device_type == 9816 ? 2 : 0));
                            int cnt = 20;
                            while (cnt>0 )
                            {
                                Thread.Sleep(500);
                                rResult = LeshowSecondCommand.NetCommSecondGeneration.active_tts_dwhand(masterSocket);
                                if (rResult == 0)
                                {
                                    cnt = 0;
                                    break;
                                }
                                cnt--;
                            }
                            rBoo = rResult == 0;
                        }
                    }
                    // rBoo is still true here unless TTS activation failed. Without isActiveTTS it
                    // keeps the value from OnGetMainIPPort.
                    if (rBoo)
                    {
                        rResult = LeshowSecondCommand.NetCommSecondGeneration.set_screen_barcode_dwhand(masterSocket, newBarcode);
                        if (rResult != 0)
                        {
                            rBoo = false;
                        }
                        else
                        {
                            rBoo = true;
                        }
                    }
                    // Every second-generation path that reached a successful login ends its
                    // session here, whatever the command returned.
                    LeshowSecondCommand.NetCommSecondGeneration.net_logout(masterSocket);
                }else { 
                    // OnTCPAndLogin fills uSocket and commReturn. The login counts as good only if
                    // the call returns true and r_status is 0.
                    rBoo = GobalData.cmdUtils.OnTCPAndLogin(ref screensendinfo, ref uSocket, ref commReturn, true, ref ipAddress,false);
                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, sResault, 40, null);
                    if (rBoo == false || commReturn.r_status != 0)//TCP失败
                    {
                        sResault = string.Format(sFormat, sOperating + sFailed);
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, sResault, 0, null);
                        return false;
                    }
                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, sResault, 90, null);
                    // Uses the shared default timeout and the NACK resend count and wait time from
                    // GobalData, like the other cmdUtils writes in this class.
                    rBoo = GobalData.cmdUtils.OnSetBarcode(uSocket, GobalData.DEFULT_TIMEOUT_SEC, ref commReturn, newBarcode, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                    // The socket is closed before the result is reported, so the shared tail below
                    // runs with no connection open.
                    GobalData.cmdUtils.OnTCPLogout(screensendinfo, uSocket, ref commReturn, true);
                }
                // Shared tail for both routes. On the second-generation route only rBoo carries
                // the outcome here.
                if (rBoo)
                {
                    sResault = string.Format(sFormat, sOperating + sSuccessed);
                    screensendinfo.ScreenInfo.Obj.is_binding = 1;   //TCP绑定成功
                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, sResault, 100, null);
                }
                else
                {
                    sResault = string.Format(sFormat,   sOperating + sFailed);
                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, sResault, 0, null);
                }
            }
            catch (Exception ex)
            {
                // The exception text is added to the failure message and kept in ErrorMeg. Logout
                // is attempted with whatever uSocket holds at that moment.
                sResault = string.Format(sFormat, sOperating + sFailed + ex.Message);
                rBoo = false;
                ErrorMeg = ex.Message;
                GobalData.cmdUtils.OnTCPLogout(screensendinfo, uSocket, ref commReturn, true);
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, sResault, 0, null);
                return false;
            }
            return rBoo;
        }

        /// <summary>
        /// On the second-generation route, writes only the screen name, taken from the screen's
        /// place, and does not use value. On the other route, writes value as "WebUserID" and then
        /// place as "ControllerName", and stops after the first failure. On success the screen is
        /// marked bound, as in the barcode method.
        /// </summary>
        public bool OnSetProperty(ScreenSendInfo screensendinfo, Object value)
        {
            bool rBoo = false;
            string sFormat = "{0:s}";
            string sResault = "";
            string sOperating = GobalData.allcatalog.GetString("Set property");
            string sFailed = GobalData.allcatalog.GetString(" failed!");  //  failed
            string sSuccessed = GobalData.allcatalog.GetString(" successed!");  //  successed
            uint uSocket = 0;
            LedshowCommand.return_type commReturn = new LedshowCommand.return_type();
            try
            {
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Connection card") + "...", 0, null);	//链接控制卡...
                string ipAddress = "";
                sResault = string.Format(sFormat, sOperating + " ......");
                if (screensendinfo.ScreenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    string mainIP = "";
                    int mainPort = 0;
                    // Same address resolution and -40 handling as in the barcode method.
                    rBoo = FormPublicMethod.OnGetMainIPPort(screensendinfo.ScreenInfo, out mainIP, out mainPort, false, false, false);
                    if (!rBoo)
                    {
                        if (mainPort == -40)
                        {
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"), 0, null);	//直连方式局域网只允许一块屏幕，当前局域网中检测到多个控制器！
                            return false;
                        }
                        else
                        {
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, " failed!", 0, null);	//失败
                            return false;
                        }
                    }
                    // The same credential check as the barcode method comes before login: code 22
                    // marks a wrong password, and any other non-zero code fails.
                    byte[] barcodeBuffer = new byte[LCDW_MIN];
                    int rt = -1;
                    rt = LeshowSecondCommand.NetCommSecondGeneration.get_barcode(System.Text.Encoding.ASCII.GetBytes(mainIP), (ushort)mainPort
                        , GobalData.AppSoftConfigInfo.SecondLoginUser
                        , string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, barcodeBuffer);
                    if (rt == 22)
                    {
                        screensendinfo.ScreenInfo.Obj.van_user = "pwd";
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Password is error!"), 0, null);  //密码错误
                        return false;
                    }
                    if (rt != 0)
                    {
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, string.Format(sFormat, sOperating + sFailed), 0, null);
                        return false;
                    }
                    // Same login arguments as the barcode method, including the device_type 9816
                    // choice for the last byte.
                    System.IntPtr masterSocket = LeshowSecondCommand.NetCommSecondGeneration.net_login(System.Text.Encoding.ASCII.GetBytes(mainIP), (ushort)mainPort, GobalData.AppSoftConfigInfo.SecondLoginUser, string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, (byte)(screensendinfo.ScreenInfo.Obj.device_type == 9816 ? 2 : 0));
                    if (masterSocket == IntPtr.Zero)
                    {
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("TCP connection control card failed!"), 0, null);	//TCP链接控制卡失败
                        return false;
                    }
                    // A result of 0 means the screen name was accepted. rBoo is replaced outright,
                    // so the earlier address result no longer matters.
                    int rt2 = LeshowSecondCommand.NetCommSecondGeneration.set_screen_name_dwhand(masterSocket, screensendinfo.ScreenInfo.Obj.place);
                    if (rt2 != 0)
                    {
                        rBoo = false;
                    }
                    else
                    {
                        rBoo = true;
                    }
                    LeshowSecondCommand.NetCommSecondGeneration.net_logout(masterSocket);
                }
                else
                { 
                    // Socket route. Both the returned flag and r_status must show success before
                    // any property is written.
                    rBoo = GobalData.cmdUtils.OnTCPAndLogin(ref screensendinfo, ref uSocket, ref commReturn, true, ref ipAddress, false);
                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, sResault, 40, null);
                    if (rBoo == false || commReturn.r_status != 0)//TCP失败
                    {
                        sResault = string.Format(sFormat, sOperating + sFailed);
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, sResault, 0, null);
                        return false;
                    }
                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, sResault, 90, null);
                    // The fourth argument is 0 for this write. If it fails, the socket is closed
                    // and false is returned without sending ControllerName.
                    rBoo = GobalData.cmdUtils.OnSetProperty(uSocket, GobalData.DEFULT_TIMEOUT_SEC, ref commReturn, 0, "WebUserID", value, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                    if (!rBoo)
                    {
                        sResault = string.Format(sFormat, sOperating + sFailed);
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, sResault, 0, null);
                        GobalData.cmdUtils.OnTCPLogout(screensendinfo, uSocket, ref commReturn, true);
                        return rBoo;
                    }
                    // The method's result now depends only on the ControllerName write, because
                    // the WebUserID write has already passed.
                    rBoo = GobalData.cmdUtils.OnSetProperty(uSocket, GobalData.DEFULT_TIMEOUT_SEC, ref commReturn, 0, "ControllerName", screensendinfo.ScreenInfo.Obj.place, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                    GobalData.cmdUtils.OnTCPLogout(screensendinfo, uSocket, ref commReturn, true);
                }
                if (rBoo)
                {
                    sResault = string.Format(sFormat, sOperating + sSuccessed);
                    screensendinfo.ScreenInfo.Obj.is_binding = 1;   //TCP绑定成功
                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, sResault, 100, null);
                }
                else
                {
                    sResault = string.Format(sFormat, sOperating + sFailed);
                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, sResault, 0, null);
                }
            }
            catch (Exception ex)
            {
                sResault = string.Format(sFormat, sOperating + sFailed + ex.Message);
                rBoo = false;
                ErrorMeg = ex.Message;
                GobalData.cmdUtils.OnTCPLogout(screensendinfo, uSocket, ref commReturn, true);
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, sResault, 0, null);
                return false;
            }
            return rBoo;
        }

        /// <summary>
        /// 设置时区
        /// </summary>
        /// <param name="screensendinfo"></param>
        public bool OnSetTimeZone(ScreenSendInfo screensendinfo)
        {
            // Pushes time settings from AppSoftConfigInfo to the controller: AutoTiming, Timezone,
            // TimezoneSerAddr and Customizing. The second-generation route sends everything in one
            // call. The socket route writes the properties one at a time, restarts the firmware,
            // and waits for it to come back before it reports success.
            bool rBoo = false;
            string sFormat = "{0:s}";
            string sResault = "";
            string sOperating = GobalData.allcatalog.GetString("Network time server");
            string sFailed = GobalData.allcatalog.GetString(" failed!");  //  failed
            string sSuccessed = GobalData.allcatalog.GetString(" successed!");  //  successed
            uint uSocket = 0;
            LedshowCommand.return_type commReturn = new LedshowCommand.return_type();
            try
            {
                // The screen object is updated before any connection is made. The timezone string
                // built on the next line is what the later checks compare with GobalData.Timezone.
                // For example, Timezone 8 gives "GMT" + "-" + 8, which is "GMT-8".
                screensendinfo.ScreenInfo.Obj.auto_timing = GobalData.AppSoftConfigInfo.AutoTiming ? 1 : 0;
                screensendinfo.ScreenInfo.Obj.timezone = "GMT" + (GobalData.AppSoftConfigInfo.Timezone < 0.0 ? "+" : "-") + GobalData.AppSoftConfigInfo.Timezone;

                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Connection card") + "...", 0, null);	//链接控制卡...
                if (screensendinfo.ScreenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    // This default is kept whenever none of the branches below assigns a zone
                    // name, including when Timezone is 4444.
                    string timeZone = "Etc/GMT-8";//(UTC+08:00) 亚洲/北京
                    int timeServEnable = 0;
                    if (GobalData.AppSoftConfigInfo.Timezone != 4444)
                    {
                        // abs is the offset in hundredths, and its last two digits choose the
                        // branch. For example, 5.75 gives 575 and 575 % 100 = 75, while -3.5 gives
                        // 350, which is 50. Etc/GMT names cover whole hours only, so half-hour and
                        // three-quarter-hour offsets are mapped to named zones by their whole-hour
                        // part.
                        int abs = Math.Abs((int)(GobalData.AppSoftConfigInfo.Timezone * 100));
                        int timeZoneInt = (int)GobalData.AppSoftConfigInfo.Timezone;
                        if (abs % 100 == 25)
                        {
                        }
                        else if (abs % 100 == 50)
                        {
                            // Math.Truncate rounds toward zero and keeps the sign, so -3.5 gives
                            // -3 and selects the UTC-03:30 zone. A half-hour offset whose whole
                            // part is not listed keeps the default.
                            double n = Math.Truncate(GobalData.AppSoftConfigInfo.Timezone);
                            if (n == -3)
                            {
                                timeZone = "Canada/Newfoundland";//(UTC-03:30) 加拿大/纽芬兰
                            }
                            else if (n == 3)
                            {
                                timeZone = "Asia/Tehran";//(UTC+03:30) 亚洲/德黑兰
                            }
                            else if (n == -4)
                            {
                                timeZone = "America/Caracas";//(UTC-04:30) 美国/加拉加斯
                            }
                            else if (n == 4)
                            {
                                timeZone = "Asia/Kabul";//(UTC+04:30)  亚洲/喀布尔
                            }
                            else if (n == 5)
                            {
                                timeZone = "Asia/Kolkata";//(UTC+05:30)亚洲/科爹加答
                            }
                            else if (n == 6)
                            {
                                timeZone = "Asia/Rangoon";//(UTC+06:30) 亚洲/仰光
                            }
                            else if (n == 8)
                            {
                                timeZone = "Asia/Pyongyang";//(UTC+08:30) 亚洲/平壤
                            }
                            else if (n == -9)
                            {
                                timeZone = "Pacific/Marquesas";//(UTC-09:30) 太平洋/马克萨斯
                            }
                            else if (n == 9)
                            {
                                timeZone = "Australia/Darwin";//(UTC+09:30)澳大利亚/达尔文 
                            }
                            else if (n == 10)
                            {
                                timeZone = "Australia/Lord_Howe";//(UTC+10:30)澳大利亚/豪勋爵
                            }
                        }
                        else if (abs % 100 == 75)
                        {
                            // Only whole parts 5, 8 and 12 have a three-quarter-hour zone here.
                            // Any other value keeps the default.
                            double n = Math.Truncate(GobalData.AppSoftConfigInfo.Timezone);

                            if (n == 5)
                            {
                                timeZone = "Asia/Kathmandu";//(UTC+05:45) 亚洲/加德满都
                            }
                            else if (n == 8)
                            {
                                timeZone = "Australia/Eucla";//(UTC+08:45) 澳大利亚/尤克拉
                            }
                            else if (n == 12)
                            {
                                timeZone = "Pacific/Chatham";//UTC+12:45) 太平洋/查塔姆
                            }
                        }
                        else
                        {
                            // For whole-hour offsets, a new zone is built only when the string
                            // stored on the screen differs from GobalData.Timezone. Otherwise the
                            // default name is sent.
                            if (!GobalData.Timezone.Equals(screensendinfo.ScreenInfo.Obj.timezone))
                            {
                                // Etc/GMT names use the opposite sign to the UTC offset. Offset 8
                                // becomes "Etc/GMT-8", and -5 becomes "Etc/GMT+5" once the minus
                                // is removed from the number.
                                timeZone = "Etc/GMT" + (GobalData.AppSoftConfigInfo.Timezone < 0.0 ? "+" : "-") + GobalData.AppSoftConfigInfo.Timezone.ToString().Replace("-", "");
                            }
                        }
                    }
                    // 1 asks the controller to sync with the time server and 0 turns syncing off,
                    // matching the AutoTiming setting.
                    timeServEnable = GobalData.AppSoftConfigInfo.AutoTiming ? 1 : 0;
                    string ipAddress = "";
                    int port = 0;
                    // The address lookup comes after the zone name is computed, so a lookup
                    // failure still leaves the screen object updated.
                    rBoo = FormPublicMethod.OnGetMainIPPort(screensendinfo.ScreenInfo, out ipAddress, out port, false, false, false);
                    if (!rBoo)
                    {
                        if (port == -40)
                        {
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"), 0, null);	//直连方式局域网只允许一块屏幕，当前局域网中检测到多个控制器！
                            return false;
                        }
                        else
                        {
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, " failed!", 0, null);	//失败
                            return false;
                        }
                    }
                    // The same credential check as the other methods: code 22 marks a wrong
                    // password and sets van_user, and any other non-zero code fails.
                    byte[] barcodeBuffer = new byte[LCDW_MIN];
                    int rt = -1;
                    rt = LeshowSecondCommand.NetCommSecondGeneration.get_barcode(System.Text.Encoding.ASCII.GetBytes(ipAddress), (ushort)port
                        , GobalData.AppSoftConfigInfo.SecondLoginUser,
                        string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, barcodeBuffer);
                    if (rt == 22)
                    {
                        screensendinfo.ScreenInfo.Obj.van_user = "pwd";
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Password is error!"), 0, null);  //密码错误
                        return false;
                    }
                    if (rt != 0)
                    {
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, string.Format(sFormat, sOperating + sFailed), 0, null);
                        return false;
                    }
                    System.IntPtr masterSocket = LeshowSecondCommand.NetCommSecondGeneration.net_login(System.Text.Encoding.ASCII.GetBytes(ipAddress), (ushort)port, GobalData.AppSoftConfigInfo.SecondLoginUser, string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, (byte)(screensendinfo.ScreenInfo.Obj.device_type == 9816 ? 2 : 0));
                    if (masterSocket == IntPtr.Zero)
                    {
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("TCP connection control card failed!"), 0, null);	//TCP链接控制卡失败
                        return false;
                    }
                    // Sends the enable flag, the computed zone name, and the configured server
                    // address only when Customizing is set; otherwise an empty address is sent.
                    // The last argument is 60. A result of 0 counts as success.
                    int rt2 = LeshowSecondCommand.NetCommSecondGeneration.set_screen_timezone_dwhand(masterSocket, timeServEnable
                        , timeZone, GobalData.AppSoftConfigInfo.Customizing ? GobalData.AppSoftConfigInfo.TimezoneSerAddr : "", 60);
                    if (rt2 != 0)
                    {
                        rBoo = false;
                        sResault = string.Format(sFormat, sOperating + sFailed);
                    }
                    else
                    {
                        rBoo = true;
                        sResault = string.Format(sFormat, sOperating + sSuccessed);
                    }
                    // The session ends here on both success and failure. sResault is rebuilt in
                    // the shared tail below.
                    LeshowSecondCommand.NetCommSecondGeneration.net_logout(masterSocket);
                }else { 
                    string ipAddress = "";
                    sResault = string.Format(sFormat, sOperating + " ......");
                    rBoo = GobalData.cmdUtils.OnTCPAndLogin(ref screensendinfo, ref uSocket, ref commReturn, true, ref ipAddress,false);
                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, sResault, 40, null);
                    if (rBoo == false || commReturn.r_status != 0)//TCP失败
                    {
                        sResault = string.Format(sFormat, sOperating + sFailed);
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, sResault, 0, null);
                        return false;
                    }
                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, sResault, 90, null);

                    // A server setting that contains ',' or ';' holds more than one entry. A
                    // single fixed address is written in its place.
                    string webserver = GobalData.AppSoftConfigInfo.TimezoneSerAddr;
                    if (GobalData.AppSoftConfigInfo.TimezoneSerAddr.Contains(',') || GobalData.AppSoftConfigInfo.TimezoneSerAddr.Contains(';'))
                    {
                        webserver = "203.0.113.20";
                    }
                    // TimeServAddr is sent with 0 as the fourth argument and TimeServEnable with
                    // 1. rBoo is replaced by the second call, so the check below tests only the
                    // enable write.
                    rBoo = GobalData.cmdUtils.OnSetProperty(uSocket, GobalData.DEFULT_TIMEOUT_SEC, ref commReturn, 0, "TimeServAddr", webserver, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                    rBoo = GobalData.cmdUtils.OnSetProperty(uSocket, GobalData.DEFULT_TIMEOUT_SEC, ref commReturn, 1, "TimeServEnable", GobalData.AppSoftConfigInfo.AutoTiming ? 1 : 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                    if (!rBoo)
                    {
                        sResault = string.Format(sFormat, sOperating + sFailed);
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, sResault, 0, null);
                        GobalData.cmdUtils.OnTCPLogout(screensendinfo, uSocket, ref commReturn, true);
                        return rBoo;
                    }
                    // A Timezone of 4444, or a zone string equal to GobalData.Timezone, skips the
                    // zone write. rBoo then still holds the successful enable result, so the retry
                    // block below is skipped too.
                    if (!(GobalData.AppSoftConfigInfo.Timezone == 4444))
                    {
                        if (!GobalData.Timezone.Equals(screensendinfo.ScreenInfo.Obj.timezone))
                        {//如果配置一样，则不修改。控制器存储是quartz: Etc/GMT-8 设置是GMT-8.0
                            // The value is "GMT" followed by the number with its own sign, such as
                            // "GMT8" for 8 or "GMT-5.5" for -5.5. This differs from the inverted
                            // sign used in the second-generation zone names.
                            rBoo = GobalData.cmdUtils.OnSetProperty(uSocket, GobalData.DEFULT_TIMEOUT_SEC, ref commReturn, 0, "TimeServTimezone", "GMT" + GobalData.AppSoftConfigInfo.Timezone, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                        }
                    }
                    if (!rBoo)
                    {
                        // If the zone write fails, it is sent again with 1 as the fourth argument.
                        // If the retry also fails, failure is reported and false is returned.
                        rBoo = GobalData.cmdUtils.OnSetProperty(uSocket, GobalData.DEFULT_TIMEOUT_SEC, ref commReturn, 1, "TimeServTimezone", "GMT" + GobalData.AppSoftConfigInfo.Timezone, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                        if (!rBoo)
                        {
                            sResault = string.Format(sFormat, sOperating + sFailed);
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, sResault, 0, null);
                            GobalData.cmdUtils.OnTCPLogout(screensendinfo, uSocket, ref commReturn, true);
                            return rBoo;
                        }
                    }

                    // The settings are followed by a firmware restart. Both the returned flag and
                    // r_status must show success.
                    rBoo = GobalData.cmdUtils.OnAppRestart(uSocket, GobalData.DEFULT_TIMEOUT_SEC, ref commReturn, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                    if (!rBoo || commReturn.r_status != 0)
                    {
                        sResault = string.Format(sFormat, sOperating + sFailed);
                        GobalData.cmdUtils.OnTCPLogout(screensendinfo, uSocket, ref commReturn, true);
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, sResault, 0, null);
                        return false;
                    }
                    // The message states the minimum wait, DEFULT_APP_RESET seconds. The socket is
                    // closed before the wait starts.
                    sResault = string.Format(GobalData.allcatalog.GetString("Restarting controller firmware (at least {0} seconds) ......"), GobalData.DEFULT_APP_RESET);
                    GobalData.cmdUtils.OnTCPLogout(screensendinfo, uSocket, ref commReturn, true);
                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, sResault, 80, null);	//正在重启控制器固件……(至少{0}秒)
                    // Blocks the calling thread for DEFULT_APP_RESET seconds, so the method
                    // returns only after the controller has had time to restart. rBoo is still
                    // true, so the success tail follows.
                    System.Threading.Thread.Sleep(GobalData.DEFULT_APP_RESET * 1000);      //应答需要等待时间
                }
                // Shared tail. On the second-generation route it replaces the message built after
                // set_screen_timezone_dwhand with the same text.
                if (rBoo)
                {
                    sResault = string.Format(sFormat, sOperating + sSuccessed);
                    screensendinfo.ScreenInfo.Obj.is_binding = 1;   //TCP绑定成功
                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, sResault, 100, null);
                }
                else
                {
                    sResault = string.Format(sFormat, sOperating + sFailed);
                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, sResault, 0, null);
                }
            }
            catch (Exception ex)
            {
                // Same handling as the other methods: the exception text goes into the message and
                // ErrorMeg, logout is attempted, and false is returned.
                sResault = string.Format(sFormat, sOperating + sFailed + ex.Message);
                rBoo = false;
                ErrorMeg = ex.Message;
                GobalData.cmdUtils.OnTCPLogout(screensendinfo, uSocket, ref commReturn, true);
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, sResault, 0, null);
                return false;
            }
            return rBoo;
        }
    }
}
