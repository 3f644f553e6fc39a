/*
 * Edits the bulletin list of one LED screen node: the left grid mirrors sn.Bulletins.Items row by
 * row, and the right panel shows the fields of one bulletin. The public Config stores the screen
 * and fills the fixed combo lists, then OnLoadTable rebuilds the grid; it must run before any
 * handler, since every handler dereferences sn. The grid and the move, delete and edit handlers
 * share selectRowIdx as an index into both the grid rows and the model list. Handlers write
 * straight into the BulletinType at that index, and the firstConfig flag stops them while the
 * private Config is loading a bulletin into the controls. Sending runs GroupSetupUtils on a
 * BackgroundWorker and routes its messages to the status strip; the list is saved as XML by the
 * private Config and again on closing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Ledshow.Controller;

using log4net;

using XTable = XPTable.Models;

using Alrerel.Utils.Helper;
using Alrerel.Xml;
using LedshowYQ.GlobalView;
using LedshowYQ.GroupManageView;
using LedshowYQ.Model;
using LedshowYQ.Utils;
using LedshowYQ.BrireLix;

namespace LedshowYQ.BulletinViews {
	public partial class BulletinManageForm : Form {
		/// <summary>
		/// Shared log4net logger; every handler catches its own exceptions and only logs the
		/// message here, so failures never reach the user.
		/// </summary>
		private static readonly ILog logger = LogManager.GetLogger(typeof(BulletinManageForm));
		/// <summary>
		/// Container for designer components such as the two binding sources; it is disposed in the
		/// designer's Dispose override.
		/// </summary>
		private IContainer components = null;

		/// <summary>
		/// Records the original control properties so Localizer.Revert can restore them before a
		/// second Localize pass.
		/// </summary>
		private GNU.Gettext.WinForms.ObjectPropertiesStore store = new GNU.Gettext.WinForms.ObjectPropertiesStore();

		/// <summary>
		/// Send request handed to the background worker; OnSend fills in the screen, window handle
		/// and command before starting the worker.
		/// </summary>
		private ScreenSendInfo m_screensendinfo = new ScreenSendInfo();

		/// <summary>
		/// All screen nodes, passed to ScreenForm so the user can pick group-send targets.
		/// </summary>
		private ObservableCollection<AbstractTreeNode> screenNodes;
		/// <summary>
		/// The screen whose bulletins are edited; its Bulletins.Items list is the model behind the
		/// grid.
		/// </summary>
		private ScreenNode sn;
		private BackgroundWorker bgWorker;
		/// <summary>
		/// Performs the actual send or delete and reports progress through CommShowNoticeMessage.
		/// </summary>
		private GroupSetupUtils setupUtils;
		/// <summary>
		/// Row objects bound to the grid; rebuilt from scratch on each OnLoadTable, so edits to
		/// them never reach the model.
		/// </summary>
		private IList<BulletinInfo> dtos;
		/// <summary>
		/// Index of the selected row and, because rows are built one per item in order, of the
		/// selected item in sn.Bulletins.Items.
		/// </summary>
		private int selectRowIdx;
		/// <summary>
		/// True while Config(int, ...) pushes a bulletin's values into the controls, so that
		/// ValueChanged handlers do not write them back as user edits.
		/// </summary>
		private bool firstConfig;

		/// <summary>
		/// Builds the controls, localizes them, and prepares the background worker; Config must be
		/// called afterwards before the form is used.
		/// </summary>
		public BulletinManageForm() {
			InitializeComponent();

			// Localizes once with the English culture and then again with the configured language;
			// Revert first restores the stored original texts so the second pass translates from
			// the originals.
			Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
			GNU.Gettext.WinForms.Localizer.Revert(this, store);
			GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);

			// The language setting uses an underscore, e.g. "zh_CN", and is turned into the
			// culture name "zh-CN" here.
			Thread.CurrentThread.CurrentUICulture = new CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
			GNU.Gettext.WinForms.Localizer.Revert(this, store);
			GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);

			setupUtils = new GroupSetupUtils();
			//启动后台工作线程
			bgWorker = new BackgroundWorker();

			// Progress reporting must be on, or ReportProgress in OnDoWorkAnimate and
			// OnCommShowNoticeMessage would throw.
			bgWorker.WorkerReportsProgress = true;      //设置线程可以报告进度
			bgWorker.WorkerSupportsCancellation = false; //设置不允许线程中断工作

			// Removing before adding keeps exactly one subscription of each handler on this
			// worker.
			bgWorker.DoWork -= new DoWorkEventHandler(OnDoWorkAnimate);
			bgWorker.DoWork += new DoWorkEventHandler(OnDoWorkAnimate);

			bgWorker.ProgressChanged -= new ProgressChangedEventHandler(OnUpdatePropress);
			bgWorker.ProgressChanged += new ProgressChangedEventHandler(OnUpdatePropress);

			bgWorker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(OnRunwWorkerCompleted);
			bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnRunwWorkerCompleted);

			// Send progress from the setup utility arrives through this event and is shown in the
			// status strip.
			setupUtils.CommShowNoticeMessage += new GroupSetupUtils.CommShowNoticeMessageHandler(OnCommShowNoticeMessage);

			// Starts with an empty list so the grid has a source before the first OnLoadTable.
			dtos = new List<BulletinInfo>();
		}

		/// <summary>
		/// 窗口配置
		/// </summary>
		/// <param name="screenNodes">显示屏统一列表</param>
		/// <param name="sn">显示屏信息</param>
		public void Config(ObservableCollection<AbstractTreeNode> screenNodes, ref ScreenNode sn) {
			// Keeps references, not copies; all edits made in this form land directly in the
			// caller's screen node.
			this.screenNodes = screenNodes;
			this.sn = sn;

			// The combo lists must be filled before the private Config selects indices in them, or
			// SelectedIndex assignments would be out of range.
			InitFontName();
			InitLayoutMode();
			// Passing false keeps only the effect subset this form offers.
			InitDisplayEffects(false);

			InitDisplaySpeed();
			InitTTSType();
			InitTTSOne();

			// Loads the grid without forcing the last row; selectRowIdx is still 0 here, so the
			// first row is selected.
			OnLoadTable(false);
		}
		/// <summary>
		/// Rebuilds the grid rows from sn.Bulletins, one row per item so that row indices match item
		/// indices. When isAdd is true, the last row is selected; otherwise the row at selectRowIdx
		/// is selected.
		/// </summary>
		private void OnLoadTable(bool isAdd) {
			try {
				// A fresh list per load, so rows dropped from the model since the last load
				// disappear from the grid.
				dtos = new List<BulletinInfo>();

				BulletinType m = null;
				// Creates an empty root so later code can rely on sn.Bulletins and its Items being
				// present.
				if (sn.Bulletins == null) {
					sn.Bulletins = new RootBulletin();
				}

				if ((null != sn) && (null != sn.Bulletins) && (sn.Bulletins.Items.Count() > 0)) {
					for (int i = 0; i < sn.Bulletins.Items.Count(); i++) {
						m = sn.Bulletins.Items[i];
						BulletinInfo bulletin = new BulletinInfo();
						bulletin.Checked = (m.is_checked == 1);
						bulletin.Name = m.name;
						bulletin.Content = m.content;
						// Empty dates are shown with the localized word for "None" instead of a
						// blank cell.
						bulletin.StartTime = string.IsNullOrEmpty(m.start_date) ? GobalData.allcatalog.GetString("None") : m.start_date;
						bulletin.EndTime = string.IsNullOrEmpty(m.stop_date) ? GobalData.allcatalog.GetString("None") : m.stop_date;
						bulletin.IsTTS = (m.tts_enable == 1);

						// Validity depends on the stop date only when the play-aging flag is set;
						// without it a bulletin is always listed as valid.
						bool validFlag = FormPublicMethod.OnConvertStringToBool(m.play_aging);
						if (validFlag) {
							// An empty stop date falls back to 1990-01-15, which lies in the past.
							// A bulletin with the play-aging flag set and no stop date is
							// therefore listed as invalid.
							DateTime et = string.IsNullOrEmpty(m.stop_date) ? new DateTime(1990, 1, 15) : DateTime.Parse(m.stop_date);
							// The stop date counts as valid only when it lies strictly after the
							// current moment.
							if (DateTime.Compare(et, DateTime.Now) > 0) {
								bulletin.Valid = GobalData.allcatalog.GetString("validity");
							}
							else {
								bulletin.Valid = GobalData.allcatalog.GetString("invalidity");
							}
						}
						else {
							bulletin.Valid = GobalData.allcatalog.GetString("validity");
						}

						dtos.Add(bulletin);
					}
				}

				// Rebinding to the new list replaces all rows; the column layout comes from the
				// designer because AutoGenerateColumns is off.
				dataGridView.DataSource = dtos;
				dataGridView.Refresh();

				if (dtos.Count > 0) {
					// 设置按钮有效
					OnResetButtonEnable(true);

					// Guards against a negative index before a row is selected.
					if (selectRowIdx < 0) {
						selectRowIdx = 0;
					}

					// After an add or delete the last row is selected, e.g. with 3 rows
					// selectRowIdx becomes 2.
					if (isAdd) {
						selectRowIdx = dtos.Count - 1;
					}

					dataGridView.Rows[selectRowIdx].Selected = true;
				}
				else {
					// 设置按钮无效
					OnResetButtonEnable(false);
					// With an empty list every list button stays disabled except the add button,
					// so a first bulletin can still be created.
					toolStpBtnTxf.Enabled = true;
				}

			}
			catch (Exception ex) {
				logger.ErrorFormat("OnLoadTable >> ERROR>{0:s}", ex.Message);
			}
		}
		/// <summary>
		/// Runs on whatever thread the setup utility reports from. While the worker is busy the
		/// message goes through ReportProgress so OnUpdatePropress updates the strip on the UI
		/// thread; otherwise the strip is set directly.
		/// </summary>
		private void OnCommShowNoticeMessage(string csguid, string ip, string message, Int32 processVal, object returnInfo) {
			logger.DebugFormat("IP >{0:s}>> {1:s}", ip, message);
			if (bgWorker.IsBusy) {
				bgWorker.ReportProgress(processVal, message);
			}
			else {
				this.toolStripProgressBar.Value = processVal;
				this.statusToolStripStatusLabel.Text = message;
			}
		}

		/// <summary>
		/// Creates a bulletin with default settings, names it after its position, adds it to the
		/// model and saves the list through Config(1, ...).
		/// </summary>
		private void OnAddClick(object sender, EventArgs e) {
			try {
				BulletinType m = new BulletinType();

				// The list is capped at GobalData.BulletinMax entries; at the cap nothing is
				// created.
				if (sn.Bulletins.Items.Count >= GobalData.BulletinMax) {
					MessageBox.Show(string.Format(GobalData.allcatalog.GetString("Maximum {0} announcements"), GobalData.BulletinMax), GobalData.allcatalog.GetString("Prompt"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				// Links the bulletin to its screen and gives it its own identifier.
				m.root_unique_identifier = sn.Obj.unique_identifier;
				m.unique_identifier = GlobalHelper.OnCreateGuid();
				m.is_checked = 1;
				m.transparency = 100;
				m.bg_transparency = 0;
				m.layout_mode = 0;
				m.font_code = 1;

				m.display_effects_name = "";
				m.display_effects = 4;
				m.clear_effects = 0;
				m.clear_speed = 1;
				m.pixel_speed = 1;
				m.display_speed = 1;
				// Second-protocol screens default to the top speed level 16, matching the 16
				// entries filled by InitDisplaySpeed.
				if (sn.Obj.potocol_version == (int)Protocol_G2.Protocol_Second) {
					m.display_speed = 16;
				}

				// order is the zero-based position the new item will take at the end, e.g. 4 when
				// 4 items already exist.
				m.order = null != sn.Bulletins && sn.Bulletins.Items.Count > 0 ? sn.Bulletins.Items.Count : 0;
				m.cover_flag = 0;
				m.save_flag = 1;
				m.play_aging = "0";
				m.start_date = "";
				m.stop_date = "";
				m.play_peroid = "0";
				m.ontime = "";
				m.offtime = "";
				m.font = "Microsoft YaHei";
				m.font_size = 12;
				// Colors are stored as strings and turned back into Color values when the bulletin
				// is loaded for editing.
				m.font_color = GlobalHelper.OnConvertColorToString(Color.White);
				m.bg_color = GlobalHelper.OnConvertColorToString(Color.Black);
				//tts
				m.tts_gender = 1;
				m.tts_speed = 50;
				m.tts_tone = 50;
				m.tts_effect = 0;
				m.tts_volume = 50;
				m.tts_loop = 1;

				// Operate 1 means add: the bulletin is appended to the list only after its values
				// are shown in the editor.
				Config(1, ref m, sn);

			}
			catch (Exception ex) {
				logger.ErrorFormat("OnAddClick >> ERROR>{0:s}", ex.Message);
			}
		}
		/// <summary>
		/// Removes the selected bulletin from the model, then reloads the grid with the last row
		/// selected.
		/// </summary>
		private void OnDeleteClick(object sender, EventArgs e) {
			try {
				// Nothing is removed when no row is selected.
				if (selectRowIdx < 0) { return; }

				sn.Bulletins.Items.RemoveAt(selectRowIdx);

				OnLoadTable(true);
				// Marks the project as changed so the main form treats it as unsaved.
				GobalData.MainForm.programSaved = false;

			}
			catch (Exception ex) {
				logger.ErrorFormat("OnDeleteClick >> ERROR>{0:s}", ex.Message);
			}
		}

		/// <summary>
		/// Copies a toggle of the checkbox column straight into the model's is_checked flag.
		/// </summary>
		private void OnCellContentClick(object sender, DataGridViewCellEventArgs e) {
			try {
				if (!(sn.Bulletins.Items.Count > 0)) { return; }

				// Column 0 is the checkbox column bound to Checked.
				if (e.ColumnIndex == 0) {
					DataGridViewCell cell = dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex];
					// During a content click the cell's FormattedValue still holds the committed
					// state while EditedFormattedValue already holds the clicked state, so a
					// difference means a real toggle.
					bool old_value = Convert.ToBoolean(cell.FormattedValue);
					bool new_value = Convert.ToBoolean(cell.EditedFormattedValue);
					if (old_value != new_value) {
						// The row index is used directly as the list index, which relies on
						// OnLoadTable building one row per item in order.
						BulletinType m = sn.Bulletins.Items[e.RowIndex];
						m.is_checked = new_value ? 1 : 0;
					}
				}

			}
			catch (Exception ex) {
				logger.ErrorFormat("OnCellContentClick >> ERROR>{0:s}", ex.Message);
			}
		}
		/// <summary>
		/// Only records which row was clicked; the move, delete, edit and value handlers read this
		/// index.
		/// </summary>
		private void OnCellClick(object sender, DataGridViewCellEventArgs e) {
			try {
				if (!(sn.Bulletins.Items.Count > 0)) { return; }
				// A header click gives RowIndex -1, which the other handlers treat as no
				// selection.
				selectRowIdx = e.RowIndex;

			}
			catch (Exception ex) {
				logger.ErrorFormat("OnCellClick >> ERROR>{0:s}", ex.Message);
			}
		}

		/// <summary>
		/// Loads bt into the editor controls, then appends it (operate 1, add) or keeps it in place
		/// (operate 2, edit), reloads the grid and writes the whole list to the screen's bulletin
		/// XML file.
		/// </summary>
		private void Config(int operate, ref BulletinType bt, ScreenNode screenInfo) {
			try {
				// Maximums are set from the screen size before any Value is assigned, since
				// NumericUpDown throws when Value exceeds Maximum.
				numUpDownX.Maximum = (decimal)screenInfo.Obj.w;
				numUpDownY.Maximum = (decimal)screenInfo.Obj.h;
				//w/h无需设置为配置文件的值
				numUpDownW.Maximum = (decimal)screenInfo.Obj.w;
				numUpDownH.Maximum = (decimal)screenInfo.Obj.h;

				// Second-protocol screens start at speed index 15 (level 16) and allow voice
				// settings; others start at index 0 and disable the voice group.
				if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second) {
					numUpDownDisplaySpeed.SelectedIndex = 15;
					ttsCheckGroupBox.Enabled = true;
				}
				else {
					numUpDownDisplaySpeed.SelectedIndex = 0;
					ttsCheckGroupBox.Enabled = false;
				}

				// From here until firstConfig is cleared, the control ValueChanged handlers return
				// without touching the model.
				firstConfig = true;

				//默认横向排列
				cmbLayoutMode.SelectedIndex = 1;

				if (operate == 1) {
					textBoxName.Text = GobalData.allcatalog.GetString("Bulletin") + "-" + (bt.order + 1);
					this.Text = textBoxName.Text;
				}
				else if (operate == 2) {
					richTextBox.Text = bt.content;
					textBoxName.Text = bt.name;
					// Speed levels 1..16 sit at combo indices 0..15, so level 16 selects index 15.
					numUpDownDisplaySpeed.SelectedIndex = bt.display_speed - 1;
					numUpDownStayTime.Value = bt.stay_time;
					colorComboBoxFont.SelectColor = GlobalHelper.OnConvertStringToColor(bt.font_color);
					colorComboBoxBG.SelectColor = GlobalHelper.OnConvertStringToColor(bt.bg_color);
				}
				// Indices follow the fixed list orders: layout_mode indexes the three entries from
				// InitLayoutMode. display_effects indexes the filtered list from
				// InitDisplayEffects, so it is a position in that list, not an effect key.
				cmbFontCode.SelectedIndex = bt.font_code;
				cmbLayoutMode.SelectedIndex = bt.layout_mode;
				cmbDisplayEffects.SelectedIndex = bt.display_effects;

				checkBoxBackground.Checked = (bt.bg_transparency == 1);
				numUpDownStayTime.Value = bt.stay_time;
				numUpDownAlpha.Value = bt.transparency;
				trackBarAlpha.Value = bt.transparency;
				// The stored font name is mapped to a system font entry; if that entry is not in
				// the combo, the first font is used.
				SystemFontsInfo fontInfo = FormPublicMethod.OnGetSystemPathForFontName(bt.font);
				cmbFontName.SelectedItem = fontInfo;
				if (cmbFontName.SelectedIndex < 0) {
					cmbFontName.SelectedIndex = 0;
				}

				// Sizes below the control's minimum of 10 are raised to 10 so the assignment does
				// not throw.
				numUpDownFontSize.Value = bt.font_size < 10 ? (decimal)10 : bt.font_size;
				// Empty dates fall back to fixed defaults: a past day for the aging range and
				// 00:00:00 to 23:59:59 for the daily period.
				dtPik_program_PlayAging_Start.Value = string.IsNullOrEmpty(bt.start_date) ? new DateTime(1990, 1, 15) : DateTime.Parse(bt.start_date);
				dtPik_program_PlayAging_End.Value = string.IsNullOrEmpty(bt.stop_date) ? new DateTime(1990, 1, 15) : DateTime.Parse(bt.stop_date);
				chkBox_program_PlayAging.Checked = string.IsNullOrEmpty(bt.play_aging) ? false : FormPublicMethod.OnConvertStringToBool(bt.play_aging);
				dtPik_program_PlayPeriod_Start.Value = string.IsNullOrEmpty(bt.ontime) ? Convert.ToDateTime("00:00:00") : Convert.ToDateTime(bt.ontime);
				dtPik_program_PlayPeriod_End.Value = string.IsNullOrEmpty(bt.offtime) ? Convert.ToDateTime("23:59:59") : Convert.ToDateTime(bt.offtime);
				chkBox_program_PlayPeriod.Checked = string.IsNullOrEmpty(bt.play_peroid) ? false : FormPublicMethod.OnConvertStringToBool(bt.play_peroid);
				// The date pickers are enabled only when their matching checkbox is set.
				OnSetPlayAgingEnable(chkBox_program_PlayAging.Checked);
				OnSetPlayPeriodEnable(chkBox_program_PlayPeriod.Checked);
				richTextBox.ForeColor = colorComboBoxFont.SelectColor;
				richTextBox.Font = new Font(cmbFontName.SelectedItem.ToString(), (float)numUpDownFontSize.Value);
				// A transparent background keeps the text box's current back color.
				if (bt.bg_transparency != 1) {
					richTextBox.BackColor = colorComboBoxBG.SelectColor;
				}
				chkBox_ConverFlag.Checked = (bt.cover_flag == 1);

				// A region that does not fit the screen is reset to span the full width from x 0,
				// e.g. screen width 128 with x 100 and w 64 gives 164 > 128, so x becomes 0 and w
				// 128.
				if (bt.x + bt.w > screenInfo.Obj.w) {
					bt.x = 0;
					bt.w = screenInfo.Obj.w;
				}
				// The same reset applies vertically against the screen height.
				if (bt.y + bt.h > screenInfo.Obj.h) {
					bt.y = 0;
					bt.h = screenInfo.Obj.h;
				}
				numUpDownX.Value = bt.x;
				numUpDownY.Value = bt.y;
				numUpDownW.Value = bt.w;
				numUpDownH.Value = bt.h;
				bulletinCheckGroupBox.Checked = (bt.is_checked == 1);

				ttsCheckGroupBox.Checked = (bt.tts_enable == 1);
				// Index positions match InitTTSType (six voices) and InitTTSOne (three
				// number-reading modes).
				ttsTypeSkinComboBox.SelectedIndex = bt.tts_gender;
				ttsIntervalNumericUpDown.Value = bt.tts_silent;
				ttsSpeedNumericUpDown.Value = bt.tts_speed;
				ttsTimesNumericUpDown.Value = bt.tts_loop;
				ttsVolumeTrackBar.Value = bt.tts_volume;
				ttsVolumeLabel.Text = bt.tts_volume + "";
				toneNumericUpDown.Value = (Decimal)bt.tts_tone;
				oneSkinComboBox.SelectedIndex = bt.tts_number;

				// Cleared before the grid reload so later user changes are written to the model
				// again.
				firstConfig = false;

				if (operate == 1) {
					// Appending happens after the controls are loaded; OnLoadTable(true) then
					// selects the new last row.
					sn.Bulletins.Items.Add(bt);
					OnLoadTable(true);
				}
				else if (operate == 2) {
					OnLoadTable(false);
				}
				// The file name is derived from the screen's identifier, and the relative path is
				// stored on the screen so OnFormClosing can save to it again.
				sn.Obj.bulletin_path = GobalData.bulletinPath + sn.Obj.unique_identifier + "_bulletin.xml";
				sn.Bulletins.SaveToFile(GobalData.ProjectPath + sn.Obj.bulletin_path);

			}
			catch (Exception ex) {
				// Also cleared on failure so the handlers do not stay blocked after a bad load.
				firstConfig = false;
				logger.ErrorFormat("OnLoad >> ERROR>{0:s}", ex.Message);
			}
		}

		/// <summary>
		/// Loads the selected bulletin into the editor as an edit (operate 2), which also reloads
		/// the grid and rewrites the XML file.
		/// </summary>
		private void OnDoubleClick(object sender, EventArgs e) {
			try {
				if (!(sn.Bulletins.Items.Count > 0)) { return; }

				BulletinType bt = sn.Bulletins.Items[selectRowIdx];
				Config(2, ref bt, sn);

			}
			catch (Exception ex) {
				logger.ErrorFormat("OnDoubleClick >> ERROR>{0:s}", ex.Message);
			}
		}
		/// <summary>
		/// Swaps the selected bulletin with the next one, updates both order fields, and moves the
		/// selection with it; e.g. selecting index 2 of 5 swaps items 2 and 3 and leaves index 3
		/// selected.
		/// </summary>
		private void OnBtnDownClick(object sender, EventArgs e) {
			try {
				if (null == sn || null == sn.Bulletins || null == sn.Bulletins.Items) { return; }
				//选中的索引大于等于0，小于总条数
				if ((sn.Bulletins.Items.Count > 0) && (selectRowIdx >= 0) && (selectRowIdx < sn.Bulletins.Items.Count - 1)) {
					int nextOrder = selectRowIdx + 1;

					BulletinType srcBullet = sn.Bulletins.Items[selectRowIdx];
					srcBullet.order = nextOrder;
					BulletinType dstBullet = sn.Bulletins.Items[nextOrder];
					dstBullet.order = selectRowIdx;

					sn.Bulletins.Items[selectRowIdx] = dstBullet;
					sn.Bulletins.Items[nextOrder] = srcBullet;

					selectRowIdx = nextOrder;

					// Reloading with false keeps the selection on the moved item at its new index.
					OnLoadTable(false);
					GobalData.MainForm.programSaved = false;
				}
			}
			catch (Exception ex) {
				logger.ErrorFormat("OnBtnDownClick >> ERROR>{0:s}", ex.Message);
			}
		}
		/// <summary>
		/// Mirror of OnBtnDownClick: swaps with the previous item and moves the selection up by
		/// one; the first item (index 0) cannot move up.
		/// </summary>
		private void OnBtnUpClick(object sender, EventArgs e) {
			try {
				if (null == sn || null == sn.Bulletins || null == sn.Bulletins.Items) { return; }

				if ((sn.Bulletins.Items.Count > 0) && (selectRowIdx > 0)) {
					int preOrder = selectRowIdx - 1;

					BulletinType srcBullet = sn.Bulletins.Items[selectRowIdx];
					srcBullet.order = preOrder;
					BulletinType dstBullet = sn.Bulletins.Items[preOrder];
					dstBullet.order = selectRowIdx;

					sn.Bulletins.Items[selectRowIdx] = dstBullet;
					sn.Bulletins.Items[selectRowIdx - 1] = srcBullet;

					selectRowIdx -= 1;

					OnLoadTable(false);
					GobalData.MainForm.programSaved = false;
				}
			}
			catch (Exception ex) {
				logger.ErrorFormat("OnBtnUpClick >> ERROR>{0:s}", ex.Message);
			}
		}

		/// <summary>
		/// Writes the stay time to the selected bulletin, unless no row is selected, the list is
		/// empty, or the editor is being loaded.
		/// </summary>
		private void OnStayTimeChange(object sender, EventArgs e) {
			try {
				if (selectRowIdx < 0 || !(sn.Bulletins.Items.Count > 0) || firstConfig == true) { return; }
				BulletinType m = sn.Bulletins.Items[selectRowIdx];
				if (m == null) { return; }

				m.stay_time = (int)numUpDownStayTime.Value;

				GobalData.MainForm.programSaved = false;

			}
			catch (Exception ex) {
				logger.ErrorFormat("OnStayTimeChange >> ERROR>{0:s}", ex.Message);
			}
		}

		/// <summary>
		/// Turning play aging on copies both picker dates into the bulletin; turning it off clears
		/// the flag and both dates.
		/// </summary>
		private void OnChkBoxPlayAgingCheckedChanged(object sender, EventArgs e) {
			try {
				if (selectRowIdx < 0 || !(sn.Bulletins.Items.Count > 0) || firstConfig == true) { return; }
				BulletinType m = sn.Bulletins.Items[selectRowIdx];
				if (m == null) { return; }

				bool playAging = chkBox_program_PlayAging.Checked;
				OnSetPlayAgingEnable(playAging);

				if (playAging) {
					m.play_aging = "1";
					// Dates are stored with DateTime.ToString in the current culture and read back
					// with DateTime.Parse in OnLoadTable and Config.
					m.start_date = dtPik_program_PlayAging_Start.Value.ToString();
					m.stop_date = dtPik_program_PlayAging_End.Value.ToString();
				}
				else {
					m.play_aging = "0";
					m.start_date = "";
					m.stop_date = "";
				}

				GobalData.MainForm.programSaved = false;

			}
			catch (Exception ex) {
				logger.ErrorFormat("OnChkBoxPlayAgingCheckedChanged >> ERROR>{0:s}", ex.Message);
			}
		}
		/// <summary>
		/// Stores a new aging start date, but only when aging is on and the start day is not after
		/// the end day.
		/// </summary>
		private void OnPlayAgingStartValueChanged(object sender, EventArgs e) {
			try {
				if (selectRowIdx < 0 || !(sn.Bulletins.Items.Count > 0) || firstConfig == true) { return; }
				BulletinType m = sn.Bulletins.Items[selectRowIdx];
				if (m == null || !FormPublicMethod.OnConvertStringToBool(m.play_aging)) { return; }


				// Only the calendar day is compared; times are reduced to midnight, so start and
				// end on the same day pass.
				DateTime dtStart = new DateTime(dtPik_program_PlayAging_Start.Value.Year, dtPik_program_PlayAging_Start.Value.Month, dtPik_program_PlayAging_Start.Value.Day, 0, 0, 0);
				DateTime dtEnd = new DateTime(dtPik_program_PlayAging_End.Value.Year, dtPik_program_PlayAging_End.Value.Month, dtPik_program_PlayAging_End.Value.Day, 0, 0, 0);
				if (dtStart > dtEnd) {
					MessageBox.Show(GobalData.allcatalog.GetString("The program starting date for playing can not be larger than the end date!"));
					// Resetting the start to the end value raises this handler again; then start
					// equals end, the check passes, and that value is stored.
					dtPik_program_PlayAging_Start.Value = dtPik_program_PlayAging_End.Value;
					return;
				}

				m.start_date = dtPik_program_PlayAging_Start.Value.ToString();


				GobalData.MainForm.programSaved = false;

			}
			catch (Exception ex) {
				logger.ErrorFormat("OnPlayAgingStartValueChanged >> ERROR>{0:s}", ex.Message);
			}
		}
		/// <summary>
		/// Mirror of the start handler for the aging end date: an end day before the start day is
		/// reset to the start value.
		/// </summary>
		private void OnPlayAgingEndValueChanged(object sender, EventArgs e) {
			try {
				if (selectRowIdx < 0 || !(sn.Bulletins.Items.Count > 0) || firstConfig == true) { return; }
				BulletinType m = sn.Bulletins.Items[selectRowIdx];
				if (m == null || !FormPublicMethod.OnConvertStringToBool(m.play_aging)) { return; }


				DateTime dtStart = new DateTime(dtPik_program_PlayAging_Start.Value.Year, dtPik_program_PlayAging_Start.Value.Month, dtPik_program_PlayAging_Start.Value.Day, 0, 0, 0);
				DateTime dtEnd = new DateTime(dtPik_program_PlayAging_End.Value.Year, dtPik_program_PlayAging_End.Value.Month, dtPik_program_PlayAging_End.Value.Day, 0, 0, 0);
				if (dtStart.CompareTo(dtEnd) > 0) {
					MessageBox.Show(GobalData.allcatalog.GetString("The program starting date for playing can not be larger than the end date!"));
					dtPik_program_PlayAging_End.Value = dtPik_program_PlayAging_Start.Value;
					return;
				}

				m.stop_date = dtPik_program_PlayAging_End.Value.ToString();


				GobalData.MainForm.programSaved = false;

			}
			catch (Exception ex) {
				logger.ErrorFormat("OnPlayAgingEndValueChanged >> ERROR>{0:s}", ex.Message);
			}
		}

		/// <summary>
		/// Turning the daily period on copies both picker times into the bulletin; turning it off
		/// clears the flag and both times.
		/// </summary>
		private void OnChkBoxPlayPeriodCheckedChanged(object sender, EventArgs e) {
			try {
				if (selectRowIdx < 0 || !(sn.Bulletins.Items.Count > 0) || firstConfig == true) { return; }
				BulletinType m = sn.Bulletins.Items[selectRowIdx];
				if (m == null) { return; }

				bool playPeriod = chkBox_program_PlayPeriod.Checked;
				OnSetPlayPeriodEnable(playPeriod);

				if (playPeriod) {
					m.play_peroid = "1";
					m.ontime = dtPik_program_PlayPeriod_Start.Value.ToString();
					m.offtime = dtPik_program_PlayPeriod_End.Value.ToString();
				}
				else {
					m.play_peroid = "0";
					m.ontime = "";
					m.offtime = "";
				}

				GobalData.MainForm.programSaved = false;

			}
			catch (Exception ex) {
				logger.ErrorFormat("OnChkBoxPlayPeriodCheckedChanged >> ERROR>{0:s}", ex.Message);
			}
		}
		/// <summary>
		/// Stores a new daily start time, but only when the period is on and the start is not later
		/// in the day than the end.
		/// </summary>
		private void OnPlayPeriodStartValueChanged(object sender, EventArgs e) {
			try {
				if (selectRowIdx < 0 || !(sn.Bulletins.Items.Count > 0) || firstConfig == true) { return; }
				BulletinType m = sn.Bulletins.Items[selectRowIdx];
				if (m == null || !FormPublicMethod.OnConvertStringToBool(m.play_peroid)) { return; }

				// Both times are put on the same fixed day, so only time of day is compared; e.g.
				// start 18:00 and end 08:00 fail, and start is reset to 08:00.
				DateTime dtStart = new DateTime(2100, 1, 1, dtPik_program_PlayPeriod_Start.Value.Hour, dtPik_program_PlayPeriod_Start.Value.Minute, dtPik_program_PlayPeriod_Start.Value.Second);
				DateTime dtEnd = new DateTime(2100, 1, 1, dtPik_program_PlayPeriod_End.Value.Hour, dtPik_program_PlayPeriod_End.Value.Minute, dtPik_program_PlayPeriod_End.Value.Second);
				if (dtStart > dtEnd) {
					MessageBox.Show(GobalData.allcatalog.GetString("The program starting time for playing can not be larger than the end time!"));
					dtPik_program_PlayPeriod_Start.Value = dtPik_program_PlayPeriod_End.Value;
					return;
				}

				m.ontime = dtPik_program_PlayPeriod_Start.Value.ToString();

				GobalData.MainForm.programSaved = false;

			}
			catch (Exception ex) {
				logger.ErrorFormat("OnPlayPeriodStartValueChanged >> ERROR>{0:s}", ex.Message);
			}
		}
		/// <summary>
		/// Mirror of the period start handler: an end time earlier in the day than the start is
		/// reset to the start value.
		/// </summary>
		private void OnPlayPeriodEndValueChanged(object sender, EventArgs e) {
			try {
				if (selectRowIdx < 0 || !(sn.Bulletins.Items.Count > 0) || firstConfig == true) { return; }
				BulletinType m = sn.Bulletins.Items[selectRowIdx];
				if (m == null || !FormPublicMethod.OnConvertStringToBool(m.play_peroid)) { return; }

				DateTime dtStart = new DateTime(2100, 1, 1, dtPik_program_PlayPeriod_Start.Value.Hour, dtPik_program_PlayPeriod_Start.Value.Minute, dtPik_program_PlayPeriod_Start.Value.Second);
				DateTime dtEnd = new DateTime(2100, 1, 1, dtPik_program_PlayPeriod_End.Value.Hour, dtPik_program_PlayPeriod_End.Value.Minute, dtPik_program_PlayPeriod_End.Value.Second);
				if (dtStart > dtEnd) {
					MessageBox.Show(GobalData.allcatalog.GetString("The program starting time for playing can not be larger than the end time!"));
					dtPik_program_PlayPeriod_End.Value = dtPik_program_PlayPeriod_Start.Value;
					return;
				}

				m.offtime = dtPik_program_PlayPeriod_End.Value.ToString();

				GobalData.MainForm.programSaved = false;

			}
			catch (Exception ex) {
				logger.ErrorFormat("OnPlayPeriodEndValueChanged >> ERROR>{0:s}", ex.Message);
			}
		}

		/// <summary>
		/// Mirrors the volume slider into its label and the selected bulletin while the user drags
		/// it.
		/// </summary>
		private void OnTTSVolumeChanged(object sender, EventArgs e) {
			try {
				if (selectRowIdx < 0 || !(sn.Bulletins.Items.Count > 0) || firstConfig == true) { return; }
				BulletinType m = sn.Bulletins.Items[selectRowIdx];

				ttsVolumeLabel.Text = ttsVolumeTrackBar.Value + "";

				m.tts_volume = ttsVolumeTrackBar.Value;

				GobalData.MainForm.programSaved = false;
			}
			catch (Exception ex) {
				logger.ErrorFormat("OnTTSVolumeChanged >> ERROR>{0:s}", ex.Message);
			}
		}

		/// <summary>
		/// Lets the user choose screens, copies this screen's bulletins to each other chosen
		/// screen, then opens the group send window for all of them.
		/// </summary>
		private void OnGroupSend(object sender, EventArgs e) {
			if (null == sn || null == sn.Bulletins || null == sn.Bulletins.Items) { return; }
			if (!(sn.Bulletins.Items.Count > 0)) { return; }

			// At least one bulletin must be checked; otherwise a prompt is shown and nothing is
			// sent.
			bool anyChecked = false;
			foreach (BulletinType m in sn.Bulletins.Items) {
				if (m.is_checked == 1) {
					anyChecked = true;
					break;
				}
			}
			if (!anyChecked) {
				MessageBox.Show(GobalData.allcatalog.GetString("Please check bulletin"), GobalData.allcatalog.GetString("Prompt"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			ScreenForm sf = new ScreenForm(screenNodes, sn, 0);
			sf.Text = "";
			sf.Icon = this.Icon;
			sf.TopMost = true;
			if (sf.ShowDialog() == DialogResult.OK) {
				// Each other chosen screen is given its own copy of this screen's bulletin list
				// before the group send. The current screen is skipped.
				foreach (ScreenNode sn in sf.Screens) {
					if (sn.Obj.unique_identifier == this.sn.Obj.unique_identifier) {
						continue;
					}
					if (sn.Bulletins == null) {
						sn.Bulletins = new RootBulletin();
					}
					// The list object is new, but it holds the same BulletinType instances, so
					// later edits here also show on those screens.
					sn.Bulletins.Items = new List<BulletinType>(this.sn.Bulletins.Items);
				}
				// An existing group window on the main form is reused; otherwise a new one is
				// created just for this send.
				if (GobalData.MainForm.GroupForm == null) {
					GroupSendForm gsf = new GroupSendForm();
					gsf.Config(sf.Screens, LedCommThreadType.PlayBulletin, null);
					gsf.Icon = this.Icon;
					gsf.TopMost = true;
					gsf.ShowDialog();
				}
				else {
					GobalData.MainForm.GroupForm.Config(sf.Screens, LedCommThreadType.PlayBulletin, null);
					GobalData.MainForm.GroupForm.Icon = this.Icon;
					GobalData.MainForm.GroupForm.TopMost = true;
					GobalData.MainForm.GroupForm.ShowDialog();
				}
			}
		}

		/// <summary>
		/// Sends this screen's bulletins on the background worker; at least one must be checked.
		/// </summary>
		private void OnSend(object sender, EventArgs e) {
			if (null == sn || null == sn.Bulletins || null == sn.Bulletins.Items) { return; }
			if (!(sn.Bulletins.Items.Count > 0)) { return; }

			bool anyChecked = false;
			foreach (BulletinType m in sn.Bulletins.Items) {
				if (m.is_checked == 1) {
					anyChecked = true;
					break;
				}
			}
			if (!anyChecked) {
				MessageBox.Show(GobalData.allcatalog.GetString("Please check bulletin"), GobalData.allcatalog.GetString("Prompt"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// Buttons are disabled before the start and turned back on by the progress or
			// completion handler.
			OnResetButtonEnable(false);
			object[] args = new Object[] { LedCommThreadType.PlayBulletin, sn };
			// A second click while a send is running starts nothing new.
			if (!bgWorker.IsBusy) {
				toolStripProgressBar.Visible = true;

				this.m_screensendinfo.ScreenInfo = this.sn;
				this.m_screensendinfo.Hwnd = this.Handle;
				this.m_screensendinfo.ThreadType = LedCommThreadType.PlayBulletin;
				bgWorker.RunWorkerAsync(args);
			}
		}

		/// <summary>
		/// Runs on the worker thread: it reads the command from the first argument and calls the
		/// matching GroupSetupUtils operation.
		/// </summary>
		private void OnDoWorkAnimate(object sender, DoWorkEventArgs e) {
			try {
				// The culture is set on this thread too, so localized strings looked up during the
				// send use the chosen language.
				System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
				BackgroundWorker work = sender as BackgroundWorker;
				work.ReportProgress(5, GobalData.allcatalog.GetString("Connection card") + "...");

				LedCommThreadType cmd = (LedCommThreadType)((object[])e.Argument)[0];
				if (cmd == LedCommThreadType.PlayBulletin) {
					setupUtils.OnSendBulletin(m_screensendinfo);
				}
				else if (cmd == LedCommThreadType.DeleteBulletin) {
					// Only the delete command stores a result; OnRunwWorkerCompleted checks that
					// result before trimming the list.
					e.Result = setupUtils.OnDeleteBulletin(m_screensendinfo);
				}
			}
			catch (Exception ex) {
				logger.ErrorFormat("OnDoWorkAnimate >> ERROR>{0:s}", ex.Message);
			}
		}
		/// <summary>
		/// Posts the progress value and message to the UI thread; at 100 percent the buttons are
		/// turned back on and the bar is hidden.
		/// </summary>
		private void OnUpdatePropress(object sender, ProgressChangedEventArgs e) {
			try {
				System.Windows.Forms.MethodInvoker invoker = delegate {
					toolStripProgressBar.Visible = true;
					// The message is translated again here, so the worker may pass message keys as
					// well as plain text.
					statusToolStripStatusLabel.Text = e.UserState != null ? GobalData.allcatalog.GetString(e.UserState.ToString()) : "";
					toolStripProgressBar.Value = e.ProgressPercentage;
					if (e.ProgressPercentage == 100) {
						OnResetButtonEnable(true);
						toolStripProgressBar.Visible = false;
					}
				};

				// When the delegate's target is a BulletinForm closed with Cancel, the update is
				// dropped; in every other case it is posted with BeginInvoke.
				if (invoker.Target is BulletinForm) {
					BulletinForm tempForm = (BulletinForm)invoker.Target;

					if (tempForm.DialogResult == System.Windows.Forms.DialogResult.Cancel) {
						return;
					}

					this.BeginInvoke(invoker);
				}
				else {
					this.BeginInvoke(invoker);
					return;
				}
			}
			catch (Exception ex) {
				logger.ErrorFormat("OnUpdatePropress >> ERROR>{0:s}", ex.Message);
			}
		}
		/// <summary>
		/// Turns the buttons back on after the worker ends and, for a confirmed delete, drops the
		/// checked bulletins.
		/// </summary>
		private void OnRunwWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
			try {
				System.Windows.Forms.MethodInvoker invoker = delegate {
					OnResetButtonEnable(true);
					toolStripProgressBar.Visible = false;
					// After a delete the screen confirmed, every checked bulletin is removed from the
					// list. The rest are kept in their original order.
					if (m_screensendinfo.ThreadType == LedCommThreadType.DeleteBulletin && e.Error == null && true.Equals(e.Result)) {
						// Copies the list first, then removes the checked items from the copy,
						// e.g. A (checked), B, C (checked) leaves only B.
						List<BulletinType> newItems = new List<BulletinType>();
						foreach (BulletinType bulletin in sn.Bulletins.Items) {
							BulletinType m = bulletin;
							newItems.Add(m);
						}
						foreach (BulletinType bulletin in sn.Bulletins.Items) {
							BulletinType m = bulletin;
							if (m.is_checked == 1) {
								newItems.Remove(m);
							}
						}
						sn.Bulletins.Items.Clear();
						sn.Bulletins.Items = newItems;
						OnLoadTable(true);
						GobalData.MainForm.programSaved = false;
					}
				};

				if (invoker.Target is BulletinForm) {
					BulletinForm tempForm = (BulletinForm)invoker.Target;
					if (tempForm.DialogResult == System.Windows.Forms.DialogResult.Cancel) {
						return;
					}
					this.BeginInvoke(invoker);
				}
				else {
					this.BeginInvoke(invoker);
					return;
				}
			}
			catch (Exception ex) {
				logger.ErrorFormat("OnRunwWorkerCompleted >> ERROR>{0:s}", ex.Message);
			}
		}

		/// <summary>
		/// Saves the list again on closing, but only if a path was set by an earlier add or edit.
		/// </summary>
		private void OnFormClosing(object sender, FormClosingEventArgs e) {
			if (null != sn.Bulletins && !string.IsNullOrEmpty(sn.Obj.bulletin_path)) {
				sn.Bulletins.SaveToFile(GobalData.ProjectPath + sn.Obj.bulletin_path);
			}
		}

		/// <summary>
		/// Turns the send and list buttons on or off, marshalling to the UI thread when called from
		/// elsewhere.
		/// </summary>
		private void OnResetButtonEnable(bool enable) {
			try {
				if (this.InvokeRequired) {
					// Invoke blocks the calling thread until the UI thread has run this method
					// with the same value.
					this.Invoke(new Action<bool>(OnResetButtonEnable), new object[] { enable });
				}
				else {
					this.sendBtn.Enabled = enable;
					this.toolStpBtnTxf.Enabled = enable;

					this.groupSendBtn.Enabled = enable;

					this.toolStpBtnUp.Enabled = enable;
					this.toolStpBtnDown.Enabled = enable;
					this.toolStpBtnDelete.Enabled = enable;

					// The buttons were just set to enable, so the first branch runs only when
					// enable is true; either way the form itself ends enabled.
					if (sendBtn.Enabled || groupSendBtn.Enabled) {
						this.Enabled = enable;
					}
					else {
						this.Enabled = true;
					}
				}

			}
			catch (Exception ex) {
				logger.ErrorFormat("OnResetButtonEnable >> ERROR>{0:s}", ex.Message);
			}
		}

		/// <summary>
		/// Turns the aging date pickers and their labels on or off together.
		/// </summary>
		private void OnSetPlayAgingEnable(bool enable) {
			lab_program_PlayAging_Start.Enabled = enable;
			lab_program_PlayAging_End.Enabled = enable;
			dtPik_program_PlayAging_Start.Enabled = enable;
			dtPik_program_PlayAging_End.Enabled = enable;
		}
		/// <summary>
		/// Turns the daily period time pickers and their labels on or off together.
		/// </summary>
		private void OnSetPlayPeriodEnable(bool enable) {
			lab_program_playperiod_start.Enabled = enable;
			lab_program_playperiod_end.Enabled = enable;
			dtPik_program_PlayPeriod_Start.Enabled = enable;
			dtPik_program_PlayPeriod_End.Enabled = enable;
		}

		/// <summary>
		/// Fills the font combo from the shared font list, loading that list first when it is
		/// missing or empty.
		/// </summary>
		private void InitFontName() {
			cmbFontName.Items.Clear();
			if (GobalData.SystemFont != null && GobalData.SystemFont.Count > 0) {
				for (int i = 0; i < GobalData.SystemFont.Count; i++) {
					cmbFontName.Items.Add(GobalData.SystemFont[i]);
				}
			}
			else {
				GobalData.SystemFont = FormPublicMethod.OnGetSystemFontName();
				// After loading, the method calls itself to fill the combo from the list it just
				// loaded.
				InitFontName();
			}
		}

		/// <summary>
		/// Entry positions 0, 1 and 2 are the layout_mode values stored in a bulletin.
		/// </summary>
		private void InitLayoutMode() {
			cmbLayoutMode.Items.Clear();
			cmbLayoutMode.Items.Add(GobalData.allcatalog.GetString("be ahead of"));
			cmbLayoutMode.Items.Add(GobalData.allcatalog.GetString("be content to follow"));
			cmbLayoutMode.Items.Add(GobalData.allcatalog.GetString("Custom"));
		}
		/// <summary>
		/// Adds levels 1 to speedLevel, so index i always holds level i + 1.
		/// </summary>
		public void InitDisplaySpeed(int speedLevel = 16) {
			numUpDownDisplaySpeed.Items.Clear();
			for (int i = 1; i <= speedLevel; i++) {
				numUpDownDisplaySpeed.Items.Add(i);
			}
		}
		/// <summary>
		/// The six entries are indexed by tts_gender.
		/// </summary>
		private void InitTTSType() {
			this.ttsTypeSkinComboBox.Items.Clear();
			this.ttsTypeSkinComboBox.Items.Add(GobalData.allcatalog.GetString("female") + " " + GobalData.allcatalog.GetString("standard"));
			this.ttsTypeSkinComboBox.Items.Add(GobalData.allcatalog.GetString("male") + " " + GobalData.allcatalog.GetString("standard"));
			this.ttsTypeSkinComboBox.Items.Add(GobalData.allcatalog.GetString("female") + " " + GobalData.allcatalog.GetString("treble"));
			this.ttsTypeSkinComboBox.Items.Add(GobalData.allcatalog.GetString("male") + " " + GobalData.allcatalog.GetString("treble"));

			this.ttsTypeSkinComboBox.Items.Add(GobalData.allcatalog.GetString("female") + " " + GobalData.allcatalog.GetString("broadcasting") + " " + GobalData.allcatalog.GetString("standard"));
			this.ttsTypeSkinComboBox.Items.Add(GobalData.allcatalog.GetString("male") + " " + GobalData.allcatalog.GetString("broadcasting") + " " + GobalData.allcatalog.GetString("standard"));
		}

		/// <summary>
		/// The three entries are indexed by tts_number.
		/// </summary>
		private void InitTTSOne() {
			this.oneSkinComboBox.Items.Clear();
			this.oneSkinComboBox.Items.Add(GobalData.allcatalog.GetString("Auto"));
			this.oneSkinComboBox.Items.Add(GobalData.allcatalog.GetString("Number"));
			this.oneSkinComboBox.Items.Add(GobalData.allcatalog.GetString("Digital"));
		}
		/// <summary>
		/// Fills the effects combo from GobalData.DisplayEffects: all entries when isAll is true,
		/// otherwise only a subset of keys.
		/// </summary>
		private void InitDisplayEffects(bool isAll) {
			try {
				cmbDisplayEffects.Items.Clear();
				string effectsName = "";
				int effectsId = 0;
				foreach (var effect in GobalData.DisplayEffects) {
					effectsId = effect.Key;
					if (isAll) {
						effectsName = GobalData.allcatalog.GetString(effect.Value);
						cmbDisplayEffects.Items.Add(effectsName);
					}
					else {
						// Without isAll, only keys 0, 2 to 6 and 44 to 47 are kept, so combo
						// positions are not the same as effect keys.
						if (effectsId != 0 && (effectsId < 2 || effectsId > 6) && (effectsId < 44 || effectsId > 47)) {
							continue;
						}

						effectsName = GobalData.allcatalog.GetString(effect.Value);
						cmbDisplayEffects.Items.Add(effectsName);
					}
				}

			}
			catch (Exception ex) {
				logger.ErrorFormat("InitDisplayEffects >> ERROR>{0:s}", ex.Message);
			}
		}
	}
}
