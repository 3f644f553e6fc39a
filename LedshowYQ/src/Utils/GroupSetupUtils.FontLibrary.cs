/*
 * Carries out remote setup actions on a controller for the GroupSetupUtils partial class:
 * installing and deleting font resource data, changing the login password, and writing JTC and IO
 * settings. For screens whose potocol_version is Protocol_Second, each method first resolves the
 * controller's address with FormPublicMethod.OnGetMainIPPort and then calls the
 * NetCommSecondGeneration API with the configured user name. Font install and delete check the
 * credentials with get_barcode before the real call, and unless they return early they finish by
 * calling OnQueryInstallFont. JTC and IO open a session with net_login and close it with
 * net_logout, while password change also has a path for other protocol versions through
 * GobalData.cmdUtils and LedNetServerLibAPI. Each method returns true only on success and keeps an
 * exception's message in ErrorMeg.
 */
using System;
using System.Text;
using UIA.Utils;
using LedshowYQ.BrireLix;
using Ledshow.Controller;

namespace LedshowYQ.Utils
{
    /// <summary>
    /// 设备远程设置工具类
    /// </summary>
    public partial class GroupSetupUtils : ITask
    {
        /// <summary>
        /// 升级资源库
        /// </summary>
        /// <param name="screensendinfo"></param>
        public bool OnInstallFont(ScreenSendInfo screensendinfo, IntPtr datas, IntPtr tls_datas)
        {
            // tempResult first holds OnGetMainIPPort's outcome and later the install outcome, and
            // it is the value the method returns.
            bool tempResult = false;
            // messageFormat appends a CRLF to the text it wraps, e.g. "install the selected fonts
            // failed!" becomes that text followed by "\r\n".
            string messageFormat = "{0}\r\n";
            string dispMessage = "";
            // actionName is localized through GobalData.allcatalog and joined with faileMsg or
            // successed to build each status text, so the translated action name always comes
            // first.
            string actionName = GobalData.allcatalog.GetString("install the selected fonts");

            string faileMsg = GobalData.allcatalog.GetString(" failed!");
            string successed = GobalData.allcatalog.GetString(" successed!");
            Alrerel.Xml.ScreenType screenDesignInfo = screensendinfo.ScreenInfo.Obj;

            UInt32 tcpHandle = 0;
            LedshowCommand.return_type command_type = new LedshowCommand.return_type();

            try
            {
                dispMessage = actionName + "...";
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip,
                            dispMessage, 0, null);
                // Only the second-generation protocol sends anything; for any other
                // potocol_version tempResult stays false, and the method still reaches
                // OnQueryInstallFont before returning false.
                if (screensendinfo.ScreenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    string login_ip = "";
                    int login_port = 0;
                    // Resolves the IP and port to log in to, passing the three false flags
                    // unchanged. When the lookup fails, the port value is inspected below to
                    // choose the message.
                    tempResult = FormPublicMethod.OnGetMainIPPort(screensendinfo.ScreenInfo, out login_ip, out login_port, false, false, false);
                    if (!tempResult)
                    {                        
                        // A false result together with a port of -40 is the case reported as
                        // several controllers found on the LAN in direct-link mode; every other
                        // lookup failure gets the plain " failed!" text.
                        if (login_port == -40)
                        {
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier,
                            screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"),
                            0, null);
                            // Early returns like this one skip the OnQueryInstallFont call at the
                            // end of the method.
                            return false;
                        }
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier,
                        screensendinfo.ScreenInfo.Obj.ip, " failed!", 0, null);
                        return false;
                    }
                    // Buffer of LCDW_MIN bytes for get_barcode to fill.
                    byte[] barcodeBuffer = new byte[LCDW_MIN];

