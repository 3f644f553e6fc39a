namespace LedshowYQ.CommView
{
    partial class TLSForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TLSForm));
            this.settingBtn = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.closeBtn = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.localCertTabPage = new System.Windows.Forms.TabPage();
            this.okBtn = new System.Windows.Forms.Button();
            this.setTabPage = new System.Windows.Forms.TabPage();
            this.localFileCheckGroupBox = new LedshowYQ.UtilsView.CheckGroupBox();
            this.localPwdPictureBox = new System.Windows.Forms.PictureBox();
            this.label7 = new System.Windows.Forms.Label();
            this.localFileTextBox = new System.Windows.Forms.TextBox();
            this.localFileBtn = new System.Windows.Forms.Button();
            this.localFilePwdTextBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.localCommCheckGroupBox = new LedshowYQ.UtilsView.CheckGroupBox();
            this.localCommPwdPictureBox = new System.Windows.Forms.PictureBox();
            this.label8 = new System.Windows.Forms.Label();
            this.localCommFileTextBox = new System.Windows.Forms.TextBox();
            this.localCommBtn = new System.Windows.Forms.Button();
            this.localCommPwdTextBox = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.materialCertificateCheckGroupBox = new LedshowYQ.UtilsView.CheckGroupBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label4 = new System.Windows.Forms.Label();
            this.openMeterialVerifyCheckBox = new System.Windows.Forms.CheckBox();
            this.fileTextBox = new System.Windows.Forms.TextBox();
            this.openFile = new System.Windows.Forms.Button();
            this.pwdTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.commCertificateCheckGroupBox = new LedshowYQ.UtilsView.CheckGroupBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.label5 = new System.Windows.Forms.Label();
            this.commCerificateTextBox = new System.Windows.Forms.TextBox();
            this.commCertificateBtn = new System.Windows.Forms.Button();
            this.commPwdTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.statusStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.localCertTabPage.SuspendLayout();
            this.setTabPage.SuspendLayout();
            this.localFileCheckGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.localPwdPictureBox)).BeginInit();
            this.localCommCheckGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.localCommPwdPictureBox)).BeginInit();
            this.materialCertificateCheckGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.commCertificateCheckGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // settingBtn
            // 
            this.settingBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.settingBtn.Location = new System.Drawing.Point(339, 262);
            this.settingBtn.Margin = new System.Windows.Forms.Padding(3, 10, 3, 10);
            this.settingBtn.Name = "settingBtn";
            this.settingBtn.Size = new System.Drawing.Size(133, 36);
            this.settingBtn.TabIndex = 18;
            this.settingBtn.Text = "Install";
            this.settingBtn.UseVisualStyleBackColor = true;
            this.settingBtn.Click += new System.EventHandler(this.OnSetTLS);
            // 
            // statusStrip1
            // 
            this.statusStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel,
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 395);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new System.Windows.Forms.Padding(1, 0, 19, 0);
            this.statusStrip1.Size = new System.Drawing.Size(506, 22);
            this.statusStrip1.TabIndex = 20;
            this.statusStrip1.Text = "statusStrip_SendStatus";
            // 
            // toolStripStatusLabel
            // 
            this.toolStripStatusLabel.AutoSize = false;
            this.toolStripStatusLabel.Name = "toolStripStatusLabel";
            this.toolStripStatusLabel.Size = new System.Drawing.Size(280, 17);
            this.toolStripStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
            // 
            // closeBtn
            // 
            this.closeBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.closeBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeBtn.Location = new System.Drawing.Point(380, 352);
            this.closeBtn.Margin = new System.Windows.Forms.Padding(3, 7, 3, 7);
            this.closeBtn.Name = "closeBtn";
            this.closeBtn.Size = new System.Drawing.Size(114, 36);
            this.closeBtn.TabIndex = 24;
            this.closeBtn.Text = "Close";
            this.closeBtn.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button2.Location = new System.Drawing.Point(200, 262);
            this.button2.Margin = new System.Windows.Forms.Padding(3, 10, 3, 10);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(133, 36);
            this.button2.TabIndex = 25;
            this.button2.Text = "Delete";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Visible = false;
            this.button2.Click += new System.EventHandler(this.OnDeleteTLS);
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.localCertTabPage);
            this.tabControl1.Controls.Add(this.setTabPage);
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(486, 338);
            this.tabControl1.TabIndex = 45;
            // 
            // localCertTabPage
            // 
            this.localCertTabPage.Controls.Add(this.localFileCheckGroupBox);
            this.localCertTabPage.Controls.Add(this.localCommCheckGroupBox);
            this.localCertTabPage.Controls.Add(this.okBtn);
            this.localCertTabPage.Location = new System.Drawing.Point(4, 29);
            this.localCertTabPage.Name = "localCertTabPage";
            this.localCertTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.localCertTabPage.Size = new System.Drawing.Size(478, 305);
            this.localCertTabPage.TabIndex = 0;
            this.localCertTabPage.Text = "Import";
            this.localCertTabPage.UseVisualStyleBackColor = true;
            // 
            // okBtn
            // 
            this.okBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okBtn.Location = new System.Drawing.Point(339, 261);
            this.okBtn.Margin = new System.Windows.Forms.Padding(3, 10, 3, 10);
            this.okBtn.Name = "okBtn";
            this.okBtn.Size = new System.Drawing.Size(133, 36);
            this.okBtn.TabIndex = 19;
            this.okBtn.Text = "Save";
            this.okBtn.UseVisualStyleBackColor = true;
            this.okBtn.Click += new System.EventHandler(this.OnImportTLSFile);
            // 
            // setTabPage
            // 
            this.setTabPage.Controls.Add(this.materialCertificateCheckGroupBox);
            this.setTabPage.Controls.Add(this.button2);
            this.setTabPage.Controls.Add(this.settingBtn);
            this.setTabPage.Controls.Add(this.commCertificateCheckGroupBox);
            this.setTabPage.Location = new System.Drawing.Point(4, 29);
            this.setTabPage.Name = "setTabPage";
            this.setTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.setTabPage.Size = new System.Drawing.Size(478, 305);
            this.setTabPage.TabIndex = 1;
            this.setTabPage.Text = "Install";
            this.setTabPage.UseVisualStyleBackColor = true;
            // 
            // localFileCheckGroupBox
            // 
            this.localFileCheckGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.localFileCheckGroupBox.Controls.Add(this.localPwdPictureBox);
            this.localFileCheckGroupBox.Controls.Add(this.label7);
            this.localFileCheckGroupBox.Controls.Add(this.localFileTextBox);
            this.localFileCheckGroupBox.Controls.Add(this.localFileBtn);
            this.localFileCheckGroupBox.Controls.Add(this.localFilePwdTextBox);
            this.localFileCheckGroupBox.Controls.Add(this.label3);
            this.localFileCheckGroupBox.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.localFileCheckGroupBox.Location = new System.Drawing.Point(6, 6);
            this.localFileCheckGroupBox.Name = "localFileCheckGroupBox";
            this.localFileCheckGroupBox.Size = new System.Drawing.Size(466, 125);
            this.localFileCheckGroupBox.TabIndex = 46;
            this.localFileCheckGroupBox.TabStop = false;
            this.localFileCheckGroupBox.Text = "Material certificate";
            this.localFileCheckGroupBox.CheckedChanged += new System.EventHandler(this.OnTLSChecked);
            // 
            // localPwdPictureBox
            // 
            this.localPwdPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("localPwdPictureBox.Image")));
            this.localPwdPictureBox.Location = new System.Drawing.Point(126, 92);
            this.localPwdPictureBox.Name = "localPwdPictureBox";
            this.localPwdPictureBox.Size = new System.Drawing.Size(21, 19);
            this.localPwdPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.localPwdPictureBox.TabIndex = 46;
            this.localPwdPictureBox.TabStop = false;
            this.localPwdPictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnLocalPwdPictureBoxMouseDown);
            this.localPwdPictureBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnLocalPwdPictureBoxMouseUp);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(7, 69);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(120, 20);
            this.label7.TabIndex = 45;
            this.label7.Text = "Certificate pwd";
            // 
            // localFileTextBox
            // 
            this.localFileTextBox.Location = new System.Drawing.Point(6, 39);
            this.localFileTextBox.Name = "localFileTextBox";
            this.localFileTextBox.Size = new System.Drawing.Size(331, 27);
            this.localFileTextBox.TabIndex = 22;
            // 
            // localFileBtn
            // 
            this.localFileBtn.Location = new System.Drawing.Point(343, 37);
            this.localFileBtn.Name = "localFileBtn";
            this.localFileBtn.Size = new System.Drawing.Size(64, 27);
            this.localFileBtn.TabIndex = 23;
            this.localFileBtn.Text = "Open";
            this.localFileBtn.UseVisualStyleBackColor = true;
            this.localFileBtn.Click += new System.EventHandler(this.OnLocalOpenFile);
            // 
            // localFilePwdTextBox
            // 
            this.localFilePwdTextBox.Location = new System.Drawing.Point(6, 90);
            this.localFilePwdTextBox.Name = "localFilePwdTextBox";
            this.localFilePwdTextBox.PasswordChar = '*';
            this.localFilePwdTextBox.Size = new System.Drawing.Size(114, 27);
            this.localFilePwdTextBox.TabIndex = 41;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(7, 19);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(110, 20);
            this.label3.TabIndex = 21;
            this.label3.Text = "Certificate file";
            // 
            // localCommCheckGroupBox
            // 
            this.localCommCheckGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.localCommCheckGroupBox.Controls.Add(this.localCommPwdPictureBox);
            this.localCommCheckGroupBox.Controls.Add(this.label8);
            this.localCommCheckGroupBox.Controls.Add(this.localCommFileTextBox);
            this.localCommCheckGroupBox.Controls.Add(this.localCommBtn);
            this.localCommCheckGroupBox.Controls.Add(this.localCommPwdTextBox);
            this.localCommCheckGroupBox.Controls.Add(this.label6);
            this.localCommCheckGroupBox.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.localCommCheckGroupBox.Location = new System.Drawing.Point(6, 137);
            this.localCommCheckGroupBox.Name = "localCommCheckGroupBox";
            this.localCommCheckGroupBox.Size = new System.Drawing.Size(466, 123);
            this.localCommCheckGroupBox.TabIndex = 45;
            this.localCommCheckGroupBox.TabStop = false;
            this.localCommCheckGroupBox.Text = "Communication encryption";
            this.localCommCheckGroupBox.CheckedChanged += new System.EventHandler(this.OnCommChecked);
            // 
            // localCommPwdPictureBox
            // 
            this.localCommPwdPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("localCommPwdPictureBox.Image")));
            this.localCommPwdPictureBox.Location = new System.Drawing.Point(126, 90);
            this.localCommPwdPictureBox.Name = "localCommPwdPictureBox";
            this.localCommPwdPictureBox.Size = new System.Drawing.Size(21, 19);
            this.localCommPwdPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.localCommPwdPictureBox.TabIndex = 47;
            this.localCommPwdPictureBox.TabStop = false;
            this.localCommPwdPictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnCommPwdPictureBoxMouseDown);
            this.localCommPwdPictureBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnCommPwdPictureBoxMouseUp);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(7, 68);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(120, 20);
            this.label8.TabIndex = 46;
            this.label8.Text = "Certificate pwd";
            // 
            // localCommFileTextBox
            // 
            this.localCommFileTextBox.Location = new System.Drawing.Point(6, 39);
            this.localCommFileTextBox.Name = "localCommFileTextBox";
            this.localCommFileTextBox.Size = new System.Drawing.Size(331, 27);
            this.localCommFileTextBox.TabIndex = 43;
            // 
            // localCommBtn
            // 
            this.localCommBtn.Location = new System.Drawing.Point(343, 37);
            this.localCommBtn.Name = "localCommBtn";
            this.localCommBtn.Size = new System.Drawing.Size(64, 27);
            this.localCommBtn.TabIndex = 44;
            this.localCommBtn.Text = "Open";
            this.localCommBtn.UseVisualStyleBackColor = true;
            this.localCommBtn.Click += new System.EventHandler(this.OnLocalOpenFileComm);
            // 
            // localCommPwdTextBox
            // 
            this.localCommPwdTextBox.Location = new System.Drawing.Point(6, 88);
            this.localCommPwdTextBox.Name = "localCommPwdTextBox";
            this.localCommPwdTextBox.PasswordChar = '*';
            this.localCommPwdTextBox.Size = new System.Drawing.Size(114, 27);
            this.localCommPwdTextBox.TabIndex = 45;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(7, 19);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(110, 20);
            this.label6.TabIndex = 42;
            this.label6.Text = "Certificate file";
            // 
            // materialCertificateCheckGroupBox
            // 
            this.materialCertificateCheckGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.materialCertificateCheckGroupBox.Controls.Add(this.pictureBox1);
            this.materialCertificateCheckGroupBox.Controls.Add(this.label4);
            this.materialCertificateCheckGroupBox.Controls.Add(this.openMeterialVerifyCheckBox);
            this.materialCertificateCheckGroupBox.Controls.Add(this.fileTextBox);
            this.materialCertificateCheckGroupBox.Controls.Add(this.openFile);
            this.materialCertificateCheckGroupBox.Controls.Add(this.pwdTextBox);
            this.materialCertificateCheckGroupBox.Controls.Add(this.label1);
            this.materialCertificateCheckGroupBox.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.materialCertificateCheckGroupBox.Location = new System.Drawing.Point(6, 6);
            this.materialCertificateCheckGroupBox.Name = "materialCertificateCheckGroupBox";
            this.materialCertificateCheckGroupBox.Size = new System.Drawing.Size(466, 128);
            this.materialCertificateCheckGroupBox.TabIndex = 44;
            this.materialCertificateCheckGroupBox.TabStop = false;
            this.materialCertificateCheckGroupBox.Text = "Material certificate";
            this.materialCertificateCheckGroupBox.CheckedChanged += new System.EventHandler(this.OnTLSChecked);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(126, 88);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(21, 19);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 47;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnLocalPwdPictureBoxMouseDown);
            this.pictureBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnLocalPwdPictureBoxMouseUp);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(7, 69);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(120, 20);
            this.label4.TabIndex = 44;
            this.label4.Text = "Certificate pwd";
            // 
            // openMeterialVerifyCheckBox
            // 
            this.openMeterialVerifyCheckBox.AutoSize = true;
            this.openMeterialVerifyCheckBox.Location = new System.Drawing.Point(167, 88);
            this.openMeterialVerifyCheckBox.Name = "openMeterialVerifyCheckBox";
            this.openMeterialVerifyCheckBox.Size = new System.Drawing.Size(211, 24);
            this.openMeterialVerifyCheckBox.TabIndex = 43;
            this.openMeterialVerifyCheckBox.Text = "Open material certificate";
            this.openMeterialVerifyCheckBox.UseVisualStyleBackColor = true;
            // 
            // fileTextBox
            // 
            this.fileTextBox.Location = new System.Drawing.Point(6, 39);
            this.fileTextBox.Name = "fileTextBox";
            this.fileTextBox.Size = new System.Drawing.Size(331, 27);
            this.fileTextBox.TabIndex = 22;
            // 
            // openFile
            // 
            this.openFile.Location = new System.Drawing.Point(343, 37);
            this.openFile.Name = "openFile";
            this.openFile.Size = new System.Drawing.Size(64, 27);
            this.openFile.TabIndex = 23;
            this.openFile.Text = "Open";
            this.openFile.UseVisualStyleBackColor = true;
            this.openFile.Click += new System.EventHandler(this.OnOpenFile);
            // 
            // pwdTextBox
            // 
            this.pwdTextBox.Location = new System.Drawing.Point(6, 91);
            this.pwdTextBox.Name = "pwdTextBox";
            this.pwdTextBox.PasswordChar = '*';
            this.pwdTextBox.Size = new System.Drawing.Size(114, 27);
            this.pwdTextBox.TabIndex = 41;
            this.pwdTextBox.TextChanged += new System.EventHandler(this.OnMaterialPwdTextBoxTextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(110, 20);
            this.label1.TabIndex = 21;
            this.label1.Text = "Certificate file";
            // 
            // commCertificateCheckGroupBox
            // 
            this.commCertificateCheckGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.commCertificateCheckGroupBox.Controls.Add(this.pictureBox2);
            this.commCertificateCheckGroupBox.Controls.Add(this.label5);
            this.commCertificateCheckGroupBox.Controls.Add(this.commCerificateTextBox);
            this.commCertificateCheckGroupBox.Controls.Add(this.commCertificateBtn);
            this.commCertificateCheckGroupBox.Controls.Add(this.commPwdTextBox);
            this.commCertificateCheckGroupBox.Controls.Add(this.label2);
            this.commCertificateCheckGroupBox.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.commCertificateCheckGroupBox.Location = new System.Drawing.Point(6, 140);
            this.commCertificateCheckGroupBox.Name = "commCertificateCheckGroupBox";
            this.commCertificateCheckGroupBox.Size = new System.Drawing.Size(466, 119);
            this.commCertificateCheckGroupBox.TabIndex = 43;
            this.commCertificateCheckGroupBox.TabStop = false;
            this.commCertificateCheckGroupBox.Text = "Communication encryption";
            this.commCertificateCheckGroupBox.CheckedChanged += new System.EventHandler(this.OnCommChecked);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(126, 90);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(21, 19);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabIndex = 47;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnCommPwdPictureBoxMouseDown);
            this.pictureBox2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnCommPwdPictureBoxMouseUp);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(7, 68);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(120, 20);
            this.label5.TabIndex = 46;
            this.label5.Text = "Certificate pwd";
            // 
            // commCerificateTextBox
            // 
            this.commCerificateTextBox.Location = new System.Drawing.Point(6, 39);
            this.commCerificateTextBox.Name = "commCerificateTextBox";
            this.commCerificateTextBox.Size = new System.Drawing.Size(331, 27);
            this.commCerificateTextBox.TabIndex = 43;
            // 
            // commCertificateBtn
            // 
            this.commCertificateBtn.Location = new System.Drawing.Point(343, 37);
            this.commCertificateBtn.Name = "commCertificateBtn";
            this.commCertificateBtn.Size = new System.Drawing.Size(64, 27);
            this.commCertificateBtn.TabIndex = 44;
            this.commCertificateBtn.Text = "Open";
            this.commCertificateBtn.UseVisualStyleBackColor = true;
            this.commCertificateBtn.Click += new System.EventHandler(this.OnOpenFileComm);
            // 
            // commPwdTextBox
            // 
            this.commPwdTextBox.Location = new System.Drawing.Point(6, 88);
            this.commPwdTextBox.Name = "commPwdTextBox";
            this.commPwdTextBox.PasswordChar = '*';
            this.commPwdTextBox.Size = new System.Drawing.Size(114, 27);
            this.commPwdTextBox.TabIndex = 45;
            this.commPwdTextBox.TextChanged += new System.EventHandler(this.OnCommPwdTextBoxTextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(110, 20);
            this.label2.TabIndex = 42;
            this.label2.Text = "Certificate file";
            // 
            // TLSForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(506, 417);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.closeBtn);
            this.Controls.Add(this.statusStrip1);
            this.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TLSForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Certificate manage";
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.localCertTabPage.ResumeLayout(false);
            this.setTabPage.ResumeLayout(false);
            this.localFileCheckGroupBox.ResumeLayout(false);
            this.localFileCheckGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.localPwdPictureBox)).EndInit();
            this.localCommCheckGroupBox.ResumeLayout(false);
            this.localCommCheckGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.localCommPwdPictureBox)).EndInit();
            this.materialCertificateCheckGroupBox.ResumeLayout(false);
            this.materialCertificateCheckGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.commCertificateCheckGroupBox.ResumeLayout(false);
            this.commCertificateCheckGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button settingBtn;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox fileTextBox;
        private System.Windows.Forms.Button openFile;
        private System.Windows.Forms.Button closeBtn;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.TextBox pwdTextBox;
        private UtilsView.CheckGroupBox commCertificateCheckGroupBox;
      
        private UtilsView.CheckGroupBox materialCertificateCheckGroupBox;
        private System.Windows.Forms.TextBox commCerificateTextBox;
        private System.Windows.Forms.Button commCertificateBtn;
        private System.Windows.Forms.TextBox commPwdTextBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox openMeterialVerifyCheckBox;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage localCertTabPage;
        private System.Windows.Forms.TabPage setTabPage;
        private System.Windows.Forms.Button okBtn;
        private UtilsView.CheckGroupBox localFileCheckGroupBox;
        private System.Windows.Forms.TextBox localFileTextBox;
        private System.Windows.Forms.Button localFileBtn;
        private System.Windows.Forms.TextBox localFilePwdTextBox;
        private System.Windows.Forms.Label label3;
        private UtilsView.CheckGroupBox localCommCheckGroupBox;
        private System.Windows.Forms.TextBox localCommFileTextBox;
        private System.Windows.Forms.Button localCommBtn;
        private System.Windows.Forms.TextBox localCommPwdTextBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.PictureBox localPwdPictureBox;
        private System.Windows.Forms.PictureBox localCommPwdPictureBox;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
    }
}
