using System.Collections.Generic;
using System.Windows.Forms;

using LedshowYQ.Model;
using LedshowYQ.Utils;

namespace LedshowYQ.CommView
{
    partial class MultiScreenSyncDisplaySetForm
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
            this.settingBtn = new System.Windows.Forms.Button();
            this.closeBtn = new System.Windows.Forms.Button();
            this.timezoneServerAddrTxt = new System.Windows.Forms.TextBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.statusToolStrip = new System.Windows.Forms.ToolStripStatusLabel();
            this.autoTimingCheckBox = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.customizingCheckBox = new System.Windows.Forms.CheckBox();
            this.endSecondeNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.endMinNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.endHourNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.startSecondeNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.startMinNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.startHourNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.lab_program_playperiod_end = new System.Windows.Forms.Label();
            this.lab_program_playperiod_start = new System.Windows.Forms.Label();
            this.syncDiplayCheckBox = new System.Windows.Forms.CheckBox();
            this.saveBtn = new System.Windows.Forms.Button();
            this.timezoneCmb = new System.Windows.Forms.ComboBox();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.endSecondeNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.endMinNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.endHourNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startSecondeNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startMinNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startHourNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // settingBtn
            // 
            this.settingBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.settingBtn.Location = new System.Drawing.Point(127, 241);
            this.settingBtn.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.settingBtn.Name = "settingBtn";
            this.settingBtn.Size = new System.Drawing.Size(93, 39);
            this.settingBtn.TabIndex = 2;
            this.settingBtn.Text = "Settings";
            this.settingBtn.UseVisualStyleBackColor = true;
            this.settingBtn.Click += new System.EventHandler(this.OnSetting);
            // 
            // closeBtn
            // 
            this.closeBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.closeBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeBtn.Location = new System.Drawing.Point(228, 241);
            this.closeBtn.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.closeBtn.Name = "closeBtn";
            this.closeBtn.Size = new System.Drawing.Size(93, 39);
            this.closeBtn.TabIndex = 3;
            this.closeBtn.Text = "Close";
            this.closeBtn.UseVisualStyleBackColor = true;
            // 
            // timezoneServerAddrTxt
            // 
            this.timezoneServerAddrTxt.Location = new System.Drawing.Point(15, 148);
            this.timezoneServerAddrTxt.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.timezoneServerAddrTxt.MaxLength = 15;
            this.timezoneServerAddrTxt.Name = "timezoneServerAddrTxt";
            this.timezoneServerAddrTxt.Size = new System.Drawing.Size(308, 23);
            this.timezoneServerAddrTxt.TabIndex = 5;
            this.timezoneServerAddrTxt.Text = "192.168.0.199";
            this.timezoneServerAddrTxt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnStaticIPTxtboxKeyPress);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusToolStrip});
            this.statusStrip1.Location = new System.Drawing.Point(0, 285);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new System.Windows.Forms.Padding(1, 0, 16, 0);
            this.statusStrip1.Size = new System.Drawing.Size(334, 22);
            this.statusStrip1.SizingGrip = false;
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
            this.autoTimingCheckBox.Location = new System.Drawing.Point(15, 91);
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
            this.label1.Location = new System.Drawing.Point(12, 176);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 17);
            this.label1.TabIndex = 8;
            this.label1.Text = "Timezone";
            // 
            // customizingCheckBox
            // 
            this.customizingCheckBox.AutoSize = true;
            this.customizingCheckBox.Location = new System.Drawing.Point(15, 118);
            this.customizingCheckBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.customizingCheckBox.Name = "customizingCheckBox";
            this.customizingCheckBox.Size = new System.Drawing.Size(243, 21);
            this.customizingCheckBox.TabIndex = 10;
            this.customizingCheckBox.Text = "Customizing the Network time server";
            this.customizingCheckBox.UseVisualStyleBackColor = true;
            this.customizingCheckBox.CheckedChanged += new System.EventHandler(this.OnCustomizing);
            // 
            // endSecondeNumericUpDown
            // 
            this.endSecondeNumericUpDown.Location = new System.Drawing.Point(281, 60);
            this.endSecondeNumericUpDown.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.endSecondeNumericUpDown.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.endSecondeNumericUpDown.Name = "endSecondeNumericUpDown";
            this.endSecondeNumericUpDown.Size = new System.Drawing.Size(42, 23);
            this.endSecondeNumericUpDown.TabIndex = 26;
            // 
            // endMinNumericUpDown
            // 
            this.endMinNumericUpDown.Location = new System.Drawing.Point(233, 60);
            this.endMinNumericUpDown.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.endMinNumericUpDown.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.endMinNumericUpDown.Name = "endMinNumericUpDown";
            this.endMinNumericUpDown.Size = new System.Drawing.Size(42, 23);
            this.endMinNumericUpDown.TabIndex = 25;
            this.endMinNumericUpDown.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            // 
            // endHourNumericUpDown
            // 
            this.endHourNumericUpDown.Location = new System.Drawing.Point(185, 60);
            this.endHourNumericUpDown.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.endHourNumericUpDown.Maximum = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this.endHourNumericUpDown.Name = "endHourNumericUpDown";
            this.endHourNumericUpDown.Size = new System.Drawing.Size(42, 23);
            this.endHourNumericUpDown.TabIndex = 24;
            // 
            // startSecondeNumericUpDown
            // 
            this.startSecondeNumericUpDown.Location = new System.Drawing.Point(111, 60);
            this.startSecondeNumericUpDown.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.startSecondeNumericUpDown.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.startSecondeNumericUpDown.Name = "startSecondeNumericUpDown";
            this.startSecondeNumericUpDown.Size = new System.Drawing.Size(42, 23);
            this.startSecondeNumericUpDown.TabIndex = 23;
            // 
            // startMinNumericUpDown
            // 
            this.startMinNumericUpDown.Location = new System.Drawing.Point(63, 60);
            this.startMinNumericUpDown.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.startMinNumericUpDown.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.startMinNumericUpDown.Name = "startMinNumericUpDown";
            this.startMinNumericUpDown.Size = new System.Drawing.Size(42, 23);
            this.startMinNumericUpDown.TabIndex = 22;
            this.startMinNumericUpDown.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            // 
            // startHourNumericUpDown
            // 
            this.startHourNumericUpDown.Location = new System.Drawing.Point(15, 60);
            this.startHourNumericUpDown.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.startHourNumericUpDown.Maximum = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this.startHourNumericUpDown.Name = "startHourNumericUpDown";
            this.startHourNumericUpDown.Size = new System.Drawing.Size(42, 23);
            this.startHourNumericUpDown.TabIndex = 21;
            // 
            // lab_program_playperiod_end
            // 
            this.lab_program_playperiod_end.AutoSize = true;
            this.lab_program_playperiod_end.Location = new System.Drawing.Point(182, 39);
            this.lab_program_playperiod_end.Name = "lab_program_playperiod_end";
            this.lab_program_playperiod_end.Size = new System.Drawing.Size(30, 17);
            this.lab_program_playperiod_end.TabIndex = 19;
            this.lab_program_playperiod_end.Text = "End";
            // 
            // lab_program_playperiod_start
            // 
            this.lab_program_playperiod_start.AutoSize = true;
            this.lab_program_playperiod_start.Location = new System.Drawing.Point(12, 39);
            this.lab_program_playperiod_start.Name = "lab_program_playperiod_start";
            this.lab_program_playperiod_start.Size = new System.Drawing.Size(35, 17);
            this.lab_program_playperiod_start.TabIndex = 20;
            this.lab_program_playperiod_start.Text = "Start";
            // 
            // syncDiplayCheckBox
            // 
            this.syncDiplayCheckBox.AutoSize = true;
            this.syncDiplayCheckBox.Location = new System.Drawing.Point(15, 12);
            this.syncDiplayCheckBox.Name = "syncDiplayCheckBox";
            this.syncDiplayCheckBox.Size = new System.Drawing.Size(221, 21);
            this.syncDiplayCheckBox.TabIndex = 18;
            this.syncDiplayCheckBox.Text = "Multi-screen synchronous display";
            this.syncDiplayCheckBox.UseVisualStyleBackColor = true;
            this.syncDiplayCheckBox.CheckedChanged += new System.EventHandler(this.OnSyncDisplayCheckedChange);
            // 
            // saveBtn
            // 
            this.saveBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.saveBtn.Location = new System.Drawing.Point(26, 241);
            this.saveBtn.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.saveBtn.Name = "saveBtn";
            this.saveBtn.Size = new System.Drawing.Size(93, 39);
            this.saveBtn.TabIndex = 27;
            this.saveBtn.Text = "Save";
            this.saveBtn.UseVisualStyleBackColor = true;
            this.saveBtn.Click += new System.EventHandler(this.OnSave);
            // 
            // timezoneCmb
            // 
            this.timezoneCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.timezoneCmb.FormattingEnabled = true;
            this.timezoneCmb.Location = new System.Drawing.Point(15, 197);
            this.timezoneCmb.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.timezoneCmb.Name = "timezoneCmb";
            this.timezoneCmb.Size = new System.Drawing.Size(308, 25);
            this.timezoneCmb.TabIndex = 28;
            // 
            // MultiScreenSyncDisplaySetForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(334, 307);
            this.Controls.Add(this.timezoneCmb);
            this.Controls.Add(this.saveBtn);
            this.Controls.Add(this.endSecondeNumericUpDown);
            this.Controls.Add(this.endMinNumericUpDown);
            this.Controls.Add(this.endHourNumericUpDown);
            this.Controls.Add(this.startSecondeNumericUpDown);
            this.Controls.Add(this.startMinNumericUpDown);
            this.Controls.Add(this.startHourNumericUpDown);
            this.Controls.Add(this.lab_program_playperiod_end);
            this.Controls.Add(this.lab_program_playperiod_start);
            this.Controls.Add(this.syncDiplayCheckBox);
            this.Controls.Add(this.customizingCheckBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.autoTimingCheckBox);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.timezoneServerAddrTxt);
            this.Controls.Add(this.closeBtn);
            this.Controls.Add(this.settingBtn);
            this.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MultiScreenSyncDisplaySetForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Multi-screen synchronous display";
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.endSecondeNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.endMinNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.endHourNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startSecondeNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startMinNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startHourNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region 公开属性
        private Button settingBtn;
        private Button closeBtn;
        private TextBox timezoneServerAddrTxt;
        private StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel statusToolStrip;
        private CheckBox autoTimingCheckBox;
        private Label label1;
        private CheckBox customizingCheckBox;
        private BrireLix.ScreenSendInfo m_screensendinfo = new LedshowYQ.BrireLix.ScreenSendInfo();
        private IList<LedshowYQ.Model.ScreenNode> lq;
        public IList<LedshowYQ.Model.ScreenNode> ScreenNodes
        {
            get { return lq; }
            set { lq = value; }
        }
        #endregion

        #region 私有成员
        private ScreenNode sNode;
        private GroupSetupUtils setupUtils;
        private System.ComponentModel.BackgroundWorker bgWorker;
        private bool isGroupSend = false;
        #endregion

        private NumericUpDown endSecondeNumericUpDown;
        private NumericUpDown endMinNumericUpDown;
        private NumericUpDown endHourNumericUpDown;
        private NumericUpDown startSecondeNumericUpDown;
        private NumericUpDown startMinNumericUpDown;
        private NumericUpDown startHourNumericUpDown;
        private Label lab_program_playperiod_end;
        private Label lab_program_playperiod_start;
        private CheckBox syncDiplayCheckBox;
        private Button saveBtn;
        private ComboBox timezoneCmb;
        private int defaultIndex;
    }
}
