namespace LedshowYQ.CommView
{
    partial class WorkModeForm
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.dviRadioBtn = new System.Windows.Forms.RadioButton();
            this.inputPlayRadioBtn = new System.Windows.Forms.RadioButton();
            this.settingBtn = new System.Windows.Forms.Button();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.checkBtn = new System.Windows.Forms.Button();
            this.cvbsRadioBtn = new System.Windows.Forms.RadioButton();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // dviRadioBtn
            // 
            this.dviRadioBtn.AutoSize = true;
            this.dviRadioBtn.Location = new System.Drawing.Point(14, 16);
            this.dviRadioBtn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dviRadioBtn.Name = "dviRadioBtn";
            this.dviRadioBtn.Size = new System.Drawing.Size(223, 21);
            this.dviRadioBtn.TabIndex = 0;
            this.dviRadioBtn.TabStop = true;
            this.dviRadioBtn.Text = "Synchronization mode(DVI/HDMI)";
            this.dviRadioBtn.UseVisualStyleBackColor = true;
            // 
            // inputPlayRadioBtn
            // 
            this.inputPlayRadioBtn.AutoSize = true;
            this.inputPlayRadioBtn.Location = new System.Drawing.Point(14, 83);
            this.inputPlayRadioBtn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.inputPlayRadioBtn.Name = "inputPlayRadioBtn";
            this.inputPlayRadioBtn.Size = new System.Drawing.Size(258, 21);
            this.inputPlayRadioBtn.TabIndex = 1;
            this.inputPlayRadioBtn.TabStop = true;
            this.inputPlayRadioBtn.Text = "Asynchronous mode(Memory playback)";
            this.inputPlayRadioBtn.UseVisualStyleBackColor = true;
            // 
            // settingBtn
            // 
            this.settingBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.settingBtn.Location = new System.Drawing.Point(151, 140);
            this.settingBtn.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.settingBtn.Name = "settingBtn";
            this.settingBtn.Size = new System.Drawing.Size(98, 44);
            this.settingBtn.TabIndex = 15;
            this.settingBtn.Text = "Settings";
            this.settingBtn.UseVisualStyleBackColor = true;
            this.settingBtn.Click += new System.EventHandler(this.OnSetWorkMode);
            // 
            // cancelBtn
            // 
            this.cancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBtn.Location = new System.Drawing.Point(255, 140);
            this.cancelBtn.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(98, 44);
            this.cancelBtn.TabIndex = 16;
            this.cancelBtn.Text = "Close";
            this.cancelBtn.UseVisualStyleBackColor = true;
            // 
            // statusStrip
            // 
            this.statusStrip.AutoSize = false;
            this.statusStrip.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel});
            this.statusStrip.Location = new System.Drawing.Point(0, 190);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Padding = new System.Windows.Forms.Padding(1, 0, 21, 0);
            this.statusStrip.Size = new System.Drawing.Size(367, 41);
            this.statusStrip.TabIndex = 17;
            // 
            // toolStripStatusLabel
            // 
            this.toolStripStatusLabel.Name = "toolStripStatusLabel";
            this.toolStripStatusLabel.Size = new System.Drawing.Size(0, 36);
            // 
            // checkBtn
            // 
            this.checkBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBtn.Location = new System.Drawing.Point(45, 140);
            this.checkBtn.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.checkBtn.Name = "checkBtn";
            this.checkBtn.Size = new System.Drawing.Size(98, 44);
            this.checkBtn.TabIndex = 18;
            this.checkBtn.Text = "Check";
            this.checkBtn.UseVisualStyleBackColor = true;
            this.checkBtn.Click += new System.EventHandler(this.OnCheckWorkMode);
            // 
            // cvbsRadioBtn
            // 
            this.cvbsRadioBtn.AutoSize = true;
            this.cvbsRadioBtn.Location = new System.Drawing.Point(14, 49);
            this.cvbsRadioBtn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cvbsRadioBtn.Name = "cvbsRadioBtn";
            this.cvbsRadioBtn.Size = new System.Drawing.Size(194, 21);
            this.cvbsRadioBtn.TabIndex = 19;
            this.cvbsRadioBtn.TabStop = true;
            this.cvbsRadioBtn.Text = "Synchronization mode(CVBS)";
            this.cvbsRadioBtn.UseVisualStyleBackColor = true;
            // 
            // WorkModeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(367, 231);
            this.Controls.Add(this.cvbsRadioBtn);
            this.Controls.Add(this.checkBtn);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.cancelBtn);
            this.Controls.Add(this.settingBtn);
            this.Controls.Add(this.inputPlayRadioBtn);
            this.Controls.Add(this.dviRadioBtn);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WorkModeForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Set working mode";
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        private System.Windows.Forms.RadioButton dviRadioBtn;
        private System.Windows.Forms.RadioButton inputPlayRadioBtn;
        private System.Windows.Forms.Button settingBtn;
        private System.Windows.Forms.Button cancelBtn;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel;
        private System.Windows.Forms.Button checkBtn;
        private System.Windows.Forms.RadioButton cvbsRadioBtn;
    }

}
