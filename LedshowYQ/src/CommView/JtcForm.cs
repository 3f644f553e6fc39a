/*
 * A dialog that picks one extension protocol for a screen node: JTC-N (stored as "nova"), JTC-1,
 * JTC-2, JTC-3 or a serial uart variant. Config must run first: it keeps the node in screen and
 * fills the inputs from its jtc_* fields. The Settings click writes the chosen inputs back into
 * those fields and starts a BackgroundWorker, which passes the node to GroupSetupUtils.OnSetJtc.
 * Messages from that utility come back through OnCommShowNoticeMessage and ReportProgress to the
 * status label. The form stays disabled from the start of a send until the worker completes.
 */
using System;
using System.IO.Ports;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;

namespace LedshowYQ.CommView
{
    /// <summary>
    /// Jtc command设置
    /// </summary>
    public partial class JtcForm : Form
    {
        /// <summary>
        /// Every handler below catches its exceptions and only logs the message here, so failures
        /// never reach the user as dialogs.
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(typeof(JtcForm));

        public JtcForm()
        {
            InitializeComponent();

            // The form is localized twice: first under "en", then under the configured language.
            // Each Revert puts back the original texts held in store, so Localize translates those
            // texts rather than ones already translated.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
            GNU.Gettext.WinForms.Localizer.Revert(this, store);
            GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);

            // CurrentLanguage uses an underscore, so "zh_CN" becomes the culture name "zh-CN".
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
            GNU.Gettext.WinForms.Localizer.Revert(this, store);
            GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);

            //实例化设置工具类
            setupUtils = new Utils.GroupSetupUtils();
            // Messages the utility raises while sending arrive in OnCommShowNoticeMessage.
            setupUtils.CommShowNoticeMessage += new LedshowYQ.Utils.GroupSetupUtils.CommShowNoticeMessageHandler(OnCommShowNoticeMessage);

