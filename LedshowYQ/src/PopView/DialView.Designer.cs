namespace LedshowYQ.PopView
{
    partial class DialView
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
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox_clock_clockinfo = new System.Windows.Forms.GroupBox();
            this.labelTimediff = new CCWin.SkinControl.SkinLabel();
            this.numUpDownTimediffMinute = new CCWin.SkinControl.SkinNumericUpDown();
            this.dialPropertyBtn = new CCWin.SkinControl.SkinButton();
            this.textPropertyBtn = new CCWin.SkinControl.SkinButton();
            this.numUpDownTimediffHour = new CCWin.SkinControl.SkinNumericUpDown();
            this.comboBoxTimediff = new CCWin.SkinControl.SkinComboBox();
            this.clockStylePanel = new System.Windows.Forms.Panel();
            this.labelTimediffMinute = new System.Windows.Forms.Label();
            this.labelTimediffHour = new System.Windows.Forms.Label();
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
            this.shareProgramLabel = new System.Windows.Forms.Label();
            this.groupBox_clock_clockinfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownTimediffMinute)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownTimediffHour)).BeginInit();
            this.groupBoxLocation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownW)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownX)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox_clock_clockinfo
            // 
            this.groupBox_clock_clockinfo.Controls.Add(this.labelTimediff);
            this.groupBox_clock_clockinfo.Controls.Add(this.numUpDownTimediffMinute);
            this.groupBox_clock_clockinfo.Controls.Add(this.dialPropertyBtn);
            this.groupBox_clock_clockinfo.Controls.Add(this.textPropertyBtn);
            this.groupBox_clock_clockinfo.Controls.Add(this.numUpDownTimediffHour);
            this.groupBox_clock_clockinfo.Controls.Add(this.comboBoxTimediff);
            this.groupBox_clock_clockinfo.Controls.Add(this.clockStylePanel);
            this.groupBox_clock_clockinfo.Controls.Add(this.labelTimediffMinute);
            this.groupBox_clock_clockinfo.Controls.Add(this.labelTimediffHour);
            this.groupBox_clock_clockinfo.Location = new System.Drawing.Point(125, -3);
            this.groupBox_clock_clockinfo.Margin = new System.Windows.Forms.Padding(0);
            this.groupBox_clock_clockinfo.Name = "groupBox_clock_clockinfo";
            this.groupBox_clock_clockinfo.Padding = new System.Windows.Forms.Padding(0);
            this.groupBox_clock_clockinfo.Size = new System.Drawing.Size(689, 168);
            this.groupBox_clock_clockinfo.TabIndex = 11;
            this.groupBox_clock_clockinfo.TabStop = false;
            // 
            // labelTimediff
            // 
            this.labelTimediff.AutoSize = true;
            this.labelTimediff.BackColor = System.Drawing.Color.Transparent;
            this.labelTimediff.BorderColor = System.Drawing.Color.White;
            this.labelTimediff.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelTimediff.Location = new System.Drawing.Point(506, 20);
            this.labelTimediff.Name = "labelTimediff";
            this.labelTimediff.Size = new System.Drawing.Size(59, 17);
            this.labelTimediff.TabIndex = 41;
            this.labelTimediff.Text = "Time +/-";
            // 
            // numUpDownTimediffMinute
            // 
            this.numUpDownTimediffMinute.ArrowColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.numUpDownTimediffMinute.BaseColor = System.Drawing.SystemColors.Control;
            this.numUpDownTimediffMinute.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.numUpDownTimediffMinute.Location = new System.Drawing.Point(620, 38);
            this.numUpDownTimediffMinute.Name = "numUpDownTimediffMinute";
            this.numUpDownTimediffMinute.Size = new System.Drawing.Size(43, 21);
            this.numUpDownTimediffMinute.TabIndex = 40;
            this.numUpDownTimediffMinute.ValueChanged += new System.EventHandler(this.OnControllerChanged);
            // 
            // dialPropertyBtn
            // 
            this.dialPropertyBtn.BackColor = System.Drawing.Color.Transparent;
            this.dialPropertyBtn.BaseColor = System.Drawing.SystemColors.Control;
            this.dialPropertyBtn.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.dialPropertyBtn.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.dialPropertyBtn.DownBack = null;
            this.dialPropertyBtn.Location = new System.Drawing.Point(509, 108);
            this.dialPropertyBtn.MouseBack = null;
            this.dialPropertyBtn.Name = "dialPropertyBtn";
            this.dialPropertyBtn.NormlBack = null;
            this.dialPropertyBtn.Size = new System.Drawing.Size(152, 23);
            this.dialPropertyBtn.TabIndex = 39;
            this.dialPropertyBtn.Text = "Dial properties";
            this.dialPropertyBtn.UseVisualStyleBackColor = false;
            this.dialPropertyBtn.Click += new System.EventHandler(this.OnDialPropertyCheckedChange);
            // 
            // textPropertyBtn
            // 
            this.textPropertyBtn.BackColor = System.Drawing.Color.Transparent;
            this.textPropertyBtn.BaseColor = System.Drawing.SystemColors.Control;
            this.textPropertyBtn.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.textPropertyBtn.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.textPropertyBtn.DownBack = null;
            this.textPropertyBtn.Location = new System.Drawing.Point(509, 73);
            this.textPropertyBtn.MouseBack = null;
            this.textPropertyBtn.Name = "textPropertyBtn";
            this.textPropertyBtn.NormlBack = null;
            this.textPropertyBtn.Size = new System.Drawing.Size(152, 23);
            this.textPropertyBtn.TabIndex = 38;
            this.textPropertyBtn.Text = "Text properties";
            this.textPropertyBtn.UseVisualStyleBackColor = false;
            this.textPropertyBtn.Click += new System.EventHandler(this.OnTextPropertyCheckedChange);
            // 
            // numUpDownTimediffHour
            // 
            this.numUpDownTimediffHour.ArrowColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.numUpDownTimediffHour.BaseColor = System.Drawing.SystemColors.Control;
            this.numUpDownTimediffHour.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.numUpDownTimediffHour.Location = new System.Drawing.Point(571, 38);
            this.numUpDownTimediffHour.Name = "numUpDownTimediffHour";
            this.numUpDownTimediffHour.Size = new System.Drawing.Size(43, 21);
            this.numUpDownTimediffHour.TabIndex = 37;
            this.numUpDownTimediffHour.ValueChanged += new System.EventHandler(this.OnControllerChanged);
            // 
            // comboBoxTimediff
            // 
            this.comboBoxTimediff.BaseColor = System.Drawing.SystemColors.Control;
            this.comboBoxTimediff.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.comboBoxTimediff.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxTimediff.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTimediff.FormattingEnabled = true;
            this.comboBoxTimediff.Items.AddRange(new object[] {
            "-",
            "+"});
            this.comboBoxTimediff.Location = new System.Drawing.Point(509, 37);
            this.comboBoxTimediff.Name = "comboBoxTimediff";
            this.comboBoxTimediff.Size = new System.Drawing.Size(56, 22);
            this.comboBoxTimediff.TabIndex = 36;
            this.comboBoxTimediff.WaterText = "";
            this.comboBoxTimediff.SelectedIndexChanged += new System.EventHandler(this.OnControllerChanged);
            // 
            // clockStylePanel
            // 
            this.clockStylePanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.clockStylePanel.AutoScroll = true;
            this.clockStylePanel.Location = new System.Drawing.Point(3, 11);
            this.clockStylePanel.Name = "clockStylePanel";
            this.clockStylePanel.Size = new System.Drawing.Size(500, 154);
            this.clockStylePanel.TabIndex = 28;
            // 
            // labelTimediffMinute
            // 
            this.labelTimediffMinute.AutoSize = true;
            this.labelTimediffMinute.Location = new System.Drawing.Point(617, 20);
            this.labelTimediffMinute.Name = "labelTimediffMinute";
            this.labelTimediffMinute.Size = new System.Drawing.Size(46, 16);
            this.labelTimediffMinute.TabIndex = 34;
            this.labelTimediffMinute.Text = "Minute";
            // 
            // labelTimediffHour
            // 
            this.labelTimediffHour.AutoSize = true;
            this.labelTimediffHour.Location = new System.Drawing.Point(568, 20);
            this.labelTimediffHour.Name = "labelTimediffHour";
            this.labelTimediffHour.Size = new System.Drawing.Size(35, 16);
            this.labelTimediffHour.TabIndex = 32;
            this.labelTimediffHour.Text = "Hour";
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
            this.numUpDownH.Size = new System.Drawing.Size(56, 21);
            this.numUpDownH.TabIndex = 10;
            this.numUpDownH.ValueChanged += new System.EventHandler(this.OnHeightChanged);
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
            this.numUpDownY.TabIndex = 6;
            this.numUpDownY.ValueChanged += new System.EventHandler(this.OnLocationSizeChanged);
            // 
            // numUpDownW
            // 
            this.numUpDownW.Location = new System.Drawing.Point(3, 140);
            this.numUpDownW.Name = "numUpDownW";
            this.numUpDownW.Size = new System.Drawing.Size(56, 21);
            this.numUpDownW.TabIndex = 8;
            this.numUpDownW.ValueChanged += new System.EventHandler(this.OnWidthChanged);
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
            this.numUpDownX.TabIndex = 4;
            this.numUpDownX.ValueChanged += new System.EventHandler(this.OnLocationSizeChanged);
            // 
            // labelH
            // 
            this.labelH.AutoSize = true;
            this.labelH.Location = new System.Drawing.Point(61, 122);
            this.labelH.Name = "labelH";
            this.labelH.Size = new System.Drawing.Size(44, 16);
            this.labelH.TabIndex = 9;
            this.labelH.Text = "Height";
            // 
            // txtBoxName
            // 
            this.txtBoxName.Location = new System.Drawing.Point(3, 37);
            this.txtBoxName.Name = "txtBoxName";
            this.txtBoxName.Size = new System.Drawing.Size(116, 21);
            this.txtBoxName.TabIndex = 2;
            this.txtBoxName.TextChanged += new System.EventHandler(this.OnNameTextChange);
            // 
            // labelW
            // 
            this.labelW.AutoSize = true;
            this.labelW.Location = new System.Drawing.Point(3, 122);
            this.labelW.Name = "labelW";
            this.labelW.Size = new System.Drawing.Size(40, 16);
            this.labelW.TabIndex = 7;
            this.labelW.Text = "Width";
            // 
            // labelY
            // 
            this.labelY.AutoSize = true;
            this.labelY.Location = new System.Drawing.Point(61, 71);
            this.labelY.Name = "labelY";
            this.labelY.Size = new System.Drawing.Size(15, 16);
            this.labelY.TabIndex = 5;
            this.labelY.Text = "Y";
            // 
            // labelX
            // 
            this.labelX.AutoSize = true;
            this.labelX.Location = new System.Drawing.Point(3, 71);
            this.labelX.Name = "labelX";
            this.labelX.Size = new System.Drawing.Size(15, 16);
            this.labelX.TabIndex = 3;
            this.labelX.Text = "X";
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(3, 20);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(39, 16);
            this.labelName.TabIndex = 1;
            this.labelName.Text = "Name";
            // 
            // shareProgramLabel
            // 
            this.shareProgramLabel.AutoSize = true;
            this.shareProgramLabel.Location = new System.Drawing.Point(0, -3);
            this.shareProgramLabel.Name = "shareProgramLabel";
            this.shareProgramLabel.Size = new System.Drawing.Size(0, 16);
            this.shareProgramLabel.TabIndex = 11;
            this.shareProgramLabel.Visible = false;
            // 
            // DialView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.shareProgramLabel);
            this.Controls.Add(this.groupBoxLocation);
            this.Controls.Add(this.groupBox_clock_clockinfo);
            this.Font = new System.Drawing.Font("微软雅黑", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "DialView";
            this.Size = new System.Drawing.Size(838, 165);
            this.groupBox_clock_clockinfo.ResumeLayout(false);
            this.groupBox_clock_clockinfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownTimediffMinute)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownTimediffHour)).EndInit();
            this.groupBoxLocation.ResumeLayout(false);
            this.groupBoxLocation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownW)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownX)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox_clock_clockinfo;
        private System.Windows.Forms.Label labelTimediffMinute;
        private System.Windows.Forms.Label labelTimediffHour;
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
        private System.Windows.Forms.Panel clockStylePanel;
        private CCWin.SkinControl.SkinButton textPropertyBtn;
        private CCWin.SkinControl.SkinNumericUpDown numUpDownTimediffHour;
        private CCWin.SkinControl.SkinComboBox comboBoxTimediff;
        private CCWin.SkinControl.SkinButton dialPropertyBtn;
        private CCWin.SkinControl.SkinNumericUpDown numUpDownTimediffMinute;
        private CCWin.SkinControl.SkinLabel labelTimediff;
        private System.Windows.Forms.Label shareProgramLabel;
    }
}
