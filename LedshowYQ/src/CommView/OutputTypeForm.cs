/*
 * A dialog that reads or sets whether a screen's output goes to the LED screen or to DVI/HDMI. The
 * Check and Settings buttons write the request into the shared screensendinfo (Settings also
 * stores the chosen type), disable the form and start the BackgroundWorker, whose DoWork passes
 * the request to GroupSetupUtils. Notices raised while the worker is busy are stored in resultInfo
 * and resultOutput and posted to the window as WM_NOTICE, and DefWndProc shows them. When the
 * worker completes, the form is re-enabled and shows resultInfo.
 */
using GNU.Gettext;
using GNU.Gettext.WinForms;
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using log4net;
using System.Net.NetworkInformation;
using LedshowYQ.Utils;
using LedshowYQ.Model;
using System.Globalization;
using System.Threading;


namespace LedshowYQ.CommView
{
    /// <summary>
    /// 设置输出类型界面
    /// </summary>
    public partial class OutputTypeForm : Form
    {
        /// <summary>
        /// 0x0400 is the Win32 WM_USER base, so WM_NOTICE is 0x0400 + 144 = 0x490 (1168), a message
        /// number in the range private to a window class.
        /// </summary>
        public const Int32 USER_INFO = 0x0400;
        public const Int32 WM_NOTICE = USER_INFO + 144;
        private static readonly ILog logger = LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);
        private GNU.Gettext.WinForms.ObjectPropertiesStore store = new GNU.Gettext.WinForms.ObjectPropertiesStore();
        /// <summary>
        /// Reused for every run: each button rewrites ScreenInfo and ThreadType before starting the
        /// worker, and DoWork chooses the call from ThreadType.
        /// </summary>
        private LedshowYQ.BrireLix.ScreenSendInfo screensendinfo = new BrireLix.ScreenSendInfo();
        private LedshowYQ.Model.ScreenNode ybScreen;
        private GroupSetupUtils groupSetupUtils;
        private BackgroundWorker bgWorker;
        private string resultInfo;
        private string resultOutput;
        private int type;
        /// <summary>
        /// The window handle is captured in the constructor so that PostMessage from the notice
        /// handler needs no read of the control's Handle property.
        /// </summary>
        private IntPtr handle;

        public OutputTypeForm(LedshowYQ.Model.ScreenNode screen)
        {
            InitializeComponent();
            // The form is localized first under English and then under the current language, with
            // underscores turned into hyphens (for example en_US becomes en-US). Each pass reverts
            // the controls to the texts kept in store before localizing.
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
            Localizer.Revert(this, store);
            Localizer.Localize(this, GobalData.allcatalog, store);

            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
            Localizer.Revert(this, store);
            Localizer.Localize(this, GobalData.allcatalog, store);

            handle = this.Handle;
            ybScreen = screen;
            groupSetupUtils = new GroupSetupUtils();
            groupSetupUtils.CommShowNoticeMessage += new GroupSetupUtils.CommShowNoticeMessageHandler(OnCommShowNoticeMessage);

            bgWorker = new BackgroundWorker();
            bgWorker.WorkerReportsProgress = true;
            bgWorker.WorkerSupportsCancellation = false;
            bgWorker.DoWork -= OnDoWorkAnimate;
            bgWorker.DoWork += OnDoWorkAnimate;
            bgWorker.ProgressChanged -= OnUpdatePropress;
            bgWorker.ProgressChanged += OnUpdatePropress;
            bgWorker.RunWorkerCompleted -= OnRunwWorkerCompleted;
            bgWorker.RunWorkerCompleted += OnRunwWorkerCompleted;

            // A null or empty output_style counts as LED Screen, and any other value selects
            // DVI/HDMI.
            if (string.IsNullOrEmpty(screen.Obj.output_style) || screen.Obj.output_style.Equals("LED Screen"))
            {
                lcdRadioBtn.Checked = true;
            }
            else
            {
                hdmiRadioBtn.Checked = true;
            }
        }

