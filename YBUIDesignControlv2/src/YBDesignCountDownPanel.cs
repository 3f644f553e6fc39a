/*
 * A design-surface control for a countdown panel: it draws a dashed white outline and shows a
 * caption label in its top-left corner. The constructor builds the label, then turns on user
 * painting, double buffering and transparency. The position and size properties read and write the
 * control's own bounds directly. The stacking index, tree node and identifier are only stored for
 * other code to read.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using YBUIDesignControl_v2.Program;

namespace YBUIDesignControl_v2
{
    public partial class YBDesignCountDownPanel : UserControl
    {
        private IContainer components;
        private Label label_countdownpanel;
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
            this.label_countdownpanel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label_countdownpanel
            // 
            this.label_countdownpanel.AutoSize = true;
            this.label_countdownpanel.BackColor = System.Drawing.Color.Transparent;
            this.label_countdownpanel.ForeColor = System.Drawing.Color.White;
            this.label_countdownpanel.Location = new System.Drawing.Point(0, 0);
            this.label_countdownpanel.Name = "label_countdownpanel";
            this.label_countdownpanel.Size = new System.Drawing.Size(0, 12);
            this.label_countdownpanel.TabIndex = 0;
            // 
            // YBDesignCountDownPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.label_countdownpanel);
            this.Name = "YBDesignCountDownPanel";
            this.Size = new System.Drawing.Size(100, 100);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Defaults to -1 until assigned; nothing here applies it to the control's actual stacking
        /// order.
        /// </summary>
        private int g_z_index = -1;
        

        /// <summary>
        /// InitializeComponent must run first, because it creates the label and sets a black
        /// background that the settings step then overrides.
        /// </summary>
        public YBDesignCountDownPanel()
        {
            InitializeComponent();

            YB_DesignCtrl_Init_Settings();
        }

        private void YB_DesignCtrl_Init_Settings()
        {

            // SupportsTransparentBackColor has to be enabled before BackColor is set to
            // Transparent, since WinForms throws an ArgumentException for a transparent back color
            // on a control without that style.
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

            // Replaces the Stretch layout set in InitializeComponent, so a background image is
            // drawn at its own size from the top-left corner.
            this.BackgroundImageLayout = ImageLayout.None;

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

            // The far edges use Width - 1 and Height - 1 because pixel coordinates stop one short
            // of the size; for a 100 x 100 control the corners are (0,0), (99,0), (99,99) and
            // (0,99).
            p_start = new Point(0, 0);
            p_top_end = new Point(this.Width - 1, 0);
            p_left_end = new Point(0, this.Height - 1);
            p_right_end = new Point(this.Width - 1, this.Height - 1);

            // The five points trace the top, right, bottom and left edges and return to the start,
            // closing the rectangle.
            e.Graphics.DrawLines(p1, new Point[] { p_start, p_top_end, p_right_end, p_left_end, p_start });

            // Runs after the outline is drawn, so Paint subscribers draw on top of it.
            base.OnPaint(e);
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
        
        /// <summary>
        /// YB_X, YB_Y, YB_W and YB_H forward to Left, Top, Width and Height, so setting any of them
        /// moves or resizes the control at once.
        /// </summary>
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



        private TreeNode g_countdown_node;
        

        public TreeNode YB_CountDownPanel_Node
        {
            get
            {
                return g_countdown_node;
            }
            set
            {
                g_countdown_node = value;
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

        
        /// <summary>
        /// The getter trims the text, so a value set as " A " reads back as "A".
        /// </summary>
        public string Lable_Name
        {
            get
            {
                return label_countdownpanel.Text.Trim();
            }
            set
            {
                label_countdownpanel.Text = value;
            }
        }


        public bool Lable_Visable
        {
            get
            {
                return label_countdownpanel.Visible;
            }
            set
            {
                label_countdownpanel.Visible = value;
            }
        }
    }
}
