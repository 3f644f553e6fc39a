/*
 * Connects an LED controller to a Wi-Fi network and reports the outcome, choosing one of two
 * command paths by the controller's protocol version. Second-generation controllers are driven
 * through NetCommSecondGeneration. The method signs a UDP stamp before most stages, asks the
 * controller to join the network and reads back its Wi-Fi status. It can then configure and enable
 * a data-source server and set a static or automatic Wi-Fi IP, sleeping through any firmware
 * restart the controller announces. Other controllers go through a UDP broadcast handle in
 * GobalData.cmdUtils followed by OnSetNetWorkMode. Results are written into
 * screensendinfo.ScreenInfo.Obj, server settings also go into GobalData.AppSoftConfigInfo, and
 * status messages are passed to fl.
 */
using System;
using System.Text;
using LedshowYQ.BrireLix;
using LedshowCommand;
using UIA.Utils;
using System.Threading;
using System.Data;
using log4net;
using System.Net.Sockets;
using LeshowSecondCommand;
using Ledshow.Controller;

namespace LedshowYQ.Utils {
    public partial class GroupSetupUtils : ITask {

        /// <summary>
        /// Returns true when the controller ends up connected and, where networkMode asks for it,
        /// its data source is enabled. It returns false otherwise, including after any exception
        /// caught below. screensendinfo is passed by ref and its ScreenInfo.Obj fields are updated
        /// in place. ipMode, wifiIP, networkMode, webFlag, serverIP and serverPort are read only on
        /// the second-generation path; the broadcast path takes its Wi-Fi settings from Obj.
        /// </summary>
        public bool OnConnectWifi(ref ScreenSendInfo screensendinfo, int ipMode, string wifiIP, string submark, string gateway, int networkMode, int webFlag, string serverIP, int serverPort, string ftpServerIP, int ftpServerPort, string webUserID) {

            // Starts false, so any path that leaves without reaching an explicit success
            // assignment reports failure.
            bool succeeded = false;
            // A string argument is not IFormattable, so the "s" specifier has no effect and
            // string.Format returns the text unchanged.
            string messageFormat = "{0:s}";
            string message = "";
            // The prefix and the two suffixes are looked up once through the catalog and
            // concatenated for every final message, e.g. prefix + failedSuffix. The suffix keys
            // carry their own leading space, so no separator is added between the parts.
            string messagePrefix = "WIFI " + GobalData.allcatalog.GetString("Connection");
            string failedSuffix = GobalData.allcatalog.GetString(" failed!");
            string succeededSuffix = GobalData.allcatalog.GetString(" successed!");
            // Zero stands for no broadcast session. Only the broadcast path assigns a real handle,
            // but the catch block passes this variable to OnUDPLogout whatever its value.
            uint broadcastHandle = 0U;

            string screenIp = screensendinfo.ScreenInfo.Obj.ip; // read outside the try, so a missing ScreenInfo or Obj throws to the caller
            try {
                // This first fl call carries 0. Later calls in this method pass 80 while a restart
                // is being waited out, and either 100 or 0 once an outcome is known.
                this.fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Connection card") + "...", 0, null);
                // This placeholder is overwritten on every path before message is next passed to
                // fl.
                message = string.Format(messageFormat, messagePrefix + " ......");
                // Protocol_Second selects the signed NetCommSecondGeneration sequence; any other
                // potocol_version falls through to the broadcast path in the else branch.
                if (screensendinfo.ScreenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second) {
                    string udpStamp;
                    // Stamp, sign and set_udp_stamp form one unit. OnGetUdpStamp produces a stamp
                    // for the barcode and seq_id, and FormPublicMethod.OnSign signs it with the
                    // configured certificate path and password, returning source and signature.
                    // set_udp_stamp then hands both to the library. The method repeats this unit
                    // before each group of commands below, while the retry loops reuse whichever
                    // stamp was set last.
                    OnGetUdpStamp(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, out udpStamp, true);

                    string source, signature;
                    FormPublicMethod.OnSign(screensendinfo.ScreenInfo.Obj.unique_identifier, udpStamp , GobalData.AppSoftConfigInfo.CommunicationCeritificatePath, GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd, out source, out signature);
                    NetCommSecondGeneration.set_udp_stamp(source, signature);
                    int off_time = 0;
                    int deadline_time = 0;
                    // Joins the network named by Obj.ssid using Obj.psk, and any non-zero return
                    // is treated as failure. off_time and deadline_time come back as seconds, as
                    // their later use shows: off_time is multiplied by 1000 for Thread.Sleep, and
                    // deadline_time is divided by 60 for AddMinutes.
                    int iret = NetCommSecondGeneration.connect_wifi(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, screensendinfo.ScreenInfo.Obj.ssid, screensendinfo.ScreenInfo.Obj.psk, ref off_time, ref deadline_time);
                    // A failed join skips every further command; the failure message is passed to
                    // fl once, at the end of this branch.
                    if (iret != 0) {
                        succeeded = false;
                        message = messagePrefix + failedSuffix;
                    } else {
                        // A positive off_time announces a controller restart. For example,
                        // off_time 15 blocks this thread for 15000 ms, so the status query is sent
                        // only after the announced restart time has passed.
                        if (off_time > 0) {
                            message = string.Format(GobalData.allcatalog.GetString("Restarting controller firmware (at least {0} seconds) ......"), off_time);
                            this.fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 80, null);
                            Thread.Sleep(off_time * 1000);
                        }

                        // A new stamp is signed after the wait, before the status query.
                        OnGetUdpStamp(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, out udpStamp);
                        FormPublicMethod.OnSign(screensendinfo.ScreenInfo.Obj.unique_identifier, udpStamp , GobalData.AppSoftConfigInfo.CommunicationCeritificatePath, GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd, out source, out signature);
                        NetCommSecondGeneration.set_udp_stamp(source, signature);
                        // The status arrives as UTF-16 text in a 1024-byte buffer, which holds up
                        // to 512 characters. The text before the first '\0' is taken as the status
                        // word, and the branch below is chosen from that word rather than from
                        // iret.
                        byte[] byte_status = new byte[1024];
                        iret = NetCommSecondGeneration.query_wifi_status(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, byte_status);
                        string stStatus = Encoding.Unicode.GetString(byte_status);
                        string wifiStatus = stStatus.Split(new char[] { '\0' })[0];
                        DateTime now;
                        // There are three outcomes. "connected" goes straight on to server and IP
                        // setup, "associating" or "scanning" polls until connected or out of time,
                        // and any other word fails. All comparisons ignore case under the current
                        // culture.
                        if (wifiStatus.Equals("connected", StringComparison.CurrentCultureIgnoreCase))
                        {
                            // Fresh stamp for the data-source commands that follow.
                            OnGetUdpStamp(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, out udpStamp);
                            
                            FormPublicMethod.OnSign(screensendinfo.ScreenInfo.Obj.unique_identifier, udpStamp , GobalData.AppSoftConfigInfo.CommunicationCeritificatePath, GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd, out source, out signature);
                            NetCommSecondGeneration.set_udp_stamp(source, signature);

                            // ip_mode is stored before any of the following commands run, so it
                            // stays set in Obj even if they fail.
                            screensendinfo.ScreenInfo.Obj.ip_mode = ipMode; // 保存IP配置模式
                            // 数据源配置
                            if (networkMode != 0) {
                                screensendinfo.ScreenInfo.Obj.web_flag = webFlag;
                                // The user id sent comes from Obj.web_user. If the call fails, the
                                // method returns at once with 0 passed to fl, skipping the fl call
                                // at the end of the branch.
                                if (webFlag == 1) {
                                    iret = NetCommSecondGeneration.set_web_user_id(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, screensendinfo.ScreenInfo.Obj.web_user);
                                    if (iret != 0) {
                                        message = messagePrefix + failedSuffix;
                                        succeeded = false;
                                        this.fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 0, null);
                                        return succeeded;
                                    }
                                    // The last argument is 2 when webFlag is 1 and 1 otherwise,
                                    // and enable_screen_server below uses the same mapping. The
                                    // (ushort) cast does not check its range in the default
                                    // unchecked context, so serverPort 70000 is sent as 4464.
                                    iret = NetCommSecondGeneration.set_screen_server(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, Encoding.ASCII.GetBytes(serverIP), (ushort)serverPort, 2);
                                } else {
                                    iret = NetCommSecondGeneration.set_screen_server(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, Encoding.ASCII.GetBytes(serverIP), (ushort)serverPort, 1);
                                }
                                // Like the user-id failure, a failed server setting returns
                                // directly from inside the try with succeeded false.
                                if (iret != 0) {
                                    message = messagePrefix + failedSuffix;
                                    succeeded = false;
                                    this.fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 0, null);
                                    return succeeded;
                                }
                                // Server settings are recorded in Obj and in the app config as
                                // soon as set_screen_server accepts them, before the server is
                                // enabled. A successful enable step later records the same values
                                // again.
                                screensendinfo.ScreenInfo.Obj.server_ip = serverIP;
                                screensendinfo.ScreenInfo.Obj.server_port = serverPort;
                                // 保存数据源配置信息
                                GobalData.AppSoftConfigInfo.ServerSecondIP = serverIP;
                                GobalData.AppSoftConfigInfo.ServerSecondPort = serverPort;
                            }
                            
                            // Fresh stamp before the Wi-Fi IP change.
                            OnGetUdpStamp(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, out udpStamp);
                            FormPublicMethod.OnSign(screensendinfo.ScreenInfo.Obj.unique_identifier, udpStamp , GobalData.AppSoftConfigInfo.CommunicationCeritificatePath, GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd, out source, out signature);
                            NetCommSecondGeneration.set_udp_stamp(source, signature);
                            // ipMode 1 sends a static address made of wifiIP with Obj.wifi_submark
                            // and Obj.wifi_gateway, plus an empty fourth byte array. Any other
                            // value asks the controller to obtain an address automatically. Either
                            // call overwrites off_time and deadline_time with the timing of the
                            // restart that follows.
                            if (ipMode == 1) {
                                
                                iret = NetCommSecondGeneration.set_screen_wifi_ip(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, Encoding.ASCII.GetBytes(wifiIP), Encoding.ASCII.GetBytes(screensendinfo.ScreenInfo.Obj.wifi_submark), Encoding.ASCII.GetBytes(screensendinfo.ScreenInfo.Obj.wifi_gateway), new byte[0], ref off_time, ref deadline_time);
                                
                            } else {
                                
                                iret = NetCommSecondGeneration.set_screen_auto_wifi_ip(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, ref off_time, ref deadline_time);
                                
                            }
                            // If the IP call fails, restart_app_udp is tried under a new stamp.
                            // Its return code and timings replace those of the failed call, so a
                            // successful restart lets the method continue as if the IP step had
                            // succeeded.
                            if (iret != 0) {
                                OnGetUdpStamp(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, out udpStamp);
                                
                                FormPublicMethod.OnSign(screensendinfo.ScreenInfo.Obj.unique_identifier, udpStamp , GobalData.AppSoftConfigInfo.CommunicationCeritificatePath, GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd, out source, out signature);
                                NetCommSecondGeneration.set_udp_stamp(source, signature);
                                iret = NetCommSecondGeneration.restart_app_udp(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, ref off_time, ref deadline_time);
                            }
                            // This stage fails only when both the IP call and the restart fallback
                            // return non-zero.
                            if (iret != 0) {
                                message = messagePrefix + failedSuffix;
                                succeeded = false;
                            } else { 
                                // The enable-server deadline is fixed before the restart sleep.
                                // With deadline_time 60 and off_time 20, the deadline lies 60 s
                                // ahead, and about 40 s of it remain once the sleep ends.
                                now = DateTime.Now.AddMinutes(deadline_time / 60.0);
                                if (off_time > 0) {
                                    message = string.Format(GobalData.allcatalog.GetString("Restarting controller firmware (at least {0} seconds) ......"), off_time);
                                    this.fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 80, null);
                                    Thread.Sleep(off_time * 1000);
                                }
                                // Success is passed to fl with 100 before the data source is
                                // enabled. The enable result can still turn succeeded false, and
                                // the fl call at the end of the branch then reports the failure.
                                message = messagePrefix + succeededSuffix;
                                succeeded = true;
                                this.fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 100, null);
                                // 开启数据源（LED5 IP及控制器Wi-Fi IP更改后返回失败，因此需在配置完成后启用数据源）
                                if (networkMode != 0) {
                                    // Fresh stamp for the enable attempts; the retries below reuse
                                    // it or the ones signed just before each later stage.
                                    OnGetUdpStamp(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, out udpStamp);
                                    FormPublicMethod.OnSign(screensendinfo.ScreenInfo.Obj.unique_identifier, udpStamp , GobalData.AppSoftConfigInfo.CommunicationCeritificatePath, GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd, out source, out signature);
                                    NetCommSecondGeneration.set_udp_stamp(source, signature);
                                  
                                    // A 500 ms pause precedes the first enable attempt.
                                    System.Threading.Thread.Sleep(500);
                                    if (webFlag == 1) {
                                        iret = NetCommSecondGeneration.enable_screen_server(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, 2);
                                    } else {
                                        iret = NetCommSecondGeneration.enable_screen_server(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, 1);
                                    }
                                    // The log entries "first", "waitCount", "last" and "not
                                    // waitcount" show which retry stage was reached.
                                    logger.Info("first: " + iret);
                                    if (iret != 0) {
                                        OnGetUdpStamp(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, out udpStamp);
                                        FormPublicMethod.OnSign(screensendinfo.ScreenInfo.Obj.unique_identifier, udpStamp , GobalData.AppSoftConfigInfo.CommunicationCeritificatePath, GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd, out source, out signature);
                                        NetCommSecondGeneration.set_udp_stamp(source, signature);
                                        // waitCount is one plus the ceiling of (deadline_time -
                                        // off_time) / 3. For deadline_time 30 and off_time 10 that
                                        // is 1 + 22 / 3 = 1 + 7 = 8 attempts. If deadline_time is
                                        // more than two below off_time, the count is zero or less
                                        // and the loop does not run.
                                        var waitCount = (1 + (deadline_time - off_time + 3 - 1) / 3);
                                        logger.Info("waitCount: " + waitCount);
                                        // The counted attempts run back to back with no sleep
                                        // between them, stopping at the first zero return.
                                        while(waitCount > 0) {
                                            if (webFlag == 1) {
                                                iret = NetCommSecondGeneration.enable_screen_server(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, 2);
                                            } else {
                                                iret = NetCommSecondGeneration.enable_screen_server(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, 1);
                                            }
                                            waitCount--;
                                            logger.Info("waitCount--: " + waitCount);
                                            if (iret == 0) {
                                                break;
                                            }
                                        }
                                        // When the counted attempts all fail, one more single
                                        // attempt is made under a fresh stamp.
                                        if (iret != 0) {
                                            OnGetUdpStamp(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, out udpStamp);
                                            FormPublicMethod.OnSign(screensendinfo.ScreenInfo.Obj.unique_identifier, udpStamp , GobalData.AppSoftConfigInfo.CommunicationCeritificatePath, GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd, out source, out signature);
                                            NetCommSecondGeneration.set_udp_stamp(source, signature);
                                            if (webFlag == 1) {
                                                iret = NetCommSecondGeneration.enable_screen_server(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, 2);
                                            } else {
                                                iret = NetCommSecondGeneration.enable_screen_server(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, 1);
                                            }
                                            logger.Info("last: " + iret);
                                            if (iret != 0) {
                                                OnGetUdpStamp(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, out udpStamp);
                                                FormPublicMethod.OnSign(screensendinfo.ScreenInfo.Obj.unique_identifier, udpStamp , GobalData.AppSoftConfigInfo.CommunicationCeritificatePath, GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd, out source, out signature);
                                                NetCommSecondGeneration.set_udp_stamp(source, signature);
                                                // The last fallback retries without pause until the
                                                // deadline set before the restart sleep has passed.
                                                // If that deadline has already passed, the loop body
                                                // never runs and iret keeps its failing value.
                                                while (now > DateTime.Now) {
                                                    if (webFlag == 1) {
                                                        iret = NetCommSecondGeneration.enable_screen_server(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, 2);
                                                    } else {
                                                        iret = NetCommSecondGeneration.enable_screen_server(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, 1);
                                                    }
                                                    if (iret == 0) {
                                                        break;
                                                    }
                                                }
                                                // Only when every retry stage has failed does
                                                // succeeded become false; wifi_connection and
                                                // wifi_ip are then left as they were.
                                                if (iret != 0) {
                                                    succeeded = false;
                                                } else {
                                                    // Each successful enable records the same five
                                                    // values: Obj.network_mode, server_ip and
                                                    // server_port, and the two ServerSecond settings in
                                                    // the app config.
                                                    screensendinfo.ScreenInfo.Obj.network_mode = networkMode;
                                                    screensendinfo.ScreenInfo.Obj.server_ip = serverIP;
                                                    screensendinfo.ScreenInfo.Obj.server_port = serverPort;
                                                    // 保存数据源配置信息
                                                    GobalData.AppSoftConfigInfo.ServerSecondIP = serverIP;
                                                    GobalData.AppSoftConfigInfo.ServerSecondPort = serverPort;
                                                    succeeded = true;
                                                }

                                            } else {
                                                // Reached when the single last attempt succeeds.
                                                screensendinfo.ScreenInfo.Obj.network_mode = networkMode;
                                                screensendinfo.ScreenInfo.Obj.server_ip = serverIP;
                                                screensendinfo.ScreenInfo.Obj.server_port = serverPort;
                                                // 保存数据源配置信息
                                                GobalData.AppSoftConfigInfo.ServerSecondIP = serverIP;
                                                GobalData.AppSoftConfigInfo.ServerSecondPort = serverPort;
                                                succeeded = true;
                                            }
                                        } else {
                                            // Reached when one of the counted attempts succeeds.
                                            screensendinfo.ScreenInfo.Obj.network_mode = networkMode;
                                            screensendinfo.ScreenInfo.Obj.server_ip = serverIP;
                                            screensendinfo.ScreenInfo.Obj.server_port = serverPort;
                                            // 保存数据源配置信息
                                            GobalData.AppSoftConfigInfo.ServerSecondIP = serverIP;
                                            GobalData.AppSoftConfigInfo.ServerSecondPort = serverPort;
                                            succeeded = true;
                                        }
                                    }  else {
                                        logger.Info("not waitcount");
                                        // Reached when the first attempt after the 500 ms pause
                                        // succeeds.
                                        screensendinfo.ScreenInfo.Obj.network_mode = networkMode;
                                        screensendinfo.ScreenInfo.Obj.server_ip = serverIP;
                                        screensendinfo.ScreenInfo.Obj.server_port = serverPort;
                                        // 保存数据源配置信息
                                        GobalData.AppSoftConfigInfo.ServerSecondIP = serverIP;
                                        GobalData.AppSoftConfigInfo.ServerSecondPort = serverPort;
                                        succeeded = true;
                                    }
                                   
                                } else {
                                    // With networkMode 0 no server is enabled and Obj.network_mode
                                    // is not updated; success is set directly.
                                    succeeded = true;
                                    screensendinfo.ScreenInfo.Obj.wifi_connection = 1;
                                    screensendinfo.ScreenInfo.Obj.wifi_ip = wifiIP;
                                    message = messagePrefix + succeededSuffix;
                                }
                            }
                            
