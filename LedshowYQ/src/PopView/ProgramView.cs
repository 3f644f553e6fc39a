/*
 * Edits one program's settings and keeps the program model and the LED preview in step with them:
 * the name, the play mode (a repeat count or a number of seconds), a range of valid dates, a daily
 * time window, a weekday mask, the background colour, a background music list and a colourful
 * border. Config loads a ProgramInfoNode into the controls and, when the screen allows borders,
 * finds or creates a border unit and sends it to the LedScreen preview. The event handlers then
 * write each user change back to pin.Obj, or to selectBroderUnit for the border, and clear
 * GobalData.MainForm.programSaved. The firstConfig flag is shared by all of them: while it is true
 * the handlers return at once, so code that assigns control values sets it before the assignments
 * and clears it afterwards. Handlers that see a null pin do nothing, so no edits are stored until
 * Config has run.
 */
#region Usings

using CCWin.SkinClass;
using CCWin.SkinControl;
using GNU.Gettext;
using GNU.Gettext.WinForms;
using Alrerel.Utils.Helper;
using Alrerel.Xml;
using LedshowYQ.Model;
using LedshowYQ.Preview;
using LedshowYQ.Preview.ColorComBox;
using LedshowYQ.Utils;
using log4net;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Xml;
using System.Xml.Serialization;
using Alrerel.Utils;
using CCWin;
using Ledshow.Controller;

#endregion

namespace LedshowYQ.PopView
{
    /// <summary>
    /// 节目信息基本设置
    /// </summary>
    public partial class ProgramView : UserControl
    {
        #region 变量

        /// <summary>
        /// Class-wide log4net logger. The catch blocks in this control log only ex.Message through
        /// ErrorFormat and then continue, so no stack trace is recorded.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(typeof(ProgramView));

        /// <summary>
        /// Holds the control properties that Localizer records. This lets Revert restore the
        /// original texts before Localize applies a catalog, and every localization in this control
        /// runs as a Revert followed by a Localize.
        /// </summary>
        private ObjectPropertiesStore store = new ObjectPropertiesStore();

        //一周的每天状态值
        public readonly byte Mon = 0x01;
        /// <summary>
        /// These are bit weights that OnGetWeekStatusValue adds up, one bit per day. All seven days
        /// checked gives 0x01+0x02+0x04+0x08+0x10+0x20+0x40 = 0x7F (127), and Monday plus Friday
        /// alone gives 0x11 (17).
        /// </summary>
        public readonly byte Tue = 0x02;
        public readonly byte Wed = 0x04;
        public readonly byte Thur = 0x08;
        public readonly byte Fri = 0x10;
        public readonly byte Sat = 0x20;
        public readonly byte Sun = 0x40;

        /// <summary>
        /// The program node being edited. It is null until Config assigns it, and the value
        /// handlers check for null so that events raised earlier do nothing. Its Obj is the
        /// ProgramInfo the handlers write to, and its Children list holds the audio and border
        /// nodes this control finds or adds.
        /// </summary>
        private ProgramInfoNode pin;
        /// <summary>
        /// The same ProgramInfo as pin.Obj, captured in Config only to pass it to OnInitProgram;
        /// the handlers write through pin.Obj.
        /// </summary>
        private ProgramInfo pi;
        /// <summary>
        /// The screen node passed to Config, which may be null through the default parameter. Its
        /// Obj.cross_flag decides whether the border group is shown, and its DisplayKey addresses
        /// the border preview calls. The play-mode handlers use GobalData.MainForm.ScreenNode
        /// instead.
        /// </summary>
        private ScreenNode sn;
        /// <summary>
        /// The first BroderNode child whose association_panel equals this program's
        /// unique_identifier. Config either finds it or creates one and inserts it at index 0.
        /// </summary>
        private BroderNode broderNode;
        /// <summary>
        /// The border unit that the style, size, effect and speed handlers edit: either
        /// broder_unit[0] of broderNode or the unit that Config creates when none exists.
        /// </summary>
        private BroderUnitType selectBroderUnit;

        //背景音乐
        AudioNode audioNode;

        /// <summary>
        /// Guard shared by every handler. Assigning Checked, Value, Text or SelectedIndex from code
        /// raises the same events as a user edit, so code sets this flag first to keep those events
        /// from writing to the model or the preview. Border handlers also set it around their own
        /// work, so a control they change does not start a second handler.
        /// </summary>
        private bool firstConfig;

        #endregion

        #region 构造函数

        /// <summary>
        /// 构造
        /// </summary>
        public ProgramView()
        {
            // The controls must exist before the Localizer walks them.
            InitializeComponent();
            // Localizes twice. The first pass uses the "en" UI culture and the second uses the
            // configured language, and each pass reverts to the stored texts before localizing
            // from GobalData.allcatalog.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
            Localizer.Revert(this, store);
            Localizer.Localize(this, GobalData.allcatalog, store);

            // The configured code uses underscores, which Replace turns into the hyphens
            // CultureInfo expects (zh_CN becomes zh-CN). The UI thread keeps this culture after
            // the constructor returns, and the constructor has no catch if CultureInfo rejects the
            // name.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
            Localizer.Revert(this, store);
            Localizer.Localize(this, GobalData.allcatalog, store);
        }

        #endregion

        #region 公共方法
        #region 配置基本信息
        /// <summary>
        /// 根据节目信息节点配置基本信息
        /// </summary>
        /// <param name="pin">节目信息节点</param>
        /// <param name="screenNode">屏幕节点</param>  
        public void Config(ProgramInfoNode pin, int potocol_version, ScreenNode screenNode = null)
        {
            // Any exception in the body is logged and swallowed after firstConfig is cleared, so a
            // failure part way through leaves the controls only partly filled while Config still
            // returns normally.
            try
            {

                // Set before any control is touched, so the handlers ignore the values assigned
                // while loading.
                firstConfig = true;
                // sn is stored before the language check, so it is replaced even on the early
                // return below.
                sn = screenNode;
                try
                {
                    // Re-localizes on every call so that a changed language takes effect. A
                    // failure here is only logged, and loading goes on.
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));

                    Localizer.Revert(this, store);
                    Localizer.Localize(this, GobalData.allcatalog, store);
                }
                catch (Exception ex)
                {
                    logger.ErrorFormat("Config Localize >> ERROR>{0:s}", ex.Message);
                }
                // During a language change only the localization above runs. firstConfig is
                // cleared and then pin, pi and every control keep the values of the program loaded
                // before.
                if (GobalData.IsChangeLanguage) { firstConfig = false; return; }
                firstConfig = true;
                this.pin = pin;
                this.pi = pin.Obj;

                GobalData.MainForm.MiddleView.OnIsShowPictrue(false, null);
                GobalData.MainForm.MiddleView.OnIsShowVideo(false, null);
                // A shared program is locked. The translated lock message goes to the label and
                // the main status bar, and Enabled = false disables this control with all its
                // children. Otherwise both texts become empty. InitializeComponent hides
                // shareProgramLabel and nothing here shows it, so the message is seen through the
                // status bar.
                shareProgramLabel.Text = this.pin.Obj.program_share ? GobalData.allcatalog.GetString("The program sharing has been locked, for editing,Please right click to cancel sharing") : "";
                GobalData.MainForm.statusInfoLabel.Text = shareProgramLabel.Text;
                this.Enabled = !this.pin.Obj.program_share;

                logger.Info("6");
                // The background music group exists only for the second protocol. audioNode is
                // reset and searched for only in this branch.
                if (potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    bgGroupBox.Visible = true;
                    // Reset before the search so that a program without an AudioNode child does
                    // not keep the node of the program loaded before.
                    audioNode = null;
                    // Takes only the first AudioNode child; its volume seeds the track bar and the
                    // label.
                    for (int i = 0; i < this.pin.Children.Count; i++)
                    {
                        if (this.pin.Children[i] is AudioNode)
                        {
                            audioNode = (AudioNode)this.pin.Children[i];
                            volumeTrackBar.Value = audioNode.Obj.volume;
                            volumeLabel.Text = audioNode.Obj.volume + "";
                            break;
                        }
                    }
                    // The list is rebuilt from audio_unit in order. The move, delete and select
                    // handlers index audio_unit, audioNode.Children and the list with the same
                    // selected index, so they expect all three in the same order.
                    audioListBox.Items.Clear();
                    if (audioNode != null)
                    {
                        foreach (Alrerel.Xml.AudioUnitType item in audioNode.Obj.audio_unit)
                        {
                            audioListBox.Items.Add(item.file_path);
                        }
                    }
                    // Assigning Checked raises OnBGMusicChecked, which returns while firstConfig
                    // is true, so the toolstrip's enabled state is set here directly.
                    bgMusicCheckBox.Checked = this.pin.Obj.bgmusic_enable;
                    bgMusicToolStrip.Enabled = bgMusicCheckBox.Checked;
                    // With no audio node, or with a node whose file list is empty, the volume
                    // display falls back to 50 and overrides the value read above. For example, a
                    // node with volume 80 and no files shows 50.
                    if (audioNode == null || audioNode.Obj.audio_unit.Count <= 0)
                    {
                        volumeTrackBar.Value = 50;
                        volumeLabel.Text = "50";
                    }
                }
                else
                {
                    bgGroupBox.Visible = false;
                }
                // OnInitProgram only ever sets firstConfig to true, so the guard stays on for the
                // whole call.
                firstConfig = true;
                // Fills the general controls from the ProgramInfo. OnInitProgram logs its own
                // exceptions, so Config goes on even if, for example, a stored date fails to
                // parse.
                OnInitProgram(pi);
                firstConfig = true;
                // Synchronous display forces the play-time mode. Order Play is disabled and Play
                // Time is checked, and play_mode becomes 0 with the program marked unsaved even
                // when it was 0 already. Because firstConfig is true, the radio handlers return,
                // and no SetProgramPlayMode call reaches the preview here.
                if (GobalData.AppSoftConfigInfo.SynchronousDisplay)
                {
                    programOrderPlayRadioBtn.Enabled = false;
                    programOderPlayNumUpDown.Enabled = false;
                    programPlayTimeNumUpDown.Enabled = true;
                    programPlayTimeRadioBtn.Checked = true;
                    bool playTimeCheck = programPlayTimeRadioBtn.Checked;
                    OnSetPlayTimeEnable(playTimeCheck);
                    if (playTimeCheck)
                    {
                        this.pin.Obj.play_mode = 0;
                        GobalData.MainForm.programSaved = false;
                    }
                }
                else
                    programOrderPlayRadioBtn.Enabled = true;

