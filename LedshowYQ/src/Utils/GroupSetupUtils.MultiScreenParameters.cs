/*
 * Pushes screen parameters to one LED controller and reports whether every step went through,
 * taking one of two paths chosen by the screen's protocol version. The second-generation path
 * resolves the address, checks the password, logs in, confirms the stored screen info still
 * matches, sets the size, and then runs XSer_YQ sends 5, 9 and 10. The third-generation path logs
 * in through GobalData.cmdUtils, pings and checks the model, and stops playback with
 * OnSetScreenPlayStatus. It then sets the boot resolution taken from the device list, runs the
 * FPGA update and the same XSer_YQ sends, and finally resumes playback or restarts the application
 * and waits for it. OnSetScreenPlayStatus works on an already open handle, and it logs out by
 * itself when a command fails. Both methods write failure text into the shared ErrorMeg field, and
 * the main method writes ip, tcp_port and van_user back onto the screen object.
 */
using System;
using System.Collections;
using System.Xml;
using System.Resources;
using UIA.Utils;
using LedshowCommand;
using LeshowSecondCommand;
using LedshowYQ.BrireLix;
using Alrerel.Xml;
using XSer;
using log4net;
using Ledshow.Controller;


namespace LedshowYQ.Utils
{
    public partial class GroupSetupUtils : ITask
    {
        /// <summary>
        /// 发送多屏显示参数
        /// </summary>
        /// <param name="screensendinfo"></param>
        /// <returns></returns>
        public bool OnSendMutilScreenXserParameters(ScreenSendInfo screensendinfo)
        {
            // succeeded is overwritten by each step in turn. Paths that do not return early hand
            // its last value to the final return.
            bool succeeded = false;
            bool failed = false;
            bool flag3 = false;
            string msg = "";
            string FormatString = "{0}\r\n";
            string stepMessage = "";
            // Both suffixes are looked up through GobalData.allcatalog once and then appended to
            // step names. For example, "Set the screen parameters" plus failedSuffix forms the
            // failure text used throughout.
            string failedSuffix = GobalData.allcatalog.GetString(" failed!");
            string succeededSuffix = GobalData.allcatalog.GetString(" successed!");
            Alrerel.Xml.ScreenType screenTypeInfo = screensendinfo.ScreenInfo.Obj;
            // dwhandOld is the third-generation connection handle. OnTCPAndLogin fills it through
            // ref, and every later command and logout on that path receives it. It stays 0 until
            // the first login.
            uint dwhandOld = 0;
            // One return_type instance is shared by every command-layer call. Each call writes its
            // own r_status, r_cmd_pcs_stat or r_timerid into it, so a field must be read before
            // the next call reuses the object.
            return_type return_Type = new return_type();
            try
            {
                // stepMessage names the step in progress. Failure messages are built as
                // stepMessage plus failedSuffix, so it has to be set before any step whose failure
                // should be named.
                stepMessage = GobalData.allcatalog.GetString("Establish communication with the controller");

                // FormatString appends a CRLF, so msg becomes the step text, " ......", and a line
                // break.
                msg = string.Format(FormatString, (stepMessage + " ......"));
                string sendInfos = "";
                this.fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Connection card") + "...", 0, null);
                //如果是2.0的控制器
                if (screensendinfo.ScreenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    // ip and port start empty and zero and are filled only by OnGetMainIPPort.
                    // Every second-generation call below uses them rather than the screen object's
                    // stored ip.
                    string ip = "";
                    int port = 0;
                    // A false result ends the method right away. No handle exists yet, so nothing
                    // has to be closed.
                    succeeded = FormPublicMethod.OnGetMainIPPort(screensendinfo.ScreenInfo, out ip, out port, false, false, false);
                    if (!succeeded)
                    {
                        // The port value -40 signals that several controllers answered in
                        // direct-link mode. Only one screen is allowed on the LAN in that mode.
                        if (port == -40)
                        {
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"), 0, null);
                        }
                        else
                        {
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, " failed!", 0, null);
                        }
                        return false;
                    }
                    // get_barcode writes into this 128-byte buffer. The method only looks at its
                    // return code, which makes this call a credential check before the real login.
                    byte[] pbuf = new byte[128];
                    int ret = -1;

                    // When communicationPwd is empty, the configured second-generation password is
                    // used. The same choice is repeated for net_login below.
                    ret = LeshowSecondCommand.NetCommSecondGeneration.get_barcode(System.Text.Encoding.ASCII.GetBytes(ip), (ushort)port, GobalData.AppSoftConfigInfo.SecondLoginUser
                        , string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, pbuf);
                    // Return code 22 from get_barcode means the login password was rejected.
                    // van_user is set to "pwd" so that the caller can tell a password failure
                    // apart from other failures.
                    if (ret == 22)
                    {
                        screensendinfo.ScreenInfo.Obj.van_user = "pwd";
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Password is error!"), 0, null);
                        return false;
                    }
                    else if (ret != 0)
                    {
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Set the screen parameters") + failedSuffix, 0, null);
                        return false;
                    }
                    // The login uses the same user and password rule as get_barcode. The last
                    // argument is 2 when device_type equals 0x2658 and 0 for any other type.
                    IntPtr hand = LeshowSecondCommand.NetCommSecondGeneration.net_login(System.Text.Encoding.ASCII.GetBytes(ip), (ushort)port, GobalData.AppSoftConfigInfo.SecondLoginUser
                        , string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, screensendinfo.ScreenInfo.Obj.device_type == 0x2658 ? 2:0);
                    // A zero handle means the login failed. Nothing was opened, so the method
                    // returns without a logout.
                    if (hand == IntPtr.Zero)
                    {
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("TCP connection control card failed!"), 0, null);
                        return false;
                    }
                    // The controller compares the stored seq_id and device_type. Only results 100
                    // and 101 stop the send, and any other value, nonzero ones included, lets it
                    // continue.
                    int temp = LeshowSecondCommand.NetCommSecondGeneration.check_screen_info_dwhand(hand, screensendinfo.ScreenInfo.Obj.seq_id, (ushort)screensendinfo.ScreenInfo.Obj.device_type);
                    // Codes 100 and 101 mean the stored screen info no longer matches the
                    // controller. The user must read the parameters back before sending.
                    if (temp == 100 || temp == 101)
                    {
                        // The handle is released before returning so the controller connection is
                        // not left open.
                        LeshowSecondCommand.NetCommSecondGeneration.net_logout(hand);
                        msg = GobalData.allcatalog.GetString("The screen parameters are not consistent, please read the parameters back!!!");
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, msg, 0, null);
                        return false;
                    }
                    // Width, height and rotation go to the controller on the logged-in handle. A
                    // nonzero ret is treated as failure.
                    ret = LeshowSecondCommand.NetCommSecondGeneration.set_screen_size_dwhand(hand, screensendinfo.ScreenInfo.Obj.w, screensendinfo.ScreenInfo.Obj.h, screensendinfo.ScreenInfo.Obj.screen_rotation);
                    // This failure branch does not return. Control leaves the protocol branch and
                    // reaches the final return with succeeded false.
                    if(ret != 0)
                    {
                        LeshowSecondCommand.NetCommSecondGeneration.net_logout(hand);
                        succeeded = false;
                        stepMessage = GobalData.allcatalog.GetString("Set the screen parameters") + failedSuffix;
                        msg = stepMessage;
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, msg, 0, null);
                    }
                    else
                    {
                        // The resolved IP and port are written back to the screen object only
                        // after the size command succeeds. Later sends reuse them.
                        screensendinfo.ScreenInfo.Obj.ip = ip;
                        screensendinfo.ScreenInfo.Obj.tcp_port = port;

                        #region 配置下发模式
                        // fixID selects the device entry in GobalData.DeviceListXml. localIndex
                        // and fixIndex are ref outputs of the lookup that this method does not
                        // read.
                        int fixID = screensendinfo.ScreenInfo.Obj.device_type;
                        int localIndex = -1;
                        int fixIndex = -1;
                        var fixNode = DeviceListXmlTools.Get_device_list_device_from_device_type(GobalData.DeviceListXml, fixID, ref localIndex, ref fixIndex);
                        // Requiring more than 12 characters keeps Substring(4, 5) in range. A
                        // shorter or empty barcode keeps the node looked up by device_type.
                        if (!string.IsNullOrEmpty(screensendinfo.ScreenInfo.Obj.barcode) && screensendinfo.ScreenInfo.Obj.barcode.Length > 12)
                        {
                            //boot2.0
                            //B：表示启用boot2.0机制
                            if (screensendinfo.ScreenInfo.Obj.barcode.Substring(4, 5).Contains("B"))
                            {
                                // localIndex and fixIndex are overwritten by this second lookup.
                                fixNode = DeviceListXmlTools.Get_device_list_device_from_device_type(GobalData.DeviceListXml, 11352, ref localIndex, ref fixIndex);
                            }
                        }

                        // Refresh_Srt_Object fills a fresh srt_Object from ScreenInfo. This path
                        // passes 0 as its last argument, where the third-generation path passes
                        // dwhandOld.
                        XSer_YQ.srt_Object stobj = new XSer_YQ.srt_Object();
                        GobalData.Refresh_Srt_Object(screensendinfo.ScreenInfo, ref stobj, true, 0);
                        // A send_port_count of 0 in the device list means this model accepts only
                        // the screen size. Otherwise the full screen info is sent with command 5.
                        if (GobalData.GetXMLNodeValue(fixNode, ProgramInfoXmlString.YB_Soft_device_list_send_port_count, 0) == 0)
                        {
                            //只下屏大小
                            if (XSer_YQ.SendScreenSize(stobj, (int)screensendinfo.Hwnd, 0, screensendinfo.ScreenInfo.Obj.w, screensendinfo.ScreenInfo.Obj.h) == 0)
                            {
                                // A return value of 0 from SendScreenSize counts as success, and
                                // any other value as failure.
                                succeeded = true;
                                stepMessage = GobalData.allcatalog.GetString("Set the screen parameters") + succeededSuffix;
                                msg = stepMessage;
                            }
                            else
                            {
                                succeeded = false;
                                stepMessage = GobalData.allcatalog.GetString("Set the screen parameters") + failedSuffix;
                                msg = stepMessage;
                            }
                        }
                        else
                        {
                            // Models whose send_port_count is nonzero get send 5 with the full
                            // info, and a result of 0 counts as success.
                            if (XSer_YQ.SendScreenInfo(stobj, (int)screensendinfo.Hwnd, 0, 5, IntPtr.Zero) == 0)
                            {
                                succeeded = true;
                                stepMessage = GobalData.allcatalog.GetString("Set the screen parameters") + succeededSuffix;
                                msg = stepMessage;
                            }
                            else
                            {
                                succeeded = false;
                                stepMessage = GobalData.allcatalog.GetString("Set the screen parameters") + failedSuffix;
                                msg = stepMessage;
                            }
                        }
                        #endregion
                        // The screen count (9) and then the port count (10) are sent only if the
                        // previous step succeeded. Each send uses a freshly refreshed srt_Object.
                        if (succeeded)
                        {
                            #region 获取总屏数并发送(查看是否有设置配置中的屏数)
                            // Each of the sends 9 and 10 gets its own refreshed srt_Object instead
                            // of reusing stobj.
                            XSer_YQ.srt_Object stobj_ScreenCount = new XSer_YQ.srt_Object();
                            GobalData.Refresh_Srt_Object(screensendinfo.ScreenInfo, ref stobj_ScreenCount, true, 0);
                            // If send 9 fails, send 10 is skipped. Either failure leaves succeeded
                            // false and msg holding the failure text reported after the logout.
                            if (XSer_YQ.SendScreenInfo(stobj_ScreenCount, (int)screensendinfo.Hwnd, 0, 9, IntPtr.Zero) == 0)
                            {
                                #region 端口数配置
                                XSer_YQ.srt_Object stobj_PortCount = new XSer_YQ.srt_Object();
                                GobalData.Refresh_Srt_Object(screensendinfo.ScreenInfo, ref stobj_PortCount, true, 0);
                                // Only when send 10 also returns 0 does succeeded stay true for
                                // the second-generation result.
                                if (XSer_YQ.SendScreenInfo(stobj_PortCount, (int)screensendinfo.Hwnd, 0, 10, IntPtr.Zero) == 0)
                                {
                                    succeeded = true;
                                    stepMessage = GobalData.allcatalog.GetString("Set the screen parameters") + succeededSuffix;
                                    msg = stepMessage;
                                }
                                else
                                {
                                    succeeded = false;
                                    stepMessage = GobalData.allcatalog.GetString("Set the screen parameters") + failedSuffix;
                                    msg = stepMessage;
                                }
                                #endregion
                            }
                            else
                            {
                                succeeded = false;
                                stepMessage = GobalData.allcatalog.GetString("Set the screen parameters") + failedSuffix;
                                msg = stepMessage;
                            }
                            #endregion
                        }
                        // The second-generation handle is logged out on both the success path and
                        // the size-failure path. Progress 100 reports the final msg either way.
                        int ret2 = LeshowSecondCommand.NetCommSecondGeneration.net_logout(hand);
                        // Because msg was last set by whichever send ran most recently, this
                        // report carries the outcome of the final step reached.
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, msg, 100, null);
                    }
                }
                //如果是3.0控制器
                else
                {
                    // Third-generation controllers use the shared command layer. A nonzero
                    // r_status counts as a failure even when the call returns true.
                    succeeded = GobalData.cmdUtils.OnTCPAndLogin(ref screensendinfo, ref dwhandOld, ref return_Type, true, ref sendInfos, false);
                    // Either a false return or a nonzero r_status means no usable connection. No
                    // logout is attempted here.
                    if (!succeeded || return_Type.r_status != 0)
                    {
                        msg = GobalData.allcatalog.GetString("TCP connection control card failed!");
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, msg, 0, null);
                        return false;
                    }

                    // OnSendPing fills pingCtlList with LedNetPingInfo entries and sets
                    // onLineSize. Only the list is used afterwards.
                    ArrayList pingCtlList = new ArrayList();
                    int onLineSize = 0;
                    succeeded = GobalData.cmdUtils.OnSendPing(dwhandOld, GobalData.DEFULT_TIMEOUT_SEC, ref return_Type, ref pingCtlList, ref onLineSize);

                    // From here on a handle exists, so each early failure logs out before
                    // returning.
                    if (!succeeded || return_Type.r_status != 0)
                    {
                        GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhandOld, ref return_Type, true);
                        msg = GobalData.allcatalog.GetString("Ping control card failed!");
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, msg, 0, null);
                        return false;
                    }

                    // Only the first ping entry is used. An empty list throws here, and the
                    // exception is handled by the catch block below.
                    LedNetPingInfo ledNetPingInfo = (LedNetPingInfo)pingCtlList[0];
                    // ControllerType is the model the controller reports about itself, and the
                    // check below compares it with the stored device_type.
                    int tempType = ledNetPingInfo.ControllerType;
                    // The model reported by the ping must equal the configured device_type.
                    // Otherwise the parameters would be written to a different controller model,
                    // so the method logs out and stops.
                    if (!(screensendinfo.ScreenInfo.Obj.device_type == tempType))
                    {
                        GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhandOld, ref return_Type, true);
                        msg = GobalData.allcatalog.GetString("Controller model mismatch!");
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, msg, 0, null);
                        return false;
                    }

                    // msg still holds the "Establish communication with the controller ......"
                    // text built before the branch when fl is called here with 20.
                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, msg, 20, null);

                    // Scheduled tasks, bulletins and programs are stopped before the boot
                    // parameters change. OnSetScreenPlayStatus logs out by itself on failure.
                    succeeded = OnSetScreenPlayStatus(screensendinfo, dwhandOld, true, false, true, false, true, false);
                    // The call passes true, false for each of tasks, bulletins and programs, so
                    // all three are stopped.
                    if (!succeeded)
                    {
                        // stepMessage has not changed since the connection step, so this failure
                        // text reads "Establish communication with the controller" plus
                        // failedSuffix.
                        msg = string.Format(FormatString, (stepMessage + failedSuffix));
                        GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhandOld, ref return_Type, true);
                        // ErrorMeg is a member of the class, not a local. It keeps the last
                        // failure text for code outside this method to read.
                        ErrorMeg = stepMessage + failedSuffix;
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, msg, 0, null);
                        return succeeded;
                    }
                    // From this point, failures are named with "Set screen parameters", which is a
                    // different catalog key from the "Set the screen parameters" used in the
                    // result messages.
                    stepMessage = GobalData.allcatalog.GetString("Set screen parameters");
                    msg = string.Format(FormatString, (stepMessage + " ......"));
                    // dx and dy are the logical screen size. They are passed unchanged to
                    // OnSetBoot and are also the inputs of the resolution rule 0.
                    int dx = screensendinfo.ScreenInfo.Obj.w;
                    int dy = screensendinfo.ScreenInfo.Obj.h;

                    #region 发送屏参数
                    int os_lcdw, os_lcdh;
                    int localIndex = -1;
                    int fixIndex = -1;
                    // This lookup reads this.m_device_list_xml, while the boot2.0 override just
                    // below reads GobalData.DeviceListXml.
                    var fixNode = DeviceListXmlTools.Get_device_list_device_from_device_type(this.m_device_list_xml, screensendinfo.ScreenInfo.Obj.device_type, ref localIndex, ref fixIndex);
                    if (!string.IsNullOrEmpty(screensendinfo.ScreenInfo.Obj.barcode) && screensendinfo.ScreenInfo.Obj.barcode.Length > 12)
                    {
                        //boot2.0
                        //B：表示启用boot2.0机制
                        if (screensendinfo.ScreenInfo.Obj.barcode.Substring(4, 5).Contains("B"))
                        {
                            fixNode = DeviceListXmlTools.Get_device_list_device_from_device_type(GobalData.DeviceListXml, 11352, ref localIndex, ref fixIndex);
                        }
                    }

                    // When fix_lcd is 1, the boot resolution comes straight from the device list.
                    // Otherwise it depends on the output rule.
                    int fix_lcd = Convert.ToInt32(fixNode.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_fix_lcd).InnerText);
                    // If fixNode or its fix_lcd child is missing, or the text is not an integer,
                    // the conversion above throws and the catch block reports the failure.
                    if (fix_lcd == 1)
                    {
                        // The fixed width and height are used exactly as listed, with no rounding
                        // or minimum clamp.
                        os_lcdw = Convert.ToInt32(fixNode.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_lcd_width).InnerText);
                        os_lcdh = Convert.ToInt32(fixNode.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_lcd_height).InnerText);
                    }
                    else
                    {
                        // Both values start at 0. If the output rule is neither 0 nor 1, they stay
                        // 0 and OnSetBoot receives 0 by 0.
                        os_lcdh = 0;
                        os_lcdw = 0;
                        int os_lcdr = Convert.ToInt32(fixNode.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_output_rules_lcd).InnerText);
                        // Rule 0 derives the boot resolution from the screen size, rounded and
                        // clamped to LCDW_MIN and LCDH_MIN.
                        if (os_lcdr == 0)
                        {
                            // Only the width is rounded to a multiple of 32 before the minimums
                            // are applied.
                            os_lcdw = dx;
                            if (os_lcdw % 32 != 0)
                            {
                                // Width is rounded up to the next multiple of 32. For example, 100
                                // becomes (100/32 + 1) * 32 = 128, while 96 stays 96. The minimum
                                // clamps below are applied after this rounding.
                                os_lcdw = (os_lcdw / 32 + 1) * 32;
                            }
                            // The height is taken from dy as is, and only the LCDH_MIN clamp can
                            // raise it.
                            os_lcdh = dy;
                            if (os_lcdw < LCDW_MIN)
                            {
                                os_lcdw = LCDW_MIN;
                            }
                            if (os_lcdh < LCDH_MIN)
                            {
                                os_lcdh = LCDH_MIN;
                            }
                        }
                        else if (os_lcdr == 1)
                        {
                            // Each child element overwrites os_lcdw and os_lcdh, so the last
                            // output entry decides the resolution. An empty list leaves both at 0.
                            XmlNodeList nodes_outrule = fixNode.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_output_rules_lcd).ChildNodes;
                            foreach (XmlNode node_render in nodes_outrule)
                            {
                                XmlElement ele_outrule = (XmlElement)node_render;
                                if (null != ele_outrule)
                                {
                                    string outputname = GobalData.GetXMLAttributeValue(ele_outrule, ProgramInfoXmlString.YB_Soft_device_list_output_name, "");
                                    // A missing width or height attribute falls back to 0, and
                                    // that 0 then becomes the boot size.
                                    int screen_width = GobalData.GetXMLAttributeValue(ele_outrule, ProgramInfoXmlString.YB_Soft_device_list_output_width, 0);
                                    int screen_height = GobalData.GetXMLAttributeValue(ele_outrule, ProgramInfoXmlString.YB_Soft_device_list_output_height, 0);
                                    int screen_framerate = GobalData.GetXMLAttributeValue(ele_outrule, ProgramInfoXmlString.YB_Soft_device_list_output_frameRate, 0);
                                    os_lcdw = screen_width;
                                    os_lcdh = screen_height;
                                }
                            }
                        }
                    }
                    // msg at this point is the "Set screen parameters ......" text built above.
                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, msg, 70, null);
                    // OnSetBoot receives both the logical screen size (dx, dy) and the boot
                    // resolution computed above.
                    succeeded = GobalData.cmdUtils.OnSetBoot(dwhandOld, GobalData.DEFULT_TIMEOUT_SEC, ref return_Type, dx, dy, os_lcdw, os_lcdh, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                    // The boot failure path still logs out through OnTCPLogout before returning
                    // false.
                    if (!succeeded || return_Type.r_status != 0)
                    {
                        msg = string.Format(FormatString, (stepMessage + failedSuffix));
                        GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhandOld, ref return_Type, true);
                        ErrorMeg = stepMessage + failedSuffix;
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, msg, 0, null);
                        failed = true;
                        return succeeded;
                    }
                    #endregion

                    #region 异步处理数据端口发送模式、扫描方式等

                    #region 告知控制器是否为单双数据线模式
                    // support_receiver is read from the same device node as the boot resolution. A
                    // missing node throws, and the catch block handles it.
                    bool isSingle = true;
                    // support_receiver set to 1 means dual data lines. Any other value means a
                    // single data line.
                    if (Convert.ToInt32(fixNode.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_support_receiver).InnerText) == 1)//双数据线
                    {
                        isSingle = false;
                    }
                    else//单数据线
                    {
                        isSingle = true;
                    }
                    // The value 4 goes straight through to OnCommFPGAUpdateParaReset together with
                    // isSingle.
                    int uploadPortNameStyle = 4;
                    // The FPGA update and config reset tells the controller which data line mode
                    // to use. Port name style 4 is passed as is.
                    succeeded = OnCommFPGAUpdateParaReset(screensendinfo, dwhandOld, Convert.ToByte(GobalData.FPGA_UpdateSync.UpdateAndConfig), uploadPortNameStyle, isSingle);
                    // The sync argument is GobalData.FPGA_UpdateSync.UpdateAndConfig converted to
                    // a byte.
                    if (!succeeded)
                    {
                        msg = string.Format(FormatString, stepMessage + failedSuffix);
                        // On this failure path and the later ones, the client is destroyed
                        // directly instead of calling OnTCPLogout.
                        LedNetServerLibAPI.DestroyClient(dwhandOld);
                        // Each early failure from here on pairs ErrorMeg with msg before returning
                        // false.
                        ErrorMeg = stepMessage + failedSuffix;
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, msg, 0, null);
                        failed = true;
                        return succeeded;
                    }
                    #endregion

                    #region 发送屏大小
                    // Models with a send_port_count of 0 skip the screen info send. succeeded then
                    // keeps its value from the FPGA step.
                    if (GobalData.GetXMLNodeValue(fixNode, ProgramInfoXmlString.YB_Soft_device_list_send_port_count, 0) == 0)
                    {
                        //只能下屏大小
                    }
                    else
                    {
                        // Unlike the second-generation path, the open dwhandOld is passed to
                        // Refresh_Srt_Object here.
                        XSer_YQ.srt_Object stobj = new XSer_YQ.srt_Object();
                        GobalData.Refresh_Srt_Object(screensendinfo.ScreenInfo, ref stobj, true, dwhandOld);
                        // A result of 0 from send 5 sets succeeded to true. Any other result sets
                        // it false and skips sends 9 and 10.
                        if (XSer_YQ.SendScreenInfo(stobj, (int)screensendinfo.Hwnd, 0, 5, IntPtr.Zero) == 0)
                        {
                            succeeded = true;
                            stepMessage = GobalData.allcatalog.GetString("Set the screen parameters") + succeededSuffix;
                            msg = stepMessage;
                        }
                        else
                        {
                            succeeded = false;
                            stepMessage = GobalData.allcatalog.GetString("Set the screen parameters") + failedSuffix;
                            msg = stepMessage;
                        }
                    }
                    #endregion

                    // A failure in sends 5, 9 or 10 does not cause an early return, so the scan
                    // and restart steps below still run.
                    if (succeeded)
                    {
                        #region 获取总屏数并发送(查看是否有设置配置中的屏数)
                        XSer_YQ.srt_Object stobj_ScreenCount = new XSer_YQ.srt_Object();
                        GobalData.Refresh_Srt_Object(screensendinfo.ScreenInfo, ref stobj_ScreenCount, true, dwhandOld);
                        // Send 9 must return 0 before send 10 is attempted, the same order as in
                        // the second-generation path.
                        if (XSer_YQ.SendScreenInfo(stobj_ScreenCount, (int)screensendinfo.Hwnd, 0, 9, IntPtr.Zero) == 0)
                        {
                            #region 端口数配置
                            XSer_YQ.srt_Object stobj_PortCount = new XSer_YQ.srt_Object();
                            GobalData.Refresh_Srt_Object(screensendinfo.ScreenInfo, ref stobj_PortCount, true, dwhandOld);
                            if (XSer_YQ.SendScreenInfo(stobj_PortCount, (int)screensendinfo.Hwnd, 0, 10, IntPtr.Zero) == 0)
                            {
                                succeeded = true;
                                stepMessage = GobalData.allcatalog.GetString("Set the screen parameters") + succeededSuffix;
                                msg = stepMessage;
                            }
                            else
                            {
                                succeeded = false;
                                stepMessage = GobalData.allcatalog.GetString("Set the screen parameters") + failedSuffix;
                                msg = stepMessage;
                            }
                            #endregion
                        }
                        else
                        {
                            succeeded = false;
                            stepMessage = GobalData.allcatalog.GetString("Set the screen parameters") + failedSuffix;
                            msg = stepMessage;
                        }
                        #endregion
                    }
                    #endregion

                    #region 发送扫描方式等常规参数
                    // When scan_yq is 1, everything paused earlier is resumed without restarting
                    // the application. Any other value restarts the application, which may require
                    // the firmware wait below.
                    if (screensendinfo.ScreenInfo.Obj.scan_yq == 1)
                    {
                        // All six flags are true, so scheduled tasks, bulletins and programs are
                        // each resumed in that order.
                        succeeded = OnSetScreenPlayStatus(screensendinfo, dwhandOld, true, true, true, true, true, true);
                        // OnSetScreenPlayStatus has already logged out on most of its failures.
                        // This branch then destroys the client as well.
                        if (!succeeded)
                        {
                            msg = string.Format(FormatString, stepMessage + failedSuffix);
                            LedNetServerLibAPI.DestroyClient(dwhandOld);
                            ErrorMeg = stepMessage + failedSuffix;
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, msg, 0, null);
                            return succeeded;
                        }
                    }
                    else
                    {
                        // The argument 1 selects the restart type. The reply's r_cmd_pcs_stat and
                        // r_timerid drive the wait-and-requery flow.
                        succeeded = GobalData.cmdUtils.OnAppRestart(dwhandOld, GobalData.DEFULT_TIMEOUT_SEC, ref return_Type, 1, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                        // A restart counts as failed either when the call returns false or when
                        // r_status is nonzero.
                        if (!succeeded || return_Type.r_status != 0)
                        {
                            msg = string.Format(FormatString, (stepMessage + failedSuffix));
                            LedNetServerLibAPI.DestroyClient(dwhandOld);
                            ErrorMeg = stepMessage + failedSuffix;
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, msg, 0, null);
                            return false;
                        }
                        //如果是重频模式则返回upcount>1,不是重频模式则返回为0或1
                        if (return_Type.r_cmd_pcs_stat > 1)
                        {
                            #region 重频模式流程
                            // Modes 0, 2 and 3, or an ip_mode of 0, take the plain wait of
                            // r_cmd_pcs_stat seconds.
                            if (screensendinfo.ScreenInfo.Obj.network_mode == 0
                                || screensendinfo.ScreenInfo.Obj.network_mode == 2
                                || screensendinfo.ScreenInfo.Obj.network_mode == 3
                                || screensendinfo.ScreenInfo.Obj.ip_mode == 0)
                            {
                                // The shown wait is the raw r_cmd_pcs_stat, for example "at least
                                // 8 seconds" for a value of 8.
                                msg = string.Format(GobalData.allcatalog.GetString("Restarting controller firmware (at least {0} seconds) ......"), return_Type.r_cmd_pcs_stat);
                                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, msg, 75, null);
                                // The controller's restart reply carries the wait time in seconds
                                // in r_cmd_pcs_stat. With a value of 8, this blocks the calling
                                // thread for 8000 ms before it reconnects.
                                System.Threading.Thread.Sleep(return_Type.r_cmd_pcs_stat * 1000);
                            }

                            // Network mode 1 waits ten seconds longer than the reported time, so a
                            // value of 8 sleeps 18 s. This check is separate from the one above. A
                            // screen with network_mode 1 and ip_mode 0 passes both and sleeps
                            // twice.
                            if (screensendinfo.ScreenInfo.Obj.network_mode == 1)
                            {
                                // The message shows r_cmd_pcs_stat + 10, matching the longer wait
                                // below.
                                msg = string.Format(GobalData.allcatalog.GetString("Restarting controller firmware (at least {0} seconds) ......"), return_Type.r_cmd_pcs_stat+10);
                                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, msg, 75, null);
                                // The sum is kept in a long, and the product is cast back to int
                                // for Thread.Sleep.
                                long temp = return_Type.r_cmd_pcs_stat + 10;
                                System.Threading.Thread.Sleep((int)(temp * 1000));
                            }

                            // The timer id must be read before logging in again. OnTCPAndLogin
                            // writes into the same return_Type and would overwrite r_timerid.
                            uint timerid = return_Type.r_timerid;
                            // The new login writes a fresh handle into dwhandOld. If it fails, the
                            // status query is skipped and control goes on to the final logout.
                            succeeded = GobalData.cmdUtils.OnTCPAndLogin(ref screensendinfo, ref dwhandOld, ref return_Type, true, ref sendInfos, false);
                            if (succeeded)
                            {
                                // The 4096-byte buffer receives the query's output data, and
                                // lenParaOut receives its length.
                                byte[] dataParaOut = new byte[4096];
                                int lenParaOut = 0;
                                // The command status is queried by the saved timer id on the new
                                // connection. This confirms that the restart finished the queued
                                // work.
                                succeeded = GobalData.cmdUtils.OnQueryCmdStatus(dwhandOld, GobalData.DEFULT_TIMEOUT_SEC, ref return_Type, timerid,
                                    dataParaOut, ref lenParaOut, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                // A failed status query logs out the new handle and returns false
                                // with the "Set screen parameters" failure text.
                                if (!succeeded || return_Type.r_status != 0)
                                {
                                    msg = string.Format(FormatString, (stepMessage + failedSuffix));
                                    ErrorMeg = stepMessage + failedSuffix;
                                    GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhandOld, ref return_Type, true);
                                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, msg, 0, null);
                                    return succeeded;
                                }
                            }
                            #endregion
                        }
                    }

                    #endregion

                    if (flag3)
                    {
                        GobalData.cmdUtils.OnSearchClientModeAndBoardList(false);
                    }
                    // This logs out whichever handle dwhandOld holds now, which is the re-login
                    // handle when the restart path logged in again.
                    GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhandOld, ref return_Type, true);
                    // failed is set only on failure paths that return early, so here it is always
                    // false and success is reported.
                    if (failed)
                    {
                        stepMessage = GobalData.allcatalog.GetString("Set the screen parameters") + failedSuffix;
                        msg = stepMessage;
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, msg, 0, null);
                    }
                    else
                    {
                        // The success branch sets succeeded to true and calls fl with 100 before
                        // the short pause.
                        stepMessage = GobalData.allcatalog.GetString("Set the screen parameters") + succeededSuffix;
                        msg = stepMessage;
                        succeeded = true;
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, msg, 100, null);
                    }
                    // Pauses one second after the final report before returning.
                    System.Threading.Thread.Sleep(1000);

                }

            }
            catch (Exception ex)
            {
                // Any exception in either path lands here, including conversion errors from the
                // device list and an empty ping list.
                succeeded = false;
                // ErrorMeg receives the raw exception message, not the localized step text used on
                // the other failure paths.
                ErrorMeg = ex.Message;
                stepMessage = GobalData.allcatalog.GetString("Set the screen parameters") + failedSuffix;
                msg = stepMessage;
                // dwhandOld may still be 0 if the exception occurred before login.
                GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhandOld, ref return_Type, true);
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, msg, 0, null);

                // The log text names OnSendScreenParameters, not this method.
                logger.ErrorFormat("OnSendScreenParameters >ERROR {0:s}", ex.Message);
            }
            // The result is false after a second-generation size failure. Otherwise it is the last
            // value that succeeded was given.
            return succeeded;
        }

        /// <summary>
        /// 设置屏幕播放状态
        /// </summary>
        /// <param name="screensendinfo"></param>
        /// <param name="dwhand"></param>
        /// <param name="SetSchTask"></param>
        /// <param name="EnabledSchTask"></param>
        /// <param name="SetBulletin"></param>
        /// <param name="EnabledBulletin"></param>
        /// <param name="SetProgram"></param>
        /// <param name="EnabledProgram"></param>
        /// <returns></returns>
        public bool OnSetScreenPlayStatus(ScreenSendInfo screensendinfo, uint dwhand
            , bool SetSchTask, bool EnabledSchTask, bool SetBulletin, bool EnabledBulletin
            , bool SetProgram, bool EnabledProgram)
        {
            // succeeded holds each command's raw result, while flag_return is what the method
            // returns. flag_return stays true unless a section fails.
            bool succeeded = false;
            bool flag_return = true;  //返回是否执行正确
            // recvinfo is local and shared by the three sections, so each command's r_status and
            // r_error are read right after that command.
            return_type recvinfo = new return_type();

            string msg = "";
            string FormatString = "{0}\r\n";

            string actionName = "";
            string failedSuffix = GobalData.allcatalog.GetString(" failed!");
            string succeededSuffix = GobalData.allcatalog.GetString(" successed!");

            GobalData.My_lParam mlparam = new GobalData.My_lParam();

            // The sections run in a fixed order: scheduled tasks, then bulletins, then programs.
            // Each runs only if its Set flag is true, and the first failure stops the rest. With
            // all three flags false, the method returns true without sending anything.
            if (SetSchTask)
            {
                // 1 enables the scheduled tasks and 0 disables them, matching the EnabledSchTask
                // argument.
                byte EnabledValue = 0;
                if (EnabledSchTask)
                {
                    EnabledValue = 1;
                    actionName = GobalData.allcatalog.GetString("Resume scheduled tasks");
                }
                else
                {
                    EnabledValue = 0;
                    actionName = GobalData.allcatalog.GetString("Stop scheduled tasks");
                }
                msg = string.Format(FormatString, (actionName + " ......"));
                mlparam.szShowInfo = actionName + " ......";
                // EnabledValue carries the 1 or 0 chosen above to the controller command.
                succeeded = GobalData.cmdUtils.OnEnableSchTask(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref recvinfo, EnabledValue,
                    GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                // A false result or a nonzero r_status stops here with the stop or resume task
                // name in the failure text.
                if (!succeeded || recvinfo.r_status != 0)
                {
                    msg = string.Format(FormatString, (actionName + failedSuffix));
                    ErrorMeg = actionName + failedSuffix;
                    // This method closes the caller's handle on failure, so a caller must not send
                    // more commands on dwhand after a false result.
                    GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref recvinfo, true);
                    mlparam.szShowInfo = actionName + failedSuffix;
                    mlparam.enum_SendStatus = GobalData.SendStatus.Send_Failed;
                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, msg, 0, null);
                    flag_return = false;
                    return flag_return;
                }
            }

            // Bulletins are handled only after the task step succeeded or was not requested.
            if (SetBulletin)
            {
                if (EnabledBulletin)
                {
                    actionName = GobalData.allcatalog.GetString("Resume bulletin infos");
                }
                else
                {
                    actionName = GobalData.allcatalog.GetString("Stop bulletin infos");
                }
                msg = string.Format(FormatString, (actionName + " ......"));
                mlparam.szShowInfo = actionName + " ......";
                // The value passed to OnBulletinSetDisable is 1 when resuming and 0 when stopping.
                if (EnabledBulletin)
                {
                    succeeded = GobalData.cmdUtils.OnBulletinSetDisable(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref recvinfo, 1,
                    GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                }
                else
                {
                    succeeded = GobalData.cmdUtils.OnBulletinSetDisable(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref recvinfo, 0,
                    GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                }
                // As in the task section, a failure logs out and returns false, and fl gets 0 with
                // the bulletin action's failure text.
                if (!succeeded || recvinfo.r_status != 0)
                {
                    msg = string.Format(FormatString, (actionName + failedSuffix));
                    ErrorMeg = actionName + failedSuffix;
                    GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref recvinfo, true);
                    mlparam.szShowInfo = actionName + failedSuffix;
                    mlparam.enum_SendStatus = GobalData.SendStatus.Send_Failed;
                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, msg, 0, null);
                    flag_return = false;
                    return flag_return;
                }
            }

            // The program section is last, so an early return from it skips no other section.
            if (SetProgram)
            {
                if (EnabledProgram)
                {
                    actionName = GobalData.allcatalog.GetString("Resume playing program infos");
                }
                else
                {
                    actionName = GobalData.allcatalog.GetString("Stop playing program infos");
                }
                msg = string.Format(FormatString, (actionName + " ......"));
                mlparam.szShowInfo = actionName + " ......";
                if (EnabledProgram)
                {
                    // Resume and stop use separate command-layer methods instead of a shared call
                    // with an enable value.
                    succeeded = GobalData.cmdUtils.OnProgramResume(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref recvinfo, 
                        GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                }
                else
                {
                    // Stop passes 0 as its extra argument. Resume takes no such argument.
                    succeeded = GobalData.cmdUtils.OnProgramStop(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref recvinfo, 
                        0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                }
                if (!succeeded || recvinfo.r_status != 0)
                {
                    //when receiver havn't program data, will return error 44 or 45
                    if (recvinfo.r_error == 44 || recvinfo.r_error == 45)
                    {
                        // Errors 44 and 45 are turned into success, so the stop or resume step
                        // counts as done.
                        succeeded = true;
                        recvinfo.r_status = 0;
                        recvinfo.r_error = 0;
                        // msg here is still the "......" progress text, not a failure message.
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, msg, 0, null);
                        // The error is forgiven here without logging out, and true is returned, so
                        // the caller continues on the same handle.
                        return flag_return;
                    }
                    msg = string.Format(FormatString, (actionName + failedSuffix));
                    ErrorMeg = actionName + failedSuffix;
                    // For any other program error the handle is logged out and false is returned.
                    GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref recvinfo, true);
                    mlparam.szShowInfo = actionName + failedSuffix;
                    mlparam.enum_SendStatus = GobalData.SendStatus.Send_Failed;
                    // Program failures report progress 100, while task and bulletin failures
                    // report 0.
                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, msg, 100, null);
                    flag_return = false;
                    return flag_return;
                }
            }

            // The method reaches this point only when every requested section succeeded.
            return flag_return;
        }
    }
}
