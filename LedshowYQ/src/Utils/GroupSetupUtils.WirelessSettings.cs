/*
 * Sends wireless and network settings to one LED controller screen and reports progress through
 * the fl callback: disconnecting Wi-Fi, loading a scanned SSID list into GobalData.WifiHosts,
 * configuring the access point, reading the AP Wi-Fi status, setting APN values and querying
 * installed fonts. Every method first checks the screen's potocol_version. Second-generation
 * controllers are driven through NetCommSecondGeneration, either after registering a signed UDP
 * stamp or after resolving the main IP and port with FormPublicMethod.OnGetMainIPPort. Other
 * controllers go through GobalData.cmdUtils over a UDP broadcast handle or a TCP login. Each
 * method catches exceptions, stores the message in ErrorMeg, reports a failure through fl and
 * returns false. Results come back as the bool, as fields written into screensendinfo, as
 * GobalData.WifiHosts, or as the fifth fl argument.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using LedshowCommand;
using LedshowYQ.Language;
using LedshowYQ.Utils;
using LeshowSecondCommand;
using UIA.Utils;
using Ledshow.Controller;

namespace LedshowYQ.Utils
{
    public partial class GroupSetupUtils : ITask
    {
        /// <summary>
        /// Disconnect wifi
        /// </summary>
        /// <returns></returns>
        public bool OnDisconnectWifi(ref BrireLix.ScreenSendInfo screensendinfo)
        {
            // Disconnects the screen's Wi-Fi and returns true on success. On the second-generation
            // path, success requires disconnect_wifi to return 0, and it also sets wifi_connection
            // to 0. On the other path, success is reported once the broadcast handle opens,
            // because the result of cmdUtils.OnDisconnectWifi is not examined.
            bool ret = false;

            string fmt = "{0:s}";
            string outstr = "";

            // Header and suffix texts are looked up through GobalData.allcatalog and concatenated
            // for fl messages, for example the header followed by " failed!".
            string strHeader = GobalData.allcatalog.GetString("Disconnect");
            string strFail = GobalData.allcatalog.GetString(" failed!");
            string strSuccess = GobalData.allcatalog.GetString(" successed!");

            // Broadcast handle for the first-generation path. It stays 0 on the second-generation
            // path and when broadcast initialisation fails.
            uint hUDP = 0;

            try
            {
                // The opening report passes 0 as the numeric argument. Later reports in this
                // method pass 100 on completion and 0 on broadcast or exception failure.
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Connection card") + "...", 0, null);

                ////开始控制
                outstr = string.Format(fmt, strHeader + " ......");

                // Protocol_Second selects the NetCommSecondGeneration path. Every other version
                // uses the cmdUtils UDP broadcast path.
                if (screensendinfo.ScreenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    /************************************第二代************************************/
                    string udp_stamp;
                    // The controller's UDP stamp, keyed by barcode and seq_id, is read first. It
                    // is then signed with the configured communication certificate path and
                    // password. The signed content and signature are handed to set_udp_stamp
                    // before the command itself is sent.
                    OnGetUdpStamp(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, out udp_stamp, true);
                    //签名
                    string out_content;
                    string out_sign;
                    FormPublicMethod.OnSign(screensendinfo.ScreenInfo.Obj.unique_identifier, udp_stamp, GobalData.AppSoftConfigInfo.CommunicationCeritificatePath, GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd, out out_content, out out_sign);
                    NetCommSecondGeneration.set_udp_stamp(out_content, out_sign);

                    // A return value of 0 means success. Any other value is reported as failure
                    // and leaves wifi_connection unchanged.
                    int ret_val_sync = NetCommSecondGeneration.disconnect_wifi(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id);
                    if (ret_val_sync != 0)
                    {
                        ret = false;
                        outstr = strHeader + strFail;
                    }
                    else
                    {
                        ret = true;
                        screensendinfo.ScreenInfo.Obj.wifi_connection = 0;
                        outstr = strHeader + strSuccess;
                    }


                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, outstr, 100, null);
                    /****************************************************************************/
                }
                else
                {
                    hUDP = GobalData.cmdUtils.OnInitBroadCast("255.255.255.255", 5007u);
                    if (hUDP == 0)
                    {
                        outstr = string.Format(fmt, GobalData.allcatalog.GetString("UDP broadcast initial failed!"));

                        if (fl != null)
                        {
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, outstr, 0, null);
                        }

                        return false;
                    }

                    // ssid, barcode and seq_id identify the target. The call's return is not
                    // inspected, so ret becomes true whenever this point is passed without an
                    // exception.
                    GobalData.cmdUtils.OnDisconnectWifi(screensendinfo.ScreenInfo.Obj.ssid, screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, hUDP);

                    ret = true;
                    outstr = strHeader + strSuccess;

                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, outstr, 100, null);

                    // The broadcast handle is released after the final report. If an exception
                    // occurs, the catch block releases it instead.
                    GobalData.cmdUtils.OnUDPLogout(hUDP);
                }                
            }
            catch (Exception ex)
            {
                // The exception text is appended to the failure message, logged, and kept in
                // ErrorMeg for the caller.
                outstr = string.Format(fmt, strHeader + strFail + ex.Message);
                logger.ErrorFormat("OnDisconnectWifi >> ERROR>{0:s}", ex.Message);

                ret = false;
                ErrorMeg = ex.Message;

                // hUDP may still be 0 here if the exception was thrown before the handle opened or
                // on the second-generation path.
                GobalData.cmdUtils.OnUDPLogout(hUDP);
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, outstr, 0, null);
            }

            return ret;
        }

        /// <summary>
        /// Get scaned ssids result
        /// </summary>
        /// <returns></returns>
        public bool OnGetScanResult(ref BrireLix.ScreenSendInfo screensendinfo)
        {
            //连接之前，先清下内存数据
            GobalData.WifiHosts = new WifiHost[0];

            // Fills GobalData.WifiHosts with the scanned networks and returns true when the scan
            // succeeds. The shared array is emptied before anything is sent. On the
            // second-generation path, a failed or empty scan therefore leaves an empty array. The
            // first-generation path overwrites it with whatever OnGetScanWifis produced.
            bool ret = false;

            string fmt = "{0:s}";
            string outstr = "";

            string strHeader = GobalData.allcatalog.GetString("");
            string strFail = GobalData.allcatalog.GetString(" failed!");
            string strSuccess = GobalData.allcatalog.GetString(" successed!");

            uint hUDP = 0;
            // Passed by ref to OnGetScanWifis, which writes its status into it.
            return_type retCb = new return_type();

            try
            {
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Connection card") + "...", 0, null);

                ////开始控制
                outstr = string.Format(fmt, strHeader + " ......");

                if (screensendinfo.ScreenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    string udp_stamp;
                    OnGetUdpStamp(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, out udp_stamp, true);
                    //签名
                    string out_content;
                    string out_sign;
                    FormPublicMethod.OnSign(screensendinfo.ScreenInfo.Obj.unique_identifier, udp_stamp, GobalData.AppSoftConfigInfo.CommunicationCeritificatePath, GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd, out out_content, out out_sign);
                    NetCommSecondGeneration.set_udp_stamp(out_content, out_sign);

                    // get_ssid_list writes into this 64 KiB buffer. It is decoded as UTF-16, and
                    // only the text before the first NUL character is kept, so unused buffer space
                    // never reaches the parser.
                    byte[] values = new byte[65536];
                    int ret_val = NetCommSecondGeneration.get_ssid_list(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, values);

                    IList<WifiHost> tempHosts = new List<WifiHost>();

                    if (ret_val == 0)
                    {
                        string jsonStr = Encoding.Unicode.GetString(values).Split('\0')[0];
                        // Entries are separated by ';', fields within an entry by ',', and each
                        // field is a key:value pair. For example, "signallevel:-40,ssid:Office;"
                        // yields one host with SignalLevel = IntToBytes(-40) and Ssid set to the
                        // UTF-16 bytes of "Office".
                        string[] arrSsidSignal = jsonStr.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                        for (int i = 0; i < arrSsidSignal.Length; i++)
                        {
                            WifiHost tempHost = new WifiHost();

                            string[] arrExtra = arrSsidSignal[i].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                            string[] arrSignal = arrExtra[0].Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                            // An entry is skipped only when its first field has no value part and
                            // its key is not signallevel. Otherwise the value goes through
                            // int.Parse, and a non-numeric value throws into the catch block,
                            // which fails the whole scan.
                            if (arrSignal.Length <= 1 && !arrSignal[0].Equals("signallevel"))
                            {
                                continue;
                            }
                            else
                            {
                                tempHost.SignalLevel = UtiltsHelper.IntToBytes(int.Parse(arrSignal[1]));
                            }

                            // The key of the second field is not checked. An entry is skipped when
                            // that field has no value part. Because the field is split on every
                            // ':', only the text between the first and second colon becomes the
                            // SSID.
                            string[] arrSsid = arrExtra[1].Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                            if (arrSsid.Length <= 1)
                            {
                                continue;
                            }

                            tempHost.Ssid = Encoding.Unicode.GetBytes(arrSsid[1]);

                            tempHosts.Add(tempHost);

                        }

                        // WifiHosts is replaced only when at least one entry was parsed. Success
                        // is still reported when the list is empty.
                        if (tempHosts.Count > 0)
                        {
                            GobalData.WifiHosts = tempHosts.ToArray();
                        }

                        ret = true;
                        outstr = strHeader + strSuccess;

                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, outstr, 100, null);
                    }
                    else
                    {
                        ret = false;
                        outstr = strHeader + strFail;

                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, outstr, 100, null);
                    }
                }
                else
                {
                    // Same broadcast setup as in OnDisconnectWifi: a handle of 0 ends the method
                    // with false.
                    hUDP = GobalData.cmdUtils.OnInitBroadCast("255.255.255.255", 5007u);
                    if (hUDP == 0)
                    {
                        outstr = string.Format(fmt, GobalData.allcatalog.GetString("UDP broadcast initial failed!"));

                        if (fl != null)
                        {
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, outstr, 0, null);
                        }

                        return false;
                    }

                    //开始联网获取wifi列表
                    WifiHost[] scannedHosts;
                    // OnGetScanWifis fills scannedHosts and retCb. Its array is stored in
                    // WifiHosts before it is checked, so a null result replaces the emptied array.
                    ret = GobalData.cmdUtils.OnGetScanWifis(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, hUDP, ref retCb, out scannedHosts);
                    GobalData.WifiHosts = scannedHosts;

                    //获取wifi失败
                    if (!ret || scannedHosts == null || scannedHosts.Count() <= 0)
                    {
                        // On this path, a false result, a null array and an empty array all count
                        // as failure. The handle is released before returning.
                        outstr = strHeader + strFail;

                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, outstr, 100, null);
                        GobalData.cmdUtils.OnUDPLogout(hUDP);

                        return false;
                    }

                    ret = true;
                    outstr = strHeader + strSuccess;

                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, outstr, 100, null);

                    GobalData.cmdUtils.OnUDPLogout(hUDP);
                }
            }
            catch (Exception ex)
            {
                outstr = string.Format(fmt, strHeader + strFail + ex.Message);
                logger.ErrorFormat("OnGetScanResult >> ERROR>{0:s}", ex.Message);

                ret = false;
                ErrorMeg = ex.Message;

                // Releases the broadcast handle, which is still 0 if it was never opened.
                GobalData.cmdUtils.OnUDPLogout(hUDP);
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, outstr, 0, null);
            }


            return ret;
        }

        /// <summary>
        /// Set ap wifi properties
        /// </summary>
        /// <returns></returns>
        public bool OnSetAPProperty(ref BrireLix.ScreenSendInfo screensendinfo, bool isDHCP, string ip)
        {
            // Configures the controller's Wi-Fi access point and sets wifi_connection to 2 on
            // success. The second-generation path takes ap_ssid, ap_psk and ap_wifi_ip from the
            // screen object. The isDHCP and ip arguments are only passed on the first-generation
            // path.
            bool ret = false;

            string fmt = "{0:s}";
            string outstr = "";

            string strHeader = GobalData.allcatalog.GetString("WIFI AP configuration");
            string strFail = GobalData.allcatalog.GetString(" failed!");
            string strSuccess = GobalData.allcatalog.GetString(" successed!");

            uint hUDP = 0;

            try
            {
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Connection card") + "...", 0, null);

                ////开始控制
                outstr = string.Format(fmt, strHeader + " ......");

                if (screensendinfo.ScreenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    string udp_stamp;
                    OnGetUdpStamp(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, out udp_stamp, true);
                    //签名
                    string out_content;
                    string out_sign;
                    FormPublicMethod.OnSign(screensendinfo.ScreenInfo.Obj.unique_identifier, udp_stamp, GobalData.AppSoftConfigInfo.CommunicationCeritificatePath, GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd, out out_content, out out_sign);

                    NetCommSecondGeneration.set_udp_stamp(out_content, out_sign);

                    // ap_wifi_ip is sent as ASCII bytes. A return value of 0 means success.
                    int ret_val_sync = NetCommSecondGeneration.set_ap_property(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, screensendinfo.ScreenInfo.Obj.ap_ssid, screensendinfo.ScreenInfo.Obj.ap_psk, Encoding.ASCII.GetBytes(screensendinfo.ScreenInfo.Obj.ap_wifi_ip));
                    if (ret_val_sync != 0)
                    {
                        ret = false;
                        outstr = strHeader + strFail;
                    }
                    else
                    {
                        ret = true;
                        screensendinfo.ScreenInfo.Obj.wifi_connection = 2;
                        outstr = strHeader + strSuccess;
                    }

                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, outstr, 100, null);
                    /************************************第二代************************************/
                }
                else
                {
                    // Same broadcast setup as the other methods: a handle of 0 returns false
                    // before any AP settings are sent.
                    hUDP = GobalData.cmdUtils.OnInitBroadCast("255.255.255.255", 5007u);
                    if (hUDP == 0)
                    {
                        outstr = string.Format(fmt, GobalData.allcatalog.GetString("UDP broadcast initial failed!"));

                        if (fl != null)
                        {
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, outstr, 0, null);
                        }

                        return false;
                    }

                    // When no AP SSID is stored, a three-space SSID and an empty key are sent in
                    // place of the stored values.
                    if (string.IsNullOrEmpty(screensendinfo.ScreenInfo.Obj.ap_ssid))
                    {
                        // isDHCP travels as the byte 1 when true and 0 when false. ip is passed
                        // unchanged.
                        ret = GobalData.cmdUtils.OnSetAPWifi(15, "   ", "", ip, (isDHCP ? (byte)1 : (byte)0), screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, hUDP);
                    }
                    else
                    {
                        ret = GobalData.cmdUtils.OnSetAPWifi(15, screensendinfo.ScreenInfo.Obj.ap_ssid, screensendinfo.ScreenInfo.Obj.ap_psk, ip, (isDHCP ? (byte)1 : (byte)0), screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, hUDP);
                    }

                    if (ret)
                    {
                        outstr = strHeader + strSuccess;

                        // Both paths record 2 in wifi_connection after a successful AP
                        // configuration, while a successful disconnect records 0.
                        screensendinfo.ScreenInfo.Obj.wifi_connection = 2;
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, outstr, 100, null);
                    }
                    else
                    {
                        outstr = strHeader + strFail;

                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, outstr, 100, null);
                    }
                }                
            }
            catch (Exception ex)
            {
                outstr = string.Format(fmt, strHeader + strFail + ex.Message);
                logger.ErrorFormat("OnSetAPProperty >> ERROR>{0:s}", ex.Message);

                ret = false;
                ErrorMeg = ex.Message;

                GobalData.cmdUtils.OnUDPLogout(hUDP);
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, outstr, 0, null);
            }
            // Runs after both the normal path and the catch block. On the second-generation path,
            // hUDP is still 0 here.
            GobalData.cmdUtils.OnUDPLogout(hUDP);



            return ret;
        }

        public bool OnGetAPWiFiStatus(ref BrireLix.ScreenSendInfo screensendinfo)
        {
            // Reads the access-point Wi-Fi status from a second-generation controller and, on
            // success, passes it as text in the fifth fl argument. For any other protocol version
            // nothing is sent, ret stays false, and only the opening progress report is made.
            bool ret = false;

            string fmt = "{0:s}";
            string outstr = "";

            string strHeader = GobalData.allcatalog.GetString("Check");
            string strFail = GobalData.allcatalog.GetString(" failed!");
            string strSuccess = GobalData.allcatalog.GetString(" successed!");


            try
            {
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Connection card") + "...", 0, null);
                outstr = string.Format(fmt, strHeader + " ......");
                if (screensendinfo.ScreenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    int hv_net = -1;
                    String connected_ip = "";
                    int connected_port = 0;

                    // Resolves the address and port used to reach the controller. A false result
                    // with port -40 is reported with the multiple-controllers message. Any other
                    // failure gets the generic failure text.
                    ret = FormPublicMethod.OnGetMainIPPort(screensendinfo.ScreenInfo, out connected_ip, out connected_port);

                    if (!ret)
                    {
                        if (connected_port == -40)
                        {
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"), 0, null);
                        }
                        else
                        {
                            outstr = string.Format(fmt, strHeader + strFail);

                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, outstr, 0, null);
                        }
                        return false;
                    }

                    int ap_status = -1;

                    // The login user comes from the configuration. The password is
                    // GobalData.communicationPwd when it is non-empty, otherwise SecondLoginPwd.
                    // ap_status stays -1 unless the call writes it, and a non-zero return counts
                    // as failure.
                    hv_net = NetCommSecondGeneration.get_ap_wifi_status(Encoding.ASCII.GetBytes(connected_ip), (ushort)connected_port, GobalData.AppSoftConfigInfo.SecondLoginUser, string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, ref ap_status);
                    if (hv_net != 0)
                    {
                        ret = false;

                        outstr = string.Format(fmt, strHeader + strFail);
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, outstr, 0, null);
                    }
                    else
                    {
                        outstr = string.Format(fmt, strHeader + strSuccess);

                        ret = true;
                        // ap_status is passed as its decimal string, so a status of 1 arrives as
                        // "1" in the extra argument.
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, outstr, 100, ap_status.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                outstr = string.Format(fmt, strHeader + strFail + ex.Message);
                logger.ErrorFormat("OnGetAPWiFiStatus >> ERROR>{0:s}", ex.Message);

                ret = false;
                ErrorMeg = ex.Message;

                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, outstr, 0, null);
            }
            return ret;
        }

        public bool OnSetAPNProperty(ref BrireLix.ScreenSendInfo screensendinfo, IDictionary<string, string> apnProperty)
        {
            // Writes APN settings to the controller and returns true only when every write
            // succeeds. The second-generation path reads the keys ppp_apn, ppp_number,
            // ppp_username and ppp_password from apnProperty, so a missing key throws
            // KeyNotFoundException into the catch block. The first-generation path sends each
            // dictionary entry as a separate property.
            bool ret = false;

            string fmt = "{0:s}";
            string outstr = "";

            string strHeader = GobalData.allcatalog.GetString("Set APN");
            string strFail = GobalData.allcatalog.GetString(" failed!");
            string strSuccess = GobalData.allcatalog.GetString(" successed!");

            // Session handle filled by OnTCPAndLogin and then used for every OnSetProperty call
            // and for the logout.
            uint udpHandle = 0;
            return_type retCb = new return_type();

            try
            {
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Connection card") + "...", 0, null);

                string device_ip = "";

                ////开始控制
                outstr = string.Format(fmt, strHeader + " ......");
                if (screensendinfo.ScreenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                                        int hv_net = -1;
                    String connected_ip = "";
                    int connected_port = 0;

                    // Same address resolution and -40 handling as in OnGetAPWiFiStatus.
                    ret = FormPublicMethod.OnGetMainIPPort(screensendinfo.ScreenInfo, out connected_ip, out connected_port);

                    if (!ret)
                    {
                        if (connected_port == -40)
                        {
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"), 0, null);
                        }
                        else
                        {
                            outstr = string.Format(fmt, strHeader + strFail);

                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, outstr, 0, null);
                        }
                        return false;
                    }

                    // Uses the same password choice as get_ap_wifi_status. The four APN values are
                    // passed in the fixed order: APN, number, user name, password.
                    hv_net = NetCommSecondGeneration.set_apn(Encoding.ASCII.GetBytes(connected_ip), (ushort)connected_port, GobalData.AppSoftConfigInfo.SecondLoginUser, string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, apnProperty["ppp_apn"], apnProperty["ppp_number"],apnProperty["ppp_username"],apnProperty["ppp_password"]);

                    if (hv_net != 0)
                    {
                        ret = false;

                        outstr = string.Format(fmt, strHeader + strFail);
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, outstr, 0, null);
                    }
                    else
                    {
                        outstr = string.Format(fmt, strHeader + strSuccess);

                        ret = true;
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, outstr, 100, null);
                    }
                }
                else
                {
                    // Opens a TCP session and logs in. Either a false return or a non-zero
                    // retCb.r_status is treated as failure.
                    ret = GobalData.cmdUtils.OnTCPAndLogin(ref screensendinfo, ref udpHandle, ref retCb, true, ref device_ip);

                    // Progress on this path goes 40 after login, 90 before the writes, and 100 on
                    // success.
                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, outstr, 40, null);
                    if (!ret || retCb.r_status != 0)
                    {
                        outstr = string.Format(fmt, strHeader + strFail);

                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, outstr, 0, null);

                        return false;
                    }

                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, outstr, 90, null);

                    // Entries are written in the dictionary's enumeration order, using the default
                    // timeout and the NACK resend count and wait time. The first failed write logs
                    // out and returns false without attempting the remaining entries.
                    foreach (var apn in apnProperty)
                    {
                        ret = GobalData.cmdUtils.OnSetProperty(udpHandle, GobalData.DEFULT_TIMEOUT_SEC, ref retCb, 0, apn.Key, apn.Value, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
               
                        if (!ret)
                        {
                            outstr = string.Format(fmt, strHeader + strFail);

                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, outstr, 0, null);

                            GobalData.cmdUtils.OnTCPLogout(screensendinfo, udpHandle, ref retCb, true);

                            return ret;
                        }
                    }
                    
                    ret = true;
                    // The session is closed before the success report. is_binding is then set to 1
                    // on the screen object.
                    GobalData.cmdUtils.OnTCPLogout(screensendinfo, udpHandle, ref retCb, true);

                    outstr = string.Format(fmt, strHeader + strSuccess);

                    screensendinfo.ScreenInfo.Obj.is_binding = 1;
                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, outstr, 100, null);
                }

                return ret;
            }
            catch (Exception ex)
            {
                ret = false;
                ErrorMeg = ex.Message;

                outstr = string.Format(fmt, strHeader + strFail + ex.Message);

                // The catch block also calls OnTCPLogout, with udpHandle still 0 if the exception
                // came before login or on the second-generation path.
                GobalData.cmdUtils.OnTCPLogout(screensendinfo, udpHandle, ref retCb, true);

                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, outstr, 0, null);

                return false;
            }
        }

        public bool OnQueryInstallFont(BrireLix.ScreenSendInfo screensendinfo)
        {
            // Queries installed system and custom fonts from a second-generation controller and
            // passes them to fl as one string shaped like "system:[A;B;]custom:[C;]".
            // screensendinfo is taken by value here. For any other protocol version, ret stays
            // false and a failure is reported.
            bool ret = false;
            string result = "";
            // Messages in this method end with a CRLF through this format.
            string strFormat = "{0}\r\n";

            string strHeader = GobalData.allcatalog.GetString("Check");
            string strFail = GobalData.allcatalog.GetString(" failed!");
            string strSuccess = GobalData.allcatalog.GetString(" successed!");

            try
            {
                string fonts = "";
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Connection card") + "...", 0, null);

                if (screensendinfo.ScreenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    String connected_ip = "";
                    int connected_port = 0;
                    ret = FormPublicMethod.OnGetMainIPPort(screensendinfo.ScreenInfo, out connected_ip, out connected_port);

                    if (!ret)
                    {
                        if (connected_port == -40)
                        {
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"), 0, null);
                        }
                        else
                        {
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, " failed!", 0, null);
                        }
                        return false;
                    }

                    // Reading the barcode works as a login check before the font query. The buffer
                    // is LCDW_MIN bytes long.
                    byte[] barcodeBuffer = new byte[LCDW_MIN];

                    int yzbarcode = -1;

                    yzbarcode = NetCommSecondGeneration.get_barcode(Encoding.ASCII.GetBytes(connected_ip), (ushort)connected_port, GobalData.AppSoftConfigInfo.SecondLoginUser, string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, barcodeBuffer);
                    // Return code 22 is reported as a wrong password and also sets van_user to
                    // "pwd". Any other non-zero code is reported as a generic failure.
                    if (yzbarcode == 22)
                    {
                        screensendinfo.ScreenInfo.Obj.van_user = "pwd";

                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Password is error!"), 0, null);
                        return false;
                    }
                    else if (yzbarcode != 0)
                    {
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, string.Format(strFormat, strHeader + strFail), 0, null);
                        return false;
                    }
                    else
                    {

                        byte[] sysValues = new byte[65536];
                        byte[] customValues = new byte[65536];

                        // query_font uses the same address, user and password choice as
                        // get_barcode and fills the system and custom buffers. A non-zero return
                        // leaves ret false.
                        int out_font_value1 = NetCommSecondGeneration.query_font(Encoding.ASCII.GetBytes(connected_ip), (ushort)connected_port, GobalData.AppSoftConfigInfo.SecondLoginUser, string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, sysValues, customValues);
                        if (out_font_value1 == 0)
                        {

                            string sysStr = Encoding.Unicode.GetString(sysValues);
                            string customStr = Encoding.Unicode.GetString(customValues);
                            // Both buffers are decoded as UTF-16 and cut at the first NUL, then
                            // split into records on '['. The loops start at 1, so the first piece
                            // is skipped. Inside a record, ';' separates a family part from a
                            // language part, each a comma pair. For a record
                            // "family,Arial;lang,en", arrFamily[1] is Arial and arrLang[1] is en.
                            string[] arrSys = sysStr.Split('\0')[0].Split(new char[] { '[' }, StringSplitOptions.RemoveEmptyEntries);
                            string[] arrCustom = customStr.Split('\0')[0].Split(new char[] { '[' }, StringSplitOptions.RemoveEmptyEntries);

                            fonts += "system:[";

                            string zh = "";
                            string en = "";
                            string enBefor = "";
                            // isAdd and isErr are reset for each system record. The custom loop
                            // does not reset them, so it starts with the values left by the last
                            // system record.
                            bool isAdd = false;
                            bool isErr = false;

                            for (int i = 1; i < arrSys.Length; i++)
                            {
                                isAdd = false;
                                isErr = false;
                                string[] arrExtra = arrSys[i].Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                                string[] arrFamily = arrExtra[0].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                                string[] arrLang = arrExtra[1].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                                // A record whose first family field is not "family"
                                // (case-insensitive) is skipped before zh or en are updated.
                                if (!arrFamily[0].Equals("family", StringComparison.CurrentCultureIgnoreCase))
                                {
                                    continue;
                                }

                                //如果发现存在重复字体就跳过
                                if (arrLang[1].Equals("zh-cn") && zh.Equals(arrFamily[1])) continue;
                                // Duplicates are detected only against the last zh-cn name and the
                                // last other-language name. A name that reappears after a
                                // different name of its language is listed again.
                                if (!arrLang[1].Equals("zh-cn") && en.Equals(arrFamily[1])) continue;

                                if (arrLang[1].Equals("zh-cn"))
                                    zh = arrFamily[1];
                                else
                                    en = arrFamily[1];

                                // With a Chinese UI language, every zh-cn name is listed. A
                                // non-zh-cn name is listed only when enBefor is non-empty and
                                // differs from it. Since enBefor is set to the current name
                                // afterwards, the first non-zh-cn name is never listed: Arial
                                // followed by Verdana lists only Verdana.
                                if (GobalData.languageTypeEnum == LanguageTypeEnum.SimplifiedChinese || GobalData.languageTypeEnum == LanguageTypeEnum.TraditionalChinese)
                                {
                                    //如果是zh-cn就先添加
                                    if (arrLang[1].Equals("zh-cn"))
                                    {
                                        fonts += arrFamily[1] + ";";
                                        isAdd = true;
                                    }
                                    else
                                    {
                                        isErr = false;

                                        if (!string.IsNullOrEmpty(enBefor) && !enBefor.Equals(arrFamily[1]) && !isAdd)
                                        {
                                            fonts += arrFamily[1] + ";";
                                        }
                                        enBefor = en;
                                    }

                                }
                                else
                                {
                                    // Otherwise only non-zh-cn names are listed. zh-cn records are
                                    // skipped after zh has already been updated.
                                    if (!arrLang[1].Equals("zh-cn"))
                                    {
                                        fonts += arrFamily[1] + ";";
                                        isErr = true;
                                    }
                                    else
                                    {
                                        //如果不是符合条件值，直接跳过后面的数据不查询
                                        continue;
                                    }
                                }
                            }

                            // Closes the system list and opens the custom list in the same string.
                            fonts += "]custom:[";

                            for (int i = 1; i < arrCustom.Length; i++)
                            {
                                string[] arrExtra = arrCustom[i].Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                                string[] arrFamily = arrExtra[0].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                                string[] arrLang = arrExtra[1].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                                //如果发现存在重复字体就跳过
                                if (arrLang[1].Equals("zh-cn") && zh.Equals(arrFamily[1])) continue;
                                // Unlike the system loop, this loop updates zh and en before the
                                // family check, so a skipped non-family record still takes part in
                                // duplicate detection.
                                if (!arrLang[1].Equals("zh-cn") && en.Equals(arrFamily[1])) continue;

                                if (arrLang[1].Equals("zh-cn"))
                                    zh = arrFamily[1];
                                else
                                    en = arrFamily[1];

                                if (!arrFamily[0].Equals("family", StringComparison.CurrentCultureIgnoreCase))
                                {
                                    continue;
                                }

                                // Applies the same language rules as the system loop, except that
                                // isAdd is never reset here. Once a zh-cn name has been listed
                                // with a Chinese UI, later non-zh-cn custom names are not listed.
                                // enBefor and the last zh and en names carry over from the system
                                // loop, so a custom font equal to the last system font of its
                                // language is dropped.
                                if (GobalData.languageTypeEnum == LanguageTypeEnum.SimplifiedChinese || GobalData.languageTypeEnum == LanguageTypeEnum.TraditionalChinese)
                                {
                                    //如果是zh-cn就先添加
                                    if (arrLang[1].Equals("zh-cn"))
                                    {
                                        fonts += arrFamily[1] + ";";
                                        isAdd = true;
                                    }
                                    else
                                    {
                                        isErr = false;

                                        if (!string.IsNullOrEmpty(enBefor) && !enBefor.Equals(arrFamily[1]) && !isAdd)
                                        {
                                            fonts += arrFamily[1] + ";";
                                        }
                                        enBefor = en;
                                    }

                                }
                                else
                                {
                                    if (!arrLang[1].Equals("zh-cn"))
                                    {
                                        fonts += arrFamily[1] + ";";
                                        isErr = true;
                                    }
                                    else
                                    {
                                        //如果不是符合条件值，直接跳过后面的数据不查询
                                        continue;
                                    }
                                }
                            }

                            // Closes the custom list; the string is only passed to fl when ret is
                            // true.
                            fonts += "]";

                            ret = true;
                        }
                        else
                        {
                            ret = false;
                        }
                    }
                }

                // ret is true only after a successful font query. The font string goes in the
                // fifth fl argument, and failures send null there.
                if (ret)
                {
                    result = string.Format(strFormat, strHeader + strSuccess);
                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, result, 100, fonts);
                }
                else
                {
                    result = string.Format(strFormat, strHeader + strFail);

                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, result, 100, null);
                }
            }
            catch (Exception ex)
            {
                ret = false;
                ErrorMeg = ex.Message;

                // The exception text is kept in ErrorMeg but not added to the failure message
                // reported through fl.
                result = string.Format(strFormat, strHeader + strFail);

                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, result, 0, null);
            }

            return ret;
        }


    }
}
