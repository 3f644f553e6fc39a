/*
 * Pushes a firmware package to one LED controller and confirms the result by reading the
 * controller's version back afterwards. OnUpdateApp picks one of two paths from the screen's
 * protocol version. Second-generation controllers get the file directly through a
 * NetCommSecondGeneration login handle. Other controllers are reached through a GobalData.cmdUtils
 * command session, receive the package and its checksum over FTP, and are then told to sync and
 * update. Both paths skip the upgrade when the controller already reports the target version, wait
 * the time the package header or the controller gives, then log in again until the version can be
 * checked or the retries run out. Progress and outcomes go to invoke with the screen's identifier
 * and IP, and some failures also leave their text in ErrorMeg.
 */
using System;
using UIA.Utils;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Collections;
using System.Runtime.InteropServices;
using Alrerel.Utils;
using Alrerel.Xml;
using LedshowCommand;
using LeshowSecondCommand;
using LedshowYQ.BrireLix;
using LedshowYQ.ftp;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using log4net;
using log4net.Appender;
using System.Security.Cryptography.X509Certificates;
using Ledshow.Controller;


namespace LedshowYQ.Utils
{
    public partial class GroupSetupUtils : ITask
    {
        #region OnUpdateApp 更新程序


        
        /// <summary>
        /// function OnUpdateApp 更新程序
        /// </summary>
        /// <param name="screensendinfo">断点信息</param>
        /// <param name="firmware_file">升级的文件</param>
        /// <param name="firmware_md5file">校验文件</param>
        /// <param name="aimpath">需要更新的程序路径</param>
        /// <param name="tmp_firmware_rel_headedr">文件版本号</param>
        /// <returns></returns>
        public bool OnUpdateApp(ScreenSendInfo screensendinfo, string firmware_file,
                                string firmware_md5file, string aimpath, GobalData.YB_Firmware_Rel_Header tmp_firmware_rel_headedr)
        {
            // appinfo collects the version strings read back from the controller. The
            // second-generation path fills it from its read-back buffers and the socket path fills
            // it through OnAppQueryCurrInfo. It is handed to invoke only on the final success
            // report.
            LedCardAppInfo appinfo = new LedCardAppInfo();
            //判断变量
            bool bres = false;
            //日志输出文字
            string messageFormat = "{0}\r\n";
            string this_message = "";
            string notice = "";
            string allnotice = "";
            // Both suffixes are translated once here and appended to whatever step text is in
            // notice when a step ends, so reports read as the step name followed by the failure or
            // success word.
            string failedSuffix = GobalData.allcatalog.GetString(" failed!");
            string successedtxt = GobalData.allcatalog.GetString(" successed!");

            // r is filled by OnTCPAndLogin on the socket path and then passed to every later
            // cmdUtils call and to OnAppQueryCurrInfo. On the second-generation path it keeps its
            // starting value of 0.
            uint r = 0;
            int s = 0;
            #region    定义结构体
            // rettype is shared by reference across all cmdUtils calls. Its r_status, r_error and
            // r_cmd_pcs_stat are read right after a call, so their values always belong to the
            // most recent command.
            LedshowCommand.return_type rettype = new return_type();
            #endregion


            // The FTP helper is created before the try so that the catch block can disconnect it,
            // whichever step throws.
            FtpUtilsForComm ftp = new FtpUtilsForComm();
            try
            {
                logger.InfoFormat("File.Exists;{0}", firmware_file);
                bres = File.Exists(firmware_file);
                logger.Info("File.Exists  end");

                // A missing package file ends the run before any connection is made. The message
                // is also stored in ErrorMeg.
                if (bres == false)
                {
                    notice = GobalData.allcatalog.GetString("Unable to open an invalid file, please try again!");
                    this_message = string.Format(messageFormat, notice);
                    invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, this_message, 0, null);
                    ErrorMeg = notice;
                    return bres;
                }
                logger.Info("timeout_min begin");
                // timeout_min starts at 1.5 minutes. The second-generation path recomputes it from
                // the header. On the socket path this default is the short wait used when the
                // header Flag is 0.
                double timeout_min = 1.5;
                logger.Info("timeout_min end");
                invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Connection card") + "...", 0, null);
                notice = GobalData.allcatalog.GetString("Establish communication with the controller");
                this_message = string.Format(messageFormat, notice + " ......");

                // Protocol_Second screens take the handle-based path below. Every other protocol
                // value takes the socket and FTP path in the else branch.
                if (screensendinfo.ScreenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    #region 获取IP
                    String ip = "";
                    int port = 0;
                    // OnGetMainIPPort resolves the address to talk to. A failure that leaves port
                    // at -40 is reported as several controllers found on the LAN for a direct
                    // link; any other failure ends with a plain failure message.
                    bres = FormPublicMethod.OnGetMainIPPort(screensendinfo.ScreenInfo, out ip, out port);
                    if (bres == false)
                    {
                        if (port == -40)
                        {
                            invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"), 0, null);
                            return false;
                        }
                        else
                        {
                            invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, " failed!", 0, null);
                            return false;
                        }
                    }
                    #endregion
                    #region 检查连接参数
                    int ret = -1;
                    byte[] barcodeBuffer = new byte[LCDW_MIN];
                    // get_barcode is an authenticated request sent before any handle is opened, so
                    // bad credentials or an unreachable address stop the run early. The password
                    // is GobalData.communicationPwd when it is set, otherwise the configured
                    // SecondLoginPwd, and every login below makes the same choice.
                    ret = NetCommSecondGeneration.get_barcode(
                      System.Text.Encoding.ASCII.GetBytes(ip),
                      (ushort)port,
                      GobalData.AppSoftConfigInfo.SecondLoginUser,
                      string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd,
                      barcodeBuffer
                      );
                    // Return code 22 is the only result reported as a wrong password, and it also
                    // sets van_user to "pwd" on the screen object. Any other nonzero code is
                    // reported as a failed firmware update.
                    if (ret == 22)
                    {
                        screensendinfo.ScreenInfo.Obj.van_user = "pwd";
                        invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Password is error!"), 0, null);
                        return false;
                    }
                    else if (ret != 0)
                    {
                        invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, string.Format(messageFormat, GobalData.allcatalog.GetString("Controller firmware update") + failedSuffix), 0, null);
                        return false;
                    }
                    // net_login gets 2 as its last argument for device_type 9816 and 0 for every
                    // other type. The later logins repeat this rule. A zero handle means the login
                    // failed, and nothing further is attempted.
                    IntPtr dwhand = NetCommSecondGeneration.net_login(System.Text.Encoding.ASCII.GetBytes(ip), (ushort)port, GobalData.AppSoftConfigInfo.SecondLoginUser,
                      string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, screensendinfo.ScreenInfo.Obj.device_type == 9816 ? 2 : 0);

