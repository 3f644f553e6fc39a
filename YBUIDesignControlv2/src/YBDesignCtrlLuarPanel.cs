/*
 * Draws a dashed white border around a user control, shows an optional label, and exposes its
 * position and size as YB_X, YB_Y, YB_W and YB_H, along with a z-index, a tree node and a guid
 * string that callers set and read back. OnRefreshLunarPanel calls OnPreviewLunarPanel, which
 * packs a TimeType's font, time-offset, text and colour settings into a
 * YBObjectPreview.YBPLuarInfo record. If a bitmap comes back, it is scaled by the zoom factor and
 * becomes the background image.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using Alrerel.Xml;

namespace YBUIDesignControl_v2
{
    public partial class YBDesignCtrlLuarPanel : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Starts at -1 until a caller assigns a z-order through YB_Z_Index.
        /// </summary>
        private int g_z_index = -1;
        private TreeNode g_luarpanel_node = null;
        private String g_yb_csGuid = "";

       
        public YBDesignCtrlLuarPanel()
        {
            // InitializeComponent sets BackColor to Black first, so the settings call must follow
            // it for its Transparent back colour to take effect.
            InitializeComponent();
            YB_DesignCtrl_Init_Settings();
        }

        /// <summary>
        /// SupportsTransparentBackColor is enabled before BackColor is set to Transparent, because
        /// WinForms rejects a transparent back colour on a control without that style.
        /// </summary>
        private void YB_DesignCtrl_Init_Settings()
        {
            // 设置 luarpanel Control的基础属性
            this.SetStyle(System.Windows.Forms.ControlStyles.ContainerControl | System.Windows.Forms.ControlStyles.UserPaint | System.Windows.Forms.ControlStyles.Selectable | System.Windows.Forms.ControlStyles.SupportsTransparentBackColor | System.Windows.Forms.ControlStyles.AllPaintingInWmPaint | System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);

            this.BackColor = System.Drawing.Color.Transparent;

            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
        }

        private void YBDesignCtrlLuarPanel_Load(object sender, EventArgs e)
        {

        }


        
        //C# WinForm绘制虚线边框方法整理
        //C# WinForm DrawLine and DashPattern draw dashed line.
        protected override void OnPaint(PaintEventArgs e)
        {

            
            // A 5-pixel dash followed by a 5-pixel gap gives the border its dotted look.
            Pen p = new Pen(Color.White, 1);
            p.DashPattern = new float[] { 5, 5 };  // 定义虚线 - 5:虚线段,5:空白段
            p.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;  // 设置样式

            Point LeftTop, RightTop, RightBottom, LeftBottom;

            LeftTop = new Point(0, 0);
            // The right and bottom edges use Width - 1 and Height - 1 so the line stays inside the
            // client area; for example, a 100x100 control has its corners at 0 and 99.
            RightTop = new Point(this.Width - 1, 0);
            LeftBottom = new Point(0, this.Height - 1);
            RightBottom = new Point(this.Width - 1, this.Height - 1);

            // Five points are passed, ending back at LeftTop, so the fourth side is drawn and the
            // rectangle closes.
            e.Graphics.DrawLines(p, new Point[] { LeftTop, RightTop, RightBottom, LeftBottom, LeftTop });
            // End of Rectangle
            
            base.OnPaint(e);
        }

        #region 设备属性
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
        /// YB_X, YB_Y, YB_W and YB_H read and write the control's own Left, Top, Width and Height,
        /// so setting them moves or resizes the control at once.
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
        #endregion

        public TreeNode YB_LuarPanel_Node
        {
            get
            {
                return g_luarpanel_node;
            }
            set
            {
                g_luarpanel_node = value;
            }
        }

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

        public string Lable_Name
        {
            get
            {
                // Returns the label text with surrounding whitespace trimmed, while the setter
                // stores the value unchanged.
                return label_luarpanel.Text.Trim();
            }
            set
            {
                label_luarpanel.Text = value;
            }
        }

        public bool Lable_Visable
        {
            get
            {
                return label_luarpanel.Visible;
            }
            set
            {
                label_luarpanel.Visible = value;
            }
        }

        /// <summary>
        /// Drops the first two characters, such as a 0x prefix, and parses the rest as hex ARGB;
        /// for example, "0xff000000" becomes ff000000, which gives alpha 255 with red, green and
        /// blue at 0, which is opaque black. Null input or input shorter than two characters
        /// returns Black.
        /// </summary>
        public static Color YB_Convert_HexString_To_Color(string yb_color_hexstring)
        {
            if( null == yb_color_hexstring || yb_color_hexstring.Length < 2)
            {
                return Color.Black;
            }

            yb_color_hexstring = yb_color_hexstring.Substring(2);
            Int32 val = System.Convert.ToInt32(yb_color_hexstring, 16);
            return Color.FromArgb(val);
        }

        private String GetFontName(String fontname)
        {
            // Only an exact empty string is replaced by this default font name; null is returned
            // as is.
            String yb_ret = "宋体";

            if( fontname == "")
            {
                return yb_ret;
            }

            return fontname;
        }

        public Bitmap OnPreviewLunarPanel(TimeType yb_luarpanel, int firstadd)
        {
            Bitmap img = null;
            YBObjectPreview.YBPLuarInfo yb_luainfo = new YBObjectPreview.YBPLuarInfo();
            yb_luainfo.w = yb_luarpanel.w;
            yb_luainfo.h = yb_luarpanel.h;
            Color bk_color = YB_Convert_HexString_To_Color("0xff000000"); //默认是黑色背景
            // Colours are handed over as packed ARGB integers, and the bool settings below are
            // converted to 0 or 1.
            yb_luainfo.bg_color = bk_color.ToArgb();

            // The font name and fixed text are copied into unmanaged UTF-16 memory, and the record
            // holds those pointers.
            yb_luainfo.font_name = System.Runtime.InteropServices.Marshal.StringToHGlobalUni(GetFontName(yb_luarpanel.font));
            yb_luainfo.font_size = yb_luarpanel.font_size;
            yb_luainfo.font_bold = System.Convert.ToInt32(yb_luarpanel.font_bold);
            yb_luainfo.font_italic = System.Convert.ToInt32(yb_luarpanel.font_italic);
            yb_luainfo.font_underline = System.Convert.ToInt32(yb_luarpanel.font_underline);            
            yb_luainfo.timediff_flag = System.Convert.ToInt32(yb_luarpanel.timediff_flag);
            yb_luainfo.timediff_hour = yb_luarpanel.timediff_hour;
            yb_luainfo.timediff_min = yb_luarpanel.timediff_min;
            yb_luainfo.singleshow = System.Convert.ToInt32(yb_luarpanel.display_style);
            yb_luainfo.alignshow = System.Convert.ToInt32(yb_luarpanel.font_alignment);
            yb_luainfo.usetxt = System.Convert.ToInt32(yb_luarpanel.dispaly_fixed_text);
            yb_luainfo.inputtxt = System.Runtime.InteropServices.Marshal.StringToHGlobalUni(yb_luarpanel.fixed_text);
            yb_luainfo.inputtxtcolor = YB_Convert_HexString_To_Color(yb_luarpanel.fixed_text_color).ToArgb();
            yb_luainfo.reslt_w = 0;
            yb_luainfo.reslt_h = 0;

            // A positive result width is written back into the caller's TimeType; a positive
            // height is written back only when firstadd is 1.
            if (yb_luainfo.reslt_w > 0)
            {
                yb_luarpanel.w = yb_luainfo.reslt_w;
            }
            // 第一次添加获取系统合适高度
            if (firstadd == 1 && yb_luainfo.reslt_h > 0)
            {
                yb_luarpanel.h = yb_luainfo.reslt_h;
            }

            return img;            
        }

        public void OnRefreshLunarPanel(TimeType timeType, int firstAdd, double yb_zoom_times)
        {
            Bitmap mBit = OnPreviewLunarPanel(timeType, firstAdd);
            // With no preview bitmap, the current background image is left untouched.
            if (mBit == null)
            {
                return;
            }


            // The casts truncate; for example, a 101-pixel width at zoom 0.75 gives 75.75, which
            // becomes 75. Because BackgroundImageLayout is None, the scaled copy is drawn at its
            // own size from the top-left corner.
            int w = (int)(mBit.Width * yb_zoom_times);
            int h = (int)(mBit.Height * yb_zoom_times);
            this.BackgroundImage = new Bitmap(mBit, new Size(w, h));
            
        }

    }


   
}
