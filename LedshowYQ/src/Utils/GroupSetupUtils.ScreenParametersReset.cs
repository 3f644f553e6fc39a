/*
 * Pushes screen size settings to an LED controller card and reports each step through fl as a
 * message with a percentage. There are two entry points. OnSendFoldScreenParameters sends a folded
 * (multi-segment) layout, and only for the second protocol. OnResetScreenParameters sends a plain
 * size. On the second protocol both open a NetCommSecondGeneration handle: resolve the address,
 * check the password via get_barcode, log in, check the screen identity, send settings, switch the
 * screen on, set brightness, then net_logout. For other protocols the reset runs a cmdUtils
 * session keyed by timerid: login, ping, model check, play-status change, boot size, FPGA step,
 * restart or play-status change, then logout. Failures are recorded in ErrorMeg and the logger.
 */
using Alrerel.Utils;
using Alrerel.Xml;
using LedshowCommand;
using LedshowYQ;
using LedshowYQ.BrireLix;
using LeshowSecondCommand;
using log4net;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml;
using UIA.Utils;
using XSer;
using LedshowYQ.Utils;
using Ledshow.Controller;

namespace LedshowYQ.Utils
{
    public partial class GroupSetupUtils : ITask
    {
        /// <summary>
        /// Returns true only when the fold size is accepted and any XSer follow-up also succeeds.
        /// For any protocol other than Protocol_Second nothing is sent and false is returned.
        /// </summary>
        public bool OnSendFoldScreenParameters(BrireLix.ScreenSendInfo screensendinfo, GobalData.srt_LongDisplayFold foldInfo)
        {

            // Starts false, so a screen that is not on the second protocol skips the whole block
            // and returns false.
            bool succeeded = false;
            string msg = "";
            // Format that appends a line break to a step message.
            string tailMsg = "{0}\r\n";
            string stepMessage = "";
            // Localized suffixes are added to step names, for example "Set the screen parameters"
            // plus the failed or successed text.
            string faile = GobalData.allcatalog.GetString(" failed!");
            string secceed = GobalData.allcatalog.GetString(" successed!");

            ScreenType srt_screen = screensendinfo.ScreenInfo.Obj;
            // timerid and r_data are used here only by the OnTCPLogout call in the catch block.
            uint timerid = 0;
            LedshowCommand.return_type r_data = new LedshowCommand.return_type();

            try
            {
                stepMessage = GobalData.allcatalog.GetString("Establish communication with the controller");
                msg = string.Format(tailMsg, stepMessage + " ......");
                // First progress report, at 0 percent, before any network call.
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, (screensendinfo.ScreenInfo.Obj.ip), GobalData.allcatalog.GetString("Connection card") + "...", 0, null);

                #region sync
                if (screensendinfo.ScreenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    #region get main ip port  
                    string ip = "";
                    int port = 0;
                    // On failure the port out value carries a return code rather than a port,
                    // which is why it is compared with an error code below.
                    succeeded = FormPublicMethod.OnGetMainIPPort(screensendinfo.ScreenInfo.Obj, out ip, out port, false, false, false);
                    if (succeeded == false)
                    {
                        // When several controllers answer in direct-link mode, the specific
                        // message is shown; any other failure gets the plain failed text.
                        if (port == (int)DWHand_CommunicationReturnCode.SecondGeneration_mult_ctrsep_error)
                        {
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, (screensendinfo.ScreenInfo.Obj.ip), GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"), 0, null);
                            return false;
                        }
                        else
                        {
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, (screensendinfo.ScreenInfo.Obj.ip), " failed!", 0, null);
                            return false;
                        }
                    }

                    #endregion
                    // The barcode call is used here only for its return code, which separates a
                    // password error from other errors.
                    byte[] barcodeBuffer = new byte[LCDW_MIN];
                    int ret = -1;

                    // The password is communicationPwd when it is non-empty, otherwise
                    // SecondLoginPwd from the config. The login below makes the same choice.
                    ret = NetCommSecondGeneration.get_barcode(Encoding.ASCII.GetBytes(ip), (UInt16)port, GobalData.AppSoftConfigInfo.SecondLoginUser, string.IsNullOrEmpty(GobalData.communicationPwd) == true ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, barcodeBuffer);

                    if (ret == ((int)DWHand_CommunicationReturnCode.S_GetcmdTimePwdErr))
                    {
                        // Writes "pwd" into van_user on the screen object before reporting the
                        // password error.
                        screensendinfo.ScreenInfo.Obj.van_user = "pwd";
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, (screensendinfo.ScreenInfo.Obj.ip), GobalData.allcatalog.GetString("Password is error!"), 0, null);
                        return false;
                    }
                    else if (ret != 0)
                    {
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, (screensendinfo.ScreenInfo.Obj.ip), GobalData.allcatalog.GetString("Set the screen parameters") + faile, 0, null);
                        return false;
                    }

