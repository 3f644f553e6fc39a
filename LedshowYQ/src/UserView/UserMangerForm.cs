/*
 * Keeps a user list in a plain text file and a user-check flag in the application config. On load
 * the file is read line by line into userList, and the checked list box shows the text before the
 * first comma of each line. Add, change-password and delete each edit userList and then rewrite
 * the whole file, so userList is the one state every handler shares and the list box is rebuilt or
 * extended from it. On closing, the checkbox value goes into appConfig, which is written to the
 * XML config file and compressed into a ".renrira" file next to it.
 */
using System;
using System.Collections;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Resources;
using System.IO;
using System.Threading;

using GNU.Gettext;
using GNU.Gettext.WinForms;

using LedshowYQ.Settings;
using LedshowYQ.Utils;

namespace LedshowYQ.UserView
{
    /// <summary>
    /// 用户管理窗体
    /// </summary>
    public class UserMangerForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Every Revert/Localize pair in the constructor uses this store, so each pass starts from
        /// the values kept here rather than from text already translated by the previous pass.
        /// </summary>
        private ObjectPropertiesStore store  =  new ObjectPropertiesStore();

        /// <summary>
        /// app参数对象
        /// </summary>
        private YBAppSoftConfigSettings appConfig = null;
        /// <summary>
        /// ConfigSettings.onbon文件路径名称
        /// </summary>
        private string configFile = "";
        /// <summary>
        /// 配置参数文件读取对象
        /// </summary>
        private YBAppSoftXmlDateLayer appSoftXmlDataLayer = null;


        private Button btn_Close;
        /// <summary>
        /// 用户信息临时存储文件
        /// </summary>
        private string userinfoFilepath = "";

        /// <summary>
        /// 用户信息链表容器
        /// </summary>
        private ArrayList userList = new ArrayList();
        private Button btn_Add;
        private Button btn_Delete;
        private CheckBox checkBox_LoginChk;
        private Button btn_Alert;
        private CheckedListBox chkedListBox_User;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="UserMangerForm"/> class.
        /// </summary>
        public UserMangerForm(YBAppSoftConfigSettings appconfig, string configfile, string userinfofile)
        {
            // Controls must exist before Localizer walks them, so this runs first.
            this.InitializeComponent();

            // Localizes twice: first under the "en" culture, then under the current language. The
            // underscore is swapped because CultureInfo expects a form like "zh-CN" where the
            // setting holds "zh_CN".
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
            Localizer.Revert(this, this.store);
            Localizer.Localize(this, GobalData.allcatalog, this.store);

            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
            Localizer.Revert(this, this.store);
            Localizer.Localize(this, GobalData.allcatalog, this.store);

            // appConfig may be null; load skips it, and on save the resulting exception is caught
            // and logged.
            appConfig = appconfig;
            configFile = configfile;
            userinfoFilepath = userinfofile;                               
        }

        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(typeof(UserMangerForm));

