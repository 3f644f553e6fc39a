/*
 * Edits a single bulletin for one screen (text, font and colors, placement, display effect and
 * speed, play dates and hours, voice broadcast) and sends it to the screen or deletes it there.
 * Config must run before the form is shown: it picks or builds the BulletinType held in bt and
 * fills the option lists. OnLoad then copies bt into the controls while firstConfig mutes most
 * change handlers. Handlers write edits back into bt, and OnEnterBtnClick copies everything at
 * once. Send and Delete hand m_screensendinfo to GroupSetupUtils on a BackgroundWorker, and
 * closing writes the screen's bulletin list to XML.
 */
using CCWin.SkinControl;
using Alrerel.DynamicallyPre;
using Alrerel.Utils.Helper;
using Alrerel.Xml;
using LedshowYQ.GlobalView;
using LedshowYQ.GroupManageView;
using LedshowYQ.Model;
using LedshowYQ.Utils;
using LedshowYQ.UtilsView;
using LedshowYQ.BrireLix;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using Ledshow.Controller;

using System.Dynamic;
using System.Linq;
using System.Resources;
using System.Text;
using System.Threading;

using System.Windows.Forms;

namespace LedshowYQ.BulletinViews
{
    public partial class AddBulletinForm : Form
    {
        /// <summary>
        /// Tree of screens given to Config; it is only passed on to ScreenForm so the user can pick
        /// target screens for a group send.
        /// </summary>
        ObservableCollection<AbstractTreeNode> screenNodes;
        /// <summary>
        /// One worker serves both send and delete. Callers check IsBusy, so at most one job runs at
        /// a time. Progress reporting is on and cancellation is off, so a started job runs to its
        /// end.
        /// </summary>
        BackgroundWorker bgWorker;
        /// <summary>
        /// Performs the send and delete work on the worker thread. Its CommShowNoticeMessage event
        /// feeds the status bar through OnCommShowNoticeMessage.
        /// </summary>
        GroupSetupUtils setupUtils;
        /// <summary>
        /// The only bulletin this form edits: either the first item of the screen's list or a new
        /// default built by Config. Many handlers write into it directly, so when it came from the
        /// list, the screen's object changes before Send is pressed.
        /// </summary>
        private BulletinType bt;
        /// <summary>
        /// Stays null until Config runs. Most handlers read screenInfo.Obj for the screen size or
        /// protocol, so Config has to be called before the form is loaded.
        /// </summary>
        private ScreenNode screenInfo = null;

        /// <summary>
        /// True while Config or OnLoad fills the controls. Handlers that test it return early, so
        /// filling the form neither rewrites bt nor marks the project unsaved.
        /// OnEffectsSelectedIndexChange also uses it to keep the saved speed instead of resetting
        /// it.
        /// </summary>
        private bool firstConfig = false;

        /// <summary>
        /// Holds the control properties that the gettext Localizer saves and restores in Revert and
        /// Localize.
        /// </summary>
        private GNU.Gettext.WinForms.ObjectPropertiesStore store = new GNU.Gettext.WinForms.ObjectPropertiesStore();

        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(typeof(AddBulletinForm));

        /// <summary>
        /// Reused by every send and delete. The UI thread fills it just before RunWorkerAsync, the
        /// worker hands it to GroupSetupUtils, and the completion handler reads its ThreadType to
        /// decide whether to clean up after a delete.
        /// </summary>
        private ScreenSendInfo m_screensendinfo = new ScreenSendInfo();

        /// <summary>
        /// Builds the controls, localizes them, and wires the worker and the notice event. Config
        /// is not called here.
        /// </summary>
        public AddBulletinForm()
        {
            InitializeComponent();
            // Localizes in two passes. The first runs under the English culture and the second
            // under the configured language, each reverting the stored properties before
            // localizing. The UI thread keeps the configured culture afterwards, and that affects
            // every form on this thread.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
            GNU.Gettext.WinForms.Localizer.Revert(this, store);
            GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);
            // The stored language uses an underscore, so a value such as zh_CN becomes zh-CN
            // before it reaches CultureInfo.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
            GNU.Gettext.WinForms.Localizer.Revert(this, store);
            GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);

            this.Icon = GobalData.MainForm.Icon;
            // The two check group box captions are set from the catalog here rather than left to
            // the Localizer passes above.
            this.ttsCheckGroupBox.Text = GobalData.allcatalog.GetString("Voice broadcast");
            this.bulletinCheckGroupBox.Text = GobalData.allcatalog.GetString("Text display");