                    int ee = -1;
                    // get_barcode acts as a credential check before installing, because only its
                    // return code decides whether the method goes on. The password is
                    // GobalData.communicationPwd when that is non-empty, otherwise
                    // AppSoftConfigInfo.SecondLoginPwd. The cast to UInt16 keeps the low 16 bits
                    // of the port.
                    ee = LeshowSecondCommand.NetCommSecondGeneration.get_barcode(Encoding.ASCII.GetBytes(login_ip), (UInt16)(login_port), GobalData.AppSoftConfigInfo.SecondLoginUser,
                        string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, barcodeBuffer);
                    // A password error records "pwd" in the screen's van_user before the method
                    // gives up.
                    if (ee == (int)ErrorCodeNumber.ERR_PasswordError)
                    {
                        screensendinfo.ScreenInfo.Obj.van_user = "pwd";

                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier,
                        screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Password is error!"),
                        0, null);
                        return false;
                    }
                    // Any code other than NoErrorYB also aborts, with the CRLF-terminated failure
                    // text.
                    if (ee != (int)ErrorCodeNumber.NoErrorYB)
                    {
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier,
                        screensendinfo.ScreenInfo.Obj.ip, String.Format(messageFormat, actionName + faileMsg),
                        0, null);
                        return false;
                    }
                    int result = -1;
                    // installResult and installTime start at 0, so if install_font leaves them at
                    // 0 there is neither a restart sleep nor a wait.
                    int installResult = 0;
                    int installTime = 0;
                    IntPtr datu = datas;
                    IntPtr tlsDatu = tls_datas;
                    // install_font receives the caller's two native pointers unchanged and reports
                    // back through installResult and installTime by ref; a return of 0 means the
                    // install succeeded.
                    result = LeshowSecondCommand.NetCommSecondGeneration.install_font(Encoding.ASCII.GetBytes(login_ip), (UInt16)login_port,
                        GobalData.AppSoftConfigInfo.SecondLoginUser, string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, datu, tlsDatu, ref installResult, ref installTime);
                    // A non-zero return is reported as failure but does not return early, so
                    // OnQueryInstallFont still runs afterwards.
                    if (result != 0)
                    {
                        tempResult = false;
                        dispMessage = actionName + faileMsg;
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier,
                        screensendinfo.ScreenInfo.Obj.ip, dispMessage, 100, null);                        
                    }
                    else
                    {
                        // The deadline is taken before the restart sleep, so the sleep counts
                        // toward it. Example: installTime 30 and installResult 10 give a deadline
                        // 30 seconds after install_font returned, and 10 of those seconds pass in
                        // the sleep below.
                        DateTime mainReqTime = DateTime.Now.AddSeconds(installTime);
                        // A positive installResult is shown as the minimum number of restart
                        // seconds, and the calling thread then blocks that long, e.g. 12 gives
                        // Thread.Sleep(12000).
                        if (installResult > 0)
                        {
                            dispMessage = string.Format(GobalData.allcatalog.GetString("Restarting controller firmware (at least {0} seconds) ......"), installResult);
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier,
                            screensendinfo.ScreenInfo.Obj.ip, dispMessage, 80, null);
                            System.Threading.Thread.Sleep(installResult * 1000);
                        }
                        while (mainReqTime > DateTime.Now)
                        {
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier,
                                    screensendinfo.ScreenInfo.Obj.ip, dispMessage, 80, null);
                            System.Threading.Thread.Sleep(500);
                            if (result == 0)
                            {
                                break;
                            }
                        }

                        // Reaching this point means install_font returned 0, so the install counts
                        // as successful.
                        tempResult = true;
                        dispMessage = actionName + successed;
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier,
                        screensendinfo.ScreenInfo.Obj.ip, dispMessage, 100, null);
                    }
                }
                else
                {
                    
                }
            }
            catch (Exception err)
            {

                // The exception text follows the failure suffix directly, while ErrorMeg keeps
                // only the bare message.
                dispMessage = String.Format(messageFormat, actionName + faileMsg + err.Message);
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier,
                screensendinfo.ScreenInfo.Obj.ip, dispMessage, 0, null);
                tempResult = false;
                ErrorMeg = err.Message;
               
                GobalData.cmdUtils.OnTCPLogout(screensendinfo, tcpHandle, ref command_type,true);
            }
            
            // Runs after success, reported failure and caught exceptions alike, so the installed
            // fonts are queried again whatever happened; only the early returns above skip it.
            OnQueryInstallFont(screensendinfo);

            return tempResult;
        }

        /// <summary>
        /// 卸载资源库
        /// </summary>
        /// <param name="screensendinfo"></param>
        public bool OnUninstallFont(ScreenSendInfo screensendinfo, IntPtr datas)
        {
            // Follows the same steps as OnInstallFont up to the final call: address lookup,
            // get_barcode credential check, then delete_font.
            bool tempResult = false;
            string messageFormat = "{0}\r\n";
            string dispMessage = "";
            string actionName = GobalData.allcatalog.GetString("delete the selected fonts");

            string faileMsg = GobalData.allcatalog.GetString(" failed!");
            string successed = GobalData.allcatalog.GetString(" successed!");
            Alrerel.Xml.ScreenType screenDesignInfo = screensendinfo.ScreenInfo.Obj;

            UInt32 tcpHandle = 0;
            LedshowCommand.return_type command_type = new LedshowCommand.return_type();

            try
            {
                dispMessage = actionName + "...";
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip,
                            dispMessage, 0, null);
                if (screensendinfo.ScreenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    string login_ip = "";
                    int login_port = 0;
                    tempResult = FormPublicMethod.OnGetMainIPPort(screensendinfo.ScreenInfo, out login_ip, out login_port, false, false, false);
                    if (!tempResult)
                    {
                        // -40 marks the same multiple-controllers case as in OnInstallFont.
                        if (login_port == -40)
                        {
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier,
                            screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"),
                            0, null);
                            return false;
                        }
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier,
                        screensendinfo.ScreenInfo.Obj.ip, " failed!", 0, null);
                        return false;
                    }
                    byte[] barcodeBuffer = new byte[LCDW_MIN];

                    int ee = -1;
                    ee = LeshowSecondCommand.NetCommSecondGeneration.get_barcode(Encoding.ASCII.GetBytes(login_ip), (UInt16)(login_port), GobalData.AppSoftConfigInfo.SecondLoginUser,
                        string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, barcodeBuffer);
                    // As with installing, a password error leaves "pwd" in van_user before
                    // returning false.
                    if (ee == (int)ErrorCodeNumber.ERR_PasswordError)
                    {
                        screensendinfo.ScreenInfo.Obj.van_user = "pwd";

                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier,
                        screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Password is error!"),
                        0, null);
                        return false;
                    }
                    if (ee != (int)ErrorCodeNumber.NoErrorYB)
                    {
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier,
                        screensendinfo.ScreenInfo.Obj.ip, String.Format(messageFormat, actionName + faileMsg),
                        0, null);
                        return false;
                    }
                    int result = -1;
                    IntPtr datu = datas;

                    // delete_font takes only the caller's pointer and gives back no timing values,
                    // so unlike installing there is no restart wait; 0 means the delete succeeded.
                    result = LeshowSecondCommand.NetCommSecondGeneration.delete_font(Encoding.ASCII.GetBytes(login_ip), (UInt16)login_port,
                        GobalData.AppSoftConfigInfo.SecondLoginUser, string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, datu);
                    // A failed delete is reported without an early return, so the font query below
                    // still runs.
                    if (result != 0)
                    {
                        tempResult = false;
                        dispMessage = actionName + faileMsg;
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier,
                        screensendinfo.ScreenInfo.Obj.ip, dispMessage, 100, null);
                    }
                    else
                    {

                        tempResult = true;
                        dispMessage = actionName + successed;
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier,
                        screensendinfo.ScreenInfo.Obj.ip, dispMessage, 100, null);
                    }
                }
                else
                {
                }
            }
            catch (Exception err)
            {

                dispMessage = String.Format(messageFormat, actionName + faileMsg + err.Message);
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier,
                screensendinfo.ScreenInfo.Obj.ip, dispMessage, 0, null);
                tempResult = false;
                ErrorMeg = err.Message;
                
                GobalData.cmdUtils.OnTCPLogout(screensendinfo, tcpHandle, ref command_type, true);
            }
             
            // Installed fonts are queried again after success, failure or exception; only the
            // early returns skip this.
            OnQueryInstallFont(screensendinfo);

            return tempResult;
        }

        /// <summary>
        /// 修改密码
        /// </summary>
        /// <param name="screensendinfo"></param>
        /// <param name="oldPwd">旧密码</param>
        /// <param name="newPwd">密码密码</param>
        /// <returns></returns>
        public bool OnChangePassword(ScreenSendInfo screensendinfo, string oldPwd, string newPwd)
        {
            bool tempResult = false;
            string message = "";
            string messageFormat = "{0}\r\n";
            // Status text here is built only after the operation ends, not at the start as in the
            // font methods.
            string actionName = GobalData.allcatalog.GetString("Change password");

            string faileMsg = GobalData.allcatalog.GetString(" failed!");
            string successed = GobalData.allcatalog.GetString(" successed!");
            
            try
            {
                this.fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip,
                    GobalData.allcatalog.GetString("Connection card") + "...", 0, null);
                if (screensendinfo.ScreenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    string main_ip = "";
                    int main_port = 0;
                    // This lookup passes ScreenInfo.Obj rather than ScreenInfo, unlike the other
                    // methods in this file.
                    tempResult = FormPublicMethod.OnGetMainIPPort(screensendinfo.ScreenInfo.Obj, out main_ip, out main_port, false, false, false);
                    if (!tempResult)
                    {
                        if(main_port == -40)
                        {
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier,
                            screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"),
                            0, null);
                            return false;
                        }
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier,
                        screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString(" failed!"), 0, null);
                        return false;
                    }
                    // For device_type 9816 the resolved port is replaced by 5080, and
                    // change_password gets 2 as its last argument instead of 1.
                    if (screensendinfo.ScreenInfo.Obj.device_type == 9816)
                        main_port = 5080;
                    // The old password comes from the caller rather than from
                    // GobalData.communicationPwd or the configured password that the other methods
                    // use.
                    int result_changePwd = LeshowSecondCommand.NetCommSecondGeneration.change_password(Encoding.ASCII.GetBytes(main_ip), (UInt16)(main_port), GobalData.AppSoftConfigInfo.SecondLoginUser,
                        oldPwd, newPwd, screensendinfo.ScreenInfo.Obj.device_type != 9816 ? 1 : 2);
                    if (result_changePwd != 0)
                    {
                        // Only a password error marks van_user; other failure codes leave it
                        // unchanged.
                        if(result_changePwd == (int)ErrorCodeNumber.ERR_PasswordError)
                        {
                            screensendinfo.ScreenInfo.Obj.van_user = "pwd";
                        }
                        tempResult = false;
                        message = String.Format(messageFormat, actionName + faileMsg);                        
                    }
                    else
                    {
                        // After a successful change van_user becomes "pwd", except when the new
                        // password is exactly "guest" (ordinal, case-sensitive Equals), which sets
                        // it to an empty string.
                        screensendinfo.ScreenInfo.Obj.van_user = "pwd";
                        if(newPwd.Equals("guest"))
                            screensendinfo.ScreenInfo.Obj.van_user = "";
                        tempResult = true;
                        message = String.Format(messageFormat, actionName + successed);                        
                    }
                }
                else
                {
                    // Other protocol versions go through a cmdUtils TCP session: login,
                    // UserChangePassword with the fixed arguments 3 and 0, then logout.
                    UInt32 tcpHandle = 0;
                    LedshowCommand.return_type commandType = new LedshowCommand.return_type();
                    string loginMessage = "";
                    bool succeeded = GobalData.cmdUtils.OnTCPAndLogin(ref screensendinfo, ref tcpHandle, ref commandType, true, ref loginMessage, false);
                    if (succeeded)
                    {
                        // The lengths come from string.Length, which matches the byte count
                        // because ASCII encoding writes one byte per char.
                        succeeded = LedshowCommand.LedNetServerLibAPI.UserChangePassword(tcpHandle, 3, ref commandType, 0, Encoding.ASCII.GetBytes(oldPwd), oldPwd.Length, Encoding.ASCII.GetBytes(newPwd), newPwd.Length);
                        
                    }
                    // Logout runs whether or not login succeeded, and the combined login and
                    // change outcome becomes the result.
                    GobalData.cmdUtils.OnTCPLogout(screensendinfo, tcpHandle, ref commandType, true);
                    tempResult = succeeded;
                    message = String.Format(messageFormat, actionName + (succeeded ? successed : faileMsg));
                }
                // Both protocol branches arrive here with message already set to the success or
                // failure text.
                this.fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip,
                message, 100, null);
                }
            
            catch (System.Exception ex)
            {
                // The exception message is kept in ErrorMeg but left out of the status text,
                // unlike in the font methods.
                tempResult = false;
                ErrorMeg = ex.Message;
                message = String.Format(messageFormat, actionName + faileMsg);
                this.fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip,
                message, 0, null);
                
            }
            
            return tempResult;
        }

        /// <summary>
        /// 设置JTC IP
        /// </summary>
        /// <param name="screensendinfo"></param>
        /// <returns></returns>
        public bool OnSetJtc(ScreenSendInfo screensendinfo)
        {
            // tempResult is assigned only inside the Protocol_Second branch and then picks which
            // status text is shown.
            bool tempResult = false;
            // This format is "{0:s}" with no CRLF; the s specifier has no effect on a string
            // argument.
            string messageFormat = "{0:s}";
            string dispMessage = "";
            string actionName = GobalData.allcatalog.GetString("Settings") + "JTC";
            string faileMsg = GobalData.allcatalog.GetString(" failed!");
            string successed = GobalData.allcatalog.GetString(" successed!");
            UInt32 tcpHandle = 0;
            LedshowCommand.return_type commandType = new LedshowCommand.return_type();

            try
            {
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip,
                   GobalData.allcatalog.GetString("Connection card") + "...", 0, null);
                dispMessage = String.Format(messageFormat, actionName + " ......");
                

                if (screensendinfo.ScreenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    //修改udp 身份认证标识
                    string barcode;
                    // Before connecting, a UDP identity stamp is built: OnGetUdpStamp derives a
                    // barcode string from the screen's barcode and seq_id, OnSign turns it into
                    // encrypted and signed strings using the communication certificate path and
                    // password, and set_udp_stamp passes both to the library. This runs before the
                    // address lookup, so the stamp is set even if the lookup then fails.
                    OnGetUdpStamp(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, out barcode, true);

                    string encrypted_str, encrypted_sign_str;
                    FormPublicMethod.OnSign(screensendinfo.ScreenInfo.Obj.unique_identifier, barcode, GobalData.AppSoftConfigInfo.CommunicationCeritificatePath, GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd, out encrypted_str, out encrypted_sign_str);
                    LeshowSecondCommand.NetCommSecondGeneration.set_udp_stamp(encrypted_str, encrypted_sign_str);




                    string main_ip = "";                   

                    int main_port = 0;
                    // Same lookup and -40 handling as in the font methods.
                    tempResult = FormPublicMethod.OnGetMainIPPort(screensendinfo.ScreenInfo, out main_ip, out main_port, false, false, false);
                    if (!tempResult)
                    {
                        if (main_port == -40)
                        {
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier,
                            screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"),
                            0, null);
                            return false;
                        }
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier,
                         screensendinfo.ScreenInfo.Obj.ip, " failed!", 0, null);
                        return false;
                    }
                    // net_login returns a session handle, and IntPtr.Zero means the TCP login
                    // failed. The last argument is 2 for device_type 9816 and 0 otherwise.
                    IntPtr tcp_handle = LeshowSecondCommand.NetCommSecondGeneration.net_login(Encoding.ASCII.GetBytes(main_ip), (UInt16)(main_port), GobalData.AppSoftConfigInfo.SecondLoginUser,
                        string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, screensendinfo.ScreenInfo.Obj.device_type == 9816 ? 2 : 0);
                    if (tcp_handle == System.IntPtr.Zero)
                    {
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier,
                        screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("TCP connection control card failed!"), 0, null);
                        return false;
                    }

                    int result_ethernet = -1;

                    // Every JTC value comes from the screen object: mode, protocol, device
                    // address, host, port cast to ushort and the rate field, followed by a fixed
                    // 32.
                    result_ethernet = LeshowSecondCommand.NetCommSecondGeneration.set_jtc_mode_dwhand(tcp_handle, screensendinfo.ScreenInfo.Obj.jtc_mode, screensendinfo.ScreenInfo.Obj.jtc_protocol, screensendinfo.ScreenInfo.Obj.jtc_device_addr, screensendinfo.ScreenInfo.Obj.jtc_host, (ushort)screensendinfo.ScreenInfo.Obj.jtc_port, screensendinfo.ScreenInfo.Obj.jtc_porter_rate, 32);
                    if (result_ethernet != 0)
                    {
                        tempResult = false;
                    }
                    else
                    {
                        tempResult = true;
                    }

                    // The session is closed whatever set_jtc_mode_dwhand returned, but an
                    // exception thrown between login and this call skips it.
                    LeshowSecondCommand.NetCommSecondGeneration.net_logout(tcp_handle);
                }

                // For protocol versions other than Protocol_Second, tempResult is still false
                // here, so the failure text is shown.
                if (tempResult)
                {
                    dispMessage = String.Format(messageFormat, actionName + successed);
                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip,
                        dispMessage, 100, null);
                }
                else
                {
                    dispMessage = String.Format(messageFormat, actionName + faileMsg);
                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip,
                        dispMessage, 0, null);
                }

            }
            catch (Exception err)
            {

                // The catch block returns false itself instead of falling through to the final
                // return.
                dispMessage = String.Format(messageFormat, actionName + faileMsg + err.Message);
                ErrorMeg = err.Message; 
                GobalData.cmdUtils.OnTCPLogout(screensendinfo, tcpHandle, ref commandType, true);
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip,
                dispMessage, 0, null);
                return false;
            }

            return tempResult;
        }

        /// <summary>
        /// 设置IO功能配置
        /// </summary>
        /// <param name="screensendinfo"></param>
        /// <returns></returns>
        public bool OnSetIO(ScreenSendInfo screensendinfo)
        {
            bool tempResult = false;
            string messageFormat = "{0:s}";
            string dispMessage = "";
            string actionName = GobalData.allcatalog.GetString("IO configuration");
            string faileMsg = GobalData.allcatalog.GetString(" failed!");
            string successed = GobalData.allcatalog.GetString(" successed!");
            UInt32 tcpHandle = 0;
            LedshowCommand.return_type commandType = new LedshowCommand.return_type();

            try
            {
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip,
                   GobalData.allcatalog.GetString("Connection card") + "...", 0, null);
                dispMessage = String.Format(messageFormat, actionName + " ......");

                if (screensendinfo.ScreenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    string main_ip = "";
                    int main_port = 0;
                    // Same lookup and login steps as OnSetJtc, but without building a UDP stamp
                    // first.
                    tempResult = FormPublicMethod.OnGetMainIPPort(screensendinfo.ScreenInfo, out main_ip, out main_port, false, false, false);
                    if (!tempResult)
                    {
                        if (main_port == -40)
                        {
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier,
                            screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"),
                            0, null);
                            return false;
                        }
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier,
                         screensendinfo.ScreenInfo.Obj.ip, " failed!", 0, null);
                        return false;
                    }
                    IntPtr tcp_handle = LeshowSecondCommand.NetCommSecondGeneration.net_login(Encoding.ASCII.GetBytes(main_ip), (UInt16)(main_port), GobalData.AppSoftConfigInfo.SecondLoginUser,
                        string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, screensendinfo.ScreenInfo.Obj.device_type == 9816 ? 2 : 0);
                    

                    // A zero handle means the login failed, so nothing is sent and no logout is
                    // needed.
                    if (tcp_handle == System.IntPtr.Zero)
                    {
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier,
                        screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("TCP connection control card failed!"), 0, null);
                        return false;
                    }

                    int result_ethernet = -1;

                    // Only the screen object's gpio_mode is sent in this IO configuration.
                    result_ethernet = LeshowSecondCommand.NetCommSecondGeneration.set_gp_mode_dwhand(tcp_handle, screensendinfo.ScreenInfo.Obj.gpio_mode);

                    if (result_ethernet != 0)
                    {
                        tempResult = false;
                    }
                    else
                    {
                        tempResult = true;
                    }

                    // The session is closed after the write whatever its result.
                    LeshowSecondCommand.NetCommSecondGeneration.net_logout(tcp_handle);
                }

                if (tempResult)
                {
                    dispMessage = String.Format(messageFormat, actionName + successed);
                    // A successful IO write sets is_binding to 1 on the screen object, while a
                    // failure leaves it unchanged.
                    screensendinfo.ScreenInfo.Obj.is_binding = 1;
                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip,
                        dispMessage, 100, null);
                }
                else
                {
                    dispMessage = String.Format(messageFormat, actionName + faileMsg);
                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip,
                        dispMessage, 0, null);
                }

            }
            catch (Exception err)
            {

                dispMessage = String.Format(messageFormat, actionName + faileMsg + err.Message);
                tempResult = false;
                ErrorMeg = err.Message;
                GobalData.cmdUtils.OnTCPLogout(screensendinfo, tcpHandle, ref commandType, true);
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip,
                dispMessage, 0, null);
                return false;
            }

            // Returns false for any protocol other than Protocol_Second, because tempResult is set
            // only inside that branch.
            return tempResult;
        }
    }
}
