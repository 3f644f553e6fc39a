/*
 * Edits one notice record for a display screen in a dialog: its text, font, colours, layout area,
 * display effect and speed, stay time, date and time windows, and voice settings. The caller
 * builds the form, calls Config with the operation, the record and the screen node, and then shows
 * it. Config fills the lists and the screen limits, and the Load handler copies the record into
 * the controls while the firstConfig flag mutes most change handlers. Several handlers write their
 * field into the record as soon as the user changes it and mark the main form's program as
 * unsaved. The Enter button copies every control into the record and sets DialogResult to OK. The
 * record object is changed in place, so edits already written by handlers stay in it even when the
 * dialog is cancelled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;
using log4net;
using Alrerel.Utils.Helper;
using Alrerel.Xml;
using LedshowYQ.Model;
using LedshowYQ.UtilsView;
using LedshowYQ.Utils;
using Ledshow.Controller;

namespace LedshowYQ.BulletinViews
{
    /// <summary>
    /// 播出单.
    /// </summary>
    public class AddBulletinFormold : Form
    {
        /// <summary>
        /// One logger shared by every instance of this dialog. Each handler catches its own
        /// exceptions and logs only the message text, so a failure in one control never stops the
        /// form.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(typeof(AddBulletinFormold));
        /// <summary>
        /// 播出单.
        /// </summary>
        private BulletinType bt = null;
        /// <summary>
        /// 操作.
        /// </summary>
        private int operate;
        /// <summary>
        ///是否保存
        /// </summary>
        private bool isSave;
        /// <summary>
        /// 节目信息.
        /// </summary>
        private ScreenNode screenInfo = null;
        /// <summary>
        /// 第一次加载配置.
        /// </summary>
        private bool firstConfig = false;

        /// <summary>
        /// Initializes a new instance of the AddBulletinFormold class.
        /// </summary>
        public AddBulletinFormold()
        {
            // Localization runs in two passes. The first pass, under the "en" culture, reverts the
            // controls to their designer text and translates them from the English catalog. The
            // second pass does the same under the user's language, with "_" changed to "-" so the
            // name parses as a CultureInfo.
            InitializeComponent();
            // Only CurrentUICulture is switched here. CurrentCulture, which the date ToString and
            // Parse calls in this form use, stays as it was.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
            // Revert restores the texts saved in store before each Localize, so the second pass
            // translates from the original strings and not from already translated ones.
            GNU.Gettext.WinForms.Localizer.Revert(this, store);
            GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);
            // The thread keeps this UI culture after the constructor returns.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
            GNU.Gettext.WinForms.Localizer.Revert(this, store);
            GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);
            // This reads GobalData.MainForm, so the main form must exist before this dialog is
            // built.
            this.Icon = GobalData.MainForm.Icon;
            // These two group boxes get their captions from the catalog directly, after both
            // localization passes.
            this.ttsCheckGroupBox.Text = GobalData.allcatalog.GetString("Voice");
            this.bulletinCheckGroupBox.Text = GobalData.allcatalog.GetString("Bulletin");
            // The flag stays true until the Enter button succeeds. While it is true, closing the
            // form asks whether to save.
            this.isSave = true;
        }

        /// <summary>
        /// 播出单配置.
        /// </summary>
        /// <param name="operate">操作,1添加,2编辑</param>
        /// <param name="screenInfo">screenInfo 节目信息.</param>
        public void Config(int operate, ref BulletinType bt, ScreenNode screenInfo)
        {
            try
            {
                // While firstConfig is true, the value-changed handlers that check it do nothing.
                // This lets the controls be filled without clamping the layout or rewriting the
                // record.
                this.firstConfig = true;
                // The screen node is kept for the fit checks in OnLoad, Enter and OnValueChanged,
                // which compare X plus W with its width and Y plus H with its height.
                this.screenInfo = screenInfo;
                // Only the reference is stored, so every handler and the Enter button write into
                // the caller's object, not into a copy. A cancelled dialog keeps the writes the
                // handlers have already made.
                this.bt = bt;
                // OnLoad and the effects handler branch on this value. Only 1 and 2 are handled,
                // so any other value loads neither the default name nor the stored text.
                this.operate = operate;
                // Every list must be filled before OnLoad sets SelectedIndex from the record. An
                // index past the end of a list throws and ends OnLoad early.
                this.InitFontName();
                this.InitLayoutMode();
                // Filling the list selects nothing, so OnEffectsSelectedIndexChange first runs
                // when OnLoad selects the stored effect. Passing false gives the shorter filtered
                // list.
                this.InitDisplayEffects(false);
                // The default of 16 levels makes index 15 below valid. The effects handler may
                // later rebuild this list with 4 levels.
                this.InitDisplaySpeed();
                this.InitTTSType();
                this.InitTTSEffect();
                this.InitTTSOne();
                // The position and size limits come from the screen size, so a value above the
                // screen size cannot be typed. For example, on a 128x32 screen, X and W stop at
                // 128 and Y and H stop at 32.
                this.numUpDownX.Maximum = screenInfo.Obj.w;
                this.numUpDownY.Maximum = screenInfo.Obj.h;
                this.numUpDownW.Maximum = screenInfo.Obj.w;
                this.numUpDownH.Maximum = screenInfo.Obj.h;

                // With protocol version 2 there are 16 speed levels and the last one (index 15,
                // stored as speed 16) is the default, and voice settings are allowed. Any other
                // version defaults to index 0 (speed 1) and the voice group is disabled.
                if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    this.numUpDownDisplaySpeed.SelectedIndex = 15;
                    // Enabled only unlocks the group. Whether voice is switched on is the group's
                    // Checked state, which OnLoad sets from tts_enable.
                    this.ttsCheckGroupBox.Enabled = true;
                }
                else
                {
                    this.numUpDownDisplaySpeed.SelectedIndex = 0;
                    this.ttsCheckGroupBox.Enabled = false;
                }

                // The reset is repeated in the catch so that an exception cannot leave the change
                // handlers switched off.
                this.firstConfig = false;
            }
            catch (Exception ex)
            {
                // If any fill step throws, the rest of Config is skipped and the dialog still
                // opens with whatever was filled. Only the message is logged.
                this.firstConfig = false;
                logger.ErrorFormat("Config >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Runs on the form's Load event, so Config must be called before the form is shown.
        /// Without it bt and screenInfo are null and the first use throws, which is only logged. A
        /// throw at any step skips all later steps, and the remaining controls keep their designer
        /// values.
        /// </summary>
        private void OnLoad(object sender, EventArgs e)
        {
            try
            {
                // Guards the change handlers for the whole load. Otherwise setting the date
                // pickers, layout values and checkboxes would run the clamping and record-writing
                // code with half-filled controls.
                this.firstConfig = true;
                // Index 1 is selected first so that the layout handler runs. The real mode from
                // the record is applied a few lines below.
                this.cmbLayoutMode.SelectedIndex = 1;
                // Operate 1 means add: the dialog only builds a default name from the notice's
                // order. Operate 2 means edit: text, name, speed, stay time and colours are also
                // loaded from the record.
                if (this.operate == 1)
                {
                    // The order is zero-based, so the first notice is named "Bulletin-1" in the
                    // current language.
                    this.textBoxName.Text = GobalData.allcatalog.GetString("Bulletin") + "-" + (this.bt.order + 1);
                    // The title bar shows the default name as well.
                    this.Text = textBoxName.Text;
                }
                else if (this.operate == 2)
                {
                    // Edit mode only. A new notice keeps the empty text box and the designer
                    // colours, white text on black.
                    this.richTextBox.Text = this.bt.content;
                    this.textBoxName.Text = this.bt.name;
                    // The record stores speed from 1, and the list index is speed minus 1.
                    this.numUpDownDisplaySpeed.SelectedIndex = this.bt.display_speed - 1;
                    // The stay time is set again further down, after the effect selection may have
                    // changed it.
                    this.numUpDownStayTime.Value = this.bt.stay_time;
                    this.colorComboBoxFont.SelectColor = GlobalHelper.OnConvertStringToColor(this.bt.font_color);
                    this.colorComboBoxBG.SelectColor = GlobalHelper.OnConvertStringToColor(this.bt.bg_color);
                }
                // The font code list has four fixed designer entries and is disabled, so a stored
                // code outside -1 to 3 throws here.
                this.cmbFontCode.SelectedIndex = this.bt.font_code;
                // If the stored mode is 1, no further event fires, because the handler already ran
                // for index 1. For Custom the handler fills W and H with the full screen size, and
                // the stored values replace them further down.
                this.cmbLayoutMode.SelectedIndex = this.bt.layout_mode;
                // This runs OnEffectsSelectedIndexChange during loading, because that handler
                // checks firstConfig only for the speed. It rebuilds the speed list, keeps the
                // stored speed for an edited notice, and may rewrite bt.stay_time, which the stay
                // time assignment below then reads back.
                this.cmbDisplayEffects.SelectedIndex = this.bt.display_effects;
                // A change to checked runs OnBackgroundTranspCheckedChange, which has no
                // firstConfig check. It turns the preview black and disables the background
                // picker. If the box stays unchecked, no event fires.
                this.checkBoxBackground.Checked = this.bt.bg_transparency == 1;
                // This reads bt.stay_time after the effects handler has run, so a value that
                // handler reset to 0 or 1 is the one shown.
                this.numUpDownStayTime.Value = this.bt.stay_time;
                // The alpha box keeps the default 0 to 100 range, so a stored transparency outside
                // it throws and ends the load here.
                this.numUpDownAlpha.Value = this.bt.transparency;
                this.trackBarAlpha.Value = this.bt.transparency;
                // The saved font name is matched against the installed font list. If there is no
                // match, SelectedIndex stays -1 and the first font is used instead.
                var systemFontInfo = FormPublicMethod.OnGetSystemPathForFontName(this.bt.font);
                // Setting SelectedItem runs OnFontSelectedChange, which sets the preview font.
                this.cmbFontName.SelectedItem = systemFontInfo;
                if (this.cmbFontName.SelectedIndex < 0)
                {
                    this.cmbFontName.SelectedIndex = 0;
                }

                // The font size box has a minimum of 10. Smaller stored sizes, including 0 for a
                // new notice, are raised to 10 rather than rejected.
                this.numUpDownFontSize.Value = this.bt.font_size < 10 ? 10 : this.bt.font_size;
                // An empty date loads as a fixed placeholder date. A non-empty date is parsed with
                // the current culture, in the same format as DateTime.ToString wrote it.
                this.dtPik_program_PlayAging_Start.Value = string.IsNullOrEmpty(this.bt.start_date) ? new DateTime(1990, 1, 15) : DateTime.Parse(this.bt.start_date);
                this.dtPik_program_PlayAging_End.Value = string.IsNullOrEmpty(this.bt.stop_date) ? new DateTime(1990, 1, 15) : DateTime.Parse(this.bt.stop_date);
                // An empty flag counts as off.
                this.chkBox_program_PlayAging.Checked = !string.IsNullOrEmpty(this.bt.play_aging) && FormPublicMethod.OnConvertStringToBool(this.bt.play_aging);
                // An empty time window shows the whole day, 00:00:00 to 23:59:59.
                // Convert.ToDateTime puts today's date on these times, and only the time part is
                // used later.
                this.dtPik_program_PlayPeriod_Start.Value = string.IsNullOrEmpty(this.bt.ontime) ? Convert.ToDateTime("00:00:00") : Convert.ToDateTime(this.bt.ontime);
                this.dtPik_program_PlayPeriod_End.Value = string.IsNullOrEmpty(this.bt.offtime) ? Convert.ToDateTime("23:59:59") : Convert.ToDateTime(this.bt.offtime);
                this.chkBox_program_PlayPeriod.Checked = !string.IsNullOrEmpty(this.bt.play_peroid) && FormPublicMethod.OnConvertStringToBool(this.bt.play_peroid);
                // Enables the date controls to match the loaded checkboxes. The checkbox handlers
                // were muted by firstConfig, so this is done by hand here.
                this.OnSetPlayAgingEnable(this.chkBox_program_PlayAging.Checked);
                this.OnSetPlayPeriodEnable(this.chkBox_program_PlayPeriod.Checked);
                // The text colour comes from the picker. It holds the stored colour in edit mode
                // and the designer white otherwise.
                this.richTextBox.ForeColor = this.colorComboBoxFont.SelectColor;
                // The preview box uses the chosen font and size so the text looks as it will on
                // screen.
                this.richTextBox.Font = new Font(this.cmbFontName.SelectedItem.ToString(), (float)this.numUpDownFontSize.Value);
                // With a transparent background the preview keeps the colour set by the
                // transparency handler, not the stored background colour.
                if (this.bt.bg_transparency != 1)
                {
                    this.richTextBox.BackColor = this.colorComboBoxBG.SelectColor;
                }
                // The cover checkbox is hidden, but its state is still carried through cover_flag
                // to the save.
                this.chkBox_ConverFlag.Checked = this.bt.cover_flag == 1;
                // A stored area that no longer fits the screen, for example after the screen was
                // resized, is reset to start at 0 and cover the full width or height. This happens
                // before the values go into the boxes, whose maximum is the screen size.
                if (this.bt.x + this.bt.w > this.screenInfo.Obj.w)
                {
                    this.bt.x = 0;
                    this.bt.w = this.screenInfo.Obj.w;
                }
                if (this.bt.y + this.bt.h > this.screenInfo.Obj.h)
                {
                    this.bt.y = 0;
                    this.bt.h = this.screenInfo.Obj.h;
                }
                // Each of these four assignments runs OnValueChanged, which returns at once while
                // firstConfig is set. With Custom layout the W and H boxes have a minimum of 8, so
                // a stored width or height below 8 throws here and the voice settings below are
                // not loaded.
                this.numUpDownX.Value = this.bt.x;
                this.numUpDownY.Value = this.bt.y;
                this.numUpDownW.Value = this.bt.w;
                this.numUpDownH.Value = this.bt.h;
                // These restore whether the notice and its voice are switched on. Enter writes
                // them back as is_checked and tts_enable.
                this.bulletinCheckGroupBox.Checked = this.bt.is_checked == 1;
                this.ttsCheckGroupBox.Checked = this.bt.tts_enable == 1;
                // tts_effect is used as an index into GobalData.TTS_EFFECTS, so it must be within
                // that list.
                this.ttsEffectSkinComboBox.SelectedItem = GobalData.TTS_EFFECTS[this.bt.tts_effect];
                // The voice type list has six entries, so tts_gender must be from 0 to 5 here.
                this.ttsTypeSkinComboBox.SelectedIndex = this.bt.tts_gender;
                this.ttsIntervalNumericUpDown.Value = this.bt.tts_silent;
                // This runs OnTTSSpeedChanged, which writes the same value back into the record.
                ttsSpeedNumericUpDown.Value = bt.tts_speed;
                this.ttsTimesNumericUpDown.Value = this.bt.tts_loop;
                // The volume label is filled directly on the next line, not through the volume
                // handler.
                this.ttsVolumeTrackBar.Value = this.bt.tts_volume;
                this.ttsVolumeLabel.Text = bt.tts_volume + "";
                // The tone, speed, interval and loop boxes have no range set in the designer, so
                // they keep the NumericUpDown default of 0 to 100, and larger stored values throw.
                this.toneNumericUpDown.Value = bt.tts_tone;
                // The voice values are copied into the controls even when the voice group is off,
                // so turning it on later shows the saved values.
                this.oneSkinComboBox.SelectedIndex = this.bt.tts_number;
                this.firstConfig = false;
            }
            catch (Exception ex)
            {
                // Clears the guard so that later user edits are still handled after a failed load.
                this.firstConfig = false;
                logger.ErrorFormat("OnLoad >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Field initializers run before the constructor body, so the store exists when the
        /// constructor first calls Revert. The same store goes to every Revert and Localize call,
        /// so the second pass finds the texts the first pass saved.
        /// </summary>
        private GNU.Gettext.WinForms.ObjectPropertiesStore store = new GNU.Gettext.WinForms.ObjectPropertiesStore();

        /// <summary>
        /// 确定按钮事件.
        /// </summary>
        private void OnEnterBtnClick(object sender, EventArgs e)
        {
            // Called by the Enter button and by OnFormClosing with null arguments. Neither
            // argument is read.
            try
            {
                // Empty name or empty content stops the save. The dialog stays open with the field
                // selected, and the record keeps only the edits already written by the change
                // handlers.
                if (string.IsNullOrEmpty(this.textBoxName.Text))
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("Bulletin name is NULL!"));
                    this.textBoxName.Focus();
                    this.textBoxName.SelectAll();
                    return;
                }

                if (string.IsNullOrEmpty(this.richTextBox.Text))
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("Bulletin content is NULL!"));
                    this.richTextBox.Focus();
                    this.richTextBox.SelectAll();
                    return;
                }

                this.bt.name = this.textBoxName.Text;
                this.bt.layout_mode = this.cmbLayoutMode.SelectedIndex;
                // Custom layout is found by its translated caption, so this string must match the
                // one added in InitLayoutMode. Only Custom writes X, Y, W and H. Other modes leave
                // the stored area unchanged.
                if (this.cmbLayoutMode.SelectedItem.ToString() == GobalData.allcatalog.GetString("Custom"))
                {
                    // The area is copied from the boxes only here. OnValueChanged adjusts the
                    // boxes but never writes the record.
                    this.bt.x = (int)this.numUpDownX.Value;
                    this.bt.y = (int)this.numUpDownY.Value;
                    this.bt.w = (int)this.numUpDownW.Value;
                    this.bt.h = (int)this.numUpDownH.Value;
                    // The same fit rule as on load: an area that spills past the screen edge
                    // becomes full width or height starting at 0. For example, on a 128-wide
                    // screen, x=100 and w=64 become x=0 and w=128.
                    if (this.bt.x + this.bt.w > this.screenInfo.Obj.w)
                    {
                        this.bt.x = 0;
                        this.bt.w = this.screenInfo.Obj.w;
                    }
                    if (this.bt.y + this.bt.h > this.screenInfo.Obj.h)
                    {
                        this.bt.y = 0;
                        this.bt.h = this.screenInfo.Obj.h;
                    }
                }
                // Both the caption and the list position are stored. The position depends on the
                // filtered list built by InitDisplayEffects, and the caption lets UtiltsHelper
                // find the effect code.
                this.bt.display_effects_name = this.cmbDisplayEffects.SelectedItem.ToString();
                this.bt.display_effects = this.cmbDisplayEffects.SelectedIndex;
                // The list index is stored plus 1, so the first entry is saved as speed 1.
                this.bt.display_speed = this.numUpDownDisplaySpeed.SelectedIndex + 1;
                // When the effect has disabled the stay time box, its value is 0, so 0 is stored.
                this.bt.stay_time = (int)this.numUpDownStayTime.Value;
                // Only the on/off flags are written here. The dates and times are the values the
                // checkbox and picker handlers wrote when they changed, or the values loaded from
                // the record.
                this.bt.play_aging = FormPublicMethod.OnConvertBoolToString(this.chkBox_program_PlayAging.Checked, true);
                this.bt.play_peroid = FormPublicMethod.OnConvertBoolToString(this.chkBox_program_PlayPeriod.Checked, true);
                this.bt.bg_transparency = this.checkBoxBackground.Checked ? 1 : 0;
                // Transparency is taken from the number box. The alpha handlers keep the box and
                // the track bar in step but never write the record.
                this.bt.transparency = (int)this.numUpDownAlpha.Value;
                // The second argument is passed to the colour converter together with the colour.
                this.bt.font_color = GlobalHelper.OnConvertColorToString(this.colorComboBoxFont.SelectColor, "#FFFFFF");
                this.bt.bg_color = GlobalHelper.OnConvertColorToString(this.colorComboBoxBG.SelectColor, "#FFFFFF");
                // The font name is the selected list entry as text, which OnLoad later matches
                // against the installed fonts.
                this.bt.font = this.cmbFontName.SelectedItem.ToString();
                // The font size box never goes below 10, so a saved size is always at least 10.
                this.bt.font_size = (int)this.numUpDownFontSize.Value;
                this.bt.font_code = this.cmbFontCode.SelectedIndex;
                // The designer limits the text box to 1000 characters.
                this.bt.content = this.richTextBox.Text;
                this.bt.cover_flag = this.chkBox_ConverFlag.Checked ? 1 : 0;
                this.bt.is_checked = this.bulletinCheckGroupBox.Checked ? 1 : 0;
                this.bt.tts_enable = this.ttsCheckGroupBox.Checked ? 1 : 0;
                // The voice fields are written only when the voice group is checked. When it is
                // off, the earlier voice values stay in the record, with tts_enable set to 0.
                if (this.ttsCheckGroupBox.Checked)
                {
                    // Each voice type has a preset. Types 0, 1, 4 and 5 use tone 50 and speed 30.
                    // Types 2, 3, 6 and 7 use tone 65 or 70 and speed 25. Types 4 to 7 also set
                    // effect 2. Even types use gender 0 and odd types use gender 1.
                    if (this.ttsTypeSkinComboBox.SelectedIndex == 2)
                    {
                        // Example: voice type 2 stores gender 0, tone 65, speed 25 and effect 0.
                        // The later assignment then replaces gender with 2, the list index.
                        bt.tts_gender = 0;
                        // Every preset sets tts_one to 0. No other code in this dialog writes it.
                        bt.tts_one = 0;
                        // The voice effect comes only from the preset. The effect list is hidden
                        // and its selection is not read here.
                        bt.tts_effect = 0;
                        // The presets replace any tone and speed that the hidden boxes' handlers
                        // wrote earlier.
                        bt.tts_tone = 65;
                        bt.tts_speed = 25;
                    }
                    else if (this.ttsTypeSkinComboBox.SelectedIndex == 3)
                    {
                        bt.tts_gender = 1;
                        bt.tts_one = 0;
                        bt.tts_effect = 0;
                        bt.tts_tone = 70;
                        bt.tts_speed = 25;
                    }
                    else if (this.ttsTypeSkinComboBox.SelectedIndex == 0)
                    {
                        bt.tts_gender = 0;
                        bt.tts_one = 0;
                        bt.tts_effect = 0;
                        bt.tts_tone = 50;
                        bt.tts_speed = 30;
                    }
                    else if (this.ttsTypeSkinComboBox.SelectedIndex == 1)
                    {
                        bt.tts_gender = 1;
                        bt.tts_one = 0;
                        bt.tts_effect = 0;
                        bt.tts_tone = 50;
                        bt.tts_speed = 30;
                    }
                    else if (this.ttsTypeSkinComboBox.SelectedIndex == 6)
                    {
                        bt.tts_gender = 0;
                        bt.tts_one = 0;
                        bt.tts_effect = 2;
                        bt.tts_tone = 65;
                        bt.tts_speed = 25;
                    }
                    else if (this.ttsTypeSkinComboBox.SelectedIndex == 7)
                    {
                        bt.tts_gender = 1;
                        bt.tts_one = 0;
                        bt.tts_effect = 2;
                        bt.tts_tone = 70;
                        bt.tts_speed = 25;
                    }
                    else if (this.ttsTypeSkinComboBox.SelectedIndex == 4)
                    {
                        bt.tts_gender = 0;
                        bt.tts_one = 0;
                        bt.tts_effect = 2;
                        bt.tts_tone = 50;
                        bt.tts_speed = 30;
                    }
                    else if (this.ttsTypeSkinComboBox.SelectedIndex == 5)
                    {
                        bt.tts_gender = 1;
                        bt.tts_one = 0;
                        bt.tts_effect = 2;
                        bt.tts_tone = 50;
                        bt.tts_speed = 30;
                    }
                    // Interval, number reading, volume and loop count are read after the preset,
                    // so they apply to every voice type.
                    bt.tts_silent = (int)this.ttsIntervalNumericUpDown.Value;
                    bt.tts_number = this.oneSkinComboBox.SelectedIndex;
                    // The stored gender is the voice type list index itself. OnLoad reads it back
                    // as that index.
                    bt.tts_gender = this.ttsTypeSkinComboBox.SelectedIndex;
                    bt.tts_volume = this.ttsVolumeTrackBar.Value;
                    bt.tts_loop = (int)this.ttsTimesNumericUpDown.Value;
                }
                // Clearing the flag before closing stops OnFormClosing from asking whether to save
                // a second time.
                this.isSave = false;
                // When the form is shown as a modal dialog, setting DialogResult closes it, and
                // the caller can then read the record.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnEnterBtnClick >> ERROR>{0:s}", ex.Message);
                // On a failure the result is still OK, but isSave was not cleared. Closing
                // therefore asks whether to save, and Yes runs this method again.
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// 初始化字体分类.
        /// </summary>
        private void InitFontName()
        {
            try
            {
                // The font list is filled from GobalData.SystemFont, which is shared with the rest
                // of the program. The installed fonts are read only when that cache is null or
                // empty. The method then calls itself to fill the list from the new cache.
                this.cmbFontName.Items.Clear();
                if (GobalData.SystemFont != null && GobalData.SystemFont.Count > 0)
                {
                    for (int i = 0; i < GobalData.SystemFont.Count; i++)
                    {
                        // The entries are the cache items themselves. OnLoad selects by item, and
                        // the list matches items with Equals.
                        this.cmbFontName.Items.Add(GobalData.SystemFont[i]);
                    }
                }
                else
                {
                    GobalData.SystemFont = FormPublicMethod.OnGetSystemFontName();
                    this.InitFontName();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("InitFontName >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 字体透明改变.
        /// </summary>
        private void OnBackgroundTranspCheckedChange(object sender, EventArgs e)
        {
            // This handler has no firstConfig check, so it also runs when OnLoad sets the
            // checkbox. It writes bg_transparency into the record at once.
            try
            {
                // A transparent background shows black in the preview and locks the background
                // colour picker. Turning transparency off resets the background to black.
                if (this.checkBoxBackground.Checked)
                {
                    this.richTextBox.BackColor = Color.Black;
                    this.colorComboBoxBG.Enabled = false;
                    this.bt.bg_transparency = 1;
                }
                else
                {
                    // Turning transparency off replaces any earlier background colour with black.
                    // Enter stores that black as bg_color unless another colour is picked.
                    this.colorComboBoxBG.SelectColor = Color.Black;
                    this.richTextBox.BackColor = this.colorComboBoxBG.SelectColor;
                    this.colorComboBoxBG.Enabled = true;
                    this.bt.bg_transparency = 0;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBackgroundTranspCheckedChange >> ERROR>{0:s}", ex.Message);
                // A failure here also sets DialogResult to OK, which closes a modal dialog.
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// 透明度值发生变化.
        /// </summary>
        private void OnAlphaScroll(object sender, EventArgs e)
        {
            try
            {
                // The track bar and the number box each update the other. The second assignment
                // sets the same value again, so the updates stop after one round.
                this.numUpDownAlpha.Value = this.trackBarAlpha.Value;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnAlphaScroll >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 透明值改变.
        /// </summary>
        private void OnNumUpDownAlphaValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Neither alpha handler writes the record. The value reaches transparency only
                // when Enter saves.
                this.trackBarAlpha.Value = (int)this.numUpDownAlpha.Value;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnNumUpDownAlphaValueChanged >> ERROR>{0:s}", ex.Message);
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// 选择字体.
        /// </summary>
        private void OnFontSelectedChange(object sender, EventArgs e)
        {
            try
            {
                // Font changes rebuild the preview font from the current name and size.
                // SelectedItem is null while the list is empty, and the exception that causes is
                // only logged.
                this.richTextBox.Font = new Font(this.cmbFontName.SelectedItem.ToString(), (float)this.numUpDownFontSize.Value);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnFontSelectedChange >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 字体大小发生变化.
        /// </summary>
        private void OnFontSizeValueChange(object sender, EventArgs e)
        {
            try
            {
                // Size changes rebuild the preview font in the same way. The decimal value becomes
                // a size in points, so 12 in the box gives a 12-point font.
                this.richTextBox.Font = new Font(this.cmbFontName.SelectedItem.ToString(), (float)this.numUpDownFontSize.Value);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnFontSelectedChange >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 布局方式发生变化
        /// </summary>
        private void OnLayoutModeSelctedIndxChange(object sender, EventArgs e)
        {
            // This handler has no firstConfig check, so it also runs when OnLoad selects the
            // layout mode.
            try
            {
                // Custom layout enables the position boxes and sets a minimum size of 8, then
                // fills W and H with the full screen size. The other modes disable the boxes and
                // lower the minimum to 0, so any stored value can still be shown.
                if (this.cmbLayoutMode.SelectedItem.ToString() == GobalData.allcatalog.GetString("Custom"))
                {
                    this.labelX.Enabled = true;
                    this.labelY.Enabled = true;
                    this.labelW.Enabled = true;
                    this.labelH.Enabled = true;
                    this.numUpDownX.Enabled = true;
                    this.numUpDownY.Enabled = true;
                    this.numUpDownW.Enabled = true;
                    this.numUpDownH.Enabled = true;
                    // Raising the minimum first lifts any smaller current value to 8, and that
                    // change runs OnValueChanged.
                    this.numUpDownW.Minimum = new decimal(8);
                    this.numUpDownH.Minimum = new decimal(8);
                    // Switching to Custom always starts from the full screen area. Outside
                    // loading, if X is above 0, X plus the full width overflows and OnValueChanged
                    // resets X to 0. Example: on a 128-wide screen with X at 10, W becomes 128 and
                    // X then becomes 0.
                    this.numUpDownW.Value = this.screenInfo.Obj.w;
                    this.numUpDownH.Value = this.screenInfo.Obj.h;
                }
                else
                {
                    this.labelX.Enabled = false;
                    this.labelY.Enabled = false;
                    this.labelW.Enabled = false;
                    this.labelH.Enabled = false;
                    this.numUpDownX.Enabled = false;
                    this.numUpDownY.Enabled = false;
                    // Lowering the minimum to 0 lets OnLoad put any stored width or height into
                    // the disabled boxes.
                    this.numUpDownW.Minimum = new decimal(0);
                    this.numUpDownH.Minimum = new decimal(0);
                    this.numUpDownW.Enabled = false;
                    this.numUpDownH.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnLayoutModeSelctedIndxChange >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// X,Y,W,H发生变化
        /// </summary>
        private void OnValueChanged(object sender, EventArgs e)
        {
            try
            {
                // During loading, firstConfig is set and the fields are being filled one at a
                // time, so a partial X/W pair must not be reset.
                if (this.firstConfig)
                {
                    return;
                }

                // Outside Custom the boxes are disabled and are not checked.
                if (this.cmbLayoutMode.SelectedItem.ToString() == GobalData.allcatalog.GetString("Custom"))
                {
                    // When an edit pushes the area past the screen edge, that axis falls back to
                    // full size. Setting these values runs this handler again, but 0 plus the full
                    // size fits, so it stops there.
                    if (this.numUpDownX.Value + this.numUpDownW.Value > this.screenInfo.Obj.w)
                    {
                        this.numUpDownX.Value = 0;
                        this.numUpDownW.Value = this.screenInfo.Obj.w;
                    }

                    if (this.numUpDownY.Value + this.numUpDownH.Value > this.screenInfo.Obj.h)
                    {
                        this.numUpDownY.Value = 0;
                        this.numUpDownH.Value = this.screenInfo.Obj.h;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnValueChanged >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 字体修改.
        /// </summary>
        private void OnFontColorChange(object sender, EventArgs e)
        {
            // Runs on the picker's Click. It writes font_color at once and then recolours the
            // preview.
            try
            {
                this.bt.font_color = GlobalHelper.OnConvertColorToString(this.colorComboBoxFont.SelectColor, "#FFFFFF");
                // With a transparent background, black text would vanish on the black preview, so
                // the preview switches to white.
                if (this.colorComboBoxFont.SelectColor == Color.Black && this.checkBoxBackground.Checked)
                {
                    this.richTextBox.BackColor = Color.White;
                }
                else if (this.checkBoxBackground.Checked)
                {
                    // Any other text colour on a transparent background is shown on black.
                    this.richTextBox.BackColor = Color.Black;
                }
                else
                {
                    this.richTextBox.BackColor = this.colorComboBoxBG.SelectColor;
                }
                this.richTextBox.ForeColor = this.colorComboBoxFont.SelectColor;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnFontColorChange >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 背景修改.
        /// </summary>
        private void OnBgColorChange(object sender, EventArgs e)
        {
            // The background picker is disabled while transparency is on, so a user click reaches
            // this handler only with an opaque background.
            try
            {
                this.bt.bg_color = GlobalHelper.OnConvertColorToString(this.colorComboBoxBG.SelectColor, "#FFFFFF");
                this.richTextBox.BackColor = this.colorComboBoxBG.SelectColor;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBgColorChange >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 停留时间.
        /// </summary>
        private void OnStayTimeChange(object sender, EventArgs e)
        {
            try
            {
                // bt is null until Config has run. The designer can fire this event while
                // InitializeComponent sets the default value.
                if (this.bt == null)
                {
                    return;
                }
                // During loading the loading code sets the value itself, so the record is not
                // touched and the main program is not marked as changed.
                if (this.firstConfig)
                {
                    return;
                }

                this.bt.stay_time = (int)this.numUpDownStayTime.Value;
                // Marks the main program as changed, so it knows there are edits to save.
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnStayTimeChange >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 节目播放时间段.
        /// </summary>
        private void OnChkBoxPlayAgingCheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.bt == null)
                {
                    return;
                }

                if (this.firstConfig)
                {
                    return;
                }

                // Turning the date window on stores the current picker dates. Turning it off
                // clears both dates, which OnLoad then reads as "not set".
                var isChecked = this.chkBox_program_PlayAging.Checked;
                // The pickers are enabled or disabled before the record changes, in both branches.
                this.OnSetPlayAgingEnable(isChecked);

                if (isChecked)
                {
                    this.bt.play_aging = "1";
                    // ToString uses the thread's CurrentCulture, which the constructor leaves
                    // unchanged. OnLoad parses the text with whatever culture is active at that
                    // time.
                    this.bt.start_date = this.dtPik_program_PlayAging_Start.Value.ToString();
                    this.bt.stop_date = this.dtPik_program_PlayAging_End.Value.ToString();
                }
                else
                {
                    this.bt.play_aging = "0";
                    this.bt.start_date = "";
                    this.bt.stop_date = "";
                }
                // Marks the main program as unsaved, as the other handlers that write the record
                // do.
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnChkBoxPlayAgingCheckedChanged >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 节目播放时间段.
        /// </summary>
        private void OnPlayAgingStartValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Date picker changes are only written while the window is switched on in the
                // record.
                if (this.bt == null || !FormPublicMethod.OnConvertStringToBool(this.bt.play_aging))
                {
                    return;
                }

                if (this.firstConfig)
                {
                    return;
                }

                // Only the calendar date is compared. The time of day is cut to midnight, so a
                // start later on the same day as the end is allowed.
                var dtStar = new DateTime(this.dtPik_program_PlayAging_Start.Value.Year, this.dtPik_program_PlayAging_Start.Value.Month, this.dtPik_program_PlayAging_Start.Value.Day, 0, 0, 0);
                var dtPlayAginEnd = new DateTime(this.dtPik_program_PlayAging_End.Value.Year, this.dtPik_program_PlayAging_End.Value.Month, this.dtPik_program_PlayAging_End.Value.Day, 0, 0, 0);
                // Example: a start one day after the end is rejected, even if its time of day is
                // earlier than the end's.
                if (dtStar > dtPlayAginEnd)
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("The program starting date for playing can not be larger than the end date!"));
                    // If the start date is later than the end date, the start is moved back to the
                    // end. That sets the picker again and runs this handler once more with valid
                    // dates, and that run stores the date.
                    this.dtPik_program_PlayAging_Start.Value = this.dtPik_program_PlayAging_End.Value;
                    return;
                }

                // Only start_date is written. The end date keeps what its own handler or the
                // checkbox handler stored.
                this.bt.start_date = this.dtPik_program_PlayAging_Start.Value.ToString();
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnPlayAgingStartValueChanged >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 节目播放时间段.
        /// </summary>
        private void OnPlayAgingEndValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.bt == null || !FormPublicMethod.OnConvertStringToBool(this.bt.play_aging))
                {
                    return;
                }

                if (this.firstConfig)
                {
                    return;
                }

                var dtStar = new DateTime(this.dtPik_program_PlayAging_Start.Value.Year, this.dtPik_program_PlayAging_Start.Value.Month, this.dtPik_program_PlayAging_Start.Value.Day, 0, 0, 0);
                var dtPlayAginEnd = new DateTime(this.dtPik_program_PlayAging_End.Value.Year, this.dtPik_program_PlayAging_End.Value.Month, this.dtPik_program_PlayAging_End.Value.Day, 0, 0, 0);
                // CompareTo above 0 is the same test as the greater-than in the start handler.
                if (dtStar.CompareTo(dtPlayAginEnd) > 0)
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("The program starting date for playing can not be larger than the end date!"));
                    // If the end date is earlier than the start date, the end is moved to the
                    // start. The handler runs again and that run stores the date.
                    this.dtPik_program_PlayAging_End.Value = this.dtPik_program_PlayAging_Start.Value;
                    return;
                }

                // Only stop_date is written, and it includes the picker's time of day, because
                // ToString writes both date and time.
                this.bt.stop_date = this.dtPik_program_PlayAging_End.Value.ToString();
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnPlayAgingEndValueChanged >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 节目播放时间段.
        /// </summary>
        private void OnChkBoxPlayPeriodCheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.bt == null)
                {
                    return;
                }

                if (this.firstConfig)
                {
                    return;
                }

                // Turning the time window on stores both picker times with the picker's date.
                // Turning it off clears them, and OnLoad then shows the whole day.
                var isChecked = this.chkBox_program_PlayPeriod.Checked;
                this.OnSetPlayPeriodEnable(isChecked);
                if (isChecked)
                {
                    this.bt.play_peroid = "1";
                    // Both values also keep the picker's date part, because ToString writes date
                    // and time. Convert.ToDateTime in OnLoad reads them back whole.
                    this.bt.ontime = this.dtPik_program_PlayPeriod_Start.Value.ToString();
                    this.bt.offtime = this.dtPik_program_PlayPeriod_End.Value.ToString();
                }
                else
                {
                    this.bt.play_peroid = "0";
                    this.bt.ontime = "";
                    this.bt.offtime = "";
                }
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnChkBoxPlayPeriodCheckedChanged >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 节目播放时间段.
        /// </summary>
        private void OnPlayPeriodStartValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.bt == null || !FormPublicMethod.OnConvertStringToBool(this.bt.play_peroid))
                {
                    return;
                }

                if (this.firstConfig)
                {
                    return;
                }

                // Both times are placed on the same fixed day, so only the time of day is
                // compared. For example, 08:00:00 against 07:59:59 is rejected whatever date each
                // picker holds.
                var dtStar = new DateTime(2100, 1, 1, this.dtPik_program_PlayPeriod_Start.Value.Hour,
                                         this.dtPik_program_PlayPeriod_Start.Value.Minute,
                                         this.dtPik_program_PlayPeriod_Start.Value.Second);
                var dtPlayAginEnd = new DateTime(2100, 1, 1, this.dtPik_program_PlayPeriod_End.Value.Hour,
                                                this.dtPik_program_PlayPeriod_End.Value.Minute,
                                                this.dtPik_program_PlayPeriod_End.Value.Second);
                // Example: a start of 22:00 with an end of 06:00 is rejected, so a window cannot
                // cross midnight.
                if (dtStar > dtPlayAginEnd)
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("The program starting time for playing can not be larger than the end time!"));
                    // If the start time is later than the end time, the start is set back to the
                    // end time, and the next run of this handler stores it.
                    this.dtPik_program_PlayPeriod_Start.Value = this.dtPik_program_PlayPeriod_End.Value;
                    return;
                }

                // Only ontime is written. offtime keeps its earlier value.
                this.bt.ontime = this.dtPik_program_PlayPeriod_Start.Value.ToString();
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnPlayPeriodStartValueChanged >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 节目播放时间段.
        /// </summary>
        private void OnPlayPeriodEndValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.bt == null || !FormPublicMethod.OnConvertStringToBool(this.bt.play_peroid))
                {
                    return;
                }

                if (this.firstConfig)
                {
                    return;
                }

                var dtStar = new DateTime(2100, 1, 1, this.dtPik_program_PlayPeriod_Start.Value.Hour,
                                         this.dtPik_program_PlayPeriod_Start.Value.Minute,
                                         this.dtPik_program_PlayPeriod_Start.Value.Second);
                var dtPlayAginEnd = new DateTime(2100, 1, 1, this.dtPik_program_PlayPeriod_End.Value.Hour,
                                                this.dtPik_program_PlayPeriod_End.Value.Minute,
                                                this.dtPik_program_PlayPeriod_End.Value.Second);
                if (dtStar > dtPlayAginEnd)
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("The program starting time for playing can not be larger than the end time!"));
                    // If the end time is earlier than the start time, the end is set to the start
                    // time, and the next run of this handler stores it.
                    this.dtPik_program_PlayPeriod_End.Value = this.dtPik_program_PlayPeriod_Start.Value;
                    return;
                }

                // Only offtime is written. ontime keeps its earlier value.
                this.bt.offtime = this.dtPik_program_PlayPeriod_End.Value.ToString();
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnPlayPeriodEndValueChanged >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 动画方式.
        /// </summary>
        private void OnEffectsSelectedIndexChange(object sender, EventArgs e)
        {
            // This handler has no firstConfig check at its start, so it also runs when OnLoad
            // selects the stored effect. firstConfig only decides below whether the stored speed
            // is kept.
            try
            {
                if (this.bt == null)
                {
                    return;
                }

                // The list position is not the effect code, because the list can be filtered. The
                // code is looked up by the effect's translated name, with 0 as the fallback.
                this.bt.display_effects = this.cmbDisplayEffects.SelectedIndex;
                // SelectedItem is read as text, which is the translated caption added by
                // InitDisplayEffects.
                this.bt.display_effects_name = this.cmbDisplayEffects.SelectedItem.ToString();
                var defaultType = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.bt.display_effects_name, 0);
                var add = this.checkBoxBackground.Checked ? 6 : 7;
                this.numUpDownStayTime.Enabled = !(this.cmbDisplayEffects.SelectedIndex >= 2 && this.cmbDisplayEffects.SelectedIndex < add);

                // Positions 2 to 5 in the list have no stay time. For them the box is disabled,
                // and the value is set to 0 below.
                this.numUpDownStayTime.Enabled = !(this.cmbDisplayEffects.SelectedIndex > 1 && this.cmbDisplayEffects.SelectedIndex < 6);

                // Effect codes 44 to 47 start with stay time 0. Codes 3 to 6 start with 5.
                if (defaultType >= 44 && defaultType <= 47)
                {
                    this.numUpDownStayTime.Value = 0;
                }
                else if (defaultType > 2 && defaultType <= 6)
                {
                    this.numUpDownStayTime.Value = 5;
                }

                // The record's speed is saved before the list is rebuilt, because refilling the
                // list clears the selection and the next line overwrites the field.
                var savedSpeed = this.bt.display_speed;
                this.bt.display_speed = this.numUpDownDisplaySpeed.SelectedIndex + 1;
                // On protocol version 2, effects 3 to 6 and 44 to 47 get 4 speed levels with index
                // 1 (speed 2) selected. All other effects get 16 levels with index 15 (speed 16)
                // selected. Other protocol versions always get 16 levels with speed 1. Refilling
                // the list drops the earlier speed choice, except that an edited notice keeps its
                // stored speed while it loads.
                if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    if ((defaultType > 2 && defaultType <= 6) || (defaultType >= 44 && defaultType <= 47))
                    {
                        this.InitDisplaySpeed(4);
                        this.numUpDownDisplaySpeed.SelectedIndex = 1;
                    }
                    else
                    {
                        this.InitDisplaySpeed(16);
                        this.numUpDownDisplaySpeed.SelectedIndex = 15;
                    }
                    this.bt.display_speed = this.numUpDownDisplaySpeed.SelectedIndex + 1;
                }
                else
                {
                    this.InitDisplaySpeed(16);
                    this.numUpDownDisplaySpeed.SelectedIndex = 0;
                    this.bt.display_speed = this.numUpDownDisplaySpeed.SelectedIndex + 1;
                }
                // Example: an edited notice stored with speed 10, on protocol version 2 with
                // effect code 4, gets a 4-level list. 10 is above 4, so index 1 stays selected and
                // speed 2 is stored. With an effect that uses 16 levels, speed 10 is kept as index
                // 9.
                if (this.firstConfig && this.operate == 2 && savedSpeed >= 1 && savedSpeed <= this.numUpDownDisplaySpeed.Items.Count)
                {
                    this.numUpDownDisplaySpeed.SelectedIndex = savedSpeed - 1;
                    this.bt.display_speed = savedSpeed;
                }
                // A disabled stay time is stored as 0. When the box is enabled, a new notice with
                // no stay time gets 1 second. An edited notice keeps its stored value, even 0.
                if (!this.numUpDownStayTime.Enabled)
                {
                    // Setting the box runs OnStayTimeChange, which writes the record and marks the
                    // program as changed when not loading. The direct write on the next line also
                    // covers the loading case.
                    this.numUpDownStayTime.Value = 0;
                    this.bt.stay_time = 0;
                }
                else
                {
                    // Example: with the box enabled and not loading, effect code 3 to 6 sets the
                    // box to 5, OnStayTimeChange stores 5, and this branch keeps 5. During loading
                    // OnStayTimeChange stores nothing, so an edited notice gets its stored value
                    // back.
                    if (this.bt.stay_time > 0 || this.operate == 2)
                    {
                        this.numUpDownStayTime.Value = this.bt.stay_time;
                    }
                    else
                    {
                        this.numUpDownStayTime.Value = 1;
                        this.bt.stay_time = 1;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnEffectsSelectedIndexChange >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// TTS
        /// </summary>

        private void OnTTSSpeedChanged(object sender, EventArgs e)
        {
            // Unlike the volume handler, this does not mark the main program as changed.
            try
            {
                // The speed and tone boxes are hidden. Their values mostly come from the voice
                // type preset applied on Enter.
                bt.tts_speed = (int)ttsSpeedNumericUpDown.Value;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnTTSSpeedChanged >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Runs on the volume track bar's Scroll event. It writes the volume into the record at
        /// once, and Enter copies it again.
        /// </summary>
        private void OnTTSVolumeChanged(object sender, EventArgs e)
        {
            try
            {
                // The label beside the track bar shows the volume as a number.
                this.ttsVolumeLabel.Text = this.ttsVolumeTrackBar.Value + "";
                bt.tts_volume = this.ttsVolumeTrackBar.Value;
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnTTSVolumeChanged >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Runs when the hidden tone box changes, including when OnLoad sets it. When Enter saves
        /// with voice on, the voice type preset replaces the value written here.
        /// </summary>
        private void OnTTSToneChanged(object sender, EventArgs e)
        {
            try
            {
                bt.tts_tone = (int)this.toneNumericUpDown.Value;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnTTSToneChanged >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 节目播放.
        /// </summary>
        private void OnSetPlayAgingEnable(bool enable)
        {
            try
            {
                // Only the labels and pickers change. The checkbox stays enabled so the window can
                // be switched on again. OnLoad and the checkbox handler both call this.
                this.lab_program_PlayAging_Start.Enabled = enable;
                this.lab_program_PlayAging_End.Enabled = enable;
                this.dtPik_program_PlayAging_Start.Enabled = enable;
                this.dtPik_program_PlayAging_End.Enabled = enable;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnSetPlayAgingEnable >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 播放时段.
        /// </summary>
        private void OnSetPlayPeriodEnable(bool enable)
        {
            try
            {
                // Follows the same pattern for the time window controls.
                this.lab_program_playperiod_start.Enabled = enable;
                this.lab_program_playperiod_end.Enabled = enable;
                this.dtPik_program_PlayPeriod_Start.Enabled = enable;
                this.dtPik_program_PlayPeriod_End.Enabled = enable;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnSetPlayPeriodEnable >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Runs for every close: the Cancel button, whose designer DialogResult is Cancel, the
        /// title bar close, and the close that follows a successful Enter, which asks nothing
        /// because isSave is false.
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Closing by any route other than a successful Enter asks whether to save.
                // Answering Yes runs the Enter logic, but an empty name or content still blocks
                // the save.
                if (this.isSave)
                {
                    if (MessageBox.Show(GobalData.allcatalog.GetString("Bulletin are not saved, Do you want to save?"),
                        GobalData.allcatalog.GetString("Prompt"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // A failed check shows its message but does not cancel the close, so the
                        // form still closes without saving. After a successful save the dialog
                        // result becomes OK.
                        this.OnEnterBtnClick(null, null);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnFormClosing >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 初始化动画方式.
        /// </summary>
        private void InitDisplayEffects(bool isAll)
        {
            try
            {
                this.cmbDisplayEffects.Items.Clear();
                var item = "";
                int k = 0;
                // Unless isAll is set, only effect codes 0, 2 to 6 and 44 to 47 are listed. The
                // combo index therefore differs from the code, and the code is looked up again by
                // the translated name.
                foreach (KeyValuePair<int, string> kvp in GobalData.DisplayEffects)
                {
                    k = kvp.Key;
                    if (isAll)
                    {
                        // Config passes false, so this form's own call never takes this branch.
                        item = GobalData.allcatalog.GetString(kvp.Value);
                        this.cmbDisplayEffects.Items.Add(item);
                    }
                    else if (k == 0 || (k >= 2 && k <= 6) || (k >= 44 && k <= 47))
                    {
                        // Entries follow the iteration order of GobalData.DisplayEffects, and that
                        // order fixes the list positions stored as display_effects.
                        item = GobalData.allcatalog.GetString(kvp.Value);
                        this.cmbDisplayEffects.Items.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("InitDisplayEffects >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 初始化布局方式.
        /// </summary>
        private void InitLayoutMode()
        {
            try
            {
                // The order sets the stored layout_mode: 0, 1 and 2, with Custom at index 2. The
                // Custom caption is compared as text elsewhere.
                this.cmbLayoutMode.Items.Clear();
                // The captions at index 0 and 1 are only displayed. No code compares them.
                this.cmbLayoutMode.Items.Add(GobalData.allcatalog.GetString("be ahead of"));
                this.cmbLayoutMode.Items.Add(GobalData.allcatalog.GetString("be content to follow"));
                this.cmbLayoutMode.Items.Add(GobalData.allcatalog.GetString("Custom"));
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("InitLayoutMode >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 播出单节目速度等级
        /// </summary>
        public void InitDisplaySpeed(int speedLevel = 16)
        {
            try
            {
                // Each item is the speed number itself, so the value is always the index plus 1.
                this.numUpDownDisplaySpeed.Items.Clear();
                // Example: speedLevel 4 gives items 1 to 4, and index 1 means speed 2. A level of
                // 0 or less leaves the list empty.
                for (int i = 1; i <= speedLevel; i++)
                {
                    this.numUpDownDisplaySpeed.Items.Add(i);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("InitDisplaySpeed >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Fills the voice type list. Its index becomes tts_gender and chooses the preset on Enter.
        /// Config calls this before OnLoad selects the stored index.
        /// </summary>
        private void InitTTSType()
        {
            try
            {
                // The order sets the voice type index used by the presets on Enter: even indexes
                // are female and odd indexes are male. Only six entries are added, so the preset
                // branches for indexes 6 and 7 cannot be chosen from this list.
                this.ttsTypeSkinComboBox.Items.Clear();
                // Each caption is joined from words translated separately, so the text follows the
                // catalog while the order of entries stays the same.
                this.ttsTypeSkinComboBox.Items.Add(GobalData.allcatalog.GetString("female") + " " + GobalData.allcatalog.GetString("standard"));
                this.ttsTypeSkinComboBox.Items.Add(GobalData.allcatalog.GetString("male") + " " + GobalData.allcatalog.GetString("standard"));
                this.ttsTypeSkinComboBox.Items.Add(GobalData.allcatalog.GetString("female") + " " + GobalData.allcatalog.GetString("treble"));
                this.ttsTypeSkinComboBox.Items.Add(GobalData.allcatalog.GetString("male") + " " + GobalData.allcatalog.GetString("treble"));
                this.ttsTypeSkinComboBox.Items.Add(GobalData.allcatalog.GetString("female") + " " + GobalData.allcatalog.GetString("broadcasting") + " " + GobalData.allcatalog.GetString("standard"));
                this.ttsTypeSkinComboBox.Items.Add(GobalData.allcatalog.GetString("male") + " " + GobalData.allcatalog.GetString("broadcasting") + " " + GobalData.allcatalog.GetString("standard"));
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("InitTTSType >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Fills the hidden voice effect list. Only OnLoad sets its selection, and saving does not
        /// read it.
        /// </summary>
        private void InitTTSEffect()
        {
            try
            {
                // The order of these three entries must match the entries in
                // GobalData.TTS_EFFECTS, because OnLoad selects by the item from that list.
                this.ttsEffectSkinComboBox.Items.Clear();
                this.ttsEffectSkinComboBox.Items.Add(GobalData.allcatalog.GetString("None"));
                this.ttsEffectSkinComboBox.Items.Add(GobalData.allcatalog.GetString("Echo"));
                this.ttsEffectSkinComboBox.Items.Add(GobalData.allcatalog.GetString("Robot"));
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("InitTTSEffect >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Fills the number reading list. Enter stores its index as tts_number when voice is on.
        /// </summary>
        private void InitTTSOne()
        {
            try
            {
                // The selected index is stored as tts_number, so the order of these entries must
                // stay the same.
                this.oneSkinComboBox.Items.Clear();
                this.oneSkinComboBox.Items.Add(GobalData.allcatalog.GetString("Auto"));
                this.oneSkinComboBox.Items.Add(GobalData.allcatalog.GetString("Number"));
                this.oneSkinComboBox.Items.Add(GobalData.allcatalog.GetString("Digital"));
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("InitTTSOne >> ERROR>{0:s}", ex.Message);
            }
        }

        #region 代码生成

        /// <summary>
        /// Holds components such as the tool tip, so Dispose can release them with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Releases the container's components only on a disposing call, not from a finalizer, then
        /// lets the base form release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control, sets its designer values and attaches the handlers used above.
        /// The English texts set here are what the Localizer translates. Several limits used
        /// elsewhere come from here: font size 10 to 200, stay time up to 128, X and Y up to
        /// 99999999 and W and H up to the default 100 until Config sets them to the screen size,
        /// and a 1000-character text box. The tone, speed, voice effect and cover controls are
        /// hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddBulletinFormold));
            this.panel1 = new System.Windows.Forms.Panel();
            this.trackBarAlpha = new CCWin.SkinControl.SkinTrackBar();
            this.colorComboBoxBG = new LedshowYQ.Preview.ColorComBox.ColorCombox();
            this.colorComboBoxFont = new LedshowYQ.Preview.ColorComBox.ColorCombox();
            this.checkBoxBackground = new System.Windows.Forms.CheckBox();
            this.numUpDownAlpha = new System.Windows.Forms.NumericUpDown();
            this.numUpDownFontSize = new System.Windows.Forms.NumericUpDown();
            this.cmbFontCode = new System.Windows.Forms.ComboBox();
            this.cmbFontName = new System.Windows.Forms.ComboBox();
            this.richTextBox = new System.Windows.Forms.RichTextBox();
            this.enterBtn = new System.Windows.Forms.Button();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.groupBoxLocation = new System.Windows.Forms.GroupBox();
            this.ttsCheckGroupBox = new LedshowYQ.UtilsView.CheckGroupBox();
            this.oneSkinComboBox = new CCWin.SkinControl.SkinComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.toneNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.ttsTimesNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.ttsEffectSkinComboBox = new CCWin.SkinControl.SkinComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.ttsSpeedNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.ttsIntervalNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.skinPictureBox1 = new CCWin.SkinControl.SkinPictureBox();
            this.ttsVolumeLabel = new System.Windows.Forms.Label();
            this.ttsVolumeTrackBar = new CCWin.SkinControl.SkinTrackBar();
            this.label4 = new System.Windows.Forms.Label();
            this.ttsTypeSkinComboBox = new CCWin.SkinControl.SkinComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.bulletinCheckGroupBox = new LedshowYQ.UtilsView.CheckGroupBox();
            this.groupBox_PlayPeriod = new System.Windows.Forms.GroupBox();
            this.dtPik_program_PlayPeriod_End = new System.Windows.Forms.DateTimePicker();
            this.dtPik_program_PlayPeriod_Start = new System.Windows.Forms.DateTimePicker();
            this.chkBox_program_PlayPeriod = new System.Windows.Forms.CheckBox();
            this.lab_program_playperiod_end = new System.Windows.Forms.Label();
            this.lab_program_playperiod_start = new System.Windows.Forms.Label();
            this.numUpDownDisplaySpeed = new System.Windows.Forms.ComboBox();
            this.groupBox_PlayAging = new System.Windows.Forms.GroupBox();
            this.dtPik_program_PlayAging_End = new System.Windows.Forms.DateTimePicker();
            this.dtPik_program_PlayAging_Start = new System.Windows.Forms.DateTimePicker();
            this.chkBox_program_PlayAging = new System.Windows.Forms.CheckBox();
            this.lab_program_PlayAging_End = new System.Windows.Forms.Label();
            this.lab_program_PlayAging_Start = new System.Windows.Forms.Label();
            this.labelName = new System.Windows.Forms.Label();
            this.numUpDownStayTime = new System.Windows.Forms.NumericUpDown();
            this.labelStayTime = new System.Windows.Forms.Label();
            this.cmbLayoutMode = new System.Windows.Forms.ComboBox();
            this.numUpDownH = new System.Windows.Forms.NumericUpDown();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.numUpDownY = new System.Windows.Forms.NumericUpDown();
            this.labelDisplayEffects = new System.Windows.Forms.Label();
            this.numUpDownW = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.numUpDownX = new System.Windows.Forms.NumericUpDown();
            this.cmbDisplayEffects = new System.Windows.Forms.ComboBox();
            this.labelH = new System.Windows.Forms.Label();
            this.labelDisplaySpeed = new System.Windows.Forms.Label();
            this.labelW = new System.Windows.Forms.Label();
            this.labelX = new System.Windows.Forms.Label();
            this.labelY = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.chkBox_ConverFlag = new System.Windows.Forms.CheckBox();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarAlpha)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownAlpha)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownFontSize)).BeginInit();
            this.groupBoxLocation.SuspendLayout();
            this.ttsCheckGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.toneNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ttsTimesNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ttsSpeedNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ttsIntervalNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.skinPictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ttsVolumeTrackBar)).BeginInit();
            this.bulletinCheckGroupBox.SuspendLayout();
            this.groupBox_PlayPeriod.SuspendLayout();
            this.groupBox_PlayAging.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownStayTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownW)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownX)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.trackBarAlpha);
            this.panel1.Controls.Add(this.colorComboBoxBG);
            this.panel1.Controls.Add(this.colorComboBoxFont);
            this.panel1.Controls.Add(this.checkBoxBackground);
            this.panel1.Controls.Add(this.numUpDownAlpha);
            this.panel1.Controls.Add(this.numUpDownFontSize);
            this.panel1.Controls.Add(this.cmbFontCode);
            this.panel1.Controls.Add(this.cmbFontName);
            this.panel1.Location = new System.Drawing.Point(0, 1);
            this.panel1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(704, 37);
            this.panel1.TabIndex = 0;
            // 
            // trackBarAlpha
            // 
            this.trackBarAlpha.AutoSize = false;
            this.trackBarAlpha.BackColor = System.Drawing.Color.Transparent;
            this.trackBarAlpha.Bar = ((System.Drawing.Image)(resources.GetObject("trackBarAlpha.Bar")));
            this.trackBarAlpha.BarStyle = ((CCWin.SkinControl.HSLTrackBarStyle)(1));
            this.trackBarAlpha.Location = new System.Drawing.Point(399, 10);
            this.trackBarAlpha.Name = "trackBarAlpha";
            this.trackBarAlpha.Size = new System.Drawing.Size(66, 17);
            this.trackBarAlpha.TabIndex = 31;
            this.toolTip.SetToolTip(this.trackBarAlpha, "Transparency");
            this.trackBarAlpha.Track = ((System.Drawing.Image)(resources.GetObject("trackBarAlpha.Track")));
            this.trackBarAlpha.Value = 100;
            this.trackBarAlpha.Scroll += new System.EventHandler(this.OnAlphaScroll);
            // 
            // colorComboBoxBG
            // 
            this.colorComboBoxBG.BackColor = System.Drawing.Color.Black;
            this.colorComboBoxBG.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorComboBoxBG.Location = new System.Drawing.Point(357, 6);
            this.colorComboBoxBG.Margin = new System.Windows.Forms.Padding(3, 17, 3, 17);
            this.colorComboBoxBG.Name = "colorComboBoxBG";
            this.colorComboBoxBG.SelectColor = System.Drawing.Color.Black;
            this.colorComboBoxBG.Size = new System.Drawing.Size(36, 23);
            this.colorComboBoxBG.TabIndex = 66;
            this.colorComboBoxBG.Click += new System.EventHandler(this.OnBgColorChange);
            // 
            // colorComboBoxFont
            // 
            this.colorComboBoxFont.BackColor = System.Drawing.Color.White;
            this.colorComboBoxFont.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorComboBoxFont.Location = new System.Drawing.Point(317, 6);
            this.colorComboBoxFont.Margin = new System.Windows.Forms.Padding(3, 13, 3, 13);
            this.colorComboBoxFont.Name = "colorComboBoxFont";
            this.colorComboBoxFont.SelectColor = System.Drawing.Color.White;
            this.colorComboBoxFont.Size = new System.Drawing.Size(36, 23);
            this.colorComboBoxFont.TabIndex = 65;
            this.colorComboBoxFont.Click += new System.EventHandler(this.OnFontColorChange);
            // 
            // checkBoxBackground
            // 
            this.checkBoxBackground.AutoSize = true;
            this.checkBoxBackground.Location = new System.Drawing.Point(521, 8);
            this.checkBoxBackground.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.checkBoxBackground.Name = "checkBoxBackground";
            this.checkBoxBackground.Size = new System.Drawing.Size(172, 21);
            this.checkBoxBackground.TabIndex = 10;
            this.checkBoxBackground.Text = "Background Transparent";
            this.checkBoxBackground.UseVisualStyleBackColor = true;
            this.checkBoxBackground.CheckedChanged += new System.EventHandler(this.OnBackgroundTranspCheckedChange);
            // 
            // numUpDownAlpha
            // 
            this.numUpDownAlpha.Location = new System.Drawing.Point(472, 6);
            this.numUpDownAlpha.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.numUpDownAlpha.Name = "numUpDownAlpha";
            this.numUpDownAlpha.Size = new System.Drawing.Size(47, 23);
            this.numUpDownAlpha.TabIndex = 9;
            this.toolTip.SetToolTip(this.numUpDownAlpha, "Transparency");
            this.numUpDownAlpha.Value = new decimal(new int[] { 100, 0, 0, 0 });
            this.numUpDownAlpha.ValueChanged += new System.EventHandler(this.OnNumUpDownAlphaValueChanged);
            // 
            // numUpDownFontSize
            // 
            this.numUpDownFontSize.Location = new System.Drawing.Point(272, 5);
            this.numUpDownFontSize.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.numUpDownFontSize.Maximum = new decimal(new int[] { 200, 0, 0, 0 });
            this.numUpDownFontSize.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numUpDownFontSize.Name = "numUpDownFontSize";
            this.numUpDownFontSize.Size = new System.Drawing.Size(42, 23);
            this.numUpDownFontSize.TabIndex = 3;
            this.toolTip.SetToolTip(this.numUpDownFontSize, "FontSize");
            this.numUpDownFontSize.Value = new decimal(new int[] { 12, 0, 0, 0 });
            this.numUpDownFontSize.ValueChanged += new System.EventHandler(this.OnFontSizeValueChange);
            // 
            // cmbFontCode
            // 
            this.cmbFontCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFontCode.Enabled = false;
            this.cmbFontCode.FormattingEnabled = true;
            this.cmbFontCode.Items.AddRange(new object[] {
            "GB2312",
            "Unicode16",
            "GBK",
            "BIG5"});
            this.cmbFontCode.Location = new System.Drawing.Point(156, 5);
            this.cmbFontCode.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cmbFontCode.Name = "cmbFontCode";
            this.cmbFontCode.Size = new System.Drawing.Size(108, 25);
            this.cmbFontCode.TabIndex = 2;
            this.toolTip.SetToolTip(this.cmbFontCode, "FontCodec");
            // 
            // cmbFontName
            // 
            this.cmbFontName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFontName.FormattingEnabled = true;
            this.cmbFontName.Location = new System.Drawing.Point(4, 5);
            this.cmbFontName.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cmbFontName.Name = "cmbFontName";
            this.cmbFontName.Size = new System.Drawing.Size(144, 25);
            this.cmbFontName.TabIndex = 1;
            this.toolTip.SetToolTip(this.cmbFontName, "FontName");
            this.cmbFontName.SelectedIndexChanged += new System.EventHandler(this.OnFontSelectedChange);
            // 
            // richTextBox
            // 
            this.richTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.richTextBox.Location = new System.Drawing.Point(0, 36);
            this.richTextBox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.richTextBox.MaxLength = 1000;
            this.richTextBox.Name = "richTextBox";
            this.richTextBox.Size = new System.Drawing.Size(702, 112);
            this.richTextBox.TabIndex = 1;
            this.richTextBox.Text = "";
            // 
            // enterBtn
            // 
            this.enterBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.enterBtn.Location = new System.Drawing.Point(461, 398);
            this.enterBtn.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.enterBtn.Name = "enterBtn";
            this.enterBtn.Size = new System.Drawing.Size(112, 39);
            this.enterBtn.TabIndex = 2;
            this.enterBtn.Text = "Enter";
            this.enterBtn.UseVisualStyleBackColor = true;
            this.enterBtn.Click += new System.EventHandler(this.OnEnterBtnClick);
            // 
            // cancelBtn
            // 
            this.cancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBtn.Location = new System.Drawing.Point(581, 398);
            this.cancelBtn.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(112, 39);
            this.cancelBtn.TabIndex = 3;
            this.cancelBtn.Text = "Cancel";
            this.cancelBtn.UseVisualStyleBackColor = true;
            // 
            // groupBoxLocation
            // 
            this.groupBoxLocation.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxLocation.Controls.Add(this.ttsCheckGroupBox);
            this.groupBoxLocation.Controls.Add(this.bulletinCheckGroupBox);
            this.groupBoxLocation.Location = new System.Drawing.Point(4, 147);
            this.groupBoxLocation.Margin = new System.Windows.Forms.Padding(0);
            this.groupBoxLocation.Name = "groupBoxLocation";
            this.groupBoxLocation.Padding = new System.Windows.Forms.Padding(0);
            this.groupBoxLocation.Size = new System.Drawing.Size(695, 246);
            this.groupBoxLocation.TabIndex = 24;
            this.groupBoxLocation.TabStop = false;
            // 
            // ttsCheckGroupBox
            // 
            this.ttsCheckGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ttsCheckGroupBox.Controls.Add(this.oneSkinComboBox);
            this.ttsCheckGroupBox.Controls.Add(this.label8);
            this.ttsCheckGroupBox.Controls.Add(this.toneNumericUpDown);
            this.ttsCheckGroupBox.Controls.Add(this.label7);
            this.ttsCheckGroupBox.Controls.Add(this.ttsTimesNumericUpDown);
            this.ttsCheckGroupBox.Controls.Add(this.ttsEffectSkinComboBox);
            this.ttsCheckGroupBox.Controls.Add(this.label6);
            this.ttsCheckGroupBox.Controls.Add(this.ttsSpeedNumericUpDown);
            this.ttsCheckGroupBox.Controls.Add(this.ttsIntervalNumericUpDown);
            this.ttsCheckGroupBox.Controls.Add(this.label5);
            this.ttsCheckGroupBox.Controls.Add(this.skinPictureBox1);
            this.ttsCheckGroupBox.Controls.Add(this.ttsVolumeLabel);
            this.ttsCheckGroupBox.Controls.Add(this.ttsVolumeTrackBar);
            this.ttsCheckGroupBox.Controls.Add(this.label4);
            this.ttsCheckGroupBox.Controls.Add(this.ttsTypeSkinComboBox);
            this.ttsCheckGroupBox.Controls.Add(this.label2);
            this.ttsCheckGroupBox.Controls.Add(this.label3);
            this.ttsCheckGroupBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ttsCheckGroupBox.Location = new System.Drawing.Point(3, 176);
            this.ttsCheckGroupBox.Name = "ttsCheckGroupBox";
            this.ttsCheckGroupBox.Size = new System.Drawing.Size(689, 65);
            this.ttsCheckGroupBox.TabIndex = 26;
            this.ttsCheckGroupBox.TabStop = false;
            this.ttsCheckGroupBox.Text = "Voice";
            // 
            // oneSkinComboBox
            // 
            this.oneSkinComboBox.BaseColor = System.Drawing.SystemColors.Control;
            this.oneSkinComboBox.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.oneSkinComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.oneSkinComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.oneSkinComboBox.FormattingEnabled = true;
            this.oneSkinComboBox.Location = new System.Drawing.Point(231, 37);
            this.oneSkinComboBox.Name = "oneSkinComboBox";
            this.oneSkinComboBox.Size = new System.Drawing.Size(106, 24);
            this.oneSkinComboBox.TabIndex = 93;
            this.oneSkinComboBox.WaterText = "";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(228, 19);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(94, 17);
            this.label8.TabIndex = 92;
            this.label8.Text = "Digital reading";
            // 
            // toneNumericUpDown
            // 
            this.toneNumericUpDown.Location = new System.Drawing.Point(252, 70);
            this.toneNumericUpDown.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.toneNumericUpDown.Name = "toneNumericUpDown";
            this.toneNumericUpDown.Size = new System.Drawing.Size(51, 23);
            this.toneNumericUpDown.TabIndex = 91;
            this.toneNumericUpDown.Value = new decimal(new int[] { 50, 0, 0, 0 });
            this.toneNumericUpDown.Visible = false;
            this.toneNumericUpDown.ValueChanged += new System.EventHandler(this.OnTTSToneChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(249, 50);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(37, 17);
            this.label7.TabIndex = 90;
            this.label7.Text = "Tone";
            this.label7.Visible = false;
            // 
            // ttsTimesNumericUpDown
            // 
            this.ttsTimesNumericUpDown.Location = new System.Drawing.Point(344, 38);
            this.ttsTimesNumericUpDown.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.ttsTimesNumericUpDown.Name = "ttsTimesNumericUpDown";
            this.ttsTimesNumericUpDown.Size = new System.Drawing.Size(51, 23);
            this.ttsTimesNumericUpDown.TabIndex = 89;
            this.ttsTimesNumericUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // ttsEffectSkinComboBox
            // 
            this.ttsEffectSkinComboBox.BaseColor = System.Drawing.SystemColors.Control;
            this.ttsEffectSkinComboBox.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.ttsEffectSkinComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.ttsEffectSkinComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ttsEffectSkinComboBox.FormattingEnabled = true;
            this.ttsEffectSkinComboBox.Location = new System.Drawing.Point(572, 37);
            this.ttsEffectSkinComboBox.Name = "ttsEffectSkinComboBox";
            this.ttsEffectSkinComboBox.Size = new System.Drawing.Size(103, 24);
            this.ttsEffectSkinComboBox.TabIndex = 88;
            this.ttsEffectSkinComboBox.Visible = false;
            this.ttsEffectSkinComboBox.WaterText = "";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(569, 19);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(46, 17);
            this.label6.TabIndex = 87;
            this.label6.Text = "Effects";
            this.label6.Visible = false;
            // 
            // ttsSpeedNumericUpDown
            // 
            this.ttsSpeedNumericUpDown.Location = new System.Drawing.Point(572, 73);
            this.ttsSpeedNumericUpDown.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.ttsSpeedNumericUpDown.Name = "ttsSpeedNumericUpDown";
            this.ttsSpeedNumericUpDown.Size = new System.Drawing.Size(51, 23);
            this.ttsSpeedNumericUpDown.TabIndex = 86;
            this.ttsSpeedNumericUpDown.Value = new decimal(new int[] { 50, 0, 0, 0 });
            this.ttsSpeedNumericUpDown.Visible = false;
            this.ttsSpeedNumericUpDown.ValueChanged += new System.EventHandler(this.OnTTSSpeedChanged);
            // 
            // ttsIntervalNumericUpDown
            // 
            this.ttsIntervalNumericUpDown.Location = new System.Drawing.Point(403, 38);
            this.ttsIntervalNumericUpDown.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.ttsIntervalNumericUpDown.Name = "ttsIntervalNumericUpDown";
            this.ttsIntervalNumericUpDown.Size = new System.Drawing.Size(51, 23);
            this.ttsIntervalNumericUpDown.TabIndex = 85;
            this.ttsIntervalNumericUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(400, 16);
            this.label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 17);
            this.label5.TabIndex = 84;
            this.label5.Text = "Update interval(s)";
            // 
            // skinPictureBox1
            // 
            this.skinPictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.skinPictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("skinPictureBox1.Image")));
            this.skinPictureBox1.Location = new System.Drawing.Point(461, 44);
            this.skinPictureBox1.Name = "skinPictureBox1";
            this.skinPictureBox1.Size = new System.Drawing.Size(20, 17);
            this.skinPictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.skinPictureBox1.TabIndex = 83;
            this.skinPictureBox1.TabStop = false;
            // 
            // ttsVolumeLabel
            // 
            this.ttsVolumeLabel.AutoSize = true;
            this.ttsVolumeLabel.Location = new System.Drawing.Point(560, 40);
            this.ttsVolumeLabel.Name = "ttsVolumeLabel";
            this.ttsVolumeLabel.Size = new System.Drawing.Size(29, 17);
            this.ttsVolumeLabel.TabIndex = 82;
            this.ttsVolumeLabel.Text = "100";
            // 
            // ttsVolumeTrackBar
            // 
            this.ttsVolumeTrackBar.AutoSize = false;
            this.ttsVolumeTrackBar.BackColor = System.Drawing.Color.Transparent;
            this.ttsVolumeTrackBar.Bar = ((System.Drawing.Image)(resources.GetObject("ttsVolumeTrackBar.Bar")));
            this.ttsVolumeTrackBar.BarStyle = ((CCWin.SkinControl.HSLTrackBarStyle)(1));
            this.ttsVolumeTrackBar.Location = new System.Drawing.Point(487, 37);
            this.ttsVolumeTrackBar.Name = "ttsVolumeTrackBar";
            this.ttsVolumeTrackBar.Size = new System.Drawing.Size(67, 26);
            this.ttsVolumeTrackBar.TabIndex = 81;
            this.ttsVolumeTrackBar.Track = ((System.Drawing.Image)(resources.GetObject("ttsVolumeTrackBar.Track")));
            this.ttsVolumeTrackBar.Value = 50;
            this.ttsVolumeTrackBar.Scroll += new System.EventHandler(this.OnTTSVolumeChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(341, 19);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(39, 17);
            this.label4.TabIndex = 79;
            this.label4.Text = "times";
            // 
            // ttsTypeSkinComboBox
            // 
            this.ttsTypeSkinComboBox.BaseColor = System.Drawing.SystemColors.Control;
            this.ttsTypeSkinComboBox.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.ttsTypeSkinComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.ttsTypeSkinComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ttsTypeSkinComboBox.FormattingEnabled = true;
            this.ttsTypeSkinComboBox.Location = new System.Drawing.Point(7, 37);
            this.ttsTypeSkinComboBox.Name = "ttsTypeSkinComboBox";
            this.ttsTypeSkinComboBox.Size = new System.Drawing.Size(216, 24);
            this.ttsTypeSkinComboBox.TabIndex = 78;
            this.ttsTypeSkinComboBox.WaterText = "";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(569, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(45, 17);
            this.label2.TabIndex = 75;
            this.label2.Text = "Speed";
            this.label2.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(4, 19);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(40, 17);
            this.label3.TabIndex = 76;
            this.label3.Text = "Voice";
            // 
            // bulletinCheckGroupBox
            // 
            this.bulletinCheckGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.bulletinCheckGroupBox.Controls.Add(this.groupBox_PlayPeriod);
            this.bulletinCheckGroupBox.Controls.Add(this.numUpDownDisplaySpeed);
            this.bulletinCheckGroupBox.Controls.Add(this.groupBox_PlayAging);
            this.bulletinCheckGroupBox.Controls.Add(this.labelName);
            this.bulletinCheckGroupBox.Controls.Add(this.numUpDownStayTime);
            this.bulletinCheckGroupBox.Controls.Add(this.labelStayTime);
            this.bulletinCheckGroupBox.Controls.Add(this.cmbLayoutMode);
            this.bulletinCheckGroupBox.Controls.Add(this.numUpDownH);
            this.bulletinCheckGroupBox.Controls.Add(this.textBoxName);
            this.bulletinCheckGroupBox.Controls.Add(this.numUpDownY);
            this.bulletinCheckGroupBox.Controls.Add(this.labelDisplayEffects);
            this.bulletinCheckGroupBox.Controls.Add(this.numUpDownW);
            this.bulletinCheckGroupBox.Controls.Add(this.label1);
            this.bulletinCheckGroupBox.Controls.Add(this.numUpDownX);
            this.bulletinCheckGroupBox.Controls.Add(this.cmbDisplayEffects);
            this.bulletinCheckGroupBox.Controls.Add(this.labelH);
            this.bulletinCheckGroupBox.Controls.Add(this.labelDisplaySpeed);
            this.bulletinCheckGroupBox.Controls.Add(this.labelW);
            this.bulletinCheckGroupBox.Controls.Add(this.labelX);
            this.bulletinCheckGroupBox.Controls.Add(this.labelY);
            this.bulletinCheckGroupBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bulletinCheckGroupBox.Location = new System.Drawing.Point(3, 9);
            this.bulletinCheckGroupBox.Name = "bulletinCheckGroupBox";
            this.bulletinCheckGroupBox.Size = new System.Drawing.Size(689, 163);
            this.bulletinCheckGroupBox.TabIndex = 25;
            this.bulletinCheckGroupBox.TabStop = false;
            this.bulletinCheckGroupBox.Text = "Bulletin";
            // 
            // groupBox_PlayPeriod
            // 
            this.groupBox_PlayPeriod.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox_PlayPeriod.Controls.Add(this.dtPik_program_PlayPeriod_End);
            this.groupBox_PlayPeriod.Controls.Add(this.dtPik_program_PlayPeriod_Start);
            this.groupBox_PlayPeriod.Controls.Add(this.chkBox_program_PlayPeriod);
            this.groupBox_PlayPeriod.Controls.Add(this.lab_program_playperiod_end);
            this.groupBox_PlayPeriod.Controls.Add(this.lab_program_playperiod_start);
            this.groupBox_PlayPeriod.Location = new System.Drawing.Point(411, 89);
            this.groupBox_PlayPeriod.Margin = new System.Windows.Forms.Padding(0);
            this.groupBox_PlayPeriod.Name = "groupBox_PlayPeriod";
            this.groupBox_PlayPeriod.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupBox_PlayPeriod.Size = new System.Drawing.Size(275, 69);
            this.groupBox_PlayPeriod.TabIndex = 22;
            this.groupBox_PlayPeriod.TabStop = false;
            this.groupBox_PlayPeriod.Text = "Play Aging";
            // 
            // dtPik_program_PlayPeriod_End
            // 
            this.dtPik_program_PlayPeriod_End.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtPik_program_PlayPeriod_End.Location = new System.Drawing.Point(143, 38);
            this.dtPik_program_PlayPeriod_End.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.dtPik_program_PlayPeriod_End.Name = "dtPik_program_PlayPeriod_End";
            this.dtPik_program_PlayPeriod_End.ShowUpDown = true;
            this.dtPik_program_PlayPeriod_End.Size = new System.Drawing.Size(127, 23);
            this.dtPik_program_PlayPeriod_End.TabIndex = 7;
            this.dtPik_program_PlayPeriod_End.Value = new System.DateTime(2014, 3, 27, 0, 0, 0, 0);
            this.dtPik_program_PlayPeriod_End.ValueChanged += new System.EventHandler(this.OnPlayPeriodEndValueChanged);
            // 
            // dtPik_program_PlayPeriod_Start
            // 
            this.dtPik_program_PlayPeriod_Start.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtPik_program_PlayPeriod_Start.Location = new System.Drawing.Point(9, 38);
            this.dtPik_program_PlayPeriod_Start.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.dtPik_program_PlayPeriod_Start.Name = "dtPik_program_PlayPeriod_Start";
            this.dtPik_program_PlayPeriod_Start.ShowUpDown = true;
            this.dtPik_program_PlayPeriod_Start.Size = new System.Drawing.Size(126, 23);
            this.dtPik_program_PlayPeriod_Start.TabIndex = 7;
            this.dtPik_program_PlayPeriod_Start.Value = new System.DateTime(2014, 3, 27, 0, 0, 0, 0);
            this.dtPik_program_PlayPeriod_Start.ValueChanged += new System.EventHandler(this.OnPlayPeriodStartValueChanged);
            // 
            // chkBox_program_PlayPeriod
            // 
            this.chkBox_program_PlayPeriod.AutoSize = true;
            this.chkBox_program_PlayPeriod.Location = new System.Drawing.Point(9, -3);
            this.chkBox_program_PlayPeriod.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkBox_program_PlayPeriod.Name = "chkBox_program_PlayPeriod";
            this.chkBox_program_PlayPeriod.Size = new System.Drawing.Size(92, 21);
            this.chkBox_program_PlayPeriod.TabIndex = 6;
            this.chkBox_program_PlayPeriod.Text = "Play Period";
            this.chkBox_program_PlayPeriod.UseVisualStyleBackColor = true;
            this.chkBox_program_PlayPeriod.CheckedChanged += new System.EventHandler(this.OnChkBoxPlayPeriodCheckedChanged);
            // 
            // lab_program_playperiod_end
            // 
            this.lab_program_playperiod_end.AutoSize = true;
            this.lab_program_playperiod_end.Location = new System.Drawing.Point(139, 17);
            this.lab_program_playperiod_end.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lab_program_playperiod_end.Name = "lab_program_playperiod_end";
            this.lab_program_playperiod_end.Size = new System.Drawing.Size(30, 17);
            this.lab_program_playperiod_end.TabIndex = 1;
            this.lab_program_playperiod_end.Text = "End";
            // 
            // lab_program_playperiod_start
            // 
            this.lab_program_playperiod_start.AutoSize = true;
            this.lab_program_playperiod_start.Location = new System.Drawing.Point(5, 17);
            this.lab_program_playperiod_start.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lab_program_playperiod_start.Name = "lab_program_playperiod_start";
            this.lab_program_playperiod_start.Size = new System.Drawing.Size(35, 17);
            this.lab_program_playperiod_start.TabIndex = 1;
            this.lab_program_playperiod_start.Text = "Start";
            // 
            // numUpDownDisplaySpeed
            // 
            this.numUpDownDisplaySpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.numUpDownDisplaySpeed.FormattingEnabled = true;
            this.numUpDownDisplaySpeed.Location = new System.Drawing.Point(231, 84);
            this.numUpDownDisplaySpeed.Name = "numUpDownDisplaySpeed";
            this.numUpDownDisplaySpeed.Size = new System.Drawing.Size(164, 25);
            this.numUpDownDisplaySpeed.TabIndex = 24;
            // 
            // groupBox_PlayAging
            // 
            this.groupBox_PlayAging.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox_PlayAging.Controls.Add(this.dtPik_program_PlayAging_End);
            this.groupBox_PlayAging.Controls.Add(this.dtPik_program_PlayAging_Start);
            this.groupBox_PlayAging.Controls.Add(this.chkBox_program_PlayAging);
            this.groupBox_PlayAging.Controls.Add(this.lab_program_PlayAging_End);
            this.groupBox_PlayAging.Controls.Add(this.lab_program_PlayAging_Start);
            this.groupBox_PlayAging.Location = new System.Drawing.Point(411, 19);
            this.groupBox_PlayAging.Margin = new System.Windows.Forms.Padding(0);
            this.groupBox_PlayAging.Name = "groupBox_PlayAging";
            this.groupBox_PlayAging.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupBox_PlayAging.Size = new System.Drawing.Size(275, 70);
            this.groupBox_PlayAging.TabIndex = 23;
            this.groupBox_PlayAging.TabStop = false;
            this.groupBox_PlayAging.Text = "Play Aging";
            // 
            // dtPik_program_PlayAging_End
            // 
            this.dtPik_program_PlayAging_End.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtPik_program_PlayAging_End.Location = new System.Drawing.Point(143, 39);
            this.dtPik_program_PlayAging_End.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.dtPik_program_PlayAging_End.Name = "dtPik_program_PlayAging_End";
            this.dtPik_program_PlayAging_End.ShowUpDown = true;
            this.dtPik_program_PlayAging_End.Size = new System.Drawing.Size(127, 23);
            this.dtPik_program_PlayAging_End.TabIndex = 7;
            this.dtPik_program_PlayAging_End.ValueChanged += new System.EventHandler(this.OnPlayAgingEndValueChanged);
            // 
            // dtPik_program_PlayAging_Start
            // 
            this.dtPik_program_PlayAging_Start.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtPik_program_PlayAging_Start.Location = new System.Drawing.Point(8, 39);
            this.dtPik_program_PlayAging_Start.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.dtPik_program_PlayAging_Start.Name = "dtPik_program_PlayAging_Start";
            this.dtPik_program_PlayAging_Start.ShowUpDown = true;
            this.dtPik_program_PlayAging_Start.Size = new System.Drawing.Size(127, 23);
            this.dtPik_program_PlayAging_Start.TabIndex = 7;
            this.dtPik_program_PlayAging_Start.ValueChanged += new System.EventHandler(this.OnPlayAgingStartValueChanged);
            // 
            // chkBox_program_PlayAging
            // 
            this.chkBox_program_PlayAging.AutoSize = true;
            this.chkBox_program_PlayAging.Location = new System.Drawing.Point(9, 0);
            this.chkBox_program_PlayAging.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkBox_program_PlayAging.Name = "chkBox_program_PlayAging";
            this.chkBox_program_PlayAging.Size = new System.Drawing.Size(88, 21);
            this.chkBox_program_PlayAging.TabIndex = 6;
            this.chkBox_program_PlayAging.Text = "Play Aging";
            this.chkBox_program_PlayAging.UseVisualStyleBackColor = true;
            this.chkBox_program_PlayAging.CheckedChanged += new System.EventHandler(this.OnChkBoxPlayAgingCheckedChanged);
            // 
            // lab_program_PlayAging_End
            // 
            this.lab_program_PlayAging_End.AutoSize = true;
            this.lab_program_PlayAging_End.Location = new System.Drawing.Point(139, 19);
            this.lab_program_PlayAging_End.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lab_program_PlayAging_End.Name = "lab_program_PlayAging_End";
            this.lab_program_PlayAging_End.Size = new System.Drawing.Size(30, 17);
            this.lab_program_PlayAging_End.TabIndex = 1;
            this.lab_program_PlayAging_End.Text = "End";
            // 
            // lab_program_PlayAging_Start
            // 
            this.lab_program_PlayAging_Start.AutoSize = true;
            this.lab_program_PlayAging_Start.Location = new System.Drawing.Point(5, 19);
            this.lab_program_PlayAging_Start.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lab_program_PlayAging_Start.Name = "lab_program_PlayAging_Start";
            this.lab_program_PlayAging_Start.Size = new System.Drawing.Size(35, 17);
            this.lab_program_PlayAging_Start.TabIndex = 1;
            this.lab_program_PlayAging_Start.Text = "Start";
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(7, 19);
            this.labelName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(43, 17);
            this.labelName.TabIndex = 0;
            this.labelName.Text = "Name";
            // 
            // numUpDownStayTime
            // 
            this.numUpDownStayTime.Location = new System.Drawing.Point(231, 130);
            this.numUpDownStayTime.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.numUpDownStayTime.Maximum = new decimal(new int[] { 128, 0, 0, 0 });
            this.numUpDownStayTime.Name = "numUpDownStayTime";
            this.numUpDownStayTime.Size = new System.Drawing.Size(164, 23);
            this.numUpDownStayTime.TabIndex = 2;
            this.numUpDownStayTime.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numUpDownStayTime.ValueChanged += new System.EventHandler(this.OnStayTimeChange);
            // 
            // labelStayTime
            // 
            this.labelStayTime.AutoSize = true;
            this.labelStayTime.Location = new System.Drawing.Point(228, 114);
            this.labelStayTime.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelStayTime.Name = "labelStayTime";
            this.labelStayTime.Size = new System.Drawing.Size(75, 17);
            this.labelStayTime.TabIndex = 0;
            this.labelStayTime.Text = "Stay time(s)";
            // 
            // cmbLayoutMode
            // 
            this.cmbLayoutMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLayoutMode.FormattingEnabled = true;
            this.cmbLayoutMode.Location = new System.Drawing.Point(7, 84);
            this.cmbLayoutMode.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cmbLayoutMode.Name = "cmbLayoutMode";
            this.cmbLayoutMode.Size = new System.Drawing.Size(140, 25);
            this.cmbLayoutMode.TabIndex = 5;
            this.cmbLayoutMode.SelectedIndexChanged += new System.EventHandler(this.OnLayoutModeSelctedIndxChange);
            // 
            // numUpDownH
            // 
            this.numUpDownH.Location = new System.Drawing.Point(172, 130);
            this.numUpDownH.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.numUpDownH.Name = "numUpDownH";
            this.numUpDownH.Size = new System.Drawing.Size(51, 23);
            this.numUpDownH.TabIndex = 2;
            this.numUpDownH.ValueChanged += new System.EventHandler(this.OnValueChanged);
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new System.Drawing.Point(7, 37);
            this.textBoxName.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(140, 23);
            this.textBoxName.TabIndex = 1;
            // 
            // numUpDownY
            // 
            this.numUpDownY.Location = new System.Drawing.Point(63, 130);
            this.numUpDownY.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.numUpDownY.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            this.numUpDownY.Name = "numUpDownY";
            this.numUpDownY.Size = new System.Drawing.Size(51, 23);
            this.numUpDownY.TabIndex = 2;
            this.numUpDownY.ValueChanged += new System.EventHandler(this.OnValueChanged);
            // 
            // labelDisplayEffects
            // 
            this.labelDisplayEffects.AutoSize = true;
            this.labelDisplayEffects.Location = new System.Drawing.Point(228, 19);
            this.labelDisplayEffects.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelDisplayEffects.Name = "labelDisplayEffects";
            this.labelDisplayEffects.Size = new System.Drawing.Size(92, 17);
            this.labelDisplayEffects.TabIndex = 0;
            this.labelDisplayEffects.Text = "Display effects";
            // 
            // numUpDownW
            // 
            this.numUpDownW.Location = new System.Drawing.Point(118, 130);
            this.numUpDownW.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.numUpDownW.Name = "numUpDownW";
            this.numUpDownW.Size = new System.Drawing.Size(51, 23);
            this.numUpDownW.TabIndex = 2;
            this.numUpDownW.ValueChanged += new System.EventHandler(this.OnValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 65);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(36, 17);
            this.label1.TabIndex = 4;
            this.label1.Text = "align";
            // 
            // numUpDownX
            // 
            this.numUpDownX.Location = new System.Drawing.Point(7, 130);
            this.numUpDownX.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.numUpDownX.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            this.numUpDownX.Name = "numUpDownX";
            this.numUpDownX.Size = new System.Drawing.Size(51, 23);
            this.numUpDownX.TabIndex = 2;
            this.numUpDownX.ValueChanged += new System.EventHandler(this.OnValueChanged);
            // 
            // cmbDisplayEffects
            // 
            this.cmbDisplayEffects.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDisplayEffects.FormattingEnabled = true;
            this.cmbDisplayEffects.Location = new System.Drawing.Point(231, 37);
            this.cmbDisplayEffects.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cmbDisplayEffects.Name = "cmbDisplayEffects";
            this.cmbDisplayEffects.Size = new System.Drawing.Size(164, 25);
            this.cmbDisplayEffects.TabIndex = 3;
            this.cmbDisplayEffects.SelectedIndexChanged += new System.EventHandler(this.OnEffectsSelectedIndexChange);
            // 
            // labelH
            // 
            this.labelH.AutoSize = true;
            this.labelH.Location = new System.Drawing.Point(169, 114);
            this.labelH.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelH.Name = "labelH";
            this.labelH.Size = new System.Drawing.Size(46, 17);
            this.labelH.TabIndex = 0;
            this.labelH.Text = "Height";
            // 
            // labelDisplaySpeed
            // 
            this.labelDisplaySpeed.AutoSize = true;
            this.labelDisplaySpeed.Location = new System.Drawing.Point(228, 65);
            this.labelDisplaySpeed.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelDisplaySpeed.Name = "labelDisplaySpeed";
            this.labelDisplaySpeed.Size = new System.Drawing.Size(90, 17);
            this.labelDisplaySpeed.TabIndex = 0;
            this.labelDisplaySpeed.Text = "Display speed";
            // 
            // labelW
            // 
            this.labelW.AutoSize = true;
            this.labelW.Location = new System.Drawing.Point(115, 114);
            this.labelW.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelW.Name = "labelW";
            this.labelW.Size = new System.Drawing.Size(42, 17);
            this.labelW.TabIndex = 0;
            this.labelW.Text = "Width";
            // 
            // labelX
            // 
            this.labelX.AutoSize = true;
            this.labelX.Location = new System.Drawing.Point(7, 114);
            this.labelX.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelX.Name = "labelX";
            this.labelX.Size = new System.Drawing.Size(16, 17);
            this.labelX.TabIndex = 0;
            this.labelX.Text = "X";
            // 
            // labelY
            // 
            this.labelY.AutoSize = true;
            this.labelY.Location = new System.Drawing.Point(60, 114);
            this.labelY.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelY.Name = "labelY";
            this.labelY.Size = new System.Drawing.Size(15, 17);
            this.labelY.TabIndex = 0;
            this.labelY.Text = "Y";
            // 
            // chkBox_ConverFlag
            // 
            this.chkBox_ConverFlag.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkBox_ConverFlag.AutoSize = true;
            this.chkBox_ConverFlag.Location = new System.Drawing.Point(13, 408);
            this.chkBox_ConverFlag.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkBox_ConverFlag.Name = "chkBox_ConverFlag";
            this.chkBox_ConverFlag.Size = new System.Drawing.Size(61, 21);
            this.chkBox_ConverFlag.TabIndex = 25;
            this.chkBox_ConverFlag.Text = "Cover";
            this.chkBox_ConverFlag.UseVisualStyleBackColor = true;
            this.chkBox_ConverFlag.Visible = false;
            // 
            // AddBulletinFormold
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(704, 451);
            this.Controls.Add(this.chkBox_ConverFlag);
            this.Controls.Add(this.groupBoxLocation);
            this.Controls.Add(this.cancelBtn);
            this.Controls.Add(this.enterBtn);
            this.Controls.Add(this.richTextBox);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddBulletinFormold";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Bulletin";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.Load += new System.EventHandler(this.OnLoad);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarAlpha)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownAlpha)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownFontSize)).EndInit();
            this.groupBoxLocation.ResumeLayout(false);
            this.ttsCheckGroupBox.ResumeLayout(false);
            this.ttsCheckGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.toneNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ttsTimesNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ttsSpeedNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ttsIntervalNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.skinPictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ttsVolumeTrackBar)).EndInit();
            this.bulletinCheckGroupBox.ResumeLayout(false);
            this.bulletinCheckGroupBox.PerformLayout();
            this.groupBox_PlayPeriod.ResumeLayout(false);
            this.groupBox_PlayPeriod.PerformLayout();
            this.groupBox_PlayAging.ResumeLayout(false);
            this.groupBox_PlayAging.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownStayTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownW)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownX)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Four fixed encodings from the designer. The selected index is stored as font_code.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbFontCode;
        private System.Windows.Forms.ComboBox cmbFontName;
        private System.Windows.Forms.Button enterBtn;
        private System.Windows.Forms.Button cancelBtn;
        private System.Windows.Forms.NumericUpDown numUpDownFontSize;
        /// <summary>
        /// Edits the notice text and previews it with the chosen font and colours. Its text is
        /// stored as content.
        /// </summary>
        private System.Windows.Forms.RichTextBox richTextBox;
        private System.Windows.Forms.GroupBox groupBoxLocation;
        /// <summary>
        /// Three layout entries from InitLayoutMode, with Custom at index 2.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbLayoutMode;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Its handler writes stay_time except while loading, and the effects handler can disable
        /// it and force it to 0.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numUpDownStayTime;
        /// <summary>
        /// The display effects list. Its positions differ from the effect codes because the list is
        /// filtered.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbDisplayEffects;
        private System.Windows.Forms.Label labelStayTime;
        private System.Windows.Forms.NumericUpDown numUpDownH;
        /// <summary>
        /// Y position. Together with H it must fit the screen height, as OnValueChanged and Enter
        /// enforce.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numUpDownY;
        private System.Windows.Forms.Label labelDisplaySpeed;
        private System.Windows.Forms.NumericUpDown numUpDownW;
        /// <summary>
        /// X position. Together with W it must fit the screen width, as OnValueChanged and Enter
        /// enforce.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numUpDownX;
        private System.Windows.Forms.Label labelH;
        private System.Windows.Forms.Label labelDisplayEffects;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.Label labelW;
        private System.Windows.Forms.Label labelY;
        private System.Windows.Forms.Label labelX;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.GroupBox groupBox_PlayPeriod;
        private System.Windows.Forms.DateTimePicker dtPik_program_PlayPeriod_End;
        private System.Windows.Forms.DateTimePicker dtPik_program_PlayPeriod_Start;
        private System.Windows.Forms.CheckBox chkBox_program_PlayPeriod;
        private System.Windows.Forms.Label lab_program_playperiod_end;
        private System.Windows.Forms.Label lab_program_playperiod_start;
        private System.Windows.Forms.GroupBox groupBox_PlayAging;
        private System.Windows.Forms.DateTimePicker dtPik_program_PlayAging_End;
        private System.Windows.Forms.DateTimePicker dtPik_program_PlayAging_Start;
        private System.Windows.Forms.CheckBox chkBox_program_PlayAging;
        private System.Windows.Forms.Label lab_program_PlayAging_End;
        private System.Windows.Forms.Label lab_program_PlayAging_Start;
        private System.Windows.Forms.ToolTip toolTip;
        /// <summary>
        /// Hidden in the designer. It only carries cover_flag from load to save.
        /// </summary>
        private System.Windows.Forms.CheckBox chkBox_ConverFlag;
        /// <summary>
        /// Transparency box with the default 0 to 100 range, kept in step with trackBarAlpha.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numUpDownAlpha;
        private System.Windows.Forms.CheckBox checkBoxBackground;
        /// <summary>
        /// A drop-down list of speed numbers. Its index plus 1 is display_speed.
        /// </summary>
        private System.Windows.Forms.ComboBox numUpDownDisplaySpeed;
        /// <summary>
        /// Background colour picker. It is handled on Click and is disabled while the background is
        /// transparent.
        /// </summary>
        private LedshowYQ.Preview.ColorComBox.ColorCombox colorComboBoxBG;
        private LedshowYQ.Preview.ColorComBox.ColorCombox colorComboBoxFont;
        /// <summary>
        /// Transparency bar. Its Scroll event copies the value to numUpDownAlpha.
        /// </summary>
        internal CCWin.SkinControl.SkinTrackBar trackBarAlpha;
        /// <summary>
        /// Its Checked state is saved as is_checked.
        /// </summary>
        private LedshowYQ.UtilsView.CheckGroupBox bulletinCheckGroupBox;
        /// <summary>
        /// Its Checked state is saved as tts_enable. Config enables it only for protocol version 2.
        /// </summary>
        private LedshowYQ.UtilsView.CheckGroupBox ttsCheckGroupBox;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// Voice type list. Its index chooses the preset and is stored as tts_gender.
        /// </summary>
        private CCWin.SkinControl.SkinComboBox ttsTypeSkinComboBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Silence interval, stored as tts_silent on Enter.
        /// </summary>
        private System.Windows.Forms.NumericUpDown ttsIntervalNumericUpDown;
        private System.Windows.Forms.Label label5;
        private CCWin.SkinControl.SkinPictureBox skinPictureBox1;
        private System.Windows.Forms.Label ttsVolumeLabel;
        /// <summary>
        /// Volume bar. Its Scroll handler updates ttsVolumeLabel and tts_volume.
        /// </summary>
        private CCWin.SkinControl.SkinTrackBar ttsVolumeTrackBar;
        /// <summary>
        /// Hidden voice speed box. Its handler writes tts_speed.
        /// </summary>
        private System.Windows.Forms.NumericUpDown ttsSpeedNumericUpDown;
        /// <summary>
        /// Hidden voice effect list. OnLoad sets it and nothing reads it back.
        /// </summary>
        private CCWin.SkinControl.SkinComboBox ttsEffectSkinComboBox;
        private System.Windows.Forms.Label label6;
        /// <summary>
        /// Repeat count, stored as tts_loop on Enter.
        /// </summary>
        private System.Windows.Forms.NumericUpDown ttsTimesNumericUpDown;
        private System.Windows.Forms.Label label8;
        /// <summary>
        /// Hidden tone box. Its handler writes tts_tone.
        /// </summary>
        private System.Windows.Forms.NumericUpDown toneNumericUpDown;
        private System.Windows.Forms.Label label7;
        /// <summary>
        /// Number reading list. Its index is stored as tts_number.
        /// </summary>
        private CCWin.SkinControl.SkinComboBox oneSkinComboBox;

        #endregion
    }
}