                    if (dwhand == IntPtr.Zero)
                    {
                        invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("TCP connection control card failed!"), 0, null);
                        return false;
                    }
                    // check_screen_info_dwhand compares the controller with the stored seq_id and
                    // device_type. Results 100 and 101 are reported as inconsistent screen
                    // parameters: the handle is logged out and the user is asked to read the
                    // parameters back.
                    int retn = NetCommSecondGeneration.check_screen_info_dwhand(dwhand, screensendinfo.ScreenInfo.Obj.seq_id, (ushort)screensendinfo.ScreenInfo.Obj.device_type);
                    if (retn == 100 || retn == 101)
                    {
                        notice = GobalData.allcatalog.GetString("The screen parameters are not consistent, please read the parameters back!!!");
                        invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, notice, 0, null);
                        NetCommSecondGeneration.net_logout(dwhand);
                        return false;
                    }

                    #endregion
                    // Each buffer is LCDH_MIN bytes. The text in these buffers is later decoded as
                    // UTF-16 up to the first NUL character.
                    byte[] firmware_sdk_date = new byte[LCDH_MIN];
                    byte[] date_time_ptr = new byte[LCDH_MIN];
                    byte[] app_name = new byte[LCDH_MIN];
                    byte[] app_version = new byte[LCDH_MIN];
                    byte[] fpga_version = new byte[LCDH_MIN];
                    int retv = NetCommSecondGeneration.get_firmware_version_dwhand(dwhand
                          , firmware_sdk_date, app_version, fpga_version);
                    string ver = "";
                    string fver = "";
                    // A failed version read does not stop the run. bres is set false, the upgrade
                    // still goes ahead, and only the already-up-to-date shortcut is skipped. bres
                    // is set again once the update result is known.
                    if (retv != 0)
                    {
                        bres = false;
                    }
                    else
                    {
                        // Decoding with Encoding.Unicode and splitting on '\0' keeps only the text
                        // before the first NUL. For example, a buffer holding the UTF-16 bytes of
                        // "AB" followed by zeros yields "AB".
                        ver = System.Text.Encoding.Unicode.GetString(firmware_sdk_date).Split('\0')[0];
                        fver = System.Text.Encoding.Unicode.GetString(fpga_version).Split('\0')[0];
                        // The upgrade is skipped only when both the firmware version and the FPGA
                        // version already equal the header's values. In that case the run reports
                        // that no upgrade is needed and returns true.
                        if (ver.Equals(tmp_firmware_rel_headedr.FirmwareVersion) && fver.Equals(tmp_firmware_rel_headedr.FPGAVersion))
                        {
                            this_message = string.Format(messageFormat, GobalData.allcatalog.GetString("The current controller firmware version is consistent with the pre upgraded version, no upgrade!"));
                            invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, this_message, 0, null);
                            GobalData.cmdUtils.OnTCPLogout(screensendinfo, r, ref rettype, true);
                            return true;
                        }
                    }

                    #region 升级
                    notice = GobalData.allcatalog.GetString("Controller firmware update");
                    // With MaterialCertificate enabled, the package is verified and sent with a
                    // TLS structure. Otherwise update_firmware_dwhand gets a zero pointer in place
                    // of that structure.
                    if (GobalData.AppSoftConfigInfo.MaterialCertificate)
                    {
                        // The certificate is exported to a per-screen .pem file named after the
                        // screen's unique_identifier. Any existing file is deleted first, with a
                        // 200 ms pause after the delete.
                        string dest_path = GobalData.ProjectPath + GobalData.projectResourcePicPath + "\\" + screensendinfo.ScreenInfo.Obj.unique_identifier + ".pem";
                        if (File.Exists(dest_path))
                        {
                            File.Delete(dest_path);
                            Thread.Sleep(200);
                        }
                        DateTime notBefore = default(DateTime);
                        DateTime notAfter = default(DateTime);
                        GobalData.TLSUtils.ExportToCerFile(GobalData.AppSoftConfigInfo.MaterialCeritificatePath, dest_path, GobalData.AppSoftConfigInfo.MaterialCeritificatePwd, ref notBefore, ref notAfter);
                        int ContentType = 0;
                        int VerifyItems = 0;
                        String DeviceSerialNumber = "";
                        // OnVerifyFileData checks the firmware file against the configured
                        // certificate and password. It returns the content type, verified items
                        // and device serial number used for the TLS structure. Any nonzero result
                        // ends the run with false and no report.
                        int res_verify = UtiltsHelper.OnVerifyFileData(firmware_file, GobalData.AppSoftConfigInfo.MaterialCeritificatePath, GobalData.AppSoftConfigInfo.MaterialCeritificatePwd, out VerifyItems, out ContentType, out DeviceSerialNumber, false, false);
                        if (res_verify != 0)
                        {
                            return false;
                        }
                        X509Certificate cer = new X509Certificate(dest_path, GobalData.AppSoftConfigInfo.MaterialCeritificatePwd);
                        // GetCertHashString returns the certificate's SHA-1 hash as hexadecimal
                        // text, which matches the "sha1" name passed to OnCreateTLS below.
                        var sFDP_Fingerprint = cer.GetCertHashString();
                        sFDP_Fingerprint = sFDP_Fingerprint.ToUpper();
                        // A colon goes between every pair of hex digits, inserted from the end so
                        // earlier positions stay valid. Example: "A1B2C3" has length 6, so i is 2
                        // and j starts at 4. Inserting at 4 gives "A1B2:C3", then inserting at 2
                        // gives "A1:B2:C3". A full 40-digit SHA-1 string gets 19 colons.
                        int ii = sFDP_Fingerprint.Length;
                        int i = ii / 2 - 1;
                        int j = i * 2;
                        for (; j > 0; j -= 2)
                        {
                            sFDP_Fingerprint = sFDP_Fingerprint.Insert(j, ":");
                        }
                        TLSInfo tlsinfo = UtiltsHelper.OnCreateTLS(ContentType, VerifyItems, sFDP_Fingerprint, DeviceSerialNumber, "sha1");
                        // The TLSInfo value is copied into a freshly allocated unmanaged block so
                        // the native update call can read it through a pointer. fDeleteOld is
                        // false because the new block holds no earlier structure.
                        int size = Marshal.SizeOf(typeof(TLSInfo));
                        IntPtr ptr = Marshal.AllocHGlobal(size);
                        Marshal.StructureToPtr(tlsinfo, ptr, false);
                        retv = NetCommSecondGeneration.update_firmware_dwhand(
                          dwhand,
                          System.Text.Encoding.ASCII.GetBytes(ip),
                          (ushort)port,
                          firmware_file, ptr);
                    }
                    else
                    {
                        retv = NetCommSecondGeneration.update_firmware_dwhand(
                          dwhand,
                          System.Text.Encoding.ASCII.GetBytes(ip),
                          (ushort)port,
                          firmware_file, IntPtr.Zero);
                    }
                    // A nonzero update result marks the run failed and goes straight to the final
                    // failure report.
                    if (retv != 0)
                    {
                        bres = false;

                    }
                    else
                    {
                        notice = GobalData.allcatalog.GetString("Controller firmware update");
                        string time = GobalData.allcatalog.GetString("Probably need {0} minutes");
                        // MinTime and MaxTime are read as seconds and turned into minutes.
                        // Example: MinTime 45 gives 0.75, so the message reads "At least need 45
                        // second". MinTime 150 gives 2.5, and the message reads "Probably need 2.5
                        // minutes".
                        timeout_min = tmp_firmware_rel_headedr.MinTime / 60.0;
                        double maxtimeout_min = tmp_firmware_rel_headedr.MaxTime / 60.0;
                        if (timeout_min < 1.0)
                        {
                            time = GobalData.allcatalog.GetString("At least need {0} second");
                            time = string.Format(time, tmp_firmware_rel_headedr.MinTime);
                        }
                        else
                        {
                            time = string.Format(time, timeout_min);
                        }
                        // The handle is logged out before the wait. Each later version check opens
                        // a new login and logs it out right after reading.
                        NetCommSecondGeneration.net_logout(dwhand);
                        time = notice + "(" + time + ")";
                        this_message = string.Format(messageFormat, time + " ......");
                        invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, this_message, 90, null);
                        // tmout_1 marks the first version read-back and tmout_2 the end of
                        // polling. Example: with MinTime 120 and MaxTime 600, the first check
                        // comes after 2 minutes and polling stops 10 minutes after this point.
                        DateTime tmout_1 = DateTime.Now.AddMinutes(timeout_min);
                        DateTime tmout_2 = DateTime.Now.AddMinutes(maxtimeout_min);

                        // The thread blocks here in 100 ms steps for the whole minimum time, so
                        // the caller's thread is held while the controller updates.
                        while (tmout_1 > DateTime.Now)
                        {
                            Thread.Sleep(100);
                        }
                        // Fresh zeroed buffers replace the old ones, so the versions read before
                        // the update cannot carry over into the read-back.
                        firmware_sdk_date = new byte[LCDH_MIN];
                        date_time_ptr = new byte[LCDH_MIN];
                        app_name = new byte[LCDH_MIN];
                        app_version = new byte[LCDH_MIN];
                        fpga_version = new byte[LCDH_MIN];
                        #region 检查连接参数
                        // With a nonzero network_mode, the port is looked up again from seq_id
                        // with Get_Port_Pid and replaced only when the result is nonzero; the
                        // earlier ip is kept. With mode 0, ip and port are both resolved again,
                        // and only the multiple-controller result (port -40) ends the run.
                        if (screensendinfo.ScreenInfo.Obj.network_mode != 0)
                        {
                            var port_pidlist = NetCommSecondGeneration.Get_Port_Pid(screensendinfo.ScreenInfo.Obj.seq_id);
                            if (port_pidlist != 0)
                            {
                                port = port_pidlist;
                            }
                        }
                        else
                        {
                            bres = FormPublicMethod.OnGetMainIPPort(screensendinfo.ScreenInfo, out ip, out port);
                            if (bres == false)
                            {
                                if (port == -40)
                                {
                                    invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"), 0, null);
                                    return false;
                                }
                            }
                        }
                        #endregion
                        dwhand = NetCommSecondGeneration.net_login(System.Text.Encoding.ASCII.GetBytes(ip), (ushort)port, GobalData.AppSoftConfigInfo.SecondLoginUser,
                            string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, screensendinfo.ScreenInfo.Obj.device_type == 9816 ? 2 : 0);
                        // retv is reset to -1 so that a failed login counts as a failed version
                        // read.
                        retv = -1;
                        if (dwhand != IntPtr.Zero)
                        {
                            retv = NetCommSecondGeneration.get_firmware_version_dwhand(dwhand
                            , firmware_sdk_date, app_version, fpga_version);
                            NetCommSecondGeneration.net_logout(dwhand);
                        }
                        // Read-back goes in three stages: once right after the minimum wait, once
                        // more after a further 5 seconds, then every 2 seconds until tmout_2. The
                        // first successful version read sets bres true, and the later stages are
                        // skipped.
                        if (retv != 0)
                        {
                            Thread.Sleep(5000);
                            #region 检查连接参数
                            if (screensendinfo.ScreenInfo.Obj.network_mode != 0)
                            {
                                var port_pidlist = NetCommSecondGeneration.Get_Port_Pid(screensendinfo.ScreenInfo.Obj.seq_id);
                                if (port_pidlist != 0)
                                {
                                    port = port_pidlist;
                                }
                            }
                            else
                            {
                                bres = FormPublicMethod.OnGetMainIPPort(screensendinfo.ScreenInfo, out ip, out port);
                                if (bres == false)
                                {
                                    if (port == -40)
                                    {
                                        invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"), 0, null);
                                        return false;
                                    }
                                }
                            }
                            #endregion
                            // The second attempt repeats the address lookup and login of the first
                            // one, using the same password choice and device_type rule.
                            dwhand = NetCommSecondGeneration.net_login(System.Text.Encoding.ASCII.GetBytes(ip), (ushort)port, GobalData.AppSoftConfigInfo.SecondLoginUser,
                              string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, screensendinfo.ScreenInfo.Obj.device_type == 9816 ? 2 : 0);

                            retv = -1;
                            if (dwhand != IntPtr.Zero)
                            {
                                retv = NetCommSecondGeneration.get_firmware_version_dwhand(dwhand
                       , firmware_sdk_date, app_version, fpga_version);
                                NetCommSecondGeneration.net_logout(dwhand);
                            }
                            if (retv != 0)
                            {
                                // retv is not reset inside this loop, so a failed login keeps the
                                // previous nonzero result. The loop continues until a read returns
                                // 0 or tmout_2 passes.
                                while (tmout_2 > DateTime.Now)
                                {
                                    Thread.Sleep(2000);
                                    #region 检查连接参数
                                    if (screensendinfo.ScreenInfo.Obj.network_mode != 0)
                                    {
                                        var port_pidlist = NetCommSecondGeneration.Get_Port_Pid(screensendinfo.ScreenInfo.Obj.seq_id);
                                        if (port_pidlist != 0)
                                        {
                                            port = port_pidlist;
                                        }
                                    }
                                    else
                                    {
                                        bres = FormPublicMethod.OnGetMainIPPort(screensendinfo.ScreenInfo, out ip, out port);
                                        if (bres == false)
                                        {
                                            if (port == -40)
                                            {
                                                invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"), 0, null);
                                                return false;
                                            }
                                        }
                                    }
                                    #endregion
                                    dwhand = NetCommSecondGeneration.net_login(System.Text.Encoding.ASCII.GetBytes(ip), (ushort)port, GobalData.AppSoftConfigInfo.SecondLoginUser,
                                      string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, screensendinfo.ScreenInfo.Obj.device_type == 9816 ? 2 : 0);

                                    if (dwhand != IntPtr.Zero)
                                    {
                                        retv = NetCommSecondGeneration.get_firmware_version_dwhand(dwhand, firmware_sdk_date, app_version, fpga_version);
                                        NetCommSecondGeneration.net_logout(dwhand);
                                    }
                                    if (retv == 0)
                                    {
                                        break;
                                    }

                                }
                                if (retv != 0)
                                {
                                    bres = false;
                                }
                                else
                                {
                                    bres = true;
                                }
                            }
                            else
                            {
                                bres = true;
                            }
                        }
                        else
                        {
                            bres = true;
                        }
                        ver = System.Text.Encoding.Unicode.GetString(firmware_sdk_date).Split('\0')[0];
                        fver = System.Text.Encoding.Unicode.GetString(fpga_version).Split('\0')[0];
                        string app_date = System.Text.Encoding.Unicode.GetString(app_version).Split('\0')[0];
                        // Device types 8280 and 8536 pass when the firmware version alone matches.
                        // Every other type also needs the FPGA version to match, unless the
                        // header's FPGAVersion is empty. Any mismatch turns an earlier read-back
                        // success into a failure.
                        if (screensendinfo.ScreenInfo.Obj.device_type == 8280 || screensendinfo.ScreenInfo.Obj.device_type == 8536)
                        {
                            if (!ver.Equals(tmp_firmware_rel_headedr.FirmwareVersion))
                            {
                                bres = false;
                            }
                        }
                        else
                        {
                            if (!(ver.Equals(tmp_firmware_rel_headedr.FirmwareVersion)
                                 &&
                                 (String.IsNullOrEmpty(tmp_firmware_rel_headedr.FPGAVersion) || fver.Equals(tmp_firmware_rel_headedr.FPGAVersion))
                                ))
                            {
                                bres = false;
                            }
                        }
                        // appinfo takes each field from its read-back buffer, and XSerVersion
                        // copies Version. This object reaches invoke only on the final success
                        // report.
                        appinfo.Datetime = System.Text.Encoding.Unicode.GetString(date_time_ptr).Split('\0')[0];
                        appinfo.AppVersion = System.Text.Encoding.Unicode.GetString(app_version).Split('\0')[0];
                        appinfo.AppName = System.Text.Encoding.Unicode.GetString(app_name).Split('\0')[0];
                        appinfo.Version = System.Text.Encoding.Unicode.GetString(firmware_sdk_date).Split('\0')[0];
                        appinfo.FPGAVersion = System.Text.Encoding.Unicode.GetString(fpga_version).Split('\0')[0];
                        appinfo.XSerVersion = appinfo.Version;
                    }
                    #endregion
                }
                else
                {
                    #region 用网口socket通讯的网络控制器
                    #region 创建新socket
                    string this_ipaddr = "";
                    // OnTCPAndLogin opens the command session and fills r and rettype. When it
                    // fails, its text comes back in this_ipaddr, and that text is what invoke
                    // reports.
                    bres = GobalData.cmdUtils.OnTCPAndLogin(ref screensendinfo, ref r, ref rettype, true, ref this_ipaddr);
                    if (!bres || rettype.r_status != 0)
                    {
                        invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, this_ipaddr, 0, null);
                        return false;
                    }
                    #endregion

                    #region 探测连接的控制器是否与升级的是否一致
                    ArrayList tmplist_pinginfo = new ArrayList();
                    int iret = 0;
                    // The ping returns the controller's firmware version and model. A failed ping
                    // is reported as a communication timeout and returns false.
                    bres = GobalData.cmdUtils.OnSendPing(r, GobalData.DEFULT_TIMEOUT_SEC, ref rettype, ref tmplist_pinginfo, ref iret);
                    if (!bres)
                    {
                        this_message = GobalData.allcatalog.GetString("Communication timeout!");
                        invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, this_message, 0, null);
                        return bres;
                    }

                    logger.Info("read_pinginfo begin");
                    // Only the first ping entry is used. If the list is empty, the cast throws and
                    // the catch block reports the exception as a failure.
                    LedNetPingInfo tmp_ledlib_pinginfo = (LedNetPingInfo)tmplist_pinginfo[0];
                    logger.Info("read_pinginfo end");

                    // The version is decoded from the ASCII bytes as they are, NUL padding
                    // included, and compared with the header's FirmwareVersion below.
                    string tmp_ReadVersion = System.Text.Encoding.ASCII.GetString(tmp_ledlib_pinginfo.FirmwareVersion);
                    logger.InfoFormat("tmp_ReadVersion: {0}", tmp_ReadVersion);

                    int controller_type = tmp_ledlib_pinginfo.ControllerType;
                    // A model mismatch between the saved screen and the pinged controller logs out
                    // and ends the run before anything is uploaded.
                    if (!(screensendinfo.ScreenInfo.Obj.device_type == controller_type))
                    {
                        GobalData.cmdUtils.OnTCPLogout(screensendinfo, r, ref rettype, true);
                        this_message = GobalData.allcatalog.GetString("Controller model mismatch!");
                        invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, this_message, 0, null);
                        return false;
                    }

                    #endregion

                    #region 判断固件版本升级兼容性 1.0有判断 2.0没有判断
                    notice = GobalData.allcatalog.GetString("Detect the compatibility of firmware version");
                    this_message = string.Format(messageFormat, notice + " ......");
                    invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, this_message, 20, null);

                    if (bres == false)
                    {
                        this_message = string.Format(messageFormat, notice + failedSuffix);
                        invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, this_message, 0, null);
                        GobalData.cmdUtils.OnTCPLogout(screensendinfo, r, ref rettype, true);

                        ErrorMeg = notice + failedSuffix;
                        return bres;
                    }
                    // An exact match with the header version ends the run without uploading. bres
                    // is the true ping result here, so the method reports success.
                    if (tmp_ReadVersion == tmp_firmware_rel_headedr.FirmwareVersion)
                    {
                        this_message = string.Format(messageFormat, GobalData.allcatalog.GetString("The current controller firmware version is consistent with the pre upgraded version, no upgrade!"));
                        invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, this_message, 0, null);
                        GobalData.cmdUtils.OnTCPLogout(screensendinfo, r, ref rettype, true);
                        return bres;
                    }
                    // The numeric version rules below apply only to device types up to 856. Larger
                    // types go straight on to the upload.
                    if (screensendinfo.ScreenInfo.Obj.device_type <= 856)
                    {
                        int tmp_int_readversion = 0;
                        int tmp_int_headversion = 0;

                        // An empty read, or one of eight NUL characters, is treated as version 0.
                        // Both versions then go through int.Parse, so a non-numeric value throws
                        // and the catch block ends the run as failed.
                        if (string.IsNullOrEmpty(tmp_ReadVersion) || tmp_ReadVersion.Equals("\0\0\0\0\0\0\0\0"))
                        {
                            tmp_ReadVersion = "0";
                        }
                        tmp_int_readversion = int.Parse(tmp_ReadVersion);
                        tmp_int_headversion = int.Parse(tmp_firmware_rel_headedr.FirmwareVersion);

                        #region check the version 
                        // Two rules against MainVersion. When the target is older than
                        // MainNewVersion, a controller below MainVersion cannot jump past it; it
                        // must go to MainVersion first. A controller above MainVersion can never
                        // go back to MainVersion or below. Example: MainVersion 20, controller 15,
                        // target 25 (with MainNewVersion above 25) is refused. Both refusals
                        // end the update failed.
                        if (tmp_int_headversion < int.Parse(GobalData.AppSoftConfigInfo.MainNewVersion))
                        {
                            if (tmp_int_readversion < int.Parse(GobalData.AppSoftConfigInfo.MainVersion) && tmp_int_headversion > int.Parse(GobalData.AppSoftConfigInfo.MainVersion))
                            {
                                this_message = string.Format(messageFormat, string.Format(GobalData.allcatalog.GetString("Current controller's version is V{0}, Please upgrade to V{1}"), tmp_ReadVersion, GobalData.AppSoftConfigInfo.MainVersion));
                                invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, this_message, 0, null);
                                GobalData.cmdUtils.OnTCPLogout(screensendinfo, r, ref rettype, true);
                                return false;
                            }
                        }
                        if (tmp_int_readversion > int.Parse(GobalData.AppSoftConfigInfo.MainVersion) && tmp_int_headversion <= int.Parse(GobalData.AppSoftConfigInfo.MainVersion))
                        {
                            this_message = string.Format(messageFormat, string.Format(GobalData.allcatalog.GetString("Current controller's version is V{0}, Can't fallback to V{1}"), tmp_ReadVersion, GobalData.AppSoftConfigInfo.MainVersion));
                            invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, this_message, 0, null);
                            GobalData.cmdUtils.OnTCPLogout(screensendinfo, r, ref rettype, true);
                            return false;
                        }
                        #endregion
                    }
                    #endregion

                    #region 获取控制器序列号
                    LedNetPropertyInfo tmpnetwork = new LedNetPropertyInfo();
                    // The top folder name comes from the controller's "work_path_at" property for
                    // network modes 0, 2 and 3. For mode 1 it is the barcode, or the seq_id when
                    // the barcode is empty. Any other mode leaves allnotice empty.
                    if (screensendinfo.ScreenInfo.Obj.network_mode == 0
                        || screensendinfo.ScreenInfo.Obj.network_mode == 2
                        || screensendinfo.ScreenInfo.Obj.network_mode == 3)
                    {
                        #region 配置NET服务器属性
                        bres = GobalData.cmdUtils.OnConfQueryProperty(r, GobalData.DEFULT_TIMEOUT_SEC, ref rettype,
                                                            "work_path_at", out tmpnetwork, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                        if (!bres || rettype.r_status != 0)
                        {
                            this_message = string.Format(messageFormat, notice + failedSuffix);
                            invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, this_message, 0, null);
                            GobalData.cmdUtils.OnTCPLogout(screensendinfo, r, ref rettype, true);

                            ErrorMeg = notice + failedSuffix;
                            return false;
                        }
                        #endregion

                        allnotice = tmpnetwork.propertyVal;
                    }
                    else if (screensendinfo.ScreenInfo.Obj.network_mode == 1)
                    {
                        allnotice = (String.IsNullOrEmpty(screensendinfo.ScreenInfo.Obj.barcode) ? screensendinfo.ScreenInfo.Obj.seq_id : screensendinfo.ScreenInfo.Obj.barcode);
                    }
                    #endregion

                    #region 确定上传目录
                    // The firmware and its checksum go to both misc and share under the same fixed
                    // names, renrira_update.tar.gz and renrira_update.tar.gz.md5.
                    string misc_path = "/" + allnotice + "/onbonbx/misc/";
                    string share_path = "/" + allnotice + "/onbonbx/share/";
                    #endregion

                    #region 固件文件的路径和大小

                    logger.InfoFormat("firmware_file: {0}", firmware_file);
                    s = GobalData.cmdUtils.OnGetFileSize(firmware_file);
                    logger.InfoFormat("firmware_md5file: {0}", firmware_md5file);
                    s += GobalData.cmdUtils.OnGetFileSize(firmware_md5file);
                    #endregion

                    // task_size stays 0 except in mode 1, where it becomes the byte size of the
                    // task XML sent with the download request.
                    int task_size = 0;
                    #region 上传
                    // The step text depends on the mode. Modes 0, 2 and 3, or ip_mode 0, say FTP
                    // goes straight to the controller; mode 1 says it goes to an FTP server. Any
                    // other combination keeps the compatibility-check text already in notice.
                    if (screensendinfo.ScreenInfo.Obj.network_mode == 0
                        || screensendinfo.ScreenInfo.Obj.network_mode == 2
                        || screensendinfo.ScreenInfo.Obj.network_mode == 3
                        || screensendinfo.ScreenInfo.Obj.ip_mode == 0)
                    {
                        notice = GobalData.allcatalog.GetString("Upload firmware to the controller by FTP");
                    }
                    else if (screensendinfo.ScreenInfo.Obj.network_mode == 1)
                    {
                        notice = GobalData.allcatalog.GetString("Upload firmware to the FTP server");
                    }
                    this_message = string.Format(messageFormat, notice + " ......");
                    invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, this_message, 60, null);

                    #region 创建FTP目录
                    // The six folders under the allnotice root are given to the FTP helper before
                    // Connect, and the files after it. OnUpload below is the call whose result
                    // decides whether the transfer failed.
                    string tmp_addpath = "/" + allnotice + "/";
                    ftp.OnAddFolder(tmp_addpath);
                    ftp.OnAddFolder(tmp_addpath + "onbonbx/");
                    ftp.OnAddFolder(tmp_addpath + "onbonbx/update/");
                    ftp.OnAddFolder(tmp_addpath + "onbonbx/misc/");
                    ftp.OnAddFolder(tmp_addpath + "onbonbx/task/");
                    ftp.OnAddFolder(tmp_addpath + "onbonbx/share/");

                    logger.InfoFormat("OnAddFolder: {0}", tmp_addpath);
                    #endregion

                    #region 远程连接
                    string task_url = "";
                    int ack = 0;
                    // For mode 1, the files go to the screen's FTP server. A batch task XML lists
                    // the four remote copies (package and checksum, each in misc and share) and is
                    // written, hashed and sent to the task folder under its MD5 name, so the
                    // controller can fetch everything itself.
                    if (screensendinfo.ScreenInfo.Obj.network_mode == 1)
                    {
                        bres = ftp.Connect(
                          screensendinfo.ScreenInfo.Obj.ftp_ip,
                          screensendinfo.ScreenInfo.Obj.ftp_port,
                          GobalData.FtpUser, GobalData.FtpPwd, GobalData.ConnectCount, GobalData.AppSoftConfigInfo.LocalPCISFTPServer);
                        RootTask root_ftp_task = new RootTask();
                        TaskType task_type_ftp = new TaskType();
                        task_type_ftp.Items.Add(GobalData.xmlHelper.CreateParaType(misc_path
                                                                                   + "renrira_update.tar.gz", "misc", firmware_file,
                                                                                   screensendinfo.ScreenInfo.Obj));
                        task_type_ftp.Items.Add(GobalData.xmlHelper.CreateParaType(misc_path
                                                                                   + "renrira_update.tar.gz.md5", "misc", firmware_md5file,
                                                                                   screensendinfo.ScreenInfo.Obj));
                        task_type_ftp.Items.Add(GobalData.xmlHelper.CreateParaType(share_path
                                                                                   + "renrira_update.tar.gz", "share", firmware_file,
                                                                                   screensendinfo.ScreenInfo.Obj));
                        task_type_ftp.Items.Add(GobalData.xmlHelper.CreateParaType(share_path
                                                                                   + "renrira_update.tar.gz.md5", "share", firmware_md5file,
                                                                                   screensendinfo.ScreenInfo.Obj));
                        DateTime tmptime = DateTime.Now;
                        // The task id joins month, day, hour, minute and second without padding.
                        // For example, 5 March at 14:07:09 gives "3"+"5"+"14"+"7"+"9" = "351479".
                        // The largest case, 31 December at 23:59:59, gives 1231235959, still
                        // within int range. The same number becomes ack, which identifies the task
                        // when its status is queried or its download cancelled.
                        task_type_ftp.id = tmptime.Month + "" + tmptime.Day + tmptime.Hour + tmptime.Minute + tmptime.Second;
                        ack = int.Parse(task_type_ftp.id);
                        task_type_ftp.type = "batch";
                        task_type_ftp.CmdGroup = "04";
                        task_type_ftp.Cmd = 0x15;
                        root_ftp_task.Items.Add(task_type_ftp);
                        // The XML is saved locally under projectFtpPath, with the id in its file
                        // name, before its size and MD5 are taken.
                        string url = GobalData.ProjectPath + GobalData.projectFtpPath + task_type_ftp.id + "_tasks.xml";
                        root_ftp_task.SaveToFile(url);
                        task_size = GobalData.cmdUtils.OnGetFileSize(url);
                        long file_size = 0;
                        // The remote name of the task file is the MD5 of its contents, and
                        // task_url keeps that path for the download request below.
                        string md5_value = FormPublicMethod.OnGetMD5HashFromFile(url, out file_size);

                        ftp.OnAddFile(url, "/" + allnotice + "/onbonbx/task/" + md5_value + ".xml", true);
                        task_url = "/" + allnotice + "/onbonbx/task/" + md5_value + ".xml";
                    }
                    else
                    {
                        // Other modes connect to the screen's FTP address with the last flag
                        // always false.
                        bres = ftp.Connect(
                          screensendinfo.ScreenInfo.Obj.ftp_ip,
                          screensendinfo.ScreenInfo.Obj.ftp_port,
                          GobalData.FtpUser, GobalData.FtpPwd, GobalData.ConnectCount, false);
                    }
                    #endregion

                    #region 添加需要上传的文件

                    logger.InfoFormat("OnAddFile: {0} > {1}", firmware_file, misc_path);
                    // Each OnAddFile call pairs a local file with its remote path. These four
                    // calls match the four entries the mode 1 task XML lists.
                    ftp.OnAddFile(firmware_file, misc_path + "renrira_update.tar.gz", true);
                    logger.InfoFormat("OnAddFile,firmware_md5file: {0} > {1}", firmware_md5file, misc_path);
                    ftp.OnAddFile(firmware_md5file, misc_path + "renrira_update.tar.gz.md5", true);
                    logger.InfoFormat("OnAddFile,firmware_file2: {0} > {1}", firmware_file, share_path);
                    ftp.OnAddFile(firmware_file, share_path + "renrira_update.tar.gz", true);
                    logger.InfoFormat("OnAddFile,firmware_md5file2: {0} > {1}", firmware_md5file, share_path);
                    ftp.OnAddFile(firmware_md5file, share_path + "renrira_update.tar.gz.md5", true);


                    #endregion

                    #region 上传文件
                    if (screensendinfo.ScreenInfo.Obj.network_mode == 1)
                    {
                        // Mode 1 uploads with the LocalPCISFTPServer setting and other modes with
                        // false. A failed upload reports the step as failed and returns.
                        bres = ftp.OnUpload(GobalData.UploadCount, GobalData.AppSoftConfigInfo.LocalPCISFTPServer);
                    }
                    else
                    {
                        bres = ftp.OnUpload(GobalData.UploadCount, false);
                    }
                    if (!bres)
                    {
                        this_message = notice + failedSuffix;
                        invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, this_message, 0, null);
                        return bres;
                    }

                    #endregion
                    #region 从服务器拉取文件

                    // In mode 1 only, the controller is told to fetch the task file from the FTP
                    // server, and its progress is then polled.
                    if (screensendinfo.ScreenInfo.Obj.network_mode == 1)
                    {
                        byte[] remote_ip_addr_ptr = System.Text.Encoding.ASCII.GetBytes(screensendinfo.ScreenInfo.Obj.ftp_ip);
                        byte[] file_path = System.Text.Encoding.ASCII.GetBytes(task_url);
                        byte[] task_title = System.Text.Encoding.ASCII.GetBytes("task");
                        bres = GobalData.cmdUtils.OnRMDownloadFileFromServer(r, GobalData.DEFULT_TIMEOUT_SEC, ref rettype,
                                                                   screensendinfo.ScreenInfo.Obj.ftp_ip,
                                                                   task_url,
                                                                   "task",
                                                                   GobalData.FtpUser, GobalData.FtpPwd,
                                                                   screensendinfo.ScreenInfo.Obj.ftp_port,
                                                                   task_size, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);

                        if (!bres)
                        {
                            this_message = string.Format(messageFormat, GobalData.allcatalog.GetString("FTP upload play file failed!"));
                            invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, this_message, 0, null);
                            return bres;
                        }
                        //检查多文件下载状态
                        byte cpres = 0;
                        byte page = 0;
                        bool timeout = true;
                        int tot = 1;
                        // Polling repeats every 3 seconds while page is under 100, the last query
                        // succeeded, and tot is under 1500; setting tot to 1501 ends it. tot
                        // starts at 1, so there are at most 1499 polls, about 75 minutes of
                        // sleeps. A failed query, a nonzero r_error or a nonzero TaskStatus stops
                        // polling with timeout false.
                        while (page < 100 && timeout != false && tot < 1500)
                        {
                            // notice is formatted with page before the query runs, so each report
                            // shows the percentage from the previous poll, and the first one shows
                            // 0%.
                            notice = GobalData.allcatalog.GetString("Is synchronous FTP server data to the controller({0}%)");
                            notice = string.Format(notice, page);

                            this_message = string.Format(messageFormat, notice + " ......");
                            int getoptcount = 0;
                            Int16 TaskStatus = 0;
                            timeout = LedshowCommand.LedNetServerLibAPI.RMQueryFtpTaskStatus(r, GobalData.DEFULT_TIMEOUT_SEC, ref rettype, ack, ref cpres, ref page, ref getoptcount, ref TaskStatus);
                            if (timeout == false || rettype.r_error != 0 || TaskStatus != 0)
                            {
                                tot = 1501;
                                timeout = false;
                            }
                            if (page == 100)
                            {
                                tot = 1501;
                            }
                            bres = timeout;

                            invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, this_message, 85, null);
                            Thread.Sleep(3000);
                            tot++;
                        }
                        // When polling ended on failure, the controller's download is cancelled
                        // and the run ends as failed.
                        if (timeout == false || page < 100)
                        {
                            bres = GobalData.cmdUtils.OnRMCancelDownloadFileFromUrlList(r, GobalData.DEFULT_TIMEOUT_SEC, ref rettype, ack, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                            GobalData.cmdUtils.OnTCPLogout(screensendinfo, r, ref rettype, true);
                            this_message = notice + failedSuffix;
                            invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, this_message, 0, null);
                            return false;
                        }
                    }

                    // Every mode then sends OnRMSyncData. A failure or nonzero r_status logs out
                    // and ends the run.
                    bres = GobalData.cmdUtils.OnRMSyncData(r, GobalData.DEFULT_TIMEOUT_SEC, ref rettype, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                    if (!bres
                    || rettype.r_status != 0)
                    {
                        GobalData.cmdUtils.OnTCPLogout(screensendinfo, r, ref rettype, true);
                        this_message = notice + failedSuffix;
                        invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, this_message, 0, null);
                        return false;
                    }
                    #endregion

                    #region 升级
                    // OnAppUpdate starts the update on the controller. After it succeeds,
                    // rettype.r_cmd_pcs_stat decides which wait follows.
                    bres = GobalData.cmdUtils.OnAppUpdate(r, GobalData.DEFULT_TIMEOUT_SEC, ref rettype, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                    if (!bres
                        || rettype.r_status != 0)
                    {
                        GobalData.cmdUtils.OnTCPLogout(screensendinfo, r, ref rettype, true);
                        this_message = notice + failedSuffix;
                        invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, this_message, 0, null);
                        return false;
                    }
                    // ClearARP.ArpDelete runs right after the update command is accepted, before
                    // any attempt to reconnect.
                    ClearARP.ArpDelete();
                    #region 升级控制器固件 大于1分钟
                    // Values above 1 are used as the wait in minutes, plus 10 in mode 1. Example:
                    // r_cmd_pcs_stat 3 in mode 1 gives 13 minutes. The first login comes after 0.5
                    // minutes, and the 5-second retries stop 12.5 minutes after now.
                    if (rettype.r_cmd_pcs_stat > 1) //升级控制器固件 大于1分钟
                    {
                        timeout_min = rettype.r_cmd_pcs_stat;
                        if (screensendinfo.ScreenInfo.Obj.network_mode == 1)
                        {
                            timeout_min = rettype.r_cmd_pcs_stat + 10;
                        }
                        notice = GobalData.allcatalog.GetString("Controller firmware update");
                        string time = GobalData.allcatalog.GetString("Probably need {0} minutes");
                        time = string.Format(time, timeout_min);
                        time = notice + "(" + time + ")";

                        this_message = string.Format(messageFormat, time + " ......");
                        invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, this_message, 90, null);
                        DateTime now = DateTime.Now;
                        DateTime tmout_1 = now.AddMinutes(0.5);

                        while (tmout_1 > DateTime.Now)
                        {
                            Thread.Sleep(100);
                        }

                        bres = GobalData.cmdUtils.OnTCPAndLogin(ref screensendinfo, ref r, ref rettype, true, ref this_ipaddr);
                        if (!bres || rettype.r_status != 0)
                        {
                            DateTime tmout_2 = now.AddMinutes(timeout_min - 0.5);
                            // Logins are retried every 5 s until one succeeds or tmout_2 passes.
                            while (tmout_2 > DateTime.Now)
                            {
                                Thread.Sleep(5000);
                                bres = GobalData.cmdUtils.OnTCPAndLogin(ref screensendinfo, ref r, ref rettype, true, ref this_ipaddr);
                                if (bres && rettype.r_status == 0)
                                {
                                    break;
                                }
                            }
                            if (!bres || rettype.r_status != 0)
                            {
                                this_message = notice + failedSuffix;
                                invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, this_message, 0,
                                       null);
                                return false;
                            }
                        }

                        // Once logged in again, OnAppQueryCurrInfo reads the running version into
                        // appinfo. The run counts as a success only when Version equals the
                        // header's FirmwareVersion.
                        bres = OnAppQueryCurrInfo(r, GobalData.DEFULT_TIMEOUT_SEC, ref appinfo);
                        if (bres)
                        {

                            if (appinfo.Version != tmp_firmware_rel_headedr.FirmwareVersion)
                            {
                                bres = false;
                                this_message = string.Format(messageFormat, notice + failedSuffix);
                            }
                            else
                            {
                                this_message = string.Format(messageFormat, notice + successedtxt);
                            }
                        }
                        else
                        {
                            this_message = string.Format(messageFormat, notice + failedSuffix);
                        }

                    }
                    #endregion
                    else//升级控制器固件 小于1分钟
                    {
                        notice = GobalData.allcatalog.GetString("Controller firmware update");
                        string time = GobalData.allcatalog.GetString("Probably need {0} minutes");
                        // Otherwise, the wait is timeout_min. That is still 1.5 minutes unless the
                        // header Flag is nonzero, in which case MaxTime / 60 is used.
                        if (tmp_firmware_rel_headedr.Flag != 0)
                        {
                            timeout_min = tmp_firmware_rel_headedr.MaxTime / 60;
                        }
                        time = string.Format(time, timeout_min);
                        time = notice + "(" + time + ")";

                        this_message = string.Format(messageFormat, time + " ......");
                        invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, this_message, 90, null);
                        DateTime tmout_1 = DateTime.Now.AddMinutes(timeout_min);
                        while (tmout_1 > DateTime.Now)
                        {
                            Thread.Sleep(100);
                        }
                        // Up to ServerFailRepeatCount rounds each log in and compare the version.
                        // A match sets tmp_repeat_count to -1 and forceexec false, which ends the
                        // loop. Every round, success included, ends with a 3-second sleep, and
                        // ip_mode 0 screens run OnSearchClientModeAndBoardList before it. Example:
                        // with a count of 3 and the controller answering only on the third login,
                        // there are two failed rounds and then a success. If the count is 0 or
                        // less, no round runs and bres keeps the true result of OnAppUpdate.
                        int tmp_repeat_count = GobalData.ServerFailRepeatCount;
                        bool forceexec = true;
                        while (forceexec && tmp_repeat_count > 0)
                        {
                            bres = GobalData.cmdUtils.OnTCPAndLogin(ref screensendinfo, ref r, ref rettype, true, ref this_ipaddr);
                            if (!bres || rettype.r_status != 0)
                            {
                                forceexec = true;
                                tmp_repeat_count--;
                                bres = false;
                                this_message = notice + failedSuffix;
                            }
                            else
                            {
                                bres = OnAppQueryCurrInfo(r, GobalData.DEFULT_TIMEOUT_SEC, ref appinfo);
                                if (bres)
                                {

                                    if (appinfo.Version != tmp_firmware_rel_headedr.FirmwareVersion)
                                    {
                                        forceexec = true;
                                        tmp_repeat_count--;
                                        bres = false;
                                        this_message = string.Format(messageFormat, notice + failedSuffix);
                                    }
                                    else
                                    {
                                        forceexec = false;
                                        tmp_repeat_count = -1;
                                        bres = true;
                                        this_message = string.Format(messageFormat, notice + successedtxt);
                                    }
                                }
                                else
                                {
                                    forceexec = true;
                                    tmp_repeat_count--;
                                    bres = false;
                                    this_message = string.Format(messageFormat, notice + failedSuffix);
                                }
                            }

                            if (screensendinfo.ScreenInfo.Obj.ip_mode == 0)
                            {
                                GobalData.cmdUtils.OnSearchClientModeAndBoardList(false);
                            }
                            Thread.Sleep(3000);
                        }
                    }
                    #endregion


                    // The FTP connection is closed, the screen's IP is removed from
                    // GobalData.DWHAND_PORT, and the command session is logged out. Only runs that
                    // reach the end of the socket path get here.
                    ftp.Disconnect();
                    ftp.QuitImmediately();
                    GobalData.DWHAND_PORT.Remove(screensendinfo.ScreenInfo.Obj.ip);
                    GobalData.cmdUtils.OnTCPLogout(screensendinfo, r, ref rettype, true);
                    #endregion
                }
                #endregion

                #region 返回结果
                // Both paths end here unless they returned early. notice holds the last step text,
                // so the report names the step that decided the outcome, and a success passes
                // appinfo with 100.
                if (bres)
                {
                    this_message = string.Format(messageFormat, notice + successedtxt);
                    invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip,
                         this_message, 100, appinfo);
                }
                else
                {
                    this_message = string.Format(messageFormat, notice + failedSuffix);
                    invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip,
                         this_message, 0, null);
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Any exception, such as a failed int.Parse or an empty ping list, lands here. The
                // FTP connection is closed, the step in notice is reported with the exception
                // text, the command session is logged out, and the text is stored in ErrorMeg; the
                // method then returns false.
                ftp.Disconnect();
                ftp.QuitImmediately();
                this_message = string.Format(messageFormat, notice + failedSuffix + ex.Message);
                invoke(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip,
                     this_message, 0, null);
                GobalData.cmdUtils.OnTCPLogout(screensendinfo, r, ref rettype, true);
                bres = false;
                ErrorMeg = ex.Message;
            }

            return bres;
        }
        #endregion
    }
}
