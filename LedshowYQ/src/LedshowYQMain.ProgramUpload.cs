/*
 * Two menu handlers of the main form act on the screen that owns the current selection in the
 * program tree. The device handler resolves that screen, gets a communication password from a
 * remembered set or a dialog, and opens the screen parameters dialog. It then rebuilds the tree
 * from the startup XML and replays the screen or program the dialog left selected. The upload
 * handler checks binding, program content and the reported controller against the configured
 * screen, connects to the card, picks a storage disk, and passes a four-element argument array to
 * the background worker. Both switch polling timers off around the dialog or transfer and switch
 * them back on in their catch blocks.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Ledshow.Controller;

using LedshowYQ.Model;
using LedshowYQ.GlobalView;
using LedshowYQ.CommView;
using LedshowYQ.PopView;
using LedshowYQ.BrireLix;
using Alrerel.DynamicallyPre;

namespace LedshowYQ
{
    public partial class LedshowYQMain : System.Windows.Forms.Form, IMessageFilter
    {
        /// <summary>
        /// Handles the device menu command for the screen above the selected tree node. A selection
        /// that has no screen ancestor returns before any password or timer state is touched.
        /// </summary>
        void OnDeviceToolStripMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                TreeNode selectedNode = LeftView.treePanelView.programTreeView.SelectedNode;
                logger.Info("OnDeviceToolStripMenuItemClick GetScreenNode begin");
                // GetScreenNode walks from whatever node is selected up to its screen node. A null
                // result means the selection belongs to no screen, and the method returns at once.
                TreeNode screenNodeObj = GobalData.GetScreenNode(selectedNode);
                logger.Info("OnDeviceToolStripMenuItemClick GetScreenNode end");
                ScreenNode screenNode = null;
                if (screenNodeObj != null)
                {
                    screenNode = (ScreenNode)screenNodeObj.Tag;
                }
                else
                {
                    return;
                }
                // Cleared on every attempt so a password entered for another screen is not carried
                // over. It is set again only when a remembered password exists for this screen's
                // seq_id.
                GobalData.communicationPwd = "";
                PasswordForm pwdform = new PasswordForm();
                // The password-communication path is taken only when van_user equals "pwd" and
                // device_type lies in the inclusive range 0x2058 to 0xA610. For example, 0x2058
                // and 0xA610 both qualify, while 0x2057 does not. Every other screen goes through
                // the generic PasswordForm instead.
                if (screenNode.Obj.van_user.Equals("pwd") && (screenNode.Obj.device_type >= 0x2058 && screenNode.Obj.device_type <= 0xA610))
                {
                    string pwd = "";
                    // A remembered password skips both dialogs. In that case
                    // pwdform.m_nCloseResult keeps the value a newly constructed PasswordForm
                    // starts with, and that value decides the result-code check further down.
                    if(GobalData.RememberCommunicationPwds.TryGetValue(screenNode.Obj.seq_id, out pwd))
                    {
                        GobalData.communicationPwd = pwd;
                    }
                    else
                    {
                        PasswordCommunicationForm pwdCommunicationForm = new PasswordCommunicationForm();
                        pwdCommunicationForm.Icon = this.Icon;
                        pwdCommunicationForm.Config(screenNode.Obj.seq_id, true);
                        pwdCommunicationForm.ShowDialog();
                        // m_bModalClose being false is treated as cancellation. The method returns
                        // before PlayObj runs and before any timer changes, so there is nothing to
                        // restore.
                        if (pwdCommunicationForm.m_bModalClose == false)
                        {
                            return;
                        }
                        // The result code is copied into pwdform so the rest of the method reads a
                        // single field, whichever dialog ran.
                        pwdform.m_nCloseResult = pwdCommunicationForm.m_nCloseResult;
                    }
                }
                else
                {
                    pwdform.Icon = this.Icon;
                    pwdform.Config("");
                    pwdform.ShowDialog();
                    if (pwdform.m_bModalClose == false)
                    {
                        return;
                    }

                }
                logger.Info("OnDeviceToolStripMenuItemClick begin");
                // PlayObj is called with key 0 and empty identifiers for every accepted password
                // dialog. This happens before the result code is checked, so it also runs when no
                // parameters dialog follows.
                LedScreen.PlayObj(GobalData.ScreenHandle, 0, "", "");

                // Only result codes 0 through 3 open the parameters dialog. Any other code skips
                // to OnCheckScreenNetworkMode without reloading anything.
                if (pwdform.m_nCloseResult == 0 || pwdform.m_nCloseResult == 1 || pwdform.m_nCloseResult == 2 || pwdform.m_nCloseResult == 3)
                {
                    // With no tree view, a default screen.xml is created and the startup XML is
                    // loaded before the dialog needs GobalData.ScreenNodes.
                    if (LeftView.treePanelView.programTreeView == null)
                    {
                        GobalData.xmlHelper.OnCreateScreenXml("screen.xml");
                        GobalData.LoadXml(GobalData.StartUpXmlPath, true, true, false, "");
                    }

                    // The PC network timer is off while the modal dialog runs. Every later exit
                    // from this branch, and the catch block, turns it back on.
                    if (PCNetworkTimer != null)
                    {
                        PCNetworkTimer.Enabled = false;
                    }

                    logger.Info("OnDeviceToolStripMenuItemClick new ScreenParamsSetForm begin");
                    // The same three arguments go to both the constructor and Config, including
                    // the password result code, which is passed to the dialog as is.
                    GobalData.ScreenParamsForm = new LedshowYQ.CommView.ScreenParamsSetForm(GobalData.ScreenNodes, pwdform.m_nCloseResult, screenNode);
                    logger.Info("OnDeviceToolStripMenuItemClick new ScreenParamsSetForm end");
                    GobalData.ScreenParamsForm.Text = setScreenParamtersToolStripMenuItem.Text;
                    GobalData.ScreenParamsForm.Icon = this.Icon;
                    logger.Info("OnDeviceToolStripMenuItemClick Config begin");
                    GobalData.ScreenParamsForm.Config(GobalData.ScreenNodes, pwdform.m_nCloseResult, screenNode);
                    logger.Info("OnDeviceToolStripMenuItemClick Config end");
                    // Progress polling of the previously selected video view is stopped and its
                    // OnQueryRate handler detached, so it cannot tick while the dialog is open.
                    // Nothing in this method attaches it again.
                    if (GobalData.MainForm.LeftView.treePanelView.OldSelectedVideoPropView != null)
                    {
                        VideoView1 vv = GobalData.MainForm.LeftView.treePanelView.OldSelectedVideoPropView;
                        if (vv.queryProgressTimer != null)
                        {
                            vv.queryProgressTimer.Stop();
                            vv.queryProgressTimer.Tick -= new EventHandler(vv.OnQueryRate);
                        }
                    }
                    logger.Info("OnDeviceToolStripMenuItemClick ShowDialog begin");
                    GobalData.ScreenParamsForm.ShowDialog();
                    logger.Info("OnDeviceToolStripMenuItemClick ShowDialog end");
                    // m_curSel_ybcreen is the screen the dialog leaves selected. A null value ends
                    // the method after only the network timer is restored; the tree and playback
                    // are left as they were.
                    if (GobalData.ScreenParamsForm != null)
                    {
                        logger.Info("OnDeviceToolStripMenuItemClick ScreenParamsForm begin");
                        LedshowYQ.Model.ScreenNode newScreenNodeObj = GobalData.ScreenParamsForm.m_curSel_ybcreen;
                        // The chosen screen is assigned here and assigned again after the tree
                        // reload, so the form holds the dialog's choice once LoadXml has finished.
                        this.ScreenNode = null;
                        this.ScreenNode = newScreenNodeObj;

                        if (newScreenNodeObj == null)
                        {
                            if (PCNetworkTimer != null)
                            {
                                PCNetworkTimer.Enabled = true;
                            }
                            return;
                        }

                        // The tree is emptied and rebuilt from the startup XML. LoadAreaFinish
                        // stays false for the whole reload and becomes true only after ScreenNode
                        // and AgainPlay are set.
                        LeftView.treePanelView.programTreeView.Nodes.Clear();
                        logger.Info("OnDeviceToolStripMenuItemClick ScreenParamsForm Nodes.Clear");

                        LoadAreaFinish = false;
                        GobalData.LoadXml(GobalData.StartUpXmlPath, false, true, false, "");
                        logger.Info("OnDeviceToolStripMenuItemClick ScreenParamsForm LoadXml");
                        this.ScreenNode = null;
                        this.ScreenNode = newScreenNodeObj;
                        ScreenNode.AgainPlay = true;
                        LoadAreaFinish = true;
                        logger.Info("OnDeviceToolStripMenuItemClick ScreenParamsForm PostMessage begin");
                        // Message 1241 with wParam 1 is posted to the main window handle. Because
                        // PostMessage only queues it, the window processes it after this handler
                        // returns, once the rebuilt tree and the flags above are in place.
                        Win32API.PostMessage(GobalData.MainForm.formhand, 1241, 1, 0);
                        logger.Info("OnDeviceToolStripMenuItemClick ScreenParamsForm PostMessage end");

                        // TreeNode references from before the reload belong to the cleared tree,
                        // so the screen is looked up again by unique_identifier and selected in
                        // the new tree.
                        TreeNode findNode = GobalData.MainForm.LeftView.treePanelView.OnGetTreeNodeByCsguid(newScreenNodeObj.Obj.unique_identifier, "");
                        LeftView.treePanelView.programTreeView.SelectedNode = findNode;

                        // All three timers are enabled here, including the two broadcast timers
                        // that this method never disabled.
                        if (PCNetworkTimer != null)
                        {
                            PCNetworkTimer.Enabled = true;
                        }
                        if (BroadTimer != null)
                        {
                            BroadTimer.Enabled = true;
                        }
                        if (BroadTimerSecondRecv != null)
                        {
                            BroadTimerSecondRecv.Enabled = true;
                        }

                        // The dialog is disposed and the global reference cleared, so the next
                        // menu command builds a fresh dialog.
                        GobalData.ScreenParamsForm.Dispose();
                        GobalData.ScreenParamsForm = null;

                        // Replay depends on how deep the found node sits and needs a non-zero
                        // DisplayKey. At level 1 the whole screen is played. At level 2 the node's
                        // Tag is a ProgramInfoNode whose unique_identifier narrows playback to
                        // that program. A DisplayKey of 0 skips replay at either level.
                        if (findNode.Level == 1 && this.ScreenNode.DisplayKey != 0)
                        {
                            LedScreen.PlayObj(GobalData.ScreenHandle, ScreenNode.DisplayKey, "", "");
                            logger.Info("PlayObj2: " + this.ScreenNode.DisplayKey + " " + this.ScreenNode.Obj.name);
                        }
                        else if (findNode.Level == 2 && this.ScreenNode.DisplayKey != 0)
                        {
                            ProgramInfoNode programInfoNode = (ProgramInfoNode)findNode.Tag;
                            LedScreen.PlayObj(GobalData.ScreenHandle, ScreenNode.DisplayKey, programInfoNode.Obj.unique_identifier, "");
                            logger.Info("PlayObj3: " + this.ScreenNode.DisplayKey + " " + this.ScreenNode.Obj.name);
                        }
                    }
                }
                // Runs after every path that gets this far, including result codes outside 0 to 3.
                // It does not run after the early returns.
                OnCheckScreenNetworkMode();
            }
            catch (Exception ex)
            {
                // The catch block switches on all three timers whatever had been disabled before
                // the exception. Only the exception message is logged.
                BroadTimer.Enabled = true;
                BroadTimerSecondRecv.Enabled = true;
                if (PCNetworkTimer != null)
                {
                    PCNetworkTimer.Enabled = true;
                }
                logger.ErrorFormat("OnDeviceToolStripMenuItemClick >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Prepares a program send for the current screen and starts the background worker with it.
        /// Failed checks before the timers are switched off show a message and return without
        /// restoring anything.
        /// </summary>
        public void OnUploadDoubleClick(object sender, EventArgs e)
        {
            // Created outside the try so the catch block can tell from ScreenInfo whether the
            // buttons were already switched off.
            ScreenSendInfo screenSendInfo = new ScreenSendInfo();
            try
            {
                doubleClick = true;
                // The local FTP staging folder under the project path is created if it is missing.
                // If it already exists, temporary files left by an earlier send are deleted from
                // it.
                if (!Directory.Exists(GobalData.ProjectPath + GobalData.projectFtpPath))
                {
                    Directory.CreateDirectory(GobalData.ProjectPath + GobalData.projectFtpPath);
                }
                else
                {
                    LedshowYQ.Utils.UtiltsHelper.OnDeleteTmpFiles(GobalData.ProjectPath + GobalData.projectFtpPath);
                }
                OnSaveConfigSettingsXmlDoc();
                // The local copy starts as the current screen but may be replaced by a node built
                // from a broadcast reply in the single-card case. Every later check reads this
                // local, and this.ScreenNode is not changed.
                ScreenNode newScreenNodeObj = this.ScreenNode;
                ObservableCollection<AbstractTreeNode> screenNodes = GobalData.ScreenNodes;
                statusInfoLabel.Text = "";

                // With no current screen the method ends here, after settings have been saved and
                // the status label cleared.
                if (ScreenNode == null)
                    return;

                statusTotalProgress.Value = 0;
                // Binding logic runs only for a screen whose is_binding and binding_status are
                // both 0, and within that only when seq_id is empty.
                if (ScreenNode.Obj.is_binding == 0 && ScreenNode.Obj.binding_status == 0)
                {
                    bool bFormatSendError = false;
                    // Broadcast replies that could bind to this screen. They are used only if the
                    // binding dialog has to be shown.
                    IList<object> matchedScreeNodes = LedshowYQ.Utils.UtiltsHelper.OnCheckBindingScreen(BroadCastList);
                    if (string.IsNullOrEmpty(newScreenNodeObj.Obj.seq_id))
                    {
                        if (BroadCastList == null || BroadCastList.Count <= 0)
                        {
                            OnCommShowNoticeMessage("", "", GobalData.allcatalog.GetString("The current network without any control card"), 0, null);
                            return;
                        }

                        // The automatic path needs exactly one child under the first root, exactly
                        // one child below it, and exactly one card in the broadcast list. For
                        // example, one screen with one card uses that card directly. One screen
                        // with two cards, or two screens, sets bFormatSendError instead.
                        if (GobalData.ScreenNodes[0].Children.Count == 1 && GobalData.ScreenNodes[0].Children[0].Children.Count == 1)
                        {
                            if (BroadCastList.Count == 1)
                            {
                                foreach (var broadCastObj in BroadCastList)
                                {
                                    // CmdScreenNode builds a ScreenNode from the card's broadcast
                                    // value. Its device_type must equal the configured screen's,
                                    // otherwise a model-mismatch notice ends the send.
                                    newScreenNodeObj = LedshowYQ.Utils.UtiltsHelper.CmdScreenNode(broadCastObj.Value);
                                    if (ScreenNode.Obj.device_type != newScreenNodeObj.Obj.device_type)
                                    {
                                        OnCommShowNoticeMessage("", "", GobalData.allcatalog.GetString("Controller model mismatch!"), 0, null);
                                        return;
                                    }
                                }
                                screenSendInfo.ScreenInfo = newScreenNodeObj;
                            }
                            else
                            {
                                bFormatSendError = true;
                            }
                        }
                        else
                        {
                            bFormatSendError = true;
                        }

                        if (bFormatSendError)
                        {
                            // The binding dialog opens only when the match list is non-null and
                            // non-empty. Otherwise execution continues to program validation with
                            // the screen still unbound.
                            if (matchedScreeNodes != null)
                            {
                                if (matchedScreeNodes.Count > 0)
                                {
                                    OnCommShowNoticeMessage("", "", GobalData.allcatalog.GetString("Screen is not relational"), 0, null);
                                    //针对1，1和2，2的情况，如果有绑定关系，可通过得到的物理屏进行绑定。对于2，2以上的情况，物理屏的寻址方式未知，不绑定方式先按1，1来处理
                                    BindingForm bindingForm = new BindingForm();
                                    // The dialog title gets the parent name and screen name
                                    // appended. Any result other than OK clears the status label
                                    // and cancels the send.
                                    bindingForm.Text += "   (" + newScreenNodeObj.Parent.Name + " / " + newScreenNodeObj.Obj.name + ")";
                                    bindingForm.Icon = this.Icon;
                                    bindingForm.Config(ref screenNodes, matchedScreeNodes, newScreenNodeObj, true);
                                    bindingForm.TopMost = true;
                                    if (bindingForm.ShowDialog() != DialogResult.OK)
                                    {
                                        statusInfoLabel.Text = "";
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }

                // CheckProgramsValid examines the selected tree node. Each of the four rejected
                // statuses shows its own message and returns, and every other status goes on to
                // the connection stage.
                GobalData.ProgramsStatus _resultPrograms = CheckProgramsValid(LeftView.treePanelView.programTreeView.SelectedNode, false);
                if (_resultPrograms == GobalData.ProgramsStatus.Programs_InValidScreen)
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("Please Select a Screen Node!"));
                    return;
                }
                if (_resultPrograms == GobalData.ProgramsStatus.Programs_NoSelectProgram)
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("There is no selected program under this screen, please send again after selected program!"));
                    return;
                }
                if (_resultPrograms == GobalData.ProgramsStatus.Programs_NoValid)
                {
                    //如果没有播放范围，不发送
                    MessageBox.Show(GobalData.allcatalog.GetString("No zone or there's no playing files in the zone!"));
                    return;
                }
                if (_resultPrograms == GobalData.ProgramsStatus.VideosOverLap)
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("Video don't allow overlap!" ));
                    return;
                }

                string ip = "";
                int port = 0;
                bool bConnect = false;
                int flag = 0;
                // For the second-generation protocol the main IP and port are resolved up front,
                // and later calls to that protocol use them. On failure, a port of -40 selects the
                // message about several controllers on the LAN; any other failure shows the
                // generic TCP message.
                if (newScreenNodeObj.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    bConnect = FormPublicMethod.OnGetMainIPPort(newScreenNodeObj.Obj, out ip, out port, false, false, false);
                    if (!bConnect)
                    {
                        if (port == -40)
                        {
                            MessageBox.Show(GobalData.allcatalog.GetString("Direct link only one screen is allowed in the LAN, and multiple controllers are detected in the current LAN!"));
                            return;
                        }

                        MessageBox.Show(GobalData.allcatalog.GetString("TCP connection control card failed!"));
                        return;
                    }
                }

                //屏已绑定，检查网口信息是否一致
                if (!string.IsNullOrEmpty(newScreenNodeObj.Obj.seq_id))
                {
                    // A bound screen is looked up in the broadcast replies by seq_id. If no reply
                    // is found, the size and model checks below are skipped entirely.
                    object bindingObj = null;
                    BroadCastList.TryGetValue(newScreenNodeObj.Obj.seq_id, out bindingObj);
                    if (bindingObj != null)
                    {
                        string barCode = "";
                        string ipAddr = "";
                        string pID = "";
                        string mainIP = "";
                        int w = 0, h = 0, screentype = 0;
                        string apIP = "";
                        // The two reply formats are decoded differently. BroadCast holds byte
                        // arrays read with Encoding.Default and an IP of four numeric bytes.
                        // BroadCast2 holds UTF-16 fields, each cut at the first NUL and then
                        // stripped of the listed filler strings.
                        if (bindingObj is BroadCast)
                        {
                            BroadCast bcInfo = (BroadCast)bindingObj;
                            barCode = Encoding.Default.GetString(bcInfo.BarcodeID);
                            // The barcode is a fixed-length byte buffer, so trailing NULs and the
                            // literal "&#x0;" entity are removed before it is used.
                            barCode = barCode.Replace("\0", "");
                            barCode = barCode.Replace("&#x0;", "");
                            ipAddr = bcInfo.IP[0] + "." + bcInfo.IP[1] + "." + bcInfo.IP[2] + "." + bcInfo.IP[3];
                            pID = LedshowYQ.Utils.UtiltsHelper.ToHexString(bcInfo.PID);
                            mainIP = Encoding.Default.GetString(bcInfo.NetWorkIP);
                            w = bcInfo.ScreenWidth;
                            h = bcInfo.ScreenHeight;
                            screentype = bcInfo.ControllerType;
                            // A first byte of 0 means the reply carries no AP address, so apIP
                            // stays empty.
                            apIP = bcInfo.ApIPAddress[0] == 0 ? "" : bcInfo.ApIPAddress[0] + "." + bcInfo.ApIPAddress[1] + "." + bcInfo.ApIPAddress[2] + "." + bcInfo.ApIPAddress[3];
                        }
                        else if (bindingObj is BroadCast2)
                        {
                            BroadCast2 bcInfo = (BroadCast2)bindingObj;
                            ipAddr = Encoding.Unicode.GetString(bcInfo.ip);
                            ipAddr = ipAddr.Split('\0')[0];
                            ipAddr = ipAddr.Replace("&#x0;", "");
                            ipAddr = ipAddr.Replace("쳌", "");

                            pID = Encoding.Unicode.GetString(bcInfo.pid);
                            pID = pID.Split('\0')[0].Replace("&#x0;", "").Replace("쳌", "");

                            barCode = Encoding.Unicode.GetString(bcInfo.barcode);
                            barCode = barCode.Split('\0')[0].Replace("&#x0;", "").Replace("쳌", "");
                            // A barcode of 15 characters or fewer is treated as absent; a
                            // 15-character value becomes "", while a 16-character value is kept.
                            if (barCode.Length <= 15)
                            {
                                barCode = "";
                            }

                            mainIP = Encoding.Unicode.GetString(bcInfo.local_ip);
                            mainIP = mainIP.Split('\0')[0];
                            mainIP = mainIP.Split('भ')[0];
                            mainIP = mainIP.Replace("&#x0;", "");
                            mainIP = mainIP.Replace("쳌", "");
                            mainIP = mainIP.TrimStart();
                            mainIP = mainIP.Trim();
                            w = bcInfo.screen_w;
                            h = bcInfo.screen_h;
                            screentype = bcInfo.screen_type;
                            apIP = Encoding.Unicode.GetString(bcInfo.ap_wifi_ip);
                            apIP = apIP.Split('\0')[0];
                            apIP = apIP.Replace("&#x0;", "");
                            apIP = apIP.Replace("쳌", "");
                        }
                        int ledType = 0;
                        UInt16 sendMode = 0;
                        bool bHighLedChip = false;
                        // The high-chip flag needs a barcode longer than 12 characters with a 'Y'
                        // among characters 4 to 8. For example, "ABCD1Y2345678" has 'Y' at index
                        // 5, so the flag is set. The length test also guarantees Substring(4, 5)
                        // stays in range. The flag only adds "-YY" to the model name shown in the
                        // mismatch message.
                        if (!string.IsNullOrEmpty(barCode) && barCode.Length > 12 && barCode.Substring(4, 5).Contains("Y"))
                        {
                            bHighLedChip = true;
                        }
                        string screenDeviceName = LedshowYQ.BrireLix.DeviceListXmlTools.OnGetDeviceNameByDeviceType(screentype);
                        screenDeviceName = bHighLedChip ? screenDeviceName + "-YY" : screenDeviceName;
                        // Size and model checks exclude each other: when width or height differs,
                        // the card is asked for its program size and device_type is not compared.
                        // ledType 0 and 1 apply the same comparison against the returned values,
                        // and any other ledType passes.
                        if (newScreenNodeObj.Obj.w != w || newScreenNodeObj.Obj.h != h)
                        {
                            flag = LeshowSecondCommand.NetCommSecondGeneration.get_screen_send_program_info(Encoding.ASCII.GetBytes(ip), (ushort)port, GobalData.AppSoftConfigInfo.SecondLoginUser, GobalData.AppSoftConfigInfo.SecondLoginPwd,
                            ref w, ref h, ref ledType, ref sendMode);
                            if (ledType == 1)
                            {
                                if (newScreenNodeObj.Obj.w != w || newScreenNodeObj.Obj.h != h)
                                {
                                    MessageBox.Show(string.Format(GobalData.allcatalog.GetString("The screen parameter is not consistent, the current controller width:{0}, high:{1}, Please set the screen parameters!!!"), "" + w.ToString(), "" + h.ToString()));
                                    statusInfoLabel.Text = string.Format(GobalData.allcatalog.GetString("The screen parameter is not consistent, the current controller width:{0}, high:{1}, Please set the screen parameters!!!"), "" + w.ToString(), "" + h.ToString());

                                    return;
                                }
                            }
                            else if (ledType == 0)
                            {
                                if (newScreenNodeObj.Obj.w != w || newScreenNodeObj.Obj.h != h)
                                {
                                    MessageBox.Show(string.Format(GobalData.allcatalog.GetString("The screen parameter is not consistent, the current controller width:{0}, high:{1}, Please set the screen parameters!!!"), "" + w.ToString(), "" + h.ToString()));
                                    statusInfoLabel.Text = string.Format(GobalData.allcatalog.GetString("The screen parameter is not consistent, the current controller width:{0}, high:{1}, Please set the screen parameters!!!"), "" + w.ToString(), "" + h.ToString());

                                    return;
                                }

                            }
                        }
                        else if (newScreenNodeObj.Obj.device_type != screentype)
                        {
                            MessageBox.Show(string.Format(GobalData.allcatalog.GetString("The controller model is not consistent, the current controller model:{0}, Please choose the right model!!!"), "" + screenDeviceName));
                            statusInfoLabel.Text = string.Format(GobalData.allcatalog.GetString("The controller model is not consistent, the current controller model:{0}, Please choose the right model!!!"), "" + screenDeviceName);
                            return;
                        }
                    }
                }

                // From here the send targets the local screen node with the PlayProgram thread
                // type, whichever binding path was taken above.
                screenSendInfo.ScreenInfo = newScreenNodeObj;
                screenSendInfo.ThreadType = LedCommThreadType.PlayProgram;
                ///////////////////////////检查存储盘名称
                LedNetPropertyInfo propertyInfo = new LedNetPropertyInfo();
                // Starts as an empty array rather than null, so the disk-count test below reads 0
                // when the current-disk branch does not fill it.
                string[] ssPossibleStorage = new string[] { };
                int max = 0;
                string maxDisk = "";

                uint hWork = 0;
                string errInfo = "";

                LedshowCommand.return_type returnInfo = new LedshowCommand.return_type();

                // The current-disk branch, taken when noWarnning is true and doubleClick is false,
                // asks the card only for its active work disk. The other branch calls
                // OnGetLedCardStorage, which returns the active disk, the list of possible disks
                // and the work handle in one call.
                if (FormPublicMethod.OnConvertStringToBool(newScreenNodeObj.Obj.noWarnning) == true && doubleClick == false)
                {
                    string whichDisk = "";
                    if (newScreenNodeObj.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                    {
                        // The card writes the disk name into a 32-byte buffer, decoded as UTF-16
                        // and cut at the first NUL, which leaves at most 16 characters.
                        byte[] byteWhichDisk = new byte[32];
                        flag = LeshowSecondCommand.NetCommSecondGeneration.get_screen_cur_disk(Encoding.ASCII.GetBytes(ip), (ushort)port, GobalData.AppSoftConfigInfo.SecondLoginUser, GobalData.AppSoftConfigInfo.SecondLoginPwd,
                            byteWhichDisk);
                        if (flag != 0)
                        {
                            MessageBox.Show(GobalData.allcatalog.GetString("TCP connection control card failed!"));
                            return;
                        }
                        propertyInfo.propertyVal = Encoding.Unicode.GetString(byteWhichDisk).Split('\0')[0];
                    }
                    else
                    {
                        // First-generation login fills hWork. On failure the handle is logged out
                        // before the message so the card-side session is closed.
                        bConnect = GobalData.cmdUtils.OnTCPAndLogin(ref screenSendInfo, ref hWork, ref returnInfo, true, ref whichDisk, false);
                        if (bConnect == false)
                        {
                            GobalData.cmdUtils.OnTCPLogout(screenSendInfo, hWork, ref returnInfo, true);
                            MessageBox.Show(GobalData.allcatalog.GetString("TCP connection control card failed!"));

                            return;
                        }

                        bConnect = GobalData.cmdUtils.OnConfQueryProperty(hWork, GobalData.DEFULT_TIMEOUT_SEC, ref returnInfo, "work_path_at", out propertyInfo, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);
                    }
                }
                else
                {
                    // A failed call and an empty disk list both log out and report a connection
                    // failure, because no disk could be chosen.
                    bConnect = setupUtils.OnGetLedCardStorage(screenSendInfo, "work_path_at", out propertyInfo, out ssPossibleStorage, out errInfo, out hWork);
                    if (bConnect == false)
                    {
                        GobalData.cmdUtils.OnTCPLogout(screenSendInfo, hWork, ref returnInfo, true);
                        MessageBox.Show(GobalData.allcatalog.GetString("TCP connection control card failed!"));
                        return;
                    }

                    if (ssPossibleStorage == null || ssPossibleStorage.Length <= 0)
                    {
                        GobalData.cmdUtils.OnTCPLogout(screenSendInfo, hWork, ref returnInfo, true);
                        MessageBox.Show(GobalData.allcatalog.GetString("TCP connection control card failed!"));
                        return;
                    }
                }

                ///////////////////////////////////选择盘符
                bool bFoundSel = false;
                // The card's active disk is the default choice. It is replaced only when more than
                // one disk is offered and the user picks one in the dialog.
                string curSelDisk = propertyInfo.propertyVal;

                IList<LedshowYQ.CommView.ChartModel> curMemoryInfo = new List<LedshowYQ.CommView.ChartModel>();
                if (ssPossibleStorage.Length > 1)
                {
                    if (newScreenNodeObj.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                    {
                        foreach (string curStorageDisk in ssPossibleStorage)
                        {
                            string totalDiskName = curStorageDisk;
                            LedshowYQ.CommView.ChartModel curDiskModel = new LedshowYQ.CommView.ChartModel();
                            curDiskModel.Name = totalDiskName;
                            long totalSize = 0;
                            long freeSize = 0;
                            long usedSize = 0;
                            // bFoundSel records whether the disk name saved on the screen,
                            // propertyName, is among the disks the card offers.
                            if (totalDiskName == newScreenNodeObj.Obj.propertyName)
                            {
                                bFoundSel = true;
                            }
                            // Second-generation disk sizes come back as longs and are stored
                            // directly. The first-generation loop casts its sizes to int before
                            // storing them.
                            flag = LeshowSecondCommand.NetCommSecondGeneration.get_screen_disk_info(Encoding.ASCII.GetBytes(ip), (ushort)port, GobalData.AppSoftConfigInfo.SecondLoginUser, GobalData.AppSoftConfigInfo.SecondLoginPwd, totalDiskName,
                                ref totalSize, ref freeSize, ref usedSize);

                            curDiskModel.TotalSize = totalSize;
                            curDiskModel.FreeSize = freeSize;
                            curDiskModel.UseSize = usedSize;
                            curMemoryInfo.Add(curDiskModel);
                        }
                    }
                    else
                    {
                        foreach (string curStorageDisk in ssPossibleStorage)
                        {
                            string totalDiskName = curStorageDisk;
                            LedNetDiskInfo nDiskInfo = new LedNetDiskInfo();
                            bConnect = GobalData.cmdUtils.OnRMQueryDiskInfo(hWork, totalDiskName,
                            GobalData.DEFULT_TIMEOUT_SEC, ref returnInfo, out nDiskInfo, GobalData.NACKResendCount, GobalData.NACKResendWaitTime);

                            if (totalDiskName == newScreenNodeObj.Obj.propertyName)
                            {
                                bFoundSel = true;
                            }

                            LedshowYQ.CommView.ChartModel fff = new LedshowYQ.CommView.ChartModel();
                            fff.Name = totalDiskName;
                            fff.TotalSize = (int)nDiskInfo.TotalSize;
                            fff.FreeSize = (int)nDiskInfo.FreeSize;
                            fff.UseSize = (int)nDiskInfo.UsedSize;
                            curMemoryInfo.Add(fff);
                        }
                    }

                    // The preselected disk is the saved name when it is set and offered. Otherwise
                    // it is the disk with the largest TotalSize; for example, A at 8000 and B at
                    // 32000 preselects B. Because the comparison is strict, a tie keeps the
                    // earlier disk, and if every total is 0 the name stays "".
                    if (string.IsNullOrEmpty(newScreenNodeObj.Obj.propertyName) || bFoundSel == false)
                    {
                        foreach (LedshowYQ.CommView.ChartModel curChartModel in curMemoryInfo)
                        {
                            if (max < curChartModel.TotalSize)
                            {
                                max = (int)curChartModel.TotalSize;
                                maxDisk = curChartModel.Name;
                            }
                        }
                    }
                    else
                    {
                        maxDisk = newScreenNodeObj.Obj.propertyName;
                    }

                    // The dialog receives the disk list, size charts, preselected name and
                    // noWarnning flag. Cancelling shows a message and returns before any timer or
                    // button is changed.
                    PlayDiskForm playDiskForm = new PlayDiskForm(ssPossibleStorage, newScreenNodeObj.Obj.potocol_version);
                    playDiskForm.ChartModels = curMemoryInfo;
                    playDiskForm.Icon = this.Icon;
                    playDiskForm.TopMost = true;
                    playDiskForm.DiskName = maxDisk;
                    playDiskForm.NoWarnning = FormPublicMethod.OnConvertStringToBool(newScreenNodeObj.Obj.noWarnning);
                    if (playDiskForm.ShowDialog() != DialogResult.OK)
                    {
                        MessageBox.Show(GobalData.allcatalog.GetString("User cancel operation"));
                        return;
                    }
                    // The chosen disk replaces the property value with type 0, and the dialog's
                    // noWarnning choice is written back onto the screen object.
                    curSelDisk = playDiskForm.DiskName;
                    propertyInfo.propertyType = 0;
                    propertyInfo.propertyVal = curSelDisk;
                    //桌面直接进入磁盘选择对话框，需保存一下功能参数
                    newScreenNodeObj.Obj.noWarnning = FormPublicMethod.OnConvertBoolToString(playDiskForm.NoWarnning, true);
                }
                // The chosen disk is stored both on the send info and in the global SDCard_Root.
                screenSendInfo.ScreenInfo.Obj.propertyName = curSelDisk;
                GobalData.AppSoftConfigInfo.SDCard_Root = curSelDisk;

                //发送决定后再禁用计时器，发送取消后恢复
                BroadTimer.Enabled = false;
                BroadTimerSecondRecv.Enabled = false;
                if (PCNetworkTimer != null)
                {
                    PCNetworkTimer.Enabled = false;
                }
                // Send and edit buttons are disabled for the screen's protocol version. The catch
                // block enables them again only when ScreenInfo has been set.
                OnResetButtonEnable(false, screenSendInfo.ScreenInfo.Obj.potocol_version, true);
                OnResetEditProgramButtonEnable(false, screenSendInfo.ScreenInfo.Obj.potocol_version);
                if (GobalData.MainForm.LeftView.treePanelView.OldSelectedVideoPropView != null)
                {
                    VideoView1 vv = GobalData.MainForm.LeftView.treePanelView.OldSelectedVideoPropView;
                    if (vv.queryProgressTimer != null)
                    {
                        vv.queryProgressTimer.Stop();
                        vv.queryProgressTimer.Tick -= new EventHandler(vv.OnQueryRate);
                    }
                }
                // The worker reads its arguments by position: [0] thread type, [1] send info, [2]
                // property info, [3] the work handle from login or storage query.
                object[] passdataObjs = new object[4];
                passdataObjs[0] = screenSendInfo.ThreadType;
                passdataObjs[1] = screenSendInfo;
                passdataObjs[2] = propertyInfo;
                passdataObjs[3] = hWork;

                if (bgWorker.IsBusy)
                    return;

                bgWorker.RunWorkerAsync(passdataObjs);
            }
            catch (Exception opperEx)
            {
                // The catch block logs under the OnSendProgram tag, switches the timers back on,
                // and re-enables the buttons only if a screen was already attached to the send
                // info.
                logger.ErrorFormat("OnSendProgram >> ERROR>{0:s}", opperEx.Message);
                BroadTimer.Enabled = true;
                BroadTimerSecondRecv.Enabled = true;
                if (PCNetworkTimer != null)
                {
                    PCNetworkTimer.Enabled = true;
                }
                if (screenSendInfo.ScreenInfo != null)
                {
                    OnResetButtonEnable(true, screenSendInfo.ScreenInfo.Obj.potocol_version, false);
                    OnResetEditProgramButtonEnable(true, screenSendInfo.ScreenInfo.Obj.potocol_version);
                }
            }
        }
    }
}
