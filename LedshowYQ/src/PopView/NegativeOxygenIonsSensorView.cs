/*
 * Edits one sensor element of an LED display program and keeps three copies of its settings in
 * step: the form controls, the stored sensor model, and the live preview held by the display
 * engine. Config loads a node into the controls and links or creates its border unit. Control
 * events then write back through SaveToSensorType, which rebuilds the sensor structure and passes
 * it to the engine in unmanaged memory. The border handlers work the same way on the selected
 * border unit. All of these share the updating flag, which silences the event handlers while code
 * sets control values itself.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using LedshowYQ.Model;
using GNU.Gettext.WinForms;
using Ledshow.Controller;

namespace LedshowYQ.PopView
{
    public partial class NegativeOxygenIonsSensorView : UserControl
    {
        /// <summary>
        /// Shared by every instance; each catch block logs only the exception message through this
        /// logger.
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(typeof(NegativeOxygenIonsSensorView));

        /// <summary>
        /// Keeps the controls' original texts so each Localizer.Revert can restore them before the
        /// next Localize pass.
        /// </summary>
        GNU.Gettext.WinForms.ObjectPropertiesStore store = new ObjectPropertiesStore();

        public LedshowYQ.UtilsView.TreePanelView treePanelView;
        /// <summary>
        /// The node being edited; its Obj is the model that SaveToSensorType writes back and that
        /// OnChangeRefresh resizes.
        /// </summary>
        private SensorNode sensorNode;
        /// <summary>
        /// Working copy of node.Obj, taken in Config. Every handler edits this object, and
        /// SaveToSensorType assigns it back to the node.
        /// </summary>
        private Alrerel.Xml.SensorType sensorType;
        private ScreenNode screenInfo;
        /// <summary>
        /// The program node that is the sensor node's parent. Config searches its children for the
        /// linked border node and reads its sharing flag.
        /// </summary>
        private ProgramInfoNode pin;
        /// <summary>
        /// The border node whose association_panel matches this sensor's unique_identifier, or null
        /// when there is none.
        /// </summary>
        private BroderNode broderNode;
        /// <summary>
        /// The border unit the border handlers edit. It is either the first unit of broderNode or a
        /// default unit that Config creates.
        /// </summary>
        private Alrerel.Xml.BroderUnitType selectBroderUnit;
        /// <summary>
        /// While true, the control event handlers return at once. This lets code fill or reset
        /// controls without each change being saved or sent to the engine again.
        /// </summary>
        private bool updating;
        /// <summary>
        /// The last sensor structure built from the node. It is rebuilt at the end of Config and on
        /// every save.
        /// </summary>
        private Alrerel.DynamicallyPre.LedAreaInfo.SensorAreaData sensorArea;
        /// <summary>
        /// The last help window opened. OnHelperClick closes it before opening a new one, so only
        /// one is shown at a time.
        /// </summary>
        private SensorForm sensorForm;

        /// <summary>
        /// Builds the controls and localizes them. It then fills the border style, speed, size and
        /// threshold lists, which do not depend on the node. The updating flag is left true, even
        /// on failure, so no handler runs until Config clears it.
        /// </summary>
        public NegativeOxygenIonsSensorView(LedshowYQ.UtilsView.TreePanelView treePanelView)
        {
            try
            {
                InitializeComponent();

                // Localizes twice: first with the "en" UI culture, then with the current language.
                // Underscores in the language name become hyphens, so "zh_CN" becomes "zh-CN", the
                // form CultureInfo accepts.
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
                GNU.Gettext.WinForms.Localizer.Revert(this, store);
                GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                GNU.Gettext.WinForms.Localizer.Revert(this, store);
                GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);

                this.treePanelView = treePanelView;
                updating = true;
                InitBorderStyle();
                InitBroderSpeed();

                //初始化即问(阈值判断)
                YB_Init_GeneralSensor_Threshold();
                updating = true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("NegativeOxygenIonsSensorView >> ERROR>{0:s}", ex.Message);
                updating = true;
            }
        }

        /// <summary>
        /// 公共部分
        /// </summary>
        /// <param name="node"></param>
        public void Config(SensorNode node, ScreenNode screenInfo)
        {
            try
            {
                // Set first, so that none of the value assignments below trigger a save, a move or
                // an engine call.
                this.updating = true;
                try
                {
                    // Localizing again picks up any language change made since the constructor
                    // ran. A failure here is logged and loading continues.
                    System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                    GNU.Gettext.WinForms.Localizer.Revert(this, store);
                    GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);
                }
                catch (Exception ex)
                {
                    logger.ErrorFormat("Config >> ERROR>{0:s}", ex.Message);
                }

                sensorNode = node;
                sensorType = node.Obj;
                this.screenInfo = screenInfo;
                // Assumes the sensor node sits directly under a ProgramInfoNode. Any other parent
                // makes the cast throw, and the outer catch logs it.
                pin = (ProgramInfoNode)node.Parent;

                // The border settings and the help icon appear only for Protocol_Second screens.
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
                GobalData.MainForm.MiddleView.OnIsShowPictrue(true, this);

                // When the program is shared, the lock message appears in the label and in the
                // main status bar, and the whole control is disabled. Otherwise both show an empty
                // string.
                shareProgramLabel.Text = pin.Obj.program_share ? GobalData.allcatalog.GetString("The program sharing has been locked, for editing,Please right click to cancel sharing") : "";
                GobalData.MainForm.statusInfoLabel.Text = shareProgramLabel.Text;
                Enabled = !pin.Obj.program_share;

                updating = true;

                // The type, border effect and font lists are rebuilt only on first use or after a
                // language change. Otherwise the items from the previous Config are kept.
                if (GobalData.IsFirstInitNegativeIons || GobalData.IsChangeLanguage)
                {
                    //初始化即问(传感器类型)
                    YB_Init_GeneralSensor_SensorType();
                    //更新边框特效
                    InitBroderDisplayEffects();
                    //字体
                    InitSensorFontName();
                }
                // The interface and unit lists are rebuilt on every call, because they depend on
                // the screen's device type and protocol version.
                GobalData.IsFirstInitNegativeIons = false;
                //初始化即问(传感器接口)
                YB_Init_GeneralSensor_SensorAddress(screenInfo.Obj.device_type);
                //初始化即问(单位)
                YB_Init_GeneralSensor_GeneralUnit(screenInfo.Obj.potocol_version);

                updating = true;

                txtBoxName.Text = sensorType.name;
                // The maxima must be set before the values below. NumericUpDown throws when Value
                // is above Maximum.
                numUpDownX.Maximum = screenInfo.Obj.w;
                numUpDownY.Maximum = screenInfo.Obj.h;
                numUpDownW.Maximum = screenInfo.Obj.w;
                numUpDownH.Maximum = screenInfo.Obj.h;

                // A region that runs past the screen is reset to full width from x 0. For example,
                // on a 64-wide screen, x 40 and w 32 give 72 > 64, so x becomes 0 and w becomes
                // 64. Both values then fit the maxima set above.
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


                numUpDownX.Value = sensorType.x;
                numUpDownY.Value = sensorType.y;
                numUpDownW.Value = sensorType.w;
                numUpDownH.Value = sensorType.h;

                chkBoxCustomText.Checked = FormPublicMethod.OnConvertStringToBool(Convert.ToString(sensorType.dispaly_fixed_text));
                tbSensorCustomText.Text = sensorType.fixed_text;
                colorComboBoxNormal.SelectColor = Alrerel.Utils.Helper.GlobalHelper.OnConvertStringToColor(sensorType.normal_color);

                // Maps the stored font to a SystemFontsInfo so it can match an item in the font
                // list.
                SystemFontsInfo fontName = FormPublicMethod.OnGetSystemPathForFontName(sensorType.font);
                comboBoxFont.SelectedItem = fontName;

                // A font missing from the list falls back to the first entry. That name is then
                // written back to the model.
                if (comboBoxFont.SelectedIndex < 0)
                {
                    comboBoxFont.SelectedIndex = 0;

                }
                sensorType.font = comboBoxFont.SelectedItem.ToString();

                // A font size below the control's minimum of 4, or above its maximum, throws here.
                // The outer catch logs it and the rest of loading is skipped.
                numUpDownFontSize.Value = sensorType.font_size;

                this.fontBold = FormPublicMethod.OnConvertInt32ToBool(sensorType.font_bold);
                this.fontItalic = FormPublicMethod.OnConvertInt32ToBool(sensorType.font_italic);
                this.fontUnderLine = FormPublicMethod.OnConvertInt32ToBool(sensorType.font_underline);

                // The stored index selects the sensor type directly. Only 0 and 1 exist, and any
                // other value throws into the outer catch.
                comboBoxSensorType.SelectedIndex = sensorType.sensor_type;
                YB_Init_GeneralSensor_GeneralUnit(screenInfo.Obj.potocol_version);
                comboBoxSensorAddr.SelectedItem = sensorType.sensorAddrType;
                // If the stored interface text is not in the list (a different device or
                // language), it falls back to "Down" (index 0) only when the stored text is a Down
                // name. Otherwise it uses index 1, or index 0 on a single-entry list.
                if (comboBoxSensorAddr.SelectedIndex < 0)
                {
                    comboBoxSensorAddr.SelectedIndex = !(sensorType.sensorAddrType.Equals("USB-RS485(Down/1)")
                       || sensorType.sensorAddrType.Equals("USB转485（下）")) ? (comboBoxSensorAddr.Items.Count > 1 ? 1 : 0) : 0;

                }

                // Maximum is set to 4 before the value, so stored precisions of 0 to 4 load. The
                // protocol branch below may lower it again.
                numUpDownDecimalPlaces.Maximum = 4;
                numUpDownDecimalPlaces.Value = sensorType.significantDigits;
                // At this point correction is still limited by the designer range of −65535 to
                // 65535. The protocol branch then narrows that range.
                numUpDownCorrection.Value = (decimal)sensorType.correction;

                comboBoxConditions.SelectedIndex = sensorType.thresh_mode;
                colorComboBoxThreshold.SelectColor = Alrerel.Utils.Helper.GlobalHelper.OnConvertStringToColor(sensorType.threshold_color);
                numUpDownLimitValue.Value = sensorType.thresh;

                GobalData.MainForm.MiddleView.AlphaValue = sensorType.transparency;

                UpdateFontBtnFlatStyle();

                // Protocol 2 maps showUnit 1 to the stored unit and anything else to "None".
                // Correction is a whole number from -65535 to 65535, and precision is locked.
                if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    if (sensorType.showUnit == 1)
                    {
                        // Only unitType 1 keeps the second unit entry; any other type shows the
                        // first. A save therefore writes back index 0, 1 or 2.
                        comboBoxSensorUnit.SelectedIndex = sensorType.unitType == 1 ? 1 : 0;
                    }
                    else
                    {
                        comboBoxSensorUnit.SelectedIndex = 2;
                    }

                    labCorrection.Text = GobalData.allcatalog.GetString("Correction");
                    this.numUpDownCorrection.DecimalPlaces = 0;
                    // 1 / 10^0 = 1, so the increment is a whole step.
                    double value = 1.0 / System.Math.Pow(10, 0);
                    this.numUpDownCorrection.Increment = (decimal)value;
                    numUpDownDecimalPlaces.Enabled = false;
                    this.numUpDownDecimalPlaces.Maximum = (decimal)1;
                    numUpDownCorrection.Maximum = ((decimal)65535);
                    numUpDownCorrection.Minimum = ((decimal)-65535);

                    labSensorType.Enabled = true;
                    comboBoxSensorType.Enabled = true;
                }
                else
                {
                    if (sensorType.showUnit == 0)
                    {
                        // Other protocols leave the unit list empty, so both branches give −1.
                        // When the list does have items, showUnit 0 selects index 0.
                        comboBoxSensorUnit.SelectedIndex = comboBoxSensorUnit.Items.Count > 0 ? sensorType.showUnit : -1;
                    }
                    else
                    {
                        comboBoxSensorUnit.SelectedIndex = comboBoxSensorUnit.Items.Count > 0 ? 0 : -1;
                    }

                    labCorrection.Text = GobalData.allcatalog.GetString("correction factor");
                    this.numUpDownCorrection.DecimalPlaces = 0;
                    this.numUpDownCorrection.Increment = 1;
                    this.numUpDownDecimalPlaces.Maximum = 4;
                    numUpDownCorrection.Maximum = ((decimal)5);
                    numUpDownCorrection.Minimum = ((decimal)-5);

                    labSensorType.Enabled = false;
                    comboBoxSensorType.Enabled = false;
                }

                // Copies the values back after the protocol limits have clamped them, so the model
                // matches what the controls show.
                sensorType.significantDigits = (int)numUpDownDecimalPlaces.Value;
                sensorType.correction = (float)numUpDownCorrection.Value;

                updating = true;

                borderCheckBox.Checked = FormPublicMethod.OnConvertStringToBool(sensorType.broder_enable.ToString());
                broderNode = null;
                // Takes the first BroderNode child of the program linked to this sensor's
                // identifier. If none is found, broderNode stays null.
                for (int i = 0; i < pin.Children.Count; i++)
                {
                    if (pin.Children[i] is BroderNode)
                    {
                        var guard = (BroderNode)pin.Children[i];
                        if (guard.Obj.association_panel.Equals(sensorType.unique_identifier))
                        {
                            broderNode = guard;
                            break;
                        }
                    }
                }
                // A linked node with at least one unit loads that unit into the controls.
                // Otherwise a default unit is made in the else branch.
                if ((broderNode != null) && (broderNode.Obj.broder_unit != null) && (broderNode.Obj.broder_unit.Count > 0))
                {
                    selectBroderUnit = broderNode.Obj.broder_unit[0];
                    string borderStyleName = Path.GetFileNameWithoutExtension(selectBroderUnit.file_path);
                    // The style item text is the file name without its extension and with every
                    // "M" removed. Paths are rebuilt below by putting "M" back in front of that
                    // text.
                    borderStyleCmb.SelectedItem = borderStyleName.Replace("M", "");
                    string displayEffectsStr = "";
                    // The stored effect codes 62, 63 and 64 each stand for two list entries. A
                    // nonzero flicker_grade selects entries 65, 66 and 67, and zero selects 62, 63
                    // and 64 themselves. This mirrors the save in OnBroderEffectsChanged: choosing
                    // 65 stores 62 with flicker grade 4, and choosing 62 stores 62 with grade 0.
                    if (selectBroderUnit.flicker_grade != 0)
                    {
                        if (selectBroderUnit.display_effects == 62)
                        {
                            displayEffectsStr = LedshowYQ.Utils.UtiltsHelper.OnDisplayEffectIndexGetEffectName(65, 3);

                        }
                        else if (selectBroderUnit.display_effects == 63)
                        {
                            displayEffectsStr = LedshowYQ.Utils.UtiltsHelper.OnDisplayEffectIndexGetEffectName(66, 3);
                        }
                        else if (selectBroderUnit.display_effects == 64)
                        {
                            displayEffectsStr = LedshowYQ.Utils.UtiltsHelper.OnDisplayEffectIndexGetEffectName(67, 3);
                        }
                        else
                        {
                            displayEffectsStr = LedshowYQ.Utils.UtiltsHelper.OnDisplayEffectIndexGetEffectName(selectBroderUnit.display_effects, 3);
                        }
                    }
                    else
                    {
                        displayEffectsStr = LedshowYQ.Utils.UtiltsHelper.OnDisplayEffectIndexGetEffectName(selectBroderUnit.display_effects, 3);

                    }
                    this.borderEffectsCmb.SelectedItem = GobalData.allcatalog.GetString(displayEffectsStr);
                    // Speed and width are stored 1-based and the lists are 0-based. Speed 5
                    // therefore selects index 4.
                    this.borderSpeedCmb.SelectedIndex = selectBroderUnit.display_speed - 1;
                    this.styleSizeCmb.SelectedIndex = selectBroderUnit.border_w - 1;
                    // A texture width of zero or less becomes 64.
                    selectBroderUnit.texture_w = (selectBroderUnit.texture_w <= 0) ? 64 : selectBroderUnit.texture_w;
                    string path = AppDomain.CurrentDomain.BaseDirectory + @"image\border\M" + this.borderStyleCmb.Text;
                    // Styles after index 15, other than the last one, fix the width at 8 (index 7)
                    // and lock the size list. The width is also written to the unit, so it
                    // overrides any stored width.
                    if ((borderStyleCmb.SelectedIndex > 15) && (borderStyleCmb.SelectedIndex != (borderStyleCmb.Items.Count - 1)))
                    {
                        this.styleSizeCmb.Enabled = false;
                        this.styleSizeCmb.SelectedIndex = 7;
                        selectBroderUnit.border_w = 8;
                    }
                    else
                    {
                        this.styleSizeCmb.Enabled = true;
                    }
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
                    // Scaled copies of each style are cached by style and width. Style text "S"
                    // with width 4 uses image\border\convert\MS_4. The copy is made only when that
                    // file is missing.
                    string convertedName = borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                    if (!File.Exists((AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\M" + convertedName)))
                    {
                        // Scales the style image to 64 pixels wide and the border width high. The
                        // result is saved under the converted name and then disposed.
                        System.Drawing.Bitmap btmp = FormPublicMethod.OnConvertPicture(path, new System.Drawing.Size(0x40, selectBroderUnit.border_w), 0);
                        btmp.Save((AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\M" + convertedName).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                        btmp.Dispose();
                        btmp = null;

                    }
                    // Points the engine's existing border at the converted image.
                    Alrerel.DynamicallyPre.LedScreen.SetBolder(screenInfo.DisplayKey, AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\M" + convertedName, "");

                }
                else
                {
                    // No unit exists, so a default is made: first style, effect index 2, speed 5,
                    // width 4. It is added to broderNode when one is linked.
                    Alrerel.Xml.BroderUnitType type = new Alrerel.Xml.BroderUnitType();
                    this.borderStyleCmb.SelectedIndex = 0;
                    this.borderEffectsCmb.SelectedIndex = 2;
                    // Speed index 4 is speed 5, and size index 3 is width 4.
                    this.borderSpeedCmb.SelectedIndex = 4;
                    this.styleSizeCmb.SelectedIndex = 3;
                    string path = AppDomain.CurrentDomain.BaseDirectory + @"image\border\M" + this.borderStyleCmb.Text;

                    // Translates the selected effect name back to its numeric index. The same
                    // translation is used by the effect and speed handlers.
                    int effectIndex = LedshowYQ.Utils.UtiltsHelper.OnDisplayEffectNameGetEffectIndex(borderEffectsCmb.SelectedItem.ToString(), 3);

                    type.border_w = this.styleSizeCmb.SelectedIndex + 1;
                    type.unique_identifier = Alrerel.Utils.Helper.GlobalHelper.OnCreateGuid();

                    // The same folding as in OnBroderEffectsChanged: the display effects 65, 66
                    // and 67 are stored as 62, 63 and 64.
                    if (effectIndex == 65)
                    {
                        type.display_effects = 62;
                    }
                    else if (effectIndex == 66)
                    {
                        type.display_effects = 63;
                    }
                    else if (effectIndex == 67)
                    {
                        type.display_effects = 64;
                    }
                    else
                    {
                        type.display_effects = effectIndex;
                    }
                    type.display_speed = this.borderSpeedCmb.SelectedIndex + 1;
                    type.duration = 5;
                    type.file_path = path;
                    type.flickerfile_path = "";
                    type.texture_w = 0x40;
                    // Effects 0x3e–0x40 (62–64) get flicker grade 0 and all others get 4. That
                    // grade is what lets Config tell a stored 62 apart from a folded 65.
                    switch (effectIndex)
                    {
                        case 0x3e:
                        case 0x3f:
                        case 0x40:
                            type.flicker_grade = 0;
                            break;

                        default:
                            type.flicker_grade = 4;
                            break;
                    }
                    if (borderCheckBox.Checked)
                    {
                        if (effectIndex == 62 || effectIndex == 65)
                        {
                            this.borderSpeedCmb.Enabled = false;

                        }
                        else
                        {
                            this.borderSpeedCmb.Enabled = true;
                        }
                    }

                    // Without a linked node, the unit exists only in selectBroderUnit and is not
                    // added to any list.
                    if (broderNode != null)
                    {
                        broderNode.Obj.broder_unit.Add(type);
                    }
                    selectBroderUnit = type;
                    string openPath = AppDomain.CurrentDomain.BaseDirectory + @"image\border\M" + this.borderStyleCmb.Text;
                    string convertedName = this.borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                    openPath = AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\M" + convertedName;
                    if (!File.Exists(openPath))
                    {
                        System.Drawing.Bitmap btmp = FormPublicMethod.OnConvertPicture(path, new System.Drawing.Size(0x40, selectBroderUnit.border_w), 0);
                        btmp.Save(openPath.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                        btmp.Dispose();
                        btmp = null;
                    }
                    int displayEffects = LedshowYQ.Utils.UtiltsHelper.OnDisplayEffectNameGetEffectIndex(borderEffectsCmb.SelectedItem.ToString(), 3);
                    // Registers a new border with the engine, tied to this program and sensor. The
                    // speed argument is the list index + 1 + 8, so index 4 sends 13. The border's
                    // initial enabled state comes from the sensor's broder_enable.
                    Alrerel.DynamicallyPre.LedScreen.AddBolderObj(this.screenInfo.DisplayKey,
                        this.pin.Obj.unique_identifier, sensorType.unique_identifier,
                        openPath, "", displayEffects, this.borderSpeedCmb.SelectedIndex + 1 + 8, 4,
                        this.sensorNode.Obj.broder_enable);
                }

                // These lines run last, so the speed list ends enabled whenever the border is
                // checked, whatever the effect checks above decided.
                borderStyleCmb.Enabled = borderCheckBox.Checked;
                this.styleSizeCmb.Enabled = borderCheckBox.Checked;
                this.borderSpeedCmb.Enabled = borderCheckBox.Checked;
                this.borderEffectsCmb.Enabled = borderCheckBox.Checked;

                // Loading is done; from here on, user edits reach the handlers.
                updating = false;

                this.sensorArea = LedshowYQ.Utils.UtiltsHelper.OnCreateSensorStruct(this.sensorNode, screenInfo.Obj.potocol_version);
            }
            catch (Exception ex)
            {
                // Also cleared on failure, so that the controls stay editable after a partial
                // load.
                this.updating = false;
                logger.ErrorFormat("Config >>error>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 保存
        /// </summary>
        private void SaveToSensorType()
        {
            try
            {
                // Saves only while this view is the tree's selected property view and no language
                // change is under way. Otherwise the controls may hold values that do not belong
                // to this node.
                if (!(this.treePanelView.SelectedPropView is NegativeOxygenIonsSensorView) || GobalData.IsChangeLanguage)
                {
                    return;
                }

                sensorType.name = txtBoxName.Text;

                // An edit that would push the region past the screen is undone by restoring the
                // stored x and w. For example, on a 128-wide screen, X 100 with W 40 gives 140 and
                // is reverted.
                if ((int)numUpDownX.Value + (int)numUpDownW.Value > screenInfo.Obj.w)
                {
                    numUpDownX.Value = sensorType.x;
                    numUpDownW.Value = sensorType.w;
                }
                else
                {
                    sensorType.x = (int)numUpDownX.Value;
                    sensorType.w = (int)numUpDownW.Value;
                }

                if ((int)numUpDownY.Value + (int)numUpDownH.Value > screenInfo.Obj.h)
                {
                    numUpDownY.Value = sensorType.y;
                    numUpDownH.Value = sensorType.h;
                }
                else
                {
                    sensorType.y = (int)numUpDownY.Value;
                    sensorType.h = (int)numUpDownH.Value;
                }

                if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    // With Protocol_Second, the "None" entry (index 2) means the unit is hidden
                    // and indexes 0–1 mean it is shown. With other protocols, index 0 or an empty
                    // list (−1) shows the unit and any higher index hides it.
                    if (comboBoxSensorUnit.SelectedIndex > 1)
                    {
                        sensorType.showUnit = 0;
                    }
                    else
                    {
                        sensorType.showUnit = 1;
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

                // The raw list index is stored as unitType, so an empty list stores −1. Config
                // maps only unitType 1 back to the second entry.
                sensorType.unitType = comboBoxSensorUnit.SelectedIndex;
                sensorType.sensorAddrType = (string)comboBoxSensorAddr.SelectedItem;
                sensorType.sensor_type = comboBoxSensorType.SelectedIndex;
                sensorType.significantDigits = (int)numUpDownDecimalPlaces.Value;
                sensorType.correction = (float)numUpDownCorrection.Value;
                sensorType.unitCoefficient = 1.0f;

                sensorType.dispaly_fixed_text = chkBoxCustomText.Checked ? 1 : 0;
                // The fixed text is saved only while custom text is checked. Unchecking keeps the
                // earlier text in the model.
                if (sensorType.dispaly_fixed_text == 1)
                {
                    sensorType.fixed_text = tbSensorCustomText.Text.Trim();
                }
                // The fixed text and the normal value share the normal color picker. When a color
                // cannot be converted, "#FFFFFF" is passed as the fallback.
                sensorType.fixed_text_color = Alrerel.Utils.Helper.GlobalHelper.OnConvertColorToString(colorComboBoxNormal.SelectColor, "#FFFFFF");
                sensorType.normal_color = Alrerel.Utils.Helper.GlobalHelper.OnConvertColorToString(colorComboBoxNormal.SelectColor, "#FFFFFF");

                sensorType.thresh_mode = comboBoxConditions.SelectedIndex;
                sensorType.thresh = (int)numUpDownLimitValue.Value;
                sensorType.threshold_color = Alrerel.Utils.Helper.GlobalHelper.OnConvertColorToString(colorComboBoxThreshold.SelectColor, "#FFFFFF");

                sensorType.font = comboBoxFont.SelectedItem.ToString();

                sensorType.font_size = (int)numUpDownFontSize.Value;
                sensorType.font_bold = FormPublicMethod.OnConvertBoolToInt32(fontBold);
                sensorType.font_italic = FormPublicMethod.OnConvertBoolToInt32(fontItalic);
                sensorType.font_underline = FormPublicMethod.OnConvertBoolToInt32(fontUnderLine);

                UpdateFontBtnFlatStyle();

                GobalData.MainForm.programSaved = false;

                // Writes the working copy back to the node before the structure is built from that
                // node.
                sensorNode.Obj = sensorType;

                this.sensorArea = LedshowYQ.Utils.UtiltsHelper.OnCreateSensorStruct(this.sensorNode, screenInfo.Obj.potocol_version);
                // The structure is copied into an unmanaged block of its marshalled size, passed
                // to the engine, and then freed. fDeleteOld is false because the block is newly
                // allocated.
                int lengths = System.Runtime.InteropServices.Marshal.SizeOf(typeof(Alrerel.DynamicallyPre.LedAreaInfo.SensorAreaData));
                IntPtr intPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(lengths);
                System.Runtime.InteropServices.Marshal.StructureToPtr(this.sensorArea, intPtr, false);
                OnChangeRefresh(intPtr); //传感器
                System.Runtime.InteropServices.Marshal.FreeHGlobal(intPtr);
            }
            catch (Exception ex)
            {
                // Clears updating even though this method never sets it, so that a failed save
                // cannot leave the handlers silenced.
                this.updating = false;
                logger.ErrorFormat("SaveToSensorType >>error>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Sends the new sensor data to the engine, then asks the engine for the size it settled
        /// on. That size is written back to the node and to the W and H controls, so the form shows
        /// the engine's result, not the size entered.
        /// </summary>
        private void OnChangeRefresh(IntPtr ptr)
        {
            //传感器
            Alrerel.DynamicallyPre.LedScreen.ChangeSensorObj(this.screenInfo.DisplayKey, ptr);
            int w = sensorNode.Obj.w, h = sensorNode.Obj.h;
            Alrerel.DynamicallyPre.LedScreen.GetAdjustSize(screenInfo.DisplayKey, sensorNode.Obj.unique_identifier, ref w, ref h);
            sensorNode.Obj.w = w;
            sensorNode.Obj.h = h;
            numUpDownW.Value = w;
            numUpDownH.Value = h;
        }

        /// <summary>
        /// 刷新内容
        /// </summary>
        public void RefreshValue()
        {
            // Marks the program unsaved and reloads the four position controls from the model. The
            // updating flag keeps that reload from raising a move.
            GobalData.MainForm.programSaved = false;

            this.updating = true;

            numUpDownX.Value = sensorType.x;
            numUpDownY.Value = sensorType.y;
            numUpDownW.Value = sensorType.w;
            numUpDownH.Value = sensorType.h;

            this.updating = false;
        }

        /// <summary>
        /// Style toggles loaded by Config from the model's 0/1 values and written back on each
        /// save. Each button flips one toggle and saves.
        /// </summary>
        private bool fontBold = false;
        private bool fontItalic = false;
        private bool fontUnderLine = false;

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
        /// 初始化即问(传感器文本区的字体名称)
        /// </summary>
        private void InitSensorFontName()
        {
            // Fills the list from the shared font list. If that list is null or empty, it is
            // loaded from the system first and this method runs again to fill the items.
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
                this.InitSensorFontName();
            }
        }

        /// <summary>
        /// 初始化即问(传感器接口)
        /// </summary>
        private void YB_Init_GeneralSensor_SensorAddress(int deviceType)
        {
            // Device type 0x2958 lists two interfaces, and any other device lists a single
            // "RS485". The address fallback in Config and the help image path depend on this
            // count.
            comboBoxSensorAddr.Items.Clear();
            if (deviceType == 0x2958)
            {
                comboBoxSensorAddr.Items.Add(GobalData.allcatalog.GetString("USB-RS485(Down/1)"));
                comboBoxSensorAddr.Items.Add(GobalData.allcatalog.GetString("USB-RS485(Up/2)"));
            }
            else
            {
                comboBoxSensorAddr.Items.Add("RS485");
            }


        }

        /// <summary>
        /// 初始化即问(传感器类型)
        /// </summary>
        private void YB_Init_GeneralSensor_SensorType()
        {
            // Two localized entries; the model stores the selected index as sensor_type.
            comboBoxSensorType.Items.Clear();
            string AN210Str = GobalData.allcatalog.GetString("AN-210");
            string BXFYStr = GobalData.allcatalog.GetString("BX-FY");
            comboBoxSensorType.Items.Add(AN210Str);
            comboBoxSensorType.Items.Add(BXFYStr);
        }

        /// <summary>
        /// 初始化即问(单位)
        /// </summary>
        private void YB_Init_GeneralSensor_GeneralUnit(int potocol_version)
        {
            // Only Protocol_Second gets unit entries: two unit texts and a localized "None" at
            // index 2. Other protocols leave the list empty.
            comboBoxSensorUnit.Items.Clear();
            if (potocol_version == (int)Protocol_G2.Protocol_Second)
            {
                comboBoxSensorUnit.Items.Add("个/cm³");
                comboBoxSensorUnit.Items.Add("/cm³");
                comboBoxSensorUnit.Items.Add(GobalData.allcatalog.GetString("None"));
            }
        }

        /// <summary>
        /// 初始化即问(阈值判断)
        /// </summary>
        private void YB_Init_GeneralSensor_Threshold()
        {
            // Two blank entries, drawn as the two images of imageList1 by OnTimeFlagDrawItem. The
            // selected index is saved as thresh_mode.
            comboBoxConditions.Items.Clear();
            comboBoxConditions.Items.Add("");
            comboBoxConditions.Items.Add("");
        }

        /// <summary>
        /// 更新按钮风格
        /// </summary>
        private void UpdateFontBtnFlatStyle()
        {
            // An active style shows as a Standard (raised) button and an inactive one as Flat. The
            // custom text box is enabled only while its checkbox is checked.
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
                btnUnderline.FlatStyle = FlatStyle.Standard;
            }
            else
            {
                btnUnderline.FlatStyle = FlatStyle.Flat;
            }

            tbSensorCustomText.Enabled = chkBoxCustomText.Checked;
        }

        /// <summary>
        /// 传感器类型改变
        /// </summary>
        private void OnSensorTypeSelectedChange(object sender, EventArgs e)
        {
            // Skips during loading, otherwise copies the selected type index into the model and
            // runs a full save.
            try
            {
                if (this.updating)
                {
                    return;
                }
                
                sensorType.sensor_type = comboBoxSensorType.SelectedIndex;

                SaveToSensorType();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnSensorTypeSelectedChange >>error>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Applies only a position or size change. It makes the same bounds check as
        /// SaveToSensorType, then moves the engine object to the corners (x, y, x + w, y + h). For
        /// x 10 and w 20, the right edge is 30.
        /// </summary>
        private void OnLocationSizeChanged(object sender, EventArgs e)
        {
            if (this.updating || GobalData.IsChangeLanguage)
            {
                return;
            }

            if ((int)numUpDownX.Value + (int)numUpDownW.Value > screenInfo.Obj.w)
            {
                numUpDownX.Value = sensorType.x;
                numUpDownW.Value = sensorType.w;
            }
            else
            {
                sensorType.x = (int)numUpDownX.Value;
                sensorType.w = (int)numUpDownW.Value;
            }

            if ((int)numUpDownY.Value + (int)numUpDownH.Value > screenInfo.Obj.h)
            {
                numUpDownY.Value = sensorType.y;
                numUpDownH.Value = sensorType.h;
            }
            else
            {
                sensorType.y = (int)numUpDownY.Value;
                sensorType.h = (int)numUpDownH.Value;
            }

            Alrerel.DynamicallyPre.LedScreen.MoveObj(screenInfo.DisplayKey, sensorType.x, sensorType.y, sensorType.x + sensorType.w, sensorType.y + sensorType.h);
            GobalData.MainForm.programSaved = false;
        }

        /// <summary>
        /// Shared by most setting controls. Any change outside loading runs a full save.
        /// </summary>
        private void OnControllerChanged(object sender, EventArgs e)
        {
            if (this.updating)
            {
                return;
            }
            SaveToSensorType();

        }

        //小数位改变
        private void OnDecimalPlacesChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.updating)
                {
                    return;
                }
                SaveToSensorType();
                
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnDecimalPlacesChanged >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Hooked to the Click event of both color pickers. Each click outside loading runs a full
        /// save.
        /// </summary>
        private void colorComboBoxCustomerText_ColorChanged(object sender, EventArgs e)
        {
            if (this.updating)
            {
                return;
            }

            SaveToSensorType();
        }



        /// <summary>
        /// Shows the correction formula with the current values: 0.1 raised to the precision, times
        /// the correction. Precision 2 with correction 5 gives about 0.05.
        /// </summary>
        private void helperPicBox_Click(object sender, EventArgs e)
        {
            string s = "修正值 = 0.1 ^ 小数点位数 * 修正系数 = 0.1 ^ ";

            string message = string.Format(s + "{0} * {1} = {2}",
                numUpDownDecimalPlaces.Value, numUpDownCorrection.Value, Math.Pow(0.1, double.Parse(numUpDownDecimalPlaces.Value.ToString())) *
                double.Parse(numUpDownCorrection.Value.ToString()));
            MessageBox.Show(message);
        }

        /// <summary>
        /// Takes a percentage. Alpha 80 reaches the engine as 0.8 and is stored as 80.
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
        /// Ignores empty names, so clearing the box keeps the old name. Otherwise the model and the
        /// selected tree node are renamed at once, without checking updating.
        /// </summary>
        private void OnNameTextChange(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtBoxName.Text))
            {
                return;
            }
            sensorType.name = txtBoxName.Text;
            GobalData.MainForm.LeftView.treePanelView.programTreeView.SelectedNode.Text = sensorType.name;

        }

        private void OnBorderChecked(object sender, EventArgs e)
        {
            try
            {
                if (this.updating)
                {
                    return;
                }
                // Holds updating while the W and H controls are rewritten below, so those
                // assignments do not start a move.
                this.updating = true;
                borderStyleCmb.Enabled = borderCheckBox.Checked;
                this.styleSizeCmb.Enabled = borderCheckBox.Checked;
                this.borderSpeedCmb.Enabled = borderCheckBox.Checked;
                this.borderEffectsCmb.Enabled = borderCheckBox.Checked;
                int num;
                if (borderCheckBox.Checked)
                {
                    Alrerel.DynamicallyPre.LedScreen.EnableBolderObj(screenInfo.DisplayKey, 1);
                    sensorType.broder_enable = 1;

                    // Effects 62 and 65 disable the speed list; every other effect enables it.
                    num = LedshowYQ.Utils.UtiltsHelper.OnDisplayEffectNameGetEffectIndex(borderEffectsCmb.SelectedItem.ToString(), 3);
                    if (num == 62 || num == 65)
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
                    Alrerel.DynamicallyPre.LedScreen.EnableBolderObj(screenInfo.DisplayKey, 0);
                    sensorType.broder_enable = 0;
                }

                // Turning the border on or off can change the element's size, so the engine's
                // adjusted size is read back into the model and the controls.
                int w = sensorNode.Obj.w, h = sensorNode.Obj.h;
                Alrerel.DynamicallyPre.LedScreen.GetAdjustSize(screenInfo.DisplayKey, sensorNode.Obj.unique_identifier, ref w, ref h);
                sensorNode.Obj.w = w;
                sensorNode.Obj.h = h;
                numUpDownW.Value = w;
                numUpDownH.Value = h;
                this.updating = false;
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                this.updating = false;
                logger.ErrorFormat("OnBorderChecked >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 更改控件颜色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBorderStyleDrawItem(object sender, DrawItemEventArgs e)
        {
            try
            {
                Graphics g = e.Graphics;

                Rectangle rect = e.Bounds;
                // A negative index means an empty slot, and nothing is drawn. Otherwise the image
                // at the item's index is drawn at the left and the text is drawn after it, offset
                // by the image width.
                if (e.Index >= 0)
                {
                    Size size = imageList.ImageSize;
                    string n = (string)borderStyleCmb.Items[e.Index];
                    FontDialog fontDialog = new FontDialog();
                    Font f = fontDialog.Font;
                    StringFormat sf = new StringFormat();
                    sf.Alignment = StringAlignment.Near;
                    SolidBrush fontBrush = new SolidBrush(Color.Black);
                    if (e.State == (DrawItemState.NoAccelerator | DrawItemState.NoFocusRect))
                    {
                        imageList.Draw(e.Graphics, rect.Left, rect.Top, e.Index);
                        e.Graphics.DrawString(n, f, fontBrush, rect.Left + size.Width, rect.Top);
                        e.DrawFocusRectangle();
                    }
                    else
                    {
                        imageList.Draw(e.Graphics, rect.Left, rect.Top, e.Index);
                        e.Graphics.DrawString(n, f, fontBrush, rect.Left + size.Width, rect.Top);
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
        /// 更改控件颜色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTimeFlagDrawItem(object sender, DrawItemEventArgs e)
        {
            try
            {
                Graphics g = e.Graphics;

                Rectangle rect = e.Bounds;
                // Draws this combo's items the same way, using imageList1. Its items are blank
                // strings, so only the images are visible.
                if (e.Index >= 0)
                {
                    Size size = this.imageList1.ImageSize;
                    string n = (string)comboBoxConditions.Items[e.Index];
                    FontDialog fontDialog = new FontDialog();
                    Font f = fontDialog.Font;
                    StringFormat sf = new StringFormat();
                    sf.Alignment = StringAlignment.Near;
                    SolidBrush fontBrush = new SolidBrush(Color.Black);
                    if (e.State == (DrawItemState.NoAccelerator | DrawItemState.NoFocusRect))
                    {
                        imageList1.Draw(e.Graphics, rect.Left, rect.Top, e.Index);
                        e.Graphics.DrawString(n, f, fontBrush, rect.Left + size.Width, rect.Top);
                        e.DrawFocusRectangle();
                    }
                    else
                    {
                        imageList1.Draw(e.Graphics, rect.Left, rect.Top, e.Index);
                        e.Graphics.DrawString(n, f, fontBrush, rect.Left + size.Width, rect.Top);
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
        /// 当边框风格组合框中的值改变时将触发的方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBroderStyleChanged(object sender, EventArgs e)
        {
            try
            {

                // On a style change, the converted image for the new style and the current width
                // is made if it is missing, and then given to the engine. The unit keeps the
                // unconverted style path, which Config later parses for the style name.
                if (this.updating)
                {
                    return;
                }
                this.updating = true;
                //添加边框对象索引
                string openPath = AppDomain.CurrentDomain.BaseDirectory + @"image\border\M" + this.borderStyleCmb.Text;
                // The same width lock as in Config: styles after index 15, other than the last,
                // force width 8.
                if ((this.borderStyleCmb.SelectedIndex > 15) && (this.borderStyleCmb.SelectedIndex != (this.borderStyleCmb.Items.Count - 1)))
                {
                    this.styleSizeCmb.Enabled = false;
                    this.styleSizeCmb.SelectedIndex = 7;
                    this.selectBroderUnit.border_w = 8;
                }
                else
                {
                    this.styleSizeCmb.Enabled = true;
                }
                string fileName = this.borderStyleCmb.Text + "_" + this.selectBroderUnit.border_w;
                string borderPath = AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\M" + fileName;
                if (!File.Exists(borderPath))
                {
                    System.Drawing.Bitmap btmp = FormPublicMethod.OnConvertPicture(openPath, new System.Drawing.Size(0x40, this.selectBroderUnit.border_w), 0);
                    btmp.Save(borderPath.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                    btmp.Dispose();
                    btmp = null;
                }
                Alrerel.DynamicallyPre.LedScreen.SetBolder(this.screenInfo.DisplayKey, borderPath, "");
                this.selectBroderUnit.file_path = openPath;
                this.updating = false;
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBroderStyleChanged >> ERROR>{0:s}", ex.Message);
                this.updating = false;
            }
        }

        /// <summary>
        /// 更改边框尺寸
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBroderStyleSizeChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.updating)
                {
                    return;
                }
                this.updating = true;
                // The new width is the list index + 1. Index 2 gives width 3 and file MS_3 for
                // style "S".
                this.selectBroderUnit.border_w = this.styleSizeCmb.SelectedIndex + 1;
                string openPath = AppDomain.CurrentDomain.BaseDirectory + @"image\border\M" + this.borderStyleCmb.Text;
                string fileName = this.borderStyleCmb.Text + "_" + this.selectBroderUnit.border_w;
                string borderPath = AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\M" + fileName;
                if (!File.Exists(borderPath))
                {
                    System.Drawing.Bitmap btmp = FormPublicMethod.OnConvertPicture(openPath, new System.Drawing.Size(0x40, this.selectBroderUnit.border_w), 0);
                    btmp.Save(borderPath.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                    btmp.Dispose();
                    btmp = null;
                }
                Alrerel.DynamicallyPre.LedScreen.SetBolder(this.screenInfo.DisplayKey, borderPath, "");
                this.updating = false;
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBroderStyleSizeChanged >> ERROR>{0:s}", ex.Message);
                this.updating = false;
            }
        }

        /// <summary>
        /// 边框特效选择改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBroderEffectsChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.updating)
                {
                    return;
                }

                this.updating = true;

                string selecteString = this.borderEffectsCmb.SelectedItem.ToString();

                // The engine receives the real effect index. The unit stores it folded from 65–67
                // to 62–64, with the flicker grade set so that Config can unfold it again.
                int displayEffects = LedshowYQ.Utils.UtiltsHelper.OnDisplayEffectNameGetEffectIndex(selecteString, 3);

                // The speed argument is the list index + 1 + 8, the same form used in Config and
                // in the speed handler.
                Alrerel.DynamicallyPre.LedScreen.ChangeBolder(this.screenInfo.DisplayKey, this.borderSpeedCmb.SelectedIndex + 1 + 8, 4, displayEffects);

                if (displayEffects == 65)
                {
                    this.selectBroderUnit.display_effects = 62;

                }
                else if (displayEffects == 66)
                {
                    this.selectBroderUnit.display_effects = 63;
                }
                else if (displayEffects == 67)
                {
                    this.selectBroderUnit.display_effects = 64;
                }
                else
                {
                    this.selectBroderUnit.display_effects = displayEffects;
                }
                switch (displayEffects)
                {
                    case 0x3e:
                    case 0x3f:
                    case 0x40:
                        this.selectBroderUnit.flicker_grade = 0;
                        break;

                    default:
                        this.selectBroderUnit.flicker_grade = 4;
                        break;
                }

                if (displayEffects == 62 || displayEffects == 65)
                {
                    this.borderSpeedCmb.Enabled = false;

                }
                else
                {
                    this.borderSpeedCmb.Enabled = true;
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

        /// <summary>
        /// 更改边框速度
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBroderSpeedChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.updating)
                {
                    return;
                }
                this.updating = true;
                // Re-reads the current effect, because ChangeBolder takes speed and effect
                // together. The unit stores speed as index + 1.
                string selecteString = this.borderEffectsCmb.SelectedItem.ToString();
                int displayEffects = LedshowYQ.Utils.UtiltsHelper.OnDisplayEffectNameGetEffectIndex(selecteString, 3);
                Alrerel.DynamicallyPre.LedScreen.ChangeBolder(this.screenInfo.DisplayKey, this.borderSpeedCmb.SelectedIndex + 1 + 8, 4, displayEffects);

                this.selectBroderUnit.display_speed = this.borderSpeedCmb.SelectedIndex + 1;
                this.updating = false;
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBroderSpeedChanged >> ERROR>{0:s}", ex.Message);
                this.updating = false;
            }
        }

        private void OnHelperClick(object sender, EventArgs e)
        {
            try
            {
                // The help window opens 330 pixels right of this control and 100 pixels above the
                // middle view.
                int locationX = 330 + this.Location.X;
                int locationY = GobalData.MainForm.MiddleView.Location.Y - 100;
                if (sensorForm != null)
                {
                    sensorForm.Close();
                }
                SensorForm helperView = new SensorForm();
                helperView.Icon = GobalData.MainForm.Icon;
                helperView.Location = new System.Drawing.Point(locationX, locationY);
                Image img = null;
                // The image path is built from the screen's device name. When there are two
                // interfaces, "(down)" or "(up)" is appended to match the selected one. Device "D"
                // with index 1 gives D(up).jpg. A missing file throws, which is logged, and no
                // window opens.
                string path = GobalData.appPath + @"\image\sensor\negativeoxygen\" + screenInfo.Obj.device_name + (comboBoxSensorAddr.Items.Count > 1 ? (comboBoxSensorAddr.SelectedIndex == 0 ? @"(down)"
                    : @"(up)") : "") + ".jpg";
                using (Stream fs = System.IO.File.OpenRead(path))
                {
                    using (Image streamImage = Image.FromStream(fs))
                    {
                        // The image is copied into a new Bitmap so that it stays valid after the
                        // stream and the source image are disposed.
                        img = new Bitmap(streamImage);
                    }
                    fs.Close();
                }
                helperView.Config(img);
                helperView.Show();
                sensorForm = helperView;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnHelperClick >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 初始化边框特效
        /// </summary>
        private void InitBroderDisplayEffects()
        {
            try
            {
                // Restores the caller's updating value afterwards, instead of clearing it, so a
                // surrounding Config stays silenced.
                bool wasUpdating = this.updating;
                this.updating = true;
                this.borderEffectsCmb.Items.Clear();
                int i = 0;
                string effectName = "";
                // Items follow the enumeration order of the shared effect table, with each name
                // localized. Names are translated back to indexes with
                // OnDisplayEffectNameGetEffectIndex.
                foreach (KeyValuePair<int, string> kvp in GobalData.BorderDisplayEffects)
                {
                    i = kvp.Key;
                    effectName = GobalData.allcatalog.GetString(kvp.Value);
                    borderEffectsCmb.Items.Add(effectName);
                }
                this.updating = wasUpdating;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("InitBroderDisplayEffects >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 初始化边框速度
        /// </summary>
        private void InitBroderSpeed()
        {
            // Both lists hold 1 to 8, so every index + 1 equals the speed or width it shows.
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
        /// 初始化边框
        /// </summary>
        private void InitBorderStyle()
        {
            try
            {
                // Fills style names and preview images side by side, so the item at index i draws
                // image i. If BroderImages has fewer entries than the name list, the loop throws,
                // which is logged and leaves the lists partly filled.
                borderStyleCmb.Items.Clear();
                imageList.Images.Clear();
                for (int i = 0; i < GobalData.MainForm.LeftView.treePanelView.BroderStrs.Count; i++)
                {
                    this.borderStyleCmb.Items.Add(GobalData.MainForm.LeftView.treePanelView.BroderStrs[i]);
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
