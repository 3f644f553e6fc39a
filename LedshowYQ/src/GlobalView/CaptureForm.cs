using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using LedshowYQ.CommView;
using LedshowYQ.Model;

namespace LedshowYQ.GlobalView
{
    /// <summary>
    /// 屏幕截图: shows what the controller's screen displays. Refresh fetches one capture; with
    /// Auto refresh ticked CaptureTimer fetches a new one every few seconds while the window is
    /// open (the caller stops the timer once it closes).
    /// </summary>
    public class CaptureForm : ScreenCommandForm
    {
        public Timer CaptureTimer;
        private PictureBox capturePictureBox;
        private CheckBox autoRefreshCheckBox;

        public CaptureForm()
        {
            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.ClientSize = new Size(660, 520);
            capturePictureBox = AddField(null, new PictureBox { SizeMode = PictureBoxSizeMode.Zoom, BackColor = Color.Black });
            fieldsPanel.RowStyles[0] = new RowStyle(SizeType.Percent, 100F);
            CaptureTimer = new Timer();
            CaptureTimer.Interval = 5000;
            CaptureTimer.Tick += delegate { if (!IsBusy) OnCapture(null, EventArgs.Empty); };
            AddCloseButton();
            AddButton("Refresh", OnCapture);
            autoRefreshCheckBox = new CheckBox { Text = GobalData.allcatalog.GetString("Auto refresh"), AutoSize = true };
            autoRefreshCheckBox.CheckedChanged += delegate { CaptureTimer.Enabled = autoRefreshCheckBox.Checked; };
            buttonsPanel.Controls.Add(autoRefreshCheckBox);
        }

        private void OnCapture(object sender, EventArgs e)
        {
            string captureFile = Path.Combine(Path.GetTempPath(), screen.Obj.seq_id + "_capture.jpg");
            var sendInfo = SendInfo(LedCommThreadType.GetScreenCapture);
            RunCommand(() => setupUtils.OnGetScreenCapture(sendInfo, captureFile), result =>
            {
                if (result && File.Exists(captureFile))
                {
                    // Read through a copy so the file is not held open for the next capture.
                    using (Image image = Image.FromFile(captureFile))
                    {
                        Image old = capturePictureBox.Image;
                        capturePictureBox.Image = new Bitmap(image);
                        if (old != null)
                        {
                            old.Dispose();
                        }
                    }
                }
            });
        }
    }
}
