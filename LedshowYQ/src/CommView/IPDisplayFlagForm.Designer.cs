namespace LedshowYQ.CommView
{
    partial class IPDisplayFlagForm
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
            this.openIPDisplayInfo = new System.Windows.Forms.Button();
            this.closeIPDisplayInfo = new System.Windows.Forms.Button();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // openIPDisplayInfo
            // 
            this.openIPDisplayInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.openIPDisplayInfo.Location = new System.Drawing.Point(19, 13);
            this.openIPDisplayInfo.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.openIPDisplayInfo.Name = "openIPDisplayInfo";
            this.openIPDisplayInfo.Size = new System.Drawing.Size(219, 39);
            this.openIPDisplayInfo.TabIndex = 0;
            this.openIPDisplayInfo.Text = "Open IP Display Flag";
            this.openIPDisplayInfo.UseVisualStyleBackColor = true;
            this.openIPDisplayInfo.Click += new System.EventHandler(this.OnOpenIPDisplayInfo);
            // 
            // closeIPDisplayInfo
            // 
            this.closeIPDisplayInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.closeIPDisplayInfo.Location = new System.Drawing.Point(246, 13);
            this.closeIPDisplayInfo.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.closeIPDisplayInfo.Name = "closeIPDisplayInfo";
            this.closeIPDisplayInfo.Size = new System.Drawing.Size(219, 39);
            this.closeIPDisplayInfo.TabIndex = 1;
            this.closeIPDisplayInfo.Text = "Close IP Display Flag";
            this.closeIPDisplayInfo.UseVisualStyleBackColor = true;
            this.closeIPDisplayInfo.Click += new System.EventHandler(this.OnCloseIPDisplayFlag);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel});
            this.statusStrip.Location = new System.Drawing.Point(0, 76);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Padding = new System.Windows.Forms.Padding(1, 0, 21, 0);
            this.statusStrip.Size = new System.Drawing.Size(492, 22);
            this.statusStrip.TabIndex = 2;
            // 
            // toolStripStatusLabel
            // 
            this.toolStripStatusLabel.Name = "toolStripStatusLabel";
            this.toolStripStatusLabel.Size = new System.Drawing.Size(0, 17);
            // 
            // IPDisplayFlagForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(492, 98);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.closeIPDisplayInfo);
            this.Controls.Add(this.openIPDisplayInfo);
            this.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IPDisplayFlagForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Set IP display flag";
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button openIPDisplayInfo;
        private System.Windows.Forms.Button closeIPDisplayInfo;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel;
    }
}
