/*
 * Runs certificate, audio and serial operations against controllers that use the second-generation
 * protocol. Each public method follows the same order: it checks the screen's protocol version,
 * gets the controller's IP and port from FormPublicMethod.OnGetMainIPPort, and logs in with
 * net_login to get a handle. It then issues one or more NetCommSecondGeneration calls, logs out,
 * and passes a localized success or failure message with 100 or 0 to fl. OnSetTLS exports the
 * material and communication certificates to per-screen .pem files, fingerprints them, and pushes
 * them in sequence. It then turns the verify switch and screen server on or off. Exceptions are
 * caught in every method, stored in ErrorMeg, and turned into a false return.
 */
using LedshowCommand;
using System;
using System.Text;
using UIA.Utils;
using LedshowYQ.BrireLix;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.IO;
using LedshowYQ.Utils;
using System.Threading;
using System.Runtime.InteropServices;
using log4net;
using LeshowSecondCommand;
using Alrerel.DBUtils;
using Alrerel.Xml;
using System.Security.Cryptography.X509Certificates;
using Ledshow.Controller;

namespace LedshowYQ.Utils
{
    /// <summary>
    /// 组操作Utils
    /// </summary>
    public partial class GroupSetupUtils : ITask
    {
        /// <summary>
        /// 发送屏幕TLS证书
        /// </summary>
        /// <param name="screensendinfo">当前屏发送信息</param>
        /// <param name="oldMaterialCertFile">素材传输旧的证书路径</param>
        /// <param name="oldMaterialCertPwd">素材传输旧的证书密码</param>
        /// <param name="materialCertFile">素材传输证书路径</param>
        /// <param name="materialCertPwd">素材传输证书密码</param>
        /// <param name="commCertFile">通信证书路径</param>
        /// <param name="commCertPwd">通信证书密码</param>
        /// <param name="openTLS">素材传输开关</param>
        /// <param name="openSever">加密服务开关</param>
        /// <returns>是否操作成功</returns>
        public bool OnSetTLS(ScreenSendInfo screensendinfo,string oldMaterialCertFile,string oldMaterialCertPwd,string materialCertFile,string materialCertPwd,string commCertFile,string commCertPwd,bool openTLS,bool openSever)
        {
            // success stays false unless every native call in the second-protocol branch returns
            // 0. A screen with any other protocol version therefore ends in the failure message.
            bool success =false;
            string log_format = "{0:s}";
            string log = "";
            //设置TLS
            string tital_type = GobalData.allcatalog.GetString("Settings") + "TLS";
            string fail_msg = GobalData.allcatalog.GetString(" failed!");
            string success_msg = GobalData.allcatalog.GetString(" successed!");
            // socket_timeout stays 0 and is only passed to OnTCPLogout in the catch block.
            uint socket_timeout = 0;
            LedshowCommand.return_type return_data = new return_type();
            try
            {
                // The connecting message goes out with 0 before any network work, so a failure
                // that follows still starts from this state.
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Connection card") + "...", 0, null);
                log = string.Format(log_format, tital_type + " ......");
                // Only the second-generation protocol is handled. For any other version the block
                // is skipped and the failure message is reported below.
                if (screensendinfo.ScreenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    string ip = "";
                    int port = 0;
                    // On failure, port carries an error code instead of a port number. The branch
                    // below reads that code.
                    success = FormPublicMethod.OnGetMainIPPort(screensendinfo.ScreenInfo, out ip, out port,false,false,false);
                    if (!success)
                    {
                        // -40 is the code this method maps to the message about more than one
                        // controller being found on the LAN in direct-link mode. Every other
                        // failure gets the generic TCP failure message.
                        if (port == -40)
                        {
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"), 0, null);
                            return false;
                        }
                        else
                        {
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("TCP connection control card failed!"), 0, null);
                            return false;
                        }
                    }
                    // The password is GobalData.communicationPwd when it is set, otherwise the
                    // configured SecondLoginPwd. Device type 9816 passes 2 as the last argument;
                    // every other device type passes 0.
                    IntPtr dwhand = LeshowSecondCommand.NetCommSecondGeneration.net_login
                       (Encoding.ASCII.GetBytes(ip), (ushort)port, GobalData.AppSoftConfigInfo.SecondLoginUser, (String.IsNullOrEmpty(GobalData.communicationPwd))?GobalData.AppSoftConfigInfo.SecondLoginPwd:GobalData.communicationPwd, ((screensendinfo.ScreenInfo.Obj.device_type == 9816) ? 2 : 0));
                    // A zero handle means login failed. The method returns before any logout
                    // because there is no session to close.
                    if (dwhand == IntPtr.Zero)
                    {
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("TCP connection control card failed!"), 0, null);
                        return false;
                    }
                    // result starts at -1 and is set to 0 when no material certificate is given.
                    // The communication step below runs only when result is 0.
                    int result = -1;
                    string materialFingerprint = "";
                    string commFingerprint = "";
                    string oldMaterialFingerprint = "";
                    // The old material certificate is exported to "<unique_identifier>_old.pem"
                    // under the project's picture resource folder. Each screen therefore has its
                    // own file.
                    string oldCertFile = GobalData.ProjectPath + GobalData.projectResourcePicPath + "\\" + screensendinfo.ScreenInfo.Obj.unique_identifier + "_old.pem";//素材通信老证书路径
                    // The stale file is removed first so the File.Exists check below reflects only
                    // this call's export. Without the delete, a .pem left by an earlier run would
                    // be fingerprinted even when no old certificate is passed now. A 200 ms pause
                    // follows the delete.
                    if (System.IO.File.Exists(oldCertFile))
                    {
                        System.IO.File.Delete(oldCertFile);
                        Thread.Sleep(200);
                    }
                    if (!String.IsNullOrEmpty(oldMaterialCertFile))
                    {
                        DateTime oldMaterBeginTime = default(DateTime);
                        DateTime oldMaterEndTime = default(DateTime);
                        // The begin and end dates filled by ExportToCerFile are not used
                        // afterwards. Only the .pem file it writes matters here.
                        GobalData.TLSUtils.ExportToCerFile(oldMaterialCertFile, oldCertFile, oldMaterialCertPwd, ref oldMaterBeginTime, ref oldMaterEndTime);
                    }
                    // oldMaterialFingerprint stays empty when no old certificate was exported. It
                    // is later passed to OnCreateTLS for both the material and the communication
                    // certificate.
                    if (File.Exists(oldCertFile))
                    {
                        X509Certificate cert = new X509Certificate(oldCertFile, oldMaterialCertPwd);
                        string md5 = cert.GetCertHashString();
                        md5 = md5.ToUpper();
                        int md5Length = md5.Length;
                        // Colons are inserted between hex pairs, working from the right so earlier
                        // offsets stay valid. For a 40-character hash, md5Count is 19 and
                        // md5AddIndex starts at 38, inserting at 38, 36 and so on down to 2, which
                        // gives 20 pairs and 19 colons. For example, "ABCDEF" gives md5Count 2,
                        // inserts at 4 and then 2, and ends as "AB:CD:EF".
                        int md5Count = md5Length / 2 - 1;
                        int md5AddIndex = md5Count * 2;
                        for (; md5AddIndex > 0; md5AddIndex -= 2)
                        {
                            md5 = md5.Insert(md5AddIndex, ":");
                        }
                        oldMaterialFingerprint = md5;
                    }
                    // The material certificate step runs only when a material certificate path is
                    // given. Otherwise result is set to 0 so the later steps still run.
                    if (!String.IsNullOrEmpty(materialCertFile))
                    {
                        // The material certificate's export target is "<unique_identifier>.pem".
                        // It is deleted first for the same reason as the old certificate file.
                        string certFile = GobalData.ProjectPath + GobalData.projectResourcePicPath + "\\" + screensendinfo.ScreenInfo.Obj.unique_identifier + ".pem";//素材通信证书路径
                        if (System.IO.File.Exists(certFile))
                        {
                            System.IO.File.Delete(certFile);
                            Thread.Sleep(200);
                        }
                        DateTime materBeginTime = default(DateTime);
                        DateTime materEndTime = default(DateTime);
                        GobalData.TLSUtils.ExportToCerFile(materialCertFile, certFile, materialCertPwd, ref materBeginTime, ref materEndTime);
                        if (File.Exists(certFile))
                        {
                            // materialFingerprint is formatted the same way as the old
                            // fingerprint. It stays empty if the export produced no file.
                            X509Certificate cert = new X509Certificate(certFile, materialCertPwd);
                            string md5 = cert.GetCertHashString();
                            md5 = md5.ToUpper();
                            int md5Length = md5.Length;
                            int md5Count = md5Length / 2 - 1;
                            int md5AddIndex = md5Count * 2;
                            for (; md5AddIndex > 0; md5AddIndex -= 2)
                            {
                                md5 = md5.Insert(md5AddIndex, ":");
                            }
                            materialFingerprint = md5;
                        }
                        /* 用于读取证书文件(.p12) */
                        int start_date = 0;
                        int end_date = 0;
                        string cert_fingerprint = "";
                        string cert_name = "";
                        // This first call, tagged "ADDCERTIFICATE", is used for the cert_name it
                        // fills. Its return value is replaced by the next call.
                        int result_verify=UtiltsHelper.OnVerifyFileData("ADDCERTIFICATE",materialCertFile, materialCertPwd, out end_date, out start_date, out cert_name, true, true);
                        // The exported .pem is checked with the old certificate and password when
                        // given, otherwise with the new ones. This call fills start_date, end_date
                        // and cert_fingerprint, and only its result decides whether to continue.
                        result_verify = UtiltsHelper.OnVerifyFileData(certFile, (String.IsNullOrEmpty(oldMaterialCertFile)) ? materialCertFile: oldMaterialCertFile,
                            (String.IsNullOrEmpty(oldMaterialCertPwd)) ? materialCertPwd: oldMaterialCertPwd, out end_date, out start_date, out cert_fingerprint, false, false);
                        // On a non-zero verify result, the session is closed before returning. The
                        // generic TLS failure message is then reported.
                        if (result_verify != 0)
                        {
                            LeshowSecondCommand.NetCommSecondGeneration.net_logout(dwhand);
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, string.Format(log_format, tital_type + fail_msg), 0, null);
                            return false;
                        }
                        // The TLS info combines the validity dates with the old fingerprint and
                        // the fingerprint from the verify call, using "sha1".
                        TLSInfo tls_info = UtiltsHelper.OnCreateTLS(start_date, end_date,
                                oldMaterialFingerprint, cert_fingerprint, "sha1");
                        // The structure is copied into unmanaged memory so its pointer can be
                        // passed to the native set_tls_dwhand call.
                        int size = Marshal.SizeOf(typeof(TLSInfo));
                        IntPtr pTls = Marshal.AllocHGlobal(size);
                        Marshal.StructureToPtr(tls_info, pTls, false);
                         // The last argument "1" marks this upload as the material certificate.
                         // The communication certificate below passes "0".
                         result = LeshowSecondCommand.NetCommSecondGeneration.set_tls_dwhand(dwhand, Encoding.ASCII.GetBytes(ip), (ushort)port, certFile,
                            pTls,materialFingerprint, cert_name, "1");
                    }
                    else
                    {
                        // With no material certificate, this step is treated as a success so the
                        // communication certificate and switch steps can still run.
                        result = 0;
                    }
                    // The communication certificate is pushed only when a path is given and the
                    // material step succeeded or was skipped.
                    if (!String.IsNullOrEmpty(commCertFile)&& result==0)
                    {
                        Thread.Sleep(200);
                        // The communication certificate is written to
                        // "<unique_identifier>_comm.pem". Deleting it first keeps the File.Exists
                        // check tied to this export.
                        string certFile = GobalData.ProjectPath + GobalData.projectResourcePicPath + "\\" + screensendinfo.ScreenInfo.Obj.unique_identifier +"_comm"+ ".pem";//通信证书路径
                        if (System.IO.File.Exists(certFile))
                        {
                            System.IO.File.Delete(certFile);
                            Thread.Sleep(200);
                        }
                        DateTime commBeginTime = default(DateTime);
                        DateTime commEndTime = default(DateTime);
                        GobalData.TLSUtils.ExportToCerFile(commCertFile, certFile, commCertPwd, ref commBeginTime, ref commEndTime);
                        if (File.Exists(certFile))
                        {
                            // commFingerprint is built with the same colon formatting. It is sent
                            // as the fingerprint argument of this set_tls_dwhand call.
                            X509Certificate cert = new X509Certificate(certFile, commCertPwd);
                            string md5 = cert.GetCertHashString();
                            md5 = md5.ToUpper();
                            int md5Length = md5.Length;
                            int md5Count = md5Length / 2 - 1;
                            int md5AddIndex = md5Count * 2;
                            for (; md5AddIndex > 0; md5AddIndex -= 2)
                            {
                                md5 = md5.Insert(md5AddIndex, ":");
                            }
                            commFingerprint = md5;
                        }

                        /* 用于读取证书文件(.p12) */
                        int start_date = 0;
                        int end_date = 0;
                        string cert_fingerprint = "";
                        string cert_name = "";
                        // As in the material step, the first verify call supplies cert_name and
                        // its result is overwritten by the second call.
                        int result_verify =UtiltsHelper.OnVerifyFileData("ADDCERTIFICATE", commCertFile, commCertPwd, out end_date, out start_date, out cert_name, true, true);
                        // The old material certificate and password are used when given, otherwise
                        // the communication certificate and password. Only this result can abort
                        // the method.
                        result_verify = UtiltsHelper.OnVerifyFileData(certFile, (String.IsNullOrEmpty(oldMaterialCertFile)) ? commCertFile : oldMaterialCertFile,
                            (String.IsNullOrEmpty(oldMaterialCertPwd)) ? commCertPwd : oldMaterialCertPwd, out end_date, out start_date, out cert_fingerprint, false, false);
                        if (result_verify != 0)
                        {
                            LeshowSecondCommand.NetCommSecondGeneration.net_logout(dwhand);
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, string.Format(log_format, tital_type + fail_msg), 0, null);
                            return false;
                        }
                        // The communication TLS info also carries oldMaterialFingerprint as its
                        // old fingerprint.
                        TLSInfo tls_info = UtiltsHelper.OnCreateTLS(start_date, end_date,
                                oldMaterialFingerprint, cert_fingerprint, "sha1");
                        int size = Marshal.SizeOf(typeof(TLSInfo));
                        IntPtr pTls = Marshal.AllocHGlobal(size);
                        Marshal.StructureToPtr(tls_info, pTls, false);
                         // If this call fails, result becomes non-zero and the switch step is
                         // skipped, so the method reports failure.
                         result = LeshowSecondCommand.NetCommSecondGeneration.set_tls_dwhand(dwhand, Encoding.ASCII.GetBytes(ip), (ushort)port,
                         certFile, pTls, commFingerprint, cert_name, "0");
                    }
                    // This block is reached only when every certificate upload that was attempted
                    // returned 0.
                    if (result == 0)//如果数据交互成功，则打开素材传输/通信开关
                    {
                        Thread.Sleep(200);
                        int start_date = 0;
                        int end_date = 0;
                        string cert_fingerprint = "";

                        // cert_fingerprint is filled by the "FILEVERIFYSWITCH" verify only when a
                        // material certificate is given. Otherwise an empty string is sent. The
                        // verify result itself is not checked.
                        if (!String.IsNullOrEmpty(materialCertFile))
                        {
                           int result_verify =UtiltsHelper.OnVerifyFileData("FILEVERIFYSWITCH",materialCertFile, materialCertPwd, out end_date, out start_date, out cert_fingerprint, true, true);
                        }
                        // openTLS maps to 1 or 0 for the native switch call. The material
                        // fingerprint, which may be empty, is passed with it.
                        result = LeshowSecondCommand.NetCommSecondGeneration.verify_switch_dwhand(dwhand, openTLS ? 1 : 0, cert_fingerprint, materialFingerprint);
                        if (result == 0)
                        {
                            string stamp;
                            // A stamp is built from the screen's barcode and seq_id, then signed
                            // with the communication certificate passed to this method.
                            OnGetUdpStamp(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, out stamp, true);
                            string sign_stamp;
                            string sign_cert_fingerprint;
                            FormPublicMethod.OnSign(screensendinfo.ScreenInfo.Obj.unique_identifier, stamp, commCertFile, commCertPwd, out sign_stamp, out sign_cert_fingerprint);
                            // The signed stamp and fingerprint are set before
                            // enable_screen_server. That call addresses the screen by barcode and
                            // seq_id rather than through dwhand.
                            LeshowSecondCommand.NetCommSecondGeneration.set_udp_stamp(sign_stamp, sign_cert_fingerprint);
                            // openSever maps to 4 to enable the server or 0 to disable it. Only a
                            // 0 result makes the whole operation succeed.
                            result = LeshowSecondCommand.NetCommSecondGeneration.enable_screen_server(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, openSever?4:0);
                            if (result == 0)
                            {
                                success = true;
                            }
                            else
                            {
                                success = false;
                            }
                        }
                        else
                        {
                            success = false;
                        }
                    }
                    else
                    {
                        success = false;
                    }
                    // Every path that reaches this line closes the session once. The early-abort
                    // branches log out on their own before returning.
                    LeshowSecondCommand.NetCommSecondGeneration.net_logout(dwhand);
                }
                // The outcome passes 100 with the success message or 0 with the failure message.
                // The same arguments are used in every method here.
                if (success)
                {
                    log = string.Format(log_format, tital_type + success_msg);
                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, (log), 100, null);
                }
                else
                {
                    log = string.Format(log_format, tital_type + fail_msg);
                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, (log), 0, null);
                }


            }
            catch (Exception e)
            {
                // The exception text is appended to the failure message and kept in ErrorMeg.
                log = string.Format(log_format, tital_type + fail_msg + e.Message);
                ErrorMeg = e.Message;
                // In the catch path the method calls OnTCPLogout with the zero timeout, not
                // net_logout on dwhand.
                GobalData.cmdUtils.OnTCPLogout(screensendinfo, socket_timeout, ref return_data, true);
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, (log), 0, null);
                return false;
            }
            return success;
        }

        /// <summary>
        /// 删除屏幕TLS证书
        /// </summary>
        /// <param name="screensendinfo">screensendinfo</param>
        /// <param name="content">content</param>
        /// <param name="key">key</param>
        /// <param name="delete_type">delete_type</param>
        /// <returns>判断是否操作成功</returns>
        public bool OnDeleteTLS(ScreenSendInfo screensendinfo, string content, string key, string delete_type)
        {
            // The delete operation follows the same connect, login, call and logout order as
            // OnSetTLS. content, key and delete_type pass straight through to the native delete.
            bool success =false;
            string log_format = "{0:s}";
            string log = "";
            string tital_type = GobalData.allcatalog.GetString("Delete") + "TLS";
            string fail_msg = GobalData.allcatalog.GetString(" failed!");
            string success_msg = GobalData.allcatalog.GetString(" successed!");
            uint socket_timeout = 0;
            LedshowCommand.return_type return_data = new return_type();
            try
            {
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Connection card") + "...", 0, null);
                string compileType = "";
                log = string.Format(log_format, tital_type + " ......");
                if (screensendinfo.ScreenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    string ip = "";
                    int port = 0;
                    // Resolving the controller address works as in OnSetTLS, including the -40
                    // code for multiple controllers.
                    success= FormPublicMethod.OnGetMainIPPort(screensendinfo.ScreenInfo, out ip, out port,false,false,false);
                    if (!success)
                    {
                        if (port == -40)
                        {
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"), 0, null);
                            return false;
                        }
                        else
                        {
                            // This failure message is the literal " failed!" and is not looked up
                            // in the localized catalog.
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, " failed!", 0, null);
                            return false;
                        }
                    }

                    IntPtr dwhand = LeshowSecondCommand.NetCommSecondGeneration.net_login
                       (Encoding.ASCII.GetBytes(ip), (ushort)port, GobalData.AppSoftConfigInfo.SecondLoginUser, (string.IsNullOrEmpty(GobalData.communicationPwd)) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, ((screensendinfo.ScreenInfo.Obj.device_type == 9816) ? 2 : 0));
                    if (dwhand == IntPtr.Zero)
                    {
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("TCP connection control card failed!"), 0, null);
                        return false;
                    }
                    // Only a 0 return counts as success. Any other code gives false and the
                    // failure message.
                    int result = LeshowSecondCommand.NetCommSecondGeneration.delete_tls_dwhand(dwhand, content, key, delete_type);
                    if (result != 0)
                    {
                        success = false;
                    }
                    else
                    {
                        success = true;
                    }
                    // The session is closed whether the delete succeeded or failed. Only an
                    // exception skips this line.
                    LeshowSecondCommand.NetCommSecondGeneration.net_logout(dwhand);
                }
                if (success)
                {
                    log = string.Format(log_format, tital_type + success_msg);
                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, (log), 100, null);
                }
                else
                {
                    log = string.Format(log_format, tital_type + fail_msg);
                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, (log), 0, null);
                }
            }
            catch (Exception e)
            {
                // The catch block adds the exception text to the message, stores it in ErrorMeg
                // and calls OnTCPLogout, as OnSetTLS does.
                log = string.Format(log_format, tital_type  + fail_msg + e.Message);
                ErrorMeg = e.Message;
                GobalData.cmdUtils.OnTCPLogout(screensendinfo, socket_timeout, ref return_data, true);
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, (log), 0, null);
                return false;
            }
            return success;
        }


        /// <summary>
        /// 上传播放文件至控制器
        /// </summary>
        /// <param name="screensendinfo">当前屏发送信息</param>
        /// <param name="datas">播放文件地址</param>
        /// <returns>文件是否上传成功</returns>
        public bool OnUploadAudioFile(ScreenSendInfo screensendinfo, IntPtr datas)
        {
            // The upload sends the audio data pointed to by datas to the controller. Audio
            // messages use "{0}\r\n", which adds a line break after each message.
            bool success = false;
            string log_format = "{0}\r\n";
            string log = "";
            try
            {
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Connection card") + "...", 0, null);
                // For a screen that is not second-generation, success stays false and the failure
                // message after the try block is reported.
                if (screensendinfo.ScreenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    string ip = "";
                    int port = 0;
                    // A failed address lookup returns false right away. Port -40 selects the
                    // multiple-controller message.
                    bool result = FormPublicMethod.OnGetMainIPPort(screensendinfo.ScreenInfo, out ip, out port, false, false, false);
                    if (!result)
                    {
                        if (port == -40)
                        {
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"), 0, null);
                            return false;
                        }
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString(" failed!"), 0, null);
                        return false;
                    }
                    IntPtr dwhand = LeshowSecondCommand.NetCommSecondGeneration.net_login
                       (Encoding.ASCII.GetBytes(ip), (ushort)port, GobalData.AppSoftConfigInfo.SecondLoginUser, (String.IsNullOrEmpty(GobalData.communicationPwd))?GobalData.AppSoftConfigInfo.SecondLoginPwd: GobalData.communicationPwd, ((screensendinfo.ScreenInfo.Obj.device_type == 9816) ? 2 : 0));
                    if (dwhand == IntPtr.Zero)
                    {
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("TCP connection control card failed!"), 0, null);
                        return false;
                    }
                    // 5 is passed with the upload message between the connecting step at 0 and the
                    // final 100 or 0.
                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("upload file to the control card..."), 5, null);

                    // Material on the controller is cleared through the logged-in handle before
                    // the upload. This call's return value is not checked.
                    LeshowSecondCommand.NetCommSecondGeneration.only_clear_material_dwhand(dwhand);

                    // The upload goes by IP, port, user and password rather than through dwhand.
                    // It uses the same password choice as the login.
                    int result_loc =  LeshowSecondCommand.NetCommSecondGeneration.upload_audio_file(Encoding.ASCII.GetBytes(ip), (ushort)port, GobalData.AppSoftConfigInfo.SecondLoginUser, (String.IsNullOrEmpty(GobalData.communicationPwd)) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, datas);

                    if (result_loc != 0)
                    {
                        success = false;
                    }
                    else
                    {
                        success = true;
                    }
                    // The handle is released whether or not the upload succeeded.
                    LeshowSecondCommand.NetCommSecondGeneration.net_logout(dwhand);
                }
            }
            catch (Exception e)
            {
                // The exception text goes to ErrorMeg and the log4net logger. The message passed
                // to fl is the fixed upload-failure text.
                log = string.Format(log_format, GobalData.allcatalog.GetString("FTP upload play file failed!"));
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, (log), 0, null);
                ErrorMeg = e.Message;
                logger.ErrorFormat("OnUploadAudioFile >> ERROR>{0:s}", e.Message);
                return false;
            }
            // The result is reported after the try block. A non-second-protocol screen and a
            // failed upload both end here with false.
            if (success)
            {
                log = string.Format(log_format, GobalData.allcatalog.GetString("Upload file") + GobalData.allcatalog.GetString(" successed!"));
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, (log), 100, null);
            }
            else
            {
                log = string.Format(log_format, GobalData.allcatalog.GetString("FTP upload play file failed!"));
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, (log), 0, null);
            }
            return success;
        }

        /// <summary>
        /// 播放音乐
        /// </summary>
        /// <param name="screensendinfo">当前屏发送信息</param>
        /// <param name="datas">播放文件指针</param>
        /// <param name="loopMode">播放方式</param>
        /// <returns>播放音乐结果</returns>
        public bool OnPlayAudio(ScreenSendInfo screensendinfo, IntPtr datas, int loopMode)
        {
            // Any audio already playing is stopped, then datas is played with loopMode passed
            // through unchanged. The session is opened and closed as in the other methods.
            bool success = false;
            string log_format = "{0}\r\n";
            string log = "";
            try
            {
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Connection card") + "...", 0, null);
                if (screensendinfo.ScreenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    string ip = "";
                    int port = 0;
                    // A failed lookup returns false. Port -40 gets the multiple-controller
                    // message; other failures get the literal " failed!".
                    bool result = FormPublicMethod.OnGetMainIPPort(screensendinfo.ScreenInfo, out ip, out port, false, false, false);
                    if (!result)
                    {
                        if (port == -40)
                        {
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"), 0, null);
                            return false;
                        }
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, " failed!", 0, null);
                        return false;
                    }
                    IntPtr dwhand = LeshowSecondCommand.NetCommSecondGeneration.net_login
                       (Encoding.ASCII.GetBytes(ip), (ushort)port, GobalData.AppSoftConfigInfo.SecondLoginUser, (String.IsNullOrEmpty(GobalData.communicationPwd)) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, ((screensendinfo.ScreenInfo.Obj.device_type == 9816) ? 2 : 0));
                    if (dwhand == IntPtr.Zero)
                    {
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("TCP connection control card failed!"), 0, null);
                        return false;
                    }
                    // The stop call's result is discarded when play_audio overwrites result_loc.
                    // Only the play result decides success.
                    int result_loc = LeshowSecondCommand.NetCommSecondGeneration.stop_play_audio(Encoding.ASCII.GetBytes(ip), (ushort)port, GobalData.AppSoftConfigInfo.SecondLoginUser, (String.IsNullOrEmpty(GobalData.communicationPwd)) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd);
                    result_loc = LeshowSecondCommand.NetCommSecondGeneration.play_audio(Encoding.ASCII.GetBytes(ip), (ushort)port, GobalData.AppSoftConfigInfo.SecondLoginUser, (String.IsNullOrEmpty(GobalData.communicationPwd)) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, datas,loopMode);
                    if (result_loc != 0)
                    {
                        success = false;
                    }
                    else
                    {
                        success = true;
                    }
                    // The handle is released after both calls, whatever play_audio returned.
                    LeshowSecondCommand.NetCommSecondGeneration.net_logout(dwhand);
                }
            }
            catch (Exception e)
            {
                // The exception goes to ErrorMeg and the logger. The text passed to fl has no
                // operation name, only the localized " failed!".
                log = string.Format(log_format, GobalData.allcatalog.GetString(" failed!"));
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, (log), 0, null);
                ErrorMeg = e.Message;
                logger.ErrorFormat("OnPlayAudio >> ERROR>{0:s}", e.Message);
                return false;
            }
            // The outcome messages carry only the localized " successed!" or " failed!" with a
            // trailing line break.
            if (success)
            {
                log = string.Format(log_format, GobalData.allcatalog.GetString(" successed!"));
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, (log), 100, null);
            }
            else
            {
                log = string.Format(log_format, GobalData.allcatalog.GetString(" failed!"));
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, (log), 0, null);
            }
            return success;
        }
        /// <summary>
        /// 停止播放音乐
        /// </summary>
        /// <param name="screensendinfo">当前屏发送信息</param>
        /// <returns>播放音乐停止结果</returns>
	    public bool OnStopPlayAudio(ScreenSendInfo screensendinfo)
        {
            // Only stop_play_audio is called. The login handle is opened before it and closed
            // after it, though the stop call itself uses IP, port, user and password.
            bool success = false;
            string log_format = "{0}\r\n";
            string log = "";
            try
            {
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Connection card") + "...", 0, null);
                if (screensendinfo.ScreenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    string ip = "";
                    int port = 0;
                    // Address resolution and the -40 multiple-controller check match the other
                    // methods.
                    bool result = FormPublicMethod.OnGetMainIPPort(screensendinfo.ScreenInfo, out ip, out port, false, false, false);
                    if (!result)
                    {
                        if (port == -40)
                        {
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"), 0, null);
                            return false;
                        }
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, " failed!", 0, null);
                        return false;
                    }
                    IntPtr dwhand = LeshowSecondCommand.NetCommSecondGeneration.net_login
                       (Encoding.ASCII.GetBytes(ip), (ushort)port, GobalData.AppSoftConfigInfo.SecondLoginUser, (String.IsNullOrEmpty(GobalData.communicationPwd)) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, ((screensendinfo.ScreenInfo.Obj.device_type == 9816) ? 2 : 0));
                    if (dwhand == IntPtr.Zero)
                    {
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("TCP connection control card failed!"), 0, null);
                        return false;
                    }
                    // A 0 return from the stop call is success; any other value is failure.
                    int result_loc = LeshowSecondCommand.NetCommSecondGeneration.stop_play_audio(Encoding.ASCII.GetBytes(ip), (ushort)port, GobalData.AppSoftConfigInfo.SecondLoginUser, (String.IsNullOrEmpty(GobalData.communicationPwd)) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd);
                    if (result_loc != 0)
                    {
                        success = false;
                    }
                    else
                    {
                        success = true;
                    }
                    // The handle is closed on both outcomes of the stop call.
                    LeshowSecondCommand.NetCommSecondGeneration.net_logout(dwhand);
                }
            }
            catch (Exception e)
            {
                log = string.Format(log_format, GobalData.allcatalog.GetString(" failed!"));
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, (log), 0, null);
                // As in the other audio methods, the exception is kept in ErrorMeg and logged
                // through the logger before returning false.
                ErrorMeg = e.Message;
                logger.ErrorFormat("OnStopPlayAudio >> ERROR>{0:s}", e.Message);
                return false;
            }
            if (success)
            {
                log = string.Format(log_format, GobalData.allcatalog.GetString(" successed!"));
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, (log), 100, null);
            }
            else
            {
                log = string.Format(log_format, GobalData.allcatalog.GetString(" failed!"));
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, (log), 0, null);
            }
            return success;
        }

        /// <summary>
        /// 发送串口设置命令
        /// </summary>
        /// <param name="screensendinfo">当前屏</param>
        /// <returns>串口设置是否成功</returns>
        public bool OnSetSerial(ScreenSendInfo screensendinfo)
        {
            // The screen's jtc serial settings are sent to the controller. The UDP stamp is signed
            // and set before the controller address is resolved.
            bool success = false;
            string log_format = "{0:s}";
            string log = "";
            //设置串口
            string tital_type = GobalData.allcatalog.GetString("Serial settings");
            string fail_msg = GobalData.allcatalog.GetString(" failed!");
            string success_msg = GobalData.allcatalog.GetString(" successed!");
            try
            {
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Connection card") + "...", 0, null);
                log = string.Format(log_format, tital_type + " ......");
                if (screensendinfo.ScreenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    string stamp;
                    // Unlike OnSetTLS, the stamp is signed with the communication certificate path
                    // and password from the application configuration, not from parameters.
                    OnGetUdpStamp(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, out stamp, true);
                    string sign_stamp;
                    string sign_cert_fingerprint;
                    FormPublicMethod.OnSign(screensendinfo.ScreenInfo.Obj.unique_identifier, stamp, GobalData.AppSoftConfigInfo.CommunicationCeritificatePath, GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd, out sign_stamp, out sign_cert_fingerprint);
                    LeshowSecondCommand.NetCommSecondGeneration.set_udp_stamp(sign_stamp, sign_cert_fingerprint);
                    string ip = "";
                    int port = 0;
                    // success is reused for the address lookup result. If the lookup fails, the
                    // method returns before login.
                    success = FormPublicMethod.OnGetMainIPPort(screensendinfo.ScreenInfo, out ip, out port, false, false, false);
                    if (!success)
                    {
                        if (port == -40)
                        {
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"), 0, null);
                            return false;
                        }
                        else
                        {
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, " failed!", 0, null);
                            return false;
                        }
                    }
                    IntPtr dwhand = LeshowSecondCommand.NetCommSecondGeneration.net_login
                       (Encoding.ASCII.GetBytes(ip), (ushort)port, GobalData.AppSoftConfigInfo.SecondLoginUser, (String.IsNullOrEmpty(GobalData.communicationPwd)) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, ((screensendinfo.ScreenInfo.Obj.device_type == 9816) ? 2 : 0));
                    if (dwhand == IntPtr.Zero)
                    {
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("TCP connection control card failed!"), 0, null);
                        return false;
                    }
                    int result = -1;
                    // jtc_protocol, jtc_porter_rate and jtc_device_addr come from the screen
                    // object, with 1000 passed as the third argument. Only a 0 result counts as
                    // success.
                    result = LeshowSecondCommand.NetCommSecondGeneration.set_serial_dwhand(dwhand, screensendinfo.ScreenInfo.Obj.jtc_protocol, screensendinfo.ScreenInfo.Obj.jtc_porter_rate, 1000, screensendinfo.ScreenInfo.Obj.jtc_device_addr);
                    if (result != 0)
                    {
                        success = false;
                    }
                    else
                    {
                        success = true;
                    }
                    // The session is closed after the serial call whatever its result.
                    LeshowSecondCommand.NetCommSecondGeneration.net_logout(dwhand);
                }
                if (success)
                {
                    log = string.Format(log_format, tital_type + success_msg);
                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, (log), 100, null);
                }
                else
                {
                    log = string.Format(log_format, tital_type + fail_msg);
                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, (log), 0, null);
                }
            }
            catch (Exception e)
            {
                // This catch block records the exception text and reports failure. Unlike OnSetTLS
                // and OnDeleteTLS, it does not call OnTCPLogout.
                log = string.Format(log_format, tital_type + fail_msg + e.Message);
                ErrorMeg = e.Message;
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, (log), 0, null);
                return false;
            }
            return success;
        }

    }
}
