namespace LedshowYQ.CommView
{
    partial class LogoForm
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
            this.label2 = new System.Windows.Forms.Label();
            this.wLabel = new System.Windows.Forms.Label();
            this.numUpDown_Height = new System.Windows.Forms.NumericUpDown();
            this.numeUpDown_Width = new System.Windows.Forms.NumericUpDown();
            this.yLabel = new System.Windows.Forms.Label();
            this.xLabel = new System.Windows.Forms.Label();
            this.numUpDown_Y = new System.Windows.Forms.NumericUpDown();
            this.numUpDown_X = new System.Windows.Forms.NumericUpDown();
            this.tb_logo_file = new System.Windows.Forms.TextBox();
            this.btn_open = new System.Windows.Forms.Button();
            this.settingsBtn = new System.Windows.Forms.Button();
            this.closeBtn = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.setupRadioBtn = new System.Windows.Forms.RadioButton();
            this.cancelRadioBtn = new System.Windows.Forms.RadioButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.checkGroupBox = new LedshowYQ.UtilsView.CheckGroupBox();
            this.cmbLayoutMode = new System.Windows.Forms.ComboBox();
            this.layoutLabel = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDown_Height)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numeUpDown_Width)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDown_Y)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDown_X)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.checkGroupBox.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(237, 13);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(46, 17);
            this.label2.TabIndex = 2;
            this.label2.Text = "Height";
            // 
            // wLabel
            // 
            this.wLabel.AutoSize = true;
            this.wLabel.Location = new System.Drawing.Point(4, 13);
            this.wLabel.Name = "wLabel";
            this.wLabel.Size = new System.Drawing.Size(42, 17);
            this.wLabel.TabIndex = 2;
            this.wLabel.Text = "Width";
            // 
            // numUpDown_Height
            // 
            this.numUpDown_Height.Location = new System.Drawing.Point(240, 34);
            this.numUpDown_Height.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.numUpDown_Height.Maximum = new decimal(new int[] {
            384,
            0,
            0,
            0});
            this.numUpDown_Height.Name = "numUpDown_Height";
            this.numUpDown_Height.Size = new System.Drawing.Size(95, 23);
            this.numUpDown_Height.TabIndex = 1;
            this.numUpDown_Height.Value = new decimal(new int[] {
            128,
            0,
            0,
            0});
            // 
            // numeUpDown_Width
            // 
            this.numeUpDown_Width.Location = new System.Drawing.Point(6, 34);
            this.numeUpDown_Width.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.numeUpDown_Width.Maximum = new decimal(new int[] {
            384,
            0,
            0,
            0});
            this.numeUpDown_Width.Name = "numeUpDown_Width";
            this.numeUpDown_Width.Size = new System.Drawing.Size(101, 23);
            this.numeUpDown_Width.TabIndex = 1;
            this.numeUpDown_Width.Value = new decimal(new int[] {
            128,
            0,
            0,
            0});
            // 
            // yLabel
            // 
            this.yLabel.AutoSize = true;
            this.yLabel.Location = new System.Drawing.Point(237, 19);
            this.yLabel.Name = "yLabel";
            this.yLabel.Size = new System.Drawing.Size(15, 17);
            this.yLabel.TabIndex = 2;
            this.yLabel.Text = "Y";
            // 
            // xLabel
            // 
            this.xLabel.AutoSize = true;
            this.xLabel.Location = new System.Drawing.Point(6, 19);
            this.xLabel.Name = "xLabel";
            this.xLabel.Size = new System.Drawing.Size(16, 17);
            this.xLabel.TabIndex = 2;
            this.xLabel.Text = "X";
            // 
            // numUpDown_Y
            // 
            this.numUpDown_Y.Location = new System.Drawing.Point(240, 39);
            this.numUpDown_Y.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.numUpDown_Y.Maximum = new decimal(new int[] {
            800,
            0,
            0,
            0});
            this.numUpDown_Y.Name = "numUpDown_Y";
            this.numUpDown_Y.Size = new System.Drawing.Size(140, 23);
            this.numUpDown_Y.TabIndex = 1;
            // 
            // numUpDown_X
            // 
            this.numUpDown_X.Location = new System.Drawing.Point(6, 40);
            this.numUpDown_X.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.numUpDown_X.Maximum = new decimal(new int[] {
            800,
            0,
            0,
            0});
            this.numUpDown_X.Name = "numUpDown_X";
            this.numUpDown_X.Size = new System.Drawing.Size(140, 23);
            this.numUpDown_X.TabIndex = 1;
            // 
            // tb_logo_file
            // 
            this.tb_logo_file.Location = new System.Drawing.Point(6, 27);
            this.tb_logo_file.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tb_logo_file.Name = "tb_logo_file";
            this.tb_logo_file.Size = new System.Drawing.Size(369, 23);
            this.tb_logo_file.TabIndex = 1;
            // 
            // btn_open
            // 
            this.btn_open.Location = new System.Drawing.Point(381, 22);
            this.btn_open.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btn_open.Name = "btn_open";
            this.btn_open.Size = new System.Drawing.Size(59, 33);
            this.btn_open.TabIndex = 3;
            this.btn_open.Text = "Open";
            this.btn_open.UseVisualStyleBackColor = true;
            this.btn_open.Click += new System.EventHandler(this.btn_open_Click);
            // 
            // settingsBtn
            // 
            this.settingsBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.settingsBtn.Location = new System.Drawing.Point(269, 268);
            this.settingsBtn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.settingsBtn.Name = "settingsBtn";
            this.settingsBtn.Size = new System.Drawing.Size(87, 33);
            this.settingsBtn.TabIndex = 4;
            this.settingsBtn.Text = "Settings";
            this.settingsBtn.UseVisualStyleBackColor = true;
            this.settingsBtn.Click += new System.EventHandler(this.OnSettingsClick);
            // 
            // closeBtn
            // 
            this.closeBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.closeBtn.Location = new System.Drawing.Point(362, 268);
            this.closeBtn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.closeBtn.Name = "closeBtn";
            this.closeBtn.Size = new System.Drawing.Size(87, 33);
            this.closeBtn.TabIndex = 4;
            this.closeBtn.Text = "Close";
            this.closeBtn.UseVisualStyleBackColor = true;
            this.closeBtn.Click += new System.EventHandler(this.btn_Close_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.tb_logo_file);
            this.groupBox3.Controls.Add(this.btn_open);
            this.groupBox3.Location = new System.Drawing.Point(12, 196);
            this.groupBox3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox3.Size = new System.Drawing.Size(443, 68);
            this.groupBox3.TabIndex = 5;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Logo File";
            // 
            // setupRadioBtn
            // 
            this.setupRadioBtn.AutoSize = true;
            this.setupRadioBtn.Checked = true;
            this.setupRadioBtn.Location = new System.Drawing.Point(14, 17);
            this.setupRadioBtn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.setupRadioBtn.Name = "setupRadioBtn";
            this.setupRadioBtn.Size = new System.Drawing.Size(58, 21);
            this.setupRadioBtn.TabIndex = 6;
            this.setupRadioBtn.TabStop = true;
            this.setupRadioBtn.Text = "setup";
            this.setupRadioBtn.UseVisualStyleBackColor = true;
            this.setupRadioBtn.CheckedChanged += new System.EventHandler(this.OnRadioButtonCheckChange);
            // 
            // cancelRadioBtn
            // 
            this.cancelRadioBtn.AutoSize = true;
            this.cancelRadioBtn.Location = new System.Drawing.Point(252, 17);
            this.cancelRadioBtn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cancelRadioBtn.Name = "cancelRadioBtn";
            this.cancelRadioBtn.Size = new System.Drawing.Size(64, 21);
            this.cancelRadioBtn.TabIndex = 7;
            this.cancelRadioBtn.TabStop = true;
            this.cancelRadioBtn.Text = "Cancel";
            this.cancelRadioBtn.UseVisualStyleBackColor = true;
            this.cancelRadioBtn.CheckedChanged += new System.EventHandler(this.OnRadioButtonCheckChange);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel});
            this.statusStrip1.Location = new System.Drawing.Point(0, 305);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new System.Windows.Forms.Padding(1, 0, 16, 0);
            this.statusStrip1.Size = new System.Drawing.Size(463, 31);
            this.statusStrip1.TabIndex = 16;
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
            this.checkGroupBox.Controls.Add(this.cmbLayoutMode);
            this.checkGroupBox.Controls.Add(this.numUpDown_Y);
            this.checkGroupBox.Controls.Add(this.layoutLabel);
            this.checkGroupBox.Controls.Add(this.yLabel);
            this.checkGroupBox.Controls.Add(this.xLabel);
            this.checkGroupBox.Controls.Add(this.numUpDown_X);
            this.checkGroupBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.checkGroupBox.Location = new System.Drawing.Point(12, 111);
            this.checkGroupBox.Name = "checkGroupBox";
            this.checkGroupBox.Size = new System.Drawing.Size(443, 78);
            this.checkGroupBox.TabIndex = 17;
            this.checkGroupBox.TabStop = false;
            this.checkGroupBox.Text = "Logo Location";
            this.checkGroupBox.CheckedChanged += new System.EventHandler(this.OnLogoLocationCheckChange);
            // 
            // cmbLayoutMode
            // 
            this.cmbLayoutMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLayoutMode.FormattingEnabled = true;
            this.cmbLayoutMode.Location = new System.Drawing.Point(6, 38);
            this.cmbLayoutMode.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cmbLayoutMode.Name = "cmbLayoutMode";
            this.cmbLayoutMode.Size = new System.Drawing.Size(140, 25);
            this.cmbLayoutMode.TabIndex = 20;
            // 
            // layoutLabel
            // 
            this.layoutLabel.AutoSize = true;
            this.layoutLabel.Location = new System.Drawing.Point(4, 19);
            this.layoutLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.layoutLabel.Name = "layoutLabel";
            this.layoutLabel.Size = new System.Drawing.Size(36, 17);
            this.layoutLabel.TabIndex = 19;
            this.layoutLabel.Text = "align";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.numeUpDown_Width);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.wLabel);
            this.groupBox1.Controls.Add(this.numUpDown_Height);
            this.groupBox1.Location = new System.Drawing.Point(12, 36);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox1.Size = new System.Drawing.Size(443, 68);
            this.groupBox1.TabIndex = 18;
            this.groupBox1.TabStop = false;
            // 
            // LogoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(463, 336);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.checkGroupBox);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.cancelRadioBtn);
            this.Controls.Add(this.setupRadioBtn);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.closeBtn);
            this.Controls.Add(this.settingsBtn);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LogoForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Logo";
            ((System.ComponentModel.ISupportInitialize)(this.numUpDown_Height)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numeUpDown_Width)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDown_Y)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDown_X)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.checkGroupBox.ResumeLayout(false);
            this.checkGroupBox.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label wLabel;
        private System.Windows.Forms.NumericUpDown numUpDown_Height;
        private System.Windows.Forms.NumericUpDown numeUpDown_Width;
        private System.Windows.Forms.Label yLabel;
        private System.Windows.Forms.Label xLabel;
        private System.Windows.Forms.NumericUpDown numUpDown_Y;
        private System.Windows.Forms.NumericUpDown numUpDown_X;
        private System.Windows.Forms.TextBox tb_logo_file;
        private System.Windows.Forms.Button btn_open;
        private System.Windows.Forms.Button settingsBtn;
        private System.Windows.Forms.Button closeBtn;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton setupRadioBtn;
        private System.Windows.Forms.RadioButton cancelRadioBtn;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel;
        private LedshowYQ.UtilsView.CheckGroupBox checkGroupBox;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox cmbLayoutMode;
        private System.Windows.Forms.Label layoutLabel;
    }
}
