/*
 * Shows a dialog that lists the supported languages, preselects the screen's current controller
 * language and sends a chosen language to the screen on a background worker. A Settings click
 * writes the chosen alias into the screen object and into `type`, disables the form and starts the
 * worker. The worker calls GroupSetupUtils.OnSetLanguage. Notice messages raised while the worker
 * is busy are held in resultInfo and shown, translated, in the status label once the worker
 * completes. Config depends on the list that the constructor has already filled.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;
using System.Resources;
using log4net;
using System.ComponentModel;
using LedshowYQ.Model;
using LedshowYQ.Utils;
using LedshowYQ.BrireLix;
using System.Globalization;

namespace LedshowYQ.CommView
{
    public class LanguageForm : Form
    {
        /// <summary>
        /// Holds the designer property values of the controls so that Localizer.Revert can restore
        /// them before each Localize pass.
        /// </summary>
        GNU.Gettext.WinForms.ObjectPropertiesStore store = new GNU.Gettext.WinForms.ObjectPropertiesStore();
        private static readonly ILog logger = LogManager.GetLogger(typeof(LanguageForm));

        private ScreenNode ybScreen;
        private ScreenSendInfo screensendinfo = new ScreenSendInfo();
        private GroupSetupUtils groupSetupUtils;
        private Button settingBtn;
        private Button cancelBtn;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel toolStripStatusLabel;
        private BackgroundWorker bgWorker;

        /// <summary>
        /// The last notice message received while the worker was busy; the completion handler
        /// translates it and shows it.
        /// </summary>
        private string resultInfo;
        private string resultOutput;
        /// <summary>
        /// The language alias passed to OnSetLanguage. Only the Settings handler sets it, so the
        /// Check path passes whatever value it still holds.
        /// </summary>
        private string type;
        private Button checkOutputBtn;
        private MultiColumnComboBoxDemo.MultiColumnComboBox multiColumnComboBox;
        private Label label4;
        private IntPtr handle;

        public LanguageForm(ScreenNode screen)
        {
            InitializeComponent();
            // Localizes twice, first under the "en" culture and then under the configured one.
            // Each Revert restores the texts saved in store, so every Localize pass starts from
            // the designer texts.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
            GNU.Gettext.WinForms.Localizer.Revert((System.Windows.Forms.Control)this, store);
            GNU.Gettext.WinForms.Localizer.Localize((System.Windows.Forms.Control)this, GobalData.allcatalog, store);
            // The configured language uses underscores, so a value such as "zh_CN" becomes the
            // culture name "zh-CN".
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
            GNU.Gettext.WinForms.Localizer.Revert((System.Windows.Forms.Control)this, store);
            GNU.Gettext.WinForms.Localizer.Localize((System.Windows.Forms.Control)this, GobalData.allcatalog, store);
            // Reading Handle creates the native window, so BeginInvoke and Invoke from worker
            // callbacks can work even before the form is shown.
            handle = this.Handle;
            this.ybScreen = screen;
            groupSetupUtils = new GroupSetupUtils();
            // Subscribes before any send starts, so every notice from the worker reaches
            // OnCommShowNoticeMessage.
            groupSetupUtils.CommShowNoticeMessage += OnCommShowNoticeMessage;
            OnInitLanguage();

            bgWorker = new BackgroundWorker();
            bgWorker.WorkerReportsProgress = true;
            bgWorker.WorkerSupportsCancellation = false;
            // Removing each handler before adding it keeps it attached exactly once.
            bgWorker.DoWork -= new DoWorkEventHandler(OnDoWorkAnimate);
            bgWorker.DoWork += new DoWorkEventHandler(OnDoWorkAnimate);
            bgWorker.ProgressChanged -= new ProgressChangedEventHandler(OnUpdatePropress);
            bgWorker.ProgressChanged += new ProgressChangedEventHandler(OnUpdatePropress);
            bgWorker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(OnRunwWorkerCompleted);
            bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnRunwWorkerCompleted);
        }

        /// <summary>
        /// Selects the entry whose AliasName matches the screen's controller_language and falls
        /// back to index 0 when nothing matches. On an empty list, setting index 0 throws; the
        /// exception is caught and logged.
        /// </summary>
        public void Config()
        {
            try
            {
                int index = 0;
                for (int i = 0; i < multiColumnComboBox.Items.Count; i++)
                {
                    LanguageInfo languageInfo = (LanguageInfo)multiColumnComboBox.Items[i];
                    if (languageInfo.AliasName.Equals(ybScreen.Obj.controller_language))
                    {
                        index = i;
                        break;
                    }
                }
                multiColumnComboBox.SelectedIndex = index;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("Config >> ERROR>{0:s}", ex.Message);
            }
        }

        private void OnInitLanguage()
        {
            try
            {
                // Clearing first means a repeated call does not duplicate entries; the order
                // follows GobalData.SupportLanguages.
                multiColumnComboBox.Items.Clear();
                foreach (LanguageInfo languageInfo in GobalData.SupportLanguages)
                {
                    multiColumnComboBox.Items.Add(languageInfo);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnInitLanguage >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Runs on the worker thread, so the UI culture must be set here for the catalog lookups
        /// made on this thread.
        /// </summary>
        private void OnDoWorkAnimate(object sender, DoWorkEventArgs e)
        {
            try
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                BackgroundWorker worker = sender as BackgroundWorker;
                worker.ReportProgress(5, GobalData.allcatalog.GetString("Connection card") + "...");
                // Both thread types call OnSetLanguage with the current `type`. Exceptions are
                // logged and not rethrown, so the completion handler always runs its normal path.
                if (screensendinfo.ThreadType == LedCommThreadType.SwitchLanguage)
                {
                    groupSetupUtils.OnSetLanguage(screensendinfo, type);
                }
                else if (screensendinfo.ThreadType == LedCommThreadType.GetLanguage)
                {
                    groupSetupUtils.OnSetLanguage(screensendinfo, type);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnDoWorkAnimate >> ERROR>{0:s}", ex.Message);
            }
        }

        private void OnUpdatePropress(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                MethodInvoker UpdatePropress = delegate
                {
                    // A progress report with no UserState leaves the current status text
                    // unchanged.
                    toolStripStatusLabel.Text = e.UserState != null ? e.UserState.ToString() : toolStripStatusLabel.Text;
                };

                if (UpdatePropress.Target is LanguageForm)
                {
                    LanguageForm frm = (LanguageForm)UpdatePropress.Target;
                    if (frm.DialogResult == DialogResult.Cancel)
                    {
                        return;
                    }
                    this.BeginInvoke(UpdatePropress);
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
                MethodInvoker ShowCompletedUI = delegate
                {
                    OnResetButtonEnable(true);
                    toolStripStatusLabel.Text = GobalData.allcatalog.GetString(resultInfo);
                };

                // Once the dialog has been closed with Cancel, the completion UI is skipped.
                if (ShowCompletedUI.Target is LanguageForm)
                {
                    LanguageForm frm = (LanguageForm)ShowCompletedUI.Target;
                    if (frm.DialogResult == DialogResult.Cancel)
                    {
                        return;
                    }
                }
                // Queues the button reset and the status text onto the UI thread instead of
                // running them inline.
                this.BeginInvoke(ShowCompletedUI);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnRunwWorkerCompleted >> ERROR>{0:s}", ex.Message);
            }
        }

        private void OnCommShowNoticeMessage(string csguid, string ip, string message, int processVal, Object returnInfo)
        {
            try
            {
                // While a send is in progress, the message is kept for the completion handler;
                // returnInfo values that are not strings become "". Otherwise the message goes
                // straight to the label.
                if (bgWorker.IsBusy)
                {
                    resultInfo = message;
                    resultOutput = returnInfo is string ? (string)returnInfo : "";
                }
                else
                {
                    toolStripStatusLabel.Text = message;
                }
            }
            catch (Exception ex)
            {
                // Re-enables the form so that a failure here does not leave it locked.
                OnResetButtonEnable(true);
                logger.ErrorFormat("OnCommShowNoticeMessage >> ERROR>{0:s}", ex.Message);
            }
        }

        private void OnCheckOutput(object sender, EventArgs e)
        {
            // Runs the same worker path as Settings but with GetLanguage. The Check button is
            // created hidden.
            screensendinfo.ScreenInfo = ybScreen;
            screensendinfo.ThreadType = LedCommThreadType.GetLanguage;
            if (groupSetupUtils == null)
            {
                groupSetupUtils = new GroupSetupUtils();
            }
            OnResetButtonEnable(false);
            // RunWorkerAsync throws if the worker is already busy; disabling the form first blocks
            // a second click during a send.
            bgWorker.RunWorkerAsync();
        }

        private void OnSetLanguage(object sender, EventArgs e)
        {
            screensendinfo.ScreenInfo = ybScreen;
            screensendinfo.ThreadType = LedCommThreadType.SwitchLanguage;
            // The selection is written into the screen object before sending, so the next Config
            // call preselects it.
            LanguageInfo info = (LanguageInfo)multiColumnComboBox.SelectedItem;
            ybScreen.Obj.controller_language = info.AliasName;
            type = ybScreen.Obj.controller_language;
            if (groupSetupUtils == null)
            {
                groupSetupUtils = new GroupSetupUtils();
            }
            OnResetButtonEnable(false);
            bgWorker.RunWorkerAsync();
        }
        /// <summary>
        /// When called from the worker thread, re-enters itself on the UI thread through a
        /// synchronous Invoke. Disabling the whole form also blocks the combo box and the Close
        /// button.
        /// </summary>
        private void OnResetButtonEnable(bool enable)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<bool>(OnResetButtonEnable), enable);
                return;
            }
            this.Enabled = enable;
            settingBtn.Enabled = enable;
        }

        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer component container when one exists, then lets the base form
            // release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. cancelBtn has DialogResult Cancel, so clicking it closes a modal
        /// dialog and sets the DialogResult that the worker handlers check.
        /// </summary>
        private void InitializeComponent()
        {
            settingBtn = new System.Windows.Forms.Button();
            cancelBtn = new System.Windows.Forms.Button();
            statusStrip = new System.Windows.Forms.StatusStrip();
            toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            checkOutputBtn = new System.Windows.Forms.Button();
            label4 = new System.Windows.Forms.Label();
            multiColumnComboBox = new MultiColumnComboBoxDemo.MultiColumnComboBox();
            statusStrip.SuspendLayout();
            SuspendLayout();
            // 
            // settingBtn
            // 
            settingBtn.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            settingBtn.Location = new System.Drawing.Point(147, 63);
            settingBtn.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            settingBtn.Name = "settingBtn";
            settingBtn.Size = new System.Drawing.Size(98, 31);
            settingBtn.TabIndex = 15;
            settingBtn.Text = "Settings";
            settingBtn.UseVisualStyleBackColor = true;
            settingBtn.Click += new System.EventHandler(OnSetLanguage);
            // 
            // cancelBtn
            // 
            cancelBtn.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            cancelBtn.Location = new System.Drawing.Point(251, 63);
            cancelBtn.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            cancelBtn.Name = "cancelBtn";
            cancelBtn.Size = new System.Drawing.Size(98, 31);
            cancelBtn.TabIndex = 16;
            cancelBtn.Text = "Close";
            cancelBtn.UseVisualStyleBackColor = true;
            // 
            // statusStrip
            // 
            statusStrip.AutoSize = false;
            statusStrip.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { toolStripStatusLabel });
            statusStrip.Location = new System.Drawing.Point(0, 99);
            statusStrip.Name = "statusStrip";
            statusStrip.Padding = new System.Windows.Forms.Padding(1, 0, 21, 0);
            statusStrip.Size = new System.Drawing.Size(359, 22);
            statusStrip.SizingGrip = false;
            statusStrip.TabIndex = 17;
            // 
            // toolStripStatusLabel
            // 
            toolStripStatusLabel.Name = "toolStripStatusLabel";
            toolStripStatusLabel.Size = new System.Drawing.Size(0, 17);
            // 
            // checkOutputBtn
            // 
            checkOutputBtn.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            checkOutputBtn.Location = new System.Drawing.Point(42, 63);
            checkOutputBtn.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            checkOutputBtn.Name = "checkOutputBtn";
            checkOutputBtn.Size = new System.Drawing.Size(98, 31);
            checkOutputBtn.TabIndex = 18;
            checkOutputBtn.Text = "Check";
            checkOutputBtn.UseVisualStyleBackColor = true;
            checkOutputBtn.Visible = false;
            checkOutputBtn.Click += new System.EventHandler(OnCheckOutput);
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            label4.Location = new System.Drawing.Point(13, 4);
            label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(52, 20);
            label4.TabIndex = 99;
            label4.Text = "Name";
            // 
            // multiColumnComboBox
            // 
            multiColumnComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            multiColumnComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            multiColumnComboBox.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            multiColumnComboBox.FormattingEnabled = true;
            multiColumnComboBox.Location = new System.Drawing.Point(12, 27);
            multiColumnComboBox.Name = "multiColumnComboBox";
            multiColumnComboBox.Size = new System.Drawing.Size(337, 28);
            multiColumnComboBox.TabIndex = 100;
            // 
            // LanguageForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(359, 121);
            Controls.Add(multiColumnComboBox);
            Controls.Add(label4);
            Controls.Add(checkOutputBtn);
            Controls.Add(statusStrip);
            Controls.Add(cancelBtn);
            Controls.Add(settingBtn);
            Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "LanguageForm";
            ShowInTaskbar = false;
            SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Switch languages";
            statusStrip.ResumeLayout(false);
            statusStrip.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
