/*
 * Shows four animated images side by side on a borderless form that stays out of the taskbar. Each
 * image's frame-changed event invalidates the form, and the repaint draws the current frame of all
 * four images into fixed 70 by 70 slots, locking each image while it is drawn. Playback starts
 * only in the Load handler.
 */
namespace LedshowYQ.PopView {
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Drawing;
    using Alrerel.Utils;

    public class AnimateForm : Form
	{
		private AnimateImage image;
		private AnimateImage image1;
		private AnimateImage image2;
		private AnimateImage image3;

		public AnimateForm()
		{
			InitializeComponent();

            // A missing file gives an empty picture in its place, so the form is built without the files.
            string textrue21 = "C:\\Users\\demo_user\\Desktop\\炫彩背景\\炫彩背景\\Texture2\\1.gif";
            image = new AnimateImage(System.IO.File.Exists(textrue21) ? Image.FromFile(textrue21) : new Bitmap(1, 1));
            image.OnFrameChanged += new System.EventHandler<System.EventArgs>(OnImageFrameChanged);

            string textrue22 = "C:\\Users\\demo_user\\Desktop\\炫彩背景\\炫彩背景\\Texture2\\2.gif";
            image1 = new AnimateImage(System.IO.File.Exists(textrue22) ? Image.FromFile(textrue22) : new Bitmap(1, 1));
            image1.OnFrameChanged += new System.EventHandler<System.EventArgs>(OnImageFrameChanged);

            string textrue23 = "C:\\Users\\demo_user\\Desktop\\炫彩背景\\炫彩背景\\Texture2\\3.gif";
            image2 = new AnimateImage(System.IO.File.Exists(textrue23) ? Image.FromFile(textrue23) : new Bitmap(1, 1));
            image2.OnFrameChanged += new System.EventHandler<System.EventArgs>(OnImageFrameChanged);

            string textrue24 = "C:\\Users\\demo_user\\Desktop\\炫彩背景\\炫彩背景\\Texture2\\4.gif";
            image3 = new AnimateImage(System.IO.File.Exists(textrue24) ? Image.FromFile(textrue24) : new Bitmap(1, 1));
            image3.OnFrameChanged += new System.EventHandler<System.EventArgs>(OnImageFrameChanged);

            // Every frame change repaints the whole form, so painting runs only in WM_PAINT and
            // into an offscreen buffer to avoid flicker.
            SetStyle(ControlStyles.UserPaint|ControlStyles.AllPaintingInWmPaint|ControlStyles.OptimizedDoubleBuffer, true);
		}

		private void OnImageFrameChanged(object sender, System.EventArgs e)
		{
			// A frame change in any one image redraws all four images.
			Invalidate();
		}

		private void OnLoad(object sender, System.EventArgs e)
		{
			// Playback starts here, not in the constructor, so no frame change asks for a repaint
			// before the form loads.
			image.Play();
			image1.Play();
			image2.Play();
			image3.Play();
		}

		private void OnPaint(object sender, PaintEventArgs e)
		{
			// Slots start 100 pixels apart, so each 70-pixel image leaves a 30-pixel gap; the
			// second image spans x 100 to 170.
			lock(image.Image)
			{
				e.Graphics.DrawImage(image.Image, 0.0f, 0.0f, 70.0f, 70.0f);
			}
			lock(image1.Image)
			{
				e.Graphics.DrawImage(image1.Image,100.0f, 0.0f, 70.0f, 70.0f);
			}
			lock(image2.Image)
			{
				e.Graphics.DrawImage(image2.Image,200.0f, 1.0f, 70.0f, 70.0f);
			}
			lock(image3.Image)
			{
				e.Graphics.DrawImage(image3.Image,300.0f, 1.0f, 70.0f, 70.0f);
			}
		}

		protected override void Dispose(bool disposing)
		{
			// InitializeComponent never assigns components, so it stays null here and this branch
			// is skipped.
			if (disposing && components != null)
				{
					components.Dispose();
				}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            this.SuspendLayout();
            // AnimateForm
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(489, 343);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AnimateForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Load += new System.EventHandler(this.OnLoad);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
            this.ResumeLayout(false);

		}
		private System.ComponentModel.IContainer components = null;
	}
}
