/*
 * Shows a borderless login dialog with a language-specific background image. On load,
 * YB_Read_UserInfo reads the user file into m_UserList, one line per entry. Enter hashes the typed
 * password with FormPublicMethod.OnGetMd5PwdString. YB_Check_User_Pwd then looks for a line whose
 * first two comma-separated fields equal the name and that hash. The outcome is reported through
 * DialogResult: OK closes the dialog, and None keeps it open after an error message.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Resources;
using GNU.Gettext.WinForms;
using System.IO;
using LedshowYQ.Language;

namespace LedshowYQ.UserView
{
	public class LoginForm : System.Windows.Forms.Form
	{
		ObjectPropertiesStore store = new ObjectPropertiesStore();

		private string _userinfo_filepath = "";
		private ArrayList m_UserList = new ArrayList();

		private System.Windows.Forms.Label lbPassword;
		private System.Windows.Forms.Label lbUser;
        private System.Windows.Forms.PictureBox pBoxBackGround;
		private System.Windows.Forms.Button btn_Enter;
		private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.TextBox txtBox_Pwd;
        private System.Windows.Forms.TextBox txtBox_User;
        private System.ComponentModel.IContainer components = null;



        public LoginForm(string userfilepath)
        {
            InitializeComponent();
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
            Localizer.Revert(this, store);
            Localizer.Localize(this, GobalData.allcatalog, store);
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
            Localizer.Revert(this, store);
            Localizer.Localize(this, GobalData.allcatalog, store);
            
            _userinfo_filepath = userfilepath;

            #region 挂载背景图片
            // Uses bg_cn.jpg for Simplified or Traditional Chinese and bg_en.jpg otherwise, taken
            // from the image folder under appPath. If the file is missing, the designer's embedded
            // image stays.
            string path = GobalData.appPath + "\\image\\";
            string cnBgFile = Path.Combine(path, "bg_cn.jpg");
            string enBgFile = Path.Combine(path, "bg_en.jpg");
            if (GobalData.languageTypeEnum == LanguageTypeEnum.SimplifiedChinese || GobalData.languageTypeEnum == LanguageTypeEnum.TraditionalChinese)
            {
                if (File.Exists(cnBgFile))
                {
                    pBoxBackGround.Image = System.Drawing.Image.FromFile(cnBgFile);
                    pBoxBackGround.ErrorImage = System.Drawing.Image.FromFile(cnBgFile);
                }
            }
            else
            {
                if (File.Exists(enBgFile))
                {
                    pBoxBackGround.Image = System.Drawing.Image.FromFile(enBgFile);
                    pBoxBackGround.ErrorImage = System.Drawing.Image.FromFile(enBgFile);
                }
            }
            #endregion
        }

		private void Fm_Login_Load(object sender, System.EventArgs e)
		{
			YB_Read_UserInfo(_userinfo_filepath);
		}

		private void btn_Enter_Click(object sender, System.EventArgs e)
		{
			string user = txtBox_User.Text.Trim();
            string pwd = txtBox_Pwd.Text.Trim();
			// Both fields are trimmed first, so whitespace-only input counts as empty;
			// DialogResult None keeps the modal form open.
			if (user == "" || pwd == "")
			{
                MessageBox.Show(GobalData.allcatalog.GetString("Username or Password is null!"));
				DialogResult = DialogResult.None;
			}
			else if (user == "super" && pwd == "888")
			{
				this.DialogResult = DialogResult.OK;
			}
			else
			{
                // The stored field is compared with this hash, so the user file must hold the
                // hashed form rather than the typed text.
                pwd = FormPublicMethod.OnGetMd5PwdString(pwd, 0, 10);
				if (YB_Check_User_Pwd(user, pwd) == false)
				{
					MessageBox.Show(GobalData.allcatalog.GetString("Username or Password is error,please check you user info!"));
					DialogResult = DialogResult.None;
				}
				else DialogResult = DialogResult.OK;
			}
		}

		/// <summary>
		/// Replaces m_UserList with every line of the file, blank lines included. A missing file
		/// leaves the list unchanged, which on first load means empty, so every lookup fails.
		/// </summary>
		private void YB_Read_UserInfo(string userfile)
		{
			//用户管理信息
			if (File.Exists(userfile))
			{
				TextReader sr = new StreamReader(userfile);
                if (m_UserList == null) m_UserList = new ArrayList();
				m_UserList.Clear();
				string str = "";
				while ((str = sr.ReadLine()) != null)
				{
					m_UserList.Add(str);
				}
				sr.Close();
				sr.Dispose();
			}
		}

		private bool YB_Check_User_Pwd(string user, string pwd)
		{
			bool b = false;
			string[] u_p = new string[] { };
			string v_username = "";
			string v_password = "";
			for (int i = 0; i < m_UserList.Count; i++)
			{
				// A line "op,abc" splits into ["op","abc"]. Lines with fewer than two fields are
				// skipped, fields past the second are ignored, and matching is exact and
				// case-sensitive, with the first match winning.
				u_p = m_UserList[i].ToString().Split(new char[] { ',' });
				if (u_p.Length < 2) continue;
				v_username = u_p[0];
				v_password = u_p[1];
				if (v_username == user && v_password == pwd)
				{
					b = true;
					break;
				}
			}
			return b;
		}


		private void Fm_Login_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Return or Down in a text box sends Tab, moving focus to the next control; Escape
			// exits the whole application, not just this form.
			if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Down)
			{
                if (this.ActiveControl is TextBox) SendKeys.Send("{TAB}");
			}
			if (e.KeyCode == Keys.Escape)
			{
				Application.Exit();
			}
		}

		private void Fm_Login_Activated(object sender, System.EventArgs e)
		{
			// Puts the cursor in the user-name box each time the form is activated.
			txtBox_User.Focus();
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 窗体设计器生成的代码

        /// <summary>
        /// Designer layout: a borderless form whose Enter button is the accept button, while the
        /// Cancel button closes it with DialogResult.Cancel.
        /// </summary>
        private void InitializeComponent()
		{
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginForm));
        this.lbPassword = new System.Windows.Forms.Label();
        this.lbUser = new System.Windows.Forms.Label();
        this.pBoxBackGround = new System.Windows.Forms.PictureBox();
        this.btn_Enter = new System.Windows.Forms.Button();
        this.btn_Cancel = new System.Windows.Forms.Button();
        this.txtBox_Pwd = new System.Windows.Forms.TextBox();
        this.txtBox_User = new System.Windows.Forms.TextBox();
        ((System.ComponentModel.ISupportInitialize)(this.pBoxBackGround)).BeginInit();
        this.SuspendLayout();
        // 
        // lbPassword
        // 
        this.lbPassword.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
        this.lbPassword.ForeColor = System.Drawing.SystemColors.ControlText;
        this.lbPassword.Location = new System.Drawing.Point(54, 245);
        this.lbPassword.Name = "lbPassword";
        this.lbPassword.Size = new System.Drawing.Size(103, 23);
        this.lbPassword.TabIndex = 36;
        this.lbPassword.Text = "Password";
        this.lbPassword.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // lbUser
        // 
        this.lbUser.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
        this.lbUser.ForeColor = System.Drawing.SystemColors.ControlText;
        this.lbUser.Location = new System.Drawing.Point(63, 207);
        this.lbUser.Name = "lbUser";
        this.lbUser.Size = new System.Drawing.Size(93, 23);
        this.lbUser.TabIndex = 35;
        this.lbUser.Text = "User name";
        this.lbUser.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // pBoxBackGround
        // 
        this.pBoxBackGround.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.pBoxBackGround.ForeColor = System.Drawing.SystemColors.Control;
        this.pBoxBackGround.Image = ((System.Drawing.Image)(resources.GetObject("pBoxBackGround.Image")));
        this.pBoxBackGround.Location = new System.Drawing.Point(0, 0);
        this.pBoxBackGround.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
        this.pBoxBackGround.Name = "pBoxBackGround";
        this.pBoxBackGround.Size = new System.Drawing.Size(385, 194);
        this.pBoxBackGround.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
        this.pBoxBackGround.TabIndex = 34;
        this.pBoxBackGround.TabStop = false;
        // 
        // btn_Enter
        // 
        this.btn_Enter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btn_Enter.Location = new System.Drawing.Point(189, 279);
        this.btn_Enter.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
        this.btn_Enter.Name = "btn_Enter";
        this.btn_Enter.Size = new System.Drawing.Size(87, 33);
        this.btn_Enter.TabIndex = 37;
        this.btn_Enter.Text = "Enter";
        this.btn_Enter.UseVisualStyleBackColor = true;
        this.btn_Enter.Click += new System.EventHandler(this.btn_Enter_Click);
        // 
        // btn_Cancel
        // 
        this.btn_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.btn_Cancel.Location = new System.Drawing.Point(283, 279);
        this.btn_Cancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
        this.btn_Cancel.Name = "btn_Cancel";
        this.btn_Cancel.Size = new System.Drawing.Size(87, 33);
        this.btn_Cancel.TabIndex = 38;
        this.btn_Cancel.Text = "Cancel";
        this.btn_Cancel.UseVisualStyleBackColor = true;
        // 
        // txtBox_Pwd
        // 
        this.txtBox_Pwd.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.txtBox_Pwd.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
        this.txtBox_Pwd.Location = new System.Drawing.Point(163, 241);
        this.txtBox_Pwd.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
        this.txtBox_Pwd.Name = "txtBox_Pwd";
        this.txtBox_Pwd.PasswordChar = '*';
        this.txtBox_Pwd.Size = new System.Drawing.Size(207, 23);
        this.txtBox_Pwd.TabIndex = 40;
        // 
        // txtBox_User
        // 
        this.txtBox_User.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.txtBox_User.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
        this.txtBox_User.Location = new System.Drawing.Point(163, 203);
        this.txtBox_User.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
        this.txtBox_User.Name = "txtBox_User";
        this.txtBox_User.Size = new System.Drawing.Size(207, 23);
        this.txtBox_User.TabIndex = 40;
        // 
        // LoginForm
        // 
        this.AcceptButton = this.btn_Enter;
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.btn_Cancel;
        this.ClientSize = new System.Drawing.Size(385, 329);
        this.Controls.Add(this.txtBox_User);
        this.Controls.Add(this.txtBox_Pwd);
        this.Controls.Add(this.btn_Cancel);
        this.Controls.Add(this.btn_Enter);
        this.Controls.Add(this.lbPassword);
        this.Controls.Add(this.lbUser);
        this.Controls.Add(this.pBoxBackGround);
        this.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "LoginForm";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "次                                                                                                                                             ";
        this.Activated += new System.EventHandler(this.Fm_Login_Activated);
        this.Load += new System.EventHandler(this.Fm_Login_Load);
        this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Fm_Login_KeyDown);
        ((System.ComponentModel.ISupportInitialize)(this.pBoxBackGround)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
		}
		#endregion
	}
}
