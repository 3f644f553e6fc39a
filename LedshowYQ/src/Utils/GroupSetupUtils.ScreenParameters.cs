/*
 * Pushes one screen's stored settings to its LED controller and reports each step's outcome,
 * taking one of two paths chosen by potocol_version. The second-generation path resolves the main
 * address, checks the password with a barcode read, logs in, confirms the screen matches, and
 * sends install address, power, brightness, prompt and size settings. It then reads status back
 * and aligns the controller language before logging out. The first-generation path logs in over
 * TCP, pings to compare the controller type, sets the name and pauses playback. It then works out
 * the output resolution from the device list XML, sends boot and FPGA settings, and either resumes
 * playback or restarts the controller application, waiting and reconnecting when a restart time is
 * returned. Any exception is logged, stored in ErrorMeg and turned into a false result.
 */
using System;
using System.Collections;
using System.Text;
using System.Xml;
using System.Threading;
using Ledshow.Controller;

using LedshowYQ.BrireLix;
using LedshowCommand;
using LeshowSecondCommand;


namespace LedshowYQ.Utils
{
    /// <summary>
    /// 同步硬件 本地数据 HelperClass
    /// </summary>
    public partial class GroupSetupUtils : UIA.Utils.ITask
    {
        /// <summary>
        /// 单屏单独 发送区域界面参数
        /// </summary>
        public bool OnSendScreenParameters(LedshowYQ.BrireLix.ScreenSendInfo screensendinfo, int screenRotation)
        {
            // Holds the result for both branches; early returns give false or the failing step's
            // result directly, and the catch block forces false.
            bool bret = false;

            // Set only on the first-generation failure paths after OnSetBoot and the FPGA update;
            // near the end of that branch it selects the failed rather than the succeeded message.
            bool blocal_SND_PCS_NEW = false;
            bool blocal_SND_PCS_NEW_DW2 = false;
            string message = "";
            // Some failure messages are wrapped in this format and gain a trailing CRLF; success
            // messages are assigned bare.
            string messageFormat = "{0}\r\n";

            string strtitle = "";
            // Both suffixes are localized once here and appended to localized titles throughout,
            // e.g. "Set the screen parameters" + " successed!".
            string failedSuffix = GobalData.allcatalog.GetString(" failed!");
            string succeededSuffix = GobalData.allcatalog.GetString(" successed!");

            Alrerel.Xml.ScreenType screen_type_dw = screensendinfo.ScreenInfo.Obj;

            // First-generation connection handle; it stays 0 until OnTCPAndLogin fills it, so the
            // catch block passes 0 if the exception came earlier.
            uint hTcp = 0;
            // Each first-generation command fills return_; a nonzero r_status is treated as
            // failure even when the call itself returned true, and r_cmd_pcs_stat and r_timerid
            // drive the restart wait later.
            return_type return_;
            return_ = new return_type();
            try
            {
                //建立连接
                strtitle = GobalData.allcatalog.GetString("Establish communication with the controller");
                // Starts as the pending "......" form of the connection title; later steps replace
                // it with success or failure text.
                message = string.Format(messageFormat, strtitle + " ......");

                // Passed by ref to both first-generation logins.
                string pchMsgOutBuf = "";
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Connection card") + "...", 0, null);

                // Second-generation controllers use the NetCommSecondGeneration handle-based
                // calls; every other version falls through to the cmdUtils command path.
                if (screensendinfo.ScreenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    string emc_ip_addr_main = "";
                    int emc_port_main = 0;
                    // 二代协议
                    bret = FormPublicMethod.OnGetMainIPPort(screensendinfo.ScreenInfo, out emc_ip_addr_main, out emc_port_main, false, false, false);
                    if (bret == false)
                    {
                        if (emc_port_main == -40)
                        {
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"), 0, null);
                            return false;
                        }
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, " failed!", 0, null);
                        return false;
                    }

                    // The barcode read acts as the credential check: a result of 22 is reported as
                    // a wrong password, any other nonzero value as a generic failure. It uses
                    // communicationPwd when that is set and the configured SecondLoginPwd
                    // otherwise; the same choice is repeated for net_login.
                    byte[] barcode_read = new byte[128];
                    int iretbb = -1;
                    iretbb = NetCommSecondGeneration.get_barcode(Encoding.ASCII.GetBytes(emc_ip_addr_main), (UInt16)emc_port_main, GobalData.AppSoftConfigInfo.SecondLoginUser, String.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, barcode_read);
                    if (iretbb == 22)
                    {
                        // Writes "pwd" into van_user on the screen object before returning, so the
                        // caller's object keeps that marker after a password failure.
                        screensendinfo.ScreenInfo.Obj.van_user = "pwd";
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Password is error!"), 0, null);
                        return false;
                    }
                    else if (iretbb != 0)
                    {
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Set the screen parameters") + failedSuffix, 0, null);
                        return false;
                    }

                    // The returned handle is required by all later dwhand calls; IntPtr.Zero means
                    // the login failed. The last argument is 2 only for device_type 9816 and 0 for
                    // all others. Each path that does not throw logs this handle out exactly once.
                    IntPtr login_udp_v2 = LeshowSecondCommand.NetCommSecondGeneration.net_login(Encoding.ASCII.GetBytes(emc_ip_addr_main), (UInt16)emc_port_main, GobalData.AppSoftConfigInfo.SecondLoginUser, String.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, screensendinfo.ScreenInfo.Obj.device_type == 9816 ? 2 : 0);
                    if (login_udp_v2 == IntPtr.Zero)
                    {
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("TCP connection control card failed!"), 0, null);
                        return false;
                    }

                    // Compares the stored seq_id and device type with the controller; 100 or 101
                    // means they differ, so the session is closed and the user is asked to read
                    // parameters back.
                    int iret = LeshowSecondCommand.NetCommSecondGeneration.check_screen_info_dwhand(login_udp_v2, screensendinfo.ScreenInfo.Obj.seq_id, (UInt16)screensendinfo.ScreenInfo.Obj.device_type);
                    if (iret == 100 || iret == 101)
                    {
                        LeshowSecondCommand.NetCommSecondGeneration.net_logout(login_udp_v2);
                        message = GobalData.allcatalog.GetString("The screen parameters are not consistent, please read the parameters back!!!");
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 0, null);
                        return false;
                    }
                    // Round-trips place through UTF-8; a normal string comes back unchanged, while
                    // unpaired surrogates become U+FFFD. The install address call is keyed by
                    // barcode and seq_id, not by the login handle.
                    byte[] place_bt = System.Text.Encoding.UTF8.GetBytes(screensendinfo.ScreenInfo.Obj.place);
                    String str_place = System.Text.Encoding.UTF8.GetString(place_bt);
                    int iret1 = LeshowSecondCommand.NetCommSecondGeneration.set_screen_install_address(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, str_place);
                    // The settings are sent in a fixed order: IP flag 0, cancel the custom on/off
                    // schedule, and switch the screen on only if that cancel returned 0. Then
                    // brightness from light_manual, the prompt flag ("off" when IsNoProgramBlack),
                    // and size with the given rotation.
                    iret1 = LeshowSecondCommand.NetCommSecondGeneration.set_screen_ip_flag_dwhand(login_udp_v2, Convert.ToInt32(0));
                    iret1 = LeshowSecondCommand.NetCommSecondGeneration.cancel_screen_cus_turnonoff_dwhand(login_udp_v2);
                    if (iret1 == 0)
                    {
                        iret1 = LeshowSecondCommand.NetCommSecondGeneration.set_screen_turnonoff_dwhand(login_udp_v2, Convert.ToInt32(1));
                    }
                    iret1 = LeshowSecondCommand.NetCommSecondGeneration.set_screen_brightness_dwhand(login_udp_v2, screensendinfo.ScreenInfo.Obj.light_manual);
                    iret1 = LeshowSecondCommand.NetCommSecondGeneration.set_screen_prompt_flag_dwhand(login_udp_v2, screensendinfo.ScreenInfo.IsNoProgramBlack ? "off" : "on");
                    iret1 = LeshowSecondCommand.NetCommSecondGeneration.set_screen_size_dwhand(login_udp_v2, screensendinfo.ScreenInfo.Obj.w, screensendinfo.ScreenInfo.Obj.h, screenRotation);
                    // The return code of the size call decides between ending here with a failure
                    // and going on to the extra size send and the status read-back.
                    if (iret1 != 0)
                    {
                        // Logs out here because this branch does not reach the shared logout at
                        // the end of the else block.
                        LeshowSecondCommand.NetCommSecondGeneration.net_logout(login_udp_v2);
                        bret = false;
                        strtitle = GobalData.allcatalog.GetString("Set the screen parameters") + failedSuffix;
                        message = strtitle;
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 0, null);
                    }
                    else
                    {
                        int device_type = screensendinfo.ScreenInfo.Obj.device_type;
                        int sel_device_type = -1;
                        int device_type_id = -1;
                        // Looks up this device type's entry in the global device list XML; the two
                        // ref values receive the matching ids.
                        XmlElement send_screen_id = DeviceListXmlTools.Get_device_list_device_from_device_type(GobalData.DeviceListXml, device_type, ref sel_device_type, ref device_type_id);
                        // 2020-09-23 超级绿颤现象 特殊处理
                        string barcdoe_tm = screensendinfo.ScreenInfo.Obj.barcode;
                        // Barcodes longer than 12 characters whose five characters from index 4
                        // contain "B" use the HD_C10 entry instead. For example, "ABCD1B2345678X"
                        // gives "1B234", so the HD_C10 entry is used; the length check keeps
                        // Substring(4, 5) in range.
                        if (!string.IsNullOrEmpty(barcdoe_tm) && barcdoe_tm.Length > 12 && barcdoe_tm.Substring(4, 5).Contains("B"))
                        {
                            send_screen_id = DeviceListXmlTools.Get_device_list_device_from_device_type(GobalData.DeviceListXml, Convert.ToInt32(GobalData.ControllerType.HD_C10), ref sel_device_type, ref device_type_id);
                        }
                        // When the entry's send port count is 0 (also the default when the node is
                        // absent), the size is also sent through XSer.SendScreenSize with an
                        // srt_Object rebuilt from the screen info. Any other count counts as
                        // success without that call.
                        if (GobalData.GetXMLNodeValue(send_screen_id, ProgramInfoXmlString.YB_Soft_device_list_send_port_count, 0) == 0)
                        {
                            XSer.XSer_YQ.srt_Object srt_tm = new XSer.XSer_YQ.srt_Object();

                            GobalData.Refresh_Srt_Object(screensendinfo.ScreenInfo, ref srt_tm, false, 0);
                            int trt_tm = XSer.XSer_YQ.SendScreenSize(srt_tm, (Int32)screensendinfo.Hwnd, 0, screensendinfo.ScreenInfo.Obj.w, screensendinfo.ScreenInfo.Obj.h);
                            if (trt_tm == 0)
                            {
                                bret = true;
                                strtitle = GobalData.allcatalog.GetString("Set the screen parameters") + succeededSuffix;
                                message = strtitle;
                            }
                            else
                            {
                                bret = false;
                                strtitle = GobalData.allcatalog.GetString("Set the screen parameters") + failedSuffix;
                                message = strtitle;
                            }
                        }
                        else
                        {
                            bret = true;
                            strtitle = GobalData.allcatalog.GetString("Set the screen parameters") + succeededSuffix;
                            message = strtitle;
                        }
                        // Keeps the outcome of the size send so that a later successful status
                        // read cannot hide a failed size send.
                        bool size_sent = bret;
                        System.Threading.Thread.Sleep(1500);
                        // Output buffers for get_screen_status_dwhand; of these values only
                        // local_language_c is used afterwards.
                        byte[] ber_b = new byte[128];
                        byte[] ber_b0 = new byte[128];

                        byte[] barcode_c = new byte[1024 * 8];
                        byte[] local_address_c = new byte[128];
                        byte[] local_language_c = new byte[128];

                        int light_level_b = 0;
                        int brightness_type_b = 0;
                        int current_forecast_ab = 0;

                        int album_index_w = 0;
                        int brightness_value_w = 0;
                        int power_status_w = 0;

                        int album_class_w = 0;
                        int album_id_w = 0;
                        int video_volume_w = 0;


                        // The status read is retried once after 200 ms; success on either attempt
                        // sets bret true, and two failures set it false.
                        iret1 = LeshowSecondCommand.NetCommSecondGeneration.get_screen_status_dwhand(login_udp_v2, ref album_class_w, ref album_id_w, ref album_index_w, ref brightness_value_w, ref light_level_b, ref brightness_type_b, ref power_status_w, ref current_forecast_ab, ber_b, ber_b0, barcode_c, local_language_c, local_address_c);
                        if (iret1 != 0)
                        {
                            Thread.Sleep(200);
                            iret1 = LeshowSecondCommand.NetCommSecondGeneration.get_screen_status_dwhand(login_udp_v2, ref album_class_w, ref album_id_w, ref album_index_w, ref brightness_value_w, ref light_level_b, ref brightness_type_b, ref power_status_w, ref current_forecast_ab, ber_b, ber_b0, barcode_c, local_language_c, local_address_c);
                            if (iret1 != 0)
                            {
                                bret = false;
                                message = string.Format(messageFormat, GobalData.allcatalog.GetString("Set the screen parameters") + failedSuffix);
                            }
                            else
                            {
                                bret = true;
                                strtitle = GobalData.allcatalog.GetString("Set the screen parameters") + succeededSuffix;
                                message = strtitle;
                            }
                        }
                        else
                        {
                            bret = true;
                            strtitle = GobalData.allcatalog.GetString("Set the screen parameters") + succeededSuffix;
                            message = strtitle;

                        }
                        // A failed size send overrides the status read result.
                        if (!size_sent)
                        {
                            bret = false;
                            strtitle = GobalData.allcatalog.GetString("Set the screen parameters") + failedSuffix;
                            message = strtitle;
                        }
                        // Language is synced only when every step above succeeded.
                        if (bret == true)
                        {
                            string local_language = "";
                            // Maps the application language code to the controller's locale form,
                            // e.g. "zh-CHT" to "zh_TW"; any unlisted code falls back to "en_US".
                            switch (GobalData.CurrentLanguage)
                            {
                                case "zh-CHS":
                                    {
                                        local_language = "zh_CN";
                                        break;
                                    }
                                case "zh-CHT":
                                    {
                                        local_language = "zh_TW";
                                        break;
                                    }

                                case "en":
                                    {
                                        local_language = "en_US";
                                        break;
                                    }
                                case "ru":
                                    {
                                        local_language = "ru_RU";
                                        break;
                                    }
                                case "vi":
                                    {
                                        local_language = "vi_VN";
                                        break;
                                    }
                                default:
                                    {
                                        local_language = "en_US";
                                        break;
                                    }
                            }
                            // The controller's language buffer is decoded with Encoding.Default
                            // and stripped of NULs, e.g. "en_US" followed by zero bytes becomes
                            // "en_US". When it already matches, no set call is made and bret stays
                            // true.
                            string str_local_language = System.Text.Encoding.Default.GetString(local_language_c).Replace("\0", "");
                            if (!local_language.Equals(str_local_language))//控制卡中语言和上位机语言不同 则设置语言
                            {
                                iret1 = LeshowSecondCommand.NetCommSecondGeneration.set_screen_language_dwhand(login_udp_v2, local_language);
                                // A result of 0 or 17 counts as success.
                                if (iret1 != 0 && iret1 != 17)//UDP模式TCP发送无所谓
                                {
                                    bret = false;
                                    message = string.Format(messageFormat, GobalData.allcatalog.GetString("Set the screen parameters") + failedSuffix);
                                }
                                else
                                {
                                    bret = true;
                                    strtitle = GobalData.allcatalog.GetString("Set the screen parameters") + succeededSuffix;
                                    message = strtitle;
                                }
                            }
                        }
                        // Releases the session before the final report whatever bret holds.
                        NetCommSecondGeneration.net_logout(login_udp_v2);
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 100, null);
                    }
                }
                else
                {
                    // 协议一代
                    bret = GobalData.cmdUtils.OnTCPAndLogin(ref screensendinfo, ref hTcp, ref return_, true, ref pchMsgOutBuf, false);
                    if ((bret == false) || (return_.r_status != 0))
                    {
                        message = GobalData.allcatalog.GetString("TCP connection control card failed!");
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 0, null);
                        return false;
                    }

                    //查询PING
                    ArrayList list = new ArrayList();
                    int len = 0;
                    // The ping fills list with LedNetPingInfo entries and only the first is read;
                    // an empty list makes list[0] throw, which the catch block turns into a
                    // failure.
                    bret = GobalData.cmdUtils.OnSendPing(hTcp, GobalData.DEFULT_TIMEOUT_SEC, ref return_, ref list, ref len);
                    if ((bret == false) || (return_.r_status != 0))
                    {
                        GobalData.cmdUtils.OnTCPLogout(screensendinfo, hTcp, ref return_, true);
                        message = GobalData.allcatalog.GetString("Ping control card failed!");
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 0, null);
                        return false;
                    }

                    LedNetPingInfo pingInfo = (LedNetPingInfo)list[0];

                    string m_version = Encoding.ASCII.GetString(pingInfo.FirmwareVersion);
                    int dtype = pingInfo.ControllerType;
                    int w_fpga = pingInfo.ScreenWidth;
                    int h_fpga = pingInfo.ScreenHeight;

                    // Only the controller type from the ping is compared with the stored
                    // device_type; a mismatch closes the connection and stops.
                    if (screensendinfo.ScreenInfo.Obj.device_type != dtype)
                    {
                        GobalData.cmdUtils.OnTCPLogout(screensendinfo, hTcp, ref return_, true);
                        message = GobalData.allcatalog.GetString("Controller model mismatch!");
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 0, null);
                        return false;
                    }

                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 20, null);



                    //设置屏的名称
                    bret = GobalData.cmdUtils.OnSetProperty(hTcp, GobalData.DEFULT_TIMEOUT_SEC, ref return_, 0/*地址*/, "ControllerName"/*属性名称*/, screensendinfo.ScreenInfo.Obj.place /*属性值*/, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                    // OnSetProperty has just written place as ControllerName at address 0, using
                    // the global NACK resend count and wait time; on failure this path closes the
                    // handle with OnUDPLogout rather than OnTCPLogout.
                    if (bret == false)
                    {
                        message = string.Format(messageFormat, strtitle + failedSuffix);
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 0, null);

                        GobalData.cmdUtils.OnUDPLogout(hTcp);
                        return false;
                    }





                    //变更控制软件停止运行

                    bret = OnSetScreenPlayStatus(screensendinfo, hTcp, true, false, true, false, true, false);
                    // Playback status is changed before the boot and FPGA settings; the later
                    // resume call passes all six flags as true, while this one alternates true and
                    // false.
                    if (bret == false)
                    {
                        message = string.Format(messageFormat, strtitle + failedSuffix);
                        GobalData.cmdUtils.OnTCPLogout(screensendinfo, hTcp, ref return_, true);
                        ErrorMeg = strtitle + failedSuffix;
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 0, null);
                        return bret;
                    }

                    // From here on, failure messages read "Set screen parameters failed!".
                    strtitle = GobalData.allcatalog.GetString("Set screen parameters");
                    message = string.Format(messageFormat, strtitle + " ......");

                    // w and h are the configured screen size; w_out and h_out start equal to them
                    // and become the output resolution sent with OnSetBoot.
                    int w = screensendinfo.ScreenInfo.Obj.w;
                    int h = screensendinfo.ScreenInfo.Obj.h;
                    int w_out = w;
                    int h_out = h;

                    //输出实际宽高

                    int dev_id = -1;
                    int dev_type_id = -1;

                    // The device entry drives the output size rules and the receiver check; the
                    // same barcode override as the second-generation branch swaps in the HD_C10
                    // entry.
                    XmlElement device = DeviceListXmlTools.Get_device_list_device_from_device_type(m_device_list_xml, screensendinfo.ScreenInfo.Obj.device_type, ref dev_id, ref dev_type_id);
                    // 2020-09-23 超级绿颤现象 特殊处理
                    string barcdoe_tm = screensendinfo.ScreenInfo.Obj.barcode;
                    if (!string.IsNullOrEmpty(barcdoe_tm) && barcdoe_tm.Length > 12 && barcdoe_tm.Substring(4, 5).Contains("B"))
                    {
                        device = DeviceListXmlTools.Get_device_list_device_from_device_type(GobalData.DeviceListXml, Convert.ToInt32(GobalData.ControllerType.HD_C10), ref dev_id, ref dev_type_id);
                    }


                    // Each SelectSingleNode below expects its node to exist; a missing node throws
                    // NullReferenceException, which ends in the catch block. A fix_lcd value of 1
                    // takes the fixed LCD width and height from the entry.
                    int fix_lcd_enable = System.Convert.ToInt32(device.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_fix_lcd).InnerText);
                    if (fix_lcd_enable == 1)
                    {
                        w_out = System.Convert.ToInt32(device.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_lcd_width).InnerText);
                        h_out = System.Convert.ToInt32(device.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_lcd_height).InnerText);
                    }
                    else
                    {
                        // Any output rule other than 0 or 1 leaves the output size at 0 by 0.
                        h_out = 0;
                        w_out = 0;
                        int output_rules_lcd = System.Convert.ToInt32(device.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_output_rules_lcd).InnerText);
                        // Rule 0 rounds the width up to a multiple of 32 and enforces at least 128
                        // wide and 64 high. For example, 200 by 40 becomes 224 by 64, and 96 by 80
                        // becomes 128 by 80.
                        if (output_rules_lcd == 0)
                        {
                            w_out = w;
                            if (w_out % 32 != 0)
                            {
                                w_out = (w_out / 32 + 1) * 32;
                            }
                            h_out = h;

                            if (w_out < 128)
                            {
                                w_out = 128;
                            }
                            if (h_out < 64)
                            {
                                h_out = 64;
                            }
                        }
                        else if (output_rules_lcd == 1)
                        {
                            // Rule 1 walks every child of the output rules node, and each element
                            // overwrites w_out and h_out, so the last element's width and height
                            // are used; name and frame rate are read but not applied.
                            XmlNodeList output_list = device.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_output_rules_lcd).ChildNodes;
                            foreach (XmlNode node in output_list)
                            {
                                XmlElement output_e = (XmlElement)node;
                                if (output_e != null)
                                {
                                    string output_name = GobalData.GetXMLAttributeValue(output_e, ProgramInfoXmlString.YB_Soft_device_list_output_name, "");
                                    int output_width = GobalData.GetXMLAttributeValue(output_e, ProgramInfoXmlString.YB_Soft_device_list_output_width, 0);
                                    int output_height = GobalData.GetXMLAttributeValue(output_e, ProgramInfoXmlString.YB_Soft_device_list_output_height, 0);
                                    int output_frameRate = GobalData.GetXMLAttributeValue(output_e, ProgramInfoXmlString.YB_Soft_device_list_output_frameRate, 0);


                                    w_out = output_width;
                                    h_out = output_height;
                                }
                            }
                        }

                    }

                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 70, null);
                    // Sends both the configured size and the computed output size in one boot
                    // command.
                    bret = GobalData.cmdUtils.OnSetBoot(hTcp, GobalData.DEFULT_TIMEOUT_SEC, ref return_, w, h, w_out, h_out, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                    if ((bret == false) || (return_.r_status != 0))
                    {
                        message = string.Format(messageFormat, strtitle + failedSuffix);
                        GobalData.cmdUtils.OnTCPLogout(screensendinfo, hTcp, ref return_, true);
                        ErrorMeg = strtitle + failedSuffix;
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 0, null);
                        blocal_SND_PCS_NEW = true;
                        return bret;
                    }


                    bool is_Exe_SND_PCS = true;
                    // Devices whose entry marks receiver support get is_Exe_SND_PCS false; all
                    // others get true. The flag is passed to the FPGA update.
                    if (System.Convert.ToInt32(device.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_support_receiver).InnerText) == 1)
                    {
                        is_Exe_SND_PCS = false;
                    }
                    else
                    {
                        is_Exe_SND_PCS = true;
                    }

                    // The FPGA update runs in UpdateAndConfig mode with a timer value of 4; on
                    // failure this path destroys the client handle directly.
                    int srt_timer_elaps_t = 4;//第一次发送 修改区域参数时 定时发送 即将启用
                    bret = OnCommFPGAUpdateParaReset(screensendinfo, hTcp, System.Convert.ToByte((int)GobalData.FPGA_UpdateSync.UpdateAndConfig), srt_timer_elaps_t, is_Exe_SND_PCS);
                    if (bret == false)
                    {
                        message = string.Format(messageFormat, strtitle + failedSuffix);
                        LedNetServerLibAPI.DestroyClient(hTcp);
                        ErrorMeg = strtitle + failedSuffix;
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 0, null);
                        blocal_SND_PCS_NEW = true;
                        return bret;
                    }


                    // A scan_yq of 1 resumes playback in place; any other value restarts the
                    // controller application with OnAppRestart instead.
                    if (screensendinfo.ScreenInfo.Obj.scan_yq == 1)
                    {
                        //变更控制软件运行

                        bret = OnSetScreenPlayStatus(screensendinfo, hTcp, true, true, true, true, true, true);
                        if (bret == false)
                        {
                            message = string.Format(messageFormat, strtitle + failedSuffix);
                            LedNetServerLibAPI.DestroyClient(hTcp);
                            ErrorMeg = strtitle + failedSuffix;
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 0, null);

                            return bret;
                        }
                    }
                    else
                    {
                        //变更控制软件重新启动

                        bret = GobalData.cmdUtils.OnAppRestart(hTcp, GobalData.DEFULT_TIMEOUT_SEC, ref return_, 1, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                        if ((bret == false) || (return_.r_status != 0))
                        {
                            message = string.Format(messageFormat, strtitle + failedSuffix);
                            LedNetServerLibAPI.DestroyClient(hTcp);
                            ErrorMeg = strtitle + failedSuffix;
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 0, null);

                            return false;
                        }

                        // An r_cmd_pcs_stat above 1 is used as a wait in seconds. DHCP or
                        // USEFIRULE network modes, or a DHCP ip_mode, wait that many seconds;
                        // AUTO_IP waits 10 more. For example, a value of 8 with AUTO_IP shows "at
                        // least 18 seconds" and sleeps 18000 ms. If ip_mode is DHCP while
                        // network_mode is AUTO_IP, both sleeps run, 8 + 18 = 26 seconds in all.
                        if (return_.r_cmd_pcs_stat > 1)
                        {
                            //当ip模式为动态IP或者自动分配时才休眠
                            if (screensendinfo.ScreenInfo.Obj.network_mode == Convert.ToInt32(GobalData.NetWorkConfigMode.DHCP) || screensendinfo.ScreenInfo.Obj.network_mode == Convert.ToInt32(GobalData.NetWorkConfigMode.USEFIRULE_IP) || screensendinfo.ScreenInfo.Obj.network_mode == Convert.ToInt32(GobalData.NetWorkConfigMode.USEFIRULE_IP_2) || screensendinfo.ScreenInfo.Obj.ip_mode == Convert.ToInt32(GobalData.NetWorkConfigMode.DHCP))
                            {
                                message = string.Format(GobalData.allcatalog.GetString("Restarting controller firmware (at least {0} seconds) ......"), return_.r_cmd_pcs_stat);
                                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 75, null);

                                System.Threading.Thread.Sleep(return_.r_cmd_pcs_stat * 1000 );//给界面显示时间 睡眠默认重启时间   现在设置修改为动态IP必须重启10秒 非动态IP只要更改参数 就可以让控制卡启动自动重启程序
                            }

                            if (screensendinfo.ScreenInfo.Obj.network_mode == Convert.ToInt32(GobalData.NetWorkConfigMode.AUTO_IP))
                            {
                                message = string.Format(GobalData.allcatalog.GetString("Restarting controller firmware (at least {0} seconds) ......"), return_.r_cmd_pcs_stat + 10);
                                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 75, null);

                                int sleep_seconds = return_.r_cmd_pcs_stat + 10;

                                System.Threading.Thread.Sleep(sleep_seconds * 1000);//给界面显示时间 睡眠默认重启时间   现在设置修改为动态IP必须重启10秒 非动态IP只要更改参数 就可以让控制卡启动自动重启程序
                            }



                            // The timer id is copied before return_ is passed by ref into the
                            // login and query below.
                            uint order_id = return_.r_timerid;


                            // After the wait the code logs in again and, if that works, queries
                            // the status of the restart order into a 4096-byte buffer; a failed
                            // query closes the connection and stops.
                            bret = GobalData.cmdUtils.OnTCPAndLogin(ref screensendinfo, ref hTcp, ref return_, true, ref pchMsgOutBuf, false);
                            if (bret == true)
                            {
                                byte[] outBuff3 = new byte[4096];
                                int outCount3 = 0;
                                bret = GobalData.cmdUtils.OnQueryCmdStatus(hTcp, GobalData.DEFULT_TIMEOUT_SEC, ref return_, order_id, outBuff3, ref outCount3, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                if ((bret == false) || (return_.r_status != 0))
                                {
                                    message = string.Format(messageFormat, strtitle + failedSuffix);
                                    ErrorMeg = strtitle + failedSuffix;
                                    GobalData.cmdUtils.OnTCPLogout(screensendinfo, hTcp, ref return_, true);
                                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 0, null);

                                    return bret;
                                }
                            }
                        }
                    }

                    if (blocal_SND_PCS_NEW_DW2 == true)
                    {
                        GobalData.cmdUtils.OnSearchClientModeAndBoardList(false);
                    }


                    // Drops this screen's ip entry from GobalData.DWHAND_PORT before the final
                    // logout.
                    GobalData.DWHAND_PORT.Remove(screensendinfo.ScreenInfo.Obj.ip);
                    GobalData.cmdUtils.OnTCPLogout(screensendinfo, hTcp, ref return_, true);

                    // Chooses the final message from blocal_SND_PCS_NEW; the success path also
                    // sets bret true.
                    if (blocal_SND_PCS_NEW == true)
                    {
                        strtitle = GobalData.allcatalog.GetString("Set the screen parameters") + failedSuffix;
                        message = strtitle;
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 0, null);
                    }
                    else
                    {
                        strtitle = GobalData.allcatalog.GetString("Set the screen parameters") + succeededSuffix;
                        message = strtitle;
                        bret = true;
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 100, null);
                    }
                    // Pauses one second after the final report before leaving the first-generation
                    // branch.
                    System.Threading.Thread.Sleep(1000);
                }
            }
            catch (Exception error)
            {
                // Runs for either branch and always calls the first-generation logout with
                // whatever hTcp holds. The exception text goes to ErrorMeg and the error log,
                // while the user sees only the localized failure title.
                bret = false;
                ErrorMeg = error.Message;
                strtitle = GobalData.allcatalog.GetString("Set the screen parameters") + failedSuffix;
                message = strtitle;
                GobalData.cmdUtils.OnTCPLogout(screensendinfo, hTcp, ref return_, true);
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 0, null);
                logger.ErrorFormat("OnSendScreenParameters >ERROR {0:s}", error.Message);
            }

            // Returns false for every failure caught above; true only when the last step that set
            // bret succeeded.
            return bret;
        }
    }
}
