/*
 * Edits one humidity sensor area of a program and mirrors every change into the LED preview
 * through LedScreen. Config must run before any handler, because it sets sensorType, screenInfo,
 * pin and the border unit that the handlers read. The shared updating flag gates the change
 * handlers: while it is true, control events neither save nor touch the preview. Value controls
 * funnel into SaveToSensorType, which copies the whole panel into the model and sends a marshalled
 * struct to the preview. Position spinners take a lighter path that only moves the preview object.
 * Border controls edit the selected border unit and regenerate a scaled image cached under
 * image\border\convert.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Ledshow.Controller;

using CCWin;

using GNU.Gettext;
using GNU.Gettext.WinForms;

using log4net;

using Alrerel.DynamicallyPre;
using Alrerel.Utils.Helper;
using Alrerel.Xml;

using LedshowYQ.Model;
using LedshowYQ.Utils;

namespace LedshowYQ.PopView
{
	/// <summary>
	/// A property panel built once and reused for every humidity node. Each visit calls Config with
	/// the new node.
	/// </summary>
	public class HumiditySensorView : UserControl
	{
		/// <summary>
		/// SaveToSensorType checks this panel's SelectedPropView, so writes happen only while the
		/// humidity panel is the one on show.
		/// </summary>
		public LedshowYQ.UtilsView.TreePanelView treePanelView;

		/// <summary>
		/// The tree node being edited. SaveToSensorType stores sensorType into its Obj, and
		/// OnChangeRefresh writes the preview-adjusted size into it.
		/// </summary>
		private SensorNode sensorNode;

		/// <summary>
		/// The model that every control is loaded from and saved to. Taken from sensorNode.Obj in
		/// Config.
		/// </summary>
		private SensorType sensorType;

		/// <summary>
		/// Supplies the screen width and height used for all bounds checks, the protocol version
		/// and device type that pick the lists, and the DisplayKey passed to every LedScreen call.
		/// </summary>
		private ScreenNode screenInfo;

		/// <summary>
		/// The parent program node. Its program_share flag locks the panel, and its children are
		/// searched for this area's border node.
		/// </summary>
		private ProgramInfoNode pin;

		/// <summary>
		/// Stays null when no child of the program has an association_panel equal to this area's
		/// identifier.
		/// </summary>
		private BroderNode broderNode;

		/// <summary>
		/// The border unit that every border handler edits. Config sets it either to the first
		/// stored unit or to a freshly built default.
		/// </summary>
		private BroderUnitType selectBroderUnit;

		/// <summary>
		/// While true, control change events skip saving and preview updates. Handlers that change
		/// other controls set it first and clear it afterwards, so the cascade does not write
		/// twice.
		/// </summary>
		private bool updating;

		/// <summary>
		/// The three style flags are toggled by their buttons, saved as 0/1 integers and shown
		/// through the buttons' FlatStyle.
		/// </summary>
		private bool fontBold;

		private bool fontItalic;

		private bool fontUnderLine;

		/// <summary>
		/// Rebuilt from sensorNode after each save and marshalled to unmanaged memory for the
		/// preview call.
		/// </summary>
		private LedAreaInfo.SensorAreaData sensorArea;

		/// <summary>
		/// The last helper window that was opened. It is closed before a new one opens.
		/// </summary>
		private SensorForm sensorForm;

		/// <summary>
		/// Holds the untranslated control texts, so that each Revert and Localize pair translates
		/// from the base text rather than from an earlier translation.
		/// </summary>
		private ObjectPropertiesStore store = new ObjectPropertiesStore();

		private GroupBox groupBoxLocation;

		private NumericUpDown numUpDownY;

		private NumericUpDown numUpDownX;

		private Label labelH;

		private TextBox txtBoxName;

		private Label labelW;

		private Label labelY;

		private Label labelX;

		private Label labelName;

		private GroupBox gbox_temperature_sensor;

		private NumericUpDown numUpDownDecimalPlaces;

		private NumericUpDown numUpDownCorrection;

		private Label labCorrection;

		private Label labMode;

		private Label labTemperatureUnit;

		private Label labSensorAddr;

		private Label labSensorType;

		private NumericUpDown numUpDownThreshold;

		private Label labAlarm;

		private Label labNormal;

		private Button btnUnderLine;

		private Button btnItalic;

		private Button btnBold;

		private CheckBox chkBoxCustomText;

		private Label label_temperature_font;

		internal NumericUpDown numUpDownH;

		internal NumericUpDown numUpDownW;

		internal NumericUpDown numUpDownFontSize;

		internal TextBox tabCustomText;

		private Label label3;

		private Label label2;

		private ComboBox borderStyleCmb;

		/// <summary>
		/// Border style images, index-aligned with borderStyleCmb items and drawn by
		/// OnBorderStyleDrawItem.
		/// </summary>
		private ImageList imageList;

		private LedshowYQ.Preview.ColorComBox.ColorCombox colorComboBoxAlarm;

		private LedshowYQ.Preview.ColorComBox.ColorCombox colorComboBoxNormal;

		private GroupBox borderGroupBox;

		private CheckBox borderCheckBox;

		private CCWin.SkinControl.SkinComboBox styleSizeCmb;

		private CCWin.SkinControl.SkinComboBox borderEffectsCmb;

		private CCWin.SkinControl.SkinComboBox borderSpeedCmb;

		private CCWin.SkinControl.SkinComboBox comboBoxFont;

		private CCWin.SkinControl.SkinComboBox comboBoxAddr;

		private CCWin.SkinControl.SkinComboBox comboBoxHumidityUnit;

		private CCWin.SkinControl.SkinComboBox comboBoxSensorType;

		/// <summary>
		/// Holds two blank items whose look comes only from the imageList1 pictures. The selected
		/// index is saved as thresh_mode.
		/// </summary>
		private ComboBox comboBoxCondition;

		private System.ComponentModel.IContainer components = null;

		private ImageList imageList1;

		private PictureBox helperPicBox;

		/// <summary>
		/// Never shown. It only holds the share-lock message that Config copies to the main status
		/// bar.
		/// </summary>
		private Label shareProgramLabel;

		/// <summary>
		/// Every caught exception in this class is logged as the method name plus the message, and
		/// then execution continues.
		/// </summary>
		private static readonly ILog logger = LogManager.GetLogger(typeof(HumiditySensorView));

		/// <summary>
		/// Builds the controls, localizes them and fills the lists that do not depend on the screen
		/// or the language. The screen-dependent lists are filled later by Config. Any exception is
		/// only logged, and updating is left true.
		/// </summary>
		public HumiditySensorView(LedshowYQ.UtilsView.TreePanelView treePanelView)
		{
			try
			{
				// The controls must exist before localization and list filling.
				// InitializeComponent also wires the change handlers, which updating keeps idle
				// during the fills below.
				this.InitializeComponent();
				// The constructor first localizes with "en" as a base. Config then changes to the
				// current language, and Revert restores the stored texts before each translation.
				System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
				Localizer.Revert(this, this.store);
				Localizer.Localize(this, GobalData.allcatalog, this.store);
				this.treePanelView = treePanelView;
				// updating stays true after construction so that filling the lists raises no
				// saves. Config clears it when it finishes.
				this.updating = true;
				// Reads BroderStrs from the main form's tree panel and GobalData.BroderImages, so
				// the main form must already exist when this panel is constructed.
				this.InitBorderStyle();
				this.InitBroderSpeed();
				this.updating = true;
				this.YB_Init_GeneralSensor_Threshold();
				this.updating = true;
			}
			catch (Exception ex)
			{
				HumiditySensorView.logger.ErrorFormat("HumiditySensorView >> ERROR>{0:s}", ex.Message);
				this.updating = true;
			}
		}

		/// <summary>
		/// Loads a sensor node into the panel. The steps run in order: localize, take the node, set
		/// the protocol-dependent visibility and the share lock, build the lists, clamp the area to
		/// the screen, fill the controls, narrow the correction limits by protocol, then find or
		/// create the border unit. updating stays true throughout and is cleared only at the end,
		/// or in the catch.
		/// </summary>
		public void Config(SensorNode node, ScreenNode screenInfo)
		{
			try
			{
				this.updating = true;
				try
				{
					// CultureInfo wants hyphenated names, so a code such as "zh_CN" becomes
					// "zh-CN".
					System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
					Localizer.Revert(this, this.store);
					Localizer.Localize(this, GobalData.allcatalog, this.store);
				}
				catch (Exception ex)
				{
					// A localization failure is only logged. Config goes on with the texts the
					// controls already had.
					HumiditySensorView.logger.ErrorFormat("Config >> ERROR>{0:s}", ex.Message);
				}
				this.sensorNode = node;
				this.sensorType = node.Obj;
				this.screenInfo = screenInfo;
                // The node's parent must be a ProgramInfoNode. Otherwise the cast throws and the
                // catch ends Config with updating cleared.
                this.pin = (ProgramInfoNode)node.Parent;
				// The border group and the helper picture are shown only for protocol version 2.
				if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
				{
					this.borderGroupBox.Visible = true;
					this.helperPicBox.Visible = true;
				}
				else
				{
					// On other protocols the border controls are hidden, but their values are
					// still loaded below.
					this.borderGroupBox.Visible = false;
					this.helperPicBox.Visible = false;
				}
				GobalData.MainForm.MiddleView.OnIsShowVideo(false, null);
				GobalData.MainForm.MiddleView.OnIsShowPictrue(true, this);
				// A shared program is read-only here: the whole panel is disabled and the status
				// bar explains why.
				this.shareProgramLabel.Text = (this.pin.Obj.program_share ? GobalData.allcatalog.GetString("The program sharing has been locked, for editing,Please right click to cancel sharing") : "");
				GobalData.MainForm.statusInfoLabel.Text = this.shareProgramLabel.Text;
				base.Enabled = !this.pin.Obj.program_share;
				this.updating = true;
				// The unit, effect and font lists are built only on the first visit or after a
				// language change. The sensor type list is rebuilt every time because it depends
				// on the screen.
				if (GobalData.IsFirstInitHumidity || GobalData.IsChangeLanguage)
				{
					this.YB_Init_GeneralSensor_GeneralUnit();
					this.InitBroderDisplayEffects();
					this.InitSensorFontName();
				}
				// After the first run the flag is cleared, so later nodes reuse the unit, effect
				// and font lists unless the language changes.
				GobalData.IsFirstInitHumidity = false;
				// The type list must be rebuilt before its SelectedIndex is set below and before
				// the address list is built. The address builder reads
				// comboBoxSensorType.SelectedIndex for some device types.
				this.YB_Init_GeneralSensor_SensorType(this.screenInfo.Obj.potocol_version, this.screenInfo.Obj.device_type);
				// The maximums are raised or lowered to the screen size before the values are
				// assigned. NumericUpDown throws when Value is set outside Minimum and Maximum.
				this.numUpDownX.Maximum = (decimal)screenInfo.Obj.w;
				this.numUpDownY.Maximum = (decimal)screenInfo.Obj.h;
				this.numUpDownW.Maximum = (decimal)screenInfo.Obj.w;
				this.numUpDownH.Maximum = (decimal)screenInfo.Obj.h;
				// An area that runs past the screen is reset to the full width or height. For
				// example, on a 128-wide screen, x 100 with w 64 becomes x 0 with w 128.
				if (this.sensorType.x + this.sensorType.w > screenInfo.Obj.w)
				{
					this.sensorType.x = 0;
					this.sensorType.w = screenInfo.Obj.w;
				}
				if (this.sensorType.y + this.sensorType.h > this.screenInfo.Obj.h)
				{
					this.sensorType.y = 0;
					this.sensorType.h = this.screenInfo.Obj.h;
				}
				// OnNameTextChange is not gated by updating. Setting the text here also writes the
				// name back and renames the selected tree node.
				this.txtBoxName.Text = this.sensorType.name;
				this.updating = true;
				this.numUpDownX.Value = this.sensorType.x;
				this.numUpDownY.Value = this.sensorType.y;
				this.updating = true;
				this.numUpDownW.Value = this.sensorType.w;
				this.numUpDownH.Value = this.sensorType.h;
				// For device type 10840 the type list holds a single item, so index 0 is forced.
				// SaveToSensorType stores this case as sensor_type 2.
				this.comboBoxSensorType.SelectedIndex = ((this.screenInfo.Obj.device_type == 10840) ? 0 : this.sensorType.sensor_type);
				// Any sensor type other than 0 counts as the one that supports USB when the
				// address list is built.
				this.YB_Init_GeneralSensor_SensorAddress(screenInfo.Obj.device_type, this.sensorType.sensor_type != 0);
				this.chkBoxCustomText.Checked = FormPublicMethod.OnConvertStringToBool(System.Convert.ToString(this.sensorType.dispaly_fixed_text));
				this.tabCustomText.Text = this.sensorType.fixed_text;
				this.colorComboBoxNormal.SelectColor = GlobalHelper.OnConvertStringToColor(this.sensorType.normal_color);
				// The stored font name is mapped to a SystemFontsInfo. If that object equals no
				// list item, SelectedItem leaves SelectedIndex at -1, which triggers the fallback
				// below.
				SystemFontsInfo sf_f = FormPublicMethod.OnGetSystemPathForFontName(this.sensorType.font);
				this.comboBoxFont.SelectedItem = sf_f;
				// A font that is not installed falls back to the first font in the list, and that
				// fallback is written back to the model.
				if (this.comboBoxFont.SelectedIndex < 0)
				{
					this.comboBoxFont.SelectedIndex = 0;
				}
				this.sensorType.font = this.comboBoxFont.SelectedItem.ToString();
				this.numUpDownFontSize.Value = this.sensorType.font_size;
				this.fontBold = FormPublicMethod.OnConvertInt32ToBool(this.sensorType.font_bold);
				this.fontItalic = FormPublicMethod.OnConvertInt32ToBool(this.sensorType.font_italic);
				this.fontUnderLine = FormPublicMethod.OnConvertInt32ToBool(this.sensorType.font_underline);
				// Matching is by the stored text, so a translated interface name only matches
				// while the same language is active.
				this.comboBoxAddr.SelectedItem = this.sensorType.sensorAddrType;
				if (this.comboBoxAddr.SelectedIndex < 0)
				{
					// The stored address text is not in the current list. The two USB-RS485 "down"
					// spellings map to index 0 and everything else maps to index 1, when listed.
					this.comboBoxAddr.SelectedIndex = ((this.sensorType.sensorAddrType.Equals("USB转485（下）") || this.sensorType.sensorAddrType.Equals("USB-RS485(Down/1)")) ? 0 : (this.comboBoxAddr.Items.Count > 1 ? 1 : 0));
				}
				// showUnit 1 means the %RH unit, which is index 0. The "None" item at index 1
				// means showUnit 0.
				this.comboBoxHumidityUnit.SelectedIndex = ((this.sensorType.showUnit == 1) ? 0 : 1);
				// The widest limits are set before the stored values are loaded, so any value
				// within them is accepted. The protocol branch below may then narrow the limits,
				// which clamps the values.
				this.numUpDownDecimalPlaces.Maximum = 4;
				this.numUpDownCorrection.Maximum = 9999;
				this.numUpDownCorrection.Minimum = -9999;
				this.numUpDownDecimalPlaces.Value = this.sensorType.significantDigits;
				this.numUpDownCorrection.Value = (decimal)this.sensorType.correction;
				// thresh_mode must be 0 or 1, the indexes of the two condition items.
				this.comboBoxCondition.SelectedIndex = this.sensorType.thresh_mode;
				this.colorComboBoxAlarm.SelectColor = GlobalHelper.OnConvertStringToColor(this.sensorType.threshold_color);
				// The stored threshold must lie within the ±65535 range set in the designer.
				this.numUpDownThreshold.Value = this.sensorType.thresh;
				// The transparency is shown in the middle view's alpha control. OnAlphaChange
				// writes it back.
				GobalData.MainForm.MiddleView.AlphaValue = this.sensorType.transparency;
				this.UpdateFontBtnFlatStyle();
				this.UpdateControlEnable();
				this.sensorArea = UtiltsHelper.OnCreateSensorStruct(this.sensorNode, this.screenInfo.Obj.potocol_version);
				// For protocol 2 the correction moves in tenths within -5 to 5, with at most one
				// decimal place. For example, a stored correction of 12 is clamped to 5, and 3
				// decimal places are clamped to 1.
				if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
				{
					this.labCorrection.Text = GobalData.allcatalog.GetString("Correction");
					this.numUpDownCorrection.DecimalPlaces = 1;
					// 1 / 10^1 gives a correction step of 0.1, which matches the one decimal
					// place.
					double pow = 1.0 / Math.Pow(10.0, 1.0);
					this.numUpDownCorrection.Increment = (decimal)pow;
					this.numUpDownDecimalPlaces.Maximum = 1;
					this.numUpDownCorrection.Maximum = 5;
					this.numUpDownCorrection.Minimum = -5;
				}
				else
				{
					// Other protocols keep an integer correction within ±9999, set above, and
					// allow up to 4 decimal places.
					this.labCorrection.Text = GobalData.allcatalog.GetString("correction factor");
					this.numUpDownCorrection.DecimalPlaces = 0;
					this.numUpDownCorrection.Increment = 1;
					this.labSensorType.Enabled = true;
					this.comboBoxSensorType.Enabled = true;
					this.numUpDownDecimalPlaces.Maximum = 4;
				}
				// The new spinner limits may have clamped the values, so the clamped values are
				// written back to the model.
				this.sensorType.significantDigits = (int)this.numUpDownDecimalPlaces.Value;
				this.sensorType.correction = (float)this.numUpDownCorrection.Value;
				this.updating = true;
				// The border pickers follow the stored enable flag. Their values are set below.
				this.borderCheckBox.Checked = FormPublicMethod.OnConvertStringToBool(this.sensorType.broder_enable.ToString());
				this.borderStyleCmb.Enabled = this.borderCheckBox.Checked;
				this.styleSizeCmb.Enabled = this.borderCheckBox.Checked;
				this.borderSpeedCmb.Enabled = this.borderCheckBox.Checked;
				this.borderEffectsCmb.Enabled = this.borderCheckBox.Checked;
				// The border node for this area is the child of the program whose
				// association_panel equals the area's unique_identifier.
				this.broderNode = null;
				// The children are searched in order, and the first border node that matches wins.
				for (int i = 0; i < this.pin.Children.Count; i++)
				{
					if (this.pin.Children[i] is BroderNode)
					{
						BroderNode broder = (BroderNode)this.pin.Children[i];
						if (broder.Obj.association_panel.Equals(this.sensorType.unique_identifier))
						{
							this.broderNode = broder;
							break;
						}
					}
				}
				if (this.broderNode != null && this.broderNode.Obj.broder_unit != null && this.broderNode.Obj.broder_unit.Count > 0)
				{
					this.selectBroderUnit = this.broderNode.Obj.broder_unit[0];
					string broderStyleName = System.IO.Path.GetFileNameWithoutExtension(this.selectBroderUnit.file_path);
					// Style files are named "M" plus the style name. Removing "M" gives the text
					// of the combo item, for example M3.bmp becomes 3.
					this.borderStyleCmb.SelectedItem = broderStyleName.Replace("M", "");
					string broderEffectName = "";
					// This reverses the mapping done on save. When flicker_grade is nonzero,
					// stored 62, 63 and 64 show as effects 65, 66 and 67. Otherwise the stored
					// value is used as it is.
					if (this.selectBroderUnit.flicker_grade != 0)
					{
						if (this.selectBroderUnit.display_effects == 62)
						{
							broderEffectName = UtiltsHelper.OnDisplayEffectIndexGetEffectName(65, 3);
						}
						else if (this.selectBroderUnit.display_effects == 63)
						{
							broderEffectName = UtiltsHelper.OnDisplayEffectIndexGetEffectName(66, 3);
						}
						else if (this.selectBroderUnit.display_effects == 64)
						{
							broderEffectName = UtiltsHelper.OnDisplayEffectIndexGetEffectName(67, 3);
						}
						else
						{
							broderEffectName = UtiltsHelper.OnDisplayEffectIndexGetEffectName(this.selectBroderUnit.display_effects, 3);
						}
					}
					else
					{
						broderEffectName = UtiltsHelper.OnDisplayEffectIndexGetEffectName(this.selectBroderUnit.display_effects, 3);
					}
					// The effect list holds translated names, so the looked-up name is translated
					// before it is selected.
					this.borderEffectsCmb.SelectedItem = GobalData.allcatalog.GetString(broderEffectName);
					// Speed and width are stored 1-based and the combo boxes are 0-based. For
					// example, a stored speed of 5 selects index 4.
					this.borderSpeedCmb.SelectedIndex = this.selectBroderUnit.display_speed - 1;
					this.styleSizeCmb.SelectedIndex = this.selectBroderUnit.border_w - 1;
					// A texture width of zero or less is treated as the default of 64.
					this.selectBroderUnit.texture_w = ((this.selectBroderUnit.texture_w <= 0) ? 64 : this.selectBroderUnit.texture_w);
					// The source path is rebuilt from the combo box text, not taken from
					// file_path. It depends on the stored style having been found in the list.
					string broderFileName = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + this.borderStyleCmb.Text;
					// Border styles after index 15 come at a fixed width, so the size picker is
					// locked at index 7 (width 8). The last style in the list is the exception and
					// keeps a free width.
					if (this.borderStyleCmb.SelectedIndex > 15 && this.borderStyleCmb.SelectedIndex != this.borderStyleCmb.Items.Count - 1)
					{
						this.styleSizeCmb.Enabled = false;
						this.styleSizeCmb.SelectedIndex = 7;
						this.selectBroderUnit.border_w = 8;
					}
					else
					{
						this.styleSizeCmb.Enabled = true;
					}
					if (this.borderCheckBox.Checked)
					{
						// Effect 62 or 65 takes no speed, so the speed picker is disabled while
						// the border is on.
						if (this.selectBroderUnit.display_effects == 62 || this.selectBroderUnit.display_effects == 65)
						{
							this.borderSpeedCmb.Enabled = false;
						}
						else
						{
							this.borderSpeedCmb.Enabled = true;
						}
					}
					// The converted border image is cached under convert\M<style>_<width>. For
					// example, style "3" at width 4 is cached as M3_4. It is only generated when
					// that file is missing.
					string broderFileNameEx = this.borderStyleCmb.Text + "_" + this.selectBroderUnit.border_w;
					if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + broderFileNameEx))
					{
						// The border image is scaled to 64 pixels wide, and its height is the
						// border width.
						Bitmap bm = FormPublicMethod.OnConvertPicture(broderFileName, new Size(64, this.selectBroderUnit.border_w), 0);
						// The backslash path is converted to the platform separator before saving.
						bm.Save((AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + broderFileNameEx).Replace('\\', System.IO.Path.DirectorySeparatorChar));
						bm.Dispose();
						bm = null;
					}
					// For an existing border only the image is changed. A new border is added to
					// the preview further down.
					LedScreen.SetBolder(this.screenInfo.DisplayKey, AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + broderFileNameEx, "");
				}
				else
				{
					// There is no border unit yet, so a default one is built: first style, effect
					// index 2, speed index 4, size index 3 (width 4).
					BroderUnitType bu = new BroderUnitType();
					this.borderStyleCmb.SelectedIndex = 0;
					this.borderEffectsCmb.SelectedIndex = 2;
					this.borderSpeedCmb.SelectedIndex = 4;
					this.styleSizeCmb.SelectedIndex = 3;
					string broderFileName = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + this.borderStyleCmb.Text;
					// The effect index is looked up from the translated display name, with 3 as
					// the second argument, as on every other lookup here.
					int effectIndex = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.borderEffectsCmb.SelectedItem.ToString(), 3);
					bu.border_w = this.styleSizeCmb.SelectedIndex + 1;
					bu.unique_identifier = GlobalHelper.OnCreateGuid();
					if (effectIndex == 65)
					{
						bu.display_effects = 62;
					}
					else if (effectIndex == 66)
					{
						bu.display_effects = 63;
					}
					else if (effectIndex == 67)
					{
						bu.display_effects = 64;
					}
					else
					{
						bu.display_effects = effectIndex;
					}
					bu.display_speed = this.borderSpeedCmb.SelectedIndex + 1;
					bu.duration = 5;
					bu.file_path = broderFileName;
					bu.flickerfile_path = "";
					// New border units start with a texture width of 64, the same default Config
					// applies to older units.
					bu.texture_w = 64;
					// This is the same flicker rule used in OnBroderEffectsChanged. Any effect
					// other than 62 to 64 gets grade 4.
					if (effectIndex != 62 && effectIndex != 63 && effectIndex != 64)
					{
						bu.flicker_grade = 4;
					}
					else
					{
						bu.flicker_grade = 0;
					}
					if (this.borderCheckBox.Checked)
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
					// The new unit is stored as the first unit of the border node found above.
					// This is what Config reads on the next visit.
					if (this.broderNode != null)
					{
						// When no border node was found, the default unit lives only in
						// selectBroderUnit and is stored in no node.
						this.broderNode.Obj.broder_unit.Add(bu);
					}
					this.selectBroderUnit = bu;
					string broderFileNameEx = this.borderStyleCmb.Text + "_" + this.selectBroderUnit.border_w;
					string convertFileName = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + broderFileNameEx;
					if (!File.Exists(convertFileName))
					{
						Bitmap bm = FormPublicMethod.OnConvertPicture(broderFileName, new Size(64, this.selectBroderUnit.border_w), 0);
						bm.Save(convertFileName.Replace('\\', System.IO.Path.DirectorySeparatorChar));
						bm.Dispose();
						bm = null;
					}
					// The raw effect index is sent to the preview. Only the model gets the 65 to
					// 67 to 62 to 64 mapping.
					int e_index = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.borderEffectsCmb.SelectedItem.ToString(), 3);
					// As in the speed handler, the preview speed is offset by 8 on top of the
					// 1-based value.
					LedScreen.AddBolderObj(this.screenInfo.DisplayKey, this.pin.Obj.unique_identifier, this.sensorType.unique_identifier, convertFileName, "", e_index, this.borderSpeedCmb.SelectedIndex + 1 + 8, 4, this.sensorNode.Obj.broder_enable);
				}
				// Cleared only here, so none of the control assignments above started a save or a
				// preview update.
				this.updating = false;
			}
			catch (Exception ex)
			{
				// A failure anywhere in Config still re-enables the handlers.
				this.updating = false;
				HumiditySensorView.logger.ErrorFormat("Config >> ERROR>{0:s}", ex.Message);
			}
		}

		/// <summary>
		/// Copies every control into sensorType and pushes the result to the preview. It is called
		/// by the change handlers when updating is false, and directly by the style buttons. Every
		/// failure is caught and logged.
		/// </summary>
		private void SaveToSensorType()
		{
			try
			{
				// Saves are made only while this panel is the selected view and the language is
				// not changing. This keeps list rebuilds from writing partial values.
				if (this.treePanelView.SelectedPropView is HumiditySensorView && !GobalData.IsChangeLanguage)
				{
					// The bounds checks below revert only the offending axis. A valid y and h are
					// still saved when x and w are rejected.
					this.sensorType.name = this.txtBoxName.Text;
					// If x + w would go past the screen, the spinners go back to the last stored
					// values and the model is left as it was. For example, on a 128-wide screen, x
					// 100 with w 40 is rejected.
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
					// The address is saved as its displayed, possibly translated, text. Config
					// later matches it by text, with the two "down" spellings as a fallback.
					this.sensorType.sensorAddrType = (string)this.comboBoxAddr.SelectedItem;
					// For device type 10840 the type is stored as 2, whatever the single list item
					// shows.
					this.sensorType.sensor_type = ((this.screenInfo.Obj.device_type == 10840) ? 2 : this.comboBoxSensorType.SelectedIndex);
					// Index 1 ("None") saves showUnit 0, and index 0 (%RH) saves showUnit 1, the
					// reverse of the load in Config.
					if (this.comboBoxHumidityUnit.SelectedIndex > 0)
					{
						this.sensorType.showUnit = 0;
					}
					else
					{
						this.sensorType.showUnit = 1;
					}
					// The raw unit index is kept as well, in unitType.
					this.sensorType.unitType = this.comboBoxHumidityUnit.SelectedIndex;
					this.sensorType.significantDigits = (int)this.numUpDownDecimalPlaces.Value;
					this.sensorType.correction = (float)this.numUpDownCorrection.Value;
					this.sensorType.dispaly_fixed_text = (this.chkBoxCustomText.Checked ? 1 : 0);
					// The custom text is saved only while the box is checked. If it is unchecked,
					// the last saved text is kept.
					if (this.sensorType.dispaly_fixed_text == 1)
					{
						this.sensorType.fixed_text = this.tabCustomText.Text.Trim();
					}
					// The unit coefficient is always saved as 1.
					this.sensorType.unitCoefficient = 1f;
					// "#FFFFFF" is the fallback string given to the colour conversion.
					this.sensorType.normal_color = GlobalHelper.OnConvertColorToString(this.colorComboBoxNormal.SelectColor, "#FFFFFF");
					this.sensorType.thresh_mode = this.comboBoxCondition.SelectedIndex;
					this.sensorType.thresh = (int)this.numUpDownThreshold.Value;
					this.sensorType.threshold_color = GlobalHelper.OnConvertColorToString(this.colorComboBoxAlarm.SelectColor, "#FFFFFF");
					this.sensorType.font = this.comboBoxFont.SelectedItem.ToString();
					this.sensorType.font_size = (int)this.numUpDownFontSize.Value;
					this.sensorType.font_bold = FormPublicMethod.OnConvertBoolToInt32(this.fontBold);
					this.sensorType.font_italic = FormPublicMethod.OnConvertBoolToInt32(this.fontItalic);
					this.sensorType.font_underline = FormPublicMethod.OnConvertBoolToInt32(this.fontUnderLine);
					// The button styles and the custom-text enable state are refreshed after each
					// save, so a style toggle shows at once.
					this.UpdateFontBtnFlatStyle();
					this.UpdateControlEnable();
					// Any successful save marks the program as unsaved.
					GobalData.MainForm.programSaved = false;
					this.sensorNode.Obj = this.sensorType;
					// The struct is rebuilt only after the node holds the new values, so the
					// preview receives the current settings.
					this.sensorArea = UtiltsHelper.OnCreateSensorStruct(this.sensorNode, this.screenInfo.Obj.potocol_version);
					// The struct is copied to unmanaged memory for the preview call. The memory is
					// freed straight after, so the pointer is valid only during that call.
					int structSize = Marshal.SizeOf(typeof(LedAreaInfo.SensorAreaData));
					IntPtr intPtr = Marshal.AllocHGlobal(structSize);
					Marshal.StructureToPtr(this.sensorArea, intPtr, false);
					// OnChangeRefresh may change w and h, and it updates the spinners and the node
					// to match.
					this.OnChangeRefresh(intPtr);
					Marshal.FreeHGlobal(intPtr);
				}
			}
			catch (Exception ex)
			{
				HumiditySensorView.logger.ErrorFormat("SaveToSensorType >> ERROR>{0:s}", ex.Message);
			}
		}

		/// <summary>
		/// The preview may change the area size, for example to fit the text. The returned size
		/// goes to both the model and the spinners.
		/// </summary>
		private void OnChangeRefresh(IntPtr ptr)
		{
			// The sensor object is updated first, so the size read back reflects the new settings.
			LedScreen.ChangeSensorObj(this.screenInfo.DisplayKey, ptr);
			// The current size is passed by reference as the starting value, and GetAdjustSize
			// overwrites it.
			int tw = this.sensorNode.Obj.w;
			int th = this.sensorNode.Obj.h;
			LedScreen.GetAdjustSize(this.screenInfo.DisplayKey, this.sensorNode.Obj.unique_identifier, ref tw, ref th);
			this.sensorNode.Obj.w = tw;
			this.sensorNode.Obj.h = th;
			// Setting these values raises OnLocationSizeChanged. The stored size already equals
			// the new values, so the bounds check passes.
			this.numUpDownW.Value = tw;
			this.numUpDownH.Value = th;
		}

		/// <summary>
		/// Copies the stored rectangle into the four spinners with updating set, so
		/// OnLocationSizeChanged does not echo the values back. It marks the program unsaved and
		/// always leaves updating false.
		/// </summary>
		public void RefreshValue()
		{
			GobalData.MainForm.programSaved = false;
			this.updating = true;
			this.numUpDownX.Value = this.sensorType.x;
			this.numUpDownY.Value = this.sensorType.y;
			this.numUpDownW.Value = this.sensorType.w;
			this.numUpDownH.Value = this.sensorType.h;
			this.updating = false;
		}

		/// <summary>
		/// The items are SystemFontsInfo objects. Their ToString text is what gets saved as the
		/// font name.
		/// </summary>
		private void InitSensorFontName()
		{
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
				// The cached font list is empty, so it is loaded once and the method runs again to
				// fill the list.
				GobalData.SystemFont = FormPublicMethod.OnGetSystemFontName();
				this.InitSensorFontName();
			}
		}

		/// <summary>
		/// The protocol and the device type decide which sensor types are offered. Some device
		/// types replace the whole list with a single entry.
		/// </summary>
		private void YB_Init_GeneralSensor_SensorType(int potocol, int deviceType)
		{
			// Item order defines the stored sensor_type index. For example, protocol 2 with device
			// 11608 lists "II-" humidity, then the prefix plus "-QX", then the prefix plus
			// "-CSQX", at indexes 0 to 2. Device 10840 ends with only the "-QX" item, and 11864
			// ends with only the "II-" item.
			this.comboBoxSensorType.Items.Clear();
			string humi = GobalData.allcatalog.GetString("Humiture");
			this.comboBoxSensorType.Items.Add(GobalData.allcatalog.GetString("II-" + humi));
			if (potocol == 2)
			{
				this.comboBoxSensorType.Items.Add(GobalData.allcatalog.GetString(GobalData.LoadPCPrefix) + GobalData.allcatalog.GetString("-QX"));
			}
			if (deviceType == 11608 || deviceType == 10328 || deviceType == 11352)
			{
				this.comboBoxSensorType.Items.Add(GobalData.allcatalog.GetString(GobalData.LoadPCPrefix) + GobalData.allcatalog.GetString("-CSQX"));
			}
			if (deviceType == 10840)
			{
				this.comboBoxSensorType.Items.Clear();
				this.comboBoxSensorType.Items.Add(GobalData.allcatalog.GetString(GobalData.LoadPCPrefix) + GobalData.allcatalog.GetString("-QX"));
			}
			if (deviceType == 11864)
			{
				this.comboBoxSensorType.Items.Clear();
				this.comboBoxSensorType.Items.Add(GobalData.allcatalog.GetString("II-" + humi));
			}
		}

		/// <summary>
		/// The interfaces offered depend on the device type and on whether the selected sensor type
		/// supports USB. Specific device types are checked before the general range near the end.
		/// </summary>
		private void YB_Init_GeneralSensor_SensorAddress(int deviceType, bool suportUSB)
		{
			// Each branch clears and refills comboBoxAddr, and most also select an item and set
			// whether it can be edited. For example, device 9000 without USB falls into the range
			// branch and lists "-VMF" then "On board", with "On board" selected. Devices 9560 and
			// 10072 lie in that range but are caught by the earlier branch. The last branch lists
			// two ports and selects none.
			try
			{
				this.comboBoxAddr.Items.Clear();
				if (deviceType == 11608 || deviceType == 10328)
				{
					if (suportUSB)
					{
						this.comboBoxAddr.Items.Add(GobalData.allcatalog.GetString("On board"));
						this.labSensorAddr.Enabled = false;
						this.comboBoxAddr.Enabled = false;
						this.comboBoxAddr.SelectedIndex = 0;
					}
					else
					{
						this.comboBoxAddr.Items.Add(GobalData.allcatalog.GetString("On board"));
						this.comboBoxAddr.Items.Add(GobalData.allcatalog.GetString(GobalData.LoadPCPrefix) + "-VMF");
						this.labSensorAddr.Enabled = true;
						this.comboBoxAddr.Enabled = true;
						this.comboBoxAddr.SelectedIndex = 0;
					}
				}
				else if (deviceType == 11352 || deviceType == 11864)
				{
					this.comboBoxAddr.Items.Add(GobalData.allcatalog.GetString("On board"));
					this.labSensorAddr.Enabled = false;
					this.comboBoxAddr.Enabled = false;
					this.comboBoxAddr.SelectedIndex = 0;
				}
				else if (deviceType == 8280 || deviceType == 8536 || deviceType == 9560 || deviceType == 10072)
				{
					// Here sensor type index 1 means an RS485-only address. The chosen text is
					// also written straight into the model.
					if (this.comboBoxSensorType.SelectedIndex == 1)
					{
						this.comboBoxAddr.Items.Add("RS485");
						this.comboBoxAddr.SelectedIndex = 0;
						this.labSensorAddr.Enabled = false;
						this.comboBoxAddr.Enabled = false;
						this.sensorType.sensorAddrType = this.comboBoxAddr.SelectedItem.ToString();
					}
					else
					{
						this.comboBoxAddr.Items.Add(GobalData.allcatalog.GetString("On board"));
						this.comboBoxAddr.SelectedIndex = 0;
						this.labSensorAddr.Enabled = false;
						this.comboBoxAddr.Enabled = false;
						this.sensorType.sensorAddrType = this.comboBoxAddr.SelectedItem.ToString();
					}
				}
				else if (deviceType == 10584)
				{
					// Device 10840 below lists the two USB-RS485 interfaces whatever the sensor
					// type.
					if (suportUSB)
					{
						this.comboBoxAddr.Items.Add(GobalData.allcatalog.GetString("USB-RS485(Down/1)"));
						this.comboBoxAddr.Items.Add(GobalData.allcatalog.GetString("USB-RS485(Up/2)"));
						this.labSensorAddr.Enabled = true;
						this.comboBoxAddr.Enabled = true;
						this.comboBoxAddr.SelectedIndex = 0;
					}
					else
					{
						this.comboBoxAddr.Items.Add(GobalData.allcatalog.GetString(GobalData.LoadPCPrefix) + "-VMF");
						this.labSensorAddr.Enabled = false;
						this.comboBoxAddr.Enabled = false;
						this.comboBoxAddr.SelectedIndex = 0;
					}
				}
				else if (deviceType == 10840)
				{
					this.comboBoxAddr.Items.Add(GobalData.allcatalog.GetString("USB-RS485(Down/1)"));
					this.comboBoxAddr.Items.Add(GobalData.allcatalog.GetString("USB-RS485(Up/2)"));
					this.labSensorAddr.Enabled = true;
					this.comboBoxAddr.Enabled = true;
					this.comboBoxAddr.SelectedIndex = 0;
				}
				else if (deviceType > 8536 && deviceType <= 42768)
				{
					if (suportUSB)
					{
						this.comboBoxAddr.Items.Add(GobalData.allcatalog.GetString("USB-RS485(Down/1)"));
						this.comboBoxAddr.Items.Add(GobalData.allcatalog.GetString("USB-RS485(Up/2)"));
						this.labSensorAddr.Enabled = true;
						this.comboBoxAddr.Enabled = true;
						this.comboBoxAddr.SelectedIndex = 0;
					}
					else
					{
						this.comboBoxAddr.Items.Add(GobalData.allcatalog.GetString(GobalData.LoadPCPrefix) + "-VMF");
						this.comboBoxAddr.Items.Add(GobalData.allcatalog.GetString("On board"));
						this.labSensorAddr.Enabled = true;
						this.comboBoxAddr.Enabled = true;
						this.comboBoxAddr.SelectedIndex = 1;
					}
				}
				else
				{
					// The port items are the translated word plus " 1" or " 2".
					string po = GobalData.allcatalog.GetString("Humiture Port");
					this.comboBoxAddr.Items.Add(po + " 1");
					this.comboBoxAddr.Items.Add(po + " 2");
					this.labSensorAddr.Enabled = true;
					this.comboBoxAddr.Enabled = true;
				}
			}
			catch (Exception ex)
			{
				HumiditySensorView.logger.ErrorFormat("YB_Init_GeneralSensor_SensorAddress >> ERROR>{0:s}", ex.Message);
			}
		}

		/// <summary>
		/// Index 0 (%RH) matches showUnit 1 and index 1 ("None") matches showUnit 0, so this order
		/// must match Config and SaveToSensorType.
		/// </summary>
		private void YB_Init_GeneralSensor_GeneralUnit()
		{
			this.comboBoxHumidityUnit.Items.Clear();
			this.comboBoxHumidityUnit.Items.Add(GobalData.allcatalog.GetString("%RH"));
			this.comboBoxHumidityUnit.Items.Add(GobalData.allcatalog.GetString("None"));
		}

		/// <summary>
		/// The two items have no text. OnTimeFlagDrawItem draws imageList1 pictures for them, and
		/// the selected index is stored as thresh_mode.
		/// </summary>
		private void YB_Init_GeneralSensor_Threshold()
		{
			this.comboBoxCondition.Items.Clear();
			this.comboBoxCondition.Items.Add("");
			this.comboBoxCondition.Items.Add("");
		}

		/// <summary>
		/// A Standard button means the style is on, and a Flat button means it is off.
		/// </summary>
		private void UpdateFontBtnFlatStyle()
		{
			if (this.fontBold)
			{
				this.btnBold.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
			}
			else
			{
				this.btnBold.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			}
			if (this.fontItalic)
			{
				this.btnItalic.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
			}
			else
			{
				this.btnItalic.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			}
			if (this.fontUnderLine)
			{
				this.btnUnderLine.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
			}
			else
			{
				this.btnUnderLine.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			}
		}

		private void UpdateControlEnable()
		{
			// The custom text box is editable only while custom text is checked.
			this.tabCustomText.Enabled = this.chkBoxCustomText.Checked;
		}

		/// <summary>
		/// Handles all four position spinners. Unlike a full save, it only updates the rectangle in
		/// the model and moves the preview object. When a spinner is reverted, the event fires
		/// again with the stored values, which pass the check, so the stored rectangle is sent.
		/// </summary>
		private void OnLocationSizeChanged(object sender, EventArgs e)
		{
			// It is also skipped during a language change, when the controls may be refilled.
			if (!this.updating && !GobalData.IsChangeLanguage)
			{
				// Same bound as on save. The preview only moves with a rectangle that lies inside
				// the screen.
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
				// The preview takes corner coordinates, not a size. For example, x 10 with w 20 is
				// sent as left 10 and right 30.
				LedScreen.MoveObj(this.screenInfo.DisplayKey, this.sensorType.x, this.sensorType.y, this.sensorType.x + this.sensorType.w, this.sensorType.y + this.sensorType.h);
				GobalData.MainForm.programSaved = false;
			}
		}

		/// <summary>
		/// The shared handler for the value controls: condition, unit, address, font, threshold,
		/// correction, font size, custom text and its checkbox.
		/// </summary>
		private void OnControllerChanged(object sender, EventArgs e)
		{
			if (!this.updating)
			{
				this.SaveToSensorType();
			}
		}

		/// <summary>
		/// Same as OnControllerChanged, with its own log label.
		/// </summary>
		private void OnDecimalPlacesChanged(object sender, EventArgs e)
		{
			try
			{
				if (!this.updating)
				{
					this.SaveToSensorType();
				}
			}
			catch (Exception ex)
			{
				HumiditySensorView.logger.ErrorFormat("OnDecimalPlacesChanged >> ERROR>{0:s}", ex.Message);
			}
		}

		/// <summary>
		/// Wired to the Click event of both colour boxes, so a click on either one saves both
		/// colours.
		/// </summary>
		private void colorComboBoxNormal_ColorChanged(object sender, EventArgs e)
		{
			if (!this.updating)
			{
				this.SaveToSensorType();
			}
		}

		/// <summary>
		/// Not gated by updating. The flag flips first, and SaveToSensorType then saves it and
		/// restyles the button, but only while this panel is selected.
		/// </summary>
		private void btnBold_Click(object sender, EventArgs e)
		{
			this.fontBold = !this.fontBold;
			this.SaveToSensorType();
		}

		private void btnItalic_Click(object sender, EventArgs e)
		{
			this.fontItalic = !this.fontItalic;
			this.SaveToSensorType();
		}

		private void btnUnderLine_Click(object sender, EventArgs e)
		{
			this.fontUnderLine = !this.fontUnderLine;
			this.SaveToSensorType();
		}

		private void HelperPicBox_Click(object sender, EventArgs e)
		{
			// Worked value: 0.1 ^ decimal places × correction. For example, 1 place with
			// correction 3 gives 0.3.
			MessageBox.Show("修正值 = 0.1 ^ 小数点位数 * 修正系数 = 0.1 ^ " + this.numUpDownDecimalPlaces.Value + " * " + this.numUpDownCorrection.Value + " = " + Math.Pow(0.1, double.Parse(this.numUpDownDecimalPlaces.Value.ToString())) * double.Parse(this.numUpDownCorrection.Value.ToString()));
		}

		/// <summary>
		/// The caller provides a 0 to 100 value. It is stored and applied immediately, whatever
		/// updating is.
		/// </summary>
		internal void OnAlphaChange(int alpha)
		{
			try
			{
				this.sensorType.transparency = alpha;
				// Transparency is held as 0 to 100 and sent to the preview as a fraction. For
				// example, 50 is sent as 0.5.
				LedScreen.ChangeAlpha(this.screenInfo.DisplayKey, (float)((double)this.sensorType.transparency / 100.0));
				GobalData.MainForm.programSaved = false;
			}
			catch (Exception ex)
			{
				HumiditySensorView.logger.ErrorFormat("OnAlphaChange >> ERROR>{0:s}", ex.Message);
			}
		}

		/// <summary>
		/// Not gated by updating, so Config's assignment of the name also reaches here.
		/// </summary>
		private void OnNameTextChange(object sender, EventArgs e)
		{
			// An empty name is ignored, so the tree node always keeps some text.
			if (!string.IsNullOrEmpty(this.txtBoxName.Text))
			{
				this.sensorType.name = this.txtBoxName.Text;
				
                // This renames whatever node is currently selected in the program tree, which is
                // expected to be this sensor's node.
                GobalData.MainForm.LeftView.treePanelView.programTreeView.SelectedNode.Text = this.sensorType.name;
			}
		}

		/// <summary>
		/// Saves the new type, rebuilds the address list for it, then picks a default address.
		/// Setting the address index raises OnControllerChanged. Because updating is false, that
		/// saves the whole panel, including the new address.
		/// </summary>
		private void OnSensorTypeSelectedChange(object sender, EventArgs e)
		{
			try
			{
				if (!this.updating)
				{
					// For device 10840 this stores the list index 0, not the 2 that
					// SaveToSensorType would store.
					this.sensorType.sensor_type = this.comboBoxSensorType.SelectedIndex;
					this.YB_Init_GeneralSensor_SensorAddress(this.screenInfo.Obj.device_type, this.sensorType.sensor_type != 0);
					// If an "On board" entry exists, it is selected.
					if (this.comboBoxAddr.Items.Contains(GobalData.allcatalog.GetString("On board")))
					{
						// For these device types, "On board" is the first item whenever it is
						// listed.
						if (this.screenInfo.Obj.device_type == 8280 || this.screenInfo.Obj.device_type == 8536 || this.screenInfo.Obj.device_type == 9560 || this.screenInfo.Obj.device_type == 10072 || this.screenInfo.Obj.device_type == 11864)
						{
							this.comboBoxAddr.SelectedIndex = 0;
						}
						else
						{
							this.comboBoxAddr.SelectedIndex = this.comboBoxAddr.Items.IndexOf(GobalData.allcatalog.GetString("On board"));
						}
					}
					else
					{
						this.comboBoxAddr.SelectedIndex = 0;
					}
				}
			}
			catch (Exception ex)
			{
				HumiditySensorView.logger.ErrorFormat("OnSensorTypeSelectedChange >> ERROR>{0:s}", ex.Message);
			}
		}

		/// <summary>
		/// Turns the border on or off in both the model and the preview. The four border pickers
		/// follow the checkbox.
		/// </summary>
		private void OnBorderChecked(object sender, EventArgs e)
		{
			try
			{
				if (!this.updating)
				{
					// updating is set while the border controls change, so that their own change
					// events do not write to the preview again.
					this.updating = true;
					this.borderStyleCmb.Enabled = this.borderCheckBox.Checked;
					this.styleSizeCmb.Enabled = this.borderCheckBox.Checked;
					this.borderSpeedCmb.Enabled = this.borderCheckBox.Checked;
					this.borderEffectsCmb.Enabled = this.borderCheckBox.Checked;
					if (this.borderCheckBox.Checked)
					{
						LedScreen.EnableBolderObj(this.screenInfo.DisplayKey, 1);
						this.sensorType.broder_enable = 1;
						// The effect is identified from its displayed name, so a border effect
						// must be selected when the border is turned on.
						int effectIndex = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.borderEffectsCmb.SelectedItem.ToString(), 3);
						// Effects 62 and 65 run at a fixed speed, so the speed picker is disabled.
						if (effectIndex == 62 || effectIndex == 65)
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
						LedScreen.EnableBolderObj(this.screenInfo.DisplayKey, 0);
						this.sensorType.broder_enable = 0;
					}
					this.updating = false;
					GobalData.MainForm.programSaved = false;
				}
			}
			catch (Exception ex)
			{
				this.updating = false;
				HumiditySensorView.logger.ErrorFormat("OnBorderChecked >> ERROR>{0:s}", ex.Message);
			}
		}

		/// <summary>
		/// Draws each border style item as its picture followed by its name. Item i uses image i of
		/// imageList, which relies on InitBorderStyle keeping the two lists aligned.
		/// </summary>
		private void OnBorderStyleDrawItem(object sender, DrawItemEventArgs e)
		{
			try
			{
				Graphics g = e.Graphics;
				Rectangle r = e.Bounds;
				Size imageSize = this.imageList.ImageSize;
				// The dialog is created only to get its default Font for the item text.
				FontDialog fd = new FontDialog();
				Font f = fd.Font;
				// Index -1 is drawn for an empty selection and draws nothing.
				if (e.Index >= 0)
				{
					string text = (string)this.borderStyleCmb.Items[e.Index];
					StringFormat sf = new StringFormat();
					sf.Alignment = StringAlignment.Near;
					// Both branches draw the same way: the image first, then the text to the right
					// of it at the image width.
					if (e.State == (DrawItemState.NoAccelerator | DrawItemState.NoFocusRect))
					{
						this.imageList.Draw(e.Graphics, r.Left, r.Top, e.Index);
						e.Graphics.DrawString(text, f, new SolidBrush(Color.Black), (float)(r.Left + imageSize.Width), (float)r.Top);
						e.DrawFocusRectangle();
					}
					else
					{
						this.imageList.Draw(e.Graphics, r.Left, r.Top, e.Index);
						e.Graphics.DrawString(text, f, new SolidBrush(Color.Black), (float)(r.Left + imageSize.Width), (float)r.Top);
						e.DrawFocusRectangle();
					}
				}
			}
			catch (Exception ex)
			{
				HumiditySensorView.logger.ErrorFormat("OnBorderStyleDrawItem >> ERROR>{0:s}", ex.Message);
			}
		}

		/// <summary>
		/// Draws the condition items the same way, using imageList1. Their text is blank, so only
		/// the picture shows.
		/// </summary>
		private void OnTimeFlagDrawItem(object sender, DrawItemEventArgs e)
		{
			try
			{
				Graphics g = e.Graphics;
				Rectangle r = e.Bounds;
				Size imageSize = this.imageList1.ImageSize;
				FontDialog fd = new FontDialog();
				Font f = fd.Font;
				if (e.Index >= 0)
				{
					string text = (string)this.comboBoxCondition.Items[e.Index];
					StringFormat sf = new StringFormat();
					sf.Alignment = StringAlignment.Near;
					if (e.State == (DrawItemState.NoAccelerator | DrawItemState.NoFocusRect))
					{
						this.imageList1.Draw(e.Graphics, r.Left, r.Top, e.Index);
						e.Graphics.DrawString(text, f, new SolidBrush(Color.Black), (float)(r.Left + imageSize.Width), (float)r.Top);
						e.DrawFocusRectangle();
					}
					else
					{
						this.imageList1.Draw(e.Graphics, r.Left, r.Top, e.Index);
						e.Graphics.DrawString(text, f, new SolidBrush(Color.Black), (float)(r.Left + imageSize.Width), (float)r.Top);
						e.DrawFocusRectangle();
					}
				}
			}
			catch (Exception ex)
			{
				HumiditySensorView.logger.ErrorFormat("OnBorderStyleDrawItem >> ERROR>{0:s}", ex.Message);
			}
		}

		/// <summary>
		/// Selecting a style regenerates the cached image if it is missing, points the preview
		/// border at that image, and stores the source path.
		/// </summary>
		private void OnBroderStyleChanged(object sender, EventArgs e)
		{
			try
			{
				if (!this.updating)
				{
					// Set before the size combo is forced to index 7, so that change does not run
					// OnBroderStyleSizeChanged.
					this.updating = true;
					string broderFileName = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + this.borderStyleCmb.Text;
					// Same rule as in Config: styles after index 15, apart from the last one,
					// force width 8 and lock the size picker.
					if (this.borderStyleCmb.SelectedIndex > 15 && this.borderStyleCmb.SelectedIndex != this.borderStyleCmb.Items.Count - 1)
					{
						this.styleSizeCmb.Enabled = false;
						this.styleSizeCmb.SelectedIndex = 7;
						this.selectBroderUnit.border_w = 8;
					}
					else
					{
						this.styleSizeCmb.Enabled = true;
					}
					string broderFileNameEx = this.borderStyleCmb.Text + "_" + this.selectBroderUnit.border_w;
					if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + broderFileNameEx))
					{
						Bitmap bm = FormPublicMethod.OnConvertPicture(broderFileName, new Size(64, this.selectBroderUnit.border_w), 0);
						bm.Save((AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + broderFileNameEx).Replace('\\', System.IO.Path.DirectorySeparatorChar));
						bm.Dispose();
						bm = null;
					}
					LedScreen.SetBolder(this.screenInfo.DisplayKey, AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + broderFileNameEx, "");
					// The model keeps the path of the source style, not the path of the converted
					// cache file.
					this.selectBroderUnit.file_path = broderFileName;
					this.updating = false;
					GobalData.MainForm.programSaved = false;
				}
			}
			catch (Exception ex)
			{
				HumiditySensorView.logger.ErrorFormat("OnBroderStyleChanged >> ERROR>{0:s}", ex.Message);
				this.updating = false;
			}
		}

		/// <summary>
		/// A new width needs its own cached image. For example, style "3" at index 5 uses M3_6.
		/// </summary>
		private void OnBroderStyleSizeChanged(object sender, EventArgs e)
		{
			try
			{
				if (!this.updating)
				{
					this.updating = true;
					// The width is 1-based, so size index 3 gives a border width of 4.
					this.selectBroderUnit.border_w = this.styleSizeCmb.SelectedIndex + 1;
					string broderFileName = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + this.borderStyleCmb.Text;
					string broderFileNameEx = this.borderStyleCmb.Text + "_" + this.selectBroderUnit.border_w;
					if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + broderFileNameEx))
					{
						Bitmap bm = FormPublicMethod.OnConvertPicture(broderFileName, new Size(64, this.selectBroderUnit.border_w), 0);
						bm.Save((AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + broderFileNameEx).Replace('\\', System.IO.Path.DirectorySeparatorChar));
						bm.Dispose();
						bm = null;
					}
					LedScreen.SetBolder(this.screenInfo.DisplayKey, AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + broderFileNameEx, "");
					this.updating = false;
					GobalData.MainForm.programSaved = false;
				}
			}
			catch (Exception ex)
			{
				HumiditySensorView.logger.ErrorFormat("OnBroderStyleSizeChanged >> ERROR>{0:s}", ex.Message);
				this.updating = false;
			}
		}

		private void OnBroderEffectsChanged(object sender, EventArgs e)
		{
			try
			{
				if (!this.updating)
				{
					this.updating = true;
					// The selected name is mapped back to an effect index through the same lookup
					// that Config uses.
					string effectstr = this.borderEffectsCmb.SelectedItem.ToString();
					int effectIndex = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(effectstr, 3);
					// The preview gets the speed as index + 1 + 8, but the model stores index + 1.
					// For example, index 4 is stored as 5 and sent as 13.
					LedScreen.ChangeBolder(this.screenInfo.DisplayKey, this.borderSpeedCmb.SelectedIndex + 1 + 8, 4, effectIndex);
					// Effect indexes 65, 66 and 67 are stored as 62, 63 and 64. Config reverses
					// this only when flicker_grade is nonzero, so these two steps must stay in
					// step.
					if (effectIndex == 65)
					{
						this.selectBroderUnit.display_effects = 62;
					}
					else if (effectIndex == 66)
					{
						this.selectBroderUnit.display_effects = 63;
					}
					else if (effectIndex == 67)
					{
						this.selectBroderUnit.display_effects = 64;
					}
					else
					{
						this.selectBroderUnit.display_effects = effectIndex;
					}
					// flicker_grade is 0 only for effect indexes 62 to 64 and 4 for all others.
					// Config uses a nonzero grade to map stored 62 to 64 back to 65 to 67.
					if (effectIndex != 62 && effectIndex != 63 && effectIndex != 64)
					{
						this.selectBroderUnit.flicker_grade = 4;
					}
					else
					{
						this.selectBroderUnit.flicker_grade = 0;
					}
					if (effectIndex == 62 || effectIndex == 65)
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
			}
			catch (Exception ex)
			{
				HumiditySensorView.logger.ErrorFormat("OnBroderEffectsChanged >> ERROR>{0:s}", ex.Message);
				this.updating = false;
			}
		}

		/// <summary>
		/// Sends the new speed to the preview together with the current effect, then stores it in
		/// the border unit.
		/// </summary>
		private void OnBroderSpeedChanged(object sender, EventArgs e)
		{
			try
			{
				if (!this.updating)
				{
					this.updating = true;
					string effectstr = this.borderEffectsCmb.SelectedItem.ToString();
					int effectIndex = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(effectstr, 3);
					LedScreen.ChangeBolder(this.screenInfo.DisplayKey, this.borderSpeedCmb.SelectedIndex + 1 + 8, 4, effectIndex);
					// The model keeps the 1-based speed, without the +8 used for the preview.
					this.selectBroderUnit.display_speed = this.borderSpeedCmb.SelectedIndex + 1;
					this.updating = false;
					GobalData.MainForm.programSaved = false;
				}
			}
			catch (Exception ex)
			{
				HumiditySensorView.logger.ErrorFormat("OnBroderSpeedChanged >> ERROR>{0:s}", ex.Message);
				this.updating = false;
			}
		}

		/// <summary>
		/// Opens a window that shows a picture for the screen's device, next to this panel. Any
		/// failure, such as a missing picture file, is only logged.
		/// </summary>
		private void OnHelperClick(object sender, EventArgs e)
		{
			try
			{
				// The helper window opens beside the panel, 100 pixels above the middle view.
				int x = 330 + base.Location.X;
				int y = GobalData.MainForm.MiddleView.Location.Y - 100;
				if (this.sensorForm != null)
				{
					// Only one helper window is kept open, so the previous one is closed first.
					this.sensorForm.Close();
				}
				SensorForm sr = new SensorForm();
				sr.Icon = GobalData.MainForm.Icon;
				sr.Location = new Point(x, y);
				Image sensor = null;
				// The helper picture is chosen by the screen's device name.
				string sensorGallery = GobalData.appPath + "\\image\\sensor\\humi\\" + this.screenInfo.Obj.device_name + ".jpg";
				// If the file cannot be opened, the catch is reached before the new window is
				// shown, and the previous window is already closed.
				using (Stream stream = File.OpenRead(sensorGallery))
				{
					using (Image source = Image.FromStream(stream))
					{
						// Image.FromStream needs its stream to stay open. Copying into a new
						// Bitmap lets both the source image and the stream be released here.
						sensor = new Bitmap(source);
					}
					stream.Close();
				}
				sr.Config(sensor);
				sr.Show();
				this.sensorForm = sr;
			}
			catch (Exception ex)
			{
				HumiditySensorView.logger.ErrorFormat("OnHelperClick >> ERROR>{0:s}", ex.Message);
			}
		}

		/// <summary>
		/// Rebuilds the effect list in the current language. updating is saved and restored, so
		/// clearing and filling the list does not run OnBroderEffectsChanged.
		/// </summary>
		private void InitBroderDisplayEffects()
		{
			try
			{
				bool wasUpdating = this.updating;
				this.updating = true;
				this.borderEffectsCmb.Items.Clear();
				int effect = 0;
				string effectName = "";
				// The effect list follows the order of GobalData.BorderDisplayEffects. Only the
				// translated names are shown, and the effect indexes are found from the names
				// later.
				foreach (KeyValuePair<int, string> item in GobalData.BorderDisplayEffects)
				{
					effect = item.Key;
					effectName = GobalData.allcatalog.GetString(item.Value);
					this.borderEffectsCmb.Items.Add(effectName);
				}
				this.updating = wasUpdating;
			}
			catch (Exception ex)
			{
				HumiditySensorView.logger.ErrorFormat("InitBroderDisplayEffects >> ERROR>{0:s}", ex.Message);
			}
		}

		/// <summary>
		/// Both lists hold the integers 1 to 8. Config and the handlers convert between the 0-based
		/// index and the 1-based value by adding or subtracting 1.
		/// </summary>
		private void InitBroderSpeed()
		{
			this.borderSpeedCmb.Items.Clear();
			// Both the speed and the border width offer 1 to 8.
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
		/// BroderImages must hold at least as many entries as BroderStrs. Otherwise indexing
		/// throws, and the catch leaves both lists partly filled.
		/// </summary>
		private void InitBorderStyle()
		{
			try
			{
				this.borderStyleCmb.Items.Clear();
				// Cleared together with the items, so the two lists stay index-aligned.
				this.imageList.Images.Clear();
				// BroderStrs and BroderImages are read by the same index, so item i of the combo
				// box draws image i.
				for (int i = 0; i < GobalData.MainForm.LeftView.treePanelView.BroderStrs.Count; i++)
				{
					this.borderStyleCmb.Items.Add(GobalData.MainForm.LeftView.treePanelView.BroderStrs[i]);
					this.imageList.Images.Add((Image)GobalData.BroderImages[i]);
				}
			}
			catch (Exception ex)
			{
				HumiditySensorView.logger.ErrorFormat("InitBorderStyle >> ERROR>{0:s}", ex.Message);
			}
		}

		/// <summary>
		/// Releases the designer components, such as the two image lists, before the base control
		/// disposal.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout and event wiring. The X, Y, W and H spinners go to
		/// OnLocationSizeChanged. Most value controls go to OnControllerChanged, decimal places to
		/// OnDecimalPlacesChanged, and both colour boxes' Click to
		/// colorComboBoxNormal_ColorChanged. The border controls go to their own handlers and the
		/// helper picture to OnHelperClick. The ranges set here, such as ±65535 for the threshold
		/// and a font size of at least 4, are the limits Config loads values against.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(HumiditySensorView));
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
			this.gbox_temperature_sensor = new System.Windows.Forms.GroupBox();
			this.helperPicBox = new System.Windows.Forms.PictureBox();
			this.comboBoxCondition = new System.Windows.Forms.ComboBox();
			this.comboBoxSensorType = new CCWin.SkinControl.SkinComboBox();
			this.comboBoxHumidityUnit = new CCWin.SkinControl.SkinComboBox();
			this.comboBoxAddr = new CCWin.SkinControl.SkinComboBox();
			this.comboBoxFont = new CCWin.SkinControl.SkinComboBox();
			this.colorComboBoxAlarm = new LedshowYQ.Preview.ColorComBox.ColorCombox();
			this.btnUnderLine = new System.Windows.Forms.Button();
			this.colorComboBoxNormal = new LedshowYQ.Preview.ColorComBox.ColorCombox();
			this.numUpDownDecimalPlaces = new System.Windows.Forms.NumericUpDown();
			this.numUpDownThreshold = new System.Windows.Forms.NumericUpDown();
			this.btnItalic = new System.Windows.Forms.Button();
			this.labAlarm = new System.Windows.Forms.Label();
			this.numUpDownCorrection = new System.Windows.Forms.NumericUpDown();
			this.btnBold = new System.Windows.Forms.Button();
			this.labNormal = new System.Windows.Forms.Label();
			this.numUpDownFontSize = new System.Windows.Forms.NumericUpDown();
			this.tabCustomText = new System.Windows.Forms.TextBox();
			this.chkBoxCustomText = new System.Windows.Forms.CheckBox();
			this.labCorrection = new System.Windows.Forms.Label();
			this.label_temperature_font = new System.Windows.Forms.Label();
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
			this.numUpDownH.BeginInit();
			this.numUpDownY.BeginInit();
			this.numUpDownW.BeginInit();
			this.numUpDownX.BeginInit();
			this.gbox_temperature_sensor.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.helperPicBox).BeginInit();
			this.numUpDownDecimalPlaces.BeginInit();
			this.numUpDownThreshold.BeginInit();
			this.numUpDownCorrection.BeginInit();
			this.numUpDownFontSize.BeginInit();
			this.borderGroupBox.SuspendLayout();
			base.SuspendLayout();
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
			this.groupBoxLocation.TabIndex = 0;
			this.groupBoxLocation.TabStop = false;
			this.numUpDownH.Location = new System.Drawing.Point(63, 140);
			this.numUpDownH.Name = "numUpDownH";
			this.numUpDownH.Size = new System.Drawing.Size(56, 25);
			this.numUpDownH.TabIndex = 10;
			this.numUpDownH.ValueChanged += new System.EventHandler(this.OnLocationSizeChanged);
			this.numUpDownY.Location = new System.Drawing.Point(63, 89);
			int[] array = new int[4];
			array[0] = 99999999;
			this.numUpDownY.Maximum = new decimal(array);
			this.numUpDownY.Name = "numUpDownY";
			this.numUpDownY.Size = new System.Drawing.Size(56, 25);
			this.numUpDownY.TabIndex = 6;
			this.numUpDownY.ValueChanged += new System.EventHandler(this.OnLocationSizeChanged);
			this.numUpDownW.Location = new System.Drawing.Point(3, 140);
			this.numUpDownW.Name = "numUpDownW";
			this.numUpDownW.Size = new System.Drawing.Size(56, 25);
			this.numUpDownW.TabIndex = 8;
			this.numUpDownW.ValueChanged += new System.EventHandler(this.OnLocationSizeChanged);
			this.numUpDownX.Location = new System.Drawing.Point(3, 89);
			array = new int[4];
			array[0] = 99999999;
			this.numUpDownX.Maximum = new decimal(array);
			this.numUpDownX.Name = "numUpDownX";
			this.numUpDownX.Size = new System.Drawing.Size(56, 25);
			this.numUpDownX.TabIndex = 4;
			this.numUpDownX.ValueChanged += new System.EventHandler(this.OnLocationSizeChanged);
			this.labelH.AutoSize = true;
			this.labelH.Location = new System.Drawing.Point(61, 122);
			this.labelH.Name = "labelH";
			this.labelH.Size = new System.Drawing.Size(55, 20);
			this.labelH.TabIndex = 9;
			this.labelH.Text = "Height";
			this.txtBoxName.Location = new System.Drawing.Point(3, 37);
			this.txtBoxName.Name = "txtBoxName";
			this.txtBoxName.Size = new System.Drawing.Size(116, 25);
			this.txtBoxName.TabIndex = 2;
			this.txtBoxName.TextChanged += new System.EventHandler(this.OnNameTextChange);
			this.labelW.AutoSize = true;
			this.labelW.Location = new System.Drawing.Point(3, 122);
			this.labelW.Name = "labelW";
			this.labelW.Size = new System.Drawing.Size(50, 20);
			this.labelW.TabIndex = 7;
			this.labelW.Text = "Width";
			this.labelY.AutoSize = true;
			this.labelY.Location = new System.Drawing.Point(61, 71);
			this.labelY.Name = "labelY";
			this.labelY.Size = new System.Drawing.Size(17, 20);
			this.labelY.TabIndex = 5;
			this.labelY.Text = "Y";
			this.labelX.AutoSize = true;
			this.labelX.Location = new System.Drawing.Point(3, 71);
			this.labelX.Name = "labelX";
			this.labelX.Size = new System.Drawing.Size(18, 20);
			this.labelX.TabIndex = 3;
			this.labelX.Text = "X";
			this.labelName.AutoSize = true;
			this.labelName.Location = new System.Drawing.Point(3, 18);
			this.labelName.Name = "labelName";
			this.labelName.Size = new System.Drawing.Size(49, 20);
			this.labelName.TabIndex = 1;
			this.labelName.Text = "Name";
			this.gbox_temperature_sensor.Controls.Add(this.helperPicBox);
			this.gbox_temperature_sensor.Controls.Add(this.comboBoxCondition);
			this.gbox_temperature_sensor.Controls.Add(this.comboBoxSensorType);
			this.gbox_temperature_sensor.Controls.Add(this.comboBoxHumidityUnit);
			this.gbox_temperature_sensor.Controls.Add(this.comboBoxAddr);
			this.gbox_temperature_sensor.Controls.Add(this.comboBoxFont);
			this.gbox_temperature_sensor.Controls.Add(this.colorComboBoxAlarm);
			this.gbox_temperature_sensor.Controls.Add(this.btnUnderLine);
			this.gbox_temperature_sensor.Controls.Add(this.colorComboBoxNormal);
			this.gbox_temperature_sensor.Controls.Add(this.numUpDownDecimalPlaces);
			this.gbox_temperature_sensor.Controls.Add(this.numUpDownThreshold);
			this.gbox_temperature_sensor.Controls.Add(this.btnItalic);
			this.gbox_temperature_sensor.Controls.Add(this.labAlarm);
			this.gbox_temperature_sensor.Controls.Add(this.numUpDownCorrection);
			this.gbox_temperature_sensor.Controls.Add(this.btnBold);
			this.gbox_temperature_sensor.Controls.Add(this.labNormal);
			this.gbox_temperature_sensor.Controls.Add(this.numUpDownFontSize);
			this.gbox_temperature_sensor.Controls.Add(this.tabCustomText);
			this.gbox_temperature_sensor.Controls.Add(this.chkBoxCustomText);
			this.gbox_temperature_sensor.Controls.Add(this.labCorrection);
			this.gbox_temperature_sensor.Controls.Add(this.label_temperature_font);
			this.gbox_temperature_sensor.Controls.Add(this.labTemperatureUnit);
			this.gbox_temperature_sensor.Controls.Add(this.labSensorAddr);
			this.gbox_temperature_sensor.Controls.Add(this.labSensorType);
			this.gbox_temperature_sensor.Controls.Add(this.labMode);
			this.gbox_temperature_sensor.Location = new System.Drawing.Point(125, -3);
			this.gbox_temperature_sensor.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.gbox_temperature_sensor.Name = "gbox_temperature_sensor";
			this.gbox_temperature_sensor.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.gbox_temperature_sensor.Size = new System.Drawing.Size(532, 168);
			this.gbox_temperature_sensor.TabIndex = 11;
			this.gbox_temperature_sensor.TabStop = false;
			this.helperPicBox.Image = (System.Drawing.Image)componentResourceManager.GetObject("helperPicBox.Image");
			this.helperPicBox.InitialImage = (System.Drawing.Image)componentResourceManager.GetObject("helperPicBox.InitialImage");
			this.helperPicBox.Location = new System.Drawing.Point(225, 131);
			this.helperPicBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.helperPicBox.Name = "helperPicBox";
			this.helperPicBox.Size = new System.Drawing.Size(28, 30);
			this.helperPicBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.helperPicBox.TabIndex = 79;
			this.helperPicBox.TabStop = false;
			this.helperPicBox.Click += new System.EventHandler(this.OnHelperClick);
			this.comboBoxCondition.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.comboBoxCondition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCondition.FormattingEnabled = true;
			this.comboBoxCondition.Location = new System.Drawing.Point(47, 139);
			this.comboBoxCondition.Name = "comboBoxCondition";
			this.comboBoxCondition.Size = new System.Drawing.Size(51, 26);
			this.comboBoxCondition.TabIndex = 78;
			this.comboBoxCondition.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.OnTimeFlagDrawItem);
			this.comboBoxCondition.SelectedIndexChanged += new System.EventHandler(this.OnControllerChanged);
			this.comboBoxSensorType.BaseColor = System.Drawing.SystemColors.Control;
			this.comboBoxSensorType.BorderColor = System.Drawing.SystemColors.ButtonShadow;
			this.comboBoxSensorType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comboBoxSensorType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxSensorType.FormattingEnabled = true;
			this.comboBoxSensorType.Location = new System.Drawing.Point(6, 37);
			this.comboBoxSensorType.Name = "comboBoxSensorType";
			this.comboBoxSensorType.Size = new System.Drawing.Size(92, 26);
			this.comboBoxSensorType.TabIndex = 77;
			this.comboBoxSensorType.WaterText = "";
			this.comboBoxSensorType.SelectedIndexChanged += new System.EventHandler(this.OnSensorTypeSelectedChange);
			this.comboBoxHumidityUnit.BaseColor = System.Drawing.SystemColors.Control;
			this.comboBoxHumidityUnit.BorderColor = System.Drawing.SystemColors.ButtonShadow;
			this.comboBoxHumidityUnit.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comboBoxHumidityUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxHumidityUnit.FormattingEnabled = true;
			this.comboBoxHumidityUnit.Location = new System.Drawing.Point(224, 37);
			this.comboBoxHumidityUnit.Name = "comboBoxHumidityUnit";
			this.comboBoxHumidityUnit.Size = new System.Drawing.Size(65, 26);
			this.comboBoxHumidityUnit.TabIndex = 76;
			this.comboBoxHumidityUnit.WaterText = "";
			this.comboBoxHumidityUnit.SelectedIndexChanged += new System.EventHandler(this.OnControllerChanged);
			this.comboBoxAddr.BaseColor = System.Drawing.SystemColors.Control;
			this.comboBoxAddr.BorderColor = System.Drawing.SystemColors.ButtonShadow;
			this.comboBoxAddr.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comboBoxAddr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxAddr.FormattingEnabled = true;
			this.comboBoxAddr.Location = new System.Drawing.Point(104, 37);
			this.comboBoxAddr.Name = "comboBoxAddr";
			this.comboBoxAddr.Size = new System.Drawing.Size(115, 26);
			this.comboBoxAddr.TabIndex = 75;
			this.comboBoxAddr.WaterText = "";
			this.comboBoxAddr.SelectedIndexChanged += new System.EventHandler(this.OnControllerChanged);
			this.comboBoxFont.BaseColor = System.Drawing.SystemColors.Control;
			this.comboBoxFont.BorderColor = System.Drawing.SystemColors.ButtonShadow;
			this.comboBoxFont.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comboBoxFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxFont.FormattingEnabled = true;
			this.comboBoxFont.Location = new System.Drawing.Point(225, 89);
			this.comboBoxFont.Name = "comboBoxFont";
			this.comboBoxFont.Size = new System.Drawing.Size(134, 26);
			this.comboBoxFont.TabIndex = 74;
			this.comboBoxFont.WaterText = "";
			this.comboBoxFont.SelectedIndexChanged += new System.EventHandler(this.OnControllerChanged);
			this.colorComboBoxAlarm.BackColor = System.Drawing.Color.Black;
			this.colorComboBoxAlarm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.colorComboBoxAlarm.Location = new System.Drawing.Point(157, 139);
			this.colorComboBoxAlarm.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
			this.colorComboBoxAlarm.Name = "colorComboBoxAlarm";
			this.colorComboBoxAlarm.SelectColor = System.Drawing.Color.Black;
			this.colorComboBoxAlarm.Size = new System.Drawing.Size(36, 21);
			this.colorComboBoxAlarm.TabIndex = 53;
			this.colorComboBoxAlarm.Click += new System.EventHandler(this.colorComboBoxNormal_ColorChanged);
			this.btnUnderLine.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnUnderLine.Font = new System.Drawing.Font("宋体", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.btnUnderLine.ForeColor = System.Drawing.SystemColors.Control;
			this.btnUnderLine.Image = (System.Drawing.Image)componentResourceManager.GetObject("btnUnderLine.Image");
			this.btnUnderLine.Location = new System.Drawing.Point(487, 86);
			this.btnUnderLine.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.btnUnderLine.Name = "btnUnderLine";
			this.btnUnderLine.Size = new System.Drawing.Size(21, 28);
			this.btnUnderLine.TabIndex = 31;
			this.btnUnderLine.UseVisualStyleBackColor = true;
			this.btnUnderLine.Click += new System.EventHandler(this.btnUnderLine_Click);
			this.colorComboBoxNormal.BackColor = System.Drawing.Color.Black;
			this.colorComboBoxNormal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.colorComboBoxNormal.Location = new System.Drawing.Point(6, 139);
			this.colorComboBoxNormal.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
			this.colorComboBoxNormal.Name = "colorComboBoxNormal";
			this.colorComboBoxNormal.SelectColor = System.Drawing.Color.Black;
			this.colorComboBoxNormal.Size = new System.Drawing.Size(36, 21);
			this.colorComboBoxNormal.TabIndex = 52;
			this.colorComboBoxNormal.Click += new System.EventHandler(this.colorComboBoxNormal_ColorChanged);
			this.numUpDownDecimalPlaces.Location = new System.Drawing.Point(295, 38);
			this.numUpDownDecimalPlaces.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			array = new int[4];
			array[0] = 4;
			this.numUpDownDecimalPlaces.Maximum = new decimal(array);
			this.numUpDownDecimalPlaces.Name = "numUpDownDecimalPlaces";
			this.numUpDownDecimalPlaces.Size = new System.Drawing.Size(64, 25);
			this.numUpDownDecimalPlaces.TabIndex = 19;
			this.numUpDownDecimalPlaces.ValueChanged += new System.EventHandler(this.OnDecimalPlacesChanged);
			this.numUpDownThreshold.Location = new System.Drawing.Point(104, 140);
			this.numUpDownThreshold.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			array = new int[4];
			array[0] = 65535;
			this.numUpDownThreshold.Maximum = new decimal(array);
			array = new int[4];
			array[0] = 65535;
			array[3] = -2147483648;
			this.numUpDownThreshold.Minimum = new decimal(array);
			this.numUpDownThreshold.Name = "numUpDownThreshold";
			this.numUpDownThreshold.Size = new System.Drawing.Size(48, 25);
			this.numUpDownThreshold.TabIndex = 37;
			this.numUpDownThreshold.ValueChanged += new System.EventHandler(this.OnControllerChanged);
			this.btnItalic.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnItalic.Font = new System.Drawing.Font("宋体", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.btnItalic.ForeColor = System.Drawing.SystemColors.Control;
			this.btnItalic.Image = (System.Drawing.Image)componentResourceManager.GetObject("btnItalic.Image");
			this.btnItalic.Location = new System.Drawing.Point(460, 86);
			this.btnItalic.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.btnItalic.Name = "btnItalic";
			this.btnItalic.Size = new System.Drawing.Size(21, 28);
			this.btnItalic.TabIndex = 30;
			this.btnItalic.UseVisualStyleBackColor = true;
			this.btnItalic.Click += new System.EventHandler(this.btnItalic_Click);
			this.labAlarm.AutoSize = true;
			this.labAlarm.Location = new System.Drawing.Point(154, 122);
			this.labAlarm.Name = "labAlarm";
			this.labAlarm.Size = new System.Drawing.Size(76, 20);
			this.labAlarm.TabIndex = 38;
			this.labAlarm.Text = "Threshold";
			this.numUpDownCorrection.Location = new System.Drawing.Point(365, 38);
			this.numUpDownCorrection.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			array = new int[4];
			array[0] = 9999;
			this.numUpDownCorrection.Maximum = new decimal(array);
			array = new int[4];
			array[0] = 9999;
			array[3] = -2147483648;
			this.numUpDownCorrection.Minimum = new decimal(array);
			this.numUpDownCorrection.Name = "numUpDownCorrection";
			this.numUpDownCorrection.Size = new System.Drawing.Size(69, 25);
			this.numUpDownCorrection.TabIndex = 21;
			this.numUpDownCorrection.ValueChanged += new System.EventHandler(this.OnControllerChanged);
			this.btnBold.BackColor = System.Drawing.SystemColors.Control;
			this.btnBold.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
			this.btnBold.FlatAppearance.BorderSize = 0;
			this.btnBold.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnBold.Font = new System.Drawing.Font("宋体", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.btnBold.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnBold.Image = (System.Drawing.Image)componentResourceManager.GetObject("btnBold.Image");
			this.btnBold.Location = new System.Drawing.Point(436, 86);
			this.btnBold.Margin = new System.Windows.Forms.Padding(0);
			this.btnBold.Name = "btnBold";
			this.btnBold.Size = new System.Drawing.Size(21, 28);
			this.btnBold.TabIndex = 29;
			this.btnBold.UseVisualStyleBackColor = true;
			this.btnBold.Click += new System.EventHandler(this.btnBold_Click);
			this.labNormal.AutoSize = true;
			this.labNormal.Location = new System.Drawing.Point(3, 122);
			this.labNormal.Name = "labNormal";
			this.labNormal.Size = new System.Drawing.Size(59, 20);
			this.labNormal.TabIndex = 32;
			this.labNormal.Text = "Normal";
			this.numUpDownFontSize.Location = new System.Drawing.Point(365, 89);
			this.numUpDownFontSize.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			array = new int[4];
			array[0] = 4;
			this.numUpDownFontSize.Minimum = new decimal(array);
			this.numUpDownFontSize.Name = "numUpDownFontSize";
			this.numUpDownFontSize.Size = new System.Drawing.Size(69, 25);
			this.numUpDownFontSize.TabIndex = 28;
			array = new int[4];
			array[0] = 12;
			this.numUpDownFontSize.Value = new decimal(array);
			this.numUpDownFontSize.ValueChanged += new System.EventHandler(this.OnControllerChanged);
			this.tabCustomText.Location = new System.Drawing.Point(6, 89);
			this.tabCustomText.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.tabCustomText.Name = "tabCustomText";
			this.tabCustomText.Size = new System.Drawing.Size(214, 25);
			this.tabCustomText.TabIndex = 25;
			this.tabCustomText.TextChanged += new System.EventHandler(this.OnControllerChanged);
			this.chkBoxCustomText.Location = new System.Drawing.Point(5, 71);
			this.chkBoxCustomText.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.chkBoxCustomText.Name = "chkBoxCustomText";
			this.chkBoxCustomText.Size = new System.Drawing.Size(93, 22);
			this.chkBoxCustomText.TabIndex = 24;
			this.chkBoxCustomText.Text = "Custom text";
			this.chkBoxCustomText.UseVisualStyleBackColor = true;
			this.chkBoxCustomText.CheckedChanged += new System.EventHandler(this.OnControllerChanged);
			this.labCorrection.AutoSize = true;
			this.labCorrection.Location = new System.Drawing.Point(361, 20);
			this.labCorrection.Name = "labCorrection";
			this.labCorrection.Size = new System.Drawing.Size(79, 20);
			this.labCorrection.TabIndex = 20;
			this.labCorrection.Text = "Correction";
			this.label_temperature_font.AutoSize = true;
			this.label_temperature_font.Location = new System.Drawing.Point(221, 71);
			this.label_temperature_font.Name = "label_temperature_font";
			this.label_temperature_font.Size = new System.Drawing.Size(39, 20);
			this.label_temperature_font.TabIndex = 26;
			this.label_temperature_font.Text = "Font";
			this.labTemperatureUnit.AutoSize = true;
			this.labTemperatureUnit.Location = new System.Drawing.Point(221, 20);
			this.labTemperatureUnit.Name = "labTemperatureUnit";
			this.labTemperatureUnit.Size = new System.Drawing.Size(37, 20);
			this.labTemperatureUnit.TabIndex = 16;
			this.labTemperatureUnit.Text = "Unit";
			this.labSensorAddr.AutoSize = true;
			this.labSensorAddr.Location = new System.Drawing.Point(101, 20);
			this.labSensorAddr.Name = "labSensorAddr";
			this.labSensorAddr.Size = new System.Drawing.Size(117, 20);
			this.labSensorAddr.TabIndex = 14;
			this.labSensorAddr.Text = "Sensor interface";
			this.labSensorType.AutoSize = true;
			this.labSensorType.Location = new System.Drawing.Point(3, 20);
			this.labSensorType.Name = "labSensorType";
			this.labSensorType.Size = new System.Drawing.Size(87, 20);
			this.labSensorType.TabIndex = 12;
			this.labSensorType.Text = "Sensor type";
			this.labMode.AutoSize = true;
			this.labMode.Location = new System.Drawing.Point(291, 20);
			this.labMode.Name = "labMode";
			this.labMode.Size = new System.Drawing.Size(70, 20);
			this.labMode.TabIndex = 18;
			this.labMode.Text = "Precision";
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(3, 122);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(98, 20);
			this.label3.TabIndex = 24;
			this.label3.Text = "Border speed";
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(3, 71);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(102, 20);
			this.label2.TabIndex = 18;
			this.label2.Text = "Border effects";
			this.borderStyleCmb.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.borderStyleCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.borderStyleCmb.FormattingEnabled = true;
			this.borderStyleCmb.Location = new System.Drawing.Point(6, 37);
			this.borderStyleCmb.Name = "borderStyleCmb";
			this.borderStyleCmb.Size = new System.Drawing.Size(99, 26);
			this.borderStyleCmb.TabIndex = 16;
			this.borderStyleCmb.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.OnBorderStyleDrawItem);
			this.borderStyleCmb.SelectedIndexChanged += new System.EventHandler(this.OnBroderStyleChanged);
			this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList.ImageSize = new System.Drawing.Size(64, 8);
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			this.borderGroupBox.Controls.Add(this.borderSpeedCmb);
			this.borderGroupBox.Controls.Add(this.borderEffectsCmb);
			this.borderGroupBox.Controls.Add(this.styleSizeCmb);
			this.borderGroupBox.Controls.Add(this.borderStyleCmb);
			this.borderGroupBox.Controls.Add(this.label3);
			this.borderGroupBox.Controls.Add(this.borderCheckBox);
			this.borderGroupBox.Controls.Add(this.label2);
			this.borderGroupBox.Location = new System.Drawing.Point(660, -3);
			this.borderGroupBox.Name = "borderGroupBox";
			this.borderGroupBox.Size = new System.Drawing.Size(151, 168);
			this.borderGroupBox.TabIndex = 42;
			this.borderGroupBox.TabStop = false;
			this.borderSpeedCmb.BaseColor = System.Drawing.SystemColors.Control;
			this.borderSpeedCmb.BorderColor = System.Drawing.SystemColors.ButtonShadow;
			this.borderSpeedCmb.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.borderSpeedCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.borderSpeedCmb.FormattingEnabled = true;
			this.borderSpeedCmb.Location = new System.Drawing.Point(6, 139);
			this.borderSpeedCmb.Name = "borderSpeedCmb";
			this.borderSpeedCmb.Size = new System.Drawing.Size(139, 26);
			this.borderSpeedCmb.TabIndex = 73;
			this.borderSpeedCmb.WaterText = "";
			this.borderSpeedCmb.SelectedIndexChanged += new System.EventHandler(this.OnBroderSpeedChanged);
			this.borderEffectsCmb.BaseColor = System.Drawing.SystemColors.Control;
			this.borderEffectsCmb.BorderColor = System.Drawing.SystemColors.ButtonShadow;
			this.borderEffectsCmb.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.borderEffectsCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.borderEffectsCmb.FormattingEnabled = true;
			this.borderEffectsCmb.Location = new System.Drawing.Point(6, 89);
			this.borderEffectsCmb.Name = "borderEffectsCmb";
			this.borderEffectsCmb.Size = new System.Drawing.Size(139, 26);
			this.borderEffectsCmb.TabIndex = 72;
			this.borderEffectsCmb.WaterText = "";
			this.borderEffectsCmb.SelectedIndexChanged += new System.EventHandler(this.OnBroderEffectsChanged);
			this.styleSizeCmb.BaseColor = System.Drawing.SystemColors.Control;
			this.styleSizeCmb.BorderColor = System.Drawing.SystemColors.ButtonShadow;
			this.styleSizeCmb.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.styleSizeCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.styleSizeCmb.FormattingEnabled = true;
			this.styleSizeCmb.Location = new System.Drawing.Point(109, 37);
			this.styleSizeCmb.Name = "styleSizeCmb";
			this.styleSizeCmb.Size = new System.Drawing.Size(36, 26);
			this.styleSizeCmb.TabIndex = 71;
			this.styleSizeCmb.WaterText = "";
			this.styleSizeCmb.SelectedIndexChanged += new System.EventHandler(this.OnBroderStyleSizeChanged);
			this.borderCheckBox.AutoSize = true;
			this.borderCheckBox.Location = new System.Drawing.Point(6, 20);
			this.borderCheckBox.Name = "borderCheckBox";
			this.borderCheckBox.Size = new System.Drawing.Size(134, 24);
			this.borderCheckBox.TabIndex = 1;
			this.borderCheckBox.Text = "Colorful border";
			this.borderCheckBox.UseVisualStyleBackColor = true;
			this.borderCheckBox.CheckedChanged += new System.EventHandler(this.OnBorderChecked);
			this.imageList1.ImageStream = (System.Windows.Forms.ImageListStreamer)componentResourceManager.GetObject("imageList1.ImageStream");
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "1.jpg");
			this.imageList1.Images.SetKeyName(1, "2.jpg");
			this.shareProgramLabel.AutoSize = true;
			this.shareProgramLabel.Location = new System.Drawing.Point(0, -3);
			this.shareProgramLabel.Name = "shareProgramLabel";
			this.shareProgramLabel.Size = new System.Drawing.Size(0, 20);
			this.shareProgramLabel.TabIndex = 43;
			this.shareProgramLabel.Visible = false;
			base.AutoScaleDimensions = new System.Drawing.SizeF(8f, 19f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.Controls.Add(this.shareProgramLabel);
			base.Controls.Add(this.borderGroupBox);
			base.Controls.Add(this.gbox_temperature_sensor);
			base.Controls.Add(this.groupBoxLocation);
			this.Font = new System.Drawing.Font("微软雅黑", 7.8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			base.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			base.Name = "HumiditySensorView";
			base.Size = new System.Drawing.Size(838, 165);
			this.groupBoxLocation.ResumeLayout(false);
			this.groupBoxLocation.PerformLayout();
			this.numUpDownH.EndInit();
			this.numUpDownY.EndInit();
			this.numUpDownW.EndInit();
			this.numUpDownX.EndInit();
			this.gbox_temperature_sensor.ResumeLayout(false);
			this.gbox_temperature_sensor.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.helperPicBox).EndInit();
			this.numUpDownDecimalPlaces.EndInit();
			this.numUpDownThreshold.EndInit();
			this.numUpDownCorrection.EndInit();
			this.numUpDownFontSize.EndInit();
			this.borderGroupBox.ResumeLayout(false);
			this.borderGroupBox.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
