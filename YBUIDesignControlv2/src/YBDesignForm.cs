/*
 * A container user control with a black background that counts its child controls and holds
 * settings for a grid, a background image and autosize. Counting starts when the Load event
 * attaches the ControlAdded and ControlRemoved handlers, which add or subtract one per event.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using YBUIDesignControl_v2;

namespace YBUIDesignControl_v2
{
    public class YBDesignForm : UserControl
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // YBDesignForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.Name = "YBDesignForm";
            this.ResumeLayout(false);

        }

        #endregion
        #region 属性
        private int g_yb_subcontrol_count;//子控件数量统计
	    /// <summary>
	    /// Read-only: only the ControlAdded and ControlRemoved handlers change the count. Controls
	    /// added before Load are not counted, so with two children added in the constructor and one
	    /// removed after Load it reads -1.
	    /// </summary>
	    [CategoryAttribute("Count")]
        public int YB_SubControl_Count
        {
            get { return g_yb_subcontrol_count; }
        }//子控件数量统计

        //Flase为禁止自动大小，true为自动大小   //暂时功能不能实现
        private bool g_yb_autosize = false;
	    /// <summary>
	    /// The value is only stored; nothing in this class reads it.
	    /// </summary>
	    public bool YB_AutoSize
        {
            get { return g_yb_autosize; }
            set { g_yb_autosize = value; }
        }//Flase为禁止自动大小，true为自动大小

        //背景图显示属性
        private bool g_yb_backgroundimage_visible = true;
	    public bool YB_BackgroudImage_Visible
        {
            get { return g_yb_backgroundimage_visible; }
            set { g_yb_backgroundimage_visible = value; }
        }//背景图显示属性

        //是否显示网格
        private bool g_yb_grid_visible = true;
	    /// <summary>
	    /// Setting this calls Invalidate so the control repaints, whereas the YB_Grid_Color setter
	    /// does not.
	    /// </summary>
	    public bool YB_Grid_Visible
        {
            get { return g_yb_grid_visible; }
            set { g_yb_grid_visible = value; this.Invalidate(); }
        }

        //网格颜色设置
        private Color g_yb_grid_color = Color.Green;
	    public Color YB_Grid_Color
        {
            get { return g_yb_grid_color; }
            set { g_yb_grid_color = value; }
        }
        #endregion
        #region 变量
        //定义画刷
        private TextureBrush g_yb_texturebrush = null;

        //bmp
        private Bitmap g_yb_bmp = null;

        //设置大小
        private int g_yb_x = 0;
        private int g_yb_y = 0;

        //显示边框矩形
        private bool g_yb_show_rect = true;
        #endregion

        #region 构造函数
        public YBDesignForm()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
            YB_Init_Settings();//自带设置
            // The Load handler is what attaches the counting handlers, so YB_SubControl_Count
            // changes only after Load has fired.
            this.Load += new EventHandler(YBDesignForm_Load);

        }//构造函数
        #endregion
        #region 自带设置

        /// <summary>
        /// 自带设置
        /// </summary>
        private void YB_Init_Settings()
        {

            // 为控件添加样式值
            // 给用户界面控件添加样式
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.ContainerControl, true);//容器兼容
            SetStyle(ControlStyles.Selectable, true);

        }//自带设置
        #endregion
        #region Load
        protected void YBDesignForm_Load(object sender, EventArgs e)
        {
            // Attaching the handlers here rather than in the constructor means the count covers
            // only additions and removals made after Load.
            this.ControlAdded += new ControlEventHandler(YBDesignForm_ControlAdded);
            this.ControlRemoved += new ControlEventHandler(YBDesignForm_ControlRemoved);

        }

        void YBDesignForm_ControlRemoved(object sender, ControlEventArgs e)
        {
            g_yb_subcontrol_count--;
        }

        void YBDesignForm_ControlAdded(object sender, ControlEventArgs e)
        {
            g_yb_subcontrol_count++;
        }
        #endregion
    }
}