                // The period, aging and week checkboxes can be used only without synchronous
                // display. Their stored values are still loaded and shown.
                chkBox_program_PlayPeriod.Enabled = !GobalData.AppSoftConfigInfo.SynchronousDisplay;
                chkBox_program_PlayAging.Enabled = !GobalData.AppSoftConfigInfo.SynchronousDisplay;
                chkBox_program_WeekSetup.Enabled = !GobalData.AppSoftConfigInfo.SynchronousDisplay;

                // Cleared before the border section, which sets the flag again only after the
                // combo lists have been filled.
                firstConfig = false;
                try
                {

                    // Border editing exists only when the screen's cross_flag is 1. Otherwise the
                    // group is hidden and Config returns. A null sn throws here, and the inner
                    // catch logs it.
                    if (sn.Obj.cross_flag != 1)
                    {
                        this.borderGroupBox.Visible = false;
                        return;
                    }
                    this.borderGroupBox.Visible = true;


                    // These calls must run before the selections below. The style combo gets the
                    // names with matching thumbnails in imageList, the speed and size combos get 1
                    // to 8, and the effects combo gets translated effect names.
                    InitBorderStyle();

                    InitBroderSpeed();

                    InitBroderDisplayEffects();

                    // Set again because InitBroderDisplayEffects clears it on exit. Without it,
                    // the selections below would run the border handlers.
                    firstConfig = true;

                    // broder_enable is an int flag turned into a bool. The checkbox then enables
                    // or disables all four border combos.
                    borderCheckBox.Checked = FormPublicMethod.OnConvertInt32ToBool(this.pin.Obj.broder_enable);
                    borderStyleCmb.Enabled = borderCheckBox.Checked;
                    this.styleSizeCmb.Enabled = borderCheckBox.Checked;
                    this.borderSpeedCmb.Enabled = borderCheckBox.Checked;
                    this.borderEffectsCmb.Enabled = borderCheckBox.Checked;

                    // Other BroderNode children that belong to a different panel are skipped; the
                    // search stops at the first match.
                    broderNode = null;
                    for (int i = 0; i < this.pin.Children.Count; i++)
                    {
                        if (this.pin.Children[i] is BroderNode)
                        {
                            var b = (BroderNode)this.pin.Children[i];
                            if (b.Obj.association_panel.Equals(this.pin.Obj.unique_identifier))
                            {
                                broderNode = b;
                                break;
                            }
                        }
                    }

                    // A border that exists with at least one unit is loaded into the controls.
                    // Only broder_unit[0] is used.
                    if (broderNode != null && broderNode.Obj.broder_unit != null && broderNode.Obj.broder_unit.Count > 0)
                    {
                        selectBroderUnit = broderNode.Obj.broder_unit[0];
                        // The combo lists style names without the M prefix and without an
                        // extension. A stored path whose file name is M5 gives item 5. Replace
                        // removes every capital M in the name, not just the first.
                        string borderStyleName = Path.GetFileNameWithoutExtension(selectBroderUnit.file_path);
                        borderStyleCmb.SelectedItem = borderStyleName.Replace("M", "");

                        string dtEffect = "";

                        // Stored codes 62, 63 and 64 with a nonzero flicker_grade are looked up as
                        // list codes 65, 66 and 67; any other code is looked up as it is. For
                        // example, display_effects 63 with flicker_grade 4 shows the name for 66,
                        // and 63 with grade 0 shows the name for 63.
                        if (selectBroderUnit.flicker_grade != 0)
                        {
                            if (selectBroderUnit.display_effects == 62)
                                dtEffect = UtiltsHelper.OnDisplayEffectIndexGetEffectName(65, 3);
                            else if (selectBroderUnit.display_effects == 63)
                                dtEffect = UtiltsHelper.OnDisplayEffectIndexGetEffectName(66, 3);
                            else if (selectBroderUnit.display_effects == 64)
                                dtEffect = UtiltsHelper.OnDisplayEffectIndexGetEffectName(67, 3);
                            else
                                dtEffect = UtiltsHelper.OnDisplayEffectIndexGetEffectName(selectBroderUnit.display_effects, 3);


                        }
                        else
                        {
                            dtEffect = UtiltsHelper.OnDisplayEffectIndexGetEffectName(selectBroderUnit.display_effects, 3);
                        }

                        // The list holds translated names, so the name that was looked up is
                        // translated before it is matched.
                        borderEffectsCmb.SelectedItem = GobalData.allcatalog.GetString(dtEffect);
                        // Speed and width are stored from 1 and the combos hold 1 to 8 at indexes
                        // 0 to 7. display_speed 5 selects index 4, and border_w 3 selects index 2.
                        // A stored value outside 1..8 makes the SelectedIndex setter throw, and
                        // the inner catch ends the border load.
                        borderSpeedCmb.SelectedIndex = selectBroderUnit.display_speed - 1;

                        this.styleSizeCmb.SelectedIndex = selectBroderUnit.border_w - 1;

                        //边框的大小
                        selectBroderUnit.texture_w = selectBroderUnit.texture_w <= 0 ? 64 : selectBroderUnit.texture_w;

                        // The source image is the style name with an M prefix in image\border.
                        // Scaled copies go to image\border\convert.
                        var path = AppDomain.CurrentDomain.BaseDirectory + @"image\border\M" + borderStyleCmb.Text;
                        // Indexes above 15, except the last entry, are the custom borders named in
                        // the comment below. Their width is fixed at 8, so the size combo is
                        // disabled and border_w is overwritten. With 20 styles, indexes 16 to 18
                        // are fixed, while 0 to 15 and 19 stay adjustable.
                        if (borderStyleCmb.SelectedIndex > 15 && borderStyleCmb.SelectedIndex != borderStyleCmb.Items.Count - 1)
                        {
                            //自定义边框
                            this.styleSizeCmb.Enabled = false;
                            this.styleSizeCmb.SelectedIndex = 7;
                            selectBroderUnit.border_w = 8;
                        }
                        else
                        {
                            this.styleSizeCmb.Enabled = true;
                        }

                        // While the border is on, a stored effect of 62 or 65 disables the speed
                        // combo.
                        if (borderCheckBox.Checked)
                        {
                            if (selectBroderUnit.display_effects == 62 || selectBroderUnit.display_effects == 65)
                            {
                                this.borderSpeedCmb.Enabled = false;
                            }
                            else
                            {
                                this.borderSpeedCmb.Enabled = true;
                            }
                        }

                        // The converted file name joins the style and the width, so style 3 at
                        // width 4 is M3_4 in the convert folder. Each style and width pair is
                        // scaled once, to 64 by border_w, and is reused while the file exists.
                        // Save swaps backslashes for the platform's separator.
                        var convertedName = borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                        if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\M" + convertedName))
                        {
                            Bitmap bitmap = FormPublicMethod.OnConvertPicture(path, new Size(64, selectBroderUnit.border_w), 0);
                            bitmap.Save((AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\M" + convertedName).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                            bitmap.Dispose();
                            bitmap = null;
                        }
                        // The preview first plays this program by its unique_identifier and then
                        // takes the converted strip as its border. The catch only rethrows, so a
                        // failure here reaches the outer border catch.
                        try
                        {
                            Alrerel.DynamicallyPre.LedScreen.PlayObj(GobalData.ScreenHandle, sn.DisplayKey, pin.Obj.unique_identifier, "");
                            Alrerel.DynamicallyPre.LedScreen.SetBolder(this.sn.DisplayKey, AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\M" + convertedName, "");
                        }
                        catch (Exception)
                        {

                            throw;
                        }

                    }
                    else
                    {
                        //自动添加边框
                        BroderUnitType broderUnit = new BroderUnitType();
                        // With no unit to load, the defaults are style index 0, effect index 2,
                        // speed index 4 (display_speed 5) and size index 3 (border_w 4), and a new
                        // unit is built from them.
                        borderStyleCmb.SelectedIndex = 0;
                        borderEffectsCmb.SelectedIndex = 2;
                        borderSpeedCmb.SelectedIndex = 4;
                        styleSizeCmb.SelectedIndex = 3;

                        var path = AppDomain.CurrentDomain.BaseDirectory + @"image\border\M" + borderStyleCmb.Text;
                        // The effect code comes from the translated name through the same helper
                        // and category 3 used when loading.
                        int dtEffect = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.borderEffectsCmb.SelectedItem.ToString(), 3);
                        broderUnit.border_w = styleSizeCmb.SelectedIndex + 1;
                        broderUnit.unique_identifier = GlobalHelper.OnCreateGuid();
                        // List codes 65, 66 and 67 are stored as 62, 63 and 64; other codes are
                        // stored as they are.
                        if (dtEffect == 65)
                            broderUnit.display_effects = 62;
                        else if (dtEffect == 66)
                            broderUnit.display_effects = 63;
                        else if (dtEffect == 67)
                            broderUnit.display_effects = 64;
                        else
                            broderUnit.display_effects = dtEffect;

                        broderUnit.display_speed = this.borderSpeedCmb.SelectedIndex + 1;
                        broderUnit.duration = 5;
                        broderUnit.file_path = path;
                        broderUnit.flickerfile_path = "";
                        broderUnit.texture_w = 64;

                        // flicker_grade is 0 for list codes 62 to 64 and 4 for every other code,
                        // 65 to 67 included. This is how loading tells them apart: 65 is stored as
                        // 62 with grade 4 and loads as 65, while 62 is stored as 62 with grade 0
                        // and loads as 62.
                        if (dtEffect == 62 || dtEffect == 63 || dtEffect == 64)
                            broderUnit.flicker_grade = 0;
                        else
                            broderUnit.flicker_grade = 4;

                        if (borderCheckBox.Checked)
                        {
                            if (dtEffect == 62 || dtEffect == 65)
                            {
                                this.borderSpeedCmb.Enabled = false;
                            }
                            else
                            {
                                this.borderSpeedCmb.Enabled = true;
                            }
                        }

                        // A matching node that had no units gets the unit appended. Otherwise a
                        // new node is created and inserted at index 0 of both pin.Children and the
                        // ProgramInfo's Items, so that the tree and the model object both hold it.
                        if (broderNode != null)
                            broderNode.Obj.broder_unit.Add(broderUnit);
                        else
                        {
                            BroderType broder = new BroderType();
                            broder.association_panel = this.pin.Obj.unique_identifier;
                            broder.name = "Broder";
                            broder.unique_identifier = GlobalHelper.OnCreateGuid();
                            broder.transparency = 100;
                            broderNode = new BroderNode(broder);
                            broderNode.Obj.broder_unit = new List<BroderUnitType>();
                            broderNode.Obj.broder_unit.Add(broderUnit);
                            this.pin.Children.Insert(0, broderNode);
                            this.pin.Obj.Items.Insert(0, broderNode.Obj);
                        }
                        // The new unit becomes the one the border handlers edit.
                        selectBroderUnit = broderUnit;


                        // Same scaling as in the load branch, but here path is changed to name the
                        // converted file, because that file is what AddBolderObj receives.
                        var borderFilePath = AppDomain.CurrentDomain.BaseDirectory + @"image\border\M" + borderStyleCmb.Text;
                        var convertedName = borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                        path = AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\M" + convertedName;
                        if (!File.Exists(path))
                        {
                            Bitmap bitmap = FormPublicMethod.OnConvertPicture(borderFilePath, new Size(64, selectBroderUnit.border_w), 0);
                            bitmap.Save(path.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                            bitmap.Dispose();
                            bitmap = null;
                        }
                        // The preview receives the list code, not the stored one, and the speed
                        // offset by 8: speed index 4 gives 4+1+8 = 13. The 4 and the current
                        // broder_enable flag are passed as they stand.
                        var effectId = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.borderEffectsCmb.SelectedItem.ToString(), 3);
                        Alrerel.DynamicallyPre.LedScreen.AddBolderObj(this.sn.DisplayKey, this.pin.Obj.unique_identifier, "", path, "", effectId, this.borderSpeedCmb.SelectedIndex + 1 + 8, 4, this.pin.Obj.broder_enable);

                    }
                    firstConfig = false;
                }

                catch (Exception ex)
                {
                    // Clearing the guard keeps a failed border load from leaving every handler
                    // ignoring input. The general settings loaded above stay in place.
                    firstConfig = false;
                    logger.ErrorFormat("Config border >> ERROR>{0:s}", ex.Message);
                }
            }

            catch (Exception ex)
            {
                // Cleared for the same reason: otherwise all later user edits would be ignored.
                firstConfig = false;
                logger.ErrorFormat("Config >> ERROR>{0:s}", ex.Message);
            }
        }

