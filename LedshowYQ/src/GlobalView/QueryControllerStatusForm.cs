/*
 * Shows a dialog that queries one LED controller's status and lists the result as localized text
 * lines. Clicking Check disables the form and starts a BackgroundWorker, which calls
 * GroupSetupUtils.OnQueryControllerStatus off the UI thread. The worker stores the returned
 * ScreenParameter and string list in the ContrStatus and ContrStatusStr properties, then uses
 * Invoke to run Config on the UI thread, passing the screen's protocol version. Config rebuilds
 * the list box from those two properties. The completion handler then re-enables the form and
 * button.
 */
using Alrerel.Xml;
using LedshowYQ;
using LedshowYQ.Model;
using LedshowYQ.Utils;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Resources;
using System.Collections;
using System.Threading;
using System.Globalization;
using System.Security.Cryptography;
using LedshowYQ.BrireLix;
using System.Drawing;
using System.Reflection;

namespace LedshowYQ.GlobalView
{
    public class QueryControllerStatusForm : Form
    {
        /// <summary>
        /// Runs the controller query; the constructor subscribes to its CommShowNoticeMessage
        /// event.
        /// </summary>
        private LedshowYQ.Utils.GroupSetupUtils groupSetupUtils;
        private BackgroundWorker bgWorker;
        /// <summary>
        /// Screen whose controller is queried, passed in through the constructor and copied into
        /// screensendinfo on every click.
        /// </summary>
        private ScreenNode ybScreen;
        private ListBox listBox;
        private Button checkButton;
        private IContainer components = null;

        /// <summary>
        /// Keeps the control property values the localizer records, so Revert can restore them
        /// before each new Localize pass.
        /// </summary>
        GNU.Gettext.WinForms.ObjectPropertiesStore store = new GNU.Gettext.WinForms.ObjectPropertiesStore();
        /// <summary>
        /// Reused on every click; the click handler sets its screen and thread type before the
        /// worker reads them.
        /// </summary>
        BrireLix.ScreenSendInfo screensendinfo = new BrireLix.ScreenSendInfo();
        /// <summary>
        /// Last status returned by the worker; Config reads every display field from it.
        /// </summary>
        ScreenParameter contrStatusValue;
        /// <summary>
        /// Last list of extra status strings; its count decides which optional lines Config adds.
        /// </summary>
        IList<string> contrStatusStrValue;

        public ScreenParameter ContrStatus { get { return contrStatusValue; } set { contrStatusValue = value; } }
        public IList<string> ContrStatusStr { get { return contrStatusStrValue; } set { contrStatusStrValue = value; } }

        public QueryControllerStatusForm(ScreenNode screen)
        {
            InitializeComponent();
            // The first pass runs the localizer under "en"; the second pass runs it under the
            // configured language. Note this sets the calling thread's UI culture, which stays
            // changed after the constructor returns.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
            GNU.Gettext.WinForms.Localizer.Revert(this, store);
            GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);

            // Underscores become hyphens so CultureInfo accepts the name, e.g. "zh_CN" becomes
            // "zh-CN".
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
            GNU.Gettext.WinForms.Localizer.Revert(this, store);
            GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);
            this.ybScreen = screen;

            this.groupSetupUtils = new GroupSetupUtils();
            this.groupSetupUtils.CommShowNoticeMessage += OnCommShowNoticeMessage;

