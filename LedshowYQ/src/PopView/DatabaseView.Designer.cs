namespace LedshowYQ.PopView
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Globalization;
	using System.Linq;
	using System.Runtime.InteropServices;
	using System.Text;
	using System.Threading;
	using System.Windows.Forms;
using Ledshow.Controller;

	using GNU.Gettext;
	using GNU.Gettext.WinForms;

	using Alrerel.DBUtils;
	using Alrerel.DynamicallyPre;
	using static Alrerel.DynamicallyPre.LedAreaInfo;
	using Alrerel.TextEdit;
	using Alrerel.Utils.Helper;
	using Alrerel.Xml;

	using LedshowYQ.Model;
	using LedshowYQ.Utils;

	public partial class DatabaseView
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private ObjectPropertiesStore store = new ObjectPropertiesStore();

		private System.Windows.Forms.GroupBox groupBoxAttri;

		private System.Windows.Forms.GroupBox groupBoxDisplayEffects;

		private System.Windows.Forms.NumericUpDown numUpDownStayTime;

		private System.Windows.Forms.NumericUpDown numUpDownDisplaySpeed;

		private System.Windows.Forms.Label labelStayTime;

		private System.Windows.Forms.Label labelDisplaySpeed;

		private System.Windows.Forms.Label labelDisplayEffects;

		private System.Windows.Forms.CheckBox checkBoxBackground;

		private System.Windows.Forms.GroupBox groupBoxLocation;
		private System.Windows.Forms.NumericUpDown numUpDownY;
		private System.Windows.Forms.NumericUpDown numUpDownX;
		internal System.Windows.Forms.NumericUpDown numUpDownH;
		private System.Windows.Forms.Label labelH;
		private System.Windows.Forms.TextBox txtBoxName;
		internal System.Windows.Forms.NumericUpDown numUpDownW;
		private System.Windows.Forms.Label labelW;
		private System.Windows.Forms.Label labelY;
		private System.Windows.Forms.Label labelX;
		private System.Windows.Forms.Label labelName;

		private System.Windows.Forms.GroupBox baseInfoGroupBox;
		private System.Windows.Forms.TextBox userPwdTextBox;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox userNameTextBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ToolStrip toolStripToolbar;
		private System.Windows.Forms.ToolStripButton toolStpBtnOpenFile;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox dbIPTextBox;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox dbNameTextBox;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.NumericUpDown numUpDownDBPort;
		private System.Windows.Forms.NumericUpDown numericUpDownUpdateTime;
		private System.Windows.Forms.CheckBox seePwdCheckBox;
		private System.Windows.Forms.ToolStripButton toolStripBtnConnection;
		private CCWin.SkinControl.SkinComboBox dbTypeCmb;
		private System.Windows.Forms.ListBox dbListBox;
		private System.Windows.Forms.ToolStripButton deleteToolStripBtn;
		private CCWin.SkinControl.SkinComboBox cmbDisplayEffects;
		private System.Windows.Forms.CheckBox checkBoxUpdateTime;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label shareProgramLabel;
		private System.Windows.Forms.ToolStripSeparator toolStripButton1;

		public UtilsView.TreePanelView treePanelView;

		private DatabaseNode dbNode;

		private DatabaseType dbType;

		private ScreenNode screenInfo;

		private ProgramInfoNode pin;

		private DatabaseAreaData dbArea;

		private bool firstEdit = false;

		private bool updating = false;

		private AbstractUtils aUtils = null;

		private DBUtilsObj obj = null;

		private bool isEdit = false;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DatabaseView));
			this.groupBoxAttri = new System.Windows.Forms.GroupBox();
			this.checkBoxBackground = new System.Windows.Forms.CheckBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.dbListBox = new System.Windows.Forms.ListBox();
			this.baseInfoGroupBox = new System.Windows.Forms.GroupBox();
			this.dbTypeCmb = new CCWin.SkinControl.SkinComboBox();
			this.seePwdCheckBox = new System.Windows.Forms.CheckBox();
			this.numericUpDownUpdateTime = new System.Windows.Forms.NumericUpDown();
			this.numUpDownDBPort = new System.Windows.Forms.NumericUpDown();
			this.label7 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.dbIPTextBox = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.dbNameTextBox = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.userPwdTextBox = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.userNameTextBox = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.checkBoxUpdateTime = new System.Windows.Forms.CheckBox();
			this.toolStripToolbar = new System.Windows.Forms.ToolStrip();
			this.toolStpBtnOpenFile = new System.Windows.Forms.ToolStripButton();
			this.deleteToolStripBtn = new System.Windows.Forms.ToolStripButton();
			this.toolStripBtnConnection = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton1 = new System.Windows.Forms.ToolStripSeparator();
			this.groupBoxDisplayEffects = new System.Windows.Forms.GroupBox();
			this.cmbDisplayEffects = new CCWin.SkinControl.SkinComboBox();
			this.numUpDownStayTime = new System.Windows.Forms.NumericUpDown();
			this.numUpDownDisplaySpeed = new System.Windows.Forms.NumericUpDown();
			this.labelStayTime = new System.Windows.Forms.Label();
			this.labelDisplaySpeed = new System.Windows.Forms.Label();
			this.labelDisplayEffects = new System.Windows.Forms.Label();
			this.groupBoxLocation = new System.Windows.Forms.GroupBox();
			this.numUpDownH = new System.Windows.Forms.NumericUpDown();
			this.numUpDownY = new System.Windows.Forms.NumericUpDown();
			this.numUpDownW = new System.Windows.Forms.NumericUpDown();
			this.numUpDownX = new System.Windows.Forms.NumericUpDown();
			this.labelH = new System.Windows.Forms.Label();
			this.txtBoxName = new System.Windows.Forms.TextBox();
			this.labelW = new System.Windows.Forms.Label();
			this.labelY = new System.Windows.Forms.Label();
			this.labelX = new System.Windows.Forms.Label();
			this.labelName = new System.Windows.Forms.Label();
			this.shareProgramLabel = new System.Windows.Forms.Label();
			this.groupBoxAttri.SuspendLayout();
			this.panel1.SuspendLayout();
			this.baseInfoGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownUpdateTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpDownDBPort)).BeginInit();
			this.toolStripToolbar.SuspendLayout();
			this.groupBoxDisplayEffects.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numUpDownStayTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpDownDisplaySpeed)).BeginInit();
			this.groupBoxLocation.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numUpDownH)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpDownY)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpDownW)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpDownX)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBoxAttri
			// 
			this.groupBoxAttri.Controls.Add(this.checkBoxBackground);
			this.groupBoxAttri.Controls.Add(this.panel1);
			this.groupBoxAttri.Controls.Add(this.baseInfoGroupBox);
			this.groupBoxAttri.Controls.Add(this.toolStripToolbar);
			this.groupBoxAttri.Location = new System.Drawing.Point(125, -3);
			this.groupBoxAttri.Margin = new System.Windows.Forms.Padding(0);
			this.groupBoxAttri.Name = "groupBoxAttri";
			this.groupBoxAttri.Padding = new System.Windows.Forms.Padding(6, 0, 6, 6);
			this.groupBoxAttri.Size = new System.Drawing.Size(546, 168);
			this.groupBoxAttri.TabIndex = 10;
			this.groupBoxAttri.TabStop = false;
			// 
			// checkBoxBackground
			// 
			this.checkBoxBackground.Location = new System.Drawing.Point(84, 12);
			this.checkBoxBackground.Name = "checkBoxBackground";
			this.checkBoxBackground.Size = new System.Drawing.Size(129, 23);
			this.checkBoxBackground.TabIndex = 41;
			this.checkBoxBackground.Text = "Background Transparent";
			this.checkBoxBackground.UseVisualStyleBackColor = true;
			this.checkBoxBackground.Visible = false;
			this.checkBoxBackground.CheckedChanged += new System.EventHandler(this.OnBackgroundTransparentCheckedChange);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.dbListBox);
			this.panel1.Location = new System.Drawing.Point(0, 36);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(210, 132);
			this.panel1.TabIndex = 13;
			// 
			// dbListBox
			// 
			this.dbListBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dbListBox.FormattingEnabled = true;
			this.dbListBox.ItemHeight = 19;
			this.dbListBox.Location = new System.Drawing.Point(0, 0);
			this.dbListBox.Name = "dbListBox";
			this.dbListBox.Size = new System.Drawing.Size(210, 132);
			this.dbListBox.TabIndex = 12;
			this.dbListBox.SelectedIndexChanged += new System.EventHandler(this.OnDbUnitSelectChange);
			this.dbListBox.DoubleClick += new System.EventHandler(this.OnDoubleUnitClick);
			// 
			// baseInfoGroupBox
			// 
			this.baseInfoGroupBox.Controls.Add(this.dbTypeCmb);
			this.baseInfoGroupBox.Controls.Add(this.seePwdCheckBox);
			this.baseInfoGroupBox.Controls.Add(this.numericUpDownUpdateTime);
			this.baseInfoGroupBox.Controls.Add(this.numUpDownDBPort);
			this.baseInfoGroupBox.Controls.Add(this.label7);
			this.baseInfoGroupBox.Controls.Add(this.label5);
			this.baseInfoGroupBox.Controls.Add(this.dbIPTextBox);
			this.baseInfoGroupBox.Controls.Add(this.label4);
			this.baseInfoGroupBox.Controls.Add(this.dbNameTextBox);
			this.baseInfoGroupBox.Controls.Add(this.label3);
			this.baseInfoGroupBox.Controls.Add(this.userPwdTextBox);
			this.baseInfoGroupBox.Controls.Add(this.label2);
			this.baseInfoGroupBox.Controls.Add(this.userNameTextBox);
			this.baseInfoGroupBox.Controls.Add(this.label1);
			this.baseInfoGroupBox.Controls.Add(this.checkBoxUpdateTime);
			this.baseInfoGroupBox.Location = new System.Drawing.Point(213, 8);
			this.baseInfoGroupBox.Name = "baseInfoGroupBox";
			this.baseInfoGroupBox.Size = new System.Drawing.Size(332, 160);
			this.baseInfoGroupBox.TabIndex = 11;
			this.baseInfoGroupBox.TabStop = false;
			// 
			// dbTypeCmb
			// 
			this.dbTypeCmb.BaseColor = System.Drawing.SystemColors.Control;
			this.dbTypeCmb.BorderColor = System.Drawing.SystemColors.ButtonShadow;
			this.dbTypeCmb.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.dbTypeCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.dbTypeCmb.FormattingEnabled = true;
			this.dbTypeCmb.Location = new System.Drawing.Point(6, 29);
			this.dbTypeCmb.Name = "dbTypeCmb";
			this.dbTypeCmb.Size = new System.Drawing.Size(94, 26);
			this.dbTypeCmb.TabIndex = 68;
			this.dbTypeCmb.WaterText = "";
			this.dbTypeCmb.SelectedIndexChanged += new System.EventHandler(this.OnDBTypeSelectChange);
			// 
			// seePwdCheckBox
			// 
			this.seePwdCheckBox.AutoSize = true;
			this.seePwdCheckBox.Location = new System.Drawing.Point(299, 34);
			this.seePwdCheckBox.Name = "seePwdCheckBox";
			this.seePwdCheckBox.Size = new System.Drawing.Size(18, 17);
			this.seePwdCheckBox.TabIndex = 20;
			this.seePwdCheckBox.UseVisualStyleBackColor = true;
			this.seePwdCheckBox.Visible = false;
			this.seePwdCheckBox.CheckedChanged += new System.EventHandler(this.OnPwdCheckedChange);
			// 
			// numericUpDownUpdateTime
			// 
			this.numericUpDownUpdateTime.DecimalPlaces = 1;
			this.numericUpDownUpdateTime.Location = new System.Drawing.Point(6, 132);
			this.numericUpDownUpdateTime.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.numericUpDownUpdateTime.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
			this.numericUpDownUpdateTime.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.numericUpDownUpdateTime.Name = "numericUpDownUpdateTime";
			this.numericUpDownUpdateTime.Size = new System.Drawing.Size(94, 25);
			this.numericUpDownUpdateTime.TabIndex = 26;
			this.numericUpDownUpdateTime.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.numericUpDownUpdateTime.ValueChanged += new System.EventHandler(this.OnUpdateTimeChange);
			// 
			// numUpDownDBPort
			// 
			this.numUpDownDBPort.Location = new System.Drawing.Point(200, 81);
			this.numUpDownDBPort.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.numUpDownDBPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
			this.numUpDownDBPort.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numUpDownDBPort.Name = "numUpDownDBPort";
			this.numUpDownDBPort.Size = new System.Drawing.Size(58, 25);
			this.numUpDownDBPort.TabIndex = 24;
			this.numUpDownDBPort.Value = new decimal(new int[] {
            1433,
            0,
            0,
            0});
			this.numUpDownDBPort.ValueChanged += new System.EventHandler(this.OnDBPortChange);
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(6, 12);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(105, 20);
			this.label7.TabIndex = 12;
			this.label7.Text = "Database type";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(196, 63);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(104, 20);
			this.label5.TabIndex = 23;
			this.label5.Text = "Database port";
			// 
			// dbIPTextBox
			// 
			this.dbIPTextBox.Location = new System.Drawing.Point(6, 80);
			this.dbIPTextBox.Name = "dbIPTextBox";
			this.dbIPTextBox.Size = new System.Drawing.Size(94, 25);
			this.dbIPTextBox.TabIndex = 15;
			this.dbIPTextBox.TextChanged += new System.EventHandler(this.OnDBIPChange);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(3, 63);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(89, 20);
			this.label4.TabIndex = 14;
			this.label4.Text = "Database IP";
			// 
			// dbNameTextBox
			// 
			this.dbNameTextBox.Location = new System.Drawing.Point(107, 80);
			this.dbNameTextBox.Name = "dbNameTextBox";
			this.dbNameTextBox.Size = new System.Drawing.Size(87, 25);
			this.dbNameTextBox.TabIndex = 22;
			this.dbNameTextBox.TextChanged += new System.EventHandler(this.OnDBNameChange);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(106, 63);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(114, 20);
			this.label3.TabIndex = 21;
			this.label3.Text = "Database name";
			// 
			// userPwdTextBox
			// 
			this.userPwdTextBox.Location = new System.Drawing.Point(200, 29);
			this.userPwdTextBox.Name = "userPwdTextBox";
			this.userPwdTextBox.PasswordChar = '*';
			this.userPwdTextBox.Size = new System.Drawing.Size(93, 25);
			this.userPwdTextBox.TabIndex = 19;
			this.userPwdTextBox.TextChanged += new System.EventHandler(this.OnUserPwdChange);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(197, 12);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 20);
			this.label2.TabIndex = 18;
			this.label2.Text = "Password";
			// 
			// userNameTextBox
			// 
			this.userNameTextBox.Location = new System.Drawing.Point(107, 29);
			this.userNameTextBox.Name = "userNameTextBox";
			this.userNameTextBox.Size = new System.Drawing.Size(87, 25);
			this.userNameTextBox.TabIndex = 17;
			this.userNameTextBox.TextChanged += new System.EventHandler(this.OnUserNameChange);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(104, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 20);
			this.label1.TabIndex = 16;
			this.label1.Text = "User name";
			// 
			// checkBoxUpdateTime
			// 
			this.checkBoxUpdateTime.AutoSize = true;
			this.checkBoxUpdateTime.Location = new System.Drawing.Point(6, 113);
			this.checkBoxUpdateTime.Name = "checkBoxUpdateTime";
			this.checkBoxUpdateTime.Size = new System.Drawing.Size(150, 24);
			this.checkBoxUpdateTime.TabIndex = 29;
			this.checkBoxUpdateTime.Text = "Update interval(s)";
			this.checkBoxUpdateTime.UseVisualStyleBackColor = true;
			this.checkBoxUpdateTime.CheckedChanged += new System.EventHandler(this.OnUpdateTimeCheck);
			// 
			// toolStripToolbar
			// 
			this.toolStripToolbar.AutoSize = false;
			this.toolStripToolbar.Dock = System.Windows.Forms.DockStyle.None;
			this.toolStripToolbar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStripToolbar.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.toolStripToolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStpBtnOpenFile,
            this.deleteToolStripBtn,
            this.toolStripBtnConnection,
            this.toolStripButton1});
			this.toolStripToolbar.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
			this.toolStripToolbar.Location = new System.Drawing.Point(6, 12);
			this.toolStripToolbar.Name = "toolStripToolbar";
			this.toolStripToolbar.Padding = new System.Windows.Forms.Padding(0);
			this.toolStripToolbar.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.toolStripToolbar.Size = new System.Drawing.Size(486, 24);
			this.toolStripToolbar.TabIndex = 10;
			this.toolStripToolbar.Text = "toolStrip1";
			// 
			// toolStpBtnOpenFile
			// 
			this.toolStpBtnOpenFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStpBtnOpenFile.Image = ((System.Drawing.Image)(resources.GetObject("toolStpBtnOpenFile.Image")));
			this.toolStpBtnOpenFile.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStpBtnOpenFile.Name = "toolStpBtnOpenFile";
			this.toolStpBtnOpenFile.Size = new System.Drawing.Size(24, 24);
			this.toolStpBtnOpenFile.Text = "Add";
			this.toolStpBtnOpenFile.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.toolStpBtnOpenFile.Click += new System.EventHandler(this.OnAddUnit);
			// 
			// deleteToolStripBtn
			// 
			this.deleteToolStripBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.deleteToolStripBtn.Image = ((System.Drawing.Image)(resources.GetObject("deleteToolStripBtn.Image")));
			this.deleteToolStripBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.deleteToolStripBtn.Name = "deleteToolStripBtn";
			this.deleteToolStripBtn.Size = new System.Drawing.Size(24, 24);
			this.deleteToolStripBtn.Text = "Delete";
			this.deleteToolStripBtn.Click += new System.EventHandler(this.OnDeleteUnit);
			// 
			// toolStripBtnConnection
			// 
			this.toolStripBtnConnection.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripBtnConnection.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtnConnection.Image")));
			this.toolStripBtnConnection.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripBtnConnection.Name = "toolStripBtnConnection";
			this.toolStripBtnConnection.Size = new System.Drawing.Size(24, 24);
			this.toolStripBtnConnection.Text = "Connection";
			this.toolStripBtnConnection.Click += new System.EventHandler(this.OnTestConnection);
			// 
			// toolStripButton1
			// 
			this.toolStripButton1.Name = "toolStripButton1";
			this.toolStripButton1.Size = new System.Drawing.Size(6, 23);
			// 
			// groupBoxDisplayEffects
			// 
			this.groupBoxDisplayEffects.Controls.Add(this.cmbDisplayEffects);
			this.groupBoxDisplayEffects.Controls.Add(this.numUpDownStayTime);
			this.groupBoxDisplayEffects.Controls.Add(this.numUpDownDisplaySpeed);
			this.groupBoxDisplayEffects.Controls.Add(this.labelStayTime);
			this.groupBoxDisplayEffects.Controls.Add(this.labelDisplaySpeed);
			this.groupBoxDisplayEffects.Controls.Add(this.labelDisplayEffects);
			this.groupBoxDisplayEffects.Location = new System.Drawing.Point(673, -3);
			this.groupBoxDisplayEffects.Margin = new System.Windows.Forms.Padding(0);
			this.groupBoxDisplayEffects.Name = "groupBoxDisplayEffects";
			this.groupBoxDisplayEffects.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
			this.groupBoxDisplayEffects.Size = new System.Drawing.Size(144, 168);
			this.groupBoxDisplayEffects.TabIndex = 28;
			this.groupBoxDisplayEffects.TabStop = false;
			// 
			// cmbDisplayEffects
			// 
			this.cmbDisplayEffects.BaseColor = System.Drawing.SystemColors.Control;
			this.cmbDisplayEffects.BorderColor = System.Drawing.SystemColors.ButtonShadow;
			this.cmbDisplayEffects.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbDisplayEffects.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbDisplayEffects.FormattingEnabled = true;
			this.cmbDisplayEffects.Location = new System.Drawing.Point(6, 37);
			this.cmbDisplayEffects.Name = "cmbDisplayEffects";
			this.cmbDisplayEffects.Size = new System.Drawing.Size(132, 26);
			this.cmbDisplayEffects.TabIndex = 71;
			this.cmbDisplayEffects.WaterText = "";
			this.cmbDisplayEffects.SelectedIndexChanged += new System.EventHandler(this.OnEffectsSelectedChange);
			// 
			// numUpDownStayTime
			// 
			this.numUpDownStayTime.Location = new System.Drawing.Point(6, 140);
			this.numUpDownStayTime.Maximum = new decimal(new int[] {
            128,
            0,
            0,
            0});
			this.numUpDownStayTime.Name = "numUpDownStayTime";
			this.numUpDownStayTime.Size = new System.Drawing.Size(132, 25);
			this.numUpDownStayTime.TabIndex = 34;
			this.numUpDownStayTime.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
			this.numUpDownStayTime.ValueChanged += new System.EventHandler(this.OnStayTimeChange);
			// 
			// numUpDownDisplaySpeed
			// 
			this.numUpDownDisplaySpeed.Location = new System.Drawing.Point(6, 89);
			this.numUpDownDisplaySpeed.Maximum = new decimal(new int[] {
            16,
            0,
            0,
            0});
			this.numUpDownDisplaySpeed.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numUpDownDisplaySpeed.Name = "numUpDownDisplaySpeed";
			this.numUpDownDisplaySpeed.Size = new System.Drawing.Size(132, 25);
			this.numUpDownDisplaySpeed.TabIndex = 32;
			this.numUpDownDisplaySpeed.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numUpDownDisplaySpeed.ValueChanged += new System.EventHandler(this.OnSpeedChanged);
			// 
			// labelStayTime
			// 
			this.labelStayTime.AutoSize = true;
			this.labelStayTime.Location = new System.Drawing.Point(3, 122);
			this.labelStayTime.Name = "labelStayTime";
			this.labelStayTime.Size = new System.Drawing.Size(87, 20);
			this.labelStayTime.TabIndex = 33;
			this.labelStayTime.Text = "Stay time(s)";
			// 
			// labelDisplaySpeed
			// 
			this.labelDisplaySpeed.AutoSize = true;
			this.labelDisplaySpeed.Location = new System.Drawing.Point(3, 71);
			this.labelDisplaySpeed.Name = "labelDisplaySpeed";
			this.labelDisplaySpeed.Size = new System.Drawing.Size(102, 20);
			this.labelDisplaySpeed.TabIndex = 31;
			this.labelDisplaySpeed.Text = "Display speed";
			// 
			// labelDisplayEffects
			// 
			this.labelDisplayEffects.AutoSize = true;
			this.labelDisplayEffects.Location = new System.Drawing.Point(3, 20);
			this.labelDisplayEffects.Name = "labelDisplayEffects";
			this.labelDisplayEffects.Size = new System.Drawing.Size(106, 20);
			this.labelDisplayEffects.TabIndex = 29;
			this.labelDisplayEffects.Text = "Display effects";
			// 
			// groupBoxLocation
			// 
			this.groupBoxLocation.Controls.Add(this.numUpDownH);
			this.groupBoxLocation.Controls.Add(this.numUpDownY);
			this.groupBoxLocation.Controls.Add(this.numUpDownW);
			this.groupBoxLocation.Controls.Add(this.numUpDownX);
			this.groupBoxLocation.Controls.Add(this.labelH);
			this.groupBoxLocation.Controls.Add(this.txtBoxName);
			this.groupBoxLocation.Controls.Add(this.labelW);
			this.groupBoxLocation.Controls.Add(this.labelY);
			this.groupBoxLocation.Controls.Add(this.labelX);
			this.groupBoxLocation.Controls.Add(this.labelName);
			this.groupBoxLocation.Location = new System.Drawing.Point(0, -3);
			this.groupBoxLocation.Margin = new System.Windows.Forms.Padding(0);
			this.groupBoxLocation.Name = "groupBoxLocation";
			this.groupBoxLocation.Padding = new System.Windows.Forms.Padding(0);
			this.groupBoxLocation.Size = new System.Drawing.Size(123, 168);
			this.groupBoxLocation.TabIndex = 17;
			this.groupBoxLocation.TabStop = false;
			// 
			// numUpDownH
			// 
			this.numUpDownH.Location = new System.Drawing.Point(63, 140);
			this.numUpDownH.Name = "numUpDownH";
			this.numUpDownH.Size = new System.Drawing.Size(56, 25);
			this.numUpDownH.TabIndex = 9;
			this.numUpDownH.ValueChanged += new System.EventHandler(this.OnLocationSizeChanged);
			// 
			// numUpDownY
			// 
			this.numUpDownY.Location = new System.Drawing.Point(63, 89);
			this.numUpDownY.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
			this.numUpDownY.Name = "numUpDownY";
			this.numUpDownY.Size = new System.Drawing.Size(56, 25);
			this.numUpDownY.TabIndex = 5;
			this.numUpDownY.ValueChanged += new System.EventHandler(this.OnLocationSizeChanged);
			// 
			// numUpDownW
			// 
			this.numUpDownW.Location = new System.Drawing.Point(3, 140);
			this.numUpDownW.Name = "numUpDownW";
			this.numUpDownW.Size = new System.Drawing.Size(56, 25);
			this.numUpDownW.TabIndex = 7;
			this.numUpDownW.ValueChanged += new System.EventHandler(this.OnLocationSizeChanged);
			// 
			// numUpDownX
			// 
			this.numUpDownX.Location = new System.Drawing.Point(3, 89);
			this.numUpDownX.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
			this.numUpDownX.Name = "numUpDownX";
			this.numUpDownX.Size = new System.Drawing.Size(56, 25);
			this.numUpDownX.TabIndex = 3;
			this.numUpDownX.ValueChanged += new System.EventHandler(this.OnLocationSizeChanged);
			// 
			// labelH
			// 
			this.labelH.AutoSize = true;
			this.labelH.Location = new System.Drawing.Point(61, 122);
			this.labelH.Name = "labelH";
			this.labelH.Size = new System.Drawing.Size(55, 20);
			this.labelH.TabIndex = 8;
			this.labelH.Text = "Height";
			// 
			// txtBoxName
			// 
			this.txtBoxName.Location = new System.Drawing.Point(3, 37);
			this.txtBoxName.Name = "txtBoxName";
			this.txtBoxName.Size = new System.Drawing.Size(116, 25);
			this.txtBoxName.TabIndex = 1;
			this.txtBoxName.TextChanged += new System.EventHandler(this.OnNameTextChange);
			// 
			// labelW
			// 
			this.labelW.AutoSize = true;
			this.labelW.Location = new System.Drawing.Point(3, 122);
			this.labelW.Name = "labelW";
			this.labelW.Size = new System.Drawing.Size(50, 20);
			this.labelW.TabIndex = 6;
			this.labelW.Text = "Width";
			// 
			// labelY
			// 
			this.labelY.AutoSize = true;
			this.labelY.Location = new System.Drawing.Point(61, 71);
			this.labelY.Name = "labelY";
			this.labelY.Size = new System.Drawing.Size(17, 20);
			this.labelY.TabIndex = 4;
			this.labelY.Text = "Y";
			// 
			// labelX
			// 
			this.labelX.AutoSize = true;
			this.labelX.Location = new System.Drawing.Point(3, 71);
			this.labelX.Name = "labelX";
			this.labelX.Size = new System.Drawing.Size(18, 20);
			this.labelX.TabIndex = 2;
			this.labelX.Text = "X";
			// 
			// labelName
			// 
			this.labelName.AutoSize = true;
			this.labelName.Location = new System.Drawing.Point(3, 20);
			this.labelName.Name = "labelName";
			this.labelName.Size = new System.Drawing.Size(49, 20);
			this.labelName.TabIndex = 0;
			this.labelName.Text = "Name";
			// 
			// shareProgramLabel
			// 
			this.shareProgramLabel.AutoSize = true;
			this.shareProgramLabel.Location = new System.Drawing.Point(0, -3);
			this.shareProgramLabel.Name = "shareProgramLabel";
			this.shareProgramLabel.Size = new System.Drawing.Size(0, 20);
			this.shareProgramLabel.TabIndex = 29;
			this.shareProgramLabel.Visible = false;
			// 
			// DatabaseView
			// 
			this.Controls.Add(this.shareProgramLabel);
			this.Controls.Add(this.groupBoxLocation);
			this.Controls.Add(this.groupBoxDisplayEffects);
			this.Controls.Add(this.groupBoxAttri);
			this.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.Font = new System.Drawing.Font("微软雅黑", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "DatabaseView";
			this.Size = new System.Drawing.Size(838, 168);
			this.groupBoxAttri.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.baseInfoGroupBox.ResumeLayout(false);
			this.baseInfoGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownUpdateTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpDownDBPort)).EndInit();
			this.toolStripToolbar.ResumeLayout(false);
			this.toolStripToolbar.PerformLayout();
			this.groupBoxDisplayEffects.ResumeLayout(false);
			this.groupBoxDisplayEffects.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numUpDownStayTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpDownDisplaySpeed)).EndInit();
			this.groupBoxLocation.ResumeLayout(false);
			this.groupBoxLocation.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numUpDownH)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpDownY)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpDownW)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpDownX)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		public void Config(DatabaseNode node, ScreenNode screenInfo)
		{
			this.updating = true;
			try
			{
				try
				{
					Thread.CurrentThread.CurrentUICulture = new CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
					Localizer.Revert(this, this.store);
					Localizer.Localize(this, GobalData.allcatalog, this.store);
				}
				catch (Exception ex)
				{
					logger.ErrorFormat("Config >> ERROR>{0:s}", ex.Message);
				}

				aUtils = null;
				this.dbArea = new DatabaseAreaData(); 

				this.dbNode = node;
				this.dbType = node.Obj;
				this.pin = (ProgramInfoNode)node.Parent;
				this.screenInfo = screenInfo;

				this.numUpDownX.Maximum = this.screenInfo.Obj.w;
				this.numUpDownY.Maximum = this.screenInfo.Obj.h;
				this.numUpDownW.Maximum = this.screenInfo.Obj.w;
				this.numUpDownH.Maximum = this.screenInfo.Obj.h;

				if (this.dbType.x + this.dbType.w > screenInfo.Obj.w)
				{
					this.dbType.x = 0;
					this.dbType.w = screenInfo.Obj.w;
				}

				if (this.dbType.y + this.dbType.h > this.screenInfo.Obj.h)
				{
					this.dbType.y = 0;
					this.dbType.h = this.screenInfo.Obj.h;
				}

				GobalData.MainForm.MiddleView.OnIsShowVideo(false);
				GobalData.MainForm.MiddleView.OnIsShowPictrue(true, this);
				this.shareProgramLabel.Text = pin.Obj.program_share ? GobalData.allcatalog.GetString(
					"The program sharing has been locked, for editing,Please right click to cancel sharing") : "";
				GobalData.MainForm.statusInfoLabel.Text = this.shareProgramLabel.Text;
				this.Enabled = !pin.Obj.program_share;

				this.txtBoxName.Text = this.dbType.name;
				this.numUpDownX.Value = this.dbType.x;
				this.numUpDownY.Value = this.dbType.y;
				this.numUpDownW.Value = this.dbType.w;
				this.numUpDownH.Value = this.dbType.h;
				GobalData.MainForm.MiddleView.AlphaValue = this.dbType.transparency;

				this.checkBoxBackground.Checked = this.dbType.bg_transparency == 1;
				if (this.checkBoxBackground.Checked)
				{
					InitDisplayEffects(false);
				}
				else
				{
					InitDisplayEffects(true);
				}

				this.updating = true;
				this.checkBoxUpdateTime.Checked = false;
				this.numericUpDownUpdateTime.Enabled = false;
				this.numUpDownStayTime.Enabled = true;

				this.dbListBox.Items.Clear();
				foreach (DatabaseUnitNode child in this.dbNode.Children)
				{
					this.dbListBox.Items.Add(child);
				}

				DatabaseUnitType dut;

				if (this.dbListBox.Items.Count > 0)
				{
					this.dbListBox.SelectedIndex = 0;
					dut = this.dbType.db_unit[this.dbListBox.SelectedIndex];
					this.dbArea = UtiltsHelper.OnCreateDBStruct(this.dbNode, dut);
					if (dut.column_count < 0
						|| dut.row_count < 0
						|| string.IsNullOrEmpty(dut.display_data))
					{
						this.firstEdit = true;
					}
					else
					{
						this.firstEdit = false;
					}

					this.dbTypeCmb.Enabled = false;
					if (dut.update_time == 0)
					{
						this.checkBoxUpdateTime.Checked = false;
						this.numericUpDownUpdateTime.Enabled = false;
					}
					else
					{
						this.checkBoxUpdateTime.Checked = true;
						this.numericUpDownUpdateTime.Enabled = true;
						this.numericUpDownUpdateTime.Value = dut.update_time;
					}

					this.toolStripBtnConnection.Enabled = true;
					this.deleteToolStripBtn.Enabled = true;
					this.baseInfoGroupBox.Enabled = true;
				}
				else
				{
					this.dbTypeCmb.Enabled = true;
					this.dbTypeCmb.SelectedIndex = 1;
					this.cmbDisplayEffects.SelectedIndex = 1;
					this.firstEdit = true;
					this.toolStripBtnConnection.Enabled = false;
					this.deleteToolStripBtn.Enabled = false;
					this.baseInfoGroupBox.Enabled = false;
				}

				int index = this.checkBoxBackground.Checked ? 6 : 7;
				this.numUpDownStayTime.Enabled = this.cmbDisplayEffects.SelectedIndex < 2 || this.cmbDisplayEffects.SelectedIndex >= index ? true : false;

				if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
				{
					this.groupBoxDisplayEffects.Enabled = false;
				}
				else
				{
					this.groupBoxDisplayEffects.Enabled = true;
				}

				this.updating = false;
			}
			catch (Exception ex)
			{
				this.updating = false;
				logger.ErrorFormat("Config >> ERROR>{0:s}", ex.Message);
			}
		}

		public void RefreshValue()
		{
			try
			{
				GobalData.MainForm.programSaved = false;
				this.updating = true;
				this.numUpDownX.Value = this.dbType.x;
				this.numUpDownY.Value = this.dbType.y;
				this.numUpDownW.Value = this.dbType.w;
				this.numUpDownH.Value = this.dbType.h;
				this.updating = false;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("RefreshValue >> ERROR>{0:s}", ex.Message);
				this.updating = false;
			}
		}

		private void OnDbUnitSelectChange(object sender, EventArgs e)
		{
			bool wasUpdating = this.updating;
			try
			{
				if (isEdit)
				{
					return;
				}

				DatabaseUnitType dut = this.dbType.db_unit[this.dbListBox.SelectedIndex];
				this.dbNameTextBox.Text = dut.db_name;
				this.dbIPTextBox.Text = dut.db_ip;
				this.numUpDownDBPort.Value = dut.db_port;
				this.userNameTextBox.Text = dut.user_name;
				this.userPwdTextBox.Text = dut.user_pwd;
				this.dbTypeCmb.SelectedItem = dut.database_type;
				this.updating = true;
				if (dut.update_time <= 0)
				{
					this.checkBoxUpdateTime.Checked = false;
					this.numericUpDownUpdateTime.Enabled = false;
				}
				else
				{
					this.checkBoxUpdateTime.Checked = true;
					this.numericUpDownUpdateTime.Enabled = true;
					this.numericUpDownUpdateTime.Value = dut.update_time;
				}

				this.cmbDisplayEffects.SelectedIndex = dut.display_effects;
				this.numUpDownDisplaySpeed.Value = dut.display_speed;
				this.numUpDownStayTime.Value = dut.stay_time;
				this.updating = wasUpdating;

				var index = this.checkBoxBackground.Checked ? 6 : 7;
				this.numUpDownStayTime.Enabled = this.cmbDisplayEffects.SelectedIndex < 2 || this.cmbDisplayEffects.SelectedIndex >= index ? true : false;

				LedScreen.SetFocusItem(this.screenInfo.DisplayKey, this.dbListBox.SelectedIndex);
				var tmpdw = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(dut.display_effects_name, 0);
				LedScreen.ChangePicMode(this.screenInfo.DisplayKey, tmpdw);

				if (dut.display_speed > 16)
				{
					this.cmbDisplayEffects.Enabled = false;
					this.numUpDownStayTime.Enabled = false;
				}
			}
			catch (Exception ex)
			{
				this.updating = wasUpdating;
				logger.ErrorFormat("OnDbUnitSelectChange >> ERROR>{0:s}", ex.Message);
			}
		}

		private void OnDoubleUnitClick(object sender, EventArgs e)
		{
			try
			{
				if (this.dbListBox.SelectedIndex < 0)
				{
					return;
				}

				DatabaseUnitType dut = this.dbType.db_unit[this.dbListBox.SelectedIndex];
				DatabaseConnectionForm dcf = new DatabaseConnectionForm();
				dcf.Icon = GobalData.MainForm.Icon;
				dcf.Text = GobalData.allcatalog.GetString("Edit") + " - " + this.dbNode.Obj.name;
				dcf.Config(ref dut, this.obj, this.aUtils, this.dbArea, this.firstEdit, true);
				if (dcf.ShowDialog() == DialogResult.OK)
				{
					this.dbNameTextBox.Text = dut.db_name;
					this.dbIPTextBox.Text = dut.db_ip;
					this.numUpDownDBPort.Value = dut.db_port;
					this.userNameTextBox.Text = dut.user_name;
					this.userPwdTextBox.Text = dut.user_pwd;
					this.dbTypeCmb.SelectedItem = dut.database_type;
					if (dut.update_time <= 0)
					{
						this.checkBoxUpdateTime.Checked = false;
						this.numericUpDownUpdateTime.Enabled = false;
					}
					else
					{
						this.checkBoxUpdateTime.Checked = true;
						this.numericUpDownUpdateTime.Enabled = true;
						this.numericUpDownUpdateTime.Value = dut.update_time;
					}

					if (dcf.IsConnect)
					{
						this.OnTestConnection(sender, e);
					}
				}
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("OnDoubleUnitClick >> ERROR>{0:s}", ex.Message);
			}
		}

		private void OnEffectsSelectedChange(object sender, EventArgs e)
		{
			if (this.updating)
			{
				return;
			}

			if (this.dbListBox.SelectedIndex < 0)
			{
				return;
			}

			DatabaseUnitType dut = this.dbType.db_unit[this.dbListBox.SelectedIndex];
			dut.display_effects = this.cmbDisplayEffects.SelectedIndex;
			dut.display_effects_name = this.cmbDisplayEffects.SelectedItem.ToString();
			var index = this.checkBoxBackground.Checked ? 6 : 7;
			this.numUpDownStayTime.Enabled = this.cmbDisplayEffects.SelectedIndex < 2 || this.cmbDisplayEffects.SelectedIndex >= index ? true : false;
			if (this.cmbDisplayEffects.SelectedIndex >= 2
				&& this.cmbDisplayEffects.SelectedIndex < 7)
			{
				this.numUpDownStayTime.Value = 0;
			}
			else
			{
				if (dut.display_effects > 2
					&& dut.display_effects < 7)
				{
					this.numUpDownStayTime.Value = 5;
				}
			}

			dut.display_speed = (int)this.numUpDownDisplaySpeed.Value;
			dut.stay_time = (int)this.numUpDownStayTime.Value;
			GobalData.MainForm.programSaved = false;
		}

		private void OnStayTimeChange(object sender, EventArgs e)
		{
			if (this.updating)
			{
				return;
			}

			if (this.dbListBox.SelectedIndex < 0)
			{
				return;
			}

			DatabaseUnitType dut = this.dbType.db_unit[this.dbListBox.SelectedIndex];
			dut.stay_time = (int)this.numUpDownStayTime.Value;
			GobalData.MainForm.programSaved = false;
		}

		private void OnSpeedChanged(object sender, EventArgs e)
		{
			if (this.updating)
			{
				return;
			}

			if (this.dbListBox.SelectedIndex < 0)
			{
				return;
			}

			DatabaseUnitType dut = this.dbType.db_unit[this.dbListBox.SelectedIndex];
			dut.display_speed = (int)numUpDownDisplaySpeed.Value;
			GobalData.MainForm.programSaved = false;
		}

		internal void OnAlphaChange(int alpha)
		{
			try
			{
				this.dbType.transparency = alpha;
				LedScreen.ChangeAlpha(this.screenInfo.DisplayKey, this.dbType.transparency / 100f);
				GobalData.MainForm.programSaved = false;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("OnAlphaChange >> ERROR>{0:s}", ex.Message);
			}
		}

		private void OnLocationSizeChanged(object sender, EventArgs e)
		{
			if (this.updating
				|| GobalData.IsChangeLanguage)
			{
				return;
			}

			if (this.numUpDownX.Value + this.numUpDownW.Value <= this.screenInfo.Obj.w)
			{
				this.dbType.x = (int)this.numUpDownX.Value;
				this.dbType.w = (int)this.numUpDownW.Value;
			}
			else
			{
				this.numUpDownX.Value = this.dbType.x;
				this.numUpDownW.Value = this.dbType.w;
			}

			if (this.numUpDownY.Value + this.numUpDownH.Value <= this.screenInfo.Obj.h)
			{
				this.dbType.y = (int)this.numUpDownY.Value;
				this.dbType.h = (int)this.numUpDownH.Value;
			}
			else
			{
				this.numUpDownY.Value = this.dbType.y;
				this.numUpDownH.Value = this.dbType.h;
			}

			LedScreen.MoveObj(this.screenInfo.DisplayKey, this.dbType.x, this.dbType.y, this.dbType.x + this.dbType.w, this.dbType.y + this.dbType.h);
			GobalData.MainForm.programSaved = false;
		}

		private void OnAddUnit(object sender, EventArgs e)
		{
			try
			{
				DatabaseConnectionForm dcf = new DatabaseConnectionForm();
				dcf.Icon = GobalData.MainForm.Icon;
				dcf.Text = GobalData.allcatalog.GetString("Edit") + " - " + this.dbNode.Obj.name;
				DatabaseUnitType dut = new DatabaseUnitType();
				dut.display_effects_name = this.cmbDisplayEffects.SelectedItem.ToString();
				dut.display_effects = this.cmbDisplayEffects.SelectedIndex;
				dut.display_speed = (int)this.numUpDownDisplaySpeed.Value;
				dut.stay_time = (int)this.numUpDownStayTime.Value;
				dut.order = this.dbNode.Obj.db_unit.Count(c => true) + 1;
				dut.db_port = 1433;
				dut.turn_page_vertical = "true";
				dut.turn_page_horizontal = "true";
				dut.turn_page_order = "horizontal_first";
				dut.bg_image = "";
				dut.column_width = this.dbNode.Obj.w - 1;
				dut.row_height = this.dbNode.Obj.h - 1;
				dut.order = this.dbNode.Obj.db_unit.Count - 1;
				DatabaseUnitNode dun = new DatabaseUnitNode(dut);

				this.firstEdit = true;
				dcf.Config(ref dut, this.obj, this.aUtils, this.dbArea, this.firstEdit, false);
				if (dcf.ShowDialog() == DialogResult.OK)
				{
					dun.Parent = this.dbNode;
					this.dbNode.Children.Add(dun);
					this.dbType.db_unit.Add(dut);
					this.dbListBox.Items.Add(dun);
					this.baseInfoGroupBox.Enabled = true;
					this.deleteToolStripBtn.Enabled = true;
					this.toolStripBtnConnection.Enabled = true;
					this.isEdit = false;
					this.dbListBox.SelectedIndex = this.dbListBox.Items.Count - 1;
					if (dut.update_time == 0)
					{
						this.checkBoxUpdateTime.Checked = false;
						this.numericUpDownUpdateTime.Enabled = false;
					}
					else
					{
						this.checkBoxUpdateTime.Checked = true;
						this.numericUpDownUpdateTime.Enabled = true;
						this.numericUpDownUpdateTime.Value = dut.update_time;
					}

					this.baseInfoGroupBox.Enabled = true;

					if (dcf.IsConnect)
					{
						this.OnTestConnection(sender, e);
					}

					this.firstEdit = false;
				}
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("OnAddUnit >> ERROR>{0:s}", ex.Message);
			}
		}

		private void OnDeleteUnit(object sender, EventArgs e)
		{
			try
			{
				var index = this.dbListBox.SelectedIndex;
				if (index < 0)
				{
					return;
				}

				this.isEdit = true;
				this.dbNode.Children.RemoveAt(index);
				this.dbListBox.Items.RemoveAt(index);
				this.dbType.db_unit.RemoveAt(index);
				LedScreen.RemoveActiveItem(this.screenInfo.DisplayKey);
				
				index--;
				if (index < 0 && this.dbListBox.Items.Count > 0)
				{
					index = 0;
				}

				this.isEdit = false;
				this.dbListBox.SelectedIndex = index;
				GobalData.MainForm.programSaved = false;

				if (index < 0)
				{
					this.baseInfoGroupBox.Enabled = false;
					this.deleteToolStripBtn.Enabled = false;
					this.toolStripBtnConnection.Enabled = false;
					LedScreen.SetObjName(this.screenInfo.DisplayKey, this.dbNode.Obj.name);
					this.isEdit = false;
					return;
				}

				this.baseInfoGroupBox.Enabled = true;
				this.deleteToolStripBtn.Enabled = true;
				this.toolStripBtnConnection.Enabled = true;
				LedScreen.SetFocusItem(this.screenInfo.DisplayKey, index);
				this.isEdit = false;
			}
			catch (Exception ex)
			{
				this.isEdit = false;
				logger.ErrorFormat("OnDeleteUnit >> ERROR>{0:s}", ex.Message);
			}
		}

		private void OnEditTable(object sender, EventArgs e)
		{
			try
			{
				if (this.dbListBox.SelectedIndex < 0)
				{
					return;
				}

				DatabaseUnitType dut = this.dbType.db_unit[this.dbListBox.SelectedIndex];
				DatabaseEditForm1 def1 = new DatabaseEditForm1();
				def1.Icon = GobalData.MainForm.Icon;
				def1.Text = GobalData.allcatalog.GetString("Edit") + " - " + this.dbNode.Obj.name;
				def1.DBUtils = this.obj;
				def1.AbstUtils = this.aUtils;  
				def1.sn = screenInfo;

				if (dut.column_count == 0
					|| dut.row_count == 0
					|| string.IsNullOrEmpty(dut.display_data))
				{
					this.firstEdit = true;
				}

				def1.Config(this.dbType, dut, this.dbArea, this.firstEdit, this.screenInfo.Obj.potocol_version);
				if (def1.ShowDialog() == DialogResult.OK)
				{
					this.dbArea = UtiltsHelper.OnCreateDBStruct(this.dbNode, dut);
					var ptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(DatabaseAreaData)));
					Marshal.StructureToPtr(this.dbArea, ptr, false);

					if (this.firstEdit)
					{
						LedScreen.AddDBItem(this.screenInfo.DisplayKey, this.pin.Obj.unique_identifier, this.dbNode.Obj.unique_identifier, dut.bg_file_image,
							UtiltsHelper.OnDisplayEffectNameGetEffectIndex(dut.display_effects_name, 0), dut.display_speed, dut.stay_time, def1.lineCount, def1.columnCount, def1.Data, ptr);
						this.firstEdit = false;
					}
					else
					{
						dut.row_count = def1.lineCount;
						dut.column_count = def1.columnCount;
						LedScreen.ChangeDBObj(this.screenInfo.DisplayKey, def1.lineCount, def1.columnCount, def1.Data, ptr);
						this.firstEdit = false;
					}

					this.dbNameTextBox.Text = dut.db_name;
					Marshal.FreeHGlobal(ptr);
					this.aUtils.OnClose();
					this.RefreshValue();
					LedScreen.MoveObj(this.screenInfo.DisplayKey, this.dbType.x, this.dbType.y, this.dbType.x + this.dbType.w, this.dbType.y + this.dbType.h);
				}
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("OnCreateTable >> ERROR>{0:s}", ex.Message);
				this.aUtils.OnClose();
			}
		}

		private void OnTestConnection(object sender, EventArgs e)
		{
			try
			{
				if (this.aUtils != null)
				{
					this.aUtils.OnClose();
				}

				DatabaseUnitType dut = null;
				if (this.dbListBox.Items.Count <= 0)
				{
					dut = new DatabaseUnitType();

					dut.user_name = this.userNameTextBox.Text;
					dut.db_name = this.dbNameTextBox.Text;
					dut.user_pwd = this.userPwdTextBox.Text;
					dut.database_type = this.dbTypeCmb.SelectedItem.ToString();
					dut.db_port = (int)this.numUpDownDBPort.Value;
					dut.db_ip = this.dbIPTextBox.Text;
					dut.row_to_column = "";
					if (!this.checkBoxUpdateTime.Checked)
					{
						dut.update_time = 0;
					}
					else
					{
						dut.update_time = (int)this.numericUpDownUpdateTime.Value;
					}
					dut.font_name = "宋体";
					dut.font_bold = 0;
					dut.font_italic = 0;
					dut.font_size = 12;
					dut.font_underline = 0;
					dut.lines_sizes = 1;
					dut.row_height = 23;
					dut.font_code = 1;
					dut.font_strikeout = 0;
					dut.font_noAntialias = 0;
					dut.bg_evenLines_color = "0xFF808080";
					dut.bg_oddLines_color = "0xFFC0C0C0";
					dut.text_oddLines_color = "0xFFFF0000";
					dut.text_evenLines_color = "0xFF00FF00";
					dut.align_horizontal = 0;
					dut.align_vertical = 1;
					dut.bg_image = "";
					dut.bg_file_image = "";
					dut.unique_identifier = GlobalHelper.OnCreateGuid();
					dut.clear_effects = 0;
					dut.clear_speed = 1;
					dut.display_effects_name = this.cmbDisplayEffects.SelectedItem.ToString();
					dut.display_effects = this.cmbDisplayEffects.SelectedIndex;
					dut.display_speed = (int)this.numUpDownDisplaySpeed.Value;
					dut.stay_time = (int)this.numUpDownStayTime.Value;
					dut.head_type = "freeze_first_row";
					dut.cmd_data = "";
					dut.cmd_fieldname = "";
					dut.paint_table = 1;
					dut.line_width = 1;
					dut.linear = 0;
					dut.line_color = "0xFFFFD700";
					dut.auto_lf = "true";
					dut.row_count = 1;
					dut.column_count = 1;
					dut.column_width = this.dbNode.Obj.w - 1;
					dut.row_height = this.dbNode.Obj.h - 1;
					dut.display_data = "";
					dut.order = this.dbNode.Obj.db_unit.Count + 1;

					DatabaseUnitNode dun = new DatabaseUnitNode(dut);
					this.dbNode.AddChildNode(dun);
					this.dbListBox.Items.Add(dun);
					this.dbListBox.SelectedIndex = this.dbListBox.Items.Count - 1;
					this.firstEdit = true;
				}
				else
				{
					if (this.dbListBox.SelectedIndex < 0)
					{
						return;
					}

					dut = this.dbType.db_unit[this.dbListBox.SelectedIndex];
					dut.user_name = this.userNameTextBox.Text;
					dut.db_name = this.dbNameTextBox.Text;
					dut.user_pwd = this.userPwdTextBox.Text;
					dut.database_type = this.dbTypeCmb.SelectedItem.ToString();
					dut.db_port = (int)this.numUpDownDBPort.Value;
					dut.db_ip = this.dbIPTextBox.Text;
					dut.update_time = this.checkBoxUpdateTime.Checked ? (int)this.numericUpDownUpdateTime.Value : 0;
					dut.display_effects_name = this.cmbDisplayEffects.SelectedItem.ToString();
					dut.display_effects = this.cmbDisplayEffects.SelectedIndex;
					dut.display_speed = (int)this.numUpDownDisplaySpeed.Value;
					dut.stay_time = (int)this.numUpDownStayTime.Value;
					if (string.IsNullOrEmpty(dut.row_to_column))
					{
						dut.row_to_column = "";
					}
				}

				if (dut.database_type.Equals("mysql"))
				{
					this.aUtils = new MySqlUtils();
				}
				else if (dut.database_type.Equals("sqlserver"))
				{
					this.aUtils = new SqlServerUtils();
				}
				else if (dut.database_type.Equals("Oracle"))
				{
					this.aUtils = new OracleUtils();
				}

				this.obj = new DBUtilsObj();
				this.obj.DBIP = dut.db_ip;
				this.obj.DBName = dut.db_name;
				this.obj.UserName = dut.user_name;
				this.obj.UserPwd = dut.user_pwd;
				this.obj.SQL = "";
				this.obj.Port = dut.db_port;
				if (!dut.database_type.Equals("mysql"))
				{
					this.obj.DBName = "";
				}

				this.aUtils.OnOpen(this.obj);
				this.OnEditTable(null, null);
			}
			catch (Exception ex)
			{
				this.dbTypeCmb.Enabled = true;
				logger.ErrorFormat("OnTestConnection >> ERROR>{0:s}", ex.Message);
				MessageBox.Show(ex.Message);
			}
		}

		private void OnBackgroundTransparentCheckedChange(object sender, EventArgs e)
		{
			if (this.updating)
			{
				return;
			}

			if (this.dbListBox.SelectedIndex < 0)
			{
				return;
			}

			DatabaseUnitType dut = this.dbType.db_unit[this.dbListBox.SelectedIndex];

			bool isChange = true;
			if (this.dbType.bg_transparency == 1
				&& this.checkBoxBackground.Checked)
			{
				isChange = false;
			}
			else if (this.dbType.bg_transparency == 0
				&& !this.checkBoxBackground.Checked)
			{
				isChange = false;
			}

			if (this.checkBoxBackground.Checked)
			{
				this.dbType.bg_transparency = 1;
				this.InitDisplayEffects(false);
			}
			else
			{
				this.dbType.bg_transparency = 0;
				this.InitDisplayEffects(true);
			}

			LedScreen.ChangeTxtTransparent(this.screenInfo.DisplayKey, this.dbType.bg_transparency);
			if (isChange)
			{
				dut.display_effects = this.cmbDisplayEffects.SelectedIndex;
				dut.display_effects_name = this.cmbDisplayEffects.SelectedItem.ToString();
				var tmpdw = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.cmbDisplayEffects.SelectedItem.ToString(), 0);
				LedScreen.ChangePicMode(this.screenInfo.DisplayKey, tmpdw);
			}

			GobalData.MainForm.programSaved = false;
		}

		private void OnDBIPChange(object sender, EventArgs e)
		{
			try
			{
				if (this.updating)
				{
					return;
				}

				if (string.IsNullOrEmpty(this.dbIPTextBox.Text))
				{
					return;
				}

				if (this.dbListBox.SelectedIndex < 0)
				{
					return;
				}

				DatabaseUnitType dut = this.dbType.db_unit[this.dbListBox.SelectedIndex];
				dut.db_ip = this.dbIPTextBox.Text;
				GobalData.MainForm.programSaved = false;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("OnDBIPChange >> ERROR>{0:s}", ex.Message);
			}
		}

		private void OnDBNameChange(object sender, EventArgs e)
		{
			try
			{
				if (this.updating)
				{
					return;
				}

				if (string.IsNullOrEmpty(this.dbNameTextBox.Text))
				{
					return;
				}

				if (this.dbListBox.SelectedIndex < 0)
				{
					return;
				}

				DatabaseUnitType dut = this.dbType.db_unit[this.dbListBox.SelectedIndex];
				dut.db_name = this.dbNameTextBox.Text;
				GobalData.MainForm.programSaved = false;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("OnDBNameChange >> ERROR>{0:s}", ex.Message);
			}
		}

		private void OnUserNameChange(object sender, EventArgs e)
		{
			if (this.updating)
			{
				return;
			}

			if (string.IsNullOrEmpty(this.userNameTextBox.Text))
			{
				return;
			}

			if (this.dbListBox.SelectedIndex < 0)
			{
				return;
			}

			DatabaseUnitType dut = this.dbType.db_unit[this.dbListBox.SelectedIndex];
			dut.user_name = this.userNameTextBox.Text;
			GobalData.MainForm.programSaved = false;
		}

		private void OnUserPwdChange(object sender, EventArgs e)
		{
			if (this.updating)
			{
				return;
			}

			if (string.IsNullOrEmpty(this.userPwdTextBox.Text))
			{
				return;
			}

			if (this.dbListBox.SelectedIndex < 0)
			{
				return;
			}

			DatabaseUnitType dut = this.dbType.db_unit[this.dbListBox.SelectedIndex];
			dut.user_pwd = this.userPwdTextBox.Text;
			GobalData.MainForm.programSaved = false;
		}

		private void OnPwdCheckedChange(object sender, EventArgs e)
		{
			if (this.seePwdCheckBox.Checked)
			{
				this.userPwdTextBox.PasswordChar = Convert.ToChar(0);
			}
			else
			{
				this.userPwdTextBox.PasswordChar = '*';
			}
		}

		private void OnNameTextChange(object sender, EventArgs e)
		{
			if (this.updating)
			{
				return;
			}

			if (string.IsNullOrEmpty(this.txtBoxName.Text))
			{
				return;
			}

			this.dbType.name = this.txtBoxName.Text;
			GobalData.MainForm.LeftView.treePanelView.programTreeView.SelectedNode.Text = this.dbType.name;
			LedScreen.SetObjName(this.screenInfo.DisplayKey, this.dbType.name);
			GobalData.MainForm.programSaved = false;
		}

		private void OnDBTypeSelectChange(object sender, EventArgs e)
		{
			if (this.updating)
			{
				return;
			}

			if (this.dbListBox.SelectedIndex < 0)
			{
				return;
			}

			DatabaseUnitType dut = this.dbType.db_unit[this.dbListBox.SelectedIndex];
			dut.database_type = (string)this.dbTypeCmb.SelectedItem; 
			if (dut.database_type.Equals("oracle"))
			{
				this.dbNameTextBox.Enabled = true;
			}
			else
			{
				this.dbNameTextBox.Enabled = false;
			}

			GobalData.MainForm.programSaved = false;
		}

		private void OnDBPortChange(object sender, EventArgs e)
		{
			if (this.updating)
			{
				return;
			}

			if (this.dbListBox.SelectedIndex < 0)
			{
				return;
			}

			DatabaseUnitType dut = this.dbType.db_unit[this.dbListBox.SelectedIndex];
			dut.db_port = (int)this.numUpDownDBPort.Value;
			GobalData.MainForm.programSaved = false;
		}

		private void OnUpdateTimeCheck(object sender, EventArgs e)
		{
			if (this.updating)
			{
				return;
			}

			if (this.dbListBox.SelectedIndex < 0)
			{
				return;
			}

			DatabaseUnitType dut = this.dbType.db_unit[this.dbListBox.SelectedIndex];
			if (this.checkBoxUpdateTime.Checked)
			{
				this.numericUpDownUpdateTime.Enabled = true;
				dut.update_time = (int)this.numericUpDownUpdateTime.Value;
			}
			else
			{
				this.numericUpDownUpdateTime.Enabled = false;
				dut.update_time = 0;
			}
			GobalData.MainForm.programSaved = false;
		}

		private void OnUpdateTimeChange(object sender, EventArgs e)
		{
			if (this.updating)
			{
				return;
			}

			if (this.dbListBox.SelectedIndex < 0)
			{
				return;
			}

			DatabaseUnitType dut = this.dbType.db_unit[this.dbListBox.SelectedIndex];
			dut.update_time = (int)this.numericUpDownUpdateTime.Value;
			GobalData.MainForm.programSaved = false;
		}

		private void InitSupportDBs()
		{
			this.dbTypeCmb.Items.Clear();
			foreach (string item in GobalData.SupportDBTypes)
			{
				this.dbTypeCmb.Items.Add(item);
			}
		}

		public void InitDisplayEffects(bool isAll)
		{
			try
			{
				this.updating = true;
				this.cmbDisplayEffects.Items.Clear();
				string tmp = "";
				int tmpI = 0;
				foreach (var pair in GobalData.DisplayEffects)
				{
					tmpI = pair.Key;
					if (isAll)
					{
						tmp = GobalData.allcatalog.GetString(pair.Value);
						this.cmbDisplayEffects.Items.Add(tmp);
					}
					else
					{
						if ((tmpI >= 2 && tmpI <= 6)
							|| (tmpI >= 44 && tmpI <= 47)
							|| (tmpI == 0))
						{
							tmp = GobalData.allcatalog.GetString(pair.Value);
							this.cmbDisplayEffects.Items.Add(tmp);
						}
					}
				}

				if (this.cmbDisplayEffects.Items.Count > 0)
				{
					this.cmbDisplayEffects.SelectedIndex = 0;
					var index = this.checkBoxBackground.Checked ? 6 : 7;
					this.numUpDownStayTime.Enabled = this.cmbDisplayEffects.SelectedIndex < 2 || this.cmbDisplayEffects.SelectedIndex >= index ? true : false;
				}

				this.updating = false;
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("InitDisplayEffects >> ERROR>{0:s}", ex.Message);
			}
		}
	}
}
