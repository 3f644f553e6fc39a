/*
 * Edits one input-video area of a program. Config copies a VideoNode's VideoType into the
 * controls, and the change handlers write user edits back to that model, update the LedScreen
 * preview object addressed by the screen's DisplayKey, and clear the main form's programSaved
 * flag. The updating flag is raised while code fills the controls, so most handlers return early
 * instead of writing those values back. Source, scale mode, volume and play time are read from and
 * written to only the first entry of video_unit. Config must run before the user edits anything,
 * because the handlers use videoType, screenInfo and videoNode, which only Config sets.
 */
using GNU.Gettext.WinForms;
using Alrerel.DynamicallyPre;
using Alrerel.Xml;
using log4net;
using LedshowYQ.Model;
using LedshowYQ.UtilsView;
using LedshowYQ.BrireLix;
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace LedshowYQ.PopView
{
	/// <summary>
	/// 视频区域设置
	/// </summary>
	public partial class InputVideoView : UserControl
	{
		private static readonly ILog logger = LogManager.GetLogger(typeof(InputVideoView));
		public TreePanelView treePanelView;
		private ScreenNode screenInfo;
		private ProgramInfoNode pin = null;
		private VideoNode videoNode = null;
		private VideoType videoType = null;
		private System.Xml.XmlElement curDeviceElement = null; //当前选择的设备
		/// <summary>
		/// True while code, not the user, sets control values. The constructor leaves it true, so
		/// control events before the first Config are ignored; only the end of Config clears it.
		/// </summary>
		private bool updating = false;
		/// <summary>
		/// Returns the node last given to Config; setting it does not refresh any control.
		/// </summary>
		public VideoNode VidNode
		{
			get { return videoNode; }
			set { videoNode = value; }
		}

		/// <summary>
		/// Localizes twice, first with the UI culture forced to English and then with the
		/// configured language, each time calling Revert and then Localize on the same store. The
		/// language code has its underscores turned into hyphens for CultureInfo, so zh_CN becomes
		/// zh-CN. The thread keeps that culture afterwards.
		/// </summary>
		public InputVideoView(TreePanelView treePanelView)
		{
			try
			{
				InitializeComponent();
				//先强制使用english
				System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
				Localizer.Revert(this, store);
				Localizer.Localize(this, GobalData.allcatalog, store);
				//还原为当前语言
				System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
				Localizer.Revert(this, store);
				Localizer.Localize(this, GobalData.allcatalog, store);
				this.treePanelView = treePanelView;
				updating = true;
				// Input-source items are added once here. Scale-mode items are rebuilt on every
				// Config.
				OnInitInputMode();
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("InputVideoView >> ERROR>{0:s}", ex.Message);
				updating = true;
			}
		}

		// 设置当前区域 并同步UI
		public void Config(VideoNode node, ScreenNode screenInfo)
		{
			// Set first so that events raised while the control is relocalized and filled are
			// skipped by the handlers that check it.
			updating = true;
			try
			{
				System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
				Localizer.Revert(this, store);
				Localizer.Localize(this, GobalData.allcatalog, store);
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("Config >> ERROR>{0:s}", ex.Message);
			}

			videoNode = node;
			videoType = node.Obj;
			this.screenInfo = screenInfo;
			// The cast throws InvalidCastException if the node's parent is not a ProgramInfoNode.
			pin = (ProgramInfoNode)node.Parent;
			// Bounds the position and size inputs by the screen size. Lowering a Maximum below the
			// current Value clamps the Value, and the ValueChanged that follows is ignored because
			// updating is true.
			numUpDownX.Maximum = (decimal)this.screenInfo.Obj.w;
			numUpDownY.Maximum = (decimal)this.screenInfo.Obj.h;
			numUpDownW.Maximum = (decimal)this.screenInfo.Obj.w;
			numUpDownH.Maximum = (decimal)this.screenInfo.Obj.h;
			updating = true;
			// For a shared program the whole control is disabled, and the lock message also goes
			// to the main status bar.
			shareProgramLabel.Text = pin.Obj.program_share ? GobalData.allcatalog.GetString("The program sharing has been locked, for editing,Please right click to cancel sharing") : "";
			GobalData.MainForm.statusInfoLabel.Text = shareProgramLabel.Text;
			Enabled = !pin.Obj.program_share;
			// Must run before SelectedIndex is set below, because it clears and refills the items.
			OnInitScaleMode();
			int areaIdx = -1;
			int programIdx = -1;
			curDeviceElement = DeviceListXmlTools.Get_device_list_device_from_device_type(GobalData.DeviceListXml, this.screenInfo.Obj.device_type, ref areaIdx, ref programIdx); //当前选择的设备

			txtBoxName.Text = videoType.name;
			// An area running past the screen edge is reset to start at 0 with full screen size
			// before the inputs are written, so the values fit the new Maximums. Example: screen w
			// 128, x 100, w 64 gives 164 > 128, so x becomes 0 and w becomes 128.
			if (videoType.x + videoType.w > screenInfo.Obj.w)
			{
				videoType.x = 0;
				videoType.w = screenInfo.Obj.w;
			}
			if (videoType.y + videoType.h > this.screenInfo.Obj.h)
			{
				videoType.y = 0;
				videoType.h = this.screenInfo.Obj.h;
			}
			// With no unit, the screen's volume is shown.
			numUpDownUnitVolume.Value = videoType.video_unit.Count > 0 ? videoType.video_unit[0].volume : screenInfo.Obj.volume;
			numUpDownX.Value = videoType.x;
			numUpDownY.Value = videoType.y;
			numUpDownW.Value = videoType.w;
			numUpDownH.Value = videoType.h;
			if (videoType.video_unit.Count > 0)
			{
				// The stored integers are used directly as item indices: scale mode 0/1, source 0
				// CVBS, 1 HDMI. Any other value makes SelectedIndex throw
				// ArgumentOutOfRangeException.
				comboBoxScaleMode.SelectedIndex = videoType.video_unit[0].scale_mode;
				inputModeCmb.SelectedIndex = videoType.video_unit[0].source;
			}
			else
			{
				comboBoxScaleMode.SelectedIndex = 0;
				inputModeCmb.SelectedIndex = 0;
			}
			// An empty unit list is shown as permanent play. A play_time of 0 means permanent play.
			if (videoType.video_unit.Count == 0 || videoType.video_unit[0].play_time == 0)
			{
				permanentPlayRadioBtn.Checked = true;
			}
			else
			{
				playTimeRadioBtn.Checked = true;
				playTimeNumUpDown.Value = videoType.video_unit[0].play_time;
			}
			// crop_type has the form WxH+X+Y. For "1280x720+100+50", splitting on 'x' gives "1280"
			// and "720+100+50", and splitting that on '+' gives 720, 100 and 50. An empty or
			// differently shaped string unchecks the box and disables the four crop inputs.
			if (string.IsNullOrEmpty(videoType.crop_type))
			{
				videoInterceptionCheckBox.Checked = false;
				videoInterceptionWNumericUpDown.Enabled = videoInterceptionCheckBox.Checked;
				videoInterceptionHNumericUpDown.Enabled = videoInterceptionCheckBox.Checked;
				videoInterceptionXNumericUpDown.Enabled = videoInterceptionCheckBox.Checked;
				videoInterceptionYNumericUpDown.Enabled = videoInterceptionCheckBox.Checked;
			}
			else if (videoType.crop_type.Contains("x") && videoType.crop_type.Contains("+"))
			{
				videoInterceptionCheckBox.Checked = true;
				string[] temCrop = videoType.crop_type.Split('x');
				if (temCrop.Length >= 2)
				{
					// int.Parse throws on non-numeric text, and width or height outside 256–1920
					// or 256–1080 makes Value throw. Neither is caught here. Each Value assignment
					// also fires OnXValueChange, which does not check updating and rewrites
					// CropType from the four inputs.
					videoInterceptionWNumericUpDown.Value = string.IsNullOrEmpty(temCrop[0]) ? 1920 : int.Parse(temCrop[0]);
					string tem = temCrop[1];
					temCrop = tem.Split('+');
					if (temCrop.Length >= 3)
					{
						videoInterceptionHNumericUpDown.Value = string.IsNullOrEmpty(temCrop[0]) ? 1080 : int.Parse(temCrop[0]);
						videoInterceptionXNumericUpDown.Value = string.IsNullOrEmpty(temCrop[0]) ? 0 : int.Parse(temCrop[1]);
						videoInterceptionYNumericUpDown.Value = string.IsNullOrEmpty(temCrop[0]) ? 0 : int.Parse(temCrop[2]);
					}
					else
					{
						videoInterceptionCheckBox.Checked = false;
						videoInterceptionWNumericUpDown.Enabled = videoInterceptionCheckBox.Checked;
						videoInterceptionHNumericUpDown.Enabled = videoInterceptionCheckBox.Checked;
						videoInterceptionXNumericUpDown.Enabled = videoInterceptionCheckBox.Checked;
						videoInterceptionYNumericUpDown.Enabled = videoInterceptionCheckBox.Checked;
					}
				}
				else
				{
					videoInterceptionCheckBox.Checked = false;
					videoInterceptionWNumericUpDown.Enabled = videoInterceptionCheckBox.Checked;
					videoInterceptionHNumericUpDown.Enabled = videoInterceptionCheckBox.Checked; videoInterceptionXNumericUpDown.Enabled = videoInterceptionCheckBox.Checked;
					videoInterceptionYNumericUpDown.Enabled = videoInterceptionCheckBox.Checked;
				}
			}
			else
			{
				videoInterceptionCheckBox.Checked = false;
				videoInterceptionWNumericUpDown.Enabled = videoInterceptionCheckBox.Checked;
				videoInterceptionHNumericUpDown.Enabled = videoInterceptionCheckBox.Checked;
				videoInterceptionXNumericUpDown.Enabled = videoInterceptionCheckBox.Checked;
				videoInterceptionYNumericUpDown.Enabled = videoInterceptionCheckBox.Checked;
			}

			bool isVideo = true;
			ProgramInfoNode piNode = (ProgramInfoNode)videoNode.Parent;
			for (int idx = 0; idx < piNode.Obj.Items.Count; idx++)
			{
				if (piNode.Obj.Items[idx] is VideoType)
				{
					VideoType vid = (VideoType)piNode.Obj.Items[idx];
					if (vid.video_type == 2)
					{
						isVideo = false;
					}
				}
			}
			// Gives the preview object the label of the stored source.
			if (videoNode.Obj.video_unit.Count > 0)
			{
				VideoUnitType unit = videoNode.Obj.video_unit[0];
				if (unit.source == 0)
				{
					LedScreen.SetObjName(this.screenInfo.DisplayKey, "CVBS");
				}
				else if (unit.source == 1)
				{
					LedScreen.SetObjName(this.screenInfo.DisplayKey, "HDMI");
				}
			}
			// For these three device types the source cannot be changed here. OnInputSrcChanged
			// exempts the same set from its CVBS-only rule.
			if (this.screenInfo.Obj.device_type == 10584 || this.screenInfo.Obj.device_type == 10328 || this.screenInfo.Obj.device_type == 11096)
			{
				inputModeCmb.Enabled = false;
			}
			else
			{
				inputModeCmb.Enabled = true;
			}
			// Only from this point do the handlers write user edits back to the model.
			updating = false;
		}

		/// <summary>
		/// Reloads position and size from the model after it has changed elsewhere, and marks the
		/// program as unsaved.
		/// </summary>
		public void RefreshValue()
		{
			GobalData.MainForm.programSaved = false;
			updating = true;
			numUpDownX.Value = videoType.x;
			numUpDownY.Value = videoType.y;
			numUpDownW.Value = videoType.w;
			numUpDownH.Value = videoType.h;
			updating = false;
		}

		/// <summary>
		/// Checks each axis as a pair. If x + w exceeds the screen width, both inputs are set back
		/// to the model values. That assignment fires this handler again, and the restored values
		/// then fit and are stored. Example: screen w 128, model x 0, w 128, user sets X to 10: 138
		/// &gt; 128, so X returns to 0. MoveObj takes left, top, right and bottom edges.
		/// </summary>
		private void OnLocationSizeChanged(object sender, EventArgs e)
		{
			if (updating || GobalData.IsChangeLanguage)
			{
				return;
			}
			else
			{
				if ((int)numUpDownX.Value + (int)numUpDownW.Value > screenInfo.Obj.w)
				{
					numUpDownX.Value = videoType.x;
					numUpDownW.Value = videoType.w;
				}
				else
				{
					videoType.x = (int)numUpDownX.Value;
					videoType.w = (int)numUpDownW.Value;
				}
				if ((int)numUpDownY.Value + (int)numUpDownH.Value > screenInfo.Obj.h)
				{
					numUpDownY.Value = videoType.y;
					numUpDownH.Value = videoType.h;
				}
				else
				{
					videoType.y = (int)numUpDownY.Value;
					videoType.h = (int)numUpDownH.Value;
				}
				LedScreen.MoveObj(screenInfo.DisplayKey, videoType.x, videoType.y, (videoType.x + videoType.w), (videoType.y + videoType.h));
				GobalData.MainForm.programSaved = false;
			}
		}

		/// <summary>
		/// 输入源修改
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnInputSrcChanged(object sender, EventArgs e)
		{
			// Scans every item of the parent program for a video area with video_type 2.
			if (updating)
			{
				return;
			}
			else
			{
				bool isVideo = true;
				ProgramInfoNode piNode = (ProgramInfoNode)videoNode.Parent;
				for (int idx = 0; idx < piNode.Obj.Items.Count; idx++)
				{
					if (piNode.Obj.Items[idx] is VideoType)
					{
						VideoType vid = (VideoType)piNode.Obj.Items[idx];
						if (vid.video_type == 2)
						{
							isVideo = false;
						}
					}
				}
				// Throws ArgumentOutOfRangeException if the area has no unit.
				VideoUnitType unit = videoType.video_unit[0];
				// Once a program holds a video area with video_type 2, only CVBS is kept on other
				// devices. The source and the selection are set to CVBS, which may re-enter this
				// handler.
				if (!isVideo && screenInfo.Obj.device_type != 10584 && screenInfo.Obj.device_type != 10328 && screenInfo.Obj.device_type != 11096)
				{
					//不支持多个视频通道
					if (inputModeCmb.SelectedIndex == 1)
					{
						// The warning appears only when the user picked HDMI (index 1). Any other
						// choice is still replaced by CVBS without a message.
						string caption = GobalData.allcatalog.GetString("Prompt");
						System.Windows.Forms.MessageBox.Show(GobalData.allcatalog.GetString("There is already a HD video area that does not allow the add of HDMI input video sources!"), caption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
					}
					
					unit.source = 0;
					inputModeCmb.SelectedIndex = 0;
					LedScreen.SetObjName(screenInfo.DisplayKey, "CVBS");
				}
				else
				{
					// The combo index becomes the source value directly, matching the item order
					// in OnInitInputMode.
					unit.source = inputModeCmb.SelectedIndex;
					// CVBS enables both video menu items again. HDMI disables them, except on
					// device type 10584.
					if (unit.source == 0)
					{
						LedScreen.SetObjName(screenInfo.DisplayKey, "CVBS");
						GobalData.MainForm.highVideoToolStripMenuItem.Enabled = true;
						GobalData.MainForm.inputVideoToolStripMenuItem.Enabled = true;
					}
					else if (unit.source == 1)
					{
						if (screenInfo.Obj.device_type != 10328 && screenInfo.Obj.device_type != 11096 && screenInfo.Obj.device_type != 10584)
						{
							LedScreen.SetObjName(screenInfo.DisplayKey, "HDMI");
						}
						if (screenInfo.Obj.device_type != 10584)
						{
							GobalData.MainForm.highVideoToolStripMenuItem.Enabled = false;
							GobalData.MainForm.inputVideoToolStripMenuItem.Enabled = false;
						}
					}
					GobalData.MainForm.programSaved = false;
				}
			}
		}

		private void OnScaleModeChanged(object sender, EventArgs e)
		{
			if (updating)
			{
				return;
			}
			else
			{
				// Without a unit nothing is stored, yet the program is still marked unsaved.
				// OnVolumeChanged follows the same rule.
				if (videoType.video_unit.Count > 0)
				{
					VideoUnitType unit = videoType.video_unit[0];
					unit.scale_mode = comboBoxScaleMode.SelectedIndex;
					LedScreen.ChangeVideoMode(screenInfo.DisplayKey, unit.scale_mode);
				}
				GobalData.MainForm.programSaved = false;
			}
		}

		private void OnVolumeChanged(object sender, EventArgs e)
		{
			if (updating)
			{
				return;
			}
			else
			{
				if (videoType.video_unit.Count > 0)
				{
					VideoUnitType unit = videoType.video_unit[0];
					unit.volume = (int)numUpDownUnitVolume.Value;
					LedScreen.ChangeVideoVolume(screenInfo.DisplayKey, unit.volume);
				}
				GobalData.MainForm.programSaved = false;
			}
		}

		/// <summary>
		/// Only the permanent-play button is wired. In the same group box it unchecks when Play
		/// Time is chosen, so this one handler sees both changes. The enable step runs even while
		/// updating, so Config's radio choice also sets which inputs are usable.
		/// </summary>
		private void OnPlayStyleCheckedChange(object sender, EventArgs e)
		{
			if (permanentPlayRadioBtn.Checked)
			{
				playTimeNumUpDown.Enabled = false;
				secondLabel.Enabled = false;
			}
			else
			{
				playTimeNumUpDown.Enabled = true;
				secondLabel.Enabled = true;
			}
			if (updating)
			{
				return;
			}
			else
			{
				VideoUnitType unit = videoType.video_unit[0];
				if (permanentPlayRadioBtn.Checked)
				{
					// A play_time of 0 stands for permanent play, the same rule Config reads back.
					unit.play_time = 0;
				}
				else
				{
					unit.play_time = (int)playTimeNumUpDown.Value;
				}
				GobalData.MainForm.programSaved = false;
			}
		}

		private void OnPlayTimeChanged(object sender, EventArgs e)
		{
			if (updating)
			{
				return;
			}
			else
			{
				// Unlike the scale and volume handlers, this indexes the first unit without
				// checking the count.
				VideoUnitType unit = videoType.video_unit[0];
				if (permanentPlayRadioBtn.Checked)
				{
					unit.play_time = 0;
				}
				else
				{
					unit.play_time = (int)playTimeNumUpDown.Value;
				}
				GobalData.MainForm.programSaved = false;
			}
		}

		private void OnLoad(object sender, EventArgs e)
		{
			// Turns off the cross-thread check for all controls of the process. The handle is kept
			// in a static field, so the control loaded last overwrites it.
			Control.CheckForIllegalCrossThreadCalls = false;
			g_FormHand = this.Handle;
		}

		/// <summary>
		/// 名称文本改动时
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnNameTextChange(object sender, EventArgs e)
		{
			if (updating)
			{
				return;
			}
			else
			{
				// An empty name is not stored, so the model keeps its previous name.
				if (string.IsNullOrEmpty(txtBoxName.Text))
				{
					return;
				}
				videoType.name = txtBoxName.Text;
				// Renames whichever tree node is selected, on the assumption that it is this
				// area's node.
				GobalData.MainForm.LeftView.treePanelView.programTreeView.SelectedNode.Text = videoType.name;
				LedScreen.SetObjName(screenInfo.DisplayKey, videoType.name);
			}
		}

		private void OnInitScaleMode()
		{
			// Item order defines the stored scale_mode: 0 Original Ratio, 1 Window Ratio.
			comboBoxScaleMode.Items.Clear();
			comboBoxScaleMode.Items.Add(GobalData.allcatalog.GetString("Original Ratio"));
			comboBoxScaleMode.Items.Add(GobalData.allcatalog.GetString("Window Ratio"));
		}

		private void OnInitInputMode()
		{
			// Item order defines unit.source: 0 CVBS, 1 HDMI.
			inputModeCmb.Items.Clear();
			inputModeCmb.Items.Add(GobalData.allcatalog.GetString("CVBS"));
			inputModeCmb.Items.Add(GobalData.allcatalog.GetString("HDMI"));
		}

		/// <summary>
		/// Builds the WxH+X+Y string that Config parses, so 1920, 1080, 0, 0 gives "1920x1080+0+0".
		/// It is wired to all four crop inputs and does not check updating.
		/// </summary>
		private void OnXValueChange(object sender, EventArgs e)
		{
			try
			{
				videoNode.CropType = videoInterceptionWNumericUpDown.Value + "x" + videoInterceptionHNumericUpDown.Value + "+" + videoInterceptionXNumericUpDown.Value + "+" + videoInterceptionYNumericUpDown.Value;
			}
			catch (System.Exception ex)
			{
				logger.ErrorFormat("OnXValueChange >> ERROR>{0:s}", ex.Message);
			}
		}

		private void OnVideoInterceptionChange(object sender, EventArgs e)
		{
			try
			{
				videoInterceptionHNumericUpDown.Enabled = videoInterceptionCheckBox.Checked;
				videoInterceptionWNumericUpDown.Enabled = videoInterceptionCheckBox.Checked;
				videoInterceptionXNumericUpDown.Enabled = videoInterceptionCheckBox.Checked;
				videoInterceptionYNumericUpDown.Enabled = videoInterceptionCheckBox.Checked;
				// While updating, only the enabled state follows the box. A user uncheck clears
				// CropType, and a user check writes the current four values.
				if (!updating && !videoInterceptionCheckBox.Checked)
				{
					videoNode.CropType = "";
				}
				else if (!updating)
				{
					OnXValueChange(sender, e);
				}
			}
			catch (System.Exception ex)
			{
				logger.ErrorFormat("OnVideoInterceptionChange >> ERROR>{0:s}", ex.Message);
			}
		}
	}
}