            this.bgWorker = new BackgroundWorker();
            this.bgWorker.WorkerReportsProgress = true;
            this.bgWorker.WorkerSupportsCancellation = false;
            // Removing each handler before adding it keeps exactly one subscription; on a new
            // worker the removal does nothing.
            this.bgWorker.DoWork -= OnDoWorkAnimate;
            this.bgWorker.DoWork += OnDoWorkAnimate;
            this.bgWorker.ProgressChanged -= OnUpdatePropress;
            this.bgWorker.ProgressChanged += OnUpdatePropress;
            this.bgWorker.RunWorkerCompleted -= OnRunwWorkerCompleted;
            this.bgWorker.RunWorkerCompleted += OnRunwWorkerCompleted;
        }

        private void checkButton_Click(object sender, EventArgs e)
        {
            this.screensendinfo.ScreenInfo = ybScreen;
            this.screensendinfo.ThreadType = LedCommThreadType.QueryControllerStatus;
            if (this.groupSetupUtils == null)
            {
                this.groupSetupUtils = new GroupSetupUtils();
            }

            // Disabling first stops a second click from calling RunWorkerAsync while the worker is
            // still busy, which would throw InvalidOperationException.
            this.OnResetButtonEnable(false);
            // If an earlier query left a result, the list is redrawn with protocol 2 before the
            // new query starts; on the first click ContrStatusStr is still null and this is
            // skipped.
            if (this.ContrStatusStr != null)
            {
                Config(2);
            }
            this.bgWorker.RunWorkerAsync();
        }


        //开启线程
        private void OnDoWorkAnimate(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Sets the worker thread's UI culture too, so catalog lookups made here use the
                // same language as the form.
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                BackgroundWorker worker = sender as BackgroundWorker;
                worker.ReportProgress(5, GobalData.allcatalog.GetString("Connection card") + "...");

                if (this.screensendinfo.ThreadType == LedCommThreadType.QueryControllerStatus)
                {
                    ScreenParameter contrStatus;
                    IList<string> contrStatusstr;

                    // The out values go into the shared properties before Config runs, because
                    // Config reads only the properties.
                    bool result=this.groupSetupUtils.OnQueryControllerStatus(this.screensendinfo, out contrStatus, out contrStatusstr);
                    this.ContrStatus = contrStatus;
                    this.ContrStatusStr = contrStatusstr;
                    // Invoke blocks the worker until Config has filled the list on the UI thread,
                    // so the completion handler runs only after rendering. An exception thrown
                    // inside Config comes back through Invoke and is logged by the catch below.
                    this.Invoke(new Action<int>(Config), this.screensendinfo.ScreenInfo.Obj.potocol_version);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnDoWorkAnimate >> ERROR>{0:s}", ex.Message);
            }
        }

        //线程回调进度
        private void OnUpdatePropress(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                MethodInvoker action = delegate
                {
                };
                if (action.Target is QueryControllerStatusForm)
                {
                    if (((QueryControllerStatusForm)action.Target).DialogResult == DialogResult.Cancel)
                    {
                        return;
                    }
                    this.BeginInvoke(action);
                }
                else
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnUpdatePropress >> ERROR>{0:s}", ex.Message);
            }
        }

        //线程完成结束后回调
        private void OnRunwWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Re-enabling is skipped if the form's DialogResult is already Cancel. Otherwise
                // it is posted to the UI thread without blocking.
                MethodInvoker action = delegate
                {
                    this.OnResetButtonEnable(true);
                };
                if (action.Target is QueryControllerStatusForm
                    && ((QueryControllerStatusForm)action.Target).DialogResult == DialogResult.Cancel)
                {
                    return;
                }
                this.BeginInvoke(action);

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnRunwWorkerCompleted >> ERROR>{0:s}", ex.Message);
            }
        }

        //显示通讯消息
        private void OnCommShowNoticeMessage(string csguid, string ip, string message, int processVal, Object returnInfo)
        {
            try
            {
               
                if (this.bgWorker.IsBusy)
                {
                }
            }
            catch (Exception ex)
            {
                this.OnResetButtonEnable(true);
                logger.ErrorFormat("OnCommShowNoticeMessage >> ERROR>{0:s}", ex.Message);
            }
        }

        //重置按钮的可用性
        private void OnResetButtonEnable(bool enable)
        {
            // Called both from the UI thread (click) and from posted work, so it marshals itself
            // with a blocking Invoke when needed.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<bool>(OnResetButtonEnable), new object[] { enable });
            }
            else
            {
                // Disables or enables the whole form, not only the button, while a query runs.
                this.Enabled = enable;
                this.checkButton.Enabled = enable;
            }
        }

        
        /// <summary>
        /// Rebuilds the list from scratch, adding a blank line between most entries. The potocol
        /// argument only controls the language/GPS block and how the install address is decoded. If
        /// ContrStatusStr is null, its Count access throws.
        /// </summary>
        public void Config(int potocol)
        {
            this.Text = GobalData.allcatalog.GetString("Check the screen state");
            listBox.Items.Clear();

            // Chinese UI languages join the translated words with no space; other languages insert
            // one, e.g. "Screens Status: turn on". ForceSwitchScreen 0 means off; any other value
            // means on.
            listBox.Items.Add(GobalData.allcatalog.GetString("Screens") + ((GobalData.CurrentLanguage.Equals("zh-CHS")|| GobalData.CurrentLanguage.Equals("zh-CHT")) ? "" :" ") + GobalData.allcatalog.GetString("Status") + ": " +
                (this.ContrStatus.ForceSwitchScreen == 0 ? GobalData.allcatalog.GetString("turn off") : GobalData.allcatalog.GetString("turn on")));

            listBox.Items.Add("");
            // Adjustment modes 0, 1 and 2 map to manual, timing and automatic. Any other value
            // adds no brightness line, only the blank line after it.
            if (this.ContrStatus.BrightnessAdjMode == 0)
            {
                listBox.Items.Add(GobalData.allcatalog.GetString("Brightness") + ": " + GobalData.allcatalog.GetString("Manual brightness") + "(" + ContrStatus.Brightness + ")");
            }
            else if(this.ContrStatus.BrightnessAdjMode == 1)
            {
                listBox.Items.Add(GobalData.allcatalog.GetString("Brightness") + ": " + GobalData.allcatalog.GetString("Timing brightness") + "(" + ContrStatus.Brightness + ")");
            }
            else if (this.ContrStatus.BrightnessAdjMode == 2)
            {
                listBox.Items.Add(GobalData.allcatalog.GetString("Brightness") + ": " + GobalData.allcatalog.GetString("Automatic brightness") + "(" + ContrStatus.Brightness + ")");
            }

            listBox.Items.Add("");
            // One extra string is shown as the working mode. Two strings are shown as output type,
            // then working mode. Zero or three-plus strings add neither.
            if (this.ContrStatusStr.Count > 0)  //有调节显示
            {
                if (this.ContrStatusStr.Count == 1)//工作模式
                {
                    listBox.Items.Add(GobalData.allcatalog.GetString("Working mode") + ": " + GobalData.allcatalog.GetString(this.ContrStatusStr[0]));
                    listBox.Items.Add("");
                }
                else if (this.ContrStatusStr.Count == 2)//输出端口
                {
                    listBox.Items.Add(GobalData.allcatalog.GetString("Output type") + ": " + GobalData.allcatalog.GetString(this.ContrStatusStr[0]));
                    listBox.Items.Add("");

                   

                    listBox.Items.Add(GobalData.allcatalog.GetString("Working mode") + ": " + GobalData.allcatalog.GetString(this.ContrStatusStr[1]));
                    listBox.Items.Add("");
                }
            }
            //音量
            listBox.Items.Add(GobalData.allcatalog.GetString("Volume") + ": " + this.ContrStatus.Volume);
            listBox.Items.Add("");

            // Lock status 1 shows Lock; any other value shows Unlock. The same rule applies to the
            // program lock below.
            listBox.Items.Add(GobalData.allcatalog.GetString("Screens") + ((GobalData.CurrentLanguage.Equals("zh-CHS") || GobalData.CurrentLanguage.Equals("zh-CHT")) ? "" : " ") + GobalData.allcatalog.GetString("Lock") + ((GobalData.CurrentLanguage.Equals("zh-CHS") || GobalData.CurrentLanguage.Equals("zh-CHT")) ? "" : " ") + GobalData.allcatalog.GetString("Status") + ": " +
                (this.ContrStatus.ScreenLockStatus == 1 ? GobalData.allcatalog.GetString("Lock") : GobalData.allcatalog.GetString("Unlock")));
            listBox.Items.Add("");

            listBox.Items.Add(GobalData.allcatalog.GetString("Program") + ((GobalData.CurrentLanguage.Equals("zh-CHS") || GobalData.CurrentLanguage.Equals("zh-CHT")) ? "" : " ") + GobalData.allcatalog.GetString("Lock") + ((GobalData.CurrentLanguage.Equals("zh-CHS") || GobalData.CurrentLanguage.Equals("zh-CHT")) ? "" : " ") + GobalData.allcatalog.GetString("Status") + ": " +
                (this.ContrStatus.ProgramLockStatus == 1 ? GobalData.allcatalog.GetString("Lock") : GobalData.allcatalog.GetString("Unlock")));
            listBox.Items.Add("");

            // Only protocol 2 adds the controller language and GPS lines.
            if (potocol == 2)
            {
                // The language bytes are decoded with the system ANSI code page and NULs are
                // removed. The result is matched against each supported language's AliasName. If
                // nothing matches, the raw decoded text is shown.
                var screenLanguage = Encoding.Default.GetString(this.ContrStatus.ScreenLanguage).Replace("\0", "");
                var screenLanguageStr = screenLanguage;
                foreach(var language in GobalData.SupportLanguages)
                {
                    if (language.AliasName.Equals(screenLanguage))
                    {
                        screenLanguageStr = language.DisplayName;
                        break;
                    }

                }
                //语言
                listBox.Items.Add(GobalData.allcatalog.GetString("Controller Prompt language") + ": " + screenLanguageStr);
                listBox.Items.Add("");

                // GPS text is UTF-16, cut at the first NUL and split on '/', then each half on
                // ':'. For example, "a:1/b:2" shows "GPS: 1" and then "2". If either half has no
                // ':', the whole text is shown on one line.
                var screenGps = Encoding.Unicode.GetString(this.ContrStatus.ScreenGps);
                var text = screenGps.Split(new char[] { '\0' })[0];
                var gpss = text.Split(new char[] { '/' });
                var gps0 = gpss[0].Split(new char[] { ':' });
                var gps1 = gpss.Length > 1 ? gpss[1].Split(new char[] { ':' }) : new string[0];
                if (gps0.Length > 1 && gps1.Length > 1)
                {
                    listBox.Items.Add("GPS: " + gps0[1]);
                    listBox.Items.Add(gps1[1]);
                }
                else
                {
                    listBox.Items.Add("GPS: " + text);
                }
                listBox.Items.Add("");
            }


            //控制器时间
            listBox.Items.Add(GobalData.allcatalog.GetString("Controller") + ((GobalData.CurrentLanguage.Equals("zh-CHS") || GobalData.CurrentLanguage.Equals("zh-CHT")) ? "" : " ") + GobalData.allcatalog.GetString("Time") + ": " + this.ContrStatus.RTCYear + "/" + string.Format("{0:00}", this.ContrStatus.RTCMonth) + "/" + string.Format("{0:00}", this.ContrStatus.RTCDate) + " " + string.Format("{0:00}", this.ContrStatus.RTCHour) + ":"
                            + string.Format("{0:00}", this.ContrStatus.RTCMinute) + ":" + string.Format("{0:00}", this.ContrStatus.RTCSecond) + " " + this.OnGetWeekStringValue(this.ContrStatus.RTCWeek));

            //屏幕名称/安装地址
            listBox.Items.Add("");
            // Protocol 2 controllers send the name as UTF-16; it is cut at the first NUL and some
            // characters are removed. Other protocols are read as UTF-8.
            var installAddress = System.Text.Encoding.UTF8.GetString(this.ContrStatus.ControllerName);
            if (potocol == 2)
            {
                installAddress = System.Text.Encoding.Unicode.GetString(this.ContrStatus.ControllerName).Split(new char[] { '\0' })[0].Replace("&#x0;", "").Replace("쳌", "").Replace("�", "");
            }
            // NULs and "&#x0;" markers are stripped under both protocols.
            installAddress = installAddress.Replace("\0", "");
            installAddress = installAddress.Replace("&#x0;", "");
            listBox.Items.Add(GobalData.allcatalog.GetString("Install Address") + ": " + installAddress);


            //定时开关
            var customerOnOff = System.Text.Encoding.Default.GetString(this.ContrStatus.ScreenCustomerOnoff);
            // The stripping below removes brackets, braces, quotes and spaces, leaving
            // comma-separated key:value tokens.
            customerOnOff = customerOnOff.Replace("\0", "");
            customerOnOff = customerOnOff.Replace("&#x0;", "");
            customerOnOff = customerOnOff.Replace("[", "");
            customerOnOff = customerOnOff.Replace("{", "");
            customerOnOff = customerOnOff.Replace("]", "");
            customerOnOff = customerOnOff.Replace("}", "");
            customerOnOff = customerOnOff.Replace("'", "");
            customerOnOff = customerOnOff.Replace(" ", "");



            // The heading and schedule lines are added only when something is left after
            // stripping.
            if (!string.IsNullOrEmpty(customerOnOff))
            {
                listBox.Items.Add("");
                listBox.Items.Add(GobalData.allcatalog.GetString("Time for switch") + ": ");
                string timeInfo = "";
                // Each token is split on ':'. "action" with value "1" adds "turn on"; any other
                // value adds "turn off". "starttime" appends the next three parts and emits the
                // line. For example, "action:1,starttime:08:30:00" gives "turn on 08:30:00". Other
                // keys are ignored, and an action not followed by a starttime is never emitted.
                foreach (var one in customerOnOff.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    var infos = one.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                    if (infos[0].Equals("action", StringComparison.CurrentCultureIgnoreCase))
                    {
                        if (infos[1].Equals("1"))
                        {
                            timeInfo += GobalData.allcatalog.GetString("turn on");
                           
                        }
                        else
                        {
                            timeInfo += GobalData.allcatalog.GetString("turn off");
                        }
                    }
                    else if (infos[0].Equals("starttime", StringComparison.CurrentCultureIgnoreCase))
                    {
                        timeInfo += " " + infos[1] + ":" + infos[2] + ":" + infos[3];
                        listBox.Items.Add(timeInfo);
                        timeInfo = "";

                    }
                }
            }

            // Leaves no row selected after the rebuild.
            this.listBox.SelectedIndex = -1;
        }


        /// <summary>
        /// Maps 1 to 7 to Monday through Sunday; any other value gives an empty string, so the time
        /// line then ends with a trailing space.
        /// </summary>
        private string OnGetWeekStringValue(int week)
        {
            if (week == 1)
            {
                return GobalData.allcatalog.GetString("Mon.");
            }
            else if (week == 2)
            {
                return GobalData.allcatalog.GetString("Tues.");
            }
            else if (week == 3)
            {
                return GobalData.allcatalog.GetString("Wed.");
            }
            else if (week == 4)
            {
                return GobalData.allcatalog.GetString("Thur.");
            }
            else if (week == 5)
            {
                return GobalData.allcatalog.GetString("Fri.");
            }
            else if (week == 6)
            {
                return GobalData.allcatalog.GetString("Sat.");
            }
            else if (week == 7)
            {
                return GobalData.allcatalog.GetString("Sun.");
            }
            return "";
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the components container only when disposing and the container exists, then
            // lets the base form release its handle and controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a fixed-size dialog: a list box anchored to all four sides, with the Check button
        /// below it at the right, wired to checkButton_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.listBox = new ListBox();
            this.checkButton = new Button();
            this.SuspendLayout();
            // 
            // listBox
            // 
            this.listBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.listBox.FormattingEnabled = true;
            this.listBox.ItemHeight = 17;
            this.listBox.Location = new Point(14, 16);
            this.listBox.Margin = new Padding(3, 4, 3, 4);
            this.listBox.Name = "listBox";
            this.listBox.Size = new Size(620, 446);
            this.listBox.TabIndex = 0;
            // 
            // checkButton
            // 
            this.checkButton.Location = new Point(497, 468);
            this.checkButton.Name = "checkButton";
            this.checkButton.Size = new Size(137, 39);
            this.checkButton.TabIndex = 1;
            this.checkButton.Text = "Check";
            this.checkButton.UseVisualStyleBackColor = true;
            this.checkButton.Click += new EventHandler(this.checkButton_Click);
            // 
            // QueryControllerStatusForm
            // 
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(646, 519);
            this.Controls.Add(this.checkButton);
            this.Controls.Add(this.listBox);
            this.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Margin = new Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "QueryControllerStatusForm";
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "QueryControllerStatusForm";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// One logger is shared by all instances; every handler's catch block writes through it.
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(typeof(QueryControllerStatusForm));
    }
}
