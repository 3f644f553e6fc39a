/*
 * Runs several of the main form's screen commands: setting a screen's wireless access point,
 * adjusting brightness, locking, saving programs to USB, and the background handler that carries
 * out communication and import/export jobs. Toolbar handlers build an object array whose element 0
 * is a LedCommThreadType and whose later elements depend on that type, then start bgWorker with
 * it. OnDoWorkAnimate unpacks the array by position on the worker thread and calls setupUtils or
 * the form's own export/import methods. It leaves its outcome in the shared fields threadType and
 * commResult, which OnRunwWorkerCompleted reads on the UI thread before it hands over to
 * OnShowWorkerCompleted. Status text and progress reach the UI through ReportProgress and
 * OnUpdatePropress, or go straight to the status bar through OnCommShowNoticeMessage when no
 * background job is running.
 */
using GNU.Gettext;
using GNU.Gettext.WinForms;
using LedshowCommand;
using Ledshow.CRC;
using Alrerel.DBUtils;
using LedshowYQ.CommView;
using LedshowYQ.GlobalView;
using LedshowYQ.ftp;
using LedshowYQ.Model;
using LedshowYQ.PopView;
using LedshowYQ.Utils;
using LedshowYQ.UserView;
using LedshowYQ.WIFIView;
using LedshowYQ.BrireLix;
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Layout;
using Microsoft.Win32;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using YBObjectPreview;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Globalization;
using System.Resources;
using System.Windows.Forms.DataVisualization.Charting;
using System.Xml;

