/*
 * Lets the user pick local system fonts to install on a screen's controller, query the fonts the
 * controller reports, and remove them. Each click handler builds an argument array, disables the
 * form and starts one shared BackgroundWorker. OnDoWorkAnimate hands the job to GroupSetupUtils,
 * whose notice callback feeds progress text and the reply string into resultFonts. On completion
 * the form is re-enabled and, if a reply arrived, the installed list is rebuilt from it. Config
 * must run after construction and before any button is used, since the handlers read sn.
 */
using CCWin;
using GNU.Gettext.WinForms;
using Alrerel.DynamicallyPre;
using LeshowSecondCommand;
using LedshowYQ.Model;
using LedshowYQ.Utils;
using LedshowYQ.BrireLix;
using log4net;
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;
using System.Linq;

namespace LedshowYQ.FontView
{
    /// <summary>
    /// 字体管理对话框
    /// </summary>
    public partial class FontManagerForm : Form
    {
        #region 全局变量

        private static readonly ILog logger = LogManager.GetLogger(typeof(FontManagerForm));

        /// <summary>
        /// Replaced by each click handler just before the worker starts; OnDoWorkAnimate and the
        /// completion handler read its ThreadType to pick their branch, so it must not change while
        /// a job runs.
        /// </summary>
        private ScreenSendInfo screensendinfo = new ScreenSendInfo();

        ScreenNode sn;

        public const int USER_INFO = 1024;
        /// <summary>
        /// 1024 + 144 = 1168.
        /// </summary>
        public const int WM_NOTICE = USER_INFO + 144;     //通知消息

        GroupSetupUtils groupSetupUtils;

        BackgroundWorker bgWorker;

        /// <summary>
        /// True only while Config fills the controls, so OnAddFontCheckChange ignores any
        /// CheckedChanged raised during filling.
        /// </summary>
        bool isconifg = false;

        /// <summary>
        /// Native font list passed to the install job; IntPtr.Zero when no font was checked.
        /// </summary>
        IntPtr datas;

        IntPtr tls_datas;

        string resultInfo;

        /// <summary>
        /// Font reply text from the last notice of a running job; each click handler clears it, so
        /// completion only rebuilds the installed list after a fresh non-empty reply.
        /// </summary>
        string resultFonts;

        #endregion

        public FontManagerForm()
        {
            InitializeComponent();
            //单独设置此窗体的语言
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
            Localizer.Revert(this, store);	//recursively translates all the texts on this form
            Localizer.Localize(this, GobalData.allcatalog, store);

            // The form is localized first for "en", then for the current language; Revert restores
            // the stored texts before each Localize. Underscores become hyphens for CultureInfo,
            // so "zh_CN" becomes "zh-CN". The UI thread's culture stays set to the current
            // language afterwards.
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
            Localizer.Revert(this, store);	//recursively translates all the texts on this form
            Localizer.Localize(this, GobalData.allcatalog, store);

            groupSetupUtils = new GroupSetupUtils();
            // Notices from the communication layer arrive through this event; see
            // OnCommShowNoticeMessage.
            groupSetupUtils.CommShowNoticeMessage += OnCommShowNoticeMessage;

            bgWorker = new BackgroundWorker();
            bgWorker.WorkerReportsProgress = true;
            bgWorker.WorkerSupportsCancellation = false;
            // Each -= before its += keeps a handler from being attached twice.
            bgWorker.DoWork -= OnDoWorkAnimate;
            bgWorker.DoWork += OnDoWorkAnimate;
            bgWorker.ProgressChanged -= OnUpdatePropress;
            bgWorker.ProgressChanged += OnUpdatePropress;
            bgWorker.RunWorkerCompleted -= OnRunwWorkerCompleted;
            bgWorker.RunWorkerCompleted += OnRunwWorkerCompleted;
        }

