/*
 * A WinForms property panel edits one sensor display area of a program and pushes each change into
 * both the sensor's model object and the LedScreen preview engine. The constructor localizes the
 * panel and fills the lists that don't depend on a node. Config must then be called with a
 * SensorNode and its ScreenNode to bind the model, fill the remaining lists, load every control,
 * and find or create the colorful border linked to the sensor. After that, control events write
 * changes back: text, font, unit and threshold go through SaveToSensorType, position through
 * OnLocationSizeChanged, and border style, size, effect and speed through the border handlers. A
 * shared updating flag lets code set control values without those handlers reacting.
 */
using Alrerel.DynamicallyPre;
using Alrerel.Xml;
using LedshowYQ.Model;
using LedshowYQ.PopView;
using LedshowYQ.Preview;
using LedshowYQ.UtilsView;
using log4net;
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Ledshow.Controller;

namespace LedshowYQ.PopView
{
    public partial class LiquidSensorView : UserControl
    {
        /// <summary>
        /// Every caught exception in this class is logged here with its message only, and the panel
        /// keeps running.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(typeof(LiquidSensorView));

        /// <summary>
        /// SaveToSensorType checks this tree panel's SelectedPropView and writes nothing while a
        /// different kind of panel is selected.
        /// </summary>
        public TreePanelView treePanelView;
        /// <summary>
        /// Node passed to Config; its Obj is reassigned to sensorType on every save, and the node
        /// feeds OnCreateSensorStruct.
        /// </summary>
        private SensorNode sensorNode;
        /// <summary>
        /// Model being edited, taken from node.Obj in Config; all handlers read and write this
        /// object, so none of them can work before Config has run.
        /// </summary>
        private Alrerel.Xml.SensorType sensorType;
        /// <summary>
        /// Supplies the protocol version, the screen width and height used for bounds checks, and
        /// the DisplayKey that every LedScreen call is addressed to.
        /// </summary>
        private ScreenNode screenInfo;
        /// <summary>
        /// Parent program node of the sensor, cast from node.Parent in Config; used for the share
        /// lock, for the border search, and for the program identifier passed to AddBolderObj.
        /// </summary>
        private ProgramInfoNode pin;

        /// <summary>
        /// Border node whose association_panel equals the sensor's unique_identifier; null when the
        /// program has no such child.
        /// </summary>
        private BroderNode broderNode;
        /// <summary>
        /// Border unit the border handlers edit: the first unit of broderNode, or a new unit built
        /// in Config when none exists.
        /// </summary>
        private BroderUnitType selectBroderUnit;

        /// <summary>
        /// 标识控件在代码中进行赋值
        /// </summary>
        private bool updating;

        /// <summary>
        /// Font style toggles, loaded from the model's ints in Config and flipped by the bold,
        /// italic and underline buttons; SaveToSensorType converts them back to 0/1 ints, and
        /// UpdateFontBtnFlatStyle shows them.
        /// </summary>
        private bool fontBold = false;
        private bool fontItalic = false;
        private bool fontUnderLine = false;

        /// <summary>
        /// Native-layout copy of the sensor settings, rebuilt by OnCreateSensorStruct after each
        /// load and save and marshalled to unmanaged memory for LedScreen.ChangeSensorObj.
        /// </summary>
        private Alrerel.DynamicallyPre.LedAreaInfo.SensorAreaData sensorArea = new Alrerel.DynamicallyPre.LedAreaInfo.SensorAreaData();

        /// <summary>
        /// 多语言支持
        /// </summary>
        private GNU.Gettext.WinForms.ObjectPropertiesStore store = new GNU.Gettext.WinForms.ObjectPropertiesStore();

