using System;
using LedshowYQ.Model;
using LedshowYQ.BrireLix;
using System.Windows.Forms;
using LedshowCommand;
using Alrerel.Utils.Helper;
using Alrerel.Xml;

namespace LedshowYQ.GlobalView
{
    public class DatabaseQueryForm : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private GNU.Gettext.WinForms.ObjectPropertiesStore store = new GNU.Gettext.WinForms.ObjectPropertiesStore();

        ScreenSendInfo screensendinfo = new ScreenSendInfo();
        private CheckBox seePwdCheckBox;
        private Label label8;
        private NumericUpDown numericUpDownUpdateTime;
        private NumericUpDown numUpDownDBPort;
        private ComboBox dbTypeCmb;
        private Label label7;
        private Label label5;
        private TextBox dbIPTextBox;
        private Label label4;
        private TextBox dbNameTextBox;
        private Label label3;
        private TextBox userPwdTextBox;
        private Label label2;
        private TextBox userNameTextBox;
        private Label label1;
        private Button btnEnter;
        private Button cancelBtn;
        private CheckBox checkBoxUpdateTime;
        private TextBox sqlTextBox;
        private DatabaseUnitType dbUnitType = null;
        private bool firstEdit = false;

        public DatabaseQueryForm(ScreenNode screen)
        {
            InitializeComponent();

            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
            GNU.Gettext.WinForms.Localizer.Revert(this, store);
            GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);

            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
            GNU.Gettext.WinForms.Localizer.Revert(this, store);
            GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);
            InitSupportDBs();


            ybScreen = screen;
            groupSetupUtils = new Utils.GroupSetupUtils();
            groupSetupUtils.CommShowNoticeMessage += OnCommShowNoticeMessage;

            bgWorker = new System.ComponentModel.BackgroundWorker();
            bgWorker.WorkerReportsProgress = true;
            bgWorker.WorkerSupportsCancellation = false;
            bgWorker.DoWork -= OnDoWorkAnimate;
            bgWorker.DoWork += OnDoWorkAnimate;
            bgWorker.ProgressChanged -= OnUpdatePropress;
            bgWorker.ProgressChanged += OnUpdatePropress;
            bgWorker.RunWorkerCompleted -= OnRunwWorkerCompleted;
            bgWorker.RunWorkerCompleted += OnRunwWorkerCompleted;
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {

            seePwdCheckBox = new CheckBox();
            label8 = new Label();
            numericUpDownUpdateTime = new NumericUpDown();
            numUpDownDBPort = new NumericUpDown();
            dbTypeCmb = new ComboBox();
            label7 = new Label();
            label5 = new Label();
            dbIPTextBox = new TextBox();
            label4 = new Label();
            dbNameTextBox = new TextBox();
            label3 = new Label();
            userPwdTextBox = new TextBox();
            label2 = new Label();
            userNameTextBox = new TextBox();
            label1 = new Label();
            btnEnter = new Button();
            cancelBtn = new Button();
            checkBoxUpdateTime = new CheckBox();
            sqlTextBox = new TextBox();
            ((System.ComponentModel.ISupportInitialize)numericUpDownUpdateTime).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numUpDownDBPort).BeginInit();
            SuspendLayout();
            // 
            // seePwdCheckBox
            // 
            seePwdCheckBox.AutoSize = true;
            seePwdCheckBox.Location = new System.Drawing.Point(395, 150);
            seePwdCheckBox.Margin = new Padding(3, 4, 3, 4);
            seePwdCheckBox.Name = "seePwdCheckBox";
            seePwdCheckBox.Size = new System.Drawing.Size(18, 17);
            seePwdCheckBox.TabIndex = 8;
            seePwdCheckBox.UseVisualStyleBackColor = true;
            seePwdCheckBox.Visible = false;
            seePwdCheckBox.CheckedChanged += OnPwdCheckedChange;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(391, 202);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(26, 20);
            label8.TabIndex = 15;
            label8.Text = "(s)";
            // 
            // numericUpDownUpdateTime
            // 
            numericUpDownUpdateTime.DecimalPlaces = 1;
            numericUpDownUpdateTime.Location = new System.Drawing.Point(309, 200);
            numericUpDownUpdateTime.Margin = new Padding(3, 5, 3, 5);
            numericUpDownUpdateTime.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            numericUpDownUpdateTime.Minimum = new decimal(new int[] { 5, 0, 0, 0 });
            numericUpDownUpdateTime.Name = "numericUpDownUpdateTime";
            numericUpDownUpdateTime.Size = new System.Drawing.Size(81, 27);
            numericUpDownUpdateTime.TabIndex = 14;
            numericUpDownUpdateTime.Value = new decimal(new int[] { 5, 0, 0, 0 });
            // 
            // numUpDownDBPort
            // 
            numUpDownDBPort.Location = new System.Drawing.Point(180, 200);
            numUpDownDBPort.Margin = new Padding(3, 5, 3, 5);
            numUpDownDBPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            numUpDownDBPort.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            numUpDownDBPort.Name = "numUpDownDBPort";
            numUpDownDBPort.Size = new System.Drawing.Size(78, 27);
            numUpDownDBPort.TabIndex = 12;
            numUpDownDBPort.Value = new decimal(new int[] { 1433, 0, 0, 0 });
            // 
            // dbTypeCmb
            // 
            dbTypeCmb.DropDownStyle = ComboBoxStyle.DropDownList;
            dbTypeCmb.FormattingEnabled = true;
            dbTypeCmb.Location = new System.Drawing.Point(12, 33);
            dbTypeCmb.Margin = new Padding(3, 4, 3, 4);
            dbTypeCmb.Name = "dbTypeCmb";
            dbTypeCmb.Size = new System.Drawing.Size(401, 28);
            dbTypeCmb.TabIndex = 1;
            dbTypeCmb.SelectedIndexChanged += OnDbTypeSelectChange;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(12, 9);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(113, 20);
            label7.TabIndex = 0;
            label7.Text = "Database type";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(176, 175);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(112, 20);
            label5.TabIndex = 11;
            label5.Text = "Database port";
            // 
            // dbIPTextBox
            // 
            dbIPTextBox.Location = new System.Drawing.Point(12, 89);
            dbIPTextBox.Margin = new Padding(3, 4, 3, 4);
            dbIPTextBox.Name = "dbIPTextBox";
            dbIPTextBox.Size = new System.Drawing.Size(401, 27);
            dbIPTextBox.TabIndex = 3;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(12, 65);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(93, 20);
            label4.TabIndex = 2;
            label4.Text = "Database IP";
            // 
            // dbNameTextBox
            // 
            dbNameTextBox.Location = new System.Drawing.Point(12, 199);
            dbNameTextBox.Margin = new Padding(3, 4, 3, 4);
            dbNameTextBox.Name = "dbNameTextBox";
            dbNameTextBox.Size = new System.Drawing.Size(162, 27);
            dbNameTextBox.TabIndex = 10;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(12, 175);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(120, 20);
            label3.TabIndex = 9;
            label3.Text = "Database name";
            // 
            // userPwdTextBox
            // 
            userPwdTextBox.Location = new System.Drawing.Point(180, 144);
            userPwdTextBox.Margin = new Padding(3, 4, 3, 4);
            userPwdTextBox.Name = "userPwdTextBox";
            userPwdTextBox.PasswordChar = '*';
            userPwdTextBox.Size = new System.Drawing.Size(210, 27);
            userPwdTextBox.TabIndex = 7;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(176, 120);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(78, 20);
            label2.TabIndex = 6;
            label2.Text = "Password";
            // 
            // userNameTextBox
            // 
            userNameTextBox.Location = new System.Drawing.Point(12, 144);
            userNameTextBox.Margin = new Padding(3, 4, 3, 4);
            userNameTextBox.Name = "userNameTextBox";
            userNameTextBox.Size = new System.Drawing.Size(162, 27);
            userNameTextBox.TabIndex = 5;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(12, 120);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(86, 20);
            label1.TabIndex = 4;
            label1.Text = "User name";
            // 
            // btnEnter
            // 
            btnEnter.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnEnter.DialogResult = System.Windows.Forms.DialogResult.None;
            btnEnter.Location = new System.Drawing.Point(235, 329);
            btnEnter.Margin = new Padding(3, 4, 3, 4);
            btnEnter.Name = "btnEnter";
            btnEnter.Size = new System.Drawing.Size(84, 33);
            btnEnter.TabIndex = 16;
            btnEnter.Text = "Connect";
            btnEnter.UseVisualStyleBackColor = true;
            btnEnter.Click += OnEnter;
            // 
            // cancelBtn
            // 
            cancelBtn.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            cancelBtn.Location = new System.Drawing.Point(325, 329);
            cancelBtn.Margin = new Padding(3, 4, 3, 4);
            cancelBtn.Name = "cancelBtn";
            cancelBtn.Size = new System.Drawing.Size(84, 33);
            cancelBtn.TabIndex = 19;
            cancelBtn.Text = "Cancel";
            cancelBtn.UseVisualStyleBackColor = true;
            // 
            // checkBoxUpdateTime
            // 
            checkBoxUpdateTime.AutoSize = true;
            checkBoxUpdateTime.Location = new System.Drawing.Point(288, 174);
            checkBoxUpdateTime.Margin = new Padding(3, 4, 3, 4);
            checkBoxUpdateTime.Name = "checkBoxUpdateTime";
            checkBoxUpdateTime.Size = new System.Drawing.Size(160, 24);
            checkBoxUpdateTime.TabIndex = 13;
            checkBoxUpdateTime.Text = "Update interval(s)";
            checkBoxUpdateTime.UseVisualStyleBackColor = true;
            checkBoxUpdateTime.CheckedChanged += OnUpdateTimeCheck;
            // 
            // sqlTextBox
            // 
            sqlTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            sqlTextBox.Location = new System.Drawing.Point(12, 234);
            sqlTextBox.Margin = new Padding(3, 4, 3, 4);
            sqlTextBox.Multiline = true;
            sqlTextBox.Name = "sqlTextBox";
            sqlTextBox.Size = new System.Drawing.Size(401, 87);
            sqlTextBox.TabIndex = 20;
            // 
            // DatabaseQueryForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(421, 375);
            Controls.Add(sqlTextBox);
            Controls.Add(checkBoxUpdateTime);
            Controls.Add(cancelBtn);
            Controls.Add(btnEnter);
            Controls.Add(seePwdCheckBox);
            Controls.Add(dbTypeCmb);
            Controls.Add(label8);
            Controls.Add(label1);
            Controls.Add(numericUpDownUpdateTime);
            Controls.Add(userNameTextBox);
            Controls.Add(numUpDownDBPort);
            Controls.Add(label2);
            Controls.Add(userPwdTextBox);
            Controls.Add(label7);
            Controls.Add(label3);
            Controls.Add(dbNameTextBox);
            Controls.Add(label5);
            Controls.Add(label4);
            Controls.Add(dbIPTextBox);
            Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Margin = new Padding(3, 4, 3, 4);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DatabaseQueryForm";
            SizeGripStyle = SizeGripStyle.Hide;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "DatabaseConnectionForm";
            ((System.ComponentModel.ISupportInitialize)numericUpDownUpdateTime).EndInit();
            ((System.ComponentModel.ISupportInitialize)numUpDownDBPort).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
        public void Config()
        {
            try
            {
                dbUnitType = new DatabaseUnitType();
                dbUnitType.font_name = "宋体";
                dbUnitType.font_bold = 0;
                dbUnitType.font_italic = 0;
                dbUnitType.font_size = 12;
                dbUnitType.font_underline = 0;
                dbUnitType.lines_sizes = 1;
                dbUnitType.row_height = 23;
                dbUnitType.font_strikeout = 0;
                dbUnitType.font_noAntialias = 0;
                dbUnitType.bg_evenLines_color = "0xFF808080";
                dbUnitType.bg_oddLines_color = "0xFFC0C0C0";
                dbUnitType.text_oddLines_color = "0xFFFF0000";
                dbUnitType.text_evenLines_color = "0xFF00FF00";
                dbUnitType.align_horizontal = 0;
                dbUnitType.align_vertical = 1;
                dbUnitType.bg_image = "";
                dbUnitType.bg_file_image = "";
                dbUnitType.unique_identifier = GlobalHelper.OnCreateGuid();
                dbUnitType.clear_effects = 0;
                dbUnitType.clear_speed = 1;
                dbUnitType.head_type = "freeze_first_row";
                dbUnitType.cmd_data = "";
                dbUnitType.cmd_fieldname = "";
                dbUnitType.paint_table = 1;
                dbUnitType.line_width = 1;
                dbUnitType.linear = 0;
                dbUnitType.line_color = "0xFFFFD700";
                dbUnitType.row_count = 1;
                dbUnitType.column_count = 1;
                dbUnitType.display_data = "";
                dbUnitType.database_type = "mysql";
                dbUnitType.db_port = 3306;
                dbNameTextBox.Text = dbUnitType.db_name;
                dbIPTextBox.Text = dbUnitType.db_ip;
                numUpDownDBPort.Value = dbUnitType.db_port;
                userNameTextBox.Text = dbUnitType.user_name;
                userPwdTextBox.Text = dbUnitType.user_pwd;
                if (string.IsNullOrEmpty(dbUnitType.database_type))
                {
                    dbTypeCmb.SelectedIndex = 1;
                }
                else
                {
                    dbTypeCmb.SelectedItem = dbUnitType.database_type;
                }
                if (dbUnitType.update_time <= 0)
                {
                    checkBoxUpdateTime.Checked = false;
                    numericUpDownUpdateTime.Enabled = false;
                }
                else
                {
                    checkBoxUpdateTime.Checked = true;
                    numericUpDownUpdateTime.Enabled = true;
                    numericUpDownUpdateTime.Value = (decimal)dbUnitType.update_time;
                }
                firstEdit = true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("Config >> ERROR>{0:s}", ex.Message);
            }
        }
        public bool IsConnect { get => isConnect; set => isConnect = value; }




        private void OnDbTypeSelectChange(object sender, EventArgs e)
        {
            try
            {
                if (dbTypeCmb.SelectedItem.Equals("sqlserver"))
                {
                    dbNameTextBox.Enabled = false;
                    if (firstEdit)
                    {
                        numUpDownDBPort.Value = 1433;
                    }
                }
                else
                {
                    dbNameTextBox.Enabled = true;
                    if (firstEdit)
                    {
                        numUpDownDBPort.Value = 3306;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnDbTypeSelectChange >> ERROR>{0:s}", ex.Message);
            }
        }

        private void OnSave(object sender, EventArgs e)
        {
            OnEnter(sender, e);
            IsConnect = false;
        }

        private void OnEnter(object sender, EventArgs e)
        {
            try
            {
                isConnect = true;
                dbUnitType.user_name = userNameTextBox.Text;
                dbUnitType.db_name = dbNameTextBox.Text;
                dbUnitType.user_pwd = userPwdTextBox.Text;
                dbUnitType.database_type = dbTypeCmb.SelectedItem.ToString();
                dbUnitType.db_port = (int)numUpDownDBPort.Value;
                dbUnitType.db_ip = dbIPTextBox.Text;
                dbUnitType.cmd_data = sqlTextBox.Text;
                if (checkBoxUpdateTime.Checked == false)
                {
                    dbUnitType.update_time = 0;
                }
                else
                {
                    dbUnitType.update_time = (int)numericUpDownUpdateTime.Value;
                }
                screensendinfo.ScreenInfo = ybScreen;
                screensendinfo.ThreadType = LedCommThreadType.QueryDBStatus;
                if (groupSetupUtils == null)
                {
                    groupSetupUtils = new Utils.GroupSetupUtils();
                }
                OnResetButtonEnable(false);
                bgWorker.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnCreateTable >> ERROR>{0:s}", ex.Message);
            }
        }
        private void OnPwdCheckedChange(object sender, EventArgs e)
        {
            if (seePwdCheckBox.Checked)
            {
                userPwdTextBox.PasswordChar = Convert.ToChar(0);
            }
            else
            {
                userPwdTextBox.PasswordChar = '*';
            }
        }
        private void OnUpdateTimeCheck(object sender, EventArgs e)
        {
            try
            {
                if (dbUnitType == null)
                {
                    return;
                }
                if (checkBoxUpdateTime.Checked == true)
                {
                    numericUpDownUpdateTime.Enabled = true;
                    dbUnitType.update_time = (int)numericUpDownUpdateTime.Value;
                }
                else
                {
                    numericUpDownUpdateTime.Enabled = false;
                    dbUnitType.update_time = 0;
                }
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnUpdateTimeCheck >> ERROR>{0:s}", ex.Message);
            }
        }
        void InitSupportDBs()
        {
            dbTypeCmb.Items.Clear();
            foreach (string item in GobalData.SupportDBTypes)
            {
                dbTypeCmb.Items.Add(item);
            }
        }
        #region MyRegion..

        private bool isConnect = false;
        private Utils.GroupSetupUtils groupSetupUtils;
        private System.ComponentModel.BackgroundWorker bgWorker;
        ScreenNode ybScreen;
        void OnDoWorkAnimate(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));

                System.ComponentModel.BackgroundWorker worker = sender as System.ComponentModel.BackgroundWorker;
                worker.ReportProgress(5, GobalData.allcatalog.GetString("Connection card") + "...");
                if (screensendinfo.ThreadType == LedCommThreadType.QueryDBStatus)
                {
                    bool res = groupSetupUtils.OnQueryDB(screensendinfo, dbUnitType);
                    isConnect = res;
                }
            }
            catch (Exception ex)
            {
                isConnect = false;
                logger.ErrorFormat("OnDoWorkAnimate >> ERROR>{0:s}", ex.Message);
            }
        }
        void OnUpdatePropress(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            try
            {
                MethodInvoker method;
                method = delegate
                {
                };

                if (method.Target is DatabaseQueryForm)
                {
                    DatabaseQueryForm loc = (DatabaseQueryForm)(method.Target);
                    if (loc.DialogResult == System.Windows.Forms.DialogResult.Cancel)
                    {
                        return;
                    }
                    this.BeginInvoke(method);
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
        void OnRunwWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                MethodInvoker method = delegate
                {
                    OnResetButtonEnable(true);
                    DialogResult = System.Windows.Forms.DialogResult.OK;
                };
                if (method.Target is DatabaseQueryForm)
                {
                    DatabaseQueryForm loc = (DatabaseQueryForm)(method.Target);
                    if (loc.DialogResult == System.Windows.Forms.DialogResult.Cancel)
                    {
                        return;
                    }
                }
                this.BeginInvoke(method);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnRunwWorkerCompleted >> ERROR>{0:s}", ex.Message);
            }
        }
        void OnCommShowNoticeMessage(string csguid, string ip, string message, int processVal, object returnInfo)
        {
            try
            {
                if (bgWorker.IsBusy)
                {
                }
                else
                {
                }
            }
            catch (Exception ex)
            {
                OnResetButtonEnable(true);
                logger.ErrorFormat("OnCommShowNoticeMessage >> ERROR>{0:s}", ex.Message);
            }
        }
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(typeof(DatabaseQueryForm));
        void OnResetButtonEnable(bool enable)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<bool>(OnResetButtonEnable), enable);
            }
            else
                this.Enabled = enable;
        }

        #endregion
    }
}
