namespace LedshowYQ.GroupManageView
{
    partial class GroupSetIPConfigFormold
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.countSplitLabel = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tableBoard = new XPTable.Models.Table();
            this.countLabel = new System.Windows.Forms.Label();
            this.refreshBtn = new System.Windows.Forms.Button();
            this.exportBtn = new System.Windows.Forms.Button();
            this.clientGroupBox = new System.Windows.Forms.GroupBox();
            this.netPortTxt = new System.Windows.Forms.NumericUpDown();
            this.dhcpRadioBtn = new System.Windows.Forms.RadioButton();
            this.staticIPGroupBox = new System.Windows.Forms.GroupBox();
            this.dnsAddressTextBox = new LedshowYQ.UtilsView.IPAddressTextBox();
            this.dnsLabel = new System.Windows.Forms.Label();
            this.gatewayAddressTextBox = new LedshowYQ.UtilsView.IPAddressTextBox();
            this.subnetMaskAddressTextBox = new LedshowYQ.UtilsView.IPAddressTextBox();
            this.staticIPAddressTextBox = new LedshowYQ.UtilsView.IPAddressTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.staticIPRadioBtn = new System.Windows.Forms.RadioButton();
            this.screenNameTxt = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.serverConfigCheckGroupBox = new LedshowYQ.UtilsView.CheckGroupBox();
            this.customCheckGroupBox = new LedshowYQ.UtilsView.CheckGroupBox();
            this.label16 = new System.Windows.Forms.Label();
            this.serverIPAddressTextBox = new LedshowYQ.UtilsView.IPAddressTextBox();
            this.serverPortNumeric = new System.Windows.Forms.NumericUpDown();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.domainServerTextBox = new System.Windows.Forms.TextBox();
            this.webServerGroupBox = new System.Windows.Forms.GroupBox();
            this.internationalRadioButton = new System.Windows.Forms.RadioButton();
            this.chinaRadioButton = new System.Windows.Forms.RadioButton();
            this.webServerRadioBtn = new System.Windows.Forms.RadioButton();
            this.localServerRadioBtn = new System.Windows.Forms.RadioButton();
            this.userIDTxt = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.applyAllCardsBtn = new System.Windows.Forms.Button();
            this.settingBtn = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.applyIPCheckBox = new System.Windows.Forms.CheckBox();
            this.firstIPAddressTextBox = new LedshowYQ.UtilsView.IPAddressTextBox();
            this.applyIPBtn = new System.Windows.Forms.Button();
            this.isCheckAllCheckBox = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.tableBoard)).BeginInit();
            this.clientGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.netPortTxt)).BeginInit();
            this.staticIPGroupBox.SuspendLayout();
            this.serverConfigCheckGroupBox.SuspendLayout();
            this.customCheckGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.serverPortNumeric)).BeginInit();
            this.webServerGroupBox.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(95, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "Online card list";
            // 
            // countSplitLabel
            // 
            this.countSplitLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.countSplitLabel.Location = new System.Drawing.Point(137, 7);
            this.countSplitLabel.Name = "countSplitLabel";
            this.countSplitLabel.Size = new System.Drawing.Size(2, 24);
            this.countSplitLabel.TabIndex = 35;
            // 
            // label2
            // 
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label2.Location = new System.Drawing.Point(703, 1);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(2, 633);
            this.label2.TabIndex = 36;
            // 
            // tableBoard
            // 
            this.tableBoard.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.tableBoard.HeaderFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tableBoard.Location = new System.Drawing.Point(12, 37);
            this.tableBoard.Name = "tableBoard";
            this.tableBoard.Size = new System.Drawing.Size(692, 589);
            this.tableBoard.TabIndex = 37;
            this.tableBoard.Text = "table1";
            this.tableBoard.CellClick += new XPTable.Events.CellMouseEventHandler(this.OnCellClick);
            // 
            // countLabel
            // 
            this.countLabel.AutoSize = true;
            this.countLabel.Location = new System.Drawing.Point(145, 9);
            this.countLabel.Name = "countLabel";
            this.countLabel.Size = new System.Drawing.Size(15, 17);
            this.countLabel.TabIndex = 38;
            this.countLabel.Text = "0";
            // 
            // refreshBtn
            // 
            this.refreshBtn.Location = new System.Drawing.Point(559, 2);
            this.refreshBtn.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.refreshBtn.Name = "refreshBtn";
            this.refreshBtn.Size = new System.Drawing.Size(112, 30);
            this.refreshBtn.TabIndex = 39;
            this.refreshBtn.Text = "Refresh";
            this.refreshBtn.UseVisualStyleBackColor = true;
            // 
            // exportBtn
            // 
            this.exportBtn.Location = new System.Drawing.Point(439, 2);
            this.exportBtn.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.exportBtn.Name = "exportBtn";
            this.exportBtn.Size = new System.Drawing.Size(112, 30);
            this.exportBtn.TabIndex = 40;
            this.exportBtn.Text = "Export";
            this.exportBtn.UseVisualStyleBackColor = true;
            this.exportBtn.Visible = false;
            // 
            // clientGroupBox
            // 
            this.clientGroupBox.Controls.Add(this.netPortTxt);
            this.clientGroupBox.Controls.Add(this.dhcpRadioBtn);
            this.clientGroupBox.Controls.Add(this.staticIPGroupBox);
            this.clientGroupBox.Controls.Add(this.staticIPRadioBtn);
            this.clientGroupBox.Controls.Add(this.screenNameTxt);
            this.clientGroupBox.Controls.Add(this.label3);
            this.clientGroupBox.Controls.Add(this.label12);
            this.clientGroupBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.clientGroupBox.Location = new System.Drawing.Point(711, 30);
            this.clientGroupBox.Name = "clientGroupBox";
            this.clientGroupBox.Size = new System.Drawing.Size(367, 244);
            this.clientGroupBox.TabIndex = 100;
            this.clientGroupBox.TabStop = false;
            // 
            // netPortTxt
            // 
            this.netPortTxt.Enabled = false;
            this.netPortTxt.Location = new System.Drawing.Point(13, 208);
            this.netPortTxt.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.netPortTxt.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.netPortTxt.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.netPortTxt.Name = "netPortTxt";
            this.netPortTxt.Size = new System.Drawing.Size(146, 23);
            this.netPortTxt.TabIndex = 11;
            this.netPortTxt.Value = new decimal(new int[] {
            80,
            0,
            0,
            0});
            // 
            // dhcpRadioBtn
            // 
            this.dhcpRadioBtn.AutoSize = true;
            this.dhcpRadioBtn.Checked = true;
            this.dhcpRadioBtn.Location = new System.Drawing.Point(6, 15);
            this.dhcpRadioBtn.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.dhcpRadioBtn.Name = "dhcpRadioBtn";
            this.dhcpRadioBtn.Size = new System.Drawing.Size(210, 21);
            this.dhcpRadioBtn.TabIndex = 11;
            this.dhcpRadioBtn.TabStop = true;
            this.dhcpRadioBtn.Text = "Automatically obtain IP address";
            this.dhcpRadioBtn.UseVisualStyleBackColor = true;
            // 
            // staticIPGroupBox
            // 
            this.staticIPGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.staticIPGroupBox.Controls.Add(this.dnsAddressTextBox);
            this.staticIPGroupBox.Controls.Add(this.dnsLabel);
            this.staticIPGroupBox.Controls.Add(this.gatewayAddressTextBox);
            this.staticIPGroupBox.Controls.Add(this.subnetMaskAddressTextBox);
            this.staticIPGroupBox.Controls.Add(this.staticIPAddressTextBox);
            this.staticIPGroupBox.Controls.Add(this.label5);
            this.staticIPGroupBox.Controls.Add(this.label6);
            this.staticIPGroupBox.Controls.Add(this.label7);
            this.staticIPGroupBox.Location = new System.Drawing.Point(6, 62);
            this.staticIPGroupBox.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.staticIPGroupBox.Name = "staticIPGroupBox";
            this.staticIPGroupBox.Padding = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.staticIPGroupBox.Size = new System.Drawing.Size(355, 125);
            this.staticIPGroupBox.TabIndex = 13;
            this.staticIPGroupBox.TabStop = false;
            // 
            // dnsAddressTextBox
            // 
            this.dnsAddressTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dnsAddressTextBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dnsAddressTextBox.IsCheckIP = null;
            this.dnsAddressTextBox.Location = new System.Drawing.Point(201, 87);
            this.dnsAddressTextBox.Margin = new System.Windows.Forms.Padding(4, 7, 4, 7);
            this.dnsAddressTextBox.Name = "dnsAddressTextBox";
            this.dnsAddressTextBox.SelectScreenNodeKey = null;
            this.dnsAddressTextBox.Size = new System.Drawing.Size(150, 26);
            this.dnsAddressTextBox.TabIndex = 11;
            // 
            // dnsLabel
            // 
            this.dnsLabel.AutoSize = true;
            this.dnsLabel.Location = new System.Drawing.Point(197, 67);
            this.dnsLabel.Name = "dnsLabel";
            this.dnsLabel.Size = new System.Drawing.Size(34, 17);
            this.dnsLabel.TabIndex = 10;
            this.dnsLabel.Text = "DNS";
            // 
            // gatewayAddressTextBox
            // 
            this.gatewayAddressTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.gatewayAddressTextBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gatewayAddressTextBox.IsCheckIP = null;
            this.gatewayAddressTextBox.Location = new System.Drawing.Point(7, 87);
            this.gatewayAddressTextBox.Margin = new System.Windows.Forms.Padding(4, 7, 4, 7);
            this.gatewayAddressTextBox.Name = "gatewayAddressTextBox";
            this.gatewayAddressTextBox.SelectScreenNodeKey = null;
            this.gatewayAddressTextBox.Size = new System.Drawing.Size(146, 26);
            this.gatewayAddressTextBox.TabIndex = 9;
            // 
            // subnetMaskAddressTextBox
            // 
            this.subnetMaskAddressTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.subnetMaskAddressTextBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.subnetMaskAddressTextBox.IsCheckIP = null;
            this.subnetMaskAddressTextBox.Location = new System.Drawing.Point(201, 35);
            this.subnetMaskAddressTextBox.Margin = new System.Windows.Forms.Padding(4, 7, 4, 7);
            this.subnetMaskAddressTextBox.Name = "subnetMaskAddressTextBox";
            this.subnetMaskAddressTextBox.SelectScreenNodeKey = null;
            this.subnetMaskAddressTextBox.Size = new System.Drawing.Size(150, 26);
            this.subnetMaskAddressTextBox.TabIndex = 7;
            // 
            // staticIPAddressTextBox
            // 
            this.staticIPAddressTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.staticIPAddressTextBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.staticIPAddressTextBox.IsCheckIP = null;
            this.staticIPAddressTextBox.Location = new System.Drawing.Point(7, 35);
            this.staticIPAddressTextBox.Margin = new System.Windows.Forms.Padding(4, 7, 4, 7);
            this.staticIPAddressTextBox.Name = "staticIPAddressTextBox";
            this.staticIPAddressTextBox.SelectScreenNodeKey = null;
            this.staticIPAddressTextBox.Size = new System.Drawing.Size(146, 26);
            this.staticIPAddressTextBox.TabIndex = 5;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 15);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(71, 17);
            this.label5.TabIndex = 4;
            this.label5.Text = "IP Address";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(197, 15);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(84, 17);
            this.label6.TabIndex = 6;
            this.label6.Text = "Subnet Mask";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 67);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(57, 17);
            this.label7.TabIndex = 8;
            this.label7.Text = "Gateway";
            // 
            // staticIPRadioBtn
            // 
            this.staticIPRadioBtn.AutoSize = true;
            this.staticIPRadioBtn.Location = new System.Drawing.Point(6, 41);
            this.staticIPRadioBtn.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.staticIPRadioBtn.Name = "staticIPRadioBtn";
            this.staticIPRadioBtn.Size = new System.Drawing.Size(224, 21);
            this.staticIPRadioBtn.TabIndex = 12;
            this.staticIPRadioBtn.TabStop = true;
            this.staticIPRadioBtn.Text = "Use the following IP address :      ";
            this.staticIPRadioBtn.UseVisualStyleBackColor = true;
            // 
            // screenNameTxt
            // 
            this.screenNameTxt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.screenNameTxt.Location = new System.Drawing.Point(207, 208);
            this.screenNameTxt.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.screenNameTxt.MaxLength = 64;
            this.screenNameTxt.Name = "screenNameTxt";
            this.screenNameTxt.Size = new System.Drawing.Size(150, 23);
            this.screenNameTxt.TabIndex = 27;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(203, 189);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(94, 17);
            this.label3.TabIndex = 26;
            this.label3.Text = "Install Address";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Enabled = false;
            this.label12.Location = new System.Drawing.Point(12, 189);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(32, 17);
            this.label12.TabIndex = 28;
            this.label12.Text = "Port";
            // 
            // serverConfigCheckGroupBox
            // 
            this.serverConfigCheckGroupBox.Checked = false;
            this.serverConfigCheckGroupBox.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.serverConfigCheckGroupBox.Controls.Add(this.customCheckGroupBox);
            this.serverConfigCheckGroupBox.Controls.Add(this.label13);
            this.serverConfigCheckGroupBox.Controls.Add(this.domainServerTextBox);
            this.serverConfigCheckGroupBox.Controls.Add(this.webServerGroupBox);
            this.serverConfigCheckGroupBox.Controls.Add(this.webServerRadioBtn);
            this.serverConfigCheckGroupBox.Controls.Add(this.localServerRadioBtn);
            this.serverConfigCheckGroupBox.Controls.Add(this.userIDTxt);
            this.serverConfigCheckGroupBox.Controls.Add(this.label4);
            this.serverConfigCheckGroupBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.serverConfigCheckGroupBox.Location = new System.Drawing.Point(711, 286);
            this.serverConfigCheckGroupBox.Name = "serverConfigCheckGroupBox";
            this.serverConfigCheckGroupBox.Size = new System.Drawing.Size(367, 225);
            this.serverConfigCheckGroupBox.TabIndex = 102;
            this.serverConfigCheckGroupBox.TabStop = false;
            this.serverConfigCheckGroupBox.Text = "iLEDCloud";
            this.serverConfigCheckGroupBox.CheckedChanged += new System.EventHandler(this.OnServerCheckedChanged);
            // 
            // customCheckGroupBox
            // 
            this.customCheckGroupBox.Controls.Add(this.label16);
            this.customCheckGroupBox.Controls.Add(this.serverIPAddressTextBox);
            this.customCheckGroupBox.Controls.Add(this.serverPortNumeric);
            this.customCheckGroupBox.Controls.Add(this.label14);
            this.customCheckGroupBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.customCheckGroupBox.Location = new System.Drawing.Point(6, 99);
            this.customCheckGroupBox.Name = "customCheckGroupBox";
            this.customCheckGroupBox.Size = new System.Drawing.Size(355, 77);
            this.customCheckGroupBox.TabIndex = 46;
            this.customCheckGroupBox.TabStop = false;
            this.customCheckGroupBox.Text = "Custom";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(6, 19);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(112, 17);
            this.label16.TabIndex = 28;
            this.label16.Text = "Server IP Address";
            // 
            // serverIPAddressTextBox
            // 
            this.serverIPAddressTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.serverIPAddressTextBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.serverIPAddressTextBox.IsCheckIP = null;
            this.serverIPAddressTextBox.Location = new System.Drawing.Point(7, 38);
            this.serverIPAddressTextBox.Margin = new System.Windows.Forms.Padding(4, 7, 4, 7);
            this.serverIPAddressTextBox.Name = "serverIPAddressTextBox";
            this.serverIPAddressTextBox.SelectScreenNodeKey = null;
            this.serverIPAddressTextBox.Size = new System.Drawing.Size(146, 26);
            this.serverIPAddressTextBox.TabIndex = 34;
            // 
            // serverPortNumeric
            // 
            this.serverPortNumeric.Enabled = false;
            this.serverPortNumeric.Location = new System.Drawing.Point(201, 41);
            this.serverPortNumeric.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.serverPortNumeric.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.serverPortNumeric.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.serverPortNumeric.Name = "serverPortNumeric";
            this.serverPortNumeric.Size = new System.Drawing.Size(150, 23);
            this.serverPortNumeric.TabIndex = 30;
            this.serverPortNumeric.Value = new decimal(new int[] {
            8009,
            0,
            0,
            0});
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(198, 19);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(73, 17);
            this.label14.TabIndex = 29;
            this.label14.Text = "Server Port";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(204, 179);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(129, 17);
            this.label13.TabIndex = 44;
            this.label13.Text = "Server domain name";
            // 
            // domainServerTextBox
            // 
            this.domainServerTextBox.Location = new System.Drawing.Point(207, 196);
            this.domainServerTextBox.Name = "domainServerTextBox";
            this.domainServerTextBox.Size = new System.Drawing.Size(150, 23);
            this.domainServerTextBox.TabIndex = 44;
            // 
            // webServerGroupBox
            // 
            this.webServerGroupBox.Controls.Add(this.internationalRadioButton);
            this.webServerGroupBox.Controls.Add(this.chinaRadioButton);
            this.webServerGroupBox.Location = new System.Drawing.Point(5, 40);
            this.webServerGroupBox.Name = "webServerGroupBox";
            this.webServerGroupBox.Size = new System.Drawing.Size(355, 53);
            this.webServerGroupBox.TabIndex = 40;
            this.webServerGroupBox.TabStop = false;
            // 
            // internationalRadioButton
            // 
            this.internationalRadioButton.AutoSize = true;
            this.internationalRadioButton.Location = new System.Drawing.Point(200, 18);
            this.internationalRadioButton.Name = "internationalRadioButton";
            this.internationalRadioButton.Size = new System.Drawing.Size(99, 21);
            this.internationalRadioButton.TabIndex = 41;
            this.internationalRadioButton.TabStop = true;
            this.internationalRadioButton.Text = "International";
            this.internationalRadioButton.UseVisualStyleBackColor = true;
            // 
            // chinaRadioButton
            // 
            this.chinaRadioButton.AutoSize = true;
            this.chinaRadioButton.Checked = true;
            this.chinaRadioButton.Location = new System.Drawing.Point(6, 18);
            this.chinaRadioButton.Name = "chinaRadioButton";
            this.chinaRadioButton.Size = new System.Drawing.Size(58, 21);
            this.chinaRadioButton.TabIndex = 40;
            this.chinaRadioButton.TabStop = true;
            this.chinaRadioButton.Text = "China";
            this.chinaRadioButton.UseVisualStyleBackColor = true;
            this.chinaRadioButton.CheckedChanged += new System.EventHandler(this.OnWebServerStyleChange);
            // 
            // webServerRadioBtn
            // 
            this.webServerRadioBtn.AutoSize = true;
            this.webServerRadioBtn.Location = new System.Drawing.Point(207, 20);
            this.webServerRadioBtn.Name = "webServerRadioBtn";
            this.webServerRadioBtn.Size = new System.Drawing.Size(85, 21);
            this.webServerRadioBtn.TabIndex = 39;
            this.webServerRadioBtn.TabStop = true;
            this.webServerRadioBtn.Text = "iLEDCloud";
            this.webServerRadioBtn.UseVisualStyleBackColor = true;
            // 
            // localServerRadioBtn
            // 
            this.localServerRadioBtn.AutoSize = true;
            this.localServerRadioBtn.Checked = true;
            this.localServerRadioBtn.Location = new System.Drawing.Point(10, 20);
            this.localServerRadioBtn.Name = "localServerRadioBtn";
            this.localServerRadioBtn.Size = new System.Drawing.Size(97, 21);
            this.localServerRadioBtn.TabIndex = 38;
            this.localServerRadioBtn.TabStop = true;
            this.localServerRadioBtn.Text = "Local Server";
            this.localServerRadioBtn.UseVisualStyleBackColor = true;
            this.localServerRadioBtn.CheckedChanged += new System.EventHandler(this.OnServerStyleChange);
            // 
            // userIDTxt
            // 
            this.userIDTxt.Location = new System.Drawing.Point(13, 196);
            this.userIDTxt.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.userIDTxt.MaxLength = 128;
            this.userIDTxt.Name = "userIDTxt";
            this.userIDTxt.Size = new System.Drawing.Size(146, 23);
            this.userIDTxt.TabIndex = 36;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 179);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(71, 17);
            this.label4.TabIndex = 35;
            this.label4.Text = "User name";
            // 
            // applyAllCardsBtn
            // 
            this.applyAllCardsBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.applyAllCardsBtn.Location = new System.Drawing.Point(949, 519);
            this.applyAllCardsBtn.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.applyAllCardsBtn.Name = "applyAllCardsBtn";
            this.applyAllCardsBtn.Size = new System.Drawing.Size(123, 30);
            this.applyAllCardsBtn.TabIndex = 108;
            this.applyAllCardsBtn.Text = "Apply all cards";
            this.applyAllCardsBtn.UseVisualStyleBackColor = true;
            this.applyAllCardsBtn.Click += new System.EventHandler(this.OnApplyAllCardsServerInfo);
            // 
            // settingBtn
            // 
            this.settingBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.settingBtn.Location = new System.Drawing.Point(985, 589);
            this.settingBtn.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.settingBtn.Name = "settingBtn";
            this.settingBtn.Size = new System.Drawing.Size(87, 32);
            this.settingBtn.TabIndex = 103;
            this.settingBtn.Text = "Settings";
            this.settingBtn.UseVisualStyleBackColor = true;
            this.settingBtn.Click += new System.EventHandler(this.OnSettingClick);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel});
            this.statusStrip1.Location = new System.Drawing.Point(0, 626);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new System.Windows.Forms.Padding(1, 0, 16, 0);
            this.statusStrip1.Size = new System.Drawing.Size(1084, 22);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 104;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel
            // 
            this.toolStripStatusLabel.Name = "toolStripStatusLabel";
            this.toolStripStatusLabel.Size = new System.Drawing.Size(0, 17);
            // 
            // applyIPCheckBox
            // 
            this.applyIPCheckBox.AutoSize = true;
            this.applyIPCheckBox.Location = new System.Drawing.Point(718, 7);
            this.applyIPCheckBox.Name = "applyIPCheckBox";
            this.applyIPCheckBox.Size = new System.Drawing.Size(120, 21);
            this.applyIPCheckBox.TabIndex = 105;
            this.applyIPCheckBox.Text = "Start IP address";
            this.applyIPCheckBox.UseVisualStyleBackColor = true;
            this.applyIPCheckBox.CheckedChanged += new System.EventHandler(this.OnApplyInputIPCheckedChanged);
            // 
            // firstIPAddressTextBox
            // 
            this.firstIPAddressTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.firstIPAddressTextBox.Enabled = false;
            this.firstIPAddressTextBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.firstIPAddressTextBox.IsCheckIP = null;
            this.firstIPAddressTextBox.Location = new System.Drawing.Point(857, 4);
            this.firstIPAddressTextBox.Margin = new System.Windows.Forms.Padding(4, 7, 4, 7);
            this.firstIPAddressTextBox.Name = "firstIPAddressTextBox";
            this.firstIPAddressTextBox.SelectScreenNodeKey = null;
            this.firstIPAddressTextBox.Size = new System.Drawing.Size(146, 26);
            this.firstIPAddressTextBox.TabIndex = 106;
            // 
            // applyIPBtn
            // 
            this.applyIPBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.applyIPBtn.Enabled = false;
            this.applyIPBtn.Location = new System.Drawing.Point(1010, 3);
            this.applyIPBtn.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.applyIPBtn.Name = "applyIPBtn";
            this.applyIPBtn.Size = new System.Drawing.Size(62, 28);
            this.applyIPBtn.TabIndex = 107;
            this.applyIPBtn.Text = "OK";
            this.applyIPBtn.UseVisualStyleBackColor = true;
            this.applyIPBtn.Click += new System.EventHandler(this.OnApplyIPBtnClick);
            // 
            // isCheckAllCheckBox
            // 
            this.isCheckAllCheckBox.AutoSize = true;
            this.isCheckAllCheckBox.Location = new System.Drawing.Point(193, 7);
            this.isCheckAllCheckBox.Name = "isCheckAllCheckBox";
            this.isCheckAllCheckBox.Size = new System.Drawing.Size(79, 21);
            this.isCheckAllCheckBox.TabIndex = 108;
            this.isCheckAllCheckBox.Text = "Select All";
            this.isCheckAllCheckBox.UseVisualStyleBackColor = true;
            this.isCheckAllCheckBox.CheckedChanged += new System.EventHandler(this.OnCheckAll);
            // 
            // GroupSetIPConfigFormold
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1084, 648);
            this.Controls.Add(this.isCheckAllCheckBox);
            this.Controls.Add(this.applyAllCardsBtn);
            this.Controls.Add(this.applyIPBtn);
            this.Controls.Add(this.firstIPAddressTextBox);
            this.Controls.Add(this.applyIPCheckBox);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.settingBtn);
            this.Controls.Add(this.serverConfigCheckGroupBox);
            this.Controls.Add(this.clientGroupBox);
            this.Controls.Add(this.exportBtn);
            this.Controls.Add(this.refreshBtn);
            this.Controls.Add(this.countLabel);
            this.Controls.Add(this.tableBoard);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.countSplitLabel);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "GroupSetIPConfigForm";
            this.Text = "GroupSetIPForm";
            ((System.ComponentModel.ISupportInitialize)(this.tableBoard)).EndInit();
            this.clientGroupBox.ResumeLayout(false);
            this.clientGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.netPortTxt)).EndInit();
            this.staticIPGroupBox.ResumeLayout(false);
            this.staticIPGroupBox.PerformLayout();
            this.serverConfigCheckGroupBox.ResumeLayout(false);
            this.serverConfigCheckGroupBox.PerformLayout();
            this.customCheckGroupBox.ResumeLayout(false);
            this.customCheckGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.serverPortNumeric)).EndInit();
            this.webServerGroupBox.ResumeLayout(false);
            this.webServerGroupBox.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label countSplitLabel;
        private System.Windows.Forms.Label label2;
        private XPTable.Models.Table tableBoard;
        private System.Windows.Forms.Label countLabel;
        private System.Windows.Forms.Button refreshBtn;
        private System.Windows.Forms.Button exportBtn;
        private System.Windows.Forms.GroupBox clientGroupBox;
        private System.Windows.Forms.NumericUpDown netPortTxt;
        private System.Windows.Forms.RadioButton dhcpRadioBtn;
        private System.Windows.Forms.GroupBox staticIPGroupBox;
        private LedshowYQ.UtilsView.IPAddressTextBox dnsAddressTextBox;
        private System.Windows.Forms.Label dnsLabel;
        private LedshowYQ.UtilsView.IPAddressTextBox gatewayAddressTextBox;
        private LedshowYQ.UtilsView.IPAddressTextBox subnetMaskAddressTextBox;
        private LedshowYQ.UtilsView.IPAddressTextBox staticIPAddressTextBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.RadioButton staticIPRadioBtn;
        private System.Windows.Forms.TextBox screenNameTxt;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label12;
        private LedshowYQ.UtilsView.CheckGroupBox serverConfigCheckGroupBox;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox domainServerTextBox;
        private System.Windows.Forms.GroupBox webServerGroupBox;
        private System.Windows.Forms.RadioButton internationalRadioButton;
        private System.Windows.Forms.RadioButton chinaRadioButton;
        private System.Windows.Forms.RadioButton webServerRadioBtn;
        private System.Windows.Forms.RadioButton localServerRadioBtn;
        private System.Windows.Forms.TextBox userIDTxt;
        private System.Windows.Forms.Label label4;
        private LedshowYQ.UtilsView.IPAddressTextBox serverIPAddressTextBox;
        private System.Windows.Forms.NumericUpDown serverPortNumeric;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label16;
        private LedshowYQ.UtilsView.CheckGroupBox customCheckGroupBox;
        private System.Windows.Forms.Button settingBtn;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel;
        private System.Windows.Forms.CheckBox applyIPCheckBox;
        private LedshowYQ.UtilsView.IPAddressTextBox firstIPAddressTextBox;
        private System.Windows.Forms.Button applyIPBtn;
        private System.Windows.Forms.Button applyAllCardsBtn;
        private System.Windows.Forms.CheckBox isCheckAllCheckBox;
    }
}
