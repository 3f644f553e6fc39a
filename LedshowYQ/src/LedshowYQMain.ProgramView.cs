/*
 * Handles the main form's program-tree actions: reading a card log or setting a liquid threshold
 * for the screen that owns the selected node, and deleting, copying, pasting and moving nodes up.
 * Each handler starts from LeftView.treePanelView.programTreeView.SelectedNode and picks a branch
 * from the node's Level or the runtime type of its Tag. Edits keep two structures in step: the
 * TreeView nodes and the model lists (ScreenNode.Children, ProgramInfoNode.Children,
 * ScreenNode.Obj.Items). Shared state passes between handlers: GobalData.communicationPwd is
 * cleared before each device dialog, this.CopyType is read by paste, and this.programSaved is
 * cleared after edits. Each method catches all exceptions and only logs ex.Message through logger,
 * so the user sees no error.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LedshowYQ.Model;
using log4net;
using LedshowYQ.GlobalView;
using LedshowYQ.UserView;
using LedshowYQ.CommView;
using System.Xml;
using Alrerel.Xml;
using Alrerel.DynamicallyPre;
using Alrerel.Utils.Helper;
using Alrerel.Utils;

namespace LedshowYQ
{
    public partial class LedshowYQMain
    {
        /// <summary>
        /// Resolves the screen that owns the selected node, checks the cloud login for VAN screens,
        /// gets a communication password when the device needs one, and then opens GetLogForm
        /// modally for that screen.
        /// </summary>
        private void OnGetCardLog(object sender, EventArgs e)
        {
            try
            {
                TreeNode sourceSelectNode = LeftView.treePanelView.programTreeView.SelectedNode;
                // GetScreenNode maps the selection, at any depth, to its screen's TreeNode. A null
                // result ends the handler without a message, so nothing visible happens.
                System.Windows.Forms.TreeNode screenTreeNode = GobalData.GetScreenNode(sourceSelectNode);
                if (screenTreeNode == null) { return; }
                // The screen TreeNode's Tag must be a ScreenNode. Any other Tag makes the cast
                // throw InvalidCastException, which the catch below only logs.
                ScreenNode sendParamScreenNode = (ScreenNode)screenTreeNode.Tag;
                ScreenType s = sendParamScreenNode.Obj;
                // VAN-mode screens are reached through the cloud service. If g_bVANSvrStatus is
                // false, the user is prompted to log in and the handler stops before any password
                // or log dialog opens.
                if (s.network_mode == NetworkMode.VAN_TYPE)
                {
                    if (!GobalData.g_bVANSvrStatus)
                    {
                        //云平台账号未登录
                        MessageBox.Show(GobalData.allcatalog.GetString("Please login RENRIRA cloud!"));
                        return;
                    }
                }
                // Cleared on every run so a password set by an earlier operation on another screen
                // is not sent with this one. For devices outside the password rule below, it stays
                // empty.
                GobalData.communicationPwd = "";
                // A communication password is needed only when van_user is exactly "pwd" and
                // device_type lies in the inclusive range 8280 to 42768. For example, 8280 and
                // 42768 qualify, while 8279 and 42769 skip this block. A null van_user makes
                // Equals throw, and the catch logs it.
                if (sendParamScreenNode.Obj.van_user.Equals("pwd") && sendParamScreenNode.Obj.device_type >= 8280 && sendParamScreenNode.Obj.device_type <= 42768)
                {
                    string getPwd = "";
                    // Remembered passwords are keyed by the screen's seq_id. A hit copies the
                    // password into communicationPwd and skips the dialog entirely.
                    if (GobalData.RememberCommunicationPwds.TryGetValue(sendParamScreenNode.Obj.seq_id, out getPwd))
                    {
                        GobalData.communicationPwd = getPwd;
                    }
                    else
                    {
                        //弹出密码输入框   send
                        PasswordCommunicationForm pc = new PasswordCommunicationForm();
                        pc.Icon = this.Icon;
                        // The dialog is configured for this seq_id. If m_bModalClose is still
                        // false after the modal dialog returns, the handler returns and the log
                        // form never opens.
                        pc.Config(sendParamScreenNode.Obj.seq_id,true);
                        pc.ShowDialog();
                        if (!pc.m_bModalClose) return;
                    }

                }
                GetLogForm g = new GetLogForm();

                // Appends the screen node's parent name and the screen name to the dialog title.
                // For example, a parent "G1" and a screen "S1" give the suffix "   (G1 / S1)".
                g.Text += "   (" + sendParamScreenNode.Parent.Name + " / " + sendParamScreenNode.Obj.name + ")";
                g.Icon = this.Icon;
                // GetLogForm gets the screen through Config after construction. LiquidAlarm below
                // takes it through its constructor instead.
                g.Config(sendParamScreenNode);
                g.ShowDialog();
            }
            catch (Exception ex)
            {
                // Only the message text is logged with a fixed method prefix. The stack trace is
                // dropped and no message box is shown.
                logger.ErrorFormat("OnGetCardLog >> ERROR>{0:s}", ex.Message);
            }
        }
        #region 设置进水阈值
        /// <summary>
        /// Follows the same screen lookup, VAN login check and password rule as OnGetCardLog.
        /// Devices outside the communication-password rule must instead pass PasswordForm before
        /// LiquidAlarm opens.
        /// </summary>
        private void OnSetLiquidThreshold(object sender, EventArgs e)
        {
            try
            {
                // Reset before the selection lookup, so even an early return leaves
                // communicationPwd empty rather than holding a previous value.
                GobalData.communicationPwd = "";
                TreeNode sourceSelectNode = LeftView.treePanelView.programTreeView.SelectedNode;
                System.Windows.Forms.TreeNode screenTreeNode = GobalData.GetScreenNode(sourceSelectNode);
                if (screenTreeNode == null) { return; }
                ScreenNode sendParamScreenNode = (ScreenNode)screenTreeNode.Tag;
                ScreenType s = sendParamScreenNode.Obj;
                if (s.network_mode == NetworkMode.VAN_TYPE)
                {
                    if (!GobalData.g_bVANSvrStatus)
                    {
                        //云平台账号未登录
                        MessageBox.Show(GobalData.allcatalog.GetString("Please login RENRIRA cloud!"));
                        return;
                    }
                }

                // Uses the same rule as the card-log handler: van_user "pwd" and device_type from
                // 8280 to 42768 inclusive. A remembered password for seq_id is reused; otherwise
                // the communication-password dialog runs.
                if (sendParamScreenNode.Obj.van_user.Equals("pwd") && sendParamScreenNode.Obj.device_type >= 8280 && sendParamScreenNode.Obj.device_type <= 42768)
                {
                    string getPwd = "";
                    if (GobalData.RememberCommunicationPwds.TryGetValue(sendParamScreenNode.Obj.seq_id, out getPwd))
                    {
                        GobalData.communicationPwd = getPwd;
                    }
                    else
                    {
                        //弹出密码输入框   send
                        PasswordCommunicationForm pc = new PasswordCommunicationForm();
                        pc.Icon = this.Icon;
                        pc.Config(sendParamScreenNode.Obj.seq_id,true);
                        pc.ShowDialog();
                        if (!pc.m_bModalClose) return;
                    }
                }
                else
                {
                    // Reached for every screen outside the communication-password rule, including
                    // non-VAN screens. PasswordForm is configured with an empty string.
                    PasswordForm pf = new PasswordForm();
                    pf.Icon = this.Icon;
                    pf.Config("");
                    pf.ShowDialog();
                    if (!pf.m_bModalClose) return;
                    // Two checks must both pass. m_bModalClose must be true, and m_nCloseResult
                    // must be 0 or 1. Any other result, for example 2, returns without opening
                    // LiquidAlarm.
                    if (pf.m_nCloseResult != 0 && pf.m_nCloseResult != 1) { return; }
                }
                // The screen node is passed through the constructor. The title gets the same "
                // (parent / screen)" suffix used by the log dialog.
                LiquidAlarm l = new LiquidAlarm(sendParamScreenNode);
                l.Text += "   (" + sendParamScreenNode.Parent.Name + " / " + sendParamScreenNode.Obj.name + ")";
                l.Icon = this.Icon;
                l.ShowDialog();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnSetLiquidThreshold >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// 开关定时器
        /// </summary>
        /// <param name="enabledValue"></param>
        public void OnOpenCloseServerTimer(bool enabledValue)
        {
            try
            {
                ServerTimer.Enabled = enabledValue;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnOpenCloseServerTimer >> ERROR>{0:s}", ex.Message);
            }
        }
        #endregion
        /// <summary>
        /// 删除节点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void OnDeleteProgramtoolStripButtonClick(object sender, EventArgs e)
        {
            // Deletion depends on tree depth. Levels 0 and 1 are refused with a message. Level 2
            // removes either the bulletin node or a program, and a screen must keep at least one
            // program. Level 3 removes a zone through a per-type delete handler and then renumbers
            // the zones of its program.
            try
            {
                TreeNode selectNode = LeftView.treePanelView.programTreeView.SelectedNode;
                if (selectNode != null)
                {
                    // The level checks run in order, and only one branch runs. A node deeper than
                    // level 3 matches none of them, but it still reaches the unsaved flag below.
                    if (selectNode.Level == 0)
                    {
                        MessageBox.Show(GobalData.allcatalog.GetString("You can not delete group node!"));
                    }
                    else if (selectNode.Level == 1)
                    {
                        MessageBox.Show(GobalData.allcatalog.GetString("You can not delete screen node!"));
                    }
                    else if (selectNode.Level == 2)
                    {
                        // A bulletin node is not deleted from the model. Instead the bulletin list
                        // is emptied and saved as an empty file. The path is bulletinPath + the
                        // screen's unique_identifier + "_bulletin.xml"; for example, an identifier
                        // "abc" gives bulletinPath + "abc_bulletin.xml", written under
                        // ProjectPath.
                        if (selectNode.Tag is BulletinType)
                        {
                            // This uses the form's ScreenNode property, not selectNode.Parent. The
                            // branch therefore requires that property to already point at the
                            // screen that owns the selected bulletin.
                            LedScreen.DeleteActiveObj(GobalData.MainForm.ScreenNode.DisplayKey);
                            ScreenNode.Bulletins.Items.Clear();
                            ScreenNode.Obj.bulletin_path = GobalData.bulletinPath+ScreenNode.Obj.unique_identifier + "_bulletin.xml";
                            // 保存文件
                            ScreenNode.Bulletins.SaveToFile(GobalData.ProjectPath+ScreenNode.Obj.bulletin_path);
                            //清除节点
                            selectNode.Remove();
                        }
                        else
                        {
                            //删除节点
                            ScreenNode selectScreenNode = (ScreenNode)selectNode.Parent.Tag;
                            // A screen must keep at least one program. If this is its only child,
                            // the user is told so and the handler returns before the confirmation
                            // prompt.
                            if (selectScreenNode.Children.Count == 1)
                            {
                                MessageBox.Show(GobalData.allcatalog.GetString("At least one of the program on the screen"));
                                return;
                            }
                            //先标题、再内容
                            string caption = GobalData.allcatalog.GetString("Prompt");
                            string txt = GobalData.allcatalog.GetString("Continue to delete the program?");
                            // Only OK continues. Cancel or closing the box returns, so
                            // programSaved is not cleared.
                            DialogResult result = MessageBox.Show(txt, caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                            if (result != DialogResult.OK) return;
                            // The program is removed from the LedScreen preview first, keyed by
                            // the form's ScreenNode.DisplayKey and ProgramInfoNode's
                            // unique_identifier. The remaining work is then handed to
                            // OnDeleteProgramClick with null arguments.
                            LedScreen.DeleteProgram(GobalData.MainForm.ScreenNode.DisplayKey, ProgramInfoNode.Obj.unique_identifier);
                            OnDeleteProgramClick(null, null);
                        }
                    }
                    else if (selectNode.Level == 3)
                    {
                        //先标题、再内容
                        string caption = GobalData.allcatalog.GetString("Prompt");
                        string txt = GobalData.allcatalog.GetString("Continue to delete the zone?");
                        DialogResult result = MessageBox.Show(txt, caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                        // Cancelling here returns before the preview object is removed and before
                        // the zone order is refreshed.
                        if (result != DialogResult.OK) return;
                        // The parent program is captured before the type-specific delete runs, so
                        // its zones can be renumbered afterwards with
                        // OnRefreshAreaOrderByTreeNode.
                        ProgramInfoNode DeleteNode = (ProgramInfoNode)selectNode.Parent.Tag;
                        // The active preview object is removed for every zone type, including
                        // types that have no delete handler below.
                        LedScreen.DeleteActiveObj(GobalData.MainForm.ScreenNode.DisplayKey);
                        object selectedItem = selectNode.Tag;
                        // Dispatch is by the Tag's runtime type, and each handler is called with
                        // null sender and args. An AudioNode, or any type not listed, calls no
                        // delete handler, but the zone order is still refreshed.
                        if (selectedItem is PictureNode)
                        {
                            //执行删除图片操作
                            OnDeletePictureClick(null, null);
                        }
                        else if (selectedItem is WeatherNode)
                        {
                            //删除天气
                            OnDeleteWeatherClick(null, null);
                        }
                        else if (selectedItem is VideoNode)
                        {
                            //删除视频
                            OnDeleteVideoClick(null, null);
                        }
                        else if (selectedItem is AudioNode)
                        {
                        }
                        else if (selectedItem is ClockNode)
                        {
                            //删除时间
                            OnDeleteClockPanelClick(null, null);
                        }
                        else if (selectedItem is TimeNode)
                        {
                            //删除时间
                            OnDeleteTimePanelClick(null, null);
                        }
                        else if (selectedItem is CountDownNode)
                        {
                            //删除计时器
                            OnDeleteCountDownPanelClick(null, null);
                        }
                        else if (selectedItem is SensorNode)
                        {
                            //删除传感器
                            OnDeleteSensorPanelClick(null, null);
                        }
                        else if (selectedItem is DatabaseNode)
                        {
                            //删除数据库
                            OnDeleteDBPanelClick(null, null);
                        }
                        else if (selectedItem is AnimationNode)
                        {
                            //删除动画
                            OnDeleteAnimationPanelClick(null, null);
                        }
                        else if (selectedItem is ColorTextNode)
                        {
                            //删除彩色文本
                            OnDeleteColorTextPanelClick(null, null);
                        }
                        else if (selectedItem is DynamicNode)
                        {
                            //删除动态文本
                            OnDeleteDynamicPanelClick(null, null);
                        }
                        else if (selectedItem is TTSNode)
                        {
                            //删除语音播报
                            OnDeleteTTSPanelClick(null, null);
                        }
                        else if (selectedItem is JsonNode)
                        {
                            //删除外部数据源
                            OnDeleteJsonPanelClick(null, null);
                        }
                        else if (selectedItem is NvrNode)
                        {
                            //删除NVR
                            OnDeleteNvrPanelClick(null, null);
                        }
                        // Zones are renumbered on the captured parent program after the delete
                        // handler has run, whichever branch was taken.
                        OnRefreshAreaOrderByTreeNode(DeleteNode);
                    }
                    // Runs for every selected node that did not return early, including the
                    // refused level-0 and level-1 cases. After those, the project is also marked
                    // unsaved.
                    this.programSaved = false;
                }
                else
                {
                    // With no selection, nothing changes and programSaved keeps its value.
                    MessageBox.Show(GobalData.allcatalog.GetString("Please select a node!"));
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnDeleteProgramtoolStripButtonClick >> ERROR>{0:s}", ex.Message);
            }
        }
        #region  复制节点事件
        /// <summary>
        /// 复制节点事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCopyProgramToolStripButtonClick(object sender, EventArgs e)
        {
            // Copies the selected node's model object through a per-type clipboard method chosen
            // by the Tag's runtime type. A null selection throws NullReferenceException, which the
            // catch logs. Tags with no matching branch, such as a ScreenNode, copy nothing.
            try
            {
                TreeNode sourceTreeNode = LeftView.treePanelView.programTreeView.SelectedNode;
                if (sourceTreeNode.Tag is ProgramInfoNode)
                {
                    ProgramInfoNode sourceObj = (ProgramInfoNode)sourceTreeNode.Tag;
                    OnCopyProgramToClipboard(sourceObj);
                }
                else if (sourceTreeNode.Tag is PictureNode)
                {
                    PictureNode sourceObj = (PictureNode)sourceTreeNode.Tag;
                    OnCopyPictureToClipboard(sourceObj);
                }
                else if (sourceTreeNode.Tag is VideoNode)
                {
                    VideoNode sourceObj = (VideoNode)sourceTreeNode.Tag;
                    OnCopyVideoToClipboard(sourceObj);
                }
                else if (sourceTreeNode.Tag is TimeNode)
                {
                    TimeNode sourceObj = (TimeNode)sourceTreeNode.Tag;
                    OnCopyTimePanelToClipboard(sourceObj);
                }
                else if (sourceTreeNode.Tag is ClockNode)
                {
                    ClockNode sourceObj = (ClockNode)sourceTreeNode.Tag;
                    OnCopyClockPanelToClipboard(sourceObj);
                }
                else if (sourceTreeNode.Tag is CountDownNode)
                {
                    CountDownNode sourceObj = (CountDownNode)sourceTreeNode.Tag;
                    OnCopyCountDownPanelToClipboard(sourceObj);
                }
                else if (sourceTreeNode.Tag is SensorNode)
                {
                    SensorNode sourceObj = (SensorNode)sourceTreeNode.Tag;
                    OnCopySensorPanelToClipboard(sourceObj);
                }
                else if (sourceTreeNode.Tag is DatabaseNode)
                {
                    DatabaseNode sourceObj = (DatabaseNode)sourceTreeNode.Tag;
                    OnCopyDatabaseToClipboard(sourceObj);
                }
                else if (sourceTreeNode.Tag is AnimationNode)
                {
                    AnimationNode sourceObj = (AnimationNode)sourceTreeNode.Tag;
                    CopyAnimationToClipboard(sourceObj);
                }
                else if (sourceTreeNode.Tag is ColorTextNode)
                {
                    ColorTextNode sourceObj = (ColorTextNode)sourceTreeNode.Tag;
                    CopyColorfulSubtitleToClipboard(sourceObj);
                }
                else if (sourceTreeNode.Tag is DynamicNode)
                {
                    DynamicNode sourceObj = (DynamicNode)sourceTreeNode.Tag;
                    CopyDynamicToClipboard(sourceObj);
                }
                else if (sourceTreeNode.Tag is JsonNode)
                {
                    JsonNode sourceObj = (JsonNode)sourceTreeNode.Tag;
                    CopyJsonToClipboard(sourceObj);
                }
                // The paste button is enabled after any copy attempt, even when no branch matched.
                // Paste itself returns early when CopyType is null.
                pasteProgramToolStripButton.Enabled = true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnCopyProgramToolStripButtonClick >> ERROR>{0:s}", ex.Message);
            }
        }
        #endregion
        #region 粘贴节点事件 
        /// <summary>
        /// 粘贴节点事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPasteProgramToolStripButtonClick(object sender, EventArgs e)
        {
            try
            {
                // Nothing has been copied, so paste does nothing and the unsaved flag is left
                // untouched.
                if (!(this.CopyType != null))
                {
                    return;
                }
                // The project is marked unsaved before the paste is known to succeed, so even a
                // paste that fails in the catch leaves it unsaved.
                this.programSaved = false;
                string name = "";
                TreeNode selectTreeNode = LeftView.treePanelView.programTreeView.SelectedNode;
                if (this.CopyType is ProgramInfoNode)
                {
                    // The copied program gets a fresh GUID so it does not share unique_identifier
                    // with its source. The tree lookup that selects the new node afterwards
                    // searches by this new identifier.
                    ProgramInfoNode pin = OnGetProgramFromClipboard();
                    pin.Obj.unique_identifier = Alrerel.Utils.Helper.GlobalHelper.OnCreateGuid();
                    int lastIndex;

                    // A program can be pasted onto a screen or onto a program, which places it
                    // under that program's screen. Any other selection leaves the program unnamed
                    // and unattached, and nothing is added below.
                    if (selectTreeNode.Tag is ScreenNode)
                    {
                        ScreenNode n = (ScreenNode)selectTreeNode.Tag;
                        // OnGetTreeNodeName returns the new order and, through lastIndex, the
                        // number used in the name. For example, lastIndex 3 with an English
                        // catalog gives "Program-3". The file path becomes projectProgramListPath
                        // + screen unique_identifier + "-Program-3.xml".
                        int nTemp = OnGetTreeNodeName(selectTreeNode, 2, "Program", out lastIndex);
                        string pName = GobalData.allcatalog.GetString("Program") + "-" + lastIndex;


                        pin.Obj.order = nTemp;
                        name = pName;
                        pin.Obj.name = name;
                        pin.Parent = (ScreenNode)selectTreeNode.Tag;
                        // Device type is taken from the target screen as a string. It is assigned
                        // again from the screen when the program is attached below.
                        pin.Obj.DeviceType = n.Obj.device_type.ToString();

                        pin.Obj.path = GobalData.projectProgramListPath + ((ScreenNode)selectTreeNode.Tag).Obj.unique_identifier + "-" + pin.Obj.name + ".xml";
                    }
                    else if (selectTreeNode.Tag is ProgramInfoNode)
                    {
                        ProgramInfoNode n = (ProgramInfoNode)selectTreeNode.Tag;
                        int nTemp = OnGetTreeNodeName(selectTreeNode, 2, "Program", out lastIndex);
                        string pName = GobalData.allcatalog.GetString("Program") + "-" + lastIndex;

                        pin.Obj.order = nTemp;
                        name = pName;
                        pin.Obj.name = name;
                        pin.Parent = (ScreenNode)selectTreeNode.Parent.Tag;
                        // The sibling program's DeviceType is copied first. It is then overwritten
                        // with the parent screen's device_type when the program is attached, so
                        // the screen's value wins.
                        pin.Obj.DeviceType = n.Obj.DeviceType;
                        // The path uses the parent screen's identifier, because the selected
                        // program's own identifier is not part of program file names.
                        pin.Obj.path = GobalData.projectProgramListPath + ((ScreenNode)selectTreeNode.Parent.Tag).Obj.unique_identifier + "-" + pin.Obj.name + ".xml";
                    }

                    if (pin != null)
                    {
                        TreeNode treeNode = new TreeNode();
                        treeNode.Text = pin.Obj.name;
                        treeNode.ImageIndex = (int)ImageType.Program;
                        treeNode.SelectedImageIndex = (int)ImageType.Program;
                        treeNode.StateImageIndex = 4;
                        treeNode.Tag = pin;
                        // Attaching updates three places in order: the screen's Children, the
                        // screen's Obj.Items through an XML program type built from pin, and then
                        // the tree through OnLoadPatserProgramTreeNode. Missing any step would
                        // leave the model, the saved XML and the tree out of step.
                        if (selectTreeNode.Tag is ScreenNode)
                        {
                            ScreenNode SelectNode = (ScreenNode)selectTreeNode.Tag;
                            pin.Obj.DeviceType = SelectNode.Obj.device_type.ToString();
                            SelectNode.Children.Add(pin);
                            //Xml
                            ScreenProgramType spt = GobalData.xmlHelper.OnCreateProgramTypeForProgramInfo(pin);
                            SelectNode.Obj.Items.Add(spt);
                            LeftView.treePanelView.OnLoadPatserProgramTreeNode(selectTreeNode, pin, false, true);
                        }
                        else if (selectTreeNode.Tag is ProgramInfoNode)
                        {
                            // When pasting onto a program, its parent screen is the owner, so the
                            // new program becomes a sibling of the selected one.
                            ScreenNode treeNodeTagScreen = (ScreenNode)selectTreeNode.Parent.Tag;
                            pin.Obj.DeviceType = treeNodeTagScreen.Obj.device_type.ToString();
                            treeNodeTagScreen.Children.Add(pin);
                            ScreenProgramType spt = GobalData.xmlHelper.OnCreateProgramTypeForProgramInfo(pin);
                            treeNodeTagScreen.Obj.Items.Add(spt);
                            LeftView.treePanelView.OnLoadPatserProgramTreeNode(selectTreeNode.Parent, pin, false, true);
                        }
                        // the program's node in the tree is the one OnLoadPatserProgramTreeNode added
                        LeftView.treePanelView.programTreeView.SelectedNode = LeftView.treePanelView.OnGetTreeNodeByCsguid(pin.Obj.unique_identifier, "");
                    }
                }
                else if (this.CopyType is PictureNode)
                {
                    // Zone types are pasted by their own handlers with null arguments. A CopyType
                    // with no branch, such as WeatherNode, does nothing after the unsaved flag is
                    // set.
                    OnPasterPictureClick(null, null);
                }
                else if (this.CopyType is VideoNode)
                {
                    OnPasterVideoClick(null, null);
                }
                else if (this.CopyType is ClockNode)
                {
                    OnPasterClockClick(null, null);
                }
                else if (this.CopyType is TimeNode)
                {
                    OnPasterTimeClick(null, null);
                }
                else if (this.CopyType is CountDownNode)
                {
                    OnPasterCountDownClick(null, null);
                }
                else if (this.CopyType is SensorNode)
                {
                    OnPasterSensorClick(null, null);
                }
                else if (this.CopyType is DatabaseNode)
                {
                    OnPasterDatabaseClick(null, null);
                }
                else if (this.CopyType is AnimationNode)
                {
                    OnPasterAnimationClick(null, null);
                }
                else if (this.CopyType is ColorTextNode)
                {
                    OnPasterColorfulSubtitleClick(null, null);
                }
                else if (this.CopyType is DynamicNode)
                {
                    OnPasterDynamicClick(null, null);
                }
                else if (this.CopyType is JsonNode)
                {
                    OnPasterJsonClick(null, null);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnPasteProgramToolStripButtonClick >> ERROR>{0:s}", ex.Message);
            }
        }
        #endregion
        /// <summary>
        /// Moves the selected node one place up. The tree node is cloned, the clone is inserted
        /// before the previous sibling, and the original is removed; the matching model list is
        /// then reordered. Level-2 programs are reordered in the screen's Children. Deeper zones
        /// are found by unique_identifier in the program's Children and moved one index earlier.
        /// </summary>
        private void OnMoveUp(object sender, MouseEventArgs e)
        {
            try
            {
                // The form is disabled for the whole move. It is re-enabled at the end of the
                // handler or in the catch, so a failure does not leave the window locked.
                this.Enabled = false;
                logger.Info(DateTime.Now.ToString());
                TreeNode selectNode = LeftView.treePanelView.programTreeView.SelectedNode;
                AbstractTreeNode sourceAbstractTreeNode = LeftView.treePanelView.SelectNode;
                if (selectNode != null)
                {
                    TreeNode treeNodeNew = new TreeNode();
                    // Root-level nodes are not moved, but the up-button state below is still
                    // updated from their Index.
                    if (selectNode.Level == 0)
                    {
                        //只有第一层的节点不能够进行定位
                    }
                    else if (selectNode.Level != 0)
                    {
                        //选中的位置
                        treeNodeNew = (TreeNode)selectNode.Clone();
                        // Starts as the tree index. For zones it is replaced by the model index
                        // when the search below finds a match.
                        var index = selectNode.Index;
                        if (selectNode.Index == 0)
                        {
                            LeftView.treePanelView.programTreeView.Nodes.Insert(selectNode.PrevNode.Index, treeNodeNew);
                        }
                        else
                        {
                            //2级节点需要特殊处理
                            selectNode.Parent.Nodes.Insert(selectNode.PrevNode.Index, treeNodeNew);
                            // The clone was just inserted at the previous sibling's index. For
                            // example, children A(0) and B(1) with B selected become B'(0), A(1),
                            // B(2). The original B is removed next, which leaves B', A.
                            if (selectNode.Level == 2)
                            {
                                //对ScreenNode按节目单个位置向前移动
                                ScreenNode screenNode = (ScreenNode)selectNode.Parent.Tag;
                                // Both variables refer to the same selected ProgramInfoNode. It is
                                // removed from the screen's Children and reinserted at the clone's
                                // tree index, so model order matches tree order; B' at index 0
                                // puts the program at Children[0].
                                ProgramInfoNode programInfoClone = (ProgramInfoNode)selectNode.Tag;

                                ProgramInfoNode programInfoRemove = (ProgramInfoNode)selectNode.Tag;
                                selectNode.Remove();
                                // From here on, selectNode means the clone. This matters for the
                                // Level and Index checks after the move.
                                selectNode = treeNodeNew;
                                screenNode.Children.Remove(programInfoRemove);
                                sourceAbstractTreeNode.Parent.RemoveChildNode(sourceAbstractTreeNode);
                                screenNode.Children.Insert(treeNodeNew.Index, programInfoClone);
                            }
                            else
                            {
                                // At this depth the parent Tag is a ProgramInfoNode, even though
                                // the variable is named screenNode. Its Children hold the zones.
                                ProgramInfoNode screenNode = (ProgramInfoNode)selectNode.Parent.Tag;
                                AbstractTreeNode abstractTreeNodeSelect = (AbstractTreeNode)selectNode.Tag;
                                AbstractTreeNode prevAbstractTreeNode = (AbstractTreeNode)selectNode.PrevNode.Tag;
                                //向前移动
                                int PreIndex = selectNode.PrevNode.Index;
                                //更新节点数据
                                for (int i = 0; i < screenNode.Children.Count; i++)
                                {
                                    // The search compares unique_identifier only between nodes of
                                    // the same listed type. For example, with Children [P0, P1,
                                    // P2] and P2 selected, the match at i=2 gives index 2 and
                                    // PreIndex 1, and the move yields [P0, P2, P1].
                                    AbstractTreeNode currentAbstractTreeNode = screenNode.Children[i];
                                    if (currentAbstractTreeNode is PictureNode && abstractTreeNodeSelect is PictureNode)
                                    {
                                        PictureNode currentNode = (PictureNode)currentAbstractTreeNode;
                                        PictureNode selectedPanel = (PictureNode)abstractTreeNodeSelect;
                                        if (currentNode.Obj.unique_identifier.Equals(selectedPanel.Obj.unique_identifier))
                                        {
                                            index = i;
                                            PreIndex = i - 1;
                                            break;
                                        }
                                    }
                                    else if (currentAbstractTreeNode is VideoNode && abstractTreeNodeSelect is VideoNode)
                                    {
                                        VideoNode currentNode = (VideoNode)currentAbstractTreeNode;
                                        VideoNode selectedPanel = (VideoNode)abstractTreeNodeSelect;
                                        if (currentNode.Obj.unique_identifier.Equals(selectedPanel.Obj.unique_identifier))
                                        {
                                            index = i;
                                            PreIndex = i - 1;
                                            break;
                                        }
                                    }
                                    else if (currentAbstractTreeNode is TimeNode && abstractTreeNodeSelect is TimeNode)
                                    {
                                        TimeNode currentNode = (TimeNode)currentAbstractTreeNode;
                                        TimeNode selectedPanel = (TimeNode)abstractTreeNodeSelect;
                                        if (currentNode.Obj.unique_identifier.Equals(selectedPanel.Obj.unique_identifier))
                                        {
                                            index = i;
                                            PreIndex = i - 1;
                                            break;
                                        }
                                    }
                                    else if (currentAbstractTreeNode is ClockNode && abstractTreeNodeSelect is ClockNode)
                                    {
                                        ClockNode currentNode = (ClockNode)currentAbstractTreeNode;
                                        ClockNode selectedPanel = (ClockNode)abstractTreeNodeSelect;
                                        if (currentNode.Obj.unique_identifier.Equals(selectedPanel.Obj.unique_identifier))
                                        {
                                            index = i;
                                            PreIndex = i - 1;
                                            break;
                                        }
                                    }
                                    else if (currentAbstractTreeNode is CountDownNode && abstractTreeNodeSelect is CountDownNode)
                                    {
                                        CountDownNode currentNode = (CountDownNode)currentAbstractTreeNode;
                                        CountDownNode selectedPanel = (CountDownNode)abstractTreeNodeSelect;
                                        if (currentNode.Obj.unique_identifier.Equals(selectedPanel.Obj.unique_identifier))
                                        {
                                            index = i;
                                            PreIndex = i - 1;
                                            break;
                                        }
                                    }
                                    else if (currentAbstractTreeNode is SensorNode && abstractTreeNodeSelect is SensorNode)
                                    {
                                        SensorNode currentNode = (SensorNode)currentAbstractTreeNode;
                                        SensorNode selectedPanel = (SensorNode)abstractTreeNodeSelect;
                                        if (currentNode.Obj.unique_identifier.Equals(selectedPanel.Obj.unique_identifier))
                                        {
                                            index = i;
                                            PreIndex = i - 1;
                                            break;
                                        }
                                    }
                                    else if (currentAbstractTreeNode is DatabaseNode && abstractTreeNodeSelect is DatabaseNode)
                                    {
                                        DatabaseNode currentNode = (DatabaseNode)currentAbstractTreeNode;
                                        DatabaseNode selectedPanel = (DatabaseNode)abstractTreeNodeSelect;
                                        if (currentNode.Obj.unique_identifier.Equals(selectedPanel.Obj.unique_identifier))
                                        {
                                            index = i;
                                            PreIndex = i - 1;
                                            break;
                                        }
                                    }
                                    else if (currentAbstractTreeNode is ColorTextNode && abstractTreeNodeSelect is ColorTextNode)
                                    {
                                        ColorTextNode currentNode = (ColorTextNode)currentAbstractTreeNode;
                                        ColorTextNode selectedPanel = (ColorTextNode)abstractTreeNodeSelect;
                                        if (currentNode.Obj.unique_identifier.Equals(selectedPanel.Obj.unique_identifier))
                                        {
                                            index = i;
                                            PreIndex = i - 1;
                                            break;
                                        }
                                    }
                                    else if (currentAbstractTreeNode is DynamicNode && abstractTreeNodeSelect is DynamicNode)
                                    {
                                        DynamicNode currentNode = (DynamicNode)currentAbstractTreeNode;
                                        DynamicNode selectedPanel = (DynamicNode)abstractTreeNodeSelect;
                                        if (currentNode.Obj.unique_identifier.Equals(selectedPanel.Obj.unique_identifier))
                                        {
                                            index = i;
                                            PreIndex = i - 1;
                                            break;
                                        }
                                    }
                                    else if (currentAbstractTreeNode is AnimationNode && abstractTreeNodeSelect is AnimationNode)
                                    {
                                        AnimationNode currentNode = (AnimationNode)currentAbstractTreeNode;
                                        AnimationNode selectedPanel = (AnimationNode)abstractTreeNodeSelect;
                                        if (currentNode.Obj.unique_identifier.Equals(selectedPanel.Obj.unique_identifier))
                                        {
                                            index = i;
                                            PreIndex = i - 1;
                                            break;
                                        }
                                    }
                                }
                                //会跳过文字区域，导致index不对
                                screenNode.Children.RemoveAt(index);
                                // SelectedNode still refers to the original node here, because the
                                // selection moves to the clone only afterwards. Removing the
                                // original from its parent therefore must happen before that
                                // reassignment.
                                LeftView.treePanelView.programTreeView.SelectedNode.Parent.Nodes.Remove(selectNode);
                                selectNode = treeNodeNew;
                                // The zone goes back into the model list one slot earlier, and the
                                // logged PreIndex records where it was inserted.
                                screenNode.Children.Insert(PreIndex, abstractTreeNodeSelect);
                                logger.Info("insertIndex >> up >>" + PreIndex);
                                //将界面重新绘制
                                LedScreen.ObjPre(GobalData.MainForm.ScreenNode.DisplayKey);
                            }
                        }
                        // The selection moves to the clone. For a moved zone, the parent program's
                        // zone order is then refreshed. Level-2 program moves skip that refresh.
                        LeftView.treePanelView.programTreeView.SelectedNode = treeNodeNew;
                        if (selectNode.Level == 2)
                        {
                            //DoNothing
                        }
                        else
                        {
                            ProgramInfoNode TagNode = (ProgramInfoNode)selectNode.Parent.Tag;
                            OnRefreshAreaOrderByTreeNode(TagNode);
                        }

                    }
                    //只有节点为0时，置灰
                    if (selectNode.Index == 0)
                    {
                        // After a move, selectNode refers to the clone, so its new position
                        // decides the button state. A node that is now first, at Index 0, greys
                        // out the up button.
                        upProgramToolStripButton.Enabled = false;
                    }
                    else
                    {
                        upProgramToolStripButton.Enabled = true;
                    }
                }
                // Runs for every path that reaches the end, including a null selection or a root
                // node, so even a no-op marks the project unsaved.
                this.programSaved = false;
                logger.Info(DateTime.Now.ToString());
                // Sleep blocks the UI thread for 1000 ms while the form stays disabled, so
                // repeated clicks cannot start another move during that time. The logged
                // timestamps bracket the pause.
                System.Threading.Thread.Sleep(1000);
                logger.Info(DateTime.Now.ToString());
                this.Enabled = true;
                logger.Info(DateTime.Now.ToString());
            }
            catch (Exception ex)
            {
                // Re-enabling here is needed because the normal re-enable above is skipped when an
                // exception is thrown.
                logger.ErrorFormat("OnMoveUp >> ERROR>{0:s}", ex.Message);
                this.Enabled = true;
            }
        }
    }
}