                            // Common end of the connected case. On success the link is marked in
                            // Obj and wifi_ip receives the wifiIP parameter, even when ipMode
                            // asked for an automatic address.
                            if (succeeded) {
                                screensendinfo.ScreenInfo.Obj.wifi_connection = 1;
                                screensendinfo.ScreenInfo.Obj.wifi_ip = wifiIP;
                                message = messagePrefix + succeededSuffix;
                            } else {
                                message = messagePrefix + failedSuffix;
                            }
                        } else if (wifiStatus.Equals("associating", StringComparison.CurrentCultureIgnoreCase) || wifiStatus.Equals("scanning", StringComparison.CurrentCultureIgnoreCase)) {
                            Thread.Sleep(1000);
                            // The poll window is deadline_time seconds from connect_wifi and
                            // starts after the one-second sleep. For example, deadline_time 45
                            // gives 0.75 minutes, so polling stops about 46 s after the first
                            // status query.
                            double minute = deadline_time / 60.0;
                            now = DateTime.Now.AddMinutes(minute);
                            // The loop ends on the first "connected" reply or when the window
                            // closes. Each pass signs a new stamp and waits 100 ms before querying
                            // again.
                            while ((now > DateTime.Now) && (!wifiStatus.Equals("connected", StringComparison.CurrentCultureIgnoreCase))) {
                                OnGetUdpStamp(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, out udpStamp, true);
                                
                                FormPublicMethod.OnSign(screensendinfo.ScreenInfo.Obj.unique_identifier, udpStamp , GobalData.AppSoftConfigInfo.CommunicationCeritificatePath, GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd, out source, out signature);
                                NetCommSecondGeneration.set_udp_stamp(source, signature);
                                Thread.Sleep(100);
                                // The same buffer is reused, and the reply is decoded and cut at
                                // the first '\0' as before.
                                iret = NetCommSecondGeneration.query_wifi_status(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, byte_status);

                                stStatus = Encoding.Unicode.GetString(byte_status);
                                wifiStatus = stStatus.Split(new char[] { '\0' })[0];

                                if (wifiStatus.Equals("connected", StringComparison.CurrentCultureIgnoreCase)) {
                                    OnGetUdpStamp(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, out udpStamp, true);
                                    
                                    FormPublicMethod.OnSign(screensendinfo.ScreenInfo.Obj.unique_identifier, udpStamp , GobalData.AppSoftConfigInfo.CommunicationCeritificatePath, GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd, out source, out signature);
                                    NetCommSecondGeneration.set_udp_stamp(source, signature);
                                    // This branch reads the network mode already stored in Obj
                                    // rather than the networkMode parameter. Mode 4 re-sends the
                                    // stored server address with type 1 and starts the native
                                    // server on the stored port, mode 1 only starts the native
                                    // server, and other values do nothing. The return values of
                                    // these calls are not used.
                                    if (screensendinfo.ScreenInfo.Obj.network_mode == 4) {
                                        NetCommSecondGeneration.set_screen_server(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, Encoding.ASCII.GetBytes(screensendinfo.ScreenInfo.Obj.server_ip), (ushort)screensendinfo.ScreenInfo.Obj.server_port, 1);
                                        NetCommSecondGeneration.Start_Native_Server((ushort)screensendinfo.ScreenInfo.Obj.server_port);
                                    } else if (screensendinfo.ScreenInfo.Obj.network_mode == 1) {
                                        NetCommSecondGeneration.Start_Native_Server((ushort)screensendinfo.ScreenInfo.Obj.server_port);
                                    } else { /* 网络模式异常 */}

                                    // Fresh stamp before the IP change.
                                    OnGetUdpStamp(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, out udpStamp, true);
                                    FormPublicMethod.OnSign(screensendinfo.ScreenInfo.Obj.unique_identifier, udpStamp , GobalData.AppSoftConfigInfo.CommunicationCeritificatePath, GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd, out source, out signature);
                                    NetCommSecondGeneration.set_udp_stamp(source, signature);
                                    // The IP call and its restart fallback repeat the connected
                                    // case, again replacing off_time and deadline_time with the
                                    // controller's new timing.
                                    if (ipMode == 1) {
                                        
                                        iret = NetCommSecondGeneration.set_screen_wifi_ip(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, Encoding.ASCII.GetBytes(wifiIP), Encoding.ASCII.GetBytes(screensendinfo.ScreenInfo.Obj.wifi_submark), Encoding.ASCII.GetBytes(screensendinfo.ScreenInfo.Obj.wifi_gateway), new byte[0], ref off_time, ref deadline_time);
                                        
                                    } else {
                                        
                                        iret = NetCommSecondGeneration.set_screen_auto_wifi_ip(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, ref off_time, ref deadline_time);
                                        
                                    }
                                    if (iret != 0) {
                                        OnGetUdpStamp(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, out udpStamp);
                                        
                                        FormPublicMethod.OnSign(screensendinfo.ScreenInfo.Obj.unique_identifier, udpStamp , GobalData.AppSoftConfigInfo.CommunicationCeritificatePath, GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd, out source, out signature);
                                        NetCommSecondGeneration.set_udp_stamp(source, signature);
                                        iret = NetCommSecondGeneration.restart_app_udp(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, ref off_time, ref deadline_time);
                                    }
                                    if (iret != 0) {
                                        message = messagePrefix + failedSuffix;
                                        succeeded = false;
                                    } else {
                                        // Unlike the connected case, no new deadline is computed
                                        // before this sleep, so the later time-bounded retry uses
                                        // the poll deadline set at the start of this branch.
                                        if (off_time > 0) {
                                            message = string.Format(GobalData.allcatalog.GetString("Restarting controller firmware (at least {0} seconds) ......"), off_time);
                                            this.fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 80, null);
                                            Thread.Sleep(off_time * 1000);
                                        }
                                        message = messagePrefix + succeededSuffix;
                                        succeeded = true;
                                        this.fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 100, null);
                                        // Fresh stamp before the enable attempts.
                                        OnGetUdpStamp(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, out udpStamp, true);
                                        FormPublicMethod.OnSign(screensendinfo.ScreenInfo.Obj.unique_identifier, udpStamp , GobalData.AppSoftConfigInfo.CommunicationCeritificatePath, GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd, out source, out signature);
                                        NetCommSecondGeneration.set_udp_stamp(source, signature);
                                        // 开启数据源（LED5 IP及控制器Wi-Fi IP更改后返回失败，因此需在配置完成后启用数据源）
                                        if (networkMode != 0) {
                                            // A 500 ms pause precedes the first enable attempt, as
                                            // in the connected case.
                                            System.Threading.Thread.Sleep(500);
                                            if (webFlag == 1) {
                                                iret = NetCommSecondGeneration.enable_screen_server(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, 2);
                                            } else {
                                                iret = NetCommSecondGeneration.enable_screen_server(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, 1);
                                            }
                                            logger.Info("first: " + iret);
                                            if (iret != 0) {
                                                OnGetUdpStamp(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, out udpStamp, true);
                                                FormPublicMethod.OnSign(screensendinfo.ScreenInfo.Obj.unique_identifier, udpStamp , GobalData.AppSoftConfigInfo.CommunicationCeritificatePath, GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd, out source, out signature);
                                                NetCommSecondGeneration.set_udp_stamp(source, signature);
                                                // Same formula as in the connected case, using the
                                                // off_time and deadline_time returned by the IP or
                                                // restart call; e.g. 30 and 10 again give 8
                                                // attempts.
                                                var waitCount = (1 + (deadline_time - off_time + 3 - 1) / 3);
                                                logger.Info("waitCount: " + waitCount);
                                                while(waitCount > 0) {
                                                    if (webFlag == 1) {
                                                        iret = NetCommSecondGeneration.enable_screen_server(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, 2);
                                                    } else {
                                                        iret = NetCommSecondGeneration.enable_screen_server(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, 1);
                                                    }
                                                    waitCount--;
                                                    logger.Info("waitCount--: " + waitCount);
                                                    if (iret == 0) {
                                                        break;
                                                    }
                                                }
                                                if (iret != 0) {
                                                    // One more single attempt under a fresh stamp once
                                                    // the counted attempts have all failed.
                                                    OnGetUdpStamp(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, out udpStamp, true);
                                                    FormPublicMethod.OnSign(screensendinfo.ScreenInfo.Obj.unique_identifier, udpStamp , GobalData.AppSoftConfigInfo.CommunicationCeritificatePath, GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd, out source, out signature);
                                                    NetCommSecondGeneration.set_udp_stamp(source, signature);
                                                    if (webFlag == 1) {
                                                        iret = NetCommSecondGeneration.enable_screen_server(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, 2);
                                                    } else {
                                                        iret = NetCommSecondGeneration.enable_screen_server(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, 1);
                                                    }
                                                    logger.Info("last: " + iret);
                                                    if (iret != 0) {
                                                        OnGetUdpStamp(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, out udpStamp, true);
                                                        FormPublicMethod.OnSign(screensendinfo.ScreenInfo.Obj.unique_identifier, udpStamp , GobalData.AppSoftConfigInfo.CommunicationCeritificatePath, GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd, out source, out signature);
                                                        NetCommSecondGeneration.set_udp_stamp(source, signature);
                                                        // now still holds the poll deadline, so after
                                                        // polling and any restart sleep it may already have
                                                        // passed, in which case this loop body does not run.
                                                        while (now > DateTime.Now) {
                                                            if (webFlag == 1) {
                                                                iret = NetCommSecondGeneration.enable_screen_server(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, 2);
                                                            } else {
                                                                iret = NetCommSecondGeneration.enable_screen_server(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, 1);
                                                            }
                                                            if (iret == 0) {
                                                                break;
                                                            }
                                                        }
                                                        if (iret != 0) {
                                                            succeeded = false;
                                                        } else {
                                                            // Each success of the enable step records the same
                                                            // five values, as in the connected case.
                                                            screensendinfo.ScreenInfo.Obj.network_mode = networkMode;
                                                            screensendinfo.ScreenInfo.Obj.server_ip = serverIP;
                                                            screensendinfo.ScreenInfo.Obj.server_port = serverPort;
                                                            // 保存数据源配置信息
                                                            GobalData.AppSoftConfigInfo.ServerSecondIP = serverIP;
                                                            GobalData.AppSoftConfigInfo.ServerSecondPort = serverPort;
                                                            succeeded = true;
                                                        }

                                                    } else {
                                                        screensendinfo.ScreenInfo.Obj.network_mode = networkMode;
                                                        screensendinfo.ScreenInfo.Obj.server_ip = serverIP;
                                                        screensendinfo.ScreenInfo.Obj.server_port = serverPort;
                                                        // 保存数据源配置信息
                                                        GobalData.AppSoftConfigInfo.ServerSecondIP = serverIP;
                                                        GobalData.AppSoftConfigInfo.ServerSecondPort = serverPort;
                                                        succeeded = true;
                                                    }
                                                } else {
                                                    screensendinfo.ScreenInfo.Obj.network_mode = networkMode;
                                                    screensendinfo.ScreenInfo.Obj.server_ip = serverIP;
                                                    screensendinfo.ScreenInfo.Obj.server_port = serverPort;
                                                    // 保存数据源配置信息
                                                    GobalData.AppSoftConfigInfo.ServerSecondIP = serverIP;
                                                    GobalData.AppSoftConfigInfo.ServerSecondPort = serverPort;
                                                    succeeded = true;
                                                }
                                            }  else {
                                                logger.Info("not waitcount");
                                                screensendinfo.ScreenInfo.Obj.network_mode = networkMode;
                                                screensendinfo.ScreenInfo.Obj.server_ip = serverIP;
                                                screensendinfo.ScreenInfo.Obj.server_port = serverPort;
                                                // 保存数据源配置信息
                                                GobalData.AppSoftConfigInfo.ServerSecondIP = serverIP;
                                                GobalData.AppSoftConfigInfo.ServerSecondPort = serverPort;
                                                succeeded = true;
                                            }
                                           
                                        } else {
                                            // networkMode 0 again completes without enabling a
                                            // server or updating Obj.network_mode.
                                            succeeded = true;
                                            screensendinfo.ScreenInfo.Obj.wifi_connection = 1;
                                            screensendinfo.ScreenInfo.Obj.wifi_ip = wifiIP;
                                            message = messagePrefix + succeededSuffix;
                                        }
                                    }
                                    // Consolidates the result inside the poll loop. Because
                                    // wifiStatus is now "connected", the loop condition ends the
                                    // loop after this pass.
                                    if (succeeded) {
                                        screensendinfo.ScreenInfo.Obj.wifi_connection = 1;
                                        screensendinfo.ScreenInfo.Obj.wifi_ip = wifiIP;
                                        message = messagePrefix + succeededSuffix;
                                    } else {
                                        message = messagePrefix + failedSuffix;
                                    }
                                } else {
                                    succeeded = false;
                                    message = messagePrefix + failedSuffix;
                                }
                            }

                            // If the window closed without a "connected" reply, the result is
                            // forced to failure whatever was assigned inside the loop.
                            if (!wifiStatus.Equals("connected", StringComparison.CurrentCultureIgnoreCase)) {
                                succeeded = false;
                                message = messagePrefix + failedSuffix;
                            }
                        } else {
                            // Any other status word fails without retry.
                            succeeded = false;
                            message = messagePrefix + failedSuffix;
                        }
                    }
                    // Final report for the second-generation path, passed with 100 on both success
                    // and failure. The early returns above bypass it.
                    this.fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 100, null);
                } else {
                    broadcastHandle = GobalData.cmdUtils.OnInitBroadCast("255.255.255.255", 5007U);
                    // Returns false directly rather than through the catch block, since there is
                    // no handle to release.
                    if (broadcastHandle == 0U) {
                        message = string.Format(messageFormat, GobalData.allcatalog.GetString("UDP broadcast initial failed!"));
                        if (this.fl != null) {
                            this.fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 0, null);
                        }

                        return false;
                    }
                    // This path passes the Wi-Fi settings stored in Obj (ssid, psk, wifi_mode,
                    // wifi_ip, wifi_submark, wifi_gateway) together with the broadcast handle and
                    // the controller's barcode and seq_id.
                    succeeded = GobalData.cmdUtils.OnConnectWifi(screensendinfo.ScreenInfo.Obj.ssid, screensendinfo.ScreenInfo.Obj.psk, screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, broadcastHandle, screensendinfo.ScreenInfo.Obj.wifi_mode, screensendinfo.ScreenInfo.Obj.wifi_ip, screensendinfo.ScreenInfo.Obj.wifi_submark, screensendinfo.ScreenInfo.Obj.wifi_gateway);
                    if (succeeded) {
                        // The broadcast handle is released before the network mode is set, so
                        // OnSetNetWorkMode does not use broadcastHandle.
                        GobalData.cmdUtils.OnUDPLogout(broadcastHandle);
                        // The network-mode step runs only after a successful join, and
                        // screensendinfo is passed on by ref.
                        succeeded = this.OnSetNetWorkMode(ref screensendinfo);
                        if (succeeded) {
                            message = messagePrefix + succeededSuffix;
                            // On this path wifi_connection is set only on success, and wifi_ip is
                            // not changed.
                            screensendinfo.ScreenInfo.Obj.wifi_connection = 1;
                            this.fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 100, null);
                        } else {
                            message = messagePrefix + failedSuffix;
                            this.fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 100, null);
                        }
                    } else {
                        // After a failed join the handle is released here, since the logout before
                        // OnSetNetWorkMode was not reached.
                        message = messagePrefix + failedSuffix;
                        this.fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 100, null);
                        GobalData.cmdUtils.OnUDPLogout(broadcastHandle);
                    }
                }
            } catch (Exception ex) {
                // Any exception on either path ends up here. It is logged, its message is kept in
                // ErrorMeg, and fl receives the failure message with 0.
                message = string.Format(messageFormat, messagePrefix + failedSuffix);
                logger.ErrorFormat("OnConnectWifi >> ERROR>{0:s}", ex.Message);
                succeeded = false;
                this.ErrorMeg = ex.Message;
                // broadcastHandle is passed whatever its value; it is still 0 when the exception
                // came from the second-generation path.
                GobalData.cmdUtils.OnUDPLogout(broadcastHandle);
                this.fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 0, null);
            }
            // Returns the result of whichever path ran. The broadcast-init failure and the
            // data-source setup failures have already returned false earlier.
            return succeeded;
        }
    }
}
