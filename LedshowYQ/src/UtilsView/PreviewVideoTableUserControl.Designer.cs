namespace LedshowYQ.UtilsView
{
    partial class PreviewVideoTableUserControl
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreviewVideoTableUserControl));
            this.picLabel = new System.Windows.Forms.Label();
            this.convertProgressBar = new System.Windows.Forms.ProgressBar();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.selectPictureBox = new System.Windows.Forms.PictureBox();
            this.extensionLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.selectPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // picLabel
            // 
            this.picLabel.BackColor = System.Drawing.Color.Transparent;
            this.picLabel.Font = new System.Drawing.Font("DengXian", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.picLabel.Location = new System.Drawing.Point(0, 0);
            this.picLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.picLabel.Name = "picLabel";
            this.picLabel.Size = new System.Drawing.Size(90, 48);
            this.picLabel.TabIndex = 0;
            this.picLabel.Click += new System.EventHandler(this.OnClick);
            this.picLabel.DoubleClick += new System.EventHandler(this.OnDobleClick);
            this.picLabel.MouseLeave += new System.EventHandler(this.OnMouseLeave);
            this.picLabel.MouseHover += new System.EventHandler(this.OnMouseHover);
            // 
            // convertProgressBar
            // 
            this.convertProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.convertProgressBar.Location = new System.Drawing.Point(0, 40);
            this.convertProgressBar.Margin = new System.Windows.Forms.Padding(2);
            this.convertProgressBar.Name = "convertProgressBar";
            this.convertProgressBar.Size = new System.Drawing.Size(90, 8);
            this.convertProgressBar.TabIndex = 2;
            this.convertProgressBar.Visible = false;
            // 
            // selectPictureBox
            // 
            this.selectPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.selectPictureBox.BackColor = System.Drawing.SystemColors.Control;
            this.selectPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("selectPictureBox.Image")));
            this.selectPictureBox.Location = new System.Drawing.Point(81, 0);
            this.selectPictureBox.Margin = new System.Windows.Forms.Padding(2);
            this.selectPictureBox.Name = "selectPictureBox";
            this.selectPictureBox.Size = new System.Drawing.Size(10, 9);
            this.selectPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.selectPictureBox.TabIndex = 9;
            this.selectPictureBox.TabStop = false;
            // 
            // extensionLabel
            // 
            this.extensionLabel.AutoSize = true;
            this.extensionLabel.BackColor = System.Drawing.Color.Black;
            this.extensionLabel.Font = new System.Drawing.Font("Calibri", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.extensionLabel.ForeColor = System.Drawing.Color.White;
            this.extensionLabel.Location = new System.Drawing.Point(0, 0);
            this.extensionLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.extensionLabel.Name = "extensionLabel";
            this.extensionLabel.Size = new System.Drawing.Size(0, 11);
            this.extensionLabel.TabIndex = 10;
            // 
            // PreviewVideoTableUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.extensionLabel);
            this.Controls.Add(this.selectPictureBox);
            this.Controls.Add(this.convertProgressBar);
            this.Controls.Add(this.picLabel);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "PreviewVideoTableUserControl";
            this.Size = new System.Drawing.Size(90, 48);
            ((System.ComponentModel.ISupportInitialize)(this.selectPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label picLabel;
        private System.Windows.Forms.ProgressBar convertProgressBar;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.PictureBox selectPictureBox;
        private System.Windows.Forms.Label extensionLabel;

    }
}
