/*
 * Edits one countdown area of a program in a property panel. Config loads a CountDownNode into the
 * controls and finds or creates the border unit tied to the area. The change handlers write user
 * edits back into countDownType and push them to the LedScreen preview. Text, font and target-time
 * edits go through SaveToCountDownType, which rebuilds a CounterAreaData struct and hands it to
 * LedScreen in unmanaged memory; border handlers call LedScreen directly and update
 * selectBroderUnit. All handlers share the updating flag: while it is true, most of them return at
 * once, so values set in code are not treated as user edits.
 */
using Alrerel.DynamicallyPre;
using Alrerel.Utils.Helper;
using Alrerel.Xml;
using LedshowYQ.Model;
using LedshowYQ.Utils;
using LedshowYQ.UtilsView;
using System;
using System.Drawing;
using System.Management;
using System.Threading;
using System.Windows.Forms;
using Ledshow.Controller;

namespace LedshowYQ.PopView
{
    public partial class CountDownView : System.Windows.Forms.UserControl
    {
        //1、読み込みタイミング変数を初期化する（各フォーム初期化時に必要）
        private GNU.Gettext.WinForms.ObjectPropertiesStore store = new GNU.Gettext.WinForms.ObjectPropertiesStore();

        /// <summary>
        /// SaveToCountDownType reads this panel's SelectedPropView and saves only while that view
        /// is a CountDownView.
        /// </summary>
        public TreePanelView treePanelView;
        /// <summary>
        /// Tree node being edited. SaveToCountDownType assigns countDownType back to its Obj, and
        /// its unique_identifier links the area to its border node and to the preview object.
        /// </summary>
        private CountDownNode timeNode;
        /// <summary>
        /// Working values of the area. They also act as the last accepted position and size that
        /// the numeric boxes roll back to when an edit runs off the screen.
        /// </summary>
        private CountDownType countDownType;
        /// <summary>
        /// Target screen. Obj.w and Obj.h bound the area, and DisplayKey selects the preview in
        /// every LedScreen call.
        /// </summary>
        private ScreenNode screenInfo;
        /// <summary>
        /// Parent program node. Its children are searched for the border node, and its
        /// program_share flag locks the whole view.
        /// </summary>
        private ProgramInfoNode pin;
        /// <summary>
        /// Border node of the program whose association_panel equals this area's unique_identifier,
        /// or null when there is none.
        /// </summary>
        private BroderNode broderNode;
        /// <summary>
        /// First unit of broderNode, or a default unit built by Config. The border handlers write
        /// style path, width, effect, flicker grade and speed into it.
        /// </summary>
        private BroderUnitType selectBroderUnit;
        /// <summary>
        /// While true, the event handlers skip their work. It brackets every block that sets
        /// control values from code.
        /// </summary>
        private bool updating;
        /// <summary>
        /// The bold, italic and underline toggles are flipped by their buttons and stored as 0/1
        /// ints on save.
        /// </summary>
        private bool fontBold;
        private bool fontItalic;
        private bool fontUnderLine;
        /// <summary>
        /// 0 = left, 1 = center, 2 = right, as set by the three align buttons.
        /// UpdateFontBtnFlatStyle shows any other value as left.
        /// </summary>
        private int fontAlignment;
        /// <summary>
        /// Struct last built from timeNode and sent to the preview by SaveToCountDownType.
        /// </summary>
        private LedAreaInfo.CounterAreaData timeArea;

        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(typeof(CountDownView));

        /// <summary>
        /// Builds the controls, localizes them once in English, then fills the border style, speed
        /// and width lists. The constructor leaves updating true on success and in the catch, so
        /// events raised before Config ends are ignored.
        /// </summary>
        public CountDownView(TreePanelView treePanelView)
        {
            try
            {
                // Must come first, because Revert and Localize walk the controls that it creates.
                this.InitializeComponent();//初期化コンバータ
                //設定した言語で実行
                Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
                //2、コントロールの既定値を保存する
                GNU.Gettext.WinForms.Localizer.Revert(this, store);
                //3、現在言語のタグのコントロールの文字情報を表示する
                GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);

                this.treePanelView = treePanelView;
                // Set before the lists are filled and left true until Config clears it at its end.
                updating = true;
                // Reads the style names from GobalData.MainForm's tree panel, not from the
                // treePanelView parameter, so the main form must already exist.
                InitBorderStyle();
                InitBroderSpeed();
                updating = true;

            }
            catch (Exception ex)
            {
                // Only the message is logged, and the view stays in the ignoring state.
                logger.ErrorFormat("CountDownView >> ERROR>{0:s}", ex.Message);
                updating = true;
            }
        }
        #region パブリックメソッド、リフレッシュ表示

        /// <summary>
        /// Binds the view to a countdown node on a screen. Config localizes, stores the references,
        /// clamps the area to the screen and copies every field into the controls. It then finds
        /// the border node whose association matches this area, loads or creates its first unit,
        /// and registers the border with the preview. The whole load runs under updating = true,
        /// which is cleared only at the end or in the catch.
        /// </summary>
        public void Config(CountDownNode node, ScreenNode screenInfo)
        {
            try
            {
                updating = true;
                // A localization failure is logged and loading goes on. The culture name has '_'
                // replaced by '-', so en_US becomes en-US.
                try
                {
					//設定した言語で実行
					Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                    GNU.Gettext.WinForms.Localizer.Revert(this, store);
                    GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);
                }
                catch (Exception e)
                {
                    logger.ErrorFormat("Config >> ERROR>{0:s}", e.Message);
                }
                #region StaticData 
                this.timeNode = node;
                // From here on, edits go to countDownType, and SaveToCountDownType assigns it back
                // to timeNode.Obj.
                this.countDownType = node.Obj;
                this.screenInfo = screenInfo;
                // The node's parent must be a ProgramInfoNode. Otherwise the cast throws, and the
                // outer catch logs it and clears updating.
                this.pin = (ProgramInfoNode)node.Parent;
                // The border group box is shown only for screens whose potocol_version equals
                // Protocol_Second.
                if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    this.borderGroupBox.Visible = true;
                }
                else
                {
                    this.borderGroupBox.Visible = false;
                }
                GobalData.MainForm.MiddleView.OnIsShowVideo(false);
                GobalData.MainForm.MiddleView.OnIsShowPictrue(true, this);
                // When the program is shared, the lock message goes to both the hidden label and
                // the status bar, and the whole view is disabled; otherwise both texts are
                // emptied.
                shareProgramLabel.Text = pin.Obj.program_share ? GobalData.allcatalog.GetString("The program sharing has been locked, for editing,Please right click to cancel sharing") : "";
                GobalData.MainForm.statusInfoLabel.Text = shareProgramLabel.Text;
                this.Enabled = !pin.Obj.program_share;
                #endregion
                #region StaticEvent
                this.updating = true;
                // The font list and the border effect list are rebuilt on the first countdown load
                // and after a language change, because the effect names are translated strings.
                if (GobalData.IsFirstInitCountdown || GobalData.IsChangeLanguage)
                {
                    InitFontName();
                    InitBroderDisplayEffects();
                }
                GobalData.IsFirstInitCountdown = false;
                #endregion

