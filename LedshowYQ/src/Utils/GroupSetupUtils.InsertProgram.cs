/*
 * Sends an insert program to one LED controller and starts it, choosing between two protocol paths
 * by the screen's potocol_version. On the second-generation path, NetCommSecondGeneration probes
 * the controller, logs in, checks its parameters and selects the storage medium. ProgramUploads2
 * then builds a play list, add_insert_list marks it, and send_program uploads it while a timer
 * reports progress. On the other path, GobalData.cmdUtils logs in or reuses dwhand, pings and
 * compares the controller, locks the screen and checks free space; it may switch the medium and
 * reconnect, uploads through ProgramUploads over FTP, then syncs, sets and plays the list. Between
 * steps the method polls GobalData.MainForm.bgWorker for cancellation, reports each stage through
 * addListMessages, and uses the class members OnQueryRate, logger and ErrorMeg.
 */
namespace LedshowYQ.Utils
{
    using System;
    using System.Collections;
    using LedshowCommand;
    using LedshowYQ;
    using LedshowYQ.ftp;
    using LedshowYQ.BrireLix;
    using LeshowSecondCommand;
    using System.Windows.Forms;
    using LedshowYQ.Utils;
    using System.Threading;
    using UIA.Utils;
using Ledshow.Controller;

    public partial class GroupSetupUtils : ITask
    {
        /// <summary>
        /// Sends an interrupting program to one screen and starts it playing; the result is also
        /// reported in the message list. The return value is true only when every step succeeded.
        /// Screens with potocol_version 2 go through NetCommSecondGeneration and open their own
        /// session, so dwhand is ignored for them. All other screens use GobalData.cmdUtils, and a
        /// dwhand of 0 means "log in here". A non-zero dwhand is taken as an open session. On every
        /// exit path after login this method logs that session out, even when the caller supplied
        /// it.
        /// </summary>
        public bool OnPlayInsertProgram(ScreenSendInfo screensendinfo, LedNetPropertyInfo propertyInfo, int playCount, int playDuration, uint dwhand = 0)
        {
            // succeeded holds the result of the last step. At the end it is the return value, unless an
            // earlier return skips that.
            bool succeeded = false;
            // Failure and success texts are wrapped in this format, so each one ends with a line
            // break in the message list.
            string strFormat = "{0}\r\n";
            // message holds the text for the final post with code 100. Second-generation paths
            // that fail without returning early, such as a declined space prompt or a cancelled
            // upload, set it to the failure text, so the final post carries that text.
            string message = "";
            // programSize is filled by UtiltsHelper.GetProgramSize during the space checks and is
            // shown to the user in MB. On the first-generation path it also gains 1 MB of headroom
            // before it is compared with the free and total space.
            long programSize = 0L;
            // rt is passed by ref into each login, ping and command call, and each call overwrites
            // it. Most checks look at rt.r_status as well as the boolean result, so a call that
            // returns true with a non-zero r_status still counts as failed.
            return_type rt = new return_type();
            string strErrInfo = "";
            // The try covers both protocol paths, so an exception thrown by any library call,
            // dialog or upload lands in the single catch at the end instead of escaping to the
            // caller.
            try
            {
                // Protocol version 2 uses the second-generation library. The handle comes from
                // net_login, and there is no screen lock or resume step.
                if (screensendinfo.ScreenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    // strip receives the controller address from OnGetMainIPPort. It is turned
                    // into ASCII bytes for every second-generation call that follows, including
                    // the probe, the login and send_program.
                    string strip = "";
                    // port is cast to ushort for the library calls. The method returns as soon as
                    // the lookup fails, so a negative error code held in port never reaches those
                    // casts.
                    int port = 0;
                    // When this lookup fails, port carries an error code instead of a port. The
                    // value -40 means several controllers answered on the LAN while only one
                    // direct link is allowed.
                    if (!FormPublicMethod.OnGetMainIPPort(screensendinfo.ScreenInfo, out strip, out port, false, false, false))
                    {
                        if (port == -40)
                        {
                            addListMessages(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"), 0, null);
                        }
                        else
                        {
                            // Every lookup failure other than -40 posts this short text as it
                            // stands. It is not passed through allcatalog and does not include the
                            // error code held in port.
                            addListMessages(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, " failed!", 0, null);
                        }
                        return false;
                    }
                    // barcodeBuffer is sized by LCDW_MIN and handed to get_barcode to fill. Only
                    // the probe's return code decides what happens next.
                    byte[] barcodeBuffer = new byte[LCDW_MIN];
                    int ret = -1;
                    // get_barcode is used as a connection and password probe before logging in. A
                    // stored communication password takes precedence over the configured login
                    // password.
                    ret = NetCommSecondGeneration.get_barcode(System.Text.Encoding.ASCII.GetBytes(strip), (ushort)port, GobalData.AppSoftConfigInfo.SecondLoginUser, string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, barcodeBuffer);
                    // The value 22 from the probe is treated as a wrong password. van_user is set
                    // to "pwd" so that other code can see this screen failed on its password.
                    if (ret == 22)
                    {
                        screensendinfo.ScreenInfo.Obj.van_user = "pwd";
                        addListMessages(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Password is error!"), 0, null);
                        return false;
                    }
                    // Every non-zero probe result other than 22 gets the same connection failure
                    // text, and the method returns before any login is tried.
                    if (ret != 0)
                    {
                        addListMessages(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("TCP connection control card failed!"), 0, null);
                        return false;
                    }
                    // Device type 9816 logs in with mode 2, and every other device with mode 0.
                    IntPtr dwhand_second = NetCommSecondGeneration.net_login(System.Text.Encoding.ASCII.GetBytes(strip), (ushort)port, GobalData.AppSoftConfigInfo.SecondLoginUser, string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, screensendinfo.ScreenInfo.Obj.device_type == 9816 ? 2 : 0);
                    // IntPtr.Zero from net_login marks a failed login. No session exists yet at
                    // this point, so there is nothing to log out before returning.
                    if (dwhand_second == IntPtr.Zero)
                    {
                        addListMessages(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("TCP connection control card failed!"), 0, null);
                        return false;
                    }
                    // check_screen_info_dwhand compares the stored seq_id and device_type with the
                    // controller over the new session. Only the results 100 and 101 stop the send;
                    // any other result, including other non-zero values, lets the method go on.
                    int tmpr = NetCommSecondGeneration.check_screen_info_dwhand(dwhand_second, screensendinfo.ScreenInfo.Obj.seq_id, (ushort)screensendinfo.ScreenInfo.Obj.device_type);
                    // The values 100 and 101 mean the screen parameters stored here differ from
                    // the controller's. The user must read them back before sending.
                    if (tmpr == 100 || tmpr == 101)
                    {
                        // This path returns at once, so the session is ended here before the
                        // message is built and posted.
                        NetCommSecondGeneration.net_logout(dwhand_second);
                        message = GobalData.allcatalog.GetString("The screen parameters are not consistent, please read the parameters back!!!");
                        addListMessages(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 0, null);
                        return false;
                    }
                    // Selects the storage medium the controller plays from. This must happen
                    // before the upload, so the files land on that medium.
                    int propertyMedia = NetCommSecondGeneration.set_screen_storage_media_dwhand(dwhand_second, propertyInfo.propertyVal);
                    // A non-zero result from the medium selection ends the send before any play
                    // list is built. The session is logged out after the message is posted.
                    if (propertyMedia != 0)
                    {
                        // The failure text names the medium. Any value that contains usb, in any
                        // case, reads as U disk, and other values are shown lower-cased, so a
                        // propertyVal of EMMC gives Play emmc files failed! followed by a line
                        // break. The combined text is what is looked up in allcatalog.
                        message = string.Format(strFormat, GobalData.allcatalog.GetString("Play " + (propertyInfo.propertyVal.ToLower().Contains("usb") ? "U disk" : propertyInfo.propertyVal.ToLower()) + " files failed!"));
                        addListMessages(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 0, null);
                        NetCommSecondGeneration.net_logout(dwhand_second);
                        return false;
                    }
                    // remainingSize and totalSize start at 0 and are filled in bytes by
                    // send_program through ref. They are read only when send_program returns 50.
                    long remainingSize = 0;
                    long totalSize = 0;
                    // playUploadChild is shared by the message list, which receives it with the
                    // code 2 post below, and by the progress timer, which gets it as its state
                    // argument. Both therefore refer to this one upload.
                    ProgramUploads2 playUploadChild = new ProgramUploads2();
                    playUploadChild.ScreenNode = screensendinfo.ScreenInfo;
                    playUploadChild.DeviceType = screensendinfo.ScreenInfo.Obj.device_type;
                    message = GobalData.allcatalog.GetString("Is checking control card storage medium...");
                    addListMessages(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 2, playUploadChild);
                    // Execute builds the play list and checks the medium. The upload below sends
                    // playUploadChild.PlayList, so this must succeed first.
                    succeeded = playUploadChild.Execute();
                    // A failed Execute ends the send before anything is uploaded. The upload
                    // object is quit with true, the failure is posted and the session is logged
                    // out.
                    if (!succeeded)
                    {
                        message = string.Format(strFormat, GobalData.allcatalog.GetString("Play " + (propertyInfo.propertyVal.ToLower().Contains("usb") ? "U disk" : propertyInfo.propertyVal.ToLower()) + " files failed!"));
                        // QuitImmediately(true) is used on failure paths. The paths that reach
                        // send_program call QuitImmediately with no argument after the upload
                        // returns.
                        playUploadChild.QuitImmediately(true);
                        addListMessages(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 0, null);
                        NetCommSecondGeneration.net_logout(dwhand_second);
                        return false;
                    }
                    // Marks the play list as an insert program with its play count and duration.
                    // It must run after Execute has filled PlayList and before send_program
                    // uploads it.
                    NetCommSecondGeneration.add_insert_list(playUploadChild.PlayList, playCount, playDuration);
                    // The upload text is posted with code 5 before the timer starts and
                    // send_program begins.
                    message = GobalData.allcatalog.GetString("upload file to the control card...");
                    addListMessages(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 5, null);
                    // Progress is polled every second, starting after 2 seconds, for as long as
                    // send_program blocks. The timer must be disposed right after the call, or it
                    // keeps polling a finished upload.
                    System.Threading.Timer aTimer = new System.Threading.Timer(new TimerCallback(OnQueryRate), playUploadChild, 2000, 1000);
                    // The files are read from the screen's own folder under the project's FTP
                    // path. remainingSize and totalSize come back filled in, in bytes, when space
                    // runs short.
                    int iret = NetCommSecondGeneration.send_program(System.Text.Encoding.ASCII.GetBytes(strip), (ushort)port, GobalData.AppSoftConfigInfo.SecondLoginUser, string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, GobalData.ProjectPath + GobalData.projectFtpPath + screensendinfo.ScreenInfo.Obj.unique_identifier + '\\', playUploadChild.PlayList, 0, ref remainingSize, ref totalSize, playUploadChild.PrivateVerify ? 1 : 0, 1);
                    aTimer.Dispose();
                    // QuitImmediately runs before iret is examined, whatever the upload result.
                    // The first upload object is therefore finished before a retry creates a new
                    // one.
                    playUploadChild.QuitImmediately();
                    // An iret of 0 is success. The value 50 leads to the space prompt and a
                    // possible retry, -10 to a cancel message, and any other value to the plain
                    // failure message. None of these return early, so all go on to the logout and
                    // the final post.
                    if (iret != 0)
                    {
                        // The value 50 from send_program means the medium is short of space. The
                        // user is offered to clear the old material and retry once.
                        if (iret == 50)
                        {
                            // The free space is shown in whole MB, so 10 485 759 bytes displays as
                            // 9MB.
                            long remainingSizem = remainingSize / (1024 * 1024);
                            // A result of -1 marks a failed size query. succeeded is set to false here,
                            // but the prompt below is still shown and the value is divided as is.
                            programSize = UtiltsHelper.GetProgramSize(screensendinfo.ScreenInfo);
                            if (programSize == -1)
                            {
                                succeeded = false;
                            }
                            // programSize is shown in whole MB like the free space, so 15 728 640
                            // bytes displays as 15MB.
                            programSize = programSize / (1024 * 1024);
                            // dialogMsg is the dialog title. PromptMegFormat takes the medium
                            // name, the program size in MB and the free space in MB, in that
                            // order, so for sd with 30MB needed and 12MB free the three slots get
                            // SD, 30 and 12.
                            string dialogMsg = GobalData.allcatalog.GetString("Prompt"),
                                PromptMegFormat = GobalData.allcatalog.GetString("{0} Do not have enough storage,play file szie is {1}MB,storage now is {2}MB!Delete the old program?"),
                                PromptMeg = "";
                            // The medium "sd" is matched exactly, while any value containing "usb"
                            // counts as USB. For any other medium, PromptMeg stays empty and the
                            // dialog shows no text.
                            if (propertyInfo.propertyVal == "sd")
                            {
                                PromptMeg = string.Format(PromptMegFormat, "SD", programSize, remainingSizem);
                            }
                            else if (propertyInfo.propertyVal.Contains("usb"))
                            {
                                PromptMeg = string.Format(PromptMegFormat, "USB", programSize, remainingSizem);
                            }
                            else if (propertyInfo.propertyVal == "emmc")
                            {
                                // Only the EMMC name goes through allcatalog; SD and USB are
                                // passed as literal text.
                                PromptMeg = string.Format(PromptMegFormat, GobalData.allcatalog.GetString("EMMC"), programSize, remainingSizem);
                            }
                            // The OK/Cancel dialog waits for the user's answer. OK clears the
                            // material and retries. Cancel falls to the failure text below and
                            // leaves the controller's material as it was.
                            if (MessageBox.Show(PromptMeg, dialogMsg, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)
                            {
                                // Clears all material on the controller, then rebuilds the play
                                // list and sends it again. If the retry also fails, nothing is
                                // restored.
                                NetCommSecondGeneration.clear_material_dwhand(dwhand_second);
                                // A new ProgramUploads2 is created for the retry. The object from
                                // the first attempt has already been quit.
                                playUploadChild = new ProgramUploads2();
                                // Only ScreenNode is set on the retry object before Execute runs.
                                // This object is posted with code 5, where the first object was
                                // posted with code 2.
                                playUploadChild.ScreenNode = screensendinfo.ScreenInfo;
                                message = GobalData.allcatalog.GetString("Is checking control card storage medium...");
                                addListMessages(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 5, playUploadChild);
                                // If the retry's Execute fails, the session is logged out and the
                                // method returns at once, so the final post with code 100 is
                                // skipped.
                                succeeded = playUploadChild.Execute();
                                if (!succeeded)
                                {
                                    message = string.Format(strFormat, GobalData.allcatalog.GetString("Play " + (propertyInfo.propertyVal.ToLower().Contains("usb") ? "U disk" : propertyInfo.propertyVal.ToLower()) + " files failed!"));
                                    playUploadChild.QuitImmediately(true);
                                    addListMessages(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 0, null);
                                    NetCommSecondGeneration.net_logout(dwhand_second);
                                    return false;
                                }
                                // The new play list from the retry is marked as an insert program
                                // with the same playCount and playDuration as the first attempt.
                                NetCommSecondGeneration.add_insert_list(playUploadChild.PlayList, playCount, playDuration);
                                // aTimer is pointed at a new timer for the retry, and this one
                                // follows the new upload object. The first timer was disposed
                                // right after the first send_program, so only one timer polls at a
                                // time.
                                aTimer = new System.Threading.Timer(new TimerCallback(OnQueryRate), playUploadChild, 2000, 1000);
                                // The retry uploads from the same screen folder with the same user
                                // and password choice. This call fills remainingSize and totalSize
                                // again, replacing the values from the first attempt.
                                iret = NetCommSecondGeneration.send_program(System.Text.Encoding.ASCII.GetBytes(strip), (ushort)port, GobalData.AppSoftConfigInfo.SecondLoginUser, string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, GobalData.ProjectPath + GobalData.projectFtpPath + screensendinfo.ScreenInfo.Obj.unique_identifier + '\\', playUploadChild.PlayList, 0, ref remainingSize, ref totalSize, playUploadChild.PrivateVerify ? 1 : 0, 1);
                                aTimer.Dispose();
                                playUploadChild.QuitImmediately();
                                // A non-zero result from the retry fails the send. A second 50
                                // also shows an OK-only notice, and no third attempt is made.
                                if (iret != 0)
                                {
                                    // The failure text is set before the test for 50. Every failed
                                    // retry therefore ends with it in the final post, whether or
                                    // not the notice is shown.
                                    message = string.Format(strFormat, GobalData.allcatalog.GetString("Play " + (propertyInfo.propertyVal.ToLower().Contains("usb") ? "U disk" : propertyInfo.propertyVal.ToLower()) + " files failed!"));
                                    succeeded = false;
                                    if (iret == 50)
                                    {
                                        // This notice format has no delete question, because
                                        // nothing more will be tried after it.
                                        PromptMegFormat = GobalData.allcatalog.GetString("Send play file failed,{0} do not have enough storage,play file szie is {1}MB,storage now is {2}MB!");
                                        // The value shown here is the total size in MB minus 16,
                                        // not the free space. For a total of 1 073 741 824 bytes
                                        // it shows 1008MB.
                                        remainingSizem = totalSize / (1024 * 1024) - 16;
                                        // In this notice only the exact value usb1 gets a USB
                                        // text. For any other value containing usb, PromptMeg
                                        // keeps the text it got for the first prompt.
                                        if (propertyInfo.propertyVal == "sd")
                                        {
                                            PromptMeg = string.Format(PromptMegFormat, "SD", programSize, remainingSizem);
                                        }
                                        else if (propertyInfo.propertyVal == "usb1")
                                        {
                                            PromptMeg = string.Format(PromptMegFormat, "USB", programSize, remainingSizem);
                                        }
                                        else if (propertyInfo.propertyVal == "emmc")
                                        {
                                            PromptMeg = string.Format(PromptMegFormat, GobalData.allcatalog.GetString("EMMC"), programSize, remainingSizem);
                                        }
                                        // This dialog only informs the user. Afterward the method
                                        // still reaches net_logout and the final post, and returns
                                        // false.
                                        MessageBox.Show(PromptMeg, dialogMsg, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    }
                                }
                                else
                                {
                                    // After a successful retry, the screen and program locks are
                                    // released so the new content can play.
                                    NetCommSecondGeneration.lock_screen_dwhand(dwhand_second, 0);
                                    NetCommSecondGeneration.lock_program_dwhand(dwhand_second, 0, "");
                                    // Only this retry path unlocks the screen and program before
                                    // marking success. A first-attempt success goes straight on
                                    // without these calls.
                                    succeeded = true;
                                }
                            }
                            else
                            {
                                // Declining the prompt leaves the controller's material untouched.
                                // The failure text is set and the method goes on to logout and the
                                // final post.
                                message = string.Format(strFormat, GobalData.allcatalog.GetString("Play " + (propertyInfo.propertyVal.ToLower().Contains("usb") ? "U disk" : propertyInfo.propertyVal.ToLower()) + " files failed!"));
                                succeeded = false;
                            }
                        }
                        else if (iret == -10)
                        {
                            // An iret of -10 is reported as a user cancel. This text is not
                            // wrapped in strFormat, so unlike the other texts it has no trailing
                            // line break.
                            message = GobalData.allcatalog.GetString("User cancel operation");
                            succeeded = false;
                        }
                        else
                        {
                            message = string.Format(strFormat, GobalData.allcatalog.GetString("Play " + (propertyInfo.propertyVal.ToLower().Contains("usb") ? "U disk" : propertyInfo.propertyVal.ToLower()) + " files failed!"));
                            succeeded = false;
                        }
                    }
                    else
                    {
                        // A first-attempt success needs no further step here. The cancellation
                        // check below decides whether it is reported as success.
                        succeeded = true;
                    }
                    // A cancellation that arrives after a successful upload still makes the method
                    // return false.
                    if (succeeded)
                    {
                        if (GobalData.MainForm.bgWorker.CancellationPending)
                        {
                            addListMessages(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("User cancel operation"), 0, null);
                            NetCommSecondGeneration.net_logout(dwhand_second);
                            return false;
                        }

                        // The success text follows the same naming as the failure text, so for
                        // usb1 it reads Play U disk files successfully! followed by a line break.
                        message = string.Format(strFormat, GobalData.allcatalog.GetString("Play " + (propertyInfo.propertyVal.ToLower().Contains("usb") ? "U disk" : propertyInfo.propertyVal.ToLower()) + " files successfully!"));
                    }
                    // The paths that reach this point end the second-generation session here, the
                    // early returns above it before they return.
                    NetCommSecondGeneration.net_logout(dwhand_second);
                }
                else
                {
                    // A dwhand of 0 means no session was passed in, so one is opened here. The TCP
                    // login may replace screensendinfo and dwhand.
                    if (dwhand == 0)
                    {
                        // When the login fails, succeeded is false. The else branch at the end of
                        // this path then posts the failure and logs out with whatever dwhand
                        // holds.
                        succeeded = GobalData.cmdUtils.OnTCPAndLogin(ref screensendinfo, ref dwhand, ref rt, true, ref strErrInfo);
                    }
                    else
                    {
                        // A non-zero dwhand is used as it is. The ping below is the first call
                        // that sends anything over it.
                        succeeded = true;
                    }
                    if (succeeded)
                    {
                        // randProp receives the work_path_at property further down. Its
                        // propertyVal is compared with the requested medium to decide whether the
                        // medium must be switched.
                        LedNetPropertyInfo randProp = new LedNetPropertyInfo();
                        // parrNetPingInfo collects the ping replies as LedNetPingInfo entries, and
                        // every entry is checked in the loop that follows.
                        ArrayList parrNetPingInfo = new ArrayList();
                        int lit_status = 0;
                        // Up to 3 pings are tried. Only the last result counts, and rt.r_status
                        // must also be 0.
                        int try_cnt = 3;
                        // bret starts false, so the loop runs at least once.
                        bool bret = false;
                        // The loop stops at the first true result. For example, false, false, true
                        // leaves try_cnt at 0 and bret true, while three false results leave bret
                        // false and end the send.
                        while (!bret && try_cnt > 0)
                        {
                            // Each ping uses GobalData.DEFULT_TIMEOUT_SEC and receives rt,
                            // parrNetPingInfo and lit_status through ref. Only the values from the
                            // last attempt are checked.
                            bret = GobalData.cmdUtils.OnSendPing(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, ref parrNetPingInfo, ref lit_status);
                            try_cnt--;
                        }
                        succeeded = bret;
                        if (!succeeded || rt.r_status != 0)
                        {
                            // No lock has been taken yet when the ping fails, so the session is
                            // logged out without the resume-and-unlock pair.
                            GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt, true);
                            message = GobalData.allcatalog.GetString("Ping control card failed!");
                            addListMessages(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 0, null);
                            return false;
                        }
                        // Every ping reply must match the stored controller type and screen size,
                        // and must have its screen parameters set. The first mismatch logs out and
                        // stops the send.
                        for (int i = 0; i < parrNetPingInfo.Count; i++)
                        {
                            LedNetPingInfo pingInfo = (LedNetPingInfo)parrNetPingInfo[i];
                            // firmware is decoded from the reply's bytes as ASCII. The checks
                            // below use only the controller type, the screen size and the
                            // parameter status.
                            string firmware = System.Text.Encoding.ASCII.GetString(pingInfo.FirmwareVersion);
                            int controllerType = pingInfo.ControllerType;
                            int nw = pingInfo.ScreenWidth;
                            int nh = pingInfo.ScreenHeight;
                            // The controller type is checked before the size, so a reply that
                            // differs in both reports the model mismatch.
                            if (screensendinfo.ScreenInfo.Obj.device_type != controllerType)
                            {
                                GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt, true);
                                message = GobalData.allcatalog.GetString("Controller model mismatch, file send failed!");
                                addListMessages(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 0, null);
                                return false;
                            }
                            else if (pingInfo.ScreenWidth != screensendinfo.ScreenInfo.Obj.w || pingInfo.ScreenHeight != screensendinfo.ScreenInfo.Obj.h)
                            {
                                // Width and height must both match the stored w and h exactly, so
                                // a stored screen of 128 by 64 fails against a reply of 128 by 32.
                                message = GobalData.allcatalog.GetString("Screen size does not match, play file send failed!");
                                GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt, true);
                                addListMessages(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 0, null);
                                return false;
                            }
                            // A ScreenParaStatus of 0 means the controller has not been set up as
                            // a screen yet.
                            if (pingInfo.ScreenParaStatus == 0)
                            {
                                GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt, true);
                                message = GobalData.allcatalog.GetString("Please setting screen!");
                                addListMessages(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 0, null);
                                return false;
                            }
                        }
                        // This progress post uses whatever message holds at this point. On this
                        // path nothing has set it since the start, so it posts the initial empty
                        // string with code 5.
                        addListMessages(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 5, null);
                        // Reads the controller's current work path. If it differs from the chosen
                        // medium, the system is initialized onto that medium further down, which
                        // restarts the controller.
                        succeeded = GobalData.cmdUtils.OnConfQueryProperty(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, "work_path_at", out randProp, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                        // A failed query or a non-zero r_status stops the send before the screen
                        // is locked or anything on the controller has been changed.
                        if (!succeeded || rt.r_status != 0)
                        {
                            // This resume-and-unlock pair is repeated on most failure paths. It
                            // leaves the screen playing and unlocked before logout. Both results
                            // are ignored.
                            succeeded = GobalData.cmdUtils.OnProgramResume(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                            succeeded = GobalData.cmdUtils.OnLockUnLockScreen(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                            GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt, true);
                            message = string.Format(strFormat, GobalData.allcatalog.GetString("Play " + (propertyInfo.propertyVal.ToLower().Contains("usb") ? "U disk" : propertyInfo.propertyVal.ToLower()) + " files failed!"));
                            addListMessages(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 0, null);
                            return false;
                        }
                        // Cancellation is checked between most steps. Each check resumes, unlocks,
                        // posts the cancel text and logs out before returning false.
                        if (GobalData.MainForm.bgWorker.CancellationPending)
                        {
                            succeeded = GobalData.cmdUtils.OnProgramResume(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                            succeeded = GobalData.cmdUtils.OnLockUnLockScreen(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                            addListMessages(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("User cancel operation"), 0, null);
                            GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt, true);
                            return false;
                        }
                        // Locks the screen while the content is replaced. Every exit after this
                        // point must unlock it again.
                        succeeded = GobalData.cmdUtils.OnLockUnLockScreen(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 1, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                        // If the lock fails, the resume-and-unlock pair is still sent before
                        // logout. The send then stops with the medium-specific failure text.
                        if (!succeeded || rt.r_status != 0)
                        {
                            succeeded = GobalData.cmdUtils.OnProgramResume(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                            succeeded = GobalData.cmdUtils.OnLockUnLockScreen(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                            GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt, true);
                            message = string.Format(strFormat, GobalData.allcatalog.GetString("Play " + (propertyInfo.propertyVal.ToLower().Contains("usb") ? "U disk" : propertyInfo.propertyVal.ToLower()) + " files failed!"));
                            addListMessages(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 0, null);
                            return false;
                        }
                        if (GobalData.MainForm.bgWorker.CancellationPending)
                        {
                            succeeded = GobalData.cmdUtils.OnProgramResume(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                            succeeded = GobalData.cmdUtils.OnLockUnLockScreen(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                            addListMessages(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("User cancel operation"), 0, null);
                            GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt, true);
                            return false;
                        }

                        // DiskInfo is replaced by the out value of OnRMQueryDiskInfo, and its
                        // FreeSize and TotalSize feed both space checks.
                        LedNetDiskInfo DiskInfo = new LedNetDiskInfo();
                        // Reads the free and total space of the chosen medium before uploading. If
                        // this query fails, the send stops.
                        succeeded = GobalData.cmdUtils.OnRMQueryDiskInfo(dwhand, propertyInfo.propertyVal, GobalData.DEFULT_TIMEOUT_SEC, ref rt, out DiskInfo, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                        // Only the boolean result of the disk query is tested here, not
                        // rt.r_status.
                        if (succeeded)
                        {
                            // dialogMsg is the title shared by the space dialogs below.
                            string dialogMsg = GobalData.allcatalog.GetString("Prompt");
                            programSize = UtiltsHelper.GetProgramSize(screensendinfo.ScreenInfo);
                            // When the program size is unknown, the send stops.
                            if (programSize == -1)
                            {
                                succeeded = GobalData.cmdUtils.OnProgramResume(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                succeeded = GobalData.cmdUtils.OnLockUnLockScreen(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt, true);
                                // This path uses the generic File send failed! text rather than
                                // the medium-specific one.
                                message = string.Format(strFormat, GobalData.allcatalog.GetString("File send failed!"));
                                addListMessages(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 0, null);
                                return false;
                            }
                            // Adds 1 MB of headroom to the program size. For example, a 5 242
                            // 880-byte program is checked as 6 291 456 bytes and shown as 6MB.
                            programSize += 1 * 1024 * 1024;
                            // The MB figure is truncated, and because of the 1 MB headroom even a
                            // size of 0 bytes shows as 1MB.
                            message = string.Format(GobalData.allcatalog.GetString("play file szie is {0}MB"), programSize / (1024 * 1024));
                            addListMessages(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 5, null);
                            // The disk info reports sizes in KB, so they are converted to bytes to
                            // compare with programSize. For example, a FreeSize of 2048 becomes 2 097
                            // 152.
                            long remainingSize = (long)DiskInfo.FreeSize * 1024;
                            // The cast to long comes before the multiplication, so the product is
                            // computed as a long. A count of 4 194 304 KB becomes 4 294 967 296
                            // bytes, which would not fit in an int.
                            long totalSize = (long)DiskInfo.TotalSize * 1024;
                            // A program larger than the whole medium can never fit, so the user
                            // only gets a notice. There is no option to delete old content.
                            if (programSize > totalSize)
                            {
                                // This format names the medium and shows the program size and the
                                // total storage in MB, not the free space.
                                string PromptMegFormat = GobalData.allcatalog.GetString("Send play file failed,{0} Do not have enough storage,play file szie is {1}MB,total storage is {2}MB!"),
                                    PromptMeg = "";
                                // Both sizes are truncated to whole MB, so a total of 1 611 000
                                // 000 bytes shows as 1536MB.
                                int PSizeMb = (int)(programSize / (1024 * 1024)),
                                    TSizeMb = (int)(totalSize / (1024 * 1024));
                                if (propertyInfo.propertyVal == "sd")
                                {
                                    PromptMeg = string.Format(PromptMegFormat, "SD", PSizeMb, TSizeMb);
                                }
                                else if (propertyInfo.propertyVal == "usb1")
                                {
                                    // In this notice only the exact value usb1 gets the USB text.
                                    // Any other usb value leaves PromptMeg empty.
                                    PromptMeg = string.Format(PromptMegFormat, "USB", PSizeMb, TSizeMb);
                                }
                                else if (propertyInfo.propertyVal == "emmc")
                                {
                                    PromptMeg = string.Format(PromptMegFormat, GobalData.allcatalog.GetString("EMMC"), PSizeMb, TSizeMb);
                                }
                                // The notice is OK only, and the send stops after it whatever the
                                // user clicks.
                                MessageBox.Show(PromptMeg, dialogMsg, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                                GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt, true);
                                // The notice text is also posted to the message list, so the list
                                // shows the same sizes as the dialog.
                                addListMessages(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, PromptMeg, 0, null);
                                return false;
                            }
                            else if (programSize > remainingSize)
                            {
                                // This case is reached when the program fits the medium but not
                                // its free space, so the user may delete old programs to make
                                // room.
                                string PromptMegFormat = GobalData.allcatalog.GetString("{0} Do not have enough storage,play file szie is {1}MB,storage now is {2}MB!Delete the old program?");
                                int PSizeMb = (int)(programSize / (1024 * 1024)),
                                    TSizeMb = (int)(remainingSize / (1024 * 1024));
                                string PromptMeg = "";
                                // As in the second-generation prompt, sd and emmc are matched
                                // exactly while any value containing usb counts as USB.
                                if (propertyInfo.propertyVal == "sd")
                                {
                                    PromptMeg = string.Format(PromptMegFormat, "SD", PSizeMb, TSizeMb);
                                }
                                else if (propertyInfo.propertyVal.Contains("usb"))
                                {
                                    PromptMeg = string.Format(PromptMegFormat, "USB", PSizeMb, TSizeMb);
                                }
                                else if (propertyInfo.propertyVal == "emmc")
                                {
                                    PromptMeg = string.Format(PromptMegFormat, GobalData.allcatalog.GetString("EMMC"), PSizeMb, TSizeMb);
                                }
                                // OK leads to a lock, a stop, the removal and a new space query.
                                // Cancel resumes, unlocks, logs out and returns with ErrorMeg set.
                                if (MessageBox.Show(PromptMeg, dialogMsg, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)
                                {
                                    // The screen is locked again before playback is stopped, and
                                    // the send ends if this lock call fails.
                                    succeeded = GobalData.cmdUtils.OnLockUnLockScreen(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 1, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                    if (!succeeded)
                                    {
                                        succeeded = GobalData.cmdUtils.OnProgramResume(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                        succeeded = GobalData.cmdUtils.OnLockUnLockScreen(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                        GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt, true);
                                        message = string.Format(strFormat, GobalData.allcatalog.GetString("File send failed!"));
                                        addListMessages(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 0, null);
                                        return false;
                                    }
                                    // Playback is stopped before OnRemoveProgram, so that no
                                    // program being played is deleted.
                                    succeeded = GobalData.cmdUtils.OnProgramStop(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 1, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                    // Only the boolean result of the stop is tested here, not
                                    // rt.r_status.
                                    if (!succeeded)
                                    {
                                        succeeded = GobalData.cmdUtils.OnProgramResume(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                        succeeded = GobalData.cmdUtils.OnLockUnLockScreen(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                        GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt, true);
                                        message = string.Format(strFormat, GobalData.allcatalog.GetString("File send failed!"));
                                        addListMessages(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 0, null);
                                        return false;
                                    }
                                    // OnRemoveProgram is called with zeros and null as given. Its
                                    // result is overwritten by the disk query that follows, so the
                                    // outcome of the removal shows only through the new free
                                    // space.
                                    succeeded = GobalData.cmdUtils.OnRemoveProgram(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 0, 0, null, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                    DiskInfo = new LedNetDiskInfo();
                                    // The space is queried again after the removal. If the program
                                    // still does not fit the free or total space, the screen is
                                    // unlocked and the send stops.
                                    succeeded = GobalData.cmdUtils.OnRMQueryDiskInfo(dwhand, propertyInfo.propertyVal, GobalData.DEFULT_TIMEOUT_SEC, ref rt, out DiskInfo, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                    // The fresh free and total sizes replace the earlier ones for
                                    // the recheck, again converted from KB to bytes.
                                    remainingSize = (long)DiskInfo.FreeSize * 1024;
                                    totalSize = (long)DiskInfo.TotalSize * 1024;
                                    // Exceeding either limit stops the send. For example, a 6MB
                                    // program against 4MB free fails even when the total is 64MB.
                                    if (programSize > remainingSize || programSize > totalSize)
                                    {
                                        // The notice reuses the total-storage format, so it shows
                                        // the total size of the medium.
                                        PromptMegFormat = GobalData.allcatalog.GetString("Send play file failed,{0} Do not have enough storage,play file szie is {1}MB,total storage is {2}MB!");
                                        PSizeMb = (int)(programSize / (1024 * 1024));
                                        TSizeMb = (int)(totalSize / (1024 * 1024));
                                        PromptMeg = "";
                                        if (propertyInfo.propertyVal == "sd")
                                        {
                                            PromptMeg = string.Format(PromptMegFormat, "SD", PSizeMb, TSizeMb);
                                        }
                                        else if (propertyInfo.propertyVal == "usb1")
                                        {
                                            PromptMeg = string.Format(PromptMegFormat, "USB", PSizeMb, TSizeMb);
                                        }
                                        else if (propertyInfo.propertyVal == "emmc")
                                        {
                                            PromptMeg = string.Format(PromptMegFormat, GobalData.allcatalog.GetString("EMMC"), PSizeMb, TSizeMb);
                                        }
                                        // The unlock is sent before the dialog opens, so the
                                        // screen is released while the notice waits for the user.
                                        succeeded = GobalData.cmdUtils.OnLockUnLockScreen(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                        MessageBox.Show(PromptMeg, dialogMsg, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                        GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt, true);
                                        addListMessages(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, PromptMeg, 0, null);
                                        return false;
                                    }
                                }
                                else
                                {
                                    succeeded = GobalData.cmdUtils.OnProgramResume(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                    succeeded = GobalData.cmdUtils.OnLockUnLockScreen(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                    GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt, true);
                                    message = string.Format(strFormat, GobalData.allcatalog.GetString("File send failed!"));
                                    addListMessages(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 0, null);
                                    // ErrorMeg "999" marks that the user declined to delete the
                                    // old programs.
                                    ErrorMeg = "999";
                                    return false;
                                }
                            }
                        }
                        else
                        {
                            // This branch is reached when the disk query fails, and the send ends
                            // before any size comparison is made.
                            succeeded = GobalData.cmdUtils.OnProgramResume(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                            succeeded = GobalData.cmdUtils.OnLockUnLockScreen(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                            GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt, true);
                            message = string.Format(strFormat, GobalData.allcatalog.GetString("File send failed!"));
                            addListMessages(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 0, null);
                            return false;
                        }
                        // This progress text is posted with code 4 before the possible medium
                        // switch below.
                        message = GobalData.allcatalog.GetString("Is checking control card storage medium...");
                        addListMessages(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 4, null);
                        // The medium is switched only when the controller's work path differs from
                        // the requested one. A medium other than sd, usb1 or emmc skips
                        // initialization but still takes the reconnect path.
                        if (randProp.propertyVal != propertyInfo.propertyVal)
                        {
                            // The switch matches exact names: sd maps to LedNetStorageMedia.SD,
                            // usb1 to USB and emmc to EMMC. Any failure, by result or by r_status,
                            // resumes, unlocks, logs out and returns.
                            if (propertyInfo.propertyVal == "sd")
                            {
                                succeeded = GobalData.cmdUtils.OnSystemInitialize(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, LedNetStorageMedia.SD, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                if (!succeeded || rt.r_status != 0)
                                {
                                    succeeded = GobalData.cmdUtils.OnProgramResume(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                    succeeded = GobalData.cmdUtils.OnLockUnLockScreen(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                    GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt, true);
                                    message = string.Format(strFormat, GobalData.allcatalog.GetString("Play " + (propertyInfo.propertyVal.ToLower().Contains("usb") ? "U disk" : propertyInfo.propertyVal.ToLower()) + " files failed!"));
                                    addListMessages(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 0, null);
                                    return false;
                                }
                            }
                            else if (propertyInfo.propertyVal == "usb1")
                            {
                                succeeded = GobalData.cmdUtils.OnSystemInitialize(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, LedNetStorageMedia.USB, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                if (!succeeded || rt.r_status != 0)
                                {
                                    succeeded = GobalData.cmdUtils.OnProgramResume(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                    succeeded = GobalData.cmdUtils.OnLockUnLockScreen(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                    GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt, true);
                                    message = string.Format(strFormat, GobalData.allcatalog.GetString("Play " + (propertyInfo.propertyVal.ToLower().Contains("usb") ? "U disk" : propertyInfo.propertyVal.ToLower()) + " files failed!"));
                                    addListMessages(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 0, null);
                                    return false;
                                }
                            }
                            else if (propertyInfo.propertyVal == "emmc")
                            {
                                succeeded = GobalData.cmdUtils.OnSystemInitialize(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, LedNetStorageMedia.EMMC, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                if (!succeeded || rt.r_status != 0)
                                {
                                    succeeded = GobalData.cmdUtils.OnProgramResume(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                    succeeded = GobalData.cmdUtils.OnLockUnLockScreen(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                    GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt, true);
                                    message = string.Format(strFormat, GobalData.allcatalog.GetString("Play " + (propertyInfo.propertyVal.ToLower().Contains("usb") ? "U disk" : propertyInfo.propertyVal.ToLower()) + " files failed!"));
                                    addListMessages(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 0, null);
                                    return false;
                                }
                            }
                            // OnSystemInitialize drops the controller's connection. The session is
                            // logged out and dwhand is cleared, then the code waits 11 seconds for
                            // the controller to come back.
                            GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt, true);
                            // With dwhand cleared, the reconnect below starts from no session,
                            // just as when the caller passes 0.
                            dwhand = 0;
                            System.Threading.Thread.Sleep(11 * 1000);
                            // Network modes 0, 2 and 3, or ip_mode 0, get 2 login attempts. Mode 1
                            // gets 30 attempts, 500 ms apart, about 15 seconds in all.
                            if (screensendinfo.ScreenInfo.Obj.network_mode == 0 || screensendinfo.ScreenInfo.Obj.network_mode == 2 || screensendinfo.ScreenInfo.Obj.network_mode == 3 || screensendinfo.ScreenInfo.Obj.ip_mode == 0)
                            {
                                // With two tries, the longest wait after logout is the 11-second
                                // sleep, two 500 ms pauses and the final 500 ms. That is about
                                // 12.5 seconds, plus the time the login attempts take.
                                int try_num = 2;
                                // Each failed attempt pauses and counts down, and the first
                                // success leaves the loop with the new session in dwhand.
                                while (try_num > 0)
                                {
                                    // dwhand and screensendinfo are passed by ref, so a successful
                                    // login leaves the new session in them for every call below.
                                    succeeded = GobalData.cmdUtils.OnTCPAndLogin(ref screensendinfo, ref dwhand, ref rt, true, ref strErrInfo);
                                    if (!succeeded)
                                    {
                                        System.Threading.Thread.Sleep(500);
                                        try_num--;
                                    }
                                    else
                                        break;
                                }
                            }
                            else if (screensendinfo.ScreenInfo.Obj.network_mode == 1)
                            {
                                // A screen in mode 1 with ip_mode 0 takes the two-try branch
                                // above, because that test comes first.
                                int try_num = 30;
                                while (try_num > 0)
                                {
                                    succeeded = GobalData.cmdUtils.OnTCPAndLogin(ref screensendinfo, ref dwhand, ref rt, true, ref strErrInfo);
                                    if (!succeeded)
                                    {
                                        System.Threading.Thread.Sleep(500);
                                        try_num--;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }
                            // A network_mode outside 0 to 3 with a non-zero ip_mode skips both
                            // loops. dwhand then stays 0 and the method returns false before the
                            // upload. This 500 ms pause runs after either loop, whatever its
                            // result.
                            System.Threading.Thread.Sleep(500);

                        }
                        if (GobalData.MainForm.bgWorker.CancellationPending)
                        {
                            succeeded = GobalData.cmdUtils.OnProgramResume(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                            succeeded = GobalData.cmdUtils.OnLockUnLockScreen(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                            addListMessages(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("User cancel operation"), 0, null);
                            GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt, true);
                            return false;
                        }
                        // A dwhand that is still 0 means every reconnect failed. The method
                        // returns with no message and no logout.
                        if (dwhand == 0)
                        {
                            return false;
                        }

                        message = GobalData.allcatalog.GetString("upload file to the control card...");
                        addListMessages(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 5, null);
                        // Playback is stopped again on the new session before the old shared
                        // material is cleared and the upload begins.
                        succeeded = GobalData.cmdUtils.OnProgramStop(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 1, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                        // On this session the stop is tested on both its result and rt.r_status,
                        // unlike the stop before the removal.
                        if (!succeeded || rt.r_status != 0)
                        {
                            succeeded = GobalData.cmdUtils.OnProgramResume(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                            succeeded = GobalData.cmdUtils.OnLockUnLockScreen(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                            GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt, true);
                            message = string.Format(strFormat, GobalData.allcatalog.GetString("Play " + (propertyInfo.propertyVal.ToLower().Contains("usb") ? "U disk" : propertyInfo.propertyVal.ToLower()) + " files failed!"));
                            addListMessages(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 0, null);
                            return false;
                        }
                        if (GobalData.MainForm.bgWorker.CancellationPending)
                        {
                            succeeded = GobalData.cmdUtils.OnProgramResume(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                            succeeded = GobalData.cmdUtils.OnLockUnLockScreen(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                            addListMessages(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("User cancel operation"), 0, null);
                            GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt, true);
                            return false;
                        }
                        // The argument 2 passed to OnCleanShareMaterial is given as is.
                        succeeded = GobalData.cmdUtils.OnCleanShareMaterial(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 2, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                        // The shared material is cleared only after playback has stopped. A
                        // failure here resumes and unlocks like the other steps.
                        if (!succeeded || rt.r_status != 0)
                        {
                            succeeded = GobalData.cmdUtils.OnProgramResume(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                            succeeded = GobalData.cmdUtils.OnLockUnLockScreen(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                            GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt, true);
                            message = string.Format(strFormat, GobalData.allcatalog.GetString("Play " + (propertyInfo.propertyVal.ToLower().Contains("usb") ? "U disk" : propertyInfo.propertyVal.ToLower()) + " files failed!"));
                            addListMessages(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 0, null);
                            return false;
                        }
                        // The controller's FTP server is reset before the files are uploaded to
                        // it.
                        succeeded = GobalData.cmdUtils.OnFtpServerReset(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                        // The FTP server reset must succeed, by result and by r_status, before the
                        // upload object is built.
                        if (!succeeded || rt.r_status != 0)
                        {
                            succeeded = GobalData.cmdUtils.OnProgramResume(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                            succeeded = GobalData.cmdUtils.OnLockUnLockScreen(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                            GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt, true);
                            message = string.Format(strFormat, GobalData.allcatalog.GetString("Play " + (propertyInfo.propertyVal.ToLower().Contains("usb") ? "U disk" : propertyInfo.propertyVal.ToLower()) + " files failed!"));
                            addListMessages(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 0, null);
                            return false;
                        }
                        if (GobalData.MainForm.bgWorker.CancellationPending)
                        {
                            succeeded = GobalData.cmdUtils.OnProgramResume(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                            succeeded = GobalData.cmdUtils.OnLockUnLockScreen(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                            addListMessages(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("User cancel operation"), 0, null);
                            GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt, true);
                            return false;
                        }
                        // The upload text is posted again, now with code 6, just before the upload
                        // object is built.
                        message = GobalData.allcatalog.GetString("upload file to the control card...");
                        addListMessages(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 6, null);
                        // WorkSpace carries the chosen medium and ScreenNode the screen record.
                        // CreateTask is set next from the network mode.
                        ProgramUploads playUpload = new ProgramUploads();
                        playUpload.WorkSpace = propertyInfo;
                        playUpload.ScreenNode = screensendinfo.ScreenInfo;
                        // In network mode 1, the upload builds a task that the controller later
                        // fetches from an FTP server. In other modes, files go straight to the
                        // controller.
                        if (screensendinfo.ScreenInfo.Obj.network_mode == 1)
                        {
                            playUpload.CreateTask = 1;
                        }
                        else
                        {
                            playUpload.CreateTask = 0;
                        }
                        // The upload object itself is passed with this post, as playUploadChild is
                        // on the second-generation path, and the progress timer later gets it as
                        // its state.
                        addListMessages(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 7, playUpload);
                        // Execute prepares the FTP upload. A failure here is reported as a
                        // cancellation if the worker was asked to stop.
                        succeeded = playUpload.Execute();
                        // By this point playback has been stopped and shared material cleared.
                        // This failure path resumes playback and unlocks before logging out.
                        if (!succeeded)
                        {
                            succeeded = GobalData.cmdUtils.OnProgramResume(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                            succeeded = GobalData.cmdUtils.OnLockUnLockScreen(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                            message = string.Format(strFormat, GobalData.allcatalog.GetString("File send failed!"));
                            // The cancel text replaces the failure text only when the worker was
                            // asked to stop, and it has no trailing line break.
                            if (GobalData.MainForm.bgWorker.CancellationPending)
                            {
                                message = GobalData.allcatalog.GetString("User cancel operation");
                            }
                            addListMessages(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 0, null);
                            GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt, true);
                            return false;
                        }
                        // The same progress timer as above, polling every 1 s after 2 s. It must
                        // be disposed once OnUpload returns.
                        System.Threading.Timer aTimer = new System.Threading.Timer(new TimerCallback(OnQueryRate), playUpload, 2000, 1000);
                        // Mode 1 passes GobalData.AppSoftConfigInfo.LocalPCISFTPServer to OnUpload
                        // along with the upload count; other modes pass only the count.
                        if (screensendinfo.ScreenInfo.Obj.network_mode == 1)
                        {
                            succeeded = playUpload.FTPComm.OnUpload(GobalData.UploadCount, GobalData.AppSoftConfigInfo.LocalPCISFTPServer);
                        }
                        else
                        {
                            succeeded = playUpload.FTPComm.OnUpload(GobalData.UploadCount);
                        }
                        aTimer.Dispose();
                        // The FTP connection is closed and the upload object quit before succeeded
                        // is tested, so both happen on success and on failure alike.
                        playUpload.FTPComm.Disconnect();
                        playUpload.QuitImmediately();
                        if (succeeded)
                        {
                            // The upload text still held in message is posted with code 8 once the
                            // upload has succeeded.
                            addListMessages(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 8, null);
                            // A cancel that arrives after a finished upload still stops the method
                            // before the list is set or played.
                            if (GobalData.MainForm.bgWorker.CancellationPending)
                            {
                                succeeded = GobalData.cmdUtils.OnProgramResume(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                succeeded = GobalData.cmdUtils.OnLockUnLockScreen(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                addListMessages(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("User cancel operation"), 0, null);
                                GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt, true);
                                return false;
                            }
                            // Only network mode 1 has this download step; other modes go straight
                            // to the data sync.
                            if (screensendinfo.ScreenInfo.Obj.network_mode == 1)
                            {
                                // In network mode 1, the controller is told to download the task
                                // file from the FTP server. Its progress is then polled below.
                                succeeded = GobalData.cmdUtils.OnRMDownloadFileFromServer(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, screensendinfo.ScreenInfo.Obj.ftp_ip, playUpload.TaskPath, "task", GobalData.FtpUser, GobalData.FtpPwd, screensendinfo.ScreenInfo.Obj.ftp_port, playUpload.TaskXmlSize, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                // If the download request fails, the download task is cancelled by
                                // TaskID after the resume and unlock, and then the session is
                                // logged out.
                                if (!succeeded)
                                {
                                    succeeded = GobalData.cmdUtils.OnProgramResume(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                    succeeded = GobalData.cmdUtils.OnLockUnLockScreen(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                    succeeded = GobalData.cmdUtils.OnRMCancelDownloadFileFromUrlList(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, playUpload.TaskID, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                    message = string.Format(strFormat, GobalData.allcatalog.GetString("File send failed!"));
                                    addListMessages(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 0, null);
                                    GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt, true);
                                    return false;
                                }
                                // The first status poll comes one second after the download
                                // request.
                                System.Threading.Thread.Sleep(1000);
                                // btaskstatus and btaskpretype are filled by RMQueryFtpTaskStatus
                                // on each poll. btaskpretype is the percent shown in the progress
                                // text and compared with 100.
                                byte btaskstatus = 0;
                                byte btaskpretype = 0;
                                // bresultstatus becomes false as soon as the task reports a
                                // non-zero status, and the test after the loop treats that as
                                // failure.
                                bool bresultstatus = true;
                                // i_retry starts at 1, so with a QueryTaskStatusAutoCount of 20
                                // the loop polls at most 19 times, with 57 seconds of sleep in
                                // all.
                                int i_retry = 1;
                                Int16 progress = 0;
                                // The loop stops at 100 percent, on a non-zero task status, or
                                // after QueryTaskStatusAutoCount - 1 polls, 3 seconds apart. If
                                // polling runs out before 100 percent, the send fails.
                                while ((btaskpretype < 100) && (bresultstatus != false) && (i_retry < GobalData.QueryTaskStatusAutoCount))
                                {
                                    // Cancellation inside the poll also cancels the controller's
                                    // download task by TaskID before logging out.
                                    if (GobalData.MainForm.bgWorker.CancellationPending)
                                    {
                                        succeeded = GobalData.cmdUtils.OnProgramResume(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                        succeeded = GobalData.cmdUtils.OnLockUnLockScreen(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                        succeeded = GobalData.cmdUtils.OnRMCancelDownloadFileFromUrlList(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, playUpload.TaskID, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                        addListMessages(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("User cancel operation"), 0, null);
                                        GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt, true);
                                        return false;
                                    }
                                    // ret is fresh for each poll. The query's own boolean result
                                    // goes into succeeded, but only btaskstatus and btaskpretype
                                    // steer the loop.
                                    int ret = 0;
                                    succeeded = LedNetServerLibAPI.RMQueryFtpTaskStatus(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, playUpload.TaskID, ref btaskstatus, ref btaskpretype, ref ret, ref progress);
                                    // A non-zero btaskstatus counts as a failed task whatever
                                    // percent it reports.
                                    if (btaskstatus != 0)
                                    {
                                        // Setting i_retry above the limit ends the loop after this
                                        // pass's message and sleep.
                                        i_retry = GobalData.QueryTaskStatusAutoCount + 1;
                                        bresultstatus = false;
                                    }
                                    else
                                    {
                                        if (btaskpretype == 100)
                                        {
                                            // Reaching 100 percent ends the loop in the same way a
                                            // failure does, but it leaves bresultstatus true.
                                            i_retry = GobalData.QueryTaskStatusAutoCount + 1;
                                            bresultstatus = true;
                                        }
                                    }
                                    // The percent is appended after the localized text, so at 45
                                    // percent the post reads the text followed by 45% and a line
                                    // break.
                                    message = string.Format(strFormat, GobalData.allcatalog.GetString("Controller downloading task file ......") + btaskpretype + "%");
                                    addListMessages(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 9, null);
                                    // Each poll, including the last, is followed by a three-second
                                    // sleep before i_retry is counted up.
                                    System.Threading.Thread.Sleep(3 * 1000);
                                    i_retry++;
                                }
                                // A task error, or running out of polls before 100 percent, counts
                                // as failure. The download task is cancelled first, then playback
                                // is resumed and the screen unlocked.
                                if (!bresultstatus || btaskpretype < 100)
                                {
                                    succeeded = GobalData.cmdUtils.OnRMCancelDownloadFileFromUrlList(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, playUpload.TaskID, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                    succeeded = GobalData.cmdUtils.OnProgramResume(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                    succeeded = GobalData.cmdUtils.OnLockUnLockScreen(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                    message = string.Format(strFormat, GobalData.allcatalog.GetString("File send failed!"));
                                    addListMessages(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 0, null);
                                    GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt, true);
                                    return false;
                                }
                            }

                            // Syncs the controller's data before the new play list is set and
                            // played.
                            succeeded = GobalData.cmdUtils.OnRMSyncData(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                            // The sync runs in every network mode, after either the direct upload
                            // or the controller's download has finished.
                            if (!succeeded || rt.r_status != 0)
                            {
                                succeeded = GobalData.cmdUtils.OnProgramResume(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                succeeded = GobalData.cmdUtils.OnLockUnLockScreen(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt, true);
                                message = string.Format(strFormat, GobalData.allcatalog.GetString("Play " + (propertyInfo.propertyVal.ToLower().Contains("usb") ? "U disk" : propertyInfo.propertyVal.ToLower()) + " files failed!"));
                                addListMessages(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 0, null);
                                return false;
                            }
                            // The play list path is sent as ASCII bytes along with its length.
                            byte[] byPath = System.Text.Encoding.ASCII.GetBytes(playUpload.ListPath);
                            // Encoding.ASCII turns any character outside ASCII into a question
                            // mark, so ListPath reaches the controller unchanged only when it is
                            // plain ASCII.
                            int nLen = byPath.Length;
                            // The list is set first and played second, with the same path bytes
                            // and length, and each call has its own failure exit.
                            succeeded = LedNetServerLibAPI.Program_Setplaylist(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, byPath, nLen);
                            if (!succeeded || rt.r_status != 0)
                            {
                                succeeded = GobalData.cmdUtils.OnProgramResume(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                succeeded = GobalData.cmdUtils.OnLockUnLockScreen(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt, true);
                                message = string.Format(strFormat, GobalData.allcatalog.GetString("Play " + (propertyInfo.propertyVal.ToLower().Contains("usb") ? "U disk" : propertyInfo.propertyVal.ToLower()) + " files failed!"));
                                addListMessages(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 0, null);
                                return false;
                            }
                            // Program_Playlist runs only after the list was set without error.
                            succeeded = LedNetServerLibAPI.Program_Playlist(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, byPath, nLen);
                            if (!succeeded || rt.r_status != 0)
                            {
                                succeeded = GobalData.cmdUtils.OnProgramResume(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                succeeded = GobalData.cmdUtils.OnLockUnLockScreen(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt, true);
                                message = string.Format(strFormat, GobalData.allcatalog.GetString("Play " + (propertyInfo.propertyVal.ToLower().Contains("usb") ? "U disk" : propertyInfo.propertyVal.ToLower()) + " files failed!"));
                                addListMessages(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 0, null);
                                return false;
                            }
                        }
                        else
                        {
                            // This else belongs to the upload result. A failed OnUpload resumes
                            // and unlocks first, then posts either the cancel or the failure text.
                            succeeded = GobalData.cmdUtils.OnProgramResume(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                            succeeded = GobalData.cmdUtils.OnLockUnLockScreen(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                            if (GobalData.MainForm.bgWorker.CancellationPending)
                            {
                                addListMessages(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("User cancel operation"), 0, null);
                            }
                            else
                            {
                                message = string.Format(strFormat, GobalData.allcatalog.GetString("File send failed!"));
                                addListMessages(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 0, null);
                            }
                            GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt, true);
                            return false;
                        }
                        // Unlocks the screen after a successful start, so the new play list stays
                        // showing.
                        succeeded = GobalData.cmdUtils.OnLockUnLockScreen(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                        // If the final unlock fails, playback is resumed without a second unlock
                        // attempt, and the send ends with the failure text.
                        if (!succeeded || rt.r_status != 0)
                        {
                            succeeded = GobalData.cmdUtils.OnProgramResume(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                            GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt, true);
                            message = string.Format(strFormat, GobalData.allcatalog.GetString("Play " + (propertyInfo.propertyVal.ToLower().Contains("usb") ? "U disk" : propertyInfo.propertyVal.ToLower()) + " files failed!"));
                            addListMessages(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 0, null);
                            return false;
                        }
                        // The result of this program-lock call is overwritten. Reaching this point
                        // counts as success whatever it returns.
                        succeeded = GobalData.cmdUtils.OnLockUnLockProgram(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 8, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                    }
                    else
                    {
                        // This else belongs to the login check at the top of this path, so a
                        // failed OnTCPAndLogin is reported and logged out here.
                        message = string.Format(strFormat, GobalData.allcatalog.GetString("File send failed!"));
                        addListMessages(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 0, null);
                        GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt, true);
                        return false;
                    }
                    succeeded = true;
                    GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt, true);
                    // The success text is set after the logout and posted once, by the final post
                    // with code 100. For sd it reads Play sd files successfully! followed by a
                    // line break.
                    message = string.Format(strFormat, GobalData.allcatalog.GetString("Play " + (propertyInfo.propertyVal.ToLower().Contains("usb") ? "U disk" : propertyInfo.propertyVal.ToLower()) + " files successfully!"));
                }
            }
            catch (Exception e)
            {
                // The log entry records only the exception message, not its stack trace.
                logger.ErrorFormat("OnPlayProgram >> ERROR>{0:s}", e.Message);
                // The failure text is set first but posted below only for first-generation
                // screens.
                message = string.Format(strFormat, GobalData.allcatalog.GetString("File send failed!"));
                // Protocol version 2 returns here with no message, no net_logout and no resume.
                if (screensendinfo.ScreenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    return false;
                }
                // Resume and unlock are sent on the open session, which is logged out after them.
                addListMessages(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 0, null);
                // ErrorMeg is a class member. Here it takes the exception text, while the
                // declined-delete path above sets it to 999.
                ErrorMeg = e.Message;
                succeeded = GobalData.cmdUtils.OnProgramResume(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                succeeded = GobalData.cmdUtils.OnLockUnLockScreen(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref rt, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref rt, true);
                return false;
            }
            // Code 100 posts the final message for this screen. Early returns skip it because they
            // post their own message with code 0.
            addListMessages(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 100, null);
            // On the first-generation path, reaching this return always gives true, since every
            // failure returns earlier. On the second-generation path it can be false, for example
            // after a declined space prompt or a failed retry.
            return succeeded;
        }

    }
}
