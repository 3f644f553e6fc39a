/*
 * Configures the network settings of the only LED controller on the LAN and reports progress
 * through the fl callback as it goes. It first runs a broadcast search for each protocol
 * generation and aborts if more than one controller answers in total. From which search found a
 * device, it chooses between two paths. On the second-generation path, it sends the install
 * address, server and IP settings, and every command is preceded by a fresh signed UDP stamp. On
 * the first-generation path, it opens a broadcast handle, logs in, and then sets properties, the
 * IP mode and the client mode, with an optional FTP setup and application restart. Each path then
 * reads parameters back or searches again, and screensendinfo (passed by ref) is updated in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using LedshowCommand;
using UIA.Utils;
using log4net;
using System.Threading;
using System.Runtime.InteropServices;
using System.Net.Sockets;
using LedshowYQ.BrireLix;
using GNU.Gettext;
using Alrerel.Utils;
using ComponentFactory.Krypton.Toolkit;
using LedshowYQ;
using LeshowSecondCommand;
using Ledshow.Controller;

namespace LedshowYQ.Utils
{
    public partial class GroupSetupUtils : ITask
    {
        /// <summary>
        /// 设置控制器IP地址.
        /// </summary>
        /// <param name="screensendinfo">控制器内部通信数据类的实例.</param>
        /// <param name="matchId">匹配ID.</param>
        /// <returns>是否成功.</returns>
        public bool OnSetScreenIP(ref LedshowYQ.BrireLix.ScreenSendInfo screensendinfo, bool matchId, string fingerprint, string signatrue)
        {
            // Return value. On the first-generation path it is overwritten by each command's
            // result, so it reflects the last step that ran.
            bool bResult = false;
            // The "{0:s}" template inserts its argument unchanged, so the formatted messages equal
            // the concatenated localized text.
            string sMessageTemple = "{0:s}";
            string tempMsg = "";
            string strOprator = "";


            //操作项目
            strOprator = GobalData.allcatalog.GetString("Set screen IP address command");
            // Localized suffixes are appended to strOprator to build the final success or failure
            // message.
            string strOperatorFail = GobalData.allcatalog.GetString(" failed!");
            string strOperatorSuccess = GobalData.allcatalog.GetString(" successed!");

            // Handle for first-generation UDP commands. It stays 0 on the second-generation path
            // and before OnInitBroadCast, and the catch block only logs it out when
            // potocol_version is 1.
            uint hand = 0;

            // One status record is shared by every first-generation command, and each call
            // overwrites r_status and r_error, so a check only sees the most recent call.
            return_type returnInfo = new return_type();

            try
            {
                string powerOnUserID = "";


                // This message is reported later, once the first-generation broadcast handle is
                // open.
                tempMsg = string.Format(sMessageTemple, strOprator + " ......");
                // First progress report at 0 percent with a null final argument. The
                // multiple-controller error below passes "99" in that position instead.
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Connection card") + "...", 0, null);

                int result = 0;
                // result receives the number of first-generation controllers found, and their raw
                // records are written to GobalData.UDPSearchData. The loop further down reads
                // exactly that many records.
                LedNetServerLibAPI.Broad_GetCardList(GobalData.DEFULT_BROADCAST_TIMEOUT_SEC, GobalData.UDPSearchData, ref result);//获取可视设备控制器列表

                int result1 = 0;
                // result1 receives the count of second-generation controllers, with records
                // written to GobalData.UDPSearchSecondData.
                NetCommSecondGeneration.search_card(GobalData.UDPSearchSecondData, ref result1);//获取可视设备控制器列表

                // The counts of both generations are added, so one first-generation and one
                // second-generation device (1 + 1 = 2) also aborts. Logout is called with hand
                // still 0 here.
                if (result + result1 > 1)
                {
                    GobalData.cmdUtils.OnTCPLogout(screensendinfo, hand, ref returnInfo, true);
                    tempMsg = GobalData.allcatalog.GetString("There are multiple controllers in the LAN, please ensure that there is only one controller in the LAN!");
                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, tempMsg, 0, "99");
                    return false;
                }

                // Protocol choice: with result 0 the second generation is used, even when nothing
                // was found at all. With result 1 and result1 0, version 1 is set. The case where
                // both are positive is already excluded by the check above.
                if (!(result > 0))
                {
                    screensendinfo.ScreenInfo.Obj.potocol_version = (int)Protocol_G2.Protocol_Second;
                }
                else
                {
                    if (!(result1 > 0))
                    {
                        screensendinfo.ScreenInfo.Obj.potocol_version = 1;
                    }
                }

                // Scratch buffer for a copy of the global search buffer. Only the first BroadCast2
                // record is read from it.
                byte[] searchData = new byte[38912];
                IntPtr ptr;
                BroadCast2 card;
                string str_sn;
                string barcode;

                // The second-generation record is unpacked only when exactly one such device
                // answered.
                if (result1 == 1)
                {
                    Marshal.Copy(GobalData.UDPSearchSecondData, searchData, 0, searchData.Length);//查询第二代协议
                    // Unmanaged block sized to one BroadCast2. The bytes are copied into it and
                    // marshalled back to a managed struct, and the block is freed after the
                    // strings are extracted.
                    ptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(BroadCast2)));
                    Marshal.Copy(searchData, 0, ptr, Marshal.SizeOf(typeof(BroadCast2)));
                    card = (BroadCast2)Marshal.PtrToStructure(ptr, typeof(BroadCast2));
                    // pid and barcode hold UTF-16 text. Only the text before the first NUL is
                    // kept, and the listed marker strings are then removed.
                    str_sn = Encoding.Unicode.GetString(card.pid).Split('\0')[0].Replace("&#x0;", "").Replace("쳌", "");
                    barcode = Encoding.Unicode.GetString(card.barcode).Split('\0')[0].Replace("\0", "").Replace("&#x0;", "").Replace("쳌", "");
                    // The record is accepted only if the serial is exactly 32 characters and port
                    // and screen_type lie in 0..65535. Otherwise the stored barcode and seq_id are
                    // left as they were.
                    if (string.IsNullOrEmpty(str_sn) || card.port < 0 || card.port > 65535 || card.screen_type < 0 || card.screen_type > 65535 || str_sn.Length != 32)
                    {
                    }
                    else
                    {
                        screensendinfo.ScreenInfo.Obj.barcode = barcode;
                        screensendinfo.ScreenInfo.Obj.seq_id = str_sn;
                    }
                    Marshal.FreeHGlobal(ptr);
                }

                // Second-generation path. Each NetCommSecondGeneration command is preceded by the
                // same three steps: build stamp data, sign it, and register it with set_udp_stamp.
                if (screensendinfo.ScreenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    String data;
                    // Stamp data is built from the current barcode and seq_id. Only this first
                    // call passes true; the later calls pass false.
                    OnGetUdpStamp(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, out data, true);
                    // The stamp is signed with the certificate path and password from the app
                    // config, which produces the fingerprint and signature sent with the next
                    // command.
                    FormPublicMethod.OnSign(screensendinfo.ScreenInfo.Obj.unique_identifier, data, GobalData.AppSoftConfigInfo.CommunicationCeritificatePath,
                        GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd, out fingerprint, out signatrue);
                    // Registers the signature so the following install-address command carries it.
                    NetCommSecondGeneration.set_udp_stamp(fingerprint, signatrue);

                    int rslt = 0;

                        // place goes through UTF-8 encode and decode before it is sent. A null
                        // place makes GetBytes throw, and the catch then reports failure.
                        var bytes = Encoding.UTF8.GetBytes(screensendinfo.ScreenInfo.Obj.place);
                        string stringr = Encoding.UTF8.GetString(bytes);
                        // rslt is reassigned by the IP command below, so only the IP command's
                        // result decides success.
                        rslt = NetCommSecondGeneration.set_screen_install_address(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, stringr);

                    // New stamp for the server commands that follow.
                    OnGetUdpStamp(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, out data, false);
                    FormPublicMethod.OnSign(screensendinfo.ScreenInfo.Obj.unique_identifier, data, GobalData.AppSoftConfigInfo.CommunicationCeritificatePath,
                        GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd, out fingerprint, out signatrue);
                    NetCommSecondGeneration.set_udp_stamp(fingerprint, signatrue);
                    int password_reset = 0;
                    int security = 0;
                    // For network_mode 4, the server IP and port are sent to the controller and a
                    // local server is started on that port. Mode 1 only starts the local server,
                    // and any other mode skips both.
                    if (screensendinfo.ScreenInfo.Obj.network_mode == 4)
                    {

                        // server_port is truncated to ushort, so a value of 65536 would be sent as
                        // 0.
                        NetCommSecondGeneration.set_screen_server(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id,
                            Encoding.ASCII.GetBytes(screensendinfo.ScreenInfo.Obj.server_ip), (ushort)screensendinfo.ScreenInfo.Obj.server_port, 1);
                        NetCommSecondGeneration.Start_Native_Server((ushort)screensendinfo.ScreenInfo.Obj.server_port);

                    }
                    else if (screensendinfo.ScreenInfo.Obj.network_mode == 1)
                    {

                        NetCommSecondGeneration.Start_Native_Server((ushort)screensendinfo.ScreenInfo.Obj.server_port);

                    }


                    // A fresh stamp is needed again before the IP command.
                    OnGetUdpStamp(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, out data, false);
                    FormPublicMethod.OnSign(screensendinfo.ScreenInfo.Obj.unique_identifier, data, GobalData.AppSoftConfigInfo.CommunicationCeritificatePath,
                        GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd, out fingerprint, out signatrue);
                    NetCommSecondGeneration.set_udp_stamp(fingerprint, signatrue);
                    // ip_mode 1 sends the static IP, mask, gateway and optional DDNS (an empty
                    // array when ddns is empty). Any other ip_mode asks for automatic addressing.
                    // Both calls fill password_reset and security.
                    if (screensendinfo.ScreenInfo.Obj.ip_mode == 1)
                    {
                        rslt = NetCommSecondGeneration.set_screen_ip(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id,
                            Encoding.ASCII.GetBytes(screensendinfo.ScreenInfo.Obj.ip),Encoding.ASCII.GetBytes(screensendinfo.ScreenInfo.Obj.subnetmask),
                            Encoding.ASCII.GetBytes(screensendinfo.ScreenInfo.Obj.gateway), !string.IsNullOrEmpty(screensendinfo.ScreenInfo.Obj.ddns)?
                            Encoding.ASCII.GetBytes(screensendinfo.ScreenInfo.Obj.ddns):new byte[0], ref password_reset, ref security);
                    }
                    else
                    {
                        rslt = NetCommSecondGeneration.set_screen_auto_ip(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id
                            , ref password_reset, ref security);
                    }
                    // A nonzero rslt is failure. The method re-stamps and refreshes the
                    // second-generation client/board list, then falls through to the final report
                    // with progress 0.
                    if (rslt!=0)
                    {
                        OnGetUdpStamp(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, out data,false);
                        FormPublicMethod.OnSign(screensendinfo.ScreenInfo.Obj.unique_identifier, data, GobalData.AppSoftConfigInfo.CommunicationCeritificatePath,
                        GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd, out fingerprint, out signatrue);
                        NetCommSecondGeneration.set_udp_stamp(fingerprint, signatrue);
                        GobalData.cmdUtils.OnSearchClientModeAndBoardListSecond(true);
                        tempMsg = string.Format(sMessageTemple, strOprator + strOperatorFail);
                        bResult = false;
                    }
                    else
                    {
                        // password_reset is treated as a wait in seconds. For example, 15 reports
                        // "at least 15 seconds" at 80 percent and then blocks for 15000 ms.
                        if (password_reset>0)
                        {
                            tempMsg = string.Format(GobalData.allcatalog.GetString("Restarting controller firmware (at least {0} seconds) ......"), password_reset);
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, tempMsg, 80, null);
                            Thread.Sleep(password_reset * 1000);
                        }

                        bResult =  true;
                        // Non-automatic modes read the settings back with -2. In automatic mode
                        // the IP is unknown, so the device is found again by broadcast; the
                        // else-if condition always holds when reached.
                        if (screensendinfo.ScreenInfo.Obj.ip_mode != 0)
                        {
                            OnParametersReadback(ref screensendinfo, -2);
                        }
                        else  if (screensendinfo.ScreenInfo.Obj.ip_mode == 0)
                        {
                            // Searches again, and if no device answers, retries once after 500 ms.
                            // A further 200 ms pause follows either way.
                            NetCommSecondGeneration.search_card(GobalData.UDPSearchSecondData, ref result1);
                            if(!(result1>0))
                            {
                                Thread.Sleep(500);
                                NetCommSecondGeneration.search_card(GobalData.UDPSearchSecondData, ref result1);
                            }
                            Thread.Sleep(200);
                            // Same unpacking as before. Here the unmanaged block is freed right
                            // after PtrToStructure, because card is already a managed copy.
                            if (result1 == 1)
                            {
                                Marshal.Copy(GobalData.UDPSearchSecondData, searchData, 0, searchData.Length);//查询第二代协议
                                ptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(BroadCast2)));
                                Marshal.Copy(searchData, 0, ptr, Marshal.SizeOf(typeof(BroadCast2)));
                                card = (BroadCast2)Marshal.PtrToStructure(ptr, typeof(BroadCast2));
                                Marshal.FreeHGlobal(ptr);
                                str_sn = Encoding.Unicode.GetString(card.pid).Split('\0')[0].Replace("\0", "").Replace("&#x0;", "").Replace("쳌", "");
                                barcode = Encoding.Unicode.GetString(card.barcode).Split('\0')[0].Replace("\0", "").Replace("&#x0;", "").Replace("쳌", "");
                                if (string.IsNullOrEmpty(str_sn) || card.port < 0 || card.port > 65535 || card.screen_type < 0 || card.screen_type > 65535 || str_sn.Length != 32)
                                {
                                }
                                else
                                {
                                    // The newly assigned IP comes from the card's UTF-16 ip field,
                                    // cleaned the same way as the serial.
                                    string str_ip = Encoding.Unicode.GetString(card.ip).Split('\0')[0];
                                    str_ip = str_ip.Replace("&#x0;", "");
                                    str_ip = str_ip.Replace("쳌", "");
                                    screensendinfo.ScreenInfo.Obj.seq_id = str_sn;
                                    screensendinfo.ScreenInfo.Obj.barcode = barcode;
                                    screensendinfo.ScreenInfo.Obj.ip = str_ip;
                                    int card_type = card.screen_type;
                                    int card_w = card.screen_w;
                                    int card_h = card.screen_h;
                                    // The TCP port is taken from the broadcast record, while the
                                    // UDP port is always set to 10000.
                                    screensendinfo.ScreenInfo.Obj.tcp_port = card.port;
                                    screensendinfo.ScreenInfo.Obj.udp_port = 10000;
                                    bool reLoad = false;


                                    // A reload is needed only when the card reports a nonzero type
                                    // that differs from the stored one. A reported type of 0 keeps
                                    // the stored device_type.
                                    if (card_type != 0)
                                    {
                                        if (screensendinfo.ScreenInfo.Obj.device_type != card_type)
                                        {
                                            reLoad = true;
                                        }
                                    }

                                    screensendinfo.ScreenInfo.Obj.device_type = card_type == 0 ? screensendinfo.ScreenInfo.Obj.device_type : card_type;
                                    // Width and height are always replaced with the broadcast
                                    // values, even when the type is unchanged.
                                    screensendinfo.ScreenInfo.Obj.w = card_w;
                                    screensendinfo.ScreenInfo.Obj.h = card_h;
                                    //重新读取当前设备数据库类型和宽高
                                    if (reLoad)
                                    {
                                        // Because the device type changed, all programs in the
                                        // main form are cleared.
                                        GobalData.MainForm.OnClearAllProgram(null);

                                    }


                                }
                            }
                        }



                        // The success message is set only when the IP command returned 0, whatever
                        // the readback or search found.
                        tempMsg = string.Format(sMessageTemple, strOprator + strOperatorSuccess);
                    }

                }
                else
                {

                    // First-generation path. It opens a UDP broadcast handle, and 0 means failure;
                    // all later commands use this handle and must log it out on every exit.
                    hand = GobalData.cmdUtils.OnInitBroadCast("255.255.255.255", 5007);



                    if (hand == 0)
                    {
                        tempMsg = string.Format(sMessageTemple,
                          GobalData.allcatalog.GetString("UDP broadcast initial failed!"));
                        // Reports the broadcast failure and returns at once; no handle exists, so
                        // none is logged out.
                        if (fl != null)
                        {
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, tempMsg, 0, null);
                        }
                        return false;
                    }

                    // Reports the "in progress" message prepared at the start.
                    if (fl != null)
                    {
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, tempMsg, 0, null);
                    }

                    // Builds the list of distinct controllers from the first result records.
                    // Records with an empty PID hex string are skipped, and repeated PIDs are
                    // counted once.
                    List<BroadCast> broadList = new List<BroadCast>();
                    ptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(BroadCast)));
                    byte[] data = new byte[38912];
                    Marshal.Copy(GobalData.UDPSearchData, data, 0, data.Length);

                    for (int i = 0; i < result; i++)
                    {
                        // Record i starts at i times the struct size. With size S, the third
                        // record (i = 2) is copied from offset 2S into the reusable unmanaged
                        // block.
                        Marshal.Copy(data, Marshal.SizeOf(typeof(BroadCast)) * i, ptr, Marshal.SizeOf(typeof(BroadCast)));
                        BroadCast broadcast = (BroadCast)Marshal.PtrToStructure(ptr, typeof(BroadCast));
                        string id = UtiltsHelper.ToHexString(broadcast.PID);
                        if (string.IsNullOrEmpty(id))
                        {
                            continue;
                        }

                        // Compares hex PIDs against those already kept. Count() runs the query, so
                        // each record is checked against the current list.
                        var exist = (from t in broadList where UtiltsHelper.ToHexString(t.PID) == id select t);
                        if (exist != null && exist.Count() > 0)
                        {
                            continue;
                        }
                        else
                        {
                            broadList.Add(broadcast);
                        }
                    }


                    Marshal.FreeHGlobal(ptr);

                    // More than one distinct controller aborts with the same "99" report as the
                    // combined-count check.
                    if (broadList.Count > 1)
                    {
                        GobalData.cmdUtils.OnTCPLogout(screensendinfo, hand, ref returnInfo, true);
                        tempMsg = GobalData.allcatalog.GetString("There are multiple controllers in the LAN, please ensure that there is only one controller in the LAN!");
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, tempMsg, 0, "99");
                        return false;
                    }

                    // Uses the single controller's type. If every record was skipped, broadList is
                    // empty, indexing throws, and the catch reports failure.
                    short cardtype = (short)broadList[0].ControllerType;
                    byte[] packdata = new byte[6];
                    // Applies device parameters for this controller type to the handle before
                    // login.
                    LedNetServerLibAPI.SetDevParam(hand, 0, 0, 5, 2, cardtype, 150, packdata);
                    bool ischange = false;
                    //登陆发送卡
                    bResult = GobalData.cmdUtils.OnUserLogin(hand, GobalData.DEFULT_TIMEOUT_SEC, ref returnInfo, screensendinfo.ScreenInfo.Obj.user, screensendinfo.ScreenInfo.Obj.pwd, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                    // Login counts as failed if the call returns false or the status is nonzero.
                    // Error 17 gets its own model-mismatch message; every other failure gets the
                    // generic login message.
                    if (!bResult || returnInfo.r_status != 0)
                    {
                        if (returnInfo.r_error == 17)//17返回卡型号错误
                        {
                            //返回卡型号错误
                            tempMsg = string.Format(sMessageTemple,
                               GobalData.allcatalog.GetString("Controller model mismatch!"));
                            powerOnUserID = tempMsg;
                            if (fl != null)
                            {
                                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, tempMsg, 0, null);
                            }
                            GobalData.cmdUtils.OnUDPLogout(hand);
                            return false;
                        }

                        tempMsg = string.Format(sMessageTemple,
                            GobalData.allcatalog.GetString("Logining control card failed!"));
                        powerOnUserID = tempMsg;
                        if (fl != null)
                        {
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, tempMsg, 0, null);
                        }

                        GobalData.cmdUtils.OnUDPLogout(hand);
                        return false;
                    }

                    if (screensendinfo.ScreenInfo.Obj.ip_mode != 0)
                    {

                        //代表ip模式发生改变
                        if (!string.IsNullOrEmpty(screensendinfo.ScreenInfo.Obj.ap_wifi_ip) && screensendinfo.ScreenInfo.Obj.ap_wifi_ip.Split('.')[2] == screensendinfo.ScreenInfo.Obj.ip.Split('.')[2])
                        {
                            //不能设置为ip和ap地址同一网段
                            tempMsg = string.Format(sMessageTemple,
                                GobalData.allcatalog.GetString("IP and the same segment of built-in WiFi!"));
                            powerOnUserID = tempMsg;
                            if (fl != null)
                            {
                                screensendinfo.SendMessage = tempMsg;
                                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, tempMsg, 0, null);
                            }
                            GobalData.cmdUtils.OnUDPLogout(hand);
                            return false;

                        }
                    }
                    //判断控制器是否切换了模式
                    LedNetPropertyInfo propertyInfo = new LedNetPropertyInfo();

                    // Reads the controller's current Client_mode as a string. When it differs from
                    // network_mode.ToString(), ischange is set, which later triggers the mode
                    // switch and restart.
                    GobalData.cmdUtils.OnConfQueryProperty(hand, GobalData.DEFULT_TIMEOUT_SEC, ref returnInfo, "Client_mode", out propertyInfo, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                    if (propertyInfo.propertyVal != screensendinfo.ScreenInfo.Obj.network_mode.ToString())
                    {
                        ischange = true;

                    }

                    // The web user is set only when web_flag is 1. A failure logs out and returns.
                    if (screensendinfo.ScreenInfo.Obj.web_flag == 1)
                    {

                        //设置WEB登陆密码
                        bResult = GobalData.cmdUtils.OnSetProperty(hand, GobalData.DEFULT_TIMEOUT_SEC, ref returnInfo, 0, "WebUserID", screensendinfo.ScreenInfo.Obj.web_user, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                        if (!bResult)
                        {

                            tempMsg = string.Format(sMessageTemple, strOprator + strOperatorFail);
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, tempMsg, 0, null);
                            GobalData.cmdUtils.OnUDPLogout(hand);
                            return false;

                        }

                    }

                    //设置控制器名称
                    bResult = GobalData.cmdUtils.OnSetProperty(hand, GobalData.DEFULT_TIMEOUT_SEC, ref returnInfo, 0, "ControllerName", screensendinfo.ScreenInfo.Obj.place, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                    // A failure to set the controller name aborts with the generic failure
                    // message.
                    if (!bResult)
                    {

                        tempMsg = string.Format(sMessageTemple, strOprator + strOperatorFail);
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, tempMsg, 0, null);
                        GobalData.cmdUtils.OnUDPLogout(hand);
                        return false;

                    }


                    // Progress 20 percent before the IP commands.
                    tempMsg = string.Format(sMessageTemple, GobalData.allcatalog.GetString("Set screen IP address command")) + "......";
                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, tempMsg, 20, null);

                    byte[] tourlist = { 255, 255 };

                    // Progress 65 percent while the IP mode is switched.
                    tempMsg = GobalData.allcatalog.GetString("Switching control card for IP mode") + "......";
                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, tempMsg, 65, null);


                    // Automatic mode sends only the mode, with empty address strings.
                    if (screensendinfo.ScreenInfo.Obj.ip_mode == 0)//自动获取IP
                    {
                        bResult = GobalData.cmdUtils.OnNetworkSetIpMode((byte)screensendinfo.ScreenInfo.Obj.ip_mode, "", "", hand, ref returnInfo, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                        if (!bResult || returnInfo.r_status != 0)
                        {
                            tempMsg = string.Format(sMessageTemple, strOprator + strOperatorFail);
                            GobalData.cmdUtils.OnUDPLogout(hand);
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, tempMsg, 0, null);
                            return false;
                        }
                    }
                    else
                    {
                        // useip is 1 only for network_mode 3. The VAN server IP and port are
                        // always passed but depend on that flag.
                        byte useip = 0;
                        if (screensendinfo.ScreenInfo.Obj.network_mode == 3) //如果是vnet模式
                        {
                            useip = 1;
                        }
                        bResult = GobalData.cmdUtils.OnNetworkSetEthernetIP(hand, GobalData.DEFULT_TIMEOUT_SEC, ref returnInfo,
                            (byte)screensendinfo.ScreenInfo.Obj.ip_mode,
                           screensendinfo.ScreenInfo.Obj.ip,
                           screensendinfo.ScreenInfo.Obj.subnetmask,
                           screensendinfo.ScreenInfo.Obj.gateway,
                           (ushort)screensendinfo.ScreenInfo.Obj.tcp_port,
                           5007,
                           useip, screensendinfo.ScreenInfo.Obj.van_svrip, (ushort)screensendinfo.ScreenInfo.Obj.van_svrport);
                        if (!bResult || returnInfo.r_status != 0)
                        {
                            tempMsg = string.Format(sMessageTemple, strOprator + strOperatorFail);
                            GobalData.cmdUtils.OnUDPLogout(hand);
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, tempMsg, 0, null);
                            return false;
                        }

                        string user = screensendinfo.ScreenInfo.Obj.user;
                        string pwd = screensendinfo.ScreenInfo.Obj.pwd;
                        // Reads ControllerID. A value containing NUL clears seq_id; otherwise
                        // seq_id becomes the upper-cased ID, which the FTP owner may use below.
                        // This happens only in static mode.
                        GobalData.cmdUtils.OnConfQueryProperty(hand, GobalData.DEFULT_TIMEOUT_SEC, ref returnInfo, "ControllerID", out propertyInfo, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                        if (propertyInfo.propertyVal.Contains("\0"))
                        {
                            screensendinfo.ScreenInfo.Obj.seq_id = "";
                        }
                        else
                        {
                            screensendinfo.ScreenInfo.Obj.seq_id = propertyInfo.propertyVal.ToUpper();
                        }


                    }
                    // Client mode is always sent first with mode 0. The real network_mode is sent
                    // only in the block below.
                    bResult = GobalData.cmdUtils.OnNetworkEnableClientMode(hand, GobalData.DEFULT_TIMEOUT_SEC, ref returnInfo, 0,
                          screensendinfo.ScreenInfo.Obj.server_ip,
                          (ushort)screensendinfo.ScreenInfo.Obj.server_port,
                          screensendinfo.ScreenInfo.Obj.user,
                          (ushort)screensendinfo.ScreenInfo.Obj.heartbeat_interval,
                          screensendinfo.ScreenInfo.Obj.network_id, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                    if (!bResult || returnInfo.r_status != 0)
                    {
                        tempMsg = string.Format(sMessageTemple, strOprator + strOperatorFail);
                        GobalData.cmdUtils.OnUDPLogout(hand);
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, tempMsg, 0, null);
                        return false;
                    }

                    // When the mode changed or network_mode is 1, the method sends the real mode,
                    // configures remote FTP, and restarts the application. Each failure logs out
                    // and returns.
                    if (ischange || screensendinfo.ScreenInfo.Obj.network_mode == 1)
                    {

                        //重启应用程序以便网络模式切换  网络模式变化不重启
                        bResult = GobalData.cmdUtils.OnNetworkEnableClientMode(hand, GobalData.DEFULT_TIMEOUT_SEC, ref returnInfo, (byte)screensendinfo.ScreenInfo.Obj.network_mode,
                          screensendinfo.ScreenInfo.Obj.server_ip,
                          (ushort)screensendinfo.ScreenInfo.Obj.server_port,
                          screensendinfo.ScreenInfo.Obj.user,
                          (ushort)screensendinfo.ScreenInfo.Obj.heartbeat_interval,
                          screensendinfo.ScreenInfo.Obj.network_id, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                        if (!bResult || returnInfo.r_status != 0)
                        {
                            tempMsg = string.Format(sMessageTemple, strOprator + strOperatorFail);
                            GobalData.cmdUtils.OnUDPLogout(hand);
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, tempMsg, 0, null);
                            return false;
                        }

                        // The FTP owner is the barcode, or seq_id when the barcode is empty.
                        string ownerId = string.IsNullOrEmpty(screensendinfo.ScreenInfo.Obj.barcode) ? screensendinfo.ScreenInfo.Obj.seq_id : screensendinfo.ScreenInfo.Obj.barcode;

                        //设置远程FTP
                        bResult = GobalData.cmdUtils.OnNetworkSetRemoteFtpServer(hand, GobalData.DEFULT_TIMEOUT_SEC, ref returnInfo,
                            ownerId, GobalData.FtpUser,
                            GobalData.FtpPwd,
                            screensendinfo.ScreenInfo.Obj.ftp_ip,
                            (ushort)screensendinfo.ScreenInfo.Obj.ftp_port, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                        if (!bResult || returnInfo.r_status != 0)
                        {
                            tempMsg = string.Format(sMessageTemple, strOprator + strOperatorFail);
                            GobalData.cmdUtils.OnUDPLogout(hand);
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, tempMsg, 0, null);
                            return false;
                        }


                        // Application restart. The wait that follows blocks the calling thread for
                        // DEFULT_APP_RESET seconds; a value of 20 would mean 20000 ms.
                        bResult = GobalData.cmdUtils.OnAppRestart(hand, GobalData.DEFULT_TIMEOUT_SEC, ref returnInfo, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                        if (!bResult || returnInfo.r_status != 0)
                        {
                            tempMsg = string.Format(sMessageTemple, strOprator + strOperatorFail);
                            GobalData.cmdUtils.OnUDPLogout(hand);
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, tempMsg, 0, null);
                            return false;
                        }

                        tempMsg = string.Format(GobalData.allcatalog.GetString("Restarting controller firmware (at least {0} seconds) ......"), GobalData.DEFULT_APP_RESET);
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, tempMsg, 80, null);
                        Thread.Sleep(GobalData.DEFULT_APP_RESET * 1000);


                    }

                    // From here on the first-generation path counts as successful.
                    tempMsg = string.Format(sMessageTemple, strOprator + strOperatorSuccess);

                    // Only when the mode did not change are the cached DWHAND_PORT entry for this
                    // IP removed and the handle logged out. When it changed, the handle is left
                    // open.
                    if (!ischange)
                    {
                        GobalData.DWHAND_PORT.Remove(screensendinfo.ScreenInfo.Obj.ip);
                        GobalData.cmdUtils.OnUDPLogout(hand);
                    }

                    // ARP entries are cleared via ClearARP before the controller is contacted
                    // again.
                    ClearARP.ArpDelete();
                    if (screensendinfo.ScreenInfo.Obj.ip_mode != 0)
                    {
                        OnParametersReadback(ref screensendinfo, -2);
                    }

                    else if (screensendinfo.ScreenInfo.Obj.ip_mode == 0)
                    {
                        // Automatic mode reports 100 percent and rescans the client-mode and board
                        // list for the new address.
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Wait for getting IP") + " ......", 100, null);
                        GobalData.cmdUtils.OnSearchClientModeAndBoardList(true);
                    }
                }

                // Reached by both paths unless they returned early or threw, including a failed
                // second-generation IP command.
                screensendinfo.ScreenInfo.Obj.is_binding = 1;

                // The final report uses 100 percent on success and 0 on failure, with whichever
                // message was last assigned.
                if (bResult)
                {
                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, tempMsg, 100, null);
                }
                else
                {

                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, tempMsg, 0, null);
                }
            }
            catch (Exception ex)
            {
                // Any exception logs the message, stores it in ErrorMeg, and reports failure. The
                // UDP handle is logged out only for protocol version 1.
                tempMsg = string.Format(sMessageTemple, strOprator + strOperatorFail);
                logger.ErrorFormat("OnSetScreenIP >> ERROR>{0:s}", ex.Message);
                bResult = false;
                ErrorMeg = ex.Message;
                if (screensendinfo.ScreenInfo.Obj.potocol_version == 1)
                {
                    GobalData.cmdUtils.OnUDPLogout(hand);
                }
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, tempMsg, 0, null);

            }
            // True only if the last checked step succeeded and no exception occurred.
            return bResult;
        }





    }




}