        #endregion
        #endregion

        #region 私有方法
        #region 初始化基本信息

        /// <summary>
        /// 初始化基本信息
        /// </summary>
        /// <param name="program"></param>
        private void OnInitProgram(ProgramInfo program)
        {
            // Any exception stops the remaining steps and is logged, so controls after the failing
            // step keep their previous values.
            try
            {

                firstConfig = true;

                // An empty or null bg_color means no background colour. Otherwise the string is
                // turned into the combo's colour. The combo is enabled only while the checkbox is
                // checked.
                bgColorCheckBox.Checked = !string.IsNullOrEmpty(program.bg_color);
                if (bgColorCheckBox.Checked)
                {
                    bgColorComboBox.SelectColor = GlobalHelper.OnConvertStringToColor(program.bg_color);
                }
                bgColorComboBox.Enabled = bgColorCheckBox.Checked;
                // Setting Text raises OnNameTextChange, which returns while firstConfig is true,
                // so loading does not rename the tree node or rewrite the file path.
                nameTextBox.Text = program.name;

                DateTime now = System.DateTime.Now;

                // play_second feeds the seconds box and play_time feeds the repeat count.
                // NumericUpDown throws for values outside 5..999999 seconds or 1..999999 times,
                // which ends loading through the catch.
                programPlayTimeNumUpDown.Value = program.play_second;
                programOderPlayNumUpDown.Value = program.play_time;

                //检查控制播放模式
                firstConfig = true;
                // play_mode 0 selects Play Time and 1 selects Order Play, and only the matching
                // number box is enabled. Any other value leaves both radio buttons and both boxes
                // as they were.
                if (program.play_mode == 0)
                {
                    programPlayTimeRadioBtn.Checked = true;
                    OnSetOrderPlayEnable(false);
                    OnSetPlayTimeEnable(true);
                }
                else if (program.play_mode == 1)
                {
                    programOrderPlayRadioBtn.Checked = true;
                    OnSetOrderPlayEnable(true);
                    OnSetPlayTimeEnable(false);
                }

                //检查时效时间
                firstConfig = true;
                // With no dates stored, the pickers show today and the 15th of this month in the
                // following year; loading on day 10 of month 6 in year Y shows Y-6-10 to
                // (Y+1)-6-15. These defaults are only displayed, not written to the model. If only
                // one of the strings is empty, DateTime.Parse throws on it and the rest of loading
                // is skipped.
                if (program.aging_start_time == "" && program.aging_stop_time == "")
                {
                    dtPik_program_PlayAging_Start.Value = new DateTime(now.Year, now.Month, now.Day);
                    dtPik_program_PlayAging_End.Value = new DateTime(now.Year + 1, now.Month, 15);
                }
                else
                {
                    dtPik_program_PlayAging_Start.Value = DateTime.Parse(program.aging_start_time);
                    dtPik_program_PlayAging_End.Value = DateTime.Parse(program.aging_stop_time);
                }
                //检查时效时间使能
                firstConfig = true;
                // play_aging is a string flag. Its converted bool sets both the checkbox and the
                // enabled state of the pickers.
                if (!FormPublicMethod.OnConvertStringToBool(program.play_aging))
                {
                    chkBox_program_PlayAging.Checked = false;
                    OnSetPlayAgingEnable(false);
                }
                else
                {
                    chkBox_program_PlayAging.Checked = true;
                    OnSetPlayAgingEnable(true);
                }

                //检查分时时间
                firstConfig = true;
                // A missing start or end of the daily window falls back on its own to 00:00:00 or
                // 23:59:59. Convert.ToDateTime on a time-only string gives today's date with that
                // time, and the handlers later use only the time part.
                if (program.period_ontime == "" && program.period_offtime == "")
                {
                    dtPik_program_PlayPeriod_Start.Value = Convert.ToDateTime("00:00:00");
                    dtPik_program_PlayPeriod_End.Value = Convert.ToDateTime("23:59:59");
                }
                else if (program.period_ontime != "" && program.period_offtime == "")
                {
                    dtPik_program_PlayPeriod_Start.Value = Convert.ToDateTime(program.period_ontime);
                    dtPik_program_PlayPeriod_End.Value = Convert.ToDateTime("23:59:59");//与上面的有区别
                }
                else if (program.period_ontime == "" && program.period_offtime != "")
                {
                    dtPik_program_PlayPeriod_Start.Value = Convert.ToDateTime("00:00:00");
                    dtPik_program_PlayPeriod_End.Value = Convert.ToDateTime(program.period_offtime);
                }
                else if (program.period_ontime != "" && program.period_offtime != "")
                {
                    dtPik_program_PlayPeriod_Start.Value = DateTime.Parse(program.period_ontime);
                    dtPik_program_PlayPeriod_End.Value = DateTime.Parse(program.period_offtime);
                }
                //检查分时时间使能
                firstConfig = true;
                // play_peroid is a string flag, handled the same way as play_aging above.
                if (!FormPublicMethod.OnConvertStringToBool(program.play_peroid))
                {
                    chkBox_program_PlayPeriod.Checked = false;
                    OnSetPlayPeriodEnable(false);
                }
                else
                {
                    chkBox_program_PlayPeriod.Checked = true;
                    OnSetPlayPeriodEnable(true);
                }

                //检查每日播放使能 
                #region
                firstConfig = true;
                // Each day box is loaded from its own bool, and firstConfig keeps the day handlers
                // from firing.
                if (program.week_monday)
                {
                    chkBox_program_Mon.Checked = true;
                }
                else
                {
                    chkBox_program_Mon.Checked = false;
                }
                if (program.week_tuesday)
                {
                    chkBox_program_Tues.Checked = true;
                }
                else
                {
                    chkBox_program_Tues.Checked = false;
                }
                if (program.week_wednesday)
                {
                    chkBox_program_Wed.Checked = true;
                }
                else
                {
                    chkBox_program_Wed.Checked = false;
                }
                if (program.week_thursday)
                {
                    chkBox_program_Thur.Checked = true;
                }
                else
                {
                    chkBox_program_Thur.Checked = false;
                }
                if (program.week_friday)
                {
                    chkBox_program_Fri.Checked = true;
                }
                else
                {
                    chkBox_program_Fri.Checked = false;
                }
                if (program.week_saturday)
                {
                    chkBox_program_Sat.Checked = true;
                }
                else
                {
                    chkBox_program_Sat.Checked = false;
                }
                if (program.week_sunday)
                {
                    chkBox_program_Sun.Checked = true;
                }
                else
                {
                    chkBox_program_Sun.Checked = false;
                }
                #endregion
                firstConfig = true;
                // When week_enable is off, all seven boxes are forced unchecked and disabled,
                // which overrides the day flags just loaded: week_enable "0" with week_monday true
                // still shows Monday unchecked. When it is on, the boxes are loaded again from the
                // same flags and enabled.
                if (!FormPublicMethod.OnConvertStringToBool(program.week_enable))
                {
                    chkBox_program_WeekSetup.Checked = false;
                    OnSetChkBoxWeekStatus(program, false, true);
                    OnSetChkBoxWeekEnabled(false);
                }
                else
                {
                    chkBox_program_WeekSetup.Checked = true;
                    OnSetChkBoxWeekStatus(program, true);
                    OnSetChkBoxWeekEnabled(true);
                }
                firstConfig = true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("OnInitProgram >> ERROR>{0:s}", e.Message);
            }
        }

