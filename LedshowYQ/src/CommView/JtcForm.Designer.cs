using System;
using System.IO.Ports;
using System.Net.Sockets;
using System.Windows.Forms;

namespace LedshowYQ.CommView
{
    partial class JtcForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源,为 true;否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.closeBtn = new System.Windows.Forms.Button();
            this.settingBtn = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.jtc1AddrTextBox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.jtc1ModeGroupBox = new System.Windows.Forms.GroupBox();
            this.jtc1ServerRadioButton = new System.Windows.Forms.RadioButton();
            this.jtc1ClientRadioButton = new System.Windows.Forms.RadioButton();
            this.jtc1PortNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.jtc1IPAddressTextBox = new LedshowYQ.UtilsView.IPAddressTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.jtcNAddrTextBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.modeGroupBox = new System.Windows.Forms.GroupBox();
            this.jtcNServerRadioButton = new System.Windows.Forms.RadioButton();
            this.jtcNClientRadioButton = new System.Windows.Forms.RadioButton();
            this.netPortTxt = new System.Windows.Forms.NumericUpDown();
            this.label12 = new System.Windows.Forms.Label();
            this.staticIPAddressTextBox = new LedshowYQ.UtilsView.IPAddressTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.JTCNGroupBox = new System.Windows.Forms.GroupBox();
            this.jtcNRadioButton = new System.Windows.Forms.RadioButton();
            this.jtc1GroupBox = new System.Windows.Forms.GroupBox();
            this.jtc1RadioButton = new System.Windows.Forms.RadioButton();
            this.jtc2GroupBox = new System.Windows.Forms.GroupBox();
            this.jtc2AddrTextBox = new System.Windows.Forms.TextBox();
            this.jtc2ModeGroupBox = new System.Windows.Forms.GroupBox();
            this.jtc2ServerRadioButton = new System.Windows.Forms.RadioButton();
            this.jtc2ClientRadioButton = new System.Windows.Forms.RadioButton();
            this.label6 = new System.Windows.Forms.Label();
            this.jtc2IPAddressTextBox = new LedshowYQ.UtilsView.IPAddressTextBox();
            this.jtc2PortNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.jtc2RadioButton = new System.Windows.Forms.RadioButton();
            this.jtc3GroupBox = new System.Windows.Forms.GroupBox();
            this.jtc3AddrTextBox = new System.Windows.Forms.TextBox();
            this.jtc3ModeGroupBox = new System.Windows.Forms.GroupBox();
            this.jtc3ServerRadioButton = new System.Windows.Forms.RadioButton();
            this.jtc3ClientRadioButton = new System.Windows.Forms.RadioButton();
            this.label9 = new System.Windows.Forms.Label();
            this.jtc3IPAddressTextBox = new LedshowYQ.UtilsView.IPAddressTextBox();
            this.jtc3PortNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.jtc3RadioButton = new System.Windows.Forms.RadioButton();
            this.bxUartGroupBox = new System.Windows.Forms.GroupBox();
            this.bxUartPorterRateComboBox = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.bxUartRadioButton = new System.Windows.Forms.RadioButton();
            this.statusStrip1.SuspendLayout();
            this.jtc1ModeGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.jtc1PortNumericUpDown)).BeginInit();
            this.modeGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.netPortTxt)).BeginInit();
            this.JTCNGroupBox.SuspendLayout();
            this.jtc1GroupBox.SuspendLayout();
            this.jtc2GroupBox.SuspendLayout();
            this.jtc2ModeGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.jtc2PortNumericUpDown)).BeginInit();
            this.jtc3GroupBox.SuspendLayout();
            this.jtc3ModeGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.jtc3PortNumericUpDown)).BeginInit();
            this.bxUartGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // closeBtn
            // 
            this.closeBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.closeBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeBtn.Location = new System.Drawing.Point(693, 435);
            this.closeBtn.Margin = new System.Windows.Forms.Padding(3, 7, 3, 7);
            this.closeBtn.Name = "closeBtn";
            this.closeBtn.Size = new System.Drawing.Size(114, 33);
            this.closeBtn.TabIndex = 48;
            this.closeBtn.Text = "Close";
            this.closeBtn.UseVisualStyleBackColor = true;
            // 
            // settingBtn
            // 
            this.settingBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.settingBtn.Location = new System.Drawing.Point(573, 435);
            this.settingBtn.Margin = new System.Windows.Forms.Padding(3, 7, 3, 7);
            this.settingBtn.Name = "settingBtn";
            this.settingBtn.Size = new System.Drawing.Size(114, 33);
            this.settingBtn.TabIndex = 47;
            this.settingBtn.Text = "Settings";
            this.settingBtn.UseVisualStyleBackColor = true;
            this.settingBtn.Click += new System.EventHandler(this.OnSetJtc);
            // 
            // statusStrip1
            // 
            this.statusStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel,
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 472);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new System.Windows.Forms.Padding(1, 0, 19, 0);
            this.statusStrip1.Size = new System.Drawing.Size(819, 25);
            this.statusStrip1.TabIndex = 19;
            this.statusStrip1.Text = "statusStrip_SendStatus";
            // 
            // toolStripStatusLabel
            // 
            this.toolStripStatusLabel.AutoSize = false;
            this.toolStripStatusLabel.Name = "toolStripStatusLabel";
            this.toolStripStatusLabel.Size = new System.Drawing.Size(280, 20);
            this.toolStripStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 20);
            // 
            // jtc1AddrTextBox
            // 
            this.jtc1AddrTextBox.Location = new System.Drawing.Point(201, 94);
            this.jtc1AddrTextBox.Name = "jtc1AddrTextBox";
            this.jtc1AddrTextBox.Size = new System.Drawing.Size(171, 27);
            this.jtc1AddrTextBox.TabIndex = 21;
            this.jtc1AddrTextBox.Text = "12336";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(197, 75);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(69, 20);
            this.label5.TabIndex = 20;
            this.label5.Text = "Address";
            // 
            // jtc1ModeGroupBox
            // 
            this.jtc1ModeGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.jtc1ModeGroupBox.Controls.Add(this.jtc1ServerRadioButton);
            this.jtc1ModeGroupBox.Controls.Add(this.jtc1ClientRadioButton);
            this.jtc1ModeGroupBox.Location = new System.Drawing.Point(201, 13);
            this.jtc1ModeGroupBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.jtc1ModeGroupBox.Name = "jtc1ModeGroupBox";
            this.jtc1ModeGroupBox.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.jtc1ModeGroupBox.Size = new System.Drawing.Size(182, 56);
            this.jtc1ModeGroupBox.TabIndex = 15;
            this.jtc1ModeGroupBox.TabStop = false;
            this.jtc1ModeGroupBox.Text = "Mode";
            // 
            // jtc1ServerRadioButton
            // 
            this.jtc1ServerRadioButton.AutoSize = true;
            this.jtc1ServerRadioButton.Location = new System.Drawing.Point(103, 24);
            this.jtc1ServerRadioButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.jtc1ServerRadioButton.Name = "jtc1ServerRadioButton";
            this.jtc1ServerRadioButton.Size = new System.Drawing.Size(77, 24);
            this.jtc1ServerRadioButton.TabIndex = 17;
            this.jtc1ServerRadioButton.Text = "Server";
            this.jtc1ServerRadioButton.UseVisualStyleBackColor = true;
            // 
            // jtc1ClientRadioButton
            // 
            this.jtc1ClientRadioButton.AutoSize = true;
            this.jtc1ClientRadioButton.Checked = true;
            this.jtc1ClientRadioButton.Location = new System.Drawing.Point(8, 24);
            this.jtc1ClientRadioButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.jtc1ClientRadioButton.Name = "jtc1ClientRadioButton";
            this.jtc1ClientRadioButton.Size = new System.Drawing.Size(72, 24);
            this.jtc1ClientRadioButton.TabIndex = 16;
            this.jtc1ClientRadioButton.TabStop = true;
            this.jtc1ClientRadioButton.Text = "Client";
            this.jtc1ClientRadioButton.UseVisualStyleBackColor = true;
            // 
            // jtc1PortNumericUpDown
            // 
            this.jtc1PortNumericUpDown.Location = new System.Drawing.Point(8, 91);
            this.jtc1PortNumericUpDown.Margin = new System.Windows.Forms.Padding(3, 7, 3, 7);
            this.jtc1PortNumericUpDown.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.jtc1PortNumericUpDown.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.jtc1PortNumericUpDown.Name = "jtc1PortNumericUpDown";
            this.jtc1PortNumericUpDown.Size = new System.Drawing.Size(170, 27);
            this.jtc1PortNumericUpDown.TabIndex = 19;
            this.jtc1PortNumericUpDown.Value = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 75);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 20);
            this.label2.TabIndex = 18;
            this.label2.Text = "Port";
            // 
            // jtc1IPAddressTextBox
            // 
            this.jtc1IPAddressTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.jtc1IPAddressTextBox.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.jtc1IPAddressTextBox.IsCheckIP = null;
            this.jtc1IPAddressTextBox.Location = new System.Drawing.Point(8, 37);
            this.jtc1IPAddressTextBox.Margin = new System.Windows.Forms.Padding(5, 10, 5, 10);
            this.jtc1IPAddressTextBox.Name = "jtc1IPAddressTextBox";
            this.jtc1IPAddressTextBox.SelectScreenNodeKey = null;
            this.jtc1IPAddressTextBox.Size = new System.Drawing.Size(170, 26);
            this.jtc1IPAddressTextBox.TabIndex = 14;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 19);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(86, 20);
            this.label3.TabIndex = 13;
            this.label3.Text = "IP Address";
            // 
            // jtcNAddrTextBox
            // 
            this.jtcNAddrTextBox.Location = new System.Drawing.Point(202, 90);
            this.jtcNAddrTextBox.Name = "jtcNAddrTextBox";
            this.jtcNAddrTextBox.Size = new System.Drawing.Size(171, 27);
            this.jtcNAddrTextBox.TabIndex = 10;
            this.jtcNAddrTextBox.Text = "65535";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(199, 72);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(69, 20);
            this.label4.TabIndex = 9;
            this.label4.Text = "Address";
            // 
            // modeGroupBox
            // 
            this.modeGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.modeGroupBox.Controls.Add(this.jtcNServerRadioButton);
            this.modeGroupBox.Controls.Add(this.jtcNClientRadioButton);
            this.modeGroupBox.Location = new System.Drawing.Point(202, 12);
            this.modeGroupBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.modeGroupBox.Name = "modeGroupBox";
            this.modeGroupBox.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.modeGroupBox.Size = new System.Drawing.Size(182, 53);
            this.modeGroupBox.TabIndex = 4;
            this.modeGroupBox.TabStop = false;
            this.modeGroupBox.Text = "Mode";
            // 
            // jtcNServerRadioButton
            // 
            this.jtcNServerRadioButton.AutoSize = true;
            this.jtcNServerRadioButton.Location = new System.Drawing.Point(102, 26);
            this.jtcNServerRadioButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.jtcNServerRadioButton.Name = "jtcNServerRadioButton";
            this.jtcNServerRadioButton.Size = new System.Drawing.Size(77, 24);
            this.jtcNServerRadioButton.TabIndex = 6;
            this.jtcNServerRadioButton.Text = "Server";
            this.jtcNServerRadioButton.UseVisualStyleBackColor = true;
            // 
            // jtcNClientRadioButton
            // 
            this.jtcNClientRadioButton.AutoSize = true;
            this.jtcNClientRadioButton.Checked = true;
            this.jtcNClientRadioButton.Location = new System.Drawing.Point(7, 26);
            this.jtcNClientRadioButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.jtcNClientRadioButton.Name = "jtcNClientRadioButton";
            this.jtcNClientRadioButton.Size = new System.Drawing.Size(72, 24);
            this.jtcNClientRadioButton.TabIndex = 5;
            this.jtcNClientRadioButton.TabStop = true;
            this.jtcNClientRadioButton.Text = "Client";
            this.jtcNClientRadioButton.UseVisualStyleBackColor = true;
            // 
            // netPortTxt
            // 
            this.netPortTxt.Location = new System.Drawing.Point(9, 90);
            this.netPortTxt.Margin = new System.Windows.Forms.Padding(3, 7, 3, 7);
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
            this.netPortTxt.Size = new System.Drawing.Size(170, 27);
            this.netPortTxt.TabIndex = 8;
            this.netPortTxt.Value = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(7, 72);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(40, 20);
            this.label12.TabIndex = 7;
            this.label12.Text = "Port";
            // 
            // staticIPAddressTextBox
            // 
            this.staticIPAddressTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.staticIPAddressTextBox.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.staticIPAddressTextBox.IsCheckIP = null;
            this.staticIPAddressTextBox.Location = new System.Drawing.Point(9, 36);
            this.staticIPAddressTextBox.Margin = new System.Windows.Forms.Padding(5, 10, 5, 10);
            this.staticIPAddressTextBox.Name = "staticIPAddressTextBox";
            this.staticIPAddressTextBox.SelectScreenNodeKey = null;
            this.staticIPAddressTextBox.Size = new System.Drawing.Size(170, 26);
            this.staticIPAddressTextBox.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(86, 20);
            this.label1.TabIndex = 2;
            this.label1.Text = "IP Address";
            // 
            // JTCNGroupBox
            // 
            this.JTCNGroupBox.Controls.Add(this.jtcNAddrTextBox);
            this.JTCNGroupBox.Controls.Add(this.modeGroupBox);
            this.JTCNGroupBox.Controls.Add(this.label4);
            this.JTCNGroupBox.Controls.Add(this.staticIPAddressTextBox);
            this.JTCNGroupBox.Controls.Add(this.netPortTxt);
            this.JTCNGroupBox.Controls.Add(this.label12);
            this.JTCNGroupBox.Controls.Add(this.label1);
            this.JTCNGroupBox.Location = new System.Drawing.Point(12, 12);
            this.JTCNGroupBox.Name = "JTCNGroupBox";
            this.JTCNGroupBox.Size = new System.Drawing.Size(392, 123);
            this.JTCNGroupBox.TabIndex = 1;
            this.JTCNGroupBox.TabStop = false;
            // 
            // jtcNRadioButton
            // 
            this.jtcNRadioButton.AutoSize = true;
            this.jtcNRadioButton.Location = new System.Drawing.Point(21, 2);
            this.jtcNRadioButton.Name = "jtcNRadioButton";
            this.jtcNRadioButton.Size = new System.Drawing.Size(73, 24);
            this.jtcNRadioButton.TabIndex = 0;
            this.jtcNRadioButton.TabStop = true;
            this.jtcNRadioButton.Text = "JTC-N";
            this.jtcNRadioButton.UseVisualStyleBackColor = true;
            this.jtcNRadioButton.CheckedChanged += new System.EventHandler(this.OnProtocolChange);
            // 
            // jtc1GroupBox
            // 
            this.jtc1GroupBox.Controls.Add(this.jtc1AddrTextBox);
            this.jtc1GroupBox.Controls.Add(this.jtc1ModeGroupBox);
            this.jtc1GroupBox.Controls.Add(this.label5);
            this.jtc1GroupBox.Controls.Add(this.jtc1IPAddressTextBox);
            this.jtc1GroupBox.Controls.Add(this.jtc1PortNumericUpDown);
            this.jtc1GroupBox.Controls.Add(this.label2);
            this.jtc1GroupBox.Controls.Add(this.label3);
            this.jtc1GroupBox.Location = new System.Drawing.Point(13, 140);
            this.jtc1GroupBox.Name = "jtc1GroupBox";
            this.jtc1GroupBox.Size = new System.Drawing.Size(391, 128);
            this.jtc1GroupBox.TabIndex = 12;
            this.jtc1GroupBox.TabStop = false;
            // 
            // jtc1RadioButton
            // 
            this.jtc1RadioButton.AutoSize = true;
            this.jtc1RadioButton.Location = new System.Drawing.Point(21, 132);
            this.jtc1RadioButton.Name = "jtc1RadioButton";
            this.jtc1RadioButton.Size = new System.Drawing.Size(70, 24);
            this.jtc1RadioButton.TabIndex = 11;
            this.jtc1RadioButton.TabStop = true;
            this.jtc1RadioButton.Text = "JTC-1";
            this.jtc1RadioButton.UseVisualStyleBackColor = true;
            this.jtc1RadioButton.CheckedChanged += new System.EventHandler(this.OnProtocolChange);
            // 
            // jtc2GroupBox
            // 
            this.jtc2GroupBox.Controls.Add(this.jtc2AddrTextBox);
            this.jtc2GroupBox.Controls.Add(this.jtc2ModeGroupBox);
            this.jtc2GroupBox.Controls.Add(this.label6);
            this.jtc2GroupBox.Controls.Add(this.jtc2IPAddressTextBox);
            this.jtc2GroupBox.Controls.Add(this.jtc2PortNumericUpDown);
            this.jtc2GroupBox.Controls.Add(this.label7);
            this.jtc2GroupBox.Controls.Add(this.label8);
            this.jtc2GroupBox.Location = new System.Drawing.Point(13, 283);
            this.jtc2GroupBox.Name = "jtc2GroupBox";
            this.jtc2GroupBox.Size = new System.Drawing.Size(391, 136);
            this.jtc2GroupBox.TabIndex = 23;
            this.jtc2GroupBox.TabStop = false;
            // 
            // jtc2AddrTextBox
            // 
            this.jtc2AddrTextBox.Location = new System.Drawing.Point(201, 89);
            this.jtc2AddrTextBox.Name = "jtc2AddrTextBox";
            this.jtc2AddrTextBox.Size = new System.Drawing.Size(171, 27);
            this.jtc2AddrTextBox.TabIndex = 32;
            this.jtc2AddrTextBox.Text = "12336";
            // 
            // jtc2ModeGroupBox
            // 
            this.jtc2ModeGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.jtc2ModeGroupBox.Controls.Add(this.jtc2ServerRadioButton);
            this.jtc2ModeGroupBox.Controls.Add(this.jtc2ClientRadioButton);
            this.jtc2ModeGroupBox.Location = new System.Drawing.Point(201, 18);
            this.jtc2ModeGroupBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.jtc2ModeGroupBox.Name = "jtc2ModeGroupBox";
            this.jtc2ModeGroupBox.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.jtc2ModeGroupBox.Size = new System.Drawing.Size(182, 56);
            this.jtc2ModeGroupBox.TabIndex = 26;
            this.jtc2ModeGroupBox.TabStop = false;
            this.jtc2ModeGroupBox.Text = "Mode";
            // 
            // jtc2ServerRadioButton
            // 
            this.jtc2ServerRadioButton.AutoSize = true;
            this.jtc2ServerRadioButton.Location = new System.Drawing.Point(103, 24);
            this.jtc2ServerRadioButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.jtc2ServerRadioButton.Name = "jtc2ServerRadioButton";
            this.jtc2ServerRadioButton.Size = new System.Drawing.Size(77, 24);
            this.jtc2ServerRadioButton.TabIndex = 28;
            this.jtc2ServerRadioButton.Text = "Server";
            this.jtc2ServerRadioButton.UseVisualStyleBackColor = true;
            // 
            // jtc2ClientRadioButton
            // 
            this.jtc2ClientRadioButton.AutoSize = true;
            this.jtc2ClientRadioButton.Checked = true;
            this.jtc2ClientRadioButton.Location = new System.Drawing.Point(8, 24);
            this.jtc2ClientRadioButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.jtc2ClientRadioButton.Name = "jtc2ClientRadioButton";
            this.jtc2ClientRadioButton.Size = new System.Drawing.Size(72, 24);
            this.jtc2ClientRadioButton.TabIndex = 27;
            this.jtc2ClientRadioButton.TabStop = true;
            this.jtc2ClientRadioButton.Text = "Client";
            this.jtc2ClientRadioButton.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(197, 69);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(69, 20);
            this.label6.TabIndex = 31;
            this.label6.Text = "Address";
            // 
            // jtc2IPAddressTextBox
            // 
            this.jtc2IPAddressTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.jtc2IPAddressTextBox.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.jtc2IPAddressTextBox.IsCheckIP = null;
            this.jtc2IPAddressTextBox.Location = new System.Drawing.Point(8, 33);
            this.jtc2IPAddressTextBox.Margin = new System.Windows.Forms.Padding(5, 10, 5, 10);
            this.jtc2IPAddressTextBox.Name = "jtc2IPAddressTextBox";
            this.jtc2IPAddressTextBox.SelectScreenNodeKey = null;
            this.jtc2IPAddressTextBox.Size = new System.Drawing.Size(170, 26);
            this.jtc2IPAddressTextBox.TabIndex = 25;
            // 
            // jtc2PortNumericUpDown
            // 
            this.jtc2PortNumericUpDown.Location = new System.Drawing.Point(8, 90);
            this.jtc2PortNumericUpDown.Margin = new System.Windows.Forms.Padding(3, 7, 3, 7);
            this.jtc2PortNumericUpDown.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.jtc2PortNumericUpDown.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.jtc2PortNumericUpDown.Name = "jtc2PortNumericUpDown";
            this.jtc2PortNumericUpDown.Size = new System.Drawing.Size(170, 27);
            this.jtc2PortNumericUpDown.TabIndex = 30;
            this.jtc2PortNumericUpDown.Value = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 69);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(40, 20);
            this.label7.TabIndex = 29;
            this.label7.Text = "Port";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 17);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(86, 20);
            this.label8.TabIndex = 24;
            this.label8.Text = "IP Address";
            // 
            // jtc2RadioButton
            // 
            this.jtc2RadioButton.AutoSize = true;
            this.jtc2RadioButton.Location = new System.Drawing.Point(21, 273);
            this.jtc2RadioButton.Name = "jtc2RadioButton";
            this.jtc2RadioButton.Size = new System.Drawing.Size(70, 24);
            this.jtc2RadioButton.TabIndex = 22;
            this.jtc2RadioButton.TabStop = true;
            this.jtc2RadioButton.Text = "JTC-2";
            this.jtc2RadioButton.UseVisualStyleBackColor = true;
            this.jtc2RadioButton.CheckedChanged += new System.EventHandler(this.OnProtocolChange);
            // 
            // jtc3GroupBox
            // 
            this.jtc3GroupBox.Controls.Add(this.jtc3AddrTextBox);
            this.jtc3GroupBox.Controls.Add(this.jtc3ModeGroupBox);
            this.jtc3GroupBox.Controls.Add(this.label9);
            this.jtc3GroupBox.Controls.Add(this.jtc3IPAddressTextBox);
            this.jtc3GroupBox.Controls.Add(this.jtc3PortNumericUpDown);
            this.jtc3GroupBox.Controls.Add(this.label10);
            this.jtc3GroupBox.Controls.Add(this.label11);
            this.jtc3GroupBox.Location = new System.Drawing.Point(410, 140);
            this.jtc3GroupBox.Name = "jtc3GroupBox";
            this.jtc3GroupBox.Size = new System.Drawing.Size(397, 128);
            this.jtc3GroupBox.TabIndex = 24;
            this.jtc3GroupBox.TabStop = false;
            // 
            // jtc3AddrTextBox
            // 
            this.jtc3AddrTextBox.Location = new System.Drawing.Point(201, 90);
            this.jtc3AddrTextBox.Name = "jtc3AddrTextBox";
            this.jtc3AddrTextBox.Size = new System.Drawing.Size(171, 27);
            this.jtc3AddrTextBox.TabIndex = 46;
            this.jtc3AddrTextBox.Text = "12336";
            // 
            // jtc3ModeGroupBox
            // 
            this.jtc3ModeGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.jtc3ModeGroupBox.Controls.Add(this.jtc3ServerRadioButton);
            this.jtc3ModeGroupBox.Controls.Add(this.jtc3ClientRadioButton);
            this.jtc3ModeGroupBox.Location = new System.Drawing.Point(201, 13);
            this.jtc3ModeGroupBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.jtc3ModeGroupBox.Name = "jtc3ModeGroupBox";
            this.jtc3ModeGroupBox.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.jtc3ModeGroupBox.Size = new System.Drawing.Size(188, 56);
            this.jtc3ModeGroupBox.TabIndex = 40;
            this.jtc3ModeGroupBox.TabStop = false;
            this.jtc3ModeGroupBox.Text = "Mode";
            // 
            // jtc3ServerRadioButton
            // 
            this.jtc3ServerRadioButton.AutoSize = true;
            this.jtc3ServerRadioButton.Location = new System.Drawing.Point(103, 24);
            this.jtc3ServerRadioButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.jtc3ServerRadioButton.Name = "jtc3ServerRadioButton";
            this.jtc3ServerRadioButton.Size = new System.Drawing.Size(77, 24);
            this.jtc3ServerRadioButton.TabIndex = 42;
            this.jtc3ServerRadioButton.Text = "Server";
            this.jtc3ServerRadioButton.UseVisualStyleBackColor = true;
            // 
            // jtc3ClientRadioButton
            // 
            this.jtc3ClientRadioButton.AutoSize = true;
            this.jtc3ClientRadioButton.Checked = true;
            this.jtc3ClientRadioButton.Location = new System.Drawing.Point(8, 24);
            this.jtc3ClientRadioButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.jtc3ClientRadioButton.Name = "jtc3ClientRadioButton";
            this.jtc3ClientRadioButton.Size = new System.Drawing.Size(72, 24);
            this.jtc3ClientRadioButton.TabIndex = 41;
            this.jtc3ClientRadioButton.TabStop = true;
            this.jtc3ClientRadioButton.Text = "Client";
            this.jtc3ClientRadioButton.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(197, 71);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(69, 20);
            this.label9.TabIndex = 45;
            this.label9.Text = "Address";
            // 
            // jtc3IPAddressTextBox
            // 
            this.jtc3IPAddressTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.jtc3IPAddressTextBox.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.jtc3IPAddressTextBox.IsCheckIP = null;
            this.jtc3IPAddressTextBox.Location = new System.Drawing.Point(8, 39);
            this.jtc3IPAddressTextBox.Margin = new System.Windows.Forms.Padding(5, 10, 5, 10);
            this.jtc3IPAddressTextBox.Name = "jtc3IPAddressTextBox";
            this.jtc3IPAddressTextBox.SelectScreenNodeKey = null;
            this.jtc3IPAddressTextBox.Size = new System.Drawing.Size(170, 26);
            this.jtc3IPAddressTextBox.TabIndex = 39;
            // 
            // jtc3PortNumericUpDown
            // 
            this.jtc3PortNumericUpDown.Location = new System.Drawing.Point(6, 91);
            this.jtc3PortNumericUpDown.Margin = new System.Windows.Forms.Padding(3, 7, 3, 7);
            this.jtc3PortNumericUpDown.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.jtc3PortNumericUpDown.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.jtc3PortNumericUpDown.Name = "jtc3PortNumericUpDown";
            this.jtc3PortNumericUpDown.Size = new System.Drawing.Size(172, 27);
            this.jtc3PortNumericUpDown.TabIndex = 44;
            this.jtc3PortNumericUpDown.Value = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 71);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(40, 20);
            this.label10.TabIndex = 43;
            this.label10.Text = "Port";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 22);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(86, 20);
            this.label11.TabIndex = 38;
            this.label11.Text = "IP Address";
            // 
            // jtc3RadioButton
            // 
            this.jtc3RadioButton.AutoSize = true;
            this.jtc3RadioButton.Location = new System.Drawing.Point(420, 135);
            this.jtc3RadioButton.Name = "jtc3RadioButton";
            this.jtc3RadioButton.Size = new System.Drawing.Size(70, 24);
            this.jtc3RadioButton.TabIndex = 37;
            this.jtc3RadioButton.TabStop = true;
            this.jtc3RadioButton.Text = "JTC-3";
            this.jtc3RadioButton.UseVisualStyleBackColor = true;
            this.jtc3RadioButton.CheckedChanged += new System.EventHandler(this.OnProtocolChange);
            // 
            // bxUartGroupBox
            // 
            this.bxUartGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bxUartGroupBox.Controls.Add(this.bxUartPorterRateComboBox);
            this.bxUartGroupBox.Controls.Add(this.label14);
            this.bxUartGroupBox.Location = new System.Drawing.Point(410, 12);
            this.bxUartGroupBox.Name = "bxUartGroupBox";
            this.bxUartGroupBox.Size = new System.Drawing.Size(397, 123);
            this.bxUartGroupBox.TabIndex = 34;
            this.bxUartGroupBox.TabStop = false;
            // 
            // bxUartPorterRateComboBox
            // 
            this.bxUartPorterRateComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.bxUartPorterRateComboBox.FormattingEnabled = true;
            this.bxUartPorterRateComboBox.Items.AddRange(new object[] {
            "4800",
            "9600",
            "19200",
            "38400",
            "57600",
            "115200",
            "230400"});
            this.bxUartPorterRateComboBox.Location = new System.Drawing.Point(10, 45);
            this.bxUartPorterRateComboBox.Name = "bxUartPorterRateComboBox";
            this.bxUartPorterRateComboBox.Size = new System.Drawing.Size(168, 28);
            this.bxUartPorterRateComboBox.TabIndex = 36;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(6, 27);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(92, 20);
            this.label14.TabIndex = 35;
            this.label14.Text = "Porter Rate";
            // 
            // bxUartRadioButton
            // 
            this.bxUartRadioButton.AutoSize = true;
            this.bxUartRadioButton.Location = new System.Drawing.Point(420, 2);
            this.bxUartRadioButton.Name = "bxUartRadioButton";
            this.bxUartRadioButton.Size = new System.Drawing.Size(84, 24);
            this.bxUartRadioButton.TabIndex = 33;
            this.bxUartRadioButton.TabStop = true;
            this.bxUartRadioButton.Text = "BX-uart";
            this.bxUartRadioButton.UseVisualStyleBackColor = true;
            this.bxUartRadioButton.CheckedChanged += new System.EventHandler(this.OnProtocolChange);
            // 
            // JtcForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(819, 497);
            this.Controls.Add(this.jtc2RadioButton);
            this.Controls.Add(this.jtc1RadioButton);
            this.Controls.Add(this.jtc3RadioButton);
            this.Controls.Add(this.jtcNRadioButton);
            this.Controls.Add(this.bxUartRadioButton);
            this.Controls.Add(this.bxUartGroupBox);
            this.Controls.Add(this.jtc3GroupBox);
            this.Controls.Add(this.jtc2GroupBox);
            this.Controls.Add(this.jtc1GroupBox);
            this.Controls.Add(this.JTCNGroupBox);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.closeBtn);
            this.Controls.Add(this.settingBtn);
            this.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "JtcForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Extending the protocol";
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.jtc1ModeGroupBox.ResumeLayout(false);
            this.jtc1ModeGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.jtc1PortNumericUpDown)).EndInit();
            this.modeGroupBox.ResumeLayout(false);
            this.modeGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.netPortTxt)).EndInit();
            this.JTCNGroupBox.ResumeLayout(false);
            this.JTCNGroupBox.PerformLayout();
            this.jtc1GroupBox.ResumeLayout(false);
            this.jtc1GroupBox.PerformLayout();
            this.jtc2GroupBox.ResumeLayout(false);
            this.jtc2GroupBox.PerformLayout();
            this.jtc2ModeGroupBox.ResumeLayout(false);
            this.jtc2ModeGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.jtc2PortNumericUpDown)).EndInit();
            this.jtc3GroupBox.ResumeLayout(false);
            this.jtc3GroupBox.PerformLayout();
            this.jtc3ModeGroupBox.ResumeLayout(false);
            this.jtc3ModeGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.jtc3PortNumericUpDown)).EndInit();
            this.bxUartGroupBox.ResumeLayout(false);
            this.bxUartGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Button closeBtn;
        private System.Windows.Forms.Button settingBtn;
        private System.Windows.Forms.Label label1;
        private LedshowYQ.UtilsView.IPAddressTextBox staticIPAddressTextBox;
        private System.Windows.Forms.NumericUpDown netPortTxt;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.GroupBox modeGroupBox;
        private System.Windows.Forms.RadioButton jtcNServerRadioButton;
        private System.Windows.Forms.RadioButton jtcNClientRadioButton;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.GroupBox jtc1ModeGroupBox;
        private System.Windows.Forms.RadioButton jtc1ServerRadioButton;
        private System.Windows.Forms.RadioButton jtc1ClientRadioButton;
        private System.Windows.Forms.NumericUpDown jtc1PortNumericUpDown;
        private System.Windows.Forms.Label label2;
        private LedshowYQ.UtilsView.IPAddressTextBox jtc1IPAddressTextBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox jtc1AddrTextBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox jtcNAddrTextBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox JTCNGroupBox;
        private System.Windows.Forms.RadioButton jtcNRadioButton;
        private System.Windows.Forms.GroupBox jtc1GroupBox;
        private System.Windows.Forms.RadioButton jtc1RadioButton;
        private System.Windows.Forms.GroupBox jtc2GroupBox;
        private System.Windows.Forms.RadioButton jtc2RadioButton;
        private System.Windows.Forms.TextBox jtc2AddrTextBox;
        private System.Windows.Forms.GroupBox jtc2ModeGroupBox;
        private System.Windows.Forms.RadioButton jtc2ServerRadioButton;
        private System.Windows.Forms.RadioButton jtc2ClientRadioButton;
        private System.Windows.Forms.Label label6;
        private LedshowYQ.UtilsView.IPAddressTextBox jtc2IPAddressTextBox;
        private System.Windows.Forms.NumericUpDown jtc2PortNumericUpDown;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.GroupBox jtc3GroupBox;
        private System.Windows.Forms.RadioButton jtc3RadioButton;
        private System.Windows.Forms.TextBox jtc3AddrTextBox;
        private System.Windows.Forms.GroupBox jtc3ModeGroupBox;
        private System.Windows.Forms.RadioButton jtc3ServerRadioButton;
        private System.Windows.Forms.RadioButton jtc3ClientRadioButton;
        private System.Windows.Forms.Label label9;
        private LedshowYQ.UtilsView.IPAddressTextBox jtc3IPAddressTextBox;
        private System.Windows.Forms.NumericUpDown jtc3PortNumericUpDown;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.GroupBox bxUartGroupBox;
        private System.Windows.Forms.RadioButton bxUartRadioButton;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox bxUartPorterRateComboBox;
        private GNU.Gettext.WinForms.ObjectPropertiesStore store = new GNU.Gettext.WinForms.ObjectPropertiesStore();
    }
}