        /// <summary>
        /// On the load fm user manger.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnFmUserMangerLoad(object sender, EventArgs e)
        {
            string username = "";

            // A line without a comma yields the whole line as the name, because Split returns a
            // single element.
            OnReadUserInfo(userinfoFilepath);
            for (int i = 0; i < userList.Count; i++)
            {
                username = userList[i].ToString().Split(',')[0];
                this.chkedListBox_User.Items.Add(username);
            }

            if (appConfig != null)
            {
                checkBox_LoginChk.Checked = appConfig.CertificationUser;
            }
        }
        /// <summary>
        /// On the BTN add click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnBtnAddClick(object sender, EventArgs e)
        {
            // A default name is proposed as the translated "User" plus "-" plus the lowest free
            // number, counting from 1. With names {"User-1","User-3"}: "User-1" is taken, so
            // countnum becomes 1; "User-2" is free, so the loop stops there. With
            // {"User-1","User-2"} every slot is taken, and countnum equals the length, so the name
            // becomes "User-3". With no users the loop does not run, 0 equals 0, and the result is
            // "User-1".
            ArrayList userlist1 = new ArrayList();
            int userlistnum = userList.Count;
            string[] users = new string[userlistnum];

            for (int i = 0; i < userlistnum; i++)
            {
                users[i] = userList[i].ToString().Split(',')[0];
                userlist1.Add(users[i]);
            }

            string userstr = GobalData.allcatalog.GetString("User") + ("-");

            //规定用户名:"user-"用户自增;
            string strMsg = "";//临时用户名
            int countnum = 0;//相同用户名个数
            for (int i = 0; i < users.Length; i++)
            {
                strMsg = userstr + (i + 1).ToString();
                if (!userlist1.Contains(strMsg))
                {
                    break;
                }
                countnum++;
            }

            if (countnum == users.Length)
            {
                strMsg = userstr + (countnum + 1).ToString();
            }

            AddUserForm addform = new AddUserForm(1);
            addform.Icon = Icon;
            addform.UserList = users;
            addform.UserName = strMsg;

            // Only on OK is a "name,password" line appended and the file rewritten. The password
            // part is the string returned by FormPublicMethod.OnGetMd5PwdString.
            if (addform.ShowDialog() == DialogResult.OK)
            {
                string username = addform.UserName;
                string password = addform.PassWord;
                //密码加密;
                string passwordstr = FormPublicMethod.OnGetMd5PwdString(password, 0, 10);

                // Appending to both collections keeps the list box order the same as userList
                // order.
                this.chkedListBox_User.Items.Add(username);
                string userStr = username + ("," + passwordstr);
                userList.Add(userStr);
                OnWriterUserInfo(userinfoFilepath);
            }
        }
        /// <summary>
        /// On the BTN alert click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnBtnAlertClick(object sender, EventArgs e)
        {
            // Uses the highlighted item, not the checked ones. Nothing selected only shows a
            // message.
            if (chkedListBox_User.SelectedItem != null)
            {
                string username = chkedListBox_User.SelectedItem.ToString();
                AddUserForm addform = new AddUserForm(2);
                addform.Icon = Icon;
                addform.UserName = username;

                if (addform.ShowDialog() == DialogResult.OK)
                {
                    // The name is read back from the dialog. If it matches no stored name, index
                    // stays -1 and nothing is replaced, but the file is still rewritten.
                    String susername = addform.UserName;
                    String spassword = addform.PassWord;
                    //密码加密;
                    string passwordstr = FormPublicMethod.OnGetMd5PwdString(spassword, 0, 10);

                    string tempname;
                    string usersstr = susername + ("," + passwordstr);
                    int index = -1;
                    for (int i = 0; i < userList.Count; i++)
                    {
                        tempname = userList[i].ToString().Split(',')[0];
                        if (tempname == susername)
                        {
                            index = i;
                            break;
                        }
                    }

                    if (index != -1)
                    {
                        // Remove then insert at the same index keeps the user's position in the
                        // file.
                        userList.RemoveAt(index);
                        userList.Insert(index, usersstr);
                    }

                    OnWriterUserInfo(userinfoFilepath);
                }
            }
            else
            {
                MessageBox.Show(GobalData.allcatalog.GetString("Please select an username!"));
            }
        }

        /// <summary>
        /// Deletes the user.
        /// </summary>
        /// <param name="username">The username.</param>
        private void DeleteUser(string username)
        {
            // Only the first entry whose name matches is removed. An unknown name leaves userList
            // unchanged.
            string tempname = "";
            int index = -1;
            for (int i = 0; i < userList.Count; i++)
            {
                tempname = userList[i].ToString().Split(',')[0];
                if (tempname == username)
                {
                    index = i;
                    break;
                }
            }
            if (index != -1)
            {
                userList.RemoveAt(index);
            }
        }

        /// <summary>
        /// Btn_s the delete_ click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btn_Delete_Click(object sender, EventArgs e)
        {
            if (chkedListBox_User.CheckedItems != null)
            {
                string username = "";

                //获取选择用户个数
                int strnum = chkedListBox_User.CheckedItems.Count;

                //提取listbox中所有选择的用户姓名;
                for (int i = 0; i < strnum; i++)
                {
                    // The list box is not touched inside this loop, so CheckedItems and its count
                    // stay stable while userList shrinks.
                    username = chkedListBox_User.CheckedItems[i].ToString();
                    this.DeleteUser(username);
                }
                // Rebuilt from userList rather than removing items one by one, which also clears
                // every check mark.
                chkedListBox_User.Items.Clear();

                for (int i = 0; i < userList.Count; i++)
                {
                    username = userList[i].ToString().Split(',')[0];
                    chkedListBox_User.Items.Add(username);
                }

                OnWriterUserInfo(userinfoFilepath);
            }
        }

