using CCWin.SkinControl;
using GNU.Gettext.WinForms;
using Alrerel.DynamicallyPre;
using Alrerel.Utils.Helper;
using Alrerel.Xml;
using LedshowYQ.Model;
using LedshowYQ.Preview.ColorComBox;
using YBUIDesignControl_v2.YBColorComBox;
using LedshowYQ.Utils;
using LedshowYQ.UtilsView;
using log4net;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Ledshow.Controller;
namespace LedshowYQ.PopView
{
	public class CarbonDioxideSensorView : UserControl
	{
		public TreePanelView treePanelView;

		private SensorNode sensorNode;

		private SensorType sensorType;

		private ScreenNode screenInfo;

		private ProgramInfoNode pin;

		private BroderNode broderNode;

		private BroderUnitType selectBroderUnit;

		private bool updating;

		private bool fontBold;

		private bool fontItalic;

		private bool fontUnderLine;

		private LedAreaInfo.SensorAreaData sensorArea;

		private ObjectPropertiesStore store = new ObjectPropertiesStore();

		private static readonly ILog logger = LogManager.GetLogger(typeof(CarbonDioxideSensorView));

		private System.ComponentModel.IContainer components = null;

		private NumericUpDown numUpDownLimitValue;

		private Label labAlarm;

		private Label labNormal;

		private Button btnUnderLine;

		private Button btnItalic;

		private Button btnBold;

		private CheckBox chkBoxCustomText;

		private Label label_temperature_font;

		private GroupBox gbox_temperature_sensor;

		private ComboBox comboBoxConditions;

		private SkinComboBox comboBoxSensorType;

		private SkinComboBox comboBoxSensorAddr;

		private SkinComboBox comboBoxSensorUnit;

		private SkinComboBox comboBoxFont;

		private TextBox unitCofficientText;

		private Label labUnitCoefficient;

		private NumericUpDown numUpDownCorrection;

		private Label labCorrection;

		private Label labMode;

		private Label labTemperatureUnit;

		private Label labSensorAddr;

		private Label labSensorType;

		private GroupBox groupBoxLocation;

		private NumericUpDown numUpDownY;

		private NumericUpDown numUpDownX;

		private Label labelH;

		private TextBox txtBoxName;

		private Label labelW;

		private Label labelY;

		private Label labelX;

		private Label labelName;

		internal NumericUpDown numUpDownH;

		internal NumericUpDown numUpDownW;

		internal TextBox tbSensorCustomText;

		internal NumericUpDown numUpDownFontSize;

		private Label label3;

		private Label label2;

		private ComboBox borderStyleCmb;

		private ImageList imageList;

		private ColorCombox colorComboBoxNormal;

		private ColorCombox colorComboBoxThreshold;

		private GroupBox borderGroupBox;

		private CheckBox borderCheckBox;

		private ImageList imageList1;

		private SkinComboBox styleSizeCmb;

		private SkinComboBox borderEffectsCmb;

		private SkinComboBox borderSpeedCmb;

		private SkinComboBox skinDecimalPlaces;

		private Label shareProgramLabel;

		public CarbonDioxideSensorView(TreePanelView treePanelView)
		{
			try
			{
				this.InitializeComponent();
				Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
				Localizer.Revert(this, this.store);
				Localizer.Localize(this, GobalData.allcatalog, this.store);
				Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
				Localizer.Revert(this, this.store);
				Localizer.Localize(this, GobalData.allcatalog, this.store);
				this.treePanelView = treePanelView;
				this.updating = true;
				this.InitBorderStyle();
				this.InitBroderSpeed();
				this.updating = true;
				this.YB_Init_GeneralSensor_Threshold();
			}
			catch (Exception ex)
			{
				this.updating = true;
				CarbonDioxideSensorView.logger.ErrorFormat("CarbonDioxideSensorView >> ERROR>{0:s}", new object[]
				{
					ex.Message
				});
			}
		}

