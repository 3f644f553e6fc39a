using System.Windows.Forms;

namespace LedshowYQ.PopView
{
    partial class PictureView1
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PictureView1));
            this.groupBoxAttri = new System.Windows.Forms.GroupBox();
            this.listPreviewPictureBox = new System.Windows.Forms.PictureBox();
            this.picPreviewPictureBox = new System.Windows.Forms.PictureBox();
            this.checkBoxBackground = new System.Windows.Forms.CheckBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripToolbar = new System.Windows.Forms.ToolStrip();
            this.toolStpBtnOpenFile = new System.Windows.Forms.ToolStripButton();
            this.rtxtToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStpBtnTxs = new System.Windows.Forms.ToolStripButton();
            this.toolStpBtnTable = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.toolStpBtnUp = new System.Windows.Forms.ToolStripButton();
            this.toolStpBtnDown = new System.Windows.Forms.ToolStripButton();
            this.toolStpBtnDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStpBtnSettings = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripSeparator();
            this.colorToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.picTabPage = new System.Windows.Forms.TabPage();
            this.pictruePanel = new System.Windows.Forms.Panel();
            this.listTabPage = new System.Windows.Forms.TabPage();
            this.picListBox = new System.Windows.Forms.ListBox();
            this.groupBoxDisplayEffects = new System.Windows.Forms.GroupBox();
            this.cmbDisplayEffects = new CCWin.SkinControl.SkinComboBox();
            this.numUpDownDisplaySpeed = new CCWin.SkinControl.SkinComboBox();
            this.numUpDownStayTime = new System.Windows.Forms.NumericUpDown();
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
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.borderStyleCmb = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.borderGroupBox = new System.Windows.Forms.GroupBox();
            this.borderSpeedCmb = new CCWin.SkinControl.SkinComboBox();
            this.borderEffectsCmb = new CCWin.SkinControl.SkinComboBox();
            this.styleSizeCmb = new CCWin.SkinControl.SkinComboBox();
            this.borderCheckBox = new System.Windows.Forms.CheckBox();
            this.shareProgramLabel = new System.Windows.Forms.Label();
            this.groupBoxAttri.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listPreviewPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPreviewPictureBox)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.toolStripToolbar.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.picTabPage.SuspendLayout();
            this.listTabPage.SuspendLayout();
            this.groupBoxDisplayEffects.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownStayTime)).BeginInit();
            this.groupBoxLocation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownW)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownX)).BeginInit();
            this.borderGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxAttri
            // 
            this.groupBoxAttri.Controls.Add(this.listPreviewPictureBox);
            this.groupBoxAttri.Controls.Add(this.picPreviewPictureBox);
            this.groupBoxAttri.Controls.Add(this.checkBoxBackground);
            this.groupBoxAttri.Controls.Add(this.toolStrip1);
            this.groupBoxAttri.Controls.Add(this.toolStripToolbar);
            this.groupBoxAttri.Controls.Add(this.tabControl);
            this.groupBoxAttri.Location = new System.Drawing.Point(125, -3);
            this.groupBoxAttri.Margin = new System.Windows.Forms.Padding(0);
            this.groupBoxAttri.Name = "groupBoxAttri";
            this.groupBoxAttri.Padding = new System.Windows.Forms.Padding(6, 0, 6, 6);
            this.groupBoxAttri.Size = new System.Drawing.Size(410, 168);
            this.groupBoxAttri.TabIndex = 10;
            this.groupBoxAttri.TabStop = false;
            // 
            // listPreviewPictureBox
            // 
            this.listPreviewPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("listPreviewPictureBox.Image")));
            this.listPreviewPictureBox.Location = new System.Drawing.Point(390, 17);
            this.listPreviewPictureBox.Name = "listPreviewPictureBox";
            this.listPreviewPictureBox.Size = new System.Drawing.Size(18, 14);
            this.listPreviewPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.listPreviewPictureBox.TabIndex = 31;
            this.listPreviewPictureBox.TabStop = false;
            this.listPreviewPictureBox.Click += new System.EventHandler(this.OnListPreviewCheckChange);
            // 
            // picPreviewPictureBox
            // 
            this.picPreviewPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("picPreviewPictureBox.Image")));
            this.picPreviewPictureBox.Location = new System.Drawing.Point(390, 17);
            this.picPreviewPictureBox.Name = "picPreviewPictureBox";
            this.picPreviewPictureBox.Size = new System.Drawing.Size(18, 14);
            this.picPreviewPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picPreviewPictureBox.TabIndex = 30;
            this.picPreviewPictureBox.TabStop = false;
            this.picPreviewPictureBox.Click += new System.EventHandler(this.OnListOrPicListCheckChange);
            // 
            // checkBoxBackground
            // 
            this.checkBoxBackground.Location = new System.Drawing.Point(174, 12);
            this.checkBoxBackground.Name = "checkBoxBackground";
            this.checkBoxBackground.Size = new System.Drawing.Size(162, 23);
            this.checkBoxBackground.TabIndex = 5;
            this.checkBoxBackground.Text = "Transparent background";
            this.checkBoxBackground.UseVisualStyleBackColor = true;
            this.checkBoxBackground.CheckedChanged += new System.EventHandler(this.OnBackgroundTransparentCheckedChange);
            // 
            // toolStrip1
            // 
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripButton2});
            this.toolStrip1.Location = new System.Drawing.Point(345, 12);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip1.Size = new System.Drawing.Size(48, 24);
            this.toolStrip1.TabIndex = 25;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(23, 21);
            this.toolStripButton1.Text = "Mongolian typography";
            this.toolStripButton1.Click += new System.EventHandler(this.OnCreateRText3);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton2.Image")));
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(23, 21);
            this.toolStripButton2.Text = "Arab, Hebrew typography";
            this.toolStripButton2.Click += new System.EventHandler(this.OnCreateRText1);
            // 
            // toolStripToolbar
            // 
            this.toolStripToolbar.AutoSize = false;
            this.toolStripToolbar.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripToolbar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripToolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStpBtnOpenFile,
            this.rtxtToolStripButton,
            this.toolStpBtnTxs,
            this.toolStpBtnTable,
            this.toolStripSeparator,
            this.toolStpBtnUp,
            this.toolStpBtnDown,
            this.toolStpBtnDelete,
            this.toolStpBtnSettings,
            this.toolStripButton3,
            this.colorToolStripButton});
            this.toolStripToolbar.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.toolStripToolbar.Location = new System.Drawing.Point(4, 14);
            this.toolStripToolbar.Name = "toolStripToolbar";
            this.toolStripToolbar.Padding = new System.Windows.Forms.Padding(0);
            this.toolStripToolbar.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStripToolbar.Size = new System.Drawing.Size(400, 24);
            this.toolStripToolbar.TabIndex = 8;
            this.toolStripToolbar.Text = "toolStrip1";
            // 
            // toolStpBtnOpenFile
            // 
            this.toolStpBtnOpenFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStpBtnOpenFile.Image = ((System.Drawing.Image)(resources.GetObject("toolStpBtnOpenFile.Image")));
            this.toolStpBtnOpenFile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStpBtnOpenFile.Name = "toolStpBtnOpenFile";
            this.toolStpBtnOpenFile.Size = new System.Drawing.Size(23, 20);
            this.toolStpBtnOpenFile.Text = "Open";
            this.toolStpBtnOpenFile.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStpBtnOpenFile.Click += new System.EventHandler(this.OnOpenFile);
            // 
            // rtxtToolStripButton
            // 
            this.rtxtToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.rtxtToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("rtxtToolStripButton.Image")));
            this.rtxtToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.rtxtToolStripButton.Name = "rtxtToolStripButton";
            this.rtxtToolStripButton.Size = new System.Drawing.Size(23, 20);
            this.rtxtToolStripButton.Text = "Text";
            this.rtxtToolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.rtxtToolStripButton.Click += new System.EventHandler(this.OnCreateRText);
            // 
            // toolStpBtnTxs
            // 
            this.toolStpBtnTxs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStpBtnTxs.Image = ((System.Drawing.Image)(resources.GetObject("toolStpBtnTxs.Image")));
            this.toolStpBtnTxs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStpBtnTxs.Name = "toolStpBtnTxs";
            this.toolStpBtnTxs.Size = new System.Drawing.Size(23, 20);
            this.toolStpBtnTxs.Text = "Text";
            this.toolStpBtnTxs.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStpBtnTxs.Visible = false;
            this.toolStpBtnTxs.Click += new System.EventHandler(this.OnCreateText);
            // 
            // toolStpBtnTable
            // 
            this.toolStpBtnTable.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStpBtnTable.Image = ((System.Drawing.Image)(resources.GetObject("toolStpBtnTable.Image")));
            this.toolStpBtnTable.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStpBtnTable.Name = "toolStpBtnTable";
            this.toolStpBtnTable.Size = new System.Drawing.Size(23, 20);
            this.toolStpBtnTable.Text = "Grid";
            this.toolStpBtnTable.Click += new System.EventHandler(this.OnCreateTable);
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            this.toolStripSeparator.Size = new System.Drawing.Size(6, 23);
            // 
            // toolStpBtnUp
            // 
            this.toolStpBtnUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStpBtnUp.Image = ((System.Drawing.Image)(resources.GetObject("toolStpBtnUp.Image")));
            this.toolStpBtnUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStpBtnUp.Name = "toolStpBtnUp";
            this.toolStpBtnUp.Size = new System.Drawing.Size(23, 20);
            this.toolStpBtnUp.Text = "Move up";
            this.toolStpBtnUp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStpBtnUp.Visible = false;
            this.toolStpBtnUp.Click += new System.EventHandler(this.OnBtnUpClick);
            // 
            // toolStpBtnDown
            // 
            this.toolStpBtnDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStpBtnDown.Image = ((System.Drawing.Image)(resources.GetObject("toolStpBtnDown.Image")));
            this.toolStpBtnDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStpBtnDown.Name = "toolStpBtnDown";
            this.toolStpBtnDown.Size = new System.Drawing.Size(23, 20);
            this.toolStpBtnDown.Text = "Move down";
            this.toolStpBtnDown.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStpBtnDown.Visible = false;
            this.toolStpBtnDown.Click += new System.EventHandler(this.OnBtnDown);
            // 
            // toolStpBtnDelete
            // 
            this.toolStpBtnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStpBtnDelete.Image = ((System.Drawing.Image)(resources.GetObject("toolStpBtnDelete.Image")));
            this.toolStpBtnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStpBtnDelete.Name = "toolStpBtnDelete";
            this.toolStpBtnDelete.Size = new System.Drawing.Size(23, 20);
            this.toolStpBtnDelete.Text = "Delete";
            this.toolStpBtnDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStpBtnDelete.Click += new System.EventHandler(this.OnDeleteClick);
            // 
            // toolStpBtnSettings
            // 
            this.toolStpBtnSettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStpBtnSettings.Image = ((System.Drawing.Image)(resources.GetObject("toolStpBtnSettings.Image")));
            this.toolStpBtnSettings.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStpBtnSettings.Name = "toolStpBtnSettings";
            this.toolStpBtnSettings.Size = new System.Drawing.Size(23, 20);
            this.toolStpBtnSettings.Text = "Settings";
            this.toolStpBtnSettings.Click += new System.EventHandler(this.OnSetting);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new System.Drawing.Size(6, 23);
            // 
            // colorToolStripButton
            // 
            this.colorToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.colorToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("colorToolStripButton.Image")));
            this.colorToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.colorToolStripButton.Name = "colorToolStripButton";
            this.colorToolStripButton.Size = new System.Drawing.Size(23, 20);
            this.colorToolStripButton.Text = "Color inversion";
            this.colorToolStripButton.Click += new System.EventHandler(this.OnSetColor);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.picTabPage);
            this.tabControl.Controls.Add(this.listTabPage);
            this.tabControl.Location = new System.Drawing.Point(0, 12);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(410, 156);
            this.tabControl.TabIndex = 29;
            // 
            // picTabPage
            // 
            this.picTabPage.Controls.Add(this.pictruePanel);
            this.picTabPage.Location = new System.Drawing.Point(4, 28);
            this.picTabPage.Name = "picTabPage";
            this.picTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.picTabPage.Size = new System.Drawing.Size(402, 124);
            this.picTabPage.TabIndex = 0;
            this.picTabPage.UseVisualStyleBackColor = true;
            // 
            // pictruePanel
            // 
            this.pictruePanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictruePanel.AutoScroll = true;
            this.pictruePanel.Location = new System.Drawing.Point(3, 0);
            this.pictruePanel.Name = "pictruePanel";
            this.pictruePanel.Size = new System.Drawing.Size(399, 121);
            this.pictruePanel.TabIndex = 27;
            // 
            // listTabPage
            // 
            this.listTabPage.Controls.Add(this.picListBox);
            this.listTabPage.Location = new System.Drawing.Point(4, 28);
            this.listTabPage.Name = "listTabPage";
            this.listTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.listTabPage.Size = new System.Drawing.Size(402, 124);
            this.listTabPage.TabIndex = 1;
            this.listTabPage.UseVisualStyleBackColor = true;
            // 
            // picListBox
            // 
            this.picListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picListBox.FormattingEnabled = true;
            this.picListBox.ItemHeight = 19;
            this.picListBox.Location = new System.Drawing.Point(3, 3);
            this.picListBox.Name = "picListBox";
            this.picListBox.Size = new System.Drawing.Size(396, 118);
            this.picListBox.TabIndex = 0;
            this.picListBox.SelectedIndexChanged += new System.EventHandler(this.OnListBoxClick);
            this.picListBox.DoubleClick += new System.EventHandler(this.OnListBoxDoubleClick);
            // 
            // groupBoxDisplayEffects
            // 
            this.groupBoxDisplayEffects.Controls.Add(this.cmbDisplayEffects);
            this.groupBoxDisplayEffects.Controls.Add(this.numUpDownDisplaySpeed);
            this.groupBoxDisplayEffects.Controls.Add(this.numUpDownStayTime);
            this.groupBoxDisplayEffects.Controls.Add(this.labelStayTime);
            this.groupBoxDisplayEffects.Controls.Add(this.labelDisplaySpeed);
            this.groupBoxDisplayEffects.Controls.Add(this.labelDisplayEffects);
            this.groupBoxDisplayEffects.Location = new System.Drawing.Point(538, -3);
            this.groupBoxDisplayEffects.Margin = new System.Windows.Forms.Padding(0);
            this.groupBoxDisplayEffects.Name = "groupBoxDisplayEffects";
            this.groupBoxDisplayEffects.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.groupBoxDisplayEffects.Size = new System.Drawing.Size(133, 168);
            this.groupBoxDisplayEffects.TabIndex = 11;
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
            this.cmbDisplayEffects.Size = new System.Drawing.Size(124, 26);
            this.cmbDisplayEffects.TabIndex = 74;
            this.cmbDisplayEffects.WaterText = "";
            this.cmbDisplayEffects.SelectedIndexChanged += new System.EventHandler(this.OnEffectsSelectedChange);
            // 
            // numUpDownDisplaySpeed
            // 
            this.numUpDownDisplaySpeed.BaseColor = System.Drawing.SystemColors.Control;
            this.numUpDownDisplaySpeed.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.numUpDownDisplaySpeed.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.numUpDownDisplaySpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.numUpDownDisplaySpeed.FormattingEnabled = true;
            this.numUpDownDisplaySpeed.Location = new System.Drawing.Point(6, 88);
            this.numUpDownDisplaySpeed.Name = "numUpDownDisplaySpeed";
            this.numUpDownDisplaySpeed.Size = new System.Drawing.Size(124, 26);
            this.numUpDownDisplaySpeed.TabIndex = 73;
            this.numUpDownDisplaySpeed.WaterText = "";
            this.numUpDownDisplaySpeed.SelectedIndexChanged += new System.EventHandler(this.OnSpeedChanged);
            // 
            // numUpDownStayTime
            // 
            this.numUpDownStayTime.Location = new System.Drawing.Point(6, 140);
            this.numUpDownStayTime.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numUpDownStayTime.Name = "numUpDownStayTime";
            this.numUpDownStayTime.Size = new System.Drawing.Size(124, 25);
            this.numUpDownStayTime.TabIndex = 2;
            this.numUpDownStayTime.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numUpDownStayTime.ValueChanged += new System.EventHandler(this.OnStayTimeChange);
            // 
            // labelStayTime
            // 
            this.labelStayTime.AutoSize = true;
            this.labelStayTime.Location = new System.Drawing.Point(3, 122);
            this.labelStayTime.Name = "labelStayTime";
            this.labelStayTime.Size = new System.Drawing.Size(87, 20);
            this.labelStayTime.TabIndex = 0;
            this.labelStayTime.Text = "Stay time(s)";
            // 
            // labelDisplaySpeed
            // 
            this.labelDisplaySpeed.AutoSize = true;
            this.labelDisplaySpeed.Location = new System.Drawing.Point(3, 71);
            this.labelDisplaySpeed.Name = "labelDisplaySpeed";
            this.labelDisplaySpeed.Size = new System.Drawing.Size(102, 20);
            this.labelDisplaySpeed.TabIndex = 0;
            this.labelDisplaySpeed.Text = "Display speed";
            // 
            // labelDisplayEffects
            // 
            this.labelDisplayEffects.AutoSize = true;
            this.labelDisplayEffects.Location = new System.Drawing.Point(3, 20);
            this.labelDisplayEffects.Name = "labelDisplayEffects";
            this.labelDisplayEffects.Size = new System.Drawing.Size(106, 20);
            this.labelDisplayEffects.TabIndex = 0;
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
            this.numUpDownH.TabIndex = 2;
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
            this.numUpDownY.TabIndex = 2;
            this.numUpDownY.ValueChanged += new System.EventHandler(this.OnLocationSizeChanged);
            // 
            // numUpDownW
            // 
            this.numUpDownW.Location = new System.Drawing.Point(3, 140);
            this.numUpDownW.Name = "numUpDownW";
            this.numUpDownW.Size = new System.Drawing.Size(56, 25);
            this.numUpDownW.TabIndex = 2;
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
            this.numUpDownX.TabIndex = 2;
            this.numUpDownX.ValueChanged += new System.EventHandler(this.OnLocationSizeChanged);
            // 
            // labelH
            // 
            this.labelH.AutoSize = true;
            this.labelH.Location = new System.Drawing.Point(61, 122);
            this.labelH.Name = "labelH";
            this.labelH.Size = new System.Drawing.Size(55, 20);
            this.labelH.TabIndex = 0;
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
            this.labelW.TabIndex = 0;
            this.labelW.Text = "Width";
            // 
            // labelY
            // 
            this.labelY.AutoSize = true;
            this.labelY.Location = new System.Drawing.Point(61, 71);
            this.labelY.Name = "labelY";
            this.labelY.Size = new System.Drawing.Size(17, 20);
            this.labelY.TabIndex = 0;
            this.labelY.Text = "Y";
            // 
            // labelX
            // 
            this.labelX.AutoSize = true;
            this.labelX.Location = new System.Drawing.Point(3, 71);
            this.labelX.Name = "labelX";
            this.labelX.Size = new System.Drawing.Size(18, 20);
            this.labelX.TabIndex = 0;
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
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList.ImageSize = new System.Drawing.Size(64, 8);
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 122);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(98, 20);
            this.label3.TabIndex = 24;
            this.label3.Text = "Border speed";
            // 
            // borderStyleCmb
            // 
            this.borderStyleCmb.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.borderStyleCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.borderStyleCmb.FormattingEnabled = true;
            this.borderStyleCmb.Location = new System.Drawing.Point(6, 37);
            this.borderStyleCmb.Name = "borderStyleCmb";
            this.borderStyleCmb.Size = new System.Drawing.Size(99, 26);
            this.borderStyleCmb.TabIndex = 16;
            this.borderStyleCmb.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.OnBorderStyleDrawItem);
            this.borderStyleCmb.SelectedIndexChanged += new System.EventHandler(this.OnBroderStyleChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 71);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(102, 20);
            this.label2.TabIndex = 18;
            this.label2.Text = "Border effects";
            // 
            // borderGroupBox
            // 
            this.borderGroupBox.Controls.Add(this.borderSpeedCmb);
            this.borderGroupBox.Controls.Add(this.borderEffectsCmb);
            this.borderGroupBox.Controls.Add(this.styleSizeCmb);
            this.borderGroupBox.Controls.Add(this.borderStyleCmb);
            this.borderGroupBox.Controls.Add(this.borderCheckBox);
            this.borderGroupBox.Controls.Add(this.label3);
            this.borderGroupBox.Controls.Add(this.label2);
            this.borderGroupBox.Location = new System.Drawing.Point(673, -3);
            this.borderGroupBox.Name = "borderGroupBox";
            this.borderGroupBox.Size = new System.Drawing.Size(151, 168);
            this.borderGroupBox.TabIndex = 25;
            this.borderGroupBox.TabStop = false;
            // 
            // borderSpeedCmb
            // 
            this.borderSpeedCmb.BaseColor = System.Drawing.SystemColors.Control;
            this.borderSpeedCmb.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.borderSpeedCmb.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.borderSpeedCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.borderSpeedCmb.FormattingEnabled = true;
            this.borderSpeedCmb.Location = new System.Drawing.Point(6, 139);
            this.borderSpeedCmb.Name = "borderSpeedCmb";
            this.borderSpeedCmb.Size = new System.Drawing.Size(139, 26);
            this.borderSpeedCmb.TabIndex = 73;
            this.borderSpeedCmb.WaterText = "";
            this.borderSpeedCmb.SelectedIndexChanged += new System.EventHandler(this.OnBroderSpeedChanged);
            // 
            // borderEffectsCmb
            // 
            this.borderEffectsCmb.BaseColor = System.Drawing.SystemColors.Control;
            this.borderEffectsCmb.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.borderEffectsCmb.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.borderEffectsCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.borderEffectsCmb.FormattingEnabled = true;
            this.borderEffectsCmb.Location = new System.Drawing.Point(6, 88);
            this.borderEffectsCmb.Name = "borderEffectsCmb";
            this.borderEffectsCmb.Size = new System.Drawing.Size(139, 26);
            this.borderEffectsCmb.TabIndex = 72;
            this.borderEffectsCmb.WaterText = "";
            this.borderEffectsCmb.SelectedIndexChanged += new System.EventHandler(this.OnBroderEffectsChanged);
            // 
            // styleSizeCmb
            // 
            this.styleSizeCmb.BaseColor = System.Drawing.SystemColors.Control;
            this.styleSizeCmb.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.styleSizeCmb.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.styleSizeCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.styleSizeCmb.FormattingEnabled = true;
            this.styleSizeCmb.Location = new System.Drawing.Point(109, 37);
            this.styleSizeCmb.Name = "styleSizeCmb";
            this.styleSizeCmb.Size = new System.Drawing.Size(36, 26);
            this.styleSizeCmb.TabIndex = 71;
            this.styleSizeCmb.WaterText = "";
            this.styleSizeCmb.SelectedIndexChanged += new System.EventHandler(this.OnBroderStyleSizeChanged);
            // 
            // borderCheckBox
            // 
            this.borderCheckBox.AutoSize = true;
            this.borderCheckBox.Location = new System.Drawing.Point(6, 20);
            this.borderCheckBox.Name = "borderCheckBox";
            this.borderCheckBox.Size = new System.Drawing.Size(134, 24);
            this.borderCheckBox.TabIndex = 0;
            this.borderCheckBox.Text = "Colorful border";
            this.borderCheckBox.UseVisualStyleBackColor = true;
            this.borderCheckBox.CheckedChanged += new System.EventHandler(this.OnBorderChecked);
            // 
            // shareProgramLabel
            // 
            this.shareProgramLabel.AutoSize = true;
            this.shareProgramLabel.Location = new System.Drawing.Point(0, -3);
            this.shareProgramLabel.Name = "shareProgramLabel";
            this.shareProgramLabel.Size = new System.Drawing.Size(0, 20);
            this.shareProgramLabel.TabIndex = 3;
            this.shareProgramLabel.Visible = false;
            // 
            // PictureView1
            // 
            this.Controls.Add(this.shareProgramLabel);
            this.Controls.Add(this.borderGroupBox);
            this.Controls.Add(this.groupBoxLocation);
            this.Controls.Add(this.groupBoxDisplayEffects);
            this.Controls.Add(this.groupBoxAttri);
            this.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.Font = new System.Drawing.Font("微软雅黑", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "PictureView1";
            this.Size = new System.Drawing.Size(838, 165);
            this.groupBoxAttri.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listPreviewPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPreviewPictureBox)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.toolStripToolbar.ResumeLayout(false);
            this.toolStripToolbar.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.picTabPage.ResumeLayout(false);
            this.listTabPage.ResumeLayout(false);
            this.groupBoxDisplayEffects.ResumeLayout(false);
            this.groupBoxDisplayEffects.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownStayTime)).EndInit();
            this.groupBoxLocation.ResumeLayout(false);
            this.groupBoxLocation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownW)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownX)).EndInit();
            this.borderGroupBox.ResumeLayout(false);
            this.borderGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
