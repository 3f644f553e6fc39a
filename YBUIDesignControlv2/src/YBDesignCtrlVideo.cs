/*
 * A 100x100 user control drawn as a white dashed rectangle, with an optional name label in its
 * top-left corner, for placing on a design surface. Its YB_ properties map straight onto size,
 * position and background image, or hold values such as alpha, Z index, a tree node and an id
 * string for other code to read back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

//DesignCtrlVideo视频设计控件

namespace YBUIDesignControl_v2
{
    public class YBDesignCtrlVideo : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label_video;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label_video = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label_video
            // 
            this.label_video.AutoSize = true;
            this.label_video.BackColor = System.Drawing.Color.Transparent;
            this.label_video.ForeColor = System.Drawing.Color.White;
            this.label_video.Location = new System.Drawing.Point(0, 0);
            this.label_video.Name = "label_video";
            this.label_video.Size = new System.Drawing.Size(0, 12);
            this.label_video.TabIndex = 0;
            // 
            // YBDesignCtrlVideo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.label_video);
            this.Name = "YBDesignCtrlVideo";
            this.Size = new System.Drawing.Size(100, 100);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region 构造函数
        /// <summary>
        /// InitializeComponent must run first, so the transparent BackColor set in
        /// YB_DesignCtrl_Init_Settings overrides the black it assigns.
        /// </summary>
        public YBDesignCtrlVideo()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
            YB_DesignCtrl_Init_Settings();//自带设置
        }//构造函数
        #endregion
        #region 自带设置
        /// <summary>
        /// 自带设置
        /// </summary>
        private void YB_DesignCtrl_Init_Settings()
        {
            // 为控件添加样式值
            // 双击缓冲
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            // UserPaint together with AllPaintingInWmPaint sends all drawing through OnPaint, and
            // double buffering reduces flicker on repaint.
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.ContainerControl, true);//容器兼容
            SetStyle(ControlStyles.Selectable, true);
            // SupportsTransparentBackColor has to be enabled before the next line, because
            // WinForms rejects Color.Transparent as a BackColor without it.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = Color.Transparent;

        }//自带设置
        #endregion

        #region 绘制外边框 虚线矩形
        protected override void OnPaint(PaintEventArgs e)
        {
            //使用虚线线段画
            Pen pen = new Pen(Color.White, 1);
            pen.DashPattern = new float[] { 5, 5 }; 
            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
            Point pStart = new Point(0, 0);
            // Coordinates stop at Width - 1 and Height - 1 so the right and bottom lines fall on
            // the last pixel inside the client area; at Width 100 the right line is drawn at x =
            // 99.
            Point pEnd = new Point(this.Width - 1, 0);
            Point pStart2 = new Point(0, this.Height - 1);
            Point pEnd2 = new Point(this.Width - 1, this.Height - 1);
            Point[] points = {
                              pStart,//第1个点
                              pEnd,   //第2个点
                             pEnd2,   //第3个点
                             pStart2, //第4个点
                             pStart   //第5个点，因为是要矩形四边都有线，要回到原点，形成闭合的矩形
                             };
            e.Graphics.DrawLines(pen, points);

            // base.OnPaint runs after the border is drawn, so any Paint event handlers draw on top
            // of it.
            base.OnPaint(e);
        }
        #endregion

        #region Video的一些属性
        /// <summary>
        /// 视频透明度 当前不能实现透明度功能
        /// 默认显示视频的透明度为255
        /// 设置的时候是按照255的比例来换算的
        /// </summary>
        private int g_yb_alpha = 255;
        /// <summary>
        /// The value is only stored; OnPaint does not use it.
        /// </summary>
        public int YB_Video_Alapa
        {
            get { return g_yb_alpha; }
            set { g_yb_alpha = value; }
        }               

        //窗口大小
        public int YB_W
        {
            get { return this.Width; }
            set { this.Width = value; }
        }
        public int YB_H
        {
            get { return this.Height; }
            set { this.Height = value; }
        }
        //窗口位置坐标
        public int YB_X
        {
            get { return this.Left; }
            set { this.Left = value; }
        }
        public int YB_Y
        {
            get { return this.Top; }
            set { this.Top = value; }
        }

        //屏幕打开时候的图片,本机分辨率大小 缩放适
        public Image YB_Image
        {
            get { return g_yb_image; }
            // Assigns both the field and BackgroundImage, which the Stretch layout scales to the
            // control's size.
            set { this.BackgroundImage = g_yb_image = value; }
        }
        private Image g_yb_image;

        //子节点叠加结构，即Z-order
        private int g_z_index = -1;
        /// <summary>
        /// Defaults to -1; this class only stores the value and does not reorder controls from it.
        /// </summary>
        public int YB_Z_Index
        {
            get { return g_z_index; }
            set { g_z_index = value; }
        }



        /// <summary>
        /// TreeNode
        /// </summary>
        private TreeNode g_yb_video_node;
        public TreeNode YB_Video_Node
        {
            get { return g_yb_video_node; }
            set { g_yb_video_node = value; }
        }
        private string g_yb_csGuid = null;
        public string YB_CsGuid
        {
            get { return g_yb_csGuid; }
            set { g_yb_csGuid = value; }
        }

        //标签名称显示
        public string Lable_Name
        {
            // The getter trims, so a name set with surrounding spaces reads back without them.
            get { return label_video.Text.Trim(); }
            set { label_video.Text = value; }
        }
        //标签开关
        public bool Lable_Visable
        {
            get { return label_video.Visible; }
            set { label_video.Visible = value; }
        }  
        #endregion


        
    }//YBDesignCtrlVideo
}