                #region UIDataBinding
                // Each numeric box is capped at the screen size. Values are clamped below before
                // they are assigned, because a NumericUpDown throws when Value is above Maximum.
                this.numUpDownX.Maximum = screenInfo.Obj.w;
                this.numUpDownY.Maximum = screenInfo.Obj.h;
                this.numUpDownW.Maximum = screenInfo.Obj.w;
                this.numUpDownH.Maximum = screenInfo.Obj.h;
                // An area that overflows is reset to the full span. For example, with screen width
                // 128, x 100 and w 64, the sum 164 exceeds 128, so x becomes 0 and w becomes 128.
                if (countDownType.x + countDownType.w > screenInfo.Obj.w)
                {
                    countDownType.x = 0;
                    countDownType.w = screenInfo.Obj.w;
                }
                if (countDownType.y + countDownType.h > this.screenInfo.Obj.h)
                {
                    countDownType.y = 0;
                    countDownType.h = this.screenInfo.Obj.h;
                }
                this.updating = true;
                txtBoxName.Text = countDownType.name;
                numUpDownX.Value = countDownType.x;
                numUpDownY.Value = countDownType.y;
                numUpDownW.Value = countDownType.w;
                numUpDownH.Value = countDownType.h;
                // text_multiline 0 checks Single and 1 checks Multi-line; any other value leaves
                // both unchecked.
                radioBtnSingleLine.Checked = countDownType.text_multiline == 0;
                radioBtnMultiLine.Checked = countDownType.text_multiline == 1;
                // dispaly_fixed_text is an int that is passed through its string form, such as
                // "1".
                chkBoxCustomText.Checked = FormPublicMethod.OnConvertStringToBool(Convert.ToString(countDownType.dispaly_fixed_text));
                tabBoxCustomtext.Text = countDownType.fixed_text;
                colorComboBoxCustomfontcolor.SelectColor = GlobalHelper.OnConvertStringToColor(countDownType.fixed_text_color);
                // target_time holds date and time, and target_date holds only the date, both in
                // the unpadded year-month-day form written on save. A parse failure throws and
                // ends Config in the catch.
                DateTime targetTime = Convert.ToDateTime(countDownType.target_time);
                DateTime targetDate = Convert.ToDateTime(countDownType.target_date);
                dateTimePickerTargetdate.Value = targetDate;
                dateTimePickerTargettime.Value = targetTime;
                colorComboBoxFontcolor.SelectColor = GlobalHelper.OnConvertStringToColor(countDownType.font_color);
                // The stored font name is looked up among the installed fonts. If it is not
                // listed, SelectedIndex stays -1, the first font is chosen instead and its name is
                // written back into countDownType.
                SystemFontsInfo selectFont = FormPublicMethod.OnGetSystemPathForFontName(countDownType.font);
                comboBoxFontName.SelectedItem = selectFont;
                if (comboBoxFontName.SelectedIndex < 0)
                {
                    comboBoxFontName.SelectedIndex = 0;
                }
                countDownType.font = comboBoxFontName.SelectedItem.ToString();
                // The value must lie within the box's range of 4 to 100 (the NumericUpDown default
                // maximum); otherwise an exception ends Config in the catch.
                numUpDownFontSize.Value = countDownType.font_size;
                // The style flags go into fields, because the buttons show them through FlatStyle
                // rather than through a checked state.
                fontBold = FormPublicMethod.OnConvertInt32ToBool(countDownType.font_bold);
                fontItalic = FormPublicMethod.OnConvertInt32ToBool(countDownType.font_italic);
                fontUnderLine = FormPublicMethod.OnConvertInt32ToBool(countDownType.font_underline);
                fontAlignment = countDownType.font_align;
                chkBoxAdd.Checked = FormPublicMethod.OnConvertInt32ToBool(countDownType.add_enable);
                chkBoxDisplayunit.Checked = FormPublicMethod.OnConvertInt32ToBool(countDownType.unit_enable);
                // Each unit checkbox enables its text box. The CheckedChanged handler runs even
                // while updating, so if a box is cleared while the other three are unchecked, that
                // box is checked again, which keeps at least one unit on.
                bool dayEnable = FormPublicMethod.OnConvertInt32ToBool(countDownType.day_enable);
                chkBoxDayUnit.Checked = dayEnable;
                txtBoxDayUnit.Enabled = dayEnable;
                txtBoxDayUnit.Text = countDownType.day_text;
                bool hourEnable = FormPublicMethod.OnConvertInt32ToBool(countDownType.hour_enable);
                chkBoxHourUnit.Checked = hourEnable;
                txtBoxHourUnit.Enabled = hourEnable;
                txtBoxHourUnit.Text = countDownType.hour_text;
                bool minEnable = FormPublicMethod.OnConvertInt32ToBool(countDownType.min_enable);
                chkBoxMinuteUnit.Checked = minEnable;
                txtBoxMinuteUnit.Enabled = minEnable;
                txtBoxMinuteUnit.Text = countDownType.min_text;
                bool secEnable = FormPublicMethod.OnConvertInt32ToBool(countDownType.sec_enable);
                chkBoxSecondUnit.Checked = secEnable;
                txtBoxSecondUnit.Enabled = secEnable;
                txtBoxSecondUnit.Text = countDownType.sec_text;
                // The stored transparency becomes the middle view's alpha value.
                GobalData.MainForm.MiddleView.AlphaValue = countDownType.transparency;
                UpdateFontBtnFlatStyle();
                UpdateControlEnable();

                updating = true;
                // broder_enable is an int that is read through its string form, like
                // dispaly_fixed_text.
                borderCheckBox.Checked = FormPublicMethod.OnConvertStringToBool(timeNode.Obj.broder_enable.ToString());

