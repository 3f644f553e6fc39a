/*
 * A dialog that collects a user name and a password typed twice. The caller fills UserList, and in
 * mode 2 also UserName, then reads UserName and PassWord back once the result is OK. Cancel closes
 * it through the button's own DialogResult, without any checks.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using GNU.Gettext.WinForms;

namespace LedshowYQ.UserView
{
    /// <summary>
    /// 添加用户（mode 1）或修改用户密码（mode 2，用户名不可改）。用户名不能为空，添加时不能与 UserList 重名，
    /// 密码不能为空且两次输入一致，才以 OK 关闭。
    /// </summary>
    public class AddUserForm : Form
    {
        private ObjectPropertiesStore store = new ObjectPropertiesStore();
        private int mode = 1;

        private Label userNameLabel;
        private Label passwordLabel;
        private Label repeatPasswordLabel;
        private TextBox userNameTextBox;
        private TextBox passwordTextBox;
        private TextBox repeatPasswordTextBox;
        private Button enterBtn;
        private Button cancelBtn;

        public AddUserForm(int mode)
        {
            InitializeComponent();

            // The form is localized twice through the same store, first under English and then
            // under the current language. Its name is changed from the underscore form (zh_CN) to
            // the hyphen form CultureInfo expects (zh-CN). The calling thread's UI culture stays
            // on that language afterwards.
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
            Localizer.Revert(this, store);
            Localizer.Localize(this, GobalData.allcatalog, store);
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
            Localizer.Revert(this, store);
            Localizer.Localize(this, GobalData.allcatalog, store);

            this.mode = mode;
            this.userNameTextBox.ReadOnly = mode == 2;
            this.Text = GobalData.allcatalog.GetString(mode == 2 ? "Alert Pwd" : "Add User");
        }

        /// <summary>
        /// 已有的用户名
        /// </summary>
        public string[] UserList { get; set; }

        public string UserName
        {
            get { return this.userNameTextBox.Text.Trim(); }
            set { this.userNameTextBox.Text = value; }
        }

        public string PassWord
        {
            get { return this.passwordTextBox.Text.Trim(); }
        }

        private void OnEnterClick(object sender, EventArgs e)
        {
            string message = "";
            // The checks run in order and only the first one that fails is shown. The duplicate
            // check needs mode 1 and a non-null UserList. It compares the trimmed name exactly, so
            // a name that differs only in case passes.
            if (UserName == "")
            {
                message = "Username can't be null!";
            }
            else if (this.mode == 1 && UserList != null && Array.IndexOf(UserList, UserName) >= 0)
            {
                message = "Username is existed!";
            }
            else if (PassWord == "")
            {
                message = "Password can't be null!";
            }
            else if (PassWord != this.repeatPasswordTextBox.Text.Trim())
            {
                message = "The password is not the same!";
            }

            if (message != "")
            {
                MessageBox.Show(GobalData.allcatalog.GetString(message));
                return;
            }
            // Setting DialogResult closes the dialog with OK. Every failing check has already
            // returned above.
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.userNameLabel = new Label();
            this.passwordLabel = new Label();
            this.repeatPasswordLabel = new Label();
            this.userNameTextBox = new TextBox();
            this.passwordTextBox = new TextBox();
            this.repeatPasswordTextBox = new TextBox();
            this.enterBtn = new Button();
            this.cancelBtn = new Button();
            this.SuspendLayout();
            this.userNameLabel.Location = new Point(10, 18);
            this.userNameLabel.Name = "userNameLabel";
            this.userNameLabel.Size = new Size(120, 22);
            this.userNameLabel.Text = "User name";
            this.userNameLabel.TextAlign = ContentAlignment.MiddleRight;
            this.userNameTextBox.Location = new Point(136, 16);
            this.userNameTextBox.Name = "userNameTextBox";
            this.userNameTextBox.Size = new Size(190, 23);
            this.passwordLabel.Location = new Point(10, 54);
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.Size = new Size(120, 22);
            this.passwordLabel.Text = "Password";
            this.passwordLabel.TextAlign = ContentAlignment.MiddleRight;
            this.passwordTextBox.Location = new Point(136, 52);
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.PasswordChar = '*';
            this.passwordTextBox.Size = new Size(190, 23);
            this.repeatPasswordLabel.Location = new Point(10, 90);
            this.repeatPasswordLabel.Name = "repeatPasswordLabel";
            this.repeatPasswordLabel.Size = new Size(120, 22);
            this.repeatPasswordLabel.Text = "Repeat a new password";
            this.repeatPasswordLabel.TextAlign = ContentAlignment.MiddleRight;
            this.repeatPasswordTextBox.Location = new Point(136, 88);
            this.repeatPasswordTextBox.Name = "repeatPasswordTextBox";
            this.repeatPasswordTextBox.PasswordChar = '*';
            this.repeatPasswordTextBox.Size = new Size(190, 23);
            this.enterBtn.Location = new Point(150, 128);
            this.enterBtn.Name = "enterBtn";
            this.enterBtn.Size = new Size(85, 30);
            this.enterBtn.Text = "OK";
            this.enterBtn.Click += new EventHandler(this.OnEnterClick);
            this.cancelBtn.DialogResult = DialogResult.Cancel;
            this.cancelBtn.Location = new Point(241, 128);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new Size(85, 30);
            this.cancelBtn.Text = "Cancel";
            this.AcceptButton = this.enterBtn;
            this.CancelButton = this.cancelBtn;
            this.ClientSize = new Size(340, 170);
            this.Controls.Add(this.userNameLabel);
            this.Controls.Add(this.userNameTextBox);
            this.Controls.Add(this.passwordLabel);
            this.Controls.Add(this.passwordTextBox);
            this.Controls.Add(this.repeatPasswordLabel);
            this.Controls.Add(this.repeatPasswordTextBox);
            this.Controls.Add(this.enterBtn);
            this.Controls.Add(this.cancelBtn);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddUserForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