        public LiquidSensorView(TreePanelView treePanelView)
        {
            // Builds the designer controls, localizes them, and fills the border style list, the
            // speed and size lists and the condition entries. updating is left true when the
            // constructor ends, so every guarded handler stays silent until Config clears the flag
            // at its end.
            try
            {
                InitializeComponent();
                // 设置窗口文字为英文
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
                // Each Revert/Localize pair restores the property values kept in store, then
                // translates them with the shared catalog under the thread's current UI culture.
                GNU.Gettext.WinForms.Localizer.Revert(this, store);
                GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);
                // 设置当前语言的翻译 
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                // The culture set just above comes from CurrentLanguage with '_' replaced by '-',
                // e.g. 'zh_CN' becomes 'zh-CN'; the thread's UI culture stays changed after the
                // constructor returns.
                GNU.Gettext.WinForms.Localizer.Revert(this, store);
                GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);
                this.treePanelView = treePanelView;
                // The flag is raised before the lists are filled so the SelectedIndexChanged
                // handlers wired in the designer return at once.
                updating = true;
                InitBorderStyle();
                InitBroderSpeed();
                updating = true;
                YB_Init_GeneralSensor_Threshold();
            }
            catch (Exception ex)
            {
                // Even after a failure the flag stays true, so control events are ignored until
                // Config runs.
                updating = true;
                logger.ErrorFormat("LiquidSensorView >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 配置参数
        /// </summary>
        /// <param name="node"></param>
        /// <param name="screeninfo"></param>
        public void Config(SensorNode node, ScreenNode screenInfo)
        {
            // Binds the panel to a sensor node and its screen, then loads every control from the
            // model while updating suppresses the handlers. It also clamps the area to the screen,
            // selects or creates the linked border unit, and creates converted border bitmaps when
            // missing. The final step rebuilds the native struct and clears updating.
            try
            {
                updating = true;
                #region 设置语言

                // Localization has its own handler, so a failure here is logged and the node still
                // loads.
                try
                {
                    // 设置当前语言的翻译  
                    System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                    GNU.Gettext.WinForms.Localizer.Revert(this, store);
                    GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);

                }
                catch (System.Exception ex)
                {
                    logger.ErrorFormat("Config >> ERROR>{0:s}", ex.Message);
                }

                #endregion

                sensorNode = node;
                sensorType = node.Obj;
                this.screenInfo = screenInfo;
                // The parent is cast without a check; a parent of another type throws, and the
                // outer handler logs it and clears updating.
                pin = (ProgramInfoNode)node.Parent;
                // Border controls appear only for the second protocol version; under that version,
                // the device test below decides whether the threshold controls are shown.
                if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    this.borderGroupBox.Visible = true;

                    // && binds tighter than ||, so the threshold controls are hidden in two cases:
                    // when device_type, a non-empty barcode and its five characters from index 1
                    // all match, or when device_name alone matches. Substring(1, 5) throws for a
                    // barcode shorter than six characters.
                    if (this.screenInfo.Obj.device_type == 11608 && !string.IsNullOrEmpty(this.screenInfo.Obj.barcode) && this.screenInfo.Obj.barcode.Substring(1, 5).Equals("0Y1SW")
                        || this.screenInfo.Obj.device_name.Equals("BX-Y1SW"))
                    {//SW版本，显示逻辑不一样
                        // This branch hides the threshold controls but leaves labNormal and
                        // colorComboBoxNormal with whatever visibility they already had.
                        this.comboBoxConditions.Visible = false;
                        this.labAlarm.Visible = false;
                        this.numUpDownLimitValue.Visible = false;
                        this.colorComboBoxThreshold.Visible = false;
                    }
                    else
                    {//非sw版本
                        this.labNormal.Visible = true;
                        this.colorComboBoxNormal.Visible = true;
                        this.comboBoxConditions.Visible = true;
                        this.labAlarm.Visible = true;
                        this.numUpDownLimitValue.Visible = true;
                        this.colorComboBoxThreshold.Visible = true;
                    }

                }
                else
                {
                    // Other protocol versions get no border group, and the visibility of the
                    // threshold controls is not touched on this path.
                    this.borderGroupBox.Visible = false;
                }
                // 隐藏视频控件 图片控件
                GobalData.MainForm.MiddleView.OnIsShowVideo(false, null);
                // 显示图片控件
                GobalData.MainForm.MiddleView.OnIsShowPictrue(true, this);

                // For a shared program, the translated lock message goes to the hidden label and
                // to the main status bar, and the whole panel is disabled; otherwise both texts
                // are set to an empty string.
                this.shareProgramLabel.Text = pin.Obj.program_share ? GobalData.allcatalog.GetString("The program sharing has been locked, for editing,Please right click to cancel sharing") : "";
                GobalData.MainForm.statusInfoLabel.Text = shareProgramLabel.Text;
                this.Enabled = !pin.Obj.program_share;
                updating = true;
                #region 初始化

                // The lists are cleared and refilled on each Config call, before the model values
                // that index them are loaded.
                YB_Init_GeneralSensor_GeneralUnit();
                YB_Init_GeneralSensor_SensorAddress();
                YB_Init_GeneralSensor_SensorType();
                OnInitGeneralSensorStyle();
                InitSensorFontName();
                InitBroderDisplayEffects();

                updating = true;
                // Maxima are set before the values below, because assigning a NumericUpDown value
                // above its Maximum throws.
                this.numUpDownX.Maximum = screenInfo.Obj.w;
                this.numUpDownY.Maximum = screenInfo.Obj.h;
                this.numUpDownW.Maximum = screenInfo.Obj.w;
                this.numUpDownH.Maximum = screenInfo.Obj.h;
                // An area that no longer fits is reset. For example, x 100 and w 64 on a 128-wide
                // screen gives 164 > 128, so x becomes 0 and w becomes 128. The height check works
                // the same way.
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

                updating = true;
                // Setting the name raises OnNameTextChange, which ignores updating, so it writes
                // the same name back and renames the selected tree node.
                this.txtBoxName.Text = sensorType.name;
                this.numUpDownX.Value = sensorType.x;
                this.numUpDownY.Value = sensorType.y;
                this.numUpDownW.Value = sensorType.w;
                this.numUpDownH.Value = sensorType.h;
                updating = true;
                chkBoxCustomText.Checked = FormPublicMethod.OnConvertStringToBool(Convert.ToString(sensorType.dispaly_fixed_text));
                tbSensorCustomText.Text = sensorType.fixed_text;
                this.colorComboBoxNormal.SelectColor = Alrerel.Utils.Helper.GlobalHelper.OnConvertStringToColor(sensorType.normal_color);
                // The stored font name is matched to a system font entry; when nothing matches,
                // the first font is selected and its name is written back into the model.
                SystemFontsInfo sysFont = FormPublicMethod.OnGetSystemPathForFontName(sensorType.font);
                this.comboBoxFont.SelectedItem = sysFont;
                if (this.comboBoxFont.SelectedIndex < 0)
                {
                    this.comboBoxFont.SelectedIndex = 0;
                }
                sensorType.font = this.comboBoxFont.SelectedItem.ToString();
                numUpDownFontSize.Value = sensorType.font_size;
                fontBold = FormPublicMethod.OnConvertInt32ToBool(sensorType.font_bold);
                fontItalic = FormPublicMethod.OnConvertInt32ToBool(sensorType.font_italic);
                fontUnderLine = FormPublicMethod.OnConvertInt32ToBool(sensorType.font_underline);
                // SelectedItem for a missing entry leaves the selection unchanged, while a
                // SelectedIndex beyond the list throws and ends Config in the outer handler.
                this.comboBoxSensorAddr.SelectedItem = sensorType.sensorAddrType;
                this.comboBoxSensorType.SelectedIndex = sensorType.sensor_type;
                this.comboBoxSensorUnit.SelectedIndex = sensorType.unitType;
                // Second protocol: the correction field is relabelled, gets a ±65535 range, and
                // the unit coefficient box is hidden. Other versions: a ±5 range in whole steps,
                // with the coefficient box shown.
                if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    this.labCorrection.Text = GobalData.allcatalog.GetString("Install height");
                    this.numUpDownCorrection.Maximum = new decimal(65535);
                    this.numUpDownCorrection.Minimum = new decimal(-65535);
                    unitCofficientText.Visible = false;
                    labUnitCoefficient.Visible = false;
                }
                else
                {
                    this.labCorrection.Text = GobalData.allcatalog.GetString("correction factor");
                    this.numUpDownCorrection.Maximum = 5;
                    this.numUpDownCorrection.Minimum = -5;
                    this.numUpDownCorrection.DecimalPlaces = 0;
                    this.numUpDownCorrection.Increment = 1;
                    unitCofficientText.Visible = true;
                    labUnitCoefficient.Visible = true;
                }

                // The range was set first because assigning an out-of-range correction Value
                // throws. DecimalPlaces and Increment are then taken from the style index under
                // both protocol versions, replacing the 0 and 1 set just above. Index 0 gives a
                // step of 1/10^0 = 1; index 1 gives 1/10^1 = 0.1.
                this.skinDecimalPlaces.SelectedIndex = sensorType.significantDigits;
                this.numUpDownCorrection.Value = (decimal)sensorType.correction;
                this.numUpDownCorrection.DecimalPlaces = this.skinDecimalPlaces.SelectedIndex;
                double tempIncrement = 1 / Math.Pow(10.0, (double)this.skinDecimalPlaces.SelectedIndex);
                this.numUpDownCorrection.Increment = (decimal)tempIncrement;
                this.unitCofficientText.Text = Convert.ToString(sensorType.unitCoefficient);
                // thresh_mode selects one of the two empty condition entries added in the
                // constructor.
                this.comboBoxConditions.SelectedIndex = sensorType.thresh_mode;
                colorComboBoxThreshold.SelectColor = Alrerel.Utils.Helper.GlobalHelper.OnConvertStringToColor(sensorType.threshold_color);
                this.numUpDownLimitValue.Value = sensorType.thresh;
                // The main view's alpha control gets the model's transparency, the same value
                // OnAlphaChange divides by 100 before passing it to LedScreen.
                GobalData.MainForm.MiddleView.AlphaValue = sensorType.transparency;
                UpdateFontBtnFlatStyle();
                UpdateControlEnable();
                // Values are read back from the controls so the model matches what the controls
                // accepted.
                sensorType.significantDigits = this.skinDecimalPlaces.SelectedIndex;
                sensorType.correction = (float)this.numUpDownCorrection.Value;

                // The four border lists follow the checkbox; the speed list is adjusted again
                // below for effects 62 and 65.
                this.borderCheckBox.Checked = FormPublicMethod.OnConvertStringToBool(sensorType.broder_enable.ToString());
                this.borderStyleCmb.Enabled = this.borderCheckBox.Checked;
                this.styleSizeCmb.Enabled = this.borderCheckBox.Checked;
                this.borderSpeedCmb.Enabled = this.borderCheckBox.Checked;
                this.borderEffectsCmb.Enabled = this.borderCheckBox.Checked;
                broderNode = null;
                // The first BroderNode child whose association_panel equals the sensor's
                // unique_identifier is taken as this sensor's border.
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
                // Existing border: the first unit in its list drives the controls.
                if (broderNode != null && broderNode.Obj.broder_unit != null && broderNode.Obj.broder_unit.Count > 0)
                {
                    selectBroderUnit = broderNode.Obj.broder_unit[0];

                    // The style name is the file name without its extension, with every 'M'
                    // removed, e.g. 'M12' gives '12'. It must equal an entry of the style list, or
                    // the selection stays as it was.
                    string borderStyleName = System.IO.Path.GetFileNameWithoutExtension(selectBroderUnit.file_path);
                    this.borderStyleCmb.SelectedItem = borderStyleName.Replace("M", "");

                    string strBorderEffect = "";
                    // When flicker_grade is not 0, stored effects 62, 63 and 64 stand for indices
                    // 65, 66 and 67 (see OnBroderEffectsChanged), so they are mapped back before
                    // the name lookup. When flicker_grade is 0, the stored number is used
                    // directly.
                    if (selectBroderUnit.flicker_grade != 0)
                    {
                        if (selectBroderUnit.display_effects == 62)
                        {
                            strBorderEffect = LedshowYQ.Utils.UtiltsHelper.OnDisplayEffectIndexGetEffectName(65, 3);
                        }
                        else if (selectBroderUnit.display_effects == 63)
                        {
                            strBorderEffect = LedshowYQ.Utils.UtiltsHelper.OnDisplayEffectIndexGetEffectName(66, 3);
                        }
                        else if (selectBroderUnit.display_effects == 64)
                        {
                            strBorderEffect = LedshowYQ.Utils.UtiltsHelper.OnDisplayEffectIndexGetEffectName(67, 3);
                        }
                        else
                        {
                            strBorderEffect = LedshowYQ.Utils.UtiltsHelper.OnDisplayEffectIndexGetEffectName(selectBroderUnit.display_effects, 3);
                        }

                    }
                    else
                    {
                        strBorderEffect = LedshowYQ.Utils.UtiltsHelper.OnDisplayEffectIndexGetEffectName(selectBroderUnit.display_effects, 3);
                    }
                    this.borderEffectsCmb.SelectedItem = GobalData.allcatalog.GetString(strBorderEffect);
                    // Speed and width are stored as 1–8, and both lists hold 1–8 at indices 0–7,
                    // hence the −1; a stored 0 gives index −1, which clears the selection.
                    this.borderSpeedCmb.SelectedIndex = selectBroderUnit.display_speed - 1;
                    this.styleSizeCmb.SelectedIndex = selectBroderUnit.border_w - 1;
                    // A texture_w of 0 or less is replaced by 64, the same width used for the
                    // converted border bitmaps.
                    selectBroderUnit.texture_w = selectBroderUnit.texture_w <= 0 ? 64 : selectBroderUnit.texture_w;
                    string resource = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + this.borderStyleCmb.Text;
                    // Styles after index 15, except the last one, are locked to width 8 (index 7)
                    // with the size list disabled. With 20 styles, for example, indices 16–18 are
                    // locked and index 19 is not.
                    if (this.borderStyleCmb.SelectedIndex > 15 && this.borderStyleCmb.SelectedIndex != this.borderStyleCmb.Items.Count - 1)
                    {
                        this.styleSizeCmb.Enabled = false;
                        this.styleSizeCmb.SelectedIndex = 7;
                        selectBroderUnit.border_w = 8;
                    }
                    else
                    {
                        this.styleSizeCmb.Enabled = true;
                    }
                    // While the border is on, the speed list is disabled for stored effects 62 and
                    // 65.
                    if (this.borderCheckBox.Checked)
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
                    // Converted bitmaps are cached under image\border\convert as 'M' + style + '_'
                    // + width; style '3' at width 4 gives 'M3_4'. A missing file is created by
                    // scaling the source to 64 × width. Backslashes are swapped for the platform
                    // separator only when saving; File.Exists receives the unconverted path.
                    string convertedName = this.borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                    if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + convertedName))
                    {
                        Bitmap map = FormPublicMethod.OnConvertPicture(resource, new System.Drawing.Size(64, selectBroderUnit.border_w), 0);
                        map.Save((AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + convertedName).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                        map.Dispose();
                        map = null;
                    }
                    // SetBolder receives the converted file, while the unit's file_path keeps the
                    // source image.
                    LedScreen.SetBolder(this.screenInfo.DisplayKey, AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + convertedName, "");
                }
                else
                {
                    // No border unit yet: the defaults are style 0, effect index 2, speed index 4
                    // (speed 5) and size index 3 (width 4). They go into a new unit with a new
                    // GUID, duration 5 and texture width 64.
                    BroderUnitType broderUnit = new BroderUnitType();
                    this.borderStyleCmb.SelectedIndex = 0;
                    this.borderEffectsCmb.SelectedIndex = 2;
                    this.borderSpeedCmb.SelectedIndex = 4;
                    this.styleSizeCmb.SelectedIndex = 3;
                    string resource = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + this.borderStyleCmb.Text;
                    int si = LedshowYQ.Utils.UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.borderEffectsCmb.SelectedItem.ToString(), 3);
                    broderUnit.border_w = this.styleSizeCmb.SelectedIndex + 1;
                    broderUnit.unique_identifier = Alrerel.Utils.Helper.GlobalHelper.OnCreateGuid();
                    // Effect indices 65–67 are stored as 62–64, the same mapping
                    // OnBroderEffectsChanged uses.
                    if (si == 65)
                    {
                        broderUnit.display_effects = 62;
                    }
                    else if (si == 66)
                    {
                        broderUnit.display_effects = 63;
                    }
                    else if (si == 67)
                    {
                        broderUnit.display_effects = 64;
                    }
                    else
                    {
                        broderUnit.display_effects = si;
                    }

