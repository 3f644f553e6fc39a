/*
 * Hosts the strip under the preview: a zoom slider that is always visible, plus area and video
 * tool panels that stay hidden until the main form calls OnIsShowPictrue or OnIsShowVideo. Those
 * calls also set ShowView, the view the buttons act on. Mute and rotation reach a VideoView1 or
 * NvrView, while ratio and progress reach only a VideoView1, and any other view ignores them.
 * OnZoomTime sizes and centres the preview inside the top view's client area.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Alrerel.DynamicallyPre;
using GNU.Gettext.WinForms;
using log4net;
using LedshowYQ.Model;
using LedshowYQ.PopView;
using LedshowYQ.UtilsView;
using Ledshow.Controller;

namespace LedshowYQ.GlobalView
{
    /// <summary>
    /// 主窗体中部停靠视图：预览缩放、分区透明度、分区铺满与视频播放控制
    /// </summary>
    public class MiddleDockView : UserControl
    {
        private static readonly ILog logger = LogManager.GetLogger(typeof(MiddleDockView));

        /// <summary>
        /// Keeps the original control texts that Localizer.Revert restores, so Config can run again
        /// after a language change without translating text that is already translated.
        /// </summary>
        private ObjectPropertiesStore store = new ObjectPropertiesStore();

        /// <summary>
        /// 当前分区的透明度，透明度窗口从这个值开始
        /// </summary>
        public int AlphaValue { get; set; }

        /// <summary>
        /// 当前属性视图，透明度与视频按钮作用于它
        /// </summary>
        public UserControl ShowView { get; set; }

        public MiddleDockView()
        {
            InitializeComponent();
            Config();
        }

        /// <summary>
        /// 按当前语言本地化
        /// </summary>
        public void Config()
        {
            // Localizing under en first and then under the current language, reverting before each
            // pass, makes the final pass start from the designer texts. The underscore becomes a
            // hyphen for the culture name, and the thread is left in that culture.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
            Localizer.Revert(this, store);
            Localizer.Localize(this, GobalData.allcatalog, store);
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
            Localizer.Revert(this, store);
            Localizer.Localize(this, GobalData.allcatalog, store);
        }

        /// <summary>
        /// 显示或隐藏分区工具（透明度、铺满）
        /// </summary>
        public void OnIsShowPictrue(bool isShow, UserControl showView = null)
        {
            // The view passed in replaces ShowView even when hiding, so a hide call without a view
            // sets it to null and the buttons then do nothing.
            ShowView = showView;
            picturePanel.Visible = isShow;
        }

        /// <summary>
        /// 显示或隐藏视频工具（进度、静音、比例、旋转）
        /// </summary>
        public void OnIsShowVideo(bool isShow, UserControl showView = null)
        {
            ShowView = showView;
            videoPanel.Visible = isShow;
        }

        /// <summary>
        /// 返回按缩放百分比放大后的预览大小；location 为预览在预览区居中时的左上角，预览大于预览区时为 0
        /// </summary>
        public Size OnZoomTime(ScreenNode sn, int zoomTimes, out Size location)
        {
            // Width and height swap only for second-protocol screens at 90 or 270 degrees; other
            // screens keep w and h whatever screen_rotation holds.
            bool rotated = sn.Obj.potocol_version == (int)Protocol_G2.Protocol_Second && (sn.Obj.screen_rotation == 90 || sn.Obj.screen_rotation == 270);
            // Multiplying before dividing keeps integer precision: a 128 by 64 screen at 150%
            // gives 192 by 96, or 96 by 192 when rotated.
            int width = (rotated ? sn.Obj.h : sn.Obj.w) * zoomTimes / 100;
            int height = (rotated ? sn.Obj.w : sn.Obj.h) * zoomTimes / 100;
            Size area = GobalData.MainForm.TopView.ClientSize;
            // A 800 by 600 area with a 192 by 96 preview gives an offset of 304 by 252; a negative
            // half becomes 0.
            location = new Size(Math.Max(0, (area.Width - width) / 2), Math.Max(0, (area.Height - height) / 2));
            return new Size(width, height);
        }

        private void OnZoomScroll(object sender, EventArgs e)
        {
            try
            {
                // The slider runs from 10 to 1000 percent, starting at 100. The label updates
                // before the guard, so it follows the slider even when no screen is shown.
                zoomLabel.Text = zoomTrackBar.Value + "%";
                ScreenNode sn = GobalData.MainForm.ScreenNode;
                if (sn == null || sn.DisplayKey == 0)
                {
                    return;
                }
                // The percentage is stored on the screen first, then LedScreen rescales the
                // preview and the top view moves it; a failure is only logged and the slider keeps
                // its position.
                sn.Obj.zoom_times = zoomTrackBar.Value;
                LedScreen.Zoom(sn.DisplayKey, zoomTrackBar.Value);
                GobalData.MainForm.TopView.OnMoveScreen(sn);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnZoomScroll >> ERROR>{0:s}", ex.Message);
            }
        }

        private void OnAlphaClick(object sender, EventArgs e)
        {
            // Each click makes a new modeless AlphaForm, placed just under the button and owned by
            // this control, starting from AlphaValue and acting on ShowView.
            AlphaForm alphaForm = new AlphaForm();
            alphaForm.Location = alphaBtn.PointToScreen(new Point(0, alphaBtn.Height));
            alphaForm.Config(AlphaValue, ShowView);
            alphaForm.Show(this);
        }

        private void OnWMaxsizeClick(object sender, EventArgs e)
        {
            GobalData.MainForm.TopView.OnWMaxsizeArea(sender, e);
        }

        private void OnHMaxsizeClick(object sender, EventArgs e)
        {
            GobalData.MainForm.TopView.OnHMaxsizeArea(sender, e);
        }

        private void OnVideoMuteClick(object sender, EventArgs e)
        {
            OnMute(1);
        }

        private void OnVideoUnMuteClick(object sender, EventArgs e)
        {
            OnMute(0);
        }

        /// <summary>
        /// 1 comes from the mute button and 0 from the volume button.
        /// </summary>
        private void OnMute(int volumeMode)
        {
            if (ShowView is VideoView1)
            {
                ((VideoView1)ShowView).OnMute(volumeMode);
            }
            else if (ShowView is NvrView)
            {
                ((NvrView)ShowView).OnMute(volumeMode);
            }
        }

        private void OnVideoRotatingClick(object sender, EventArgs e)
        {
            if (ShowView is VideoView1)
            {
                ((VideoView1)ShowView).OnRotationAngle();
            }
            else if (ShowView is NvrView)
            {
                ((NvrView)ShowView).OnRotationAngle();
            }
        }

        /// <summary>
        /// Mode 0 comes from the original-ratio button and 1 from the window-ratio button; an
        /// NvrView does not react.
        /// </summary>
        private void OnVideoORatioClick(object sender, EventArgs e)
        {
            (ShowView as VideoView1)?.OnScaleModeChange(0);
        }

        private void OnVideoWRatioClick(object sender, EventArgs e)
        {
            (ShowView as VideoView1)?.OnScaleModeChange(1);
        }

        private void OnVideoProgressMouseDown(object sender, MouseEventArgs e)
        {
            (ShowView as VideoView1)?.OnMouseDown(sender, e);
        }

        private void OnVideoProgressMouseUp(object sender, MouseEventArgs e)
        {
            (ShowView as VideoView1)?.OnMouseUp(sender, e);
        }

        internal TrackBar zoomTrackBar;
        internal Label zoomLabel;
        private Label zoomTitleLabel;
        private Panel zoomPanel;
        private Panel picturePanel;
        private Button alphaBtn;
        private Button wMaxsizeBtn;
        private Button hMaxsizeBtn;
        private Panel videoPanel;
        internal TrackBar videoProgressTrackBar;
        internal Label nowTimeLabel;
        internal Label totalTimeLabel;
        internal Button videoMuteBtn;
        internal Button videoUnMuteBtn;
        internal Button videoORatioBtn;
        internal Button videoWRatioBtn;
        internal Button videoRotatingBtn;

        private void InitializeComponent()
        {
            this.zoomPanel = new Panel();
            this.zoomTitleLabel = new Label();
            this.zoomTrackBar = new TrackBar();
            this.zoomLabel = new Label();
            this.picturePanel = new Panel();
            this.alphaBtn = new Button();
            this.wMaxsizeBtn = new Button();
            this.hMaxsizeBtn = new Button();
            this.videoPanel = new Panel();
            this.videoProgressTrackBar = new TrackBar();
            this.nowTimeLabel = new Label();
            this.totalTimeLabel = new Label();
            this.videoMuteBtn = new Button();
            this.videoUnMuteBtn = new Button();
            this.videoORatioBtn = new Button();
            this.videoWRatioBtn = new Button();
            this.videoRotatingBtn = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.zoomTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.videoProgressTrackBar)).BeginInit();
            this.zoomPanel.SuspendLayout();
            this.picturePanel.SuspendLayout();
            this.videoPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // zoomPanel
            // 
            this.zoomPanel.Controls.Add(this.zoomTitleLabel);
            this.zoomPanel.Controls.Add(this.zoomTrackBar);
            this.zoomPanel.Controls.Add(this.zoomLabel);
            this.zoomPanel.Dock = DockStyle.Left;
            this.zoomPanel.Name = "zoomPanel";
            this.zoomPanel.Size = new Size(260, 40);
            // 
            // zoomTitleLabel
            // 
            this.zoomTitleLabel.Location = new Point(3, 10);
            this.zoomTitleLabel.Name = "zoomTitleLabel";
            this.zoomTitleLabel.Size = new Size(50, 20);
            this.zoomTitleLabel.Text = "Zoom";
            // 
            // zoomTrackBar
            // 
            this.zoomTrackBar.AutoSize = false;
            this.zoomTrackBar.Location = new Point(55, 6);
            this.zoomTrackBar.Maximum = 1000;
            this.zoomTrackBar.Minimum = 10;
            this.zoomTrackBar.Name = "zoomTrackBar";
            this.zoomTrackBar.Size = new Size(150, 28);
            this.zoomTrackBar.TickStyle = TickStyle.None;
            this.zoomTrackBar.Value = 100;
            this.zoomTrackBar.Scroll += new EventHandler(this.OnZoomScroll);
            // 
            // zoomLabel
            // 
            this.zoomLabel.Location = new Point(207, 10);
            this.zoomLabel.Name = "zoomLabel";
            this.zoomLabel.Size = new Size(50, 20);
            this.zoomLabel.Text = "100%";
            // 
            // picturePanel
            // 
            this.picturePanel.Controls.Add(this.alphaBtn);
            this.picturePanel.Controls.Add(this.wMaxsizeBtn);
            this.picturePanel.Controls.Add(this.hMaxsizeBtn);
            this.picturePanel.Dock = DockStyle.Left;
            this.picturePanel.Name = "picturePanel";
            this.picturePanel.Size = new Size(300, 40);
            this.picturePanel.Visible = false;
            // 
            // alphaBtn
            // 
            this.alphaBtn.Location = new Point(3, 5);
            this.alphaBtn.Name = "alphaBtn";
            this.alphaBtn.Size = new Size(110, 30);
            this.alphaBtn.Text = "Transparency";
            this.alphaBtn.Click += new EventHandler(this.OnAlphaClick);
            // 
            // wMaxsizeBtn
            // 
            this.wMaxsizeBtn.Location = new Point(116, 5);
            this.wMaxsizeBtn.Name = "wMaxsizeBtn";
            this.wMaxsizeBtn.Size = new Size(90, 30);
            this.wMaxsizeBtn.Text = "Width";
            this.wMaxsizeBtn.Click += new EventHandler(this.OnWMaxsizeClick);
            // 
            // hMaxsizeBtn
            // 
            this.hMaxsizeBtn.Location = new Point(209, 5);
            this.hMaxsizeBtn.Name = "hMaxsizeBtn";
            this.hMaxsizeBtn.Size = new Size(90, 30);
            this.hMaxsizeBtn.Text = "Height";
            this.hMaxsizeBtn.Click += new EventHandler(this.OnHMaxsizeClick);
            // 
            // videoPanel
            // 
            this.videoPanel.Controls.Add(this.videoProgressTrackBar);
            this.videoPanel.Controls.Add(this.nowTimeLabel);
            this.videoPanel.Controls.Add(this.totalTimeLabel);
            this.videoPanel.Controls.Add(this.videoMuteBtn);
            this.videoPanel.Controls.Add(this.videoUnMuteBtn);
            this.videoPanel.Controls.Add(this.videoORatioBtn);
            this.videoPanel.Controls.Add(this.videoWRatioBtn);
            this.videoPanel.Controls.Add(this.videoRotatingBtn);
            this.videoPanel.Dock = DockStyle.Fill;
            this.videoPanel.Name = "videoPanel";
            this.videoPanel.Visible = false;
            // 
            // videoProgressTrackBar
            // 
            this.videoProgressTrackBar.AutoSize = false;
            this.videoProgressTrackBar.Location = new Point(3, 6);
            this.videoProgressTrackBar.Maximum = 1000;
            this.videoProgressTrackBar.Name = "videoProgressTrackBar";
            this.videoProgressTrackBar.Size = new Size(180, 28);
            this.videoProgressTrackBar.TickStyle = TickStyle.None;
            this.videoProgressTrackBar.MouseDown += new MouseEventHandler(this.OnVideoProgressMouseDown);
            this.videoProgressTrackBar.MouseUp += new MouseEventHandler(this.OnVideoProgressMouseUp);
            // 
            // nowTimeLabel
            // 
            this.nowTimeLabel.Location = new Point(186, 10);
            this.nowTimeLabel.Name = "nowTimeLabel";
            this.nowTimeLabel.Size = new Size(60, 20);
            this.nowTimeLabel.Text = "0:00:00";
            // 
            // totalTimeLabel
            // 
            this.totalTimeLabel.Location = new Point(248, 10);
            this.totalTimeLabel.Name = "totalTimeLabel";
            this.totalTimeLabel.Size = new Size(60, 20);
            this.totalTimeLabel.Text = "0:00:00";
            // 
            // videoMuteBtn
            // 
            this.videoMuteBtn.Location = new Point(311, 5);
            this.videoMuteBtn.Name = "videoMuteBtn";
            this.videoMuteBtn.Size = new Size(70, 30);
            this.videoMuteBtn.Text = "Mute";
            this.videoMuteBtn.Click += new EventHandler(this.OnVideoMuteClick);
            // 
            // videoUnMuteBtn
            // 
            this.videoUnMuteBtn.Location = new Point(384, 5);
            this.videoUnMuteBtn.Name = "videoUnMuteBtn";
            this.videoUnMuteBtn.Size = new Size(70, 30);
            this.videoUnMuteBtn.Text = "Volume";
            this.videoUnMuteBtn.Click += new EventHandler(this.OnVideoUnMuteClick);
            // 
            // videoORatioBtn
            // 
            this.videoORatioBtn.Location = new Point(457, 5);
            this.videoORatioBtn.Name = "videoORatioBtn";
            this.videoORatioBtn.Size = new Size(110, 30);
            this.videoORatioBtn.Text = "Original Ratio";
            this.videoORatioBtn.Click += new EventHandler(this.OnVideoORatioClick);
            // 
            // videoWRatioBtn
            // 
            this.videoWRatioBtn.Location = new Point(570, 5);
            this.videoWRatioBtn.Name = "videoWRatioBtn";
            this.videoWRatioBtn.Size = new Size(110, 30);
            this.videoWRatioBtn.Text = "Window Ratio";
            this.videoWRatioBtn.Click += new EventHandler(this.OnVideoWRatioClick);
            // 
            // videoRotatingBtn
            // 
            this.videoRotatingBtn.Location = new Point(683, 5);
            this.videoRotatingBtn.Name = "videoRotatingBtn";
            this.videoRotatingBtn.Size = new Size(110, 30);
            this.videoRotatingBtn.Text = "Rotation angle";
            this.videoRotatingBtn.Click += new EventHandler(this.OnVideoRotatingClick);
            // 
            // MiddleDockView
            // 
            this.AutoScaleDimensions = new SizeF(9F, 20F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.videoPanel);
            this.Controls.Add(this.picturePanel);
            this.Controls.Add(this.zoomPanel);
            this.Font = new Font("Microsoft YaHei", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.Name = "MiddleDockView";
            this.Size = new Size(1037, 40);
            ((System.ComponentModel.ISupportInitialize)(this.zoomTrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.videoProgressTrackBar)).EndInit();
            this.zoomPanel.ResumeLayout(false);
            this.picturePanel.ResumeLayout(false);
            this.videoPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
