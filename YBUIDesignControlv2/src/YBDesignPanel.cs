/*
 * A panel that keeps its scroll position when a child control takes focus, instead of scrolling to
 * bring that child into view.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace YBUIDesignControl_v2
{
    ///解决对picbox的滚动问题
    public class YBDesignPanel : Panel
    {
        private System.ComponentModel.IContainer components = null;

        public YBDesignPanel()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Returning the current AutoScrollPosition tells the base Panel to stay where it is when
        /// focus moves to a child.
        /// </summary>
        protected override Point ScrollToControl(Control activeControl)
        {
            return this.AutoScrollPosition;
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
            components = new System.ComponentModel.Container();
        }
    }
}