namespace LedshowYQ
{
    public partial class LedshowYQMain : System.Windows.Forms.Form, IMessageFilter
    {
        #region 设置无线AP
        /// <summary>
        /// Asks for a password, finds the screen behind the selected tree node, and shows the
        /// access point dialog with the broadcast timers paused. It then refreshes the screen icon,
        /// looks up the screen's device entry in the device list XML, and rebuilds the serialized
        /// screen object from the values it reads there.
        /// </summary>
        private void OnSetAPProperty(object sender, EventArgs e)
        {
            try
            {
                PasswordForm passwordForm = new PasswordForm();
                passwordForm.Icon = this.Icon;
                passwordForm.Config("");
                passwordForm.ShowDialog();
                // m_bModalClose is false when the password dialog was left without confirming, so
                // nothing else happens.
                if (passwordForm.m_bModalClose == false)
                {
                    return;
                }

                // The selection may be a node below a screen, such as a program. GetScreenNode
                // walks to the screen node, and the handler stops when there is none. The password
                // has already been asked for by that point.
                TreeNode node = LeftView.treePanelView.programTreeView.SelectedNode;
                TreeNode screenNode = GobalData.GetScreenNode(node);
                LedshowYQ.Model.ScreenNode screenInfo = null;
                if (screenNode != null)
                {
                    screenInfo = (LedshowYQ.Model.ScreenNode)screenNode.Tag;
                }
                else
                {
                    return;
                }
         
                //Close BroadTimer
                BroadTimer.Enabled = false;
                BroadTimerSecondRecv.Enabled = false;

                // The network mode is read before the dialog opens, so WIFIAPForm gets the mode
                // the screen had before any edit.
                int networkMode = screenInfo.Obj.network_mode;

                WIFIAPForm wifiForm = new WIFIAPForm();
                wifiForm.Text = wifiForm.Text +  "   (" + screenInfo.Parent.Name +
                    " / " + screenInfo.Obj.name + ")";
                wifiForm.Icon = this.Icon;
                // The last argument is false only when the password dialog's m_nCloseResult is 2.
                // For example, 2 gives (0 == 1), which is false, and 1 gives (1 == 1), which is
                // true.
                wifiForm.Config(screenInfo, LeftView.treePanelView.programTreeView, networkMode,  (passwordForm.m_nCloseResult == 2 ? 0 : 1) == 1);
                wifiForm.ShowDialog();

                // The timers are switched back on only after the modal AP dialog has returned.
                BroadTimer.Enabled = true;
                BroadTimerSecondRecv.Enabled = true;

                OnCheckScreenNetworkMode();
                // OnCheckScreenNetworkMode runs first, so this test sees its result. When either
                // ip_mode or network_mode is 0, both icon indexes are set to 39 if cross_flag is 1
                // and to 1 otherwise.
                if (screenInfo.Obj.ip_mode == 0 || screenInfo.Obj.network_mode == 0)
                {
                    screenNode.ImageIndex = screenInfo.Obj.cross_flag == 1 ? 39 : 1;
                    screenNode.SelectedImageIndex = screenInfo.Obj.cross_flag == 1 ? 39 : 1;
                }

                int index = -1;
                int cardIndex = -1;
                XmlElement ApDeviceListdDeviceCardXmlElm = null;
                

                // The screen's device_type is replaced by the fixed type 11352 only when the
                // barcode is longer than 12 characters and its five characters at positions 4 to 8
                // contain a "B". For example, a 13-character barcode with "B" at index 6 takes
                // this branch, and a 12-character barcode never does.
                if (!string.IsNullOrEmpty(screenInfo.Obj.barcode) && screenInfo.Obj.barcode.Length > 12 && screenInfo.Obj.barcode.Substring(4, 5).Contains("B"))
                {
                    ApDeviceListdDeviceCardXmlElm = BrireLix.DeviceListXmlTools.Get_device_list_device_from_device_type(GobalData.DeviceListXml,
                    11352, ref index, ref cardIndex);
                }
                else
                {
                    ApDeviceListdDeviceCardXmlElm = BrireLix.DeviceListXmlTools.Get_device_list_device_from_device_type(GobalData.DeviceListXml,
                         screenInfo.Obj.device_type, ref index, ref cardIndex);
               
                }
          

                // The six values read from the device entry here are the ones passed to
                // RefreshScreenInfo below, together with the screen's width, height and fold type.
                int devtype = GobalData.GetXMLNodeValue(ApDeviceListdDeviceCardXmlElm,
                        BrireLix.ProgramInfoXmlString.YB_Soft_device_list_device_type, 3928);
                int usctype = GobalData.GetXMLNodeValue(ApDeviceListdDeviceCardXmlElm,
                    BrireLix.ProgramInfoXmlString.YB_Soft_device_list_controller_type, 2692);

                int usbMode = GobalData.GetXMLNodeValue(ApDeviceListdDeviceCardXmlElm,
                    BrireLix.ProgramInfoXmlString.SO_bUSBMode, 0);
                int scanMode = GobalData.GetXMLNodeValue(ApDeviceListdDeviceCardXmlElm,
                    BrireLix.ProgramInfoXmlString.SO_DefScan_Mode, 1);
                int scan = GobalData.GetXMLNodeValue(ApDeviceListdDeviceCardXmlElm,
                    BrireLix.ProgramInfoXmlString.SO_DefScan, 16);
                int confNum = GobalData.GetXMLNodeValue(ApDeviceListdDeviceCardXmlElm,
                    BrireLix.ProgramInfoXmlString.SO_DefConf_Num, 0);

                // A new srt_Object is filled from screenInfo before RefreshScreenInfo applies the
                // device values to it.
                XSer.XSer_YQ.srt_Object WifiApScreenInfo = new XSer.XSer_YQ.srt_Object();
                GobalData.Refresh_Srt_Object(screenInfo, ref WifiApScreenInfo, false, 0u);
                XSer.XSer_YQ.RefreshScreenInfo(WifiApScreenInfo, devtype, usctype, screenInfo.Obj.w, 
                    screenInfo.Obj.h, usbMode, screenInfo.Obj.fold_type, scanMode, scan, confNum, 1);
  
                // Makes this screen the form's current ScreenNode and reconfigures the "Screen"
                // pop view with its object, so the panel shows values that the AP dialog may have
                // changed.
                GobalData.MainForm.ScreenNode = screenInfo;
                ScreenView screenPop = (ScreenView)GobalData.MainForm.GetPopView("Screen");
                screenPop.Config(screenInfo.Obj);

                // The same rebuild runs again after screenPop.Config, so the serialized object
                // reflects screenInfo as it is after the pop view has been configured.
                GobalData.Refresh_Srt_Object(screenInfo, ref WifiApScreenInfo, false, 0u);
                XSer.XSer_YQ.RefreshScreenInfo(WifiApScreenInfo, devtype, usctype, screenInfo.Obj.w, 
                    screenInfo.Obj.h, usbMode, screenInfo.Obj.fold_type, scanMode, scan, confNum, 1);
            }
            catch (Exception ex)
            {
                // Failures are only logged with the exception message. The user sees no dialog.
                logger.ErrorFormat("OnSetAPProperty >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Sends the scan-WiFi flag command with zero and empty arguments.
        /// </summary>
        private void OnScanWifi()
        {
            GobalData.cmdUtils.OnSetScanWifiFlag(0, "", "", 0);
        }

        /// <summary>
        /// Wraps the current ScreenNode in a ScreenSendInfo and calls OnLock with 1 directly on the
        /// UI thread, without going through bgWorker.
        /// </summary>
        private void OnLockScreen(Object sender, EventArgs e)
        {
            ScreenSendInfo screenSendInfo = new ScreenSendInfo();
            screenSendInfo.ScreenInfo = ScreenNode;
            setupUtils.OnLock(screenSendInfo, 1);
        }
        #endregion 设置无线AP

        #region 调节屏体亮度
        /// <summary>
        /// Opens the brightness dialog for the current ScreenNode after the cloud-login and
        /// communication-password checks pass.
        /// </summary>
        private void OnToolStripButtonAdjustBrightnessClick(object sender, EventArgs e)
        {
            if (ScreenNode == null)
            {
                return;
            }

            // Screens in network mode 3 need g_bVANSvrStatus to be true. Otherwise the user is
            // told to log in and the dialog is not shown.
            if (ScreenNode.Obj.network_mode == 3)
            {
                if (GobalData.g_bVANSvrStatus == false)
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("Please login RENRIRA cloud!"));
                    return;
                }
            }

            // The shared password is cleared first, so a password set for an earlier screen is not
            // carried over to one that needs none.
            GobalData.communicationPwd = "";
            // A password is needed only when van_user is "pwd" and device_type lies in 8280..42768
            // inclusive. For example, 8280 and 42768 qualify, and 8279 does not.
            if (ScreenNode.Obj.van_user.Equals("pwd") &&
                ScreenNode.Obj.device_type >= 8280 && ScreenNode.Obj.device_type <= 42768)
            {
                string screenGuid = "";
                // A password remembered for this screen's seq_id is reused without asking.
                // Otherwise the password dialog is shown, and closing it without confirming
                // cancels the brightness dialog.
                if (GobalData.RememberCommunicationPwds.TryGetValue(ScreenNode.Obj.seq_id, out screenGuid))
                {
                    GobalData.communicationPwd = screenGuid;
                }
                else
                {
                    PasswordCommunicationForm passwordForm = new PasswordCommunicationForm();
                    passwordForm.Icon = this.Icon;
                    passwordForm.Config(ScreenNode.Obj.seq_id, true);
                    passwordForm.ShowDialog();
                    if (passwordForm.m_bModalClose == false)
                    {
                        return;
                    }
                }
            }

            // The title gets " (group / screen)" appended. The dialog also receives the full
            // GobalData.ScreenNodes list, not just this screen.
            BrightnessForm BrightForm = new BrightnessForm(ScreenNode, false);
            BrightForm.Text = BrightForm.Text + "   (" + ScreenNode.Parent.Name + " / " + ScreenNode.Obj.name + ")";
            BrightForm.Icon = this.Icon;
            BrightForm.ScreenNodes = GobalData.ScreenNodes;
            BrightForm.ShowDialog();
        }
        #endregion 调节屏体亮度

        #region 多线程动态通讯处理
        /// <summary>
        /// DoWork handler. e.Argument must be an object array whose element 0 is a
        /// LedCommThreadType, with further elements at fixed positions per type. The handler runs
        /// on a worker thread, so UI controls are touched only through ReportProgress, BeginInvoke
        /// or Invoke.
        /// </summary>
        private void OnDoWorkAnimate(object sender, DoWorkEventArgs e)
        {
            try
            {
                // The worker thread does not inherit the UI culture, so it is set from
                // CurrentLanguage with underscores turned into hyphens. For example, "zh_CN"
                // becomes "zh-CN".
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                BackgroundWorker worker = sender as BackgroundWorker;

                worker.ReportProgress(1, GobalData.allcatalog.GetString("Connection card") + "...");

                // Cancellation is checked only here, before the argument is read. Once a branch
                // starts it runs to the end.
                if (worker.CancellationPending)
                {
                    e.Cancel = true;

                    OnCommShowNoticeMessage("", "", GobalData.allcatalog.GetString("User cancel operation"), 0, null);
                    return;
                }

                // threadType is a form field read again by OnRunwWorkerCompleted, so it must be
                // assigned before any branch runs. The QueryControllerStatus branch may later
                // change it to None.
                threadType = (LedCommThreadType)((object[])e.Argument)[0];
                if (threadType == LedCommThreadType.PlayProgram)
                {
                    ScreenSendInfo screenSendInfo = (ScreenSendInfo)((object[])e.Argument)[1];
                    LedNetPropertyInfo senddataEntity = (LedNetPropertyInfo)((object[])e.Argument)[2];
                    // Each element is unboxed to an exact type. A boxed int passed where uint is
                    // expected throws InvalidCastException, which the outer catch only logs.
                    uint playType = (uint)((object[])e.Argument)[3];

                    // commResult is written only by the play, insert-play, cancel-insert and
                    // time-correction branches. Every other branch leaves the value from an
                    // earlier job in place.
                    commResult = OnPlayProgram(screenSendInfo, worker, senddataEntity, playType);
                }
                else if (threadType == LedCommThreadType.PlayInsertProgram)
                {
                    ScreenSendInfo screenSendInfo = (ScreenSendInfo)((object[])e.Argument)[1];
                    LedNetPropertyInfo senddataEntity = (LedNetPropertyInfo)((object[])e.Argument)[2];
                    uint playType = (uint)((object[])e.Argument)[3];
                    // Elements 4 and 5 must be boxed ints: the insert time and the spot-reminder
                    // wait.
                    int insertTime = (int)((object[])e.Argument)[4];
                    int spotReminderWaiting = (int)((object[])e.Argument)[5];

                    commResult = OnPlayInsertProgram(screenSendInfo, worker, senddataEntity, playType, insertTime, spotReminderWaiting);
                }
                else if (threadType == LedCommThreadType.CancelPlayInsertProgram)
                {
                    ScreenSendInfo screenSendInfo = (ScreenSendInfo)((object[])e.Argument)[1];
                    commResult = setupUtils.OnCancelPlayInsertProgram(screenSendInfo);
                }
                else if (threadType == LedCommThreadType.PlayBulletin)
                {
                    ScreenSendInfo screenSendInfo = (ScreenSendInfo)((object[])e.Argument)[1];
                    setupUtils.OnSendBulletin(screenSendInfo);
                }
                else if (threadType == LedCommThreadType.LockProgram)
                {
                    ScreenSendInfo screenSendInfo = (ScreenSendInfo)((object[])e.Argument)[1];
                    // Element 2 is the play index to lock. The lock call passes mode 1 with this
                    // index, and the unlock branch below passes mode 8 with index 0.
                    int lockPlayIndex = (int)((object[])(e.Argument))[2];
                    // statusInfoLabel is written here through BeginInvoke on the UI thread rather
                    // than through ReportProgress, unlike the other branches.
                    if (setupUtils.OnLockUnLockProgram(screenSendInfo, 1, lockPlayIndex))
                    {
                        this.BeginInvoke((MethodInvoker)delegate { statusInfoLabel.Text = GobalData.allcatalog.GetString("Lock the current program") + GobalData.allcatalog.GetString(" successed!"); });
                    }
                    else
                    {
                        this.BeginInvoke((MethodInvoker)delegate { statusInfoLabel.Text = GobalData.allcatalog.GetString("Lock the current program") + GobalData.allcatalog.GetString(" failed!"); });
                    }
                }
                else if (threadType == LedCommThreadType.UnLockProgram)
                {
                    ScreenSendInfo screenSendInfo = (ScreenSendInfo)((object[])e.Argument)[1];
                    if (setupUtils.OnLockUnLockProgram(screenSendInfo, 8, 0))
                    {
                        this.BeginInvoke((MethodInvoker)delegate { statusInfoLabel.Text = GobalData.allcatalog.GetString("Unlock the current program") + GobalData.allcatalog.GetString(" successed!"); });
                    }
                    else
                    {
                        this.BeginInvoke((MethodInvoker)delegate { statusInfoLabel.Text = GobalData.allcatalog.GetString("Unlock the current program") + GobalData.allcatalog.GetString(" failed!"); });
                    }
                }
                else if (threadType == LedCommThreadType.ScreenParameters)
                {
                    ScreenSendInfo screenSendInfo = (ScreenSendInfo)((object[])e.Argument)[1];
                    // The rotation comes from the screen object itself, so it needs no separate
                    // argument.
                    setupUtils.OnSendScreenParameters(screenSendInfo, screenSendInfo.ScreenInfo.Obj.screen_rotation);
                }
                else if (threadType == LedCommThreadType.ResetScreenParameters)
                {
                    ScreenSendInfo screenSendInfo = (ScreenSendInfo)((object[])e.Argument)[1];
                    setupUtils.OnResetScreenParameters(screenSendInfo);
                }
                else if (threadType == LedCommThreadType.PlaySD)
                {
                    ScreenSendInfo screenSendInfo = (ScreenSendInfo)((object[])e.Argument)[1];
                    // The SD, USB and EMMC branches make the same OnCommSystemInitialize call and
                    // differ only in the storage media value.
                    setupUtils.OnCommSystemInitialize(screenSendInfo, LedNetStorageMedia.SD);
                }
                else if (threadType == LedCommThreadType.PlayUSB)
                {
                    ScreenSendInfo screenSendInfo = (ScreenSendInfo)((object[])e.Argument)[1];
                    setupUtils.OnCommSystemInitialize(screenSendInfo, LedNetStorageMedia.USB);
                }
                else if (threadType == LedCommThreadType.PlayEMMC)
                {
                    ScreenSendInfo screenSendInfo = (ScreenSendInfo)((object[])e.Argument)[1];
                    setupUtils.OnCommSystemInitialize(screenSendInfo, LedNetStorageMedia.EMMC);
                }
                else if (threadType == LedCommThreadType.CorrectSysTime)
                {
                    ScreenSendInfo screenSendInfo = (ScreenSendInfo)((object[])e.Argument)[1];
                    int result = setupUtils.OnSysTimeCorrect(screenSendInfo);
                    // Result 0 means success and 22 means a wrong password. Any other value is a
                    // failure. For 22, only the password message is shown and commResult is not
                    // changed.
                    if (result == 0)
                    {
                        commResult = true;
                        OnCommShowNoticeMessage("", "", GobalData.allcatalog.GetString("Correction time") + GobalData.allcatalog.GetString(" successed!"), 100, null);
                    }
                    else if (result == 22)
                    {
                        OnCommShowNoticeMessage("", "", GobalData.allcatalog.GetString("Password is error!"), 0, null);
                    }
                    else
                    {
                        commResult = false;
                        OnCommShowNoticeMessage("", "", GobalData.allcatalog.GetString("Correction time") + GobalData.allcatalog.GetString(" failed!"), 0, null);
                    }
                }
                else if (threadType == LedCommThreadType.ScreenTurnOn)
                {
                    ScreenSendInfo screenSendInfo = (ScreenSendInfo)((object[])e.Argument)[1];
                    setupUtils.OnScreenTurnOnOff(screenSendInfo, 1);
                }
                else if (threadType == LedCommThreadType.ScreenTurnOff)
                {
                    ScreenSendInfo screenSendInfo = (ScreenSendInfo)((object[])e.Argument)[1];
                    setupUtils.OnScreenTurnOnOff(screenSendInfo, 0);
                }
                else if (threadType == LedCommThreadType.ExportParameters)
                {
                    // Only screen parameters are exported, with mode 3 and an empty third
                    // argument. Both outcomes report 100 percent.
                    worker.ReportProgress(5, GobalData.allcatalog.GetString("Creating program package......"));

                    string sourceFolderName = (string)((object[])e.Argument)[1];
                    string targetFolderName = (string)((object[])e.Argument)[2];

                    bool result = OnExportProgram(ImportExportStyle.OnlyScreenParam, sourceFolderName, "", 3);
                    if (result)
                    {
                        OnCommShowNoticeMessage("", "", GobalData.allcatalog.GetString("Export") + GobalData.allcatalog.GetString(" successed!"), 100, null);
                    }
                    else
                    {
                        OnCommShowNoticeMessage("", "", GobalData.allcatalog.GetString("Export") + GobalData.allcatalog.GetString(" failed!"), 100, null);
                    }
                }
                else if (threadType == LedCommThreadType.ExportProject)
                {
                    worker.ReportProgress(5, GobalData.allcatalog.GetString("Creating program package......"));

                    string sourceFolderName = (string)((object[])e.Argument)[1];
                    string targetFolderName = (string)((object[])e.Argument)[2];
                    string message = "";
                    // Screens are collected one level below the root: each direct child of
                    // ScreenNodes[0] is cast to GroupNode, and its ScreenNode children are checked
                    // for finished video conversion before the export starts.
                    for (int i = 0; i < GobalData.ScreenNodes[0].Children.Count; i++)
                    {
                        RootGroupNode rootGroupNode = (RootGroupNode)GobalData.ScreenNodes[0];
                        GroupNode childNode = (GroupNode)rootGroupNode.Children[i];
                        foreach (Object obj in childNode.Children)
                        {
                            if (obj is ScreenNode)
                            {
                                ScreenNode screenNode = (ScreenNode)obj;
                                OnCheckVideoConvertFinish(screenNode, worker, out message);
                            }
                        }
                    }

                    // The full project export passes both folders and mode 1.
                    bool result = OnExportProgram(ImportExportStyle.All, sourceFolderName, targetFolderName, 1);
                    if (result)
                    {
                        OnCommShowNoticeMessage("", "", GobalData.allcatalog.GetString("Export") + GobalData.allcatalog.GetString(" successed!"), 100, null);
                    }
                    else
                    {
                        OnCommShowNoticeMessage("", "", GobalData.allcatalog.GetString("Export") + GobalData.allcatalog.GetString(" failed!"), 100, null);
                    }
                }
                else if (threadType == LedCommThreadType.ImportParameters)
                {
                    worker.ReportProgress(5, GobalData.allcatalog.GetString("Creating program package......"));

                    string sourceFolderName = (string)((object[])e.Argument)[1];
                    string targetFolderName = (string)((object[])e.Argument)[2];

                    // While the worker is busy, OnCommShowNoticeMessage also goes through
                    // ReportProgress, so the result text reaches the progress handler twice.
                    if (OnImportCopyDirSourceFile(sourceFolderName, targetFolderName, threadType, worker))
                    {
                        worker.ReportProgress(100, GobalData.allcatalog.GetString("Import") + GobalData.allcatalog.GetString(" successed!"));
                        OnCommShowNoticeMessage("", "", GobalData.allcatalog.GetString("Import") + GobalData.allcatalog.GetString(" successed!"), 100, null);
                    }
                    else
                    {
                        worker.ReportProgress(100, GobalData.allcatalog.GetString("Import") + GobalData.allcatalog.GetString(" failed!"));
                        OnCommShowNoticeMessage("", "", GobalData.allcatalog.GetString("Import") + GobalData.allcatalog.GetString(" failed!"), 100, null);
                    }
                }
                else if (threadType == LedCommThreadType.ImportProject)
                {
                    worker.ReportProgress(5, GobalData.allcatalog.GetString("Creating program package......"));

                    string sourceFolderName = (string)((object[])e.Argument)[1];
                    string targetFolderName = (string)((object[])e.Argument)[2];
                    // Element 3 chooses between merging the imported devices into the current
                    // project and copying the project folder.
                    bool addDevice = (bool)((object[])e.Argument)[3];
                    if (addDevice)
                    {
                        // This empty dictionary is replaced by the out argument of the import
                        // call.
                        IDictionary<string, IList<ScreenNode>> errDevices = new Dictionary<string, IList<ScreenNode>>();
                        if (OnImportInsertDirSourceFile(sourceFolderName, targetFolderName, threadType, out errDevices))
                        {
                            string result = GobalData.allcatalog.GetString("Import") + GobalData.allcatalog.GetString(" successed!");
                            bool hasError = false;
                            // Only the "IP" and "PID" keys with at least one device count as
                            // errors. Any other key in the dictionary is ignored.
                            foreach (KeyValuePair<string, IList<ScreenNode>> elementRepeatDevices in errDevices)
                            {
                                if (elementRepeatDevices.Key.Equals("IP") && elementRepeatDevices.Value.Count > 0)
                                {
                                    hasError = true;                                  
                                }
                                else if (elementRepeatDevices.Key.Equals("PID") && elementRepeatDevices.Value.Count > 0)
                                {
                                    hasError = true;
                                }
                            }
                            if (hasError)
                            {
                                // Invoke is synchronous, so the worker waits until the modal
                                // result form closes before saving the configuration and reporting
                                // completion.
                                this.Invoke((MethodInvoker)delegate
                                {
                                    ImportResultForm resultForm = new ImportResultForm();
                                    resultForm.Text = GobalData.allcatalog.GetString("Import project file");
                                    resultForm.Icon = this.Icon;
                                    resultForm.Config(errDevices);
                                    resultForm.ShowDialog(this);
                                });
                            }
                            // The configuration XML is saved only after a successful merge import.
                            // The copy path below does not save it.
                            OnSaveConfigSettingsXmlDoc();
                            worker.ReportProgress(100, result);
                            OnCommShowNoticeMessage("", "", result, 100, null);                          
                        }
                        else
                        {
                            worker.ReportProgress(100, GobalData.allcatalog.GetString("Import") + GobalData.allcatalog.GetString(" failed!"));
                            OnCommShowNoticeMessage("", "", GobalData.allcatalog.GetString("Import") + GobalData.allcatalog.GetString(" failed!"), 100, null);
                        }
                    }
                    else
                    {
                        if (OnImportCopyDirSourceFile(sourceFolderName, targetFolderName, threadType, worker))
                        {
                            worker.ReportProgress(100, GobalData.allcatalog.GetString("Import") + GobalData.allcatalog.GetString(" successed!"));
                            OnCommShowNoticeMessage("", "", GobalData.allcatalog.GetString("Import") + GobalData.allcatalog.GetString(" successed!"), 100, null);
                        }
                        else
                        {
                            worker.ReportProgress(100, GobalData.allcatalog.GetString("Import") + GobalData.allcatalog.GetString(" failed!"));
                            OnCommShowNoticeMessage("", "", GobalData.allcatalog.GetString("Import") + GobalData.allcatalog.GetString(" failed!"), 100, null);
                        }
                    }
                }
                else if (threadType == LedCommThreadType.SaveAS)
                {
                    worker.ReportProgress(5, GobalData.allcatalog.GetString("Creating program package......"));

                    string sourceFolderName = (string)((object[])e.Argument)[1];

                    // Save As exports everything with mode 2 and no target folder, and it reports
                    // the result in the status label rather than through a notice.
                    bool result = OnExportProgram(ImportExportStyle.All, sourceFolderName, "", 2);

                    if (result)
                    {
                        worker.ReportProgress(100, GobalData.allcatalog.GetString("Save As") + GobalData.allcatalog.GetString(" successed!"));
                        this.BeginInvoke((MethodInvoker)delegate { statusInfoLabel.Text = GobalData.allcatalog.GetString("Save As") + GobalData.allcatalog.GetString(" successed!"); });
                    }
                    else
                    {
                        worker.ReportProgress(100, GobalData.allcatalog.GetString("Save As") + GobalData.allcatalog.GetString(" failed!"));
                        this.BeginInvoke((MethodInvoker)delegate { statusInfoLabel.Text = GobalData.allcatalog.GetString("Save As") + GobalData.allcatalog.GetString(" failed!"); });
                    }
                }
                else if (threadType == LedCommThreadType.SaveToUSB)
                {
                    worker.ReportProgress(5, GobalData.allcatalog.GetString("Creating program package......"));

                    ScreenNode screenNode = (ScreenNode)((object[])e.Argument)[1];
                    // The USBForm was created and shown on the UI thread. Here it is configured
                    // again with the screen taken from the argument array before the package is
                    // built.
                    USBForm formUSB = (USBForm)((object[])e.Argument)[2];
                    formUSB.Config(screenNode);
                    int modelResult = OnCreateProgramPackage(screenNode, worker, formUSB);
                    // 0 means saved, 1 means cancelled by the user, and 2 means failed. Any other
                    // value produces no message.
                    if (modelResult == 0)
                    {
                        worker.ReportProgress(100, GobalData.allcatalog.GetString("Save program to USB success!"));
                        OnCommShowNoticeMessage("", "", GobalData.allcatalog.GetString("Save program to USB success!"), 100, null);
                    }
                    else if (modelResult == 1)
                    {
                        worker.ReportProgress(100, GobalData.allcatalog.GetString("User cancel operation"));
                        OnCommShowNoticeMessage("", "", GobalData.allcatalog.GetString("User cancel operation"), 100, null);
                    }
                    else if (modelResult == 2)
                    {
                        worker.ReportProgress(100, GobalData.allcatalog.GetString("Save program to USB failed!"));
                        OnCommShowNoticeMessage("", "", GobalData.allcatalog.GetString("Save program to USB failed!"), 100, null);
                    }
                }
                else if (threadType == LedCommThreadType.ScreenDPARA)
                {
                    ScreenSendInfo screenSendInfo = (ScreenSendInfo)((object[])e.Argument)[1];
                    IntPtr wndHandle = (IntPtr)((object[])e.Argument)[2];
                    int identify = (int)((object[])e.Argument)[3];
                }
                else if (threadType == LedCommThreadType.QueryControllerStatus)
                {
                    ScreenSendInfo screenSendInfo = (ScreenSendInfo)((object[])e.Argument)[1];
                    ScreenParameter controllerStatus;
                    IList<string> controllerStatusUIValueList;
                    // When the query fails, threadType is set to None, so the completion handler
                    // does not treat the job as a controller-status query.
                    bool result = setupUtils.OnQueryControllerStatus(screenSendInfo, out controllerStatus, out controllerStatusUIValueList);
                    if (!result)
                    {
                        threadType = LedCommThreadType.None;
                    }
                    else
                    {
                        // The status form is filled on the UI thread, and the protocol
                        // version decides how it is set up.
                        QueryControllerStatusForm formQueryControllerStatus = (QueryControllerStatusForm)((object[])e.Argument)[2];
                        formQueryControllerStatus.ContrStatus = controllerStatus;
                        formQueryControllerStatus.ContrStatusStr = controllerStatusUIValueList;
                        this.Invoke(new Action<int>(formQueryControllerStatus.Config), screenSendInfo.ScreenInfo.Obj.potocol_version);
                    }
                }
                else if (threadType == LedCommThreadType.VideoConvert)
                { 
                }
            }
            catch (Exception ex)
            {
                // Every exception is caught here. As a result, RunWorkerCompletedEventArgs.Error
                // stays null, and the only record of the failure is the log line.
                logger.ErrorFormat("OnDoWorkAnimate >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// ProgressPercentage must lie within the progress bar's Minimum..Maximum range, or setting
        /// Value throws. UserState is cast to string, so every report must carry a string.
        /// </summary>
        private void OnUpdatePropress(object sender, ProgressChangedEventArgs e)
        {
            this.BeginInvoke((MethodInvoker)delegate
            {
                statusTotalProgress.Value = e.ProgressPercentage;
                statusInfoLabel.Text = GobalData.allcatalog.GetString((string)e.UserState);
            });
        }

        /// <summary>
        /// Posts the completion work to the UI thread. It reads the threadType and commResult left
        /// by the DoWork handler before OnShowWorkerCompleted finishes the job.
        /// </summary>
        private void OnRunwWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.BeginInvoke((MethodInvoker)delegate
            {
                try
                {
                    if (threadType == LedCommThreadType.DownloadCabinetInfo)
                    {
                        if (commResult == false)
                        {
                        }
                    }
                    else if (threadType == LedCommThreadType.AdjustDevice)
                    {
                        if (commResult == false)
                        {
                        }
                    }
                    // the rest of the completion (buttons, timers, the status dialog, a failed send's retry)
                    OnShowWorkerCompleted(e);
                   
                }
                catch (Exception ex)
                {
                    logger.ErrorFormat("OnRunwWorkerCompleted >> ERROR>{0:s}", ex.Message);
                }
            });
        }
        #endregion 多线程动态通讯处理

        #region 显示通讯消息
        /// <summary>
        /// Every call is logged with the IP. While bgWorker is busy, the message is routed through
        /// ReportProgress. Otherwise it is written to the status bar directly.
        /// </summary>
        private void OnCommShowNoticeMessage(String csguid, String ip, string message, int processVal = 0, Object returnInfo = null)
        {
            logger.DebugFormat("IP >{0:s}>> {1:s}", ip, message);

            if (bgWorker.IsBusy)  //只要异步操作正在运行
            {
                bgWorker.ReportProgress(processVal, GobalData.allcatalog.GetString(message));
            }
            else
            {
                // This direct write uses no Invoke, so a caller that reaches it while no job is
                // running must already be on the UI thread.
                statusTotalProgress.Value = processVal;
                statusInfoLabel.Text = GobalData.allcatalog.GetString(message);
            }
            // Upload helpers returned during upgrades are kept in fields. The two type checks are
            // independent, and each type replaces only its own field.
            if (returnInfo != null && returnInfo is ProgramUploads)//升级时返回内容为ProgramUploads
            {
                uploadProgramUtils = (ProgramUploads)returnInfo;
            }

            if (returnInfo != null && returnInfo is ProgramUploads2)//升级时返回内容为ProgramUploads2
            {
                uploadProgramUtils2 = (ProgramUploads2)returnInfo;
            }
        }
        #endregion 显示通讯消息

        #region 显示软件帮助信息
        private void OnUserManualToolStripMenuItemClick(object sender, EventArgs e)
        {
        }

        private void OnAboutToolStripMenuItemClick(object sender, EventArgs e)
        {
            // Shows the About box modally with the main form's icon.
            new AboutBoxForm() { Icon = this.Icon }.ShowDialog();
        }
        #endregion 显示软件帮助信息

        #region 停止保存至Usb按钮
        /// <summary>
        /// Checks the selected screen and its programs, lets the user pick USB options, and then
        /// starts bgWorker with a SaveToUSB job.
        /// </summary>
        private void OnToolStripButtonSendToUSBClick(object sender, EventArgs e)
        {
            try
            {
                statusInfoLabel.Text = "";
                statusTotalProgress.Value = 0;
                // The FTP working folder under the project path is created when missing and
                // cleared of temporary files when present, so each package starts empty.
                if (!Directory.Exists(GobalData.ProjectPath + GobalData.projectFtpPath))//判断文件夹是否存在
                {
                    Directory.CreateDirectory(GobalData.ProjectPath + GobalData.projectFtpPath);//如果不存在则创建文件夹
                }
                else
                {
                    UtiltsHelper.OnDeleteTmpFiles(GobalData.ProjectPath + GobalData.projectFtpPath);
                }

                TreeNode selectedNode = LeftView.treePanelView.programTreeView.SelectedNode;
                TreeNode screenNode = GobalData.GetScreenNode(selectedNode);
                if (screenNode == null)
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("Please Select a Screen Node!"));
                    return;
                }

                LedshowYQ.Model.ScreenNode screenNodeInfo = (LedshowYQ.Model.ScreenNode)screenNode.Tag;

                // Three statuses stop the save with a message. Any other status lets it continue.
                GobalData.ProgramsStatus msg = CheckProgramsValid(selectedNode, false);
                if (msg == GobalData.ProgramsStatus.Programs_InValidScreen)
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("Please Select a Screen Node!"));
                    return;
                }
                else if (msg == GobalData.ProgramsStatus.Programs_NoSelectProgram)
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("There is no selected program under this screen, please send again after selected program!"));
                    return;
                }
                else if (msg == GobalData.ProgramsStatus.Programs_NoValid)
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("No zone or there's no playing files in the zone!"));
                    return;
                }
                // When certificates are required, the path must be non-empty and must point to an
                // existing file.
                if (GobalData.AppSoftConfigInfo.MaterialCertificate &&
                     (string.IsNullOrEmpty(GobalData.AppSoftConfigInfo.MaterialCeritificatePath) ||  !System.IO.File.Exists(GobalData.AppSoftConfigInfo.MaterialCeritificatePath)))
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("Please add a certificate"));
                    return;

                }

                 USBForm formUSB = new USBForm();
                 // The dialog is configured with the form's current ScreenNode, but the job
                 // receives screenNodeInfo taken from the tree selection.
                 formUSB.Config(ScreenNode);
                 formUSB.Icon = this.Icon;
                 if (formUSB.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                 {
                     OnResetButtonEnable(false, ScreenNode.Obj.potocol_version, false);
                     // The argument layout is what the SaveToUSB branch of OnDoWorkAnimate
                     // expects: the job type, then the screen, then the USB dialog.
                     object[] arg = new object[3];
                     arg[0] = LedCommThreadType.SaveToUSB;
                     arg[1] = screenNodeInfo;
                     arg[2] = formUSB;
                     // Only one background job can run at a time. A second request while bgWorker
                     // is busy is dropped.
                     if (bgWorker.IsBusy)  //只要异步操作正在运行
                     {
                         return;
                     }
                     bgWorker.RunWorkerAsync(arg);
                 }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnToolStripButtonSendToUSBClick >> ERROR>{0:s}", ex.Message);
            }
        }
          
        #endregion 停止保存至Usb按钮
    }
}
