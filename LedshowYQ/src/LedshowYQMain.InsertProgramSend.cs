/*
 * Handles two send commands on the main form: sending an insert program to one screen, and sending
 * programs to a group of screens. The single-screen path first makes sure the chosen screen is
 * linked to a controller seen on the LAN. It then lets the user pick programs with a play count
 * and time, validates them, checks the controller's reported size and model, and chooses a storage
 * disk before handing a packed argument array to bgWorker. Both paths pause the broadcast and
 * PC-network timers and disable the send and edit buttons while they work, and their error
 * handlers turn them back on. The group path runs its pickers as modal dialogs and restores timers
 * and buttons itself; OnSendProgramAgain repeats only the binding step.
 */
using System;
using System.CodeDom;
using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Security.Permissions;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using log4net;
using Microsoft.Win32;
using System.Management;
using LedshowCommand;
using LeshowSecondCommand;
using LedshowYQ.GlobalView;
using LedshowYQ.GroupManageView;
using LedshowYQ.Model;
using LedshowYQ.PopView;
using LedshowYQ.Utils;
using LedshowYQ.BrireLix;
using LedshowYQ.CommView;
using System.Linq;
using System.Collections.Generic;
using System.Security.Principal;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Ledshow.Controller;
using File = System.IO.File;
using Alrerel.Utils;
using System.Media;


using Point = System.Drawing.Point;

namespace LedshowYQ
{
    public partial class LedshowYQMain
    {
        #region 屏幕参数设置

