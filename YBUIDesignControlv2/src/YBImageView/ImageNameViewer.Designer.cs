namespace YBUIDesignControl_v2.YBImageView
{
    partial class ImageNameViewer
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lbl_name = new System.Windows.Forms.Label();
            this.imageViewer1 = new YBUIDesignControl_v2.YBImageView.ImageViewer();
            this.SuspendLayout();
            // 
            // lbl_name
            // 
            this.lbl_name.AutoSize = true;
            this.lbl_name.BackColor = System.Drawing.Color.Transparent;
            this.lbl_name.Location = new System.Drawing.Point(48, 153);
            this.lbl_name.Name = "lbl_name";
            this.lbl_name.Size = new System.Drawing.Size(0, 12);
            this.lbl_name.TabIndex = 1;
            this.lbl_name.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ImageNameViewer_MouseClick);
            // 
            // imageViewer1
            // 
            this.imageViewer1.BackColor = System.Drawing.Color.Transparent;
            this.imageViewer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.imageViewer1.Image = null;
            this.imageViewer1.ImageLocation = null;
            this.imageViewer1.IsActive = false;
            this.imageViewer1.IsThumbnail = false;
            this.imageViewer1.Lable_Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.imageViewer1.Lable_FontColor = System.Drawing.SystemColors.ControlText;
            this.imageViewer1.Lable_Name = "";
            this.imageViewer1.Location = new System.Drawing.Point(0, 0);
            this.imageViewer1.Name = "imageViewer1";
            this.imageViewer1.Size = new System.Drawing.Size(148, 148);
            this.imageViewer1.TabIndex = 0;
            this.imageViewer1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ImageNameViewer_MouseClick);
            // 
            // ImageNameViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbl_name);
            this.Controls.Add(this.imageViewer1);
            this.Name = "ImageNameViewer";
            this.Size = new System.Drawing.Size(148, 170);
            this.Load += new System.EventHandler(this.ImageNameViewer_Load);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ImageNameViewer_MouseClick);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ImageViewer _imgViewer;
        private System.Windows.Forms.Label lbl_name;
        private ImageViewer imageViewer1;

        public ImageViewer YB_ImageViewer
        {
            get { return _imgViewer; }
            set
            {
                _imgViewer = value;
                Reset_ImageViewer(_imgViewer);
            }
        }

        public void Reset_ImageViewer(ImageViewer imgViewer)
        {
            imageViewer1.Lable_Name = "";
            imageViewer1.Lable_FontColor = System.Drawing.Color.Red;
            imageViewer1.Dock=System.Windows.Forms.DockStyle.Top;
            imageViewer1.LoadImage(imgViewer.Tag.ToString(),256,256);
            imageViewer1.Width = imgViewer.Width;
            imageViewer1.Height = imgViewer.Height;
            imageViewer1.IsThumbnail = true;
            imageViewer1.BackColor = System.Drawing.Color.Transparent;
            this.Width = imgViewer.Width;
            this.Height = imgViewer.Height + 22;
        }

        public void ReLoad_ImgageFile(string file)
        {
            imageViewer1.LoadImage(file, 256, 256);
            imageViewer1.Invalidate();

        }

        public bool YB_ImageViewer_Active
        {
            get { return imageViewer1.IsActive; }
            set 
            {
                imageViewer1.IsActive = value;
            }
        }

        private string _name = "";
        public string YB_Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
                lbl_name.Text = _name;
                Reset_Label_Location();
            }
        }

        public System.Drawing.Font Lable_Font
        {
            get
            {
                return lbl_name.Font;
            }
            set
            {
                lbl_name.Font = value;
            }
        }

        private void Reset_Label_Location()
        {
            int W = this.Width;
            int lableW = lbl_name.Width;
            lbl_name.Left = (W - lableW)/2;
            lbl_name.Top = this.Height - 22 + 5;
        }
    }
}
