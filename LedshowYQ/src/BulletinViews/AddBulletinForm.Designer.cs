namespace LedshowYQ.BulletinViews
{
    partial class AddBulletinForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddBulletinForm));
            this.richTextBox = new System.Windows.Forms.RichTextBox();
            this.enterBtn = new System.Windows.Forms.Button();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.groupBoxLocation = new System.Windows.Forms.GroupBox();
            this.ttsCheckGroupBox = new LedshowYQ.UtilsView.CheckGroupBox();
            this.oneSkinComboBox = new CCWin.SkinControl.SkinComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.toneNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.ttsTimesNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.ttsEffectSkinComboBox = new CCWin.SkinControl.SkinComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.ttsSpeedNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.ttsIntervalNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.skinPictureBox1 = new CCWin.SkinControl.SkinPictureBox();
            this.ttsVolumeLabel = new System.Windows.Forms.Label();
            this.ttsVolumeTrackBar = new CCWin.SkinControl.SkinTrackBar();
            this.label4 = new System.Windows.Forms.Label();
            this.ttsTypeSkinComboBox = new CCWin.SkinControl.SkinComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.bulletinCheckGroupBox = new LedshowYQ.UtilsView.CheckGroupBox();
            this.groupBox_PlayPeriod = new System.Windows.Forms.GroupBox();
            this.dtPik_program_PlayPeriod_End = new System.Windows.Forms.DateTimePicker();
            this.dtPik_program_PlayPeriod_Start = new System.Windows.Forms.DateTimePicker();
            this.chkBox_program_PlayPeriod = new System.Windows.Forms.CheckBox();
            this.lab_program_playperiod_end = new System.Windows.Forms.Label();
            this.lab_program_playperiod_start = new System.Windows.Forms.Label();
            this.numUpDownDisplaySpeed = new System.Windows.Forms.ComboBox();
            this.groupBox_PlayAging = new System.Windows.Forms.GroupBox();
            this.dtPik_program_PlayAging_End = new System.Windows.Forms.DateTimePicker();
            this.dtPik_program_PlayAging_Start = new System.Windows.Forms.DateTimePicker();
            this.chkBox_program_PlayAging = new System.Windows.Forms.CheckBox();
            this.lab_program_PlayAging_End = new System.Windows.Forms.Label();
            this.lab_program_PlayAging_Start = new System.Windows.Forms.Label();
            this.labelName = new System.Windows.Forms.Label();
            this.numUpDownStayTime = new System.Windows.Forms.NumericUpDown();
            this.labelStayTime = new System.Windows.Forms.Label();
            this.cmbLayoutMode = new System.Windows.Forms.ComboBox();
            this.numUpDownH = new System.Windows.Forms.NumericUpDown();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.numUpDownY = new System.Windows.Forms.NumericUpDown();
            this.labelDisplayEffects = new System.Windows.Forms.Label();
            this.numUpDownW = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.numUpDownX = new System.Windows.Forms.NumericUpDown();
            this.cmbDisplayEffects = new System.Windows.Forms.ComboBox();
            this.labelH = new System.Windows.Forms.Label();
            this.labelDisplaySpeed = new System.Windows.Forms.Label();
            this.labelW = new System.Windows.Forms.Label();
            this.labelX = new System.Windows.Forms.Label();
            this.labelY = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.chkBox_ConverFlag = new System.Windows.Forms.CheckBox();
            this.statusStrip2 = new System.Windows.Forms.StatusStrip();
            this.statusToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.groupSendBtn = new System.Windows.Forms.Button();
            this.sendBtn = new System.Windows.Forms.Button();
            this.deleteBtn = new System.Windows.Forms.Button();
            this.cmbFontName = new System.Windows.Forms.ComboBox();
            this.cmbFontCode = new System.Windows.Forms.ComboBox();
            this.numUpDownFontSize = new System.Windows.Forms.NumericUpDown();
            this.numUpDownAlpha = new System.Windows.Forms.NumericUpDown();
            this.checkBoxBackground = new System.Windows.Forms.CheckBox();
            this.colorComboBoxFont = new LedshowYQ.Preview.ColorComBox.ColorCombox();
            this.colorComboBoxBG = new LedshowYQ.Preview.ColorComBox.ColorCombox();
            this.trackBarAlpha = new CCWin.SkinControl.SkinTrackBar();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBoxLocation.SuspendLayout();
            this.ttsCheckGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.toneNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ttsTimesNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ttsSpeedNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ttsIntervalNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.skinPictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ttsVolumeTrackBar)).BeginInit();
            this.bulletinCheckGroupBox.SuspendLayout();
            this.groupBox_PlayPeriod.SuspendLayout();
            this.groupBox_PlayAging.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownStayTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownW)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownX)).BeginInit();
            this.statusStrip2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownFontSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownAlpha)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarAlpha)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // richTextBox
            // 
            this.richTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.richTextBox.Location = new System.Drawing.Point(0, 36);
            this.richTextBox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.richTextBox.MaxLength = 1000;
            this.richTextBox.Name = "richTextBox";
            this.richTextBox.Size = new System.Drawing.Size(702, 112);
            this.richTextBox.TabIndex = 1;
            this.richTextBox.Text = "";
            // 
            // enterBtn
            // 
            this.enterBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.enterBtn.Location = new System.Drawing.Point(464, 400);
            this.enterBtn.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.enterBtn.Name = "enterBtn";
            this.enterBtn.Size = new System.Drawing.Size(112, 39);
            this.enterBtn.TabIndex = 2;
            this.enterBtn.Text = "Enter";
            this.enterBtn.UseVisualStyleBackColor = true;
            this.enterBtn.Visible = false;
            this.enterBtn.Click += new System.EventHandler(this.OnEnterBtnClick);
            // 
            // cancelBtn
            // 
            this.cancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBtn.Location = new System.Drawing.Point(584, 400);
            this.cancelBtn.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(112, 39);
            this.cancelBtn.TabIndex = 3;
            this.cancelBtn.Text = "Cancel";
            this.cancelBtn.UseVisualStyleBackColor = true;
            // 
            // groupBoxLocation
            // 
            this.groupBoxLocation.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxLocation.Controls.Add(this.ttsCheckGroupBox);
            this.groupBoxLocation.Controls.Add(this.bulletinCheckGroupBox);
            this.groupBoxLocation.Location = new System.Drawing.Point(4, 147);
            this.groupBoxLocation.Margin = new System.Windows.Forms.Padding(0);
            this.groupBoxLocation.Name = "groupBoxLocation";
            this.groupBoxLocation.Padding = new System.Windows.Forms.Padding(0);
            this.groupBoxLocation.Size = new System.Drawing.Size(695, 245);
            this.groupBoxLocation.TabIndex = 24;
            this.groupBoxLocation.TabStop = false;
            // 
            // ttsCheckGroupBox
            // 
            this.ttsCheckGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ttsCheckGroupBox.Controls.Add(this.oneSkinComboBox);
            this.ttsCheckGroupBox.Controls.Add(this.label8);
            this.ttsCheckGroupBox.Controls.Add(this.toneNumericUpDown);
            this.ttsCheckGroupBox.Controls.Add(this.label7);
            this.ttsCheckGroupBox.Controls.Add(this.ttsTimesNumericUpDown);
            this.ttsCheckGroupBox.Controls.Add(this.ttsEffectSkinComboBox);
            this.ttsCheckGroupBox.Controls.Add(this.label6);
            this.ttsCheckGroupBox.Controls.Add(this.ttsSpeedNumericUpDown);
            this.ttsCheckGroupBox.Controls.Add(this.ttsIntervalNumericUpDown);
            this.ttsCheckGroupBox.Controls.Add(this.label5);
            this.ttsCheckGroupBox.Controls.Add(this.skinPictureBox1);
            this.ttsCheckGroupBox.Controls.Add(this.ttsVolumeLabel);
            this.ttsCheckGroupBox.Controls.Add(this.ttsVolumeTrackBar);
            this.ttsCheckGroupBox.Controls.Add(this.label4);
            this.ttsCheckGroupBox.Controls.Add(this.ttsTypeSkinComboBox);
            this.ttsCheckGroupBox.Controls.Add(this.label2);
            this.ttsCheckGroupBox.Controls.Add(this.label3);
            this.ttsCheckGroupBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ttsCheckGroupBox.Location = new System.Drawing.Point(3, 176);
            this.ttsCheckGroupBox.Name = "ttsCheckGroupBox";
            this.ttsCheckGroupBox.Size = new System.Drawing.Size(689, 64);
            this.ttsCheckGroupBox.TabIndex = 26;
            this.ttsCheckGroupBox.TabStop = false;
            this.ttsCheckGroupBox.Text = "Voice broadcast";
            // 
            // oneSkinComboBox
            // 
            this.oneSkinComboBox.BaseColor = System.Drawing.SystemColors.Control;
            this.oneSkinComboBox.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.oneSkinComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.oneSkinComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.oneSkinComboBox.FormattingEnabled = true;
            this.oneSkinComboBox.Location = new System.Drawing.Point(231, 37);
            this.oneSkinComboBox.Name = "oneSkinComboBox";
            this.oneSkinComboBox.Size = new System.Drawing.Size(106, 24);
            this.oneSkinComboBox.TabIndex = 93;
            this.oneSkinComboBox.WaterText = "";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(228, 19);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(94, 17);
            this.label8.TabIndex = 92;
            this.label8.Text = "Digital reading";
            // 
            // toneNumericUpDown
            // 
            this.toneNumericUpDown.Location = new System.Drawing.Point(252, 70);
            this.toneNumericUpDown.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.toneNumericUpDown.Name = "toneNumericUpDown";
            this.toneNumericUpDown.Size = new System.Drawing.Size(51, 23);
            this.toneNumericUpDown.TabIndex = 91;
            this.toneNumericUpDown.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.toneNumericUpDown.Visible = false;
            this.toneNumericUpDown.ValueChanged += new System.EventHandler(this.OnTTSToneChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(249, 50);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(37, 17);
            this.label7.TabIndex = 90;
            this.label7.Text = "Tone";
            this.label7.Visible = false;
            // 
            // ttsTimesNumericUpDown
            // 
            this.ttsTimesNumericUpDown.Location = new System.Drawing.Point(344, 38);
            this.ttsTimesNumericUpDown.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.ttsTimesNumericUpDown.Name = "ttsTimesNumericUpDown";
            this.ttsTimesNumericUpDown.Size = new System.Drawing.Size(51, 23);
            this.ttsTimesNumericUpDown.TabIndex = 89;
            this.ttsTimesNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // ttsEffectSkinComboBox
            // 
            this.ttsEffectSkinComboBox.BaseColor = System.Drawing.SystemColors.Control;
            this.ttsEffectSkinComboBox.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.ttsEffectSkinComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.ttsEffectSkinComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ttsEffectSkinComboBox.FormattingEnabled = true;
            this.ttsEffectSkinComboBox.Location = new System.Drawing.Point(572, 37);
            this.ttsEffectSkinComboBox.Name = "ttsEffectSkinComboBox";
            this.ttsEffectSkinComboBox.Size = new System.Drawing.Size(103, 24);
            this.ttsEffectSkinComboBox.TabIndex = 88;
            this.ttsEffectSkinComboBox.Visible = false;
            this.ttsEffectSkinComboBox.WaterText = "";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(569, 19);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(46, 17);
            this.label6.TabIndex = 87;
            this.label6.Text = "Effects";
            this.label6.Visible = false;
            // 
            // ttsSpeedNumericUpDown
            // 
            this.ttsSpeedNumericUpDown.Location = new System.Drawing.Point(572, 73);
            this.ttsSpeedNumericUpDown.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.ttsSpeedNumericUpDown.Name = "ttsSpeedNumericUpDown";
            this.ttsSpeedNumericUpDown.Size = new System.Drawing.Size(51, 23);
            this.ttsSpeedNumericUpDown.TabIndex = 86;
            this.ttsSpeedNumericUpDown.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.ttsSpeedNumericUpDown.Visible = false;
            this.ttsSpeedNumericUpDown.ValueChanged += new System.EventHandler(this.OnTTSSpeedChanged);
            // 
            // ttsIntervalNumericUpDown
            // 
            this.ttsIntervalNumericUpDown.Location = new System.Drawing.Point(403, 38);
            this.ttsIntervalNumericUpDown.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.ttsIntervalNumericUpDown.Name = "ttsIntervalNumericUpDown";
            this.ttsIntervalNumericUpDown.Size = new System.Drawing.Size(51, 23);
            this.ttsIntervalNumericUpDown.TabIndex = 85;
            this.ttsIntervalNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(400, 19);
            this.label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 17);
            this.label5.TabIndex = 84;
            this.label5.Text = "Interval(s)";
            // 
            // skinPictureBox1
            // 
            this.skinPictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.skinPictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("skinPictureBox1.Image")));
            this.skinPictureBox1.Location = new System.Drawing.Point(461, 44);
            this.skinPictureBox1.Name = "skinPictureBox1";
            this.skinPictureBox1.Size = new System.Drawing.Size(20, 17);
            this.skinPictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.skinPictureBox1.TabIndex = 83;
            this.skinPictureBox1.TabStop = false;
            // 
            // ttsVolumeLabel
            // 
            this.ttsVolumeLabel.AutoSize = true;
            this.ttsVolumeLabel.Location = new System.Drawing.Point(560, 40);
            this.ttsVolumeLabel.Name = "ttsVolumeLabel";
            this.ttsVolumeLabel.Size = new System.Drawing.Size(29, 17);
            this.ttsVolumeLabel.TabIndex = 82;
            this.ttsVolumeLabel.Text = "100";
            // 
            // ttsVolumeTrackBar
            // 
            this.ttsVolumeTrackBar.AutoSize = false;
            this.ttsVolumeTrackBar.BackColor = System.Drawing.Color.Transparent;
            this.ttsVolumeTrackBar.Bar = ((System.Drawing.Image)(resources.GetObject("ttsVolumeTrackBar.Bar")));
            this.ttsVolumeTrackBar.BarStyle = CCWin.SkinControl.HSLTrackBarStyle.Img;
            this.ttsVolumeTrackBar.Location = new System.Drawing.Point(487, 37);
            this.ttsVolumeTrackBar.Name = "ttsVolumeTrackBar";
            this.ttsVolumeTrackBar.Size = new System.Drawing.Size(67, 26);
            this.ttsVolumeTrackBar.TabIndex = 81;
            this.ttsVolumeTrackBar.Track = ((System.Drawing.Image)(resources.GetObject("ttsVolumeTrackBar.Track")));
            this.ttsVolumeTrackBar.Value = 50;
            this.ttsVolumeTrackBar.Scroll += new System.EventHandler(this.OnTTSVolumeChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(341, 19);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(39, 17);
            this.label4.TabIndex = 79;
            this.label4.Text = "times";
            // 
            // ttsTypeSkinComboBox
            // 
            this.ttsTypeSkinComboBox.BaseColor = System.Drawing.SystemColors.Control;
            this.ttsTypeSkinComboBox.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.ttsTypeSkinComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.ttsTypeSkinComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ttsTypeSkinComboBox.FormattingEnabled = true;
            this.ttsTypeSkinComboBox.Location = new System.Drawing.Point(7, 37);
            this.ttsTypeSkinComboBox.Name = "ttsTypeSkinComboBox";
            this.ttsTypeSkinComboBox.Size = new System.Drawing.Size(216, 24);
            this.ttsTypeSkinComboBox.TabIndex = 78;
            this.ttsTypeSkinComboBox.WaterText = "";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(569, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(45, 17);
            this.label2.TabIndex = 75;
            this.label2.Text = "Speed";
            this.label2.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(4, 19);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(40, 17);
            this.label3.TabIndex = 76;
            this.label3.Text = "Voice";
            // 
            // bulletinCheckGroupBox
            // 
            this.bulletinCheckGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bulletinCheckGroupBox.Controls.Add(this.groupBox_PlayPeriod);
            this.bulletinCheckGroupBox.Controls.Add(this.numUpDownDisplaySpeed);
            this.bulletinCheckGroupBox.Controls.Add(this.groupBox_PlayAging);
            this.bulletinCheckGroupBox.Controls.Add(this.labelName);
            this.bulletinCheckGroupBox.Controls.Add(this.numUpDownStayTime);
            this.bulletinCheckGroupBox.Controls.Add(this.labelStayTime);
            this.bulletinCheckGroupBox.Controls.Add(this.cmbLayoutMode);
            this.bulletinCheckGroupBox.Controls.Add(this.numUpDownH);
            this.bulletinCheckGroupBox.Controls.Add(this.textBoxName);
            this.bulletinCheckGroupBox.Controls.Add(this.numUpDownY);
            this.bulletinCheckGroupBox.Controls.Add(this.labelDisplayEffects);
            this.bulletinCheckGroupBox.Controls.Add(this.numUpDownW);
            this.bulletinCheckGroupBox.Controls.Add(this.label1);
            this.bulletinCheckGroupBox.Controls.Add(this.numUpDownX);
            this.bulletinCheckGroupBox.Controls.Add(this.cmbDisplayEffects);
            this.bulletinCheckGroupBox.Controls.Add(this.labelH);
            this.bulletinCheckGroupBox.Controls.Add(this.labelDisplaySpeed);
            this.bulletinCheckGroupBox.Controls.Add(this.labelW);
            this.bulletinCheckGroupBox.Controls.Add(this.labelX);
            this.bulletinCheckGroupBox.Controls.Add(this.labelY);
            this.bulletinCheckGroupBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bulletinCheckGroupBox.Location = new System.Drawing.Point(3, 9);
            this.bulletinCheckGroupBox.Name = "bulletinCheckGroupBox";
            this.bulletinCheckGroupBox.Size = new System.Drawing.Size(689, 163);
            this.bulletinCheckGroupBox.TabIndex = 25;
            this.bulletinCheckGroupBox.TabStop = false;
            this.bulletinCheckGroupBox.Text = "Text display";
            this.bulletinCheckGroupBox.CheckedChanged += new System.EventHandler(this.OnDisplayTextCheckChange);
            // 
            // groupBox_PlayPeriod
            // 
            this.groupBox_PlayPeriod.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox_PlayPeriod.Controls.Add(this.dtPik_program_PlayPeriod_End);
            this.groupBox_PlayPeriod.Controls.Add(this.dtPik_program_PlayPeriod_Start);
            this.groupBox_PlayPeriod.Controls.Add(this.chkBox_program_PlayPeriod);
            this.groupBox_PlayPeriod.Controls.Add(this.lab_program_playperiod_end);
            this.groupBox_PlayPeriod.Controls.Add(this.lab_program_playperiod_start);
            this.groupBox_PlayPeriod.Location = new System.Drawing.Point(411, 89);
            this.groupBox_PlayPeriod.Margin = new System.Windows.Forms.Padding(0);
            this.groupBox_PlayPeriod.Name = "groupBox_PlayPeriod";
            this.groupBox_PlayPeriod.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupBox_PlayPeriod.Size = new System.Drawing.Size(275, 69);
            this.groupBox_PlayPeriod.TabIndex = 22;
            this.groupBox_PlayPeriod.TabStop = false;
            this.groupBox_PlayPeriod.Text = "Play Aging";
            // 
            // dtPik_program_PlayPeriod_End
            // 
            this.dtPik_program_PlayPeriod_End.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtPik_program_PlayPeriod_End.Location = new System.Drawing.Point(143, 38);
            this.dtPik_program_PlayPeriod_End.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.dtPik_program_PlayPeriod_End.Name = "dtPik_program_PlayPeriod_End";
            this.dtPik_program_PlayPeriod_End.ShowUpDown = true;
            this.dtPik_program_PlayPeriod_End.Size = new System.Drawing.Size(127, 23);
            this.dtPik_program_PlayPeriod_End.TabIndex = 7;
            this.dtPik_program_PlayPeriod_End.Value = new System.DateTime(2014, 3, 27, 0, 0, 0, 0);
            this.dtPik_program_PlayPeriod_End.ValueChanged += new System.EventHandler(this.OnPlayPeriodEndValueChanged);
            // 
            // dtPik_program_PlayPeriod_Start
            // 
            this.dtPik_program_PlayPeriod_Start.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtPik_program_PlayPeriod_Start.Location = new System.Drawing.Point(9, 38);
            this.dtPik_program_PlayPeriod_Start.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.dtPik_program_PlayPeriod_Start.Name = "dtPik_program_PlayPeriod_Start";
            this.dtPik_program_PlayPeriod_Start.ShowUpDown = true;
            this.dtPik_program_PlayPeriod_Start.Size = new System.Drawing.Size(126, 23);
            this.dtPik_program_PlayPeriod_Start.TabIndex = 7;
            this.dtPik_program_PlayPeriod_Start.Value = new System.DateTime(2014, 3, 27, 0, 0, 0, 0);
            this.dtPik_program_PlayPeriod_Start.ValueChanged += new System.EventHandler(this.OnPlayPeriodStartValueChanged);
            // 
            // chkBox_program_PlayPeriod
            // 
            this.chkBox_program_PlayPeriod.AutoSize = true;
            this.chkBox_program_PlayPeriod.Location = new System.Drawing.Point(9, -3);
            this.chkBox_program_PlayPeriod.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkBox_program_PlayPeriod.Name = "chkBox_program_PlayPeriod";
            this.chkBox_program_PlayPeriod.Size = new System.Drawing.Size(92, 21);
            this.chkBox_program_PlayPeriod.TabIndex = 6;
            this.chkBox_program_PlayPeriod.Text = "Play Period";
            this.chkBox_program_PlayPeriod.UseVisualStyleBackColor = true;
            this.chkBox_program_PlayPeriod.CheckedChanged += new System.EventHandler(this.OnChkBoxPlayPeriodCheckedChanged);
            // 
            // lab_program_playperiod_end
            // 
            this.lab_program_playperiod_end.AutoSize = true;
            this.lab_program_playperiod_end.Location = new System.Drawing.Point(139, 17);
            this.lab_program_playperiod_end.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lab_program_playperiod_end.Name = "lab_program_playperiod_end";
            this.lab_program_playperiod_end.Size = new System.Drawing.Size(30, 17);
            this.lab_program_playperiod_end.TabIndex = 1;
            this.lab_program_playperiod_end.Text = "End";
            // 
            // lab_program_playperiod_start
            // 
            this.lab_program_playperiod_start.AutoSize = true;
            this.lab_program_playperiod_start.Location = new System.Drawing.Point(5, 17);
            this.lab_program_playperiod_start.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lab_program_playperiod_start.Name = "lab_program_playperiod_start";
            this.lab_program_playperiod_start.Size = new System.Drawing.Size(35, 17);
            this.lab_program_playperiod_start.TabIndex = 1;
            this.lab_program_playperiod_start.Text = "Start";
            // 
            // numUpDownDisplaySpeed
            // 
            this.numUpDownDisplaySpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.numUpDownDisplaySpeed.FormattingEnabled = true;
            this.numUpDownDisplaySpeed.Location = new System.Drawing.Point(231, 84);
            this.numUpDownDisplaySpeed.Name = "numUpDownDisplaySpeed";
            this.numUpDownDisplaySpeed.Size = new System.Drawing.Size(164, 25);
            this.numUpDownDisplaySpeed.TabIndex = 24;
            // 
            // groupBox_PlayAging
            // 
            this.groupBox_PlayAging.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox_PlayAging.Controls.Add(this.dtPik_program_PlayAging_End);
            this.groupBox_PlayAging.Controls.Add(this.dtPik_program_PlayAging_Start);
            this.groupBox_PlayAging.Controls.Add(this.chkBox_program_PlayAging);
            this.groupBox_PlayAging.Controls.Add(this.lab_program_PlayAging_End);
            this.groupBox_PlayAging.Controls.Add(this.lab_program_PlayAging_Start);
            this.groupBox_PlayAging.Location = new System.Drawing.Point(411, 19);
            this.groupBox_PlayAging.Margin = new System.Windows.Forms.Padding(0);
            this.groupBox_PlayAging.Name = "groupBox_PlayAging";
            this.groupBox_PlayAging.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupBox_PlayAging.Size = new System.Drawing.Size(275, 70);
            this.groupBox_PlayAging.TabIndex = 23;
            this.groupBox_PlayAging.TabStop = false;
            this.groupBox_PlayAging.Text = "Play Aging";
            // 
            // dtPik_program_PlayAging_End
            // 
            this.dtPik_program_PlayAging_End.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtPik_program_PlayAging_End.Location = new System.Drawing.Point(143, 39);
            this.dtPik_program_PlayAging_End.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.dtPik_program_PlayAging_End.Name = "dtPik_program_PlayAging_End";
            this.dtPik_program_PlayAging_End.ShowUpDown = true;
            this.dtPik_program_PlayAging_End.Size = new System.Drawing.Size(127, 23);
            this.dtPik_program_PlayAging_End.TabIndex = 7;
            this.dtPik_program_PlayAging_End.ValueChanged += new System.EventHandler(this.OnPlayAgingEndValueChanged);
            // 
            // dtPik_program_PlayAging_Start
            // 
            this.dtPik_program_PlayAging_Start.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtPik_program_PlayAging_Start.Location = new System.Drawing.Point(8, 39);
            this.dtPik_program_PlayAging_Start.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.dtPik_program_PlayAging_Start.Name = "dtPik_program_PlayAging_Start";
            this.dtPik_program_PlayAging_Start.ShowUpDown = true;
            this.dtPik_program_PlayAging_Start.Size = new System.Drawing.Size(127, 23);
            this.dtPik_program_PlayAging_Start.TabIndex = 7;
            this.dtPik_program_PlayAging_Start.ValueChanged += new System.EventHandler(this.OnPlayAgingStartValueChanged);
            // 
            // chkBox_program_PlayAging
            // 
            this.chkBox_program_PlayAging.AutoSize = true;
            this.chkBox_program_PlayAging.Location = new System.Drawing.Point(9, 0);
            this.chkBox_program_PlayAging.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkBox_program_PlayAging.Name = "chkBox_program_PlayAging";
            this.chkBox_program_PlayAging.Size = new System.Drawing.Size(88, 21);
            this.chkBox_program_PlayAging.TabIndex = 6;
            this.chkBox_program_PlayAging.Text = "Play Aging";
            this.chkBox_program_PlayAging.UseVisualStyleBackColor = true;
            this.chkBox_program_PlayAging.CheckedChanged += new System.EventHandler(this.OnChkBoxPlayAgingCheckedChanged);
            // 
            // lab_program_PlayAging_End
            // 
            this.lab_program_PlayAging_End.AutoSize = true;
            this.lab_program_PlayAging_End.Location = new System.Drawing.Point(139, 19);
            this.lab_program_PlayAging_End.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lab_program_PlayAging_End.Name = "lab_program_PlayAging_End";
            this.lab_program_PlayAging_End.Size = new System.Drawing.Size(30, 17);
            this.lab_program_PlayAging_End.TabIndex = 1;
            this.lab_program_PlayAging_End.Text = "End";
            // 
            // lab_program_PlayAging_Start
            // 
            this.lab_program_PlayAging_Start.AutoSize = true;
            this.lab_program_PlayAging_Start.Location = new System.Drawing.Point(5, 19);
            this.lab_program_PlayAging_Start.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lab_program_PlayAging_Start.Name = "lab_program_PlayAging_Start";
            this.lab_program_PlayAging_Start.Size = new System.Drawing.Size(35, 17);
            this.lab_program_PlayAging_Start.TabIndex = 1;
            this.lab_program_PlayAging_Start.Text = "Start";
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(7, 19);
            this.labelName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(43, 17);
            this.labelName.TabIndex = 0;
            this.labelName.Text = "Name";
            // 
            // numUpDownStayTime
            // 
            this.numUpDownStayTime.Location = new System.Drawing.Point(231, 130);
            this.numUpDownStayTime.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.numUpDownStayTime.Maximum = new decimal(new int[] {
            128,
            0,
            0,
            0});
            this.numUpDownStayTime.Name = "numUpDownStayTime";
            this.numUpDownStayTime.Size = new System.Drawing.Size(164, 23);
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
            this.labelStayTime.Location = new System.Drawing.Point(228, 114);
            this.labelStayTime.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelStayTime.Name = "labelStayTime";
            this.labelStayTime.Size = new System.Drawing.Size(75, 17);
            this.labelStayTime.TabIndex = 0;
            this.labelStayTime.Text = "Stay time(s)";
            // 
            // cmbLayoutMode
            // 
            this.cmbLayoutMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLayoutMode.FormattingEnabled = true;
            this.cmbLayoutMode.Location = new System.Drawing.Point(7, 84);
            this.cmbLayoutMode.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cmbLayoutMode.Name = "cmbLayoutMode";
            this.cmbLayoutMode.Size = new System.Drawing.Size(140, 25);
            this.cmbLayoutMode.TabIndex = 5;
            this.cmbLayoutMode.SelectedIndexChanged += new System.EventHandler(this.OnLayoutModeSelctedIndxChange);
            // 
            // numUpDownH
            // 
            this.numUpDownH.Location = new System.Drawing.Point(172, 130);
            this.numUpDownH.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.numUpDownH.Name = "numUpDownH";
            this.numUpDownH.Size = new System.Drawing.Size(51, 23);
            this.numUpDownH.TabIndex = 2;
            this.numUpDownH.ValueChanged += new System.EventHandler(this.OnValueChanged);
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new System.Drawing.Point(7, 37);
            this.textBoxName.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(140, 23);
            this.textBoxName.TabIndex = 1;
            // 
            // numUpDownY
            // 
            this.numUpDownY.Location = new System.Drawing.Point(63, 130);
            this.numUpDownY.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.numUpDownY.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.numUpDownY.Name = "numUpDownY";
            this.numUpDownY.Size = new System.Drawing.Size(51, 23);
            this.numUpDownY.TabIndex = 2;
            this.numUpDownY.ValueChanged += new System.EventHandler(this.OnValueChanged);
            // 
            // labelDisplayEffects
            // 
            this.labelDisplayEffects.AutoSize = true;
            this.labelDisplayEffects.Location = new System.Drawing.Point(228, 19);
            this.labelDisplayEffects.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelDisplayEffects.Name = "labelDisplayEffects";
            this.labelDisplayEffects.Size = new System.Drawing.Size(92, 17);
            this.labelDisplayEffects.TabIndex = 0;
            this.labelDisplayEffects.Text = "Display effects";
            // 
            // numUpDownW
            // 
            this.numUpDownW.Location = new System.Drawing.Point(118, 130);
            this.numUpDownW.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.numUpDownW.Name = "numUpDownW";
            this.numUpDownW.Size = new System.Drawing.Size(51, 23);
            this.numUpDownW.TabIndex = 2;
            this.numUpDownW.ValueChanged += new System.EventHandler(this.OnValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 65);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(36, 17);
            this.label1.TabIndex = 4;
            this.label1.Text = "align";
            // 
            // numUpDownX
            // 
            this.numUpDownX.Location = new System.Drawing.Point(7, 130);
            this.numUpDownX.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.numUpDownX.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.numUpDownX.Name = "numUpDownX";
            this.numUpDownX.Size = new System.Drawing.Size(51, 23);
            this.numUpDownX.TabIndex = 2;
            this.numUpDownX.ValueChanged += new System.EventHandler(this.OnValueChanged);
            // 
            // cmbDisplayEffects
            // 
            this.cmbDisplayEffects.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDisplayEffects.FormattingEnabled = true;
            this.cmbDisplayEffects.Location = new System.Drawing.Point(231, 37);
            this.cmbDisplayEffects.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cmbDisplayEffects.Name = "cmbDisplayEffects";
            this.cmbDisplayEffects.Size = new System.Drawing.Size(164, 25);
            this.cmbDisplayEffects.TabIndex = 3;
            this.cmbDisplayEffects.SelectedIndexChanged += new System.EventHandler(this.OnEffectsSelectedIndexChange);
            // 
            // labelH
            // 
            this.labelH.AutoSize = true;
            this.labelH.Location = new System.Drawing.Point(169, 114);
            this.labelH.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelH.Name = "labelH";
            this.labelH.Size = new System.Drawing.Size(46, 17);
            this.labelH.TabIndex = 0;
            this.labelH.Text = "Height";
            // 
            // labelDisplaySpeed
            // 
            this.labelDisplaySpeed.AutoSize = true;
            this.labelDisplaySpeed.Location = new System.Drawing.Point(228, 65);
            this.labelDisplaySpeed.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelDisplaySpeed.Name = "labelDisplaySpeed";
            this.labelDisplaySpeed.Size = new System.Drawing.Size(90, 17);
            this.labelDisplaySpeed.TabIndex = 0;
            this.labelDisplaySpeed.Text = "Display speed";
            // 
            // labelW
            // 
            this.labelW.AutoSize = true;
            this.labelW.Location = new System.Drawing.Point(115, 114);
            this.labelW.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelW.Name = "labelW";
            this.labelW.Size = new System.Drawing.Size(42, 17);
            this.labelW.TabIndex = 0;
            this.labelW.Text = "Width";
            // 
            // labelX
            // 
            this.labelX.AutoSize = true;
            this.labelX.Location = new System.Drawing.Point(7, 114);
            this.labelX.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelX.Name = "labelX";
            this.labelX.Size = new System.Drawing.Size(16, 17);
            this.labelX.TabIndex = 0;
            this.labelX.Text = "X";
            // 
            // labelY
            // 
            this.labelY.AutoSize = true;
            this.labelY.Location = new System.Drawing.Point(60, 114);
            this.labelY.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelY.Name = "labelY";
            this.labelY.Size = new System.Drawing.Size(15, 17);
            this.labelY.TabIndex = 0;
            this.labelY.Text = "Y";
            // 
            // chkBox_ConverFlag
            // 
            this.chkBox_ConverFlag.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkBox_ConverFlag.AutoSize = true;
            this.chkBox_ConverFlag.Location = new System.Drawing.Point(7, 418);
            this.chkBox_ConverFlag.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkBox_ConverFlag.Name = "chkBox_ConverFlag";
            this.chkBox_ConverFlag.Size = new System.Drawing.Size(61, 21);
            this.chkBox_ConverFlag.TabIndex = 25;
            this.chkBox_ConverFlag.Text = "Cover";
            this.chkBox_ConverFlag.UseVisualStyleBackColor = true;
            this.chkBox_ConverFlag.Visible = false;
            // 
            // statusStrip2
            // 
            this.statusStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusToolStripStatusLabel,
            this.toolStripProgressBar});
            this.statusStrip2.Location = new System.Drawing.Point(0, 444);
            this.statusStrip2.Name = "statusStrip2";
            this.statusStrip2.Padding = new System.Windows.Forms.Padding(1, 0, 21, 0);
            this.statusStrip2.Size = new System.Drawing.Size(704, 35);
            this.statusStrip2.SizingGrip = false;
            this.statusStrip2.TabIndex = 28;
            this.statusStrip2.Text = "statusStrip2";
            // 
            // statusToolStripStatusLabel
            // 
            this.statusToolStripStatusLabel.AutoSize = false;
            this.statusToolStripStatusLabel.Name = "statusToolStripStatusLabel";
            this.statusToolStripStatusLabel.Size = new System.Drawing.Size(450, 30);
            this.statusToolStripStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripProgressBar
            // 
            this.toolStripProgressBar.Name = "toolStripProgressBar";
            this.toolStripProgressBar.Size = new System.Drawing.Size(180, 29);
            // 
            // groupSendBtn
            // 
            this.groupSendBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.groupSendBtn.Location = new System.Drawing.Point(306, 400);
            this.groupSendBtn.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupSendBtn.Name = "groupSendBtn";
            this.groupSendBtn.Size = new System.Drawing.Size(131, 39);
            this.groupSendBtn.TabIndex = 29;
            this.groupSendBtn.Text = "Group Setup";
            this.groupSendBtn.UseVisualStyleBackColor = true;
            this.groupSendBtn.Click += new System.EventHandler(this.OnGroupSend);
            // 
            // sendBtn
            // 
            this.sendBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.sendBtn.Location = new System.Drawing.Point(445, 400);
            this.sendBtn.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.sendBtn.Name = "sendBtn";
            this.sendBtn.Size = new System.Drawing.Size(131, 39);
            this.sendBtn.TabIndex = 30;
            this.sendBtn.Text = "Send";
            this.sendBtn.UseVisualStyleBackColor = true;
            this.sendBtn.Click += new System.EventHandler(this.OnSend);
            // 
            // deleteBtn
            // 
            this.deleteBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.deleteBtn.Location = new System.Drawing.Point(167, 400);
            this.deleteBtn.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.deleteBtn.Name = "deleteBtn";
            this.deleteBtn.Size = new System.Drawing.Size(131, 39);
            this.deleteBtn.TabIndex = 31;
            this.deleteBtn.Text = "Delete";
            this.deleteBtn.UseVisualStyleBackColor = true;
            this.deleteBtn.Click += new System.EventHandler(this.OnDeleteAll);
            // 
            // cmbFontName
            // 
            this.cmbFontName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFontName.FormattingEnabled = true;
            this.cmbFontName.Location = new System.Drawing.Point(4, 5);
            this.cmbFontName.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cmbFontName.Name = "cmbFontName";
            this.cmbFontName.Size = new System.Drawing.Size(144, 25);
            this.cmbFontName.TabIndex = 1;
            this.toolTip.SetToolTip(this.cmbFontName, "FontName");
            this.cmbFontName.SelectedIndexChanged += new System.EventHandler(this.OnFontSelectedChange);
            // 
            // cmbFontCode
            // 
            this.cmbFontCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFontCode.Enabled = false;
            this.cmbFontCode.FormattingEnabled = true;
            this.cmbFontCode.Items.AddRange(new object[] {
            "GB2312",
            "Unicode16",
            "GBK",
            "BIG5"});
            this.cmbFontCode.Location = new System.Drawing.Point(156, 5);
            this.cmbFontCode.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cmbFontCode.Name = "cmbFontCode";
            this.cmbFontCode.Size = new System.Drawing.Size(108, 25);
            this.cmbFontCode.TabIndex = 2;
            this.toolTip.SetToolTip(this.cmbFontCode, "FontCodec");
            // 
            // numUpDownFontSize
            // 
            this.numUpDownFontSize.Location = new System.Drawing.Point(272, 5);
            this.numUpDownFontSize.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.numUpDownFontSize.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.numUpDownFontSize.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numUpDownFontSize.Name = "numUpDownFontSize";
            this.numUpDownFontSize.Size = new System.Drawing.Size(42, 23);
            this.numUpDownFontSize.TabIndex = 3;
            this.toolTip.SetToolTip(this.numUpDownFontSize, "FontSize");
            this.numUpDownFontSize.Value = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.numUpDownFontSize.ValueChanged += new System.EventHandler(this.OnFontSizeValueChange);
            // 
            // numUpDownAlpha
            // 
            this.numUpDownAlpha.Location = new System.Drawing.Point(472, 6);
            this.numUpDownAlpha.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.numUpDownAlpha.Name = "numUpDownAlpha";
            this.numUpDownAlpha.Size = new System.Drawing.Size(47, 23);
            this.numUpDownAlpha.TabIndex = 9;
            this.toolTip.SetToolTip(this.numUpDownAlpha, "Transparency");
            this.numUpDownAlpha.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numUpDownAlpha.ValueChanged += new System.EventHandler(this.OnNumUpDownAlphaValueChanged);
            // 
            // checkBoxBackground
            // 
            this.checkBoxBackground.AutoSize = true;
            this.checkBoxBackground.Location = new System.Drawing.Point(521, 8);
            this.checkBoxBackground.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.checkBoxBackground.Name = "checkBoxBackground";
            this.checkBoxBackground.Size = new System.Drawing.Size(172, 21);
            this.checkBoxBackground.TabIndex = 10;
            this.checkBoxBackground.Text = "Transparent background";
            this.checkBoxBackground.UseVisualStyleBackColor = true;
            this.checkBoxBackground.CheckedChanged += new System.EventHandler(this.OnBackgroundTranspCheckedChange);
            // 
            // colorComboBoxFont
            // 
            this.colorComboBoxFont.BackColor = System.Drawing.Color.White;
            this.colorComboBoxFont.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorComboBoxFont.Location = new System.Drawing.Point(317, 6);
            this.colorComboBoxFont.Margin = new System.Windows.Forms.Padding(3, 13, 3, 13);
            this.colorComboBoxFont.Name = "colorComboBoxFont";
            this.colorComboBoxFont.SelectColor = System.Drawing.Color.White;
            this.colorComboBoxFont.Size = new System.Drawing.Size(36, 23);
            this.colorComboBoxFont.TabIndex = 65;
            this.colorComboBoxFont.Click += new System.EventHandler(this.OnFontColorChange);
            // 
            // colorComboBoxBG
            // 
            this.colorComboBoxBG.BackColor = System.Drawing.Color.Black;
            this.colorComboBoxBG.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorComboBoxBG.Location = new System.Drawing.Point(357, 6);
            this.colorComboBoxBG.Margin = new System.Windows.Forms.Padding(3, 17, 3, 17);
            this.colorComboBoxBG.Name = "colorComboBoxBG";
            this.colorComboBoxBG.SelectColor = System.Drawing.Color.Black;
            this.colorComboBoxBG.Size = new System.Drawing.Size(36, 23);
            this.colorComboBoxBG.TabIndex = 66;
            this.colorComboBoxBG.Click += new System.EventHandler(this.OnBgColorChange);
            // 
            // trackBarAlpha
            // 
            this.trackBarAlpha.AutoSize = false;
            this.trackBarAlpha.BackColor = System.Drawing.Color.Transparent;
            this.trackBarAlpha.Bar = ((System.Drawing.Image)(resources.GetObject("trackBarAlpha.Bar")));
            this.trackBarAlpha.BarStyle = CCWin.SkinControl.HSLTrackBarStyle.Img;
            this.trackBarAlpha.Location = new System.Drawing.Point(399, 10);
            this.trackBarAlpha.Name = "trackBarAlpha";
            this.trackBarAlpha.Size = new System.Drawing.Size(66, 17);
            this.trackBarAlpha.TabIndex = 31;
            this.toolTip.SetToolTip(this.trackBarAlpha, "Transparency");
            this.trackBarAlpha.Track = ((System.Drawing.Image)(resources.GetObject("trackBarAlpha.Track")));
            this.trackBarAlpha.Value = 100;
            this.trackBarAlpha.Scroll += new System.EventHandler(this.OnAlphaScroll);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.trackBarAlpha);
            this.panel1.Controls.Add(this.colorComboBoxBG);
            this.panel1.Controls.Add(this.colorComboBoxFont);
            this.panel1.Controls.Add(this.checkBoxBackground);
            this.panel1.Controls.Add(this.numUpDownAlpha);
            this.panel1.Controls.Add(this.numUpDownFontSize);
            this.panel1.Controls.Add(this.cmbFontCode);
            this.panel1.Controls.Add(this.cmbFontName);
            this.panel1.Location = new System.Drawing.Point(0, 1);
            this.panel1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(704, 37);
            this.panel1.TabIndex = 0;
            // 
            // AddBulletinForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(704, 479);
            this.Controls.Add(this.deleteBtn);
            this.Controls.Add(this.groupSendBtn);
            this.Controls.Add(this.sendBtn);
            this.Controls.Add(this.statusStrip2);
            this.Controls.Add(this.chkBox_ConverFlag);
            this.Controls.Add(this.groupBoxLocation);
            this.Controls.Add(this.cancelBtn);
            this.Controls.Add(this.enterBtn);
            this.Controls.Add(this.richTextBox);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddBulletinForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Bulletin";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.Load += new System.EventHandler(this.OnLoad);
            this.groupBoxLocation.ResumeLayout(false);
            this.ttsCheckGroupBox.ResumeLayout(false);
            this.ttsCheckGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.toneNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ttsTimesNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ttsSpeedNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ttsIntervalNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.skinPictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ttsVolumeTrackBar)).EndInit();
            this.bulletinCheckGroupBox.ResumeLayout(false);
            this.bulletinCheckGroupBox.PerformLayout();
            this.groupBox_PlayPeriod.ResumeLayout(false);
            this.groupBox_PlayPeriod.PerformLayout();
            this.groupBox_PlayAging.ResumeLayout(false);
            this.groupBox_PlayAging.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownStayTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownW)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownX)).EndInit();
            this.statusStrip2.ResumeLayout(false);
            this.statusStrip2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownFontSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownAlpha)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarAlpha)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button enterBtn;
        private System.Windows.Forms.Button cancelBtn;
        private System.Windows.Forms.RichTextBox richTextBox;
        private System.Windows.Forms.GroupBox groupBoxLocation;
        private System.Windows.Forms.ComboBox cmbLayoutMode;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numUpDownStayTime;
        private System.Windows.Forms.ComboBox cmbDisplayEffects;
        private System.Windows.Forms.Label labelStayTime;
        private System.Windows.Forms.NumericUpDown numUpDownH;
        private System.Windows.Forms.NumericUpDown numUpDownY;
        private System.Windows.Forms.Label labelDisplaySpeed;
        private System.Windows.Forms.NumericUpDown numUpDownW;
        private System.Windows.Forms.NumericUpDown numUpDownX;
        private System.Windows.Forms.Label labelH;
        private System.Windows.Forms.Label labelDisplayEffects;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.Label labelW;
        private System.Windows.Forms.Label labelY;
        private System.Windows.Forms.Label labelX;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.GroupBox groupBox_PlayPeriod;
        private System.Windows.Forms.DateTimePicker dtPik_program_PlayPeriod_End;
        private System.Windows.Forms.DateTimePicker dtPik_program_PlayPeriod_Start;
        private System.Windows.Forms.CheckBox chkBox_program_PlayPeriod;
        private System.Windows.Forms.Label lab_program_playperiod_end;
        private System.Windows.Forms.Label lab_program_playperiod_start;
        private System.Windows.Forms.GroupBox groupBox_PlayAging;
        private System.Windows.Forms.DateTimePicker dtPik_program_PlayAging_End;
        private System.Windows.Forms.DateTimePicker dtPik_program_PlayAging_Start;
        private System.Windows.Forms.CheckBox chkBox_program_PlayAging;
        private System.Windows.Forms.Label lab_program_PlayAging_End;
        private System.Windows.Forms.Label lab_program_PlayAging_Start;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.CheckBox chkBox_ConverFlag;
        private System.Windows.Forms.ComboBox numUpDownDisplaySpeed;
        private LedshowYQ.UtilsView.CheckGroupBox bulletinCheckGroupBox;
        private LedshowYQ.UtilsView.CheckGroupBox ttsCheckGroupBox;
        private System.Windows.Forms.Label label4;
        private CCWin.SkinControl.SkinComboBox ttsTypeSkinComboBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown ttsIntervalNumericUpDown;
        private System.Windows.Forms.Label label5;
        private CCWin.SkinControl.SkinPictureBox skinPictureBox1;
        private System.Windows.Forms.Label ttsVolumeLabel;
        private CCWin.SkinControl.SkinTrackBar ttsVolumeTrackBar;
        private System.Windows.Forms.NumericUpDown ttsSpeedNumericUpDown;
        private CCWin.SkinControl.SkinComboBox ttsEffectSkinComboBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown ttsTimesNumericUpDown;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.NumericUpDown toneNumericUpDown;
        private System.Windows.Forms.Label label7;
        private CCWin.SkinControl.SkinComboBox oneSkinComboBox;
        private System.Windows.Forms.StatusStrip statusStrip2;
        private System.Windows.Forms.ToolStripStatusLabel statusToolStripStatusLabel;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar;
        private System.Windows.Forms.Button groupSendBtn;
        private System.Windows.Forms.Button sendBtn;
        private System.Windows.Forms.Button deleteBtn;
        private System.Windows.Forms.ComboBox cmbFontName;
        private System.Windows.Forms.ComboBox cmbFontCode;
        private System.Windows.Forms.NumericUpDown numUpDownFontSize;
        private System.Windows.Forms.NumericUpDown numUpDownAlpha;
        private System.Windows.Forms.CheckBox checkBoxBackground;
        private LedshowYQ.Preview.ColorComBox.ColorCombox colorComboBoxFont;
        private LedshowYQ.Preview.ColorComBox.ColorCombox colorComboBoxBG;
        internal CCWin.SkinControl.SkinTrackBar trackBarAlpha;
        private System.Windows.Forms.Panel panel1;
    }
}
