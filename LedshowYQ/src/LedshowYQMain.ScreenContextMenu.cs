/*
 * Handles the right-click menu for a selected LED screen. It can sync the controller clock, turn
 * the display on or off, switch the play source to SD card, USB disk or eMMC, and open the dialogs
 * for debug, IP display flag, server address, output type and work mode. Each handler finds its
 * target screen either from the ScreenNode member or from the tree selection through
 * GobalData.GetScreenNode, then requires cloud login when network_mode is 3 and applies the
 * communication password rule based on van_user and device_type. Handlers that send a command pack
 * a LedCommThreadType and a ScreenSendInfo into an object array for bgWorker and disable buttons
 * through OnResetButtonEnable. The dialog handlers open a modal form instead.
 * GobalData.communicationPwd is shared across handlers: each one clears it before its own password
 * step and fills it from RememberCommunicationPwds when a password for that seq_id is stored.
 */
using System;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Drawing;

using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Concurrent;

using System.Data;
using Alrerel.Xml;
using Alrerel.DBUtils;
using LedshowYQ.Model;
using LedshowYQ.BrireLix;
using LedshowYQ.Utils;


using Aspose.Words;

using log4net;
using System.Dynamic;

# region Using Gettext
using GNU.Gettext;
using GNU.Gettext.WinForms;
using System.Threading;
using Newtonsoft.Json;
using Alrerel.Utils;
using LedshowCommand;

using System.ServiceModel;

using System.Net.Mail;
using System.ServiceModel.Channels;
using LedshowYQ.GlobalView;
using LedshowYQ.CommView;
using System.Security.Cryptography;
using Alrerel.DynamicallyPre;
#endregion

namespace LedshowYQ
{
    public partial class LedshowYQMain : Form, IMessageFilter
    {
        # region variable

