namespace LedshowYQ.PopView
{
    partial class PM25SensorView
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PM25SensorView));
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
            this.colorComboBoxNormal = new LedshowYQ.Preview.ColorComBox.ColorCombox();
            this.colorComboBoxThreshold = new LedshowYQ.Preview.ColorComBox.ColorCombox();
            this.numUpDownLimitValue = new System.Windows.Forms.NumericUpDown();
            this.labAlarm = new System.Windows.Forms.Label();
            this.labNormal = new System.Windows.Forms.Label();
            this.btnUnderline = new System.Windows.Forms.Button();
            this.btnItalic = new System.Windows.Forms.Button();
            this.btnBold = new System.Windows.Forms.Button();
            this.tbSensorCustomText = new System.Windows.Forms.TextBox();
            this.chkBoxCustomText = new System.Windows.Forms.CheckBox();
            this.numUpDownFontSize = new System.Windows.Forms.NumericUpDown();
            this.label_temperature_font = new System.Windows.Forms.Label();
            this.gbox_temperature_sensor = new System.Windows.Forms.GroupBox();
            this.helperPicBox = new System.Windows.Forms.PictureBox();
            this.comboBoxConditions = new System.Windows.Forms.ComboBox();
            this.comboBoxSensorType = new CCWin.SkinControl.SkinComboBox();
            this.comboBoxSensorAddr = new CCWin.SkinControl.SkinComboBox();
            this.comboBoxSensorUnit = new CCWin.SkinControl.SkinComboBox();
            this.comboBoxFont = new CCWin.SkinControl.SkinComboBox();
            this.numUpDownDecimalPlaces = new System.Windows.Forms.NumericUpDown();
            this.numUpDownCorrection = new System.Windows.Forms.NumericUpDown();
            this.labCorrection = new System.Windows.Forms.Label();
            this.labTemperatureUnit = new System.Windows.Forms.Label();
            this.labSensorAddr = new System.Windows.Forms.Label();
            this.labSensorType = new System.Windows.Forms.Label();
            this.labMode = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.borderStyleCmb = new System.Windows.Forms.ComboBox();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.borderGroupBox = new System.Windows.Forms.GroupBox();
            this.borderSpeedCmb = new CCWin.SkinControl.SkinComboBox();
            this.styleSizeCmb = new CCWin.SkinControl.SkinComboBox();
            this.borderEffectsCmb = new CCWin.SkinControl.SkinComboBox();
            this.borderCheckBox = new System.Windows.Forms.CheckBox();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.shareProgramLabel = new System.Windows.Forms.Label();
            this.groupBoxLocation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownW)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownLimitValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownFontSize)).BeginInit();
            this.gbox_temperature_sensor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.helperPicBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownDecimalPlaces)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownCorrection)).BeginInit();
            this.borderGroupBox.SuspendLayout();
            this.SuspendLayout();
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
            this.groupBoxLocation.TabIndex = 25;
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
            // colorComboBoxNormal
            // 
            this.colorComboBoxNormal.BackColor = System.Drawing.Color.Black;
            this.colorComboBoxNormal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorComboBoxNormal.Location = new System.Drawing.Point(5, 140);
            this.colorComboBoxNormal.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.colorComboBoxNormal.Name = "colorComboBoxNormal";
            this.colorComboBoxNormal.SelectColor = System.Drawing.Color.Black;
            this.colorComboBoxNormal.Size = new System.Drawing.Size(36, 21);
            this.colorComboBoxNormal.TabIndex = 29;
            this.colorComboBoxNormal.Click += new System.EventHandler(this.colorComboBoxCustomerText_ColorChanged);
            // 
            // colorComboBoxThreshold
            // 
            this.colorComboBoxThreshold.BackColor = System.Drawing.Color.Black;
            this.colorComboBoxThreshold.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorComboBoxThreshold.Location = new System.Drawing.Point(158, 140);
            this.colorComboBoxThreshold.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.colorComboBoxThreshold.Name = "colorComboBoxThreshold";
            this.colorComboBoxThreshold.SelectColor = System.Drawing.Color.Black;
            this.colorComboBoxThreshold.Size = new System.Drawing.Size(36, 21);
            this.colorComboBoxThreshold.TabIndex = 33;
            this.colorComboBoxThreshold.Click += new System.EventHandler(this.colorComboBoxCustomerText_ColorChanged);
            // 
            // numUpDownLimitValue
            // 
            this.numUpDownLimitValue.Location = new System.Drawing.Point(104, 140);
            this.numUpDownLimitValue.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.numUpDownLimitValue.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numUpDownLimitValue.Minimum = new decimal(new int[] {
            65535,
            0,
            0,
            -2147483648});
            this.numUpDownLimitValue.Name = "numUpDownLimitValue";
            this.numUpDownLimitValue.Size = new System.Drawing.Size(48, 25);
            this.numUpDownLimitValue.TabIndex = 31;
            this.numUpDownLimitValue.ValueChanged += new System.EventHandler(this.OnControllerChanged);
            // 
            // labAlarm
            // 
            this.labAlarm.AutoSize = true;
            this.labAlarm.Location = new System.Drawing.Point(155, 122);
            this.labAlarm.Name = "labAlarm";
            this.labAlarm.Size = new System.Drawing.Size(76, 20);
            this.labAlarm.TabIndex = 32;
            this.labAlarm.Text = "Threshold";
            // 
            // labNormal
            // 
            this.labNormal.AutoSize = true;
            this.labNormal.Location = new System.Drawing.Point(3, 122);
            this.labNormal.Name = "labNormal";
            this.labNormal.Size = new System.Drawing.Size(59, 20);
            this.labNormal.TabIndex = 28;
            this.labNormal.Text = "Normal";
            // 
            // btnUnderline
            // 
            this.btnUnderline.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUnderline.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnUnderline.ForeColor = System.Drawing.SystemColors.Control;
            this.btnUnderline.Image = ((System.Drawing.Image)(resources.GetObject("btnUnderline.Image")));
            this.btnUnderline.Location = new System.Drawing.Point(487, 87);
            this.btnUnderline.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnUnderline.Name = "btnUnderline";
            this.btnUnderline.Size = new System.Drawing.Size(21, 28);
            this.btnUnderline.TabIndex = 27;
            this.btnUnderline.UseVisualStyleBackColor = true;
            this.btnUnderline.Click += new System.EventHandler(this.btnUnderline_Click);
            // 
            // btnItalic
            // 
            this.btnItalic.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnItalic.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnItalic.ForeColor = System.Drawing.SystemColors.Control;
            this.btnItalic.Image = ((System.Drawing.Image)(resources.GetObject("btnItalic.Image")));
            this.btnItalic.Location = new System.Drawing.Point(460, 87);
            this.btnItalic.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnItalic.Name = "btnItalic";
            this.btnItalic.Size = new System.Drawing.Size(21, 28);
            this.btnItalic.TabIndex = 26;
            this.btnItalic.UseVisualStyleBackColor = true;
            this.btnItalic.Click += new System.EventHandler(this.btnItalic_Click);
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
            this.btnBold.Location = new System.Drawing.Point(436, 87);
            this.btnBold.Margin = new System.Windows.Forms.Padding(0);
            this.btnBold.Name = "btnBold";
            this.btnBold.Size = new System.Drawing.Size(21, 28);
            this.btnBold.TabIndex = 25;
            this.btnBold.UseVisualStyleBackColor = true;
            this.btnBold.Click += new System.EventHandler(this.btnBold_Click);
            // 
            // tbSensorCustomText
            // 
            this.tbSensorCustomText.Location = new System.Drawing.Point(5, 88);
            this.tbSensorCustomText.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tbSensorCustomText.Name = "tbSensorCustomText";
            this.tbSensorCustomText.Size = new System.Drawing.Size(214, 25);
            this.tbSensorCustomText.TabIndex = 21;
            this.tbSensorCustomText.TextChanged += new System.EventHandler(this.OnControllerChanged);
            // 
            // chkBoxCustomText
            // 
            this.chkBoxCustomText.Location = new System.Drawing.Point(5, 71);
            this.chkBoxCustomText.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkBoxCustomText.Name = "chkBoxCustomText";
            this.chkBoxCustomText.Size = new System.Drawing.Size(93, 22);
            this.chkBoxCustomText.TabIndex = 20;
            this.chkBoxCustomText.Text = "Custom text";
            this.chkBoxCustomText.UseVisualStyleBackColor = true;
            this.chkBoxCustomText.CheckedChanged += new System.EventHandler(this.OnControllerChanged);
            // 
            // numUpDownFontSize
            // 
            this.numUpDownFontSize.Location = new System.Drawing.Point(364, 89);
            this.numUpDownFontSize.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.numUpDownFontSize.Minimum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numUpDownFontSize.Name = "numUpDownFontSize";
            this.numUpDownFontSize.Size = new System.Drawing.Size(69, 25);
            this.numUpDownFontSize.TabIndex = 2;
            this.numUpDownFontSize.Value = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this.numUpDownFontSize.ValueChanged += new System.EventHandler(this.OnControllerChanged);
            // 
            // label_temperature_font
            // 
            this.label_temperature_font.AutoSize = true;
            this.label_temperature_font.Location = new System.Drawing.Point(221, 71);
            this.label_temperature_font.Name = "label_temperature_font";
            this.label_temperature_font.Size = new System.Drawing.Size(39, 20);
            this.label_temperature_font.TabIndex = 22;
            this.label_temperature_font.Text = "Font";
            // 
            // gbox_temperature_sensor
            // 
            this.gbox_temperature_sensor.Controls.Add(this.helperPicBox);
            this.gbox_temperature_sensor.Controls.Add(this.comboBoxConditions);
            this.gbox_temperature_sensor.Controls.Add(this.comboBoxSensorType);
            this.gbox_temperature_sensor.Controls.Add(this.comboBoxSensorAddr);
            this.gbox_temperature_sensor.Controls.Add(this.comboBoxSensorUnit);
            this.gbox_temperature_sensor.Controls.Add(this.comboBoxFont);
            this.gbox_temperature_sensor.Controls.Add(this.colorComboBoxThreshold);
            this.gbox_temperature_sensor.Controls.Add(this.colorComboBoxNormal);
            this.gbox_temperature_sensor.Controls.Add(this.labAlarm);
            this.gbox_temperature_sensor.Controls.Add(this.numUpDownLimitValue);
            this.gbox_temperature_sensor.Controls.Add(this.btnUnderline);
            this.gbox_temperature_sensor.Controls.Add(this.numUpDownDecimalPlaces);
            this.gbox_temperature_sensor.Controls.Add(this.btnItalic);
            this.gbox_temperature_sensor.Controls.Add(this.btnBold);
            this.gbox_temperature_sensor.Controls.Add(this.numUpDownCorrection);
            this.gbox_temperature_sensor.Controls.Add(this.numUpDownFontSize);
            this.gbox_temperature_sensor.Controls.Add(this.labNormal);
            this.gbox_temperature_sensor.Controls.Add(this.tbSensorCustomText);
            this.gbox_temperature_sensor.Controls.Add(this.label_temperature_font);
            this.gbox_temperature_sensor.Controls.Add(this.chkBoxCustomText);
            this.gbox_temperature_sensor.Controls.Add(this.labCorrection);
            this.gbox_temperature_sensor.Controls.Add(this.labTemperatureUnit);
            this.gbox_temperature_sensor.Controls.Add(this.labSensorAddr);
            this.gbox_temperature_sensor.Controls.Add(this.labSensorType);
            this.gbox_temperature_sensor.Controls.Add(this.labMode);
            this.gbox_temperature_sensor.Location = new System.Drawing.Point(125, -3);
            this.gbox_temperature_sensor.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gbox_temperature_sensor.Name = "gbox_temperature_sensor";
            this.gbox_temperature_sensor.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gbox_temperature_sensor.Size = new System.Drawing.Size(532, 168);
            this.gbox_temperature_sensor.TabIndex = 26;
            this.gbox_temperature_sensor.TabStop = false;
            // 
            // helperPicBox
            // 
            this.helperPicBox.Image = ((System.Drawing.Image)(resources.GetObject("helperPicBox.Image")));
            this.helperPicBox.InitialImage = ((System.Drawing.Image)(resources.GetObject("helperPicBox.InitialImage")));
            this.helperPicBox.Location = new System.Drawing.Point(225, 131);
            this.helperPicBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.helperPicBox.Name = "helperPicBox";
            this.helperPicBox.Size = new System.Drawing.Size(28, 30);
            this.helperPicBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.helperPicBox.TabIndex = 72;
            this.helperPicBox.TabStop = false;
            this.helperPicBox.Click += new System.EventHandler(this.OnHelperClick);
            // 
            // comboBoxConditions
            // 
            this.comboBoxConditions.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboBoxConditions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxConditions.FormattingEnabled = true;
            this.comboBoxConditions.Location = new System.Drawing.Point(48, 139);
            this.comboBoxConditions.Name = "comboBoxConditions";
            this.comboBoxConditions.Size = new System.Drawing.Size(50, 26);
            this.comboBoxConditions.TabIndex = 75;
            this.comboBoxConditions.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.OnTimeFlagDrawItem);
            this.comboBoxConditions.SelectedIndexChanged += new System.EventHandler(this.OnControllerChanged);
            // 
            // comboBoxSensorType
            // 
            this.comboBoxSensorType.BaseColor = System.Drawing.SystemColors.Control;
            this.comboBoxSensorType.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.comboBoxSensorType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxSensorType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSensorType.FormattingEnabled = true;
            this.comboBoxSensorType.Location = new System.Drawing.Point(5, 37);
            this.comboBoxSensorType.Name = "comboBoxSensorType";
            this.comboBoxSensorType.Size = new System.Drawing.Size(92, 26);
            this.comboBoxSensorType.TabIndex = 74;
            this.comboBoxSensorType.WaterText = "";
            this.comboBoxSensorType.SelectedIndexChanged += new System.EventHandler(this.OnSensorTypeChanged);
            // 
            // comboBoxSensorAddr
            // 
            this.comboBoxSensorAddr.BaseColor = System.Drawing.SystemColors.Control;
            this.comboBoxSensorAddr.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.comboBoxSensorAddr.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxSensorAddr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSensorAddr.FormattingEnabled = true;
            this.comboBoxSensorAddr.Location = new System.Drawing.Point(104, 37);
            this.comboBoxSensorAddr.Name = "comboBoxSensorAddr";
            this.comboBoxSensorAddr.Size = new System.Drawing.Size(115, 26);
            this.comboBoxSensorAddr.TabIndex = 73;
            this.comboBoxSensorAddr.WaterText = "";
            this.comboBoxSensorAddr.SelectedIndexChanged += new System.EventHandler(this.OnControllerChanged);
            // 
            // comboBoxSensorUnit
            // 
            this.comboBoxSensorUnit.BaseColor = System.Drawing.SystemColors.Control;
            this.comboBoxSensorUnit.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.comboBoxSensorUnit.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxSensorUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSensorUnit.FormattingEnabled = true;
            this.comboBoxSensorUnit.Location = new System.Drawing.Point(225, 37);
            this.comboBoxSensorUnit.Name = "comboBoxSensorUnit";
            this.comboBoxSensorUnit.Size = new System.Drawing.Size(64, 26);
            this.comboBoxSensorUnit.TabIndex = 72;
            this.comboBoxSensorUnit.WaterText = "";
            this.comboBoxSensorUnit.SelectedIndexChanged += new System.EventHandler(this.OnControllerChanged);
            // 
            // comboBoxFont
            // 
            this.comboBoxFont.BaseColor = System.Drawing.SystemColors.Control;
            this.comboBoxFont.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.comboBoxFont.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFont.FormattingEnabled = true;
            this.comboBoxFont.Location = new System.Drawing.Point(224, 88);
            this.comboBoxFont.Name = "comboBoxFont";
            this.comboBoxFont.Size = new System.Drawing.Size(134, 26);
            this.comboBoxFont.TabIndex = 71;
            this.comboBoxFont.WaterText = "";
            this.comboBoxFont.SelectedIndexChanged += new System.EventHandler(this.OnControllerChanged);
            // 
            // numUpDownDecimalPlaces
            // 
            this.numUpDownDecimalPlaces.Location = new System.Drawing.Point(295, 38);
            this.numUpDownDecimalPlaces.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.numUpDownDecimalPlaces.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numUpDownDecimalPlaces.Name = "numUpDownDecimalPlaces";
            this.numUpDownDecimalPlaces.Size = new System.Drawing.Size(64, 25);
            this.numUpDownDecimalPlaces.TabIndex = 17;
            this.numUpDownDecimalPlaces.ValueChanged += new System.EventHandler(this.OnDecimalPlacesChanged);
            // 
            // numUpDownCorrection
            // 
            this.numUpDownCorrection.Location = new System.Drawing.Point(365, 38);
            this.numUpDownCorrection.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.numUpDownCorrection.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numUpDownCorrection.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            -2147483648});
            this.numUpDownCorrection.Name = "numUpDownCorrection";
            this.numUpDownCorrection.Size = new System.Drawing.Size(69, 25);
            this.numUpDownCorrection.TabIndex = 19;
            this.numUpDownCorrection.ValueChanged += new System.EventHandler(this.OnControllerChanged);
            // 
            // labCorrection
            // 
            this.labCorrection.AutoSize = true;
            this.labCorrection.Location = new System.Drawing.Point(361, 20);
            this.labCorrection.Name = "labCorrection";
            this.labCorrection.Size = new System.Drawing.Size(79, 20);
            this.labCorrection.TabIndex = 18;
            this.labCorrection.Text = "Correction";
            // 
            // labTemperatureUnit
            // 
            this.labTemperatureUnit.AutoSize = true;
            this.labTemperatureUnit.Location = new System.Drawing.Point(221, 20);
            this.labTemperatureUnit.Name = "labTemperatureUnit";
            this.labTemperatureUnit.Size = new System.Drawing.Size(37, 20);
            this.labTemperatureUnit.TabIndex = 14;
            this.labTemperatureUnit.Text = "Unit";
            // 
            // labSensorAddr
            // 
            this.labSensorAddr.AutoSize = true;
            this.labSensorAddr.Location = new System.Drawing.Point(101, 20);
            this.labSensorAddr.Name = "labSensorAddr";
            this.labSensorAddr.Size = new System.Drawing.Size(117, 20);
            this.labSensorAddr.TabIndex = 10;
            this.labSensorAddr.Text = "Sensor interface";
            // 
            // labSensorType
            // 
            this.labSensorType.AutoSize = true;
            this.labSensorType.Location = new System.Drawing.Point(3, 20);
            this.labSensorType.Name = "labSensorType";
            this.labSensorType.Size = new System.Drawing.Size(87, 20);
            this.labSensorType.TabIndex = 10;
            this.labSensorType.Text = "Sensor type";
            // 
            // labMode
            // 
            this.labMode.AutoSize = true;
            this.labMode.Location = new System.Drawing.Point(291, 20);
            this.labMode.Name = "labMode";
            this.labMode.Size = new System.Drawing.Size(70, 20);
            this.labMode.TabIndex = 16;
            this.labMode.Text = "Precision";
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
            this.borderStyleCmb.TabIndex = 35;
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
            this.borderGroupBox.Controls.Add(this.styleSizeCmb);
            this.borderGroupBox.Controls.Add(this.borderEffectsCmb);
            this.borderGroupBox.Controls.Add(this.borderStyleCmb);
            this.borderGroupBox.Controls.Add(this.label3);
            this.borderGroupBox.Controls.Add(this.borderCheckBox);
            this.borderGroupBox.Controls.Add(this.label2);
            this.borderGroupBox.Location = new System.Drawing.Point(660, -3);
            this.borderGroupBox.Name = "borderGroupBox";
            this.borderGroupBox.Size = new System.Drawing.Size(151, 168);
            this.borderGroupBox.TabIndex = 33;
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
            this.borderSpeedCmb.TabIndex = 74;
            this.borderSpeedCmb.WaterText = "";
            this.borderSpeedCmb.SelectedIndexChanged += new System.EventHandler(this.OnBroderSpeedChanged);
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
            this.styleSizeCmb.TabIndex = 73;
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
            this.borderEffectsCmb.Location = new System.Drawing.Point(3, 88);
            this.borderEffectsCmb.Name = "borderEffectsCmb";
            this.borderEffectsCmb.Size = new System.Drawing.Size(139, 26);
            this.borderEffectsCmb.TabIndex = 72;
            this.borderEffectsCmb.WaterText = "";
            this.borderEffectsCmb.SelectedIndexChanged += new System.EventHandler(this.OnBroderEffectsChanged);
            // 
            // borderCheckBox
            // 
            this.borderCheckBox.AutoSize = true;
            this.borderCheckBox.Location = new System.Drawing.Point(6, 16);
            this.borderCheckBox.Name = "borderCheckBox";
            this.borderCheckBox.Size = new System.Drawing.Size(134, 24);
            this.borderCheckBox.TabIndex = 34;
            this.borderCheckBox.Text = "Colorful border";
            this.borderCheckBox.UseVisualStyleBackColor = true;
            this.borderCheckBox.CheckedChanged += new System.EventHandler(this.OnBorderChecked);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "1.jpg");
            this.imageList1.Images.SetKeyName(1, "2.jpg");
            // 
            // shareProgramLabel
            // 
            this.shareProgramLabel.AutoSize = true;
            this.shareProgramLabel.Location = new System.Drawing.Point(0, -3);
            this.shareProgramLabel.Name = "shareProgramLabel";
            this.shareProgramLabel.Size = new System.Drawing.Size(0, 20);
            this.shareProgramLabel.TabIndex = 34;
            this.shareProgramLabel.Visible = false;
            // 
            // PM25SensorView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.shareProgramLabel);
            this.Controls.Add(this.borderGroupBox);
            this.Controls.Add(this.gbox_temperature_sensor);
            this.Controls.Add(this.groupBoxLocation);
            this.Font = new System.Drawing.Font("微软雅黑", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "PM25SensorView";
            this.Size = new System.Drawing.Size(838, 165);
            this.groupBoxLocation.ResumeLayout(false);
            this.groupBoxLocation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownW)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownLimitValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownFontSize)).EndInit();
            this.gbox_temperature_sensor.ResumeLayout(false);
            this.gbox_temperature_sensor.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.helperPicBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownDecimalPlaces)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownCorrection)).EndInit();
            this.borderGroupBox.ResumeLayout(false);
            this.borderGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxLocation;
        private System.Windows.Forms.NumericUpDown numUpDownY;
        private System.Windows.Forms.NumericUpDown numUpDownX;
        private System.Windows.Forms.Label labelH;
        private System.Windows.Forms.TextBox txtBoxName;
        private System.Windows.Forms.Label labelW;
        private System.Windows.Forms.Label labelY;
        private System.Windows.Forms.Label labelX;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.NumericUpDown numUpDownLimitValue;
        private System.Windows.Forms.Label labAlarm;
        private System.Windows.Forms.Label labNormal;
        private System.Windows.Forms.Button btnUnderline;
        private System.Windows.Forms.Button btnItalic;
        private System.Windows.Forms.Button btnBold;
        private System.Windows.Forms.CheckBox chkBoxCustomText;
        private System.Windows.Forms.Label label_temperature_font;
        private System.Windows.Forms.GroupBox gbox_temperature_sensor;
        private System.Windows.Forms.NumericUpDown numUpDownDecimalPlaces;
        private System.Windows.Forms.NumericUpDown numUpDownCorrection;
        private System.Windows.Forms.Label labCorrection;
        private System.Windows.Forms.Label labMode;
        private System.Windows.Forms.Label labTemperatureUnit;
        private System.Windows.Forms.Label labSensorAddr;
        private System.Windows.Forms.Label labSensorType;
        internal System.Windows.Forms.NumericUpDown numUpDownH;
        internal System.Windows.Forms.NumericUpDown numUpDownW;
        internal System.Windows.Forms.TextBox tbSensorCustomText;
        internal System.Windows.Forms.NumericUpDown numUpDownFontSize;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox borderStyleCmb;
        private System.Windows.Forms.ImageList imageList;
        private LedshowYQ.Preview.ColorComBox.ColorCombox colorComboBoxNormal;
        private LedshowYQ.Preview.ColorComBox.ColorCombox colorComboBoxThreshold;
        private System.Windows.Forms.GroupBox borderGroupBox;
        private System.Windows.Forms.CheckBox borderCheckBox;
        private System.Windows.Forms.ImageList imageList1;
        private CCWin.SkinControl.SkinComboBox styleSizeCmb;
        private CCWin.SkinControl.SkinComboBox borderSpeedCmb;
        private CCWin.SkinControl.SkinComboBox borderEffectsCmb;
        private System.Windows.Forms.ComboBox comboBoxConditions;
        private CCWin.SkinControl.SkinComboBox comboBoxSensorType;
        private CCWin.SkinControl.SkinComboBox comboBoxSensorAddr;
        private CCWin.SkinControl.SkinComboBox comboBoxSensorUnit;
        private CCWin.SkinControl.SkinComboBox comboBoxFont;
        private System.Windows.Forms.PictureBox helperPicBox;
        private System.Windows.Forms.Label shareProgramLabel;
    }
}
