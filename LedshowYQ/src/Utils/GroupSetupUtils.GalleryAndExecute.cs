/*
 * Runs jobs against LED controllers that speak the second-generation protocol: uploading, listing
 * and deleting gallery images, sending a proxy setting, and asking the controller to test a
 * database connection. Execute dispatches a queued job to one of these or to other handlers. Each
 * controller method follows the same path. It reports "Connection card" through fl, creates and
 * stores a UDP stamp and signature, and resolves the controller's IP and port. It may then check
 * credentials with get_barcode, opens a session or calls a one-shot native command, closes any
 * session, and reports the result through fl. Exceptions are caught in each method, copied into
 * ErrorMeg, reported through fl at progress 0, and turned into false.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Resources;
using System.Net.Sockets;
using System.Threading;
using log4net;
using System.Xml.Serialization;
using System.Xml;
using System.Windows.Forms;
using System.IO;
using System.Data;
using GNU.Gettext;
using System.Drawing.Drawing2D;
using WMPLib;
using Alrerel.Xml;
using UIA.Utils;
using System.Security.Cryptography;
using LeshowSecondCommand;
using LedshowYQ.Model;
using DALLANO.SerialComm;
using System.Data.SqlClient;
using LedshowCommand;
using Ledshow.Controller;

using System.Collections.Concurrent;
using LedshowYQ.BrireLix;
using static LeshowSecondCommand.NetCommSecondGeneration;
using static LedshowYQ.FormPublicMethod;

namespace LedshowYQ.Utils
{
    public partial class GroupSetupUtils : ITask
    {
        /// <summary>
        /// Uploads every node's PicPath to the controller under its AliasName, all within one
        /// logged-in session, and returns true only when every upload returned 0. The result is
        /// also reported through fl at progress 100 on success or 0 on failure.
        /// </summary>
        public bool OnGalleryManage(ScreenSendInfo screensendinfo, IList<GalleryNode> srcPaths)
        {
            // ret is first set by OnGetMainIPPort and then overwritten by the upload outcome, so a
            // successful lookup alone never makes the method return true.
            bool ret = false;

            // A string argument ignores the s format specifier, so string.Format with this pattern
            // returns the message text unchanged; every status string in these methods passes
            // through it.
            string messageFormat = "{0:s}";
            string strInfo = "";

            // These labels are looked up in the GNU.Gettext catalog at call time. The failure and
            // success texts keep their leading space because they are appended directly after the
            // label, e.g. the label plus " failed!".
            string upFile = GobalData.allcatalog.GetString("Upload file");
            string operateFailure = GobalData.allcatalog.GetString(" failed!");
            string operateSuccess = GobalData.allcatalog.GetString(" successed!");
            try
            {
                // The first report goes out at progress 0 before any network work, so a status
                // line appears even if a later step throws.
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Connection card") + "...", 0);
                // This value is replaced by the success or failure text further down before it is
                // ever shown.
                strInfo = string.Format(messageFormat, upFile + " ......");
                // Only protocol version 2 does any work; for other versions ret stays false and
                // the method reports failure without touching the controller.
                if (screensendinfo.ScreenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    String udp_time_stamp;
                    // The UDP stamp and signature must be set before OnGetMainIPPort and
                    // net_login, since the second-generation calls that follow rely on the stamp
                    // stored by set_udp_stamp.
                    OnGetUdpStamp(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, out udp_time_stamp, true);
                    //产生签名    
                    String udp_sign, sn;
                    // OnSign combines the screen's unique identifier with the fresh stamp and the
                    // communication certificate path and password, and returns the signature and
                    // sn through out parameters.
                    OnSign(screensendinfo.ScreenInfo.Obj.unique_identifier,
                                                         udp_time_stamp, GobalData.AppSoftConfigInfo.CommunicationCeritificatePath, GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd,
                                           out udp_sign, out sn);
                    // set_udp_stamp is called on the NetCommSecondGeneration class itself, not on
                    // a session handle, so the stored stamp belongs to the class and the value set
                    // last is the one in effect.
                    NetCommSecondGeneration.set_udp_stamp(udp_sign, sn); 

                    // ip and port start empty and zero and are filled only by OnGetMainIPPort. The
                    // three false flags are passed the same way in every method here.
                    string ip = "";
                    int port = 0;
                    ret = OnGetMainIPPort(screensendinfo.ScreenInfo, out ip, out port, false, false, false);
                    if (!ret)
                    {
                        // A port of -40 from OnGetMainIPPort marks that several controllers
                        // answered on the LAN while a direct link allows only one; it gets its own
                        // message instead of the generic failure.
                        if (port == -40)
                        {
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"), 0);
                            return false;
                        }
                        // This generic failure passes the literal " failed!" without the catalog
                        // lookup used by the other messages.
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, " failed!", 0);
                        return false;
                    }
                    // The password sent comes from GobalData.communicationPwd when it is set and
                    // from the configured second-login password otherwise; device type 9816 logs
                    // in with mode 2, all others with 0.
                    IntPtr info = NetCommSecondGeneration.net_login(Encoding.ASCII.GetBytes(ip), (ushort)port,
                                                                  GobalData.AppSoftConfigInfo.SecondLoginUser,
                                                                  string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd,
                                                                  screensendinfo.ScreenInfo.Obj.device_type == 9816 ? 2 : 0
                                                                  );
                    // A zero handle means the login failed; no logout is needed on this path
                    // because no session was opened.
                    if (info == IntPtr.Zero)//连接失败
                    {
                        // The report stays at progress 0, and the method returns before the
                        // summary reporting below, so only this message is shown.
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("TCP connection control card failed!"), 0);
                        return false;
                    }
                    // ret_exe starts at -1, so if no upload runs it still reads as a failure in
                    // the check after the loop.
                    int ret_exe = -1;
                    bool anyUploadFailed = false;
                    // With an empty srcPaths no upload runs, ret_exe stays -1, and the job is
                    // reported as failed even though the login worked.
                    foreach (var node in srcPaths)
                    {
                        // Each upload reuses the session handle info and also passes ip and port
                        // again, with a zero pointer as the last argument. A failed upload does
                        // not stop the loop, so the remaining nodes are still tried.
                        ret_exe = NetCommSecondGeneration.upload_file_dwhand(info, Encoding.ASCII.GetBytes(ip), (ushort)port, node.PicPath, node.AliasName, (IntPtr)0);
                        if (ret_exe != 0)
                        {
                            // The flag is needed because ret_exe holds only the last node's code.
                            // For example, codes 0, 5 and 0 for three nodes leave ret_exe at 0,
                            // but the flag is true, so ret ends up false.
                            anyUploadFailed = true;
                        }
                    } 
                    // A failed upload anywhere in the list makes the whole operation fail.
                    if (ret_exe != 0 || anyUploadFailed)
                    {
                        // Any nonzero code or earlier failure makes the whole batch fail; files
                        // that did upload are not removed.
                        ret = false;
                    }
                    else
                    {
                        // ret is true only when the list was non-empty and every upload returned
                        // 0.
                        ret = true;
                    }
                    //断开连接
                    NetCommSecondGeneration.net_logout(info);
                }

                // Outside the protocol-2 branch ret is still false here, so other protocol
                // versions always take the failure report.
                if (ret)
                {
                    strInfo = string.Format(messageFormat, upFile + operateSuccess);
                    // Progress 100 marks the job as complete for the listener behind fl.
                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, strInfo, 100);
                }
                else
                {
                    strInfo = string.Format(messageFormat, upFile + operateFailure);
                    // The failure report does not say which node failed; only the overall label
                    // and " failed!" are sent.
                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, strInfo, 0);
                }
            }
            catch (Exception ex)
            {
                // The exception text is appended directly to the failure text with no separator,
                // e.g. the label, then " failed!", then the message.
                strInfo = string.Format(messageFormat, upFile + operateFailure + ex.Message);
                // ErrorMeg keeps only the most recent exception message on this object and is
                // overwritten by the next failure in any of these methods.
                ErrorMeg = ex.Message;
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, strInfo, 0);
                return false;
            }

            // This return is reached after the summary report on the normal path; every early
            // return above has already reported its own message.
            return ret;
        }

        /// <summary>
        /// Lists the files in the controller's /share folder and passes the decoded list to fl
        /// together with the success message.
        /// </summary>
        public bool OnGetGalleryFiles(ScreenSendInfo screensendinfo)
        {
            // ret stays false unless the second listing call below returns 0.
            bool ret = false;
            string strInfo = "";
            string messageFormat = "{0:s}";
            // The "Check" label is used in every status message of this method.
            string verify = GobalData.allcatalog.GetString("Check");
            string operateFailure = GobalData.allcatalog.GetString(" failed!");
            string operateSuccess = GobalData.allcatalog.GetString(" successed!");
            try
            {
                // The progress-0 report is sent before the protocol check, so even unsupported
                // versions show "Connection card" first.
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Connection card") + "...", 0);
                // fileList stays empty unless the listing succeeds and decodes, and only the
                // success report passes it on.
                string fileList = "";

                strInfo = string.Format(messageFormat, verify+ " ......");
                if (screensendinfo.ScreenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    String udp_time_stamp;
                    // This uses the same stamp-then-sign-then-store sequence as the other methods,
                    // and it must run before the IP lookup and the login.
                    OnGetUdpStamp(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, out udp_time_stamp, true);
                    //产生签名    
                    String udp_sign, sn;
                    OnSign(screensendinfo.ScreenInfo.Obj.unique_identifier,
                                                         udp_time_stamp, GobalData.AppSoftConfigInfo.CommunicationCeritificatePath, GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd,
                                           out udp_sign, out sn);
                    NetCommSecondGeneration.set_udp_stamp(udp_sign, sn);

                    string ip = "";
                    int port = 0;
                    // A false result from the lookup ends the method before any login, so no
                    // session is left open.
                    ret = OnGetMainIPPort(screensendinfo.ScreenInfo, out ip, out port, false, false, false);
                    if (!ret)
                    {
                        if (port == -40)
                        {
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"), 0);
                            return false;
                        }
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, " failed!", 0);
                        return false;
                    }
                    // The login uses the same password choice and device-type mode as the other
                    // methods in this file.
                    IntPtr info = NetCommSecondGeneration.net_login(Encoding.ASCII.GetBytes(ip), (ushort)port,
                                                                  GobalData.AppSoftConfigInfo.SecondLoginUser,
                                                                  string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd,
                                                                  screensendinfo.ScreenInfo.Obj.device_type == 9816 ? 2 : 0
                                                                  );
                    if (info == IntPtr.Zero)//连接失败
                    {
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("TCP connection control card failed!"), 0);
                        return false;
                    }
                    // ret_exe is set by each listing call below; the starting -1 is never tested.
                    int ret_exe = -1; 

                    // One megabyte buffer for the listing; the native call writes into it, so a
                    // listing longer than this cannot be held.
                    const int max_len = 1048576;//1M  
                    // A new array is zero-filled, so the unused tail of the buffer is NUL bytes;
                    // the decoding below depends on this to find where the listing ends.
                    byte[] query_rs = new byte[max_len];
                    // The query_rs buffer is filled by this first listing call, and its return
                    // code is overwritten by the next call, so only the second call's result
                    // decides success.
                    ret_exe = NetCommSecondGeneration.get_screen_folder_files_dwhand(info, "/share", query_rs);  
                    // This call receives a file path instead of a buffer. The path is built from
                    // appPath, a log folder, and the screen's seq_id with a .txt extension.
                    ret_exe = NetCommSecondGeneration.get_screen_folder_files_dwhand1(info,GobalData.appPath + "\\\\log\\\\" + screensendinfo.ScreenInfo.Obj.seq_id + ".txt");  //临时查询  udp发现的ftp空间
                    // On a nonzero code, fileList stays empty and the buffer contents are ignored.
                    if (ret_exe != 0)
                    {
                        ret = false;
                    }
                    else
                    {
                        ret = true;
                        // The buffer is decoded as UTF-16 and cut at the first NUL, so any bytes
                        // after the listing are dropped; the text before the NUL must be valid
                        // Base64, or FromBase64String throws and the catch reports failure.
                        string s_all_files = Encoding.Unicode.GetString(query_rs);
                        // Example: if the buffer holds a Base64 string as UTF-16 followed by
                        // zeros, GetString returns that string plus a run of NUL characters, and
                        // element 0 of the split is the Base64 string alone.
                        string fieldFilesBase64 = s_all_files.Split('\0')[0];
                        // An empty first element decodes to an empty array, which gives an empty
                        // fileList rather than an error.
                        byte[] outputb = Convert.FromBase64String(fieldFilesBase64);
                        // Encoding.Default is the machine's ANSI code page, so the decoded file
                        // list depends on the Windows locale of the PC running this.
                        fileList = Encoding.Default.GetString(outputb);
                    } 

                    //断开连接
                    NetCommSecondGeneration.net_logout(info);
                }

                if (ret)
                {
                    strInfo = string.Format(messageFormat, verify + operateSuccess);
                    // This fl overload takes a fifth argument, which carries the decoded file list
                    // to the listener together with the success text.
                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, strInfo, 100, fileList); 
                }
                else
                {
                    strInfo = string.Format(messageFormat,verify  + operateFailure);
                    // The failure report uses the four-argument fl, so no file list is sent even
                    // if part of the buffer was filled.
                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, strInfo, 0);
                }
            }
            catch (Exception ex)
            {
                strInfo = string.Format(messageFormat, verify + operateFailure + ex.Message);
                // As in the other methods, the exception message is kept in ErrorMeg and the
                // failure is reported at progress 0.
                ErrorMeg = ex.Message;
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, strInfo, 0);
                return false;
            }
            return ret;
        }

        /// <summary>
        /// Deletes one gallery image on the controller. Only the file name of deleateFiles is kept,
        /// and the file is always looked for under /share/serial2_picture/.
        /// </summary>
        public bool OnGalleryDelete(ScreenSendInfo screensendinfo, string deleateFiles)
        {
            // ret is set by the IP lookup and then by the delete result, and for other protocol
            // versions it stays false.
            bool ret = false;
            string messageFormat = "{0:s}";
            string strInfo = "";
            // dwonload holds the localized "Delete" label; the name is used as it stands.
            string dwonload = GobalData.allcatalog.GetString("Delete");
            string operateFailure = GobalData.allcatalog.GetString(" failed!");
            string operateSuccess = GobalData.allcatalog.GetString(" successed!");
            try
            {
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Connection card") + "...", 0);
                // This "......" text is replaced before it is shown, as in the other methods.
                strInfo = string.Format(messageFormat, dwonload + " ......");
                if (screensendinfo.ScreenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    String udp_time_stamp;
                    OnGetUdpStamp(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, out udp_time_stamp, true);
                    //产生签名    
                    String udp_sign, sn;
                    OnSign(screensendinfo.ScreenInfo.Obj.unique_identifier,
                                                         udp_time_stamp, GobalData.AppSoftConfigInfo.CommunicationCeritificatePath, GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd,
                                           out udp_sign, out sn);
                    NetCommSecondGeneration.set_udp_stamp(udp_sign, sn);

                    string ip = "";
                    int port = 0;
                    // The lookup must succeed before delete_file, because the call needs the
                    // resolved ip and port.
                    ret = OnGetMainIPPort(screensendinfo.ScreenInfo, out ip, out port, false, false, false);
                    if (!ret)
                    {
                        if (port == -40)
                        {
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"), 0);
                            return false;
                        }
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, " failed!", 0);
                        return false;
                    }
  
                    // This path uses delete_file with the user and password directly instead of a
                    // net_login handle, so there is no session to log out of.
                    int ret_exe = -1; 
                    // Example: a deleateFiles value of a Windows path ending in a.png gives
                    // /share/serial2_picture/a.png. Two local paths with the same file name
                    // therefore target the same remote file.
                    string currentFile = "/share/serial2_picture/" + Path.GetFileName(deleateFiles);
                    // delete_file takes the ip, port, user, password and remote path in one call,
                    // using the same password choice as the login calls.
                    ret_exe = NetCommSecondGeneration.delete_file(Encoding.ASCII.GetBytes(ip), (ushort)port,
                                                                      GobalData.AppSoftConfigInfo.SecondLoginUser,
                                                                      string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd,
                                                                      currentFile);
                    // Any nonzero code counts as failure; the code itself is not reported.
                    if (ret_exe != 0)
                    {
                        ret = false;
                    }
                    else
                    {
                        // A return of 0 is the only success value.
                        ret = true;
                    } 
                }

                // ret is true only when the protocol-2 branch ran and delete_file returned 0.
                if (ret)
                {
                    strInfo = string.Format(messageFormat, dwonload + operateSuccess);
                    // Success is reported at progress 100, just as in the upload and listing
                    // methods.
                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, strInfo, 100);
                }
                else
                {
                    strInfo = string.Format(messageFormat, dwonload + operateFailure);
                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, strInfo, 0);
                }
            }
            catch (Exception ex)
            {
                strInfo = string.Format(messageFormat, dwonload+ operateFailure + ex.Message);
                ErrorMeg = ex.Message;
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, strInfo, 0);
                return false;
            }
            return ret;
        }

        /// <summary>
        /// Sends a proxy setting to the controller. The flag text is sent as UTF-8 encoded in
        /// Base64.
        /// </summary>
        public bool OnSetProxy(ScreenSendInfo screensendinfo, string flag)
        {
              // ret is set by the IP lookup and then by the proxy call, and stays false for other
              // protocol versions.
              bool ret = false;
            string messageFormat = "{0:s}";
            string strInfo = "";
            // Despite its name, dwonload here holds the localized "Settings" label.
            string dwonload = GobalData.allcatalog.GetString("Settings");
            string operateFailure = GobalData.allcatalog.GetString(" failed!");
            string operateSuccess = GobalData.allcatalog.GetString(" successed!");
            try
            {
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Connection card") + "...", 0);
                // This interim text is replaced before it is shown.
                strInfo = string.Format(messageFormat, dwonload + " ......");
                if (screensendinfo.ScreenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    String udp_time_stamp;
                    OnGetUdpStamp(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, out udp_time_stamp, true);
                    //产生签名    
                    String udp_sign, sn;
                    OnSign(screensendinfo.ScreenInfo.Obj.unique_identifier,
                                                         udp_time_stamp, GobalData.AppSoftConfigInfo.CommunicationCeritificatePath, GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd,
                                           out udp_sign, out sn);
                    NetCommSecondGeneration.set_udp_stamp(udp_sign, sn);

                    string ip = "";
                    int port = 0;
                    ret = OnGetMainIPPort(screensendinfo.ScreenInfo, out ip, out port, false, false, false);
                    if (!ret)
                    {
                        if (port == -40)
                        {
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"), 0);
                            return false;
                        }
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, " failed!", 0);
                        return false;
                    }
                     //检测是否连接和合法！
                    byte[] barcodeBuffer = new byte[LCDW_MIN];
                    // The credentials check reuses ret_exe, which is reset again before the proxy
                    // call.
                    int ret_exe = -1;
                    // get_barcode is a credentials check done before logging in; return code 0x16
                    // means a wrong password and is told apart from other errors.
                    ret_exe = NetCommSecondGeneration.get_barcode(Encoding.ASCII.GetBytes(ip), (ushort)port,
                                                                      GobalData.AppSoftConfigInfo.SecondLoginUser,
                                                                      string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd,
                                                                      barcodeBuffer);
                    if (ret_exe == 0x16)//密码错误
                    {
                        // van_user is set to "pwd" to mark the screen as having a password error,
                        // so the rest of the program can see why the check failed.
                        screensendinfo.ScreenInfo.Obj.van_user = "pwd";
                        // This return skips the summary report, so only the password message is
                        // shown.
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Password is error!"), 0);
                        return false;
                    }
                    else if (ret_exe != 0)
                    {
                        // Other credential-check errors get the localized failure text rather than
                        // the bare " failed!" literal used after the IP lookup.
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, string.Format(messageFormat, dwonload + operateFailure), 0);
                        return false;
                    }
                    //连接卡
                    IntPtr info = NetCommSecondGeneration.net_login(Encoding.ASCII.GetBytes(ip), (ushort)port,
                                                                  GobalData.AppSoftConfigInfo.SecondLoginUser,
                                                                  string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd,
                                                                  screensendinfo.ScreenInfo.Obj.device_type == 9816 ? 2 : 0
                                                                  );
                    // A zero handle ends the method here, after the credentials check has already
                    // passed.
                    if (info == IntPtr.Zero)//连接失败
                    {
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("TCP connection control card failed!"), 0);
                        return false;
                    }
                    // The reset keeps the barcode check's code from being mistaken for the proxy
                    // result.
                    ret_exe = -1;
                    // Example: flag "on" becomes UTF-8 bytes 6F 6E and then the Base64 string
                    // b24=. An empty flag gives an empty Base64 string, and a null flag makes
                    // GetBytes throw, which the catch reports as failure.
                    byte[] settingData = System.Text.Encoding.UTF8.GetBytes(flag);
                    string base64Setting = Convert.ToBase64String(settingData);
                    // set_proxy_dwhand works on the logged-in handle, so it must run after
                    // net_login and before net_logout.
                    ret_exe = NetCommSecondGeneration.set_proxy_dwhand(info, base64Setting);
                    if (ret_exe != 0)
                    {
                        ret = false;
                    }
                    else
                    {
                        // Only a return of 0 counts as success; the session is closed on both
                        // outcomes.
                        ret = true;
                    }
                    //断开连接
                    NetCommSecondGeneration.net_logout(info);
                }

                // ret is true only when the credentials check, the login and the proxy call all
                // succeeded.
                if (ret)
                {
                    strInfo = string.Format(messageFormat, dwonload + operateSuccess);
                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, strInfo, 100);
                }
                else
                {
                    strInfo = string.Format(messageFormat, dwonload + operateFailure);
                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, strInfo, 0);
                }
            }
            catch (Exception ex)
            {
                strInfo = string.Format(messageFormat, dwonload+ operateFailure + ex.Message);
                ErrorMeg = ex.Message;
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, strInfo, 0);
                return false;
            }
            return ret;
        }
        /// <summary>
        /// Asks the controller to check a database connection with the settings in dbInfo. Only the
        /// password is sent as Base64 of its UTF-8 bytes; the other fields go as plain text.
        /// </summary>
        public bool OnQueryDB(ScreenSendInfo screensendinfo,DatabaseUnitType dbInfo)
        {
            // ret is set by the IP lookup and then by check_db_info, and stays false for other
            // protocol versions.
            bool ret = false;
            string messageFormat = "{0:s}";
            string strInfo = "";
            // The "Query" label is used in every status message of this method.
            string query = GobalData.allcatalog.GetString("Query");
            string operateFailure = GobalData.allcatalog.GetString(" failed!");
            string operateSuccess = GobalData.allcatalog.GetString(" successed!");
            try
            {
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Connection card") + "...", 0);
                strInfo = string.Format(messageFormat, query + " ......");
                if (screensendinfo.ScreenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    String udp_time_stamp;
                    // The stamp and signature are stored before the lookup, in the same order as
                    // in the other methods.
                    OnGetUdpStamp(screensendinfo.ScreenInfo.Obj.barcode, screensendinfo.ScreenInfo.Obj.seq_id, out udp_time_stamp, true);
                    //产生签名    
                    String udp_sign, sn;
                    OnSign(screensendinfo.ScreenInfo.Obj.unique_identifier,
                                                         udp_time_stamp, GobalData.AppSoftConfigInfo.CommunicationCeritificatePath, GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd,
                                           out udp_sign, out sn);
                    NetCommSecondGeneration.set_udp_stamp(udp_sign, sn);

                    string ip = "";
                    int port = 0;
                    ret = OnGetMainIPPort(screensendinfo.ScreenInfo, out ip, out port, false, false, false);
                    if (!ret)
                    {
                        if (port == -40)
                        {
                            fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"), 0);
                            return false;
                        }
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, " failed!", 0);
                        return false;
                    }
                    //检测是否连接和合法！
                    byte[] barcodeBuffer = new byte[LCDW_MIN];
                    int ret_exe = -1;
                    // This is the same pre-login credentials check as in OnSetProxy, and its 0x16
                    // code is handled the same way.
                    ret_exe = NetCommSecondGeneration.get_barcode(Encoding.ASCII.GetBytes(ip), (ushort)port,
                                                                      GobalData.AppSoftConfigInfo.SecondLoginUser,
                                                                      string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd,
                                                                      barcodeBuffer);
                    if (ret_exe == 0x16)//密码错误
                    {
                        // As in OnSetProxy, the screen object itself is changed, so the "pwd" mark
                        // remains after this method returns.
                        screensendinfo.ScreenInfo.Obj.van_user = "pwd";
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Password is error!"), 0);
                        return false;
                    }
                    else if (ret_exe != 0)
                    {
                        // A non-password error is reported with the localized "Query" failure
                        // text.
                        fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, string.Format(messageFormat, query + operateFailure), 0);
                        return false;
                    }
                     //.校验信息解码
                    ret_exe = -1;
                    // A null user_pwd makes GetBytes throw; the catch then reports the query as
                    // failed.
                    byte[] data_pwd = System.Text.Encoding.UTF8.GetBytes(dbInfo.user_pwd);
                    // Example: a user_pwd of abc is sent as YWJj; an empty password is sent as an
                    // empty string.
                    string base64_pwd = Convert.ToBase64String(data_pwd);
                    // check_db_info is a one-shot call with the user and password, like
                    // delete_file, so no session is opened or closed. The database address, port
                    // text, user name, type, name and command are sent as given.
                    ret_exe = NetCommSecondGeneration.check_db_info(Encoding.ASCII.GetBytes(ip), (ushort)port,
                                                                      GobalData.AppSoftConfigInfo.SecondLoginUser,
                                                                      string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd,
                                                                      dbInfo.db_ip,
                                                                      dbInfo.db_port.ToString(),
                                                                      dbInfo.user_name,
                                                                      base64_pwd,
                                                                      dbInfo.database_type,
                                                                      dbInfo.db_name,
                                                                      dbInfo.cmd_data
                                                                      );
                    // Any nonzero code counts as failure; the code itself is not reported.
                    if (ret_exe != 0)
                    {
                        ret = false;
                    }
                    else
                    {
                        ret = true;
                    } 
                }

                // ret is true only when the credentials check and check_db_info both returned 0.
                if (ret)
                {
                    strInfo = string.Format(messageFormat, query + operateSuccess);
                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, strInfo, 100);
                }
                else
                {
                    strInfo = string.Format(messageFormat, query + operateFailure);
                    fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, strInfo, 0);
                }
            }
            catch (Exception ex)
            {
                strInfo = string.Format(messageFormat, query+ operateFailure + ex.Message);
                ErrorMeg = ex.Message;
                fl(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, strInfo, 0);
                return false;
            }
            return ret;
        }
        /// <summary>
        /// Runs the queued job for ScreenSendInfo, chosen by ThreadType. The whole job holds a lock
        /// on ScreenSendInfo, so a second job on the same object waits until this one is done. Any
        /// exception is logged and gives false.
        /// </summary>
        public bool Execute()
        {
            // These locals are used only by the ScreenSwitch and PlayProgram cases.
            string path_xml;
            string path_share;
            int countvideo;
            try
            {
                // A null ScreenSendInfo returns false without logging or calling fl, so nothing is
                // reported.
                if (ScreenSendInfo == null)
                {
                    return false;
                }
                lock (ScreenSendInfo)
                {
                    // Each case returns the handler's own result, so the return value is whatever
                    // that handler reports.
                    switch (ScreenSendInfo.ThreadType)
                    {
                        // OnSysTimeCorrect returns a code, and 0 counts as success.
                        case LedCommThreadType.CorrectSysTime:
                            {
                                //执行校时的工作
                                return OnSysTimeCorrect(ScreenSendInfo) == 0;
                            }
                        // For brightness, OtherInfoLen, OtherInfo and VMF from the job are passed
                        // through unchanged.
                        case LedCommThreadType.Brightness:
                            {
                                return OnAdjustBrightness(ScreenSendInfo, ScreenSendInfo.OtherInfoLen, ScreenSendInfo.OtherInfo, ScreenSendInfo.VMF); 
                            }
                        case LedCommThreadType.ScreenSwitch:
                            {
                                // Example: a unique_identifier of A1 gives ProjectPath, then
                                // projectFtpPath, then A1_screen_switch.sch.
                                path_xml = GobalData.ProjectPath + GobalData.projectFtpPath + ScreenSendInfo.ScreenInfo.Obj.unique_identifier + "_screen_switch.sch";
                                // path_share is passed with its {0} placeholder still in place;
                                // nothing in this method fills it.
                                path_share = "/{0}/onbonbx/schedules";
                                // The send handle is passed only for protocol version 2; other
                                // versions get a zero pointer.
                                return OnScreenSwitch(ScreenSendInfo, path_xml, path_share, ScreenSendInfo.ScreenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second ? ScreenSendInfo.ScreenInfo.SendHandle : (System.IntPtr)0);
                            }
                        // The play job first waits for any video conversion, then checks storage,
                        // then prepares the certificate, and only then sends.
                        case LedCommThreadType.PlayProgram:
                            {
                                // Counts the video nodes directly under each program node; deeper
                                // nesting is not counted.
                                countvideo = 0;
                                // Example: two program nodes holding one and two VideoNode
                                // children give a countvideo of 3. A screen with no video skips
                                // the wait entirely.
                                ProgramInfoNode tmpProgroam;
                                foreach (AbstractTreeNode abstractTreeNode in ScreenSendInfo.ScreenInfo.Children)
                                {
                                    if (abstractTreeNode is ProgramInfoNode)
                                    {
                                        tmpProgroam = (ProgramInfoNode)abstractTreeNode;
                                        foreach (AbstractTreeNode abstractTreeNodeInner in tmpProgroam.Children)
                                        {
                                            if (abstractTreeNodeInner is VideoNode)
                                            {
                                                countvideo += 1;
                                            }
                                        }
                                    }
                                }
                                //先检测节目区域是否有视频正在转换
                                if (countvideo > 0)
                                {
                                    // The log line records the screen's seq_id so that waits can
                                    // be matched to screens.
                                    logger.Info("检查视频区是否有视频正在转换 > " + ScreenSendInfo.ScreenInfo.Obj.seq_id);
                                    // This report is sent at progress 1, while the timer callback
                                    // reports at 8.
                                    fl(ScreenSendInfo.ScreenInfo.Obj.unique_identifier, ScreenSendInfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString(GobalData.allcatalog.GetString("Video converting ......")), 1);
                                    // While the blocking wait below runs, this timer reports
                                    // progress every second, starting after two seconds. It is
                                    // disposed as soon as the wait returns, so the reports stop.
                                    System.Threading.Timer timer1 = new System.Threading.Timer(OnCheckVideoConvert, ScreenSendInfo.ScreenInfo, 2000, 1000);
                                    // err receives the message from OnCheckVideoConvertFinish but
                                    // is not read afterwards.
                                    string err = "";
                                    // Blocks until video conversion is done; the err text it
                                    // returns is not used.
                                    OnCheckVideoConvertFinish(ScreenSendInfo.ScreenInfo, out err);
                                    // If OnCheckVideoConvertFinish throws, this Dispose is skipped
                                    // and the timer keeps firing until it is collected; the
                                    // exception goes to the outer catch.
                                    timer1.Dispose();
                                }

                                //新版协议的处理
                                LedNetPropertyInfo netInfo = new LedNetPropertyInfo();
                                // These starting values are replaced by the out parameters of
                                // OnGetLedCardStorage.
                                string[] softwareVersionList = new string[] { };
                                string currentSoftwareVersion = "";
                                UInt32 dwFreeMemory = 0;
                                //发送时检测存储器容量是否满足条件
                                fl(ScreenSendInfo.ScreenInfo.Obj.unique_identifier, ScreenSendInfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Is checking control card storage medium..."), 1);
                                // The controller is reached and its free storage read before
                                // sending; netInfo and dwFreeMemory found here are passed on to
                                // OnPlayProgram.
                                bool connect_status = OnGetLedCardStorage(ScreenSendInfo, "work_path_at", out netInfo, out softwareVersionList, out currentSoftwareVersion, out dwFreeMemory);
                                // A false result ends the job before any certificate work or
                                // sending.
                                if (connect_status == false)
                                {
                                    // A storage-check failure is reported as a failed TCP
                                    // connection.
                                    fl(ScreenSendInfo.ScreenInfo.Obj.unique_identifier, ScreenSendInfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("TCP connection control card failed!"), 0);
                                    return false;
                                }  
                               
                                // Example: a unique_identifier of A1 gives ProjectPath, then
                                // projectResourcePicPath, then \A1.pem.
                                string modularFilePath = GobalData.ProjectPath + GobalData.projectResourcePicPath + "\\" + ScreenSendInfo.ScreenInfo.Obj.unique_identifier + ".pem";
                                if (!string.IsNullOrEmpty(GobalData.AppSoftConfigInfo.MaterialCeritificatePath))
                                {
                                    // Any old .pem file for this screen is deleted before a fresh
                                    // one is exported from the material certificate; the short
                                    // sleep gives the delete time to finish before the file is
                                    // written again.
                                    if (File.Exists(modularFilePath))
                                    {
                                        // The delete runs only when the file exists, so a first
                                        // send skips both the delete and the sleep.
                                        File.Delete(modularFilePath);
                                        Thread.Sleep(200);
                                    }
                                    // dtFrom and dtTo are passed by ref to ExportToCerFile, but
                                    // their values are not used after the call.
                                    DateTime dtFrom = new DateTime(), dtTo = new DateTime();
                                    // The export writes the .pem to modularFilePath from the
                                    // material certificate and its password.
                                    GobalData.TLSUtils.ExportToCerFile(GobalData.AppSoftConfigInfo.MaterialCeritificatePath, modularFilePath, GobalData.AppSoftConfigInfo.MaterialCeritificatePwd, ref dtFrom, ref dtTo);

                                }
                                else
                                {
                                    // With no material certificate set, an empty path tells
                                    // OnPlayProgram that there is no .pem file to use.
                                    modularFilePath = "";
                                }
                                // The material certificate path and password are passed as well as
                                // the exported .pem path, and the result of OnPlayProgram is the
                                // job's result.
                                return OnPlayProgram(ScreenSendInfo, netInfo, dwFreeMemory, ScreenSendInfo.ShareSendProgramScreenNode, modularFilePath, GobalData.AppSoftConfigInfo.MaterialCeritificatePath, GobalData.AppSoftConfigInfo.MaterialCeritificatePwd);

                                
                            }
                        
                        // The screen's own screen_rotation value is passed along with the job.
                        case LedCommThreadType.ScreenParameters:
                            {
                                return OnSendScreenParameters(ScreenSendInfo, ScreenSendInfo.ScreenInfo.Obj.screen_rotation); 
                            }
                        // These cases pass only the job object, so each handler reads what it
                        // needs from it.
                        case LedCommThreadType.ResetScreenParameters:
                            {
                                return OnResetScreenParameters(ScreenSendInfo); 
                            }
                        case LedCommThreadType.SetVolume:
                            {
                                return OnSetVolume(ScreenSendInfo); 
                            }
                        // For example, an OtherInfoLen of 1 is sent as byte 1, and 256 is cut down
                        // to 0.
                        case LedCommThreadType.ScreenTurnOff:
                            {
                                // For this job OtherInfoLen carries the on/off value; it is cut
                                // down to a byte.
                                return OnScreenTurnOnOff(ScreenSendInfo, (byte)ScreenSendInfo.OtherInfoLen); 
                            }
                        case LedCommThreadType.PlayBulletin:
                            {
                                return OnSendBulletin(ScreenSendInfo); 
                            }
                        case LedCommThreadType.DeleteBulletin:
                            {
                                return OnDeleteBulletin(ScreenSendInfo);
                            }
                        case LedCommThreadType.QueryCurFirmwareInfo:
                            {
                                return OnQueryCurFirmwareInfo(ScreenSendInfo);
                            }
                        // The firmware file, its MD5 file, the target path and the header value
                        // all come from the job's UAI object.
                        case LedCommThreadType.UpdateApp:
                            {
                                return OnUpdateApp(ScreenSendInfo, ScreenSendInfo.UAI.FirmwareFile, ScreenSendInfo.UAI.FirmwareMd5file, ScreenSendInfo.UAI.Aimpath, ScreenSendInfo.UAI.FirmwareRelHeadedr);
                            }
                        case LedCommThreadType.SetTimeZoneServAddr:
                            {
                                return OnSetTimeZone(ScreenSendInfo);
                            }
                        // This case does not use ScreenInfo; every value comes from the text in
                        // SendMessage.
                        case LedCommThreadType.GroupSetIP:
                            {
                                // SendMessage must hold at least fifteen fields separated by ';'.
                                // Fewer fields, or a non-number in any field read with int.Parse,
                                // throws; the exception is caught below and the job returns false.
                                var ipinfo = ScreenSendInfo.SendMessage.Split(';');
                                // Fields 2, 3, 4, 9, 10 and 12 are parsed as int and the rest are
                                // passed as strings. Fields past index 14 are ignored, and the
                                // DateTime out value is discarded.
                                return OnGroupForceSetIPAddress(ipinfo[0], ipinfo[1], int.Parse(ipinfo[2]), int.Parse(ipinfo[3]), int.Parse(ipinfo[4]), ipinfo[5], ipinfo[6], ipinfo[7], ipinfo[8], int.Parse(ipinfo[9]), int.Parse(ipinfo[10]), ipinfo[11], int.Parse(ipinfo[12]), ipinfo[13], ipinfo[14], out DateTime dt);
                            }
                        // The job's Hwnd and OtherInfoLen are passed on with it.
                        case LedCommThreadType.PlayAudio:
                            {
                                return OnPlayAudio(ScreenSendInfo, ScreenSendInfo.Hwnd, ScreenSendInfo.OtherInfoLen);
                            }
                        case LedCommThreadType.StopPlayAudio:
                            {
                                return OnStopPlayAudio(ScreenSendInfo);
                            }
                        // An unknown type leaves the switch and reaches the return false below
                        // while the lock is still held.
                        default:
                            break;
                    }
                    // An unknown thread type runs nothing and is reported as failed.
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, and fl is not called, so the listener gets
                // no final status from this path.
                logger.ErrorFormat("Execute >> ERROR>{0:s}", ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Timer callback for progress while videos are converting. It runs on a thread-pool
        /// thread, and any error is only logged so the timer thread is never ended by an exception.
        /// </summary>
        private void OnCheckVideoConvert(object screenNode)
        {
            // The whole body is guarded, because an exception thrown in a System.Threading.Timer
            // callback would otherwise escape on a pool thread.
            try
            {
                // The timer passes its state as object; anything that is not a ScreenNode is
                // ignored.
                if (screenNode is ScreenNode)
                {
                    // The cast is needed because the timer passes the ScreenInfo set when it was
                    // created as an object.
                    ScreenNode screeninfo = (ScreenNode)screenNode;
                    logger.Info("OnCheckVideoConvert > " + GobalData.allcatalog.GetString("Video converting ......") + " > " + screeninfo.Obj.seq_id);
                    // Each tick sends the same converting text at progress 8, so the listener
                    // receives a repeated signal rather than a rising percentage.
                    fl(screeninfo.Obj.unique_identifier, screeninfo.Obj.ip, GobalData.allcatalog.GetString(GobalData.allcatalog.GetString("Video converting ......")), 8);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged with the method name and message only, and the timer keeps
                // firing on its schedule.
                logger.ErrorFormat("OnCheckVideoConvert >> ERROR>{0:s}", ex.Message);
            }
        }

    }
}
