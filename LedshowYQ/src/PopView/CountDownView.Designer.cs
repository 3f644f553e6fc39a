namespace LedshowYQ.PopView
{
    partial class CountDownView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CountDownView));
            this.groupBox_countdown_attri = new System.Windows.Forms.GroupBox();
            this.comboBoxFontName = new CCWin.SkinControl.SkinComboBox();
            this.chkBoxAdd = new System.Windows.Forms.CheckBox();
            this.colorComboBoxCustomfontcolor = new LedshowYQ.Preview.ColorComBox.ColorCombox();
            this.chkBoxDisplayunit = new System.Windows.Forms.CheckBox();
            this.radioBtnMultiLine = new System.Windows.Forms.RadioButton();
            this.colorComboBoxFontcolor = new LedshowYQ.Preview.ColorComBox.ColorCombox();
            this.dateTimePickerTargettime = new System.Windows.Forms.DateTimePicker();
            this.btnAlignRight = new System.Windows.Forms.Button();
            this.radioBtnSingleLine = new System.Windows.Forms.RadioButton();
            this.chkBoxSecondUnit = new System.Windows.Forms.CheckBox();
            this.dateTimePickerTargetdate = new System.Windows.Forms.DateTimePicker();
            this.labTargettime = new System.Windows.Forms.Label();
            this.btnUnderLine = new System.Windows.Forms.Button();
            this.tabBoxCustomtext = new System.Windows.Forms.TextBox();
            this.btnAlignCenter = new System.Windows.Forms.Button();
            this.btnItalic = new System.Windows.Forms.Button();
            this.chkBoxMinuteUnit = new System.Windows.Forms.CheckBox();
            this.btnAlignLeft = new System.Windows.Forms.Button();
            this.btnBold = new System.Windows.Forms.Button();
            this.chkBoxDayUnit = new System.Windows.Forms.CheckBox();
            this.chkBoxHourUnit = new System.Windows.Forms.CheckBox();
            this.txtBoxSecondUnit = new System.Windows.Forms.TextBox();
            this.txtBoxMinuteUnit = new System.Windows.Forms.TextBox();
            this.txtBoxHourUnit = new System.Windows.Forms.TextBox();
            this.txtBoxDayUnit = new System.Windows.Forms.TextBox();
            this.numUpDownFontSize = new System.Windows.Forms.NumericUpDown();
            this.labFont = new System.Windows.Forms.Label();
            this.chkBoxCustomText = new System.Windows.Forms.CheckBox();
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
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.borderStyleCmb = new System.Windows.Forms.ComboBox();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.borderGroupBox = new System.Windows.Forms.GroupBox();
            this.borderSpeedCmb = new CCWin.SkinControl.SkinComboBox();
            this.borderEffectsCmb = new CCWin.SkinControl.SkinComboBox();
            this.styleSizeCmb = new CCWin.SkinControl.SkinComboBox();
            this.borderCheckBox = new System.Windows.Forms.CheckBox();
            this.volumnLabel = new System.Windows.Forms.Label();
            this.shareProgramLabel = new System.Windows.Forms.Label();
            this.groupBox_countdown_attri.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownFontSize)).BeginInit();
            this.groupBoxLocation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownW)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownX)).BeginInit();
            this.borderGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox_countdown_attri
            // 
            this.groupBox_countdown_attri.Controls.Add(this.comboBoxFontName);
            this.groupBox_countdown_attri.Controls.Add(this.chkBoxAdd);
            this.groupBox_countdown_attri.Controls.Add(this.colorComboBoxCustomfontcolor);
            this.groupBox_countdown_attri.Controls.Add(this.chkBoxDisplayunit);
            this.groupBox_countdown_attri.Controls.Add(this.radioBtnMultiLine);
            this.groupBox_countdown_attri.Controls.Add(this.colorComboBoxFontcolor);
            this.groupBox_countdown_attri.Controls.Add(this.dateTimePickerTargettime);
            this.groupBox_countdown_attri.Controls.Add(this.btnAlignRight);
            this.groupBox_countdown_attri.Controls.Add(this.radioBtnSingleLine);
            this.groupBox_countdown_attri.Controls.Add(this.chkBoxSecondUnit);
            this.groupBox_countdown_attri.Controls.Add(this.dateTimePickerTargetdate);
            this.groupBox_countdown_attri.Controls.Add(this.labTargettime);
            this.groupBox_countdown_attri.Controls.Add(this.btnUnderLine);
            this.groupBox_countdown_attri.Controls.Add(this.tabBoxCustomtext);
            this.groupBox_countdown_attri.Controls.Add(this.btnAlignCenter);
            this.groupBox_countdown_attri.Controls.Add(this.btnItalic);
            this.groupBox_countdown_attri.Controls.Add(this.chkBoxMinuteUnit);
            this.groupBox_countdown_attri.Controls.Add(this.btnAlignLeft);
            this.groupBox_countdown_attri.Controls.Add(this.btnBold);
            this.groupBox_countdown_attri.Controls.Add(this.chkBoxDayUnit);
            this.groupBox_countdown_attri.Controls.Add(this.chkBoxHourUnit);
            this.groupBox_countdown_attri.Controls.Add(this.txtBoxSecondUnit);
            this.groupBox_countdown_attri.Controls.Add(this.txtBoxMinuteUnit);
            this.groupBox_countdown_attri.Controls.Add(this.txtBoxHourUnit);
            this.groupBox_countdown_attri.Controls.Add(this.txtBoxDayUnit);
            this.groupBox_countdown_attri.Controls.Add(this.numUpDownFontSize);
            this.groupBox_countdown_attri.Controls.Add(this.labFont);
            this.groupBox_countdown_attri.Controls.Add(this.chkBoxCustomText);
            this.groupBox_countdown_attri.Location = new System.Drawing.Point(125, -3);
            this.groupBox_countdown_attri.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox_countdown_attri.Name = "groupBox_countdown_attri";
            this.groupBox_countdown_attri.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox_countdown_attri.Size = new System.Drawing.Size(545, 168);
            this.groupBox_countdown_attri.TabIndex = 9;
            this.groupBox_countdown_attri.TabStop = false;
            // 
            // comboBoxFontName
            // 
            this.comboBoxFontName.BaseColor = System.Drawing.SystemColors.Control;
            this.comboBoxFontName.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.comboBoxFontName.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxFontName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFontName.FormattingEnabled = true;
            this.comboBoxFontName.Location = new System.Drawing.Point(3, 139);
            this.comboBoxFontName.Name = "comboBoxFontName";
            this.comboBoxFontName.Size = new System.Drawing.Size(114, 22);
            this.comboBoxFontName.TabIndex = 67;
            this.comboBoxFontName.WaterText = "";
            this.comboBoxFontName.SelectedIndexChanged += new System.EventHandler(this.OnControllerChanged);
            // 
            // chkBoxAdd
            // 
            this.chkBoxAdd.AutoSize = true;
            this.chkBoxAdd.Location = new System.Drawing.Point(404, 16);
            this.chkBoxAdd.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkBoxAdd.Name = "chkBoxAdd";
            this.chkBoxAdd.Size = new System.Drawing.Size(101, 20);
            this.chkBoxAdd.TabIndex = 0;
            this.chkBoxAdd.Text = "Accumulation";
            this.chkBoxAdd.UseVisualStyleBackColor = true;
            this.chkBoxAdd.CheckedChanged += new System.EventHandler(this.OnControllerChanged);
            // 
            // colorComboBoxCustomfontcolor
            // 
            this.colorComboBoxCustomfontcolor.BackColor = System.Drawing.Color.Yellow;
            this.colorComboBoxCustomfontcolor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorComboBoxCustomfontcolor.Location = new System.Drawing.Point(123, 89);
            this.colorComboBoxCustomfontcolor.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.colorComboBoxCustomfontcolor.Name = "colorComboBoxCustomfontcolor";
            this.colorComboBoxCustomfontcolor.SelectColor = System.Drawing.Color.Yellow;
            this.colorComboBoxCustomfontcolor.Size = new System.Drawing.Size(36, 20);
            this.colorComboBoxCustomfontcolor.TabIndex = 6;
            this.colorComboBoxCustomfontcolor.Click += new System.EventHandler(this.OnColorChanged);
            // 
            // chkBoxDisplayunit
            // 
            this.chkBoxDisplayunit.AutoSize = true;
            this.chkBoxDisplayunit.Location = new System.Drawing.Point(404, 38);
            this.chkBoxDisplayunit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkBoxDisplayunit.Name = "chkBoxDisplayunit";
            this.chkBoxDisplayunit.Size = new System.Drawing.Size(90, 20);
            this.chkBoxDisplayunit.TabIndex = 0;
            this.chkBoxDisplayunit.Text = "Display Unit";
            this.chkBoxDisplayunit.UseVisualStyleBackColor = true;
            this.chkBoxDisplayunit.CheckedChanged += new System.EventHandler(this.OnControllerChanged);
            // 
            // radioBtnMultiLine
            // 
            this.radioBtnMultiLine.AutoSize = true;
            this.radioBtnMultiLine.Location = new System.Drawing.Point(123, 18);
            this.radioBtnMultiLine.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radioBtnMultiLine.Name = "radioBtnMultiLine";
            this.radioBtnMultiLine.Size = new System.Drawing.Size(78, 20);
            this.radioBtnMultiLine.TabIndex = 2;
            this.radioBtnMultiLine.TabStop = true;
            this.radioBtnMultiLine.Text = "Multi-line";
            this.radioBtnMultiLine.UseVisualStyleBackColor = true;
            this.radioBtnMultiLine.CheckedChanged += new System.EventHandler(this.OnFixedtextCheckedChanged);
            // 
            // colorComboBoxFontcolor
            // 
            this.colorComboBoxFontcolor.BackColor = System.Drawing.Color.Yellow;
            this.colorComboBoxFontcolor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorComboBoxFontcolor.Location = new System.Drawing.Point(123, 140);
            this.colorComboBoxFontcolor.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.colorComboBoxFontcolor.Name = "colorComboBoxFontcolor";
            this.colorComboBoxFontcolor.SelectColor = System.Drawing.Color.Yellow;
            this.colorComboBoxFontcolor.Size = new System.Drawing.Size(36, 20);
            this.colorComboBoxFontcolor.TabIndex = 5;
            this.colorComboBoxFontcolor.Click += new System.EventHandler(this.OnColorChanged);
            // 
            // dateTimePickerTargettime
            // 
            this.dateTimePickerTargettime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTimePickerTargettime.Location = new System.Drawing.Point(278, 89);
            this.dateTimePickerTargettime.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dateTimePickerTargettime.Name = "dateTimePickerTargettime";
            this.dateTimePickerTargettime.ShowUpDown = true;
            this.dateTimePickerTargettime.Size = new System.Drawing.Size(90, 21);
            this.dateTimePickerTargettime.TabIndex = 7;
            this.dateTimePickerTargettime.ValueChanged += new System.EventHandler(this.OnDateTimePickerTargetTimeValueChanged);
            // 
            // btnAlignRight
            // 
            this.btnAlignRight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAlignRight.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAlignRight.ForeColor = System.Drawing.SystemColors.Control;
            this.btnAlignRight.Image = ((System.Drawing.Image)(resources.GetObject("btnAlignRight.Image")));
            this.btnAlignRight.Location = new System.Drawing.Point(350, 137);
            this.btnAlignRight.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnAlignRight.Name = "btnAlignRight";
            this.btnAlignRight.Size = new System.Drawing.Size(21, 28);
            this.btnAlignRight.TabIndex = 13;
            this.btnAlignRight.UseVisualStyleBackColor = true;
            this.btnAlignRight.Click += new System.EventHandler(this.btnAlignRight_Click);
            // 
            // radioBtnSingleLine
            // 
            this.radioBtnSingleLine.AutoSize = true;
            this.radioBtnSingleLine.Location = new System.Drawing.Point(6, 18);
            this.radioBtnSingleLine.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radioBtnSingleLine.Name = "radioBtnSingleLine";
            this.radioBtnSingleLine.Size = new System.Drawing.Size(58, 20);
            this.radioBtnSingleLine.TabIndex = 1;
            this.radioBtnSingleLine.TabStop = true;
            this.radioBtnSingleLine.Text = "Single";
            this.radioBtnSingleLine.UseVisualStyleBackColor = true;
            this.radioBtnSingleLine.CheckedChanged += new System.EventHandler(this.OnFixedtextCheckedChanged);
            // 
            // chkBoxSecondUnit
            // 
            this.chkBoxSecondUnit.AutoSize = true;
            this.chkBoxSecondUnit.Location = new System.Drawing.Point(404, 135);
            this.chkBoxSecondUnit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkBoxSecondUnit.Name = "chkBoxSecondUnit";
            this.chkBoxSecondUnit.Size = new System.Drawing.Size(15, 14);
            this.chkBoxSecondUnit.TabIndex = 0;
            this.chkBoxSecondUnit.UseVisualStyleBackColor = true;
            this.chkBoxSecondUnit.CheckedChanged += new System.EventHandler(this.chkBoxDayUnit_CheckedChanged);
            // 
            // dateTimePickerTargetdate
            // 
            this.dateTimePickerTargetdate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerTargetdate.Location = new System.Drawing.Point(166, 89);
            this.dateTimePickerTargetdate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dateTimePickerTargetdate.MaxDate = new System.DateTime(6050, 12, 31, 0, 0, 0, 0);
            this.dateTimePickerTargetdate.Name = "dateTimePickerTargetdate";
            this.dateTimePickerTargetdate.ShowUpDown = true;
            this.dateTimePickerTargetdate.Size = new System.Drawing.Size(106, 21);
            this.dateTimePickerTargetdate.TabIndex = 7;
            this.dateTimePickerTargetdate.Value = new System.DateTime(2014, 4, 11, 0, 0, 0, 0);
            this.dateTimePickerTargetdate.ValueChanged += new System.EventHandler(this.OnDateTimePickerTargetDateValueChanged);
            // 
            // labTargettime
            // 
            this.labTargettime.AutoSize = true;
            this.labTargettime.Location = new System.Drawing.Point(163, 71);
            this.labTargettime.Name = "labTargettime";
            this.labTargettime.Size = new System.Drawing.Size(67, 16);
            this.labTargettime.TabIndex = 3;
            this.labTargettime.Text = "Target time";
            // 
            // btnUnderLine
            // 
            this.btnUnderLine.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUnderLine.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnUnderLine.ForeColor = System.Drawing.SystemColors.Control;
            this.btnUnderLine.Image = ((System.Drawing.Image)(resources.GetObject("btnUnderLine.Image")));
            this.btnUnderLine.Location = new System.Drawing.Point(269, 137);
            this.btnUnderLine.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnUnderLine.Name = "btnUnderLine";
            this.btnUnderLine.Size = new System.Drawing.Size(21, 28);
            this.btnUnderLine.TabIndex = 14;
            this.btnUnderLine.UseVisualStyleBackColor = true;
            this.btnUnderLine.Click += new System.EventHandler(this.btnUnderLine_Click);
            // 
            // tabBoxCustomtext
            // 
            this.tabBoxCustomtext.Location = new System.Drawing.Point(3, 89);
            this.tabBoxCustomtext.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tabBoxCustomtext.Name = "tabBoxCustomtext";
            this.tabBoxCustomtext.Size = new System.Drawing.Size(114, 21);
            this.tabBoxCustomtext.TabIndex = 5;
            this.tabBoxCustomtext.TextChanged += new System.EventHandler(this.OnFixedtextCheckedChanged);
            // 
            // btnAlignCenter
            // 
            this.btnAlignCenter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAlignCenter.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAlignCenter.ForeColor = System.Drawing.SystemColors.Control;
            this.btnAlignCenter.Image = ((System.Drawing.Image)(resources.GetObject("btnAlignCenter.Image")));
            this.btnAlignCenter.Location = new System.Drawing.Point(323, 137);
            this.btnAlignCenter.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnAlignCenter.Name = "btnAlignCenter";
            this.btnAlignCenter.Size = new System.Drawing.Size(21, 28);
            this.btnAlignCenter.TabIndex = 15;
            this.btnAlignCenter.UseVisualStyleBackColor = true;
            this.btnAlignCenter.Click += new System.EventHandler(this.btnAlignCenter_Click);
            // 
            // btnItalic
            // 
            this.btnItalic.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnItalic.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnItalic.ForeColor = System.Drawing.SystemColors.Control;
            this.btnItalic.Image = ((System.Drawing.Image)(resources.GetObject("btnItalic.Image")));
            this.btnItalic.Location = new System.Drawing.Point(242, 137);
            this.btnItalic.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnItalic.Name = "btnItalic";
            this.btnItalic.Size = new System.Drawing.Size(21, 28);
            this.btnItalic.TabIndex = 10;
            this.btnItalic.UseVisualStyleBackColor = true;
            this.btnItalic.Click += new System.EventHandler(this.btnItalic_Click);
            // 
            // chkBoxMinuteUnit
            // 
            this.chkBoxMinuteUnit.AutoSize = true;
            this.chkBoxMinuteUnit.Location = new System.Drawing.Point(404, 113);
            this.chkBoxMinuteUnit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkBoxMinuteUnit.Name = "chkBoxMinuteUnit";
            this.chkBoxMinuteUnit.Size = new System.Drawing.Size(15, 14);
            this.chkBoxMinuteUnit.TabIndex = 0;
            this.chkBoxMinuteUnit.UseVisualStyleBackColor = true;
            this.chkBoxMinuteUnit.CheckedChanged += new System.EventHandler(this.chkBoxDayUnit_CheckedChanged);
            // 
            // btnAlignLeft
            // 
            this.btnAlignLeft.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAlignLeft.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAlignLeft.ForeColor = System.Drawing.SystemColors.Control;
            this.btnAlignLeft.Image = ((System.Drawing.Image)(resources.GetObject("btnAlignLeft.Image")));
            this.btnAlignLeft.Location = new System.Drawing.Point(296, 137);
            this.btnAlignLeft.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnAlignLeft.Name = "btnAlignLeft";
            this.btnAlignLeft.Size = new System.Drawing.Size(21, 28);
            this.btnAlignLeft.TabIndex = 11;
            this.btnAlignLeft.UseVisualStyleBackColor = true;
            this.btnAlignLeft.Click += new System.EventHandler(this.btnAlignLeft_Click);
            // 
            // btnBold
            // 
            this.btnBold.BackColor = System.Drawing.SystemColors.Control;
            this.btnBold.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btnBold.FlatAppearance.BorderSize = 0;
            this.btnBold.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBold.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBold.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnBold.Image = ((System.Drawing.Image)(resources.GetObject("btnBold.Image")));
            this.btnBold.Location = new System.Drawing.Point(218, 137);
            this.btnBold.Margin = new System.Windows.Forms.Padding(0);
            this.btnBold.Name = "btnBold";
            this.btnBold.Size = new System.Drawing.Size(21, 28);
            this.btnBold.TabIndex = 12;
            this.btnBold.UseVisualStyleBackColor = true;
            this.btnBold.Click += new System.EventHandler(this.btnBold_Click);
            // 
            // chkBoxDayUnit
            // 
            this.chkBoxDayUnit.AutoSize = true;
            this.chkBoxDayUnit.Location = new System.Drawing.Point(404, 67);
            this.chkBoxDayUnit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkBoxDayUnit.Name = "chkBoxDayUnit";
            this.chkBoxDayUnit.Size = new System.Drawing.Size(15, 14);
            this.chkBoxDayUnit.TabIndex = 0;
            this.chkBoxDayUnit.UseVisualStyleBackColor = true;
            this.chkBoxDayUnit.CheckedChanged += new System.EventHandler(this.chkBoxDayUnit_CheckedChanged);
            // 
            // chkBoxHourUnit
            // 
            this.chkBoxHourUnit.AutoSize = true;
            this.chkBoxHourUnit.Location = new System.Drawing.Point(404, 90);
            this.chkBoxHourUnit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkBoxHourUnit.Name = "chkBoxHourUnit";
            this.chkBoxHourUnit.Size = new System.Drawing.Size(15, 14);
            this.chkBoxHourUnit.TabIndex = 0;
            this.chkBoxHourUnit.UseVisualStyleBackColor = true;
            this.chkBoxHourUnit.CheckedChanged += new System.EventHandler(this.chkBoxDayUnit_CheckedChanged);
            // 
            // txtBoxSecondUnit
            // 
            this.txtBoxSecondUnit.Location = new System.Drawing.Point(426, 131);
            this.txtBoxSecondUnit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtBoxSecondUnit.Name = "txtBoxSecondUnit";
            this.txtBoxSecondUnit.Size = new System.Drawing.Size(97, 21);
            this.txtBoxSecondUnit.TabIndex = 1;
            this.txtBoxSecondUnit.TextChanged += new System.EventHandler(this.OnControllerChanged);
            // 
            // txtBoxMinuteUnit
            // 
            this.txtBoxMinuteUnit.Location = new System.Drawing.Point(426, 108);
            this.txtBoxMinuteUnit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtBoxMinuteUnit.Name = "txtBoxMinuteUnit";
            this.txtBoxMinuteUnit.Size = new System.Drawing.Size(97, 21);
            this.txtBoxMinuteUnit.TabIndex = 1;
            this.txtBoxMinuteUnit.TextChanged += new System.EventHandler(this.OnControllerChanged);
            // 
            // txtBoxHourUnit
            // 
            this.txtBoxHourUnit.Location = new System.Drawing.Point(426, 85);
            this.txtBoxHourUnit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtBoxHourUnit.Name = "txtBoxHourUnit";
            this.txtBoxHourUnit.Size = new System.Drawing.Size(97, 21);
            this.txtBoxHourUnit.TabIndex = 1;
            this.txtBoxHourUnit.TextChanged += new System.EventHandler(this.OnControllerChanged);
            // 
            // txtBoxDayUnit
            // 
            this.txtBoxDayUnit.Location = new System.Drawing.Point(426, 62);
            this.txtBoxDayUnit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtBoxDayUnit.Name = "txtBoxDayUnit";
            this.txtBoxDayUnit.Size = new System.Drawing.Size(97, 21);
            this.txtBoxDayUnit.TabIndex = 1;
            this.txtBoxDayUnit.TextChanged += new System.EventHandler(this.OnControllerChanged);
            // 
            // numUpDownFontSize
            // 
            this.numUpDownFontSize.Location = new System.Drawing.Point(168, 140);
            this.numUpDownFontSize.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.numUpDownFontSize.Minimum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numUpDownFontSize.Name = "numUpDownFontSize";
            this.numUpDownFontSize.Size = new System.Drawing.Size(47, 21);
            this.numUpDownFontSize.TabIndex = 2;
            this.numUpDownFontSize.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numUpDownFontSize.ValueChanged += new System.EventHandler(this.OnFontSizeChanged);
            // 
            // labFont
            // 
            this.labFont.AutoSize = true;
            this.labFont.Location = new System.Drawing.Point(3, 122);
            this.labFont.Name = "labFont";
            this.labFont.Size = new System.Drawing.Size(32, 16);
            this.labFont.TabIndex = 0;
            this.labFont.Text = "Font";
            // 
            // chkBoxCustomText
            // 
            this.chkBoxCustomText.AutoSize = true;
            this.chkBoxCustomText.Location = new System.Drawing.Point(1, 70);
            this.chkBoxCustomText.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkBoxCustomText.Name = "chkBoxCustomText";
            this.chkBoxCustomText.Size = new System.Drawing.Size(90, 20);
            this.chkBoxCustomText.TabIndex = 4;
            this.chkBoxCustomText.Text = "Custom text";
            this.chkBoxCustomText.UseVisualStyleBackColor = true;
            this.chkBoxCustomText.CheckedChanged += new System.EventHandler(this.OnFixedtextCheckedChanged);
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
            this.groupBoxLocation.TabIndex = 15;
            this.groupBoxLocation.TabStop = false;
            // 
            // numUpDownH
            // 
            this.numUpDownH.Location = new System.Drawing.Point(63, 140);
            this.numUpDownH.Name = "numUpDownH";
            this.numUpDownH.Size = new System.Drawing.Size(56, 21);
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
            this.numUpDownY.Size = new System.Drawing.Size(56, 21);
            this.numUpDownY.TabIndex = 2;
            this.numUpDownY.ValueChanged += new System.EventHandler(this.OnLocationSizeChanged);
            // 
            // numUpDownW
            // 
            this.numUpDownW.Location = new System.Drawing.Point(3, 140);
            this.numUpDownW.Name = "numUpDownW";
            this.numUpDownW.Size = new System.Drawing.Size(56, 21);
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
            this.numUpDownX.Size = new System.Drawing.Size(56, 21);
            this.numUpDownX.TabIndex = 2;
            this.numUpDownX.ValueChanged += new System.EventHandler(this.OnLocationSizeChanged);
            // 
            // labelH
            // 
            this.labelH.AutoSize = true;
            this.labelH.Location = new System.Drawing.Point(61, 122);
            this.labelH.Name = "labelH";
            this.labelH.Size = new System.Drawing.Size(44, 16);
            this.labelH.TabIndex = 0;
            this.labelH.Text = "Height";
            // 
            // txtBoxName
            // 
            this.txtBoxName.Location = new System.Drawing.Point(3, 37);
            this.txtBoxName.Name = "txtBoxName";
            this.txtBoxName.Size = new System.Drawing.Size(116, 21);
            this.txtBoxName.TabIndex = 1;
            this.txtBoxName.TextChanged += new System.EventHandler(this.OnNameTextChange);
            // 
            // labelW
            // 
            this.labelW.AutoSize = true;
            this.labelW.Location = new System.Drawing.Point(3, 122);
            this.labelW.Name = "labelW";
            this.labelW.Size = new System.Drawing.Size(40, 16);
            this.labelW.TabIndex = 0;
            this.labelW.Text = "Width";
            // 
            // labelY
            // 
            this.labelY.AutoSize = true;
            this.labelY.Location = new System.Drawing.Point(61, 71);
            this.labelY.Name = "labelY";
            this.labelY.Size = new System.Drawing.Size(15, 16);
            this.labelY.TabIndex = 0;
            this.labelY.Text = "Y";
            // 
            // labelX
            // 
            this.labelX.AutoSize = true;
            this.labelX.Location = new System.Drawing.Point(3, 71);
            this.labelX.Name = "labelX";
            this.labelX.Size = new System.Drawing.Size(15, 16);
            this.labelX.TabIndex = 0;
            this.labelX.Text = "X";
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(3, 20);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(39, 16);
            this.labelName.TabIndex = 0;
            this.labelName.Text = "Name";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 122);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 16);
            this.label3.TabIndex = 24;
            this.label3.Text = "Border speed";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 71);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(81, 16);
            this.label2.TabIndex = 18;
            this.label2.Text = "Border effects";
            // 
            // borderStyleCmb
            // 
            this.borderStyleCmb.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.borderStyleCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.borderStyleCmb.FormattingEnabled = true;
            this.borderStyleCmb.Location = new System.Drawing.Point(6, 37);
            this.borderStyleCmb.Name = "borderStyleCmb";
            this.borderStyleCmb.Size = new System.Drawing.Size(99, 22);
            this.borderStyleCmb.TabIndex = 16;
            this.borderStyleCmb.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.OnBorderStyleDrawItem);
            this.borderStyleCmb.SelectedIndexChanged += new System.EventHandler(this.OnBroderStyleChanged);
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList.ImageSize = new System.Drawing.Size(64, 8);
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // borderGroupBox
            // 
            this.borderGroupBox.Controls.Add(this.borderSpeedCmb);
            this.borderGroupBox.Controls.Add(this.borderEffectsCmb);
            this.borderGroupBox.Controls.Add(this.styleSizeCmb);
            this.borderGroupBox.Controls.Add(this.label3);
            this.borderGroupBox.Controls.Add(this.borderStyleCmb);
            this.borderGroupBox.Controls.Add(this.label2);
            this.borderGroupBox.Controls.Add(this.borderCheckBox);
            this.borderGroupBox.Location = new System.Drawing.Point(673, -3);
            this.borderGroupBox.Name = "borderGroupBox";
            this.borderGroupBox.Size = new System.Drawing.Size(151, 168);
            this.borderGroupBox.TabIndex = 47;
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
            this.borderSpeedCmb.Size = new System.Drawing.Size(139, 22);
            this.borderSpeedCmb.TabIndex = 72;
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
            this.borderEffectsCmb.Size = new System.Drawing.Size(139, 22);
            this.borderEffectsCmb.TabIndex = 71;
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
            this.styleSizeCmb.Size = new System.Drawing.Size(36, 22);
            this.styleSizeCmb.TabIndex = 71;
            this.styleSizeCmb.WaterText = "";
            this.styleSizeCmb.SelectedIndexChanged += new System.EventHandler(this.OnBroderStyleSizeChanged);
            // 
            // borderCheckBox
            // 
            this.borderCheckBox.AutoSize = true;
            this.borderCheckBox.Location = new System.Drawing.Point(6, 20);
            this.borderCheckBox.Name = "borderCheckBox";
            this.borderCheckBox.Size = new System.Drawing.Size(107, 20);
            this.borderCheckBox.TabIndex = 0;
            this.borderCheckBox.Text = "Colorful border";
            this.borderCheckBox.UseVisualStyleBackColor = true;
            this.borderCheckBox.CheckedChanged += new System.EventHandler(this.OnBorderChecked);
            // 
            // volumnLabel
            // 
            this.volumnLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.volumnLabel.Location = new System.Drawing.Point(506, 11);
            this.volumnLabel.Name = "volumnLabel";
            this.volumnLabel.Size = new System.Drawing.Size(2, 141);
            this.volumnLabel.TabIndex = 48;
            // 
            // shareProgramLabel
            // 
            this.shareProgramLabel.AutoSize = true;
            this.shareProgramLabel.Location = new System.Drawing.Point(0, -3);
            this.shareProgramLabel.Name = "shareProgramLabel";
            this.shareProgramLabel.Size = new System.Drawing.Size(0, 16);
            this.shareProgramLabel.TabIndex = 49;
            this.shareProgramLabel.Visible = false;
            // 
            // CountDownView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.shareProgramLabel);
            this.Controls.Add(this.volumnLabel);
            this.Controls.Add(this.borderGroupBox);
            this.Controls.Add(this.groupBoxLocation);
            this.Controls.Add(this.groupBox_countdown_attri);
            this.Font = new System.Drawing.Font("微软雅黑", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "CountDownView";
            this.Size = new System.Drawing.Size(838, 165);
            this.groupBox_countdown_attri.ResumeLayout(false);
            this.groupBox_countdown_attri.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownFontSize)).EndInit();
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

        private System.Windows.Forms.GroupBox groupBox_countdown_attri;
        private System.Windows.Forms.CheckBox chkBoxDisplayunit;
        private System.Windows.Forms.CheckBox chkBoxAdd;
        private System.Windows.Forms.CheckBox chkBoxSecondUnit;
        private System.Windows.Forms.CheckBox chkBoxMinuteUnit;
        private System.Windows.Forms.CheckBox chkBoxDayUnit;
        private System.Windows.Forms.CheckBox chkBoxHourUnit;
        private System.Windows.Forms.TextBox txtBoxSecondUnit;
        private System.Windows.Forms.TextBox txtBoxMinuteUnit;
        private System.Windows.Forms.TextBox txtBoxHourUnit;
        private System.Windows.Forms.TextBox txtBoxDayUnit;
        private System.Windows.Forms.DateTimePicker dateTimePickerTargettime;
        private System.Windows.Forms.DateTimePicker dateTimePickerTargetdate;
        private System.Windows.Forms.CheckBox chkBoxCustomText;
        private System.Windows.Forms.Label labTargettime;
        private System.Windows.Forms.Label labFont;
        private System.Windows.Forms.Button btnAlignRight;
        private System.Windows.Forms.Button btnUnderLine;
        private System.Windows.Forms.Button btnAlignCenter;
        private System.Windows.Forms.Button btnItalic;
        private System.Windows.Forms.Button btnAlignLeft;
        private System.Windows.Forms.Button btnBold;
        private System.Windows.Forms.GroupBox groupBoxLocation;
        private System.Windows.Forms.NumericUpDown numUpDownY;
        private System.Windows.Forms.NumericUpDown numUpDownX;
        private System.Windows.Forms.Label labelH;
        private System.Windows.Forms.TextBox txtBoxName;
        private System.Windows.Forms.Label labelW;
        private System.Windows.Forms.Label labelY;
        private System.Windows.Forms.Label labelX;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.RadioButton radioBtnMultiLine;
        private System.Windows.Forms.RadioButton radioBtnSingleLine;
        internal System.Windows.Forms.NumericUpDown numUpDownFontSize;
        internal System.Windows.Forms.NumericUpDown numUpDownH;
        internal System.Windows.Forms.NumericUpDown numUpDownW;
        internal System.Windows.Forms.TextBox tabBoxCustomtext;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox borderStyleCmb;
        private System.Windows.Forms.ImageList imageList;
        private LedshowYQ.Preview.ColorComBox.ColorCombox colorComboBoxFontcolor;
        private LedshowYQ.Preview.ColorComBox.ColorCombox colorComboBoxCustomfontcolor;
        private System.Windows.Forms.GroupBox borderGroupBox;
        private System.Windows.Forms.CheckBox borderCheckBox;
        private System.Windows.Forms.Label volumnLabel;
        private CCWin.SkinControl.SkinComboBox styleSizeCmb;
        private CCWin.SkinControl.SkinComboBox borderEffectsCmb;
        private CCWin.SkinControl.SkinComboBox borderSpeedCmb;
        private CCWin.SkinControl.SkinComboBox comboBoxFontName;
        private System.Windows.Forms.Label shareProgramLabel;
    }
}
