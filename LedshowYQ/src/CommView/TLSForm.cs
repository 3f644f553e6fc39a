/*
 * Manages TLS certificates for one screen through a dialog with two tabs. The Import tab's Save
 * button checks the material and communication .pfx files and stores their paths and passwords in
 * GobalData.AppSoftConfigInfo. The Install tab checks them again and sends them to the screen.
 * Config must be called with the target ScreenNode before installing or deleting, because those
 * handlers dereference screen. Install and delete pack their inputs into an object array for a
 * BackgroundWorker, whose DoWork unpacks it by position and calls GroupSetupUtils. Status messages
 * come back through ReportProgress, and the form stays disabled until the worker completes.
 */
using GNU.Gettext;
using GNU.Gettext.WinForms;
using LedshowYQ.Model;
using LedshowYQ.UtilsView;
using LedshowYQ.BrireLix;
using log4net;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace LedshowYQ.CommView
{
    public partial class TLSForm : Form
    {
        // 日志器
        private static readonly ILog logger = LogManager.GetLogger(typeof(TLSForm));
        /// <summary>
        /// Keeps the controls' original property values so Localizer.Revert can restore them before
        /// each Localize pass.
        /// </summary>
        private ObjectPropertiesStore store = new ObjectPropertiesStore();
        /// <summary>
        /// One instance is reused by every install or delete run; its ScreenInfo and ThreadType are
        /// overwritten just before the worker starts.
        /// </summary>
        private ScreenSendInfo screensendinfo = new ScreenSendInfo();
        /// <summary>
        /// Performs the actual install and delete; its CommShowNoticeMessage event feeds the status
        /// bar through OnCommShowNoticeMessage.
        /// </summary>
        private Utils.GroupSetupUtils setupUtils;
        /// <summary>
        /// Runs one install or delete at a time; progress reporting is on and cancellation is off,
        /// so a started run can only finish.
        /// </summary>
        private BackgroundWorker bgWorker;
        /// <summary>
        /// Set only by Config; OnSetTLS and OnDeleteTLS dereference it, so calling them before
        /// Config throws and the handler only logs the error.
        /// </summary>
        private ScreenNode screen;
        /// <summary>
        /// Holds the last colon-separated fingerprint computed by OnDeleteTLS.
        /// </summary>
        private string fingprint;
        public TLSForm()
        {
            // Controls must exist before the Localizer walks the form, so this comes first.
            InitializeComponent();
            // The first pass runs under the "en" culture; Revert before each Localize means each
            // pass starts from the values kept in store rather than from text that was already
            // translated.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
            Localizer.Revert(this, store);
            Localizer.Localize(this, GobalData.allcatalog, store);

            // The configured language uses underscores, e.g. "zh_CN" becomes "zh-CN", the form
            // CultureInfo accepts; the second pass then translates into that language.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
            Localizer.Revert(this, store);
            Localizer.Localize(this, GobalData.allcatalog, store);

            setupUtils = new Utils.GroupSetupUtils();
            // The handler may be called on the worker thread; OnCommShowNoticeMessage decides how
            // to reach the status bar.
            setupUtils.CommShowNoticeMessage += new Utils.GroupSetupUtils.CommShowNoticeMessageHandler(OnCommShowNoticeMessage);

            bgWorker = new BackgroundWorker();
            bgWorker.WorkerReportsProgress = true;
            bgWorker.WorkerSupportsCancellation = false;
            // Removing each handler before adding it keeps it subscribed once even if this setup
            // runs again; on a fresh worker the removal does nothing.
            bgWorker.DoWork -= new DoWorkEventHandler(OnDoWorkAnimate);
            bgWorker.DoWork += new DoWorkEventHandler(OnDoWorkAnimate);
            bgWorker.ProgressChanged -= new ProgressChangedEventHandler(OnUpdatePropress);
            bgWorker.ProgressChanged += new ProgressChangedEventHandler(OnUpdatePropress);
            bgWorker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(OnRunwWorkerCompleted);
            bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnRunwWorkerCompleted);
            
            // The check group box captions are set from the catalog directly after the Localizer
            // passes.
            localCommCheckGroupBox.Text = GobalData.allcatalog.GetString("Communication encryption");
            localFileCheckGroupBox.Text = GobalData.allcatalog.GetString("Material certificate");
            commCertificateCheckGroupBox.Text = GobalData.allcatalog.GetString("Communication encryption");
            materialCertificateCheckGroupBox.Text = GobalData.allcatalog.GetString("Material certificate");
        }
        /// <summary>
        /// 界面赋值
        /// </summary>
        /// <param name="sn"></param>
        public void Config(ScreenNode sn)
        {
            // Fills both tabs from the same saved settings, so Import and Install start with
            // identical paths and passwords.
            try
            {
                screen = sn;
              
                // Only the Import tab's check boxes are restored; the Install tab's check boxes
                // keep their designer state.
                localFileCheckGroupBox.Checked = GobalData.AppSoftConfigInfo.MaterialCertificate;
                localFileTextBox.Text = GobalData.AppSoftConfigInfo.MaterialCeritificatePath;
                localFilePwdTextBox.Text = GobalData.AppSoftConfigInfo.MaterialCeritificatePwd;
                localCommCheckGroupBox.Checked = GobalData.AppSoftConfigInfo.CommunicationCeritificate;
                localCommFileTextBox.Text = GobalData.AppSoftConfigInfo.CommunicationCeritificatePath;
                localCommPwdTextBox.Text = GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd;


                // Assigning these texts raises TextChanged on the install password boxes, whose
                // handlers write the same values back into the settings.
                fileTextBox.Text = GobalData.AppSoftConfigInfo.MaterialCeritificatePath;
                pwdTextBox.Text = GobalData.AppSoftConfigInfo.MaterialCeritificatePwd;
                commCerificateTextBox.Text = GobalData.AppSoftConfigInfo.CommunicationCeritificatePath;
                commPwdTextBox.Text = GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("Config >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// 打开授权文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnOpenFile(object sender, EventArgs e)
        {
            // Picks a material certificate for the Install tab only; the saved settings are not
            // touched here.
            try
            {
                using (var f = new System.Windows.Forms.OpenFileDialog())
                {
                    // Only .pfx files are offered, because ExportToCerFile later opens the file
                    // with the password the user types.
                    f.Filter = "证书文件(*.pfx)|*.pfx";
                    f.Multiselect = false;
                    if (f.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        fileTextBox.Text = f.FileName;
                        // Marks the program as unsaved on the main form.
                        GobalData.MainForm.programSaved = false;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnOpenFile >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// 打开本地授权文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLocalOpenFile(object sender, EventArgs e)
        {
            // Picks a material certificate on the Import tab, copies it to the Install tab and
            // writes the path into the settings at once.
            try
            {
                using (var f = new System.Windows.Forms.OpenFileDialog())
                {
                    f.Filter = "证书文件(*.pfx)|*.pfx";
                    f.Multiselect = false;
                    if (f.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        localFileTextBox.Text = f.FileName;
                        fileTextBox.Text = f.FileName;
                        GobalData.AppSoftConfigInfo.MaterialCeritificatePath = localFileTextBox.Text;
                        GobalData.MainForm.programSaved = false;
                        // The trailing "  *" marks the Import tab as changed until OnImportTLSFile
                        // succeeds and restores the plain title.
                        localCertTabPage.Text = GobalData.allcatalog.GetString("Import") + "  *";
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnLocalOpenFile >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// 打开授权文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnOpenFileComm(object sender, EventArgs e)
        {
            // Picks a communication certificate for the Install tab only, without writing the
            // settings.
            try
            {
                using (var f = new System.Windows.Forms.OpenFileDialog())
                {
                    f.Filter = "证书文件(*.pfx)|*.pfx";
                    f.Multiselect = false;
                    if (f.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        commCerificateTextBox.Text = f.FileName;

                        GobalData.MainForm.programSaved = false;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnOpenFileComm >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// 打开本地授权文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLocalOpenFileComm(object sender, EventArgs e)
        {
            // Communication counterpart of OnLocalOpenFile: fills both tabs' path boxes, stores
            // the path in the settings and marks the Import tab as changed.
            try
            {
                using (var f = new System.Windows.Forms.OpenFileDialog())
                {
                    f.Filter = "证书文件(*.pfx)|*.pfx";
                    f.Multiselect = false;
                    if (f.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        localCommFileTextBox.Text = f.FileName;
                        commCerificateTextBox.Text = f.FileName;
                        GobalData.AppSoftConfigInfo.CommunicationCeritificatePath = localCommFileTextBox.Text;
                        GobalData.MainForm.programSaved = false;
                        localCertTabPage.Text = GobalData.allcatalog.GetString("Import") + "  *";
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnLocalOpenFileComm >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// TLS版本选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTLSChecked(object sender, EventArgs e)
        {
            // Wired to both material group boxes, but the value always comes from
            // localFileCheckGroupBox, whichever box raised the event.
            try
            {
                GobalData.AppSoftConfigInfo.MaterialCertificate = localFileCheckGroupBox.Checked;
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnTLSChecked >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// 通讯版本选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCommChecked(object sender, EventArgs e)
        {
            // Wired to both communication group boxes; the stored flag always comes from
            // localCommCheckGroupBox.
            try
            {
                GobalData.AppSoftConfigInfo.CommunicationCeritificate = localCommCheckGroupBox.Checked;
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnCommChecked >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// 导出tls
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnImportTLSFile(object sender, EventArgs e)
        {
            // Validates each checked certificate before storing anything, so a failure in either
            // check leaves the settings as they were.
            try
            {
                //材质授权
                if (localFileCheckGroupBox.Checked && String.IsNullOrEmpty(localFileTextBox.Text))
                {
                    // A checked group with an empty path stops the whole save.
                    MessageBox.Show(GobalData.allcatalog.GetString("Please add a certificate"));

                    return;
                }
                if (localFileCheckGroupBox.Checked)
                {
                    DateTime starttime = default(DateTime);
                    DateTime endtime = default(DateTime);
                    try
                    {

                        // Exporting to cert.pem under the project path is also the password check:
                        // a wrong password or an unreadable file throws into the catch below, and
                        // on success endtime carries the certificate's expiry date.
                        GobalData.TLSUtils.ExportToCerFile(localFileTextBox.Text, (GobalData.ProjectPath + GobalData.projectPath + "cert.pem"), localFilePwdTextBox.Text, ref starttime, ref endtime);
                        // The expiry date is shown as yyyy-MM-dd, e.g. a certificate ending 31
                        // March 2030 shows "2030-03-31".
                        MessageBox.Show(string.Format(GobalData.allcatalog.GetString("Certificate({0}) valid until {1} and will not be able to communicate after it expires!"), System.IO.Path.GetFileName(localFileTextBox.Text), endtime.ToString("yyyy-MM-dd")), GobalData.allcatalog.GetString("Prompt"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, GobalData.allcatalog.GetString("Prompt"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // Focus goes back to the password box, the likely cause of a failed
                        // export, and nothing is saved.
                        this.localFilePwdTextBox.Focus();
                        return;
                    }
                }

                //通讯证书
                if (localCommCheckGroupBox.Checked && String.IsNullOrEmpty(localCommFileTextBox.Text))
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("Please add a certificate"));
                    return;
                }
                if (localCommCheckGroupBox.Checked)
                {
                    DateTime starttime = default(DateTime);
                    DateTime endtime = default(DateTime);
                    try
                    {

                        // Same check for the communication certificate; the material check above
                        // has already passed if it was enabled.
                        GobalData.TLSUtils.ExportToCerFile(localCommFileTextBox.Text, (GobalData.ProjectPath + GobalData.projectPath + "cert.pem"), localCommPwdTextBox.Text, ref starttime, ref endtime);
                        MessageBox.Show(string.Format(GobalData.allcatalog.GetString("Certificate({0}) valid until {1} and will not be able to communicate after it expires!"), System.IO.Path.GetFileName(localCommFileTextBox.Text), endtime.ToString("yyyy-MM-dd")), GobalData.allcatalog.GetString("Prompt"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, GobalData.allcatalog.GetString("Prompt"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.localCommPwdTextBox.Focus();
                        return;
                    }
                }

                // Reached only when every enabled certificate exported without error.
                GobalData.AppSoftConfigInfo.MaterialCertificate = localFileCheckGroupBox.Checked;
                GobalData.AppSoftConfigInfo.CommunicationCeritificate = localCommCheckGroupBox.Checked;
                if (localFileCheckGroupBox.Checked)
                {
                    GobalData.AppSoftConfigInfo.MaterialCeritificatePath = localFileTextBox.Text;
                    GobalData.AppSoftConfigInfo.MaterialCeritificatePwd = localFilePwdTextBox.Text;
                }
                else
                {
                    // An unchecked group clears its stored path and password to empty strings
                    // rather than keeping the old ones.
                    GobalData.AppSoftConfigInfo.MaterialCeritificatePath = "";
                    GobalData.AppSoftConfigInfo.MaterialCeritificatePwd = "";
                }
                if (localCommCheckGroupBox.Checked)
                {
                    GobalData.AppSoftConfigInfo.CommunicationCeritificatePath = localCommFileTextBox.Text;
                    GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd = localCommPwdTextBox.Text;
                }
                else
                {
                    GobalData.AppSoftConfigInfo.CommunicationCeritificatePath = "";
                    GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd = "";
                }
                // Mirrors the saved values onto the Install tab so both tabs agree after a save.
                fileTextBox.Text = GobalData.AppSoftConfigInfo.MaterialCeritificatePath;
                pwdTextBox.Text = GobalData.AppSoftConfigInfo.MaterialCeritificatePwd;
                commCerificateTextBox.Text = GobalData.AppSoftConfigInfo.CommunicationCeritificatePath;
                commPwdTextBox.Text = GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd;

                // Drops the "  *" change marker.
                localCertTabPage.Text = GobalData.allcatalog.GetString("Import");
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnImportTLSFile >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// 安装TLS证书
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSetTLS(object sender, EventArgs e)
        {
            // Uses the Install tab's fields and repeats the Import checks before anything is sent
            // to the screen.
            try
            {
                //材质授权
                if (materialCertificateCheckGroupBox.Checked && String.IsNullOrEmpty(fileTextBox.Text))
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("Please add a certificate"));

                    return;
                }
                if (materialCertificateCheckGroupBox.Checked)
                {
                    DateTime starttime = default(DateTime);
                    DateTime endtime = default(DateTime);
                    try
                    {
                        
                        // Exports to the same cert.pem location as the Import checks; a throw
                        // shows the message, focuses the password box and stops the install.
                        GobalData.TLSUtils.ExportToCerFile(fileTextBox.Text, (GobalData.ProjectPath + GobalData.projectPath + "cert.pem"), pwdTextBox.Text, ref starttime, ref endtime);
                        MessageBox.Show(string.Format(GobalData.allcatalog.GetString("Certificate({0}) valid until {1} and will not be able to communicate after it expires!"), System.IO.Path.GetFileName(fileTextBox.Text), endtime.ToString("yyyy-MM-dd")), GobalData.allcatalog.GetString("Prompt"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, GobalData.allcatalog.GetString("Prompt"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.pwdTextBox.Focus();
                        return;
                    }
                }

                //通讯证书
                if (commCertificateCheckGroupBox.Checked && String.IsNullOrEmpty(commCerificateTextBox.Text))
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("Please add a certificate"));

                    return;
                }
                if (commCertificateCheckGroupBox.Checked)
                {
                    DateTime starttime = default(DateTime);
                    DateTime endtime = default(DateTime);
                    try
                    {
                       
                        GobalData.TLSUtils.ExportToCerFile(commCerificateTextBox.Text, (GobalData.ProjectPath + GobalData.projectPath + "cert.pem"), commPwdTextBox.Text, ref starttime, ref endtime);
                        MessageBox.Show(string.Format(GobalData.allcatalog.GetString("Certificate({0}) valid until {1} and will not be able to communicate after it expires!"), System.IO.Path.GetFileName(commCerificateTextBox.Text), endtime.ToString("yyyy-MM-dd")), GobalData.allcatalog.GetString("Prompt"), MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, GobalData.allcatalog.GetString("Prompt"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.commPwdTextBox.Focus();
                        return;
                    }
                }
                // Reached only when every enabled certificate on this tab exported cleanly; screen
                // must already have been set by Config.
                screensendinfo.ScreenInfo = screen;

                if (commCertificateCheckGroupBox.Checked)
                {
                    // Enabling communication encryption sets the screen's network_mode to 0 before
                    // the worker starts.
                    screen.Obj.network_mode = 0;
                }
                screensendinfo.ThreadType = LedCommThreadType.SetTLS;

                // Falls back to a fresh GroupSetupUtils if the field was cleared; that instance
                // has no CommShowNoticeMessage subscription.
                if (setupUtils == null)
                    setupUtils = new Utils.GroupSetupUtils();
                //启动线程
                object[] args = new object[]{screensendinfo.ThreadType,screensendinfo,fileTextBox.Text,pwdTextBox.Text,commCertificateCheckGroupBox.Checked,commCerificateTextBox.Text,commPwdTextBox.Text,
                    (materialCertificateCheckGroupBox.Checked&&openMeterialVerifyCheckBox.Checked),
                    localFileCheckGroupBox.Checked?localFileTextBox.Text:"",
                    localFileCheckGroupBox.Checked ? localFilePwdTextBox.Text : ""
                };
                // Disabling the form first stops a second click from calling RunWorkerAsync while
                // the worker is busy, which BackgroundWorker rejects with an exception.
                OnResetButtonEnable(false);
                bgWorker.RunWorkerAsync(args);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnSetTLS >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// 删除TLS证书
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDeleteTLS(object sender, EventArgs e)
        {
            // Builds a delete request from the Install tab's material certificate and hands it to
            // the worker.
            try
            {
                //1. 获取整个文件的校验码
                screensendinfo.ScreenInfo = screen;

                // OnDoWorkAnimate picks its branch from this thread type.
                screensendinfo.ThreadType = LedCommThreadType.DeleteTLS;

                // As in OnSetTLS, a replacement GroupSetupUtils has no notice handler attached.
                if (setupUtils == null)
                    setupUtils = new Utils.GroupSetupUtils();

                //获取校验码
                string temppath = GobalData.ProjectPath + GobalData.projectResourcePicPath + @"\" + screen.Obj.unique_identifier + ".pem";
                // Stays empty when no material certificate path is entered, and is then sent as
                // empty.
                string fingerprint = "";
                if (!String.IsNullOrEmpty(fileTextBox.Text))
                {
                    // An old export for this screen is removed first, with a 200 ms pause, before
                    // the new one is written to the same path.
                    if (File.Exists(temppath))
                    {
                        File.Delete(temppath);
                        System.Threading.Thread.Sleep(200);
                    }
                    // The Install tab's path and password are written into the settings before the
                    // export, which reads them from there.
                    GobalData.AppSoftConfigInfo.MaterialCeritificatePwd = pwdTextBox.Text;
                    GobalData.AppSoftConfigInfo.MaterialCeritificatePath = fileTextBox.Text;
                    DateTime starttime = default(DateTime);
                    DateTime endtime = default(DateTime);
                    GobalData.TLSUtils.ExportToCerFile(GobalData.AppSoftConfigInfo.MaterialCeritificatePath, temppath, GobalData.AppSoftConfigInfo.MaterialCeritificatePwd, ref starttime, ref endtime);

                    //获取授权校验码
                    if (File.Exists(temppath))
                    {
                        // Loads the exported file with the same password to get the certificate
                        // hash as a hex string.
                        X509Certificate cert = new X509Certificate(temppath, GobalData.AppSoftConfigInfo.MaterialCeritificatePwd);
                        string certHash = cert.GetCertHashString();
                        certHash = certHash.ToUpper();
                        // Colons are inserted from the right so earlier indexes stay valid: for
                        // "A1B2C3", len 6 gives i 2 and k 4, producing "A1B2:C3", then k 2 gives
                        // "A1:B2:C3", and k 0 stops the loop. A 40-character hash gets 19 colons.
                        int len = certHash.Length;
                        int i = len / 2 - 1;
                        int k = i * 2;
                        while (k > 0)
                        {
                            certHash = certHash.Insert(k, ":");
                            k = k - 2;
                        }
                        fingerprint = certHash;
                        this.fingprint = fingerprint;
                    }
                }

                //2. 获取版本校验码
                int TLSVerify = 0;
                int crcverify = 0;
                string TLSCode = "";
                // Only TLSCode from this call is passed on; the out parameters carry the results
                // back.
                int erroResult = Utils.UtiltsHelper.OnVerifyFileData("DELETECERTIFICATE",
                                                          fileTextBox.Text,
                                                          pwdTextBox.Text, out crcverify, out TLSVerify, out TLSCode, true, true);

                //启动线程
                object[] args = new object[]{screensendinfo.ThreadType,screensendinfo,TLSCode,fingerprint};
                OnResetButtonEnable(false);
                bgWorker.RunWorkerAsync(args);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnDeleteTLS >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// Keeps the stored material password in step with every edit on the Install tab, including
        /// edits made by code.
        /// </summary>
        private void OnMaterialPwdTextBoxTextChanged(object sender, EventArgs e)
        {
            try
            {
                GobalData.AppSoftConfigInfo.MaterialCeritificatePwd = pwdTextBox.Text;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnMaterialPwdTextBoxTextChanged >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Keeps the stored communication password in step with every edit on the Install tab.
        /// </summary>
        private void OnCommPwdTextBoxTextChanged(object sender, EventArgs e)
        {
            try
            {
                GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd = commPwdTextBox.Text;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnCommPwdTextBoxTextChanged >> ERROR>{0:s}", ex.Message);
            }
        }

        #region 密码显示
        /// <summary>
        /// 鼠标按下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLocalPwdPictureBoxMouseDown(object sender, MouseEventArgs e)
        {
            // PasswordChar 0 shows the text in plain form; the material password boxes on both
            // tabs are revealed together, whichever eye icon is pressed.
            try
            {
                this.pwdTextBox.PasswordChar = Convert.ToChar(0);
                this.localFilePwdTextBox.PasswordChar = Convert.ToChar(0);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnLocalPwdPictureBoxMouseDown >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// 鼠标弹起
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLocalPwdPictureBoxMouseUp(object sender, MouseEventArgs e)
        {
            // Restores masking on both material password boxes when the button is released.
            try
            {
                this.pwdTextBox.PasswordChar = '*';
                this.localFilePwdTextBox.PasswordChar = '*';
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnLocalPwdPictureBoxMouseUp >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// 鼠标按下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCommPwdPictureBoxMouseDown(object sender, MouseEventArgs e)
        {
            // Reveals the communication passwords on both tabs for as long as the mouse is held
            // down.
            try
            {
                this.commPwdTextBox.PasswordChar = Convert.ToChar(0);
                this.localCommPwdTextBox.PasswordChar = Convert.ToChar(0);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnCommPwdPictureBoxMouseDown >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// 鼠标弹起
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCommPwdPictureBoxMouseUp(object sender, MouseEventArgs e)
        {
            // Masks both communication password boxes again on release.
            try
            {
                this.commPwdTextBox.PasswordChar = '*';
                this.localCommPwdTextBox.PasswordChar = '*';
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnCommPwdPictureBoxMouseUp >> ERROR>{0:s}", ex.Message);
            }
        }
        #endregion

        #region 后台线程启动处理 
        /// <summary>
        /// Runs on the worker thread, so the UI culture is set again here; the culture chosen in
        /// the constructor belongs to the UI thread only.
        /// </summary>
        void OnDoWorkAnimate(object sender, DoWorkEventArgs e)
        {
            try
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                // Index 1 always holds the ScreenSendInfo, and its ThreadType selects which
                // argument layout follows.
                ScreenSendInfo tsi = (ScreenSendInfo)((object[])e.Argument)[1];
                if (tsi.ThreadType == LedCommThreadType.SetTLS)
                {
                    string path = (string)((object[])e.Argument)[2];
                    string pwd = (string)((object[])e.Argument)[3];

                    bool openComm = (bool)((object[])e.Argument)[4];
                    string pathComm = (string)((object[])e.Argument)[5];
                    string pwdComm = (string)((object[])e.Argument)[6];

                    bool openMaterial = (bool)((object[])e.Argument)[7];//材质
                    string pathMeterial = (string)((object[])e.Argument)[8];
                    string pwdMeterial = (string)((object[])e.Argument)[9];

                    // Hands over the Import tab's material path and password, the Install tab's
                    // material and communication files, and the two enable flags.
                    setupUtils.OnSetTLS(tsi, pathMeterial, pwdMeterial, path, pwd, pathComm, pwdComm, openMaterial, openComm);
                }
                else if (screensendinfo.ThreadType == LedCommThreadType.DeleteTLS)
                {
                    // Code and fingerprint come from OnDeleteTLS, positions 2 and 3.
                    string code = (string)((object[])e.Argument)[2];
                    string fingprint = (string)((object[])e.Argument)[3];
                    setupUtils.OnDeleteTLS(screensendinfo,code,fingprint, "1");
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged here and do not reach RunWorkerCompleted's Error, so
                // completion always re-enables the form.
                logger.ErrorFormat("OnDoWorkAnimate >> ERROR>{0:s}", ex.Message);
            }
        }
        private void OnUpdatePropress(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                //更新进度
                MethodInvoker method = new MethodInvoker(
                   () =>
                   {
                    // A null UserState keeps the current status text instead of clearing it.
                    this.toolStripStatusLabel.Text = e.UserState != null ? e.UserState.ToString() : this.toolStripStatusLabel.Text;
                   }
               );
                // The update is dropped when the delegate's target is a TLSForm whose DialogResult
                // is Cancel.
                if ((method.Target is TLSForm) && (((TLSForm)method.Target).DialogResult == System.Windows.Forms.DialogResult.Cancel))
                {
                    return;
                }
                // BeginInvoke queues the label change on the form's thread without waiting for it.
                this.BeginInvoke(method);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnUpdatePropress >> ERROR>{0:s}", ex.Message);
            }
        }
        void OnRunwWorkerCompleted(Object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // The lambda only calls an instance method, so its target is this form.
                MethodInvoker method = new MethodInvoker(
                   () =>
                   {
                       OnResetButtonEnable(true);
                   }
               );
                // The Close button's DialogResult is Cancel, so once the dialog has been closed
                // this skips invoking onto it.
                if ((method.Target is TLSForm) && (((TLSForm)method.Target).DialogResult == System.Windows.Forms.DialogResult.Cancel))
                {
                    return;
                }
                this.BeginInvoke(method);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnRunwWorkerCompleted >> ERROR>{0:s}", ex.Message);
                // Re-enables the form even if scheduling the delegate failed, so the dialog is not
                // left locked.
                OnResetButtonEnable(true);
            }
        }
        #endregion

        #region 通知消息
        /// <summary>
        /// While the worker runs, messages go through ReportProgress, whose ProgressChanged handler
        /// runs on the UI thread. Otherwise the label is set directly. ReportProgress throws for
        /// values outside 0 to 100, and that is caught and logged here.
        /// </summary>
        void OnCommShowNoticeMessage(string csguid, string ip, string message, int processVal, Object returnInfo)
        {
            try
            {
                if (bgWorker.IsBusy)
                {
                    bgWorker.ReportProgress(processVal, message);
                }
                else
                {
                    toolStripStatusLabel.Text = message;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnCommShowNoticeMessage >> ERROR>{0:s}", ex.Message);
            }
        }

        private void OnResetButtonEnable(bool enable)
        {
            // May be called from the worker's completion path or the catch blocks, so off-thread
            // calls are sent to the UI thread with a blocking Invoke.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<bool>(OnResetButtonEnable), new object[] { enable });
            }
            else
            {
                // Disabling the form disables every child control; the two buttons are also set
                // directly so their own state follows the form's.
                this.Enabled = enable;
                this.settingBtn.Enabled = enable;
                this.closeBtn.Enabled = enable;
            }
        }
        #endregion
    }
}
