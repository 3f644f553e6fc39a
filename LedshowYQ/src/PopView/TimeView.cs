/*
 * Edits one clock area of an LED program: it shows the area's TimeType in the controls, pushes
 * changes to the LedScreen preview, and keeps one colourful-border unit in step with the area.
 * Config must run first, because it sets timeType, screenInfo, pin, broderNode and
 * selectBroderUnit, which every handler uses. Control events pass through handlers that return
 * while the shared updating flag is true. Time and text edits go through SaveToTimeType, which
 * rebuilds a TimeAreaData struct, copies it to unmanaged memory and sends it to the display.
 * Border edits change selectBroderUnit and call the LedScreen border functions directly. Every
 * accepted edit sets the main form's programSaved to false.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using log4net;
using Alrerel.DynamicallyPre;
using Alrerel.Xml;
using Ledshow.Controller;
using static Alrerel.DynamicallyPre.LedAreaInfo;
using LedshowYQ.Utils;
using LedshowYQ.UtilsView;
using LedshowYQ.Model;
using Alrerel.Utils.Helper;

namespace LedshowYQ.PopView
{
    public partial class TimeView : UserControl
    {
        /// <summary>
        /// Shared by all instances; every catch block below logs only the exception message, not
        /// the stack trace.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(typeof(TimeView));

        /// <summary>
        /// Takes the tree panel that owns this view; SaveToTimeType later checks that panel's
        /// SelectedPropView before writing anything.
        /// </summary>
        public TimeView(TreePanelView treePanelView)
        {
            try
            {
                // Must run first: the localizer walks the controls this creates, and the store it
                // fills holds their original texts.
                this.InitializeComponent();
                // The view is localized twice. The first pass runs under the "en" culture. Revert
                // then restores the texts kept in store, and the second pass runs under the
                // current language, so the second pass sets the texts that stay.
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
                GNU.Gettext.WinForms.Localizer.Revert(this, store);
                GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);
                // The stored language name uses '_' and the culture name needs '-', so "zh_CN"
                // becomes "zh-CN" before CultureInfo parses it.
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                GNU.Gettext.WinForms.Localizer.Revert(this, store);
                GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);

                this.treePanelView = treePanelView;
                // updating is still true when the constructor ends, and also after an error. Every
                // handler guarded by it ignores control events until Config reaches its end and
                // clears it.
                updating = true;
                // Fills the style names and the image list at the same indices.
                // OnBorderStyleDrawItem depends on this, because it draws image e.Index beside
                // item e.Index.
                InitBorderStyle();
                InitBroderSpeed();
                updating = true;
            }
            catch (Exception ex)
            {
                updating = true;
                // The exception is logged and not rethrown, so the caller still gets a view whose
                // lists may be only partly filled.
                logger.ErrorFormat("TimeView >> ERROR>{0:s}", ex.Message);
            }

        }

        /// <summary>
        /// Loads one time node into the controls and the preview. node.Parent must be a
        /// ProgramInfoNode, because of the cast below. Any exception skips the rest, is logged, and
        /// clears updating.
        /// </summary>
        public void Config(TimeNode node, ScreenNode screenInfo)
        {
            try
            {
                // Keeps every programmatic Value, Checked and SelectedIndex change below from
                // running the handlers that write back to the model.
                updating = true;
                logger.Info("config: " + GobalData.CurrentLanguage);
                // 切换语言
                try
                {
                    // Language is reapplied on each call inside its own try, so a localization
                    // failure is logged and loading goes on.
                    System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                    GNU.Gettext.WinForms.Localizer.Revert(this, store);
                    GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);
                }
                catch (Exception ex)
                {
                    logger.ErrorFormat("Config >> ERROR>{0:s}", ex.Message);
                }
                logger.Info("config 1: " + GobalData.CurrentLanguage);
                this.timeNode = node;
                this.timeType = node.Obj;
                this.screenInfo = screenInfo;
                // A direct cast: a parent of another type throws here, and the outer catch skips
                // the whole load.
                this.pin = ((ProgramInfoNode)node.Parent);

                // Switches the middle preview pane: the video display is turned off and the
                // picture display is turned on, with this view passed along.
                GobalData.MainForm.MiddleView.OnIsShowVideo(false, null);
                GobalData.MainForm.MiddleView.OnIsShowPictrue(true, this);

                //屏幕状态
                shareProgramLabel.Text = pin.Obj.program_share ? GobalData.allcatalog.GetString("The program sharing has been locked, for editing,Please right click to cancel sharing") : "";
                // A shared program locks the whole control and shows the translated notice;
                // otherwise the label is emptied and editing is allowed.
                Enabled = pin.Obj.program_share ? false : true;

                // The border settings are offered only for screens using Protocol_Second.
                if (this.screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    borderGroupBox.Visible = true;
                }
                else
                {
                    borderGroupBox.Visible = false;
                }

                updating = true;
                // The date, week and time format lists, the effect list and the font list are
                // refilled only on the first load or after a language change. On later calls the
                // items already in the lists are reused.
                if (GobalData.IsFirstInitTime || GobalData.IsChangeLanguage)
                {
                    InitYMDHMSWeek();
                    InitBroderDisplayEffects();
                    InitTimeFontName();
                }
                GobalData.IsFirstInitTime = false;

                // On Protocol_Second screens rotated by 90 or 270 degrees, the screen's w and h
                // swap roles. X and width are then bounded by h, and Y and height by w. Example: a
                // 128x64 screen rotated 90 degrees allows X up to 64 and Y up to 128.
                if ((this.screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second) && ((this.screenInfo.Obj.screen_rotation == ScreenRotationState.CLOCKWISE_CIRCUMFERENTIAL_ANGLE90)
                         || (this.screenInfo.Obj.screen_rotation == ScreenRotationState.CLOCKWISE_CIRCUMFERENTIAL_ANGLE270)))
                {
                    numUpDownX.Maximum = screenInfo.Obj.h;
                    numUpDownY.Maximum = screenInfo.Obj.w;

                    numUpDownW.Maximum = screenInfo.Obj.h;
                    numUpDownH.Maximum = screenInfo.Obj.w;

                    // An area that overruns an axis is reset on that axis to start at 0 and span
                    // the whole length. Example: rotated, h=64, x=40, w=40 gives 80 > 64, so x
                    // becomes 0 and w becomes 64.
                    if ((timeType.x + timeType.w) > screenInfo.Obj.h)
                    {
                        timeType.x = 0;
                        timeType.w = screenInfo.Obj.h;
                    }
                    if ((timeType.y + timeType.h) > this.screenInfo.Obj.w)
                    {
                        timeType.y = 0;
                        timeType.h = this.screenInfo.Obj.w;
                    }
                }
                else
                {
                    numUpDownX.Maximum = screenInfo.Obj.w;
                    numUpDownY.Maximum = screenInfo.Obj.h;

                    numUpDownW.Maximum = screenInfo.Obj.w;
                    numUpDownH.Maximum = screenInfo.Obj.h;
                    // The same reset for unrotated screens. Example: w=128, x=100, w=50 gives 150
                    // > 128, so x becomes 0 and w becomes 128.
                    if ((timeType.x + timeType.w) > screenInfo.Obj.w)
                    {
                        timeType.x = 0;
                        timeType.w = screenInfo.Obj.w;
                    }
                    if ((timeType.y + timeType.h) > this.screenInfo.Obj.h)
                    {
                        timeType.y = 0;
                        timeType.h = this.screenInfo.Obj.h;
                    }
                }
                //是否是分屏
                if ((timeType.window_type == (int)WindowType.DRAW_CHIP) )
                {
                    // For a DRAW_CHIP area, loading stops after the maxima and the clamping. No
                    // control values are filled, updating stays true, and no border lookup or
                    // preview refresh takes place.
                    return;
                }

                // OnNameTextChange is not guarded by updating, so this assignment also renames the
                // selected tree node when the name is not empty.
                txtBoxName.Text = timeType.name;
                updating = true;
                // The clamping above keeps x, y, w and h within the maxima just set. A value
                // outside a control's Minimum and Maximum would throw and end in the outer catch.
                numUpDownX.Value = timeType.x;
                numUpDownY.Value = timeType.y;

                //宽高
                updating = true;
                numUpDownW.Value = timeType.w;
                numUpDownH.Value = timeType.h;

                // Enable flags are ints, turned into strings and then into bools by the helper.
                // Formats are stored as index strings, so "2" selects the third entry. The index
                // must lie within the list that InitYMDHMSWeek filled.
                chkBoxDate.Checked = FormPublicMethod.OnConvertStringToBool(Convert.ToString(timeType.ymd_enable));
                comboBoxDate.SelectedIndex = Convert.ToInt32(timeType.ymd_format);
                colorComboBoxDate.SelectColor = GlobalHelper.OnConvertStringToColor(timeType.ymd_color);

                chkBoxWeek.Checked = FormPublicMethod.OnConvertStringToBool(Convert.ToString(timeType.week_enable));
                comboBoxWeek.SelectedIndex = Convert.ToInt32(timeType.week_format);
                colorComboBoxWeek.SelectColor = GlobalHelper.OnConvertStringToColor(timeType.week_color);

                chkBoxTime.Checked = FormPublicMethod.OnConvertStringToBool(Convert.ToString(timeType.time_enable));
                comboBoxTime.SelectedIndex = Convert.ToInt32(timeType.time_format);
                colorComboBoxTime.SelectColor = GlobalHelper.OnConvertStringToColor(timeType.time_color);

                // If display_style matches neither ONLY_ONELINE nor MULTI_LINE, both radio buttons
                // are left unchecked.
                this.radioBtnSingle.Checked = (timeType.display_style == (int)DisplayStyle.ONLY_ONELINE) ? true : false;
                this.radioBtnMultiline.Checked = (timeType.display_style == (int)DisplayStyle.MULTI_LINE) ? true : false;

                //时间字体
                SystemFontsInfo fInfo = FormPublicMethod.OnGetSystemPathForFontName(timeType.font);
                // The stored font name is looked up as a SystemFontsInfo item. When no item
                // matches, SelectedIndex stays below zero and the first font is chosen, and that
                // name is written back so the model matches what is shown.
                comboBoxFontName.SelectedItem = fInfo;

                if (comboBoxFontName.SelectedIndex < 0)
                {
                    comboBoxFontName.SelectedIndex = 0;
                }
                timeType.font = comboBoxFontName.SelectedItem.ToString();

                // numUpDownFontSize has a Minimum of 7 and the default Maximum of 100, so
                // font_size must lie in that range.
                numUpDownFontSize.Value = timeType.font_size;
                // Bold, italic, underline and alignment are kept in fields instead of controls.
                // The tool-strip buttons are plain click buttons whose handlers toggle or set
                // these fields.
                fontBold = FormPublicMethod.OnConvertInt32ToBool(timeType.font_bold);
                fontItalic = FormPublicMethod.OnConvertInt32ToBool(timeType.font_italic);
                fontUnderLine = FormPublicMethod.OnConvertInt32ToBool(timeType.font_underline);
                fontAlignment = timeType.font_alignment;

                updating = true;
                //时差
                int combat_day = 0;
                // combat_day is a string. Text that does not parse, such as "abc", shows as 0, and
                // "3" shows as 3.
                if (Int32.TryParse(timeType.combat_day, out combat_day))
                    numUpDownTimeDiffDay.Value = combat_day;
                else
                    numUpDownTimeDiffDay.Value = 0;
                // Seconds, hours and minutes outside the controls' ranges are shown as 0 instead
                // of throwing. Example: timediff_hour 25 shows as 0 and timediff_min 30 stays 30.
                numUpDownTimeDiffSecond.Value = (timeType.combat_time >= 0 && timeType.combat_time <= 59) ? timeType.combat_time : 0;
                // timediff_flag indexes the two items "-" (0) and "+" (1) that the designer adds.
                comboBoxTimeDiff.SelectedIndex = timeType.timediff_flag;
                numUpDownTimeDiffHour.Value = (timeType.timediff_hour >= 0 && timeType.timediff_hour <= 23) ? timeType.timediff_hour : 0;
                numUpDownTimeDiffMinute.Value = (timeType.timediff_min >= 0 && timeType.timediff_min <= 59) ? timeType.timediff_min : 0;

                //自定义文字
                chkBoxCustomText.Checked = FormPublicMethod.OnConvertStringToBool(Convert.ToString(timeType.dispaly_fixed_text));
                // The custom text and its colour are loaded even when the check box is off;
                // UpdateControlEnable only greys them out.
                txtBoxCustomText.Text = timeType.fixed_text;
                colorComboBoxCustomerText.SelectColor = GlobalHelper.OnConvertStringToColor(timeType.fixed_text_color);

                // Hands the area's transparency to the middle view; later changes come back
                // through OnAlphaChange.
                GobalData.MainForm.MiddleView.AlphaValue = timeType.transparency;

                // Syncs the enabled state of each format, colour and text control with its check
                // box before the border section runs.
                UpdateControlEnable();
                //彩色边框
                updating = true;
                // All four border combos follow broder_enable; when it is 0 they stay disabled,
                // whatever effect is chosen below.
                borderCheckBox.Checked= FormPublicMethod.OnConvertStringToBool(timeNode.Obj.broder_enable.ToString());
                borderStyleCmb.Enabled = borderCheckBox.Checked;
                styleSizeCmb.Enabled = borderCheckBox.Checked;
                borderSpeedCmb.Enabled = borderCheckBox.Checked;
                borderEffectsCmb.Enabled = borderCheckBox.Checked;
                // The border node is found by matching its association_panel to this time node's
                // unique_identifier, and the first match wins. broderNode is cleared first, so a
                // node found for an earlier area is not reused when none matches now.
                broderNode = null;
                for (int i = 0; i < pin.Children.Count; i++)
                {
                    if (pin.Children[i] is BroderNode)
                    {
                        BroderNode bn = (BroderNode)pin.Children[i];
                        if (bn.Obj.association_panel.Equals(timeNode.Obj.unique_identifier))
                        {
                            broderNode = bn;
                            break;
                        }
                    }
                }
                // An existing border unit is edited in place; only the first unit in broder_unit
                // is used.
                if (broderNode != null && broderNode.Obj.broder_unit != null && broderNode.Obj.broder_unit.Count > 0)
                {
                    this.selectBroderUnit = broderNode.Obj.broder_unit[0];

                    // The style item is found from the file name with its extension dropped and
                    // "M" removed. A path ending in "M12" plus an extension selects item "12".
                    string borderStyleName = Path.GetFileNameWithoutExtension(selectBroderUnit.file_path);
                    borderStyleCmb.SelectedItem = borderStyleName.Replace("M", "");

                    string nameStr = "";
                    // A stored flicker_grade other than 0 means the saved effect is a flicker
                    // variant. The list shows the flicker name of the matching quick, slow or
                    // sleep effect; any other effect is shown under its own name.
                    if (selectBroderUnit.flicker_grade != 0)
                    {
                        switch (selectBroderUnit.display_effects)
                        {
                            case (int)DisplayEffect.DISPLAY_EFFECTS_QUICK:
                                nameStr = (UtiltsHelper.OnDisplayEffectIndexGetEffectName(((int)SpecialDisplayEffect.DISPLAY_EFFECTS_FLICKERQUICK), (int)BorderOrPicture.BORDER)); break;
                            case (int)DisplayEffect.DISPLAY_EFFECTS_SLOW:
                                nameStr = (UtiltsHelper.OnDisplayEffectIndexGetEffectName(((int)SpecialDisplayEffect.DISPLAY_EFFECTS_FLICKERSLOW), (int)BorderOrPicture.BORDER)); break;
                            case (int)DisplayEffect.DISPLAY_EFFECTS_SLEEP:
                                nameStr = (UtiltsHelper.OnDisplayEffectIndexGetEffectName(((int)SpecialDisplayEffect.DISPLAY_EFFECTS_FLICKERSLEEP), (int)BorderOrPicture.BORDER)); break;
                            default:
                                nameStr = UtiltsHelper.OnDisplayEffectIndexGetEffectName(selectBroderUnit.display_effects, (int)BorderOrPicture.BORDER); break;
                        }
                    }
                    else
                    {
                        nameStr = UtiltsHelper.OnDisplayEffectIndexGetEffectName(selectBroderUnit.display_effects, (int)BorderOrPicture.BORDER);
                    }
                    // The effect list holds translated names, so the name is translated before it
                    // is matched against the items.
                    borderEffectsCmb.SelectedItem = GobalData.allcatalog.GetString(nameStr);
                    // Speed and width are stored 1-based and shown 0-based: display_speed 5
                    // selects index 4, and border_w 4 selects index 3.
                    borderSpeedCmb.SelectedIndex = selectBroderUnit.display_speed-1;
                    styleSizeCmb.SelectedIndex = selectBroderUnit.border_w-1;
                    // A texture width of zero or below is replaced by 64, the width used for every
                    // converted border image.
                    selectBroderUnit.texture_w = (selectBroderUnit.texture_w <= 0)? 64: selectBroderUnit.texture_w;
                    string borderFilePath = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\" +"M"+borderStyleCmb.Text;
                    // Styles from index 16 up to the second-to-last item lock the width to 8:
                    // styleSizeCmb is disabled and set to index 7. With 20 styles, indices 16 to
                    // 18 are locked, and indices 0 to 15 and 19 are free.
                    if ((borderStyleCmb.SelectedIndex > 15)
                        && borderStyleCmb.SelectedIndex != borderStyleCmb.Items.Count - 1)
                    {
                        styleSizeCmb.Enabled = false;
                        styleSizeCmb.SelectedIndex = 7;
                        selectBroderUnit.border_w = 8;
                    }
                    else
                    {
                        styleSizeCmb.Enabled = true;
                    }
                    
                    // Quick effects, plain or flicker, disable the speed combo. This only applies
                    // while the border is on, since otherwise all four combos are already
                    // disabled.
                    if (borderCheckBox.Checked)
                    {
                        if (selectBroderUnit.display_effects == (int)SpecialDisplayEffect.DISPLAY_EFFECTS_FLICKERQUICK ||
                            selectBroderUnit.display_effects == (int)DisplayEffect.DISPLAY_EFFECTS_QUICK)
                        {
                            borderSpeedCmb.Enabled = false;
                        }
                        else
                        {
                            borderSpeedCmb.Enabled = true;
                        }
                    } 
                    // Converted images are cached as image\border\convert\M<style>_<width> under
                    // the app directory. Style "3" at width 4 becomes "M3_4", and the file is
                    // built once by scaling the source to 64 by border_w.
                    string convertedName = borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                    if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\" + "M" + convertedName))
                    {
                        Bitmap convertImage = FormPublicMethod.OnConvertPicture(borderFilePath, new Size(64, selectBroderUnit.border_w), 0);//0: 上
                        // Backslashes are turned into the platform's directory separator before
                        // saving.
                        convertImage.Save((AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\" + "M" + convertedName).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                        // The bitmap is disposed right after saving so its GDI handle is released
                        // before the display reads the file.
                        convertImage.Dispose();
                        convertImage = null;
                    }
                    
                    // Points the preview at the cached converted image of the selected style and
                    // width.
                    LedScreen.SetBolder(screenInfo.DisplayKey, AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\" + "M" + convertedName, "");
                }
                else
                {
                    // With no existing unit, a default unit is built: style 0, effect index 2,
                    // speed index 4 (speed 5) and size index 3 (width 4).
                    BroderUnitType broderUnit = new BroderUnitType();

                    // updating is still true, so these SelectedIndex changes do not run the border
                    // handlers.
                    borderStyleCmb.SelectedIndex = 0;
                    borderEffectsCmb.SelectedIndex = 2;
                    borderSpeedCmb.SelectedIndex = 4;
                    styleSizeCmb.SelectedIndex = 3;

                    string borderFilePath = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\" +"M"+borderStyleCmb.Text;
                    int displayEffectIndex = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(borderEffectsCmb.SelectedItem.ToString(), (int)BorderOrPicture.BORDER);

                    broderUnit.border_w = styleSizeCmb.SelectedIndex + 1;
                    broderUnit.unique_identifier = GlobalHelper.OnCreateGuid();
                    // Flicker variants are saved as their base effect: FLICKERQUICK is stored as
                    // QUICK, and the same holds for SLOW and SLEEP. The flicker itself is recorded
                    // by flicker_grade below, and Config reads it back there.
                    if (displayEffectIndex == (int)SpecialDisplayEffect.DISPLAY_EFFECTS_FLICKERQUICK)
                        broderUnit.display_effects = (int)DisplayEffect.DISPLAY_EFFECTS_QUICK;
                    else if (displayEffectIndex == (int)SpecialDisplayEffect.DISPLAY_EFFECTS_FLICKERSLOW)
                        broderUnit.display_effects = (int)DisplayEffect.DISPLAY_EFFECTS_SLOW;
                    else if (displayEffectIndex == (int)SpecialDisplayEffect.DISPLAY_EFFECTS_FLICKERSLEEP)
                        broderUnit.display_effects = (int)DisplayEffect.DISPLAY_EFFECTS_SLEEP;
                    else
                        broderUnit.display_effects = displayEffectIndex;

                    broderUnit.display_speed = borderSpeedCmb.SelectedIndex + 1;
                    broderUnit.duration = 5;
                    broderUnit.file_path = borderFilePath;
                    broderUnit.flickerfile_path = "";
                    broderUnit.texture_w = 64;
                    // flicker_grade is 0 only for plain quick, slow and sleep, and 4 for every
                    // other effect, including effects that have no flicker variant.
                    if (displayEffectIndex == (int)DisplayEffect.DISPLAY_EFFECTS_QUICK
                    || displayEffectIndex == (int)DisplayEffect.DISPLAY_EFFECTS_SLOW
                    || displayEffectIndex == (int)DisplayEffect.DISPLAY_EFFECTS_SLEEP)
                    {
                        broderUnit.flicker_grade = 0;
                    }
                    else
                    {
                        broderUnit.flicker_grade = 4;
                    }

                    if (borderCheckBox.Checked)
                    {
                        if (displayEffectIndex == (int)SpecialDisplayEffect.DISPLAY_EFFECTS_FLICKERQUICK
                            || displayEffectIndex == (int)DisplayEffect.DISPLAY_EFFECTS_QUICK)
                        {
                            borderSpeedCmb.Enabled = false;
                        }
                        else
                        {
                            borderSpeedCmb.Enabled = true;
                        }
                    }
                    // With no border node associated to this area, the new unit is kept only in
                    // selectBroderUnit and is not stored in the tree.
                    if (broderNode != null)
                        broderNode.Obj.broder_unit.Add(broderUnit);//单元信息存储
                    selectBroderUnit = broderUnit;//单元信息存储

                    String convertedName = borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                    String FilePath = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\" + "M" + borderStyleCmb.Text;
                    convertedName = borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                    // FilePath is the source image and FilePath2 its cached copy at the chosen
                    // width, built with the same naming as the branch above.
                    String FilePath2 = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\" + "M" + convertedName;
                    if (!File.Exists(FilePath2))
                    {
                        Bitmap convertImage = FormPublicMethod.OnConvertPicture(FilePath, new Size(64, selectBroderUnit.border_w), 0);//0: 上
                        convertImage.Save(FilePath2.Replace('\\', Path.DirectorySeparatorChar));
                        convertImage.Dispose();
                        convertImage = null;
                    }
                    int brderIndex = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(borderEffectsCmb.SelectedItem.ToString(), (int)BorderOrPicture.BORDER);
                    // Registers the border with the preview under the program's and the area's
                    // identifiers. The effect index keeps its flicker form. Speed is sent as
                    // SelectedIndex + 1 + 8, so index 4 is sent as 13, followed by the constant 4
                    // and the enable flag.
                    LedScreen.AddBolderObj(screenInfo.DisplayKey, pin.Obj.unique_identifier, timeNode.Obj.unique_identifier, FilePath2, "", brderIndex, borderSpeedCmb.SelectedIndex + 1 + 8, 4, timeNode.Obj.broder_enable);
                }
                // The success path clears updating only here; from now on control events reach the
                // handlers.
                updating = false;

                // The struct is copied into an unmanaged block of Marshal.SizeOf bytes, which
                // lives only for the duration of the OnChangeRefresh call.
                timeArea = UtiltsHelper.OnCreateTimeStruct(timeNode);

                //刷新
                int m_Size = Marshal.SizeOf(typeof(TimeAreaData));//据此sdk分配指定大小内存
                IntPtr m_pNew = Marshal.AllocHGlobal(m_Size);
                Marshal.StructureToPtr(timeArea, m_pNew, false);
                OnChangeRefresh(m_pNew);
                Marshal.FreeHGlobal(m_pNew);
                // updating is false now, so if this value differs from the current check state,
                // OnBorderChecked runs and calls EnableBolderObj. If it is the same,
                // CheckedChanged does not fire.
                borderCheckBox.Checked = FormPublicMethod.OnConvertStringToBool(timeNode.Obj.broder_enable.ToString());
            }
            catch (Exception ex)
            {
                // Clears updating so the view still responds after a failed load; the fields set
                // before the failure keep their values.
                logger.ErrorFormat("Config >> ERROR>{0:s}", ex.Message);
                updating = false;
            }
        }

        #region 事件
        /// <summary>
        /// Flash区提示属性变化
        /// </summary>
        private void SaveToTimeType()
        {
            try
            {
                // Nothing is written while another kind of view is selected in the tree panel or
                // while a language switch is in progress.
                if (!(treePanelView.SelectedPropView is TimeView) || GobalData.IsChangeLanguage)
                    return;
                timeType.name = txtBoxName.Text;

                // Uses the same rotation rule as Config, so the limits swap on Protocol_Second
                // screens turned 90 or 270 degrees.
                bool rotated = (this.screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second) && ((this.screenInfo.Obj.screen_rotation == ScreenRotationState.CLOCKWISE_CIRCUMFERENTIAL_ANGLE90)
                         || (this.screenInfo.Obj.screen_rotation == ScreenRotationState.CLOCKWISE_CIRCUMFERENTIAL_ANGLE270));
                int limitW = rotated ? screenInfo.Obj.h : screenInfo.Obj.w;
                int limitH = rotated ? screenInfo.Obj.w : screenInfo.Obj.h;
                // X and width are accepted only as a pair that fits. Example: with limitW 128, X
                // 100 and W 40 give 140, so both controls revert to the stored values. Reverting
                // raises ValueChanged, which reaches OnLocationSizeChanged when updating is false.
                if ((int)numUpDownX.Value + (int)numUpDownW.Value <= limitW)
                {
                    timeType.x = (int)numUpDownX.Value;
                    timeType.w = (int)numUpDownW.Value;
                }
                else
                {
                    numUpDownX.Value = timeType.x;
                    numUpDownW.Value = timeType.w;
                }
                if ((int)numUpDownY.Value + (int)numUpDownH.Value <= limitH)
                {
                    timeType.y = (int)numUpDownY.Value;
                    timeType.h = (int)numUpDownH.Value;
                }
                else
                {
                    numUpDownY.Value = timeType.y;
                    numUpDownH.Value = timeType.h;
                }

                // Only radioBtnMultiline decides the style; the helper turns its Checked state
                // into the int stored.
                timeType.display_style = FormPublicMethod.OnConvertBoolToInt32(this.radioBtnMultiline.Checked);
                timeType.font = comboBoxFontName.SelectedItem.ToString();
                timeType.font_size = (int)numUpDownFontSize.Value;
                timeType.font_bold = FormPublicMethod.OnConvertBoolToInt32(this.fontBold);
                timeType.font_italic = FormPublicMethod.OnConvertBoolToInt32(this.fontItalic);
                timeType.font_underline = FormPublicMethod.OnConvertBoolToInt32(this.fontUnderLine);
                timeType.font_alignment = this.fontAlignment;
                timeType.dispaly_fixed_text = FormPublicMethod.OnConvertBoolToInt32(chkBoxCustomText.Checked);
                // The custom text is trimmed before storing. Colours are written as strings, with
                // "#FFFFFF" passed to the helper along with each colour.
                timeType.fixed_text = txtBoxCustomText.Text.Trim();
                timeType.fixed_text_color = GlobalHelper.OnConvertColorToString(colorComboBoxCustomerText.SelectColor, "#FFFFFF");
                timeType.timediff_flag = comboBoxTimeDiff.SelectedIndex;
                timeType.timediff_hour = (int)numUpDownTimeDiffHour.Value;
                timeType.timediff_min = (int)numUpDownTimeDiffMinute.Value;
                // The day offset is kept as a string of the decimal, so 3 becomes "3"; Config
                // parses it back with TryParse.
                timeType.combat_day = Convert.ToString(numUpDownTimeDiffDay.Value);
                timeType.combat_time = (int)numUpDownTimeDiffSecond.Value;
                timeType.ymd_enable = FormPublicMethod.OnConvertBoolToInt32(chkBoxDate.Checked);
                // Formats are stored as index strings, which Config reads back with
                // Convert.ToInt32.
                timeType.ymd_format = System.Convert.ToString(comboBoxDate.SelectedIndex);
                timeType.ymd_color = GlobalHelper.OnConvertColorToString(colorComboBoxDate.SelectColor, "#FFFFFF");
                timeType.week_enable = FormPublicMethod.OnConvertBoolToInt32(chkBoxWeek.Checked);
                timeType.week_format = System.Convert.ToString(comboBoxWeek.SelectedIndex);
                timeType.week_color = GlobalHelper.OnConvertColorToString(colorComboBoxWeek.SelectColor, "#FFFFFF");
                timeType.time_enable = FormPublicMethod.OnConvertBoolToInt32(chkBoxTime.Checked);
                timeType.time_format = System.Convert.ToString(comboBoxTime.SelectedIndex);
                timeType.time_color = GlobalHelper.OnConvertColorToString(colorComboBoxTime.SelectColor, "#FFFFFF");

                // Runs after the check-box states are saved, so the enabled state of the controls
                // matches what was just stored.
                UpdateControlEnable();
                //程序改变
                GobalData.MainForm.programSaved = false;

                // timeType is the same object Config took from node.Obj, so this assignment keeps
                // the node pointing at the edited data.
                this.timeNode.Obj = this.timeType;

                // Rebuilds the display struct from the updated node and sends it the same way
                // Config does.
                timeArea = UtiltsHelper.OnCreateTimeStruct(timeNode);

                //刷新
                int m_Size = Marshal.SizeOf(typeof(TimeAreaData));//据此sdk分配指定大小内存
                IntPtr m_pNew = Marshal.AllocHGlobal(m_Size);
                Marshal.StructureToPtr(timeArea, m_pNew, false);
                OnChangeRefresh(m_pNew);
                Marshal.FreeHGlobal(m_pNew);
            }
            catch(Exception ex)
            {
                logger.ErrorFormat("SaveToTimeType >> ERROR>{0:s}", ex.Message);
                updating = false;
            }
        }
        
        /// <summary>
        /// Sends the struct to the preview, then asks the display for the area's adjusted size by
        /// its unique_identifier, starting from the stored w and h. That size is checked against
        /// the unrotated screen and then written to the node and the W and H controls.
        /// </summary>
        private void OnChangeRefresh(IntPtr ptr) {
            try
            {
                LedScreen.ChangeTimeObj(screenInfo.DisplayKey, ptr);
                //刷新控件尺寸
                int w = timeNode.Obj.w;
                int h = timeNode.Obj.h;
                LedScreen.GetAdjustSize(screenInfo.DisplayKey, timeNode.Obj.unique_identifier, ref w, ref h);
                // The check uses the adjusted width. Example: X 10, adjusted w 60, screen w 64
                // give 70 > 64, so X and W revert to timeType.
                if ((int)numUpDownX.Value + w <= screenInfo.Obj.w)
                {
                    timeType.x = (int)numUpDownX.Value;
                    timeType.w = (int)numUpDownW.Value;
                }
                else
                {
                    numUpDownX.Value = timeType.x;
                    numUpDownW.Value = timeType.w;
                }
                if ((int)numUpDownY.Value + h <= screenInfo.Obj.h)
                {
                    timeType.y = (int)numUpDownY.Value;
                    timeType.h = (int)numUpDownH.Value;
                }
                else
                {
                    numUpDownY.Value = timeType.y;
                    numUpDownH.Value = timeType.h;
                }
                // The adjusted size is stored whatever the checks above decided. timeNode.Obj is
                // timeType, so timeType's size changes too.
                timeNode.Obj.w = w;
                timeNode.Obj.h = h;

                // Setting these values raises ValueChanged; OnLocationSizeChanged acts on it only
                // while updating is false.
                numUpDownW.Value = w;
                numUpDownH.Value = h;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnChangeRefresh >> ERROR>{0:s}", ex.Message);
                updating = false;
            }
        }

        /// <summary>
        /// Copies position and size from timeType into the controls while updating is true, so no
        /// handler writes back or moves the object; the program is marked unsaved.
        /// </summary>
        public void RefreshValue()
        {
            try
            {
                GobalData.MainForm.programSaved = false;//程序改变
                updating = true;
                numUpDownX.Value = timeType.x;
                numUpDownY.Value = timeType.y;
                numUpDownW.Value = timeType.w;
                numUpDownH.Value = timeType.h;
                updating = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("RefreshValue >> ERROR>{0:s}", ex.Message);
                updating = false;
            }
        }
        #endregion

        #region 方法
        //控件控制
        private void UpdateControlEnable()
        {
            // Each date, week, time or custom-text check box enables its own format or text
            // control and its colour control.
            txtBoxCustomText.Enabled = chkBoxCustomText.Checked;
            colorComboBoxCustomerText.Enabled = chkBoxCustomText.Checked;
            comboBoxDate.Enabled = chkBoxDate.Checked;
            colorComboBoxDate.Enabled = chkBoxDate.Checked;
            comboBoxWeek.Enabled = chkBoxWeek.Checked;
            colorComboBoxWeek.Enabled = chkBoxWeek.Checked;
            comboBoxTime.Enabled = chkBoxTime.Checked;
            colorComboBoxTime.Enabled = chkBoxTime.Checked;
        }

        /// <summary>
        /// Turns the border on or off in both the preview and the model, then reads back the area
        /// size the display reports.
        /// </summary>
        void OnBorderChecked(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                    // Set for the rest of the work so the controls it changes do not re-enter the
                    // border handlers.
                    updating = true;
                    borderStyleCmb.Enabled = borderCheckBox.Checked;
                    styleSizeCmb.Enabled = borderCheckBox.Checked;
                    borderSpeedCmb.Enabled = borderCheckBox.Checked;
                    borderEffectsCmb.Enabled = borderCheckBox.Checked;

                    if (borderCheckBox.Checked)
                    {
                        LedScreen.EnableBolderObj(screenInfo.DisplayKey, 1);
                        timeNode.Obj.broder_enable = 1;
                        // When the border is turned on, the speed combo is re-enabled unless the
                        // current effect is quick, plain or flicker.
                        int disIndex = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(borderEffectsCmb.SelectedItem.ToString(), (int)BorderOrPicture.BORDER);
                        if (disIndex == (int)SpecialDisplayEffect.DISPLAY_EFFECTS_FLICKERQUICK
                            || disIndex == (int)DisplayEffect.DISPLAY_EFFECTS_QUICK)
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
                    // OnGetPanelSize sets the W and H values while updating is true, so
                    // OnLocationSizeChanged returns early.
                    OnGetPanelSize();
                    updating = false;

                //程序改变
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                updating = false;
                logger.ErrorFormat("OnBorderChecked >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Applies a new border style: it applies the width-lock rule, makes sure the converted
        /// image exists, points the preview at it, and stores the source path.
        /// </summary>
        void OnBroderStyleChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                updating = true;
                String filePath = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\" + "M" + borderStyleCmb.Text;
                
                if ((borderStyleCmb.SelectedIndex > 15)
                    && borderStyleCmb.SelectedIndex != borderStyleCmb.Items.Count - 1)
                {
                    styleSizeCmb.Enabled = false;
                    // The SelectedIndexChanged this raises finds updating true and returns, so
                    // border_w is set to 8 directly here.
                    styleSizeCmb.SelectedIndex = 7;
                    selectBroderUnit.border_w = 8;
                }
                else
                {
                    styleSizeCmb.Enabled = true;
                }

                    String convertedName = borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                    String FilePath = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\" + "M" + borderStyleCmb.Text;
                    convertedName = borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                    String FilePath2 = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\" + "M" + convertedName;
                    if (!File.Exists(FilePath2))
                    {
                        Bitmap convertImage = FormPublicMethod.OnConvertPicture(FilePath, new Size(64, selectBroderUnit.border_w), 0);//0: 上
                        convertImage.Save(FilePath2.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                        convertImage.Dispose();
                        convertImage = null;
                    }

                    LedScreen.SetBolder(screenInfo.DisplayKey, AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\" + "M" + convertedName, "");

                // The unit keeps the source path, not the converted one; Config derives the style
                // item from this path's file name.
                selectBroderUnit.file_path = filePath;
                updating = false;
                //程序改变
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBroderStyleChanged >> ERROR>{0:s}", ex.Message);
                updating = false;
            }
        }

        /// <summary>
        /// Index i becomes border_w i + 1 (index 2 gives width 3). The image for that width is
        /// cached as M&lt;style&gt;_3 if missing, and the preview is pointed at it.
        /// </summary>
        void OnBroderStyleSizeChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                updating = true;
                
                selectBroderUnit.border_w = styleSizeCmb.SelectedIndex +1;
                String filePath = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\" + "M" + borderStyleCmb.Text;
                String convertedName = borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                String convertedFilePath = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\" + "M" + convertedName;
                    if (!File.Exists(convertedFilePath))
                    {
                        Bitmap convertImage = FormPublicMethod.OnConvertPicture(filePath, new Size(64, selectBroderUnit.border_w), 0);//0: 上
                        convertImage.Save(convertedFilePath.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                        convertImage.Dispose();
                        convertImage = null;
                    }

                    LedScreen.SetBolder(screenInfo.DisplayKey,  convertedFilePath, "");

                // Reads back the adjusted area size after the width change.
                OnGetPanelSize();
                updating = false;
                //程序改变
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBroderStyleSizeChanged >> ERROR>{0:s}", ex.Message);
                updating = false;
            }
        }

        /// <summary>
        /// Sends the chosen effect to the preview with its flicker index unchanged, while the unit
        /// stores the base effect plus flicker_grade.
        /// </summary>
        void OnBroderEffectsChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                updating = true;
                String str = borderEffectsCmb.SelectedItem.ToString();
                int brderIndex = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(str, (int)BorderOrPicture.BORDER);
                // Speed is sent as SelectedIndex + 1 + 8 and the constant 4 is passed, the same as
                // in Config and OnBroderSpeedChanged.
                LedScreen.ChangeBolder(screenInfo.DisplayKey, borderSpeedCmb.SelectedIndex + 1 + 8, 4, brderIndex);
                if (brderIndex == (int)SpecialDisplayEffect.DISPLAY_EFFECTS_FLICKERQUICK)
                    selectBroderUnit.display_effects = (int)DisplayEffect.DISPLAY_EFFECTS_QUICK;
                else if (brderIndex == (int)SpecialDisplayEffect.DISPLAY_EFFECTS_FLICKERSLOW)
                    selectBroderUnit.display_effects = (int)DisplayEffect.DISPLAY_EFFECTS_SLOW;
                else if (brderIndex == (int)SpecialDisplayEffect.DISPLAY_EFFECTS_FLICKERSLEEP)
                    selectBroderUnit.display_effects = (int)DisplayEffect.DISPLAY_EFFECTS_SLEEP;
                else
                    selectBroderUnit.display_effects = brderIndex;
                // The same grading as in Config: 0 for plain quick, slow or sleep, and 4 for
                // anything else. Config treats a non-zero grade as flicker only for those three
                // base effects.
                if (brderIndex == (int)DisplayEffect.DISPLAY_EFFECTS_QUICK
                    || brderIndex == (int)DisplayEffect.DISPLAY_EFFECTS_SLOW
                    || brderIndex == (int)DisplayEffect.DISPLAY_EFFECTS_SLEEP)
                {
                    selectBroderUnit.flicker_grade = 0;
                }
                else
                {
                    selectBroderUnit.flicker_grade = 4;

                }
                // The speed combo is disabled for quick effects, plain or flicker, and enabled
                // again for all others.
                if (brderIndex == (int)SpecialDisplayEffect.DISPLAY_EFFECTS_FLICKERQUICK 
                    || brderIndex ==(int)DisplayEffect.DISPLAY_EFFECTS_QUICK)
                {
                    borderSpeedCmb.Enabled = false;
                }
                else
                {
                    borderSpeedCmb.Enabled = true;
                }
                updating = false;
                //程序改变
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBroderEffectsChanged >> ERROR>{0:s}", ex.Message);
                updating = false;
            }
        }

        /// <summary>
        /// Resends the current effect with the new speed and stores speed as SelectedIndex + 1.
        /// Index 7 stores 8 and is sent as 16.
        /// </summary>
        void OnBroderSpeedChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                updating = true;
                String str= borderEffectsCmb.SelectedItem.ToString();
                int brderIndex = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(str, (int)BorderOrPicture.BORDER);
                    LedScreen.ChangeBolder(screenInfo.DisplayKey, borderSpeedCmb.SelectedIndex + 1 + 8, 4, brderIndex);
                
                selectBroderUnit.display_speed = borderSpeedCmb.SelectedIndex + 1;
                updating = false;
                //程序改变
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBroderSpeedChanged >> ERROR>{0:s}", ex.Message);
                updating = false;
            }
        }
        #endregion

        /// <summary>
        /// Clears the three format lists and refills them from the global arrays; a null array
        /// leaves its list empty.
        /// </summary>
        private void InitYMDHMSWeek()
        {
            string[] ymdinfos = GobalData.YMDInfos;
            string[] hmsinfos = GobalData.HMSInfos;
            string[] weekinfos = GobalData.WeekInfos;           

            comboBoxDate.Items.Clear();
            comboBoxTime.Items.Clear();
            comboBoxWeek.Items.Clear();

            if (ymdinfos != null)
            {
                for (int i = 0; i < ymdinfos.Length; i++)
                {
                    comboBoxDate.Items.Add(ymdinfos[i]);
                }
            }

            if (hmsinfos != null)
            {
                for (int i = 0; i < hmsinfos.Length; i++)
                {
                    comboBoxTime.Items.Add(hmsinfos[i]);
                }
            }

            if (weekinfos != null)
            {
                for (int i = 0; i < weekinfos.Length; i++)
                {
                    comboBoxWeek.Items.Add(weekinfos[i]);
                }
            }
            
        }

        /// <summary>
        /// Fills the font list from the cached GobalData.SystemFont. When that cache is null or
        /// empty, it loads the system fonts into the cache and calls itself again to fill from
        /// them.
        /// </summary>
        private void InitTimeFontName()
        {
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
                InitTimeFontName();
            }
        }

        //位置、尺寸
        private void OnLocationSizeChanged(object sender, EventArgs e)
        {
            // Ignored while loading or switching language. Unlike SaveToTimeType, the check here
            // uses the unrotated screen w and h.
            if (updating || GobalData.IsChangeLanguage)
                return;
                if ((int)numUpDownX.Value + (int)numUpDownW.Value <= screenInfo.Obj.w)
                {
                    timeType.x = (int)numUpDownX.Value;
                    timeType.w = (int)numUpDownW.Value;
                }
                else
                {
                    // Assigning the stored values raises ValueChanged again, and this handler runs
                    // once more with them.
                    numUpDownX.Value = timeType.x;
                    numUpDownW.Value = timeType.w;
                }
                if ((int)numUpDownY.Value + (int)numUpDownH.Value <= screenInfo.Obj.h)
                {
                    timeType.y = (int)numUpDownY.Value;
                    timeType.h = (int)numUpDownH.Value;
                }
                else
                {
                    numUpDownY.Value = timeType.y;
                    numUpDownH.Value = timeType.h;
                }
                // MoveObj receives left, top, right and bottom: x=10, y=5, w=40, h=16 are sent as
                // 10, 5, 50, 21.
                LedScreen.MoveObj(screenInfo.DisplayKey, timeType.x, timeType.y, timeType.x + timeType.w, timeType.y + timeType.h);
                //程序改变
                GobalData.MainForm.programSaved = false;
        }

        /// <summary>
        /// Shared by the format and font combos, the colour boxes' Click, the time-offset values
        /// and the custom text; each change saves the whole area.
        /// </summary>
        private void OnControllerChanged(object sender, EventArgs e)
        {
            if (updating)
                return;
            SaveToTimeType();
        }
        //字体
        private void OnFontSizeChanged(object sender, EventArgs e)
        {
            // Font size changes save the whole area, like every other editor.
            if (updating)
                return;
            SaveToTimeType();
        }
        /// <summary>
        /// The style buttons have no updating check; each click flips its field and saves at once.
        /// </summary>
        private void btnBold_Click(object sender, EventArgs e) 
        {
            fontBold = !fontBold;
            SaveToTimeType();
        }
        private void btnItalic_Click(object sender, EventArgs e)
        {
            fontItalic = !fontItalic;
            SaveToTimeType();
        }
        private void btnUnderLine_Click(object sender, EventArgs e)
        {
            fontUnderLine = !fontUnderLine;
            SaveToTimeType();
        }
        /// <summary>
        /// Alignment buttons set a fixed value instead of toggling, so clicking the current
        /// alignment again changes nothing but still saves.
        /// </summary>
        private void btnAlignLeft_Click(object sender, EventArgs e)
        {
            fontAlignment = (int)TextAlignment.ALIGNMENT_LEFT; 
            SaveToTimeType();
        }
        private void btnAlignCenter_Click(object sender, EventArgs e)
        {
            fontAlignment = (int)TextAlignment.ALIGNMENT_CENTER; 
            SaveToTimeType();
        }
        private void btnAlignRight_Click(object sender, EventArgs e)
        {
            fontAlignment = (int)TextAlignment.ALIGNMENT_RIGHT; 
            SaveToTimeType();
        }
        //颜色
        private void colorComboBoxCustomerText_ColorChanged(object sender, YBUIDesignControl_v2.YBColorComBox.ColorChangeArgs e) 
        {
            // Saves the whole area on a colour change unless updating is set.
            if (updating)
                return;
            SaveToTimeType();
        }

        //透明度
        internal void OnAlphaChange(int alpha) 
        {
            try
            {
                // The value is divided by 100.0 for the display: 75 is sent as 0.75f. It is stored
                // in timeType unchanged.
                timeType.transparency = alpha;
                LedScreen.ChangeAlpha(screenInfo.DisplayKey, (float)(this.timeType.transparency / 100.0));//透明度
                GobalData.MainForm.programSaved = false;//程序改变
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnAlphaChange >> ERROR>{0:s}", ex.Message);
            }
        }

        private void chkBoxDate_CheckedChanged(object sender, EventArgs e)
        {
            if (updating)
                return;
            // At least one of date, week and time stays checked. Unchecking the last one rechecks
            // the sender, which raises CheckedChanged and saves from the nested call; this call
            // then saves again.
            if (!chkBoxDate.Checked && !chkBoxWeek.Checked && !chkBoxTime.Checked)
            {
				((CheckBox)sender).Checked = true;
			}
			SaveToTimeType();
        }

        /// <summary>
        /// Shared by both radio buttons and the custom-text check box. Switching radios raises two
        /// events, one unchecking and one checking, and each one saves.
        /// </summary>
        private void radioBtnSingle_CheckedChanged(object sender, EventArgs e)
        {
            if (updating)
                return;
            SaveToTimeType();
        }

        private void OnNameTextChange(object sender, EventArgs e)
        {
            // Empty names are ignored, so the tree node keeps its last text while the box is
            // cleared.
            if (string.IsNullOrEmpty(txtBoxName.Text))
                return;
            this.timeType.name = txtBoxName.Text;
            //还是修改一下，不然在这里致使控件的序列号混乱
            GobalData.MainForm.LeftView.treePanelView.programTreeView.SelectedNode.Text = this.timeType.name;
        }

        /// <summary>
        /// Owner-draws each border style: the image at e.Index sits at the left, and the name
        /// starts one image width (64) further right.
        /// </summary>
        private void OnBorderStyleDrawItem(object sender, DrawItemEventArgs e)
        {
            try
            {
                Graphics g = e.Graphics;
                Rectangle rect = e.Bounds;
                Size size = this.imageList.ImageSize;

                // The text font is the default Font of a new FontDialog, not the combo's own font.
                FontDialog fontDialog = new FontDialog();
                Font font = fontDialog.Font;

                // An index below zero, such as an empty combo area, draws nothing.
                if (e.Index < 0) return;
                string text = (string)borderStyleCmb.Items[e.Index];
                StringFormat sf = new StringFormat();
                sf.Alignment = StringAlignment.Near;

                // Both branches draw the same way, so the item state does not change how it looks.
                if (e.State == (DrawItemState.NoAccelerator | DrawItemState.NoFocusRect))
                {
                    // 画图片
                    imageList.Draw(e.Graphics, rect.Left, rect.Top, e.Index);
                    // 写文本
                    e.Graphics.DrawString(text, font, new SolidBrush(Color.Black), rect.Left + size.Width, rect.Top);
                    e.DrawFocusRectangle();
                }
                else
                {
                    imageList.Draw(e.Graphics, rect.Left, rect.Top, e.Index);
                    e.Graphics.DrawString(text, font, new SolidBrush(Color.Black), rect.Left + size.Width, rect.Top);
                    e.DrawFocusRectangle();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBorderStyleDrawItem >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// Saves and restores updating, so filling the list neither runs nor unlocks the handlers.
        /// </summary>
        private void InitBroderDisplayEffects(){
            try
            {
                bool wasUpdating = updating;
                updating = true;
                borderEffectsCmb.Items.Clear();
                int i = 0;
                String effectStr = "";
                IDictionary<int, String> dic = GobalData.BorderDisplayEffects;
                foreach (KeyValuePair<int, String> kvp in dic)
                {
                    i = kvp.Key;
                    // Items are the translated names in the dictionary's enumeration order; the
                    // handlers map them back with OnDisplayEffectNameGetEffectIndex.
                    effectStr = GobalData.allcatalog.GetString(kvp.Value as String);
                    borderEffectsCmb.Items.Add(effectStr);
                }
                updating = wasUpdating;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("InitBroderDisplayEffects >> ERROR>{0:s}", ex.Message);
            }
        }

        
        /// <summary>
        /// Both lists hold 1 to 8, so index + 1 equals the stored speed or width.
        /// </summary>
        void InitBroderSpeed()
        {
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
		
		/// <summary>
		/// Adds style names and images as parallel lists by the same index. If BroderImages is
		/// shorter than BroderStrs, the exception is logged and the lists stay partly filled.
		/// </summary>
		private void InitBorderStyle()
        {
            try
            {
                borderStyleCmb.Items.Clear();
                imageList.Images.Clear();
                for (int i = 0; i < GobalData.MainForm.LeftView.treePanelView.BroderStrs.Count; i++)
                {
                    borderStyleCmb.Items.Add(GobalData.MainForm.LeftView.treePanelView.BroderStrs[i]);
                    imageList.Images.Add(GobalData.BroderImages[i]);
                }
            }
            catch(Exception ex)
            {
                logger.ErrorFormat("InitBorderStyle >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Starts from the node's size, lets the display adjust it for this area's
        /// unique_identifier, and writes the result to the node and the W and H controls. Example:
        /// a stored 64x16 reported as 64x20 shows height 20.
        /// </summary>
        private void OnGetPanelSize()
        {
            int w = timeNode.Obj.w;
            int h = timeNode.Obj.h;

            LedScreen.GetAdjustSize(screenInfo.DisplayKey, timeNode.Obj.unique_identifier, ref w, ref h);

            timeNode.Obj.w = w;
            timeNode.Obj.h = h;

            numUpDownW.Value = w;
            numUpDownH.Value = h;
        }
    }
}
