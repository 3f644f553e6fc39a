/*
 * Edits one PM2.5 sensor area of an LED program. Config loads a SensorNode's SensorType into the
 * designer controls, and each control event writes values back and passes them on to the LedScreen
 * preview. Position and size edits go through OnLocationSizeChanged. The other sensor settings go
 * through SaveToSensorType, which rebuilds a SensorAreaData struct, copies it to unmanaged memory
 * and hands it to the display. Border settings live in a BroderNode under the same program,
 * matched by the sensor's unique identifier, and are edited through selectBroderUnit. The updating
 * flag is held true while code fills controls, so the change handlers that check it ignore the
 * events this raises.
 */
using GNU.Gettext;
using GNU.Gettext.WinForms;
using Alrerel.DynamicallyPre;
using Ledshow.Controller;
using static Alrerel.DynamicallyPre.LedAreaInfo;
using Alrerel.Utils.Helper;
using Alrerel.Xml;
using LedshowYQ.Model;
using LedshowYQ.Utils;
using LedshowYQ.UtilsView;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace LedshowYQ.PopView
{
    public partial class PM25SensorView : UserControl
    {
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(typeof(PM25SensorView));

        /// <summary>
        /// Border effect codes. The three "Wipe" codes (62, 63, 64) are what the border unit stores
        /// for a chosen up, left or right effect (65, 66, 67). Config maps them back before looking
        /// up the effect name.
        /// </summary>
        private const int BroderProducWipeUpCode = 62;
        private const int BroderProducWipeLeftCode = 63;
        private const int BroderProducWipeRightCode = 64;
        private const int BroderProducUpCode = 65;
        private const int BroderProducLeftCode = 66;
        private const int BroderProducRightCode = 67;

        /// <summary>
        /// Public so that SaveToSensorType can check which property view the tree panel is showing.
        /// </summary>
        public UtilsView.TreePanelView treePanelView;

        /// <summary>
        /// Set by Config. sensorType is the node's Obj cast to SensorType, and SaveToSensorType
        /// assigns it back to sensorNode.Obj after each edit.
        /// </summary>
        private SensorNode sensorNode = null;
        private SensorType sensorType = null;
        private ScreenNode screenInfo = null;
        /// <summary>
        /// The parent program node. Its children are searched for this sensor's border, and its
        /// share flag decides whether the view is enabled.
        /// </summary>
        private ProgramInfoNode pin = null;
        /// <summary>
        /// The border node whose association_panel equals this sensor's unique_identifier. It is
        /// null when the program has no such child.
        /// </summary>
        private BroderNode broderNode = null;
        /// <summary>
        /// The border unit edited by the border handlers: the first unit of broderNode, or a newly
        /// built unit when none exists. Config must set it before any border handler runs.
        /// </summary>
        private BroderUnitType selectBroderUnit = null;

        /// <summary>
        /// Holds the untranslated control strings so that Localizer can revert and translate again
        /// when the language changes.
        /// </summary>
        private ObjectPropertiesStore store = new ObjectPropertiesStore();
        /// <summary>
        /// While true, handlers that check it return at once. Code sets it around every
        /// programmatic fill of controls so that the resulting change events don't write
        /// half-loaded values back.
        /// </summary>
        private bool updating = false;

        /// <summary>
        /// Font style toggles kept outside sensorType until SaveToSensorType stores them as
        /// integers. UpdateFontBtnFlatStyle mirrors them on the three buttons.
        /// </summary>
        private bool fontBold;			//字体是否加粗
        private bool fontItalic;		//字体是否倾斜
        private bool fontUnderLine;		//字体是否加下划线

        /// <summary>
        /// Last struct built from the node. SaveToSensorType rebuilds it and marshals it to the
        /// display on every edit.
        /// </summary>
        private SensorAreaData sensorArea;
        /// <summary>
        /// The helper window opened by OnHelperClick. It is kept so that a second click closes the
        /// previous window first.
        /// </summary>
        private SensorForm sensorForm = null;

        public PM25SensorView(UtilsView.TreePanelView treePanelView)
        {
            // Localization runs twice. It runs first under the "en" culture, then under the
            // configured language, whose underscore is turned into a hyphen ("zh_CN" becomes
            // "zh-CN") so CultureInfo accepts it. Each pass first reverts to the stored original
            // strings and then translates.
            try
            {
                InitializeComponent();
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
                Localizer.Revert(this, store);      // store the original strings (from resource file)
                Localizer.Localize(this, GobalData.allcatalog, store);  // translate the control
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                Localizer.Revert(this, store);      // store the original strings (from resource file)
                Localizer.Localize(this, GobalData.allcatalog, store);  // translate the control
                this.treePanelView = treePanelView;
                // The border and threshold lists are filled with updating set, and the flag is
                // left true. Edits are therefore ignored until Config clears it at its end.
                updating = true;
                InitBorderStyle();
                InitBroderSpeed();
                YB_Init_GeneralSensor_Threshold();
                updating = true;
            }
            catch (Exception err)
            {
                logger.ErrorFormat("PM25SensorView >> ERROR>{0:s}", err.Message);
                updating = true;
            }
        }


        /// <summary>
        /// Loads a sensor node into the view. It fills the lists for the current device and
        /// protocol, clamps the area to the screen, shows every stored setting, and then finds or
        /// creates the sensor's border and registers it with the display. updating stays true
        /// throughout and is cleared only at the end, or in the catch block, so the control writes
        /// here never call SaveToSensorType.
        /// </summary>
        public void Config(SensorNode node,ScreenNode screenInfo)
        {
            try
            {
                updating = true;
                try
                {
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                    Localizer.Revert(this, store);      // store the original strings (from resource file)
                    Localizer.Localize(this, GobalData.allcatalog, store);  // translate the control
                }
                catch(Exception err)
                {
                    logger.ErrorFormat("Config >> ERROR>{0:s}", err.Message);
                }
                sensorNode = node;
                sensorType = (SensorType)node.Obj;
                this.screenInfo = screenInfo;
                pin = ((ProgramInfoNode)node.Parent);
                // Border editing and the wiring helper are shown only for the second protocol
                // version.
                if(screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    borderGroupBox.Visible = true;
                    helperPicBox.Visible=true;
                }
                else
                {
                    borderGroupBox.Visible = false;
                    helperPicBox.Visible = false;
                }

                GobalData.MainForm.MiddleView.OnIsShowVideo(false,null);
                GobalData.MainForm.MiddleView.OnIsShowPictrue(true,this);

                // When the program is shared, the lock message is shown in the status bar and the
                // whole view is disabled. Otherwise the label text is empty.
                shareProgramLabel.Text = pin.Obj.program_share ? GobalData.allcatalog.GetString("The program sharing has been locked, for editing,Please right click to cancel sharing") : "";
                GobalData.MainForm.statusInfoLabel.Text = shareProgramLabel.Text;
                this.Enabled = !pin.Obj.program_share;
                updating = true;
                //根据类型模式 初始化各值
                if (GobalData.IsFirstInitPM25 || GobalData.IsChangeLanguage)
                {
                    InitBroderDisplayEffects();
                    InitSensorFontName();
                }
                GobalData.IsFirstInitPM25 = false;
                // The sensor type, address and unit lists depend on the screen's device type and
                // protocol, so they are rebuilt on every Config.
                YB_Init_GeneralSensor_SensorType(screenInfo.Obj.device_type);
                YB_Init_GeneralSensor_SensorAddress(screenInfo.Obj.device_type);
                YB_Init_GeneralSensor_GeneralUnit(screenInfo.Obj.potocol_version);
                updating = true;
                //将结构体/设置显示界面
                numUpDownX.Maximum = screenInfo.Obj.w;
                numUpDownY.Maximum = screenInfo.Obj.h;
                numUpDownW.Maximum = screenInfo.Obj.w;
                numUpDownH.Maximum = screenInfo.Obj.h;

                // An area that runs past the screen is reset to full width or height at the
                // origin. For example, on a 128-wide screen x=100 and w=64 gives 164 > 128, so x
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
                txtBoxName.Text = sensorType.name;
                numUpDownX.Value = sensorType.x;
                numUpDownY.Value = sensorType.y;
                numUpDownW.Value = sensorType.w;
                numUpDownH.Value = sensorType.h;

                chkBoxCustomText.Checked = FormPublicMethod.OnConvertStringToBool(Convert.ToString(sensorType.dispaly_fixed_text));
                tbSensorCustomText.Text = sensorType.fixed_text;
                colorComboBoxNormal.SelectColor = GlobalHelper.OnConvertStringToColor(sensorType.normal_color);
                // The stored font is looked up among the system fonts. If it isn't in the list,
                // the first font is chosen, and the chosen name is written back so that the stored
                // font always names a list entry.
                SystemFontsInfo fonts = FormPublicMethod.OnGetSystemPathForFontName(sensorType.font);
                this.comboBoxFont.SelectedItem = fonts;
                if (this.comboBoxFont.SelectedIndex < 0)
                {
                    this.comboBoxFont.SelectedIndex = 0;
                }
                sensorType.font = this.comboBoxFont.SelectedItem.ToString();
                numUpDownFontSize.Value = sensorType.font_size;
                fontBold = FormPublicMethod.OnConvertInt32ToBool(sensorType.font_bold);
                fontItalic = FormPublicMethod.OnConvertInt32ToBool(sensorType.font_italic);
                fontUnderLine = FormPublicMethod.OnConvertInt32ToBool(sensorType.font_underline);
                comboBoxSensorType.SelectedIndex = sensorType.sensor_type;
                // Rebuilds the unit list after the sensor type is selected. Clearing the items
                // leaves no unit selected until the protocol branch below picks one.
                YB_Init_GeneralSensor_GeneralUnit(screenInfo.Obj.potocol_version);
                comboBoxSensorAddr.SelectedItem = sensorType.sensorAddrType;
                // If the saved port text is not in the current list (for example after a language
                // change), index 0 is chosen for either spelling of the "down" USB port and index
                // 1 otherwise, when the list has a second entry.
                if (comboBoxSensorAddr.SelectedIndex < 0)
                {
                    comboBoxSensorAddr.SelectedIndex = (sensorType.sensorAddrType.Equals("USB转485（下）") || sensorType.sensorAddrType.Equals("USB-RS485(Down/1)")) ? 0 : (comboBoxSensorAddr.Items.Count > 1 ? 1 : 0);
                }

                // The decimal places maximum is reset to 4 before the stored value is shown. The
                // protocol branch below may narrow it again.
                numUpDownDecimalPlaces.Maximum = 4;
                numUpDownDecimalPlaces.Value = sensorType.significantDigits;
                numUpDownCorrection.Value = (decimal)sensorType.correction;
                comboBoxConditions.SelectedIndex = sensorType.thresh_mode;
                colorComboBoxThreshold.SelectColor = GlobalHelper.OnConvertStringToColor(sensorType.threshold_color);
                numUpDownLimitValue.Value = sensorType.thresh;

                GobalData.MainForm.MiddleView.AlphaValue = sensorType.transparency;
                UpdateFontBtnFlatStyle();

                // Units and correction limits differ by protocol. With the second protocol, unit
                // index 0 means showUnit 1, correction is a whole number from -100 to 100, and
                // decimal places are disabled with a maximum of 1. With the other protocols,
                // correction runs from -5 to 5, up to 4 decimal places are allowed, and the sensor
                // type can't be changed.
                if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    if (sensorType.showUnit == 1)
                    {
                        comboBoxSensorUnit.SelectedIndex = 0;
                    }
                    else
                    {
                        comboBoxSensorUnit.SelectedIndex = 1;
                    }
                    this.labCorrection.Text = GobalData.allcatalog.GetString("Correction");
                    numUpDownCorrection.DecimalPlaces = 0;
                    // 1 / 10^0 = 1, so the correction steps by whole units.
                    double step = 1 / Math.Pow(10, 0);
                    numUpDownCorrection.Increment = (decimal)step;
                    numUpDownDecimalPlaces.Enabled = false;
                    numUpDownDecimalPlaces.Maximum = 1;
                    numUpDownCorrection.Maximum = 100;
                    numUpDownCorrection.Minimum = -100;
                    this.labSensorType.Enabled = true;
                    this.comboBoxSensorType.Enabled = true;
                }
                else
                {
                    // With the three-entry list (Realtime, Average, None), showUnit 0 with
                    // unitType 1 selects Average, and any other unitType selects the last entry,
                    // None. A nonzero showUnit selects Realtime. SaveToSensorType stores these
                    // choices back in the same form, so a reload selects the same entry.
                    if (sensorType.showUnit == 0)
                    {
                        comboBoxSensorUnit.SelectedIndex = (sensorType.unitType > 0 && sensorType.unitType < comboBoxSensorUnit.Items.Count) ? sensorType.unitType : comboBoxSensorUnit.Items.Count - 1;
                    }
                    else
                    {
                        comboBoxSensorUnit.SelectedIndex = 0;
                    }
                    this.labCorrection.Text = GobalData.allcatalog.GetString("correction factor");
                    numUpDownCorrection.DecimalPlaces = 0;
                    numUpDownCorrection.Increment = 1;
                    numUpDownDecimalPlaces.Maximum = 4;
                    numUpDownCorrection.Maximum = 5;
                    numUpDownCorrection.Minimum = -5;
                    this.labSensorType.Enabled = false;
                    this.comboBoxSensorType.Enabled = false;
                }
                // Narrowing a NumericUpDown's Maximum or Minimum pulls its Value into range. These
                // lines store the possibly clamped values; for example, a stored 3 decimal places
                // becomes 1 under the second protocol.
                sensorType.significantDigits = (int)numUpDownDecimalPlaces.Value;
                sensorType.correction = (float)numUpDownCorrection.Value;
                updating = true;
                // broder_enable is an integer and is converted through its string form to set the
                // checkbox.
                borderCheckBox.Checked = FormPublicMethod.OnConvertStringToBool(sensorType.broder_enable.ToString());
                broderNode = null;
                // Finds the border node linked to this sensor by matching association_panel
                // against the sensor's unique_identifier. It stops at the first match.
                for (int i = 0; i < pin.Children.Count; i++)
                {
                    if (pin.Children[i] is BroderNode)
                    {
                        BroderNode bn = ((BroderNode)pin.Children[i]);
                        if (bn.Obj.association_panel.Equals(sensorType.unique_identifier))
                        {
                            broderNode = bn;
                            break;
                        }
                    }
                }
                //边框存在时
                if (broderNode != null && broderNode.Obj.broder_unit != null && broderNode.Obj.broder_unit.Count > 0)
                {

                    // Only the first border unit is edited. The style name is the source file name
                    // without its extension and with every "M" removed, so a file named M12
                    // selects style "12".
                    selectBroderUnit = broderNode.Obj.broder_unit[0];
                    string borderStyleName = Path.GetFileNameWithoutExtension(selectBroderUnit.file_path);
                    borderStyleCmb.SelectedItem = borderStyleName.Replace("M", "");
                    //选择显示效果
                    string name = "";
                    // A stored wipe code with a nonzero flicker grade was saved from a plain up,
                    // left or right choice (see OnBroderEffectsChanged), so the plain code's name
                    // is shown. With flicker grade 0 the stored code is named as it is.
                    if (selectBroderUnit.flicker_grade != 0)
                    {
                        if (selectBroderUnit.display_effects == BroderProducWipeUpCode)
                        {
                            name = UtiltsHelper.OnDisplayEffectIndexGetEffectName(BroderProducUpCode, 3);
                        }
                        else if (selectBroderUnit.display_effects == BroderProducWipeLeftCode)
                        {
                            name = UtiltsHelper.OnDisplayEffectIndexGetEffectName(BroderProducLeftCode, 3);
                        }
                        else if (selectBroderUnit.display_effects == BroderProducWipeRightCode)
                        {
                            name = UtiltsHelper.OnDisplayEffectIndexGetEffectName(BroderProducRightCode, 3);
                        }
                        else
                        {
                            name = UtiltsHelper.OnDisplayEffectIndexGetEffectName(selectBroderUnit.display_effects, 3);
                        }
                    }
                    else
                    {
                        name = UtiltsHelper.OnDisplayEffectIndexGetEffectName(selectBroderUnit.display_effects, 3);
                    }
                    borderEffectsCmb.SelectedItem = GobalData.allcatalog.GetString(name);
                    // Speed and width are stored from 1 to 8, and the lists hold 1 to 8 at indexes
                    // 0 to 7, so one is subtracted.
                    borderSpeedCmb.SelectedIndex = selectBroderUnit.display_speed - 1;
                    styleSizeCmb.SelectedIndex = selectBroderUnit.border_w - 1;
                    // A zero or negative texture width falls back to 64, the width used for every
                    // converted border image.
                    selectBroderUnit.texture_w = selectBroderUnit.texture_w <= 0 ? 64 : selectBroderUnit.texture_w;
                    string filePath = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + borderStyleCmb.Text;
                    // Styles after the sixteenth, except the last entry, are fixed at width 8 and
                    // their size list is locked.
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
                    //颜色变换模式
                    if (borderCheckBox.Checked)
                    {
                        // The up effects, stored or chosen, disable the speed list while the
                        // border is on.
                        if (selectBroderUnit.display_effects == BroderProducWipeUpCode || selectBroderUnit.display_effects == BroderProducUpCode)//向上	
                        {
                            borderSpeedCmb.Enabled = false;
                        }
                        else
                        {
                            borderSpeedCmb.Enabled = true;
                        }
                    }
                    // Converted border images are cached under image\border\convert as
                    // M<style>_<width>; style "3" at width 4 becomes M3_4. The source is scaled to
                    // 64 by the border width only when that file doesn't exist yet.
                    string writeFileName = borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                    if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + writeFileName))
                    {
                        Bitmap newBmp = FormPublicMethod.OnConvertPicture(filePath, new Size(64, selectBroderUnit.border_w), 0);
                        newBmp.Save((AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + writeFileName).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                        newBmp.Dispose();

                    }
                    LedScreen.SetBolder(this.screenInfo.DisplayKey, AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + writeFileName, "");
                }
                else
                {
                    //边框不存在时
                    BroderUnitType broderType = new BroderUnitType();
                    // With no stored border, defaults are chosen: the first style, the third
                    // effect, speed 5 and width 4.
                    borderStyleCmb.SelectedIndex = 0;
                    borderEffectsCmb.SelectedIndex = 2;
                    borderSpeedCmb.SelectedIndex = 4;
                    styleSizeCmb.SelectedIndex = 3;

                    string filePath = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + borderStyleCmb.Text;
                    int actionId = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.borderEffectsCmb.SelectedItem.ToString(), 3);
                    //创建边框
                    broderType.border_w = styleSizeCmb.SelectedIndex + 1;
                    broderType.unique_identifier = GlobalHelper.OnCreateGuid();
                    //代表生成的闪烁效果
                    if (actionId == BroderProducUpCode)//向上
                    {
                        broderType.display_effects = BroderProducWipeUpCode;
                    }
                    else if (actionId == BroderProducLeftCode)//向左
                    {
                        broderType.display_effects = BroderProducWipeLeftCode;
                    }
                    else if (actionId == BroderProducRightCode)//向右
                    {
                        broderType.display_effects = BroderProducWipeRightCode;
                    }
                    else
                    {
                        broderType.display_effects = actionId;
                    }

                    // duration 5 and texture width 64 are fixed defaults for a new border unit.
                    broderType.display_speed = borderSpeedCmb.SelectedIndex + 1;
                    broderType.duration = 5;
                    broderType.file_path = filePath;
                    broderType.flickerfile_path = "";
                    broderType.texture_w = 64;
                    //闪烁速度
                    if (actionId == BroderProducWipeUpCode || actionId == BroderProducWipeLeftCode || actionId == BroderProducWipeRightCode)
                    {
                        broderType.flicker_grade = 0;
                    }
                    else
                    {
                        broderType.flicker_grade = 4;
                    }
                    //颜色变换模式
                    if (borderCheckBox.Checked)
                    {
                        if (actionId == BroderProducWipeUpCode || actionId == BroderProducUpCode)
                        {
                            borderSpeedCmb.Enabled = false;
                        }
                        else
                        {
                            borderSpeedCmb.Enabled = true;
                        }
                    }
                    //关连组件
                    if (broderNode != null)
                        broderNode.Obj.broder_unit.Add(broderType);
                    selectBroderUnit = broderType;
                    string dirPath = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + borderStyleCmb.Text;
                    string writeFileName = borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                    string writeFilePath = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + writeFileName;
                    writeFilePath = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + writeFileName;
                    if (!File.Exists(writeFilePath))
                    {
                        Bitmap newBmp = FormPublicMethod.OnConvertPicture(dirPath, new Size(64, selectBroderUnit.border_w), 0);
                        newBmp.Save(writeFilePath.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                        newBmp.Dispose();
                        newBmp = null;
                    }
                    int index = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.borderEffectsCmb.SelectedItem.ToString(), 3);
                    // Registers the border with the display using the unmapped effect id. The
                    // speed argument is the list index plus 1 plus 8, so the default speed index 4
                    // is passed as 13.
                    LedScreen.AddBolderObj(this.screenInfo.DisplayKey, pin.Obj.unique_identifier, sensorType.unique_identifier, writeFilePath, "", index, borderSpeedCmb.SelectedIndex + 1 + 8, 4, this.sensorNode.Obj.broder_enable);
                }

                // These lines run last, so the enabled state of all four border controls ends up
                // equal to the checkbox.
                borderStyleCmb.Enabled = borderCheckBox.Checked;
                styleSizeCmb.Enabled = borderCheckBox.Checked;
                borderSpeedCmb.Enabled = borderCheckBox.Checked;
                borderEffectsCmb.Enabled = borderCheckBox.Checked;
                updating = false;
                // Builds the struct for the loaded node so that sensorArea matches before the
                // first edit.
                sensorArea = UtiltsHelper.OnCreateSensorStruct(sensorNode, screenInfo.Obj.potocol_version);


            }
            catch(Exception err)
            {
                updating = false;
                logger.ErrorFormat("Config >>error>{0:s}", err.Message);
            }
        }

        /// <summary>
        /// Copies every sensor control into sensorType, stores it on the node and sends the rebuilt
        /// struct to the display. It does nothing unless this view is the selected property view
        /// and no language change is in progress. Font buttons and most change handlers call it.
        /// </summary>
        private void SaveToSensorType()
        {
            try
            {
              
                if (!(treePanelView.SelectedPropView is PM25SensorView) || GobalData.IsChangeLanguage)
                    return;
                sensorType.name = txtBoxName.Text;
                // An edit that would push the area past the screen edge is undone by putting the
                // stored x and w (or y and h) back into the controls. A fitting edit is stored.
                if (((int)numUpDownX.Value + (int)numUpDownW.Value) > screenInfo.Obj.w)
                {
                    numUpDownX.Value = sensorType.x;
                    numUpDownW.Value = sensorType.w;
                }
                else
                {
                    sensorType.x = (int)numUpDownX.Value;
                    sensorType.w = (int)numUpDownW.Value;
                }
                if (((int)numUpDownY.Value + (int)numUpDownH.Value) > screenInfo.Obj.h)
                {
                    numUpDownY.Value = sensorType.y;
                    numUpDownH.Value = sensorType.h;
                }
                else
                {
                    sensorType.y = (int)numUpDownY.Value;
                    sensorType.h = (int)numUpDownH.Value;
                }
                // With the second protocol, unit index 0 maps to showUnit 1. With other protocols,
                // index 0 (Realtime) maps to showUnit 1, and Average or None map to 0. The index
                // itself is kept in unitType in both cases.
                if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    if (this.comboBoxSensorUnit.SelectedIndex == 0)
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
                    if (this.comboBoxSensorUnit.SelectedIndex < 1)
                    {
                        sensorType.showUnit = 1;
                    }
                    else
                    {
                        sensorType.showUnit = 0;
                    }
                }

                sensorType.unitType = this.comboBoxSensorUnit.SelectedIndex;
                sensorType.sensorAddrType = (string)comboBoxSensorAddr.SelectedItem;
                sensorType.sensor_type = comboBoxSensorType.SelectedIndex;
                sensorType.significantDigits = (int)numUpDownDecimalPlaces.Value;
                sensorType.correction = (float)numUpDownCorrection.Value;
                sensorType.unitCoefficient = 1;
                {
                    // The custom text is stored only while the checkbox is ticked. Unticking keeps
                    // the last saved text.
                    sensorType.dispaly_fixed_text = chkBoxCustomText.Checked ? 1 : 0;
                    if (sensorType.dispaly_fixed_text == 1)
                    {
                        sensorType.fixed_text = tbSensorCustomText.Text.Trim();
                    }
                }
                // The fixed text color and normal color both come from the normal color picker.
                // "#FFFFFF" is passed as the fallback string.
                sensorType.fixed_text_color = GlobalHelper.OnConvertColorToString(colorComboBoxNormal.SelectColor, "#FFFFFF");
                {
                    sensorType.normal_color = GlobalHelper.OnConvertColorToString(colorComboBoxNormal.SelectColor, "#FFFFFF");
                }
                {
                    sensorType.thresh_mode = comboBoxConditions.SelectedIndex;
                    sensorType.thresh = (int)numUpDownLimitValue.Value;
                    sensorType.threshold_color = GlobalHelper.OnConvertColorToString(colorComboBoxThreshold.SelectColor, "#FFFFFF");
                }
                sensorType.font = comboBoxFont.SelectedItem.ToString();
                sensorType.font_size = (int)numUpDownFontSize.Value;
                sensorType.font_bold = FormPublicMethod.OnConvertBoolToInt32(fontBold);
                sensorType.font_italic = FormPublicMethod.OnConvertBoolToInt32(fontItalic);
                sensorType.font_underline = FormPublicMethod.OnConvertBoolToInt32(fontUnderLine);

                UpdateFontBtnFlatStyle();

                GobalData.MainForm.programSaved = false;
                sensorNode.Obj = sensorType;
                sensorArea = UtiltsHelper.OnCreateSensorStruct(sensorNode, screenInfo.Obj.potocol_version);

                // The struct is copied into an unmanaged buffer of its exact marshalled size for
                // the display call. The buffer is freed right after OnChangeRefresh returns, so
                // the display call must not keep the pointer.
                int size = Marshal.SizeOf(typeof(SensorAreaData));
                IntPtr ptr = Marshal.AllocHGlobal(size);
                Marshal.StructureToPtr(sensorArea, ptr, false);

                OnChangeRefresh(ptr);
                Marshal.FreeHGlobal(ptr);
            } catch(Exception err)
            {
                updating = false;
                logger.ErrorFormat("SaveToSensorType >>error>{0:s}", err.Message);
            }
        }

        /// <summary>
        /// Sends the marshalled sensor struct to the display. It then asks the display for the area
        /// size it adjusted to and writes that size into both the node and the width and height
        /// spinners. Those spinner writes raise ValueChanged, so OnLocationSizeChanged runs with
        /// the adjusted size when updating is false.
        /// </summary>
        private void OnChangeRefresh(IntPtr ptr)
        {
            LedScreen.ChangeSensorObj(screenInfo.DisplayKey, ptr);
            int w = sensorNode.Obj.w;
            int h = sensorNode.Obj.h;
            LedScreen.GetAdjustSize(screenInfo.DisplayKey, sensorNode.Obj.unique_identifier, ref w, ref h);
            sensorNode.Obj.w = w;
            sensorNode.Obj.h = h;
            numUpDownW.Value = w;
            numUpDownH.Value = h;
        }

        /// <summary>
        /// Shows the position and size already held in sensorType. updating is set so that these
        /// writes don't run OnLocationSizeChanged and move the object again.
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
        /// Each style button flips its flag and saves. SaveToSensorType stores the flag and redraws
        /// the button through UpdateFontBtnFlatStyle.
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


        private void btnUnderline_Click(object sender, EventArgs e)
        {
            fontUnderLine = !fontUnderLine;
            SaveToSensorType();
        }

        /// <summary>
        /// Fills the font list from the shared system font cache. When the cache is null or empty,
        /// it loads the system font names into it and calls itself again.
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
                GobalData.SystemFont = FormPublicMethod.OnGetSystemFontName();
                InitSensorFontName();
            }

        }



        /// <summary>
        /// 初始化 通信串口
        /// </summary>
        private void YB_Init_GeneralSensor_SensorAddress(int deviceType)
        {
            comboBoxSensorAddr.Items.Clear();
            string portStr = GobalData.allcatalog.GetString("Port");
            // Device types from 8280 to 42768 get a device-specific port list once a sensor is
            // loaded: types 11608, 10328 and 11352 get one on-board entry, types 8536, 8280, 9560
            // and 10072 get one RS485 entry, and others get two USB-RS485 entries, down first. Any
            // other case gets a single localized "Port 1".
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
                                comboBoxSensorAddr.Items.Add(GobalData.allcatalog.GetString("On board"));
                            }
                            break;
                        default:
                            switch (deviceType)
                            {
                                case 8536:
                                case 8280:
                                case 9560:
                                case 10072:
                                    {
                                        comboBoxSensorAddr.Items.Add("RS485");
                                    }
                                    break;
                                default:
                                    {
                                        comboBoxSensorAddr.Items.Add(GobalData.allcatalog.GetString("USB-RS485(Down/1)"));
                                        comboBoxSensorAddr.Items.Add(GobalData.allcatalog.GetString("USB-RS485(Up/2)"));
                                    }
                                    break;
                            }
                            break;
                    }
                }
                else
                {
                    comboBoxSensorAddr.Items.Add(portStr + " 1");
                }
            }
            else
            {
                comboBoxSensorAddr.Items.Add(portStr + " 1");
            }
        }



        /// <summary>
        /// 初始化
        /// </summary>
        private void YB_Init_GeneralSensor_SensorType(int deviceType)
        {
            // The PM and QX types are always present, at indexes 0 and 1, each prefixed with the
            // localized PC prefix. The three device types above also get CSQX at index 2.
            // sensor_type stores the index.
            comboBoxSensorType.Items.Clear();
            string PM = GobalData.allcatalog.GetString(GobalData.LoadPCPrefix) + GobalData.allcatalog.GetString("-PM");
            comboBoxSensorType.Items.Add(PM);
            string QX = GobalData.allcatalog.GetString(GobalData.LoadPCPrefix) + GobalData.allcatalog.GetString("-QX");
            comboBoxSensorType.Items.Add(QX);
            switch (deviceType)
            {
                case 11608:
                case 10328:
                case 11352:
                    {
                        string CSQX = GobalData.allcatalog.GetString(GobalData.LoadPCPrefix) + GobalData.allcatalog.GetString("-CSQX");
                        comboBoxSensorType.Items.Add(CSQX);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 初始化通用单位
        /// </summary>
        private void YB_Init_GeneralSensor_GeneralUnit(int potocol_version)
        {
            // The second protocol offers ug/m³ and None. Other protocols offer Realtime, Average
            // and None. Config and SaveToSensorType rely on these exact positions.
            comboBoxSensorUnit.Items.Clear();
            if (potocol_version == (int)Protocol_G2.Protocol_Second)
            {
                comboBoxSensorUnit.Items.Add("ug/m³");
                comboBoxSensorUnit.Items.Add(GobalData.allcatalog.GetString("None"));
            }
            else
            {
                comboBoxSensorUnit.Items.Add(GobalData.allcatalog.GetString("Realtime") + "(ug/m³)");
                comboBoxSensorUnit.Items.Add(GobalData.allcatalog.GetString("Average") + "(ug/m³)");
                comboBoxSensorUnit.Items.Add(GobalData.allcatalog.GetString("None"));
            }
        }
        private void YB_Init_GeneralSensor_Threshold()
        {
            // Both threshold conditions have empty text. OnTimeFlagDrawItem draws them from
            // imageList1 by index, so thresh_mode is the index of the drawn image.
            comboBoxConditions.Items.Clear();
            string str1 = "";
            string str2 = "";
            comboBoxConditions.Items.Add(str1);
            comboBoxConditions.Items.Add(str2);
        }

        /// <summary>
        /// A style that is on shows its button as Standard, and one that is off shows it as Flat.
        /// The custom text box is enabled only while its checkbox is ticked.
        /// </summary>
        private void UpdateFontBtnFlatStyle()
        {
            if (fontBold)
            {
                btnBold.FlatStyle=FlatStyle.Standard;
            }
            else
            {
                btnBold.FlatStyle=FlatStyle.Flat;
            }
            if (fontItalic)
            {
                btnItalic.FlatStyle=FlatStyle.Standard;
            }
            else
            {
                btnItalic.FlatStyle=FlatStyle.Flat;
            }
            if (fontUnderLine)
            {
                btnUnderline.FlatStyle=FlatStyle.Standard;
            }
            else
            {
                btnUnderline.FlatStyle=FlatStyle.Flat;
            }
            tbSensorCustomText.Enabled = chkBoxCustomText.Checked;
        }

        #region 选择改变事件
        private void OnSensorTypeSelectedChange(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                    return;
                sensorType.sensor_type = comboBoxSensorType.SelectedIndex;
                SaveToSensorType();
            }
            catch (Exception err)
            {
                logger.ErrorFormat("OnSensorTypeSelectedChange >>error>{0:s}", err.Message);
            }
        }

        /// <summary>
        /// Handles X, Y, width and height edits with the same edge rule as SaveToSensorType, then
        /// moves the object on the display using its corner coordinates. With x=10 and w=50 on a
        /// 64-wide screen, 60 fits and is stored. Raising w to 60 gives 70, which doesn't fit, so
        /// the spinners revert.
        /// </summary>
        private void OnLocationSizeChanged(object sender, EventArgs e)
        {
            if (updating || GobalData.IsChangeLanguage)
                return;
            if (((int)numUpDownX.Value + (int)numUpDownW.Value) > screenInfo.Obj.w)
            {
                numUpDownX.Value = sensorType.x;
                numUpDownW.Value = sensorType.w;
            }
            else
            {
                sensorType.x = (int)numUpDownX.Value;
                sensorType.w = (int)numUpDownW.Value;
            }
            if (((int)numUpDownY.Value + (int)numUpDownH.Value) > screenInfo.Obj.h)
            {
                numUpDownY.Value = sensorType.y;
                numUpDownH.Value = sensorType.h;
            }
            else
            {
                sensorType.y = (int)numUpDownY.Value;
                sensorType.h = (int)numUpDownH.Value;
            }
            {
                LedScreen.MoveObj(screenInfo.DisplayKey, sensorType.x, sensorType.y, sensorType.x + sensorType.w, sensorType.y + sensorType.h);
            }
            GobalData.MainForm.programSaved = false;
        }

        /// <summary>
        /// After saving, the address list is rebuilt, which clears its selection. Selecting index 0
        /// then raises SelectedIndexChanged, which saves again with the new address.
        /// </summary>
        private void OnSensorTypeChanged(object sender, EventArgs e)
        {
            if (updating)
                return;
            SaveToSensorType();
            YB_Init_GeneralSensor_SensorAddress(screenInfo.Obj.device_type);
            if (comboBoxSensorAddr.SelectedIndex < 0)
            {
                comboBoxSensorAddr.SelectedIndex = 0;
            }
        }

        private void OnControllerChanged(object sender, EventArgs e)
        {
            if (updating)
                return;
            SaveToSensorType();
        }

        private void OnDecimalPlacesChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                    return;
                SaveToSensorType();
            }
            catch (Exception err)
            {
                logger.ErrorFormat("OnDecimalPlacesChanged >> ERROR>{0:s}", err.Message);
            }
        }
        #endregion
       

        private void colorComboBoxCustomerText_ColorChanged(object sender, EventArgs e)
        {
            if (updating)
                return;
            SaveToSensorType();
        }

        private void helperPicBox_Click(object sender, EventArgs e)
        {
            MessageBox.Show(@"修正值 = 0.1 ^ 小数点位数 * 修正系数 = 0.1 ^ "+this.numUpDownDecimalPlaces.Value+" * " + this.numUpDownCorrection.Value + " = " + (Math.Pow(0.1,double.Parse(this.numUpDownDecimalPlaces.Value.ToString()))* double.Parse(this.numUpDownCorrection.Value.ToString())));
        }

        #region//Helper function
        /// <summary>
        /// Stores the transparency and sends it to the display as a fraction; 75 is sent as 0.75.
        /// </summary>
        internal void OnAlphaChange(int alpha)
        {
            try
            {
                sensorType.transparency = alpha;
                LedScreen.ChangeAlpha(screenInfo.DisplayKey, (float)(sensorType.transparency  /100.0));
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception err)
            {
                logger.ErrorFormat("OnAlphaChange >> ERROR>{0:s}", err.Message);
            }
        }

        /// <summary>
        /// Renames the selected tree node as the name is typed. Empty text is ignored, so the node
        /// never gets a blank name. This handler doesn't check updating, so Config's write of the
        /// name also reaches the tree.
        /// </summary>
        private void OnNameTextChange(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtBoxName.Text))
                return;
            sensorType.name = txtBoxName.Text;
            LedshowYQ.GobalData.MainForm.LeftView.treePanelView.programTreeView.SelectedNode.Text = sensorType.name;
        }
        private void OnBorderChecked(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                    return;
                // updating is set so that the enabled-state changes and the width and height
                // writes below don't run other handlers.
                updating = true;
                borderStyleCmb.Enabled = borderCheckBox.Checked;
                styleSizeCmb.Enabled = borderCheckBox.Checked;
                borderSpeedCmb.Enabled = borderCheckBox.Checked;
                borderEffectsCmb.Enabled = borderCheckBox.Checked;
                if (borderCheckBox.Checked)//存在调用边框
                {
                    // Turns the display's border object on or off and stores the matching
                    // broder_enable value. With the border on, the up effects still disable the
                    // speed list.
                    LedScreen.EnableBolderObj(screenInfo.DisplayKey, 1);
                    sensorType.broder_enable = 1;
                    int effectId = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.borderEffectsCmb.SelectedItem.ToString(), 3);
                    if (effectId == BroderProducWipeUpCode || effectId == BroderProducUpCode)//向上	
                    {
                        borderSpeedCmb.Enabled = false;
                    }
                    else
                    {
                        borderSpeedCmb.Enabled = true;
                    }
                }
                else//不存在调用边框
                {
                    LedScreen.EnableBolderObj(screenInfo.DisplayKey, 0);
                    sensorType.broder_enable = 0;
                }

                // Reads back the area size the display reports after the border toggle, and stores
                // it in the node and the spinners.
                int w = this.sensorNode.Obj.w;
                int h = this.sensorNode.Obj.h;
                LedScreen.GetAdjustSize(this.screenInfo.DisplayKey, this.sensorNode.Obj.unique_identifier, ref w, ref h);
                this.sensorNode.Obj.w = w;
                this.sensorNode.Obj.h = h;
                this.numUpDownW.Value = w;
                this.numUpDownH.Value = h;
                updating = false;
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception err)
            {
                updating = false;
                logger.ErrorFormat("OnBorderChecked >> ERROR>{0:s}", err.Message);
            }
        }
        /// <summary>
        /// Draws each border style item with its preview image from imageList at the same index,
        /// followed by its name offset by the image width. It relies on InitBorderStyle filling
        /// both lists in the same order.
        /// </summary>
        private void OnBorderStyleDrawItem(object sender, DrawItemEventArgs e)
        {
            try
            {
                Graphics graphic = e.Graphics;
                Rectangle bounds = e.Bounds;
                Size imageSize = imageList.ImageSize;
                // The item text uses the default font of a new FontDialog.
                FontDialog dialog = new FontDialog();
                Font font = dialog.Font;

                if (e.Index >= 0)
                {
                    string text = (string)this.borderStyleCmb.Items[e.Index];

                    StringFormat format = new StringFormat();
                    format.Alignment = StringAlignment.Near;

                    if (e.State == (DrawItemState.NoAccelerator | DrawItemState.NoFocusRect))
                    {
                        this.imageList.Draw(e.Graphics, bounds.Left, bounds.Top, e.Index);
                        Brush fontBrush = new SolidBrush(Color.Black);
                        e.Graphics.DrawString(text, font, fontBrush, bounds.Left + imageSize.Width, bounds.Top); ;
                        e.DrawFocusRectangle();
                    }
                    else
                    {
                        this.imageList.Draw(e.Graphics, bounds.Left, bounds.Top, e.Index);
                        Brush fontBrush = new SolidBrush(Color.Black);
                        e.Graphics.DrawString(text, font, fontBrush, bounds.Left + imageSize.Width, bounds.Top); ;
                        e.DrawFocusRectangle();
                    }
                }
            }
            catch (Exception err)
            {
                logger.ErrorFormat("OnBorderStyleDrawItem >> ERROR>{0:s}", err.Message);
            }
        }

        /// <summary>
        /// Draws the threshold condition items the same way, using imageList1, which holds one
        /// image for each of the two conditions.
        /// </summary>
        private void OnTimeFlagDrawItem(object sender, DrawItemEventArgs e)
        {
            try
            {
                Graphics graphic = e.Graphics;
                Rectangle bounds = e.Bounds;
                Size imageSize = imageList1.ImageSize;
                FontDialog dialog = new FontDialog();
                Font font = dialog.Font;

                if (e.Index >= 0)
                {
                    string text = (string)this.comboBoxConditions.Items[e.Index];

                    StringFormat format = new StringFormat();
                    format.Alignment = StringAlignment.Near;

                    if (e.State == (DrawItemState.NoAccelerator | DrawItemState.NoFocusRect))
                    {
                        this.imageList1.Draw(e.Graphics, bounds.Left, bounds.Top, e.Index);
                        Brush fontBrush = new SolidBrush(Color.Black);
                        e.Graphics.DrawString(text, font, fontBrush, bounds.Left + imageSize.Width, bounds.Top); ;
                        e.DrawFocusRectangle();
                    }
                    else
                    {
                        this.imageList1.Draw(e.Graphics, bounds.Left, bounds.Top, e.Index);
                        Brush fontBrush = new SolidBrush(Color.Black);
                        e.Graphics.DrawString(text, font, fontBrush, bounds.Left + imageSize.Width, bounds.Top); ;
                        e.DrawFocusRectangle();
                    }
                }
            }
            catch (Exception err)
            {
                logger.ErrorFormat("OnBorderStyleDrawItem >> ERROR>{0:s}", err.Message);
            }
        }

        /// <summary>
        /// Applies a new border style. Late styles force width 8, the converted image for the style
        /// and width is built if it isn't cached, the display gets the converted path, and the unit
        /// keeps the unconverted source path.
        /// </summary>
        private void OnBroderStyleChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                    return;
                updating = true;
                string filePath = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + borderStyleCmb.Text;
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
                string writeFileName = borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                string bgFilePath = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + writeFileName;
                if (!File.Exists(bgFilePath))
                {
                    Bitmap newBmp = FormPublicMethod.OnConvertPicture(filePath, new Size(64, selectBroderUnit.border_w), 0);
                    newBmp.Save((AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + writeFileName).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                    newBmp.Dispose();

                }
                LedScreen.SetBolder(screenInfo.DisplayKey, AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + writeFileName, "");
                selectBroderUnit.file_path = filePath;

                updating = false;
                GobalData.MainForm.programSaved = false;
            }
            catch(Exception err)
            {
                logger.ErrorFormat("OnBroderStyleChanged >> ERROR>{0:s}", err.Message);
                updating = false;
            }
        }

        /// <summary>
        /// Stores the width as list index plus 1 and shows the converted image for the current
        /// style at that width, building it first if it isn't cached.
        /// </summary>
        private void OnBroderStyleSizeChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                    return;
                updating = true;
                selectBroderUnit.border_w = styleSizeCmb.SelectedIndex + 1;
                string filePath = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + borderStyleCmb.Text;
                string writeFileName = borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + writeFileName))
                {
                    Bitmap newBmp = FormPublicMethod.OnConvertPicture(filePath, new Size(64, selectBroderUnit.border_w), 0);
                    newBmp.Save((AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + writeFileName).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                    newBmp.Dispose();

                }
                LedScreen.SetBolder(screenInfo.DisplayKey, AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + writeFileName, "");
                updating = false;
                GobalData.MainForm.programSaved = false;
            }
            catch(Exception err)
            {
                logger.ErrorFormat("OnBroderStyleSizeChanged >> ERROR>{0:s}", err.Message);
                updating = false;
            }
        }
        /// <summary>
        /// Sends the effect to the display with the raw id and the speed code (index + 1 + 8), then
        /// stores it on the unit. For example, choosing up (65) stores 62 with flicker grade 4, and
        /// choosing wipe up (62) stores 62 with grade 0; Config reloads these as up and wipe up.
        /// </summary>
        private void OnBroderEffectsChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                    return;
                updating = true;
                string name = this.borderEffectsCmb.SelectedItem.ToString();
                int id = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(name, 3);
                LedScreen.ChangeBolder(screenInfo.DisplayKey, borderSpeedCmb.SelectedIndex + 1 + 8, 4, id);
                if (id == BroderProducUpCode)//向上
                {
                    selectBroderUnit.display_effects = BroderProducWipeUpCode;
                }
                else if (id == BroderProducLeftCode)//向左
                {
                    selectBroderUnit.display_effects = BroderProducWipeLeftCode;
                }
                else if (id == BroderProducRightCode)//向右
                {
                    selectBroderUnit.display_effects = BroderProducWipeRightCode;
                }
                else
                {
                    selectBroderUnit.display_effects = id;
                }
                if (id == BroderProducWipeUpCode || id == BroderProducWipeLeftCode || id == BroderProducWipeRightCode)
                {
                    selectBroderUnit.flicker_grade = 0;
                }
                else
                {
                    selectBroderUnit.flicker_grade = 4;
                }
               if (id == BroderProducWipeUpCode || id==BroderProducUpCode)//向上	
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
            catch(Exception err)
            {
                logger.ErrorFormat("OnBroderEffectsChanged >> ERROR>{0:s}", err.Message);
                updating = false;
            }
        }
        /// <summary>
        /// Sends the new speed with the current effect. The unit stores speed 1 to 8, while the
        /// display gets that value plus 8.
        /// </summary>
        private void OnBroderSpeedChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                    return;
                updating = true;

                string name = this.borderEffectsCmb.SelectedItem.ToString();
                int id = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(name, 3);
                LedScreen.ChangeBolder(screenInfo.DisplayKey, borderSpeedCmb.SelectedIndex + 1 + 8, 4, id);
                selectBroderUnit.display_speed = borderSpeedCmb.SelectedIndex + 1;
                updating = false;
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception err)
            {
                logger.ErrorFormat("OnBroderSpeedChanged >> ERROR>{0:s}", err.Message);
                updating = false;
            }

        }


        /// <summary>
        /// Opens the wiring picture for the screen's device in a small window, closing any earlier
        /// one first. When the address list has two entries, "(down)" or "(up)" is added to the
        /// file name according to the selection. A missing file is logged and no window is shown.
        /// </summary>
        private void OnHelperClick(object sender, EventArgs e)
        {

            try
            {
                int x = 330 + this.Location.X;
                int y = GobalData.MainForm.MiddleView.Location.Y - 100;
               
                if (sensorForm != null)
                    sensorForm.Close();
                sensorForm = new SensorForm();
                sensorForm.Icon = GobalData.MainForm.Icon;
                sensorForm.Location = new Point(x, y);
                Image image = null;
                string name = GobalData.appPath + "\\image\\sensor\\pm\\" + screenInfo.Obj.device_name + ((this.comboBoxSensorAddr.Items.Count > 1 ? ((this.comboBoxSensorAddr.SelectedIndex == 0) ? "(down)" : "(up)") : "")) + ".jpg";
                using (Stream stream = File.OpenRead(name))
                {
                    using (Image source = Image.FromStream(stream))
                    {
                        // The picture is copied into a new Bitmap so that the stream can be
                        // closed. An image made by FromStream needs its stream kept open for as
                        // long as it is used.
                        image = new Bitmap(source);
                    }
                    stream.Close();
                }
                sensorForm.Config(image);
                sensorForm.Show();
            }
            catch (Exception err)
            {
                logger.ErrorFormat("OnHelperClick >> ERROR>{0:s}", err.Message);
            }
        }
        /// <summary>
        /// Fills the effect list with localized names in the enumeration order of the shared effect
        /// dictionary. It saves and restores updating around the fill, so it works whether or not
        /// the caller has already set it.
        /// </summary>
        private void InitBroderDisplayEffects()
        {
            try
            {
                bool wasUpdating = updating;
                updating = true;
                this.borderEffectsCmb.Items.Clear();
                int index = 0;
                string effectName = "";
                foreach (KeyValuePair<int, string> keyvalue in GobalData.BorderDisplayEffects)
                {
                    index = keyvalue.Key;
                    effectName = GobalData.allcatalog.GetString(keyvalue.Value);
                    this.borderEffectsCmb.Items.Add(effectName);
                }
                updating = wasUpdating;
            }
            catch (Exception err)
            {
                logger.ErrorFormat("InitBroderDisplayEffects >> ERROR>{0:s}", err.Message);
            }
        }

        /// <summary>
        /// Both lists hold the integers 1 to 8, so index i stands for the value i + 1.
        /// </summary>
        private void InitBroderSpeed()
        {
            borderSpeedCmb.Items.Clear();
            for (int i = 1; i <= 8; i++)
            {
                borderSpeedCmb.Items.Add(i);
            }

            styleSizeCmb.Items.Clear();
            for(int i = 1; i <= 8; i++)
            {
                styleSizeCmb.Items.Add(i);
            }
        }

        /// <summary>
        /// Fills the style names and their preview images as parallel lists, so the item at index i
        /// is drawn with image i. If there are fewer images than names, the exception is logged and
        /// both lists stop at that point.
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
            catch (Exception err)
            {
                logger.ErrorFormat("InitBorderStyle >> ERROR>{0:s}", err.Message);
            }
        }
        #endregion

    }
}
