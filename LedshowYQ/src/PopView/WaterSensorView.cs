/*
 * Edits one water-sensor item of a program on an LED screen and mirrors each change to the screen
 * driver through LedScreen. The constructor fills the lists that do not depend on the item and
 * must run before Config, which loads a SensorNode's SensorType into the controls, keeps its area
 * inside the screen, and finds or creates the colorful border unit linked to the item. Control
 * events then either copy the whole model back through SaveToSensorType, which marshals a
 * SensorAreaData struct to the driver, or change the border unit and position directly. All
 * handlers share the updating flag, so values set from code raise no saves or driver calls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Alrerel.Xml;
using LedshowYQ.Model;
using Alrerel.DynamicallyPre;
using Alrerel.Utils.Helper;
using LedshowYQ.Utils;
using LedshowYQ.UtilsView;
using log4net;
using System.Runtime.InteropServices;
using System.IO;
using System.Globalization;
using CCWin.SkinControl;
using Ledshow.Controller;

namespace LedshowYQ.PopView
{
    /// <summary>
    /// 水浸控件界面
    /// </summary>
    public partial class WaterSensorView : UserControl
    {
        #region Fields
        /// <summary>
        /// Shared by all instances; each caught exception below is logged here with the method name
        /// and message, and the handler then returns normally.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(typeof(WaterSensorView));
        /// <summary>
        /// Holds the control properties the localizer replaces, so Revert can put them back before
        /// each new Localize pass.
        /// </summary>
        private GNU.Gettext.WinForms.ObjectPropertiesStore store = new GNU.Gettext.WinForms.ObjectPropertiesStore();

        /// <summary>
        /// 树形结构面板
        /// </summary>
        public TreePanelView treePanelView;
        /// <summary>
        /// 传感器信息
        /// </summary>
        private SensorNode sensorNode;
        /// <summary>
        /// 通用传感器类型
        /// </summary>
        private SensorType sensorType;
        /// <summary>
        /// 屏号信息
        /// </summary>
        private ScreenNode screenInfo;
        /// <summary>
        /// 节目节点
        /// </summary>
        private ProgramInfoNode pin;
        /// <summary>
        /// 边框节点
        /// </summary>
        private BroderNode broderNode;
        /// <summary>
        /// 选择边框节点
        /// </summary>
        private BroderUnitType selectBroderUnit;
        /// <summary>
        /// 是否刷新
        /// </summary>
        private bool updating;
        /// <summary>
        /// 字体加粗
        /// </summary>
        private bool fontBold;
        /// <summary>
        /// 字体斜样式
        /// </summary>
        private bool fontItalic;
        /// <summary>
        /// 字体下划线
        /// </summary>
        private bool fontUnderLine;
        /// <summary>
        /// Driver-side struct built from sensorNode; rebuilt at the end of Config and on every
        /// save.
        /// </summary>
        private LedAreaInfo.SensorAreaData sensorArea;
        #endregion

        /// <summary>
        /// 水浸控件配置界面
        /// </summary>
        /// <param name="treePanelView">树形结构实例</param>
        public WaterSensorView(TreePanelView treePanelView)
        {
            // The constructor ends with updating still true, so every guarded handler stays silent
            // until Config finishes and clears it.
            try
            {
                InitializeComponent();
                //切换多语言
                System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
                // Localization runs twice, first under the English culture and then under the
                // configured language, reverting the stored properties before each pass, so the
                // second pass decides the final texts.
                GNU.Gettext.WinForms.Localizer.Revert(this, store);
                GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);
                // Language codes are stored with underscores; "zh_CN", for example, becomes
                // "zh-CN" before it is used as a culture name.
                System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                GNU.Gettext.WinForms.Localizer.Revert(this, store);
                GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);
                this.treePanelView = treePanelView;
                this.updating = true;
                // Border styles with their images, the speed and size lists, and the condition
                // symbols are filled once here; the lists that depend on the language are rebuilt
                // in Config.
                this.InitBorderStyle();
                this.InitBroderSpeed();
                this.updating = true;
                YB_Init_GeneralSensor_Threshold();
                this.updating = true;
            }
            catch (Exception ex)
            {
                // A failure here is only logged; updating stays true and some lists may be partly
                // filled.
                logger.ErrorFormat("WaterSensorView >> ERROR>{0:s}", ex.Message);
                this.updating = true;
            }
        }
        /// <summary>
        /// 节目下的控件配置
        /// </summary>
        /// <param name="node"></param>
        /// <param name="screenInfo"></param>
        public void Config(SensorNode node, ScreenNode screenInfo)
        {
            // Must be called each time this view is shown for a node; it casts node.Parent to
            // ProgramInfoNode and reads the screen's width, height and protocol version from
            // screenInfo.Obj.
            try
            {
                this.updating = true;
                // A failure while relocalizing is logged and the rest of the configuration still
                // runs.
                try
                {
                    //切换多语言
                    CultureInfo ci = new CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                    System.Threading.Thread.CurrentThread.CurrentUICulture = ci;
                    GNU.Gettext.WinForms.Localizer.Revert(this, store);
                    GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);
                }
                catch (System.Exception ex)
                {
                    logger.ErrorFormat("Config >> ERROR>{0:s}", ex.Message);
                }
                this.sensorNode = node;
                this.sensorType = node.Obj;
                this.screenInfo = screenInfo;
                this.pin = (ProgramInfoNode)node.Parent;
                // The colorful border group is shown only for the second protocol version and
                // hidden for every other version.
                if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    borderGroupBox.Visible = true;
                }
                else
                {
                    borderGroupBox.Visible = false;
                }
                //显示图片
                GobalData.MainForm.MiddleView.OnIsShowVideo(false, null);
                // The middle view stops showing video and shows the picture preview, receiving
                // this view as its source.
                GobalData.MainForm.MiddleView.OnIsShowPictrue(true, this);
                //共享提示
                this.shareProgramLabel.Text =
                    pin.Obj.program_share ?
                    GobalData.allcatalog.GetString("The program sharing has been locked, for editing,Please right click to cancel sharing") : "";
                // A shared program is shown read-only: the whole control is disabled and the label
                // explains how to unlock it; otherwise the label is emptied.
                this.Enabled = !pin.Obj.program_share;

                this.updating = true;
                // Address, type, unit, border effect and font lists depend on the language, so
                // they are rebuilt only on the first water-sensor configuration or after a
                // language change; later calls reuse the existing items.
                if (GobalData.IsFirstInitWater || GobalData.IsChangeLanguage)
                {
                    YB_Init_GeneralSensor_SensorAddress();
                    YB_Init_GeneralSensor_SensorType();
                    YB_Init_GeneralSensor_GeneralUnit();
                    InitBroderDisplayEffects();
                    InitSensorFontName();
                }
                GobalData.IsFirstInitWater = false;
                // The maxima are set before the values below because a NumericUpDown throws when
                // Value is set above its Maximum.
                this.numUpDownX.Maximum = this.screenInfo.Obj.w;
                this.numUpDownY.Maximum = this.screenInfo.Obj.h;
                this.numUpDownW.Maximum = this.screenInfo.Obj.w;
                this.numUpDownH.Maximum = this.screenInfo.Obj.h;
                //确保界面初始化显示正常
                if (sensorType.x + sensorType.w > screenInfo.Obj.w)
                {
                    // An area running past the right edge is reset to full width; on a screen 128
                    // wide, x = 100 and w = 64 give 164 > 128, so x becomes 0 and w becomes 128.
                    sensorType.x = 0;
                    sensorType.w = screenInfo.Obj.w;
                }
                if (sensorType.y + sensorType.h > this.screenInfo.Obj.h)
                {
                    // Same rule vertically: an overflowing area gets y = 0 and the full screen
                    // height.
                    sensorType.y = 0;
                    sensorType.h = this.screenInfo.Obj.h;
                }

                //控件属性
                this.txtBoxName.Text = sensorType.name;
                // With updating true, the ValueChanged events raised here return early in
                // OnLocationSizeChanged; the name box's handler has no such guard, so the name
                // assignment above also renames the selected tree node.
                this.numUpDownX.Value = sensorType.x;
                this.numUpDownY.Value = sensorType.y;
                this.numUpDownW.Value = sensorType.w;
                this.numUpDownH.Value = sensorType.h;

                this.chkBoxCustomText.Checked = FormPublicMethod.OnConvertStringToBool(Convert.ToString(sensorType.dispaly_fixed_text));
                this.customText.Text = sensorType.fixed_text;
                this.colorComboBoxNormal.SelectColor = GlobalHelper.OnConvertStringToColor(sensorType.normal_color);
                // The stored font name is looked up among system fonts; when nothing matches
                // SelectedIndex stays -1 and the first font is chosen, and the model's font name
                // is then rewritten from the chosen item so model and list agree.
                SystemFontsInfo si = FormPublicMethod.OnGetSystemPathForFontName(sensorType.font);
                this.comboBoxFont.SelectedItem = si;
                if (this.comboBoxFont.SelectedIndex < 0)
                {
                    this.comboBoxFont.SelectedIndex = 0;
                }
                sensorType.font = this.comboBoxFont.SelectedItem.ToString();
                this.numUpDownFontSize.Value = sensorType.font_size;
                this.fontBold = FormPublicMethod.OnConvertInt32ToBool(sensorType.font_bold);
                this.fontItalic = FormPublicMethod.OnConvertInt32ToBool(sensorType.font_italic);
                this.fontUnderLine = FormPublicMethod.OnConvertInt32ToBool(sensorType.font_underline);
                // The address is stored as the item text, while sensor type, unit and condition
                // are stored as list indices.
                this.comboBoxSensorAddr.SelectedItem = sensorType.sensorAddrType;
                this.comboBoxSensorType.SelectedIndex = sensorType.sensor_type;
                this.comboBoxSensorUnit.SelectedIndex = sensorType.unitType;
                // The maximum is put back to 4 before loading, because the second-protocol branch
                // below may have lowered it to 1 on an earlier call.
                this.numUpDownDecimalPlaces.Maximum = 4;
                this.numUpDownDecimalPlaces.Value = sensorType.significantDigits;
                this.numUpDownCorrection.Value = (decimal)sensorType.correction;
                this.unitCofficientText.Text = Convert.ToString(sensorType.unitCoefficient);
                this.comboBoxConditions.SelectedIndex = sensorType.thresh_mode;
                this.colorComboBoxThreshold.SelectColor = GlobalHelper.OnConvertStringToColor(sensorType.threshold_color);
                this.numUpDownLimitValue.Value = sensorType.thresh;
                // The item's stored transparency is handed to the middle view's alpha setting.
                GobalData.MainForm.MiddleView.AlphaValue = sensorType.transparency;
                // Button looks now reflect the three font flags just read.
                this.UpdateFontBtnFlatStyle();
                if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    // With the second protocol the correction box follows the decimal places: 2
                    // places give two decimals and a step of 1 / 10^2 = 0.01; the unit coefficient
                    // is hidden.
                    labCorrection.Text = GobalData.allcatalog.GetString("Correction");
                    numUpDownCorrection.DecimalPlaces = (int)this.numUpDownDecimalPlaces.Value;
                    double increment = 1 / Math.Pow(10, (double)this.numUpDownDecimalPlaces.Value);
                    numUpDownCorrection.Increment = (decimal)increment;
                    unitCofficientText.Visible = false;
                    labUnitCoefficient.Visible = false;
                    // Lowering Maximum to 1 after loading pulls a larger stored value, such as 3,
                    // down to 1, and the lines after this branch write that back into the model.
                    numUpDownDecimalPlaces.Maximum = 1;
                }
                else
                {
                    // Other protocols use a whole-number correction factor that steps by 1 and
                    // show the unit coefficient with up to 4 decimal places.
                    labCorrection.Text = GobalData.allcatalog.GetString("correction factor");
                    numUpDownCorrection.DecimalPlaces = 0;
                    numUpDownCorrection.Increment = 1;
                    unitCofficientText.Visible = true;
                    labUnitCoefficient.Visible = true;
                    numUpDownDecimalPlaces.Maximum = 4;
                }
                // Reading both values back keeps the model equal to what the boxes hold after any
                // clamping by the new range.
                sensorType.significantDigits = (int)this.numUpDownDecimalPlaces.Value;
                sensorType.correction = (float)this.numUpDownCorrection.Value;

                this.updating = true;
                // The enable flag is converted through its string form; all four border lists are
                // enabled only while the checkbox is checked.
                this.borderCheckBox.Checked = FormPublicMethod.OnConvertStringToBool((sensorType.broder_enable).ToString());
                borderStyleCmb.Enabled = this.borderCheckBox.Checked;
                styleSizeCmb.Enabled = this.borderCheckBox.Checked;
                borderSpeedCmb.Enabled = this.borderCheckBox.Checked;
                borderEffectsCmb.Enabled = this.borderCheckBox.Checked;
                // The linked border is the first BroderNode child of the program whose
                // association_panel equals this item's unique identifier; broderNode stays null
                // when there is none.
                broderNode = null;
                for (int i = 0; i < pin.Children.Count; i++)
                {
                    if (pin.Children[i] is BroderNode)
                    {
                        BroderNode bn = (BroderNode)pin.Children[i];
                        if (bn.Obj.association_panel.Equals(sensorType.unique_identifier))
                        {
                            broderNode = bn;
                            break;
                        }
                    }
                }
                // With an existing unit, the controls are filled from the first unit only, and the
                // driver's border is switched rather than created.
                if (broderNode != null
                    && broderNode.Obj.broder_unit != null
                    && broderNode.Obj.broder_unit.Count > 0)
                {
                    selectBroderUnit = broderNode.Obj.broder_unit[0];
                    string borderStyleName = Path.GetFileNameWithoutExtension(selectBroderUnit.file_path);
                    // The style list holds names without the "M" prefix of the image file, so
                    // every "M" is removed from the file name before matching.
                    borderStyleCmb.SelectedItem = borderStyleName.Replace("M", "");
                    string displayeffectsname = "";
                    // Effects 62, 63 and 64 are shown under the names of 65, 66 and 67 when
                    // flicker_grade is non-zero; saving maps 65 to 67 back to 62 to 64 with grade
                    // 4, so a unit with effect 62 and grade 4 reappears as 65, while 62 with grade
                    // 0 shows as 62.
                    if (selectBroderUnit.flicker_grade != 0)
                    {
                        if (selectBroderUnit.display_effects == 62)
                        {
                            displayeffectsname = UtiltsHelper.OnDisplayEffectIndexGetEffectName(65, 3);
                        }
                        else if (selectBroderUnit.display_effects == 63)
                        {
                            displayeffectsname = UtiltsHelper.OnDisplayEffectIndexGetEffectName(66, 3);
                        }
                        else if (selectBroderUnit.display_effects == 64)
                        {
                            displayeffectsname = UtiltsHelper.OnDisplayEffectIndexGetEffectName(67, 3);
                        }
                        else
                        {
                            displayeffectsname = UtiltsHelper.OnDisplayEffectIndexGetEffectName(selectBroderUnit.display_effects, 3);
                        }
                    }
                    else
                    {
                        displayeffectsname = UtiltsHelper.OnDisplayEffectIndexGetEffectName(selectBroderUnit.display_effects, 3);
                    }
                    // Effect names in the list are localized, so the looked-up name is translated
                    // before it is matched.
                    borderEffectsCmb.SelectedItem = GobalData.allcatalog.GetString(displayeffectsname);
                    // Speed and border width are stored as 1 to 8 while the lists are zero-based;
                    // a stored speed of 5 selects index 4.
                    borderSpeedCmb.SelectedIndex = selectBroderUnit.display_speed - 1;
                    styleSizeCmb.SelectedIndex = selectBroderUnit.border_w - 1;
                    // A missing or non-positive texture width defaults to 64.
                    selectBroderUnit.texture_w = selectBroderUnit.texture_w <= 0 ? 64 : selectBroderUnit.texture_w;
                    string filepath = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + borderStyleCmb.Text;
                    // Styles after index 15, except the last one, only come at size 8: the size
                    // list is locked at index 7 and the unit's width forced to 8.
                    if (borderStyleCmb.SelectedIndex > 15 && borderStyleCmb.SelectedIndex != borderStyleCmb.Items.Count - 1)
                    {
                        styleSizeCmb.Enabled = false;
                        styleSizeCmb.SelectedIndex = 7;
                        selectBroderUnit.border_w = 8;
                    }
                    else
                    {
                        styleSizeCmb.Enabled = true;
                    }
                    if (borderCheckBox.Checked)
                    {
                        // While the border is on, effects 62 and 65 disable the speed list; other
                        // effects enable it.
                        if (selectBroderUnit.display_effects == 62 || selectBroderUnit.display_effects == 65)
                        {
                            borderSpeedCmb.Enabled = false;
                        }
                        else
                        {
                            borderSpeedCmb.Enabled = true;
                        }
                    }
                    // Converted border images are cached as convert\M<style>_<width>, for example
                    // "M3_4"; a missing file is made by scaling the source style image to 64 by
                    // border_w, so each style and width pair is converted once.
                    string converFileName = borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                    if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + converFileName))
                    {
                        Bitmap bitmap = FormPublicMethod.OnConvertPicture(filepath, new Size(64, selectBroderUnit.border_w), 0);
                        bitmap.Save((AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + converFileName).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                        bitmap.Dispose();
                        bitmap = null;
                    }
                    // The driver is pointed at the converted image for the border it already
                    // holds.
                    LedScreen.SetBolder(this.screenInfo.DisplayKey, AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + converFileName, "");
                }
                else
                {
                    // Without a linked unit, a new one is built from default selections: the first
                    // style, effect item 2, speed 5 (index 4) and width 4 (index 3), with duration
                    // 5 and texture width 64.
                    BroderUnitType bu = new BroderUnitType();
                    borderStyleCmb.SelectedIndex = 0;
                    borderEffectsCmb.SelectedIndex = 2;
                    borderSpeedCmb.SelectedIndex = 4;
                    styleSizeCmb.SelectedIndex = 3;
                    string filepath = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + borderStyleCmb.Text;
                    // The effect index is mapped the same way as in OnBroderEffectsChanged: 65 to
                    // 67 become 62 to 64 in the unit.
                    Int32 displayeffects = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(borderEffectsCmb.SelectedItem.ToString(), 3);
                    bu.border_w = styleSizeCmb.SelectedIndex + 1;
                    bu.unique_identifier = GlobalHelper.OnCreateGuid();
                    if (displayeffects == 65)
                    {
                        bu.display_effects = 62;
                    }
                    else if (displayeffects == 66)
                    {
                        bu.display_effects = 63;
                    }
                    else if (displayeffects == 67)
                    {
                        bu.display_effects = 64;
                    }
                    else
                    {
                        bu.display_effects = displayeffects;
                    }
                    bu.display_speed = borderSpeedCmb.SelectedIndex + 1;
                    bu.duration = 5;
                    bu.file_path = filepath;
                    bu.flickerfile_path = "";
                    bu.texture_w = 64;
                    // Flicker grade follows the unmapped index: 62 to 64 give 0, anything else,
                    // including 65 to 67, gives 4.
                    switch (displayeffects)
                    {
                        case 62:
                        case 63:
                        case 64:
                            bu.flicker_grade = 0;
                            break;
                        default:
                            bu.flicker_grade = 4;
                            break;
                    }
                    if (borderCheckBox.Checked)
                    {
                        if (displayeffects == 62 || displayeffects == 65)
                        {
                            borderSpeedCmb.Enabled = false;
                        }
                        else
                        {
                            borderSpeedCmb.Enabled = true;
                        }
                    }
                    // The new unit is attached only when a border node exists; otherwise it is
                    // held in selectBroderUnit alone.
                    if (broderNode != null)
                    {
                        broderNode.Obj.broder_unit.Add(bu);
                    }
                    selectBroderUnit = bu;
                    string fileName = borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                    string convertFilePath = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + fileName;
                    if (!File.Exists(convertFilePath))
                    {
                        Bitmap bitmap = FormPublicMethod.OnConvertPicture(filepath, new Size(64, selectBroderUnit.border_w), 0);
                        bitmap.Save(convertFilePath.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                        bitmap.Dispose();
                        bitmap = null;
                    }

                    //加载边框元素
                    int borderEffects = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(borderEffectsCmb.SelectedItem.ToString(), 3);
                    // This branch registers a new border object with the driver, passing program
                    // and item identifiers; the speed argument is the list index plus 9, so index
                    // 4 sends 13.
                    LedScreen.AddBolderObj(this.screenInfo.DisplayKey, pin.Obj.unique_identifier, sensorType.unique_identifier, convertFilePath, "", borderEffects, borderSpeedCmb.SelectedIndex + 1 + 8, 4, sensorNode.Obj.broder_enable);
                }
                // Clearing updating only now keeps every list assignment above from reaching the
                // handlers.
                this.updating = false;
                sensorArea = UtiltsHelper.OnCreateSensorStruct(sensorNode, this.screenInfo.Obj.potocol_version);
            }
            catch (Exception ex)
            {
                // Handlers are re-enabled even after a failure so later edits are not silently
                // ignored.
                this.updating = false;
                logger.ErrorFormat("Config >>error>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// 保存数据
        /// </summary>
        private void SaveToSensorType()
        {
            // Copies every control into sensorType and sends the result to the driver; most
            // control handlers end up here.
            try
            {
                // No save while another property view is selected or the language is being
                // switched, since control values then do not come from the user.
                if (!(this.treePanelView.SelectedPropView is WaterSensorView) || GobalData.IsChangeLanguage)
                    return;
                //控件属性
                this.sensorType.name = this.txtBoxName.Text;
                // An overflowing area restores the boxes to the last accepted model values instead
                // of storing them; on a screen 64 wide, X = 40 and W = 32 give 72 > 64. These
                // assignments raise ValueChanged, and OnLocationSizeChanged checks again.
                if ((int)this.numUpDownX.Value + (int)this.numUpDownW.Value > this.screenInfo.Obj.w)
                {
                    this.numUpDownX.Value = this.sensorType.x;
                    this.numUpDownW.Value = this.sensorType.w;
                }
                else
                {
                    this.sensorType.x = (int)this.numUpDownX.Value;
                    this.sensorType.w = (int)this.numUpDownW.Value;
                }
                if ((int)this.numUpDownY.Value + (int)this.numUpDownH.Value > this.screenInfo.Obj.h)
                {
                    this.numUpDownY.Value = this.sensorType.y;
                    this.numUpDownH.Value = this.sensorType.h;
                }
                else
                {
                    this.sensorType.y = (int)this.numUpDownY.Value;
                    this.sensorType.h = (int)this.numUpDownH.Value;
                }
                // Unit index 0 ("cm") sets showUnit to 1; index 1 ("None") sets it to 0.
                if (this.comboBoxSensorUnit.SelectedIndex > 0)
                {
                    this.sensorType.showUnit = 0;
                }
                else
                {
                    this.sensorType.showUnit = 1;
                }
                this.sensorType.unitType = this.comboBoxSensorUnit.SelectedIndex;
                this.sensorType.sensorAddrType = (string)this.comboBoxSensorAddr.SelectedItem;
                this.sensorType.sensor_type = this.comboBoxSensorType.SelectedIndex;
                this.sensorType.significantDigits = (int)this.numUpDownDecimalPlaces.Value;
                this.sensorType.correction = (float)this.numUpDownCorrection.Value;
                float unitCoeffTemp;
                // Text that does not parse, such as an empty box, stores 0, because TryParse sets
                // its out value to 0 on failure.
                float.TryParse(unitCofficientText.Text, out unitCoeffTemp);
                this.sensorType.unitCoefficient = unitCoeffTemp;
                this.sensorType.dispaly_fixed_text = chkBoxCustomText.Checked ? 1 : 0;
                // The stored fixed text changes only while the checkbox is checked; unchecking
                // keeps the last text.
                if (sensorType.dispaly_fixed_text == 1)
                {
                    this.sensorType.fixed_text = customText.Text.Trim();
                }
                // Fixed-text color and normal color are both taken from the normal color box, with
                // "#FFFFFF" passed as the fallback string.
                this.sensorType.fixed_text_color = (GlobalHelper.OnConvertColorToString(colorComboBoxNormal.SelectColor, "#FFFFFF"));
                this.sensorType.normal_color = GlobalHelper.OnConvertColorToString(colorComboBoxNormal.SelectColor, "#FFFFFF");
                this.sensorType.thresh_mode = this.comboBoxConditions.SelectedIndex;
                this.sensorType.thresh = (int)this.numUpDownLimitValue.Value;
                this.sensorType.threshold_color = GlobalHelper.OnConvertColorToString(colorComboBoxThreshold.SelectColor, "#FFFFFF");
                this.sensorType.font = this.comboBoxFont.SelectedItem.ToString();
                this.sensorType.font_size = (int)this.numUpDownFontSize.Value;
                this.sensorType.font_bold = FormPublicMethod.OnConvertBoolToInt32(this.fontBold);
                this.sensorType.font_italic = FormPublicMethod.OnConvertBoolToInt32(this.fontItalic);
                this.sensorType.font_underline = FormPublicMethod.OnConvertBoolToInt32(this.fontUnderLine);
                // Refreshes the button looks and the custom text box's enabled state after a
                // toggle or checkbox change.
                this.UpdateFontBtnFlatStyle();

                GobalData.MainForm.programSaved = false;
                // The edited type is put back on the node before the driver struct is built from
                // that node.
                sensorNode.Obj = sensorType;
                // The struct layout depends on the screen's protocol version.
                sensorArea = UtiltsHelper.OnCreateSensorStruct(sensorNode, this.screenInfo.Obj.potocol_version);
                //传给驱动
                int length = Marshal.SizeOf(typeof(LedAreaInfo.SensorAreaData));
                // The struct is copied into an unmanaged buffer of its marshaled size for the
                // driver and freed after the call; false is passed because the fresh buffer holds
                // no earlier structure to release.
                IntPtr PTR = Marshal.AllocHGlobal(length);
                Marshal.StructureToPtr(sensorArea, PTR, false);             
                OnChangeRefresh(PTR);             
                Marshal.FreeHGlobal(PTR);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("SaveToSensorType >>error>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// 刷新回显
        /// </summary>
        /// <param name="ptr"></param>
        private void OnChangeRefresh(IntPtr ptr)
        {
            // The driver takes the new struct first, so the size queried next already reflects the
            // change.
            LedScreen.ChangeSensorObj(this.screenInfo.DisplayKey, ptr);
            int _width = sensorNode.Obj.w;
            int _height = sensorNode.Obj.h;
            // The driver may adjust the item's size; the result is written into the model and the
            // width and height boxes, whose ValueChanged events reach OnLocationSizeChanged when
            // updating is false.
            LedScreen.GetAdjustSize(this.screenInfo.DisplayKey, sensorNode.Obj.unique_identifier, ref _width, ref _height);
            sensorNode.Obj.w = _width;
            sensorNode.Obj.h = _height;
            this.numUpDownW.Value = _width;
            this.numUpDownH.Value = _height;
        }
        /// <summary>
        /// 刷新值
        /// </summary>
        public void RefreshValue()
        {
            // Pushes the model's position and size into the boxes with updating set, so their
            // handlers neither move nor save; the program is still marked unsaved.
            GobalData.MainForm.programSaved = false;
            this.updating = true;
            this.numUpDownX.Value = sensorType.x;
            this.numUpDownY.Value = sensorType.y;
            this.numUpDownW.Value = sensorType.w;
            this.numUpDownH.Value = sensorType.h;
            this.updating = false;
        }

        private void btnBold_Click(object sender, EventArgs e)
        {
            // Each style button flips its flag and saves; the save writes all three font flags and
            // updates the buttons' looks.
            this.fontBold = !this.fontBold;
            this.SaveToSensorType();
        }

        private void btnItalic_Click(object sender, EventArgs e)
        {
            // Same pattern as bold, for the italic flag.
            this.fontItalic = !this.fontItalic;
            this.SaveToSensorType();
        }

        private void btnUnderline_Click(object sender, EventArgs e)
        {
            this.fontUnderLine = !this.fontUnderLine;
            this.SaveToSensorType();
        }

        private void InitSensorFontName()
        {
            // Fills the font list from the cached GobalData.SystemFont list.
            this.comboBoxFont.Items.Clear();
            if (GobalData.SystemFont != null && GobalData.SystemFont.Count > 0)
            {
                for (int i = 0; i < GobalData.SystemFont.Count; i++)
                {
                    this.comboBoxFont.Items.Add(GobalData.SystemFont[i]);
                }
            }
            else
            {
                //非第一次加载字体
                GobalData.SystemFont = FormPublicMethod.OnGetSystemFontName();
                // When the cache is null or empty, system font names are loaded into it and the
                // method calls itself to fill the list from them.
                InitSensorFontName();
            }
        }
        /// <summary>
        /// 水浸串口选项
        /// </summary>
        private void YB_Init_GeneralSensor_SensorAddress()
        {
            // A single localized item, "Water Port" followed by " 1"; the chosen text itself is
            // stored as sensorAddrType.
            this.comboBoxSensorAddr.Items.Clear();
            {
                string _waterPort = GobalData.allcatalog.GetString("Water Port");
                this.comboBoxSensorAddr.Items.Add(_waterPort + " 1");
            }
        }
        /// <summary>
        /// 水浸类型选择
        /// </summary>
        private void YB_Init_GeneralSensor_SensorType()
        {
            // Only one sensor type exists, so sensor_type is index 0.
            this.comboBoxSensorType.Items.Clear();
            {
                string _water = GobalData.allcatalog.GetString("Water");
                this.comboBoxSensorType.Items.Add(_water);
            }
        }
        /// <summary>
        /// 水浸单位
        /// </summary>
        private void YB_Init_GeneralSensor_GeneralUnit()
        {
            // Order matters: SaveToSensorType maps index 0 to showUnit 1 and any later index to 0.
            this.comboBoxSensorUnit.Items.Clear();
            //添加系统单位
            this.comboBoxSensorUnit.Items.Add("cm");
            //添加自定义单位 
            this.comboBoxSensorUnit.Items.Add(GobalData.allcatalog.GetString("None"));
        }
        /// <summary>
        /// 初始化条件选项
        /// </summary>
        private void YB_Init_GeneralSensor_Threshold()
        {
            // Index order is the stored thresh_mode: 0 is "≥" and 1 is "≤"; the list is
            // owner-drawn with the two imageList1 pictures.
            this.comboBoxConditions.Items.Clear();
            this.comboBoxConditions.Items.Add("≥");
            this.comboBoxConditions.Items.Add("≤");
        }
        /// <summary>
        /// 更新按钮字体
        /// </summary>
        private void UpdateFontBtnFlatStyle()
        {
            // Standard style marks a set flag and Flat a cleared one, for each of the three
            // buttons.
            if (this.fontBold)
                this.btnBold.FlatStyle = FlatStyle.Standard;
            else
                this.btnBold.FlatStyle = FlatStyle.Flat;
            if (this.fontItalic)
                this.btnItalic.FlatStyle = FlatStyle.Standard;
            else
                this.btnItalic.FlatStyle = FlatStyle.Flat;
            if (this.fontUnderLine)
                this.btnUnderline.FlatStyle = FlatStyle.Standard;
            else
                this.btnUnderline.FlatStyle = FlatStyle.Flat;
            // The custom text box is editable only while the custom text checkbox is checked.
            this.customText.Enabled = chkBoxCustomText.Checked;
        }
        private void OnLocationSizeChanged(object sender, EventArgs e)
        {
            // Shared by the X, Y, W and H boxes; changes made while updating or during a language
            // switch are ignored.
            if (updating || GobalData.IsChangeLanguage) return;
            // Each axis is checked on its own: an overflow restores that axis's pair of boxes,
            // otherwise the pair is stored in the model.
            if ((int)this.numUpDownX.Value + (int)this.numUpDownW.Value > this.screenInfo.Obj.w)
            {
                this.numUpDownX.Value = this.sensorType.x;
                this.numUpDownW.Value = this.sensorType.w;
            }
            else
            {
                this.sensorType.x = (int)this.numUpDownX.Value;
                this.sensorType.w = (int)this.numUpDownW.Value;
            }

            if ((int)this.numUpDownY.Value + (int)this.numUpDownH.Value > this.screenInfo.Obj.h)
            {
                this.numUpDownY.Value = this.sensorType.y;
                this.numUpDownH.Value = this.sensorType.h;
            }
            else
            {
                this.sensorType.y = (int)this.numUpDownY.Value;
                this.sensorType.h = (int)this.numUpDownH.Value;
            }
            // Only the driver object's position moves, given as left, top, right, bottom; x = 10
            // and w = 50 give a right edge of 60. The full struct is not resent here.
            LedScreen.MoveObj(this.screenInfo.DisplayKey, this.sensorType.x, this.sensorType.y, this.sensorType.x + this.sensorType.w, this.sensorType.y + this.sensorType.h);
            GobalData.MainForm.programSaved = false;
        }

        private void OnControllerChanged(object sender, EventArgs e)
        {
            // Shared by most sensor controls; any change outside updating triggers a full save.
            if (this.updating == true)
            {
                return;
            }

            this.SaveToSensorType();
        }

        private void OnDecimalPlacesChanged(object sender, EventArgs e)
        {
            try
            {
                // Decimal places set from code, as in Config, do not recompute the correction
                // precision here.
                if (this.updating)
                {
                    return;
                }
                // Under the second protocol the correction precision follows the places: 3 places
                // give three decimals and a step of 0.001.
                if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    numUpDownCorrection.DecimalPlaces = (int)numUpDownDecimalPlaces.Value;
                    double increment = 1 / Math.Pow(10, (double)this.numUpDownDecimalPlaces.Value);
                    numUpDownCorrection.Increment = (decimal)increment;
                }
                else
                {
                    // Other protocols keep a whole-number correction stepping by 1.
                    numUpDownCorrection.DecimalPlaces = 0;
                    numUpDownCorrection.Increment = 1;
                }
                this.SaveToSensorType();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnDecimalPlacesChanged >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// Bound to the Click event of both color boxes; a click outside updating saves all values.
        /// </summary>
        private void colorComboBoxCustomerText_ColorChanged(object sender, EventArgs e)
        {
            if (this.updating == true)
            {
                return;
            }

            this.SaveToSensorType();
        }

        private void helperPicBox_Click(object sender, EventArgs e)
        {
            // Shows the correction formula, 0.1 raised to the decimal places times the correction,
            // with current values; 2 places and correction 3 give about 0.03, printed with double
            // rounding.
            MessageBox.Show("修正值 = 0.1 ^ 小数点位数 * 修正系数 = 0.1 ^ " + this.numUpDownDecimalPlaces.Value + " * " + this.numUpDownCorrection.Value + " = " + (Math.Pow(0.1, double.Parse(this.numUpDownDecimalPlaces.Value.ToString())) * (double.Parse(this.numUpDownCorrection.Value.ToString()))).ToString());
        }

        internal void OnAlphaChange(int alpha)
        {
            try
            {
                // Transparency is kept as a percentage and sent to the driver as a fraction: 50
                // becomes 0.5.
                sensorType.transparency = alpha;
                // The program is marked unsaved only after the driver accepted the new alpha.
                LedScreen.ChangeAlpha(this.screenInfo.DisplayKey, (float)(sensorType.transparency / 100.00));
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnAlphaChange >> ERROR>{0:s}", ex.Message);
            }
        }

        private void OnNameTextChange(object sender, EventArgs e)
        {
            // An empty name is ignored, so the model and tree node keep the previous name; there
            // is no updating guard, so Config's name assignment also runs this.
            if (string.IsNullOrEmpty(this.txtBoxName.Text))
            {
                return;
            }
            this.sensorType.name = this.txtBoxName.Text;
            // The selected node of the main program tree is renamed to match.
            GobalData.MainForm.LeftView.treePanelView.programTreeView.SelectedNode.Text = this.sensorType.name;
        }
        private void OnBorderChecked(object sender, EventArgs e)
        {
            try
            {
                // Toggling the checkbox from code, as Config does, skips the driver calls below.
                if (updating)
                {
                    return;
                }
                // Set for the whole toggle so the width and height assignments below do not move
                // the object through OnLocationSizeChanged.
                this.updating = true;
                borderStyleCmb.Enabled = this.borderCheckBox.Checked;
                styleSizeCmb.Enabled = this.borderCheckBox.Checked;
                borderSpeedCmb.Enabled = this.borderCheckBox.Checked;
                borderEffectsCmb.Enabled = this.borderCheckBox.Checked;
                if (this.borderCheckBox.Checked)
                {
                    LedScreen.EnableBolderObj(screenInfo.DisplayKey, 1);
                    sensorType.broder_enable = 1;
                    // Same speed rule as in Config: effects 62 and 65 disable the speed list.
                    int displayeffect = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(borderEffectsCmb.SelectedItem.ToString(), 3);
                    if (displayeffect == 62 || displayeffect == 65)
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
                    sensorType.broder_enable = 0;
                }
                // The border toggle can change the size the driver uses, so the adjusted size is
                // queried and written to the model and boxes.
                int _width = sensorNode.Obj.w;
                int _height = sensorNode.Obj.h;
                LedScreen.GetAdjustSize(this.screenInfo.DisplayKey, sensorNode.Obj.unique_identifier, ref _width, ref _height);
                sensorNode.Obj.w = _width;
                sensorNode.Obj.h = _height;
                this.numUpDownW.Value = _width;
                this.numUpDownH.Value = _height;
                this.updating = false;

                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                this.updating = false;
                logger.ErrorFormat("OnBorderChecked >> ERROR>{0:s}", ex.Message);
            }
        }
        private void OnBorderStyleDrawItem(object sender, DrawItemEventArgs e)
        {

            try
            {
                // Owner-draws each border style item as its picture followed by its name.
                Graphics g = e.Graphics;
                Rectangle r = e.Bounds;
                Size userSize = imageList.ImageSize;
                // The text font is the default Font of a newly created FontDialog.
                FontDialog fontDialog1 = new FontDialog();
                Font font = fontDialog1.Font;
                // Index -1, the empty edit area, draws nothing.
                if (e.Index >= 0)
                {
                    string text = (string)this.borderStyleCmb.Items[e.Index];

                    StringFormat strFormat = new StringFormat();

                    strFormat.Alignment = StringAlignment.Near;

                    if (e.State == (DrawItemState.NoAccelerator | DrawItemState.NoFocusRect))
                    {
                        // The picture comes from imageList at the same index, and the text starts
                        // right after it, offset by the image width (64 pixels).
                        imageList.Draw(e.Graphics, r.Left, r.Top, e.Index);
                        e.Graphics.DrawString(text, font, new SolidBrush(Color.Black), r.Left + userSize.Width, r.Top);
                        e.DrawFocusRectangle();
                    }
                    else
                    {
                        imageList.Draw(e.Graphics, r.Left, r.Top, e.Index);
                        e.Graphics.DrawString(text, font, new SolidBrush(Color.Black), r.Left + userSize.Width, r.Top);
                        e.DrawFocusRectangle();

                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBorderStyleDrawItem >> ERROR>{0:s}", ex.Message);
            }
        }
        private void OnTimeFlagDrawItem(object sender, DrawItemEventArgs e)
        {

            try
            {
                Graphics g = e.Graphics;
                Rectangle r = e.Bounds;
                // imageList1 holds one picture per condition, so items 0 and 1 each draw their own
                // image before the symbol.
                Size userSize = imageList1.ImageSize;
                FontDialog fontDialog1 = new FontDialog();
                Font font = fontDialog1.Font;
                if (e.Index >= 0)
                {
                    string text = (string)this.comboBoxConditions.Items[e.Index];

                    StringFormat strFormat = new StringFormat();

                    strFormat.Alignment = StringAlignment.Near;

                    if (e.State == (DrawItemState.NoAccelerator | DrawItemState.NoFocusRect))
                    {
                        imageList1.Draw(e.Graphics, r.Left, r.Top, e.Index);
                        e.Graphics.DrawString(text, font, new SolidBrush(Color.Black), r.Left + userSize.Width, r.Top);
                        e.DrawFocusRectangle();
                    }
                    else
                    {
                        imageList1.Draw(e.Graphics, r.Left, r.Top, e.Index);
                        e.Graphics.DrawString(text, font, new SolidBrush(Color.Black), r.Left + userSize.Width, r.Top);
                        e.DrawFocusRectangle();

                    }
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
                // Ignored while updating, as when Config selects the stored style.
                if (updating)
                {
                    return;
                }
                this.updating = true;
                // The source image path is built from the style name with the "M" prefix.
                string filepath = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + borderStyleCmb.Text;
                if (borderStyleCmb.SelectedIndex > 15 && borderStyleCmb.SelectedIndex != borderStyleCmb.Items.Count - 1)
                {

                    styleSizeCmb.Enabled = false;
                    styleSizeCmb.SelectedIndex = 7;
                    // Width is forced before the cache name is built, so a locked style such as
                    // "20" uses "M20_8".
                    selectBroderUnit.border_w = 8;
                }
                else
                {
                    styleSizeCmb.Enabled = true;
                }
                string fileName = borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + fileName))
                {
                    Bitmap bitmap = FormPublicMethod.OnConvertPicture(filepath, new Size(64, selectBroderUnit.border_w), 0);
                    bitmap.Save((AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + fileName).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                    bitmap.Dispose();
                    bitmap = null;
                }
                LedScreen.SetBolder(screenInfo.DisplayKey, AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + fileName, "");
                // The unit keeps the source path, not the converted one; Config later strips it
                // back to the style name.
                selectBroderUnit.file_path = filepath;
                this.updating = false;

                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBroderStyleChanged >> ERROR>{0:s}", ex.Message);
                this.updating = false;
            }
        }
        private void OnBroderStyleSizeChanged(object sender, EventArgs e)
        {
            try
            {
                // Ignored while updating, as when Config loads the stored width.
                if (updating)
                {
                    return;
                }
                this.updating = true;
                // Width is the list index plus one, so index 2 gives 3 pixels.
                selectBroderUnit.border_w = styleSizeCmb.SelectedIndex + 1;
                string filepath = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + borderStyleCmb.Text;
                string fileName = borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                // Same cache rule as in Config: a missing converted file for this style and width
                // is generated once.
                if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + fileName))
                {
                    Bitmap bitmap = FormPublicMethod.OnConvertPicture(filepath, new Size(64, selectBroderUnit.border_w), 0);

                    bitmap.Save((AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + fileName).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                    bitmap.Dispose();
                    bitmap = null;
                }

                LedScreen.SetBolder(screenInfo.DisplayKey, AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + fileName, "");
                this.updating = false;

                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBroderStyleSizeChanged >> ERROR>{0:s}", ex.Message);
                this.updating = false;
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
                this.updating = true;
                // The effect name is mapped to its index through table 3, the same table Config
                // uses.
                string opDisplayEffect = this.borderEffectsCmb.SelectedItem.ToString();
                int displayeffects = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(opDisplayEffect, 3);
                // The driver gets the unmapped effect index and the current speed as the list
                // index plus 9.
                LedScreen.ChangeBolder(screenInfo.DisplayKey, borderSpeedCmb.SelectedIndex + 1 + 8, 4, displayeffects);
                // The unit stores 65 to 67 as 62 to 64, which Config reverses by flicker grade.
                if (displayeffects == 65)
                {
                    selectBroderUnit.display_effects = 62;
                }
                else if (displayeffects == 66)
                {
                    selectBroderUnit.display_effects = 63;
                }
                else if (displayeffects == 67)
                {
                    selectBroderUnit.display_effects = 64;
                }
                else
                {
                    selectBroderUnit.display_effects = displayeffects;
                }
                // Flicker grade follows the unmapped index: 62 to 64 give 0, all others give 4.
                switch (displayeffects)
                {
                    case 62:
                    case 63:
                    case 64:
                        selectBroderUnit.flicker_grade = 0;
                        break;
                    default:
                        selectBroderUnit.flicker_grade = 4;
                        break;
                }
                if (displayeffects == 62 || displayeffects == 65)
                {
                    borderSpeedCmb.Enabled = false;
                }
                else
                {
                    borderSpeedCmb.Enabled = true;
                }
                this.updating = false;

                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBroderEffectsChanged >> ERROR>{0:s}", ex.Message);
                this.updating = false;
            }
        }
        private void OnBroderSpeedChanged(object sender, EventArgs e)
        {
            try
            {
                // Ignored while updating, as when Config selects the stored speed.
                if (updating)
                {
                    return;
                }
                this.updating = true;
                string opDisplayEffect = this.borderEffectsCmb.SelectedItem.ToString();
                int displayeffects = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(opDisplayEffect, 3);
                LedScreen.ChangeBolder(screenInfo.DisplayKey, borderSpeedCmb.SelectedIndex + 1 + 8, 4, displayeffects);
                // The unit stores the speed as 1 to 8, the list index plus one.
                selectBroderUnit.display_speed = borderSpeedCmb.SelectedIndex + 1;
                this.updating = false;

                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBroderSpeedChanged >> ERROR>{0:s}", ex.Message);
                this.updating = false;
            }
        }
        private void InitBroderDisplayEffects()
        {
            try
            {
                // The caller's updating state is saved and restored, so clearing and refilling the
                // list from Config leaves its flag unchanged.
                bool wasUpdating = this.updating;
                this.updating = true;
                this.borderEffectsCmb.Items.Clear();
                int Key = 0;
                string effectName = "";
                // Items follow the dictionary's enumeration order; Config's default of effect item
                // 2 depends on that order.
                foreach (KeyValuePair<int, string> kvp in GobalData.BorderDisplayEffects)
                {
                    Key = kvp.Key;
                    effectName = GobalData.allcatalog.GetString(kvp.Value);
                    this.borderEffectsCmb.Items.Add(effectName);
                }
                this.updating = wasUpdating;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("InitBroderDisplayEffects >> ERROR>{0:s}", ex.Message);
            }
        }
        private void InitBroderSpeed()
        {
            this.borderSpeedCmb.Items.Clear();
            // Both lists hold 1 to 8, so a value is always its index plus one.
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
        private void InitBorderStyle()
        {
            try
            {
                // Style names and images are cleared together so their indices stay paired.
                this.borderStyleCmb.Items.Clear();
                this.imageList.Images.Clear();
                // BroderStrs[i] and BroderImages[i] are paired by index, so the draw handler shows
                // each style with its own picture.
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
    }
}
