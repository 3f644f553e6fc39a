/*
 * Edits one wind sensor area of an LED program and keeps three copies in step: the controls, the
 * sensor object held by the tree node, and the native preview reached through LedScreen. The
 * constructor builds and localises the controls and fills the fixed lists. Config must then bind a
 * node and its screen before the handlers can work, because they read sensorType, screenInfo and
 * selectBroderUnit. Sensor edits go through SaveToSensorType, which marshals a SensorAreaData
 * struct to the preview. Position, alpha and border edits instead call LedScreen directly and
 * change the node in place. Converted border textures are cached on disk under
 * image\border\convert.
 */
namespace LedshowYQ.PopView
{
    using CCWin.SkinControl;
    using GNU.Gettext.WinForms;
    using Alrerel.DynamicallyPre;
using Ledshow.Controller;
    using static Alrerel.DynamicallyPre.LedAreaInfo;
    using Alrerel.Utils.Helper;
    using Alrerel.Xml;
    using LedshowYQ.Model;
    using LedshowYQ.Preview.ColorComBox;
    using LedshowYQ.UtilsView;
    using LedshowYQ.Utils;
    using log4net;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Text;
    using System.Globalization;
    using System.IO;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Property panel for one wind sensor area. The `updating` flag is the re-entrancy guard: every
    /// handler returns early while it is set. Code that fills controls must raise it first, or each
    /// assignment fires a handler that writes half-loaded values back into the sensor and the live
    /// preview.
    /// </summary>
    public class WindPowerSensorView : UserControl
    {
        /// <summary>
        /// Shared by all instances. Each catch block in this class logs only the exception message
        /// through it, so stack traces are not recorded.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(typeof(WindPowerSensorView));
        private Button btnBold;
        private Button btnItalic;
        private Button btnUnderline;
        private CheckBox chkBoxCustomText;
        /// <summary>
        /// Owns the two image lists created in InitializeComponent and is disposed together with
        /// the panel.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// Keeps the texts that Localizer saved, so Revert can restore them before each Localize.
        /// It must live as long as the panel, because the constructor and every Config call reuse
        /// it.
        /// </summary>
        private ObjectPropertiesStore store = new ObjectPropertiesStore();
        /// <summary>
        /// The sensor being edited. Config takes it from node.Obj, handlers change its fields in
        /// place, and SaveToSensorType assigns it back to the node before rebuilding the struct.
        /// </summary>
        private Alrerel.Xml.SensorType sensorType;
        private TextBox txtBoxName;
        private ComboBox comboBoxConditions;
        private ColorCombox colorComboBoxThreshold;
        private ColorCombox colorComboBoxNormal;
        private GroupBox groupBoxLocation;
        private GroupBox gbox_temperature_sensor;
        private NumericUpDown numUpDownY;
        private NumericUpDown numUpDownX;
        private Label labelH;
        private Label labelW;
        private Label labelY;
        private Label labelX;
        private Label labelName;
        private NumericUpDown numUpDownLimitValue;
        private Label labAlarm;
        private Label labNormal;
        private NumericUpDown numUpDownDecimalPlaces;
        private NumericUpDown numUpDownCorrection;
        private Label labCorrection;
        private Label labMode;
        private Label labTemperatureUnit;
        private Label labSensorAddr;
        private Label labSensorType;
        private Label label_temperature_font;
        private Label shareProgramLabel;
        /// <summary>
        /// Besides user edits, the width and height spinners are also written by OnChangeRefresh
        /// and OnBorderChecked with the size the preview hands back.
        /// </summary>
        internal NumericUpDown numUpDownH;
        internal NumericUpDown numUpDownW;
        internal TextBox tbSensorCustomText;
        internal NumericUpDown numUpDownFontSize;

