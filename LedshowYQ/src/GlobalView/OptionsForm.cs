/*
 * Shows a modal options dialog that copies settings from GobalData.AppSoftConfigInfo into its
 * controls when the form loads, and writes them back when Enter is clicked. The constructor builds
 * the controls, then localizes them through gettext in two passes that share one property store.
 * Enter also turns the chosen time zone into a fractional hour offset and marks the main form's
 * program as unsaved. The low-spec preview checkbox is the one setting applied at once, through
 * LedScreen.SetRender, whenever its checked state changes.
 */
using log4net;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using Alrerel.DynamicallyPre;
using LedshowYQ.Model;

namespace LedshowYQ.GlobalView
{
    /// <summary>
    /// 用于公共参数的设置窗口
    /// </summary>
    public class OptionsForm : Form
    {
        #region 变量

        /// <summary>
        /// 用于输出日志
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(typeof(OptionsForm));
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Keeps each control's original text so that Localizer.Revert can restore it before the
        /// next Localize pass; both passes in the constructor must share this one instance.
        /// </summary>
        private GNU.Gettext.WinForms.ObjectPropertiesStore store = new GNU.Gettext.WinForms.ObjectPropertiesStore();

        #endregion

        #region 属性


        #endregion
        private TabControl optionsTabControl;
        private TabPage commonSettingTabPage;

        private Button sureBtn;
        private Button cancelBtn;
        private TabPage mediaTabPage;
        private CheckBox localPCISFtpServerCheckBox;
        private ComboBox timezoneCmb;
        private Label label1;
        private CheckBox autoTimingCheckBox;
        private CheckBox isSendNoneWeatherCheckBox;
        private GroupBox groupBox1;
        private NumericUpDown maxWNumericUpDown;
        private Label label3;
        private Label label2;
        private NumericUpDown maxHNumericUpDown;
        private CheckBox audioCheckBox;
        private ScreenNode oh;
        public ScreenNode sn
        {
            get { return oh; }
            set { oh = value; }
        }
        private CheckBox lowPCPreviewCheckBox;
        private CheckBox forceVideoCodecCheckBox;
        #region 构造

