/*
 * Lets the user turn automatic timing on or off, enter a custom network time server address and
 * pick a time zone, then sends the time-zone setting to a screen on a background worker. The
 * constructor localizes the form, wires the worker and the notice event from setupUtils, and fills
 * the zone list. Config loads the saved settings and the target screen. OnEnter writes the choices
 * into GobalData.AppSoftConfigInfo and starts the worker. OnDoWorkAnimate calls
 * setupUtils.OnSetTimeZone, and the progress and completion handlers re-enable the buttons on the
 * UI thread.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using GNU.Gettext.WinForms;
using LedshowYQ.Model;
using LedshowYQ.Utils;
using System.Resources;
using LedshowYQ.BrireLix;

namespace LedshowYQ.CommView
{
    public partial class TimezoneServerSetForm : System.Windows.Forms.Form
    {
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(typeof(TimezoneServerSetForm));
        ObjectPropertiesStore store = new ObjectPropertiesStore();
        ScreenSendInfo m_screensendinfo = new ScreenSendInfo();
        /// <summary>
        /// Set only by Config; OnEnter passes it to the worker as the target screen, so Config has
        /// to run before Settings is pressed.
        /// </summary>
        private ScreenNode sNode;
        private GroupSetupUtils setupUtils;
        private BackgroundWorker bgWorker;
        /// <summary>
        /// Index of the last zone whose display name contains the Beijing UTC+08:00 text; it stays
        /// 0 when no zone matches.
        /// </summary>
        int defaultIndex;
        public TimezoneServerSetForm()
        {
            InitializeComponent();

            // Localization runs twice, first under the "en" culture and then under the current
            // language, and each pass starts with Revert on the same store; the thread is left in
            // the current-language culture.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");            
            Localizer.Revert(this, store);
            Localizer.Localize(this, GobalData.allcatalog, store);

            // The stored language name uses '_', which is swapped for '-' so that, for example,
            // "zh_CN" becomes the culture name "zh-CN".
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
            Localizer.Revert(this, store);
            Localizer.Localize(this, GobalData.allcatalog, store);
            Icon = GobalData.MainForm.Icon;

            bgWorker = new BackgroundWorker();

            this.bgWorker.WorkerReportsProgress = true;
            this.bgWorker.WorkerSupportsCancellation = false;
           
            // Removing each handler before adding it keeps every handler subscribed only once.
            this.bgWorker.DoWork -= OnDoWorkAnimate;
            this.bgWorker.DoWork += new DoWorkEventHandler(this.OnDoWorkAnimate);
           
            this.bgWorker.ProgressChanged -= OnUpdatePropress;
            this.bgWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.OnUpdatePropress);
            
            this.bgWorker.RunWorkerCompleted -= OnRunwWorkerCompleted;
            this.bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.OnRunwWorkerCompleted);
            setupUtils = new GroupSetupUtils();
            // setupUtils reports its communication messages and progress values through this event
            // while the worker runs.
            setupUtils.CommShowNoticeMessage += OnCommShowNoticeMessage;

            timezoneCmb.Items.Clear();
            foreach (TimeZoneInfo timezone in GobalData.TimezoneInfos)
            {
                timezoneCmb.Items.Add(timezone);
                // Each match moves the selection, so the last zone whose display name contains the
                // saved string ends up selected.
                if (timezone.DisplayName.Contains(GobalData.AppSoftConfigInfo.TimezoneStr))
                {
                    timezoneCmb.SelectedIndex = timezoneCmb.Items.Count - 1;
                }
                if (timezone.DisplayName.Contains("(UTC+08:00) 北京") || timezone.DisplayName.Contains("(GMT+08:00) 北京"))
                {
                    defaultIndex = timezoneCmb.Items.Count - 1;
                }
            }
            // When no zone matched the saved string, the selection falls back to the Beijing zone,
            // or to index 0.
            if (timezoneCmb.SelectedIndex < 0)
            {
                timezoneCmb.SelectedIndex = defaultIndex;
            }
        }
        /// <summary>
        /// Setting Checked raises CheckedChanged only when the value changes, so both Enabled
        /// states are also set here directly.
        /// </summary>
        public void Config(ScreenNode sNode)
        {
            this.sNode = sNode;
            this.timezoneServerAddrTxt.Text = GobalData.AppSoftConfigInfo.TimezoneSerAddr;
            this.autoTimingCheckBox.Checked = GobalData.AppSoftConfigInfo.AutoTiming;
            this.customizingCheckBox.Checked = GobalData.AppSoftConfigInfo.Customizing;
            this.timezoneServerAddrTxt.Enabled = GobalData.AppSoftConfigInfo.Customizing;
            this.timezoneCmb.Enabled = this.autoTimingCheckBox.Checked;
        }

        private void OnAutoTiming(object sender, EventArgs e)
        {
            try
            {
                // The global setting follows the box at once, even if Settings is never pressed.
                GobalData.AppSoftConfigInfo.AutoTiming = this.autoTimingCheckBox.Checked;
                this.timezoneCmb.Enabled = this.autoTimingCheckBox.Checked;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnAutoTiming >> ERROR>{0:s}", ex.Message);
            }
        }

        private void OnCustomizing(object sender, EventArgs e)
        {
            try
            {
                GobalData.AppSoftConfigInfo.Customizing = this.customizingCheckBox.Checked;
                this.timezoneServerAddrTxt.Enabled = this.customizingCheckBox.Checked;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnCustomizing >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Saves the choices globally, then sends them on the worker. If the worker is still busy,
        /// the settings stay saved but nothing is sent.
        /// </summary>
        private void OnEnter(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(timezoneServerAddrTxt.Text))
            {
                MessageBox.Show(GobalData.allcatalog.GetString("Timezone") + GobalData.allcatalog.GetString(" can't be null!"));
                return;
            }

            GobalData.AppSoftConfigInfo.AutoTiming = this.autoTimingCheckBox.Checked;
            GobalData.AppSoftConfigInfo.TimezoneIndex = timezoneCmb.SelectedIndex;
            GobalData.AppSoftConfigInfo.TimezoneStr = timezoneCmb.SelectedItem.ToString();
            // The zone's offset gives the signed hours ("5") and the minutes ("30").
            string strTimezone = ((TimeZoneInfo)timezoneCmb.SelectedItem).BaseUtcOffset.Hours.ToString();
            string strMinute = Math.Abs(((TimeZoneInfo)timezoneCmb.SelectedItem).BaseUtcOffset.Minutes).ToString();
            double timezone;
            if (!double.TryParse(strTimezone, out timezone))
            {
                timezone = 0;
            }
            double minute;
            if (!double.TryParse(strMinute, out minute))
            {
                minute = 0;
            }
            minute = minute / 60;
            GobalData.AppSoftConfigInfo.Timezone = timezone < 0 ? timezone - minute : timezone + minute;
            GobalData.AppSoftConfigInfo.TimezoneSerAddr = timezoneServerAddrTxt.Text;
            m_screensendinfo.ThreadType = LedCommThreadType.SetTimeZoneServAddr;
            m_screensendinfo.ScreenInfo = sNode;
            if (bgWorker.IsBusy)
            {
                return;
            }

            // OnDoWorkAnimate reads the command from slot 0 and the send info from slot 1.
            object[] work = new object[2];
            work[0] = m_screensendinfo.ThreadType;
            work[1] = m_screensendinfo;
            // The buttons stay disabled until a progress report of 100 or the worker's completion
            // enables them again.
            OnResetButtonEnable(false);
            bgWorker.RunWorkerAsync(work);
            GobalData.MainForm.programSaved = false;
        }

        /// <summary>
        /// Together with the box's 15-character limit, only digits, '.', Backspace and Enter can be
        /// typed; any other key is marked handled and is dropped.
        /// </summary>
        private void OnStaticIPTxtboxKeyPress(object sender, KeyPressEventArgs e)
        {
            if (((e.KeyChar < AsciiChars.Zero) || (e.KeyChar > AsciiChars.Nine))
                && (e.KeyChar != AsciiChars.FullStop)
                && (e.KeyChar != AsciiChars.Backspace)
                && (e.KeyChar != AsciiChars.CarriageReturn))
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// Runs on the worker thread. The culture is set here so the catalog strings come out in
        /// the current language. The result is reported as progress 100, with the message as the
        /// user state. Exceptions are logged and swallowed, and completion still re-enables the
        /// buttons.
        /// </summary>
        private void OnDoWorkAnimate(object sender, DoWorkEventArgs e)
        {
            try
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                BackgroundWorker worker = sender as BackgroundWorker;
                LedCommThreadType reqCmd = (LedCommThreadType)((object[])e.Argument)[0];
                ScreenSendInfo info = (ScreenSendInfo)((object[])e.Argument)[1];
                if (reqCmd == LedCommThreadType.SetTimeZoneServAddr)
                {
                    string strTitle = GobalData.allcatalog.GetString("Network time server");
                    logger.DebugFormat("cmd >{0:s}", strTitle);
                    if (setupUtils.OnSetTimeZone(info))
                    {
                        worker.ReportProgress(100, strTitle + GobalData.allcatalog.GetString(" successed!"));
                    }
                    else
                    {
                        worker.ReportProgress(100, strTitle + GobalData.allcatalog.GetString(" failed!"));
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnDoWorkAnimate >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Only a report of 100 re-enables the buttons; the smaller values that
        /// OnCommShowNoticeMessage forwards do nothing here.
        /// </summary>
        private void OnUpdatePropress(object sender, ProgressChangedEventArgs e)
        {
            MethodInvoker del;
            try
            {
                del = delegate
                {
                    if (e.ProgressPercentage == 100)
                    {
                        OnResetButtonEnable(true);
                    }
                };
                MethodInvoker m = del as MethodInvoker;
                if (m != null)
                {
                    // When the delegate's target is this form and the dialog already closed with
                    // Cancel (the Close button's result), the update is skipped; otherwise it is
                    // posted to the UI thread.
                    TimezoneServerSetForm bd = m.Target as TimezoneServerSetForm;
                    if (null != bd)
                    {
                        if (bd.DialogResult == DialogResult.Cancel)
                        {
                            return;
                        }
                        else
                        {
                            this.BeginInvoke(del);
                        }
                    }
                    else
                    {
                        this.BeginInvoke(del);
                        return;
                    }
                }

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnUpdatePropress >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// Re-enables the buttons after the work ends, whether it succeeded, failed or threw,
        /// unless the delegate's target is this form and the dialog was cancelled.
        /// </summary>
        private void OnRunwWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            MethodInvoker del;
            try
            {
                del = delegate
                {
                    OnResetButtonEnable(true);
                };
                MethodInvoker m = del as MethodInvoker;
                if (m != null)
                {
                    TimezoneServerSetForm bd = m.Target as TimezoneServerSetForm;
                    if (null != bd)
                    {
                        if (bd.DialogResult == DialogResult.Cancel)
                        {
                            return;
                        }
                        else
                        {
                            this.BeginInvoke(del);
                        }
                    }
                    else
                    {
                        this.BeginInvoke(del);
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnRunwWorkerCompleted >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Can be raised from the worker thread, so the status text is posted to the UI thread when
        /// needed. The progress value is forwarded only while the worker runs, because
        /// ReportProgress is called only when IsBusy is true.
        /// </summary>
        private void OnCommShowNoticeMessage(string csguid, string ip, string message, int processVal, object returnInfo)
        {
            logger.DebugFormat("IP >{0:s}>> {1:s}", ip, message);
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(delegate { statusToolStrip.Text = message; }));
            }
            else
            {
                statusToolStrip.Text = message;
            }

            if (bgWorker.IsBusy)
            {
                bgWorker.ReportProgress(processVal);
            }
        }

        private void OnResetButtonEnable(bool enable)
        {
            if (this.InvokeRequired)
            {
                // Invoke blocks the calling thread until the UI thread has applied the change.
                this.Invoke(new Action<bool>(OnResetButtonEnable), enable);
            }
            else
            {
                enterBtn.Enabled = enable;
                closeBtn.Enabled = enable;
            }
        }
    }
}
