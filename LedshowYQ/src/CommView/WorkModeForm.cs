/*
 * Reads or writes a screen's working mode without blocking the UI. The Check and Settings buttons
 * fill the shared screensendinfo (and, for Settings, the mode code in type), disable the form and
 * start bgWorker. OnDoWorkAnimate then calls GroupSetupUtils according to ThreadType.
 * GroupSetupUtils reports back through CommShowNoticeMessage: while the worker is busy, the
 * message and returned mode go into fields and a WM_NOTICE is posted to the window. DefWndProc
 * applies that result on the UI thread, and the completed handler re-enables the form.
 */
using GNU.Gettext;
using GNU.Gettext.WinForms;
using System;
using System.Windows.Forms;
using log4net;
using LedshowYQ.Model;
using LedshowYQ.Utils;
using LedshowYQ.BrireLix;
using System.ComponentModel;
using System.Threading;

namespace LedshowYQ.CommView
{
    public partial class WorkModeForm : Form
    {
        /// <summary>
        /// Shared by all four Localizer.Revert and Localize calls in the constructor.
        /// </summary>
        private ObjectPropertiesStore store = new ObjectPropertiesStore();
        private static readonly ILog logger = LogManager.GetLogger(typeof(WorkModeForm));
        private ScreenNode ybScreen = null;
        private GroupSetupUtils groupSetupUtils = null;
        private ScreenSendInfo screensendinfo = new ScreenSendInfo();

        #region 后台刷新屏参

        /// <summary>
        /// Same value as the Win32 WM_USER base, so WM_NOTICE is 0x400 + 144 = 0x490, a private
        /// window message.
        /// </summary>
        public const int USER_INFO = 0X400;
        public const int WM_NOTICE = USER_INFO + 144;
        private BackgroundWorker bgWorker;

        /// <summary>
        /// Written from the GroupSetupUtils callback and read on the UI thread in DefWndProc and
        /// the completed handler.
        /// </summary>
        private string resultInfo;
        /// <summary>
        /// Mode text returned by the device, or "" when the callback's returnInfo is not a string.
        /// </summary>
        private string resultWorkmode;
        /// <summary>
        /// Mode code chosen in OnSetWorkMode (0, 1 or 2) and passed on to
        /// GroupSetupUtils.OnSetWorkMode.
        /// </summary>
        private int type;
        /// <summary>
        /// Cached so the worker-side callback can post to the window without reading the Handle
        /// property.
        /// </summary>
        private IntPtr handle;

        public WorkModeForm(ScreenNode screen)
        {
            InitializeComponent();

            // Localizes once under "en" and then under the current language; each Revert restores
            // the stored texts before the next Localize.
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
            Localizer.Revert(this, store);
            Localizer.Localize(this, GobalData.allcatalog, store);
            // The stored language uses '_' but CultureInfo expects '-', so for example "zh_CN"
            // becomes "zh-CN".
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
            Localizer.Revert(this, store);
            Localizer.Localize(this, GobalData.allcatalog, store);

            // Reading Handle here creates the window handle before any message can be posted to
            // it.
            this.handle = this.Handle;
            this.ybScreen = screen;
            this.groupSetupUtils = new GroupSetupUtils();
            this.groupSetupUtils.CommShowNoticeMessage += this.OnCommShowNoticeMessage;

            this.bgWorker = new BackgroundWorker();
            this.bgWorker.WorkerReportsProgress = true;
            this.bgWorker.WorkerSupportsCancellation = false;
            // Removing each handler before adding it keeps every handler attached exactly once.
            this.bgWorker.DoWork -= this.OnDoWorkAnimate;
            this.bgWorker.DoWork += this.OnDoWorkAnimate;
            this.bgWorker.ProgressChanged -= this.OnUpdatePropress;
            this.bgWorker.ProgressChanged += this.OnUpdatePropress;
            this.bgWorker.RunWorkerCompleted -= this.OnRunwWorkerCompleted;
            this.bgWorker.RunWorkerCompleted += this.OnRunwWorkerCompleted;

            // Only an empty mode or exactly "Synchronization mode" preselects DVI/HDMI; any other
            // text selects memory playback, and CVBS is never preselected here.
            if(string.IsNullOrEmpty(screen.Obj.work_mode) || screen.Obj.work_mode.Equals("Synchronization mode"))
            {
                this.dviRadioBtn.Checked = true;
            }
            else
            {
                this.inputPlayRadioBtn.Checked = true;
            }

            // For device_type 0x2958 the CVBS option is disabled.
            if(screen.Obj.device_type == 0x2958)
            {
                this.cvbsRadioBtn.Enabled = false;
            }
        }

