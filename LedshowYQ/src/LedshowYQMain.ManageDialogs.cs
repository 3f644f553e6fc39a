/*
 * Opens configuration dialogs for the screen that owns the current tree selection. Most handlers
 * follow the same path. They resolve the selected tree node to its screen through
 * GobalData.GetScreenNode and clear the shared GobalData.communicationPwd. Then, depending on the
 * screen's network mode and device type, they require the cloud login flag, a remembered
 * per-screen password or a password dialog before the real dialog opens. Some handlers stop
 * BroadTimer and BroadTimerSecondRecv while a modal dialog runs and restart them afterwards, in
 * the catch block as well. Others refresh property views or rebuild the tree afterwards, and
 * exceptions are logged under the handler's name rather than rethrown.
 */
using System;
using System.Collections.Concurrent;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Management;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

using GNU.Gettext.WinForms;

using Alrerel.Utils;
using Alrerel.Xml;

using log4net;

using LedshowYQ.BulletinViews;
using LedshowYQ.CommView;
using LedshowYQ.FontView;
using LedshowYQ.Model;
using LedshowYQ.PopView;
using LedshowYQ.WIFIView;
using LedshowYQ.GlobalView;
using LedshowYQ.GroupManageView;
using LedshowYQ.BrireLix;





using XSer;


using Ledshow.CRC;

