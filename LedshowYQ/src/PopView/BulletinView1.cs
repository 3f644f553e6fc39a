/*
 * Edits one LED screen bulletin through a WinForms property panel and keeps a preview and the
 * screen's bulletin XML file in step with it. Config copies the bulletin's fields into the
 * controls while firstConfig is raised, so the change events those assignments fire either return
 * early or skip their preview calls. Config clears the flag at the end. After that, most handlers
 * write the changed control back into the shared bulletin object and push the change to the
 * preview through LedScreen calls keyed by screenInfo.DisplayKey. Most then call OnSave, which
 * rewrites the file holding only this bulletin. Config must run before any handler that reads bt
 * or screenInfo.
 */
using CCWin.SkinControl;
using GNU.Gettext.WinForms;
using Alrerel.DynamicallyPre;
using Ledshow.Controller;
using static Alrerel.DynamicallyPre.LedAreaInfo;
using Alrerel.Utils.Helper;
using Alrerel.Xml;
using LedshowYQ.Model;
using LedshowYQ.Utils;
using log4net;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace LedshowYQ.PopView
{
    /// <summary>
    /// 公告属性视图
    /// </summary>
    public class BulletinView1 : UserControl
    {
        #region view define
        /// <summary>
        /// Shared log4net logger. Most handlers catch their exceptions and log only the message
        /// here, so a failed step leaves the form and the bulletin as far as they got, with no
        /// message box.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(typeof(BulletinView1));
        #region
        /// <summary>
        /// Keeps the control texts for the Localizer. The constructor and Config both call Revert
        /// and then Localize with this store, so each translation pass starts from the texts kept
        /// here.
        /// </summary>
        private ObjectPropertiesStore store            = new ObjectPropertiesStore();
        #endregion
        /// <summary>
        /// Container that owns toolTip1. Dispose releases it together with the control.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ToolTip                               toolTip1;
        private LedshowYQ.UtilsView.CheckGroupBox               bulletinCheckGroupBox;
        private DateTimePicker                        dtPik_program_PlayPeriod_End;
        private DateTimePicker                        dtPik_program_PlayPeriod_Start;
        private CheckBox                              chkBox_program_PlayPeriod;
        /// <summary>
        /// A drop-down list, not a numeric box. InitDisplaySpeed fills it with the levels 1 to N,
        /// and the stored speed is always SelectedIndex + 1, so level 1 is index 0.
        /// </summary>
        private ComboBox                              numUpDownDisplaySpeed;
        private Label                                 labelName;
        private NumericUpDown                         numUpDownStayTime;
        private Label                                 labelStayTime;
        private NumericUpDown                         numUpDownH;
        private TextBox                               textBoxName;
        private NumericUpDown                         numUpDownY;
        private Label                                 labelDisplayEffects;
        private NumericUpDown                         numUpDownW;
        private NumericUpDown                         numUpDownX;
        private ComboBox                              cmbDisplayEffects;
        private Label                                 labelH;
        private Label                                 labelDisplaySpeed;
        private Label                                 labelW;
        private Label                                 labelX;
        private Label                                 labelY;
        private LedshowYQ.UtilsView.CheckGroupBox               ttsCheckGroupBox;
        private SkinComboBox                          oneSkinComboBox;
        private Label                                 label8;
        private NumericUpDown                         ttsIntervalNumericUpDown;
        private Label                                 label5;
        private SkinPictureBox                        skinPictureBox1;
        private SkinTrackBar                          ttsVolumeTrackBar;
        private SkinComboBox                          ttsTypeSkinComboBox;
        private Label                                 label3;
        private Label                                 ttsVolumeLabel;
        private RichTextBox                           richTextBox;
        private Panel                                 panel1;
        private LedshowYQ.Preview.ColorComBox.ColorCombox colorComboBoxBG;
        private LedshowYQ.Preview.ColorComBox.ColorCombox colorComboBoxFont;
        private NumericUpDown                         numUpDownFontSize;
        private ComboBox                              cmbFontName;
        private CheckBox                              checkBoxBackground;
        private GroupBox                              groupBox1;
        #endregion
        #region
        /// <summary>
        /// Screen that owns the bulletin: it holds size, protocol, device type, display key and
        /// bulletin list. It stays null until Config stores it, and handlers that reach it earlier
        /// fail inside their try block.
        /// </summary>
        private ScreenNode   screenInfo                            = null;
        /// <summary>
        /// The bulletin being edited. Config stores the caller's object reference, so every handler
        /// changes the caller's object directly and OnSave writes that same object.
        /// </summary>
        private BulletinType bt                                    = null;
        /// <summary>
        /// Raised while Config fills the controls. Most handlers return on it so the loading
        /// assignments are not written back or saved. OnEffectsSelectedIndexChange instead uses it
        /// to keep the saved speed and to skip its preview calls.
        /// </summary>
        private bool         firstConfig                           = false;
        /// <summary>
        /// 显示属性视图
        /// </summary>
        public BulletinView1()
        {
            // The controls must exist before the localizer walks them and before the group titles
            // are set.
            InitializeComponent();
            //设置语言 
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
            // Revert comes before Localize, the same order Config uses, so the texts are
            // translated from what store holds.
            Localizer.Revert(this, store);
            Localizer.Localize(this, GobalData.allcatalog, store);
            // 控件名字
            ttsCheckGroupBox.Text                                  = GobalData.allcatalog.GetString("Voice broadcast");
            bulletinCheckGroupBox.Text                             = GobalData.allcatalog.GetString("Text display");
        }
        /// <summary>
        /// 配置界面控件以及强大的回调
        /// </summary>
        /// <param name="bt"></param>
        /// <param name="screenInfo"></param>
        public void Config(ref BulletinType bt, ScreenNode screenInfo)
        {
            try
            {
                // Raised before any control is touched, so the change events fired during loading
                // are ignored.
                firstConfig = true;
                // 语言获取
                try
                {
                    // Language codes are stored with an underscore, but CultureInfo expects a
                    // hyphen, so a code such as en_US becomes en-US.
                    System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                    Localizer.Revert(this, store);
                    Localizer.Localize(this, GobalData.allcatalog, store);
                }
                catch (Exception ex)
                {
                    // A bad language code is only logged. Loading continues with the culture
                    // already in place.
                    logger.ErrorFormat("Config >> ERROR>{0:s}", ex.Message);
                }
                // 判断是否改变语言
                if (GobalData.IsChangeLanguage)
                {
                    // During a language switch only the texts are refreshed. The bulletin is not
                    // reloaded and firstConfig is cleared.
                    firstConfig = false;
                    return;
                }
                // 控件名字
                ttsCheckGroupBox.Text      = GobalData.allcatalog.GetString("Voice broadcast");
                bulletinCheckGroupBox.Text = GobalData.allcatalog.GetString("Text display");
                firstConfig = true;
                // Hides the video preview and shows the picture preview. This view is passed to
                // the middle view.
                GobalData.MainForm.MiddleView.OnIsShowVideo(false, null);
                GobalData.MainForm.MiddleView.OnIsShowPictrue(true, this);
                this.bt            = bt;
                this.screenInfo    = screenInfo;
                // Restores the bulletin's stored transparency in the middle view.
                GobalData.MainForm.MiddleView.AlphaValue   = this.bt.transparency;
                firstConfig = true;
                // The lists are refilled before any SelectedIndex or SelectedItem below is set,
                // since those selections need the items to exist.
                InitFontName();
                // false limits the effect list to effect keys 0, 2–6 and 44–47.
                InitDisplayEffects(false);
                InitDisplaySpeed();
                InitTTSType();
                InitTTSOne();
                // 控件初始化
                numUpDownX.Maximum = screenInfo.Obj.w;
                numUpDownY.Maximum = screenInfo.Obj.h;
                numUpDownW.Maximum = screenInfo.Obj.w;
                numUpDownH.Maximum = screenInfo.Obj.h;
                // A width of zero or less means unset, so the bulletin takes the full screen
                // width.
                if (bt.w <= 0)
                {
                    this.bt.w = screenInfo.Obj.w;
                }
                // An unset height takes the font size. For example, font_size 16 gives h 16.
                if (bt.h <= 0)
                {
                    this.bt.h = this.bt.font_size;
                }
                firstConfig = true;
                richTextBox.Text            = bt.content;
                textBoxName.Text            = bt.name;
                // Speed levels are 1-based, so level 3 selects index 2. A level outside the filled
                // list throws, which ends Config through its catch.
                numUpDownDisplaySpeed.SelectedIndex = this.bt.display_speed - 1;
                numUpDownStayTime.Value     = this.bt.stay_time;
                colorComboBoxFont.SelectColor  = GlobalHelper.OnConvertStringToColor(bt.font_color);
                colorComboBoxBG.SelectColor    = GlobalHelper.OnConvertStringToColor(bt.bg_color);
                firstConfig = true;
                // The stored effect key is mapped to its name and then translated, so it matches
                // the entries InitDisplayEffects added. Selecting it runs
                // OnEffectsSelectedIndexChange while firstConfig is still set.
                string tmpEffectName = UtiltsHelper.OnDisplayEffectIndexGetEffectName(bt.display_effects, 0);
                cmbDisplayEffects.SelectedItem = GobalData.allcatalog.GetString(tmpEffectName);
                // bg_transparency 1 means a transparent background. The editor shows it on black
                // and locks the background colour picker.
                checkBoxBackground.Checked  = (this.bt.bg_transparency == 1);
                if (checkBoxBackground.Checked)
                {
                    richTextBox.BackColor       = System.Drawing.Color.Black;
                    colorComboBoxBG.Enabled     = false;
                }
                else
                {
                    // For a coloured background the picker is set to black here, and this replaces
                    // the colour loaded from bg_color a few steps above.
                    colorComboBoxBG.SelectColor = System.Drawing.Color.Black;
                    richTextBox.BackColor       = colorComboBoxBG.SelectColor;
                    colorComboBoxBG.Enabled     = true;
                }
                numUpDownStayTime.Value = bt.stay_time;
                // Finds the system font entry for the stored font name. If no list entry matches,
                // the selection stays empty and index 0 is taken instead.
                SystemFontsInfo fn = FormPublicMethod.OnGetSystemPathForFontName(bt.font);
                firstConfig = true;
                cmbFontName.SelectedItem = fn;
                if (cmbFontName.SelectedIndex < 0)
                {
                    cmbFontName.SelectedIndex = 0;
                }
                // Sizes below 10 are raised to 10, the control's minimum. For example, a stored 8
                // shows as 10, and larger sizes are kept as they are.
                numUpDownFontSize.Value = bt.font_size < 10 ? 10 : bt.font_size;
                // Empty times mean the whole day, 00:00:00 to 23:59:59. Stored times are parsed
                // with the current culture, which matches how the pickers' values are written
                // back.
                dtPik_program_PlayPeriod_Start.Value = string.IsNullOrEmpty(bt.ontime) ? System.Convert.ToDateTime("00:00:00") : System.Convert.ToDateTime(bt.ontime);
                dtPik_program_PlayPeriod_End.Value = string.IsNullOrEmpty(bt.offtime) ? System.Convert.ToDateTime("23:59:59") : System.Convert.ToDateTime(bt.offtime);
                // An empty play_peroid means the play period is off. Otherwise the text is
                // converted to a bool.
                chkBox_program_PlayPeriod.Checked = string.IsNullOrEmpty(bt.play_peroid) ? false : FormPublicMethod.OnConvertStringToBool(bt.play_peroid);
                firstConfig = true;
                // The time pickers are enabled only when the play period is on.
                OnSetPlayPeriodEnable(chkBox_program_PlayPeriod.Checked);
                firstConfig = true;
                richTextBox.ForeColor = colorComboBoxFont.SelectColor;
                // The preview font is built from the selected font name and the size box, after
                // both have been loaded.
                richTextBox.Font = new System.Drawing.Font(cmbFontName.SelectedItem.ToString(), (float)numUpDownFontSize.Value);
                // Same rule as above: a transparent background shows as black, and otherwise the
                // background picker's colour is used.
                richTextBox.BackColor = this.bt.bg_transparency == 0 ? colorComboBoxBG.SelectColor : System.Drawing.Color.Black;
                // Clamps the box to the screen: a box running past the right edge moves to x 0 and
                // takes the full width. For example, x 100 + w 64 on a 128-wide screen gives x 0
                // and w 128.
                if (this.bt.x + this.bt.w > screenInfo.Obj.w)
                {
                    this.bt.x = 0;
                    this.bt.w = screenInfo.Obj.w;
                }
                // The same clamp applies vertically. A box running past the bottom moves to y 0
                // and takes the full screen height.
                if (this.bt.y + this.bt.h > this.screenInfo.Obj.h)
                {
                    this.bt.y = 0;
                    this.bt.h = this.screenInfo.Obj.h;
                }
                // Each assignment raises OnCustomSizeValueChanged, which returns while firstConfig
                // is set. The values already lie within the maxima set above.
                numUpDownX.Value = this.bt.x;
                numUpDownY.Value = this.bt.y;
                numUpDownW.Value = this.bt.w;
                numUpDownH.Value = this.bt.h;
                firstConfig = true;
                // Flags are stored as 1 or 0. Any other stored value shows as unchecked.
                bulletinCheckGroupBox.Checked = this.bt.is_checked == 1;
                ttsCheckGroupBox.Checked      = this.bt.tts_enable == 1;
                // tts_gender is the index into the voice list, and tts_number is the index into
                // the number-reading list.
                ttsTypeSkinComboBox.SelectedIndex = this.bt.tts_gender;
                ttsIntervalNumericUpDown.Value = this.bt.tts_silent;
                ttsVolumeTrackBar.Value       = this.bt.tts_volume;
                // The label shows the volume as plain digits.
                ttsVolumeLabel.Text           = "" + this.bt.tts_volume;
                oneSkinComboBox.SelectedIndex = this.bt.tts_number;
                firstConfig = true;
                // The saved speed is shown on every protocol. Voice is available only on the listed
                // protocol 2 device types and is disabled on all others.
                if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    if (screenInfo.Obj.device_type == 11608 || screenInfo.Obj.device_type == 10328 || screenInfo.Obj.device_type == 8536 || screenInfo.Obj.device_type == 11352)
                        ttsCheckGroupBox.Enabled = true;
                    else
                        ttsCheckGroupBox.Enabled = false;
                    numUpDownDisplaySpeed.SelectedIndex = this.bt.display_speed - 1;
                }
                else
                {
                    numUpDownDisplaySpeed.SelectedIndex = this.bt.display_speed - 1;
                    ttsCheckGroupBox.Enabled = false;
                }
                // Cleared only after every control is loaded. From here on, control changes are
                // written back to the bulletin and saved.
                firstConfig = false;
            }
            catch (Exception ex)
            {
                // Also cleared on failure, so later edits are not silently ignored.
                firstConfig = false;
                logger.ErrorFormat("Config >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// 图片透明度值变化时的回调
        /// </summary>
        /// <param name="alpha"></param>
        internal void OnAlphaChange(int alpha)
        {
            try
            {
                // Stores the new transparency, marks the program unsaved and writes the bulletin
                // file at once.
                bt.transparency        = alpha;
                GobalData.MainForm.programSaved     = false;
                OnSave();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnAlphaChange >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// 按回车键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnEnterBtnClick(object sender, EventArgs e)
        {
            try
            {
                // This handler is attached to the voice list, the number-reading list and the
                // interval box. Each change copies the whole form back into the bulletin, except
                // while Config loads.
                if (firstConfig)
                {
                    return;
                }
                // An empty name or empty content stops the copy before anything is written. The
                // user is warned and the field is focused with its text selected.
                if (string.IsNullOrEmpty(textBoxName.Text))
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("Bulletin name is NULL!"));
                    textBoxName.Focus();
                    textBoxName.SelectAll();
                    return;
                }
                if (string.IsNullOrEmpty(richTextBox.Text))
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("Bulletin content is NULL!"));
                    richTextBox.Focus();
                    richTextBox.SelectAll();
                    return;
                }
                bt.name                                 = textBoxName.Text;
                // layout_mode is always written as 2 by this copy.
                bt.layout_mode                          = 2;

                bt.x                                    = (int)numUpDownX.Value;
                bt.y                                    = (int)numUpDownY.Value;
                bt.w                                    = (int)numUpDownW.Value;
                bt.h                                    = (int)numUpDownH.Value;
                // Same clamp as in Config. For example, y 40 + h 32 on a 64-high screen becomes y
                // 0 and h 64.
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
                // The effect key is looked up from the translated name in the list, so the list
                // text and the key stay in step.
                int tmp_displayEffect                   = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(cmbDisplayEffects.SelectedItem.ToString(), 0);
                bt.display_effects_name                 = cmbDisplayEffects.SelectedItem.ToString();
                bt.display_effects                      = tmp_displayEffect;
                // The level is stored 1-based, so index 0 becomes level 1.
                bt.display_speed                        = numUpDownDisplaySpeed.SelectedIndex + 1;
                bt.stay_time                            = (int)numUpDownStayTime.Value;
                // play_aging is reset to "false" on every copy.
                bt.play_aging                           = "false";
                bt.play_peroid                          = FormPublicMethod.OnConvertBoolToString(chkBox_program_PlayPeriod.Checked, true);
                // Colours are stored as strings, and "#FFFFFF" is the fallback value passed to the
                // converter.
                bt.font_color                           = GlobalHelper.OnConvertColorToString(colorComboBoxFont.SelectColor, "#FFFFFF");
                bt.bg_color                             = GlobalHelper.OnConvertColorToString(colorComboBoxBG.SelectColor, "#FFFFFF");
                bt.font                                 = cmbFontName.SelectedItem.ToString();
                bt.font_size                            = (int)numUpDownFontSize.Value;
                bt.content                              = richTextBox.Text;
                bt.is_checked                           = bulletinCheckGroupBox.Checked ? 1 : 0;
                bt.tts_enable                           = ttsCheckGroupBox.Checked ? 1 : 0;
                // Voice settings are written only while voice is enabled. Otherwise the previously
                // stored values stay unchanged.
                if (ttsCheckGroupBox.Checked)
                {
                    // Presets by voice list index: 0 and 1 give tone 50 and speed 30, 2 and 3 give
                    // tone 65 or 70 and speed 25, and 4 and 5 add effect 2. Even indices set
                    // gender 0 and odd ones set gender 1.
                    if (ttsTypeSkinComboBox.SelectedIndex == 2)
                    {
                        bt.tts_gender = 0;
                        bt.tts_one = 0;
                        bt.tts_effect = 0;
                        bt.tts_tone = 65;
                        bt.tts_speed = 25;
                    }
                    else
                    if (ttsTypeSkinComboBox.SelectedIndex == 3)
                    {
                        bt.tts_gender = 1;
                        bt.tts_one = 0;
                        bt.tts_effect = 0;
                        bt.tts_tone = 70;
                        bt.tts_speed = 25;
                    }
                    else
                    if (ttsTypeSkinComboBox.SelectedIndex == 0)
                    {
                        bt.tts_gender = 0;
                        bt.tts_one = 0;
                        bt.tts_effect = 0;
                        bt.tts_tone = 50;
                        bt.tts_speed = 30;
                    }
                    else
                    if (ttsTypeSkinComboBox.SelectedIndex == 1)
                    {
                        bt.tts_gender = 1;
                        bt.tts_one = 0;
                        bt.tts_effect = 0;
                        bt.tts_tone = 50;
                        bt.tts_speed = 30;
                    }
                    else
                    if (ttsTypeSkinComboBox.SelectedIndex == 6)
                    {
                        bt.tts_gender = 0;
                        bt.tts_one = 0;
                        bt.tts_effect = 2;
                        bt.tts_tone = 65;
                        bt.tts_speed = 25;
                    }
                    else
                    if (ttsTypeSkinComboBox.SelectedIndex == 7)
                    {
                        bt.tts_gender = 1;
                        bt.tts_one = 0;
                        bt.tts_effect = 2;
                        bt.tts_tone = 70;
                        bt.tts_speed = 25;
                    }
                    else
                    if (ttsTypeSkinComboBox.SelectedIndex == 4)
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
                    // The interval box value is stored in whole units as tts_silent.
                    bt.tts_silent                           = (int)ttsIntervalNumericUpDown.Value;
                    bt.tts_number                           = oneSkinComboBox.SelectedIndex;
                    // tts_gender is overwritten with the list index here, so the value Config
                    // reads back selects the same list entry.
                    bt.tts_gender                           = ttsTypeSkinComboBox.SelectedIndex;
                    bt.tts_volume                           = ttsVolumeTrackBar.Value;
                    // tts_loop is always written as 0.
                    bt.tts_loop                             = 0;
                }
                // The text style is pushed to the preview before the file is saved.
                OnChangeData();
                OnSave();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnEnterBtnClick >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// OnNameChange
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnNameChange(object sender, EventArgs e)
        {
            try
            {
                // An empty name is not stored, and neither is a name set while loading.
                if (string.IsNullOrEmpty(textBoxName.Text) || firstConfig)
                {
                    return;
                }
                bt.name = textBoxName.Text;
                // Renames the node currently selected in the program tree to match.
                GobalData.MainForm.LeftView.treePanelView.programTreeView.SelectedNode.Text = bt.name;
                OnSave();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnNameChange >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// 文本内容变化时的回调
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTextChangeChange(object sender, EventArgs e)
        {
            try
            {
                if (firstConfig)
                {
                    return;
                }
                // Line breaks are flattened: each CRLF pair is removed and each remaining LF
                // becomes a space. For example, "a\r\nb" becomes "ab" and "a\nb" becomes "a b".
                bt.content = richTextBox.Text.Replace("\r\n", "").Replace('\n', ' ');
                // Sends the single-line text to this screen's preview.
                LedScreen.ChangeStringItem(screenInfo.DisplayKey, bt.content);
                OnSave();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnTextChangeChange >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// 字体改变时的回调
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFontSelectedChange(object sender, EventArgs e)
        {
            // Ignored while Config selects the stored font.
            if (firstConfig)
            {
                return;
            }
            // The preview font is rebuilt from both the font list and the size box, so a change to
            // either keeps the other.
            richTextBox.Font = new Font(cmbFontName.SelectedItem.ToString(), (float)numUpDownFontSize.Value);
            // The name the Font object reports is stored, rather than the list text.
            bt.font        = richTextBox.Font.Name;
            OnChangeData();
            OnSave();
        }
        /// <summary>
        /// OnFontSizeValueChange
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFontSizeValueChange(object sender, EventArgs e)
        {
            // Ignored while Config sets the stored size.
            if (firstConfig)
            {
                return;
            }
            richTextBox.Font = new Font(cmbFontName.SelectedItem.ToString(), (float)numUpDownFontSize.Value);
            // Font.Size is a float, and the cast truncates it. For example, 12.0 is stored as 12.
            bt.font_size     = (int)richTextBox.Font.Size;
            OnChangeData();
            OnSave();
        }
        /// <summary>
        /// OnTextDisplayCheckedChange
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTextDisplayCheckedChange(object sender, EventArgs e)
        {
            try
            {
                if (firstConfig)
                {
                    return;
                }
                // The group's check also enables or disables the play period, the style panel and
                // the position box. The flag is not saved here, so it reaches the file on the next
                // OnSave.
                bt.is_checked                     = bulletinCheckGroupBox.Checked ? 1 : 0;
                chkBox_program_PlayPeriod.Enabled = bulletinCheckGroupBox.Checked;
                dtPik_program_PlayPeriod_Start.Enabled = bulletinCheckGroupBox.Checked;
                dtPik_program_PlayPeriod_End.Enabled   = bulletinCheckGroupBox.Checked;
                panel1.Enabled                         = bulletinCheckGroupBox.Checked;
                groupBox1.Enabled                      = bulletinCheckGroupBox.Checked;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnTextDisplayCheckedChange >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// OnTTSDisplayCheckedChange
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTTSDisplayCheckedChange(object sender, EventArgs e)
        {
            try
            {
                // Runs whether or not firstConfig is set. Stores 1 or 0 and saves the file.
                bt.tts_enable = ttsCheckGroupBox.Checked ? 1 : 0;
                OnSave();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnTTSDisplayCheckedChange >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// OnBackgroundTranspCheckedChange
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBackgroundTranspCheckedChange(object sender, EventArgs e)
        {
            try
            {
                // Ignored while Config sets the stored transparency.
                if (firstConfig)
                {
                    return;
                }
                // Transparent shows the text on black and locks the background picker. Coloured
                // resets the picker to black and unlocks it.
                if (checkBoxBackground.Checked)
                {
                    richTextBox.BackColor   = System.Drawing.Color.Black;
                    colorComboBoxBG.Enabled = false;
                    bt.bg_transparency      = 1;
                }
                else
                {
                    colorComboBoxBG.SelectColor = System.Drawing.Color.Black;
                    richTextBox.BackColor       = colorComboBoxBG.SelectColor;
                    colorComboBoxBG.Enabled     = true;
                    bt.bg_transparency = 0;
                }
                // Tells the preview the flag: 1 for transparent, 0 for coloured.
                LedScreen.ChangeTxtTransparent(screenInfo.DisplayKey, bt.bg_transparency);
                OnSave();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBackgroundTranspCheckedChange >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// OnCustomSizeValueChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCustomSizeValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Ignored while Config loads the position and size.
                if (firstConfig)
                {
                    return;
                }
                // The clamp is applied to the controls themselves, and each assignment runs this
                // handler again. For example, x 100 and w 64 on a 128-wide screen sets x to 0, and
                // the nested call finds 0 + 64 within the screen; then w becomes 128.
                if (numUpDownX.Value + numUpDownW.Value > screenInfo.Obj.w)
                {
                    numUpDownX.Value   = 0;
                    numUpDownW.Value   = screenInfo.Obj.w;
                }
                if (numUpDownY.Value + numUpDownH.Value > screenInfo.Obj.h)
                {
                    numUpDownY.Value = 0;
                    numUpDownH.Value = screenInfo.Obj.h;
                }
            
                // The bulletin takes the clamped control values.
                bt.x              = (int)numUpDownX.Value;
                bt.y              = (int)numUpDownY.Value;
                bt.w              = (int)numUpDownW.Value;
                bt.h              = (int)numUpDownH.Value;
                // MoveObj takes the two corners. For example, x 10, y 0, w 50, h 16 gives (10, 0)
                // to (60, 16). This handler does not save the file.
                LedScreen.MoveObj(screenInfo.DisplayKey, bt.x, bt.y, bt.x + bt.w, bt.y + bt.h);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnCustomSizeValueChanged >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// OnFontColorChange
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFontColorChange(object sender, EventArgs e)
        {
            try
            {
                // This runs on a click of the font colour picker and stores the chosen colour as
                // text.
                bt.font_color = GlobalHelper.OnConvertColorToString(colorComboBoxFont.SelectColor, "#FFFFFF");
                // On the black background that stands for transparency, black text would not be
                // visible, so the editor shows black text on white.
                if (colorComboBoxFont.SelectColor == System.Drawing.Color.Black && bt.bg_transparency == 1)
                {
                    richTextBox.BackColor = System.Drawing.Color.White;
                }
                else
                {
                    if (bt.bg_transparency == 1)
                    {
                        richTextBox.BackColor = System.Drawing.Color.Black;
                    }
                    else
                    {
                        richTextBox.BackColor = colorComboBoxBG.SelectColor;
                    }
                }
                // The preview text takes the new colour, and the preview receives the full text
                // style.
                richTextBox.ForeColor  = colorComboBoxFont.SelectColor;
                OnChangeData();
                OnSave();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnFontColorChange >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// OnBgColorChange
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBgColorChange(object sender, EventArgs e)
        {
            try
            {
                // This runs on a click of the background picker. It stores the colour and shows it
                // behind the text.
                bt.bg_color              = GlobalHelper.OnConvertColorToString(colorComboBoxBG.SelectColor, "#FFFFFF");
                richTextBox.BackColor    = colorComboBoxBG.SelectColor;
                OnChangeData();
                OnSave();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBgColorChange >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// OnEffectsSelectedIndexChange
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnEffectsSelectedIndexChange(object sender, EventArgs e)
        {
            try
            {
                // Returns when no bulletin has been loaded yet, for example while the effect list
                // is being refilled.
                if (bt == null)
                {
                    return;
                }
                // The effect key is looked up from the translated name that is shown in the list.
                int tmp_displayEffect = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(cmbDisplayEffects.SelectedItem.ToString(), 0);

                bt.display_effects_name = cmbDisplayEffects.SelectedItem.ToString();
                bt.display_effects      = tmp_displayEffect;
                int powin               = (bt.bg_transparency == 1) ? 6 : 7;
                numUpDownStayTime.Enabled = (cmbDisplayEffects.SelectedIndex < 2 || cmbDisplayEffects.SelectedIndex >= powin);
                // Stay time can be edited only for the first two list entries and for entry 6
                // onward.
                numUpDownStayTime.Enabled = ((cmbDisplayEffects.SelectedIndex < 2) || (cmbDisplayEffects.SelectedIndex >= 6));
                // Effects 44–47 reset the stay time to 0 and effects 3–6 reset it to 5. Other
                // effects leave it unchanged.
                if (tmp_displayEffect >= 44 && tmp_displayEffect <= 47)
                {
                    numUpDownStayTime.Value = new decimal(0);
                }
                else if (tmp_displayEffect > 2 && tmp_displayEffect <= 6)
                {
                    numUpDownStayTime.Value = new decimal(5);
                }
                // The level is read before the speed list is refilled below.
                bt.display_speed = numUpDownDisplaySpeed.SelectedIndex + 1;
                // For protocol 2, effects 3–6 and 44–47 offer only 4 speed levels and preselect
                // level 2. Other effects offer 16 levels and preselect the fastest. While Config
                // loads the bulletin, its saved speed is kept where the levels hold it. Other
                // protocols select level 1, and keep the saved speed while Config loads it.
                if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    if ((tmp_displayEffect > 2 && tmp_displayEffect <= 6) || (tmp_displayEffect >= 44 && tmp_displayEffect <= 47))
                    {
                        InitDisplaySpeed(4);
                        // For example, with effect 4 and a saved level of 3, Config keeps index 2,
                        // while a later effect change selects index 1, which is level 2.
                        numUpDownDisplaySpeed.SelectedIndex = firstConfig && bt.display_speed <= 4 ? bt.display_speed - 1 : 1;
                    }
                    else
                    {
                        InitDisplaySpeed();
                        // Outside Config, index 15 selects level 16. During Config the saved level
                        // is kept.
                        numUpDownDisplaySpeed.SelectedIndex = firstConfig ? bt.display_speed - 1 : 15;
                    }
                    bt.display_speed = numUpDownDisplaySpeed.SelectedIndex + 1;
                }
                else
                {
                    InitDisplaySpeed();
                    // On other protocols, index 0 is level 1. During Config the saved level is
                    // kept.
                    numUpDownDisplaySpeed.SelectedIndex = firstConfig ? bt.display_speed - 1 : 0;
                    bt.display_speed = numUpDownDisplaySpeed.SelectedIndex + 1;
                }
                // A disabled stay time is forced to 0. An enabled one keeps the saved seconds, and
                // a stored 0 becomes 1.
                if (!numUpDownStayTime.Enabled)
                {
                    numUpDownStayTime.Value = new decimal(0);
                    bt.stay_time            = 0;
                }
                else
                {
                    if (bt.stay_time > 0)
                    {
                        numUpDownStayTime.Value = bt.stay_time;
                    }
                    else
                    {
                        numUpDownStayTime.Value = 1;
                        bt.stay_time            = 1;
                    }
                }
                // During Config the preview is not updated and the file is not saved.
                if (firstConfig)
                {
                    return;
                }
                LedScreen.ChangePicMode(screenInfo.DisplayKey, bt.display_effects);
                LedScreen.ChangePicStay(screenInfo.DisplayKey, bt.stay_time);
               
                // Other protocols send the level plus 15, so level 1 sends 16 and level 16 sends
                // 31.
                if (screenInfo.Obj.potocol_version != (int)Protocol_G2.Protocol_Second)
                {
                    LedScreen.ChangePicSpeed(screenInfo.DisplayKey, bt.display_speed + 15);
                }
                else
                {
                    int normalSpeed = bt.display_speed;
                    // On protocol 2, effects 3–6 and 44–47 map levels 1–4 to 14–17. For example,
                    // level 2 sends 15. Other effects send the level unchanged.
                    if (tmp_displayEffect >= 3 && tmp_displayEffect <= 6 || tmp_displayEffect >= 44 && tmp_displayEffect <= 47)
                    {
                        if (bt.display_speed == 1)
                        {
                            normalSpeed = 14;
                        }
                        else if (bt.display_speed == 2)
                        {
                            normalSpeed = 15;
                        }
                        else if (bt.display_speed == 3)
                        {
                            normalSpeed = 16;
                        }
                        else if (bt.display_speed == 4)
                        {
                            normalSpeed = 17;
                        }
                    }
                    LedScreen.ChangePicSpeed(screenInfo.DisplayKey, normalSpeed);
                }
                OnSave();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnEffectsSelectedIndexChange >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// OnSpeedChange
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSpeedChange(object sender, EventArgs e)
        {
            try
            {
                // Ignored before a bulletin is loaded and while Config restores the speed.
                if (bt == null || firstConfig)
                {
                    return;
                }
                // The level is stored 1-based, so index 0 is level 1.
                bt.display_speed = numUpDownDisplaySpeed.SelectedIndex + 1;
                if (screenInfo.Obj.potocol_version != (int)Protocol_G2.Protocol_Second)
                {
                    LedScreen.ChangePicSpeed(screenInfo.DisplayKey, bt.display_speed + 15);
                }
                else
                {
                    int normalSpeed = bt.display_speed;
                    // The same level mapping as in OnEffectsSelectedIndexChange, keyed on the
                    // stored effect key rather than the list text.
                    if (bt.display_effects >= 3 && bt.display_effects <= 6 || bt.display_effects >= 44 && bt.display_effects <= 47)
                    {
                        if (bt.display_speed == 1)
                        {
                            normalSpeed = 14;
                        }
                        else if (bt.display_speed == 2)
                        {
                            normalSpeed = 15;
                        }
                        else if (bt.display_speed == 3)
                        {
                            normalSpeed = 16;
                        }
                        else if (bt.display_speed == 4)
                        {
                            normalSpeed = 17;
                        }
                    }
                    LedScreen.ChangePicSpeed(screenInfo.DisplayKey, normalSpeed);
                }
                OnSave();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnSpeedChange >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// OnStayTimeChange
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnStayTimeChange(object sender, EventArgs e)
        {
            try
            {
                // Ignored before a bulletin is loaded and while Config or the effect handler set
                // the box while loading.
                if (bt == null || firstConfig)
                {
                    return;
                }
                // The value is stored in whole seconds, marked unsaved, sent to the preview and
                // saved.
                bt.stay_time                        = (int)numUpDownStayTime.Value;
                GobalData.MainForm.programSaved     = false;
                LedScreen.ChangePicStay(screenInfo.DisplayKey, bt.stay_time);
                OnSave();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnStayTimeChange >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// OnPlayPeriodEndValueChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPlayPeriodEndValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Does nothing unless the bulletin's play period is on.
                if (bt == null || !FormPublicMethod.OnConvertStringToBool(bt.play_peroid))
                {
                    return;
                }
                if (firstConfig)
                {
                    return;
                }
                // Only the time of day is compared, with both times placed on one fixed date. So
                // 08:00 to 07:00 is refused, while 07:00 to 07:00 is accepted.
                DateTime dt_start                        = new DateTime(2100, 1, 1, dtPik_program_PlayPeriod_Start.Value.Hour, dtPik_program_PlayPeriod_Start.Value.Minute, dtPik_program_PlayPeriod_Start.Value.Second);
                DateTime dt_end                          = new DateTime(2100, 1, 1, dtPik_program_PlayPeriod_End.Value.Hour,   dtPik_program_PlayPeriod_End.Value.Minute,  dtPik_program_PlayPeriod_End.Value.Second);
                if (dt_start > dt_end)
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("The program starting time for playing can not be larger than the end time!"));
                    // The end falls back to the start time. That assignment runs this handler
                    // again, which finds equal times and stores them.
                    dtPik_program_PlayPeriod_End.Value   = dtPik_program_PlayPeriod_Start.Value;
                    return;
                }
                // offtime is the picker's full DateTime written as text in the current culture.
                // Config parses it back with the same culture.
                bt.offtime = dtPik_program_PlayPeriod_End.Value.ToString();
                OnSave();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnPlayPeriodEndValueChanged >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// OnPlayPeriodStartValueChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPlayPeriodStartValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (bt == null || !FormPublicMethod.OnConvertStringToBool(bt.play_peroid))
                {
                    return;
                }
                // Ignored while Config loads the stored times.
                if (firstConfig)
                {
                    return;
                }

                // Same check as for the end time. Only the time of day counts.
                DateTime dt_start                        = new DateTime(2100, 1, 1, dtPik_program_PlayPeriod_Start.Value.Hour, dtPik_program_PlayPeriod_Start.Value.Minute, dtPik_program_PlayPeriod_Start.Value.Second);
                DateTime dt_end                          = new DateTime(2100, 1, 1, dtPik_program_PlayPeriod_End.Value.Hour, dtPik_program_PlayPeriod_End.Value.Minute, dtPik_program_PlayPeriod_End.Value.Second);
                if (dt_start > dt_end)
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("The program starting time for playing can not be larger than the end time!"));
                    // The start falls back to the end time. The nested call finds equal times and
                    // stores them.
                    dtPik_program_PlayPeriod_Start.Value = dtPik_program_PlayPeriod_End.Value;
                    return;
                }
                // ontime is stored as the picker's full DateTime text, and the program is marked
                // unsaved.
                bt.ontime                           = dtPik_program_PlayPeriod_Start.Value.ToString();
                GobalData.MainForm.programSaved     = false;
                OnSave();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnPlayPeriodStartValueChanged >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// OnChkBoxPlayPeriodCheckedChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnChkBoxPlayPeriodCheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (bt == null)
                {
                    return;
                }
                // Ignored while Config restores the checkbox.
                if (firstConfig)
                {
                    return;
                }
                bool enable                             = chkBox_program_PlayPeriod.Checked;
                OnSetPlayPeriodEnable(enable);
                // Turning the period on stores "1" and both picker times. Turning it off stores
                // "0" and empty times, which Config reads as the whole day.
                if (enable)
                {
                    bt.play_peroid                      = "1";
                    bt.ontime                           = dtPik_program_PlayPeriod_Start.Value.ToString();
                    bt.offtime                          = dtPik_program_PlayPeriod_End.Value.ToString();
                }
                else
                {
                    bt.play_peroid                      = "0";
                    bt.ontime                           = "";
                    bt.offtime                          = "";
                }
                GobalData.MainForm.programSaved         = false;
                OnSave();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnChkBoxPlayPeriodCheckedChanged >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// OnTTSVolumeChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTTSVolumeChanged(object sender, EventArgs e)
        {
            try
            {
                // The label and the stored volume both take the slider value. The program is
                // marked unsaved and the file is saved.
                ttsVolumeLabel.Text           = "" + ttsVolumeTrackBar.Value;
                bt.tts_volume                 = ttsVolumeTrackBar.Value;
                GobalData.MainForm.programSaved     = false;
                OnSave();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnTTSVolumeChanged >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// OnChangeData
        /// </summary>
        private void OnChangeData()
        {
            try
            {
                // Builds the native text struct from the bulletin and copies it into a block of
                // unmanaged memory sized for that struct. The pointer is then passed to the
                // preview.
                PlainTxtData stPlainTxt                  = UtiltsHelper.OnCreateBulletinTextStruct(bt);
                int          nLen                        = Marshal.SizeOf(typeof(PlainTxtData));
                IntPtr       ptr                         = Marshal.AllocHGlobal(nLen);
                // false: the newly allocated block holds no earlier structure to release.
                Marshal.StructureToPtr(stPlainTxt, ptr, false);
                LedScreen.ChangePlainTx(screenInfo.DisplayKey, ptr);
                // The block is freed as soon as ChangePlainTx returns.
                Marshal.FreeHGlobal(ptr);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnChangeData >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// OnSave
        /// </summary>
        private void OnSave()
        {
            try
            {
                // The screen's bulletin list is replaced by this single bulletin, so the file
                // always holds exactly one entry.
                screenInfo.Bulletins.Items.Clear();
                screenInfo.Bulletins.Items.Add(bt);
                // The path is stored relative to the project: bulletinPath + unique_identifier +
                // "_bulletin.xml". For example, the identifier S1 gives bulletinPath followed by
                // "S1_bulletin.xml". ProjectPath is added only when writing.
                screenInfo.Obj.bulletin_path = GobalData.bulletinPath + screenInfo.Obj.unique_identifier + "_bulletin.xml";
                screenInfo.Bulletins.SaveToFile(GobalData.ProjectPath + screenInfo.Obj.bulletin_path);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnSave >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// OnSetPlayPeriodEnable
        /// </summary>
        private void OnSetPlayPeriodEnable(bool enable)
        {
            // Only the two time pickers follow the flag. The checkbox itself stays enabled.
            dtPik_program_PlayPeriod_Start.Enabled   = enable;
            dtPik_program_PlayPeriod_End.Enabled     = enable;
        }
        /// <summary>
        /// InitFontName
        /// </summary>
        private void InitFontName()
        {
            cmbFontName.Items.Clear();
            // Uses the cached font list when it has entries. Otherwise it loads the system fonts
            // into the cache and calls itself again to fill the list from it.
            if (GobalData.SystemFont != null && GobalData.SystemFont.Count > 0)
            {
                for (int i = 0; i < GobalData.SystemFont.Count; i++)
                {
                    cmbFontName.Items.Add(GobalData.SystemFont[i]);
                }
            }
            else
            {
                // 获取系统所有字体
                GobalData.SystemFont =  FormPublicMethod.OnGetSystemFontName();
                InitFontName();
            }
        }
        /// <summary>
        /// InitDisplayEffects
        /// </summary>
        private void InitDisplayEffects(bool isAll)
        {
            try
            {
                // The list is cleared first, so repeated Config calls do not add duplicates.
                cmbDisplayEffects.Items.Clear();
                string tmpStr = "";
                int tmpPos    = 0;
                // Entries are added in GobalData.DisplayEffects order with translated names. A
                // list position is therefore not necessarily the effect key, which is why handlers
                // look keys up by name.
                foreach (KeyValuePair<int, string> sp in GobalData.DisplayEffects)
                {
                    tmpPos     = sp.Key;
                    if (isAll)
                    {
                        tmpStr = GobalData.allcatalog.GetString(sp.Value);
                        cmbDisplayEffects.Items.Add(tmpStr);
                    }
                    else
                    {
                        // Without isAll, only keys 0, 2–6 and 44–47 are listed.
                        if (tmpPos == 0 || tmpPos >= 2 && tmpPos <= 6 || tmpPos >= 44 && tmpPos <= 47)
                        {
                            tmpStr = GobalData.allcatalog.GetString(sp.Value);
                            cmbDisplayEffects.Items.Add(tmpStr);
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
        /// 初始化速度
        /// </summary>
        public void InitDisplaySpeed(int speedLevel = 16)
        {
            numUpDownDisplaySpeed.Items.Clear();
            // Fills levels 1 to speedLevel. The default is 16 levels, and 4 is used for the short
            // effects on protocol 2.
            for (int i = 1; i <= speedLevel; i++)
            {
                numUpDownDisplaySpeed.Items.Add(i);
            }
        }
        /// <summary>
        /// InitTTSType
        /// </summary>
        private void InitTTSType()
        {
            ttsTypeSkinComboBox.Items.Clear();
            // The order fixes the list index: 0 female standard, 1 male standard, 2 female treble,
            // 3 male treble, 4 female broadcasting, 5 male broadcasting. OnEnterBtnClick keys its
            // voice presets on these indices.
            ttsTypeSkinComboBox.Items.Add(GobalData.allcatalog.GetString("female")    + " " + GobalData.allcatalog.GetString("standard"));
            ttsTypeSkinComboBox.Items.Add(GobalData.allcatalog.GetString("male")      + " " + GobalData.allcatalog.GetString("standard"));
            ttsTypeSkinComboBox.Items.Add(GobalData.allcatalog.GetString("female")    + " " + GobalData.allcatalog.GetString("treble"));
            ttsTypeSkinComboBox.Items.Add(GobalData.allcatalog.GetString("male")      + " " + GobalData.allcatalog.GetString("treble"));
            ttsTypeSkinComboBox.Items.Add(GobalData.allcatalog.GetString("female")    + " " + GobalData.allcatalog.GetString("broadcasting"));
            ttsTypeSkinComboBox.Items.Add(GobalData.allcatalog.GetString("male")      + " " + GobalData.allcatalog.GetString("broadcasting"));
        }
        /// <summary>
        /// InitTTSOne
        /// </summary>
        private void InitTTSOne()
        {
            oneSkinComboBox.Items.Clear();
            // Index 0 is Auto, 1 Digital and 2 Number. The index is stored as tts_number.
            oneSkinComboBox.Items.Add(GobalData.allcatalog.GetString("Auto"));
            oneSkinComboBox.Items.Add(GobalData.allcatalog.GetString("Digital"));
            oneSkinComboBox.Items.Add(GobalData.allcatalog.GetString("Number"));
        }
        #endregion
        #region AutoCreate code
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the components container (with the tooltip) only on an explicit dispose,
            // then lets the base control dispose its child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region 
        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BulletinView1));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.cmbFontName = new System.Windows.Forms.ComboBox();
            this.cmbDisplayEffects = new System.Windows.Forms.ComboBox();
            this.dtPik_program_PlayPeriod_End = new System.Windows.Forms.DateTimePicker();
            this.dtPik_program_PlayPeriod_Start = new System.Windows.Forms.DateTimePicker();
            this.chkBox_program_PlayPeriod = new System.Windows.Forms.CheckBox();
            this.labelName = new System.Windows.Forms.Label();
            this.numUpDownH = new System.Windows.Forms.NumericUpDown();
            this.numUpDownY = new System.Windows.Forms.NumericUpDown();
            this.numUpDownW = new System.Windows.Forms.NumericUpDown();
            this.numUpDownX = new System.Windows.Forms.NumericUpDown();
            this.labelH = new System.Windows.Forms.Label();
            this.labelW = new System.Windows.Forms.Label();
            this.labelX = new System.Windows.Forms.Label();
            this.labelY = new System.Windows.Forms.Label();
            this.richTextBox = new System.Windows.Forms.RichTextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.colorComboBoxBG = new LedshowYQ.Preview.ColorComBox.ColorCombox();
            this.colorComboBoxFont = new LedshowYQ.Preview.ColorComBox.ColorCombox();
            this.numUpDownFontSize = new System.Windows.Forms.NumericUpDown();
            this.checkBoxBackground = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ttsCheckGroupBox = new LedshowYQ.UtilsView.CheckGroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.ttsVolumeLabel = new System.Windows.Forms.Label();
            this.oneSkinComboBox = new CCWin.SkinControl.SkinComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.ttsIntervalNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.skinPictureBox1 = new CCWin.SkinControl.SkinPictureBox();
            this.ttsVolumeTrackBar = new CCWin.SkinControl.SkinTrackBar();
            this.ttsTypeSkinComboBox = new CCWin.SkinControl.SkinComboBox();
            this.bulletinCheckGroupBox = new LedshowYQ.UtilsView.CheckGroupBox();
            this.numUpDownDisplaySpeed = new System.Windows.Forms.ComboBox();
            this.numUpDownStayTime = new System.Windows.Forms.NumericUpDown();
            this.labelStayTime = new System.Windows.Forms.Label();
            this.labelDisplaySpeed = new System.Windows.Forms.Label();
            this.labelDisplayEffects = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownW)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownX)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownFontSize)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.ttsCheckGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ttsIntervalNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.skinPictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ttsVolumeTrackBar)).BeginInit();
            this.bulletinCheckGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownStayTime)).BeginInit();
            this.SuspendLayout();
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new System.Drawing.Point(3, 37);
            this.textBoxName.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(116, 21);
            this.textBoxName.TabIndex = 1;
            this.toolTip1.SetToolTip(this.textBoxName, "Name");
            this.textBoxName.TextChanged += new System.EventHandler(this.OnNameChange);
            // 
            // cmbFontName
            // 
            this.cmbFontName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFontName.FormattingEnabled = true;
            this.cmbFontName.Location = new System.Drawing.Point(0, 30);
            this.cmbFontName.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cmbFontName.Name = "cmbFontName";
            this.cmbFontName.Size = new System.Drawing.Size(92, 24);
            this.cmbFontName.TabIndex = 1;
            this.toolTip1.SetToolTip(this.cmbFontName, "FontName");
            this.cmbFontName.SelectedIndexChanged += new System.EventHandler(this.OnFontSelectedChange);
            // 
            // cmbDisplayEffects
            // 
            this.cmbDisplayEffects.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDisplayEffects.FormattingEnabled = true;
            this.cmbDisplayEffects.Location = new System.Drawing.Point(6, 36);
            this.cmbDisplayEffects.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cmbDisplayEffects.Name = "cmbDisplayEffects";
            this.cmbDisplayEffects.Size = new System.Drawing.Size(123, 25);
            this.cmbDisplayEffects.TabIndex = 3;
            this.toolTip1.SetToolTip(this.cmbDisplayEffects, "Display effects");
            this.cmbDisplayEffects.SelectedIndexChanged += new System.EventHandler(this.OnEffectsSelectedIndexChange);
            // 
            // dtPik_program_PlayPeriod_End
            // 
            this.dtPik_program_PlayPeriod_End.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtPik_program_PlayPeriod_End.Location = new System.Drawing.Point(209, 34);
            this.dtPik_program_PlayPeriod_End.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.dtPik_program_PlayPeriod_End.Name = "dtPik_program_PlayPeriod_End";
            this.dtPik_program_PlayPeriod_End.ShowUpDown = true;
            this.dtPik_program_PlayPeriod_End.Size = new System.Drawing.Size(75, 21);
            this.dtPik_program_PlayPeriod_End.TabIndex = 7;
            this.dtPik_program_PlayPeriod_End.Value = new System.DateTime(2014, 3, 27, 0, 0, 0, 0);
            this.dtPik_program_PlayPeriod_End.ValueChanged += new System.EventHandler(this.OnPlayPeriodEndValueChanged);
            // 
            // dtPik_program_PlayPeriod_Start
            // 
            this.dtPik_program_PlayPeriod_Start.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtPik_program_PlayPeriod_Start.Location = new System.Drawing.Point(127, 34);
            this.dtPik_program_PlayPeriod_Start.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.dtPik_program_PlayPeriod_Start.Name = "dtPik_program_PlayPeriod_Start";
            this.dtPik_program_PlayPeriod_Start.ShowUpDown = true;
            this.dtPik_program_PlayPeriod_Start.Size = new System.Drawing.Size(75, 21);
            this.dtPik_program_PlayPeriod_Start.TabIndex = 7;
            this.dtPik_program_PlayPeriod_Start.Value = new System.DateTime(2014, 3, 27, 0, 0, 0, 0);
            this.dtPik_program_PlayPeriod_Start.ValueChanged += new System.EventHandler(this.OnPlayPeriodStartValueChanged);
            // 
            // chkBox_program_PlayPeriod
            // 
            this.chkBox_program_PlayPeriod.AutoSize = true;
            this.chkBox_program_PlayPeriod.Location = new System.Drawing.Point(127, 16);
            this.chkBox_program_PlayPeriod.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkBox_program_PlayPeriod.Name = "chkBox_program_PlayPeriod";
            this.chkBox_program_PlayPeriod.Size = new System.Drawing.Size(86, 20);
            this.chkBox_program_PlayPeriod.TabIndex = 6;
            this.chkBox_program_PlayPeriod.Text = "Play Period";
            this.chkBox_program_PlayPeriod.UseVisualStyleBackColor = true;
            this.chkBox_program_PlayPeriod.CheckedChanged += new System.EventHandler(this.OnChkBoxPlayPeriodCheckedChanged);
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(3, 20);
            this.labelName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(39, 16);
            this.labelName.TabIndex = 0;
            this.labelName.Text = "Name";
            // 
            // numUpDownH
            // 
            this.numUpDownH.Location = new System.Drawing.Point(63, 140);
            this.numUpDownH.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.numUpDownH.Name = "numUpDownH";
            this.numUpDownH.Size = new System.Drawing.Size(56, 21);
            this.numUpDownH.TabIndex = 2;
            this.numUpDownH.ValueChanged += new System.EventHandler(this.OnCustomSizeValueChanged);
            // 
            // numUpDownY
            // 
            this.numUpDownY.Location = new System.Drawing.Point(63, 89);
            this.numUpDownY.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.numUpDownY.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.numUpDownY.Name = "numUpDownY";
            this.numUpDownY.Size = new System.Drawing.Size(56, 21);
            this.numUpDownY.TabIndex = 2;
            this.numUpDownY.ValueChanged += new System.EventHandler(this.OnCustomSizeValueChanged);
            // 
            // numUpDownW
            // 
            this.numUpDownW.Location = new System.Drawing.Point(3, 140);
            this.numUpDownW.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.numUpDownW.Name = "numUpDownW";
            this.numUpDownW.Size = new System.Drawing.Size(56, 21);
            this.numUpDownW.TabIndex = 2;
            this.numUpDownW.ValueChanged += new System.EventHandler(this.OnCustomSizeValueChanged);
            // 
            // numUpDownX
            // 
            this.numUpDownX.Location = new System.Drawing.Point(3, 89);
            this.numUpDownX.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.numUpDownX.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.numUpDownX.Name = "numUpDownX";
            this.numUpDownX.Size = new System.Drawing.Size(56, 21);
            this.numUpDownX.TabIndex = 2;
            this.numUpDownX.ValueChanged += new System.EventHandler(this.OnCustomSizeValueChanged);
            // 
            // labelH
            // 
            this.labelH.AutoSize = true;
            this.labelH.Location = new System.Drawing.Point(61, 122);
            this.labelH.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelH.Name = "labelH";
            this.labelH.Size = new System.Drawing.Size(44, 16);
            this.labelH.TabIndex = 0;
            this.labelH.Text = "Height";
            // 
            // labelW
            // 
            this.labelW.AutoSize = true;
            this.labelW.Location = new System.Drawing.Point(3, 122);
            this.labelW.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelW.Name = "labelW";
            this.labelW.Size = new System.Drawing.Size(40, 16);
            this.labelW.TabIndex = 0;
            this.labelW.Text = "Width";
            // 
            // labelX
            // 
            this.labelX.AutoSize = true;
            this.labelX.Location = new System.Drawing.Point(3, 71);
            this.labelX.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelX.Name = "labelX";
            this.labelX.Size = new System.Drawing.Size(15, 16);
            this.labelX.TabIndex = 0;
            this.labelX.Text = "X";
            // 
            // labelY
            // 
            this.labelY.AutoSize = true;
            this.labelY.Location = new System.Drawing.Point(61, 71);
            this.labelY.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelY.Name = "labelY";
            this.labelY.Size = new System.Drawing.Size(15, 16);
            this.labelY.TabIndex = 0;
            this.labelY.Text = "Y";
            // 
            // richTextBox
            // 
            this.richTextBox.Location = new System.Drawing.Point(127, 65);
            this.richTextBox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.richTextBox.MaxLength = 1000;
            this.richTextBox.Name = "richTextBox";
            this.richTextBox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Horizontal;
            this.richTextBox.Size = new System.Drawing.Size(362, 94);
            this.richTextBox.TabIndex = 28;
            this.richTextBox.Text = "";
            this.richTextBox.TextChanged += new System.EventHandler(this.OnTextChangeChange);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.colorComboBoxBG);
            this.panel1.Controls.Add(this.colorComboBoxFont);
            this.panel1.Controls.Add(this.numUpDownFontSize);
            this.panel1.Controls.Add(this.cmbFontName);
            this.panel1.Controls.Add(this.checkBoxBackground);
            this.panel1.Location = new System.Drawing.Point(292, 3);
            this.panel1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(201, 57);
            this.panel1.TabIndex = 29;
            // 
            // colorComboBoxBG
            // 
            this.colorComboBoxBG.BackColor = System.Drawing.Color.Black;
            this.colorComboBoxBG.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorComboBoxBG.Location = new System.Drawing.Point(175, 33);
            this.colorComboBoxBG.Margin = new System.Windows.Forms.Padding(3, 17, 3, 17);
            this.colorComboBoxBG.Name = "colorComboBoxBG";
            this.colorComboBoxBG.SelectColor = System.Drawing.Color.Black;
            this.colorComboBoxBG.Size = new System.Drawing.Size(20, 19);
            this.colorComboBoxBG.TabIndex = 66;
            this.colorComboBoxBG.Click += new System.EventHandler(this.OnBgColorChange);
            // 
            // colorComboBoxFont
            // 
            this.colorComboBoxFont.BackColor = System.Drawing.Color.White;
            this.colorComboBoxFont.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorComboBoxFont.Location = new System.Drawing.Point(150, 33);
            this.colorComboBoxFont.Margin = new System.Windows.Forms.Padding(3, 13, 3, 13);
            this.colorComboBoxFont.Name = "colorComboBoxFont";
            this.colorComboBoxFont.SelectColor = System.Drawing.Color.White;
            this.colorComboBoxFont.Size = new System.Drawing.Size(20, 19);
            this.colorComboBoxFont.TabIndex = 65;
            this.colorComboBoxFont.Click += new System.EventHandler(this.OnFontColorChange);
            // 
            // numUpDownFontSize
            // 
            this.numUpDownFontSize.Location = new System.Drawing.Point(100, 32);
            this.numUpDownFontSize.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.numUpDownFontSize.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.numUpDownFontSize.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numUpDownFontSize.Name = "numUpDownFontSize";
            this.numUpDownFontSize.Size = new System.Drawing.Size(42, 21);
            this.numUpDownFontSize.TabIndex = 3;
            this.numUpDownFontSize.Value = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.numUpDownFontSize.ValueChanged += new System.EventHandler(this.OnFontSizeValueChange);
            // 
            // checkBoxBackground
            // 
            this.checkBoxBackground.AutoSize = true;
            this.checkBoxBackground.Location = new System.Drawing.Point(0, 13);
            this.checkBoxBackground.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.checkBoxBackground.Name = "checkBoxBackground";
            this.checkBoxBackground.Size = new System.Drawing.Size(156, 20);
            this.checkBoxBackground.TabIndex = 67;
            this.checkBoxBackground.Text = "Transparent background";
            this.checkBoxBackground.UseVisualStyleBackColor = true;
            this.checkBoxBackground.CheckedChanged += new System.EventHandler(this.OnBackgroundTranspCheckedChange);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.textBoxName);
            this.groupBox1.Controls.Add(this.labelName);
            this.groupBox1.Controls.Add(this.numUpDownY);
            this.groupBox1.Controls.Add(this.labelY);
            this.groupBox1.Controls.Add(this.labelX);
            this.groupBox1.Controls.Add(this.numUpDownH);
            this.groupBox1.Controls.Add(this.labelW);
            this.groupBox1.Controls.Add(this.labelH);
            this.groupBox1.Controls.Add(this.numUpDownX);
            this.groupBox1.Controls.Add(this.numUpDownW);
            this.groupBox1.Location = new System.Drawing.Point(0, -3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(123, 168);
            this.groupBox1.TabIndex = 30;
            this.groupBox1.TabStop = false;
            // 
            // ttsCheckGroupBox
            // 
            this.ttsCheckGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ttsCheckGroupBox.Controls.Add(this.label3);
            this.ttsCheckGroupBox.Controls.Add(this.ttsVolumeLabel);
            this.ttsCheckGroupBox.Controls.Add(this.oneSkinComboBox);
            this.ttsCheckGroupBox.Controls.Add(this.label8);
            this.ttsCheckGroupBox.Controls.Add(this.ttsIntervalNumericUpDown);
            this.ttsCheckGroupBox.Controls.Add(this.label5);
            this.ttsCheckGroupBox.Controls.Add(this.skinPictureBox1);
            this.ttsCheckGroupBox.Controls.Add(this.ttsVolumeTrackBar);
            this.ttsCheckGroupBox.Controls.Add(this.ttsTypeSkinComboBox);
            this.ttsCheckGroupBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ttsCheckGroupBox.Location = new System.Drawing.Point(635, -3);
            this.ttsCheckGroupBox.Name = "ttsCheckGroupBox";
            this.ttsCheckGroupBox.Size = new System.Drawing.Size(200, 168);
            this.ttsCheckGroupBox.TabIndex = 27;
            this.ttsCheckGroupBox.TabStop = false;
            this.ttsCheckGroupBox.Text = "Voice broadcast";
            this.ttsCheckGroupBox.CheckedChanged += new System.EventHandler(this.OnTTSDisplayCheckedChange);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 19);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(40, 17);
            this.label3.TabIndex = 76;
            this.label3.Text = "Voice";
            // 
            // ttsVolumeLabel
            // 
            this.ttsVolumeLabel.AutoSize = true;
            this.ttsVolumeLabel.Location = new System.Drawing.Point(167, 142);
            this.ttsVolumeLabel.Name = "ttsVolumeLabel";
            this.ttsVolumeLabel.Size = new System.Drawing.Size(29, 17);
            this.ttsVolumeLabel.TabIndex = 94;
            this.ttsVolumeLabel.Text = "100";
            // 
            // oneSkinComboBox
            // 
            this.oneSkinComboBox.BaseColor = System.Drawing.SystemColors.Control;
            this.oneSkinComboBox.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.oneSkinComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.oneSkinComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.oneSkinComboBox.FormattingEnabled = true;
            this.oneSkinComboBox.Location = new System.Drawing.Point(6, 87);
            this.oneSkinComboBox.Name = "oneSkinComboBox";
            this.oneSkinComboBox.Size = new System.Drawing.Size(188, 24);
            this.oneSkinComboBox.TabIndex = 93;
            this.oneSkinComboBox.WaterText = "";
            this.oneSkinComboBox.SelectedIndexChanged += new System.EventHandler(this.OnEnterBtnClick);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 70);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(94, 17);
            this.label8.TabIndex = 92;
            this.label8.Text = "Digital reading";
            // 
            // ttsIntervalNumericUpDown
            // 
            this.ttsIntervalNumericUpDown.Location = new System.Drawing.Point(7, 139);
            this.ttsIntervalNumericUpDown.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.ttsIntervalNumericUpDown.Name = "ttsIntervalNumericUpDown";
            this.ttsIntervalNumericUpDown.Size = new System.Drawing.Size(65, 23);
            this.ttsIntervalNumericUpDown.TabIndex = 85;
            this.ttsIntervalNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ttsIntervalNumericUpDown.ValueChanged += new System.EventHandler(this.OnEnterBtnClick);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(7, 121);
            this.label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 17);
            this.label5.TabIndex = 84;
            this.label5.Text = "Interval(s)";
            // 
            // skinPictureBox1
            // 
            this.skinPictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.skinPictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("skinPictureBox1.Image")));
            this.skinPictureBox1.Location = new System.Drawing.Point(77, 142);
            this.skinPictureBox1.Name = "skinPictureBox1";
            this.skinPictureBox1.Size = new System.Drawing.Size(20, 17);
            this.skinPictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.skinPictureBox1.TabIndex = 83;
            this.skinPictureBox1.TabStop = false;
            // 
            // ttsVolumeTrackBar
            // 
            this.ttsVolumeTrackBar.AutoSize = false;
            this.ttsVolumeTrackBar.BackColor = System.Drawing.Color.Transparent;
            this.ttsVolumeTrackBar.Bar = ((System.Drawing.Image)(resources.GetObject("ttsVolumeTrackBar.Bar")));
            this.ttsVolumeTrackBar.BarStyle = CCWin.SkinControl.HSLTrackBarStyle.SoliderBar;
            this.ttsVolumeTrackBar.Location = new System.Drawing.Point(103, 140);
            this.ttsVolumeTrackBar.Name = "ttsVolumeTrackBar";
            this.ttsVolumeTrackBar.Size = new System.Drawing.Size(65, 23);
            this.ttsVolumeTrackBar.TabIndex = 81;
            this.ttsVolumeTrackBar.Track = ((System.Drawing.Image)(resources.GetObject("ttsVolumeTrackBar.Track")));
            this.ttsVolumeTrackBar.Value = 50;
            this.ttsVolumeTrackBar.Scroll += new System.EventHandler(this.OnTTSVolumeChanged);
            // 
            // ttsTypeSkinComboBox
            // 
            this.ttsTypeSkinComboBox.BaseColor = System.Drawing.SystemColors.Control;
            this.ttsTypeSkinComboBox.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.ttsTypeSkinComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.ttsTypeSkinComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ttsTypeSkinComboBox.FormattingEnabled = true;
            this.ttsTypeSkinComboBox.Location = new System.Drawing.Point(6, 36);
            this.ttsTypeSkinComboBox.Name = "ttsTypeSkinComboBox";
            this.ttsTypeSkinComboBox.Size = new System.Drawing.Size(188, 24);
            this.ttsTypeSkinComboBox.TabIndex = 78;
            this.ttsTypeSkinComboBox.WaterText = "";
            this.ttsTypeSkinComboBox.SelectedIndexChanged += new System.EventHandler(this.OnEnterBtnClick);
            // 
            // bulletinCheckGroupBox
            // 
            this.bulletinCheckGroupBox.Controls.Add(this.labelDisplayEffects);
            this.bulletinCheckGroupBox.Controls.Add(this.numUpDownDisplaySpeed);
            this.bulletinCheckGroupBox.Controls.Add(this.numUpDownStayTime);
            this.bulletinCheckGroupBox.Controls.Add(this.labelStayTime);
            this.bulletinCheckGroupBox.Controls.Add(this.cmbDisplayEffects);
            this.bulletinCheckGroupBox.Controls.Add(this.labelDisplaySpeed);
            this.bulletinCheckGroupBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bulletinCheckGroupBox.Location = new System.Drawing.Point(496, -3);
            this.bulletinCheckGroupBox.Name = "bulletinCheckGroupBox";
            this.bulletinCheckGroupBox.Size = new System.Drawing.Size(136, 168);
            this.bulletinCheckGroupBox.TabIndex = 26;
            this.bulletinCheckGroupBox.TabStop = false;
            this.bulletinCheckGroupBox.Text = "Text display";
            this.bulletinCheckGroupBox.CheckedChanged += new System.EventHandler(this.OnTextDisplayCheckedChange);
            // 
            // numUpDownDisplaySpeed
            // 
            this.numUpDownDisplaySpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.numUpDownDisplaySpeed.FormattingEnabled = true;
            this.numUpDownDisplaySpeed.Location = new System.Drawing.Point(6, 87);
            this.numUpDownDisplaySpeed.Name = "numUpDownDisplaySpeed";
            this.numUpDownDisplaySpeed.Size = new System.Drawing.Size(123, 25);
            this.numUpDownDisplaySpeed.TabIndex = 24;
            this.numUpDownDisplaySpeed.SelectedIndexChanged += new System.EventHandler(this.OnSpeedChange);
            // 
            // numUpDownStayTime
            // 
            this.numUpDownStayTime.Location = new System.Drawing.Point(7, 139);
            this.numUpDownStayTime.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.numUpDownStayTime.Maximum = new decimal(new int[] {
            128,
            0,
            0,
            0});
            this.numUpDownStayTime.Name = "numUpDownStayTime";
            this.numUpDownStayTime.Size = new System.Drawing.Size(123, 23);
            this.numUpDownStayTime.TabIndex = 2;
            this.numUpDownStayTime.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numUpDownStayTime.ValueChanged += new System.EventHandler(this.OnStayTimeChange);
            // 
            // labelStayTime
            // 
            this.labelStayTime.AutoSize = true;
            this.labelStayTime.Location = new System.Drawing.Point(4, 121);
            this.labelStayTime.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelStayTime.Name = "labelStayTime";
            this.labelStayTime.Size = new System.Drawing.Size(75, 17);
            this.labelStayTime.TabIndex = 0;
            this.labelStayTime.Text = "Stay time(s)";
            // 
            // labelDisplaySpeed
            // 
            this.labelDisplaySpeed.AutoSize = true;
            this.labelDisplaySpeed.Location = new System.Drawing.Point(3, 70);
            this.labelDisplaySpeed.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelDisplaySpeed.Name = "labelDisplaySpeed";
            this.labelDisplaySpeed.Size = new System.Drawing.Size(90, 17);
            this.labelDisplaySpeed.TabIndex = 0;
            this.labelDisplaySpeed.Text = "Display speed";
            // 
            // labelDisplayEffects
            // 
            this.labelDisplayEffects.AutoSize = true;
            this.labelDisplayEffects.Location = new System.Drawing.Point(7, 19);
            this.labelDisplayEffects.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelDisplayEffects.Name = "labelDisplayEffects";
            this.labelDisplayEffects.Size = new System.Drawing.Size(92, 17);
            this.labelDisplayEffects.TabIndex = 0;
            this.labelDisplayEffects.Text = "Display effects";
            // 
            // BulletinView1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dtPik_program_PlayPeriod_End);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.dtPik_program_PlayPeriod_Start);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.chkBox_program_PlayPeriod);
            this.Controls.Add(this.richTextBox);
            this.Controls.Add(this.ttsCheckGroupBox);
            this.Controls.Add(this.bulletinCheckGroupBox);
            this.Font = new System.Drawing.Font("微软雅黑", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "BulletinView1";
            this.Size = new System.Drawing.Size(838, 165);
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownW)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownX)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownFontSize)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ttsCheckGroupBox.ResumeLayout(false);
            this.ttsCheckGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ttsIntervalNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.skinPictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ttsVolumeTrackBar)).EndInit();
            this.bulletinCheckGroupBox.ResumeLayout(false);
            this.bulletinCheckGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownStayTime)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion 

        #endregion
    }
}
