/*
 * Edits one rainfall sensor area of an LED program. Config loads a SensorNode's model into the
 * controls, and user edits flow back through event handlers into that same model object and on to
 * the LedScreen display. Most sensor controls route to OnControllerChanged, which calls
 * SaveToSensorType; that method copies every control into the model, builds the sensor struct,
 * hands it to the display through unmanaged memory and reads back the display's adjusted size.
 * Border controls edit the first border unit of the program's border node linked to this sensor
 * and push each change to the display on their own. The shared updating flag silences handlers
 * while code sets control values itself; the constructor leaves it true, so edits take effect only
 * after Config has finished.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using System.Threading;
using Ledshow.Controller;

using LedshowYQ.Model;
using LedshowYQ.Utils;
using Alrerel.Xml;
using static Alrerel.DynamicallyPre.LedAreaInfo;
using Alrerel.Utils.Helper;
using System.Security.Cryptography;
using log4net;
using LedshowYQ.UtilsView;
using LedshowYQ.Preview;
using System.Resources;
using GNU.Gettext.WinForms;
using System.Globalization;
namespace LedshowYQ.PopView
{
    public partial class RainfallSensorView : UserControl
    {
        /// <summary>
        /// Shared by all instances; every handler logs caught exceptions here with its own method
        /// name as a prefix.
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(typeof(RainfallSensorView));

        /// <summary>
        /// Kept so SaveToSensorType can check that this view is still the selected property view
        /// before writing anything back.
        /// </summary>
        public LedshowYQ.UtilsView.TreePanelView treePanelView;
        /// <summary>
        /// Tree node being edited; its Obj is replaced with sensorType on each save and read again
        /// by OnChangeRefresh and AddBolderObj.
        /// </summary>
        private SensorNode sensorNode;
        /// <summary>
        /// The sensor model edited in place; Config takes it from node.Obj, and every handler reads
        /// and writes it directly.
        /// </summary>
        private SensorType sensorType = null;//sensorType
        private ScreenNode screenInfo;
        /// <summary>
        /// Parent program node of the sensor; Config reads its share lock and scans its children
        /// for the linked border node.
        /// </summary>
        private ProgramInfoNode pin;
        /// <summary>
        /// Border node whose association_panel matches this sensor's unique_identifier, or null if
        /// Config found none.
        /// </summary>
        private BroderNode broderNode = null;
        /// <summary>
        /// Border unit that the border handlers modify; it stays null until Config runs, so a
        /// border handler firing earlier throws and only logs.
        /// </summary>
        private BroderUnitType selectBroderUnit = null;//设置当前选择的边框
        /// <summary>
        /// Re-entrancy guard: while true, the value-changed handlers return at once, so
        /// programmatic control updates are not saved back as user edits.
        /// </summary>
        private bool updating;
        /// <summary>
        /// The three font style flags live here instead of in a control; the buttons toggle them
        /// and SaveToSensorType writes them out as 0 or 1.
        /// </summary>
        private bool fontBold;
        private bool fontItalic;
        private bool fontUnderLine;
        /// <summary>
        /// Latest marshalled form of the sensor, rebuilt by Config and by each SaveToSensorType.
        /// </summary>
        private SensorAreaData sensorArea;

        /// <summary>
        /// Holds the controls' original property values so Localizer.Revert can restore them before
        /// another language is applied.
        /// </summary>
        private GNU.Gettext.WinForms.ObjectPropertiesStore store = new ObjectPropertiesStore();

        /// <summary>
        /// Builds the controls and localizes them, then fills the lists that do not depend on a
        /// sensor. It leaves updating true, so every guarded handler stays silent until Config
        /// clears the flag.
        /// </summary>
        public RainfallSensorView(LedshowYQ.UtilsView.TreePanelView treePanelView)
        {
            try
            {
                InitializeComponent();
                // Localizes against English first and then against the configured language. Each
                // Revert restores the stored originals before Localize runs, so a second pass does
                // not translate already translated text.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
                Localizer.Revert(this, store);
                Localizer.Localize(this, GobalData.allcatalog, store);
                // The language setting uses an underscore, so a value such as "zh_CN" becomes the
                // culture name "zh-CN". This switches the UI culture of the whole calling thread,
                // not only of this control.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                Localizer.Revert(this, store);
                Localizer.Localize(this, GobalData.allcatalog, store);
                this.treePanelView = treePanelView;
                updating = true;
                InitBorderStyle();
                InitBroderSpeed();
                updating = true;
                // Failures are only logged; updating stays true, and the view remains inert until
                // a later Config succeeds.
                YB_Init_GeneralSensor_Threshold();
            }
            catch (Exception ex)
            {
                updating = true;
                logger.ErrorFormat("RainfallSensorView >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Binds the view to a sensor node and its screen, fills every list, clamps the area to the
        /// screen, then copies the model into the controls. It also finds or creates the border
        /// unit and registers the border with the display. The order matters: lists are filled
        /// before indices are selected, and each NumericUpDown maximum is set before its value,
        /// because a value outside a NumericUpDown's range throws. updating is cleared only at the
        /// end, so none of these assignments saves anything back.
        /// </summary>
        public void Config(SensorNode node, ScreenNode screenInfo)
        {
            try
            {
                updating = true;
                try
                {
                    // Re-applies the current language on each Config in its own try block, so a
                    // localization failure is logged without stopping the rest of the load.
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                    Localizer.Revert(this, store);
                    Localizer.Localize(this, GobalData.allcatalog, store);
                }
                catch (Exception exStorage)
                {
                    logger.ErrorFormat("Config >> ERROR>{0:s}", exStorage.Message);

                }
                sensorNode = node;
                sensorType = node.Obj;
                this.screenInfo = screenInfo;
                pin = (ProgramInfoNode)(node.Parent);
                // The border group is shown only for the Protocol_Second version of the screen
                // protocol.
                if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    borderGroupBox.Visible = true;
                }
                else
                {
                    borderGroupBox.Visible = false;
                }
                GobalData.MainForm.MiddleView.OnIsShowVideo(false, null);
                // Passes this view to the middle view and turns off its video display while the
                // sensor is being edited.
                GobalData.MainForm.MiddleView.OnIsShowPictrue(true, this);//显示背影

                this.shareProgramLabel.Text = pin.Obj.program_share == true ? GobalData.allcatalog.GetString("The program sharing has been locked, for editing,Please right click to cancel sharing") : "";
                GobalData.MainForm.statusInfoLabel.Text = this.shareProgramLabel.Text;
                // A shared program locks the whole view, and the lock message also goes to the
                // main status bar.
                this.Enabled = !pin.Obj.program_share;

                updating = true;
                YB_Init_GeneralSensor_GeneralUnit();
                YB_Init_GeneralSensor_SensorAddress();
                YB_Init_GeneralSensor_SensorType();
                OnInitGeneralSensorStyle();
                InitSensorFontName();
                InitBroderDisplayEffects();
                updating = true;
                // Position and size are limited to the screen's width and height; X and W share
                // the screen width as their maximum, and Y and H share the screen height.
                numUpDownX.Maximum = screenInfo.Obj.w;
                numUpDownY.Maximum = screenInfo.Obj.h;
                numUpDownW.Maximum = screenInfo.Obj.w;
                numUpDownH.Maximum = screenInfo.Obj.h;
                //限制坐标
                if (sensorType.x + sensorType.w > screenInfo.Obj.w)
                {
                    // If the area runs past the right edge, it is reset to span the full width.
                    // For example, on a 128-wide screen with x=100 and w=64, 164 exceeds 128, so x
                    // becomes 0 and w becomes 128. The vertical check below works the same way.
                    sensorType.x = 0;
                    sensorType.w = screenInfo.Obj.w;
                }
                if (sensorType.y + sensorType.h > this.screenInfo.Obj.h)
                {
                    sensorType.y = 0;
                    sensorType.h = this.screenInfo.Obj.h;
                }
                updating = true;
                txtBoxName.Text = sensorType.name;
                numUpDownX.Value = sensorType.x;
                numUpDownY.Value = sensorType.y;
                numUpDownW.Value = sensorType.w;
                numUpDownH.Value = sensorType.h;
                updating = true;
                chkBoxCustomText.Checked = FormPublicMethod.OnConvertStringToBool(Convert.ToString(sensorType.dispaly_fixed_text));
                tbSensorCustomText.Text = sensorType.fixed_text;
                colorComboBoxNormal.SelectColor = GlobalHelper.OnConvertStringToColor(sensorType.normal_color);
                SystemFontsInfo FontInfo = FormPublicMethod.OnGetSystemPathForFontName(sensorType.font);
                // Selects the stored font by its font info object. If no item matches, the index
                // is -1 and the first font is used; the chosen name is then written back to the
                // model, so a missing font is replaced when the program is next saved.
                this.comboBoxFont.SelectedItem = FontInfo;
                if (comboBoxFont.SelectedIndex < 0)
                {
                    this.comboBoxFont.SelectedIndex = 0;
                }
                sensorType.font = comboBoxFont.SelectedItem.ToString();
                this.numUpDownFontSize.Value = sensorType.font_size;
                fontBold = FormPublicMethod.OnConvertInt32ToBool(sensorType.font_bold);
                fontItalic = FormPublicMethod.OnConvertInt32ToBool(sensorType.font_italic);
                fontUnderLine = FormPublicMethod.OnConvertInt32ToBool(sensorType.font_underline);
                // Sensor type and unit are restored by index. These lists are rebuilt just above
                // with one and two items, so any stored index outside that range makes the
                // assignment throw, and the exception ends Config in the catch block.
                comboBoxSensorAddr.SelectedItem = sensorType.sensorAddrType;
                comboBoxSensorType.SelectedIndex = sensorType.sensor_type;
                comboBoxSensorUnit.SelectedIndex = sensorType.unitType;
                // Both protocol branches give the correction a range of -5 to 5. Only the
                // non-Second branch fixes it to whole steps and shows the unit coefficient box.
                if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    labCorrection.Text = GobalData.allcatalog.GetString("Correction");
                    numUpDownCorrection.Maximum = 5;
                    numUpDownCorrection.Minimum = -5;
                    unitCofficientText.Visible = false;
                    labUnitCoefficient.Visible = false;
                }
                else
                {
                    labCorrection.Text = GobalData.allcatalog.GetString("correction factor");
                    numUpDownCorrection.Maximum = 5;
                    numUpDownCorrection.Minimum = -5;
                    numUpDownCorrection.DecimalPlaces = 0;
                    numUpDownCorrection.Increment = 1;
                    unitCofficientText.Visible = true;
                    labUnitCoefficient.Visible = true;
                }
                // The decimal-places list holds two entries, so index 0 means whole numbers and 1
                // means one decimal place. The increment is 1/10^index: index 0 gives 1 and index
                // 1 gives 0.1. These lines run after the protocol branch, so here the decimal
                // places come from the stored setting for either protocol.
                skinDecimalPlaces.SelectedIndex = sensorType.significantDigits;
                numUpDownCorrection.Value = (System.Decimal)sensorType.correction;
                numUpDownCorrection.DecimalPlaces = skinDecimalPlaces.SelectedIndex;
                double v = 1 / Math.Pow(10, skinDecimalPlaces.SelectedIndex);
                numUpDownCorrection.Increment = (decimal)v;
                unitCofficientText.Text = Convert.ToString(sensorType.unitCoefficient);
                this.comboBoxConditions.SelectedIndex = sensorType.thresh_mode;
                colorComboBoxThreshold.SelectColor = GlobalHelper.OnConvertStringToColor(sensorType.threshold_color);

                numUpDownLimitValue.Value = sensorType.thresh;
                // Transparency is held by the main middle view, not by a control in this view.
                GobalData.MainForm.MiddleView.AlphaValue = sensorType.transparency;
                UpdateFontBtnFlatStyle();
                UpdateControlEnable();


                // Writes the settled control values back into the model so that the model matches
                // what the controls now show.
                sensorType.significantDigits = skinDecimalPlaces.SelectedIndex;
                sensorType.correction = (float)numUpDownCorrection.Value;

                //边框
                borderCheckBox.Checked = FormPublicMethod.OnConvertStringToBool(sensorType.broder_enable.ToString());
                borderStyleCmb.Enabled = borderCheckBox.Checked;
                styleSizeCmb.Enabled = borderCheckBox.Checked;
                borderSpeedCmb.Enabled = borderCheckBox.Checked;
                borderEffectsCmb.Enabled = borderCheckBox.Checked;
                broderNode = null;
                // Uses the first border node among the program's children whose association_panel
                // equals this sensor's unique_identifier.
                for (int index = 0; index < pin.Children.Count; index++)
                {
                    if (pin.Children[index] is BroderNode)
                    {
                        BroderNode broder_Node = (BroderNode)pin.Children[index];
                        if (broder_Node.Obj.association_panel.Equals(sensorType.unique_identifier))
                        {
                            broderNode = broder_Node;
                            break;
                        }
                    }
                }

                // Existing border: the first unit of the node is the one this view edits.
                if ((broderNode != null) && (broderNode.Obj.broder_unit != null) && (broderNode.Obj.broder_unit.Count > 0))
                {
                    selectBroderUnit = (BroderUnitType)broderNode.Obj.broder_unit[0];
                    string borderStyleName = Path.GetFileNameWithoutExtension(selectBroderUnit.file_path);
                    // The style name is the file name without its extension, with every "M"
                    // removed. For example, a path ending in "M5" gives "M5", which becomes "5"
                    // and selects the item "5".
                    borderStyleCmb.SelectedItem = borderStyleName.Replace("M", "");
                    string strDisplayEffectsName = "";
                    // Saving maps effect codes 65, 66 and 67 to 62, 63 and 64. This branch
                    // reverses that mapping for units with a nonzero flicker grade, so the list
                    // shows the same name that was picked.
                    if (selectBroderUnit.flicker_grade != 0)
                    {
                        //闪烁效果
                        if (selectBroderUnit.display_effects == 62)
                        {
                            strDisplayEffectsName = UtiltsHelper.OnDisplayEffectIndexGetEffectName(65, 3);
                        }
                        else if (selectBroderUnit.display_effects == 63)
                        {
                            strDisplayEffectsName = UtiltsHelper.OnDisplayEffectIndexGetEffectName(66, 3);
                        }
                        else if (selectBroderUnit.display_effects == 64)
                        {
                            strDisplayEffectsName = UtiltsHelper.OnDisplayEffectIndexGetEffectName(67, 3);
                        }
                        else
                        {
                            strDisplayEffectsName = UtiltsHelper.OnDisplayEffectIndexGetEffectName(selectBroderUnit.display_effects, 3);
                        }
                    }
                    else
                    {
                        strDisplayEffectsName = UtiltsHelper.OnDisplayEffectIndexGetEffectName(selectBroderUnit.display_effects, 3);
                    }
                    borderEffectsCmb.SelectedItem = GobalData.allcatalog.GetString(strDisplayEffectsName);
                    // The speed and size lists both hold 1 to 8, so the stored value minus one is
                    // the list index; speed 5 selects index 4.
                    borderSpeedCmb.SelectedIndex = selectBroderUnit.display_speed - 1;
                    styleSizeCmb.SelectedIndex = selectBroderUnit.border_w - 1;
                    // A texture width of zero or less falls back to 64, the width used for every
                    // converted border image.
                    selectBroderUnit.texture_w = selectBroderUnit.texture_w <= 0 ? 64 : selectBroderUnit.texture_w;
                    string strPath = AppDomain.CurrentDomain.BaseDirectory + @"image\border\M" + borderStyleCmb.Text;
                    //考虑到可能已做工程的兼容,so 加此判断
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
                        // The speed list is disabled for stored effect codes 62 and 65, and only
                        // while the border is enabled.
                        if (selectBroderUnit.display_effects == 62 || selectBroderUnit.display_effects == 65)
                        {
                            borderSpeedCmb.Enabled = false;
                        }
                        else
                        {
                            borderSpeedCmb.Enabled = true;
                        }
                    }
                    // Converted border images are cached as image\border\convert\M{style}_{width}.
                    // If that file is missing, the style image is scaled to 64 by width pixels and
                    // saved there, with backslashes replaced by the platform's directory
                    // separator.
                    string convertedName = borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                    if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\M" + convertedName))
                    {

                        Bitmap picBmp = FormPublicMethod.OnConvertPicture(strPath, new Size(64, selectBroderUnit.border_w), 0);
                        picBmp.Save((AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\M" + convertedName).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                        picBmp.Dispose();
                        picBmp = null;
                    }
                    Alrerel.DynamicallyPre.LedScreen.SetBolder(this.screenInfo.DisplayKey, AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\M" + convertedName, "");
                }
                else
                {
                    // No linked border unit: build a default one with style index 0, effect index
                    // 2, speed 5 and width 4 (each index plus one). It is added to broderNode only
                    // if a node exists; otherwise the unit is held only in selectBroderUnit.
                    BroderUnitType borderUnit = new BroderUnitType();
                    borderStyleCmb.SelectedIndex = 0;
                    borderEffectsCmb.SelectedIndex = 2;
                    borderSpeedCmb.SelectedIndex = 4;
                    styleSizeCmb.SelectedIndex = 3;

                    string strFilePath = AppDomain.CurrentDomain.BaseDirectory + @"image\border\M" + borderStyleCmb.Text;
                    int broderEffect = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(borderEffectsCmb.SelectedItem.ToString(), 3);
                    //图片的高度保持一致
                    borderUnit.border_w = styleSizeCmb.SelectedIndex + 1;
                    borderUnit.unique_identifier = GlobalHelper.OnCreateGuid();
                    // Same effect mapping as in OnBroderEffectsChanged: 65, 66 and 67 are stored
                    // as 62, 63 and 64, and the flicker grade is 0 for 62 to 64 and 4 otherwise.
                    if (broderEffect == 65)
                    {
                        borderUnit.display_effects = 62;
                    }
                    else if (broderEffect == 66)
                    {
                        borderUnit.display_effects = 63;
                    }
                    else if (broderEffect == 67)
                    {
                        borderUnit.display_effects = 64;
                    }
                    else
                    {
                        borderUnit.display_effects = broderEffect;
                    }

                    borderUnit.display_speed = borderSpeedCmb.SelectedIndex + 1;
                    borderUnit.duration = 5;
                    borderUnit.file_path = strFilePath;
                    borderUnit.flickerfile_path = "";
                    borderUnit.texture_w = 64;
                    if (broderEffect == 62 || broderEffect == 63 || broderEffect == 64)
                    {
                        borderUnit.flicker_grade = 0;
                    }
                    else
                    {
                        borderUnit.flicker_grade = 4;
                    }
                    if (borderCheckBox.Checked)
                    {
                        if (broderEffect == 62 || broderEffect == 65)
                        {
                            borderSpeedCmb.Enabled = false;
                        }
                        else
                        {
                            borderSpeedCmb.Enabled = true;
                        }
                    }
                    if (broderNode != null)
                    {
                        broderNode.Obj.broder_unit.Add(borderUnit);
                    }
                    selectBroderUnit = borderUnit;
                    string strImageFile = AppDomain.CurrentDomain.BaseDirectory + @"image\border\M" + borderStyleCmb.Text;
                    string convertedName = borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                    // The default border is registered with the converted image path, not the
                    // source style path that file_path keeps.
                    strImageFile = AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\M" + convertedName;
                    if (!File.Exists(strImageFile))
                    {
                        Bitmap picBmp = FormPublicMethod.OnConvertPicture(strFilePath, new Size(64, selectBroderUnit.border_w), 0);
                        picBmp.Save(strImageFile.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                        picBmp.Dispose();
                        picBmp = null;
                    }
                    //添加显示特效初始化
                    int effectIndex = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(borderEffectsCmb.SelectedItem.ToString(), 3);
                    // The speed argument is the list index plus 9 (index 4 gives 14), as in the
                    // other border calls. The sensor's broder_enable value decides whether the new
                    // border starts enabled.
                    Alrerel.DynamicallyPre.LedScreen.AddBolderObj(this.screenInfo.DisplayKey, pin.Obj.unique_identifier, sensorType.unique_identifier, strImageFile, "", effectIndex, (borderSpeedCmb.SelectedIndex + 1 + 8), 4, sensorNode.Obj.broder_enable);

                }

                sensorArea = UtiltsHelper.OnCreateSensorStruct(sensorNode, this.screenInfo.Obj.potocol_version);
                updating = false;
            }
            catch (Exception ex)
            {
                // Any load failure still clears updating, so the controls accept edits even if
                // only some of them were filled.
                updating = false;
                logger.ErrorFormat("Config >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 把界面的数据保存到sensorType
        /// </summary>
        private void SaveToSensorType()
        {

            // Copies every control into sensorType, normalizes what it must, and pushes the result
            // to the display. It checks no updating flag itself; callers such as
            // OnControllerChanged do that, while the font buttons call it directly. The model is
            // changed in place and then assigned back to sensorNode.Obj.
            try
            {
                // Does nothing while a language change is in progress or when another property
                // view is selected.
                if (!(this.treePanelView.SelectedPropView is RainfallSensorView) || GobalData.IsChangeLanguage)
                {
                    return;
                }
                sensorType.name = txtBoxName.Text;
                // An area that would pass the screen edge is rejected by putting the controls back
                // to the model's last values. Setting them raises ValueChanged, which runs
                // OnLocationSizeChanged with the same check.
                if ((int)numUpDownX.Value + (int)numUpDownW.Value > this.screenInfo.Obj.w)
                {
                    numUpDownX.Value = sensorType.x;
                    numUpDownW.Value = sensorType.w;
                }
                else
                {
                    sensorType.x = (int)numUpDownX.Value;
                    sensorType.w = (int)numUpDownW.Value;
                }
                if ((int)numUpDownY.Value + (int)numUpDownH.Value > this.screenInfo.Obj.h)
                {
                    numUpDownY.Value = sensorType.y;
                    numUpDownH.Value = sensorType.h;
                }
                else
                {
                    sensorType.y = (int)numUpDownY.Value;
                    sensorType.h = (int)numUpDownH.Value;
                }

                // The first unit item ("mm") gives showUnit 1; the second ("None") gives showUnit
                // 0.
                if (comboBoxSensorUnit.SelectedIndex > 0)
                {
                    sensorType.showUnit = 0;
                }
                else
                {
                    sensorType.showUnit = 1;
                }
                sensorType.unitType = comboBoxSensorUnit.SelectedIndex;
                sensorType.sensorAddrType = (string)this.comboBoxSensorAddr.SelectedItem;
                sensorType.sensor_type = comboBoxSensorType.SelectedIndex;
                sensorType.significantDigits = skinDecimalPlaces.SelectedIndex;
                sensorType.correction = (float)numUpDownCorrection.Value;
                float unitCoefficient = 0;
                // Text that does not parse as a float leaves the coefficient at 0 and stores that.
                float.TryParse(unitCofficientText.Text, out unitCoefficient);
                sensorType.unitCoefficient = unitCoefficient;
                //正常状态下文本属性
                sensorType.dispaly_fixed_text = FormPublicMethod.OnConvertBoolToInt32(chkBoxCustomText.Checked);
                sensorType.fixed_text = tbSensorCustomText.Text.Trim();
                // Both the fixed-text colour and the normal colour come from the single normal
                // colour picker; "#FFFFFF" is passed to the converter as its default.
                sensorType.fixed_text_color = GlobalHelper.OnConvertColorToString(colorComboBoxNormal.SelectColor, "#FFFFFF");
                sensorType.normal_color = GlobalHelper.OnConvertColorToString(colorComboBoxNormal.SelectColor, "#FFFFFF");

                sensorType.thresh_mode = comboBoxConditions.SelectedIndex;
                // The threshold is cast to int, and its control allows -65535 to 65535.
                sensorType.thresh = (int)numUpDownLimitValue.Value;
                sensorType.threshold_color = GlobalHelper.OnConvertColorToString(colorComboBoxThreshold.SelectColor, "#FFFFFF");

                sensorType.font = comboBoxFont.SelectedItem.ToString();
                sensorType.font_size = (int)numUpDownFontSize.Value;
                sensorType.font_bold = FormPublicMethod.OnConvertBoolToInt32(fontBold);
                sensorType.font_italic = FormPublicMethod.OnConvertBoolToInt32(fontItalic);
                sensorType.font_underline = FormPublicMethod.OnConvertBoolToInt32(fontUnderLine);

                // Refreshes the button look and the custom-text box state from the values just
                // saved, which is how the font buttons get their pressed look.
                UpdateFontBtnFlatStyle();
                UpdateControlEnable();
                GobalData.MainForm.programSaved = false;

                sensorNode.Obj = sensorType;

                sensorArea = UtiltsHelper.OnCreateSensorStruct(sensorNode, screenInfo.Obj.potocol_version);
                // The struct is copied into unmanaged memory so that its pointer can be passed to
                // the display, and the block is freed after the refresh call returns.
                int topWindowItemSize = Marshal.SizeOf(typeof(SensorAreaData));
                IntPtr topWindowPtr = Marshal.AllocHGlobal(topWindowItemSize);
                Marshal.StructureToPtr(sensorArea, topWindowPtr, false);
                OnChangeRefresh(topWindowPtr);
                #region "释放"
                Marshal.FreeHGlobal(topWindowPtr);
                #endregion
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("SaveToSensorType >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Sends the new sensor struct to the display and then asks it for the size it actually
        /// uses for this object. That width and height go into the model and the W/H controls, so
        /// the view follows any size the display changes.
        /// </summary>
        private void OnChangeRefresh(IntPtr ptr)
        {
            Alrerel.DynamicallyPre.LedScreen.ChangeSensorObj(screenInfo.DisplayKey, ptr);
            int width = sensorNode.Obj.w;
            int height = sensorNode.Obj.h;
            Alrerel.DynamicallyPre.LedScreen.GetAdjustSize(screenInfo.DisplayKey, sensorNode.Obj.unique_identifier, ref width, ref height);
            sensorNode.Obj.w = width;
            sensorNode.Obj.h = height;
            // These assignments raise ValueChanged, and when updating is false
            // OnLocationSizeChanged checks the new size against the screen again.
            numUpDownW.Value = width;
            numUpDownH.Value = height;
        }

        /// <summary>
        /// Reloads the position and size controls from the model, with updating set so the
        /// assignments do not write back, and marks the program as unsaved.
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
        /// 初始化文本,属性栏字体组合框
        /// </summary>
        private void InitSensorFontName()
        {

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
                //初始化系统字体
                GobalData.SystemFont = FormPublicMethod.OnGetSystemFontName();
                InitSensorFontName();
            }

        }

        /// <summary>
        /// The interface list holds one localized entry, and Config selects the stored interface
        /// string by matching it as an item.
        /// </summary>
        private void YB_Init_GeneralSensor_SensorAddress()
        {
            comboBoxSensorAddr.Items.Clear();
            string strSensorAddrDe = GobalData.allcatalog.GetString("On board");
            comboBoxSensorAddr.Items.Add(strSensorAddrDe);
        }

        private void YB_Init_GeneralSensor_SensorType()
        {
            comboBoxSensorType.Items.Clear();
            // The single sensor type entry is built from the localized program prefix followed by
            // "-RS", then passed through the catalog once more.
            string sensorTypeName = GobalData.allcatalog.GetString(GobalData.LoadPCPrefix) + GobalData.allcatalog.GetString("-RS");
            comboBoxSensorType.Items.Add(GobalData.allcatalog.GetString(sensorTypeName));
        }

        /// <summary>
        /// Item order matters: SaveToSensorType treats index 0 as the unit being shown and any
        /// later index as hidden.
        /// </summary>
        private void YB_Init_GeneralSensor_GeneralUnit()
        {
            comboBoxSensorUnit.Items.Clear();
            comboBoxSensorUnit.Items.Add("mm");
            comboBoxSensorUnit.Items.Add(GobalData.allcatalog.GetString("None"));
        }

        /// <summary>
        /// The index of the selected entry is used directly as the number of decimal places, 0 or
        /// 1.
        /// </summary>
        private void OnInitGeneralSensorStyle()
        {
            skinDecimalPlaces.Items.Clear();
            skinDecimalPlaces.Items.Add(GobalData.allcatalog.GetString("Interger"));
            skinDecimalPlaces.Items.Add(GobalData.allcatalog.GetString("Float"));
        }

        /// <summary>
        /// Two placeholder entries so that thresh_mode 0 or 1 can be selected by index; their text
        /// is empty.
        /// </summary>
        private void YB_Init_GeneralSensor_Threshold()
        {
            comboBoxConditions.Items.Clear();
            comboBoxConditions.Items.Add(string.Empty);
            comboBoxConditions.Items.Add(string.Empty);
        }

        /// <summary>
        /// 更新btn样式
        /// </summary>
        private void UpdateFontBtnFlatStyle()
        {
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
        }

        /// <summary>
        /// The custom text box can be edited only while its check box is ticked.
        /// </summary>
        private void UpdateControlEnable()
        {
            tbSensorCustomText.Enabled = chkBoxCustomText.Checked;
        }


        /// <summary>
        /// Handles changes to X, Y, W and H. It rejects an area that leaves the screen by restoring
        /// the last model values, and otherwise stores it and moves the display object. MoveObj
        /// takes left, top, right and bottom: x=10, y=5, w=64, h=16 gives (10, 5, 74, 21).
        /// </summary>
        private void OnLocationSizeChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating || GobalData.IsChangeLanguage)
                {
                    return;
                }
                if ((int)numUpDownX.Value + (int)numUpDownW.Value > this.screenInfo.Obj.w)
                {
                    numUpDownX.Value = sensorType.x;
                    numUpDownW.Value = sensorType.w;
                }
                else
                {
                    sensorType.x = (int)numUpDownX.Value;
                    sensorType.w = (int)numUpDownW.Value;
                }
                if ((int)numUpDownY.Value + (int)numUpDownH.Value > this.screenInfo.Obj.h)
                {
                    numUpDownY.Value = sensorType.y;
                    numUpDownH.Value = sensorType.h;
                }
                else
                {
                    sensorType.y = (int)numUpDownY.Value;
                    sensorType.h = (int)numUpDownH.Value;
                }
                Alrerel.DynamicallyPre.LedScreen.MoveObj(screenInfo.DisplayKey,
                    sensorType.x, sensorType.y,
                    sensorType.x + sensorType.w,
                    sensorType.y + sensorType.h);
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnLocationSizeChanged >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Shared ValueChanged, TextChanged and SelectedIndexChanged handler for most sensor
        /// controls. Outside of loading, every change saves the whole view.
        /// </summary>
        private void OnControllerChanged(object sender, EventArgs e)
        {
            if (updating)
            {
                return;
            }
            SaveToSensorType();
        }
        /// <summary>
        /// A unit change resets the correction range to -5 to 5 before saving. Under
        /// Protocol_Second the step follows the decimal places (0 gives 1, 1 gives 0.1); other
        /// protocols use whole steps.
        /// </summary>
        private void OnUnitChanged(object sender, System.EventArgs e)
        {
            if (updating)
            {
                return;
            }
            try
            {
                if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    numUpDownCorrection.Maximum = 5;
                    numUpDownCorrection.Minimum = -5;
                    numUpDownCorrection.DecimalPlaces = skinDecimalPlaces.SelectedIndex;
                    double v = 1 / Math.Pow(10, skinDecimalPlaces.SelectedIndex);
                    numUpDownCorrection.Increment = (decimal)v;
                }
                else
                {
                    numUpDownCorrection.Maximum = 5;
                    numUpDownCorrection.Minimum = -5;
                    numUpDownCorrection.DecimalPlaces = 0;
                    numUpDownCorrection.Increment = 1;
                }
                SaveToSensorType();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnUnitChanged >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// Changes the correction control's precision. Under Protocol_Second, index 1 shows one
        /// decimal and steps by 0.1; other protocols stay at whole numbers whatever is selected.
        /// The model is then saved, including significantDigits.
        /// </summary>
        private void OnDecimalPlacesChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    numUpDownCorrection.DecimalPlaces = skinDecimalPlaces.SelectedIndex;
                    double v = 1 / Math.Pow(10, skinDecimalPlaces.SelectedIndex);
                    numUpDownCorrection.Increment = (decimal)v;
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
        /// Click handler for both colour pickers; reading SelectColor is left to SaveToSensorType.
        /// </summary>
        private void colorComboBoxCustomerText_ColorChanged(object sender, EventArgs e)
        {
            if (updating)
            {
                return;
            }
            SaveToSensorType();
        }

        /// <summary>
        /// Flips the bold flag and saves. There is no updating check here, so a click always saves
        /// the full view.
        /// </summary>
        private void btnBold_Click(object sender, EventArgs e)
        {

            fontBold = !fontBold;
            SaveToSensorType();
        }

        private void btnItalic_Click(object sender, EventArgs e)
        {
            fontItalic = !fontItalic;
            SaveToSensorType();
        }

        private void btnUnderLine_Click(object sender, EventArgs e)
        {
            fontUnderLine = !fontUnderLine;
            SaveToSensorType();
        }

        /// <summary>
        /// Shows the effective correction as 0.1 raised to the decimal-place index times the
        /// correction value. For example, index 1 with a correction of 2.5 gives 0.1 * 2.5 = 0.25.
        /// </summary>
        private void helperPicBox_Click(object sender, EventArgs e)
        {
            MessageBox.Show("修正值 = 0.1 ^ 小数点位数 * 修正系数 = " +
                        "0.1 ^ " + skinDecimalPlaces.SelectedIndex + " * " + numUpDownCorrection.Value +
                        " = " + Math.Pow(0.1, double.Parse(skinDecimalPlaces.SelectedIndex.ToString())) * double.Parse(numUpDownCorrection.Value.ToString()));
        }

        /// <summary>
        /// Takes transparency as a percentage and sends it to the display as a fraction: 80 becomes
        /// 0.8. The value is stored on the model directly, without going through SaveToSensorType.
        /// </summary>
        internal void OnAlphaChange(int alpha)
        {
            try
            {
                sensorType.transparency = alpha;
                Alrerel.DynamicallyPre.LedScreen.ChangeAlpha(screenInfo.DisplayKey, (float)(sensorType.transparency / 100.0));
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnAlphaChange >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// Renames the model and the selected tree node as the user types. An empty name is
        /// ignored, so the last non-empty name is kept.
        /// </summary>
        private void OnNameTextChange(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtBoxName.Text))
            {
                return;
            }
            sensorType.name = txtBoxName.Text;
            GobalData.MainForm.LeftView.treePanelView.programTreeView.SelectedNode.Text = sensorType.name;//保存到TreeView
        }

        #region "边框属性"
        /// <summary>
        /// 是否显示边框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBorderChecked(object sender, EventArgs e)
        {
            try
            {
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
                    // The effect code comes from the selected name. When it is 62 or 65 the speed
                    // list stays disabled even though the border is on.
                    int broderEffect = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(borderEffectsCmb.SelectedItem.ToString(), 3);
                    if (broderEffect == 62 || broderEffect == 65)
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
        /// Owner-draws each border style item: the image at the item's index in imageList, then the
        /// style name to its right, offset by the image width (64). This works only because
        /// InitBorderStyle fills the list items and the images in the same order.
        /// </summary>
        private void OnBorderStyleDrawItem(object sender, DrawItemEventArgs e)
        {
            try
            {
                Graphics graphics = e.Graphics;
                Rectangle rect = e.Bounds;
                Size size = imageList.ImageSize;
                // The text font is the default font of a new FontDialog.
                FontDialog fontDlg = new FontDialog();
                Font font = fontDlg.Font;
                if (e.Index >= 0)
                {
                    string n = (string)borderStyleCmb.Items[e.Index];
                    StringFormat sf = new StringFormat();
                    sf.Alignment = StringAlignment.Near;
                    if ((e.State) == (DrawItemState.NoAccelerator | DrawItemState.NoFocusRect))
                    {
                        imageList.Draw(e.Graphics, rect.Left, rect.Top, e.Index);
                        e.Graphics.DrawString(n, font, new SolidBrush(Color.Black), rect.Left + size.Width, rect.Top);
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
        /// <summary>
        /// Draws comboBoxConditions items the same way, using the images in imageList1 at the
        /// item's index; the item text itself is empty.
        /// </summary>
        private void OnTimeFlagDrawItem(object sender, DrawItemEventArgs e)
        {
            try
            {
                Graphics graphics = e.Graphics;
                Rectangle rect = e.Bounds;
                Size size = imageList1.ImageSize;
                FontDialog fontDlg = new FontDialog();
                Font font = fontDlg.Font;
                if (e.Index >= 0)
                {
                    string n = (string)comboBoxConditions.Items[e.Index];
                    StringFormat sf = new StringFormat();
                    sf.Alignment = StringAlignment.Near;
                    if ((e.State) == (DrawItemState.NoAccelerator | DrawItemState.NoFocusRect))
                    {
                        imageList1.Draw(e.Graphics, rect.Left, rect.Top, e.Index);
                        e.Graphics.DrawString(n, font, new SolidBrush(Color.Black), rect.Left + size.Width, rect.Top);
                        e.DrawFocusRectangle();
                    }
                    else
                    {
                        imageList1.Draw(e.Graphics, rect.Left, rect.Top, e.Index);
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
        /// <summary>
        /// 边框选择切换时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBroderStyleChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                updating = true;

                string strFilePath = AppDomain.CurrentDomain.BaseDirectory + @"image\border\M" + borderStyleCmb.Text;
                //考虑到可能已做工程的兼容,so 加此判断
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
                string convertedName = borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\M" + convertedName))
                {
                    Bitmap picBmp = FormPublicMethod.OnConvertPicture(strFilePath, new Size(64, selectBroderUnit.border_w), 0);
                    picBmp.Save((AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\M" + convertedName).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                    picBmp.Dispose();
                    picBmp = null;
                }
                Alrerel.DynamicallyPre.LedScreen.SetBolder(this.screenInfo.DisplayKey, AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\M" + convertedName, "");
                selectBroderUnit.file_path = strFilePath;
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
        /// 边框大小发生改变时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBroderStyleSizeChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                // The size index plus one becomes the border width, so index 3 gives a 4-pixel
                // border. The cached image for that width is created if needed and set on the
                // display.
                updating = true;
                string strFilePath = AppDomain.CurrentDomain.BaseDirectory + @"image\border\M" + borderStyleCmb.Text;
                selectBroderUnit.border_w = styleSizeCmb.SelectedIndex + 1;
                string convertedName = borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\M" + convertedName))
                {
                    Bitmap picBmp = FormPublicMethod.OnConvertPicture(strFilePath, new Size(64, selectBroderUnit.border_w), 0);
                    picBmp.Save((AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\M" + convertedName).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                    picBmp.Dispose();
                    picBmp = null;
                }
                Alrerel.DynamicallyPre.LedScreen.SetBolder(this.screenInfo.DisplayKey, AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\M" + convertedName, "");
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
        /// 边框显示特效发生改变时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBroderEffectsChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                updating = true;
                string strbroderEffectName = borderEffectsCmb.SelectedItem.ToString();
                int broderEffect = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(strbroderEffectName, 3);
                Alrerel.DynamicallyPre.LedScreen.ChangeBolder(this.screenInfo.DisplayKey, (borderSpeedCmb.SelectedIndex + 1 + 8), 4, broderEffect);

                if (broderEffect == 65)
                {
                    selectBroderUnit.display_effects = 62;
                }
                else if (broderEffect == 66)
                {
                    selectBroderUnit.display_effects = 63;
                }
                else if (broderEffect == 67)
                {
                    selectBroderUnit.display_effects = 64;
                }
                else
                {
                    selectBroderUnit.display_effects = broderEffect;
                }
                // The flicker grade depends on the code before mapping. For example, choosing 65
                // stores display_effects 62 with flicker grade 4, while choosing 62 stores 62 with
                // grade 0. Config relies on that difference to show the right name again.
                if (broderEffect == 62 || broderEffect == 63 || broderEffect == 64)
                {
                    selectBroderUnit.flicker_grade = 0;
                }
                else
                {
                    selectBroderUnit.flicker_grade = 4;
                }
                if (broderEffect == 62 || broderEffect == 65)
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
        /// 边框显示速度发生改变时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBroderSpeedChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                updating = true;
                string strbroderEffectName = borderEffectsCmb.SelectedItem.ToString();
                int broderEffect = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(strbroderEffectName, 3);
                Alrerel.DynamicallyPre.LedScreen.ChangeBolder(this.screenInfo.DisplayKey, (borderSpeedCmb.SelectedIndex + 1 + 8), 4, broderEffect);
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

        //初始化边框显示特效
        private void InitBroderDisplayEffects()
        {
            try
            {
                updating = true;
                borderEffectsCmb.Items.Clear();
                int displayCode = 0;
                string effectName = "";
                foreach (KeyValuePair<int, string> item in GobalData.BorderDisplayEffects)
                {
                    displayCode = item.Key;
                    effectName = GobalData.allcatalog.GetString(item.Value);
                    borderEffectsCmb.Items.Add(effectName);
                }
                updating = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("InitBroderDisplayEffects >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// The speed list and the border width list both hold 1 to 8, so an item's index plus one
        /// is its value everywhere in this view.
        /// </summary>
        private void InitBroderSpeed()
        {
            borderSpeedCmb.Items.Clear();
            for (int speed = 1; speed <= 8; speed++)
            {
                borderSpeedCmb.Items.Add(speed);
            }
            styleSizeCmb.Items.Clear();
            for (int speed = 1; speed <= 8; speed++)
            {
                styleSizeCmb.Items.Add(speed);
            }
        }

        /// <summary>
        /// 初始化边框图片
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
            catch (Exception ex)
            {
                logger.ErrorFormat("InitBorderStyle >> ERROR>{0:s}", ex.Message);
            }
        }
        #endregion

        private void colorComboBoxCustomerText_ColorChanged(object sender, YBUIDesignControl_v2.YBColorComBox.ColorChangeArgs e)
        {

        }
    }
}