        #endregion

        #region 设置控件的属性状态

        /// <summary>
        /// 设置播放模式单选按钮
        /// </summary>
        /// <param name="enable"></param>
        private void OnSetOrderPlayEnable(bool enable)
        {
            // The repeat-count box and its "times" label are always enabled or disabled together.
            programOderPlayNumUpDown.Enabled = enable;
            lab_program_times.Enabled = enable;
        }

        /// <summary>
        /// 设置播放模式单选按钮
        /// </summary>
        /// <param name="enable"></param>
        private void OnSetPlayTimeEnable(bool enable)
        {
            // The seconds box and its "second" label are always enabled or disabled together.
            programPlayTimeNumUpDown.Enabled = enable;
            lab_program_second.Enabled = enable;
        }

        /// <summary>
        /// 设置时效时间控件的状态
        /// </summary>
        /// <param name="enable"></param>
        private void OnSetPlayAgingEnable(bool enable)
        {
            dtPik_program_PlayAging_Start.Enabled = enable;
            dtPik_program_PlayAging_End.Enabled = enable;
        }

        /// <summary>
        /// 设置分时时间控件的状态
        /// </summary>
        /// <param name="enable"></param>
        private void OnSetPlayPeriodEnable(bool enable)
        {
            dtPik_program_PlayPeriod_Start.Enabled = enable;
            dtPik_program_PlayPeriod_End.Enabled = enable;
        }

        /// <summary>
        /// 设置一周CheckBox 
        /// </summary>
        /// <param name="enable"></param>
        private void OnSetChkBoxWeekEnabled(bool enable)
        {
            chkBox_program_Mon.Enabled = enable;
            chkBox_program_Tues.Enabled = enable;
            chkBox_program_Wed.Enabled = enable;
            chkBox_program_Thur.Enabled = enable;
            chkBox_program_Fri.Enabled = enable;
            chkBox_program_Sat.Enabled = enable;
            chkBox_program_Sun.Enabled = enable;
        }

        /// <summary>
        /// 设置一周CheckBox 
        /// </summary>
        /// <param name="pin"></param>
        private void OnSetChkBoxWeekStatus(ProgramInfo pin, bool status, bool isResetAll = false)
        {
            // With isResetAll every box gets status and the ProgramInfo argument is ignored.
            // Without it each box copies its day flag and status is ignored.
            if (isResetAll)
            {
                chkBox_program_Mon.Checked = status;
                chkBox_program_Tues.Checked = status;
                chkBox_program_Wed.Checked = status;
                chkBox_program_Thur.Checked = status;
                chkBox_program_Fri.Checked = status;
                chkBox_program_Sat.Checked = status;
                chkBox_program_Sun.Checked = status;
            }
            else
            {
                chkBox_program_Mon.Checked = pin.week_monday;
                chkBox_program_Tues.Checked = pin.week_tuesday;
                chkBox_program_Wed.Checked = pin.week_wednesday;
                chkBox_program_Thur.Checked = pin.week_thursday;
                chkBox_program_Fri.Checked = pin.week_friday;
                chkBox_program_Sat.Checked = pin.week_saturday;
                chkBox_program_Sun.Checked = pin.week_sunday;
            }

        }

        /// <summary>
        /// 获取一周CheckBox的状态
        /// </summary>
        /// <returns></returns>
        private int OnGetWeekStatusValue()
        {
            // Adds the weights of the checked days into a 7-bit mask. Monday, Wednesday and Sunday
            // checked give 0x01+0x04+0x40 = 0x45 (69), and no day checked gives 0.
            int weekState = 0;
            if (chkBox_program_Mon.Checked)
                weekState += Mon;

            if (chkBox_program_Tues.Checked)
                weekState += Tue;

            if (chkBox_program_Wed.Checked)
                weekState += Wed;

            if (chkBox_program_Thur.Checked)
                weekState += Thur;

            if (chkBox_program_Fri.Checked)
                weekState += Fri;

            if (chkBox_program_Sat.Checked)
                weekState += Sat;

            if (chkBox_program_Sun.Checked)
                weekState += Sun;

            return weekState;
        }


        #endregion

        #region 播放模式

        /// <summary>
        /// 点击定时播放单选按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRadioBtnOrderPlayCheckedChanged(object sender, EventArgs e)
        {
            // This guard opens every handler that changes the model: no work while loading, before
            // Config, or during a language change.
            if (firstConfig || pin == null || GobalData.IsChangeLanguage) return;
            //重置
            bool playTimeCheckd = programOrderPlayRadioBtn.Checked;
            OnSetOrderPlayEnable(playTimeCheckd);
            // play_mode is parsed from the converter's string for Checked, so that string has to
            // be numeric. Picking Play Time unchecks this button, so this handler runs then as
            // well, and the Play Time handler also writes play_mode.
            pin.Obj.play_mode = int.Parse(FormPublicMethod.OnConvertBoolToString(playTimeCheckd, true));

            // Sends mode, repeat count and seconds to the preview together, keyed by the main
            // form's current screen rather than by sn.
            Alrerel.DynamicallyPre.LedScreen.SetProgramPlayMode(GobalData.MainForm.ScreenNode.DisplayKey, pin.Obj.unique_identifier, pin.Obj.play_mode, pin.Obj.play_time, pin.Obj.play_second);

            GobalData.MainForm.programSaved = false;
        }
        /// <summary>
        /// 定时播放按钮数值改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnNumUpDownOderPlayValueChanged(object sender, EventArgs e)
        {
            if (firstConfig || pin == null || GobalData.IsChangeLanguage) return;
            // The box's range of 1..999999 fits in an int, so the cast from decimal keeps the
            // value.
            pin.Obj.play_time = (int)programOderPlayNumUpDown.Value;

            Alrerel.DynamicallyPre.LedScreen.SetProgramPlayMode(GobalData.MainForm.ScreenNode.DisplayKey, pin.Obj.unique_identifier, pin.Obj.play_mode, pin.Obj.play_time, pin.Obj.play_second);
            GobalData.MainForm.programSaved = false;


        }

        /// <summary>
        /// 顺序播放次数文本为空时恢复为当前数值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnNumUpDownOderPlayTextChanged(object sender, EventArgs e)
        {
            if (firstConfig || pin == null || GobalData.IsChangeLanguage) return;

            string strTemp = this.programOderPlayNumUpDown.Text.Trim();

            if (strTemp == "")
            {
                programOderPlayNumUpDown.Text = programOderPlayNumUpDown.Value.ToString();
                GobalData.MainForm.programSaved = false;
            }
        }

