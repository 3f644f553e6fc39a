/*
 * A user control that shows a humidity label on a transparent area framed by a white dashed
 * border, and exposes its position, size, stacking value, tree node, identifier and label text as
 * YB_ and Lable_ properties. Position and size map onto the control's own Left, Top, Width and
 * Height, while the stacking value, node and identifier are only kept in fields. The constructor
 * runs the designer setup first so the style settings then replace the designer's black background
 * and stretched image layout.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace YBUIDesignControl_v2
{
    public partial class YBDesignCtrlHumidity : UserControl
    {
        public YBDesignCtrlHumidity()
        {

            InitializeComponent();
            YB_DesignCtrl_Init_Settings();
        }
        private void YB_DesignCtrl_Init_Settings()
        {
            // SupportsTransparentBackColor has to be on before BackColor is set to
            // Color.Transparent below, or WinForms rejects that color.
            this.SetStyle(ControlStyles.ContainerControl | ControlStyles.UserPaint | ControlStyles.Selectable |
                   
                   ControlStyles.SupportsTransparentBackColor |
                    ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.BackColor = Color.Transparent;
            this.BackgroundImageLayout = ImageLayout.None;
        }

        private void YBDesignCtrlTemperature_Load(object sender, EventArgs e)
        {

        }
        protected override void OnPaint(PaintEventArgs e)
        {
            Pen penDashed = new Pen(Color.White, 1f);
            // Draws 5 units and skips 5; with this 1-pixel pen that is 5 pixels on, 5 off.
            penDashed.DashPattern = new float[] { 5, 5 };
            penDashed.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;

            Point point1 = new Point(0, 0);
            // Using Width - 1 and Height - 1 keeps the border on the last visible pixel: a 100 x
            // 100 control gives the path (0,0), (99,0), (99,99), (0,99), (0,0).
            Point point2 = new Point(this.Width - 1, 0);
            Point point3 = new Point(0, this.Height - 1);
            Point point4 = new Point(this.Width - 1, this.Height - 1);

            e.Graphics.DrawLines(penDashed, new Point[] { point1, point2, point4, point3, point1 });

            base.OnPaint(e);
        }
        public int YB_Z_Index
        {
            get
            {
                // Defaults to -1 until set; it is only stored and does not change the control's
                // stacking.
                return g_z_index;
            }
            set
            {
                g_z_index = value;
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
        public TreeNode YB_TemperaturePanel_Node
        {
            get
            {
                return g_humiditypanel_node;
            }
            set
            {
                g_humiditypanel_node = value;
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
                // Returns the trimmed text, so a name set with surrounding spaces reads back
                // without them.
                return label_humidity.Text.Trim();
            }
            set
            {

                label_humidity.Text = value;
            }
        }

        public bool Lable_Visable
        {
            get
            {
                return label_humidity.Visible;
            }
            set
            {
                label_humidity.Visible = value;
            }
        }
    }
}