            setupUtils = new GroupSetupUtils();
            bgWorker = new BackgroundWorker();
            bgWorker.WorkerReportsProgress = true;
            bgWorker.WorkerSupportsCancellation = false;
            // Removing each handler before adding it keeps exactly one subscription. On this new
            // worker the removals find nothing.
            bgWorker.DoWork -= OnDoWorkAnimate;
            bgWorker.DoWork += OnDoWorkAnimate;
            bgWorker.ProgressChanged -= OnUpdatePropress;
            bgWorker.ProgressChanged += OnUpdatePropress;
            bgWorker.RunWorkerCompleted -= OnRunwWorkerCompleted;
            bgWorker.RunWorkerCompleted += OnRunwWorkerCompleted;
            // Status messages raised during send or delete arrive here and are routed to the
            // status bar.
            setupUtils.CommShowNoticeMessage += OnCommShowNoticeMessage;
        }

        /// <summary>
        /// Picks the bulletin to edit, fills the option lists and sets the X/Y/W/H limits from the
        /// screen size. It decides whether the voice group is usable. A screen with no bulletins
        /// gets a new empty RootBulletin and a default bt, but bt is not added to the list here;
        /// OnSend and OnGroupSend add it when the list is still empty. Any exception is only
        /// logged, so the form may stay partly set up.
        /// </summary>
        public void Config(ObservableCollection<AbstractTreeNode> screenNodes, ref ScreenNode screenInfo)
        {
            try
            {
                this.screenNodes = screenNodes;

                // A missing list and an empty one are treated the same: both lead to a new default
                // bulletin.
                if (screenInfo.Bulletins == null || screenInfo.Bulletins.Items.Count <= 0)
                {
                    screenInfo.Bulletins = new RootBulletin();
                    this.bt = new BulletinType();
                    this.bt.root_unique_identifier = screenInfo.Obj.unique_identifier;
                    this.bt.unique_identifier = GlobalHelper.OnCreateGuid();
                    this.bt.is_checked = 1;
                    this.bt.transparency = 100;
                    this.bt.bg_transparency = 0;
                    this.bt.layout_mode = 0;
                    this.bt.font_code = 1;
                    this.bt.display_effects_name = "";
                    // The default effect key 46 lies in the 44–47 band. For that band
                    // OnEffectsSelectedIndexChange sets stay time 0 and, on protocol 2, offers
                    // only four speed levels.
                    this.bt.display_effects = 46;
                    this.bt.clear_effects = 0;
                    this.bt.clear_speed = 1;
                    this.bt.pixel_speed = 1;
                    this.bt.display_speed = 1;
                    // On the second protocol the default speed is 16, the top of the 16 levels; on
                    // others it stays 1.
                    if(screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                    {
                        this.bt.display_speed = 16;
                    }
                    // order is the list's current item count, or 0 when there are no items. The
                    // name below shows order + 1.
                    this.bt.order = (screenInfo.Bulletins != null && screenInfo.Bulletins.Items.Count > 0) ? screenInfo.Bulletins.Items.Count : 0;
                    this.bt.cover_flag = 0;
                    this.bt.save_flag = 1;
                    // The play flags are kept as strings. OnLoad reads them back with
                    // OnConvertStringToBool, and the empty date and time strings make OnLoad fall
                    // back to its defaults.
                    this.bt.play_aging = "0";
                    this.bt.start_date = "";
                    this.bt.stop_date = "";
                    this.bt.play_peroid = "0";
                    this.bt.ontime = "";
                    this.bt.offtime = "";
                    this.bt.font = "Microsoft YaHei";
                    this.bt.font_size = 12;
                    this.bt.font_color = GlobalHelper.OnConvertColorToString(Color.White, "#FFFFFF");
                    this.bt.bg_color = GlobalHelper.OnConvertColorToString(Color.Black, "#FFFFFF");

                    // Default voice settings: gender index 1, which is the second entry of the
                    // voice-type list, middle speed, tone and volume, and one repetition.
                    this.bt.tts_gender = 1;
                    this.bt.tts_speed = 50;
                    this.bt.tts_tone = 50;
                    this.bt.tts_effect = 0;
                    this.bt.tts_volume = 50;
                    this.bt.tts_loop = 1;

                    // With order 0 the name is the localized word for Bulletin followed by "-1".
                    this.bt.name = GobalData.allcatalog.GetString("Bulletin") + "-" + (this.bt.order + 1);
                    this.bt.content = "";
                }
                else
                {
                    this.bt = screenInfo.Bulletins.Items[0];
                }
                // Stored only after bt is chosen, because the handlers fired from here on read
                // both fields.
                this.screenInfo = screenInfo;

              
                // Muted while the lists are filled and the limits changed. Lowering a
                // NumericUpDown Maximum below its Value clamps the Value and raises ValueChanged,
                // and OnValueChanged must ignore that.
                firstConfig = true;
                InitFontName();
                InitLayoutMode();
                // With false, the effect list holds only keys 0, 2–6 and 44–47; see
                // InitDisplayEffects.
                InitDisplayEffects(false);
                // Starts with 16 levels; OnEffectsSelectedIndexChange may rebuild the list with 4.
                InitDisplaySpeed(16);
                InitTTSType();
                InitTTSEffect();
                InitTTSOne();
                // X and W are bounded by the screen width, Y and H by its height. On a 128×32
                // screen X and W accept up to 128, and Y and H up to 32.
                this.numUpDownX.Maximum = (decimal)screenInfo.Obj.w;
                this.numUpDownY.Maximum = (decimal)screenInfo.Obj.h;
                this.numUpDownW.Maximum = (decimal)screenInfo.Obj.w;
                this.numUpDownH.Maximum = (decimal)screenInfo.Obj.h;

                // The voice group can be enabled only on the second protocol. OnResetButtonEnable
                // repeats this same test when the controls are re-enabled.
                if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    String model = screenInfo.Obj.barcode;
                    bool supportsVoice = false;
                    // A barcode longer than 12 characters counts as voice-capable when its
                    // characters at positions 4 to 8 (zero-based) contain a Y.
                    if (!string.IsNullOrEmpty(model) && model.Length > 12 && model.Substring(4, 5).Contains("Y"))
                    {
                        supportsVoice = true;
                    }
                    // These device types count as voice-capable whatever the barcode holds.
                    if(screenInfo.Obj.device_type == 11608 || screenInfo.Obj.device_type == 10328 || screenInfo.Obj.device_type == 11352)
                    {
                        supportsVoice = true;
                    }
                    // Index 15 is speed 16, matching the default set above for this protocol.
                    // Index 0 below is speed 1.
                    numUpDownDisplaySpeed.SelectedIndex = 15;
                    this.ttsCheckGroupBox.Enabled = supportsVoice;
                }
                else
                {
                    numUpDownDisplaySpeed.SelectedIndex = 0;
                    this.ttsCheckGroupBox.Enabled = false;
                }
                // Cleared here and in the catch, so a failure does not leave the change handlers
                // muted for the rest of the form's life.
                firstConfig = false;
            }
            catch (Exception e)
            {
                firstConfig = false;
                logger.ErrorFormat("Config >> ERROR>{0:s}", e.Message);
            }

            
        }

        /// <summary>
        /// Runs when the form loads, after Config, and copies bt into every control. firstConfig
        /// mutes the handlers that test it. The layout, effect, font, color, alpha and voice
        /// handlers still run, and the order of steps below relies on that. An exception from any
        /// step, such as a value outside a control's range, skips every later step.
        /// </summary>
        private void OnLoad(object sender, EventArgs e)
        {
            try
            {
                this.firstConfig = true;
                //初使化
                this.cmbLayoutMode.SelectedIndex = 1;
                this.richTextBox.Text = bt.content;
                this.textBoxName.Text = bt.name;
                // Speeds are 1-based and list indexes 0-based, so speed 16 selects index 15. A
                // speed outside the 16 entries Config filled throws here.
                this.numUpDownDisplaySpeed.SelectedIndex = bt.display_speed - 1;

                // The value must fit the box's range of 0 to 128. It is set again below because
                // the effect selection in between can rewrite bt.stay_time.
                this.numUpDownStayTime.Value = bt.stay_time;

                // Colors are stored as strings and turned back into Color values for the two
                // pickers.
                this.colorComboBoxFont.SelectColor = GlobalHelper.OnConvertStringToColor(bt.font_color);
                this.colorComboBoxBG.SelectColor = GlobalHelper.OnConvertStringToColor(bt.bg_color);

                // font_code indexes the fixed list GB2312, Unicode16, GBK, BIG5, so the default 1
                // selects Unicode16. The combo is disabled in the designer, so only this line sets
                // it.
                this.cmbFontCode.SelectedIndex = bt.font_code;
                // The index 1 set at the top of this method makes the layout handler run once for
                // a non-Custom item, which disables the region boxes. This line then applies the
                // saved mode. If that mode is Custom, the handler enables the boxes and resets W
                // and H to full screen size, and the saved region is written back further down.
                this.cmbLayoutMode.SelectedIndex = bt.layout_mode;
                // The effect is chosen by its localized name. The selection raises
                // OnEffectsSelectedIndexChange while firstConfig is set, and that handler rebuilds
                // the speed list, keeps the saved speed where the levels allow, and may change
                // bt.stay_time.
                this.cmbDisplayEffects.SelectedItem = GobalData.allcatalog.GetString(UtiltsHelper.OnDisplayEffectIndexGetEffectName(bt.display_effects, 0));
                // Checking the box raises OnBackgroundTranspCheckedChange, which blacks the
                // preview and disables the background picker. The box starts unchecked, so a saved
                // 0 raises nothing.
                this.checkBoxBackground.Checked = bt.bg_transparency == 1;
                // Re-applies bt.stay_time as the effect handler above left it.
                this.numUpDownStayTime.Value = bt.stay_time;
                // Setting the numeric box also moves the track bar through
                // OnNumUpDownAlphaValueChanged; the next line sets it directly as well.
                this.numUpDownAlpha.Value = bt.transparency;
                this.trackBarAlpha.Value = bt.transparency;
                // The stored name is looked up as a SystemFontsInfo item. When no item matches,
                // the first font in the list is used.
                SystemFontsInfo fontInfo = FormPublicMethod.OnGetSystemPathForFontName(bt.font);
                this.cmbFontName.SelectedItem = fontInfo;
                if (cmbFontName.SelectedIndex < 0)
                {
                    cmbFontName.SelectedIndex = 0;
                }
                // Sizes below the box minimum of 10 are raised to 10, so a saved 8 shows as 10.
                // Sizes above 200 would throw.
                this.numUpDownFontSize.Value = bt.font_size < 10 ? 10: bt.font_size;
                // Empty dates fall back to a fixed default day. Stored dates are parsed with the
                // current culture, matching the DateTime.ToString used when the play-aging
                // handlers store them.
                this.dtPik_program_PlayAging_Start.Value = string.IsNullOrEmpty(this.bt.start_date) ? new DateTime(1990, 1, 15) : DateTime.Parse(this.bt.start_date);
                this.dtPik_program_PlayAging_End.Value = string.IsNullOrEmpty(this.bt.stop_date) ? new DateTime(1990, 1, 15) : DateTime.Parse(this.bt.stop_date);
                this.chkBox_program_PlayAging.Checked = (!string.IsNullOrEmpty(this.bt.play_aging)) && FormPublicMethod.OnConvertStringToBool(this.bt.play_aging);

                // With no stored hours, the period runs from the start of the day to its last
                // second.
                this.dtPik_program_PlayPeriod_Start.Value = (string.IsNullOrEmpty(this.bt.ontime)) ? Convert.ToDateTime("00:00:00") : Convert.ToDateTime(this.bt.ontime);
                this.dtPik_program_PlayPeriod_End.Value = (string.IsNullOrEmpty(this.bt.offtime)) ? Convert.ToDateTime("23:59:59") : Convert.ToDateTime(this.bt.offtime);

                this.chkBox_program_PlayPeriod.Checked = (!string.IsNullOrEmpty(this.bt.play_peroid)) && FormPublicMethod.OnConvertStringToBool(this.bt.play_peroid); 
                // The check handlers return early while firstConfig is set, so the pickers are
                // enabled or disabled here instead.
                OnSetPlayAgingEnable(this.chkBox_program_PlayAging.Checked);
                OnSetPlayPeriodEnable(this.chkBox_program_PlayPeriod.Checked);

                this.richTextBox.ForeColor = this.colorComboBoxFont.SelectColor;
                // The preview box uses the chosen font, size and text color.
                this.richTextBox.Font = new Font(this.cmbFontName.SelectedItem.ToString(), (float)this.numUpDownFontSize.Value);
                // With a transparent background, the preview's backdrop is left as the check
                // handler set it.
                if (bt.bg_transparency != 1)
                {
                    this.richTextBox.BackColor = this.colorComboBoxBG.SelectColor;
                }
                // The cover checkbox is hidden in the designer; it only carries the flag from bt
                // and back.
                this.chkBox_ConverFlag.Checked = bt.cover_flag == 1;

                // Clamps a saved region that no longer fits the screen before writing it to the
                // boxes. With width 64, x 32 and w 48 give 80 > 64, so x becomes 0 and w 64. The
                // same is done for y and h.
                if (bt.x + bt.w > screenInfo.Obj.w)
                {
                    bt.x = 0;
                    bt.w = screenInfo.Obj.w;
                }
                if (bt.y + bt.h > screenInfo.Obj.h)
                {
                    bt.y = 0;
                    bt.h = screenInfo.Obj.h;
                }
                this.numUpDownX.Value = bt.x;
                this.numUpDownY.Value = bt.y;
                this.numUpDownW.Value = bt.w;
                this.numUpDownH.Value = bt.h;

                // Changing this raises OnDisplayTextCheckChange, which re-runs the layout handler.
                this.bulletinCheckGroupBox.Checked = bt.is_checked == 1;
                this.ttsCheckGroupBox.Checked = bt.tts_enable == 1;
                // The voice effect combo is hidden; it is selected through the TTS_EFFECTS table
                // using bt.tts_effect as the index.
                this.ttsEffectSkinComboBox.SelectedItem = GobalData.TTS_EFFECTS[bt.tts_effect];
                // tts_gender is stored as the voice-type list index (0–5), which OnEnterBtnClick
                // writes.
                this.ttsTypeSkinComboBox.SelectedIndex = bt.tts_gender;
                this.ttsIntervalNumericUpDown.Value = bt.tts_silent;
                this.ttsSpeedNumericUpDown.Value = bt.tts_speed;
                this.ttsTimesNumericUpDown.Value = bt.tts_loop;
                this.ttsVolumeTrackBar.Value = bt.tts_volume;
                // The volume label is set here as well, because OnTTSVolumeChanged updates it only
                // on Scroll.
                this.ttsVolumeLabel.Text = bt.tts_volume + "";
                this.toneNumericUpDown.Value = bt.tts_tone;

                // tts_number selects Auto, Digital or Number in the digit-reading list.
                this.oneSkinComboBox.SelectedIndex = bt.tts_number;
                firstConfig = false;
            }
            catch (Exception ex)
            {
                firstConfig = false;
                logger.ErrorFormat("OnLoad >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Copies the controls back into bt. It returns early with a message when the name or
        /// content is empty. The Send and Group send buttons call this first; a failed check
        /// leaves bt with its previous values, and they send nothing.
        /// </summary>
        private void OnEnterBtnClick(object sender, EventArgs e)
        {
            // Unlike the live handlers, this does not copy the play-aging dates or play-period
            // times; those reach bt only through their check and picker handlers.
            try
            {
                // IsNullOrEmpty is the only test, so a name or content of spaces passes.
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
                // layout_mode is the list index: 0 and 1 are the fixed modes and 2 is Custom.
                this.bt.name = this.textBoxName.Text;
                this.bt.layout_mode = this.cmbLayoutMode.SelectedIndex;
 
                // The Custom test compares displayed text with the catalog string. Outside Custom,
                // bt keeps whatever region it held before.
                if (this.cmbLayoutMode.SelectedItem.ToString() == GobalData.allcatalog.GetString("Custom"))
                {
                    this.bt.x = (int)numUpDownX.Value;
                    this.bt.y = (int)numUpDownY.Value;
                    this.bt.w = (int)numUpDownW.Value;
                    this.bt.h = (int)numUpDownH.Value;

                    // Same clamp as in OnLoad, so a region wider or taller than the screen is
                    // stored as full width or full height from 0.
                    if (bt.x + bt.w > screenInfo.Obj.w)
                    {
                        bt.x = 0;
                        bt.w = screenInfo.Obj.w;
                    }
                    if (bt.y + bt.h > screenInfo.Obj.h)
                    {
                        bt.y = 0;
                        bt.h = screenInfo.Obj.h;
                    }
                }
                // The name is turned back into an effect key, so bt holds both the displayed name
                // and the key.
                this.bt.display_effects_name = this.cmbDisplayEffects.SelectedItem.ToString();
                this.bt.display_effects = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.bt.display_effects_name, 0);
                // Index to speed: index 15 is stored as speed 16, and index 1 as speed 2.
                this.bt.display_speed = this.numUpDownDisplaySpeed.SelectedIndex + 1;

                this.bt.stay_time = (int)this.numUpDownStayTime.Value;
                // The flags go back to the string form that OnLoad parses with
                // OnConvertStringToBool.
                this.bt.play_aging = FormPublicMethod.OnConvertBoolToString(this.chkBox_program_PlayAging.Checked, true);
                this.bt.play_peroid = FormPublicMethod.OnConvertBoolToString(this.chkBox_program_PlayPeriod.Checked, true);
                this.bt.bg_transparency = (this.checkBoxBackground.Checked) ? 1 : 0;
                this.bt.transparency = (int)this.numUpDownAlpha.Value;
                this.bt.font_color = GlobalHelper.OnConvertColorToString(this.colorComboBoxFont.SelectColor, "#FFFFFF");
                this.bt.bg_color = GlobalHelper.OnConvertColorToString(this.colorComboBoxBG.SelectColor, "#FFFFFF");
                // The font is stored as the SystemFontsInfo item's text, which OnLoad looks up
                // again through OnGetSystemPathForFontName.
                this.bt.font = this.cmbFontName.SelectedItem.ToString();
                this.bt.font_size = (int)this.numUpDownFontSize.Value;
                this.bt.font_code = this.cmbFontCode.SelectedIndex;
                this.bt.content = this.richTextBox.Text;
                this.bt.cover_flag = (this.chkBox_ConverFlag.Checked) ? 1 : 0;
                this.bt.is_checked = this.bulletinCheckGroupBox.Checked ? 1 : 0;
                this.bt.tts_enable = this.ttsCheckGroupBox.Checked ? 1 : 0;
                // With the voice group unchecked, bt keeps its earlier voice settings, and only
                // tts_enable changes to 0.
                if (ttsCheckGroupBox.Checked)
                {
                    // Each voice type sets a preset of gender, tone, speed and effect. For
                    // example, index 2 gives gender 0, tone 65, speed 25 and effect 0, while
                    // indexes 0 and 1 give tone 50 and speed 30.
                    if (ttsTypeSkinComboBox.SelectedIndex == 2)
                    {
                        bt.tts_gender = 0;
                        bt.tts_one = 0;
                        bt.tts_effect = 0;
                        bt.tts_tone = 65;
                        bt.tts_speed = 25;
                    }
                    else if (ttsTypeSkinComboBox.SelectedIndex == 3)
                    {
                        bt.tts_gender = 1;
                        bt.tts_one = 0;
                        bt.tts_effect = 0;
                        bt.tts_tone = 70;
                        bt.tts_speed = 25;
                    }
                    else if (ttsTypeSkinComboBox.SelectedIndex == 0)
                    {
                        bt.tts_gender = 0;
                        bt.tts_one = 0;
                        bt.tts_effect = 0;
                        bt.tts_tone = 50;
                        bt.tts_speed = 30;
                    }
                    else if (ttsTypeSkinComboBox.SelectedIndex == 1)
                    {
                        bt.tts_gender = 1;
                        bt.tts_one = 0;
                        bt.tts_effect = 0;
                        bt.tts_tone = 50;
                        bt.tts_speed = 30;
                    }
                    else if (ttsTypeSkinComboBox.SelectedIndex == 6)
                    {
                        bt.tts_gender = 0;
                        bt.tts_one = 0;
                        bt.tts_effect = 2;
                        bt.tts_tone = 65;
                        bt.tts_speed = 25;
                    }
                    else if (ttsTypeSkinComboBox.SelectedIndex == 7)
                    {
                        bt.tts_gender = 1;
                        bt.tts_one = 0;
                        bt.tts_effect = 2;
                        bt.tts_tone = 70;
                        bt.tts_speed = 25;
                    }
                    else if (ttsTypeSkinComboBox.SelectedIndex == 4)
                    {
                        bt.tts_gender = 0;
                        bt.tts_one = 0;
                        bt.tts_effect = 2;
                        bt.tts_tone = 50;
                        bt.tts_speed = 30;
                    }
                    else if (ttsTypeSkinComboBox.SelectedIndex == 5)
                    {
                        bt.tts_gender = 1;
                        bt.tts_one = 0;
                        bt.tts_effect = 2;
                        bt.tts_tone = 50;
                        bt.tts_speed = 30;
                    }
                    // These values are written after the presets. tts_gender ends as the selected
                    // voice-type index, replacing the 0 or 1 set above, and OnLoad uses that index
                    // to reselect the type.
                    bt.tts_silent = (int)ttsIntervalNumericUpDown.Value;
                    bt.tts_number = this.oneSkinComboBox.SelectedIndex;
                    bt.tts_gender = ttsTypeSkinComboBox.SelectedIndex;
                    bt.tts_volume = ttsVolumeTrackBar.Value;
                    bt.tts_loop = (int)ttsTimesNumericUpDown.Value;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnEnterBtnClick >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// 初使化字体名称
        /// </summary>
        private void InitFontName()
        {
            // Fills the font list from the cached GobalData.SystemFont. When the cache is empty,
            // it loads the system font names into the cache and runs again to fill the list from
            // it.
            try
            {
                this.cmbFontName.Items.Clear();
                if (GobalData.SystemFont != null && GobalData.SystemFont.Count > 0)
                {
                    for (int i = 0; i < GobalData.SystemFont.Count; i++)
                    {
                        this.cmbFontName.Items.Add(GobalData.SystemFont[i]);
                    }
                }
                else
                {
                    GobalData.SystemFont = FormPublicMethod.OnGetSystemFontName();
                    InitFontName();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("InitFontName >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 背景透明选项变化事件
        /// </summary>
        private void OnBackgroundTranspCheckedChange(object sender, EventArgs e)
        {
            // Writes bt.bg_transparency at once rather than waiting for Enter. Unchecking resets
            // the background picker to black, so a background color chosen earlier is not kept.
            try
            {
                if (this.checkBoxBackground.Checked)
                {
                    this.richTextBox.BackColor = Color.Black;
                    this.colorComboBoxBG.Enabled = false;
                    bt.bg_transparency = 1;
                }
                else
                {
                    this.colorComboBoxBG.SelectColor = Color.Black;
                    this.richTextBox.BackColor = this.colorComboBoxBG.SelectColor;
                    this.colorComboBoxBG.Enabled = true;
                    bt.bg_transparency = 0;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBackgroundTranspCheckedChange >> ERROR>{0:s}", ex.Message);
                // A failure here sets the form's DialogResult to OK, which closes a modal form.
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Keeps the numeric alpha box in step with the track bar. The box's change handler then
        /// sets the bar to the value it already holds.
        /// </summary>
        private void OnAlphaScroll(Object sender, EventArgs e)
        {
            try
            {
                this.numUpDownAlpha.Value = this.trackBarAlpha.Value;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnAlphaScroll >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// The other half of the alpha sync. The box's default range of 0 to 100 bounds the value
        /// given to the bar.
        /// </summary>
        private void OnNumUpDownAlphaValueChanged(object sender, EventArgs e)
        {
            try
            {
                this.trackBarAlpha.Value = (int)this.numUpDownAlpha.Value;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnNumUpDownAlphaValueChanged >> ERROR>{0:s}", ex.Message);
                this.DialogResult = DialogResult.OK;
            }
        }
        /// <summary>
        /// 字体选择变化
        /// </summary>
        private void OnFontSelectedChange(object sender, EventArgs e)
        {
            // Rebuilds the preview font from the selected name and the current size. With no font
            // selected, ToString fails and the error is only logged.
            try
            {
                this.richTextBox.Font = new Font(this.cmbFontName.SelectedItem.ToString(), (float)this.numUpDownFontSize.Value);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnFontSelectedChange >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// 字体大小变化
        /// </summary>
        private void OnFontSizeValueChange(object sender, EventArgs e)
        {
            // Same rebuild as OnFontSelectedChange, triggered by the size box.
            try
            {
                this.richTextBox.Font = new Font(this.cmbFontName.SelectedItem.ToString(), (float)this.numUpDownFontSize.Value);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnFontSizeValueChange >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Custom enables X, Y, W and H, sets the minimum width and height to 8, and resets W and H
        /// to the full screen size each time it is chosen. Other modes set the minimums to 0 and
        /// disable the four boxes. This handler does not test firstConfig, so it also runs while
        /// OnLoad fills the form; OnLoad sets the saved region afterwards.
        /// </summary>
        private void OnLayoutModeSelctedIndxChange(object sender, EventArgs e)
        {

            try
            {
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
                    // Raising a minimum above the current value lifts the value to 8, which raises
                    // OnValueChanged.
                    this.numUpDownW.Minimum = new decimal(8);
                    this.numUpDownH.Minimum = new decimal(8);
                    this.numUpDownW.Value = screenInfo.Obj.w;
                    this.numUpDownH.Value = screenInfo.Obj.h;
                }
                else
                {
                    this.labelX.Enabled = false;
                    this.labelY.Enabled = false;
                    this.labelW.Enabled = false;
                    this.labelH.Enabled = false;
                    this.numUpDownX.Enabled = false;
                    this.numUpDownY.Enabled = false;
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
        /// Shared by the X, Y, W and H boxes and active only in Custom mode. When X + W exceeds the
        /// screen width, X becomes 0 and W the full width; Y and H are handled the same way. On a
        /// 128-wide screen, X 100 and W 40 give 140, so X becomes 0 and W 128. Those assignments
        /// raise this handler again, and the sum now equals the width, so the changes stop there.
        /// </summary>
        private void OnValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.firstConfig) { return; }
                if (this.cmbLayoutMode.SelectedItem.ToString() == GobalData.allcatalog.GetString("Custom"))
                {
                    if (this.numUpDownX.Value + this.numUpDownW.Value > screenInfo.Obj.w)
                    {
                        this.numUpDownX.Value = 0;
                        this.numUpDownW.Value = screenInfo.Obj.w;
                    }
                    if (this.numUpDownY.Value + this.numUpDownH.Value > screenInfo.Obj.h)
                    {
                        this.numUpDownY.Value = 0;
                        this.numUpDownH.Value = screenInfo.Obj.h;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnValueChanged >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Writes the new font color to bt at once. With a transparent background, the preview
        /// backdrop is black, or white when the text is black. Otherwise it shows the chosen
        /// background color.
        /// </summary>
        private void OnFontColorChange(object sender, EventArgs e)
        {
            try
            {
                bt.font_color = GlobalHelper.OnConvertColorToString(this.colorComboBoxFont.SelectColor, "#FFFFFF");
                if (this.colorComboBoxFont.SelectColor == Color.Black && this.checkBoxBackground.Checked)
                {
                    this.richTextBox.BackColor = Color.White;
                }
                else if (this.checkBoxBackground.Checked)
                {
                    this.richTextBox.BackColor = Color.Black;
                }
                else
                {
                    richTextBox.BackColor = this.colorComboBoxBG.SelectColor;
                }
                this.richTextBox.ForeColor = this.colorComboBoxFont.SelectColor;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnFontColorChange >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Writes the chosen background to bt and the preview. The picker is disabled while the
        /// background is transparent.
        /// </summary>
        private void OnBgColorChange(object sender, EventArgs e)
        {
            try
            {
                bt.bg_color = GlobalHelper.OnConvertColorToString(this.colorComboBoxBG.SelectColor, "#FFFFFF");
                this.richTextBox.BackColor = this.colorComboBoxBG.SelectColor;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBgColorChange >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Stores the stay time in bt and marks the project unsaved, except while the form is being
        /// filled.
        /// </summary>
        private void OnStayTimeChange(object sender, System.EventArgs e)
        {
            try
            {
                if (this.bt == null) { return; }
                if (this.firstConfig) { return; }
                this.bt.stay_time = (int)this.numUpDownStayTime.Value;
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnStayTimeChange >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// Turning play aging on copies both pickers' current dates into bt as strings. Turning it
        /// off clears them and sets the flag to "0". In both cases the project is marked unsaved.
        /// </summary>
        private void OnChkBoxPlayAgingCheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.bt == null) { return ; }
                if (this.firstConfig) { return; }
                bool playEnable = this.chkBox_program_PlayAging.Checked;
                OnSetPlayAgingEnable(playEnable);

                if (playEnable)
                {
                    this.bt.play_aging = "1";
                    this.bt.start_date  = this.dtPik_program_PlayAging_Start.Value.ToString();
                    this.bt.stop_date = this.dtPik_program_PlayAging_End.Value.ToString();
                }
                else
                {
                    this.bt.play_aging = "0";
                    this.bt.start_date = "";
                    this.bt.stop_date = "";
                }

                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnChkBoxPlayAgingCheckedChanged >> ERROR>{0:s}", ex.Message);
            }

        }

        /// <summary>
        /// Works only while play aging is on. The local DateTime named bt hides the field in this
        /// method, so the field is reached through this.bt. Only the date part is compared.
        /// </summary>
        private void OnPlayAgingStartValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.bt == null || !FormPublicMethod.OnConvertStringToBool(this.bt.play_aging)) { return; }
                if (this.firstConfig) { return; }
                DateTime bt = new DateTime(this.dtPik_program_PlayAging_Start.Value.Year, this.dtPik_program_PlayAging_Start.Value.Month, this.dtPik_program_PlayAging_Start.Value.Day, 0, 0, 0);
                DateTime et = new DateTime(this.dtPik_program_PlayAging_End.Value.Year, this.dtPik_program_PlayAging_End.Value.Month, this.dtPik_program_PlayAging_End.Value.Day, 0, 0, 0);
                // When the start date is after the end date, the start is moved to the end. That
                // assignment raises this handler again with equal dates, which then passes and
                // stores start_date.
                if (bt > et)
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("The program starting date for playing can not be larger than the end date!"));
                    this.dtPik_program_PlayAging_Start.Value = this.dtPik_program_PlayAging_End.Value;
                    return;
                }

                this.bt.start_date = this.dtPik_program_PlayAging_Start.Value.ToString();
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnPlayAgingStartValueChanged >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Mirror of the start handler: an end date before the start date is pulled back to the
        /// start, and the re-raised handler stores stop_date.
        /// </summary>
        private void OnPlayAgingEndValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.bt == null || !FormPublicMethod.OnConvertStringToBool(this.bt.play_aging)) { return; }
                if (this.firstConfig) { return; }
                DateTime bt = new DateTime(this.dtPik_program_PlayAging_Start.Value.Year, this.dtPik_program_PlayAging_Start.Value.Month, this.dtPik_program_PlayAging_Start.Value.Day, 0, 0, 0);
                DateTime et = new DateTime(this.dtPik_program_PlayAging_End.Value.Year, this.dtPik_program_PlayAging_End.Value.Month, this.dtPik_program_PlayAging_End.Value.Day, 0, 0, 0);
                if (bt.CompareTo(et) > 0)
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("The program starting date for playing can not be larger than the end date!"));
                    this.dtPik_program_PlayAging_End.Value = this.dtPik_program_PlayAging_Start.Value;
                    return;
                }
                this.bt.stop_date = this.dtPik_program_PlayAging_End.Value.ToString();
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnPlayAgingEndValueChanged >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Same pattern as play aging, for the daily on and off times: enabling copies both pickers
        /// into ontime and offtime, and disabling clears them.
        /// </summary>
        private void OnChkBoxPlayPeriodCheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.bt == null) { return; }
                if (this.firstConfig) { return; }
                bool playEnable = this.chkBox_program_PlayPeriod.Checked;
                OnSetPlayPeriodEnable(playEnable);

                if (playEnable)
                {
                    this.bt.play_peroid = "1";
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
        /// Compares only hour, minute and second by placing both times on one fixed common day. A
        /// start of 18:00 with an end of 08:00 is refused, so a period that runs past midnight
        /// cannot be entered.
        /// </summary>
        private void OnPlayPeriodStartValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.bt == null || !FormPublicMethod.OnConvertStringToBool(this.bt.play_peroid)) { return; }
                if (this.firstConfig) { return; }
                DateTime bt = new DateTime(2100, 1, 1, this.dtPik_program_PlayPeriod_Start.Value.Hour, this.dtPik_program_PlayPeriod_Start.Value.Minute, this.dtPik_program_PlayPeriod_Start.Value.Second);
                DateTime et = new DateTime(2100, 1, 1, this.dtPik_program_PlayPeriod_End.Value.Hour, this.dtPik_program_PlayPeriod_End.Value.Minute, this.dtPik_program_PlayPeriod_End.Value.Second);
                if (bt > et)
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("The program starting time for playing can not be larger than the end time!"));
                    // Moving the start to the end re-raises this handler with equal times, which
                    // then stores ontime.
                    this.dtPik_program_PlayPeriod_Start.Value = this.dtPik_program_PlayPeriod_End.Value;
                    return;
                }

                this.bt.ontime = this.dtPik_program_PlayPeriod_Start.Value.ToString();
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnPlayPeriodStartValueChanged >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Mirror of the start handler for offtime; an end earlier than the start is set to the
        /// start.
        /// </summary>
        private void OnPlayPeriodEndValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.bt == null || !FormPublicMethod.OnConvertStringToBool(this.bt.play_peroid)) { return; }
                if (this.firstConfig) { return; }
                DateTime bt = new DateTime(2100, 1, 1, this.dtPik_program_PlayPeriod_Start.Value.Hour, this.dtPik_program_PlayPeriod_Start.Value.Minute, this.dtPik_program_PlayPeriod_Start.Value.Second);
                DateTime et = new DateTime(2100, 1, 1, this.dtPik_program_PlayPeriod_End.Value.Hour, this.dtPik_program_PlayPeriod_End.Value.Minute, this.dtPik_program_PlayPeriod_End.Value.Second);
                if (bt > et)
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("The program starting time for playing can not be larger than the end time!"));
                    this.dtPik_program_PlayPeriod_End.Value = this.dtPik_program_PlayPeriod_Start.Value;
                    return;
                }
                this.bt.offtime = this.dtPik_program_PlayPeriod_End.Value.ToString();
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnPlayPeriodEndValueChanged >> ERROR>{0:s}", ex.Message);
            }
        }


        /// <summary>
        /// Re-runs the layout handler whenever the text-display box is checked or unchecked. In
        /// Custom mode that also resets W and H to the full screen size.
        /// </summary>
        private void OnDisplayTextCheckChange(object sender, EventArgs e)
        {
            try
            {
                OnLayoutModeSelctedIndxChange(sender, e);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnDisplayTextCheckChange >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Runs on each effect change, including the one from OnLoad, because it does not return on
        /// firstConfig. It stores the effect in bt, sets the stay time by effect key, rebuilds the
        /// speed list for the protocol, and then makes the stay-time box agree with bt.
        /// </summary>
        private void OnEffectsSelectedIndexChange(object sender, EventArgs e)
        {
            try
            {
                if (this.bt == null) { return; }
                this.bt.display_effects_name = this.cmbDisplayEffects.SelectedItem.ToString();
                int dis_effect = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(bt.display_effects_name, 0);
                this.bt.display_effects = dis_effect;
                int bg_transp = this.checkBoxBackground.Checked ? 6 : 7;
                this.numUpDownStayTime.Enabled = (this.cmbDisplayEffects.SelectedIndex < 2 || this.cmbDisplayEffects.SelectedIndex >= bg_transp) ? true : false;
                // The stay-time box is enabled only for list positions 0, 1 and 6 onward. These
                // are positions in the filtered list built by InitDisplayEffects, not effect keys.
                this.numUpDownStayTime.Enabled = (this.cmbDisplayEffects.SelectedIndex < 2 || this.cmbDisplayEffects.SelectedIndex >= 6) ? true : false;
                // Effect keys 44–47 get stay time 0 and keys 3–6 get 5. Each assignment raises
                // OnStayTimeChange, which stores the value in bt unless firstConfig is set.
                if (dis_effect >= 44 && dis_effect <= 47)
                {
                    numUpDownStayTime.Value = 0;
                }
                else if(dis_effect > 2 && dis_effect <= 6)
                {
                    numUpDownStayTime.Value = 5;
                }
                // Reads the speed before the list is rebuilt below. Clearing the list loses the
                // selection, so every branch selects an index again.
                bt.display_speed = this.numUpDownDisplaySpeed.SelectedIndex + 1;
                if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    if ((dis_effect > 2 && dis_effect <= 6) || (dis_effect >= 44 && dis_effect <= 47))
                    {
                        // On protocol 2, effects 3–6 and 44–47 get only 4 speed levels, defaulting
                        // to index 1, which is speed 2. All other effects get 16 levels,
                        // defaulting to speed 16. While OnLoad fills the form, the saved speed is
                        // kept where the levels hold it.
                        InitDisplaySpeed(4);
                        numUpDownDisplaySpeed.SelectedIndex = firstConfig && bt.display_speed <= 4 ? bt.display_speed - 1 : 1;
                    }
                    else
                    {
                        InitDisplaySpeed(16);
                        numUpDownDisplaySpeed.SelectedIndex = firstConfig ? bt.display_speed - 1 : 15;
                    }

                    // Index to speed again: index 1 becomes speed 2 and index 15 speed 16.
                    bt.display_speed = this.numUpDownDisplaySpeed.SelectedIndex + 1;
                }
                else
                {
                    // Other protocols reset to speed 1 after an effect change. While OnLoad
                    // fills the form, the saved speed is kept.
                    InitDisplaySpeed(16);
                    numUpDownDisplaySpeed.SelectedIndex = firstConfig ? bt.display_speed - 1 : 0;
                    bt.display_speed = this.numUpDownDisplaySpeed.SelectedIndex + 1;
                }
              
                // A disabled box stores 0 in bt. An enabled box shows the stored time, or 1 when
                // the stored time is 0, for example after the 0 set above for keys 44–47 reached
                // bt.
                if (!numUpDownStayTime.Enabled)
                {
                    this.numUpDownStayTime.Value = 0;
                    this.bt.stay_time = (int)this.numUpDownStayTime.Value;
                }
                else
                {
                    if (this.bt.stay_time > 0)
                    {
                        this.numUpDownStayTime.Value = this.bt.stay_time;
                    }
                    else
                    {
                        this.numUpDownStayTime.Value = 1;
                        this.bt.stay_time = (int)this.numUpDownStayTime.Value;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnEffectsSelectedIndexChange >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// Writes the speed straight into bt. The speed box is hidden in the designer, and the
        /// project is not marked unsaved here.
        /// </summary>
        private void OnTTSSpeedChanged(object sender, EventArgs e)
        {
            try
            {
                bt.tts_speed = (int)ttsSpeedNumericUpDown.Value;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnTTSSpeedChanged >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// Mirrors the track bar in the label and bt and marks the project unsaved; it is raised
        /// only by Scroll.
        /// </summary>
        private void OnTTSVolumeChanged(object sender, EventArgs e)
        {
            try
            {
                ttsVolumeLabel.Text = this.ttsVolumeTrackBar.Value + "";
                bt.tts_volume = ttsVolumeTrackBar.Value;
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnTTSVolumeChanged >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// Writes the tone straight into bt; the tone box is hidden in the designer.
        /// </summary>
        private void OnTTSToneChanged(object sender, EventArgs e)
        {
            try
            {
                bt.tts_tone = (int)toneNumericUpDown.Value;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnTTSToneChanged >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// Only enables or disables the play-aging labels and pickers; bt is not touched.
        /// </summary>
        private void OnSetPlayAgingEnable(bool enable)
        {
            try
            {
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
        /// Only enables or disables the play-period labels and pickers; bt is not touched.
        /// </summary>
        private void OnSetPlayPeriodEnable(bool enable)
        {
            try
            {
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
        /// Commits the form through OnEnterBtnClick and stops if the name or content is empty, or
        /// if no bulletin in the list is checked. It then lets the user pick screens in ScreenForm,
        /// gives every other chosen screen a copy of this screen's list, and shows a group-send
        /// dialog for PlayBulletin. Unlike OnSend, it returns without creating anything when the
        /// list is missing.
        /// </summary>
        private void OnGroupSend(object sender, EventArgs e)
        {
            try
            {
                if (screenInfo == null || screenInfo.Bulletins == null || screenInfo.Bulletins.Items == null) { return; }
                if (screenInfo.Bulletins.Items.Count <= 0)
                {
                    // bt is added only when the list is empty, so a default bt from Config enters
                    // the list here.
                    screenInfo.Bulletins.Items.Add(bt);
                }
                OnEnterBtnClick(sender, e);
                // OnEnterBtnClick returns nothing, so its two emptiness checks are repeated here
                // to learn whether it stopped early.
                if (string.IsNullOrEmpty(this.textBoxName.Text) || string.IsNullOrEmpty(this.richTextBox.Text)) { return; }
                bool check = false;
                // Only one checked bulletin is needed to continue.
                foreach (BulletinType bulletin in screenInfo.Bulletins.Items)
                {
                    if (bulletin.is_checked == 1)
                    {
                        check = true;
                        break;
                    }
                }
                if (!check)
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("Please check bulletin"), GobalData.allcatalog.GetString("Prompt"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                ScreenForm screenForm = new ScreenForm(screenNodes, screenInfo, 0);
                screenForm.Text = "";
                screenForm.Icon = this.Icon;
                screenForm.TopMost = true;
                if (screenForm.ShowDialog() == DialogResult.OK)
                {
                    foreach (ScreenNode screen in screenForm.Screens)
                    {
                        // The current screen is skipped because its list is the source of the
                        // copies.
                        if (screen.Obj.unique_identifier == screenInfo.Obj.unique_identifier) { continue; }
                        // Each screen gets its own copy of the list (the items themselves are
                        // shared), so adding or removing items here later leaves those screens alone.
                        if (screen.Bulletins == null)
                            screen.Bulletins = new RootBulletin();
                        screen.Bulletins.Items = new List<BulletinType>(screenInfo.Bulletins.Items);
                    }
                    //发送留言
                    if (GobalData.MainForm.GroupForm == null)
                    {
                        // A new GroupSendForm is made when MainForm holds none; otherwise the main
                        // form's instance is configured again and shown.
                        GroupSendForm groupSendForm = new GroupSendForm();
                        groupSendForm.Config(screenForm.Screens, LedCommThreadType.PlayBulletin, null);
                        groupSendForm.Icon = this.Icon;
                        groupSendForm.TopMost = true;
                        groupSendForm.ShowDialog();
                    }
                    else
                    {
                        GobalData.MainForm.GroupForm.Config(screenForm.Screens, LedCommThreadType.PlayBulletin, null);
                        GobalData.MainForm.GroupForm.Icon = this.Icon;
                        GobalData.MainForm.GroupForm.TopMost = true;
                        GobalData.MainForm.GroupForm.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnGroupSend >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 发送留言
        /// </summary>
        private void OnSend(object sender, EventArgs e)
        {
            // Creates the list when missing, adds bt when the list is empty, commits the form, and
            // checks that the name and content are filled and at least one bulletin is checked. It
            // then disables the controls and starts the worker with PlayBulletin.
            try
            {
                if (screenInfo == null) { return; }
                if (screenInfo.Bulletins == null)
                {
                    screenInfo.Bulletins = new RootBulletin();
                    screenInfo.Bulletins.Items = new List<BulletinType>();
                }
                if(screenInfo.Bulletins.Items.Count <= 0)
                {
                    screenInfo.Bulletins.Items.Add(bt);
                }
                if (screenInfo.Bulletins.Items.Count <= 0) { return; }
                OnEnterBtnClick(sender, e);
                if (string.IsNullOrEmpty(this.textBoxName.Text) || string.IsNullOrEmpty(this.richTextBox.Text)) { return; }
                bool check = false;
                foreach (BulletinType bulletin in screenInfo.Bulletins.Items)
                {
                    if (bulletin.is_checked == 1)
                    {
                        check = true;
                        break;
                    }
                }
                if (!check)
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("Please check bulletin"), GobalData.allcatalog.GetString("Prompt"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Controls stay disabled until OnUpdatePropress sees 100 or the completion handler
                // runs. If the worker is already busy, no job starts here and the running job
                // re-enables them.
                this.OnResetButtonEnable(false);
                // OnDoWorkAnimate picks the operation from the first element; the screen reaches
                // the worker through m_screensendinfo.
                Object[] argv = { LedCommThreadType.PlayBulletin,screenInfo};
                if (!bgWorker.IsBusy)
                {
                    this.toolStripProgressBar.Visible = true;
                    m_screensendinfo.ScreenInfo = screenInfo;
                    m_screensendinfo.Hwnd = Handle;
                    m_screensendinfo.ThreadType = LedCommThreadType.PlayBulletin;
                    bgWorker.RunWorkerAsync(argv);
                }
               
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnSend >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 删除所有留言
        /// </summary>
        private void OnDeleteAll(object sender, EventArgs e)
        {
            // Empties the preview and bt.content, starts a DeleteBulletin job, and gives the
            // screen a new empty RootBulletin. Because bt.content is then empty, OnFormClosing
            // does not put bt back into the saved list.
            try
            {
                this.OnResetButtonEnable(false);
                Object[] argv = { LedCommThreadType.DeleteBulletin };
                if (bgWorker.IsBusy) return;
                this.richTextBox.Text = "";
                this.bt.content = "";

                this.toolStripProgressBar.Visible = true;
                m_screensendinfo.ScreenInfo = screenInfo;
                m_screensendinfo.Hwnd = Handle;
                m_screensendinfo.OtherInfoLen = 1;
                m_screensendinfo.ThreadType = LedCommThreadType.DeleteBulletin;
                bgWorker.RunWorkerAsync(argv);
                screenInfo.Bulletins = new RootBulletin();
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnDeleteAll >> ERROR>{0:s}", ex.Message);
            }
        }


        #region" ---backgroundWorker相关 ---"
        /// <summary>
        /// Runs on the worker thread. It sets that thread's UI culture so catalog strings come out
        /// in the configured language, reports 5% with a connecting message, and then runs the send
        /// or the delete. Only the delete sets e.Result. Exceptions are logged here, so the
        /// completion handler sees no Error, and a delete that threw leaves Result null, which
        /// skips the list cleanup.
        /// </summary>
        private void OnDoWorkAnimate(object sender, DoWorkEventArgs e)
        {
            try
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                BackgroundWorker worker = sender as BackgroundWorker;

                worker.ReportProgress(5, GobalData.allcatalog.GetString("Connection card") + "...");
                LedCommThreadType ledThreadType = (LedCommThreadType)((object[])e.Argument)[0];
                if (ledThreadType == LedCommThreadType.PlayBulletin)
                {
                    setupUtils.OnSendBulletin(this.m_screensendinfo);
                }
                else if (ledThreadType == LedCommThreadType.DeleteBulletin)
                {
                    e.Result = setupUtils.OnDeleteBulletin(this.m_screensendinfo);
                }
              
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnDoWorkAnimate >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Posts the progress update to the form with BeginInvoke. The message text goes through
        /// the catalog again. At 100 the controls are re-enabled and the bar is hidden.
        /// </summary>
        private void OnUpdatePropress(object sender, ProgressChangedEventArgs e)
        {
            MethodInvoker action;
            action = delegate ()
            {
                this.toolStripProgressBar.Visible = true;
                this.statusToolStripStatusLabel.Text = e.UserState != null ? GobalData.allcatalog.GetString(e.UserState.ToString()) : "";
                this.toolStripProgressBar.Value = e.ProgressPercentage;
                if (e.ProgressPercentage == 100)
                {
                    OnResetButtonEnable(true);
                    this.toolStripProgressBar.Visible = false;
                }
            };
            try
            {
                if (action.Target is AddBulletinForm)
                {
                    AddBulletinForm frm = (AddBulletinForm)action.Target;
                    // No update is posted once the form's DialogResult is Cancel.
                    if (frm.DialogResult == DialogResult.Cancel) { return; }
                    this.BeginInvoke(action);
                }
                else
                {
                    this.BeginInvoke(action);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnUpdatePropress >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// Re-enables the controls and hides the progress bar through a BeginInvoke post, skipped
        /// once the form's DialogResult is Cancel.
        /// </summary>
        private void OnRunwWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            MethodInvoker action;
            action = delegate ()
            {
                OnResetButtonEnable(true);
                this.toolStripProgressBar.Visible = false;

                // After a delete the screen confirmed, every checked bulletin is removed from the
                // screen's list and the project is marked unsaved.
                if (this.m_screensendinfo.ThreadType == LedCommThreadType.DeleteBulletin && e.Error == null && true.Equals(e.Result))
                {
                    // Builds the kept list from a copy, so removing checked items never changes
                    // the list being iterated.
                    List<BulletinType> result = new List<BulletinType>();
                    foreach (BulletinType tempBul1 in this.screenInfo.Bulletins.Items)
                    {
                        result.Add(tempBul1);
                    }
                    foreach (BulletinType tempBul1 in this.screenInfo.Bulletins.Items)
                    {
                        if (tempBul1.is_checked == 1)
                        {
                            result.Remove(tempBul1);
                        }
                    }
                    screenInfo.Bulletins.Items.Clear();
                    screenInfo.Bulletins.Items = result;
                    GobalData.MainForm.programSaved = false;
                }
            };
            try
            {
                if (action.Target is AddBulletinForm)
                {
                    AddBulletinForm frm = (AddBulletinForm)action.Target;
                    if (frm.DialogResult == DialogResult.Cancel) { return; }
                    this.BeginInvoke(action);
                }
                else
                {
                    this.BeginInvoke(action);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnRunwWorkerCompleted >> ERROR>{0:s}", ex.Message);
            }
        }


        /// <summary>
        /// Called by GroupSetupUtils during a job. While the worker is busy, the message goes
        /// through ReportProgress so OnUpdatePropress shows it; otherwise the bar and label are
        /// written directly.
        /// </summary>
        private void OnCommShowNoticeMessage(string csguid, String ip, String message, int processVal, object returnInfo)
        {
            try
            {
                logger.DebugFormat("IP >{0:s}>> {1:s}", ip, message);
                if (bgWorker.IsBusy)
                {
                    bgWorker.ReportProgress(processVal, message);
                }
                else
                {
                    this.toolStripProgressBar.Value = processVal;
                    this.statusToolStripStatusLabel.Text = message;
                }

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnCommShowNoticeMessage >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Enables or disables the send, delete and cancel buttons, the font panel, the preview and
        /// both group boxes. A call from another thread is marshalled to the UI thread with Invoke
        /// and runs again there.
        /// </summary>
        private void OnResetButtonEnable(bool enable)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action<bool>(OnResetButtonEnable), enable);
                }
                else
                {
                    this.sendBtn.Enabled = enable;
                    this.groupSendBtn.Enabled = enable;
                    this.cancelBtn.Enabled = enable;
                    this.panel1.Enabled = enable;
                    this.richTextBox.Enabled = enable;
                    this.bulletinCheckGroupBox.Enabled = enable;
                    this.ttsCheckGroupBox.Enabled = enable;
                    this.deleteBtn.Enabled = enable;
                    // Both buttons were just set to enable, so this condition equals enable, and
                    // either branch leaves the form itself enabled.
                    if(this.sendBtn.Enabled || this.groupSendBtn.Enabled)
                    {
                        this.Enabled = enable;
                    }
                    else
                    {
                        this.Enabled = true;
                    }
                    // Re-enabling applies Config's voice test (second protocol, and the barcode or
                    // the device type) to the voice group again. Without it, the line above would
                    // switch voice on for every screen.
                    if (enable)
                    {
                        String model = screenInfo.Obj.barcode;
                        bool supportsVoice = false;
                        if (!string.IsNullOrEmpty(model) && model.Length > 12 && model.Substring(4, 5).Contains("Y"))
                        {
                            supportsVoice = true;
                        }
                        if (screenInfo.Obj.device_type == 11608 || screenInfo.Obj.device_type == 10328 || screenInfo.Obj.device_type == 11352)
                        {
                            supportsVoice = true;
                        }
                        this.ttsCheckGroupBox.Enabled = supportsVoice && screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second;
                    }
                }

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnResetButtonEnable >> ERROR>{0:s}", ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// Closing always rewrites the screen's bulletin file as &lt;screen id&gt;_bulletin.xml
        /// under the bulletin path in the project folder. The list is cleared first, and bt is put
        /// back only when it has content (a deleted bulletin has none).
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Clearing the list drops every other bulletin it held, so only bt is written to
                // the file.
                this.screenInfo.Bulletins.Items.Clear();
                if (this.bt != null && !string.IsNullOrEmpty(this.bt.content))
                {
                    this.screenInfo.Bulletins.Items.Add(this.bt);
                }
                this.screenInfo.Obj.bulletin_path = GobalData.bulletinPath + this.screenInfo.Obj.unique_identifier + "_bulletin.xml";
                this.screenInfo.Bulletins.SaveToFile(GobalData.ProjectPath + this.screenInfo.Obj.bulletin_path);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnFormClosing >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 初使化播放特技
        /// </summary>
        private void InitDisplayEffects(bool isAll)
        {
            // With isAll false, a key is kept when it is 0, lies in 2–6 or lies in 44–47. Key 5
            // fails the middle test, so the negated condition is true and it is added. Key 10
            // passes all three tests and is skipped. The list order follows
            // GobalData.DisplayEffects.
            try
            {
                this.cmbDisplayEffects.Items.Clear();
                string effectName = "";
                int effecIndx = 0;
                foreach (var i in GobalData.DisplayEffects)
                {
                    effecIndx = i.Key;
                    if (isAll)
                    {
                        effectName = GobalData.allcatalog.GetString(i.Value);
                        this.cmbDisplayEffects.Items.Add(effectName);
                    }
                    else
                    {
                        if (!((effecIndx != 0) && (effecIndx < 2 || effecIndx > 6) && (effecIndx < 44 || effecIndx > 47)))
                        {
                            effectName = GobalData.allcatalog.GetString(i.Value);
                            this.cmbDisplayEffects.Items.Add(effectName);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("InitDisplayEffects >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 初使化布局风格
        /// </summary>
        private void InitLayoutMode()
        {
            // Three entries whose indexes 0, 1 and 2 are the values stored in bt.layout_mode. The
            // Custom entry is recognized elsewhere by its localized text.
            try
            {
                this.cmbLayoutMode.Items.Clear();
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
        /// Fills the list with the integers 1 to speedLevel, so the selected index plus one is the
        /// speed. Clearing the list loses the selection, so callers must select an index again.
        /// </summary>
        public void InitDisplaySpeed(int speedLevel = 16)
        {
            try
            {
                this.numUpDownDisplaySpeed.Items.Clear();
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
        /// Six voice types alternating female and male: standard at indexes 0 and 1, treble at 2
        /// and 3, broadcasting at 4 and 5. The index is what OnEnterBtnClick stores in tts_gender.
        /// </summary>
        private void InitTTSType()
        {
            try
            {
                this.ttsTypeSkinComboBox.Items.Clear();
                this.ttsTypeSkinComboBox.Items.Add(GobalData.allcatalog.GetString("female") + " " + GobalData.allcatalog.GetString("standard"));
                this.ttsTypeSkinComboBox.Items.Add(GobalData.allcatalog.GetString("male") + " " + GobalData.allcatalog.GetString("standard"));
                this.ttsTypeSkinComboBox.Items.Add(GobalData.allcatalog.GetString("female") + " " + GobalData.allcatalog.GetString("treble"));
                this.ttsTypeSkinComboBox.Items.Add(GobalData.allcatalog.GetString("male") + " " + GobalData.allcatalog.GetString("treble"));
                this.ttsTypeSkinComboBox.Items.Add(GobalData.allcatalog.GetString("female") + " " + GobalData.allcatalog.GetString("broadcasting"));
                this.ttsTypeSkinComboBox.Items.Add(GobalData.allcatalog.GetString("male") + " " + GobalData.allcatalog.GetString("broadcasting"));
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("InitTTSType >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Fills the hidden voice-effect list with three entries.
        /// </summary>
        private void InitTTSEffect()
        {
            try
            {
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
        /// Three digit-reading modes whose index is stored in bt.tts_number.
        /// </summary>
        private void InitTTSOne()
        {
            try
            {
                this.oneSkinComboBox.Items.Clear();
                this.oneSkinComboBox.Items.Add(GobalData.allcatalog.GetString("Auto"));
                this.oneSkinComboBox.Items.Add(GobalData.allcatalog.GetString("Digital"));
                this.oneSkinComboBox.Items.Add(GobalData.allcatalog.GetString("Number"));
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("InitTTSOne >> ERROR>{0:s}", ex.Message);
            }
        }
    }
}
