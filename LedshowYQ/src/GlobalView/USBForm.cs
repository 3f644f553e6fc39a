/*
 * Lets the user pick a target drive and a playback mode. YB_Get_Divers refills the combo box on
 * load, when the hard-disk checkbox changes and when Windows reports a device arrival. Picking an
 * entry enables Save only for file systems other than NTFS and exFAT. Save copies the drive's
 * path, free MiB and mode into USBPath, USBFreeSize and USBPlay, which the caller reads after the
 * dialog closes. It also stores the mode in UDisk_Mode, and OnLoad reads that back next time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using LedshowYQ.GlobalView;
using LedshowYQ.Model;
using System.IO;
using System.Management;
using System.Threading;
using System.Resources;
using GNU.Gettext.WinForms;



namespace LedshowYQ.GlobalView
{
	public class USBForm : Form
	{
		/// <summary>
		/// The Windows WM_DEVICECHANGE message and its DBT_DEVICEARRIVAL event code; WndProc
		/// matches them to rescan drives when a device is plugged in.
		/// </summary>
		private const int WM_DEVICECHANGE = 537;
		private const int DBT_DEVICEARRIVAL = 32768;

		ObjectPropertiesStore store = new ObjectPropertiesStore();
		private Button btn_Save;
		private GroupBox groupBox2;
		private CheckBox chkBox_USB_Play;
		private RadioButton sdRadioBtn;
		private RadioButton udiskRadioBtn;
		private Label tipLbl;
		private CheckBox chkBox_Import_sd_play;
		private String _usbPath;
		private bool _usbplay = true;
		private RadioButton emmcRadioBtn;
		private GroupBox groupBox1;
		private CheckBox checkBox;

		private long fressSize;
		private ComboBox comboBox_Usb;
		private System.ComponentModel.IContainer components = null;

		public USBForm()
		{
			InitializeComponent();
            // Localizes once under English, then reverts the stored properties and localizes again
            // under the configured language. That language code becomes a culture name by swapping
            // '_' for '-', so zh_CN becomes zh-CN.
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
            Localizer.Revert(this, store);
            Localizer.Localize(this, GobalData.allcatalog, store);
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
            Localizer.Revert(this, store);
            Localizer.Localize(this, GobalData.allcatalog, store);
        }

		public String USBPath
		{
			get { return _usbPath; }
		}

		public bool USBPlay
		{
			get { return _usbplay; }
		}

		public long USBFreeSize
		{
			get { return fressSize; }
		}

		private void OnLoad(object sender, EventArgs e)
		{
			YB_Get_Divers();
			if (comboBox_Usb.Items.Count > 0)
			{
				comboBox_Usb.SelectedIndex = 0;
			}

			// Codes 1, 2 and 3 select U disk, SD card and eMMC, the same codes btn_Save_Click
			// writes; any other value keeps the designer default, U disk.
			if (GobalData.AppSoftConfigInfo.UDisk_Mode == 1)
			{
				this.udiskRadioBtn.Checked = true;
				this.sdRadioBtn.Checked = false;
			}
			else if (GobalData.AppSoftConfigInfo.UDisk_Mode == 2)
			{
				this.udiskRadioBtn.Checked = false;
				this.sdRadioBtn.Checked = true;
			}else if (GobalData.AppSoftConfigInfo.UDisk_Mode == 3)
			{
				this.emmcRadioBtn.Checked = true;
			}

			//驱动器是否有证书
			if (GobalData.AppSoftConfigInfo.MaterialCertificate)
			{
				this.sdRadioBtn.Enabled = false;
				this.udiskRadioBtn.Enabled = false;
				this.emmcRadioBtn.Checked = true;
			}
		}

		public void Config(ScreenNode sn)
		{
			if (sn == null) return;
			// Only device types 8280 and 8536 lose the SD card option; a null node leaves the
			// controls untouched.
			switch (sn.Obj.device_type)
			{
				case 8280:
				case 8536:
					this.sdRadioBtn.Enabled = false;
					break;
				default:
					this.sdRadioBtn.Enabled = true;
					break;
			}
		}

		void YB_Get_Divers()
		{
			// Clearing drops the selection, so any caller that needs an item selected must set
			// SelectedIndex again, as OnLoad and OnCheckChanged do.
			comboBox_Usb.Items.Clear();
			DriveInfo[] driveinfoarray = DriveInfo.GetDrives();
			USBDriveInfo usbinfo;
			int retriesLeft;
			foreach (DriveInfo driveinfo in driveinfoarray)
			{
				if (driveinfo.DriveType == DriveType.Fixed || driveinfo.DriveType == DriveType.Removable)
				{
					usbinfo = new USBDriveInfo();
					usbinfo.Name = driveinfo.Name;
					//等待磁盘准备就绪
					retriesLeft = 3;
					// A not-ready drive is polled up to three times, 500 ms apart, on the calling
					// thread. If it is still not ready after the third wait, retriesLeft is 0 and
					// the drive is skipped.
					while (driveinfo.IsReady == false && retriesLeft > 0)
					{
						retriesLeft--;
						Thread.Sleep(500);
					}
					if (retriesLeft > 0)
					{
						usbinfo.Type = driveinfo.DriveFormat;
						// Sizes are kept in MiB with integer division: 16,000,000,000 bytes gives
						// 15,258.
						usbinfo.FreeSpace = driveinfo.TotalFreeSpace / 1024 / 1024;
						usbinfo.SumSpace = driveinfo.TotalSize / 1024 / 1024;
						// Removable drives are always listed; fixed drives are listed only while
						// the hard-disk checkbox is checked.
						if (checkBox.Checked)
						{
							//可以显示硬盘，此处不作处理
							comboBox_Usb.Items.Add(usbinfo);
						}
						else
						{
							//不允许显示硬盘，此处加上判断
							if (driveinfo.DriveType == DriveType.Removable)
							{
								comboBox_Usb.Items.Add(usbinfo);
							}
						}
					}
				}
			}
		}

		private void btn_Save_Click(object sender, System.EventArgs e)
		{
			// Save carries DialogResult.OK, so the dialog closes with OK unless the else branch
			// resets DialogResult to None.
			if (comboBox_Usb.SelectedIndex > -1)
			{
				USBDriveInfo di = (USBDriveInfo)comboBox_Usb.SelectedItem;
				this._usbPath = di.Name;
				this.fressSize = di.FreeSpace;

				#region U盘播放方式
				// Only the U disk option sets USBPlay to true; SD card and eMMC both set it to
				// false and differ only in the stored UDisk_Mode.
				if (udiskRadioBtn.Checked)
				{
					this._usbplay = true;
					GobalData.AppSoftConfigInfo.UDisk_Mode = 1;
				}
				else if (sdRadioBtn.Checked)
				{
					this._usbplay = false;
					GobalData.AppSoftConfigInfo.UDisk_Mode = 2;
				}
				else if (emmcRadioBtn.Checked)
				{
					this._usbplay = false;
					GobalData.AppSoftConfigInfo.UDisk_Mode = 3;
				}
				#endregion

			}
			else
			{
				MessageBox.Show(GobalData.allcatalog.GetString("Please insert USB device!"));
				this.DialogResult = DialogResult.None;
			}
		}

		protected override void WndProc(ref Message m)
		{
			try 
			{
				// Any exception from the rescan is swallowed, so the message still reaches
				// base.WndProc.
				if (m.Msg == WM_DEVICECHANGE)
				{
					switch (m.WParam.ToInt32())
					{
						case DBT_DEVICEARRIVAL://监听 USB 插拔
							YB_Get_Divers();
							break;
					}
				}
			}
			catch 
			{
			}
			//注意：一定要调用基类 (Form) 的 WndProc 方法，这步不能省略
			base.WndProc(ref m);
		}

		private void OnCheckChanged(object sender, EventArgs e)
		{
			YB_Get_Divers();
			// 设置为默认选择第一个
			if (comboBox_Usb.SelectedIndex < 0)
			{
				if (comboBox_Usb.Items.Count > 0)
				{
					comboBox_Usb.SelectedIndex = 0;
				}
			}
        }

		/// <summary>
		/// USB盘文件格式检测 U盘必须为Fat32转换系统
		/// </summary>
		void OnSelectedIndexChanged(object sender, EventArgs e)
		{
			// 如果没有选中U盘
			if (comboBox_Usb.Items.Count <= 0 || comboBox_Usb.SelectedIndex < 0) return;
			// Matches on the "Name[Type]" text from ToString, so an entry such as E:\[NTFS]
			// disables Save and shows the FAT32 tip. Because ToUpper runs first, "exFAT" is caught
			// as well.
			if (comboBox_Usb.SelectedItem.ToString().ToUpper().Contains("NTFS") || comboBox_Usb.SelectedItem.ToString().ToUpper().Contains("EXFAT"))
			{
				this.btn_Save.Enabled = false;
				this.tipLbl.Visible = true;
			}
			else
			{
				this.btn_Save.Enabled = true;
				this.tipLbl.Visible = false;
			}
		}

		private List<USBDriveInfo> GetDiskListInfo()
		{
			// Queries Win32_LogicalDisk through WMI, giving sizes in GiB and names like "C:" with
			// no trailing backslash, unlike YB_Get_Divers. It returns null when no disks are found
			// or the query throws.
			List<USBDriveInfo> ls = null;
			try
			{
				SelectQuery query = new SelectQuery("select * from win32_logicaldisk");

				ManagementObjectSearcher searcher = new ManagementObjectSearcher(query);
				ManagementObjectCollection driveCollection = searcher.Get();
				int driveType;
				if (driveCollection != null && driveCollection.Count > 0)
				{
					ls = new List<USBDriveInfo>();
					USBDriveInfo driveinfo = null;
					foreach (ManagementObject drive in searcher.Get())
					{
						driveType = Convert.ToInt32(drive["DriveType"]);
						if (driveType == Convert.ToInt32(DriveType.Fixed) || driveType == Convert.ToInt32(DriveType.Removable))
						{
							driveinfo = new USBDriveInfo();
							driveinfo.FreeSpace = (long)drive["FreeSpace"] / 1024 / 1024 / 1024;
							driveinfo.SumSpace = (long)drive["Size"] / 1024 / 1024 / 1024;
							driveinfo.Name = drive["DeviceID"].ToString();
							ls.Add(driveinfo);
						}
					}
				}
			}
			catch (Exception)
			{

			}
			return ls;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region 窗体设计器生成的代码

		private void InitializeComponent()
		{
			this.btn_Save = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.emmcRadioBtn = new System.Windows.Forms.RadioButton();
			this.sdRadioBtn = new System.Windows.Forms.RadioButton();
			this.udiskRadioBtn = new System.Windows.Forms.RadioButton();
			this.chkBox_Import_sd_play = new System.Windows.Forms.CheckBox();
			this.chkBox_USB_Play = new System.Windows.Forms.CheckBox();
			this.tipLbl = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.checkBox = new System.Windows.Forms.CheckBox();
			this.comboBox_Usb = new System.Windows.Forms.ComboBox();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// btn_Save
			// 
			this.btn_Save.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btn_Save.Location = new System.Drawing.Point(351, 206);
			this.btn_Save.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.btn_Save.Name = "btn_Save";
			this.btn_Save.Size = new System.Drawing.Size(87, 33);
			this.btn_Save.TabIndex = 5;
			this.btn_Save.Text = "Save";
			this.btn_Save.UseVisualStyleBackColor = true;
			this.btn_Save.Click += new System.EventHandler(this.btn_Save_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.emmcRadioBtn);
			this.groupBox2.Controls.Add(this.sdRadioBtn);
			this.groupBox2.Controls.Add(this.udiskRadioBtn);
			this.groupBox2.Location = new System.Drawing.Point(11, 75);
			this.groupBox2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.groupBox2.Size = new System.Drawing.Size(427, 118);
			this.groupBox2.TabIndex = 7;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "USB play mode";
			// 
			// emmcRadioBtn
			// 
			this.emmcRadioBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.emmcRadioBtn.AutoSize = true;
			this.emmcRadioBtn.Location = new System.Drawing.Point(12, 84);
			this.emmcRadioBtn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.emmcRadioBtn.Name = "emmcRadioBtn";
			this.emmcRadioBtn.Size = new System.Drawing.Size(133, 21);
			this.emmcRadioBtn.TabIndex = 11;
			this.emmcRadioBtn.Text = "Import emmc play";
			this.emmcRadioBtn.UseVisualStyleBackColor = true;
			// 
			// sdRadioBtn
			// 
			this.sdRadioBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.sdRadioBtn.AutoSize = true;
			this.sdRadioBtn.Location = new System.Drawing.Point(12, 55);
			this.sdRadioBtn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.sdRadioBtn.Name = "sdRadioBtn";
			this.sdRadioBtn.Size = new System.Drawing.Size(142, 21);
			this.sdRadioBtn.TabIndex = 10;
			this.sdRadioBtn.Text = "Import sd card play";
			this.sdRadioBtn.UseVisualStyleBackColor = true;
			// 
			// udiskRadioBtn
			// 
			this.udiskRadioBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.udiskRadioBtn.AutoSize = true;
			this.udiskRadioBtn.Checked = true;
			this.udiskRadioBtn.Location = new System.Drawing.Point(12, 26);
			this.udiskRadioBtn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.udiskRadioBtn.Name = "udiskRadioBtn";
			this.udiskRadioBtn.Size = new System.Drawing.Size(147, 21);
			this.udiskRadioBtn.TabIndex = 9;
			this.udiskRadioBtn.TabStop = true;
			this.udiskRadioBtn.Text = "U disk plug and play";
			this.udiskRadioBtn.UseVisualStyleBackColor = true;
			// 
			// chkBox_Import_sd_play
			// 
			this.chkBox_Import_sd_play.AutoSize = true;
			this.chkBox_Import_sd_play.Location = new System.Drawing.Point(213, 143);
			this.chkBox_Import_sd_play.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.chkBox_Import_sd_play.Name = "chkBox_Import_sd_play";
			this.chkBox_Import_sd_play.Size = new System.Drawing.Size(143, 21);
			this.chkBox_Import_sd_play.TabIndex = 8;
			this.chkBox_Import_sd_play.Text = "Import sd card play";
			this.chkBox_Import_sd_play.UseVisualStyleBackColor = true;
			this.chkBox_Import_sd_play.Visible = false;
			// 
			// chkBox_USB_Play
			// 
			this.chkBox_USB_Play.AutoSize = true;
			this.chkBox_USB_Play.Checked = true;
			this.chkBox_USB_Play.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkBox_USB_Play.Location = new System.Drawing.Point(213, 151);
			this.chkBox_USB_Play.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.chkBox_USB_Play.Name = "chkBox_USB_Play";
			this.chkBox_USB_Play.Size = new System.Drawing.Size(148, 21);
			this.chkBox_USB_Play.TabIndex = 8;
			this.chkBox_USB_Play.Text = "U disk plug and play";
			this.chkBox_USB_Play.UseVisualStyleBackColor = true;
			this.chkBox_USB_Play.Visible = false;
			// 
			// tipLbl
			// 
			this.tipLbl.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tipLbl.ForeColor = System.Drawing.Color.Red;
			this.tipLbl.Location = new System.Drawing.Point(11, 196);
			this.tipLbl.Name = "tipLbl";
			this.tipLbl.Size = new System.Drawing.Size(336, 52);
			this.tipLbl.TabIndex = 11;
			this.tipLbl.Text = "The controller does not support the file format of the USB disk!The USB disk is formatted as FAT32 'Save' button is automatically activated.";
			this.tipLbl.Visible = false;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.checkBox);
			this.groupBox1.Controls.Add(this.comboBox_Usb);
			this.groupBox1.Location = new System.Drawing.Point(11, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(427, 62);
			this.groupBox1.TabIndex = 12;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Disk drives";
			// 
			// checkBox
			// 
			this.checkBox.AutoSize = true;
			this.checkBox.Location = new System.Drawing.Point(216, 26);
			this.checkBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.checkBox.Name = "checkBox";
			this.checkBox.Size = new System.Drawing.Size(162, 21);
			this.checkBox.TabIndex = 12;
			this.checkBox.Text = "Hard disk drive display";
			this.checkBox.UseVisualStyleBackColor = true;
			this.checkBox.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
			// 
			// comboBox_Usb
			// 
			this.comboBox_Usb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Usb.FormattingEnabled = true;
			this.comboBox_Usb.Location = new System.Drawing.Point(12, 24);
			this.comboBox_Usb.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.comboBox_Usb.Name = "comboBox_Usb";
			this.comboBox_Usb.Size = new System.Drawing.Size(180, 25);
			this.comboBox_Usb.TabIndex = 11;
			this.comboBox_Usb.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged);
			// 
			// USBForm
			// 
			this.AcceptButton = this.btn_Save;
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(450, 258);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.tipLbl);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.chkBox_Import_sd_play);
			this.Controls.Add(this.chkBox_USB_Play);
			this.Controls.Add(this.btn_Save);
			this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "USBForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Save play files to USB";
			this.Load += new System.EventHandler(this.OnLoad);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
