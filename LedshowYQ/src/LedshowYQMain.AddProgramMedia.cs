/*
 * Main-form event handlers that edit the screen/program tree, mirror each edit into the LedScreen
 * preview, and open device dialogs. Each add handler reads the tree's selected node and walks up
 * by Level to the owning screen or program. It builds a model object, appends it to the model
 * lists and the tree, registers it under the current screen's DisplayKey, selects the new node,
 * and clears programSaved. OnGetTreeNodeName supplies both the numbered default name and the index
 * or z-order that the new item receives. The configuration handlers first require a PasswordForm
 * to close modally, and the stop handler cancels whichever upload helpers exist, then the
 * background worker.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using Ledshow.Controller;

using Alrerel.DBUtils;
using Alrerel.DynamicallyPre;
using Alrerel.TextEdit;
using Alrerel.Utils.Helper;
using Alrerel.Xml;
using LedshowCommand;
using LedshowYQ.CommView;
using LedshowYQ.ftp;
using LedshowYQ.GlobalView;
using LedshowYQ.Language;
using LedshowYQ.Model;
using LedshowYQ.Utils;

namespace LedshowYQ
{
	public partial class LedshowYQMain : Form, IMessageFilter
	{
		#region 关闭上传

        private void OnToolStripBtnStopClick(object sender, EventArgs e)
		{
			try
			{
                // The button is disabled first so a second click cannot start another cancel; it
                // is re-enabled only if cancelling throws.
                stopProgramToolStripBtn.Enabled = false;
                statusInfoLabel.Text = GobalData.allcatalog.GetString("User cancel operation");
				//传输取消
                if (uploadProgramUtils != null)
                    uploadProgramUtils.CancelUpload();
                // Both upload helpers are checked separately because either, both or neither may
                // exist; QuitImmediately is called with true.
                if (uploadProgramUtils2 != null)
                    uploadProgramUtils2.QuitImmediately(true);
                // CancelAsync only raises a cancellation request that the running DoWork has to
                // notice; the worker is disposed straight after the request.
                bgWorker.CancelAsync();
                bgWorker.Dispose();
			}
			catch (Exception ex)
			{
                // Restores the stop button so the user can retry when any of the cancel calls
                // above throws.
                stopProgramToolStripBtn.Enabled = true;
                statusInfoLabel.Text = GobalData.allcatalog.GetString("Stop send program failed!");
                logger.ErrorFormat("OnToolStripBtnStopClick >> ERROR>{0:s}", ex.Message);
			}
		}
		#endregion

		#region 设置网口

        private void OnNetServerConfigToolStripMenuItemClick(object sender, EventArgs e)
		{
            // The stored communication password is cleared before the dialog, so the value in use
            // afterwards comes only from this password prompt.
            GobalData.communicationPwd = "";
            var pwdForm = new PasswordForm();
            pwdForm.Icon = this.Icon;
            pwdForm.Config("");
            pwdForm.ShowDialog();
            // m_bModalClose false means the password dialog was not closed through its own modal
            // path, and nothing else happens.
            if (!pwdForm.m_bModalClose)
            {
                return;
            }
            // A selected screen on the Protocol_Second protocol gets ServerModeConfigForm; every
            // other case, including no screen selected, gets NetServerConfigForm. Both forms
            // receive the whole ScreenNodes collection.
            if (ScreenNode != null && ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
            {
                var networkForm = new ServerModeConfigForm(GobalData.ScreenNodes);
                networkForm.Icon = this.Icon;
                networkForm.ShowDialog();
            }
            else
            {
                var networkForm = new NetServerConfigForm(GobalData.ScreenNodes);
                networkForm.Icon = this.Icon;
                networkForm.ShowDialog();
            }

            // LoadAreaFinish is held false for the whole reload of the startup XML and set back to
            // true afterwards, so code reading the flag can see the load in progress.
            LoadAreaFinish = false;
            GobalData.LoadXml(GobalData.StartUpXmlPath, false, true, false, "");
            LoadAreaFinish = true;

            // After the reload, the screen view and the network-mode check are refreshed from the
            // current ScreenNode.
            TopView.OnIsShowScreen(ScreenNode);
            OnCheckScreenNetworkMode();
		}
		#endregion

		#region 传感器控制卡维护

        /// <summary>
        /// 传感器控制卡维护
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSensorMaintenanceToolStripMenuItemClick(object sender, EventArgs e)
        {
            // The sensor maintenance form needs a selected screen, so the handler stops with a
            // message before asking for a password.
            if (this.ScreenNode == null)
            {
                //请选择屏节点!
                MessageBox.Show(GobalData.allcatalog.GetString("Please Select a Screen Node!"));
                return;
            }
            PasswordForm pwdForm = new PasswordForm();
            pwdForm.Icon = this.Icon;
            pwdForm.Config("");
            pwdForm.ShowDialog();
            if (!pwdForm.m_bModalClose)
            {
                return;
            }
            // Only a close result of None or OK opens the form; any other result recorded by the
            // password dialog ends the handler silently.
            if (pwdForm.m_nCloseResult == (int)(DialogResult.None) || pwdForm.m_nCloseResult == (int)(DialogResult.OK))
            {
                SensorUpdateForm delayForm = new SensorUpdateForm(this.ScreenNode);
                delayForm.Owner = this;
                // The title gets "(parent name / screen name)" appended, taken from the tree
                // parent of the screen and the screen's own name.
                delayForm.Text += "   (" + ScreenNode.Parent.Name + " / " + ScreenNode.Obj.name + ")";
                delayForm.Icon = this.Icon;
                delayForm.ShowDialog();
            }
        }

		#endregion

		#region 传感器控制卡配置

        /// <summary>
        /// 传感器控制卡配置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRelayConfigToolStripMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                GobalData.communicationPwd = "";
                // The screen is resolved from whatever tree node is selected, so a selection at
                // any depth under a screen works here.
                TreeNode selectNode = this.LeftView.treePanelView.programTreeView.SelectedNode;
                TreeNode screenNode = GobalData.GetScreenNode(selectNode);
                if (screenNode == null)
                {
                    //请选择屏节点!
                    MessageBox.Show(GobalData.allcatalog.GetString("Please Select a Screen Node!"));
                    return;
                }
                ScreenNode node = (ScreenNode)screenNode.Tag;
                PasswordForm pwdForm = new PasswordForm();
                pwdForm.Icon = this.Icon;
                pwdForm.Config("");
                pwdForm.ShowDialog();
                if (!pwdForm.m_bModalClose)
                {
                    return;
                }
                // Same gate as sensor maintenance: proceed only when the password form recorded
                // None or OK.
                if (pwdForm.m_nCloseResult == (int)(DialogResult.None) || pwdForm.m_nCloseResult == (int)(DialogResult.OK))
                {
                    RelaySelectStyleForm delayForm = new RelaySelectStyleForm(node);
                    delayForm.Owner = this;
                    delayForm.Text += "   (" + ScreenNode.Parent.Name + " / " + ScreenNode.Obj.name + ")";
                    delayForm.Icon = this.Icon;
                    // An OK result from the relay style form triggers no further action in this
                    // handler.
                    if (delayForm.ShowDialog() == DialogResult.OK)
                    {

                    }

                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnSensorConfigToolStripMenuItemClick >> ERROR>{0:s}", ex.Message);
            }
        }

		#endregion

		#region 获取容器内相应视图集

        /// <summary>
        /// 获取容器内相应视图集
        /// </summary>
        /// <param name="viewKey"></param>
        /// <returns></returns>
        public UserControl GetPopView(string viewKey)
        {
            try
            {
                UserControl pictureView = null;
                // Looks for a tab by its Name. On a match, the tab also becomes the selected tab,
                // so this lookup changes the visible page.
                foreach (TabPage page in this.BottomView.tabControlScreenProgram.TabPages)
                {
                    if (page.Name.Equals(viewKey))
                    {
                        // Assumes the page's first control is the view. A page with no controls or
                        // a non-UserControl first child throws, and the catch below turns that
                        // into null.
                        pictureView = (UserControl)page.Controls[0];
                        BottomView.tabControlScreenProgram.SelectedTab = page;
                        break;
                    }
                }
                // Null when no tab name matches viewKey.
                return pictureView;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("GetPopView >> ERROR>{0:s}", ex.Message);
                return null;
            }
        }

        #endregion

		#region 打开特效文字编辑器

        /// <summary>
        /// 打开特效文字编辑器
        /// </summary>
        /// <param name="pictureType"></param>
        /// <param name="txtFile"></param>
        public void OnOpenEditForm(PictureType pictureType, string txtFile)
        {
            try
            {
                // The editor opens at the saved editor position with the panel's width and height.
                // The language is passed as the enum value minus one, and this form's window
                // handle is passed last.
                LedPadLib.OpenPad(
                    GobalData.AppSoftConfigInfo.SubtitleShowEditFormX,
                    GobalData.AppSoftConfigInfo.SubtitleShowEditFormY, pictureType.w, pictureType.h,
                    ((int)GobalData.languageTypeEnum) - 1, txtFile, 0, 4, this.Handle);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnOpenEditForm >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 获取指定节点类型创建该节点相关类型的最大相关index
        /// </summary>
        /// <param name="tn"></param>
        /// <param name="level"></param>
        /// <param name="panertName"></param>
        /// <param name="tnIndex"></param>
        /// <returns></returns>
        internal int OnGetTreeNodeName(TreeNode tn, int level, string panertName, out int tnIndex)
        {
            //total
            int ret = 0;
            // tnIndex counts children whose name prefix matches panertName; it also serves as the
            // key into hsXy.
            tnIndex = 0;
            //节点类型决定返回节点父节点或子节点名称栈
            TreeNode treeNode = tn.Level == level ? tn.Parent : tn;
            int childCount = treeNode.Nodes.Count;
            string[] arry;
            Hashtable hsKey = new Hashtable();
            Hashtable hsXy = new Hashtable();
            for (int i = 0; i < childCount; i++)
            {
                // Child text is split on '-'. Only the part before the first dash and the part
                // after it are used. Text without a dash becomes {text, ""}, so its number is
                // empty.
                if (treeNode.Nodes[i].Text.Contains("-"))
                {
                    arry = treeNode.Nodes[i].Text.Split(new char[] { '-' });
                }
                else
                {
                    string[] a = { treeNode.Nodes[i].Text, "" };
                    arry = a;
                }

                // Matching is a Contains test against the localized panertName, so the prefix may
                // appear anywhere in the part before the dash. Matching children record their
                // suffix in hsXy. Every matching child, and every non-matching child at the target
                // level, adds its suffix to hsKey.
                if (arry[0].Contains(GobalData.allcatalog.GetString(panertName)))
                {
                    hsXy.Add(tnIndex++, arry[1]);
                    hsKey.Add(ret++, arry[1]);
                }
                else if (treeNode.Nodes[i].Level == level) hsKey.Add(ret++, arry[1]);
            }

            // Finds the lowest free number. For example, children "Program-1" and "Program-3" give
            // suffixes "1" and "3". At i=1 the suffix "2" is missing, so tnIndex becomes 2 and 2
            // is returned. In this gap case the return value equals tnIndex, not a child count.
            for (int i = 0; i < hsXy.Count; i++)
            {
                if (!hsXy.ContainsValue((i + 1).ToString()))
                {
                    // This assignment to ret is not seen by the caller, because tnIndex is what
                    // gets returned.
                    ret = hsKey.Count;
                    tnIndex = i + 1;
                    return tnIndex;
                }
            }

            // With no gap, the return value is the model child count of the node that owns the
            // list. A level 1 node is a ScreenNode. A level 2 node is a ProgramInfoNode. For level
            // 3, the parent's ProgramInfoNode is used. Any other level keeps ret as the number of
            // entries added to hsKey.
            if (treeNode.Level == 1)
            {
                ScreenNode node = (ScreenNode)treeNode.Tag;
                ret = node.Children.Count;

            }
            else if (treeNode.Level == 2)
            {
                ProgramInfoNode node = (ProgramInfoNode)treeNode.Tag;
                ret = node.Children.Count;

            }
            else if (treeNode.Level == 3)
            {
                ProgramInfoNode node = (ProgramInfoNode)treeNode.Parent.Tag;
                ret = node.Children.Count;

            }
            // No gap means numbers 1..n are all taken, so the next number is n+1. For example,
            // "Video-1" and "Video-2" give tnIndex 3.
            tnIndex = hsXy.Count + 1;
            return ret;
        }
		#endregion

		#region 添加节目面板，窗口x,y位置获取

        /// <summary>
        /// 添加节目面板，窗口x,y位置获取
        /// </summary>
        /// <param name="programnode"></param>
        /// <returns></returns>
        private int OnGetPanelInitXY(TreeNode programnode)
        {
            // The offset grows by 4 per existing child, so a program node with 3 children gives
            // 12.
            int deta = 4;
            int xy = programnode.Nodes.Count * deta;
            return xy;
        }

		#endregion

        public void OnAddButtetinClick(object sender, EventArgs e)
        {
            try
            {
                TreeNode nTemp = this.LeftView.treePanelView.programTreeView.SelectedNode;
                TreeNode programTreeNode = null;

                TreeNode BulletinTreeNode = new TreeNode();
                ScreenNode ME_SN = null;
                // Accepts a selection at the project, screen or program level and climbs to the
                // node whose Tag is the ScreenNode. The bulletin is attached there, and that node
                // also becomes the parent in the tree.
                if (nTemp != null)
                {
                    if (nTemp.Level == (int)TreeNodeLevelEnum.PROJECT)
                    {
                        programTreeNode = nTemp;
                        ME_SN = (ScreenNode)nTemp.Tag;
                    }else if (nTemp.Level == (int)TreeNodeLevelEnum.SCREEN)
                    {
                        programTreeNode = nTemp.Parent;
                        ME_SN = (ScreenNode)nTemp.Parent.Tag;
                    }
                    else if (nTemp.Level == (int)TreeNodeLevelEnum.PROGRAM)
                    {
                        programTreeNode = nTemp.Parent.Parent;
                        ME_SN = (ScreenNode)nTemp.Parent.Parent.Tag;
                    }
                    else
                    {
                        MessageBox.Show(GobalData.allcatalog.GetString("Please Select a Screen Node!"));
                        return;
                    }



                }
                else
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("Please Select a Screen Node!"));
                    return;
                }
                // A fresh RootBulletin replaces any previous one, so the screen keeps a single
                // bulletin, the one built here.
                ME_SN.Bulletins = new RootBulletin();
                ME_SN.Bulletins.Items.Clear();
                BulletinType bt = new BulletinType();
                
                bt.root_unique_identifier = ME_SN.Obj.unique_identifier;
                bt.unique_identifier = GlobalHelper.OnCreateGuid();
                bt.is_checked = 1;
                bt.transparency = 100;
                bt.bg_transparency = 1;
                bt.layout_mode = 2;
                bt.font_code = 1;
                bt.display_effects_name = GobalData.allcatalog.GetString("Continuously Move Left");
                // Effect 46, shown as "Continuously Move Left", falls in the 44–47 range that the
                // speed mapping below converts.
                bt.display_effects = 46;
                bt.clear_effects = 0;
                bt.clear_speed = 1;
                bt.pixel_speed = 1;
                bt.display_speed = 1;
                // Second-protocol screens start at speed 16 instead of 1.
                if (ME_SN.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    bt.display_speed = 16;
                }
                bt.order = ME_SN.Bulletins != null && ME_SN.Bulletins.Items.Count > 0 ? ME_SN.Bulletins.Items.Count : 0;
                bt.cover_flag = 0;
                bt.save_flag = 1;
                bt.play_aging = "0";
                bt.start_date = "";
                bt.stop_date = "";
                bt.play_peroid = "0";
                bt.ontime = "";
                bt.offtime = "";
                bt.font = "Microsoft YaHei";
                bt.font_size = 12;
                bt.font_color = GlobalHelper.OnConvertColorToString(Color.White, "#FFFFFF");
                bt.bg_color = GlobalHelper.OnConvertColorToString(Color.Black, "#FFFFFF");
                bt.tts_gender = 1;
                bt.tts_speed = 50;
                bt.tts_tone = 50;
                bt.tts_effect = 0;
                bt.tts_volume = 50;
                bt.tts_loop = 0;
                bt.x = 0;
                bt.y = 0;
                // The bulletin spans the full width of the current ScreenNode and is a 32-pixel
                // strip at the top-left corner.
                bt.w = ScreenNode.Obj.w;
                bt.h = 32;
                bt.name = GobalData.allcatalog.GetString("Emergency notice");
                bt.content = "";
                ME_SN.Bulletins.Items.Add(bt);

                BulletinTreeNode.Text = bt.name;
                BulletinTreeNode.ImageIndex = 41;
                BulletinTreeNode.SelectedImageIndex = 41;
                BulletinTreeNode.StateImageIndex = 4;
                BulletinTreeNode.Tag = bt;


                // A bulletin tree node is always kept at index 0. An existing one there is removed
                // before the new one is inserted, so repeated adds do not stack bulletin nodes.
                if (programTreeNode.Nodes.Count > 0 && programTreeNode.Nodes[0].Tag is BulletinType)
                {
                    programTreeNode.Nodes.RemoveAt(0);
                }
                programTreeNode.Nodes.Insert(0, BulletinTreeNode);

                // The preview takes corner coordinates, so right = x + w and bottom = y + h.
                // Transparency 100 becomes opacity 1.0f. The empty string is passed where the
                // add-panel calls pass a program id.
                LedScreen.AddPicObj(ScreenNode.DisplayKey, "", bt.unique_identifier, bt.x, bt.y,
                                    bt.x + bt.w, bt.y + bt.h, (float)(bt.transparency/100.0), bt.order, bt.name);


                int display_speed = bt.display_speed;
                // For effects 3–6 and 44–47, speeds 1–4 are mapped to 14–17 for the preview. With
                // the defaults above, speed 1 becomes 14. A second-protocol speed of 16 lies
                // outside 1–4 and passes through unchanged. The stored bt.display_speed is not
                // altered.
                if ((bt.display_effects >= 3 && bt.display_effects <= 6) || (bt.display_effects >= 44 && bt.display_effects <= 47))
                {
                    if (bt.display_speed == 1)
                    {
                        display_speed = 14;
                    }
                    if (bt.display_speed == 2)
                    {
                        display_speed = 15;
                    }
                    if (bt.display_speed == 3)
                    {
                        display_speed = 16;
                    }
                    if (bt.display_speed == 4)
                    {
                        display_speed = 17;
                    }
                }

                LedAreaInfo.PlainTxtData txtData = UtiltsHelper.OnCreateBulletinTextStruct(bt);
                int size = Marshal.SizeOf(typeof(LedAreaInfo.PlainTxtData));
                // Unmanaged memory the size of the marshalled struct receives a copy of txtData.
                // fDeleteOld is false because the block is freshly allocated and holds no earlier
                // structure.
                IntPtr lptxt = Marshal.AllocHGlobal(size);
                //将已经分配好空间的结构体地址转化成IntPtr指针向非托管代码传送
                Marshal.StructureToPtr(txtData, lptxt, false);

                LedScreen.AddStringItem(ScreenNode.DisplayKey, "", bt.unique_identifier, bt.content, lptxt, bt.display_effects, display_speed, bt.stay_time, bt.bg_transparency);


                // The buffer only needs to live through the AddStringItem call and is released
                // right after it returns.
                Marshal.FreeHGlobal(lptxt);
                this.LeftView.treePanelView.programTreeView.SelectedNode = BulletinTreeNode;
                // Marks the project as changed; the same flag is cleared at the end of every add
                // handler in this file.
                programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnAddButtetinClick >> ERROR>{0:s}", ex.Message);
            }
        }

		#region 添加节目

        /// <summary>
        /// 添加节目
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnAddProgramClick(object sender, EventArgs e)
        {
            try
            {
                TreeNode nTemp = this.LeftView.treePanelView.programTreeView.SelectedNode;
                TreeNode nParent = null;

                TreeNode nChild = new TreeNode();
                ScreenNode ME_SN = null;
                // Resolves the tree node that holds programs (the one tagged with the ScreenNode)
                // from a project, screen or program selection; anything deeper is rejected.
                if (nTemp != null)
                {
                    //如果之前选中的是节目单层节点
                    if (nTemp.Level == (int)TreeNodeLevelEnum.PROJECT)
                    {
                        nParent = nTemp;
                        ME_SN = (ScreenNode)nTemp.Tag;
                    }
                    //如果之前选中的是节目子节点
                    else if (nTemp.Level == (int)TreeNodeLevelEnum.SCREEN)
                    {
                        nParent = nTemp.Parent;
                        ME_SN = (ScreenNode)nTemp.Parent.Tag;
                    }
                    //如果选中的是面板子节点
                    else if (nTemp.Level == (int)TreeNodeLevelEnum.PROGRAM)
                    {
                        nParent = nTemp.Parent.Parent;
                        ME_SN = (ScreenNode)nTemp.Parent.Parent.Tag;
                    }
                    else
                    {
                        MessageBox.Show(GobalData.allcatalog.GetString("Please Select a Screen Node!"));
                        return;
                    }
                }
                else
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("Please Select a Screen Node!"));
                    return;
                }

                int subCount;
                // Level 2 means a selected program is numbered among its siblings. subCount gives
                // the name suffix, and tnCount is passed to OnCreateProgram. For example, existing
                // "Program-1" and "Program-3" give the name "Program-2".
                int tnCount = OnGetTreeNodeName(nParent, 2, "Program", out subCount);
                string name = GobalData.allcatalog.GetString("Program") + "-" + subCount;

                ScreenProgramType sp = GobalData.xmlHelper.OnCreateProgram(ME_SN.Obj, tnCount);
                // ME_SN is passed by ref, so OnInsertProgram may replace the caller's screen
                // reference.
                ProgramInfoNode pn = GobalData.xmlHelper.OnInsertProgram(ref ME_SN, sp);

                pn.Obj.program_share = false;
                pn.Obj.name = name;
                pn.Obj.bg_color = "";
                pn.Obj.bgmusic_enable = false;
                // The program file path combines the list folder, the screen's unique id, a dash
                // and the program name, with ".xml" appended.
                pn.Obj.path = GobalData.projectProgramListPath + ME_SN.Obj.unique_identifier + "-" + name + ".xml";
                // The created program is also appended to the screen's Items so that the saved
                // screen lists it.
                ME_SN.Obj.Items.Add(sp);

                nChild.Text = name;

                nChild.ImageIndex = (int)ImageType.Program;
                nChild.SelectedImageIndex = (int)ImageType.Program;
                nChild.StateImageIndex = 4;
                nChild.Tag = pn;
                nParent.Nodes.Add(nChild);


                // The preview learns of the program before its play mode is set, because
                // SetProgramPlayMode addresses it by the same unique id.
                LedScreen.AddProgram(GobalData.MainForm.ScreenNode.DisplayKey, pn.Obj.unique_identifier);
                LedScreen.SetProgramPlayMode(GobalData.MainForm.ScreenNode.DisplayKey, pn.Obj.unique_identifier, pn.Obj.play_mode, pn.Obj.play_time,pn.Obj.play_second);



                this.LeftView.treePanelView.programTreeView.SelectedNode = nChild;
                programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnAddProgramClick >> ERROR>{0:s}", ex.Message);
            }
        }

		#endregion

		#region 添加节目里图片面板

        /// <summary>
        /// 添加节目里图片面板
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnAddPictureClick(object sender, EventArgs e)
        {
            try
            {
                //模块区域所在的页面
                //如果新建屏幕节，点击添加模块无责任，提示选择节目节点
                //根据treeview的当前节点Tag判断当前节点类型（超类）
                //根据节点类型实例化子类，提取所必须的相关参数给添加模块对话框
                TreeNode nTemp = this.LeftView.treePanelView.programTreeView.SelectedNode;
                TreeNode nChild = new TreeNode();
                TreeNode nParent = null;
                ScreenNode ME_SN = null;
                ProgramInfoNode ME_PN = null;
                if (nTemp != null)
                {
                    // Panels can be added only when a program node or one of its panels is
                    // selected. nParent always ends up as the program's tree node.
                    if (nTemp.Level == (int)TreeNodeLevelEnum.SCREEN)
                    {
                        nParent = nTemp;
                        ME_SN = (ScreenNode)nTemp.Parent.Tag;
                        ME_PN = (ProgramInfoNode)nTemp.Tag;
                    }
                    else if (nTemp.Level == (int)TreeNodeLevelEnum.PROGRAM)
                    {
                        nParent = nTemp.Parent;
                        ME_SN = (ScreenNode)nTemp.Parent.Parent.Tag;
                        ME_PN = (ProgramInfoNode)nTemp.Parent.Tag;
                    }
                    else
                    {
                        MessageBox.Show(GobalData.allcatalog.GetString("Please Select a Program Node!"));
                        return;
                    }
                }
                else
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("Please Select a Program Node!"));
                    return;
                }
                // OnCheckAddPanel can refuse the addition for this program and device type, and
                // the handler then exits without changes.
                if (!OnCheckAddPanel(ME_PN, ME_SN.Obj.device_type, false))
                {
                    return;
                }

                //子节点名称关连子节点index
                int childCount;
                // Numbers the new panel among the program's "Image/Text" children. tnCount becomes
                // the panel's z_order.
                int tnCount = OnGetTreeNodeName(nParent, 3, "Image/Text", out childCount);
                string name = GobalData.allcatalog.GetString("Image/Text") + "-" + childCount;


                nChild.Text = name;

                int x = GobalData.pictureDefaultValueSettings.x;
                int y = GobalData.pictureDefaultValueSettings.y;  //y坐标双屏逻辑坐标在当前屏的y坐标
                int w = GobalData.pictureDefaultValueSettings.w;
                int h = GobalData.pictureDefaultValueSettings.h;
                // The default rectangle is passed by ref, and OnGetPanelInitXYWH may adjust it for
                // the program before the panel is created.
                OnGetPanelInitXYWH(nParent, ref x, ref y, ref w, ref h);
                PictureNode te = new PictureNode();
                te.Obj.bg_transparency = GobalData.pictureDefaultValueSettings.bg_transparency == true ? 0 : 1;
                te.Obj.city = "";
                te.Obj.city_enable = 0;
                te.Obj.comfort_index_enable = 0;
                te.Obj.county = "";
                te.Obj.data_source = "";
                te.Obj.display_mode = "";
                te.Obj.display_style = "";
                te.Obj.dressing_index_enable = 0;
                te.Obj.font = (GobalData.languageTypeEnum == LanguageTypeEnum.SimplifiedChinese || GobalData.languageTypeEnum == LanguageTypeEnum.SimplifiedChinese ? "Microsoft YaHei" : "Arial");
                te.Obj.font_bold = 0;
                te.Obj.font_color = "0xFFFF0000";
                te.Obj.font_italic = 0;
                te.Obj.font_size = 0;
                te.Obj.font_underline = 0;
                te.Obj.x = x;
                te.Obj.y = y;
                te.Obj.w = w;
                te.Obj.h = h;
                te.Obj.name = name;
                te.Obj.temperature_enable = 0;
                te.Obj.transparency = GobalData.pictureDefaultValueSettings.transparency;
                // bg_transparency is written a second time here, and this value is the one the
                // panel keeps.
                te.Obj.bg_transparency = GobalData.pictureDefaultValueSettings.bg_transparency == true ? 1 : 0;
                te.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                te.Obj.weather_enable = 0;
                te.Obj.weather_quality_enable = 1;
                te.Obj.wind_direction_enable = 0;
                te.Obj.window_type = 1;
                te.Obj.z_order = tnCount;

                te.Parent = ME_PN;
                //模块外框
                BroderType bt = new BroderType();
                bt.association_panel = te.Obj.unique_identifier;
                bt.name = "Broder";
                bt.unique_identifier = GlobalHelper.OnCreateGuid();
                bt.transparency = 100;
                BroderNode broderN = new BroderNode(bt);
                te.Obj.broder_key = bt.unique_identifier;
                // The panel is appended at the end of both Children and Obj.Items. The border is
                // then inserted at index 0 of both, so the two lists stay in the same order.
                ProgramInfoNode.Children.Add(te);
                ProgramInfoNode.Obj.Items.Add(te.Obj);

                ProgramInfoNode.Children.Insert(0, broderN);
                ProgramInfoNode.Obj.Items.Insert(0, broderN.Obj);
                nChild.ImageIndex = 6;
                nChild.SelectedImageIndex = 6;
                nChild.Tag = te;

                nParent.Nodes.Add(nChild);
                // Image panels register with AddPicObj using corner coordinates. For example, x=0,
                // y=0, w=64, h=32 gives right 64 and bottom 32, and transparency 50 gives opacity
                // 0.5f.
                LedScreen.AddPicObj(ScreenNode.DisplayKey, ME_PN.Obj.unique_identifier, te.Obj.unique_identifier,
                                    te.Obj.x, te.Obj.y, te.Obj.x + te.Obj.w, te.Obj.y + te.Obj.h, (float)(te.Obj.transparency / 100.0), te.Obj.z_order, te.Obj.name);

                this.LeftView.treePanelView.programTreeView.SelectedNode = nChild;
                programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnAddPictureClick >> ERROR>{0:s}", ex.Message);
            }
        }

		#endregion

		#region 添加节目里文本面板

        /// <summary>
        /// 添加节目里文本面板
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnAddTextPanelClick(object sender, EventArgs e)
        {
            try
            {
                TreeNode nTemp = this.LeftView.treePanelView.programTreeView.SelectedNode;
                TreeNode nChild = new TreeNode();
                TreeNode nParent = null;
                ScreenNode ME_SN = null;
                ProgramInfoNode ME_PN = null;
                if (nTemp != null)
                {
                    if (nTemp.Level == (int)TreeNodeLevelEnum.SCREEN)
                    {
                        nParent = nTemp;
                        ME_SN = (ScreenNode)nTemp.Parent.Tag;
                        ME_PN = (ProgramInfoNode)nTemp.Tag;
                    }
                    else if (nTemp.Level == (int)TreeNodeLevelEnum.PROGRAM)
                    {
                        nParent = nTemp.Parent;
                        ME_SN = (ScreenNode)nTemp.Parent.Parent.Tag;
                        ME_PN = (ProgramInfoNode)nTemp.Parent.Tag;
                    }
                    else
                    {
                        MessageBox.Show(GobalData.allcatalog.GetString("Please Select a Program Node!"));
                        return;
                    }
                }
                else
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("Please Select a Program Node!"));
                    return;
                }
                // Subject to the same panel-count check as image panels.
                if (!OnCheckAddPanel(ME_PN, ME_SN.Obj.device_type, false))
                {
                    return;
                }

                int subCount = 0;
                // Subtitle panels are numbered separately from image panels because the count
                // matches only the "Subtitle" prefix.
                int tnCount = OnGetTreeNodeName(nParent, 3, "Subtitle", out subCount);
                string name = GobalData.allcatalog.GetString("Subtitle") + "-" + subCount;
                int x = GobalData.pictureDefaultValueSettings.x;
                int y = GobalData.pictureDefaultValueSettings.y;  //y坐标双屏逻辑坐标在当前屏的y坐标
                int w = GobalData.pictureDefaultValueSettings.w;
                int h = GobalData.pictureDefaultValueSettings.h;
                OnGetPanelInitXYWH(nParent, ref x, ref y, ref w, ref h);

                PictureNode te = new PictureNode();
                te.Obj.bg_transparency = GobalData.pictureDefaultValueSettings.bg_transparency == true ? 1 : 0;
                te.Obj.city = "";
                te.Obj.city_enable = 0;
                te.Obj.comfort_index_enable = 0;
                te.Obj.county = "";
                te.Obj.data_source = "";
                te.Obj.display_mode = "";
                te.Obj.display_style = "";
                te.Obj.dressing_index_enable = 0;
                te.Obj.font = (GobalData.languageTypeEnum == LanguageTypeEnum.SimplifiedChinese || GobalData.languageTypeEnum == LanguageTypeEnum.SimplifiedChinese ? "Microsoft YaHei" : "Arial");
                te.Obj.font_bold = 0;
                te.Obj.font_color = "0xFFFF0000";
                te.Obj.font_italic = 0;
                te.Obj.font_size = 0;
                te.Obj.font_underline = 0;
                te.Obj.name = name;
                te.Obj.unique_identifier = GlobalHelper.OnCreateGuid();

                // Window type 3 marks this panel as text, while image panels use 1. Both are
                // PictureNode objects.
                te.Obj.window_type = 3;
                te.Obj.x = x;
                te.Obj.y = y;
                te.Obj.w = w;
                te.Obj.h = h;
                te.Obj.temperature_enable = 0;
                te.Obj.weather_enable = 0;
                te.Obj.weather_quality_enable = 1;
                te.Obj.wind_direction_enable = 0;
                te.Obj.z_order = tnCount;
                te.Obj.transparency = GobalData.pictureDefaultValueSettings.transparency;
                te.Parent = ME_PN;//双屏增加对父节点屏的引用
                //模块外框
                BroderType bt = new BroderType();
                bt.association_panel = te.Obj.unique_identifier;
                bt.name = "Broder";
                bt.unique_identifier = GlobalHelper.OnCreateGuid();
                bt.transparency = 100;
                BroderNode broderN = new BroderNode(bt);
                te.Obj.broder_key = bt.unique_identifier;
                ProgramInfoNode.Children.Add(te);
                ProgramInfoNode.Obj.Items.Add(te.Obj);

                ProgramInfoNode.Children.Insert(0, broderN);
                ProgramInfoNode.Obj.Items.Insert(0, broderN.Obj);

                nChild.Text = te.Obj.name;
                nChild.ImageIndex = 7;
                nChild.SelectedImageIndex = 7;
                nChild.Tag = te;
                nParent.Nodes.Add(nChild);
                // Text panels are registered through AddTxtObj rather than AddPicObj, with the
                // same corner and opacity conversion.
                LedScreen.AddTxtObj(GobalData.MainForm.ScreenNode.DisplayKey, ME_PN.Obj.unique_identifier, te.Obj.unique_identifier, te.Obj.x,
                    te.Obj.y, te.Obj.x + te.Obj.w, te.Obj.y + te.Obj.h, (float)(te.Obj.transparency / 100.0), te.Obj.z_order, te.Obj.name);


                this.LeftView.treePanelView.programTreeView.SelectedNode = nChild;
                programSaved = false;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnAddTextPanelClick >> errorMeg>{0:s}", ex.Message);
            }
        }
		#endregion

		#region 添加视频面板

        /// <summary>
        /// 添加视频面板
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnAddVideoClick(object sender, EventArgs e)
        {
            try
            {
                //模块区域所在的页面
                //如果新建屏幕节，点击添加视频无责任，提示选择注册屏
                //根据treeview的当前节点Tag判断当前节点类型（超类）
                //根据节点类型实例化子类，提取所必须的相关参数给添加视频对话框
                TreeNode nTemp = this.LeftView.treePanelView.programTreeView.SelectedNode;
                TreeNode nChild = new TreeNode();
                TreeNode nParent = null;
                ScreenNode ME_SN = null;
                ProgramInfoNode ME_PN = null;
                if (nTemp != null)
                {
                    if (nTemp.Level == (int)TreeNodeLevelEnum.SCREEN)
                    {
                        nParent = nTemp;
                        ME_SN = (ScreenNode)nTemp.Parent.Tag;
                        ME_PN = (ProgramInfoNode)nTemp.Tag;
                    }
                    //如果选中的是节目节点
                    else if (nTemp.Level == (int)TreeNodeLevelEnum.PROGRAM)
                    {
                        nParent = nTemp.Parent;
                        ME_SN = (ScreenNode)nTemp.Parent.Parent.Tag;
                        ME_PN = (ProgramInfoNode)nTemp.Parent.Tag;
                    }
                    else
                    {
                        MessageBox.Show(GobalData.allcatalog.GetString("Please Select a Program Node!"));
                        return;
                    }
                }
                else
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("Please Select a Program Node!"));
                    return;
                }

                if (!OnCheckAddPanel(ME_PN, ME_SN.Obj.device_type, false))
                {
                    return;
                }

                // Video needs a second, video-specific check after the general one. Failing it
                // shows its own message.
                if (!FormPublicMethod.OnCheckProgramAddVideoPanel(ME_PN, ME_SN.Obj.device_type, 0))
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("Can't Add Video Zone !"));
                    return;
                }

                //子节点名称关连子节点index
                int subCount;
                int tnCount = OnGetTreeNodeName(nParent, 3, "Video", out subCount);
                string name = GobalData.allcatalog.GetString("Video") + "-" + subCount;

                // Video panels start from the video defaults, not the picture defaults.
                int x = GobalData.videoDefaultValueSettings.x;
                int y = GobalData.videoDefaultValueSettings.y;  //y坐标双屏逻辑坐标在当前屏的y坐标
                int w = GobalData.videoDefaultValueSettings.w;
                int h = GobalData.videoDefaultValueSettings.h;

                OnGetPanelInitXYWH(nParent, ref x, ref y, ref w, ref h);

                VideoNode te = new VideoNode();
                te.Obj.name = name;
                te.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                te.Obj.x = x;
                te.Obj.y = y;
                te.Obj.w = w;
                te.Obj.h = h;
                te.Obj.path = "";
                te.Obj.transparency = GobalData.videoDefaultValueSettings.transparency;
                te.Obj.z_order = tnCount;
                te.Parent = ME_PN;//双屏增加指向父亲节点屏的引用
                // video_type is set to 0, so the icon choice below takes the else branch and uses
                // image 8. Types 1 and 2 would select images 26 and 25.
                te.Obj.video_type = 0;
                te.Obj.volume_mode = 0;
                //模块外框
                BroderType bt = new BroderType();
                bt.association_panel = te.Obj.unique_identifier;
                bt.name = "Broder";
                bt.unique_identifier = GlobalHelper.OnCreateGuid();
                bt.transparency = 100;
                BroderNode broderN = new BroderNode(bt);
                te.Obj.broder_key = bt.unique_identifier;
                ProgramInfoNode.Children.Add(te);
                ProgramInfoNode.Obj.Items.Add(te.Obj);

                ProgramInfoNode.Children.Insert(0, broderN);
                ProgramInfoNode.Obj.Items.Insert(0, broderN.Obj);

                nChild.Text = te.Obj.name;
                if (te.Obj.video_type==1)
                {
                    nChild.ImageIndex = 26;
                    nChild.SelectedImageIndex = 26;
                }
                else if (te.Obj.video_type==2)
                {
                    nChild.ImageIndex = 25;
                    nChild.SelectedImageIndex = 25;
                }
                else
                {
                    nChild.ImageIndex = 8;
                    nChild.SelectedImageIndex = 8;
                }
                
                nChild.Tag = te;
                nParent.Nodes.Add(nChild);
                // Video registration also passes rotation_mode, which this handler leaves at its
                // default, and the volume_mode of 0 set above.
                LedScreen.AddVideoObj(GobalData.MainForm.ScreenNode.DisplayKey, ME_PN.Obj.unique_identifier, te.Obj.unique_identifier, te.Obj.x,
                    te.Obj.y, te.Obj.x + te.Obj.w, te.Obj.y + te.Obj.h, (float)(te.Obj.transparency / 100.0), te.Obj.z_order, te.Obj.name, te.Obj.rotation_mode, te.Obj.volume_mode);
                this.LeftView.treePanelView.programTreeView.SelectedNode = nChild;
                programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnAddVideoClick >> errorMeg>{0:s}", ex.Message);
            }
        }
		#endregion


	}
}
