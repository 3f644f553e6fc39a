namespace LedshowYQ.PopView
{
    partial class ProgramView
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgramView));
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.chkBox_program_Thur = new System.Windows.Forms.CheckBox();
            this.chkBox_program_Sat = new System.Windows.Forms.CheckBox();
            this.chkBox_program_Tues = new System.Windows.Forms.CheckBox();
            this.chkBox_program_Sun = new System.Windows.Forms.CheckBox();
            this.chkBox_program_Wed = new System.Windows.Forms.CheckBox();
            this.chkBox_program_Fri = new System.Windows.Forms.CheckBox();
            this.chkBox_program_Mon = new System.Windows.Forms.CheckBox();
            this.chkBox_program_WeekSetup = new System.Windows.Forms.CheckBox();
            this.dtPik_program_PlayPeriod_End = new System.Windows.Forms.DateTimePicker();
            this.dtPik_program_PlayPeriod_Start = new System.Windows.Forms.DateTimePicker();
            this.chkBox_program_PlayPeriod = new System.Windows.Forms.CheckBox();
            this.groupBox_PlayMode = new System.Windows.Forms.GroupBox();
            this.shareProgramLabel = new System.Windows.Forms.Label();
            this.lab_ProgramName = new System.Windows.Forms.Label();
            this.programOrderPlayRadioBtn = new System.Windows.Forms.RadioButton();
            this.lab_program_times = new System.Windows.Forms.Label();
            this.lab_program_second = new System.Windows.Forms.Label();
            this.programPlayTimeRadioBtn = new System.Windows.Forms.RadioButton();
            this.dtPik_program_PlayAging_End = new System.Windows.Forms.DateTimePicker();
            this.programPlayTimeNumUpDown = new System.Windows.Forms.NumericUpDown();
            this.programOderPlayNumUpDown = new System.Windows.Forms.NumericUpDown();
            this.dtPik_program_PlayAging_Start = new System.Windows.Forms.DateTimePicker();
            this.chkBox_program_PlayAging = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.bgColorComboBox = new LedshowYQ.Preview.ColorComBox.ColorCombox();
            this.bgMusicToolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStpBtnOpen = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator27 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStpBtnUp = new System.Windows.Forms.ToolStripButton();
            this.toolStpBtnDown = new System.Windows.Forms.ToolStripButton();
            this.toolStpBtnDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripSeparator();
            this.bgGroupBox = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.audioListBox = new System.Windows.Forms.ListBox();
            this.skinPictureBox1 = new CCWin.SkinControl.SkinPictureBox();
            this.bgMusicCheckBox = new System.Windows.Forms.CheckBox();
            this.bgColorCheckBox = new System.Windows.Forms.CheckBox();
            this.volumeTrackBar = new CCWin.SkinControl.SkinTrackBar();
            this.volumeLabel = new System.Windows.Forms.Label();
            this.borderGroupBox = new System.Windows.Forms.GroupBox();
            this.borderSpeedCmb = new CCWin.SkinControl.SkinComboBox();
            this.borderEffectsCmb = new CCWin.SkinControl.SkinComboBox();
            this.styleSizeCmb = new CCWin.SkinControl.SkinComboBox();
            this.borderStyleCmb = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.borderCheckBox = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.groupBox_PlayMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.programPlayTimeNumUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.programOderPlayNumUpDown)).BeginInit();
            this.bgMusicToolStrip.SuspendLayout();
            this.bgGroupBox.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.skinPictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.volumeTrackBar)).BeginInit();
            this.borderGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // nameTextBox
            // 
            this.nameTextBox.Location = new System.Drawing.Point(6, 36);
            this.nameTextBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Size = new System.Drawing.Size(212, 25);
            this.nameTextBox.TabIndex = 8;
            this.nameTextBox.TextChanged += new System.EventHandler(this.OnNameTextChange);
            // 
            // chkBox_program_Thur
            // 
            this.chkBox_program_Thur.AutoSize = true;
            this.chkBox_program_Thur.Checked = true;
            this.chkBox_program_Thur.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBox_program_Thur.Location = new System.Drawing.Point(438, 61);
            this.chkBox_program_Thur.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkBox_program_Thur.Name = "chkBox_program_Thur";
            this.chkBox_program_Thur.Size = new System.Drawing.Size(65, 24);
            this.chkBox_program_Thur.TabIndex = 7;
            this.chkBox_program_Thur.Text = "Thur.";
            this.chkBox_program_Thur.UseVisualStyleBackColor = true;
            this.chkBox_program_Thur.CheckedChanged += new System.EventHandler(this.OnChkBoxThurCheckedChanged);
            // 
            // chkBox_program_Sat
            // 
            this.chkBox_program_Sat.AutoSize = true;
            this.chkBox_program_Sat.Checked = true;
            this.chkBox_program_Sat.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBox_program_Sat.Location = new System.Drawing.Point(296, 84);
            this.chkBox_program_Sat.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkBox_program_Sat.Name = "chkBox_program_Sat";
            this.chkBox_program_Sat.Size = new System.Drawing.Size(55, 24);
            this.chkBox_program_Sat.TabIndex = 7;
            this.chkBox_program_Sat.Text = "Sat.";
            this.chkBox_program_Sat.UseVisualStyleBackColor = true;
            this.chkBox_program_Sat.CheckedChanged += new System.EventHandler(this.OnChkBoxSatCheckedChanged);
            // 
            // chkBox_program_Tues
            // 
            this.chkBox_program_Tues.AutoSize = true;
            this.chkBox_program_Tues.Checked = true;
            this.chkBox_program_Tues.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBox_program_Tues.Location = new System.Drawing.Point(296, 61);
            this.chkBox_program_Tues.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkBox_program_Tues.Name = "chkBox_program_Tues";
            this.chkBox_program_Tues.Size = new System.Drawing.Size(65, 24);
            this.chkBox_program_Tues.TabIndex = 7;
            this.chkBox_program_Tues.Text = "Tues.";
            this.chkBox_program_Tues.UseVisualStyleBackColor = true;
            this.chkBox_program_Tues.CheckedChanged += new System.EventHandler(this.OnChkBoxTuesCheckedChanged);
            // 
            // chkBox_program_Sun
            // 
            this.chkBox_program_Sun.AutoSize = true;
            this.chkBox_program_Sun.Checked = true;
            this.chkBox_program_Sun.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBox_program_Sun.Location = new System.Drawing.Point(367, 84);
            this.chkBox_program_Sun.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkBox_program_Sun.Name = "chkBox_program_Sun";
            this.chkBox_program_Sun.Size = new System.Drawing.Size(60, 24);
            this.chkBox_program_Sun.TabIndex = 7;
            this.chkBox_program_Sun.Text = "Sun.";
            this.chkBox_program_Sun.UseVisualStyleBackColor = true;
            this.chkBox_program_Sun.CheckedChanged += new System.EventHandler(this.OnChkBoxSunCheckedChanged);
            // 
            // chkBox_program_Wed
            // 
            this.chkBox_program_Wed.AutoSize = true;
            this.chkBox_program_Wed.Checked = true;
            this.chkBox_program_Wed.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBox_program_Wed.Location = new System.Drawing.Point(367, 61);
            this.chkBox_program_Wed.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkBox_program_Wed.Name = "chkBox_program_Wed";
            this.chkBox_program_Wed.Size = new System.Drawing.Size(65, 24);
            this.chkBox_program_Wed.TabIndex = 7;
            this.chkBox_program_Wed.Text = "Wed.";
            this.chkBox_program_Wed.UseVisualStyleBackColor = true;
            this.chkBox_program_Wed.CheckedChanged += new System.EventHandler(this.OnChkBoxWedCheckedChanged);
            // 
            // chkBox_program_Fri
            // 
            this.chkBox_program_Fri.AutoSize = true;
            this.chkBox_program_Fri.Checked = true;
            this.chkBox_program_Fri.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBox_program_Fri.Location = new System.Drawing.Point(224, 84);
            this.chkBox_program_Fri.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkBox_program_Fri.Name = "chkBox_program_Fri";
            this.chkBox_program_Fri.Size = new System.Drawing.Size(50, 24);
            this.chkBox_program_Fri.TabIndex = 7;
            this.chkBox_program_Fri.Text = "Fri.";
            this.chkBox_program_Fri.UseVisualStyleBackColor = true;
            this.chkBox_program_Fri.CheckedChanged += new System.EventHandler(this.OnChkBoxFriCheckedChanged);
            // 
            // chkBox_program_Mon
            // 
            this.chkBox_program_Mon.AutoSize = true;
            this.chkBox_program_Mon.Checked = true;
            this.chkBox_program_Mon.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBox_program_Mon.Location = new System.Drawing.Point(224, 61);
            this.chkBox_program_Mon.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkBox_program_Mon.Name = "chkBox_program_Mon";
            this.chkBox_program_Mon.Size = new System.Drawing.Size(66, 24);
            this.chkBox_program_Mon.TabIndex = 7;
            this.chkBox_program_Mon.Text = "Mon.";
            this.chkBox_program_Mon.UseVisualStyleBackColor = true;
            this.chkBox_program_Mon.CheckedChanged += new System.EventHandler(this.OnChkBoxMonCheckedChanged);
            // 
            // chkBox_program_WeekSetup
            // 
            this.chkBox_program_WeekSetup.AutoSize = true;
            this.chkBox_program_WeekSetup.Location = new System.Drawing.Point(224, 37);
            this.chkBox_program_WeekSetup.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkBox_program_WeekSetup.Name = "chkBox_program_WeekSetup";
            this.chkBox_program_WeekSetup.Size = new System.Drawing.Size(112, 24);
            this.chkBox_program_WeekSetup.TabIndex = 6;
            this.chkBox_program_WeekSetup.Text = "Week Setup";
            this.chkBox_program_WeekSetup.UseVisualStyleBackColor = true;
            this.chkBox_program_WeekSetup.CheckedChanged += new System.EventHandler(this.OnChkBoxWeekSetupCheckedChanged);
            // 
            // dtPik_program_PlayPeriod_End
            // 
            this.dtPik_program_PlayPeriod_End.CustomFormat = "";
            this.dtPik_program_PlayPeriod_End.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtPik_program_PlayPeriod_End.Location = new System.Drawing.Point(333, 137);
            this.dtPik_program_PlayPeriod_End.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dtPik_program_PlayPeriod_End.Name = "dtPik_program_PlayPeriod_End";
            this.dtPik_program_PlayPeriod_End.ShowUpDown = true;
            this.dtPik_program_PlayPeriod_End.Size = new System.Drawing.Size(103, 25);
            this.dtPik_program_PlayPeriod_End.TabIndex = 7;
            this.toolTip1.SetToolTip(this.dtPik_program_PlayPeriod_End, "End Time");
            this.dtPik_program_PlayPeriod_End.Value = new System.DateTime(2014, 3, 27, 0, 0, 0, 0);
            this.dtPik_program_PlayPeriod_End.ValueChanged += new System.EventHandler(this.OnPlayPeriodEndValueChanged);
            // 
            // dtPik_program_PlayPeriod_Start
            // 
            this.dtPik_program_PlayPeriod_Start.CustomFormat = "";
            this.dtPik_program_PlayPeriod_Start.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtPik_program_PlayPeriod_Start.Location = new System.Drawing.Point(224, 137);
            this.dtPik_program_PlayPeriod_Start.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dtPik_program_PlayPeriod_Start.Name = "dtPik_program_PlayPeriod_Start";
            this.dtPik_program_PlayPeriod_Start.ShowUpDown = true;
            this.dtPik_program_PlayPeriod_Start.Size = new System.Drawing.Size(103, 25);
            this.dtPik_program_PlayPeriod_Start.TabIndex = 7;
            this.toolTip1.SetToolTip(this.dtPik_program_PlayPeriod_Start, "Start Time");
            this.dtPik_program_PlayPeriod_Start.Value = new System.DateTime(2014, 3, 27, 0, 0, 0, 0);
            this.dtPik_program_PlayPeriod_Start.ValueChanged += new System.EventHandler(this.OnPlayPeriodStartValueChanged);
            // 
            // chkBox_program_PlayPeriod
            // 
            this.chkBox_program_PlayPeriod.AutoSize = true;
            this.chkBox_program_PlayPeriod.Location = new System.Drawing.Point(224, 116);
            this.chkBox_program_PlayPeriod.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkBox_program_PlayPeriod.Name = "chkBox_program_PlayPeriod";
            this.chkBox_program_PlayPeriod.Size = new System.Drawing.Size(107, 24);
            this.chkBox_program_PlayPeriod.TabIndex = 6;
            this.chkBox_program_PlayPeriod.Text = "Play Period";
            this.chkBox_program_PlayPeriod.UseVisualStyleBackColor = true;
            this.chkBox_program_PlayPeriod.CheckedChanged += new System.EventHandler(this.OnChkBoxPlayPeriodCheckedChanged);
            // 
            // groupBox_PlayMode
            // 
            this.groupBox_PlayMode.Controls.Add(this.shareProgramLabel);
            this.groupBox_PlayMode.Controls.Add(this.chkBox_program_Thur);
            this.groupBox_PlayMode.Controls.Add(this.nameTextBox);
            this.groupBox_PlayMode.Controls.Add(this.dtPik_program_PlayPeriod_End);
            this.groupBox_PlayMode.Controls.Add(this.chkBox_program_Sat);
            this.groupBox_PlayMode.Controls.Add(this.lab_ProgramName);
            this.groupBox_PlayMode.Controls.Add(this.chkBox_program_Tues);
            this.groupBox_PlayMode.Controls.Add(this.programOrderPlayRadioBtn);
            this.groupBox_PlayMode.Controls.Add(this.dtPik_program_PlayPeriod_Start);
            this.groupBox_PlayMode.Controls.Add(this.chkBox_program_Sun);
            this.groupBox_PlayMode.Controls.Add(this.lab_program_times);
            this.groupBox_PlayMode.Controls.Add(this.chkBox_program_Wed);
            this.groupBox_PlayMode.Controls.Add(this.chkBox_program_Fri);
            this.groupBox_PlayMode.Controls.Add(this.lab_program_second);
            this.groupBox_PlayMode.Controls.Add(this.chkBox_program_Mon);
            this.groupBox_PlayMode.Controls.Add(this.programPlayTimeRadioBtn);
            this.groupBox_PlayMode.Controls.Add(this.chkBox_program_WeekSetup);
            this.groupBox_PlayMode.Controls.Add(this.dtPik_program_PlayAging_End);
            this.groupBox_PlayMode.Controls.Add(this.chkBox_program_PlayPeriod);
            this.groupBox_PlayMode.Controls.Add(this.programPlayTimeNumUpDown);
            this.groupBox_PlayMode.Controls.Add(this.programOderPlayNumUpDown);
            this.groupBox_PlayMode.Controls.Add(this.dtPik_program_PlayAging_Start);
            this.groupBox_PlayMode.Controls.Add(this.chkBox_program_PlayAging);
            this.groupBox_PlayMode.Location = new System.Drawing.Point(0, -3);
            this.groupBox_PlayMode.Margin = new System.Windows.Forms.Padding(0);
            this.groupBox_PlayMode.Name = "groupBox_PlayMode";
            this.groupBox_PlayMode.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox_PlayMode.Size = new System.Drawing.Size(503, 168);
            this.groupBox_PlayMode.TabIndex = 10;
            this.groupBox_PlayMode.TabStop = false;
            // 
            // shareProgramLabel
            // 
            this.shareProgramLabel.AutoSize = true;
            this.shareProgramLabel.ForeColor = System.Drawing.Color.Red;
            this.shareProgramLabel.Location = new System.Drawing.Point(0, 0);
            this.shareProgramLabel.Name = "shareProgramLabel";
            this.shareProgramLabel.Size = new System.Drawing.Size(0, 20);
            this.shareProgramLabel.TabIndex = 17;
            this.shareProgramLabel.Visible = false;
            // 
            // lab_ProgramName
            // 
            this.lab_ProgramName.AutoSize = true;
            this.lab_ProgramName.Location = new System.Drawing.Point(3, 20);
            this.lab_ProgramName.Name = "lab_ProgramName";
            this.lab_ProgramName.Size = new System.Drawing.Size(49, 20);
            this.lab_ProgramName.TabIndex = 7;
            this.lab_ProgramName.Text = "Name";
            // 
            // programOrderPlayRadioBtn
            // 
            this.programOrderPlayRadioBtn.AutoSize = true;
            this.programOrderPlayRadioBtn.Location = new System.Drawing.Point(6, 63);
            this.programOrderPlayRadioBtn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.programOrderPlayRadioBtn.Name = "programOrderPlayRadioBtn";
            this.programOrderPlayRadioBtn.Size = new System.Drawing.Size(100, 24);
            this.programOrderPlayRadioBtn.TabIndex = 3;
            this.programOrderPlayRadioBtn.TabStop = true;
            this.programOrderPlayRadioBtn.Text = "Order Play";
            this.programOrderPlayRadioBtn.UseVisualStyleBackColor = true;
            this.programOrderPlayRadioBtn.CheckedChanged += new System.EventHandler(this.OnRadioBtnOrderPlayCheckedChanged);
            // 
            // lab_program_times
            // 
            this.lab_program_times.AutoSize = true;
            this.lab_program_times.Location = new System.Drawing.Point(73, 86);
            this.lab_program_times.Name = "lab_program_times";
            this.lab_program_times.Size = new System.Drawing.Size(45, 20);
            this.lab_program_times.TabIndex = 1;
            this.lab_program_times.Text = "times";
            // 
            // lab_program_second
            // 
            this.lab_program_second.AutoSize = true;
            this.lab_program_second.Location = new System.Drawing.Point(172, 86);
            this.lab_program_second.Name = "lab_program_second";
            this.lab_program_second.Size = new System.Drawing.Size(57, 20);
            this.lab_program_second.TabIndex = 1;
            this.lab_program_second.Text = "second";
            // 
            // programPlayTimeRadioBtn
            // 
            this.programPlayTimeRadioBtn.AutoSize = true;
            this.programPlayTimeRadioBtn.Location = new System.Drawing.Point(115, 63);
            this.programPlayTimeRadioBtn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.programPlayTimeRadioBtn.Name = "programPlayTimeRadioBtn";
            this.programPlayTimeRadioBtn.Size = new System.Drawing.Size(95, 24);
            this.programPlayTimeRadioBtn.TabIndex = 3;
            this.programPlayTimeRadioBtn.TabStop = true;
            this.programPlayTimeRadioBtn.Text = "Play Time";
            this.programPlayTimeRadioBtn.UseVisualStyleBackColor = true;
            this.programPlayTimeRadioBtn.CheckedChanged += new System.EventHandler(this.OnRadioBtnPlayTimeCheckedChanged);
            // 
            // dtPik_program_PlayAging_End
            // 
            this.dtPik_program_PlayAging_End.CustomFormat = "";
            this.dtPik_program_PlayAging_End.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtPik_program_PlayAging_End.Location = new System.Drawing.Point(115, 137);
            this.dtPik_program_PlayAging_End.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dtPik_program_PlayAging_End.Name = "dtPik_program_PlayAging_End";
            this.dtPik_program_PlayAging_End.ShowUpDown = true;
            this.dtPik_program_PlayAging_End.Size = new System.Drawing.Size(103, 25);
            this.dtPik_program_PlayAging_End.TabIndex = 7;
            this.toolTip1.SetToolTip(this.dtPik_program_PlayAging_End, "End Date");
            this.dtPik_program_PlayAging_End.ValueChanged += new System.EventHandler(this.OnPlayAgingEndValueChanged);
            // 
            // programPlayTimeNumUpDown
            // 
            this.programPlayTimeNumUpDown.Location = new System.Drawing.Point(115, 84);
            this.programPlayTimeNumUpDown.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.programPlayTimeNumUpDown.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.programPlayTimeNumUpDown.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.programPlayTimeNumUpDown.Name = "programPlayTimeNumUpDown";
            this.programPlayTimeNumUpDown.Size = new System.Drawing.Size(51, 25);
            this.programPlayTimeNumUpDown.TabIndex = 4;
            this.programPlayTimeNumUpDown.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.programPlayTimeNumUpDown.ValueChanged += new System.EventHandler(this.OnNumUpDownPlayTimeValueChanged);
            // 
            // programOderPlayNumUpDown
            // 
            this.programOderPlayNumUpDown.Location = new System.Drawing.Point(6, 84);
            this.programOderPlayNumUpDown.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.programOderPlayNumUpDown.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.programOderPlayNumUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.programOderPlayNumUpDown.Name = "programOderPlayNumUpDown";
            this.programOderPlayNumUpDown.Size = new System.Drawing.Size(61, 25);
            this.programOderPlayNumUpDown.TabIndex = 4;
            this.programOderPlayNumUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.programOderPlayNumUpDown.ValueChanged += new System.EventHandler(this.OnNumUpDownOderPlayValueChanged);
            // 
            // dtPik_program_PlayAging_Start
            // 
            this.dtPik_program_PlayAging_Start.CustomFormat = "";
            this.dtPik_program_PlayAging_Start.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtPik_program_PlayAging_Start.Location = new System.Drawing.Point(6, 137);
            this.dtPik_program_PlayAging_Start.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dtPik_program_PlayAging_Start.Name = "dtPik_program_PlayAging_Start";
            this.dtPik_program_PlayAging_Start.ShowUpDown = true;
            this.dtPik_program_PlayAging_Start.Size = new System.Drawing.Size(103, 25);
            this.dtPik_program_PlayAging_Start.TabIndex = 7;
            this.toolTip1.SetToolTip(this.dtPik_program_PlayAging_Start, "Start Date");
            this.dtPik_program_PlayAging_Start.ValueChanged += new System.EventHandler(this.OnPlayAgingStartValueChanged);
            // 
            // chkBox_program_PlayAging
            // 
            this.chkBox_program_PlayAging.AutoSize = true;
            this.chkBox_program_PlayAging.Location = new System.Drawing.Point(6, 116);
            this.chkBox_program_PlayAging.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkBox_program_PlayAging.Name = "chkBox_program_PlayAging";
            this.chkBox_program_PlayAging.Size = new System.Drawing.Size(104, 24);
            this.chkBox_program_PlayAging.TabIndex = 6;
            this.chkBox_program_PlayAging.Text = "Play Aging";
            this.chkBox_program_PlayAging.UseVisualStyleBackColor = true;
            this.chkBox_program_PlayAging.CheckedChanged += new System.EventHandler(this.OnChkBoxPlayAgingCheckedChanged);
            // 
            // bgColorComboBox
            // 
            this.bgColorComboBox.BackColor = System.Drawing.Color.Black;
            this.bgColorComboBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.bgColorComboBox.Location = new System.Drawing.Point(165, 11);
            this.bgColorComboBox.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.bgColorComboBox.Name = "bgColorComboBox";
            this.bgColorComboBox.SelectColor = System.Drawing.Color.Black;
            this.bgColorComboBox.Size = new System.Drawing.Size(36, 20);
            this.bgColorComboBox.TabIndex = 53;
            this.toolTip1.SetToolTip(this.bgColorComboBox, "Background color");
            this.bgColorComboBox.Click += new System.EventHandler(this.OnBgColor);
            // 
            // bgMusicToolStrip
            // 
            this.bgMusicToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.bgMusicToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.bgMusicToolStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.bgMusicToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStpBtnOpen,
            this.toolStripSeparator27,
            this.toolStpBtnUp,
            this.toolStpBtnDown,
            this.toolStpBtnDelete,
            this.toolStripButton1});
            this.bgMusicToolStrip.Location = new System.Drawing.Point(6, 47);
            this.bgMusicToolStrip.Name = "bgMusicToolStrip";
            this.bgMusicToolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.bgMusicToolStrip.Size = new System.Drawing.Size(111, 27);
            this.bgMusicToolStrip.TabIndex = 9;
            this.bgMusicToolStrip.Text = "toolStrip1";
            // 
            // toolStpBtnOpen
            // 
            this.toolStpBtnOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStpBtnOpen.Image = ((System.Drawing.Image)(resources.GetObject("toolStpBtnOpen.Image")));
            this.toolStpBtnOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStpBtnOpen.Name = "toolStpBtnOpen";
            this.toolStpBtnOpen.Size = new System.Drawing.Size(24, 24);
            this.toolStpBtnOpen.Text = "Add";
            this.toolStpBtnOpen.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStpBtnOpen.Click += new System.EventHandler(this.OnOpenClick);
            // 
            // toolStripSeparator27
            // 
            this.toolStripSeparator27.Name = "toolStripSeparator27";
            this.toolStripSeparator27.Size = new System.Drawing.Size(6, 27);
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
            this.toolStpBtnDelete.Click += new System.EventHandler(this.OnDeleteBGMusic);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(6, 27);
            // 
            // bgGroupBox
            // 
            this.bgGroupBox.Controls.Add(this.panel1);
            this.bgGroupBox.Controls.Add(this.skinPictureBox1);
            this.bgGroupBox.Controls.Add(this.bgMusicCheckBox);
            this.bgGroupBox.Controls.Add(this.bgColorCheckBox);
            this.bgGroupBox.Controls.Add(this.bgColorComboBox);
            this.bgGroupBox.Controls.Add(this.bgMusicToolStrip);
            this.bgGroupBox.Controls.Add(this.volumeTrackBar);
            this.bgGroupBox.Controls.Add(this.volumeLabel);
            this.bgGroupBox.Location = new System.Drawing.Point(506, -3);
            this.bgGroupBox.Name = "bgGroupBox";
            this.bgGroupBox.Size = new System.Drawing.Size(329, 168);
            this.bgGroupBox.TabIndex = 16;
            this.bgGroupBox.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.audioListBox);
            this.panel1.Location = new System.Drawing.Point(6, 74);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(317, 91);
            this.panel1.TabIndex = 59;
            // 
            // audioListBox
            // 
            this.audioListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.audioListBox.FormattingEnabled = true;
            this.audioListBox.ItemHeight = 19;
            this.audioListBox.Location = new System.Drawing.Point(0, 0);
            this.audioListBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.audioListBox.Name = "audioListBox";
            this.audioListBox.Size = new System.Drawing.Size(317, 91);
            this.audioListBox.TabIndex = 10;
            this.audioListBox.Click += new System.EventHandler(this.OnListBoxClick);
            this.audioListBox.SelectedIndexChanged += new System.EventHandler(this.OnListBoxClick);
            // 
            // skinPictureBox1
            // 
            this.skinPictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.skinPictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("skinPictureBox1.Image")));
            this.skinPictureBox1.Location = new System.Drawing.Point(165, 32);
            this.skinPictureBox1.Name = "skinPictureBox1";
            this.skinPictureBox1.Size = new System.Drawing.Size(20, 17);
            this.skinPictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.skinPictureBox1.TabIndex = 58;
            this.skinPictureBox1.TabStop = false;
            // 
            // bgMusicCheckBox
            // 
            this.bgMusicCheckBox.AutoSize = true;
            this.bgMusicCheckBox.Location = new System.Drawing.Point(6, 29);
            this.bgMusicCheckBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.bgMusicCheckBox.Name = "bgMusicCheckBox";
            this.bgMusicCheckBox.Size = new System.Drawing.Size(156, 24);
            this.bgMusicCheckBox.TabIndex = 55;
            this.bgMusicCheckBox.Text = "Background music";
            this.bgMusicCheckBox.UseVisualStyleBackColor = true;
            this.bgMusicCheckBox.CheckedChanged += new System.EventHandler(this.OnBGMusicChecked);
            // 
            // bgColorCheckBox
            // 
            this.bgColorCheckBox.AutoSize = true;
            this.bgColorCheckBox.Location = new System.Drawing.Point(6, 10);
            this.bgColorCheckBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.bgColorCheckBox.Name = "bgColorCheckBox";
            this.bgColorCheckBox.Size = new System.Drawing.Size(151, 24);
            this.bgColorCheckBox.TabIndex = 54;
            this.bgColorCheckBox.Text = "Background color";
            this.bgColorCheckBox.UseVisualStyleBackColor = true;
            this.bgColorCheckBox.CheckedChanged += new System.EventHandler(this.OnBgColorCheckChange);
            // 
            // volumeTrackBar
            // 
            this.volumeTrackBar.AutoSize = false;
            this.volumeTrackBar.BackColor = System.Drawing.Color.Transparent;
            this.volumeTrackBar.Bar = ((System.Drawing.Image)(resources.GetObject("volumeTrackBar.Bar")));
            this.volumeTrackBar.BarStyle = CCWin.SkinControl.HSLTrackBarStyle.Img;
            this.volumeTrackBar.Location = new System.Drawing.Point(191, 29);
            this.volumeTrackBar.Name = "volumeTrackBar";
            this.volumeTrackBar.Size = new System.Drawing.Size(67, 21);
            this.volumeTrackBar.TabIndex = 56;
            this.volumeTrackBar.Track = ((System.Drawing.Image)(resources.GetObject("volumeTrackBar.Track")));
            this.volumeTrackBar.Scroll += new System.EventHandler(this.OnVolumeScroll);
            // 
            // volumeLabel
            // 
            this.volumeLabel.AutoSize = true;
            this.volumeLabel.Location = new System.Drawing.Point(264, 30);
            this.volumeLabel.Name = "volumeLabel";
            this.volumeLabel.Size = new System.Drawing.Size(33, 20);
            this.volumeLabel.TabIndex = 57;
            this.volumeLabel.Text = "100";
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
            this.borderGroupBox.Location = new System.Drawing.Point(838, -2);
            this.borderGroupBox.Name = "borderGroupBox";
            this.borderGroupBox.Size = new System.Drawing.Size(151, 168);
            this.borderGroupBox.TabIndex = 27;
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
            this.borderEffectsCmb.Location = new System.Drawing.Point(6, 89);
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
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 122);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(98, 20);
            this.label3.TabIndex = 24;
            this.label3.Text = "Border speed";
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
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 71);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(102, 20);
            this.label4.TabIndex = 18;
            this.label4.Text = "Border effects";
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList.ImageSize = new System.Drawing.Size(64, 8);
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // ProgramView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.borderGroupBox);
            this.Controls.Add(this.bgGroupBox);
            this.Controls.Add(this.groupBox_PlayMode);
            this.Font = new System.Drawing.Font("微软雅黑", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ProgramView";
            this.Size = new System.Drawing.Size(1155, 165);
            this.groupBox_PlayMode.ResumeLayout(false);
            this.groupBox_PlayMode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.programPlayTimeNumUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.programOderPlayNumUpDown)).EndInit();
            this.bgMusicToolStrip.ResumeLayout(false);
            this.bgMusicToolStrip.PerformLayout();
            this.bgGroupBox.ResumeLayout(false);
            this.bgGroupBox.PerformLayout();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.skinPictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.volumeTrackBar)).EndInit();
            this.borderGroupBox.ResumeLayout(false);
            this.borderGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TextBox nameTextBox;
        private System.Windows.Forms.CheckBox chkBox_program_Thur;
        private System.Windows.Forms.CheckBox chkBox_program_Sat;
        private System.Windows.Forms.CheckBox chkBox_program_Tues;
        private System.Windows.Forms.CheckBox chkBox_program_Sun;
        private System.Windows.Forms.CheckBox chkBox_program_Wed;
        private System.Windows.Forms.CheckBox chkBox_program_Fri;
        private System.Windows.Forms.CheckBox chkBox_program_Mon;
        private System.Windows.Forms.CheckBox chkBox_program_WeekSetup;
        private System.Windows.Forms.DateTimePicker dtPik_program_PlayPeriod_End;
        private System.Windows.Forms.DateTimePicker dtPik_program_PlayPeriod_Start;
        private System.Windows.Forms.CheckBox chkBox_program_PlayPeriod;
        private System.Windows.Forms.GroupBox groupBox_PlayMode;
        private System.Windows.Forms.RadioButton programOrderPlayRadioBtn;
        private System.Windows.Forms.Label lab_program_times;
        private System.Windows.Forms.Label lab_program_second;
        private System.Windows.Forms.RadioButton programPlayTimeRadioBtn;
        private System.Windows.Forms.NumericUpDown programPlayTimeNumUpDown;
        private System.Windows.Forms.NumericUpDown programOderPlayNumUpDown;
        private System.Windows.Forms.DateTimePicker dtPik_program_PlayAging_End;
        private System.Windows.Forms.CheckBox chkBox_program_PlayAging;
        private System.Windows.Forms.Label lab_ProgramName;
        private System.Windows.Forms.DateTimePicker dtPik_program_PlayAging_Start;
        private System.Windows.Forms.ToolStrip bgMusicToolStrip;
        private System.Windows.Forms.ToolStripButton toolStpBtnOpen;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator27;
        private System.Windows.Forms.ToolStripButton toolStpBtnUp;
        private System.Windows.Forms.ToolStripButton toolStpBtnDown;
        private System.Windows.Forms.ToolStripButton toolStpBtnDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripButton1;
        private System.Windows.Forms.ToolTip toolTip1;
        private LedshowYQ.Preview.ColorComBox.ColorCombox bgColorComboBox;
        private System.Windows.Forms.GroupBox bgGroupBox;
        private System.Windows.Forms.CheckBox bgColorCheckBox;
        private System.Windows.Forms.CheckBox bgMusicCheckBox;
        private CCWin.SkinControl.SkinPictureBox skinPictureBox1;
        private System.Windows.Forms.Label volumeLabel;
        private CCWin.SkinControl.SkinTrackBar volumeTrackBar;
        private System.Windows.Forms.Panel panel1;
        public System.Windows.Forms.ListBox audioListBox;
        private System.Windows.Forms.Label shareProgramLabel;
        private System.Windows.Forms.GroupBox borderGroupBox;
        private CCWin.SkinControl.SkinComboBox borderSpeedCmb;
        private CCWin.SkinControl.SkinComboBox borderEffectsCmb;
        private CCWin.SkinControl.SkinComboBox styleSizeCmb;
        private System.Windows.Forms.ComboBox borderStyleCmb;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox borderCheckBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ImageList imageList;
    }
}
