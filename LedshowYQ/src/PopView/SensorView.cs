/*
 * Edits one sensor display item of an LED program in a WinForms property panel. Config copies the
 * node's object into the controls while the updating flag is set, then clears the flag. After
 * that, most control changes go through SaveToSensorType. It writes every control back, marshals a
 * rebuilt area struct to the native preview and reads back the adjusted size. Position,
 * transparency and name changes take shorter paths that touch only their own fields. The type,
 * unit, address and condition lists are rebuilt from the screen's protocol version and the
 * sensor's physical type, and their selected indexes or items are stored as they are. Config must
 * run before any handler, since sensorType and screenInfo are only set there.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using GNU.Gettext;
using GNU.Gettext.WinForms;
using Alrerel.DynamicallyPre;
using Alrerel.Utils.Helper;
using Alrerel.Xml;
using LedshowYQ.Preview.ColorComBox;
using LedshowYQ.UtilsView;
using LedshowYQ.Utils;
using LedshowYQ.Model;
using Ledshow.Controller;

#endregion

namespace LedshowYQ.PopView {
    /// <summary>
    /// Property panel for one sensor item on the LED screen. Control changes are written into the
    /// SensorNode's object and pushed to the live preview through LedScreen.
    /// </summary>
    public class SensorView : UserControl {
        #region property

        /// <summary>
        /// Used in SaveToSensorType: writes happen only while the view selected in this tree panel
        /// is a SensorView.
        /// </summary>
        public TreePanelView treePanelView;
        /// <summary>
        /// Holds the texts the localizer records, so Revert can restore them before Localize
        /// translates again.
        /// </summary>
        private readonly ObjectPropertiesStore store = new ObjectPropertiesStore();
        private SensorNode sensorNode;
        /// <summary>
        /// The object being edited, taken from sensorNode.Obj in Config and assigned back to it on
        /// each full save.
        /// </summary>
        private Alrerel.Xml.SensorType sensorType;
        /// <summary>
        /// Supplies the screen width, height and protocol version that every bound check and list
        /// builder reads.
        /// </summary>
        private ScreenNode screenInfo;
        /// <summary>
        /// Guard checked at the top of the change handlers, except OnNameTextChange, which has no
        /// such check.
        /// </summary>
        private bool updating;
        /// <summary>
        /// Style flags for the custom text, toggled by the three buttons and stored as ints by
        /// SaveToSensorType.
        /// </summary>
        private bool fontBold;
        private bool fontItalic;
        private bool fontUnderLine;
        /// <summary>
        /// The area struct built by UtiltsHelper from the node; SaveToSensorType rebuilds it before
        /// copying it to unmanaged memory.
        /// </summary>
        private LedAreaInfo.SensorAreaData sensorArea;
	      private PictureBox helperPicBox;
	      private GroupBox groupBoxLocation;
	      private NumericUpDown numUpDownY;
        private NumericUpDown numUpDownX;
        private Label labelH;
	      private TextBox txtBoxName;
	      private Label labelW;
        private Label labelY;
        private Label labelX;
        private Label labelName;
	      private GroupBox gbox_Threshold_setting;
        private ColorCombox colorComboBoxThreshold;
        private NumericUpDown numUpDownLimitValue;
        private ComboBox comboBoxConditions;
        private Label labAlarm;
        private Label labThreshold;
        private Label labConditions;
        private Label labNormal;
	      private GroupBox gbox_temperature_Custom_Text;
        private Button btnUnderline;
        private Button btnItalic;
        private Button btnBold;
        private CheckBox chkBoxCustomText;
        private ComboBox comboBoxFont;
        private Label label_temperature_font;
        private GroupBox gbox_temperature_sensor;
        private NumericUpDown numUpDownDecimalPlaces;
        private NumericUpDown numUpDownUnitScale;
        private NumericUpDown numUpDownCorrection;
        private ComboBox comboBoxSensorUnit;
        private ComboBox comboBoxSensorAddr;
        private ComboBox comboBoxSensorType;
        private Label labUnitScale;
        private Label labCorrection;
        private Label labMode;
        private Label labTemperatureUnit;
        private Label labSensorAddr;
        private Label labSensorType;
	      private TextBox tbUnitCofficient;
	      private Label labUnitCoefficient;
	      private GroupBox groupBox_time_trans;
        private NumericUpDown numUpDownAlphaValue;
        private Label labAlpha;
	      private Label label_time_max;
	      private Label label_time_zero;
        private TrackBar trackBarWater;
        /// <summary>
        /// These four are internal rather than private, so other classes in the assembly can reach
        /// them.
        /// </summary>
        internal NumericUpDown numUpDownH;
        internal NumericUpDown numUpDownW;
        internal TextBox tbSensorCustomText;
	      internal NumericUpDown numUpDownFontSize;
      	/// <summary>
      	/// The colour chosen here is saved into both normal_color and fixed_text_color.
      	/// </summary>
      	private ColorCombox colorComboBoxNormal;
        private IContainer components = null;

        #endregion

        #region 窗体ation 窗体activation

        /// <summary>
        /// The UI culture assignment applies to the whole calling thread, not only to this control.
        /// </summary>
        public SensorView(TreePanelView treePanelView)
        {
            // The controls must exist before the localizer walks them.
            InitializeComponent();
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
            Localizer.Revert(this, store);
            Localizer.Localize(this, GobalData.allcatalog, store);
            this.treePanelView = treePanelView;
            // Handlers stay muted until Config has filled the controls, so that loading values
            // does not write them back or refresh the preview.
            updating = true;
        }

        /// <summary>
        /// Loads a node into the panel. All lists are rebuilt and every control is set from the
        /// node's object, with bounds corrected to the current screen.
        /// </summary>
        public void Config(SensorNode node, ScreenNode screenInfo)
        {
            // Every control assignment below raises change events. While updating is true the
            // handlers return early, so the half-loaded state is never saved.
            updating = true;
            // Any localisation failure is swallowed here, so the panel still loads with its
            // current texts.
            try
            {
                if (GobalData.IsChangeLanguage)
                {
                    // Language codes are stored with an underscore, but CultureInfo expects a
                    // hyphen, for example zh_CN becomes zh-CN.
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                    Localizer.Revert(this, store);
                    Localizer.Localize(this, GobalData.allcatalog, store);
                }
            }
            catch (Exception)
            {
            }

            sensorNode = node;
            sensorType = node.Obj;
            this.screenInfo = screenInfo;

            // The lists have to be rebuilt before their SelectedItem or SelectedIndex is set, or
            // the selection would not find a matching item.
            InitSensorFontName();
            // sensorType is already assigned at this point, so under protocol 2 the address list
            // gets its five interface entries instead of the single port entry.
            YB_Init_GeneralSensor_SensorAddress(screenInfo.Obj.potocol_version);
            YB_Init_GeneralSensor_SensorType(screenInfo.Obj.potocol_version);
            YB_Init_GeneralSensor_GeneralUnit(screenInfo.Obj.potocol_version);
            YB_Init_GeneralSensor_Threshold();
            // The position limits follow the screen size, so the spin boxes cannot go past the
            // screen edge.
            numUpDownX.Maximum = screenInfo.Obj.w;
            numUpDownY.Maximum = screenInfo.Obj.h;
            numUpDownW.Maximum = screenInfo.Obj.w;
            numUpDownH.Maximum = screenInfo.Obj.h;

            // An item that no longer fits, for example after the screen shrank, is moved to 0 and
            // stretched to the full screen width. With w=64, x=50 and width 20, it becomes x=0 and
            // width 64.
            if (sensorType.x + sensorType.w > screenInfo.Obj.w)
            {
                //超出范围矫正回来
                sensorType.x = 0;
                sensorType.w = screenInfo.Obj.w;
            }
            // Same rule for the vertical axis: y goes to 0 and the height becomes the full screen
            // height.
            if (sensorType.y + sensorType.h > this.screenInfo.Obj.h)
            {
                //超出范围矫正回来
                sensorType.y = 0;
                sensorType.h = this.screenInfo.Obj.h;

            }
            //基础
            txtBoxName.Text = sensorType.name;
            // NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum..Maximum. The
            // Maximum values set above and the correction keep these values inside that range.
            numUpDownX.Value = sensorType.x;
            numUpDownY.Value = sensorType.y;
            numUpDownW.Value = sensorType.w;
            numUpDownH.Value = sensorType.h;

            //自定义文字
            chkBoxCustomText.Checked = FormPublicMethod.OnConvertStringToBool(Convert.ToString(sensorType.dispaly_fixed_text));
            tbSensorCustomText.Text = sensorType.fixed_text;
            colorComboBoxNormal.SelectColor = GlobalHelper.OnConvertStringToColor(sensorType.normal_color);
            // The stored font is mapped to a system font name. If that name is not in the list,
            // the selection stays at -1, and the check below falls back to the first font.
            var systemFone = FormPublicMethod.OnGetSystemPathForFontName(sensorType.font);
            comboBoxFont.SelectedItem = systemFone;
            if (comboBoxFont.SelectedIndex < 0)
                comboBoxFont.SelectedIndex = 0;

            // The font size box runs from 4 up to the NumericUpDown default maximum of 100.
            numUpDownFontSize.Value = sensorType.font_size;

            fontBold = FormPublicMethod.OnConvertInt32ToBool(sensorType.font_bold);
            fontItalic = FormPublicMethod.OnConvertInt32ToBool(sensorType.font_italic);
            fontUnderLine = FormPublicMethod.OnConvertInt32ToBool(sensorType.font_underline);

            //sensor set
            if (sensorType.physicalType == (int) SensorNode.SensorPhysical.WindSpeed)
            {
                comboBoxSensorType.SelectedItem = GobalData.allcatalog.GetString("Wind speed");
            }
            else if (sensorType.physicalType == (int) SensorNode.SensorPhysical.WindDirection)
            {
                comboBoxSensorType.SelectedItem = GobalData.allcatalog.GetString("Wind direction");
            }
            else if (sensorType.physicalType == (int) SensorNode.SensorPhysical.AtmosphericPressure)
            {
                comboBoxSensorType.SelectedItem = GobalData.allcatalog.GetString("Atmospheric pressure");
            }
            else if (sensorType.physicalType == (int) SensorNode.SensorPhysical.PM2_5)
            {
                comboBoxSensorType.SelectedItem = GobalData.allcatalog.GetString("PM 2.5");
            }
            else if (sensorType.physicalType == (int) SensorNode.SensorPhysical.PM10)
            {
                comboBoxSensorType.SelectedItem = GobalData.allcatalog.GetString("PM 10");
            }
            else
            {
                comboBoxSensorType.SelectedItem = GobalData.allcatalog.GetString("Wind speed");
            }

            // The unit list depends on physicalType, so it is rebuilt here to match the stored
            // sensor before a unit index is applied.
            YB_Init_GeneralSensor_GeneralUnit(screenInfo.Obj.potocol_version);

            // The address is matched by its stored string, so a value that is not in the current
            // list leaves no address selected.
            comboBoxSensorAddr.SelectedItem = sensorType.sensorAddrType;
            numUpDownDecimalPlaces.Value = sensorType.significantDigits;
            numUpDownCorrection.Value = (decimal) (float) sensorType.correction;
            numUpDownUnitScale.Value = sensorType.unit_scale;
            tbUnitCofficient.Text = Convert.ToString(sensorType.unitCoefficient);

            // thresh_mode is used directly as an index into the two-entry condition list, so only
            // 0 and 1 select an entry.
            comboBoxConditions.SelectedIndex = sensorType.thresh_mode;
            colorComboBoxThreshold.SelectColor = GlobalHelper.OnConvertStringToColor(sensorType.threshold_color);
            numUpDownLimitValue.Value = sensorType.thresh;

            //透明度
            numUpDownAlphaValue.Value = sensorType.transparency;
            // The track bar is set directly because the alpha handler, which normally keeps the
            // two in step, is muted.
            trackBarWater.Value = (int) numUpDownAlphaValue.Value;

            // Shows the loaded style flags on the buttons and enables the custom text box to match
            // the check box.
            UpdateFontBtnFlatStyle();
            // showUnit and the unit list index are inverted: showUnit 1 selects item 0, the one
            // with a unit. Otherwise the stored list index in unitType is used, or the last entry
            // (no unit) when unitType is not a no-unit entry of this list.
            if (sensorType.showUnit == 1)
            {
                comboBoxSensorUnit.SelectedIndex = 0;
            }
            else
            {
                // Wind speed has two entries, so with showUnit 0 a unitType of 1 selects index 1,
                // and unitType 0 or 5 also falls back to index 1. With four PM entries, unitType 2
                // selects index 2.
                comboBoxSensorUnit.SelectedIndex = (sensorType.unitType > 0 && sensorType.unitType < comboBoxSensorUnit.Items.Count) ? sensorType.unitType : comboBoxSensorUnit.Items.Count - 1;
            }

            // updating is cleared before the struct is built, so any later user edit is saved
            // again.
            updating = false;
            sensorArea = UtiltsHelper.OnCreateSensorStruct(sensorNode, this.screenInfo.Obj.potocol_version);
        }
        #endregion

        #region 响应操作

        /// <summary>
        /// Copies every control into sensorType, then sends the whole struct to the preview. This
        /// only runs while this panel is the selected view and no language switch is in progress.
        /// </summary>
        private void SaveToSensorType()
        {
            // Without this check, change events raised while another panel is shown would write
            // into this sensor.
            if (treePanelView.SelectedPropView is SensorView && !GobalData.IsChangeLanguage)
            {
                sensorType.name = txtBoxName.Text;
                // When x + width goes past the screen, the controls go back to the last stored
                // values instead of being clamped. With a screen of 128 and x=100, a width of 40
                // is rejected.
                if ((int) numUpDownX.Value + (int) numUpDownW.Value > screenInfo.Obj.w)
                {
                    // updating is false here, so these assignments raise ValueChanged and
                    // OnLocationSizeChanged runs the same bound check.
                    numUpDownX.Value = sensorType.x;
                    numUpDownW.Value = sensorType.w;
                }
                else
                {
                    sensorType.x = (int) numUpDownX.Value;
                    sensorType.w = (int) numUpDownW.Value;
                }

                if ((int) numUpDownY.Value + (int) numUpDownH.Value > screenInfo.Obj.h)
                {
                    numUpDownY.Value = sensorType.y;
                    numUpDownH.Value = sensorType.h;
                }
                else
                {
                    sensorType.y = (int) numUpDownY.Value;
                    sensorType.h = (int) numUpDownH.Value;
                }

                // Both branches give the same mapping: list index 0 (with unit) gives showUnit 1,
                // and any other index gives 0.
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
                // The raw list index is kept, and Config later reads it back as unitType.
                sensorType.unitType = comboBoxSensorUnit.SelectedIndex;
                // The selected address string is stored as it is, so the entry texts in
                // YB_Init_GeneralSensor_SensorAddress are also the saved values.
                sensorType.sensorAddrType = (string) comboBoxSensorAddr.SelectedItem;
                // The index depends on the protocol, because protocol 2 leaves out atmospheric
                // pressure. PM 2.5 is index 2 there and index 3 otherwise.
                sensorType.sensor_type = comboBoxSensorType.SelectedIndex;
                // The decimal places box runs from 0 to 4.
                sensorType.significantDigits = (int) numUpDownDecimalPlaces.Value;
                // The spin box has no decimals and a range of -5..5, so the int cast loses
                // nothing.
                sensorType.correction = (int) numUpDownCorrection.Value;
                float unitco;
                // If the text cannot be parsed, TryParse leaves unitco at 0 and 0 is stored.
                float.TryParse(tbUnitCofficient.Text, out unitco);
                sensorType.unitCoefficient = unitco;


                sensorType.dispaly_fixed_text = chkBoxCustomText.Checked ? 1 : 0;
                // Custom text is only overwritten while the box is ticked, so the earlier text
                // survives if it is unticked.
                if (sensorType.dispaly_fixed_text == 1)
                {
                    sensorType.fixed_text = tbSensorCustomText.Text.Trim();
                }
                sensorType.fixed_text_color = GlobalHelper.OnConvertColorToString(colorComboBoxNormal.SelectColor,"#FFFFFF");
                sensorType.normal_color = GlobalHelper.OnConvertColorToString(colorComboBoxNormal.SelectColor, "#FFFFFF");

                sensorType.thresh_mode = comboBoxConditions.SelectedIndex;
                // The limit box runs from -100 to 100 with no decimals, so the cast loses nothing.
                sensorType.thresh = (int) numUpDownLimitValue.Value;
                sensorType.threshold_color = GlobalHelper.OnConvertColorToString(colorComboBoxThreshold.SelectColor, "#FFFFFF");
                   
                // Config makes sure a font is selected whenever the list has entries.
                sensorType.font = comboBoxFont.SelectedItem.ToString();
                sensorType.font_size = (int) numUpDownFontSize.Value;
                sensorType.font_bold = FormPublicMethod.OnConvertBoolToInt32(fontBold);
                sensorType.font_italic = FormPublicMethod.OnConvertBoolToInt32(fontItalic);
                sensorType.font_underline = FormPublicMethod.OnConvertBoolToInt32(fontUnderLine);

                sensorType.transparency = (int) numUpDownAlphaValue.Value;
                // Shows any style flag that a button has just toggled.
                UpdateFontBtnFlatStyle();
                // Marks the program as changed on the main form.
                GobalData.MainForm.programSaved = false;

                sensorNode.Obj = sensorType;
                // The struct is rebuilt from the node after its object is replaced, so it holds
                // the values just saved.
                sensorArea = UtiltsHelper.OnCreateSensorStruct(sensorNode, screenInfo.Obj.potocol_version);
                // The managed struct is copied into unmanaged memory for the native preview call.
                // It is freed right after, so the native side must not keep the pointer.
                var size = Marshal.SizeOf(typeof (LedAreaInfo.SensorAreaData));
                var ptr = Marshal.AllocHGlobal(size);
                // The memory is freshly allocated, so false is passed and no old content is
                // released.
                Marshal.StructureToPtr(sensorArea, ptr, false);
                OnChangeRefresh(ptr);
                Marshal.FreeHGlobal(ptr);
            }
        }

        /// <summary>
        /// Sends the new sensor object to the preview, then reads back the size the preview
        /// actually uses. That size is stored on the node and shown in the width and height boxes.
        /// </summary>
        private void OnChangeRefresh(IntPtr ptr)
        {
            // The preview is addressed through the main form's current screen node, not through
            // the screenInfo field.
            LedScreen.ChangeSensorObj(GobalData.MainForm.ScreenNode.DisplayKey, ptr);
            // The ref arguments start at the current size, so a call that does not change them
            // keeps that size.
            var adjustWidth = sensorNode.Obj.w;
            var adjustHeight = sensorNode.Obj.h;
            // unique_identifier tells the preview which item's size to report.
            LedScreen.GetAdjustSize(GobalData.MainForm.ScreenNode.DisplayKey, sensorNode.Obj.unique_identifier,
                ref adjustWidth, ref adjustHeight);
            sensorNode.Obj.w = adjustWidth;
            sensorNode.Obj.h = adjustHeight;
            // updating is false here, so setting these values fires OnLocationSizeChanged, which
            // moves the preview item to the new size.
            numUpDownW.Value = adjustWidth;
            numUpDownH.Value = adjustHeight;
        }

        /// <summary>
        /// Reloads the position and size from sensorType, for changes made outside this panel.
        /// updating stops the handlers from writing them straight back.
        /// </summary>
        public void RefreshValue()
        {
            // Marks the program as changed, because the position was changed outside this panel.
            GobalData.MainForm.programSaved = false;
            updating = true;
            // These values must lie within the Maximum values set in Config, or NumericUpDown
            // throws.
            numUpDownX.Value = sensorType.x;
            numUpDownY.Value = sensorType.y;
            numUpDownW.Value = sensorType.w;
            numUpDownH.Value = sensorType.h;
            updating = false;
        }

        /// <summary>
        /// Toggles the style flag and saves at once. UpdateFontBtnFlatStyle in the save then shows
        /// the new state on the button.
        /// </summary>
        private void btnBold_Click(object sender, EventArgs e)
        {
            fontBold = !fontBold;
            SaveToSensorType();
        }

        /// <summary>
        /// Same pattern as bold: toggle the flag, then run a full save that also refreshes the
        /// button style.
        /// </summary>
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

        #endregion

        #region method

        /// <summary>
        /// Fills the font list from the shared font cache. If the cache is empty, it loads the
        /// system fonts into the cache and runs again.
        /// </summary>
        private void InitSensorFontName()
        {
            comboBoxFont.Items.Clear();
            // Both a null cache and an empty cache lead to a reload from the system.
            if (GobalData.SystemFont != null && GobalData.SystemFont.Count > 0)
            {
                for (var i = 0; i < GobalData.SystemFont.Count; i++)
                {
                    comboBoxFont.Items.Add(GobalData.SystemFont[i]);
                }
            }
            else
            {
                // The font names are stored in the shared cache, so the recursive call takes the
                // first branch and later panels reuse the cache.
                GobalData.SystemFont = FormPublicMethod.OnGetSystemFontName();
                InitSensorFontName();
            }
        }

        /// <summary>
        /// Protocol 2 offers five interfaces, but only once a sensor is loaded. Otherwise there is
        /// a single localised "Port 1" entry.
        /// </summary>
        private void YB_Init_GeneralSensor_SensorAddress(int potocol_version)
        {
            comboBoxSensorAddr.Items.Clear();
            string str_addr = GobalData.allcatalog.GetString("Port");
            // Every protocol other than protocol 2 offers one port.
            if (potocol_version != (int)Protocol_G2.Protocol_Second)
            {
                comboBoxSensorAddr.Items.Add(str_addr + " 1");
            }
            else
            {
                // sensorType is null only when this runs before the first Config.
                if (sensorType != null)
                {
                    // These labels are not localised, and they are also the strings saved into
                    // sensorAddrType and matched in Config.
                    comboBoxSensorAddr.Items.Add("USB 1/232");
                    comboBoxSensorAddr.Items.Add("USB 2/232");
                    comboBoxSensorAddr.Items.Add("USB 1/485");
                    comboBoxSensorAddr.Items.Add("USB 2/485");
                    comboBoxSensorAddr.Items.Add("rs 485");
                }
                else
                {
                    comboBoxSensorAddr.Items.Add(str_addr + " 1");
                }
            }
        }

        /// <summary>
        /// Protocol 2 has no atmospheric pressure entry, so list indexes differ between protocols.
        /// </summary>
        private void YB_Init_GeneralSensor_SensorType(int potocol_version)
        {
            comboBoxSensorType.Items.Clear();

            string wind_spend = GobalData.allcatalog.GetString("Wind speed");
            string wind_direction = GobalData.allcatalog.GetString("Wind direction");
            string wind_pressure = GobalData.allcatalog.GetString("Atmospheric pressure");
            string pm2_5 = GobalData.allcatalog.GetString("PM 2.5");
            string pm10 = GobalData.allcatalog.GetString("PM 10");
            // Entry order fixes sensor_type: under protocol 2 it is 0 wind speed, 1 wind
            // direction, 2 PM 2.5, 3 PM 10.
            if (potocol_version == (int)Protocol_G2.Protocol_Second)
            {
                comboBoxSensorType.Items.Add(wind_spend);
                comboBoxSensorType.Items.Add(wind_direction);
                comboBoxSensorType.Items.Add(pm2_5);
                comboBoxSensorType.Items.Add(pm10);
            }
            else
            {
                comboBoxSensorType.Items.Add(wind_spend);
                comboBoxSensorType.Items.Add(wind_direction);
                comboBoxSensorType.Items.Add(wind_pressure);
                comboBoxSensorType.Items.Add(pm2_5);
                comboBoxSensorType.Items.Add(pm10);
            }
        }

        /// <summary>
        /// Item 0 is always the entry with a physical unit, where the type has one. The saved
        /// showUnit mapping relies on that order.
        /// </summary>
        private void YB_Init_GeneralSensor_GeneralUnit(int potocol_version)
        {
            comboBoxSensorUnit.Items.Clear();
            // The null checks cover calls made before the first Config, which then get the single
            // none entry.
            if (sensorType != null &&
                (sensorType.physicalType == (int) SensorNode.SensorPhysical.PM10 ||
                 sensorType.physicalType == (int) SensorNode.SensorPhysical.PM2_5))
            {
                // PM types offer realtime and average readings, except under protocol 2, which
                // offers realtime only.
                if (potocol_version == (int)Protocol_G2.Protocol_Second)
                {

                    // Two entries: index 0 realtime with unit, index 1 realtime without unit.
                    comboBoxSensorUnit.Items.Add(GobalData.allcatalog.GetString("Realtime") + "(ug/m3)");
                    comboBoxSensorUnit.Items.Add(GobalData.allcatalog.GetString("Realtime") + "(" + GobalData.allcatalog.GetString("None") +
                        ")");
                }
                else
                {
                    // Four entries, in this order: 0 realtime with unit, 1 average with unit, 2
                    // realtime without unit, 3 average without unit. Choosing index 1 saves
                    // showUnit 0 and unitType 1.
                    comboBoxSensorUnit.Items.Add(GobalData.allcatalog.GetString("Realtime") + "(ug/m3)");
                    comboBoxSensorUnit.Items.Add(GobalData.allcatalog.GetString("Average") + "(ug/m3)");
                    comboBoxSensorUnit.Items.Add(GobalData.allcatalog.GetString("Realtime") + "(" + GobalData.allcatalog.GetString("None") + ")");
                    comboBoxSensorUnit.Items.Add(GobalData.allcatalog.GetString("Average") + "(" + GobalData.allcatalog.GetString("None") + ")");
                }
            }
            else if (sensorType != null && sensorType.physicalType == (int) SensorNode.SensorPhysical.WindSpeed)
            {
                // Wind speed: index 0 m/s, index 1 no unit.
                comboBoxSensorUnit.Items.Add("(m/s)");
                comboBoxSensorUnit.Items.Add("(" + GobalData.allcatalog.GetString("None") + ")");
            }
            else if (sensorType != null && sensorType.physicalType == (int) SensorNode.SensorPhysical.AtmosphericPressure)
            {
                comboBoxSensorUnit.Items.Add("(kpa)");
                comboBoxSensorUnit.Items.Add("(" + GobalData.allcatalog.GetString("None") + ")");
            }
            else
            {
                // Wind direction and any other type get a single entry, the no-unit entry at index
                // 0.
                comboBoxSensorUnit.Items.Add("(" + GobalData.allcatalog.GetString("None") + ")");
            }
        }

        /// <summary>
        /// The order matters: thresh_mode 0 means "&lt;" and 1 means "&gt;".
        /// </summary>
        private void YB_Init_GeneralSensor_Threshold()
        {
            // Cleared first so that repeated Config calls do not add the two signs again.
            comboBoxConditions.Items.Clear();
            comboBoxConditions.Items.Add("<");
            comboBoxConditions.Items.Add(">");
        }

        #endregion

        #region YB???新

        /// <summary>
        /// Standard style marks an active font style and Flat marks an inactive one. The custom
        /// text box is only editable while custom text is ticked.
        /// </summary>
        private void UpdateFontBtnFlatStyle()
        {
            // Standard style shows an active flag and Flat an inactive one, for each of the three
            // buttons.
            if (fontBold)
                btnBold.FlatStyle = FlatStyle.Standard;
            else
                btnBold.FlatStyle = FlatStyle.Flat;

            if (fontItalic)
                btnItalic.FlatStyle = FlatStyle.Standard;
            else
                btnItalic.FlatStyle = FlatStyle.Flat;

            if (fontUnderLine)
                btnUnderline.FlatStyle = FlatStyle.Standard;
            else
                btnUnderline.FlatStyle = FlatStyle.Flat;

            // Custom text can only be typed while the check box is ticked.
            tbSensorCustomText.Enabled = chkBoxCustomText.Checked;

        }

        #endregion

        private void OnSensorTypeSelectedChange(object sender, EventArgs e)
        {
            // Config sets the type selection while updating is true, so that load does not reset
            // the unit list.
            if (updating) return;
            // The match is made on localised text, so it only works while the list and these
            // lookups use the same catalog.
            if (comboBoxSensorType.SelectedItem.ToString().Contains(GobalData.allcatalog.GetString("Wind speed")))
            {
                sensorType.physicalType = (int) SensorNode.SensorPhysical.WindSpeed;
            }
            else if (comboBoxSensorType.SelectedItem.ToString().Contains(GobalData.allcatalog.GetString("Wind direction")))
            {
                sensorType.physicalType = (int) SensorNode.SensorPhysical.WindDirection;
            }
            else if (comboBoxSensorType.SelectedItem.ToString().Contains(GobalData.allcatalog.GetString("Atmospheric pressure")))
            {
                sensorType.physicalType = (int) SensorNode.SensorPhysical.AtmosphericPressure;
            }
            else if (comboBoxSensorType.SelectedItem.ToString().Contains(GobalData.allcatalog.GetString("PM 2.5")))
            {
                sensorType.physicalType = (int) SensorNode.SensorPhysical.PM2_5;
            }
            else if (comboBoxSensorType.SelectedItem.ToString().Contains(GobalData.allcatalog.GetString("PM 10")))
            {
                // A selection that matches none of the texts leaves physicalType unchanged.
                sensorType.physicalType = (int) SensorNode.SensorPhysical.PM10;
            }
            // A new type brings a new unit list, so the unit selection resets to item 0.
            var selectedAddr = comboBoxSensorAddr.SelectedItem;
            YB_Init_GeneralSensor_GeneralUnit(screenInfo.Obj.potocol_version);
            YB_Init_GeneralSensor_SensorAddress(screenInfo.Obj.potocol_version);
            comboBoxSensorAddr.SelectedItem = selectedAddr;
            // Resetting the unit to index 0 raises TextChanged, so the save stores showUnit 1 for
            // the new type.
            comboBoxSensorUnit.SelectedIndex = 0;
        }

        /// <summary>
        /// Handles both moving and resizing. Values that go past the screen are reverted to the
        /// stored values, and the preview item is moved to the corners (x, y) and (x+w, y+h).
        /// </summary>
        private void OnLocationSizeChanged(object sender, EventArgs e)
        {
            if (updating) return;
            // A reverted assignment raises ValueChanged again and re-enters this handler. The
            // check then repeats until the pair matches the stored values.
            if ((int) numUpDownX.Value + (int) numUpDownW.Value > screenInfo.Obj.w)
            {
                numUpDownX.Value = sensorType.x;
                numUpDownW.Value = sensorType.w;
            }
            else
            {
                sensorType.x = (int) numUpDownX.Value;
                sensorType.w = (int) numUpDownW.Value;
            }

            if ((int) numUpDownY.Value + (int) numUpDownH.Value > screenInfo.Obj.h)
            {
                numUpDownY.Value = sensorType.y;
                numUpDownH.Value = sensorType.h;
            }
            else
            {
                sensorType.y = (int) numUpDownY.Value;
                sensorType.h = (int) numUpDownH.Value;
            }
            // The preview receives corner coordinates, so x=10, y=4, w=32, h=16 moves the item to
            // (10, 4) through (42, 20).
            LedScreen.MoveObj(GobalData.MainForm.ScreenNode.DisplayKey, sensorType.x, sensorType.y,
                sensorType.x + sensorType.w, sensorType.y + sensorType.h);
            GobalData.MainForm.programSaved = false;
        }

        /// <summary>
        /// Shared handler for most controls. Each change runs a full save of every field.
        /// </summary>
        private void OnControllerChanged(object sender, EventArgs e)
        {
            if (updating) return;
            SaveToSensorType();
        }

        /// <summary>
        /// Wired to the Click event of both colour combo boxes, so a save runs on each click.
        /// </summary>
        private void colorComboBoxCustomerText_ColorChanged(object sender, EventArgs e)
        {
            if (updating) return;
            SaveToSensorType();
        }

        /// <summary>
        /// Shows how the correction value is worked out. With 2 decimal places and a correction of
        /// 3, it gives 0.1^2 * 3 = 0.03.
        /// </summary>
        private void helperPicBox_Click(object sender, EventArgs e)
        {
            // The values are turned into strings and parsed again, both with the current culture.
            MessageBox.Show("修正值 = 0.1 ^ 小数点位数 * 修正系数 = 0.1 ^ " + numUpDownDecimalPlaces.Value + " * " +
                            numUpDownCorrection.Value + " = " +
                            Math.Pow(0.1, double.Parse(numUpDownDecimalPlaces.Value.ToString())) *
                            double.Parse(numUpDownCorrection.Value.ToString()));
        }

        /// <summary>
        /// Only the spin box is set here. Its change handler then moves the track bar and updates
        /// the preview.
        /// </summary>
        private void OnTrackBarScroll(object sender, EventArgs e)
        {
            // Scroll fires on user moves, and the spin box then raises ValueChanged, which does
            // the real work.
            numUpDownAlphaValue.Value = trackBarWater.Value;
        }

        /// <summary>
        /// Transparency runs from 20 to 100 and is sent as a fraction, so 50 becomes 0.5.
        /// </summary>
        private void OnNumUpDownAlphaValueChanged(object sender, EventArgs e)
        {
            // While loading, Config sets the track bar itself, because this handler returns at
            // once.
            if (updating) return;
            trackBarWater.Value = (int) numUpDownAlphaValue.Value;
            sensorType.transparency = (int) numUpDownAlphaValue.Value;
            // Only the alpha is sent. The full struct is not rebuilt for this change.
            LedScreen.ChangeAlpha(GobalData.MainForm.ScreenNode.DisplayKey, (float) ((double) sensorType.transparency/100));
            GobalData.MainForm.programSaved = false;
        }

        /// <summary>
        /// An empty name is ignored, so the item keeps its last name. Otherwise the name is also
        /// copied to the tree node that is selected at that moment.
        /// </summary>
        private void OnNameTextChange(object sender, EventArgs e)
        {
            // An empty name is not written, so sensorType keeps its previous name while the box is
            // blank.
            if (string.IsNullOrEmpty(txtBoxName.Text))
            {
            }
            else
            {
                sensorType.name = txtBoxName.Text;
                // The tree node is reached through the main form's left view, not through the
                // treePanelView field.
                GobalData.MainForm.LeftView.treePanelView.programTreeView.SelectedNode.Text = sensorType.name;
            }
        }

        /// <summary>
        /// InitializeComponent never assigns components, so it stays null and only base.Dispose
        /// does any work.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires events. BeginInit and SuspendLayout come before the property
        /// assignments, and EndInit and ResumeLayout after them. The four position boxes go to
        /// OnLocationSizeChanged, the alpha box and track bar to their own handlers, and the rest
        /// to OnControllerChanged. The sensor type combo also goes to OnSensorTypeSelectedChange.
        /// In the decimal arrays, int.MinValue sets the sign flag, so the minima are -100 for the
        /// limit and -5 for the correction. Config later replaces the X and Y maxima with the
        /// screen size.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof (SensorView));
            helperPicBox = new PictureBox();
            groupBoxLocation = new GroupBox();
            numUpDownH = new NumericUpDown();
            numUpDownY = new NumericUpDown();
            numUpDownW = new NumericUpDown();
            numUpDownX = new NumericUpDown();
            labelH = new Label();
            txtBoxName = new TextBox();
            labelW = new Label();
            labelY = new Label();
            labelX = new Label();
            labelName = new Label();
            gbox_Threshold_setting = new GroupBox();
            colorComboBoxThreshold = new ColorCombox();
            numUpDownLimitValue = new NumericUpDown();
            comboBoxConditions = new ComboBox();
            labAlarm = new Label();
            labThreshold = new Label();
            labConditions = new Label();
            labNormal = new Label();
            gbox_temperature_Custom_Text = new GroupBox();
            btnUnderline = new Button();
            btnItalic = new Button();
            btnBold = new Button();
            tbSensorCustomText = new TextBox();
            chkBoxCustomText = new CheckBox();
            numUpDownFontSize = new NumericUpDown();
            comboBoxFont = new ComboBox();
            label_temperature_font = new Label();
            gbox_temperature_sensor = new GroupBox();
            tbUnitCofficient = new TextBox();
            labUnitCoefficient = new Label();
            numUpDownDecimalPlaces = new NumericUpDown();
            numUpDownUnitScale = new NumericUpDown();
            numUpDownCorrection = new NumericUpDown();
            comboBoxSensorUnit = new ComboBox();
            comboBoxSensorAddr = new ComboBox();
            comboBoxSensorType = new ComboBox();
            labMode = new Label();
            labUnitScale = new Label();
            labCorrection = new Label();
            labTemperatureUnit = new Label();
            labSensorAddr = new Label();
            labSensorType = new Label();
            groupBox_time_trans = new GroupBox();
            numUpDownAlphaValue = new NumericUpDown();
            labAlpha = new Label();
            label_time_max = new Label();
            label_time_zero = new Label();
            trackBarWater = new TrackBar();
            colorComboBoxNormal = new ColorCombox();
            ((ISupportInitialize) helperPicBox).BeginInit();
            groupBoxLocation.SuspendLayout();
            ((ISupportInitialize) numUpDownH).BeginInit();
            ((ISupportInitialize) numUpDownY).BeginInit();
            ((ISupportInitialize) numUpDownW).BeginInit();
            ((ISupportInitialize) numUpDownX).BeginInit();
            gbox_Threshold_setting.SuspendLayout();
            ((ISupportInitialize) numUpDownLimitValue).BeginInit();
            gbox_temperature_Custom_Text.SuspendLayout();
            ((ISupportInitialize) numUpDownFontSize).BeginInit();
            gbox_temperature_sensor.SuspendLayout();
            ((ISupportInitialize) numUpDownDecimalPlaces).BeginInit();
            ((ISupportInitialize) numUpDownUnitScale).BeginInit();
            ((ISupportInitialize) numUpDownCorrection).BeginInit();
            groupBox_time_trans.SuspendLayout();
            ((ISupportInitialize) numUpDownAlphaValue).BeginInit();
            ((ISupportInitialize) trackBarWater).BeginInit();
            SuspendLayout();
            // 
            // helperPicBox
            // 
            helperPicBox.Image = (Image) resources.GetObject("helperPicBox.Image");
            helperPicBox.InitialImage = (Image) resources.GetObject("helperPicBox.InitialImage");
            helperPicBox.Location = new Point(705, 26);
            helperPicBox.Margin = new Padding(3, 4, 3, 4);
            helperPicBox.Name = "helperPicBox";
            helperPicBox.Size = new Size(28, 30);
            helperPicBox.SizeMode = PictureBoxSizeMode.StretchImage;
            helperPicBox.TabIndex = 18;
            helperPicBox.TabStop = false;
            helperPicBox.Click += helperPicBox_Click;
            // 
            // groupBoxLocation
            // 
            groupBoxLocation.Controls.Add(numUpDownH);
            groupBoxLocation.Controls.Add(numUpDownY);
            groupBoxLocation.Controls.Add(numUpDownW);
            groupBoxLocation.Controls.Add(numUpDownX);
            groupBoxLocation.Controls.Add(labelH);
            groupBoxLocation.Controls.Add(txtBoxName);
            groupBoxLocation.Controls.Add(labelW);
            groupBoxLocation.Controls.Add(labelY);
            groupBoxLocation.Controls.Add(labelX);
            groupBoxLocation.Controls.Add(labelName);
            groupBoxLocation.Location = new Point(4, -2);
            groupBoxLocation.Margin = new Padding(0);
            groupBoxLocation.Name = "groupBoxLocation";
            groupBoxLocation.Padding = new Padding(0);
            groupBoxLocation.Size = new Size(124, 152);
            groupBoxLocation.TabIndex = 25;
            groupBoxLocation.TabStop = false;
            // 
            // numUpDownH
            // 
            numUpDownH.Location = new Point(63, 119);
            numUpDownH.Name = "numUpDownH";
            numUpDownH.Size = new Size(50, 25);
            numUpDownH.TabIndex = 2;
            numUpDownH.ValueChanged += OnLocationSizeChanged;
            // 
            // numUpDownY
            // 
            numUpDownY.Location = new Point(63, 73);
            numUpDownY.Maximum = new decimal(new int[] {99999999, 0, 0, 0});
            numUpDownY.Name = "numUpDownY";
            numUpDownY.Size = new Size(50, 25);
            numUpDownY.TabIndex = 2;
            numUpDownY.ValueChanged += OnLocationSizeChanged;
            // 
            // numUpDownW
            // 
            numUpDownW.Location = new Point(8, 119);
            numUpDownW.Name = "numUpDownW";
            numUpDownW.Size = new Size(50, 25);
            numUpDownW.TabIndex = 2;
            numUpDownW.ValueChanged += OnLocationSizeChanged;
            // 
            // numUpDownX
            // 
            numUpDownX.Location = new Point(8, 73);
            numUpDownX.Maximum = new decimal(new int[] {99999999, 0, 0, 0});
            numUpDownX.Name = "numUpDownX";
            numUpDownX.Size = new Size(50, 25);
            numUpDownX.TabIndex = 2;
            numUpDownX.ValueChanged += OnLocationSizeChanged;
            // 
            // labelH
            // 
            labelH.AutoSize = true;
            labelH.Location = new Point(60, 99);
            labelH.Name = "labelH";
            labelH.Size = new Size(55, 20);
            labelH.TabIndex = 0;
            labelH.Text = "Height";
            // 
            // txtBoxName
            // 
            txtBoxName.Location = new Point(8, 29);
            txtBoxName.Name = "txtBoxName";
            txtBoxName.Size = new Size(105, 25);
            txtBoxName.TabIndex = 1;
            txtBoxName.TextChanged += OnNameTextChange;
            // 
            // labelW
            // 
            labelW.AutoSize = true;
            labelW.Location = new Point(8, 99);
            labelW.Name = "labelW";
            labelW.Size = new Size(50, 20);
            labelW.TabIndex = 0;
            labelW.Text = "Width";
            // 
            // labelY
            // 
            labelY.AutoSize = true;
            labelY.Location = new Point(63, 55);
            labelY.Name = "labelY";
            labelY.Size = new Size(17, 20);
            labelY.TabIndex = 0;
            labelY.Text = "Y";
            // 
            // labelX
            // 
            labelX.AutoSize = true;
            labelX.Location = new Point(8, 55);
            labelX.Name = "labelX";
            labelX.Size = new Size(18, 20);
            labelX.TabIndex = 0;
            labelX.Text = "X";
            // 
            // labelName
            // 
            labelName.AutoSize = true;
            labelName.Location = new Point(8, 12);
            labelName.Name = "labelName";
            labelName.Size = new Size(49, 20);
            labelName.TabIndex = 0;
            labelName.Text = "Name";
            // 
            // gbox_Threshold_setting
            // 
            gbox_Threshold_setting.Controls.Add(colorComboBoxNormal);
            gbox_Threshold_setting.Controls.Add(colorComboBoxThreshold);
            gbox_Threshold_setting.Controls.Add(numUpDownLimitValue);
            gbox_Threshold_setting.Controls.Add(comboBoxConditions);
            gbox_Threshold_setting.Controls.Add(labAlarm);
            gbox_Threshold_setting.Controls.Add(labThreshold);
            gbox_Threshold_setting.Controls.Add(labConditions);
            gbox_Threshold_setting.Controls.Add(labNormal);
            gbox_Threshold_setting.Location = new Point(530, 72);
            gbox_Threshold_setting.Margin = new Padding(3, 4, 3, 4);
            gbox_Threshold_setting.Name = "gbox_Threshold_setting";
            gbox_Threshold_setting.Padding = new Padding(3, 4, 3, 4);
            gbox_Threshold_setting.Size = new Size(340, 78);
            gbox_Threshold_setting.TabIndex = 28;
            gbox_Threshold_setting.TabStop = false;
            // 
            // colorComboBoxThreshold
            // 
            colorComboBoxThreshold.BackColor = Color.Black;
            colorComboBoxThreshold.Location = new Point(239, 41);
            colorComboBoxThreshold.Margin = new Padding(3, 5, 3, 5);
            colorComboBoxThreshold.Name = "colorComboBoxThreshold";
            colorComboBoxThreshold.SelectColor = Color.Black;
            colorComboBoxThreshold.Size = new Size(36, 23);
            colorComboBoxThreshold.TabIndex = 53;
            colorComboBoxThreshold.Click += colorComboBoxCustomerText_ColorChanged;
            // 
            // numUpDownLimitValue
            // 
            numUpDownLimitValue.Location = new Point(157, 41);
            numUpDownLimitValue.Margin = new Padding(3, 4, 3, 4);
            numUpDownLimitValue.Minimum = new decimal(new int[] {100, 0, 0, int.MinValue});
            numUpDownLimitValue.Name = "numUpDownLimitValue";
            numUpDownLimitValue.Size = new Size(61, 25);
            numUpDownLimitValue.TabIndex = 2;
            numUpDownLimitValue.ValueChanged += OnControllerChanged;
            // 
            // comboBoxConditions
            // 
            comboBoxConditions.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxConditions.FormattingEnabled = true;
            comboBoxConditions.Location = new Point(63, 41);
            comboBoxConditions.Margin = new Padding(3, 4, 3, 4);
            comboBoxConditions.Name = "comboBoxConditions";
            comboBoxConditions.Size = new Size(76, 27);
            comboBoxConditions.TabIndex = 1;
            comboBoxConditions.TextChanged += OnControllerChanged;
            // 
            // labAlarm
            // 
            labAlarm.AutoSize = true;
            labAlarm.Location = new Point(235, 19);
            labAlarm.Name = "labAlarm";
            labAlarm.Size = new Size(76, 20);
            labAlarm.TabIndex = 0;
            labAlarm.Text = "Threshold";
            // 
            // labThreshold
            // 
            labThreshold.AutoSize = true;
            labThreshold.Location = new Point(155, 19);
            labThreshold.Name = "labThreshold";
            labThreshold.Size = new Size(82, 20);
            labThreshold.TabIndex = 0;
            labThreshold.Text = "Limit value";
            // 
            // labConditions
            // 
            labConditions.AutoSize = true;
            labConditions.Location = new Point(60, 19);
            labConditions.Name = "labConditions";
            labConditions.Size = new Size(82, 20);
            labConditions.TabIndex = 0;
            labConditions.Text = "Conditions";
            // 
            // labNormal
            // 
            labNormal.AutoSize = true;
            labNormal.Location = new Point(2, 19);
            labNormal.Name = "labNormal";
            labNormal.Size = new Size(59, 20);
            labNormal.TabIndex = 0;
            labNormal.Text = "Normal";
            // 
            // gbox_temperature_Custom_Text
            // 
            gbox_temperature_Custom_Text.Controls.Add(btnUnderline);
            gbox_temperature_Custom_Text.Controls.Add(btnItalic);
            gbox_temperature_Custom_Text.Controls.Add(btnBold);
            gbox_temperature_Custom_Text.Controls.Add(tbSensorCustomText);
            gbox_temperature_Custom_Text.Controls.Add(chkBoxCustomText);
            gbox_temperature_Custom_Text.Controls.Add(numUpDownFontSize);
            gbox_temperature_Custom_Text.Controls.Add(comboBoxFont);
            gbox_temperature_Custom_Text.Controls.Add(label_temperature_font);
            gbox_temperature_Custom_Text.Location = new Point(131, 72);
            gbox_temperature_Custom_Text.Margin = new Padding(0);
            gbox_temperature_Custom_Text.Name = "gbox_temperature_Custom_Text";
            gbox_temperature_Custom_Text.Padding = new Padding(0);
            gbox_temperature_Custom_Text.Size = new Size(395, 78);
            gbox_temperature_Custom_Text.TabIndex = 27;
            gbox_temperature_Custom_Text.TabStop = false;
            // 
            // btnUnderline
            // 
            btnUnderline.FlatStyle = FlatStyle.Flat;
            btnUnderline.Font = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            btnUnderline.ForeColor = SystemColors.Control;
            btnUnderline.Image = (Image) resources.GetObject("btnUnderline.Image");
            btnUnderline.Location = new Point(315, 41);
            btnUnderline.Margin = new Padding(3, 4, 3, 4);
            btnUnderline.Name = "btnUnderline";
            btnUnderline.Size = new Size(21, 28);
            btnUnderline.TabIndex = 11;
            btnUnderline.UseVisualStyleBackColor = true;
            btnUnderline.Click += btnUnderline_Click;
            // 
            // btnItalic
            // 
            btnItalic.FlatStyle = FlatStyle.Flat;
            btnItalic.Font = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            btnItalic.ForeColor = SystemColors.Control;
            btnItalic.Image = (Image) resources.GetObject("btnItalic.Image");
            btnItalic.Location = new Point(288, 41);
            btnItalic.Margin = new Padding(3, 4, 3, 4);
            btnItalic.Name = "btnItalic";
            btnItalic.Size = new Size(21, 28);
            btnItalic.TabIndex = 10;
            btnItalic.UseVisualStyleBackColor = true;
            btnItalic.Click += btnItalic_Click;
            // 
            // btnBold
            // 
            btnBold.BackColor = SystemColors.Control;
            btnBold.FlatAppearance.BorderColor = SystemColors.Control;
            btnBold.FlatAppearance.BorderSize = 0;
            btnBold.FlatStyle = FlatStyle.Flat;
            btnBold.Font = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            btnBold.ForeColor = SystemColors.ControlText;
            btnBold.Image = (Image) resources.GetObject("btnBold.Image");
            btnBold.Location = new Point(264, 41);
            btnBold.Margin = new Padding(0);
            btnBold.Name = "btnBold";
            btnBold.Size = new Size(21, 28);
            btnBold.TabIndex = 9;
            btnBold.UseVisualStyleBackColor = true;
            btnBold.Click += btnBold_Click;
            // 
            // tbSensorCustomText
            // 
            tbSensorCustomText.Location = new Point(5, 41);
            tbSensorCustomText.Margin = new Padding(3, 4, 3, 4);
            tbSensorCustomText.Name = "tbSensorCustomText";
            tbSensorCustomText.Size = new Size(131, 25);
            tbSensorCustomText.TabIndex = 5;
            tbSensorCustomText.TextChanged += OnControllerChanged;
            // 
            // chkBoxCustomText
            // 
            chkBoxCustomText.Location = new Point(5, 16);
            chkBoxCustomText.Margin = new Padding(3, 4, 3, 4);
            chkBoxCustomText.Name = "chkBoxCustomText";
            chkBoxCustomText.Size = new Size(93, 22);
            chkBoxCustomText.TabIndex = 4;
            chkBoxCustomText.Text = "Custom text";
            chkBoxCustomText.UseVisualStyleBackColor = true;
            chkBoxCustomText.CheckedChanged += OnControllerChanged;
            // 
            // numUpDownFontSize
            // 
            numUpDownFontSize.Location = new Point(211, 41);
            numUpDownFontSize.Margin = new Padding(3, 4, 3, 4);
            numUpDownFontSize.Minimum = new decimal(new int[] {4, 0, 0, 0});
            numUpDownFontSize.Name = "numUpDownFontSize";
            numUpDownFontSize.Size = new Size(51, 25);
            numUpDownFontSize.TabIndex = 2;
            numUpDownFontSize.Value = new decimal(new int[] {12, 0, 0, 0});
            numUpDownFontSize.ValueChanged += OnControllerChanged;
            // 
            // comboBoxFont
            // 
            comboBoxFont.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxFont.FormattingEnabled = true;
            comboBoxFont.Location = new Point(141, 41);
            comboBoxFont.Margin = new Padding(3, 4, 3, 4);
            comboBoxFont.Name = "comboBoxFont";
            comboBoxFont.Size = new Size(64, 27);
            comboBoxFont.TabIndex = 1;
            comboBoxFont.SelectedIndexChanged += OnControllerChanged;
            // 
            // label_temperature_font
            // 
            label_temperature_font.AutoSize = true;
            label_temperature_font.Location = new Point(138, 19);
            label_temperature_font.Name = "label_temperature_font";
            label_temperature_font.Size = new Size(39, 20);
            label_temperature_font.TabIndex = 0;
            label_temperature_font.Text = "Font";
            // 
            // gbox_temperature_sensor
            // 
            gbox_temperature_sensor.Controls.Add(tbUnitCofficient);
            gbox_temperature_sensor.Controls.Add(labUnitCoefficient);
            gbox_temperature_sensor.Controls.Add(numUpDownDecimalPlaces);
            gbox_temperature_sensor.Controls.Add(numUpDownUnitScale);
            gbox_temperature_sensor.Controls.Add(numUpDownCorrection);
            gbox_temperature_sensor.Controls.Add(helperPicBox);
            gbox_temperature_sensor.Controls.Add(comboBoxSensorUnit);
            gbox_temperature_sensor.Controls.Add(comboBoxSensorAddr);
            gbox_temperature_sensor.Controls.Add(comboBoxSensorType);
            gbox_temperature_sensor.Controls.Add(labMode);
            gbox_temperature_sensor.Controls.Add(labUnitScale);
            gbox_temperature_sensor.Controls.Add(labCorrection);
            gbox_temperature_sensor.Controls.Add(labTemperatureUnit);
            gbox_temperature_sensor.Controls.Add(labSensorAddr);
            gbox_temperature_sensor.Controls.Add(labSensorType);
            gbox_temperature_sensor.Location = new Point(131, -2);
            gbox_temperature_sensor.Margin = new Padding(3, 4, 3, 4);
            gbox_temperature_sensor.Name = "gbox_temperature_sensor";
            gbox_temperature_sensor.Padding = new Padding(3, 4, 3, 4);
            gbox_temperature_sensor.Size = new Size(739, 75);
            gbox_temperature_sensor.TabIndex = 26;
            gbox_temperature_sensor.TabStop = false;
            // 
            // tbUnitCofficient
            // 
            tbUnitCofficient.Location = new Point(597, 29);
            tbUnitCofficient.MaxLength = 32;
            tbUnitCofficient.Name = "tbUnitCofficient";
            tbUnitCofficient.Size = new Size(104, 25);
            tbUnitCofficient.TabIndex = 12;
            tbUnitCofficient.TextChanged += OnControllerChanged;
            // 
            // labUnitCoefficient
            // 
            labUnitCoefficient.AutoSize = true;
            labUnitCoefficient.Location = new Point(594, 12);
            labUnitCoefficient.Name = "labUnitCoefficient";
            labUnitCoefficient.Size = new Size(112, 20);
            labUnitCoefficient.TabIndex = 11;
            labUnitCoefficient.Text = "Unit coefficient";
            // 
            // numUpDownDecimalPlaces
            // 
            numUpDownDecimalPlaces.Location = new Point(397, 29);
            numUpDownDecimalPlaces.Margin = new Padding(3, 4, 3, 4);
            numUpDownDecimalPlaces.Maximum = new decimal(new int[] {4, 0, 0, 0});
            numUpDownDecimalPlaces.Name = "numUpDownDecimalPlaces";
            numUpDownDecimalPlaces.Size = new Size(98, 25);
            numUpDownDecimalPlaces.TabIndex = 10;
            numUpDownDecimalPlaces.ValueChanged += OnControllerChanged;
            // 
            // numUpDownUnitScale
            // 
            numUpDownUnitScale.Location = new Point(312, 29);
            numUpDownUnitScale.Margin = new Padding(3, 4, 3, 4);
            numUpDownUnitScale.Name = "numUpDownUnitScale";
            numUpDownUnitScale.Size = new Size(80, 25);
            numUpDownUnitScale.TabIndex = 2;
            numUpDownUnitScale.Value = new decimal(new int[] {100, 0, 0, 0});
            numUpDownUnitScale.ValueChanged += OnControllerChanged;
            // 
            // numUpDownCorrection
            // 
            numUpDownCorrection.Location = new Point(500, 29);
            numUpDownCorrection.Margin = new Padding(3, 4, 3, 4);
            numUpDownCorrection.Maximum = new decimal(new int[] {5, 0, 0, 0});
            numUpDownCorrection.Minimum = new decimal(new int[] {5, 0, 0, int.MinValue});
            numUpDownCorrection.Name = "numUpDownCorrection";
            numUpDownCorrection.Size = new Size(92, 25);
            numUpDownCorrection.TabIndex = 2;
            numUpDownCorrection.ValueChanged += OnControllerChanged;
            // 
            // comboBoxSensorUnit
            // 
            comboBoxSensorUnit.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxSensorUnit.FormattingEnabled = true;
            comboBoxSensorUnit.Location = new Point(223, 29);
            comboBoxSensorUnit.Margin = new Padding(3, 4, 3, 4);
            comboBoxSensorUnit.Name = "comboBoxSensorUnit";
            comboBoxSensorUnit.Size = new Size(84, 27);
            comboBoxSensorUnit.TabIndex = 1;
            comboBoxSensorUnit.TextChanged += OnControllerChanged;
            // 
            // comboBoxSensorAddr
            // 
            comboBoxSensorAddr.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxSensorAddr.FormattingEnabled = true;
            comboBoxSensorAddr.Location = new Point(113, 29);
            comboBoxSensorAddr.Margin = new Padding(3, 4, 3, 4);
            comboBoxSensorAddr.Name = "comboBoxSensorAddr";
            comboBoxSensorAddr.Size = new Size(105, 27);
            comboBoxSensorAddr.TabIndex = 1;
            comboBoxSensorAddr.TextChanged += OnControllerChanged;
            // 
            // comboBoxSensorType
            // 
            comboBoxSensorType.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxSensorType.FormattingEnabled = true;
            comboBoxSensorType.Location = new Point(5, 29);
            comboBoxSensorType.Margin = new Padding(3, 4, 3, 4);
            comboBoxSensorType.Name = "comboBoxSensorType";
            comboBoxSensorType.Size = new Size(103, 27);
            comboBoxSensorType.TabIndex = 1;
            comboBoxSensorType.SelectedIndexChanged += OnSensorTypeSelectedChange;
            comboBoxSensorType.TextChanged += OnControllerChanged;
            // 
            // labMode
            // 
            labMode.AutoSize = true;
            labMode.Location = new Point(394, 12);
            labMode.Name = "labMode";
            labMode.Size = new Size(110, 20);
            labMode.TabIndex = 0;
            labMode.Text = "Precision";
            // 
            // labUnitScale
            // 
            labUnitScale.AutoSize = true;
            labUnitScale.Location = new Point(308, 12);
            labUnitScale.Name = "labUnitScale";
            labUnitScale.Size = new Size(95, 20);
            labUnitScale.TabIndex = 0;
            labUnitScale.Text = "unit scale(%)";
            // 
            // labCorrection
            // 
            labCorrection.AutoSize = true;
            labCorrection.Location = new Point(497, 12);
            labCorrection.Name = "labCorrection";
            labCorrection.Size = new Size(79, 20);
            labCorrection.TabIndex = 0;
            labCorrection.Text = "Correction";
            // 
            // labTemperatureUnit
            // 
            labTemperatureUnit.AutoSize = true;
            labTemperatureUnit.Location = new Point(220, 12);
            labTemperatureUnit.Name = "labTemperatureUnit";
            labTemperatureUnit.Size = new Size(37, 20);
            labTemperatureUnit.TabIndex = 0;
            labTemperatureUnit.Text = "Unit";
            // 
            // labSensorAddr
            // 
            labSensorAddr.AutoSize = true;
            labSensorAddr.Location = new Point(109, 12);
            labSensorAddr.Name = "labSensorAddr";
            labSensorAddr.Size = new Size(115, 20);
            labSensorAddr.TabIndex = 0;
            labSensorAddr.Text = "Sensor interface";
            // 
            // labSensorType
            // 
            labSensorType.AutoSize = true;
            labSensorType.Location = new Point(5, 12);
            labSensorType.Name = "labSensorType";
            labSensorType.Size = new Size(85, 20);
            labSensorType.TabIndex = 0;
            labSensorType.Text = "Sensor type";
            // 
            // groupBox_time_trans
            // 
            groupBox_time_trans.Controls.Add(numUpDownAlphaValue);
            groupBox_time_trans.Controls.Add(labAlpha);
            groupBox_time_trans.Controls.Add(label_time_max);
            groupBox_time_trans.Controls.Add(label_time_zero);
            groupBox_time_trans.Controls.Add(trackBarWater);
            groupBox_time_trans.Location = new Point(875, -2);
            groupBox_time_trans.Margin = new Padding(3, 4, 3, 4);
            groupBox_time_trans.Name = "groupBox_time_trans";
            groupBox_time_trans.Padding = new Padding(3, 4, 3, 4);
            groupBox_time_trans.Size = new Size(111, 152);
            groupBox_time_trans.TabIndex = 29;
            groupBox_time_trans.TabStop = false;
            // 
            // numUpDownAlphaValue
            // 
            numUpDownAlphaValue.Location = new Point(34, 77);
            numUpDownAlphaValue.Margin = new Padding(3, 4, 3, 4);
            numUpDownAlphaValue.Minimum = new decimal(new int[] {20, 0, 0, 0});
            numUpDownAlphaValue.Name = "numUpDownAlphaValue";
            numUpDownAlphaValue.Size = new Size(46, 25);
            numUpDownAlphaValue.TabIndex = 4;
            numUpDownAlphaValue.Value = new decimal(new int[] {20, 0, 0, 0});
            numUpDownAlphaValue.ValueChanged += OnNumUpDownAlphaValueChanged;
            // 
            // labAlpha
            // 
            labAlpha.AutoSize = true;
            labAlpha.Location = new Point(6, 12);
            labAlpha.Name = "labAlpha";
            labAlpha.Size = new Size(109, 20);
            labAlpha.TabIndex = 3;
            labAlpha.Text = "Window Alpha";
            // 
            // label_time_max
            // 
            label_time_max.AutoSize = true;
            label_time_max.Location = new Point(34, 40);
            label_time_max.Name = "label_time_max";
            label_time_max.Size = new Size(33, 20);
            label_time_max.TabIndex = 1;
            label_time_max.Text = "100";
            // 
            // label_time_zero
            // 
            label_time_zero.AutoSize = true;
            label_time_zero.Location = new Point(34, 120);
            label_time_zero.Name = "label_time_zero";
            label_time_zero.Size = new Size(25, 20);
            label_time_zero.TabIndex = 1;
            label_time_zero.Text = "20";
            // 
            // trackBarWater
            // 
            trackBarWater.AutoSize = false;
            trackBarWater.Location = new Point(6, 37);
            trackBarWater.Margin = new Padding(0);
            trackBarWater.Maximum = 100;
            trackBarWater.Minimum = 20;
            trackBarWater.Name = "trackBarWater";
            trackBarWater.Orientation = Orientation.Vertical;
            trackBarWater.Size = new Size(21, 106);
            trackBarWater.TabIndex = 0;
            trackBarWater.TickStyle = TickStyle.None;
            trackBarWater.Value = 20;
            trackBarWater.Scroll += OnTrackBarScroll;
            // 
            // colorComboBoxNormal
            // 
            colorComboBoxNormal.BackColor = Color.Black;
            colorComboBoxNormal.Location = new Point(6, 41);
            colorComboBoxNormal.Margin = new Padding(3, 5, 3, 5);
            colorComboBoxNormal.Name = "colorComboBoxNormal";
            colorComboBoxNormal.SelectColor = Color.Black;
            colorComboBoxNormal.Size = new Size(36, 23);
            colorComboBoxNormal.TabIndex = 52;
            colorComboBoxNormal.Click += colorComboBoxCustomerText_ColorChanged;
            // 
            // SensorView
            // 
            AutoScaleDimensions = new SizeF(8F, 19F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(groupBox_time_trans);
            Controls.Add(gbox_Threshold_setting);
            Controls.Add(gbox_temperature_Custom_Text);
            Controls.Add(gbox_temperature_sensor);
            Controls.Add(groupBoxLocation);
            Font = new Font("Microsoft YaHei", 7.8F, FontStyle.Regular, GraphicsUnit.Point, 134);
            Margin = new Padding(3, 4, 3, 4);
            Name = "SensorView";
            Size = new Size(991, 157);
            ((ISupportInitialize) helperPicBox).EndInit();
            groupBoxLocation.ResumeLayout(false);
            groupBoxLocation.PerformLayout();
            ((ISupportInitialize) numUpDownH).EndInit();
            ((ISupportInitialize) numUpDownY).EndInit();
            ((ISupportInitialize) numUpDownW).EndInit();
            ((ISupportInitialize) numUpDownX).EndInit();
            gbox_Threshold_setting.ResumeLayout(false);
            gbox_Threshold_setting.PerformLayout();
            ((ISupportInitialize) numUpDownLimitValue).EndInit();
            gbox_temperature_Custom_Text.ResumeLayout(false);
            gbox_temperature_Custom_Text.PerformLayout();
            ((ISupportInitialize) numUpDownFontSize).EndInit();
            gbox_temperature_sensor.ResumeLayout(false);
            gbox_temperature_sensor.PerformLayout();
            ((ISupportInitialize) numUpDownDecimalPlaces).EndInit();
            ((ISupportInitialize) numUpDownUnitScale).EndInit();
            ((ISupportInitialize) numUpDownCorrection).EndInit();
            groupBox_time_trans.ResumeLayout(false);
            groupBox_time_trans.PerformLayout();
            ((ISupportInitialize) numUpDownAlphaValue).EndInit();
            ((ISupportInitialize) trackBarWater).EndInit();
            ResumeLayout(false);
        }
    }
}
