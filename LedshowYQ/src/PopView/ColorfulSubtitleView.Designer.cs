namespace LedshowYQ.PopView
{
    partial class ColorfulSubtitleView
    {
        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColorfulSubtitleView));
            this.groupBoxAttri = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.unitListBox = new System.Windows.Forms.ListBox();
            this.mutilCheckBox = new System.Windows.Forms.CheckBox();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.toolStpBtnTxf = new System.Windows.Forms.ToolStripButton();
            this.picToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.deleteUnitToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripSeparator();
            this.groupBoxDisplayEffects = new System.Windows.Forms.GroupBox();
            this.cmbDisplayEffects = new CCWin.SkinControl.SkinComboBox();
            this.unitDisplaySpeedCmb = new CCWin.SkinControl.SkinComboBox();
            this.waveStuntCmb = new CCWin.SkinControl.SkinComboBox();
            this.waveSpeedCmb = new CCWin.SkinControl.SkinComboBox();
            this.waveCountCmb = new CCWin.SkinControl.SkinComboBox();
            this.alphaProgressTrackBar = new CCWin.SkinControl.SkinTrackBar();
            this.alphaLabel = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.numUpDownStayTime = new System.Windows.Forms.NumericUpDown();
            this.labelStayTime = new System.Windows.Forms.Label();
            this.labelDisplaySpeed = new System.Windows.Forms.Label();
            this.labelDisplayEffects = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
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
            this.tabControl = new System.Windows.Forms.TabControl();
            this.baseTabPage = new System.Windows.Forms.TabPage();
            this.colofulTabPage = new System.Windows.Forms.TabPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.linergradientModeComboBox = new CCWin.SkinControl.SkinComboBox();
            this.colorfulPictureBox = new System.Windows.Forms.PictureBox();
            this.colorsPanel = new System.Windows.Forms.Panel();
            this.color10ComboBox = new LedshowYQ.Preview.ColorComBox.ColorCombox();
            this.color6ComboBox = new LedshowYQ.Preview.ColorComBox.ColorCombox();
            this.color9ComboBox = new LedshowYQ.Preview.ColorComBox.ColorCombox();
            this.color7ComboBox = new LedshowYQ.Preview.ColorComBox.ColorCombox();
            this.color8ComboBox = new LedshowYQ.Preview.ColorComBox.ColorCombox();
            this.color5ComboBox = new LedshowYQ.Preview.ColorComBox.ColorCombox();
            this.color1ComboBox = new LedshowYQ.Preview.ColorComBox.ColorCombox();
            this.color4ComboBox = new LedshowYQ.Preview.ColorComBox.ColorCombox();
            this.color2ComboBox = new LedshowYQ.Preview.ColorComBox.ColorCombox();
            this.color3ComboBox = new LedshowYQ.Preview.ColorComBox.ColorCombox();
            this.countNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.addBtn = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.hollowListBox = new System.Windows.Forms.ListBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.openPicToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.colorfulDeleteToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.colorfulSettingToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.hollowDisplayEffectsCmb = new CCWin.SkinControl.SkinComboBox();
            this.hollowDisplaySpeedCmb = new CCWin.SkinControl.SkinComboBox();
            this.hollowStayTimeCmb = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.bgTabPage = new System.Windows.Forms.TabPage();
            this.bgGroupBox = new System.Windows.Forms.GroupBox();
            this.textureCmb = new System.Windows.Forms.ComboBox();
            this.bgDisplayEffectsCmb = new CCWin.SkinControl.SkinComboBox();
            this.bgDisplaySpeedCmb = new CCWin.SkinControl.SkinComboBox();
            this.bgDisplaySizeCmb = new CCWin.SkinControl.SkinComboBox();
            this.bgDirectionCmb = new CCWin.SkinControl.SkinComboBox();
            this.bgDisplyDensityCmb = new CCWin.SkinControl.SkinComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.enableCheckBox = new System.Windows.Forms.CheckBox();
            this.broderTabPage = new System.Windows.Forms.TabPage();
            this.colofulBorderGroupBox = new System.Windows.Forms.GroupBox();
            this.styleSizeCmb = new CCWin.SkinControl.SkinComboBox();
            this.borderEffectsCmb = new CCWin.SkinControl.SkinComboBox();
            this.borderSpeedCmb = new CCWin.SkinControl.SkinComboBox();
            this.borderStyleCmb = new System.Windows.Forms.ComboBox();
            this.label19 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.colofulBorderCheckBox = new System.Windows.Forms.CheckBox();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.groupBoxAttri.SuspendLayout();
            this.panel1.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.groupBoxDisplayEffects.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alphaProgressTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownStayTime)).BeginInit();
            this.groupBoxLocation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownW)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownX)).BeginInit();
            this.tabControl.SuspendLayout();
            this.baseTabPage.SuspendLayout();
            this.colofulTabPage.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.colorfulPictureBox)).BeginInit();
            this.colorsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.countNumericUpDown)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hollowStayTimeCmb)).BeginInit();
            this.bgTabPage.SuspendLayout();
            this.bgGroupBox.SuspendLayout();
            this.broderTabPage.SuspendLayout();
            this.colofulBorderGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxAttri
            // 
            this.groupBoxAttri.Controls.Add(this.panel1);
            this.groupBoxAttri.Controls.Add(this.mutilCheckBox);
            this.groupBoxAttri.Controls.Add(this.toolStrip2);
            this.groupBoxAttri.Location = new System.Drawing.Point(129, -7);
            this.groupBoxAttri.Margin = new System.Windows.Forms.Padding(0);
            this.groupBoxAttri.Name = "groupBoxAttri";
            this.groupBoxAttri.Padding = new System.Windows.Forms.Padding(6, 0, 6, 6);
            this.groupBoxAttri.Size = new System.Drawing.Size(401, 146);
            this.groupBoxAttri.TabIndex = 10;
            this.groupBoxAttri.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
            | System.Windows.Forms.AnchorStyles.Left
            | System.Windows.Forms.AnchorStyles.Right;
            this.panel1.Controls.Add(this.unitListBox);
            this.panel1.Location = new System.Drawing.Point(6, 38);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(395, 108);
            this.panel1.TabIndex = 31;
            // 
            // unitListBox
            // 
            this.unitListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.unitListBox.FormattingEnabled = true;
            this.unitListBox.ItemHeight = 16;
            this.unitListBox.Location = new System.Drawing.Point(0, 0);
            this.unitListBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.unitListBox.Name = "unitListBox";
            this.unitListBox.Size = new System.Drawing.Size(395, 108);
            this.unitListBox.TabIndex = 10;
            this.unitListBox.SelectedIndexChanged += new System.EventHandler(this.OnColorTextSelectedChange);
            this.unitListBox.DoubleClick += new System.EventHandler(this.OnColorTextDoubleClick);
            // 
            // mutilCheckBox
            // 
            this.mutilCheckBox.AutoSize = true;
            this.mutilCheckBox.Location = new System.Drawing.Point(88, 17);
            this.mutilCheckBox.Name = "mutilCheckBox";
            this.mutilCheckBox.Size = new System.Drawing.Size(79, 20);
            this.mutilCheckBox.TabIndex = 30;
            this.mutilCheckBox.Text = "Multi-line";
            this.mutilCheckBox.UseVisualStyleBackColor = true;
            this.mutilCheckBox.CheckedChanged += new System.EventHandler(this.OnMultiLineChange);
            // 
            // toolStrip2
            // 
            this.toolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStpBtnTxf,
            this.picToolStripButton,
            this.deleteUnitToolStripButton,
            this.toolStripButton3,
            this.toolStripButton1});
            this.toolStrip2.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.toolStrip2.Location = new System.Drawing.Point(6, 14);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Padding = new System.Windows.Forms.Padding(0);
            this.toolStrip2.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip2.Size = new System.Drawing.Size(389, 23);
            this.toolStrip2.TabIndex = 10;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // toolStpBtnTxf
            // 
            this.toolStpBtnTxf.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStpBtnTxf.Image = ((System.Drawing.Image)(resources.GetObject("toolStpBtnTxf.Image")));
            this.toolStpBtnTxf.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStpBtnTxf.Name = "toolStpBtnTxf";
            this.toolStpBtnTxf.Size = new System.Drawing.Size(23, 20);
            this.toolStpBtnTxf.Text = "Subtitle";
            this.toolStpBtnTxf.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.toolStpBtnTxf.Click += new System.EventHandler(this.OnAddTextOpenEditForm);
            // 
            // picToolStripButton
            // 
            this.picToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.picToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("picToolStripButton.Image")));
            this.picToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.picToolStripButton.Name = "picToolStripButton";
            this.picToolStripButton.Size = new System.Drawing.Size(23, 20);
            this.picToolStripButton.Text = "Picture";
            this.picToolStripButton.Visible = false;
            this.picToolStripButton.Click += new System.EventHandler(this.OnAddUnitPicClick);
            // 
            // deleteUnitToolStripButton
            // 
            this.deleteUnitToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.deleteUnitToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("deleteUnitToolStripButton.Image")));
            this.deleteUnitToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.deleteUnitToolStripButton.Name = "deleteUnitToolStripButton";
            this.deleteUnitToolStripButton.Size = new System.Drawing.Size(23, 20);
            this.deleteUnitToolStripButton.Text = "Delete";
            this.deleteUnitToolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.deleteUnitToolStripButton.Click += new System.EventHandler(this.OnDeleteUnitPicClick);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton3.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton3.Image")));
            this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton3.Text = "Settings";
            this.toolStripButton3.Click += new System.EventHandler(this.OnSettingUnit);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(6, 23);
            // 
            // groupBoxDisplayEffects
            // 
            this.groupBoxDisplayEffects.Controls.Add(this.cmbDisplayEffects);
            this.groupBoxDisplayEffects.Controls.Add(this.unitDisplaySpeedCmb);
            this.groupBoxDisplayEffects.Controls.Add(this.waveStuntCmb);
            this.groupBoxDisplayEffects.Controls.Add(this.waveSpeedCmb);
            this.groupBoxDisplayEffects.Controls.Add(this.waveCountCmb);
            this.groupBoxDisplayEffects.Controls.Add(this.alphaProgressTrackBar);
            this.groupBoxDisplayEffects.Controls.Add(this.alphaLabel);
            this.groupBoxDisplayEffects.Controls.Add(this.label4);
            this.groupBoxDisplayEffects.Controls.Add(this.numUpDownStayTime);
            this.groupBoxDisplayEffects.Controls.Add(this.labelStayTime);
            this.groupBoxDisplayEffects.Controls.Add(this.labelDisplaySpeed);
            this.groupBoxDisplayEffects.Controls.Add(this.labelDisplayEffects);
            this.groupBoxDisplayEffects.Controls.Add(this.label6);
            this.groupBoxDisplayEffects.Controls.Add(this.label9);
            this.groupBoxDisplayEffects.Location = new System.Drawing.Point(530, -8);
            this.groupBoxDisplayEffects.Margin = new System.Windows.Forms.Padding(0);
            this.groupBoxDisplayEffects.Name = "groupBoxDisplayEffects";
            this.groupBoxDisplayEffects.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.groupBoxDisplayEffects.Size = new System.Drawing.Size(293, 146);
            this.groupBoxDisplayEffects.TabIndex = 12;
            this.groupBoxDisplayEffects.TabStop = false;
            // 
            // cmbDisplayEffects
            // 
            this.cmbDisplayEffects.BaseColor = System.Drawing.SystemColors.Control;
            this.cmbDisplayEffects.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.cmbDisplayEffects.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbDisplayEffects.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDisplayEffects.FormattingEnabled = true;
            this.cmbDisplayEffects.Location = new System.Drawing.Point(7, 27);
            this.cmbDisplayEffects.Name = "cmbDisplayEffects";
            this.cmbDisplayEffects.Size = new System.Drawing.Size(124, 22);
            this.cmbDisplayEffects.TabIndex = 75;
            this.cmbDisplayEffects.WaterText = "";
            this.cmbDisplayEffects.SelectedIndexChanged += new System.EventHandler(this.OnEffectsSelectedChange);
            // 
            // unitDisplaySpeedCmb
            // 
            this.unitDisplaySpeedCmb.BaseColor = System.Drawing.SystemColors.Control;
            this.unitDisplaySpeedCmb.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.unitDisplaySpeedCmb.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.unitDisplaySpeedCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.unitDisplaySpeedCmb.FormattingEnabled = true;
            this.unitDisplaySpeedCmb.Location = new System.Drawing.Point(7, 72);
            this.unitDisplaySpeedCmb.Name = "unitDisplaySpeedCmb";
            this.unitDisplaySpeedCmb.Size = new System.Drawing.Size(124, 22);
            this.unitDisplaySpeedCmb.TabIndex = 74;
            this.unitDisplaySpeedCmb.WaterText = "";
            this.unitDisplaySpeedCmb.SelectedIndexChanged += new System.EventHandler(this.OnUnitSpeedChange);
            // 
            // waveStuntCmb
            // 
            this.waveStuntCmb.BaseColor = System.Drawing.SystemColors.Control;
            this.waveStuntCmb.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.waveStuntCmb.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.waveStuntCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.waveStuntCmb.FormattingEnabled = true;
            this.waveStuntCmb.Location = new System.Drawing.Point(145, 27);
            this.waveStuntCmb.Name = "waveStuntCmb";
            this.waveStuntCmb.Size = new System.Drawing.Size(132, 22);
            this.waveStuntCmb.TabIndex = 73;
            this.waveStuntCmb.WaterText = "";
            this.waveStuntCmb.SelectedIndexChanged += new System.EventHandler(this.OnWaveEffectsSelectedChange);
            // 
            // waveSpeedCmb
            // 
            this.waveSpeedCmb.BaseColor = System.Drawing.SystemColors.Control;
            this.waveSpeedCmb.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.waveSpeedCmb.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.waveSpeedCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.waveSpeedCmb.FormattingEnabled = true;
            this.waveSpeedCmb.Location = new System.Drawing.Point(145, 72);
            this.waveSpeedCmb.Name = "waveSpeedCmb";
            this.waveSpeedCmb.Size = new System.Drawing.Size(132, 22);
            this.waveSpeedCmb.TabIndex = 72;
            this.waveSpeedCmb.WaterText = "";
            this.waveSpeedCmb.SelectedIndexChanged += new System.EventHandler(this.OnWaveSpeedChanged);
            // 
            // waveCountCmb
            // 
            this.waveCountCmb.BaseColor = System.Drawing.SystemColors.Control;
            this.waveCountCmb.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.waveCountCmb.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.waveCountCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.waveCountCmb.FormattingEnabled = true;
            this.waveCountCmb.Location = new System.Drawing.Point(145, 121);
            this.waveCountCmb.Name = "waveCountCmb";
            this.waveCountCmb.Size = new System.Drawing.Size(47, 22);
            this.waveCountCmb.TabIndex = 71;
            this.waveCountCmb.WaterText = "";
            this.waveCountCmb.SelectedIndexChanged += new System.EventHandler(this.OnWaveCountChanged);
            // 
            // alphaProgressTrackBar
            // 
            this.alphaProgressTrackBar.AutoSize = false;
            this.alphaProgressTrackBar.BackColor = System.Drawing.Color.Transparent;
            this.alphaProgressTrackBar.Bar = ((System.Drawing.Image)(resources.GetObject("alphaProgressTrackBar.Bar")));
            this.alphaProgressTrackBar.BarStyle = CCWin.SkinControl.HSLTrackBarStyle.YellowOrange;
            this.alphaProgressTrackBar.Location = new System.Drawing.Point(198, 124);
            this.alphaProgressTrackBar.Name = "alphaProgressTrackBar";
            this.alphaProgressTrackBar.Size = new System.Drawing.Size(58, 17);
            this.alphaProgressTrackBar.TabIndex = 30;
            this.alphaProgressTrackBar.Track = ((System.Drawing.Image)(resources.GetObject("alphaProgressTrackBar.Track")));
            this.alphaProgressTrackBar.Scroll += new System.EventHandler(this.OnWaveAlphaScroll);
            // 
            // alphaLabel
            // 
            this.alphaLabel.AutoSize = true;
            this.alphaLabel.Location = new System.Drawing.Point(255, 122);
            this.alphaLabel.Name = "alphaLabel";
            this.alphaLabel.Size = new System.Drawing.Size(26, 16);
            this.alphaLabel.TabIndex = 28;
            this.alphaLabel.Text = "100";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(142, 10);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(75, 16);
            this.label4.TabIndex = 19;
            this.label4.Text = "Wave effects";
            // 
            // numUpDownStayTime
            // 
            this.numUpDownStayTime.Location = new System.Drawing.Point(8, 122);
            this.numUpDownStayTime.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.numUpDownStayTime.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numUpDownStayTime.Name = "numUpDownStayTime";
            this.numUpDownStayTime.Size = new System.Drawing.Size(124, 21);
            this.numUpDownStayTime.TabIndex = 18;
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
            this.labelStayTime.Location = new System.Drawing.Point(4, 103);
            this.labelStayTime.Name = "labelStayTime";
            this.labelStayTime.Size = new System.Drawing.Size(69, 16);
            this.labelStayTime.TabIndex = 17;
            this.labelStayTime.Text = "Stay time(s)";
            // 
            // labelDisplaySpeed
            // 
            this.labelDisplaySpeed.AutoSize = true;
            this.labelDisplaySpeed.Location = new System.Drawing.Point(4, 57);
            this.labelDisplaySpeed.Name = "labelDisplaySpeed";
            this.labelDisplaySpeed.Size = new System.Drawing.Size(80, 16);
            this.labelDisplaySpeed.TabIndex = 15;
            this.labelDisplaySpeed.Text = "Display speed";
            // 
            // labelDisplayEffects
            // 
            this.labelDisplayEffects.AutoSize = true;
            this.labelDisplayEffects.Location = new System.Drawing.Point(4, 10);
            this.labelDisplayEffects.Name = "labelDisplayEffects";
            this.labelDisplayEffects.Size = new System.Drawing.Size(84, 16);
            this.labelDisplayEffects.TabIndex = 13;
            this.labelDisplayEffects.Text = "Display effects";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label6.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label6.Location = new System.Drawing.Point(142, 56);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(80, 17);
            this.label6.TabIndex = 21;
            this.label6.Text = "Wave speed";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label9.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label9.Location = new System.Drawing.Point(142, 102);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(105, 17);
            this.label9.TabIndex = 23;
            this.label9.Text = "Wave properties";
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
            this.groupBoxLocation.Location = new System.Drawing.Point(1, -7);
            this.groupBoxLocation.Margin = new System.Windows.Forms.Padding(0);
            this.groupBoxLocation.Name = "groupBoxLocation";
            this.groupBoxLocation.Padding = new System.Windows.Forms.Padding(0);
            this.groupBoxLocation.Size = new System.Drawing.Size(123, 146);
            this.groupBoxLocation.TabIndex = 17;
            this.groupBoxLocation.TabStop = false;
            // 
            // numUpDownH
            // 
            this.numUpDownH.Location = new System.Drawing.Point(63, 122);
            this.numUpDownH.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.numUpDownH.Name = "numUpDownH";
            this.numUpDownH.Size = new System.Drawing.Size(56, 21);
            this.numUpDownH.TabIndex = 9;
            this.numUpDownH.ValueChanged += new System.EventHandler(this.OnLocationSizeChanged);
            // 
            // numUpDownY
            // 
            this.numUpDownY.Location = new System.Drawing.Point(64, 72);
            this.numUpDownY.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.numUpDownY.Name = "numUpDownY";
            this.numUpDownY.Size = new System.Drawing.Size(56, 21);
            this.numUpDownY.TabIndex = 5;
            this.numUpDownY.ValueChanged += new System.EventHandler(this.OnLocationSizeChanged);
            // 
            // numUpDownW
            // 
            this.numUpDownW.Location = new System.Drawing.Point(2, 122);
            this.numUpDownW.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.numUpDownW.Name = "numUpDownW";
            this.numUpDownW.Size = new System.Drawing.Size(56, 21);
            this.numUpDownW.TabIndex = 7;
            this.numUpDownW.ValueChanged += new System.EventHandler(this.OnLocationSizeChanged);
            // 
            // numUpDownX
            // 
            this.numUpDownX.Location = new System.Drawing.Point(3, 72);
            this.numUpDownX.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.numUpDownX.Name = "numUpDownX";
            this.numUpDownX.Size = new System.Drawing.Size(56, 21);
            this.numUpDownX.TabIndex = 3;
            this.numUpDownX.ValueChanged += new System.EventHandler(this.OnLocationSizeChanged);
            // 
            // labelH
            // 
            this.labelH.AutoSize = true;
            this.labelH.Location = new System.Drawing.Point(60, 103);
            this.labelH.Name = "labelH";
            this.labelH.Size = new System.Drawing.Size(44, 16);
            this.labelH.TabIndex = 8;
            this.labelH.Text = "Height";
            // 
            // txtBoxName
            // 
            this.txtBoxName.Location = new System.Drawing.Point(3, 27);
            this.txtBoxName.Name = "txtBoxName";
            this.txtBoxName.Size = new System.Drawing.Size(116, 21);
            this.txtBoxName.TabIndex = 1;
            this.txtBoxName.TextChanged += new System.EventHandler(this.OnNameTextChange);
            // 
            // labelW
            // 
            this.labelW.AutoSize = true;
            this.labelW.Location = new System.Drawing.Point(0, 103);
            this.labelW.Name = "labelW";
            this.labelW.Size = new System.Drawing.Size(40, 16);
            this.labelW.TabIndex = 6;
            this.labelW.Text = "Width";
            // 
            // labelY
            // 
            this.labelY.AutoSize = true;
            this.labelY.Location = new System.Drawing.Point(60, 56);
            this.labelY.Name = "labelY";
            this.labelY.Size = new System.Drawing.Size(15, 16);
            this.labelY.TabIndex = 4;
            this.labelY.Text = "Y";
            // 
            // labelX
            // 
            this.labelX.AutoSize = true;
            this.labelX.Location = new System.Drawing.Point(3, 56);
            this.labelX.Name = "labelX";
            this.labelX.Size = new System.Drawing.Size(15, 16);
            this.labelX.TabIndex = 2;
            this.labelX.Text = "X";
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(3, 10);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(39, 16);
            this.labelName.TabIndex = 0;
            this.labelName.Text = "Name";
            // 
            // tabControl
            // 
            this.tabControl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
            | System.Windows.Forms.AnchorStyles.Left
            | System.Windows.Forms.AnchorStyles.Right;
            this.tabControl.Controls.Add(this.baseTabPage);
            this.tabControl.Controls.Add(this.colofulTabPage);
            this.tabControl.Controls.Add(this.bgTabPage);
            this.tabControl.Controls.Add(this.broderTabPage);
            this.tabControl.Font = new System.Drawing.Font("微软雅黑", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tabControl.Location = new System.Drawing.Point(0, -3);
            this.tabControl.Multiline = true;
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(838, 168);
            this.tabControl.TabIndex = 19;
            // 
            // baseTabPage
            // 
            this.baseTabPage.BackColor = System.Drawing.Color.WhiteSmoke;
            this.baseTabPage.Controls.Add(this.groupBoxLocation);
            this.baseTabPage.Controls.Add(this.groupBoxAttri);
            this.baseTabPage.Controls.Add(this.groupBoxDisplayEffects);
            this.baseTabPage.Location = new System.Drawing.Point(4, 25);
            this.baseTabPage.Name = "baseTabPage";
            this.baseTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.baseTabPage.Size = new System.Drawing.Size(830, 139);
            this.baseTabPage.TabIndex = 0;
            this.baseTabPage.Text = "Properties";
            // 
            // colofulTabPage
            // 
            this.colofulTabPage.BackColor = System.Drawing.Color.WhiteSmoke;
            this.colofulTabPage.Controls.Add(this.groupBox4);
            this.colofulTabPage.Controls.Add(this.groupBox1);
            this.colofulTabPage.Controls.Add(this.groupBox2);
            this.colofulTabPage.Location = new System.Drawing.Point(4, 25);
            this.colofulTabPage.Name = "colofulTabPage";
            this.colofulTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.colofulTabPage.Size = new System.Drawing.Size(830, 139);
            this.colofulTabPage.TabIndex = 1;
            this.colofulTabPage.Text = "Colorful style";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.linergradientModeComboBox);
            this.groupBox4.Controls.Add(this.colorfulPictureBox);
            this.groupBox4.Controls.Add(this.colorsPanel);
            this.groupBox4.Controls.Add(this.countNumericUpDown);
            this.groupBox4.Controls.Add(this.addBtn);
            this.groupBox4.Controls.Add(this.label7);
            this.groupBox4.Controls.Add(this.label8);
            this.groupBox4.Location = new System.Drawing.Point(3, -7);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(494, 144);
            this.groupBox4.TabIndex = 15;
            this.groupBox4.TabStop = false;
            // 
            // linergradientModeComboBox
            // 
            this.linergradientModeComboBox.BaseColor = System.Drawing.SystemColors.Control;
            this.linergradientModeComboBox.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.linergradientModeComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.linergradientModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.linergradientModeComboBox.FormattingEnabled = true;
            this.linergradientModeComboBox.Location = new System.Drawing.Point(234, 25);
            this.linergradientModeComboBox.Name = "linergradientModeComboBox";
            this.linergradientModeComboBox.Size = new System.Drawing.Size(156, 22);
            this.linergradientModeComboBox.TabIndex = 76;
            this.linergradientModeComboBox.WaterText = "";
            this.linergradientModeComboBox.SelectedIndexChanged += new System.EventHandler(this.OnLinearModeSelectedChange);
            // 
            // colorfulPictureBox
            // 
            this.colorfulPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.colorfulPictureBox.Location = new System.Drawing.Point(5, 13);
            this.colorfulPictureBox.Name = "colorfulPictureBox";
            this.colorfulPictureBox.Size = new System.Drawing.Size(219, 126);
            this.colorfulPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.colorfulPictureBox.TabIndex = 64;
            this.colorfulPictureBox.TabStop = false;
            // 
            // colorsPanel
            // 
            this.colorsPanel.Controls.Add(this.color10ComboBox);
            this.colorsPanel.Controls.Add(this.color6ComboBox);
            this.colorsPanel.Controls.Add(this.color9ComboBox);
            this.colorsPanel.Controls.Add(this.color7ComboBox);
            this.colorsPanel.Controls.Add(this.color8ComboBox);
            this.colorsPanel.Controls.Add(this.color5ComboBox);
            this.colorsPanel.Controls.Add(this.color1ComboBox);
            this.colorsPanel.Controls.Add(this.color4ComboBox);
            this.colorsPanel.Controls.Add(this.color2ComboBox);
            this.colorsPanel.Controls.Add(this.color3ComboBox);
            this.colorsPanel.Location = new System.Drawing.Point(230, 55);
            this.colorsPanel.Name = "colorsPanel";
            this.colorsPanel.Size = new System.Drawing.Size(228, 84);
            this.colorsPanel.TabIndex = 63;
            // 
            // color10ComboBox
            // 
            this.color10ComboBox.BackColor = System.Drawing.Color.RoyalBlue;
            this.color10ComboBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.color10ComboBox.Location = new System.Drawing.Point(185, 36);
            this.color10ComboBox.Margin = new System.Windows.Forms.Padding(2);
            this.color10ComboBox.Name = "color10ComboBox";
            this.color10ComboBox.SelectColor = System.Drawing.Color.RoyalBlue;
            this.color10ComboBox.Size = new System.Drawing.Size(40, 23);
            this.color10ComboBox.TabIndex = 74;
            this.color10ComboBox.Click += new System.EventHandler(this.OnColorSelectChange);
            // 
            // color6ComboBox
            // 
            this.color6ComboBox.BackColor = System.Drawing.Color.Blue;
            this.color6ComboBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.color6ComboBox.Location = new System.Drawing.Point(4, 36);
            this.color6ComboBox.Margin = new System.Windows.Forms.Padding(2);
            this.color6ComboBox.Name = "color6ComboBox";
            this.color6ComboBox.SelectColor = System.Drawing.Color.Blue;
            this.color6ComboBox.Size = new System.Drawing.Size(40, 23);
            this.color6ComboBox.TabIndex = 70;
            this.color6ComboBox.Click += new System.EventHandler(this.OnColorSelectChange);
            // 
            // color9ComboBox
            // 
            this.color9ComboBox.BackColor = System.Drawing.Color.DeepPink;
            this.color9ComboBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.color9ComboBox.Location = new System.Drawing.Point(140, 36);
            this.color9ComboBox.Margin = new System.Windows.Forms.Padding(2);
            this.color9ComboBox.Name = "color9ComboBox";
            this.color9ComboBox.SelectColor = System.Drawing.Color.DeepPink;
            this.color9ComboBox.Size = new System.Drawing.Size(40, 23);
            this.color9ComboBox.TabIndex = 73;
            this.color9ComboBox.Click += new System.EventHandler(this.OnColorSelectChange);
            // 
            // color7ComboBox
            // 
            this.color7ComboBox.BackColor = System.Drawing.Color.Magenta;
            this.color7ComboBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.color7ComboBox.Location = new System.Drawing.Point(49, 36);
            this.color7ComboBox.Margin = new System.Windows.Forms.Padding(2);
            this.color7ComboBox.Name = "color7ComboBox";
            this.color7ComboBox.SelectColor = System.Drawing.Color.Magenta;
            this.color7ComboBox.Size = new System.Drawing.Size(40, 23);
            this.color7ComboBox.TabIndex = 71;
            this.color7ComboBox.Click += new System.EventHandler(this.OnColorSelectChange);
            // 
            // color8ComboBox
            // 
            this.color8ComboBox.BackColor = System.Drawing.Color.DarkGoldenrod;
            this.color8ComboBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.color8ComboBox.Location = new System.Drawing.Point(94, 36);
            this.color8ComboBox.Margin = new System.Windows.Forms.Padding(2);
            this.color8ComboBox.Name = "color8ComboBox";
            this.color8ComboBox.SelectColor = System.Drawing.Color.DarkGoldenrod;
            this.color8ComboBox.Size = new System.Drawing.Size(40, 23);
            this.color8ComboBox.TabIndex = 72;
            this.color8ComboBox.Click += new System.EventHandler(this.OnColorSelectChange);
            // 
            // color5ComboBox
            // 
            this.color5ComboBox.BackColor = System.Drawing.Color.Cyan;
            this.color5ComboBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.color5ComboBox.Location = new System.Drawing.Point(185, 7);
            this.color5ComboBox.Margin = new System.Windows.Forms.Padding(2);
            this.color5ComboBox.Name = "color5ComboBox";
            this.color5ComboBox.SelectColor = System.Drawing.Color.Cyan;
            this.color5ComboBox.Size = new System.Drawing.Size(40, 23);
            this.color5ComboBox.TabIndex = 69;
            this.color5ComboBox.Click += new System.EventHandler(this.OnColorSelectChange);
            // 
            // color1ComboBox
            // 
            this.color1ComboBox.BackColor = System.Drawing.Color.Red;
            this.color1ComboBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.color1ComboBox.Location = new System.Drawing.Point(4, 7);
            this.color1ComboBox.Margin = new System.Windows.Forms.Padding(2);
            this.color1ComboBox.Name = "color1ComboBox";
            this.color1ComboBox.SelectColor = System.Drawing.Color.Red;
            this.color1ComboBox.Size = new System.Drawing.Size(40, 23);
            this.color1ComboBox.TabIndex = 65;
            this.color1ComboBox.Click += new System.EventHandler(this.OnColorSelectChange);
            // 
            // color4ComboBox
            // 
            this.color4ComboBox.BackColor = System.Drawing.Color.Lime;
            this.color4ComboBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.color4ComboBox.Location = new System.Drawing.Point(140, 7);
            this.color4ComboBox.Margin = new System.Windows.Forms.Padding(2);
            this.color4ComboBox.Name = "color4ComboBox";
            this.color4ComboBox.SelectColor = System.Drawing.Color.Lime;
            this.color4ComboBox.Size = new System.Drawing.Size(40, 23);
            this.color4ComboBox.TabIndex = 68;
            this.color4ComboBox.Click += new System.EventHandler(this.OnColorSelectChange);
            // 
            // color2ComboBox
            // 
            this.color2ComboBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.color2ComboBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.color2ComboBox.Location = new System.Drawing.Point(49, 7);
            this.color2ComboBox.Margin = new System.Windows.Forms.Padding(2);
            this.color2ComboBox.Name = "color2ComboBox";
            this.color2ComboBox.SelectColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.color2ComboBox.Size = new System.Drawing.Size(40, 23);
            this.color2ComboBox.TabIndex = 66;
            this.color2ComboBox.Click += new System.EventHandler(this.OnColorSelectChange);
            // 
            // color3ComboBox
            // 
            this.color3ComboBox.BackColor = System.Drawing.Color.Yellow;
            this.color3ComboBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.color3ComboBox.Location = new System.Drawing.Point(94, 7);
            this.color3ComboBox.Margin = new System.Windows.Forms.Padding(2);
            this.color3ComboBox.Name = "color3ComboBox";
            this.color3ComboBox.SelectColor = System.Drawing.Color.Yellow;
            this.color3ComboBox.Size = new System.Drawing.Size(40, 23);
            this.color3ComboBox.TabIndex = 67;
            this.color3ComboBox.Click += new System.EventHandler(this.OnColorSelectChange);
            // 
            // countNumericUpDown
            // 
            this.countNumericUpDown.Location = new System.Drawing.Point(396, 26);
            this.countNumericUpDown.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.countNumericUpDown.Name = "countNumericUpDown";
            this.countNumericUpDown.Size = new System.Drawing.Size(62, 21);
            this.countNumericUpDown.TabIndex = 62;
            this.countNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.countNumericUpDown.ValueChanged += new System.EventHandler(this.OnColorfulColorCountChange);
            // 
            // addBtn
            // 
            this.addBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.addBtn.Location = new System.Drawing.Point(464, 112);
            this.addBtn.Name = "addBtn";
            this.addBtn.Size = new System.Drawing.Size(43, 29);
            this.addBtn.TabIndex = 16;
            this.addBtn.Text = "+";
            this.addBtn.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.addBtn.UseVisualStyleBackColor = true;
            this.addBtn.Visible = false;
            this.addBtn.Click += new System.EventHandler(this.OnAddClick);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(393, 10);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(70, 16);
            this.label7.TabIndex = 61;
            this.label7.Text = "Color count";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(231, 10);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(103, 16);
            this.label8.TabIndex = 59;
            this.label8.Text = "Gradient direction";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.hollowListBox);
            this.groupBox1.Controls.Add(this.toolStrip1);
            this.groupBox1.Location = new System.Drawing.Point(0, -7);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(6, 0, 6, 6);
            this.groupBox1.Size = new System.Drawing.Size(383, 144);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            this.groupBox1.Visible = false;
            // 
            // hollowListBox
            // 
            this.hollowListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hollowListBox.FormattingEnabled = true;
            this.hollowListBox.HorizontalScrollbar = true;
            this.hollowListBox.ItemHeight = 16;
            this.hollowListBox.Location = new System.Drawing.Point(6, 37);
            this.hollowListBox.Margin = new System.Windows.Forms.Padding(0);
            this.hollowListBox.Name = "hollowListBox";
            this.hollowListBox.Size = new System.Drawing.Size(371, 101);
            this.hollowListBox.TabIndex = 9;
            this.hollowListBox.SelectedIndexChanged += new System.EventHandler(this.OnColorfulSelectedChange);
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openPicToolStripButton,
            this.colorfulDeleteToolStripButton,
            this.colorfulSettingToolStripButton});
            this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.toolStrip1.Location = new System.Drawing.Point(6, 14);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new System.Windows.Forms.Padding(0);
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip1.Size = new System.Drawing.Size(371, 23);
            this.toolStrip1.TabIndex = 8;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // openPicToolStripButton
            // 
            this.openPicToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.openPicToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("openPicToolStripButton.Image")));
            this.openPicToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.openPicToolStripButton.Name = "openPicToolStripButton";
            this.openPicToolStripButton.Size = new System.Drawing.Size(23, 20);
            this.openPicToolStripButton.Text = "Picture";
            this.openPicToolStripButton.Click += new System.EventHandler(this.OnOpenFile);
            // 
            // colorfulDeleteToolStripButton
            // 
            this.colorfulDeleteToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.colorfulDeleteToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("colorfulDeleteToolStripButton.Image")));
            this.colorfulDeleteToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.colorfulDeleteToolStripButton.Name = "colorfulDeleteToolStripButton";
            this.colorfulDeleteToolStripButton.Size = new System.Drawing.Size(23, 20);
            this.colorfulDeleteToolStripButton.Text = "Delete";
            this.colorfulDeleteToolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.colorfulDeleteToolStripButton.Click += new System.EventHandler(this.OnColorfulDeleteClick);
            // 
            // colorfulSettingToolStripButton
            // 
            this.colorfulSettingToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.colorfulSettingToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("colorfulSettingToolStripButton.Image")));
            this.colorfulSettingToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.colorfulSettingToolStripButton.Name = "colorfulSettingToolStripButton";
            this.colorfulSettingToolStripButton.Size = new System.Drawing.Size(23, 20);
            this.colorfulSettingToolStripButton.Text = "Settings";
            this.colorfulSettingToolStripButton.Click += new System.EventHandler(this.OnSetting);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.hollowDisplayEffectsCmb);
            this.groupBox2.Controls.Add(this.hollowDisplaySpeedCmb);
            this.groupBox2.Controls.Add(this.hollowStayTimeCmb);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Location = new System.Drawing.Point(500, -7);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.groupBox2.Size = new System.Drawing.Size(137, 144);
            this.groupBox2.TabIndex = 13;
            this.groupBox2.TabStop = false;
            // 
            // hollowDisplayEffectsCmb
            // 
            this.hollowDisplayEffectsCmb.BaseColor = System.Drawing.SystemColors.Control;
            this.hollowDisplayEffectsCmb.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.hollowDisplayEffectsCmb.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.hollowDisplayEffectsCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.hollowDisplayEffectsCmb.FormattingEnabled = true;
            this.hollowDisplayEffectsCmb.Location = new System.Drawing.Point(7, 25);
            this.hollowDisplayEffectsCmb.Name = "hollowDisplayEffectsCmb";
            this.hollowDisplayEffectsCmb.Size = new System.Drawing.Size(124, 22);
            this.hollowDisplayEffectsCmb.TabIndex = 75;
            this.hollowDisplayEffectsCmb.WaterText = "";
            this.hollowDisplayEffectsCmb.SelectedIndexChanged += new System.EventHandler(this.OnHollowEffectsSelectedChange);
            // 
            // hollowDisplaySpeedCmb
            // 
            this.hollowDisplaySpeedCmb.BaseColor = System.Drawing.SystemColors.Control;
            this.hollowDisplaySpeedCmb.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.hollowDisplaySpeedCmb.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.hollowDisplaySpeedCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.hollowDisplaySpeedCmb.FormattingEnabled = true;
            this.hollowDisplaySpeedCmb.Location = new System.Drawing.Point(7, 74);
            this.hollowDisplaySpeedCmb.Name = "hollowDisplaySpeedCmb";
            this.hollowDisplaySpeedCmb.Size = new System.Drawing.Size(124, 22);
            this.hollowDisplaySpeedCmb.TabIndex = 74;
            this.hollowDisplaySpeedCmb.WaterText = "";
            this.hollowDisplaySpeedCmb.SelectedIndexChanged += new System.EventHandler(this.OnHollowSpeedChange);
            // 
            // hollowStayTimeCmb
            // 
            this.hollowStayTimeCmb.Location = new System.Drawing.Point(8, 119);
            this.hollowStayTimeCmb.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.hollowStayTimeCmb.Name = "hollowStayTimeCmb";
            this.hollowStayTimeCmb.Size = new System.Drawing.Size(124, 21);
            this.hollowStayTimeCmb.TabIndex = 2;
            this.hollowStayTimeCmb.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.hollowStayTimeCmb.ValueChanged += new System.EventHandler(this.OnHollowStayTimeChange);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 104);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Stay time(s)";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(4, 58);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 16);
            this.label2.TabIndex = 0;
            this.label2.Text = "Display speed";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(4, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(84, 16);
            this.label3.TabIndex = 0;
            this.label3.Text = "Coloful effects";
            // 
            // bgTabPage
            // 
            this.bgTabPage.BackColor = System.Drawing.Color.WhiteSmoke;
            this.bgTabPage.Controls.Add(this.bgGroupBox);
            this.bgTabPage.Controls.Add(this.enableCheckBox);
            this.bgTabPage.Location = new System.Drawing.Point(4, 25);
            this.bgTabPage.Name = "bgTabPage";
            this.bgTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.bgTabPage.Size = new System.Drawing.Size(830, 139);
            this.bgTabPage.TabIndex = 2;
            this.bgTabPage.Text = "Background";
            // 
            // bgGroupBox
            // 
            this.bgGroupBox.Controls.Add(this.textureCmb);
            this.bgGroupBox.Controls.Add(this.bgDisplayEffectsCmb);
            this.bgGroupBox.Controls.Add(this.bgDisplaySpeedCmb);
            this.bgGroupBox.Controls.Add(this.bgDisplaySizeCmb);
            this.bgGroupBox.Controls.Add(this.bgDirectionCmb);
            this.bgGroupBox.Controls.Add(this.bgDisplyDensityCmb);
            this.bgGroupBox.Controls.Add(this.label14);
            this.bgGroupBox.Controls.Add(this.label15);
            this.bgGroupBox.Controls.Add(this.label16);
            this.bgGroupBox.Controls.Add(this.label13);
            this.bgGroupBox.Controls.Add(this.label17);
            this.bgGroupBox.Controls.Add(this.label10);
            this.bgGroupBox.Location = new System.Drawing.Point(6, 25);
            this.bgGroupBox.Name = "bgGroupBox";
            this.bgGroupBox.Size = new System.Drawing.Size(818, 111);
            this.bgGroupBox.TabIndex = 27;
            this.bgGroupBox.TabStop = false;
            // 
            // textureCmb
            // 
            this.textureCmb.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.textureCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.textureCmb.FormattingEnabled = true;
            this.textureCmb.Location = new System.Drawing.Point(186, 23);
            this.textureCmb.Name = "textureCmb";
            this.textureCmb.Size = new System.Drawing.Size(124, 22);
            this.textureCmb.TabIndex = 81;
            this.textureCmb.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.OnAnimationStyleDrawItem);
            this.textureCmb.SelectedIndexChanged += new System.EventHandler(this.OnTextureCmbSelectedIndexChanged);
            // 
            // bgDisplayEffectsCmb
            // 
            this.bgDisplayEffectsCmb.BaseColor = System.Drawing.SystemColors.Control;
            this.bgDisplayEffectsCmb.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.bgDisplayEffectsCmb.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.bgDisplayEffectsCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.bgDisplayEffectsCmb.FormattingEnabled = true;
            this.bgDisplayEffectsCmb.Location = new System.Drawing.Point(6, 23);
            this.bgDisplayEffectsCmb.Name = "bgDisplayEffectsCmb";
            this.bgDisplayEffectsCmb.Size = new System.Drawing.Size(124, 22);
            this.bgDisplayEffectsCmb.TabIndex = 80;
            this.bgDisplayEffectsCmb.WaterText = "";
            this.bgDisplayEffectsCmb.SelectedIndexChanged += new System.EventHandler(this.OnBGEffectsSelectedChange);
            // 
            // bgDisplaySpeedCmb
            // 
            this.bgDisplaySpeedCmb.BaseColor = System.Drawing.SystemColors.Control;
            this.bgDisplaySpeedCmb.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.bgDisplaySpeedCmb.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.bgDisplaySpeedCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.bgDisplaySpeedCmb.FormattingEnabled = true;
            this.bgDisplaySpeedCmb.Location = new System.Drawing.Point(6, 70);
            this.bgDisplaySpeedCmb.Name = "bgDisplaySpeedCmb";
            this.bgDisplaySpeedCmb.Size = new System.Drawing.Size(124, 22);
            this.bgDisplaySpeedCmb.TabIndex = 79;
            this.bgDisplaySpeedCmb.WaterText = "";
            this.bgDisplaySpeedCmb.SelectedIndexChanged += new System.EventHandler(this.OnBGSpeedChanged);
            // 
            // bgDisplaySizeCmb
            // 
            this.bgDisplaySizeCmb.BaseColor = System.Drawing.SystemColors.Control;
            this.bgDisplaySizeCmb.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.bgDisplaySizeCmb.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.bgDisplaySizeCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.bgDisplaySizeCmb.FormattingEnabled = true;
            this.bgDisplaySizeCmb.Location = new System.Drawing.Point(373, 23);
            this.bgDisplaySizeCmb.Name = "bgDisplaySizeCmb";
            this.bgDisplaySizeCmb.Size = new System.Drawing.Size(124, 22);
            this.bgDisplaySizeCmb.TabIndex = 78;
            this.bgDisplaySizeCmb.WaterText = "";
            this.bgDisplaySizeCmb.SelectedIndexChanged += new System.EventHandler(this.OnBGSizeChanged);
            // 
            // bgDirectionCmb
            // 
            this.bgDirectionCmb.BaseColor = System.Drawing.SystemColors.Control;
            this.bgDirectionCmb.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.bgDirectionCmb.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.bgDirectionCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.bgDirectionCmb.FormattingEnabled = true;
            this.bgDirectionCmb.Location = new System.Drawing.Point(186, 70);
            this.bgDirectionCmb.Name = "bgDirectionCmb";
            this.bgDirectionCmb.Size = new System.Drawing.Size(124, 22);
            this.bgDirectionCmb.TabIndex = 77;
            this.bgDirectionCmb.WaterText = "";
            this.bgDirectionCmb.SelectedIndexChanged += new System.EventHandler(this.OnBGDirectionChanged);
            // 
            // bgDisplyDensityCmb
            // 
            this.bgDisplyDensityCmb.BaseColor = System.Drawing.SystemColors.Control;
            this.bgDisplyDensityCmb.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.bgDisplyDensityCmb.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.bgDisplyDensityCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.bgDisplyDensityCmb.FormattingEnabled = true;
            this.bgDisplyDensityCmb.Location = new System.Drawing.Point(373, 70);
            this.bgDisplyDensityCmb.Name = "bgDisplyDensityCmb";
            this.bgDisplyDensityCmb.Size = new System.Drawing.Size(124, 22);
            this.bgDisplyDensityCmb.TabIndex = 76;
            this.bgDisplyDensityCmb.WaterText = "";
            this.bgDisplyDensityCmb.SelectedIndexChanged += new System.EventHandler(this.OnBGDensityChanged);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(370, 8);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(68, 16);
            this.label14.TabIndex = 23;
            this.label14.Text = "Display size";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(370, 55);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(87, 16);
            this.label15.TabIndex = 21;
            this.label15.Text = "Display density";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(3, 54);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(80, 16);
            this.label16.TabIndex = 17;
            this.label16.Text = "Display speed";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(183, 54);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(88, 16);
            this.label13.TabIndex = 25;
            this.label13.Text = "Move direction";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(3, 8);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(84, 16);
            this.label17.TabIndex = 18;
            this.label17.Text = "Display effects";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(183, 8);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(47, 16);
            this.label10.TabIndex = 82;
            this.label10.Text = "Texture";
            // 
            // enableCheckBox
            // 
            this.enableCheckBox.AutoSize = true;
            this.enableCheckBox.Location = new System.Drawing.Point(6, 6);
            this.enableCheckBox.Name = "enableCheckBox";
            this.enableCheckBox.Size = new System.Drawing.Size(62, 20);
            this.enableCheckBox.TabIndex = 0;
            this.enableCheckBox.Text = "Enable";
            this.enableCheckBox.UseVisualStyleBackColor = true;
            this.enableCheckBox.CheckedChanged += new System.EventHandler(this.OnEnableBgCheckChange);
            // 
            // broderTabPage
            // 
            this.broderTabPage.BackColor = System.Drawing.SystemColors.Control;
            this.broderTabPage.Controls.Add(this.colofulBorderGroupBox);
            this.broderTabPage.Controls.Add(this.colofulBorderCheckBox);
            this.broderTabPage.Location = new System.Drawing.Point(4, 25);
            this.broderTabPage.Name = "broderTabPage";
            this.broderTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.broderTabPage.Size = new System.Drawing.Size(830, 139);
            this.broderTabPage.TabIndex = 3;
            this.broderTabPage.Text = "Colorful border";
            // 
            // colofulBorderGroupBox
            // 
            this.colofulBorderGroupBox.Controls.Add(this.styleSizeCmb);
            this.colofulBorderGroupBox.Controls.Add(this.borderEffectsCmb);
            this.colofulBorderGroupBox.Controls.Add(this.borderSpeedCmb);
            this.colofulBorderGroupBox.Controls.Add(this.borderStyleCmb);
            this.colofulBorderGroupBox.Controls.Add(this.label19);
            this.colofulBorderGroupBox.Controls.Add(this.label5);
            this.colofulBorderGroupBox.Controls.Add(this.label18);
            this.colofulBorderGroupBox.Location = new System.Drawing.Point(6, 25);
            this.colofulBorderGroupBox.Name = "colofulBorderGroupBox";
            this.colofulBorderGroupBox.Size = new System.Drawing.Size(818, 114);
            this.colofulBorderGroupBox.TabIndex = 35;
            this.colofulBorderGroupBox.TabStop = false;
            // 
            // styleSizeCmb
            // 
            this.styleSizeCmb.BaseColor = System.Drawing.SystemColors.Control;
            this.styleSizeCmb.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.styleSizeCmb.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.styleSizeCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.styleSizeCmb.FormattingEnabled = true;
            this.styleSizeCmb.Location = new System.Drawing.Point(159, 23);
            this.styleSizeCmb.Name = "styleSizeCmb";
            this.styleSizeCmb.Size = new System.Drawing.Size(40, 22);
            this.styleSizeCmb.TabIndex = 77;
            this.styleSizeCmb.WaterText = "";
            this.styleSizeCmb.SelectedIndexChanged += new System.EventHandler(this.OnBroderStyleSizeChanged);
            // 
            // borderEffectsCmb
            // 
            this.borderEffectsCmb.BaseColor = System.Drawing.SystemColors.Control;
            this.borderEffectsCmb.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.borderEffectsCmb.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.borderEffectsCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.borderEffectsCmb.FormattingEnabled = true;
            this.borderEffectsCmb.Location = new System.Drawing.Point(6, 70);
            this.borderEffectsCmb.Name = "borderEffectsCmb";
            this.borderEffectsCmb.Size = new System.Drawing.Size(193, 22);
            this.borderEffectsCmb.TabIndex = 76;
            this.borderEffectsCmb.WaterText = "";
            this.borderEffectsCmb.SelectedIndexChanged += new System.EventHandler(this.OnBroderEffectsChanged);
            // 
            // borderSpeedCmb
            // 
            this.borderSpeedCmb.BaseColor = System.Drawing.SystemColors.Control;
            this.borderSpeedCmb.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.borderSpeedCmb.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.borderSpeedCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.borderSpeedCmb.FormattingEnabled = true;
            this.borderSpeedCmb.Location = new System.Drawing.Point(237, 70);
            this.borderSpeedCmb.Name = "borderSpeedCmb";
            this.borderSpeedCmb.Size = new System.Drawing.Size(124, 22);
            this.borderSpeedCmb.TabIndex = 75;
            this.borderSpeedCmb.WaterText = "";
            this.borderSpeedCmb.SelectedIndexChanged += new System.EventHandler(this.OnBroderSpeedChanged);
            // 
            // borderStyleCmb
            // 
            this.borderStyleCmb.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.borderStyleCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.borderStyleCmb.FormattingEnabled = true;
            this.borderStyleCmb.Location = new System.Drawing.Point(6, 23);
            this.borderStyleCmb.Name = "borderStyleCmb";
            this.borderStyleCmb.Size = new System.Drawing.Size(147, 22);
            this.borderStyleCmb.TabIndex = 28;
            this.borderStyleCmb.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.OnBorderStyleDrawItem);
            this.borderStyleCmb.SelectedIndexChanged += new System.EventHandler(this.OnBroderStyleChanged);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(3, 8);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(70, 16);
            this.label19.TabIndex = 27;
            this.label19.Text = "Border style";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(234, 54);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(77, 16);
            this.label5.TabIndex = 31;
            this.label5.Text = "Border speed";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(3, 54);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(81, 16);
            this.label18.TabIndex = 29;
            this.label18.Text = "Border effects";
            // 
            // colofulBorderCheckBox
            // 
            this.colofulBorderCheckBox.AutoSize = true;
            this.colofulBorderCheckBox.Location = new System.Drawing.Point(6, 6);
            this.colofulBorderCheckBox.Name = "colofulBorderCheckBox";
            this.colofulBorderCheckBox.Size = new System.Drawing.Size(62, 20);
            this.colofulBorderCheckBox.TabIndex = 34;
            this.colofulBorderCheckBox.Text = "Enable";
            this.colofulBorderCheckBox.UseVisualStyleBackColor = true;
            this.colofulBorderCheckBox.CheckedChanged += new System.EventHandler(this.OnBorderChecked);
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList.ImageSize = new System.Drawing.Size(64, 8);
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // ColorfulSubtitleView
            // 
            this.Controls.Add(this.tabControl);
            this.Font = new System.Drawing.Font("微软雅黑", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ColorfulSubtitleView";
            this.Size = new System.Drawing.Size(838, 165);
            this.groupBoxAttri.ResumeLayout(false);
            this.groupBoxAttri.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.groupBoxDisplayEffects.ResumeLayout(false);
            this.groupBoxDisplayEffects.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alphaProgressTrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownStayTime)).EndInit();
            this.groupBoxLocation.ResumeLayout(false);
            this.groupBoxLocation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownW)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownX)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.baseTabPage.ResumeLayout(false);
            this.colofulTabPage.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.colorfulPictureBox)).EndInit();
            this.colorsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.countNumericUpDown)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hollowStayTimeCmb)).EndInit();
            this.bgTabPage.ResumeLayout(false);
            this.bgTabPage.PerformLayout();
            this.bgGroupBox.ResumeLayout(false);
            this.bgGroupBox.PerformLayout();
            this.broderTabPage.ResumeLayout(false);
            this.broderTabPage.PerformLayout();
            this.colofulBorderGroupBox.ResumeLayout(false);
            this.colofulBorderGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
