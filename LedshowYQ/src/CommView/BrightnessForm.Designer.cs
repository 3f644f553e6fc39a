using GNU.Gettext.WinForms;
using System;
using System.Drawing;
using System.Windows.Forms;
using XPTable.Models;


namespace LedshowYQ.CommView
{
    public partial class BrightnessForm : Form
    {
        #region Windows 窗体设计器生成的代码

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

        #region 设计器生成的代码
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint1 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(600D, 600D);
            this.tabControl_Brightness = new System.Windows.Forms.TabControl();
            this.tabPageTimming = new System.Windows.Forms.TabPage();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.track_Time4 = new System.Windows.Forms.TrackBar();
            this.track_Time3 = new System.Windows.Forms.TrackBar();
            this.track_Time2 = new System.Windows.Forms.TrackBar();
            this.cbb_TimeMinute4 = new System.Windows.Forms.ComboBox();
            this.cbb_TimeHour4 = new System.Windows.Forms.ComboBox();
            this.cbb_TimeMinute3 = new System.Windows.Forms.ComboBox();
            this.cbb_TimeHour3 = new System.Windows.Forms.ComboBox();
            this.cbb_TimeMinute2 = new System.Windows.Forms.ComboBox();
            this.cbb_TimeHour2 = new System.Windows.Forms.ComboBox();
            this.cbb_TimeMinute1 = new System.Windows.Forms.ComboBox();
            this.cbb_TimeHour1 = new System.Windows.Forms.ComboBox();
            this.chk_Time4 = new System.Windows.Forms.CheckBox();
            this.chk_Time3 = new System.Windows.Forms.CheckBox();
            this.chk_Time2 = new System.Windows.Forms.CheckBox();
            this.chk_Time1 = new System.Windows.Forms.CheckBox();
            this.track_Time1 = new System.Windows.Forms.TrackBar();
            this.numUpDown_time_4 = new System.Windows.Forms.NumericUpDown();
            this.numUpDown_time_3 = new System.Windows.Forms.NumericUpDown();
            this.numUpDown_time_2 = new System.Windows.Forms.NumericUpDown();
            this.numUpDown_time_1 = new System.Windows.Forms.NumericUpDown();
            this.tabPageManual = new System.Windows.Forms.TabPage();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.trackBar_Manual = new System.Windows.Forms.TrackBar();
            this.numUpDown_Manual_time_1 = new System.Windows.Forms.NumericUpDown();
            this.tabPageAuto = new System.Windows.Forms.TabPage();
            this.vmfCheckBox = new System.Windows.Forms.CheckBox();
            this.chart_Auto = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.num_AutoBright16 = new System.Windows.Forms.NumericUpDown();
            this.label17 = new System.Windows.Forms.Label();
            this.num_AutoBright15 = new System.Windows.Forms.NumericUpDown();
            this.label18 = new System.Windows.Forms.Label();
            this.num_AutoBright14 = new System.Windows.Forms.NumericUpDown();
            this.label19 = new System.Windows.Forms.Label();
            this.num_AutoBright13 = new System.Windows.Forms.NumericUpDown();
            this.label20 = new System.Windows.Forms.Label();
            this.num_AutoBright12 = new System.Windows.Forms.NumericUpDown();
            this.label21 = new System.Windows.Forms.Label();
            this.num_AutoBright11 = new System.Windows.Forms.NumericUpDown();
            this.label22 = new System.Windows.Forms.Label();
            this.num_AutoBright10 = new System.Windows.Forms.NumericUpDown();
            this.label23 = new System.Windows.Forms.Label();
            this.num_AutoBright9 = new System.Windows.Forms.NumericUpDown();
            this.label24 = new System.Windows.Forms.Label();
            this.num_AutoBright8 = new System.Windows.Forms.NumericUpDown();
            this.label16 = new System.Windows.Forms.Label();
            this.num_AutoBright7 = new System.Windows.Forms.NumericUpDown();
            this.label15 = new System.Windows.Forms.Label();
            this.num_AutoBright6 = new System.Windows.Forms.NumericUpDown();
            this.label14 = new System.Windows.Forms.Label();
            this.num_AutoBright5 = new System.Windows.Forms.NumericUpDown();
            this.label13 = new System.Windows.Forms.Label();
            this.num_AutoBright4 = new System.Windows.Forms.NumericUpDown();
            this.label12 = new System.Windows.Forms.Label();
            this.num_AutoBright3 = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.num_AutoBright2 = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.num_AutoBright1 = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.radbtn_Auto_Custom = new System.Windows.Forms.RadioButton();
            this.radbtn_Auto_Default = new System.Windows.Forms.RadioButton();
            this.groupBtn = new System.Windows.Forms.Button();
            this.closeBtn = new System.Windows.Forms.Button();
            this.setupBtn = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tabControl_Brightness.SuspendLayout();
            this.tabPageTimming.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.track_Time4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.track_Time3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.track_Time2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.track_Time1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDown_time_4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDown_time_3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDown_time_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDown_time_1)).BeginInit();
            this.tabPageManual.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_Manual)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDown_Manual_time_1)).BeginInit();
            this.tabPageAuto.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart_Auto)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_AutoBright16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_AutoBright15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_AutoBright14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_AutoBright13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_AutoBright12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_AutoBright11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_AutoBright10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_AutoBright9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_AutoBright8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_AutoBright7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_AutoBright6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_AutoBright5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_AutoBright4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_AutoBright3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_AutoBright2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_AutoBright1)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl_Brightness
            // 
            this.tabControl_Brightness.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl_Brightness.Controls.Add(this.tabPageTimming);
            this.tabControl_Brightness.Controls.Add(this.tabPageManual);
            this.tabControl_Brightness.Controls.Add(this.tabPageAuto);
            this.tabControl_Brightness.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tabControl_Brightness.Location = new System.Drawing.Point(2, 0);
            this.tabControl_Brightness.Margin = new System.Windows.Forms.Padding(0);
            this.tabControl_Brightness.Name = "tabControl_Brightness";
            this.tabControl_Brightness.SelectedIndex = 0;
            this.tabControl_Brightness.Size = new System.Drawing.Size(822, 435);
            this.tabControl_Brightness.TabIndex = 2;
            // 
            // tabPageTimming
            // 
            this.tabPageTimming.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageTimming.Controls.Add(this.label6);
            this.tabPageTimming.Controls.Add(this.label5);
            this.tabPageTimming.Controls.Add(this.label4);
            this.tabPageTimming.Controls.Add(this.label3);
            this.tabPageTimming.Controls.Add(this.label2);
            this.tabPageTimming.Controls.Add(this.label1);
            this.tabPageTimming.Controls.Add(this.track_Time4);
            this.tabPageTimming.Controls.Add(this.track_Time3);
            this.tabPageTimming.Controls.Add(this.track_Time2);
            this.tabPageTimming.Controls.Add(this.cbb_TimeMinute4);
            this.tabPageTimming.Controls.Add(this.cbb_TimeHour4);
            this.tabPageTimming.Controls.Add(this.cbb_TimeMinute3);
            this.tabPageTimming.Controls.Add(this.cbb_TimeHour3);
            this.tabPageTimming.Controls.Add(this.cbb_TimeMinute2);
            this.tabPageTimming.Controls.Add(this.cbb_TimeHour2);
            this.tabPageTimming.Controls.Add(this.cbb_TimeMinute1);
            this.tabPageTimming.Controls.Add(this.cbb_TimeHour1);
            this.tabPageTimming.Controls.Add(this.chk_Time4);
            this.tabPageTimming.Controls.Add(this.chk_Time3);
            this.tabPageTimming.Controls.Add(this.chk_Time2);
            this.tabPageTimming.Controls.Add(this.chk_Time1);
            this.tabPageTimming.Controls.Add(this.track_Time1);
            this.tabPageTimming.Controls.Add(this.numUpDown_time_4);
            this.tabPageTimming.Controls.Add(this.numUpDown_time_3);
            this.tabPageTimming.Controls.Add(this.numUpDown_time_2);
            this.tabPageTimming.Controls.Add(this.numUpDown_time_1);
            this.tabPageTimming.Location = new System.Drawing.Point(4, 29);
            this.tabPageTimming.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageTimming.Name = "tabPageTimming";
            this.tabPageTimming.Size = new System.Drawing.Size(814, 402);
            this.tabPageTimming.TabIndex = 0;
            this.tabPageTimming.Text = "Timing brightness";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label6.Location = new System.Drawing.Point(603, 71);
            this.label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(83, 20);
            this.label6.TabIndex = 114;
            this.label6.Text = "Light(255)";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.Location = new System.Drawing.Point(357, 71);
            this.label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(61, 20);
            this.label5.TabIndex = 114;
            this.label5.Text = "Dark(1)";
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.Location = new System.Drawing.Point(204, 301);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(15, 25);
            this.label4.TabIndex = 109;
            this.label4.Text = "：";
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(204, 187);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(15, 25);
            this.label3.TabIndex = 108;
            this.label3.Text = "：";
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(204, 241);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(15, 25);
            this.label2.TabIndex = 107;
            this.label2.Text = "：";
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(204, 124);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(15, 25);
            this.label1.TabIndex = 106;
            this.label1.Text = "：";
            // 
            // track_Time4
            // 
            this.track_Time4.AllowDrop = true;
            this.track_Time4.AutoSize = false;
            this.track_Time4.LargeChange = 1;
            this.track_Time4.Location = new System.Drawing.Point(361, 293);
            this.track_Time4.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.track_Time4.Maximum = 255;
            this.track_Time4.Minimum = 1;
            this.track_Time4.Name = "track_Time4";
            this.track_Time4.Size = new System.Drawing.Size(326, 39);
            this.track_Time4.TabIndex = 104;
            this.track_Time4.TickStyle = System.Windows.Forms.TickStyle.None;
            this.track_Time4.Value = 1;
            this.track_Time4.Scroll += new System.EventHandler(this.trackBar_time_4_Scroll);
            // 
            // track_Time3
            // 
            this.track_Time3.AllowDrop = true;
            this.track_Time3.AutoSize = false;
            this.track_Time3.LargeChange = 1;
            this.track_Time3.Location = new System.Drawing.Point(361, 235);
            this.track_Time3.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.track_Time3.Maximum = 255;
            this.track_Time3.Minimum = 1;
            this.track_Time3.Name = "track_Time3";
            this.track_Time3.Size = new System.Drawing.Size(326, 39);
            this.track_Time3.TabIndex = 103;
            this.track_Time3.TickStyle = System.Windows.Forms.TickStyle.None;
            this.track_Time3.Value = 1;
            this.track_Time3.Scroll += new System.EventHandler(this.trackBar_time_3_Scroll);
            // 
            // track_Time2
            // 
            this.track_Time2.AllowDrop = true;
            this.track_Time2.AutoSize = false;
            this.track_Time2.LargeChange = 1;
            this.track_Time2.Location = new System.Drawing.Point(361, 176);
            this.track_Time2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.track_Time2.Maximum = 255;
            this.track_Time2.Minimum = 1;
            this.track_Time2.Name = "track_Time2";
            this.track_Time2.Size = new System.Drawing.Size(326, 39);
            this.track_Time2.TabIndex = 102;
            this.track_Time2.TickStyle = System.Windows.Forms.TickStyle.None;
            this.track_Time2.Value = 1;
            this.track_Time2.Scroll += new System.EventHandler(this.trackBar_time_2_Scroll);
            // 
            // cbb_TimeMinute4
            // 
            this.cbb_TimeMinute4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbb_TimeMinute4.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbb_TimeMinute4.FormattingEnabled = true;
            this.cbb_TimeMinute4.Items.AddRange(new object[] {
            "00",
            "30"});
            this.cbb_TimeMinute4.Location = new System.Drawing.Point(241, 293);
            this.cbb_TimeMinute4.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbb_TimeMinute4.Name = "cbb_TimeMinute4";
            this.cbb_TimeMinute4.Size = new System.Drawing.Size(97, 28);
            this.cbb_TimeMinute4.TabIndex = 101;
            // 
            // cbb_TimeHour4
            // 
            this.cbb_TimeHour4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbb_TimeHour4.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbb_TimeHour4.FormattingEnabled = true;
            this.cbb_TimeHour4.Items.AddRange(new object[] {
            "00",
            "01",
            "02",
            "03",
            "04",
            "05",
            "06",
            "07",
            "08",
            "09",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15",
            "16",
            "17",
            "18",
            "19",
            "20",
            "21",
            "22",
            "23"});
            this.cbb_TimeHour4.Location = new System.Drawing.Point(92, 293);
            this.cbb_TimeHour4.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbb_TimeHour4.Name = "cbb_TimeHour4";
            this.cbb_TimeHour4.Size = new System.Drawing.Size(88, 28);
            this.cbb_TimeHour4.TabIndex = 100;
            this.cbb_TimeHour4.DropDownClosed += new System.EventHandler(this.combox_time_4_hour_DropDownClosed);
            // 
            // cbb_TimeMinute3
            // 
            this.cbb_TimeMinute3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbb_TimeMinute3.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbb_TimeMinute3.FormattingEnabled = true;
            this.cbb_TimeMinute3.Items.AddRange(new object[] {
            "00",
            "30"});
            this.cbb_TimeMinute3.Location = new System.Drawing.Point(241, 235);
            this.cbb_TimeMinute3.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbb_TimeMinute3.Name = "cbb_TimeMinute3";
            this.cbb_TimeMinute3.Size = new System.Drawing.Size(97, 28);
            this.cbb_TimeMinute3.TabIndex = 99;
            // 
            // cbb_TimeHour3
            // 
            this.cbb_TimeHour3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbb_TimeHour3.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbb_TimeHour3.FormattingEnabled = true;
            this.cbb_TimeHour3.Items.AddRange(new object[] {
            "00",
            "01",
            "02",
            "03",
            "04",
            "05",
            "06",
            "07",
            "08",
            "09",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15",
            "16",
            "17",
            "18",
            "19",
            "20",
            "21",
            "22",
            "23"});
            this.cbb_TimeHour3.Location = new System.Drawing.Point(92, 235);
            this.cbb_TimeHour3.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbb_TimeHour3.Name = "cbb_TimeHour3";
            this.cbb_TimeHour3.Size = new System.Drawing.Size(88, 28);
            this.cbb_TimeHour3.TabIndex = 98;
            this.cbb_TimeHour3.DropDownClosed += new System.EventHandler(this.combox_time_3_hour_DropDownClosed);
            // 
            // cbb_TimeMinute2
            // 
            this.cbb_TimeMinute2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbb_TimeMinute2.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbb_TimeMinute2.FormattingEnabled = true;
            this.cbb_TimeMinute2.Items.AddRange(new object[] {
            "00",
            "30"});
            this.cbb_TimeMinute2.Location = new System.Drawing.Point(241, 176);
            this.cbb_TimeMinute2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbb_TimeMinute2.Name = "cbb_TimeMinute2";
            this.cbb_TimeMinute2.Size = new System.Drawing.Size(97, 28);
            this.cbb_TimeMinute2.TabIndex = 97;
            // 
            // cbb_TimeHour2
            // 
            this.cbb_TimeHour2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbb_TimeHour2.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbb_TimeHour2.FormattingEnabled = true;
            this.cbb_TimeHour2.Items.AddRange(new object[] {
            "00",
            "01",
            "02",
            "03",
            "04",
            "05",
            "06",
            "07",
            "08",
            "09",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15",
            "16",
            "17",
            "18",
            "19",
            "20",
            "21",
            "22",
            "23"});
            this.cbb_TimeHour2.Location = new System.Drawing.Point(92, 176);
            this.cbb_TimeHour2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbb_TimeHour2.Name = "cbb_TimeHour2";
            this.cbb_TimeHour2.Size = new System.Drawing.Size(88, 28);
            this.cbb_TimeHour2.TabIndex = 96;
            this.cbb_TimeHour2.DropDownClosed += new System.EventHandler(this.combox_time_2_hour_DropDownClosed);
            // 
            // cbb_TimeMinute1
            // 
            this.cbb_TimeMinute1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbb_TimeMinute1.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbb_TimeMinute1.FormattingEnabled = true;
            this.cbb_TimeMinute1.Items.AddRange(new object[] {
            "00",
            "30"});
            this.cbb_TimeMinute1.Location = new System.Drawing.Point(241, 117);
            this.cbb_TimeMinute1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbb_TimeMinute1.Name = "cbb_TimeMinute1";
            this.cbb_TimeMinute1.Size = new System.Drawing.Size(97, 28);
            this.cbb_TimeMinute1.TabIndex = 95;
            // 
            // cbb_TimeHour1
            // 
            this.cbb_TimeHour1.AllowDrop = true;
            this.cbb_TimeHour1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbb_TimeHour1.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbb_TimeHour1.FormattingEnabled = true;
            this.cbb_TimeHour1.Items.AddRange(new object[] {
            "00",
            "01",
            "02",
            "03",
            "04",
            "05",
            "06",
            "07",
            "08",
            "09",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15",
            "16",
            "17",
            "18",
            "19",
            "20",
            "21",
            "22",
            "23"});
            this.cbb_TimeHour1.Location = new System.Drawing.Point(92, 117);
            this.cbb_TimeHour1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbb_TimeHour1.Name = "cbb_TimeHour1";
            this.cbb_TimeHour1.Size = new System.Drawing.Size(88, 28);
            this.cbb_TimeHour1.TabIndex = 94;
            this.cbb_TimeHour1.DropDownClosed += new System.EventHandler(this.combox_time_1_hour_DropDownClosed);
            // 
            // chk_Time4
            // 
            this.chk_Time4.AutoSize = true;
            this.chk_Time4.Checked = true;
            this.chk_Time4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_Time4.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.chk_Time4.Location = new System.Drawing.Point(50, 300);
            this.chk_Time4.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chk_Time4.Name = "chk_Time4";
            this.chk_Time4.Size = new System.Drawing.Size(18, 17);
            this.chk_Time4.TabIndex = 93;
            this.chk_Time4.UseVisualStyleBackColor = true;
            this.chk_Time4.CheckedChanged += new System.EventHandler(this.chkBox_time_4_CheckedChanged);
            // 
            // chk_Time3
            // 
            this.chk_Time3.AutoSize = true;
            this.chk_Time3.Checked = true;
            this.chk_Time3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_Time3.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.chk_Time3.Location = new System.Drawing.Point(50, 243);
            this.chk_Time3.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chk_Time3.Name = "chk_Time3";
            this.chk_Time3.Size = new System.Drawing.Size(18, 17);
            this.chk_Time3.TabIndex = 92;
            this.chk_Time3.UseVisualStyleBackColor = true;
            this.chk_Time3.CheckedChanged += new System.EventHandler(this.chkBox_time_3_CheckedChanged);
            // 
            // chk_Time2
            // 
            this.chk_Time2.AutoSize = true;
            this.chk_Time2.Checked = true;
            this.chk_Time2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_Time2.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.chk_Time2.Location = new System.Drawing.Point(50, 188);
            this.chk_Time2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chk_Time2.Name = "chk_Time2";
            this.chk_Time2.Size = new System.Drawing.Size(18, 17);
            this.chk_Time2.TabIndex = 91;
            this.chk_Time2.UseVisualStyleBackColor = true;
            this.chk_Time2.CheckedChanged += new System.EventHandler(this.chkBox_time_2_CheckedChanged);
            // 
            // chk_Time1
            // 
            this.chk_Time1.AutoSize = true;
            this.chk_Time1.Checked = true;
            this.chk_Time1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_Time1.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.chk_Time1.Location = new System.Drawing.Point(50, 125);
            this.chk_Time1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chk_Time1.Name = "chk_Time1";
            this.chk_Time1.Size = new System.Drawing.Size(18, 17);
            this.chk_Time1.TabIndex = 90;
            this.chk_Time1.UseVisualStyleBackColor = true;
            this.chk_Time1.CheckedChanged += new System.EventHandler(this.chkBox_time_1_CheckedChanged);
            // 
            // track_Time1
            // 
            this.track_Time1.AllowDrop = true;
            this.track_Time1.AutoSize = false;
            this.track_Time1.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.track_Time1.LargeChange = 1;
            this.track_Time1.Location = new System.Drawing.Point(361, 117);
            this.track_Time1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.track_Time1.Maximum = 255;
            this.track_Time1.MaximumSize = new System.Drawing.Size(450, 333);
            this.track_Time1.Minimum = 1;
            this.track_Time1.Name = "track_Time1";
            this.track_Time1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.track_Time1.Size = new System.Drawing.Size(326, 39);
            this.track_Time1.TabIndex = 89;
            this.track_Time1.TickStyle = System.Windows.Forms.TickStyle.None;
            this.track_Time1.Value = 1;
            this.track_Time1.Scroll += new System.EventHandler(this.trackBar_time_1_Scroll);
            // 
            // numUpDown_time_4
            // 
            this.numUpDown_time_4.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.numUpDown_time_4.Location = new System.Drawing.Point(710, 295);
            this.numUpDown_time_4.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.numUpDown_time_4.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numUpDown_time_4.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numUpDown_time_4.Name = "numUpDown_time_4";
            this.numUpDown_time_4.Size = new System.Drawing.Size(60, 27);
            this.numUpDown_time_4.TabIndex = 88;
            this.numUpDown_time_4.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numUpDown_time_4.ValueChanged += new System.EventHandler(this.numUpDown_time_4_ValueChanged);
            // 
            // numUpDown_time_3
            // 
            this.numUpDown_time_3.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.numUpDown_time_3.Location = new System.Drawing.Point(710, 236);
            this.numUpDown_time_3.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.numUpDown_time_3.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numUpDown_time_3.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numUpDown_time_3.Name = "numUpDown_time_3";
            this.numUpDown_time_3.Size = new System.Drawing.Size(60, 27);
            this.numUpDown_time_3.TabIndex = 87;
            this.numUpDown_time_3.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numUpDown_time_3.ValueChanged += new System.EventHandler(this.numUpDown_time_3_ValueChanged);
            // 
            // numUpDown_time_2
            // 
            this.numUpDown_time_2.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.numUpDown_time_2.Location = new System.Drawing.Point(710, 177);
            this.numUpDown_time_2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.numUpDown_time_2.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numUpDown_time_2.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numUpDown_time_2.Name = "numUpDown_time_2";
            this.numUpDown_time_2.Size = new System.Drawing.Size(60, 27);
            this.numUpDown_time_2.TabIndex = 86;
            this.numUpDown_time_2.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numUpDown_time_2.ValueChanged += new System.EventHandler(this.numUpDown_time_2_ValueChanged);
            // 
            // numUpDown_time_1
            // 
            this.numUpDown_time_1.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.numUpDown_time_1.Location = new System.Drawing.Point(710, 119);
            this.numUpDown_time_1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.numUpDown_time_1.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numUpDown_time_1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numUpDown_time_1.Name = "numUpDown_time_1";
            this.numUpDown_time_1.Size = new System.Drawing.Size(60, 27);
            this.numUpDown_time_1.TabIndex = 85;
            this.numUpDown_time_1.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numUpDown_time_1.ValueChanged += new System.EventHandler(this.numUpDown_time_1_ValueChanged);
            // 
            // tabPageManual
            // 
            this.tabPageManual.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageManual.Controls.Add(this.label7);
            this.tabPageManual.Controls.Add(this.label8);
            this.tabPageManual.Controls.Add(this.trackBar_Manual);
            this.tabPageManual.Controls.Add(this.numUpDown_Manual_time_1);
            this.tabPageManual.Location = new System.Drawing.Point(4, 29);
            this.tabPageManual.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageManual.Name = "tabPageManual";
            this.tabPageManual.Size = new System.Drawing.Size(814, 402);
            this.tabPageManual.TabIndex = 1;
            this.tabPageManual.Text = "Manual brightness";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label7.Location = new System.Drawing.Point(546, 135);
            this.label7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(83, 20);
            this.label7.TabIndex = 116;
            this.label7.Text = "Light(255)";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label8.Location = new System.Drawing.Point(80, 135);
            this.label8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(61, 20);
            this.label8.TabIndex = 117;
            this.label8.Text = "Dark(1)";
            // 
            // trackBar_Manual
            // 
            this.trackBar_Manual.AllowDrop = true;
            this.trackBar_Manual.AutoSize = false;
            this.trackBar_Manual.LargeChange = 1;
            this.trackBar_Manual.Location = new System.Drawing.Point(69, 169);
            this.trackBar_Manual.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.trackBar_Manual.Maximum = 255;
            this.trackBar_Manual.Minimum = 1;
            this.trackBar_Manual.Name = "trackBar_Manual";
            this.trackBar_Manual.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.trackBar_Manual.Size = new System.Drawing.Size(567, 39);
            this.trackBar_Manual.TabIndex = 89;
            this.trackBar_Manual.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBar_Manual.Value = 1;
            this.trackBar_Manual.Scroll += new System.EventHandler(this.trackBar_Manual_time_1_Scroll);
            // 
            // numUpDown_Manual_time_1
            // 
            this.numUpDown_Manual_time_1.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.numUpDown_Manual_time_1.Location = new System.Drawing.Point(668, 167);
            this.numUpDown_Manual_time_1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.numUpDown_Manual_time_1.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numUpDown_Manual_time_1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numUpDown_Manual_time_1.Name = "numUpDown_Manual_time_1";
            this.numUpDown_Manual_time_1.Size = new System.Drawing.Size(60, 27);
            this.numUpDown_Manual_time_1.TabIndex = 88;
            this.numUpDown_Manual_time_1.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numUpDown_Manual_time_1.ValueChanged += new System.EventHandler(this.numUpDown_Manual_time_1_ValueChanged);
            // 
            // tabPageAuto
            // 
            this.tabPageAuto.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageAuto.Controls.Add(this.vmfCheckBox);
            this.tabPageAuto.Controls.Add(this.chart_Auto);
            this.tabPageAuto.Controls.Add(this.num_AutoBright16);
            this.tabPageAuto.Controls.Add(this.label17);
            this.tabPageAuto.Controls.Add(this.num_AutoBright15);
            this.tabPageAuto.Controls.Add(this.label18);
            this.tabPageAuto.Controls.Add(this.num_AutoBright14);
            this.tabPageAuto.Controls.Add(this.label19);
            this.tabPageAuto.Controls.Add(this.num_AutoBright13);
            this.tabPageAuto.Controls.Add(this.label20);
            this.tabPageAuto.Controls.Add(this.num_AutoBright12);
            this.tabPageAuto.Controls.Add(this.label21);
            this.tabPageAuto.Controls.Add(this.num_AutoBright11);
            this.tabPageAuto.Controls.Add(this.label22);
            this.tabPageAuto.Controls.Add(this.num_AutoBright10);
            this.tabPageAuto.Controls.Add(this.label23);
            this.tabPageAuto.Controls.Add(this.num_AutoBright9);
            this.tabPageAuto.Controls.Add(this.label24);
            this.tabPageAuto.Controls.Add(this.num_AutoBright8);
            this.tabPageAuto.Controls.Add(this.label16);
            this.tabPageAuto.Controls.Add(this.num_AutoBright7);
            this.tabPageAuto.Controls.Add(this.label15);
            this.tabPageAuto.Controls.Add(this.num_AutoBright6);
            this.tabPageAuto.Controls.Add(this.label14);
            this.tabPageAuto.Controls.Add(this.num_AutoBright5);
            this.tabPageAuto.Controls.Add(this.label13);
            this.tabPageAuto.Controls.Add(this.num_AutoBright4);
            this.tabPageAuto.Controls.Add(this.label12);
            this.tabPageAuto.Controls.Add(this.num_AutoBright3);
            this.tabPageAuto.Controls.Add(this.label11);
            this.tabPageAuto.Controls.Add(this.num_AutoBright2);
            this.tabPageAuto.Controls.Add(this.label10);
            this.tabPageAuto.Controls.Add(this.num_AutoBright1);
            this.tabPageAuto.Controls.Add(this.label9);
            this.tabPageAuto.Controls.Add(this.radbtn_Auto_Custom);
            this.tabPageAuto.Controls.Add(this.radbtn_Auto_Default);
            this.tabPageAuto.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tabPageAuto.Location = new System.Drawing.Point(4, 29);
            this.tabPageAuto.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tabPageAuto.Name = "tabPageAuto";
            this.tabPageAuto.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tabPageAuto.Size = new System.Drawing.Size(814, 402);
            this.tabPageAuto.TabIndex = 2;
            this.tabPageAuto.Text = "Automatic brightness";
            // 
            // vmfCheckBox
            // 
            this.vmfCheckBox.AutoSize = true;
            this.vmfCheckBox.Location = new System.Drawing.Point(156, 29);
            this.vmfCheckBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.vmfCheckBox.Name = "vmfCheckBox";
            this.vmfCheckBox.Size = new System.Drawing.Size(89, 24);
            this.vmfCheckBox.TabIndex = 70;
            this.vmfCheckBox.Text = "NBLK-VMF";
            this.toolTip1.SetToolTip(this.vmfCheckBox, "NBLK-VMF");
            this.vmfCheckBox.UseVisualStyleBackColor = true;
            // 
            // chart_Auto
            // 
            this.chart_Auto.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.chart_Auto.AntiAliasing = System.Windows.Forms.DataVisualization.Charting.AntiAliasingStyles.None;
            this.chart_Auto.BackColor = System.Drawing.SystemColors.Control;
            this.chart_Auto.BorderlineColor = System.Drawing.Color.Empty;
            this.chart_Auto.IsSoftShadows = false;
            this.chart_Auto.Location = new System.Drawing.Point(270, 11);
            this.chart_Auto.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chart_Auto.Name = "chart_Auto";
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Spline;
            series1.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            series1.LabelBackColor = System.Drawing.Color.Transparent;
            series1.MarkerSize = 6;
            series1.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Circle;
            series1.Name = "Auto_Bright";
            dataPoint1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            series1.Points.Add(dataPoint1);
            this.chart_Auto.Series.Add(series1);
            this.chart_Auto.Size = new System.Drawing.Size(534, 389);
            this.chart_Auto.TabIndex = 69;
            this.chart_Auto.Text = "chart1";
            this.chart_Auto.TextAntiAliasingQuality = System.Windows.Forms.DataVisualization.Charting.TextAntiAliasingQuality.SystemDefault;
            // 
            // num_AutoBright16
            // 
            this.num_AutoBright16.Enabled = false;
            this.num_AutoBright16.Location = new System.Drawing.Point(177, 341);
            this.num_AutoBright16.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.num_AutoBright16.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.num_AutoBright16.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.num_AutoBright16.Name = "num_AutoBright16";
            this.num_AutoBright16.Size = new System.Drawing.Size(84, 27);
            this.num_AutoBright16.TabIndex = 68;
            this.num_AutoBright16.Value = new decimal(new int[] {
            40000,
            0,
            0,
            0});
            this.num_AutoBright16.ValueChanged += new System.EventHandler(this.num_AutoBright1_ValueChanged);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(145, 345);
            this.label17.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(27, 20);
            this.label17.TabIndex = 67;
            this.label17.Text = "16";
            // 
            // num_AutoBright15
            // 
            this.num_AutoBright15.Enabled = false;
            this.num_AutoBright15.Location = new System.Drawing.Point(177, 304);
            this.num_AutoBright15.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.num_AutoBright15.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.num_AutoBright15.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.num_AutoBright15.Name = "num_AutoBright15";
            this.num_AutoBright15.Size = new System.Drawing.Size(84, 27);
            this.num_AutoBright15.TabIndex = 66;
            this.num_AutoBright15.Value = new decimal(new int[] {
            21495,
            0,
            0,
            0});
            this.num_AutoBright15.ValueChanged += new System.EventHandler(this.num_AutoBright1_ValueChanged);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(145, 308);
            this.label18.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(27, 20);
            this.label18.TabIndex = 65;
            this.label18.Text = "15";
            // 
            // num_AutoBright14
            // 
            this.num_AutoBright14.Enabled = false;
            this.num_AutoBright14.Location = new System.Drawing.Point(177, 267);
            this.num_AutoBright14.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.num_AutoBright14.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.num_AutoBright14.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.num_AutoBright14.Name = "num_AutoBright14";
            this.num_AutoBright14.Size = new System.Drawing.Size(84, 27);
            this.num_AutoBright14.TabIndex = 64;
            this.num_AutoBright14.Value = new decimal(new int[] {
            11551,
            0,
            0,
            0});
            this.num_AutoBright14.ValueChanged += new System.EventHandler(this.num_AutoBright1_ValueChanged);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(145, 271);
            this.label19.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(27, 20);
            this.label19.TabIndex = 63;
            this.label19.Text = "14";
            // 
            // num_AutoBright13
            // 
            this.num_AutoBright13.Enabled = false;
            this.num_AutoBright13.Location = new System.Drawing.Point(177, 230);
            this.num_AutoBright13.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.num_AutoBright13.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.num_AutoBright13.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.num_AutoBright13.Name = "num_AutoBright13";
            this.num_AutoBright13.Size = new System.Drawing.Size(84, 27);
            this.num_AutoBright13.TabIndex = 62;
            this.num_AutoBright13.Value = new decimal(new int[] {
            6207,
            0,
            0,
            0});
            this.num_AutoBright13.ValueChanged += new System.EventHandler(this.num_AutoBright1_ValueChanged);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(145, 234);
            this.label20.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(27, 20);
            this.label20.TabIndex = 61;
            this.label20.Text = "13";
            // 
            // num_AutoBright12
            // 
            this.num_AutoBright12.Enabled = false;
            this.num_AutoBright12.Location = new System.Drawing.Point(177, 193);
            this.num_AutoBright12.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.num_AutoBright12.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.num_AutoBright12.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.num_AutoBright12.Name = "num_AutoBright12";
            this.num_AutoBright12.Size = new System.Drawing.Size(84, 27);
            this.num_AutoBright12.TabIndex = 60;
            this.num_AutoBright12.Value = new decimal(new int[] {
            3336,
            0,
            0,
            0});
            this.num_AutoBright12.ValueChanged += new System.EventHandler(this.num_AutoBright1_ValueChanged);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(145, 197);
            this.label21.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(27, 20);
            this.label21.TabIndex = 59;
            this.label21.Text = "12";
            // 
            // num_AutoBright11
            // 
            this.num_AutoBright11.Enabled = false;
            this.num_AutoBright11.Location = new System.Drawing.Point(177, 156);
            this.num_AutoBright11.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.num_AutoBright11.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.num_AutoBright11.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.num_AutoBright11.Name = "num_AutoBright11";
            this.num_AutoBright11.Size = new System.Drawing.Size(84, 27);
            this.num_AutoBright11.TabIndex = 58;
            this.num_AutoBright11.Value = new decimal(new int[] {
            1793,
            0,
            0,
            0});
            this.num_AutoBright11.ValueChanged += new System.EventHandler(this.num_AutoBright1_ValueChanged);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(145, 160);
            this.label22.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(27, 20);
            this.label22.TabIndex = 57;
            this.label22.Text = "11";
            // 
            // num_AutoBright10
            // 
            this.num_AutoBright10.Enabled = false;
            this.num_AutoBright10.Location = new System.Drawing.Point(177, 119);
            this.num_AutoBright10.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.num_AutoBright10.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.num_AutoBright10.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.num_AutoBright10.Name = "num_AutoBright10";
            this.num_AutoBright10.Size = new System.Drawing.Size(84, 27);
            this.num_AutoBright10.TabIndex = 56;
            this.num_AutoBright10.Value = new decimal(new int[] {
            1100,
            0,
            0,
            0});
            this.num_AutoBright10.ValueChanged += new System.EventHandler(this.num_AutoBright1_ValueChanged);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(145, 123);
            this.label23.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(27, 20);
            this.label23.TabIndex = 55;
            this.label23.Text = "10";
            // 
            // num_AutoBright9
            // 
            this.num_AutoBright9.Enabled = false;
            this.num_AutoBright9.Location = new System.Drawing.Point(177, 82);
            this.num_AutoBright9.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.num_AutoBright9.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.num_AutoBright9.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.num_AutoBright9.Name = "num_AutoBright9";
            this.num_AutoBright9.Size = new System.Drawing.Size(84, 27);
            this.num_AutoBright9.TabIndex = 54;
            this.num_AutoBright9.Value = new decimal(new int[] {
            873,
            0,
            0,
            0});
            this.num_AutoBright9.ValueChanged += new System.EventHandler(this.num_AutoBright1_ValueChanged);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(152, 86);
            this.label24.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(18, 20);
            this.label24.TabIndex = 53;
            this.label24.Text = "9";
            // 
            // num_AutoBright8
            // 
            this.num_AutoBright8.Enabled = false;
            this.num_AutoBright8.Location = new System.Drawing.Point(51, 341);
            this.num_AutoBright8.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.num_AutoBright8.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.num_AutoBright8.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.num_AutoBright8.Name = "num_AutoBright8";
            this.num_AutoBright8.Size = new System.Drawing.Size(84, 27);
            this.num_AutoBright8.TabIndex = 52;
            this.num_AutoBright8.Value = new decimal(new int[] {
            693,
            0,
            0,
            0});
            this.num_AutoBright8.ValueChanged += new System.EventHandler(this.num_AutoBright1_ValueChanged);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(27, 345);
            this.label16.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(18, 20);
            this.label16.TabIndex = 51;
            this.label16.Text = "8";
            // 
            // num_AutoBright7
            // 
            this.num_AutoBright7.Enabled = false;
            this.num_AutoBright7.Location = new System.Drawing.Point(51, 304);
            this.num_AutoBright7.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.num_AutoBright7.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.num_AutoBright7.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.num_AutoBright7.Name = "num_AutoBright7";
            this.num_AutoBright7.Size = new System.Drawing.Size(84, 27);
            this.num_AutoBright7.TabIndex = 50;
            this.num_AutoBright7.Value = new decimal(new int[] {
            550,
            0,
            0,
            0});
            this.num_AutoBright7.ValueChanged += new System.EventHandler(this.num_AutoBright1_ValueChanged);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(27, 308);
            this.label15.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(18, 20);
            this.label15.TabIndex = 49;
            this.label15.Text = "7";
            // 
            // num_AutoBright6
            // 
            this.num_AutoBright6.Enabled = false;
            this.num_AutoBright6.Location = new System.Drawing.Point(51, 267);
            this.num_AutoBright6.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.num_AutoBright6.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.num_AutoBright6.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.num_AutoBright6.Name = "num_AutoBright6";
            this.num_AutoBright6.Size = new System.Drawing.Size(84, 27);
            this.num_AutoBright6.TabIndex = 48;
            this.num_AutoBright6.Value = new decimal(new int[] {
            437,
            0,
            0,
            0});
            this.num_AutoBright6.ValueChanged += new System.EventHandler(this.num_AutoBright1_ValueChanged);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(27, 271);
            this.label14.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(18, 20);
            this.label14.TabIndex = 47;
            this.label14.Text = "6";
            // 
            // num_AutoBright5
            // 
            this.num_AutoBright5.Enabled = false;
            this.num_AutoBright5.Location = new System.Drawing.Point(51, 230);
            this.num_AutoBright5.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.num_AutoBright5.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.num_AutoBright5.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.num_AutoBright5.Name = "num_AutoBright5";
            this.num_AutoBright5.Size = new System.Drawing.Size(84, 27);
            this.num_AutoBright5.TabIndex = 46;
            this.num_AutoBright5.Value = new decimal(new int[] {
            280,
            0,
            0,
            0});
            this.num_AutoBright5.ValueChanged += new System.EventHandler(this.num_AutoBright1_ValueChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(27, 234);
            this.label13.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(18, 20);
            this.label13.TabIndex = 45;
            this.label13.Text = "5";
            // 
            // num_AutoBright4
            // 
            this.num_AutoBright4.Enabled = false;
            this.num_AutoBright4.Location = new System.Drawing.Point(51, 193);
            this.num_AutoBright4.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.num_AutoBright4.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.num_AutoBright4.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.num_AutoBright4.Name = "num_AutoBright4";
            this.num_AutoBright4.Size = new System.Drawing.Size(84, 27);
            this.num_AutoBright4.TabIndex = 44;
            this.num_AutoBright4.Value = new decimal(new int[] {
            148,
            0,
            0,
            0});
            this.num_AutoBright4.ValueChanged += new System.EventHandler(this.num_AutoBright1_ValueChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(27, 197);
            this.label12.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(18, 20);
            this.label12.TabIndex = 43;
            this.label12.Text = "4";
            // 
            // num_AutoBright3
            // 
            this.num_AutoBright3.Enabled = false;
            this.num_AutoBright3.Location = new System.Drawing.Point(51, 156);
            this.num_AutoBright3.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.num_AutoBright3.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.num_AutoBright3.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.num_AutoBright3.Name = "num_AutoBright3";
            this.num_AutoBright3.Size = new System.Drawing.Size(84, 27);
            this.num_AutoBright3.TabIndex = 42;
            this.num_AutoBright3.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.num_AutoBright3.ValueChanged += new System.EventHandler(this.num_AutoBright1_ValueChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(27, 160);
            this.label11.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(18, 20);
            this.label11.TabIndex = 41;
            this.label11.Text = "3";
            // 
            // num_AutoBright2
            // 
            this.num_AutoBright2.Enabled = false;
            this.num_AutoBright2.Location = new System.Drawing.Point(51, 119);
            this.num_AutoBright2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.num_AutoBright2.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.num_AutoBright2.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.num_AutoBright2.Name = "num_AutoBright2";
            this.num_AutoBright2.Size = new System.Drawing.Size(84, 27);
            this.num_AutoBright2.TabIndex = 40;
            this.num_AutoBright2.Value = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this.num_AutoBright2.ValueChanged += new System.EventHandler(this.num_AutoBright1_ValueChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(27, 123);
            this.label10.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(18, 20);
            this.label10.TabIndex = 39;
            this.label10.Text = "2";
            // 
            // num_AutoBright1
            // 
            this.num_AutoBright1.Enabled = false;
            this.num_AutoBright1.Location = new System.Drawing.Point(51, 82);
            this.num_AutoBright1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.num_AutoBright1.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.num_AutoBright1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.num_AutoBright1.Name = "num_AutoBright1";
            this.num_AutoBright1.Size = new System.Drawing.Size(84, 27);
            this.num_AutoBright1.TabIndex = 38;
            this.num_AutoBright1.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.num_AutoBright1.ValueChanged += new System.EventHandler(this.num_AutoBright1_ValueChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(27, 86);
            this.label9.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(18, 20);
            this.label9.TabIndex = 37;
            this.label9.Text = "1";
            // 
            // radbtn_Auto_Custom
            // 
            this.radbtn_Auto_Custom.AutoSize = true;
            this.radbtn_Auto_Custom.Location = new System.Drawing.Point(34, 47);
            this.radbtn_Auto_Custom.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.radbtn_Auto_Custom.Name = "radbtn_Auto_Custom";
            this.radbtn_Auto_Custom.Size = new System.Drawing.Size(86, 24);
            this.radbtn_Auto_Custom.TabIndex = 36;
            this.radbtn_Auto_Custom.Text = "Custom";
            this.radbtn_Auto_Custom.UseVisualStyleBackColor = true;
            // 
            // radbtn_Auto_Default
            // 
            this.radbtn_Auto_Default.AutoSize = true;
            this.radbtn_Auto_Default.Checked = true;
            this.radbtn_Auto_Default.Location = new System.Drawing.Point(34, 11);
            this.radbtn_Auto_Default.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.radbtn_Auto_Default.Name = "radbtn_Auto_Default";
            this.radbtn_Auto_Default.Size = new System.Drawing.Size(82, 24);
            this.radbtn_Auto_Default.TabIndex = 35;
            this.radbtn_Auto_Default.TabStop = true;
            this.radbtn_Auto_Default.Text = "Default";
            this.radbtn_Auto_Default.UseVisualStyleBackColor = true;
            this.radbtn_Auto_Default.CheckedChanged += new System.EventHandler(this.radbtn_Auto_Default_CheckedChanged);
            // 
            // groupBtn
            // 
            this.groupBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBtn.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.groupBtn.Location = new System.Drawing.Point(444, 440);
            this.groupBtn.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupBtn.Name = "groupBtn";
            this.groupBtn.Size = new System.Drawing.Size(120, 41);
            this.groupBtn.TabIndex = 118;
            this.groupBtn.Text = "Group Setup";
            this.groupBtn.UseVisualStyleBackColor = true;
            this.groupBtn.Visible = false;
            this.groupBtn.Click += new System.EventHandler(this.OnGroupSetup);
            // 
            // closeBtn
            // 
            this.closeBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.closeBtn.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.closeBtn.Location = new System.Drawing.Point(700, 440);
            this.closeBtn.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.closeBtn.Name = "closeBtn";
            this.closeBtn.Size = new System.Drawing.Size(120, 41);
            this.closeBtn.TabIndex = 114;
            this.closeBtn.Text = "Close";
            this.closeBtn.UseVisualStyleBackColor = true;
            this.closeBtn.Click += new System.EventHandler(this.OnClose);
            // 
            // setupBtn
            // 
            this.setupBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.setupBtn.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.setupBtn.Location = new System.Drawing.Point(572, 440);
            this.setupBtn.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.setupBtn.Name = "setupBtn";
            this.setupBtn.Size = new System.Drawing.Size(120, 41);
            this.setupBtn.TabIndex = 115;
            this.setupBtn.Text = "Setup";
            this.setupBtn.UseVisualStyleBackColor = true;
            this.setupBtn.Click += new System.EventHandler(this.btn_light_manual_setup_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel});
            this.statusStrip1.Location = new System.Drawing.Point(2, 485);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new System.Windows.Forms.Padding(1, 0, 16, 0);
            this.statusStrip1.Size = new System.Drawing.Size(824, 31);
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
            // BrightnessForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(828, 516);
            this.Controls.Add(this.groupBtn);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.tabControl_Brightness);
            this.Controls.Add(this.closeBtn);
            this.Controls.Add(this.setupBtn);
            this.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BrightnessForm";
            this.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Brightness";
            this.Load += new System.EventHandler(this.Fm_BrightnessSingle_Load);
            this.tabControl_Brightness.ResumeLayout(false);
            this.tabPageTimming.ResumeLayout(false);
            this.tabPageTimming.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.track_Time4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.track_Time3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.track_Time2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.track_Time1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDown_time_4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDown_time_3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDown_time_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDown_time_1)).EndInit();
            this.tabPageManual.ResumeLayout(false);
            this.tabPageManual.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_Manual)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDown_Manual_time_1)).EndInit();
            this.tabPageAuto.ResumeLayout(false);
            this.tabPageAuto.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart_Auto)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_AutoBright16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_AutoBright15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_AutoBright14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_AutoBright13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_AutoBright12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_AutoBright11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_AutoBright10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_AutoBright9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_AutoBright8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_AutoBright7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_AutoBright6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_AutoBright5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_AutoBright4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_AutoBright3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_AutoBright2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_AutoBright1)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private TabControl tabControl_Brightness;
        private TabPage tabPageTimming;
        private Label label4;
        private Label label3;
        private Label label2;
        private Label label1;
        private TrackBar track_Time4;
        private TrackBar track_Time3;
        private TrackBar track_Time2;
        private ComboBox cbb_TimeMinute4;
        private ComboBox cbb_TimeHour4;
        private ComboBox cbb_TimeMinute3;
        private ComboBox cbb_TimeHour3;
        private ComboBox cbb_TimeMinute2;
        private ComboBox cbb_TimeHour2;
        private ComboBox cbb_TimeMinute1;
        private ComboBox cbb_TimeHour1;
        private CheckBox chk_Time4;
        private CheckBox chk_Time3;
        private CheckBox chk_Time2;
        private CheckBox chk_Time1;
        private TrackBar track_Time1;
        private NumericUpDown numUpDown_time_4;
        private NumericUpDown numUpDown_time_3;
        private NumericUpDown numUpDown_time_2;
        private NumericUpDown numUpDown_time_1;
        private TabPage tabPageManual;
        private TrackBar trackBar_Manual;
        private NumericUpDown numUpDown_Manual_time_1;
        private Button closeBtn;
        private Button setupBtn;
        private Label label6;
        private Label label5;
        private Label label7;
        private Label label8;
        private Button groupBtn;
        private TabPage tabPageAuto;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart_Auto;
        private NumericUpDown num_AutoBright16;
        private Label label17;
        private NumericUpDown num_AutoBright15;
        private Label label18;
        private NumericUpDown num_AutoBright14;
        private Label label19;
        private NumericUpDown num_AutoBright13;
        private Label label20;
        private NumericUpDown num_AutoBright12;
        private Label label21;
        private NumericUpDown num_AutoBright11;
        private Label label22;
        private NumericUpDown num_AutoBright10;
        private Label label23;
        private NumericUpDown num_AutoBright9;
        private Label label24;
        private NumericUpDown num_AutoBright8;
        private Label label16;
        private NumericUpDown num_AutoBright7;
        private Label label15;
        private NumericUpDown num_AutoBright6;
        private Label label14;
        private NumericUpDown num_AutoBright5;
        private Label label13;
        private NumericUpDown num_AutoBright4;
        private Label label12;
        private NumericUpDown num_AutoBright3;
        private Label label11;
        private NumericUpDown num_AutoBright2;
        private Label label10;
        private NumericUpDown num_AutoBright1;
        private Label label9;
        private RadioButton radbtn_Auto_Custom;
        private RadioButton radbtn_Auto_Default;
        private CheckBox vmfCheckBox;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel;
        private ToolTip toolTip1;
        #endregion
    }
}
