/*
 * Provides a sensor panel placeholder for the design surface: a transparent control that paints a
 * white dashed frame and shows an optional caption label in its top-left corner. The YB_X, YB_Y,
 * YB_W and YB_H properties read and write the control's own bounds. The z index, tree node and
 * CsGuid are only stored here, so callers can keep the panel tied to its program entry.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace YBUIDesignControl_v2
{
    public class YBDesignCtrlSensorPanel : UserControl
    {
        private int g_z_index = -1;
        private System.Windows.Forms.TreeNode g_sensorpanel_node = null;
        private string g_yb_csGuid;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label_sensorpanel;


        /// <summary>
        /// InitializeComponent must run first: it sets a black background and a stretched layout,
        /// which YB_DesignCtrl_Init_Settings then replaces with a transparent background and no
        /// layout.
        /// </summary>
        public YBDesignCtrlSensorPanel()
        {
            InitializeComponent();
            YB_DesignCtrl_Init_Settings();
        }

        private void YB_DesignCtrl_Init_Settings()
        {
            // SupportsTransparentBackColor has to be enabled before BackColor is set to
            // Transparent below; otherwise WinForms rejects the transparent color with an
            // exception.
            SetStyle(ControlStyles.ContainerControl
                | ControlStyles.UserPaint
                | ControlStyles.Selectable
                | ControlStyles.SupportsTransparentBackColor
                | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.BackColor = Color.Transparent;
            this.BackgroundImageLayout = ImageLayout.None;
        }

        private void YBDesignCtrlSensorPanel_Load(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// The frame is drawn at Width-1 and Height-1 because the last visible pixel column and row
        /// have those indexes. For a 100 by 100 panel the corners are (0,0), (99,0), (99,99) and
        /// (0,99), visited clockwise and back to the start.
        /// </summary>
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
        public System.Windows.Forms.TreeNode YB_SensorPanel_Node
        {
            set { g_sensorpanel_node = value; }
            get { return g_sensorpanel_node; }
        }

        public string YB_CsGuid
        {
            set { g_yb_csGuid = value; }
            get { return g_yb_csGuid; }
        }


        //lable
        public string Lable_Name
        {
            set { label_sensorpanel.Text = value; }
            // The getter trims the label text, so a name set with spaces around it reads back
            // without them.
            get { return label_sensorpanel.Text.Trim(); }
        }
        public bool Lable_Visable
        {
            set { label_sensorpanel.Visible = value; }
            get { return label_sensorpanel.Visible; }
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
            this.label_sensorpanel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.label_sensorpanel.AutoSize = true;
            this.label_sensorpanel.BackColor = System.Drawing.Color.Transparent;
            this.label_sensorpanel.ForeColor = System.Drawing.Color.White;
            this.label_sensorpanel.Location = new System.Drawing.Point(0, 0);
            this.label_sensorpanel.Name = "label_sensorpanel";
            this.label_sensorpanel.Size = new System.Drawing.Size(0, 12);
            this.label_sensorpanel.TabIndex = 0;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.label_sensorpanel);
            this.Name = "YBDesignCtrlSensorPanel";
            this.Size = new System.Drawing.Size(100, 100);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