                    broderUnit.display_speed = this.borderSpeedCmb.SelectedIndex + 1;
                    broderUnit.duration = 5;
                    broderUnit.file_path = resource;
                    broderUnit.flickerfile_path = "";
                    broderUnit.texture_w = 64;
                    // flicker_grade is 0 for effects 62–64 and 4 for any other effect; Config
                    // relies on this rule when it reads the unit back.
                    if (si == 62 || si == 63 || si == 64)
                    {
                        broderUnit.flicker_grade = 0;
                    }
                    else
                    {
                        broderUnit.flicker_grade = 4;
                    }
                    if (this.borderCheckBox.Checked)
                    {
                        if (si == 62 || si == 65)
                        {
                            this.borderSpeedCmb.Enabled = false;
                        }
                        else
                        {
                            this.borderSpeedCmb.Enabled = true;

                        }
                    }

                    // The new unit is added to a border node only when one was found; otherwise
                    // this code keeps it only in selectBroderUnit.
                    if (broderNode != null)
                    {
                        broderNode.Obj.broder_unit.Add(broderUnit);
                    }


                    selectBroderUnit = broderUnit;

                    // path is immediately reassigned to the converted-file location, which both
                    // the cache check and AddBolderObj use.
                    string path = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + this.borderStyleCmb.Text;
                    string convertedName = this.borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                    path = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + convertedName;
                    if (!File.Exists(path))
                    {
                        Bitmap map = FormPublicMethod.OnConvertPicture(resource, new System.Drawing.Size(64, selectBroderUnit.border_w), 0);
                        map.Save(path.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                        map.Dispose();
                        map = null;
                    }
                    int borderEffect = LedshowYQ.Utils.UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.borderEffectsCmb.SelectedItem.ToString(), 3);
                    // The engine receives the raw effect index rather than the stored 62–64 form,
                    // and the speed as list index + 1 + 8, so speed 5 (index 4) is sent as 13. The
                    // last argument passes broder_enable so the new border starts on or off to
                    // match the model.
                    LedScreen.AddBolderObj(this.screenInfo.DisplayKey, pin.Obj.unique_identifier, sensorType.unique_identifier, path, "", borderEffect,
                        this.borderSpeedCmb.SelectedIndex + 1 + 8, 4, sensorNode.Obj.broder_enable);

                }
                // The native struct is rebuilt from the loaded model, and clearing updating turns
                // the control handlers on.
                this.sensorArea = LedshowYQ.Utils.UtiltsHelper.OnCreateSensorStruct(sensorNode, this.screenInfo.Obj.potocol_version);
                updating = false;
                #endregion
            }
            catch (System.Exception ex)
            {
                // Failure anywhere above still clears updating, so later edits are handled even
                // though the controls and model may be only partly loaded.
                updating = false;
                logger.ErrorFormat("Config >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 保存显示单元参数
        /// </summary>
        private void SaveToSensorType()
        {
            try
            {
                // Writes every non-border setting from the controls into the model and sends the
                // result to the engine. It returns early when a different panel type is selected
                // in the tree or a language change is under way.
                if (!(this.treePanelView.SelectedPropView is LiquidSensorView))
                {
                    return;
                }
                if (GobalData.IsChangeLanguage)
                {
                    return;
                }

                sensorType.name = this.txtBoxName.Text;

                // Position and size are accepted only as a pair. For example, x 100 and w 40 on a
                // 128-wide screen gives 140 > 128, so both controls revert to the model's x and w.
                // The vertical check works the same way.
                if (((int)this.numUpDownX.Value + (int)this.numUpDownW.Value) <= screenInfo.Obj.w)
                {
                    sensorType.x = (int)this.numUpDownX.Value;
                    sensorType.w = (int)this.numUpDownW.Value;
                }
                else
                {
                    this.numUpDownX.Value = sensorType.x;
                    this.numUpDownW.Value = sensorType.w;
                }
                if (((int)this.numUpDownY.Value + (int)this.numUpDownH.Value) <= screenInfo.Obj.h)
                {
                    sensorType.y = (int)this.numUpDownY.Value;
                    sensorType.h = (int)this.numUpDownH.Value;
                }
                else
                {
                    this.numUpDownY.Value = sensorType.y;
                    this.numUpDownH.Value = sensorType.h;
                }

                // Unit index 3 is 'None', so showUnit is 0 for it and 1 for m, cm and mm.
                if (this.comboBoxSensorUnit.SelectedIndex > 2)
                {
                    sensorType.showUnit = 0;
                }
                else
                {
                    sensorType.showUnit = 1;
                }
                sensorType.unitType = this.comboBoxSensorUnit.SelectedIndex;
                sensorType.sensorAddrType = (string)this.comboBoxSensorAddr.SelectedItem;
                sensorType.sensor_type = this.comboBoxSensorType.SelectedIndex;
                sensorType.significantDigits = this.skinDecimalPlaces.SelectedIndex;
                sensorType.correction = (float)this.numUpDownCorrection.Value;
                float unitCof;
                // Text that doesn't parse, including an empty box, leaves unitCof at 0, and that 0
                // is stored.
                float.TryParse(this.unitCofficientText.Text, out unitCof);
                sensorType.unitCoefficient = unitCof;

                sensorType.dispaly_fixed_text = FormPublicMethod.OnConvertBoolToInt32(chkBoxCustomText.Checked);

                sensorType.fixed_text = this.tbSensorCustomText.Text.Trim();
                // The fixed text and the normal value both take the colour of the Normal picker.
                sensorType.fixed_text_color = Alrerel.Utils.Helper.GlobalHelper.OnConvertColorToString(this.colorComboBoxNormal.SelectColor, "#FFFFFF");
                sensorType.normal_color = Alrerel.Utils.Helper.GlobalHelper.OnConvertColorToString(this.colorComboBoxNormal.SelectColor, "#FFFFFF");

                sensorType.thresh_mode = this.comboBoxConditions.SelectedIndex;
                sensorType.thresh = (int)this.numUpDownLimitValue.Value;
                sensorType.threshold_color =  Alrerel.Utils.Helper.GlobalHelper.OnConvertColorToString(this.colorComboBoxThreshold.SelectColor, "#FFFFFF");

                // An empty font list or no selection makes SelectedItem null; the handler below
                // logs the resulting exception, and nothing reaches the engine.
                sensorType.font = this.comboBoxFont.SelectedItem.ToString();
                sensorType.font_size = (int)numUpDownFontSize.Value;
                sensorType.font_bold = FormPublicMethod.OnConvertBoolToInt32(fontBold);
                sensorType.font_italic = FormPublicMethod.OnConvertBoolToInt32(fontItalic);
                sensorType.font_underline = FormPublicMethod.OnConvertBoolToInt32(fontUnderLine);
                UpdateFontBtnFlatStyle();
                UpdateControlEnable();
                // Marks the program unsaved, then reassigns node.Obj so the struct below is built
                // from the updated model.
                GobalData.MainForm.programSaved = false;
                sensorNode.Obj = sensorType;
                this.sensorArea = LedshowYQ.Utils.UtiltsHelper.OnCreateSensorStruct(sensorNode, screenInfo.Obj.potocol_version);

                // The struct is copied into unmanaged memory of its marshalled size, handed to the
                // engine through OnChangeRefresh, and freed right after, so the pointer is valid
                // only during that call.
                int size = Marshal.SizeOf(typeof(Alrerel.DynamicallyPre.LedAreaInfo.SensorAreaData));//求结构大小
                IntPtr ptr = Marshal.AllocHGlobal(size);//配非托管内存

                Marshal.StructureToPtr(sensorArea, ptr, false);
                OnChangeRefresh(ptr);
                Marshal.FreeHGlobal(ptr);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("SaveToSensorType >> ERROR>{0:s}", ex.Message);
            }
        }
        private void OnChangeRefresh(IntPtr ptr)
        {
            // After sending the settings, the engine is asked for the area's adjusted size, which
            // is written into the model and the W and H controls. Assigning those control values
            // raises OnLocationSizeChanged unless updating is set.
            LedScreen.ChangeSensorObj(screenInfo.DisplayKey, ptr);
            int width = sensorNode.Obj.w;
            int height = sensorNode.Obj.h;
            LedScreen.GetAdjustSize(screenInfo.DisplayKey, sensorNode.Obj.unique_identifier, ref width, ref height);
            sensorNode.Obj.w = width;
            sensorNode.Obj.h = height;
            this.numUpDownW.Value = width;
            this.numUpDownH.Value = height;
        }

        public void RefreshValue()
        {
            // Copies the model's position and size into the four controls with updating set, so
            // OnLocationSizeChanged does not echo them back to the engine; the program is marked
            // unsaved.
            GobalData.MainForm.programSaved = false;
            updating = true;
            this.numUpDownX.Value = sensorType.x;
            this.numUpDownY.Value = sensorType.y;
            this.numUpDownW.Value = sensorType.w;
            this.numUpDownH.Value = sensorType.h;
            updating = false;
        }

        /// <summary>
        /// 字体名称显示页面
        /// </summary>
        private void InitSensorFontName()
        {
            // Fills the font list from the shared GobalData.SystemFont cache. When the cache is
            // null or empty, it loads the system fonts into the cache and calls itself again to
            // add them.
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
                GobalData.SystemFont = FormPublicMethod.OnGetSystemFontName();
                InitSensorFontName();
            }
        }

        /// <summary>
        /// 初始化常规传感器获取方式
        /// </summary>
        private void YB_Init_GeneralSensor_SensorAddress()
        {
            // Only one interface entry exists, so in Config a stored sensorAddrType that differs
            // from this translated text selects nothing.
            this.comboBoxSensorAddr.Items.Clear();
            string sensorAddr = GobalData.allcatalog.GetString("On board");

            this.comboBoxSensorAddr.Items.Add(sensorAddr);
        }

        /// <summary>
        /// 初始化常规传感器类型
        /// </summary>
        private void YB_Init_GeneralSensor_SensorType()
        {
            this.comboBoxSensorType.Items.Clear();
            // The type text passes through the catalog twice, once here and again when it is
            // added; only index 0 exists.
            string sensorType = GobalData.allcatalog.GetString("BX-SW1");

            this.comboBoxSensorType.Items.Add(GobalData.allcatalog.GetString(sensorType));
        }

        /// <summary>
        /// 初始化常规传感器单位
        /// </summary>
        private void YB_Init_GeneralSensor_GeneralUnit()
        {
            // This order defines the stored unitType: 0 m, 1 cm, 2 mm, 3 None. OnUnitChanged and
            // SaveToSensorType rely on these indices.
            this.comboBoxSensorUnit.Items.Clear();
            this.comboBoxSensorUnit.Items.Add("m");
            this.comboBoxSensorUnit.Items.Add("cm");
            this.comboBoxSensorUnit.Items.Add("mm");
            this.comboBoxSensorUnit.Items.Add(GobalData.allcatalog.GetString("None"));

        }

        /// <summary>
        /// 初始化常规传感器显示风格
        /// </summary>
        private void OnInitGeneralSensorStyle()
        {
            // The selected index, 0 for integer and 1 for float, serves both as significantDigits
            // and as the correction field's decimal place count.
            this.skinDecimalPlaces.Items.Clear();
            this.skinDecimalPlaces.Items.Add(GobalData.allcatalog.GetString("Interger"));
            this.skinDecimalPlaces.Items.Add(GobalData.allcatalog.GetString("Float"));
        }

        /// <summary>
        /// 初始化常规传感器阀值条件
        /// </summary>
        private void YB_Init_GeneralSensor_Threshold()
        {
            // Two empty entries; the selected index is stored as thresh_mode, and the designer
            // makes this list owner-drawn.
            this.comboBoxConditions.Items.Clear();
            this.comboBoxConditions.Items.Add("");
            this.comboBoxConditions.Items.Add("");
        }

        private void UpdateFontBtnFlatStyle()
        {
            // Standard style shows a font style as on, and Flat shows it as off.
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

        private void UpdateControlEnable()
        {
            // The custom text box is editable only while its checkbox is ticked.
            this.tbSensorCustomText.Enabled = this.chkBoxCustomText.Checked;
        }

        #region 各个控件事件

        /// <summary>
        /// 对话框更改保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLocationSizeChanged(object sender, EventArgs e)
        {
            try
            {
                // Ignored while code sets values or while the language is changing.
                if (updating || GobalData.IsChangeLanguage)
                {
                    return;
                }
                // Same pairwise bounds rule as SaveToSensorType: a pair that would pass the screen
                // edge reverts to the model's values.
                if (((int)this.numUpDownX.Value + (int)this.numUpDownW.Value) <= screenInfo.Obj.w)
                {
                    sensorType.x = (int)this.numUpDownX.Value;
                    sensorType.w = (int)this.numUpDownW.Value;
                }
                else
                {
                    this.numUpDownX.Value = sensorType.x;
                    this.numUpDownW.Value = sensorType.w;
                }
                if (((int)this.numUpDownY.Value + (int)this.numUpDownH.Value) <= screenInfo.Obj.h)
                {
                    sensorType.y = (int)this.numUpDownY.Value;
                    sensorType.h = (int)this.numUpDownH.Value;
                }
                else
                {
                    this.numUpDownY.Value = sensorType.y;
                    this.numUpDownH.Value = sensorType.h;
                }
                // MoveObj takes corners, not a size: x 10, y 0, w 32, h 16 gives (10, 0, 42, 16).
                LedScreen.MoveObj(screenInfo.DisplayKey, sensorType.x, sensorType.y, sensorType.x + sensorType.w, sensorType.y + sensorType.h);
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnLocationSizeChanged >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 地址 传感器类型 小数位数改变触发事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnControllerChanged(object sender, EventArgs e)
        {
            // Every non-location control of the sensor group funnels here, and the guard keeps
            // Config's loading from saving half-loaded values.
            if (updating) return;
            SaveToSensorType();
        }
        /// <summary>
        /// 单位变化，需要相应的修改小数点搭配的修正范围
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnUnitChanged(object sender, EventArgs e)
        {
            if (updating) return;
            try
            {
                // Second protocol: each unit sets a correction range, a decimal step and a fixed
                // coefficient. m gives ±5 and 1, cm gives ±500 and 100, mm gives ±5000 and 1000,
                // and None gives ±5 and 1.
                if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    if (this.comboBoxSensorUnit.SelectedIndex == 0)
                    {
                        this.numUpDownCorrection.Maximum = 5;
                        this.numUpDownCorrection.Minimum = -5;
                        this.numUpDownCorrection.DecimalPlaces = this.skinDecimalPlaces.SelectedIndex;
                        double tempIncrement = 1 / Math.Pow(10.0, (double)this.skinDecimalPlaces.SelectedIndex);
                        this.numUpDownCorrection.Increment = (decimal)tempIncrement;
                        sensorType.unitCoefficient = 1;
                        // Setting the coefficient text raises TextChanged, which already runs
                        // SaveToSensorType once before the explicit call at the end.
                        unitCofficientText.Text = "1";
                    }
                    else if (this.comboBoxSensorUnit.SelectedIndex == 1)
                    {
                        this.numUpDownCorrection.Maximum = 500;
                        this.numUpDownCorrection.Minimum = -500;
                        this.numUpDownCorrection.DecimalPlaces = this.skinDecimalPlaces.SelectedIndex;
                        double tempIncrement = 1 / Math.Pow(10.0, (double)this.skinDecimalPlaces.SelectedIndex);
                        this.numUpDownCorrection.Increment = (decimal)tempIncrement;
                        sensorType.unitCoefficient = 100;
                        unitCofficientText.Text = "100";
                    }
                    else if (this.comboBoxSensorUnit.SelectedIndex == 2)
                    {
                        this.numUpDownCorrection.Maximum = 5000;
                        this.numUpDownCorrection.Minimum = -5000;
                        this.numUpDownCorrection.DecimalPlaces = this.skinDecimalPlaces.SelectedIndex;
                        double tempIncrement = 1 / Math.Pow(10.0, (double)this.skinDecimalPlaces.SelectedIndex);
                        this.numUpDownCorrection.Increment = (decimal)tempIncrement;
                        sensorType.unitCoefficient = 1000;
                        unitCofficientText.Text = "1000";
                    }
                    else
                    {
                        this.numUpDownCorrection.Maximum = 5;
                        this.numUpDownCorrection.Minimum = -5;
                        this.numUpDownCorrection.DecimalPlaces = this.skinDecimalPlaces.SelectedIndex;
                        double tempIncrement = 1 / Math.Pow(10.0, (double)this.skinDecimalPlaces.SelectedIndex);
                        this.numUpDownCorrection.Increment = (decimal)tempIncrement;
                        sensorType.unitCoefficient = 1;
                        unitCofficientText.Text = "1";
                    }
                    // The range is widened to ±65535 right after, so only DecimalPlaces, Increment
                    // and the coefficient remain from the branch. Narrowing Maximum or Minimum
                    // first clamps the current value, though, so a correction of 300 becomes 5
                    // when m is chosen and stays 5.
                    this.numUpDownCorrection.Maximum = new decimal(65535);
                    this.numUpDownCorrection.Minimum = new decimal(-65535);
                }
                else
                {
                    // Other protocol versions: a fixed ±5 range in whole steps, with the
                    // coefficient left as it is.
                    this.numUpDownCorrection.Maximum = 5;
                    this.numUpDownCorrection.Minimum = -5;
                    this.numUpDownCorrection.DecimalPlaces = 0;
                    this.numUpDownCorrection.Increment = 1;
                }
                SaveToSensorType();
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("OnUnitChanged >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// 小数位数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDecimalPlacesChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                // Only the second protocol allows decimals in the correction field: index 1 gives
                // one decimal place and a step of 0.1. Other versions stay at whole steps.
                if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    this.numUpDownCorrection.DecimalPlaces = this.skinDecimalPlaces.SelectedIndex;
                    double tempIncrement = 1 / Math.Pow(10.0, (double)this.skinDecimalPlaces.SelectedIndex);
                    this.numUpDownCorrection.Increment = (decimal)tempIncrement;
                }
                else
                {
                    this.numUpDownCorrection.DecimalPlaces = 0;
                    this.numUpDownCorrection.Increment = 1;
                }
                SaveToSensorType();
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("OnDecimalPlacesChanged >> ERROR>{0:s}", ex.Message);
            }
        }

        #region 传感器控件设置事件

        private void colorComboBoxCustomerText_ColorChanged(object sender, EventArgs e)
        {
            // Wired to the Click event of both colour pickers.
            if (updating) return;
            SaveToSensorType();
        }

        /// <summary>
        /// 粗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBold_Click(object sender, EventArgs e)
        {
            // The font buttons don't check updating; each click flips its flag and saves at once.
            fontBold = !fontBold;
            SaveToSensorType();
        }

        /// <summary>
        /// 斜体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnItalic_Click(object sender, EventArgs e)
        {
            fontItalic = !fontItalic;
            SaveToSensorType();
        }

        /// <summary>
        /// 下划线
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUnderLine_Click(object sender, EventArgs e)
        {
            fontUnderLine = !fontUnderLine;
            SaveToSensorType();
        }
        #endregion

        /// <summary>
        /// 温度偏移校正值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void helperPicBox_Click(object sender, EventArgs e)
        {
            // Shows correction × 0.1^places. With style index 1 and correction 25 it reports about
            // 2.5; with index 0 it reports the correction itself.
            MessageBox.Show("修正值 = 0.1 ^ 小数点位数 * 修正系数 = 0.1 ^ " + this.skinDecimalPlaces.SelectedIndex + " * " + this.numUpDownCorrection.Value + " = " + Math.Pow(0.1, double.Parse(this.skinDecimalPlaces.SelectedIndex.ToString())) * double.Parse(this.numUpDownCorrection.Value.ToString()));
        }
        /// <summary>
        /// 透明度
        /// </summary>
        /// <param name="alpha"></param>
        internal void OnAlphaChange(int alpha)
        {

            // alpha is divided by 100.0 for the engine, so 75 becomes 0.75, while the undivided
            // value is kept in the model; there is no updating check.
            try
            {
                sensorType.transparency = alpha;
                LedScreen.ChangeAlpha(screenInfo.DisplayKey, (float)(sensorType.transparency / 100.0));
                GobalData.MainForm.programSaved = false;
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("OnAlphaChange >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 修改传感器的名称
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnNameTextChange(object sender, EventArgs e)
        {
            // Empty text from this box is ignored. The handler also runs during Config, because it
            // doesn't check updating.
            if (string.IsNullOrEmpty(txtBoxName.Text))
            {
                return;
            }

            sensorType.name = this.txtBoxName.Text;
            // Renames whichever node is currently selected in the program tree.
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
                // updating is held true while the lists' Enabled flags change, and it is reset at
                // the end or on error.
                updating = true;
                this.borderStyleCmb.Enabled = this.borderCheckBox.Checked;
                this.styleSizeCmb.Enabled = this.borderCheckBox.Checked;
                this.borderSpeedCmb.Enabled = this.borderCheckBox.Checked;
                this.borderEffectsCmb.Enabled = this.borderCheckBox.Checked;

                if (this.borderCheckBox.Checked)
                {
                    // EnableBolderObj receives 1 or 0, and broder_enable stores the same value. On
                    // enabling, speed is disabled for effects 62 and 65, as in Config.
                    LedScreen.EnableBolderObj(this.screenInfo.DisplayKey, 1);
                    sensorType.broder_enable = 1;
                    int borderEffect = LedshowYQ.Utils.UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.borderEffectsCmb.SelectedItem.ToString(), 3);
                    if (borderEffect == 62 || borderEffect == 65)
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

        private void OnBorderStyleDrawItem(System.Object sender, System.Windows.Forms.DrawItemEventArgs e)
        {
            try
            {
                // Draws the style preview from imageList at the item's index, then the style name
                // shifted right by the image width (64 px per the designer). Images and names
                // share indices because InitBorderStyle adds them together. The font is the
                // default font of a new FontDialog.
                Graphics g = e.Graphics;
                Rectangle rect = e.Bounds;
                Size imageSize = imageList.ImageSize;
                FontDialog dialog = new FontDialog();
                Font font = dialog.Font;
                if (e.Index >= 0)
                {
                    string text = (string)this.borderStyleCmb.Items[e.Index];
                    StringFormat sf = new StringFormat();
                    sf.Alignment = StringAlignment.Near;
                    if ((e.State == (DrawItemState.NoAccelerator | DrawItemState.NoFocusRect)))
                    {
                        imageList.Draw(e.Graphics, rect.Left, rect.Top, e.Index);
                        e.Graphics.DrawString(text, font, new SolidBrush(Color.Black), rect.Left + imageSize.Width, rect.Top);
                        e.DrawFocusRectangle();
                    }
                    else
                    {
                        imageList.Draw(e.Graphics, rect.Left, rect.Top, e.Index);
                        e.Graphics.DrawString(text, font, new SolidBrush(Color.Black), rect.Left + imageSize.Width, rect.Top);
                        e.DrawFocusRectangle();
                    }
                }
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("OnBorderStyleDrawItem >> ERROR>{0:s}", ex.Message);
            }
        }

        private void OnTimeFlagDrawItem(System.Object sender, System.Windows.Forms.DrawItemEventArgs e)
        {
            try
            {
                // Same drawing for comboBoxConditions using imageList1, which holds two images;
                // because the entries' text is empty, the picture at the item's index is what this
                // draws.
                Graphics g = e.Graphics;
                Rectangle rect = e.Bounds;
                Size imageSize = imageList1.ImageSize;
                FontDialog dialog = new FontDialog();
                Font font = dialog.Font;
                if (e.Index >= 0)
                {
                    string text = (string)this.comboBoxConditions.Items[e.Index];
                    StringFormat sf = new StringFormat();
                    sf.Alignment = StringAlignment.Near;
                    if ((e.State == (DrawItemState.NoAccelerator | DrawItemState.NoFocusRect)))
                    {
                        imageList1.Draw(e.Graphics, rect.Left, rect.Top, e.Index);
                        e.Graphics.DrawString(text, font, new SolidBrush(Color.Black), rect.Left + imageSize.Width, rect.Top);
                        e.DrawFocusRectangle();
                    }
                    else
                    {
                        imageList1.Draw(e.Graphics, rect.Left, rect.Top, e.Index);
                        e.Graphics.DrawString(text, font, new SolidBrush(Color.Black), rect.Left + imageSize.Width, rect.Top);
                        e.DrawFocusRectangle();
                    }
                }
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("OnBorderStyleDrawItem >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// 更改彩边样式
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
                // Applies the new style: the width lock for late styles, the cached conversion at
                // the unit's current width, then SetBolder. file_path receives the source path,
                // not the converted file.
                updating = true;
                string resource = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + this.borderStyleCmb.Text;
                // Same lock rule as in Config. Changing styleSizeCmb here does not run
                // OnBroderStyleSizeChanged, because updating is already set.
                if (this.borderStyleCmb.SelectedIndex > 15 && this.borderStyleCmb.SelectedIndex != this.borderStyleCmb.Items.Count - 1)
                {
                    this.styleSizeCmb.Enabled = false;
                    this.styleSizeCmb.SelectedIndex = 7;
                    selectBroderUnit.border_w = 8;
                }
                else
                {
                    this.styleSizeCmb.Enabled = true;
                }
                string convertedName = this.borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + convertedName))
                {
                    Bitmap map = FormPublicMethod.OnConvertPicture(resource, new System.Drawing.Size(64, selectBroderUnit.border_w), 0);
                    map.Save((AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + convertedName).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                    map.Dispose();
                    map = null;
                }
                LedScreen.SetBolder(this.screenInfo.DisplayKey, AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + convertedName, "");
                selectBroderUnit.file_path = resource;
                updating = false;
                GobalData.MainForm.programSaved = false;
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("OnBroderStyleChanged >> ERROR>{0:s}", ex.Message);
                updating = false;
            }
        }
        /// <summary>
        /// 彩边尺寸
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
                updating = true;
                // Width is index + 1, from 1 to 8. The converted bitmap for that width is created
                // if it is missing and then sent to the engine; file_path is left as it was.
                selectBroderUnit.border_w = this.styleSizeCmb.SelectedIndex + 1;

                string resource = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + this.borderStyleCmb.Text;

                string convertedName = this.borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + convertedName))
                {
                    Bitmap map = FormPublicMethod.OnConvertPicture(resource, new Size(64, selectBroderUnit.border_w), 0);
                    map.Save((AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + convertedName).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                    map.Dispose();
                    map = null;
                }
                LedScreen.SetBolder(this.screenInfo.DisplayKey, AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + convertedName, "");

                updating = false;
                GobalData.MainForm.programSaved = false;
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("OnBroderStyleSizeChanged >> ERROR>{0:s}", ex.Message);
                updating = false;
            }
        }
        /// <summary>
        /// 彩边显示效果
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
                string borderEffects = this.borderEffectsCmb.SelectedItem.ToString();
                // The engine receives the raw index and a speed of index + 1 + 8, so index 0 gives
                // 9 and index 7 gives 16. The unit stores 65, 66 and 67 as 62, 63 and 64 and keeps
                // every other index unchanged.
                int borderEffect = LedshowYQ.Utils.UtiltsHelper.OnDisplayEffectNameGetEffectIndex(borderEffects, 3);
                LedScreen.ChangeBolder(this.screenInfo.DisplayKey, this.borderSpeedCmb.SelectedIndex + 1 + 8, 4, borderEffect);
                if (borderEffect == 65)
                {
                    selectBroderUnit.display_effects = 62;
                }
                else if (borderEffect == 66)
                {
                    selectBroderUnit.display_effects = 63;
                }
                else if (borderEffect == 67)
                {
                    selectBroderUnit.display_effects = 64;
                }
                else
                {
                    selectBroderUnit.display_effects = borderEffect;
                }
                // flicker_grade is 0 for 62–64 and 4 otherwise, so a stored 62–64 with a non-zero
                // grade came from 65–67; this is how Config tells the two apart.
                if (borderEffect == 62 || borderEffect == 63 || borderEffect == 64)
                {
                    selectBroderUnit.flicker_grade = 0;
                }
                else
                {
                    selectBroderUnit.flicker_grade = 4;
                }
                if (borderEffect == 62 || borderEffect == 65)
                {
                    this.borderSpeedCmb.Enabled = false;
                }
                else
                {
                    this.borderSpeedCmb.Enabled = true;

                }
                updating = false;
                GobalData.MainForm.programSaved = false;
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("OnBroderEffectsChanged >> ERROR>{0:s}", ex.Message);
                updating = false;
            }
        }

        /// <summary>
        /// 彩边速度变化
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
                string borderEffects = this.borderEffectsCmb.SelectedItem.ToString();
                // The effect is re-read because ChangeBolder sets speed and effect together; the
                // unit stores the speed as index + 1, without the offset of 8.
                int borderEffect = LedshowYQ.Utils.UtiltsHelper.OnDisplayEffectNameGetEffectIndex(borderEffects, 3);
                LedScreen.ChangeBolder(this.screenInfo.DisplayKey, this.borderSpeedCmb.SelectedIndex + 1 + 8, 4, borderEffect);
                selectBroderUnit.display_speed = this.borderSpeedCmb.SelectedIndex + 1;
                updating = false;
                GobalData.MainForm.programSaved = false;
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("OnBroderSpeedChanged >> ERROR>{0:s}", ex.Message);
                updating = false;
            }
        }
        private void InitBroderDisplayEffects()
        {
            try
            {

                // Entries are the translated values of GobalData.BorderDisplayEffects in
                // enumeration order; the name, not the key, is later turned back into an index.
                // updating is cleared at the end, and Config raises it again right after calling
                // this.
                updating = true;
                this.borderEffectsCmb.Items.Clear();

                int key = 0;
                string effectName = "";
                foreach (var item in GobalData.BorderDisplayEffects)
                {
                    key = item.Key;
                    effectName = GobalData.allcatalog.GetString(item.Value);
                    this.borderEffectsCmb.Items.Add(effectName);
                }
                updating = false;
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("InitBroderDisplayEffects >> ERROR>{0:s}", ex.Message);

            }
        }

        /// <summary>
        /// 初始化彩边速度及尺寸
        /// </summary>
        private void InitBroderSpeed()
        {
            // Both lists hold the integers 1 to 8, so index + 1 is always the stored value.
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
        /// 初始化彩边样式
        /// </summary>
        private void InitBorderStyle()
        {
            try
            {
                // Names and preview images are added in step, so list index i matches image i for
                // OnBorderStyleDrawItem; if BroderImages is shorter, the loop throws and leaves
                // both lists partly filled.
                this.borderStyleCmb.Items.Clear();
                this.imageList.Images.Clear();
                for (int i = 0; i < GobalData.MainForm.LeftView.treePanelView.BroderStrs.Count; i++)
                {
                    this.borderStyleCmb.Items.Add(GobalData.MainForm.LeftView.treePanelView.BroderStrs[i]);
                    this.imageList.Images.Add(GobalData.BroderImages[i]);
                }
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("InitBorderStyle >> ERROR>{0:s}", ex.Message);

            }
        }

        private void colorComboBoxCustomerText_ColorChanged(object sender, YBUIDesignControl_v2.YBColorComBox.ColorChangeArgs e)
        {

        }
        #endregion

    }
}