        /// <summary>
        /// 点击定时播放单选按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRadioBtnPlayTimeCheckedChanged(object sender, EventArgs e)
        {
            if (firstConfig || pin == null || GobalData.IsChangeLanguage) return;
            bool playTimeCheckd = programPlayTimeRadioBtn.Checked;
            this.OnSetPlayTimeEnable(playTimeCheckd);
            // Only the checked transition stores play_mode 0 and updates the preview. When the
            // button is unchecked, the handler only disables the seconds box.
            if (playTimeCheckd)
            {
                if (playTimeCheckd)
                {
                    pin.Obj.play_mode = 0;
                    GobalData.MainForm.programSaved = false;

                    Alrerel.DynamicallyPre.LedScreen.SetProgramPlayMode(GobalData.MainForm.ScreenNode.DisplayKey, pin.Obj.unique_identifier, pin.Obj.play_mode, pin.Obj.play_time, pin.Obj.play_second);
                }
            }
        }
        /// <summary>
        /// 定时播放按钮数值改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnNumUpDownPlayTimeValueChanged(object sender, EventArgs e)
        {
            if (firstConfig || pin == null || GobalData.IsChangeLanguage) return;
            // The seconds come from a box limited to 5..999999, and all three play values go to
            // the preview together.
            pin.Obj.play_second = (int)programPlayTimeNumUpDown.Value;
            Alrerel.DynamicallyPre.LedScreen.SetProgramPlayMode(GobalData.MainForm.ScreenNode.DisplayKey, pin.Obj.unique_identifier, pin.Obj.play_mode, pin.Obj.play_time, pin.Obj.play_second);
            GobalData.MainForm.programSaved = false;
        }

        /// <summary>
        /// 定时播放按钮数值改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnNumUpDownPlayTimeTextChanged(object sender, EventArgs e)
        {
            if (firstConfig || pin == null || GobalData.IsChangeLanguage) return;

            string strTemp = this.programPlayTimeNumUpDown.Text.Trim();

            if (strTemp == "")
            {
                programPlayTimeNumUpDown.Text = programPlayTimeNumUpDown.Value.ToString();
                GobalData.MainForm.programSaved = false;
            }
        }


        #endregion

        #region 时效时间

        /// <summary>
        /// 时效时间CheckBox值改变后的状态控制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnChkBoxPlayAgingCheckedChanged(object sender, EventArgs e)
        {
            if (firstConfig || pin == null || GobalData.IsChangeLanguage) return;

            // Turning on the date range stores both pickers as year-month-day without zero
            // padding, so month 3 day 5 is written as -3-5. Turning it off sets play_aging to "0"
            // and clears both strings.
            bool playAgingChecked = chkBox_program_PlayAging.Checked;
            OnSetPlayAgingEnable(playAgingChecked);

            if (playAgingChecked)
            {
                pin.Obj.play_aging = "1";
                pin.Obj.aging_start_time = dtPik_program_PlayAging_Start.Value.Year + "-" + dtPik_program_PlayAging_Start.Value.Month + "-" + dtPik_program_PlayAging_Start.Value.Day;
                pin.Obj.aging_stop_time = dtPik_program_PlayAging_End.Value.Year + "-" + dtPik_program_PlayAging_End.Value.Month + "-" + dtPik_program_PlayAging_End.Value.Day;
            }
            else
            {
                pin.Obj.play_aging = "0";
                pin.Obj.aging_start_time = "";
                pin.Obj.aging_stop_time = "";
            }
            GobalData.MainForm.programSaved = false;
        }
        /// <summary>
        /// 若开始时间大于结束时间给出提示说明并恢复之前数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPlayAgingStartValueChanged(object sender, EventArgs e)
        {
            if (firstConfig || pin == null || GobalData.IsChangeLanguage) return;

            // Only the dates are compared, each taken at midnight. A start after the end shows a
            // message and moves the start picker to the end value. That assignment raises this
            // handler again, which now finds start equal to end and stores it.
            DateTime st = new DateTime(dtPik_program_PlayAging_Start.Value.Year, dtPik_program_PlayAging_Start.Value.Month, dtPik_program_PlayAging_Start.Value.Day, 0, 0, 0);
            DateTime dt = new DateTime(dtPik_program_PlayAging_End.Value.Year, dtPik_program_PlayAging_End.Value.Month, dtPik_program_PlayAging_End.Value.Day, 0, 0, 0);
            if (st > dt)
            {
                MessageBox.Show(GobalData.allcatalog.GetString("The program starting date for playing can not be larger than the end date!"));
                dtPik_program_PlayAging_Start.Value = dtPik_program_PlayAging_End.Value;

            }
            else
            {
                pin.Obj.aging_start_time = dtPik_program_PlayAging_Start.Value.Year + "-" + dtPik_program_PlayAging_Start.Value.Month + "-" + dtPik_program_PlayAging_Start.Value.Day;
                GobalData.MainForm.programSaved = false;
            }
        }
        /// <summary>
        /// 若结束时间大于开始时间给出提示说明并恢复之前数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPlayAgingEndValueChanged(object sender, EventArgs e)
        {
            if (firstConfig || pin == null || GobalData.IsChangeLanguage) return;

            // Mirror of the start check: an end before the start is reset to the start, and the
            // event raised again stores that value.
            DateTime st = new DateTime(dtPik_program_PlayAging_Start.Value.Year, dtPik_program_PlayAging_Start.Value.Month, dtPik_program_PlayAging_Start.Value.Day, 0, 0, 0);
            DateTime dt = new DateTime(dtPik_program_PlayAging_End.Value.Year, dtPik_program_PlayAging_End.Value.Month, dtPik_program_PlayAging_End.Value.Day, 0, 0, 0);
            if (st.CompareTo(dt) > 0)
            {
                MessageBox.Show(GobalData.allcatalog.GetString("The program starting date for playing can not be larger than the end date!"));
                dtPik_program_PlayAging_End.Value = dtPik_program_PlayAging_Start.Value;
            }
            else
            {
                pin.Obj.aging_stop_time = dtPik_program_PlayAging_End.Value.Year + "-" + dtPik_program_PlayAging_End.Value.Month + "-" + dtPik_program_PlayAging_End.Value.Day;
                GobalData.MainForm.programSaved = false;
            }
        }
        #endregion

        #region 分时时间

        private void OnChkBoxPlayPeriodCheckedChanged(object sender, EventArgs e)
        {
            if (firstConfig || pin == null || GobalData.IsChangeLanguage) return;

            // Turning on the daily window sets play_peroid "1", priority 1 and both times as
            // 24-hour HH:mm:ss strings. Turning it off sets "0", priority 0 and empty strings, so
            // priority always follows the window flag here.
            bool playPeriodChecked = chkBox_program_PlayPeriod.Checked;
            OnSetPlayPeriodEnable(playPeriodChecked);
            if (playPeriodChecked)
            {
                pin.Obj.play_peroid = "1";
                pin.Obj.priority = 1;
                pin.Obj.period_ontime = dtPik_program_PlayPeriod_Start.Value.ToString("HH:mm:ss");
                pin.Obj.period_offtime = dtPik_program_PlayPeriod_End.Value.ToString("HH:mm:ss");
            }
            else
            {
                pin.Obj.play_peroid = "0";
                pin.Obj.priority = 0;
                pin.Obj.period_ontime = "";
                pin.Obj.period_offtime = "";
            }
            GobalData.MainForm.programSaved = false;
        }

        /// <summary>
        /// 若开始时间大于结束时间给出提示说明并恢复之前数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPlayPeriodStartValueChanged(object sender, EventArgs e)
        {
            if (firstConfig || pin == null || GobalData.IsChangeLanguage) return;

            // Only the time of day is compared. Both times are placed on the same fixed date, so
            // the different date parts the pickers may carry cannot change the result. A start of
            // 18:00:00 with an end of 08:00:00 is rejected, so the window cannot run past
            // midnight.
            DateTime st = new DateTime(2100, 1, 1, dtPik_program_PlayPeriod_Start.Value.Hour,
                dtPik_program_PlayPeriod_Start.Value.Minute, dtPik_program_PlayPeriod_Start.Value.Second);

            DateTime dt = new DateTime(2100, 1, 1, dtPik_program_PlayPeriod_End.Value.Hour,
                                       dtPik_program_PlayPeriod_End.Value.Minute, dtPik_program_PlayPeriod_End.Value.Second);

            if (st > dt)
            {
                MessageBox.Show(GobalData.allcatalog.GetString("The program starting time for playing can not be larger than the end time!"));
                // Resetting the start raises this handler again, and that run stores the now equal
                // time.
                dtPik_program_PlayPeriod_Start.Value = dtPik_program_PlayPeriod_End.Value;
            }
            else
            {
                pin.Obj.period_ontime = dtPik_program_PlayPeriod_Start.Value.ToString("HH:mm:ss");
                GobalData.MainForm.programSaved = false;
            }
        }

