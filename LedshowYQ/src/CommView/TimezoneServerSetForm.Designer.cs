namespace LedshowYQ.CommView
{
    partial class TimezoneServerSetForm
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.enterBtn = new System.Windows.Forms.Button();
            this.closeBtn = new System.Windows.Forms.Button();
            this.timezoneServerAddrTxt = new System.Windows.Forms.TextBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.statusToolStrip = new System.Windows.Forms.ToolStripStatusLabel();
            this.autoTimingCheckBox = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.customizingCheckBox = new System.Windows.Forms.CheckBox();
            this.timezoneCmb = new System.Windows.Forms.ComboBox();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // enterBtn
            // 
            this.enterBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.enterBtn.Location = new System.Drawing.Point(98, 184);
            this.enterBtn.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.enterBtn.Name = "enterBtn";
            this.enterBtn.Size = new System.Drawing.Size(112, 39);
            this.enterBtn.TabIndex = 2;
            this.enterBtn.Text = "Settings";
            this.enterBtn.UseVisualStyleBackColor = true;
            this.enterBtn.Click += new System.EventHandler(this.OnEnter);
            // 
            // closeBtn
            // 
            this.closeBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.closeBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeBtn.Location = new System.Drawing.Point(218, 184);
            this.closeBtn.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.closeBtn.Name = "closeBtn";
            this.closeBtn.Size = new System.Drawing.Size(112, 39);
            this.closeBtn.TabIndex = 3;
            this.closeBtn.Text = "Close";
            this.closeBtn.UseVisualStyleBackColor = true;
            // 
            // timezoneServerAddrTxt
            // 
            this.timezoneServerAddrTxt.Location = new System.Drawing.Point(16, 59);
            this.timezoneServerAddrTxt.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.timezoneServerAddrTxt.MaxLength = 15;
            this.timezoneServerAddrTxt.Name = "timezoneServerAddrTxt";
            this.timezoneServerAddrTxt.Size = new System.Drawing.Size(314, 23);
            this.timezoneServerAddrTxt.TabIndex = 5;
            this.timezoneServerAddrTxt.Text = "192.168.0.199";
            this.timezoneServerAddrTxt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnStaticIPTxtboxKeyPress);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusToolStrip});
            this.statusStrip1.Location = new System.Drawing.Point(0, 228);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new System.Windows.Forms.Padding(1, 0, 16, 0);
            this.statusStrip1.Size = new System.Drawing.Size(343, 22);
            this.statusStrip1.TabIndex = 6;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // statusToolStrip
            // 
            this.statusToolStrip.Name = "statusToolStrip";
            this.statusToolStrip.Size = new System.Drawing.Size(0, 17);
            // 
            // autoTimingCheckBox
            // 
            this.autoTimingCheckBox.AutoSize = true;
            this.autoTimingCheckBox.Location = new System.Drawing.Point(16, 13);
            this.autoTimingCheckBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.autoTimingCheckBox.Name = "autoTimingCheckBox";
            this.autoTimingCheckBox.Size = new System.Drawing.Size(125, 21);
            this.autoTimingCheckBox.TabIndex = 7;
            this.autoTimingCheckBox.Text = "Automatic timing";
            this.autoTimingCheckBox.UseVisualStyleBackColor = true;
            this.autoTimingCheckBox.CheckedChanged += new System.EventHandler(this.OnAutoTiming);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 97);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 17);
            this.label1.TabIndex = 8;
            this.label1.Text = "Timezone";
            // 
            // customizingCheckBox
            // 
            this.customizingCheckBox.AutoSize = true;
            this.customizingCheckBox.Location = new System.Drawing.Point(16, 37);
            this.customizingCheckBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.customizingCheckBox.Name = "customizingCheckBox";
            this.customizingCheckBox.Size = new System.Drawing.Size(243, 21);
            this.customizingCheckBox.TabIndex = 10;
            this.customizingCheckBox.Text = "Customizing the Network time server";
            this.customizingCheckBox.UseVisualStyleBackColor = true;
            this.customizingCheckBox.CheckedChanged += new System.EventHandler(this.OnCustomizing);
            // 
            // timezoneCmb
            // 
            this.timezoneCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.timezoneCmb.FormattingEnabled = true;
            this.timezoneCmb.Location = new System.Drawing.Point(16, 118);
            this.timezoneCmb.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.timezoneCmb.Name = "timezoneCmb";
            this.timezoneCmb.Size = new System.Drawing.Size(314, 25);
            this.timezoneCmb.TabIndex = 22;
            // 
            // TimezoneServerSetForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(343, 250);
            this.Controls.Add(this.timezoneCmb);
            this.Controls.Add(this.customizingCheckBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.autoTimingCheckBox);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.timezoneServerAddrTxt);
            this.Controls.Add(this.closeBtn);
            this.Controls.Add(this.enterBtn);
            this.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TimezoneServerSetForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Network time server";
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button enterBtn;
        private System.Windows.Forms.Button closeBtn;
        private System.Windows.Forms.TextBox timezoneServerAddrTxt;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel statusToolStrip;
        private System.Windows.Forms.CheckBox autoTimingCheckBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox customizingCheckBox;
        private System.Windows.Forms.ComboBox timezoneCmb;
    }
}
