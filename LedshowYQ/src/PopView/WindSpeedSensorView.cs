/*
 * Edits the settings of one wind-speed sensor area in a program and keeps the LED screen preview
 * in step with them. The constructor localizes the panel and fills the border style, width, speed
 * and threshold lists. Config takes a SensorNode and its ScreenNode, rebuilds the lists that
 * depend on device type and protocol, copies the sensor fields into the controls, and finds or
 * creates the border record linked to the sensor. Most control events then go through
 * SaveToSensorType, which writes every control back into sensorType, rebuilds SensorAreaData,
 * hands it to LedScreen and reads back the adjusted size. The border handlers instead call
 * LedScreen directly and update selectBroderUnit, and the shared updating flag keeps all handlers
 * idle while the code itself is setting control values, so Config must run before any handler can
 * act.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using log4net;
using Alrerel.DynamicallyPre;
using Ledshow.Controller;
using static Alrerel.DynamicallyPre.LedAreaInfo;
using Alrerel.Utils.Helper;
using Alrerel.Xml;
using Alrerel.Utils;
using LedshowYQ.Model;
using LedshowYQ.UtilsView;
using LedshowYQ.Utils;
using LedshowYQ.Preview.ColorComBox;
using CCWin;
using CCWin.SkinControl;
using GNU.Gettext.WinForms;
using System.Runtime.InteropServices;
using System.Globalization;
#endregion

namespace LedshowYQ.PopView
{
    public class WindSpeedSensorView : UserControl
    {
        #region

        /// <summary>
        /// One logger is shared by every instance of the panel. Each catch block below logs only
        /// ex.Message, so stack traces are not recorded.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(typeof(WindSpeedSensorView));
     

        /// <summary>
        /// Localizer saves the untranslated control properties here when it localizes, and Revert
        /// restores them. Because of this, each Revert then Localize pass starts from the base
        /// texts rather than from an earlier translation.
        /// </summary>
        private GNU.Gettext.WinForms.ObjectPropertiesStore store = new GNU.Gettext.WinForms.ObjectPropertiesStore();
        /// <summary>
        /// Used only by SaveToSensorType, to check that this panel is the property view currently
        /// shown.
        /// </summary>
        public TreePanelView treePanelView;
        /// <summary>
        /// The tree node being edited. Config reads its Obj and Parent, and SaveToSensorType
        /// assigns sensorType back to its Obj.
        /// </summary>
        private SensorNode sensorNode;
        /// <summary>
        /// The settings object taken from sensorNode.Obj in Config. Every handler reads and writes
        /// it, so none of them can act before Config has run.
        /// </summary>
        private SensorType sensorType;
        /// <summary>
        /// Supplies the screen width and height limits, the protocol version and device type that
        /// shape the lists, and the DisplayKey passed to every LedScreen call.
        /// </summary>
        private ScreenNode screenInfo;
        /// <summary>
        /// The program node that owns the sensor. Its program_share flag locks the panel, and its
        /// children are searched for the sensor's border record.
        /// </summary>
        private ProgramInfoNode pin;
        /// <summary>
        /// The border node whose association_panel equals the sensor's unique_identifier, or null
        /// when Config finds no such node.
        /// </summary>
        private BroderNode broderNode;
        /// <summary>
        /// The border unit being edited: the first unit of broderNode, or a new default unit built
        /// in Config. The border handlers write style path, width, effect, speed and flicker grade
        /// into it.
        /// </summary>
        private BroderUnitType selectBroderUnit;
        /// <summary>
        /// While true, the change handlers return without writing anything, so values set by code
        /// are not treated as user edits.
        /// </summary>
        private bool updating;
        /// <summary>
        /// The bold, italic and underline states are kept as bools here, turned into 0 or 1 on
        /// save, and shown through the button FlatStyle.
        /// </summary>
        private bool fontBold;
        private bool fontItalic;
        private bool fontUnderLine;
        /// <summary>
        /// Rebuilt from sensorNode after each Config and each save. SaveToSensorType copies it into
        /// unmanaged memory for the screen call.
        /// </summary>
        private SensorAreaData sensorArea;
   
        /// <summary>
        /// The help window opened last. OnHelperClick closes it before opening a new one.
        /// </summary>
        private SensorForm sensorForm;

        #endregion

        #region

        private GroupBox groupBoxLocation;
        private NumericUpDown numUpDownY;
        private NumericUpDown numUpDownX;
        private Label labelH;
        private TextBox txtBoxName;
        private Label labelW;
        private Label labelY;
        private Label labelX;
        private Label labelName;
        private NumericUpDown numUpDownLimitValue;
        private Label labAlarm;
        private Label labNormal;
        private Button btnUnderline;
        private Button btnItalic;
        private Button btnBold;
        private CheckBox chkBoxCustomText;
        private Label label_temperature_font;
        private GroupBox temperatureSensorGroupbox;
        private NumericUpDown numUpDownDecimalPlaces;
        private NumericUpDown numUpDownCorrection;
        private Label labCorrection;
        private Label labMode;
        private Label labTemperatureUnit;
        private Label labSensorAddr;
        private Label labSensorType;
        private TextBox tbUnitCofficient;
        private Label labUnitCoefficient;
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// These four controls are internal rather than private, so other code in the same assembly
        /// can reach them.
        /// </summary>
        internal NumericUpDown numUpDownH;
        internal NumericUpDown numUpDownW;
        internal TextBox tbSensorCustomText;
        internal NumericUpDown numUpDownFontSize;
        private Label label3;
        private Label label2;
        /// <summary>
        /// Owner-drawn list of border styles. Item i is drawn with image i of imageList, and its
        /// text is also the file name suffix of the border image.
        /// </summary>
        private ComboBox borderStyleCmb;
        /// <summary>
        /// Holds the border style previews at 64 by 8 pixels, filled in step with borderStyleCmb by
        /// InitBorderStyle.
        /// </summary>
        private ImageList imageList;
        private ColorCombox colorComboBoxNormal;
        private ColorCombox colorComboBoxThreshold;
        private GroupBox borderGroupBox;
        private CheckBox borderCheckBox;
        /// <summary>
        /// Holds the two threshold condition images, drawn in comboBoxConditions in the same order
        /// as its empty entries.
        /// </summary>
        private ImageList imageList1;
        private SkinComboBox borderSpeedCmb;
        private SkinComboBox borderEffectsCmb;
        private SkinComboBox styleSizeCmb;
        /// <summary>
        /// Its selected index is saved as thresh_mode, and Config selects it back from that value.
        /// </summary>
        private ComboBox comboBoxConditions;
        private SkinComboBox comboBoxSensorType;
        private SkinComboBox comboBoxSensorAddr;
        /// <summary>
        /// Its index is saved as unitType and also decides showUnit in SaveToSensorType.
        /// </summary>
        private SkinComboBox comboBoxSensorUnit;
        private SkinComboBox comboBoxFont;
       
        private PictureBox helperPicBox;
        /// <summary>
        /// Hidden by its layout settings. Config still sets its text and copies that text to the
        /// main status bar.
        /// </summary>
        private Label shareProgramLabel;

        #endregion

        #region

        /// <summary>
        /// Exceptions during construction are only logged, so the panel can exist with some lists
        /// unfilled. The border lists read GobalData.MainForm.LeftView.treePanelView, so the main
        /// form must be set up before this panel is created.
        /// </summary>
        public WindSpeedSensorView(TreePanelView treePanelView)
        {
            try
            {
                // Creates the controls and wires their events. It must run before localization and
                // the list fills below, since they all touch these controls.
                InitializeComponent();

                #region   语言国际化

                // Localizing to English first and then to the current language resets the control
                // texts to a known base before the real translation is applied. Gettext language
                // codes use '_', while CultureInfo needs '-'.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
                Localizer.Revert(this, store);
                Localizer.Localize(this, GobalData.allcatalog, store);

                // Example: a CurrentLanguage of en_US becomes the culture name en-US.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                Localizer.Revert(this, store);
                Localizer.Localize(this, GobalData.allcatalog, store);
                #endregion

                // Kept for SaveToSensorType, which writes changes only while that tree panel shows
                // this view.
                this.treePanelView = treePanelView;

                // Setting updating keeps the list fills below from running the change handlers
                // before a sensor is loaded.
                updating = true;

                // Style names and images, then the 1 to 8 speed and width lists. The effect and
                // font lists wait until Config.
                InitBorderStyle();
                InitBroderSpeed();

                // Neither fill above changes the flag, so it is still true for the threshold list
                // fill that follows.
                updating = true;

                // Fills the two image-only threshold entries that Config later selects by
                // thresh_mode.
                YB_Init_GeneralSensor_Threshold();
            }
            catch (Exception ex)
            {
                // Leaving updating set after a failed construction stops the handlers from acting
                // until Config runs.
                updating = true;
                logger.ErrorFormat("WindSpeedSensorView >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Loads one sensor into the panel. Config reads node.Obj as SensorType and node.Parent as
        /// ProgramInfoNode. If either cast fails, the exception is logged in the catch at the end,
        /// and that catch also clears updating.
        /// </summary>
        public void Config(SensorNode node, ScreenNode screenInfo)
        {
            try
            {

                // Set before any control is touched, because each assignment below raises a change
                // event.
                updating = true;

                #region   语言国际化

                // A failure in this inner block is only logged, so an unknown language code does
                // not stop the sensor from loading.
                try
                {
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                    Localizer.Revert(this, store);
                    Localizer.Localize(this, GobalData.allcatalog, store);
                }
                catch (Exception ex)
                {
                    logger.ErrorFormat("Config >> ERROR>{0:s}", ex.Message);
                }
                #endregion

                sensorNode = node;
                // The sensor settings are taken from the node itself, so later edits to sensorType
                // show in node.Obj too.
                sensorType = (SensorType)node.Obj;
                this.screenInfo = screenInfo;
                pin = (ProgramInfoNode)node.Parent;

                // The border group and helper icon are shown only for protocol version 2.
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

                // The preview area is switched out of video mode and into picture mode with this
                // panel passed along. The transparency set further down goes to the same
                // MiddleView.
                GobalData.MainForm.MiddleView.OnIsShowVideo(false, null);
                GobalData.MainForm.MiddleView.OnIsShowPictrue(true, this);


                // A shared program gets a localized lock message, and any other program gets empty
                // text. Setting Enabled to false on this panel also disables all of its child
                // controls.
                shareProgramLabel.Text = pin.Obj.program_share ? GobalData.allcatalog.GetString("The program sharing has been locked, for editing,Please right click to cancel sharing") : "";
                GobalData.MainForm.statusInfoLabel.Text = shareProgramLabel.Text;
                this.Enabled = !pin.Obj.program_share;

                updating = true;

                // The effect and font lists are rebuilt only on first use or after a language
                // change. The type, interface and unit lists below are rebuilt on every Config.
                if (GobalData.IsFirstInitWindSpeed || GobalData.IsChangeLanguage)
                {
                    // Both lists depend only on global data and the language, so they are not
                    // rebuilt for each sensor.
                    InitBroderDisplayEffects();
                    InitSensorFontName();
                }

                // Only the first-use flag is cleared here. IsChangeLanguage is left as it is.
                GobalData.IsFirstInitWindSpeed = false;

                // These three lists depend on the screen's device type and protocol, which can
                // differ between sensors. So they are rebuilt on every Config.
                YB_Init_GeneralSensor_SensorType(screenInfo.Obj.device_type);
                YB_Init_GeneralSensor_SensorAddress(screenInfo.Obj.device_type);
                YB_Init_GeneralSensor_GeneralUnit(screenInfo.Obj.potocol_version);

                updating = true;

                // The spin box maxima follow the current screen size. The X + W and Y + H limits
                // are checked separately when values change.
                numUpDownX.Maximum = screenInfo.Obj.w;
                numUpDownY.Maximum = screenInfo.Obj.h;
                numUpDownW.Maximum = screenInfo.Obj.w;
                numUpDownH.Maximum = screenInfo.Obj.h;

                // An area that would stick out past the screen edge is reset to start at 0 and
                // span the full width or height. This happens before the values reach the spin
                // boxes, because their Maximum was just set to the screen size.
                if (sensorType.x + sensorType.w > screenInfo.Obj.w)
                {
                    // Example: on a 128-wide screen, x 100 and w 64 give 164, which is past 128.
                    // So x becomes 0 and w becomes 128.
                    sensorType.x = 0;
                    sensorType.w = screenInfo.Obj.w;
                }

                if (sensorType.y + sensorType.h > this.screenInfo.Obj.h)
                {
                    // Example: on a 32-high screen, y 20 and h 16 give 36, so y becomes 0 and h
                    // becomes 32.
                    sensorType.y = 0;
                    sensorType.h = this.screenInfo.Obj.h;
                }

                txtBoxName.Text = sensorType.name;
                // These assignments fire OnLocationSizeChanged, which returns because updating is
                // set. A stored value outside a spin box's Minimum or Maximum makes NumericUpDown
                // throw, and Config then stops in its catch.
                numUpDownX.Value = sensorType.x;
                numUpDownY.Value = sensorType.y;
                numUpDownW.Value = sensorType.w;
                numUpDownH.Value = sensorType.h;

                // The int flag is turned into text and then into a bool. The check box event that
                // follows is skipped because updating is set.
                chkBoxCustomText.Checked = FormPublicMethod.OnConvertStringToBool(Convert.ToString(sensorType.dispaly_fixed_text));
                tbSensorCustomText.Text = sensorType.fixed_text;

             
                this.colorComboBoxNormal.SelectColor = GlobalHelper.OnConvertStringToColor(((SensorType)node.Obj).normal_color);



                // If the saved font is not in the list, the first font is used, and that choice is
                // written back into the sensor. This keeps the saved name pointing at an existing
                // entry.
                SystemFontsInfo systemFont = FormPublicMethod.OnGetSystemPathForFontName(sensorType.font);
                // ComboBox leaves SelectedIndex at -1 when the object given is not one of its
                // items. That case is handled by the fallback below.
                this.comboBoxFont.SelectedItem = systemFont;
                if (comboBoxFont.SelectedIndex < 0)
                {
                    comboBoxFont.SelectedIndex = 0;
                }
                // Whatever font ends up selected, its ToString text becomes the sensor's font name
                // before anything else reads it.
                sensorType.font = comboBoxFont.SelectedItem.ToString();

                // The font size must lie within the spin box range, which is a Minimum of 4 and
                // the NumericUpDown default Maximum of 100.
                this.numUpDownFontSize.Value = sensorType.font_size;
                fontBold = FormPublicMethod.OnConvertInt32ToBool(sensorType.font_bold);
                fontItalic = FormPublicMethod.OnConvertInt32ToBool(sensorType.font_italic);
                fontUnderLine = FormPublicMethod.OnConvertInt32ToBool(sensorType.font_underline);

                // The stored index must exist in the list that was just built. On device types
                // with one sensor type entry, only 0 is valid.
                comboBoxSensorType.SelectedIndex = sensorType.sensor_type;

                // Rebuilding clears the unit list's selection. The unit index is set again further
                // down from unitType.
                YB_Init_GeneralSensor_GeneralUnit(screenInfo.Obj.potocol_version);

                // If the saved interface text is not in the list, the index is chosen from the
                // text. Either "USB转485（下）" or "USB-RS485(Down/1)" selects 0. Anything else
                // selects 1, or 0 when the list has a single entry.
                comboBoxSensorAddr.SelectedItem = sensorType.sensorAddrType;
                if (comboBoxSensorAddr.SelectedIndex < 0)
                {
                    comboBoxSensorAddr.SelectedIndex = sensorType.sensorAddrType.Equals("USB转485（下）") || sensorType.sensorAddrType.Equals("USB-RS485(Down/1)") ? 0 : (comboBoxSensorAddr.Items.Count > 1 ? 1 : 0);
                }

                // The Maximum is reset to 4 before the stored precision is assigned, so a value
                // from 2 to 4 is accepted here. The protocol block below may then narrow the
                // range.
                numUpDownDecimalPlaces.Maximum = 4;
                numUpDownDecimalPlaces.Value = sensorType.significantDigits;
                // The stored float is cast to decimal. Values outside the spin box range of -5 to
                // 5 from the layout make the assignment throw.
                numUpDownCorrection.Value = (decimal)sensorType.correction;

                tbUnitCofficient.Text = Convert.ToString(sensorType.unitCoefficient);

                // The condition list has two entries, so thresh_mode must be 0 or 1.
                comboBoxConditions.SelectedIndex = sensorType.thresh_mode;
                this.colorComboBoxThreshold.SelectColor = GlobalHelper.OnConvertStringToColor(sensorType.threshold_color);
                // The threshold spin box range set in the layout runs from -65535 to 65535.
                numUpDownLimitValue.Value = sensorType.thresh;
                // Transparency is handed to the preview area rather than to a control on this
                // panel.
                GobalData.MainForm.MiddleView.AlphaValue = sensorType.transparency;

                // Also enables the custom text box from the check box state set above.
                UpdateFontBtnFlatStyle();

                // The unit list holds three entries, so unitType must be 0, 1 or 2.
                comboBoxSensorUnit.SelectedIndex = sensorType.unitType;

                // Under protocol 2 the correction takes one decimal step of 0.1 within -5 to 5,
                // precision is capped at 1, and the unit coefficient is hidden. Other protocols
                // use whole-number correction and up to 4 decimal places.
                if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    labCorrection.Text = GobalData.allcatalog.GetString("Correction");

                    numUpDownCorrection.DecimalPlaces = 1;
                    // 1 / 10^1 gives the 0.1 step.
                    var increment = 1.0 / Math.Pow(10, 1);
                    numUpDownCorrection.Increment = (decimal)increment;
                    tbUnitCofficient.Visible = false;
                    labUnitCoefficient.Visible = false;
                    numUpDownDecimalPlaces.Maximum = 1;
                    numUpDownCorrection.Maximum = 5;
                    numUpDownCorrection.Minimum = -5;
                }
                else
                {
                    labCorrection.Text = GobalData.allcatalog.GetString("correction factor");
                    // Outside protocol 2 the correction shows whole numbers and steps by 1. Its -5
                    // to 5 range from the layout is kept.
                    numUpDownCorrection.DecimalPlaces = 0;
                    numUpDownCorrection.Increment = 1;
                    tbUnitCofficient.Visible = true;
                    labUnitCoefficient.Visible = true;
                    numUpDownDecimalPlaces.Maximum = 4;
                }

                // The values are read back after the spin box ranges change, because a narrower
                // Maximum, such as 1 decimal place under protocol 2, may have clamped them.
                sensorType.significantDigits = (int)numUpDownDecimalPlaces.Value;
                sensorType.correction = (float)numUpDownCorrection.Value;
                updating = true;

                #region    边框

                // The stored int goes through its text form to a bool. The OnBorderChecked event
                // this raises returns early because updating is set.
                borderCheckBox.Checked = FormPublicMethod.OnConvertStringToBool(sensorType.broder_enable.ToString());
                // The four border lists can be used only while the colourful border is switched
                // on.
                borderStyleCmb.Enabled = borderCheckBox.Checked;
                styleSizeCmb.Enabled = borderCheckBox.Checked;
                borderSpeedCmb.Enabled = borderCheckBox.Checked;
                borderEffectsCmb.Enabled = borderCheckBox.Checked;

                // The border node for this sensor is the first BroderNode child of the program
                // whose association_panel equals the sensor's unique identifier.
                broderNode = null;
                for (int i = 0; i < pin.Children.Count; i++)
                {
                    if (pin.Children[i] is BroderNode)
                    {
                        BroderNode broderTmp = (BroderNode)pin.Children[i];
                        if (broderTmp.Obj.association_panel.Equals(sensorType.unique_identifier))
                        {
                            broderNode = broderTmp;
                            break;
                        }
                    }
                }


                // Only the first unit of the border node is edited. Any further units are left as
                // they are.
                if (broderNode != null && broderNode.Obj.broder_unit != null && broderNode.Obj.broder_unit.Count > 0)
                {
                    selectBroderUnit = broderNode.Obj.broder_unit[0];
                    // Example: a file_path ending in M3 gives the file name M3. Removing every
                    // capital M from it then leaves 3, which is the list text that gets selected.
                    string borderStyleName = Path.GetFileNameWithoutExtension(selectBroderUnit.file_path);
                    borderStyleCmb.SelectedItem = borderStyleName.Replace("M", "");
                    string broderEffectsStr = "";
                    // With a nonzero flicker grade, 62, 63 and 64 are mapped back to 65, 66 and
                    // 67 for the lookup. Any other stored index is used as is.
                    if (selectBroderUnit.flicker_grade != 0)
                    {
                        if (selectBroderUnit.display_effects == 62)
                        {
                            broderEffectsStr = LedshowYQ.Utils.UtiltsHelper.OnDisplayEffectIndexGetEffectName(65, 3);
                        }
                        else if (selectBroderUnit.display_effects == 63)
                        {
                            broderEffectsStr = LedshowYQ.Utils.UtiltsHelper.OnDisplayEffectIndexGetEffectName(66, 3);
                        }
                        else if (selectBroderUnit.display_effects == 64)
                        {
                            broderEffectsStr = LedshowYQ.Utils.UtiltsHelper.OnDisplayEffectIndexGetEffectName(67, 3);
                        }
                        else
                        {
                            broderEffectsStr = LedshowYQ.Utils.UtiltsHelper.OnDisplayEffectIndexGetEffectName(selectBroderUnit.display_effects, 3);
                        }
                    }
                    else
                    {
                        broderEffectsStr = LedshowYQ.Utils.UtiltsHelper.OnDisplayEffectIndexGetEffectName(selectBroderUnit.display_effects, 3);
                    }
                    borderEffectsCmb.SelectedItem = GobalData.allcatalog.GetString(broderEffectsStr);
                    // The speed and width lists hold the values 1 to 8 in order, so the stored
                    // value minus 1 is the list index. Example: display_speed 5 selects index 4.
                    borderSpeedCmb.SelectedIndex = selectBroderUnit.display_speed - 1;
                    styleSizeCmb.SelectedIndex = selectBroderUnit.border_w - 1;
                    // A texture width of zero or below falls back to 64, the same width used for
                    // the converted border bitmaps.
                    selectBroderUnit.texture_w = selectBroderUnit.texture_w <= 0 ? 64 : selectBroderUnit.texture_w;
                    // This is the source border image. Its converted copy for the chosen width is
                    // made below.
                    string path = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + borderStyleCmb.Text;
                    // Styles past index 15, except the last entry, force width 8 and lock the size
                    // list. OnBroderStyleChanged applies the same rule and must match.
                    if (borderStyleCmb.SelectedIndex > 15 && borderStyleCmb.SelectedIndex != borderStyleCmb.Items.Count - 1)
                    {
                        styleSizeCmb.Enabled = false;
                        // Index 7 is the last entry of the 1 to 8 list, so width 8.
                        styleSizeCmb.SelectedIndex = 7;
                        selectBroderUnit.border_w = 8;
                    }
                    else
                    {
                        styleSizeCmb.Enabled = true;
                    }

                    // The speed list is changed only while the border is on. When it is off, the
                    // list stays disabled from the check box step above.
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
                    // Converted border bitmaps are cached on disk as "M<style>_<width>" under
                    // image\border\convert. Each one is built only once from the source image at
                    // 64 by the border width. Example: style "3" at width 4 becomes "M3_4".
                    string convertedName = borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                    if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + convertedName))
                    {
                        // The bitmap is disposed right after saving so the GDI handle is not held
                        // while the panel stays open.
                        Bitmap newBmp = FormPublicMethod.OnConvertPicture(path, new Size(64, selectBroderUnit.border_w), 0);
                        newBmp.Save((AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + convertedName).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                        newBmp.Dispose();
                        newBmp = null;
                    }
                    // Points the screen at the converted bitmap for this sensor's border. The
                    // second path argument is passed empty.
                    LedScreen.SetBolder(this.screenInfo.DisplayKey, AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + convertedName, "");
                }
                else
                {
                    // No border record is linked to this sensor yet, so a new one is built from
                    // defaults. The defaults are style 0, effect entry 2, speed 5, width 4,
                    // duration 5 and texture width 64.
                    BroderUnitType addBroderType = new BroderUnitType();
                    // Selecting by index while updating is set keeps the border handlers from
                    // acting on these default selections.
                    borderStyleCmb.SelectedIndex = 0;
                    borderEffectsCmb.SelectedIndex = 2;
                    borderSpeedCmb.SelectedIndex = 4;
                    styleSizeCmb.SelectedIndex = 3;
                    string path = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + borderStyleCmb.Text;
                    // The default effect name is turned back into its index. Everything below uses
                    // that same index.
                    int displayEffectsInter = LedshowYQ.Utils.UtiltsHelper.OnDisplayEffectNameGetEffectIndex(borderEffectsCmb.SelectedItem.ToString(), 3);
                    // Width is the size index plus 1, so index 3 gives 4.
                    addBroderType.border_w = styleSizeCmb.SelectedIndex + 1;
                    // The new unit gets its own GUID as identifier.
                    addBroderType.unique_identifier = GlobalHelper.OnCreateGuid();
                    // This is the same 65 to 62, 66 to 63 and 67 to 64 storage mapping as
                    // OnBroderEffectsChanged.
                    if (displayEffectsInter == 65)
                    {
                        addBroderType.display_effects = 62;
                    }
                    else if (displayEffectsInter == 66)
                    {
                        addBroderType.display_effects = 63;
                    }
                    else if (displayEffectsInter == 67)
                    {
                        addBroderType.display_effects = 64;
                    }
                    else
                    {
                        addBroderType.display_effects = displayEffectsInter;
                    }

                    // The default speed index 4 is stored as 5, and the duration is fixed at 5.
                    addBroderType.display_speed = borderSpeedCmb.SelectedIndex + 1;
                    addBroderType.duration = 5;
                    addBroderType.file_path = path;
                    addBroderType.flickerfile_path = "";
                    addBroderType.texture_w = 64;
                    // This is the same flicker grade rule as OnBroderEffectsChanged. It is keyed
                    // on the lookup index, not on the stored effect.
                    switch (displayEffectsInter)
                    {
                        case 62:
                        case 63:
                        case 64:
                            {
                                addBroderType.flicker_grade = 0;
                                break;
                            }
                        default:
                            {
                                addBroderType.flicker_grade = 4;
                                break;
                            }
                    }

                    if (borderCheckBox.Checked)
                    {
                        if (displayEffectsInter == 62 || displayEffectsInter == 65)
                        {
                            borderSpeedCmb.Enabled = false;
                        }
                        else
                        {
                            borderSpeedCmb.Enabled = true;
                        }
                    }
                    // When a linked border node exists but holds no units, the new unit is added
                    // to it. With no linked node, the unit is kept only in selectBroderUnit.
                    if (broderNode != null)
                    {
                        broderNode.Obj.broder_unit.Add(addBroderType);
                    }
                    selectBroderUnit = addBroderType;
                    string sourcePath = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + borderStyleCmb.Text;
                    string convertedName = borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                    // sourcePath ends up as the converted cache file path. That is the file
                    // checked, written, and passed to AddBolderObj below.
                    sourcePath = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + convertedName;
                    if (!File.Exists(sourcePath))
                    {
                        Bitmap newBmp = FormPublicMethod.OnConvertPicture(path, new Size(64, selectBroderUnit.border_w), 0);
                        newBmp.Save(sourcePath.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                        newBmp.Dispose();
                        newBmp = null;
                    }
                    int effectsIndex = LedshowYQ.Utils.UtiltsHelper.OnDisplayEffectNameGetEffectIndex(borderEffectsCmb.SelectedItem.ToString(), 3);
                    // The screen receives the effect index straight from the name lookup, while
                    // the record stores the shifted value. Speed is passed as index + 1 + 8, so
                    // index 4 sends 13.
                    LedScreen.AddBolderObj(this.screenInfo.DisplayKey, pin.Obj.unique_identifier,
                        sensorType.unique_identifier, sourcePath, "", effectsIndex, borderSpeedCmb.SelectedIndex + 1 + 8, 4, sensorNode.Obj.broder_enable);
                }
                #endregion

                // Every setup step above runs with updating set, so the change handlers skip the
                // writes their own assignments would trigger. The flag is cleared only once the
                // form fully reflects the sensor.
                updating = false;

                // Built from sensorNode after all fields have been loaded and clamped, so it
                // matches what the controls now show.
                sensorArea = LedshowYQ.Utils.UtiltsHelper.OnCreateSensorStruct(sensorNode, screenInfo.Obj.potocol_version);

                // The sensor type list can only be changed on these three device types. On all
                // others it stays fixed at the first entry.
                if (screenInfo.Obj.device_type == 11352 ||
                    screenInfo.Obj.device_type == 11608 ||
                    screenInfo.Obj.device_type == 10328)
                {
                    this.labSensorType.Enabled = true;
                    this.comboBoxSensorType.Enabled = true;
                }
                else
                {
                    this.labSensorType.Enabled = false;
                    this.comboBoxSensorType.Enabled = false;
                }

          
            }
            catch(Exception ex)
            {
                // The flag is cleared on failure as well, so the handlers will act on whatever
                // part of the sensor did load.
                updating = false;
                logger.ErrorFormat("Config >>error>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Writes every control back into sensorType and pushes the result to the screen. Most
        /// value-change handlers end here, so a single edit resends the whole sensor. It relies on
        /// Config having set sensorType, screenInfo and sensorNode.
        /// </summary>
        private void SaveToSensorType()
        {
            try
            {
                // Changes are written only while this panel is the selected property view and no
                // language switch is under way. List rebuilds during a switch fire these same
                // handlers.
                if (!(treePanelView.SelectedPropView is WindSpeedSensorView) || GobalData.IsChangeLanguage)
                {
                    return;
                }

                // The name is saved without the empty check that OnNameTextChange makes.
                sensorType.name = txtBoxName.Text;

                // A new position or size is accepted only if the area still fits on the screen.
                // Otherwise the spin boxes are put back to the last accepted values.
                if ((int)numUpDownX.Value + (int)numUpDownW.Value <= screenInfo.Obj.w)
                {
                    sensorType.x = (int)numUpDownX.Value;
                    sensorType.w = (int)numUpDownW.Value;
                }
                else
                {
                    // Example: on a 128-wide screen, X 100 and W 40 give 140. So both boxes go
                    // back to the stored x and w, and because updating is false, that raises
                    // OnLocationSizeChanged again with the restored values.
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


                // showUnit is 1 when a unit is shown. Under protocol 2, indexes 0 and 1 (m/s,
                // KM/H) show it and index 2 ("None") hides it. Other protocols show it only for
                // index 0.
                if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    sensorType.showUnit = comboBoxSensorUnit.SelectedIndex > 1 ? 0 : 1;
                }
                else
                {
                    sensorType.showUnit = comboBoxSensorUnit.SelectedIndex < 1 ? 1 : 0;
                }

                // The raw list index is saved as well, so Config can select the same unit entry
                // again.
                sensorType.unitType = comboBoxSensorUnit.SelectedIndex;
                // The selected interface is saved as its display text. Config later looks that
                // text up again, falling back by name when it is missing.
                sensorType.sensorAddrType = (string)comboBoxSensorAddr.SelectedItem;
                sensorType.sensor_type = comboBoxSensorType.SelectedIndex;
                sensorType.significantDigits = (int)numUpDownDecimalPlaces.Value;
                // The decimal spin box value is narrowed to float for storage.
                sensorType.correction = (float)numUpDownCorrection.Value;

                float unitCofficient;
                // Text that does not parse leaves the coefficient at 0.
                float.TryParse(tbUnitCofficient.Text, out unitCofficient);
                sensorType.unitCoefficient = unitCofficient;

                sensorType.dispaly_fixed_text = (chkBoxCustomText.Checked) ? 1 : 0;
                // Custom text is saved only while the box is checked, so unchecking keeps the last
                // text in the sensor.
                if (sensorType.dispaly_fixed_text == 1)
                {
                    // Leading and trailing spaces are dropped before saving.
                    sensorType.fixed_text = tbSensorCustomText.Text.Trim();
                }
                // The custom text and the normal value share one colour, both taken from the
                // normal colour box.
                sensorType.fixed_text_color =
                    GlobalHelper.OnConvertColorToString(colorComboBoxNormal.SelectColor, "#FFFFFF");
                sensorType.normal_color =
                   GlobalHelper.OnConvertColorToString(colorComboBoxNormal.SelectColor, "#FFFFFF");

               

                sensorType.thresh_mode = comboBoxConditions.SelectedIndex;
                // The threshold is saved as a whole number.
                sensorType.thresh = (int)numUpDownLimitValue.Value;
                sensorType.threshold_color =
                    GlobalHelper.OnConvertColorToString(colorComboBoxThreshold.SelectColor, "#FFFFFF");
                // Reading SelectedItem with nothing selected throws. The catch below then only
                // logs, and nothing from this save reaches the screen.
                sensorType.font = comboBoxFont.SelectedItem.ToString();
                sensorType.font_size = (int)numUpDownFontSize.Value;
                sensorType.font_bold = FormPublicMethod.OnConvertBoolToInt32(fontBold);
                sensorType.font_italic = FormPublicMethod.OnConvertBoolToInt32(fontItalic);
                sensorType.font_underline = FormPublicMethod.OnConvertBoolToInt32(fontUnderLine);

                // Brings the style buttons in line with the flags after a bold, italic or
                // underline toggle.
                UpdateFontBtnFlatStyle();

                // Marks the program as changed so the main form knows it has unsaved edits.
                GobalData.MainForm.programSaved = false;

                // Assigns the edited settings back to the tree node before the struct is built
                // from that node.
                sensorNode.Obj = sensorType;

                sensorArea = LedshowYQ.Utils.UtiltsHelper.OnCreateSensorStruct(sensorNode, screenInfo.Obj.potocol_version);
                // The area struct is copied into unmanaged memory for the screen call and freed
                // right after it returns. ChangeSensorObj must not keep the pointer.
                int size = Marshal.SizeOf(typeof(SensorAreaData));
                IntPtr prt = Marshal.AllocHGlobal(size);
                Marshal.StructureToPtr(sensorArea, prt, false);

                this.OnChangeRefresh(prt);
                Marshal.FreeHGlobal(prt);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("SaveToSensorType >>error>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// After pushing the change, the screen may adjust the area size. The adjusted width and
        /// height are written back to the node and the spin boxes.
        /// </summary>
        private void OnChangeRefresh(IntPtr ptr)
        {
            // Sends the marshalled struct first, then asks the screen for the size it settled on,
            // starting from the node's current width and height. Since updating is false here, the
            // spin box assignments at the end raise OnLocationSizeChanged, which moves the preview
            // to the returned size.
            LedScreen.ChangeSensorObj(screenInfo.DisplayKey, ptr);
            int width = sensorNode.Obj.w;
            int height = sensorNode.Obj.h;
            LedScreen.GetAdjustSize(screenInfo.DisplayKey, sensorNode.Obj.unique_identifier,
                ref width, ref height);
            sensorNode.Obj.w = width;
            sensorNode.Obj.h = height;
            numUpDownW.Value = width;
            numUpDownH.Value = height;
        }

        #endregion

        #region   刷新值

        /// <summary>
        /// Reloads position and size from the sensor, for example after the area is moved on the
        /// preview. updating is set so the assignments do not move it back.
        /// </summary>
        public void RefreshValue()
        {
            // Reloading from a moved or resized preview area counts as an unsaved change.
            GobalData.MainForm.programSaved = false;
            updating = true;
            numUpDownX.Value = sensorType.x;
            numUpDownY.Value = sensorType.y;
            numUpDownW.Value = sensorType.w;
            numUpDownH.Value = sensorType.h;
            updating = false;
        }

        #endregion

        #region

        private void btnBold_Click(object sender, EventArgs e)
        {
            // Toggles the flag and saves at once. SaveToSensorType then refreshes the button look
            // through UpdateFontBtnFlatStyle.
            fontBold = !fontBold;
            SaveToSensorType();
        }

        private void btnItalic_Click(object sender, EventArgs e)
        {
            // Same toggle-and-save pattern as the bold button.
            fontItalic = !fontItalic;
            SaveToSensorType();
        }

        private void btnUnderline_Click(object sender, EventArgs e)
        {
            // Same toggle-and-save pattern as the bold button.
            fontUnderLine = !fontUnderLine;
            SaveToSensorType();
        }

        #endregion

        #region 

        private void InitSensorFontName()
        {
            // The list holds the cached font objects themselves. Config selects one by the object
            // returned from OnGetSystemPathForFontName.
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
                // If the font cache is empty it is filled from the system and the method calls
                // itself once more. If the system returns no fonts, this recursion never ends.
                GobalData.SystemFont = FormPublicMethod.OnGetSystemFontName();
                InitSensorFontName();
            }
        }

        /// <summary>
        /// Builds the interface list from the device type. Example: device 11608 gets one "On
        /// board" entry, selected at once. Device 8536 gets a single untranslated RS485 entry. Any
        /// other device in the range gets the two USB-RS485 entries with no selection, and Config
        /// then picks one.
        /// </summary>
        private void YB_Init_GeneralSensor_SensorAddress(int deviceType)
        {
            comboBoxSensorAddr.Items.Clear();
            string port = GobalData.allcatalog.GetString("Port");
            // Only device types in this range get device-specific interface entries. The rest, or
            // a call before a sensor is loaded, get the single "Port 1" entry.
            if (deviceType >= 8280 && deviceType <= 42768)
            {
                // sensorType is still null when this runs before the first Config.
                if (sensorType != null)
                {
                    if (deviceType == 11608 || deviceType == 10328 || deviceType == 11352)
                    {
                        comboBoxSensorAddr.Items.Add(GobalData.allcatalog.GetString("On board"));
                        comboBoxSensorAddr.SelectedIndex = 0;
                    }
                    else if (deviceType == 8536 || deviceType == 8280 || deviceType == 9560 || deviceType == 10072)
                    {
                        comboBoxSensorAddr.Items.Add("RS485");
                    }
                    else
                    {
                        comboBoxSensorAddr.Items.Add(GobalData.allcatalog.GetString("USB-RS485(Down/1)"));
                        comboBoxSensorAddr.Items.Add(GobalData.allcatalog.GetString("USB-RS485(Up/2)"));
                    }
                }
                else
                {
                    comboBoxSensorAddr.Items.Add((port + " " + 1));
                }
            }
            else
            {
                comboBoxSensorAddr.Items.Add((port + " " + 1));
            }
        }

        private void YB_Init_GeneralSensor_SensorType(int deviceType)
        {
            // The list is rebuilt on each Config and each type change, so the entries follow the
            // current language.
            comboBoxSensorType.Items.Clear();
            // Each entry is the localized product prefix joined with a suffix. The second entry
            // exists only on the three device types that also enable the type list in Config.
            var pu = GobalData.allcatalog.GetString(GobalData.LoadPCPrefix) + GobalData.allcatalog.GetString("-FS");
            comboBoxSensorType.Items.Add(pu);

            // Same three device types that Config allows to change the type list.
            if (deviceType == 11352 || deviceType == 11608 ||
                deviceType == 10328)
            {
                comboBoxSensorType.Items.Add(GobalData.allcatalog.GetString(GobalData.LoadPCPrefix) + GobalData.allcatalog.GetString("-CSQX"));
            }
        }

        /// <summary>
        /// The three fixed entries are m/s, KM/H and a localized None. showUnit in SaveToSensorType
        /// depends on None being at index 2.
        /// </summary>
        private void YB_Init_GeneralSensor_GeneralUnit(int potocol_version)
        {
            comboBoxSensorUnit.Items.Clear();
            comboBoxSensorUnit.Items.Add("m/s");
            comboBoxSensorUnit.Items.Add("KM/H");
            comboBoxSensorUnit.Items.Add(GobalData.allcatalog.GetString("None"));
        }

        private void YB_Init_GeneralSensor_Threshold()
        {
            comboBoxConditions.Items.Clear();
            // The two threshold conditions are drawn from imageList1, so the entries hold no text.
            // Their order must match the images.
            comboBoxConditions.Items.Add("");
            comboBoxConditions.Items.Add("");
        }

        /// <summary>
        /// Standard style marks a style that is on, and Flat marks one that is off. Every caller
        /// also gets the custom text box enabled or disabled to match the check box.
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
                btnUnderline.FlatStyle = FlatStyle.Standard;
            }
            else
            {
                btnUnderline.FlatStyle = FlatStyle.Flat;
            }

            tbSensorCustomText.Enabled = chkBoxCustomText.Checked;
        }

        /// <summary>
        /// Works only when not updating. It sets physicalType from the localized name found in the
        /// selected item, then rebuilds the unit and interface lists for that type.
        /// </summary>
        private void OnSensorTypeSelectedChange(object sender, EventArgs e)
        {
            if (updating)
            {
              
            }
            else
            {
                // The physical type is picked by matching the localized name inside the item text.
                // Text that matches none of the names leaves the previous value.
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

                YB_Init_GeneralSensor_GeneralUnit(screenInfo.Obj.potocol_version);
                YB_Init_GeneralSensor_SensorAddress(screenInfo.Obj.device_type);
                // Index 0 is m/s, so a type change starts again from the first unit.
                comboBoxSensorUnit.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Handles the X, Y, W and H spin boxes. It checks that the area fits and moves the
        /// preview, but it does not rebuild or resend the sensor struct.
        /// </summary>
        private void OnLocationSizeChanged(object sender, EventArgs e)
        {
            if (updating || GobalData.IsChangeLanguage)
            {
                return;
            }

            // Same fit rule as in SaveToSensorType. Only the preview is moved here, with right and
            // bottom edges given as x + w and y + h.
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
            // Example: x 10, y 4, w 50 and h 16 move the area to the corners (10, 4) and (60, 20).
            LedScreen.MoveObj(
                screenInfo.DisplayKey,
                sensorType.x,
                sensorType.y,
                sensorType.x + sensorType.w,
                sensorType.y + sensorType.h);
            // Marks the program as changed.
            GobalData.MainForm.programSaved = false;
        }

        /// <summary>
        /// Shared by most value controls in the layout: the threshold, custom text, check box, font
        /// size, condition, type, interface, unit, font, unit coefficient and correction controls.
        /// Any one change saves the whole sensor.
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
        /// Handles the precision spin box. It saves the same way as OnControllerChanged, inside its
        /// own try block.
        /// </summary>
        private void OnDecimalPlacesChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating)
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
        /// Wired to the Click event of both colour boxes. The save reads whatever SelectColor each
        /// box holds at that moment.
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
        /// Each decimal is turned into a double through its string form before Math.Pow and the
        /// multiplication are applied.
        /// </summary>
        private void helperPicBox_Click(object sender, EventArgs e)
        {
            // Shows the correction formula worked out. Example: 2 decimal places and correction 3
            // give 0.1^2 * 3 = 0.03.
            MessageBox.Show("修正值 = 0.1 ^ 小数点位数 * 修正系数 = 0.1 ^ " + numUpDownDecimalPlaces.Value + " * " + numUpDownCorrection.Value +
                " = " + Math.Pow(0.1, double.Parse(numUpDownDecimalPlaces.Value.ToString())) * double.Parse(numUpDownCorrection.Value.ToString()));
        }

        /// <summary>
        /// Called with the transparency chosen elsewhere. It stores the value on the sensor and
        /// updates the screen without going through SaveToSensorType.
        /// </summary>
        internal void OnAlphaChange(int alpha)
        {
            try
            {
                // Stored as 0 to 100. Config passes this value back to the preview area's
                // AlphaValue.
                sensorType.transparency = alpha;
                // Transparency is kept as 0 to 100 and sent to the screen as a fraction. Example:
                // 40 becomes 0.4.
                LedScreen.ChangeAlpha(screenInfo.DisplayKey, (float)(sensorType.transparency / 100.0));
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnAlphaChange >> ERROR>{0:s}", ex.Message);
            }
        }

        #region   边框

        /// <summary>
        /// There is no updating check here, so loading a name in Config also relabels the selected
        /// tree node.
        /// </summary>
        private void OnNameTextChange(object sender, EventArgs e)
        {
            // An empty name is not saved, so the tree node never loses its label while the box is
            // cleared.
            if (string.IsNullOrEmpty(txtBoxName.Text))
            {
                return;
            }
            sensorType.name = txtBoxName.Text;
            // Renames the node selected in the main tree, which is expected to be this sensor's
            // node.
            GobalData.MainForm.LeftView.treePanelView.programTreeView.SelectedNode.Text = sensorType.name;
        }


        private void OnBorderChecked(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                // updating is held during the width and height write-back so the spin box events
                // do not push a second move.
                this.updating = true;
                borderStyleCmb.Enabled = borderCheckBox.Checked;
                styleSizeCmb.Enabled = borderCheckBox.Checked;
                borderSpeedCmb.Enabled = borderCheckBox.Checked;
                borderEffectsCmb.Enabled = borderCheckBox.Checked;

                if (borderCheckBox.Checked)
                {
                    // The screen takes 1 to show the border and 0 to hide it. The matching
                    // broder_enable value is stored on the sensor.
                    LedScreen.EnableBolderObj(screenInfo.DisplayKey, 1);
                    sensorType.broder_enable = 1;
                    int effectsIndex = LedshowYQ.Utils.UtiltsHelper.OnDisplayEffectNameGetEffectIndex(borderEffectsCmb.SelectedItem.ToString(), 3);
                    // Effects 62 and 65 have no speed setting, so the speed list is disabled for
                    // them.
                    if (effectsIndex == 62 || effectsIndex == 65)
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
                // The same size read-back as OnChangeRefresh, but with updating still set, so the
                // spin box writes do not move the preview again.
                int width = sensorNode.Obj.w;
                int height = sensorNode.Obj.h;
                LedScreen.GetAdjustSize(screenInfo.DisplayKey, sensorNode.Obj.unique_identifier,
                    ref width, ref height);
                sensorNode.Obj.w = width;
                sensorNode.Obj.h = height;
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
        /// Draws each border style entry. The entry's preview image goes at the left edge, and its
        /// text starts one image width to the right. An index of -1 draws nothing.
        /// </summary>
        private void OnBorderStyleDrawItem(object sender, DrawItemEventArgs e)
        {
            try
            {
                Graphics g = e.Graphics;
                Rectangle bounds = e.Bounds;
                System.Drawing.Size imageSize = imageList.ImageSize;  //添加的images图像大小
                // The text font is the default font of a new FontDialog, not the font set on the
                // list.
                FontDialog fd = new FontDialog();
                Font ft = fd.Font;                 //创建字体
                if (e.Index >= 0)
                {
                    string text = (string)borderStyleCmb.Items[e.Index];
                    StringFormat sf = new StringFormat();
                    sf.Alignment = StringAlignment.Near; //左上对齐 

                    // Both branches draw the same way: the item's image, then its text to the
                    // right of it.
                    if (e.State == (DrawItemState.NoAccelerator | DrawItemState.NoFocusRect))
                    {
                        imageList.Draw(e.Graphics, e.Bounds.Left, e.Bounds.Top, e.Index);
                        // Example: imageList is 64 by 8, so the text starts 64 pixels right of the
                        // item's left edge.
                        e.Graphics.DrawString(text, ft, new SolidBrush(Color.Black), e.Bounds.Left + imageSize.Width, e.Bounds.Top + 0);
                        e.DrawFocusRectangle();
                    }
                    else
                    {
                        imageList.Draw(e.Graphics, e.Bounds.Left, e.Bounds.Top, e.Index);
                        e.Graphics.DrawString(text, ft, new SolidBrush(Color.Black), e.Bounds.Left + imageSize.Width, e.Bounds.Top + 0);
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
        /// Draws the threshold condition entries the same way, using imageList1. The entries hold
        /// empty text, so only the images can be seen.
        /// </summary>
        private void OnTimeFlagDrawItem(object sender, DrawItemEventArgs e)
        {
            try
            {
                Graphics g = e.Graphics;
                Rectangle bounds = e.Bounds;
                System.Drawing.Size imageSize = imageList1.ImageSize;  //添加的images图像大小
                FontDialog fd = new FontDialog();
                Font ft = fd.Font;                 //创建字体
                if (e.Index >= 0)
                {
                    string text = (string)comboBoxConditions.Items[e.Index];
                    StringFormat sf = new StringFormat();
                    sf.Alignment = StringAlignment.Near; //左上对齐 

                    if (e.State == (DrawItemState.NoAccelerator | DrawItemState.NoFocusRect))
                    {
                        imageList1.Draw(e.Graphics, e.Bounds.Left, e.Bounds.Top, e.Index);
                        e.Graphics.DrawString(text, ft, new SolidBrush(Color.Black), e.Bounds.Left + imageSize.Width, e.Bounds.Top + 0);
                        e.DrawFocusRectangle();
                    }
                    else
                    {
                        imageList1.Draw(e.Graphics, e.Bounds.Left, e.Bounds.Top, e.Index);
                        e.Graphics.DrawString(text, ft, new SolidBrush(Color.Black), e.Bounds.Left + imageSize.Width, e.Bounds.Top + 0);
                        e.DrawFocusRectangle();
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBorderStyleDrawItem >> ERROR>{0:s}", ex.Message);
            }
        }

        //边框图片
        private void OnBroderStyleChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                // Style, size, effect and speed changes set updating while they work, so list
                // changes made inside, such as forcing the size to 8, do not run the handlers
                // again.
                updating = true;
                // This is the source image for the chosen style. It is also stored in file_path at
                // the end of this method.
                string path = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + borderStyleCmb.Text;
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
                // Example: style 5 at width 8 gives the cache name M5_8 under
                // image\border\convert.
                string name = borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + name))
                {
                    Bitmap newBmp = FormPublicMethod.OnConvertPicture(path, new Size(64, selectBroderUnit.border_w), 0);
                    newBmp.Save((AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + name).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                    newBmp.Dispose();
                    newBmp = null;
                }
                // Points the screen at the cached bitmap for the new style and the current width.
                LedScreen.SetBolder(screenInfo.DisplayKey, AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + name, "");
                // The record keeps the source image path, not the converted cache file.
                selectBroderUnit.file_path = path;
                updating = false;
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBroderStyleChanged >> ERROR>{0:s}", ex.Message);
                updating = false;
            }

        }

        //边框宽度
        private void OnBroderStyleSizeChanged(object sender, EventArgs e)
        {
            // Converts the current style to the new width if no cached copy exists, then switches
            // the screen border to it. Example: size index 2 gives width 3, and style 5 then uses
            // M5_3. file_path is not changed, because only the width moved.
            try
            {
                if (updating)
                {
                    return;
                }
                this.updating = true;
                // Width is the size index plus 1, matching how Config selects it.
                selectBroderUnit.border_w = styleSizeCmb.SelectedIndex + 1;
                string path = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + borderStyleCmb.Text;
                string name = borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + name))
                {
                    Bitmap newBmp = FormPublicMethod.OnConvertPicture(path, new Size(64, selectBroderUnit.border_w), 0);
                    newBmp.Save((AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + name).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                    newBmp.Dispose();
                    newBmp = null;
                }
                LedScreen.SetBolder(screenInfo.DisplayKey, AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + name, "");
                updating = false;
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBroderStyleSizeChanged >> ERROR>{0:s}", ex.Message);
                updating = false;
            }
        }

        //边框特效
        private void OnBroderEffectsChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                this.updating = true;
                // The selected text is the localized effect name. It is turned back into the
                // effect index with the same second argument of 3 used everywhere in this panel.
                string broderEffectstr = (string)borderEffectsCmb.SelectedItem.ToString();
                int broderEffectsIn = LedshowYQ.Utils.UtiltsHelper.OnDisplayEffectNameGetEffectIndex(broderEffectstr, 3);
                // The speed sent to the screen is the list index plus 1 plus 8. The stored
                // display_speed keeps only index + 1. Example: index 4 sends 13 to the screen and
                // stores 5.
                LedScreen.ChangeBolder(screenInfo.DisplayKey, borderSpeedCmb.SelectedIndex + 1 + 8, 4, broderEffectsIn);

                // Effect indexes 65, 66 and 67 from the name lookup are stored as 62, 63 and 64.
                // Config maps them back the same way when flicker_grade is nonzero, so the two
                // mappings must stay in step.
                if (broderEffectsIn == 65)
                {
                    selectBroderUnit.display_effects = 62;
                }
                else if (broderEffectsIn == 66)
                {
                    selectBroderUnit.display_effects = 63;
                }
                else if (broderEffectsIn == 67)
                {
                    selectBroderUnit.display_effects = 64;
                }
                else
                {
                    selectBroderUnit.display_effects = broderEffectsIn;
                }

                // The flicker grade is tested against the lookup index, not the stored value. So
                // 62 to 64 picked directly get grade 0, while 65 to 67 (stored as 62 to 64) get
                // grade 4. Config relies on this grade to tell the two apart.
                switch (broderEffectsIn)
                {
                    case 62:
                    case 63:
                    case 64:
                        {
                            selectBroderUnit.flicker_grade = 0;
                            break;
                        }
                    default:
                        {
                            selectBroderUnit.flicker_grade = 4;
                            break;
                        }
                }

                // Same rule as OnBorderChecked, applied to the index from the lookup.
                if (broderEffectsIn == 62 || broderEffectsIn == 65)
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

        //边框速度
        private void OnBroderSpeedChanged(object sender, EventArgs e)
        {
            // Resends the border with the current effect and the new speed. The third argument is
            // the same constant 4 used in every other ChangeBolder and AddBolderObj call. Example:
            // speed index 2 sends 11 to the screen and stores 3.
            try
            {
                if (updating)
                {
                    return;
                }
                this.updating = true;
                string broderEffectstr = (string)borderEffectsCmb.SelectedItem.ToString();
                int broderEffectsIn = LedshowYQ.Utils.UtiltsHelper.OnDisplayEffectNameGetEffectIndex(broderEffectstr, 3);
                LedScreen.ChangeBolder(screenInfo.DisplayKey, borderSpeedCmb.SelectedIndex + 1 + 8, 4, broderEffectsIn);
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
    

        #endregion

        /// <summary>
        /// Opens a picture of the sensor wiring for this device and interface, placed beside the
        /// panel. Any failure, including a missing image file, is only logged.
        /// </summary>
        private void OnHelperClick(object sender, EventArgs e)
        {
            try
            {
                // The help window opens beside the panel. Any one already open is closed first, so
                // only one is shown at a time.
                int pointx = 330 + this.Location.X;
                int pointy = GobalData.MainForm.MiddleView.Location.Y - 100;
                if (sensorForm != null)
                {
                    sensorForm.Close();
                }
                SensorForm SensorForm = new SensorForm();
                SensorForm.Icon = GobalData.MainForm.Icon;
                SensorForm.Location = new Point(pointx, pointy);

                Image img = null;

                string fileName = GobalData.appPath + "\\image\\sensor\\speed\\"
                    + screenInfo.Obj.device_name + ((comboBoxSensorAddr.Items.Count > 1)
                    ? (comboBoxSensorAddr.SelectedIndex == 0 ? "(down)" : "(up)") : "")+".jpg";
                // The file name is the device name, plus "(down)" or "(up)" only when the
                // interface list has more than one entry. Index 0 picks "(down)". Example: device
                // "X" on the second interface opens "X(up).jpg". A missing file throws, and the
                // catch below only logs it.
                using (Stream stream = File.OpenRead(fileName))
                {
                    using (Image source = System.Drawing.Image.FromStream(stream))
                    {
                        // The image is copied into a new Bitmap before the stream closes. An image
                        // loaded with FromStream needs its stream to stay open, and the copy does
                        // not.
                        img = new Bitmap(source);
                    }
                    stream.Close();
                }
                // Hands the copied image to the help window before it is shown.
                SensorForm.Config(img);
                SensorForm.Show();
                // Kept so the next click can close this window first.
                sensorForm = SensorForm;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnHelperClick >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Saves the caller's updating state and restores it afterwards, so the Clear and Add calls
        /// do not run the effect handler. The order of GobalData.BorderDisplayEffects sets the list
        /// indexes, and Config's default effect, entry 2, depends on that order.
        /// </summary>
        private void InitBroderDisplayEffects()
        {
            try
            {
                bool wasUpdating = updating;
                updating = true;
                borderEffectsCmb.Items.Clear();
                int broderEffectstr = 0;
                string effectName = "";
                // Only the localized names go into the list. The effect index is found again from
                // the name by OnDisplayEffectNameGetEffectIndex.
                foreach (var item in GobalData.BorderDisplayEffects)
                {
                    broderEffectstr = item.Key;
                    effectName = GobalData.allcatalog.GetString(item.Value);
                    borderEffectsCmb.Items.Add(effectName);
                }
                updating = wasUpdating;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("InitBroderDisplayEffects >> ERROR>{0:s}", ex.Message);
            }
        }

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
        /// The style indexes used by the width rule, past 15 and not last, follow the order of
        /// BroderStrs. BroderImages must hold at least as many images as BroderStrs has names.
        /// Otherwise the loop throws, the exception is logged, and the lists are left partly
        /// filled.
        /// </summary>
        private void InitBorderStyle()
        {
            try
            {
                borderStyleCmb.Items.Clear();
                imageList.Images.Clear();
                // Style names and preview images are added in pairs, so list item i draws
                // imageList image i.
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
    
        /// <summary>
        /// Disposing the components container also disposes the two image lists created with it,
        /// and the base class then disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places the controls and wires their events. X, Y, W and H go to
        /// OnLocationSizeChanged. Most value controls go to OnControllerChanged, and precision goes
        /// to OnDecimalPlacesChanged. The colour boxes save on Click. Each border list has its own
        /// handler, the border check box goes to OnBorderChecked, and the helper icon opens
        /// OnHelperClick. The spin box ranges set here, such as correction from -5 to 5, threshold
        /// from -65535 to 65535 and font size from 4, are the limits Config must load within.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WindSpeedSensorView));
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
            this.temperatureSensorGroupbox = new System.Windows.Forms.GroupBox();
            this.helperPicBox = new System.Windows.Forms.PictureBox();
            this.comboBoxConditions = new System.Windows.Forms.ComboBox();
            this.comboBoxSensorType = new CCWin.SkinControl.SkinComboBox();
            this.comboBoxSensorAddr = new CCWin.SkinControl.SkinComboBox();
            this.comboBoxSensorUnit = new CCWin.SkinControl.SkinComboBox();
            this.comboBoxFont = new CCWin.SkinControl.SkinComboBox();
            this.tbUnitCofficient = new System.Windows.Forms.TextBox();
            this.labUnitCoefficient = new System.Windows.Forms.Label();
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
            this.borderEffectsCmb = new CCWin.SkinControl.SkinComboBox();
            this.styleSizeCmb = new CCWin.SkinControl.SkinComboBox();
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
            this.temperatureSensorGroupbox.SuspendLayout();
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
            this.colorComboBoxThreshold.Location = new System.Drawing.Point(157, 140);
            this.colorComboBoxThreshold.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.colorComboBoxThreshold.Name = "colorComboBoxThreshold";
            this.colorComboBoxThreshold.SelectColor = System.Drawing.Color.Black;
            this.colorComboBoxThreshold.Size = new System.Drawing.Size(36, 21);
            this.colorComboBoxThreshold.TabIndex = 53;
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
            this.numUpDownLimitValue.ValueChanged += new System.EventHandler(this.OnControllerChanged);
            // 
            // labAlarm
            // 
            this.labAlarm.AutoSize = true;
            this.labAlarm.Location = new System.Drawing.Point(154, 122);
            this.labAlarm.Name = "labAlarm";
            this.labAlarm.Size = new System.Drawing.Size(76, 20);
            this.labAlarm.TabIndex = 0;
            this.labAlarm.Text = "Threshold";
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
            this.chkBoxCustomText.Location = new System.Drawing.Point(5, 71);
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
            this.numUpDownFontSize.Location = new System.Drawing.Point(365, 89);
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
            this.label_temperature_font.Location = new System.Drawing.Point(221, 71);
            this.label_temperature_font.Name = "label_temperature_font";
            this.label_temperature_font.Size = new System.Drawing.Size(39, 20);
            this.label_temperature_font.TabIndex = 0;
            this.label_temperature_font.Text = "Font";
            // 
            // temperatureSensorGroupbox
            // 
            this.temperatureSensorGroupbox.Controls.Add(this.helperPicBox);
            this.temperatureSensorGroupbox.Controls.Add(this.comboBoxConditions);
            this.temperatureSensorGroupbox.Controls.Add(this.comboBoxSensorType);
            this.temperatureSensorGroupbox.Controls.Add(this.comboBoxSensorAddr);
            this.temperatureSensorGroupbox.Controls.Add(this.comboBoxSensorUnit);
            this.temperatureSensorGroupbox.Controls.Add(this.comboBoxFont);
            this.temperatureSensorGroupbox.Controls.Add(this.colorComboBoxThreshold);
            this.temperatureSensorGroupbox.Controls.Add(this.colorComboBoxNormal);
            this.temperatureSensorGroupbox.Controls.Add(this.labAlarm);
            this.temperatureSensorGroupbox.Controls.Add(this.numUpDownLimitValue);
            this.temperatureSensorGroupbox.Controls.Add(this.btnUnderline);
            this.temperatureSensorGroupbox.Controls.Add(this.tbUnitCofficient);
            this.temperatureSensorGroupbox.Controls.Add(this.btnItalic);
            this.temperatureSensorGroupbox.Controls.Add(this.labUnitCoefficient);
            this.temperatureSensorGroupbox.Controls.Add(this.btnBold);
            this.temperatureSensorGroupbox.Controls.Add(this.numUpDownDecimalPlaces);
            this.temperatureSensorGroupbox.Controls.Add(this.numUpDownFontSize);
            this.temperatureSensorGroupbox.Controls.Add(this.labNormal);
            this.temperatureSensorGroupbox.Controls.Add(this.tbSensorCustomText);
            this.temperatureSensorGroupbox.Controls.Add(this.numUpDownCorrection);
            this.temperatureSensorGroupbox.Controls.Add(this.labCorrection);
            this.temperatureSensorGroupbox.Controls.Add(this.labTemperatureUnit);
            this.temperatureSensorGroupbox.Controls.Add(this.labSensorAddr);
            this.temperatureSensorGroupbox.Controls.Add(this.labSensorType);
            this.temperatureSensorGroupbox.Controls.Add(this.labMode);
            this.temperatureSensorGroupbox.Controls.Add(this.label_temperature_font);
            this.temperatureSensorGroupbox.Controls.Add(this.chkBoxCustomText);
            this.temperatureSensorGroupbox.Location = new System.Drawing.Point(125, -3);
            this.temperatureSensorGroupbox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.temperatureSensorGroupbox.Name = "temperatureSensorGroupbox";
            this.temperatureSensorGroupbox.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.temperatureSensorGroupbox.Size = new System.Drawing.Size(532, 168);
            this.temperatureSensorGroupbox.TabIndex = 26;
            this.temperatureSensorGroupbox.TabStop = false;
            // 
            // helperPicBox
            // 
            this.helperPicBox.Image = ((System.Drawing.Image)(resources.GetObject("helperPicBox.Image")));
            this.helperPicBox.InitialImage = ((System.Drawing.Image)(resources.GetObject("helperPicBox.InitialImage")));
            this.helperPicBox.Location = new System.Drawing.Point(223, 134);
            this.helperPicBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.helperPicBox.Name = "helperPicBox";
            this.helperPicBox.Size = new System.Drawing.Size(28, 30);
            this.helperPicBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.helperPicBox.TabIndex = 72;
            this.helperPicBox.TabStop = false;
            this.helperPicBox.Click += new System.EventHandler(this.OnHelperClick);
            // 
            // comboBoxConditions
            // 
            this.comboBoxConditions.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboBoxConditions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxConditions.FormattingEnabled = true;
            this.comboBoxConditions.Location = new System.Drawing.Point(47, 139);
            this.comboBoxConditions.Name = "comboBoxConditions";
            this.comboBoxConditions.Size = new System.Drawing.Size(51, 26);
            this.comboBoxConditions.TabIndex = 75;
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
            this.comboBoxSensorType.Location = new System.Drawing.Point(6, 37);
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
            this.comboBoxSensorUnit.Location = new System.Drawing.Point(225, 37);
            this.comboBoxSensorUnit.Name = "comboBoxSensorUnit";
            this.comboBoxSensorUnit.Size = new System.Drawing.Size(64, 26);
            this.comboBoxSensorUnit.TabIndex = 72;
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
            this.comboBoxFont.Location = new System.Drawing.Point(225, 88);
            this.comboBoxFont.Name = "comboBoxFont";
            this.comboBoxFont.Size = new System.Drawing.Size(134, 26);
            this.comboBoxFont.TabIndex = 71;
            this.comboBoxFont.WaterText = "";
            this.comboBoxFont.SelectedIndexChanged += new System.EventHandler(this.OnControllerChanged);
            // 
            // tbUnitCofficient
            // 
            this.tbUnitCofficient.Location = new System.Drawing.Point(440, 37);
            this.tbUnitCofficient.MaxLength = 32;
            this.tbUnitCofficient.Name = "tbUnitCofficient";
            this.tbUnitCofficient.Size = new System.Drawing.Size(85, 25);
            this.tbUnitCofficient.TabIndex = 12;
            this.tbUnitCofficient.TextChanged += new System.EventHandler(this.OnControllerChanged);
            // 
            // labUnitCoefficient
            // 
            this.labUnitCoefficient.AutoSize = true;
            this.labUnitCoefficient.Location = new System.Drawing.Point(436, 20);
            this.labUnitCoefficient.Name = "labUnitCoefficient";
            this.labUnitCoefficient.Size = new System.Drawing.Size(112, 20);
            this.labUnitCoefficient.TabIndex = 11;
            this.labUnitCoefficient.Text = "Unit coefficient";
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
            this.numUpDownCorrection.ValueChanged += new System.EventHandler(this.OnControllerChanged);
            // 
            // labCorrection
            // 
            this.labCorrection.AutoSize = true;
            this.labCorrection.Location = new System.Drawing.Point(361, 20);
            this.labCorrection.Name = "labCorrection";
            this.labCorrection.Size = new System.Drawing.Size(79, 20);
            this.labCorrection.TabIndex = 0;
            this.labCorrection.Text = "Correction";
            // 
            // labTemperatureUnit
            // 
            this.labTemperatureUnit.AutoSize = true;
            this.labTemperatureUnit.Location = new System.Drawing.Point(221, 20);
            this.labTemperatureUnit.Name = "labTemperatureUnit";
            this.labTemperatureUnit.Size = new System.Drawing.Size(37, 20);
            this.labTemperatureUnit.TabIndex = 0;
            this.labTemperatureUnit.Text = "Unit";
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
            this.labMode.Location = new System.Drawing.Point(291, 20);
            this.labMode.Name = "labMode";
            this.labMode.Size = new System.Drawing.Size(70, 20);
            this.labMode.TabIndex = 0;
            this.labMode.Text = "Precision";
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
            this.label2.Location = new System.Drawing.Point(3, 71);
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
            this.borderStyleCmb.Size = new System.Drawing.Size(99, 26);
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
            this.borderGroupBox.Controls.Add(this.borderEffectsCmb);
            this.borderGroupBox.Controls.Add(this.styleSizeCmb);
            this.borderGroupBox.Controls.Add(this.label3);
            this.borderGroupBox.Controls.Add(this.borderStyleCmb);
            this.borderGroupBox.Controls.Add(this.label2);
            this.borderGroupBox.Controls.Add(this.borderCheckBox);
            this.borderGroupBox.Location = new System.Drawing.Point(660, -3);
            this.borderGroupBox.Name = "borderGroupBox";
            this.borderGroupBox.Size = new System.Drawing.Size(151, 168);
            this.borderGroupBox.TabIndex = 32;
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
            this.borderSpeedCmb.TabIndex = 77;
            this.borderSpeedCmb.WaterText = "";
            this.borderSpeedCmb.SelectedIndexChanged += new System.EventHandler(this.OnBroderSpeedChanged);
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
            this.borderEffectsCmb.TabIndex = 75;
            this.borderEffectsCmb.WaterText = "";
            this.borderEffectsCmb.SelectedIndexChanged += new System.EventHandler(this.OnBroderEffectsChanged);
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
            this.styleSizeCmb.TabIndex = 76;
            this.styleSizeCmb.WaterText = "";
            this.styleSizeCmb.SelectedIndexChanged += new System.EventHandler(this.OnBroderStyleSizeChanged);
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
            this.shareProgramLabel.ForeColor = System.Drawing.Color.Red;
            this.shareProgramLabel.Location = new System.Drawing.Point(0, -3);
            this.shareProgramLabel.Name = "shareProgramLabel";
            this.shareProgramLabel.Size = new System.Drawing.Size(0, 20);
            this.shareProgramLabel.TabIndex = 47;
            this.shareProgramLabel.Visible = false;
            // 
            // WindSpeedSensorView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.shareProgramLabel);
            this.Controls.Add(this.borderGroupBox);
            this.Controls.Add(this.temperatureSensorGroupbox);
            this.Controls.Add(this.groupBoxLocation);
            this.Font = new System.Drawing.Font("微软雅黑", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "WindSpeedSensorView";
            this.Size = new System.Drawing.Size(838, 165);
            this.groupBoxLocation.ResumeLayout(false);
            this.groupBoxLocation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownW)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownLimitValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownFontSize)).EndInit();
            this.temperatureSensorGroupbox.ResumeLayout(false);
            this.temperatureSensorGroupbox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.helperPicBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownDecimalPlaces)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownCorrection)).EndInit();
            this.borderGroupBox.ResumeLayout(false);
            this.borderGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