        /// <summary>
        /// On the BTN close click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnBtnCloseClick(object sender, EventArgs e)
        {
            Close();
        }
        
        /// <summary>
        /// 读取文件文件路径名为( userinfofilepath )的用户信息;
        /// </summary>
        /// <param name="userfile">The userfile.</param>
        private void OnReadUserInfo(string userfile)
        {
            // When the file is missing, userList keeps its current contents, which on first load
            // is empty.
            if (File.Exists(userfile))
            {
                TextReader txtreader = new StreamReader(userfile);

                if (userList == null)
                {
                    userList = new ArrayList();
                }

                // Clearing first means a second read replaces the entries instead of duplicating
                // them.
                userList.Clear();
                string txtLine = "";

                //一行一行读取保存到容器 useList 中;
                while ((txtLine = txtreader.ReadLine()) != null)
                {
                    userList.Add(txtLine);
                }
                txtreader.Close();
                txtreader.Dispose();
            }
        }

        /// <summary>
        /// 将 useList 容器内容一行一行写入文本文件中( filepath );
        /// </summary>
        /// <param name="file">The @file.</param>
        private bool OnWriterUserInfo(string @file)
        {
            bool returnflag = false;

            // FileMode.Create truncates or creates the file, so every write replaces the whole
            // list. The stream is opened outside the try, so a failure to open reaches the caller
            // instead of being logged.
            FileStream stream = new FileStream(@file, FileMode.Create, FileAccess.ReadWrite);
            TextWriter txtwirter = new StreamWriter(stream);

            try
            {
                for (int i = 0; i < userList.Count; i++)
                {
                    txtwirter.WriteLine(userList[i].ToString());
                }
                // Both writer and stream are flushed before success is reported. The caller
                // ignores the return value.
                txtwirter.Flush();
                stream.Flush();
                returnflag = true;
            }
            catch (Exception ex)
            {
                returnflag = false;
                logger.ErrorFormat("OnWriterUserInfo >> ERROR>{0:s}", ex.Message);
            }
            finally
            {
                // Closing runs even after a failed write, leaving a partial file behind.
                txtwirter.Close();
                txtwirter.Dispose();
                stream.Close();
                stream.Dispose();
            }

            return returnflag;
        }

