/*
 * Maintains a controller's firmware for one screen. It reads the firmware versions the screen
 * currently runs, opens a release file and checks its header against the screen's device type. It
 * then sends that file to the controller, or hands it to a group form that updates several
 * screens. Controller work runs on a BackgroundWorker whose DoWork dispatches on
 * m_screensendinfo.ThreadType to GroupSetupUtils. That class reports back through
 * CommShowNoticeMessage; the result fields it fills are shown through a posted WM_NOTICE and the
 * completion handler. The device-list entry chosen in the constructor decides which tabs and
 * version columns appear, and the extra tabs host panels from XSer_YQ that are created on first
 * selection.
 */
using GNU.Gettext.WinForms;
using Alrerel.Xml;
using LedshowYQ.GlobalView;
using LedshowYQ.GroupManageView;
using LedshowYQ.Model;
using LedshowYQ.Utils;
using LedshowYQ.BrireLix;
using log4net;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using XSer;
using Ledshow.Controller;

namespace LedshowYQ.CommView
{
	public class FirmwareForm : Form
	{
		public const int USER_INFO = 1024;

		/// <summary>
		/// Message number that OnCommShowNoticeMessage posts and DefWndProc handles; both of them
		/// use the literal 1124 rather than this constant.
		/// </summary>
		public const int WM_NOTICE = 1124;

		/// <summary>
		/// Holds the control texts that Localizer.Revert puts back, so the form can be localized
		/// twice in the constructor.
		/// </summary>
		private ObjectPropertiesStore store = new ObjectPropertiesStore();

		private ScreenNode m_ybscreen = null;

		/// <summary>
		/// Shared with the worker thread: the click handlers fill it before starting the worker,
		/// and OnDoWorkAnimate dispatches on its ThreadType.
		/// </summary>
		private BrireLix.ScreenSendInfo m_screensendinfo = new BrireLix.ScreenSendInfo();

		private XmlDocument m_device_list_xml = null;

		/// <summary>
		/// Device-list entry for this screen, chosen in the constructor; FmFirmware_Load reads the
		/// tab and panel settings from it.
		/// </summary>
		private XmlElement m_curDevice_element = null;

		/// <summary>
		/// Both indices are passed by ref to each device-list lookup, so they hold the result of
		/// the most recent lookup, including the one made after a file is opened.
		/// </summary>
		private int m_protocol_ver_index = 0;

		private int m_device_index = 0;

		/// <summary>
		/// Firmware file that is sent. For protocol 2 it is the chosen .bxf itself; otherwise it is
		/// the file named in the .md5 header, in the same folder.
		/// </summary>
		private string m_firmware_file = "";

		/// <summary>
		/// Copied from the firmware name box just before an update starts, so it holds the path of
		/// the file the user picked.
		/// </summary>
		private string m_firmware_md5file = "";

		private string m_sd_app_aim_path = "";

		/// <summary>
		/// Header of the last file opened. Its ControllerType gates the update buttons in both
		/// btn_OpenRelFile_Click and OnResetButtonEnable.
		/// </summary>
		private GobalData.YB_Firmware_Rel_Header tmp_firmware_rel_headedr = default(GobalData.YB_Firmware_Rel_Header);

		private GroupSetupUtils setupUtils;

		/// <summary>
		/// Kind of the current run, read by the completion handler on the UI thread.
		/// </summary>
		private LedCommThreadType threadType = LedCommThreadType.UpdateApp;

		private BackgroundWorker bgWorker;

		/// <summary>
		/// Written by OnCommShowNoticeMessage, which can run on the worker thread. Read when the
		/// worker completes.
		/// </summary>
		private LedCardAppInfo resultAppInfo;

		/// <summary>
		/// Last message received. It is shown through the catalog, so a message that has a catalog
		/// entry appears translated.
		/// </summary>
		private string resultInfo;

		private int resultProgress;

		private IntPtr handle;

		/// <summary>
		/// Handles of the panels created by XSer_YQ inside pnl_Txc, pnl_Rxc and pnl_MFC. Zero means
		/// the panel has not been created yet.
		/// </summary>
		private IntPtr m_Txc_Firmware = IntPtr.Zero;

		private IntPtr m_Rxc_Firmware = IntPtr.Zero;

		private IntPtr m_Mfc_Firmware = IntPtr.Zero;

		private static readonly ILog logger = LogManager.GetLogger(typeof(FirmwareForm));

		private IContainer components = null;

		private TabControl tabCon_Firmware;

		private TabPage tabpg_FirmwareMainten;

		private TabPage tabpg_RestoreFactory;

		private GroupBox groupBox1;

		private GroupBox groupBox2;

		private Button checkFirmwareBtn;

		private TextBox txtbox_Cur_Version;

		private Label label2;

		private Button updateFirmwareBtn;

		private TextBox firmwareModiTimeTxt;

		private TextBox firmwareVersionTxt;

		private TextBox firmwareDeviceTypeTxt;

		private Label label7;

		private Label label6;

		private Label label5;

		private Button openRelFileBtn;

		private TextBox firmwareNameTxt;

		private Label label4;

		private GroupBox groupBox3;

		private Button restoreBtn;

		private TextBox txtbox_Factory_ModiTime;

		private TextBox txtbox_Factory_Version;

		private Label label8;

		private Label label9;

		private TextBox txtbox_XserVersion;

		private Label label11;

		private TextBox txtbox_AppVersion;

		private Label label1;

		private TabPage tabpg_RC_Firmware;

		private StatusStrip statusStrip1;

		private ToolStripStatusLabel toolStripStatusLabel_Status;

		private TabPage tabpg_TC_FPGA;

		private ToolStripProgressBar toolStripProgressBar_Status;

		private Panel panel1;

		private PictureBox pictureBox1;

		private Label label10;

		private Panel pnl_Txc;

		private Panel pnl_Rxc;

		private TabPage tabpg_MFC_Firmware;

		private Panel pnl_MFC;

		private Button groupBtn;