        /// <summary>
        /// 若结束时间大于开始时间给出提示说明并恢复之前数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPlayPeriodEndValueChanged(object sender, EventArgs e)
        {
            if (firstConfig || pin == null || GobalData.IsChangeLanguage) return;

            // Same time-of-day comparison as the start handler. An end earlier than the start is
            // reset to the start, and the event raised again stores it.
            DateTime st = new DateTime(2100, 01, 01, dtPik_program_PlayPeriod_Start.Value.Hour
                , dtPik_program_PlayPeriod_Start.Value.Minute, dtPik_program_PlayPeriod_Start.Value.Second);
            DateTime dt = new DateTime(2100, 01, 01, dtPik_program_PlayPeriod_End.Value.Hour
                , dtPik_program_PlayPeriod_End.Value.Minute, dtPik_program_PlayPeriod_End.Value.Second);

            if (st > dt)
            {
                MessageBox.Show(GobalData.allcatalog.GetString("The program starting time for playing can not be larger than the end time!"));
                dtPik_program_PlayPeriod_End.Value = dtPik_program_PlayPeriod_Start.Value;

            }
            else
            {
                pin.Obj.period_offtime = dtPik_program_PlayPeriod_End.Value.ToString("HH:mm:ss");
                GobalData.MainForm.programSaved = false;
            }
        }

        #endregion

        #region  开启每天播放

        /// <summary>
        /// 每日播放CheckBox值改变后的状态控制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnChkBoxWeekSetupCheckedChanged(object sender, EventArgs e)
        {
            if (firstConfig || pin == null || GobalData.IsChangeLanguage) return;
            bool weekEnabled = chkBox_program_WeekSetup.Checked;
            OnSetChkBoxWeekEnabled(weekEnabled);
            // The day boxes' handlers are not suppressed here, so each box whose state changes
            // also writes its week_* flag and its own partial mask. Turning Week Setup on leaves
            // all flags true and play_week 0x7F. Turning it off leaves all flags false, and
            // play_week is still 0x7F, set after the boxes are cleared.
            if (weekEnabled)
            {
                OnSetChkBoxWeekStatus(pin.Obj, true, true);
                pin.Obj.week_enable = "1";
                pin.Obj.play_week = OnGetWeekStatusValue();
            }
            else
            {
                OnSetChkBoxWeekStatus(pin.Obj, false, true);
                pin.Obj.week_enable = "0";
                pin.Obj.play_week = 0x7F;
            }
            GobalData.MainForm.programSaved = false;
        }

        /// <summary>
        /// 周一播放状态改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnChkBoxMonCheckedChanged(object sender, EventArgs e)
        {
            if (firstConfig || pin == null || GobalData.IsChangeLanguage) return;
            // Each day handler stores its own flag and rebuilds play_week from all seven boxes, so
            // the mask matches the visible boxes. Unchecking Tuesday with all days checked gives
            // 0x7F-0x02 = 0x7D.
            pin.Obj.week_monday = chkBox_program_Mon.Checked;
            pin.Obj.play_week = OnGetWeekStatusValue();
            GobalData.MainForm.programSaved = false;
        }

        /// <summary>
        /// 周二播放状态改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnChkBoxTuesCheckedChanged(object sender, EventArgs e)
        {
            if (firstConfig || pin == null || GobalData.IsChangeLanguage) return;
            // Tuesday owns bit 0x02, and the mask is rebuilt from every box, not just this one.
            pin.Obj.week_tuesday = chkBox_program_Tues.Checked;
            pin.Obj.play_week = OnGetWeekStatusValue();
            GobalData.MainForm.programSaved = false;
        }

        /// <summary>
        /// 周三播放状态改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnChkBoxWedCheckedChanged(object sender, EventArgs e)
        {
            if (firstConfig || pin == null || GobalData.IsChangeLanguage) return;
            // Wednesday owns bit 0x04.
            pin.Obj.week_wednesday = chkBox_program_Wed.Checked;
            pin.Obj.play_week = OnGetWeekStatusValue();
            GobalData.MainForm.programSaved = false;
        }

        /// <summary>
        /// 周四播放状态改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnChkBoxThurCheckedChanged(object sender, EventArgs e)
        {
            if (firstConfig || pin == null || GobalData.IsChangeLanguage) return;
            // Thursday owns bit 0x08.
            pin.Obj.week_thursday = chkBox_program_Thur.Checked;
            pin.Obj.play_week = OnGetWeekStatusValue();
            GobalData.MainForm.programSaved = false;
        }

        /// <summary>
        /// 周五播放状态改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnChkBoxFriCheckedChanged(object sender, EventArgs e)
        {
            if (firstConfig || pin == null || GobalData.IsChangeLanguage) return;
            // Friday owns bit 0x10.
            pin.Obj.week_friday = chkBox_program_Fri.Checked;
            pin.Obj.play_week = OnGetWeekStatusValue();
            GobalData.MainForm.programSaved = false;
        }

        /// <summary>
        /// 周六播放状态改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnChkBoxSatCheckedChanged(object sender, EventArgs e)
        {
            if (firstConfig || pin == null || GobalData.IsChangeLanguage) return;
            // Saturday owns bit 0x20.
            pin.Obj.week_saturday = chkBox_program_Sat.Checked;
            pin.Obj.play_week = OnGetWeekStatusValue();
            GobalData.MainForm.programSaved = false;
        }

        /// <summary>
        /// 周日播放状态改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnChkBoxSunCheckedChanged(object sender, EventArgs e)
        {
            if (firstConfig || pin == null || GobalData.IsChangeLanguage) return;
            // Sunday owns bit 0x40; with every other day unchecked, the mask is 64.
            pin.Obj.week_sunday = chkBox_program_Sun.Checked;
            pin.Obj.play_week = OnGetWeekStatusValue();
            GobalData.MainForm.programSaved = false;
        }

        #endregion

        /// <summary>
        /// 节目名称改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnNameTextChange(object sender, EventArgs e)
        {
            if (firstConfig || pin == null || GobalData.IsChangeLanguage) return;
            // An empty name is ignored and the previous one stays in the model and the tree, so
            // clearing the box never builds a path ending in "-.xml".
            if (string.IsNullOrEmpty(nameTextBox.Text)) return;
            pin.Obj.name = nameTextBox.Text;
            // Renames whatever node is selected in the program tree. The path becomes the program
            // list folder, the current screen's unique_identifier, "-", the name and ".xml"; a
            // program named News on a screen with id S gives ...S-News.xml.
            GobalData.MainForm.LeftView.treePanelView.programTreeView.SelectedNode.Text = pin.Obj.name;
            pin.Obj.path = GobalData.projectProgramListPath + GobalData.MainForm.ScreenNode.Obj.unique_identifier + "-" + pin.Obj.name + ".xml";
            GobalData.MainForm.programSaved = false;
        }

        private void OnBGMusicChecked(object sender, EventArgs e)
        {
            try
            {
                if (firstConfig || pin == null || GobalData.IsChangeLanguage) return;
                // The first toggle, in either direction, on a program without an AudioNode creates
                // one: the translated "Audio" plus "-1", volume 50 and a new GUID. It is appended
                // to pin.Children so that Add and the other list buttons have a node to work on.
                if (audioNode == null)
                {
                    AudioNode audio = new AudioNode(new AudioType() { name = GobalData.allcatalog.GetString("Audio") + "-1", volume = 50, unique_identifier = Alrerel.Utils.Helper.GlobalHelper.OnCreateGuid() });
                    this.pin.Children.Add(audio);
                    audioNode = audio;
                }
                pin.Obj.bgmusic_enable = bgMusicCheckBox.Checked;
                // The add, move and delete toolstrip follows the checkbox; the list itself stays
                // enabled.
                bgMusicToolStrip.Enabled = bgMusicCheckBox.Checked;

                GobalData.MainForm.programSaved = false;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBGMusicChecked >> ERROR>{0:s}", ex.Message);
            }
        }

        private void OnOpenClick(object sender, EventArgs e)
        {
            try
            {
                // Several mp3 files can be picked at once. Each becomes an AudioUnitType in
                // audio_unit, an AudioUnitNode in audioNode.Children and a list entry, appended in
                // the same order to all three. audioNode is not checked for null here; if it is
                // null the loop throws and the catch logs it.
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Filter = GobalData.allcatalog.GetString("audio file") + "(*.mp3)|*.mp3";
                openFileDialog.Multiselect = true;
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // Cleared so that the selection change at the end is not ignored by
                    // OnListBoxClick.
                    firstConfig = false;
                    for (int i = 0; i < openFileDialog.FileNames.Length; i++)
                    {

                        AudioUnitType audioUnit = new AudioUnitType();
                        audioUnit.unique_identifier = GlobalHelper.OnCreateGuid();
                        // The file name for the device is /share/ plus the unit's new GUID and the
                        // source file's suffix, so two sources with the same file name get
                        // different names. file_path keeps the local source path, which the list
                        // shows.
                        audioUnit.file = "/share/" + audioUnit.unique_identifier + "." + PopViewHelper.GetSuffixName(openFileDialog.FileNames[i]);
                        audioUnit.file_path = openFileDialog.FileNames[i];
                        audioUnit.link = 1;
                        // order counts from 1 based on the count before the add: adding two files
                        // to a list of 3 gives orders 4 and 5. The move and delete handlers here
                        // leave order unchanged.
                        audioUnit.order = audioNode.Obj.audio_unit.Count() + 1;
                        // Each file takes the current track bar value as its own unit_vol, which
                        // OnListBoxClick shows when that file is selected.
                        audioUnit.unit_vol = volumeTrackBar.Value;

                        audioNode.Obj.audio_unit.Add(audioUnit);
                        AudioUnitNode node = new AudioUnitNode(audioUnit);
                        node.Parent = audioNode;
                        node.Obj = audioUnit;
                        audioNode.Children.Add(node);
                        audioListBox.Items.Add(audioUnit.file_path);
                    }
                    // Selecting the last added item raises SelectedIndexChanged, which runs
                    // OnListBoxClick and shows that unit's volume.
                    audioListBox.SelectedIndex = audioListBox.Items.Count - 1;
                    GobalData.MainForm.programSaved = false;
                    firstConfig = false;
                }

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnOpenClick >> ERROR>{0:s}", ex.Message);
            }
        }

