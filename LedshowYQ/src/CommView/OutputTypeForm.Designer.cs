namespace LedshowYQ.CommView
{
    partial class OutputTypeForm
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
            this.lcdRadioBtn = new System.Windows.Forms.RadioButton();
            this.hdmiRadioBtn = new System.Windows.Forms.RadioButton();
            this.settingBtn = new System.Windows.Forms.Button();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.checkOutputBtn = new System.Windows.Forms.Button();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // lcdRadioBtn
            // 
            this.lcdRadioBtn.AutoSize = true;
            this.lcdRadioBtn.Location = new System.Drawing.Point(14, 16);
            this.lcdRadioBtn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lcdRadioBtn.Name = "lcdRadioBtn";
            this.lcdRadioBtn.Size = new System.Drawing.Size(111, 24);
            this.lcdRadioBtn.TabIndex = 0;
            this.lcdRadioBtn.TabStop = true;
            this.lcdRadioBtn.Text = "LED Screen";
            this.lcdRadioBtn.UseVisualStyleBackColor = true;
            // 
            // hdmiRadioBtn
            // 
            this.hdmiRadioBtn.AutoSize = true;
            this.hdmiRadioBtn.Location = new System.Drawing.Point(14, 49);
            this.hdmiRadioBtn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.hdmiRadioBtn.Name = "hdmiRadioBtn";
            this.hdmiRadioBtn.Size = new System.Drawing.Size(103, 24);
            this.hdmiRadioBtn.TabIndex = 1;
            this.hdmiRadioBtn.TabStop = true;
            this.hdmiRadioBtn.Text = "DVI/HDMI";
            this.hdmiRadioBtn.UseVisualStyleBackColor = true;
            // 
            // settingBtn
            // 
            this.settingBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.settingBtn.Location = new System.Drawing.Point(153, 100);
            this.settingBtn.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.settingBtn.Name = "settingBtn";
            this.settingBtn.Size = new System.Drawing.Size(98, 44);
            this.settingBtn.TabIndex = 15;
            this.settingBtn.Text = "Settings";
            this.settingBtn.UseVisualStyleBackColor = true;
            this.settingBtn.Click += new System.EventHandler(this.OnSetOutputType);
            // 
            // cancelBtn
            // 
            this.cancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBtn.Location = new System.Drawing.Point(257, 100);
            this.cancelBtn.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(98, 44);
            this.cancelBtn.TabIndex = 16;
            this.cancelBtn.Text = "Close";
            this.cancelBtn.UseVisualStyleBackColor = true;
            // 
            // statusStrip
            // 
            this.statusStrip.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel});
            this.statusStrip.Location = new System.Drawing.Point(0, 167);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Padding = new System.Windows.Forms.Padding(1, 0, 21, 0);
            this.statusStrip.Size = new System.Drawing.Size(367, 22);
            this.statusStrip.TabIndex = 17;
            // 
            // toolStripStatusLabel
            // 
            this.toolStripStatusLabel.Name = "toolStripStatusLabel";
            this.toolStripStatusLabel.Size = new System.Drawing.Size(0, 17);
            // 
            // checkOutputBtn
            // 
            this.checkOutputBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.checkOutputBtn.Location = new System.Drawing.Point(48, 100);
            this.checkOutputBtn.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.checkOutputBtn.Name = "checkOutputBtn";
            this.checkOutputBtn.Size = new System.Drawing.Size(98, 44);
            this.checkOutputBtn.TabIndex = 18;
            this.checkOutputBtn.Text = "Check";
            this.checkOutputBtn.UseVisualStyleBackColor = true;
            this.checkOutputBtn.Click += new System.EventHandler(this.OnCheckOutput);
            // 
            // OutputTypeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(367, 189);
            this.Controls.Add(this.checkOutputBtn);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.cancelBtn);
            this.Controls.Add(this.settingBtn);
            this.Controls.Add(this.hdmiRadioBtn);
            this.Controls.Add(this.lcdRadioBtn);
            this.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OutputTypeForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Set output type";
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.RadioButton lcdRadioBtn;
        private System.Windows.Forms.RadioButton hdmiRadioBtn;
        private System.Windows.Forms.Button settingBtn;
        private System.Windows.Forms.Button cancelBtn;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel;
        private System.Windows.Forms.Button checkOutputBtn;
    }
}
