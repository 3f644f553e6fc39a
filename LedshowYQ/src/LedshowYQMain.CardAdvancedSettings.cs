/*
 * Implements the main window's handlers for screen and card settings: the PC network card dialog,
 * keyboard shortcuts, refreshing the screen preview on resize, the options dialog, adding a
 * screen, reboot and network restart, screen capture, and a set of per-screen dialogs (language,
 * card password, Jtc, proxy, serial, IO, TLS, audio). Most per-screen handlers share one sequence.
 * They map the program tree selection to its screen node with GobalData.GetScreenNode. They refuse
 * when network_mode is 3 and g_bVANSvrStatus is false. They clear GobalData.communicationPwd and
 * then fill it from RememberCommunicationPwds or require a password dialog. Only then do they open
 * a modal form configured with that screen. PCNetworkTimer, BroadTimer and BroadTimerSecondRecv
 * are paused around the add-screen and change-password dialogs and re-enabled afterwards,
 * including on the exception path.
 */
using GNU.Gettext;
using Alrerel.Xml;
using LedshowCommand;
using LedshowYQ.GlobalView;
using LedshowYQ.Model;
using LedshowYQ.PopView;
using LedshowYQ.Utils;
using log4net;
using log4net.Config;
using System;
using System.Collections.Concurrent;
using System.Data;
using System.Drawing;
using System.Net.NetworkInformation;
using System.Text;
using System.Timers;
using System.Web;
using System.Windows.Forms;
using System.Xml;
using LeshowSecondCommand;
using System.Management;
using Newtonsoft.Json;
using System.Security.Cryptography;

namespace LedshowYQ
{
    public partial class LedshowYQMain : System.Windows.Forms.Form, IMessageFilter
    {
        /// <summary>
        /// Creates the network adapter form once, keeps it on GobalData.MainForm, and reuses that
        /// same instance on later clicks. Any exception is caught and dropped without logging.
        /// </summary>
        private void OnPCNetworkClick(object sender, EventArgs e)
        {
            try
            {
                if (GobalData.MainForm.PCNetworkForm == null)
                {
                    GobalData.MainForm.PCNetworkForm = new PCNetWorkAdapterForm();
                }

                // Icon, localized title and Config are applied on every click, whether the form
                // was just created or reused, and always before ShowDialog.
                GobalData.MainForm.PCNetworkForm.Icon = GobalData.MainForm.Icon;
                // string.Concat with a single argument simply returns the translated title.
                GobalData.MainForm.PCNetworkForm.Text = string.Concat(GobalData.allcatalog.GetString("Computer network card details"));
                GobalData.MainForm.PCNetworkForm.Config();
                GobalData.MainForm.PCNetworkForm.ShowDialog();
            }
            catch(Exception ex)
            { 

            }
        }



