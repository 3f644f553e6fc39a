/*
 * Reconfigures the network address and server connection of one LED controller, waits through its
 * restart, then records the accepted values in the ScreenSendInfo object and in the global config.
 * Second-generation controllers are driven by NetCommSecondGeneration calls, and each call must be
 * preceded by a freshly signed UDP stamp. Device type 9816 works through a logged-in TCP handle.
 * The other second-generation devices work over UDP, opening a TCP session only to upload a TLS
 * certificate. First-generation controllers are reached through a broadcast handle from
 * GobalData.cmdUtils, and the controller's status is checked after every step. Progress goes out
 * through LogHandle, and any exception ends in the catch block with false.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using UIA.Utils;
using LedshowCommand;
using System.Runtime.InteropServices;
using System.Net.NetworkInformation;
using System.IO;
using Ledshow.Controller;
using Global=LedshowYQ.GobalData;
using System.Security.Cryptography.X509Certificates;
using LedshowYQ.BrireLix;
using System.Net.Sockets;
using System.Threading;
using Ledshow.CRC;

namespace LedshowYQ.Utils
{
    public partial class GroupSetupUtils : ITask
    {
        /// <summary>
        /// Changes the IP and client/server mode of one controller and waits for it to come back.
        /// Returns true only when the controller accepted every step, and on success the new values
        /// are also written into screensendinfo. maxtime_tick is an out value: the latest moment
        /// the caller should keep waiting for the restart to finish. It starts as "now" and is
        /// pushed forward only when the controller reports a restart time.
        /// </summary>
        public bool OnForceSetIPAddress(ref ScreenSendInfo screensendinfo, int ipMode, String ip, String submark, String gateway, int networkMode, int webFlag, String serverIP, int serverPort, String ftpServerIP, int ftpServerPort, String webUserID, String tlsFile, String tlsKey, String certificate, out DateTime maxtime_tick)
        {
            // This is the value returned at the end. Every early return passes false explicitly
            // and the catch block sets false, so true comes only from a path that reached its
            // success branch.
            bool bRes = false;
            // This only wraps a string. The s specifier has no effect on a string argument, so
            // string.Format(strOutput, x) yields x unchanged.
            String strOutput = "{0:s}";
            string strMessage = "";

            // These localized fragments are looked up once and joined by concatenation into the
            // failure and success messages. The suffixes carry their own leading space.
            string strSetScreenICommand = GobalData.allcatalog.GetString("Set screen IP address command");
            string failedSuffix = GobalData.allcatalog.GetString(" failed!");
            string succeededSuffix = GobalData.allcatalog.GetString(" successed!");

            // Used only by the first-generation path. It stays 0 on the second-generation path,
            // which holds its sessions in IntPtr handles.
            UInt32 dwHand = 0;
            // Shared by every first-generation command. Each call refills it, so r_status and
            // r_error must be read right after the call they belong to.
            LedshowCommand.return_type retpkt = new LedshowCommand.return_type();

            // The address from before the change. The first-generation path puts it back into the
            // object before the force-set, so later steps and logs still point at the old address
            // until the controller restarts.
            String ipOriginal = screensendinfo.ScreenInfo.Obj.ip;
            // Assigned before the try block because an out parameter must be set on every path,
            // including the early returns and the catch. A caller on a path that reported no
            // restart time gets the current time.
            maxtime_tick = DateTime.Now;
            try
            {
                strMessage = string.Format(strOutput, strSetScreenICommand + " ......");
                // The fourth LogHandle argument is the progress value sent with the message. This
                // method uses 0 at the start and on failure, 80 while the controller restarts, 90
                // once a restart was accepted, and 100 on success.
                LogHandle(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Connection card") + "...", 0, null);


                // Protocol version 2 is the second-generation controller, driven through
                // NetCommSecondGeneration. Any other value takes the first-generation UDP
                // broadcast path further down.
                if (screensendinfo.ScreenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    // rawSources and signCA are reused by every stamp refresh in this branch.
                    String rawSources, signCA;
                    // Every second-generation UDP command is preceded by a freshly signed stamp.
                    // That is why the get-stamp, sign and set_udp_stamp triple repeats before each
                    // call below. Do not drop one when reordering calls, or the next command goes
                    // out with an old stamp.
                    OnGetUdpStamp(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, out rawSources, true);
                    // OnSign reads rawSources and writes the signed form back into the same
                    // variable, with the signature in signCA; both then go to set_udp_stamp. The
                    // OnGetUdpStamp call above is the only one passing true as its last argument;
                    // every later refresh passes false.
                    FormPublicMethod.OnSign(screensendinfo.ScreenInfo.Obj.unique_identifier, rawSources, GobalData.AppSoftConfigInfo.CommunicationCeritificatePath, GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd, out rawSources, out signCA);
                    LeshowSecondCommand.NetCommSecondGeneration.set_udp_stamp(rawSources, signCA);
                    String strtemp;
                    X509Certificate x509comp = null;
                    // min and sec stay 0 until a set-IP or restart call fills them by ref.
                    // tempValue holds the return code of the latest native call, and 0 means
                    // success throughout this method.
                    int min = 0;
                    int sec = 0;
                    int reval = 0;
                    Int32 tempValue;
                    String existip;
                    int existport;
                    // Finds the main IP and port to log in on. When no target is found, existport
                    // carries an error code: -40 means more than one controller answered on the
                    // LAN.
                    bool exist = FormPublicMethod.OnGetMainIPPort(screensendinfo.ScreenInfo.Obj, out existip, out existport,
                        false, false, true);
                    // Device type 9816 takes its own path, which ends in its own return. It uses a
                    // TCP login handle for the IP change. The other second-generation devices do
                    // it over UDP.
                    if (screensendinfo.ScreenInfo.Obj.device_type == 9816)
                    {
                        // No session is open yet, so both failure returns only log. The -40 case
                        // gets its own message; any other lookup failure logs the bare failure
                        // suffix.
                        if (!exist)
                        {
                            if (existport == -40)
                            {
                                LogHandle(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip,
                                    GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"), 0, null);
                                return false;
                            }
                            else
                            {
                                LogHandle(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip,
                                GobalData.allcatalog.GetString(" failed!"), 0, null);
                                return false;
                            }
                        }
                        // The last argument is 2 for device 9816 and 0 for everything else. Inside
                        // this branch it is therefore always 2. The saved communication password
                        // wins over the configured default whenever it is non-empty.
                        System.IntPtr tempHand = LeshowSecondCommand.NetCommSecondGeneration.net_login(Encoding.ASCII.GetBytes(existip), (ushort)existport, GobalData.AppSoftConfigInfo.SecondLoginUser, string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, screensendinfo.ScreenInfo.Obj.device_type == 9816 ? 2 : 0);
                        // A zero handle means the login failed. Nothing has to be logged out
                        // before returning.
                        if (tempHand == System.IntPtr.Zero)
                        {
                            LogHandle(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip,
                                GobalData.allcatalog.GetString("TCP connection control card failed!"), 0, null);
                            return false;
                        }
                        // Server mode is switched off (0) before the new settings are written. Its
                        // result is overwritten below and is never checked.
                        tempValue = LeshowSecondCommand.NetCommSecondGeneration.enable_screen_server(
                                screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, 0);
                        // networkMode 0 leaves the server settings alone. 5 is the TLS client
                        // mode. Any other value is passed straight through as the communication
                        // type.
                        if (networkMode != 0)
                        {
                            if (networkMode == 5)
                            {
                                // With no tlsFile, no certificate is uploaded, but the server is
                                // still set below with the Tls type.
                                if (!string.IsNullOrEmpty(tlsFile))
                                {
                                    // The PEM export goes to a file named after the controller's
                                    // unique identifier, inside the project resource folder. An
                                    // old copy is deleted first, and the short pause gives the
                                    // delete time to finish before the new file is written.
                                    string pemPath = GobalData.ProjectPath + GobalData.projectResourcePicPath + "\\" + screensendinfo.ScreenInfo.Obj.unique_identifier + ".pem";
                                    if (File.Exists(pemPath))
                                    {
                                        File.Delete(pemPath);
                                        System.Threading.Thread.Sleep(200);
                                    }
                                    DateTime expiretime = new DateTime(), nextvisibletime = new DateTime();
                                    // The material certificate, opened with its password, is
                                    // written to pemPath. The certificate is read back from that
                                    // file below, and the path itself is handed to set_tls_dwhand.
                                    GobalData.TLSUtils.ExportToCerFile(GobalData.AppSoftConfigInfo.MaterialCeritificatePath, pemPath, GobalData.AppSoftConfigInfo.MaterialCeritificatePwd, ref expiretime, ref nextvisibletime);

                                    Int32 seqs = 0;
                                    Int32 CIDs = 0;
                                    strtemp = "";
                                    // Verifies the material certificate and reads out the CID,
                                    // sequence and extra string needed to build the TLS info. If
                                    // it fails, the session is logged out and the whole call
                                    // returns false.
                                    reval = UtiltsHelper.OnVerifyFileData("", GobalData.AppSoftConfigInfo.MaterialCeritificatePath, GobalData.AppSoftConfigInfo.MaterialCeritificatePwd, out CIDs, out seqs, out strtemp, false, false);
                                    if (reval != (int)CertificateError.ERR_SUCCESS)
                                    {
                                        LeshowSecondCommand.NetCommSecondGeneration.net_logout(tempHand);
                                        return false;
                                    }
                                    else
                                    {
                                        // The certificate is loaded from the exported file with
                                        // the password of the material certificate.
                                        x509comp = new X509Certificate(pemPath, GobalData.AppSoftConfigInfo.MaterialCeritificatePwd);
                                        String comsha1 = x509comp.GetCertHashString();

                                        // Upper case is required by the main controller, as the
                                        // original comment says. The loop then puts a colon
                                        // between every byte pair, working from the end so that
                                        // earlier insert positions stay valid. A 40-character
                                        // SHA-1 hex string gets 19 colons, at positions 38, 36,
                                        // ... down to 2. The resulting string is not passed on
                                        // below.
                                        comsha1 = comsha1.ToUpper(); //maincontroller只认大写
                                        int stringlenth = comsha1.Length;
                                        int stringtimes = stringlenth / 2 - 1;
                                        for (int index = stringtimes * 2; index > 0; index = index - 2)
                                        {
                                            comsha1 = comsha1.Insert(index, ":");
                                        }

                                        // The TLS info is built from the sequence and CID returned
                                        // by OnVerifyFileData, the tlsKey parameter, the extra
                                        // string strtemp, and the hash name sha1.
                                        TLSInfo TLS = UtiltsHelper.OnCreateTLS(seqs, CIDs, tlsKey, strtemp, "sha1");
                                        // The TLS structure is copied into unmanaged memory so it
                                        // can be handed to the native call as a pointer.
                                        int size = Marshal.SizeOf(typeof(TLSInfo));
                                        IntPtr strPointer = Marshal.AllocHGlobal(size);
                                        Marshal.StructureToPtr(TLS, strPointer, false);
                                        // Runs over the logged-in TCP handle and addresses the
                                        // controller at the main IP and port found earlier. Its
                                        // return code in tempValue is replaced by the
                                        // set_screen_server result below.
                                        tempValue = LeshowSecondCommand.NetCommSecondGeneration.set_tls_dwhand(tempHand, Encoding.ASCII.GetBytes(existip), (ushort)existport, pemPath, strPointer, tlsKey, certificate, "0");
                                    }
                                }
                                // The UDP stamp is refreshed here because set_screen_server is a
                                // stamped UDP call; it does not use the TCP handle.
                                OnGetUdpStamp(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, out rawSources, false);
                                FormPublicMethod.OnSign(screensendinfo.ScreenInfo.Obj.unique_identifier, rawSources, GobalData.AppSoftConfigInfo.CommunicationCeritificatePath, GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd, out rawSources, out signCA);
                                LeshowSecondCommand.NetCommSecondGeneration.set_udp_stamp(rawSources, signCA);
                                // In TLS mode the server address comes from the serverIP/serverPort
                                // parameters, as in the other modes.
                                tempValue = LeshowSecondCommand.NetCommSecondGeneration.set_screen_server(
                                        screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, Encoding.ASCII.GetBytes(serverIP),
                                        (ushort)serverPort, (int)CommunicationType.Tls);
                            }
                            else
                            {
                                OnGetUdpStamp(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, out rawSources, false);
                                FormPublicMethod.OnSign(screensendinfo.ScreenInfo.Obj.unique_identifier, rawSources, GobalData.AppSoftConfigInfo.CommunicationCeritificatePath, GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd, out rawSources, out signCA);
                                LeshowSecondCommand.NetCommSecondGeneration.set_udp_stamp(rawSources, signCA);
                                tempValue = LeshowSecondCommand.NetCommSecondGeneration.set_screen_server(
                                        screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, Encoding.ASCII.GetBytes(serverIP), (ushort)serverPort,
                                        networkMode);
                            }
                        }

                        // The new address is applied through the logged-in TCP handle. An empty
                        // DDNS is sent as an empty byte array, not as null. min and sec return the
                        // controller's minimum and maximum restart times in seconds.
                        tempValue = LeshowSecondCommand.NetCommSecondGeneration.set_screen_ip_dwhand(tempHand, Encoding.ASCII.GetBytes(ip), Encoding.ASCII.GetBytes(submark), Encoding.ASCII.GetBytes(gateway), string.IsNullOrEmpty(screensendinfo.ScreenInfo.Obj.ddns) ? new byte[] { } : Encoding.ASCII.GetBytes(screensendinfo.ScreenInfo.Obj.ddns), ref min, ref sec);
                        // On failure the TCP session is logged out first. The message is logged
                        // under the old address, because Obj.ip has not been changed yet.
                        if (tempValue != 0)
                        {
                            LeshowSecondCommand.NetCommSecondGeneration.net_logout(tempHand);
                            strMessage = strSetScreenICommand + failedSuffix;
                            bRes = false;
                            LogHandle(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip,
                                strMessage, 0, null);
                            return bRes;
                        }
                        else
                        {
                            // The port is reset to 80 after an IP change.
                            screensendinfo.ScreenInfo.Obj.ip = ip;
                            // On this path only ip, gateway, subnet mask and port are written into
                            // Obj. ip_mode and network_mode keep their old values.
                            screensendinfo.ScreenInfo.Obj.gateway = gateway;
                            screensendinfo.ScreenInfo.Obj.subnetmask = submark;
                            screensendinfo.ScreenInfo.Obj.tcp_port = 80;

                            // The wait deadline is set from sec. Only the minimum time (min) is
                            // slept unconditionally; after that, server mode is polled until the
                            // deadline.
                            maxtime_tick = DateTime.Now.AddSeconds(sec);
                            // With min 0 nothing is slept, but the deadline still comes from sec.
                            // For example, min 10 and sec 30 sleep 10 seconds and leave about 20
                            // seconds for polling below.
                            if (min > 0)
                            {
                                strMessage = string.Format(GobalData.allcatalog.GetString("Restarting controller firmware (at least {0} seconds) ......"), min);
                                LogHandle(screensendinfo.ScreenInfo.Obj.unique_identifier, ip, strMessage, 80, null);
                                Thread.Sleep(min * 1000);
                            }
                            // With networkMode 0 the server is not re-enabled. tempValue is still
                            // the 0 from set_screen_ip_dwhand, so the check below reports success.
                            if (networkMode != 0)
                            {
                                // tempValue is seeded with -1 so that, if the deadline has already
                                // passed, the single extra attempt after the loop still runs.
                                tempValue = -1;
                                // Each poll waits 500 ms and stamps afresh before its attempt. In
                                // the example above, at most about 40 attempts fit into the
                                // remaining 20 seconds, fewer because each call also takes time.
                                while (maxtime_tick > DateTime.Now)
                                {
                                    Thread.Sleep(500);
                                    OnGetUdpStamp(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, out rawSources, false);
                                    FormPublicMethod.OnSign(screensendinfo.ScreenInfo.Obj.unique_identifier, rawSources, GobalData.AppSoftConfigInfo.CommunicationCeritificatePath, GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd, out rawSources, out signCA);
                                    LeshowSecondCommand.NetCommSecondGeneration.set_udp_stamp(rawSources, signCA);
                                    if (networkMode == 5)
                                    {
                                        tempValue = LeshowSecondCommand.NetCommSecondGeneration.enable_screen_server(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, (int)CommunicationType.Tls);
                                    }
                                    else
                                    {
                                        // The non-TLS modes enable the server with type 1 in this
                                        // branch, whatever networkMode was.
                                        tempValue = LeshowSecondCommand.NetCommSecondGeneration.enable_screen_server(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, 1);
                                    }
                                    if (tempValue == 0)
                                    {
                                        break;
                                    }
                                }
                                // This attempt runs both when the loop timed out without success
                                // and when the deadline had already passed so the loop never ran.
                                if (tempValue != 0)
                                {
                                    OnGetUdpStamp(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, out rawSources, false);
                                    FormPublicMethod.OnSign(screensendinfo.ScreenInfo.Obj.unique_identifier, rawSources, GobalData.AppSoftConfigInfo.CommunicationCeritificatePath, GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd, out rawSources, out signCA);
                                    LeshowSecondCommand.NetCommSecondGeneration.set_udp_stamp(rawSources, signCA);
                                    if (networkMode == 5)
                                    {
                                        tempValue = LeshowSecondCommand.NetCommSecondGeneration.enable_screen_server(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, (int)CommunicationType.Tls);
                                    }
                                    else
                                    {
                                        tempValue = LeshowSecondCommand.NetCommSecondGeneration.enable_screen_server(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, 1);
                                    }
                                }
                            }
                            // If re-enabling the server never returned 0, the call fails;
                            // otherwise the server settings are stored and success is reported.
                            if (tempValue != 0)
                            {
                                LeshowSecondCommand.NetCommSecondGeneration.net_logout(tempHand);
                                strMessage = strSetScreenICommand + failedSuffix;
                                LogHandle(screensendinfo.ScreenInfo.Obj.unique_identifier, ip, strMessage, 0, null);
                                return false;
                            }
                            // These lines also run when networkMode is 0. In that case serverIP
                            // and serverPort are stored even though no set_screen_server call sent
                            // them.
                            screensendinfo.ScreenInfo.Obj.server_ip = serverIP;
                            screensendinfo.ScreenInfo.Obj.server_port = serverPort;
                            GobalData.AppSoftConfigInfo.ServerSecondIP = serverIP;
                            GobalData.AppSoftConfigInfo.ServerSecondPort = serverPort;
                            strMessage = strSetScreenICommand + succeededSuffix;
                            bRes = true;
                            // The session is logged out after the values are stored, and success
                            // is logged at 100 under the new address.
                            LeshowSecondCommand.NetCommSecondGeneration.net_logout(tempHand);
                            LogHandle(screensendinfo.ScreenInfo.Obj.unique_identifier, ip, strMessage, 100, null);
                        }
                        // Always true here, because every failure inside this branch has already
                        // returned.
                        return bRes;
                    }
                    // This point is reached only by second-generation devices other than 9816. In
                    // TLS mode the certificate is pushed over a short TCP session first, and
                    // everything after that runs over UDP.
                    if (networkMode == 5)
                    {
                        // The same lookup-failure handling as the 9816 path. Without a found
                        // address the certificate session cannot be opened, so the call stops
                        // before any UDP command is sent.
                        if (!exist)
                        {
                            if (existport == -40)
                            {
                                LogHandle(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip,
                                    GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"), 0, null);
                                return false;
                            }
                            else
                            {
                                LogHandle(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip,
                                GobalData.allcatalog.GetString(" failed!"), 0, null);
                                return false;
                            }
                        }
                        // device_type is never 9816 here, so the last login argument is always 0
                        // on this path.
                        System.IntPtr tempHand = LeshowSecondCommand.NetCommSecondGeneration.net_login(Encoding.ASCII.GetBytes(existip), (ushort)existport, GobalData.AppSoftConfigInfo.SecondLoginUser, string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, screensendinfo.ScreenInfo.Obj.device_type == 9816 ? 2 : 0);
                        if (tempHand == System.IntPtr.Zero)
                        {
                            LogHandle(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip,
                                GobalData.allcatalog.GetString("TCP connection control card failed!"), 0, null);
                            return false;
                        }
                        // Export, verification and upload repeat the 9816 TLS steps, with the same
                        // pemPath rule and the same logout and false return when verification
                        // fails.
                        if (!string.IsNullOrEmpty(tlsFile))
                        {
                            string pemPath = GobalData.ProjectPath + GobalData.projectResourcePicPath + "\\" + screensendinfo.ScreenInfo.Obj.unique_identifier + ".pem";
                            if (File.Exists(pemPath))
                            {
                                File.Delete(pemPath);
                                System.Threading.Thread.Sleep(200);
                            }
                            DateTime expiretime = new DateTime(), nextvisibletime = new DateTime();
                            GobalData.TLSUtils.ExportToCerFile(GobalData.AppSoftConfigInfo.MaterialCeritificatePath, pemPath, GobalData.AppSoftConfigInfo.MaterialCeritificatePwd, ref expiretime, ref nextvisibletime);

                            Int32 seqs = 0;
                            Int32 CIDs = 0;
                            strtemp = "";
                            reval = UtiltsHelper.OnVerifyFileData("", GobalData.AppSoftConfigInfo.MaterialCeritificatePath, GobalData.AppSoftConfigInfo.MaterialCeritificatePwd, out CIDs, out seqs, out strtemp, false, false);
                            if (reval != (int)CertificateError.ERR_SUCCESS)
                            {
                                LeshowSecondCommand.NetCommSecondGeneration.net_logout(tempHand);
                                return false;
                            }
                            else
                            {
                                x509comp = new X509Certificate(pemPath, GobalData.AppSoftConfigInfo.MaterialCeritificatePwd);
                                String comsha1 = x509comp.GetCertHashString();

                                comsha1 = comsha1.ToUpper(); //maincontroller只认大写
                                int stringlenth = comsha1.Length;
                                int stringtimes = stringlenth / 2 - 1;
                                for (int index = stringtimes * 2; index > 0; index = index - 2)
                                {
                                    comsha1 = comsha1.Insert(index, ":");
                                }

                                TLSInfo TLS = UtiltsHelper.OnCreateTLS(seqs, CIDs, tlsKey, strtemp, "sha1");
                                int size = Marshal.SizeOf(typeof(TLSInfo));
                                IntPtr strPointer = Marshal.AllocHGlobal(size);
                                Marshal.StructureToPtr(TLS, strPointer, false);
                                tempValue = LeshowSecondCommand.NetCommSecondGeneration.set_tls_dwhand(tempHand, Encoding.ASCII.GetBytes(existip), (ushort)existport, pemPath, strPointer, tlsKey, certificate, "0");
                            }
                        }
                        // The TCP session is closed as soon as the certificate step is done.
                        // Everything below addresses the controller by barcode and seq_id over
                        // stamped UDP.
                        LeshowSecondCommand.NetCommSecondGeneration.net_logout(tempHand);
                    }
                    OnGetUdpStamp(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, out rawSources, false);
                    FormPublicMethod.OnSign(screensendinfo.ScreenInfo.Obj.unique_identifier, rawSources, GobalData.AppSoftConfigInfo.CommunicationCeritificatePath, GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd, out rawSources, out signCA);
                    LeshowSecondCommand.NetCommSecondGeneration.set_udp_stamp(rawSources, signCA);
                    OnGetUdpStamp(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, out rawSources, false);
                    FormPublicMethod.OnSign(screensendinfo.ScreenInfo.Obj.unique_identifier, rawSources, GobalData.AppSoftConfigInfo.CommunicationCeritificatePath, GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd, out rawSources, out signCA);
                    LeshowSecondCommand.NetCommSecondGeneration.set_udp_stamp(rawSources, signCA);
                    // Server mode is switched off before the IP change. Codes 16 and 256 are
                    // retried once a second, up to ServerFailRepeatCount times. Any other non-zero
                    // code falls through to the failure check right away.
                    tempValue = LeshowSecondCommand.NetCommSecondGeneration.enable_screen_server(
                            screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, 0);
                    // The retry budget comes from ServerFailRepeatCount, and the same variable is
                    // reused for the last retry stage further down. For example, a count of 3 with
                    // code 16 every time gives 3 retries about a second apart, then the failure
                    // check. A count of 0 or less allows no retry.
                    int serverFClearCount = GobalData.ServerFailRepeatCount;
                    while ((tempValue == 16 || tempValue == 256) && (serverFClearCount > 0))
                    {
                        OnGetUdpStamp(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, out rawSources, false);
                        FormPublicMethod.OnSign(screensendinfo.ScreenInfo.Obj.unique_identifier, rawSources, GobalData.AppSoftConfigInfo.CommunicationCeritificatePath, GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd, out rawSources, out signCA);
                        LeshowSecondCommand.NetCommSecondGeneration.set_udp_stamp(rawSources, signCA);
                        Thread.Sleep(1000);
                        tempValue = LeshowSecondCommand.NetCommSecondGeneration.enable_screen_server(
                                screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, 0);
                        serverFClearCount--;
                        if (tempValue == 0)
                        {
                            break;
                        }
                    }
                    // This failure returns before any address or server setting has been sent, so
                    // the controller keeps its old configuration.
                    if (tempValue != 0)
                    {
                        strMessage = strSetScreenICommand + failedSuffix;
                        bRes = false;
                        LogHandle(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip,
                            strMessage, 0, null);
                        return bRes;
                    }

                    // The IP mode is written into the object before the controller has confirmed
                    // the change. It is not rolled back if a later step fails.
                    screensendinfo.ScreenInfo.Obj.ip_mode = ipMode;
                    // networkMode 0 skips every server step, so web_flag, server_ip and
                    // server_port in Obj stay unchanged.
                    if (networkMode != 0)
                    {
                        OnGetUdpStamp(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, out rawSources, false);
                        FormPublicMethod.OnSign(screensendinfo.ScreenInfo.Obj.unique_identifier, rawSources, GobalData.AppSoftConfigInfo.CommunicationCeritificatePath, GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd, out rawSources, out signCA);
                        LeshowSecondCommand.NetCommSecondGeneration.set_udp_stamp(rawSources, signCA);
                        // Stored before the controller has accepted any server setting, and left
                        // changed if a later step fails.
                        screensendinfo.ScreenInfo.Obj.web_flag = webFlag;
                        if (networkMode == 5)
                        {
                            // TLS mode sends the serverIP/serverPort parameters here, as the
                            // 9816 path does.
                            tempValue = LeshowSecondCommand.NetCommSecondGeneration.set_screen_server(
                                screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, Encoding.ASCII.GetBytes(serverIP),
                                (ushort)serverPort, (int)CommunicationType.Tls);
                        }
                        else if(webFlag == 1)
                        {
                            // With webFlag 1, the web user ID has to be set before the server is
                            // set to the PrivateApp1 type. A failure here stops the whole call.
                            tempValue = LeshowSecondCommand.NetCommSecondGeneration.set_web_user_id(
                                screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, screensendinfo.ScreenInfo.Obj.web_user);
                            if (tempValue != 0)
                            {
                                strMessage = strSetScreenICommand + failedSuffix;
                                bRes = false;
                                LogHandle(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip,
                                    strMessage, 0, null);
                                return bRes;
                            }
                            OnGetUdpStamp(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, out rawSources, false);
                            FormPublicMethod.OnSign(screensendinfo.ScreenInfo.Obj.unique_identifier, rawSources, GobalData.AppSoftConfigInfo.CommunicationCeritificatePath, GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd, out rawSources, out signCA);
                            LeshowSecondCommand.NetCommSecondGeneration.set_udp_stamp(rawSources, signCA);
                            tempValue = LeshowSecondCommand.NetCommSecondGeneration.set_screen_server(
                                screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, Encoding.ASCII.GetBytes(serverIP),
                                (ushort)serverPort, (int)CommunicationType.PrivateApp1);
                        }
                        else
                        {
                            tempValue = LeshowSecondCommand.NetCommSecondGeneration.set_screen_server(
                                screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, Encoding.ASCII.GetBytes(serverIP),
                                (ushort)serverPort, (int)CommunicationType.PrivateNoApp);
                        }
                        // One check covers whichever set_screen_server call ran. For webFlag 1,
                        // the set_web_user_id result has already been checked above.
                        if (tempValue != 0)
                        {
                            strMessage = strSetScreenICommand + failedSuffix;
                            bRes = false;
                            LogHandle(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip,
                                strMessage, 0, null);
                            return bRes;
                        }
                        else
                        {
                            // Second-generation server settings go to ServerSecondIP and
                            // ServerSecondPort. The first-generation path writes Server_IP and
                            // Server_Port instead.
                            screensendinfo.ScreenInfo.Obj.server_ip = serverIP;
                            screensendinfo.ScreenInfo.Obj.server_port = serverPort;
                            GobalData.AppSoftConfigInfo.ServerSecondIP = serverIP;
                            GobalData.AppSoftConfigInfo.ServerSecondPort = serverPort;
                        }
                    }
                    OnGetUdpStamp(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, out rawSources, false);
                    FormPublicMethod.OnSign(screensendinfo.ScreenInfo.Obj.unique_identifier, rawSources, GobalData.AppSoftConfigInfo.CommunicationCeritificatePath, GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd, out rawSources, out signCA);
                    LeshowSecondCommand.NetCommSecondGeneration.set_udp_stamp(rawSources, signCA);
                    // A static IP sends the address, mask, gateway and DDNS. Any other mode asks
                    // the controller to pick its own address. Either call fills min and sec with
                    // the restart times.
                    if (ipMode == (int)IPModel.IPModelType.STATIC)
                    {
                        tempValue = LeshowSecondCommand.NetCommSecondGeneration.set_screen_ip(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, Encoding.ASCII.GetBytes(ip), Encoding.ASCII.GetBytes(submark), Encoding.ASCII.GetBytes(gateway), string.IsNullOrEmpty(screensendinfo.ScreenInfo.Obj.ddns) ? new byte[] { } : Encoding.ASCII.GetBytes(screensendinfo.ScreenInfo.Obj.ddns), ref min, ref sec);
                        if (tempValue == 0)
                        {
                            screensendinfo.ScreenInfo.Obj.ip = ip;
                            screensendinfo.ScreenInfo.Obj.gateway = gateway;
                            screensendinfo.ScreenInfo.Obj.subnetmask = submark;
                            screensendinfo.ScreenInfo.Obj.tcp_port = 80;
                        }
                    }
                    else
                    {
                        // min and sec come back from this call just as they do from set_screen_ip,
                        // and they set the restart wait below.
                        tempValue = LeshowSecondCommand.NetCommSecondGeneration.set_screen_auto_ip(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, ref min, ref sec);
                    }
                    // If setting the IP fails, the app is restarted instead, and the call can
                    // still succeed. The IP, gateway and mask in the object are then left
                    // unchanged.
                    if (tempValue != 0)
                    {
                        OnGetUdpStamp(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, out rawSources, false);
                        FormPublicMethod.OnSign(screensendinfo.ScreenInfo.Obj.unique_identifier, rawSources, GobalData.AppSoftConfigInfo.CommunicationCeritificatePath, GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd, out rawSources, out signCA);
                        LeshowSecondCommand.NetCommSecondGeneration.set_udp_stamp(rawSources, signCA);
                        // restart_app_udp refills min and sec, so the deadline below uses the
                        // restart's own times, not those of the failed set-IP call.
                        tempValue = LeshowSecondCommand.NetCommSecondGeneration.restart_app_udp(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, ref min, ref sec);
                        if (tempValue != 0)
                        {
                            strMessage = strSetScreenICommand + failedSuffix;
                            bRes = false;
                            LogHandle(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip,
                                strMessage, 0, null);
                            return bRes;
                        }
                        maxtime_tick = DateTime.Now.AddSeconds(sec);
                        if (min > 0)
                        {
                            strMessage = string.Format(GobalData.allcatalog.GetString("Restarting controller firmware (at least {0} seconds) ......"), min);
                            LogHandle(screensendinfo.ScreenInfo.Obj.unique_identifier, ip, strMessage, 80, null);
                            Thread.Sleep(min * 1000);
                        }
                        // With min above 0, the message logged at 90 is the restart message. With
                        // min 0 it is still the opening command text ending in ......, because
                        // nothing earlier on this path reassigned strMessage.
                        bRes = true;
                        LogHandle(screensendinfo.ScreenInfo.Obj.unique_identifier, ip, strMessage, 90, null);
                    }
                    else
                    {
                        // The same wait as the fallback above, using the min and sec returned by
                        // the set-IP call.
                        maxtime_tick = DateTime.Now.AddSeconds(sec);
                        if (min > 0)
                        {
                            strMessage = string.Format(GobalData.allcatalog.GetString("Restarting controller firmware (at least {0} seconds) ......"), min);
                            LogHandle(screensendinfo.ScreenInfo.Obj.unique_identifier, ip, strMessage, 80, null);
                            Thread.Sleep(min * 1000);
                        }
                        bRes = true;
                        LogHandle(screensendinfo.ScreenInfo.Obj.unique_identifier, ip, strMessage, 90, null);
                    }
                    // After the restart, server mode is switched back on with the type that
                    // matches the mode. Retries run in stages: one immediate attempt, a counted
                    // loop, one more attempt, polling until the deadline, then
                    // ServerFailRepeatCount tries 5 seconds apart.
                    if (networkMode != 0)
                    {
                        OnGetUdpStamp(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, out rawSources, false);
                        FormPublicMethod.OnSign(screensendinfo.ScreenInfo.Obj.unique_identifier, rawSources, GobalData.AppSoftConfigInfo.CommunicationCeritificatePath, GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd, out rawSources, out signCA);
                        LeshowSecondCommand.NetCommSecondGeneration.set_udp_stamp(rawSources, signCA);
                        // The 500 ms pause comes after the stamp is set and before the first
                        // attempt to re-enable the server.
                        System.Threading.Thread.Sleep(500);
                        // The type follows the same rule as the set_screen_server calls above:
                        // mode 5 gives Tls, webFlag 1 gives PrivateApp1, and anything else gives
                        // PrivateNoApp. The server is therefore switched back on with the type it
                        // was configured for. Every later stage repeats this choice.
                        if (networkMode == 5)
                        {
                            tempValue = LeshowSecondCommand.NetCommSecondGeneration.enable_screen_server(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, (int)CommunicationType.Tls);
                        }
                        else if(webFlag == 1)
                        {
                            tempValue = LeshowSecondCommand.NetCommSecondGeneration.enable_screen_server(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, (int)CommunicationType.PrivateApp1);
                        }
                        else
                        {
                            tempValue = LeshowSecondCommand.NetCommSecondGeneration.enable_screen_server(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, (int)CommunicationType.PrivateNoApp);
                        }
                        logger.Info("first: " + tempValue);
                        if (tempValue != 0)
                        {
                            // One attempt for every started 3 seconds between min and sec, plus
                            // one. For example, min 10 and sec 25 give 1 + (15 + 2) / 3 = 1 + 5 =
                            // 6. The attempts do not sleep between them.
                            int waitCount = 1 + (sec - min + 3 - 1) / 3;
                            logger.Info("waitCount: " + waitCount);
                            // If sec is below min, the count can reach 0. For example, min 10 and
                            // sec 5 give 1 + (-3) / 3 = 0, because integer division truncates
                            // toward zero, and the loop is skipped. Equal min and sec give exactly
                            // 1 attempt.
                            while (waitCount > 0)
                            {
                                OnGetUdpStamp(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, out rawSources, false);
                                FormPublicMethod.OnSign(screensendinfo.ScreenInfo.Obj.unique_identifier, rawSources, GobalData.AppSoftConfigInfo.CommunicationCeritificatePath, GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd, out rawSources, out signCA);
                                LeshowSecondCommand.NetCommSecondGeneration.set_udp_stamp(rawSources, signCA);
                                if (networkMode == 5)
                                {
                                    tempValue = LeshowSecondCommand.NetCommSecondGeneration.enable_screen_server(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, (int)CommunicationType.Tls);
                                }
                                else if (webFlag == 1)
                                {
                                    tempValue = LeshowSecondCommand.NetCommSecondGeneration.enable_screen_server(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, (int)CommunicationType.PrivateApp1);
                                }
                                else
                                {
                                    tempValue = LeshowSecondCommand.NetCommSecondGeneration.enable_screen_server(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, (int)CommunicationType.PrivateNoApp);
                                }

                                // The count drops after each attempt, so the loop makes at most
                                // waitCount calls, counting the one that succeeds.
                                waitCount--;
                                logger.Info("waitCount--: " + waitCount);
                                if (tempValue == 0)
                                {
                                    break;
                                }
                            }
                            // One more attempt after the counted loop, with the same stamp and
                            // type rule.
                            if (tempValue != 0)
                            {
                                OnGetUdpStamp(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, out rawSources, false);
                                FormPublicMethod.OnSign(screensendinfo.ScreenInfo.Obj.unique_identifier, rawSources, GobalData.AppSoftConfigInfo.CommunicationCeritificatePath, GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd, out rawSources, out signCA);
                                LeshowSecondCommand.NetCommSecondGeneration.set_udp_stamp(rawSources, signCA);
                                if (networkMode == 5)
                                {
                                    tempValue = LeshowSecondCommand.NetCommSecondGeneration.enable_screen_server(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, (int)CommunicationType.Tls);
                                }
                                else if (webFlag == 1)
                                {
                                    tempValue = LeshowSecondCommand.NetCommSecondGeneration.enable_screen_server(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, (int)CommunicationType.PrivateApp1);
                                }
                                else
                                {
                                    tempValue = LeshowSecondCommand.NetCommSecondGeneration.enable_screen_server(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, (int)CommunicationType.PrivateNoApp);
                                }
                                logger.Info("last: " + tempValue);
                                if (tempValue != 0)
                                {
                                    // The deadline from sec may already have passed after the min
                                    // sleep and the attempts above, and then this loop does
                                    // nothing. Unlike the 9816 path, it polls with no pause
                                    // between attempts.
                                    while (maxtime_tick > DateTime.Now)
                                    {
                                        OnGetUdpStamp(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, out rawSources, false);
                                        FormPublicMethod.OnSign(screensendinfo.ScreenInfo.Obj.unique_identifier, rawSources, GobalData.AppSoftConfigInfo.CommunicationCeritificatePath, GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd, out rawSources, out signCA);
                                        LeshowSecondCommand.NetCommSecondGeneration.set_udp_stamp(rawSources, signCA);
                                        if (networkMode == 5)
                                        {
                                            tempValue = LeshowSecondCommand.NetCommSecondGeneration.enable_screen_server(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, (int)CommunicationType.Tls);
                                        }
                                        else if (webFlag == 1)
                                        {
                                            tempValue = LeshowSecondCommand.NetCommSecondGeneration.enable_screen_server(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, (int)CommunicationType.PrivateApp1);
                                        }
                                        else
                                        {
                                            tempValue = LeshowSecondCommand.NetCommSecondGeneration.enable_screen_server(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, (int)CommunicationType.PrivateNoApp);
                                        }
                                        if (tempValue == 0)
                                        {
                                            break;
                                        }
                                    }
                                    if (tempValue != 0)
                                    {
                                        serverFClearCount = GobalData.ServerFailRepeatCount;
                                        // The last stage sleeps 5 seconds after every failed
                                        // attempt, including the final one. A count of 3 means up
                                        // to 3 attempts and 15 seconds of sleep.
                                        while (serverFClearCount > 0)
                                        {
                                            OnGetUdpStamp(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, out rawSources, false);
                                            FormPublicMethod.OnSign(screensendinfo.ScreenInfo.Obj.unique_identifier, rawSources, GobalData.AppSoftConfigInfo.CommunicationCeritificatePath, GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd, out rawSources, out signCA);
                                            LeshowSecondCommand.NetCommSecondGeneration.set_udp_stamp(rawSources, signCA);
                                            if (networkMode == 5)
                                            {
                                                tempValue = LeshowSecondCommand.NetCommSecondGeneration.enable_screen_server(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, (int)CommunicationType.Tls);
                                            }
                                            else if (webFlag == 1)
                                            {
                                                tempValue = LeshowSecondCommand.NetCommSecondGeneration.enable_screen_server(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, (int)CommunicationType.PrivateApp1);
                                            }
                                            else
                                            {
                                                tempValue = LeshowSecondCommand.NetCommSecondGeneration.enable_screen_server(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, (int)CommunicationType.PrivateNoApp);
                                            }
                                            if (tempValue == 0)
                                            {
                                                break;
                                            }
                                            Thread.Sleep(5000);
                                            serverFClearCount--;
                                        }
                                    }
                                    // A failure here does not return at once. The final check
                                    // below logs it and keeps bRes false.
                                    if (tempValue != 0)
                                    {
                                        bRes = false;
                                    }
                                    else
                                    {
                                        // network_mode and the server address are saved only once
                                        // server mode is back on.
                                        screensendinfo.ScreenInfo.Obj.network_mode = networkMode;
                                        screensendinfo.ScreenInfo.Obj.server_ip = serverIP;
                                        screensendinfo.ScreenInfo.Obj.server_port = serverPort;
                                        GobalData.AppSoftConfigInfo.ServerSecondIP = serverIP;
                                        GobalData.AppSoftConfigInfo.ServerSecondPort = serverPort;
                                        bRes = true;
                                    }
                                }
                                else
                                {
                                    // Reached when the single attempt after the counted loop
                                    // succeeded. The stored values match every other success
                                    // branch.
                                    screensendinfo.ScreenInfo.Obj.network_mode = networkMode;
                                    screensendinfo.ScreenInfo.Obj.server_ip = serverIP;
                                    screensendinfo.ScreenInfo.Obj.server_port = serverPort;
                                    GobalData.AppSoftConfigInfo.ServerSecondIP = serverIP;
                                    GobalData.AppSoftConfigInfo.ServerSecondPort = serverPort;
                                    bRes = true;
                                }
                            }
                            else
                            {
                                // Reached when an attempt inside the counted loop succeeded.
                                screensendinfo.ScreenInfo.Obj.network_mode = networkMode;
                                screensendinfo.ScreenInfo.Obj.server_ip = serverIP;
                                screensendinfo.ScreenInfo.Obj.server_port = serverPort;
                                GobalData.AppSoftConfigInfo.ServerSecondIP = serverIP;
                                GobalData.AppSoftConfigInfo.ServerSecondPort = serverPort;
                                bRes = true;
                            }
                        }
                        else
                        {
                            // Reached when the first attempt after the restart succeeded, so no
                            // counted loop ran.
                            logger.Info("not waitcount");
                            screensendinfo.ScreenInfo.Obj.network_mode = networkMode;
                            screensendinfo.ScreenInfo.Obj.server_ip = serverIP;
                            screensendinfo.ScreenInfo.Obj.server_port = serverPort;
                            GobalData.AppSoftConfigInfo.ServerSecondIP = serverIP;
                            GobalData.AppSoftConfigInfo.ServerSecondPort = serverPort;
                            bRes = true;
                        }
                    }
                    else
                    {
                        // With networkMode 0, tempValue is still the 0 from the set-IP or restart
                        // call. network_mode in Obj is not updated.
                        bRes = true;
                    }

                    // The final result depends only on the last return code. A second-generation
                    // success also marks the controller as bound.
                    if (tempValue != 0)
                    {
                        strMessage = strSetScreenICommand + failedSuffix;
                        bRes = false;
                        LogHandle(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip,
                            strMessage, 0, null);
                    }
                    else
                    {
                        bRes = true;
                        strMessage = strSetScreenICommand + succeededSuffix;
                        // is_binding is set only on success. A failure leaves it as it was.
                        screensendinfo.ScreenInfo.Obj.is_binding = (int)IS_BINDING.IS_BINDING_TRUE;
                        LogHandle(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip,
                            strMessage, 100, null);
                    }
                }
                else
                {
                    // The first-generation path reaches the controller by UDP broadcast on port
                    // 5007, so a controller outside the PC's subnet can be reached too. A handle
                    // of 0 means the broadcast socket could not be opened.
                    dwHand = GobalData.cmdUtils.OnInitBroadCast("255.255.255.255", 5007u);
                    if (dwHand == 0)
                    {
                        strMessage = string.Format(strOutput, GobalData.allcatalog.GetString("UDP broadcast initial failed!"));
                        if (LogHandle != null)
                        {
                            LogHandle(screensendinfo.ScreenInfo.Obj.unique_identifier, ip, strMessage, 0, null);
                        }
                        return false;
                    }

                    // Every first-generation command takes the same timeout, NACK resend count and
                    // resend wait from GobalData. Login uses the user and pwd stored in Obj. A
                    // call counts as accepted only when it returns true and retpkt.r_status is 0.
                    bRes = GobalData.cmdUtils.OnUserLogin(dwHand, GobalData.DEFULT_TIMEOUT_SEC, ref retpkt, screensendinfo.ScreenInfo.Obj.user, screensendinfo.ScreenInfo.Obj.pwd, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                    if (!bRes || retpkt.r_status != 0)
                    {
                        // Error 17 at login means a controller model mismatch. It is reported
                        // separately from other login failures.
                        if (retpkt.r_error == 17)
                        {
                            strMessage = string.Format(strOutput, GobalData.allcatalog.GetString("Controller model mismatch!"));
                            if (LogHandle != null)
                            {
                                LogHandle(screensendinfo.ScreenInfo.Obj.unique_identifier, ip, strMessage, 0, null);
                            }
                            // From here on, every failure after a successful broadcast init logs
                            // the handle out before returning.
                            GobalData.cmdUtils.OnUDPLogout(dwHand);
                            return false;
                        }
                        else
                        {
                            strMessage = string.Format(strOutput, GobalData.allcatalog.GetString("Logining control card failed!"));
                            if (LogHandle != null)
                            {
                                LogHandle(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, strMessage, 0, null);
                            }
                            GobalData.cmdUtils.OnUDPLogout(dwHand);
                            return false;
                        }
                    }

                    // For a manual IP, the third octet of the new address (the ip parameter) is
                    // compared with the built-in WiFi AP address. If they match, the change is
                    // refused.
                    if (ipMode != (int)IPModel.IPModelType.AUTO)
                    {
                        //首先判断IP是否和内置的无线WIFI是同一个网段的
                        if (!string.IsNullOrEmpty(screensendinfo.ScreenInfo.Obj.ap_wifi_ip) && screensendinfo.ScreenInfo.Obj.ap_wifi_ip.Split('.')[2] == ip.Split('.')[2])
                        {
                            // For example, ap_wifi_ip a.b.4.1 and ip c.d.4.20 share the third
                            // octet 4, so the change is refused even though the first two octets
                            // differ. An ip with fewer than three dots makes the index throw, and
                            // the call ends in the catch block.
                            strMessage = string.Format(strOutput, GobalData.allcatalog.GetString("IP and the same segment of built-in WiFi!"));
                            if (LogHandle != null)
                            {
                                // SendMessage is filled only when a LogHandle is attached.
                                screensendinfo.SendMessage = strMessage;
                                LogHandle(screensendinfo.ScreenInfo.Obj.unique_identifier, ip, strMessage, 0, null);
                            }
                            GobalData.cmdUtils.OnUDPLogout(dwHand);
                            return false;
                        }
                    }

                    // The controller name is written again from Obj.place before the network
                    // settings. If that fails, nothing else is changed.
                    bRes = GobalData.cmdUtils.OnSetProperty(dwHand, GobalData.DEFULT_TIMEOUT_SEC, ref retpkt, 0, "ControllerName", screensendinfo.ScreenInfo.Obj.place, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                    if (!bRes)
                    {
                        strMessage = string.Format(strOutput, strSetScreenICommand + failedSuffix);
                        LogHandle(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, strMessage, 0, null);
                        GobalData.cmdUtils.OnUDPLogout(dwHand);
                        return false;
                    }
                    // With webFlag 1, the webUserID parameter is sent as the WebUserID property
                    // before the IP mode changes. A failure here stops the call.
                    if (webFlag == 1)
                    {
                        bRes = GobalData.cmdUtils.OnSetProperty(dwHand, GobalData.DEFULT_TIMEOUT_SEC, ref retpkt, 0, "WebUserID", webUserID, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                        if (!bRes)
                        {
                            strMessage = string.Format(strOutput, strSetScreenICommand + failedSuffix);
                            LogHandle(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, strMessage, 0, null);
                            GobalData.cmdUtils.OnUDPLogout(dwHand);
                            return false;
                        }
                    }

                    // ipMode is cast to byte for this command, and the controller is named by
                    // barcode and seq_id.
                    bRes = GobalData.cmdUtils.OnNetworkSetIpMode((byte)ipMode, screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, dwHand, ref retpkt, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                    if (!bRes || retpkt.r_status != 0)
                    {
                        strMessage = string.Format(strOutput, strSetScreenICommand + failedSuffix);
                        GobalData.cmdUtils.OnUDPLogout(dwHand);
                        LogHandle(screensendinfo.ScreenInfo.Obj.unique_identifier, ip, strMessage, 0, null);
                        return false;
                    }
                    // ip_mode changes in Obj only after the controller accepted the mode. It
                    // decides the wait at the end of this path.
                    screensendinfo.ScreenInfo.Obj.ip_mode = ipMode;
                    if (ipMode != (int)IPModel.IPModelType.AUTO)
                    {
                        if (LogHandle != null)
                        {
                            // strMessage here is still the opening command text ending in ......,
                            // and it is logged at progress 0.
                            LogHandle(screensendinfo.ScreenInfo.Obj.unique_identifier, ip, strMessage, 0, null);
                        }
                        // The bytes 0xfe,0xff are read little-endian as the Int16 value -2, which
                        // is passed as the port to SetDevParam. Its return value is not checked.
                        byte[] nvalue = new byte[] { 0xfe, 0xff };
                        Int16 sendPort = BitConverter.ToInt16(nvalue, 0);

                        byte[] sendPortArray = new byte[6];
                        LedNetServerLibAPI.SetDevParam(dwHand, 0, 0, 5, 2, sendPort, 150, sendPortArray);
                        if (ipOriginal != screensendinfo.ScreenInfo.Obj.ip)
                        {
                            screensendinfo.ScreenInfo.Obj.ip = ipOriginal;
                        }
                        // A 500 ms pause separates SetDevParam from the force-set command.
                        System.Threading.Thread.Sleep(500);
                        // The new IP, mask and gateway are forced by barcode and sequence ID. This
                        // works over broadcast even if the controller's current address is
                        // unreachable. On success the FTP address is moved to the new IP on port
                        // 21.
                        bRes = GobalData.cmdUtils.OnNetworkForceSetIPAddress(dwHand, GobalData.DEFULT_TIMEOUT_SEC, ref retpkt, ip, submark, gateway, screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                        if (!bRes || retpkt.r_status != 0)
                        {
                            strMessage = string.Format(strOutput, strSetScreenICommand + failedSuffix);
                            GobalData.cmdUtils.OnUDPLogout(dwHand);
                            LogHandle(screensendinfo.ScreenInfo.Obj.unique_identifier, ip, strMessage, 0, null);
                            return false;
                        }
                        else
                        {
                            // FTP moves to the new address on port 21. When networkMode is
                            // CLIENT_IP, these fields are overwritten later with the ftpServerIP
                            // and ftpServerPort parameters.
                            screensendinfo.ScreenInfo.Obj.ftp_ip = ip;
                            screensendinfo.ScreenInfo.Obj.ftp_port = 21;
                        }
                    }

                    // Client mode is reset to 0 (off) first, using the object's current server
                    // settings. After that, only CLIENT_IP turns it back on, with the new server
                    // and FTP settings.
                    bRes = GobalData.cmdUtils.OnNetworkEnableClientMode(dwHand, GobalData.DEFULT_TIMEOUT_SEC, ref retpkt, 0, screensendinfo.ScreenInfo.Obj.server_ip, (UInt16)screensendinfo.ScreenInfo.Obj.server_port, screensendinfo.ScreenInfo.Obj.web_user, (UInt16)screensendinfo.ScreenInfo.Obj.heartbeat_interval, screensendinfo.ScreenInfo.Obj.network_id, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                    if (!bRes || retpkt.r_status != 0)
                    {
                        strMessage = string.Format(strOutput, strSetScreenICommand + failedSuffix);
                        GobalData.cmdUtils.OnUDPLogout(dwHand);
                        LogHandle(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, strMessage, 0, null);
                        return false;
                    }

                    // For any networkMode other than CLIENT_IP, client mode stays off after the
                    // reset above. The server and FTP fields in Obj are then left unchanged, apart
                    // from the FTP move to the new address.
                    if (networkMode == (int)IPNetworkModel.IPNetworkModelType.CLIENT_IP)
                    {
                        bRes = GobalData.cmdUtils.OnNetworkEnableClientMode(dwHand, GobalData.DEFULT_TIMEOUT_SEC, ref retpkt, (byte)networkMode, serverIP, (UInt16)serverPort, screensendinfo.ScreenInfo.Obj.web_user, (UInt16)screensendinfo.ScreenInfo.Obj.heartbeat_interval, screensendinfo.ScreenInfo.Obj.network_id, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                        if (!bRes || retpkt.r_status != 0)
                        {
                            strMessage = string.Format(strOutput, strSetScreenICommand + failedSuffix);
                            GobalData.cmdUtils.OnUDPLogout(dwHand);
                            LogHandle(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, strMessage, 0, null);
                            return false;
                        }
                        // The FTP identity is the barcode. When there is no barcode, the sequence
                        // ID is used instead.
                        String sendid = String.IsNullOrEmpty(screensendinfo.ScreenInfo.Obj.barcode) ? screensendinfo.ScreenInfo.Obj.seq_id : screensendinfo.ScreenInfo.Obj.barcode;
                        // The remote FTP server gets GobalData.FtpUser and FtpPwd together with
                        // the ftpServerIP and ftpServerPort parameters.
                        bRes = GobalData.cmdUtils.OnNetworkSetRemoteFtpServer(dwHand, GobalData.DEFULT_TIMEOUT_SEC, ref retpkt, sendid, GobalData.FtpUser, GobalData.FtpPwd, ftpServerIP, (UInt16)ftpServerPort, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                        if (!bRes || retpkt.r_status != 0)
                        {
                            strMessage = string.Format(strOutput, strSetScreenICommand + failedSuffix);
                            GobalData.cmdUtils.OnUDPLogout(dwHand);
                            LogHandle(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, strMessage, 0, null);
                            return false;
                        }
                        // The app is restarted so the settings take effect, and the code then
                        // sleeps for DEFULT_APP_RESET seconds. The object's server and FTP fields
                        // are updated only after that wait.
                        bRes = GobalData.cmdUtils.OnAppRestart(dwHand, GobalData.DEFULT_TIMEOUT_SEC, ref retpkt, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                        if (!bRes || retpkt.r_status != 0)
                        {
                            strMessage = string.Format(strOutput, strSetScreenICommand + failedSuffix);
                            GobalData.cmdUtils.OnUDPLogout(dwHand);
                            LogHandle(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, strMessage, 0, null);
                            return false;
                        }

                        strMessage = string.Format(GobalData.allcatalog.GetString("Restarting controller firmware (at least {0} seconds) ......"), GobalData.DEFULT_APP_RESET);
                        // This branch logs the handle out before the DEFULT_APP_RESET wait. The
                        // other branch keeps it until after its wait.
                        GobalData.cmdUtils.OnUDPLogout(dwHand);
                        LogHandle(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, strMessage, 80, null);
                        System.Threading.Thread.Sleep(GobalData.DEFULT_APP_RESET * 1000);
                        screensendinfo.ScreenInfo.Obj.server_ip = serverIP;
                        screensendinfo.ScreenInfo.Obj.server_port = serverPort;
                        screensendinfo.ScreenInfo.Obj.ftp_ip = ftpServerIP;
                        screensendinfo.ScreenInfo.Obj.ftp_port = ftpServerPort;
                        // First-generation server settings go to Server_IP and Server_Port in the
                        // global config.
                        GobalData.AppSoftConfigInfo.Server_IP = serverIP;
                        GobalData.AppSoftConfigInfo.Server_Port = serverPort;
                    }
                    else
                    {
                        // Without client mode the app is restarted right away, with the same
                        // DEFULT_APP_RESET wait.
                        bRes = GobalData.cmdUtils.OnAppRestart(dwHand, GobalData.DEFULT_TIMEOUT_SEC, ref retpkt, 0, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                        if (!bRes || retpkt.r_status != 0)
                        {
                            strMessage = string.Format(strOutput, strSetScreenICommand + failedSuffix);
                            GobalData.cmdUtils.OnUDPLogout(dwHand);
                            LogHandle(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, strMessage, 0, null);
                            return false;
                        }

                        strMessage = string.Format(GobalData.allcatalog.GetString("Restarting controller firmware (at least {0} seconds) ......"), GobalData.DEFULT_APP_RESET);
                        LogHandle(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, strMessage, 80, null);
                        System.Threading.Thread.Sleep(GobalData.DEFULT_APP_RESET * 1000);
                    }

                    // The cached handle/port entry for the old address is dropped. After an
                    // automatic IP change the code waits longer; after a manual one the ARP cache
                    // is cleared instead, so the new address is not resolved to a stale entry.
                    GobalData.DWHAND_PORT.Remove(screensendinfo.ScreenInfo.Obj.ip);
                    GobalData.cmdUtils.OnUDPLogout(dwHand);
                    // This tests Obj.ip_mode, which was set to ipMode once the controller accepted
                    // the mode.
                    if (screensendinfo.ScreenInfo.Obj.ip_mode == (int)IPModel.IPModelType.AUTO)
                    {
                        System.Threading.Thread.Sleep(3000);
                    }
                    else
                    {
                        ClearARP.ArpDelete();
                        System.Threading.Thread.Sleep(300);
                        // the controller has restarted at the fixed address: the screen is reached there from now on
                        screensendinfo.ScreenInfo.Obj.ip = ip;
                    }
                    // bRes becomes true here without checking that the controller answers at its
                    // new address.
                    bRes = true;

                    // The controller list is searched again so the new address shows up.
                    GobalData.cmdUtils.OnSearchClientModeAndBoardList(true);

                    strMessage = strSetScreenICommand + succeededSuffix;
                    screensendinfo.ScreenInfo.Obj.is_binding = (int)IS_BINDING.IS_BINDING_TRUE;
                    LogHandle(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, strMessage, 100, null);
                    // The one-second pause runs after the success message, just before the method
                    // returns true.
                    System.Threading.Thread.Sleep(1000);
                }
            }
            catch (Exception ex)
            {
                // The exception text is logged and stored in ErrorMeg, and the call returns false.
                // Any Obj fields written before the throw keep their new values.
                strMessage = string.Format(strOutput, strSetScreenICommand + failedSuffix);
                logger.ErrorFormat(@"OnForceSetIPAddress >> ERROR>{0:s}", ex.Message);
                bRes = false;
                ErrorMeg = ex.Message;
                // On any exception, the broadcast handle is released if one was opened. dwHand is
                // still 0 on the second-generation path.
                GobalData.cmdUtils.OnUDPLogout(dwHand);
                LogHandle(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, strMessage, 0, null);
            }
            return bRes;
        }
    }
}
