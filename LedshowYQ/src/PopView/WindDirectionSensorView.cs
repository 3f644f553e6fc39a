/*
 * Property panel for a sensor display region on an LED screen. It edits the region's position and
 * size, name, custom text, font, unit and port, and an optional animated border linked to the
 * region. The constructor fills the fixed lists and localizes the panel. Config loads a SensorNode
 * into the controls and links or creates its border unit. Each change handler writes control
 * values back into the node's SensorType and pushes the change to the LedScreen preview through
 * the screen's DisplayKey. The shared updating flag blocks handlers while code sets controls, and
 * every handler assumes Config has already set sensorType, screenInfo and selectBroderUnit.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Alrerel.DynamicallyPre;
using log4net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.IO;
using Alrerel.Utils.Helper;
using Alrerel.Xml;
using LedshowYQ.Preview.ColorComBox;
using Ledshow.Controller;
using UtiltsHelper = LedshowYQ.Utils.UtiltsHelper;

namespace LedshowYQ.PopView
{
    public partial class WindDirectionSensorView : UserControl
    {
        /// <summary>
        /// One log4net logger per class. Every catch block below reports only the exception message
        /// through it.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 上层菜单树
        /// </summary>
        public UtilsView.TreePanelView treePanelView;//用于方便访问
        /// <summary>
        /// 节点
        /// </summary>
        private Model.SensorNode sensorNode;
        /// <summary>
        /// 数据类型
        /// </summary>
        private Alrerel.Xml.SensorType sensorType;
        /// <summary>
        /// 屏体节点
        /// </summary>
        private Model.ScreenNode screenInfo;
        /// <summary>
        /// 节目节点
        /// </summary>
        private Model.ProgramInfoNode pin = null;
        /// <summary>
        /// 边框节点
        /// </summary>
        private Model.BroderNode broderNode;
        /// <summary>
        /// 当前选中的边框信息
        /// </summary>
        private BroderUnitType selectBroderUnit = null;

        /// <summary>
        /// 避免交叉访问修改
        /// </summary>
        private bool updating = false;

        //字体
        /// <summary>
        /// 加粗
        /// </summary>
        private bool fontBold = false;
        /// <summary>
        /// 倾斜
        /// </summary>
        private bool fontItalic = false;
        /// <summary>
        /// 下划线
        /// </summary>
        private bool fontUnderLine = false;

        /// <summary>
        /// 区域
        /// </summary>
        Alrerel.DynamicallyPre.LedAreaInfo.SensorAreaData sensorArea;

        /// <summary>
        /// 介绍
        /// </summary>
        SensorForm sensorForm;

        /// <summary>
        /// 初始化
        /// </summary>
        public WindDirectionSensorView(UtilsView.TreePanelView treePanelView)
        {
            // Exceptions here are logged and swallowed, so a half-built panel can still be shown.
            try
            {
                InitializeComponent();

                // The panel is localized twice. The English pass with Revert first restores the
                // designer text kept in store, so the second pass always translates from the
                // English source strings. The language code has '_' replaced by '-' to form a .NET
                // culture name, for example zh_CN becomes zh-CN.
                Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
                GNU.Gettext.WinForms.Localizer.Revert(this, store);
                GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);

                Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                GNU.Gettext.WinForms.Localizer.Revert(this, store);
                GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);
                this.treePanelView = treePanelView;//将父窗口菜单树保存

                // Raised so the SelectedIndexChanged handlers of the border lists return at once
                // while their items are filled.
                updating = true;
                // Only the border style, speed, size and condition lists are built here. The font,
                // unit, effect, type and port lists depend on language or device and are built in
                // Config.
                InitBorderStyle();
                InitBroderSpeed();
                updating = true;
             
                YB_Init_GeneralSensor_Threshold();

            }
            catch (Exception ee)
            {
                updating = true;

                logger.ErrorFormat("WindDirectionSensorView >> ERROR>{0:s}", ee.Message);

            }
        }
        /// <summary>
        /// Loads one sensor node into the panel and the preview. It must run before any change
        /// handler, because the handlers read sensorType, screenInfo, pin and selectBroderUnit.
        /// updating stays true for the whole fill so control events do not save half-loaded values.
        /// It is cleared just before the enable states are set at the end, or in the catch block.
        /// </summary>
        public void Config(Model.SensorNode node, Model.ScreenNode screenInfo)
        {
            try
            {
                updating = true;

                try
                {
                    // Localization is redone on every Config, so a language chosen after
                    // construction is also applied to the designer texts.
                    Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                    GNU.Gettext.WinForms.Localizer.Revert(this, store);
                    GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);
                }
                catch (Exception ex)
                {
                    logger.ErrorFormat("Config >> ERROR>{0:s}", ex.Message);
                }

                // sensorType is the same object as node.Obj. The edits below, such as clamping and
                // font normalizing, change the node directly.
                sensorNode = node;
                sensorType = node.Obj;//获取数据类型

                this.screenInfo = screenInfo;
                // The parent of a sensor node is cast to ProgramInfoNode. Its share flag and its
                // child border nodes are used below.
                pin = (Model.ProgramInfoNode)node.Parent;

                // The border group and the help icon are shown only for the second protocol
                // version.
                if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    borderGroupBox.Visible = true;
                    helperPicBox.Visible = true;
                }
                else
                {
                    borderGroupBox.Visible = false;
                    helperPicBox.Visible = false;
                }
                GobalData.MainForm.MiddleView.OnIsShowVideo(false, null);
                GobalData.MainForm.MiddleView.OnIsShowPictrue(true,this);
                // A shared program shows a localized lock message in the label and the status bar
                // and disables the whole panel. An unshared program clears both and enables it.
                shareProgramLabel.Text = pin.Obj.program_share ? GobalData.allcatalog.GetString("The program sharing has been locked, for editing,Please right click to cancel sharing") : "";
                GobalData.MainForm.statusInfoLabel.Text = shareProgramLabel.Text;
                Enabled = !pin.Obj.program_share;

                updating = true;
                // The shared lists, apart from the device's type and interface lists, are only
                // rebuilt on the first show or after a language change.
                if (GobalData.IsFirstInitWindDirection || GobalData.IsChangeLanguage)
                {
                    // The unit, effect and font lists are rebuilt only when the flag or a language
                    // change asks for it. The type and port lists are rebuilt every time because
                    // they depend on device_type.
                    YB_Init_GeneralSensor_GeneralUnit();
               
                    InitBroderDisplayEffects();
                    InitSensorFontName();
                }
                // Cleared on every Config, so later Configs reuse the lists already filled.
                GobalData.IsFirstInitWindDirection = false;
                updating = true;
                // Both lists are rebuilt from the screen's device type before the stored values
                // below select into them.
                YB_Init_GeneralSensor_SensorType(screenInfo.Obj.device_type);
                YB_Init_GeneralSensor_SensorAddress(screenInfo.Obj.device_type);

                updating = true;
                // The Maximums are set before the Values because NumericUpDown throws when Value
                // is outside Minimum..Maximum.
                numUpDownX.Maximum = screenInfo.Obj.w;
                numUpDownY.Maximum = screenInfo.Obj.h;
                numUpDownW.Maximum = screenInfo.Obj.w;
                numUpDownH.Maximum = screenInfo.Obj.h;
                // A region that runs past the screen is reset to full width or height from the
                // origin. Example: screen width 128, stored x 100 and w 64 gives 164 > 128, so x
                // becomes 0 and w becomes 128.
                if (sensorType.x + sensorType.w > screenInfo.Obj.w)
                {
                    sensorType.x = 0;
                    sensorType.w = screenInfo.Obj.w;
                }
                if (sensorType.y + sensorType.h > this.screenInfo.Obj.h)
                {
                    sensorType.y = 0;
                    sensorType.h = this.screenInfo.Obj.h;
                }

                // Setting this text also fires OnNameTextChange, which does not check updating, so
                // the tree node is renamed during the load.
                txtBoxName.Text = sensorType.name;
                numUpDownX.Value = sensorType.x;
                numUpDownY.Value = sensorType.y;
                numUpDownW.Value = sensorType.w;
                numUpDownH.Value = sensorType.h;

                // dispaly_fixed_text is stored as a number. It is turned into a string and then
                // into a bool through the shared helper.
                chkBoxCustomText.Checked = FormPublicMethod.OnConvertStringToBool(Convert.ToString(sensorType.dispaly_fixed_text));
                tbSensorCustomText.Text = sensorType.fixed_text;
                colorComboBoxNormal.SelectColor = GlobalHelper.OnConvertStringToColor(sensorType.normal_color);

                // Maps the stored font name to the SystemFontsInfo entry used as list items. The
                // cast to ComboBox sets the base SelectedItem, which looks the value up in Items.
                SystemFontsInfo effectInfo = FormPublicMethod.OnGetSystemPathForFontName(sensorType.font);
                (comboBoxFont as ComboBox).SelectedItem = effectInfo;
                // An unknown or missing stored font falls back to the first system font.
                if (comboBoxFont.SelectedIndex < 0)
                {
                    comboBoxFont.SelectedIndex = 0;
                }
                // The stored name is replaced by the text of the selected item, so a font not
                // found above is saved as the fallback font.
                sensorType.font = comboBoxFont.SelectedItem.ToString();

                // Font size must lie between the designer minimum of 4 and the default maximum of
                // 100, or the setter throws and the catch ends the load.
                numUpDownFontSize.Value = sensorType.font_size;

                // The style toggles are kept in fields while the panel is open. SaveToSensorType
                // writes them back as 0 or 1.
                fontBold = FormPublicMethod.OnConvertInt32ToBool(sensorType.font_bold);
                fontItalic = FormPublicMethod.OnConvertInt32ToBool(sensorType.font_italic);
                fontUnderLine = FormPublicMethod.OnConvertInt32ToBool(sensorType.font_underline);

                // Index 1 exists only for device types that get the second type entry. Any larger
                // value throws and is caught below.
                comboBoxSensorType.SelectedIndex = sensorType.sensor_type;

                // Rebuilt again because a stored unit index must point into a freshly filled list.
                YB_Init_GeneralSensor_GeneralUnit();
                // Selects by exact string. The port lists are localized, so a name stored in
                // another language or in an older format misses here.
                comboBoxSensorAddr.SelectedItem = sensorType.sensorAddrType;
                if (comboBoxSensorAddr.SelectedIndex < 0)
                {
                    // When a stored port name is not in the current list, the old two-port names
                    // pick Down (index 0). Anything else falls back to index 1, when listed.
                    comboBoxSensorAddr.SelectedIndex = sensorType.sensorAddrType.Equals("USB转485（下）") || sensorType.sensorAddrType.Equals("USB-RS485(Down/1)") ? 0 : (comboBoxSensorAddr.Items.Count > 1 ? 1 : 0);
                }
                // The maximum is raised to 4 first so any stored digit count from 0 to 4 can be
                // set before the protocol branch below narrows it.
                numUpDownDecimalPlaces.Maximum = 4;
                numUpDownDecimalPlaces.Value = sensorType.significantDigits;
                // The designer range of the correction field is -5..5. A stored correction outside
                // that range throws, and the rest of Config is skipped.
                numUpDownCorrection.Value = (decimal)sensorType.correction;

                // The condition list always has exactly two blank entries, so only thresh_mode 0
                // or 1, or -1 for none, is accepted.
                comboBoxConditions.SelectedIndex = sensorType.thresh_mode;

                colorComboBoxThreshold.SelectColor = GlobalHelper.OnConvertStringToColor(sensorType.threshold_color);
                numUpDownLimitValue.Value = sensorType.thresh;

                // Gives the main window's alpha control this sensor's stored transparency.
                // OnAlphaChange reports changes back.
                GobalData.MainForm.MiddleView.AlphaValue = sensorType.transparency;

                UpdateFontBtnFlatStyle();

                // The unit list holds one item, "None". A stored showUnit of 1 and a stored
                // showUnit of 0 both select index 0.
                if (sensorType.showUnit == 1)
                {
                    comboBoxSensorUnit.SelectedIndex = 0;
                }
                else
                {
                    comboBoxSensorUnit.SelectedIndex = sensorType.showUnit;
                }
                // For the second protocol the correction field shows as many decimals as the
                // precision field and steps by one unit of the last decimal. For other protocols
                // it is a whole-number factor stepping by 1.
                if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    labCorrection.Text = GobalData.allcatalog.GetString("Correction");
                    numUpDownCorrection.DecimalPlaces = (int)numUpDownDecimalPlaces.Value;

                    // Example: 2 decimal places gives 1 / 10^2 = 0.01 per click.
                    double increment = 1.0 / Math.Pow(10, (double)numUpDownDecimalPlaces.Value);

                    numUpDownCorrection.Increment = (decimal)increment;
                    // Lowering the maximum to 1 clamps a larger precision value down to 1. The
                    // clamped value is then written back to significantDigits below.
                    numUpDownDecimalPlaces.Maximum = 1;
                }
                else
                {
                    labCorrection.Text = GobalData.allcatalog.GetString("correction factor");
                    numUpDownCorrection.DecimalPlaces = 0;
                    numUpDownCorrection.Increment = 1;
                    numUpDownDecimalPlaces.Maximum = 4;

                }
                // The stored precision and correction are replaced by what the controls now hold,
                // after any clamping and rounding to the set decimal places.
                sensorType.significantDigits = (int)numUpDownDecimalPlaces.Value;
                sensorType.correction = (float)numUpDownCorrection.Value;

                updating = true;
                // Set while updating is true, so OnBorderChecked does not run and no border is
                // enabled or disabled in the preview here.
                borderCheckBox.Checked = FormPublicMethod.OnConvertStringToBool(sensorType.broder_enable.ToString());

                // The border node is the first BroderNode child of the program whose
                // association_panel equals this sensor's unique_identifier. No match leaves it
                // null.
                broderNode = null;
                for (int it = 0; it < pin.Children.Count; it++)
                {
                    if (pin.Children[it] is Model.BroderNode)
                    {
                        Model.BroderNode bn = (Model.BroderNode)pin.Children[it];
                        if (bn.Obj.association_panel.Equals(sensorType.unique_identifier))
                        {
                            broderNode = bn;
                            break;
                        }
                    }
                }

                // A linked border with at least one unit is reloaded from its first unit. Any
                // other case builds a default unit and appends it to broderNode.Obj.broder_unit
                // when a linked border node was found.
                if (broderNode != null && broderNode.Obj.broder_unit != null && broderNode.Obj.broder_unit.Count > 0)
                {
                    // Only the first border unit is edited by this panel.
                    selectBroderUnit = broderNode.Obj.broder_unit[0];
                    string borderStyleName = Path.GetFileNameWithoutExtension(selectBroderUnit.file_path);

                    // The list holds style names without the leading "M". Extension and every "M"
                    // are removed from the stored file name before matching.
                    borderStyleCmb.SelectedItem = borderStyleName.Replace("M", "");

                    string tempStr = "";
                    if (selectBroderUnit.flicker_grade != 0)
                    {
                        // A unit with a nonzero flicker_grade stores effects 65, 66 and 67 as 62,
                        // 63 and 64, so those three are mapped back for display. Example: a unit
                        // saved from effect 65 has display_effects 62 and flicker_grade 4, and
                        // shows the name for 65. A unit with display_effects 62 and flicker_grade
                        // 0 shows the name for 62.
                        if (selectBroderUnit.display_effects == 62)
                        {
                            tempStr = UtiltsHelper.OnDisplayEffectIndexGetEffectName(65, 3);
                        }
                        else if (selectBroderUnit.display_effects == 63)
                        {
                            tempStr = UtiltsHelper.OnDisplayEffectIndexGetEffectName(66, 3);
                        }
                        else if (selectBroderUnit.display_effects == 64)
                        {
                            tempStr = UtiltsHelper.OnDisplayEffectIndexGetEffectName(67, 3);

                        }
                        else
                        {
                            tempStr = UtiltsHelper.OnDisplayEffectIndexGetEffectName(selectBroderUnit.display_effects, 3);
                        }

                    }
                    else
                    {
                        tempStr = UtiltsHelper.OnDisplayEffectIndexGetEffectName(selectBroderUnit.display_effects, 3);
                    }

                    // The effect list holds translated names, so the name looked up is translated
                    // before it is selected.
                    borderEffectsCmb.SelectedItem = GobalData.allcatalog.GetString(tempStr);
                    // Both lists hold the numbers 1 to 8, so a stored value v is at index v - 1. A
                    // value of 0 or above 8 throws and is caught.
                    borderSpeedCmb.SelectedIndex = selectBroderUnit.display_speed - 1;
                    styleSizeCmb.SelectedIndex = selectBroderUnit.border_w - 1;
                    // A missing texture width is taken as 64, the width every converted border
                    // image is scaled to.
                    selectBroderUnit.texture_w = selectBroderUnit.texture_w <= 0 ? 64 : selectBroderUnit.texture_w;

                    string filePath = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + borderStyleCmb.Text;
                    // Style indexes above 15, except the last entry, always use a width of 8: the
                    // size list is locked at its eighth item and the unit is changed to match.
                    if (borderStyleCmb.SelectedIndex > 15 && borderStyleCmb.SelectedIndex != (borderStyleCmb.Items.Count - 1))
                    {
                        styleSizeCmb.Enabled = false;
                        styleSizeCmb.SelectedIndex = 7;
                        selectBroderUnit.border_w = 8;
                    }
                    else
                    {

                        styleSizeCmb.Enabled = true;
                    }
                    // For effects 62 and 65 the speed list is disabled while the border is on. The
                    // enable lines after the border block run later and set it again.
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

                    // Scaled border images are cached under image\border\convert with the style
                    // name and width in the file name, for example style 3 at width 4 becomes
                    // M3_4. A file is only created when it does not exist yet, so later loads
                    // reuse it.
                    string convertedName = borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                    if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + convertedName))
                    {
                        // The source image is scaled to 64 pixels by the border width. The bitmap
                        // is disposed right after saving because only the file is used afterwards.
                        Bitmap b = FormPublicMethod.OnConvertPicture(filePath, new Size(64, selectBroderUnit.border_w), 0);

                        b.Save((AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + convertedName).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                        b.Dispose();
                        b = null;
                    }
                    // The preview gets the cached image path. Only the save path has its
                    // separators adapted.
                    Alrerel.DynamicallyPre.LedScreen.SetBolder(this.screenInfo.DisplayKey, AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + convertedName, "");//设置边框
                }
                else
                {
                    // Without a linked unit a default one is built: first style, third effect in
                    // the list, speed 5 and width 4.
                    BroderUnitType broderUnit = new BroderUnitType();
                    borderStyleCmb.SelectedIndex = 0;
                    borderEffectsCmb.SelectedIndex = 2;
                    borderSpeedCmb.SelectedIndex = 4;
                    styleSizeCmb.SelectedIndex = 3;

                    string filePath = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + borderStyleCmb.Text;

                    // The effect number is looked up from the translated name, the same way
                    // OnBroderEffectsChanged does.
                    int tempIndex = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(borderEffectsCmb.SelectedItem.ToString(), 3);
                    broderUnit.border_w = styleSizeCmb.SelectedIndex + 1;
                    broderUnit.unique_identifier = GlobalHelper.OnCreateGuid();
                    if (tempIndex == 65)
                    {
                        broderUnit.display_effects = 62;
                    }
                    else if (tempIndex == 66)
                    {
                        broderUnit.display_effects = 63;
                    }
                    else if (tempIndex == 67)
                    {
                        broderUnit.display_effects = 64;
                    }
                    else
                    {
                        broderUnit.display_effects = tempIndex;
                    }

                    broderUnit.display_speed = borderSpeedCmb.SelectedIndex + 1;
                    broderUnit.duration = 5;
                    broderUnit.file_path = filePath;
                    broderUnit.flickerfile_path = "";
                    broderUnit.texture_w = 64;
                    // flicker_grade is derived from the effect picked in the list before the 65–67
                    // mapping: 62, 63 or 64 give 0, and anything else, 65 to 67 included, gives 4.
                    // Config later uses this to choose how to map the stored value back.
                    broderUnit.flicker_grade = (tempIndex == 62 || tempIndex == 63 || tempIndex == 64) ? 0 : 4;
                    if (borderCheckBox.Checked)
                    {
                        if (broderUnit.display_effects == 62 || broderUnit.display_effects == 65)
                        {
                            borderSpeedCmb.Enabled = false;
                        }
                        else
                        {
                            borderSpeedCmb.Enabled = true;
                        }

                    }
                    // The new unit is stored only when a linked border node exists. Otherwise it
                    // lives only in selectBroderUnit and in the preview object created below.
                    if (broderNode != null)
                    {
                        broderNode.Obj.broder_unit.Add(broderUnit);
                    }
                    selectBroderUnit = broderUnit;

                    string posterAbsoluteFilename = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + borderStyleCmb.Text;

                    string convertedName = borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                    // The first value assigned to this path is replaced here by the path of the
                    // cached scaled image.
                    posterAbsoluteFilename = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + convertedName;
                    if (!File.Exists(posterAbsoluteFilename))
                    {
                        Bitmap b = FormPublicMethod.OnConvertPicture(filePath, new Size(64, selectBroderUnit.border_w), 0);

                        b.Save(posterAbsoluteFilename.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                        b.Dispose();
                        b = null;
                    }

                    int displayEffectType = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(borderEffectsCmb.SelectedItem.ToString(), 3);

                    // The speed passed to the preview is the list index plus 9. Example: the
                    // default index 4, speed 5, passes 13. The same offset is used in the effect
                    // and speed handlers.
                    Alrerel.DynamicallyPre.LedScreen.AddBolderObj(this.screenInfo.DisplayKey, pin.Obj.unique_identifier, sensorType.unique_identifier, posterAbsoluteFilename, "",
                           displayEffectType, borderSpeedCmb.SelectedIndex + 1 + 8, 4, sensorNode.Obj.broder_enable);

                }
                // From here on, control events run their handlers again.
                updating = false;
                // Rebuilds the struct that SaveToSensorType marshals for the preview, using the
                // protocol version.
                sensorArea = UtiltsHelper.OnCreateSensorStruct(sensorNode, this.screenInfo.Obj.potocol_version);

                // These run last, so all four border lists end up enabled exactly when the border
                // box is checked.
                borderStyleCmb.Enabled = borderCheckBox.Checked;
                styleSizeCmb.Enabled = borderCheckBox.Checked;
                borderSpeedCmb.Enabled = borderCheckBox.Checked;
                borderEffectsCmb.Enabled = borderCheckBox.Checked;

                // The sensor type list can be changed only on these three device types, which are
                // also the only ones given a second type entry.
                if (screenInfo.Obj.device_type == 11352 || screenInfo.Obj.device_type == 11608 || screenInfo.Obj.device_type==10328)//CQ206-FY1
                {
                    labSensorType.Enabled = true;
                    comboBoxSensorType.Enabled = true;
                }
                else
                {
                    labSensorType.Enabled = false;
                    comboBoxSensorType.Enabled = false;
                }
                // Precision, correction and threshold settings are always disabled in this panel
                // after loading.
                numUpDownDecimalPlaces.Enabled = false;
                numUpDownCorrection.Enabled = false;
                comboBoxConditions.Enabled = false;
                numUpDownLimitValue.Enabled = false;
                labAlarm.Enabled = false;
                colorComboBoxThreshold.Enabled = false;
                
            }
            catch (Exception ee)
            {
                updating = false;

                logger.ErrorFormat("Config >>error>{0:s}", ee.Message);
            }
        }
        /// <summary>
        /// 显示控件的改变保存操作
        /// </summary>
        private void SaveToSensorType()
        {
            // Copies every control into sensorType and refreshes the preview. It is called from
            // the change handlers after they check updating.
            try
            {
                // Nothing is saved when another property view is active or a language change is
                // under way, so events raised by a rebuild do not overwrite the node.
                if (!(treePanelView.SelectedPropView is WindDirectionSensorView) || GobalData.IsChangeLanguage) { return; }

                sensorType.name = txtBoxName.Text;

                // A position plus size that runs past the screen puts the spinners back to the
                // stored values instead of saving. Setting them fires OnLocationSizeChanged, which
                // makes the same check.
                if (((int)numUpDownX.Value + (int)numUpDownW.Value > screenInfo.Obj.w))
                {
                    numUpDownX.Value = sensorType.x;
                    numUpDownW.Value = sensorType.w;
                }
                else
                {
                    sensorType.x = (int)numUpDownX.Value;
                    sensorType.w = (int)numUpDownW.Value;
                }
                if (((int)numUpDownY.Value + (int)numUpDownH.Value > screenInfo.Obj.h))
                {
                    numUpDownY.Value = sensorType.y;
                    numUpDownH.Value = sensorType.h;
                }
                else
                {
                    sensorType.y = (int)numUpDownY.Value;
                    sensorType.h = (int)numUpDownH.Value;
                }


                // Both branches store showUnit 1 for index 0 and 0 for any other index. They
                // differ only with no selection (-1): the second protocol stores 0 and the other
                // stores 1.
                if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    if (comboBoxSensorUnit.SelectedIndex == 0)
                    {
                        sensorType.showUnit = 1;
                    }
                    else
                    {
                        sensorType.showUnit = 0;
                    }

                }
                else
                {
                    if (comboBoxSensorUnit.SelectedIndex < 1)
                    {
                        sensorType.showUnit = 1;
                    }
                    else
                    {
                        sensorType.showUnit = 0;
                    }
                }
                sensorType.unitType = comboBoxSensorUnit.SelectedIndex;
                // The selected port is stored as its localized text. Config matches it back by
                // exact string.
                sensorType.sensorAddrType = (string)comboBoxSensorAddr.SelectedItem;

                sensorType.sensor_type = comboBoxSensorType.SelectedIndex;
                sensorType.significantDigits = (int)numUpDownDecimalPlaces.Value;
                sensorType.correction = (float)numUpDownCorrection.Value;

                // Always reset to 1 on every save.
                sensorType.unitCoefficient = 1;

                sensorType.dispaly_fixed_text = chkBoxCustomText.Checked ? 1 : 0;
                if (sensorType.dispaly_fixed_text == 1)
                {
                    // Custom text is only overwritten while the box is checked, so unchecking
                    // keeps the last text in the node.
                    sensorType.fixed_text = tbSensorCustomText.Text.Trim();
                }
                // The color strings use "#FFFFFF" as the fallback value in the helper.
                sensorType.fixed_text_color = GlobalHelper.OnConvertColorToString(colorComboBoxNormal.SelectColor, "#FFFFFF");
                sensorType.normal_color = GlobalHelper.OnConvertColorToString(colorComboBoxNormal.SelectColor, "#FFFFFF");
                sensorType.thresh_mode = comboBoxConditions.SelectedIndex;
                sensorType.thresh = (int)numUpDownLimitValue.Value;
                sensorType.threshold_color = GlobalHelper.OnConvertColorToString(colorComboBoxNormal.SelectColor, "#FFFFFF");

                // Throws when no font is selected. The catch then logs it and the remaining steps
                // are skipped.
                sensorType.font = comboBoxFont.SelectedItem.ToString();
                sensorType.font_size = (int)numUpDownFontSize.Value;
                sensorType.font_bold = FormPublicMethod.OnConvertBoolToInt32(fontBold);
                sensorType.font_italic = FormPublicMethod.OnConvertBoolToInt32(fontItalic);
                sensorType.font_underline = FormPublicMethod.OnConvertBoolToInt32(fontUnderLine);
                // Refreshes the toggle buttons so their look follows the font flags just saved,
                // and enables the custom text box to match its check box.
                UpdateFontBtnFlatStyle();

                // Marks the program as changed in the main form.
                GobalData.MainForm.programSaved = false;
                //更新节点数据内容
                sensorNode.Obj = sensorType;

                // The struct is rebuilt from the updated node, using the protocol version of the
                // screen.
                sensorArea = UtiltsHelper.OnCreateSensorStruct(sensorNode, screenInfo.Obj.potocol_version);

                //转换成指针给Dll，进行界面刷新
                int nLength = Marshal.SizeOf(typeof(Alrerel.DynamicallyPre.LedAreaInfo.SensorAreaData));
                // The struct is copied into a freshly allocated unmanaged block of exactly its
                // marshalled size. fDeleteOld is false because the block holds no earlier struct.
                // The pointer is only used during the call below and then freed.
                IntPtr p = Marshal.AllocHGlobal(nLength);
                Marshal.StructureToPtr(sensorArea, p, false);
                OnChangeRefresh(p);
                //释放空间
                Marshal.FreeHGlobal(p);
            }
            catch (Exception ee)
            {
                logger.ErrorFormat("SaveToSensorType >>error>{0:s}", ee.Message);
            }

        }

        /// <summary>
        /// Sends the marshalled sensor struct to the preview, then asks the preview for the size it
        /// settled on. That size is written back into the node and the width and height spinners.
        /// Setting the spinners raises OnLocationSizeChanged again unless updating is set.
        /// </summary>
        private void OnChangeRefresh(IntPtr ptr)
        {
            Alrerel.DynamicallyPre.LedScreen.ChangeSensorObj(this.screenInfo.DisplayKey, ptr);
            int newW = sensorNode.Obj.w;
            int newH = sensorNode.Obj.h;
            Alrerel.DynamicallyPre.LedScreen.GetAdjustSize(this.screenInfo.DisplayKey, sensorNode.Obj.unique_identifier, ref newW, ref newH);
            sensorNode.Obj.w = newW;
            sensorNode.Obj.h = newH;
            numUpDownW.Value = newW;
            numUpDownH.Value = newH;
        }
        /// <summary>
        /// Reloads the position spinners from sensorType under the updating guard, so no move is
        /// sent back to the preview, and marks the program as changed.
        /// </summary>
        public void RefreshValue()
        {
            GobalData.MainForm.programSaved = false;
            updating = true;
            numUpDownX.Value = sensorType.x;
            numUpDownY.Value = sensorType.y;
            numUpDownW.Value = sensorType.w;
            numUpDownH.Value = sensorType.h;
            updating = false;
        }
        /// <summary>
        /// 设置为粗体
        /// </summary>
        private void btnBold_Click(object sender, EventArgs e)
        {
            // Each style button flips its flag and saves at once. The button look is refreshed
            // inside SaveToSensorType.
            fontBold = !fontBold;
            SaveToSensorType();
        }
        /// <summary>
        /// 设置为斜体
        /// </summary>
        private void btnItalic_Click(object sender, EventArgs e)
        {
            fontItalic = !fontItalic;
            SaveToSensorType();
        }
        /// <summary>
        /// 设置为下划线
        /// </summary>
        private void btnUnderline_Click(object sender, EventArgs e)
        {
            fontUnderLine = !fontUnderLine;
            SaveToSensorType();
        }

        /// <summary>
        /// 系统字体
        /// </summary>
        private void InitSensorFontName()
        {
            // Fills the font list from the shared system font cache. An empty or missing cache is
            // loaded first, and the method then calls itself to fill from it.
            comboBoxFont.Items.Clear();
            if (GobalData.SystemFont != null && GobalData.SystemFont.Count > 0)
            {
                for (int i = 0; i < GobalData.SystemFont.Count; i++)
                {
                    comboBoxFont.Items.Add(GobalData.SystemFont[i]);
                }
            }
            else
            {
                GobalData.SystemFont = FormPublicMethod.OnGetSystemFontName();
                InitSensorFontName();
            }
        }
        /// <summary>
        /// Builds the port list for a device type. Device types 8280 to 42768 get lists by type:
        /// three types get a single localized "On board" entry, four get "RS485", and the rest get
        /// two USB-RS485 entries with Down at index 0 and Up at index 1. Device types outside that
        /// range, or a call before sensorType is set, get a single localized "Port 1".
        /// </summary>
        private void YB_Init_GeneralSensor_SensorAddress(int deviceType)
        {
            comboBoxSensorAddr.Items.Clear();
            string strPort = GobalData.allcatalog.GetString("Port");
            if (deviceType >= 8280 && deviceType <= 42768)
            {
                if (sensorType != null)
                {
                    switch (deviceType)
                    {
                        case 11608:
                        case 10328:
                        case 11352:
                            {
                                //这些屏体支持板载的内温与风速风向设备
                                comboBoxSensorAddr.Items.Add(GobalData.allcatalog.GetString("On board"));
                                // Selecting here fires SelectedIndexChanged. During Config the
                                // updating flag stops it from saving.
                                comboBoxSensorAddr.SelectedIndex = 0;
                                break;
                            }
                        case 8536:
                        case 8280:
                        case 9560:
                        case 10072:
                            {
                                comboBoxSensorAddr.Items.Add("RS485");
                                break;
                            }
                        default:
                            {
                                comboBoxSensorAddr.Items.Add(GobalData.allcatalog.GetString("USB-RS485(Down/1)"));
                                comboBoxSensorAddr.Items.Add(GobalData.allcatalog.GetString("USB-RS485(Up/2)"));
                                break;
                            }
                    }
                }
                else
                {
                    comboBoxSensorAddr.Items.Add(strPort + " 1");
                }
            }
            else
            {
                comboBoxSensorAddr.Items.Add(strPort + " 1");
            }
        }
        /// <summary>
        /// 初始化传感器类型
        /// </summary>
        private void YB_Init_GeneralSensor_SensorType(int deviceType)
        {
            // The list always begins with the localized prefix plus "-FX". Only the same three
            // device types that get the on-board port add a "-CSQX" entry at index 1.
            comboBoxSensorType.Items.Clear();
            string fx = GobalData.allcatalog.GetString(GobalData.LoadPCPrefix) + GobalData.allcatalog.GetString("-FX");
            comboBoxSensorType.Items.Add(fx);
            switch (deviceType)
            {
                case 11608:
                case 10328:
                case 11352:
                    {
                        comboBoxSensorType.Items.Add(GobalData.allcatalog.GetString(GobalData.LoadPCPrefix) + GobalData.allcatalog.GetString("-CSQX"));
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }
        /// <summary>
        /// 初始化单位
        /// </summary>
        private void YB_Init_GeneralSensor_GeneralUnit()
        {
            // The unit list holds a single localized "None" entry, so index 0 is the only valid
            // unit selection.
            comboBoxSensorUnit.Items.Clear();
            comboBoxSensorUnit.Items.Add(GobalData.allcatalog.GetString("None"));

        }
        /// <summary>
        /// 超前滞后设置
        /// </summary>
        private void YB_Init_GeneralSensor_Threshold()
        {
            // Two blank entries. OnTimeFlagDrawItem draws the matching imageList1 image for each
            // index, so they appear as icons only.
            comboBoxConditions.Items.Clear();
            comboBoxConditions.Items.Add("");
            comboBoxConditions.Items.Add("");
        }
        /// <summary>
        /// 刷新字体按钮的选中效果
        /// </summary>
        private void UpdateFontBtnFlatStyle()
        {
            // A set style flag shows its button in Standard style and a cleared one in Flat style.
            if (fontBold)
            {
                this.btnBold.FlatStyle = FlatStyle.Standard;
            }
            else
            {
                this.btnBold.FlatStyle = FlatStyle.Flat;
            }
            if (fontItalic)
            {
                this.btnItalic.FlatStyle = FlatStyle.Standard;
            }
            else
            {
                this.btnItalic.FlatStyle = FlatStyle.Flat;
            }
            if (fontUnderLine)
            {
                this.btnUnderline.FlatStyle = FlatStyle.Standard;
            }
            else
            {
                this.btnUnderline.FlatStyle = FlatStyle.Flat;
            }
            // The custom text box is editable only while its check box is checked.
            tbSensorCustomText.Enabled = chkBoxCustomText.Checked;
        }
        /// <summary>
        /// 传感器类型切换事件-改变所有选项
        /// </summary>
        private void OnSensorTypeSelectedChange(object sender, EventArgs e)
        {
            // The first localized name contained in the selected text decides physicalType: wind
            // speed 7, wind direction 8, pressure 9, PM 2.5 10, PM 10 11. No match leaves the old
            // value. The unit and port lists are then rebuilt and the first unit is selected.
            if (updating) { return; }
            if (comboBoxSensorType.SelectedItem.ToString().Contains(GobalData.allcatalog.GetString("Wind speed")))
            {
                sensorType.physicalType = 7;
            }
            else if (comboBoxSensorType.SelectedItem.ToString().Contains(GobalData.allcatalog.GetString("Wind direction")))
            {
                sensorType.physicalType = 8;
            }
            else if (comboBoxSensorType.SelectedItem.ToString().Contains(GobalData.allcatalog.GetString("Atmospheric pressure")))
            {
                sensorType.physicalType = 9;
            }
            else if (comboBoxSensorType.SelectedItem.ToString().Contains(GobalData.allcatalog.GetString("PM 2.5")))
            {
                sensorType.physicalType = 10;
            }
            else if (comboBoxSensorType.SelectedItem.ToString().Contains(GobalData.allcatalog.GetString("PM 10")))
            {
                sensorType.physicalType = 11;
            }
            YB_Init_GeneralSensor_GeneralUnit();
            YB_Init_GeneralSensor_SensorAddress(screenInfo.Obj.device_type);
            comboBoxSensorUnit.SelectedIndex = 0;

        }
        /// <summary>
        /// 位置信息改变事件
        /// </summary>
        private void OnLocationSizeChanged(object sender, EventArgs e)
        {
            // Applies a position or size change straight to the preview without a full save. An
            // out-of-screen combination puts the spinners back, which raises this handler again,
            // and only a combination that fits is stored and moved. Example: screen width 128, x
            // 100 and w 40 gives 140 > 128, so x and w return to the stored values.
            if (updating || GobalData.IsChangeLanguage) { return; }

            if (((int)numUpDownX.Value + (int)numUpDownW.Value > screenInfo.Obj.w))
            {
                numUpDownX.Value = sensorType.x;
                numUpDownW.Value = sensorType.w;
            }
            else
            {
                sensorType.x = (int)numUpDownX.Value;
                sensorType.w = (int)numUpDownW.Value;
            }
            if (((int)numUpDownY.Value + (int)numUpDownH.Value > screenInfo.Obj.h))
            {
                numUpDownY.Value = sensorType.y;
                numUpDownH.Value = sensorType.h;
            }
            else
            {
                sensorType.y = (int)numUpDownY.Value;
                sensorType.h = (int)numUpDownH.Value;
            }
            // MoveObj takes corner coordinates, so width and height are turned into right and
            // bottom edges. Example: x 10 and w 50 give a right edge of 60.
            Alrerel.DynamicallyPre.LedScreen.MoveObj(this.screenInfo.DisplayKey, sensorType.x, sensorType.y, sensorType.x + sensorType.w, sensorType.y + sensorType.h);
            GobalData.MainForm.programSaved = false;
        } /// <summary>
          /// 其他控件改变事件
          /// </summary>
        private void OnControllerChanged(object sender, EventArgs e)
        {
            // Shared handler for the text, font, color, threshold, port, type and unit controls.
            // It saves everything unless a load is under way.
            if (updating) { return; }
            SaveToSensorType();
        }
        /// <summary>
        /// 小数点位数改变事件
        /// </summary>
        private void OnDecimalPlacesChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating) { return; }
                // Second protocol: the correction field uses the new precision for its decimals
                // and step. Example: 1 place gives a step of 0.1. Other protocols keep whole steps
                // of 1.
                if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    numUpDownCorrection.DecimalPlaces = (int)numUpDownDecimalPlaces.Value;

                    double increment = 1.0 / Math.Pow(10, (double)numUpDownDecimalPlaces.Value);

                    numUpDownCorrection.Increment = (decimal)increment;
                }
                else
                {
                    numUpDownCorrection.DecimalPlaces = 0;
                    numUpDownCorrection.Increment = 1;

                }
                SaveToSensorType();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnDecimalPlacesChanged >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Wired to the Click of both color boxes, so a save follows each click.
        /// </summary>
        private void colorComboBoxCustomerText_ColorChanged(object sender, EventArgs e)
        {
            if (updating) { return; }
            SaveToSensorType();
        }
        /// <summary>
        /// 设置传感器修正系数,并无实际作用
        /// </summary>
        private void helperPicBox_Click(object sender, EventArgs e)
        {
            // Shows the correction formula with its current numbers. Example: 1 decimal place and
            // correction 3 give 0.1^1 * 3, printed as the double result of Math.Pow times the
            // correction.
            MessageBox.Show("修正值 = 0.1 ^ 小数点位数 * 修正系数 = 0.1 ^ " + numUpDownDecimalPlaces.Value + " * " + numUpDownCorrection.Value + " = " + Math.Pow(0.1, double.Parse(numUpDownDecimalPlaces.Value.ToString())) * double.Parse(numUpDownCorrection.Value.ToString()));

        }

        /// <summary>
        /// Called with a transparency value. It is stored on the sensor and passed to the preview
        /// divided by 100. Example: 80 becomes 0.8f.
        /// </summary>
        internal void OnAlphaChange(int alpha)
        {
            try
            {
                this.sensorType.transparency = alpha;
                Alrerel.DynamicallyPre.LedScreen.ChangeAlpha(this.screenInfo.DisplayKey, (float)(this.sensorType.transparency / 100.0));
               
                GobalData.MainForm.programSaved = false;


            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnAlphaChange >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// 文本内容改变事件
        /// </summary>
        private void OnNameTextChange(object sender, EventArgs e)
        {
            // An empty name is ignored, so clearing the box keeps the previous name in the node
            // and the tree. This handler does not check updating.
            if (string.IsNullOrEmpty(this.txtBoxName.Text)) { return; }

            this.sensorType.name = this.txtBoxName.Text;
            // Renames whatever node is selected in the main program tree.
            GobalData.MainForm.LeftView.treePanelView.programTreeView.SelectedNode.Text = this.sensorType.name;
        }
        /// <summary>
        /// 边框勾选事件
        /// </summary>
        private void OnBorderChecked(object sender, EventArgs e)
        {
            try
            {
                // Turns the preview border on or off, stores broder_enable, enables the border
                // lists to match, then reads back the size the preview adjusted to. updating stays
                // set during the work so the width and height updates do not trigger a move or
                // save.
                if (updating)
                {
                    return;
                }
                updating = true;
                borderStyleCmb.Enabled = borderCheckBox.Checked;
                styleSizeCmb.Enabled = borderCheckBox.Checked;
                borderSpeedCmb.Enabled = borderCheckBox.Checked;
                borderEffectsCmb.Enabled = borderCheckBox.Checked;
                if (borderCheckBox.Checked)
                {
                    Alrerel.DynamicallyPre.LedScreen.EnableBolderObj(this.screenInfo.DisplayKey, 1);
                    sensorType.broder_enable = 1;
                    // When the border is turned on, the speed list is disabled for effects 62 and
                    // 65 only.
                    int displayEffectType = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(borderEffectsCmb.SelectedItem.ToString(), 3);
                    if (displayEffectType == 62 || displayEffectType == 65)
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
                    Alrerel.DynamicallyPre.LedScreen.EnableBolderObj(this.screenInfo.DisplayKey, 0);
                    sensorType.broder_enable = 0;
                }
                int newW = sensorNode.Obj.w;
                int newH = sensorNode.Obj.h;
                Alrerel.DynamicallyPre.LedScreen.GetAdjustSize(this.screenInfo.DisplayKey, sensorNode.Obj.unique_identifier, ref newW, ref newH);
                sensorNode.Obj.w = newW;
                sensorNode.Obj.h = newH;
                numUpDownW.Value = newW;
                numUpDownH.Value = newH;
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
        /// 边框样式绘制事件
        /// 解决CCWin中DrawItem失效
        /// </summary>
        private void OnBorderStyleDrawItem(object sender, DrawItemEventArgs e)
        {
            // Owner-draw for the border style list: the image at the same index in imageList,
            // which InitBorderStyle keeps aligned, then the style name after the 64-pixel icon
            // width. Both branches of the state check draw the same thing. A negative index, drawn
            // when nothing is selected, draws nothing.
            try
            {
                Graphics g = e.Graphics;
                Rectangle rect = e.Bounds;
                Size iconSize = imageList.ImageSize;
                // The default font of a new FontDialog is used as the text font.
                FontDialog f = new FontDialog();
                Font normalFont = f.Font;
                if (0 <= e.Index)
                {
                    string text = (string)borderStyleCmb.Items[e.Index];
                    StringFormat sf = new StringFormat();
                    sf.Alignment = StringAlignment.Near;
                    if ((e.State == (DrawItemState.NoAccelerator | DrawItemState.NoFocusRect)))
                    {
                        imageList.Draw(e.Graphics, rect.Left, rect.Top, e.Index);
                        e.Graphics.DrawString(text, normalFont, new System.Drawing.SolidBrush(Color.Black), rect.Left + iconSize.Width, rect.Top);
                        e.DrawFocusRectangle();
                    }
                    else
                    {
                        imageList.Draw(e.Graphics, rect.Left, rect.Top, e.Index);
                        e.Graphics.DrawString(text, normalFont, new System.Drawing.SolidBrush(Color.Black), rect.Left + iconSize.Width, rect.Top);
                        e.DrawFocusRectangle();
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBorderStyleDrawItem >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// Same drawing as for the border styles, but for the two condition entries with images
        /// from imageList1. Their text is empty, so only the image shows.
        /// </summary>
        private void OnTimeFlagDrawItem(object sender, DrawItemEventArgs e)
        {
            try
            {
                Graphics g = e.Graphics;
                Rectangle rect = e.Bounds;
                Size iconSize = imageList1.ImageSize;
                FontDialog f = new FontDialog();
                Font normalFont = f.Font;
                if (0 <= e.Index)
                {
                    string text = (string)comboBoxConditions.Items[e.Index];
                    StringFormat sf = new StringFormat();
                    sf.Alignment = StringAlignment.Near;
                    if ((e.State == (DrawItemState.NoAccelerator | DrawItemState.NoFocusRect)))
                    {
                        imageList1.Draw(e.Graphics, rect.Left, rect.Top, e.Index);
                        e.Graphics.DrawString(text, normalFont, new System.Drawing.SolidBrush(Color.Black), rect.Left + iconSize.Width, rect.Top);
                        e.DrawFocusRectangle();
                    }
                    else
                    {
                        imageList1.Draw(e.Graphics, rect.Left, rect.Top, e.Index);
                        e.Graphics.DrawString(text, normalFont, new System.Drawing.SolidBrush(Color.Black), rect.Left + iconSize.Width, rect.Top);
                        e.DrawFocusRectangle();
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBorderStyleDrawItem >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// 边框样式
        /// </summary>
        private void OnBroderStyleChanged(object sender, EventArgs e)
        {
            try
            {
                // Points the border at the newly selected style: it locks the width to 8 for the
                // special styles, makes sure the scaled image exists in the cache, and hands it to
                // the preview. The unit keeps the unscaled source path, which Config later uses to
                // match the list entry.
                if (updating)
                {
                    return;
                }
                updating = true;
                string filePath = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + borderStyleCmb.Text;
                //特效边框为8像素
                if (borderStyleCmb.SelectedIndex > 15 && borderStyleCmb.SelectedIndex != (borderStyleCmb.Items.Count - 1))
                {
                    styleSizeCmb.Enabled = false;
                    styleSizeCmb.SelectedIndex = 7;
                    selectBroderUnit.border_w = 8;
                }
                else
                {

                    styleSizeCmb.Enabled = true;
                }
                string convertedName = borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + convertedName))
                {
                    Bitmap b = FormPublicMethod.OnConvertPicture(filePath, new Size(64, selectBroderUnit.border_w), 0);

                    b.Save((AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + convertedName).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                    b.Dispose();
                    b = null;
                }
                Alrerel.DynamicallyPre.LedScreen.SetBolder(this.screenInfo.DisplayKey, AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + convertedName, "");//设置边框
                selectBroderUnit.file_path = filePath;
                updating = false;
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBroderStyleChanged >> ERROR>{0:s}", ex.Message);
                updating = false;
            }
        }
        /// <summary>
        /// 边框大小样式切换
        /// </summary>
        private void OnBroderStyleSizeChanged(object sender, EventArgs e)
        {
            // The size list holds 1 to 8, so the width is index + 1. Only the preview image and
            // the unit's width change. The unit keeps its source file path.
            try
            {
                if (updating)
                {
                    return;
                }
                updating = true;

                selectBroderUnit.border_w = styleSizeCmb.SelectedIndex + 1;
                string filePath = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + borderStyleCmb.Text;
                string convertedName = borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + convertedName))
                {
                    Bitmap b = FormPublicMethod.OnConvertPicture(filePath, new Size(64, selectBroderUnit.border_w), 0);

                    b.Save((AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + convertedName).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                    b.Dispose();
                    b = null;
                }
                Alrerel.DynamicallyPre.LedScreen.SetBolder(this.screenInfo.DisplayKey, AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + convertedName, "");//设置边框

                updating = false;
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBroderStyleSizeChanged >> ERROR>{0:s}", ex.Message);
                updating = false;
            }
        }
        /// <summary>
        /// 边框效果
        /// </summary>
        private void OnBroderEffectsChanged(object sender, EventArgs e)
        {
            // The preview receives the effect number picked in the list, while the unit stores 65,
            // 66 and 67 as 62, 63 and 64, with flicker_grade 0 only for 62, 63 and 64. Config
            // reverses this mapping when it loads.
            try
            {
                if (updating) { return; }
                updating = true;
                string strEffect = borderEffectsCmb.SelectedItem.ToString();


                int displayEffectType = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(strEffect, 3);
                Alrerel.DynamicallyPre.LedScreen.ChangeBolder(this.screenInfo.DisplayKey, borderSpeedCmb.SelectedIndex + 1 + 8, 4, displayEffectType);//修改边框闪烁特效
                if (displayEffectType == 65)
                {
                    selectBroderUnit.display_effects = 62;
                }
                else if (displayEffectType == 66)
                {
                    selectBroderUnit.display_effects = 63;
                }
                else if (displayEffectType == 67)
                {
                    selectBroderUnit.display_effects = 64;
                }
                else
                {
                    selectBroderUnit.display_effects = displayEffectType;
                }
                selectBroderUnit.flicker_grade = (displayEffectType == 62 || displayEffectType == 63 || displayEffectType == 64) ? 0 : 4;

                if (displayEffectType == 62 || displayEffectType == 65)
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
        /// <summary>
        /// 边框速度
        /// </summary>
        private void OnBroderSpeedChanged(object sender, EventArgs e)
        {
            // Sends the effect with the new speed to the preview, using the same index + 9 speed
            // value, and stores the speed as index + 1.
            try
            {
                if (updating) { return; }
                updating = true;
                string strEffect = borderEffectsCmb.SelectedItem.ToString();

                int displayEffectType = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(strEffect, 3);

                Alrerel.DynamicallyPre.LedScreen.ChangeBolder(this.screenInfo.DisplayKey, borderSpeedCmb.SelectedIndex + 1 + 8, 4, displayEffectType);//修改边框闪烁特效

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
        /// <summary>
        /// 传感器说明
        /// </summary>
        private void OnHelperClick(object sender, EventArgs e)
        {
            // Opens one help image window at a time. Any earlier window is closed first, even if
            // loading the new image then fails.
            try
            {
                int newx = 330 + this.Location.X;
                int newy = GobalData.MainForm.MiddleView.Location.Y - 100;
                if (sensorForm != null)
                {
                    sensorForm.Close();
                }
                SensorForm sf = new SensorForm();
                sf.Icon = GobalData.MainForm.Icon;
                sf.Location = new Point(newx, newy);
                Image image = null;

                // The image name is the device name, plus "(down)" or "(up)" when the port list
                // has two entries, depending on which is selected. Example: Up selected gives
                // "<device_name>(up).jpg".
                string p = GobalData.appPath + "\\image\\sensor\\direc\\" + screenInfo.Obj.device_name + (comboBoxSensorAddr.Items.Count > 1 ? (comboBoxSensorAddr.SelectedIndex == 0 ? "(down)" : "(up)") : "") + ".jpg";
                using (Stream stream = File.OpenRead(p))
                {
                    using (Image source = Image.FromStream(stream))
                    {
                        // The image is copied into a new Bitmap so it no longer depends on the
                        // stream, which is closed when the using blocks end.
                        image = new Bitmap(source);
                    }
                    stream.Close();
                }
                sf.Config( image);
                sf.Show();
                sensorForm = sf;
            }
            catch (Exception ee)
            {
                logger.ErrorFormat("OnHelperClick >> ERROR>{0:s}", ee.Message);
            }
        }
        /// <summary>
        /// 初始化显示效果
        /// </summary>
        private void InitBroderDisplayEffects()
        {
            // Fills the effect list with the translated names of GobalData.BorderDisplayEffects,
            // in that dictionary's order. The caller's updating value is restored afterwards, so
            // it works both inside and outside a Config.
            try
            {
                bool wasUpdating = updating;
                updating = true;
                borderEffectsCmb.Items.Clear();
                int displayEffectType = 0;
                string effectName ="";
                foreach (KeyValuePair<int, string> item in GobalData.BorderDisplayEffects)
                {
                    displayEffectType = item.Key;
                    effectName = GobalData.allcatalog.GetString(item.Value);
                    borderEffectsCmb.Items.Add(effectName);
                }

                // Not restored when an exception is thrown. The catch only logs.
                updating = wasUpdating;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("InitBroderDisplayEffects >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 边框速度
        /// </summary>
        private void InitBroderSpeed()
        {
            // Both lists hold the integers 1 to 8, so a stored speed or width v sits at index v -
            // 1.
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
        /// 初始化边框
        /// </summary>
        private void InitBorderStyle()
        {
            // Builds the style list and imageList side by side, so item i and image i belong to
            // the same style, as OnBorderStyleDrawItem requires. A missing image index throws, is
            // logged, and leaves the two lists filled up to that point.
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
            catch (Exception ex)
            {
                logger.ErrorFormat("InitBorderStyle >> ERROR>{0:s}", ex.Message);
            }
        }
    }
}