		public FirmwareForm(ScreenNode temp_ybscreen, XmlDocument temp_device_list_xml)
		{
			this.InitializeComponent();
			// The form is localized under English first and then under the user's language, so the
			// texts end up in the user's language; the store keeps the original texts that Revert
			// puts back.
			Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
			Localizer.Revert(this, this.store);
			Localizer.Localize(this, GobalData.allcatalog, this.store);
			Thread.CurrentThread.CurrentUICulture = new CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
			Localizer.Revert(this, this.store);
			Localizer.Localize(this, GobalData.allcatalog, this.store);
			// Adds the parent and screen names to the title, for example "Firmware maintenance
			// (Group1 / Screen2)".
			this.Text = this.Text + "   (" + temp_ybscreen.Parent.Name + " / " + temp_ybscreen.Obj.name + ")";
			// Captured on the UI thread so that code running on the worker can post WM_NOTICE to
			// this window without touching the Handle property from another thread.
			this.handle = base.Handle;
			// The notice handler is attached below, so every message GroupSetupUtils raises for
			// this form arrives in OnCommShowNoticeMessage.
			this.setupUtils = new GroupSetupUtils();
			this.m_ybscreen = temp_ybscreen;
			this.m_device_list_xml = temp_device_list_xml;
			// Substring(4, 5) needs at least 9 characters; the length check of more than 12 covers
			// it. When those five characters contain "B", the device entry is looked up by a fixed
			// type instead of the type the screen reports.
			if (!string.IsNullOrEmpty(this.m_ybscreen.Obj.barcode) && this.m_ybscreen.Obj.barcode.Length > 12 && this.m_ybscreen.Obj.barcode.Substring(4, 5).Contains("B"))
			{
				this.m_curDevice_element = DeviceListXmlTools.Get_device_list_device_from_device_type(this.m_device_list_xml, 11352, ref this.m_protocol_ver_index, ref this.m_device_index);
			}
			else
			{
				this.m_curDevice_element = DeviceListXmlTools.Get_device_list_device_from_device_type(this.m_device_list_xml, this.m_ybscreen.Obj.device_type, ref this.m_protocol_ver_index, ref this.m_device_index);
			}
			this.setupUtils.CommShowNoticeMessage += new GroupSetupUtils.CommShowNoticeMessageHandler(OnCommShowNoticeMessage);
			this.bgWorker = new BackgroundWorker();
			this.bgWorker.WorkerReportsProgress = true;
			this.bgWorker.WorkerSupportsCancellation = false;
			// Removing each handler before adding it keeps it attached once; on this freshly
			// created worker the removal has no effect.
			this.bgWorker.DoWork -= new DoWorkEventHandler(OnDoWorkAnimate);
			this.bgWorker.DoWork += new DoWorkEventHandler(OnDoWorkAnimate);
			this.bgWorker.ProgressChanged -= new ProgressChangedEventHandler(OnUpdatePropress);
			this.bgWorker.ProgressChanged += new ProgressChangedEventHandler(OnUpdatePropress);
			this.bgWorker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(OnRunwWorkerCompleted);
			this.bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnRunwWorkerCompleted);
			// Under protocol 2 the third column shows the FPGA version, or is hidden for the
			// listed device types. Other code picks which version field to show by comparing this
			// label with the same catalog string.
			if (temp_ybscreen.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
			{
				// For these three device types the third version column in both group boxes is
				// hidden entirely.
				if (temp_ybscreen.Obj.device_type == 8280 || temp_ybscreen.Obj.device_type == 8536 || temp_ybscreen.Obj.device_type == 10840)
				{
					this.label11.Visible = false;
					this.txtbox_XserVersion.Visible = false;
					this.label7.Visible = false;
					this.firmwareModiTimeTxt.Visible = false;
				}
				else
				{
					this.label11.Text = GobalData.allcatalog.GetString("FPGA version");
					this.label7.Text = GobalData.allcatalog.GetString("FPGA version");
				}
			}
		}

		/// <summary>
		/// Runs on the worker thread. The UI culture is set here so that catalog strings come out
		/// in the user's language. Exceptions are logged and not rethrown, so the completion
		/// handler still runs.
		/// </summary>
		private void OnDoWorkAnimate(object sender, DoWorkEventArgs e)
		{
			try
			{
				Thread.CurrentThread.CurrentUICulture = new CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
				BackgroundWorker backgroundWorker = sender as BackgroundWorker;
				backgroundWorker.ReportProgress(5, GobalData.allcatalog.GetString("Connection card") + "...");
				// Dispatch uses the type stored in m_screensendinfo. The threadType field is set
				// to the same value before each run and is read by the completion handler.
				LedCommThreadType threadType = this.m_screensendinfo.ThreadType;
				if (threadType == LedCommThreadType.UpdateApp)
				{
					string text = GobalData.allcatalog.GetString("Controller firmware update");
					// The update gets the firmware file, the file the user picked, the target
					// folder on the card and the parsed header. Its outcome is only reported as
					// progress text.
					if (this.setupUtils.OnUpdateApp(this.m_screensendinfo, this.m_firmware_file, this.m_firmware_md5file, this.m_sd_app_aim_path, this.tmp_firmware_rel_headedr))
					{
						backgroundWorker.ReportProgress(100, text + GobalData.allcatalog.GetString(" successed!"));
					}
					else
					{
						backgroundWorker.ReportProgress(100, text + GobalData.allcatalog.GetString(" failed!"));
					}
				}
				else
				{
					// A query returns its result through CommShowNoticeMessage: the final report,
					// with progress 100, carries the LedCardAppInfo. Any other thread type does
					// nothing here.
					if (threadType == LedCommThreadType.QueryCurFirmwareInfo)
					{
						this.setupUtils.OnQueryCurFirmwareInfo(this.m_screensendinfo);
					}
				}
			}
			catch (Exception ex)
			{
				FirmwareForm.logger.ErrorFormat("OnDoWorkAnimate >> ERROR>{0:s}", ex.Message);
			}
		}

		/// <summary>
		/// Raised on the UI thread for each ReportProgress call from OnDoWorkAnimate. The status
		/// bar is updated instead from OnCommShowNoticeMessage and DefWndProc.
		/// </summary>
		private void OnUpdatePropress(object sender, ProgressChangedEventArgs e)
		{
			try
			{
				MethodInvoker invoker = new MethodInvoker(delegate
				{
				});
				if (invoker.Target is FirmwareForm)
				{
					FirmwareForm form = (FirmwareForm)invoker.Target;
					if (form.DialogResult != DialogResult.Cancel)
					{
						this.BeginInvoke(invoker);
					}
				}
			}
			catch (Exception ex)
			{
				FirmwareForm.logger.ErrorFormat("OnUpdatePropress >> ERROR>{0:s}", ex.Message);
			}
		}

		/// <summary>
		/// Results are applied on the UI thread through BeginInvoke. Nothing is applied once the
		/// dialog has been cancelled.
		/// </summary>
		private void OnRunwWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			try
			{
				MethodInvoker invoker = new MethodInvoker(delegate
				{
					// Re-enables the form and buttons before the fields are filled.
					// OnResetButtonEnable decides again whether the update buttons can be enabled.
					this.OnResetButtonEnable(true);
					if (this.threadType == LedCommThreadType.QueryCurFirmwareInfo)
					{
						this.txtbox_Cur_Version.Text = this.resultAppInfo.Version;
						this.txtbox_AppVersion.Text = this.resultAppInfo.AppVersion;
						// Shows the FPGA version or the XSer version depending on the label text
						// set in the constructor.
						if (this.label11.Text.Equals(GobalData.allcatalog.GetString("FPGA version")))
						{
							this.txtbox_XserVersion.Text = this.resultAppInfo.FPGAVersion;
						}
						else
						{
							this.txtbox_XserVersion.Text = this.resultAppInfo.XSerVersion;
						}
					}
					else
					{
						// After an update, the version fields are filled from the last final
						// report captured during the run, so they show what the controller
						// reported after the update.
						this.txtbox_Cur_Version.Text = this.resultAppInfo.Version;
						this.txtbox_AppVersion.Text = this.resultAppInfo.AppVersion;
						if (this.label11.Text.Equals(GobalData.allcatalog.GetString("FPGA version")))
						{
							this.txtbox_XserVersion.Text = this.resultAppInfo.FPGAVersion;
						}
						else
						{
							this.txtbox_XserVersion.Text = this.resultAppInfo.XSerVersion;
						}
					}
					// Shows the last message stored by OnCommShowNoticeMessage, translated through
					// the catalog when it has an entry.
					this.toolStripStatusLabel_Status.Text = GobalData.allcatalog.GetString(this.resultInfo);
				});
				if (invoker.Target is FirmwareForm)
				{
					FirmwareForm form = (FirmwareForm)invoker.Target;
					if (form.DialogResult == DialogResult.Cancel)
					{
						return;
					}
				}
				this.BeginInvoke(invoker);
			}
			catch (Exception ex)
			{
				FirmwareForm.logger.ErrorFormat("OnRunwWorkerCompleted >> ERROR>{0:s}", ex.Message);
			}
		}