            //后台发送线程
            this.bgWorker = new System.ComponentModel.BackgroundWorker();
            this.bgWorker.WorkerReportsProgress = true;
            this.bgWorker.WorkerSupportsCancellation = false;
            // Each handler is removed before it is added so it can never be attached twice; on
            // this newly created worker the removal does nothing.
            this.bgWorker.DoWork -= new System.ComponentModel.DoWorkEventHandler(OnDoWorkAnimate);
            this.bgWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(OnDoWorkAnimate);
            this.bgWorker.ProgressChanged -= new System.ComponentModel.ProgressChangedEventHandler(OnUpdatePropress);
            this.bgWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(OnUpdatePropress);
            this.bgWorker.RunWorkerCompleted -= new System.ComponentModel.RunWorkerCompletedEventHandler(OnRunwWorkerCompleted);
            this.bgWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(OnRunwWorkerCompleted);
            // This runs after both Localize passes, so the prefix from the catalog plus "-uart" is
            // the text that stays on the button.
            bxUartRadioButton.Text = GobalData.allcatalog.GetString(GobalData.LoadPCPrefix) + "-uart";
        }

        LedshowYQ.Utils.GroupSetupUtils setupUtils = null;
        System.ComponentModel.BackgroundWorker bgWorker = null;
        /// <summary>
        /// Set only by Config and then read and changed by OnSetJtc; it stays null until Config has
        /// run.
        /// </summary>
        private Model.ScreenNode screen = null;
        /// <summary>
        /// 设置扩展协议
        /// </summary>
        /// <param name="sn"></param>
        public void Config(Model.ScreenNode sn)
        {
            try
            {
                screen = sn;
                // JTC-N is selected first, so it stays the choice when jtc_flag is 1 but the
                // stored protocol matches no branch. Index 5 of the rate list (4800, 9600, 19200,
                // 38400, 57600, 115200, 230400) selects 115200.
                jtcNRadioButton.Checked = true;
                bxUartPorterRateComboBox.SelectedIndex = 5;
                // Stored values are loaded only when jtc_flag is 1; otherwise every network group
                // gets the same defaults below.
                if (sn.Obj.jtc_flag == 1)
                {
                    // An empty host is written back into the node itself, so the model changes
                    // even if Settings is never pressed.
                    if (string.IsNullOrEmpty(sn.Obj.jtc_host))
                    {
                        sn.Obj.jtc_host = "192.168.0.19";
                    }
                    // These protocol strings match the ones OnSetJtc stores. A null jtc_protocol
                    // throws here, the catch logs it, and the remaining controls keep their
                    // current values.
                    if (screen.Obj.jtc_protocol.Equals("nova"))
                    {
                        jtc1RadioButton.Checked = false;
                        jtcNRadioButton.Checked = true;
                        JTCNGroupBox.Enabled = true;
                        this.staticIPAddressTextBox.Text = sn.Obj.jtc_host;
                        // Ports of 0 or less fall back to 1000. The control only accepts 10 to
                        // 65535, so a stored port of 5 throws, and the catch logs it.
                        this.netPortTxt.Value = sn.Obj.jtc_port <= 0 ? 1000 : sn.Obj.jtc_port;
                        // A stored mode of 0 checks Client and 1 checks Server; any other value
                        // leaves both unchecked.
                        this.jtcNClientRadioButton.Checked = sn.Obj.jtc_mode == 0;
                        this.jtcNServerRadioButton.Checked = sn.Obj.jtc_mode == 1;
                    }
                    else if (screen.Obj.jtc_protocol.Equals("jtc1"))
                    {
                        jtcNRadioButton.Checked = false;
                        jtc1RadioButton.Checked = true;
                        this.jtc1IPAddressTextBox.Text = sn.Obj.jtc_host;
                        this.jtc1PortNumericUpDown.Value = sn.Obj.jtc_port <= 0 ? 1000 : sn.Obj.jtc_port;
                        this.jtc1ClientRadioButton.Checked = sn.Obj.jtc_mode == 0;
                        this.jtc1ServerRadioButton.Checked = sn.Obj.jtc_mode == 1;
                    }
                    else if (screen.Obj.jtc_protocol.Equals("jtc2"))
                    {
                        jtcNRadioButton.Checked = false;
                        jtc2RadioButton.Checked = true;
                        this.jtc2IPAddressTextBox.Text = sn.Obj.jtc_host;
                        this.jtc2PortNumericUpDown.Value = sn.Obj.jtc_port <= 0 ? 1000 : sn.Obj.jtc_port;
                        this.jtc2ClientRadioButton.Checked = sn.Obj.jtc_mode == 0;
                        this.jtc2ServerRadioButton.Checked = sn.Obj.jtc_mode == 1;
                    }
                    else if (screen.Obj.jtc_protocol.Equals("jtc3"))
                    {
                        jtcNRadioButton.Checked = false;
                        jtc3RadioButton.Checked = true;
                        this.jtc3IPAddressTextBox.Text = sn.Obj.jtc_host;
                        this.jtc3PortNumericUpDown.Value = sn.Obj.jtc_port <= 0 ? 1000 : sn.Obj.jtc_port;
                        this.jtc3ClientRadioButton.Checked = sn.Obj.jtc_mode == 0;
                        this.jtc3ServerRadioButton.Checked = sn.Obj.jtc_mode == 1;
                    }
                    else if (screen.Obj.jtc_protocol.Equals("bx-uart"))
                    {
                        jtcNRadioButton.Checked = false;
                        bxUartRadioButton.Checked = true;
                        // The items are strings, so the stored rate string selects the list entry
                        // that equals it.
                        bxUartPorterRateComboBox.SelectedItem = sn.Obj.jtc_porter_rate;
                    }
                }
                else
                {
                    //初始化IP地址等待连接
                    jtc2IPAddressTextBox.Text = "192.168.0.19";
                    jtc2PortNumericUpDown.Value = 1000;
                    jtc2ClientRadioButton.Checked = true;
                    jtc2ServerRadioButton.Checked = false;

                    staticIPAddressTextBox.Text = jtc2IPAddressTextBox.Text;
                    netPortTxt.Value = 1000;
                    jtcNClientRadioButton.Checked = true;
                    jtcNServerRadioButton.Checked = false;

                    //初始化IP地址等待连接
                    jtc1IPAddressTextBox.Text = "192.168.0.19";
                    jtc1PortNumericUpDown.Value = 1000;
                    jtc1ClientRadioButton.Checked = true;
                    jtc1ServerRadioButton.Checked = false;

                    //初始化IP地址等待连接
                    jtc3IPAddressTextBox.Text = "192.168.0.19";
                    jtc3PortNumericUpDown.Value = 1000;
                    jtc3ClientRadioButton.Checked = true;
                    jtc3ServerRadioButton.Checked = false;

                    // JTC-N is left as the active protocol when no jtc settings are stored.
                    jtcNRadioButton.Checked = true;
                    jtc1RadioButton.Checked = false;
                }

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("Config >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Each protocol radio button is a direct child of the form, so they exclude each other.
        /// Every CheckedChanged re-enables only the group under the checked button. A switch fires
        /// this twice, once for the old button and once for the new one, and both calls give the
        /// same result.
        /// </summary>
        private void OnProtocolChange(object sender, EventArgs e)
        {
            try
            {
                JTCNGroupBox.Enabled = jtcNRadioButton.Checked;
                jtc1GroupBox.Enabled = jtc1RadioButton.Checked;
                jtc2GroupBox.Enabled = jtc2RadioButton.Checked;
                jtc3GroupBox.Enabled = jtc3RadioButton.Checked;
                bxUartGroupBox.Enabled=bxUartRadioButton.Checked;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnProtocolChange >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Written on the UI thread in OnSetJtc before the worker starts, then read on the worker
        /// thread in OnDoWorkAnimate.
        /// </summary>
        BrireLix.ScreenSendInfo screensendinfo = new BrireLix.ScreenSendInfo();
        private void OnSetJtc(object sender, EventArgs e)
        {
            try
            {
                // The node's jtc_* fields are overwritten here, before the send, so they keep the
                // new values even when the send fails.
                screensendinfo.ScreenInfo = screen;

                if (jtcNRadioButton.Checked)
                {
                    screen.Obj.jtc_flag = 1;
                    screen.Obj.jtc_host = this.staticIPAddressTextBox.Text;
                    screen.Obj.jtc_port = (int)this.netPortTxt.Value;
                    screen.Obj.jtc_mode = jtcNClientRadioButton.Checked ? 0 : 1;
                    screen.Obj.jtc_protocol = "nova";
                    screen.Obj.jtc_device_addr = jtcNAddrTextBox.Text;
                    screen.Obj.jtc_porter_rate = "";
                }
                else if (jtc1RadioButton.Checked)
                {
                    screen.Obj.jtc_flag = 1;
                    screen.Obj.jtc_host = this.jtc1IPAddressTextBox.Text;
                    screen.Obj.jtc_port = (int)this.jtc1PortNumericUpDown.Value;
                    screen.Obj.jtc_mode = jtc1ClientRadioButton.Checked ? 0 : 1;
                    screen.Obj.jtc_protocol = "jtc1";
                    screen.Obj.jtc_device_addr = jtc1AddrTextBox.Text;
                    screen.Obj.jtc_porter_rate = "";
                }
                else if (jtc2RadioButton.Checked)
                {
                    screen.Obj.jtc_flag = 1;
                    screen.Obj.jtc_host = this.jtc2IPAddressTextBox.Text;
                    screen.Obj.jtc_port = (int)this.jtc2PortNumericUpDown.Value;
                    screen.Obj.jtc_mode = jtc2ClientRadioButton.Checked ? 0 : 1;
                    screen.Obj.jtc_protocol = "jtc2";
                    screen.Obj.jtc_device_addr = jtc2AddrTextBox.Text;
                    screen.Obj.jtc_porter_rate = "";
                }
                else if (jtc3RadioButton.Checked)
                {
                    screen.Obj.jtc_flag = 1;
                    screen.Obj.jtc_host = this.jtc3IPAddressTextBox.Text;
                    screen.Obj.jtc_port = (int)this.jtc3PortNumericUpDown.Value;
                    screen.Obj.jtc_mode = jtc3ClientRadioButton.Checked ? 0 : 1;
                    screen.Obj.jtc_protocol = "jtc3";
                    screen.Obj.jtc_device_addr = jtc3AddrTextBox.Text;
                    screen.Obj.jtc_porter_rate = "";
                }
                else if(bxUartRadioButton.Checked)
                {
                        // The uart branch stores no host or device address, a fixed port of 20 and
                        // client mode. It needs a selected rate, which Config's SelectedIndex = 5
                        // provides; without one the null SelectedItem throws and is logged.
                        screen.Obj.jtc_flag = 1;
                        screen.Obj.jtc_host = "";
                        screen.Obj.jtc_port = 20;
                        screen.Obj.jtc_mode = 0;
                        screen.Obj.jtc_protocol = "bx-uart";
                        screen.Obj.jtc_device_addr = "";
                        screen.Obj.jtc_porter_rate = bxUartPorterRateComboBox.SelectedItem.ToString();
                }
                else
                {
                    // When no protocol is checked, jtc_flag is 0 and the JTC-N inputs are kept.
                    // jtc_device_addr is left as it was.
                    screen.Obj.jtc_flag = 0;
                    screen.Obj.jtc_host = this.staticIPAddressTextBox.Text;
                    screen.Obj.jtc_port = (int)this.netPortTxt.Value;
                    screen.Obj.jtc_mode = jtcNClientRadioButton.Checked ? 0 : 1;
                    screen.Obj.jtc_protocol = "";
                    screen.Obj.jtc_porter_rate = "";
                }
                screensendinfo.ThreadType = LedCommThreadType.SetJtc;

                if(setupUtils == null)
                {
                    setupUtils = new LedshowYQ.Utils.GroupSetupUtils();
                }
                // Disabling the form first blocks a second click. Calling RunWorkerAsync while the
                // worker is busy would throw InvalidOperationException.
                OnResetButtonEnable(false);
                this.bgWorker.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnSetJtc >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 任务进度条动作
        /// </summary>
        private void OnDoWorkAnimate(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                // The culture is set per thread, so culture-dependent lookups on this worker
                // thread use the configured language too.
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                if (screensendinfo.ThreadType == LedCommThreadType.SetJtc)
                {
                    // Runs the whole send on the worker thread, using the node and thread type
                    // that OnSetJtc stored.
                    setupUtils.OnSetJtc(screensendinfo);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnDoWorkAnimate >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Update status text
        /// </summary>
        private void OnUpdatePropress(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            try
            {
                // closeBtn has DialogResult Cancel, so once the dialog has been closed that way,
                // status updates are dropped.
                if (this.DialogResult == DialogResult.Cancel)
                {
                    return;
                }
                // A null UserState keeps the current status text.
                this.BeginInvoke((MethodInvoker)(() =>
                {
                    //显示异常信息
                    this.toolStripStatusLabel.Text = e.UserState != null ? e.UserState.ToString() : this.toolStripStatusLabel.Text;
                }));
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnUpdatePropress >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 任务进度条动作完成
        /// </summary>
        private void OnRunwWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                // The buttons are re-enabled only if the dialog was not closed with Cancel. The
                // catch below re-enables them even when scheduling fails.
                if (this.DialogResult == DialogResult.Cancel)
                {
                    return;
                }
                this.BeginInvoke((MethodInvoker)(() =>
                {
                    OnResetButtonEnable(true);
                }));
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnRunwWorkerCompleted >> ERROR>{0:s}", ex.Message);
                OnResetButtonEnable(true);
            }
        }

        #region 相应数据回调
        /// <summary>
        /// 接收条屏返回值
        /// </summary>
        /// <param name="message"></param>
        /// <param name="processVal"></param>
        /// <param name="returnInfo"></param>
        private void OnCommShowNoticeMessage(string csguid, string ip, string message, int processVal,object returnInfo)
        {
            // When a send is running, this is called from the worker thread. The message is then
            // passed through ReportProgress so the label changes in the ProgressChanged handler.
            // When no send is running, the label is set directly.
            try
            {
                //显示异常信息
                if (this.bgWorker.IsBusy)
                {
                    this.bgWorker.ReportProgress(processVal, message);
                }
                else
                {
                    this.toolStripStatusLabel.Text = message;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnCommShowNoticeMessage >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 重设按钮可用性
        /// </summary>
        private void OnResetButtonEnable(bool enable)
        {
            // Invoke calls this method again on the UI thread and waits for it, so the worker-side
            // callers also change the controls only on that thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<bool>(OnResetButtonEnable), enable);
            }
            else
            {
                // Disabling the whole form also blocks the protocol inputs during a send, not just
                // the two buttons.
                this.Enabled = enable;
                this.settingBtn.Enabled = enable;
                this.closeBtn.Enabled = enable;
            }
        }
        #endregion
    }
}
