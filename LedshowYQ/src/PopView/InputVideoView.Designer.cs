namespace LedshowYQ.PopView
{
	partial class InputVideoView
	{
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
			this.groupBox_Video_DisplayEffects = new System.Windows.Forms.GroupBox();
			this.comboBoxScaleMode = new CCWin.SkinControl.SkinComboBox();
			this.numUpDownUnitVolume = new System.Windows.Forms.NumericUpDown();
			this.labVolume = new System.Windows.Forms.Label();
			this.labScaleMode = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.inputModeCmb = new CCWin.SkinControl.SkinComboBox();
			this.permanentPlayRadioBtn = new System.Windows.Forms.RadioButton();
			this.secondLabel = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.playTimeNumUpDown = new System.Windows.Forms.NumericUpDown();
			this.playTimeRadioBtn = new System.Windows.Forms.RadioButton();
			this.videoInterceptionHNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.videoInterceptionYNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.videoInterceptionWNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.videoInterceptionXNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.dataGridViewProgressColumn1 = new System.Windows.Forms.DataGridViewProgressColumn();
			this.dataGridViewProgressColumn2 = new System.Windows.Forms.DataGridViewProgressColumn();
			this.dataGridViewProgressColumn3 = new System.Windows.Forms.DataGridViewProgressColumn();
			this.shareProgramLabel = new System.Windows.Forms.Label();
			this.videoInterceptionGroupbox = new System.Windows.Forms.GroupBox();
			this.videoInterceptionCheckBox = new System.Windows.Forms.CheckBox();
			this.groupBoxLocation.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numUpDownH)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpDownY)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpDownW)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpDownX)).BeginInit();
			this.groupBox_Video_DisplayEffects.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numUpDownUnitVolume)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.playTimeNumUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.videoInterceptionHNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.videoInterceptionYNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.videoInterceptionWNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.videoInterceptionXNumericUpDown)).BeginInit();
			this.videoInterceptionGroupbox.SuspendLayout();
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
			// groupBox_Video_DisplayEffects
			// 
			this.groupBox_Video_DisplayEffects.Controls.Add(this.comboBoxScaleMode);
			this.groupBox_Video_DisplayEffects.Controls.Add(this.numUpDownUnitVolume);
			this.groupBox_Video_DisplayEffects.Controls.Add(this.labVolume);
			this.groupBox_Video_DisplayEffects.Controls.Add(this.labScaleMode);
			this.groupBox_Video_DisplayEffects.Location = new System.Drawing.Point(370, -3);
			this.groupBox_Video_DisplayEffects.Margin = new System.Windows.Forms.Padding(0);
			this.groupBox_Video_DisplayEffects.Name = "groupBox_Video_DisplayEffects";
			this.groupBox_Video_DisplayEffects.Padding = new System.Windows.Forms.Padding(0);
			this.groupBox_Video_DisplayEffects.Size = new System.Drawing.Size(155, 168);
			this.groupBox_Video_DisplayEffects.TabIndex = 19;
			this.groupBox_Video_DisplayEffects.TabStop = false;
			// 
			// comboBoxScaleMode
			// 
			this.comboBoxScaleMode.BaseColor = System.Drawing.SystemColors.Control;
			this.comboBoxScaleMode.BorderColor = System.Drawing.SystemColors.ButtonShadow;
			this.comboBoxScaleMode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comboBoxScaleMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxScaleMode.FormattingEnabled = true;
			this.comboBoxScaleMode.Location = new System.Drawing.Point(6, 37);
			this.comboBoxScaleMode.Name = "comboBoxScaleMode";
			this.comboBoxScaleMode.Size = new System.Drawing.Size(139, 26);
			this.comboBoxScaleMode.TabIndex = 71;
			this.comboBoxScaleMode.WaterText = "";
			this.comboBoxScaleMode.SelectedIndexChanged += new System.EventHandler(this.OnScaleModeChanged);
			// 
			// numUpDownUnitVolume
			// 
			this.numUpDownUnitVolume.Location = new System.Drawing.Point(6, 89);
			this.numUpDownUnitVolume.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.numUpDownUnitVolume.Name = "numUpDownUnitVolume";
			this.numUpDownUnitVolume.Size = new System.Drawing.Size(139, 25);
			this.numUpDownUnitVolume.TabIndex = 2;
			this.numUpDownUnitVolume.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
			this.numUpDownUnitVolume.ValueChanged += new System.EventHandler(this.OnVolumeChanged);
			// 
			// labVolume
			// 
			this.labVolume.AutoSize = true;
			this.labVolume.Location = new System.Drawing.Point(3, 71);
			this.labVolume.Name = "labVolume";
			this.labVolume.Size = new System.Drawing.Size(61, 20);
			this.labVolume.TabIndex = 0;
			this.labVolume.Text = "Volume";
			// 
			// labScaleMode
			// 
			this.labScaleMode.AutoSize = true;
			this.labScaleMode.Location = new System.Drawing.Point(3, 20);
			this.labScaleMode.Name = "labScaleMode";
			this.labScaleMode.Size = new System.Drawing.Size(88, 20);
			this.labScaleMode.TabIndex = 0;
			this.labScaleMode.Text = "Scale Mode";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.inputModeCmb);
			this.groupBox1.Controls.Add(this.permanentPlayRadioBtn);
			this.groupBox1.Controls.Add(this.secondLabel);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.playTimeNumUpDown);
			this.groupBox1.Controls.Add(this.playTimeRadioBtn);
			this.groupBox1.Location = new System.Drawing.Point(127, -3);
			this.groupBox1.Margin = new System.Windows.Forms.Padding(0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Padding = new System.Windows.Forms.Padding(0);
			this.groupBox1.Size = new System.Drawing.Size(240, 168);
			this.groupBox1.TabIndex = 20;
			this.groupBox1.TabStop = false;
			// 
			// inputModeCmb
			// 
			this.inputModeCmb.BaseColor = System.Drawing.SystemColors.Control;
			this.inputModeCmb.BorderColor = System.Drawing.SystemColors.ButtonShadow;
			this.inputModeCmb.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.inputModeCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.inputModeCmb.FormattingEnabled = true;
			this.inputModeCmb.Location = new System.Drawing.Point(9, 37);
			this.inputModeCmb.Name = "inputModeCmb";
			this.inputModeCmb.Size = new System.Drawing.Size(139, 26);
			this.inputModeCmb.TabIndex = 72;
			this.inputModeCmb.WaterText = "";
			this.inputModeCmb.SelectedIndexChanged += new System.EventHandler(this.OnInputSrcChanged);
			// 
			// permanentPlayRadioBtn
			// 
			this.permanentPlayRadioBtn.AutoSize = true;
			this.permanentPlayRadioBtn.Location = new System.Drawing.Point(9, 79);
			this.permanentPlayRadioBtn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.permanentPlayRadioBtn.Name = "permanentPlayRadioBtn";
			this.permanentPlayRadioBtn.Size = new System.Drawing.Size(136, 24);
			this.permanentPlayRadioBtn.TabIndex = 6;
			this.permanentPlayRadioBtn.TabStop = true;
			this.permanentPlayRadioBtn.Text = "Permanent play";
			this.permanentPlayRadioBtn.UseVisualStyleBackColor = true;
			this.permanentPlayRadioBtn.CheckedChanged += new System.EventHandler(this.OnPlayStyleCheckedChange);
			// 
			// secondLabel
			// 
			this.secondLabel.AutoSize = true;
			this.secondLabel.Location = new System.Drawing.Point(61, 142);
			this.secondLabel.Name = "secondLabel";
			this.secondLabel.Size = new System.Drawing.Size(57, 20);
			this.secondLabel.TabIndex = 5;
			this.secondLabel.Text = "second";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(6, 20);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(88, 20);
			this.label2.TabIndex = 0;
			this.label2.Text = "Input Video";
			// 
			// playTimeNumUpDown
			// 
			this.playTimeNumUpDown.Location = new System.Drawing.Point(9, 140);
			this.playTimeNumUpDown.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.playTimeNumUpDown.Maximum = new decimal(new int[] {
            86400,
            0,
            0,
            0});
			this.playTimeNumUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.playTimeNumUpDown.Name = "playTimeNumUpDown";
			this.playTimeNumUpDown.Size = new System.Drawing.Size(46, 25);
			this.playTimeNumUpDown.TabIndex = 8;
			this.playTimeNumUpDown.Value = new decimal(new int[] {
            255,
            0,
            0,
            0});
			this.playTimeNumUpDown.ValueChanged += new System.EventHandler(this.OnPlayTimeChanged);
			// 
			// playTimeRadioBtn
			// 
			this.playTimeRadioBtn.AutoSize = true;
			this.playTimeRadioBtn.Location = new System.Drawing.Point(9, 112);
			this.playTimeRadioBtn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.playTimeRadioBtn.Name = "playTimeRadioBtn";
			this.playTimeRadioBtn.Size = new System.Drawing.Size(95, 24);
			this.playTimeRadioBtn.TabIndex = 7;
			this.playTimeRadioBtn.TabStop = true;
			this.playTimeRadioBtn.Text = "Play Time";
			this.playTimeRadioBtn.UseVisualStyleBackColor = true;
			// 
			// videoInterceptionHNumericUpDown
			// 
			this.videoInterceptionHNumericUpDown.Location = new System.Drawing.Point(87, 140);
			this.videoInterceptionHNumericUpDown.Maximum = new decimal(new int[] {
            1080,
            0,
            0,
            0});
			this.videoInterceptionHNumericUpDown.Minimum = new decimal(new int[] {
            256,
            0,
            0,
            0});
			this.videoInterceptionHNumericUpDown.Name = "videoInterceptionHNumericUpDown";
			this.videoInterceptionHNumericUpDown.Size = new System.Drawing.Size(75, 25);
			this.videoInterceptionHNumericUpDown.TabIndex = 77;
			this.videoInterceptionHNumericUpDown.Value = new decimal(new int[] {
            1080,
            0,
            0,
            0});
			this.videoInterceptionHNumericUpDown.ValueChanged += new System.EventHandler(this.OnXValueChange);
			// 
			// videoInterceptionYNumericUpDown
			// 
			this.videoInterceptionYNumericUpDown.Location = new System.Drawing.Point(87, 89);
			this.videoInterceptionYNumericUpDown.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
			this.videoInterceptionYNumericUpDown.Name = "videoInterceptionYNumericUpDown";
			this.videoInterceptionYNumericUpDown.Size = new System.Drawing.Size(75, 25);
			this.videoInterceptionYNumericUpDown.TabIndex = 78;
			this.videoInterceptionYNumericUpDown.ValueChanged += new System.EventHandler(this.OnXValueChange);
			// 
			// videoInterceptionWNumericUpDown
			// 
			this.videoInterceptionWNumericUpDown.Location = new System.Drawing.Point(4, 140);
			this.videoInterceptionWNumericUpDown.Maximum = new decimal(new int[] {
            1920,
            0,
            0,
            0});
			this.videoInterceptionWNumericUpDown.Minimum = new decimal(new int[] {
            256,
            0,
            0,
            0});
			this.videoInterceptionWNumericUpDown.Name = "videoInterceptionWNumericUpDown";
			this.videoInterceptionWNumericUpDown.Size = new System.Drawing.Size(75, 25);
			this.videoInterceptionWNumericUpDown.TabIndex = 79;
			this.videoInterceptionWNumericUpDown.Value = new decimal(new int[] {
            1920,
            0,
            0,
            0});
			this.videoInterceptionWNumericUpDown.ValueChanged += new System.EventHandler(this.OnXValueChange);
			// 
			// videoInterceptionXNumericUpDown
			// 
			this.videoInterceptionXNumericUpDown.Location = new System.Drawing.Point(4, 89);
			this.videoInterceptionXNumericUpDown.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
			this.videoInterceptionXNumericUpDown.Name = "videoInterceptionXNumericUpDown";
			this.videoInterceptionXNumericUpDown.Size = new System.Drawing.Size(75, 25);
			this.videoInterceptionXNumericUpDown.TabIndex = 80;
			this.videoInterceptionXNumericUpDown.ValueChanged += new System.EventHandler(this.OnXValueChange);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(85, 120);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(55, 20);
			this.label1.TabIndex = 74;
			this.label1.Text = "Height";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(4, 120);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(50, 20);
			this.label3.TabIndex = 73;
			this.label3.Text = "Width";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(85, 69);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(17, 20);
			this.label4.TabIndex = 75;
			this.label4.Text = "Y";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(4, 69);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(18, 20);
			this.label5.TabIndex = 76;
			this.label5.Text = "X";
			// 
			// dataGridViewProgressColumn1
			// 
			this.dataGridViewProgressColumn1.HeaderText = "progress";
			this.dataGridViewProgressColumn1.Name = "dataGridViewProgressColumn1";
			this.dataGridViewProgressColumn1.ProgressColor = System.Drawing.Color.LightBlue;
			this.dataGridViewProgressColumn1.ReadOnly = true;
			this.dataGridViewProgressColumn1.Width = 10;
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
			// shareProgramLabel
			// 
			this.shareProgramLabel.AutoSize = true;
			this.shareProgramLabel.Location = new System.Drawing.Point(0, -3);
			this.shareProgramLabel.Name = "shareProgramLabel";
			this.shareProgramLabel.Size = new System.Drawing.Size(0, 20);
			this.shareProgramLabel.TabIndex = 81;
			this.shareProgramLabel.Visible = false;
			// 
			// videoInterceptionGroupbox
			// 
			this.videoInterceptionGroupbox.Controls.Add(this.videoInterceptionCheckBox);
			this.videoInterceptionGroupbox.Controls.Add(this.videoInterceptionXNumericUpDown);
			this.videoInterceptionGroupbox.Controls.Add(this.videoInterceptionHNumericUpDown);
			this.videoInterceptionGroupbox.Controls.Add(this.label4);
			this.videoInterceptionGroupbox.Controls.Add(this.label3);
			this.videoInterceptionGroupbox.Controls.Add(this.videoInterceptionYNumericUpDown);
			this.videoInterceptionGroupbox.Controls.Add(this.label5);
			this.videoInterceptionGroupbox.Controls.Add(this.videoInterceptionWNumericUpDown);
			this.videoInterceptionGroupbox.Controls.Add(this.label1);
			this.videoInterceptionGroupbox.Location = new System.Drawing.Point(528, -3);
			this.videoInterceptionGroupbox.Name = "videoInterceptionGroupbox";
			this.videoInterceptionGroupbox.Size = new System.Drawing.Size(193, 168);
			this.videoInterceptionGroupbox.TabIndex = 82;
			this.videoInterceptionGroupbox.TabStop = false;
			// 
			// videoInterceptionCheckBox
			// 
			this.videoInterceptionCheckBox.AutoSize = true;
			this.videoInterceptionCheckBox.Location = new System.Drawing.Point(6, 39);
			this.videoInterceptionCheckBox.Name = "videoInterceptionCheckBox";
			this.videoInterceptionCheckBox.Size = new System.Drawing.Size(156, 24);
			this.videoInterceptionCheckBox.TabIndex = 0;
			this.videoInterceptionCheckBox.Text = "Video interception";
			this.videoInterceptionCheckBox.UseVisualStyleBackColor = true;
			this.videoInterceptionCheckBox.CheckedChanged += new System.EventHandler(this.OnVideoInterceptionChange);
			// 
			// InputVideoView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 19F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.videoInterceptionGroupbox);
			this.Controls.Add(this.shareProgramLabel);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBox_Video_DisplayEffects);
			this.Controls.Add(this.groupBoxLocation);
			this.Font = new System.Drawing.Font("微软雅黑", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.Name = "InputVideoView";
			this.Size = new System.Drawing.Size(905, 165);
			this.Load += new System.EventHandler(this.OnLoad);
			this.groupBoxLocation.ResumeLayout(false);
			this.groupBoxLocation.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numUpDownH)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpDownY)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpDownW)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpDownX)).EndInit();
			this.groupBox_Video_DisplayEffects.ResumeLayout(false);
			this.groupBox_Video_DisplayEffects.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numUpDownUnitVolume)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.playTimeNumUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.videoInterceptionHNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.videoInterceptionYNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.videoInterceptionWNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.videoInterceptionXNumericUpDown)).EndInit();
			this.videoInterceptionGroupbox.ResumeLayout(false);
			this.videoInterceptionGroupbox.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.DataGridViewProgressColumn dataGridViewProgressColumn1;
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
		private System.Windows.Forms.GroupBox groupBox_Video_DisplayEffects;
		private System.Windows.Forms.NumericUpDown numUpDownUnitVolume;
		private System.Windows.Forms.Label labVolume;
		private System.Windows.Forms.Label labScaleMode;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.RadioButton permanentPlayRadioBtn;
		private System.Windows.Forms.Label secondLabel;
		private System.Windows.Forms.NumericUpDown playTimeNumUpDown;
		private System.Windows.Forms.RadioButton playTimeRadioBtn;
		private GNU.Gettext.WinForms.ObjectPropertiesStore store = new GNU.Gettext.WinForms.ObjectPropertiesStore();

		private CCWin.SkinControl.SkinComboBox comboBoxScaleMode;
		private CCWin.SkinControl.SkinComboBox inputModeCmb;
		public static System.IntPtr g_FormHand;
		internal System.Windows.Forms.NumericUpDown videoInterceptionHNumericUpDown;
		private System.Windows.Forms.NumericUpDown videoInterceptionYNumericUpDown;
		internal System.Windows.Forms.NumericUpDown videoInterceptionWNumericUpDown;
		private System.Windows.Forms.NumericUpDown videoInterceptionXNumericUpDown;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label shareProgramLabel;
		private System.Windows.Forms.GroupBox videoInterceptionGroupbox;
		private System.Windows.Forms.CheckBox videoInterceptionCheckBox;
	}
}
