namespace LedshowYQ.CommView
{
    partial class ScreenDisplayForm
    {
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DateTimePicker timeEnd4DateTimePicker;
        private System.Windows.Forms.DateTimePicker timeStart4DateTimePicker;
        private System.Windows.Forms.DateTimePicker timeEnd3DateTimePicker;
        private System.Windows.Forms.DateTimePicker timeStart3DateTimePicker;
        private System.Windows.Forms.DateTimePicker timeEnd2DateTimePicker;
        private System.Windows.Forms.DateTimePicker timeStart2DateTimePicker;
        private System.Windows.Forms.DateTimePicker timeEnd1DateTimePicker;
        private System.Windows.Forms.DateTimePicker timeStart1DateTimePicker;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Button closeBtn;
        private System.Windows.Forms.Button setupBtn;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button groupSetupBtn;
        private System.Windows.Forms.Label turnOff1Label;
        private System.Windows.Forms.Label turnOn1Label;
        private System.Windows.Forms.CheckBox turnOn1Checkbox;
        private System.Windows.Forms.Label turnOff4Label;
        private System.Windows.Forms.Label turnOn4Label;
        private System.Windows.Forms.CheckBox turnOn4Checkbox;
        private System.Windows.Forms.Label turnOff3Label;
        private System.Windows.Forms.Label turnOn3Label;
        private System.Windows.Forms.CheckBox turnOn3Checkbox;
        private System.Windows.Forms.Label turnOff2Label;
        private System.Windows.Forms.Label turnOn2Label;
        private System.Windows.Forms.CheckBox turnOn2Checkbox;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel;
        private LedshowYQ.UtilsView.CheckGroupBox checkGroupBox;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScreenDisplayForm));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.closeBtn = new System.Windows.Forms.Button();
            this.setupBtn = new System.Windows.Forms.Button();
            this.groupSetupBtn = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.checkGroupBox = new LedshowYQ.UtilsView.CheckGroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.turnOff4Label = new System.Windows.Forms.Label();
            this.turnOn4Label = new System.Windows.Forms.Label();
            this.turnOn2Label = new System.Windows.Forms.Label();
            this.turnOn4Checkbox = new System.Windows.Forms.CheckBox();
            this.timeStart1DateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.turnOff3Label = new System.Windows.Forms.Label();
            this.timeEnd1DateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.turnOn3Label = new System.Windows.Forms.Label();
            this.timeStart2DateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.turnOn3Checkbox = new System.Windows.Forms.CheckBox();
            this.timeEnd2DateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.timeEnd4DateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.turnOff2Label = new System.Windows.Forms.Label();
            this.timeStart4DateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.timeEnd3DateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.turnOn1Checkbox = new System.Windows.Forms.CheckBox();
            this.timeStart3DateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.turnOn1Label = new System.Windows.Forms.Label();
            this.turnOn2Checkbox = new System.Windows.Forms.CheckBox();
            this.turnOff1Label = new System.Windows.Forms.Label();
            this.statusStrip1.SuspendLayout();
            this.checkGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "16.bmp");
            this.imageList1.Images.SetKeyName(1, "8.bmp");
            this.imageList1.Images.SetKeyName(2, "checked.bmp");
            this.imageList1.Images.SetKeyName(3, "unchecked.bmp");
            // 
            // closeBtn
            // 
            this.closeBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.closeBtn.Location = new System.Drawing.Point(412, 279);
            this.closeBtn.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.closeBtn.Name = "closeBtn";
            this.closeBtn.Size = new System.Drawing.Size(120, 41);
            this.closeBtn.TabIndex = 114;
            this.closeBtn.Text = "Close";
            this.closeBtn.UseVisualStyleBackColor = true;
            this.closeBtn.Click += new System.EventHandler(this.OnCloseClick);
            // 
            // setupBtn
            // 
            this.setupBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.setupBtn.Location = new System.Drawing.Point(284, 279);
            this.setupBtn.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.setupBtn.Name = "setupBtn";
            this.setupBtn.Size = new System.Drawing.Size(120, 41);
            this.setupBtn.TabIndex = 115;
            this.setupBtn.Text = "Setup";
            this.setupBtn.UseVisualStyleBackColor = true;
            this.setupBtn.Click += new System.EventHandler(this.OnSetupClick);
            // 
            // groupSetupBtn
            // 
            this.groupSetupBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.groupSetupBtn.Location = new System.Drawing.Point(156, 279);
            this.groupSetupBtn.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupSetupBtn.Name = "groupSetupBtn";
            this.groupSetupBtn.Size = new System.Drawing.Size(120, 41);
            this.groupSetupBtn.TabIndex = 116;
            this.groupSetupBtn.Text = "Group Setup";
            this.groupSetupBtn.UseVisualStyleBackColor = true;
            this.groupSetupBtn.Visible = false;
            this.groupSetupBtn.Click += new System.EventHandler(this.OnGroupSetup);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel});
            this.statusStrip1.Location = new System.Drawing.Point(0, 325);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new System.Windows.Forms.Padding(1, 0, 16, 0);
            this.statusStrip1.Size = new System.Drawing.Size(545, 31);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 117;
            this.statusStrip1.Text = "statusStrip_SendStatus";
            // 
            // toolStripStatusLabel
            // 
            this.toolStripStatusLabel.AutoSize = false;
            this.toolStripStatusLabel.Name = "toolStripStatusLabel";
            this.toolStripStatusLabel.Size = new System.Drawing.Size(280, 26);
            this.toolStripStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // checkGroupBox
            // 
            this.checkGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkGroupBox.Controls.Add(this.label5);
            this.checkGroupBox.Controls.Add(this.pictureBox1);
            this.checkGroupBox.Controls.Add(this.turnOff4Label);
            this.checkGroupBox.Controls.Add(this.turnOn4Label);
            this.checkGroupBox.Controls.Add(this.turnOn2Label);
            this.checkGroupBox.Controls.Add(this.turnOn4Checkbox);
            this.checkGroupBox.Controls.Add(this.timeStart1DateTimePicker);
            this.checkGroupBox.Controls.Add(this.turnOff3Label);
            this.checkGroupBox.Controls.Add(this.timeEnd1DateTimePicker);
            this.checkGroupBox.Controls.Add(this.turnOn3Label);
            this.checkGroupBox.Controls.Add(this.timeStart2DateTimePicker);
            this.checkGroupBox.Controls.Add(this.turnOn3Checkbox);
            this.checkGroupBox.Controls.Add(this.timeEnd2DateTimePicker);
            this.checkGroupBox.Controls.Add(this.timeEnd4DateTimePicker);
            this.checkGroupBox.Controls.Add(this.turnOff2Label);
            this.checkGroupBox.Controls.Add(this.timeStart4DateTimePicker);
            this.checkGroupBox.Controls.Add(this.timeEnd3DateTimePicker);
            this.checkGroupBox.Controls.Add(this.turnOn1Checkbox);
            this.checkGroupBox.Controls.Add(this.timeStart3DateTimePicker);
            this.checkGroupBox.Controls.Add(this.turnOn1Label);
            this.checkGroupBox.Controls.Add(this.turnOn2Checkbox);
            this.checkGroupBox.Controls.Add(this.turnOff1Label);
            this.checkGroupBox.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.checkGroupBox.Location = new System.Drawing.Point(13, 13);
            this.checkGroupBox.Name = "checkGroupBox";
            this.checkGroupBox.Size = new System.Drawing.Size(520, 258);
            this.checkGroupBox.TabIndex = 118;
            this.checkGroupBox.TabStop = false;
            this.checkGroupBox.Text = "Timing Setup";
            this.checkGroupBox.CheckedChanged += new System.EventHandler(this.OnTimingCheckChange);
            // 
            // label5
            // 
            this.label5.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.label5.Location = new System.Drawing.Point(303, 81);
            this.label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(210, 52);
            this.label5.TabIndex = 9;
            this.label5.Text = "Each two time group can not be nested.";
            this.label5.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(316, 24);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(48, 53);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 10;
            this.pictureBox1.TabStop = false;
            // 
            // turnOff4Label
            // 
            this.turnOff4Label.AutoSize = true;
            this.turnOff4Label.Location = new System.Drawing.Point(186, 196);
            this.turnOff4Label.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.turnOff4Label.Name = "turnOff4Label";
            this.turnOff4Label.Size = new System.Drawing.Size(63, 20);
            this.turnOff4Label.TabIndex = 27;
            this.turnOff4Label.Text = "turn off";
            // 
            // turnOn4Label
            // 
            this.turnOn4Label.AutoSize = true;
            this.turnOn4Label.Location = new System.Drawing.Point(33, 196);
            this.turnOn4Label.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.turnOn4Label.Name = "turnOn4Label";
            this.turnOn4Label.Size = new System.Drawing.Size(62, 20);
            this.turnOn4Label.TabIndex = 26;
            this.turnOn4Label.Text = "turn on";
            // 
            // turnOn2Label
            // 
            this.turnOn2Label.AutoSize = true;
            this.turnOn2Label.Location = new System.Drawing.Point(33, 82);
            this.turnOn2Label.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.turnOn2Label.Name = "turnOn2Label";
            this.turnOn2Label.Size = new System.Drawing.Size(62, 20);
            this.turnOn2Label.TabIndex = 20;
            this.turnOn2Label.Text = "turn on";
            // 
            // turnOn4Checkbox
            // 
            this.turnOn4Checkbox.AutoSize = true;
            this.turnOn4Checkbox.Location = new System.Drawing.Point(7, 199);
            this.turnOn4Checkbox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.turnOn4Checkbox.Name = "turnOn4Checkbox";
            this.turnOn4Checkbox.Size = new System.Drawing.Size(18, 17);
            this.turnOn4Checkbox.TabIndex = 25;
            this.turnOn4Checkbox.UseVisualStyleBackColor = true;
            this.turnOn4Checkbox.CheckedChanged += new System.EventHandler(this.OnChkBoxTime4CheckedChanged);
            // 
            // timeStart1DateTimePicker
            // 
            this.timeStart1DateTimePicker.AllowDrop = true;
            this.timeStart1DateTimePicker.Checked = false;
            this.timeStart1DateTimePicker.CustomFormat = "HH:MM";
            this.timeStart1DateTimePicker.Enabled = false;
            this.timeStart1DateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.timeStart1DateTimePicker.Location = new System.Drawing.Point(37, 50);
            this.timeStart1DateTimePicker.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.timeStart1DateTimePicker.Name = "timeStart1DateTimePicker";
            this.timeStart1DateTimePicker.ShowUpDown = true;
            this.timeStart1DateTimePicker.Size = new System.Drawing.Size(103, 27);
            this.timeStart1DateTimePicker.TabIndex = 8;
            this.timeStart1DateTimePicker.Value = new System.DateTime(2013, 10, 16, 8, 55, 0, 0);
            // 
            // turnOff3Label
            // 
            this.turnOff3Label.AutoSize = true;
            this.turnOff3Label.Location = new System.Drawing.Point(186, 139);
            this.turnOff3Label.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.turnOff3Label.Name = "turnOff3Label";
            this.turnOff3Label.Size = new System.Drawing.Size(63, 20);
            this.turnOff3Label.TabIndex = 24;
            this.turnOff3Label.Text = "turn off";
            // 
            // timeEnd1DateTimePicker
            // 
            this.timeEnd1DateTimePicker.CustomFormat = "HH:MM";
            this.timeEnd1DateTimePicker.Enabled = false;
            this.timeEnd1DateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.timeEnd1DateTimePicker.Location = new System.Drawing.Point(190, 50);
            this.timeEnd1DateTimePicker.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.timeEnd1DateTimePicker.Name = "timeEnd1DateTimePicker";
            this.timeEnd1DateTimePicker.ShowUpDown = true;
            this.timeEnd1DateTimePicker.Size = new System.Drawing.Size(103, 27);
            this.timeEnd1DateTimePicker.TabIndex = 9;
            // 
            // turnOn3Label
            // 
            this.turnOn3Label.AutoSize = true;
            this.turnOn3Label.Location = new System.Drawing.Point(33, 139);
            this.turnOn3Label.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.turnOn3Label.Name = "turnOn3Label";
            this.turnOn3Label.Size = new System.Drawing.Size(62, 20);
            this.turnOn3Label.TabIndex = 23;
            this.turnOn3Label.Text = "turn on";
            // 
            // timeStart2DateTimePicker
            // 
            this.timeStart2DateTimePicker.CustomFormat = "HH:MM";
            this.timeStart2DateTimePicker.Enabled = false;
            this.timeStart2DateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.timeStart2DateTimePicker.Location = new System.Drawing.Point(37, 107);
            this.timeStart2DateTimePicker.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.timeStart2DateTimePicker.Name = "timeStart2DateTimePicker";
            this.timeStart2DateTimePicker.ShowUpDown = true;
            this.timeStart2DateTimePicker.Size = new System.Drawing.Size(103, 27);
            this.timeStart2DateTimePicker.TabIndex = 10;
            // 
            // turnOn3Checkbox
            // 
            this.turnOn3Checkbox.AutoSize = true;
            this.turnOn3Checkbox.Location = new System.Drawing.Point(7, 142);
            this.turnOn3Checkbox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.turnOn3Checkbox.Name = "turnOn3Checkbox";
            this.turnOn3Checkbox.Size = new System.Drawing.Size(18, 17);
            this.turnOn3Checkbox.TabIndex = 22;
            this.turnOn3Checkbox.UseVisualStyleBackColor = true;
            this.turnOn3Checkbox.CheckedChanged += new System.EventHandler(this.OnChkBoxTime3CheckedChanged);
            // 
            // timeEnd2DateTimePicker
            // 
            this.timeEnd2DateTimePicker.CustomFormat = "HH:MM";
            this.timeEnd2DateTimePicker.Enabled = false;
            this.timeEnd2DateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.timeEnd2DateTimePicker.Location = new System.Drawing.Point(190, 107);
            this.timeEnd2DateTimePicker.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.timeEnd2DateTimePicker.Name = "timeEnd2DateTimePicker";
            this.timeEnd2DateTimePicker.ShowUpDown = true;
            this.timeEnd2DateTimePicker.Size = new System.Drawing.Size(103, 27);
            this.timeEnd2DateTimePicker.TabIndex = 11;
            // 
            // timeEnd4DateTimePicker
            // 
            this.timeEnd4DateTimePicker.CustomFormat = "HH:MM";
            this.timeEnd4DateTimePicker.Enabled = false;
            this.timeEnd4DateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.timeEnd4DateTimePicker.Location = new System.Drawing.Point(190, 221);
            this.timeEnd4DateTimePicker.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.timeEnd4DateTimePicker.Name = "timeEnd4DateTimePicker";
            this.timeEnd4DateTimePicker.ShowUpDown = true;
            this.timeEnd4DateTimePicker.Size = new System.Drawing.Size(103, 27);
            this.timeEnd4DateTimePicker.TabIndex = 15;
            // 
            // turnOff2Label
            // 
            this.turnOff2Label.AutoSize = true;
            this.turnOff2Label.Location = new System.Drawing.Point(186, 82);
            this.turnOff2Label.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.turnOff2Label.Name = "turnOff2Label";
            this.turnOff2Label.Size = new System.Drawing.Size(63, 20);
            this.turnOff2Label.TabIndex = 21;
            this.turnOff2Label.Text = "turn off";
            // 
            // timeStart4DateTimePicker
            // 
            this.timeStart4DateTimePicker.CustomFormat = "HH:MM";
            this.timeStart4DateTimePicker.Enabled = false;
            this.timeStart4DateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.timeStart4DateTimePicker.Location = new System.Drawing.Point(37, 221);
            this.timeStart4DateTimePicker.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.timeStart4DateTimePicker.Name = "timeStart4DateTimePicker";
            this.timeStart4DateTimePicker.ShowUpDown = true;
            this.timeStart4DateTimePicker.Size = new System.Drawing.Size(103, 27);
            this.timeStart4DateTimePicker.TabIndex = 14;
            // 
            // timeEnd3DateTimePicker
            // 
            this.timeEnd3DateTimePicker.CustomFormat = "HH:MM";
            this.timeEnd3DateTimePicker.Enabled = false;
            this.timeEnd3DateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.timeEnd3DateTimePicker.Location = new System.Drawing.Point(190, 164);
            this.timeEnd3DateTimePicker.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.timeEnd3DateTimePicker.Name = "timeEnd3DateTimePicker";
            this.timeEnd3DateTimePicker.ShowUpDown = true;
            this.timeEnd3DateTimePicker.Size = new System.Drawing.Size(103, 27);
            this.timeEnd3DateTimePicker.TabIndex = 13;
            // 
            // turnOn1Checkbox
            // 
            this.turnOn1Checkbox.AutoSize = true;
            this.turnOn1Checkbox.Location = new System.Drawing.Point(7, 28);
            this.turnOn1Checkbox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.turnOn1Checkbox.Name = "turnOn1Checkbox";
            this.turnOn1Checkbox.Size = new System.Drawing.Size(18, 17);
            this.turnOn1Checkbox.TabIndex = 16;
            this.turnOn1Checkbox.UseVisualStyleBackColor = true;
            this.turnOn1Checkbox.CheckedChanged += new System.EventHandler(this.OnChkBoxTime1CheckedChanged);
            // 
            // timeStart3DateTimePicker
            // 
            this.timeStart3DateTimePicker.CustomFormat = "HH:MM";
            this.timeStart3DateTimePicker.Enabled = false;
            this.timeStart3DateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.timeStart3DateTimePicker.Location = new System.Drawing.Point(37, 164);
            this.timeStart3DateTimePicker.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.timeStart3DateTimePicker.Name = "timeStart3DateTimePicker";
            this.timeStart3DateTimePicker.ShowUpDown = true;
            this.timeStart3DateTimePicker.Size = new System.Drawing.Size(103, 27);
            this.timeStart3DateTimePicker.TabIndex = 12;
            // 
            // turnOn1Label
            // 
            this.turnOn1Label.AutoSize = true;
            this.turnOn1Label.Location = new System.Drawing.Point(33, 25);
            this.turnOn1Label.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.turnOn1Label.Name = "turnOn1Label";
            this.turnOn1Label.Size = new System.Drawing.Size(62, 20);
            this.turnOn1Label.TabIndex = 17;
            this.turnOn1Label.Text = "turn on";
            // 
            // turnOn2Checkbox
            // 
            this.turnOn2Checkbox.AutoSize = true;
            this.turnOn2Checkbox.Location = new System.Drawing.Point(7, 85);
            this.turnOn2Checkbox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.turnOn2Checkbox.Name = "turnOn2Checkbox";
            this.turnOn2Checkbox.Size = new System.Drawing.Size(18, 17);
            this.turnOn2Checkbox.TabIndex = 19;
            this.turnOn2Checkbox.UseVisualStyleBackColor = true;
            this.turnOn2Checkbox.CheckedChanged += new System.EventHandler(this.OnChkBoxTime2CheckedChanged);
            // 
            // turnOff1Label
            // 
            this.turnOff1Label.AutoSize = true;
            this.turnOff1Label.Location = new System.Drawing.Point(186, 25);
            this.turnOff1Label.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.turnOff1Label.Name = "turnOff1Label";
            this.turnOff1Label.Size = new System.Drawing.Size(63, 20);
            this.turnOff1Label.TabIndex = 18;
            this.turnOff1Label.Text = "turn off";
            // 
            // ScreenDisplayForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(545, 356);
            this.Controls.Add(this.checkGroupBox);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.groupSetupBtn);
            this.Controls.Add(this.closeBtn);
            this.Controls.Add(this.setupBtn);
            this.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ScreenDisplayForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Time for switch";
            this.Load += new System.EventHandler(this.Fm_DisplaySingle_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.checkGroupBox.ResumeLayout(false);
            this.checkGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
