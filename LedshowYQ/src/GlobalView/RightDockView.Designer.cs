using System.Windows.Forms;

namespace LedshowYQ.GlobalView
{
    partial class RightDockView
    {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RightDockView));
            this.kryptonPanel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.groupTabPage = new System.Windows.Forms.TabPage();
            this.groupProgramTable = new XPTable.Models.Table();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.againSendToolStripBtn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.volumeToolStripBtn = new System.Windows.Forms.ToolStripButton();
            this.brightnessToolStripBtn = new System.Windows.Forms.ToolStripButton();
            this.correctionTimeToolStripBtn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.sendProgramToolStripBtn = new System.Windows.Forms.ToolStripButton();
            this.logTabPage = new System.Windows.Forms.TabPage();
            this.searchBtn = new System.Windows.Forms.Button();
            this.endDtPik = new System.Windows.Forms.DateTimePicker();
            this.startDtPik = new System.Windows.Forms.DateTimePicker();
            this.lab_program_PlayAging_End = new System.Windows.Forms.Label();
            this.lab_program_PlayAging_Start = new System.Windows.Forms.Label();
            this.logRichTextBox = new System.Windows.Forms.RichTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel)).BeginInit();
            this.kryptonPanel.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.groupTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupProgramTable)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.logTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonPanel
            // 
            this.kryptonPanel.Controls.Add(this.tabControl1);
            this.kryptonPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel.Margin = new System.Windows.Forms.Padding(4);
            this.kryptonPanel.Name = "kryptonPanel";
            this.kryptonPanel.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlClient;
            this.kryptonPanel.Size = new System.Drawing.Size(576, 999);
            this.kryptonPanel.TabIndex = 1;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.groupTabPage);
            this.tabControl1.Controls.Add(this.logTabPage);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(576, 999);
            this.tabControl1.TabIndex = 1;
            // 
            // groupTabPage
            // 
            this.groupTabPage.Controls.Add(this.groupProgramTable);
            this.groupTabPage.Controls.Add(this.toolStrip1);
            this.groupTabPage.Location = new System.Drawing.Point(4, 29);
            this.groupTabPage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupTabPage.Name = "groupTabPage";
            this.groupTabPage.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupTabPage.Size = new System.Drawing.Size(568, 966);
            this.groupTabPage.TabIndex = 0;
            this.groupTabPage.Text = "Group";
            this.groupTabPage.UseVisualStyleBackColor = true;
            // 
            // groupProgramTable
            // 
            this.groupProgramTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupProgramTable.Enabled = false;
            this.groupProgramTable.HeaderFont = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.groupProgramTable.Location = new System.Drawing.Point(3, 29);
            this.groupProgramTable.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.groupProgramTable.Name = "groupProgramTable";
            this.groupProgramTable.Size = new System.Drawing.Size(562, 933);
            this.groupProgramTable.TabIndex = 3;
            this.groupProgramTable.Text = "table1";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.againSendToolStripBtn,
                        this.toolStripSeparator1,
                        this.volumeToolStripBtn,
                        this.brightnessToolStripBtn,
                        this.correctionTimeToolStripBtn,
                        this.toolStripSeparator2,
                        this.sendProgramToolStripBtn});
            this.toolStrip1.Location = new System.Drawing.Point(3, 4);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(562, 25);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // againSendToolStripBtn
            // 
            this.againSendToolStripBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.againSendToolStripBtn.Image = (System.Drawing.Image)(resources.GetObject("againSendToolStripBtn.Image"));
            this.againSendToolStripBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.againSendToolStripBtn.Name = "againSendToolStripBtn";
            this.againSendToolStripBtn.Size = new System.Drawing.Size(23, 22);
            this.againSendToolStripBtn.Text = "Send again";
            this.againSendToolStripBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.againSendToolStripBtn.Click += new System.EventHandler(this.OnAgainSend);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // volumeToolStripBtn
            // 
            this.volumeToolStripBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.volumeToolStripBtn.Image = (System.Drawing.Image)(resources.GetObject("volumeToolStripBtn.Image"));
            this.volumeToolStripBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.volumeToolStripBtn.Name = "volumeToolStripBtn";
            this.volumeToolStripBtn.Size = new System.Drawing.Size(23, 22);
            this.volumeToolStripBtn.Text = "Volume";
            this.volumeToolStripBtn.Click += new System.EventHandler(this.OnSetVolume);
            // 
            // brightnessToolStripBtn
            // 
            this.brightnessToolStripBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.brightnessToolStripBtn.Image = (System.Drawing.Image)(resources.GetObject("brightnessToolStripBtn.Image"));
            this.brightnessToolStripBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.brightnessToolStripBtn.Name = "brightnessToolStripBtn";
            this.brightnessToolStripBtn.Size = new System.Drawing.Size(23, 22);
            this.brightnessToolStripBtn.Text = "Brightness";
            this.brightnessToolStripBtn.Click += new System.EventHandler(this.OnSetBrightness);
            // 
            // correctionTimeToolStripBtn
            // 
            this.correctionTimeToolStripBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.correctionTimeToolStripBtn.Image = (System.Drawing.Image)(resources.GetObject("correctionTimeToolStripBtn.Image"));
            this.correctionTimeToolStripBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.correctionTimeToolStripBtn.Name = "correctionTimeToolStripBtn";
            this.correctionTimeToolStripBtn.Size = new System.Drawing.Size(23, 22);
            this.correctionTimeToolStripBtn.Text = "Correction time";
            this.correctionTimeToolStripBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.correctionTimeToolStripBtn.Click += new System.EventHandler(this.OnCorrectionTime);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // sendProgramToolStripBtn
            // 
            this.sendProgramToolStripBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.sendProgramToolStripBtn.Image = (System.Drawing.Image)(resources.GetObject("sendProgramToolStripBtn.Image"));
            this.sendProgramToolStripBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sendProgramToolStripBtn.Name = "sendProgramToolStripBtn";
            this.sendProgramToolStripBtn.Size = new System.Drawing.Size(23, 22);
            this.sendProgramToolStripBtn.Text = "Send";
            this.sendProgramToolStripBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.sendProgramToolStripBtn.Click += new System.EventHandler(this.OnSendProgram);
            // 
            // logTabPage
            // 
            this.logTabPage.Controls.Add(this.searchBtn);
            this.logTabPage.Controls.Add(this.endDtPik);
            this.logTabPage.Controls.Add(this.startDtPik);
            this.logTabPage.Controls.Add(this.lab_program_PlayAging_End);
            this.logTabPage.Controls.Add(this.lab_program_PlayAging_Start);
            this.logTabPage.Controls.Add(this.logRichTextBox);
            this.logTabPage.Location = new System.Drawing.Point(4, 25);
            this.logTabPage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.logTabPage.Name = "logTabPage";
            this.logTabPage.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.logTabPage.Size = new System.Drawing.Size(568, 970);
            this.logTabPage.TabIndex = 1;
            this.logTabPage.Text = "Log";
            this.logTabPage.UseVisualStyleBackColor = true;
            // 
            // searchBtn
            // 
            this.searchBtn.Image = (System.Drawing.Image)(resources.GetObject("searchBtn.Image"));
            this.searchBtn.Location = new System.Drawing.Point(142, 59);
            this.searchBtn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.searchBtn.Name = "searchBtn";
            this.searchBtn.Size = new System.Drawing.Size(33, 37);
            this.searchBtn.TabIndex = 12;
            this.searchBtn.UseVisualStyleBackColor = true;
            this.searchBtn.Click += new System.EventHandler(this.OnSearch);
            // 
            // endDtPik
            // 
            this.endDtPik.CustomFormat = "";
            this.endDtPik.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.endDtPik.Location = new System.Drawing.Point(7, 93);
            this.endDtPik.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.endDtPik.Name = "endDtPik";
            this.endDtPik.ShowUpDown = true;
            this.endDtPik.Size = new System.Drawing.Size(128, 27);
            this.endDtPik.TabIndex = 10;
            this.endDtPik.ValueChanged += new System.EventHandler(this.OnEndTimeValueChanged);
            // 
            // startDtPik
            // 
            this.startDtPik.CustomFormat = "";
            this.startDtPik.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.startDtPik.Location = new System.Drawing.Point(7, 29);
            this.startDtPik.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.startDtPik.Name = "startDtPik";
            this.startDtPik.ShowUpDown = true;
            this.startDtPik.Size = new System.Drawing.Size(128, 27);
            this.startDtPik.TabIndex = 11;
            this.startDtPik.Value = new System.DateTime(2016, 10, 13, 9, 41, 0, 0);
            this.startDtPik.ValueChanged += new System.EventHandler(this.OnStartTimeValueChanged);
            // 
            // lab_program_PlayAging_End
            // 
            this.lab_program_PlayAging_End.AutoSize = true;
            this.lab_program_PlayAging_End.Location = new System.Drawing.Point(7, 68);
            this.lab_program_PlayAging_End.Name = "lab_program_PlayAging_End";
            this.lab_program_PlayAging_End.Size = new System.Drawing.Size(36, 20);
            this.lab_program_PlayAging_End.TabIndex = 8;
            this.lab_program_PlayAging_End.Text = "End";
            // 
            // lab_program_PlayAging_Start
            // 
            this.lab_program_PlayAging_Start.AutoSize = true;
            this.lab_program_PlayAging_Start.Location = new System.Drawing.Point(7, 4);
            this.lab_program_PlayAging_Start.Name = "lab_program_PlayAging_Start";
            this.lab_program_PlayAging_Start.Size = new System.Drawing.Size(44, 20);
            this.lab_program_PlayAging_Start.TabIndex = 9;
            this.lab_program_PlayAging_Start.Text = "Start";
            // 
            // logRichTextBox
            // 
            this.logRichTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.logRichTextBox.Location = new System.Drawing.Point(7, 136);
            this.logRichTextBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.logRichTextBox.Name = "logRichTextBox";
            this.logRichTextBox.ReadOnly = true;
            this.logRichTextBox.Size = new System.Drawing.Size(553, 815);
            this.logRichTextBox.TabIndex = 1;
            this.logRichTextBox.Text = "";
            // 
            // RightDockView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.kryptonPanel);
            this.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "RightDockView";
            this.Size = new System.Drawing.Size(576, 999);
            this.Load += new System.EventHandler(this.OnLoad);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel)).EndInit();
            this.kryptonPanel.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.groupTabPage.ResumeLayout(false);
            this.groupTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupProgramTable)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.logTabPage.ResumeLayout(false);
            this.logTabPage.PerformLayout();
            this.ResumeLayout(false);
        }
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton correctionTimeToolStripBtn;
        internal TabControl tabControl1;
        private DateTimePicker endDtPik;
        private DateTimePicker startDtPik;
        private Label lab_program_PlayAging_End;
        private Label lab_program_PlayAging_Start;
        private Button searchBtn;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton sendProgramToolStripBtn;
        internal RichTextBox logRichTextBox;
        internal TabPage logTabPage;
        internal TabPage groupTabPage;
        private XPTable.Models.Table groupProgramTable;
        internal ToolStripButton againSendToolStripBtn;
        internal ToolStripButton volumeToolStripBtn;
        internal ToolStripButton brightnessToolStripBtn;
        internal ToolStrip toolStrip1;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel;
    }
}
