/*
 * Sends three kinds of settings to LED control cards: it reads a card's storage disk list and one
 * named property, turns the boot logo on or off, and applies or cancels an on/off schedule for the
 * screen. Each method branches on the screen's protocol version. The second-generation path
 * resolves IP and port through FormPublicMethod.OnGetMainIPPort, logs in through
 * NetCommSecondGeneration and issues a single native command. The other path logs in through
 * GobalData.cmdUtils, reads the card's work_path_at property, pushes files over FTP and then tells
 * the card to fetch or apply them. Progress and outcome text go out through the
 * CommShowNoticeMessage event, and exceptions are caught and turned into a false result.
 */
using System;
using System.Linq;
using System.Text;
using LedshowCommand;
using log4net;
using System.Threading;
using System.IO;
using GNU.Gettext;
using System.Collections;
using UIA.Utils;
using LedshowYQ.ftp;
using System.Windows.Forms;
using Alrerel.Xml;
using System.Xml;
using Alrerel.DBUtils;
using System.Data;
using LedshowYQ.BrireLix;
using Ledshow.Controller;


namespace LedshowYQ.Utils
{
    public partial class GroupSetupUtils : ITask
    {
        private const int LCDW_MIN = 128;
        private const int LCDH_MIN = 64;
        /// <summary>
        /// Raised with the screen's unique identifier, its IP, a localized message, a progress
        /// value (0, 85 or 100 in this code) and null. It is invoked without a null check, so a
        /// handler must be attached before any of these methods runs, or the first notice throws.
        /// </summary>
        public event CommShowNoticeMessageHandler CommShowNoticeMessage;

        #region 定义变量
        private int oneTotal = 0;
        private int onecur = 0;
        private Int64 total = 0, cur = 0;
        private int rate = 0, remainsec = 0;
        private int taskCount = 0, completeCount = 0;
        private XmlDocument m_device_list_xml;        
        private BrireLix.ScreenSendInfo screenSendInfo;
        public BrireLix.ScreenSendInfo ScreenSendInfo
        {
            get { return screenSendInfo; }
            set { screenSendInfo = value; }
        }
        private string errMsg = "";
        /// <summary>
        /// The logo and switch methods write the exception message here only in their catch blocks
        /// and do not reset it on success, so after a successful call it can still hold the text of
        /// an earlier failure.
        /// </summary>
        public string ErrorMeg
        {
            get { return errMsg; }
            set { errMsg = value; }
        }
        #endregion

        public GroupSetupUtils()
        {
            // Keeps the reference to the global device list XML that exists when the instance is
            // built.
            m_device_list_xml = GobalData.DeviceListXml;
        }

        private static void Client_OnClose(uint hand, int err)
        {
        }        

