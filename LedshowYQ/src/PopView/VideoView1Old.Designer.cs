namespace LedshowYQ.PopView
{
    partial class VideoView1Old
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VideoView1Old));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.groupBox_video_attr = new System.Windows.Forms.GroupBox();
            this.listPreviewPictureBox = new System.Windows.Forms.PictureBox();
            this.picPreviewPictureBox = new System.Windows.Forms.PictureBox();
            this.screenBlackLinkLabel = new System.Windows.Forms.LinkLabel();
            this.toolStrip_video = new System.Windows.Forms.ToolStrip();
            this.toolStpBtnOpen = new System.Windows.Forms.ToolStripButton();
            this.webcastToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator27 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStpBtnUp = new System.Windows.Forms.ToolStripButton();
            this.toolStpBtnDown = new System.Windows.Forms.ToolStripButton();
            this.toolStpBtnDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStpBtnSettings = new System.Windows.Forms.ToolStripButton();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.videoPanel = new System.Windows.Forms.Panel();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.videoTable = new System.Windows.Forms.DataGridView();
            this.csguid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox_Video_DisplayEffects = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.displayFirstRadioButton = new System.Windows.Forms.RadioButton();
            this.commFirstRadioButton = new System.Windows.Forms.RadioButton();
            this.skinPictureBox1 = new CCWin.SkinControl.SkinPictureBox();
            this.volumeLabel = new System.Windows.Forms.Label();
            this.volumeTrackBar = new CCWin.SkinControl.SkinTrackBar();
            this.interceptionCheckBox = new System.Windows.Forms.CheckBox();
            this.transcodingCheckBox = new System.Windows.Forms.CheckBox();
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
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.progressDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.csguidDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fileNameDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.borderStyleCmb = new System.Windows.Forms.ComboBox();
            this.borderGroupBox = new System.Windows.Forms.GroupBox();
            this.borderSpeedCmb = new CCWin.SkinControl.SkinComboBox();
            this.borderEffectsCmb = new CCWin.SkinControl.SkinComboBox();
            this.styleSizeCmb = new CCWin.SkinControl.SkinComboBox();
            this.borderCheckBox = new System.Windows.Forms.CheckBox();
            this.shareProgramLabel = new System.Windows.Forms.Label();
            this.dataGridViewProgressColumn1 = new DataGridViewProgress.DataGridViewProgressColumn();
            this.dataGridViewProgressColumn2 = new System.Windows.Forms.DataGridViewProgressColumn();
            this.dataGridViewProgressColumn3 = new System.Windows.Forms.DataGridViewProgressColumn();
            this.groupBox_video_attr.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listPreviewPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPreviewPictureBox)).BeginInit();
            this.toolStrip_video.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.videoTable)).BeginInit();
            this.groupBox_Video_DisplayEffects.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.skinPictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.volumeTrackBar)).BeginInit();
            this.groupBoxLocation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownW)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownX)).BeginInit();
            this.borderGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox_video_attr
            // 
            this.groupBox_video_attr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox_video_attr.Controls.Add(this.listPreviewPictureBox);
            this.groupBox_video_attr.Controls.Add(this.picPreviewPictureBox);
            this.groupBox_video_attr.Controls.Add(this.screenBlackLinkLabel);
            this.groupBox_video_attr.Controls.Add(this.toolStrip_video);
            this.groupBox_video_attr.Controls.Add(this.tabControl);
            this.groupBox_video_attr.Font = new System.Drawing.Font("微软雅黑", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.groupBox_video_attr.Location = new System.Drawing.Point(125, -3);
            this.groupBox_video_attr.Margin = new System.Windows.Forms.Padding(0);
            this.groupBox_video_attr.Name = "groupBox_video_attr";
            this.groupBox_video_attr.Padding = new System.Windows.Forms.Padding(5, 0, 5, 7);
            this.groupBox_video_attr.Size = new System.Drawing.Size(410, 168);
            this.groupBox_video_attr.TabIndex = 10;
            this.groupBox_video_attr.TabStop = false;
            // 
            // listPreviewPictureBox
            // 
            this.listPreviewPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("listPreviewPictureBox.Image")));
            this.listPreviewPictureBox.Location = new System.Drawing.Point(276, 14);
            this.listPreviewPictureBox.Name = "listPreviewPictureBox";
            this.listPreviewPictureBox.Size = new System.Drawing.Size(18, 14);
            this.listPreviewPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.listPreviewPictureBox.TabIndex = 32;
            this.listPreviewPictureBox.TabStop = false;
            this.listPreviewPictureBox.Click += new System.EventHandler(this.OnListPreviewCheckChange);
            // 
            // picPreviewPictureBox
            // 
            this.picPreviewPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("picPreviewPictureBox.Image")));
            this.picPreviewPictureBox.Location = new System.Drawing.Point(276, 14);
            this.picPreviewPictureBox.Name = "picPreviewPictureBox";
            this.picPreviewPictureBox.Size = new System.Drawing.Size(18, 14);
            this.picPreviewPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picPreviewPictureBox.TabIndex = 11;
            this.picPreviewPictureBox.TabStop = false;
            this.picPreviewPictureBox.Click += new System.EventHandler(this.OnListOrPicListCheckChange);
            // 
            // screenBlackLinkLabel
            // 
            this.screenBlackLinkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.screenBlackLinkLabel.Location = new System.Drawing.Point(297, 14);
            this.screenBlackLinkLabel.Name = "screenBlackLinkLabel";
            this.screenBlackLinkLabel.Size = new System.Drawing.Size(98, 20);
            this.screenBlackLinkLabel.TabIndex = 9;
            this.screenBlackLinkLabel.TabStop = true;
            this.screenBlackLinkLabel.Text = "What if there\'s a black screen?";
            this.screenBlackLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnScreenBlackLink);
            // 
            // toolStrip_video
            // 
            this.toolStrip_video.AutoSize = false;
            this.toolStrip_video.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip_video.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip_video.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip_video.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStpBtnOpen,
            this.webcastToolStripButton,
            this.toolStripSeparator27,
            this.toolStpBtnUp,
            this.toolStpBtnDown,
            this.toolStpBtnDelete,
            this.toolStpBtnSettings});
            this.toolStrip_video.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.toolStrip_video.Location = new System.Drawing.Point(4, 12);
            this.toolStrip_video.Name = "toolStrip_video";
            this.toolStrip_video.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip_video.Size = new System.Drawing.Size(184, 23);
            this.toolStrip_video.TabIndex = 7;
            this.toolStrip_video.Text = "toolStrip1";
            // 
            // toolStpBtnOpen
            // 
            this.toolStpBtnOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStpBtnOpen.Image = ((System.Drawing.Image)(resources.GetObject("toolStpBtnOpen.Image")));
            this.toolStpBtnOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStpBtnOpen.Name = "toolStpBtnOpen";
            this.toolStpBtnOpen.Size = new System.Drawing.Size(24, 24);
            this.toolStpBtnOpen.Text = "Open";
            this.toolStpBtnOpen.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStpBtnOpen.Click += new System.EventHandler(this.OnOpenClick);
            // 
            // webcastToolStripButton
            // 
            this.webcastToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.webcastToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("webcastToolStripButton.Image")));
            this.webcastToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.webcastToolStripButton.Name = "webcastToolStripButton";
            this.webcastToolStripButton.Size = new System.Drawing.Size(24, 24);
            this.webcastToolStripButton.Text = "Webcast";
            this.webcastToolStripButton.Click += new System.EventHandler(this.OnAddWebcast);
            // 
            // toolStripSeparator27
            // 
            this.toolStripSeparator27.Name = "toolStripSeparator27";
            this.toolStripSeparator27.Size = new System.Drawing.Size(6, 23);
            // 
            // toolStpBtnUp
            // 
            this.toolStpBtnUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStpBtnUp.Image = ((System.Drawing.Image)(resources.GetObject("toolStpBtnUp.Image")));
            this.toolStpBtnUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStpBtnUp.Name = "toolStpBtnUp";
            this.toolStpBtnUp.Size = new System.Drawing.Size(24, 24);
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
            this.toolStpBtnDown.Size = new System.Drawing.Size(24, 24);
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
            this.toolStpBtnDelete.Size = new System.Drawing.Size(24, 24);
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
            this.toolStpBtnSettings.Size = new System.Drawing.Size(24, 24);
            this.toolStpBtnSettings.Text = "Settings";
            this.toolStpBtnSettings.Visible = false;
            this.toolStpBtnSettings.Click += new System.EventHandler(this.OnSetting);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPage1);
            this.tabControl.Controls.Add(this.tabPage2);
            this.tabControl.Location = new System.Drawing.Point(4, 12);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(406, 156);
            this.tabControl.TabIndex = 11;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.videoPanel);
            this.tabPage1.Location = new System.Drawing.Point(4, 28);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(398, 124);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // videoPanel
            // 
            this.videoPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.videoPanel.AutoScroll = true;
            this.videoPanel.Location = new System.Drawing.Point(0, 0);
            this.videoPanel.Name = "videoPanel";
            this.videoPanel.Size = new System.Drawing.Size(398, 121);
            this.videoPanel.TabIndex = 10;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.videoTable);
            this.tabPage2.Location = new System.Drawing.Point(4, 28);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(398, 124);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // videoTable
            // 
            this.videoTable.AllowUserToAddRows = false;
            this.videoTable.AllowUserToResizeRows = false;
            this.videoTable.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.videoTable.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.videoTable.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.videoTable.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.videoTable.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.videoTable.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.videoTable.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.videoTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.videoTable.ColumnHeadersVisible = false;
            this.videoTable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.csguid,
            this.FileName});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.videoTable.DefaultCellStyle = dataGridViewCellStyle2;
            this.videoTable.GridColor = System.Drawing.SystemColors.Control;
            this.videoTable.Location = new System.Drawing.Point(-4, -2);
            this.videoTable.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.videoTable.MultiSelect = false;
            this.videoTable.Name = "videoTable";
            this.videoTable.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.ControlDark;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.videoTable.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.videoTable.RowHeadersVisible = false;
            this.videoTable.RowHeadersWidth = 200;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.Blue;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Blue;
            this.videoTable.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.videoTable.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.Color.White;
            this.videoTable.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            this.videoTable.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.Blue;
            this.videoTable.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            this.videoTable.RowTemplate.Height = 23;
            this.videoTable.RowTemplate.ReadOnly = true;
            this.videoTable.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.videoTable.Size = new System.Drawing.Size(402, 119);
            this.videoTable.TabIndex = 9;
            this.videoTable.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnTableCellClick);
            // 
            // csguid
            // 
            this.csguid.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.csguid.DataPropertyName = "csguid";
            this.csguid.HeaderText = "csguid";
            this.csguid.Name = "csguid";
            this.csguid.ReadOnly = true;
            this.csguid.Visible = false;
            this.csguid.Width = 5;
            // 
            // FileName
            // 
            this.FileName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.FileName.DataPropertyName = "FileName";
            this.FileName.HeaderText = "FileName";
            this.FileName.MinimumWidth = 400;
            this.FileName.Name = "FileName";
            this.FileName.ReadOnly = true;
            this.FileName.Width = 400;
            // 
            // groupBox_Video_DisplayEffects
            // 
            this.groupBox_Video_DisplayEffects.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox_Video_DisplayEffects.Controls.Add(this.button1);
            this.groupBox_Video_DisplayEffects.Controls.Add(this.displayFirstRadioButton);
            this.groupBox_Video_DisplayEffects.Controls.Add(this.commFirstRadioButton);
            this.groupBox_Video_DisplayEffects.Controls.Add(this.skinPictureBox1);
            this.groupBox_Video_DisplayEffects.Controls.Add(this.volumeLabel);
            this.groupBox_Video_DisplayEffects.Controls.Add(this.volumeTrackBar);
            this.groupBox_Video_DisplayEffects.Controls.Add(this.interceptionCheckBox);
            this.groupBox_Video_DisplayEffects.Controls.Add(this.transcodingCheckBox);
            this.groupBox_Video_DisplayEffects.Font = new System.Drawing.Font("微软雅黑", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.groupBox_Video_DisplayEffects.Location = new System.Drawing.Point(538, -3);
            this.groupBox_Video_DisplayEffects.Margin = new System.Windows.Forms.Padding(0);
            this.groupBox_Video_DisplayEffects.Name = "groupBox_Video_DisplayEffects";
            this.groupBox_Video_DisplayEffects.Padding = new System.Windows.Forms.Padding(0);
            this.groupBox_Video_DisplayEffects.Size = new System.Drawing.Size(133, 168);
            this.groupBox_Video_DisplayEffects.TabIndex = 11;
            this.groupBox_Video_DisplayEffects.TabStop = false;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(82, 90);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(47, 23);
            this.button1.TabIndex = 19;
            this.button1.Text = "stop";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // displayFirstRadioButton
            // 
            this.displayFirstRadioButton.AutoSize = true;
            this.displayFirstRadioButton.Location = new System.Drawing.Point(7, 141);
            this.displayFirstRadioButton.Name = "displayFirstRadioButton";
            this.displayFirstRadioButton.Size = new System.Drawing.Size(124, 24);
            this.displayFirstRadioButton.TabIndex = 18;
            this.displayFirstRadioButton.TabStop = true;
            this.displayFirstRadioButton.Text = "Image priority";
            this.displayFirstRadioButton.UseVisualStyleBackColor = true;
            this.displayFirstRadioButton.CheckedChanged += new System.EventHandler(this.OnPriorityCheckChange);
            // 
            // commFirstRadioButton
            // 
            this.commFirstRadioButton.AutoSize = true;
            this.commFirstRadioButton.Checked = true;
            this.commFirstRadioButton.Location = new System.Drawing.Point(8, 115);
            this.commFirstRadioButton.Name = "commFirstRadioButton";
            this.commFirstRadioButton.Size = new System.Drawing.Size(190, 24);
            this.commFirstRadioButton.TabIndex = 17;
            this.commFirstRadioButton.TabStop = true;
            this.commFirstRadioButton.Text = "Communication priority";
            this.commFirstRadioButton.UseVisualStyleBackColor = true;
            this.commFirstRadioButton.CheckedChanged += new System.EventHandler(this.OnPriorityCheckChange);
            // 
            // skinPictureBox1
            // 
            this.skinPictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.skinPictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("skinPictureBox1.Image")));
            this.skinPictureBox1.Location = new System.Drawing.Point(7, 38);
            this.skinPictureBox1.Name = "skinPictureBox1";
            this.skinPictureBox1.Size = new System.Drawing.Size(20, 17);
            this.skinPictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.skinPictureBox1.TabIndex = 16;
            this.skinPictureBox1.TabStop = false;
            // 
            // volumeLabel
            // 
            this.volumeLabel.AutoSize = true;
            this.volumeLabel.Location = new System.Drawing.Point(97, 39);
            this.volumeLabel.Name = "volumeLabel";
            this.volumeLabel.Size = new System.Drawing.Size(33, 20);
            this.volumeLabel.TabIndex = 15;
            this.volumeLabel.Text = "100";
            // 
            // volumeTrackBar
            // 
            this.volumeTrackBar.AutoSize = false;
            this.volumeTrackBar.BackColor = System.Drawing.Color.Transparent;
            this.volumeTrackBar.Bar = ((System.Drawing.Image)(resources.GetObject("volumeTrackBar.Bar")));
            this.volumeTrackBar.BarStyle = (CCWin.SkinControl.HSLTrackBarStyle)1;
            this.volumeTrackBar.Location = new System.Drawing.Point(28, 34);
            this.volumeTrackBar.Name = "volumeTrackBar";
            this.volumeTrackBar.Size = new System.Drawing.Size(67, 26);
            this.volumeTrackBar.TabIndex = 14;
            this.volumeTrackBar.Track = ((System.Drawing.Image)(resources.GetObject("volumeTrackBar.Track")));
            this.volumeTrackBar.Scroll += new System.EventHandler(this.OnVolumeChanged);
            // 
            // interceptionCheckBox
            // 
            this.interceptionCheckBox.Location = new System.Drawing.Point(8, 89);
            this.interceptionCheckBox.Name = "interceptionCheckBox";
            this.interceptionCheckBox.Size = new System.Drawing.Size(122, 36);
            this.interceptionCheckBox.TabIndex = 13;
            this.interceptionCheckBox.Text = "Video interception";
            this.interceptionCheckBox.UseVisualStyleBackColor = true;
            this.interceptionCheckBox.Visible = false;
            // 
            // transcodingCheckBox
            // 
            this.transcodingCheckBox.Location = new System.Drawing.Point(8, 61);
            this.transcodingCheckBox.Name = "transcodingCheckBox";
            this.transcodingCheckBox.Size = new System.Drawing.Size(122, 32);
            this.transcodingCheckBox.TabIndex = 12;
            this.transcodingCheckBox.Text = "Transcoding";
            this.transcodingCheckBox.UseVisualStyleBackColor = true;
            this.transcodingCheckBox.CheckedChanged += new System.EventHandler(this.OnTranscodingCheckChange);
            // 
            // groupBoxLocation
            // 
            this.groupBoxLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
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
            this.groupBoxLocation.Font = new System.Drawing.Font("微软雅黑", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.groupBoxLocation.Location = new System.Drawing.Point(0, -3);
            this.groupBoxLocation.Margin = new System.Windows.Forms.Padding(0);
            this.groupBoxLocation.Name = "groupBoxLocation";
            this.groupBoxLocation.Padding = new System.Windows.Forms.Padding(0);
            this.groupBoxLocation.Size = new System.Drawing.Size(123, 168);
            this.groupBoxLocation.TabIndex = 18;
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
            this.labelW.Font = new System.Drawing.Font("微软雅黑", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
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
            // progressDataGridViewTextBoxColumn1
            // 
            this.progressDataGridViewTextBoxColumn1.DataPropertyName = "Progress";
            this.progressDataGridViewTextBoxColumn1.HeaderText = "Progress";
            this.progressDataGridViewTextBoxColumn1.Name = "progressDataGridViewTextBoxColumn1";
            this.progressDataGridViewTextBoxColumn1.Width = 91;
            // 
            // csguidDataGridViewTextBoxColumn1
            // 
            this.csguidDataGridViewTextBoxColumn1.DataPropertyName = "csguid";
            this.csguidDataGridViewTextBoxColumn1.HeaderText = "csguid";
            this.csguidDataGridViewTextBoxColumn1.Name = "csguidDataGridViewTextBoxColumn1";
            this.csguidDataGridViewTextBoxColumn1.Width = 78;
            // 
            // fileNameDataGridViewTextBoxColumn1
            // 
            this.fileNameDataGridViewTextBoxColumn1.DataPropertyName = "FileName";
            this.fileNameDataGridViewTextBoxColumn1.HeaderText = "FileName";
            this.fileNameDataGridViewTextBoxColumn1.Name = "fileNameDataGridViewTextBoxColumn1";
            this.fileNameDataGridViewTextBoxColumn1.Width = 97;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 122);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(98, 20);
            this.label3.TabIndex = 24;
            this.label3.Text = "Border speed";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 71);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(102, 20);
            this.label4.TabIndex = 18;
            this.label4.Text = "Border effects";
            // 
            // borderStyleCmb
            // 
            this.borderStyleCmb.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.borderStyleCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.borderStyleCmb.FormattingEnabled = true;
            this.borderStyleCmb.Location = new System.Drawing.Point(6, 37);
            this.borderStyleCmb.Name = "borderStyleCmb";
            this.borderStyleCmb.Size = new System.Drawing.Size(99, 25);
            this.borderStyleCmb.TabIndex = 16;
            this.borderStyleCmb.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.OnBorderStyleDrawItem);
            this.borderStyleCmb.SelectedIndexChanged += new System.EventHandler(this.OnBroderStyleChanged);
            // 
            // borderGroupBox
            // 
            this.borderGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.borderGroupBox.Controls.Add(this.borderSpeedCmb);
            this.borderGroupBox.Controls.Add(this.borderEffectsCmb);
            this.borderGroupBox.Controls.Add(this.styleSizeCmb);
            this.borderGroupBox.Controls.Add(this.borderStyleCmb);
            this.borderGroupBox.Controls.Add(this.label3);
            this.borderGroupBox.Controls.Add(this.borderCheckBox);
            this.borderGroupBox.Controls.Add(this.label4);
            this.borderGroupBox.Location = new System.Drawing.Point(673, -3);
            this.borderGroupBox.Name = "borderGroupBox";
            this.borderGroupBox.Size = new System.Drawing.Size(151, 168);
            this.borderGroupBox.TabIndex = 26;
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
            this.borderSpeedCmb.Size = new System.Drawing.Size(139, 25);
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
            this.borderEffectsCmb.Location = new System.Drawing.Point(6, 89);
            this.borderEffectsCmb.Name = "borderEffectsCmb";
            this.borderEffectsCmb.Size = new System.Drawing.Size(139, 25);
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
            this.styleSizeCmb.Size = new System.Drawing.Size(36, 25);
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
            this.borderCheckBox.TabIndex = 1;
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
            this.shareProgramLabel.TabIndex = 27;
            this.shareProgramLabel.Visible = false;
            // 
            // dataGridViewProgressColumn1
            // 
            this.dataGridViewProgressColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewProgressColumn1.HeaderText = "Progress";
            this.dataGridViewProgressColumn1.Name = "dataGridViewProgressColumn1";
            this.dataGridViewProgressColumn1.ProgressColor = System.Drawing.Color.Green;
            this.dataGridViewProgressColumn1.ReadOnly = true;
            // 
            // dataGridViewProgressColumn2
            // 
            this.dataGridViewProgressColumn2.HeaderText = "progress";
            this.dataGridViewProgressColumn2.Name = "dataGridViewProgressColumn2";
            this.dataGridViewProgressColumn2.ProgressColor = System.Drawing.Color.LightBlue;
            this.dataGridViewProgressColumn2.ReadOnly = true;
            this.dataGridViewProgressColumn2.Width = 10;
            // 
            // dataGridViewProgressColumn3
            // 
            this.dataGridViewProgressColumn3.HeaderText = "progress";
            this.dataGridViewProgressColumn3.Name = "dataGridViewProgressColumn3";
            this.dataGridViewProgressColumn3.ProgressColor = System.Drawing.Color.LightBlue;
            this.dataGridViewProgressColumn3.ReadOnly = true;
            this.dataGridViewProgressColumn3.Width = 10;
            // 
            // VideoView1Old
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.shareProgramLabel);
            this.Controls.Add(this.borderGroupBox);
            this.Controls.Add(this.groupBoxLocation);
            this.Controls.Add(this.groupBox_Video_DisplayEffects);
            this.Controls.Add(this.groupBox_video_attr);
            this.Font = new System.Drawing.Font("Microsoft YaHei UI", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "VideoView1";
            this.Size = new System.Drawing.Size(838, 165);
            this.Load += new System.EventHandler(this.OnLoad);
            this.groupBox_video_attr.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listPreviewPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPreviewPictureBox)).EndInit();
            this.toolStrip_video.ResumeLayout(false);
            this.toolStrip_video.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.videoTable)).EndInit();
            this.groupBox_Video_DisplayEffects.ResumeLayout(false);
            this.groupBox_Video_DisplayEffects.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.skinPictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.volumeTrackBar)).EndInit();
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

        private System.Windows.Forms.GroupBox groupBox_video_attr;
        private System.Windows.Forms.ToolStrip toolStrip_video;
        private System.Windows.Forms.ToolStripButton toolStpBtnOpen;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator27;
        private System.Windows.Forms.ToolStripButton toolStpBtnUp;
        private System.Windows.Forms.ToolStripButton toolStpBtnDown;
        private System.Windows.Forms.ToolStripButton toolStpBtnDelete;
        private System.Windows.Forms.ToolStripButton toolStpBtnSettings;
        private System.Windows.Forms.GroupBox groupBox_Video_DisplayEffects;
        private System.Windows.Forms.DataGridViewProgressColumn dataGridViewProgressColumn2;
        private System.Windows.Forms.DataGridViewProgressColumn dataGridViewProgressColumn3;
        private System.Windows.Forms.GroupBox groupBoxLocation;
        private System.Windows.Forms.NumericUpDown numUpDownY;
        private System.Windows.Forms.NumericUpDown numUpDownX;
        private System.Windows.Forms.Label labelH;
        private System.Windows.Forms.TextBox txtBoxName;
        private System.Windows.Forms.Label labelW;
        private System.Windows.Forms.Label labelY;
        private System.Windows.Forms.Label labelX;
        private System.Windows.Forms.Label labelName;
        internal System.Windows.Forms.NumericUpDown numUpDownH;
        internal System.Windows.Forms.NumericUpDown numUpDownW;
        private System.Windows.Forms.ToolStripButton webcastToolStripButton;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.LinkLabel screenBlackLinkLabel;
        private System.Windows.Forms.CheckBox transcodingCheckBox;
        private System.Windows.Forms.DataGridViewTextBoxColumn progressDataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn csguidDataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn fileNameDataGridViewTextBoxColumn1;
        private DataGridViewProgress.DataGridViewProgressColumn dataGridViewProgressColumn1;
        private System.Windows.Forms.ComboBox borderStyleCmb;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox interceptionCheckBox;
        private System.Windows.Forms.Panel videoPanel;
        private System.Windows.Forms.Label volumeLabel;
        private CCWin.SkinControl.SkinTrackBar volumeTrackBar;
        private CCWin.SkinControl.SkinPictureBox skinPictureBox1;
        private System.Windows.Forms.GroupBox borderGroupBox;
        private System.Windows.Forms.CheckBox borderCheckBox;
        private CCWin.SkinControl.SkinComboBox styleSizeCmb;
        private CCWin.SkinControl.SkinComboBox borderEffectsCmb;
        private CCWin.SkinControl.SkinComboBox borderSpeedCmb;
        private System.Windows.Forms.Label shareProgramLabel;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.DataGridView videoTable;
        private System.Windows.Forms.PictureBox picPreviewPictureBox;
        private System.Windows.Forms.PictureBox listPreviewPictureBox;
        private System.Windows.Forms.DataGridViewTextBoxColumn csguid;
        private System.Windows.Forms.DataGridViewTextBoxColumn FileName;
        private System.Windows.Forms.RadioButton displayFirstRadioButton;
        private System.Windows.Forms.RadioButton commFirstRadioButton;
        private System.Windows.Forms.Button button1;
    }
}