		public void Config(SensorNode node, ScreenNode screenInfo)
		{
			try
			{
				this.updating = true;
				try
				{
					Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
					Localizer.Revert(this, this.store);
					Localizer.Localize(this, GobalData.allcatalog, this.store);
				}
				catch (Exception ex)
				{
					CarbonDioxideSensorView.logger.ErrorFormat("Config >> ERROR>{0:s}", new object[]
					{
						ex.Message
					});
				}
				this.sensorNode = node;
				this.sensorType = (SensorType)node.Obj;
				this.screenInfo = screenInfo;
				this.pin = (ProgramInfoNode)node.Parent;
				if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
				{
					this.borderGroupBox.Visible = true;
				}
				else
				{
					this.borderGroupBox.Visible = false;
				}
				GobalData.MainForm.MiddleView.OnIsShowVideo(false, null);
				GobalData.MainForm.MiddleView.OnIsShowPictrue(true, this);
				this.shareProgramLabel.Text = this.pin.Obj.program_share ? GobalData.allcatalog.GetString("The program sharing has been locked, for editing,Please right click to cancel sharing") : "";
				GobalData.MainForm.statusInfoLabel.Text = this.shareProgramLabel.Text;
				this.Enabled = !this.pin.Obj.program_share;
				this.updating = true;
				this.YB_Init_GeneralSensor_GeneralUnit();
				this.YB_Init_GeneralSensor_SensorAddress();
				this.YB_Init_GeneralSensor_SensorType();
				this.OnInitGeneralSensorStyle();
				this.InitSensorFontName();
				this.InitBroderDisplayEffects();
				this.updating = true;
				this.numUpDownX.Maximum = screenInfo.Obj.w;
				this.numUpDownY.Maximum = screenInfo.Obj.h;
				this.numUpDownW.Maximum = screenInfo.Obj.w;
				this.numUpDownH.Maximum = screenInfo.Obj.h;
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
				this.updating = true;
				this.txtBoxName.Text = sensorType.name;
				this.numUpDownX.Value = sensorType.x;
				this.numUpDownY.Value = sensorType.y;
				this.numUpDownW.Value = sensorType.w;
				this.numUpDownH.Value = sensorType.h;
				this.updating = true;
				this.chkBoxCustomText.Checked = FormPublicMethod.OnConvertStringToBool(Convert.ToString(sensorType.dispaly_fixed_text));
				this.tbSensorCustomText.Text = sensorType.fixed_text;
				this.colorComboBoxNormal.SelectColor = GlobalHelper.OnConvertStringToColor(sensorType.normal_color);
				SystemFontsInfo fontInfo = FormPublicMethod.OnGetSystemPathForFontName(sensorType.font);
				this.comboBoxFont.SelectedItem = fontInfo;
				if (this.comboBoxFont.SelectedIndex < 0)
				{
					this.comboBoxFont.SelectedIndex = 0;
				}
				this.sensorType.font = this.comboBoxFont.SelectedItem.ToString();
				this.numUpDownFontSize.Value = sensorType.font_size;
				this.fontBold = FormPublicMethod.OnConvertInt32ToBool(sensorType.font_bold);
				this.fontItalic = FormPublicMethod.OnConvertInt32ToBool(sensorType.font_italic);
				this.fontUnderLine = FormPublicMethod.OnConvertInt32ToBool(sensorType.font_underline);
				this.comboBoxSensorAddr.SelectedItem = sensorType.sensorAddrType;
				this.comboBoxSensorType.SelectedIndex = sensorType.sensor_type;
				this.comboBoxSensorUnit.SelectedIndex = sensorType.unitType;
				if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
				{
					this.labCorrection.Text = GobalData.allcatalog.GetString("Correction");
					this.numUpDownCorrection.Maximum = 65535m;
					this.numUpDownCorrection.Minimum = -65535m;
					this.unitCofficientText.Visible = false;
					this.labUnitCoefficient.Visible = false;
				}
				else
				{
					this.labCorrection.Text = GobalData.allcatalog.GetString("correction factor");
					this.numUpDownCorrection.Maximum = 65535m;
					this.numUpDownCorrection.Minimum = -65535m;
					this.numUpDownCorrection.DecimalPlaces = 0;
					this.numUpDownCorrection.Increment = 1m;
					this.unitCofficientText.Visible = true;
					this.labUnitCoefficient.Visible = true;
				}
				this.skinDecimalPlaces.SelectedIndex = sensorType.significantDigits;
				this.numUpDownCorrection.Value = (decimal)sensorType.correction;
				this.numUpDownCorrection.DecimalPlaces = this.skinDecimalPlaces.SelectedIndex;
				double increment = 1.0 / Math.Pow(10.0, (double)this.skinDecimalPlaces.SelectedIndex);
				this.numUpDownCorrection.Increment = (decimal)increment;
				this.unitCofficientText.Text = Convert.ToString(sensorType.unitCoefficient);
				this.comboBoxConditions.SelectedIndex = sensorType.thresh_mode;
				this.colorComboBoxThreshold.SelectColor = GlobalHelper.OnConvertStringToColor(sensorType.threshold_color);
				this.numUpDownLimitValue.Value = sensorType.thresh;
				GobalData.MainForm.MiddleView.AlphaValue = sensorType.transparency;
				this.UpdateFontBtnFlatStyle();
				this.UpdateControlEnable();
				this.sensorType.significantDigits = this.skinDecimalPlaces.SelectedIndex;
				this.sensorType.correction = (float)this.numUpDownCorrection.Value;
				this.borderCheckBox.Checked = FormPublicMethod.OnConvertStringToBool(sensorType.broder_enable.ToString());
				this.borderStyleCmb.Enabled = this.borderCheckBox.Checked;
				this.styleSizeCmb.Enabled = this.borderCheckBox.Checked;
				this.borderSpeedCmb.Enabled = this.borderCheckBox.Checked;
				this.borderEffectsCmb.Enabled = this.borderCheckBox.Checked;
				this.broderNode = null;
				for (int i = 0; i < pin.Children.Count; i++)
				{
					if (pin.Children[i] is BroderNode)
					{
						BroderNode broderNode = (BroderNode)pin.Children[i];
						if (broderNode.Obj.association_panel.Equals(sensorType.unique_identifier))
						{
							this.broderNode = broderNode;
							break;
						}
					}
				}
				if (this.broderNode != null && this.broderNode.Obj.broder_unit != null && this.broderNode.Obj.broder_unit.Count > 0)
				{
					this.selectBroderUnit = this.broderNode.Obj.broder_unit[0];
					string key = Path.GetFileNameWithoutExtension(this.selectBroderUnit.file_path);
					this.borderStyleCmb.SelectedItem = key.Replace("M", "");
					string effectName = "";
					if (this.selectBroderUnit.flicker_grade != 0)
					{
						if (this.selectBroderUnit.display_effects == 62)
						{
							effectName = UtiltsHelper.OnDisplayEffectIndexGetEffectName(65, 3);
						}
						else if (this.selectBroderUnit.display_effects == 63)
						{
							effectName = UtiltsHelper.OnDisplayEffectIndexGetEffectName(66, 3);
						}
						else if (this.selectBroderUnit.display_effects == 64)
						{
							effectName = UtiltsHelper.OnDisplayEffectIndexGetEffectName(67, 3);
						}
						else
						{
							effectName = UtiltsHelper.OnDisplayEffectIndexGetEffectName(this.selectBroderUnit.display_effects, 3);
						}
					}
					else
					{
						effectName = UtiltsHelper.OnDisplayEffectIndexGetEffectName(this.selectBroderUnit.display_effects, 3);
					}
					this.borderEffectsCmb.SelectedItem = GobalData.allcatalog.GetString(effectName);
					this.borderSpeedCmb.SelectedIndex = this.selectBroderUnit.display_speed - 1;
					this.styleSizeCmb.SelectedIndex = this.selectBroderUnit.border_w - 1;
					this.selectBroderUnit.texture_w = ((this.selectBroderUnit.texture_w <= 0) ? 64 : this.selectBroderUnit.texture_w);
					string fileName = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + this.borderStyleCmb.Text;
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
						if (this.selectBroderUnit.display_effects == 62 || this.selectBroderUnit.display_effects == 65)
						{
							this.borderSpeedCmb.Enabled = false;
						}
						else
						{
							this.borderSpeedCmb.Enabled = true;
						}
					}
					string BroderfileName = this.borderStyleCmb.Text + "_" + this.selectBroderUnit.border_w;
					if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + BroderfileName))
					{
						Bitmap SourceImg = FormPublicMethod.OnConvertPicture(fileName, new Size(64, this.selectBroderUnit.border_w), 0);
						SourceImg.Save((AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + BroderfileName).Replace('\\', System.IO.Path.DirectorySeparatorChar));
						SourceImg.Dispose();
						SourceImg = null;
					}
					LedScreen.SetBolder(this.screenInfo.DisplayKey, AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + BroderfileName, "");
				}
				else
				{
					BroderUnitType broderUnit = new BroderUnitType();
					this.borderStyleCmb.SelectedIndex = 0;
					this.borderEffectsCmb.SelectedIndex = 2;
					this.borderSpeedCmb.SelectedIndex = 4;
					this.styleSizeCmb.SelectedIndex = 3;
					string fileName2 = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + this.borderStyleCmb.Text;
					int borderEffects = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.borderEffectsCmb.SelectedItem.ToString(), 3);
					broderUnit.border_w = this.styleSizeCmb.SelectedIndex + 1;
					broderUnit.unique_identifier = GlobalHelper.OnCreateGuid();
					if (borderEffects == 65)
					{
						broderUnit.display_effects = 62;
					}
					else if (borderEffects == 66)
					{
						broderUnit.display_effects = 63;
					}
					else if (borderEffects == 67)
					{
						broderUnit.display_effects = 64;
					}
					else
					{
						broderUnit.display_effects = borderEffects;
					}
					broderUnit.display_speed = this.borderSpeedCmb.SelectedIndex + 1;
					broderUnit.duration = 5;
					broderUnit.file_path = fileName2;
					broderUnit.flickerfile_path = "";
					broderUnit.texture_w = 64;
					int num = borderEffects;
					if (num == 62 || num == 63 || num == 64)
					{
						broderUnit.flicker_grade = 0;
					}
					else
					{
						broderUnit.flicker_grade = 4;
					}
					if (this.borderCheckBox.Checked)
					{
						if (borderEffects == 62 || borderEffects == 65)
						{
							this.borderSpeedCmb.Enabled = false;
						}
						else
						{
							this.borderSpeedCmb.Enabled = true;
						}
					}
					if (this.broderNode != null)
					{
						this.broderNode.Obj.broder_unit.Add(broderUnit);
					}
					this.selectBroderUnit = broderUnit;
					string BroderfileName2 = this.borderStyleCmb.Text + "_" + this.selectBroderUnit.border_w;
					string projectfilepath = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + this.borderStyleCmb.Text;
					BroderfileName2 = this.borderStyleCmb.Text + "_" + this.selectBroderUnit.border_w;
					projectfilepath = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + BroderfileName2;
					if (!File.Exists(projectfilepath))
					{
						Bitmap SourceImg2 = FormPublicMethod.OnConvertPicture(fileName2, new Size(64, this.selectBroderUnit.border_w), 0);
						SourceImg2.Save(projectfilepath.Replace('\\', System.IO.Path.DirectorySeparatorChar));
						SourceImg2.Dispose();
						SourceImg2 = null;
					}
					int Effects = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.borderEffectsCmb.SelectedItem.ToString(), 3);
					LedScreen.AddBolderObj(this.screenInfo.DisplayKey, this.pin.Obj.unique_identifier, this.sensorType.unique_identifier, projectfilepath, "", Effects, this.borderSpeedCmb.SelectedIndex + 1 + 8, 4, this.sensorNode.Obj.broder_enable);
				}
				this.sensorArea = UtiltsHelper.OnCreateSensorStruct(this.sensorNode, this.screenInfo.Obj.potocol_version);
				this.updating = false;
			}
			catch (Exception ex2)
			{
				this.updating = false;
				CarbonDioxideSensorView.logger.ErrorFormat("Config >> ERROR>{0:s}", new object[]
				{
					ex2.Message
				});
			}
		}

		private void SaveToSensorType()
		{
			try
			{
				if (this.treePanelView.SelectedPropView is CarbonDioxideSensorView && !GobalData.IsChangeLanguage)
				{
					this.sensorType.name = this.txtBoxName.Text;
					if ((int)this.numUpDownX.Value + (int)this.numUpDownW.Value <= this.screenInfo.Obj.w)
					{
						this.sensorType.x = (int)this.numUpDownX.Value;
						this.sensorType.w = (int)this.numUpDownW.Value;
					}
					else
					{
						this.numUpDownX.Value = this.sensorType.x;
						this.numUpDownW.Value = this.sensorType.w;
					}
					if ((int)this.numUpDownY.Value + (int)this.numUpDownH.Value <= this.screenInfo.Obj.h)
					{
						this.sensorType.y = (int)this.numUpDownY.Value;
						this.sensorType.h = (int)this.numUpDownH.Value;
					}
					else
					{
						this.numUpDownY.Value = this.sensorType.y;
						this.numUpDownH.Value = this.sensorType.h;
					}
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
					this.sensorType.significantDigits = this.skinDecimalPlaces.SelectedIndex;
					this.sensorType.correction = (float)this.numUpDownCorrection.Value;
					float val;
					float.TryParse(this.unitCofficientText.Text, out val);
					this.sensorType.unitCoefficient = val;
					this.sensorType.dispaly_fixed_text = FormPublicMethod.OnConvertBoolToInt32(this.chkBoxCustomText.Checked);
					this.sensorType.fixed_text = this.tbSensorCustomText.Text.Trim();
					this.sensorType.fixed_text_color = GlobalHelper.OnConvertColorToString(this.colorComboBoxNormal.SelectColor, "#FFFFFF");
					this.sensorType.normal_color = GlobalHelper.OnConvertColorToString(this.colorComboBoxNormal.SelectColor, "#FFFFFF");
					this.sensorType.thresh_mode = this.comboBoxConditions.SelectedIndex;
					this.sensorType.thresh = (int)this.numUpDownLimitValue.Value;
					this.sensorType.threshold_color = GlobalHelper.OnConvertColorToString(this.colorComboBoxThreshold.SelectColor, "#FFFFFF");
					this.sensorType.font = this.comboBoxFont.SelectedItem.ToString();
					this.sensorType.font_size = (int)this.numUpDownFontSize.Value;
					this.sensorType.font_bold = FormPublicMethod.OnConvertBoolToInt32(this.fontBold);
					this.sensorType.font_italic = FormPublicMethod.OnConvertBoolToInt32(this.fontItalic);
					this.sensorType.font_underline = FormPublicMethod.OnConvertBoolToInt32(this.fontUnderLine);
					this.UpdateFontBtnFlatStyle();
					this.UpdateControlEnable();
					GobalData.MainForm.programSaved = false;
					this.sensorNode.Obj = this.sensorType;
					this.sensorArea = UtiltsHelper.OnCreateSensorStruct(this.sensorNode, this.screenInfo.Obj.potocol_version);
					int SizeOfStruCameraArea = Marshal.SizeOf(typeof(LedAreaInfo.SensorAreaData));
					IntPtr intptrCameraArea = Marshal.AllocHGlobal(SizeOfStruCameraArea);
					Marshal.StructureToPtr(this.sensorArea, intptrCameraArea, false);
					this.OnChangeRefresh(intptrCameraArea);
					Marshal.FreeHGlobal(intptrCameraArea);
				}
			}
			catch (Exception ex)
			{
				CarbonDioxideSensorView.logger.ErrorFormat("SaveToSensorType >> ERROR>{0:s}", new object[]
				{
					ex.Message
				});
			}
		}

		private void OnChangeRefresh(IntPtr ptr)
		{
			LedScreen.ChangeSensorObj(this.screenInfo.DisplayKey, ptr);
			int resultWidth = this.sensorNode.Obj.w;
			int resultHeigth = this.sensorNode.Obj.h;
			LedScreen.GetAdjustSize(this.screenInfo.DisplayKey, this.sensorNode.Obj.unique_identifier, ref resultWidth, ref resultHeigth);
			this.sensorNode.Obj.w = resultWidth;
			this.sensorNode.Obj.h = resultHeigth;
			this.numUpDownW.Value = resultWidth;
			this.numUpDownH.Value = resultHeigth;
		}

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

		private void InitSensorFontName()
		{
			this.comboBoxFont.Items.Clear();
			if (GobalData.SystemFont != null && GobalData.SystemFont.Count > 0)
			{
				for (int i = 0; i < GobalData.SystemFont.Count; i++)
				{
					this.comboBoxFont.Items.Add(GobalData.SystemFont[i]);
				}
				return;
			}
			GobalData.SystemFont = FormPublicMethod.OnGetSystemFontName();
			this.InitSensorFontName();
		}

		private void YB_Init_GeneralSensor_SensorAddress()
		{
			this.comboBoxSensorAddr.Items.Clear();
			string OnboardSensor = GobalData.allcatalog.GetString("On board");
			this.comboBoxSensorAddr.Items.Add(OnboardSensor);
		}

		private void YB_Init_GeneralSensor_SensorType()
		{
			this.comboBoxSensorType.Items.Clear();
			string strSensor = GobalData.allcatalog.GetString(GobalData.LoadPCPrefix) + GobalData.allcatalog.GetString("-CO₂");
			this.comboBoxSensorType.Items.Add(GobalData.allcatalog.GetString(strSensor));
		}

		private void YB_Init_GeneralSensor_GeneralUnit()
		{
			this.comboBoxSensorUnit.Items.Clear();
			this.comboBoxSensorUnit.Items.Add("ppm");
			this.comboBoxSensorUnit.Items.Add(GobalData.allcatalog.GetString("None"));
		}

		private void OnInitGeneralSensorStyle()
		{
			this.skinDecimalPlaces.Items.Clear();
			this.skinDecimalPlaces.Items.Add(GobalData.allcatalog.GetString("Interger"));
			this.skinDecimalPlaces.Items.Add(GobalData.allcatalog.GetString("Float"));
		}

		private void YB_Init_GeneralSensor_Threshold()
		{
			this.comboBoxConditions.Items.Clear();
			this.comboBoxConditions.Items.Add("");
			this.comboBoxConditions.Items.Add("");
		}

		private void UpdateFontBtnFlatStyle()
		{
			if (this.fontBold)
			{
				this.btnBold.FlatStyle = FlatStyle.Standard;
			}
			else
			{
				this.btnBold.FlatStyle = FlatStyle.Flat;
			}
			if (this.fontItalic)
			{
				this.btnItalic.FlatStyle = FlatStyle.Standard;
			}
			else
			{
				this.btnItalic.FlatStyle = FlatStyle.Flat;
			}
			if (this.fontUnderLine)
			{
				this.btnUnderLine.FlatStyle = FlatStyle.Standard;
			}
			else
			{
				this.btnUnderLine.FlatStyle = FlatStyle.Flat;
			}
		}

		private void UpdateControlEnable()
		{
			this.tbSensorCustomText.Enabled = this.chkBoxCustomText.Checked;
		}

		private void OnLocationSizeChanged(object sender, EventArgs e)
		{
			try
			{
				if (!this.updating && !GobalData.IsChangeLanguage)
				{
					if ((int)this.numUpDownX.Value + (int)this.numUpDownW.Value <= this.screenInfo.Obj.w)
					{
						this.sensorType.x = (int)this.numUpDownX.Value;
						this.sensorType.w = (int)this.numUpDownW.Value;
					}
					else
					{
						this.numUpDownX.Value = this.sensorType.x;
						this.numUpDownW.Value = this.sensorType.w;
					}
					if ((int)this.numUpDownY.Value + (int)this.numUpDownH.Value <= this.screenInfo.Obj.h)
					{
						this.sensorType.y = (int)this.numUpDownY.Value;
						this.sensorType.h = (int)this.numUpDownH.Value;
					}
					else
					{
						this.numUpDownY.Value = this.sensorType.y;
						this.numUpDownH.Value = this.sensorType.h;
					}
					LedScreen.MoveObj(this.screenInfo.DisplayKey, this.sensorType.x, this.sensorType.y, this.sensorType.x + this.sensorType.w, this.sensorType.y + this.sensorType.h);
					GobalData.MainForm.programSaved = false;
				}
			}
			catch (Exception ex)
			{
				CarbonDioxideSensorView.logger.ErrorFormat("OnLocationSizeChanged >> ERROR>{0:s}", new object[]
				{
					ex.Message
				});
			}
		}

		private void OnControllerChanged(object sender, EventArgs e)
		{
			if (!this.updating)
			{
				this.SaveToSensorType();
			}
		}

		private void OnUnitChanged(object sender, EventArgs e)
		{
			if (!this.updating)
			{
				try
				{
					if (this.screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
					{
						this.numUpDownCorrection.Maximum = 5m;
						this.numUpDownCorrection.Minimum = -5m;
						this.numUpDownCorrection.DecimalPlaces = this.skinDecimalPlaces.SelectedIndex;
						double increment = 1.0 / Math.Pow(10.0, (double)this.skinDecimalPlaces.SelectedIndex);
						this.numUpDownCorrection.Increment = (decimal)increment;
					}
					else
					{
						this.numUpDownCorrection.Maximum = 5m;
						this.numUpDownCorrection.Minimum = -5m;
						this.numUpDownCorrection.DecimalPlaces = 0;
						this.numUpDownCorrection.Increment = 1m;
					}
					this.SaveToSensorType();
				}
				catch (Exception ex)
				{
					CarbonDioxideSensorView.logger.ErrorFormat("OnUnitChanged >> ERROR>{0:s}", new object[]
					{
						ex.Message
					});
				}
			}
		}

		private void OnDecimalPlacesChanged(object sender, EventArgs e)
		{
			try
			{
				if (!this.updating)
				{
					if (this.screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
					{
						this.numUpDownCorrection.DecimalPlaces = this.skinDecimalPlaces.SelectedIndex;
						double increment = 1.0 / Math.Pow(10.0, (double)this.skinDecimalPlaces.SelectedIndex);
						this.numUpDownCorrection.Increment = (decimal)increment;
					}
					else
					{
						this.numUpDownCorrection.DecimalPlaces = 0;
						this.numUpDownCorrection.Increment = 1m;
					}
					this.SaveToSensorType();
				}
			}
			catch (Exception ex)
			{
				CarbonDioxideSensorView.logger.ErrorFormat("OnDecimalPlacesChanged >> ERROR>{0:s}", new object[]
				{
					ex.Message
				});
			}
		}

		private void colorComboBoxCustomerText_ColorChanged(object sender, EventArgs e)
		{
			if (!this.updating)
			{
				this.SaveToSensorType();
			}
		}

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

		private void helperPicBox_Click(object sender, EventArgs e)
		{
			MessageBox.Show(string.Concat(new object[]
			{
				"修正值 = 0.1 ^ 小数点位数 * 修正系数 = 0.1 ^ ",
				this.skinDecimalPlaces.SelectedIndex,
				" * ",
				this.numUpDownCorrection.Value,
				" = ",
				Math.Pow(0.1, double.Parse(this.skinDecimalPlaces.SelectedIndex.ToString())) * double.Parse(this.numUpDownCorrection.Value.ToString())
			}));
		}

		internal void OnAlphaChange(int alpha)
		{
			try
			{
				this.sensorType.transparency = alpha;
				LedScreen.ChangeAlpha(this.screenInfo.DisplayKey, (float)((double)this.sensorType.transparency / 100.0));
				GobalData.MainForm.programSaved = false;
			}
			catch (Exception ex)
			{
				CarbonDioxideSensorView.logger.ErrorFormat("OnAlphaChange >> ERROR>{0:s}", new object[]
				{
					ex.Message
				});
			}
		}

		private void OnNameTextChange(object sender, EventArgs e)
		{
			if (!string.IsNullOrEmpty(this.txtBoxName.Text))
			{
				this.sensorType.name = this.txtBoxName.Text;
				GobalData.MainForm.LeftView.treePanelView.programTreeView.SelectedNode.Text = this.sensorType.name;
			}
		}

		private void OnBorderChecked(object sender, EventArgs e)
		{
			try
			{
				if (!this.updating)
				{
					this.updating = true;
					this.borderStyleCmb.Enabled = this.borderCheckBox.Checked;
					this.styleSizeCmb.Enabled = this.borderCheckBox.Checked;
					this.borderSpeedCmb.Enabled = this.borderCheckBox.Checked;
					this.borderEffectsCmb.Enabled = this.borderCheckBox.Checked;
					if (this.borderCheckBox.Checked)
					{
						LedScreen.EnableBolderObj(this.screenInfo.DisplayKey, 1);
						this.sensorType.broder_enable = 1;
						int borderEffects = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.borderEffectsCmb.SelectedItem.ToString(), 3);
						if (borderEffects == 62 || borderEffects == 65)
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
				CarbonDioxideSensorView.logger.ErrorFormat("OnBorderChecked >> ERROR>{0:s}", new object[]
				{
					ex.Message
				});
			}
		}

		private void OnBorderStyleDrawItem(object sender, DrawItemEventArgs e)
		{
			try
			{
				Graphics graphics = e.Graphics;
				Rectangle tipBounds = e.Bounds;
				Size size = this.imageList.ImageSize;
				FontDialog fd = new FontDialog();
				Font MyFont = fd.Font;
				if (e.Index >= 0)
				{
					string text = (string)this.borderStyleCmb.Items[e.Index];
					StringFormat MyStringFormat = new StringFormat();
					MyStringFormat.Alignment = StringAlignment.Near;
					if (e.State == (DrawItemState.NoAccelerator | DrawItemState.NoFocusRect))
					{
						this.imageList.Draw(e.Graphics, tipBounds.Left, tipBounds.Top, e.Index);
						e.Graphics.DrawString(text, MyFont, new SolidBrush(Color.Black), (float)(tipBounds.Left + size.Width), (float)tipBounds.Top);
						e.DrawFocusRectangle();
					}
					else
					{
						this.imageList.Draw(e.Graphics, tipBounds.Left, tipBounds.Top, e.Index);
						e.Graphics.DrawString(text, MyFont, new SolidBrush(Color.Black), (float)(tipBounds.Left + size.Width), (float)tipBounds.Top);
						e.DrawFocusRectangle();
					}
				}
			}
			catch (Exception ex)
			{
				CarbonDioxideSensorView.logger.ErrorFormat("OnBorderStyleDrawItem >> ERROR>{0:s}", new object[]
				{
					ex.Message
				});
			}
		}

		private void OnTimeFlagDrawItem(object sender, DrawItemEventArgs e)
		{
			try
			{
				Graphics graphics = e.Graphics;
				Rectangle tipBounds = e.Bounds;
				Size size = this.imageList1.ImageSize;
				FontDialog fd = new FontDialog();
				Font MyFont = fd.Font;
				if (e.Index >= 0)
				{
					string text = (string)this.comboBoxConditions.Items[e.Index];
					StringFormat MyStringFormat = new StringFormat();
					MyStringFormat.Alignment = StringAlignment.Near;
					if (e.State == (DrawItemState.NoAccelerator | DrawItemState.NoFocusRect))
					{
						this.imageList1.Draw(e.Graphics, tipBounds.Left, tipBounds.Top, e.Index);
						e.Graphics.DrawString(text, MyFont, new SolidBrush(Color.Black), (float)(tipBounds.Left + size.Width), (float)tipBounds.Top);
						e.DrawFocusRectangle();
					}
					else
					{
						this.imageList1.Draw(e.Graphics, tipBounds.Left, tipBounds.Top, e.Index);
						e.Graphics.DrawString(text, MyFont, new SolidBrush(Color.Black), (float)(tipBounds.Left + size.Width), (float)tipBounds.Top);
						e.DrawFocusRectangle();
					}
				}
			}
			catch (Exception ex)
			{
				CarbonDioxideSensorView.logger.ErrorFormat("OnBorderStyleDrawItem >> ERROR>{0:s}", new object[]
				{
					ex.Message
				});
			}
		}

		private void OnBroderStyleChanged(object sender, EventArgs e)
		{
			try
			{
				if (!this.updating)
				{
					this.updating = true;
					string fileName = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + this.borderStyleCmb.Text;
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
					string BroderfileName = this.borderStyleCmb.Text + "_" + this.selectBroderUnit.border_w;
					if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + BroderfileName))
					{
						Bitmap SourceImg = FormPublicMethod.OnConvertPicture(fileName, new Size(64, this.selectBroderUnit.border_w), 0);
						SourceImg.Save((AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + BroderfileName).Replace('\\', System.IO.Path.DirectorySeparatorChar));
						SourceImg.Dispose();
						SourceImg = null;
					}
					LedScreen.SetBolder(this.screenInfo.DisplayKey, AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + BroderfileName, "");
					this.selectBroderUnit.file_path = fileName;
					this.updating = false;
					GobalData.MainForm.programSaved = false;
				}
			}
			catch (Exception ex)
			{
				CarbonDioxideSensorView.logger.ErrorFormat("OnBroderStyleChanged >> ERROR>{0:s}", new object[]
				{
					ex.Message
				});
				this.updating = false;
			}
		}

		private void OnBroderStyleSizeChanged(object sender, EventArgs e)
		{
			try
			{
				if (!this.updating)
				{
					this.updating = true;
					this.selectBroderUnit.border_w = this.styleSizeCmb.SelectedIndex + 1;
					string fileName = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + this.borderStyleCmb.Text;
					string BroderfileName = this.borderStyleCmb.Text + "_" + this.selectBroderUnit.border_w;
					if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + BroderfileName))
					{
						Bitmap SourceImg = FormPublicMethod.OnConvertPicture(fileName, new Size(64, this.selectBroderUnit.border_w), 0);
						SourceImg.Save((AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + BroderfileName).Replace('\\', System.IO.Path.DirectorySeparatorChar));
						SourceImg.Dispose();
						SourceImg = null;
					}
					LedScreen.SetBolder(this.screenInfo.DisplayKey, AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + BroderfileName, "");
					this.updating = false;
					GobalData.MainForm.programSaved = false;
				}
			}
			catch (Exception ex)
			{
				CarbonDioxideSensorView.logger.ErrorFormat("OnBroderStyleSizeChanged >> ERROR>{0:s}", new object[]
				{
					ex.Message
				});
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
					string name = this.borderEffectsCmb.SelectedItem.ToString();
					int Effects = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(name, 3);
					LedScreen.ChangeBolder(this.screenInfo.DisplayKey, this.borderSpeedCmb.SelectedIndex + 1 + 8, 4, Effects);
					if (Effects == 65)
					{
						this.selectBroderUnit.display_effects = 62;
					}
					else if (Effects == 66)
					{
						this.selectBroderUnit.display_effects = 63;
					}
					else if (Effects == 67)
					{
						this.selectBroderUnit.display_effects = 64;
					}
					else
					{
						this.selectBroderUnit.display_effects = Effects;
					}
					int num = Effects;
					if (num == 62 || num == 63 || num == 64)
					{
						this.selectBroderUnit.flicker_grade = 0;
					}
					else
					{
						this.selectBroderUnit.flicker_grade = 4;
					}
					if (Effects == 62 || Effects == 65)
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
				CarbonDioxideSensorView.logger.ErrorFormat("OnBroderEffectsChanged >> ERROR>{0:s}", new object[]
				{
					ex.Message
				});
				this.updating = false;
			}
		}

		private void OnBroderSpeedChanged(object sender, EventArgs e)
		{
			try
			{
				if (!this.updating)
				{
					this.updating = true;
					string name = this.borderEffectsCmb.SelectedItem.ToString();
					int Effects = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(name, 3);
					LedScreen.ChangeBolder(this.screenInfo.DisplayKey, this.borderSpeedCmb.SelectedIndex + 1 + 8, 4, Effects);
					this.selectBroderUnit.display_speed = this.borderSpeedCmb.SelectedIndex + 1;
					this.updating = false;
					GobalData.MainForm.programSaved = false;
				}
			}
			catch (Exception ex)
			{
				CarbonDioxideSensorView.logger.ErrorFormat("OnBroderSpeedChanged >> ERROR>{0:s}", new object[]
				{
					ex.Message
				});
				this.updating = false;
			}
		}

		private void InitBroderDisplayEffects()
		{
			try
			{
				this.updating = true;
				this.borderEffectsCmb.Items.Clear();
				foreach (KeyValuePair<int, string> de in GobalData.BorderDisplayEffects)
				{
					int effect = de.Key;
					string effectName = GobalData.allcatalog.GetString(de.Value);
					this.borderEffectsCmb.Items.Add(effectName);
				}
				this.updating = false;
			}
			catch (Exception ex)
			{
				CarbonDioxideSensorView.logger.ErrorFormat("InitBroderDisplayEffects >> ERROR>{0:s}", new object[]
				{
					ex.Message
				});
			}
		}

		private void InitBroderSpeed()
		{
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

		private void InitBorderStyle()
		{
			try
			{
				this.borderStyleCmb.Items.Clear();
				this.imageList.Images.Clear();
				for (int i = 0; i < GobalData.MainForm.LeftView.treePanelView.BroderStrs.Count; i++)
				{
					this.borderStyleCmb.Items.Add(GobalData.MainForm.LeftView.treePanelView.BroderStrs[i]);
					this.imageList.Images.Add(GobalData.BroderImages[i]);
				}
			}
			catch (Exception ex)
			{
				CarbonDioxideSensorView.logger.ErrorFormat("InitBorderStyle >> ERROR>{0:s}", new object[]
				{
					ex.Message
				});
			}
		}

		private void colorComboBoxCustomerText_ColorChanged(object sender, ColorChangeArgs e)
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CarbonDioxideSensorView));
			this.colorComboBoxNormal = new ColorCombox();
			this.colorComboBoxThreshold = new ColorCombox();
			this.numUpDownLimitValue = new NumericUpDown();
			this.labAlarm = new Label();
			this.labNormal = new Label();
			this.btnUnderLine = new Button();
			this.btnItalic = new Button();
			this.btnBold = new Button();
			this.tbSensorCustomText = new TextBox();
			this.chkBoxCustomText = new CheckBox();
			this.numUpDownFontSize = new NumericUpDown();
			this.label_temperature_font = new Label();
			this.gbox_temperature_sensor = new GroupBox();
			this.skinDecimalPlaces = new SkinComboBox();
			this.comboBoxConditions = new ComboBox();
			this.comboBoxSensorType = new SkinComboBox();
			this.comboBoxSensorAddr = new SkinComboBox();
			this.comboBoxSensorUnit = new SkinComboBox();
			this.comboBoxFont = new SkinComboBox();
			this.unitCofficientText = new TextBox();
			this.labUnitCoefficient = new Label();
			this.numUpDownCorrection = new NumericUpDown();
			this.labCorrection = new Label();
			this.labTemperatureUnit = new Label();
			this.labSensorAddr = new Label();
			this.labSensorType = new Label();
			this.labMode = new Label();
			this.groupBoxLocation = new GroupBox();
			this.numUpDownH = new NumericUpDown();
			this.numUpDownY = new NumericUpDown();
			this.numUpDownW = new NumericUpDown();
			this.numUpDownX = new NumericUpDown();
			this.labelH = new Label();
			this.txtBoxName = new TextBox();
			this.labelW = new Label();
			this.labelY = new Label();
			this.labelX = new Label();
			this.labelName = new Label();
			this.label3 = new Label();
			this.label2 = new Label();
			this.borderStyleCmb = new ComboBox();
			this.imageList = new ImageList(this.components);
			this.borderGroupBox = new GroupBox();
			this.borderSpeedCmb = new SkinComboBox();
			this.borderEffectsCmb = new SkinComboBox();
			this.styleSizeCmb = new SkinComboBox();
			this.borderCheckBox = new CheckBox();
			this.imageList1 = new ImageList(this.components);
			this.shareProgramLabel = new Label();
			((ISupportInitialize)this.numUpDownLimitValue).BeginInit();
			((ISupportInitialize)this.numUpDownFontSize).BeginInit();
			this.gbox_temperature_sensor.SuspendLayout();
			((ISupportInitialize)this.numUpDownCorrection).BeginInit();
			this.groupBoxLocation.SuspendLayout();
			((ISupportInitialize)this.numUpDownH).BeginInit();
			((ISupportInitialize)this.numUpDownY).BeginInit();
			((ISupportInitialize)this.numUpDownW).BeginInit();
			((ISupportInitialize)this.numUpDownX).BeginInit();
			this.borderGroupBox.SuspendLayout();
			this.SuspendLayout();
			this.colorComboBoxNormal.BackColor = Color.Black;
			this.colorComboBoxNormal.BorderStyle = BorderStyle.FixedSingle;
			this.colorComboBoxNormal.Location = new Point(5, 140);
			this.colorComboBoxNormal.Margin = new Padding(3, 5, 3, 5);
			this.colorComboBoxNormal.Name = "colorComboBoxNormal";
			this.colorComboBoxNormal.SelectColor = Color.Black;
			this.colorComboBoxNormal.Size = new Size(36, 21);
			this.colorComboBoxNormal.TabIndex = 52;
			this.colorComboBoxNormal.Click += new EventHandler(this.colorComboBoxCustomerText_ColorChanged);
			this.colorComboBoxThreshold.BackColor = Color.Black;
			this.colorComboBoxThreshold.BorderStyle = BorderStyle.FixedSingle;
			this.colorComboBoxThreshold.Location = new Point(157, 140);
			this.colorComboBoxThreshold.Margin = new Padding(3, 5, 3, 5);
			this.colorComboBoxThreshold.Name = "colorComboBoxThreshold";
			this.colorComboBoxThreshold.SelectColor = Color.Black;
			this.colorComboBoxThreshold.Size = new Size(36, 21);
			this.colorComboBoxThreshold.TabIndex = 53;
			this.colorComboBoxThreshold.Click += new EventHandler(this.colorComboBoxCustomerText_ColorChanged);
			this.numUpDownLimitValue.Location = new Point(104, 140);
			this.numUpDownLimitValue.Margin = new Padding(3, 4, 3, 4);
			this.numUpDownLimitValue.Maximum = new decimal(new int[]
			{
				65535,
				0,
				0,
				0
			});
			this.numUpDownLimitValue.Minimum = new decimal(new int[]
			{
				65535,
				0,
				0,
				-2147483648
			});
			this.numUpDownLimitValue.Name = "numUpDownLimitValue";
			this.numUpDownLimitValue.Size = new Size(48, 25);
			this.numUpDownLimitValue.TabIndex = 41;
			this.numUpDownLimitValue.Value = new decimal(new int[]
			{
				1000,
				0,
				0,
				0
			});
			this.numUpDownLimitValue.ValueChanged += new EventHandler(this.OnControllerChanged);
			this.labAlarm.AutoSize = true;
			this.labAlarm.Location = new Point(154, 122);
			this.labAlarm.Name = "labAlarm";
			this.labAlarm.Size = new Size(76, 20);
			this.labAlarm.TabIndex = 42;
			this.labAlarm.Text = "Threshold";
			this.labNormal.AutoSize = true;
			this.labNormal.Location = new Point(2, 122);
			this.labNormal.Name = "labNormal";
			this.labNormal.Size = new Size(59, 20);
			this.labNormal.TabIndex = 36;
			this.labNormal.Text = "Normal";
			this.btnUnderLine.FlatStyle = FlatStyle.Flat;
			this.btnUnderLine.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.btnUnderLine.ForeColor = SystemColors.Control;
			this.btnUnderLine.Image = (Image)resources.GetObject("btnUnderLine.Image");
			this.btnUnderLine.Location = new Point(487, 86);
			this.btnUnderLine.Margin = new Padding(3, 4, 3, 4);
			this.btnUnderLine.Name = "btnUnderLine";
			this.btnUnderLine.Size = new Size(21, 28);
			this.btnUnderLine.TabIndex = 34;
			this.btnUnderLine.UseVisualStyleBackColor = true;
			this.btnUnderLine.Click += new EventHandler(this.btnUnderLine_Click);
			this.btnItalic.FlatStyle = FlatStyle.Flat;
			this.btnItalic.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.btnItalic.ForeColor = SystemColors.Control;
			this.btnItalic.Image = (Image)resources.GetObject("btnItalic.Image");
			this.btnItalic.Location = new Point(460, 86);
			this.btnItalic.Margin = new Padding(3, 4, 3, 4);
			this.btnItalic.Name = "btnItalic";
			this.btnItalic.Size = new Size(21, 28);
			this.btnItalic.TabIndex = 33;
			this.btnItalic.UseVisualStyleBackColor = true;
			this.btnItalic.Click += new EventHandler(this.btnItalic_Click);
			this.btnBold.BackColor = SystemColors.Control;
			this.btnBold.FlatAppearance.BorderColor = SystemColors.Control;
			this.btnBold.FlatAppearance.BorderSize = 0;
			this.btnBold.FlatStyle = FlatStyle.Flat;
			this.btnBold.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.btnBold.ForeColor = SystemColors.ControlText;
			this.btnBold.Image = (Image)resources.GetObject("btnBold.Image");
			this.btnBold.Location = new Point(436, 86);
			this.btnBold.Margin = new Padding(0);
			this.btnBold.Name = "btnBold";
			this.btnBold.Size = new Size(21, 28);
			this.btnBold.TabIndex = 32;
			this.btnBold.UseVisualStyleBackColor = true;
			this.btnBold.Click += new EventHandler(this.btnBold_Click);
			this.tbSensorCustomText.Location = new Point(6, 88);
			this.tbSensorCustomText.Margin = new Padding(3, 4, 3, 4);
			this.tbSensorCustomText.Name = "tbSensorCustomText";
			this.tbSensorCustomText.Size = new Size(214, 25);
			this.tbSensorCustomText.TabIndex = 28;
			this.tbSensorCustomText.TextChanged += new EventHandler(this.OnControllerChanged);
			this.chkBoxCustomText.Location = new Point(6, 71);
			this.chkBoxCustomText.Margin = new Padding(3, 4, 3, 4);
			this.chkBoxCustomText.Name = "chkBoxCustomText";
			this.chkBoxCustomText.Size = new Size(93, 22);
			this.chkBoxCustomText.TabIndex = 27;
			this.chkBoxCustomText.Text = "Custom text";
			this.chkBoxCustomText.UseVisualStyleBackColor = true;
			this.chkBoxCustomText.CheckedChanged += new EventHandler(this.OnControllerChanged);
			this.numUpDownFontSize.Location = new Point(365, 89);
			this.numUpDownFontSize.Margin = new Padding(3, 4, 3, 4);
			this.numUpDownFontSize.Minimum = new decimal(new int[]
			{
				4,
				0,
				0,
				0
			});
			this.numUpDownFontSize.Name = "numUpDownFontSize";
			this.numUpDownFontSize.Size = new Size(69, 25);
			this.numUpDownFontSize.TabIndex = 31;
			this.numUpDownFontSize.Value = new decimal(new int[]
			{
				12,
				0,
				0,
				0
			});
			this.numUpDownFontSize.ValueChanged += new EventHandler(this.OnControllerChanged);
			this.label_temperature_font.AutoSize = true;
			this.label_temperature_font.Location = new Point(221, 71);
			this.label_temperature_font.Name = "label_temperature_font";
			this.label_temperature_font.Size = new Size(39, 20);
			this.label_temperature_font.TabIndex = 29;
			this.label_temperature_font.Text = "Font";
			this.gbox_temperature_sensor.Controls.Add(this.skinDecimalPlaces);
			this.gbox_temperature_sensor.Controls.Add(this.comboBoxConditions);
			this.gbox_temperature_sensor.Controls.Add(this.comboBoxSensorType);
			this.gbox_temperature_sensor.Controls.Add(this.comboBoxSensorAddr);
			this.gbox_temperature_sensor.Controls.Add(this.comboBoxSensorUnit);
			this.gbox_temperature_sensor.Controls.Add(this.comboBoxFont);
			this.gbox_temperature_sensor.Controls.Add(this.colorComboBoxNormal);
			this.gbox_temperature_sensor.Controls.Add(this.btnUnderLine);
			this.gbox_temperature_sensor.Controls.Add(this.colorComboBoxThreshold);
			this.gbox_temperature_sensor.Controls.Add(this.unitCofficientText);
			this.gbox_temperature_sensor.Controls.Add(this.numUpDownLimitValue);
			this.gbox_temperature_sensor.Controls.Add(this.btnItalic);
			this.gbox_temperature_sensor.Controls.Add(this.labAlarm);
			this.gbox_temperature_sensor.Controls.Add(this.labUnitCoefficient);
			this.gbox_temperature_sensor.Controls.Add(this.btnBold);
			this.gbox_temperature_sensor.Controls.Add(this.numUpDownFontSize);
			this.gbox_temperature_sensor.Controls.Add(this.tbSensorCustomText);
			this.gbox_temperature_sensor.Controls.Add(this.chkBoxCustomText);
			this.gbox_temperature_sensor.Controls.Add(this.numUpDownCorrection);
			this.gbox_temperature_sensor.Controls.Add(this.label_temperature_font);
			this.gbox_temperature_sensor.Controls.Add(this.labCorrection);
			this.gbox_temperature_sensor.Controls.Add(this.labTemperatureUnit);
			this.gbox_temperature_sensor.Controls.Add(this.labSensorAddr);
			this.gbox_temperature_sensor.Controls.Add(this.labSensorType);
			this.gbox_temperature_sensor.Controls.Add(this.labMode);
			this.gbox_temperature_sensor.Controls.Add(this.labNormal);
			this.gbox_temperature_sensor.Location = new Point(125, -3);
			this.gbox_temperature_sensor.Margin = new Padding(3, 4, 3, 4);
			this.gbox_temperature_sensor.Name = "gbox_temperature_sensor";
			this.gbox_temperature_sensor.Padding = new Padding(3, 4, 3, 4);
			this.gbox_temperature_sensor.Size = new Size(532, 168);
			this.gbox_temperature_sensor.TabIndex = 11;
			this.gbox_temperature_sensor.TabStop = false;
			this.skinDecimalPlaces.BaseColor = SystemColors.Control;
			this.skinDecimalPlaces.BorderColor = SystemColors.ButtonShadow;
			this.skinDecimalPlaces.DrawMode = DrawMode.OwnerDrawFixed;
			this.skinDecimalPlaces.DropDownStyle = ComboBoxStyle.DropDownList;
			this.skinDecimalPlaces.FormattingEnabled = true;
			this.skinDecimalPlaces.Location = new Point(295, 37);
			this.skinDecimalPlaces.Name = "skinDecimalPlaces";
			this.skinDecimalPlaces.Size = new Size(63, 26);
			this.skinDecimalPlaces.TabIndex = 72;
			this.skinDecimalPlaces.WaterText = "";
			this.skinDecimalPlaces.SelectedIndexChanged += new EventHandler(this.OnDecimalPlacesChanged);
			this.comboBoxConditions.DrawMode = DrawMode.OwnerDrawVariable;
			this.comboBoxConditions.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxConditions.FormattingEnabled = true;
			this.comboBoxConditions.Location = new Point(47, 139);
			this.comboBoxConditions.Name = "comboBoxConditions";
			this.comboBoxConditions.Size = new Size(51, 26);
			this.comboBoxConditions.TabIndex = 71;
			this.comboBoxConditions.DrawItem += new DrawItemEventHandler(this.OnTimeFlagDrawItem);
			this.comboBoxConditions.SelectedIndexChanged += new EventHandler(this.OnControllerChanged);
			this.comboBoxSensorType.BaseColor = SystemColors.Control;
			this.comboBoxSensorType.BorderColor = SystemColors.ButtonShadow;
			this.comboBoxSensorType.DrawMode = DrawMode.OwnerDrawFixed;
			this.comboBoxSensorType.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxSensorType.FormattingEnabled = true;
			this.comboBoxSensorType.Location = new Point(6, 37);
			this.comboBoxSensorType.Name = "comboBoxSensorType";
			this.comboBoxSensorType.Size = new Size(92, 26);
			this.comboBoxSensorType.TabIndex = 70;
			this.comboBoxSensorType.WaterText = "";
			this.comboBoxSensorType.SelectedIndexChanged += new EventHandler(this.OnControllerChanged);
			this.comboBoxSensorAddr.BaseColor = SystemColors.Control;
			this.comboBoxSensorAddr.BorderColor = SystemColors.ButtonShadow;
			this.comboBoxSensorAddr.DrawMode = DrawMode.OwnerDrawFixed;
			this.comboBoxSensorAddr.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxSensorAddr.FormattingEnabled = true;
			this.comboBoxSensorAddr.Location = new Point(104, 37);
			this.comboBoxSensorAddr.Name = "comboBoxSensorAddr";
			this.comboBoxSensorAddr.Size = new Size(115, 26);
			this.comboBoxSensorAddr.TabIndex = 69;
			this.comboBoxSensorAddr.WaterText = "";
			this.comboBoxSensorAddr.SelectedIndexChanged += new EventHandler(this.OnControllerChanged);
			this.comboBoxSensorUnit.BaseColor = SystemColors.Control;
			this.comboBoxSensorUnit.BorderColor = SystemColors.ButtonShadow;
			this.comboBoxSensorUnit.DrawMode = DrawMode.OwnerDrawFixed;
			this.comboBoxSensorUnit.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxSensorUnit.FormattingEnabled = true;
			this.comboBoxSensorUnit.Location = new Point(225, 37);
			this.comboBoxSensorUnit.Name = "comboBoxSensorUnit";
			this.comboBoxSensorUnit.Size = new Size(64, 26);
			this.comboBoxSensorUnit.TabIndex = 68;
			this.comboBoxSensorUnit.WaterText = "";
			this.comboBoxSensorUnit.SelectedIndexChanged += new EventHandler(this.OnUnitChanged);
			this.comboBoxFont.BaseColor = SystemColors.Control;
			this.comboBoxFont.BorderColor = SystemColors.ButtonShadow;
			this.comboBoxFont.DrawMode = DrawMode.OwnerDrawFixed;
			this.comboBoxFont.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxFont.FormattingEnabled = true;
			this.comboBoxFont.Location = new Point(224, 88);
			this.comboBoxFont.Name = "comboBoxFont";
			this.comboBoxFont.Size = new Size(134, 26);
			this.comboBoxFont.TabIndex = 67;
			this.comboBoxFont.WaterText = "";
			this.comboBoxFont.SelectedIndexChanged += new EventHandler(this.OnControllerChanged);
			this.unitCofficientText.Location = new Point(440, 37);
			this.unitCofficientText.MaxLength = 32;
			this.unitCofficientText.Name = "unitCofficientText";
			this.unitCofficientText.Size = new Size(85, 25);
			this.unitCofficientText.TabIndex = 25;
			this.unitCofficientText.TextChanged += new EventHandler(this.OnControllerChanged);
			this.labUnitCoefficient.AutoSize = true;
			this.labUnitCoefficient.Location = new Point(436, 20);
			this.labUnitCoefficient.Name = "labUnitCoefficient";
			this.labUnitCoefficient.Size = new Size(112, 20);
			this.labUnitCoefficient.TabIndex = 24;
			this.labUnitCoefficient.Text = "Unit coefficient";
			this.numUpDownCorrection.Location = new Point(365, 37);
			this.numUpDownCorrection.Margin = new Padding(3, 4, 3, 4);
			this.numUpDownCorrection.Maximum = new decimal(new int[]
			{
				5,
				0,
				0,
				0
			});
			this.numUpDownCorrection.Minimum = new decimal(new int[]
			{
				5,
				0,
				0,
				-2147483648
			});
			this.numUpDownCorrection.Name = "numUpDownCorrection";
			this.numUpDownCorrection.Size = new Size(69, 25);
			this.numUpDownCorrection.TabIndex = 21;
			this.numUpDownCorrection.ValueChanged += new EventHandler(this.OnControllerChanged);
			this.labCorrection.AutoSize = true;
			this.labCorrection.Location = new Point(361, 20);
			this.labCorrection.Name = "labCorrection";
			this.labCorrection.Size = new Size(79, 20);
			this.labCorrection.TabIndex = 20;
			this.labCorrection.Text = "Correction";
			this.labTemperatureUnit.AutoSize = true;
			this.labTemperatureUnit.Location = new Point(221, 20);
			this.labTemperatureUnit.Name = "labTemperatureUnit";
			this.labTemperatureUnit.Size = new Size(37, 20);
			this.labTemperatureUnit.TabIndex = 16;
			this.labTemperatureUnit.Text = "Unit";
			this.labSensorAddr.AutoSize = true;
			this.labSensorAddr.Location = new Point(101, 20);
			this.labSensorAddr.Name = "labSensorAddr";
			this.labSensorAddr.Size = new Size(117, 20);
			this.labSensorAddr.TabIndex = 14;
			this.labSensorAddr.Text = "Sensor interface";
			this.labSensorType.AutoSize = true;
			this.labSensorType.Location = new Point(3, 20);
			this.labSensorType.Name = "labSensorType";
			this.labSensorType.Size = new Size(87, 20);
			this.labSensorType.TabIndex = 12;
			this.labSensorType.Text = "Sensor type";
			this.labMode.AutoSize = true;
			this.labMode.Location = new Point(291, 20);
			this.labMode.Name = "labMode";
			this.labMode.Size = new Size(41, 20);
			this.labMode.TabIndex = 18;
			this.labMode.Text = "Style";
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
			this.groupBoxLocation.Location = new Point(0, -3);
			this.groupBoxLocation.Margin = new Padding(0);
			this.groupBoxLocation.Name = "groupBoxLocation";
			this.groupBoxLocation.Padding = new Padding(0);
			this.groupBoxLocation.Size = new Size(123, 168);
			this.groupBoxLocation.TabIndex = 0;
			this.groupBoxLocation.TabStop = false;
			this.numUpDownH.Location = new Point(63, 140);
			this.numUpDownH.Name = "numUpDownH";
			this.numUpDownH.Size = new Size(56, 25);
			this.numUpDownH.TabIndex = 10;
			this.numUpDownH.ValueChanged += new EventHandler(this.OnLocationSizeChanged);
			this.numUpDownY.Location = new Point(64, 89);
			this.numUpDownY.Maximum = new decimal(new int[]
			{
				99999999,
				0,
				0,
				0
			});
			this.numUpDownY.Name = "numUpDownY";
			this.numUpDownY.Size = new Size(56, 25);
			this.numUpDownY.TabIndex = 6;
			this.numUpDownY.ValueChanged += new EventHandler(this.OnLocationSizeChanged);
			this.numUpDownW.Location = new Point(3, 140);
			this.numUpDownW.Name = "numUpDownW";
			this.numUpDownW.Size = new Size(56, 25);
			this.numUpDownW.TabIndex = 8;
			this.numUpDownW.ValueChanged += new EventHandler(this.OnLocationSizeChanged);
			this.numUpDownX.Location = new Point(3, 89);
			this.numUpDownX.Maximum = new decimal(new int[]
			{
				99999999,
				0,
				0,
				0
			});
			this.numUpDownX.Name = "numUpDownX";
			this.numUpDownX.Size = new Size(56, 25);
			this.numUpDownX.TabIndex = 4;
			this.numUpDownX.ValueChanged += new EventHandler(this.OnLocationSizeChanged);
			this.labelH.AutoSize = true;
			this.labelH.Location = new Point(61, 122);
			this.labelH.Name = "labelH";
			this.labelH.Size = new Size(55, 20);
			this.labelH.TabIndex = 9;
			this.labelH.Text = "Height";
			this.txtBoxName.Location = new Point(3, 37);
			this.txtBoxName.Name = "txtBoxName";
			this.txtBoxName.Size = new Size(116, 25);
			this.txtBoxName.TabIndex = 2;
			this.txtBoxName.TextChanged += new EventHandler(this.OnNameTextChange);
			this.labelW.AutoSize = true;
			this.labelW.Location = new Point(3, 122);
			this.labelW.Name = "labelW";
			this.labelW.Size = new Size(50, 20);
			this.labelW.TabIndex = 7;
			this.labelW.Text = "Width";
			this.labelY.AutoSize = true;
			this.labelY.Location = new Point(61, 71);
			this.labelY.Name = "labelY";
			this.labelY.Size = new Size(17, 20);
			this.labelY.TabIndex = 5;
			this.labelY.Text = "Y";
			this.labelX.AutoSize = true;
			this.labelX.Location = new Point(3, 71);
			this.labelX.Name = "labelX";
			this.labelX.Size = new Size(18, 20);
			this.labelX.TabIndex = 3;
			this.labelX.Text = "X";
			this.labelName.AutoSize = true;
			this.labelName.Location = new Point(3, 20);
			this.labelName.Name = "labelName";
			this.labelName.Size = new Size(49, 20);
			this.labelName.TabIndex = 1;
			this.labelName.Text = "Name";
			this.label3.AutoSize = true;
			this.label3.Location = new Point(3, 122);
			this.label3.Name = "label3";
			this.label3.Size = new Size(98, 20);
			this.label3.TabIndex = 24;
			this.label3.Text = "Border speed";
			this.label2.AutoSize = true;
			this.label2.Location = new Point(3, 71);
			this.label2.Name = "label2";
			this.label2.Size = new Size(102, 20);
			this.label2.TabIndex = 18;
			this.label2.Text = "Border effects";
			this.borderStyleCmb.DrawMode = DrawMode.OwnerDrawVariable;
			this.borderStyleCmb.DropDownStyle = ComboBoxStyle.DropDownList;
			this.borderStyleCmb.FormattingEnabled = true;
			this.borderStyleCmb.Location = new Point(6, 37);
			this.borderStyleCmb.Name = "borderStyleCmb";
			this.borderStyleCmb.Size = new Size(99, 26);
			this.borderStyleCmb.TabIndex = 16;
			this.borderStyleCmb.DrawItem += new DrawItemEventHandler(this.OnBorderStyleDrawItem);
			this.borderStyleCmb.SelectedIndexChanged += new EventHandler(this.OnBroderStyleChanged);
			this.imageList.ColorDepth = ColorDepth.Depth8Bit;
			this.imageList.ImageSize = new Size(64, 8);
			this.imageList.TransparentColor = Color.Transparent;
			this.borderGroupBox.Controls.Add(this.borderSpeedCmb);
			this.borderGroupBox.Controls.Add(this.borderEffectsCmb);
			this.borderGroupBox.Controls.Add(this.styleSizeCmb);
			this.borderGroupBox.Controls.Add(this.borderStyleCmb);
			this.borderGroupBox.Controls.Add(this.label3);
			this.borderGroupBox.Controls.Add(this.borderCheckBox);
			this.borderGroupBox.Controls.Add(this.label2);
			this.borderGroupBox.Location = new Point(660, -3);
			this.borderGroupBox.Name = "borderGroupBox";
			this.borderGroupBox.Size = new Size(151, 168);
			this.borderGroupBox.TabIndex = 46;
			this.borderGroupBox.TabStop = false;
			this.borderSpeedCmb.BaseColor = SystemColors.Control;
			this.borderSpeedCmb.BorderColor = SystemColors.ButtonShadow;
			this.borderSpeedCmb.DrawMode = DrawMode.OwnerDrawFixed;
			this.borderSpeedCmb.DropDownStyle = ComboBoxStyle.DropDownList;
			this.borderSpeedCmb.FormattingEnabled = true;
			this.borderSpeedCmb.Location = new Point(6, 139);
			this.borderSpeedCmb.Name = "borderSpeedCmb";
			this.borderSpeedCmb.Size = new Size(139, 26);
			this.borderSpeedCmb.TabIndex = 72;
			this.borderSpeedCmb.WaterText = "";
			this.borderSpeedCmb.SelectedIndexChanged += new EventHandler(this.OnBroderSpeedChanged);
			this.borderEffectsCmb.BaseColor = SystemColors.Control;
			this.borderEffectsCmb.BorderColor = SystemColors.ButtonShadow;
			this.borderEffectsCmb.DrawMode = DrawMode.OwnerDrawFixed;
			this.borderEffectsCmb.DropDownStyle = ComboBoxStyle.DropDownList;
			this.borderEffectsCmb.FormattingEnabled = true;
			this.borderEffectsCmb.Location = new Point(3, 89);
			this.borderEffectsCmb.Name = "borderEffectsCmb";
			this.borderEffectsCmb.Size = new Size(139, 26);
			this.borderEffectsCmb.TabIndex = 71;
			this.borderEffectsCmb.WaterText = "";
			this.borderEffectsCmb.SelectedIndexChanged += new EventHandler(this.OnBroderEffectsChanged);
			this.styleSizeCmb.BaseColor = SystemColors.Control;
			this.styleSizeCmb.BorderColor = SystemColors.ButtonShadow;
			this.styleSizeCmb.DrawMode = DrawMode.OwnerDrawFixed;
			this.styleSizeCmb.DropDownStyle = ComboBoxStyle.DropDownList;
			this.styleSizeCmb.FormattingEnabled = true;
			this.styleSizeCmb.Location = new Point(109, 37);
			this.styleSizeCmb.Name = "styleSizeCmb";
			this.styleSizeCmb.Size = new Size(36, 26);
			this.styleSizeCmb.TabIndex = 71;
			this.styleSizeCmb.WaterText = "";
			this.styleSizeCmb.SelectedIndexChanged += new EventHandler(this.OnBroderStyleSizeChanged);
			this.borderCheckBox.AutoSize = true;
			this.borderCheckBox.Location = new Point(6, 20);
			this.borderCheckBox.Name = "borderCheckBox";
			this.borderCheckBox.Size = new Size(134, 24);
			this.borderCheckBox.TabIndex = 1;
			this.borderCheckBox.Text = "Colorful border";
			this.borderCheckBox.UseVisualStyleBackColor = true;
			this.borderCheckBox.CheckedChanged += new EventHandler(this.OnBorderChecked);
			this.imageList1.ImageStream = (ImageListStreamer)resources.GetObject("imageList1.ImageStream");
			this.imageList1.TransparentColor = Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "1.jpg");
			this.imageList1.Images.SetKeyName(1, "2.jpg");
			this.shareProgramLabel.AutoSize = true;
			this.shareProgramLabel.Location = new Point(0, -3);
			this.shareProgramLabel.Name = "shareProgramLabel";
			this.shareProgramLabel.Size = new Size(0, 20);
			this.shareProgramLabel.TabIndex = 47;
			this.shareProgramLabel.Visible = false;
			base.AutoScaleDimensions = new SizeF(8f, 19f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.shareProgramLabel);
			base.Controls.Add(this.borderGroupBox);
			base.Controls.Add(this.gbox_temperature_sensor);
			base.Controls.Add(this.groupBoxLocation);
			this.Font = new Font("微软雅黑", 7.8f, FontStyle.Regular, GraphicsUnit.Point, 134);
			base.Margin = new Padding(3, 4, 3, 4);
			base.Name = "CarbonDioxideSensorView";
			base.Size = new Size(838, 165);
			((ISupportInitialize)this.numUpDownLimitValue).EndInit();
			((ISupportInitialize)this.numUpDownFontSize).EndInit();
			this.gbox_temperature_sensor.ResumeLayout(false);
			this.gbox_temperature_sensor.PerformLayout();
			((ISupportInitialize)this.numUpDownCorrection).EndInit();
			this.groupBoxLocation.ResumeLayout(false);
			this.groupBoxLocation.PerformLayout();
			((ISupportInitialize)this.numUpDownH).EndInit();
			((ISupportInitialize)this.numUpDownY).EndInit();
			((ISupportInitialize)this.numUpDownW).EndInit();
			((ISupportInitialize)this.numUpDownX).EndInit();
			this.borderGroupBox.ResumeLayout(false);
			this.borderGroupBox.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