		private void OnCommShowNoticeMessage(string csguid, string ip, string message, int processVal, object returnInfo)
		{
			// While the worker is busy this callback runs off the UI thread, so the message and
			// progress are stored and WM_NOTICE (1124) is posted; DefWndProc then applies them on
			// the UI thread.
			if (!this.bgWorker.IsBusy)
			{
				// With the worker idle, the progress bar and status label are set directly. The
				// progress bar's default range is 0 to 100, so processVal is expected in that
				// range.
				this.toolStripProgressBar_Status.Value = processVal;
				this.toolStripStatusLabel_Status.Text = message;
			}
			else
			{
				this.resultInfo = message;
				this.resultProgress = processVal;
				// PostMessage returns at once, so the worker is not held up. Several posts may
				// show only the latest stored message and progress.
				Win32API.PostMessage(this.handle, 1124u, 0u, 0u);
			}
			// Stored on every path so the completion handler shows the last message received, even
			// when the worker was idle.
			this.resultInfo = message;
			// Only a final report (progress 100) that carries a LedCardAppInfo replaces the result
			// shown when the worker completes.
			if (processVal == 100 && returnInfo != null && returnInfo is LedCardAppInfo)
			{
				this.resultAppInfo = (LedCardAppInfo)returnInfo;
			}
		}

