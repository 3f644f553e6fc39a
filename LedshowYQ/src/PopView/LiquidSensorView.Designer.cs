namespace LedshowYQ.PopView
{
    partial class LiquidSensorView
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

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LiquidSensorView));
            this.colorComboBoxNormal = new LedshowYQ.Preview.ColorComBox.ColorCombox();
            this.colorComboBoxThreshold = new LedshowYQ.Preview.ColorComBox.ColorCombox();
            this.numUpDownLimitValue = new System.Windows.Forms.NumericUpDown();
            this.labAlarm = new System.Windows.Forms.Label();
            this.labNormal = new System.Windows.Forms.Label();
            this.btnUnderLine = new System.Windows.Forms.Button();
            this.btnItalic = new System.Windows.Forms.Button();
            this.btnBold = new System.Windows.Forms.Button();
            this.tbSensorCustomText = new System.Windows.Forms.TextBox();
            this.chkBoxCustomText = new System.Windows.Forms.CheckBox();
            this.numUpDownFontSize = new System.Windows.Forms.NumericUpDown();
            this.label_temperature_font = new System.Windows.Forms.Label();
            this.gbox_temperature_sensor = new System.Windows.Forms.GroupBox();
            this.skinDecimalPlaces = new CCWin.SkinControl.SkinComboBox();
            this.comboBoxConditions = new System.Windows.Forms.ComboBox();
            this.comboBoxSensorType = new CCWin.SkinControl.SkinComboBox();
            this.comboBoxSensorAddr = new CCWin.SkinControl.SkinComboBox();
            this.comboBoxSensorUnit = new CCWin.SkinControl.SkinComboBox();
            this.comboBoxFont = new CCWin.SkinControl.SkinComboBox();
            this.unitCofficientText = new System.Windows.Forms.TextBox();
            this.labUnitCoefficient = new System.Windows.Forms.Label();
            this.numUpDownCorrection = new System.Windows.Forms.NumericUpDown();
            this.labCorrection = new System.Windows.Forms.Label();
            this.labTemperatureUnit = new System.Windows.Forms.Label();
            this.labSensorAddr = new System.Windows.Forms.Label();
            this.labSensorType = new System.Windows.Forms.Label();
            this.labMode = new System.Windows.Forms.Label();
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
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.shareProgramLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownLimitValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownFontSize)).BeginInit();
            this.gbox_temperature_sensor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownCorrection)).BeginInit();
            this.groupBoxLocation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownW)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownX)).BeginInit();
            this.borderGroupBox.SuspendLayout();
            this.SuspendLayout();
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
            this.colorComboBoxNormal.TabIndex = 52;
            this.colorComboBoxNormal.Click += new System.EventHandler(this.colorComboBoxCustomerText_ColorChanged);
            // 
            // colorComboBoxThreshold
            // 
            this.colorComboBoxThreshold.BackColor = System.Drawing.Color.Black;
            this.colorComboBoxThreshold.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorComboBoxThreshold.Location = new System.Drawing.Point(157, 140);
            this.colorComboBoxThreshold.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.colorComboBoxThreshold.Name = "colorComboBoxThreshold";
            this.colorComboBoxThreshold.SelectColor = System.Drawing.Color.Black;
            this.colorComboBoxThreshold.Size = new System.Drawing.Size(36, 21);
            this.colorComboBoxThreshold.TabIndex = 53;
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
            this.numUpDownLimitValue.TabIndex = 41;
            this.numUpDownLimitValue.ValueChanged += new System.EventHandler(this.OnControllerChanged);
            // 
            // labAlarm
            // 
            this.labAlarm.AutoSize = true;
            this.labAlarm.Location = new System.Drawing.Point(154, 122);
            this.labAlarm.Name = "labAlarm";
            this.labAlarm.Size = new System.Drawing.Size(76, 20);
            this.labAlarm.TabIndex = 42;
            this.labAlarm.Text = "Threshold";
            // 
            // labNormal
            // 
            this.labNormal.AutoSize = true;
            this.labNormal.Location = new System.Drawing.Point(2, 122);
            this.labNormal.Name = "labNormal";
            this.labNormal.Size = new System.Drawing.Size(59, 20);
            this.labNormal.TabIndex = 36;
            this.labNormal.Text = "Normal";
            // 
            // btnUnderLine
            // 
            this.btnUnderLine.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUnderLine.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnUnderLine.ForeColor = System.Drawing.SystemColors.Control;
            this.btnUnderLine.Image = ((System.Drawing.Image)(resources.GetObject("btnUnderLine.Image")));
            this.btnUnderLine.Location = new System.Drawing.Point(487, 86);
            this.btnUnderLine.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnUnderLine.Name = "btnUnderLine";
            this.btnUnderLine.Size = new System.Drawing.Size(21, 28);
            this.btnUnderLine.TabIndex = 34;
            this.btnUnderLine.UseVisualStyleBackColor = true;
            this.btnUnderLine.Click += new System.EventHandler(this.btnUnderLine_Click);
            // 
            // btnItalic
            // 
            this.btnItalic.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnItalic.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnItalic.ForeColor = System.Drawing.SystemColors.Control;
            this.btnItalic.Image = ((System.Drawing.Image)(resources.GetObject("btnItalic.Image")));
            this.btnItalic.Location = new System.Drawing.Point(460, 86);
            this.btnItalic.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnItalic.Name = "btnItalic";
            this.btnItalic.Size = new System.Drawing.Size(21, 28);
            this.btnItalic.TabIndex = 33;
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
            this.btnBold.Location = new System.Drawing.Point(436, 86);
            this.btnBold.Margin = new System.Windows.Forms.Padding(0);
            this.btnBold.Name = "btnBold";
            this.btnBold.Size = new System.Drawing.Size(21, 28);
            this.btnBold.TabIndex = 32;
            this.btnBold.UseVisualStyleBackColor = true;
            this.btnBold.Click += new System.EventHandler(this.btnBold_Click);
            // 
            // tbSensorCustomText
            // 
            this.tbSensorCustomText.Location = new System.Drawing.Point(6, 88);
            this.tbSensorCustomText.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tbSensorCustomText.Name = "tbSensorCustomText";
            this.tbSensorCustomText.Size = new System.Drawing.Size(214, 25);
            this.tbSensorCustomText.TabIndex = 28;
            this.tbSensorCustomText.TextChanged += new System.EventHandler(this.OnControllerChanged);
            // 
            // chkBoxCustomText
            // 
            this.chkBoxCustomText.Location = new System.Drawing.Point(6, 71);
            this.chkBoxCustomText.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkBoxCustomText.Name = "chkBoxCustomText";
            this.chkBoxCustomText.Size = new System.Drawing.Size(93, 22);
            this.chkBoxCustomText.TabIndex = 27;
            this.chkBoxCustomText.Text = "Custom text";
            this.chkBoxCustomText.UseVisualStyleBackColor = true;
            this.chkBoxCustomText.CheckedChanged += new System.EventHandler(this.OnControllerChanged);
            // 
            // numUpDownFontSize
            // 
            this.numUpDownFontSize.Location = new System.Drawing.Point(365, 89);
            this.numUpDownFontSize.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.numUpDownFontSize.Minimum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numUpDownFontSize.Name = "numUpDownFontSize";
            this.numUpDownFontSize.Size = new System.Drawing.Size(69, 25);
            this.numUpDownFontSize.TabIndex = 31;
            this.numUpDownFontSize.Value = new decimal(new int[] {
            12,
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
            this.label_temperature_font.TabIndex = 29;
            this.label_temperature_font.Text = "Font";
            // 
            // gbox_temperature_sensor
            // 
            this.gbox_temperature_sensor.Controls.Add(this.skinDecimalPlaces);
            this.gbox_temperature_sensor.Controls.Add(this.comboBoxConditions);
            this.gbox_temperature_sensor.Controls.Add(this.comboBoxSensorType);
            this.gbox_temperature_sensor.Controls.Add(this.comboBoxSensorAddr);
            this.gbox_temperature_sensor.Controls.Add(this.comboBoxSensorUnit);
            this.gbox_temperature_sensor.Controls.Add(this.comboBoxFont);
            this.gbox_temperature_sensor.Controls.Add(this.colorComboBoxNormal);
            this.gbox_temperature_sensor.Controls.Add(this.btnUnderLine);
            this.gbox_temperature_sensor.Controls.Add(this.colorComboBoxThreshold);
            this.gbox_temperature_sensor.Controls.Add(this.unitCofficientText);
            this.gbox_temperature_sensor.Controls.Add(this.numUpDownLimitValue);
            this.gbox_temperature_sensor.Controls.Add(this.btnItalic);
            this.gbox_temperature_sensor.Controls.Add(this.labAlarm);
            this.gbox_temperature_sensor.Controls.Add(this.labUnitCoefficient);
            this.gbox_temperature_sensor.Controls.Add(this.btnBold);
            this.gbox_temperature_sensor.Controls.Add(this.numUpDownFontSize);
            this.gbox_temperature_sensor.Controls.Add(this.tbSensorCustomText);
            this.gbox_temperature_sensor.Controls.Add(this.chkBoxCustomText);
            this.gbox_temperature_sensor.Controls.Add(this.numUpDownCorrection);
            this.gbox_temperature_sensor.Controls.Add(this.label_temperature_font);
            this.gbox_temperature_sensor.Controls.Add(this.labCorrection);
            this.gbox_temperature_sensor.Controls.Add(this.labTemperatureUnit);
            this.gbox_temperature_sensor.Controls.Add(this.labSensorAddr);
            this.gbox_temperature_sensor.Controls.Add(this.labSensorType);
            this.gbox_temperature_sensor.Controls.Add(this.labMode);
            this.gbox_temperature_sensor.Controls.Add(this.labNormal);
            this.gbox_temperature_sensor.Location = new System.Drawing.Point(125, -3);
            this.gbox_temperature_sensor.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gbox_temperature_sensor.Name = "gbox_temperature_sensor";
            this.gbox_temperature_sensor.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gbox_temperature_sensor.Size = new System.Drawing.Size(532, 168);
            this.gbox_temperature_sensor.TabIndex = 11;
            this.gbox_temperature_sensor.TabStop = false;
            // 
            // skinDecimalPlaces
            // 
            this.skinDecimalPlaces.BaseColor = System.Drawing.SystemColors.Control;
            this.skinDecimalPlaces.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.skinDecimalPlaces.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.skinDecimalPlaces.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.skinDecimalPlaces.FormattingEnabled = true;
            this.skinDecimalPlaces.Location = new System.Drawing.Point(295, 37);
            this.skinDecimalPlaces.Name = "skinDecimalPlaces";
            this.skinDecimalPlaces.Size = new System.Drawing.Size(63, 26);
            this.skinDecimalPlaces.TabIndex = 72;
            this.skinDecimalPlaces.WaterText = "";
            this.skinDecimalPlaces.SelectedIndexChanged += new System.EventHandler(this.OnDecimalPlacesChanged);
            // 
            // comboBoxConditions
            // 
            this.comboBoxConditions.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboBoxConditions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxConditions.FormattingEnabled = true;
            this.comboBoxConditions.Location = new System.Drawing.Point(47, 139);
            this.comboBoxConditions.Name = "comboBoxConditions";
            this.comboBoxConditions.Size = new System.Drawing.Size(51, 26);
            this.comboBoxConditions.TabIndex = 71;
            this.comboBoxConditions.SelectedIndexChanged += new System.EventHandler(this.OnControllerChanged);
            // 
            // comboBoxSensorType
            // 
            this.comboBoxSensorType.BaseColor = System.Drawing.SystemColors.Control;
            this.comboBoxSensorType.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.comboBoxSensorType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxSensorType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSensorType.FormattingEnabled = true;
            this.comboBoxSensorType.Location = new System.Drawing.Point(6, 37);
            this.comboBoxSensorType.Name = "comboBoxSensorType";
            this.comboBoxSensorType.Size = new System.Drawing.Size(92, 26);
            this.comboBoxSensorType.TabIndex = 70;
            this.comboBoxSensorType.WaterText = "";
            this.comboBoxSensorType.SelectedIndexChanged += new System.EventHandler(this.OnControllerChanged);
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
            this.comboBoxSensorAddr.TabIndex = 69;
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
            this.comboBoxSensorUnit.TabIndex = 68;
            this.comboBoxSensorUnit.WaterText = "";
            this.comboBoxSensorUnit.SelectedIndexChanged += new System.EventHandler(this.OnUnitChanged);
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
            this.comboBoxFont.TabIndex = 67;
            this.comboBoxFont.WaterText = "";
            this.comboBoxFont.SelectedIndexChanged += new System.EventHandler(this.OnControllerChanged);
            // 
            // unitCofficientText
            // 
            this.unitCofficientText.Location = new System.Drawing.Point(440, 37);
            this.unitCofficientText.MaxLength = 32;
            this.unitCofficientText.Name = "unitCofficientText";
            this.unitCofficientText.Size = new System.Drawing.Size(85, 25);
            this.unitCofficientText.TabIndex = 25;
            this.unitCofficientText.TextChanged += new System.EventHandler(this.OnControllerChanged);
            // 
            // labUnitCoefficient
            // 
            this.labUnitCoefficient.AutoSize = true;
            this.labUnitCoefficient.Location = new System.Drawing.Point(436, 20);
            this.labUnitCoefficient.Name = "labUnitCoefficient";
            this.labUnitCoefficient.Size = new System.Drawing.Size(112, 20);
            this.labUnitCoefficient.TabIndex = 24;
            this.labUnitCoefficient.Text = "Unit coefficient";
            // 
            // numUpDownCorrection
            // 
            this.numUpDownCorrection.Location = new System.Drawing.Point(365, 37);
            this.numUpDownCorrection.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.numUpDownCorrection.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numUpDownCorrection.Name = "numUpDownCorrection";
            this.numUpDownCorrection.Size = new System.Drawing.Size(69, 25);
            this.numUpDownCorrection.TabIndex = 21;
            this.numUpDownCorrection.ValueChanged += new System.EventHandler(this.OnControllerChanged);
            // 
            // labCorrection
            // 
            this.labCorrection.AutoSize = true;
            this.labCorrection.Location = new System.Drawing.Point(361, 20);
            this.labCorrection.Name = "labCorrection";
            this.labCorrection.Size = new System.Drawing.Size(79, 20);
            this.labCorrection.TabIndex = 20;
            this.labCorrection.Text = "Correction";
            // 
            // labTemperatureUnit
            // 
            this.labTemperatureUnit.AutoSize = true;
            this.labTemperatureUnit.Location = new System.Drawing.Point(221, 20);
            this.labTemperatureUnit.Name = "labTemperatureUnit";
            this.labTemperatureUnit.Size = new System.Drawing.Size(37, 20);
            this.labTemperatureUnit.TabIndex = 16;
            this.labTemperatureUnit.Text = "Unit";
            // 
            // labSensorAddr
            // 
            this.labSensorAddr.AutoSize = true;
            this.labSensorAddr.Location = new System.Drawing.Point(101, 20);
            this.labSensorAddr.Name = "labSensorAddr";
            this.labSensorAddr.Size = new System.Drawing.Size(117, 20);
            this.labSensorAddr.TabIndex = 14;
            this.labSensorAddr.Text = "Sensor interface";
            // 
            // labSensorType
            // 
            this.labSensorType.AutoSize = true;
            this.labSensorType.Location = new System.Drawing.Point(3, 20);
            this.labSensorType.Name = "labSensorType";
            this.labSensorType.Size = new System.Drawing.Size(87, 20);
            this.labSensorType.TabIndex = 12;
            this.labSensorType.Text = "Sensor type";
            // 
            // labMode
            // 
            this.labMode.AutoSize = true;
            this.labMode.Location = new System.Drawing.Point(291, 20);
            this.labMode.Name = "labMode";
            this.labMode.Size = new System.Drawing.Size(41, 20);
            this.labMode.TabIndex = 18;
            this.labMode.Text = "Style";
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
            this.numUpDownY.Location = new System.Drawing.Point(64, 89);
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
            this.borderGroupBox.Controls.Add(this.borderSpeedCmb);
            this.borderGroupBox.Controls.Add(this.borderEffectsCmb);
            this.borderGroupBox.Controls.Add(this.styleSizeCmb);
            this.borderGroupBox.Controls.Add(this.borderStyleCmb);
            this.borderGroupBox.Controls.Add(this.label3);
            this.borderGroupBox.Controls.Add(this.borderCheckBox);
            this.borderGroupBox.Controls.Add(this.label2);
            this.borderGroupBox.Location = new System.Drawing.Point(660, -3);
            this.borderGroupBox.Name = "borderGroupBox";
            this.borderGroupBox.Size = new System.Drawing.Size(151, 168);
            this.borderGroupBox.TabIndex = 46;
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
            this.borderEffectsCmb.Location = new System.Drawing.Point(3, 89);
            this.borderEffectsCmb.Name = "borderEffectsCmb";
            this.borderEffectsCmb.Size = new System.Drawing.Size(139, 26);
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
            this.borderCheckBox.TabIndex = 1;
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
            this.shareProgramLabel.TabIndex = 47;
            this.shareProgramLabel.Visible = false;
            // 
            // LiquidSensorView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.shareProgramLabel);
            this.Controls.Add(this.borderGroupBox);
            this.Controls.Add(this.gbox_temperature_sensor);
            this.Controls.Add(this.groupBoxLocation);
            this.Font = new System.Drawing.Font("微软雅黑", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "LiquidSensorView";
            this.Size = new System.Drawing.Size(838, 165);
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownLimitValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownFontSize)).EndInit();
            this.gbox_temperature_sensor.ResumeLayout(false);
            this.gbox_temperature_sensor.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownCorrection)).EndInit();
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

        #endregion
        private System.Windows.Forms.NumericUpDown numUpDownLimitValue;
        private System.Windows.Forms.Label labAlarm;
        private System.Windows.Forms.Label labNormal;
        private System.Windows.Forms.Button btnUnderLine;
        private System.Windows.Forms.Button btnItalic;
        private System.Windows.Forms.Button btnBold;
        private System.Windows.Forms.CheckBox chkBoxCustomText;
        private System.Windows.Forms.Label label_temperature_font;
        private System.Windows.Forms.GroupBox gbox_temperature_sensor;
        private System.Windows.Forms.TextBox unitCofficientText;
        private System.Windows.Forms.Label labUnitCoefficient;
        private System.Windows.Forms.NumericUpDown numUpDownCorrection;
        private System.Windows.Forms.Label labCorrection;
        private System.Windows.Forms.Label labMode;
        private System.Windows.Forms.Label labTemperatureUnit;
        private System.Windows.Forms.Label labSensorAddr;
        private System.Windows.Forms.Label labSensorType;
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
        private CCWin.SkinControl.SkinComboBox borderEffectsCmb;
        private CCWin.SkinControl.SkinComboBox borderSpeedCmb;
        private CCWin.SkinControl.SkinComboBox comboBoxFont;
        private CCWin.SkinControl.SkinComboBox comboBoxSensorUnit;
        private CCWin.SkinControl.SkinComboBox comboBoxSensorAddr;
        private CCWin.SkinControl.SkinComboBox comboBoxSensorType;
        private System.Windows.Forms.ComboBox comboBoxConditions;
        private System.Windows.Forms.Label shareProgramLabel;
        private CCWin.SkinControl.SkinComboBox skinDecimalPlaces;



    }
}