        /// <summary>
        /// 时长设置右键菜单
        /// </summary>
        private void OnTimingToolStripMenuItemClick(object sender, EventArgs e)
        {
            // Syncs the selected controller's clock with the system time. It checks selection,
            // cloud login, binding and device password first, and then hands the work to the
            // background worker.
            try
            {
                # region 如果未选择屏幕,则返回
                // This handler reads the form's ScreenNode member rather than the tree selection,
                // so a null member is the only "nothing selected" case it detects. It reports that
                // case with a message box, not with the status line.
                if (ScreenNode == null)
                {
                    // The message text goes through the gettext catalog, so the literal is the
                    // lookup key and the user sees the translated string.
                    MessageBox.Show(GobalData.allcatalog.GetString("Please Select a Screen Node!"));
                    return;
                }
                #endregion

                # region 判断是否要登录云服务
                // network_mode 3 routes commands through the cloud service. They cannot be sent
                // until the cloud login status flag is set.
                if (ScreenNode.Obj.network_mode == 3)
                {
                    // When the cloud login flag is false, the handler stops here, before any
                    // status reset, password prompt or button change.
                    if (GobalData.g_bVANSvrStatus == false)
                    {
                        MessageBox.Show(GobalData.allcatalog.GetString("Please login RENRIRA cloud!"));
                        return;
                    }
                }

                # endregion

                // Status text and progress are reset only after the selection and cloud checks
                // pass. An early return keeps the previous status visible.
                statusInfoLabel.Text = "";
                // The total progress bar is zeroed together with the status text, so a new run
                // does not start from the previous command's progress value.
                this.statusTotalProgress.Value = 0;

                // The send info starts empty. ScreenInfo may be filled during single-controller
                // matching, but it is assigned again from posScreenNode just before the send, and
                // that later assignment decides the target.
                BrireLix.ScreenSendInfo g_callScreenSendInfo = new BrireLix.ScreenSendInfo();

                // posScreenNode starts as the selected node. It is replaced only when exactly one
                // broadcasting controller is matched automatically, and both the password rule and
                // the final send use whichever node it then holds.
                LedshowYQ.Model.ScreenNode posScreenNode = ScreenNode;

                // The shared password is cleared before each command. A password set for an
                // earlier controller must not reach this one when no prompt applies.
                GobalData.communicationPwd = "";

                // bIpMather becomes true only when automatic matching cannot choose a controller.
                // It is the sole trigger for showing the binding dialog below.
                bool bIpMather = false;

                // Binding is resolved only when the node is neither bound nor in a binding state.
                // Otherwise the node's own ScreenInfo is sent as it is.
                if ((ScreenNode.Obj.is_binding == 0) && (ScreenNode.Obj.binding_status == 0))
                {
                    bIpMather = false;

                    // The check result is computed from the broadcast list before seq_id is
                    // examined. It is consumed only by BindingForm.Config when the binding dialog
                    // is needed.
                    IList<object> g_checkResult = UtiltsHelper.OnCheckBindingScreen(this.BroadCastList);

                    // A node without seq_id has no known physical controller yet. A live
                    // controller has to be found among the broadcast replies before the clock can
                    // be sent.
                    if (string.IsNullOrEmpty(ScreenNode.Obj.seq_id))
                    {
                        
                        // Both a null list and an empty list take this branch. Nothing has been
                        // disabled yet, so returning needs no cleanup.
                        if ((this.BroadCastList == null) || (this.BroadCastList.Count <= 0))
                        {
                            OnCommShowNoticeMessage("", "", GobalData.allcatalog.GetString("The current network without any control card")+"...", 0, null);
                            return;
                        }
                        else
                        {
                            // Automatic matching is tried only when the whole tree holds exactly
                            // one group with exactly one screen, and exactly one controller
                            // answered the broadcast. Any other count opens the binding dialog
                            // instead.
                            if ((GobalData.ScreenNodes[0].Children.Count == 1) && (GobalData.ScreenNodes[0].Children[0].Children.Count == 1))
                            {
                                // With two or more replies, the handler cannot tell which board
                                // belongs to the single configured screen, so it falls through to
                                // the binding dialog.
                                if (this.BroadCastList.Count == 1)
                                {
                                    // The count was checked to be 1, so this loop body runs
                                    // exactly once and is just a way to reach the single
                                    // dictionary value.
                                    foreach(KeyValuePair<string, object> item in this.BroadCastList)
                                    {
                                        // With a single reply, the node built from that controller
                                        // becomes the send target in place of the selected node.
                                        posScreenNode = UtiltsHelper.CmdScreenNode(item.Value);

                                        // A controller whose device_type differs from the
                                        // configured screen is refused. The command is never sent
                                        // to a board of another model.
                                        if (ScreenNode.Obj.device_type != posScreenNode.Obj.device_type)
                                        {
                                            // The mismatch return happens before the password step
                                            // and before buttons are disabled. The UI stays usable
                                            // and the model-mismatch notice is the only result.
                                            OnCommShowNoticeMessage("", "", GobalData.allcatalog.GetString("Controller model mismatch!"), 0, null);
                                            return;
                                        }
                                    }

                                    // This assignment is later overwritten with the same
                                    // posScreenNode, so it does not change the target on its own.
                                    g_callScreenSendInfo.ScreenInfo = posScreenNode;
                                }
                                else
                                    bIpMather = true;
                            }
                            else
                                bIpMather = true;

                            if (bIpMather == true)
                            {
                                // The notice is shown first and the binding dialog opens right
                                // after it, so the user sees why the dialog appeared.
                                OnCommShowNoticeMessage("", "", GobalData.allcatalog.GetString("Screen is not relational"), 0, null);

                                BindingForm posBindingForm = new BindingForm();

                                // The title gets the group name from the node's Parent and the
                                // screen name from Obj. For example, a dialog titled "Binding" for
                                // screen "S1" in group "G1" reads "Binding   (G1 / S1)".
                                posBindingForm.Text = posBindingForm.Text + "   (" + ScreenNode.Parent.Name + " / " + ScreenNode.Obj.name + ")";
                                posBindingForm.Icon = this.Icon;
                                // The collection is copied into a local because a ref argument
                                // needs a variable. If Config assigns a new collection, it lands
                                // in this local and not in GobalData.ScreenNodes.
                                ObservableCollection<AbstractTreeNode> posScreenNodes = GobalData.ScreenNodes;
                                posBindingForm.Config(ref posScreenNodes, g_checkResult, ScreenNode, true);
                                // TopMost keeps the binding dialog above every other window while
                                // the user chooses a controller.
                                posBindingForm.TopMost = true;
                                // Cancelling the binding dialog ends the command. Only
                                // confirmation goes on to the password check and the send.
                                if (posBindingForm.ShowDialog() != DialogResult.OK)
                                {
                                    // The status line is cleared on cancel, so no partial message
                                    // from this attempt stays behind.
                                    statusInfoLabel.Text = "";
                                    return;
                                }
                            }
                        }
                    }
                }

                // The communication password is asked for only when the controller reports
                // van_user "pwd" and its device_type lies in the inclusive range 8280 to 42768.
                // For example, 8280 and 42768 both prompt, while 8279 does not. The same test is
                // repeated in every handler below, so a change to the range has to be made in each
                // of them.
                if (posScreenNode.Obj.van_user.Equals("pwd") && posScreenNode.Obj.device_type >= 8280 && posScreenNode.Obj.device_type <= 42768)
                {
                    // The empty initial value is only a placeholder, because TryGetValue always
                    // assigns the out argument.
                    string user_pwd = "";

                    // Passwords remembered earlier for this seq_id are reused and no dialog is
                    // shown. The dictionary is keyed by seq_id, so two nodes with the same seq_id
                    // share one remembered password.
                    if (GobalData.RememberCommunicationPwds.TryGetValue(posScreenNode.Obj.seq_id, out user_pwd) == true)
                    {
                        // A remembered password goes straight into the shared field that the
                        // communication code reads, and no dialog appears.
                        GobalData.communicationPwd = user_pwd;
                    }
                    else
                    {
                        PasswordCommunicationForm passForm = new PasswordCommunicationForm();
                        passForm.Icon = this.Icon;
                        passForm.Config(ScreenNode.Obj.seq_id, true);
                        // ShowDialog blocks until the password form closes, so m_bModalClose is
                        // read only after the user has finished with it.
                        passForm.ShowDialog();
                        // Closing the password dialog without confirming aborts the command before
                        // the buttons are disabled. Nothing has to be re-enabled on this path.
                        if (passForm.m_bModalClose == false)
                        {
                            return;
                        }
                    }
                }


                //选择禁用按钮冲突的线程   动态显示程序
                this.OnResetButtonEnable(false, ScreenNode.Obj.potocol_version);

                // This is the assignment that takes effect. It is the matched controller's node
                // after a single-reply match, and otherwise the selected node.
                g_callScreenSendInfo.ScreenInfo = posScreenNode;

                // ThreadType travels both as the first array element and inside ScreenSendInfo.
                // The DoWork handler receives the pair as its argument.
                g_callScreenSendInfo.ThreadType = LedCommThreadType.CorrectSysTime;

                // The worker receives the thread type as element 0 and the full send info as
                // element 1. Any change to this layout has to be matched in the DoWork handler.
                object[] InfoValue = { g_callScreenSendInfo.ThreadType, g_callScreenSendInfo };

                // Only one communication runs at a time. If the worker is already busy, this
                // request is dropped silently.
                if (false == bgWorker.IsBusy)
                {
                    // 启动异步操作,将t作为传递参数传递到DoWork事件中。
                    bgWorker.RunWorkerAsync(InfoValue);
                }
            }
            catch (Exception ex)
            {
                // On an exception the buttons are enabled again, so the UI does not stay locked
                // when the worker never started.
                this.OnResetButtonEnable(true, ScreenNode.Obj.potocol_version);
                // Only the exception message is logged, not its stack trace or type.
                logger.ErrorFormat("OnTimingToolStripMenuItemClick >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 开显示右键菜单
        /// </summary>
        private void OnTurnOnToolStripMenuItemClick(object sender, EventArgs e)
        {
            // Unlike the clock handler, this one resolves its screen from the tree selection and
            // never attempts binding. The tree node's model is sent as it is.
            try
            {
                // The status line and progress are cleared before any check. A refusal further
                // down leaves either a blank line or the hint written below.
                statusInfoLabel.Text = "";
                this.statusTotalProgress.Value = 0;

                // The selected node may be any node in the program tree. GetScreenNode resolves it
                // to the screen tree node used from here on.
                TreeNode selectedTreeNode = this.LeftView.treePanelView.programTreeView.SelectedNode;


                // A null result means the selection is not under any screen. Only a status hint is
                // shown, not a message box.
                TreeNode screenTreeNode = GobalData.GetScreenNode(selectedTreeNode);

                if (screenTreeNode == null)
                {
                    // When no screen is found, the handler writes a short hint to the status line
                    // and returns. Nothing else is changed.
                    statusInfoLabel.Text = GobalData.allcatalog.GetString("Please select a screen node");
                    return;
                }

                // The screen tree node's Tag holds the model ScreenNode. The cast assumes every
                // screen node carries that model.
                LedshowYQ.Model.ScreenNode posScreenNode = (LedshowYQ.Model.ScreenNode)screenTreeNode.Tag;

                #region 判断是否需要登录
                // Login is checked on the resolved tree node's model, not on the ScreenNode
                // member.
                if (posScreenNode.Obj.network_mode == 3)
                {
                    if (GobalData.g_bVANSvrStatus == false)
                    {
                        MessageBox.Show(GobalData.allcatalog.GetString("Please login RENRIRA cloud!"));
                        return;
                    }
                }

                // The shared password is cleared here, after the cloud check, so a refused login
                // leaves the previous value untouched.
                GobalData.communicationPwd = "";

                // The rule is the same as in the clock handler: van_user "pwd" and device_type
                // from 8280 through 42768 inclusive.
                if (posScreenNode.Obj.van_user.Equals("pwd") && posScreenNode.Obj.device_type >= 8280 && posScreenNode.Obj.device_type <= 42768)
                {
                    string user_pwd = "";

                    if (GobalData.RememberCommunicationPwds.TryGetValue(posScreenNode.Obj.seq_id, out user_pwd) == true)
                    {
                        GobalData.communicationPwd = user_pwd;
                    }
                    else
                    {
                        PasswordCommunicationForm passForm = new PasswordCommunicationForm();
                        passForm.Icon = this.Icon;
                        // The password dialog is configured with the resolved node's seq_id, the
                        // same key used for the remembered-password lookup above.
                        passForm.Config(posScreenNode.Obj.seq_id, true);
                        passForm.ShowDialog();
                        if (passForm.m_bModalClose == false)
                        {
                            return;
                        }
                    }
                }

                //选择禁用按钮冲突的线程   动态显示程序
                this.OnResetButtonEnable(false, ScreenNode.Obj.potocol_version);
                #endregion

                // A fresh send info is built for each click, so no target or thread type from an
                // earlier command carries over.
                BrireLix.ScreenSendInfo g_callScreenSendInfo = new BrireLix.ScreenSendInfo();

                g_callScreenSendInfo.ScreenInfo = posScreenNode;

                // ScreenTurnOn tells the worker which operation to perform. The rest of the flow
                // is identical to the display-off handler.
                g_callScreenSendInfo.ThreadType = LedCommThreadType.ScreenTurnOn;

                object[] InfoValue = { g_callScreenSendInfo.ThreadType, g_callScreenSendInfo };

                // Buttons were already disabled before this check. If the worker is busy, the
                // click is dropped and the buttons are left disabled.
                if (false == bgWorker.IsBusy)
                {
                    // 启动异步操作,将t作为传递参数传递到DoWork事件中。
                    bgWorker.RunWorkerAsync(InfoValue);
                }
            }
            catch (Exception ex)
            {
                this.OnResetButtonEnable(true, ScreenNode.Obj.potocol_version);
                // The catch re-enables the buttons with the ScreenNode member's protocol version,
                // as the disable call did.
                logger.ErrorFormat("OnTurnOnToolStripMenuItemClick >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 关显示右键菜单
        /// </summary>
        private void OnTurnOffToolStripMenuItemClick(object sender, EventArgs e)
        {
            // This handler follows the display-on flow, but clears the status line only after the
            // cloud and password checks have passed.
            try
            {
                TreeNode selectedTreeNode = this.LeftView.treePanelView.programTreeView.SelectedNode;

                // A null result here also returns with only a status hint and no message box.
                TreeNode screenTreeNode = GobalData.GetScreenNode(selectedTreeNode);

                if (screenTreeNode == null)
                {
                    statusInfoLabel.Text = GobalData.allcatalog.GetString("Please select a screen node");
                    return;
                }

                LedshowYQ.Model.ScreenNode posScreenNode = (LedshowYQ.Model.ScreenNode)screenTreeNode.Tag;

                #region 判断是否需要登录
                // Cloud login is required only for network_mode 3. Other modes go straight to the
                // password rule.
                if (posScreenNode.Obj.network_mode == 3)
                {
                    if (GobalData.g_bVANSvrStatus == false)
                    {
                        MessageBox.Show(GobalData.allcatalog.GetString("Please login RENRIRA cloud!"));
                        return;
                    }
                }

                // Clearing before the rule ensures a screen that needs no password sends with an
                // empty one, not with the last screen's password.
                GobalData.communicationPwd = "";

                if (posScreenNode.Obj.van_user.Equals("pwd") && posScreenNode.Obj.device_type >= 8280 && posScreenNode.Obj.device_type <= 42768)
                {
                    string user_pwd = "";

                    if (GobalData.RememberCommunicationPwds.TryGetValue(posScreenNode.Obj.seq_id, out user_pwd) == true)
                    {
                        GobalData.communicationPwd = user_pwd;
                    }
                    else
                    {
                        PasswordCommunicationForm passForm = new PasswordCommunicationForm();
                        passForm.Icon = this.Icon;
                        passForm.Config(posScreenNode.Obj.seq_id, true);
                        passForm.ShowDialog();
                        if (passForm.m_bModalClose == false)
                        {
                            return;
                        }
                    }
                }

                // Because the reset comes after the checks, a cancelled password prompt or a
                // missing login leaves the earlier status text visible.
                statusInfoLabel.Text = "";
                this.statusTotalProgress.Value = 0;

                //选择禁用按钮冲突的线程   动态显示程序
                this.OnResetButtonEnable(false, ScreenNode.Obj.potocol_version);
                #endregion

                BrireLix.ScreenSendInfo g_callScreenSendInfo = new BrireLix.ScreenSendInfo();

                g_callScreenSendInfo.ScreenInfo = posScreenNode;

                // ScreenTurnOff is the only difference from the display-on send info.
                g_callScreenSendInfo.ThreadType = LedCommThreadType.ScreenTurnOff;

                object[] InfoValue = { g_callScreenSendInfo.ThreadType, g_callScreenSendInfo };

                // A busy worker causes the request to be dropped silently, while the buttons stay
                // disabled from the call above.
                if (false == bgWorker.IsBusy)
                {
                    // 启动异步操作,将t作为传递参数传递到DoWork事件中。
                    bgWorker.RunWorkerAsync(InfoValue);
                }
            }
            catch (Exception ex)
            {
                this.OnResetButtonEnable(true, ScreenNode.Obj.potocol_version);
                // The handler name in the log line tells this failure apart from the display-on
                // handler's.
                logger.ErrorFormat("OnTurnOffToolStripMenuItemClick >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// SD卡播放右键菜单
        /// </summary>
        private void OnPlayingSDToolStripMenuItemClick(object sender, EventArgs e)
        {
            // This handler has no try block, so an exception raised here is not logged by it.
            if (ScreenNode == null)
            {
                MessageBox.Show(GobalData.allcatalog.GetString("Please Select a Screen Node!"));
                return;
            }

            #region 判断是否需要登录
            // The cloud check reads the ScreenNode member, like the clock handler, not the tree
            // selection.
            if (ScreenNode.Obj.network_mode == 3)
            {
                if (GobalData.g_bVANSvrStatus == false)
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("Please login RENRIRA cloud!"));
                    return;
                }
            }
            // The shared password is reset before the rule, so boards outside the password range
            // send with an empty value.
            GobalData.communicationPwd = "";

            // Every check in this handler uses the ScreenNode member, and no binding or broadcast
            // matching is done for play-source changes.
            if (ScreenNode.Obj.van_user.Equals("pwd") && ScreenNode.Obj.device_type >= 8280 && ScreenNode.Obj.device_type <= 42768)
            {
                string user_pwd = "";

                if (GobalData.RememberCommunicationPwds.TryGetValue(ScreenNode.Obj.seq_id, out user_pwd) == true)
                {
                    GobalData.communicationPwd = user_pwd;
                }
                else
                {
                    PasswordCommunicationForm passForm = new PasswordCommunicationForm();
                    passForm.Icon = this.Icon;
                    passForm.Config(ScreenNode.Obj.seq_id, true);
                    passForm.ShowDialog();
                    if (passForm.m_bModalClose == false)
                    {
                        return;
                    }
                }
            }
            #endregion

            // The status line is set before the busy check. It reads "switching" even when the
            // request is dropped because the worker is busy.
            statusInfoLabel.Text = GobalData.allcatalog.GetString("Switching to SD card play......");

            // The send info is rebuilt on each click, so only this handler's thread type and
            // target reach the worker.
            BrireLix.ScreenSendInfo g_callScreenSendInfo = new BrireLix.ScreenSendInfo();

            // The target is the ScreenNode member as it is, even when it has no seq_id.
            g_callScreenSendInfo.ScreenInfo = this.ScreenNode;
            // PlaySD is the only value that separates this request from the USB and eMMC ones.
            g_callScreenSendInfo.ThreadType = LedCommThreadType.PlaySD;

            // The element order, thread type then send info, is the same as in every other send
            // handler.
            object[] InfoValue = { g_callScreenSendInfo.ThreadType, g_callScreenSendInfo };

            // Buttons are disabled only when the worker actually starts. A dropped request leaves
            // them as they were.
            if (false == this.bgWorker.IsBusy)
            {
                //选择禁用按钮冲突的线程   动态显示程序
                this.OnResetButtonEnable(false, ScreenNode.Obj.potocol_version);

                // 启动异步操作
                this.bgWorker.RunWorkerAsync(InfoValue);
            }
        }

        /// <summary>
        /// U盘播放右键菜单
        /// </summary>
        private void OnPlayingUSBToolStripMenuItemClick(object sender, EventArgs e)
        {
            // As with SD play, there is no try block, and a null ScreenNode member is reported
            // with a message box.
            if (ScreenNode == null)
            {
                MessageBox.Show(GobalData.allcatalog.GetString("Please Select a Screen Node!"));
                return;
            }

            #region 判断是否需要登录
            // Cloud login is enforced on the member's network_mode before any password handling.
            if (ScreenNode.Obj.network_mode == 3)
            {
                if (GobalData.g_bVANSvrStatus == false)
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("Please login RENRIRA cloud!"));
                    return;
                }
            }
            // The shared password is cleared here, after the cloud check, so a refused login
            // leaves the previous value in place.
            GobalData.communicationPwd = "";

            // The password rule is identical to the other handlers: van_user "pwd" and a
            // device_type from 8280 through 42768 inclusive.
            if (ScreenNode.Obj.van_user.Equals("pwd") && ScreenNode.Obj.device_type >= 8280 && ScreenNode.Obj.device_type <= 42768)
            {
                string user_pwd = "";

                if (GobalData.RememberCommunicationPwds.TryGetValue(ScreenNode.Obj.seq_id, out user_pwd) == true)
                {
                    GobalData.communicationPwd = user_pwd;
                }
                else
                {
                    PasswordCommunicationForm passForm = new PasswordCommunicationForm();
                    passForm.Icon = this.Icon;
                    passForm.Config(ScreenNode.Obj.seq_id, true);
                    passForm.ShowDialog();
                    if (passForm.m_bModalClose == false)
                    {
                        return;
                    }
                }
            }
            #endregion

            // As with SD play, this status text is written before the busy check and stays even if
            // the request is dropped.
            statusInfoLabel.Text = GobalData.allcatalog.GetString("Switching to U disk play......");

            BrireLix.ScreenSendInfo g_callScreenSendInfo = new BrireLix.ScreenSendInfo();

            g_callScreenSendInfo.ScreenInfo = this.ScreenNode;
            // PlayUSB makes the worker switch the controller's play source to the USB disk.
            g_callScreenSendInfo.ThreadType = LedCommThreadType.PlayUSB;

            object[] InfoValue = { g_callScreenSendInfo.ThreadType, g_callScreenSendInfo };

            // Buttons are disabled only inside this branch, so a busy worker leaves the UI state
            // unchanged.
            if (false == this.bgWorker.IsBusy)
            {
                //选择禁用按钮冲突的线程   动态显示程序
                this.OnResetButtonEnable(false, ScreenNode.Obj.potocol_version);

                // 启动异步操作
                this.bgWorker.RunWorkerAsync(InfoValue);
            }
        }

        /// <summary>
        /// emmc播放右键菜单
        /// </summary>
        private void OnPlayingEMMCToolStripMenuItemClick(object sender, EventArgs e)
        {
            // This handler wraps the SD and USB flow in a try block. Its catch only logs.
            try
            {
                #region 判断是否需要登录
                // The null check sits inside the try, so the message box and return happen before
                // anything else is touched.
                if (this.ScreenNode == null)
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("Please Select a Screen Node!"));
                    return;
                }

                if (ScreenNode.Obj.network_mode == 3)
                {
                    if (GobalData.g_bVANSvrStatus == false)
                    {
                        MessageBox.Show(GobalData.allcatalog.GetString("Please login RENRIRA cloud!"));
                        return;
                    }
                }
                // The shared password is cleared here, after the selection and cloud checks, so an
                // early return leaves the previous value.
                GobalData.communicationPwd = "";

                if (ScreenNode.Obj.van_user.Equals("pwd") && ScreenNode.Obj.device_type >= 8280 && ScreenNode.Obj.device_type <= 42768)
                {
                    string user_pwd = "";

                    if (GobalData.RememberCommunicationPwds.TryGetValue(ScreenNode.Obj.seq_id, out user_pwd) == true)
                    {
                        GobalData.communicationPwd = user_pwd;
                    }
                    else
                    {
                        PasswordCommunicationForm passForm = new PasswordCommunicationForm();
                        passForm.Icon = this.Icon;
                        passForm.Config(ScreenNode.Obj.seq_id, true);
                        passForm.ShowDialog();
                        if (passForm.m_bModalClose == false)
                        {
                            return;
                        }
                    }
                }
                #endregion

                // The status line announces the switch before the busy check, as in the SD and USB
                // handlers.
                statusInfoLabel.Text = GobalData.allcatalog.GetString("Switching to emmc play......");

                BrireLix.ScreenSendInfo g_callScreenSendInfo = new BrireLix.ScreenSendInfo();

                g_callScreenSendInfo.ScreenInfo = this.ScreenNode;
                // PlayEMMC is the only difference from the SD and USB send info.
                g_callScreenSendInfo.ThreadType = LedCommThreadType.PlayEMMC;

                object[] InfoValue = { g_callScreenSendInfo.ThreadType, g_callScreenSendInfo };

                // Buttons are disabled only when the worker actually starts, so a dropped request
                // leaves them as they were.
                if (false == this.bgWorker.IsBusy)
                {
                    //选择禁用按钮冲突的线程   动态显示程序
                    this.OnResetButtonEnable(false, ScreenNode.Obj.potocol_version);

                    // 启动异步操作
                    this.bgWorker.RunWorkerAsync(InfoValue);
                }
            }
            catch (Exception ex)
            {
                // Unlike the clock and display handlers, this catch does not re-enable buttons.
                // Any failure after the disable call leaves them as they are.
                logger.ErrorFormat("OnPlayingEMMCToolStripMenuItemClick >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Opens the debug dialog for the selected screen after the cloud and password checks. No
        /// status text is shown when nothing suitable is selected.
        /// </summary>
        private void OnScreenDebug(object sender, EventArgs e)
        {
            try
            {
                // Dialog handlers take their screen from the tree selection, as the display
                // handlers do, and they do not use bgWorker.
                TreeNode selectedTreeNode = this.LeftView.treePanelView.programTreeView.SelectedNode;

                TreeNode screenTreeNode = GobalData.GetScreenNode(selectedTreeNode);

                if (screenTreeNode == null)
                {
                    return;
                }

                // The cast assumes the screen tree node's Tag holds the model ScreenNode. Any
                // other type throws, and the catch below logs it.
                LedshowYQ.Model.ScreenNode posScreenNode = (LedshowYQ.Model.ScreenNode)screenTreeNode.Tag;

                // pScreen is only a shorter name for the same model object, used for the
                // network_mode check.
                ScreenType pScreen = posScreenNode.Obj;

                #region 判断是否需要登录
                if (pScreen.network_mode == 3)
                {
                    if (GobalData.g_bVANSvrStatus == false)
                    {
                        MessageBox.Show(GobalData.allcatalog.GetString("Please login RENRIRA cloud!"));
                        return;
                    }
                }
                // The shared password is cleared here, after the cloud check, so a refused login
                // leaves the previous value in place.
                GobalData.communicationPwd = "";

                if (posScreenNode.Obj.van_user.Equals("pwd") && posScreenNode.Obj.device_type >= 8280 && posScreenNode.Obj.device_type <= 42768)
                {
                    string user_pwd = "";

                    if (GobalData.RememberCommunicationPwds.TryGetValue(posScreenNode.Obj.seq_id, out user_pwd) == true)
                    {
                        GobalData.communicationPwd = user_pwd;
                    }
                    else
                    {
                        PasswordCommunicationForm passForm = new PasswordCommunicationForm();
                        passForm.Icon = this.Icon;
                        passForm.Config(posScreenNode.Obj.seq_id, true);
                        passForm.ShowDialog();
                        if (passForm.m_bModalClose == false)
                        {
                            return;
                        }
                    }
                }
                #endregion

                // The debug form receives the whole node, so it works on the same model object the
                // tree holds.
                ScreenDebugForm posForm = new ScreenDebugForm(posScreenNode);

                // The window title gets the group and screen name appended, so each dialog shows
                // which controller it acts on.
                posForm.Text = posForm.Text + "   (" + posScreenNode.Parent.Name + " / " + posScreenNode.Obj.name + ")";
                posForm.Icon = this.Icon;
                // The modal call keeps this handler waiting until the debug dialog closes. Nothing
                // runs after it apart from the catch.
                posForm.ShowDialog();

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnScreenDebug >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Opens the dialog that sets the IP display flag for the selected screen. Its checks match
        /// the debug dialog.
        /// </summary>
        private void OnSetIPDisplayFlag(object sender, System.EventArgs e)
        {
            try
            {
                // The target screen is resolved from the tree selection in the same way as for the
                // debug dialog.
                TreeNode selectedTreeNode = this.LeftView.treePanelView.programTreeView.SelectedNode;

                TreeNode screenTreeNode = GobalData.GetScreenNode(selectedTreeNode);

                if (screenTreeNode == null)
                {
                    return;
                }

                // The same Tag cast as the debug handler applies. A failed cast ends in the logged
                // catch below.
                LedshowYQ.Model.ScreenNode posScreenNode = (LedshowYQ.Model.ScreenNode)screenTreeNode.Tag;

                ScreenType pScreen = posScreenNode.Obj;

                #region 判断是否需要登录
                if (pScreen.network_mode == 3)
                {
                    if (GobalData.g_bVANSvrStatus == false)
                    {
                        MessageBox.Show(GobalData.allcatalog.GetString("Please login RENRIRA cloud!"));
                        return;
                    }
                }
                // The shared password is cleared here, after the cloud check, so a refused login
                // leaves the previous value in place.
                GobalData.communicationPwd = "";

                if (posScreenNode.Obj.van_user.Equals("pwd") && posScreenNode.Obj.device_type >= 8280 && posScreenNode.Obj.device_type <= 42768)
                {
                    string user_pwd = "";

                    if (GobalData.RememberCommunicationPwds.TryGetValue(posScreenNode.Obj.seq_id, out user_pwd) == true)
                    {
                        GobalData.communicationPwd = user_pwd;
                    }
                    else
                    {
                        PasswordCommunicationForm passForm = new PasswordCommunicationForm();
                        passForm.Icon = this.Icon;
                        passForm.Config(posScreenNode.Obj.seq_id, true);
                        passForm.ShowDialog();
                        if (passForm.m_bModalClose == false)
                        {
                            return;
                        }
                    }
                }
                #endregion

                // The IP display flag form gets the node itself, and the dialog opens only after
                // both gates have passed.
                IPDisplayFlagForm posForm = new IPDisplayFlagForm(posScreenNode);

                posForm.Text = posForm.Text + "   (" + posScreenNode.Parent.Name + " / " + posScreenNode.Obj.name + ")";
                posForm.Icon = this.Icon;
                // The dialog is modal, so the handler returns only after the user closes it.
                posForm.ShowDialog();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnSetIPDisplayFlag >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Opens the server address dialog for the selected screen. Two searches for client-mode
        /// boards start first on their own threads, so the broadcast list can refresh while the
        /// dialog is open.
        /// </summary>
        private void OnOnlineSetServerInfo(object sender, System.EventArgs e)
        {
            try
            {
                // The search threads are fire-and-forget. A failure to start them is logged and
                // does not stop the dialog from opening.
                Thread myThread = new Thread(delegate () { GobalData.cmdUtils.OnSearchClientModeAndBoardListSecond(false); }); myThread.Start();
                // Both searches run in parallel with each other and with the dialog below, and
                // each is passed false.
                Thread myThread2 = new Thread(delegate () { GobalData.cmdUtils.OnSearchClientModeAndBoardList(false); }); myThread2.Start();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnOnlineSetServerInfo >> ERROR>{0:s}", ex.Message);
            }

            try
            {
                // The screen is resolved only after the search threads have started, so they run
                // even when nothing suitable is selected.
                TreeNode selectedTreeNode = this.LeftView.treePanelView.programTreeView.SelectedNode;

                TreeNode screenTreeNode = GobalData.GetScreenNode(selectedTreeNode);

                if (screenTreeNode == null)
                {
                    return;
                }

                // A Tag that is not a model ScreenNode makes this cast throw, and the second catch
                // logs it.
                LedshowYQ.Model.ScreenNode posScreenNode = (LedshowYQ.Model.ScreenNode)screenTreeNode.Tag;

                ScreenType pScreen = posScreenNode.Obj;

                #region 判断是否需要登录
                if (pScreen.network_mode == 3)
                {
                    if (GobalData.g_bVANSvrStatus == false)
                    {
                        MessageBox.Show(GobalData.allcatalog.GetString("Please login RENRIRA cloud!"));
                        return;
                    }
                }
                // The flow then splits on the device password test. Boards that need a
                // communication password use that check, and all others must pass the general
                // PasswordForm instead.
                GobalData.communicationPwd = "";

                // Boards in the password range get the communication password dialog. All other
                // boards get the general password dialog in the else branch.
                if (posScreenNode.Obj.van_user.Equals("pwd") && posScreenNode.Obj.device_type >= 8280 && posScreenNode.Obj.device_type <= 42768)
                {
                    string user_pwd = "";

                    if (GobalData.RememberCommunicationPwds.TryGetValue(posScreenNode.Obj.seq_id, out user_pwd) == true)
                    {
                        GobalData.communicationPwd = user_pwd;
                    }
                    else
                    {
                        PasswordCommunicationForm passForm = new PasswordCommunicationForm();
                        passForm.Icon = this.Icon;
                        passForm.Config(posScreenNode.Obj.seq_id, true);
                        passForm.ShowDialog();
                        if (passForm.m_bModalClose == false)
	                    {
                            return;
	                    }
                    }

                    // The server form is created only after the password gate has passed, on both
                    // branches.
                    SetServerIPPortForm posForm = new SetServerIPPortForm();

                    // posScreenNode was dereferenced earlier, so on this path the empty-key branch
                    // is never taken.
                    posForm.ScreenKey = posScreenNode == null ? "" : posScreenNode.Obj.seq_id;
                    posForm.DebugForm = 0;

                    // When no local IP has been chosen yet, the first local address is used and
                    // stored for later calls. If there is no local address, UseIP stays empty.
                    if (string.IsNullOrEmpty(GobalData.UseIP))
                    {
                        // The null and count checks protect the LocalIP[0] read. With no local
                        // addresses, UseIP stays empty and is passed on as it is.
                        if (GobalData.LocalIP != null && GobalData.LocalIP.Count > 0)
                        {
                            GobalData.UseIP = GobalData.LocalIP[0];
                        }
                    }

                    // The broadcast list is passed as it stands when the dialog opens, and the
                    // search threads started above may still be updating it.
                    posForm.Config(this.BroadCastList, posScreenNode, GobalData.UseIP);

                    posForm.Text = posForm.Text + "   (" + posScreenNode.Parent.Name + " / " + posScreenNode.Obj.name + ")";
                    posForm.Icon = this.Icon;
                    posForm.ShowDialog();
                }
                else
                {
                    // Screens outside the communication-password rule still need the general
                    // password before the server settings can be changed.
                    PasswordForm passForm = new PasswordForm();
                    passForm.Icon = this.Icon;
                    // The general password form takes no seq_id, so this check is not tied to a
                    // particular controller and nothing is remembered per seq_id.
                    passForm.Config("");
                    passForm.ShowDialog();
                    // A dialog closed without confirmation ends the handler, and the server form
                    // is never created.
                    if (passForm.m_bModalClose == false)
                    {
                        return;
                    }

                    // This branch repeats the setup of the password-range branch, so a change to
                    // one has to be copied to the other.
                    SetServerIPPortForm posForm = new SetServerIPPortForm();

                    posForm.ScreenKey = posScreenNode == null ? "" : posScreenNode.Obj.seq_id;
                    posForm.DebugForm = 0;

                    if (string.IsNullOrEmpty(GobalData.UseIP))
                    {
                        if (GobalData.LocalIP != null && GobalData.LocalIP.Count > 0)
                        {
                            GobalData.UseIP = GobalData.LocalIP[0];
                        }
                    }

                    // This branch passes the same broadcast list and the same UseIP value as the
                    // password-range branch.
                    posForm.Config(this.BroadCastList, posScreenNode, GobalData.UseIP);

                    posForm.Text = posForm.Text + "   (" + posScreenNode.Parent.Name + " / " + posScreenNode.Obj.name + ")";
                    posForm.Icon = this.Icon;
                    posForm.ShowDialog();
                }
                
                #endregion


            }
            catch (Exception ex)
            {
                // Errors from the dialog part are logged under the same handler name as failures
                // to start the threads.
                logger.ErrorFormat("OnOnlineSetServerInfo >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 设置输出类型
        /// </summary>
        private void OnSetOutputType(object sender, System.EventArgs e)
        {
            try
            {
                // The output type handler follows the server address flow without the search
                // threads or the local IP step.
                TreeNode selectedTreeNode = this.LeftView.treePanelView.programTreeView.SelectedNode;

                TreeNode screenTreeNode = GobalData.GetScreenNode(selectedTreeNode);

                if (screenTreeNode == null)
                {
                    return;
                }

                LedshowYQ.Model.ScreenNode posScreenNode = (LedshowYQ.Model.ScreenNode)screenTreeNode.Tag;

                ScreenType pScreen = posScreenNode.Obj;

                #region 判断是否需要登录
                // Only network_mode 3 needs the cloud login, and it is checked before either
                // password dialog.
                if (pScreen.network_mode == 3)
                {
                    if (GobalData.g_bVANSvrStatus == false)
                    {
                        MessageBox.Show(GobalData.allcatalog.GetString("Please login RENRIRA cloud!"));
                        return;
                    }
                }
                // The shared password is cleared here, after the cloud check, so a refused login
                // leaves the previous value in place.
                GobalData.communicationPwd = "";

                if (posScreenNode.Obj.van_user.Equals("pwd") && posScreenNode.Obj.device_type >= 8280 && posScreenNode.Obj.device_type <= 42768)
                {
                    string user_pwd = "";

                    if (GobalData.RememberCommunicationPwds.TryGetValue(posScreenNode.Obj.seq_id, out user_pwd) == true)
                    {
                        GobalData.communicationPwd = user_pwd;
                    }
                    else
                    {
                        PasswordCommunicationForm passForm = new PasswordCommunicationForm();
                        passForm.Icon = this.Icon;
                        passForm.Config(posScreenNode.Obj.seq_id, true);
                        passForm.ShowDialog();
                        if (passForm.m_bModalClose == false)
	                    {
                            return;
	                    }
                    }

                    // After a remembered or confirmed communication password, the output type form
                    // is opened for the resolved node.
                    OutputTypeForm posForm = new OutputTypeForm(posScreenNode);

                    posForm.Text = posForm.Text + "   (" + posScreenNode.Parent.Name + " / " + posScreenNode.Obj.name + ")";
                    posForm.Icon = this.Icon;
                    posForm.ShowDialog();
                }
                else
                {
                    PasswordForm passForm = new PasswordForm();
                    passForm.Icon = this.Icon;
                    passForm.Config("");
                    passForm.ShowDialog();
                    // Dismissing the general password dialog returns before the output type dialog
                    // is created.
                    if (passForm.m_bModalClose == false)
                    {
                        return;
                    }

                    // This is the same dialog as in the password-range branch, reached after the
                    // general password instead.
                    OutputTypeForm posForm = new OutputTypeForm(posScreenNode);

                    posForm.Text = posForm.Text + "   (" + posScreenNode.Parent.Name + " / " + posScreenNode.Obj.name + ")";
                    posForm.Icon = this.Icon;
                    posForm.ShowDialog();
                }
                
                #endregion

            }
            catch (Exception ex)
            {
                // Failures are logged with only the message, and no dialog is left open because
                // ShowDialog had not yet returned.
                logger.ErrorFormat("OnSetOutputType >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 设置工作模式
        /// </summary>
        private void OnSetWorkmode(object sender, System.EventArgs e)
        {
            try
            {
                // The work mode handler has the same structure as the output type handler and
                // differs only in the form it opens.
                TreeNode selectedTreeNode = this.LeftView.treePanelView.programTreeView.SelectedNode;

                TreeNode screenTreeNode = GobalData.GetScreenNode(selectedTreeNode);

                if (screenTreeNode == null)
                {
                    return;
                }

                LedshowYQ.Model.ScreenNode posScreenNode = (LedshowYQ.Model.ScreenNode)screenTreeNode.Tag;

                ScreenType pScreen = posScreenNode.Obj;

                #region 判断是否需要登录
                // Cloud login is required before either password dialog for screens in
                // network_mode 3.
                if (pScreen.network_mode == 3)
                {
                    if (GobalData.g_bVANSvrStatus == false)
                    {
                        MessageBox.Show(GobalData.allcatalog.GetString("Please login RENRIRA cloud!"));
                        return;
                    }
                }
                // The shared password is cleared here, after the cloud check, so a refused login
                // leaves the previous value in place.
                GobalData.communicationPwd = "";

                if (posScreenNode.Obj.van_user.Equals("pwd") && posScreenNode.Obj.device_type >= 8280 && posScreenNode.Obj.device_type <= 42768)
                {
                    string user_pwd = "";

                    if (GobalData.RememberCommunicationPwds.TryGetValue(posScreenNode.Obj.seq_id, out user_pwd) == true)
                    {
                        GobalData.communicationPwd = user_pwd;
                    }
                    else
                    {
                        PasswordCommunicationForm passForm = new PasswordCommunicationForm();
                        passForm.Icon = this.Icon;
                        passForm.Config(posScreenNode.Obj.seq_id, true);
                        passForm.ShowDialog();
                        if (passForm.m_bModalClose == false)
	                    {
                            return;
	                    }
                    }

                    // Boards in the password range reach the work mode form once the communication
                    // password is remembered or confirmed.
                    WorkModeForm posForm = new WorkModeForm(posScreenNode);

                    posForm.Text = posForm.Text + "   (" + posScreenNode.Parent.Name + " / " + posScreenNode.Obj.name + ")";
                    posForm.Icon = this.Icon;
                    posForm.ShowDialog();
                }
                else
                {
                    PasswordForm passForm = new PasswordForm();
                    passForm.Icon = this.Icon;
                    passForm.Config("");
                    passForm.ShowDialog();
                    // Without confirming the general password, the work mode dialog is not shown.
                    if (passForm.m_bModalClose == false)
                    {
                        return;
                    }

                    // Boards outside the range reach the same form after the general password
                    // dialog has been confirmed.
                    WorkModeForm posForm = new WorkModeForm(posScreenNode);

                    posForm.Text = posForm.Text + "   (" + posScreenNode.Parent.Name + " / " + posScreenNode.Obj.name + ")";
                    posForm.Icon = this.Icon;
                    posForm.ShowDialog();
                }
                
                #endregion

            }
            catch (Exception ex)
            {
                // Failures are logged with the handler name and the exception message only.
                logger.ErrorFormat("OnSetWorkmode >> ERROR>{0:s}", ex.Message);
            }
        }
        #endregion
    }
}
