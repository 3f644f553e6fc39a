/*
 * Locks or unlocks one program on a screen's controller, and switches the storage medium the
 * controller plays from; the protocol version decides how each is done. For second-generation
 * controllers each method resolves the main IP and port, checks credentials with get_barcode, logs
 * in with net_login, sends one command on the returned handle and logs out with net_logout. For
 * other controllers the work goes through GobalData.cmdUtils. OnTCPAndLogin yields a connection
 * number, which is passed to each command and finally to OnTCPLogout. Status text and a progress
 * figure are passed to fl, and a caught exception's message is kept in ErrorMeg while the method
 * returns false.
 */
using Alrerel.Xml;
using System;
using System.Text;
using System.Windows.Forms;
using UIA.Utils;
using System.Data;
using YBObjectPreview;
using Alrerel.Utils;
using LedshowYQ.BrireLix;
using LedshowCommand;
using System.Threading;
using LeshowSecondCommand;
using Ledshow.Controller;

namespace LedshowYQ.Utils
{
    public partial class GroupSetupUtils : ITask
    {
        /// <summary>
        /// 锁定或解锁某一节目
        /// </summary>
        public bool OnLockUnLockProgram(BrireLix.ScreenSendInfo screensendinfo, int lockMode, int programName)
        {
            // _result becomes the return value. Early returns before any command is sent leave it
            // false, so only an accepted lock or unlock command can make this method return true.
            bool _result = false;
            // Every status line is localised action text plus a localised suffix, ending in CRLF.
            // For example, "Lock the current program" + " successed!" becomes that phrase followed
            // by "\r\n", after translation.
            string showNameFormat = "{0}" + "\r\n";
            string showTextFormat = "";
            string showProgressTextFormat = "";
            // The suffixes are looked up once and combined with whatever showTextFormat holds at
            // that moment. showTextFormat starts empty, so a failure before an action is chosen
            // yields just the suffix.
            string strerr = GobalData.allcatalog.GetString(" failed!");
            string strsuccess = GobalData.allcatalog.GetString(" successed!");
           
            // Filled in by the cmdUtils calls in the older-protocol branch. After the lock command
            // its r_status is checked, and the same instance is then passed on to the resume,
            // screen-unlock and logout calls.
            LedshowCommand.return_type o_return_msg = new LedshowCommand.return_type();
            string o_szMsg = "";
            // Holds the connection number from OnTCPAndLogin, and 0 means none has been opened. It
            // is declared outside the try so the catch block can still pass it to OnTCPLogout.
            uint nTCPSocketConnection = 0;
            try
            {
                // Second-generation controllers use the handle-based NetCommSecondGeneration
                // calls; every other protocol version takes the cmdUtils path with a numeric
                // connection.
                if(screensendinfo.ScreenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    int iret = -1;
                    string ip = "";
                    int port = 0;
                    // When no address is found, port carries a reason code instead. -40 is
                    // reported as several controllers detected on the LAN, and any other value as
                    // a plain failure.
                    bool _hasIpPort = FormPublicMethod.OnGetMainIPPort(screensendinfo.ScreenInfo, out ip, out port);
                    if (!_hasIpPort)
                    {
                        if(port == -40)
                        {
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"), 0, null);
                            return false;
                        }
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, " failed!", 0, null);
                        return false;
                    }
                    
                    // get_barcode runs before the login as a credential check. The configured
                    // SecondLoginPwd is used only when GobalData.communicationPwd is null or
                    // empty.
                    byte[] _barcode = new byte[LCDW_MIN];
                    int _reBrcode = -1;
                    _reBrcode = LeshowSecondCommand.NetCommSecondGeneration.get_barcode(Encoding.ASCII.GetBytes(ip), (ushort)port, GobalData.AppSoftConfigInfo.SecondLoginUser,
                        string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, _barcode);
                    // A return of 22 is treated as a wrong password, and van_user is set to "pwd"
                    // before returning so other code reading that field can tell this case apart.
                    // Any other non-zero code ends the call with the generic failure text.
                    if (_reBrcode == 22)
                    {
                        screensendinfo.ScreenInfo.Obj.van_user = "pwd";
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Password is error!"), 0, null);
                        return false;
                    }
                    else if (_reBrcode != 0)
                    {
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, string.Format(showNameFormat, showTextFormat + strerr), 0, null);
                        return false;
                    }
                    // Logs in with the same user and password choice. The last argument is 2 for
                    // device_type 9816 and 0 for every other type. A zero handle means the login
                    // failed, and nothing further is sent.
                    IntPtr lpParam = LeshowSecondCommand.NetCommSecondGeneration.net_login(Encoding.ASCII.GetBytes(ip), (ushort)port,
                        GobalData.AppSoftConfigInfo.SecondLoginUser, string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd,
                        screensendinfo.ScreenInfo.Obj.device_type == 9816 ? 2 : 0);
                    if ((lpParam == IntPtr.Zero))
                    {
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("TCP connection control card failed!"), 0, null);
                        return false;
                    }
                    // In this branch lockMode 8 means unlock: it is sent as mode 0 with an empty
                    // program name. Any other mode goes out with "program_" plus the number, so
                    // programName 3 gives "program_3".
                    if (lockMode == 8)
                    {
                        lockMode = 0;
                        showTextFormat = GobalData.allcatalog.GetString("Unlock the current program");
                        iret = LeshowSecondCommand.NetCommSecondGeneration.lock_program_dwhand(lpParam, lockMode, "");
                    }
                    else
                    {
                        showTextFormat = GobalData.allcatalog.GetString("Lock the current program");
                        iret = LeshowSecondCommand.NetCommSecondGeneration.lock_program_dwhand(lpParam, lockMode, "program_" + programName);
                    }
                    // iret 0 means success. The status line pairs the action text chosen above
                    // with the matching suffix.
                    if (iret != 0)
                    {
                        showProgressTextFormat = string.Format(showNameFormat, showTextFormat + strerr);
                        _result = false;
                    }
                    else
                    {
                        showProgressTextFormat = string.Format(showNameFormat, showTextFormat + strsuccess);
                        _result = true;
                    }
                    // The handle is released whether or not the command succeeded, but this line
                    // is skipped if an exception is thrown after login.
                    LeshowSecondCommand.NetCommSecondGeneration.net_logout(lpParam);
                }
                else
                {
                    // Opens the TCP connection and logs in; the else arm treats an already open
                    // connection as ready.
                    if (nTCPSocketConnection == 0)
                    {
                        _result = GobalData.cmdUtils.OnTCPAndLogin(ref screensendinfo,
                                                       ref nTCPSocketConnection, ref o_return_msg, true, ref o_szMsg);
                    }
                    else
                    {
                        _result = true;
                    }

                    if (_result)
                    {

                        // fl receives 10 before any command is sent. On this path
                        // showProgressTextFormat has not been assigned yet.
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, showProgressTextFormat, 10, null);
                        // Mode 8 with program 0 is sent first on every call through this branch.
                        // When lockMode is itself 8, this result is the one checked below;
                        // otherwise the second command overwrites it.
                        _result = GobalData.cmdUtils.OnLockUnLockProgram(
                       nTCPSocketConnection,
                       GobalData.DEFULT_TIMEOUT_SEC,
                       ref o_return_msg,
                       8,
                       0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                        // Only mode 1 is labelled as a lock; every other mode, 8 included, gets
                        // the unlock text.
                        if (lockMode == 1)
                        {
                            showTextFormat = GobalData.allcatalog.GetString("Lock the current program");
                        }
                        else
                        {
                            showTextFormat = GobalData.allcatalog.GetString("Unlock the current program");
                        }
                        if (lockMode != 8)
                        {
                            _result = GobalData.cmdUtils.OnLockUnLockProgram(
                                            nTCPSocketConnection,
                                            GobalData.DEFULT_TIMEOUT_SEC,
                                            ref o_return_msg,
                                            lockMode,
                                            programName, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                        }
                        // Failure is either a false return or a non-zero r_status in the reply.
                        // The controller is then told to resume its program and to unlock the
                        // screen with mode 0 before the logout, the results of those calls are
                        // discarded, and false is kept.
                        if (!_result || o_return_msg.r_status != 0)
                        {
                            _result = GobalData.cmdUtils.OnProgramResume(
                         nTCPSocketConnection,
                         GobalData.DEFULT_TIMEOUT_SEC,
                         ref o_return_msg, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);

                            _result = GobalData.cmdUtils.OnLockUnLockScreen(
                                                            nTCPSocketConnection,
                                                            GobalData.DEFULT_TIMEOUT_SEC,
                                                            ref o_return_msg,
                                                            0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                            GobalData.cmdUtils.OnTCPLogout(screensendinfo,
                                                                   nTCPSocketConnection, ref o_return_msg, true);
                            _result = false;
                            showProgressTextFormat = string.Format(showNameFormat, showTextFormat + strerr);
                        }
                        else
                        {
                            // On success the connection is closed and the success line is built;
                            // the shared call below passes it to fl with 100.
                            _result = true;
                            GobalData.cmdUtils.OnTCPLogout(screensendinfo,
                                                                   nTCPSocketConnection, ref o_return_msg, true);
                            showProgressTextFormat = string.Format(showNameFormat, showTextFormat + strsuccess);
                        }
                    }
                }
                // Both branches end here: success passes 100 to fl and failure passes 0, each with
                // the status line built above.
                if (_result)
                {
                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, showProgressTextFormat, 100, null);
                }
                else
                {
                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, showProgressTextFormat, 0, null);
                }
            }
            catch (Exception ee)
            {
                // Builds the failure line from whatever action text had been chosen and passes the
                // connection number to OnTCPLogout, which is still 0 if no older-protocol
                // connection was opened. The exception message goes into ErrorMeg.
                showProgressTextFormat = string.Format(showNameFormat, showTextFormat + strerr);

                    GobalData.cmdUtils.OnTCPLogout(screensendinfo,
                                             nTCPSocketConnection, ref o_return_msg, true);
                
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier,
                screensendinfo.ScreenInfo.Obj.ip,
                showProgressTextFormat, 0, null);


                this.ErrorMeg = ee.Message;
                return false;
            }
            return _result;
        }

        /// <summary>
        /// Switches the controller to play from storagemedia. For older controllers the switch
        /// restarts the controller, so after waits the method tries to log in again. When such an
        /// attempt is made, its result decides the return value.
        /// </summary>
        public bool OnCommSystemInitialize(BrireLix.ScreenSendInfo screensendinfo, LedNetStorageMedia storagemedia)
        {
            // Stays false unless the medium switch succeeds, and on the older path unless a
            // reconnection attempt made afterwards succeeds.
            bool _result = false;
            string showNameFormat = "{0}" + "\r\n";
            string showTextFormat = "";

            LedshowCommand.return_type o_return_msg = new LedshowCommand.return_type();

            try
            {
                // The first status line goes to fl with 0 before either protocol branch is taken.
                showTextFormat = string.Format(showNameFormat, GobalData.allcatalog.GetString("Working with TCP connection to control card..."));
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, showTextFormat, 0, null);
                if (screensendinfo.ScreenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    string ip = "";
                    int port = 0;
                    // Same address lookup, credential check and login sequence as
                    // OnLockUnLockProgram. Here an unknown get_barcode code is reported as a TCP
                    // connection failure.
                    bool _hasIpPort = FormPublicMethod.OnGetMainIPPort(screensendinfo.ScreenInfo, out ip, out port);
                    if (!_hasIpPort)
                    {
                        if (port == -40)
                        {
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"), 0, null);
                            return false;
                        }
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString(" failed!"), 0, null);
                        return false;
                    }
                    
                    byte[] _barcode = new byte[LCDW_MIN];
                    int _reBrcode = -1;
                    _reBrcode = LeshowSecondCommand.NetCommSecondGeneration.get_barcode(Encoding.ASCII.GetBytes(ip), (ushort)port, GobalData.AppSoftConfigInfo.SecondLoginUser,
                        string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, _barcode);
                    if (_reBrcode == 22)
                    {
                        screensendinfo.ScreenInfo.Obj.van_user = "pwd";
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Password is error!"), 0, null);
                        return false;
                    }
                    else if (_reBrcode != 0)
                    {
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("TCP connection control card failed!"), 0, null);
                        return false;
                    }
                    IntPtr lpParam = LeshowSecondCommand.NetCommSecondGeneration.net_login(Encoding.ASCII.GetBytes(ip), (ushort)port,
                        GobalData.AppSoftConfigInfo.SecondLoginUser, string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, 
                        screensendinfo.ScreenInfo.Obj.device_type == 9816 ? 2 : 0);
                    if ((lpParam == IntPtr.Zero))
                    {
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("TCP connection control card failed!"), 0, null);
                        return false;
                    }
                    // Maps the medium to the name the second-generation call expects. A value
                    // other than these four leaves the name empty.
                    string storageMedia = "";
                    if (storagemedia == LedNetStorageMedia.Flash)
                    {
                        storageMedia = "flash";
                    }
                    else if (storagemedia == LedNetStorageMedia.SD)
                    {
                        storageMedia = "sd";
                    }
                    else if (storagemedia == LedNetStorageMedia.USB)
                    {
                        storageMedia = "usb1";
                    }
                    else if (storagemedia == LedNetStorageMedia.EMMC)
                    {
                        storageMedia = "emmc";
                    }
                    // A non-zero iret is copied into r_error as a short. The shared check at the
                    // end reads only _result and r_status, and r_status is never set here, so
                    // _result alone decides.
                    int iret = LeshowSecondCommand.NetCommSecondGeneration.set_screen_storage_media_dwhand(lpParam, storageMedia);
                    if (iret != 0)
                    {
                        o_return_msg.r_error = (short)iret;
                        _result = false;
                    }
                    else
                    {
                        _result = true;
                    }
                    // The handle is released before the shared result check below.
                    LeshowSecondCommand.NetCommSecondGeneration.net_logout(lpParam);
                }
                else
                {
                    uint nTCPSocketConnection = 0;
                    string o_szMsg = "";
                    // The login's boolean is not checked directly; a connection number still at 0
                    // is what marks failure.
                    _result = GobalData.cmdUtils.OnTCPAndLogin(ref screensendinfo,
                                                   ref nTCPSocketConnection, ref o_return_msg, true, ref o_szMsg);
                    if (nTCPSocketConnection == 0)
                    {
                        showTextFormat = string.Format(showNameFormat, GobalData.allcatalog.GetString("TCP connection control card failed!"));
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, showTextFormat, 0, null);
                        return false;
                    }

                    // SD, USB and EMMC each pass a switching message to fl with 40 before the same
                    // OnSystemInitialize call. Flash sends the call with no message. Any other
                    // value sends nothing, so _result keeps the login result.
                    if (storagemedia == LedNetStorageMedia.SD)
                    {
                        showTextFormat = string.Format(showNameFormat, GobalData.allcatalog.GetString("Switching to SD card play......"));
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, showTextFormat, 40, null);

                        _result = GobalData.cmdUtils.OnSystemInitialize(nTCPSocketConnection,
                                                       GobalData.DEFULT_TIMEOUT_SEC,
                                                       ref o_return_msg, storagemedia, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                    }
                    else if (storagemedia == LedNetStorageMedia.USB)
                    {
                        showTextFormat = string.Format(showNameFormat, GobalData.allcatalog.GetString("Switching to U disk play......"));

                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, showTextFormat, 40, null);
                        _result = GobalData.cmdUtils.OnSystemInitialize(nTCPSocketConnection,
                                                       GobalData.DEFULT_TIMEOUT_SEC,
                                                       ref o_return_msg, storagemedia, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                    }
                    else if (storagemedia == LedNetStorageMedia.EMMC)
                    {
                        showTextFormat = string.Format(showNameFormat, GobalData.allcatalog.GetString("Switching to emmc play......"));

                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, showTextFormat, 40, null);
                        _result = GobalData.cmdUtils.OnSystemInitialize(nTCPSocketConnection,
                                                       GobalData.DEFULT_TIMEOUT_SEC,
                                                       ref o_return_msg, storagemedia, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                    }
                    else if (storagemedia == LedNetStorageMedia.Flash)
                    {
                        _result = GobalData.cmdUtils.OnSystemInitialize(nTCPSocketConnection,
                                                       GobalData.DEFULT_TIMEOUT_SEC,
                                                       ref o_return_msg, storagemedia, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                    }

                    // The failure text is chosen per medium. For Flash, showTextFormat still holds
                    // the connection status line set at the top of the method.
                    if (!_result || o_return_msg.r_status != 0)
                    {
                        if (storagemedia == LedNetStorageMedia.SD)
                        {
                            showTextFormat = GobalData.allcatalog.GetString("Play sd files failed!");
                        }
                        else if (storagemedia == LedNetStorageMedia.USB)
                        {
                            showTextFormat = GobalData.allcatalog.GetString("Play U disk files failed!");
                        }
                        else if(storagemedia == LedNetStorageMedia.EMMC)
                        {
                            showTextFormat = GobalData.allcatalog.GetString("Play emmc files failed!");
                        }
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier,
                                  screensendinfo.ScreenInfo.Obj.ip, showTextFormat, 0, null);
                        GobalData.cmdUtils.OnTCPLogout(screensendinfo,
                                             nTCPSocketConnection, ref o_return_msg, true);
                        return false;
                    }

                    // After a successful switch the method pauses 1 s, reports the restart, then
                    // pauses another 3 s, plus 1.5 s for USB, before any reconnection attempt. The
                    // message gives 8-15 seconds when network_mode is 1 and 5-10 seconds
                    // otherwise.
                    System.Threading.Thread.Sleep(1000);
                    showTextFormat = string.Format(GobalData.allcatalog.GetString("Restarting controller firmware (at least {0} seconds) ......"),
                            screensendinfo.ScreenInfo.Obj.network_mode == 1 ? "8-15" : "5-10");
                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier,
                       screensendinfo.ScreenInfo.Obj.ip, showTextFormat, 60, null);

                    System.Threading.Thread.Sleep(3000);
                    if (storagemedia == LedNetStorageMedia.USB)
                    {
                        System.Threading.Thread.Sleep(1500);
                    }
                    // Reconnection polls OnTCPAndLogin with 500 ms waits between tries.
                    // network_mode 0, 2 or 3, or ip_mode 0, allows up to 20 tries (about 10 s of
                    // waits). network_mode 1 with a non-zero ip_mode allows up to 100 tries (about
                    // 50 s). Setting nSleep to 0 ends the loop on the first success.
                    int nSleep;
                    if (screensendinfo.ScreenInfo.Obj.network_mode == 0
                    || screensendinfo.ScreenInfo.Obj.network_mode == 2
                    || screensendinfo.ScreenInfo.Obj.network_mode == 3
                    || screensendinfo.ScreenInfo.Obj.ip_mode == 0
                    )
                    {
                        nSleep = 20;
                        while (nSleep > 0)
                        {
                            _result = GobalData.cmdUtils.OnTCPAndLogin(ref screensendinfo,
                                              ref nTCPSocketConnection, ref o_return_msg, true, ref o_szMsg);
                            if (!_result)
                            {
                                System.Threading.Thread.Sleep(500);
                                nSleep--;
                            }
                            else
                            {
                                nSleep = 0;
                            }
                        }

                    }
                    else if (screensendinfo.ScreenInfo.Obj.network_mode == 1)
                    {
                        nSleep = 100;
                        while (nSleep > 0)
                        {
                            _result = GobalData.cmdUtils.OnTCPAndLogin(ref screensendinfo,
                                             ref nTCPSocketConnection, ref o_return_msg, true, ref o_szMsg);
                            if (!_result)
                            {
                                System.Threading.Thread.Sleep(500);
                                nSleep--;
                            }
                            else
                            {
                                nSleep = 0;
                            }
                        }
                    }

                    // The new login only confirms the controller answers again, so it is logged
                    // out after a short pause.
                    System.Threading.Thread.Sleep(500);
                    GobalData.cmdUtils.OnTCPLogout(screensendinfo,
                                         nTCPSocketConnection, ref o_return_msg, true);
                }
              
                // Shared final check for both branches. For Flash none of the messages below
                // replaces showTextFormat, so the last status line set earlier is passed on.
                if (!_result || o_return_msg.r_status != 0)
                {
                    if (storagemedia == LedNetStorageMedia.SD)
                    {
                        showTextFormat = GobalData.allcatalog.GetString("Play sd files failed!");
                    }
                    else if (storagemedia == LedNetStorageMedia.USB)
                    {
                        showTextFormat = GobalData.allcatalog.GetString("Play U disk files failed!");
                    }
                    else if (storagemedia == LedNetStorageMedia.EMMC)
                    {
                        showTextFormat = GobalData.allcatalog.GetString("Play emmc files failed!");
                    }
                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier,
                              screensendinfo.ScreenInfo.Obj.ip, showTextFormat, 0, null);
                    return false;
                }
                else
                {
                    if (storagemedia == LedNetStorageMedia.SD)
                    {
                        showTextFormat = GobalData.allcatalog.GetString("Play sd files successfully!");
                    }
                    else if (storagemedia == LedNetStorageMedia.USB)
                    {
                        showTextFormat = GobalData.allcatalog.GetString("Play U disk files successfully!");
                    }
                    else if (storagemedia == LedNetStorageMedia.EMMC)
                    {
                        showTextFormat = GobalData.allcatalog.GetString("Play emmc files successfully!");
                    }
                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier,
                              screensendinfo.ScreenInfo.Obj.ip, showTextFormat, 100, null);
                }
            }
            catch (Exception ee)
            {
                // Only ErrorMeg records the failure here. No logout is attempted and nothing is
                // passed to fl from this block.
                _result = false;
                this.ErrorMeg = ee.Message;
            }
            return _result;
        }
    }
}
