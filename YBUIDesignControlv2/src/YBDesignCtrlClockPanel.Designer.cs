using System.Drawing;
using System.Windows.Forms;

namespace YBUIDesignControl_v2
{
    partial class YBDesignCtrlClockPanel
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
            this.label_clockpanel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label_clockpanel
            // 
            this.label_clockpanel.AutoSize = true;
            this.label_clockpanel.BackColor = System.Drawing.Color.Transparent;
            this.label_clockpanel.ForeColor = System.Drawing.Color.White;
            this.label_clockpanel.Location = new System.Drawing.Point(0, 0);
            this.label_clockpanel.Name = "label_clockpanel";
            this.label_clockpanel.Size = new System.Drawing.Size(0, 12);
            this.label_clockpanel.TabIndex = 0;
            // 
            // YBDesignCtrlClockPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.label_clockpanel);
            this.Name = "YBDesignCtrlClockPanel";
            this.Size = new System.Drawing.Size(100, 100);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private int g_z_index = -1;

        public YBDesignCtrlClockPanel()
        {
            InitializeComponent();

            YB_DesignCtrl_Init_Settings();
        }

        private void YB_DesignCtrl_Init_Settings()
        {

            this.SetStyle(
                          ControlStyles.ContainerControl
                          | ControlStyles.UserPaint
                          | ControlStyles.Selectable
                          | ControlStyles.SupportsTransparentBackColor
                          //ControlStyles.Selectable重绘的时候关闭标准化
                          //AllPaintingInWmPaint ：忽略 WM_ERASEBKGND 窗口信息，以减少闪烁。除非使用了双缓冲，否则将 UserPaint 位设置为 true 之外，还必须设置此标志。
                          | ControlStyles.AllPaintingInWmPaint
                          //OptimizedDoubleBuffer ：如果 DoubleBuffer 值为 true，则按照控件的子级进行重绘。如果子控件完全覆盖控件并且不与任何其他子级冲突，则将此标志设置为 true 以避免重绘子级。否则将此标志设置为 false。
                          | ControlStyles.OptimizedDoubleBuffer//双缓冲
                          , true);

            this.BackColor = Color.Transparent;

            this.BackgroundImageLayout = ImageLayout.Stretch;

        }

        public int YB_Z_Index
        {
            get
            {
                return g_z_index;
            }

            set
            {
                g_z_index = value;
            }
        }
        private System.Windows.Forms.TreeNode g_yb_clock_node;
        public System.Windows.Forms.TreeNode YB_ClockPanel_Node
        {
            get
            {
                return g_yb_clock_node;
            }
            set
            {
                g_yb_clock_node = value;
            }
        }
        public int YB_X
        {
            get
            {
                return this.Left;
            }
            set
            {
                this.Left = value;
            }
        }
        public int YB_Y
        {
            get
            {
                return this.Top;
            }
            set
            {
                this.Top = value;
            }
        }

        public int YB_W
        {
            get
            {
                return this.Width;
            }
            set
            {
                this.Width = value;
            }
        }

        public int YB_H
        {
            get
            {
                return this.Height;
            }
            set
            {
                this.Height = value;
            }
        }

        private string g_yb_csGuid;

        public string YB_CsGuid
        {
            get
            {
                return g_yb_csGuid;
            }

            set
            {
                g_yb_csGuid = value;
            }
        }

        private Label label_clockpanel;

        public string Lable_Name
        {
            get
            {
                return label_clockpanel.Text.Trim();
            }
            set
            {
                label_clockpanel.Text = value;
            }
        }

        public bool Lable_Visable
        {
            get
            {
                return label_clockpanel.Visible;
            }
            set
            {
                label_clockpanel.Visible = value;
            }
        }

        protected override void OnPaint(PaintEventArgs e)//重绘方法
        {

            Pen p1 = new Pen(Color.White, 1);
            p1.DashPattern = new float[] { 5, 5 };//设置这两个数值确保是虚线。
            p1.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;

            Point p_start;
            Point p_top_end;
            Point p_left_end;
            Point p_right_end;

            p_start = new Point(0, 0);
            p_top_end = new Point(this.Width - 1, 0);
            p_left_end = new Point(0, this.Height - 1);
            p_right_end = new Point(this.Width - 1, this.Height - 1);

            e.Graphics.DrawLines(p1, new Point[] { p_start, p_top_end, p_right_end, p_left_end, p_start });

            base.OnPaint(e);
        }
    }
}
