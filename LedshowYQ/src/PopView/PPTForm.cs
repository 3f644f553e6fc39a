/*
 * Shows the slides of a PowerPoint file one at a time and sends the current slide to an LED screen
 * as a dynamic area through NetCommSecondGeneration. OnConfig must run first, because opening a
 * file reads the screen's address from the ScreenSendInfo it builds, and slide export uses the
 * screen and program nodes it stores. Opening a file starts PowerPoint, logs in to the screen and
 * sends slide 1. The Pre and Next buttons move the one-based slide index, rebuild the program in
 * Execute and push it again over the same login. Closing the form logs out and shuts PowerPoint
 * down.
 */
using GNU.Gettext;
using GNU.Gettext.WinForms;
using LedshowCommand;
using LedshowYQ.Model;
using LedshowYQ.BrireLix;
using LeshowSecondCommand;
using log4net;
using System;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Text;
using System.Data;
using Microsoft.Office.Core;
using System.Globalization;

namespace LedshowYQ.PopView
{
    public class PPTForm : Form
    {
        private static readonly ILog logger = LogManager.GetLogger(typeof(PPTForm));

        private PictureBox pictureBox1;
        private Button uploadBtn;
        private Button button1;
        private Button button2;
        private ScreenNode sn;
        private ProgramInfoNode pin;
        private ScreenSendInfo screensendinfo;//屏信息 发送对象 
        private int totalCount;
        /// <summary>
        /// One-based slide number, matching the PowerPoint Slides collection. OnOpenFile sets it to
        /// 1, and OnPre and OnNext keep it between 1 and totalCount.
        /// </summary>
        private int selectIndex;
        private Microsoft.Office.Interop.PowerPoint.Application app;
        private Presentation ppt;
        private Slides pptLists;
        /// <summary>
        /// Each Analysis call replaces this with a new playlist, so after Pre or Next it holds the
        /// playlist built for the current slide.
        /// </summary>
        IntPtr DynamicAreaPlayList;
        IntPtr dynamicProgramList;
        IntPtr loginPtr;
        public PPTForm()
        {
            //初始化窗体界面
            this.InitializeComponent();

            //初始化多语言
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
            // The store field initializer has already run before this constructor body, so store
            // is ready for the Revert and Localize calls.
            Localizer.Revert(this, store);
            Localizer.Localize(this, GobalData.allcatalog, store);

        }
        #region 窗体初始化
        GNU.Gettext.WinForms.ObjectPropertiesStore store = new GNU.Gettext.WinForms.ObjectPropertiesStore();
        private System.ComponentModel.IContainer components = null;//储存对象。 

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.uploadBtn = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.Location = new System.Drawing.Point(14, 16);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(846, 505);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // uploadBtn
            // 
            this.uploadBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.uploadBtn.Location = new System.Drawing.Point(114, 531);
            this.uploadBtn.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.uploadBtn.Name = "uploadBtn";
            this.uploadBtn.Size = new System.Drawing.Size(79, 41);
            this.uploadBtn.TabIndex = 5;
            this.uploadBtn.Text = "Open";
            this.uploadBtn.UseVisualStyleBackColor = true;
            this.uploadBtn.Click += new System.EventHandler(this.OnOpenFile);
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button1.Location = new System.Drawing.Point(430, 531);
            this.button1.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(79, 41);
            this.button1.TabIndex = 6;
            this.button1.Text = "⬅Pre";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.OnPre);
            // 
            // button2
            // 
            this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button2.Location = new System.Drawing.Point(611, 531);
            this.button2.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(79, 41);
            this.button2.TabIndex = 7;
            this.button2.Text = "Next➡";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.OnNext);
            // 
            // PPTForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(873, 589);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.uploadBtn);
            this.Controls.Add(this.pictureBox1);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PPTForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PPTForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #region 显示窗体

        /// <summary>
        /// Stores the screen and program nodes and wraps the screen in the ScreenSendInfo that
        /// OnOpenPPT reads for the IP and TCP port. Opening a file before this call makes that read
        /// throw, and the error ends in OnOpenFile's log.
        /// </summary>
        public void OnConfig(ScreenNode sn, ProgramInfoNode pin)
        {
            try
            {
                this.sn = sn;
                this.pin = pin;
                screensendinfo = new ScreenSendInfo();
                //根据屏的不同类型加载出不同的信息；
                screensendinfo.ScreenInfo = this.sn;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnConfig >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// The chosen path goes into the window title and is passed on from there. selectIndex is
        /// set to 1 before OnOpenPPT so that the first slide is exported and sent. Errors rethrown
        /// by OnOpenPPT end in this method's log.
        /// </summary>
        private void OnOpenFile(object sender, EventArgs e)
        {
            try
            {
                string[] normalFiles = new string[0];
                var openfile = new OpenFileDialog();
                openfile.Filter = "PPT文件(*.ppt;*.pptx)|*.ppt;*.pptx";
                openfile.Multiselect = false;
                if (openfile.ShowDialog() == DialogResult.OK)
                {
                    normalFiles = openfile.FileNames;
                    string extesion = Path.GetExtension(openfile.FileNames[0]);

                    this.Text = openfile.FileNames[0];
                    selectIndex = 1;

                    OnOpenPPT(this.Text);
                    GobalData.MainForm.programSaved = false;
                }         
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnOpenFile >> ERROR>{0:s}", ex.Message);
            }
        }


        /// <summary>
        /// Does nothing on slide 1. Otherwise it rebuilds the previous slide's program and pushes
        /// it over the login opened in OnOpenPPT.
        /// </summary>
        private void OnPre(object sender, EventArgs e)
        {
            try
            {
                if (selectIndex <= 1)
                {
                    return;
                }
                selectIndex--;
                Execute();
                
                int stateDynamic = NetCommSecondGeneration.update_dynamic_unit_dwhand(loginPtr, DynamicAreaPlayList);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnPre >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Does nothing on the last slide. Before any file is opened both counters are 0, so this
        /// check returns at once.
        /// </summary>
        private void OnNext(object sender, EventArgs e)
        {
            try
            {
                if (selectIndex >= totalCount)
                {
                    return;
                }
                selectIndex++;

                Execute();
                int stateDynamic = NetCommSecondGeneration.update_dynamic_unit_dwhand(loginPtr, DynamicAreaPlayList);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnNext >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Builds a program with the program node's background colour, a playlist sized to the
        /// screen, and one dynamic area holding the current slide as an image. create_program runs
        /// outside the try, so its failure goes to Execute's catch. Any later failure cancels
        /// sending on the playlist and returns false.
        /// </summary>
        private bool Analysis()
        {
            //创建节目，不启用本地绘制模式，可设置节目背景色
            dynamicProgramList = NetCommSecondGeneration.create_program("program_0", pin.Obj.bg_color);

            try
            {
                //创建动态区显示列表
                DynamicAreaPlayList = NetCommSecondGeneration.create_playlist(sn.Obj.w, sn.Obj.h, sn.Obj.device_type);

                IntPtr pDynamic = NetCommSecondGeneration.create_dynamic();
               
                // Slide 3, for example, is written to page3.png in the project's picture resource
                // folder.
                string path = GobalData.ProjectPath + GobalData.projectResourcePicPath + "\\" + $"page{selectIndex.ToString()}.png"; //被导出图片的地址

                ((_Slide)ppt.Slides[selectIndex]).Export(path, "png", sn.Obj.w, sn.Obj.h);


                // The picture box shows the image only when the export produced a file; the path
                // is added to the dynamic unit either way.
                if (File.Exists(path))
                {
                    Image fromFile = FormPublicMethod.ReadImageFile(path, false, "");
                    pictureBox1.Image =fromFile;
                }


                //添加动态区文本单元
                NetCommSecondGeneration.add_dynamic_unit(pDynamic, 0, 0, 16, 0, path, 0, "", 10.0f, "",
                                    "",
                                    "",
                                    "", "",
                                    50, 0, 0, "", "");

                NetCommSecondGeneration.add_dynamic(dynamicProgramList, pDynamic, 0, 0, 0, sn.Obj.w, sn.Obj.h,
                                        "", 0, "", 100);
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("Analysis >> ERROR>{0:s}", ex.Message);
                QuitImmediately(true);
                return false;

            }
            finally
            {

            }
        }
        /// <summary>
        /// Adds the program to the playlist only when both handles are non-zero. OnPre, OnNext and
        /// OnOpenPPT ignore the returned value and go on to send the playlist.
        /// </summary>
        private  bool Execute()
        {
            try
            {
                //解析文件，取出图片地址
                if (!Analysis())
                {
                    return false;
                } 

                if (DynamicAreaPlayList != IntPtr.Zero && dynamicProgramList != IntPtr.Zero)
                {
                    NetCommSecondGeneration.add_program_in_playlist(DynamicAreaPlayList, dynamicProgramList, 0, 255, "", "", "",
                              "", 127);
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("Execute >> ERROR>{0:s}", ex.Message);
                return false;
            }

        }

        /// <summary>
        /// Cancels only when a playlist exists and isCancel is true. If the cancel call throws, the
        /// handle is cleared so later calls skip it.
        /// </summary>
        private void QuitImmediately(bool isCancel = false)
        {
            try
            {
                if (DynamicAreaPlayList != IntPtr.Zero)
                {
                    if (isCancel)
                    {
                        NetCommSecondGeneration.cancel_send_program(DynamicAreaPlayList);
                    }
                }

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("QuitImmediately >> ERROR>{0:s}", ex.Message);
                DynamicAreaPlayList = IntPtr.Zero;
            }
        }
        #endregion

        #region 解析PPT方法

        /// <summary>
        /// PPT文件转成图片
        /// </summary>
        /// <param name="pptPath"></param>
        private void OnOpenPPT(string pptPath)
        {
            try
            {
                app = new Microsoft.Office.Interop.PowerPoint.Application();
                // PowerPoint's Open takes ReadOnly, Untitled and WithWindow in that order; all
                // three are false here, so the file opens editable and without a window.
                ppt = app.Presentations.Open(pptPath, MsoTriState.msoFalse, MsoTriState.msoFalse, MsoTriState.msoFalse);
                totalCount = ppt.Slides.Count;
                pptLists = ppt.Slides;

                // Logs in once per opened file, after ending the login of the file opened before.
                // The same handle is used by OnPre and OnNext for every later update.
                if (loginPtr != IntPtr.Zero)
                {
                    NetCommSecondGeneration.net_logout(loginPtr);
                }
                loginPtr = NetCommSecondGeneration.net_login(Encoding.ASCII.GetBytes(screensendinfo.ScreenInfo.Obj.ip), (ushort)screensendinfo.ScreenInfo.Obj.tcp_port, GobalData.AppSoftConfigInfo.SecondLoginUser, GobalData.AppSoftConfigInfo.SecondLoginPwd, 0);


                Execute();
                int stateDynamic2 = -1;
                // When called from OnOpenFile, selectIndex is always 1 here. Opening a file
                // therefore sends the whole playlist once with update_dynamic_dwhand, while Pre
                // and Next use update_dynamic_unit_dwhand.
                if (selectIndex <= 1)
                {
                    stateDynamic2 = NetCommSecondGeneration.update_dynamic_dwhand(loginPtr, DynamicAreaPlayList, "", 0, 0);
                }
            }
            catch (Exception)
            {
                // Passes the exception on unchanged to OnOpenFile, which logs it.
                throw;
            }
        }

        /// <summary>
        /// Runs when the form closes. It ends the screen's login, closes the presentation and then
        /// quits PowerPoint.
        /// </summary>
        private void OnDisposeOpenPPT()
        {      
            if (loginPtr != IntPtr.Zero)
            {
                NetCommSecondGeneration.net_logout(loginPtr);
            }
            if (ppt != null)
            {
                ppt.Close();
            }
            if (app != null)
            {
                app.Quit();
            }
        }

        private void OnClosing(object sender,FormClosingEventArgs e)
        {
            OnDisposeOpenPPT();
        }
        #endregion
    }

}
