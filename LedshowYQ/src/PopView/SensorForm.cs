using System.Drawing;
using System.Windows.Forms;
namespace LedshowYQ.PopView
{
    /// <summary>
    /// 传感器接线帮助窗口：the sensor panels open it from their helper button and hand it the
    /// wiring picture of the screen's controller (image\sensor\...\device name.jpg).
    /// </summary>
    public class SensorForm : Form
    {
        private PictureBox pictureBox;

        public SensorForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Shows the picture at its own size; the window is sized to fit it.
        /// </summary>
        public void Config(Image image)
        {
            this.pictureBox.Image = image;
            if (image != null)
            {
                this.ClientSize = image.Size;
            }
        }

        private void InitializeComponent()
        {
            this.pictureBox = new PictureBox();
            this.SuspendLayout();
            this.pictureBox.Dock = DockStyle.Fill;
            this.pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox.Name = "pictureBox";
            // The caller sets Location before Show, so the window is placed by hand.
            this.StartPosition = FormStartPosition.Manual;
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.ClientSize = new Size(400, 300);
            this.Controls.Add(this.pictureBox);
            this.Name = "SensorForm";
            this.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.pictureBox.Image != null)
            {
                this.pictureBox.Image.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