namespace LedshowYQ
{
    public partial class LedshowYQMain : Form, IMessageFilter
    {
        ///*********************************************************
        #region 事件
        private void OnSetMultiScreenSyncDisplay(object sender, EventArgs e)
        {
            // Two dialogs run in sequence. ScreenForm picks the target screens, then
            // MultiScreenSyncDisplaySetForm edits the sync settings of the screen owning the tree
            // selection. The shared password is cleared first so a value set by an earlier handler
            // for another screen does not carry over into these commands.
            try
            {
                GobalData.communicationPwd = "";
                // The list of screens chosen here comes back in screenForm.Screens. It is used
                // twice: as the sync form's ScreenNodes and as the target list of the group send.
                ScreenForm screenForm = new ScreenForm(GobalData.ScreenNodes, null, 3);
                screenForm.Text = "";
                screenForm.Icon = this.Icon;
                if (screenForm.ShowDialog() == DialogResult.OK)
                {
                    // The screen whose settings are edited is the one owning the tree selection,
                    // not one picked in ScreenForm. If the selection has no owning screen, the
                    // handler returns silently after the picker has already closed.
                    TreeNode seletectNode = LeftView.treePanelView.programTreeView.SelectedNode;
                    TreeNode screenNode = GobalData.GetScreenNode(seletectNode);
                    if (screenNode == null) return;
                    ScreenNode node = (ScreenNode)screenNode.Tag;
                    SwitchNetworkType network_mode = (SwitchNetworkType)node.Obj.network_mode;
                    // A screen in ProtocolWireless mode needs GobalData.g_bVANSvrStatus to be
                    // true. Otherwise the user sees a login message and nothing else happens.
                    // Screens in other modes skip this check.
                    if (network_mode == SwitchNetworkType.ProtocolWireless)
                    {
                        if (!GobalData.g_bVANSvrStatus)
                        {
                            MessageBox.Show(GobalData.allcatalog.GetString("Please login RENRIRA cloud!"));
                            return;
                        }
                    }
                    string senceName = GobalData.allcatalog.GetString("Multi-screen synchronous display");
                    MultiScreenSyncDisplaySetForm syncDisPlayForm = new MultiScreenSyncDisplaySetForm();
                    syncDisPlayForm.Config(node, true);
                    syncDisPlayForm.ScreenNodes = screenForm.Screens;
                    // The title gets the parent name and the screen name appended. For a parent
                    // "Hall" and a screen "Door" it becomes the form's own text followed by "
                    // (Hall / Door)".
                    syncDisPlayForm.Text = syncDisPlayForm.Text + "   (" + node.Parent.Name + " / " + node.Obj.name + ")";
                    syncDisPlayForm.Icon = this.Icon;
                    // On OK the property view of the selected content node is reconfigured and
                    // then the group send runs. The casts assume SelectedPropView matches the node
                    // type: ProgramView for ProgramInfoNode, PictureView1 or SubtitleView for
                    // PictureNode, ColorfulSubtitleView for ColorTextNode. A mismatch throws
                    // InvalidCastException, which the catch below logs.
                    if (syncDisPlayForm.ShowDialog() == DialogResult.OK)
                    {
                        if (GobalData.MainForm.LeftView.treePanelView.SelectNode is ProgramInfoNode)
                        {
                            ProgramInfoNode infoNode = (ProgramInfoNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            ProgramView programView = (ProgramView)GobalData.MainForm.LeftView.treePanelView.SelectedPropView;
                            programView.Config(infoNode, node.Obj.potocol_version, node);
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is PictureNode)
                        {
                            PictureNode pictureNode = (PictureNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            // Only VideoPicture and StoreScolleText picture windows get their view
                            // reconfigured. A PictureNode of any other window type is left as it
                            // is.
                            if (pictureNode.Obj.window_type == (short)WindowType.VideoPicture)
                            {
                                PictureView1 pictureView1 = (PictureView1)GobalData.MainForm.LeftView.treePanelView.SelectedPropView;
                                pictureView1.Config(pictureNode, node);
                            }
                            else if (pictureNode.Obj.window_type == (short)WindowType.StoreScolleText)
                            {
                                SubtitleView subtitleView = (SubtitleView)GobalData.MainForm.LeftView.treePanelView.SelectedPropView;
                                subtitleView.Config(pictureNode, node);
                            }
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is ColorTextNode)
                        {
                            ColorTextNode colorTextNode = (ColorTextNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            ColorfulSubtitleView colorfulSubtitleView = (ColorfulSubtitleView)GobalData.MainForm.LeftView.treePanelView.SelectedPropView;
                            colorfulSubtitleView.Config(colorTextNode, node);
                        }

                        // GroupForm is a field that is created on first use and reused on later
                        // calls. Each call hands it the current screen list and command type
                        // through Config before showing it.
                        if (GroupForm == null)
                        {
                            GroupForm = new GroupSendForm();
                        }
                        GroupForm.Config(screenForm.Screens, LedCommThreadType.SetTimeZoneServAddr, null);
                        GroupForm.Text = senceName;
                        GroupForm.Icon = this.Icon;
                        // The group send dialog is modal, so the handler only finishes once
                        // sending is closed. Its result is not examined.
                        GroupForm.ShowDialog();
                    }
                    else
                    {
                        // The cancel branch runs the same view refresh as the OK branch, so the
                        // selected content's property view is reconfigured whether or not the sync
                        // settings were confirmed. Only the group send is skipped.
                        if (GobalData.MainForm.LeftView.treePanelView.SelectNode is ProgramInfoNode)
                        {
                            ProgramInfoNode infoNode = (ProgramInfoNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            ProgramView programView = (ProgramView)GobalData.MainForm.LeftView.treePanelView.SelectedPropView;
                            programView.Config(infoNode, node.Obj.potocol_version, node);
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is PictureNode)
                        {
                            PictureNode pictureNode = (PictureNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            if (pictureNode.Obj.window_type == (short)WindowType.VideoPicture)
                            {
                                PictureView1 pictureView1 = (PictureView1)GobalData.MainForm.LeftView.treePanelView.SelectedPropView;
                                pictureView1.Config(pictureNode, node);
                            }
                            else if (pictureNode.Obj.window_type == (short)WindowType.StoreScolleText)
                            {
                                SubtitleView subtitleView = (SubtitleView)GobalData.MainForm.LeftView.treePanelView.SelectedPropView;
                                subtitleView.Config(pictureNode, node);
                            }
                        }
                        else if (GobalData.MainForm.LeftView.treePanelView.SelectNode is ColorTextNode)
                        {
                            ColorTextNode colorTextNode = (ColorTextNode)GobalData.MainForm.LeftView.treePanelView.SelectNode;
                            ColorfulSubtitleView colorfulSubtitleView = (ColorfulSubtitleView)GobalData.MainForm.LeftView.treePanelView.SelectedPropView;
                            colorfulSubtitleView.Config(colorTextNode, node);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Only ex.Message is logged, without the stack trace. The exception is swallowed,
                // so the menu action simply ends.
                logger.ErrorFormat("OnSetMultiScreenSyncDisplay >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Opens MultiScreenParamtersForm for the selected screen, keyed by its seq_id. No cloud
        /// check or password step is done here; only the shared password is cleared.
        /// </summary>
        private void OnQuickTuningScreen(object sender, EventArgs e)
        {
            try
            {
                TreeNode seletectNode = LeftView.treePanelView.programTreeView.SelectedNode;
                TreeNode screenNode = GobalData.GetScreenNode(seletectNode);
                if (screenNode == null) return;
                GobalData.communicationPwd = "";
                ScreenNode node = (ScreenNode)screenNode.Tag;
                string childState = GobalData.allcatalog.GetString("Quick tuning screen");
                MultiScreenParamtersForm multiScreenForm = new MultiScreenParamtersForm();
                multiScreenForm.ScreenKey = node.Obj.seq_id;
                // When no local address has been chosen yet, the first entry of GobalData.LocalIP
                // becomes GobalData.UseIP, and later handlers see the same choice. If LocalIP is
                // null or empty, UseIP stays null or empty and is passed to Config as it is.
                if (string.IsNullOrEmpty(GobalData.UseIP))
                {
                    if (GobalData.LocalIP != null && GobalData.LocalIP.Count > 0)
                    {
                        GobalData.UseIP = GobalData.LocalIP[0];
                    }
                }
                multiScreenForm.Config(BroadCastList, node, GobalData.UseIP, false);
                multiScreenForm.Text = multiScreenForm.Text + "   (" + node.Parent.Name + " / " + node.Obj.name + ")";
                multiScreenForm.Icon = this.Icon;
                // The dialog result has no effect. Nothing is refreshed after the form closes, so
                // any changes are applied by the form itself.
                if (multiScreenForm.ShowDialog() == DialogResult.OK)
                {
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnQuickTuningScreen >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Opens the time zone and server address form. The steps run in a fixed order: resolve the
        /// screen, check the cloud login for wireless mode, pass the password gate, show the form,
        /// then refresh the screen view if it shows this screen.
        /// </summary>
        private void OnSetTimezoneAddr(object sender, EventArgs e)
        {
            try
            {

                TreeNode seletectNode = LeftView.treePanelView.programTreeView.SelectedNode;
                TreeNode screenNode = GobalData.GetScreenNode(seletectNode);
                if (screenNode == null) return;
                GobalData.communicationPwd = "";
                ScreenNode node = (ScreenNode)screenNode.Tag;
                Alrerel.Xml.ScreenType screen = node.Obj;
                SwitchNetworkType network_mode = (SwitchNetworkType)screen.network_mode;
                if (network_mode == SwitchNetworkType.ProtocolWireless)
                {
                    if (!GobalData.g_bVANSvrStatus)
                    {
                        MessageBox.Show(GobalData.allcatalog.GetString("Please login RENRIRA cloud!"));
                        return;
                    }
                }

                // Password gate used by several handlers. It applies only when van_user equals the
                // literal "pwd" and device_type lies in the inclusive range LSD6X6 to LCD060. A
                // password already stored in RememberCommunicationPwds under seq_id is reused
                // without a prompt. Otherwise PasswordCommunicationForm is shown, and the handler
                // returns unless m_bModalClose is set. Screens outside the gate go on with an
                // empty password.
                if (node.Obj.van_user.Equals("pwd") && node.Obj.device_type >= (int)ScreenModelEnum.LSD6X6
                    && node.Obj.device_type <= (int)ScreenModelEnum.LCD060)
                {
                    string pwd = "";
                    if (GobalData.RememberCommunicationPwds.TryGetValue(node.Obj.seq_id, out pwd))
                    {
                        GobalData.communicationPwd = pwd;
                    }
                    else
                    {
                        PasswordCommunicationForm form = new PasswordCommunicationForm();
                        form.Icon = this.Icon;
                        form.Config(node.Obj.seq_id, true);
                        form.ShowDialog();
                        if (!form.m_bModalClose)
                        {
                            return;
                        }
                    }
                }

                // The form runs modally and its result is ignored. The view refresh below runs
                // whether the user confirmed or cancelled.
                TimezoneServerSetForm timezoneServerForm = new TimezoneServerSetForm();
                timezoneServerForm.Config(node);
                timezoneServerForm.Text = timezoneServerForm.Text + "   (" + node.Parent.Name + " / " + node.Obj.name + ")";
                timezoneServerForm.Icon = this.Icon;
                timezoneServerForm.ShowDialog();

                // The screen view is refreshed only when it is the visible property view and the
                // form's current ScreenNode has the same seq_id. Editing a screen other than the
                // one displayed therefore leaves the view alone.
                if (LeftView.treePanelView.SelectedPropView is ScreenView && ScreenNode.Obj.seq_id.Equals(node.Obj.seq_id))
                {
                    ScreenView screenView = (ScreenView)LeftView.treePanelView.SelectedPropView;
                    screenView.Config(node.Obj);
                }

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnSetTimezoneAddr >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Opens the VPDN settings form for the selected screen. It uses the same cloud check and
        /// password gate as the time zone handler.
        /// </summary>
        private void OnAPNProperty(object sender, EventArgs e)
        {
            try
            {
                TreeNode seletectNode = LeftView.treePanelView.programTreeView.SelectedNode;
                TreeNode screenNode = GobalData.GetScreenNode(seletectNode);
                if (screenNode == null) return;
                ScreenNode node = (ScreenNode)screenNode.Tag;
                Alrerel.Xml.ScreenType screen = node.Obj;
                SwitchNetworkType network_mode = (SwitchNetworkType)screen.network_mode;
                if (network_mode == SwitchNetworkType.ProtocolWireless)
                {
                    if (!GobalData.g_bVANSvrStatus)
                    {
                        MessageBox.Show(GobalData.allcatalog.GetString("Please login RENRIRA cloud!"));
                        return;
                    }
                }
                // Here the shared password is cleared after the cloud check rather than before it.
                // It still happens before the gate, which may fill it again from the remembered
                // passwords.
                GobalData.communicationPwd = "";
                //********************************************************************************************
                if (node.Obj.van_user.Equals("pwd") && node.Obj.device_type >= (int)ScreenModelEnum.LSD6X6
                    && node.Obj.device_type <= (int)ScreenModelEnum.LCD060)
                {
                    string pwd = "";
                    if (GobalData.RememberCommunicationPwds.TryGetValue(node.Obj.seq_id, out pwd))
                    {
                        GobalData.communicationPwd = pwd;
                    }
                    else
                    {
                        PasswordCommunicationForm form = new PasswordCommunicationForm();
                        form.Icon = this.Icon;
                        form.Config(node.Obj.seq_id, true);
                        form.ShowDialog();
                        if (!form.m_bModalClose)
                        {
                            return;
                        }
                    }
                }
                //********************************************************************************************
                SetVPDNForm vpdnForm = new SetVPDNForm();
                // The form gets the whole screen node and the result of ShowDialog is not used.
                // Nothing in the main form is refreshed afterwards.
                vpdnForm.Config(node);
                vpdnForm.Text = vpdnForm.Text + "   (" + node.Parent.Name + " / " + node.Obj.name + ")";
                vpdnForm.Icon = this.Icon;
                vpdnForm.ShowDialog();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnAPNProperty >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Copies the menu item's check state into ForceVideoTranscoding. When forcing is switched
        /// off, GobalData.OnCheckVideoConvert runs. In both cases programSaved is set false, so the
        /// setting counts as an unsaved change.
        /// </summary>
        private void OnConvertVideoMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                GobalData.AppSoftConfigInfo.ForceVideoTranscoding = convertVideoToolStripMenuItem.Checked;
                if (!GobalData.AppSoftConfigInfo.ForceVideoTranscoding)
                {
                    GobalData.OnCheckVideoConvert();
                }
                programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnConvertVideoMenuItemClick >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Bulletin manager. Unlike most handlers here, it has no try/catch, so an exception raised
        /// inside reaches the code that raised the click event.
        /// </summary>
        private void OnBulletinManageMenuItemClick(object sender, EventArgs e)
        {
            if (LeftView.treePanelView.programTreeView == null)
                return;
            // A null SelectedNode is handed to GetScreenNode as it is. A null screen node ends the
            // handler.
            TreeNode seletectNode = LeftView.treePanelView.programTreeView.SelectedNode;
            TreeNode screenNode = GobalData.GetScreenNode(seletectNode);
            ScreenNode node = null;
            if (screenNode != null)
            {
                node = (ScreenNode)screenNode.Tag;
            }
            else
            {
                return;
            }
            // A screen tree node whose Tag is null casts to a null ScreenNode, and this check
            // stops the handler there.
            if (node == null)
                return;
            GobalData.communicationPwd = "";//必须清空
            //********************************************************************************************
            if (node.Obj.van_user.Equals("pwd") && node.Obj.device_type >= (int)ScreenModelEnum.LSD6X6
                && node.Obj.device_type <= (int)ScreenModelEnum.LCD060)
            {
                string pwd = "";
                if (GobalData.RememberCommunicationPwds.TryGetValue(node.Obj.seq_id, out pwd))
                {
                    GobalData.communicationPwd = pwd;
                }
                else
                {
                    PasswordCommunicationForm form = new PasswordCommunicationForm();
                    form.Icon = this.Icon;
                    form.Config(node.Obj.seq_id, true);
                    form.ShowDialog();
                    if (!form.m_bModalClose)
                    {
                        return;
                    }
                }
            }
            else
            {
                // Screens outside the gate still have to pass the general PasswordForm, configured
                // by Config(""). Closing it without m_bModalClose set cancels the bulletin dialog.
                PasswordForm form = new PasswordForm();
                form.Icon = this.Icon;
                form.Config("");
                form.ShowDialog();
                if (!form.m_bModalClose)
                {
                    return;
                }
            }
            //********************************************************************************************
            AddBulletinForm mAddBulletinForm = new AddBulletinForm();
            mAddBulletinForm.Text = bulletinManagetoolStripMenuItem.Text + "   (" + node.Parent.Name + " / " + node.Obj.name + ")";
            mAddBulletinForm.Icon = this.Icon;
            // node is passed by ref, so the form may replace the caller's reference. The handler
            // does not use node after this call.
            mAddBulletinForm.Config(GobalData.ScreenNodes, ref node);
            mAddBulletinForm.ShowDialog();

        }

        /// <summary>
        /// Font manager. It uses the same selection lookup and the same two-way password gate as
        /// the bulletin handler, then pauses the broadcast timers around the modal form.
        /// </summary>
        private void OnFontManage(object sender, EventArgs e)
        {
            try
            {
                if (LeftView.treePanelView.programTreeView == null)
                    return;
                TreeNode seletectNode = LeftView.treePanelView.programTreeView.SelectedNode;
                TreeNode screenNode = GobalData.GetScreenNode(seletectNode);
                ScreenNode node = null;
                if (screenNode != null)
                {
                    node = (ScreenNode)screenNode.Tag;
                }
                else
                {
                    return;
                }
                if (node == null)
                    return;
                GobalData.communicationPwd = "";//必须清空
                //********************************************************************************************
                if (node.Obj.van_user.Equals("pwd") && node.Obj.device_type >= (int)ScreenModelEnum.LSD6X6
                    && node.Obj.device_type <= (int)ScreenModelEnum.LCD060)
                {
                    string pwd = "";
                    if (GobalData.RememberCommunicationPwds.TryGetValue(node.Obj.seq_id, out pwd))
                    {
                        GobalData.communicationPwd = pwd;
                    }
                    else
                    {
                        PasswordCommunicationForm form = new PasswordCommunicationForm();
                        form.Icon = this.Icon;
                        form.Config(node.Obj.seq_id, true);
                        form.ShowDialog();
                        if (!form.m_bModalClose)
                        {
                            return;
                        }
                    }
                }
                else
                {
                    PasswordForm form = new PasswordForm();
                    form.Icon = this.Icon;
                    form.Config("");
                    form.ShowDialog();
                    if (!form.m_bModalClose)
                    {
                        return;
                    }
                }
                //********************************************************************************************
                BroadTimer.Enabled = false;
                BroadTimerSecondRecv.Enabled = false;
                FontManagerForm mFontManagerForm = new FontManagerForm();
                mFontManagerForm.Text = fontManageToolStripMenuItem.Text + "   (" + node.Parent.Name + " / " + node.Obj.name + ")";
                mFontManagerForm.Icon = this.Icon;
                mFontManagerForm.Config(node);
                mFontManagerForm.ShowDialog();
                BroadTimer.Enabled = true;
                BroadTimerSecondRecv.Enabled = true;
            }
            catch (Exception ex)
            {
                BroadTimer.Enabled = true;
                BroadTimerSecondRecv.Enabled = true;
                logger.ErrorFormat("OnFontManage >> ERROR>{0:s}", ex.Message);
            }

        }

        /// <summary>
        /// Gallery manager. It follows the same pattern as the font manager: selection lookup,
        /// password gate with the PasswordForm fallback, timers paused around the modal form.
        /// </summary>
        private void OnGalleryManage(object sender, EventArgs e)
        {
            try
            {
                if (LeftView.treePanelView.programTreeView == null)
                    return;
                TreeNode seletectNode = LeftView.treePanelView.programTreeView.SelectedNode;
                TreeNode screenNode = GobalData.GetScreenNode(seletectNode);
                ScreenNode node = null;
                if (screenNode != null)
                {
                    node = (ScreenNode)screenNode.Tag;
                }
                else
                {
                    return;
                }
                if (node == null)
                    return;
                GobalData.communicationPwd = "";//必须清空
                //********************************************************************************************
                if (node.Obj.van_user.Equals("pwd") && node.Obj.device_type >= (int)ScreenModelEnum.LSD6X6
                    && node.Obj.device_type <= (int)ScreenModelEnum.LCD060)
                {
                    string pwd = "";
                    if (GobalData.RememberCommunicationPwds.TryGetValue(node.Obj.seq_id, out pwd))
                    {
                        GobalData.communicationPwd = pwd;
                    }
                    else
                    {
                        PasswordCommunicationForm form = new PasswordCommunicationForm();
                        form.Icon = this.Icon;
                        form.Config(node.Obj.seq_id, true);
                        form.ShowDialog();
                        if (!form.m_bModalClose)
                        {
                            return;
                        }
                    }
                }
                else
                {
                    PasswordForm form = new PasswordForm();
                    form.Icon = this.Icon;
                    form.Config("");
                    form.ShowDialog();
                    if (!form.m_bModalClose)
                    {
                        return;
                    }
                }
                //********************************************************************************************
                BroadTimer.Enabled = false;
                BroadTimerSecondRecv.Enabled = false;
                GalleryManageForm galleryMangageForm = new GalleryManageForm();
                galleryMangageForm.Text = galleryToolStripMenuItem.Text + "   (" + node.Parent.Name + " / " + node.Obj.name + ")";
                galleryMangageForm.Icon = this.Icon;
                galleryMangageForm.Config(node);
                galleryMangageForm.ShowDialog();
                BroadTimer.Enabled = true;
                BroadTimerSecondRecv.Enabled = true;
            }
            catch (Exception ex)
            {
                BroadTimer.Enabled = true;
                BroadTimerSecondRecv.Enabled = true;
                logger.ErrorFormat("OnGalleryManage >> ERROR>{0:s}", ex.Message);
            }

        }

        /// <summary>
        /// Screen parameters. After the modal form closes, the tree is rebuilt from the startup XML
        /// and the selection moves to the screen chosen in the form, which may differ from the
        /// screen first selected.
        /// </summary>
        private void OnSetScreenParam(object sender, EventArgs e)
        {
            try
            {
                // Without a tree view, a screen.xml is created through xmlHelper and the startup
                // XML is loaded before the selection is read.
                if (LeftView.treePanelView.programTreeView == null)
                {
                    string fileName = "screen.xml";
                    GobalData.xmlHelper.OnCreateScreenXml(fileName);
                    GobalData.LoadXml(GobalData.StartUpXmlPath, true, true, false, "");
                }
                TreeNode selectedNode = LeftView.treePanelView.programTreeView.SelectedNode;
                TreeNode screenNode = GobalData.GetScreenNode(selectedNode);
                ScreenNode node = null;
                if (screenNode != null)
                {
                    node = (ScreenNode)screenNode.Tag;
                }
                else
                {
                    return;
                }
                //****************************************************************************************
                GobalData.communicationPwd = "";
                if (node.Obj.van_user.Equals("pwd") && node.Obj.device_type >= (int)ScreenModelEnum.LSD6X6
                    && node.Obj.device_type <= (int)ScreenModelEnum.LCD060)
                {
                    string pwd = "";
                    if (GobalData.RememberCommunicationPwds.TryGetValue(node.Obj.seq_id, out pwd))
                    {
                        GobalData.communicationPwd = pwd;
                    }
                    else
                    {
                        PasswordCommunicationForm form = new PasswordCommunicationForm();
                        form.Icon = this.Icon;
                        form.Config(node.Obj.seq_id, true);
                        form.ShowDialog();
                        if (!form.m_bModalClose)
                        {
                            return;
                        }
                    }
                }
                //****************************************************************************************
                GobalData.ScreenParamsForm = new ScreenParamsSetForm(GobalData.ScreenNodes, 2, node);
                GobalData.ScreenParamsForm.Text = this.setScreenParamtersToolStripMenuItem.Text;
                GobalData.ScreenParamsForm.Icon = this.Icon;
                GobalData.ScreenParamsForm.Config(GobalData.ScreenNodes, 2, node);
                GobalData.ScreenParamsForm.ShowDialog();
                // m_curSel_ybcreen is the screen that was current when the form closed. It
                // replaces node for the reload and reselection below.
                node = GobalData.ScreenParamsForm.m_curSel_ybcreen;
                //读取program
                LoadAreaFinish = false;
                ScreenNode = null;
                ScreenNode = node;
                LeftView.treePanelView.programTreeView.Nodes.Clear();
                GobalData.LoadXml(GobalData.StartUpXmlPath, false, true, false, "");
                ScreenNode = null;
                ScreenNode = node;
                // PostMessage only queues message 1241 with wParam 1 on the main window handle, so
                // it is handled after this handler returns, once the reloaded tree exists.
                Win32API.PostMessage(GobalData.MainForm.formhand, 1241u, 1u, 0u);
                // The tree node is looked up again by unique_identifier because the tree was just
                // cleared and rebuilt, and TreeNode objects from before the reload are no longer
                // in it.
                TreeNode treeNode = GobalData.MainForm.LeftView.treePanelView.OnGetTreeNodeByCsguid(node.Obj.unique_identifier, "");
                LeftView.treePanelView.programTreeView.SelectedNode = treeNode;
                OnCheckScreenNetworkMode();
                // The form is disposed and the global reference cleared so no later code reaches
                // the closed dialog through GobalData.
                GobalData.ScreenParamsForm.Dispose();
                GobalData.ScreenParamsForm = null;
                // The timers are turned on at the end of both the normal path and the catch block,
                // although this handler never turns them off itself.
                BroadTimer.Enabled = true;
                BroadTimerSecondRecv.Enabled = true;
            }
            catch (Exception ex)
            {
                BroadTimer.Enabled = true;
                BroadTimerSecondRecv.Enabled = true;
                logger.ErrorFormat("OnSetScreenParam >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// WiFi configuration. Background threads start the board searches and the WiFi scan, the
        /// WIFIForm is shown, and then the screen's icon, device data and property view are brought
        /// up to date.
        /// </summary>
        private void OnWifiConfig(object sender, EventArgs e)
        {
            try
            {
                // Both search threads start and are not joined, so they run alongside the rest of
                // the handler and the dialog. Exceptions thrown on those threads are not caught by
                // this try, which only covers creating and starting them.
                Thread BroadChildThread = new Thread(() => GobalData.cmdUtils.OnSearchClientModeAndBoardListSecond(false));
                BroadChildThread.Start();

                Thread BroadChildThread2 = new Thread(() => GobalData.cmdUtils.OnSearchClientModeAndBoardList(false));
                BroadChildThread2.Start();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnSetScreenParamtersToolStripMenuItemClick >> ERROR>{0:s}", ex.Message);
            }

            try
            {
                GobalData.communicationPwd = "";

                // OnScanWifi starts on its own thread before the screen is resolved. It keeps
                // running even when the handler returns early below.
                Thread ScanWifiThread = new Thread(new ThreadStart(OnScanWifi));
                ScanWifiThread.Start();

                TreeNode seletectNode = LeftView.treePanelView.programTreeView.SelectedNode;
                TreeNode screenNode = GobalData.GetScreenNode(seletectNode);
                ScreenNode node = null;
                if (screenNode != null)
                {
                    node = (ScreenNode)screenNode.Tag;
                }
                else
                {
                    return;
                }
                int iNetworkMode = node.Obj.network_mode;
                GobalData.communicationPwd = "";
                // passWordForm is created before the gate because WIFIForm reads its
                // m_nCloseResult in every path. In the gated branch it takes the result of
                // PasswordCommunicationForm. When a remembered password is reused, it keeps the
                // value a fresh PasswordForm starts with.
                PasswordForm passWordForm = new PasswordForm();
                if (node.Obj.van_user.Equals("pwd") && node.Obj.device_type >= (int)ScreenModelEnum.LSD6X6
                    && node.Obj.device_type <= (int)ScreenModelEnum.LCD060)
                {
                    string pwd = "";
                    if (GobalData.RememberCommunicationPwds.TryGetValue(node.Obj.seq_id, out pwd))
                    {
                        GobalData.communicationPwd = pwd;
                    }
                    else
                    {
                        PasswordCommunicationForm form = new PasswordCommunicationForm();
                        form.Icon = this.Icon;
                        form.Config(node.Obj.seq_id, true);
                        form.ShowDialog();
                        if (!form.m_bModalClose)
                        {
                            return;
                        }
                        passWordForm.m_nCloseResult = form.m_nCloseResult;
                    }
                }
                else
                {
                    passWordForm.Icon = this.Icon;
                    passWordForm.Config("");
                    passWordForm.ShowDialog();
                    if (!passWordForm.m_bModalClose)
                    {
                        return;
                    }
                }
                WIFIForm wifiForm = new WIFIForm();
                wifiForm.Icon = this.Icon;
                wifiForm.ScreenKey = node.Obj.seq_id;
                // The last argument is false only when m_nCloseResult equals 2. For example, a
                // close result of 2 gives false, and 0 or 1 give true. iNetworkMode was read
                // before the dialog, so the form sees the mode the screen had on entry.
                wifiForm.Config(BroadCastList, iNetworkMode, passWordForm.m_nCloseResult == 2 ? false : true);
                wifiForm.ShowDialog();

                // The six images of the closed form are disposed explicitly after ShowDialog
                // returns.
                wifiForm.mediumWifiImg.Dispose();
                wifiForm.bindingImg.Dispose();
                wifiForm.highWifiImg.Dispose();
                wifiForm.lowWifiImg.Dispose();
                wifiForm.offlineImg.Dispose();
                wifiForm.onlineImg.Dispose();

                // OnCheckScreenNetworkMode runs after the dialog, so the checks below read the
                // node's ip_mode and network_mode as they are after the dialog.
                OnCheckScreenNetworkMode();
                // The icon is switched only for ip_mode 0 or Server network mode. Index 39 is used
                // when cross_flag equals ONLY_X, and the ScreenIcon value otherwise. Both the
                // normal and the selected image index get the same value.
                if (node.Obj.ip_mode == 0 || node.Obj.network_mode == (int)SwitchNetworkType.Server)
                {
                    //不是网络模式，显示镜像图标
                    screenNode.ImageIndex = node.Obj.cross_flag == (int)SetCROSSFLAG.ONLY_X ? 39 : (int)WindowType.ScreenIcon;
                    screenNode.SelectedImageIndex = node.Obj.cross_flag == (int)SetCROSSFLAG.ONLY_X ? 39 : (int)WindowType.ScreenIcon;
                }

                //P3.5
                int iportion_w = -1, iportion_h = -1;
                // iportion_w and iportion_h start at -1 and are filled by reference by the device
                // lookup. A barcode longer than 12 characters whose characters 4 to 8 contain "B"
                // looks up the P35 entry instead of the screen's own device_type. For
                // "ABCD1B234XYZW", Substring(4, 5) is "1B234", so P35 is used. The length test
                // keeps Substring in range.
                XmlElement device = null;
                if (!string.IsNullOrEmpty(node.Obj.barcode) && node.Obj.barcode.Length > 12 && node.Obj.barcode.Substring(4, 5).Contains("B"))
                {
                    device = DeviceListXmlTools.Get_device_list_device_from_device_type(GobalData.DeviceListXml, (int)ScreenModelEnum.P35, ref iportion_w, ref iportion_h);
                }
                else
                {
                    device = DeviceListXmlTools.Get_device_list_device_from_device_type(GobalData.DeviceListXml, node.Obj.device_type, ref iportion_w, ref iportion_h);
                }
                // Each device property is read from the chosen device element, with the constant
                // in the third argument passed along on every call. These values feed both
                // RefreshScreenInfo calls below.
                int ideviceType = GobalData.GetXMLNodeValue(device, ProgramInfoXmlString.YB_Soft_device_list_device_type, (int)ENUM_DEV_TYPE.DEV_1024_384);
                int icontrollerType = GobalData.GetXMLNodeValue(device, ProgramInfoXmlString.YB_Soft_device_list_controller_type, (int)CONTROLLER_TYPE.CONTROLLER_A6);
                int ibUSBMode = GobalData.GetXMLNodeValue(device, ProgramInfoXmlString.SO_bUSBMode, 0);
                int iDefScan_Mode = GobalData.GetXMLNodeValue(device, ProgramInfoXmlString.SO_DefScan_Mode, 1);
                int iDefScan = GobalData.GetXMLNodeValue(device, ProgramInfoXmlString.SO_DefScan, 16);
                int iDefConf_Num = GobalData.GetXMLNodeValue(device, ProgramInfoXmlString.SO_DefConf_Num, 0);

                // objInfo is filled from the node by reference. RefreshScreenInfo is then given
                // the device and controller types, the screen's w and h, the USB mode, fold_type
                // and the scan settings.
                XSer.XSer_YQ.srt_Object objInfo = new XSer.XSer_YQ.srt_Object();
                GobalData.Refresh_Srt_Object(node, ref objInfo);
                XSer.XSer_YQ.RefreshScreenInfo(objInfo, ideviceType, icontrollerType, node.Obj.w, node.Obj.h, ibUSBMode, node.Obj.fold_type, iDefScan_Mode, iDefScan, iDefConf_Num, 1);

                // The main form's ScreenNode is set to this screen before the "Screen" pop view is
                // configured with the node's data.
                GobalData.MainForm.ScreenNode = node;
                ScreenView screenView = (ScreenView)GobalData.MainForm.GetPopView("Screen");
                screenView.Config(node.Obj);
                // The fill and refresh are repeated with the same arguments after ScreenNode is
                // set and the screen view is configured, so the final call works from the node as
                // it is after those steps.
                GobalData.Refresh_Srt_Object(node, ref objInfo);
                XSer.XSer_YQ.RefreshScreenInfo(objInfo, ideviceType, icontrollerType, node.Obj.w, node.Obj.h, ibUSBMode, node.Obj.fold_type, iDefScan_Mode, iDefScan, iDefConf_Num, 1);

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnWifiConfig >> ERROR>{0:s}", ex.Message);
            }
        }
        #endregion 事件
    }
}
