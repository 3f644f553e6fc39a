/*
 * Sends a prepared program to one controller and sets it playing, reporting each stage and the
 * outcome to the UI through RaiseEvtUpdateUI. OnPlayProgram picks one of two command sets from the
 * screen's protocol version. Second-generation screens log in through NetCommSecondGeneration, let
 * ProgramUploads2 prepare the files, pass them to one send_program call, and then update or clear
 * dynamic areas. Other screens are driven step by step through GobalData.cmdUtils: ping and
 * compare the screen, lock it, check storage, switch medium and reconnect if needed, stop the old
 * program, upload over FTP with ProgramUploads, then set and start the new play list. Both paths
 * poll upload progress with a timer that calls OnQueryRate, check
 * GobalData.MainForm.bgWorker.CancellationPending between steps, and run OnSendBulletin when
 * bFunResult is still true at the end.
 */
using LedshowCommand;
using LedshowYQ.Model;
using LeshowSecondCommand;
using System;
using System.Data;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Collections;
using LedshowYQ.BrireLix;
using Ledshow.Controller;

namespace LedshowYQ.Utils
{
    public partial class GroupSetupUtils : UIA.Utils.ITask
    {
        /// <summary>
        /// Returns true when the program was handed to the controller and playback was set up, and
        /// false on any failure or user cancel. The second-generation reply 100 from send_program
        /// also returns true. dwhand lets a caller pass an already open first-generation session,
        /// with 0 meaning log in here; the second-generation path ignores it and uses
        /// screensendinfo.Hwnd instead. shareSendPgoramSN lets this screen take its program files
        /// from another screen node. A non-empty ceritficatePath turns on signed upload, using that
        /// certificate together with the private key file and the password in certPwd.
        /// </summary>
        public bool OnPlayProgram(ScreenSendInfo screensendinfo, LedNetPropertyInfo propertyInfo, uint dwhand = 0, ScreenNode shareSendPgoramSN = null, string ceritficatePath = "", string privateKeyPath = "", string certPwd = "")
        {
            // Carries the outcome between stages. First-generation failures return early, while
            // second-generation failures usually set this to false and fall through to the closing
            // report, so the value at the end is what the method returns.
            bool bFunResult = false;
            // Status texts are passed through this format so that each message shown to the user
            // ends with a CRLF line break.
            String stmp = "{0}\r\n";
            string sFunInfo = "";
            // Holds the byte count from UtiltsHelper.GetProgramSize. The code divides it by
            // 1048576 (1024 × 1024) to show megabytes, and the helper returns -1 when it cannot
            // give a size.
            long programSize = 0;

            // One reply record is shared by every cmdUtils call in this method. Many checks test
            // rt.r_status in addition to the call's bool result, so both must show success before
            // a step counts as done.
            return_type rt = new return_type();
            string sLoginInfo = "";
            try
            {
                #region 二代模式
                // Second-generation controllers are addressed through NetCommSecondGeneration with
                // an IntPtr session handle. Every other protocol version takes the else branch,
                // which uses cmdUtils and the numeric dwhand.
                if (screensendinfo.ScreenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    string host = "";
                    int tcpport = 0;
                    // Resolves the address and TCP port for this screen. On failure, tcpport
                    // carries a reason code: -40 selects the message about several controllers
                    // answering in the LAN, and any other failure reports a short failed text.
                    bool ret = FormPublicMethod.OnGetMainIPPort(screensendinfo.ScreenInfo, out host, out tcpport, false);
                    if (!ret)
                    {
                        if (tcpport == -40)
                        {
                            RaiseEvtUpdateUI(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"), 0);
                            return false;
                        }
                        RaiseEvtUpdateUI(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, " failed!", 0);
                        return false;
                    }
                    // A handle already stored in screensendinfo.Hwnd is reused, and a new login is
                    // made only when it is zero. Later exits of this branch log out the handle in
                    // both cases.
                    IntPtr handle = screensendinfo.Hwnd;
                    if (screensendinfo.Hwnd == IntPtr.Zero)
                    {
                        // Login uses the configured second-generation user. The password is
                        // GobalData.communicationPwd when that is set and the stored login
                        // password otherwise. A device_type of 9816 passes 2 as the last argument;
                        // every other type passes 0.
                        handle = NetCommSecondGeneration.net_login(Encoding.ASCII.GetBytes(host), (ushort)tcpport, GobalData.AppSoftConfigInfo.SecondLoginUser, String.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, screensendinfo.ScreenInfo.Obj.device_type == 9816 ? 2 : 0);
                        if (handle == IntPtr.Zero)
                        {
                            RaiseEvtUpdateUI(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("TCP connection control card failed!"), 0);
                            return false;
                        }
                    }
                    // Compares the controller's screen parameters with the local seq_id and
                    // device_type before anything on the controller is changed. Replies 100 and
                    // 101 stop the send and ask the user to read the parameters back; any other
                    // value lets the send continue.
                    int bscreeninfo = NetCommSecondGeneration.check_screen_info_dwhand(handle, screensendinfo.ScreenInfo.Obj.seq_id, (ushort)screensendinfo.ScreenInfo.Obj.device_type);
                    logger.InfoFormat("ip {0:s} >> check_screen_info result " + bscreeninfo, host);
                    if (bscreeninfo == 100 || bscreeninfo == 101)
                    {
                        NetCommSecondGeneration.net_logout(handle);
                        sFunInfo = GobalData.allcatalog.GetString("The screen parameters are not consistent, please read the parameters back!!!");
                        RaiseEvtUpdateUI(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, sFunInfo, 0);
                        return false;
                    }
                    logger.InfoFormat("ip {0:s} >> check_screen_info ok ", host);

                    // Selects the storage medium named by propertyInfo.propertyVal on the
                    // controller. A non-zero reply logs out and ends the send with a failure
                    // message naming that medium.
                    int diskResult = NetCommSecondGeneration.set_screen_storage_media_dwhand(handle, propertyInfo.propertyVal);
                    logger.InfoFormat("ip {0:s} >> set_screen_storage_media diskResult >> " + diskResult, host);
                    if (diskResult != 0)
                    {
                        NetCommSecondGeneration.net_logout(handle);
                        // The failure text names the medium. Any value containing usb is shown as
                        // U disk, and other values are shown in lower case, so sd gives "Play sd
                        // files failed!" followed by CRLF.
                        sFunInfo = String.Format(stmp, GobalData.allcatalog.GetString("Play " + (propertyInfo.propertyVal.ToLower().Contains("usb") ? "U disk" : propertyInfo.propertyVal.ToLower()) + " files failed!"));
                        RaiseEvtUpdateUI(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, sFunInfo, 0);
                        return false;
                    }
                    long fs = 0, ts = 0;
                    LedshowYQ.ftp.ProgramUploads2 upload = new ftp.ProgramUploads2();
                    // With a shared node, the files come from that node and DeviceType carries
                    // this screen's own type. Without one, the node is this screen itself and
                    // DeviceType is -1.
                    upload.ScreenNode = shareSendPgoramSN != null ? shareSendPgoramSN : screensendinfo.ScreenInfo;
                    upload.DeviceType = shareSendPgoramSN != null ? screensendinfo.ScreenInfo.Obj.device_type : -1;
                    upload.PrivateVerify = false;
                    // Only a non-empty certificate path turns on private verification. Otherwise
                    // PrivateVerify stays false, and send_program later receives 0 for that flag.
                    if (!String.IsNullOrEmpty(ceritficatePath))
                    {
                        // Loads the certificate with the given password. A bad path or a wrong
                        // password throws, and the catch block at the end reports "File send
                        // failed!".
                        var certificate = new X509Certificate(ceritficatePath, certPwd);
                        // GetCertHashString returns the certificate hash as hex text with no
                        // separators, and the loop below turns it into colon-separated pairs.
                        // Example: ABCDEF has length 6, so len2 = 2 and start = 4. Inserting at 4
                        // gives ABCD:EF, and inserting at 2 gives AB:CD:EF. Working from the end
                        // backwards keeps the earlier insert positions valid.
                        var verify = certificate.GetCertHashString();
                        verify = verify.ToUpper();
                        int len = verify.Length;
                        int len2 = len / 2 - 1;
                        int start = len2 * 2;
                        for (; start > 0; start -= 2)
                        {
                            verify = verify.Insert(start, ":");
                        }
                        // The formatted hash, the key file path and the password are stored on the
                        // uploader only when a certificate was given.
                        upload.PrivateVerify = true;
                        upload.PrivateKey = verify;
                        upload.PrivateKeyFile = privateKeyPath;
                        upload.PrivateKewPwd = certPwd;
                    }

                    sFunInfo = GobalData.allcatalog.GetString("Is checking control card storage medium...");
                    // This overload passes the uploader itself to the UI handler with stage value
                    // 2, before Execute runs.
                    RaiseEvtUpdateUI(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, sFunInfo, 2, upload);
                    // Execute prepares the upload. AreaCount, PlayList and the dynamic-area fields
                    // used further down are read from the uploader after this call.
                    bFunResult = upload.Execute();
                    if (!bFunResult)
                    {
                        NetCommSecondGeneration.net_logout(handle);
                        sFunInfo = String.Format(stmp, GobalData.allcatalog.GetString("Play " + (propertyInfo.propertyVal.ToLower().Contains("usb") ? "U disk" : propertyInfo.propertyVal.ToLower()) + " files failed!"));
                        // The uploader is released with QuitImmediately(true) on this failure
                        // exit, whereas after a completed send it is released with false.
                        upload.QuitImmediately(true);
                        RaiseEvtUpdateUI(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, sFunInfo, 0);
                        return false;
                    }
                    sFunInfo = GobalData.allcatalog.GetString("upload file to the control card...");
                    RaiseEvtUpdateUI(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, sFunInfo, 5);
                    int sendResult = 0;
                    // With no areas, nothing is sent: the controller's current program is stopped,
                    // sendResult stays 0, and the send counts as successful.
                    if (upload.AreaCount > 0)
                    {
                        // The timer first fires after 2 seconds and then every second, calling
                        // OnQueryRate with the uploader so that progress can be shown while the
                        // blocking send_program call runs. It is disposed as soon as the call
                        // returns.
                        System.Threading.Timer Timer_ftp = new System.Threading.Timer(new TimerCallback(OnQueryRate), upload, 2000, 1000);
                        // send_program receives the host, port and credentials rather than the
                        // handle, plus the local folder ProjectPath + projectFtpPath +
                        // unique_identifier + backslash and the uploader's play list. fs and ts
                        // are filled by reference and are used by the storage messages below. The
                        // last two arguments are 1 for signed upload and 1 when IsSaveSendProgram
                        // is set.
                        sendResult = NetCommSecondGeneration.send_program(Encoding.ASCII.GetBytes(host), (ushort)tcpport, GobalData.AppSoftConfigInfo.SecondLoginUser, String.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, GobalData.ProjectPath + GobalData.projectFtpPath + screensendinfo.ScreenInfo.Obj.unique_identifier + "\\", upload.PlayList, 0, ref fs, ref ts, upload.PrivateVerify ? 1 : 0, GobalData.IsSaveSendProgram ? 1 : 0);

                        Timer_ftp.Dispose();
                    }
                    else
                    {
                        NetCommSecondGeneration.stop_play_program_dwhand(handle);
                    }

                    upload.QuitImmediately(false);
                    // Non-zero results are sorted as follows: 60 and 50 lead to storage messages,
                    // 100 to a sync-mode message, -10 to a cancel text, and anything else to a
                    // failure text.
                    if (sendResult != 0)
                    {
                        if (sendResult == 60)
                        {
                            // ts is divided by 1048576 to give the megabyte figure in the message.
                            // For example, 8589934592 gives 8192.
                            long dt = ts / 1048576;
                            programSize = UtiltsHelper.GetProgramSize(screensendinfo.ScreenInfo);
                            if (programSize == -1)
                            {
                                bFunResult = false;
                            }
                            // Integer division truncates, so 3,500,000 bytes is shown as 3 MB.
                            programSize = programSize / 1048576;
                            string caption = GobalData.allcatalog.GetString("Prompt");
                            string errinfo2 = GobalData.allcatalog.GetString("Send play file failed,{0} Do not have enough storage,play file szie is {1}MB,total storage is {2}MB!");
                            string errorinfo = "";
                            // Only sd, values containing usb, and emmc get a medium name in the
                            // message; any other value leaves errorinfo empty.
                            if (propertyInfo.propertyVal == "sd")
                            {
                                errorinfo = string.Format(errinfo2, "SD", programSize, dt);

                            }
                            else if (propertyInfo.propertyVal.Contains("usb"))
                            {
                                errorinfo = string.Format(errinfo2, "USB", programSize, dt);
                            }
                            else if (propertyInfo.propertyVal == "emmc")
                            {
                                errorinfo = string.Format(errinfo2, GobalData.allcatalog.GetString("EMMC"), programSize, dt);
                            }
                            NetCommSecondGeneration.net_logout(handle);
                            RaiseEvtUpdateUI(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, errorinfo, 0);
                            return false;
                        }
                        else if (sendResult == 50)
                        {
                            // For result 50, fs is shown as the storage currently available, and
                            // the user is asked whether old material should be deleted before
                            // trying again.
                            long df = fs / 1048576;
                            programSize = UtiltsHelper.GetProgramSize(screensendinfo.ScreenInfo);
                            if (programSize == -1)
                            {
                                bFunResult = false;
                            }
                            programSize = programSize / 1048576;
                            string caption = GobalData.allcatalog.GetString("Prompt");
                            string errinfo2 = GobalData.allcatalog.GetString("{0} Do not have enough storage,play file szie is {1}MB,storage now is {2}MB!Delete the old program?");
                            string errorinfo = "";
                            if (propertyInfo.propertyVal == "sd")
                            {
                                errorinfo = string.Format(errinfo2, "SD", programSize, df);

                            }
                            else if (propertyInfo.propertyVal.Contains("usb"))
                            {
                                errorinfo = string.Format(errinfo2, "USB", programSize, df);
                            }
                            else if (propertyInfo.propertyVal == "emmc")
                            {
                                errorinfo = string.Format(errinfo2, GobalData.allcatalog.GetString("EMMC"), programSize, df);
                            }
                            // On OK, the controller's material is cleared, enable_uploaddownload
                            // is called with 0 and 0, a fresh uploader is built, and Execute and
                            // send_program are repeated once. On Cancel, the failure text is set
                            // and execution falls through to the common logout further down.
                            if (MessageBox.Show(errorinfo, caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                            {
                                NetCommSecondGeneration.clear_material_dwhand(handle);
                                NetCommSecondGeneration.enable_uploaddownload_dwhand(handle, 0, 0);
                                // A new uploader replaces the first one, so the retry starts from
                                // a fresh Execute. The first uploader was already released by
                                // QuitImmediately(false).
                                upload = new ftp.ProgramUploads2();
                                upload.ScreenNode = shareSendPgoramSN != null ? shareSendPgoramSN : screensendinfo.ScreenInfo;
                                upload.DeviceType = shareSendPgoramSN != null ? screensendinfo.ScreenInfo.Obj.device_type : -1;
                                sFunInfo = GobalData.allcatalog.GetString("Is checking control card storage medium...");
                                RaiseEvtUpdateUI(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, sFunInfo, 5, upload);
                                bFunResult = upload.Execute();
                                if (!bFunResult)
                                {
                                    NetCommSecondGeneration.net_logout(handle);
                                    sFunInfo = String.Format(stmp, GobalData.allcatalog.GetString("Play " + (propertyInfo.propertyVal.ToLower().Contains("usb") ? "U disk" : propertyInfo.propertyVal.ToLower()) + " files failed!"));
                                    upload.QuitImmediately(true);
                                    RaiseEvtUpdateUI(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, sFunInfo, 0);
                                    return false;
                                }
                                System.Threading.Timer Timer_ftp = new System.Threading.Timer(new TimerCallback(OnQueryRate), upload, 2000, 1000);
                                // The retry passes 1 as the last argument instead of the
                                // IsSaveSendProgram setting. It otherwise uses the same host,
                                // credentials and folder as the first attempt.
                                sendResult = NetCommSecondGeneration.send_program(Encoding.ASCII.GetBytes(host), (ushort)tcpport, GobalData.AppSoftConfigInfo.SecondLoginUser, String.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, GobalData.ProjectPath + GobalData.projectFtpPath + screensendinfo.ScreenInfo.Obj.unique_identifier + "\\", upload.PlayList, 0, ref fs, ref ts, upload.PrivateVerify ? 1 : 0, 1);
                                Timer_ftp.Dispose();
                                upload.QuitImmediately(false);

                                if (sendResult != 0)
                                {
                                    sFunInfo = String.Format(stmp, GobalData.allcatalog.GetString("Play " + (propertyInfo.propertyVal.ToLower().Contains("usb") ? "U disk" : propertyInfo.propertyVal.ToLower()) + " files failed!"));
                                    bFunResult = false;
                                    // Only a second result of 50 gets its own dialog and an
                                    // immediate return. Other non-zero retry results keep the
                                    // failure text and fall through to the common logout.
                                    if (sendResult == 50)
                                    {
                                        errinfo2 = GobalData.allcatalog.GetString("Send play file failed,{0} do not have enough storage,play file szie is {1}MB,storage now is {2}MB!");
                                        // The figure shown is free megabytes minus 16. For
                                        // example, fs = 104857600 gives 100 - 16 = 84. ts is
                                        // reused here only to hold that figure.
                                        ts = fs / 1048576 - 16;
                                        if (propertyInfo.propertyVal == "sd")
                                        {
                                            errorinfo = string.Format(errinfo2, "SD", programSize, ts);
                                        }
                                        else if (propertyInfo.propertyVal == "usb1")
                                        {
                                            errorinfo = string.Format(errinfo2, "USB", programSize, ts);
                                        }
                                        else if (propertyInfo.propertyVal == "emmc")
                                        {
                                            errorinfo = string.Format(errinfo2, GobalData.allcatalog.GetString("EMMC"), programSize, ts);
                                        }
                                        // MessageBox.Show blocks until the user closes the dialog,
                                        // so the logout and the UI update follow only after that.
                                        MessageBox.Show(errorinfo, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        NetCommSecondGeneration.net_logout(handle);
                                        RaiseEvtUpdateUI(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, sFunInfo, 0);
                                        return false;
                                    }
                                }
                                else
                                {
                                    // After a successful retry, the screen and program locks are
                                    // released with 0 before the common dynamic-area handling.
                                    NetCommSecondGeneration.lock_screen_dwhand(handle, 0);
                                    NetCommSecondGeneration.lock_program_dwhand(handle, 0, "");
                                    bFunResult = true;
                                }
                            }
                            else
                            {
                                sFunInfo = String.Format(stmp, GobalData.allcatalog.GetString("Play " + (propertyInfo.propertyVal.ToLower().Contains("usb") ? "U disk" : propertyInfo.propertyVal.ToLower()) + " files failed!"));
                                bFunResult = false;
                            }
                        }
                        else if (sendResult == 100)
                        {
                            // For result 100, the code logs out, reports with stage value 100, and
                            // returns true. This skips the dynamic-area update and the bulletin
                            // step.
                            sFunInfo = GobalData.allcatalog.GetString("Currently in sync mode, switch the control card to asynchronous mode to send the program again!");
                            NetCommSecondGeneration.net_logout(handle);
                            RaiseEvtUpdateUI(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, sFunInfo, 100);
                            return true;
                        }
                        else if (sendResult == -10)
                        {
                            // The cancel text set here is replaced by the failure text in the
                            // common code below, unless the background worker reports cancellation
                            // first.
                            sFunInfo = GobalData.allcatalog.GetString("User cancel operation");
                            bFunResult = false;
                        }
                        else
                        {
                            sFunInfo = String.Format(stmp, GobalData.allcatalog.GetString("Play " + (propertyInfo.propertyVal.ToLower().Contains("usb") ? "U disk" : propertyInfo.propertyVal.ToLower()) + " files failed!"));
                            bFunResult = false;
                        }
                    }
                    else
                    {
                        // A result of 0 is reached either by a completed send or by the no-area
                        // case above.
                        bFunResult = true;

                    }
                    logger.Info("send program: " + bFunResult);
                    if (bFunResult)
                    {
                        // A non-zero DynamicAreaPlayList pointer from the uploader means dynamic
                        // areas are pushed on the open handle. Otherwise clear_dynamic removes
                        // dynamic content on the controller, and its return value is not used.
                        if (upload.DynamicAreaPlayList != IntPtr.Zero)
                        {
                            if (upload.DynamicIsFile)
                            {
                                // DynamicIsFile picks the file variant of the update; otherwise
                                // the small variant is used. Both receive an empty string and two
                                // zeros after the list pointer.
                                sendResult = NetCommSecondGeneration.update_dynamic_dwhand(handle, upload.DynamicAreaPlayList, "", 0, 0);
                            }
                            else
                            {
                                sendResult = NetCommSecondGeneration.update_dynamic_small_dwhand(handle, upload.DynamicAreaPlayList, "", 0, 0);
                            }
                            if (upload.JsonDynamic)
                            {
                                // When JsonDynamic is set, the save result overwrites the update
                                // result, so only the save reply decides success in that case.
                                sendResult = NetCommSecondGeneration.save_dynamic_dwhand(handle, upload.DynamicAreaPlayList);
                            }

                            if (sendResult != 0)
                            {
                                sFunInfo = String.Format(stmp, GobalData.allcatalog.GetString("Play " + (propertyInfo.propertyVal.ToLower().Contains("usb") ? "U disk" : propertyInfo.propertyVal.ToLower()) + " files failed!"));
                                bFunResult = false;
                            }

                        }
                        else
                        {
                            int ret2 = NetCommSecondGeneration.clear_dynamic_dwhand(handle);
                            logger.Info("clear_dynamic");
                        }
                    }
                    // Cancellation is checked once after the whole send, so a cancel request made
                    // during send_program is reported here unless send_program itself returned
                    // -10.
                    if (GobalData.MainForm.bgWorker.CancellationPending)
                    {
                        NetCommSecondGeneration.net_logout(handle);
                        RaiseEvtUpdateUI(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("User cancel operation"), 0);
                        return false;
                    }
                    // Any earlier failure is reported with the medium-specific failure text. This
                    // replaces more specific texts such as the cancel message for -10.
                    if (!bFunResult)
                    {
                        sFunInfo = String.Format(stmp, GobalData.allcatalog.GetString("Play " + (propertyInfo.propertyVal.ToLower().Contains("usb") ? "U disk" : propertyInfo.propertyVal.ToLower()) + " files failed!"));
                        bFunResult = false;

                    }
                    else
                    {
                        bFunResult = true;
                        sFunInfo = String.Format(stmp, GobalData.allcatalog.GetString("Play " + (propertyInfo.propertyVal.ToLower().Contains("usb") ? "U disk" : propertyInfo.propertyVal.ToLower()) + " files successfully!"));
                    }
                    // The handle is released on this normal path whether it was created above or
                    // supplied through screensendinfo.Hwnd.
                    NetCommSecondGeneration.net_logout(handle);
                }
                #endregion
                else
                {
                    // A dwhand of 0 means there is no session yet: OnTCPAndLogin connects and
                    // fills it by reference, and screensendinfo is passed by ref as well. A
                    // non-zero dwhand is used as an open session without logging in.
                    if (dwhand == 0)
                    {
                        bFunResult = GobalData.cmdUtils.OnTCPAndLogin(ref screensendinfo, ref dwhand, ref rt, true, ref sLoginInfo);
                    }
                    else
                    {
                        bFunResult = true;
                    }

                    if (bFunResult)
                    {
                        // Receives the controller's current work path below. It is compared with
                        // the requested medium to decide whether the medium must be switched.
                        LedNetPropertyInfo curpropertyInfo = new LedNetPropertyInfo();
                        #region 比较控制卡宽高与发送节目屏幕的大小
                        ArrayList alPing = new ArrayList();
                        int iControlCount = 0;
                        // The ping is tried up to three times and stops at the first success.
                        // After three failures, bPingRet stays false and the send ends.
                        int queryCount = 3;
                        bool bPingRet = false;
                        while (!bPingRet && queryCount > 0)
                        {
                            bPingRet = GobalData.cmdUtils.OnSendPing(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, ref alPing, ref iControlCount);
                            queryCount--;
                        }
                        bFunResult = bPingRet;
                        // Failures before the screen is locked only log out. The resume and unlock
                        // calls used on later exits appear only after the lock.
                        if (!bFunResult || rt.r_status != 0)
                        {
                            GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt);
                            sFunInfo = GobalData.allcatalog.GetString("Ping control card failed!");
                            RaiseEvtUpdateUI(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, sFunInfo, 0);
                            return false;
                        }
                        // Every ping reply must match this screen's device_type, width and height,
                        // and must report a non-zero ScreenParaStatus. The first mismatch logs out
                        // and returns with its own message.
                        for (int tt = 0; tt < alPing.Count; tt++)
                        {
                            LedNetPingInfo pinginfo = (LedNetPingInfo)(alPing[tt]);
                            String pVers = System.Text.ASCIIEncoding.ASCII.GetString(pinginfo.FirmwareVersion);
                            Int32 deviceType = pinginfo.ControllerType;
                            Int32 w = pinginfo.ScreenWidth;
                            Int32 h = pinginfo.ScreenHeight;
                            if (screensendinfo.ScreenInfo.Obj.device_type != deviceType)
                            {
                                GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt);
                                sFunInfo = GobalData.allcatalog.GetString("Controller model mismatch, file send failed!");
                                RaiseEvtUpdateUI(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, sFunInfo, 0);
                                return false;
                            }
                            if (pinginfo.ScreenWidth != screensendinfo.ScreenInfo.Obj.w
                                || pinginfo.ScreenHeight != screensendinfo.ScreenInfo.Obj.h)
                            {
                                sFunInfo = GobalData.allcatalog.GetString("Screen size does not match, play file send failed!");
                                GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt);
                                RaiseEvtUpdateUI(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, sFunInfo, 0);
                                return false;
                            }

                            if (pinginfo.ScreenParaStatus == 0)
                            {
                                GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt);
                                sFunInfo = GobalData.allcatalog.GetString("Please setting screen!");
                                RaiseEvtUpdateUI(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, sFunInfo, 0);
                                return false;
                            }
                        }
                        #endregion

                        // Reports stage 5 with whatever sFunInfo holds at this point, which is
                        // still the empty string it started with.
                        RaiseEvtUpdateUI(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, sFunInfo, 5);
                        //查询工作路径
                        bFunResult = GobalData.cmdUtils.OnConfQueryProperty(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, "work_path_at", out curpropertyInfo, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                        // From here on, every failure exit calls OnProgramResume and then unlocks
                        // the screen with 0 before logging out, so the controller is left playing
                        // and unlocked. The results of those restore calls overwrite bFunResult
                        // and are not checked.
                        if (!bFunResult || rt.r_status != 0)
                        {
                            bFunResult = GobalData.cmdUtils.OnProgramResume(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                            bFunResult = GobalData.cmdUtils.OnLockUnLockScreen(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                            GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt);
                            sFunInfo = String.Format(stmp, GobalData.allcatalog.GetString("Play " + (propertyInfo.propertyVal.ToLower().Contains("usb") ? "U disk" : propertyInfo.propertyVal.ToLower()) + " files failed!"));
                            RaiseEvtUpdateUI(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, sFunInfo, 0);
                            return false;
                        }
                        // Cancellation is polled between controller steps so that a stop request
                        // takes effect before the next command is sent.
                        if (GobalData.MainForm.bgWorker.CancellationPending)
                        {
                            bFunResult = GobalData.cmdUtils.OnProgramResume(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                            bFunResult = GobalData.cmdUtils.OnLockUnLockScreen(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                            RaiseEvtUpdateUI(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("User cancel operation"), 0);
                            GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt);
                            return false;
                        }

                        //锁定屏幕还没生效就查询文件大小后写文件则写文件失败
                        bFunResult = GobalData.cmdUtils.OnLockUnLockScreen(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 1, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                        // The screen is locked with value 1 here, and the later calls that pass 0
                        // release that lock.
                        if (!bFunResult || rt.r_status != 0)
                        {
                            bFunResult = GobalData.cmdUtils.OnProgramResume(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                            bFunResult = GobalData.cmdUtils.OnLockUnLockScreen(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                            GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt);
                            sFunInfo = String.Format(stmp, GobalData.allcatalog.GetString("Play " + (propertyInfo.propertyVal.ToLower().Contains("usb") ? "U disk" : propertyInfo.propertyVal.ToLower()) + " files failed!"));
                            RaiseEvtUpdateUI(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, sFunInfo, 0);
                            return false;
                        }
                        if (GobalData.MainForm.bgWorker.CancellationPending)
                        {
                            bFunResult = GobalData.cmdUtils.OnProgramResume(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                            bFunResult = GobalData.cmdUtils.OnLockUnLockScreen(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                            RaiseEvtUpdateUI(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("User cancel operation"), 0);
                            GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt);
                            return false;
                        }

                        LedNetDiskInfo diskInfo = new LedNetDiskInfo();
                        // Queries free and total size for the requested medium. Both are
                        // multiplied by 1024 below to compare them with programSize.
                        bFunResult = GobalData.cmdUtils.OnRMQueryDiskInfo(dwhand, propertyInfo.propertyVal, GobalData.DEFULT_TIMEOUT_SEC, ref rt, out diskInfo, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                        if (bFunResult)
                        {
                            string caption = GobalData.allcatalog.GetString("Prompt");
                            programSize = UtiltsHelper.GetProgramSize(screensendinfo.ScreenInfo);
                            // A size of -1 from GetProgramSize ends the send with the usual
                            // restore, unlock and logout sequence.
                            if (programSize == -1)
                            {
                                bFunResult = GobalData.cmdUtils.OnProgramResume(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                bFunResult = GobalData.cmdUtils.OnLockUnLockScreen(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt);
                                sFunInfo = String.Format(stmp, GobalData.allcatalog.GetString("File send failed!"));
                                RaiseEvtUpdateUI(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, sFunInfo, 0);
                                return false;
                            }
                            programSize = programSize + 1048576;//增加1M大小，弥补校验误差,限制播放文件大小
                            // Example: 5,000,000 bytes becomes 6,048,576 after the added margin
                            // and is shown as 5 MB after integer division.
                            sFunInfo = string.Format(GobalData.allcatalog.GetString("play file szie is {0}MB"), programSize / 1048576);
                            RaiseEvtUpdateUI(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, sFunInfo, 5);
                            // Example: a FreeSize of 2048 gives fs = 2097152, which is 2 MB. A 1.5
                            // MB program plus the 1 MB margin comes to 2621440, which is larger,
                            // so the free-space branch runs.
                            long fs = diskInfo.FreeSize * 1024;
                            long ts = diskInfo.TotalSize * 1024;
                            // Total capacity is checked first. A program larger than the whole
                            // medium cannot fit even after deleting old material, so the user only
                            // gets a warning and the send ends.
                            if (programSize > ts)
                            {
                                string errinfo2 = GobalData.allcatalog.GetString("Send play file failed,{0} Do not have enough storage,play file szie is {1}MB,total storage is {2}MB!");
                                int szie = (int)(programSize / 1048576);
                                int size2 = (int)(ts / 1048576);
                                string errorinfo = "";
                                if (propertyInfo.propertyVal == "sd")
                                {
                                    errorinfo = string.Format(errinfo2, "SD", szie, size2);

                                }
                                else if (propertyInfo.propertyVal == "usb1")
                                {
                                    errorinfo = string.Format(errinfo2, "USB", szie, size2);
                                }
                                else if (propertyInfo.propertyVal == "emmc")
                                {
                                    errorinfo = string.Format(errinfo2, GobalData.allcatalog.GetString("EMMC"), szie, size2);
                                }
                                MessageBox.Show(errorinfo, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt);
                                RaiseEvtUpdateUI(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, errorinfo, 0);
                                return false;
                            }
                            else if (programSize > fs)
                            {
                                string errinfo2 = GobalData.allcatalog.GetString("{0} Do not have enough storage,play file szie is {1}MB,storage now is {2}MB!Delete the old program?");
                                int szie = (int)(programSize / 1048576);
                                int size2 = (int)(fs / 1048576);
                                string errorinfo = "";
                                if (propertyInfo.propertyVal == "sd")
                                {
                                    errorinfo = string.Format(errinfo2, "SD", szie, size2);
                                }
                                else if (propertyInfo.propertyVal.Contains("usb"))
                                {
                                    errorinfo = string.Format(errinfo2, "USB", szie, size2);
                                }
                                else if (propertyInfo.propertyVal == "emmc")
                                {
                                    errorinfo = string.Format(errinfo2, GobalData.allcatalog.GetString("EMMC"), szie, size2);
                                }
                                // The send continues only if the user confirms with OK.
                                if (MessageBox.Show(errorinfo, caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                                {
                                    //关屏    
                                    bFunResult = GobalData.cmdUtils.OnLockUnLockScreen(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 1, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                    if (!bFunResult)
                                    {
                                        bFunResult = GobalData.cmdUtils.OnProgramResume(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                        bFunResult = GobalData.cmdUtils.OnLockUnLockScreen(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                        GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt);
                                        sFunInfo = String.Format(stmp, GobalData.allcatalog.GetString("File send failed!"));
                                        RaiseEvtUpdateUI(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, sFunInfo, 0);
                                        return false;
                                    }

                                    //停止当前节目
                                    bFunResult = GobalData.cmdUtils.OnProgramStop(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 1, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                    // Stopping with value 1 must succeed before the old program is
                                    // removed. A failure restores playback and ends the send.
                                    if (!bFunResult)
                                    {
                                        bFunResult = GobalData.cmdUtils.OnProgramResume(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                        bFunResult = GobalData.cmdUtils.OnLockUnLockScreen(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                        GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt);
                                        sFunInfo = String.Format(stmp, GobalData.allcatalog.GetString("File send failed!"));
                                        RaiseEvtUpdateUI(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, sFunInfo, 0);
                                        return false;
                                    }

                                    //删除节目文件
                                    bFunResult = GobalData.cmdUtils.OnRemoveProgram(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 0, 0, null, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                    diskInfo = new LedNetDiskInfo();
                                    bFunResult = GobalData.cmdUtils.OnRMQueryDiskInfo(dwhand, propertyInfo.propertyVal, GobalData.DEFULT_TIMEOUT_SEC, ref rt, out diskInfo, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                    fs = diskInfo.FreeSize * 1024;
                                    ts = diskInfo.TotalSize * 1024;
                                    // If the program is still too large for free or total space,
                                    // the code unlocks, warns and ends the send. Otherwise it
                                    // continues with the program stopped and the old one removed.
                                    if (programSize > fs || programSize > ts)
                                    {//仍然不够提示错误
                                        errinfo2 = GobalData.allcatalog.GetString("Send play file failed,{0} Do not have enough storage,play file szie is {1}MB,total storage is {2}MB!");
                                        szie = (int)(programSize / 1048576);
                                        size2 = (int)(ts / 1048576);
                                        errorinfo = "";
                                        if (propertyInfo.propertyVal == "sd")
                                        {
                                            errorinfo = string.Format(errinfo2, "SD", szie, size2);
                                        }
                                        else if (propertyInfo.propertyVal == "usb1")
                                        {
                                            errorinfo = string.Format(errinfo2, "USB", szie, size2);
                                        }
                                        else if (propertyInfo.propertyVal == "emmc")
                                        {
                                            errorinfo = string.Format(errinfo2, GobalData.allcatalog.GetString("EMMC"), szie, size2);
                                        }
                                        bFunResult = GobalData.cmdUtils.OnLockUnLockScreen(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                        MessageBox.Show(errorinfo, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt);
                                        RaiseEvtUpdateUI(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, errorinfo, 0);
                                        return false;
                                    }
                                }
                                else
                                {
                                    // Declining the deletion restores playback, unlocks and logs
                                    // out. ErrorMeg is set to 999 only on this exit; the exception
                                    // path stores the exception message there instead.
                                    bFunResult = GobalData.cmdUtils.OnProgramResume(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                    bFunResult = GobalData.cmdUtils.OnLockUnLockScreen(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                    GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt);
                                    sFunInfo = String.Format(stmp, GobalData.allcatalog.GetString("File send failed!"));
                                    RaiseEvtUpdateUI(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, sFunInfo, 0);
                                    ErrorMeg = "999";
                                    return false;
                                }
                            }
                        }
                        else
                        {
                            // If the disk query itself fails, the send ends with the usual
                            // restore-and-logout sequence and "File send failed!".
                            bFunResult = GobalData.cmdUtils.OnProgramResume(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                            bFunResult = GobalData.cmdUtils.OnLockUnLockScreen(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                            GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt);
                            sFunInfo = String.Format(stmp, GobalData.allcatalog.GetString("File send failed!"));
                            RaiseEvtUpdateUI(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, sFunInfo, 0);

                            return false;
                        }
                        //判断是否需要重启控制卡,同步模式下的USB或者SD卡均需重启控制卡


                        sFunInfo = GobalData.allcatalog.GetString("Is checking control card storage medium...");
                        RaiseEvtUpdateUI(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, sFunInfo, 4);
                        // The medium is switched only when the controller's current work path
                        // differs from the requested one. With the same medium, the logout, the
                        // wait and the reconnect below are skipped.
                        if (curpropertyInfo.propertyVal != propertyInfo.propertyVal)
                        {

                            //发送切换命令
                            if (propertyInfo.propertyVal == "sd")
                            {
                                bFunResult = GobalData.cmdUtils.OnSystemInitialize(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, LedNetStorageMedia.SD, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                if (!bFunResult || rt.r_status != 0)
                                {
                                    bFunResult = GobalData.cmdUtils.OnProgramResume(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                    bFunResult = GobalData.cmdUtils.OnLockUnLockScreen(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                    GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt);
                                    sFunInfo = String.Format(stmp, GobalData.allcatalog.GetString("Play " + (propertyInfo.propertyVal.ToLower().Contains("usb") ? "U disk" : propertyInfo.propertyVal.ToLower()) + " files failed!"));
                                    RaiseEvtUpdateUI(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, sFunInfo, 0);
                                    return false;
                                }
                            }
                            else if (propertyInfo.propertyVal == "usb1")
                            {
                                bFunResult = GobalData.cmdUtils.OnSystemInitialize(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, LedNetStorageMedia.USB, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                if (!bFunResult || rt.r_status != 0)
                                {
                                    bFunResult = GobalData.cmdUtils.OnProgramResume(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                    bFunResult = GobalData.cmdUtils.OnLockUnLockScreen(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                    GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt);
                                    sFunInfo = String.Format(stmp, GobalData.allcatalog.GetString("Play " + (propertyInfo.propertyVal.ToLower().Contains("usb") ? "U disk" : propertyInfo.propertyVal.ToLower()) + " files failed!"));
                                    RaiseEvtUpdateUI(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, sFunInfo, 0);
                                    return false;
                                }
                            }
                            else if (propertyInfo.propertyVal == "emmc")
                            {
                                bFunResult = GobalData.cmdUtils.OnSystemInitialize(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, LedNetStorageMedia.EMMC, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                if (!bFunResult || rt.r_status != 0)
                                {
                                    bFunResult = GobalData.cmdUtils.OnProgramResume(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                    bFunResult = GobalData.cmdUtils.OnLockUnLockScreen(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                    GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt);
                                    sFunInfo = String.Format(stmp, GobalData.allcatalog.GetString("Play " + (propertyInfo.propertyVal.ToLower().Contains("usb") ? "U disk" : propertyInfo.propertyVal.ToLower()) + " files failed!"));
                                    RaiseEvtUpdateUI(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, sFunInfo, 0);
                                    return false;
                                }
                            }

                            // After the switch, the session is closed, dwhand is set to 0, and the
                            // code waits 11 seconds before logging in again. If none of the
                            // reconnect branches below applies, dwhand stays 0 and the send ends
                            // at the dwhand check.
                            GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt);
                            dwhand = 0;
                            Thread.Sleep(11000);
                            //重启之后连接控制卡
                            if (screensendinfo.ScreenInfo.Obj.network_mode == 0
                                || screensendinfo.ScreenInfo.Obj.network_mode == 2
                                || screensendinfo.ScreenInfo.Obj.network_mode == 3
                                || screensendinfo.ScreenInfo.Obj.ip_mode == 0)//0：静态IP 1：动态ip
                            {//静态ip
                                int Reconnecount = 2;
                                while (Reconnecount > 0)
                                {
                                    bFunResult = GobalData.cmdUtils.OnTCPAndLogin(ref screensendinfo, ref dwhand, ref rt, true, ref sLoginInfo);
                                    if (!bFunResult)
                                    {
                                        System.Threading.Thread.Sleep(500);
                                        Reconnecount--;
                                    }
                                    else
                                    {
                                        Reconnecount = 0;
                                    }
                                }

                            }
                            else if (screensendinfo.ScreenInfo.Obj.network_mode == 1)//无线连接
                            {
                                int Reconnecount = 30;
                                while (Reconnecount > 0)
                                {
                                    bFunResult = GobalData.cmdUtils.OnTCPAndLogin(ref screensendinfo, ref dwhand, ref rt, true, ref sLoginInfo);
                                    if (!bFunResult)
                                    {
                                        System.Threading.Thread.Sleep(500);
                                        Reconnecount--;
                                    }
                                    else
                                    {
                                        Reconnecount = 0;
                                    }
                                }
                            }
                            System.Threading.Thread.Sleep(500);
                        }
                        if (GobalData.MainForm.bgWorker.CancellationPending)
                        {
                            bFunResult = GobalData.cmdUtils.OnProgramResume(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                            bFunResult = GobalData.cmdUtils.OnLockUnLockScreen(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                            RaiseEvtUpdateUI(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("User cancel operation"), 0);
                            GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt);
                            return false;
                        }

                        // Ends the send when no session handle is available. This can happen after
                        // a medium switch when no reconnect branch applied.
                        if (dwhand == 0)
                        {
                            return false;
                        }
                        sFunInfo = GobalData.allcatalog.GetString("upload file to the control card...");
                        RaiseEvtUpdateUI(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, sFunInfo, 5);
                        // The current program is stopped with value 1 before the material is
                        // cleaned and the files are uploaded.
                        bFunResult = GobalData.cmdUtils.OnProgramStop(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 1, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                        if (!bFunResult || rt.r_status != 0)
                        {
                            bFunResult = GobalData.cmdUtils.OnProgramResume(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                            bFunResult = GobalData.cmdUtils.OnLockUnLockScreen(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                            GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt);
                            sFunInfo = String.Format(stmp, GobalData.allcatalog.GetString("Play " + (propertyInfo.propertyVal.ToLower().Contains("usb") ? "U disk" : propertyInfo.propertyVal.ToLower()) + " files failed!"));
                            RaiseEvtUpdateUI(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, sFunInfo, 0);
                            return false;
                        }
                        if (GobalData.MainForm.bgWorker.CancellationPending)
                        {
                            bFunResult = GobalData.cmdUtils.OnProgramResume(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                            bFunResult = GobalData.cmdUtils.OnLockUnLockScreen(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                            RaiseEvtUpdateUI(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("User cancel operation"), 0);
                            GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt);
                            return false;
                        }
                        //清除除默认文件夹下的素材
                        bFunResult = GobalData.cmdUtils.OnCleanShareMaterial(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 2, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                        if (!bFunResult || rt.r_status != 0)
                        {
                            bFunResult = GobalData.cmdUtils.OnProgramResume(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                            bFunResult = GobalData.cmdUtils.OnLockUnLockScreen(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                            GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt);
                            sFunInfo = String.Format(stmp, GobalData.allcatalog.GetString("Play " + (propertyInfo.propertyVal.ToLower().Contains("usb") ? "U disk" : propertyInfo.propertyVal.ToLower()) + " files failed!"));
                            RaiseEvtUpdateUI(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, sFunInfo, 0);
                            return false;
                        }
                        // The FTP server reset must also succeed, with r_status 0, before the
                        // upload is prepared.
                        bFunResult = GobalData.cmdUtils.OnFtpServerReset(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                        if (!bFunResult || rt.r_status != 0)
                        {
                            bFunResult = GobalData.cmdUtils.OnProgramResume(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                            bFunResult = GobalData.cmdUtils.OnLockUnLockScreen(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                            GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt);
                            sFunInfo = String.Format(stmp, GobalData.allcatalog.GetString("Play " + (propertyInfo.propertyVal.ToLower().Contains("usb") ? "U disk" : propertyInfo.propertyVal.ToLower()) + " files failed!"));
                            RaiseEvtUpdateUI(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, sFunInfo, 0);
                            return false;
                        }
                        if (GobalData.MainForm.bgWorker.CancellationPending)
                        {
                            bFunResult = GobalData.cmdUtils.OnProgramResume(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                            bFunResult = GobalData.cmdUtils.OnLockUnLockScreen(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                            RaiseEvtUpdateUI(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("User cancel operation"), 0);
                            GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt);
                            return false;
                        }
                        //上传文件
                        sFunInfo = GobalData.allcatalog.GetString("upload file to the control card...");
                        RaiseEvtUpdateUI(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, sFunInfo, 6);
                        // ProgramUploads is the first-generation uploader. WorkSpace carries the
                        // requested medium and ScreenNode this screen; a shared screen node is not
                        // used on this path.
                        ftp.ProgramUploads upload = new ftp.ProgramUploads();
                        upload.WorkSpace = propertyInfo;
                        upload.ScreenNode = screensendinfo.ScreenInfo;
                        // CreateTask is 1 only for network_mode 1, which is also the only mode
                        // that asks the controller to fetch a task file further down.
                        if (screensendinfo.ScreenInfo.Obj.network_mode == 1)
                        {
                            upload.CreateTask = 1;
                        }
                        else
                        {
                            upload.CreateTask = 0;
                        }
                        RaiseEvtUpdateUI(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, sFunInfo, 7, upload);
                        // Execute prepares the upload. FTPComm, TaskPath, TaskXmlSize, TaskID and
                        // ListPath from the uploader are used in the steps that follow.
                        bFunResult = upload.Execute();
                        if (!bFunResult)
                        {
                            bFunResult = GobalData.cmdUtils.OnProgramResume(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                            bFunResult = GobalData.cmdUtils.OnLockUnLockScreen(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                            sFunInfo = String.Format(stmp, GobalData.allcatalog.GetString("File send failed!"));
                            // If a cancel request is pending when the failure happens, the message
                            // becomes the cancel text instead of the failure text.
                            if (GobalData.MainForm.bgWorker.CancellationPending)
                            {
                                sFunInfo = GobalData.allcatalog.GetString("User cancel operation");
                            }
                            RaiseEvtUpdateUI(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, sFunInfo, 0);
                            GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt);
                            return false;
                        }
                        // Works like the second-generation progress timer: OnQueryRate runs with
                        // this uploader after 2 seconds and then every second, until the upload
                        // call returns.
                        System.Threading.Timer Timer_ftp = new System.Threading.Timer(new TimerCallback(OnQueryRate), upload, 2000, 1000);
                        if (screensendinfo.ScreenInfo.Obj.network_mode == 1)
                        {
                            // network_mode 1 passes the LocalPCISFTPServer setting as the second
                            // argument to OnUpload, and other modes pass false.
                            // GobalData.UploadCount is the first argument in both cases.
                            bFunResult = upload.FTPComm.OnUpload(GobalData.UploadCount, GobalData.AppSoftConfigInfo.LocalPCISFTPServer);
                        }
                        else
                        {
                            bFunResult = upload.FTPComm.OnUpload(GobalData.UploadCount, false);
                        }
                        Timer_ftp.Dispose();
                        // Disconnect and QuitImmediately run whether the upload succeeded or not,
                        // before the result is checked.
                        upload.FTPComm.Disconnect();
                        upload.QuitImmediately();
                        if (bFunResult)
                        {
                            RaiseEvtUpdateUI(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, sFunInfo, 8);
                            if (GobalData.MainForm.bgWorker.CancellationPending)
                            {
                                bFunResult = GobalData.cmdUtils.OnProgramResume(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                bFunResult = GobalData.cmdUtils.OnLockUnLockScreen(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                RaiseEvtUpdateUI(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("User cancel operation"), 0);
                                GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt);
                                return false;
                            }

                            if (screensendinfo.ScreenInfo.Obj.network_mode == 1)
                            {//task
                                // Asks the controller to download the task file from the screen's
                                // ftp_ip and ftp_port, using the uploader's TaskPath and
                                // TaskXmlSize and the GobalData FTP credentials. On failure, the
                                // download entry for upload.TaskID is cancelled along with the
                                // usual restore.
                                bFunResult = GobalData.cmdUtils.OnRMDownloadFileFromServer(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, screensendinfo.ScreenInfo.Obj.ftp_ip, upload.TaskPath, "task", GobalData.FtpUser, GobalData.FtpPwd, screensendinfo.ScreenInfo.Obj.ftp_port, upload.TaskXmlSize, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                if (!bFunResult)
                                {
                                    bFunResult = GobalData.cmdUtils.OnProgramResume(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                    bFunResult = GobalData.cmdUtils.OnLockUnLockScreen(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                    bFunResult = GobalData.cmdUtils.OnRMCancelDownloadFileFromUrlList(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, upload.TaskID, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                    sFunInfo = String.Format(stmp, GobalData.allcatalog.GetString("File send failed!"));
                                    RaiseEvtUpdateUI(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, sFunInfo, 0);
                                    GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt);
                                    return false;
                                }
                                //查询结果
                                System.Threading.Thread.Sleep(1000);
                                // The loop polls task status every 3 seconds after a 1-second
                                // wait. A non-zero result stops it with failure, and a taskStatus
                                // of 100 stops it with success. Setting taskQueryCount above
                                // QueryTaskStatusAutoCount is how the loop is left early.
                                byte taskStatus = 0;
                                byte result = 0;
                                bool injecting = true;
                                int taskQueryCount = 1;
                                Int16 errorCode = 0;
                                // Example: with QueryTaskStatusAutoCount at 5, counts 1 to 4 are
                                // polled, so there are at most four queries and about 12 seconds
                                // of waiting. If taskStatus is still below 100 after that, the
                                // check after the loop fails the send.
                                while (taskStatus < 100 && injecting != false && taskQueryCount < GobalData.QueryTaskStatusAutoCount)
                                {
                                    if (GobalData.MainForm.bgWorker.CancellationPending)
                                    {
                                        bFunResult = GobalData.cmdUtils.OnProgramResume(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                        bFunResult = GobalData.cmdUtils.OnLockUnLockScreen(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                        bFunResult = GobalData.cmdUtils.OnRMCancelDownloadFileFromUrlList(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, upload.TaskID, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                        RaiseEvtUpdateUI(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("User cancel operation"), 0);
                                        GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt);
                                        return false;
                                    }
                                    int strlen = 0;
                                    // Result, status, string length and error code come back by
                                    // reference; only result and taskStatus are used.
                                    bFunResult = LedNetServerLibAPI.RMQueryFtpTaskStatus(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, upload.TaskID, ref result, ref taskStatus, ref strlen, ref errorCode);
                                    if (result != 0)
                                    {
                                        taskQueryCount = GobalData.QueryTaskStatusAutoCount + 1;
                                        injecting = false;
                                    }
                                    else
                                    {
                                        if (taskStatus == 100)
                                        {
                                            taskQueryCount = GobalData.QueryTaskStatusAutoCount + 1;
                                            injecting = true;
                                        }
                                    }
                                    // Each poll reports the download percentage with stage value
                                    // 9, for example "... 40%" while taskStatus is 40.
                                    sFunInfo = String.Format(stmp, GobalData.allcatalog.GetString("Controller downloading task file ......") + taskStatus + "%");
                                    RaiseEvtUpdateUI(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, sFunInfo, 9);
                                    System.Threading.Thread.Sleep(3000);
                                    taskQueryCount++;
                                }
                                // The send fails on an error result or when polling ran out before
                                // 100 percent. The pending task is cancelled before playback is
                                // restored.
                                if (!injecting || taskStatus < 100)
                                {
                                    bFunResult = GobalData.cmdUtils.OnRMCancelDownloadFileFromUrlList(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, upload.TaskID, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                    bFunResult = GobalData.cmdUtils.OnProgramResume(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                    bFunResult = GobalData.cmdUtils.OnLockUnLockScreen(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                    sFunInfo = String.Format(stmp, GobalData.allcatalog.GetString("File send failed!"));
                                    RaiseEvtUpdateUI(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, sFunInfo, 0);
                                    GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt);
                                    return false;
                                }
                            }
                            // OnRMSyncData runs for every network mode after a successful upload.
                            // It is followed by setting the play list and then starting it, and
                            // each step needs both a true return and r_status 0.
                            bFunResult = GobalData.cmdUtils.OnRMSyncData(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                            if (!bFunResult || rt.r_status != 0)
                            {
                                bFunResult = GobalData.cmdUtils.OnProgramResume(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                bFunResult = GobalData.cmdUtils.OnLockUnLockScreen(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt);
                                sFunInfo = String.Format(stmp, GobalData.allcatalog.GetString("Play " + (propertyInfo.propertyVal.ToLower().Contains("usb") ? "U disk" : propertyInfo.propertyVal.ToLower()) + " files failed!"));
                                RaiseEvtUpdateUI(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, sFunInfo, 0);
                                return false;
                            }
                            // The play list path is sent as ASCII bytes together with its length.
                            // The same buffer is used for both Program_Setplaylist and
                            // Program_Playlist.
                            byte[] ts = Encoding.ASCII.GetBytes(upload.ListPath);
                            int tslen = ts.Length;
                            bFunResult = LedNetServerLibAPI.Program_Setplaylist(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, ts, tslen);
                            if (!bFunResult || rt.r_status != 0)
                            {
                                bFunResult = GobalData.cmdUtils.OnProgramResume(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                bFunResult = GobalData.cmdUtils.OnLockUnLockScreen(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt);
                                sFunInfo = String.Format(stmp, GobalData.allcatalog.GetString("Play " + (propertyInfo.propertyVal.ToLower().Contains("usb") ? "U disk" : propertyInfo.propertyVal.ToLower()) + " files failed!"));
                                RaiseEvtUpdateUI(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, sFunInfo, 0);
                                return false;
                            }
                            bFunResult = LedNetServerLibAPI.Program_Playlist(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, ts, tslen);
                            if (!bFunResult || rt.r_status != 0)
                            {
                                // r_error is saved before the restore calls, which reuse rt and
                                // can overwrite it. Error 82 is reported as a successful send with
                                // a sync-mode note, but the method still returns false.
                                int e = rt.r_error;
                                bFunResult = GobalData.cmdUtils.OnProgramResume(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                bFunResult = GobalData.cmdUtils.OnLockUnLockScreen(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt);
                                if (e == 82)
                                {
                                    sFunInfo = String.Format(stmp, GobalData.allcatalog.GetString("Send") + GobalData.allcatalog.GetString(" successed!") + GobalData.allcatalog.GetString("Controller is currently in synchronous mode!Asynchronous program play is not supported!"));
                                    RaiseEvtUpdateUI(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, sFunInfo, 0);
                                }
                                else
                                {
                                    sFunInfo = String.Format(stmp, GobalData.allcatalog.GetString("Play " + (propertyInfo.propertyVal.ToLower().Contains("usb") ? "U disk" : propertyInfo.propertyVal.ToLower()) + " files failed!"));
                                    RaiseEvtUpdateUI(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, sFunInfo, 0);
                                }
                                return false;
                            }
                        }
                        else
                        {
                            // On upload failure, playback is restored and the screen unlocked
                            // first. The code then reports cancel or failure depending on the
                            // worker's state, and logs out.
                            bFunResult = GobalData.cmdUtils.OnProgramResume(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                            bFunResult = GobalData.cmdUtils.OnLockUnLockScreen(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                            if (GobalData.MainForm.bgWorker.CancellationPending)
                            {
                                RaiseEvtUpdateUI(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("User cancel operation"), 0);
                            }
                            else
                            {
                                sFunInfo = String.Format(stmp, GobalData.allcatalog.GetString("File send failed!"));
                                RaiseEvtUpdateUI(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, sFunInfo, 0);
                            }
                            GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt);
                            return false;
                        }
                        // Final unlock with 0 after the play list has started. If it fails,
                        // playback is resumed without another unlock attempt.
                        bFunResult = GobalData.cmdUtils.OnLockUnLockScreen(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                        if (!bFunResult || rt.r_status != 0)
                        {
                            bFunResult = GobalData.cmdUtils.OnProgramResume(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                            GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt);
                            sFunInfo = String.Format(stmp, GobalData.allcatalog.GetString("Play " + (propertyInfo.propertyVal.ToLower().Contains("usb") ? "U disk" : propertyInfo.propertyVal.ToLower()) + " files failed!"));
                            RaiseEvtUpdateUI(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, sFunInfo, 0);
                            return false;
                        }
                        //解锁
                        bFunResult = GobalData.cmdUtils.OnLockUnLockProgram(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 8, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);

                    }
                    else
                    {
                        // Reached when the login for a dwhand of 0 failed. OnTCPLogout is still
                        // called with whatever value dwhand holds.
                        sFunInfo = String.Format(stmp, GobalData.allcatalog.GetString("File send failed!"));
                        RaiseEvtUpdateUI(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, sFunInfo, 0);
                        GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt);
                        return false;
                    }
                    // The program-unlock result above is replaced here: once the play list has
                    // started, the send counts as successful.
                    bFunResult = true;
                    GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt);
                    sFunInfo = String.Format(stmp, GobalData.allcatalog.GetString("Play " + (propertyInfo.propertyVal.ToLower().Contains("usb") ? "U disk" : propertyInfo.propertyVal.ToLower()) + " files successfully!"));
                }
                // The bulletin is sent, for both protocol paths, only when bFunResult is true
                // here. The sync-mode return and every early return skip it.
                if (bFunResult)
                {
                    logger.Info("OnSendBulletin begin");
                    OnSendBulletin(screensendinfo);
                    logger.Info("OnSendBulletin end");
                }
            }
            catch (Exception ex)
            {
                // Exceptions from either path end here. For second-generation screens only a
                // failure report is made. For other screens, the exception text goes into
                // ErrorMeg, and playback is resumed, the screen unlocked and the session closed
                // using dwhand as it stood.
                logger.ErrorFormat("OnPlayProgram >> ERROR>{0:s}", ex.Message);
                sFunInfo = String.Format(stmp, GobalData.allcatalog.GetString("File send failed!"));
                if (screensendinfo.ScreenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    RaiseEvtUpdateUI(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, sFunInfo, 0);
                    return false;
                }

                RaiseEvtUpdateUI(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, sFunInfo, 0);
                ErrorMeg = ex.Message;
                bFunResult = GobalData.cmdUtils.OnProgramResume(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);

                bFunResult = GobalData.cmdUtils.OnLockUnLockScreen(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt);
                return false;
            }
            // The closing report uses stage value 100 with the last sFunInfo whether bFunResult is
            // true or false. Second-generation failures that did not return early reach this point
            // with false.
            RaiseEvtUpdateUI(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, sFunInfo, 100);
            return bFunResult;
        }
    }
}