        /// <summary>
        /// Runs on a worker thread, so the UI culture is set again here for the translated progress
        /// text. A ThreadType other than the two output types does nothing. Exceptions are only
        /// logged, so RunWorkerCompleted still runs.
        /// </summary>
        private void OnDoWorkAnimate(object sender, DoWorkEventArgs e)
        {
            try
            {
                Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                BackgroundWorker worker = sender as BackgroundWorker;
                worker.ReportProgress(5, GobalData.allcatalog.GetString("Connection card") + "...");

                if (screensendinfo.ThreadType == LedCommThreadType.SetOutputType)
                {
                    groupSetupUtils.OnSetOutputType(screensendinfo, type);
                }
                else if (screensendinfo.ThreadType == LedCommThreadType.CheckOutputType)
                {
                    groupSetupUtils.OnCheckOutputType(screensendinfo);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnDoWorkAnimate >> ERROR>{0:s}", ex.Message);
            }
        }


        /// <summary>
        /// The label changes only when the delegate's target is this form and the dialog does not
        /// have DialogResult Cancel; otherwise the report is dropped.
        /// </summary>
        private void OnUpdatePropress(object sender, ProgressChangedEventArgs e)
        {
            MethodInvoker mi;
            try
            {
                mi = new MethodInvoker(delegate()
                {
                    toolStripStatusLabel.Text = e.UserState != null ? e.UserState.ToString() : toolStripStatusLabel.Text;
                });
                if (mi.Target is OutputTypeForm)
                {
                    OutputTypeForm form = (OutputTypeForm)mi.Target;
                    if (form.DialogResult == DialogResult.Cancel)
                    {
                        return;
                    }
                    this.BeginInvoke(mi);
                }
                else
                {
                    return;
                }
            }
            catch (Exception err)
            {
                logger.ErrorFormat("OnUpdatePropress >> ERROR>{0:s}", err.Message);
            }
        }

        /// <summary>
        /// Re-enables the form and shows the translated resultInfo, unless the Close button has
        /// already given the dialog DialogResult Cancel.
        /// </summary>
        private void OnRunwWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            MethodInvoker mi;
            try
            {
                mi = new MethodInvoker(delegate()
                {
                    OnResetButtonEnable(true);
                    toolStripStatusLabel.Text = GobalData.allcatalog.GetString(resultInfo);
                });
                if (mi.Target is OutputTypeForm)
                {
                    OutputTypeForm form = (OutputTypeForm)mi.Target;
                    if (form.DialogResult == DialogResult.Cancel)
                    {
                        return;
                    }
                }
                this.BeginInvoke(mi);
            }
            catch (Exception err)
            {
                logger.ErrorFormat("OnRunwWorkerCompleted >> ERROR>{0:s}", err.Message);
            }
        }

        private void OnCommShowNoticeMessage(string csguid, string ip, string message, int processVal, object returnInfo)
        {
            try
            {
                // While the worker is busy, the message and any string result are stored before
                // WM_NOTICE is posted, so DefWndProc reads them. A returnInfo that is not a string
                // becomes empty and leaves the radio buttons unchanged.
                if (bgWorker.IsBusy)
                {
                    resultInfo = message;
                    resultOutput = returnInfo is string ? (string)returnInfo : "";
                    Win32API.PostMessage(handle, WM_NOTICE, 0, 0);
                }
                else
                {
                    toolStripStatusLabel.Text = message;
                }
            }
            catch (Exception err)
            {
                OnResetButtonEnable(true);
                logger.ErrorFormat("OnCommShowNoticeMessage >> ERROR>{0:s}", err.Message);
            }
        }

        /// <summary>
        /// The form is disabled before RunWorkerAsync so that a second click cannot start the
        /// worker while it is busy, which would throw.
        /// </summary>
        private void OnCheckOutput(object sender, EventArgs e)
        {
            screensendinfo.ScreenInfo = ybScreen;
            screensendinfo.ThreadType = LedCommThreadType.CheckOutputType;
            if (groupSetupUtils == null)
            {
                groupSetupUtils = new GroupSetupUtils();
            }
            OnResetButtonEnable(false);
            bgWorker.RunWorkerAsync();
        }

        private void OnSetOutputType(object sender, EventArgs e)
        {
            // Type 0 is LED Screen and 1 is DVI/HDMI; with neither radio button checked, the type
            // stays 0.
            int type = 0;
            if (lcdRadioBtn.Checked)
            {
                type = 0;
            }
            else if (hdmiRadioBtn.Checked)
            {
                type = 1;
            }
            screensendinfo.ScreenInfo = ybScreen;
            screensendinfo.ThreadType = LedCommThreadType.SetOutputType;
            // DoWork reads this field on the worker thread.
            this.type = type;
            if (groupSetupUtils == null)
            {
                groupSetupUtils = new GroupSetupUtils();
            }
            OnResetButtonEnable(false);
            bgWorker.RunWorkerAsync();
        }

        /// <summary>
        /// A call from another thread is marshalled through Invoke, which blocks until the UI
        /// thread applies the change.
        /// </summary>
        private void OnResetButtonEnable(bool enable)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<bool>(OnResetButtonEnable), new object[] { enable });
            }
            else
            {
                this.Enabled = enable;
                settingBtn.Enabled = enable;
            }
        }

        /// <summary>
        /// Handles WM_NOTICE and returns without default processing. A resultOutput of "LED Screen"
        /// checks the LED button, any other non-empty value checks DVI/HDMI, and an empty one
        /// leaves the selection alone.
        /// </summary>
        protected override void DefWndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case WM_NOTICE:
                    toolStripStatusLabel.Text = GobalData.allcatalog.GetString(resultInfo);
                    if (!string.IsNullOrEmpty(resultOutput))
                    {
                        if (resultOutput.Equals("LED Screen"))
                        {
                            lcdRadioBtn.Checked = true;
                        }
                        else
                        {
                            hdmiRadioBtn.Checked = true;
                        }
                    }
                    return;
            }
            base.DefWndProc(ref m);
        }
    }
}
