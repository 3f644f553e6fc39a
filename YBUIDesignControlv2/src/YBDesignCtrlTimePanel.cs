/*
 * Provides the time panel on the design surface. Besides the dashed frame, caption label and
 * bounds properties it shares with the other panels, it renders a preview of the configured clock
 * through YBObjectPreview and shows it as the control's background. RefreshTimePanel drives the
 * path: PreviewTimePanel turns a TimeType into a YBPTimeInfo, converting hex color strings and
 * numeric format strings on the way. The preview library then returns a bitmap and a panel size,
 * and the control is resized by the zoom factor and given a scaled copy of that bitmap.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Alrerel.Xml;

namespace YBUIDesignControl_v2
{
    public partial class YBDesignCtrlTimePanel : UserControl
    {
        private int g_z_index = -1;
        private System.Windows.Forms.TreeNode g_timepanel_node = null;
        private string g_yb_csGuid;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label_timepanel;


        /// <summary>
        /// The style settings run after InitializeComponent, so transparency replaces the black
        /// background set there.
        /// </summary>
        public YBDesignCtrlTimePanel()
        {
            InitializeComponent();
            YB_DesignCtrl_Init_Settings();
        }

        private void YB_DesignCtrl_Init_Settings()
        {
            SetStyle(ControlStyles.ContainerControl
                | ControlStyles.UserPaint
                | ControlStyles.Selectable
                | ControlStyles.SupportsTransparentBackColor
                | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.BackColor = Color.Transparent;
            this.BackgroundImageLayout = ImageLayout.None;
        }

        private void YBDesignCtrlTimePanel_Load(object sender, EventArgs e)
        {

        }


        protected override void OnPaint(PaintEventArgs e)
        {//画虚线
            Pen p = new Pen(Color.White, 1);
            p.DashPattern = new float[] { 5, 5 };//虚线样式：实5虚5(值越大线条越长,后面的尽量相同)
            p.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
            //这个Point是练习控件里面有方框的，我把方框虚线搞出来
            Point p1 = new Point(0, 0);
            Point p2 = new Point(this.Width - 1, 0);
            Point p3 = new Point(0, this.Height - 1);
            Point p4 = new Point(this.Width - 1, this.Height - 1);
            e.Graphics.DrawLines(p, new Point[] { p1, p2, p4, p3, p1 });
            base.OnPaint(e);
        }


        public int YB_Z_Index
        {
            set { g_z_index = value; }
            get { return g_z_index; }
        }

        public int YB_X
        {
            set { this.Left = value; }
            get { return this.Left; }
        }

        public int YB_Y
        {
            set { this.Top = value; }
            get { return this.Top; }
        }

        public int YB_W
        {
            set { this.Width = value; }
            get { return this.Width; }
        }

        public int YB_H
        {
            set { this.Height = value; }
            get { return this.Height; }
        }
        public System.Windows.Forms.TreeNode YB_TimePanel_Node
        {
            set { g_timepanel_node = value; }
            get { return g_timepanel_node; }
        }
        public string YB_CsGuid
        {
            set { g_yb_csGuid = value; }
            get { return g_yb_csGuid; }
        }

        //lable
        public string Lable_Name
        {
            set { label_timepanel.Text = value; }
            get { return label_timepanel.Text.Trim(); }
        }
        public bool Lable_Visable
        {
            set { label_timepanel.Visible = value; }
            get { return label_timepanel.Visible; }
        }

        /// <summary>
        /// 将一个16进制的string转换成一个Color
        /// </summary>
        /// <param name="yb_color_hexstring"></param>
        /// <returns></returns>
        public static Color YB_Convert_HexString_To_Color(string yb_color_hexstring)
        {
            // Null, or a string shorter than two characters, falls back to black. Anything longer
            // has its first two characters dropped as a prefix, so the rest must be hex digits or
            // Convert.ToInt32 throws a FormatException.
            if (yb_color_hexstring == null || yb_color_hexstring.Length < 2)
            {
                return Color.Black;
            }

            yb_color_hexstring = yb_color_hexstring.Substring(2);
            int color_value = Convert.ToInt32(yb_color_hexstring, 16);
            // The parsed integer is read as AARRGGBB. "0xff000000" becomes 0xFF000000, which fits
            // an Int32 as -16777216 and gives opaque black, while a six-digit "0xff0000" leaves
            // alpha at 0 and gives a fully transparent red.
            return Color.FromArgb(color_value);
        }

        private string GetFontName(string fontname)
        {
            string defaultName = "宋体";
            // Only the empty string falls back to the default font name; null is returned
            // unchanged.
            if (fontname == "")
            {
                return defaultName;
            }
            else
            {
                return fontname;
            }
        }

        /// <summary>
        /// Renders the time panel's date, week and time parts through the preview library, as the
        /// lunar panel does; size is the panel size the library computed for them.
        /// </summary>
        private Bitmap PreviewTimePanel(TimeType timeType, int firstAdd, out Size size)
        {
            YBObjectPreview.YBPTimeInfo timeInfo = new YBObjectPreview.YBPTimeInfo();
            timeInfo.w = timeType.w;
            timeInfo.h = timeType.h;
            // The preview background is always opaque black, whatever colors the TimeType holds.
            timeInfo.bg_color = YB_Convert_HexString_To_Color("0xff000000").ToArgb();
            // The font name and fixed text are copied into unmanaged memory as UTF-16 strings,
            // because the info structure carries them as pointers.
            timeInfo.font_name = System.Runtime.InteropServices.Marshal.StringToHGlobalUni(GetFontName(timeType.font));
            timeInfo.font_size = timeType.font_size;
            timeInfo.font_bold = timeType.font_bold;
            timeInfo.font_italic = timeType.font_italic;
            timeInfo.font_underline = timeType.font_underline;
            timeInfo.timediff_flag = timeType.timediff_flag;
            timeInfo.timediff_hour = timeType.timediff_hour;
            timeInfo.timediff_min = timeType.timediff_min;
            timeInfo.singleshow = timeType.display_style;
            timeInfo.alignshow = timeType.font_alignment;
            timeInfo.usetxt = timeType.dispaly_fixed_text;
            timeInfo.inputtxt = System.Runtime.InteropServices.Marshal.StringToHGlobalUni(timeType.fixed_text);
            timeInfo.inputtxtcolor = YB_Convert_HexString_To_Color(timeType.fixed_text_color).ToArgb();
            timeInfo.useymd = timeType.ymd_enable;
            // Each format string is parsed as a whole number: null or empty selects style 0, and
            // non-numeric text throws a FormatException.
            timeInfo.ymdstyle = string.IsNullOrEmpty(timeType.ymd_format) ? 0 : int.Parse(timeType.ymd_format);
            timeInfo.ymdcolor = YB_Convert_HexString_To_Color(timeType.ymd_color).ToArgb();
            timeInfo.useweek = timeType.week_enable;
            timeInfo.weekstyle = string.IsNullOrEmpty(timeType.week_format) ? 0 : int.Parse(timeType.week_format);
            timeInfo.weekcolor = YB_Convert_HexString_To_Color(timeType.week_color).ToArgb();
            timeInfo.usehns = timeType.time_enable;
            timeInfo.hnsstyle = string.IsNullOrEmpty(timeType.time_format) ? 0 : int.Parse(timeType.time_format);
            timeInfo.hnscolor = YB_Convert_HexString_To_Color(timeType.time_color).ToArgb();
            Bitmap bmp;
            YBObjectPreview.YBPTimeUnit[] timeUnits;
            // firstAdd is passed through unchanged. The per-unit layout the library returns in
            // timeUnits is discarded, and only the bitmap and the panel size are used.
            YBObjectPreview.YBObjPreview.YB_Led_Preview_TimePanel(timeInfo, out bmp, firstAdd, out timeUnits, out size);
            return bmp;
        }

        /// <summary>
        /// 刷新时间显示内容
        /// </summary>
        /// <param name="zoomTimes">缩放倍数</param>
        public void RefreshTimePanel(TimeType timeType, int firstAdd, double zoomTimes)
        {
            //根据时间类型和添加次序刷新时间预览图
            Size panelSize = new Size(0, 0);
            Bitmap preview = PreviewTimePanel(timeType, firstAdd, out panelSize);
            // The file name is always 1.bmp in the temp folder, whose path from GetTempPath ends
            // with a separator, so each refresh overwrites the same file. The data is written in
            // JPEG format despite the extension.
            string path = System.IO.Path.GetTempPath() + 1.ToString() + ".bmp";

            preview.Save(path, System.Drawing.Imaging.ImageFormat.Jpeg);
            // The cast truncates: a 101 by 33 preview at zoom 1.5 gives 151.5 and 49.5, so the
            // control becomes 151 by 49.
            int zoomedWidth = (int)(panelSize.Width * zoomTimes);
            int zoomedHeight = (int)(panelSize.Height * zoomTimes);
            this.Width = zoomedWidth;
            this.Height = zoomedHeight;

            // The background is a resized copy at the zoomed size, so with layout None it fills
            // the control exactly from its top-left corner.
            this.BackgroundImage = new Bitmap(preview, new Size(zoomedWidth, zoomedHeight));
        }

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
            this.label_timepanel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.label_timepanel.AutoSize = true;
            this.label_timepanel.BackColor = System.Drawing.Color.Transparent;
            this.label_timepanel.ForeColor = System.Drawing.Color.White;
            this.label_timepanel.Location = new System.Drawing.Point(0, 0);
            this.label_timepanel.Name = "label_timepanel";
            this.label_timepanel.Size = new System.Drawing.Size(0, 12);
            this.label_timepanel.TabIndex = 0;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Controls.Add(this.label_timepanel);
            this.Name = "YBDesignCtrlTimePanel";
            this.Size = new System.Drawing.Size(100, 100);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