        private GroupBox borderGroupBox;
        private ComboBox borderStyleCmb;
        private CheckBox borderCheckBox;
        private SkinComboBox borderSpeedCmb;
        private SkinComboBox borderEffectsCmb;
        private Label label3;
        private Label label2;
        private ImageList imageList;
        private ImageList imageList1;
        private SkinComboBox styleSizeCmb;
        /// <summary>
        /// Program node that owns the sensor. Config searches its children for the matching border
        /// node, and its share flag decides whether the panel is enabled.
        /// </summary>
        private ProgramInfoNode pin;
        private bool updating = false;
        /// <summary>
        /// Supplies the display key for each LedScreen call. It also supplies the width, height,
        /// protocol version and device type that bound and shape the controls.
        /// </summary>
        private ScreenNode screenInfo;
        private SensorNode sensorNode;
        /// <summary>
        /// The border node whose association_panel equals this sensor's unique_identifier. It is
        /// null when Config finds none.
        /// </summary>
        private BroderNode broderNode = null;
        /// <summary>
        /// The unit that the border handlers edit. Config sets it to the first stored unit or to a
        /// new default, so the border handlers depend on Config having run.
        /// </summary>
        private BroderUnitType selectBroderUnit = null;
        /// <summary>
        /// Style toggle state. Config loads it from the integer font fields and SaveToSensorType
        /// converts it back. The buttons only flip these flags.
        /// </summary>
        private bool fontBold;
        private bool fontItalic;
        private bool fontUnderLine;
        private PictureBox helperPicBox;
        private SkinComboBox comboBoxSensorType;
        private SkinComboBox comboBoxSensorAddr;
        private SkinComboBox comboBoxSensorUnit;
        /// <summary>
        /// Native form of the sensor, rebuilt from the node after each load and save.
        /// SaveToSensorType copies it to unmanaged memory for the preview.
        /// </summary>
        private SensorAreaData sensorArea;
        /// <summary>
        /// The last help window opened by OnHelperClick. It is closed before a new one is shown.
        /// </summary>
        private SensorForm sensorForm;
        private SkinComboBox comboBoxFont;
        /// <summary>
        /// SaveToSensorType reads its SelectedPropView to decide whether this panel may save.
        /// </summary>
        public TreePanelView treePanelView;
        /// <summary>
        /// Builds the controls and localises them, then fills the border style, speed, size and
        /// threshold lists. `updating` is left true so nothing is saved until Config loads a node
        /// and clears it.
        /// </summary>
        public WindPowerSensorView(TreePanelView treePanelView)
        {
            try
            {
                // Creates the controls and attaches their event handlers, so any list filling
                // after this point can raise events.
                this.InitializeComponent();
                // Localising first under the "en" culture and then under the current language
                // makes Revert/Localize start from the English resource text each time. Without
                // the first pass, the second translation could be applied to text that is already
                // translated.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
                Localizer.Revert(this, this.store);
                Localizer.Localize(this, GobalData.allcatalog, this.store);

                // The stored language name uses an underscore, which is swapped for the hyphen
                // CultureInfo expects. For example, a name like xx_YY becomes xx-YY.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                Localizer.Revert(this, this.store);
                Localizer.Localize(this, GobalData.allcatalog, this.store);
                this.treePanelView = treePanelView;
                // Raised before the lists are filled, so the handlers ignore any selection change
                // that the filling causes.
                updating = true;
                InitBorderStyle();
                InitBroderSpeed();
                updating = true;
                // The two threshold items are added only here. Config never refills this list.
                YB_Init_GeneralSensor_Threshold();

            }
            catch (Exception ex)
            {
                // The panel stays locked after a failure, so a half-built panel never pushes
                // values into a sensor.
                updating = true;
                logger.ErrorFormat("WindPowerSensorView >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Binds the panel to a sensor node and its screen and loads every control from the node.
        /// It also attaches or creates the border unit and pushes the border to the preview.
        /// `updating` stays true for the whole load and becomes false only near the end, so control
        /// assignments do not save back. Any exception also clears the flag, so the panel stays
        /// editable after a partial load.
        /// </summary>
        public void Config(SensorNode node, ScreenNode screenInfo)
        {
            try
            {
                updating = true;
                try
                {
                    // Localisation is repeated on each Config so the texts follow a language
                    // chosen after construction. A failure is logged, and the load carries on with
                    // whatever text the controls hold.
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                    Localizer.Revert(this, this.store);
                    Localizer.Localize(this, GobalData.allcatalog, this.store);
                }
                catch (Exception ex)
                {
                    logger.ErrorFormat("Config >> ERROR>{0:s}", ex.Message);
                }
                sensorNode = node;
                sensorType = node.Obj;
                this.screenInfo = screenInfo;
                // The parent must be a program node. Any other parent makes this cast throw, and
                // the outer catch logs it before any control is loaded.
                pin = ((ProgramInfoNode)node.Parent);
                // Only protocol version 2 screens offer the colourful border group and the helper
                // picture; other versions hide both.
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
                if (pin.Obj.program_share)
                {
                    // The lock message goes through the translation catalog. An unshared program
                    // gets an empty text, which also empties the main status bar.
                    shareProgramLabel.Text = GobalData.allcatalog.GetString("The program sharing has been locked, for editing,Please right click to cancel sharing");
                }
                else
                {
                    shareProgramLabel.Text = "";
                }
                GobalData.MainForm.statusInfoLabel.Text = shareProgramLabel.Text;
                // A shared program is read-only here. The whole panel is disabled, and the lock
                // message is mirrored to the main status bar.
                this.Enabled = !pin.Obj.program_share;
                updating = true;
                // These lists are rebuilt only on the first wind power panel or after a language
                // change. Otherwise the items from the last call are reused, because the lists do
                // not depend on the node.
                if (GobalData.IsFirstInitWindPower || GobalData.IsChangeLanguage)
                {
                    YB_Init_GeneralSensor_GeneralUnit();
                    YB_Init_GeneralSensor_SensorType();
                    InitBroderDisplayEffects();
                    InitSensorFontName();
                }
                // Cleared after the first wind power panel loads. IsChangeLanguage is not reset
                // here, so each Config rebuilds the lists for as long as it stays set.
                GobalData.IsFirstInitWindPower = false;
                updating = true;
                // The interface list depends on the screen's device type, so it is rebuilt on
                // every call.
                YB_Init_GeneralSensor_SensorAddress(screenInfo.Obj.device_type);
                updating = true;
                // The spinner maximums follow the screen size, so a loaded value larger than the
                // screen would throw when assigned below.
                numUpDownX.Maximum = screenInfo.Obj.w;
                numUpDownY.Maximum = screenInfo.Obj.h;
                numUpDownW.Maximum = screenInfo.Obj.w;
                numUpDownH.Maximum = screenInfo.Obj.h;
                // An area that overflows the screen is reset to start at 0 and span the full width
                // or height. For example, on a 128-wide screen, x=100, w=64 becomes x=0, w=128.
                // This happens before the values are put into the spinners.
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
                // OnNameTextChange has no updating check, so this assignment also renames the
                // selected tree node, unless the stored name is empty.
                txtBoxName.Text = sensorType.name;
                // A changed value fires OnLocationSizeChanged. It returns at once because updating
                // is set, so nothing moves in the preview here.
                numUpDownX.Value = sensorType.x;
                numUpDownY.Value = sensorType.y;
                numUpDownW.Value = sensorType.w;
                numUpDownH.Value = sensorType.h;
                // dispaly_fixed_text is an integer, so it is turned into text before it is passed
                // to the string-to-bool helper.
                chkBoxCustomText.Checked = FormPublicMethod.OnConvertStringToBool(Convert.ToString(sensorType.dispaly_fixed_text));
                tbSensorCustomText.Text = sensorType.fixed_text;
                // Stored colours are strings. GlobalHelper converts them to Color values for the
                // colour boxes.
                colorComboBoxNormal.SelectColor = GlobalHelper.OnConvertStringToColor(sensorType.normal_color);
                SystemFontsInfo systemFontsInfo = FormPublicMethod.OnGetSystemPathForFontName(sensorType.font);
                // SelectedItem is matched against the entries InitSensorFontName added, so the
                // helper's result must compare equal to one of those entries.
                comboBoxFont.SelectedItem = systemFontsInfo;
                // If the stored font is not among the system fonts, the first font in the list is
                // used. The node is then rewritten with the font actually shown.
                if (comboBoxFont.SelectedIndex < 0)
                {
                    comboBoxFont.SelectedIndex = 0;
                }
                sensorType.font = comboBoxFont.SelectedItem.ToString();
                numUpDownFontSize.Value = sensorType.font_size;
                fontBold = FormPublicMethod.OnConvertInt32ToBool(sensorType.font_bold);
                fontItalic = FormPublicMethod.OnConvertInt32ToBool(sensorType.font_italic);
                fontUnderLine = FormPublicMethod.OnConvertInt32ToBool(sensorType.font_underline);
                // The type list holds a single entry, built the same way as in
                // YB_Init_GeneralSensor_SensorType, so this selection matches that entry.
                comboBoxSensorType.SelectedItem = GobalData.allcatalog.GetString(GobalData.LoadPCPrefix) + GobalData.allcatalog.GetString("-CSQX");
                // The unit list is refilled with its single entry before a selection is made,
                // whatever the rebuild flags were above.
                YB_Init_GeneralSensor_GeneralUnit();
                // The stored interface text selects an entry only if it matches one from the list
                // just built for this device type.
                comboBoxSensorAddr.SelectedItem = sensorType.sensorAddrType;
                // If the stored interface text is not in the current list, index 0 is chosen for
                // either spelling of the "down" interface and index 1 otherwise. Index 1 exists
                // only when the list has two entries.
                if (comboBoxSensorAddr.SelectedIndex < 0)
                {
                    comboBoxSensorAddr.SelectedIndex = (sensorType.sensorAddrType.Equals("USB转485（下）") || sensorType.sensorAddrType.Equals("USB-RS485(Down/1)") || comboBoxSensorAddr.Items.Count < 2) ? 0 : 1;
                }
                numUpDownDecimalPlaces.Value = sensorType.significantDigits;
                numUpDownCorrection.Value = (decimal)(Single)sensorType.correction;
                comboBoxConditions.SelectedIndex = sensorType.thresh_mode;
                colorComboBoxThreshold.SelectColor = GlobalHelper.OnConvertStringToColor(sensorType.threshold_color);
                numUpDownLimitValue.Value = sensorType.thresh;
                // The middle view's alpha control is set from the stored transparency, which is
                // the value OnAlphaChange writes.
                GobalData.MainForm.MiddleView.AlphaValue = sensorType.transparency;
                // Runs after the three style flags and the custom text checkbox are loaded,
                // because it reads both.
                UpdateFontBtnFlatStyle();
                // The stored showUnit value 1 maps to list index 0. Any other value is used
                // directly as the index.
                if (sensorType.showUnit == 1)
                {
                    comboBoxSensorUnit.SelectedIndex = 0;
                }
                else
                {
                    comboBoxSensorUnit.SelectedIndex = sensorType.showUnit;
                }
                // The node is written back with the spinner values. The spinners clamp to their
                // range (0–4 places, -5..5 correction), so out-of-range stored values are
                // normalised here.
                sensorType.significantDigits = (int)this.numUpDownDecimalPlaces.Value;
                sensorType.correction = (Single)this.numUpDownCorrection.Value;
                updating = true;
                // OnBorderChecked returns at once because updating is set, so loading the checkbox
                // sends no enable call to the preview.
                borderCheckBox.Checked = FormPublicMethod.OnConvertStringToBool(sensorType.broder_enable.ToString());
                // Reset first, so a border from the previously loaded sensor is never reused when
                // this sensor has none.
                broderNode = null;
                // The border belonging to this sensor is the first BroderNode under the program
                // whose association_panel equals the sensor's unique_identifier.
                for (int i = 0; i < pin.Children.Count; i++)
                {
                    if (pin.Children[i] is BroderNode)
                    {
                        BroderNode broder = (BroderNode)pin.Children[i];
                        if (broder.Obj.association_panel.Equals(sensorType.unique_identifier))
                        {
                            broderNode = broder;
                            break;
                        }
                    }
                }

                // An existing border unit is loaded from its first entry only.
                if (broderNode != null && broderNode.Obj.broder_unit != null && broderNode.Obj.broder_unit.Count > 0)
                {
                    selectBroderUnit = broderNode.Obj.broder_unit[0];
                    string borderStyleName = Path.GetFileNameWithoutExtension(selectBroderUnit.file_path);
                    // Style names are file names without the "M" prefix. This strips it to match
                    // the combo items.
                    borderStyleCmb.SelectedItem = borderStyleName.Replace("M", "");
                    string effect = "";
                    // When flicker_grade is not 0, stored effects 62, 63 and 64 are shown as list
                    // effects 65, 66 and 67. This is the reverse of the mapping applied when
                    // saving.
                    if (selectBroderUnit.flicker_grade != 0)
                    {
                        if (selectBroderUnit.display_effects == 62)
                        {
                            effect = UtiltsHelper.OnDisplayEffectIndexGetEffectName(65, 3);     //流光炫彩
                        }
                        else if (selectBroderUnit.display_effects == 63)
                        {
                            effect = UtiltsHelper.OnDisplayEffectIndexGetEffectName(66, 3);     //熔岩火焰
                        }
                        else if (selectBroderUnit.display_effects == 64)
                        {
                            effect = UtiltsHelper.OnDisplayEffectIndexGetEffectName(67, 3);     //幻彩闪烁
                        }
                        else
                        {
                            effect = UtiltsHelper.OnDisplayEffectIndexGetEffectName(selectBroderUnit.display_effects, 3);
                        }
                    }
                    else
                    {
                        effect = UtiltsHelper.OnDisplayEffectIndexGetEffectName(selectBroderUnit.display_effects, 3);
                    }
                    // The effect name is looked up in the translation catalog so it matches the
                    // translated items that InitBroderDisplayEffects added.
                    borderEffectsCmb.SelectedItem = GobalData.allcatalog.GetString(effect);
                    // Speed and width are stored 1-based, while the combo indices are 0-based.
                    borderSpeedCmb.SelectedIndex = selectBroderUnit.display_speed - 1;
                    // Width uses the same mapping. For example, border_w 4 selects index 3.
                    styleSizeCmb.SelectedIndex = selectBroderUnit.border_w - 1;
                    // A texture width of zero or less is treated as 64.
                    selectBroderUnit.texture_w = selectBroderUnit.texture_w <= 0 ? 64 : selectBroderUnit.texture_w;
                    // Source image of the chosen style. It is read when a converted texture has to
                    // be built.
                    string fileName = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + borderStyleCmb.Text;
                    // Styles after index 15, except the last item, only come in width 8. The size
                    // box is locked to 8 for them.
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
                    // Effects 62 and 65 take no speed, so the speed box is disabled for them while
                    // the border is on.
                    if (borderCheckBox.Checked == true)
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
                    // Converted textures are cached as "convert\M<style>_<width>". Each file is
                    // built once from the source image at 64×width and reused after that.
                    string file_name = this.borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                    if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + file_name))
                    {
                        // The source is resized to 64 wide by border_w high. The bitmap is saved
                        // and then disposed straight away.
                        Bitmap fileBitmap = FormPublicMethod.OnConvertPicture(fileName, new Size(64, selectBroderUnit.border_w), 0);
                        // Backslashes are swapped for the platform separator only for the save
                        // call.
                        fileBitmap.Save((AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + file_name).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                        fileBitmap.Dispose();
                        fileBitmap = null;
                    }
                    // The preview is pointed at the converted texture, while the unit's file_path
                    // keeps the source image.
                    LedScreen.SetBolder(this.screenInfo.DisplayKey, AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + file_name, "");
                }
                else
                {
                    // No border exists yet, so a default unit is created: the first style, effect
                    // index 2, speed 5, width 4 and duration 5. It is added to the border node's
                    // list and registered with the preview.
                    BroderUnitType broderUnit = new BroderUnitType();
                    // These selections are made while updating is held, so no border handler runs.
                    // The default unit is built from them below.
                    borderStyleCmb.SelectedIndex = 0;
                    borderEffectsCmb.SelectedIndex = 2;
                    borderSpeedCmb.SelectedIndex = 4;
                    styleSizeCmb.SelectedIndex = 3;
                    string fileName = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + borderStyleCmb.Text;
                    // The item at list index 2 is turned back into an effect code by its
                    // translated name, so the default effect depends on the order of
                    // BorderDisplayEffects.
                    int effectsIndex = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(borderEffectsCmb.SelectedItem.ToString(), 3);
                    // Width index 3 gives border_w 4, and speed index 4 gives display_speed 5
                    // below.
                    broderUnit.border_w = styleSizeCmb.SelectedIndex + 1;
                    broderUnit.unique_identifier = GlobalHelper.OnCreateGuid();
                    // List effects 65, 66 and 67 are stored as 62, 63 and 64. This is the same
                    // mapping OnBroderEffectsChanged uses.
                    if (effectsIndex == 65)
                    {
                        broderUnit.display_effects = 62;
                    }
                    else if (effectsIndex == 66)
                    {
                        broderUnit.display_effects = 63;
                    }
                    else if (effectsIndex == 67)
                    {
                        broderUnit.display_effects = 64;
                    }
                    else
                    {
                        broderUnit.display_effects = effectsIndex;
                    }
                    // Duration is fixed at 5 and texture_w at 64 for a new unit.
                    broderUnit.display_speed = borderSpeedCmb.SelectedIndex + 1;
                    broderUnit.duration = 5;
                    broderUnit.file_path = fileName;
                    broderUnit.flickerfile_path = "";
                    broderUnit.texture_w = 64;
                    // The grade records which list effect was chosen. List effect 65 is stored as
                    // 62 with grade 4, and list effect 62 is stored as 62 with grade 0. On load,
                    // Config reads a non-zero grade and shows the stored 62 as 65 again.
                    switch (effectsIndex)
                    {
                        case 62:
                        case 63:
                        case 64:
                            broderUnit.flicker_grade = 0;
                            break;

                        default:
                            broderUnit.flicker_grade = 4;
                            break;
                    }
                    // The speed box follows the same rule as in the existing-border branch,
                    // applied only while the border is on.
                    if (borderCheckBox.Checked == true)
                    {
                        if (effectsIndex == 62 || effectsIndex == 65)
                        {
                            borderSpeedCmb.Enabled = false;
                        }
                        else
                        {
                            borderSpeedCmb.Enabled = true;
                        }
                    }
                    // The unit is stored only when a border node was found above.
                    if (broderNode != null)
                        broderNode.Obj.broder_unit.Add(broderUnit);
                    // The new unit becomes the one that later border edits change, even when no
                    // border node exists to hold it.
                    selectBroderUnit = broderUnit;
                    string buildInPicturePath = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + borderStyleCmb.Text;
                    string file_name = this.borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                    // Cache path of the converted texture for the default style at its width, for
                    // example M<style>_4.
                    buildInPicturePath = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + file_name;
                    if (!File.Exists(buildInPicturePath))
                    {
                        Bitmap fileBitmap = FormPublicMethod.OnConvertPicture(fileName, new Size(64, selectBroderUnit.border_w), 0);
                        fileBitmap.Save(buildInPicturePath.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                        fileBitmap.Dispose();
                        fileBitmap = null;
                    }

                    // Taken from the list name again, so the preview receives the unmapped list
                    // effect. For example, it gets 65 where the unit stores 62.
                    int _borderEffectsIndex = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(borderEffectsCmb.SelectedItem.ToString(), 3);
                    // The preview takes speed as combo index + 1 + 8. For example, index 4 (speed
                    // 5) is sent as 13.
                    LedScreen.AddBolderObj(this.screenInfo.DisplayKey, pin.Obj.unique_identifier, sensorType.unique_identifier,
                        buildInPicturePath, "", _borderEffectsIndex,
                        borderSpeedCmb.SelectedIndex + 1 + 8, 4, sensorNode.Obj.broder_enable);
                }

                updating = false;
                // Loading is finished. The struct is rebuilt from the node so it matches the
                // panel.
                sensorArea = UtiltsHelper.OnCreateSensorStruct(sensorNode, this.screenInfo.Obj.potocol_version);
                // The border controls follow the checkbox. This overrides the per-effect speed
                // enabling above while the border is off.
                borderStyleCmb.Enabled = borderCheckBox.Checked;
                styleSizeCmb.Enabled = borderCheckBox.Checked;
                borderSpeedCmb.Enabled = borderCheckBox.Checked;
                borderEffectsCmb.Enabled = borderCheckBox.Checked;
                // These sensor options are fixed for this sensor and cannot be edited.
                labSensorType.Enabled = false;
                comboBoxSensorType.Enabled = false;
                numUpDownDecimalPlaces.Enabled = false;
                numUpDownCorrection.Enabled = false;
                comboBoxConditions.Enabled = false;
                numUpDownLimitValue.Enabled = false;
                labAlarm.Enabled = false;
                colorComboBoxThreshold.Enabled = false;
            }
            catch (Exception ex)
            {
                updating = false;
                logger.ErrorFormat("Config >>error>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Writes every control back into the sensor, rebuilds the native struct and sends it to
        /// the preview. Nothing is saved unless this panel is the selected property view and no
        /// language change is in progress.
        /// </summary>
        private void SaveToSensorType()
        {
            try
            {
                // Saving is tied to the view that the tree panel reports as selected, and it is
                // skipped during a language change. In both cases the sensor is left unchanged.
                if (!(treePanelView.SelectedPropView is WindPowerSensorView) || GobalData.IsChangeLanguage)
                {
                    return;
                }
                // Unlike OnNameTextChange, this copies the name even when it is empty.
                sensorType.name = txtBoxName.Text;
                // Position and size are stored only if the area still fits the screen. Otherwise
                // the spinners are reset to the last stored values. For example, on a 128 screen,
                // x=100 with w=40 is rejected.
                if ((int)numUpDownX.Value + (int)numUpDownW.Value <= screenInfo.Obj.w)
                {
                    sensorType.x = (int)numUpDownX.Value;
                    sensorType.w = (int)numUpDownW.Value;
                }
                else
                {
                    // Because updating is false here, each reset fires OnLocationSizeChanged. That
                    // handler repeats the fit check and moves the preview.
                    numUpDownX.Value = sensorType.x;
                    numUpDownW.Value = sensorType.w;
                }
                if ((int)numUpDownY.Value + (int)numUpDownH.Value <= screenInfo.Obj.h)
                {
                    sensorType.y = (int)numUpDownY.Value;
                    sensorType.h = (int)numUpDownH.Value;
                }
                else
                {
                    numUpDownY.Value = sensorType.y;
                    numUpDownH.Value = sensorType.h;
                }
                // With protocol 2, showUnit is 1 only for list index 0. With other versions, index
                // 0 also gives 1 and any index of 1 or more gives 0.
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
                    if (comboBoxSensorUnit.SelectedIndex >= 1)
                    {
                        sensorType.showUnit = 0;
                    }
                    else
                    {
                        sensorType.showUnit = 1;
                    }
                }
                // unitType keeps the raw index, while showUnit is derived from it. With the single
                // None item, index 0 gives unitType 0 and showUnit 1.
                sensorType.unitType = comboBoxSensorUnit.SelectedIndex;
                sensorType.sensorAddrType = (string)comboBoxSensorAddr.SelectedItem;
                // The type list has one entry, so this value is 0 while that entry is selected and
                // -1 if nothing is selected.
                sensorType.sensor_type = comboBoxSensorType.SelectedIndex;
                sensorType.significantDigits = (int)this.numUpDownDecimalPlaces.Value;
                sensorType.correction = (Single)this.numUpDownCorrection.Value;
                // The unit coefficient is fixed at 1.0 for this sensor.
                sensorType.unitCoefficient = 1.0f;
                sensorType.dispaly_fixed_text = chkBoxCustomText.Checked ? 1 : 0;
                // The custom text is only replaced while the option is on, so turning it off keeps
                // the last text.
                if (sensorType.dispaly_fixed_text == 1)
                {
                    sensorType.fixed_text = tbSensorCustomText.Text.Trim();
                }
                sensorType.fixed_text_color = GlobalHelper.OnConvertColorToString(colorComboBoxNormal.SelectColor, "#FFFFFF");
                sensorType.normal_color = GlobalHelper.OnConvertColorToString(colorComboBoxNormal.SelectColor, "#FFFFFF");
                sensorType.thresh_mode = comboBoxConditions.SelectedIndex;
                sensorType.thresh = (int)this.numUpDownLimitValue.Value;
                sensorType.threshold_color = GlobalHelper.OnConvertColorToString(colorComboBoxNormal.SelectColor, "#FFFFFF");
                // The text of the font entry is stored, and Config matches it against the system
                // fonts when loading.
                sensorType.font = comboBoxFont.SelectedItem.ToString();
                sensorType.font_size = (int)numUpDownFontSize.Value;
                sensorType.font_bold = FormPublicMethod.OnConvertBoolToInt32(fontBold);
                sensorType.font_italic =FormPublicMethod.OnConvertBoolToInt32(fontItalic);
                sensorType.font_underline =FormPublicMethod.OnConvertBoolToInt32(fontUnderLine);
                UpdateFontBtnFlatStyle();
                // Marked unsaved before the struct is built, so the flag is set even if
                // marshalling throws.
                GobalData.MainForm.programSaved = false;
                sensorNode.Obj = sensorType;
                // The struct is rebuilt for the screen's protocol version after the node is
                // updated, so it carries the values just stored.
                sensorArea = UtiltsHelper.OnCreateSensorStruct(sensorNode, screenInfo.Obj.potocol_version);
                // The struct is copied into unmanaged memory only for the call. The pointer is
                // freed right after OnChangeRefresh, so the preview must not keep it.
                int lenth = Marshal.SizeOf(typeof(SensorAreaData));
                IntPtr ptr = Marshal.AllocHGlobal(lenth);
                // fDeleteOld is false because the block is newly allocated and holds no earlier
                // structure to free.
                Marshal.StructureToPtr(sensorArea, ptr, false);
                OnChangeRefresh(ptr);
                Marshal.FreeHGlobal(ptr);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("SaveToSensorType >>error>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// Sends the sensor struct to the preview and takes back the size the preview adjusts the
        /// area to. That size is written into the node and the spinners.
        /// </summary>
        private void OnChangeRefresh(IntPtr ptr)
        {
            // The struct is sent first, so the size read back reflects the new settings.
            LedScreen.ChangeSensorObj(screenInfo.DisplayKey, ptr);
            // The current size seeds the ref arguments, which GetAdjustSize may change.
            int w = sensorNode.Obj.w;
            int h = sensorNode.Obj.h;
            LedScreen.GetAdjustSize(screenInfo.DisplayKey, sensorNode.Obj.unique_identifier, ref w, ref h);
            sensorNode.Obj.w = w;
            sensorNode.Obj.h = h;
            // With updating false, these writes fire OnLocationSizeChanged. It checks the new size
            // against the screen and moves the preview.
            numUpDownW.Value = w;
            numUpDownH.Value = h;
        }

        /// <summary>
        /// Reloads position and size from the sensor without saving back. It marks the program
        /// unsaved.
        /// </summary>
        public void RefreshValue()
        {
            GobalData.MainForm.programSaved = false;
            updating = true;
            // No screen clamp and no change to the spinner maximums happens here, so the stored
            // values must already fit the ranges Config set.
            numUpDownX.Value = sensorType.x;
            numUpDownY.Value = sensorType.y;
            numUpDownW.Value = sensorType.w;
            numUpDownH.Value = sensorType.h;
            updating = false;
        }
        private void btnBold_Click(object sender, EventArgs e)
        {
            // The flag is flipped before saving. SaveToSensorType converts it to the integer field
            // and restyles the button. No updating check applies here, only the checks inside
            // SaveToSensorType.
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
        /// Fills the font list from the cached system fonts. If the cache is empty, it loads the
        /// fonts once and calls itself again. If none are found, this recursion does not end.
        /// </summary>
        private void InitSensorFontName()
        {
            // Cleared first, so a rebuild after a language change does not duplicate entries.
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
                // The loaded list is cached in GobalData so later panels reuse it.
                GobalData.SystemFont = FormPublicMethod.OnGetSystemFontName();
                InitSensorFontName();
            }
        }

        /// <summary>
        /// Builds the interface list for a device type. Types in the range 8280–42768 get an
        /// on-board entry, a single RS485 entry, or the down/up USB pair. All other types get only
        /// "Port 1". Only the on-board case preselects its entry.
        /// </summary>
        private void YB_Init_GeneralSensor_SensorAddress(int deviceType)
        {
            comboBoxSensorAddr.Items.Clear();
            string portS = GobalData.allcatalog.GetString("Port");
            if (deviceType >= 8280 && deviceType <= 42768)
            {
                // With no sensor loaded yet, a device type inside the range still gets only Port
                // 1.
                if (sensorType != null)
                {
                    switch (deviceType)
                    {
                        case 11608:
                        case 10328:
                        case 11352:
                            comboBoxSensorAddr.Items.Add(GobalData.allcatalog.GetString("On board"));
                            // When this is called from OnSensorTypeSelectedChange, updating is
                            // false. This selection then fires OnControllerChanged, which saves.
                            comboBoxSensorAddr.SelectedIndex = 0;
                            break;
                        case 8536:
                        case 8280:
                        case 9560:
                        case 10072:
                            comboBoxSensorAddr.Items.Add("RS485");
                            break;
                        default:
                            // The USB entries are translated text, and SaveToSensorType stores
                            // that text. After a language change the stored text can stop
                            // matching, and Config then chooses by index.
                            comboBoxSensorAddr.Items.Add(GobalData.allcatalog.GetString("USB-RS485(Down/1)"));
                            comboBoxSensorAddr.Items.Add(GobalData.allcatalog.GetString("USB-RS485(Up/2)"));
                            break;
                    }
                }
                else
                {
                    comboBoxSensorAddr.Items.Add(portS + " 1");
                }
            }
            else
            {
                comboBoxSensorAddr.Items.Add(portS + " 1");
            }
        }

        private void YB_Init_GeneralSensor_SensorType()
        {
            comboBoxSensorType.Items.Clear();
            string speedSensor = GobalData.allcatalog.GetString(GobalData.LoadPCPrefix) + GobalData.allcatalog.GetString("-CSQX");
            comboBoxSensorType.Items.Add(speedSensor);
        }

        /// <summary>
        /// The list holds one item, so index 0 is its only valid selection. A stored showUnit above
        /// 1 makes the selection in Config throw.
        /// </summary>
        private void YB_Init_GeneralSensor_GeneralUnit()
        {
            comboBoxSensorUnit.Items.Clear();
            comboBoxSensorUnit.Items.Add(GobalData.allcatalog.GetString("None"));
        }

        /// <summary>
        /// Item order gives thresh_mode: 0 is "≥" and 1 is "≤".
        /// </summary>
        private void YB_Init_GeneralSensor_Threshold()
        {
            comboBoxConditions.Items.Clear();
            comboBoxConditions.Items.Add("≥");
            comboBoxConditions.Items.Add("≤");
        }

        /// <summary>
        /// A pressed style toggle shows as Standard and an unpressed one as Flat. The custom text
        /// box is enabled only while the option is checked.
        /// </summary>
        private void UpdateFontBtnFlatStyle()
        {
            // Reads only the cached flags and the checkbox, so it must run after any change to
            // them to keep the buttons in step.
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
            // The custom text box follows the checkbox here. Toggling the option takes effect on
            // screen through the save that the checkbox triggers.
            tbSensorCustomText.Enabled = chkBoxCustomText.Checked;
        }

        /// <summary>
        /// Sets physicalType from the translated text in the selected type: wind speed 7, wind
        /// direction 8, pressure 9, PM 2.5 10, PM 10 11, wind power 16. Other text leaves it
        /// unchanged.
        /// </summary>
        private void OnSensorTypeSelectedChange(object sender, EventArgs e)
        {
            if (updating)
            {
                return;
            }

            // Contains is tested in order, so the first matching word wins. For example, an entry
            // that contains both the wind speed text and the wind power text gets 7.
            string sensorTypeName = comboBoxSensorType.SelectedItem.ToString();
            if (sensorTypeName.Contains(GobalData.allcatalog.GetString("Wind speed")))
            {
                sensorType.physicalType = 7;
            }
            else if (sensorTypeName.Contains(GobalData.allcatalog.GetString("Wind direction")))
            {
                sensorType.physicalType = 8;
            }
            else if (sensorTypeName.Contains(GobalData.allcatalog.GetString("Atmospheric pressure")))
            {
                sensorType.physicalType = 9;
            }
            else if (sensorTypeName.Contains(GobalData.allcatalog.GetString("PM 2.5")))
            {
                sensorType.physicalType = 10;
            }
            else if (sensorTypeName.Contains(GobalData.allcatalog.GetString("PM 10")))
            {
                sensorType.physicalType = 11;
            }
            else if (sensorTypeName.Contains(GobalData.allcatalog.GetString("Wind power")))
            {
                sensorType.physicalType = 16;
            }

            // After a type change, the unit and interface lists are rebuilt and unit index 0 is
            // selected.
            YB_Init_GeneralSensor_GeneralUnit();
            YB_Init_GeneralSensor_SensorAddress(screenInfo.Obj.device_type);
            comboBoxSensorUnit.SelectedIndex = 0;
        }

        /// <summary>
        /// Moves the preview object live. Values that would leave the screen are rejected, and the
        /// spinners are put back to the stored area.
        /// </summary>
        private void OnLocationSizeChanged(object sender, EventArgs e)
        {
            // Changes the node in place and moves the preview without calling SaveToSensorType, so
            // no struct is sent for a move.
            if (updating || GobalData.IsChangeLanguage)
            {
                return;
            }
            // For example, on a 128-wide screen, moving x from 60 to 70 with w 64 gives 134, so
            // the change is undone.
            if ((int)numUpDownX.Value + (int)numUpDownW.Value <= screenInfo.Obj.w)
            {
                sensorType.x = (int)numUpDownX.Value;
                sensorType.w = (int)numUpDownW.Value;
            }
            else
            {
                // Restoring re-enters this handler. The nested call sees the stored pair again,
                // accepts it and moves the preview.
                numUpDownX.Value = sensorType.x;
                numUpDownW.Value = sensorType.w;
            }
            if ((int)numUpDownY.Value + (int)numUpDownH.Value <= screenInfo.Obj.h)
            {
                sensorType.y = (int)numUpDownY.Value;
                sensorType.h = (int)numUpDownH.Value;
            }
            else
            {
                numUpDownY.Value = sensorType.y;
                numUpDownH.Value = sensorType.h;
            }
            // MoveObj takes the corners (left, top, right, bottom), not the width and height.
            LedScreen.MoveObj(screenInfo.DisplayKey, sensorType.x, sensorType.y, sensorType.x + sensorType.w, sensorType.y + sensorType.h);
            // Marked unsaved after the move, even when a value was rejected.
            GobalData.MainForm.programSaved = false;
        }

        /// <summary>
        /// Shared by most property controls. It adds the updating check that SaveToSensorType
        /// itself does not make.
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
        /// With protocol 2, the correction step follows the number of decimal places. For example,
        /// 2 places gives a step of 0.01. Other protocols use whole steps.
        /// </summary>
        private void OnDecimalPlacesChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    // Protocol 2 shows the correction with as many decimal places as the precision
                    // spinner.
                    numUpDownCorrection.DecimalPlaces = (int)numUpDownDecimalPlaces.Value;
                    // The double is converted to decimal, which gives 0.001 for 3 places.
                    double decimalPlaces = 1 / Math.Pow(10, (double)numUpDownDecimalPlaces.Value);
                    numUpDownCorrection.Increment = (decimal)decimalPlaces;
                }
                else
                {
                    // Other protocols show whole numbers. DecimalPlaces affects only the display,
                    // while the step of 1 sets how far the spinner arrows move.
                    numUpDownCorrection.DecimalPlaces = 0;
                    numUpDownCorrection.Increment = new decimal(1);
                }
                SaveToSensorType();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnDecimalPlacesChanged >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Attached to the Click event of both colour boxes, so a save happens on click and reads
        /// SelectColor as it stands at that moment.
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
        /// Shows the correction formula. The shown value is 0.1^places × correction. For example, 2
        /// places with correction 3 gives 0.03.
        /// </summary>
        private void helperPicBox_Click(object sender, EventArgs e)
        {
            // The decimal values are turned into strings and parsed back for Math.Pow. Both steps
            // use the current culture, so the round trip keeps the value.
            MessageBox.Show(string.Concat(new object[] { "修正值 = 0.1 ^ 小数点位数 * 修正系数 = 0.1 ^ ", numUpDownDecimalPlaces.Value, " * ", numUpDownCorrection.Value, " = ", Math.Pow(0.1, double.Parse(numUpDownDecimalPlaces.Value.ToString())) * double.Parse(numUpDownCorrection.Value.ToString()) }));
        }

        /// <summary>
        /// Alpha is 0–100 here and is sent to the preview as 0.0–1.0. For example, 40 becomes 0.4.
        /// </summary>
        internal void OnAlphaChange(int alpha)
        {
            try
            {
                // No updating or selected-view check is made, so the alpha is applied whenever
                // this method is called.
                sensorType.transparency = alpha;
                LedScreen.ChangeAlpha(screenInfo.DisplayKey, (float)(sensorType.transparency / 100.0));
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("OnAlphaChange >> ERROR>{0:s}", exception.Message);
            }
        }

        /// <summary>
        /// An empty name is ignored, so the tree node never loses its label.
        /// </summary>
        private void OnNameTextChange(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtBoxName.Text))
            {
                return;
            }
            // Renames whichever node the program tree has selected, without checking that it
            // belongs to this sensor.
            sensorType.name = txtBoxName.Text;
            GobalData.MainForm.LeftView.treePanelView.programTreeView.SelectedNode.Text = sensorType.name;
        }

        /// <summary>
        /// Turns the border on or off in the preview and the node. Toggling it can change the area
        /// size, so the adjusted size is read back afterwards. `updating` is held so the spinner
        /// writes do not fire OnLocationSizeChanged.
        /// </summary>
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
                    // The preview enable value, 1 or 0, mirrors broder_enable.
                    LedScreen.EnableBolderObj(screenInfo.DisplayKey, 1);
                    sensorType.broder_enable = 1;
                    // Speed stays disabled for effects 62 and 65. This is the same rule Config and
                    // OnBroderEffectsChanged apply.
                    int effect_Index = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(borderEffectsCmb.SelectedItem.ToString(), 3);
                    if (effect_Index == 62 || effect_Index == 65)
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
                    // Turning the border off only disables the controls and the preview object.
                    // The unit keeps its style, effect and speed.
                    LedScreen.EnableBolderObj(screenInfo.DisplayKey, 0);
                    sensorType.broder_enable = 0;
                }
                int w = sensorNode.Obj.w;
                int h = sensorNode.Obj.h;
                LedScreen.GetAdjustSize(screenInfo.DisplayKey, sensorNode.Obj.unique_identifier, ref w, ref h);
                sensorNode.Obj.w = w;
                sensorNode.Obj.h = h;
                numUpDownW.Value = w;
                numUpDownH.Value = h;
                updating = false;
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception exception)
            {
                updating = false;
                logger.ErrorFormat("OnBorderChecked >> ERROR>{0:s}", exception.Message);
            }
        }

        /// <summary>
        /// Draws each style item as its image from imageList with the name to the right. Images and
        /// items share the same index, as filled by InitBorderStyle.
        /// </summary>
        private void OnBorderStyleDrawItem(object sender, DrawItemEventArgs e)
        {
            try
            {
                // The designer sets owner draw on this list, so its items show only what this
                // handler paints.
                Graphics graphics = e.Graphics;
                Rectangle bounds = e.Bounds;
                Size imageSize = imageList.ImageSize;
                FontDialog fontDialog = new FontDialog();
                Font font = fontDialog.Font;
                // Index -1 arrives when no item is selected, and it is skipped.
                if (e.Index >= 0)
                {
                    string self = (string)borderStyleCmb.Items[e.Index];
                    StringFormat format = new StringFormat();
                    format.Alignment = StringAlignment.Near;
                    if (e.State == (DrawItemState.NoAccelerator | DrawItemState.NoFocusRect))
                    {
                        // The imageList images are 64×8, so the name starts 64 pixels to the right
                        // of the item's left edge.
                        imageList.Draw(e.Graphics, bounds.Left, bounds.Top, e.Index);
                        e.Graphics.DrawString(self, font, new SolidBrush(Color.Black), (float)(bounds.Left + imageSize.Width), (float)bounds.Top);
                        e.DrawFocusRectangle();
                    }
                    else
                    {
                        imageList.Draw(e.Graphics, bounds.Left, bounds.Top, e.Index);
                        e.Graphics.DrawString(self, font, new SolidBrush(Color.Black), (float)(bounds.Left + imageSize.Width), (float)bounds.Top);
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
        /// The same drawing is used for the threshold items, with images from imageList1.
        /// </summary>
        private void OnTimeFlagDrawItem(object sender, DrawItemEventArgs e)
        {
            try
            {
                Graphics graphics = e.Graphics;
                Rectangle bounds = e.Bounds;
                Size imageSize = imageList1.ImageSize;
                FontDialog fontDialog = new FontDialog();
                Font font = fontDialog.Font;
                if (e.Index >= 0)
                {
                    // The item index also picks the image. imageList1 holds two images, keyed
                    // 1.jpg and 2.jpg, one for each threshold item.
                    string self = (string)comboBoxConditions.Items[e.Index];
                    StringFormat format = new StringFormat();
                    format.Alignment = StringAlignment.Near;
                    if (e.State == (DrawItemState.NoAccelerator | DrawItemState.NoFocusRect))
                    {
                        imageList1.Draw(e.Graphics,bounds.Left,bounds.Top, e.Index);
                        e.Graphics.DrawString(self, font, new SolidBrush(Color.Black), (float)(bounds.Left + imageSize.Width), (float)bounds.Top);
                        e.DrawFocusRectangle();
                    }
                    else
                    {
                        imageList1.Draw(e.Graphics, bounds.Left, bounds.Top, e.Index);
                        e.Graphics.DrawString(self, font, new SolidBrush(Color.Black), (float)(bounds.Left + imageSize.Width), (float)bounds.Top);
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
        /// Applies a new border style. It builds the cached texture at the current width if needed,
        /// then points the preview and the unit at the source image.
        /// </summary>
        private void OnBroderStyleChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                // Held so that the width selection below does not run OnBroderStyleSizeChanged.
                updating = true;
                string strFilePath = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + borderStyleCmb.Text;
                // For example, with 20 styles, indices 16 to 18 lock the width to 8, while index
                // 19, the last one, does not.
                if (borderStyleCmb.SelectedIndex > 15 && borderStyleCmb.SelectedIndex != borderStyleCmb.Items.Count - 1)
                {
                    styleSizeCmb.Enabled = false;
                    styleSizeCmb.SelectedIndex = 7;
                    // Set directly because the size handler is suppressed while updating is held.
                    selectBroderUnit.border_w = 8;
                }
                else
                {
                    styleSizeCmb.Enabled = true;
                }
                string file_name = this.borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + file_name))
                {
                    Bitmap bitmap = FormPublicMethod.OnConvertPicture(strFilePath, new Size(64, selectBroderUnit.border_w), 0);
                    bitmap.Save((AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + file_name).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                    bitmap.Dispose();
                    bitmap = null;
                }
                // The preview gets the cached texture for the new style at the current width.
                LedScreen.SetBolder(screenInfo.DisplayKey, AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + file_name, "");
                // file_path keeps the source image. Config later reads its file name to reselect
                // this style.
                selectBroderUnit.file_path = strFilePath;
                updating = false;
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBroderStyleChanged >> ERROR>{0:s}", ex.Message);
                // Cleared on failure so that later border edits are not blocked.
                updating = false;
            }
        }

        /// <summary>
        /// The width is combo index + 1, which is 1–8. A texture for the new width is built on
        /// first use.
        /// </summary>
        private void OnBroderStyleSizeChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                updating = true;
                // Indices 0 to 7 give widths 1 to 8. For example, index 2 builds or reuses
                // M<style>_3.
                selectBroderUnit.border_w = styleSizeCmb.SelectedIndex + 1;
                string strFilePath = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + borderStyleCmb.Text;
                string file_name = this.borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + file_name))
                {
                    Bitmap bitmap = FormPublicMethod.OnConvertPicture(strFilePath, new Size(64, selectBroderUnit.border_w), 0);
                    bitmap.Save((AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + file_name).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                    bitmap.Dispose();
                    bitmap = null;
                }
                // Only the preview is updated. file_path stays the same because the width is held
                // in border_w.
                LedScreen.SetBolder(screenInfo.DisplayKey, AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + file_name, "");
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
        /// Sends the list index to the preview. The unit stores 65/66/67 as 62/63/64 so that Config
        /// can map them back.
        /// </summary>
        private void OnBroderEffectsChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                updating = true;
                string borderEffect = borderEffectsCmb.SelectedItem.ToString();
                int effectIndex = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(borderEffect, 3);
                // The preview receives the speed with its offset of 8 and the unmapped list
                // effect.
                LedScreen.ChangeBolder(screenInfo.DisplayKey, borderSpeedCmb.SelectedIndex + 1 + 8, 4, effectIndex);
                if (effectIndex == 65)
                {
                    selectBroderUnit.display_effects = 62;
                }
                else if (effectIndex == 66)
                {
                    selectBroderUnit.display_effects = 63;
                }
                else if (effectIndex == 67)
                {
                    selectBroderUnit.display_effects = 64;
                }
                else
                {
                    selectBroderUnit.display_effects = effectIndex;
                }
                // The grade is decided from the list effect, so list effects 65 to 67 get grade 4
                // even though they are stored as 62 to 64.
                switch (effectIndex)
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
                // Only list effects 62 and 65 disable the speed box. Config applies the same check
                // to the stored code.
                if (effectIndex == 62 || effectIndex == 65)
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
        /// The preview speed is offset by 8. The unit keeps the plain speed of 1–8.
        /// </summary>
        private void OnBroderSpeedChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                updating = true;
                // The effect is read again because ChangeBolder takes speed and effect together.
                string borderEffect = borderEffectsCmb.SelectedItem.ToString();
                int effectIndex = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(borderEffect, 3);
                LedScreen.ChangeBolder(screenInfo.DisplayKey, borderSpeedCmb.SelectedIndex + 1 + 8, 4, effectIndex);
                // For example, index 2 sends 11 to the preview and stores 3.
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
        /// Opens one wiring help window at a time, closing the previous one. The image name adds
        /// "(down)" or "(up)" only when two interfaces are listed.
        /// </summary>
        private void OnHelperClick(object sender, EventArgs e)
        {
            try
            {
                // The window is placed 330 pixels to the right of this panel and 100 pixels above
                // the middle view.
                int pointX = 330 + this.Location.X;
                int pointY = GobalData.MainForm.MiddleView.Location.Y - 100;
                if (sensorForm != null)
                {
                    sensorForm.Close();
                }
                SensorForm form = new SensorForm();
                form.Icon = GobalData.MainForm.Icon;
                form.Location = new Point(pointX, pointY);

                Image image = null;
                // With two interfaces and the first one selected, the file is the device name plus
                // "(down).jpg" under image\sensor\direc. With one interface, no suffix is added.
                string path = GobalData.appPath + "\\image\\sensor\\direc\\" + screenInfo.Obj.device_name + ((comboBoxSensorAddr.Items.Count > 1)? (comboBoxSensorAddr.SelectedIndex == 0) ?"(down)":"(up)":"") + ".jpg";
                using (Stream fs = File.OpenRead(path))
                {
                    using (Image source = Image.FromStream(fs))
                    {
                        // The image is copied into a new Bitmap because an image made from a
                        // stream needs that stream kept open, while the copy does not.
                        image = new Bitmap(source);
                    }
                    fs.Close();
                }
                form.Config(image);
                form.Show();
                // The form is kept so that the next click can close it before opening another.
                sensorForm = form;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnHelperClick >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Items follow the iteration order of BorderDisplayEffects. Effect names are turned back
        /// into indices by name, not by position.
        /// </summary>
        private void InitBroderDisplayEffects()
        {
            try
            {
                // The previous flag is restored at the end, so a caller that had updating raised
                // keeps it raised.
                bool wasUpdating = updating;
                updating = true;
                borderEffectsCmb.Items.Clear();
                int index = 0;
                string effectName = "";
                foreach (KeyValuePair<int, string> pair in GobalData.BorderDisplayEffects)
                {
                    index = pair.Key;
                    // Names are translated here, and the effect lookups elsewhere pass the
                    // translated name back.
                    effectName = GobalData.allcatalog.GetString(pair.Value);
                    borderEffectsCmb.Items.Add(effectName);
                }
                updating = wasUpdating;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("InitBroderDisplayEffects >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Called from the constructor only. Config and the border handlers then select from these
        /// lists by index.
        /// </summary>
        private void InitBroderSpeed()
        {
            borderSpeedCmb.Items.Clear();
            // Both lists hold 1 to 8, so index + 1 gives the stored speed or width.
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
        /// Style names and images must stay in step, because the draw handler uses the item index
        /// as the image index.
        /// </summary>
        private void InitBorderStyle()
        {
            try
            {
                // Names and images are cleared together so that their indices stay aligned.
                borderStyleCmb.Items.Clear();
                imageList.Images.Clear();
                // BroderImages is read by the same index, so it needs at least as many entries as
                // BroderStrs. Otherwise the loop throws and the lists are left partly filled.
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

        protected override void Dispose(bool disposing)
        {
            // components owns the two image lists. The child controls are disposed by the base
            // class.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It attaches the handlers above: the four position spinners to
        /// OnLocationSizeChanged, the style, size, effect and speed lists to their border handlers,
        /// and most sensor controls to OnControllerChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WindPowerSensorView));
            this.groupBoxLocation = new System.Windows.Forms.GroupBox();
            this.numUpDownH = new System.Windows.Forms.NumericUpDown();
            this.numUpDownY = new System.Windows.Forms.NumericUpDown();
            this.numUpDownW = new System.Windows.Forms.NumericUpDown();
            this.numUpDownX = new System.Windows.Forms.NumericUpDown();
            this.labelH = new System.Windows.Forms.Label();
            this.txtBoxName = new System.Windows.Forms.TextBox();
            this.labelW = new System.Windows.Forms.Label();
            this.labelY = new System.Windows.Forms.Label();
            this.labelX = new System.Windows.Forms.Label();
            this.labelName = new System.Windows.Forms.Label();
            this.colorComboBoxNormal = new LedshowYQ.Preview.ColorComBox.ColorCombox();
            this.colorComboBoxThreshold = new LedshowYQ.Preview.ColorComBox.ColorCombox();
            this.numUpDownLimitValue = new System.Windows.Forms.NumericUpDown();
            this.labAlarm = new System.Windows.Forms.Label();
            this.labNormal = new System.Windows.Forms.Label();
            this.btnUnderline = new System.Windows.Forms.Button();
            this.btnItalic = new System.Windows.Forms.Button();
            this.btnBold = new System.Windows.Forms.Button();
            this.tbSensorCustomText = new System.Windows.Forms.TextBox();
            this.chkBoxCustomText = new System.Windows.Forms.CheckBox();
            this.numUpDownFontSize = new System.Windows.Forms.NumericUpDown();
            this.label_temperature_font = new System.Windows.Forms.Label();
            this.gbox_temperature_sensor = new System.Windows.Forms.GroupBox();
            this.helperPicBox = new System.Windows.Forms.PictureBox();
            this.comboBoxConditions = new System.Windows.Forms.ComboBox();
            this.comboBoxSensorType = new CCWin.SkinControl.SkinComboBox();
            this.comboBoxSensorAddr = new CCWin.SkinControl.SkinComboBox();
            this.comboBoxSensorUnit = new CCWin.SkinControl.SkinComboBox();
            this.comboBoxFont = new CCWin.SkinControl.SkinComboBox();
            this.numUpDownDecimalPlaces = new System.Windows.Forms.NumericUpDown();
            this.numUpDownCorrection = new System.Windows.Forms.NumericUpDown();
            this.labCorrection = new System.Windows.Forms.Label();
            this.labTemperatureUnit = new System.Windows.Forms.Label();
            this.labSensorAddr = new System.Windows.Forms.Label();
            this.labSensorType = new System.Windows.Forms.Label();
            this.labMode = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.borderStyleCmb = new System.Windows.Forms.ComboBox();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.borderGroupBox = new System.Windows.Forms.GroupBox();
            this.borderSpeedCmb = new CCWin.SkinControl.SkinComboBox();
            this.styleSizeCmb = new CCWin.SkinControl.SkinComboBox();
            this.borderEffectsCmb = new CCWin.SkinControl.SkinComboBox();
            this.borderCheckBox = new System.Windows.Forms.CheckBox();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.shareProgramLabel = new System.Windows.Forms.Label();
            this.groupBoxLocation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownW)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownLimitValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownFontSize)).BeginInit();
            this.gbox_temperature_sensor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.helperPicBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownDecimalPlaces)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownCorrection)).BeginInit();
            this.borderGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxLocation
            // 
            this.groupBoxLocation.Controls.Add(this.numUpDownH);
            this.groupBoxLocation.Controls.Add(this.numUpDownY);
            this.groupBoxLocation.Controls.Add(this.numUpDownW);
            this.groupBoxLocation.Controls.Add(this.numUpDownX);
            this.groupBoxLocation.Controls.Add(this.labelH);
            this.groupBoxLocation.Controls.Add(this.txtBoxName);
            this.groupBoxLocation.Controls.Add(this.labelW);
            this.groupBoxLocation.Controls.Add(this.labelY);
            this.groupBoxLocation.Controls.Add(this.labelX);
            this.groupBoxLocation.Controls.Add(this.labelName);
            this.groupBoxLocation.Location = new System.Drawing.Point(0, -3);
            this.groupBoxLocation.Margin = new System.Windows.Forms.Padding(0);
            this.groupBoxLocation.Name = "groupBoxLocation";
            this.groupBoxLocation.Padding = new System.Windows.Forms.Padding(0);
            this.groupBoxLocation.Size = new System.Drawing.Size(123, 168);
            this.groupBoxLocation.TabIndex = 25;
            this.groupBoxLocation.TabStop = false;
            // 
            // numUpDownH
            // 
            this.numUpDownH.Location = new System.Drawing.Point(63, 140);
            this.numUpDownH.Name = "numUpDownH";
            this.numUpDownH.Size = new System.Drawing.Size(56, 25);
            this.numUpDownH.TabIndex = 2;
            this.numUpDownH.ValueChanged += new System.EventHandler(this.OnLocationSizeChanged);
            // 
            // numUpDownY
            // 
            this.numUpDownY.Location = new System.Drawing.Point(63, 89);
            this.numUpDownY.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.numUpDownY.Name = "numUpDownY";
            this.numUpDownY.Size = new System.Drawing.Size(56, 25);
            this.numUpDownY.TabIndex = 2;
            this.numUpDownY.ValueChanged += new System.EventHandler(this.OnLocationSizeChanged);
            // 
            // numUpDownW
            // 
            this.numUpDownW.Location = new System.Drawing.Point(3, 140);
            this.numUpDownW.Name = "numUpDownW";
            this.numUpDownW.Size = new System.Drawing.Size(56, 25);
            this.numUpDownW.TabIndex = 2;
            this.numUpDownW.ValueChanged += new System.EventHandler(this.OnLocationSizeChanged);
            // 
            // numUpDownX
            // 
            this.numUpDownX.Location = new System.Drawing.Point(3, 89);
            this.numUpDownX.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.numUpDownX.Name = "numUpDownX";
            this.numUpDownX.Size = new System.Drawing.Size(56, 25);
            this.numUpDownX.TabIndex = 2;
            this.numUpDownX.ValueChanged += new System.EventHandler(this.OnLocationSizeChanged);
            // 
            // labelH
            // 
            this.labelH.AutoSize = true;
            this.labelH.Location = new System.Drawing.Point(61, 122);
            this.labelH.Name = "labelH";
            this.labelH.Size = new System.Drawing.Size(55, 20);
            this.labelH.TabIndex = 0;
            this.labelH.Text = "Height";
            // 
            // txtBoxName
            // 
            this.txtBoxName.Location = new System.Drawing.Point(3, 37);
            this.txtBoxName.Name = "txtBoxName";
            this.txtBoxName.Size = new System.Drawing.Size(116, 25);
            this.txtBoxName.TabIndex = 1;
            this.txtBoxName.TextChanged += new System.EventHandler(this.OnNameTextChange);
            // 
            // labelW
            // 
            this.labelW.AutoSize = true;
            this.labelW.Location = new System.Drawing.Point(3, 122);
            this.labelW.Name = "labelW";
            this.labelW.Size = new System.Drawing.Size(50, 20);
            this.labelW.TabIndex = 0;
            this.labelW.Text = "Width";
            // 
            // labelY
            // 
            this.labelY.AutoSize = true;
            this.labelY.Location = new System.Drawing.Point(61, 71);
            this.labelY.Name = "labelY";
            this.labelY.Size = new System.Drawing.Size(17, 20);
            this.labelY.TabIndex = 0;
            this.labelY.Text = "Y";
            // 
            // labelX
            // 
            this.labelX.AutoSize = true;
            this.labelX.Location = new System.Drawing.Point(3, 71);
            this.labelX.Name = "labelX";
            this.labelX.Size = new System.Drawing.Size(18, 20);
            this.labelX.TabIndex = 0;
            this.labelX.Text = "X";
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(3, 20);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(49, 20);
            this.labelName.TabIndex = 0;
            this.labelName.Text = "Name";
            // 
            // colorComboBoxNormal
            // 
            this.colorComboBoxNormal.BackColor = System.Drawing.Color.Black;
            this.colorComboBoxNormal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorComboBoxNormal.Location = new System.Drawing.Point(6, 139);
            this.colorComboBoxNormal.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.colorComboBoxNormal.Name = "colorComboBoxNormal";
            this.colorComboBoxNormal.SelectColor = System.Drawing.Color.Black;
            this.colorComboBoxNormal.Size = new System.Drawing.Size(36, 21);
            this.colorComboBoxNormal.TabIndex = 52;
            this.colorComboBoxNormal.Click += new System.EventHandler(this.colorComboBoxCustomerText_ColorChanged);
            // 
            // colorComboBoxThreshold
            // 
            this.colorComboBoxThreshold.BackColor = System.Drawing.Color.Black;
            this.colorComboBoxThreshold.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorComboBoxThreshold.Location = new System.Drawing.Point(158, 140);
            this.colorComboBoxThreshold.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.colorComboBoxThreshold.Name = "colorComboBoxThreshold";
            this.colorComboBoxThreshold.SelectColor = System.Drawing.Color.Black;
            this.colorComboBoxThreshold.Size = new System.Drawing.Size(36, 21);
            this.colorComboBoxThreshold.TabIndex = 53;
            this.colorComboBoxThreshold.Visible = false;
            this.colorComboBoxThreshold.Click += new System.EventHandler(this.colorComboBoxCustomerText_ColorChanged);
            // 
            // numUpDownLimitValue
            // 
            this.numUpDownLimitValue.Location = new System.Drawing.Point(104, 140);
            this.numUpDownLimitValue.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.numUpDownLimitValue.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numUpDownLimitValue.Minimum = new decimal(new int[] {
            65535,
            0,
            0,
            -2147483648});
            this.numUpDownLimitValue.Name = "numUpDownLimitValue";
            this.numUpDownLimitValue.Size = new System.Drawing.Size(48, 25);
            this.numUpDownLimitValue.TabIndex = 2;
            this.numUpDownLimitValue.Visible = false;
            this.numUpDownLimitValue.ValueChanged += new System.EventHandler(this.OnControllerChanged);
            // 
            // labAlarm
            // 
            this.labAlarm.AutoSize = true;
            this.labAlarm.Location = new System.Drawing.Point(155, 122);
            this.labAlarm.Name = "labAlarm";
            this.labAlarm.Size = new System.Drawing.Size(76, 20);
            this.labAlarm.TabIndex = 0;
            this.labAlarm.Text = "Threshold";
            this.labAlarm.Visible = false;
            // 
            // labNormal
            // 
            this.labNormal.AutoSize = true;
            this.labNormal.Location = new System.Drawing.Point(3, 122);
            this.labNormal.Name = "labNormal";
            this.labNormal.Size = new System.Drawing.Size(59, 20);
            this.labNormal.TabIndex = 0;
            this.labNormal.Text = "Normal";
            // 
            // btnUnderline
            // 
            this.btnUnderline.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUnderline.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnUnderline.ForeColor = System.Drawing.SystemColors.Control;
            this.btnUnderline.Image = ((System.Drawing.Image)(resources.GetObject("btnUnderline.Image")));
            this.btnUnderline.Location = new System.Drawing.Point(487, 86);
            this.btnUnderline.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnUnderline.Name = "btnUnderline";
            this.btnUnderline.Size = new System.Drawing.Size(21, 28);
            this.btnUnderline.TabIndex = 11;
            this.btnUnderline.UseVisualStyleBackColor = true;
            this.btnUnderline.Click += new System.EventHandler(this.btnUnderline_Click);
            // 
            // btnItalic
            // 
            this.btnItalic.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnItalic.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnItalic.ForeColor = System.Drawing.SystemColors.Control;
            this.btnItalic.Image = ((System.Drawing.Image)(resources.GetObject("btnItalic.Image")));
            this.btnItalic.Location = new System.Drawing.Point(460, 86);
            this.btnItalic.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnItalic.Name = "btnItalic";
            this.btnItalic.Size = new System.Drawing.Size(21, 28);
            this.btnItalic.TabIndex = 10;
            this.btnItalic.UseVisualStyleBackColor = true;
            this.btnItalic.Click += new System.EventHandler(this.btnItalic_Click);
            // 
            // btnBold
            // 
            this.btnBold.BackColor = System.Drawing.SystemColors.Control;
            this.btnBold.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btnBold.FlatAppearance.BorderSize = 0;
            this.btnBold.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBold.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBold.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnBold.Image = ((System.Drawing.Image)(resources.GetObject("btnBold.Image")));
            this.btnBold.Location = new System.Drawing.Point(436, 86);
            this.btnBold.Margin = new System.Windows.Forms.Padding(0);
            this.btnBold.Name = "btnBold";
            this.btnBold.Size = new System.Drawing.Size(21, 28);
            this.btnBold.TabIndex = 9;
            this.btnBold.UseVisualStyleBackColor = true;
            this.btnBold.Click += new System.EventHandler(this.btnBold_Click);
            // 
            // tbSensorCustomText
            // 
            this.tbSensorCustomText.Location = new System.Drawing.Point(6, 88);
            this.tbSensorCustomText.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tbSensorCustomText.Name = "tbSensorCustomText";
            this.tbSensorCustomText.Size = new System.Drawing.Size(214, 25);
            this.tbSensorCustomText.TabIndex = 5;
            this.tbSensorCustomText.TextChanged += new System.EventHandler(this.OnControllerChanged);
            // 
            // chkBoxCustomText
            // 
            this.chkBoxCustomText.Location = new System.Drawing.Point(6, 71);
            this.chkBoxCustomText.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkBoxCustomText.Name = "chkBoxCustomText";
            this.chkBoxCustomText.Size = new System.Drawing.Size(93, 22);
            this.chkBoxCustomText.TabIndex = 4;
            this.chkBoxCustomText.Text = "Custom text";
            this.chkBoxCustomText.UseVisualStyleBackColor = true;
            this.chkBoxCustomText.CheckedChanged += new System.EventHandler(this.OnControllerChanged);
            // 
            // numUpDownFontSize
            // 
            this.numUpDownFontSize.Location = new System.Drawing.Point(366, 89);
            this.numUpDownFontSize.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.numUpDownFontSize.Minimum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numUpDownFontSize.Name = "numUpDownFontSize";
            this.numUpDownFontSize.Size = new System.Drawing.Size(69, 25);
            this.numUpDownFontSize.TabIndex = 2;
            this.numUpDownFontSize.Value = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.numUpDownFontSize.ValueChanged += new System.EventHandler(this.OnControllerChanged);
            // 
            // label_temperature_font
            // 
            this.label_temperature_font.AutoSize = true;
            this.label_temperature_font.Location = new System.Drawing.Point(222, 71);
            this.label_temperature_font.Name = "label_temperature_font";
            this.label_temperature_font.Size = new System.Drawing.Size(39, 20);
            this.label_temperature_font.TabIndex = 0;
            this.label_temperature_font.Text = "Font";
            // 
            // gbox_temperature_sensor
            // 
            this.gbox_temperature_sensor.Controls.Add(this.helperPicBox);
            this.gbox_temperature_sensor.Controls.Add(this.comboBoxConditions);
            this.gbox_temperature_sensor.Controls.Add(this.comboBoxSensorType);
            this.gbox_temperature_sensor.Controls.Add(this.comboBoxSensorAddr);
            this.gbox_temperature_sensor.Controls.Add(this.comboBoxSensorUnit);
            this.gbox_temperature_sensor.Controls.Add(this.comboBoxFont);
            this.gbox_temperature_sensor.Controls.Add(this.colorComboBoxThreshold);
            this.gbox_temperature_sensor.Controls.Add(this.colorComboBoxNormal);
            this.gbox_temperature_sensor.Controls.Add(this.labAlarm);
            this.gbox_temperature_sensor.Controls.Add(this.numUpDownLimitValue);
            this.gbox_temperature_sensor.Controls.Add(this.btnUnderline);
            this.gbox_temperature_sensor.Controls.Add(this.numUpDownDecimalPlaces);
            this.gbox_temperature_sensor.Controls.Add(this.btnItalic);
            this.gbox_temperature_sensor.Controls.Add(this.btnBold);
            this.gbox_temperature_sensor.Controls.Add(this.numUpDownCorrection);
            this.gbox_temperature_sensor.Controls.Add(this.numUpDownFontSize);
            this.gbox_temperature_sensor.Controls.Add(this.labNormal);
            this.gbox_temperature_sensor.Controls.Add(this.tbSensorCustomText);
            this.gbox_temperature_sensor.Controls.Add(this.label_temperature_font);
            this.gbox_temperature_sensor.Controls.Add(this.chkBoxCustomText);
            this.gbox_temperature_sensor.Controls.Add(this.labCorrection);
            this.gbox_temperature_sensor.Controls.Add(this.labTemperatureUnit);
            this.gbox_temperature_sensor.Controls.Add(this.labSensorAddr);
            this.gbox_temperature_sensor.Controls.Add(this.labSensorType);
            this.gbox_temperature_sensor.Controls.Add(this.labMode);
            this.gbox_temperature_sensor.Location = new System.Drawing.Point(125, -3);
            this.gbox_temperature_sensor.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gbox_temperature_sensor.Name = "gbox_temperature_sensor";
            this.gbox_temperature_sensor.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gbox_temperature_sensor.Size = new System.Drawing.Size(532, 168);
            this.gbox_temperature_sensor.TabIndex = 26;
            this.gbox_temperature_sensor.TabStop = false;
            // 
            // helperPicBox
            // 
            this.helperPicBox.Image = ((System.Drawing.Image)(resources.GetObject("helperPicBox.Image")));
            this.helperPicBox.InitialImage = ((System.Drawing.Image)(resources.GetObject("helperPicBox.InitialImage")));
            this.helperPicBox.Location = new System.Drawing.Point(226, 134);
            this.helperPicBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.helperPicBox.Name = "helperPicBox";
            this.helperPicBox.Size = new System.Drawing.Size(28, 30);
            this.helperPicBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.helperPicBox.TabIndex = 72;
            this.helperPicBox.TabStop = false;
            this.helperPicBox.Visible = false;
            this.helperPicBox.Click += new System.EventHandler(this.OnHelperClick);
            // 
            // comboBoxConditions
            // 
            this.comboBoxConditions.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboBoxConditions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxConditions.FormattingEnabled = true;
            this.comboBoxConditions.Location = new System.Drawing.Point(49, 139);
            this.comboBoxConditions.Name = "comboBoxConditions";
            this.comboBoxConditions.Size = new System.Drawing.Size(50, 26);
            this.comboBoxConditions.TabIndex = 75;
            this.comboBoxConditions.Visible = false;
            this.comboBoxConditions.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.OnTimeFlagDrawItem);
            this.comboBoxConditions.SelectedIndexChanged += new System.EventHandler(this.OnControllerChanged);
            // 
            // comboBoxSensorType
            // 
            this.comboBoxSensorType.BaseColor = System.Drawing.SystemColors.Control;
            this.comboBoxSensorType.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.comboBoxSensorType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxSensorType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSensorType.FormattingEnabled = true;
            this.comboBoxSensorType.Location = new System.Drawing.Point(5, 37);
            this.comboBoxSensorType.Name = "comboBoxSensorType";
            this.comboBoxSensorType.Size = new System.Drawing.Size(92, 26);
            this.comboBoxSensorType.TabIndex = 74;
            this.comboBoxSensorType.WaterText = "";
            this.comboBoxSensorType.SelectedIndexChanged += new System.EventHandler(this.OnControllerChanged);
            // 
            // comboBoxSensorAddr
            // 
            this.comboBoxSensorAddr.BaseColor = System.Drawing.SystemColors.Control;
            this.comboBoxSensorAddr.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.comboBoxSensorAddr.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxSensorAddr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSensorAddr.FormattingEnabled = true;
            this.comboBoxSensorAddr.Location = new System.Drawing.Point(104, 37);
            this.comboBoxSensorAddr.Name = "comboBoxSensorAddr";
            this.comboBoxSensorAddr.Size = new System.Drawing.Size(115, 26);
            this.comboBoxSensorAddr.TabIndex = 73;
            this.comboBoxSensorAddr.WaterText = "";
            this.comboBoxSensorAddr.SelectedIndexChanged += new System.EventHandler(this.OnControllerChanged);
            // 
            // comboBoxSensorUnit
            // 
            this.comboBoxSensorUnit.BaseColor = System.Drawing.SystemColors.Control;
            this.comboBoxSensorUnit.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.comboBoxSensorUnit.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxSensorUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSensorUnit.FormattingEnabled = true;
            this.comboBoxSensorUnit.Location = new System.Drawing.Point(224, 37);
            this.comboBoxSensorUnit.Name = "comboBoxSensorUnit";
            this.comboBoxSensorUnit.Size = new System.Drawing.Size(65, 26);
            this.comboBoxSensorUnit.TabIndex = 72;
            this.comboBoxSensorUnit.Visible = false;
            this.comboBoxSensorUnit.WaterText = "";
            this.comboBoxSensorUnit.SelectedIndexChanged += new System.EventHandler(this.OnControllerChanged);
            // 
            // comboBoxFont
            // 
            this.comboBoxFont.BaseColor = System.Drawing.SystemColors.Control;
            this.comboBoxFont.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.comboBoxFont.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFont.FormattingEnabled = true;
            this.comboBoxFont.Location = new System.Drawing.Point(226, 88);
            this.comboBoxFont.Name = "comboBoxFont";
            this.comboBoxFont.Size = new System.Drawing.Size(134, 26);
            this.comboBoxFont.TabIndex = 71;
            this.comboBoxFont.WaterText = "";
            this.comboBoxFont.SelectedIndexChanged += new System.EventHandler(this.OnControllerChanged);
            // 
            // numUpDownDecimalPlaces
            // 
            this.numUpDownDecimalPlaces.Location = new System.Drawing.Point(295, 38);
            this.numUpDownDecimalPlaces.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.numUpDownDecimalPlaces.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numUpDownDecimalPlaces.Name = "numUpDownDecimalPlaces";
            this.numUpDownDecimalPlaces.Size = new System.Drawing.Size(64, 25);
            this.numUpDownDecimalPlaces.TabIndex = 10;
            this.numUpDownDecimalPlaces.Visible = false;
            this.numUpDownDecimalPlaces.ValueChanged += new System.EventHandler(this.OnDecimalPlacesChanged);
            // 
            // numUpDownCorrection
            // 
            this.numUpDownCorrection.Location = new System.Drawing.Point(365, 38);
            this.numUpDownCorrection.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.numUpDownCorrection.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numUpDownCorrection.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            -2147483648});
            this.numUpDownCorrection.Name = "numUpDownCorrection";
            this.numUpDownCorrection.Size = new System.Drawing.Size(69, 25);
            this.numUpDownCorrection.TabIndex = 2;
            this.numUpDownCorrection.Visible = false;
            this.numUpDownCorrection.ValueChanged += new System.EventHandler(this.OnControllerChanged);
            // 
            // labCorrection
            // 
            this.labCorrection.AutoSize = true;
            this.labCorrection.Enabled = false;
            this.labCorrection.Location = new System.Drawing.Point(362, 20);
            this.labCorrection.Name = "labCorrection";
            this.labCorrection.Size = new System.Drawing.Size(79, 20);
            this.labCorrection.TabIndex = 0;
            this.labCorrection.Text = "Correction";
            this.labCorrection.Visible = false;
            // 
            // labTemperatureUnit
            // 
            this.labTemperatureUnit.AutoSize = true;
            this.labTemperatureUnit.Enabled = false;
            this.labTemperatureUnit.Location = new System.Drawing.Point(222, 20);
            this.labTemperatureUnit.Name = "labTemperatureUnit";
            this.labTemperatureUnit.Size = new System.Drawing.Size(37, 20);
            this.labTemperatureUnit.TabIndex = 0;
            this.labTemperatureUnit.Text = "Unit";
            this.labTemperatureUnit.Visible = false;
            // 
            // labSensorAddr
            // 
            this.labSensorAddr.AutoSize = true;
            this.labSensorAddr.Location = new System.Drawing.Point(101, 20);
            this.labSensorAddr.Name = "labSensorAddr";
            this.labSensorAddr.Size = new System.Drawing.Size(117, 20);
            this.labSensorAddr.TabIndex = 0;
            this.labSensorAddr.Text = "Sensor interface";
            // 
            // labSensorType
            // 
            this.labSensorType.AutoSize = true;
            this.labSensorType.Location = new System.Drawing.Point(3, 20);
            this.labSensorType.Name = "labSensorType";
            this.labSensorType.Size = new System.Drawing.Size(87, 20);
            this.labSensorType.TabIndex = 0;
            this.labSensorType.Text = "Sensor type";
            // 
            // labMode
            // 
            this.labMode.AutoSize = true;
            this.labMode.Enabled = false;
            this.labMode.Location = new System.Drawing.Point(292, 20);
            this.labMode.Name = "labMode";
            this.labMode.Size = new System.Drawing.Size(70, 20);
            this.labMode.TabIndex = 0;
            this.labMode.Text = "Precision";
            this.labMode.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 122);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(98, 20);
            this.label3.TabIndex = 24;
            this.label3.Text = "Border speed";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 71);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(102, 20);
            this.label2.TabIndex = 18;
            this.label2.Text = "Border effects";
            // 
            // borderStyleCmb
            // 
            this.borderStyleCmb.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.borderStyleCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.borderStyleCmb.FormattingEnabled = true;
            this.borderStyleCmb.Location = new System.Drawing.Point(6, 37);
            this.borderStyleCmb.Name = "borderStyleCmb";
            this.borderStyleCmb.Size = new System.Drawing.Size(102, 26);
            this.borderStyleCmb.TabIndex = 16;
            this.borderStyleCmb.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.OnBorderStyleDrawItem);
            this.borderStyleCmb.SelectedIndexChanged += new System.EventHandler(this.OnBroderStyleChanged);
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList.ImageSize = new System.Drawing.Size(64, 8);
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // borderGroupBox
            // 
            this.borderGroupBox.Controls.Add(this.borderSpeedCmb);
            this.borderGroupBox.Controls.Add(this.styleSizeCmb);
            this.borderGroupBox.Controls.Add(this.borderEffectsCmb);
            this.borderGroupBox.Controls.Add(this.label3);
            this.borderGroupBox.Controls.Add(this.borderStyleCmb);
            this.borderGroupBox.Controls.Add(this.label2);
            this.borderGroupBox.Controls.Add(this.borderCheckBox);
            this.borderGroupBox.Location = new System.Drawing.Point(660, -3);
            this.borderGroupBox.Name = "borderGroupBox";
            this.borderGroupBox.Size = new System.Drawing.Size(151, 168);
            this.borderGroupBox.TabIndex = 33;
            this.borderGroupBox.TabStop = false;
            // 
            // borderSpeedCmb
            // 
            this.borderSpeedCmb.BaseColor = System.Drawing.SystemColors.Control;
            this.borderSpeedCmb.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.borderSpeedCmb.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.borderSpeedCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.borderSpeedCmb.FormattingEnabled = true;
            this.borderSpeedCmb.Location = new System.Drawing.Point(6, 139);
            this.borderSpeedCmb.Name = "borderSpeedCmb";
            this.borderSpeedCmb.Size = new System.Drawing.Size(139, 26);
            this.borderSpeedCmb.TabIndex = 74;
            this.borderSpeedCmb.WaterText = "";
            this.borderSpeedCmb.SelectedIndexChanged += new System.EventHandler(this.OnBroderSpeedChanged);
            // 
            // styleSizeCmb
            // 
            this.styleSizeCmb.BaseColor = System.Drawing.SystemColors.Control;
            this.styleSizeCmb.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.styleSizeCmb.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.styleSizeCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.styleSizeCmb.FormattingEnabled = true;
            this.styleSizeCmb.Location = new System.Drawing.Point(109, 37);
            this.styleSizeCmb.Name = "styleSizeCmb";
            this.styleSizeCmb.Size = new System.Drawing.Size(36, 26);
            this.styleSizeCmb.TabIndex = 73;
            this.styleSizeCmb.WaterText = "";
            this.styleSizeCmb.SelectedIndexChanged += new System.EventHandler(this.OnBroderStyleSizeChanged);
            // 
            // borderEffectsCmb
            // 
            this.borderEffectsCmb.BaseColor = System.Drawing.SystemColors.Control;
            this.borderEffectsCmb.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.borderEffectsCmb.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.borderEffectsCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.borderEffectsCmb.FormattingEnabled = true;
            this.borderEffectsCmb.Location = new System.Drawing.Point(6, 88);
            this.borderEffectsCmb.Name = "borderEffectsCmb";
            this.borderEffectsCmb.Size = new System.Drawing.Size(139, 26);
            this.borderEffectsCmb.TabIndex = 72;
            this.borderEffectsCmb.WaterText = "";
            this.borderEffectsCmb.SelectedIndexChanged += new System.EventHandler(this.OnBroderEffectsChanged);
            // 
            // borderCheckBox
            // 
            this.borderCheckBox.AutoSize = true;
            this.borderCheckBox.Location = new System.Drawing.Point(6, 19);
            this.borderCheckBox.Name = "borderCheckBox";
            this.borderCheckBox.Size = new System.Drawing.Size(134, 24);
            this.borderCheckBox.TabIndex = 1;
            this.borderCheckBox.Text = "Colorful border";
            this.borderCheckBox.UseVisualStyleBackColor = true;
            this.borderCheckBox.CheckedChanged += new System.EventHandler(this.OnBorderChecked);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "1.jpg");
            this.imageList1.Images.SetKeyName(1, "2.jpg");
            // 
            // shareProgramLabel
            // 
            this.shareProgramLabel.AutoSize = true;
            this.shareProgramLabel.Location = new System.Drawing.Point(0, -3);
            this.shareProgramLabel.Name = "shareProgramLabel";
            this.shareProgramLabel.Size = new System.Drawing.Size(0, 20);
            this.shareProgramLabel.TabIndex = 76;
            // 
            // WindPowerSensorView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.shareProgramLabel);
            this.Controls.Add(this.borderGroupBox);
            this.Controls.Add(this.gbox_temperature_sensor);
            this.Controls.Add(this.groupBoxLocation);
            this.Font = new System.Drawing.Font("微软雅黑", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "WindPowerSensorView";
            this.Size = new System.Drawing.Size(838, 165);
            this.groupBoxLocation.ResumeLayout(false);
            this.groupBoxLocation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownW)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownLimitValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownFontSize)).EndInit();
            this.gbox_temperature_sensor.ResumeLayout(false);
            this.gbox_temperature_sensor.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.helperPicBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownDecimalPlaces)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownCorrection)).EndInit();
            this.borderGroupBox.ResumeLayout(false);
            this.borderGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
	
}
