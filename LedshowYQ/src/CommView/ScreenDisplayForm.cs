/*
 * Lets the user edit up to four daily turn-on/turn-off periods for one screen node, rejects
 * periods that overlap, saves them into the node's stored settings and sends them out. On load,
 * the stored time strings of `sn.Obj` fill the eight pickers and the flags set the four row
 * checkboxes. Checking a row seeds its times from the default or from a neighbouring row. Every
 * picker change runs the overlap check. Setup first calls `GetSwitchTimeVal`, which writes the
 * settings back into `sn.Obj` and returns the on/off rows. In single mode the send then runs on a
 * `BackgroundWorker` through `GroupSetupUtils`, whose notices reach the status strip. In group
 * mode each node in `ScreenNodes` is prepared and the dialog closes with OK. While code assigns
 * picker values, the `ValueChanged` handlers are detached so the overlap check does not fire.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using GNU.Gettext.WinForms;
using log4net;
using System.Runtime.InteropServices;
using LeshowSecondCommand;
using LedshowYQ.Model;
using System.Collections.Generic;
using System.Text;
using LedshowYQ.Utils;
using LedshowYQ.BrireLix;
using LedshowYQ.CommView;
using Ledshow.Controller;

namespace LedshowYQ.CommView
{
    /// <summary>
    /// Description of ScreenDisplayForm.
    /// </summary>
    public partial class ScreenDisplayForm : Form
    {
        /// <summary>
        /// Shared by all instances. Each catch block logs only the exception message here, in the
        /// form "Method &gt;&gt; ERROR&gt;message".
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(typeof(ScreenDisplayForm));

        /// <summary>
        /// Field initializers run before the constructor body, so `InitializeComponent` replaces
        /// this null with the container that owns the image list. `Dispose` in the designer half
        /// disposes that container only when it is not null.
        /// </summary>
        private Container components = null;

        /// <summary>
        /// 多语言使用关键字
        /// </summary>
        private ObjectPropertiesStore store = new ObjectPropertiesStore();

        //开启时间1
        private DateTime _time_1_start = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 11, 35, 0);

        //关闭时间1
        private DateTime _time_1_end = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 11, 35, 0);

        //开启时间2
        private DateTime _time_2_start = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 11, 35, 0);

        //关闭时间2
        private DateTime _time_2_end = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 11, 35, 0);

        //开启时间3
        private DateTime _time_3_start = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 11, 35, 0);

        //关闭时间3
        private DateTime _time_3_end = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 11, 35, 0);
        
        //开启时间4
        private DateTime _time_4_start = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 11, 35, 0);

        //关闭时间4
        private DateTime _time_4_end = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 11, 35, 0);

        //默认开启时间
        private DateTime _time_default = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 7, 0, 0);
        
        /// <summary>
        /// 是否第一次开启此窗体
        /// </summary>
        private bool IsFirstLoad = false;

        /// <summary>
        /// `screen` is the node whose timing is shown and edited. `isGroupSend` switches Setup from
        /// sending to this one node to preparing every node in `ScreenNodes` and closing with OK.
        /// The worker is created here once and reused for every send made from this dialog.
        /// </summary>
        public ScreenDisplayForm(LedshowYQ.Model.ScreenNode screen, bool isGroupSend = false)
        {
            InitializeComponent();

            // The form is localized twice. The first pass runs under English and reverts the
            // controls to the stored original texts. The second pass applies the configured
            // language on top of that clean base. The same `store` is used for both passes, so the
            // texts are not translated twice.
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
            Localizer.Revert(this, store);
            Localizer.Localize(this, GobalData.allcatalog, store);

            // The configured language code uses an underscore and `CultureInfo` expects a hyphen,
            // so for example "zh_CN" becomes "zh-CN" before the culture is built.
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
            Localizer.Revert(this, store);
            Localizer.Localize(this, GobalData.allcatalog, store);

            // All loading in `OnInitCotrolVal` and all saving in `GetSwitchTimeVal` work on this
            // node's `Obj`, so it must be set before the form is shown.
            sn = screen;

            this.isGroupSend = isGroupSend;

            // This instance only serves the `ThreadType` check in `OnDoWorkAnimate` until the
            // first single-mode Setup, which replaces it with a fresh object.
            screensendinfo = new LedshowYQ.BrireLix.ScreenSendInfo();
            setupUtils = new LedshowYQ.Utils.GroupSetupUtils();
            // Progress and status messages from the controller communication arrive through this
            // event. `OnCommShowNoticeMessage` routes them to the status label.
            setupUtils.CommShowNoticeMessage += OnCommShowNoticeMessage;

            // Progress reporting must be on, because `OnCommShowNoticeMessage` calls
            // `ReportProgress` while a send runs. Without it `ReportProgress` would throw.
            // Cancellation is off, so a started send always runs to completion.
            bgWorker = new BackgroundWorker();
            bgWorker.WorkerReportsProgress = true;
            bgWorker.WorkerSupportsCancellation = false;
            // Removing each handler before adding it keeps exactly one subscription per event,
            // even if this code runs again on the same worker.
            bgWorker.DoWork -= OnDoWorkAnimate;
            bgWorker.DoWork += OnDoWorkAnimate;
            bgWorker.ProgressChanged -= OnUpdatePropress;
            bgWorker.ProgressChanged += OnUpdatePropress;
            bgWorker.RunWorkerCompleted -= OnRunwWorkerCompleted;
            bgWorker.RunWorkerCompleted += OnRunwWorkerCompleted;
        }

        /// <summary>
        /// `IsFirstLoad` stays true only while the stored values are loaded. While it is true, the
        /// checkbox handlers enable the rows but skip the seeding methods that would overwrite the
        /// loaded times with default or neighbour values.
        /// </summary>
        void Fm_DisplaySingle_Load(object sender, EventArgs e)
        {
            checkGroupBox.Text = GobalData.allcatalog.GetString("Timing Setup");

            IsFirstLoad = true;
            OnInitCotrolVal();
            IsFirstLoad = false;

            // In group mode the button only prepares the nodes and closes the dialog with OK, so
            // it is relabelled "Enter" instead of "Setup".
            if (isGroupSend)
            {
                setupBtn.Text = GobalData.allcatalog.GetString("Enter");
            }
            else
            {
                setupBtn.Text = GobalData.allcatalog.GetString("Setup");
            }
        }

        #region 初始化控件值

        //加载控件数据到控件里
        private void OnInitCotrolVal()
        {
            // The stored strings are parsed into the `_time_*` fields, then copied into the
            // pickers, and then the row and group checkboxes are set from the stored flags. If a
            // string cannot be parsed, control jumps to the catch before any picker is filled or
            // any `ValueChanged` handler is attached.
            try
            {
                // An empty or null stored string keeps the field's initial value, today at 11:35.
                // Any other string goes through `Convert.ToDateTime`, which throws on text it
                // cannot read.
                _time_1_start = String.IsNullOrEmpty(sn.Obj.display_starttime_1) ? _time_1_start :
                                Convert.ToDateTime(sn.Obj.display_starttime_1);
                _time_1_end = String.IsNullOrEmpty(sn.Obj.display_endtime_1) ? _time_1_end :
                    Convert.ToDateTime(sn.Obj.display_endtime_1);

                _time_2_start = String.IsNullOrEmpty(sn.Obj.display_starttime_2) ? _time_2_start :
                                Convert.ToDateTime(sn.Obj.display_starttime_2);
                _time_2_end = String.IsNullOrEmpty(sn.Obj.display_endtime_2) ? _time_2_end :
                    Convert.ToDateTime(sn.Obj.display_endtime_2);

                _time_3_start = String.IsNullOrEmpty(sn.Obj.display_starttime_3) ? _time_3_start :
                                Convert.ToDateTime(sn.Obj.display_starttime_3);
                _time_3_end = String.IsNullOrEmpty(sn.Obj.display_endtime_3) ? _time_3_end :
                    Convert.ToDateTime(sn.Obj.display_endtime_3);

                _time_4_start = String.IsNullOrEmpty(sn.Obj.display_starttime_4) ? _time_4_start :
                                Convert.ToDateTime(sn.Obj.display_starttime_4);
                _time_4_end = String.IsNullOrEmpty(sn.Obj.display_endtime_4) ? _time_4_end :
                    Convert.ToDateTime(sn.Obj.display_endtime_4);

                // The handlers are removed first so that filling the pickers below does not run
                // `YQ_Judge_Time_Start_End_Range`. That check could show a conflict box and reseed
                // a row in the middle of loading. Removing a handler that was never attached does
                // nothing.
                timeStart1DateTimePicker.ValueChanged -= new System.EventHandler(this.dateTimePicker_time_1_start_ValueChanged);
                timeEnd1DateTimePicker.ValueChanged -= new System.EventHandler(this.dateTimePicker_time_1_end_ValueChanged);
                timeStart2DateTimePicker.ValueChanged -= new System.EventHandler(this.dateTimePicker_time_2_start_ValueChanged);
                timeEnd2DateTimePicker.ValueChanged -= new System.EventHandler(this.dateTimePicker_time_2_end_ValueChanged);
                timeStart3DateTimePicker.ValueChanged -= new System.EventHandler(this.dateTimePicker_time_3_start_ValueChanged);
                timeEnd3DateTimePicker.ValueChanged -= new System.EventHandler(this.dateTimePicker_time_3_end_ValueChanged);
                timeStart4DateTimePicker.ValueChanged -= new System.EventHandler(this.dateTimePicker_time_4_start_ValueChanged);
                timeEnd4DateTimePicker.ValueChanged -= new System.EventHandler(this.dateTimePicker_time_4_end_ValueChanged);

                // Only the time of day matters later. Both the overlap check and
                // `GetSwitchTimeVal` read just the hour, minute and second of these values.
                timeStart1DateTimePicker.Value = _time_1_start;
                timeEnd1DateTimePicker.Value = _time_1_end;
                timeStart2DateTimePicker.Value = _time_2_start;
                timeEnd2DateTimePicker.Value = _time_2_end;
                timeStart3DateTimePicker.Value = _time_3_start;
                timeEnd3DateTimePicker.Value = _time_3_end;
                timeStart4DateTimePicker.Value = _time_4_start;
                timeEnd4DateTimePicker.Value = _time_4_end;

                // From here on every user edit of a picker runs the overlap check for that
                // picker's row.
                timeStart1DateTimePicker.ValueChanged += new System.EventHandler(this.dateTimePicker_time_1_start_ValueChanged);
                timeEnd1DateTimePicker.ValueChanged += new System.EventHandler(this.dateTimePicker_time_1_end_ValueChanged);
                timeStart2DateTimePicker.ValueChanged += new System.EventHandler(this.dateTimePicker_time_2_start_ValueChanged);
                timeEnd2DateTimePicker.ValueChanged += new System.EventHandler(this.dateTimePicker_time_2_end_ValueChanged);
                timeStart3DateTimePicker.ValueChanged += new System.EventHandler(this.dateTimePicker_time_3_start_ValueChanged);
                timeEnd3DateTimePicker.ValueChanged += new System.EventHandler(this.dateTimePicker_time_3_end_ValueChanged);
                timeStart4DateTimePicker.ValueChanged += new System.EventHandler(this.dateTimePicker_time_4_start_ValueChanged);
                timeEnd4DateTimePicker.ValueChanged += new System.EventHandler(this.dateTimePicker_time_4_end_ValueChanged);

                // Setting `Checked` raises `CheckedChanged` only when the value actually changes.
                // The explicit calls that follow make sure the row enable state is applied in
                // every case. `IsFirstLoad` keeps the seeding methods from running.
                turnOn1Checkbox.Checked = FormPublicMethod.OnConvertStringToBool(sn.Obj.display_enable_time_1);
                turnOn2Checkbox.Checked = FormPublicMethod.OnConvertStringToBool(sn.Obj.display_enable_time_2);
                turnOn3Checkbox.Checked = FormPublicMethod.OnConvertStringToBool(sn.Obj.display_enable_time_3);
                turnOn4Checkbox.Checked = FormPublicMethod.OnConvertStringToBool(sn.Obj.display_enable_time_4);
                // Null sender and args are fine, because the four row handlers read only the
                // checkboxes and never their parameters.
                OnChkBoxTime1CheckedChanged(null, null);
                OnChkBoxTime2CheckedChanged(null, null);
                OnChkBoxTime3CheckedChanged(null, null);
                OnChkBoxTime4CheckedChanged(null, null);
                // The stored master flag decides whether the group box is checked. A checked group
                // box makes Setup send the rows. An unchecked one makes Setup send timing
                // disabled, with a zero handle and an empty time array.
                if (FormPublicMethod.OnConvertStringToBool(sn.Obj.display_enable))
                {
                    checkGroupBox.Checked = true;

                    // The pickers of unchecked rows are disabled again here, so a row without its
                    // checkbox can never be edited while timing is on.
                    if (!turnOn1Checkbox.Checked)
                    {
                        timeStart1DateTimePicker.Enabled = false;
                        timeEnd1DateTimePicker.Enabled = false;
                    }
                    if (!turnOn2Checkbox.Checked)
                    {
                        timeStart2DateTimePicker.Enabled = false;
                        timeEnd2DateTimePicker.Enabled = false;
                    }
                    if (!turnOn3Checkbox.Checked)
                    {
                        timeStart3DateTimePicker.Enabled = false;
                        timeEnd3DateTimePicker.Enabled = false;
                    }
                    if (!turnOn4Checkbox.Checked)
                    {
                        timeStart4DateTimePicker.Enabled = false;
                        timeEnd4DateTimePicker.Enabled = false;
                    }
                }
                else
                {
                    // With timing off, Setup stays usable even when no row is checked, so the
                    // "disabled" state can still be sent.
                    setupBtn.Enabled = true;
                    checkGroupBox.Checked = false;
                }
            }
            catch (Exception exc)
            {
                // Failures are only logged. The dialog stays open with whatever the controls held
                // before the failure.
                logger.ErrorFormat("OnInitCotrolVal >> ERROR>{0:s}", exc.Message);
            }
        }

        #endregion

        /// <summary>
        /// This is the screen node passed to the constructor. `GetSwitchTimeVal` writes the edited
        /// values into its `Obj`, and single-mode Setup sends them to it.
        /// </summary>
        LedshowYQ.Model.ScreenNode sn;

        /// <summary>
        /// 控制卡 通信工具类
        /// </summary>
        LedshowYQ.Utils.GroupSetupUtils setupUtils;

        /// <summary>
        /// 发送 
        /// </summary>
        LedshowYQ.BrireLix.ScreenSendInfo screensendinfo;

        /// <summary>
        /// Runs `setupUtils.OnScreenSwitch` off the UI thread. Its `IsBusy` flag both blocks a
        /// second Setup and decides whether notices go through `ReportProgress`.
        /// </summary>
        BackgroundWorker bgWorker;

        /// <summary>
        /// 是否为群控发送
        /// </summary>
        private bool isGroupSend;

        #region 控件事件

        //保存设备
        void OnSetupClick(object sender, EventArgs e)
        {
            // Both branches first turn the checked rows into the on/off array. In group mode, each
            // second-generation node gets a native handle holding the rows, and every other node
            // gets its schedule files written; then the dialog closes with OK. In single mode, the
            // files for `sn` are written, the send arguments are packed, and the send starts on
            // the worker.
            try
            {
                // This call also overwrites `sn.Obj` with the current control values, before
                // anything is sent or written. That happens even if a later step fails.
                string[,] times = GetSwitchTimeVal();

                if (isGroupSend)
                {
                    // `ScreenNodes` must be assigned by the caller before Setup is pressed in
                    // group mode. A null list makes the `foreach` throw, and the catch below only
                    // logs it.
                    foreach (LedshowYQ.Model.ScreenNode node in ScreenNodes)
                    {
                        // Nodes using the second protocol generation receive the rows as a native
                        // turn-on/off handle. All other nodes receive the schedule as files.
                        if (node.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                        {
                            IntPtr ipt;
                            // A zero handle stands for "timing disabled" and is stored on the node
                            // as is.
                            if (!checkGroupBox.Checked)
                            {
                                ipt = IntPtr.Zero;
                            }
                            else
                            {
                                ipt = NetCommSecondGeneration.create_turnonoff();
                                // The array has two columns, so `Length / 2` is the row count. For
                                // example, with rows 1 and 3 checked the array is 4×2, `Length` is
                                // 8 and `len` is 4, giving four `add_turnonoff` calls with flags
                                // 1, 0, 1, 0 for start1, end1, start3 and end3.
                                int len = times.Length / 2;
                                for (int i = 0; i < len; i++)
                                {
                                    NetCommSecondGeneration.add_turnonoff(ipt, int.Parse(times[i, 1]), times[i, 0]);
                                }
                            }
                            // The handle is only stored on the node here. Sending it is left to
                            // whatever later reads `SendHandle`.
                            node.SendHandle = ipt;
                        }
                        else
                        {
                            // Both file names include the node's `unique_identifier`, so each node
                            // in the group gets its own schedule and task file under the project
                            // folder.
                            string schPath = GobalData.ProjectPath + GobalData.projectFtpPath + node.Obj.unique_identifier + @"_screen_switch.sch";
                            string taskPath = GobalData.ProjectPath + GobalData.projectFtpPath + node.Obj.unique_identifier + @"_task_sch.xml";
                            // Any old task file is deleted before the new one is written.
                            if (File.Exists(taskPath))
                            {
                                File.Delete(taskPath);
                            }
                            FormPublicMethod.OnWriterScreenSwitchSchTask(schPath, times);
                            int taskId;// 获取taskId
                            FormPublicMethod.OnWriterScreenSwitchTaskXml(taskPath, node, times, out taskId);
                        }
                    }

                    // Setting `DialogResult` on a dialog shown modally closes it and returns OK to
                    // the caller, which then uses the prepared nodes.
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    // A new send-info object is built for each single-mode Setup, so no state from
                    // an earlier send carries over.
                    screensendinfo = new LedshowYQ.BrireLix.ScreenSendInfo();
                    screensendinfo.ScreenInfo = sn;
                    // In single mode the schedule file has a fixed name without the node
                    // identifier. The task file still uses the identifier.
                    string schPath = GobalData.ProjectPath + GobalData.projectFtpPath + @"\screen_switch.sch";
                    string taskPath = GobalData.ProjectPath + GobalData.projectFtpPath + sn.Obj.unique_identifier + @"_task_sch.xml";
                    if (File.Exists(taskPath))
                    {
                        File.Delete(taskPath);
                    }
                    FormPublicMethod.OnWriterScreenSwitchSchTask(schPath, times);
                    int taskId = 0;// 获取taskId
                    FormPublicMethod.OnWriterScreenSwitchTaskXml(taskPath, sn, times, out taskId);
                    // The path template is passed to `OnScreenSwitch` as is, with its `{0}`
                    // placeholder still in it.
                    string schtaskFielPath = @"/{0}/onbonbx/schedules";

                    screensendinfo.ThreadType = LedCommThreadType.ScreenSwitch;
                    screensendinfo.ScreenInfo = sn;

                    IntPtr ipt;
                    if (!checkGroupBox.Checked)
                    {
                        ipt = IntPtr.Zero;
                    }
                    else
                    {
                        ipt = NetCommSecondGeneration.create_turnonoff();
                        int len = times.Length / 2;
                        for (int i = 0; i < len; i++)
                        {
                            NetCommSecondGeneration.add_turnonoff(ipt, int.Parse(times[i, 1]), times[i, 0]);
                        }
                    }

                    // The slot order is a contract with `OnDoWorkAnimate`, which reads slot 1 as
                    // the send info, slot 2 as the schedule path, slot 3 as the path template and
                    // slot 4 as the handle. Slot 0 is not read there.
                    object[] objs = new object[5];
                    objs[0] = screensendinfo.ThreadType;
                    objs[1] = screensendinfo;
                    objs[2] = schPath;
                    objs[3] = schtaskFielPath;
                    objs[4] = ipt;

                    // A send already in progress makes this click return silently. The files
                    // written above are kept.
                    if (bgWorker.IsBusy) return;
                    // The form is disabled before the worker starts, so the pickers and buttons
                    // cannot change during the send. `OnRunwWorkerCompleted` enables them again.
                    OnResetButtonEnable(false);
                    bgWorker.RunWorkerAsync(objs);
                }
            }
            catch (Exception exc)
            {
                // The buttons are re-enabled here because a failure before `RunWorkerAsync` means
                // no completion event will come to do it.
                OnResetButtonEnable(true);
                logger.ErrorFormat("OnSetupClick >> ERROR>{0:s}", exc.Message);
            }
        }

        void OnDoWorkAnimate(object sender, DoWorkEventArgs e)
        {
            // Runs on a worker thread. It unpacks the arguments stored by `OnSetupClick` and makes
            // a blocking call to `setupUtils.OnScreenSwitch`. While that call runs, notices come
            // back through `OnCommShowNoticeMessage` and are forwarded as progress reports.
            try
            {
                // `CurrentUICulture` belongs to each thread separately. The culture set in the
                // constructor does not cover this worker thread, so it is set here for anything
                // localized during the send.
                Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                BackgroundWorker worker = sender as BackgroundWorker;

                // The branch tests the `screensendinfo` field, not slot 0 of the argument array.
                // Single-mode Setup sets that field's `ThreadType` to `ScreenSwitch` just before
                // starting the worker.
                if (screensendinfo.ThreadType == LedCommThreadType.ScreenSwitch)
                {
                    LedshowYQ.BrireLix.ScreenSendInfo info = (LedshowYQ.BrireLix.ScreenSendInfo)((object[])e.Argument)[1];
                    string schPath = (string)((object[])e.Argument)[2];
                    string schtaskFielPath = (string)((object[])e.Argument)[3];
                    IntPtr ipt = (IntPtr)((object[])e.Argument)[4];

                    // The four arguments come from slots 1 to 4 of the object array built in
                    // `OnSetupClick`. A wrong slot order would make one of the casts above throw.
                    setupUtils.OnScreenSwitch(info, schPath, schtaskFielPath, ipt);
                }
            }
            catch (Exception exc)
            {
                // The exception is caught and logged. `OnResetButtonEnable` marshals itself to the
                // UI thread with `Invoke`, so it can be called from this worker thread.
                OnResetButtonEnable(true);
                logger.ErrorFormat("OnDoWorkAnimate >> ERROR>{0:s}", exc.Message);
            }
        }

        #region 等待动画相关

        /// <summary>
        /// Shows the message passed as `UserState` in the status strip. The one text warning about
        /// multiple controllers on the LAN is shown in red, and every other message in black.
        /// Updates are posted to the form's thread with `BeginInvoke`.
        /// </summary>
        void OnUpdatePropress(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                MethodInvoker mi = delegate
                {
                    if (e.UserState != null)
                    {
                        // The message is compared against the localized form of the warning, so it
                        // is only recognised when the sender used the same catalog lookup.
                        if (e.UserState.Equals(GobalData.allcatalog.GetString("There are multiple controllers in the LAN, please ensure that there is only one controller in the LAN!")))
                        {
                            toolStripStatusLabel.ForeColor = Color.Red;
                        }
                        else
                        {
                            toolStripStatusLabel.ForeColor = Color.Black;
                        }
                    }
                    // A report without `UserState` keeps the previous status text.
                    toolStripStatusLabel.Text = (e.UserState != null) ? e.UserState.ToString() : toolStripStatusLabel.Text;
                };
                // When the delegate's target is a `LogoForm` with `DialogResult` Cancel, the
                // update is dropped. In every other case it is posted.
                if (mi.Target is LogoForm)
                {
                    LogoForm lf = (LogoForm)mi.Target;
                    if (lf.DialogResult == DialogResult.Cancel)
                    {
                        return;
                    }
                    this.BeginInvoke(mi);
                }
                else
                {
                    this.BeginInvoke(mi);
                    return;
                }
            }
            catch (Exception exc)
            {
                logger.ErrorFormat("OnUpdatePropress >> ERROR>{0:s}", exc.Message);
            }
        }

        /// <summary>
        /// Re-enables the form and the Setup and Close buttons once the send has finished, whether
        /// it succeeded or not. `OnDoWorkAnimate` swallows its own exceptions, so this runs after a
        /// failed send as well.
        /// </summary>
        void OnRunwWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                MethodInvoker mi = delegate
                {
                    OnResetButtonEnable(true);
                };
                if (mi.Target is LogoForm)
                {
                    LogoForm lf = (LogoForm)mi.Target;
                    if (lf.DialogResult == DialogResult.Cancel)
                    {
                        return;
                    }
                    this.BeginInvoke(mi);
                }
                else
                {
                    this.BeginInvoke(mi);
                    return;
                }
                this.BeginInvoke(mi);
            }
            catch (Exception exc)
            {
                OnResetButtonEnable(true);
                logger.ErrorFormat("OnRunwWorkerCompleted >> ERROR>{0:s}", exc.Message);
            }
        }

        /// <summary>
        /// Only `message` and `processVal` are used. While the worker runs, they travel through
        /// `ReportProgress` and reach the status label in `OnUpdatePropress`. When no send is
        /// running, the label is set directly on the calling thread.
        /// </summary>
        void OnCommShowNoticeMessage(string csguid, string ip, string message, int processVal, object returnInfo)
        {
            try
            {
                // `processVal` becomes the percentage of the progress report, and `message`
                // becomes its `UserState`.
                if (bgWorker.IsBusy)
                {
                    bgWorker.ReportProgress(processVal, message);
                }
                else
                {
                    toolStripStatusLabel.Text = message;
                }
            }
            catch (Exception exc)
            {
                OnResetButtonEnable(true);
                logger.ErrorFormat("OnCommShowNoticeMessage >> ERROR>{0:s}", exc.Message);
            }
        }

        /// <summary>
        /// 禁用 启用 界面按钮
        /// </summary>
        /// <param name="enable"></param>
        void OnResetButtonEnable(bool enable)
        {
            // Called from the UI thread and from the worker. `Invoke` re-enters this method
            // synchronously on the form's thread, so the change is done when the call returns.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<bool>(OnResetButtonEnable), enable);
            }
            else
            {
                // Disabling the whole form blocks every control, including the row checkboxes and
                // the pickers, until the send ends.
                this.Enabled = enable;
                setupBtn.Enabled = enable;
                closeBtn.Enabled = enable;
            }
        }

        #endregion

        void OnCloseClick(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        //时间1开关
        void OnChkBoxTime1CheckedChanged(object sender, EventArgs e)
        {
            // A checked row enables its labels and pickers and makes Setup available. After
            // loading, it also seeds the row's times so that a newly checked row starts without
            // overlapping the others. Unchecking disables the row. Setup is disabled only when
            // none of the four rows is checked.
            if (turnOn1Checkbox.Checked)
            {
                turnOn1Label.Enabled = true;
                turnOff1Label.Enabled = true;
                timeStart1DateTimePicker.Enabled = true;
                timeEnd1DateTimePicker.Enabled = true;
                // During the initial load the stored times must stay as they are, so seeding is
                // skipped.
                if (!IsFirstLoad) { OnChkBoxTime1Checked(); }
                setupBtn.Enabled = true;
            }
            else
            {
                turnOn1Label.Enabled = false;
                turnOff1Label.Enabled = false;
                timeStart1DateTimePicker.Enabled = false;
                timeEnd1DateTimePicker.Enabled = false;
                // The other three checkboxes are tested, because this row's own box is already
                // unchecked at this point.
                if (!turnOn2Checkbox.Checked && !turnOn3Checkbox.Checked && !turnOn4Checkbox.Checked) { setupBtn.Enabled = false; }
            }
        }

        //时间2开关
        void OnChkBoxTime2CheckedChanged(object sender, EventArgs e)
        {
            // Same logic for row 2. Its seeding picks the end of row 1 first, then the start of
            // row 3, then the start of row 4.
            if (turnOn2Checkbox.Checked)
            {
                turnOn2Label.Enabled = true;
                turnOff2Label.Enabled = true;
                timeStart2DateTimePicker.Enabled = true;
                timeEnd2DateTimePicker.Enabled = true;
                if (!IsFirstLoad) { YQ_ChkBox_Time_2_Checked(); }

                setupBtn.Enabled = true;
            }
            else
            {
                turnOn2Label.Enabled = false;
                turnOff2Label.Enabled = false;
                timeStart2DateTimePicker.Enabled = false;
                timeEnd2DateTimePicker.Enabled = false;
                if (!turnOn1Checkbox.Checked && !turnOn3Checkbox.Checked && !turnOn4Checkbox.Checked) { setupBtn.Enabled = false; }
            }
        }

        //时间3开关
        void OnChkBoxTime3CheckedChanged(object sender, EventArgs e)
        {
            // Same logic for row 3. Its seeding order depends on how many rows are checked, see
            // `YQ_ChkBox_Time_3_Checked`.
            if (turnOn3Checkbox.Checked)
            {
                turnOn3Label.Enabled = true;
                turnOff3Label.Enabled = true;
                timeStart3DateTimePicker.Enabled = true;
                timeEnd3DateTimePicker.Enabled = true;
                if (!IsFirstLoad) { YQ_ChkBox_Time_3_Checked(); }
                setupBtn.Enabled = true;
            }
            else
            {
                turnOn3Label.Enabled = false;
                turnOff3Label.Enabled = false;
                timeStart3DateTimePicker.Enabled = false;
                timeEnd3DateTimePicker.Enabled = false;
                if (!turnOn1Checkbox.Checked && !turnOn2Checkbox.Checked && !turnOn4Checkbox.Checked) { setupBtn.Enabled = false; }
            }
        }

        //时间4开关
        void OnChkBoxTime4CheckedChanged(object sender, EventArgs e)
        {
            // Same logic for row 4. Its seeding prefers the end of the nearest earlier checked
            // row.
            if (turnOn4Checkbox.Checked)
            {
                turnOn4Label.Enabled = true;
                turnOff4Label.Enabled = true;
                timeStart4DateTimePicker.Enabled = true;
                timeEnd4DateTimePicker.Enabled = true;
                if (!IsFirstLoad) { YQ_ChkBox_Time_4_Checked(); }
                setupBtn.Enabled = true;
            }
            else
            {
                turnOn4Label.Enabled = false;
                turnOff4Label.Enabled = false;
                timeStart4DateTimePicker.Enabled = false;
                timeEnd4DateTimePicker.Enabled = false;
                if (!turnOn1Checkbox.Checked && !turnOn2Checkbox.Checked && !turnOn3Checkbox.Checked) { setupBtn.Enabled = false; }
            }
        }

        #region 时间比较事件
        /// <summary>
        /// Every picker passes itself as the edited control together with its own row's start and
        /// end pickers. The check then compares that row against all other checked rows.
        /// </summary>
        private void dateTimePicker_time_1_start_ValueChanged(object sender, EventArgs e)
        {
            YQ_Judge_Time_Start_End_Range(timeStart1DateTimePicker, timeStart1DateTimePicker, timeEnd1DateTimePicker);
        }

        private void dateTimePicker_time_1_end_ValueChanged(object sender, EventArgs e)
        {
            // For an end picker, `selectCtrl` is the end picker, so the shift past midnight also
            // moves the edited value when the row crosses midnight.
            YQ_Judge_Time_Start_End_Range(timeEnd1DateTimePicker, timeStart1DateTimePicker, timeEnd1DateTimePicker);
        }

        private void dateTimePicker_time_2_start_ValueChanged(object sender, EventArgs e)
        {
            YQ_Judge_Time_Start_End_Range(timeStart2DateTimePicker, timeStart2DateTimePicker, timeEnd2DateTimePicker);
        }

        private void dateTimePicker_time_2_end_ValueChanged(object sender, EventArgs e)
        {
            YQ_Judge_Time_Start_End_Range(timeEnd2DateTimePicker, timeStart2DateTimePicker, timeEnd2DateTimePicker);
        }

        private void dateTimePicker_time_3_start_ValueChanged(object sender, EventArgs e)
        {
            YQ_Judge_Time_Start_End_Range(timeStart3DateTimePicker, timeStart3DateTimePicker, timeEnd3DateTimePicker);
        }

        private void dateTimePicker_time_3_end_ValueChanged(object sender, EventArgs e)
        {
            YQ_Judge_Time_Start_End_Range(timeEnd3DateTimePicker, timeStart3DateTimePicker, timeEnd3DateTimePicker);
        }

        private void dateTimePicker_time_4_start_ValueChanged(object sender, EventArgs e)
        {
            YQ_Judge_Time_Start_End_Range(timeStart4DateTimePicker, timeStart4DateTimePicker, timeEnd4DateTimePicker);
        }

        private void dateTimePicker_time_4_end_ValueChanged(object sender, EventArgs e)
        {
            YQ_Judge_Time_Start_End_Range(timeEnd4DateTimePicker, timeStart4DateTimePicker, timeEnd4DateTimePicker);
        }
        #endregion

        //统计一共有多少个时间开关被勾选了
        private int OnGetCheckTimeCount()
        {
            // Counts only the row checkboxes, from 0 to 4. It ignores whether the group box itself
            // is checked.
            int checkCount = 0;
            if (turnOn1Checkbox.Checked) { checkCount++; }
            if (turnOn2Checkbox.Checked) { checkCount++; }
            if (turnOn3Checkbox.Checked) { checkCount++; }
            if (turnOn4Checkbox.Checked) { checkCount++; }
            return checkCount;
        }

        /// <summary>
        /// Seeds row 1 after it is checked, or after one of its edits was rejected as a conflict.
        /// The count includes row 1 itself. If row 1 is the only checked row, both pickers get the
        /// default 07:00. Otherwise both get the start of the first checked row among 2, 3 and 4, a
        /// zero-length period at that time.
        /// </summary>
        private void OnChkBoxTime1Checked()
        {
            // The handlers are detached so that setting the values does not rerun the overlap
            // check. This also keeps the reset after a conflict from showing another box or
            // starting a loop.
            timeStart1DateTimePicker.ValueChanged -= new System.EventHandler(this.dateTimePicker_time_1_start_ValueChanged);
            timeEnd1DateTimePicker.ValueChanged -= new System.EventHandler(this.dateTimePicker_time_1_end_ValueChanged);
            int checkCount = OnGetCheckTimeCount();
            // Example: if only row 1 is checked, start and end both become 07:00 today.
            if (checkCount == 1)
            {
                timeStart1DateTimePicker.Value = _time_default;
                timeEnd1DateTimePicker.Value = _time_default;
            }
            else if (checkCount >= 2)
            {
                DateTime newTime;
                // Example: if rows 1 and 2 are checked and row 2 starts at 09:00, row 1 becomes
                // 09:00–09:00. That touches row 2 without overlapping it.
                if (turnOn2Checkbox.Checked)
                {
                    newTime = timeStart2DateTimePicker.Value;
                    timeStart1DateTimePicker.Value = newTime;
                    timeEnd1DateTimePicker.Value = newTime;
                }
                else if (turnOn3Checkbox.Checked)
                {
                    newTime = timeStart3DateTimePicker.Value;
                    timeStart1DateTimePicker.Value = newTime;
                    timeEnd1DateTimePicker.Value = newTime;
                }
                else if (turnOn4Checkbox.Checked)
                {
                    newTime = timeStart4DateTimePicker.Value;
                    timeStart1DateTimePicker.Value = newTime;
                    timeEnd1DateTimePicker.Value = newTime;
                }
            }
            timeStart1DateTimePicker.ValueChanged += new System.EventHandler(this.dateTimePicker_time_1_start_ValueChanged);
            timeEnd1DateTimePicker.ValueChanged += new System.EventHandler(this.dateTimePicker_time_1_end_ValueChanged);
        }

        /// <summary>
        /// Seeds row 2 with the same detach, seed and reattach pattern. If row 2 is alone, it gets
        /// 07:00. Otherwise it gets the end of row 1, else the start of row 3, else the start of
        /// row 4, for both pickers.
        /// </summary>
        private void YQ_ChkBox_Time_2_Checked()
        {
            timeStart2DateTimePicker.ValueChanged -= new System.EventHandler(this.dateTimePicker_time_2_start_ValueChanged);
            timeEnd2DateTimePicker.ValueChanged -= new System.EventHandler(this.dateTimePicker_time_2_end_ValueChanged);
            int checkCount = OnGetCheckTimeCount();
            if (checkCount == 1)
            {
                timeStart2DateTimePicker.Value = _time_default;
                timeEnd2DateTimePicker.Value = _time_default;
            }
            else if (checkCount >= 2)
            {
                DateTime newTime;
                // Example: if row 1 runs from 08:00 to 12:00, the newly checked row 2 becomes
                // 12:00–12:00.
                if (turnOn1Checkbox.Checked)
                {
                    newTime = timeEnd1DateTimePicker.Value;
                    timeStart2DateTimePicker.Value = newTime;
                    timeEnd2DateTimePicker.Value = newTime;
                }
                else if (turnOn3Checkbox.Checked)
                {
                    newTime = timeStart3DateTimePicker.Value;
                    timeStart2DateTimePicker.Value = newTime;
                    timeEnd2DateTimePicker.Value = newTime;
                }
                else if (turnOn4Checkbox.Checked)
                {
                    newTime = timeStart4DateTimePicker.Value;
                    timeStart2DateTimePicker.Value = newTime;
                    timeEnd2DateTimePicker.Value = newTime;
                }
            }
            timeStart2DateTimePicker.ValueChanged += new System.EventHandler(this.dateTimePicker_time_2_start_ValueChanged);
            timeEnd2DateTimePicker.ValueChanged += new System.EventHandler(this.dateTimePicker_time_2_end_ValueChanged);
        }

        /// <summary>
        /// Seeds row 3. If row 3 is alone, it gets 07:00. With exactly one other row checked, it
        /// copies that row's boundary: the end of row 1 or row 2, or the start of row 4. With two
        /// or more others, it prefers the end of row 2 over row 1, then the start of row 4.
        /// </summary>
        private void YQ_ChkBox_Time_3_Checked()
        {
            timeStart3DateTimePicker.ValueChanged -= new System.EventHandler(this.dateTimePicker_time_3_start_ValueChanged);
            timeEnd3DateTimePicker.ValueChanged -= new System.EventHandler(this.dateTimePicker_time_3_end_ValueChanged);
            int checkCount = OnGetCheckTimeCount();
            if (checkCount == 1)
            {
                timeStart3DateTimePicker.Value = _time_default;
                timeEnd3DateTimePicker.Value = _time_default;
            }
            else
            {
                DateTime newTime;
                // Example: if rows 1 and 3 are checked and row 1 ends at 10:00, row 3 becomes
                // 10:00–10:00.
                if (checkCount == 2)
                {
                    if (turnOn1Checkbox.Checked)
                    {
                        newTime = timeEnd1DateTimePicker.Value;
                        timeStart3DateTimePicker.Value = newTime;
                        timeEnd3DateTimePicker.Value = newTime;
                    }
                    else if (turnOn2Checkbox.Checked)
                    {
                        newTime = timeEnd2DateTimePicker.Value;
                        timeStart3DateTimePicker.Value = newTime;
                        timeEnd3DateTimePicker.Value = newTime;
                    }
                    else if (turnOn4Checkbox.Checked)
                    {
                        newTime = timeStart4DateTimePicker.Value;
                        timeStart3DateTimePicker.Value = newTime;
                        timeEnd3DateTimePicker.Value = newTime;
                    }
                }
                else if (checkCount >= 3)
                {
                    // Example: if rows 1, 2 and 3 are checked and row 2 ends at 15:00, row 3
                    // becomes 15:00–15:00, whatever row 1 holds.
                    if (turnOn2Checkbox.Checked)
                    {
                        newTime = timeEnd2DateTimePicker.Value;
                        timeStart3DateTimePicker.Value = newTime;
                        timeEnd3DateTimePicker.Value = newTime;
                    }
                    else if (turnOn1Checkbox.Checked)
                    {
                        newTime = timeEnd1DateTimePicker.Value;
                        timeStart3DateTimePicker.Value = newTime;
                        timeEnd3DateTimePicker.Value = newTime;
                    }
                    else if (turnOn4Checkbox.Checked)
                    {
                        newTime = timeStart4DateTimePicker.Value;
                        timeStart3DateTimePicker.Value = newTime;
                        timeEnd3DateTimePicker.Value = newTime;
                    }
                }
            }
            timeStart3DateTimePicker.ValueChanged += new System.EventHandler(this.dateTimePicker_time_3_start_ValueChanged);
            timeEnd3DateTimePicker.ValueChanged += new System.EventHandler(this.dateTimePicker_time_3_end_ValueChanged);
        }

        /// <summary>
        /// Seeds row 4. If row 4 is alone, it gets 07:00. With one other row, it takes that row's
        /// end, checked in the order 1, 2, 3. With two or more others, it takes the end of the
        /// highest-numbered checked row, checked in the order 3, 2, 1.
        /// </summary>
        private void YQ_ChkBox_Time_4_Checked()
        {
            timeStart4DateTimePicker.ValueChanged -= new System.EventHandler(this.dateTimePicker_time_4_start_ValueChanged);
            timeEnd4DateTimePicker.ValueChanged -= new System.EventHandler(this.dateTimePicker_time_4_end_ValueChanged);
            int checkCount = OnGetCheckTimeCount();
            if (checkCount == 1)
            {
                timeStart4DateTimePicker.Value = _time_default;
                timeEnd4DateTimePicker.Value = _time_default;
            }
            else
            {
                DateTime newTime;
                if (checkCount == 2)
                {
                    // Example: if rows 2 and 4 are checked and row 2 ends at 18:30, row 4 becomes
                    // 18:30–18:30.
                    if (turnOn1Checkbox.Checked)
                    {
                        newTime = timeEnd1DateTimePicker.Value;
                        timeStart4DateTimePicker.Value = newTime;
                        timeEnd4DateTimePicker.Value = newTime;
                    }
                    else if (turnOn2Checkbox.Checked)
                    {
                        newTime = timeEnd2DateTimePicker.Value;
                        timeStart4DateTimePicker.Value = newTime;
                        timeEnd4DateTimePicker.Value = newTime;
                    }
                    else if (turnOn3Checkbox.Checked)
                    {
                        newTime = timeEnd3DateTimePicker.Value;
                        timeStart4DateTimePicker.Value = newTime;
                        timeEnd4DateTimePicker.Value = newTime;
                    }
                }
                else if (checkCount >= 3)
                {
                    // Example: if rows 1, 3 and 4 are checked and row 3 ends at 21:00, row 4
                    // becomes 21:00–21:00.
                    if (turnOn3Checkbox.Checked)
                    {
                        newTime = timeEnd3DateTimePicker.Value;
                        timeStart4DateTimePicker.Value = newTime;
                        timeEnd4DateTimePicker.Value = newTime;
                    }
                    else if (turnOn2Checkbox.Checked)
                    {
                        newTime = timeEnd2DateTimePicker.Value;
                        timeStart4DateTimePicker.Value = newTime;
                        timeEnd4DateTimePicker.Value = newTime;
                    }
                    else if (turnOn1Checkbox.Checked)
                    {
                        newTime = timeEnd1DateTimePicker.Value;
                        timeStart4DateTimePicker.Value = newTime;
                        timeEnd4DateTimePicker.Value = newTime;
                    }
                }
            }
            timeStart4DateTimePicker.ValueChanged += new System.EventHandler(this.dateTimePicker_time_4_start_ValueChanged);
            timeEnd4DateTimePicker.ValueChanged += new System.EventHandler(this.dateTimePicker_time_4_end_ValueChanged);
        }
        //定时checkbox 事件
        void OnTimingCheckChange(object sender, EventArgs e)
        {
            try
            {
                // Turning timing on makes Setup require at least one checked row, and keeps the
                // pickers of unchecked rows disabled. Turning it off always enables Setup, so
                // "timing disabled" can be sent even with no rows checked. The repeated
                // assignments inside the branches all give the same result as the first one.
                if (checkGroupBox.Checked)
                {
                    setupBtn.Enabled = OnGetCheckTimeCount() > 0;
                    if (!turnOn1Checkbox.Checked)
                    {
                        timeStart1DateTimePicker.Enabled = false;
                        timeEnd1DateTimePicker.Enabled = false;
                        setupBtn.Enabled = OnGetCheckTimeCount() > 0;
                    }
                    if (!turnOn2Checkbox.Checked)
                    {
                        timeStart2DateTimePicker.Enabled = false;
                        timeEnd2DateTimePicker.Enabled = false;
                        setupBtn.Enabled = OnGetCheckTimeCount() > 0;
                    }
                    if (!turnOn3Checkbox.Checked)
                    {
                        timeStart3DateTimePicker.Enabled = false;
                        timeEnd3DateTimePicker.Enabled = false;
                        setupBtn.Enabled = OnGetCheckTimeCount() > 0;
                    }
                    if (!turnOn4Checkbox.Checked)
                    {
                        timeStart4DateTimePicker.Enabled = false;
                        timeEnd4DateTimePicker.Enabled = false;
                        setupBtn.Enabled = OnGetCheckTimeCount() > 0;
                    }
                }
                else
                {
                    setupBtn.Enabled = true;
                }
            }
            catch (Exception exc)
            {
                // Errors here go only to the console, not to the log.
                Console.WriteLine(exc.Message);
            }
        }

        //比较当前设置的时间值
        private void YQ_Judge_Time_Start_End_Range(Control selectCtrl, DateTimePicker dateStartPick, DateTimePicker dateEndPick)
        {

            // Rejects an edit that makes the edited row overlap any other checked row. All times
            // are projected onto today's date. A period whose start is later than its end is
            // treated as running past midnight, with its end moved to tomorrow. On the first
            // conflict, a message box names both periods, the edited row is reseeded, and the
            // method returns. Periods that only touch are allowed.
            DateTime tmAset, tmBset;
            string TimeStr = "";
            ArrayList list = new ArrayList();
            int tmYear = DateTime.Now.Year;
            int tmMonth = DateTime.Now.Month;
            int tmDay = DateTime.Now.Day;

            //获取当前年月日和，设置的时 分 秒时间
            DateTimePicker dtpCur = (DateTimePicker)selectCtrl;
            // Only the hour, minute and second of each picker are used. The picker's own date part
            // does not matter for the edited row.
            DateTime valueNow = new DateTime(tmYear, tmMonth, tmDay, dtpCur.Value.Hour, dtpCur.Value.Minute, dtpCur.Value.Second);
            DateTime valueStart = new DateTime(tmYear, tmMonth, tmDay, dateStartPick.Value.Hour, dateStartPick.Value.Minute, dateStartPick.Value.Second);
            DateTime valueEnd = new DateTime(tmYear, tmMonth, tmDay, dateEndPick.Value.Hour, dateEndPick.Value.Minute, dateEndPick.Value.Second);
            // Example: an edited row running from 22:00 to 06:00 becomes today 22:00 to tomorrow
            // 06:00.
            if (valueStart > valueEnd)
            {
                // Equality with `valueEnd` means the edited picker is the end picker, so its value
                // is moved to tomorrow along with the end.
                if (valueNow == valueEnd)
                {
                    valueEnd = valueEnd.AddDays(1.0);
                    valueNow = valueNow.AddDays(1.0);
                }
                else
                {
                    valueEnd = valueEnd.AddDays(1.0);
                }

            }
            // The other checked rows are collected as "start,end" strings on the same day basis.
            // The edited row itself is skipped, and unchecked rows never take part.
            if (turnOn1Checkbox.Checked)
            {
                // The edited row is identified by comparing control references, so either of its
                // two pickers excludes it.
                if (selectCtrl != timeStart1DateTimePicker && selectCtrl != timeEnd1DateTimePicker)
                {
                    // This comparison uses the pickers' full `Value`, date included. If start is
                    // later than end, the end moves to the next day, as for the edited row.
                    if (timeStart1DateTimePicker.Value <= timeEnd1DateTimePicker.Value)
                    {
                        tmAset = new DateTime(tmYear, tmMonth, tmDay, timeStart1DateTimePicker.Value.Hour, timeStart1DateTimePicker.Value.Minute, timeStart1DateTimePicker.Value.Second);
                        tmBset = new DateTime(tmYear, tmMonth, tmDay, timeEnd1DateTimePicker.Value.Hour, timeEnd1DateTimePicker.Value.Minute, timeEnd1DateTimePicker.Value.Second);
                    }
                    else
                    {
                        tmAset = new DateTime(tmYear, tmMonth, tmDay, timeStart1DateTimePicker.Value.Hour, timeStart1DateTimePicker.Value.Minute, timeStart1DateTimePicker.Value.Second);
                        tmBset = new DateTime(tmYear, tmMonth, tmDay, timeEnd1DateTimePicker.Value.Hour, timeEnd1DateTimePicker.Value.Minute, timeEnd1DateTimePicker.Value.Second).AddDays(1.0);
                    }
                    // The fixed "yyyy-MM-dd HH:mm:ss" format lets `Convert.ToDateTime` read the
                    // values back below. The comma split relies on this format containing no
                    // comma.
                    TimeStr = tmAset.ToString("yyyy-MM-dd HH:mm:ss") + "," + tmBset.ToString("yyyy-MM-dd HH:mm:ss");
                    list.Add(TimeStr);
                }
            }

            if (turnOn2Checkbox.Checked)
            {
                if (selectCtrl != timeStart2DateTimePicker && selectCtrl != timeEnd2DateTimePicker)
                {
                    if (timeStart2DateTimePicker.Value <= timeEnd2DateTimePicker.Value)
                    {
                        tmAset = new DateTime(tmYear, tmMonth, tmDay, timeStart2DateTimePicker.Value.Hour, timeStart2DateTimePicker.Value.Minute, timeStart2DateTimePicker.Value.Second);
                        tmBset = new DateTime(tmYear, tmMonth, tmDay, timeEnd2DateTimePicker.Value.Hour, timeEnd2DateTimePicker.Value.Minute, timeEnd2DateTimePicker.Value.Second);
                    }
                    else
                    {
                        tmAset = new DateTime(tmYear, tmMonth, tmDay, timeStart2DateTimePicker.Value.Hour, timeStart2DateTimePicker.Value.Minute, timeStart2DateTimePicker.Value.Second);
                        tmBset = new DateTime(tmYear, tmMonth, tmDay, timeEnd2DateTimePicker.Value.Hour, timeEnd2DateTimePicker.Value.Minute, timeEnd2DateTimePicker.Value.Second).AddDays(1.0);
                    }
                    TimeStr = tmAset.ToString("yyyy-MM-dd HH:mm:ss") + "," + tmBset.ToString("yyyy-MM-dd HH:mm:ss");
                    list.Add(TimeStr);
                }
            }

            if (turnOn3Checkbox.Checked)
            {
                if (selectCtrl != timeStart3DateTimePicker && selectCtrl != timeEnd3DateTimePicker)
                {
                    if (timeStart3DateTimePicker.Value <= timeEnd3DateTimePicker.Value)
                    {
                        tmAset = new DateTime(tmYear, tmMonth, tmDay, timeStart3DateTimePicker.Value.Hour, timeStart3DateTimePicker.Value.Minute, timeStart3DateTimePicker.Value.Second);
                        tmBset = new DateTime(tmYear, tmMonth, tmDay, timeEnd3DateTimePicker.Value.Hour, timeEnd3DateTimePicker.Value.Minute, timeEnd3DateTimePicker.Value.Second);
                    }
                    else
                    {
                        tmAset = new DateTime(tmYear, tmMonth, tmDay, timeStart3DateTimePicker.Value.Hour, timeStart3DateTimePicker.Value.Minute, timeStart3DateTimePicker.Value.Second);
                        tmBset = new DateTime(tmYear, tmMonth, tmDay, timeEnd3DateTimePicker.Value.Hour, timeEnd3DateTimePicker.Value.Minute, timeEnd3DateTimePicker.Value.Second).AddDays(1.0);
                    }
                    TimeStr = tmAset.ToString("yyyy-MM-dd HH:mm:ss") + "," + tmBset.ToString("yyyy-MM-dd HH:mm:ss");
                    list.Add(TimeStr);
                }
            }

            if (turnOn4Checkbox.Checked)
            {
                if (selectCtrl != timeStart4DateTimePicker && selectCtrl != timeEnd4DateTimePicker)
                {
                    if (timeStart4DateTimePicker.Value <= timeEnd4DateTimePicker.Value)
                    {
                        tmAset = new DateTime(tmYear, tmMonth, tmDay, timeStart4DateTimePicker.Value.Hour, timeStart4DateTimePicker.Value.Minute, timeStart4DateTimePicker.Value.Second);
                        tmBset = new DateTime(tmYear, tmMonth, tmDay, timeEnd4DateTimePicker.Value.Hour, timeEnd4DateTimePicker.Value.Minute, timeEnd4DateTimePicker.Value.Second);
                    }
                    else
                    {
                        tmAset = new DateTime(tmYear, tmMonth, tmDay, timeStart4DateTimePicker.Value.Hour, timeStart4DateTimePicker.Value.Minute, timeStart4DateTimePicker.Value.Second);
                        tmBset = new DateTime(tmYear, tmMonth, tmDay, timeEnd4DateTimePicker.Value.Hour, timeEnd4DateTimePicker.Value.Minute, timeEnd4DateTimePicker.Value.Second).AddDays(1.0);
                    }
                    TimeStr = tmAset.ToString("yyyy-MM-dd HH:mm:ss") + "," + tmBset.ToString("yyyy-MM-dd HH:mm:ss");
                    list.Add(TimeStr);
                }
            }

            // `isEndNotMatch` means the edited period starts at or after the other one ends.
            // `isBeginNotMatch` means it ends at or before the other one starts. Either one alone
            // means there is no overlap.
            bool isBeginNotMatch = false;
            bool isEndNotMatch = false;

            // The untranslated English text is the catalog key. `{0}`–`{1}` are filled with the
            // edited period and `{2}`–`{3}` with the conflicting one.
            string mythStr = "Current time switch [{0}-{1}] and [{2}-{3}] of the timer switch time of the range of nesting conflict,re-edit!";
            mythStr = GobalData.allcatalog.GetString(mythStr);
            string tmpStr = "";
            for (int i = 0; i < list.Count; i++)
            {
                TimeStr = (string)list[i];
                // Each stored entry is split back into the other row's start and end.
                tmAset = Convert.ToDateTime(TimeStr.Split(',')[0]);
                tmBset = Convert.ToDateTime(TimeStr.Split(',')[1]);

                // Example: edited 08:00–10:00 against other 09:00–11:00. 08:00 ≥ 11:00 is false
                // and 10:00 ≤ 09:00 is false, so they overlap. Edited 10:00–12:00 against other
                // 08:00–10:00 sets `isEndNotMatch`, because 10:00 ≥ 10:00, so touching is allowed.
                isEndNotMatch = (valueStart >= tmBset) ? true : false;
                isBeginNotMatch = (valueEnd <= tmAset) ? true : false;
                // If the other row crosses midnight, its part after midnight also counts as today.
                // Example: other 22:00–02:00 against edited 01:00–03:00. Today 02:00 > 01:00, so
                // both flags are cleared and a conflict is reported.
                if (tmAset.Day != tmBset.Day && tmBset.AddDays(-1) > valueStart)
                {
                    isEndNotMatch = false;
                    isBeginNotMatch = false;
                }


                // If the edited row crosses midnight, its part after midnight is tested against
                // the other row's start. Example: edited 23:00–06:00 against other 05:00–07:00.
                // Today 06:00 > 05:00, so it is a conflict.
                if (valueStart.Day != valueEnd.Day)
                {
                    DateTime dt = valueEnd.AddDays(-1);
                    if (dt > tmAset)
                    {
                        tmpStr = String.Format(mythStr, valueStart.ToString("HH:mm:ss"), valueEnd.ToString("HH:mm:ss"), tmAset.ToString("HH:mm:ss"), tmBset.ToString("HH:mm:ss"));
                        MessageBox.Show(tmpStr);
                        // The edited row is chosen by its picker and reseeded with handlers
                        // detached, which replaces the rejected value without running this check
                        // again.
                        if (selectCtrl.Equals(timeStart1DateTimePicker) || selectCtrl.Equals(timeEnd1DateTimePicker))
                            OnChkBoxTime1Checked();
                        else if (selectCtrl.Equals(timeStart2DateTimePicker) || selectCtrl.Equals(timeEnd2DateTimePicker))
                            YQ_ChkBox_Time_2_Checked();
                        else if (selectCtrl.Equals(timeStart3DateTimePicker) || selectCtrl.Equals(timeEnd3DateTimePicker))
                            YQ_ChkBox_Time_3_Checked();
                        else if (selectCtrl.Equals(timeStart4DateTimePicker) || selectCtrl.Equals(timeEnd4DateTimePicker))
                            YQ_ChkBox_Time_4_Checked();
                        // The check stops at the first conflict, so at most one message box
                        // appears per edit.
                        return;
                    }
                }
                // Neither flag is set, so the two periods share some time.
                if (!isBeginNotMatch && !isEndNotMatch)
                {
                    tmpStr = String.Format(mythStr, valueStart.ToString("HH:mm:ss"), valueEnd.ToString("HH:mm:ss"), tmAset.ToString("HH:mm:ss"), tmBset.ToString("HH:mm:ss"));
                    MessageBox.Show(tmpStr);
                    if (selectCtrl.Equals(timeStart1DateTimePicker) || selectCtrl.Equals(timeEnd1DateTimePicker))
                        OnChkBoxTime1Checked();
                    else if (selectCtrl.Equals(timeStart2DateTimePicker) || selectCtrl.Equals(timeEnd2DateTimePicker))
                        YQ_ChkBox_Time_2_Checked();
                    else if (selectCtrl.Equals(timeStart3DateTimePicker) || selectCtrl.Equals(timeEnd3DateTimePicker))
                        YQ_ChkBox_Time_3_Checked();
                    else if (selectCtrl.Equals(timeStart4DateTimePicker) || selectCtrl.Equals(timeEnd4DateTimePicker))
                        YQ_ChkBox_Time_4_Checked();
                    return;
                }
            }
        }

        void OnGroupSetup(object sender, EventArgs e)
        {
            // Writes the schedule file from the current rows, lets the user pick screens from all
            // known nodes, and then opens the group send form for those screens with the
            // screen-switch command. In the designer this button is created hidden.
            string[,] times = GetSwitchTimeVal();
            // This schedule path sits directly under `ProjectPath`, without the FTP subfolder that
            // `OnSetupClick` uses.
            string schPath = GobalData.ProjectPath + @"\screen_switch.sch";
            FormPublicMethod.OnWriterScreenSwitchSchTask(schPath, times);

            // The group send only starts if the picker dialog returns OK. Cancel leaves the
            // written file in place and does nothing else.
            LedshowYQ.GlobalView.ScreenForm sForm = new LedshowYQ.GlobalView.ScreenForm(GobalData.ScreenNodes, null, 0);
            sForm.Text = "";
            sForm.Icon = this.Icon;
            if (sForm.ShowDialog() == DialogResult.OK)
            {
                // The main form's existing group window is reused when there is one, otherwise a
                // new one is created. Either way it is configured with the chosen screens and
                // shown modally.
                if (GobalData.MainForm.GroupForm == null)
                {
                    LedshowYQ.GroupManageView.GroupSendForm gsform = new LedshowYQ.GroupManageView.GroupSendForm();
                    gsform.Config(sForm.Screens, LedCommThreadType.ScreenSwitch, null);
                    gsform.Icon = this.Icon;
                    gsform.ShowDialog();
                }
                else
                {
                    GobalData.MainForm.GroupForm.Config(sForm.Screens, LedCommThreadType.ScreenSwitch, null);
                    GobalData.MainForm.GroupForm.Icon = this.Icon;
                    GobalData.MainForm.GroupForm.ShowDialog();
                }
            }
        }

        private string[,] GetSwitchTimeVal()
        {
            // Builds the on/off rows for sending and, as a side effect, writes all four rows,
            // their flags and the master flag into `sn.Obj`. Times are formatted as "HH:mm:ss".
            // Unchecked rows are still saved but not added to the returned array.
            string timeStart1Val = timeStart1DateTimePicker.Value.ToString("HH:mm:ss");
            string timeEnd1Val = timeEnd1DateTimePicker.Value.ToString("HH:mm:ss");
            string timeStart2Val = timeStart2DateTimePicker.Value.ToString("HH:mm:ss");
            string timeEnd2Val = timeEnd2DateTimePicker.Value.ToString("HH:mm:ss");
            string timeStart3Val = timeStart3DateTimePicker.Value.ToString("HH:mm:ss");
            string timeEnd3Val = timeEnd3DateTimePicker.Value.ToString("HH:mm:ss");
            string timeStart4Val = timeStart4DateTimePicker.Value.ToString("HH:mm:ss");
            string timeEnd4Val = timeEnd4DateTimePicker.Value.ToString("HH:mm:ss");
            // With timing off, the array stays 0×0. Its `Length` of 0 makes the `add_turnonoff`
            // loops run zero times.
            string[,] times = new string[0, 0];
            if (checkGroupBox.Checked)
            {
                //启用
                int i = 0;
                int count = OnGetCheckTimeCount();
                // Each checked row adds two array rows. Column 0 holds the time and column 1 holds
                // "1" for turn-on or "0" for turn-off, so three checked rows give a 6×2 array.
                times = new string[count * 2, 2];
                if (turnOn1Checkbox.Checked)
                {
                    // The post-increment writes the start row and then moves the index to the end
                    // row. Rows are always added in order 1 to 4, whatever their times are.
                    times[i, 0] = timeStart1Val;
                    times[i++, 1] = "1";
                    times[i, 0] = timeEnd1Val;
                    times[i++, 1] = "0";
                }
                if (turnOn2Checkbox.Checked)
                {
                    times[i, 0] = timeStart2Val;
                    times[i++, 1] = "1";
                    times[i, 0] = timeEnd2Val;
                    times[i++, 1] = "0";
                }
                if (turnOn3Checkbox.Checked)
                {
                    times[i, 0] = timeStart3Val;
                    times[i++, 1] = "1";
                    times[i, 0] = timeEnd3Val;
                    times[i++, 1] = "0";
                }
                if (turnOn4Checkbox.Checked)
                {
                    times[i, 0] = timeStart4Val;
                    times[i++, 1] = "1";
                    times[i, 0] = timeEnd4Val;
                    times[i++, 1] = "0";
                }
            }
            else if (!checkGroupBox.Checked)
            {
                //无效
            }

            // Every row's flag and times are saved, checked or not, so reopening the dialog
            // restores unchecked rows as they were left.
            sn.Obj.display_enable_time_1 = FormPublicMethod.OnConvertBoolToString(turnOn1Checkbox.Checked, true);
            sn.Obj.display_enable_time_2 = FormPublicMethod.OnConvertBoolToString(turnOn2Checkbox.Checked, true);
            sn.Obj.display_enable_time_3 = FormPublicMethod.OnConvertBoolToString(turnOn3Checkbox.Checked, true);
            sn.Obj.display_enable_time_4 = FormPublicMethod.OnConvertBoolToString(turnOn4Checkbox.Checked, true);

            sn.Obj.display_starttime_1 = timeStart1Val;
            sn.Obj.display_endtime_1 = timeEnd1Val;
            sn.Obj.display_starttime_2 = timeStart2Val;
            sn.Obj.display_endtime_2 = timeEnd2Val;
            sn.Obj.display_starttime_3 = timeStart3Val;
            sn.Obj.display_endtime_3 = timeEnd3Val;
            sn.Obj.display_starttime_4 = timeStart4Val;
            sn.Obj.display_endtime_4 = timeEnd4Val;
            
            // `display_enable` is what `OnInitCotrolVal` reads to check or uncheck the group box
            // next time.
            if (checkGroupBox.Checked)
            {
                sn.Obj.display_enable = "1";
            }
            if (!checkGroupBox.Checked)
            {
                sn.Obj.display_enable = "0";
            }
            return times;
        }

        /// <summary>
        /// The nodes used by group-mode Setup. Nothing in this form fills it; the caller must.
        /// </summary>
        private IList<LedshowYQ.Model.ScreenNode> screenNodes;

        /// <summary>
        /// `OnSetupClick` reads this property only when `isGroupSend` is true. Each listed node
        /// gets either its `SendHandle` or its schedule files, built from this form's rows.
        /// </summary>
        public IList<LedshowYQ.Model.ScreenNode> ScreenNodes
        {
            get
            {
                return screenNodes;
            }
            set
            {
                screenNodes = value;
            }
        }
    }
}