        private void OnVolumeScroll(object sender, EventArgs e)
        {
            try
            {

                // The track bar writes the node-level volume and the label, not the selected
                // file's unit_vol. Each unit keeps the volume it was added with.
                if (firstConfig || pin == null || audioNode == null || GobalData.IsChangeLanguage) return;
                audioNode.Obj.volume = volumeTrackBar.Value;
                volumeLabel.Text = volumeTrackBar.Value + "";
                GobalData.MainForm.programSaved = false;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnVolumeScroll >> ERROR>{0:s}", ex.Message);
            }
        }

        private void OnBtnDown(object sender, EventArgs e)
        {
            try
            {
                // With four files and index 1 selected, files 1 and 2 trade places in all three
                // lists and index 2 becomes selected.
                int index = audioListBox.SelectedIndex;
                // Swaps the selected file with the next one in audio_unit, Children and the list, then
                // moves the selection with it. Nothing happens for the last item or when nothing
                // is selected.
                if (index >= 0 && index < audioListBox.Items.Count - 1)
                {
                    AudioUnitType live = audioNode.Obj.audio_unit[index];
                    audioNode.Obj.audio_unit[index] = audioNode.Obj.audio_unit[index + 1];
                    audioNode.Obj.audio_unit[index + 1] = live;
                    var liveNode = audioNode.Children[index];
                    audioNode.Children[index] = audioNode.Children[index + 1];
                    audioNode.Children[index + 1] = liveNode;

                    object it = audioListBox.Items[index + 1];
                    audioListBox.Items[index + 1] = audioListBox.SelectedItem;
                    audioListBox.Items[index] = it;
                    // Moving the selection raises SelectedIndexChanged, so OnListBoxClick shows
                    // the moved file's volume.
                    audioListBox.SelectedIndex += 1;
                    GobalData.MainForm.programSaved = false;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBtnDown >> ERROR>{0:s}", ex.Message);
            }

        }

        private void OnBtnUpClick(object sender, EventArgs e)
        {
            try
            {
                int index = audioListBox.SelectedIndex;
                // Index 0 has nothing above it and -1 means no selection, so both are ignored.
                // Otherwise the selected file trades places with the one above it in audio_unit,
                // Children and the list; index 2 moves to 1.
                if (index > 0)
                {
                    AudioUnitType live = audioNode.Obj.audio_unit[index];
                    audioNode.Obj.audio_unit[index] = audioNode.Obj.audio_unit[index - 1];
                    audioNode.Obj.audio_unit[index - 1] = live;
                    var liveNode = audioNode.Children[index];
                    audioNode.Children[index] = audioNode.Children[index - 1];
                    audioNode.Children[index - 1] = liveNode;
                    // The list entry is swapped through a temporary object, since assigning
                    // Items[i] replaces the entry at that index.
                    object it = audioListBox.Items[index - 1];
                    audioListBox.Items[index - 1] = audioListBox.SelectedItem;
                    audioListBox.Items[index] = it;
                    // As in OnBtnDown, moving the selection runs OnListBoxClick for the moved
                    // file.
                    audioListBox.SelectedIndex -= 1;
                    GobalData.MainForm.programSaved = false;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBtnUpClick >> ERROR>{0:s}", ex.Message);
            }
        }

        private void OnListBoxClick(object sender, EventArgs e)
        {

            try
            {

                // Wired to both Click and SelectedIndexChanged, so it runs on each click and on
                // each change of selection.
                if (audioListBox.Items.Count <= 0 || firstConfig || pin == null || audioNode == null) return;

                // The guard is set while the track bar moves, so OnVolumeScroll returns if the bar
                // raises Scroll for this assignment and the unit's volume is not copied into the
                // node volume.
                firstConfig = true;
                // With no selection the index is -1. If the lookup fails, the catch clears the
                // guard and logs the error.
                AudioUnitType unit = audioNode.Obj.audio_unit[audioListBox.SelectedIndex];
                volumeTrackBar.Value = unit.unit_vol;
                volumeLabel.Text = volumeTrackBar.Value + "";

                firstConfig = false;
            }
            catch (Exception ex)
            {
                firstConfig = false;
                logger.ErrorFormat("OnListBoxClick >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 删除背景音乐
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDeleteBGMusic(object sender, EventArgs e)
        {

            try
            {
                if (firstConfig || pin == null || audioListBox.Items.Count <= 0) return;

                // Removes the entry at the same index from Children, audio_unit and the list, then
                // selects the item above it, or the new first item when the top one was removed;
                // an emptied list gets index -1. Deleting index 2 of 4 selects index 1, and
                // deleting index 0 of 3 selects the new index 0.
                int searchIndex = audioListBox.SelectedIndex;
                if (searchIndex < 0) return;

                audioNode.Children.RemoveAt(searchIndex);
                audioNode.Obj.audio_unit.RemoveAt(searchIndex);
                audioListBox.Items.RemoveAt(searchIndex);

                // Set around the reselection so OnListBoxClick does not run for it; the track bar
                // keeps the value it showed before.
                firstConfig = true;
                searchIndex--;
                if (searchIndex < 0 && audioListBox.Items.Count > 0)
                {
                    searchIndex = 0;
                }
                audioListBox.SelectedIndex = searchIndex;

                GobalData.MainForm.programSaved = false;
                firstConfig = false;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnDeleteBGMusic >> ERROR>{0:s}", ex.Message);
            }
        }

        private void OnBgColor(object sender, EventArgs e)
        {

            try
            {

                // Runs on the colour combo's Click and stores its current SelectColor through
                // OnConvertColorToString.
                if (firstConfig || pin == null || GobalData.IsChangeLanguage) return;

                pin.Obj.bg_color = GlobalHelper.OnConvertColorToString(bgColorComboBox.SelectColor);
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBgColor >> ERROR>{0:s}", ex.Message);
            }
        }

        private void OnBgColorCheckChange(object sender, EventArgs e)
        {
            try
            {
                if (firstConfig || pin == null || GobalData.IsChangeLanguage) return;
                // Checking stores the combo's colour at once. Unchecking stores an empty string,
                // which OnInitProgram reads back as no background colour.
                if (bgColorCheckBox.Checked)
                {
                    pin.Obj.bg_color = GlobalHelper.OnConvertColorToString(bgColorComboBox.SelectColor);
                }
                else
                {
                    pin.Obj.bg_color = "";
                }
                bgColorComboBox.Enabled = bgColorCheckBox.Checked;
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBgColorCheckChange >> ERROR>{0:s}", ex.Message);
            }
        }

        private void OnBorderChecked(object sender, EventArgs e)
        {
            try
            {
                // This handler checks only firstConfig, not pin or the language flag. It sets the
                // guard while it enables or disables the four combos.
                if (firstConfig) return;
                firstConfig = true;
                this.borderStyleCmb.Enabled = this.borderCheckBox.Checked;
                this.styleSizeCmb.Enabled = this.borderCheckBox.Checked;
                this.borderSpeedCmb.Enabled = this.borderCheckBox.Checked;
                this.borderEffectsCmb.Enabled = this.borderCheckBox.Checked;

                if (this.borderCheckBox.Checked)
                {
                    // The preview border is switched with 1 or 0, and broder_enable mirrors it. On
                    // enable, the speed combo is disabled again for list codes 62 and 65, the same
                    // rule the effect handler uses.
                    Alrerel.DynamicallyPre.LedScreen.EnableBolderObj(this.sn.DisplayKey, 1);
                    pin.Obj.broder_enable = 1;
                    

                    int dtEffect = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.borderEffectsCmb.SelectedItem.ToString(), 3);
                    if (dtEffect == 62 || dtEffect == 65)
                    {
                        this.borderSpeedCmb.Enabled = false;
                    }
                    else
                    {
                        this.borderSpeedCmb.Enabled = true;
                    }
                }
                else
                {
                    Alrerel.DynamicallyPre.LedScreen.EnableBolderObj(this.sn.DisplayKey, 0);
                    pin.Obj.broder_enable = 0;
                }

                firstConfig = false;
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                firstConfig = false;
                logger.ErrorFormat("OnBorderChecked >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 更换边框下图显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBorderStyleDrawItem(object sender, DrawItemEventArgs e)
        {
            try
            {
                // Owner-draw for the style combo. Each entry draws thumbnail e.Index from
                // imageList at the left edge and its name to the right, offset by the image width
                // of 64. This depends on InitBorderStyle adding one image per name in the same
                // order.
                Graphics g = e.Graphics;
                Rectangle rec = e.Bounds;
                Size size = this.imageList.ImageSize;
                // The text font is the default Font of a new FontDialog, not the combo's own font.
                FontDialog fd = new FontDialog();
                Font font = fd.Font;
                // An entry with no index is drawn as nothing.
                if (e.Index < 0) return;
                string text = (string)this.borderStyleCmb.Items[e.Index];
                //定义字符串格式
                System.Drawing.StringFormat strFormat = new System.Drawing.StringFormat();
                strFormat.Alignment = System.Drawing.StringAlignment.Near;
                if (e.State == (DrawItemState.NoAccelerator | DrawItemState.NoFocusRect))
                {
                    this.imageList.Draw(e.Graphics, rec.Left, rec.Top, e.Index);
                    e.Graphics.DrawString(text, font, new SolidBrush(System.Drawing.Color.Black), rec.Left + size.Width, rec.Top);
                    e.DrawFocusRectangle();

                }
                else
                {
                    this.imageList.Draw(e.Graphics, rec.Left, rec.Top, e.Index);
                    e.Graphics.DrawString(text, font, new SolidBrush(System.Drawing.Color.Black), rec.Left + size.Width, rec.Top);
                    e.DrawFocusRectangle();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBorderStyleDrawItem >> ERROR>{0:s}", ex.Message);
            }
        }

        private void OnBroderStyleChanged(object sender, EventArgs e)
        {
            try
            {

                if (this.firstConfig)
                {
                    return;
                }

                // The guard is set so that assigning styleSizeCmb.SelectedIndex below does not run
                // OnBroderStyleSizeChanged.
                this.firstConfig = true;
                var path = AppDomain.CurrentDomain.BaseDirectory + @"image\border\M" + borderStyleCmb.Text;

                // Same custom-border rule as in Config: indexes above 15, except the last, lock
                // the width at 8.
                if (borderStyleCmb.SelectedIndex > 15 && borderStyleCmb.SelectedIndex != borderStyleCmb.Items.Count - 1)
                {
                    //自定义边框
                    this.styleSizeCmb.Enabled = false;
                    this.styleSizeCmb.SelectedIndex = 7;
                    selectBroderUnit.border_w = 8;
                }
                else
                {
                    this.styleSizeCmb.Enabled = true;
                }

                // The scaled strip for the style and the current width is created once and reused
                // while the file exists.
                var convertedName = borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\M" + convertedName))
                {
                    Bitmap bitmap = FormPublicMethod.OnConvertPicture(path, new Size(64, selectBroderUnit.border_w), 0);
                    bitmap.Save((AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\M" + convertedName).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                    bitmap.Dispose();
                    bitmap = null;
                }
                // The preview gets the converted strip, while the unit stores the source path.
                // Config builds the converted name again from the style and width.
                Alrerel.DynamicallyPre.LedScreen.SetBolder(this.sn.DisplayKey, AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\M" + convertedName, "");
                

                selectBroderUnit.file_path = path;

                firstConfig = false;
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBroderStyleChanged >> ERROR>{0:s}", ex.Message);
                // Clearing the guard here matters: after a failure that happens once it is set,
                // every handler in the control would otherwise keep ignoring input.
                firstConfig = false;
            }
        }

        private void OnBroderStyleSizeChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.firstConfig)
                {
                    return;
                }

                this.firstConfig = true;

                // Index i gives border_w i+1, so index 5 gives width 6. The strip is scaled to 64
                // by that width and cached as M plus the style, an underscore and the width.
                selectBroderUnit.border_w = this.styleSizeCmb.SelectedIndex + 1;
                var path = AppDomain.CurrentDomain.BaseDirectory + @"image\border\M" + borderStyleCmb.Text;
                var convertedName = borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\M" + convertedName))
                {
                    Bitmap bitmap = FormPublicMethod.OnConvertPicture(path, new Size(64, selectBroderUnit.border_w), 0);
                    bitmap.Save((AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\M" + convertedName).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                    bitmap.Dispose();
                    bitmap = null;
                }
                // Only the preview image and border_w change here; the unit's file_path stays as
                // it was.
                Alrerel.DynamicallyPre.LedScreen.SetBolder(this.sn.DisplayKey, AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\M" + convertedName, "");
                firstConfig = false;
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBroderStyleSizeChanged >> ERROR>{0:s}", ex.Message);
                firstConfig = false;
            }
        }

        private void OnBroderEffectsChanged(object sender, EventArgs e)
        {
            try
            {
                // Also returns when sn is null, because the preview call uses its DisplayKey.
                if (this.firstConfig || this.sn == null) return;
                this.firstConfig = true;
                string item = this.borderEffectsCmb.SelectedItem.ToString();
                int effectIndex = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(item, 3);
                // The preview gets the list code, while the model stores 65, 66 and 67 as 62, 63
                // and 64, with flicker_grade telling them apart when loading. Choosing list code
                // 66 sends 66 and stores display_effects 63 with grade 4; choosing 63 stores 63
                // with grade 0.
                Alrerel.DynamicallyPre.LedScreen.ChangeBolder(this.sn.DisplayKey, this.borderSpeedCmb.SelectedIndex + 1 + 8, 4, effectIndex);
                if (effectIndex == 65)
                    selectBroderUnit.display_effects = 62;
                else if (effectIndex == 66)
                    selectBroderUnit.display_effects = 63;
                else if (effectIndex == 67)
                    selectBroderUnit.display_effects = 64;
                else
                    selectBroderUnit.display_effects = effectIndex;


                if (effectIndex == 62 || effectIndex == 63 || effectIndex == 64)
                    selectBroderUnit.flicker_grade = 0;
                else
                    selectBroderUnit.flicker_grade = 4;

                // List codes 62 and 65 have no adjustable speed, so the speed combo is disabled
                // for them.
                if (effectIndex == 62 || effectIndex == 65)
                {
                    this.borderSpeedCmb.Enabled = false;
                }
                else
                {
                    this.borderSpeedCmb.Enabled = true; 
                }
                firstConfig = false;
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBroderEffectsChanged >> ERROR>{0:s}", ex.Message);
                firstConfig = false;
            }
        }

        private void OnBroderSpeedChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.firstConfig || this.sn == null) return;
                this.firstConfig = true;

                string item = this.borderEffectsCmb.SelectedItem.ToString();
                int effectIndex = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(item, 3);
                // ChangeBolder takes both speed and effect, so the current effect is sent again
                // with the new speed. Speed index 2 sends 2+1+8 = 11 to the preview and stores
                // display_speed 3.
                Alrerel.DynamicallyPre.LedScreen.ChangeBolder(this.sn.DisplayKey, this.borderSpeedCmb.SelectedIndex + 1 + 8, 4, effectIndex);
                selectBroderUnit.display_speed = this.borderSpeedCmb.SelectedIndex + 1;

                firstConfig = false;
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBroderSpeedChanged >> ERROR>{0:s}", ex.Message);
                firstConfig = false;
            }
        }


        /// <summary>
        /// 初始化边框显示效果
        /// </summary>
        private void InitBroderDisplayEffects()
        {
            try
            {
                // Set around the clearing and refilling so that OnBroderEffectsChanged, which
                // reads SelectedItem, stays inactive meanwhile.
                this.firstConfig = true;
                this.borderEffectsCmb.Items.Clear();
                int key = 0;
                string effectName = "";
                // The items follow the dictionary's enumeration order and hold only translated
                // names. Effect codes are found again from the name through UtiltsHelper.
                foreach (var item in GobalData.BorderDisplayEffects)
                {
                    key = item.Key;
                    effectName = GobalData.allcatalog.GetString(item.Value);
                    this.borderEffectsCmb.Items.Add(effectName);
                }
                firstConfig = false;
            }
            catch (Exception ex)
            {
                this.firstConfig = false;
                logger.ErrorFormat("InitBroderDisplayEffects >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 初始化边框速度
        /// </summary>
        private void InitBroderSpeed()
        {
            // Fills both the speed combo and the size combo with the integers 1 to 8; the handlers
            // map index i to the value i+1.
            this.borderSpeedCmb.Items.Clear();
            for (int i = 1; i <= 8; i++)
            {
                this.borderSpeedCmb.Items.Add(i);
            }

            this.styleSizeCmb.Items.Clear();
            for (int i = 1; i <= 8; i++)
            {
                this.styleSizeCmb.Items.Add(i);
            }
        }


        /// <summary>
        /// 初始化边框样式
        /// </summary>
        private void InitBorderStyle()
        {
            try
            {

                // Names come from the tree panel's BroderStrs and thumbnails from
                // GobalData.BroderImages at the same index, so BroderImages needs at least as many
                // entries. A shorter list throws, the catch logs it, and the lists stay partly
                // filled.
                this.borderStyleCmb.Items.Clear();
                this.imageList.Images.Clear();
                for (int i = 0; i < GobalData.MainForm.LeftView.treePanelView.BroderStrs.Count; i++)
                {
                    this.borderStyleCmb.Items.Add(GobalData.MainForm.LeftView.treePanelView.BroderStrs[i]);
                    this.imageList.Images.Add(GobalData.BroderImages[i]);
                }


            }
            catch (Exception ex)
            {
                logger.ErrorFormat("InitBorderStyle >> ERROR>{0:s}", ex.Message);
            }

        }
        #endregion
    }
}