                    // Logs in with the test flag when device_type is 9816 and the normal flag
                    // otherwise. IntPtr.Zero means no session. From here on, every exit path calls
                    // net_logout on hand.
                    IntPtr hand = NetCommSecondGeneration.net_login(Encoding.ASCII.GetBytes(ip), (ushort)port, GobalData.AppSoftConfigInfo.SecondLoginUser, string.IsNullOrEmpty(GobalData.communicationPwd) == true ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, screensendinfo.ScreenInfo.Obj.device_type == 9816 ? (int)Dw_Login_Flag.login_test_flag : (int)Dw_Login_Flag.login_normal_flag);
                    if (hand == IntPtr.Zero)
                    {
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, (screensendinfo.ScreenInfo.Obj.ip), GobalData.allcatalog.GetString("TCP connection control card failed!"), 0, null);
                        return false;
                    }

                    // Compares the stored seq_id and device type with the controller. A serial or
                    // device-type mismatch logs out and aborts, so settings never reach a
                    // different card.
                    ret = NetCommSecondGeneration.check_screen_info_dwhand(hand, screensendinfo.ScreenInfo.Obj.seq_id, (UInt16)screensendinfo.ScreenInfo.Obj.device_type);
                    if (ret == ((int)DWHand_CommunicationReturnCode.SecondGeneration_sn_error) || ret == ((int)DWHand_CommunicationReturnCode.SecondGeneration_device_type_error))
                    {
                        NetCommSecondGeneration.net_logout(hand);
                        msg = GobalData.allcatalog.GetString("The screen parameters are not consistent, please read the parameters back!!!");
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, (screensendinfo.ScreenInfo.Obj.ip), msg, 0, null);
                        return false;
                    }

                    // The controller gets the bounding size: the widest segment and the stacked
                    // height. For widths {128, 96} and heights {32, 32} it receives 128 x 64. Max
                    // on an empty width array throws, which the catch handles.
                    int maxWidth = foldInfo.arywidth.Max<int>();
                    int sumHeight = foldInfo.aryHeight.Sum();
                    // Passes the fold count, then each array with its length, so the native side
                    // can walk the segments.
                    ret = NetCommSecondGeneration.set_fold_screen_size_dwhand(hand, maxWidth, sumHeight, 1, foldInfo.nFoldCount,
                        foldInfo.aryHeight, foldInfo.aryHeight.Length, foldInfo.arywidth, foldInfo.arywidth.Length);

                    // On failure it logs out and reports at 0 percent, and succeeded stays false.
                    if (ret != 0)
                    {
                        succeeded = false;
                        stepMessage = GobalData.allcatalog.GetString("Set the screen parameters") + faile;
                        msg = stepMessage;
                        NetCommSecondGeneration.net_logout(hand);
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, (screensendinfo.ScreenInfo.Obj.ip), msg, 0, null);
                    }
                    else
                    {

                        // Cancels any custom on/off schedule, and only when that succeeds turns
                        // the screen on with 1. The return codes of the turn-on, brightness and
                        // prompt calls are not checked, so they do not affect the result.
                        ret = NetCommSecondGeneration.cancel_screen_cus_turnonoff_dwhand(hand);

                        if (ret == (int)DWHand_CommunicationReturnCode.SecondGeneration_success)
                        {
                            ret = NetCommSecondGeneration.set_screen_turnonoff_dwhand(hand, 1);
                        }

                        ret = NetCommSecondGeneration.set_screen_brightness_dwhand(hand, screensendinfo.ScreenInfo.Obj.light_manual);
                        // The prompt flag is "off" when IsNoProgramBlack is set and "on"
                        // otherwise.
                        ret = NetCommSecondGeneration.set_screen_prompt_flag_dwhand(hand, screensendinfo.ScreenInfo.IsNoProgramBlack ? "off" : "on");

                        int device_type = screensendinfo.ScreenInfo.Obj.device_type;
                        int temp_baud = -1;
                        int temp_receiver_type = -1;
                        // Finds the device-list entry for this device_type, which decides below
                        // whether a separate XSer size send is needed.
                        XmlElement device_item = DeviceListXmlTools.Get_device_list_device_from_device_type(GobalData.DeviceListXml, device_type, ref temp_baud, ref temp_receiver_type);

                        // A barcode longer than 12 characters with a "B" among characters 4 to 8
                        // (zero-based) switches the lookup to the HD_T801A1 entry. The length
                        // check keeps Substring(4, 5) in range.
                        if (!string.IsNullOrEmpty(screensendinfo.ScreenInfo.Obj.barcode)
                            && screensendinfo.ScreenInfo.Obj.barcode.Length > 12
                            && screensendinfo.ScreenInfo.Obj.barcode.Substring(4, 5).Contains("B"))
                        {
                            device_item = DeviceListXmlTools.Get_device_list_device_from_device_type(GobalData.DeviceListXml, (int)GobalData.InternalControlCardCodes.HD_T801A1, ref temp_baud, ref temp_receiver_type);
                        }

                        // When the entry's send-port count reads 0 (0 is also the fallback
                        // argument), the size is sent again through XSer_YQ using the screen's own
                        // w and h, and that call decides success. Otherwise the fold send alone
                        // counts as success.
                        if (GobalData.GetXMLNodeValue(device_item, ProgramInfoXmlString.YB_Soft_device_list_send_port_count, 0) == 0)
                        {
                            XSer_YQ.srt_Object srt_object = new XSer_YQ.srt_Object();
                            // srt_object is filled from the screen info before it is passed to
                            // SendScreenSize with the window handle.
                            GobalData.Refresh_Srt_Object(screensendinfo.ScreenInfo, ref srt_object, false, 0);
                            if (XSer_YQ.SendScreenSize(srt_object, (int)screensendinfo.Hwnd, 0, screensendinfo.ScreenInfo.Obj.w, screensendinfo.ScreenInfo.Obj.h) == 0)
                            {
                                succeeded = true;
                                stepMessage = GobalData.allcatalog.GetString("Set the screen parameters") + secceed;
                                msg = stepMessage;
                            }
                            else
                            {
                                succeeded = false;
                                stepMessage = GobalData.allcatalog.GetString("Set the screen parameters") + faile;
                                msg = stepMessage;
                            }
                        }
                        else
                        {
                            succeeded = true;
                            stepMessage = GobalData.allcatalog.GetString("Set the screen parameters") + secceed;
                            msg = stepMessage;
                        }

                        // A single logout covers both outcomes. The report uses 100 percent even
                        // when the XSer send failed; msg then carries the failure text.
                        NetCommSecondGeneration.net_logout(hand);
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, (screensendinfo.ScreenInfo.Obj.ip), msg, 100, null);
                    }

                }
                #endregion

            }
            catch (Exception ex)
            {
                // Any exception ends here: the message goes to ErrorMeg, the cmdUtils session for
                // timerid is logged out, the failure is reported at 0 percent and logged.
                succeeded = false;
                ErrorMeg = ex.Message;
                stepMessage = GobalData.allcatalog.GetString("Set the screen parameters") + faile;
                msg = stepMessage;
                GobalData.cmdUtils.OnTCPLogout(screensendinfo, timerid, ref r_data, true);
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, (screensendinfo.ScreenInfo.Obj.ip), msg, 0, null);
                logger.ErrorFormat("OnSendScreenParameters >ERROR {0:s}", ex.Message);
            }
            return succeeded;
        }

        /// <summary>
        /// Resets the screen size. On the second protocol it also clears every program on the card.
        /// Otherwise it goes through the boot, FPGA and restart sequence. Returns true when the
        /// sequence reaches its success report.
        /// </summary>
        public bool OnResetScreenParameters(BrireLix.ScreenSendInfo screensendinfo)
        {
            bool isok = false;
            // Is2621Boot chooses the final success or failure report at the end of the non-second
            // path. isresend controls whether the board list is searched again there.
            bool Is2621Boot = false;
            bool isresend = false;
            string msg = "";
            string tailMsg = "{0}\r\n";
            string stepMessage = "";
            string faile = GobalData.allcatalog.GetString(" failed!");
            string secceed = GobalData.allcatalog.GetString(" successed!");

            ScreenType srt_screen = screensendinfo.ScreenInfo.Obj;
            uint timerid = 0;
            LedshowCommand.return_type r_data = new LedshowCommand.return_type();
            try
            {
               
                stepMessage = GobalData.allcatalog.GetString("Establish communication with the controller");
                msg = string.Format(tailMsg, stepMessage + " ......");
                // specified_ip is passed by ref to each OnTCPAndLogin call in the non-second path.
                string specified_ip = "";
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, (screensendinfo.ScreenInfo.Obj.ip), GobalData.allcatalog.GetString("Connection card") + "...", 0, null);

                #region sync

                if (screensendinfo.ScreenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    #region get main ip port  
                    string ip = "";
                    int port = 0;
                    // This call passes ScreenInfo rather than ScreenInfo.Obj. The port out value
                    // again carries an error code on failure.
                    isok = FormPublicMethod.OnGetMainIPPort(screensendinfo.ScreenInfo, out ip, out port, false, false, false);
                    if (isok == false)
                    {
                        if (port == (int)DWHand_CommunicationReturnCode.SecondGeneration_mult_ctrsep_error)
                        {
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, (screensendinfo.ScreenInfo.Obj.ip), GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"), 0, null);
                            return false;
                        }
                        else
                        {
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, (screensendinfo.ScreenInfo.Obj.ip), " failed!", 0, null);
                            return false;
                        }
                    }

                    #endregion
                    byte[] barcodeBuffer = new byte[LCDW_MIN];
                    int ret = -1;

                    ret = NetCommSecondGeneration.get_barcode(Encoding.ASCII.GetBytes(ip), (UInt16)port, GobalData.AppSoftConfigInfo.SecondLoginUser, string.IsNullOrEmpty(GobalData.communicationPwd) == true ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, barcodeBuffer);

                    if (ret == ((int)DWHand_CommunicationReturnCode.S_GetcmdTimePwdErr))
                    {
                        screensendinfo.ScreenInfo.Obj.van_user = "pwd";
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, (screensendinfo.ScreenInfo.Obj.ip), GobalData.allcatalog.GetString("Password is error!"), 0, null);
                        return false;
                    }
                    else if (ret != 0)
                    {
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, (screensendinfo.ScreenInfo.Obj.ip), GobalData.allcatalog.GetString("Set the screen parameters") + faile, 0, null);
                        return false;
                    }

                    IntPtr hand = NetCommSecondGeneration.net_login(Encoding.ASCII.GetBytes(ip), (ushort)port, GobalData.AppSoftConfigInfo.SecondLoginUser, string.IsNullOrEmpty(GobalData.communicationPwd) == true ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, screensendinfo.ScreenInfo.Obj.device_type == 9816 ? (int)Dw_Login_Flag.login_test_flag : (int)Dw_Login_Flag.login_normal_flag);
                    if (hand == IntPtr.Zero)
                    {
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, (screensendinfo.ScreenInfo.Obj.ip), GobalData.allcatalog.GetString("TCP connection control card failed!"), 0, null);
                        return false;
                    }


                    ret = NetCommSecondGeneration.check_screen_info_dwhand(hand, screensendinfo.ScreenInfo.Obj.seq_id, (UInt16)screensendinfo.ScreenInfo.Obj.device_type);
                    // Unlike the fold send, only a device-type mismatch aborts here; a serial
                    // mismatch goes on.
                    if (ret == ((int)DWHand_CommunicationReturnCode.SecondGeneration_device_type_error))
                    {
                        NetCommSecondGeneration.net_logout(hand);
                        msg = GobalData.allcatalog.GetString("The screen parameters are not consistent, please read the parameters back!!!");
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, (screensendinfo.ScreenInfo.Obj.ip), msg, 0, null);
                        return false;
                    }

                    // The set_screen_size return value is overwritten by clear_all_program, so
                    // only the clear result is tested next. The size uses w, h and
                    // screen_rotation.
                    ret = NetCommSecondGeneration.set_screen_size_dwhand(hand, screensendinfo.ScreenInfo.Obj.w, screensendinfo.ScreenInfo.Obj.h, screensendinfo.ScreenInfo.Obj.screen_rotation);
                    ret = NetCommSecondGeneration.clear_all_program_dwhand(hand);

                    // The failure branch does not log out itself; the net_logout after the if/else
                    // covers both branches.
                    if (ret != 0)
                    {
                        isok = false;
                        stepMessage = GobalData.allcatalog.GetString("Set the screen parameters") + faile;
                        msg = stepMessage;
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, (screensendinfo.ScreenInfo.Obj.ip), msg, 0, null);
                    }
                    else
                    {
                        // Same turn-on sequence as the fold send: switch on only after the
                        // schedule cancel succeeds. Brightness comes from light_manual, and none
                        // of these results change isok.
                        ret = NetCommSecondGeneration.cancel_screen_cus_turnonoff_dwhand(hand);

                        if (ret == (int)DWHand_CommunicationReturnCode.SecondGeneration_success)
                        {
                            ret = NetCommSecondGeneration.set_screen_turnonoff_dwhand(hand, 1);
                        }
                        ret = NetCommSecondGeneration.set_screen_brightness_dwhand(hand, screensendinfo.ScreenInfo.Obj.light_manual);
                      
                        isok = true;
                        stepMessage = GobalData.allcatalog.GetString("Set the screen parameters") + secceed;
                        msg = stepMessage;
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, (screensendinfo.ScreenInfo.Obj.ip), msg, 100, null);
                    }
                    // The one logout for every outcome after a successful login on this path.
                    NetCommSecondGeneration.net_logout(hand);
                }
                #endregion
                else
                {
                    // Non-second path. Each cmdUtils call counts as successful only when it
                    // returns true and r_data.r_status is 0. Once logged in, early exits call
                    // OnTCPLogout or DestroyClient with timerid.
                    isok = GobalData.cmdUtils.OnTCPAndLogin(ref screensendinfo, ref timerid, ref r_data, true, ref specified_ip, false);
                    if (isok == false || r_data.r_status != 0)
                    {
                        msg = GobalData.allcatalog.GetString("TCP connection control card failed!");
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, (screensendinfo.ScreenInfo.Obj.ip), msg, 0, null);
                        return false;
                    }


                    ArrayList arr_return = new ArrayList();
                    int time_out = 0;
                    // The ping answer arrives as a LedNetPingInfo in arr_return[0]. Its reported
                    // width and height are read, but the size sent later comes from the screen
                    // object.
                    isok = GobalData.cmdUtils.OnSendPing(timerid, GobalData.DEFULT_TIMEOUT_SEC, ref r_data, ref arr_return, ref time_out);
                    if (isok == false || r_data.r_status != 0)
                    {
                        GobalData.cmdUtils.OnTCPLogout(screensendinfo, timerid, ref r_data, true);
                        msg = GobalData.allcatalog.GetString("Ping control card failed!");
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, (screensendinfo.ScreenInfo.Obj.ip), msg, 0, null);
                        return false;
                    }
                    LedNetPingInfo lpinfo = (LedNetPingInfo)arr_return[0];
                    string nFirmwareVersion = System.Text.Encoding.ASCII.GetString(lpinfo.FirmwareVersion);
                    int nControllerType = lpinfo.ControllerType;
                    int nScreenWidth = lpinfo.ScreenWidth;
                    int nScreenHeight = lpinfo.ScreenHeight;

                    // A controller type that differs from the stored device_type logs out and
                    // aborts before anything is written.
                    if ((screensendinfo.ScreenInfo.Obj.device_type != nControllerType))
                    {
                        GobalData.cmdUtils.OnTCPLogout(screensendinfo, timerid, ref r_data, true);
                        msg = GobalData.allcatalog.GetString("Controller model mismatch!");
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, (screensendinfo.ScreenInfo.Obj.ip), msg, 0, null);
                        return false;
                    }
                    // Reports 20 percent. msg still holds the connection text built earlier.
                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, (screensendinfo.ScreenInfo.Obj.ip), msg, 20, null);

                    // Changes the play status before the boot settings are sent; the flag pattern
                    // differs from the call used after the FPGA step.
                    isok = OnSetScreenPlayStatus(screensendinfo, timerid, true, false, true, false, true, false);
                    if (!isok)
                    {
                        // stepMessage still holds "Establish communication with the controller"
                        // here, so the failure text names that step.
                        msg = string.Format(tailMsg, stepMessage + faile);
                        GobalData.cmdUtils.OnTCPLogout(screensendinfo, timerid, ref r_data, true);
                        ErrorMeg = stepMessage + faile;
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, (screensendinfo.ScreenInfo.Obj.ip), msg, 0, null);
                        return isok;
                    }

                    stepMessage = GobalData.allcatalog.GetString("Set screen parameters");
                    msg = string.Format(tailMsg, stepMessage + " ......");

                    // The requested screen size comes from the stored screen object, not from the
                    // ping reply.
                    int nReturnScreenWidth = screensendinfo.ScreenInfo.Obj.w;
                    int nReturnScreenHeight = screensendinfo.ScreenInfo.Obj.h;
                    int fix_width, fix_height;
                    int device_query_timeout = -1;
                    int device_query_count = -1;

                    int device_type = screensendinfo.ScreenInfo.Obj.device_type;
                    // The first lookup reads m_device_list_xml; the HD_T801A1 fallback below reads
                    // GobalData.DeviceListXml instead.
                    XmlElement device_item = DeviceListXmlTools.Get_device_list_device_from_device_type(m_device_list_xml, device_type, ref device_query_timeout, ref device_query_count);

                    if (!string.IsNullOrEmpty(screensendinfo.ScreenInfo.Obj.barcode)
                        && screensendinfo.ScreenInfo.Obj.barcode.Length > 12
                        && screensendinfo.ScreenInfo.Obj.barcode.Substring(4, 5).Contains("B"))
                    {
                        device_item = DeviceListXmlTools.Get_device_list_device_from_device_type(GobalData.DeviceListXml, (int)GobalData.InternalControlCardCodes.HD_T801A1, ref device_query_timeout, ref device_query_count);
                    }

                    // SelectSingleNode returns null for a missing node, so an entry without this
                    // node throws and ends in the catch.
                    int bFixLcd = Convert.ToInt32(device_item.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_fix_lcd).InnerText);
                    // A fixed-LCD device takes its output size straight from the entry's lcd width
                    // and height.
                    if (bFixLcd == 1)
                    {
                        fix_width = Convert.ToInt32(device_item.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_lcd_width).InnerText);
                        fix_height = Convert.ToInt32(device_item.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_lcd_height).InnerText);
                    }
                    else
                    {
                        fix_width = 0;
                        fix_height = 0;

                        // Otherwise the output-rule state picks the output size. Rule 0 derives it
                        // from the screen size, rule 1 reads it from the output list, and any
                        // other value leaves it at 0 x 0.
                        int nLCDOutRuleState = Convert.ToInt32(device_item.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_output_rules_lcd).InnerText);

                        if (nLCDOutRuleState == 0)
                        {
                           
                            // Rounds the width up to a multiple of 32, then raises both sides to
                            // the LCDW_MIN and LCDH_MIN minimums. A width of 200 gives 200 % 32 =
                            // 8, so (6 + 1) * 32 = 224; a width of 256 is kept.
                            fix_width = nReturnScreenWidth;
                            if ((fix_width % 32) != 0)
                            {
                                fix_width = (fix_width / 32 + 1) * 32;
                            }
                            fix_height = nReturnScreenHeight;
                            if (fix_width < LCDW_MIN) fix_width = LCDW_MIN;
                            if (fix_height < LCDH_MIN) fix_height = LCDH_MIN;
                        }
                        else if (nLCDOutRuleState == 1)//Display output lcd resolution
                        {
                            // Under rule 1 the output is the size of the last entry. With no
                            // children it stays 0 x 0.
                            XmlNodeList attlist = device_item.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_output_rules_lcd).ChildNodes;
                            foreach (XmlNode xx in attlist)
                            {
                                XmlElement xmlel = (XmlElement)xx;
                                if (xmlel != null)
                                {
                                    {
                                        // Name and frame rate are read for each entry, but only
                                        // width and height feed the output size.
                                        string name = GobalData.GetXMLAttributeValue(xmlel, ProgramInfoXmlString.YB_Soft_device_list_output_name, "");
                                        int width = GobalData.GetXMLAttributeValue(xmlel, ProgramInfoXmlString.YB_Soft_device_list_output_width, 0);
                                        int height = GobalData.GetXMLAttributeValue(xmlel, ProgramInfoXmlString.YB_Soft_device_list_output_height, 0);
                                        int frameRate = GobalData.GetXMLAttributeValue(xmlel, ProgramInfoXmlString.YB_Soft_device_list_output_frameRate, 0);
                                        fix_width = width;
                                        fix_height = height;
                                    }
                                }
                            }
                        }
                    }

                   
                    // Reports 70 percent before the boot settings are sent.
                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, (screensendinfo.ScreenInfo.Obj.ip), msg, 70, null);

                    // Sends both the screen size and the derived output size, with the global NACK
                    // resend count and wait time.
                    isok = GobalData.cmdUtils.OnSetBoot(timerid, GobalData.DEFULT_TIMEOUT_SEC, ref r_data, nReturnScreenWidth, nReturnScreenHeight, fix_width, fix_height,
                        GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                    // On failure the session is logged out, ErrorMeg gets the step text plus the
                    // failed suffix, and the method returns false.
                    if (isok == false || r_data.r_status != 0)
                    {
                        msg = string.Format(tailMsg, stepMessage + faile);
                        GobalData.cmdUtils.OnTCPLogout(screensendinfo, timerid, ref r_data, true);
                        ErrorMeg = stepMessage + faile;
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, (screensendinfo.ScreenInfo.Obj.ip), msg, 0, null);
                        Is2621Boot = true;
                        return isok;
                    }

                    bool isupdate = true;
                    // A device whose entry marks receiver support with 1 runs the FPGA step with
                    // isupdate false; any other value passes true.
                    int bSupportReceiver = Convert.ToInt32(device_item.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_support_receiver).InnerText);//
                    if (bSupportReceiver == 1)
                    {
                        isupdate = false;
                    }
                    else
                    {
                        isupdate = true;
                    }

                    #region FPGA
                    // The FPGA step uses the UpdateAndConfig mode and a 4-second wait. Its failure
                    // path releases the client with DestroyClient rather than OnTCPLogout.
                    int index = (int)GobalData.FPGA_UpdateSync.UpdateAndConfig;
                    int wait_sec = 4;
                    isok = OnCommFPGAUpdateParaReset(screensendinfo, timerid, Convert.ToByte(index), wait_sec, isupdate);
                    if (isok == false)
                    {

                        msg = string.Format(tailMsg, stepMessage + faile);
                        LedshowCommand.LedNetServerLibAPI.DestroyClient(timerid);
                        ErrorMeg = stepMessage + faile;
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, (screensendinfo.ScreenInfo.Obj.ip), msg, 0, null);
                        Is2621Boot = true;
                        return isok;
                    }

                    #endregion FPGA
                    #region AppRestart
                    // When scan_yq is 1 the play status is set with every flag true instead of
                    // restarting the app. Otherwise the app is restarted.
                    if (screensendinfo.ScreenInfo.Obj.scan_yq == 1)
                    {
                        isok = OnSetScreenPlayStatus(screensendinfo, timerid, true, true, true, true, true, true);
                        if (!isok)
                        {
                            msg = string.Format(tailMsg, stepMessage + faile);
                            LedshowCommand.LedNetServerLibAPI.DestroyClient(timerid);
                            ErrorMeg = stepMessage + faile;
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, (screensendinfo.ScreenInfo.Obj.ip), msg, 0, null);
                            return isok;
                        }
                    }
                    else
                    {
                        #region 发送数据开启后台线程-切换精灵到运行模式
                        // Requests an app restart in the manner mode. r_data.r_cmd_pcs_stat then
                        // holds the number of seconds the restart needs.
                        isok = GobalData.cmdUtils.OnAppRestart(timerid, GobalData.DEFULT_TIMEOUT_SEC, ref r_data, (int)GobalData.RestartMode.manner, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                        if (isok == false || r_data.r_status != 0)
                        {
                            msg = string.Format(tailMsg, stepMessage + faile);
                            LedshowCommand.LedNetServerLibAPI.DestroyClient(timerid);
                            ErrorMeg = stepMessage + faile;
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, (screensendinfo.ScreenInfo.Obj.ip), msg, 0, null);
                            return false;
                        }
                        // Waits only when more than 1 second is reported. Serial, UDP or static-IP
                        // screens sleep that many seconds; WIFI sleeps 10 more. A report of 5
                        // gives 5 s, or 15 s on WIFI. A WIFI screen with a static address matches
                        // both tests and sleeps 20 s.
                        if (r_data.r_cmd_pcs_stat > 1)
                        {
                            if (screensendinfo.ScreenInfo.Obj.network_mode == (int)GobalData.NetCommMode.RS485 || screensendinfo.ScreenInfo.Obj.network_mode == (int)GobalData.NetCommMode.RS232 || screensendinfo.ScreenInfo.Obj.network_mode == (int)GobalData.NetCommMode.UDP || screensendinfo.ScreenInfo.Obj.ip_mode == (int)GobalData.Screen_IpMode.static_address)
                            {
                                msg = string.Format(GobalData.allcatalog.GetString("Restarting controller firmware (at least {0} seconds) ......"), r_data.r_cmd_pcs_stat);
                                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, (screensendinfo.ScreenInfo.Obj.ip), msg, 75, null);
                                System.Threading.Thread.Sleep(r_data.r_cmd_pcs_stat * 1000);
                            }
                            if (screensendinfo.ScreenInfo.Obj.network_mode == (int)GobalData.NetCommMode.WIFI)
                            {
                                msg = string.Format(GobalData.allcatalog.GetString("Restarting controller firmware (at least {0} seconds) ......"), r_data.r_cmd_pcs_stat + 10);
                                   fl(screensendinfo.ScreenInfo.Obj.unique_identifier, (screensendinfo.ScreenInfo.Obj.ip), msg, 75, null);
                                wait_sec = r_data.r_cmd_pcs_stat + 10;
                                System.Threading.Thread.Sleep(wait_sec * 1000);
                            }

                            // The restart command id is saved from r_data before the re-login
                            // overwrites r_data, so the status query can name that command.
                            uint controlid = r_data.r_timerid;
                            isok = GobalData.cmdUtils.OnTCPAndLogin(ref screensendinfo, ref timerid, ref r_data, true, ref specified_ip, false);
                            // After a successful re-login it queries the status of the restart
                            // command; a failed query logs out and returns false.
                            if (isok)
                            {
                                // A 4096-byte buffer receives the status text, with its length
                                // returned in iLen.
                                byte[] StrInfo = new byte[4096];
                                int iLen = 0;
                                isok = GobalData.cmdUtils.OnQueryCmdStatus(timerid, GobalData.DEFULT_TIMEOUT_SEC, ref r_data, controlid, StrInfo, ref iLen,
                                    GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                if (isok == false || r_data.r_status != 0)
                                {
                                    msg = string.Format(tailMsg, stepMessage + faile);
                                    ErrorMeg = stepMessage + faile;
                                    GobalData.cmdUtils.OnTCPLogout(screensendinfo, timerid, ref r_data, true);
                                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, (screensendinfo.ScreenInfo.Obj.ip), msg, 0, null);
                                    return isok;
                                }
                            }

                        }
                        #endregion
                    }
                    #endregion AppRestart
                    #region end of this page
                    if (isresend)
                    {
                        GobalData.cmdUtils.OnSearchClientModeAndBoardList(false);//重新发送
                    }
                    // Drops this screen's ip from DWHAND_PORT before the session is logged out.
                    GobalData.DWHAND_PORT.Remove(screensendinfo.ScreenInfo.Obj.ip);
                    GobalData.cmdUtils.OnTCPLogout(screensendinfo, timerid, ref r_data, true);
                    // Is2621Boot picks the failure report. Otherwise isok is forced to true and
                    // 100 percent is reported.
                    if (Is2621Boot)
                    {
                        stepMessage = GobalData.allcatalog.GetString("Set the screen parameters") + faile;
                        msg = stepMessage;
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, (screensendinfo.ScreenInfo.Obj.ip), msg, 0, null);

                    }
                    else
                    {
                        stepMessage = GobalData.allcatalog.GetString("Set the screen parameters") + secceed;
                        msg = stepMessage;
                        isok = true;
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, (screensendinfo.ScreenInfo.Obj.ip), msg, 100, null);
                    }
                    // A one-second pause after logout, before the method returns.
                    Thread.Sleep(1000);
                    #endregion
                }

            }
            catch (Exception ex)
            {
                // Same handling as the fold send: ErrorMeg, an OnTCPLogout call for timerid, a
                // 0-percent report and a log entry, then false is returned.
                isok = false;
                ErrorMeg = ex.Message;
                stepMessage = GobalData.allcatalog.GetString("Set the screen parameters") + faile;
                msg = stepMessage;
                GobalData.cmdUtils.OnTCPLogout(screensendinfo, timerid, ref r_data, true);
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, (screensendinfo.ScreenInfo.Obj.ip), msg, 0, null);
                logger.ErrorFormat("OnSendScreenParameters >ERROR {0:s}", ex.Message);
            }
            return isok;
        }

    }
    
}