        #endregion
        #region 发送临时节目

        
        /// <summary>
        /// Runs the insert-program send as a chain of guarded steps, each of which can stop with a
        /// message: prepare the staging folder, link the screen to a controller, pick and validate
        /// programs, resolve the controller address, compare it with the latest broadcast reply,
        /// choose a disk, then start the background worker. Nothing is sent from this method; all
        /// transfer happens in bgWorker with the arguments built at the end.
        /// </summary>
        internal void OnSendInsertProgram(object sender, EventArgs e)
        {
            // Created before the try so the catch block can tell whether ScreenInfo was ever
            // assigned.
            ScreenSendInfo sendInfo = new ScreenSendInfo();
            try
            {
                // Cleared on every call; the quick disk query further down is only taken while
                // this stays false and the screen's noWarnning flag is set.
                this.doubleClick = false;
                // The FTP staging folder under the project path is created when missing, otherwise
                // its temporary files are cleared through OnDeleteTmpFiles, so each send starts
                // from the same folder state.
                if (!Directory.Exists(GobalData.ProjectPath + GobalData.projectFtpPath))
                {
                    Directory.CreateDirectory(GobalData.ProjectPath + GobalData.projectFtpPath);
                }
                else
                {
                    UtiltsHelper.OnDeleteTmpFiles(GobalData.ProjectPath + GobalData.projectFtpPath);
                }
                OnSaveConfigSettingsXmlDoc();

                // Starts as the current screen; it may be replaced by a node built from a
                // broadcast entry, and later by the node behind the tree node chosen in the insert
                // dialog.
                LedshowYQ.Model.ScreenNode selectScreenNode = this.ScreenNode;
                ObservableCollection<LedshowYQ.Model.AbstractTreeNode> screenNodes = GobalData.ScreenNodes;
                this.statusInfoLabel.Text = "";
                if (ScreenNode == null)
                {
                    return;
                }
                this.statusTotalProgress.Value = 0;
                // The binding step runs only for a screen with both is_binding and binding_status
                // at 0; list holds the controllers from BroadCastList that can still be bound.
                if (ScreenNode.Obj.is_binding == 0 && ScreenNode.Obj.binding_status == 0)
                {
                    bool needCheck = false;
                    IList<object> list = UtiltsHelper.OnCheckBindingScreen(BroadCastList);
                    // An empty seq_id means the screen has no controller identity yet, so one must
                    // be found or bound before sending.
                    if (string.IsNullOrEmpty(ScreenNode.Obj.seq_id))
                    {
                        // With no broadcast replies there is nothing to bind to, so the send stops
                        // here.
                        if (this.BroadCastList == null || this.BroadCastList.Count <= 0)
                        {
                            OnCommShowNoticeMessage("", "", GobalData.allcatalog.GetString("The current network without any control card"));
                            return;
                        }
                        else
                        {
                            // Auto-link case: the tree has one group holding exactly one screen
                            // and exactly one controller answered. For example, one screen and one
                            // card means no dialog, while two cards set needCheck and bring up the
                            // binding dialog.
                            if (GobalData.ScreenNodes[0].Children.Count == 1 && GobalData.ScreenNodes[0].Children[0].Children.Count == 1)
                            {
                                if (this.BroadCastList.Count == 1)
                                {
                                    foreach (KeyValuePair<string, object> keyValuePair in this.BroadCastList)
                                    {
                                        // Builds a screen node from the broadcast reply; if its
                                        // device_type differs from the configured screen, the send
                                        // stops instead of binding to the wrong model.
                                        selectScreenNode = UtiltsHelper.CmdScreenNode(keyValuePair.Value);
                                        if (ScreenNode.Obj.device_type != selectScreenNode.Obj.device_type)
                                        {
                                            OnCommShowNoticeMessage("", "", GobalData.allcatalog.GetString("Controller model mismatch!"));
                                            return;
                                        }
                                    }
                                    sendInfo.ScreenInfo = selectScreenNode;
                                }
                                else
                                    needCheck = true;
                            }
                            else
                                needCheck = true;
                            // The binding dialog appears only when auto-linking was not possible
                            // and at least one candidate exists; with an empty candidate list the
                            // send goes on without binding.
                            if (needCheck && list != null && list.Count > 0)
                            {
                                OnCommShowNoticeMessage("", "", GobalData.allcatalog.GetString("Screen is not relational"));
                                BindingForm bindingForm = new BindingForm();
                                // The dialog title gets the group and screen names appended in
                                // brackets so the user sees which screen is being bound.
                                bindingForm.Text += "   (" + selectScreenNode.Parent.Name + " / " + selectScreenNode.Obj.name + ")";
                                bindingForm.Icon = this.Icon;
                                bindingForm.Config(ref screenNodes, list, selectScreenNode, true);
                                bindingForm.TopMost = true;
                                // Cancelling the binding dialog clears the status text and
                                // abandons the send.
                                if (bindingForm.ShowDialog() != DialogResult.OK)
                                {
                                    this.statusInfoLabel.Text = "";
                                    return;
                                }
                            }
                        }
                    }
                }
                // The insert dialog works on a clone of the current screen node; its results are
                // read back from ParentTN, PlayCount and PlayTime.
                LedshowYQ.Model.ScreenNode cloneScreen = (LedshowYQ.Model.ScreenNode)this.ScreenNode.Clone();
                LedshowYQ.GlobalView.InsertProagrmListConfigForm insertProagrmListConfigForm = new LedshowYQ.GlobalView.InsertProagrmListConfigForm(cloneScreen,false);
                if (insertProagrmListConfigForm.ShowDialog() != DialogResult.OK)
                {
                    this.statusInfoLabel.Text = "";
                    return;
                }
                // Validation uses the tree node chosen in the dialog, and selectScreenNode is
                // switched to that node's Tag. Every later step, including address lookup and disk
                // choice, therefore works on the dialog's choice.
                GobalData.ProgramsStatus programsStatus = this.CheckProgramsValid(insertProagrmListConfigForm.ParentTN,true);
                selectScreenNode = (LedshowYQ.Model.ScreenNode)insertProagrmListConfigForm.ParentTN.Tag;
                // Each failing status gets its own message and stops the send: no screen node, no
                // program selected, no zone or files, and overlapping videos.
                if (programsStatus == GobalData.ProgramsStatus.Programs_InValidScreen)
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("Please Select a Screen Node!"));
                    return;
                }
                if (programsStatus == GobalData.ProgramsStatus.Programs_NoSelectProgram)
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("There is no selected program under this screen, please send again after selected program!"));
                    return;
                }
                if (programsStatus == GobalData.ProgramsStatus.Programs_NoValid)
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("No zone or there's no playing files in the zone!"));
                    return;
                }
                if (programsStatus == GobalData.ProgramsStatus.VideosOverLap)
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("Video don't allow overlap!"));
                    return;
                }
                string ipaddress = "";
                int port = 0;


                // Resolves the controller's IP and port for the chosen screen. On failure a port
                // of -40 selects the message about several controllers in direct-link mode; any
                // other failure gets the generic TCP message.
                if (!FormPublicMethod.OnGetMainIPPort(selectScreenNode.Obj, out ipaddress, out port, false, false))
                {
                    if (port == -40)
                    {
                        MessageBox.Show(GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"));
                        return;
                    }
                    MessageBox.Show(GobalData.allcatalog.GetString("TCP connection control card failed!"));
                    return;
                }
                // When the screen has a seq_id, its latest broadcast reply is looked up by that
                // key; without a reply the size and model checks are skipped.
                if (!string.IsNullOrEmpty(selectScreenNode.Obj.seq_id))
                {
                    this.BroadCastList.TryGetValue(selectScreenNode.Obj.seq_id, out object tmp);
                    if (tmp != null)
                    {
                        string barCode = "";
                        string cip = "";
                        string pid = "";
                        string netWorkip = "";
                        int screenWidth = 0;
                        int screenHeight = 0;
                        int screenType = 0;
                        string apip = "";
                        // Two reply formats are handled. BroadCast carries raw byte fields, with
                        // the IP built from four bytes joined by dots. The access-point IP is
                        // empty when its first byte is 0.
                        if (tmp is BroadCast)
                        {
                            BroadCast tmpMessage = (BroadCast)tmp;
                            // The barcode is decoded with the system default code page, and both
                            // real NUL characters and the literal text "&#x0;" are removed.
                            barCode = Encoding.Default.GetString(tmpMessage.BarcodeID);
                            barCode = barCode.Replace("\0","");
                            barCode = barCode.Replace("&#x0;", "");
                            cip = tmpMessage.IP[0] + "." + tmpMessage.IP[1] + "." + tmpMessage.IP[2] + "." + tmpMessage.IP[3];
                            pid = UtiltsHelper.ToHexString(tmpMessage.PID);
                            netWorkip = Encoding.Default.GetString(tmpMessage.NetWorkIP);
                            screenWidth = tmpMessage.ScreenWidth;
                            screenHeight = tmpMessage.ScreenHeight;
                            screenType = tmpMessage.ControllerType;
                            apip = tmpMessage.ApIPAddress[0] == 0 ? "" : (tmpMessage.ApIPAddress[0] + "." + tmpMessage.ApIPAddress[1] + "." + tmpMessage.ApIPAddress[2] + "." + tmpMessage.ApIPAddress[3]);
                        }
                        else
                        {
                            if (tmp is BroadCast2)
                            {
                                // BroadCast2 carries UTF-16 strings. Each one is cut at its first
                                // NUL, and the listed characters and the literal "&#x0;" are
                                // removed.
                                BroadCast2 tmpMessage = (BroadCast2)tmp;
                                cip = Encoding.Unicode.GetString(tmpMessage.ip).Split('\0')[0];
                                cip = cip.Replace("&#x0;", "");
                                cip = cip.Replace("쳌", "");
                                pid = Encoding.Unicode.GetString(tmpMessage.pid).Split('\0')[0].Replace("&#x0;", "").Replace("쳌", "");
                                barCode = Encoding.Unicode.GetString(tmpMessage.barcode).Split('\0')[0].Replace("&#x0;", "").Replace("쳌", "");
                                // A barcode of 15 characters or fewer is treated as absent, so the
                                // "Y" test below cannot match it.
                                if (barCode.Length <= 15)
                                    barCode = "";
                                netWorkip = Encoding.Unicode.GetString(tmpMessage.local_ip).Split('\0')[0];
                                // The local IP is also cut at the first occurrence of the listed
                                // character, then trimmed of surrounding whitespace.
                                netWorkip = netWorkip.Split('भ')[0];
                                netWorkip = netWorkip.Replace("&#x0;", "");
                                netWorkip = netWorkip.Replace("쳌", "");
                                netWorkip = netWorkip.TrimStart();
                                netWorkip = netWorkip.Trim();
                                screenWidth = tmpMessage.screen_w;
                                screenHeight = tmpMessage.screen_h;
                                screenType = tmpMessage.screen_type;
                                apip = Encoding.Unicode.GetString(tmpMessage.ap_wifi_ip).Split('\0')[0];
                                apip = apip.Replace("&#x0;", "");
                                apip = apip.Replace("쳌", "");
                            }
                        }
                        int newWidth = 0;
                        ushort newHeight = 0;
                        bool hasY = false;
                        // hasY needs a barcode longer than 12 characters with a "Y" among the five
                        // characters at indices 4 to 8; the length test keeps Substring(4, 5) in
                        // range. The flag only adds "-YY" to the device name shown in the model
                        // message.
                        if (!string.IsNullOrEmpty(barCode) && barCode.Length > 12 && barCode.Substring(4, 5).Contains("Y"))
                            hasY = true;
                        string currentDeviceName = DeviceListXmlTools.OnGetDeviceNameByDeviceType(screenType);
                        currentDeviceName = hasY ? currentDeviceName + "-YY" : currentDeviceName;
                        // On a size mismatch the controller is asked again through the
                        // second-generation call, which overwrites screenWidth and screenHeight
                        // and sets newWidth. If newWidth comes back as 1 or 0 and the size still
                        // differs from the node, the send stops. With any other newWidth it goes
                        // on.
                        if (selectScreenNode.Obj.w != screenWidth || selectScreenNode.Obj.h != screenHeight)
                        {
                            int res2 = NetCommSecondGeneration.get_screen_send_program_info(Encoding.ASCII.GetBytes(ipaddress), (ushort)port, GobalData.AppSoftConfigInfo.SecondLoginUser, GobalData.AppSoftConfigInfo.SecondLoginPwd, ref screenWidth, ref screenHeight, ref newWidth, ref newHeight);
                            if (newWidth == 1 && (selectScreenNode.Obj.w != screenWidth || selectScreenNode.Obj.h != screenHeight))
                            {
                                // The same text is shown in a message box and kept on the status
                                // label so it stays visible after the box closes.
                                MessageBox.Show(string.Format(GobalData.allcatalog.GetString("The screen parameter is not consistent, the current controller width:{0}, high:{1}, Please set the screen parameters!!!"), screenWidth + "", screenHeight + ""));
                                this.statusInfoLabel.Text = string.Format(GobalData.allcatalog.GetString("The screen parameter is not consistent, the current controller width:{0}, high:{1}, Please set the screen parameters!!!"), screenWidth + "", screenHeight + "");
                                return;
                            }
                            else
                            {
                                if (newWidth == 0 && (selectScreenNode.Obj.w != screenWidth || selectScreenNode.Obj.h != screenHeight))
                                {
                                    MessageBox.Show(string.Format(GobalData.allcatalog.GetString("The screen parameter is not consistent, the current controller width:{0}, high:{1}, Please set the screen parameters!!!"), screenWidth + "", screenHeight + ""));
                                    this.statusInfoLabel.Text = string.Format(GobalData.allcatalog.GetString("The screen parameter is not consistent, the current controller width:{0}, high:{1}, Please set the screen parameters!!!"), screenWidth + "", screenHeight + "");
                                    return;
                                }
                            }
                        }
                        else if (selectScreenNode.Obj.device_type != screenType)
                        {
                            MessageBox.Show(string.Format(GobalData.allcatalog.GetString("The controller model is not consistent, the current controller model:{0}, Please choose the right model!!!"), currentDeviceName));
                            this.statusInfoLabel.Text = string.Format(GobalData.allcatalog.GetString("The controller model is not consistent, the current controller model:{0}, Please choose the right model!!!"), currentDeviceName);
                            return;
                        }
                    }
                }
                // The node assigned here is what the catch block checks before it re-enables
                // buttons.
                sendInfo.ScreenInfo = selectScreenNode;
                sendInfo.ThreadType = LedCommThreadType.PlayInsertProgram ;
                // diskArray starts empty, so on the quick path below the disk picker is skipped
                // and the controller's current working disk is used.
                LedNetPropertyInfo diskInfo = new LedNetPropertyInfo();
                string[] diskArray = new string[] { };
                int defaultDiskSize = 0;
                string defaultDiskName = "";
                uint connectId2 = 0;
                string storageDiskName = "";
                LedshowCommand.return_type _return_type = new LedshowCommand.return_type();
                bool isSucess = false;
                // Quick path when the screen was marked not to warn: only the current working disk
                // is read and no picker is shown.
                if (FormPublicMethod.OnConvertStringToBool(selectScreenNode.Obj.noWarnning) && !this.doubleClick)
                {
                    string selectipaddress = "";
                    if (selectScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                    {
                        // For the second protocol the current disk comes back in a 32-byte buffer,
                        // decoded as UTF-16 and cut at the first NUL; any non-zero return stops
                        // the send.
                        byte[] structb = new byte[32];
                        int ret = NetCommSecondGeneration.get_screen_cur_disk(Encoding.ASCII.GetBytes(ipaddress), (ushort)port, GobalData.AppSoftConfigInfo.SecondLoginUser, GobalData.AppSoftConfigInfo.SecondLoginPwd, structb);
                        if (ret != 0)
                        {
                            MessageBox.Show(GobalData.allcatalog.GetString("TCP connection control card failed!"));
                            return;
                        }
                        else
                            diskInfo.propertyVal = Encoding.Unicode.GetString(structb).Split('\0')[0];

                    }
                    else
                    {
                        // Older protocol: log in over TCP and query the "work_path_at" property.
                        // connectId2 from the login is passed on to the worker.
                        isSucess = GobalData.cmdUtils.OnTCPAndLogin(ref sendInfo, ref connectId2, ref _return_type, true, ref selectipaddress);
                        if (!isSucess)
                        {
                            GobalData.cmdUtils.OnTCPLogout(sendInfo, connectId2, ref _return_type, true);
                            MessageBox.Show(GobalData.allcatalog.GetString("TCP connection control card failed!"));
                            return;
                        }
                        isSucess = GobalData.cmdUtils.OnConfQueryProperty(connectId2, GobalData.DEFULT_TIMEOUT_SEC, ref _return_type, "work_path_at", out diskInfo, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                    }

                }
                else
                {
                    // Full path: OnGetLedCardStorage returns the current disk, the list of disks,
                    // a storage name and the connection id in one call; a failed call logs out
                    // before the message.
                    isSucess = setupUtils.OnGetLedCardStorage(sendInfo, "work_path_at", out diskInfo, out diskArray, out storageDiskName, out connectId2);
                    if (!isSucess)
                    {
                        GobalData.cmdUtils.OnTCPLogout(sendInfo, connectId2, ref _return_type, true);
                        MessageBox.Show(GobalData.allcatalog.GetString("TCP connection control card failed!"));
                        return;
                    }
                    if (diskArray == null || diskArray.Length <= 0)
                    {
                        GobalData.cmdUtils.OnTCPLogout(sendInfo, connectId2, ref _return_type, true);
                        MessageBox.Show(GobalData.allcatalog.GetString("TCP connection control card failed!"));
                    }
                }
                bool hasSelect = false;
                string selectedDisk = diskInfo.propertyVal;
                List<ChartModel> charts = new List<CommView.ChartModel>();
                // The disk picker is shown only when the controller reports more than one disk.
                // For each disk, total, free and used sizes are collected for its chart.
                if (diskArray.Length > 1)
                {
                    if (selectScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                    {
                        foreach (string item in diskArray)
                        {
                            string disk = item;
                            ChartModel model = new ChartModel();
                            model.Name = disk;
                            long Total = 0;
                            long Free = 0;
                            long Used = 0;

                            if (disk == selectScreenNode.Obj.propertyName)
                                hasSelect = true;

                            // The second protocol asks the controller about each disk separately,
                            // using the same address and login as above.
                            int ret2 = NetCommSecondGeneration.get_screen_disk_info(Encoding.ASCII.GetBytes(ipaddress), (ushort)port, GobalData.AppSoftConfigInfo.SecondLoginUser, GobalData.AppSoftConfigInfo.SecondLoginPwd, disk, ref Total, ref Free, ref Used);
                            model.TotalSize = Total;
                            model.FreeSize = Free;
                            model.UseSize = Used;
                            charts.Add(model);
                        }
                    }
                    else
                    {
                        foreach (string item in diskArray)
                        {
                            string disk = item;
                            LedNetDiskInfo diskModularInfo = new LedNetDiskInfo();
                            // The older protocol reuses the open connection connectId2 for each
                            // disk query, and the sizes are cast to int for the chart.
                            isSucess = GobalData.cmdUtils.OnRMQueryDiskInfo(connectId2, disk, GobalData.DEFULT_TIMEOUT_SEC, ref _return_type, out diskModularInfo, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);

                            if (disk == selectScreenNode.Obj.propertyName)
                                hasSelect = true;

                            ChartModel model = new ChartModel();
                            model.Name = disk;
                            model.TotalSize = (int)diskModularInfo.TotalSize;
                            model.FreeSize = (int)diskModularInfo.FreeSize;
                            model.UseSize = (int)diskModularInfo.UsedSize;
                            charts.Add(model);
                        }
                    }
                    // Default disk: the node's saved propertyName when it is one of the reported
                    // disks, otherwise the disk with the largest total. For example, totals 100
                    // and 300 with no saved name pick the second disk. The strict comparison keeps
                    // the first disk when totals tie.
                    if (string.IsNullOrEmpty(selectScreenNode.Obj.propertyName) || !hasSelect)
                    {
                        foreach (ChartModel chart in charts)
                        {
                            if (defaultDiskSize < chart.TotalSize)
                            {
                                defaultDiskSize = (int)chart.TotalSize;
                                defaultDiskName = chart.Name;
                            }
                        }
                    }
                    else
                    {
                        defaultDiskName = selectScreenNode.Obj.propertyName;
                    }
                    // The picker gets the disks, their charts, the default and the current
                    // no-warning state.
                    PlayDiskForm showDiskForm = new PlayDiskForm(diskArray, selectScreenNode.Obj.potocol_version);
                    showDiskForm.ChartModels = charts;
                    showDiskForm.Icon = this.Icon;
                    showDiskForm.TopMost = true;
                    showDiskForm.DiskName = defaultDiskName;
                    showDiskForm.NoWarnning = FormPublicMethod.OnConvertStringToBool(selectScreenNode.Obj.noWarnning);
                    // Cancelling the picker stops the send before any timer or button is touched.
                    if (showDiskForm.ShowDialog() != DialogResult.OK)
                    {
                        MessageBox.Show(GobalData.allcatalog.GetString("User cancel operation"));
                        return;
                    }
                    // The chosen disk replaces the queried value with propertyType 0, and the
                    // picker's no-warning checkbox is stored on the node, so a later send can take
                    // the quick path.
                    selectedDisk = showDiskForm.DiskName;
                    diskInfo.propertyType = 0;
                    diskInfo.propertyVal = selectedDisk;
                    selectScreenNode.Obj.noWarnning = FormPublicMethod.OnConvertBoolToString(showDiskForm.NoWarnning, true);
                }
                // The chosen disk is recorded both on the screen node and in the global SD card
                // root setting.
                sendInfo.ScreenInfo.Obj.propertyName = selectedDisk;
                GobalData.AppSoftConfigInfo.SDCard_Root = selectedDisk;
                // Broadcast and PC-network timers are paused and the send and edit buttons are
                // disabled while the send runs; the catch block below turns them back on if a step
                // throws.
                this.BroadTimer.Enabled = false;
                this.BroadTimerSecondRecv.Enabled = false;
                if (this.PCNetworkTimer != null)
                {
                    this.PCNetworkTimer.Enabled = false;
                }
                this.OnResetButtonEnable(false, sendInfo.ScreenInfo.Obj.potocol_version,true);
                this.OnResetEditProgramButtonEnable(false, sendInfo.ScreenInfo.Obj.potocol_version);
                // Any video view that is still polling progress has its timer stopped and its
                // OnQueryRate handler removed.
                if (GobalData.MainForm.LeftView.treePanelView.OldSelectedVideoPropView != null)
                {
                    VideoView1 oldViedoView = GobalData.MainForm.LeftView.treePanelView.OldSelectedVideoPropView;
                    if (oldViedoView.queryProgressTimer != null)
                    {
                        oldViedoView.queryProgressTimer.Stop();
                        oldViedoView.queryProgressTimer.Tick -= oldViedoView.OnQueryRate;
                    }
                }
                // The worker receives these six values as one object array in this order: thread
                // type, send info, disk info, connection id, play count and play time.
                object[] workerArgs = new object[]
                    {
                        sendInfo.ThreadType,
                        sendInfo,
                        diskInfo,
                        connectId2,
                        insertProagrmListConfigForm.PlayCount,
                        insertProagrmListConfigForm.PlayTime
                    };

                // Only one background job runs at a time; while bgWorker is busy this call returns
                // without starting another.
                if (this.bgWorker.IsBusy)
                {
                    return;
                }
                this.bgWorker.RunWorkerAsync(workerArgs);
            }
            catch (Exception ex)
            {
                // Only the exception message is logged; the timers are always resumed here.
                LedshowYQMain.logger.ErrorFormat("OnSendInsertProgram >> ERROR>{0:s}", ex.Message); 
                this.BroadTimer.Enabled = true;
                this.BroadTimerSecondRecv.Enabled = true;
                if (this.PCNetworkTimer != null)
                {
                    this.PCNetworkTimer.Enabled = true;
                }
                // sendInfo.ScreenInfo is null if the exception happened before it was assigned. In
                // that case the buttons were never disabled, so they are left as they are.
                if (sendInfo.ScreenInfo != null)
                {
                    this.OnResetButtonEnable(true, sendInfo.ScreenInfo.Obj.potocol_version, false);
                    this.OnResetEditProgramButtonEnable(true, sendInfo.ScreenInfo.Obj.potocol_version);
                }
            }
        }


        /// <summary>
        /// Repeats only the binding step for the current screen: when it has no seq_id, is not
        /// bound, and unbound controllers are present, the binding dialog is shown. Nothing after
        /// the dialog is sent from here.
        /// </summary>
        private void OnSendProgramAgain()
        {
            try
            {
                ScreenSendInfo sendInfo = new ScreenSendInfo();
                LedshowYQ.Model.ScreenNode selectScreenNode = this.ScreenNode;
                ObservableCollection<LedshowYQ.Model.AbstractTreeNode> screenNodes = GobalData.ScreenNodes;
                // ScreenNode is checked only after being copied into selectScreenNode; the later
                // uses go through the copy.
                if (ScreenNode == null)
                {
                    return;
                }
                this.statusTotalProgress.Value = 0;
                // Unlike the insert path, this test uses seq_id and is_binding only and ignores
                // binding_status.
                if (string.IsNullOrEmpty(selectScreenNode.Obj.seq_id) && selectScreenNode.Obj.is_binding == 0)
                {
                    IList<object> list = UtiltsHelper.OnCheckBindingScreen(BroadCastList);
                    if (list != null && list.Count > 0)
                    {
                        this.statusInfoLabel.Text = "";
                        OnCommShowNoticeMessage("","",GobalData.allcatalog.GetString("Screen is not relational"));
                        BindingForm bindingForm = new BindingForm();
                        bindingForm.Text += "   (" + selectScreenNode.Parent.Name + " / " + selectScreenNode.Obj.name + ")";
                        bindingForm.Icon = this.Icon;
                        bindingForm.Config(ref screenNodes, list, selectScreenNode, true);
                        bindingForm.TopMost = true;
                        
                        if (bindingForm.ShowDialog() != DialogResult.OK)
                        {
                            this.statusInfoLabel.Text = "";
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LedshowYQMain.logger.ErrorFormat("OnSendProgramAgain >> ERROR>{0:s}", ex.Message); 
                this.BroadTimer.Enabled = true;
                this.BroadTimerSecondRecv.Enabled = true;
                if (this.PCNetworkTimer != null)
                {
                    PCNetworkTimer.Enabled = true;
                }
                // The error handler reads ScreenNode directly, so it assumes a screen was selected
                // when the exception occurred.
                this.OnResetButtonEnable(true, ScreenNode.Obj.potocol_version,false);
                this.OnResetEditProgramButtonEnable(true, ScreenNode.Obj.potocol_version);
            }
        }
        #endregion
        #region 群组中插播节目
        /// <summary>
        /// Sends the selected programs to several screens. The program selection is validated,
        /// timers and buttons are paused, and the user picks screens before the group send dialog
        /// runs modally; timers and buttons are restored once the dialogs close.
        /// </summary>
        private void OnGroupSendProgram(object sender, EventArgs e)
        {
            // Declared outside the try so the catch can see whether ScreenInfo was set before
            // re-enabling buttons.
            ScreenSendInfo sendInfo = new ScreenSendInfo();
            try
            {
                // Same staging-folder and config-saving preparation as the insert path.
                if (!Directory.Exists(GobalData.ProjectPath + GobalData.projectFtpPath))
                {
                    Directory.CreateDirectory(GobalData.ProjectPath + GobalData.projectFtpPath);
                }
                else
                {
                    UtiltsHelper.OnDeleteTmpFiles(GobalData.ProjectPath + GobalData.projectFtpPath);
                }
                OnSaveConfigSettingsXmlDoc();

                LedshowYQ.Model.ScreenNode selectScreenNode = this.ScreenNode;
                ObservableCollection<LedshowYQ.Model.AbstractTreeNode> screenNodes = GobalData.ScreenNodes;
                this.statusInfoLabel.Text = "";
                if (ScreenNode == null)
                {
                    return;
                }
                // Validation uses the program tree's current selection with false as the second
                // argument, whereas the insert path passes the dialog's node with true.
                GobalData.ProgramsStatus programsStatus = this.CheckProgramsValid(this.LeftView.treePanelView.programTreeView.SelectedNode, false);
                if (programsStatus == GobalData.ProgramsStatus.Programs_InValidScreen)
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("Please Select a Screen Node!"));
                    return;
                }
                if (programsStatus == GobalData.ProgramsStatus.Programs_NoSelectProgram)
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("There is no selected program under this screen, please send again after selected program!"));
                    return;
                }
                if (programsStatus == GobalData.ProgramsStatus.Programs_NoValid)
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("No zone or there's no playing files in the zone!"));
                    return;
                }
                if (programsStatus == GobalData.ProgramsStatus.VideosOverLap)
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("Video don't allow overlap!"));
                    return;
                }
                sendInfo.ScreenInfo = selectScreenNode;
                // Marked as a normal program send, not an insert program.
                sendInfo.ThreadType = LedCommThreadType.PlayProgram;
                this.BroadTimer.Enabled = false;
                this.BroadTimerSecondRecv.Enabled = false;
                if (this.PCNetworkTimer != null)
                {
                    this.PCNetworkTimer.Enabled = false;
                }
                this.OnResetButtonEnable(false, sendInfo.ScreenInfo.Obj.potocol_version, true);
                this.OnResetEditProgramButtonEnable(false, sendInfo.ScreenInfo.Obj.potocol_version);
                if (GobalData.MainForm.LeftView.treePanelView.OldSelectedVideoPropView != null)
                {
                    VideoView1 oldViedoView = GobalData.MainForm.LeftView.treePanelView.OldSelectedVideoPropView;
                    if (oldViedoView.queryProgressTimer != null)
                    {
                        oldViedoView.queryProgressTimer.Stop();
                        oldViedoView.queryProgressTimer.Tick -= oldViedoView.OnQueryRate;
                    }
                }
                string insertMessage = GobalData.allcatalog.GetString("Group send program") + "-" + GobalData.allcatalog.GetString("Select Screen");
                // The screen picker starts from the whole screen tree with the current screen
                // passed in; its chosen screens and tree nodes go to the group form.
                ScreenForm f = new ScreenForm(GobalData.ScreenNodes, selectScreenNode, 4);
                f.Text = insertMessage;
                f.Icon = this.Icon;
                if (f.ShowDialog() == DialogResult.OK)
                {
                    // GroupForm is created once and reused on later calls; Config is called each
                    // time so it takes the newly chosen screens.
                    if (GroupForm == null)
                    {
                        GroupForm = new LedshowYQ.GroupManageView.GroupSendForm();
                    }
                    GroupForm.ScreenTreeNodes = f.ScreenTreeNodes;
                    GroupForm.Config(f.Screens, LedCommThreadType.PlayProgram, selectScreenNode);
                    GroupForm.Text = GobalData.allcatalog.GetString("Group send program");
                    GroupForm.Icon = this.Icon;
                    GroupForm.ShowDialog();
                }
                // No worker is started on this path, so timers and buttons are restored here
                // whether the picker was accepted or cancelled.
                this.BroadTimer.Enabled = true;
                this.BroadTimerSecondRecv.Enabled = true;
                if (this.PCNetworkTimer != null)
                {
                    this.PCNetworkTimer.Enabled = true;
                }
                this.OnResetButtonEnable(true, sendInfo.ScreenInfo.Obj.potocol_version,true);
                this.OnResetEditProgramButtonEnable(true, sendInfo.ScreenInfo.Obj.potocol_version);
            }
            catch (Exception ex)
            {
                // Logs the message and resumes the timers; buttons are re-enabled only if
                // ScreenInfo was already assigned, since they are disabled only after that point.
                LedshowYQMain.logger.ErrorFormat("OnGroupSendProgram >> ERROR>{0:s}", ex.Message); 
                this.BroadTimer.Enabled = true;
                this.BroadTimerSecondRecv.Enabled = true;
                if (this.PCNetworkTimer != null)
                {
                    this.PCNetworkTimer.Enabled = true;
                }
                if (sendInfo.ScreenInfo != null)
                {
                    this.OnResetButtonEnable(true, sendInfo.ScreenInfo.Obj.potocol_version, false);
                    this.OnResetEditProgramButtonEnable(true, sendInfo.ScreenInfo.Obj.potocol_version);
                }
            }
        }
        #endregion

    }
}
