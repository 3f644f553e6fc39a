/*
 * Edits one screen's brightness in a dialog with three tabs: up to four timed levels, one manual
 * level, and an automatic curve of 16 lux thresholds. On load the controls are filled from
 * screen.Obj. Pressing Setup or Group Setup runs GetBrightness, which takes the mode from the
 * active tab, writes every control back to screen.Obj with Save_Brightness, and only then builds
 * the 96-byte lightVal from screen.Obj. Outside group mode the send runs on a BackgroundWorker
 * through GroupSetupUtils, whose notices reach the status label by way of ReportProgress. In group
 * mode Setup closes the dialog with OK, and the caller reads mode, lightVal, ligth and
 * MFCBrightness instead.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LedshowYQ.BrireLix;
using LedshowYQ.Model;
using LedshowYQ.Utils;
using System.ComponentModel;
using Ledshow.Controller;
using static XSer.XSer_YQ;
using System.Collections.ObjectModel;
using LedshowYQ.GlobalView;
using System.Globalization;

namespace LedshowYQ.CommView
{
    public partial class BrightnessForm : Form
    {
        #region Private Memeber
        /// <summary>
        /// One logger shared by all instances. The worker, progress and notice handlers write their
        /// error messages to it.
        /// </summary>
        static readonly log4net.ILog logger = log4net.LogManager.GetLogger(typeof(BrightnessForm));
        /// <summary>
        /// Source and destination of all settings. Obj is read by the constructor and
        /// Init_Control_Value, and written by Save_Brightness and by the auto spin box handler as
        /// soon as the user edits a threshold.
        /// </summary>
        private ScreenNode screen = null;
        /// <summary>
        /// Performs the actual brightness send. Its CommShowNoticeMessage event is wired in the
        /// constructor.
        /// </summary>
        private GroupSetupUtils setupUtils = null;
        /// <summary>
        /// Created once per form and reused for every send. ScreenInfo and ThreadType are filled in
        /// on each Setup click before the worker starts.
        /// </summary>
        private ScreenSendInfo screensendinfo = null;
        /// <summary>
        /// Runs one send at a time. Cancellation is off, so a started send always runs to its end.
        /// </summary>
        private BackgroundWorker bgWorker = null;
        /// <summary>
        /// Set once in the constructor. When true, Setup only returns the captured settings with
        /// DialogResult.OK, and the button reads "Enter".
        /// </summary>
        private bool isGroupSend = false;

        /// <summary>
        /// Holds the untranslated control texts so that each Localizer.Revert call can restore them
        /// before the next Localize.
        /// </summary>
        private GNU.Gettext.WinForms.ObjectPropertiesStore store = new GNU.Gettext.WinForms.ObjectPropertiesStore();

        #endregion

        #region MyProperty

        /// <summary>
        /// Supplied by the caller and handed to the screen picker in OnGroupSetup. This form does
        /// not read it anywhere else.
        /// </summary>
        public ObservableCollection<AbstractTreeNode> ScreenNodes { get; set; }
        /// <summary>
        /// Mode code from YB_Get_Brightness_Mode, 0 to 3, set each time GetBrightness runs.
        /// </summary>
        public int mode { get; private set; }
        /// <summary>
        /// The 96-byte payload from Get_Brightness_Data. It is null until GetBrightness has run
        /// once.
        /// </summary>
        public byte[] lightVal { get; private set; }
        /// <summary>
        /// The manual spin box value, captured on every Setup click whatever tab is active.
        /// </summary>
        public int ligth { get; private set; }
        /// <summary>
        /// Rebuilt only when GetBrightness runs on the auto tab. It is passed to the worker as the
        /// third work argument and to the group send form as VMF.
        /// </summary>
        public srt_MfcBrightness MFCBrightness { get; set; }

        #endregion

        #region ---BrightnessForm Window Event---

        /// <summary>
        /// screen must not be null, because its Obj.device_type and later its other fields are read
        /// without a check. isGroupSend defaults to false, which sends directly from this dialog.
        /// </summary>
        public BrightnessForm(ScreenNode screen, bool isGroupSend = false)
        {
            // Must come first, because every control touched below, including chart_Auto and
            // vmfCheckBox, is created here.
            InitializeComponent();

            // The form is localized once as English and then again in the current language. Revert
            // restores the stored English texts first, so Localize never translates text that is
            // already translated.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
            GNU.Gettext.WinForms.Localizer.Revert(this, store);
            GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);

            // Language codes use "_" but CultureInfo expects "-". For example, "zh_CN" becomes
            // "zh-CN".
            System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
            GNU.Gettext.WinForms.Localizer.Revert(this, store);
            GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);
            
            // Screen Chart Init
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            // An empty strip line with default settings is attached to the X axis.
            System.Windows.Forms.DataVisualization.Charting.StripLine test = new System.Windows.Forms.DataVisualization.Charting.StripLine();
            chartArea.AxisX.IntervalAutoMode = System.Windows.Forms.DataVisualization.Charting.IntervalAutoMode.VariableCount;
            chartArea.AxisX.MajorGrid.Enabled = false;
            // The X axis is fixed at 0 to 45535 lux. The default curve, whose top point is 40000,
            // fits inside it.
            chartArea.AxisX.Maximum = 45535;
            chartArea.AxisX.Minimum = 0;
            chartArea.AxisX.StripLines.Add(test);
            // The chart area is created after both localization passes, so its axis titles are
            // translated directly with GetString.
            chartArea.AxisX.Title = GobalData.allcatalog.GetString("Ambient brightness (LX)");
            chartArea.AxisX.TitleFont = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            chartArea.AxisX.TitleForeColor = System.Drawing.SystemColors.WindowText;
            chartArea.AxisX2.TitleFont = new System.Drawing.Font("Microsoft YaHei", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea.AxisX2.TitleForeColor = System.Drawing.SystemColors.WindowText;
            // With Interval 1 the Y axis gets one label per level, 1 to 16.
            chartArea.AxisY.Interval = 1;
            chartArea.AxisY.MajorGrid.Enabled = false;
            // The Y axis has one step for each of the 16 auto brightness levels.
            chartArea.AxisY.Maximum = 16;
            chartArea.AxisY.Minimum = 1;
            chartArea.AxisY.Title = GobalData.allcatalog.GetString("Brightness level of display screen");
            chartArea.AxisY.TitleFont = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            chartArea.AxisY.TitleForeColor = System.Drawing.SystemColors.WindowText;
            chartArea.AxisY2.TitleFont = new System.Drawing.Font("Microsoft YaHei", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea.AxisY2.TitleForeColor = System.Drawing.SystemColors.WindowText;
            chartArea.BackColor = System.Drawing.SystemColors.Control;
            chartArea.BorderColor = System.Drawing.Color.Transparent;
            // The designer's series names "ChartArea1" as its area. This name must match, or the
            // series has no area to draw in.
            chartArea.Name = "ChartArea1";
            // Added to chart_Auto here. Show_AutoBright_Chart later fills the series that lives in
            // this area.
            chart_Auto.ChartAreas.Add(chartArea);

            // Kept for the life of the form. Every later read and write goes through this node's
            // Obj.
            this.screen = screen;
            this.isGroupSend = isGroupSend;

            // Whether the VMF option is shown depends on the controller's device_type.
            if (screen.Obj.device_type >= 1880 && screen.Obj.device_type != 33624 && screen.Obj.device_type != 8280 && screen.Obj.device_type != 8536)
            {
                vmfCheckBox.Visible = true;
            }
            else
            {
                vmfCheckBox.Visible = false;
            }

            if(screen.Obj.device_type == 10584)
            {
                vmfCheckBox.Enabled = false;
            }
            else
            {
                vmfCheckBox.Enabled = true;
            }
			#region 暂时全部都设为可选
            // This overrides the enable choice made just above. After the next check, the box is
            // disabled only for device types 10840 and 11864.
            vmfCheckBox.Enabled = true;
            #endregion
            if (screen.Obj.device_type == 10840 || screen.Obj.device_type == 11864)
            {
                vmfCheckBox.Enabled = false;
            }

            // One send-info object serves every click.
            this.screensendinfo = new ScreenSendInfo();
            this.setupUtils = new GroupSetupUtils();
            // Notices raised during a send are routed to the status label by
            // OnCommShowNoticeMessage.
            this.setupUtils.CommShowNoticeMessage += OnCommShowNoticeMessage;

            this.bgWorker = new BackgroundWorker();
            // Required for OnCommShowNoticeMessage, because ReportProgress throws
            // InvalidOperationException when this is false.
            this.bgWorker.WorkerReportsProgress = true;
            this.bgWorker.WorkerSupportsCancellation = false;
            // Each handler is removed before it is added, so it is attached exactly once.
            this.bgWorker.DoWork -= new DoWorkEventHandler(OnDoWorkAnimate);
            this.bgWorker.DoWork += new DoWorkEventHandler(OnDoWorkAnimate);
            this.bgWorker.ProgressChanged -= new ProgressChangedEventHandler(OnUpdatePropress);
            this.bgWorker.ProgressChanged += new ProgressChangedEventHandler(OnUpdatePropress);
            this.bgWorker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(OnRunwWorkerCompleted);
            this.bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnRunwWorkerCompleted);
            //MFC 序列帧 亮度
            vmfCheckBox.Text = GobalData.allcatalog.GetString(GobalData.LoadPCPrefix) + "-VMF";
            // The tooltip carries the same text as the box, built from the localized prefix and
            // "-VMF". Both replace the designer's text.
            toolTip1.SetToolTip(vmfCheckBox,GobalData.allcatalog.GetString(GobalData.LoadPCPrefix) + "-VMF");
        }

        /// <summary>
        /// Control values are loaded before the button text and the chart. The chart reads the auto
        /// spin boxes.
        /// </summary>
        private void Fm_BrightnessSingle_Load(object sender, EventArgs e)
        {
            // Init_Control_Value sets the tab, the timed rows and the manual level. It leaves the
            // radio buttons and the 16 auto spin boxes at their designer values, with Default
            // checked.
            this.Init_Control_Value();
            if (this.isGroupSend)
            {
                // In group mode this button only returns the settings to the caller and does not
                // send them.
                this.setupBtn.Text = GobalData.allcatalog.GetString("Enter");
            }
            else
            {
                this.setupBtn.Text = GobalData.allcatalog.GetString("Setup");
            }
            // The first drawing of the curve, from whatever the spin boxes hold when the form
            // opens.
            this.Show_AutoBright_Chart();
        }

        #endregion

        private void Init_Control_Value()
        {
            // Stored mode 0 opens the manual tab, 1 opens the timing tab and 2 or 3 opens the auto tab.
            // Any other value leaves the designer's default tab, which is timing. The group button
            // is turned off for the auto tab.
            if (this.screen.Obj.light_mode == 0)
            {
                // Tab index 1 is the manual page, following the order in which the designer adds
                // the pages to the tab control.
                this.tabControl_Brightness.SelectedIndex = 1;
                this.groupBtn.Enabled = true;
            }
            else if (this.screen.Obj.light_mode == 1)
            {
                this.tabControl_Brightness.SelectedIndex = 0;
                this.groupBtn.Enabled = true;
            }
            else if (this.screen.Obj.light_mode == 2 || this.screen.Obj.light_mode == 3)
            {
                this.tabControl_Brightness.SelectedIndex = 2;
                this.groupBtn.Enabled = false;
            }

            // Setting Checked raises CheckedChanged when the value differs. The designer starts
            // all four boxes checked, so an entry stored as off disables its hour, minute, track
            // bar and spin box here.
            this.chk_Time1.Checked = FormPublicMethod.OnConvertStringToBool(this.screen.Obj.light_enable_time_1);
            this.chk_Time2.Checked = FormPublicMethod.OnConvertStringToBool(this.screen.Obj.light_enable_time_2);
            this.chk_Time3.Checked = FormPublicMethod.OnConvertStringToBool(this.screen.Obj.light_enable_time_3);
            this.chk_Time4.Checked = FormPublicMethod.OnConvertStringToBool(this.screen.Obj.light_enable_time_4);

            // Stored hour indexes must lie in -1 to 23, and minute indexes in -1 to 1. Any other
            // value makes the SelectedIndex assignment throw ArgumentOutOfRangeException, and -1
            // leaves the combo empty.
            this._time_hour_1_index = this.screen.Obj.light_time_hour_1;
            // The hour index equals the hour because the items run from "00" to "23" in order. The
            // minute index is 0 for "00" and 1 for "30". Save_Brightness stores these indexes
            // back.
            this.cbb_TimeHour1.SelectedIndex = this._time_hour_1_index;
            this.cbb_TimeMinute1.SelectedIndex = this.screen.Obj.light_time_minute_1;

            this._time_hour_2_index = this.screen.Obj.light_time_hour_2;
            this.cbb_TimeHour2.SelectedIndex = this._time_hour_2_index;
            this.cbb_TimeMinute2.SelectedIndex = this.screen.Obj.light_time_minute_2;

            this._time_hour_3_index = this.screen.Obj.light_time_hour_3;
            this.cbb_TimeHour3.SelectedIndex = this._time_hour_3_index;
            this.cbb_TimeMinute3.SelectedIndex = this.screen.Obj.light_time_minute_3;

            this._time_hour_4_index = this.screen.Obj.light_time_hour_4;
            this.cbb_TimeHour4.SelectedIndex = this._time_hour_4_index;
            this.cbb_TimeMinute4.SelectedIndex = this.screen.Obj.light_time_minute_4;

            // A stored 0 is treated as unset and shown as 255. The track bars only accept 1 to
            // 255, and assigning 0 would throw.
            this.track_Time1.Value = this.screen.Obj.light_1 == 0 ? 255 : this.screen.Obj.light_1;
            this.track_Time2.Value = this.screen.Obj.light_2 == 0 ? 255 : this.screen.Obj.light_2;
            this.track_Time3.Value = this.screen.Obj.light_3 == 0 ? 255 : this.screen.Obj.light_3;
            this.track_Time4.Value = this.screen.Obj.light_4 == 0 ? 255 : this.screen.Obj.light_4;
            // Setting the spin box value raises ValueChanged. That writes the same value back to
            // the track bar, so there is no loop.
            this.numUpDown_time_1.Value = this.track_Time1.Value;
            this.numUpDown_time_2.Value = this.track_Time2.Value;
            this.numUpDown_time_3.Value = this.track_Time3.Value;
            this.numUpDown_time_4.Value = this.track_Time4.Value;

            // The same rule as for the timed levels applies. A stored 0 shows as 255, and any
            // value above 255 would throw from the track bar.
            this.trackBar_Manual.Value = this.screen.Obj.light_manual == 0 ? 255 : this.screen.Obj.light_manual;
            // Assigning the spin box raises its ValueChanged, which writes the same value back to
            // the manual track bar.
            this.numUpDown_Manual_time_1.Value = this.trackBar_Manual.Value;
        }

        #region Get Value

        /// <summary>
        /// The returned code is 0 for manual, 1 for timing, 2 for default auto and 3 for custom
        /// auto. On the auto tab with neither radio button checked, it stays 0.
        /// </summary>
        private int YB_Get_Brightness_Mode()
        {
            // The start value 0 is also what an unknown tab index returns.
            int val = 0;
            // Index 2 is the auto page, 0 is timing and 1 is manual.
            if (this.tabControl_Brightness.SelectedIndex == 2)
            {
                if (this.radbtn_Auto_Default.Checked)
                {
                    val = 2;
                }
                else if (this.radbtn_Auto_Custom.Checked)
                {
                    val = 3;
                }
            }
            else if (this.tabControl_Brightness.SelectedIndex == 0)
            {
                val = 1;
            }
            else if (this.tabControl_Brightness.SelectedIndex == 1)
            {
                val = 0;
            }

            return val;
        }

        private byte[] Get_Brightness_Data()
        {
            // Output is 96 bytes. In timed and manual modes that is 48 half-hour slots from
            // midnight, each a 16-bit level stored low byte first. In auto modes it is a different
            // layout. If no branch matches, or no timed entry is checked, every byte stays zero.
            byte[] val = new byte[96];

            // This branch reads light_mode from screen.Obj, not from the tab, so Save_Brightness
            // must have stored the new mode first. GetBrightness keeps that order.
            if (this.screen.Obj.light_mode == 0)
            {
                // Manual mode repeats one level in all 48 slots. For example, 128 becomes 0x80,
                // 0x00 in each slot.
                for (int i = 0; i < 48; i++)
                {
                    // light_manual comes from the track bar after Save_Brightness, so it is 1 to
                    // 255 and the high byte written here is 0.
                    val[i * 2] = (byte)(this.screen.Obj.light_manual & 0xFF);
                    val[i * 2 + 1] = (byte)((this.screen.Obj.light_manual >> 8) & 0xFF);
                }
            }
            else if (this.screen.Obj.light_mode == 1)
            {
                // These hold the levels of entries 1, 2, 3 and 4 in that order, and stay 0 for
                // entries that are not checked. Only the one-entry builder reads them.
                int checkstatebetweentimes = 0;
                int checkstatebetweenlesstimes = 0;
                int checkstatesmallers = 0;
                int checkstatesmalltimes = 0;

                // change_time_1 and change_time_3 hold the hour and minute for entries 1 and 3.
                // change_time_2 and change_time_4 hold them for entries 2 and 4.
                int change_time_1 = 0;
                int change_time_2 = 0;
                int change_time_3 = 0;
                int change_time_4 = 0;

                // Counts the checked entries. A count of 0 matches no builder and leaves val all
                // zero.
                int check_effect_count = 0;

                // Collects one struct_Light per checked entry, in checkbox order. The two-, three-
                // and four-entry builders read it.
                List<struct_Light> strclight_lists = new List<struct_Light>();

                // This is midnight today, the base for slot indexes. Every entry time is built on
                // the same date, so the offsets stay between 0 and 1410 minutes.
                DateTime datetime_start = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);

                if (this.chk_Time1.Checked)
                {
                    check_effect_count++;
                    // The hour and minute come from the item text ("00".."23" and "00"/"30"), not
                    // from the index. For the minute box, index 1 therefore means 30 minutes.
                    change_time_1 = System.Convert.ToInt32(this.cbb_TimeHour1.SelectedItem.ToString());
                    // SelectedItem is null when a combo has no selection. A checked entry
                    // therefore needs both an hour and a minute chosen, or ToString throws here.
                    change_time_3 = System.Convert.ToInt32(this.cbb_TimeMinute1.SelectedItem.ToString());
                    checkstatebetweentimes = (this.track_Time1.Value);

                    // For hour "18" and minute "30" this is 18:30 today, 1110 minutes after
                    // datetime_start.
                    DateTime datetime_1 = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, change_time_1, change_time_3, 0);
                    struct_Light strcLight = new struct_Light();
                    strcLight.datetime = datetime_1;
                    strcLight.light = checkstatebetweentimes;
                    strclight_lists.Add(strcLight);
                }

                //mutilchecked
                if (this.chk_Time2.Checked)
                {
                    check_effect_count++;
                    change_time_2 = System.Convert.ToInt32(this.cbb_TimeHour2.SelectedItem.ToString());
                    change_time_4 = System.Convert.ToInt32(this.cbb_TimeMinute2.SelectedItem.ToString());
                    checkstatebetweenlesstimes = (this.track_Time2.Value);

                    DateTime datetime_2 = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, change_time_2, change_time_4, 0);
                    struct_Light strcLight = new struct_Light();
                    strcLight.datetime = datetime_2;
                    strcLight.light = checkstatebetweenlesstimes;
                    strclight_lists.Add(strcLight);
                }

                if (this.chk_Time3.Checked)
                {
                    check_effect_count++;
                    // change_time_1 and change_time_3 are reused for the third entry. The first
                    // entry's values were already copied into its struct_Light.
                    change_time_1 = System.Convert.ToInt32(this.cbb_TimeHour3.SelectedItem.ToString());
                    change_time_3 = System.Convert.ToInt32(this.cbb_TimeMinute3.SelectedItem.ToString());
                    checkstatesmallers = (this.track_Time3.Value);

                    DateTime datetime_3 = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, change_time_1, change_time_3, 0);
                    struct_Light strcLight = new struct_Light();
                    strcLight.datetime = datetime_3;
                    strcLight.light = checkstatesmallers;
                    strclight_lists.Add(strcLight);
                }

                if (this.chk_Time4.Checked)
                {
                    check_effect_count++;
                    change_time_2 = System.Convert.ToInt32(this.cbb_TimeHour4.SelectedItem.ToString());
                    change_time_4 = System.Convert.ToInt32(this.cbb_TimeMinute4.SelectedItem.ToString());
                    checkstatesmalltimes = (this.track_Time4.Value);

                    DateTime datetime_4 = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, change_time_2, change_time_4, 0);
                    struct_Light strcLight = new struct_Light();
                    strcLight.datetime = datetime_4;
                    strcLight.light = checkstatesmalltimes;
                    strclight_lists.Add(strcLight);
                }

                // The builder is chosen by how many entries are checked. The list holds the
                // checked entries in checkbox order 1 to 4.
                if (check_effect_count == 1)
                {
                    // With one entry, that entry's level fills the whole day. The unused levels
                    // are still 0 and are ignored.
                    val = YB_Get_Check_1_Brightness_Val(checkstatebetweentimes, checkstatebetweenlesstimes, checkstatesmallers, checkstatesmalltimes);
                }
                else if (check_effect_count == 2)
                {
                    // The list holds the two entries in checkbox order. The builder itself works
                    // out which time is earlier.
                    val = YB_Get_Check_2_Brightness_Val(strclight_lists, datetime_start);
                }
                else if (check_effect_count == 3)
                {
                    // Three entries go to the builder that also folds equal times into the
                    // two-entry case.
                    val = YB_Get_Check_3_Brightness_Val(strclight_lists, datetime_start);
                }
                else if (check_effect_count == 4)
                {
                    // Four entries are either laid out directly or, when times repeat, reduced to
                    // two or three distinct entries first.
                    val = YB_Get_Check_4_Brightness_Val(strclight_lists, datetime_start);
                }
            }
            else if (this.screen.Obj.light_mode == 2 || this.screen.Obj.light_mode == 3)
            {
                // The 16 lux thresholds are written as little-endian 16-bit values. For example,
                // 1100 (0x044C) becomes 0x4C, 0x04.
                val[0] = (byte)(this.screen.Obj.light_auto_value1 & 0xFF);
                val[1] = (byte)((this.screen.Obj.light_auto_value1 >> 8) & 0xFF);
                val[2] = (byte)(this.screen.Obj.light_auto_value2 & 0xFF);
                val[3] = (byte)((this.screen.Obj.light_auto_value2 >> 8) & 0xFF);
                val[4] = (byte)(this.screen.Obj.light_auto_value3 & 0xFF);
                val[5] = (byte)((this.screen.Obj.light_auto_value3 >> 8) & 0xFF);
                val[6] = (byte)(this.screen.Obj.light_auto_value4 & 0xFF);
                val[7] = (byte)((this.screen.Obj.light_auto_value4 >> 8) & 0xFF);
                val[8] = (byte)(this.screen.Obj.light_auto_value5 & 0xFF);
                val[9] = (byte)((this.screen.Obj.light_auto_value5 >> 8) & 0xFF);
                val[10] = (byte)(this.screen.Obj.light_auto_value6 & 0xFF);
                val[11] = (byte)((this.screen.Obj.light_auto_value6 >> 8) & 0xFF);
                val[12] = (byte)(this.screen.Obj.light_auto_value7 & 0xFF);
                val[13] = (byte)((this.screen.Obj.light_auto_value7 >> 8) & 0xFF);
                val[14] = (byte)(this.screen.Obj.light_auto_value8 & 0xFF);
                val[15] = (byte)((this.screen.Obj.light_auto_value8 >> 8) & 0xFF);
                val[16] = (byte)(this.screen.Obj.light_auto_value9 & 0xFF);
                val[17] = (byte)((this.screen.Obj.light_auto_value9 >> 8) & 0xFF);
                val[18] = (byte)(this.screen.Obj.light_auto_value10 & 0xFF);
                val[19] = (byte)((this.screen.Obj.light_auto_value10 >> 8) & 0xFF);
                val[20] = (byte)(this.screen.Obj.light_auto_value11 & 0xFF);
                val[21] = (byte)((this.screen.Obj.light_auto_value11 >> 8) & 0xFF);
                val[22] = (byte)(this.screen.Obj.light_auto_value12 & 0xFF);
                val[23] = (byte)((this.screen.Obj.light_auto_value12 >> 8) & 0xFF);
                val[24] = (byte)(this.screen.Obj.light_auto_value13 & 0xFF);
                val[25] = (byte)((this.screen.Obj.light_auto_value13 >> 8) & 0xFF);
                val[26] = (byte)(this.screen.Obj.light_auto_value14 & 0xFF);
                val[27] = (byte)((this.screen.Obj.light_auto_value14 >> 8) & 0xFF);
                val[28] = (byte)(this.screen.Obj.light_auto_value15 & 0xFF);
                val[29] = (byte)((this.screen.Obj.light_auto_value15 >> 8) & 0xFF);
                val[30] = (byte)(this.screen.Obj.light_auto_value16 & 0xFF);
                // The spin boxes cap each threshold at 65535, so the two bytes hold it with
                // nothing lost. Threshold 16 at 40000 (0x9C40) becomes 0x40, 0x9C.
                val[31] = (byte)((this.screen.Obj.light_auto_value16 >> 8) & 0xFF);

                // Bytes 32 to 95 are constants that do not depend on any control on this form.
                val[32] = (byte)1;
                val[33] = (byte)0;
                val[34] = (byte)18;
                val[35] = (byte)0;
                val[36] = (byte)35;
                val[37] = (byte)0;
                val[38] = (byte)52;
                val[39] = (byte)0;
                val[40] = (byte)69;
                val[41] = (byte)0;
                val[42] = (byte)86;
                val[43] = (byte)0;
                val[44] = (byte)103;
                val[45] = (byte)0;
                val[46] = (byte)120;
                val[47] = (byte)0;
                val[48] = (byte)137;
                val[49] = (byte)0;
                val[50] = (byte)154;
                val[51] = (byte)0;
                val[52] = (byte)171;
                val[53] = (byte)0;
                val[54] = (byte)188;
                val[55] = (byte)0;
                val[56] = (byte)205;
                val[57] = (byte)0;
                val[58] = (byte)222;
                val[59] = (byte)0;
                val[60] = (byte)239;
                val[61] = (byte)0;
                val[62] = (byte)255;
                val[63] = (byte)0;

                val[64] = (byte)1;
                val[65] = (byte)3;
                val[66] = (byte)5;
                val[67] = (byte)2;
                val[68] = (byte)2;
                val[69] = (byte)0;
                val[70] = (byte)88;
                val[71] = (byte)1;
                val[72] = (byte)16;
                val[73] = (byte)0;//0X10

                val[74] = (byte)3;//eye mode
                val[75] = (byte)0;
                val[76] = (byte)0;
                val[77] = (byte)0;
                val[78] = (byte)0;
                val[79] = (byte)0;
                val[80] = (byte)0;
                val[81] = (byte)0;
                val[82] = (byte)0;
                val[83] = (byte)0;
                val[84] = (byte)0;
                val[85] = (byte)0;
                val[86] = (byte)0;
                val[87] = (byte)0;
                val[88] = (byte)0;
                val[89] = (byte)0;
                val[90] = (byte)0;
                val[91] = (byte)0;
                val[92] = (byte)0;
                val[93] = (byte)0;
                val[94] = (byte)0;
                val[95] = (byte)0;
            }

            // Every path returns 96 bytes. A mode other than 0 to 3 returns all zeros.
            return val;
        }

        /// <summary>
        /// Called only when exactly one entry is checked, and fills all 48 half-hour slots with
        /// that entry's level. It finds the entry by testing the checkboxes in order 1 to 4, so the
        /// argument in that position is the one used. With none checked it returns zeros.
        /// </summary>
        private byte[] YB_Get_Check_1_Brightness_Val(int light_1, int light_2, int light_3, int light_4)
        {
            byte[] val = new byte[96];
            // The branches are tested in checkbox order. When this runs from Get_Brightness_Data,
            // only one box is checked.
            if (this.chk_Time1.Checked)
            {
                for (int i = 0; i < 48; i++)
                {
                    // For level 200 each slot gets 0xC8, 0x00.
                    val[i * 2] = (byte)(light_1 & 0xFF);
                    val[i * 2 + 1] = (byte)((light_1 >> 8) & 0xFF);
                }
            }
            else if (this.chk_Time2.Checked)
            {
                for (int i = 0; i < 48; i++)
                {
                    val[i * 2] = (byte)(light_2 & 0xFF);
                    val[i * 2 + 1] = (byte)((light_2 >> 8) & 0xFF);
                }
            }
            else if (this.chk_Time3.Checked)
            {
                for (int i = 0; i < 48; i++)
                {
                    val[i * 2] = (byte)(light_3 & 0xFF);
                    val[i * 2 + 1] = (byte)((light_3 >> 8) & 0xFF);
                }
            }
            else if (this.chk_Time4.Checked)
            {
                for (int i = 0; i < 48; i++)
                {
                    val[i * 2] = (byte)(light_4 & 0xFF);
                    val[i * 2 + 1] = (byte)((light_4 >> 8) & 0xFF);
                }
            }
            return val;
        }

        /// <summary>
        /// Takes exactly two entries and lays them on 48 half-hour slots counted from
        /// datetime_start. Each entry's level holds from its own time until the other entry's time,
        /// wrapping past midnight. Equal times collapse to a single level.
        /// </summary>
        private byte[] YB_Get_Check_2_Brightness_Val(List<struct_Light> strclight_lists, DateTime datetime_start)
        {
            byte[] val = new byte[96];
            // datetime_mix is the earlier of the two times and datetime_max the later. light_mix
            // and light_max are their levels.
            DateTime datetime_mix, datetime_max;
            int light_mix = 0, light_max = 0;

            // When both entries have the same time there is no switch point. The second entry's
            // level then fills the whole day.
            if (strclight_lists[0].datetime == strclight_lists[1].datetime)
            {
                for (int i = 0; i < 48; i++)
                {
                    // For two entries both at 08:00 with levels 100 and 200, every slot becomes
                    // 200.
                    val[i * 2] = (byte)(strclight_lists[1].light & 0xFF);
                    val[i * 2 + 1] = (byte)((strclight_lists[1].light >> 8) & 0xFF);
                }
            }
            else
            {
                // The two times differ in this branch, so the earlier and the later are always
                // different entries.
                datetime_mix = strclight_lists[0].datetime < strclight_lists[1].datetime ? strclight_lists[0].datetime : strclight_lists[1].datetime;
                datetime_max = strclight_lists[0].datetime > strclight_lists[1].datetime ? strclight_lists[0].datetime : strclight_lists[1].datetime;

                // The slot index is the minutes since midnight divided by 30. For example, 06:30
                // gives 390 / 30 = 13, which writes bytes 26 and 27. Minutes are only ever "00" or
                // "30", so the division is exact.
                int check_mix_count = (int)(datetime_mix - datetime_start).TotalMinutes / 30;
                int check_max_count = (int)(datetime_max - datetime_start).TotalMinutes / 30;

                // The two times differ here, so each entry matches exactly one of the two
                // branches.
                for (int i = 0; i < 2; i++)
                {
                    // The loop gives each entry's level to the earlier or the later time by
                    // comparing the entry's own time.
                    if (strclight_lists[i].datetime == datetime_mix)
                    {
                        light_mix = strclight_lists[i].light;
                    }
                    else if (strclight_lists[i].datetime == datetime_max)
                    {
                        light_max = strclight_lists[i].light;
                    }
                }

                // The hours before the earliest time keep the level of the latest entry, so the
                // schedule wraps across midnight. For example, 06:00→200 and 18:00→50 gives slots
                // 0–11 = 50, slots 12–35 = 200 and slots 36–47 = 50.
                for (int i = 0; i < check_mix_count; i++)
                {
                    val[i * 2] = (byte)(light_max & 0xFF);
                    val[i * 2 + 1] = (byte)((light_max >> 8) & 0xFF);
                }
                // Slots from the earlier time up to, but not including, the later time's slot take
                // the earlier entry's level.
                for (int i = check_mix_count; i < check_max_count; i++)
                {
                    val[i * 2] = (byte)(light_mix & 0xFF);
                    val[i * 2 + 1] = (byte)((light_mix >> 8) & 0xFF);
                }
                // From the later time through slot 47 (23:30) the later entry's level runs, the
                // same level used for the slots before the earlier time.
                for (int i = check_max_count; i < 48; i++)
                {
                    val[i * 2] = (byte)(light_max & 0xFF);
                    val[i * 2 + 1] = (byte)((light_max >> 8) & 0xFF);
                }
            }

            return val;
        }

        /// <summary>
        /// Takes three entries and lays them on 48 half-hour slots in the same wrap-around way as
        /// the two-entry builder. If two or three entries share a time, it keeps only the
        /// later-listed one and hands the rest to the one-level fill or to the two-entry builder.
        /// It is called with the checked entries in checkbox order, or with the distinct entries
        /// picked by the four-entry builder.
        /// </summary>
        private byte[] YB_Get_Check_3_Brightness_Val(List<struct_Light> strclight_lists, DateTime datetime_start)
        {
            byte[] val = new byte[96];
            DateTime datetime_mix, datetime_max, datetime_mid;
            int light_mix = 0;
            int light_max = 0;
            int light_mid = 0;

            // This starts as the caller's list itself. The branches that drop an entry assign a
            // fresh list, so the caller's list is never changed.
            List<struct_Light> strclight_temps = strclight_lists;
            // When all three times are equal, the third entry's level fills the whole day.
            if (strclight_temps[0].datetime == strclight_temps[1].datetime && strclight_temps[1].datetime == strclight_temps[2].datetime)
            {
                for (int i = 0; i < 48; i++)
                {
                    val[i * 2] = (byte)(strclight_lists[2].light & 0xFF);
                    val[i * 2 + 1] = (byte)((strclight_lists[2].light >> 8) & 0xFF);
                }
            }
            else if (strclight_temps[0].datetime == strclight_lists[1].datetime && strclight_lists[0].datetime != strclight_temps[2].datetime)
            {
                // Entries 0 and 1 share a time and entry 2 differs. Entry 1, the later-listed of
                // the pair, is kept with entry 2. For example, 06:00→100, 06:00→180 and 20:00→40
                // become 06:00→180 and 20:00→40.
                strclight_temps = new List<struct_Light>();
                struct_Light temy_light_1 = new struct_Light();
                temy_light_1.datetime = strclight_lists[1].datetime;
                temy_light_1.light = strclight_lists[1].light;
                strclight_temps.Add(temy_light_1);

                struct_Light temy_light_2 = new struct_Light();
                temy_light_2.datetime = strclight_lists[2].datetime;
                temy_light_2.light = strclight_lists[2].light;
                strclight_temps.Add(temy_light_2);

                val = YB_Get_Check_2_Brightness_Val(strclight_temps, datetime_start);
            }
            else if (strclight_temps[0].datetime != strclight_temps[1].datetime && strclight_temps[0].datetime == strclight_temps[2].datetime)
            {
                // Entries 0 and 2 share a time and entry 1 differs. Entry 2 replaces entry 0, and
                // the pair of entries 1 and 2 goes on.
                strclight_temps = new List<struct_Light>();
                struct_Light temy_light_1 = new struct_Light();
                temy_light_1.datetime = strclight_lists[1].datetime;
                temy_light_1.light = strclight_lists[1].light;
                strclight_temps.Add(temy_light_1);

                struct_Light temy_light_2 = new struct_Light();
                temy_light_2.datetime = strclight_lists[2].datetime;
                temy_light_2.light = strclight_lists[2].light;
                strclight_temps.Add(temy_light_2);

                val = YB_Get_Check_2_Brightness_Val(strclight_temps, datetime_start);
            }
            else if (strclight_temps[0].datetime != strclight_temps[1].datetime && strclight_temps[1].datetime == strclight_temps[2].datetime)
            {
                // Entries 1 and 2 share a time and entry 0 differs. Entry 2 is kept with entry 0.
                strclight_temps = new List<struct_Light>();
                struct_Light temy_light_1 = new struct_Light();
                temy_light_1.datetime = strclight_lists[0].datetime;
                temy_light_1.light = strclight_lists[0].light;
                strclight_temps.Add(temy_light_1);

                struct_Light temy_light_2 = new struct_Light();
                temy_light_2.datetime = strclight_lists[2].datetime;
                temy_light_2.light = strclight_lists[2].light;
                strclight_temps.Add(temy_light_2);

                val = YB_Get_Check_2_Brightness_Val(strclight_temps, datetime_start);
            }
            else
            {
                // All three times differ here. The earliest and latest come from pairwise
                // comparisons, and the middle one is the entry strictly between them.
                datetime_mix = strclight_temps[0].datetime < strclight_temps[1].datetime ? strclight_temps[0].datetime : strclight_temps[1].datetime;
                // The second comparison brings in the third entry, so datetime_mix is the earliest
                // of all three. The two lines below do the same for the latest.
                datetime_mix = datetime_mix < strclight_temps[2].datetime ? datetime_mix : strclight_temps[2].datetime;
                datetime_max = strclight_temps[0].datetime > strclight_temps[1].datetime ? strclight_temps[0].datetime : strclight_temps[1].datetime;
                datetime_max = datetime_max > strclight_temps[2].datetime ? datetime_max : strclight_temps[2].datetime;

                // This is a placeholder only. With all three times distinct, the loop below always
                // replaces it with the middle entry.
                datetime_mid = datetime_mix;

                // Each entry matches exactly one branch: the middle test comes first, then the
                // earliest, then the latest.
                for (int i = 0; i < 3; i++)
                {
                    if (strclight_temps[i].datetime < datetime_max && strclight_temps[i].datetime > datetime_mix)
                    {
                        datetime_mid = strclight_temps[i].datetime;
                        light_mid = strclight_temps[i].light;
                    }
                    else if (strclight_temps[i].datetime == datetime_mix)
                    {
                        light_mix = strclight_temps[i].light;
                    }
                    else if (strclight_temps[i].datetime == datetime_max)
                    {
                        light_max = strclight_temps[i].light;
                    }
                }

                int check_mix_count = (int)(datetime_mix - datetime_start).TotalMinutes / 30;
                // For the times 06:00, 12:00 and 20:00 these counts are 12, 24 and 40.
                int check_mid_count = (int)(datetime_mid - datetime_start).TotalMinutes / 30;
                int check_max_count = (int)(datetime_max - datetime_start).TotalMinutes / 30;

                // The layout follows the two-entry case. The latest level runs up to the earliest
                // time and from the latest time to 23:30. The other levels apply between their own
                // start and the next start. For example, 06:00→200, 12:00→150 and 20:00→30 gives
                // slots 0–11 = 30, 12–23 = 200, 24–39 = 150 and 40–47 = 30.
                for (int i = 0; i < check_mix_count; i++)
                {
                    val[i * 2] = (byte)(light_max & 0xFF);
                    val[i * 2 + 1] = (byte)((light_max >> 8) & 0xFF);
                }
                // Slots from the earliest time up to the middle time take the earliest entry's
                // level. The next loop covers the middle time up to the latest.
                for (int i = check_mix_count; i < check_mid_count; i++)
                {
                    val[i * 2] = (byte)(light_mix & 0xFF);
                    val[i * 2 + 1] = (byte)((light_mix >> 8) & 0xFF);
                }
                for (int i = check_mid_count; i < check_max_count; i++)
                {
                    val[i * 2] = (byte)(light_mid & 0xFF);
                    val[i * 2 + 1] = (byte)((light_mid >> 8) & 0xFF);
                }
                for (int i = check_max_count; i < 48; i++)
                {
                    val[i * 2] = (byte)(light_max & 0xFF);
                    val[i * 2 + 1] = (byte)((light_max >> 8) & 0xFF);
                }
            }

            return val;
        }

        /// <summary>
        /// Takes four entries. When all four times differ, it lays them out directly in the
        /// wrap-around pattern. When all are equal, the last level fills the day. Otherwise
        /// duplicate times are dropped and the two- or three-entry builder finishes the job.
        /// </summary>
        private byte[] YB_Get_Check_4_Brightness_Val(List<struct_Light> strclight_lists, DateTime datetime_start)
        {
            byte[] val = new byte[96];
            DateTime datetime_mix, datetime_mid, datetime_mid_less, datetime_max;
            int light_mix = 0;
            int light_mid = 0;
            int light_mid_less = 0;
            int light_max = 0;

            List<struct_Light> strclight_temps = strclight_lists;
            // datetime_temps holds the same value as datetime_start and is passed on to the
            // smaller builders.
            DateTime datetime_temps = datetime_start;

            // When all four times are equal, the fourth entry's level fills the whole day.
            if (strclight_temps[0].datetime == strclight_temps[1].datetime && strclight_temps[0].datetime == strclight_temps[2].datetime && strclight_temps[0].datetime == strclight_temps[3].datetime)
            {
                for (int i = 0; i < 48; i++)
                {
                    val[i * 2] = (byte)(strclight_temps[3].light & 0xFF);
                    val[i * 2 + 1] = (byte)((strclight_temps[3].light >> 8) & 0xFF);
                }
            }
            else if (strclight_temps[0].datetime != strclight_temps[1].datetime
                 && strclight_temps[0].datetime != strclight_temps[2].datetime
                 && strclight_temps[0].datetime != strclight_temps[3].datetime

                 && strclight_temps[1].datetime != strclight_temps[2].datetime
                 && strclight_temps[1].datetime != strclight_temps[3].datetime
                 && strclight_temps[2].datetime != strclight_temps[3].datetime
                )
            {
                // All four times differ in this branch, so exactly one entry is earliest, one is
                // latest and two lie between.
                datetime_mix = strclight_temps[0].datetime < strclight_temps[1].datetime ? strclight_temps[0].datetime : strclight_temps[1].datetime;
                datetime_mix = datetime_mix < strclight_temps[2].datetime ? datetime_mix : strclight_temps[2].datetime;
                datetime_mix = datetime_mix < strclight_temps[3].datetime ? datetime_mix : strclight_temps[3].datetime;

                datetime_max = strclight_temps[0].datetime > strclight_temps[1].datetime ? strclight_temps[0].datetime : strclight_temps[1].datetime;
                datetime_max = datetime_max > strclight_temps[2].datetime ? datetime_max : strclight_temps[2].datetime;
                datetime_max = datetime_max > strclight_temps[3].datetime ? datetime_max : strclight_temps[3].datetime;

                datetime_mid = datetime_mix;
                datetime_mid_less = datetime_max;

                // The two entries that are neither earliest nor latest are collected here. They
                // are then ordered so that datetime_mid comes before datetime_mid_less.
                List<struct_Light> strclight_temp = new List<struct_Light>();

                for (int i = 0; i < 4; i++)
                {
                    if (strclight_temps[i].datetime == datetime_mix)
                    {
                        light_mix = strclight_temps[i].light;
                    }
                    else if (strclight_temps[i].datetime == datetime_max)
                    {
                        light_max = strclight_temps[i].light;
                    }
                    // Since all times are distinct, exactly two entries land in strclight_temp,
                    // which the next lines index as 0 and 1.
                    if (strclight_temps[i].datetime != datetime_max && strclight_temps[i].datetime != datetime_mix)
                    {
                        strclight_temp.Add(strclight_temps[i]);
                    }
                }

                // strclight_temp keeps checkbox order, so datetime_mid can still be later than
                // datetime_mid_less until the swap below.
                datetime_mid = strclight_temp[0].datetime;
                light_mid = strclight_temp[0].light;
                datetime_mid_less = strclight_temp[1].datetime;
                light_mid_less = strclight_temp[1].light;

                // This swaps the two middle entries so the fill loops below always run forwards in
                // time.
                if (datetime_mid > datetime_mid_less)
                {
                    DateTime datetime_temp = datetime_mid_less;
                    int light_temp = light_mid_less;

                    datetime_mid_less = datetime_mid;
                    light_mid_less = light_mid;

                    datetime_mid = datetime_temp;
                    light_mid = light_temp;
                }
                // For example, 00:00→100, 06:00→200, 12:00→150 and 18:00→50 give counts 0, 12, 24
                // and 36. That yields slots 0–11 = 100, 12–23 = 200, 24–35 = 150 and 36–47 = 50,
                // and the first loop runs zero times.
                int check_mix_count = (int)(datetime_mix - datetime_start).TotalMinutes / 30;
                int check_mid_count = (int)(datetime_mid - datetime_start).TotalMinutes / 30;
                int check_mid_less_count = (int)(datetime_mid_less - datetime_start).TotalMinutes / 30;
                int check_max_count = (int)(datetime_max - datetime_start).TotalMinutes / 30;

                // The latest level runs before the earliest time and after the latest one. Each
                // other level runs from its own start up to the next start.
                for (int i = 0; i < check_mix_count; i++)
                {
                    val[i * 2] = (byte)(light_max & 0xFF);
                    val[i * 2 + 1] = (byte)((light_max >> 8) & 0xFF);
                }

                // Slots from the earliest time up to the first middle time take the earliest
                // entry's level.
                for (int i = check_mix_count; i < check_mid_count; i++)
                {
                    val[i * 2] = (byte)(light_mix & 0xFF);
                    val[i * 2 + 1] = (byte)((light_mix >> 8) & 0xFF);
                }

                // The first middle entry's level runs until the second middle time.
                for (int i = check_mid_count; i < check_mid_less_count; i++)
                {
                    val[i * 2] = (byte)(light_mid & 0xFF);
                    val[i * 2 + 1] = (byte)((light_mid >> 8) & 0xFF);
                }

                // The second middle level runs until the latest time.
                for (int i = check_mid_less_count; i < check_max_count; i++)
                {
                    val[i * 2] = (byte)(light_mid_less & 0xFF);
                    val[i * 2 + 1] = (byte)((light_mid_less >> 8) & 0xFF);
                }

                for (int i = check_max_count; i < 48; i++)
                {
                    // Here the high byte of each slot keeps the 0 the array was created with. The
                    // track bars limit levels to 255.
                    val[i * 2] =  (byte)(light_max);
                }
            }
            else
            {
                // Entries sharing a time keep only the later one, as in the other builders.
                List<struct_Light> strclight_uniques = new List<struct_Light>();
                // An entry is kept unless a later entry has the same time. For 06:00, 06:00, 12:00
                // and 18:00 the second, third and fourth entries survive. For 06:00, 06:00, 06:00
                // and 18:00 only the third and fourth survive.
                for (int i = 0; i < 4; i++)
                {
                    bool is_later_same = false;
                    for (int j = i + 1; j < 4; j++)
                    {
                        if (strclight_temps[j].datetime == strclight_temps[i].datetime)
                        {
                            is_later_same = true;
                        }
                    }
                    if (!is_later_same)
                    {
                        strclight_uniques.Add(strclight_temps[i]);
                    }
                }
                // The all-equal and all-distinct cases are handled above, so two or three entries
                // remain here.
                if (strclight_uniques.Count == 2)
                {
                    val = YB_Get_Check_2_Brightness_Val(strclight_uniques, datetime_temps);
                }
                else
                {
                    val = YB_Get_Check_3_Brightness_Val(strclight_uniques, datetime_temps);
                }
            }
            return val;
        }

        #endregion
        #region ---checkBox_times---

        /// <summary>
        /// All four rows follow the same pattern: the box enables or disables the row's hour,
        /// minute, track bar and spin box. Values in a disabled row are kept and still saved by
        /// Save_Brightness, but Get_Brightness_Data skips the row.
        /// </summary>
        private void chkBox_time_1_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chk_Time1.Checked)
            {
                this.cbb_TimeHour1.Enabled = true;
                this.cbb_TimeMinute1.Enabled = true;
                this.track_Time1.Enabled = true;
                this.numUpDown_time_1.Enabled = true;
            }
            else
            {
                this.cbb_TimeHour1.Enabled = false;
                this.cbb_TimeMinute1.Enabled = false;
                this.track_Time1.Enabled = false;
                this.numUpDown_time_1.Enabled = false;
            }
        }

        /// <summary>
        /// Same pattern as the first row, for entry 2.
        /// </summary>
        private void chkBox_time_2_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chk_Time2.Checked)
            {
                this.cbb_TimeHour2.Enabled = true;
                this.cbb_TimeMinute2.Enabled = true;
                this.track_Time2.Enabled = true;
                this.numUpDown_time_2.Enabled = true;
            }
            else
            {
                this.cbb_TimeHour2.Enabled = false;
                this.cbb_TimeMinute2.Enabled = false;
                this.track_Time2.Enabled = false;
                this.numUpDown_time_2.Enabled = false;
            }

        }

        /// <summary>
        /// Same pattern, for entry 3.
        /// </summary>
        private void chkBox_time_3_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chk_Time3.Checked)
            {
                this.cbb_TimeHour3.Enabled = true;
                this.cbb_TimeMinute3.Enabled = true;
                this.track_Time3.Enabled = true;
                this.numUpDown_time_3.Enabled = true;
            }
            else
            {
                this.cbb_TimeHour3.Enabled = false;
                this.cbb_TimeMinute3.Enabled = false;
                this.track_Time3.Enabled = false;
                this.numUpDown_time_3.Enabled = false;
            }
        }

        /// <summary>
        /// Same pattern, for entry 4.
        /// </summary>
        private void chkBox_time_4_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chk_Time4.Checked)
            {
                this.cbb_TimeHour4.Enabled = true;
                this.cbb_TimeMinute4.Enabled = true;
                this.track_Time4.Enabled = true;
                this.numUpDown_time_4.Enabled = true;
            }
            else
            {
                this.cbb_TimeHour4.Enabled = false;
                this.cbb_TimeMinute4.Enabled = false;
                this.track_Time4.Enabled = false;
                this.numUpDown_time_4.Enabled = false;
            }
        }

        /// <summary>
        /// This flag is true only while radbtn_Auto_Default_CheckedChanged is filling the spin
        /// boxes.
        /// </summary>
        bool _is_updating = false;

        /// <summary>
        /// These hour defaults are replaced by the stored values in Init_Control_Value.
        /// </summary>
        int _time_hour_1_index = 0;
        int _time_hour_2_index = 6;
        int _time_hour_3_index = 12;
        int _time_hour_4_index = 16;

        #endregion

        #region Show_CheckBox

        private void combox_time_1_hour_DropDownClosed(object sender, EventArgs e)
        {
        }

        private void combox_time_2_hour_DropDownClosed(object sender, EventArgs e)
        {
        }

        private void combox_time_3_hour_DropDownClosed(object sender, EventArgs e)
        {
        }

        private void combox_time_4_hour_DropDownClosed(object sender, EventArgs e)
        {
        }

        #endregion

        #region trackBar_time

        /// <summary>
        /// Scroll is raised only by the user moving the slider, so the spin box update here cannot
        /// come back through this handler. The spin box's ValueChanged then writes the same value
        /// to the track bar.
        /// </summary>
        private void trackBar_time_1_Scroll(object sender, EventArgs e)
        {
            int val = this.track_Time1.Value;
            this.numUpDown_time_1.Value = val;
        }

        private void trackBar_time_2_Scroll(object sender, EventArgs e)
        {
            int val = this.track_Time2.Value;
            this.numUpDown_time_2.Value = val;
        }

        private void trackBar_time_3_Scroll(object sender, EventArgs e)
        {
            int val = this.track_Time3.Value;
            this.numUpDown_time_3.Value = val;
        }

        private void trackBar_time_4_Scroll(object sender, EventArgs e)
        {
            int val = this.track_Time4.Value;
            this.numUpDown_time_4.Value = val;
        }

        #endregion

        #region numUpDwon_time

        /// <summary>
        /// The spin box and the track bar share the range 1 to 255, so this assignment is always in
        /// range.
        /// </summary>
        private void numUpDown_time_1_ValueChanged(object sender, EventArgs e)
        {
            int val = (int)this.numUpDown_time_1.Value;
            this.track_Time1.Value = val;
        }

        private void numUpDown_time_2_ValueChanged(object sender, EventArgs e)
        {
            int val = (int)this.numUpDown_time_2.Value;
            this.track_Time2.Value = val;
        }

        private void numUpDown_time_3_ValueChanged(object sender, EventArgs e)
        {
            int val = (int)this.numUpDown_time_3.Value;
            this.track_Time3.Value = val;
        }

        private void numUpDown_time_4_ValueChanged(object sender, EventArgs e)
        {
            int val = (int)this.numUpDown_time_4.Value;
            this.track_Time4.Value = val;
        }

        #endregion

        #region ---manual_time---

        /// <summary>
        /// The manual pair uses the same two-way sync as the timed rows.
        /// </summary>
        private void trackBar_Manual_time_1_Scroll(object sender, EventArgs e)
        {
            int val = this.trackBar_Manual.Value;
            this.numUpDown_Manual_time_1.Value = val;
        }

        /// <summary>
        /// Both controls allow 1 to 255, so the value always fits the track bar.
        /// </summary>
        private void numUpDown_Manual_time_1_ValueChanged(object sender, EventArgs e)
        {
            int val = (int)this.numUpDown_Manual_time_1.Value;
            this.trackBar_Manual.Value = val;
        }

        #endregion

        #region ButtonCommand

        /// <summary>
        /// GetBrightness must run first. It saves the form to screen.Obj and fills mode, lightVal
        /// and MFCBrightness, which the caller or the worker then reads.
        /// </summary>
        private void btn_light_manual_setup_Click(object sender, EventArgs e)
        {
            this.GetBrightness();
            // This value is taken from the manual spin box even when another tab is active.
            this.ligth = (int)this.numUpDown_Manual_time_1.Value;

            // In group mode the dialog closes with OK. The caller reads mode, lightVal, ligth and
            // MFCBrightness.
            if (this.isGroupSend)
            {
                // Setting DialogResult on a modal form closes it, so nothing is sent from here.
                this.DialogResult = DialogResult.OK;

                return;
            }

            // The form is disabled while sending. OnRunwWorkerCompleted or an error path enables
            // it again.
            this.OnResetButtonEnable(false);
            // The ScreenNode goes into the shared send info. The worker reads it back from the
            // argument array.
            this.screensendinfo.ScreenInfo = this.screen;
            this.screensendinfo.ThreadType = LedCommThreadType.Brightness;
            // OnDoWorkAnimate reads the entries at positions 1 and 2 of this array, so their order
            // must stay as it is.
            var work_args = new object[] { this.screensendinfo.ThreadType, this.screensendinfo, this.MFCBrightness };
            // A click while a send is still running is ignored.
            if (!this.bgWorker.IsBusy) { this.bgWorker.RunWorkerAsync(work_args); }
        }

        #endregion

        #region BackgroundWork

        /// <summary>
        /// Runs on a worker thread. It passes the screen, the mode, the 96-byte payload and the VMF
        /// settings to OnAdjustBrightness. Any exception is caught, logged and followed by enabling
        /// the form again, so RunWorkerCompleted sees no error.
        /// </summary>
        private void OnDoWorkAnimate(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                // The worker runs on a pool thread that does not take the UI culture, so the
                // culture is set again here for any localized messages.
                System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                BackgroundWorker worker = sender as BackgroundWorker;
                // Brightness is the only thread type this form sets, on each Setup click.
                if (this.screensendinfo.ThreadType == LedCommThreadType.Brightness)
                {
                    var screenInfo = (ScreenSendInfo)((Object[])e.Argument)[1];//参数1
                    var vmf = (srt_MfcBrightness)((Object[])e.Argument)[2];//参数2
                    // mode and lightVal were set on the UI thread before the worker started and
                    // are not changed while it runs.
                    this.setupUtils.OnAdjustBrightness(screenInfo, this.mode, this.lightVal,vmf);
                }
            }
            catch (Exception ex)
            {
                // OnResetButtonEnable marshals itself to the UI thread, so it can be called from
                // the worker.
                this.OnResetButtonEnable(true);
                // Only the exception message is logged.
                logger.ErrorFormat("OnDoWorkAnimate >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Runs for each ReportProgress call made from OnCommShowNoticeMessage. The label update is
        /// queued with BeginInvoke, so this handler does not wait for it.
        /// </summary>
        private void OnUpdatePropress(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                MethodInvoker action = delegate
                {
                    // UserState carries the notice text. A null state leaves the label as it was.
                    this.toolStripStatusLabel.Text = e.UserState != null ? e.UserState.ToString() : this.toolStripStatusLabel.Text;
                };

                // The delegate uses this form's members, so its Target is this form. The status
                // update is dropped once the dialog has been cancelled.
                if (action.Target is BrightnessForm)
                {
                    BrightnessForm form = (BrightnessForm)action.Target;
                    if (form.DialogResult == DialogResult.Cancel)
                    {
                        return;
                    }
                }
                else
                {
                    // Queued to the UI thread without waiting.
                    this.BeginInvoke(action);
                    return;
                }
                this.BeginInvoke(action);
            }
            catch (Exception ex)
            { logger.ErrorFormat("OnUpdatePropress >> ERROR>{0:s}", ex.Message); }
        }

        /// <summary>
        /// Enables the form again once the send has ended, whether it worked or not. As in the
        /// progress handler, a dialog whose DialogResult is Cancel gets no update.
        /// </summary>
        private void OnRunwWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                MethodInvoker action = delegate
                {
                    this.OnResetButtonEnable(true);
                };

                if (action.Target is BrightnessForm)
                {
                    BrightnessForm form = (BrightnessForm)action.Target;
                    if (form.DialogResult == DialogResult.Cancel)
                    {
                        return;
                    }
                }
                else
                {
                    this.BeginInvoke(action);
                    return;
                }
                this.BeginInvoke(action);
            }
            catch (Exception ex)
            {
                // An exception while queueing still enables the form directly.
                this.OnResetButtonEnable(true);
                logger.ErrorFormat("OnRunwWorkerCompleted >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Raised by setupUtils during a send. message becomes the status text, and processVal is
        /// the reported progress value.
        /// </summary>
        private void OnCommShowNoticeMessage(string csguid, string ip, string message, int processVal, object returnInfo)
        {
            try
            {
                // While the worker runs, messages go through ReportProgress so that they reach the
                // status label on the UI thread. Otherwise the label is set directly.
                if (this.bgWorker.IsBusy)
                {
                    // ReportProgress hands the message to OnUpdatePropress as UserState.
                    this.bgWorker.ReportProgress(processVal, message);
                }
                else
                {
                    this.toolStripStatusLabel.Text = message;
                }
            }
            catch (Exception ex)
            {
                this.OnResetButtonEnable(true);
                logger.ErrorFormat("OnCommShowNoticeMessage >> ERROR>{0:s}", ex.Message);
            }
        }

        #endregion

        #region private

        private void OnClose(object sender, EventArgs e)
        {
            // Values that the auto spin boxes have already written to screen.Obj stay there after
            // the dialog closes.
            this.Close();
        }

        /// <summary>
        /// Captures the form state in a fixed order. First it gets the mode code from the tab. Then
        /// Save_Brightness copies every control into screen.Obj, Get_Brightness_Data builds the
        /// payload from screen.Obj, and on the auto tab the VMF struct is built from the spin
        /// boxes.
        /// </summary>
        private void GetBrightness()
        {
            this.mode = this.YB_Get_Brightness_Mode();
            this.Save_Brightness(this.mode);
            // This must follow Save_Brightness, because the payload builder reads light_mode and
            // the levels from screen.Obj.
            this.lightVal = this.Get_Brightness_Data();

            // The VMF settings are rebuilt only on the auto tab. On the other tabs, MFCBrightness
            // keeps whatever it held before.
            if (this.tabControl_Brightness.SelectedIndex == 2)
            {
                // A new struct is built each time, so values from an earlier capture do not carry
                // over.
                srt_MfcBrightness tempMFCBrightness = new srt_MfcBrightness();
                if (radbtn_Auto_Default.Checked)
                {
                    // Default and Custom both give BRI_Auto 1. With neither checked, the new
                    // struct keeps its initial value.
                    tempMFCBrightness.BRI_Auto = (byte)1;
                }
                else if (radbtn_Auto_Custom.Checked)
                {
                    tempMFCBrightness.BRI_Auto = (byte)1;
                }

                // This replaces the BRI_Auto value set above.
                if (this.screen.Obj.potocol_version == (int)Protocol_G2.Protocol_Second && this.vmfCheckBox.Checked == false)
                {
                    tempMFCBrightness.BRI_Auto = 10;//第二协议不选vmf 应该命令10 亮度单独设置
                }
              
                // Spin boxes 1 to 16 map to BRI_Value0 to BRI_Value15 in order.
                tempMFCBrightness.BRI_Value0 = (int)this.num_AutoBright1.Value;
                tempMFCBrightness.BRI_Value1 = (int)this.num_AutoBright2.Value;
                tempMFCBrightness.BRI_Value2 = (int)this.num_AutoBright3.Value;
                tempMFCBrightness.BRI_Value3 = (int)this.num_AutoBright4.Value;

                tempMFCBrightness.BRI_Value4 = (int)this.num_AutoBright5.Value;
                tempMFCBrightness.BRI_Value5 = (int)this.num_AutoBright6.Value;
                tempMFCBrightness.BRI_Value6 = (int)this.num_AutoBright7.Value;
                tempMFCBrightness.BRI_Value7 = (int)this.num_AutoBright8.Value;

                tempMFCBrightness.BRI_Value8 = (int)this.num_AutoBright9.Value;
                tempMFCBrightness.BRI_Value9 = (int)this.num_AutoBright10.Value;
                tempMFCBrightness.BRI_Value10 = (int)this.num_AutoBright11.Value;
                tempMFCBrightness.BRI_Value11 = (int)this.num_AutoBright12.Value;

                tempMFCBrightness.BRI_Value12 = (int)this.num_AutoBright13.Value;
                tempMFCBrightness.BRI_Value13 = (int)this.num_AutoBright14.Value;
                tempMFCBrightness.BRI_Value14 = (int)this.num_AutoBright15.Value;
                tempMFCBrightness.BRI_Value15 = (int)this.num_AutoBright16.Value;

                // Replaces the earlier value, and only on this tab.
                MFCBrightness = tempMFCBrightness;
            }
        }

        #endregion

        #region Group

        /// <summary>
        /// Captures the settings, lets the user choose screens, and hands the mode, the payload and
        /// the VMF settings to the group send form.
        /// </summary>
        private void OnGroupSetup(object sender, EventArgs e)
        {
            // This also writes the settings into screen.Obj before any screen is chosen, so
            // cancelling the picker still leaves them saved there.
            this.GetBrightness();

            // Screens are picked first. The settings captured above are then handed to the group
            // sender, and an existing GroupForm is reused when there is one.
            ScreenForm fm = new ScreenForm(ScreenNodes, null, 0);
            fm.Text = "";
            fm.Icon = this.Icon;
            // A cancelled picker sends nothing.
            if (fm.ShowDialog() == DialogResult.OK)
            {
                // When the main form has no group form, a new one is made for this send and shown
                // modally.
                if (GobalData.MainForm.GroupForm == null)
                {
                    GroupManageView.GroupSendForm fGroup = new GroupManageView.GroupSendForm();
                    // Config receives the chosen screens and the Brightness thread type. The mode
                    // and payload go in as ThreadTypeMode and ThreadTypeData.
                    fGroup.Config(fm.Screens, LedCommThreadType.Brightness, null);
                    fGroup.ThreadTypeMode = this.mode;
                    fGroup.ThreadTypeData = this.lightVal;
                    fGroup.Icon = this.Icon;
                    fGroup.VMF = MFCBrightness;//mfc虚拟亮度设置
                    fGroup.ShowDialog();
                }
                else
                {
                    // The existing group form is set up again with the new screens and data before
                    // it is shown.
                    GobalData.MainForm.GroupForm.Config(fm.Screens, LedCommThreadType.Brightness, null);
                    GobalData.MainForm.GroupForm.ThreadTypeMode = this.mode;
                    GobalData.MainForm.GroupForm.ThreadTypeData = this.lightVal;
                    GobalData.MainForm.GroupForm.Icon = this.Icon;
                    GobalData.MainForm.GroupForm.VMF = MFCBrightness;//mfc虚拟亮度设置
                    GobalData.MainForm.GroupForm.ShowDialog();
                }
            }
        }

        #endregion

        #region Auto_Brightness
        /// <summary>
        /// The Default radio's CheckedChanged runs whenever it gains or loses the check, so
        /// switching to Custom also lands here. Default loads the fixed curve into the 16 spin
        /// boxes, and Custom loads the stored thresholds. Either way, the boxes become editable
        /// only for Custom.
        /// </summary>
        private void radbtn_Auto_Default_CheckedChanged(object sender, EventArgs e)
        {
            // This flag stops the shared ValueChanged handler from copying half-filled values into
            // screen.Obj while all 16 boxes are being set. The chart still redraws on each change.
            this._is_updating = true;
            // Checked holds the Default radio's new state.
            if (this.radbtn_Auto_Default.Checked)
            {
                // The fixed default curve, the same values the designer puts in the boxes.
                this.num_AutoBright1.Value = 10;
                this.num_AutoBright2.Value = 24;
                this.num_AutoBright3.Value = 60;
                this.num_AutoBright4.Value = 148;

                this.num_AutoBright5.Value = 280;
                this.num_AutoBright6.Value = 437;
                this.num_AutoBright7.Value = 550;
                this.num_AutoBright8.Value = 693;

                this.num_AutoBright9.Value = 873;
                this.num_AutoBright10.Value = 1100;
                this.num_AutoBright11.Value = 1793;
                this.num_AutoBright12.Value = 3336;

                this.num_AutoBright13.Value = 6207;
                this.num_AutoBright14.Value = 11551;
                this.num_AutoBright15.Value = 21495;
                this.num_AutoBright16.Value = 40000;
                // The curve is drawn once more here. The shared ValueChanged handler has already
                // redrawn after each value that changed.
                this.Show_AutoBright_Chart();
            }
            else
            {
                // A stored 0 means unset and falls back to the default curve point. The spin boxes
                // start at 1, and 0 would throw.
                this.num_AutoBright1.Value = this.screen.Obj.light_auto_value1 == 0 ? 10 : this.screen.Obj.light_auto_value1;
                this.num_AutoBright2.Value = this.screen.Obj.light_auto_value2 == 0 ? 24 : this.screen.Obj.light_auto_value2;
                this.num_AutoBright3.Value = this.screen.Obj.light_auto_value3 == 0 ? 60 : this.screen.Obj.light_auto_value3;
                this.num_AutoBright4.Value = this.screen.Obj.light_auto_value4 == 0 ? 148 : this.screen.Obj.light_auto_value4;

                this.num_AutoBright5.Value = this.screen.Obj.light_auto_value5 == 0 ? 280 : this.screen.Obj.light_auto_value5;
                this.num_AutoBright6.Value = this.screen.Obj.light_auto_value6 == 0 ? 437 : this.screen.Obj.light_auto_value6;
                this.num_AutoBright7.Value = this.screen.Obj.light_auto_value7 == 0 ? 550 : this.screen.Obj.light_auto_value7;
                this.num_AutoBright8.Value = this.screen.Obj.light_auto_value8 == 0 ? 693 : this.screen.Obj.light_auto_value8;

                this.num_AutoBright9.Value = this.screen.Obj.light_auto_value9 == 0 ? 873 : this.screen.Obj.light_auto_value9;
                this.num_AutoBright10.Value = this.screen.Obj.light_auto_value10 == 0 ? 1100 : this.screen.Obj.light_auto_value10;
                this.num_AutoBright11.Value = this.screen.Obj.light_auto_value11 == 0 ? 1793 : this.screen.Obj.light_auto_value11;
                this.num_AutoBright12.Value = this.screen.Obj.light_auto_value12 == 0 ? 3336 : this.screen.Obj.light_auto_value12;

                this.num_AutoBright13.Value = this.screen.Obj.light_auto_value13 == 0 ? 6207 : this.screen.Obj.light_auto_value13;
                this.num_AutoBright14.Value = this.screen.Obj.light_auto_value14 == 0 ? 11551 : this.screen.Obj.light_auto_value14;
                this.num_AutoBright15.Value = this.screen.Obj.light_auto_value15 == 0 ? 21495 : this.screen.Obj.light_auto_value15;
                this.num_AutoBright16.Value = this.screen.Obj.light_auto_value16 == 0 ? 40000 : this.screen.Obj.light_auto_value16;
                this.Show_AutoBright_Chart();
            }

            // Only the custom curve can be edited. The default curve is read-only.
            this.num_AutoBright1.Enabled = this.radbtn_Auto_Custom.Checked;
            this.num_AutoBright2.Enabled = this.radbtn_Auto_Custom.Checked;
            this.num_AutoBright3.Enabled = this.radbtn_Auto_Custom.Checked;
            this.num_AutoBright4.Enabled = this.radbtn_Auto_Custom.Checked;

            this.num_AutoBright5.Enabled = this.radbtn_Auto_Custom.Checked;
            this.num_AutoBright6.Enabled = this.radbtn_Auto_Custom.Checked;
            this.num_AutoBright7.Enabled = this.radbtn_Auto_Custom.Checked;
            this.num_AutoBright8.Enabled = this.radbtn_Auto_Custom.Checked;

            this.num_AutoBright9.Enabled = this.radbtn_Auto_Custom.Checked;
            this.num_AutoBright10.Enabled = this.radbtn_Auto_Custom.Checked;
            this.num_AutoBright11.Enabled = this.radbtn_Auto_Custom.Checked;
            this.num_AutoBright12.Enabled = this.radbtn_Auto_Custom.Checked;

            this.num_AutoBright13.Enabled = this.radbtn_Auto_Custom.Checked;
            this.num_AutoBright14.Enabled = this.radbtn_Auto_Custom.Checked;
            this.num_AutoBright15.Enabled = this.radbtn_Auto_Custom.Checked;
            this.num_AutoBright16.Enabled = this.radbtn_Auto_Custom.Checked;
            // Cleared so that later user edits reach screen.Obj.
            this._is_updating = false;
        }

        /// <summary>
        /// Series[0] is the spline series "Auto_Bright" created by the designer.
        /// </summary>
        private void Show_AutoBright_Chart()
        {
            // The chart is rebuilt from the spin boxes each time. Each point is (lux threshold,
            // level 1 to 16).
            this.chart_Auto.Series[0].Points.Clear();
            // Points are added in level order and are not sorted by lux, so the spline follows the
            // spin boxes as entered.
            this.chart_Auto.Series[0].Points.AddXY(this.num_AutoBright1.Value, 1);
            this.chart_Auto.Series[0].Points.AddXY(this.num_AutoBright2.Value, 2);
            this.chart_Auto.Series[0].Points.AddXY(this.num_AutoBright3.Value, 3);
            this.chart_Auto.Series[0].Points.AddXY(this.num_AutoBright4.Value, 4);

            this.chart_Auto.Series[0].Points.AddXY(this.num_AutoBright5.Value, 5);
            this.chart_Auto.Series[0].Points.AddXY(this.num_AutoBright6.Value, 6);
            this.chart_Auto.Series[0].Points.AddXY(this.num_AutoBright7.Value, 7);
            this.chart_Auto.Series[0].Points.AddXY(this.num_AutoBright8.Value, 8);

            this.chart_Auto.Series[0].Points.AddXY(this.num_AutoBright9.Value, 9);
            this.chart_Auto.Series[0].Points.AddXY(this.num_AutoBright10.Value, 10);
            this.chart_Auto.Series[0].Points.AddXY(this.num_AutoBright11.Value, 11);
            this.chart_Auto.Series[0].Points.AddXY(this.num_AutoBright12.Value, 12);

            this.chart_Auto.Series[0].Points.AddXY(this.num_AutoBright13.Value, 13);
            this.chart_Auto.Series[0].Points.AddXY(this.num_AutoBright14.Value, 14);
            this.chart_Auto.Series[0].Points.AddXY(this.num_AutoBright15.Value, 15);
            this.chart_Auto.Series[0].Points.AddXY(this.num_AutoBright16.Value, 16);
        }

        /// <summary>
        /// All 16 spin boxes share this handler, so it copies every threshold, not only the one
        /// that changed.
        /// </summary>
        private void num_AutoBright1_ValueChanged(object sender, EventArgs e)
        {
            // Redraws even during a bulk update, so the chart follows each value as it is set.
            this.Show_AutoBright_Chart();

            // The chart is already updated above, so only the copy into screen.Obj is skipped.
            if (this._is_updating)
            {
                return;
            }

            // Thresholds go into screen.Obj at once on each edit, before Setup is pressed.
            this.screen.Obj.light_auto_value1 = (int)this.num_AutoBright1.Value;
            this.screen.Obj.light_auto_value2 = (int)this.num_AutoBright2.Value;
            this.screen.Obj.light_auto_value3 = (int)this.num_AutoBright3.Value;
            this.screen.Obj.light_auto_value4 = (int)this.num_AutoBright4.Value;

            this.screen.Obj.light_auto_value5 = (int)this.num_AutoBright5.Value;
            this.screen.Obj.light_auto_value6 = (int)this.num_AutoBright6.Value;
            this.screen.Obj.light_auto_value7 = (int)this.num_AutoBright7.Value;
            this.screen.Obj.light_auto_value8 = (int)this.num_AutoBright8.Value;

            this.screen.Obj.light_auto_value9 = (int)this.num_AutoBright9.Value;
            this.screen.Obj.light_auto_value10 = (int)this.num_AutoBright10.Value;
            this.screen.Obj.light_auto_value11 = (int)this.num_AutoBright11.Value;
            this.screen.Obj.light_auto_value12 = (int)this.num_AutoBright12.Value;

            this.screen.Obj.light_auto_value13 = (int)this.num_AutoBright13.Value;
            this.screen.Obj.light_auto_value14 = (int)this.num_AutoBright14.Value;
            this.screen.Obj.light_auto_value15 = (int)this.num_AutoBright15.Value;
            this.screen.Obj.light_auto_value16 = (int)this.num_AutoBright16.Value;
        }
        #endregion

        #region Save_Brightness

        /// <summary>
        /// Hours and minutes are stored as combo indexes, not as text. Auto mode 0 means default
        /// and 1 means custom. The thresholds are saved whatever the active tab is.
        /// </summary>
        private void Save_Brightness(int mode)
        {
            // mode comes from YB_Get_Brightness_Mode, so light_mode ends up 0 to 3, and
            // Get_Brightness_Data reads it right after.
            this.screen.Obj.light_mode = mode;
            // The manual level is saved whatever the active tab is.
            this.screen.Obj.light_manual = this.trackBar_Manual.Value;

            // Enable flags are stored through the string helper, the reverse of the
            // OnConvertStringToBool call used on load.
            this.screen.Obj.light_enable_time_1 = FormPublicMethod.OnConvertBoolToString(this.chk_Time1.Checked, true);
            this.screen.Obj.light_enable_time_2 = FormPublicMethod.OnConvertBoolToString(this.chk_Time2.Checked, true);
            this.screen.Obj.light_enable_time_3 = FormPublicMethod.OnConvertBoolToString(this.chk_Time3.Checked, true);
            this.screen.Obj.light_enable_time_4 = FormPublicMethod.OnConvertBoolToString(this.chk_Time4.Checked, true);

            // SelectedIndex is -1 for a combo with nothing selected, and that -1 is stored as it
            // is.
            this.screen.Obj.light_time_hour_1 = this.cbb_TimeHour1.SelectedIndex;
            this.screen.Obj.light_time_hour_2 = this.cbb_TimeHour2.SelectedIndex;
            this.screen.Obj.light_time_hour_3 = this.cbb_TimeHour3.SelectedIndex;
            this.screen.Obj.light_time_hour_4 = this.cbb_TimeHour4.SelectedIndex;
            this.screen.Obj.light_time_minute_1 = this.cbb_TimeMinute1.SelectedIndex;
            this.screen.Obj.light_time_minute_2 = this.cbb_TimeMinute2.SelectedIndex;
            this.screen.Obj.light_time_minute_3 = this.cbb_TimeMinute3.SelectedIndex;
            this.screen.Obj.light_time_minute_4 = this.cbb_TimeMinute4.SelectedIndex;

            // Levels are saved even for unchecked entries, so they come back on the next load.
            this.screen.Obj.light_1 = this.track_Time1.Value;
            this.screen.Obj.light_2 = this.track_Time2.Value;
            this.screen.Obj.light_3 = this.track_Time3.Value;
            this.screen.Obj.light_4 = this.track_Time4.Value;

            // Custom, and the case where neither radio is checked, both store 1.
            if (this.radbtn_Auto_Default.Checked)
            {
                this.screen.Obj.light_auto_mode = 0;
            }
            else
            {
                this.screen.Obj.light_auto_mode = 1;
            }

            // This repeats the copy done by the shared ValueChanged handler, so the thresholds are
            // current even if no box was edited.
            this.screen.Obj.light_auto_value1 = (int)this.num_AutoBright1.Value;
            this.screen.Obj.light_auto_value2 = (int)this.num_AutoBright2.Value;
            this.screen.Obj.light_auto_value3 = (int)this.num_AutoBright3.Value;
            this.screen.Obj.light_auto_value4 = (int)this.num_AutoBright4.Value;

            this.screen.Obj.light_auto_value5 = (int)this.num_AutoBright5.Value;
            this.screen.Obj.light_auto_value6 = (int)this.num_AutoBright6.Value;
            this.screen.Obj.light_auto_value7 = (int)this.num_AutoBright7.Value;
            this.screen.Obj.light_auto_value8 = (int)this.num_AutoBright8.Value;

            this.screen.Obj.light_auto_value9 = (int)this.num_AutoBright9.Value;
            this.screen.Obj.light_auto_value10 = (int)this.num_AutoBright10.Value;
            this.screen.Obj.light_auto_value11 = (int)this.num_AutoBright11.Value;
            this.screen.Obj.light_auto_value12 = (int)this.num_AutoBright12.Value;

            this.screen.Obj.light_auto_value13 = (int)this.num_AutoBright13.Value;
            this.screen.Obj.light_auto_value14 = (int)this.num_AutoBright14.Value;
            this.screen.Obj.light_auto_value15 = (int)this.num_AutoBright15.Value;
            this.screen.Obj.light_auto_value16 = (int)this.num_AutoBright16.Value;
        }

        #endregion

        #region UI

        /// <summary>
        /// Invoke blocks until the UI thread has applied the change.
        /// </summary>
        private void OnResetButtonEnable(bool enable)
        {
            // Called from the UI thread and from the worker. On the worker path this same method
            // is marshalled onto the UI thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<bool>(this.OnResetButtonEnable), new object[] { enable });
            }
            else
            {
                // Disabling the form also disables every control on it. setupBtn and closeBtn are
                // set as well.
                this.Enabled = enable;
                this.setupBtn.Enabled = enable;
                this.closeBtn.Enabled = enable;
            }
        }

        #endregion

        /// <summary>
        /// This is one checked timing entry: the time today at which it starts, and its level from
        /// 1 to 255.
        /// </summary>
        struct struct_Light
        {
            /// <summary>
            /// Today's date with the entry's hour and minute. The builders compare these times and
            /// subtract datetime_start from them.
            /// </summary>
            public DateTime datetime;
            /// <summary>
            /// Taken from the entry's track bar, 1 to 255.
            /// </summary>
            public int light;
        }
    }
}
