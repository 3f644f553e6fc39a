/*
 * Provides a text panel placeholder on the design surface: a control with a caption label at its
 * top-left and a white dashed border drawn in OnPaint. Unlike the sensor, temperature and time
 * panels, its constructor runs only InitializeComponent, so the control keeps the black background
 * set there and the style method below is not called from it. The bounds properties forward to the
 * control's own Left, Top, Width and Height, while the z index, tree node and CsGuid are plain
 * stored values.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace YBUIDesignControl_v2
{
    public class YBDesignCtrlTextPanel : UserControl
    {
        /// <summary>
        /// z序
        /// </summary>
        private int g_z_index = -1;

        /// <summary>
        /// 绑定到树节点
        /// </summary>
        private System.Windows.Forms.TreeNode g_yb_text_node = null;

        /// <summary>
        /// 创建一个对应C\S控件的GUID
        /// </summary>
        private string g_yb_csGuid;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label_textpanel;

        public YBDesignCtrlTextPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 不知道是不是被删除了，找了一下没找到接口
        /// </summary>
        private void YB_DesignCtrl_Init_Settings()
        {
            // When this runs, the transparent color is accepted only because
            // SupportsTransparentBackColor is enabled in this same call first. It selects a
            // stretched background layout, where the sibling panels choose None.
            SetStyle(ControlStyles.ContainerControl
                | ControlStyles.UserPaint
                | ControlStyles.Selectable
                | ControlStyles.SupportsTransparentBackColor
                | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.BackColor = Color.Transparent;
            this.BackgroundImageLayout = ImageLayout.Stretch;
        }

        private void YBDesignCtrlTextPanel_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 层次ID
        /// </summary>
        public int YB_Z_Index
        {
            set { g_z_index = value; }
            get { return g_z_index; }
        }
        /// <summary>
        /// 树节点
        /// </summary>
        public System.Windows.Forms.TreeNode YB_TextPanel_Node
        {
            set { g_yb_text_node = value; }
            get { return g_yb_text_node; }
        }
        /// <summary>
        /// x
        /// </summary>
        public int YB_X
        {
            set { this.Left = value; }
            get { return this.Left; }
        }
        /// <summary>
        /// y
        /// </summary>
        public int YB_Y
        {
            set { this.Top = value; }
            get { return this.Top; }
        }
        /// <summary>
        /// w
        /// </summary>
        public int YB_W
        {
            set { this.Width = value; }
            get { return this.Width; }
        }
        /// <summary>
        /// H
        /// </summary>
        public int YB_H
        {
            set { this.Height = value; }
            get { return this.Height; }
        }
        /// <summary>
        /// 唯一标识
        /// </summary>
        public string YB_CsGuid
        {
            set { g_yb_csGuid = value; }
            get { return g_yb_csGuid; }
        }
        //lable-节目名称显示
        public string Lable_Name
        {
            set { label_textpanel.Text = value; }
            // Reading trims surrounding spaces, so a name set as " News " reads back as "News".
            get { return label_textpanel.Text.Trim(); }
        }
        public bool Lable_Visable
        {
            set { label_textpanel.Visible = value; }
            get { return label_textpanel.Visible; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {//画虚线
            Pen p = new Pen(Color.White, 1);
            p.DashPattern = new float[] { 5, 5 };//虚线样式：实5虚5(值越大线条越长,后面的尽量相同)
            p.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
            //这个Point是练习控件里面有方框的，我把方框虚线搞出来
            Point p1 = new Point(0, 0);
            // Width-1 and Height-1 are the last pixel column and row. A 200 by 50 panel gets
            // corners at (0,0), (199,0), (199,49) and (0,49), joined clockwise and closed back to
            // the origin.
            Point p2 = new Point(this.Width - 1, 0);
            Point p3 = new Point(0, this.Height - 1);
            Point p4 = new Point(this.Width - 1, this.Height - 1);
            e.Graphics.DrawLines(p, new Point[] { p1, p2, p4, p3, p1 });
            base.OnPaint(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// No Size is set here, so the panel starts at the UserControl default size; the Load event
        /// is wired to an empty handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.label_textpanel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.label_textpanel.AutoSize = true;
            this.label_textpanel.BackColor = System.Drawing.Color.Transparent;
            this.label_textpanel.ForeColor = System.Drawing.Color.White;
            this.label_textpanel.Location = new System.Drawing.Point(0, 0);
            this.label_textpanel.Name = "label_textpanel";
            this.label_textpanel.Size = new System.Drawing.Size(0, 12);
            this.label_textpanel.TabIndex = 0;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.label_textpanel);
            this.Name = "YBDesignCtrlTextPanel";
            this.Load += new System.EventHandler(this.YBDesignCtrlTextPanel_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
