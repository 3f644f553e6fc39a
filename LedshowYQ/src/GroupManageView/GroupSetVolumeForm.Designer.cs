namespace LedshowYQ.GroupManageView
{
    partial class GroupSetVolumeForm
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
            this.grpBox_GroupVolume = new System.Windows.Forms.GroupBox();
            this.lbl_minValue = new System.Windows.Forms.Label();
            this.lbl_maxValue = new System.Windows.Forms.Label();
            this.trkBar_GroupVolume = new System.Windows.Forms.TrackBar();
            this.btnEnter = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpBox_GroupVolume.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trkBar_GroupVolume)).BeginInit();
            this.SuspendLayout();
            // 
            // grpBox_GroupVolume
            // 
            this.grpBox_GroupVolume.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.grpBox_GroupVolume.Controls.Add(this.lbl_minValue);
            this.grpBox_GroupVolume.Controls.Add(this.lbl_maxValue);
            this.grpBox_GroupVolume.Controls.Add(this.trkBar_GroupVolume);
            this.grpBox_GroupVolume.Location = new System.Drawing.Point(8, 4);
            this.grpBox_GroupVolume.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.grpBox_GroupVolume.Name = "grpBox_GroupVolume";
            this.grpBox_GroupVolume.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.grpBox_GroupVolume.Size = new System.Drawing.Size(316, 50);
            this.grpBox_GroupVolume.TabIndex = 1;
            this.grpBox_GroupVolume.TabStop = false;
            this.grpBox_GroupVolume.Text = "Volume";
            // 
            // lbl_minValue
            // 
            this.lbl_minValue.AutoSize = true;
            this.lbl_minValue.Location = new System.Drawing.Point(7, 21);
            this.lbl_minValue.Name = "lbl_minValue";
            this.lbl_minValue.Size = new System.Drawing.Size(15, 17);
            this.lbl_minValue.TabIndex = 2;
            this.lbl_minValue.Text = "0";
            // 
            // lbl_maxValue
            // 
            this.lbl_maxValue.AutoSize = true;
            this.lbl_maxValue.Location = new System.Drawing.Point(286, 21);
            this.lbl_maxValue.Name = "lbl_maxValue";
            this.lbl_maxValue.Size = new System.Drawing.Size(29, 17);
            this.lbl_maxValue.TabIndex = 2;
            this.lbl_maxValue.Text = "100";
            // 
            // trkBar_GroupVolume
            // 
            this.trkBar_GroupVolume.AutoSize = false;
            this.trkBar_GroupVolume.LargeChange = 1;
            this.trkBar_GroupVolume.Location = new System.Drawing.Point(19, 18);
            this.trkBar_GroupVolume.Margin = new System.Windows.Forms.Padding(0);
            this.trkBar_GroupVolume.Maximum = 100;
            this.trkBar_GroupVolume.Name = "trkBar_GroupVolume";
            this.trkBar_GroupVolume.Size = new System.Drawing.Size(269, 28);
            this.trkBar_GroupVolume.TabIndex = 0;
            this.trkBar_GroupVolume.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trkBar_GroupVolume.Scroll += new System.EventHandler(this.OnVolumeScroll);
            // 
            // btnEnter
            // 
            this.btnEnter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEnter.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnEnter.Location = new System.Drawing.Point(142, 74);
            this.btnEnter.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnEnter.Name = "btnEnter";
            this.btnEnter.Size = new System.Drawing.Size(87, 33);
            this.btnEnter.TabIndex = 2;
            this.btnEnter.Text = "Enter";
            this.btnEnter.UseVisualStyleBackColor = true;
            this.btnEnter.Click += new System.EventHandler(this.btnEnter_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(237, 74);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(87, 33);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // GroupSetVolumeForm
            // 
            this.AcceptButton = this.btnEnter;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(338, 123);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnEnter);
            this.Controls.Add(this.grpBox_GroupVolume);
            this.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Fm_Group_SetVolume";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Set Group Volume";
            this.Load += new System.EventHandler(this.Fm_Group_SetVolume_Load);
            this.grpBox_GroupVolume.ResumeLayout(false);
            this.grpBox_GroupVolume.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trkBar_GroupVolume)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox grpBox_GroupVolume;
        private System.Windows.Forms.Label lbl_minValue;
        private System.Windows.Forms.Label lbl_maxValue;
        private System.Windows.Forms.TrackBar trkBar_GroupVolume;
        private System.Windows.Forms.Button btnEnter;
        private System.Windows.Forms.Button btnCancel;
    }
}