        /// <summary>
        /// On the save config settings XML document.
        /// </summary>
        private void OnSaveConfigSettingsXmlDoc()
        {
            // The data layer is created only on the first save and reused afterwards.
            if (appSoftXmlDataLayer == null)
                appSoftXmlDataLayer = new YBAppSoftXmlDateLayer();

            try
            {
                // The checkbox is copied into appConfig only here, at closing. A null appConfig
                // throws, and the catch below logs it.
                appConfig.CertificationUser = checkBox_LoginChk.Checked;

                appSoftXmlDataLayer.YB_AppSoft_Writer_Xml_Doc(appConfig, configFile);

                // The existing archive is renamed aside before compressing. If the compression
                // fails, the earlier copy survives under the "1" name. If that "1" file already
                // exists, Move throws and nothing is compressed.
                if (File.Exists(GobalData.gdata_yb_appsoft_settings_path + "//ConfigSettings.renrira"))
                {
                    File.Move(GobalData.gdata_yb_appsoft_settings_path + "//ConfigSettings.renrira",
                        GobalData.gdata_yb_appsoft_settings_path + "//ConfigSettings1.renrira");
                }

                UtiltsHelper.CompressFile(configFile, GobalData.gdata_yb_appsoft_settings_path + "//ConfigSettings.renrira");

                // The set-aside copy is deleted only once the new archive exists beside it.
                if (File.Exists(GobalData.gdata_yb_appsoft_settings_path + "//ConfigSettings.renrira")
                    && File.Exists(GobalData.gdata_yb_appsoft_settings_path + "//ConfigSettings1.renrira"))
                {
                    File.Delete(GobalData.gdata_yb_appsoft_settings_path + "//ConfigSettings1.renrira");
                }

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnSaveConfigSettingsXmlDoc >> ERROR>{0:s}", ex.Message);
            }
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // With no users left, the flag is forced off before saving, so it is never stored as
            // on with an empty list.
            if (!(userList.Count > 0))
            {
                checkBox_LoginChk.Checked = false;
            }

            // Runs on every close path, including the title-bar close, not only the Close button.
            OnSaveConfigSettingsXmlDoc();
        }



        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Only designer components are disposed here. The text reader and writer are closed
            // inside their own methods.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Fm the user manger.
        /// </summary>
        private void InitializeComponent()
        {
            this.btn_Close = new System.Windows.Forms.Button();
            this.btn_Add = new System.Windows.Forms.Button();
            this.btn_Delete = new System.Windows.Forms.Button();
            this.checkBox_LoginChk = new System.Windows.Forms.CheckBox();
            this.btn_Alert = new System.Windows.Forms.Button();
            this.chkedListBox_User = new System.Windows.Forms.CheckedListBox();
            this.SuspendLayout();
            // 
            // btn_Close
            // 
            this.btn_Close.Location = new System.Drawing.Point(256, 166);
            this.btn_Close.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.Size = new System.Drawing.Size(131, 39);
            this.btn_Close.TabIndex = 0;
            this.btn_Close.Text = "Close";
            this.btn_Close.UseVisualStyleBackColor = true;
            this.btn_Close.Click += new System.EventHandler(this.OnBtnCloseClick);
            // 
            // btn_Add
            // 
            this.btn_Add.Location = new System.Drawing.Point(256, 19);
            this.btn_Add.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btn_Add.Name = "btn_Add";
            this.btn_Add.Size = new System.Drawing.Size(131, 39);
            this.btn_Add.TabIndex = 2;
            this.btn_Add.Text = "Add User";
            this.btn_Add.UseVisualStyleBackColor = true;
            this.btn_Add.Click += new System.EventHandler(this.OnBtnAddClick);
            // 
            // btn_Delete
            // 
            this.btn_Delete.Location = new System.Drawing.Point(256, 117);
            this.btn_Delete.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btn_Delete.Name = "btn_Delete";
            this.btn_Delete.Size = new System.Drawing.Size(131, 39);
            this.btn_Delete.TabIndex = 2;
            this.btn_Delete.Text = "Delete User";
            this.btn_Delete.UseVisualStyleBackColor = true;
            this.btn_Delete.Click += new System.EventHandler(this.btn_Delete_Click);
            // 
            // checkBox_LoginChk
            // 
            this.checkBox_LoginChk.AutoSize = true;
            this.checkBox_LoginChk.Location = new System.Drawing.Point(1, 419);
            this.checkBox_LoginChk.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.checkBox_LoginChk.Name = "checkBox_LoginChk";
            this.checkBox_LoginChk.Size = new System.Drawing.Size(155, 24);
            this.checkBox_LoginChk.TabIndex = 3;
            this.checkBox_LoginChk.Text = "Certification user";
            this.checkBox_LoginChk.UseVisualStyleBackColor = true;
            // 
            // btn_Alert
            // 
            this.btn_Alert.Location = new System.Drawing.Point(256, 68);
            this.btn_Alert.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btn_Alert.Name = "btn_Alert";
            this.btn_Alert.Size = new System.Drawing.Size(131, 39);
            this.btn_Alert.TabIndex = 2;
            this.btn_Alert.Text = "Alert Pwd";
            this.btn_Alert.UseVisualStyleBackColor = true;
            this.btn_Alert.Click += new System.EventHandler(this.OnBtnAlertClick);
            // 
            // chkedListBox_User
            // 
            this.chkedListBox_User.FormattingEnabled = true;
            this.chkedListBox_User.Location = new System.Drawing.Point(1, 0);
            this.chkedListBox_User.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkedListBox_User.Name = "chkedListBox_User";
            this.chkedListBox_User.Size = new System.Drawing.Size(247, 400);
            this.chkedListBox_User.TabIndex = 4;
            // 
            // UserMangerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 455);
            this.Controls.Add(this.chkedListBox_User);
            this.Controls.Add(this.checkBox_LoginChk);
            this.Controls.Add(this.btn_Delete);
            this.Controls.Add(this.btn_Alert);
            this.Controls.Add(this.btn_Add);
            this.Controls.Add(this.btn_Close);
            this.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UserMangerForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "UserManger";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.Load += new System.EventHandler(this.OnFmUserMangerLoad);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