                // The four border combos follow the checkbox. The speed combo may be disabled
                // again below, depending on the effect.
                borderStyleCmb.Enabled = borderCheckBox.Checked;
                styleSizeCmb.Enabled = borderCheckBox.Checked;
                borderSpeedCmb.Enabled = borderCheckBox.Checked;
                borderEffectsCmb.Enabled = borderCheckBox.Checked;
                broderNode = null;
                // Takes the first border node in the program associated with this area; a node
                // with a null association_panel throws here.
                for (int i = 0; i < pin.Children.Count; i++)
                { 
                    if (pin.Children[i] is BroderNode)
                    {
                        BroderNode broder = (BroderNode)pin.Children[i];
                        if (broder.Obj.association_panel.Equals(timeNode.Obj.unique_identifier))
                        {
                            broderNode = broder;
                            break;
                        }
                    }
                }
                // The existing-unit branch restores the combos from the first border unit.
                if (broderNode != null && broderNode.Obj.broder_unit != null && broderNode.Obj.broder_unit.Count > 0)
                {
                    selectBroderUnit = broderNode.Obj.broder_unit[0];
                    // The style name is the file name with its extension and every "M" removed. A
                    // file_path ending in "M5" gives style "5".
                    string borderStyleName = System.IO.Path.GetFileNameWithoutExtension(selectBroderUnit.file_path);
                    borderStyleCmb.SelectedItem = borderStyleName.Replace("M", "");
                    string effectName = "";
                    // This reverses the mapping done in OnBroderEffectsChanged. A stored 62, 63 or
                    // 64 with a nonzero flicker_grade was picked as 65, 66 or 67; with
                    // flicker_grade 0 it was picked as stored. Example: picking 65 saves 62 with
                    // grade 4, which reloads here as 65.
                    if (selectBroderUnit.flicker_grade != 0)
                    {
                        if (selectBroderUnit.display_effects == 62)
                        {
                            effectName =UtiltsHelper.OnDisplayEffectIndexGetEffectName(65, 3);
                        }
                        else if (selectBroderUnit.display_effects == 63)
                        {
                            effectName = UtiltsHelper.OnDisplayEffectIndexGetEffectName(66, 3);
                        }
                        else if (selectBroderUnit.display_effects == 64)
                        {
                            effectName = UtiltsHelper.OnDisplayEffectIndexGetEffectName(67, 3);
                        }
                        else
                        {
                            effectName = UtiltsHelper.OnDisplayEffectIndexGetEffectName(selectBroderUnit.display_effects, 3);
                        }
                    }
                    else
                    {
                        effectName = UtiltsHelper.OnDisplayEffectIndexGetEffectName(selectBroderUnit.display_effects, 3);
                    }                    
                    // The effect name is translated before selection. If no item matches, the
                    // selection stays unchanged.
                    borderEffectsCmb.SelectedItem = GobalData.allcatalog.GetString(effectName);
                    // display_speed and border_w run from 1 to 8 and map to combo indices 0 to 7.
                    // A value outside that range throws.
                    borderSpeedCmb.SelectedIndex = selectBroderUnit.display_speed - 1;
                    styleSizeCmb.SelectedIndex = selectBroderUnit.border_w - 1;
                    // A texture width of zero or below becomes 64.
                    selectBroderUnit.texture_w = selectBroderUnit.texture_w <= 0 ? 64 : selectBroderUnit.texture_w;
                    string strPath = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\" + "M" + borderStyleCmb.Text;
                    // Styles after index 15, except the last item, have a fixed width of 8 (index
                    // 7) and a disabled width box. With 20 styles, indices 16 to 18 are fixed and
                    // 19 is free.
                    if ((borderStyleCmb.SelectedIndex > 15) && (borderStyleCmb.SelectedIndex != borderStyleCmb.Items.Count - 1))
                    {
                        styleSizeCmb.Enabled = false;
                        styleSizeCmb.SelectedIndex = 7;
                        selectBroderUnit.border_w = 8;
                    }
                    else
                    {
                        styleSizeCmb.Enabled = true;
                    }
                    // While the border is on, the speed box is disabled for stored effects 62 and
                    // 65.
                    if (borderCheckBox.Checked)
                    {
                        if (selectBroderUnit.display_effects == 62 || selectBroderUnit.display_effects == 65)
                        {
                            borderSpeedCmb.Enabled = false;
                        }
                        else
                        {
                            borderSpeedCmb.Enabled = true;
                        }
                    }
                    // The scaled strip is cached as image\border\convert\M<style>_<width>. For
                    // style "5" and width 4 that is M5_4. It is built once by scaling the source
                    // image to 64 by width, and reused when the file already exists.
                    string convertedName = borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                    if (!System.IO.File.Exists(AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\" + "M" + convertedName))
                    {
                        Bitmap newBitmap = FormPublicMethod.OnConvertPicture(strPath, new Size(64, selectBroderUnit.border_w), 0);
                        // Backslashes become the platform's directory separator before saving.
                        newBitmap.Save((AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\" + "M" + convertedName).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                        newBitmap.Dispose();
                        newBitmap = null;
                    }
                    // Points the preview's border at the cached strip.
                    LedScreen.SetBolder(this.screenInfo.DisplayKey, AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\" + "M" + convertedName, "");
                }
                else
                {
                    // No border unit exists yet, so a default is built: the first style, effect
                    // index 2, speed 5 and width 4. It is added to broderNode, if any, and
                    // registered with the preview.
                    Alrerel.Xml.BroderUnitType newBorderUnit = new BroderUnitType();
                    borderStyleCmb.SelectedIndex = 0;
                    borderEffectsCmb.SelectedIndex = 2;
                    borderSpeedCmb.SelectedIndex = 4;
                    styleSizeCmb.SelectedIndex = 3;
                    string strPath = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\" + "M" + borderStyleCmb.Text;
                    // Turns the translated effect name back into an effect index.
                    int effect = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(borderEffectsCmb.SelectedItem.ToString(), 3);
                    newBorderUnit.border_w = styleSizeCmb.SelectedIndex + 1;
                    newBorderUnit.unique_identifier = GlobalHelper.OnCreateGuid();
                    // Effect 65 is stored as 62, 66 as 63 and 67 as 64; other effects are stored
                    // unchanged, the same mapping OnBroderEffectsChanged uses.
                    if (effect == 65)
                    {
                        newBorderUnit.display_effects = 62;
                    }
                    else if (effect == 66)
                    {
                        newBorderUnit.display_effects = 63;
                    }
                    else if (effect == 67)
                    {
                        newBorderUnit.display_effects = 64;
                    }
                    else
                    {
                        newBorderUnit.display_effects = effect;
                    }
                    newBorderUnit.display_speed = borderSpeedCmb.SelectedIndex + 1;
                    newBorderUnit.duration = 5;
                    newBorderUnit.file_path = strPath;
                    newBorderUnit.flickerfile_path = "";
                    newBorderUnit.texture_w = 64;
                    // Grade 0 marks an effect picked directly as 62 to 64. Grade 4 marks every
                    // other effect, including the remapped 65 to 67, which lets Config tell them
                    // apart.
                    if (effect == 62 || effect == 63 || effect == 64)
                    {
                        newBorderUnit.flicker_grade = 0;
                    }
                    else
                    {
                        newBorderUnit.flicker_grade = 4;
                    }
                    if (borderCheckBox.Checked)
                    {
                        if (effect == 62 || effect == 65)
                        {
                            borderSpeedCmb.Enabled = false;
                        }
                        else
                        {
                            borderSpeedCmb.Enabled = true;
                        }
                    }
                    // Without a border node, the new unit lives only in selectBroderUnit and is
                    // not added to the program.
                    if (broderNode != null)
                    {
                        broderNode.Obj.broder_unit.Add(newBorderUnit);
                    }
                    selectBroderUnit = newBorderUnit;
                    string tmpFilePath = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\" + "M" + borderStyleCmb.Text;
                    string convertedName = borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                    // Same cache path as in the existing-unit branch; the file is created only if
                    // it is missing.
                    tmpFilePath = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\" + "M" + convertedName;
                    if (!System.IO.File.Exists(tmpFilePath))
                    {
                        //将原图片变为 边框条大小的尺寸
                        Bitmap newBitmap = FormPublicMethod.OnConvertPicture(strPath, new Size(64, selectBroderUnit.border_w), 0);
                        newBitmap.Save(tmpFilePath.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                        newBitmap.Dispose();
                        newBitmap = null;
                    }
                    int effectType = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(borderEffectsCmb.SelectedItem.ToString(), 3);
                    // The preview gets the raw effect index and the speed as index + 1 + 8, so
                    // speed 5 (index 4) is sent as 13, along with the area's enable flag.
                    LedScreen.AddBolderObj(this.screenInfo.DisplayKey, pin.Obj.unique_identifier, timeNode.Obj.unique_identifier, tmpFilePath, "", effectType, borderSpeedCmb.SelectedIndex + 1 + 8, 4, timeNode.Obj.broder_enable);
                }

                // Clearing updating here lets user edits through from now on.
                this.updating = false;
                #endregion
            }
            catch (System.Exception e)
            {
                // Any failure while loading is logged and updating is cleared, so the controls
                // stay live even if only part of the values were loaded.
                logger.ErrorFormat("Config >> ERROR>{0:s}", e.Message);
                this.updating = false;
            }

        }
        #endregion

        #region プライベートメソッド

        /// <summary>
        /// データをtimeTypeに保存して表示
        /// </summary>
        private void SaveToCountDownType()
        {
            // Copies every control into countDownType, rebuilds the counter struct and sends it to
            // the preview.
            try
            {
                // Skipped unless this view is the selected property view, and skipped during a
                // language change.
                if (!(treePanelView.SelectedPropView is CountDownView) || GobalData.IsChangeLanguage)
                {
                    return;
                }
                countDownType.name = txtBoxName.Text;
                // When the area would run past the screen edge, the boxes revert to the last
                // accepted values. With screen width 128, x 100 and w 40 give 140, so both revert.
                // Assigning Value here raises OnLocationSizeChanged, which moves the preview to
                // the reverted values.
                if ((int)numUpDownX.Value + (int)numUpDownW.Value > screenInfo.Obj.w)
                {
                    numUpDownX.Value = countDownType.x;
                    numUpDownW.Value = countDownType.w;
                }
                else
                {
                    countDownType.x = (int)numUpDownX.Value;
                    countDownType.w = (int)numUpDownW.Value;
                }
                if ((int)numUpDownY.Value + (int)numUpDownH.Value > screenInfo.Obj.h)
                {
                    numUpDownY.Value = countDownType.y;
                    numUpDownH.Value = countDownType.h;
                }
                else
                {
                    countDownType.y = (int)numUpDownY.Value;
                    countDownType.h = (int)numUpDownH.Value;
                }
                countDownType.text_multiline = FormPublicMethod.OnConvertBoolToInt32(radioBtnMultiLine.Checked);
                // Throws when no font is selected; the catch below logs it.
                countDownType.font = comboBoxFontName.SelectedItem.ToString();
                countDownType.font_size = (int)numUpDownFontSize.Value;
                countDownType.font_bold = FormPublicMethod.OnConvertBoolToInt32(fontBold);
                countDownType.font_italic = FormPublicMethod.OnConvertBoolToInt32(fontItalic);
                countDownType.font_underline = FormPublicMethod.OnConvertBoolToInt32(fontUnderLine);
                countDownType.font_align = fontAlignment;
                // Colors become strings, with #FFFFFF passed as the helper's default.
                countDownType.font_color = GlobalHelper.OnConvertColorToString(colorComboBoxFontcolor.SelectColor, "#FFFFFF");
                countDownType.dispaly_fixed_text = chkBoxCustomText.Checked ? 1 : 0;
                countDownType.fixed_text = tabBoxCustomtext.Text;
                countDownType.fixed_text_color = GlobalHelper.OnConvertColorToString(colorComboBoxCustomfontcolor.SelectColor, "#FFFFFF");
                // The dates are written without zero padding, so month 3 is "3". target_time takes
                // its date from the date picker and its hours, minutes and seconds from the time
                // picker.
                countDownType.target_date = dateTimePickerTargetdate.Value.Year + "-" + dateTimePickerTargetdate.Value.Month + "-" + dateTimePickerTargetdate.Value.Day;
                countDownType.target_time = dateTimePickerTargetdate.Value.Year + "-" + dateTimePickerTargetdate.Value.Month + "-" + dateTimePickerTargetdate.Value.Day + " " + dateTimePickerTargettime.Value.Hour + ":" + dateTimePickerTargettime.Value.Minute + ":" + dateTimePickerTargettime.Value.Second;
                countDownType.add_enable = FormPublicMethod.OnConvertBoolToInt32(chkBoxAdd.Checked);
                countDownType.unit_enable = FormPublicMethod.OnConvertBoolToInt32(chkBoxDisplayunit.Checked);
                countDownType.day_enable = FormPublicMethod.OnConvertBoolToInt32(chkBoxDayUnit.Checked);
                countDownType.hour_enable = FormPublicMethod.OnConvertBoolToInt32(chkBoxHourUnit.Checked);
                countDownType.min_enable = FormPublicMethod.OnConvertBoolToInt32(chkBoxMinuteUnit.Checked);
                countDownType.sec_enable = FormPublicMethod.OnConvertBoolToInt32(chkBoxSecondUnit.Checked);
                countDownType.day_text = txtBoxDayUnit.Text;
                countDownType.hour_text = txtBoxHourUnit.Text;
                countDownType.min_text = txtBoxMinuteUnit.Text;
                countDownType.sec_text = txtBoxSecondUnit.Text;
                // Button styles and enabled states are refreshed from the values just saved.
                UpdateFontBtnFlatStyle();
                UpdateControlEnable();
                // Marks the program as having unsaved changes.
                GobalData.MainForm.programSaved = false;
                timeNode.Obj = countDownType;
                // The struct is built from timeNode, so Obj must be assigned first.
                timeArea = UtiltsHelper.OnCreateCountDownStruct(timeNode);
                // The struct is copied into a block sized for it, passed to OnChangeRefresh, and
                // the block is freed after the call returns.
                int size = System.Runtime.InteropServices.Marshal.SizeOf(typeof(LedAreaInfo.CounterAreaData));
                IntPtr ptr = System.Runtime.InteropServices.Marshal.AllocHGlobal(size);
                System.Runtime.InteropServices.Marshal.StructureToPtr(timeArea, ptr, false);
                OnChangeRefresh(ptr);
                System.Runtime.InteropServices.Marshal.FreeHGlobal(ptr);

            }
            catch (System.Exception er)
            {
                logger.ErrorFormat("SaveToTimeType >> ERROR>{0:s}", er.Message);
            }
        }

        /// <summary>
        /// Hands the struct to the preview, then reads back the size the preview settled on and
        /// stores it in the node and the W and H boxes. Those box assignments raise
        /// OnLocationSizeChanged when updating is false.
        /// </summary>
        private void OnChangeRefresh(IntPtr ptr)
        {
            LedScreen.ChangeCounterObj(screenInfo.DisplayKey, ptr);
            int width = timeNode.Obj.w;
            int height = timeNode.Obj.h;
            LedScreen.GetAdjustSize(screenInfo.DisplayKey, timeNode.Obj.unique_identifier, ref width, ref height);
            timeNode.Obj.w = width;
            timeNode.Obj.h = height;
            numUpDownW.Value = width;
            numUpDownH.Value = height;
        }

        /// <summary>
        /// Public entry that reloads the position and size boxes from countDownType under updating,
        /// so no handler fires. It also marks the program unsaved.
        /// </summary>
        public void RefreshValue()
        {
            GobalData.MainForm.programSaved = false;
            updating = true;
            numUpDownX.Value = countDownType.x;
            numUpDownY.Value = countDownType.y;
            numUpDownW.Value = countDownType.w;
            numUpDownH.Value = countDownType.h;
            updating = false;
        }

        /// <summary>
        /// システムフォントのリストから、抽出されたフォント版を表示します。
        /// </summary>
        private void InitFontName()
        {
            // Fills the box from the shared GobalData.SystemFont list. When that list is null or
            // empty, it is loaded first and the method calls itself to fill the box.
            comboBoxFontName.Items.Clear();
            if (GobalData.SystemFont != null && GobalData.SystemFont.Count > 0)
            {
                for (int i = 0; i < GobalData.SystemFont.Count; i++)
                {
                    comboBoxFontName.Items.Add(GobalData.SystemFont[i]);
                }
            }
            else
            {
                GobalData.SystemFont = FormPublicMethod.OnGetSystemFontName();
                InitFontName();
            }
        }

        /// <summary>
        /// ボタンFlatStyleのスタイルを更新するをクリックします
        /// </summary>
        private void UpdateFontBtnFlatStyle()
        {
            // Standard style marks an active toggle and Flat an inactive one.
            if (fontBold)
            {
                btnBold.FlatStyle = FlatStyle.Standard;
            }
            else
            {
                btnBold.FlatStyle = FlatStyle.Flat;
            }
            if (fontItalic)
            {
                btnItalic.FlatStyle = FlatStyle.Standard;
            }
            else
            {
                btnItalic.FlatStyle = FlatStyle.Flat;
            }
            if (fontUnderLine)
            {
                btnUnderLine.FlatStyle = FlatStyle.Standard;
            }
            else
            {
                btnUnderLine.FlatStyle = FlatStyle.Flat;
            }
            // Exactly one align button is shown as active: 1 is center, 2 is right, and anything
            // else is left.
            if (fontAlignment == 1)
            {
                btnAlignLeft.FlatStyle = FlatStyle.Flat;
                btnAlignCenter.FlatStyle = FlatStyle.Standard;
                btnAlignRight.FlatStyle = FlatStyle.Flat;
            }
            else if (fontAlignment == 2)
            {
                btnAlignLeft.FlatStyle = FlatStyle.Flat;
                btnAlignCenter.FlatStyle = FlatStyle.Flat;
                btnAlignRight.FlatStyle = FlatStyle.Standard;
            }
            else
            {
                btnAlignLeft.FlatStyle = FlatStyle.Standard;
                btnAlignCenter.FlatStyle = FlatStyle.Flat;
                btnAlignRight.FlatStyle = FlatStyle.Flat;
            }
        }

        /// <summary>
        ///コントロールの更新状況
        /// </summary>
        private void UpdateControlEnable()
        {
            // Custom text and its color follow the Custom text box, and each unit text box follows
            // its checkbox.
            tabBoxCustomtext.Enabled = chkBoxCustomText.Checked;
            colorComboBoxCustomfontcolor.Enabled = chkBoxCustomText.Checked;
            txtBoxDayUnit.Enabled = chkBoxDayUnit.Checked;
            txtBoxHourUnit.Enabled = chkBoxHourUnit.Checked;
            txtBoxMinuteUnit.Enabled = chkBoxMinuteUnit.Checked;
            txtBoxSecondUnit.Enabled = chkBoxSecondUnit.Checked;
        }


        #endregion
        #region プライベート イベント処理
        /// <summary>
        /// バインド対象のFonntSize値の変更
        /// numUpDownX,numUpDownY,numUpDownW,numUpDownH
        /// </summary>
        private void OnLocationSizeChanged(object sender, EventArgs e)
        {
            // Handles the X, Y, W and H boxes. Edits that would run off the screen revert to
            // countDownType; accepted ones move the preview object without going through
            // SaveToCountDownType.
            if (updating || GobalData.IsChangeLanguage)
            {
                return;
            }
            // With screen width 128, x 10 and w 64 pass (74 ≤ 128). x 100 with w 64 fails, and
            // both boxes revert.
            if ((int)numUpDownX.Value + (int)numUpDownW.Value > screenInfo.Obj.w)
            {
                numUpDownX.Value = countDownType.x;
                numUpDownW.Value = countDownType.w;
            }
            else
            {
                countDownType.x = (int)numUpDownX.Value;
                countDownType.w = (int)numUpDownW.Value;
            }
            if ((int)numUpDownY.Value + (int)numUpDownH.Value > screenInfo.Obj.h)
            {
                numUpDownY.Value = countDownType.y;
                numUpDownH.Value = countDownType.h;
            }
            else
            {
                countDownType.y = (int)numUpDownY.Value;
                countDownType.h = (int)numUpDownH.Value;
            }
            // The preview takes corner coordinates. For x 10, y 0, w 64 and h 16 it receives 10,
            // 0, 74, 16.
            LedScreen.MoveObj(screenInfo.DisplayKey, countDownType.x, countDownType.y, countDownType.x + countDownType.w, countDownType.y + countDownType.h);
            GobalData.MainForm.programSaved = false;
        }

        /// <summary>
        /// バインディングの一部のオブジェクトで変更イベント
        /// comboBoxFontName,ChkCustomText,txtBoxCustomText,txtBoxDayUnit,txtBoxHourUnit,
        /// txtBoxMinuteUnit,txtBoxSecondUnit,uDpickerTargetTime,uDpickerTargetDate,
        /// chkBoxAdd,chkBoxDisplayunit,chkBoxDayUnit,chkBoxHourUnit,chkBoxMinuteUnit,chkBoxSecondUnit
        /// </summary>
        private void OnControllerChanged(object sender, EventArgs e)
        {
            // Shared by the font name, unit text boxes, Accumulation and Display Unit; each saves
            // everything unless updating.
            if (updating)
            {
                return;
            }
            SaveToCountDownType();
        }
        /// <summary>
        /// バインディングフォントサイズの値を変更する
        /// numUpDownFontSize
        /// </summary>
        private void OnFontSizeChanged(object sender, EventArgs e)
        {
            // Font size changes save everything unless updating.
            if (updating)
            {
                return;
            }
            SaveToCountDownType();
        }
        /// <summary>
        /// カラーコンビネーションボックスのバインディング（カラーフォント、カスタムフォント）で、色の変更イベント
        /// colorComboBoxFontcolor,colorComboBoxCustomfontcolor
        /// </summary>
        private void OnColorChanged(object sender, EventArgs e)
        {
            // Both color boxes report through Click; each click saves everything unless updating.
            if (updating)
            {
                return;
            }
            SaveToCountDownType();
        }

        /// <summary>
        /// 太字をバインディングします( Bold)
        /// btnBold
        /// </summary>
        private void btnBold_Click(object sender, EventArgs e)
        {
            // The font buttons do not test updating; SaveToCountDownType still returns unless this
            // view is the selected property view.
            fontBold = !fontBold;
            SaveToCountDownType();
        }
        /// <summary>
        /// 斜字体をバインドします( Italic)
        /// btnItalic
        /// </summary>
        private void btnItalic_Click(object sender, EventArgs e)
        {
            fontItalic = !fontItalic;
            SaveToCountDownType();
        }
        /// <summary>
        /// バインド下線( Underline)
        /// btnUnderLine
        /// </summary>
        private void btnUnderLine_Click(object sender, EventArgs e)
        {
            fontUnderLine = !fontUnderLine;
            SaveToCountDownType();
        }
        /// <summary>
        /// ビンドは置きます
        /// btnAlignLeft
        /// </summary>
        private void btnAlignLeft_Click(object sender, EventArgs e)
        {
            // Alignment codes used on save and by UpdateFontBtnFlatStyle: 0 left, 1 center, 2
            // right.
            fontAlignment = 0;
            SaveToCountDownType();
        }
        /// <summary>
        /// バインド中央の配置
        /// btnAlignCenter
        /// </summary>
        private void btnAlignCenter_Click(object sender, EventArgs e)
        {
            fontAlignment = 1;
            SaveToCountDownType();
        }
        /// <summary>
        /// バインド右端対位
        /// btnAlignRight
        /// </summary>
        private void btnAlignRight_Click(object sender, EventArgs e)
        {
            fontAlignment = 2;
            SaveToCountDownType();
        }
        /// <summary>
        /// 透明度の変更処理
        /// </summary>
        /// <param name="alpha"></param>
        internal void OnAlphaChange(int alpha)
        {
            // Stores the alpha as a percentage and sends it to the preview as a fraction, so 75
            // becomes 0.75. It does not test updating.
            try
            {
                countDownType.transparency = alpha;
                LedScreen.ChangeAlpha(screenInfo.DisplayKey, (float)(countDownType.transparency / 100.00));
                GobalData.MainForm.programSaved = false;
            }
            catch (System.Exception er)
            {
                logger.ErrorFormat("OnAlphaChange >> ERROR>{0:s}", er.Message);
            }
        }

        /// <summary>
        /// バインディングの日、時間、分と秒との間の一部の対影響力コントローラの変更
        /// chkBoxDayUnit，chkBoxHourUnit，chkBoxMinuteUnit，chkBoxSecondUnit
        /// </summary>
        private void chkBoxDayUnit_CheckedChanged(object sender, EventArgs e)
        {
            // At least one of the four units stays checked. Clearing the last one checks the
            // sender again; that nested CheckedChanged saves, and this outer call then saves a
            // second time.
            if (!chkBoxDayUnit.Checked && !chkBoxHourUnit.Checked && !chkBoxMinuteUnit.Checked && !chkBoxSecondUnit.Checked)
            {
                ((CheckBox)sender).Checked = true;
            }
            OnFixedtextCheckedChanged(sender, e);


        }
        /// <summary>
        /// バインドターゲットの日付の変更
        /// </summary>
        private void OnDateTimePickerTargetDateValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Returns when no node is bound yet, during a language change, or while updating.
                if ((countDownType == null) || GobalData.IsChangeLanguage || updating)
                {
                    return;
                }
                // The target is built from the date picker's date and the time picker's time of
                // day. time_flag is 1 when the target is already past the local clock and 0
                // otherwise.
                DateTime now = new DateTime(@dateTimePickerTargetdate.Value.Year,
                                     dateTimePickerTargetdate.Value.Month, dateTimePickerTargetdate.Value.Day,
                                     dateTimePickerTargettime.Value.Hour, dateTimePickerTargettime.Value.Minute, dateTimePickerTargettime.Value.Second);
                if (now < System.DateTime.Now)
                {
                    countDownType.time_flag = 1;
                }
                else
                {
                    countDownType.time_flag = 0;
                }
                countDownType.target_date = dateTimePickerTargetdate.Value.Year + "-" + dateTimePickerTargetdate.Value.Month + "-" + dateTimePickerTargetdate.Value.Day;
                SaveToCountDownType();
            }
            catch (Exception er)
            {
                logger.ErrorFormat("OnDateTimePickerTargetDateValueChanged >> ERROR>{0:s}", er.Message);
            }
        }
        /// <summary>
        /// バインディングターゲット-時計の変更
        /// </summary>
        private void OnDateTimePickerTargetTimeValueChanged(object sender, EventArgs e)
        {
            try
            {
                if ((countDownType == null) || GobalData.IsChangeLanguage || updating)
                {
                    return;
                }
                // Same past-or-future test as for the date picker, so either picker can flip
                // time_flag.
                DateTime now = new DateTime(dateTimePickerTargetdate.Value.Year, dateTimePickerTargetdate.Value.Month, dateTimePickerTargetdate.Value.Day, dateTimePickerTargettime.Value.Hour, dateTimePickerTargettime.Value.Minute, dateTimePickerTargettime.Value.Second);
                if (now < System.DateTime.Now)
                {
                    countDownType.time_flag = 1;
                }
                else
                {
                    countDownType.time_flag = 0;
                }
                countDownType.target_time = dateTimePickerTargetdate.Value.Year + "-" + dateTimePickerTargetdate.Value.Month + "-" + dateTimePickerTargetdate.Value.Day + " " + dateTimePickerTargettime.Value.Hour + ":" + dateTimePickerTargettime.Value.Minute + ":" + dateTimePickerTargettime.Value.Second;
                SaveToCountDownType();
            }
            catch (Exception er)
            {
                logger.ErrorFormat("OnDateTimePickerTargetTimeValueChanged >> ERROR>{0:s}", er.Message);
            }
        }
        /// <summary>
        /// バインドされたボタンオプションは、矩形ディスプレイイベント設定
        /// radioBtnSingleLine,radioBtnMultiLine
        /// /// </summary>
        private void OnFixedtextCheckedChanged(object sender, EventArgs e)
        {
            // Radio buttons, the Custom text checkbox, its text box and the unit checkboxes end
            // here. Each saves everything unless updating or during a language change.
            if (GobalData.IsChangeLanguage || updating)
            {
                return;
            }
            SaveToCountDownType();
        }
        /// <summary>
        /// 名前変更イベント（テクスチャ）
        /// txtBoxName
        /// </summary>
        private void OnNameTextChange(object sender, EventArgs e)
        {
            // An empty name is ignored, so the tree keeps the last non-empty name. This handler
            // also runs while Config sets the name, keeping the tree text in step.
            if (string.IsNullOrEmpty(txtBoxName.Text))
            {
                return;
            }
            countDownType.name = txtBoxName.Text;
            // Writes to the tree's currently selected node, which is taken to be this area's node.
            GobalData.MainForm.LeftView.treePanelView.programTreeView.SelectedNode.Text = countDownType.name;
        }

        /// <summary>
        /// バインドのチェックボックス"ボーダー"を表示しています。
        /// </summary>
        /// <param name="sender"></param>
        private void OnBorderChecked(object sender, EventArgs e)
        {
            try
            {
                // Turns the preview border on or off, stores broder_enable, and reloads the size
                // the preview adjusts to.
                if (updating)
                {
                    return;
                }
                // Held true so the W and H assignments below do not trigger OnLocationSizeChanged.
                updating = true;
                borderStyleCmb.Enabled = borderCheckBox.Checked;
                styleSizeCmb.Enabled = borderCheckBox.Checked;
                borderSpeedCmb.Enabled = borderCheckBox.Checked;
                borderEffectsCmb.Enabled = borderCheckBox.Checked;
                if (borderCheckBox.Checked)
                {
                    LedScreen.EnableBolderObj(screenInfo.DisplayKey, 1);
                    timeNode.Obj.broder_enable = 1;
                    // As in Config, the speed box is disabled for effects 62 and 65.
                    int effectType = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(borderEffectsCmb.SelectedItem.ToString(), 3);
                    if (effectType == 62 || effectType == 65)
                    {
                        borderSpeedCmb.Enabled = false;
                    }
                    else
                    {
                        borderSpeedCmb.Enabled = true;
                    }
                }
                else
                {
                    LedScreen.EnableBolderObj(screenInfo.DisplayKey, 0);
                    timeNode.Obj.broder_enable = 0;
                }
                int width = timeNode.Obj.w;
                int height = timeNode.Obj.h;
                // The border changes the adjusted area size, so the size is read back into the
                // node and the boxes.
                LedScreen.GetAdjustSize(screenInfo.DisplayKey, timeNode.Obj.unique_identifier, ref width, ref height);
                timeNode.Obj.w = width;
                timeNode.Obj.h = height;
                numUpDownW.Value = width;
                numUpDownH.Value = height;
                updating = false;
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                updating = false;
                logger.ErrorFormat("OnBorderChecked >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Switches the border image to the chosen style, caching a scaled strip for the current
        /// width.
        /// </summary>
        private void OnBroderStyleChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                updating = true;
                string strPath = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\" + "M" + borderStyleCmb.Text;
                // Same fixed-width rule as in Config: styles after index 15, except the last item,
                // force width 8.
                if ((borderStyleCmb.SelectedIndex > 15) && (borderStyleCmb.SelectedIndex != borderStyleCmb.Items.Count - 1))
                {
                    styleSizeCmb.Enabled = false;
                    // updating is true here, so OnBroderStyleSizeChanged does not run and border_w
                    // is set directly.
                    styleSizeCmb.SelectedIndex = 7;
                    selectBroderUnit.border_w = 8;
                }
                else
                {
                    styleSizeCmb.Enabled = true;
                }
                string convertedName = borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                if (!System.IO.File.Exists(AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\" + "M" + convertedName))
                {
                    //将原图片变为 边框条大小的尺寸
                    Bitmap newBitmap = FormPublicMethod.OnConvertPicture(strPath, new Size(64, selectBroderUnit.border_w), 0);
                    newBitmap.Save((AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\" + "M" + convertedName).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                    newBitmap.Dispose();
                    newBitmap = null;
                }
                LedScreen.SetBolder(screenInfo.DisplayKey, AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\" + "M" + convertedName, "");
                // The unit keeps the source image path; the preview gets the cached scaled copy.
                selectBroderUnit.file_path = strPath;
                updating = false;
                GobalData.MainForm.programSaved = false;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBroderStyleChanged >> ERROR>{0:s}", ex.Message);
                updating = false;
            }
        }

        private void OnBroderStyleSizeChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                updating = true;
                // The width is index + 1. Index 2 gives width 3 and cache file M<style>_3.
                selectBroderUnit.border_w = styleSizeCmb.SelectedIndex + 1;
                string strPath = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\" + "M" + borderStyleCmb.Text;
                string convertedName = borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                if (!System.IO.File.Exists(AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\" + "M" + convertedName))
                {
                    //将原图片变为 边框条大小的尺寸
                    Bitmap newBitmap = FormPublicMethod.OnConvertPicture(strPath, new Size(64, selectBroderUnit.border_w), 0);
                    newBitmap.Save((AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\" + "M" + convertedName).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                    newBitmap.Dispose();
                    newBitmap = null;
                }
                LedScreen.SetBolder(screenInfo.DisplayKey, AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\" + "M" + convertedName, "");
                updating = false;
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBroderStyleSizeChanged >> ERROR>{0:s}", ex.Message);
                updating = false;
            }
        }

        private void OnBroderEffectsChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                updating = true;
                string effectName = borderEffectsCmb.SelectedItem.ToString();
                int effectType = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(effectName, 3);
                // The preview gets the raw effect index and the speed as index + 1 + 8, while the
                // unit below stores the remapped index.
                LedScreen.ChangeBolder(screenInfo.DisplayKey, borderSpeedCmb.SelectedIndex + 1 + 8, 4, effectType);
                if (effectType == 65)
                {
                    selectBroderUnit.display_effects = 62;
                }
                else if (effectType == 66)
                {
                    selectBroderUnit.display_effects = 63;
                }
                else if (effectType == 67)
                {
                    selectBroderUnit.display_effects = 64;
                }
                else
                {
                    selectBroderUnit.display_effects = effectType;
                }
                // Grade 0 only for 62 to 64 picked directly. The remapped 65 to 67 get grade 4,
                // which is how Config restores them.
                if (effectType == 62 || effectType == 63 || effectType == 64)
                {
                    selectBroderUnit.flicker_grade = 0;
                }
                else
                {
                    selectBroderUnit.flicker_grade = 4;
                }
                if (effectType == 62 || effectType == 65)
                {
                    borderSpeedCmb.Enabled = false;
                }
                else
                {
                    borderSpeedCmb.Enabled = true;
                }
                updating = false;
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBroderEffectsChanged >> ERROR>{0:s}", ex.Message);
                updating = false;
            }
        }

        private void OnBroderSpeedChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                updating = true;
                string effectName = borderEffectsCmb.SelectedItem.ToString();
                int effectType = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(effectName, 3);
                // The preview gets the speed plus 9 (index 0 becomes 9); the unit stores the plain
                // 1-to-8 speed.
                LedScreen.ChangeBolder(screenInfo.DisplayKey, borderSpeedCmb.SelectedIndex + 1 + 8, 4, effectType);
                selectBroderUnit.display_speed = borderSpeedCmb.SelectedIndex + 1;
                updating = false;
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBroderSpeedChanged >> ERROR>{0:s}", ex.Message);
                updating = false;
            }
        }

        private void OnBorderStyleDrawItem(object sender, DrawItemEventArgs e)
        {
            try
            {
                // Owner-draws a style item: the image at the same index in imageList, then the
                // name just right of the image (64 pixels, from ImageSize).
                Graphics g = e.Graphics;
                Rectangle rect = e.Bounds;
                Size size = imageList.ImageSize;
                // The text font is the default font of a new FontDialog.
                System.Windows.Forms.FontDialog dialog = new System.Windows.Forms.FontDialog();
                Font font = dialog.Font;
                // A negative index comes with an empty row, so nothing is drawn.
                if (e.Index >= 0)
                {
                    string n = (string)borderStyleCmb.Items[e.Index];
                    StringFormat sf = new StringFormat();
                    sf.Alignment = StringAlignment.Near;

                    if (e.State == (DrawItemState.NoAccelerator | DrawItemState.NoFocusRect))
                    {
                        imageList.Draw(e.Graphics, rect.Left, rect.Top, e.Index);    //加载图像
                        e.Graphics.DrawString(n, font, new SolidBrush(Color.Black), rect.Left + size.Width, rect.Top);            //绘制文本
                        e.DrawFocusRectangle();
                    }
                    else
                    {
                        imageList.Draw(e.Graphics, rect.Left, rect.Top, e.Index);
                        e.Graphics.DrawString(n, font, new SolidBrush(Color.Black), rect.Left + size.Width, rect.Top);
                        e.DrawFocusRectangle();
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBorderStyleDrawItem >> ERROR>{0:s}", ex.Message);
            }
        }

        private void InitBroderDisplayEffects()
        {
            try
            {
                updating = true;
                // Effect names are added in dictionary order and translated, so combo indices
                // follow that order; Config's default effect is index 2.
                borderEffectsCmb.Items.Clear();
                int key = 0;
                string effectName = "";
                foreach (System.Collections.Generic.KeyValuePair<int, string> pair in GobalData.BorderDisplayEffects)
                {
                    key = pair.Key;
                    effectName = GobalData.allcatalog.GetString(pair.Value);
                    borderEffectsCmb.Items.Add(effectName);
                }
                updating = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("InitBroderDisplayEffects >> ERROR>{0:s}", ex.Message);
            }
        }

        private void InitBroderSpeed()
        {
            // Speed and width combos both list 1 to 8, so item index i stands for value i + 1.
            borderSpeedCmb.Items.Clear();
            for (int i = 1; i <= 8; i++)
            {
                borderSpeedCmb.Items.Add(i);
            }
            styleSizeCmb.Items.Clear();
            for (int i = 1; i <= 8; i++)
            {
                styleSizeCmb.Items.Add(i);
            }
        }

        private void InitBorderStyle()
        {
            try
            {
                // Item i and image i are added together, so OnBorderStyleDrawItem can draw by
                // index. GobalData.BroderImages must hold at least as many images as there are
                // style names, or the exception is logged and the lists stay partly filled.
                borderStyleCmb.Items.Clear();
                imageList.Images.Clear();
                for (int i = 0; i < GobalData.MainForm.LeftView.treePanelView.BroderStrs.Count; i++)
                {
                    borderStyleCmb.Items.Add(GobalData.MainForm.LeftView.treePanelView.BroderStrs[i]);
                    imageList.Images.Add(GobalData.BroderImages[i]);
                }
            }
            catch (System.Exception e)
            {
                logger.ErrorFormat("InitBorderStyle >> ERROR>{0:s}", e.Message);
            }
        }
        #endregion
    }
}