        #region 屏幕群发方法 
        /// <summary>
        /// 获取存储及属性
        /// </summary>
        /// <param name="screensendinfo"></param>
        /// <param name="propertyname"></param>
        /// <param name="propertyinfo"></param>
        /// <param name="disklist"></param>
        /// <param name="error"></param>
        /// <param name="dwhand"></param>
        public bool OnGetLedCardStorage(ScreenSendInfo screensendinfo, string propertyname, out LedNetPropertyInfo propertyinfo, out string[] disklist, out string error,out uint dwhand)
        {            
            // Returns true when both the disk list and the current-disk or property value were
            // read. Failures come back as false: some paths post a notice, some fill error, and
            // some leave error empty. The non-second-generation path keeps its login open on
            // success and hands the handle back through dwhand.
            string message = "";
            string messageFormat = "{0}\r\n";

            // The out values are set before anything can fail, so every early return still leaves
            // an empty property info, an empty disk array and an empty error string.
            propertyinfo = new LedNetPropertyInfo();
            disklist = new string[] { };
            error = "";
            try
            {                
                LedshowCommand.return_type backValue = new LedshowCommand.return_type();
                bool backBool = true;
                // The second-generation path never assigns dwhand, so callers always get 0 there;
                // only OnTCPAndLogin on the other path fills it.
                dwhand = 0;
                string backMessage = "";
                // The second-generation cards use the native NetCommSecondGeneration calls; every
                // other protocol version goes through the cmdUtils command set.
                if (screensendinfo.ScreenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    string ip = "";
                    int port = 0;                    
                    // When the caller already holds a native handle in Hwnd, it is reused and the
                    // IP/port lookup and login are skipped, so backBool stays true and port stays
                    // 0.
                    IntPtr net_hand = screensendinfo.Hwnd;
                    if(screensendinfo.Hwnd == IntPtr.Zero)
                    {
                        backBool = FormPublicMethod.OnGetMainIPPort(screensendinfo.ScreenInfo.Obj, out ip, out port, false, false, false);                      
                        // Logs in with the configured user. The password is communicationPwd when
                        // that is non-empty, otherwise SecondLoginPwd. The last argument is 2 for
                        // device_type 9816 and 0 for any other type.
                        net_hand = LeshowSecondCommand.NetCommSecondGeneration.net_login(Encoding.ASCII.GetBytes(ip), (ushort)port, GobalData.AppSoftConfigInfo.SecondLoginUser, string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, screensendinfo.ScreenInfo.Obj.device_type == 9816 ? 2 : 0);
                    }
                    // The handle is checked before the lookup result. If the lookup failed and the
                    // login with the empty IP also failed, the TCP failure message is shown rather
                    // than the lookup message.
                    if (net_hand == IntPtr.Zero)
                    {                        
                        CommShowNoticeMessage(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("TCP connection control card failed!"), 0, null);
                       return false;
                    }                    
                    if (!backBool)
                    {
                        // Only a handle this method created is logged out; a handle passed in
                        // through Hwnd stays open for its owner.
                        if (screensendinfo.Hwnd == IntPtr.Zero) LeshowSecondCommand.NetCommSecondGeneration.net_logout(net_hand);
                        // A port of -40 from OnGetMainIPPort selects the multiple-controllers
                        // message; any other failed lookup gets the generic failure text.
                        if (port == -40)
                        {
                            CommShowNoticeMessage(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"), 0, null);
                            return false;
                        }
                        else
                        {
                            CommShowNoticeMessage(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString(" failed!"), 0, null);
                            return false;
                        }
                    }                    
                    // The card writes the disk list into this 128-byte buffer, which holds at most
                    // 64 UTF-16 characters.
                    byte[] diskList = new byte[128];
                    int backresulut = LeshowSecondCommand.NetCommSecondGeneration.get_screen_disk_list_dwhand(net_hand, diskList);
                    if (backresulut != 0)
                    {
                        // A native call that returns nonzero ends the method with false, no notice
                        // and error still empty, after releasing a handle this method created.
                        if (screensendinfo.Hwnd == IntPtr.Zero) LeshowSecondCommand.NetCommSecondGeneration.net_logout(net_hand);
                        backBool = false;
                        return backBool;                       
                    }
                    // The current disk name comes back in 32 bytes, at most 16 UTF-16 characters.
                    byte[] diskCur = new byte[32];
                    backresulut = LeshowSecondCommand.NetCommSecondGeneration.get_screen_cur_disk_dwhand(net_hand, diskCur);
                    if (backresulut != 0)
                    {
                        if (screensendinfo.Hwnd == IntPtr.Zero) LeshowSecondCommand.NetCommSecondGeneration.net_logout(net_hand);
                        backBool = false;
                        return backBool;                       
                    }
                    // The buffer is decoded as UTF-16 and cut at the first NUL, so trailing zero
                    // bytes are dropped. An all-zero buffer gives an empty string.
                    propertyinfo.propertyVal = Encoding.Unicode.GetString(diskCur).Split('\0')[0];
                    // Comma-separated names become the array; for example "C:,D:" followed by NULs
                    // gives ["C:", "D:"]. An empty list still yields one element, the empty
                    // string, because Split always returns at least one item.
                    disklist = Encoding.Unicode.GetString(diskList).Split('\0')[0].Split(',');
                    // a login of its own is handed on to no one: it ends here
                    if (screensendinfo.Hwnd == IntPtr.Zero)
                    {
                        LeshowSecondCommand.NetCommSecondGeneration.net_logout(net_hand);
                    }
                }
                else
                {
                    // Fills dwhand and backValue. On this path the session is closed on failure
                    // but left open after success, so the caller owns the logout.
                    backBool = GobalData.cmdUtils.OnTCPAndLogin(ref screensendinfo, ref dwhand, ref backValue, true, ref backMessage, false);
                    if (!backBool)
                    {
                        backMessage = GobalData.allcatalog.GetString("TCP connection control card failed!");
                        message = string.Format(messageFormat, backMessage);
                        CommShowNoticeMessage(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, message, 0, null);
                        return false;
                    }                    
                    LedNetDiskList diskList = new LedNetDiskList();
                    // The disk list query counts as failed if either the call returns false or the
                    // card reports a nonzero r_status.
                    backBool = GobalData.cmdUtils.OnRMQueryDiskList(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref backValue, out diskList, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                    if (!backBool || backValue.r_status != 0)
                    {
                        // The session is closed here, but error stays empty for a failed disk
                        // query.
                        GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref backValue, true);
                        return false;
                    }
                    // Only non-empty Disk1 to Disk6 entries are kept, in slot order. For example,
                    // Disk1 "A", Disk2 "" and Disk3 "B" give ["A", "B"], and six empty slots give
                    // an empty array.
                    ArrayList list = new ArrayList();
                    if (diskList.Disk1 != null && diskList.Disk1 != "")
                    {
                        list.Add(diskList.Disk1);
                    }
                    if (diskList.Disk2 != null && diskList.Disk2 != "")
                    {
                        list.Add(diskList.Disk2);
                    }
                    if (diskList.Disk3 != null && diskList.Disk3 != "")
                    {
                        list.Add(diskList.Disk3);
                    }
                    if (diskList.Disk4 != null && diskList.Disk4 != "")
                    {
                        list.Add(diskList.Disk4);
                    }
                    if (diskList.Disk5 != null && diskList.Disk5 != "")
                    {
                        list.Add(diskList.Disk5);
                    }
                    if (diskList.Disk6 != null && diskList.Disk6 != "")
                    {
                        list.Add(diskList.Disk6);
                    }
                    disklist = list.ToArray(typeof(string)) as string[];
                    // propertyname is passed through unchanged, and the card's answer replaces the
                    // empty propertyinfo set at entry.
                    backBool = GobalData.cmdUtils.OnConfQueryProperty(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref backValue, propertyname, out propertyinfo,
                        GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                    if (!backBool || backValue.r_status != 0)
                    {
                        // This is the only failure on this path that fills error before returning.
                        error = GobalData.allcatalog.GetString("Check controller Attribute failed!");
                        GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref backValue, true);
                        return false;
                    }
                }                
            }
            catch (Exception ex)
            {
                // Any exception, including one from the notice event, ends with its message in
                // error and dwhand reset to 0, so the caller does not use a handle that may be
                // half set up.
                error = ex.Message;
                dwhand = 0;
                return false;
            }
            // Reaching here on the cmdUtils path means dwhand is still logged in.
            return true;
        }

        /// <summary>
        /// 开关显示屏的logo
        /// </summary>
        /// <param name="screensendinfo">显示屏发送信息</param>
        /// <param name="enableFlag">开关标识</param>
        /// <param name="logoInfo">logo素材相关</param>
        /// <param name="aimpath">目的路径</param>
        public bool OnSetLogoStatus(ScreenSendInfo screensendinfo, int enableFlag, LogoInfo logoInfo,string aimpath)
        {
            // Returns true when the card accepted the logo setting. The second-generation path
            // does it with one native call. The other path, for enableFlag 1, first uploads
            // logo.bon over FTP (with a task file and download polling when network_mode is 1),
            // then sends the boot-logo command with enableFlag.
            bool backBool = false;
            string messageFormat = "{0}\r\n";
            string backMessage = "";
            // Created outside the try so the catch block can disconnect it whatever step failed.
            FtpUtilsForComm ftp = new FtpUtilsForComm();
            try
            {

                uint dwhand = 0;
                LedshowCommand.return_type backValue = new LedshowCommand.return_type();
                string backMessage2 = "";

                // The first notice is posted with progress 0 before any connection is tried.
                CommShowNoticeMessage(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Connection card") + "...", 0, null);

                if (screensendinfo.ScreenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                   
                    string ip = "";
                    int port = 0;
                    // Unlike the storage query, this method never reuses an existing handle: it
                    // always looks up the address, logs in itself and logs out when done.
                    backBool = FormPublicMethod.OnGetMainIPPort(screensendinfo.ScreenInfo.Obj, out ip, out port, false, false, false);
                    if (!backBool)
                    {
                        if (port == -40)
                        {
                            CommShowNoticeMessage(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"), 0, null);
                            return false;
                        }
                        else
                        {
                            CommShowNoticeMessage(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString(" failed!"), 0, null);
                            return false;
                        }
                    }

                    IntPtr net_hand = LeshowSecondCommand.NetCommSecondGeneration.net_login(Encoding.ASCII.GetBytes(ip), (ushort)port, GobalData.AppSoftConfigInfo.SecondLoginUser, string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, screensendinfo.ScreenInfo.Obj.device_type == 9816 ? 2 : 0);
                    if (net_hand == IntPtr.Zero)
                    {
                        CommShowNoticeMessage(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("TCP connection control card failed!"), 0, null);
                        return false;
                    }
                    string positionmode = "";
                    // PositionMode 0, 1 and 2 map to topleft, center and fullscreen. Any other
                    // value leaves positionmode as the empty string, which is sent as is.
                    if (logoInfo.PositionMode == 0)
                    {
                        positionmode = "topleft";
                    }
                    else if (logoInfo.PositionMode == 1)
                    {
                        positionmode = "center";
                    }
                    else if (logoInfo.PositionMode == 2)
                    {
                        positionmode = "fullscreen";
                    }
                    enableFlag = 1;
                    // The native call takes the handle together with the address again, plus the
                    // position mode, the logo width and height and the local logo file path. A
                    // nonzero result means failure.
                    int backresulut = LeshowSecondCommand.NetCommSecondGeneration.set_screen_logo_dwhand(net_hand, Encoding.ASCII.GetBytes(ip), (ushort)port, enableFlag, positionmode, logoInfo.LogoW, logoInfo.LogoH, logoInfo.logopath);
                    if (backresulut != 0)
                    {
                        backBool = false;
                        backMessage = string.Format(messageFormat, GobalData.allcatalog.GetString("Set Logo failed!"));
                    }
                    else
                    {
                        backBool = true;
                        backMessage = string.Format(messageFormat, GobalData.allcatalog.GetString("Set Logo Successed!"));
                    }
                    // The handle is released whatever the result; the outcome text chosen above is
                    // posted after the branches end, with progress 100.
                    LeshowSecondCommand.NetCommSecondGeneration.net_logout(net_hand);
                }
                else
                {
                    //多部设置Logo
                    backBool = GobalData.cmdUtils.OnTCPAndLogin(ref screensendinfo, ref dwhand, ref backValue, true, ref backMessage2, false);

                    #region 多部设置logo
                    // Login is treated as failed when the call returns false or the card reports a
                    // nonzero r_status. The login's own message text is then forwarded to the
                    // notice.
                    if (!backBool || backValue.r_status != 0)
                    {
                        backMessage = string.Format(messageFormat, backMessage2);
                        CommShowNoticeMessage(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, backMessage, 0, null);
                        return false;
                    }
                    // Only enableFlag 1 uploads a file. Any other value skips straight to
                    // OnSetBootLogo below, so the card receives the flag without a new logo.
                    if (enableFlag == 1)
                    {
                        // work_path_at is the card's working directory. It fills the placeholder
                        // in aimpath, which the older-firmware upload uses as its target.
                        string property_name = "work_path_at";
                        LedNetPropertyInfo propertyinfo = new LedNetPropertyInfo();
                        backBool = GobalData.cmdUtils.OnConfQueryProperty(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref backValue,
                            property_name, out propertyinfo, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                        if (!backBool || backValue.r_status != 0)
                        {
                            backMessage = GobalData.allcatalog.GetString("Set Logo failed!");
                            CommShowNoticeMessage(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, backMessage, 0, null);
                            GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref backValue, true);
                            return false;
                        }
                        string work_path = propertyinfo.propertyVal;
                        // An empty work path cannot form a target path, so the method stops here
                        // and logs out.
                        if (work_path == "")
                        {
                            backMessage = string.Format(messageFormat, GobalData.allcatalog.GetString("Set Logo failed!"));
                            CommShowNoticeMessage(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, backMessage, 0, null);
                            GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref backValue, true);
                            return false;
                        }
                        // aimpath is a format string with {0} as the work path. For example,
                        // "{0}/misc" with work path "/data" becomes "/data/misc". A string without
                        // a placeholder is left unchanged.
                        aimpath = string.Format(aimpath, work_path);

                        backMessage = string.Format(messageFormat, GobalData.allcatalog.GetString("upload file to the control card..."));
                        CommShowNoticeMessage(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, backMessage, 0, null);
                        #region 新固件设置
                        // network_mode 1 cards fetch files from an FTP server through a task file.
                        // Other cards receive logo.bon directly in their work path.
                        if (screensendinfo.ScreenInfo.Obj.network_mode == 1)
                        {
                            //连接通讯服务器ftp
                            backBool = ftp.Connect(screensendinfo.ScreenInfo.Obj.ftp_ip, screensendinfo.ScreenInfo.Obj.ftp_port, GobalData.FtpUser, GobalData.FtpPwd,
                                GobalData.ConnectCount, GobalData.AppSoftConfigInfo.LocalPCISFTPServer);

                            // The folder chain is built under the screen's seq_id. For seq_id "12"
                            // the folders are /12/, /12/onbonbx/, /12/onbonbx/misc/ and
                            // /12/onbonbx/task/, added parent first so each parent exists before
                            // its child.
                            string dir = "/";
                            string dirMisc = "";
                            string dirXml = "";
                            dir += screensendinfo.ScreenInfo.Obj.seq_id;
                            dirMisc = dir + "/onbonbx/misc/";
                            dirXml = dir + "/onbonbx/task/";
                            ftp.OnAddFolder(dir + "/");
                            ftp.OnAddFolder(dir + "/onbonbx/");
                            ftp.OnAddFolder(dirMisc);
                            ftp.OnAddFolder(dirXml);

                            string fileMiscName = "logo.bon";
                            // OnAddFile queues the local logo under the fixed name logo.bon;
                            // nothing is sent until OnUpload runs.
                            ftp.OnAddFile(logoInfo.logopath, dirMisc + fileMiscName, true);

                            // Filled by OnWriterLogoTaskXml with the id written into the task
                            // file. The same id is used below to poll the download and to cancel
                            // it.
                            int nTaskId = 0;
                            //写入任务计划文件xml格式
                            FormPublicMethod.OnWriterLogoTaskXml(GobalData.ProjectPath + GobalData.projectFtpPath + screensendinfo.ScreenInfo.Obj.unique_identifier + "_task_logo.xml", dirMisc + fileMiscName, "misc", logoInfo.logopath, screensendinfo.ScreenInfo.Obj, out nTaskId);

                            //上传任务计划文件xml格式
                            string fileXmlName = screensendinfo.ScreenInfo.Obj.seq_id + "_task.xml";
                            // The task file is written locally under the screen's
                            // unique_identifier but stored on the server as seq_id_task.xml, which
                            // is the path the card is later told to download.
                            ftp.OnAddFile(GobalData.ProjectPath + GobalData.projectFtpPath + screensendinfo.ScreenInfo.Obj.unique_identifier + "_task_logo.xml", dirXml + fileXmlName, true);

                            //设置本机ftp
                            backBool = ftp.OnUpload(GobalData.UploadCount, GobalData.AppSoftConfigInfo.LocalPCISFTPServer);
                            // OnUpload sends everything queued. A failure returns at once, before
                            // the card is asked to fetch anything.
                            if (!backBool)
                            {
                                backMessage = string.Format(messageFormat, GobalData.allcatalog.GetString("Set Logo failed!"));
                                CommShowNoticeMessage(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, backMessage, 0, null);
                                return backBool;
                            }
                            // The length is read from the local logo file and passed along with
                            // the download command.
                            Int64 nLogoLength = 0;
                            using (FileStream fs = new FileStream(logoInfo.logopath, FileMode.Open))
                            {
                                nLogoLength = fs.Length;
                            }

                            // 发送上传Logo的命令
                            backBool = GobalData.cmdUtils.OnRMDownloadFileFromServer(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref backValue, screensendinfo.ScreenInfo.Obj.ftp_ip,
                                dirXml + fileXmlName, "task", GobalData.FtpUser, GobalData.FtpPwd, screensendinfo.ScreenInfo.Obj.ftp_port, nLogoLength, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                            if (!backBool)
                            {
                                backMessage = string.Format(messageFormat, GobalData.allcatalog.GetString("Set Logo failed!"));
                                CommShowNoticeMessage(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, backMessage, 0, null);
                                return backBool;
                            }
                            #region 检测是否上传成功
                            // The loop runs while the download is below 100%, no query has failed
                            // and fewer than 500 tries have passed.
                            byte nCompletePercent = 0;
                            byte nAbort = 0;
                            bool isAllComplte = true;
                            int nTry = 1;
                            short nUrlIndex = 0;
                            // nTry starts at 1 and each pass sleeps 3 seconds, so there are at
                            // most 499 polls, about 25 minutes. Setting nTry to 501 ends the loop
                            // after the current pass.
                            while ((nCompletePercent < 100) && (isAllComplte != false) && nTry < 500)
                            {
                                int nTaskIDTemp = 0;
                                isAllComplte = LedNetServerLibAPI.RMQueryFtpTaskStatus(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref backValue, nTaskId, ref nAbort, ref nCompletePercent, ref nTaskIDTemp, ref nUrlIndex);
                                // A failed query, a nonzero r_error or a nonzero nUrlIndex counts
                                // as failure: the loop stops and isAllComplte stays false for the
                                // check after the loop.
                                if (!isAllComplte || backValue.r_error != 0 || nUrlIndex != 0)
                                {
                                    nTry = 501;
                                    isAllComplte = false;
                                }
                                // Reaching 100% also forces the loop to end, even though the
                                // percent test alone would stop it.
                                if (nCompletePercent == 100)
                                {
                                    nTry = 501;
                                }
                                backBool = isAllComplte;
                                backMessage = string.Format(messageFormat, GobalData.allcatalog.GetString("Controller downloading task file ......") + nCompletePercent + "%");
                                // Each poll posts its percentage with progress 85, so the caller
                                // sees the card's download advance.
                                CommShowNoticeMessage(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, backMessage, 85, null);
                                Thread.Sleep(3000);
                                nTry++;
                            }

                            // If polling failed or ran out before 100% the task is cancelled on the card before logout,
                            // so the card does not keep fetching a half-finished logo.
                            if (!isAllComplte || nCompletePercent < 100)
                            {
                                backBool = GobalData.cmdUtils.OnRMCancelDownloadFileFromUrlList(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref backValue, nTaskId, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                                GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref backValue, true);
                                backMessage = string.Format(messageFormat, GobalData.allcatalog.GetString("Set Logo failed!"));
                                CommShowNoticeMessage(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, backMessage, 0, null);
                                return false;
                            }
                            #endregion
                        }
                        #endregion
                        #region 旧版固件切换控制
                        else
                        {
                            //连接ftp
                            backBool = ftp.Connect(screensendinfo.ScreenInfo.Obj.ftp_ip, screensendinfo.ScreenInfo.Obj.ftp_port, GobalData.FtpUser, GobalData.FtpPwd, GobalData.ConnectCount, false);
                            // The older-firmware path uploads logo.bon straight into the formatted
                            // aimpath with local-server mode off. There is no task file and no
                            // polling.
                            string uploadfile = aimpath + "/logo.bon";
                            ftp.OnAddFile(logoInfo.logopath, uploadfile, true);
                            backBool = ftp.OnUpload(GobalData.UploadCount, false);
                            if (!backBool)
                            {
                                backMessage = string.Format(messageFormat, GobalData.allcatalog.GetString("Set Logo failed!"));
                                CommShowNoticeMessage(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, backMessage, 0, null);
                                return false;
                            }

                        }
                        #endregion
                    }                  


                    //设置开机logo misc\logo.bon
                    string uploadfile2 = "/misc/logo.bon";
                    // The boot-logo command names the logo by the card-side path /misc/logo.bon
                    // and passes enableFlag. It runs for every flag value, so a flag other than 1
                    // changes the setting without an upload.
                    backBool = GobalData.cmdUtils.OnSetBootLogo(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref backValue, enableFlag, uploadfile2, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                    if (!backBool || backValue.r_status != 0)
                    {
                        GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref backValue, true);
                        backMessage = string.Format(messageFormat, GobalData.allcatalog.GetString("Set Logo failed!"));
                        CommShowNoticeMessage(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, backMessage, 0, null);
                        return false;
                    }
                    // The FTP link is closed before the card session, and success text is set only
                    // after the boot-logo command passed.
                    ftp.Disconnect();
                    GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref backValue, true);
                    backMessage = string.Format(messageFormat, GobalData.allcatalog.GetString("Set Logo Successed!"));
                    #endregion
                }               
                
                //发送消息
                CommShowNoticeMessage(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, backMessage, 100, null);
            }
            catch (Exception ex)
            {
                // Any exception closes the FTP link, stores the message in ErrorMeg and posts a
                // failure notice with progress 0. The card session is not logged out here.
                ftp.Disconnect();
                backBool = false;
                ErrorMeg = ex.Message;
                backMessage = string.Format(messageFormat, GobalData.allcatalog.GetString("Set Logo failed!"));
                CommShowNoticeMessage(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, backMessage, 0, null);
            }
            // Carries the outcome of the last check that ran; the catch block forces it to false.
            return backBool;
        }

        /// <summary>
        /// 切换显示屏屏幕
        /// </summary>
        /// <param name="screensendinfo">显示屏发送信息</param>
        /// <param name="filepath">文件路径</param>
        /// <param name="aimpath">目的路径</param>
        /// <param name="datas">时间信息包</param>
        public bool OnScreenSwitch(ScreenSendInfo screensendinfo, string filepath, string aimpath, IntPtr datas)
        {
            // Applies a screen on/off change. The second-generation path either sets the custom
            // schedule in datas or, when datas is zero, cancels it and turns the screen on. The
            // other path uploads a schedule file over FTP and then tells the card to download it
            // (network_mode 1) or to sync it (other modes).
            bool backBool = false;
            string backMessage = "";
            string messageFormat = "{0}\r\n";
            // This method uses FtpUtils with explicit folder checks, where the logo method uses
            // the queue-based FtpUtilsForComm.
            FtpUtils ftp = new FtpUtils();            
            try
            {                             
                uint dwhand = 0;
                LedshowCommand.return_type backValue = new LedshowCommand.return_type();
                string backMessage2 = "";                
                // The connection notice is posted with progress 0 before the protocol branch.
                CommShowNoticeMessage(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Connection card") + "...", 0, null);                
                if (screensendinfo.ScreenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    string ip = "";
                    int port = 0;
                    backBool = FormPublicMethod.OnGetMainIPPort(screensendinfo.ScreenInfo.Obj, out ip, out port, false, false, false);
                    if (!backBool)
                    {
                        if (port == -40)
                        {
                            CommShowNoticeMessage(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"), 0, null);
                            return false;
                        }
                        else
                        {
                            CommShowNoticeMessage(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString(" failed!"), 0, null);
                            return false;
                        }
                    }
                    IntPtr net_hand = LeshowSecondCommand.NetCommSecondGeneration.net_login(Encoding.ASCII.GetBytes(ip), (ushort)port, 
                        GobalData.AppSoftConfigInfo.SecondLoginUser,
                        string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd,
                        screensendinfo.ScreenInfo.Obj.device_type == 9816 ? 2 : 0);
                    if (net_hand == IntPtr.Zero)
                    {
                        CommShowNoticeMessage(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, GobalData.allcatalog.GetString("TCP connection control card failed!"), 0, null);
                        return false;
                    }
                    #region 多部切换控制命令
                    int backresulut = -1;
                    // A zero datas means no custom schedule. The existing custom schedule is
                    // cancelled first, and the screen is set on with 1 only if that cancel
                    // returned 0.
                    if (datas == IntPtr.Zero)
                    {
                        backresulut = LeshowSecondCommand.NetCommSecondGeneration.cancel_screen_cus_turnonoff_dwhand(net_hand);
                        if (backresulut == 0)
                        {
                            backresulut = LeshowSecondCommand.NetCommSecondGeneration.set_screen_turnonoff_dwhand(net_hand, 1);
                        }

                    }
                    else
                    {
                        // A non-zero datas is passed to the card as the custom on/off schedule.
                        backresulut = LeshowSecondCommand.NetCommSecondGeneration.set_screen_cus_turnonoff_dwhand(net_hand, datas);
                    }

                    // Any nonzero native result, from the cancel, the set or the custom call,
                    // makes the method report failure.
                    if (backresulut != 0)
                    {
                        backBool = false;
                    }
                    else
                    {
                        backBool = true;                        
                    }
                    #endregion
                    // datas is handed to delete_turnonoff after the command, then the handle is
                    // released. The caller must not use datas after this method returns.
                    LeshowSecondCommand.NetCommSecondGeneration.delete_turnonoff(datas);
                    LeshowSecondCommand.NetCommSecondGeneration.net_logout(net_hand);
                }
                else
                {
                    //多部屏幕切换                    
                    backBool = GobalData.cmdUtils.OnTCPAndLogin(ref screensendinfo, ref dwhand, ref backValue, true, ref backMessage2, false);

                    #region 多部切换控制命令
                    // As in the logo method, a false return or a nonzero r_status fails the login,
                    // and the login's own message is forwarded.
                    if (!backBool || backValue.r_status != 0)
                    {
                        backMessage = string.Format(messageFormat, backMessage2);
                        CommShowNoticeMessage(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, backMessage, 0, null);
                        return false;
                    }
                    // The work path fills the placeholder in aimpath for the older-firmware
                    // upload.
                    string property_name = "work_path_at";
                    LedNetPropertyInfo propertyinfo = new LedNetPropertyInfo();
                    backBool = GobalData.cmdUtils.OnConfQueryProperty(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref backValue,
                        property_name, out propertyinfo, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                    if (!backBool || backValue.r_status != 0)
                    {
                        backMessage = GobalData.allcatalog.GetString("Check controller Attribute failed!");
                        CommShowNoticeMessage(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, backMessage, 0, null);
                        GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref backValue, true);
                        return false;
                    }
                    string work_path = propertyinfo.propertyVal;
                    // Without a work path there is no target folder, so the method logs out and
                    // fails.
                    if (work_path == "")
                    {
                        backMessage = string.Format(messageFormat, GobalData.allcatalog.GetString("Screen switch failed!"));
                        CommShowNoticeMessage(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, backMessage, 0, null);                        
                        GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref backValue, true);
                        return false;
                    }
                    // For example, aimpath "{0}" with work path "/data" becomes "/data", and the
                    // older-firmware file then goes to "/data/screen_switch.sch".
                    aimpath = string.Format(aimpath, work_path);
                    // For network mode 1 the connect result is checked before any folder work.
                    // Otherwise a failed connect shows up through the upload call that follows.
                    backBool = ftp.Connect(screensendinfo.ScreenInfo.Obj.ftp_ip, screensendinfo.ScreenInfo.Obj.ftp_port, GobalData.FtpUser, GobalData.FtpPwd, GobalData.ConnectCount);
                    backMessage = string.Format(messageFormat, GobalData.allcatalog.GetString("Uploading switch screen file to control card..."));
                    // This notice goes out before the connect result is looked at, whatever the
                    // mode.
                    CommShowNoticeMessage(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, backMessage, 0, null); 
                    #region 新固件下载任务控制
                    if (screensendinfo.ScreenInfo.Obj.network_mode == 1)
                    {
                        //新固件
                        if (!backBool)
                        {
                            ftp.Disconnect();
                            GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref backValue, true);
                            backMessage = string.Format(messageFormat, GobalData.allcatalog.GetString("Screen switch failed!"));
                            CommShowNoticeMessage(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, backMessage, 0, null);
                            return false;
                        }
                        // For seq_id "12", dir is "/12" and dir2 is "/12/onbonbx/task/".
                        string dir = "/";
                        string dir2 = "";
                        dir += screensendinfo.ScreenInfo.Obj.seq_id;
                        dir2 = dir + "/onbonbx/task/";
                        // Each ChangeDir tests one level. A missing /seq_id creates all three
                        // folders, a missing onbonbx creates the last two, and a missing task
                        // creates only task, so existing folders are not recreated.
                        if (!ftp.ChangeDir(dir))
                        {
                            ftp.CreateFolder(screensendinfo.ScreenInfo.Obj.seq_id, "", GobalData.UploadCount);
                            ftp.CreateFolder("onbonbx", dir + "/", GobalData.UploadCount);
                            ftp.CreateFolder("task", dir + "/onbonbx/", GobalData.UploadCount);
                        }
                        else if (!ftp.ChangeDir(dir + "/onbonbx/"))
                        {
                            ftp.CreateFolder("onbonbx", dir + "/", GobalData.UploadCount);
                            ftp.CreateFolder("task", dir + "/onbonbx/", GobalData.UploadCount);
                        }
                        else
                        {
                            if (!ftp.ChangeDir(dir2))
                            {
                                ftp.CreateFolder("task", dir + "/onbonbx/", GobalData.UploadCount);
                            }
                        }
                        // The server file is named by seq_id, and any earlier copy is deleted
                        // first so the upload writes a fresh file.
                        string screenSwitch = screensendinfo.ScreenInfo.Obj.seq_id + "_task_sch.xml";
                        if (ftp.FileExist(dir2 + screenSwitch))
                        {
                            ftp.DeleteFile(dir2 + screenSwitch);
                        }
                        // In this mode the file sent is the project's
                        // unique_identifier_task_sch.xml; the filepath argument is used only by
                        // the older-firmware branch.
                        string localfilepath = GobalData.ProjectPath + GobalData.projectFtpPath + screensendinfo.ScreenInfo.Obj.unique_identifier + "_task_sch.xml";
                        // A failed upload stops here before the card is told to fetch the file.
                        backBool = ftp.UploadFile(localfilepath, dir2, screenSwitch, GobalData.UploadCount);
                        if (!backBool)
                        {
                            ftp.Disconnect();
                            GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref backValue, true);
                            backMessage = string.Format(messageFormat, GobalData.allcatalog.GetString("Screen switch failed!"));
                            CommShowNoticeMessage(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, backMessage, 0, null);
                            return false;
                        }

                        // The uploaded file's size is sent with the download command.
                        Int64 fileSize = 0;
                        using (FileStream fs = new FileStream(localfilepath, FileMode.Open))
                        {
                            fileSize = fs.Length;
                        }

                        // 发送下载任务文件的命令
                        backBool = GobalData.cmdUtils.OnRMDownloadFileFromServer(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref backValue, screensendinfo.ScreenInfo.Obj.ftp_ip,
                            dir2 + screenSwitch, "task", GobalData.FtpUser, GobalData.FtpPwd, (ushort)screensendinfo.ScreenInfo.Obj.ftp_port, fileSize, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                        // Unlike the logo method, there is no polling here. Once the card accepts
                        // the download command, control falls through to disconnect, logout and
                        // the success notice.
                        if (!backBool)
                        {
                            backMessage = string.Format(messageFormat, GobalData.allcatalog.GetString("Screen switch failed!"));
                            CommShowNoticeMessage(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, backMessage, 0, null); 
                            return backBool;
                        }                        
                    }
                    #endregion
                    #region 旧固件切换控制
                    else
                    {
                        //旧固件
                        string uploadfile = aimpath + "/screen_switch.sch";                        
                        // The older firmware reads a fixed screen_switch.sch in the work path, so
                        // any existing copy is removed before the new one is uploaded.
                        if (ftp.FileExist(uploadfile))
                        {
                            ftp.DeleteFile(uploadfile);
                        }

                        // Uploads the caller's filepath under the fixed name screen_switch.sch
                        // into the formatted aimpath.
                        backBool = ftp.UploadFile(filepath, aimpath + "/", "screen_switch.sch", GobalData.UploadCount);
                        if (!backBool)
                        {
                            backMessage = string.Format(messageFormat, GobalData.allcatalog.GetString("Screen switch failed!"));
                            CommShowNoticeMessage(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, backMessage, 0, null); 
                            return false;
                        }
                        // Tells the card to sync after the upload. backBool still holds the upload
                        // result, because this call's return value is not stored.
                        GobalData.cmdUtils.OnRMSyncData(dwhand, GobalData.DEFULT_TIMEOUT_SEC, ref backValue, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                    }
                    #endregion
                    // Both firmware branches share this close sequence: FTP link first, then the
                    // card session.
                    ftp.Disconnect();                    
                    GobalData.cmdUtils.OnTCPLogout(screensendinfo, dwhand, ref backValue, true);
                    #endregion
                }                

                // One final notice reports the outcome for both protocol paths: progress 100 on
                // success, 0 on failure.
                if (backBool)
                {
                    backMessage = string.Format(messageFormat, GobalData.allcatalog.GetString("Screen switch success!"));
                    CommShowNoticeMessage(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, backMessage, 100, null); 
                }
                else
                {
                    backMessage = string.Format(messageFormat, GobalData.allcatalog.GetString("Screen switch failed!"));
                    CommShowNoticeMessage(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, backMessage, 0, null); 
                }
            }
            catch (Exception ex)
            {               
                // Any exception closes the FTP link, stores its message in ErrorMeg and posts the
                // failure notice with progress 0. An open card session or native handle is not
                // released here.
                ftp.Disconnect();
                backBool = false;
                ErrorMeg = ex.Message;
                backMessage = string.Format(messageFormat, GobalData.allcatalog.GetString("Screen switch failed!"));
                CommShowNoticeMessage(screensendinfo.ScreenInfo.Obj.unique_identifier, screensendinfo.ScreenInfo.Obj.ip, backMessage, 0, null); 
            }
            // True only when the last command step in the chosen branch succeeded.
            return backBool;
        }
        #endregion       
    }
}
