namespace LedshowYQ.CommView
{
    partial class NetServerConfigForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NetServerConfigForm));
            this.label2 = new System.Windows.Forms.Label();
            this.num_ServerPort = new System.Windows.Forms.NumericUpDown();
            this.btn_StartServer = new System.Windows.Forms.Button();
            this.btn_StopServer = new System.Windows.Forms.Button();
            this.btn_Close = new System.Windows.Forms.Button();
            this.localPCISFtpServerCheckBox = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.num_ServerPort)).BeginInit();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 13);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 20);
            this.label2.TabIndex = 0;
            this.label2.Text = "Port";
            // 
            // num_ServerPort
            // 
            this.num_ServerPort.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.num_ServerPort.Location = new System.Drawing.Point(16, 34);
            this.num_ServerPort.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.num_ServerPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.num_ServerPort.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.num_ServerPort.Name = "num_ServerPort";
            this.num_ServerPort.Size = new System.Drawing.Size(362, 27);
            this.num_ServerPort.TabIndex = 1;
            this.num_ServerPort.Value = new decimal(new int[] {
            8001,
            0,
            0,
            0});
            // 
            // btn_StartServer
            // 
            this.btn_StartServer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_StartServer.Location = new System.Drawing.Point(14, 105);
            this.btn_StartServer.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btn_StartServer.Name = "btn_StartServer";
            this.btn_StartServer.Size = new System.Drawing.Size(117, 33);
            this.btn_StartServer.TabIndex = 3;
            this.btn_StartServer.Text = "Start server";
            this.btn_StartServer.UseVisualStyleBackColor = true;
            this.btn_StartServer.Click += new System.EventHandler(this.btn_StartServer_Click);
            // 
            // btn_StopServer
            // 
            this.btn_StopServer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_StopServer.Location = new System.Drawing.Point(138, 105);
            this.btn_StopServer.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btn_StopServer.Name = "btn_StopServer";
            this.btn_StopServer.Size = new System.Drawing.Size(117, 33);
            this.btn_StopServer.TabIndex = 4;
            this.btn_StopServer.Text = "Stop server";
            this.btn_StopServer.UseVisualStyleBackColor = true;
            this.btn_StopServer.Click += new System.EventHandler(this.btn_StopServer_Click);
            // 
            // btn_Close
            // 
            this.btn_Close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Close.Location = new System.Drawing.Point(261, 105);
            this.btn_Close.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.Size = new System.Drawing.Size(117, 33);
            this.btn_Close.TabIndex = 5;
            this.btn_Close.Text = "Close";
            this.btn_Close.UseVisualStyleBackColor = true;
            this.btn_Close.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // localPCISFtpServerCheckBox
            // 
            this.localPCISFtpServerCheckBox.AutoSize = true;
            this.localPCISFtpServerCheckBox.Location = new System.Drawing.Point(18, 68);
            this.localPCISFtpServerCheckBox.Name = "localPCISFtpServerCheckBox";
            this.localPCISFtpServerCheckBox.Size = new System.Drawing.Size(214, 24);
            this.localPCISFtpServerCheckBox.TabIndex = 2;
            this.localPCISFtpServerCheckBox.Text = "FTP server is the machine";
            this.localPCISFtpServerCheckBox.UseVisualStyleBackColor = true;
            // 
            // NetServerConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(387, 155);
            this.Controls.Add(this.localPCISFtpServerCheckBox);
            this.Controls.Add(this.btn_Close);
            this.Controls.Add(this.btn_StopServer);
            this.Controls.Add(this.btn_StartServer);
            this.Controls.Add(this.num_ServerPort);
            this.Controls.Add(this.label2);
            this.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NetServerConfigForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Server configuration";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Fm_NetServerConfig_FormClosing);
            this.Load += new System.EventHandler(this.Fm_NetServerConfig_Load);
            ((System.ComponentModel.ISupportInitialize)(this.num_ServerPort)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown num_ServerPort;
        private System.Windows.Forms.Button btn_StartServer;
        private System.Windows.Forms.Button btn_StopServer;
        private System.Windows.Forms.Button btn_Close;
        private System.Windows.Forms.CheckBox localPCISFtpServerCheckBox;
    }
}
