/*
 * Shows a relay wiring diagram, chosen by Config from the form's own resources and zoomed to fit
 * the window.
 */
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using GNU.Gettext.WinForms;

namespace LedshowYQ.CommView
{
    /// <summary>
    /// 继电器接线图：Config(0) 板载，其余 VMF。图由打开者在窗体关闭后释放（diagramImg）。
    /// </summary>
    public class RelayDiagramForm : Form
    {
        private ObjectPropertiesStore store = new ObjectPropertiesStore();
        private PictureBox diagramPictureBox;

        /// <summary>
        /// 当前显示的接线图
        /// </summary>
        public Image diagramImg = null;

        public RelayDiagramForm()
        {
            InitializeComponent();

            // The texts are localized first under the English culture. Revert then restores the
            // stored originals, and the texts are localized again under the current language, with
            // a value like en_US turned into the culture name en-US. The thread keeps that last
            // culture afterwards.
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
            Localizer.Revert(this, store);
            Localizer.Localize(this, GobalData.allcatalog, store);
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
            Localizer.Revert(this, store);
            Localizer.Localize(this, GobalData.allcatalog, store);
        }

        public void Config(int vmfORPload)
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RelayDiagramForm));
            // 0 loads plateLoadDiagram.Image; any other value loads vmfDiagram.Image.
            this.diagramImg = (Image)resources.GetObject(vmfORPload == 0 ? "plateLoadDiagram.Image" : "vmfDiagram.Image");
            this.diagramPictureBox.Image = this.diagramImg;
        }

        private void InitializeComponent()
        {
            this.diagramPictureBox = new PictureBox();
            ((ISupportInitialize)(this.diagramPictureBox)).BeginInit();
            this.SuspendLayout();
            this.diagramPictureBox.Dock = DockStyle.Fill;
            this.diagramPictureBox.Name = "diagramPictureBox";
            this.diagramPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            this.ClientSize = new Size(640, 480);
            this.Controls.Add(this.diagramPictureBox);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RelayDiagramForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Diagram";
            ((ISupportInitialize)(this.diagramPictureBox)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
