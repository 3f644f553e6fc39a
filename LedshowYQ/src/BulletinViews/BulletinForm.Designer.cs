namespace LedshowYQ.BulletinViews
{
    partial class BulletinForm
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BulletinForm));
            this.toolStripToolbar = new System.Windows.Forms.ToolStrip();
            this.toolStpBtnTxf = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.toolStpBtnUp = new System.Windows.Forms.ToolStripButton();
            this.toolStpBtnDown = new System.Windows.Forms.ToolStripButton();
            this.toolStpBtnDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStpBtnSettings = new System.Windows.Forms.ToolStripButton();
            this.sendBtn = new System.Windows.Forms.Button();
            this.deleteBtn = new System.Windows.Forms.Button();
            this.deleteAllBtn = new System.Windows.Forms.Button();
            this.closeBtn = new System.Windows.Forms.Button();
            this.statusStrip2 = new System.Windows.Forms.StatusStrip();
            this.statusToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.checkedDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.nameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contentDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.startTimeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.endTimeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.validDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bulletinInfoBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.bulletinTypeBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.groupSendBtn = new System.Windows.Forms.Button();
            this.toolStripToolbar.SuspendLayout();
            this.statusStrip2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bulletinInfoBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bulletinTypeBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStripToolbar
            // 
            this.toolStripToolbar.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripToolbar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripToolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStpBtnTxf,
            this.toolStripSeparator,
            this.toolStpBtnUp,
            this.toolStpBtnDown,
            this.toolStpBtnDelete,
            this.toolStpBtnSettings});
            this.toolStripToolbar.Location = new System.Drawing.Point(4, 7);
            this.toolStripToolbar.Name = "toolStripToolbar";
            this.toolStripToolbar.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStripToolbar.Size = new System.Drawing.Size(124, 25);
            this.toolStripToolbar.TabIndex = 22;
            this.toolStripToolbar.Text = "toolStrip1";
            // 
            // toolStpBtnTxf
            // 
            this.toolStpBtnTxf.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStpBtnTxf.Image = ((System.Drawing.Image)(resources.GetObject("toolStpBtnTxf.Image")));
            this.toolStpBtnTxf.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStpBtnTxf.Name = "toolStpBtnTxf";
            this.toolStpBtnTxf.Size = new System.Drawing.Size(23, 22);
            this.toolStpBtnTxf.Text = "Subtitle";
            this.toolStpBtnTxf.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.toolStpBtnTxf.Click += new System.EventHandler(this.OnAddClick);
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            this.toolStripSeparator.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStpBtnUp
            // 
            this.toolStpBtnUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStpBtnUp.Image = ((System.Drawing.Image)(resources.GetObject("toolStpBtnUp.Image")));
            this.toolStpBtnUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStpBtnUp.Name = "toolStpBtnUp";
            this.toolStpBtnUp.Size = new System.Drawing.Size(23, 22);
            this.toolStpBtnUp.Text = "Move up";
            this.toolStpBtnUp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStpBtnUp.Click += new System.EventHandler(this.OnBtnUpClick);
            // 
            // toolStpBtnDown
            // 
            this.toolStpBtnDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStpBtnDown.Image = ((System.Drawing.Image)(resources.GetObject("toolStpBtnDown.Image")));
            this.toolStpBtnDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStpBtnDown.Name = "toolStpBtnDown";
            this.toolStpBtnDown.Size = new System.Drawing.Size(23, 22);
            this.toolStpBtnDown.Text = "Move down";
            this.toolStpBtnDown.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStpBtnDown.Click += new System.EventHandler(this.OnBtnDownClick);
            // 
            // toolStpBtnDelete
            // 
            this.toolStpBtnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStpBtnDelete.Image = ((System.Drawing.Image)(resources.GetObject("toolStpBtnDelete.Image")));
            this.toolStpBtnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStpBtnDelete.Name = "toolStpBtnDelete";
            this.toolStpBtnDelete.Size = new System.Drawing.Size(23, 22);
            this.toolStpBtnDelete.Text = "Delete";
            this.toolStpBtnDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStpBtnDelete.Click += new System.EventHandler(this.OnDeleteClick);
            // 
            // toolStpBtnSettings
            // 
            this.toolStpBtnSettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStpBtnSettings.Image = ((System.Drawing.Image)(resources.GetObject("toolStpBtnSettings.Image")));
            this.toolStpBtnSettings.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStpBtnSettings.Name = "toolStpBtnSettings";
            this.toolStpBtnSettings.Size = new System.Drawing.Size(23, 22);
            this.toolStpBtnSettings.Text = "Settings";
            this.toolStpBtnSettings.Click += new System.EventHandler(this.OnSetting);
            // 
            // sendBtn
            // 
            this.sendBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.sendBtn.Location = new System.Drawing.Point(148, 259);
            this.sendBtn.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.sendBtn.Name = "sendBtn";
            this.sendBtn.Size = new System.Drawing.Size(131, 39);
            this.sendBtn.TabIndex = 2;
            this.sendBtn.Text = "Send";
            this.sendBtn.UseVisualStyleBackColor = true;
            this.sendBtn.Click += new System.EventHandler(this.OnSend);
            // 
            // deleteBtn
            // 
            this.deleteBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.deleteBtn.Location = new System.Drawing.Point(287, 259);
            this.deleteBtn.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.deleteBtn.Name = "deleteBtn";
            this.deleteBtn.Size = new System.Drawing.Size(131, 39);
            this.deleteBtn.TabIndex = 3;
            this.deleteBtn.Text = "Delete";
            this.deleteBtn.UseVisualStyleBackColor = true;
            this.deleteBtn.Click += new System.EventHandler(this.OnDelete);
            // 
            // deleteAllBtn
            // 
            this.deleteAllBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.deleteAllBtn.Location = new System.Drawing.Point(426, 259);
            this.deleteAllBtn.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.deleteAllBtn.Name = "deleteAllBtn";
            this.deleteAllBtn.Size = new System.Drawing.Size(131, 39);
            this.deleteAllBtn.TabIndex = 4;
            this.deleteAllBtn.Text = "Del All Bulletin";
            this.deleteAllBtn.UseVisualStyleBackColor = true;
            this.deleteAllBtn.Click += new System.EventHandler(this.OnDeleteAll);
            // 
            // closeBtn
            // 
            this.closeBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.closeBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeBtn.Location = new System.Drawing.Point(565, 259);
            this.closeBtn.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.closeBtn.Name = "closeBtn";
            this.closeBtn.Size = new System.Drawing.Size(131, 39);
            this.closeBtn.TabIndex = 5;
            this.closeBtn.Text = "Close";
            this.closeBtn.UseVisualStyleBackColor = true;
            // 
            // statusStrip2
            // 
            this.statusStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusToolStripStatusLabel,
            this.toolStripProgressBar});
            this.statusStrip2.Location = new System.Drawing.Point(0, 303);
            this.statusStrip2.Name = "statusStrip2";
            this.statusStrip2.Padding = new System.Windows.Forms.Padding(1, 0, 21, 0);
            this.statusStrip2.Size = new System.Drawing.Size(709, 35);
            this.statusStrip2.SizingGrip = false;
            this.statusStrip2.TabIndex = 27;
            this.statusStrip2.Text = "statusStrip2";
            // 
            // statusToolStripStatusLabel
            // 
            this.statusToolStripStatusLabel.AutoSize = false;
            this.statusToolStripStatusLabel.Name = "statusToolStripStatusLabel";
            this.statusToolStripStatusLabel.Size = new System.Drawing.Size(450, 30);
            this.statusToolStripStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripProgressBar
            // 
            this.toolStripProgressBar.Name = "toolStripProgressBar";
            this.toolStripProgressBar.Size = new System.Drawing.Size(180, 29);
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToResizeRows = false;
            this.dataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView.AutoGenerateColumns = false;
            this.dataGridView.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.checkedDataGridViewCheckBoxColumn,
            this.nameDataGridViewTextBoxColumn,
            this.contentDataGridViewTextBoxColumn,
            this.startTimeDataGridViewTextBoxColumn,
            this.endTimeDataGridViewTextBoxColumn,
            this.validDataGridViewCheckBoxColumn});
            this.dataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dataGridView.DataSource = this.bulletinInfoBindingSource;
            this.dataGridView.Location = new System.Drawing.Point(4, 31);
            this.dataGridView.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.dataGridView.MultiSelect = false;
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.dataGridView.RowTemplate.Height = 23;
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView.Size = new System.Drawing.Size(704, 218);
            this.dataGridView.TabIndex = 0;
            this.dataGridView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnCellClick);
            this.dataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnCellContentClick);
            this.dataGridView.DoubleClick += new System.EventHandler(this.OnDoubleClick);
            // 
            // checkedDataGridViewCheckBoxColumn
            // 
            this.checkedDataGridViewCheckBoxColumn.DataPropertyName = "Checked";
            this.checkedDataGridViewCheckBoxColumn.HeaderText = "";
            this.checkedDataGridViewCheckBoxColumn.Name = "checkedDataGridViewCheckBoxColumn";
            this.checkedDataGridViewCheckBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.checkedDataGridViewCheckBoxColumn.Width = 22;
            // 
            // nameDataGridViewTextBoxColumn
            // 
            this.nameDataGridViewTextBoxColumn.DataPropertyName = "Name";
            this.nameDataGridViewTextBoxColumn.HeaderText = "Name";
            this.nameDataGridViewTextBoxColumn.Name = "Name";
            this.nameDataGridViewTextBoxColumn.ReadOnly = true;
            this.nameDataGridViewTextBoxColumn.Width = 77;
            // 
            // contentDataGridViewTextBoxColumn
            // 
            this.contentDataGridViewTextBoxColumn.DataPropertyName = "Content";
            this.contentDataGridViewTextBoxColumn.HeaderText = "Bulletin";
            this.contentDataGridViewTextBoxColumn.Name = "contentDataGridViewTextBoxColumn";
            this.contentDataGridViewTextBoxColumn.ReadOnly = true;
            this.contentDataGridViewTextBoxColumn.Width = 88;
            // 
            // startTimeDataGridViewTextBoxColumn
            // 
            this.startTimeDataGridViewTextBoxColumn.DataPropertyName = "StartTime";
            this.startTimeDataGridViewTextBoxColumn.HeaderText = "Start Date";
            this.startTimeDataGridViewTextBoxColumn.Name = "startTimeDataGridViewTextBoxColumn";
            this.startTimeDataGridViewTextBoxColumn.ReadOnly = true;
            this.startTimeDataGridViewTextBoxColumn.Width = 107;
            // 
            // endTimeDataGridViewTextBoxColumn
            // 
            this.endTimeDataGridViewTextBoxColumn.DataPropertyName = "EndTime";
            this.endTimeDataGridViewTextBoxColumn.HeaderText = "End Date";
            this.endTimeDataGridViewTextBoxColumn.Name = "endTimeDataGridViewTextBoxColumn";
            this.endTimeDataGridViewTextBoxColumn.ReadOnly = true;
            this.endTimeDataGridViewTextBoxColumn.Width = 99;
            // 
            // validDataGridViewCheckBoxColumn
            // 
            this.validDataGridViewCheckBoxColumn.DataPropertyName = "Valid";
            this.validDataGridViewCheckBoxColumn.HeaderText = "Valid";
            this.validDataGridViewCheckBoxColumn.Name = "validDataGridViewCheckBoxColumn";
            this.validDataGridViewCheckBoxColumn.ReadOnly = true;
            this.validDataGridViewCheckBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.validDataGridViewCheckBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.validDataGridViewCheckBoxColumn.Width = 51;
            // 
            // bulletinInfoBindingSource
            // 
            this.bulletinInfoBindingSource.DataSource = typeof(LedshowYQ.Model.BulletinInfo);
            // 
            // bulletinTypeBindingSource
            // 
            this.bulletinTypeBindingSource.DataSource = typeof(Alrerel.Xml.BulletinType);
            // 
            // groupSendBtn
            // 
            this.groupSendBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.groupSendBtn.Location = new System.Drawing.Point(9, 259);
            this.groupSendBtn.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupSendBtn.Name = "groupSendBtn";
            this.groupSendBtn.Size = new System.Drawing.Size(131, 39);
            this.groupSendBtn.TabIndex = 1;
            this.groupSendBtn.Text = "Group Setup";
            this.groupSendBtn.UseVisualStyleBackColor = true;
            this.groupSendBtn.Click += new System.EventHandler(this.OnGroupSend);
            // 
            // BulletinForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(709, 338);
            this.Controls.Add(this.groupSendBtn);
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.statusStrip2);
            this.Controls.Add(this.closeBtn);
            this.Controls.Add(this.deleteAllBtn);
            this.Controls.Add(this.deleteBtn);
            this.Controls.Add(this.sendBtn);
            this.Controls.Add(this.toolStripToolbar);
            this.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Bulletin";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.toolStripToolbar.ResumeLayout(false);
            this.toolStripToolbar.PerformLayout();
            this.statusStrip2.ResumeLayout(false);
            this.statusStrip2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bulletinInfoBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bulletinTypeBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStripToolbar;
        private System.Windows.Forms.ToolStripButton toolStpBtnTxf;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
        private System.Windows.Forms.ToolStripButton toolStpBtnUp;
        private System.Windows.Forms.ToolStripButton toolStpBtnDown;
        private System.Windows.Forms.ToolStripButton toolStpBtnDelete;
        private System.Windows.Forms.ToolStripButton toolStpBtnSettings;
        private System.Windows.Forms.Button sendBtn;
        private System.Windows.Forms.Button deleteBtn;
        private System.Windows.Forms.Button deleteAllBtn;
        private System.Windows.Forms.Button closeBtn;
        private System.Windows.Forms.StatusStrip statusStrip2;
        private System.Windows.Forms.ToolStripStatusLabel statusToolStripStatusLabel;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar;
        private System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.BindingSource bulletinTypeBindingSource;
        private System.Windows.Forms.BindingSource bulletinInfoBindingSource;
        private System.Windows.Forms.Button groupSendBtn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn checkedDataGridViewCheckBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn nameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn contentDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn startTimeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn endTimeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn validDataGridViewCheckBoxColumn;

        private GNU.Gettext.WinForms.ObjectPropertiesStore store = new GNU.Gettext.WinForms.ObjectPropertiesStore();
        private LedshowYQ.BrireLix.ScreenSendInfo m_screensendinfo = new LedshowYQ.BrireLix.ScreenSendInfo();
    }
}