        /// <summary>
        /// Stores the screen for the button handlers and fills both lists; the first five system
        /// fonts start checked.
        /// </summary>
        public void Config(ScreenNode sn)
        {
            isconifg = true;
            this.sn = sn;
            int i = 0;
 
            foreach (SystemFontsInfo systemFontsInfo in GobalData.SystemFont) {
                addFontCheckedListBox.Items.Add(systemFontsInfo, i < 5 ? CheckState.Checked : CheckState.Unchecked);
                i++;
            }

            #region 加入已安装列表
            uninstallBtn.Enabled = false;
            // The box stays unchecked while its text is set to "Unselect All"; isconifg keeps this
            // from reaching OnAddFontCheckChange.
            selectCheckBox.Checked = false;
            selectCheckBox.Text = GobalData.allcatalog.GetString("Unselect All");
            if (!string.IsNullOrEmpty(this.sn.Obj.fonts)) {
                bool enable = true;
                // Only the text before the first '\0' is parsed. It is split on '[', the first
                // piece is skipped, and each later piece is split on ';'. Names before the first
                // token containing ']' are added as Indeterminate, which OnAlreadyFontItemCheck
                // locks; names after it are added Checked and enable uninstallBtn. The ']' token
                // itself is dropped, and enable stays false across later pieces. Example:
                // "X[A;];B" gives pieces "X" and "A;];B", so A is locked and B is checked.
                string[] paramss = this.sn.Obj.fonts.Split('\0')[0].Split(new char[] { '[' }, StringSplitOptions.RemoveEmptyEntries);
				for (int index = 1; index < paramss.Length; index++) {
					string subParam = paramss[index];
					string[] subParams = subParam.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
					foreach (string item in subParams) {
						if (item.Contains(']')) {
							enable = false;
							continue;
						}
					    // A duplicate name is added once, with the state of its first occurrence.
					    if (alreadyFontCheckedListBox.Items.Contains(item))
					        continue;
                        if (enable) {
							alreadyFontCheckedListBox.Items.Add(item, CheckState.Indeterminate);
						} else {
                            uninstallBtn.Enabled = true;
                            alreadyFontCheckedListBox.Items.Add(item, CheckState.Checked);
                        }
					}
				}
            }
            #endregion
            isconifg = false;
        }