        /// <summary>
        /// Handles only Ctrl+F (search the program tree) and Ctrl+S (save programs); every other
        /// key passes through untouched. e.Control checks only the Control flag, so Ctrl+Shift+F
        /// and Ctrl+Shift+S also match.
        /// </summary>
        private void OnFormKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Control && e.KeyCode == Keys.F)
                {
                    //查找
                    SearchForm frmSearch = new SearchForm();
                    // A new SearchForm is built for each press and bound to the program tree view
                    // before being shown modally.
                    frmSearch.Config(GobalData.MainForm.LeftView.treePanelView.programTreeView);
                    frmSearch.ShowDialog();
                }
                else if (e.Control && e.KeyCode == Keys.S)
                {
                    //保存
                    GobalData.MainForm.OnSavePorgramXml(sender, e);
                }
            }
            catch(Exception ex)
            {

            }
        }

        /// <summary>
        /// Redraws the screen preview through TopView.OnIsShowScreen whenever the window becomes
        /// maximized or normal. Exceptions are caught and dropped.
        /// </summary>
        private void OnSizeChanged(object sender, EventArgs e)
        {
            try
            {
                // With no screen selected there is nothing to preview, so the handler returns
                // before any logging.
                if (ScreenNode == null)
                {
                    return;
                }
                // A minimized window only logs and returns; the preview is redrawn once the state
                // changes back to normal or maximized.
                if (this.WindowState == FormWindowState.Minimized)
                {
                    // DateTime.Now is turned into text with the current culture's format when
                    // concatenated with the string.
                    logger.Info(string.Concat(DateTime.Now+" >> OnSizeChanged >> Minimized"));
                    return;
                }

                if (this.WindowState == FormWindowState.Maximized)
                {
                    // The maximized and normal branches make the same call and differ only in the
                    // logged text.
                    this.TopView.OnIsShowScreen(ScreenNode);                   
                    logger.Info(string.Concat(DateTime.Now+" >> OnSizeChanged >> Maximized"));
                }
                else if (this.WindowState == FormWindowState.Normal)
                {
                    this.TopView.OnIsShowScreen(ScreenNode);                  
                    logger.Info(string.Concat(DateTime.Now+" >> OnSizeChanged >> Normal"));
                }
            }
            catch (Exception ex)
            {
                
            }
        }
        /// <summary>
        /// Only logs when the window is minimized; it never redraws, leaving that to OnSizeChanged
        /// and OnEndResize.
        /// </summary>
        private void OnResize(object sender, EventArgs e)
        {
            if (ScreenNode == null)
            {
                return;
            }

            if (this.WindowState == FormWindowState.Minimized)
            {
                logger.Info(string.Concat(DateTime.Now+" >> Minimized"));
                return;
            }
        }


        /// <summary>
        /// Unlike OnSizeChanged, this handler checks neither the window state nor ScreenNode and
        /// has no try/catch. It redraws the preview after every completed resize and passes
        /// ScreenNode as it is.
        /// </summary>
        private void OnEndResize(object sender, EventArgs e)
        {
            logger.Info(string.Concat(DateTime.Now + " >> OnEndResize"));

            this.TopView.OnIsShowScreen(ScreenNode);
            logger.Info(string.Concat(DateTime.Now + " >> OnEndResize  OnIsShowScreen"));
        }

        /// <summary>
        /// Opens the options dialog for the current screen. Only when the dialog returns OK is the
        /// force-transcoding menu check synced and the configuration saved; on Cancel nothing is
        /// written.
        /// </summary>
        private void OnOptionsToolStripMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                //系统设置
                OptionsForm f = new OptionsForm();
                f.Owner = this;
                f.Icon = Icon;
                // Passes the currently selected screen to the dialog through its sn field.
                f.sn = ScreenNode;
                if (f.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // The menu check is copied from
                    // GobalData.AppSoftConfigInfo.ForceVideoTranscoding, so it shows whatever
                    // value that global holds once the dialog closes.
                    forceVideoTranscodingToolStripMenuItem.Checked = GobalData.AppSoftConfigInfo.ForceVideoTranscoding;
                    OnSaveConfigSettingsXmlDoc();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnOptionsToolStripMenuItemClick >> ERROR>{0:s}", ex.Message);
            }
        }

        private void OnBmobManageClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Toolbar entry point. Null arguments mean no preselected tree item, tree view or group,
        /// and the handle is IntPtr.Zero; isFirstAdd and isSetScreenConfig keep their defaults of
        /// false.
        /// </summary>
        internal void OnAddScreenBtn(object sender, EventArgs e)
        {
            OnAddScreen(null, null, null, IntPtr.Zero);
        }
        //添加屏体
        internal void OnAddScreen(LedshowYQ.Model.AbstractTreeNode selectATN, System.Windows.Forms.TreeView selectTreeView, GroupNode selectGN, IntPtr configHandle, bool isFirstAdd = false, bool isSetScreenConfig = false)
        {
            // Runs the add-screen dialog. Before it, the method pauses PC network polling, picks a
            // default IP, stops video progress polling and, unless isSetScreenConfig is set, calls
            // PlayObj. On OK it reloads the startup XML, restores the selected screen, selects its
            // tree node and may redraw the preview. On either result it then disposes the dialog's
            // images, re-enables the timers and resets the buttons.
            try
            {
                // Cleared here and tested again after the reload: the preview is redrawn at the
                // end only if ShowScreen is still false, meaning nothing in between set it.
                GobalData.ShowScreen = false;

                // Paused for the life of the dialog and re-enabled after it closes, or in the
                // catch block.
                if (this.PCNetworkTimer != null)
                {
                    this.PCNetworkTimer.Enabled = false;
                }

                // When no IP has been chosen yet, the first local address becomes the default. If
                // LocalIP is null or empty, UseIP keeps its empty value.
                if (string.IsNullOrEmpty(GobalData.UseIP))
                {
                    if (GobalData.LocalIP != null && GobalData.LocalIP.Count > 0)
                    {
                        GobalData.UseIP = GobalData.LocalIP[0];
                    }
                }

                AddScreenForm addScr = new AddScreenForm(isFirstAdd);
                addScr.Icon = this.Icon;
                addScr.Text = this.plusAScreenToolStripBtn.Text;
                addScr.SelectedGroupNodeTreeItem = selectATN;
                addScr.SelectGroupNode = selectGN;

                // Stops the previously selected video view's progress timer and unhooks
                // OnQueryRate so it does not tick while the dialog is open. Nothing in this method
                // restarts it.
                if (GobalData.MainForm.LeftView.treePanelView.OldSelectedVideoPropView != null)
                {
                    VideoView1 videoView1 = GobalData.MainForm.LeftView.treePanelView.OldSelectedVideoPropView;
                    if (videoView1.queryProgressTimer != null)
                    {
                        videoView1.queryProgressTimer.Stop();
                        videoView1.queryProgressTimer.Tick -= new System.EventHandler(videoView1.OnQueryRate);
                    }
                }

                // When isSetScreenConfig is true, the PlayObj call on GobalData.ScreenHandle is
                // skipped.
                if (isSetScreenConfig == false)
                {
                    Alrerel.DynamicallyPre.LedScreen.PlayObj(GobalData.ScreenHandle, 0, "", "");
                }

                // setIPForm refers to the open dialog only until the dialog closes; the normal
                // path sets it back to null further down.
                this.setIPForm = addScr;
                // Falls back to the main program tree view when the caller passes no tree view.
                addScr.Config(selectTreeView ?? LeftView.treePanelView.programTreeView, configHandle, this.BroadCastList,false);
                if (addScr.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Keeps the screen selected before the reload. If the reload leaves ScreenNode
                    // pointing elsewhere, it is set back; for example, old = A and reload sets B
                    // gives ScreenNode = A again.
                    LedshowYQ.Model.ScreenNode old = ScreenNode;
                    LeftView.treePanelView.programTreeView.Nodes.Clear();

                    //加载节目列表
                    LoadAreaFinish = false;
                    // LoadAreaFinish is false while the startup XML loads and set true afterwards.
                    // If LoadXml throws, the flag stays false and control goes to the catch block.
                    GobalData.LoadXml(GobalData.StartUpXmlPath, false, true, false, "");
                    LoadAreaFinish = true;
                    // With no screen selected before, the first screen of the tree is used: first
                    // root, its first child, then that child's first child. If any level is empty
                    // the indexing throws and the catch block runs.
                    if (ScreenNode == null)
                    {
                        ScreenNode = (ScreenNode)GobalData.ScreenNodes[0].Children[0].Children[0];
                    }
                    else
                    {
                        if (old != ScreenNode)
                        {
                            ScreenNode = old;
                        }
                    }
                    // The tree node is found through the screen's unique_identifier and then
                    // selected, which moves the program tree to the chosen screen.
                    TreeNode tn = GobalData.MainForm.LeftView.treePanelView.OnGetTreeNodeByCsguid(ScreenNode.Obj.unique_identifier, "");

                    LeftView.treePanelView.programTreeView.SelectedNode = tn;

                    // Skipped when something during the reload already set ShowScreen to true.
                    if (GobalData.ShowScreen == false)
                    {
                        this.TopView.OnIsShowScreen(ScreenNode);
                    }
                    this.OnCheckScreenNetworkMode();
                }



                // The dialog's status images are disposed after both OK and Cancel, once the
                // dialog has closed.
                addScr.onlineImg.Dispose();
                addScr.offlineImg.Dispose();
                addScr.bindingImg.Dispose();

                // BroadTimer and BroadTimerSecondRecv are enabled here even though this method
                // never disabled them, so they end up running whatever their state was before.
                if (this.BroadTimer != null)
                {
                    this.BroadTimer.Enabled = true;
                }

                if (this.BroadTimerSecondRecv != null)
                {
                    this.BroadTimerSecondRecv.Enabled = true;
                }

                if (this.PCNetworkTimer != null)
                {
                    this.PCNetworkTimer.Enabled = true;
                }

                this.setIPForm = null;

                // The buttons are reset from the selected screen's protocol version only when a
                // screen is selected.
                if (ScreenNode != null)
                {
                    // The buttons are set from the protocol version of the screen that is selected
                    // once the dialog closes.
                    OnResetButtonEnable(true, ScreenNode.Obj.potocol_version, false);
                }

            }
            catch (System.Exception ex)
            {
                // The error path restores button state and timers before logging, so a failure in
                // the dialog or the reload does not leave polling stopped.
                if (ScreenNode != null)
                {
                    OnResetButtonEnable(true, ScreenNode.Obj.potocol_version, false);
                }
                this.BroadTimer.Enabled = true;
                this.BroadTimerSecondRecv.Enabled = true;
                if (this.PCNetworkTimer != null)
                {
                    this.PCNetworkTimer.Enabled = true;
                }

                logger.ErrorFormat("OnPlusScreen >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 重启卡
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnReboot(object sender, EventArgs e)
        {
            // Wraps the current ScreenNode in a ScreenSendInfo and hands it to
            // setupUtils.OnReboot; failures are only logged.
            try
            {
                BrireLix.ScreenSendInfo screenSendInfor = new BrireLix.ScreenSendInfo();
                screenSendInfor.ScreenInfo = ScreenNode;
                this.setupUtils.OnReboot(screenSendInfor);
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("OnReboot >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// 重启网络
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRestartNetwork(object sender, EventArgs e)
        {
            try
            {
                // ScreenSendInfo is used here only as a holder; the restart call reads barcode and
                // seq_id from the screen it wraps.
                BrireLix.ScreenSendInfo screenSendInfor = new BrireLix.ScreenSendInfo();
                screenSendInfor.ScreenInfo = ScreenNode;

                // Both values are passed by ref for restart_app_udp to fill and are not read
                // afterwards.
                int permission_num = 0;
                int recv_len = 0;

                // With no screen selected, reading Obj throws a NullReferenceException, which is
                // caught and logged below.
                NetCommSecondGeneration.restart_app_udp(screenSendInfor.ScreenInfo.Obj.barcode, screenSendInfor.ScreenInfo.Obj.seq_id, ref permission_num, ref recv_len);

            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("OnRestartNetwork >> ERROR>{0:s}", ex.Message);
            }
        }

        private void OnSetIsSaveSendProgram(object sender, EventArgs e)
        {
            try
            {
                // Copies the menu item's Checked state, as it is when the event fires, into the
                // global flag GobalData.IsSaveSendProgram.
                GobalData.IsSaveSendProgram = isSendSaveToolStripMenuItem.Checked;                

            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("OnSetIsSaveSendProgram >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 截屏
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCaptureToolStripMenuItemClick(object sender, EventArgs e)
        {
            // Opens the capture dialog for the current ScreenNode field, not the tree selection. A
            // password is required only for screens whose van_user is "pwd" and whose device_type
            // is between 8280 and 42768 inclusive; other screens go straight to capture with an
            // empty communication password.
            try
            {
                // Cleared before every command so a password set for a different screen is never
                // carried over.
                GobalData.communicationPwd = "";
                if(ScreenNode.Obj.van_user.Equals("pwd")&&ScreenNode.Obj.device_type>=8280 && ScreenNode.Obj.device_type<=42768)
                {
                    string pwd = "";
                    // Remembered passwords are keyed by seq_id, so a screen whose password was
                    // remembered earlier skips the prompt.
                    if(GobalData.RememberCommunicationPwds.TryGetValue(ScreenNode.Obj.seq_id,out pwd))
                    {
                        GobalData.communicationPwd = pwd;
                    }
                    else
                    {
                        PasswordCommunicationForm passwordCommunicationFrom = new PasswordCommunicationForm();
                        passwordCommunicationFrom.Icon = Icon;
                        passwordCommunicationFrom.Config(ScreenNode.Obj.seq_id, true);
                        passwordCommunicationFrom.ShowDialog();

                        // When the password dialog closes without m_bModalClose set, the capture
                        // is abandoned before any form is created.
                        if (!passwordCommunicationFrom.m_bModalClose)
                        {
                            return;
                        }
                    }

                }



                CaptureForm captureNFrm = new CaptureForm();
                captureNFrm.Icon = Icon;
                captureNFrm.Text = captureToolStripMenuItem.Text;

                // Same video-timer shutdown as in OnAddScreen; the capture dialog opens with the
                // progress polling stopped.
                if (GobalData.MainForm.LeftView.treePanelView.OldSelectedVideoPropView != null)
                {
                    VideoView1 videoView1 = GobalData.MainForm.LeftView.treePanelView.OldSelectedVideoPropView;
                    if (videoView1.queryProgressTimer != null)
                    {
                        videoView1.queryProgressTimer.Stop();
                        videoView1.queryProgressTimer.Tick -= new System.EventHandler(videoView1.OnQueryRate);
                    }
                }
                captureNFrm.Config(ScreenNode);

                // The dialog result does not matter: the OK branch is empty and the code below
                // runs either way.
                if (captureNFrm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                { }

                // The capture timer is switched off after the dialog closes so it does not keep
                // firing.
                captureNFrm.CaptureTimer.Enabled = false;
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("OnCaptureToolStripMenuItemClick >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Opens the on-screen language dialog for the screen that owns the selected tree node. The
        /// password check here handles only the "pwd" device range; screens outside it get no
        /// password prompt at all.
        /// </summary>
        private void OnSetCardLanguage(object sender, EventArgs e)
        {
            try
            {
                //设置屏显语言

                TreeNode tn = LeftView.treePanelView.programTreeView.SelectedNode;
                // GetScreenNode maps the selected node to its screen node. A null result, for
                // example when nothing is selected or the node is not under a screen, makes the
                // handler return silently.
                TreeNode scnTn = GobalData.GetScreenNode(tn);
                if (scnTn == null)
                {
                    return;
                }

                //当前选择屏体
                LedshowYQ.Model.ScreenNode selectedL = (ScreenNode)scnTn.Tag;
                Alrerel.Xml.ScreenType sc = selectedL.Obj;

                // Screens with network_mode 3 require GobalData.g_bVANSvrStatus to be true;
                // otherwise a localized login prompt is shown and nothing is opened.
                if(sc.network_mode == 3)
                {
                    if(GobalData.g_bVANSvrStatus == false)
                    {
                        MessageBox.Show(GobalData.allcatalog.GetString("Please login RENRIRA cloud!"));
                        return;
                    }
                }

                GobalData.communicationPwd = "";
                // A remembered password for this seq_id is reused without asking; otherwise the
                // dialog must close with m_bModalClose set, or the handler returns.
                if (selectedL.Obj.van_user.Equals("pwd") && selectedL.Obj.device_type >= 8280 && selectedL.Obj.device_type <= 42768)
                {
                    string pwd = "";
                    if (GobalData.RememberCommunicationPwds.TryGetValue(selectedL.Obj.seq_id, out pwd))
                    {
                        GobalData.communicationPwd = pwd;
                    }
                    else
                    {
                        PasswordCommunicationForm passwordCommunicationFrom = new PasswordCommunicationForm();
                        passwordCommunicationFrom.Icon = Icon;
                        passwordCommunicationFrom.Config(selectedL.Obj.seq_id, true);
                        passwordCommunicationFrom.ShowDialog();

                        if (!passwordCommunicationFrom.m_bModalClose)
                        {
                            return;
                        }
                    }
                }

                LedshowYQ.CommView.LanguageForm areaLngF = new LedshowYQ.CommView.LanguageForm(selectedL);
                // The title gets a suffix of group and screen name, for example "Language
                // (Group1 / Screen1)".
                areaLngF.Text = areaLngF.Text + "   (" + selectedL.Parent.Name + " / " + selectedL.Obj.name + ")";
                areaLngF.Icon = Icon;
                areaLngF.Config();
                areaLngF.ShowDialog();
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("OnSetCardLanguage >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Changes the card password. Only a screen with device_type exactly 9816 goes through the
        /// communication-password check. Every other screen must pass PasswordForm with a close
        /// result of 0 or 1. Broadcast and network polling are paused only while ChangePasswordForm
        /// is open.
        /// </summary>
        private void OnChangeCardPassword(object sender, EventArgs e)
        {
            try
            {
                //设置卡密码
                GobalData.communicationPwd = "";
                TreeNode tn = LeftView.treePanelView.programTreeView.SelectedNode;
                TreeNode scnTn = GobalData.GetScreenNode(tn);
                if (scnTn == null)
                {
                    return;
                }

                //当前选择屏体
                LedshowYQ.Model.ScreenNode selectedL = (ScreenNode)scnTn.Tag;
                Alrerel.Xml.ScreenType sc = selectedL.Obj;

                if (sc.network_mode == 3)
                {
                    if (GobalData.g_bVANSvrStatus == false)
                    {
                        MessageBox.Show(GobalData.allcatalog.GetString("Please login RENRIRA cloud!"));
                        return;
                    }
                }
                // An exact match on 9816, unlike the range check used by the other handlers in
                // this class.
                if (selectedL.Obj.device_type == 9816)
                {
                    string pwd = "";                    
                    if (GobalData.RememberCommunicationPwds.TryGetValue(selectedL.Obj.seq_id, out pwd))
                    {
                        GobalData.communicationPwd = pwd;
                    }
                    else
                    {
                        PasswordCommunicationForm passwordCommunicationFrom = new PasswordCommunicationForm();
                        passwordCommunicationFrom.Icon = Icon;
                        passwordCommunicationFrom.Config(selectedL.Obj.seq_id, true);
                        passwordCommunicationFrom.ShowDialog();

                        if (!passwordCommunicationFrom.m_bModalClose)
                        {
                            return;
                        }
                    }
                }
                else
                { 
                    PasswordForm passwordFrom = new PasswordForm();
                    passwordFrom.Icon = Icon;
                    passwordFrom.Config("");
                    passwordFrom.ShowDialog();
                    if (!passwordFrom.m_bModalClose)
                    {
                        return;
                    }
                    else
                    {
                        // The empty branch means "continue"; any other close result, such as 2,
                        // ends the handler.
                        if (passwordFrom.m_nCloseResult == 0 || passwordFrom.m_nCloseResult == 1)
                        {
                        }
                        else
                        {
                            return;
                        }
                    }
                }


                // The timers are paused only after both password checks, so the password prompts
                // themselves run with polling still active.
                if (this.PCNetworkTimer != null)
                {
                    this.PCNetworkTimer.Enabled = false;
                }

                if (this.BroadTimer != null)
                {
                    this.BroadTimer.Enabled = false;
                }

                if (this.BroadTimerSecondRecv != null)
                {
                    this.BroadTimerSecondRecv.Enabled = false;
                }


                // ChangePasswordForm receives the whole screen node through Config before being
                // shown modally.
                LedshowYQ.UserView.ChangePasswordForm passwordF = new LedshowYQ.UserView.ChangePasswordForm();
                passwordF.Text = passwordF.Text + "   (" + selectedL.Parent.Name + " / " + selectedL.Obj.name + ")";
                passwordF.Icon = Icon;
                passwordF.Config(selectedL);                
                passwordF.ShowDialog();

                // Re-enabled after the dialog closes; the catch block repeats this so an exception
                // cannot leave the timers off.
                if (this.PCNetworkTimer != null)
                {
                    this.PCNetworkTimer.Enabled = true;
                }

                if (this.BroadTimer != null)
                {
                    this.BroadTimer.Enabled = true;
                }

                if (this.BroadTimerSecondRecv != null)
                {
                    this.BroadTimerSecondRecv.Enabled = true;
                }
            }
            catch (System.Exception ex)
            {
                // Only timers that exist are restarted; a null timer is skipped.
                if (this.PCNetworkTimer != null)
                {
                    this.PCNetworkTimer.Enabled = true;
                }

                if (this.BroadTimer != null)
                {
                    this.BroadTimer.Enabled = true;
                }
                if (this.BroadTimerSecondRecv != null)
                {
                    this.BroadTimerSecondRecv.Enabled = true;
                }
                logger.ErrorFormat("OnChangeCardPassword >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Opens the Jtc dialog for the selected screen, following the same screen lookup,
        /// network_mode 3 login check and password step as the proxy, serial, IO and TLS handlers.
        /// </summary>
        private void OnSetJtc(object sender, EventArgs e)
        {
            try
            {
                // Reset before the screen lookup, so an early return still leaves no previous
                // password in place.
                GobalData.communicationPwd = "";
                //设置继电器
                TreeNode tn = LeftView.treePanelView.programTreeView.SelectedNode;
                TreeNode scnTn = GobalData.GetScreenNode(tn);
                if (scnTn == null)
                {
                    return;
                }

                //当前选择屏体
                LedshowYQ.Model.ScreenNode selectedL = (ScreenNode)scnTn.Tag;
                Alrerel.Xml.ScreenType sc = selectedL.Obj;

                if (sc.network_mode == 3)
                {
                    if (GobalData.g_bVANSvrStatus == false)
                    {
                        MessageBox.Show(GobalData.allcatalog.GetString("Please login RENRIRA cloud!"));
                        return;
                    }
                }

                // Screens with van_user "pwd" and device_type between 8280 and 42768 use the
                // communication password. All others, including a 9816 screen whose van_user is
                // not "pwd", must pass PasswordForm. If van_user is null, Equals throws and the
                // catch block logs it.
                if (selectedL.Obj.van_user.Equals("pwd") && selectedL.Obj.device_type >= 8280 && selectedL.Obj.device_type <= 42768)
                {
                    string pwd = "";
                    if (GobalData.RememberCommunicationPwds.TryGetValue(selectedL.Obj.seq_id, out pwd))
                    {
                        GobalData.communicationPwd = pwd;
                    }
                    else
                    {
                        PasswordCommunicationForm passwordCommunicationFrom = new PasswordCommunicationForm();
                        passwordCommunicationFrom.Icon = Icon;
                        passwordCommunicationFrom.Config(selectedL.Obj.seq_id, true);
                        passwordCommunicationFrom.ShowDialog();

                        if (!passwordCommunicationFrom.m_bModalClose)
                        {
                            return;
                        }
                    }

                }
                else
                {
                    PasswordForm passwordFrom = new PasswordForm();
                    passwordFrom.Icon = Icon;
                    passwordFrom.Config("");
                    passwordFrom.ShowDialog();
                    if (!passwordFrom.m_bModalClose)
                    {
                        return;
                    }
                    else
                    {
                        // Only close results 0 and 1 let the handler continue; any other value
                        // returns without opening the dialog.
                        if (passwordFrom.m_nCloseResult == 0 || passwordFrom.m_nCloseResult == 1)
                        {
                        }
                        else
                        {
                            return;
                        }
                    }
                }

                // The dialog is created only after the password step succeeds and is configured
                // with the selected screen node.
                LedshowYQ.CommView.JtcForm pwrcCf = new LedshowYQ.CommView.JtcForm();
                pwrcCf.Text = pwrcCf.Text + "   (" + selectedL.Parent.Name + " / " + selectedL.Obj.name + ")";
                pwrcCf.Icon = Icon;

                pwrcCf.Config(selectedL);
                pwrcCf.ShowDialog();
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("OnSetJtc >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// Opens the proxy dialog for the screen that owns the tree selection, after the shared
        /// network-mode and password checks.
        /// </summary>
        private void OnSetProxy(object sender, EventArgs e)
        {
            try
            {
                GobalData.communicationPwd = "";
                //终端代理
                TreeNode tn = LeftView.treePanelView.programTreeView.SelectedNode;
                TreeNode scnTn = GobalData.GetScreenNode(tn);
                if (scnTn == null)
                {
                    return;
                }

                //当前选择屏体
                LedshowYQ.Model.ScreenNode selectedL = (ScreenNode)scnTn.Tag;
                Alrerel.Xml.ScreenType sc = selectedL.Obj;
                // When network_mode is 3 and GobalData.g_bVANSvrStatus is false, the user sees the
                // login message and no password is requested.
                if (sc.network_mode == 3)
                {
                    if (GobalData.g_bVANSvrStatus == false)
                    {
                        MessageBox.Show(GobalData.allcatalog.GetString("Please login RENRIRA cloud!"));
                        return;
                    }
                }

                if (selectedL.Obj.van_user.Equals("pwd") && selectedL.Obj.device_type >= 8280 && selectedL.Obj.device_type <= 42768)
                {
                    string pwd = "";
                    // When seq_id has a remembered password, it is copied into
                    // GobalData.communicationPwd and no dialog appears.
                    if (GobalData.RememberCommunicationPwds.TryGetValue(selectedL.Obj.seq_id, out pwd))
                    {
                        GobalData.communicationPwd = pwd;
                    }
                    else
                    {
                        PasswordCommunicationForm passwordCommunicationFrom = new PasswordCommunicationForm();
                        passwordCommunicationFrom.Icon = Icon;
                        passwordCommunicationFrom.Config(selectedL.Obj.seq_id, true);
                        passwordCommunicationFrom.ShowDialog();

                        if (!passwordCommunicationFrom.m_bModalClose)
                        {
                            return;
                        }
                    }
                }
                else
                {
                    PasswordForm passwordFrom = new PasswordForm();
                    passwordFrom.Icon = Icon;
                    passwordFrom.Config("");
                    passwordFrom.ShowDialog();
                    if (!passwordFrom.m_bModalClose)
                    {
                        return;
                    }
                    else
                    {
                        // Close results 0 and 1 let the handler go on to the proxy dialog; other
                        // values stop here.
                        if (passwordFrom.m_nCloseResult == 0 || passwordFrom.m_nCloseResult ==1)
                        {
                        }
                        else
                        {
                            return;
                        }
                    }
                }

                // ProxyForm.Config receives the screen node resolved from the tree, not the
                // ScreenNode field.
                LedshowYQ.CommView.ProxyForm proxyF = new LedshowYQ.CommView.ProxyForm();
                proxyF.Text = proxyF.Text + "   (" + selectedL.Parent.Name + " / " + selectedL.Obj.name + ")";
                proxyF.Icon = Icon;
                proxyF.Config(selectedL);
                proxyF.ShowDialog();

            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("OnSetProxy >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// Opens the serial debug dialog for the selected screen after the shared screen lookup,
        /// network-mode and password checks.
        /// </summary>
        private void OnSetSerialDebug(object sender, EventArgs e)
        {
            try
            {
                GobalData.communicationPwd = "";
                //串口调试
                TreeNode tn = LeftView.treePanelView.programTreeView.SelectedNode;
                // With no screen above the selected node, the handler ends before any dialog is
                // shown.
                TreeNode scnTn = GobalData.GetScreenNode(tn);
                if (scnTn == null)
                {
                    return;
                }

                //当前选择屏体
                LedshowYQ.Model.ScreenNode selectedL = (ScreenNode)scnTn.Tag;
                Alrerel.Xml.ScreenType sc = selectedL.Obj;
                if (sc.network_mode == 3)
                {
                    if (GobalData.g_bVANSvrStatus == false)
                    {
                        MessageBox.Show(GobalData.allcatalog.GetString("Please login RENRIRA cloud!"));
                        return;
                    }
                }


                // Same device range and van_user test as the other handlers; screens that fail it
                // get the generic PasswordForm instead.
                if (selectedL.Obj.van_user.Equals("pwd") && selectedL.Obj.device_type >= 8280 && selectedL.Obj.device_type <= 42768)
                {
                    string pwd = "";
                    if (GobalData.RememberCommunicationPwds.TryGetValue(selectedL.Obj.seq_id, out pwd))
                    {
                        GobalData.communicationPwd = pwd;
                    }
                    else
                    {
                        PasswordCommunicationForm passwordCommunicationFrom = new PasswordCommunicationForm();
                        passwordCommunicationFrom.Icon = Icon;
                        passwordCommunicationFrom.Config(selectedL.Obj.seq_id, true);
                        passwordCommunicationFrom.ShowDialog();

                        if (!passwordCommunicationFrom.m_bModalClose)
                        {
                            return;
                        }
                    }

                }
                else
                {
                    PasswordForm passwordFrom = new PasswordForm();
                    passwordFrom.Icon = Icon;
                    passwordFrom.Config("");
                    passwordFrom.ShowDialog();
                    if (!passwordFrom.m_bModalClose)
                    {
                        return;
                    }
                    else
                    {
                        // Only close results 0 and 1 lead on to the serial dialog.
                        if (passwordFrom.m_nCloseResult == 0 || passwordFrom.m_nCloseResult == 1)
                        {
                        }
                        else
                        {
                            return;
                        }
                    }
                }

                // The dialog title carries the group and screen names so the user can see which
                // card is being configured.
                LedshowYQ.CommView.SerialForm serialF = new LedshowYQ.CommView.SerialForm();
                serialF.Text = serialF.Text + "   (" + selectedL.Parent.Name + " / " + selectedL.Obj.name + ")";
                serialF.Icon = Icon;
                serialF.Config(selectedL);
                serialF.ShowDialog();


            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("OnSetSerialDebug >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// Opens the IO manager dialog for the selected screen with the same lookup, network-mode
        /// and password checks as the Jtc, proxy, serial and TLS handlers.
        /// </summary>
        private void OnSetIO(object sender, EventArgs e)
        {
            try
            {
                GobalData.communicationPwd = "";
                //IO管理                 
                TreeNode tn = LeftView.treePanelView.programTreeView.SelectedNode;
                TreeNode scnTn = GobalData.GetScreenNode(tn);
                if (scnTn == null)
                {
                    return;
                }

                //当前选择屏体
                LedshowYQ.Model.ScreenNode selectedL = (ScreenNode)scnTn.Tag;
                Alrerel.Xml.ScreenType sc = selectedL.Obj;
                // Screens not in network_mode 3 skip the login check entirely.
                if (sc.network_mode == 3)
                {
                    if (GobalData.g_bVANSvrStatus == false)
                    {
                        MessageBox.Show(GobalData.allcatalog.GetString("Please login RENRIRA cloud!"));
                        return;
                    }
                }
                if (selectedL.Obj.van_user.Equals("pwd") && selectedL.Obj.device_type >= 8280 && selectedL.Obj.device_type <= 42768)
                {
                    string pwd = "";
                    if (GobalData.RememberCommunicationPwds.TryGetValue(selectedL.Obj.seq_id, out pwd))
                    {
                        GobalData.communicationPwd = pwd;
                    }
                    else
                    {
                        PasswordCommunicationForm passwordCommunicationFrom = new PasswordCommunicationForm();
                        passwordCommunicationFrom.Icon = Icon;
                        passwordCommunicationFrom.Config(selectedL.Obj.seq_id, true);
                        passwordCommunicationFrom.ShowDialog();

                        // If the communication-password dialog closes without m_bModalClose set,
                        // IO management is not opened.
                        if (!passwordCommunicationFrom.m_bModalClose)
                        {
                            return;
                        }
                    }

                }
                else
                {
                    PasswordForm passwordFrom = new PasswordForm();
                    passwordFrom.Icon = Icon;
                    passwordFrom.Config("");
                    passwordFrom.ShowDialog();
                    if (!passwordFrom.m_bModalClose)
                    {
                        return;
                    }
                    else
                    {
                        // Only close results 0 and 1 lead on to the IO manager.
                        if (passwordFrom.m_nCloseResult == 0 || passwordFrom.m_nCloseResult == 1)
                        {
                        }
                        else
                        {
                            return;
                        }
                    }
                }

                // The IO manager receives the resolved screen node through Config before being
                // shown modally.
                LedshowYQ.CommView.IOManagerForm IOF = new LedshowYQ.CommView.IOManagerForm();
                IOF.Text = IOF.Text + "   (" + selectedL.Parent.Name + " / " + selectedL.Obj.name + ")";
                IOF.Icon = Icon;
                IOF.Config(selectedL);
                IOF.ShowDialog();

            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("OnSetIO >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// Opens the TLS dialog for the selected screen with the same lookup, network-mode and
        /// password checks as the neighbouring handlers.
        /// </summary>
        private void OnSetTLS(object sender, EventArgs e)
        {
            try
            {
                GobalData.communicationPwd = "";
                //触摸屏管理                 
                TreeNode tn = LeftView.treePanelView.programTreeView.SelectedNode;
                // Any node under a screen resolves to that screen, so a program or area node
                // selected below it works as well.
                TreeNode scnTn = GobalData.GetScreenNode(tn);
                if (scnTn == null)
                {
                    return;
                }

                //当前选择屏体
                LedshowYQ.Model.ScreenNode selectedL = (ScreenNode)scnTn.Tag;
                Alrerel.Xml.ScreenType sc = selectedL.Obj;
                if (sc.network_mode == 3)
                {
                    if (GobalData.g_bVANSvrStatus == false)
                    {
                        MessageBox.Show(GobalData.allcatalog.GetString("Please login RENRIRA cloud!"));
                        return;
                    }
                }

                if (selectedL.Obj.van_user.Equals("pwd") && selectedL.Obj.device_type >= 8280 && selectedL.Obj.device_type <= 42768)
                {
                    string pwd="";
                    // A remembered password for this seq_id skips the prompt and goes straight to
                    // the TLS dialog.
                    if (GobalData.RememberCommunicationPwds.TryGetValue(selectedL.Obj.seq_id,out pwd))
                    {
                        GobalData.communicationPwd = pwd;
                    }
                    else
                    {
                        PasswordCommunicationForm passwordCommunicationFrom = new PasswordCommunicationForm();
                        passwordCommunicationFrom.Icon = Icon;
                        passwordCommunicationFrom.Config(selectedL.Obj.seq_id, true);
                        passwordCommunicationFrom.ShowDialog();

                        if (!passwordCommunicationFrom.m_bModalClose)
                        {
                            return;
                        }
                    }

                }
                else
                {
                    PasswordForm passwordFrom = new PasswordForm();
                    passwordFrom.Icon = Icon;
                    passwordFrom.Config("");
                    passwordFrom.ShowDialog();
                    if (!passwordFrom.m_bModalClose)
                    {
                        return;
                    }
                    else
                    {
                        // Only close results 0 and 1 allow the TLS dialog to open.
                        if (passwordFrom.m_nCloseResult == 0 || passwordFrom.m_nCloseResult == 1)
                        {
                        }
                        else
                        {
                            return;
                        }
                    }
                }

                // TLSForm is configured with the resolved screen node and shown modally; its
                // result is not read.
                LedshowYQ.CommView.TLSForm TLSf = new LedshowYQ.CommView.TLSForm();
                TLSf.Text = TLSf.Text + "   (" + selectedL.Parent.Name + " / " + selectedL.Obj.name + ")";
                TLSf.Icon = Icon;
                TLSf.Config(selectedL);
                TLSf.ShowDialog();

            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("OnSetTLS >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Opens the audio manager for the selected screen. It differs from the other per-screen
        /// handlers in three ways. It sets the menu text at the start and again at the end. It
        /// clears the communication password only after the network-mode check. Its PasswordForm
        /// path checks only m_bModalClose and ignores m_nCloseResult.
        /// </summary>
        private void OnSetAudio(object sender, EventArgs e)
        {
            try
            {
                // The menu text is the two translated words joined with no separator.
                this.audioToolStripMenuItem.Text = GobalData.allcatalog.GetString("Audio") + GobalData.allcatalog.GetString("Management");
                //音频管理                 
                TreeNode tn = LeftView.treePanelView.programTreeView.SelectedNode;
                // A null result from GetScreenNode returns before any password or dialog step.
                TreeNode scnTn = GobalData.GetScreenNode(tn);
                if (scnTn == null)
                {
                    return;
                }

                //当前选择屏体
                LedshowYQ.Model.ScreenNode selectedL = (ScreenNode)scnTn.Tag;
                Alrerel.Xml.ScreenType sc = selectedL.Obj;
                // When network_mode is 3 and GobalData.g_bVANSvrStatus is false, the login message
                // is shown and the handler returns early.
                if (sc.network_mode == 3)
                {
                    if (GobalData.g_bVANSvrStatus == false)
                    {
                        MessageBox.Show(GobalData.allcatalog.GetString("Please login RENRIRA cloud!"));
                        return;
                    }
                }

                // Cleared here, after the network-mode check, rather than at the top of the method
                // as in the other handlers.
                GobalData.communicationPwd = "";
                if (selectedL.Obj.van_user.Equals("pwd") && selectedL.Obj.device_type >= 8280 && selectedL.Obj.device_type <= 42768)
                {
                    string pwd = "";
                    // A remembered password is reused without prompting and opens the audio
                    // dialog directly; otherwise it opens after the password is entered.
                    if (GobalData.RememberCommunicationPwds.TryGetValue(selectedL.Obj.seq_id, out pwd))
                    {
                        GobalData.communicationPwd = pwd;
                        LedshowYQ.CommView.AudioManageForm audioF = new LedshowYQ.CommView.AudioManageForm();
                        audioF.Text = audioF.Text + "   (" + selectedL.Parent.Name + " / " + selectedL.Obj.name + ")";
                        audioF.Icon = Icon;
                        audioF.Config(selectedL);
                        audioF.ShowDialog();
                    }
                    else
                    {
                        PasswordCommunicationForm passwordCommunicationFrom = new PasswordCommunicationForm();
                        passwordCommunicationFrom.Icon = Icon;
                        passwordCommunicationFrom.Config(selectedL.Obj.seq_id, true);
                        passwordCommunicationFrom.ShowDialog();

                        // When the communication-password dialog closes without m_bModalClose set,
                        // the audio manager is not opened.
                        if (!passwordCommunicationFrom.m_bModalClose)
                        {
                            return;
                        }
                        LedshowYQ.CommView.AudioManageForm audioF = new LedshowYQ.CommView.AudioManageForm();
                        audioF.Text = audioF.Text + "   (" + selectedL.Parent.Name + " / " + selectedL.Obj.name + ")";
                        audioF.Icon = Icon;
                        audioF.Config(selectedL);
                        audioF.ShowDialog();
                    }

                }
                else
                {
                    PasswordForm passwordFrom = new PasswordForm();
                    passwordFrom.Icon = Icon;
                    passwordFrom.Config("");
                    passwordFrom.ShowDialog();
                    // Any close result is accepted here as long as m_bModalClose is set.
                    if (!passwordFrom.m_bModalClose)
                    {
                        return;
                    }
                    // The same audio form setup appears in all three paths: remembered password,
                    // entered communication password and generic password.
                    LedshowYQ.CommView.AudioManageForm audioF = new LedshowYQ.CommView.AudioManageForm();
                    audioF.Text = audioF.Text + "   (" + selectedL.Parent.Name + " / " + selectedL.Obj.name + ")";
                    audioF.Icon = Icon;
                    audioF.Config(selectedL);
                    audioF.ShowDialog();
                }

                // Sets the menu text again after the dialog closes; an early return above skips
                // this line.
                this.audioToolStripMenuItem.Text = GobalData.allcatalog.GetString("Audio") + GobalData.allcatalog.GetString("Management");

            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("OnSetAudio >> ERROR>{0:s}", ex.Message);
            }
        }
    }
}