        /// <summary>
        /// Runs on the worker thread, so it sets that thread's UI culture before translating
        /// strings. It reports 5% with a status text and then dispatches on ThreadType; any other
        /// thread type does nothing. Exceptions are logged and swallowed, so the completed event
        /// still fires with no error.
        /// </summary>
        private void OnDoWorkAnimate(object sender, DoWorkEventArgs e)
        {
            try
            {
                Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                BackgroundWorker bkworker = sender as BackgroundWorker;
                bkworker.ReportProgress(5, GobalData.allcatalog.GetString("Connection card") + "...");

                if (this.screensendinfo.ThreadType == LedCommThreadType.SetWorkMode)
                {
                    this.groupSetupUtils.OnSetWorkMode(this.screensendinfo, this.type);
                }
                else if (this.screensendinfo.ThreadType == LedCommThreadType.CheckWorkMode)
                {
                    this.groupSetupUtils.OnCheckWorkMode(this.screensendinfo);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnDoWorkAnimate >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Keeps the current label text when a report carries no UserState.
        /// </summary>
        private void OnUpdatePropress(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                MethodInvoker methodInvoker = delegate
                {
                    this.toolStripStatusLabel.Text = e.UserState != null ? e.UserState.ToString() : this.toolStripStatusLabel.Text;
                };

                var sink = methodInvoker.Target as WorkModeForm;
                if (sink != null)
                {
                    // Clicking Close sets the form's DialogResult to Cancel, and once that happens
                    // no further status updates are posted.
                    if (sink.DialogResult == DialogResult.Cancel)
                    {
                        return;
                    }
                    BeginInvoke(methodInvoker);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnUpdatePropress >> ERROR>{0:s}", ex.Message);
            }
        }
        
        /// <summary>
        /// Re-enables the form and shows the translated resultInfo, which is the last message
        /// stored by OnCommShowNoticeMessage.
        /// </summary>
        private void OnRunwWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                MethodInvoker methodInvoker = delegate
                {
                    this.OnResetButtonEnable(true);
                    this.toolStripStatusLabel.Text = GobalData.allcatalog.GetString(this.resultInfo);
                };

                var sink = methodInvoker.Target as WorkModeForm;
                if (sink != null)
                {
                    // Skips the update once Close has set DialogResult to Cancel.
                    if (sink.DialogResult == DialogResult.Cancel)
                    {
                        return;
                    }
                }
                BeginInvoke(methodInvoker);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnRunwWorkerCompleted >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// While the worker is busy, this runs off the UI thread. So it only stores the results and
        /// posts WM_NOTICE. PostMessage returns at once, and the window applies the results later
        /// in DefWndProc.
        /// </summary>
        private void OnCommShowNoticeMessage(string csguid, string ip, string message, int processVal, object returnInfo)
        {
            try
            {
                if (this.bgWorker.IsBusy)
                {
                    this.resultInfo = message;
                    this.resultWorkmode = returnInfo is string ? (string)returnInfo : "";

                    Win32API.PostMessage(this.handle, WM_NOTICE, 0, 0);
                }
                else
                {
                    // When no worker is running, the message is written straight to the label.
                    this.toolStripStatusLabel.Text = message;
                }
            }
            catch (Exception ex)
            {
                this.OnResetButtonEnable(true);
                logger.ErrorFormat("OnCommShowNoticeMessage >> ERROR>{0:s}", ex.Message);
            }
        }
        #endregion////////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Disabling the form before RunWorkerAsync stops a second click from starting the worker
        /// while it is busy, which would throw. The catch re-enables the form if starting fails.
        /// </summary>
        private void OnCheckWorkMode(object sender, EventArgs e)
        {
            try
            {
                this.screensendinfo.ScreenInfo = this.ybScreen;
                this.screensendinfo.ThreadType = LedCommThreadType.CheckWorkMode;
                if (this.groupSetupUtils == null)
                {
                    this.groupSetupUtils = new GroupSetupUtils();
                }

                this.OnResetButtonEnable(false);
                this.bgWorker.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                this.OnResetButtonEnable(true);
                logger.ErrorFormat("OnCheckWorkMode >> ERROR>{0:s}", ex.Message);
            }
        }

        private void OnSetWorkMode(object sender, EventArgs e)
        {
            try
            {
                // Maps the choice to a code: memory playback gives 0, CVBS gives 1 and DVI/HDMI
                // gives 2. With none checked the code stays 0. For example, choosing CVBS stores
                // type = 1 for DoWork.
                int val = 0x00;
                if (this.inputPlayRadioBtn.Checked)
                {
                    val = 0x00;
                }
                else if (this.cvbsRadioBtn.Checked)
                {
                    val = 0x01;
                }
                else if(this.dviRadioBtn.Checked)
                {
                    val = 0x02;
                }

                this.screensendinfo.ScreenInfo = this.ybScreen;
                this.screensendinfo.ThreadType = LedCommThreadType.SetWorkMode;
                this.type = val;
                if(this.groupSetupUtils == null)
                {
                    this.groupSetupUtils = new GroupSetupUtils();
                }
                
                this.OnResetButtonEnable(false);
                this.bgWorker.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                this.OnResetButtonEnable(true);
                logger.ErrorFormat("OnSetWorkMode >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// May be called from the worker or UI thread; Invoke marshals the call onto the UI thread.
        /// Disabling the form also disables all of its child controls.
        /// </summary>
        private void OnResetButtonEnable(bool enable)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<bool>(OnResetButtonEnable), enable);
            }
            else
            {
                this.Enabled = enable;
                this.settingBtn.Enabled = enable;
            }
        }

        protected override void DefWndProc(ref Message m)
        {
            switch (m.Msg)
            {
                // Handles the result posted by OnCommShowNoticeMessage on the UI thread. An exact
                // DVI/HDMI text checks dviRadioBtn and an exact CVBS text checks cvbsRadioBtn. Any
                // other non-empty text checks memory playback, and an empty value leaves the
                // selection unchanged.
                case WM_NOTICE:
                    this.toolStripStatusLabel.Text = GobalData.allcatalog.GetString(this.resultInfo);

                    if (!string.IsNullOrEmpty(this.resultWorkmode))
                    {
                        if (this.resultWorkmode.Equals("Synchronization mode(DVI/HDMI)"))
                        {
                            this.dviRadioBtn.Checked = true;
                        }
                        else if (this.resultWorkmode.Equals("Synchronization mode(CVBS)"))
                        {
                            this.cvbsRadioBtn.Checked = true;
                        }
                        else
                        {
                            this.inputPlayRadioBtn.Checked = true;
                        }
                    }
                    break;

                default:
                    // Every other message keeps the base window behaviour.
                    base.DefWndProc(ref m);
                    break;
            }
        }
    }
}
