/*
 * Edits the synchronous-display window, automatic timing, time server address and timezone stored
 * in GobalData.AppSoftConfigInfo, and can push the time server setting to one screen on a
 * background thread. The constructor localizes the form, wires the BackgroundWorker and the
 * GroupSetupUtils notice event, and fills the timezone list; Config must then be called to load
 * the saved values and the target node. OnSave copies the controls back into the shared config;
 * OnSetting saves, then either closes with OK in group-send mode or starts the worker, which calls
 * GroupSetupUtils.OnSetTimeZone. The Settings and Close buttons stay disabled from the start of a
 * send until progress reaches 100 or the worker completes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using LedshowYQ.Model;
using LedshowYQ.Utils;

namespace LedshowYQ.CommView
{
    public partial class MultiScreenSyncDisplaySetForm : Form
    {
        /// <summary>
        /// 记录日志。
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(typeof(MultiScreenSyncDisplaySetForm));

        public MultiScreenSyncDisplaySetForm()
        {
            InitializeComponent();

            // Localization runs twice through the same store: first under the "en" culture, then
            // under the configured language, with Revert before each Localize.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
            GNU.Gettext.WinForms.Localizer.Revert(this, store);
            GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);

            // CurrentLanguage uses an underscore separator, so a value such as "en_US" becomes
            // "en-US" before it reaches CultureInfo.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
            GNU.Gettext.WinForms.Localizer.Revert(this, store);
            GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);
            this.Icon = GobalData.MainForm.Icon;

            bgWorker = new BackgroundWorker();
            bgWorker.WorkerReportsProgress = true;
            bgWorker.WorkerSupportsCancellation = false;
            // Removing each handler before adding it keeps it from being attached twice; on this
            // freshly created worker the removals have nothing to remove.
            bgWorker.DoWork -= new DoWorkEventHandler(OnDoWorkAnimate);
            bgWorker.DoWork += new DoWorkEventHandler(OnDoWorkAnimate);
            bgWorker.ProgressChanged -= new ProgressChangedEventHandler(OnUpdatePropress);
            bgWorker.ProgressChanged += new ProgressChangedEventHandler(OnUpdatePropress);
            bgWorker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(OnRunwWorkerCompleted);
            bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnRunwWorkerCompleted);

            setupUtils = new GroupSetupUtils();
            // Notices from GroupSetupUtils go to OnCommShowNoticeMessage, which shows them in the
            // status bar and forwards their progress value to the worker.
            setupUtils.CommShowNoticeMessage += new GroupSetupUtils.CommShowNoticeMessageHandler(OnCommShowNoticeMessage);

            timezoneCmb.Items.Clear();
            // The saved TimezoneStr picks the selection by substring match on DisplayName, so if
            // several zones match, the last one wins; defaultIndex likewise ends on the last item
            // matching either of the two +08:00 display patterns.
            foreach (TimeZoneInfo item in GobalData.TimezoneInfos)
            {
                timezoneCmb.Items.Add(item);
                if (item.DisplayName.Contains(GobalData.AppSoftConfigInfo.TimezoneStr))
                {
                    timezoneCmb.SelectedIndex = timezoneCmb.Items.Count - 1;
                }

                if (item.DisplayName.Contains("(UTC+08:00) 北京") || item.DisplayName.Contains("(GMT+08:00) 北京"))
                {
                    defaultIndex = timezoneCmb.Items.Count - 1;
                }
            }
            // With no saved zone matched, the fallback is defaultIndex, which stays 0 if no +08:00
            // entry exists; with an empty list, setting index 0 throws
            // ArgumentOutOfRangeException.
            if (timezoneCmb.SelectedIndex < 0)
            {
                timezoneCmb.SelectedIndex = defaultIndex;
            }
        }

        #region "Gettext"
        /// <summary>
        /// A field initializer, so the store exists before the constructor body uses it for Revert
        /// and Localize.
        /// </summary>
        private GNU.Gettext.WinForms.ObjectPropertiesStore store = new GNU.Gettext.WinForms.ObjectPropertiesStore();
        #endregion

        #region "主程序设置时区服务器地址"
        /// <summary>
        /// Stores the target node and the group-send flag, which decides in OnSetting whether the
        /// dialog just closes or sends to sNode itself, then loads the saved settings into the
        /// controls.
        /// </summary>
        public void Config(ScreenNode sNode, bool isGroupSend = false)
        {
            this.sNode = sNode;
            this.isGroupSend = isGroupSend;

            // Setting Checked below raises OnAutoTiming and OnCustomizing when the value changes,
            // and those write the same values back into AppSoftConfigInfo.
            timezoneServerAddrTxt.Text = GobalData.AppSoftConfigInfo.TimezoneSerAddr;

            autoTimingCheckBox.Checked = GobalData.AppSoftConfigInfo.AutoTiming;
            customizingCheckBox.Checked = GobalData.AppSoftConfigInfo.Customizing;
            timezoneServerAddrTxt.Enabled = GobalData.AppSoftConfigInfo.Customizing;

            syncDiplayCheckBox.Checked = GobalData.AppSoftConfigInfo.SynchronousDisplay;
            // The stored times are strings in the form OnSave writes, such as "8:30:0"; only Hour,
            // Minute and Second of the parsed DateTime are used. A string that cannot be parsed
            // throws out of Config, since there is no catch here.
            DateTime sTim = Convert.ToDateTime(GobalData.AppSoftConfigInfo.SynchronousStartTime);
            startHourNumericUpDown.Value = sTim.Hour;
            startMinNumericUpDown.Value = sTim.Minute;
            startSecondeNumericUpDown.Value = sTim.Second;
            DateTime eTim = Convert.ToDateTime(GobalData.AppSoftConfigInfo.SynchronousEndTime);
            endHourNumericUpDown.Value = eTim.Hour;
            endMinNumericUpDown.Value = eTim.Minute;
            endSecondeNumericUpDown.Value = eTim.Second;
            // Setting the enable states explicitly means the result does not depend on whether
            // OnSyncDisplayCheckedChange fired when the checkbox was set above.
            startHourNumericUpDown.Enabled = syncDiplayCheckBox.Checked;
            startMinNumericUpDown.Enabled = syncDiplayCheckBox.Checked;
            startSecondeNumericUpDown.Enabled = syncDiplayCheckBox.Checked;
            endHourNumericUpDown.Enabled = syncDiplayCheckBox.Checked;
            endMinNumericUpDown.Enabled = syncDiplayCheckBox.Checked;
            endSecondeNumericUpDown.Enabled = syncDiplayCheckBox.Checked;

            // Automatic timing follows synchronous display: on, it is forced on and locked; off,
            // it is unlocked but unchecked, replacing the AutoTiming value loaded above, and
            // through OnAutoTiming that value is written to AppSoftConfigInfo.AutoTiming.
            autoTimingCheckBox.Checked = syncDiplayCheckBox.Checked;
            autoTimingCheckBox.Enabled = !syncDiplayCheckBox.Checked;
            timezoneCmb.Enabled = autoTimingCheckBox.Checked;
        }

        /// <summary>
        /// 自动校时状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnAutoTiming(object sender, EventArgs e)
        {
            try
            {
                // The config is updated at once, not only on Save, so the change stays in
                // AppSoftConfigInfo even if the dialog is closed.
                GobalData.AppSoftConfigInfo.AutoTiming = autoTimingCheckBox.Checked;
                timezoneCmb.Enabled = autoTimingCheckBox.Checked;
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("OnAutoTiming >> ERROR>{0:s}", exp.Message);
            }
        }

        /// <summary>
        /// 是否自定义网络时间服务器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCustomizing(object sender, EventArgs e)
        {
            try
            {
                // As with automatic timing, the shared config is changed immediately; the address
                // box is editable only while customizing is on.
                GobalData.AppSoftConfigInfo.Customizing = customizingCheckBox.Checked;
                timezoneServerAddrTxt.Enabled = customizingCheckBox.Checked;
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("OnCustomizing >> ERROR>{0:s}", exp.Message);
            }
        }

        /// <summary>
        /// 同步播放
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSyncDisplayCheckedChange(object sender, EventArgs e)
        {
            try
            {
                startHourNumericUpDown.Enabled = syncDiplayCheckBox.Checked;
                startMinNumericUpDown.Enabled = syncDiplayCheckBox.Checked;
                startSecondeNumericUpDown.Enabled = syncDiplayCheckBox.Checked;
                endHourNumericUpDown.Enabled = syncDiplayCheckBox.Checked;
                endMinNumericUpDown.Enabled = syncDiplayCheckBox.Checked;
                endSecondeNumericUpDown.Enabled = syncDiplayCheckBox.Checked;

                // Changing autoTimingCheckBox.Checked here raises OnAutoTiming, so
                // AppSoftConfigInfo.AutoTiming and the timezone list's enabled state follow this
                // checkbox.
                autoTimingCheckBox.Checked = syncDiplayCheckBox.Checked;
                autoTimingCheckBox.Enabled = !syncDiplayCheckBox.Checked;
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("OnSyncDisplayCheckedChange >> ERROR>{0:s}", exp.Message);
            }
        }
        private void OnSave(object sender, EventArgs e)
        {
            try
            {
                GobalData.AppSoftConfigInfo.AutoTiming = autoTimingCheckBox.Checked;

                GobalData.AppSoftConfigInfo.TimezoneIndex = timezoneCmb.SelectedIndex;
                // With nothing selected, SelectedItem is null and the next lines throw; the catch
                // logs it, and the AutoTiming and TimezoneIndex values written above are kept.
                GobalData.AppSoftConfigInfo.TimezoneStr = timezoneCmb.SelectedItem.ToString();
                // The zone's offset: for -03:30 this gives "-3" and "30", so the hour is -3 and
                // the minutes are 30 / 60 = 0.5.
                string offsetHour = ((TimeZoneInfo)timezoneCmb.SelectedItem).BaseUtcOffset.Hours.ToString();
                string offsetMin = Math.Abs(((TimeZoneInfo)timezoneCmb.SelectedItem).BaseUtcOffset.Minutes).ToString();

                double dOffsetHour = double.Parse(offsetHour);
                double dOffsetMin = double.Parse(offsetMin) / 60;
                // The sign of the hour decides whether the positive minute fraction is added or
                // subtracted: +05:45 gives 5 + 0.75 = 5.75, and -03:30 gives -3 - 0.5 = -3.5.
                if (dOffsetHour < 0)
                {
                    GobalData.AppSoftConfigInfo.Timezone = dOffsetHour - dOffsetMin;
                }
                else
                {
                    GobalData.AppSoftConfigInfo.Timezone = dOffsetHour + dOffsetMin;
                }

                GobalData.AppSoftConfigInfo.SynchronousDisplay = syncDiplayCheckBox.Checked;
                // The controls allow hour 24 and minute 60, and TimeSpan carries the overflow:
                // 24:60:0 is one day and one hour, so Hours is 1 and the stored string is "1:0:0".
                // Parts are joined without zero padding, e.g. "8:5:0".
                TimeSpan startTimeSpan = new TimeSpan((int)startHourNumericUpDown.Value, (int)startMinNumericUpDown.Value, (int)startSecondeNumericUpDown.Value);
                GobalData.AppSoftConfigInfo.SynchronousStartTime = startTimeSpan.Hours + ":" + startTimeSpan.Minutes + ":" + startTimeSpan.Seconds;
                TimeSpan endTimeSpan = new TimeSpan((int)endHourNumericUpDown.Value, (int)endMinNumericUpDown.Value, (int)endSecondeNumericUpDown.Value);
                GobalData.AppSoftConfigInfo.SynchronousEndTime = endTimeSpan.Hours + ":" + endTimeSpan.Minutes + ":" + endTimeSpan.Seconds;

                // Sets MainForm.programSaved to false, so the main form treats these settings as
                // changed.
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("OnSave >> ERROR>{0:s}", exp.Message);
            }
        }
        private void OnSetting(object sender, EventArgs e)
        {
            try
            {
                // Only an empty address is rejected; the key filter limits the characters and
                // MaxLength limits the length to 15, but the address format itself is not checked
                // here.
                if (string.IsNullOrEmpty(timezoneServerAddrTxt.Text))
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("Timezone") + GobalData.allcatalog.GetString(" can't be null!"));
                    return;
                }

                // Saving first keeps AppSoftConfigInfo current for both paths below, the
                // group-send close and the direct send.
                this.OnSave(sender, e);

                GobalData.AppSoftConfigInfo.AutoTiming = autoTimingCheckBox.Checked;
                GobalData.AppSoftConfigInfo.TimezoneSerAddr = timezoneServerAddrTxt.Text;

                // In group-send mode nothing is sent from this form; the dialog closes with OK and
                // the settings remain in AppSoftConfigInfo.
                if (isGroupSend)
                {
                    this.DialogResult = DialogResult.OK;
                    return;
                }

                m_screensendinfo.ThreadType = LedCommThreadType.SetTimeZoneServAddr;
                m_screensendinfo.ScreenInfo = sNode;
                // A click while a send is running is ignored. The array order, thread type then
                // send info, must match how OnDoWorkAnimate unpacks e.Argument.
                if (!bgWorker.IsBusy)
                {
                    object[] paramArray = { m_screensendinfo.ThreadType, m_screensendinfo };
                    this.OnResetButtonEnable(false);
                    bgWorker.RunWorkerAsync(paramArray);
                }
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("OnSetting >> ERROR>{0:s}", exp.Message);
            }
        }

        /// <summary>
        /// 过滤非法字符
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnStaticIPTxtboxKeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits, '.', backspace and Enter get through; any other typed key is swallowed.
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '.' && e.KeyChar != '\b' && e.KeyChar != '\r')
            {
                e.Handled = true;
            }
        }
        #endregion

        #region "后台线程处理"
        /// <summary>
        /// 各种线程处理
        /// </summary>
        /// <param name="e"></param>
        private void OnDoWorkAnimate(object sender, DoWorkEventArgs e)
        {
            try
            {
                // The worker thread is given the configured UI culture, the same one the
                // constructor applied to the form.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                BackgroundWorker worker = sender as BackgroundWorker;

                LedCommThreadType taskType = (LedCommThreadType)((object[])e.Argument)[0];
                LedshowYQ.BrireLix.ScreenSendInfo screenInfoObj = (LedshowYQ.BrireLix.ScreenSendInfo)((object[])e.Argument)[1];
                if (LedCommThreadType.SetTimeZoneServAddr == taskType)
                {
                    #region SetTimeZoneServAddr
                    // 1. 设置时区
                    string cmdMsg = GobalData.allcatalog.GetString("Network time server");
                    logger.DebugFormat("cmd >{0:s}", cmdMsg);

                    // Both outcomes report 100 percent with the message as UserState, so
                    // OnUpdatePropress re-enables the buttons either way; an exception is logged
                    // and the worker still completes.
                    if (setupUtils.OnSetTimeZone(screenInfoObj))
                    {
                        worker.ReportProgress(100, cmdMsg + GobalData.allcatalog.GetString(" successed!"));
                    }
                    else
                    {
                        worker.ReportProgress(100, cmdMsg + GobalData.allcatalog.GetString(" failed!"));
                    }
                    #endregion
                }
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("OnDoWorkAnimate >> ERROR>{0:s}", exp.Message);
            }
        }

        /// <summary>
        /// 处理进度
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnUpdatePropress(object sender, ProgressChangedEventArgs e)
        {
            MethodInvoker updatedMethod;
            try
            {
                // The buttons come back only at 100 percent; lower values forwarded from
                // OnCommShowNoticeMessage leave them disabled. BeginInvoke queues the delegate on
                // the UI thread without waiting.
                updatedMethod = () =>
                {
                    if (e.ProgressPercentage == 100)
                    {
                        this.OnResetButtonEnable(true);
                    }
                };
                // The delegate is skipped only when its Target is a TimezoneServerSetForm whose
                // DialogResult is Cancel; in every other case it is queued.
                if (updatedMethod.Target is TimezoneServerSetForm)
                {
                    TimezoneServerSetForm frmObj = (TimezoneServerSetForm)updatedMethod.Target;
                    if (frmObj.DialogResult == DialogResult.Cancel)
                    {
                        return;
                    }
                    else
                    {
                        this.BeginInvoke(updatedMethod);
                    }
                }
                else
                {
                    this.BeginInvoke(updatedMethod);
                    return;
                }
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("OnUpdatePropress >> ERROR>{0:s}", exp.Message);
            }
        }

        /// <summary>
        /// 线程完成
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRunwWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            MethodInvoker updatedMethod;
            try
            {
                // Completion re-enables the buttons unconditionally, which covers a worker that
                // ended without reporting 100 percent.
                updatedMethod = () =>
                {
                    this.OnResetButtonEnable(true);
                };
                // Same Target and Cancel check as in OnUpdatePropress before queuing the delegate.
                if (updatedMethod.Target is TimezoneServerSetForm)
                {
                    TimezoneServerSetForm frmObj = (TimezoneServerSetForm)updatedMethod.Target;
                    if (frmObj.DialogResult == DialogResult.Cancel)
                    {
                        return;
                    }
                    else
                    {
                        this.BeginInvoke(updatedMethod);
                    }
                }
                else
                {
                    this.BeginInvoke(updatedMethod);
                    return;
                }
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("OnRunwWorkerCompleted >> ERROR>{0:s}", exp.Message);
            }
        }
        #endregion

        #region "响应返回事件"
        /// <summary>
        /// 响应返回事件
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="message"></param>
        /// <param name="processVal"></param>
        private void OnCommShowNoticeMessage(string csguid, string ip, string message, int processVal, object returnInfo)
        {
            logger.DebugFormat("IP >{0:s}>> {1:s}", ip, message);
            // Notices can arrive on the worker thread, so off the UI thread the status text is set
            // through BeginInvoke.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(delegate { this.statusToolStrip.Text = message; }));
            }
            else
            {
                this.statusToolStrip.Text = message;
            }
            // Progress is forwarded only while a send is running; otherwise the notice only
            // updates the status bar.
            if (bgWorker.IsBusy)
            {
                bgWorker.ReportProgress(processVal);
            }
        }
        /// <summary>
        /// 重置按钮使能
        /// </summary>
        /// <param name="enable"></param>
        private void OnResetButtonEnable(bool enable)
        {
            // Invoke, unlike BeginInvoke, waits until this method has re-run on the UI thread and
            // applied the state.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<bool>(OnResetButtonEnable), new Object[] { enable });
            }
            else
            {
                this.settingBtn.Enabled = enable;
                this.closeBtn.Enabled = enable;
            }
        }
        #endregion
    }
}
