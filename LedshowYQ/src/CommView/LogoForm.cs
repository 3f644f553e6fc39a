/*
 * Sets or clears the startup logo of one LED screen. Config must run first: it stores the screen
 * node, creates the LogoInfo that the handlers share, and shapes the controls for the screen's
 * protocol. The Settings click builds or removes the logo file, packs the thread type, send info
 * and LogoInfo into an array, and starts the background worker, whose DoWork passes them to
 * GroupSetupUtils.OnSetLogoStatus. Messages raised by GroupSetupUtils come back through
 * ReportProgress into the status label, and completion re-enables the form that
 * OnResetButtonEnable disabled before the start.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LedshowYQ.Utils;
using LedshowYQ.Model;
using LedshowYQ.BrireLix;
using log4net;
using System.IO;
using LedshowYQ.UtilsView;
using System.Text;
using System.Threading;
using System.Globalization;
using GNU.Gettext;
using GNU.Gettext.WinForms;
using Ledshow.Controller;

namespace LedshowYQ.CommView
{
    public partial class LogoForm : Form
    {
        private static readonly ILog logger = LogManager.GetLogger(typeof(LogoForm));

        /// <summary>
        /// Screen being configured; it is null until Config runs, and OnSettingsClick and
        /// OnRadioButtonCheckChange dereference it.
        /// </summary>
        private ScreenNode sn;

        private GroupSetupUtils setupUtils;
        private ScreenSendInfo screensendinfo;
        private BackgroundWorker bgWorker;
        /// <summary>
        /// Created anew by each Config call and kept across clicks, so the cancel path and
        /// OnLogoLocationCheckChange see whatever an earlier setup wrote into it.
        /// </summary>
        private LogoInfo logoInfo;
        /// <summary>
        /// The same store is passed to every Revert and Localize call in this form, so each pass
        /// works on one shared property set.
        /// </summary>
        private ObjectPropertiesStore store = new ObjectPropertiesStore();

        public LogoForm()
        {
            try 
	        {	        
		        InitializeComponent();
                // Localizes once under English and once under the configured language;
                // CurrentLanguage uses underscores, so a value like zh_CN becomes zh-CN before
                // CultureInfo parses it.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
                Localizer.Revert(this, store);
                Localizer.Localize(this, GobalData.allcatalog, store);
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                Localizer.Revert(this, store);
                Localizer.Localize(this, GobalData.allcatalog, store);
                screensendinfo = new ScreenSendInfo();
                setupUtils = new GroupSetupUtils();
                // Status messages from GroupSetupUtils arrive in OnCommShowNoticeMessage, which
                // forwards them into the worker's progress channel while a send runs.
                setupUtils.CommShowNoticeMessage +=new GroupSetupUtils.CommShowNoticeMessageHandler(OnCommShowNoticeMessage);
                bgWorker = new BackgroundWorker();
                // Must stay true: OnCommShowNoticeMessage calls ReportProgress while the worker is
                // busy, and BackgroundWorker throws InvalidOperationException from that call when
                // progress reporting is off.
                bgWorker.WorkerReportsProgress = true;//可以报告进度更新
                bgWorker.WorkerSupportsCancellation = false;//取消功能
                //开始执行异步操作
                bgWorker.DoWork -= OnDoWorkAnimate;/** 释放当前委托的绑定对象实例 **/
                bgWorker.DoWork += OnDoWorkAnimate; 
                //进度改变的时候，进度条一起改变
                bgWorker.ProgressChanged -= OnUpdatePropress;
                bgWorker.ProgressChanged += OnUpdatePropress;
                //操作完了干啥
                bgWorker.RunWorkerCompleted -= OnRunwWorkerCompleted;
                bgWorker.RunWorkerCompleted += OnRunwWorkerCompleted; 
                // Set after localization so the group box caption is the translated string rather
                // than the designer text.
                checkGroupBox.Text =GobalData.allcatalog.GetString("Logo Location");
	        }
	        catch (Exception ex)
	        {
		        // Only the message is logged; steps after the failing one are skipped, and the
		        // form is still constructed.
		        logger.ErrorFormat("LogoForm >> ERROR>{0:s}", ex.Message);
	        }
        }

        public void Config(ScreenNode sn)
        {
            try 
	        {
                //带选择列表的不能及时改变显示语言的问题       
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                // Localizes again with the current language each time the dialog is configured,
                // then reapplies the translated caption.
                Localizer.Revert(this, store);
                Localizer.Localize(this, GobalData.allcatalog, store);
                checkGroupBox.Text = GobalData.allcatalog.GetString("Logo Location");
                this.sn = sn;
                // A new LogoInfo per call, so a reused dialog does not carry values from an
                // earlier screen.
                logoInfo = new LogoInfo();
                // Protocol_Second screens take only a size: position controls are hidden, the
                // location group is disabled, and the size limits follow the screen, capped at
                // 1280 by 1024.
                if (this.sn.Obj.potocol_version ==(int)Protocol_G2.Protocol_Second)
                {
                    xLabel.Visible = false;         
                    yLabel.Visible = false;         
                    numUpDown_X.Visible = false;     
                    numUpDown_Y.Visible = false;
                    layoutLabel.Enabled = false;
                    checkGroupBox.Enabled = false;
                    if (this.sn.Obj.w < 1280)
                    {
                        // Maximum is set before Value because NumericUpDown throws when Value
                        // exceeds Maximum; the designer maximum is 384, so 1280 could not be set
                        // first. An 800-wide screen gives Maximum and Value 800, a 1920-wide one
                        // gives 1280.
                        numeUpDown_Width.Maximum = this.sn.Obj.w;
                        //详细解释：当前屏宽度小于1280时数值为当前屏宽度，大于1280时默认最大为1280
                        this.numeUpDown_Width.Value=this.sn.Obj.w;
                    }
                    else
                    {
                        numeUpDown_Width.Maximum = 1280;
                        this.numeUpDown_Width.Value = 1280;
                    }


                    // Height follows the same rule with a 1024 cap: a 600-high screen gives 600, a
                    // 1080-high one gives 1024.
                    if (this.sn.Obj.h < 1024)
                    {
                        numUpDown_Height.Maximum = this.sn.Obj.h;
                        this.numUpDown_Height.Value=this.sn.Obj.h;
                    }
                    else
                    {
                        numUpDown_Height.Maximum = 1024;
                        this.numUpDown_Height.Value = 1024;
                    }
                }
                else
                {
                    // Other protocols use explicit X and Y, so the align label and combo are
                    // hidden and the location group with its checkbox stays usable.
                    checkGroupBox.Enabled = true;
                    xLabel.Visible = true;
                    yLabel.Visible = true;
                    numUpDown_X.Visible = true;
                    numUpDown_Y.Visible = true;
                    layoutLabel.Visible = false;
                    cmbLayoutMode.Visible = false;
                }
                // Runs for both protocols because OnSettingsClick reads
                // cmbLayoutMode.SelectedIndex for Protocol_Second; index 0 is the first of the
                // three items.
                InitLayoutMode();
                //默认不开启显示位置
                cmbLayoutMode.SelectedIndex = 0;
	        }
	        catch (Exception ex)
	        {
		        logger.ErrorFormat("Config >> ERROR>{0:s}", ex.Message);
	        }
        }

        /// <summary>
        /// Only copies the chosen path into the text box; the file is read later, in
        /// OnSettingsClick.
        /// </summary>
        private void btn_open_Click(object sender, EventArgs e)
        {
            try 
	        {	        
                OpenFileDialog ofg = new OpenFileDialog();
                ofg.Filter="图像文件(*.jpg;*.jpeg;*.png;*.bmp)|*.jpg;*.jpeg;*.png;*.bmp";
                if (ofg.ShowDialog() == DialogResult.OK)
                {
                    tb_logo_file.Text = ofg.FileName;
                }
	        }
	        catch (Exception ex)
	        {
		        logger.ErrorFormat("btn_open_Click >> ERROR>{0:s}", ex.Message);
	        }
        }

        private void OnSettingsClick(object sender, EventArgs e)
        {
            try
            {
                // A new send info per click, pointing at the configured screen; the worker
                // receives this instance through the argument array.
                screensendinfo = new ScreenSendInfo();
                screensendinfo.ScreenInfo = sn;
                if (setupRadioBtn.Checked)
                {
                    int LogoW = (int)(this.numeUpDown_Width.Value);
                    int LogoH = (int)(this.numUpDown_Height.Value);
                    bool LogoWHMode = checkGroupBox.Checked;
                    int LogoX = (int)numUpDown_X.Value;
                    int LogoY = (int)numUpDown_Y.Value;

                    // Whitespace-only paths count as empty and stop the send before any file or
                    // directory is touched.
                    String logofile = tb_logo_file.Text.Trim();
                    if (logofile == "")
                    {
                        MessageBox.Show(GobalData.allcatalog.GetString("Please select a logo file!"));
                        return;
                    }
                    logoInfo.picpath = logofile;

                    // The output folder under the application path is created on demand; the file
                    // name joins the screen's unique identifier with _logo.bmp for Protocol_Second
                    // or _logo.bon otherwise, and backslashes become the platform separator.
                    String project_ftp = GobalData.appPath + GobalData.projectFtpPath;
                    if (!Directory.Exists(project_ftp))
                    {
                        Directory.CreateDirectory(project_ftp);
                    }
                    
                    logoInfo.logopath = (project_ftp +screensendinfo.ScreenInfo.Obj.unique_identifier+(sn.Obj.potocol_version == (int)Protocol_G2.Protocol_Second ? "_logo.bmp" : "_logo.bon")).Replace('\\', Path.DirectorySeparatorChar);
                    logoInfo.LogoW = LogoW;
                    logoInfo.LogoH = LogoH;
                    logoInfo.LogoX = LogoX;
                    logoInfo.LogoY = LogoY;
                  
                    if (sn.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                    {
                        // The align index 0, 1 or 2 is stored as the position mode; InitLayoutMode
                        // adds items in that order, so 2 is Full Screen.
                        logoInfo.PositionMode = cmbLayoutMode.SelectedIndex;
                        if (logoInfo.PositionMode == 2)
                        {
                            // The source image is converted to the chosen width and height, drawn
                            // into a new 24 bits per pixel bitmap and saved as BMP at logopath;
                            // both mode branches produce the file the same way.
                            Bitmap oldbmp = FormPublicMethod.OnConvertPicture(logofile, new Size(logoInfo.LogoW, logoInfo.LogoH), 0);
                            Bitmap newbmp = new Bitmap(oldbmp.Width, oldbmp.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                            using (Graphics g = Graphics.FromImage(newbmp))
                            {
                                g.DrawImage(oldbmp, new Rectangle(0, 0, oldbmp.Width, oldbmp.Height));
                                newbmp.Save(logoInfo.logopath.Replace('\\', System.IO.Path.DirectorySeparatorChar),System.Drawing.Imaging.ImageFormat.Bmp);
                            }
                            oldbmp.Dispose();
                            oldbmp = null;
                        }
                        else
                        {
                            Bitmap oldbmp = FormPublicMethod.OnConvertPicture(logofile, new Size(logoInfo.LogoW, logoInfo.LogoH), 0);
                            Bitmap newbmp = new Bitmap(oldbmp.Width, oldbmp.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                            using (Graphics g = Graphics.FromImage(newbmp))
                            {
                                g.DrawImage(oldbmp, new Rectangle(0, 0, oldbmp.Width, oldbmp.Height));
                                newbmp.Save(logoInfo.logopath.Replace('\\', System.IO.Path.DirectorySeparatorChar),System.Drawing.Imaging.ImageFormat.Bmp);
                            }
                            oldbmp.Dispose();
                            oldbmp = null;
                        }
                    }
                    #region 924协议Logo设置和发送
                    else
                    {
                        // For other protocols the location checkbox picks the mode: 1 places the
                        // logo at X and Y, 0 fills the screen.
                        if (LogoWHMode)
                        {
                            logoInfo.PositionMode = 1;    // 1表示显示logo指定位置
                        }
                        else
                        {
                            logoInfo.PositionMode = 0;    // 0表示显示logo全屏
                        }
                        // Any earlier .bon file is deleted first, so a file at logopath afterwards
                        // can only come from this OnGetLogoFile call.
                        if (File.Exists(logoInfo.logopath))
                        {
                            File.Delete(logoInfo.logopath);     // 先删除已经存在的bon文件
                        }
                       
                        // OnGetLogoFile builds the logo file from logoInfo; on false the user is
                        // told and no send starts.
                        if (GobalData.PreviewMethod.OnGetLogoFile(logoInfo))
                        {
                            screensendinfo.ThreadType = LedCommThreadType.SetLogo;
                        }
                        else
                        {
                            MessageBox.Show(GobalData.allcatalog.GetString("Set Logo failed!"));
                            return;
                        }
                    }
                    #endregion
                }
                else   // cancelRadioBtn.Checked
                {
                    #region 协议Logo清除
                    // Clearing on Protocol_Second still writes a file: a blank bitmap at most 32
                    // by 32, e.g. 32 by 16 for a 64 by 16 screen, saved under the same _logo.bmp
                    // name. Other protocols write no file when clearing.
                    if (screensendinfo.ScreenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                    {
                        String project_ftp = GobalData.appPath + GobalData.projectFtpPath;
                        if (!Directory.Exists(project_ftp))
                        {
                            Directory.CreateDirectory(project_ftp);
                        }
                        logoInfo.logopath = project_ftp + screensendinfo.ScreenInfo.Obj.unique_identifier + "_logo.bmp";
                        Bitmap bmplogo = new Bitmap(screensendinfo.ScreenInfo.Obj.w < 32 ? screensendinfo.ScreenInfo.Obj.w : 32, (screensendinfo.ScreenInfo.Obj.h < 32 ? screensendinfo.ScreenInfo.Obj.h : 32), System.Drawing.Imaging.PixelFormat.Format24bppRgb);    //指定宽高和指定像素格式
                        using (Graphics g = Graphics.FromImage(bmplogo))
                        {
                            Pen p = new Pen(Color.Black);
                            // The outline uses LogoW and LogoH from the current logoInfo, which
                            // hold whatever it already carries.
                            g.DrawRectangle(p, new Rectangle(0, 0, logoInfo.LogoW, logoInfo.LogoH));
                        }
                        bmplogo.Save(logoInfo.logopath.Replace('\\', System.IO.Path.DirectorySeparatorChar),System.Drawing.Imaging.ImageFormat.Bmp);
                        bmplogo.Dispose();
                    }
                    #endregion
                }
                screensendinfo.ThreadType = LedCommThreadType.SetLogo;
                screensendinfo.ScreenInfo = sn;
                // The array order (thread type, send info, logo info) is the order OnDoWorkAnimate
                // unpacks by index.
                object[] parameters = { screensendinfo.ThreadType, screensendinfo,logoInfo};
                // A click while a send is running is ignored; the logo file written above stays in
                // place.
                if (bgWorker.IsBusy)
                {
                    return;
                }
                // Disabled before the start so no second click can arrive; OnRunwWorkerCompleted
                // or an exception re-enables the form.
                OnResetButtonEnable(false);
                bgWorker.RunWorkerAsync(parameters);
            }
            catch (Exception ex)
            {
                OnResetButtonEnable(true);
                logger.ErrorFormat("OnSettingsClick >> ERROR>{0:s}", ex.Message);
            }
                
        }

        private void OnDoWorkAnimate(object sender, DoWorkEventArgs e)
        {
            try 
	        {	        
                // Runs on a worker thread, whose UI culture is separate from the form's, so the
                // language is set again for messages produced during the send.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                LedCommThreadType threadtype = (LedCommThreadType)((object[])e.Argument)[0];

                if (threadtype == LedCommThreadType.SetLogo)
                {
                    ScreenSendInfo screensendinfo = (ScreenSendInfo)(((object[])e.Argument)[1]);
                    LogoInfo li = (LogoInfo)((object[])e.Argument)[2];
                    String mediapath = "/{0}/onbonbx/misc";
                    // Setup maps to 1 and cancel to 0; the media path template with its {0}
                    // placeholder is passed unchanged.
                    setupUtils.OnSetLogoStatus(screensendinfo, setupRadioBtn.Checked?1:0,li, mediapath);
                }
	        }
	        catch (Exception ex)
	        {
                // DoWork failures are caught here, so RunWorkerCompleted sees no error; the form
                // is re-enabled now, with OnResetButtonEnable marshalling to the UI thread.
                OnResetButtonEnable(true);
		        logger.ErrorFormat("OnDoWorkAnimate >> ERROR>{0:s}", ex.Message);
	        }
        }

        private void OnUpdatePropress(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                // Runs on the UI thread: the status text turns red only for the
                // multiple-controllers warning, compared against its translation, and keeps its
                // old text when no state is given.
                MethodInvoker method = delegate
                {
                    if (e.UserState != null)
                    {
                        
                        if (e.UserState.Equals(GobalData.allcatalog.GetString("There are multiple controllers in the LAN, please ensure that there is only one controller in the LAN!")))
                        {
                            toolStripStatusLabel.ForeColor = Color.Red;
                        }
                        else
                        {
                            toolStripStatusLabel.ForeColor = Color.Black;
                        }
                    }
                    toolStripStatusLabel.Text = e.UserState != null ? e.UserState.ToString() : toolStripStatusLabel.Text;
                };
                // If the delegate's target is this form and its DialogResult is Cancel, the update
                // is dropped; otherwise it is posted asynchronously with BeginInvoke.
                if (method.Target is LogoForm)
                {
                    LogoForm owner = (LogoForm)method.Target;
                    if (owner.DialogResult == DialogResult.Cancel)
                    {
                        return;
                    }
                    this.BeginInvoke(method);
                }
                else
                {
                    this.BeginInvoke(method);
                    return;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnUpdatePropress >> ERROR>{0:s}", ex.Message);
            }
        }

        private void OnRunwWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Re-enabling uses the same target check as progress updates; in the LogoForm
                // branch the call is posted again below, and setting Enabled to true twice leaves
                // the same state.
                MethodInvoker method = delegate { OnResetButtonEnable(true); };
                if (method.Target is LogoForm)
                {
                    LogoForm owner = (LogoForm)method.Target;
                    if (owner.DialogResult == DialogResult.Cancel)
                    {
                        return;
                    }
                    this.BeginInvoke(method);
                }
                else
                {
                    this.BeginInvoke(method);
                    return;
                }
                this.BeginInvoke(method);
            }
            catch (Exception ex)
            {
                OnResetButtonEnable(true);
                logger.ErrorFormat("OnRunwWorkerCompleted >> ERROR>{0:s}", ex.Message);
            }
        }

        private void OnCommShowNoticeMessage(String csguid, string ip, string message, int processVal, Object returnInfo)
        {
            try
            {
                // During a send the message goes through ReportProgress so OnUpdatePropress
                // applies it on the UI thread; outside a send it is written to the label directly
                // and processVal is not used.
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
                OnResetButtonEnable(true);
                logger.ErrorFormat("OnCommShowNoticeMessage >> ERROR>{0:s}", ex.Message);
            }
        }

        #region 回调函数

        /// <summary>
        /// 回调事件:关闭弹出框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Close_Click(object sender, EventArgs e)
        {
            // Closes only; a running worker is not stopped, though closeBtn is disabled while one
            // runs.
            this.Close();
        }
        #endregion

        #region 窗体控件响应事件

        /// <summary>
        /// logo位置选中状态改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLogoLocationCheckChange(object sender, EventArgs e)
        {
            try 
	        {
                // OnSettingsClick overwrites this mode for either protocol, so it matters only
                // until the next Settings click; before Config, logoInfo is null and the exception
                // is only logged.
                if (checkGroupBox.Checked)
                {
                    logoInfo.PositionMode = cmbLayoutMode.SelectedIndex;
                }
                else
                {
                    logoInfo.PositionMode = 0;    // 0表示显示logo全屏
                }
	        }
	        catch (Exception ex)
	        {
		        logger.ErrorFormat("OnLogoLocationCheckChange >> ERROR>{0:s}", ex.Message);
	        }
        }

        /// <summary>
        /// 初始化显示选项
        /// </summary>
        private void InitLayoutMode()
        {
            // Cleared first so repeated Config calls do not duplicate items; the add order fixes
            // indices 0 lefttop, 1 Center, 2 Full Screen, which OnSettingsClick reads.
            this.cmbLayoutMode.Items.Clear();
            this.cmbLayoutMode.Items.Add(GobalData.allcatalog.GetString("lefttop"));
            this.cmbLayoutMode.Items.Add(GobalData.allcatalog.GetString("Center"));
            this.cmbLayoutMode.Items.Add(GobalData.allcatalog.GetString("Full Screen"));
        }

        /// <summary>
        /// logo设置选择状态改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRadioButtonCheckChange(object sender, EventArgs e)
        {
            // Both radio buttons share this handler, so a switch runs it once per button; the
            // outcome depends only on setupRadioBtn.Checked, so both runs agree. The designer sets
            // setupRadioBtn.Checked before attaching the handler, so it does not run before Config
            // sets sn.
            try 
	        {
                checkGroupBox.Text = GobalData.allcatalog.GetString("Logo Location");
                if(setupRadioBtn.Checked)
                {
                    groupBox1.Enabled = true;
                    groupBox3.Enabled = true;
                    // Repeats Config's protocol setup, so switching back from cancel restores the
                    // size limits and resets width and height to the screen-derived values.
                    if (sn.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                    {
                        xLabel.Visible = false;
                        yLabel.Visible = false;
                        numUpDown_X.Visible = false;
                        numUpDown_Y.Visible = false;
                        layoutLabel.Enabled = false;
                        checkGroupBox.Enabled = false;
                        if (sn.Obj.w < 1280)
                        {
                            numeUpDown_Width.Maximum = sn.Obj.w;
                            //详细解释：当前屏宽度小于1280时数值为当前屏宽度，大于1280时默认最大为1280
                            this.numeUpDown_Width.Value = sn.Obj.w;
                        }
                        else
                        {
                            numeUpDown_Width.Maximum = 1280;
                            this.numeUpDown_Width.Value = 1280;
                        }


                        if (sn.Obj.h < 1024)
                        {
                            numUpDown_Height.Maximum = sn.Obj.h;
                            this.numUpDown_Height.Value = sn.Obj.h;
                        }
                        else
                        {
                            numUpDown_Height.Maximum = 1024;
                            this.numUpDown_Height.Value = 1024;
                        }
                    }
                    else
                    {
                        checkGroupBox.Enabled = true;
                        xLabel.Visible = true;
                        yLabel.Visible = true;
                        numUpDown_X.Visible = true;
                        numUpDown_Y.Visible = true;
                        layoutLabel.Visible = false;
                        cmbLayoutMode.Visible = false;
                    }
                }
                else
                {
                    // Cancel disables the size, file and location inputs; their values stay in the
                    // controls, but OnSettingsClick does not read them on this path.
                    groupBox1.Enabled = false;
                    groupBox3.Enabled = false;
                    checkGroupBox.Enabled = false;
                }
                
	        }
	        catch (Exception ex)
	        {
		        logger.ErrorFormat("OnRadioButtonCheckChange >> ERROR>{0:s}", ex.Message);
	        }
        }
        #endregion

        #region 公共方法
        private void OnResetButtonEnable(bool enable)
        {
            // Also called from the worker thread; Invoke blocks until the UI thread has run this
            // method again with the same flag.
            if (InvokeRequired)
            {
                this.Invoke(new Action<bool>(OnResetButtonEnable), new object[] { enable });
                return;
            }
            // Disabling the whole form covers all inputs, and the two buttons are also set
            // explicitly.
            this.Enabled = enable;
            settingsBtn.Enabled = enable;
            closeBtn.Enabled = enable;
        }
        #endregion
    }
}