		/// <summary>
		/// Protocol 2 takes a .bxf file that is itself the firmware. Other protocols take a .md5
		/// file whose header names the firmware file, which must sit in the same folder.
		/// </summary>
		private void btn_OpenRelFile_Click(object sender, EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			// The file type offered depends on the screen's protocol: .bxf for protocol 2 and .md5
			// otherwise. The same protocol check picks the header reader below.
			if (this.m_ybscreen.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
			{
				openFileDialog.Filter = "files(*.bxf)|*.bxf";
			}
			else
			{
				openFileDialog.Filter = "files(*.md5)|*.md5";
			}
			openFileDialog.Multiselect = false;
			openFileDialog.InitialDirectory = GobalData.appPath + "\\Firmware\\";
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				string fileName = openFileDialog.FileName;
				this.firmwareNameTxt.Text = fileName;
				bool isValid = false;
				if (this.m_ybscreen.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
				{
					isValid = GobalData.OnReadRELFileHeader2(fileName, out this.tmp_firmware_rel_headedr);
					// The path is stored before the header is checked. When the header is invalid,
					// the else branch further down clears it again.
					this.m_firmware_file = fileName;
				}
				else
				{
					isValid = GobalData.OnReadRELFileHeader(fileName, out this.tmp_firmware_rel_headedr);
					if (isValid)
					{
						string caption = GobalData.allcatalog.GetString("Prompt");
						string format = GobalData.allcatalog.GetString("Did not find the corresponding controller firmware file <{0}>, please reopen!");
						string directoryName = Path.GetDirectoryName(openFileDialog.FileName);
						// For example, picking C:\Fw\a.md5 whose header names b.bin gives
						// C:\Fw\b.bin.
						string firmwarePath = directoryName + "\\" + this.tmp_firmware_rel_headedr.FirmwareName;
						string message = string.Format(format, firmwarePath);
						// When the named firmware file is missing, m_firmware_file and the name box
						// are cleared, updating is disabled and the method returns early. The
						// version and type fields keep their previous values.
						if (!File.Exists(firmwarePath))
						{
							this.m_firmware_file = "";
							this.firmwareNameTxt.Text = "";
							this.updateFirmwareBtn.Enabled = false;
							this.groupBtn.Enabled = false;
							MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							return;
						}
						this.m_firmware_file = firmwarePath;
					}
				}
				if (isValid)
				{
					this.firmwareVersionTxt.Text = this.tmp_firmware_rel_headedr.FirmwareVersion;
					// The label text, set in the constructor, decides whether the third field
					// shows the file's FPGA version or its firmware date.
					if (this.label7.Text.Equals(GobalData.allcatalog.GetString("FPGA version")))
					{
						this.firmwareModiTimeTxt.Text = this.tmp_firmware_rel_headedr.FPGAVersion;
					}
					else
					{
						this.firmwareModiTimeTxt.Text = this.tmp_firmware_rel_headedr.FirmwareDateTime;
					}
					// This call also overwrites m_protocol_ver_index and m_device_index with the
					// entry for the file's controller type.
					XmlElement xmlElement = DeviceListXmlTools.OnGetDeviceListByDeviceType(this.m_device_list_xml, this.tmp_firmware_rel_headedr.ControllerType, ref this.m_protocol_ver_index, ref this.m_device_index);
					if (xmlElement != null)
					{
						// Update and group update are enabled only when the file's controller type
						// equals the screen's device type.
						if (this.tmp_firmware_rel_headedr.ControllerType != this.m_ybscreen.Obj.device_type)
						{
							this.firmwareDeviceTypeTxt.ForeColor = Color.Red;
							this.updateFirmwareBtn.Enabled = false;
							this.groupBtn.Enabled = false;
						}
						else
						{
							this.firmwareDeviceTypeTxt.ForeColor = Color.Black;
							this.updateFirmwareBtn.Enabled = true;
							this.groupBtn.Enabled = true;
						}
						// For types 8280 and 8536 the name is fixed here instead of being read
						// from the device list.
						this.firmwareDeviceTypeTxt.Text = (this.tmp_firmware_rel_headedr.ControllerType == 8280) ? "BX-Y04(2.1)" : ((this.tmp_firmware_rel_headedr.ControllerType == 8536) ? "BX-Y08(2.1)" : xmlElement.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_device_name).InnerText);
						return;
					}
					// A controller type that is not in the device list is shown as Unknown, and
					// updating stays disabled.
					this.firmwareDeviceTypeTxt.ForeColor = Color.Red;
					this.updateFirmwareBtn.Enabled = false;
					this.groupBtn.Enabled = false;
					this.firmwareDeviceTypeTxt.Text = GobalData.allcatalog.GetString("Unknown");
					return;
				}
				else
				{
					// An invalid header clears the chosen file and disables updating. The version,
					// date and type fields keep the values of the previous file.
					string caption = GobalData.allcatalog.GetString("Prompt");
					string message = GobalData.allcatalog.GetString("Unable to open an invalid file, please try again!");
					this.m_firmware_file = "";
					this.firmwareNameTxt.Text = "";
					this.updateFirmwareBtn.Enabled = false;
					this.groupBtn.Enabled = false;
					MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
		}

		protected override void DefWndProc(ref Message m)
		{
			// 1124 is WM_NOTICE, posted by OnCommShowNoticeMessage; every other message goes to
			// the default handling.
			if (m.Msg != 1124)
			{
				base.DefWndProc(ref m);
				return;
			}
			// Runs on the UI thread, so the stored message and progress can be applied to the
			// controls directly.
			this.toolStripStatusLabel_Status.Text = GobalData.allcatalog.GetString(this.resultInfo);
			this.toolStripProgressBar_Status.Value = this.resultProgress;
		}

		private void btn_Update_Click(object sender, EventArgs e)
		{
			// The status bar is cleared before the confirmation, so it stays empty when the user
			// cancels.
			this.toolStripStatusLabel_Status.Text = "";
			this.toolStripProgressBar_Status.Value = 0;
			string caption = GobalData.allcatalog.GetString("Prompt");
			// Updating can erase the programs stored on the controller, so the user must confirm
			// first.
			string text = GobalData.allcatalog.GetString("After the firmware update, the controller may be deleted of all the program information, continue?");
			if (MessageBox.Show(text, caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)
			{
				// Reset to default so that a run which returns no info shows empty values rather
				// than the previous result.
				this.resultAppInfo = default(LedCardAppInfo);
				this.m_screensendinfo.ScreenInfo = this.m_ybscreen;
				// The form's handle is passed with the send info, together with the screen and the
				// kind of run.
				this.m_screensendinfo.Hwnd = base.Handle;
				this.m_screensendinfo.ThreadType = LedCommThreadType.UpdateApp;
				// For protocol 2 this equals m_firmware_file. For other protocols it is the .md5
				// file while m_firmware_file is the firmware beside it.
				this.m_firmware_md5file = this.firmwareNameTxt.Text;
				FirmwareForm.logger.Info("m_sd_app_aim_path begin");
				// m_sd_app_aim_path and m_firmware_md5file are assigned here and in OnGroupUpdate.
				this.m_sd_app_aim_path = "/" + GobalData.AppSoftConfigInfo.SDCard_Root + "/onbonbx/update/";
				FirmwareForm.logger.Info("m_sd_app_aim_path end");
				this.threadType = LedCommThreadType.UpdateApp;
				this.toolStripStatusLabel_Status.Text = GobalData.allcatalog.GetString("Connection card") + "...";
				// The form is disabled before the worker starts and is enabled again by the
				// completion handler; a second RunWorkerAsync while busy would throw.
				this.OnResetButtonEnable(false);
				this.bgWorker.RunWorkerAsync();
			}
		}

		/// <summary>
		/// The user chooses the screens to update. An existing group form from the main form is
		/// reused when there is one; otherwise a new one is created.
		/// </summary>
		private void OnGroupUpdate(object sender, EventArgs e)
		{
			// The current screen is passed in, and the form returns the screens the user selected
			// in its Screens property.
			ScreenForm screenForm = new ScreenForm(GobalData.ScreenNodes, this.m_ybscreen, 2);
			screenForm.Text = "";
			screenForm.Icon = base.Icon;
			if (screenForm.ShowDialog() == DialogResult.OK)
			{
				// Bundles the same paths and header that a single update passes to OnUpdateApp, so
				// the group form can send the same firmware to every selected screen.
				UpdateAppInfo updateAppInfo = new UpdateAppInfo();
				this.m_firmware_md5file = this.firmwareNameTxt.Text;
				this.m_sd_app_aim_path = "/" + GobalData.AppSoftConfigInfo.SDCard_Root + "/onbonbx/update/";
				updateAppInfo.Aimpath = this.m_sd_app_aim_path;
				updateAppInfo.FirmwareFile = this.m_firmware_file;
				updateAppInfo.FirmwareMd5file = this.m_firmware_md5file;
				updateAppInfo.FirmwareRelHeadedr = this.tmp_firmware_rel_headedr;
				if (GobalData.MainForm.GroupForm == null)
				{
					GroupSendForm groupSendForm = new GroupSendForm();
					groupSendForm.Config(screenForm.Screens, LedCommThreadType.UpdateApp, null);
					groupSendForm.Icon = base.Icon;
					groupSendForm.UAI = updateAppInfo;
					groupSendForm.ShowDialog();
					return;
				}
				// The shared group form is configured again for an update of the selected screens
				// and shown modally.
				GobalData.MainForm.GroupForm.Config(screenForm.Screens, LedCommThreadType.UpdateApp, null);
				GobalData.MainForm.GroupForm.Icon = base.Icon;
				GobalData.MainForm.GroupForm.UAI = updateAppInfo;
				GobalData.MainForm.GroupForm.ShowDialog();
			}
		}

		private void btn_Check_Click(object sender, EventArgs e)
		{
			// Cleared so that a failed query does not show a previous result.
			this.resultAppInfo = default(LedCardAppInfo);
			this.toolStripStatusLabel_Status.Text = "";
			this.toolStripProgressBar_Status.Value = 0;
			this.m_screensendinfo.ScreenInfo = this.m_ybscreen;
			this.m_screensendinfo.Hwnd = base.Handle;
			this.m_screensendinfo.ThreadType = LedCommThreadType.QueryCurFirmwareInfo;
			this.threadType = LedCommThreadType.QueryCurFirmwareInfo;
			this.OnResetButtonEnable(false);
			this.bgWorker.RunWorkerAsync();
		}

		/// <summary>
		/// May be called from any thread; the call is marshalled to the UI thread. The update
		/// buttons can be enabled only while a firmware name is shown whose controller type
		/// matches the screen's device type.
		/// </summary>
		private void OnResetButtonEnable(bool enable)
		{
			if (this.InvokeRequired)
			{
				// Invoke waits until the UI thread has applied the change, so the controls are
				// updated before the caller continues.
				this.Invoke(new Action<bool>(this.OnResetButtonEnable), new object[]
				{
					enable
				});
				return;
			}
			// Disabling the whole form blocks every input while the worker runs.
			this.Enabled = enable;
			this.checkFirmwareBtn.Enabled = enable;
			if (!string.IsNullOrEmpty(this.firmwareNameTxt.Text) && this.tmp_firmware_rel_headedr.ControllerType == this.m_ybscreen.Obj.device_type)
			{
				this.updateFirmwareBtn.Enabled = enable;
				this.groupBtn.Enabled = enable;
			}
			else
			{
				this.updateFirmwareBtn.Enabled = false;
				this.groupBtn.Enabled = false;
			}
			this.openRelFileBtn.Enabled = enable;
			this.restoreBtn.Enabled = enable;
		}

		private void FmFirmware_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Closes the forms opened by XSer_YQ, including those hosted in this form's panels.
			XSer_YQ.CloseALLForm();
		}

		private void FmFirmware_Load(object sender, EventArgs e)
		{
			try
			{
				// The restore-factory tab is always removed, so its controls are never shown.
				this.tabCon_Firmware.TabPages.Remove(this.tabpg_RestoreFactory);
				// Values missing from the device entry fall back to the given defaults. txcfpga,
				// send_port_count and support_mfc are read directly. A missing node throws and
				// skips the rest of the load, because the exception is logged and not rethrown.
				int deviceType = GobalData.GetXMLNodeValue(this.m_curDevice_element, ProgramInfoXmlString.YB_Soft_device_list_device_type, 3928);
				// The device-list defaults give the type and configuration that XSer_YQ receives
				// when the entry lacks a value.
				int controllerType = GobalData.GetXMLNodeValue(this.m_curDevice_element, ProgramInfoXmlString.YB_Soft_device_list_controller_type, 2692);
				int usbMode = GobalData.GetXMLNodeValue(this.m_curDevice_element, ProgramInfoXmlString.SO_bUSBMode, 0);
				int defScanMode = GobalData.GetXMLNodeValue(this.m_curDevice_element, ProgramInfoXmlString.SO_DefScan_Mode, 1);
				int defScan = GobalData.GetXMLNodeValue(this.m_curDevice_element, ProgramInfoXmlString.SO_DefScan, 16);
				int defConfNum = GobalData.GetXMLNodeValue(this.m_curDevice_element, ProgramInfoXmlString.SO_DefConf_Num, 0);
				XSer_YQ.srt_Object srtObject = default(XSer_YQ.srt_Object);
				// The screen info must be refreshed in XSer_YQ before any of its firmware panels
				// are shown.
				GobalData.Refresh_Srt_Object(this.m_ybscreen, ref srtObject, false, 0u);
				// Passes the screen's width, height and fold type together with the device-list
				// values. The final argument is a fixed value.
				XSer_YQ.RefreshScreenInfo(srtObject, deviceType, controllerType, this.m_ybscreen.Obj.w, this.m_ybscreen.Obj.h, usbMode, this.m_ybscreen.Obj.fold_type, defScanMode, defScan, defConfNum, 1);
				int txcFpga = Convert.ToInt32(this.m_curDevice_element.SelectSingleNode(ProgramInfoXmlString.SO_txcfpga).InnerText);
				int txcUpdate = GobalData.GetXMLNodeValue(this.m_curDevice_element, ProgramInfoXmlString.SO_txcupdate, 1);
				// The transmitter FPGA tab is kept only when the entry allows both txcfpga and
				// txcupdate. For example, txcfpga 1 with txcupdate 0 removes the tab.
				if (txcFpga == 1 && txcUpdate == 1)
				{
					this.tabpg_TC_FPGA.Text = GobalData.allcatalog.GetString("FPGA firmware maintenance");
					// Each native panel is created at most once, and only when its tab is the
					// selected one. A nonzero handle marks the panel as already shown.
					if (this.m_Txc_Firmware == IntPtr.Zero && this.tabCon_Firmware.SelectedTab == this.tabpg_TC_FPGA)
					{
						this.m_Txc_Firmware = XSer_YQ.ShowTxc_Firmware(this.pnl_Txc.Handle, GobalData.MainForm.Handle);
					}
				}
				else
				{
					this.tabCon_Firmware.TabPages.Remove(this.tabpg_TC_FPGA);
				}
				int sendPortCount = Convert.ToInt32(this.m_curDevice_element.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_send_port_count).InnerText);
				// The receiver-card tab is relabelled for FPGA firmware when the device has no
				// send ports.
				if (sendPortCount == 0)
				{
					this.tabpg_RC_Firmware.Text = GobalData.allcatalog.GetString("FPGA firmware maintenance");
				}
				else
				{
					this.tabpg_RC_Firmware.Text = GobalData.allcatalog.GetString("Receiver card maintenance");
				}
				// The receiver-card tab is never removed, so its panel can always be created when
				// the tab is selected.
				if (this.m_Rxc_Firmware == IntPtr.Zero && this.tabCon_Firmware.SelectedTab == this.tabpg_RC_Firmware)
				{
					this.m_Rxc_Firmware = XSer_YQ.ShowRxcs_Firmware(this.pnl_Rxc.Handle, GobalData.MainForm.Handle);
				}
				int supportMfc = Convert.ToInt32(this.m_curDevice_element.SelectSingleNode(ProgramInfoXmlString.SO_support_mfc).InnerText);
				// A support_mfc value other than 1 removes the multi-function card tab.
				if (supportMfc == 1)
				{
					if (this.m_Mfc_Firmware == IntPtr.Zero && this.tabCon_Firmware.SelectedTab == this.tabpg_MFC_Firmware)
					{
						this.m_Mfc_Firmware = XSer_YQ.ShowMfc_Firmware(this.pnl_MFC.Handle, GobalData.MainForm.Handle);
					}
				}
				else
				{
					this.tabCon_Firmware.TabPages.Remove(this.tabpg_MFC_Firmware);
				}
			}
			catch (Exception ex)
			{
				FirmwareForm.logger.ErrorFormat("FmFirmware_Load >> ERROR>{0:s}", ex.Message);
			}
		}

		/// <summary>
		/// Creates each hosted firmware panel lazily, the first time its tab is selected.
		/// </summary>
		private void tabCon_Firmware_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Removed tabs can never be selected, so their panels are never created. The zero
			// checks keep a tab that is selected again from creating a second panel.
			if (this.m_Txc_Firmware == IntPtr.Zero && this.tabCon_Firmware.SelectedTab == this.tabpg_TC_FPGA)
			{
				this.m_Txc_Firmware = XSer_YQ.ShowTxc_Firmware(this.pnl_Txc.Handle, GobalData.MainForm.Handle);
			}
			if (this.m_Rxc_Firmware == IntPtr.Zero && this.tabCon_Firmware.SelectedTab == this.tabpg_RC_Firmware)
			{
				this.m_Rxc_Firmware = XSer_YQ.ShowRxcs_Firmware(this.pnl_Rxc.Handle, GobalData.MainForm.Handle);
			}
			if (this.m_Mfc_Firmware == IntPtr.Zero && this.tabCon_Firmware.SelectedTab == this.tabpg_MFC_Firmware)
			{
				this.m_Mfc_Firmware = XSer_YQ.ShowMfc_Firmware(this.pnl_MFC.Handle, GobalData.MainForm.Handle);
			}
		}