        /// <summary>
        /// 构造
        /// </summary>
        public OptionsForm()
        {
            // Must run before localization, because the Localizer walks the controls this call
            // creates.
            InitializeComponent();

            // Localizing first under "en" and then under the current language; Revert before each
            // Localize restores the stored original text so translations are not applied on top of
            // earlier ones.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
            GNU.Gettext.WinForms.Localizer.Revert(this, store);
            GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);
            //加载程序语言方式
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
            GNU.Gettext.WinForms.Localizer.Revert(this, store);
            GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);
        }
        #endregion

        #region 方法
        /// <summary>
        /// 窗口加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFormLoad(object sender, EventArgs e)
        {
            try
            {
                // The media tab is removed on every load, so its controls still receive values
                // below but are never shown.
                optionsTabControl.TabPages.RemoveByKey(this.mediaTabPage.Name);

                // Items are appended, not replaced, so this relies on Load running once for each
                // form instance.
                foreach (var t in GobalData.TimezoneInfos)
                {
                    this.timezoneCmb.Items.Add(t);
                    // Any entry whose display name names the UTC+08:00 Beijing zone wins over the
                    // saved index, so the saved index is only used when no such entry exists.
                    if (t.DisplayName.Contains("(UTC+08:00) 北京") || t.DisplayName.Contains("(GMT+08:00) 北京"))
                        timezoneCmb.SelectedIndex = timezoneCmb.Items.Count - 1;
                }

                // The audio and forced-transcoding boxes sit on the media tab, which was just
                // removed, so their values round-trip unchanged through Enter.
                audioCheckBox.Checked = GobalData.AppSoftConfigInfo.AudioConvert;
                isSendNoneWeatherCheckBox.Checked = GobalData.AppSoftConfigInfo.WeatherNoneIsSend;
                // SelectedIndex is -1 when nothing matched; a saved index outside the item count
                // throws here and skips the remaining fields.
                if (timezoneCmb.SelectedIndex < 0)
                    timezoneCmb.SelectedIndex = GobalData.AppSoftConfigInfo.TimezoneIndex;
                autoTimingCheckBox.Checked = GobalData.AppSoftConfigInfo.AutoTiming;
                // NumericUpDown rejects values outside its 192 to 4096 range. A saved MaxPicWidth
                // of 100 throws here, so the height, FTP, low-spec and transcoding fields keep
                // their designer values.
                maxWNumericUpDown.Value =(decimal)GobalData.AppSoftConfigInfo.MaxPicWidth;
                maxHNumericUpDown.Value = (decimal)GobalData.AppSoftConfigInfo.MaxPicHeight;
                localPCISFtpServerCheckBox.Checked = GobalData.AppSoftConfigInfo.LocalPCISFTPServer;
                // Setting this to true raises CheckedChanged, so OnOpen3GEffect runs during load
                // and calls SetRender before the user touches anything. Leaving it false raises no
                // event, since the designer default is already false.
                lowPCPreviewCheckBox.Checked = GobalData.AppSoftConfigInfo.LowPCPreview;
                forceVideoCodecCheckBox.Checked = GobalData.AppSoftConfigInfo.ForceVideoTranscoding;
            }
            catch (Exception ex)
            {
                // Any failure is only logged; fields after the failing line keep their designer
                // defaults.
                logger.ErrorFormat("OnFormLoad >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// 确定按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnEnter(object sender, EventArgs e)
        {
            try
            {
                // Fields are written one at a time in this order, so an exception partway through
                // leaves the earlier ones changed.
                GobalData.AppSoftConfigInfo.AudioConvert = audioCheckBox.Checked;
                GobalData.AppSoftConfigInfo.ForceVideoTranscoding = forceVideoCodecCheckBox.Checked;
                GobalData.AppSoftConfigInfo.WeatherNoneIsSend = isSendNoneWeatherCheckBox.Checked;
                GobalData.AppSoftConfigInfo.AutoTiming = autoTimingCheckBox.Checked;
                // SelectedItem is null when no zone is selected, so ToString throws and the dialog
                // result stays unset.
                GobalData.AppSoftConfigInfo.TimezoneIndex = timezoneCmb.SelectedIndex;
                GobalData.AppSoftConfigInfo.TimezoneStr = timezoneCmb.SelectedItem.ToString();
                // The signed hour and the minutes of the zone's offset: +05:30 gives 5.5; -03:30
                // gives -3 - 0.5 = -3.5.
                string hoursText = ((TimeZoneInfo)timezoneCmb.SelectedItem).BaseUtcOffset.Hours.ToString();
                // TimeSpan components carry the sign of the whole offset, so -03:30 gives Hours -3
                // and Minutes -30. Taking the absolute value lets the sign come only from the hour
                // below.
                string minutesText = Math.Abs(((TimeZoneInfo)timezoneCmb.SelectedItem).BaseUtcOffset.Minutes).ToString();
                // Round-tripping whole numbers through text gives the same value as using the
                // integers directly. For +09:45 this yields hour 9 and minute 45 / 60 = 0.75.
                double hour = double.Parse(hoursText);
                double minute = double.Parse(minutesText) / 60;
                // The minute fraction takes the hour's sign so negative offsets grow more
                // negative; for a "-00" hour the sign is lost.
                GobalData.AppSoftConfigInfo.Timezone = (hour < 0) ? hour - minute : hour + minute;
                // The casts cannot lose a fraction, because DecimalPlaces keeps its default of 0
                // and the controls hold only whole numbers.
                GobalData.AppSoftConfigInfo.MaxPicWidth = (int)maxWNumericUpDown.Value;
                GobalData.AppSoftConfigInfo.MaxPicHeight = (int)maxHNumericUpDown.Value;
                GobalData.AppSoftConfigInfo.LocalPCISFTPServer = localPCISFtpServerCheckBox.Checked;
                GobalData.AppSoftConfigInfo.LowPCPreview = lowPCPreviewCheckBox.Checked;
                // Marks the program as unsaved so the changed settings count as pending.
                GobalData.MainForm.programSaved = false;

                // Setting DialogResult closes a modal dialog; the Cancel button closes through its
                // own DialogResult property.
                this.DialogResult = DialogResult.OK;

            }
            catch (Exception ex)
            {
                // On any error the dialog is left open with no result and settings written before
                // the failing line stay changed.
                logger.ErrorFormat("OnEnter >> ERROR>{0:s}", ex.Message);
            }

        }
        /// <summary>
        /// 是否启用低配置设备预览
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnOpen3GEffect(object sender, EventArgs e)
        {
            try
            {
                // Applied at once on each check change rather than waiting for Enter, so Cancel
                // does not undo it.
                GobalData.AppSoftConfigInfo.LowPCPreview = this.lowPCPreviewCheckBox.Checked;
                // Render mode 0 is used for low-spec preview, 1 otherwise.
                LedScreen.SetRender(GobalData.ScreenHandle, this.lowPCPreviewCheckBox.Checked ? 0 : 1);
            }
            catch (Exception ex)
            {
                // LowPCPreview was already written before SetRender, so a failure in SetRender
                // leaves the setting and the checkbox saying low-spec while the render mode is
                // unchanged.
                logger.ErrorFormat("OnOpen3GEffect >> ERROR>{0:s}", ex.Message);
            }
           
        }

        #region 窗体设计器生成的代码
        /// <summary>
        /// 析构
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the two tabs, the Enter and Cancel buttons and the three event hookups: Load,
        /// Enter's Click and the low-spec CheckedChanged. Every common-tab control except the
        /// low-spec checkbox starts hidden, and the media tab is removed on load, so that checkbox
        /// is the only visible option. Enter has no DialogResult of its own and relies on OnEnter
        /// to set one, while Cancel closes the dialog through its DialogResult property.
        /// </summary>
        private void InitializeComponent()
        {
            this.optionsTabControl = new System.Windows.Forms.TabControl();
            this.commonSettingTabPage = new System.Windows.Forms.TabPage();
            this.lowPCPreviewCheckBox = new System.Windows.Forms.CheckBox();
            this.localPCISFtpServerCheckBox = new System.Windows.Forms.CheckBox();
            this.timezoneCmb = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.autoTimingCheckBox = new System.Windows.Forms.CheckBox();
            this.isSendNoneWeatherCheckBox = new System.Windows.Forms.CheckBox();
            this.mediaTabPage = new System.Windows.Forms.TabPage();
            this.forceVideoCodecCheckBox = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.maxWNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.maxHNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.audioCheckBox = new System.Windows.Forms.CheckBox();
            this.sureBtn = new System.Windows.Forms.Button();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.optionsTabControl.SuspendLayout();
            this.commonSettingTabPage.SuspendLayout();
            this.mediaTabPage.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.maxWNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxHNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // optionsTabControl
            // 
            this.optionsTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.optionsTabControl.Controls.Add(this.commonSettingTabPage);
            this.optionsTabControl.Controls.Add(this.mediaTabPage);
            this.optionsTabControl.Location = new System.Drawing.Point(1, 0);
            this.optionsTabControl.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.optionsTabControl.Name = "optionsTabControl";
            this.optionsTabControl.SelectedIndex = 0;
            this.optionsTabControl.Size = new System.Drawing.Size(385, 241);
            this.optionsTabControl.TabIndex = 0;
            // 
            // commonSettingTabPage
            // 
            this.commonSettingTabPage.Controls.Add(this.lowPCPreviewCheckBox);
            this.commonSettingTabPage.Controls.Add(this.localPCISFtpServerCheckBox);
            this.commonSettingTabPage.Controls.Add(this.timezoneCmb);
            this.commonSettingTabPage.Controls.Add(this.label1);
            this.commonSettingTabPage.Controls.Add(this.autoTimingCheckBox);
            this.commonSettingTabPage.Controls.Add(this.isSendNoneWeatherCheckBox);
            this.commonSettingTabPage.Location = new System.Drawing.Point(4, 26);
            this.commonSettingTabPage.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.commonSettingTabPage.Name = "commonSettingTabPage";
            this.commonSettingTabPage.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.commonSettingTabPage.Size = new System.Drawing.Size(377, 211);
            this.commonSettingTabPage.TabIndex = 0;
            this.commonSettingTabPage.Text = "Common settings";
            this.commonSettingTabPage.UseVisualStyleBackColor = true;
            // 
            // lowPCPreviewCheckBox
            // 
            this.lowPCPreviewCheckBox.AutoSize = true;
            this.lowPCPreviewCheckBox.Location = new System.Drawing.Point(3, 3);
            this.lowPCPreviewCheckBox.Name = "lowPCPreviewCheckBox";
            this.lowPCPreviewCheckBox.Size = new System.Drawing.Size(175, 21);
            this.lowPCPreviewCheckBox.TabIndex = 23;
            this.lowPCPreviewCheckBox.Text = "Low matching PC preview";
            this.lowPCPreviewCheckBox.UseVisualStyleBackColor = true;
            this.lowPCPreviewCheckBox.CheckedChanged += new System.EventHandler(this.OnOpen3GEffect);
            // 
            // localPCISFtpServerCheckBox
            // 
            this.localPCISFtpServerCheckBox.AutoSize = true;
            this.localPCISFtpServerCheckBox.Location = new System.Drawing.Point(7, 91);
            this.localPCISFtpServerCheckBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.localPCISFtpServerCheckBox.Name = "localPCISFtpServerCheckBox";
            this.localPCISFtpServerCheckBox.Size = new System.Drawing.Size(174, 21);
            this.localPCISFtpServerCheckBox.TabIndex = 22;
            this.localPCISFtpServerCheckBox.Text = "FTP server is the machine";
            this.localPCISFtpServerCheckBox.UseVisualStyleBackColor = true;
            this.localPCISFtpServerCheckBox.Visible = false;
            // 
            // timezoneCmb
            // 
            this.timezoneCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.timezoneCmb.FormattingEnabled = true;
            this.timezoneCmb.Location = new System.Drawing.Point(7, 53);
            this.timezoneCmb.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.timezoneCmb.Name = "timezoneCmb";
            this.timezoneCmb.Size = new System.Drawing.Size(360, 25);
            this.timezoneCmb.TabIndex = 21;
            this.timezoneCmb.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 17);
            this.label1.TabIndex = 20;
            this.label1.Text = "Timezone";
            this.label1.Visible = false;
            // 
            // autoTimingCheckBox
            // 
            this.autoTimingCheckBox.AutoSize = true;
            this.autoTimingCheckBox.Location = new System.Drawing.Point(3, 7);
            this.autoTimingCheckBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.autoTimingCheckBox.Name = "autoTimingCheckBox";
            this.autoTimingCheckBox.Size = new System.Drawing.Size(125, 21);
            this.autoTimingCheckBox.TabIndex = 19;
            this.autoTimingCheckBox.Text = "Automatic timing";
            this.autoTimingCheckBox.UseVisualStyleBackColor = true;
            this.autoTimingCheckBox.Visible = false;
            // 
            // isSendNoneWeatherCheckBox
            // 
            this.isSendNoneWeatherCheckBox.AutoSize = true;
            this.isSendNoneWeatherCheckBox.Location = new System.Drawing.Point(7, 7);
            this.isSendNoneWeatherCheckBox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.isSendNoneWeatherCheckBox.Name = "isSendNoneWeatherCheckBox";
            this.isSendNoneWeatherCheckBox.Size = new System.Drawing.Size(130, 21);
            this.isSendNoneWeatherCheckBox.TabIndex = 18;
            this.isSendNoneWeatherCheckBox.Text = "Send null weather";
            this.isSendNoneWeatherCheckBox.UseVisualStyleBackColor = true;
            this.isSendNoneWeatherCheckBox.Visible = false;
            // 
            // mediaTabPage
            // 
            this.mediaTabPage.Controls.Add(this.forceVideoCodecCheckBox);
            this.mediaTabPage.Controls.Add(this.groupBox1);
            this.mediaTabPage.Controls.Add(this.audioCheckBox);
            this.mediaTabPage.Location = new System.Drawing.Point(4, 26);
            this.mediaTabPage.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.mediaTabPage.Name = "mediaTabPage";
            this.mediaTabPage.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.mediaTabPage.Size = new System.Drawing.Size(377, 211);
            this.mediaTabPage.TabIndex = 2;
            this.mediaTabPage.Text = "Media";
            this.mediaTabPage.UseVisualStyleBackColor = true;
            // 
            // forceVideoCodecCheckBox
            // 
            this.forceVideoCodecCheckBox.AutoSize = true;
            this.forceVideoCodecCheckBox.Location = new System.Drawing.Point(8, 10);
            this.forceVideoCodecCheckBox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.forceVideoCodecCheckBox.Name = "forceVideoCodecCheckBox";
            this.forceVideoCodecCheckBox.Size = new System.Drawing.Size(168, 21);
            this.forceVideoCodecCheckBox.TabIndex = 20;
            this.forceVideoCodecCheckBox.Text = "Force video transcoding";
            this.forceVideoCodecCheckBox.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.maxWNumericUpDown);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.maxHNumericUpDown);
            this.groupBox1.Location = new System.Drawing.Point(6, 43);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox1.Size = new System.Drawing.Size(364, 152);
            this.groupBox1.TabIndex = 20;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Pictures maximum supported width and height";
            this.groupBox1.Visible = false;
            // 
            // maxWNumericUpDown
            // 
            this.maxWNumericUpDown.Location = new System.Drawing.Point(7, 53);
            this.maxWNumericUpDown.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.maxWNumericUpDown.Maximum = new decimal(new int[] {
            4096,
            0,
            0,
            0});
            this.maxWNumericUpDown.Minimum = new decimal(new int[] {
            192,
            0,
            0,
            0});
            this.maxWNumericUpDown.Name = "maxWNumericUpDown";
            this.maxWNumericUpDown.Size = new System.Drawing.Size(135, 23);
            this.maxWNumericUpDown.TabIndex = 9;
            this.maxWNumericUpDown.Value = new decimal(new int[] {
            192,
            0,
            0,
            0});
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 91);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(71, 17);
            this.label3.TabIndex = 12;
            this.label3.Text = "MaxHeight";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 29);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(67, 17);
            this.label2.TabIndex = 10;
            this.label2.Text = "MaxWidth";
            // 
            // maxHNumericUpDown
            // 
            this.maxHNumericUpDown.Location = new System.Drawing.Point(7, 115);
            this.maxHNumericUpDown.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.maxHNumericUpDown.Maximum = new decimal(new int[] {
            4096,
            0,
            0,
            0});
            this.maxHNumericUpDown.Minimum = new decimal(new int[] {
            192,
            0,
            0,
            0});
            this.maxHNumericUpDown.Name = "maxHNumericUpDown";
            this.maxHNumericUpDown.Size = new System.Drawing.Size(135, 23);
            this.maxHNumericUpDown.TabIndex = 11;
            this.maxHNumericUpDown.Value = new decimal(new int[] {
            192,
            0,
            0,
            0});
            // 
            // audioCheckBox
            // 
            this.audioCheckBox.AutoSize = true;
            this.audioCheckBox.Location = new System.Drawing.Point(8, 10);
            this.audioCheckBox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.audioCheckBox.Name = "audioCheckBox";
            this.audioCheckBox.Size = new System.Drawing.Size(110, 21);
            this.audioCheckBox.TabIndex = 19;
            this.audioCheckBox.Text = "Audio Convert";
            this.audioCheckBox.UseVisualStyleBackColor = true;
            this.audioCheckBox.Visible = false;
            // 
            // sureBtn
            // 
            this.sureBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.sureBtn.Location = new System.Drawing.Point(140, 251);
            this.sureBtn.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.sureBtn.Name = "sureBtn";
            this.sureBtn.Size = new System.Drawing.Size(112, 39);
            this.sureBtn.TabIndex = 1;
            this.sureBtn.Text = "Enter";
            this.sureBtn.UseVisualStyleBackColor = true;
            this.sureBtn.Click += new System.EventHandler(this.OnEnter);
            // 
            // cancelBtn
            // 
            this.cancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBtn.Location = new System.Drawing.Point(260, 251);
            this.cancelBtn.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(112, 39);
            this.cancelBtn.TabIndex = 2;
            this.cancelBtn.Text = "Cancel";
            this.cancelBtn.UseVisualStyleBackColor = true;
            // 
            // OptionsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(385, 304);
            this.Controls.Add(this.cancelBtn);
            this.Controls.Add(this.sureBtn);
            this.Controls.Add(this.optionsTabControl);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.optionsTabControl.ResumeLayout(false);
            this.commonSettingTabPage.ResumeLayout(false);
            this.commonSettingTabPage.PerformLayout();
            this.mediaTabPage.ResumeLayout(false);
            this.mediaTabPage.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.maxWNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxHNumericUpDown)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