        #region 控件操作
        /// <summary>
        /// Checks or unchecks every font in the install list to follow selectCheckBox, and switches
        /// its label between the two localized texts.
        /// </summary>
        void OnAddFontCheckChange(object sender, EventArgs e)
        {
            try {
                if (isconifg)
                    return;
                if (selectCheckBox.CheckState == CheckState.Checked) {
                    for (int i = 0; i < addFontCheckedListBox.Items.Count; ++i) {
                        addFontCheckedListBox.SetItemCheckState(i, CheckState.Checked);
                    }
                    selectCheckBox.Text = GobalData.allcatalog.GetString("Unselect All");
                } else {
					for (int i = 0; i < addFontCheckedListBox.Items.Count; ++i) {
						addFontCheckedListBox.SetItemCheckState(i, CheckState.Unchecked);
					}
					selectCheckBox.Text = GobalData.allcatalog.GetString("Select All");
				}
            } catch (Exception ex) {
                logger.ErrorFormat("OnAddFontCheckChange >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Forces the new value back to Indeterminate for a locked item, so the user can never
        /// check or uncheck those fonts.
        /// </summary>
        void OnAlreadyFontItemCheck(object sender, ItemCheckEventArgs e)
        {
            try {
                if (CheckState.Indeterminate == alreadyFontCheckedListBox.GetItemCheckState(e.Index)) {
                    e.NewValue = CheckState.Indeterminate;
                    return;
                }
            } catch (Exception ex) {
                logger.ErrorFormat("OnAlreadyFontItemCheck >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Starts a query of the controller's installed fonts; the reply arrives through
        /// OnCommShowNoticeMessage into resultFonts.
        /// </summary>
        void OnCheck(object sender, EventArgs e)
        {
            try {
                // Cleared so an older reply can't rebuild the list when this query returns none.
                resultFonts = "";
                screensendinfo = new ScreenSendInfo();
                screensendinfo.ThreadType = LedCommThreadType.QueryInstallFont;
                screensendinfo.ScreenInfo = sn;
                object[] paramObj = new object[2];
                paramObj[0] = screensendinfo.ThreadType;
                paramObj[1] = screensendinfo;
                // If a job is already running the click is dropped and the form is left as it is.
                if (bgWorker.IsBusy)
                    return;
                // Disables the whole form until OnRunwWorkerCompleted re-enables it.
                OnResetButtonEnable(false);
                bgWorker.RunWorkerAsync(paramObj);
            } catch (Exception ex) {
                logger.ErrorFormat("OnCheck >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Builds a native list of the checked fonts and sends it with the InstallFont job. When
        /// material certificates are on, each font also gets a TLS record: the certificate is
        /// exported to a .pem named after the screen's unique_identifier, its hash becomes the
        /// fingerprint, and the font file's signature data is wrapped in a TLSInfo.
        /// </summary>
        void OnInstall(object sender, EventArgs e)
        {
            try {
                resultFonts = "";

                if (addFontCheckedListBox.CheckedItems.Count > 0) {
                    datas = LeshowSecondCommand.NetCommSecondGeneration.create_font();
                    tls_datas = LeshowSecondCommand.NetCommSecondGeneration.create_font_tls();
                    for (int i = 0; i < addFontCheckedListBox.CheckedItems.Count; ++i) {
                        SystemFontsInfo systemFontInfo = (SystemFontsInfo)addFontCheckedListBox.CheckedItems[i];
                        IntPtr ptr = IntPtr.Zero;
						////LedshowYQ7.26的材质证书新增字体创建tls，并挂到字体下发接口
						if (GobalData.AppSoftConfigInfo.MaterialCertificate) {
							string fingerprint = "";
							string cerPath = GobalData.ProjectPath + GobalData.projectResourcePicPath + @"\" + sn.Obj.unique_identifier + ".pem";
							DateTime sdt = default(DateTime), edt = default(DateTime);
							GobalData.TLSUtils.ExportToCerFile(GobalData.AppSoftConfigInfo.MaterialCeritificatePath, cerPath, GobalData.AppSoftConfigInfo.MaterialCeritificatePwd, ref sdt, ref edt);
							if (File.Exists(cerPath)) {
								X509Certificate x509 = new X509Certificate(cerPath, GobalData.AppSoftConfigInfo.MaterialCeritificatePwd);
								// The hash is formatted as colon-separated byte pairs. Colons are
								// inserted from the right end, so positions to the left are not
								// shifted. A 40-character hash gives colonCount = 19, and colonIndex runs
								// 38, 36, …, 2. That makes 19 colons, as in "AB:CD:…:EF".
								string hashCert = x509.GetCertHashString();	//40位字符串
								hashCert = hashCert.ToUpper();
								int hashCert_length = hashCert.Length;
								int colonCount = (hashCert_length / 2) - 1;
								int colonIndex = colonCount * 2;
								while (colonIndex > 0) {
									hashCert = hashCert.Insert(colonIndex, ":");
									colonIndex -= 2;
								}
								fingerprint = hashCert;
							}
							int app_signinfo_offset = 0, app_signinfo_length = 0;
							string signature = "";
							int ret = UtiltsHelper.OnVerifyFileData(systemFontInfo.SysFont.FontFilePath, GobalData.AppSoftConfigInfo.MaterialCeritificatePath, GobalData.AppSoftConfigInfo.MaterialCeritificatePwd, out app_signinfo_length, out app_signinfo_offset, out signature, false, false);
							// A non-zero result leaves ptr at IntPtr.Zero, so the font is added
							// without a TLS record; the fingerprint stays empty when no .pem file
							// was produced.
							if (ret == 0) {
								TLSInfo tls = UtiltsHelper.OnCreateTLS(app_signinfo_offset, app_signinfo_length, fingerprint, signature, "sha1");
								int nSize = Marshal.SizeOf(typeof(TLSInfo));
								// The structure is copied into a fresh unmanaged block of
								// TLSInfo's size; false is passed because the new block holds no
								// earlier structure to release.
								ptr = Marshal.AllocHGlobal(nSize);
								Marshal.StructureToPtr(tls, ptr, false);
							}
						}
                        LeshowSecondCommand.NetCommSecondGeneration.add_font(datas, tls_datas, systemFontInfo.SysFont.FontFilePath, systemFontInfo.SysFont.FamilyName, ptr);
                    }
                } else {
                    // With nothing checked the job still runs, carrying IntPtr.Zero as the font
                    // list.
                    datas = IntPtr.Zero;
                }
                screensendinfo = new ScreenSendInfo();
                screensendinfo.ThreadType = LedCommThreadType.InstallFont;
                screensendinfo.ScreenInfo = sn;
                // Layout read by OnDoWorkAnimate: [0] thread type, [1] send info, [2] font list,
                // [3] TLS list.
                object[] paramObj = new object[4];
                paramObj[0] = screensendinfo.ThreadType;
                paramObj[1] = screensendinfo;
                paramObj[2] = datas;
				paramObj[3] = tls_datas;
                if (bgWorker.IsBusy) {
                    return;
                }
                OnResetButtonEnable(false);
                bgWorker.RunWorkerAsync(paramObj);
            } catch (Exception ex) {
                logger.ErrorFormat("OnInstall >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Sends the checked installed fonts with the UnInstallFont job. In a CheckedListBox,
        /// CheckedItems also includes Indeterminate entries.
        /// </summary>
        void OnUninstall(object sender, EventArgs e)
        {
            try {
                resultFonts = "";
                IntPtr datas = IntPtr.Zero;
                if (alreadyFontCheckedListBox.CheckedItems.Count > 0) {
                    datas = LeshowSecondCommand.NetCommSecondGeneration.create_font();
                    for (int i = 0; i < alreadyFontCheckedListBox.CheckedItems.Count; ++i) {
                        if (alreadyFontCheckedListBox.GetItemCheckState(i) == CheckState.Indeterminate)
                            continue;
                        object checkedItem = alreadyFontCheckedListBox.CheckedItems[i];
                        // Items are SystemFontsInfo after a query rebuild, or plain name strings
                        // when Config added them; strings are looked up as a local font by name,
                        // and names with no local match are skipped.
                        SystemFontsInfo systemFontInfo = checkedItem as SystemFontsInfo ?? FormPublicMethod.OnGetSystemPathForFontName(checkedItem.ToString());
                        if (systemFontInfo == null)
                            continue;
                        // Removal passes no TLS list and no TLS record.
                        LeshowSecondCommand.NetCommSecondGeneration.add_font(datas, IntPtr.Zero,  systemFontInfo.SysFont.FontFilePath, systemFontInfo.SysFont.FamilyName, IntPtr.Zero);
                    }
                } else {
                    datas = IntPtr.Zero;
                }
                screensendinfo = new ScreenSendInfo();
                screensendinfo.ThreadType = LedCommThreadType.UnInstallFont;
                screensendinfo.ScreenInfo = sn;
                // Layout read by OnDoWorkAnimate: [0] thread type, [1] send info, [2] font list.
                object[] paramObj = new object[3];
                paramObj[0] = screensendinfo.ThreadType;
                paramObj[1] = screensendinfo;
                paramObj[2] = datas;
                if (bgWorker.IsBusy)
                    return;
                OnResetButtonEnable(false);
                bgWorker.RunWorkerAsync(paramObj);
            } catch (Exception ex) {
                logger.ErrorFormat("OnUninstall >> ERROR>{0:s}", ex.Message);
            }
        }
        #endregion

        #region 发送和查询字体
        /// <summary>
        /// Runs on the worker thread. The branch comes from the screensendinfo field set just
        /// before the job started, while the data comes from e.Argument. The UI culture is set here
        /// because it is per thread, so messages made during the job use the current language.
        /// Exceptions are logged and swallowed, so completion still runs and re-enables the form.
        /// </summary>
        void OnDoWorkAnimate(object sender, DoWorkEventArgs e)
        {
            try {
                Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                BackgroundWorker worker = sender as BackgroundWorker;
                if (screensendinfo.ThreadType == LedCommThreadType.InstallFont) {
                    ScreenSendInfo screensendinfo = (ScreenSendInfo)(((object[])e.Argument)[1]);
                    IntPtr datas = (IntPtr)(((object[])e.Argument)[2]);
					IntPtr tls_datas = (IntPtr)(((object[])e.Argument)[3]);
					groupSetupUtils.OnInstallFont(screensendinfo, datas, tls_datas);
                } else if (screensendinfo.ThreadType == LedCommThreadType.QueryInstallFont) {
                    ScreenSendInfo screensendinfo = (ScreenSendInfo)(((object[])e.Argument)[1]);
                    groupSetupUtils.OnQueryInstallFont(screensendinfo);
                } else if (screensendinfo.ThreadType == LedCommThreadType.UnInstallFont) {
                    ScreenSendInfo screensendinfo = (ScreenSendInfo)(((object[])e.Argument)[1]);
                    IntPtr datas = (IntPtr)(((object[])e.Argument)[2]);
                    groupSetupUtils.OnUninstallFont(screensendinfo, datas);
                }
            } catch (Exception ex) {
                logger.ErrorFormat("OnDoWorkAnimate >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// BackgroundWorker raises this on the thread that started it. The label shows the notice
        /// text from UserState, or keeps its text when UserState is null. The update is dropped if
        /// the delegate's target is this form and the dialog returned Cancel.
        /// </summary>
        void OnUpdatePropress(object sender, ProgressChangedEventArgs e)
        {
            try {
                MethodInvoker mi = new MethodInvoker(() => {
                    toolStripStatusLabel.Text = e.UserState != null ? e.UserState.ToString() : toolStripStatusLabel.Text;
                });
                if (mi.Target is FontManagerForm) {
                    FontManagerForm tempForm = (FontManagerForm)mi.Target;
                    if (tempForm.DialogResult == DialogResult.Cancel)
                        return;
                    this.BeginInvoke(mi);
                } else {
                    this.BeginInvoke(mi);
                    return;
                }
            } catch (Exception ex) {
                logger.ErrorFormat("OnUpdatePropress >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Re-enables the form and, if the job left a non-empty font reply, rebuilds the installed
        /// list on the UI thread; nothing runs once the dialog has returned Cancel.
        /// </summary>
        void OnRunwWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try {
                MethodInvoker mi = new MethodInvoker(() => {
                    OnResetButtonEnable(true);
					if (screensendinfo.ThreadType == LedCommThreadType.InstallFont) {
						// Forgets the font list used by the finished install job.
						if (datas != IntPtr.Zero) {
							datas = IntPtr.Zero;
						}
					}
                    #region 字体查询
                    if(!string.IsNullOrEmpty(resultFonts)) {
                        uninstallBtn.Enabled = false;
                        alreadyFontCheckedListBox.Items.Clear();
                        // The reply is stored on the screen, so a later Config for this screen
                        // shows it.
                        sn.Obj.fonts = resultFonts;
                        bool enable = true;
                        // Same format as in Config, but each name is first looked up as a local
                        // SystemFontsInfo. Names with no local match are left out of the list, yet
                        // such a name after ']' still enables uninstallBtn.
                        string[] paramss = resultFonts.Split('\0')[0].Split(new char[] { '[' }, StringSplitOptions.RemoveEmptyEntries);
                        for (int index = 1; index < paramss.Length; index++) {
                            string subParam = paramss[index];
                            string[] subParams = subParam.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                            foreach (string item in subParams) {
                                if (item.Contains(']')) {
                                    enable = false;
                                    continue;
                                } else {
									if (alreadyFontCheckedListBox.Items.Contains(item))
										continue;
									if (enable) {
                                        SystemFontsInfo sysinfo = FormPublicMethod.OnGetSystemPathForFontName(item);
                                        if (sysinfo != null) {
                                            if (alreadyFontCheckedListBox.Items.Contains(sysinfo))
										        continue;
                                            alreadyFontCheckedListBox.Items.Add(sysinfo, CheckState.Indeterminate);
                                        }
                                    } else {
                                        SystemFontsInfo sysinfo = FormPublicMethod.OnGetSystemPathForFontName(item);
                                        if (sysinfo != null) {
                                            if (alreadyFontCheckedListBox.Items.Contains(sysinfo))
										        continue;
                                            alreadyFontCheckedListBox.Items.Add(sysinfo, CheckState.Checked);
                                        }
                                        uninstallBtn.Enabled = true;
                                    }
                                }
                            }
                        }
                    }
                    #endregion
                });
                if (mi.Target is FontManagerForm) {
                    FontManagerForm tempForm = (FontManagerForm)mi.Target;
                    if (tempForm.DialogResult == DialogResult.Cancel)
                        return;
                    this.BeginInvoke(mi);
                } else {
                    this.BeginInvoke(mi);
                    return;
                }
                this.BeginInvoke(mi);
            } catch (Exception ex) {
                logger.ErrorFormat("OnRunwWorkerCompleted >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Callback from GroupSetupUtils. While a job runs, the notice goes through ReportProgress
        /// so the label updates on the UI thread. returnInfo replaces resultFonts when it is a
        /// string, and resultFonts becomes empty otherwise. Each notice overwrites the last, so the
        /// final notice before completion decides whether the list is rebuilt. With no job running
        /// the label is set directly.
        /// </summary>
        void OnCommShowNoticeMessage(string csguid, string ip, string message, int processVal, object returnInfo)
        {
            try {
                if (bgWorker.IsBusy) {
                    bgWorker.ReportProgress(processVal, message);
                    resultInfo = message;
                    logger.InfoFormat("OnCommShowNoticeMessage >> {0:s}", message);
                    resultFonts = returnInfo is string ? (string)returnInfo : "";
                } else {
                    toolStripStatusLabel.Text = message;
                }
            } catch (Exception ex) {
                // On failure the buttons are re-enabled before logging.
                OnResetButtonEnable(true);
                logger.ErrorFormat("OnCommShowNoticeMessage >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Enables or disables the whole form plus installBtn, so Close and Enter are also unusable
        /// while a job runs. Calls from other threads are marshalled with Invoke, which waits for
        /// the UI thread.
        /// </summary>
        void OnResetButtonEnable(bool enable)
        {
            try {
                if (InvokeRequired) {
                    this.Invoke(new Action<bool>(OnResetButtonEnable), enable);
                    return;
                }
                this.Enabled = enable;
                installBtn.Enabled = enable;
            } catch (Exception ex) {
                logger.ErrorFormat("OnResetButtonEnable >> ERROR>{0:s}", ex.Message);
            }
        }
        #endregion
    }
}
