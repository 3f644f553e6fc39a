/*
 * Reads a controller's parameters back into screensendinfo.ScreenInfo.Obj, and compares a
 * controller-reported identifier with an expected string, over one of two protocol paths chosen by
 * potocol_version. For the second-generation protocol, OnParametersReadback resolves the main IP
 * and port and gates on get_barcode. It then logs in with net_login, reads one raw buffer and
 * rebuilds a ControllerInfo struct from it. It validates and copies that struct's fields, then
 * refreshes the controller type and calls ReadScreenSize. Otherwise it logs in through
 * GobalData.cmdUtils, queries named properties and a ScreenParameter record, and retries once on
 * one error code; several of its failure branches drop the IP's entry from GobalData.DWHAND_PORT.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UIA.Utils;
using log4net;
using LedshowYQ.BrireLix;
using YBObjectPreview;
using System.Xml;
using System.Runtime.InteropServices;
using LedshowCommand;
using System.Windows.Forms;
using Alrerel.Xml;
using Ledshow.Controller;

namespace LedshowYQ.Utils
{
    public partial class GroupSetupUtils : ITask
    {
        /// <summary>
        /// 读取参数
        /// </summary>
        /// <param name="screensendinfo"></param>
        /// <returns></returns>
        public bool OnParametersReadback(ref ScreenSendInfo screensendinfo, Int32 repCount = 1)
        {
            // status is overwritten by almost every step below, so the value returned at the end
            // is the outcome of the last step that set it, not an aggregate of all steps.
            bool status = false;
            // Every formatted message ends with CRLF, so messages shown one after another stay on
            // separate lines.
            string formatStr = "{0}\r\n";
            String errormsg = "";
            string cmdname = "Parameters read-back";
            // Both suffixes go through the localisation catalog, so message text follows the
            // active language rather than the English literals.
            string failedSuffix = GobalData.allcatalog.GetString(" failed!");
            string succeededSuffix = GobalData.allcatalog.GetString(" successed!");
            // cmdHand stays 0 on the second-generation path and until OnTCPLogin succeeds on the
            // other path; the catch block passes whatever value it holds to OnTCPLogout.
            uint cmdHand = 0;
            LedshowCommand.return_type returnType = new LedshowCommand.return_type();
            try
            {
                LedNetPropertyInfo propertyValInfo = new LedNetPropertyInfo();
                String loginMsg = "";
                cmdname = GobalData.allcatalog.GetString(cmdname);

                // The fl calls guarded by repCount >= 0 are skipped when a caller passes a
                // negative repCount. The default of 1 and the retry value of 0 both keep them
                // active.
                if (repCount >= 0)
                    this.fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Connection card") + "...", 0, null);

                if (screensendinfo.ScreenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    String ip = "";
                    Int32 port = 0;
                    // On failure the out port value chooses the message: -40 selects the
                    // multiple-controllers text and any other value the generic failure text; the
                    // method returns false either way.
                    status = FormPublicMethod.OnGetMainIPPort(screensendinfo.ScreenInfo, out ip, out port);
                    if (!status)
                    {
                        if (port == -40)
                            this.fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"), 0);
                        else
                            this.fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, cmdname + failedSuffix, 0);
                        return false;
                    }

                    // The buffer is sized by LCDW_MIN and filled by get_barcode.
                    byte[] pid = new byte[LCDW_MIN];
                    int opRet = -1;
                    // get_barcode runs before any login and serves as a gate. A non-empty
                    // GobalData.communicationPwd wins over the configured SecondLoginPwd; with
                    // communicationPwd "" or null, SecondLoginPwd is sent.
                    opRet = LeshowSecondCommand.NetCommSecondGeneration.get_barcode(System.Text.Encoding.ASCII.GetBytes(ip), (ushort)port, GobalData.AppSoftConfigInfo.SecondLoginUser, String.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, pid);
                    // Return code 22 is handled apart from other failures: van_user is set to
                    // "pwd" and the password message is reported instead of the generic failure.
                    if (opRet == 22)
                    {
                        screensendinfo.ScreenInfo.Obj.van_user = "pwd";
                        this.fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Password is error!"), 0);
                        return false;
                    }
                    else if (opRet != 0)
                    {
                        this.fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, String.Format(formatStr, cmdname + failedSuffix), 0);
                        return false;
                    }

                    // The raw read-back lands in this fixed buffer. Marshal.Copy below reads
                    // SizeOf(ControllerInfo) bytes from it, so the struct must not exceed this
                    // length or the copy throws and the catch block handles it.
                    byte[] readback = new byte[38912];
                    // The last argument is 2 when device_type equals 9816 and 0 for any other
                    // device type; an IntPtr.Zero handle means the login failed.
                    IntPtr cmdHand_1 = LeshowSecondCommand.NetCommSecondGeneration.net_login(System.Text.Encoding.ASCII.GetBytes(ip), (ushort)port, GobalData.AppSoftConfigInfo.SecondLoginUser, String.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, screensendinfo.ScreenInfo.Obj.device_type == 9816 ? 2 : 0);
                    if (cmdHand_1 == IntPtr.Zero)
                    {
                        this.fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, cmdname + failedSuffix, 0);
                        return false;
                    }


                    int opRet1 = LeshowSecondCommand.NetCommSecondGeneration.get_screen_parameters_dwhand(cmdHand_1, readback);
                    // The session is closed right after the read, before any parsing, so an
                    // exception while decoding the buffer cannot leave this handle open.
                    LeshowSecondCommand.NetCommSecondGeneration.net_logout(cmdHand_1);


                    if (opRet1 != 0)
                    {
                        errormsg = String.Format(formatStr, cmdname + failedSuffix);
                        status = false;
                    }
                    else
                    {
                        // PtrToStructure needs a pointer, so the first SizeOf(ControllerInfo)
                        // bytes of readback are staged in unmanaged memory, turned into the
                        // struct, and the memory is released straight away.
                        IntPtr iPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(ControllerInfo)));
                        Marshal.Copy(readback, 0, iPtr, Marshal.SizeOf(typeof(ControllerInfo)));
                        ControllerInfo cinfo = (ControllerInfo)Marshal.PtrToStructure(iPtr, typeof(ControllerInfo));
                        Marshal.FreeHGlobal(iPtr);

                        // Text fields arrive as UTF-16LE bytes; Split('\0')[0] keeps only the text
                        // before the first null, then the literal "&#x0;" text and one specific
                        // stray character are removed. Example: bytes 41 00 42 00 00 00 43 00
                        // decode to "AB\0C" and yield "AB".
                        string seqid = Encoding.Unicode.GetString(cinfo.pid).Split('\0')[0].Replace("&#x0;", "").Replace("쳌", "");
                        string barcode = Encoding.Unicode.GetString(cinfo.barcode).Split('\0')[0].Replace("&#x0;", "").Replace("쳌", "");
                        // The struct counts as plausible only if seqid is exactly 32 characters,
                        // and port and screen_type both fall within 0 to 65535; an empty seqid
                        // fails as well.
                        if (String.IsNullOrEmpty(seqid) || cinfo.port < 0 || cinfo.port > 65535 ||
                            cinfo.screen_type < 0 || cinfo.screen_type > 65535 ||
                            seqid.Length != 32)
                        {
                            errormsg = String.Format(formatStr, cmdname + failedSuffix);
                            status = false;
                        }
                        else
                        {
                            status = true;
                            errormsg = String.Format(formatStr, cmdname + succeededSuffix);
                        }

                        // A second gate on top of the previous one: even with a valid 32-character
                        // seqid, a screen_w or screen_h of 0 or less turns the result into
                        // failure, and nothing is copied into Obj.
                        if (!status || cinfo.screen_w <= 0 || cinfo.screen_h <= 0)
                        {
                            errormsg = String.Format(formatStr, cmdname + failedSuffix);
                            status = false;
                        }
                        else
                        {
                            // Only from here on is Obj changed; every failed check above leaves
                            // the screen object as it was before the call.
                            screensendinfo.ScreenInfo.Obj.seq_id = seqid;
                            screensendinfo.ScreenInfo.Obj.barcode = barcode;
                            screensendinfo.ScreenInfo.Obj.w = cinfo.screen_w;
                            screensendinfo.ScreenInfo.Obj.h = cinfo.screen_h;
                            screensendinfo.ScreenInfo.Obj.light_manual = cinfo.screen_brigtness;
                            screensendinfo.ScreenInfo.Obj.light_mode = cinfo.screen_brigtness_mode;
                            screensendinfo.ScreenInfo.Obj.volume = cinfo.screen_volume;
                            screensendinfo.ScreenInfo.Obj.ip_mode = cinfo.is_dhcp;
                            screensendinfo.ScreenInfo.Obj.auto_timing = cinfo.timezone_flag;
                            screensendinfo.ScreenInfo.Obj.screen_rotation = cinfo.screen_rotation;
                            screensendinfo.ScreenInfo.Obj.place = Encoding.Unicode.GetString(cinfo.controller_name).Split('\0')[0].Replace("&#x0;", "").Replace("쳌", "");
                            screensendinfo.ScreenInfo.Obj.mac = Encoding.Unicode.GetString(cinfo.mac).Split('\0')[0].Replace("&#x0;", "").Replace("쳌", "");
                            screensendinfo.ScreenInfo.Obj.subnetmask = Encoding.Unicode.GetString(cinfo.sub_mark).Split('\0')[0].Replace("&#x0;", "").Replace("쳌", "");
                            screensendinfo.ScreenInfo.Obj.gateway = Encoding.Unicode.GetString(cinfo.gateway).Split('\0')[0].Replace("&#x0;", "").Replace("쳌", "");
                            screensendinfo.ScreenInfo.Obj.ap_wifi_ip = Encoding.Unicode.GetString(cinfo.ap_wifi_ip).Split('\0')[0].Replace("&#x0;", "").Replace("쳌", "");
                            screensendinfo.ScreenInfo.Obj.timezone = Encoding.Unicode.GetString(cinfo.timezone).Split('\0')[0].Replace("&#x0;", "").Replace("쳌", "");
                            string device = Encoding.Unicode.GetString(cinfo.network_device).Split('\0')[0].Replace("&#x0;", "").Replace("쳌", "");
                            string mode = Encoding.Unicode.GetString(cinfo.network_mode).Split('\0')[0].Replace("&#x0;", "").Replace("쳌", "");
                            // The raw network_mode text is normalised here and converted to an int
                            // further down; the untouched device string decides wifi_connection
                            // instead.
                            mode = ClientModeInfo.ClientModeStrToStringSecond(mode);
                            // Matching ignores case, so "WIFI_AP" also counts. "wifi_ap" gives 2
                            // and fills an empty ap_wifi_ip with a fixed fallback address,
                            // "wifi_sta" gives 1 and "eth0" gives 0. Any other device string
                            // leaves wifi_connection as it was.
                            if (device.Equals("wifi_ap", StringComparison.CurrentCultureIgnoreCase))
                            {
                                if (String.IsNullOrEmpty(screensendinfo.ScreenInfo.Obj.ap_wifi_ip))
                                    screensendinfo.ScreenInfo.Obj.ap_wifi_ip = "192.168.22.1";
                                screensendinfo.ScreenInfo.Obj.wifi_connection = 2;
                            }
                            else if (device.Equals("wifi_sta", StringComparison.CurrentCultureIgnoreCase))
                            {
                                screensendinfo.ScreenInfo.Obj.wifi_connection = 1;
                            }
                            else if (device.Equals("eth0", StringComparison.CurrentCultureIgnoreCase))
                            {
                                screensendinfo.ScreenInfo.Obj.wifi_connection = 0;
                            }
                            screensendinfo.ScreenInfo.Obj.wifi_ip = Encoding.Unicode.GetString(cinfo.wifi_ip).Split('\0')[0].Replace("&#x0;", "").Replace("쳌", "");
                            screensendinfo.ScreenInfo.Obj.tcp_port = cinfo.port;
                            // The UDP port is not read from the struct; it is always set to this
                            // fixed value. potocol_version is rewritten to the second-generation
                            // value it already had.
                            screensendinfo.ScreenInfo.Obj.udp_port = 10000;
                            screensendinfo.ScreenInfo.Obj.potocol_version = (int)Protocol_G2.Protocol_Second;
                            screensendinfo.ScreenInfo.Obj.fold_type = cinfo.fold_type;
                            screensendinfo.ScreenInfo.Obj.tls_file_verify = cinfo.screen_file_verify_switch;

                            int mode1 = ClientModeInfo.ClientModeStringToIntSecond(mode);
                            // Only modes 2 and 4 touch these fields. Mode 2 gives web_flag 0 and
                            // network_mode 1; mode 4 gives web_flag 1 and network_mode 3. Both set
                            // tls_flag and tls_communication to 1, and any other mode leaves all
                            // four fields unchanged.
                            if (mode1 == 2 || mode1 == 4)
                            {
                                screensendinfo.ScreenInfo.Obj.web_flag = (mode1 == 2 ? 0 : 1);
                                screensendinfo.ScreenInfo.Obj.tls_flag = 1;
                                screensendinfo.ScreenInfo.Obj.tls_communication = 1;
                                screensendinfo.ScreenInfo.Obj.network_mode = (mode1 == 2 ? 1 : 3);
                            }

                            // Fold sizes are copied only when fold_type is 1. The list-like text
                            // loses its brackets and quotes, e.g. "['64','64']" becomes "64,64".
                            if (cinfo.fold_type == 1)
                            {
                                screensendinfo.ScreenInfo.Obj.fold_count = cinfo.fold_count;
                                string foldwidth = Encoding.Unicode.GetString(cinfo.fold_width).Split('\0')[0].Replace("&#x0;", "");
                                foldwidth = foldwidth.Replace("[", "").Replace("]", "").Replace("'", "");
                                screensendinfo.ScreenInfo.Obj.fold_width = foldwidth;
                                string foldheight = Encoding.Unicode.GetString(cinfo.fold_height).Split('\0')[0].Replace("&#x0;", "");
                                foldheight = foldheight.Replace("[", "").Replace("]", "").Replace("'", "");
                                screensendinfo.ScreenInfo.Obj.fold_height = foldheight;
                            }

                            bool refreshNew = false;
                            // The comparison uses the freshly read screen_type before it is
                            // written back, and refreshNew decides whether RefreshControllerType
                            // runs below.
                            if (screensendinfo.ScreenInfo.Obj.device_type != cinfo.screen_type)
                            {
                                refreshNew = true;
                            }
                            int srt_loc01 = -1;
                            int srt_loc02 = -1;
                            // A screen_type of 0 keeps the existing device_type, e.g. stored 5
                            // with a read value of 0 stays 5, while a read value of 7 replaces it.
                            screensendinfo.ScreenInfo.Obj.device_type = cinfo.screen_type == 0 ? screensendinfo.ScreenInfo.Obj.device_type : cinfo.screen_type;
                            // cType is the controller_type text from the XML entry for the device
                            // type. A value of -1 skips both blocks below, so status then keeps
                            // the result of the validation above. Non-numeric text makes
                            // Convert.ToInt32 throw into the catch block.
                            int cType = Convert.ToInt32(GobalData.xmlHelper.OnGetXmlForDeviceType(screensendinfo.ScreenInfo.Obj.device_type).SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_controller_type).InnerText);
                            if (refreshNew && cType != -1)
                            {
                                XmlElement srt_Doc;
                                // The device entry is chosen by barcode: a barcode longer than 12
                                // characters whose characters at indexes 4 to 8 contain "B"
                                // selects device type 11352, and any other barcode selects the
                                // current device_type.
                                if (!String.IsNullOrEmpty(screensendinfo.ScreenInfo.Obj.barcode) && screensendinfo.ScreenInfo.Obj.barcode.Length > 12 && screensendinfo.ScreenInfo.Obj.barcode.Substring(4, 5).Contains("B")) //B开头的国标简版控制卡过来的设备类型
                                    srt_Doc = DeviceListXmlTools.Get_device_list_device_from_device_type(GobalData.DeviceListXml, 11352, ref srt_loc01, ref srt_loc02);
                                else
                                    srt_Doc = DeviceListXmlTools.Get_device_list_device_from_device_type(GobalData.DeviceListXml, screensendinfo.ScreenInfo.Obj.device_type, ref srt_loc01, ref srt_loc02);
                                // Each GetXMLNodeValue call reads one setting from the chosen
                                // device entry. Together with the just-stored width, height and
                                // fold_type, these settings are passed to RefreshControllerType.
                                int Hardware_id = GobalData.GetXMLNodeValue(srt_Doc, ProgramInfoXmlString.YB_Soft_device_list_device_type, 3928);

                                int controller_type = GobalData.GetXMLNodeValue(srt_Doc, ProgramInfoXmlString.YB_Soft_device_list_controller_type, 2692);

                                int USB_Mode = GobalData.GetXMLNodeValue(srt_Doc, ProgramInfoXmlString.SO_bUSBMode, 0);

                                int CurScanM = GobalData.GetXMLNodeValue(srt_Doc, ProgramInfoXmlString.SO_DefScan_Mode, 1);

                                int ScanZ = GobalData.GetXMLNodeValue(srt_Doc, ProgramInfoXmlString.SO_DefScan, 16);

                                int CurConfigNum = GobalData.GetXMLNodeValue(srt_Doc, ProgramInfoXmlString.SO_DefConf_Num, 0);

                                XSer.XSer_YQ.RefreshControllerType(Hardware_id, controller_type, screensendinfo.ScreenInfo.Obj.w, screensendinfo.ScreenInfo.Obj.h, USB_Mode, screensendinfo.ScreenInfo.Obj.fold_type, CurScanM, ScanZ, CurConfigNum);
                            }

                            if (cType != -1)
                            {
                                XmlElement srt_Doc;
                                if (!String.IsNullOrEmpty(screensendinfo.ScreenInfo.Obj.barcode) && screensendinfo.ScreenInfo.Obj.barcode.Length > 12 && screensendinfo.ScreenInfo.Obj.barcode.Substring(4, 5).Contains("B")) //B开头的国标简版控制卡过来的设备类型
                                    srt_Doc = DeviceListXmlTools.Get_device_list_device_from_device_type(GobalData.DeviceListXml, 11352, ref srt_loc01, ref srt_loc02);
                                else
                                    srt_Doc = DeviceListXmlTools.Get_device_list_device_from_device_type(GobalData.DeviceListXml, screensendinfo.ScreenInfo.Obj.device_type, ref srt_loc01, ref srt_loc02);
                                // The srt_Object is filled from the already updated ScreenInfo, so
                                // ReadScreenSize sees the values copied above.
                                XSer.XSer_YQ.srt_Object obj = new XSer.XSer_YQ.srt_Object();
                                GobalData.Refresh_Srt_Object(screensendinfo.ScreenInfo, ref obj);
                                // The ReadScreenSize result replaces the earlier status: 0 is
                                // success, 13 gives the receiving-card message, and any other
                                // value is a generic failure.
                                int over = XSer.XSer_YQ.ReadScreenSize(obj, 0, 0);

                                if (over == 0)
                                {
                                    status = true;
                                    errormsg = String.Format(formatStr, cmdname + succeededSuffix);
                                }
                                else if (over == 13)
                                {
                                    errormsg = GobalData.allcatalog.GetString("Did not find the receiving card!") + cmdname + failedSuffix;
                                    errormsg = String.Format(errormsg);
                                    status = false;
                                }
                                else
                                {
                                    errormsg = String.Format(formatStr, cmdname + failedSuffix);
                                    status = false;
                                }
                            }
                        }
                    }


                }
                else
                {
                    // A zero handle means the login failed; loginMsg then carries the message
                    // reported to fl.
                    cmdHand = GobalData.cmdUtils.OnTCPLogin(screensendinfo, ref returnType, out loginMsg);
                    if (cmdHand == 0)
                    {
                        if (repCount >= 0)
                            this.fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, loginMsg, 0);
                        return false;
                    }

                    // A non-zero r_status from the login is treated as failure, even with a
                    // non-zero handle.
                    if (returnType.r_status != 0)
                    {
                        if (repCount >= 0)
                            this.fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, loginMsg, 0);

                        return false;
                    }



                    // The ScreenData check runs only when OtherInfoLen is 22. The value "0" stops
                    // the read-back with the "Please setting screen!" message, and a failed query
                    // drops the IP from DWHAND_PORT.
                    if (screensendinfo.OtherInfoLen == 22)
                    {
                        status = GobalData.cmdUtils.OnConfQueryProperty(cmdHand, GobalData.DEFULT_TIMEOUT_SEC, ref returnType, "ScreenData", out propertyValInfo, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                        if (status)
                        {
                            if (propertyValInfo.propertyVal.Equals("0"))
                            {
                                errormsg = GobalData.allcatalog.GetString("Please setting screen!");
                                if (repCount >= 0)
                                    this.fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, errormsg, 0);

                                return false;
                            }
                        }
                        else
                        {
                            GobalData.DWHAND_PORT.Remove(screensendinfo.ScreenInfo.Obj.ip);
                            errormsg = String.Format(formatStr, cmdname + failedSuffix);
                            this.fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, errormsg, 0);
                            return false;
                        }
                    }

                    // The two time-server queries are best effort. A failed query leaves the field
                    // unchanged and does not stop the read-back, because status is overwritten by
                    // the ScreenParameter call.
                    propertyValInfo = new LedNetPropertyInfo();
                    status = GobalData.cmdUtils.OnConfQueryProperty(cmdHand, GobalData.DEFULT_TIMEOUT_SEC, ref returnType, "TimeServEnable", out propertyValInfo, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                    if (status)
                    {
                        // Only the exact text "0" gives 0; any other value, such as "1" or "2",
                        // gives 1.
                        screensendinfo.ScreenInfo.Obj.auto_timing = (propertyValInfo.propertyVal.Equals("0") ? 0 : 1);
                    }
                    propertyValInfo = new LedNetPropertyInfo();
                    status = GobalData.cmdUtils.OnConfQueryProperty(cmdHand, GobalData.DEFULT_TIMEOUT_SEC, ref returnType, "TimeServTimezone", out propertyValInfo, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                    if (status)
                    {
                        screensendinfo.ScreenInfo.Obj.timezone = propertyValInfo.propertyVal;
                    }

                    ScreenParameter screenParameter = new ScreenParameter();
                    // This call uses DEFULT_BASE_TIMEOUT_SEC instead of DEFULT_TIMEOUT_SEC; both
                    // the call status and r_status must indicate success to continue.
                    status = GobalData.cmdUtils.OnParametersReadback(cmdHand, GobalData.DEFULT_BASE_TIMEOUT_SEC, ref returnType, out screenParameter, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                    if (!status || returnType.r_status != 0)
                    {

                        // The cached port entry is dropped and the session logged out before
                        // either the retry or the failure return, so the retry goes through
                        // OnTCPLogin again.
                        GobalData.DWHAND_PORT.Remove(screensendinfo.ScreenInfo.Obj.ip);
                        GobalData.cmdUtils.OnTCPLogout(screensendinfo, cmdHand, ref returnType, false);

                        if (returnType.r_error == 257 && repCount == 1)
                        {
                            // A failed read-back with r_error 257 gets exactly one retry: the
                            // first call runs with repCount 1 and the retry passes 0, so the retry
                            // cannot recurse again. The retry's result is returned as the result
                            // of this call.
                            return OnParametersReadback(ref screensendinfo, 0);
                        }
                        else
                        {
                            errormsg = String.Format(formatStr, cmdname + failedSuffix);
                            if (repCount >= 0)
                                this.fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, errormsg, 0);
                            return status;
                        }

                    }

                    // Width or height of 0 ends the read-back with a failure message, before any
                    // field of Obj is changed.
                    if (screenParameter.ScreenW == 0 || screenParameter.ScreenH == 0)
                    {
                        errormsg = String.Format(formatStr, cmdname + failedSuffix);
                        if (repCount >= 0)
                            this.fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, errormsg, 0);
                        return status;
                    }

                    // is_binding is set only on this path, and only after width and height have
                    // been checked.
                    screensendinfo.ScreenInfo.Obj.is_binding = 1;
                    screensendinfo.ScreenInfo.Obj.w = screenParameter.ScreenW;
                    screensendinfo.ScreenInfo.Obj.h = screenParameter.ScreenH;
                    bool refreshNew = false;
                    if (screensendinfo.ScreenInfo.Obj.device_type != screenParameter.ControllerType)
                    {
                        refreshNew = true;
                    }
                    // As on the other path, a ControllerType of 0 keeps the stored device_type,
                    // and refreshNew was decided before this write.
                    screensendinfo.ScreenInfo.Obj.device_type = screenParameter.ControllerType == 0 ? screensendinfo.ScreenInfo.Obj.device_type : screenParameter.ControllerType;
                    if (refreshNew)
                    {
                        int cType = Convert.ToInt32(GobalData.xmlHelper.OnGetXmlForDeviceType(screensendinfo.ScreenInfo.Obj.device_type).SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_controller_type).InnerText);
                        int srt_loc01 = -1;
                        int srt_loc02 = -1;
                        XmlElement srt_Doc;
                        if (!String.IsNullOrEmpty(screensendinfo.ScreenInfo.Obj.barcode) && screensendinfo.ScreenInfo.Obj.barcode.Length > 12 && screensendinfo.ScreenInfo.Obj.barcode.Substring(4, 5).Contains("B")) //B开头的国标简版控制卡过来的设备类型
                            srt_Doc = DeviceListXmlTools.Get_device_list_device_from_device_type(GobalData.DeviceListXml, 11352, ref srt_loc01, ref srt_loc02);
                        else
                            srt_Doc = DeviceListXmlTools.Get_device_list_device_from_device_type(GobalData.DeviceListXml, screensendinfo.ScreenInfo.Obj.device_type, ref srt_loc01, ref srt_loc02);
                        int Hardware_id = GobalData.GetXMLNodeValue(srt_Doc, ProgramInfoXmlString.YB_Soft_device_list_device_type, 3928);

                        int controller_type = GobalData.GetXMLNodeValue(srt_Doc, ProgramInfoXmlString.YB_Soft_device_list_controller_type, 2692);

                        int USB_Mode = GobalData.GetXMLNodeValue(srt_Doc, ProgramInfoXmlString.SO_bUSBMode, 0);

                        int CurScanM = GobalData.GetXMLNodeValue(srt_Doc, ProgramInfoXmlString.SO_DefScan_Mode, 1);

                        int ScanZ = GobalData.GetXMLNodeValue(srt_Doc, ProgramInfoXmlString.SO_DefScan, 16);

                        int CurConfigNum = GobalData.GetXMLNodeValue(srt_Doc, ProgramInfoXmlString.SO_DefConf_Num, 0);

                        XSer.XSer_YQ.RefreshControllerType(Hardware_id, controller_type, screensendinfo.ScreenInfo.Obj.w, screensendinfo.ScreenInfo.Obj.h, USB_Mode, screensendinfo.ScreenInfo.Obj.fold_type, CurScanM, ScanZ, CurConfigNum);
                    }

                    // The barcode is decoded with the system default code page, and the controller
                    // name below with UTF-8. Null characters are removed throughout rather than
                    // cut at the first one, e.g. "a\0b\0\0" becomes "ab".
                    string barcode = System.Text.Encoding.Default.GetString(screenParameter.BarcodeID);
                    barcode = barcode.Replace("\0", "");
                    barcode = barcode.Replace("&#x0;", "");
                    screensendinfo.ScreenInfo.Obj.barcode = barcode;
                    // The sequence id is built from the raw ControllerID bytes through
                    // UtiltsHelper.ToHexString, unlike the second-generation path, which takes
                    // decoded text and requires 32 characters.
                    screensendinfo.ScreenInfo.Obj.seq_id = UtiltsHelper.ToHexString(screenParameter.ControllerID);
                    screensendinfo.ScreenInfo.Obj.light_manual = screenParameter.Brightness;
                    screensendinfo.ScreenInfo.Obj.light_mode = screenParameter.BrightnessAdjMode;
                    screensendinfo.ScreenInfo.Obj.volume = screenParameter.Volume;
                    string place = Encoding.UTF8.GetString(screenParameter.ControllerName);
                    place = place.Replace("\0", "");
                    place = place.Replace("&#x0;", "");
                    screensendinfo.ScreenInfo.Obj.place = place;

                    errormsg = String.Format(formatStr, cmdname + succeededSuffix);
                }


                // One final message for both paths: fl gets 100 when status is true and 0
                // otherwise.
                if (repCount >= 0)
                {
                    if (status)
                        this.fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, errormsg, 100);
                    else
                        this.fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, errormsg, 0);
                }
            }

            catch (Exception ex)
            {
                // Any exception ends up here: the message gets the exception text, ErrorMeg keeps
                // it, the IP leaves DWHAND_PORT and OnTCPLogout is called with the handle held at
                // that moment.
                errormsg = String.Format(formatStr, cmdname + failedSuffix + ex.Message);
                status = false;
                ErrorMeg = ex.Message;
                GobalData.DWHAND_PORT.Remove(screensendinfo.ScreenInfo.Obj.ip);
                GobalData.cmdUtils.OnTCPLogout(screensendinfo, cmdHand, ref returnType, false);
                if (repCount >= 0)
                    this.fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, errormsg, 0);

                logger.ErrorFormat("OnParametersReadback >> ERROR>{0:s}", ex.Message);
            }




            return status;
        }

        /// <summary>
        /// 获取唯一ID
        /// </summary>
        /// <param name="screensendinfo"></param>
        /// <param name="barcode"></param>
        /// <returns></returns>
        public bool OnGetBarcode(ScreenSendInfo screensendinfo, String barcode)
        {
            // Unlike OnParametersReadback, this format adds no line break.
            String formatStr = "{0:s}";
            String errormsg = "";
            string cmdname = GobalData.allcatalog.GetString("Get Barcode");
            string failedSuffix = GobalData.allcatalog.GetString(" failed!");
            string succeededSuffix = GobalData.allcatalog.GetString(" successed!");
            try
            {
                LedNetPropertyInfo propertyValInfo = new LedNetPropertyInfo();
                var ret = false;
                // Both branches end with the controller's identifier in propertyVal, which is
                // compared with the expected barcode at the end.
                if (screensendinfo.ScreenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    String ip = "";
                    Int32 port = 0;
                    ret = FormPublicMethod.OnGetMainIPPort(screensendinfo.ScreenInfo, out ip, out port);
                    if (!ret)
                    {
                        if (port == -40)
                            this.fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"), 0);
                        else
                            this.fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, " failed!", 0);
                        return false;
                    }

                    byte[] pid = new byte[LCDW_MIN];
                    int opRet = -1;
                    opRet = LeshowSecondCommand.NetCommSecondGeneration.get_barcode(System.Text.Encoding.ASCII.GetBytes(ip), (ushort)port, GobalData.AppSoftConfigInfo.SecondLoginUser, String.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, pid);
                    // Code 22 is handled as in OnParametersReadback: van_user becomes "pwd" and
                    // the password message is reported.
                    if (opRet == 22)
                    {
                        screensendinfo.ScreenInfo.Obj.van_user = "pwd";
                        this.fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Password is error!"), 0);
                        return false;
                    }
                    else if (opRet != 0)
                    {
                        this.fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, String.Format(formatStr, cmdname + failedSuffix), 0);
                        return false;
                    }
                    // The UTF-16LE pid text is cut at its first null, without the extra character
                    // stripping used in OnParametersReadback.
                    propertyValInfo.propertyVal = Encoding.Unicode.GetString(pid).Split('\0')[0];
                }
                else
                {
                    uint cmdHand = 0;
                    LedshowCommand.return_type returnType = new LedshowCommand.return_type();
                    String op = "";
                    // Success is judged by the handle rather than by the returned flag: a non-zero
                    // cmdHand moves on to the BarcodeID query, and zero returns false.
                    ret = GobalData.cmdUtils.OnTCPAndLogin(ref screensendinfo, ref cmdHand, ref returnType, true, ref op, false);
                    if (cmdHand != 0)
                    {
                        ret = GobalData.cmdUtils.OnConfQueryProperty(cmdHand, GobalData.DEFULT_TIMEOUT_SEC, ref returnType, "BarcodeID", out propertyValInfo, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                        // The session is logged out straight after the single query, with the last
                        // argument set to true, unlike the false used in OnParametersReadback.
                        GobalData.cmdUtils.OnTCPLogout(screensendinfo, cmdHand, ref returnType, true);
                    }
                    else
                        return false;
                }

                // String != is an ordinal, case-sensitive comparison, so "abc" against "ABC"
                // returns false.
                if (propertyValInfo.propertyVal != barcode)
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                // Any exception gives false; the built message is not reported or logged.
                errormsg = String.Format(formatStr, cmdname + failedSuffix + ex.Message);
                return false;
            }
        }
    }
}
