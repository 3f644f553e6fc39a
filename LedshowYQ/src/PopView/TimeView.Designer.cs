namespace LedshowYQ.PopView
{
    public partial class TimeView
    {
        private GNU.Gettext.WinForms.ObjectPropertiesStore store = new GNU.Gettext.WinForms.ObjectPropertiesStore();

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

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimeView));
			this.radioBtnMultiline = new System.Windows.Forms.RadioButton();
			this.radioBtnSingle = new System.Windows.Forms.RadioButton();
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
			this.colorComboBoxDate = new LedshowYQ.Preview.ColorComBox.ColorCombox();
			this.colorComboBoxWeek = new LedshowYQ.Preview.ColorComBox.ColorCombox();
			this.colorComboBoxTime = new LedshowYQ.Preview.ColorComBox.ColorCombox();
			this.chkBoxTime = new System.Windows.Forms.CheckBox();
			this.chkBoxWeek = new System.Windows.Forms.CheckBox();
			this.chkBoxDate = new System.Windows.Forms.CheckBox();
			this.groupBox_Time_Font = new System.Windows.Forms.GroupBox();
			this.comboBoxFontName = new CCWin.SkinControl.SkinComboBox();
			this.comboBoxTimeDiff = new CCWin.SkinControl.SkinComboBox();
			this.comboBoxDate = new CCWin.SkinControl.SkinComboBox();
			this.comboBoxTime = new CCWin.SkinControl.SkinComboBox();
			this.comboBoxWeek = new CCWin.SkinControl.SkinComboBox();
			this.volumnLabel = new System.Windows.Forms.Label();
			this.colorComboBoxCustomerText = new LedshowYQ.Preview.ColorComBox.ColorCombox();
			this.txtBoxCustomText = new System.Windows.Forms.TextBox();
			this.chkBoxCustomText = new System.Windows.Forms.CheckBox();
			this.numUpDownTimeDiffMinute = new System.Windows.Forms.NumericUpDown();
			this.numUpDownTimeDiffHour = new System.Windows.Forms.NumericUpDown();
			this.numUpDownFontSize = new System.Windows.Forms.NumericUpDown();
			this.labFont = new System.Windows.Forms.Label();
			this.labTimeDiffHour = new System.Windows.Forms.Label();
			this.labTimeDiffMinute = new System.Windows.Forms.Label();
			this.labTimeDiff = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.borderStyleCmb = new System.Windows.Forms.ComboBox();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.borderGroupBox = new System.Windows.Forms.GroupBox();
			this.styleSizeCmb = new CCWin.SkinControl.SkinComboBox();
			this.borderSpeedCmb = new CCWin.SkinControl.SkinComboBox();
			this.borderEffectsCmb = new CCWin.SkinControl.SkinComboBox();
			this.borderCheckBox = new System.Windows.Forms.CheckBox();
			this.shareProgramLabel = new System.Windows.Forms.Label();
			this.fontToolStrip = new System.Windows.Forms.ToolStrip();
			this.blodToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.italicToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.underlineToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.leftToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.cenertToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.rightToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.numUpDownTimeDiffDay = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.numUpDownTimeDiffSecond = new System.Windows.Forms.NumericUpDown();
			this.label4 = new System.Windows.Forms.Label();
			this.groupBoxLocation.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numUpDownH)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpDownY)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpDownW)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpDownX)).BeginInit();
			this.groupBox_Time_Font.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numUpDownTimeDiffMinute)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpDownTimeDiffHour)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpDownFontSize)).BeginInit();
			this.borderGroupBox.SuspendLayout();
			this.fontToolStrip.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numUpDownTimeDiffDay)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpDownTimeDiffSecond)).BeginInit();
			this.SuspendLayout();
			// 
			// radioBtnMultiline
			// 
			this.radioBtnMultiline.AutoSize = true;
			this.radioBtnMultiline.Location = new System.Drawing.Point(123, 18);
			this.radioBtnMultiline.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.radioBtnMultiline.Name = "radioBtnMultiline";
			this.radioBtnMultiline.Size = new System.Drawing.Size(97, 24);
			this.radioBtnMultiline.TabIndex = 13;
			this.radioBtnMultiline.TabStop = true;
			this.radioBtnMultiline.Text = "Multi-line";
			this.radioBtnMultiline.UseVisualStyleBackColor = true;
			this.radioBtnMultiline.CheckedChanged += new System.EventHandler(this.radioBtnSingle_CheckedChanged);
			// 
			// radioBtnSingle
			// 
			this.radioBtnSingle.AutoSize = true;
			this.radioBtnSingle.Location = new System.Drawing.Point(6, 18);
			this.radioBtnSingle.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.radioBtnSingle.Name = "radioBtnSingle";
			this.radioBtnSingle.Size = new System.Drawing.Size(72, 24);
			this.radioBtnSingle.TabIndex = 12;
			this.radioBtnSingle.TabStop = true;
			this.radioBtnSingle.Text = "Single";
			this.radioBtnSingle.UseVisualStyleBackColor = true;
			this.radioBtnSingle.CheckedChanged += new System.EventHandler(this.radioBtnSingle_CheckedChanged);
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
			this.groupBoxLocation.TabIndex = 0;
			this.groupBoxLocation.TabStop = false;
			// 
			// numUpDownH
			// 
			this.numUpDownH.Location = new System.Drawing.Point(63, 140);
			this.numUpDownH.Name = "numUpDownH";
			this.numUpDownH.Size = new System.Drawing.Size(56, 25);
			this.numUpDownH.TabIndex = 10;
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
			this.numUpDownY.TabIndex = 6;
			this.numUpDownY.ValueChanged += new System.EventHandler(this.OnLocationSizeChanged);
			// 
			// numUpDownW
			// 
			this.numUpDownW.Location = new System.Drawing.Point(3, 140);
			this.numUpDownW.Name = "numUpDownW";
			this.numUpDownW.Size = new System.Drawing.Size(56, 25);
			this.numUpDownW.TabIndex = 8;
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
			this.numUpDownX.TabIndex = 4;
			this.numUpDownX.ValueChanged += new System.EventHandler(this.OnLocationSizeChanged);
			// 
			// labelH
			// 
			this.labelH.AutoSize = true;
			this.labelH.Location = new System.Drawing.Point(61, 122);
			this.labelH.Name = "labelH";
			this.labelH.Size = new System.Drawing.Size(55, 20);
			this.labelH.TabIndex = 9;
			this.labelH.Text = "Height";
			// 
			// txtBoxName
			// 
			this.txtBoxName.Location = new System.Drawing.Point(3, 37);
			this.txtBoxName.Name = "txtBoxName";
			this.txtBoxName.Size = new System.Drawing.Size(116, 25);
			this.txtBoxName.TabIndex = 2;
			this.txtBoxName.TextChanged += new System.EventHandler(this.OnNameTextChange);
			// 
			// labelW
			// 
			this.labelW.AutoSize = true;
			this.labelW.Location = new System.Drawing.Point(3, 122);
			this.labelW.Name = "labelW";
			this.labelW.Size = new System.Drawing.Size(50, 20);
			this.labelW.TabIndex = 7;
			this.labelW.Text = "Width";
			// 
			// labelY
			// 
			this.labelY.AutoSize = true;
			this.labelY.Location = new System.Drawing.Point(61, 71);
			this.labelY.Name = "labelY";
			this.labelY.Size = new System.Drawing.Size(17, 20);
			this.labelY.TabIndex = 5;
			this.labelY.Text = "Y";
			// 
			// labelX
			// 
			this.labelX.AutoSize = true;
			this.labelX.Location = new System.Drawing.Point(3, 71);
			this.labelX.Name = "labelX";
			this.labelX.Size = new System.Drawing.Size(18, 20);
			this.labelX.TabIndex = 3;
			this.labelX.Text = "X";
			// 
			// labelName
			// 
			this.labelName.AutoSize = true;
			this.labelName.Location = new System.Drawing.Point(3, 20);
			this.labelName.Name = "labelName";
			this.labelName.Size = new System.Drawing.Size(49, 20);
			this.labelName.TabIndex = 1;
			this.labelName.Text = "Name";
			// 
			// colorComboBoxDate
			// 
			this.colorComboBoxDate.BackColor = System.Drawing.Color.Magenta;
			this.colorComboBoxDate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.colorComboBoxDate.Location = new System.Drawing.Point(498, 37);
			this.colorComboBoxDate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.colorComboBoxDate.Name = "colorComboBoxDate";
			this.colorComboBoxDate.SelectColor = System.Drawing.Color.Magenta;
			this.colorComboBoxDate.Size = new System.Drawing.Size(36, 21);
			this.colorComboBoxDate.TabIndex = 51;
			this.colorComboBoxDate.Click += new System.EventHandler(this.OnControllerChanged);
			// 
			// colorComboBoxWeek
			// 
			this.colorComboBoxWeek.BackColor = System.Drawing.Color.Yellow;
			this.colorComboBoxWeek.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.colorComboBoxWeek.Location = new System.Drawing.Point(498, 68);
			this.colorComboBoxWeek.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.colorComboBoxWeek.Name = "colorComboBoxWeek";
			this.colorComboBoxWeek.SelectColor = System.Drawing.Color.Yellow;
			this.colorComboBoxWeek.Size = new System.Drawing.Size(36, 21);
			this.colorComboBoxWeek.TabIndex = 50;
			this.colorComboBoxWeek.Click += new System.EventHandler(this.OnControllerChanged);
			// 
			// colorComboBoxTime
			// 
			this.colorComboBoxTime.BackColor = System.Drawing.Color.Lime;
			this.colorComboBoxTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.colorComboBoxTime.Location = new System.Drawing.Point(498, 101);
			this.colorComboBoxTime.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.colorComboBoxTime.Name = "colorComboBoxTime";
			this.colorComboBoxTime.SelectColor = System.Drawing.Color.Lime;
			this.colorComboBoxTime.Size = new System.Drawing.Size(36, 21);
			this.colorComboBoxTime.TabIndex = 49;
			this.colorComboBoxTime.Click += new System.EventHandler(this.OnControllerChanged);
			// 
			// chkBoxTime
			// 
			this.chkBoxTime.AutoSize = true;
			this.chkBoxTime.Location = new System.Drawing.Point(361, 106);
			this.chkBoxTime.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.chkBoxTime.Name = "chkBoxTime";
			this.chkBoxTime.Size = new System.Drawing.Size(18, 17);
			this.chkBoxTime.TabIndex = 40;
			this.chkBoxTime.UseVisualStyleBackColor = true;
			this.chkBoxTime.CheckedChanged += new System.EventHandler(this.chkBoxDate_CheckedChanged);
			// 
			// chkBoxWeek
			// 
			this.chkBoxWeek.AutoSize = true;
			this.chkBoxWeek.Location = new System.Drawing.Point(361, 74);
			this.chkBoxWeek.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.chkBoxWeek.Name = "chkBoxWeek";
			this.chkBoxWeek.Size = new System.Drawing.Size(18, 17);
			this.chkBoxWeek.TabIndex = 37;
			this.chkBoxWeek.UseVisualStyleBackColor = true;
			this.chkBoxWeek.CheckedChanged += new System.EventHandler(this.chkBoxDate_CheckedChanged);
			// 
			// chkBoxDate
			// 
			this.chkBoxDate.AutoSize = true;
			this.chkBoxDate.Location = new System.Drawing.Point(361, 41);
			this.chkBoxDate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.chkBoxDate.Name = "chkBoxDate";
			this.chkBoxDate.Size = new System.Drawing.Size(18, 17);
			this.chkBoxDate.TabIndex = 34;
			this.chkBoxDate.UseVisualStyleBackColor = true;
			this.chkBoxDate.CheckedChanged += new System.EventHandler(this.chkBoxDate_CheckedChanged);
			// 
			// groupBox_Time_Font
			// 
			this.groupBox_Time_Font.Controls.Add(this.numUpDownFontSize);
			this.groupBox_Time_Font.Controls.Add(this.numUpDownTimeDiffSecond);
			this.groupBox_Time_Font.Controls.Add(this.label4);
			this.groupBox_Time_Font.Controls.Add(this.numUpDownTimeDiffDay);
			this.groupBox_Time_Font.Controls.Add(this.label1);
			this.groupBox_Time_Font.Controls.Add(this.fontToolStrip);
			this.groupBox_Time_Font.Controls.Add(this.comboBoxFontName);
			this.groupBox_Time_Font.Controls.Add(this.comboBoxTimeDiff);
			this.groupBox_Time_Font.Controls.Add(this.comboBoxDate);
			this.groupBox_Time_Font.Controls.Add(this.comboBoxTime);
			this.groupBox_Time_Font.Controls.Add(this.comboBoxWeek);
			this.groupBox_Time_Font.Controls.Add(this.colorComboBoxDate);
			this.groupBox_Time_Font.Controls.Add(this.volumnLabel);
			this.groupBox_Time_Font.Controls.Add(this.colorComboBoxWeek);
			this.groupBox_Time_Font.Controls.Add(this.radioBtnSingle);
			this.groupBox_Time_Font.Controls.Add(this.colorComboBoxTime);
			this.groupBox_Time_Font.Controls.Add(this.radioBtnMultiline);
			this.groupBox_Time_Font.Controls.Add(this.chkBoxTime);
			this.groupBox_Time_Font.Controls.Add(this.colorComboBoxCustomerText);
			this.groupBox_Time_Font.Controls.Add(this.chkBoxWeek);
			this.groupBox_Time_Font.Controls.Add(this.txtBoxCustomText);
			this.groupBox_Time_Font.Controls.Add(this.chkBoxDate);
			this.groupBox_Time_Font.Controls.Add(this.chkBoxCustomText);
			this.groupBox_Time_Font.Controls.Add(this.numUpDownTimeDiffMinute);
			this.groupBox_Time_Font.Controls.Add(this.numUpDownTimeDiffHour);
			this.groupBox_Time_Font.Controls.Add(this.labFont);
			this.groupBox_Time_Font.Controls.Add(this.labTimeDiffHour);
			this.groupBox_Time_Font.Controls.Add(this.labTimeDiffMinute);
			this.groupBox_Time_Font.Controls.Add(this.labTimeDiff);
			this.groupBox_Time_Font.Location = new System.Drawing.Point(125, -3);
			this.groupBox_Time_Font.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.groupBox_Time_Font.Name = "groupBox_Time_Font";
			this.groupBox_Time_Font.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.groupBox_Time_Font.Size = new System.Drawing.Size(545, 168);
			this.groupBox_Time_Font.TabIndex = 14;
			this.groupBox_Time_Font.TabStop = false;
			// 
			// comboBoxFontName
			// 
			this.comboBoxFontName.BaseColor = System.Drawing.SystemColors.Control;
			this.comboBoxFontName.BorderColor = System.Drawing.SystemColors.ButtonShadow;
			this.comboBoxFontName.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comboBoxFontName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxFontName.FormattingEnabled = true;
			this.comboBoxFontName.Location = new System.Drawing.Point(164, 71);
			this.comboBoxFontName.Name = "comboBoxFontName";
			this.comboBoxFontName.Size = new System.Drawing.Size(120, 26);
			this.comboBoxFontName.TabIndex = 82;
			this.comboBoxFontName.WaterText = "";
			this.comboBoxFontName.SelectedIndexChanged += new System.EventHandler(this.OnControllerChanged);
			// 
			// comboBoxTimeDiff
			// 
			this.comboBoxTimeDiff.BaseColor = System.Drawing.SystemColors.Control;
			this.comboBoxTimeDiff.BorderColor = System.Drawing.SystemColors.ButtonShadow;
			this.comboBoxTimeDiff.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comboBoxTimeDiff.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxTimeDiff.FormattingEnabled = true;
			this.comboBoxTimeDiff.Items.AddRange(new object[] {
            "-",
            "+"});
			this.comboBoxTimeDiff.Location = new System.Drawing.Point(6, 134);
			this.comboBoxTimeDiff.Name = "comboBoxTimeDiff";
			this.comboBoxTimeDiff.Size = new System.Drawing.Size(97, 26);
			this.comboBoxTimeDiff.TabIndex = 81;
			this.comboBoxTimeDiff.WaterText = "";
			this.comboBoxTimeDiff.SelectedIndexChanged += new System.EventHandler(this.OnControllerChanged);
			// 
			// comboBoxDate
			// 
			this.comboBoxDate.BaseColor = System.Drawing.SystemColors.Control;
			this.comboBoxDate.BorderColor = System.Drawing.SystemColors.ButtonShadow;
			this.comboBoxDate.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comboBoxDate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxDate.FormattingEnabled = true;
			this.comboBoxDate.Location = new System.Drawing.Point(385, 37);
			this.comboBoxDate.Name = "comboBoxDate";
			this.comboBoxDate.Size = new System.Drawing.Size(107, 26);
			this.comboBoxDate.TabIndex = 80;
			this.comboBoxDate.WaterText = "";
			this.comboBoxDate.SelectedIndexChanged += new System.EventHandler(this.OnControllerChanged);
			// 
			// comboBoxTime
			// 
			this.comboBoxTime.BaseColor = System.Drawing.SystemColors.Control;
			this.comboBoxTime.BorderColor = System.Drawing.SystemColors.ButtonShadow;
			this.comboBoxTime.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comboBoxTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxTime.FormattingEnabled = true;
			this.comboBoxTime.Location = new System.Drawing.Point(385, 101);
			this.comboBoxTime.Name = "comboBoxTime";
			this.comboBoxTime.Size = new System.Drawing.Size(107, 26);
			this.comboBoxTime.TabIndex = 79;
			this.comboBoxTime.WaterText = "";
			this.comboBoxTime.SelectedIndexChanged += new System.EventHandler(this.OnControllerChanged);
			// 
			// comboBoxWeek
			// 
			this.comboBoxWeek.BaseColor = System.Drawing.SystemColors.Control;
			this.comboBoxWeek.BorderColor = System.Drawing.SystemColors.ButtonShadow;
			this.comboBoxWeek.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comboBoxWeek.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxWeek.FormattingEnabled = true;
			this.comboBoxWeek.Location = new System.Drawing.Point(385, 69);
			this.comboBoxWeek.Name = "comboBoxWeek";
			this.comboBoxWeek.Size = new System.Drawing.Size(107, 26);
			this.comboBoxWeek.TabIndex = 78;
			this.comboBoxWeek.WaterText = "";
			this.comboBoxWeek.SelectedIndexChanged += new System.EventHandler(this.OnControllerChanged);
			// 
			// volumnLabel
			// 
			this.volumnLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.volumnLabel.Location = new System.Drawing.Point(353, 13);
			this.volumnLabel.Name = "volumnLabel";
			this.volumnLabel.Size = new System.Drawing.Size(2, 141);
			this.volumnLabel.TabIndex = 34;
			// 
			// colorComboBoxCustomerText
			// 
			this.colorComboBoxCustomerText.BackColor = System.Drawing.Color.Yellow;
			this.colorComboBoxCustomerText.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.colorComboBoxCustomerText.Location = new System.Drawing.Point(131, 72);
			this.colorComboBoxCustomerText.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.colorComboBoxCustomerText.Name = "colorComboBoxCustomerText";
			this.colorComboBoxCustomerText.SelectColor = System.Drawing.Color.Yellow;
			this.colorComboBoxCustomerText.Size = new System.Drawing.Size(27, 21);
			this.colorComboBoxCustomerText.TabIndex = 33;
			this.colorComboBoxCustomerText.Click += new System.EventHandler(this.OnControllerChanged);
			// 
			// txtBoxCustomText
			// 
			this.txtBoxCustomText.Location = new System.Drawing.Point(3, 71);
			this.txtBoxCustomText.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.txtBoxCustomText.Name = "txtBoxCustomText";
			this.txtBoxCustomText.Size = new System.Drawing.Size(120, 25);
			this.txtBoxCustomText.TabIndex = 25;
			this.txtBoxCustomText.TextChanged += new System.EventHandler(this.OnControllerChanged);
			// 
			// chkBoxCustomText
			// 
			this.chkBoxCustomText.AutoSize = true;
			this.chkBoxCustomText.Location = new System.Drawing.Point(3, 53);
			this.chkBoxCustomText.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.chkBoxCustomText.Name = "chkBoxCustomText";
			this.chkBoxCustomText.Size = new System.Drawing.Size(111, 24);
			this.chkBoxCustomText.TabIndex = 24;
			this.chkBoxCustomText.Text = "Custom text";
			this.chkBoxCustomText.UseVisualStyleBackColor = true;
			this.chkBoxCustomText.CheckedChanged += new System.EventHandler(this.radioBtnSingle_CheckedChanged);
			// 
			// numUpDownTimeDiffMinute
			// 
			this.numUpDownTimeDiffMinute.Location = new System.Drawing.Point(231, 135);
			this.numUpDownTimeDiffMinute.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.numUpDownTimeDiffMinute.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
			this.numUpDownTimeDiffMinute.Name = "numUpDownTimeDiffMinute";
			this.numUpDownTimeDiffMinute.Size = new System.Drawing.Size(55, 25);
			this.numUpDownTimeDiffMinute.TabIndex = 32;
			this.numUpDownTimeDiffMinute.ValueChanged += new System.EventHandler(this.OnControllerChanged);
			// 
			// numUpDownTimeDiffHour
			// 
			this.numUpDownTimeDiffHour.Location = new System.Drawing.Point(170, 135);
			this.numUpDownTimeDiffHour.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.numUpDownTimeDiffHour.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
			this.numUpDownTimeDiffHour.Name = "numUpDownTimeDiffHour";
			this.numUpDownTimeDiffHour.Size = new System.Drawing.Size(55, 25);
			this.numUpDownTimeDiffHour.TabIndex = 30;
			this.numUpDownTimeDiffHour.ValueChanged += new System.EventHandler(this.OnControllerChanged);
			// 
			// numUpDownFontSize
			// 
			this.numUpDownFontSize.Location = new System.Drawing.Point(290, 72);
			this.numUpDownFontSize.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.numUpDownFontSize.Minimum = new decimal(new int[] {
            7,
            0,
            0,
            0});
			this.numUpDownFontSize.Name = "numUpDownFontSize";
			this.numUpDownFontSize.Size = new System.Drawing.Size(40, 25);
			this.numUpDownFontSize.TabIndex = 17;
			this.numUpDownFontSize.Value = new decimal(new int[] {
            7,
            0,
            0,
            0});
			this.numUpDownFontSize.ValueChanged += new System.EventHandler(this.OnFontSizeChanged);
			// 
			// labFont
			// 
			this.labFont.AutoSize = true;
			this.labFont.Location = new System.Drawing.Point(164, 55);
			this.labFont.Name = "labFont";
			this.labFont.Size = new System.Drawing.Size(39, 20);
			this.labFont.TabIndex = 15;
			this.labFont.Text = "Font";
			// 
			// labTimeDiffHour
			// 
			this.labTimeDiffHour.AutoSize = true;
			this.labTimeDiffHour.Location = new System.Drawing.Point(166, 116);
			this.labTimeDiffHour.Name = "labTimeDiffHour";
			this.labTimeDiffHour.Size = new System.Drawing.Size(43, 20);
			this.labTimeDiffHour.TabIndex = 29;
			this.labTimeDiffHour.Text = "Hour";
			// 
			// labTimeDiffMinute
			// 
			this.labTimeDiffMinute.AutoSize = true;
			this.labTimeDiffMinute.Location = new System.Drawing.Point(228, 116);
			this.labTimeDiffMinute.Name = "labTimeDiffMinute";
			this.labTimeDiffMinute.Size = new System.Drawing.Size(58, 20);
			this.labTimeDiffMinute.TabIndex = 31;
			this.labTimeDiffMinute.Text = "Minute";
			// 
			// labTimeDiff
			// 
			this.labTimeDiff.AutoSize = true;
			this.labTimeDiff.Location = new System.Drawing.Point(2, 116);
			this.labTimeDiff.Name = "labTimeDiff";
			this.labTimeDiff.Size = new System.Drawing.Size(68, 20);
			this.labTimeDiff.TabIndex = 27;
			this.labTimeDiff.Text = "Time +/-";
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
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(3, 71);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(102, 20);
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
			this.borderStyleCmb.Size = new System.Drawing.Size(99, 26);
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
			this.borderGroupBox.Controls.Add(this.styleSizeCmb);
			this.borderGroupBox.Controls.Add(this.borderSpeedCmb);
			this.borderGroupBox.Controls.Add(this.borderEffectsCmb);
			this.borderGroupBox.Controls.Add(this.label3);
			this.borderGroupBox.Controls.Add(this.borderStyleCmb);
			this.borderGroupBox.Controls.Add(this.label2);
			this.borderGroupBox.Controls.Add(this.borderCheckBox);
			this.borderGroupBox.Location = new System.Drawing.Point(673, -3);
			this.borderGroupBox.Name = "borderGroupBox";
			this.borderGroupBox.Size = new System.Drawing.Size(151, 168);
			this.borderGroupBox.TabIndex = 45;
			this.borderGroupBox.TabStop = false;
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
			this.styleSizeCmb.TabIndex = 76;
			this.styleSizeCmb.WaterText = "";
			this.styleSizeCmb.SelectedIndexChanged += new System.EventHandler(this.OnBroderStyleSizeChanged);
			// 
			// borderSpeedCmb
			// 
			this.borderSpeedCmb.BaseColor = System.Drawing.SystemColors.Control;
			this.borderSpeedCmb.BorderColor = System.Drawing.SystemColors.ButtonShadow;
			this.borderSpeedCmb.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.borderSpeedCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.borderSpeedCmb.FormattingEnabled = true;
			this.borderSpeedCmb.Location = new System.Drawing.Point(6, 140);
			this.borderSpeedCmb.Name = "borderSpeedCmb";
			this.borderSpeedCmb.Size = new System.Drawing.Size(139, 26);
			this.borderSpeedCmb.TabIndex = 77;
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
			this.borderEffectsCmb.TabIndex = 75;
			this.borderEffectsCmb.WaterText = "";
			this.borderEffectsCmb.SelectedIndexChanged += new System.EventHandler(this.OnBroderEffectsChanged);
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
			this.shareProgramLabel.TabIndex = 46;
			// 
			// fontToolStrip
			// 
			this.fontToolStrip.AutoSize = false;
			this.fontToolStrip.Dock = System.Windows.Forms.DockStyle.None;
			this.fontToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.blodToolStripButton,
            this.italicToolStripButton,
            this.underlineToolStripButton,
            this.leftToolStripButton,
            this.cenertToolStripButton,
            this.rightToolStripButton});
			this.fontToolStrip.Location = new System.Drawing.Point(322, 75);
			this.fontToolStrip.Name = "fontToolStrip";
			this.fontToolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.fontToolStrip.Size = new System.Drawing.Size(28, 25);
			this.fontToolStrip.TabIndex = 86;
			this.fontToolStrip.Text = "Font";
			// 
			// blodToolStripButton
			// 
			this.blodToolStripButton.BackColor = System.Drawing.Color.Transparent;
			this.blodToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.blodToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("blodToolStripButton.Image")));
			this.blodToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.blodToolStripButton.Name = "blodToolStripButton";
			this.blodToolStripButton.Size = new System.Drawing.Size(23, 20);
			this.blodToolStripButton.Click += new System.EventHandler(this.btnBold_Click);
			// 
			// italicToolStripButton
			// 
			this.italicToolStripButton.BackColor = System.Drawing.Color.Transparent;
			this.italicToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.italicToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("italicToolStripButton.Image")));
			this.italicToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.italicToolStripButton.Name = "italicToolStripButton";
			this.italicToolStripButton.Size = new System.Drawing.Size(23, 20);
			this.italicToolStripButton.Click += new System.EventHandler(this.btnItalic_Click);
			// 
			// underlineToolStripButton
			// 
			this.underlineToolStripButton.BackColor = System.Drawing.Color.Transparent;
			this.underlineToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.underlineToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("underlineToolStripButton.Image")));
			this.underlineToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.underlineToolStripButton.Name = "underlineToolStripButton";
			this.underlineToolStripButton.Size = new System.Drawing.Size(23, 20);
			this.underlineToolStripButton.Click += new System.EventHandler(this.btnUnderLine_Click);
			// 
			// leftToolStripButton
			// 
			this.leftToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.leftToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("leftToolStripButton.Image")));
			this.leftToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.leftToolStripButton.Name = "leftToolStripButton";
			this.leftToolStripButton.Size = new System.Drawing.Size(23, 20);
			this.leftToolStripButton.Click += new System.EventHandler(this.btnAlignLeft_Click);
			// 
			// cenertToolStripButton
			// 
			this.cenertToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.cenertToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("cenertToolStripButton.Image")));
			this.cenertToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cenertToolStripButton.Name = "cenertToolStripButton";
			this.cenertToolStripButton.Size = new System.Drawing.Size(23, 20);
			this.cenertToolStripButton.Click += new System.EventHandler(this.btnAlignCenter_Click);
			// 
			// rightToolStripButton
			// 
			this.rightToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.rightToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("rightToolStripButton.Image")));
			this.rightToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.rightToolStripButton.Name = "rightToolStripButton";
			this.rightToolStripButton.Size = new System.Drawing.Size(23, 20);
			this.rightToolStripButton.Click += new System.EventHandler(this.btnAlignRight_Click);
			// 
			// numUpDownTimeDiffDay
			// 
			this.numUpDownTimeDiffDay.Location = new System.Drawing.Point(109, 135);
			this.numUpDownTimeDiffDay.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.numUpDownTimeDiffDay.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
			this.numUpDownTimeDiffDay.Name = "numUpDownTimeDiffDay";
			this.numUpDownTimeDiffDay.Size = new System.Drawing.Size(55, 25);
			this.numUpDownTimeDiffDay.TabIndex = 88;
			this.numUpDownTimeDiffDay.ValueChanged += new System.EventHandler(this.OnControllerChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(105, 116);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(41, 20);
			this.label1.TabIndex = 87;
			this.label1.Text = "Days";
			// 
			// numUpDownTimeDiffSecond
			// 
			this.numUpDownTimeDiffSecond.Location = new System.Drawing.Point(292, 135);
			this.numUpDownTimeDiffSecond.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.numUpDownTimeDiffSecond.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
			this.numUpDownTimeDiffSecond.Name = "numUpDownTimeDiffSecond";
			this.numUpDownTimeDiffSecond.Size = new System.Drawing.Size(55, 25);
			this.numUpDownTimeDiffSecond.TabIndex = 90;
			this.numUpDownTimeDiffSecond.ValueChanged += new System.EventHandler(this.OnControllerChanged);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(288, 116);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(59, 20);
			this.label4.TabIndex = 89;
			this.label4.Text = "Second";
			// 
			// TimeView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 19F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.shareProgramLabel);
			this.Controls.Add(this.borderGroupBox);
			this.Controls.Add(this.groupBox_Time_Font);
			this.Controls.Add(this.groupBoxLocation);
			this.Font = new System.Drawing.Font("微软雅黑", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.Name = "TimeView";
			this.Size = new System.Drawing.Size(838, 165);
			this.groupBoxLocation.ResumeLayout(false);
			this.groupBoxLocation.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numUpDownH)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpDownY)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpDownW)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpDownX)).EndInit();
			this.groupBox_Time_Font.ResumeLayout(false);
			this.groupBox_Time_Font.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numUpDownTimeDiffMinute)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpDownTimeDiffHour)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpDownFontSize)).EndInit();
			this.borderGroupBox.ResumeLayout(false);
			this.borderGroupBox.PerformLayout();
			this.fontToolStrip.ResumeLayout(false);
			this.fontToolStrip.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numUpDownTimeDiffDay)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpDownTimeDiffSecond)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        #endregion

        #region 控件
        public LedshowYQ.UtilsView.TreePanelView treePanelView;
        
        private LedshowYQ.Model.TimeNode timeNode = null;
        private Alrerel.Xml.TimeType timeType = null;
        private LedshowYQ.Model.ScreenNode screenInfo = null;
        private LedshowYQ.Model.ProgramInfoNode pin = null;
        private LedshowYQ.Model.BroderNode broderNode = null;
        private Alrerel.Xml.BroderUnitType selectBroderUnit = null;
        private System.Windows.Forms.RadioButton radioBtnMultiline;
        private System.Windows.Forms.RadioButton radioBtnSingle;
        private System.Windows.Forms.GroupBox groupBoxLocation;
        private System.Windows.Forms.NumericUpDown numUpDownY;
        private System.Windows.Forms.NumericUpDown numUpDownX;
        private System.Windows.Forms.Label labelH;
        private System.Windows.Forms.TextBox txtBoxName;
        private System.Windows.Forms.Label labelW;
        private System.Windows.Forms.Label labelY;
        private System.Windows.Forms.Label labelX;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.CheckBox chkBoxTime;
        private System.Windows.Forms.CheckBox chkBoxWeek;
        private System.Windows.Forms.CheckBox chkBoxDate;
        private System.Windows.Forms.GroupBox groupBox_Time_Font;
        private System.Windows.Forms.TextBox txtBoxCustomText;
        private System.Windows.Forms.CheckBox chkBoxCustomText;
        private System.Windows.Forms.Label labTimeDiffMinute;
        private System.Windows.Forms.Label labTimeDiffHour;
        private System.Windows.Forms.Label labTimeDiff;
        private System.Windows.Forms.NumericUpDown numUpDownTimeDiffMinute;
        private System.Windows.Forms.NumericUpDown numUpDownTimeDiffHour;
        private System.Windows.Forms.Label labFont;
        internal System.Windows.Forms.NumericUpDown numUpDownFontSize;
        internal System.Windows.Forms.NumericUpDown numUpDownH;
        internal System.Windows.Forms.NumericUpDown numUpDownW;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox borderStyleCmb;
        private System.Windows.Forms.ImageList imageList;
        private Preview.ColorComBox.ColorCombox colorComboBoxTime;
        private Preview.ColorComBox.ColorCombox colorComboBoxDate;
        private Preview.ColorComBox.ColorCombox colorComboBoxWeek;
        private Preview.ColorComBox.ColorCombox colorComboBoxCustomerText;
        private System.Windows.Forms.Label volumnLabel;
        private System.Windows.Forms.GroupBox borderGroupBox;
        private System.Windows.Forms.CheckBox borderCheckBox;
        private CCWin.SkinControl.SkinComboBox styleSizeCmb;
        private CCWin.SkinControl.SkinComboBox borderSpeedCmb;
        private CCWin.SkinControl.SkinComboBox borderEffectsCmb;
        private CCWin.SkinControl.SkinComboBox comboBoxDate;
        private CCWin.SkinControl.SkinComboBox comboBoxTime;
        private CCWin.SkinControl.SkinComboBox comboBoxWeek;
        private CCWin.SkinControl.SkinComboBox comboBoxFontName;
        private CCWin.SkinControl.SkinComboBox comboBoxTimeDiff;
        private System.Windows.Forms.Label shareProgramLabel;
        private System.Windows.Forms.ToolStrip fontToolStrip;
        private System.Windows.Forms.ToolStripButton blodToolStripButton;
        private System.Windows.Forms.ToolStripButton italicToolStripButton;
        private System.Windows.Forms.ToolStripButton underlineToolStripButton;
        private System.Windows.Forms.ToolStripButton leftToolStripButton;
        private System.Windows.Forms.ToolStripButton cenertToolStripButton;
        private System.Windows.Forms.ToolStripButton rightToolStripButton;
        Alrerel.DynamicallyPre.LedAreaInfo.TimeAreaData timeArea;

        //是否使用的是粗体
        bool fontBold = false;
        //是否使用的是斜体
        bool fontItalic = false;
        //是否使用的是下划线
        bool fontUnderLine = false;
        //对齐方式
        int fontAlignment = 0;
        private bool updating;
        private System.Windows.Forms.NumericUpDown numUpDownTimeDiffDay;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numUpDownTimeDiffSecond;
        private System.Windows.Forms.Label label4;
        #endregion
    }
}
