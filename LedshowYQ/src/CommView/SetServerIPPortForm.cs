/*
 * A dialog that lets the user pick a controller found by network broadcast and push a server IP
 * address and port to it. Config stores the broadcast map, the main form's selected screen node
 * and the PC's IP, then fills the data table behind the multi-column combo. The refresh button
 * merges newly found controllers into that table and drops the ones no longer found. Choosing a
 * row decodes its broadcast record into a temporary screen node; the settings button confirms,
 * records that node in SetIPLists and runs a background worker that sends the address. Progress
 * reaches the status bar through the worker's progress event, and completion re-enables the form
 * and may copy the node's identity into the main form's selected node.
 */
using GNU.Gettext;
using Alrerel.Xml;
using Ledshow.Controller;

using LedshowYQ.GlobalView;
using LedshowYQ.Model;
using LedshowYQ.Utils;
using LedshowYQ.BrireLix;

using LeshowSecondCommand;

using MultiColumnComboBoxDemo;

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace LedshowYQ.CommView
{
	// 服务器端口
	public class SetServerIPPortForm : Form
	{
		/// <summary>
		/// Shared by every instance; each catch block below logs only the exception message through
		/// it and then swallows the exception.
		/// </summary>
		private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(typeof(SetServerIPPortForm));

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Keeps the controls' original property values, so that Localizer.Revert can restore them
		/// before each Localize pass in the constructor.
		/// </summary>
		private GNU.Gettext.WinForms.ObjectPropertiesStore store = new GNU.Gettext.WinForms.ObjectPropertiesStore();
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only the designer container is disposed here; the three images loaded in the
			// constructor are not released by this method.
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		#region Windows Form Designer generated code
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// 
		/// The Windows Forms designer can always regenerate this method.
		/// Otherwise, use the Windows Forms designer to modify this method.
		/// </summary>
		private void InitializeComponent() {
			ComponentResourceManager resources = new ComponentResourceManager(typeof(SetServerIPPortForm));
			this.settingBtn = new Button();
			this.closeBtn = new Button();
			this.statusStrip1 = new StatusStrip();
			this.toolStripStatusLabel = new ToolStripStatusLabel();
			this.label4 = new Label();
			this.refreshButton = new Button();
			this.webServerPortNumericUpDown = new NumericUpDown();
			this.label8 = new Label();
			this.label9 = new Label();
			this.multiColumnComboBox = new MultiColumnComboBox();
			this.webServerIPAddressTextBox = new LedshowYQ.UtilsView.IPAddressTextBox();
			this.statusStrip1.SuspendLayout();
			((ISupportInitialize)(this.webServerPortNumericUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// settingBtn
			// 
			this.settingBtn.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			this.settingBtn.Location = new Point(199, 129);
			this.settingBtn.Margin = new Padding(3, 5, 3, 5);
			this.settingBtn.Name = "settingBtn";
			this.settingBtn.Size = new Size(87, 32);
			this.settingBtn.TabIndex = 7;
			this.settingBtn.Text = "Settings";
			this.settingBtn.UseVisualStyleBackColor = true;
			this.settingBtn.Click += new EventHandler(this.OnSettingClick);
			// 
			// closeBtn
			// 
			this.closeBtn.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			this.closeBtn.Location = new Point(292, 129);
			this.closeBtn.Margin = new Padding(3, 5, 3, 5);
			this.closeBtn.Name = "closeBtn";
			this.closeBtn.Size = new Size(87, 32);
			this.closeBtn.TabIndex = 8;
			this.closeBtn.Text = "Close";
			this.closeBtn.UseVisualStyleBackColor = true;
			this.closeBtn.Click += new EventHandler(this.OnClose);
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripStatusLabel});
			this.statusStrip1.Location = new Point(0, 166);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Padding = new Padding(1, 0, 16, 0);
			this.statusStrip1.Size = new Size(391, 22);
			this.statusStrip1.SizingGrip = false;
			this.statusStrip1.TabIndex = 44;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// toolStripStatusLabel
			// 
			this.toolStripStatusLabel.Name = "toolStripStatusLabel";
			this.toolStripStatusLabel.Size = new Size(0, 17);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Font = new Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.label4.Location = new Point(13, 4);
			this.label4.Margin = new Padding(4, 0, 4, 0);
			this.label4.Name = "label4";
			this.label4.Size = new Size(117, 20);
			this.label4.TabIndex = 0;
			this.label4.Text = "Online card list";
			// 
			// refreshButton
			// 
			this.refreshButton.BackColor = Color.Transparent;
			this.refreshButton.BackgroundImage = ((Image)(resources.GetObject("refreshButton.BackgroundImage")));
			this.refreshButton.BackgroundImageLayout = ImageLayout.Center;
			this.refreshButton.Location = new Point(355, 27);
			this.refreshButton.Margin = new Padding(3, 5, 3, 5);
			this.refreshButton.Name = "refreshButton";
			this.refreshButton.Size = new Size(24, 21);
			this.refreshButton.TabIndex = 2;
			this.refreshButton.UseVisualStyleBackColor = false;
			this.refreshButton.Click += new EventHandler(this.OnRefreshClick);
			// 
			// webServerPortNumericUpDown
			// 
			this.webServerPortNumericUpDown.Location = new Point(199, 80);
			this.webServerPortNumericUpDown.Margin = new Padding(3, 5, 3, 5);
			this.webServerPortNumericUpDown.Maximum = new Decimal(new int[] {
			65535,
			0,
			0,
			0});
			this.webServerPortNumericUpDown.Minimum = new Decimal(new int[] {
			1,
			0,
			0,
			0});
			this.webServerPortNumericUpDown.Name = "webServerPortNumericUpDown";
			this.webServerPortNumericUpDown.Size = new Size(153, 25);
			this.webServerPortNumericUpDown.TabIndex = 6;
			this.webServerPortNumericUpDown.Value = new Decimal(new int[] {
			8009,
			0,
			0,
			0});
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new Point(199, 62);
			this.label8.Name = "label8";
			this.label8.Size = new Size(82, 20);
			this.label8.TabIndex = 5;
			this.label8.Text = "Server Port";
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new Point(12, 58);
			this.label9.Name = "label9";
			this.label9.Size = new Size(124, 20);
			this.label9.TabIndex = 3;
			this.label9.Text = "Server IP Address";
			// 
			// multiColumnComboBox
			// 
			this.multiColumnComboBox.DrawMode = DrawMode.OwnerDrawVariable;
			this.multiColumnComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.multiColumnComboBox.Font = new Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.multiColumnComboBox.FormattingEnabled = true;
			this.multiColumnComboBox.Location = new Point(12, 27);
			this.multiColumnComboBox.Name = "multiColumnComboBox";
			this.multiColumnComboBox.Size = new Size(337, 28);
			this.multiColumnComboBox.TabIndex = 1;
			this.multiColumnComboBox.SelectedIndexChanged += new EventHandler(this.OnScreenListsSelectChange);
			// 
			// webServerIPAddressTextBox
			// 
			this.webServerIPAddressTextBox.BorderStyle = BorderStyle.FixedSingle;
			this.webServerIPAddressTextBox.Font = new Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.webServerIPAddressTextBox.IsCheckIP = null;
			this.webServerIPAddressTextBox.Location = new Point(12, 79);
			this.webServerIPAddressTextBox.Margin = new Padding(4, 7, 4, 7);
			this.webServerIPAddressTextBox.Name = "webServerIPAddressTextBox";
			this.webServerIPAddressTextBox.SelectScreenNodeKey = null;
			this.webServerIPAddressTextBox.Size = new Size(152, 26);
			this.webServerIPAddressTextBox.TabIndex = 4;
			// 
			// SetServerIPPortForm
			// 
			this.AutoScaleDimensions = new SizeF(8F, 19F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(391, 188);
			this.Controls.Add(this.refreshButton);
			this.Controls.Add(this.multiColumnComboBox);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.settingBtn);
			this.Controls.Add(this.closeBtn);
			this.Controls.Add(this.webServerIPAddressTextBox);
			this.Controls.Add(this.webServerPortNumericUpDown);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.label8);
			this.Font = new Font("微软雅黑", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.Margin = new Padding(3, 4, 3, 4);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SetServerIPPortForm";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Server IP configuration";
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			((ISupportInitialize)(this.webServerPortNumericUpDown)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private Button closeBtn;
		private Button settingBtn;
		private StatusStrip statusStrip1;
		private ToolStripStatusLabel toolStripStatusLabel;
		/// <summary>
		/// Bound to dataTable, so each item is a DataRowView, and column 1 of that view holds the
		/// ScreenLists object that the handlers read as dataView[1].
		/// </summary>
		private MultiColumnComboBox multiColumnComboBox;
		private Label label4;
		private Button refreshButton;
		private LedshowYQ.UtilsView.IPAddressTextBox webServerIPAddressTextBox;
		/// <summary>
		/// The designer limits the port to the range 1 to 65535 and defaults it to 8009, so the
		/// cast to int in the worker cannot overflow.
		/// </summary>
		private NumericUpDown webServerPortNumericUpDown;
		private Label label8;
		private Label label9;
		#endregion

		/// <summary>
		/// Sends the server address command, and raises CommShowNoticeMessage while it works; it is
		/// recreated in OnSettingClick if it is ever null.
		/// </summary>
		private GroupSetupUtils setupUtils;
		/// <summary>
		/// Describes the pending operation (window handle, thread type and target node) and is
		/// passed by ref to the setup call on the worker thread.
		/// </summary>
		private ScreenSendInfo screensendinfo;
		private BackgroundWorker bgWorker;
		/// <summary>
		/// Broadcast results keyed by sequence ID; the values are BroadCast or BroadCast2 records,
		/// and any other value type yields an empty IP and barcode.
		/// </summary>
		private ConcurrentDictionary<string, object> broadCasts;
		private DataTable dataTable;
		/// <summary>
		/// True until OnInitalScreenList fills the table once; later Config calls then skip the
		/// fill, so the table is only extended through the refresh button.
		/// </summary>
		private bool firstIntial;
		private ScreenNode mainFormSelectSN;
		/// <summary>
		/// The ScreenLists of the row last selected in the combo; OnInitalScreenList uses it to
		/// reselect a row when the table is built.
		/// </summary>
		private ScreenLists selectScreen;
		private object selectBC;
		/// <summary>
		/// Target of the next set command: the tree node bound to the selected row, or a node built
		/// from its broadcast data when it is not bound.
		/// </summary>
		private ScreenNode tempScreenNode;
		/// <summary>
		/// The PC's own IPv4 address; its first three octets serve as the prefix for proposed
		/// controller addresses.
		/// </summary>
		private string pcIP;

		/// <summary>
		/// Maps a controller's sequence ID to the IP it had when the set command was issued;
		/// setting the same controller again replaces the old entry.
		/// </summary>
		public IDictionary<string, string> SetIPLists { get; set; }

		/// <summary>
		/// Must be non-null before Config runs, because OnInitalScreenList calls Equals on it for
		/// every broadcast entry.
		/// </summary>
		public string ScreenKey { get; set; }

		/// <summary>
		/// A value of 1 makes the form close itself after a successful bind in
		/// OnRunwWorkerCompleted.
		/// </summary>
		public int DebugForm { get; set; }

		/// <summary>
		/// Becomes true once a set command has been started; it is never reset to false.
		/// </summary>
		public bool IsSetIP { get; set; }

		public SetServerIPPortForm()
		{
			//
			// 构造函数生成的代码
			//
			this.InitializeComponent();

			// Localizes the form twice: first against the neutral "en" culture, then it reverts
			// the stored values and localizes again under the configured language.
			Thread.CurrentThread.CurrentUICulture = new CultureInfo("en"); // 将语言环境信息设置为Default
			GNU.Gettext.WinForms.Localizer.Revert(this, store); //还原哈希键
			GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);
			// Language codes are stored with underscores, so a value such as zh_CN becomes the
			// culture name zh-CN here.
			Thread.CurrentThread.CurrentUICulture = new CultureInfo(GobalData.CurrentLanguage.Replace('_', '-')); // 设置当前语言环境
			GNU.Gettext.WinForms.Localizer.Revert(this, store); //还原哈希键
			GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);

			screensendinfo = new ScreenSendInfo();
			setupUtils = new GroupSetupUtils();
			this.SetIPLists = new Dictionary<string, string>();

			// Notices from the setup utility may arrive while the worker is running, so
			// OnCommShowNoticeMessage routes them through ReportProgress.
			this.setupUtils.CommShowNoticeMessage += new GroupSetupUtils.CommShowNoticeMessageHandler(OnCommShowNoticeMessage);

			this.firstIntial = true;
			// The images are read from the image folder under the application path; a missing file
			// throws here, in the constructor, and not later.
			this.onlineImg = Image.FromFile(GobalData.appPath + "/image/online.png");
			this.offlineImg = Image.FromFile(GobalData.appPath + "/image/offline.png");
			this.bindingImg = Image.FromFile(GobalData.appPath + "/image/binding.png");

			// The column order matters: handlers read the ScreenLists object by index 1, so the
			// Barcode column must remain the second column.
			this.dataTable = new DataTable("Add Screen");
			this.dataTable.Columns.Add("Images", typeof(Image));
			this.dataTable.Columns.Add("Barcode", typeof(ScreenLists));
			this.dataTable.Columns.Add("IP", typeof(string));

			this.IsSetIP = false;

			this.bgWorker = new BackgroundWorker();
			this.bgWorker.WorkerReportsProgress = true;
			this.bgWorker.WorkerSupportsCancellation = false;
			// Each handler is removed before it is added, so that it is attached exactly once.
			this.bgWorker.DoWork -= new DoWorkEventHandler(OnDoWorkAnimate);
			this.bgWorker.DoWork += new DoWorkEventHandler(OnDoWorkAnimate);
			this.bgWorker.ProgressChanged -= new ProgressChangedEventHandler(OnUpdatePropress);
			this.bgWorker.ProgressChanged += new ProgressChangedEventHandler(OnUpdatePropress);
			this.bgWorker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(OnRunwWorkerCompleted);
			this.bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnRunwWorkerCompleted);
		}

		/// <summary>
		/// Expected to be called once after construction and before the form is shown, because the
		/// combo stays empty until OnInitalScreenList runs.
		/// </summary>
		public void Config(ConcurrentDictionary<string, object> broadCasts, ScreenNode selectSN, string pcIP)
		{
			try
			{
				this.broadCasts = broadCasts;
				this.mainFormSelectSN = selectSN;
				this.pcIP = pcIP;
				// The address fields start from the saved configuration; the value assigned to the
				// port box must lie within 1 to 65535, or the setter throws and the table is not
				// filled.
				this.webServerIPAddressTextBox.Text = GobalData.AppSoftConfigInfo.ServerSecondIP;
				this.webServerPortNumericUpDown.Value = GobalData.AppSoftConfigInfo.ServerSecondPort;

				if (this.OnInitalScreenList() == true)
				{

				}
			}
			catch (Exception ee)
			{
				logger.ErrorFormat("Config >> ERROR>{0:s}", ee.Message);
			}
		}

		/// <summary>
		/// Builds one combo row per broadcast entry, marks whether the controller is already bound
		/// to a tree node, and proposes an address on the PC's subnet when needed. It returns false
		/// only when an exception is caught, which leaves the rows added so far in the table.
		/// </summary>
		private bool OnInitalScreenList()
		{
			try
			{
				if (this.firstIntial == false)
				{
					return true;
				}

				// pos is the index of the row to preselect, and pos1 is the index of the row being
				// added.
				int pos = 0, pos1 = 0;
				// The host number tried for proposed addresses. It starts at 2 and only grows, so
				// each controller gets a different suggestion.
				int autoAddIPID = 2;

				foreach (var bc in broadCasts)
				{
					ScreenLists lists = new ScreenLists();
					lists.SearchObject = bc.Value;
					lists.SeqID = bc.Key;

					// Scans the children of the first root's groups for a screen node with this
					// sequence ID; when several match, the last one found is kept.
					for (int idx = 0; idx < GobalData.ScreenNodes[0].Children.Count; idx++)
					{
						GroupNode treenode = (GroupNode)GobalData.ScreenNodes[0].Children[idx];
						foreach (object tn in treenode.Children)
						{
							if (tn != null && tn is ScreenNode)
							{
								ScreenNode screennode = (ScreenNode)tn;
								if (screennode.Obj.seq_id.Equals(bc.Key, StringComparison.CurrentCultureIgnoreCase))
								{
									lists.ScreenObj = screennode;
								}
							}
						}
					}

					string ip = "";
					if (bc.Value is BroadCast)
					{
						BroadCast s_broadcast = (BroadCast)bc.Value;
						// BroadCast carries the address as four numbers, which are joined with
						// dots.
						ip = s_broadcast.IP[0] + "." + s_broadcast.IP[1] + "." + s_broadcast.IP[2] + "." + s_broadcast.IP[3];
					}
					else if (bc.Value is BroadCast2)
					{
						BroadCast2 s_broadcast = (BroadCast2)bc.Value;
						// BroadCast2 carries the address as UTF-16 text; it is cut at the first
						// NUL character and fixed filler strings are removed.
						ip = System.Text.Encoding.Unicode.GetString(s_broadcast.ip).Split(new char[] { '\0' })[0];
						{
							ip = ip.Replace("&#x0;", "");
							ip = ip.Replace("쳌", "");
						}
					}

					// Later matches overwrite pos, so a ScreenKey match on the same entry takes
					// precedence, and across entries the last match wins.
					if (selectScreen != null && !string.IsNullOrEmpty(selectScreen.SeqID) && selectScreen.SeqID.Equals(bc.Key, StringComparison.CurrentCultureIgnoreCase))
					{
						pos = pos1;
					}
					else if (mainFormSelectSN != null && !string.IsNullOrEmpty(mainFormSelectSN.Obj.seq_id) && mainFormSelectSN.Obj.seq_id.Equals(bc.Key, StringComparison.CurrentCultureIgnoreCase))
					{
						pos = pos1;
					}

					if (this.ScreenKey.Equals(bc.Key, StringComparison.CurrentCultureIgnoreCase))
					{
						pos = pos1;
					}

					string[] pcipvals = this.pcIP.Split('.');
					string[] ipvals = ip.Split('.');
					// The subnets are compared by the third octet only. An IP with fewer than
					// three dots makes ipvals[2] throw, and the catch below ends the whole fill.
					if (pcipvals[2] != ipvals[2])
					{
						// Example: with the PC at A.B.C.2 and the counter at 2, the candidate
						// equals the PC's own address, so the counter moves to 3. The loop below
						// still checks the unrebuilt candidate until its first retry, and if that
						// check passes, LikePCIP becomes A.B.C.3.
						string lastIP = pcipvals[0] + "." + pcipvals[1] + "." + pcipvals[2] + "." + autoAddIPID;
						if (lastIP == this.pcIP)
						{
							autoAddIPID = autoAddIPID + 1;
						}

						ScreenNode newSn;
						// The loop keeps raising the host number until the global conflict check
						// accepts the address among the known screen nodes; it has no upper bound
						// at 254.
						while (GobalData.OnDetermineIPInfoNoConflict("", lastIP, GobalData.ScreenNodes, null, out newSn, "") == false)
						{
							autoAddIPID = autoAddIPID + 1;
							lastIP = pcipvals[0] + "." + pcipvals[1] + "." + pcipvals[2] + "." + autoAddIPID;
						}
						lists.LikePCIP = pcipvals[0] + "." + pcipvals[1] + "." + pcipvals[2] + "." + autoAddIPID;
					}
					else
					{
						// A controller already on the PC's subnet keeps its current address as its
						// suggestion.
						lists.LikePCIP = ip;
					}

					this.dataTable.Rows.Add(new object[] { lists.ScreenObj != null ? this.bindingImg : this.onlineImg, lists, ip });

					pos1 = pos1 + 1;
					// The counter also advances after every row, even when no address was proposed
					// for it.
					autoAddIPID = autoAddIPID + 1;
				}

				this.multiColumnComboBox.DataSource = this.dataTable;
				this.multiColumnComboBox.DisplayMember = "Add Screen";
				this.multiColumnComboBox.ValueMember = "Barcode";

				// With no rows, the settings button is disabled, because there would be nothing to
				// send the command to.
				if (this.dataTable.Rows.Count <= 0)
				{
					this.settingBtn.Enabled = false;
				}
				else
				{
					this.settingBtn.Enabled = true;
					// The preselection is applied only when a selection exists on this form or on
					// the main form; otherwise the combo keeps its default.
					if (this.selectScreen != null)
					{
						multiColumnComboBox.SelectedIndex = pos;
					}
					else if (this.mainFormSelectSN != null)
					{
						multiColumnComboBox.SelectedIndex = pos;
					}
				}

				this.firstIntial = false;

				return true;
			}
			catch (Exception ee)
			{
				logger.ErrorFormat("OnInitalScreenList >> ERROR>{0:s}", ee.Message);
				return false;
			}
		}

		// 搜索网络中的控制器
		// Search the controller in the network
		void OnRefreshClick(object sender, EventArgs e)
		{
			try
			{
				// The index is saved and the selection cleared, so the change handler sees a null
				// item while the table is rebuilt; the saved index is restored at the end.
				int selectedIndex = this.multiColumnComboBox.SelectedIndex;
				this.multiColumnComboBox.SelectedIndex = -1;

				// Holds the main form's broadcast list for the whole merge, so its entries cannot
				// change while rows are matched against it.
				lock (GobalData.MainForm.BroadCastList)
				{
					// With nothing found yet, both searches are started and the method returns
					// without touching the table; the list is read again on the next click.
					if (GobalData.MainForm.BroadCastList == null || GobalData.MainForm.BroadCastList.Count <= 0)
					{
						var broadcastClientThread = new Thread(() => GobalData.cmdUtils.OnSearchClientModeAndBoardListSecond(false));
						broadcastClientThread.Start();
						var broadcastClientThread1 = new Thread(() => GobalData.cmdUtils.OnSearchClientModeAndBoardList(false));
						broadcastClientThread1.Start();
						return;
					}

					// From here on, the dialog works with the main form's live list and no longer
					// with the map given to Config.
					this.broadCasts = GobalData.MainForm.BroadCastList;
					int autoAddIPID = 2;
					foreach (var bc in broadCasts)
					{
						bool sameObj = false;

						ScreenLists lists = new ScreenLists();
						lists.SearchObject = bc.Value;

						string barcode = "";
						string ip = "";
						if (bc.Value is BroadCast)
						{
							BroadCast s_broadcast = (BroadCast)bc.Value;
							// BroadCast barcodes are decoded with the system default code page,
							// and NUL characters are removed.
							barcode = System.Text.Encoding.Default.GetString(s_broadcast.BarcodeID).Replace("\0", "").Replace("&#x0;", "");
							ip = s_broadcast.IP[0] + "." + s_broadcast.IP[1] + "." + s_broadcast.IP[2] + "." + s_broadcast.IP[3];
						}
						else if (bc.Value is BroadCast2)
						{
							BroadCast2 s_broadcast = (BroadCast2)bc.Value;
							barcode = System.Text.Encoding.Unicode.GetString(s_broadcast.barcode).Split(new char[] { '\0' })[0].Replace("&#x0;", "").Replace("쳌", "");
							ip = System.Text.Encoding.Unicode.GetString(s_broadcast.ip).Split(new char[] { '\0' })[0];
							{
								ip = ip.Replace("&#x0;", "");
								ip = ip.Replace("쳌", "");
							}
						}
						lists.SeqID = bc.Key;

						// An entry is treated as already listed when its key, or its non-empty
						// barcode, matches the SeqID of an existing row.
						for (int j = 0; j < this.multiColumnComboBox.Items.Count; j++)
						{
							DataRowView dataView = (DataRowView)this.multiColumnComboBox.Items[j];
							ScreenLists s_lists = (ScreenLists)(dataView[1]);
							if (s_lists.SeqID.Equals(bc.Key, StringComparison.CurrentCultureIgnoreCase)
								|| (!string.IsNullOrEmpty(barcode) && s_lists.SeqID.Equals(barcode, StringComparison.CurrentCultureIgnoreCase)))
							{
								sameObj = true;
								break;
							}
						}

						if (sameObj) // 存在相同对象
						{
							continue;
						}

						for (int idx = 0; idx < GobalData.ScreenNodes[0].Children.Count; idx++)
						{
							GroupNode treenode = (GroupNode)GobalData.ScreenNodes[0].Children[idx];

							foreach (object tn in treenode.Children)
							{
								if (tn != null && tn is ScreenNode)
								{
									ScreenNode screennode = (ScreenNode)tn;
									if (screennode.Obj.seq_id.Equals(bc.Key, StringComparison.CurrentCultureIgnoreCase))
									{
										lists.ScreenObj = screennode;
									}
								}
							}
						}

						// A missing PC address falls back to GobalData.UseIP. After this point the
						// proposal works as in OnInitalScreenList, but the counter restarts at 2
						// on every refresh.
						string[] pcipvals = string.IsNullOrEmpty(this.pcIP)? GobalData.UseIP.Split('.') : this.pcIP.Split('.');
						string[] ipvals = ip.Split('.');
						if (pcipvals[2] != ipvals[2])
						{
							string lastIP = pcipvals[0] + "." + pcipvals[1] + "." + pcipvals[2] + "." + autoAddIPID;
							if (lastIP == this.pcIP)
							{
								autoAddIPID = autoAddIPID + 1;
							}

							ScreenNode newSn;
							while (GobalData.OnDetermineIPInfoNoConflict("", lastIP, GobalData.ScreenNodes, null, out newSn, "") == false)
							{
								autoAddIPID = autoAddIPID + 1;
								lastIP = pcipvals[0] + "." + pcipvals[1] + "." + pcipvals[2] + "." + autoAddIPID;
							}
							lists.LikePCIP = pcipvals[0] + "." + pcipvals[1] + "." + pcipvals[2] + "." + autoAddIPID;
						}
						else
						{
							lists.LikePCIP = ip;
						}

						this.dataTable.Rows.Add(new object[] { lists.ScreenObj != null ? this.bindingImg : this.onlineImg, lists, ip });

						autoAddIPID = autoAddIPID + 1;
					}

					// 删除DataTable的行数据
					List<int> desiredIndexes = new List<int>();   // Indexes of the rows whose controller is no longer online
					// Marks every row whose controller matches no current entry by key or by
					// barcode; this includes the rows just added.
					for (int i = 0; i < this.multiColumnComboBox.Items.Count; i++)
					{
						bool isOffline = true;
						DataRowView dataView = (DataRowView)this.multiColumnComboBox.Items[i];
						ScreenLists s_lists = (ScreenLists)(dataView[1]);
						string barcode = "";
						if (s_lists.SearchObject is BroadCast)
						{
							BroadCast s_broadcast = (BroadCast)s_lists.SearchObject;
							barcode = System.Text.Encoding.Default.GetString(s_broadcast.BarcodeID).Replace("\0", "").Replace("&#x0;", "");
						}
						else if (s_lists.SearchObject is BroadCast2)
						{
							BroadCast2 s_broadcast = (BroadCast2)s_lists.SearchObject;
							// The barcode is decoded the same way as in the addition loop above,
							// so the two barcodes compare as equal strings.
							barcode = System.Text.Encoding.Unicode.GetString(s_broadcast.barcode).Split(new char[] { '\0' })[0].Replace("&#x0;", "").Replace("쳌", "");
						}
						else
						{
							barcode = "";
						}

						foreach (var broadcast in broadCasts)
						{
							string searchedBarcode = "";
							if (broadcast.Value is BroadCast)
							{
								BroadCast s_broadcast = (BroadCast)broadcast.Value;
								searchedBarcode = System.Text.Encoding.Default.GetString(s_broadcast.BarcodeID).Replace("\0", "").Replace("&#x0;", "");
							}
							else if (broadcast.Value is BroadCast2)
							{
								BroadCast2 s_broadcast = (BroadCast2)broadcast.Value;
								searchedBarcode = System.Text.Encoding.Unicode.GetString(s_broadcast.barcode).Split(new char[] { '\0' })[0].Replace("&#x0;", "").Replace("쳌", "");
							}
							else
							{
								searchedBarcode = "";
							}
							if (s_lists.SeqID.Equals(broadcast.Key, StringComparison.CurrentCultureIgnoreCase)
								|| (!string.IsNullOrEmpty(searchedBarcode) && barcode.Equals(searchedBarcode, StringComparison.CurrentCultureIgnoreCase)))
							{
								isOffline = false;
								break;
							}
						}
						if (isOffline)
						{
							desiredIndexes.Add(i);
						}
					}

					// Removes those rows from the dataTable, last one first
					for (int i = desiredIndexes.Count - 1; i >= 0; i--)
					{
						// Indexes are removed from last to first, so the earlier indexes stay
						// valid. This relies on the combo items following the table's row order.
						if (this.dataTable.Rows.Count > desiredIndexes[i])
						{
							this.dataTable.Rows.RemoveAt(desiredIndexes[i]);
						}
					}


					if (this.dataTable.Rows.Count <= 0)
					{
						this.settingBtn.Enabled = false;
					}
					else
					{
						this.settingBtn.Enabled = true;
					}

					// The combo is rebound to the same table and the saved index is restored; a
					// removal can leave that index past the end of the list.
					this.multiColumnComboBox.DataSource = this.dataTable;
					this.multiColumnComboBox.SelectedIndex = selectedIndex;
				}

				// With the list empty, the title loses the controller suffix that the selection
				// handler added.
				if (this.dataTable.Rows.Count <= 0)
				{
					this.Text = GobalData.allcatalog.GetString("Server IP configuration");
				}

				// Both broadcast searches are restarted after every merge, so a later click picks
				// up controllers that answer in between.
				var broadcastClient2 = new Thread(() => GobalData.cmdUtils.OnSearchClientModeAndBoardListSecond(false));
				broadcastClient2.Start();
				var broadcastClient = new Thread(() => GobalData.cmdUtils.OnSearchClientModeAndBoardList(false));
				broadcastClient.Start();
			}
			catch (Exception ee)
			{
				logger.ErrorFormat("OnRefreshClick >> ERROR>{0:s}", ee.Message);
			}
		}

		/// <summary>
		/// Decodes the selected row's broadcast record into a ScreenType and stores the target node
		/// in tempScreenNode for the settings button. Rows whose IsDefualt flag is set leave the
		/// previous target unchanged.
		/// </summary>
		private void OnScreenListsSelectChange(object sender, EventArgs e)
		{
			try
			{
				if (this.multiColumnComboBox.SelectedItem == null)
				{
					return;
				}

				DataRowView dataView = (DataRowView)this.multiColumnComboBox.SelectedItem;
				var lists = (ScreenLists)dataView[1];

				this.selectScreen = lists;

				var screenType = new ScreenType(); // 实际不做任何软件界面显示用
				this.selectBC = lists.SearchObject;
				if (lists.IsDefualt == false)
				{
					string barcode = "";
					string clientmode = "";
					string ipmode = "";
					string ip = "";
					string gate = "";
					string subnetmask = "";
					string mac = "";
					string pid_version = ""; ;
					string netword = "";
					string networdip = ""; ;
					string controlname = "";
					int screenwidth = 0; ;
					int screenheight = 0;
					int netDeviceFlag = 0; ;
					int controlType = 0; ;
					string apip = "";
					int screenrotation = 0;
					if (lists.SearchObject is BroadCast)
					{
						BroadCast broadcast = (BroadCast)lists.SearchObject;
						barcode = System.Text.Encoding.Default.GetString(broadcast.BarcodeID);
						barcode = barcode.Replace("\0", "");
						barcode = barcode.Replace("&#x0;", "");
						clientmode = ClientModeInfo.ClientModeIntToString(broadcast.ClientMode);
						// An IPMode of 0 is shown as DHCP and any other value as a static IP; the
						// BroadCast2 branch applies the same rule to is_dhcp.
						ipmode =    broadcast.IPMode == 0 ? GobalData.allcatalog.GetString("DHCP") : GobalData.allcatalog.GetString("Static IP");
						ip = broadcast.IP[0] + "." + broadcast.IP[1] + "." + broadcast.IP[2] + "." + broadcast.IP[3];
						gate = broadcast.Gate[0] + "." + broadcast.Gate[1] + "." + broadcast.Gate[2] + "." + broadcast.Gate[3];
						subnetmask = broadcast.SubNetMask[0] + "." + broadcast.SubNetMask[1] + "." + broadcast.SubNetMask[2] + "." + broadcast.SubNetMask[3];
						mac = broadcast.Mac[0] + ":" + broadcast.Mac[1] + ":" + broadcast.Mac[2] + ":" + broadcast.Mac[3] + ":" + broadcast.Mac[4] + ":" + broadcast.Mac[5];
						pid_version = UtiltsHelper.ToHexString(broadcast.PID);
						netword = System.Text.Encoding.Default.GetString(broadcast.NetWork);
						netword = netword.Replace("\0", "");
						netword = netword.Replace("&#x0;", "");
						networdip = System.Text.Encoding.Default.GetString(broadcast.NetWorkIP);

						controlname = System.Text.Encoding.UTF8.GetString(broadcast.ControllerName);
						controlname = controlname.Replace("\0", "");
						controlname = controlname.Replace("&#x0;", "");

						screenwidth = broadcast.ScreenWidth;
						screenheight = broadcast.ScreenHeight;
						netDeviceFlag = broadcast.NetDeviceFlag;
						controlType = broadcast.ControllerType;
						// A zero first byte means no access point address is set. For device flag
						// 5, a fixed fallback address is used instead of the empty value.
						apip = broadcast.ApIPAddress[0] == 0 ? "" : broadcast.ApIPAddress[0] + "." + broadcast.ApIPAddress[1] + "." + broadcast.ApIPAddress[2] + "." + broadcast.ApIPAddress[3];
						if (netDeviceFlag == 5 && string.IsNullOrEmpty(apip))
						{
							apip = "192.168.22.1";
						}
						// Any non-zero client mode is shown as mode 1.
						if (broadcast.ClientMode != 0)
						{
							clientmode = ClientModeInfo.ClientModeIntToString(1);
						}

						// The protocol version tells which command generation the target speaks: 1
						// for BroadCast records, and the second-generation value for BroadCast2.
						screenType.potocol_version = 1;
					}
					else if (lists.SearchObject is BroadCast2)
					{
						BroadCast2 broadcast = (BroadCast2)lists.SearchObject;
						ipmode = broadcast.is_dhcp == 0 ? GobalData.allcatalog.GetString("DHCP") : GobalData.allcatalog.GetString("Static IP");
						// Every BroadCast2 text field is UTF-16, is cut at the first NUL
						// character, and has fixed filler strings removed.
						ip = System.Text.Encoding.Unicode.GetString(broadcast.ip).Split(new char[] { '\0' })[0];
						{
							ip = ip.Replace("&#x0;", "");
							ip = ip.Replace("쳌", "");
						}
						gate = System.Text.Encoding.Unicode.GetString(broadcast.gateway).Split(new char[] { '\0' })[0];
						{
							gate = gate.Replace("&#x0;", "");
							gate = gate.Replace("쳌", "");
						}
						subnetmask = System.Text.Encoding.Unicode.GetString(broadcast.sub_mark).Split(new char[] { '\0' })[0];
						{
							subnetmask = subnetmask.Replace("&#x0;", "");
							subnetmask = subnetmask.Replace("쳌", "");
						}
						mac = System.Text.Encoding.Unicode.GetString(broadcast.mac).Split(new char[] { '\0' })[0];
						{
							mac = mac.Replace("&#x0;", "");
							mac = mac.Replace("쳌", "");
						}
						pid_version = System.Text.Encoding.Unicode.GetString(broadcast.pid).Split(new char[] { '\0' })[0].Replace("&#x0;", "").Replace("쳌", "");
						barcode = System.Text.Encoding.Unicode.GetString(broadcast.barcode).Split(new char[] { '\0' })[0].Replace("&#x0;", "").Replace("쳌", "");
						controlname = System.Text.Encoding.Unicode.GetString(broadcast.controller_name).Split(new char[] { '\0' })[0].Replace("&#x0;", "").Replace("쳌", "").Replace("�", "");
						// A BroadCast2 barcode of 15 characters or fewer is cleared, so the title
						// falls back to the PID.
						if (barcode.Length <= 15)
						{
							barcode = "";
						}

						netword = System.Text.Encoding.Unicode.GetString(broadcast.local_net).Split(new char[] { '\0' })[0];
						{
							netword = netword.Replace("&#x0;", "");
						}
						networdip = System.Text.Encoding.Unicode.GetString(broadcast.local_ip).Split(new char[] { '\0' })[0];
						{
							// The local IP is cut again at a fixed separator character, and the
							// spaces are trimmed.
							networdip = System.Text.Encoding.Unicode.GetString(broadcast.local_ip).Split(new char[] { '\0' })[0].Split(new char[] { 'भ' })[0];
							networdip = networdip.Replace("&#x0;", "");
							networdip = networdip.Replace("쳌", "");
							networdip = networdip.TrimStart().Trim();
						}

						// The client mode becomes mode 1 when the port derived from the PID is
						// non-zero, or when the local IP field holds the literal text local_ip.
						int iClientMode = NetCommSecondGeneration.Get_Port_Pid(pid_version);
						if (iClientMode != 0)
						{
							clientmode = ClientModeInfo.ClientModeIntToString(1);
						}
						if (networdip.Equals("local_ip", StringComparison.CurrentCultureIgnoreCase))
						{
							clientmode = ClientModeInfo.ClientModeIntToString(1);
						}

						screenrotation = broadcast.screen_rotation;
						screenwidth = broadcast.screen_w;
						screenheight = broadcast.screen_h;
						controlType = broadcast.screen_type;
						apip = System.Text.Encoding.Unicode.GetString(broadcast.ap_wifi_ip).Split(new char[] { '\0' })[0];
						{
							apip = apip.Replace("&#x0;", "");
							apip = apip.Replace("쳌", "");
						}
						screenType.potocol_version = (int)Protocol_G2.Protocol_Second;
					}
					else
					{

					}

					screenType.device_type = controlType;
					screenType.barcode = barcode;
					// The PID text becomes the node's sequence ID, and SetIPLists is keyed by that
					// ID in OnSettingClick.
					screenType.seq_id = pid_version;
					screenType.ip = ip;
					screenType.gateway = gate;
					screenType.subnetmask = subnetmask;
					screenType.ddns = gate;
					screenType.place = controlname;

					var screen = new ScreenNode();
					screen.Obj = screenType;
					// A row bound to a tree node makes the command act on that node, so the
					// results written back later update the tree directly.
					this.tempScreenNode = lists.ScreenObj != null ? lists.ScreenObj : screen;


					var screenWidth = -1;
					var screenHeight = -1;
					// The device type is looked up in the device list XML. A failed lookup throws,
					// which skips the title update, although tempScreenNode has already been set
					// above.
					var deviceListXmlTemp = DeviceListXmlTools.Get_device_list_device_from_device_type(GobalData.DeviceListXml, controlType, ref screenWidth, ref screenHeight);
					var deviceListType =    deviceListXmlTemp.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_device_name).InnerText;
					string deviceType =    deviceListXmlTemp.SelectSingleNode(ProgramInfoXmlString.BarcodeDeviceType).InnerText;

					string[] pcipvals = lists.LikePCIP.Split('.');

					// Example: a barcode of X123 and the name Hall give the title "Server IP
					// configuration   (X123 / Hall)"; an empty barcode puts the PID in its place.
					this.Text = GobalData.allcatalog.GetString("Server IP configuration") + "   (" + (string.IsNullOrEmpty(barcode) ? pid_version : barcode) + " / " + controlname + ")";
				}
			}
			catch (Exception ee)
			{
				logger.ErrorFormat("OnScreenListsSelectChange >> ERROR>{0:s}", ee.Message);
			}
		}

		void OnSettingClick(object sender, EventArgs e)
		{
			try
			{
				if (this.multiColumnComboBox.SelectedItem == null)
				{
					return;
				}

				string caption = GobalData.allcatalog.GetString("Prompt");
				// The message is a format string filled with the IP text and the port number
				// before the confirmation dialog is shown.
				string message = GobalData.allcatalog.GetString("Set the server IP is {0},the port is {1}, ok settings?");
				message = string.Format(message, this.webServerIPAddressTextBox.Text, this.webServerPortNumericUpDown.Value);

				if (MessageBox.Show(message, caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) != DialogResult.OK)
				{
					return;
				}

				if (this.setupUtils == null)
				{
					this.setupUtils = new GroupSetupUtils();
				}
				toolStripStatusLabel.Text = "";
				GobalData.MainForm.programSaved = false;
				// The window handle and the thread type tell the worker and the setup utility
				// which operation to run; the target is the node chosen by the last selection.
				this.screensendinfo.Hwnd = this.Handle;
				this.screensendinfo.ThreadType = LedCommThreadType.TCPSetServerIPPort;
				this.screensendinfo.ScreenInfo = this.tempScreenNode;
				toolStripStatusLabel.ForeColor = Color.Black;
				toolStripStatusLabel.Text = GobalData.allcatalog.GetString("Set screen IP address command") + "..." + GobalData.allcatalog.GetString("Please Wait......");

				// A second click while a command is still running returns here, after the status
				// text has already been changed.
				if (this.bgWorker.IsBusy)
				{
					return;
				}

				// Uses the key and IP of tempScreenNode; when no selection has produced a node,
				// this throws and the catch reports a failure.
				if (this.SetIPLists.ContainsKey(this.tempScreenNode.Obj.seq_id))
				{
					this.SetIPLists.Remove(this.tempScreenNode.Obj.seq_id);
					this.SetIPLists.Add(this.tempScreenNode.Obj.seq_id, this.tempScreenNode.Obj.ip);
				}
				else
				{
					this.SetIPLists.Add(this.tempScreenNode.Obj.seq_id, this.tempScreenNode.Obj.ip);
				}

				this.IsSetIP = true;
				// The whole form is disabled while the worker runs, and the completion handler
				// enables it again.
				OnResetButtonEnable(false);
				this.bgWorker.RunWorkerAsync();
				GobalData.MainForm.programSaved = false;
			}
			catch (Exception ee)
			{
				logger.ErrorFormat("OnSingleSettingClick >> ERROR>{0:s}", ee.Message);

				toolStripStatusLabel.Text = GobalData.allcatalog.GetString("Set screen IP address command") + GobalData.allcatalog.GetString(" failed!");
				OnResetButtonEnable(true);
			}
		}

		/// <summary>
		/// Runs on the worker thread. It sets that thread's UI culture so that the catalog strings
		/// built during the command match the chosen language.
		/// </summary>
		private void OnDoWorkAnimate(object sender, DoWorkEventArgs e)
		{
			try
			{
				Thread.CurrentThread.CurrentUICulture = new CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
				BackgroundWorker worker = sender as BackgroundWorker;

				if (this.screensendinfo.ThreadType == LedCommThreadType.TCPSetServerIPPort)
				{
					int port = (int)webServerPortNumericUpDown.Value;
					string controllerip = webServerIPAddressTextBox.Text.Trim();

					// screensendinfo is passed by ref, so the ScreenInfo read next is whatever the
					// call left in that field.
					var isSet = this.setupUtils.OnForceSetServerIPAddress(ref  this.screensendinfo, controllerip, port);
					if (isSet == true)
					{
						// Only a successful send copies the resulting address back onto the target
						// node.
						this.tempScreenNode.Obj.ip = this.screensendinfo.ScreenInfo.Obj.ip;
					}
				}
			}
			catch (Exception ee)
			{
				// On failure, the form is re-enabled through Invoke, because this handler runs off
				// the UI thread.
				OnResetButtonEnable(true);
				logger.ErrorFormat("OnDoWorkAnimate >> ERROR>{0:s}", ee.Message);
			}
		}

		private void OnUpdatePropress(object sender, ProgressChangedEventArgs e)
		{
			try
			{
				// Shows the reported text in red for the multiple-controllers warning and in black
				// for any other text; a null UserState keeps the current text.
				MethodInvoker invoke = delegate
				{
					if (e.UserState != null)
					{
						if (e.UserState.Equals(GobalData.allcatalog.GetString("There are multiple controllers in the LAN, please ensure that there is only one controller in the LAN!")))
						{
							this.toolStripStatusLabel.ForeColor = Color.Red;
						}
						else
						{
							this.toolStripStatusLabel.ForeColor = Color.Black;
						}
					}
					this.toolStripStatusLabel.Text = e.UserState != null ? e.UserState.ToString() : this.toolStripStatusLabel.Text;
				};

				// When the delegate's target is this form and its DialogResult is Cancel, the
				// update is dropped; otherwise it is posted to the UI thread.
				if (invoke.Target is SetServerIPPortForm)
				{
					var form = ((SetServerIPPortForm)invoke.Target);
					if (form.DialogResult == DialogResult.Cancel)
					{
						return;
					}
				}
				else
				{
					this.BeginInvoke(invoke);
					return;
				}

				this.BeginInvoke(invoke);
			}
			catch (Exception ee)
			{
				logger.ErrorFormat("OnUpdatePropress >> ERROR>{0:s}", ee.Message);
			}
		}

		/// <summary>
		/// Re-enables the form and, for a set command, finishes binding the target node; the work
		/// is posted to the UI thread with BeginInvoke.
		/// </summary>
		void OnRunwWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			try
			{
				MethodInvoker invoke = delegate
				{
					this.OnResetButtonEnable(true);
					// 设置服务器IP和端口
					if (this.screensendinfo.ThreadType == LedCommThreadType.TCPSetServerIPPort)
					{
						DataRowView dataView = (DataRowView)multiColumnComboBox.SelectedItem;

						// Example: a binding status of 1000 becomes 1, and any other status, such
						// as 3, stays unchanged.
						this.tempScreenNode.Obj.binding_status = this.tempScreenNode.Obj.binding_status == 1000 ? 1 : this.tempScreenNode.Obj.binding_status; //发过设IP命令最后后要变绑定状态上线

						if (this.mainFormSelectSN != null )
						{
							// The identity is copied into the main form's node only when that node
							// has no sequence ID yet and the selected row is not already bound to
							// a tree node.
							if (string.IsNullOrEmpty(this.mainFormSelectSN.Obj.seq_id))
							{
								ScreenLists lists = (ScreenLists)dataView[1];
								if (lists.ScreenObj == null)
								{
									this.mainFormSelectSN.Obj.seq_id = this.tempScreenNode.Obj.seq_id;
									this.mainFormSelectSN.Obj.barcode = this.tempScreenNode.Obj.barcode;
									this.mainFormSelectSN.Obj.ip = this.tempScreenNode.Obj.ip;
									this.mainFormSelectSN.Obj.device_type = this.tempScreenNode.Obj.device_type;
									this.mainFormSelectSN.Obj.binding_status = this.tempScreenNode.Obj.binding_status;
								}

								// The automatic close happens only inside this empty sequence ID
								// branch, so a node that already had an ID keeps the form open.
								if (this.DebugForm == 1)
								{
									Close();
								}
							}
						}
					}
				};

				if (invoke.Target is SetServerIPPortForm)
				{
					var form = ((SetServerIPPortForm)invoke.Target);
					if (form.DialogResult == DialogResult.Cancel)
					{
						return;
					}
				}
				else
				{
					this.BeginInvoke(invoke);
					return;
				}

				this.BeginInvoke(invoke);
			}
			catch (Exception ee)
			{
				OnResetButtonEnable(true);
				logger.ErrorFormat("OnRunwWorkerCompleted >> ERROR>{0:s}", ee.Message);
			}
		}

		/// <summary>
		/// Called by the setup utility with a message and a progress value; the other arguments are
		/// ignored here.
		/// </summary>
		private void OnCommShowNoticeMessage(string csguid, string ip, string message, int processVal, object returnInfo)
		{
			try
			{

				// While the worker runs, the message goes through ReportProgress, so the progress
				// handler shows it on the UI thread; otherwise the label is set directly from the
				// calling thread.
				if (this.bgWorker.IsBusy)
				{
					this.bgWorker.ReportProgress(processVal, message);
				}
				else
				{
					this.toolStripStatusLabel.Text = message;
				}
			}
			catch (Exception ee)
			{
				OnResetButtonEnable(true);
				logger.ErrorFormat("OnCommShowNoticeMessage >> ERROR>{0:s}", ee.Message);
			}
		}

		/// <summary>
		/// Marshals to the UI thread with a blocking Invoke when needed, then toggles the whole
		/// form together with both buttons.
		/// </summary>
		private void OnResetButtonEnable(bool enable)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new Action<bool>(this.OnResetButtonEnable), enable);
			}
			else
			{
				this.Enabled = enable;
				this.settingBtn.Enabled = enable;
				this.closeBtn.Enabled = enable;
			}
		}

		/// <summary>
		/// Toggles only the address inputs and the settings button, marshalling to the UI thread in
		/// the same way as OnResetButtonEnable.
		/// </summary>
		private void OnResetControllerEnable(bool enable)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new Action<bool>(this.OnResetControllerEnable), enable);
			}
			else
			{
				this.webServerPortNumericUpDown.Enabled = enable;
				this.webServerIPAddressTextBox.Enabled = enable;
				this.settingBtn.Enabled = enable;
			}
		}

		private void OnClose(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// 屏幕的在线图标
		/// </summary>
		public Image onlineImg;

		/// <summary>
		/// 屏幕的不在线图标
		/// </summary>
		public Image offlineImg;

		/// <summary>
		/// 屏幕的已绑定图标
		/// </summary>
		public Image bindingImg;

		private DateTime maxtime_tick;
	}
}
