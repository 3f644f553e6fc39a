/*
 * Sends a new communication password to one controller without blocking the window. Config must
 * supply the ScreenNode first. OK checks the fields and starts the BackgroundWorker, whose DoWork
 * passes both passwords to GroupSetupUtils.OnChangePassword. Notices that GroupSetupUtils raises
 * during the call are marshalled onto the status label, and completion re-enables the buttons.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using GNU.Gettext.WinForms;
using log4net;
using LedshowYQ.BrireLix;
using LedshowYQ.Model;
using LedshowYQ.Utils;

namespace LedshowYQ.UserView
{
    /// <summary>
    /// 修改控制器的通讯密码：输入旧密码与两次新密码，新密码不能为空且两次一致，
    /// 由 GroupSetupUtils.OnChangePassword 在后台发给控制器，进度与结果显示在状态栏。
    /// </summary>
    public class ChangePasswordForm : Form
    {
        private static readonly ILog logger = LogManager.GetLogger(typeof(ChangePasswordForm));
        private ObjectPropertiesStore store = new ObjectPropertiesStore();
        /// <summary>
        /// Only Config sets this. If Config was not called, the send info carries a null screen
        /// into the background call.
        /// </summary>
        private ScreenNode ybScreen = null;
        private GroupSetupUtils groupSetupUtils = new GroupSetupUtils();
        private ScreenSendInfo screensendinfo = new ScreenSendInfo();
        private BackgroundWorker bgWorker = new BackgroundWorker();

        private Label oldPasswordLabel;
        private Label newPasswordLabel;
        private Label repeatPasswordLabel;
        private TextBox oldPasswordTextBox;
        private TextBox newPasswordTextBox;
        private TextBox repeatPasswordTextBox;
        private Button settingBtn;
        private Button closeBtn;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel toolStripStatusLabel;

        public ChangePasswordForm()
        {
            InitializeComponent();

            // The same double localization as AddUserForm: English first, then the current
            // language with underscores turned into hyphens.
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
            Localizer.Revert(this, store);
            Localizer.Localize(this, GobalData.allcatalog, store);
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
            Localizer.Revert(this, store);
            Localizer.Localize(this, GobalData.allcatalog, store);

            this.groupSetupUtils.CommShowNoticeMessage += this.OnCommShowNoticeMessage;
            this.bgWorker.DoWork += this.OnDoWork;
            this.bgWorker.RunWorkerCompleted += this.OnRunWorkerCompleted;
        }

        public void Config(ScreenNode screen)
        {
            this.ybScreen = screen;
        }

        private void OnSetting(object sender, EventArgs e)
        {
            // Unlike AddUserForm, nothing is trimmed here, so spaces count as password characters.
            // Only the new password must be non-empty; the old one may be empty.
            string newPwd = this.newPasswordTextBox.Text;
            if (string.IsNullOrEmpty(newPwd))
            {
                this.toolStripStatusLabel.Text = GobalData.allcatalog.GetString("Password can't be null!");
                return;
            }
            if (newPwd != this.repeatPasswordTextBox.Text)
            {
                this.toolStripStatusLabel.Text = GobalData.allcatalog.GetString("Repeat password error");
                return;
            }
            // A running send is not queued: a second OK while the worker is busy is ignored. Both
            // buttons are disabled until it finishes anyway.
            if (this.bgWorker.IsBusy)
            {
                return;
            }
            this.screensendinfo.ScreenInfo = this.ybScreen;
            this.screensendinfo.ThreadType = LedCommThreadType.ChangePassword;
            this.OnResetButtonEnable(false);
            // The passwords are read on the UI thread and passed as a two-element array, old one
            // first, so DoWork never touches the text boxes.
            this.bgWorker.RunWorkerAsync(new string[] { this.oldPasswordTextBox.Text, newPwd });
        }

        private void OnDoWork(object sender, DoWorkEventArgs e)
        {
            // DoWork runs on a pool thread. Its UI culture is set to the current language so that
            // lookups made there match the window.
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
            string[] pwds = (string[])e.Argument;
            e.Result = this.groupSetupUtils.OnChangePassword(this.screensendinfo, pwds[0], pwds[1]);
        }

        /// <summary>
        /// This runs on the thread that started the worker, so the buttons can be changed directly.
        /// An exception from OnChangePassword arrives in e.Error and is only logged; the status
        /// label keeps the last notice.
        /// </summary>
        private void OnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                logger.ErrorFormat("OnChangePassword >> ERROR>{0:s}", e.Error.Message);
            }
            this.OnResetButtonEnable(true);
        }

        private void OnCommShowNoticeMessage(string csguid, string ip, string message, int processVal, object returnInfo)
        {
            // Notices can come from the worker thread, so the label is updated through
            // BeginInvoke. BeginInvoke throws on a disposed form or one without a handle, which is
            // why those cases return early.
            if (this.IsDisposed || !this.IsHandleCreated)
            {
                return;
            }
            this.BeginInvoke(new MethodInvoker(() => this.toolStripStatusLabel.Text = message));
        }

        private void OnResetButtonEnable(bool enable)
        {
            this.settingBtn.Enabled = enable;
            this.closeBtn.Enabled = enable;
        }

        private void OnClose(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.oldPasswordLabel = new Label();
            this.newPasswordLabel = new Label();
            this.repeatPasswordLabel = new Label();
            this.oldPasswordTextBox = new TextBox();
            this.newPasswordTextBox = new TextBox();
            this.repeatPasswordTextBox = new TextBox();
            this.settingBtn = new Button();
            this.closeBtn = new Button();
            this.statusStrip = new StatusStrip();
            this.toolStripStatusLabel = new ToolStripStatusLabel();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            this.oldPasswordLabel.Location = new Point(10, 18);
            this.oldPasswordLabel.Name = "oldPasswordLabel";
            this.oldPasswordLabel.Size = new Size(150, 22);
            this.oldPasswordLabel.Text = "Old password";
            this.oldPasswordLabel.TextAlign = ContentAlignment.MiddleRight;
            this.oldPasswordTextBox.Location = new Point(166, 16);
            this.oldPasswordTextBox.Name = "oldPasswordTextBox";
            this.oldPasswordTextBox.PasswordChar = '*';
            this.oldPasswordTextBox.Size = new Size(190, 23);
            this.newPasswordLabel.Location = new Point(10, 54);
            this.newPasswordLabel.Name = "newPasswordLabel";
            this.newPasswordLabel.Size = new Size(150, 22);
            this.newPasswordLabel.Text = "New password";
            this.newPasswordLabel.TextAlign = ContentAlignment.MiddleRight;
            this.newPasswordTextBox.Location = new Point(166, 52);
            this.newPasswordTextBox.Name = "newPasswordTextBox";
            this.newPasswordTextBox.PasswordChar = '*';
            this.newPasswordTextBox.Size = new Size(190, 23);
            this.repeatPasswordLabel.Location = new Point(10, 90);
            this.repeatPasswordLabel.Name = "repeatPasswordLabel";
            this.repeatPasswordLabel.Size = new Size(150, 22);
            this.repeatPasswordLabel.Text = "Repeat a new password";
            this.repeatPasswordLabel.TextAlign = ContentAlignment.MiddleRight;
            this.repeatPasswordTextBox.Location = new Point(166, 88);
            this.repeatPasswordTextBox.Name = "repeatPasswordTextBox";
            this.repeatPasswordTextBox.PasswordChar = '*';
            this.repeatPasswordTextBox.Size = new Size(190, 23);
            this.settingBtn.Location = new Point(180, 126);
            this.settingBtn.Name = "settingBtn";
            this.settingBtn.Size = new Size(85, 30);
            this.settingBtn.Text = "OK";
            this.settingBtn.Click += new EventHandler(this.OnSetting);
            this.closeBtn.Location = new Point(271, 126);
            this.closeBtn.Name = "closeBtn";
            this.closeBtn.Size = new Size(85, 30);
            this.closeBtn.Text = "Close";
            this.closeBtn.Click += new EventHandler(this.OnClose);
            this.statusStrip.Items.Add(this.toolStripStatusLabel);
            this.statusStrip.Name = "statusStrip";
            this.CancelButton = this.closeBtn;
            this.ClientSize = new Size(370, 192);
            this.Controls.Add(this.oldPasswordLabel);
            this.Controls.Add(this.oldPasswordTextBox);
            this.Controls.Add(this.newPasswordLabel);
            this.Controls.Add(this.newPasswordTextBox);
            this.Controls.Add(this.repeatPasswordLabel);
            this.Controls.Add(this.repeatPasswordTextBox);
            this.Controls.Add(this.settingBtn);
            this.Controls.Add(this.closeBtn);
            this.Controls.Add(this.statusStrip);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChangePasswordForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Change password";
            this.statusStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
