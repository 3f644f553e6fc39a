/*
 * A user control whose only child is a TreePanelView filling it; the field is internal so the main
 * form can enable the tree and read its selection.
 */
using System.Drawing;
using System.Windows.Forms;
using LedshowYQ.UtilsView;

namespace LedshowYQ.GlobalView
{
    /// <summary>
    /// 主窗体左侧停靠视图：显示屏、节目与分区的树形面板
    /// </summary>
    public class LeftDockView : UserControl
    {
        internal TreePanelView treePanelView;

        public LeftDockView()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.treePanelView = new TreePanelView();
            this.SuspendLayout();
            // 
            // treePanelView
            // 
            this.treePanelView.Dock = DockStyle.Fill;
            this.treePanelView.Location = new Point(0, 0);
            this.treePanelView.Name = "treePanelView";
            this.treePanelView.TabIndex = 0;
            // 
            // LeftDockView
            // 
            this.AutoScaleDimensions = new SizeF(9F, 20F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.treePanelView);
            this.Font = new Font("Microsoft YaHei", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.Name = "LeftDockView";
            this.Size = new Size(315, 813);
            this.ResumeLayout(false);
        }
    }
}
