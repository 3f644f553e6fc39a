/*
 * Handles toolbar and side-menu commands that act on the LED screen chosen in the program tree.
 * Most handlers resolve the selected node to its ScreenNode, stop when a Counst-mode screen is
 * used without the cloud login, and then pass a password gate before opening a dialog. The gate
 * either reuses a password from RememberCommunicationPwds or asks with PasswordCommunicationForm,
 * and some handlers fall back to the general PasswordForm. Commands for the controller go through
 * setupUtils or are packed into an object array for bgWorker, whose first element is the thread
 * type. The logo and IP paths switch polling timers off around their dialogs and back on
 * afterwards, including from their catch blocks.
 */
using Alrerel.Utils;
using Alrerel.Xml;
using LedshowCommand;
using LedshowYQ.CommView;
using LedshowYQ.GlobalView;
using LedshowYQ.Model;
using LedshowYQ.PopView;
using LedshowYQ.Utils;
using LedshowYQ.BrireLix;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace LedshowYQ
{
	public partial class LedshowYQMain : Form, IMessageFilter
	{
		#region 工具条用户操作相关操作
		/// <summary>
		/// Opens the volume dialog for the screen that owns the selected tree node. The dialog is
		/// modeless, so the volume is sent later, in OnSetVolumeChanged, when the dialog raises its
		/// event.
		/// </summary>
		private void OnToolStripButtonVolumeClick(object sender, EventArgs e)
		{
			try
			{
				TreeNode currentNote = LeftView.treePanelView.programTreeView.SelectedNode;
				TreeNode screenTreeNode = GobalData.GetScreenNode(currentNote);
				// A null screen node stops the command with a message before any password or
				// dialog work.
				if (screenTreeNode == null)
				{
					MessageBox.Show(GobalData.allcatalog.GetString("Please Select a Screen Node!"));
					return;
				}
				ScreenNode objScreenNode = (ScreenNode)screenTreeNode.Tag;
				Alrerel.Xml.ScreenType screentype = objScreenNode.Obj;
				// A screen in the Counst network mode is reachable only while g_bVANSvrStatus is
				// true, so without the cloud login the command ends here.
				if (screentype.network_mode == (int)LedNetWorkMode.Counst)
				{
					if (!GobalData.g_bVANSvrStatus)
					{
						MessageBox.Show(GobalData.allcatalog.GetString("Please login RENRIRA cloud!"));
						return;
					}
				}
				// The dialog is placed relative to the main window and toolbar. With Location
				// (100,50), toolbar Y 24 and height 25, startX is 230+100=330 and startY is
				// 50+24+25+25=124.
				int startX = 230 + this.Location.X;
				int startY = this.Location.Y + toolStrip1.Location.Y + toolStrip1.Height + 25;

				// Cleared first so a password set by an earlier command is not sent to this
				// screen.
				GobalData.communicationPwd = "";
				// The password gate applies only when van_user is exactly "pwd" and device_type
				// lies in the inclusive range 8280..42768. For example, 8280 qualifies and 8279
				// does not.
				if (objScreenNode.Obj.van_user.Equals("pwd") && (objScreenNode.Obj.device_type >= 8280 && objScreenNode.Obj.device_type <= 42768))
				{
					String tempPwdValue = "";
					// A password remembered for this seq_id is reused without prompting. Otherwise
					// the dialog below asks for it.
					if (GobalData.RememberCommunicationPwds.TryGetValue(objScreenNode.Obj.seq_id, out tempPwdValue))
					{
						GobalData.communicationPwd = tempPwdValue;
					}
					else
					{
						PasswordCommunicationForm showPwdForm = new PasswordCommunicationForm();
						showPwdForm.Icon = this.Icon;
						showPwdForm.Config(objScreenNode.Obj.seq_id, true);
						showPwdForm.ShowDialog();
						// m_bModalClose false means the dialog was left without confirming, so the
						// command is abandoned. This code does not copy the entered password into
						// communicationPwd itself.
						if (!showPwdForm.m_bModalClose)
						{
							return;
						}
					}
				}
				VolumeForm vf = new VolumeForm(objScreenNode);
				vf.Icon = this.Icon;
				vf.Location = new Point(startX, startY);
				vf.ScreenNodes = GobalData.ScreenNodes;
				// The same handler is detached again in OnCloseSetVolumeForm.
				vf.LedCardSetVolumeChanged += new LedshowYQ.CommView.VolumeForm.LedCardSetVolumeChgangedHandler(OnSetVolumeChanged);
				vf.Show();
				// Kept in curSetVolume so OnCloseSetVolumeForm can close it after the send
				// succeeds or throws.
				this.curSetVolume = vf;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("OnToolStripButtonVolumeClick >> ERROR>{0:s}", ex.Message);
			}
		}

		public void OnCloseSetVolumeForm()
		{
			if (curSetVolume != null)
			{
				curSetVolume.Close();
				// Removing a freshly created delegate works because delegates compare equal by
				// target and method. This detaches the handler added when the form was opened.
				curSetVolume.LedCardSetVolumeChanged -= new LedshowYQ.CommView.VolumeForm.LedCardSetVolumeChgangedHandler(OnSetVolumeChanged);
			}
		}

		/// <summary>
		/// Sends the volume chosen in the volume form. If the current screen is not bound to a
		/// controller card, it first binds one automatically or through the binding dialog.
		/// </summary>
		private void OnSetVolumeChanged(LedshowYQ.Model.ScreenNode screen, int volume)
		{
			try
			{
				BrireLix.ScreenSendInfo sendInfo = new BrireLix.ScreenSendInfo();
				// Marks the project as changed before anything is sent.
				programSaved = false;
				// Binding is checked on the ScreenNode field, not on the screen argument. It runs
				// only when is_binding and binding_status are both 0.
				if (ScreenNode.Obj.is_binding == 0 && ScreenNode.Obj.binding_status == 0)
				{
					bool bindingStatus = false;
					// Candidate cards for the binding dialog are gathered from BroadCastList
					// before deciding whether the dialog is needed.
					IList<object> objCards = LedshowYQ.Utils.UtiltsHelper.OnCheckBindingScreen(BroadCastList);
					// Only a screen without a seq_id needs a card chosen. A screen that has one
					// goes straight to sending.
					if (string.IsNullOrEmpty(ScreenNode.Obj.seq_id))
					{
						if (BroadCastList == null || BroadCastList.Count <= 0)
						{
							OnCommShowNoticeMessage("", "", GobalData.allcatalog.GetString("The current network without any control card"));
							return;
						}
						// Automatic binding is tried only when the first root has exactly one
						// child, that child has exactly one child, and exactly one card was found.
						// Any other layout or card count sets bindingStatus and leads to the
						// dialog.
						if (GobalData.ScreenNodes[0].Children.Count == 1 && GobalData.ScreenNodes[0].Children[0].Children.Count == 1)
						{
							//如果BroadCaseLIST.COUNT大于 一个要绑定的
							if (BroadCastList.Count == 1)
							{
								foreach (KeyValuePair<string, object> objCard in BroadCastList)
								{
									// screen is replaced by a node built from the discovered card,
									// so the volume below is written to and sent for that card's
									// node.
									screen = LedshowYQ.Utils.UtiltsHelper.CmdScreenNode(objCard.Value);

									// The card's device_type must equal the screen's exactly. A
									// different model aborts without sending.
									if (ScreenNode.Obj.device_type != screen.Obj.device_type)
									{
										OnCommShowNoticeMessage("", "", GobalData.allcatalog.GetString("Controller model mismatch!"));
										return;
									}
								}
								sendInfo.ScreenInfo = screen;
							}
							else
							{
								bindingStatus = true;
							}
						}
						else
						{
							bindingStatus = true;
						}
						if (bindingStatus)
						{
							OnCommShowNoticeMessage("", "", GobalData.allcatalog.GetString("Screen is not relational"));
							BindingForm bindingForm = new BindingForm();
							bindingForm.Text = bindingForm.Text + "   (" + ScreenNode.Parent.Name + " / " + ScreenNode.Obj.name + ")";
							bindingForm.Icon = this.Icon;
							System.Collections.ObjectModel.ObservableCollection<AbstractTreeNode> screenNodes = GobalData.ScreenNodes;
							bindingForm.Config(ref screenNodes, objCards, ScreenNode, true);
							bindingForm.TopMost = true;
							// Any result other than OK cancels the send and clears the status
							// line.
							if (bindingForm.ShowDialog() != DialogResult.OK)
							{
								statusInfoLabel.Text = "";
								return;
							}
						}
					}
				}

				// The volume is stored on the node before sending, so the send info carries it to
				// setupUtils.
				screen.Obj.volume = volume;

				sendInfo.ScreenInfo = screen;
				sendInfo.ThreadType = LedCommThreadType.SetVolume;

				setupUtils.OnSetVolume(sendInfo);
				// If the video property view is showing a video node, that view is configured
				// again with the current ScreenNode after the send.
				if (LeftView.treePanelView.SelectedPropView is VideoView1 && LeftView.treePanelView.programTreeView.SelectedNode.Tag is VideoNode)
				{
					VideoNode videoNode = (VideoNode)LeftView.treePanelView.programTreeView.SelectedNode.Tag;
					TreeNode node = LeftView.treePanelView.programTreeView.SelectedNode;
					VideoView1 pop = (VideoView1)GobalData.MainForm.GetPopView("Video");
					pop.Config(videoNode, GobalData.MainForm.ScreenNode);
				}

				// Called here and in the catch, so the volume form is closed whether the send
				// succeeded or threw.
				OnCloseSetVolumeForm();
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("OnSetVolumeChanged >> ERROR>{0:s}", ex.Message);
				OnCloseSetVolumeForm();
			}
		}
		#endregion

		#region 工具条触摸：切换屏幕相关操作
		/// <summary>
		/// Opens the modal screen display dialog for the selected screen. It uses the same node,
		/// cloud-login and password checks as the volume command.
		/// </summary>
		private void OnToolStripButtonScreenSwitchClick(object sender, EventArgs e)
		{
			try
			{
				TreeNode currentNote = LeftView.treePanelView.programTreeView.SelectedNode;
				TreeNode screenTreeNode = GobalData.GetScreenNode(currentNote);
				if (screenTreeNode == null)
				{
					MessageBox.Show(GobalData.allcatalog.GetString("Please Select a Screen Node!"));
					return;
				}
				ScreenNode screenNode = (ScreenNode)screenTreeNode.Tag;
				if (screenNode.Obj.network_mode == (int)LedNetWorkMode.Counst)
				{
					if (!GobalData.g_bVANSvrStatus)
					{
						MessageBox.Show(GobalData.allcatalog.GetString("Please login RENRIRA cloud!"));
						return;
					}
				}

				GobalData.communicationPwd = "";
				if (screenNode.Obj.van_user.Equals("pwd") && (screenNode.Obj.device_type >= 8280 && screenNode.Obj.device_type <= 42768))
				{
					String tempPwdValue = "";
					if (GobalData.RememberCommunicationPwds.TryGetValue(screenNode.Obj.seq_id, out tempPwdValue))
					{
						GobalData.communicationPwd = tempPwdValue;
					}
					else
					{
						PasswordCommunicationForm showPwdForm = new PasswordCommunicationForm();
						showPwdForm.Icon = this.Icon;
						showPwdForm.Config(screenNode.Obj.seq_id, true);
						showPwdForm.ShowDialog();
						if (!showPwdForm.m_bModalClose)
						{
							return;
						}
					}
				}

				// The form is built for the resolved screen node, with false as the second
				// argument in this path, and its title gets the parent and screen names.
				ScreenDisplayForm showScreenForm = new ScreenDisplayForm(screenNode, false);
				showScreenForm.Text = showScreenForm.Text + "   (" + screenNode.Parent.Name + " / " + screenNode.Obj.name + ")";
				showScreenForm.Icon = this.Icon;
				showScreenForm.ShowDialog();
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("OnToolStripButtonScreenSwitchClick >> ERROR>{0:s}", ex.Message);
			}
		}
		#endregion


		#region 左边操作栏中Logo操作相关操作

		/// <summary>
		/// Opens the logo dialog. Screens outside the password gate must pass the general
		/// PasswordForm instead.
		/// </summary>
		private void OnLogoSettingsToolStripMenuItemClick(object sender, EventArgs e)
		{
			try
			{
				TreeNode currentNote = LeftView.treePanelView.programTreeView.SelectedNode;
				TreeNode screenTreeNode = GobalData.GetScreenNode(currentNote);
				if (screenTreeNode == null)
				{
					MessageBox.Show(GobalData.allcatalog.GetString("Please select a screen node"));
					return;
				}
				// Cleared before the cloud check, so the password stays empty on every early
				// return.
				GobalData.communicationPwd = "";
				ScreenNode objScreenNode = (ScreenNode)screenTreeNode.Tag;
				if (objScreenNode.Obj.network_mode == (int)LedNetWorkMode.Counst)
				{
					if (!GobalData.g_bVANSvrStatus)
					{
						MessageBox.Show(GobalData.allcatalog.GetString("Please login RENRIRA cloud!"));
						return;
					}
				}
				if (objScreenNode.Obj.van_user.Equals("pwd") && (objScreenNode.Obj.device_type >= 8280 && objScreenNode.Obj.device_type <= 42768))
				{
					String tempPwdValue = "";
					if (GobalData.RememberCommunicationPwds.TryGetValue(objScreenNode.Obj.seq_id, out tempPwdValue))
					{
						GobalData.communicationPwd = tempPwdValue;
					}
					else
					{
						PasswordCommunicationForm showPwdForm = new PasswordCommunicationForm();
						showPwdForm.Icon = this.Icon;
						showPwdForm.Config(objScreenNode.Obj.seq_id, true);
						showPwdForm.ShowDialog();
						if (!showPwdForm.m_bModalClose)
						{
							return;
						}
					}
				}
				else
				{
					PasswordForm pwdForm = new PasswordForm();
					pwdForm.Icon = this.Icon;
					pwdForm.Config("");
					pwdForm.ShowDialog();
					if (!pwdForm.m_bModalClose)
					{
						return;
					}
					// Only close results 0 and 1 let the command continue. Any other result
					// returns.
					if (pwdForm.m_nCloseResult == 0 || pwdForm.m_nCloseResult == 1)
					{
					}
					else
					{
						return;
					}
				}
				// Both broadcast timers stay off while the modal logo dialog is open and are
				// turned on again afterwards. The catch turns them on too, so an error does not
				// leave them stopped.
				BroadTimer.Enabled = false;
				BroadTimerSecondRecv.Enabled = false;
				// logoForm is created once and cached. Later calls call Config on the same
				// instance for the newly selected screen.
				if (logoForm != null)
				{
					logoForm.Config(objScreenNode);
					logoForm.ShowDialog();
				}
				else
				{
					LogoForm showLogoForm = new LogoForm();
					showLogoForm.Text = showLogoForm.Text + "   (" + objScreenNode.Parent.Name + " / " + objScreenNode.Obj.name + ")";
					showLogoForm.Icon = this.Icon;
					showLogoForm.Config(objScreenNode);
					logoForm = showLogoForm;
					showLogoForm.ShowDialog();
				}
				BroadTimer.Enabled = true;
				BroadTimerSecondRecv.Enabled = true;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("OnLogoSettingsToolStripMenuItemClick >> ERROR>{0:s}", ex.Message);
				BroadTimer.Enabled = true;
				BroadTimerSecondRecv.Enabled = true;
			}
		}
		#endregion
		#region 左边操作栏中 场景参数操作相关操作
		/// <summary>
		/// Starts two network searches on separate threads, then opens the device dialog at once.
		/// The threads are not joined, so the searches run while the dialog is in use.
		/// </summary>
		private void OnSetScreenParamtersToolStripMenuItemClick(object sender, EventArgs e)
		{
			GobalData.communicationPwd = "";
			try
			{
				Thread searchThread = new Thread(() => GobalData.cmdUtils.OnSearchClientModeAndBoardListSecond());
				searchThread.Start();

				Thread searchThread1 = new Thread(() => GobalData.cmdUtils.OnSearchClientModeAndBoardList());
				searchThread1.Start();
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("OnSetScreenParamtersToolStripMenuItemClick >> ERROR>{0:s}", ex.Message);
			}

			// This call sits outside the try, so the device dialog opens even if starting a thread
			// failed.
			OnDeviceToolStripMenuItemClick(null, null);
		}


		/// <summary>
		/// Sends a reset-screen-parameters command through bgWorker. With no screen it returns
		/// without a message, and no cloud-login check is made.
		/// </summary>
		private void OnResetScreenParametersToolStripMenuItemClick(object sender, EventArgs e)
		{
			try
			{
				GobalData.communicationPwd = "";
				TreeNode currentNote = LeftView.treePanelView.programTreeView.SelectedNode;
				TreeNode screenTreeNode = GobalData.GetScreenNode(currentNote);
				if (screenTreeNode == null)
				{
					return;
				}
				ScreenNode objScreenNode = (ScreenNode)screenTreeNode.Tag;
				if (objScreenNode.Obj.van_user.Equals("pwd") && (objScreenNode.Obj.device_type >= 8280 && objScreenNode.Obj.device_type <= 42768))
				{
					String tempPwdValue = "";
					if (GobalData.RememberCommunicationPwds.TryGetValue(objScreenNode.Obj.seq_id, out tempPwdValue))
					{
						GobalData.communicationPwd = tempPwdValue;
					}
					else
					{
						PasswordCommunicationForm showPwdForm = new PasswordCommunicationForm();
						showPwdForm.Icon = this.Icon;
						showPwdForm.Config(objScreenNode.Obj.seq_id, true);
						showPwdForm.ShowDialog();
						if (!showPwdForm.m_bModalClose)
						{
							return;
						}
					}
				}
				else
				{
					PasswordForm pwdForm = new PasswordForm();
					pwdForm.Icon = this.Icon;
					pwdForm.Config("");
					pwdForm.ShowDialog();
					if (!pwdForm.m_bModalClose)
					{
						return;
					}
					// As in the logo path, only close results 0 and 1 continue.
					if (pwdForm.m_nCloseResult == 0 || pwdForm.m_nCloseResult == 1)
					{
					}
					else
					{
						return;
					}
				}
				statusInfoLabel.Text = "";
				BrireLix.ScreenSendInfo objInfo = new ScreenSendInfo();
				objInfo.ScreenInfo = objScreenNode;
				objInfo.ThreadType = LedCommThreadType.ResetScreenParameters;
				// The main window handle travels with the send info.
				objInfo.Hwnd = this.Handle;
				// Buttons are disabled before the worker starts, and the catch enables them again.
				// The protocol version is read from the ScreenNode field, not from objScreenNode.
				OnResetButtonEnable(false, ScreenNode.Obj.potocol_version, false);
				// Worker argument layout: element 0 is the thread type and element 1 the send
				// info.
				object[] objAry = new object[2];
				objAry[0] = objInfo.ThreadType;
				objAry[1] = objInfo;
				// BackgroundWorker.RunWorkerAsync throws InvalidOperationException while a run is
				// in progress. A busy worker therefore makes this call return without sending.
				if (bgWorker.IsBusy)
				{
					return;
				}
				bgWorker.RunWorkerAsync(objAry);
			}
			catch (Exception ex)
			{
				OnResetButtonEnable(true, ScreenNode.Obj.potocol_version, false);
				logger.ErrorFormat("OnResetScreenParametersToolStripMenuItemClick >> ERROR>{0:s}", ex.Message);
			}
		}

		#endregion
		#region 左边操作栏中 IP设置操作相关操作

		/// <summary>
		/// 控制卡IP配置
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnControllerIPConfigurationToolStripMenuItemClick(object sender, EventArgs e)
		{
			// Starts the same two background searches as the screen-parameters command before any
			// checks. A failure here is logged and the command continues.
			try
			{
				Thread searchThread = new Thread(() => GobalData.cmdUtils.OnSearchClientModeAndBoardListSecond());
				searchThread.Start();
				Thread searchThread1 = new Thread(() => GobalData.cmdUtils.OnSearchClientModeAndBoardList());
				searchThread1.Start();
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("OnSetScreenParamtersToolStripMenuItemClick >> ERROR>{0:s}", ex.Message);
			}

			try
			{
				GobalData.communicationPwd = "";
				TreeNode currentNote = LeftView.treePanelView.programTreeView.SelectedNode;
				TreeNode screenTreeNode = GobalData.GetScreenNode(currentNote);
				if (screenTreeNode == null)
				{
					MessageBox.Show(GobalData.allcatalog.GetString("Please Select a Screen Node!"));
					return;
				}
				ScreenNode objScreenNode = (ScreenNode)screenTreeNode.Tag;
				// pwdForm holds the result for both password paths, so one check at the end
				// decides whether to continue.
				PasswordForm pwdForm = new PasswordForm();
				if (objScreenNode.Obj.van_user.Equals("pwd") && (objScreenNode.Obj.device_type >= 8280 && objScreenNode.Obj.device_type <= 42768))
				{
					// Set by hand so the gated path passes the m_bModalClose check below without
					// this form being shown.
					pwdForm.m_bModalClose = true;
					String tempPwdValue = "";
					if (GobalData.RememberCommunicationPwds.TryGetValue(objScreenNode.Obj.seq_id, out tempPwdValue))
					{
						GobalData.communicationPwd = tempPwdValue;
					}
					else
					{
						PasswordCommunicationForm showPwdForm = new PasswordCommunicationForm();
						showPwdForm.Icon = this.Icon;
						showPwdForm.Config(objScreenNode.Obj.seq_id, true);
						showPwdForm.ShowDialog();
						if (!showPwdForm.m_bModalClose)
						{
							return;
						}
						// The communication dialog's result is copied into pwdForm, so the single
						// m_bModalClose check below covers both branches.
						pwdForm.m_nCloseResult = showPwdForm.m_nCloseResult;
					}
				}
				else
				{
					// In this path only m_bModalClose decides. m_nCloseResult is not checked,
					// unlike the logo and reset commands.
					pwdForm.Icon = this.Icon;
					pwdForm.Config("");
					pwdForm.ShowDialog();
				}
				if (!pwdForm.m_bModalClose)
				{
					return;
				}

				// OnConfigIP disables PCNetworkTimer and leaves it off on success, so all timers
				// are turned on here once the dialog has closed.
				OnConfigIP(objScreenNode);
				BroadTimer.Enabled = true;
				BroadTimerSecondRecv.Enabled = true;
				if (PCNetworkTimer != null)
				{
					PCNetworkTimer.Enabled = true;
				}
				// The tree icon follows network_mode and cross_flag. Mode 0 uses index 39 when
				// cross_flag is 1 and 1 otherwise; other modes use 40 or 2.
				if (objScreenNode.Obj.network_mode == 0)
				{
					screenTreeNode.ImageIndex = objScreenNode.Obj.cross_flag == 1 ? 39 : 1;
					screenTreeNode.SelectedImageIndex = objScreenNode.Obj.cross_flag == 1 ? 39 : 1;
				}
				else
				{
					screenTreeNode.ImageIndex = objScreenNode.Obj.cross_flag == 1 ? 40 : 2;
					screenTreeNode.SelectedImageIndex = objScreenNode.Obj.cross_flag == 1 ? 40 : 2;
				}

				//重新加载节目树
				LeftView.treePanelView.programTreeView.Nodes.Clear();
				// LoadAreaFinish is false only while LoadXml rebuilds the tree from
				// StartUpXmlPath.
				LoadAreaFinish = false;
				GobalData.LoadXml(GobalData.StartUpXmlPath, false, true, false, "");
				LoadAreaFinish = true;
				ScreenNode = null;
				ScreenNode = objScreenNode;
				// The rebuilt tree holds new TreeNode objects, so the screen is looked up again by
				// its unique_identifier and reselected.
				TreeNode selectNode = GobalData.MainForm.LeftView.treePanelView.OnGetTreeNodeByCsguid(objScreenNode.Obj.unique_identifier, "");
				LeftView.treePanelView.programTreeView.SelectedNode = selectNode;
				// A level 1 selection previews the whole screen. A level 2 selection previews the
				// program in its ProgramInfoNode tag, by that program's unique_identifier.
				if (selectNode.Level == 1)
				{
					Alrerel.DynamicallyPre.LedScreen.PlayObj(GobalData.ScreenHandle, ScreenNode.DisplayKey, "", "");
				}
				else if (selectNode.Level == 2)
				{
					LedshowYQ.Model.ProgramInfoNode programNode = (LedshowYQ.Model.ProgramInfoNode)selectNode.Tag;
					Alrerel.DynamicallyPre.LedScreen.PlayObj(GobalData.ScreenHandle, ScreenNode.DisplayKey, programNode.Obj.unique_identifier, "");
				}
				ScreenNode = objScreenNode;
				if (LeftView.treePanelView.SelectedPropView is LedshowYQ.PopView.ScreenView && ScreenNode.Obj.seq_id.Equals(objScreenNode.Obj.seq_id))
				{
					LedshowYQ.PopView.ScreenView screenView = (LedshowYQ.PopView.ScreenView)LeftView.treePanelView.SelectedPropView;
					string mainIP = "";
					// If MainIPList has an IP for this seq_id, it overwrites the node's ip before
					// the screen view is refreshed. Otherwise the stored ip is kept.
					bool hasMainIP = GobalData.MainForm.MainIPList.TryGetValue(objScreenNode.Obj.seq_id, out mainIP);
					objScreenNode.Obj.ip = hasMainIP ? mainIP : objScreenNode.Obj.ip;
					screenView.Config(objScreenNode.Obj);
				}
				OnCheckScreenNetworkMode();
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("OnControllerIPConfigurationToolStripMenuItemClick >> ERROR>{0:s}", ex.Message);
				BroadTimer.Enabled = true;
				BroadTimerSecondRecv.Enabled = true;
				if (PCNetworkTimer != null)
				{
					PCNetworkTimer.Enabled = true;
				}
				// Runs on the error path as well, so the network mode is checked again whether or
				// not the dialog succeeded.
				OnCheckScreenNetworkMode();
			}
		}

		/// <summary>
		/// Shows the IP dialog for sNode and returns the dialog's IsSetIP, or false on exception. A
		/// null sNode gives an empty ScreenKey.
		/// </summary>
		internal bool OnConfigIP(ScreenNode sNode, int debugForm = 0)
		{
			try
			{
				// PCNetworkTimer is only disabled here. On success the caller must enable it
				// again.
				if (PCNetworkTimer != null)
				{
					PCNetworkTimer.Enabled = false;
				}
				// debugForm 10 selects IPTCPForm, which is configured without BroadCastList. Any
				// other value, including the default 0, uses IPForm.
				if (debugForm == 10)
				{
					IPTCPForm f = new IPTCPForm();
					f.ScreenKey = sNode == null ? "" : sNode.Obj.seq_id;
					f.DebugForm = debugForm;
					f.Text = controllerIPConfigurationToolStripMenuItem.Text;
					f.Icon = this.Icon;
					// With no UseIP chosen, the first local address becomes the default and stays
					// in GobalData for later calls. With no local addresses, UseIP stays empty.
					if (string.IsNullOrEmpty(GobalData.UseIP))
					{
						if (GobalData.LocalIP != null && GobalData.LocalIP.Count > 0)
						{
							GobalData.UseIP = GobalData.LocalIP[0];
						}
					}
					f.Config(sNode, GobalData.UseIP, false);
					f.ShowDialog();
					return f.IsSetIP;
				}
				else
				{
					IPForm f = new IPForm();
					// setIPForm points to the open dialog only while ShowDialog runs and is reset
					// to null afterwards.
					setIPForm = f;
					f.ScreenKey = sNode == null ? "" : sNode.Obj.seq_id;
					f.DebugForm = debugForm;
					f.Text = controllerIPConfigurationToolStripMenuItem.Text;
					f.Icon = this.Icon;
					if (string.IsNullOrEmpty(GobalData.UseIP))
					{
						if (GobalData.LocalIP != null && GobalData.LocalIP.Count > 0)
						{
							GobalData.UseIP = GobalData.LocalIP[0];
						}
					}
					f.Config(BroadCastList, sNode, GobalData.UseIP, false);
					f.ShowDialog();
					setIPForm = null;
					return f.IsSetIP;
				}
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("OnConfigIP >> ERROR>{0:s}", ex.Message);
				// On error the timers are turned on again here, because no caller reaches its own
				// re-enable step after a false return from this path.
				BroadTimer.Enabled = true;
				BroadTimerSecondRecv.Enabled = true;
				if (PCNetworkTimer != null) { PCNetworkTimer.Enabled = true; }
				OnCheckScreenNetworkMode();
				return false;
			}
		}
		#endregion
		#region 左边操作栏中Mac地址操作相关操作

		/// <summary>
		/// Opens the MAC address dialog. Its password handling matches the IP command, including
		/// the copied close result.
		/// </summary>
		private void OnMACAddressConfigurationToolStripMenuItemClick(object sender, EventArgs e)
		{
			try
			{
				GobalData.communicationPwd = "";
				TreeNode currentNote = LeftView.treePanelView.programTreeView.SelectedNode;
				TreeNode screenTreeNode = GobalData.GetScreenNode(currentNote);
				if (screenTreeNode == null)
				{
					MessageBox.Show(GobalData.allcatalog.GetString("Please Select a Screen Node!"));
					return;
				}
				ScreenNode objScreenNode = (ScreenNode)screenTreeNode.Tag;
				PasswordForm pwdForm = new PasswordForm();
				if (objScreenNode.Obj.van_user.Equals("pwd") && (objScreenNode.Obj.device_type >= 8280 && objScreenNode.Obj.device_type <= 42768))
				{
					pwdForm.m_bModalClose = true;
					String tempPwdValue = "";
					if (GobalData.RememberCommunicationPwds.TryGetValue(objScreenNode.Obj.seq_id, out tempPwdValue))
					{
						GobalData.communicationPwd = tempPwdValue;
					}
					else
					{
						PasswordCommunicationForm showPwdForm = new PasswordCommunicationForm();
						showPwdForm.Icon = this.Icon;
						showPwdForm.Config(objScreenNode.Obj.seq_id, true);
						showPwdForm.ShowDialog();
						if (!showPwdForm.m_bModalClose)
						{
							return;
						}
						pwdForm.m_nCloseResult = showPwdForm.m_nCloseResult;
					}
				}
				else
				{
					pwdForm.Icon = this.Icon;
					pwdForm.Config("");
					pwdForm.ShowDialog();
				}
				if (!pwdForm.m_bModalClose)
				{
					return;
				}

				NetMACForm showForm = new NetMACForm();
				showForm.Icon = this.Icon;
				showForm.Text = showForm.Text + "   (" + objScreenNode.Parent.Name + " / " + objScreenNode.Obj.name + ")";
				showForm.Config(objScreenNode);
				showForm.ShowDialog();
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("OnMACAddressConfigurationToolStripMenuItemClick >> ERROR>{0:s}", ex.Message);
			}
		}
		#endregion

		#region 左边操作栏中Check the screen state操作相关操作

		/// <summary>
		/// Queries the controller status for the ScreenNode field, the current screen, rather than
		/// resolving the tree selection.
		/// </summary>
		private void OnCheckTheScreenStateToolStripMenuItemClick(object sender, EventArgs e)
		{
			try
			{

				if (ScreenNode == null)
				{
					MessageBox.Show(GobalData.allcatalog.GetString("Please Select a Screen Node!"));
					return;
				}
				if (ScreenNode.Obj.network_mode == (int)LedNetWorkMode.Counst)
				{
					if (!GobalData.g_bVANSvrStatus)
					{
						MessageBox.Show(GobalData.allcatalog.GetString("Please login RENRIRA cloud!"));
						return;
					}
				}
				statusInfoLabel.Text = "";
				// The status text and progress bar are reset before a new query starts.
				statusTotalProgress.Value = 0;
				GobalData.communicationPwd = "";

				BrireLix.ScreenSendInfo sendInfo = new ScreenSendInfo();
				// tmpObj starts as the current screen and is replaced by the discovered card's
				// node during automatic binding. The password lookup and the query then use the
				// node that is actually addressed.
				ScreenNode tmpObj = ScreenNode;
				if (ScreenNode.Obj.is_binding == 0 && ScreenNode.Obj.binding_status == 0)
				{
					bool bBindingStatus = false;
					IList<object> objCards = LedshowYQ.Utils.UtiltsHelper.OnCheckBindingScreen(BroadCastList);
					if (string.IsNullOrEmpty(ScreenNode.Obj.seq_id))
					{
						if (BroadCastList == null || BroadCastList.Count <= 0)
						{
							OnCommShowNoticeMessage("", "", GobalData.allcatalog.GetString("The current network without any control card"));
							return;
						}
						if (GobalData.ScreenNodes[0].Children.Count == 1 && GobalData.ScreenNodes[0].Children[0].Children.Count == 1)
						{
							//如果BroadCaseLIST.COUNT大于 一个要绑定的
							if (BroadCastList.Count == 1)
							{
								foreach (KeyValuePair<string, object> node in BroadCastList)
								{

									tmpObj = LedshowYQ.Utils.UtiltsHelper.CmdScreenNode(node.Value);
									if (ScreenNode.Obj.device_type != tmpObj.Obj.device_type)
									{
										OnCommShowNoticeMessage("", "", GobalData.allcatalog.GetString("Controller model mismatch!"));
										return;
									}
								}

								sendInfo.ScreenInfo = tmpObj;
							}
							else
							{
								bBindingStatus = true;
							}
						}
						else
						{
							bBindingStatus = true;
						}
						if (bBindingStatus)
						{
							OnCommShowNoticeMessage("", "", GobalData.allcatalog.GetString("Screen is not relational"));
							BindingForm bindingForm = new BindingForm();
							bindingForm.Text = bindingForm.Text + "   (" + ScreenNode.Parent.Name + " / " + ScreenNode.Obj.name + ")";
							bindingForm.Icon = this.Icon;
							System.Collections.ObjectModel.ObservableCollection<AbstractTreeNode> screenNodes = GobalData.ScreenNodes;
							bindingForm.Config(ref screenNodes, objCards, ScreenNode, true);
							if (bindingForm.ShowDialog() != DialogResult.OK)
							{
								statusInfoLabel.Text = "";
								return;
							}

						}

					}
				}
				// The password gate runs after binding, so its seq_id and device_type come from
				// tmpObj.
				if (tmpObj.Obj.van_user.Equals("pwd") && (tmpObj.Obj.device_type >= 8280 && tmpObj.Obj.device_type <= 42768))
				{
					String tempPwdValue = "";
					if (GobalData.RememberCommunicationPwds.TryGetValue(tmpObj.Obj.seq_id, out tempPwdValue))
					{
						GobalData.communicationPwd = tempPwdValue;
					}
					else
					{
						PasswordCommunicationForm showPwdForm = new PasswordCommunicationForm();
						showPwdForm.Icon = this.Icon;
						showPwdForm.Config(tmpObj.Obj.seq_id, true);
						showPwdForm.ShowDialog();
						if (!showPwdForm.m_bModalClose)
						{
							return;
						}
					}
				}
				OnResetButtonEnable(false, ScreenNode.Obj.potocol_version, false);
				sendInfo.ScreenInfo = tmpObj;
				sendInfo.ThreadType = LedCommThreadType.QueryControllerStatus;
				// The status form is created once, with the first tmpObj, and reused for later
				// queries.
				if (QueryStatusForm == null)
				{
					QueryStatusForm = new QueryControllerStatusForm(tmpObj);
					QueryStatusForm.Text = GobalData.allcatalog.GetString("Check the screen state");
					QueryStatusForm.Icon = this.Icon;
				}

				// Same layout as the reset command, with element 2 carrying the status form to the
				// worker.
				object[] objAry = new object[3];
				objAry[0] = sendInfo.ThreadType;
				objAry[1] = sendInfo;
				objAry[2] = QueryStatusForm;
				// A busy worker makes this return with nothing sent, because RunWorkerAsync would
				// otherwise throw.
				if (bgWorker.IsBusy)
				{
					return;
				}
				bgWorker.RunWorkerAsync(objAry);
			}
			catch (Exception ex)
			{
				// Enables the buttons again so a failed query does not leave them disabled.
				OnResetButtonEnable(true, ScreenNode.Obj.potocol_version, false);
				logger.ErrorFormat("OnCheckTheScreenStateToolStripMenuItemClick >> ERROR>{0:s}", ex.Message);
			}
		}
		#endregion


	}
}
