/*
 * The constructor localizes the controls and seeds the slider from the given screen's stored
 * volume, and each scroll copies the slider value into the label beside it. Enter only raises
 * LedCardSetVolumeChanged with the screen captured at construction, and does nothing when no
 * handler is attached, so closing is left to the handler. The Close button, or Escape through
 * CancelButton, only closes the window.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using GNU.Gettext.WinForms;
using LedshowYQ.Model;

namespace LedshowYQ.CommView
{
    /// <summary>
    /// 工具条上的音量浮动窗：拖动滑块选音量（0–100），确定后把所选屏与音量交给 LedCardSetVolumeChanged，
    /// 由主窗体发送给控制卡并关闭本窗。
    /// </summary>
    public class VolumeForm : Form
    {
        public delegate void LedCardSetVolumeChgangedHandler(ScreenNode screen, int volume);

        public event LedCardSetVolumeChgangedHandler LedCardSetVolumeChanged;

        private ObjectPropertiesStore store = new ObjectPropertiesStore();
        private ScreenNode screenNode = null;

        private TrackBar volumeTrackBar;
        private Label volumeLabel;
        private Label volumeValueLabel;
        private Button enterBtn;
        private Button closeBtn;

        public VolumeForm(ScreenNode screen)
        {
            InitializeComponent();

            // Localizing under en first and then under the current language, with Revert putting
            // back the texts kept in store before each pass, makes the final pass start from the
            // designer texts. The underscore in CurrentLanguage becomes a hyphen to form the
            // culture name, and the thread stays in that culture.
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
            Localizer.Revert(this, store);
            Localizer.Localize(this, GobalData.allcatalog, store);
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
            Localizer.Revert(this, store);
            Localizer.Localize(this, GobalData.allcatalog, store);

            this.screenNode = screen;
            // Clamped because TrackBar.Value throws outside Minimum..Maximum: a stored 130 shows
            // as 100, and -5 shows as 0.
            this.volumeTrackBar.Value = Math.Max(this.volumeTrackBar.Minimum, Math.Min(this.volumeTrackBar.Maximum, screen.Obj.volume));
            this.volumeValueLabel.Text = this.volumeTrackBar.Value.ToString();
        }

        /// <summary>
        /// 屏列表（主窗体打开时给出）
        /// </summary>
        public ObservableCollection<AbstractTreeNode> ScreenNodes { get; set; }

        private void OnVolumeScroll(object sender, EventArgs e)
        {
            this.volumeValueLabel.Text = this.volumeTrackBar.Value.ToString();
        }

        private void OnEnter(object sender, EventArgs e)
        {
            LedCardSetVolumeChanged?.Invoke(this.screenNode, this.volumeTrackBar.Value);
        }

        private void OnClose(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.volumeLabel = new Label();
            this.volumeTrackBar = new TrackBar();
            this.volumeValueLabel = new Label();
            this.enterBtn = new Button();
            this.closeBtn = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.volumeTrackBar)).BeginInit();
            this.SuspendLayout();
            this.volumeLabel.Location = new Point(10, 14);
            this.volumeLabel.Name = "volumeLabel";
            this.volumeLabel.Size = new Size(60, 20);
            this.volumeLabel.Text = "Volume";
            this.volumeTrackBar.Location = new Point(70, 8);
            this.volumeTrackBar.Maximum = 100;
            this.volumeTrackBar.Name = "volumeTrackBar";
            this.volumeTrackBar.Size = new Size(180, 45);
            this.volumeTrackBar.TickFrequency = 10;
            this.volumeTrackBar.Scroll += new EventHandler(this.OnVolumeScroll);
            this.volumeValueLabel.Location = new Point(255, 14);
            this.volumeValueLabel.Name = "volumeValueLabel";
            this.volumeValueLabel.Size = new Size(35, 20);
            this.enterBtn.Location = new Point(120, 58);
            this.enterBtn.Name = "enterBtn";
            this.enterBtn.Size = new Size(80, 28);
            this.enterBtn.Text = "Enter";
            this.enterBtn.Click += new EventHandler(this.OnEnter);
            this.closeBtn.Location = new Point(208, 58);
            this.closeBtn.Name = "closeBtn";
            this.closeBtn.Size = new Size(80, 28);
            this.closeBtn.Text = "Close";
            this.closeBtn.Click += new EventHandler(this.OnClose);
            this.AcceptButton = this.enterBtn;
            this.CancelButton = this.closeBtn;
            this.ClientSize = new Size(300, 96);
            this.Controls.Add(this.volumeLabel);
            this.Controls.Add(this.volumeTrackBar);
            this.Controls.Add(this.volumeValueLabel);
            this.Controls.Add(this.enterBtn);
            this.Controls.Add(this.closeBtn);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VolumeForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Volume";
            ((System.ComponentModel.ISupportInitialize)(this.volumeTrackBar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