		/// <summary>
		/// Disposes the designer components container, if one was created. The native panel handles
		/// are not released here; the closing handler closes them through XSer_YQ instead.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout with English texts, which the constructor then localizes. The update
		/// and group buttons start disabled until a matching file is opened. The restore tab is
		/// built here but removed in Load. The status strip holds the label and progress bar used
		/// by the notice handling.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(FirmwareForm));
			this.tabCon_Firmware = new TabControl();
			this.tabpg_FirmwareMainten = new TabPage();
			this.groupBox2 = new GroupBox();
			this.groupBtn = new Button();
			this.updateFirmwareBtn = new Button();
			this.firmwareModiTimeTxt = new TextBox();
			this.firmwareVersionTxt = new TextBox();
			this.firmwareDeviceTypeTxt = new TextBox();
			this.label7 = new Label();
			this.label6 = new Label();
			this.label5 = new Label();
			this.openRelFileBtn = new Button();
			this.firmwareNameTxt = new TextBox();
			this.label4 = new Label();
			this.groupBox1 = new GroupBox();
			this.txtbox_XserVersion = new TextBox();
			this.label11 = new Label();
			this.txtbox_AppVersion = new TextBox();
			this.label1 = new Label();
			this.checkFirmwareBtn = new Button();
			this.txtbox_Cur_Version = new TextBox();
			this.label2 = new Label();
			this.tabpg_TC_FPGA = new TabPage();
			this.pnl_Txc = new Panel();
			this.tabpg_RC_Firmware = new TabPage();
			this.pnl_Rxc = new Panel();
			this.tabpg_MFC_Firmware = new TabPage();
			this.pnl_MFC = new Panel();
			this.tabpg_RestoreFactory = new TabPage();
			this.groupBox3 = new GroupBox();
			this.restoreBtn = new Button();
			this.txtbox_Factory_ModiTime = new TextBox();
			this.txtbox_Factory_Version = new TextBox();
			this.label8 = new Label();
			this.label9 = new Label();
			this.statusStrip1 = new StatusStrip();
			this.toolStripStatusLabel_Status = new ToolStripStatusLabel();
			this.toolStripProgressBar_Status = new ToolStripProgressBar();
			this.panel1 = new Panel();
			this.label10 = new Label();
			this.pictureBox1 = new PictureBox();
			this.tabCon_Firmware.SuspendLayout();
			this.tabpg_FirmwareMainten.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.tabpg_TC_FPGA.SuspendLayout();
			this.tabpg_RC_Firmware.SuspendLayout();
			this.tabpg_MFC_Firmware.SuspendLayout();
			this.tabpg_RestoreFactory.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.panel1.SuspendLayout();
			((ISupportInitialize)this.pictureBox1).BeginInit();
			base.SuspendLayout();
			this.tabCon_Firmware.Controls.Add(this.tabpg_FirmwareMainten);
			this.tabCon_Firmware.Controls.Add(this.tabpg_TC_FPGA);
			this.tabCon_Firmware.Controls.Add(this.tabpg_RC_Firmware);
			this.tabCon_Firmware.Controls.Add(this.tabpg_MFC_Firmware);
			this.tabCon_Firmware.Controls.Add(this.tabpg_RestoreFactory);
			this.tabCon_Firmware.Dock = DockStyle.Top;
			this.tabCon_Firmware.Location = new Point(0, 0);
			this.tabCon_Firmware.Margin = new Padding(4, 5, 4, 5);
			this.tabCon_Firmware.Name = "tabCon_Firmware";
			this.tabCon_Firmware.SelectedIndex = 0;
			this.tabCon_Firmware.Size = new Size(663, 363);
			this.tabCon_Firmware.TabIndex = 0;
			this.tabCon_Firmware.SelectedIndexChanged += new EventHandler(this.tabCon_Firmware_SelectedIndexChanged);
			this.tabpg_FirmwareMainten.Controls.Add(this.groupBox2);
			this.tabpg_FirmwareMainten.Controls.Add(this.groupBox1);
			this.tabpg_FirmwareMainten.Location = new Point(4, 26);
			this.tabpg_FirmwareMainten.Margin = new Padding(4, 5, 4, 5);
			this.tabpg_FirmwareMainten.Name = "tabpg_FirmwareMainten";
			this.tabpg_FirmwareMainten.Padding = new Padding(4, 5, 4, 5);
			this.tabpg_FirmwareMainten.Size = new Size(655, 333);
			this.tabpg_FirmwareMainten.TabIndex = 0;
			this.tabpg_FirmwareMainten.Text = "Firmware maintenance";
			this.tabpg_FirmwareMainten.UseVisualStyleBackColor = true;
			this.groupBox2.Controls.Add(this.groupBtn);
			this.groupBox2.Controls.Add(this.updateFirmwareBtn);
			this.groupBox2.Controls.Add(this.firmwareModiTimeTxt);
			this.groupBox2.Controls.Add(this.firmwareVersionTxt);
			this.groupBox2.Controls.Add(this.firmwareDeviceTypeTxt);
			this.groupBox2.Controls.Add(this.label7);
			this.groupBox2.Controls.Add(this.label6);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.openRelFileBtn);
			this.groupBox2.Controls.Add(this.firmwareNameTxt);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Dock = DockStyle.Top;
			this.groupBox2.Location = new Point(4, 141);
			this.groupBox2.Margin = new Padding(4, 5, 4, 5);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Padding = new Padding(4, 5, 4, 5);
			this.groupBox2.Size = new Size(647, 189);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Firmware Update";
			this.groupBtn.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.groupBtn.Enabled = false;
			this.groupBtn.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.groupBtn.Location = new Point(401, 143);
			this.groupBtn.Margin = new Padding(4, 5, 4, 5);
			this.groupBtn.Name = "groupBtn";
			this.groupBtn.Size = new Size(120, 41);
			this.groupBtn.TabIndex = 119;
			this.groupBtn.Text = "Group Setup";
			this.groupBtn.UseVisualStyleBackColor = true;
			this.groupBtn.Click += new EventHandler(this.OnGroupUpdate);
			this.updateFirmwareBtn.Enabled = false;
			this.updateFirmwareBtn.Location = new Point(529, 144);
			this.updateFirmwareBtn.Margin = new Padding(4, 5, 4, 5);
			this.updateFirmwareBtn.Name = "updateFirmwareBtn";
			this.updateFirmwareBtn.Size = new Size(112, 39);
			this.updateFirmwareBtn.TabIndex = 9;
			this.updateFirmwareBtn.Text = "Update";
			this.updateFirmwareBtn.UseVisualStyleBackColor = true;
			this.updateFirmwareBtn.Click += new EventHandler(this.btn_Update_Click);
			this.firmwareModiTimeTxt.BackColor = SystemColors.Window;
			this.firmwareModiTimeTxt.Location = new Point(448, 107);
			this.firmwareModiTimeTxt.Margin = new Padding(4, 5, 4, 5);
			this.firmwareModiTimeTxt.Name = "firmwareModiTimeTxt";
			this.firmwareModiTimeTxt.ReadOnly = true;
			this.firmwareModiTimeTxt.Size = new Size(193, 23);
			this.firmwareModiTimeTxt.TabIndex = 8;
			this.firmwareVersionTxt.BackColor = SystemColors.Window;
			this.firmwareVersionTxt.Location = new Point(228, 107);
			this.firmwareVersionTxt.Margin = new Padding(4, 5, 4, 5);
			this.firmwareVersionTxt.Name = "firmwareVersionTxt";
			this.firmwareVersionTxt.ReadOnly = true;
			this.firmwareVersionTxt.Size = new Size(193, 23);
			this.firmwareVersionTxt.TabIndex = 7;
			this.firmwareDeviceTypeTxt.BackColor = SystemColors.Window;
			this.firmwareDeviceTypeTxt.Location = new Point(8, 107);
			this.firmwareDeviceTypeTxt.Margin = new Padding(4, 5, 4, 5);
			this.firmwareDeviceTypeTxt.Name = "firmwareDeviceTypeTxt";
			this.firmwareDeviceTypeTxt.ReadOnly = true;
			this.firmwareDeviceTypeTxt.Size = new Size(193, 23);
			this.firmwareDeviceTypeTxt.TabIndex = 6;
			this.label7.AutoSize = true;
			this.label7.Location = new Point(444, 82);
			this.label7.Margin = new Padding(4, 0, 4, 0);
			this.label7.Name = "label7";
			this.label7.Size = new Size(93, 17);
			this.label7.TabIndex = 5;
			this.label7.Text = "Modified Time";
			this.label6.AutoSize = true;
			this.label6.Location = new Point(224, 82);
			this.label6.Margin = new Padding(4, 0, 4, 0);
			this.label6.Name = "label6";
			this.label6.Size = new Size(52, 17);
			this.label6.TabIndex = 4;
			this.label6.Text = "Version";
			this.label5.AutoSize = true;
			this.label5.Location = new Point(8, 82);
			this.label5.Margin = new Padding(4, 0, 4, 0);
			this.label5.Name = "label5";
			this.label5.Size = new Size(98, 17);
			this.label5.TabIndex = 3;
			this.label5.Text = "Controller Type";
			this.openRelFileBtn.Image = (Image)componentResourceManager.GetObject("openRelFileBtn.Image");
			this.openRelFileBtn.Location = new Point(606, 44);
			this.openRelFileBtn.Margin = new Padding(4, 5, 4, 5);
			this.openRelFileBtn.Name = "openRelFileBtn";
			this.openRelFileBtn.Size = new Size(35, 39);
			this.openRelFileBtn.TabIndex = 2;
			this.openRelFileBtn.UseVisualStyleBackColor = true;
			this.openRelFileBtn.Click += new EventHandler(this.btn_OpenRelFile_Click);
			this.firmwareNameTxt.BackColor = SystemColors.Window;
			this.firmwareNameTxt.Location = new Point(8, 50);
			this.firmwareNameTxt.Margin = new Padding(4, 5, 4, 5);
			this.firmwareNameTxt.Name = "firmwareNameTxt";
			this.firmwareNameTxt.ReadOnly = true;
			this.firmwareNameTxt.Size = new Size(590, 23);
			this.firmwareNameTxt.TabIndex = 1;
			this.label4.AutoSize = true;
			this.label4.Location = new Point(8, 25);
			this.label4.Margin = new Padding(4, 0, 4, 0);
			this.label4.Name = "label4";
			this.label4.Size = new Size(100, 17);
			this.label4.TabIndex = 0;
			this.label4.Text = "Firmware Name";
			this.groupBox1.Controls.Add(this.txtbox_XserVersion);
			this.groupBox1.Controls.Add(this.label11);
			this.groupBox1.Controls.Add(this.txtbox_AppVersion);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.checkFirmwareBtn);
			this.groupBox1.Controls.Add(this.txtbox_Cur_Version);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Dock = DockStyle.Top;
			this.groupBox1.Location = new Point(4, 5);
			this.groupBox1.Margin = new Padding(4, 5, 4, 5);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Padding = new Padding(4, 5, 4, 5);
			this.groupBox1.Size = new Size(647, 136);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Check the firmware";
			this.txtbox_XserVersion.BackColor = SystemColors.Window;
			this.txtbox_XserVersion.Location = new Point(448, 53);
			this.txtbox_XserVersion.Margin = new Padding(4, 5, 4, 5);
			this.txtbox_XserVersion.Name = "txtbox_XserVersion";
			this.txtbox_XserVersion.ReadOnly = true;
			this.txtbox_XserVersion.Size = new Size(193, 23);
			this.txtbox_XserVersion.TabIndex = 12;
			this.label11.AutoSize = true;
			this.label11.Location = new Point(444, 28);
			this.label11.Margin = new Padding(4, 0, 4, 0);
			this.label11.Name = "label11";
			this.label11.Size = new Size(81, 17);
			this.label11.TabIndex = 11;
			this.label11.Text = "XSer version";
			this.txtbox_AppVersion.BackColor = SystemColors.Window;
			this.txtbox_AppVersion.Location = new Point(228, 53);
			this.txtbox_AppVersion.Margin = new Padding(4, 5, 4, 5);
			this.txtbox_AppVersion.Name = "txtbox_AppVersion";
			this.txtbox_AppVersion.ReadOnly = true;
			this.txtbox_AppVersion.Size = new Size(193, 23);
			this.txtbox_AppVersion.TabIndex = 8;
			this.label1.AutoSize = true;
			this.label1.Location = new Point(228, 28);
			this.label1.Margin = new Padding(4, 0, 4, 0);
			this.label1.Name = "label1";
			this.label1.Size = new Size(78, 17);
			this.label1.TabIndex = 7;
			this.label1.Text = "App version";
			this.checkFirmwareBtn.Location = new Point(529, 87);
			this.checkFirmwareBtn.Margin = new Padding(4, 5, 4, 5);
			this.checkFirmwareBtn.Name = "checkFirmwareBtn";
			this.checkFirmwareBtn.Size = new Size(112, 39);
			this.checkFirmwareBtn.TabIndex = 6;
			this.checkFirmwareBtn.Text = "Check";
			this.checkFirmwareBtn.UseVisualStyleBackColor = true;
			this.checkFirmwareBtn.Click += new EventHandler(this.btn_Check_Click);
			this.txtbox_Cur_Version.BackColor = SystemColors.Window;
			this.txtbox_Cur_Version.Location = new Point(8, 53);
			this.txtbox_Cur_Version.Margin = new Padding(4, 5, 4, 5);
			this.txtbox_Cur_Version.Name = "txtbox_Cur_Version";
			this.txtbox_Cur_Version.ReadOnly = true;
			this.txtbox_Cur_Version.Size = new Size(193, 23);
			this.txtbox_Cur_Version.TabIndex = 4;
			this.label2.AutoSize = true;
			this.label2.Location = new Point(8, 28);
			this.label2.Margin = new Padding(4, 0, 4, 0);
			this.label2.Name = "label2";
			this.label2.Size = new Size(52, 17);
			this.label2.TabIndex = 1;
			this.label2.Text = "Version";
			this.tabpg_TC_FPGA.Controls.Add(this.pnl_Txc);
			this.tabpg_TC_FPGA.Location = new Point(4, 26);
			this.tabpg_TC_FPGA.Margin = new Padding(4, 5, 4, 5);
			this.tabpg_TC_FPGA.Name = "tabpg_TC_FPGA";
			this.tabpg_TC_FPGA.Padding = new Padding(4, 5, 4, 5);
			this.tabpg_TC_FPGA.Size = new Size(655, 333);
			this.tabpg_TC_FPGA.TabIndex = 3;
			this.tabpg_TC_FPGA.Text = "FPGA maintenance";
			this.tabpg_TC_FPGA.UseVisualStyleBackColor = true;
			this.pnl_Txc.Dock = DockStyle.Fill;
			this.pnl_Txc.Location = new Point(4, 5);
			this.pnl_Txc.Margin = new Padding(4, 5, 4, 5);
			this.pnl_Txc.Name = "pnl_Txc";
			this.pnl_Txc.Size = new Size(647, 323);
			this.pnl_Txc.TabIndex = 15;
			this.tabpg_RC_Firmware.Controls.Add(this.pnl_Rxc);
			this.tabpg_RC_Firmware.Location = new Point(4, 26);
			this.tabpg_RC_Firmware.Margin = new Padding(4, 5, 4, 5);
			this.tabpg_RC_Firmware.Name = "tabpg_RC_Firmware";
			this.tabpg_RC_Firmware.Padding = new Padding(4, 5, 4, 5);
			this.tabpg_RC_Firmware.Size = new Size(655, 333);
			this.tabpg_RC_Firmware.TabIndex = 2;
			this.tabpg_RC_Firmware.Text = "Receiver card maintenance";
			this.tabpg_RC_Firmware.UseVisualStyleBackColor = true;
			this.pnl_Rxc.Dock = DockStyle.Fill;
			this.pnl_Rxc.Location = new Point(4, 5);
			this.pnl_Rxc.Margin = new Padding(4, 5, 4, 5);
			this.pnl_Rxc.Name = "pnl_Rxc";
			this.pnl_Rxc.Size = new Size(647, 323);
			this.pnl_Rxc.TabIndex = 15;
			this.tabpg_MFC_Firmware.Controls.Add(this.pnl_MFC);
			this.tabpg_MFC_Firmware.Location = new Point(4, 26);
			this.tabpg_MFC_Firmware.Margin = new Padding(4, 5, 4, 5);
			this.tabpg_MFC_Firmware.Name = "tabpg_MFC_Firmware";
			this.tabpg_MFC_Firmware.Padding = new Padding(4, 5, 4, 5);
			this.tabpg_MFC_Firmware.Size = new Size(655, 333);
			this.tabpg_MFC_Firmware.TabIndex = 4;
			this.tabpg_MFC_Firmware.Text = "Multi function card firmware";
			this.tabpg_MFC_Firmware.UseVisualStyleBackColor = true;
			this.pnl_MFC.Dock = DockStyle.Fill;
			this.pnl_MFC.Location = new Point(4, 5);
			this.pnl_MFC.Margin = new Padding(4, 5, 4, 5);
			this.pnl_MFC.Name = "pnl_MFC";
			this.pnl_MFC.Size = new Size(647, 323);
			this.pnl_MFC.TabIndex = 0;
			this.tabpg_RestoreFactory.Controls.Add(this.groupBox3);
			this.tabpg_RestoreFactory.Location = new Point(4, 26);
			this.tabpg_RestoreFactory.Margin = new Padding(4, 5, 4, 5);
			this.tabpg_RestoreFactory.Name = "tabpg_RestoreFactory";
			this.tabpg_RestoreFactory.Padding = new Padding(4, 5, 4, 5);
			this.tabpg_RestoreFactory.Size = new Size(655, 333);
			this.tabpg_RestoreFactory.TabIndex = 1;
			this.tabpg_RestoreFactory.Text = "Restore factory settings";
			this.tabpg_RestoreFactory.UseVisualStyleBackColor = true;
			this.groupBox3.Controls.Add(this.restoreBtn);
			this.groupBox3.Controls.Add(this.txtbox_Factory_ModiTime);
			this.groupBox3.Controls.Add(this.txtbox_Factory_Version);
			this.groupBox3.Controls.Add(this.label8);
			this.groupBox3.Controls.Add(this.label9);
			this.groupBox3.Dock = DockStyle.Top;
			this.groupBox3.Location = new Point(4, 5);
			this.groupBox3.Margin = new Padding(4, 5, 4, 5);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Padding = new Padding(4, 5, 4, 5);
			this.groupBox3.Size = new Size(647, 195);
			this.groupBox3.TabIndex = 1;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Restore factory settings";
			this.restoreBtn.Location = new Point(490, 141);
			this.restoreBtn.Margin = new Padding(4, 5, 4, 5);
			this.restoreBtn.Name = "restoreBtn";
			this.restoreBtn.Size = new Size(235, 39);
			this.restoreBtn.TabIndex = 6;
			this.restoreBtn.Text = "Restore factory settings";
			this.restoreBtn.UseVisualStyleBackColor = true;
			this.txtbox_Factory_ModiTime.BackColor = SystemColors.Window;
			this.txtbox_Factory_ModiTime.Location = new Point(256, 75);
			this.txtbox_Factory_ModiTime.Margin = new Padding(4, 5, 4, 5);
			this.txtbox_Factory_ModiTime.Name = "txtbox_Factory_ModiTime";
			this.txtbox_Factory_ModiTime.ReadOnly = true;
			this.txtbox_Factory_ModiTime.Size = new Size(193, 23);
			this.txtbox_Factory_ModiTime.TabIndex = 5;
			this.txtbox_Factory_Version.BackColor = SystemColors.Window;
			this.txtbox_Factory_Version.Location = new Point(19, 75);
			this.txtbox_Factory_Version.Margin = new Padding(4, 5, 4, 5);
			this.txtbox_Factory_Version.Name = "txtbox_Factory_Version";
			this.txtbox_Factory_Version.ReadOnly = true;
			this.txtbox_Factory_Version.Size = new Size(193, 23);
			this.txtbox_Factory_Version.TabIndex = 4;
			this.label8.AutoSize = true;
			this.label8.Location = new Point(253, 40);
			this.label8.Margin = new Padding(4, 0, 4, 0);
			this.label8.Name = "label8";
			this.label8.Size = new Size(93, 17);
			this.label8.TabIndex = 2;
			this.label8.Text = "Modified Time";
			this.label9.AutoSize = true;
			this.label9.Location = new Point(17, 40);
			this.label9.Margin = new Padding(4, 0, 4, 0);
			this.label9.Name = "label9";
			this.label9.Size = new Size(52, 17);
			this.label9.TabIndex = 1;
			this.label9.Text = "Version";
			this.statusStrip1.Items.AddRange(new ToolStripItem[]
			{
				this.toolStripStatusLabel_Status,
				this.toolStripProgressBar_Status
			});
			this.statusStrip1.Location = new Point(0, 437);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Padding = new Padding(1, 0, 21, 0);
			this.statusStrip1.Size = new Size(663, 33);
			this.statusStrip1.SizingGrip = false;
			this.statusStrip1.TabIndex = 3;
			this.statusStrip1.Text = "statusStrip_SendStatus";
			this.toolStripStatusLabel_Status.AutoSize = false;
			this.toolStripStatusLabel_Status.Name = "toolStripStatusLabel_Status";
			this.toolStripStatusLabel_Status.Overflow = ToolStripItemOverflow.Always;
			this.toolStripStatusLabel_Status.Size = new Size(450, 28);
			this.toolStripStatusLabel_Status.TextAlign = ContentAlignment.MiddleLeft;
			this.toolStripProgressBar_Status.Name = "toolStripProgressBar_Status";
			this.toolStripProgressBar_Status.Size = new Size(180, 27);
			this.panel1.Controls.Add(this.label10);
			this.panel1.Controls.Add(this.pictureBox1);
			this.panel1.Dock = DockStyle.Fill;
			this.panel1.Location = new Point(0, 363);
			this.panel1.Margin = new Padding(4, 5, 4, 5);
			this.panel1.Name = "panel1";
			this.panel1.Size = new Size(663, 74);
			this.panel1.TabIndex = 4;
			this.label10.Dock = DockStyle.Fill;
			this.label10.ForeColor = Color.Blue;
			this.label10.Location = new Point(90, 0);
			this.label10.Margin = new Padding(4, 0, 4, 0);
			this.label10.Name = "label10";
			this.label10.Size = new Size(573, 74);
			this.label10.TabIndex = 1;
			this.label10.Text = "Before update controller, FPGA firmware, please confirm to match with the controller, FPGA version of the firmware, and please operate this function with the help of technicists from this factory!";
			this.label10.TextAlign = ContentAlignment.MiddleLeft;
			this.pictureBox1.Dock = DockStyle.Left;
			this.pictureBox1.Image = (Image)componentResourceManager.GetObject("pictureBox1.Image");
			this.pictureBox1.Location = new Point(0, 0);
			this.pictureBox1.Margin = new Padding(4, 5, 4, 5);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new Size(90, 74);
			this.pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			base.AutoScaleDimensions = new SizeF(7f, 17f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(663, 470);
			base.Controls.Add(this.panel1);
			base.Controls.Add(this.statusStrip1);
			base.Controls.Add(this.tabCon_Firmware);
			base.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			base.FormBorderStyle = FormBorderStyle.FixedSingle;
			base.Margin = new Padding(4, 5, 4, 5);
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "FirmwareForm";
			base.ShowInTaskbar = false;
			base.SizeGripStyle = SizeGripStyle.Hide;
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Firmware maintenance";
			base.FormClosing += new FormClosingEventHandler(this.FmFirmware_FormClosing);
			base.Load += new EventHandler(this.FmFirmware_Load);
			this.tabCon_Firmware.ResumeLayout(false);
			this.tabpg_FirmwareMainten.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.tabpg_TC_FPGA.ResumeLayout(false);
			this.tabpg_RC_Firmware.ResumeLayout(false);
			this.tabpg_MFC_Firmware.ResumeLayout(false);
			this.tabpg_RestoreFactory.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.panel1.ResumeLayout(false);
			((ISupportInitialize)this.pictureBox1).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
