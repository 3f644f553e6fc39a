/*
 * Edits one weather window of an LED program and mirrors each edit to a live preview. Config loads
 * either a WeatherNode or a PictureNode, whose fields are first copied into a temporary
 * WeatherNode. It fills the country, city, district and area cascade and the font, effect and
 * border controls, then ends with one push to the preview. After that, each control handler writes
 * its value into pictureType, repeats it on pNode.Obj when a picture node is being edited, and
 * sends the change through LedScreen calls keyed by screenInfo.DisplayKey. The shared updating
 * flag mutes handlers while code sets controls, most handlers also return while
 * GobalData.IsChangeLanguage is set, and most edits mark the main form's program as unsaved.
 */
#region
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using CCWin.SkinControl;
using Alrerel.DynamicallyPre;
using Alrerel.Utils;
using LedshowYQ.Language;
using LedshowYQ.Utils;
using Alrerel.Utils.Helper;
using LedshowYQ.UtilsView;
using log4net;
using GNU.Gettext.WinForms;
using System.Data;
using System.IO;
using Ledshow.Controller;
using static Alrerel.DynamicallyPre.LedAreaInfo;
using System.Runtime.InteropServices;
using LedshowYQ.Model;
using Alrerel.Xml;
#endregion

namespace LedshowYQ.PopView
{
    /// <summary>
    /// 天气属性控制面板容器类
    /// </summary>
    public class WeatherView : UserControl
    {
        /// <summary>
        /// 树形面板视图
        /// </summary>
        public TreePanelView treePanelView;

        /// <summary>
        /// Every Revert and Localize pair in this class is given this same store, so each Revert
        /// can put back the control texts kept there before Localize translates them again.
        /// </summary>
        private readonly ObjectPropertiesStore store = new ObjectPropertiesStore();

        /// <summary>
        /// 天气节点
        /// </summary>
        private WeatherNode pictureNode;
        /// <summary>
        /// 天气属性对象
        /// </summary>
        private WeatherType pictureType;
        /// <summary>
        /// 图片节点
        /// </summary>
        private PictureNode pNode;
        /// <summary>
        /// 屏幕节点
        /// </summary>
        private ScreenNode screenInfo;

        /// <summary>
        /// 项目节点
        /// </summary>
        private ProgramInfoNode pin;
        /// <summary>
        /// 边框节点
        /// </summary>
        private BroderNode broderNode;
        /// <summary>
        /// <see cref="BroderUnitType"/>
        /// </summary>
        private BroderUnitType selectBroderUnit;
        /// <summary>
        /// <see cref="WeathterAreaData"/>
        /// </summary>
        private WeathterAreaData weatherArea;

        /******公用变量*/

        /// <summary>
        /// while连续 更新时 禁用触发
        /// </summary>
        private bool updating;

        // 字体
        /// <summary>
        /// 是否是粗体
        /// </summary>
        private bool fontBold;
        /// <summary>
        /// 是否是斜体
        /// </summary>
        private bool fontItalic;
        /// <summary>
        /// 是否包含下划线
        /// </summary>
        private bool fontUnderLine;
        /// <summary>
        /// 对齐方式
        /// </summary>
        private int fontAlignment;
        #region
        /// <summary>
        /// 天气字体窗体
        /// </summary>
        private GroupBox groupBox_weather_info;
        /// <summary>
        /// 字体大小
        /// </summary>
        private NumericUpDown numFontSize;
        /// <summary>
        /// 字体大小描述
        /// </summary>
        private Label label9;

        /// <summary>
        /// Label for the font name combo; the designer gives it the text "Font name".
        /// </summary>
        private Label label10;
        /// <summary>
        /// 城市标签描述
        /// </summary>
        private Label label_weather_city;
        /// <summary>
        /// 显示模式标签描述
        /// </summary>
        private Label label_weather_displayStyle;
        /// <summary>
        /// 数据源描述
        /// </summary>
        private Label label_weahter_dataSource;
        /// <summary>
        /// 显示信息
        /// </summary>
        private GroupBox groupBox_weather_display_info;

        private CheckBox checkBoxWind;
        private CheckBox checkBoxAirQuality;
        private CheckBox checkBoxTemperature;
        private CheckBox checkBoxIcon;
        private GroupBox groupBoxDisplayEffects;
        /// <summary>
        /// Stay time spinner, limited by the designer to 0 through 65535; its value goes to
        /// stay_time and, for a picture node, to the first item's stay_time.
        /// </summary>
        private NumericUpDown numUpDownStayTime;
        private Label labelStayTime;
        private Label labelDisplaySpeed;
        private Label labelDisplayEffects;
        private GroupBox groupBoxLocation;
        private NumericUpDown numUpDownY;
        private NumericUpDown numUpDownX;
        private Label labelH;
        private TextBox txtBoxName;
        private Label labelW;
        private Label labelY;
        private Label labelX;
        private Label labelName;
        /// <summary>
        /// numUpDownH and numUpDownW are internal rather than private, so other code in the same
        /// assembly can reach them; Config sets their maximums to the screen size before any value
        /// is assigned.
        /// </summary>
        internal NumericUpDown numUpDownH;
        internal NumericUpDown numUpDownW;
        private Label label3;
        private Label label2;
        /// <summary>
        /// Owner-drawn list of border style names. Item i is painted with image i of imageList by
        /// OnBorderStyleDrawItem, and the selected text is joined after "M" to build the border
        /// image paths.
        /// </summary>
        private ComboBox borderStyleCmb;
        /// <summary>
        /// Holds the 64 by 8 pixel border preview strips, added by InitBorderStyle in the same
        /// order as the borderStyleCmb items.
        /// </summary>
        private ImageList imageList;
        /// <summary>
        /// 字体颜色
        /// </summary>
        private LedshowYQ.Preview.ColorComBox.ColorCombox colorCmbFont;
        private GroupBox borderGroupBox;
        private CheckBox borderCheckBox;
        private SkinComboBox borderSpeedCmb;
        private SkinComboBox styleSizeCmb;
        private SkinComboBox borderEffectsCmb;
        private SkinComboBox cmbDisplayEffects;
        /// <summary>
        /// A combo, not a spinner: its items are the numbers 1 to N from InitDisplaySpeed, and the
        /// stored display_speed is SelectedIndex + 1, so index 0 means speed 1 and index 15 means
        /// speed 16.
        /// </summary>
        private SkinComboBox numUpDownDisplaySpeed;
        private SkinComboBox cmbIconSize;
        /// <summary>
        /// Lowest level of the location cascade. Its items are AreaModel objects, and
        /// OnControllerChanged reads CityID plus either Abbreviation or CityEnName from the
        /// selected one.
        /// </summary>
        private SkinComboBox areaCmd;
        private SkinComboBox cmbFontName;
        /// <summary>
        /// Middle level of the cascade: DistrictModel items under a Chinese province, or AreaModel
        /// items under a district of another country.
        /// </summary>
        private SkinComboBox districtCmd;
        /// <summary>
        /// First level under the country: AdministrativeBelongingModel items for China,
        /// DistrictModel items for every other country.
        /// </summary>
        private SkinComboBox cityCmd;
        private SkinComboBox cmbDisplayMode;
        private SkinComboBox cmbDisplayStyle;
        /// <summary>
        /// Country combo whose items are CountryModel objects; several methods compare the selected
        /// item's ToString text with "China" or "中国" to choose between the Chinese and
        /// other-country rules.
        /// </summary>
        private SkinComboBox cmbDataSource;
        private CheckBox checkBoxCity;
        private CheckBox checkBoxPM25;
        /// <summary>
        /// Editable city alias. Its TextChanged event saves the text to city_alias through
        /// OnAreaAliasNameChange, unless updating is set.
        /// </summary>
        private TextBox areaTextBox;
        private SkinComboBox tempUnitSkinComboBox;
        private ToolStrip fontToolStrip;
        private ToolStripButton blodToolStripButton;
        private ToolStripButton italicToolStripButton;
        private ToolStripButton underlineToolStripButton;
        private ToolStripButton leftToolStripButton;
        private ToolStripButton cenertToolStripButton;
        private ToolStripButton rightToolStripButton;
        /// <summary>
        /// Shows the sharing lock message while the program is shared and an empty text otherwise;
        /// Config sets it on each load.
        /// </summary>
        private Label shareProgramLabel;
        #endregion

        /// <summary>
        /// 初始化<see cref="WeatherView"/>的一个新实例
        /// </summary>
        /// <param name="treePanelView"><see cref="TreePanelView"/></param>
        public WeatherView(TreePanelView treePanelView)
        {
            // The Localizer walks the panel's controls, so InitializeComponent has to create them
            // first.
            InitializeComponent();

            // The panel is localized twice, first with the UI culture set to English and then with
            // the current language. After the second pair the texts are in the current language,
            // and the thread keeps that UI culture for the code that follows.
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
            GNU.Gettext.WinForms.Localizer.Revert(this, store);
            GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);
            // Language codes such as "zh_CN" become "zh-CN", the hyphenated form that CultureInfo
            // accepts.
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo((GobalData.CurrentLanguage.Replace('_', '-')));
            GNU.Gettext.WinForms.Localizer.Revert(this, store);
            GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);
            // updating is left true when the constructor ends, so every handler that checks it
            // returns at once until Config clears the flag just before its final
            // OnControllerChanged call.
            updating = true;
            this.treePanelView = treePanelView;
            try
            {
                updating = true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("WeatherView >> ERROR>{0:s}", ex.Message);
            }
            updating = true;
        }
        /// <summary>
        /// 配置
        /// </summary>
        /// <param name="ob">天气节点/图片节点</param>
        /// <param name="screenInfo">屏幕节点</param>
        public void Config(object ob, ScreenNode screenInfo)
        {
            // Config loads a weather node, or a picture node copied into a temporary weather node,
            // into the panel. It also clamps the stored rectangle to the screen and binds or
            // creates the border unit for the window. Control events are muted with updating until
            // the end, then one OnControllerChanged call pushes the result to the preview.
            try
            {
            #region
            /*初始化窗体面板*/
            WeatherNode node = null;
                //**判断控制面板配置对象类型
                if (ob is WeatherNode)
                {
                    // Clearing pNode makes every handler skip the picture-node write-back, so no
                    // edit reaches a picture node left over from an earlier Config call.
                    pNode = null;
                    node = (WeatherNode)ob;
                }
                else if (ob is PictureNode)
                {
                    node = null; 
                    // This local shadows the field pNode. The field is set on the next line so
                    // later handlers also write every change back to the picture node.
                    var pNode = (PictureNode)ob;
                    this.pNode = pNode;
                    var convertNode = new WeatherNode();
                    // The picture node's fields are copied one by one into a new weather node, and
                    // every edit is written back to both objects. A field added to one model but
                    // not copied here will not appear in the panel.
                    convertNode.Obj.area = pNode.Obj.area;
                    convertNode.Obj.area_id = pNode.Obj.area_id;
                    convertNode.Obj.bg_transparency = pNode.Obj.bg_transparency;
                    convertNode.Obj.city = pNode.Obj.city;
                    convertNode.Obj.city_alias = pNode.Obj.city_alias;
                    convertNode.Obj.city_enable = pNode.Obj.city_enable;
                    convertNode.Obj.comfort_index_enable =pNode.Obj.comfort_index_enable ;
                    convertNode.Obj.county = pNode.Obj.county;
                    convertNode.Obj.data_source = pNode.Obj.data_source;
                    convertNode.Obj.display_mode = pNode.Obj.display_mode;
                    convertNode.Obj.display_style = pNode.Obj.display_style;
                    convertNode.Obj.dressing_index_enable = pNode.Obj.dressing_index_enable;
                    convertNode.Obj.font = pNode.Obj.font;
                    convertNode.Obj.font_bold = pNode.Obj.font_bold;
                    convertNode.Obj.font_color = pNode.Obj.font_color;
                    convertNode.Obj.font_italic = pNode.Obj.font_italic;
                    convertNode.Obj.font_size = pNode.Obj.font_size;
                    convertNode.Obj.font_underline = pNode.Obj.font_underline;
                    convertNode.Obj.name = pNode.Obj.name;
                    convertNode.Obj.unique_identifier = pNode.Obj.unique_identifier;
                    // The converted node's window type is forced to 5 whatever the picture node
                    // held.
                    convertNode.Obj.window_type = 5;
                    convertNode.Obj.x = pNode.Obj.x;
                    convertNode.Obj.y = pNode.Obj.y;
                    convertNode.Obj.w = pNode.Obj.w;
                    convertNode.Obj.h = pNode.Obj.h;
                    convertNode.Obj.icon_w = pNode.Obj.icon_w;
                    convertNode.Obj.icon_h = pNode.Obj.icon_h;
                    convertNode.Obj.icon_enable = pNode.Obj.icon_enable;
                    convertNode.Obj.temperature_enable = pNode.Obj.temperature_enable;
                    convertNode.Obj.weather_enable = pNode.Obj.weather_enable;
                    convertNode.Obj.weather_quality_enable = pNode.Obj.weather_quality_enable;
                    convertNode.Obj.wind_direction_enable = pNode.Obj.wind_direction_enable;
                    convertNode.Obj.comfort_index_enable = pNode.Obj.comfort_index_enable;
                    convertNode.Obj.morning_exercise_index_enable = pNode.Obj.morning_exercise_index_enable;
                    convertNode.Obj.z_order = pNode.Obj.z_order;
                    convertNode.Obj.transparency = pNode.Obj.transparency;
                    convertNode.Obj.temperature_unit = pNode.Obj.temperature_unit;
                    convertNode.Obj.broder_enable = pNode.Obj.broder_enable;
                    // Effect, speed and stay time come only from the picture node's first item, so
                    // Items must hold at least one entry. Later handlers write those values back
                    // to Items[0].
                    convertNode.Obj.display_effects = pNode.Obj.Items[0].display_effects;
                    convertNode.Obj.display_speed = pNode.Obj.Items[0].display_speed;
                    convertNode.Obj.stay_time = pNode.Obj.Items[0].stay_time;
                    // Parent is copied so that the ProgramInfoNode cast and the border lookup
                    // further down use the picture node's program.
                    convertNode.Parent = pNode.Parent;
                    node = convertNode;
                }
                // updating is raised before the combos are refilled and selected, so the
                // SelectedIndexChanged, ValueChanged and TextChanged events fired by that work
                // return without writing to the model or the preview.
                updating = true;
                logger.Info("config: "+GobalData.CurrentLanguage);
                try
                {
                    Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo((GobalData.CurrentLanguage.Replace('_', '-')));
                    GNU.Gettext.WinForms.Localizer.Revert(this, store);
                    GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);
                }
                catch (Exception ex)
                {
                    logger.ErrorFormat("Config >> ERROR>{0:s}", ex.Message);
                }
                logger.Info("config 1: " + GobalData.CurrentLanguage);
                // If ob was neither a WeatherNode nor a PictureNode, node is still null here and
                // the next lines throw. The outer catch then logs the error and clears updating,
                // leaving the panel only partly loaded.
                pictureNode = node;
                // From here on, writes go through pictureType, while OnCreateWeaterStruct and the
                // border code read pictureNode.Obj; both refer to the model of the node just
                // loaded.
                pictureType = node.Obj;
                this.screenInfo = screenInfo;
                // The node's parent is taken to be a ProgramInfoNode. Any other parent type makes
                // this cast throw, and the catch below then only logs the error.
                pin = (ProgramInfoNode)node.Parent;
                
                // The static lists are rebuilt only on first use or after a language change,
                // because they hold translated strings. IsFirstInitWeather is cleared just after
                // this block.
                if (GobalData.IsFirstInitWeather || GobalData.IsChangeLanguage)
                {
                    /*初始化边框类型*/
                    InitBorderStyle();
                    // Border speed and border width each get the items 1 to 8, and their handlers
                    // add 1 to the selected index.
                    InitBroderSpeed();
                    // A 16-item speed list is built first. The effect check further down replaces
                    // it with 4 or 16 items once the stored effect is known.
                    InitDisplaySpeed(16);
                    InitWeatherFontName();
                    InitWeatherStyle();
                    // InitBroderDisplayEffects ends by setting updating to false, so the next call
                    // runs with handlers live. Config sets updating to true again right after this
                    // block.
                    InitBroderDisplayEffects();
                    InitDisplayEffects();
                }
              
                GobalData.IsFirstInitWeather = false; 
                updating = true;

                // The country list has to be filled before cmbDataSource.SelectedItem is set and
                // cast to CountryModel further down.
                OnInitCountry(pictureType.data_source, pictureType.city);

                try
                {
                    Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo((GobalData.CurrentLanguage.Replace('_', '-')));
                    GNU.Gettext.WinForms.Localizer.Revert(this, store);
                    GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);
                }
                catch (Exception ex)
                {
                    logger.ErrorFormat("Config >> ERROR>{0:s}", ex.Message);
                }
                // The border group is shown only for protocol version 2. The border data below is
                // still loaded or created for other versions.
                if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    borderGroupBox.Visible = true;
                }
                else
                {
                    borderGroupBox.Visible = false;
                }
                // The middle view is switched to the picture preview with this panel passed in,
                // and the video preview is hidden.
                GobalData.MainForm.MiddleView.OnIsShowVideo(false, null);
                GobalData.MainForm.MiddleView.OnIsShowPictrue(true, this);
                // A shared program shows the lock message and disables the whole panel; an
                // unshared one gets an empty label and an enabled panel.
                shareProgramLabel.Text = pin.Obj.program_share ? GobalData.allcatalog.GetString("The program sharing has been locked, for editing,Please right click to cancel sharing") : "";
                Enabled = !pin.Obj.program_share;
                updating = true;
                // Each spinner's maximum is set to the screen size before its value is assigned. A
                // value above Maximum would make NumericUpDown throw.
                numUpDownX.Maximum = screenInfo.Obj.w;
                numUpDownY.Maximum = screenInfo.Obj.h;
                numUpDownW.Maximum = screenInfo.Obj.w;
                numUpDownH.Maximum = screenInfo.Obj.h;
                // A rectangle that runs past the right edge is reset to full width at x = 0. For
                // example, x=100 and w=200 on a 256-wide screen become x=0 and w=256. The picture
                // node gets the same reset.
                if (pictureType.x + pictureType.w > screenInfo.Obj.w)
                {
                    pictureType.x = 0;
                    pictureType.w = screenInfo.Obj.w;
                    if (pNode != null)
                    {
                        pNode.Obj.x = 0;
                        pNode.Obj.w = pictureType.w;
                    }
                }
                // The same reset is applied vertically: y goes to 0 and h becomes the full screen
                // height.
                if (pictureType.y + pictureType.h > this.screenInfo.Obj.h)
                {
                    pictureType.y = 0;
                    pictureType.h = this.screenInfo.Obj.h;
                    if (pNode != null)
                    {
                        pNode.Obj.y = 0;
                        pNode.Obj.h = pictureType.h;
                    }
                }
                // Setting these controls raises TextChanged and ValueChanged, but OnNameTextChange
                // and OnLocationSizeChanged return because updating is true.
                this.txtBoxName.Text = pictureType.name;
                this.numUpDownX.Value = pictureType.x;
                this.numUpDownY.Value = pictureType.y;
                this.numUpDownW.Value = pictureType.w;
                this.numUpDownH.Value = pictureType.h;

                // Mono clears the selection for an item that is not in the list, .NET keeps it: set only a listed item.
                if (this.cmbDataSource.Items.Contains((string)pictureType.data_source)) this.cmbDataSource.SelectedItem = (string)pictureType.data_source;
                // The selection is a CountryModel. Strings in the list do not match it, so this
                // depends on the selection made in OnInitCountry.
                CountryModel cl = (CountryModel)this.cmbDataSource.SelectedItem;
                // The city list is filled from the selected country, with the stored city
                // preselected when its name matches. If the country list came out empty, cl is
                // null, and OnInitCity swallows the error and leaves cityCmd empty.
                OnInitCity(cl, pictureType.city);

                // display_mode holds "0" or "1". Convert.ToInt32 turns a null string into 0, and a
                // non-numeric string throws into the outer catch.
                this.cmbDisplayMode.SelectedIndex = System.Convert.ToInt32(pictureType.display_mode);
                // If the stored city is not in the list, the first entry is chosen and written
                // back to both nodes. That keeps the saved data in step with what the panel shows.
                if (this.cityCmd.SelectedItem == null || cityCmd.SelectedItem.ToString().Equals(pictureType.city))
                {
                    if (this.cityCmd.Items.Contains(pictureType.city)) this.cityCmd.SelectedItem = pictureType.city;
                    if (cityCmd.SelectedIndex < 0 && cityCmd.Items.Count > 0)
                    {
                        cityCmd.SelectedIndex = 0;
                        pictureType.city = cityCmd.SelectedItem.ToString();
                        if (pNode != null)
                        {
                            pNode.Obj.city = pictureType.city;
                        }
                    }
                }
                else
                {
                    if (this.cityCmd.Items.Contains(pictureType.city)) this.cityCmd.SelectedItem = pictureType.city;
                }
               
                // The type of the selected city item tells which level it belongs to, and that
                // decides whether the district list is filled with districts or with areas.
                if (cityCmd.SelectedItem is AdministrativeBelongingModel)
                {
                    OnInitAdministrativeBelonging((AdministrativeBelongingModel)cityCmd.SelectedItem, pictureType.county);
                }
                else if (cityCmd.SelectedItem is DistrictModel) 
                {
                    OnInitAdministrativeBelonging((DistrictModel)cityCmd.SelectedItem, pictureType.county);
                }
                 // If the stored county is missing, the first district is used. This throws when
                 // districtCmd is empty.
                 if (this.districtCmd.Items.Contains(pictureType.county)) this.districtCmd.SelectedItem = pictureType.county;
                 if (districtCmd.SelectedIndex < 0)
                   {
                       districtCmd.SelectedIndex = 0;
                   }
                    // A DistrictModel here fills areaCmd with all of its areas, while an AreaModel
                    // fills it with just that one area.
                    if (districtCmd.SelectedItem is DistrictModel)
                    {
                        OnInitAbbreviation((DistrictModel)districtCmd.SelectedItem, pictureType.area);
                    }
                    else if (districtCmd.SelectedItem is AreaModel)
                    {
                        OnInitAbbreviation((AreaModel)districtCmd.SelectedItem, pictureType.area);
                    }

                    // Areas are matched on Abbreviation. For countries other than China the stored
                    // area holds CityEnName, so this match can fail there and the first area is
                    // used instead.
                    foreach (AreaModel areaModel in areaCmd.Items)
                    {
                        if (areaModel.Abbreviation.Equals(pictureType.area))
                        {
                            this.areaCmd.SelectedItem = areaModel;
                            break;
                        }
                    }
                // If no area matched the stored value, the first listed area is selected.
                if (areaCmd.Items.Count > 0 && areaCmd.SelectedIndex < 0)
                   areaCmd.SelectedIndex = 0;

                // The stored display style and the combo index differ. Stored 3, 4 and 5 map to
                // indexes 1, 2 and 3, and any other value is used as the index directly.
                // OnControllerChanged applies the reverse mapping.
                var sS = Convert.ToInt32(pictureType.display_style);
                this.cmbDisplayStyle.SelectedIndex = sS == 3 ? 1 : (sS == 4 ? 2 : (sS == 5 ? 3 : sS));/*0常规1 3 2 4 3 5*/
                bool otherCountry = false;
                // The country is decided by its display text in English or Chinese. A country item
                // with any other text counts as another country here.
                if (this.cmbDataSource.SelectedItem.ToString().Equals("China") || this.cmbDataSource.SelectedItem.ToString().Equals("中国"))
                {
                    // While loading, wind stays enabled for every country and air quality only for
                    // China. The display style rules further down may disable both again.
                    this.checkBoxWind.Enabled = true;
                    this.checkBoxAirQuality.Enabled = true;
                    otherCountry = false;
                }
                else
                {
                    this.checkBoxWind.Enabled = true;
                    this.checkBoxAirQuality.Enabled = false;
                    otherCountry = true;
                }

                /*温度单位选择 0为 ℃ 1为°F**/
                this.tempUnitSkinComboBox.SelectedIndex = pictureType.temperature_unit;
                /*将获取到的字体设置进内存*/

                areaTextBox.Text = string.IsNullOrEmpty(pictureType.city_alias) ? pictureType.area : pictureType.city_alias;
                // When the stored font is not found on the system, a fallback from the font list
                // is chosen. Its Chinese family name is saved back to the model.
                SystemFontsInfo fI = FormPublicMethod.OnGetSystemPathForFontName(pictureType.font);
                if (fI == null)
                {
                    fI = UtiltsHelper.FontName(cmbFontName, (int)GobalData.languageTypeEnum, pictureType.font);
                    pictureType.font = fI.SysFont.FamilyChinesName;
                    if (pNode != null)
                    {
                        pNode.Obj.font = pictureType.font;
                    }
                    this.cmbFontName.SelectedItem = fI;
                }
                this.cmbFontName.SelectedItem = fI;
                // If the font selection did not take, the first font in the list is used.
                if (cmbFontName.SelectedIndex < 0)
                {
                    cmbFontName.SelectedIndex = 0;

                }
                // Index 0 is the general style with every option available. Indexes 1 and 2 keep
                // the city and PM2.5 options. Index 3 and above turn almost all options off.
                if (cmbDisplayStyle.SelectedIndex > 0 && cmbDisplayStyle.SelectedIndex <= 2)
                {
                    // For the two styled looks, the alias box follows the city box and PM2.5 is
                    // offered only for China. Icon, icon size, temperature, wind, air quality and
                    // display mode are disabled, and the font size stays editable.
                    checkBoxCity.Enabled = true;
                    areaTextBox.Enabled = checkBoxCity.Checked;
                    this.checkBoxPM25.Enabled = !otherCountry;
                    this.checkBoxAirQuality.Enabled = false;
                    checkBoxIcon.Enabled =false;
                    cmbIconSize.Enabled = false;
                    checkBoxTemperature.Enabled = false;
                    checkBoxWind.Enabled =false;
                    numFontSize.Enabled = true;
                    cmbDisplayMode.Enabled = false;
                }
                else if (cmbDisplayStyle.SelectedIndex > 2)
                {
                    checkBoxCity.Enabled = false;
                    areaTextBox.Enabled =false;
                    checkBoxAirQuality.Enabled = false;
                    checkBoxPM25.Enabled = false;
                    checkBoxIcon.Enabled = false;
                    cmbIconSize.Enabled = false;
                    checkBoxTemperature.Enabled =false;
                    checkBoxWind.Enabled = false;
                    numFontSize.Enabled = false;
                    cmbDisplayMode.Enabled = false;
                }
                else if (cmbDisplayStyle.SelectedIndex == 0)
                {
                    // Only this branch sets the Enabled state of the display info group box; the
                    // other branches switch single controls inside it.
                    groupBox_weather_display_info.Enabled = true;
                    checkBoxCity.Enabled = true;
                    areaTextBox.Enabled = checkBoxCity.Checked;
                    this.checkBoxPM25.Enabled = !otherCountry;
                    this.checkBoxAirQuality.Enabled =  !otherCountry;
                    checkBoxIcon.Enabled = true;
                    cmbIconSize.Enabled = true;
                    checkBoxTemperature.Enabled = true;
                    checkBoxWind.Enabled = true;
                    numFontSize.Enabled = true;
                    cmbDisplayMode.Enabled = true;
                 }
                //* **获取窗体天气控制面板里当前选中的文字字体
                pictureType.font = this.cmbFontName.SelectedItem.ToString();
                // The model's font has just been rewritten from the combo's selected item, so it
                // stores that item's text form even when the saved name was spelled differently.
                if (pNode != null)
                {
                    pNode.Obj.font = pictureType.font;
                }

                // numFontSize has a designer minimum of 4 and the default maximum of 100. A stored
                // size outside 4 to 100 throws here and ends the load in the outer catch.
                this.numFontSize.Value = pictureType.font_size;
                this.colorCmbFont.SelectColor = GlobalHelper.OnConvertStringToColor(pictureType.font_color);
                // These three flags hold the toggle state that the bold, italic and underline
                // click handlers flip. They are loaded here from the stored integers.
                this.fontBold = FormPublicMethod.OnConvertInt32ToBool(pictureType.font_bold);
                this.fontItalic = FormPublicMethod.OnConvertInt32ToBool(pictureType.font_italic);
                this.fontUnderLine = FormPublicMethod.OnConvertInt32ToBool(pictureType.font_underline);
                //* **控制窗体显示控制是否选中
                this.checkBoxCity.Checked = FormPublicMethod.OnConvertInt32ToBool(pictureType.city_enable);
                // The check boxes raise CheckedChanged as they are set, but
                // OnCheckBoxCheckedChanged returns because updating is still true.
                this.checkBoxIcon.Checked = FormPublicMethod.OnConvertInt32ToBool(pictureType.icon_enable);
                this.checkBoxTemperature.Checked = FormPublicMethod.OnConvertInt32ToBool(pictureType.temperature_enable);
                this.checkBoxAirQuality.Checked = FormPublicMethod.OnConvertInt32ToBool(pictureType.weather_quality_enable);
                this.checkBoxWind.Checked = FormPublicMethod.OnConvertInt32ToBool(pictureType.wind_direction_enable);
                areaTextBox.Enabled = this.checkBoxCity.Checked;

                //* 图标尺寸
                this.cmbIconSize.SelectedIndex = 0;
                // Icon size starts at the first entry, "16*16", and is matched on width only. A
                // stored icon_w of 32 selects "32*32" at index 2. An unlisted width leaves "16*16"
                // selected while the model keeps its own value.
                for (int index = 0; index < this.cmbIconSize.Items.Count; index++)
                {
                    string iconSize = (string)this.cmbIconSize.Items[index];
                    string[] str = iconSize.Split('*');
                    if (int.Parse(str[0]) == pictureType.icon_w)
                    {
                        this.cmbIconSize.SelectedIndex = index;
                        logger.Info("selecteIndex:" + index + "width :" + pictureType.icon_w);
                        break;
                    }
                }

                //* 特效
                if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second && ((pictureType.display_effects >= 3 && pictureType.display_effects <= 6) || (pictureType.display_effects >= 44 && pictureType.display_effects <= 47)))
                {
                    // With protocol 2, effects 3 to 6 and 44 to 47 get a 4-item speed list. Every
                    // other case, including all other protocols, gets 16 items through the else
                    // branch.
                    InitDisplaySpeed(4);
                    cmbDisplayEffects.Enabled = true;
                    numUpDownStayTime.Enabled = true;
                }
                else
                {
                    InitDisplaySpeed(16);
                    cmbDisplayEffects.Enabled = true;
                    numUpDownStayTime.Enabled = true;
                }
                // The effect is chosen by its translated name, which is looked up from the stored
                // effect number.
                this.cmbDisplayEffects.SelectedItem = GobalData.allcatalog.GetString(UtiltsHelper.OnDisplayEffectIndexGetEffectName(pictureType.display_effects));
                // The stored speed starts at 1 and the index starts at 0. A stored speed larger
                // than the list length throws here.
                this.numUpDownDisplaySpeed.SelectedIndex = pictureType.display_speed - 1;
                this.numUpDownStayTime.Value = pictureType.stay_time;
                // Effects 44–47 have no stay time, and effect 2 has no speed setting.
                this.numUpDownStayTime.Enabled = !(pictureType.display_effects >= 44 && pictureType.display_effects <= 47);
                this.numUpDownDisplaySpeed.Enabled = !(pictureType.display_effects == 2);
                // The stored transparency is handed to the middle view's AlphaValue.
                GobalData.MainForm.MiddleView.AlphaValue = pictureType.transparency;
                //* 更新字体显示按钮样式
                UpdateFontBtnFlatStyle();
                updating = true;
                //* 边框特效
                this.borderCheckBox.Checked = FormPublicMethod.OnConvertStringToBool(pictureNode.Obj.broder_enable.ToString());
                this.borderStyleCmb.Enabled = borderCheckBox.Checked;
                this.styleSizeCmb.Enabled = borderCheckBox.Checked;
                this.borderSpeedCmb.Enabled = borderCheckBox.Checked;
                this.borderEffectsCmb.Enabled = borderCheckBox.Checked;

                // The border linked to this window is the BroderNode child whose association_panel
                // equals the window's unique identifier. Only the first match is used.
                this.broderNode = null;
                for (int z = 0; z < pin.Children.Count; z++)
                {
                    if (pin.Children[z] is BroderNode)
                    {
                        var broderNode = (BroderNode)pin.Children[z];
                        if (broderNode.Obj.association_panel.Equals(pictureNode.Obj.unique_identifier))
                        {
                            this.broderNode = broderNode;
                            break;
                        }
                    }
                }

                // When the matching border already has units, the panel shows its first unit.
                if (broderNode != null && broderNode.Obj.broder_unit != null && broderNode.Obj.broder_unit.Count > 0)
                {
                    selectBroderUnit = broderNode.Obj.broder_unit[0];
                    string borderStyleName = Path.GetFileNameWithoutExtension(selectBroderUnit.file_path);//* 边框
                    // Border file names start with "M", and the combo lists them without it. Note
                    // that Replace removes every "M" in the name, not only the first one.
                    borderStyleCmb.SelectedItem = borderStyleName.Replace("M", "");
                    string tempStr = "";
                    // A unit with a nonzero flicker grade stores effect 62, 63 or 64. These are
                    // shown as effects 65, 66 and 67, the reverse of the mapping used when saving.
                    if (selectBroderUnit.flicker_grade != 0)
                    {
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
                    borderEffectsCmb.SelectedItem = GobalData.allcatalog.GetString(tempStr);
                    if (borderEffectsCmb.SelectedIndex < 0)
                    {
                        // If the effect name is not in the list, index 2 is used. The same default
                        // is used when a unit is created.
                        borderEffectsCmb.SelectedIndex = 2;
                    }
                    // Stored speed and width start at 1 while the combo indexes start at 0; a
                    // stored value outside 1 to 8 throws here.
                    borderSpeedCmb.SelectedIndex = selectBroderUnit.display_speed - 1;
                    styleSizeCmb.SelectedIndex = selectBroderUnit.border_w - 1;
                    // A texture width of zero or less is replaced with 64, which matches the
                    // 64-pixel-wide strip made below.
                    selectBroderUnit.texture_w = selectBroderUnit.texture_w <= 0 ? 64 :selectBroderUnit.texture_w;
                    // tempStrName is the unscaled source image for the selected style. The preview
                    // receives the scaled copy kept in the convert folder, not this file.
                    string tempStrName = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + borderStyleCmb.Text;
                    // Styles after index 15, other than the last one, have a fixed width of 8. The
                    // width combo is locked at index 7 and border_w is set to 8.
                    if ((borderStyleCmb.SelectedIndex > 15 && borderStyleCmb.SelectedIndex != borderStyleCmb.Items.Count - 1))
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
                        // Effects 62 and 65 do not use the border speed, so the speed combo is
                        // disabled for them.
                        if (selectBroderUnit.display_effects == 62 || selectBroderUnit.display_effects == 65)
                        {
                            borderSpeedCmb.Enabled = false;
                        }
                        else
                        {
                            borderSpeedCmb.Enabled = true;
                        }
                    }
                    // Scaled border strips are cached as convert\M{style}_{width}. For example,
                    // style "3" at width 4 becomes convert\M3_4. A strip is generated only when
                    // that file does not exist yet.
                    string convertedName = borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                    if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + convertedName))
                    {
                        Bitmap newBitmap = FormPublicMethod.OnConvertPicture(tempStrName, new Size(64, selectBroderUnit.border_w), 0);
                        newBitmap.Save((AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + convertedName).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                        newBitmap.Dispose();
                        newBitmap = null;
                    }
                    // The preview's border is pointed at the cached scaled strip for the current
                    // style and width.
                    LedScreen.SetBolder(screenInfo.DisplayKey, AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + convertedName, "");
                }
                else
                {
                    //* 创建
                    var unit = new BroderUnitType();
                    // No saved unit exists, so defaults are chosen: the first style, effect index
                    // 2, speed index 4 and width index 3. These assignments fire the border
                    // handlers, which return because updating is true.
                    borderStyleCmb.SelectedIndex = 0;
                    borderEffectsCmb.SelectedIndex = 2;
                    borderSpeedCmb.SelectedIndex = 4;
                    styleSizeCmb.SelectedIndex = 3;
                    string tempStrName = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + borderStyleCmb.Text;
                    int tempeffects = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.borderEffectsCmb.SelectedItem.ToString(), 3);
                    // Width index 3 gives border_w 4, and speed index 4 later gives display_speed
                    // 5.
                    unit.border_w = styleSizeCmb.SelectedIndex + 1;
                    unit.unique_identifier = GlobalHelper.OnCreateGuid();
                    // Combo effects 65, 66 and 67 are stored as 62, 63 and 64, the same mapping
                    // OnBroderEffectsChanged applies.
                    if (tempeffects == 65)
                    {
                        unit.display_effects = 62;
                    }
                    else if (tempeffects == 66)
                    {
                        unit.display_effects = 63;
                    }
                    else if (tempeffects == 67)
                    {
                        unit.display_effects = 64;
                    }
                    else
                    {
                        unit.display_effects = tempeffects;
                    }
                    unit.display_speed = borderSpeedCmb.SelectedIndex + 1;
                    // A duration of 5, an empty flicker path and a texture width of 64 are fixed
                    // defaults for a new unit.
                    unit.duration = 5;
                    unit.file_path = tempStrName;
                    unit.flickerfile_path = "";
                    unit.texture_w = 64;
                    // The flicker grade is 4 unless the combo effect itself is 62, 63 or 64, in
                    // which case it is 0.
                    if (tempeffects != 62 && tempeffects != 63
                        && tempeffects != 64)
                    {
                        unit.flicker_grade = 4;
                    }
                    else
                    {
                        unit.flicker_grade = 0;
                    }
                    if (borderCheckBox.Checked)
                    {
                        if (tempeffects == 62 || tempeffects == 65)
                        {
                            borderSpeedCmb.Enabled = false;
                        }
                        else
                        {
                            borderSpeedCmb.Enabled = true;
                        }
                    }
                    // The unit is saved into the model only when a matching border node exists;
                    // otherwise selectBroderUnit is held only by this panel.
                    if (broderNode != null)
                    {
                        broderNode.Obj.broder_unit.Add(unit);
                    }
                    selectBroderUnit = unit;
                    string newTempPath = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + borderStyleCmb.Text;
                    string convertedName = borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                    string newBitmapFileName = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + convertedName;
                    if (!File.Exists(newBitmapFileName))
                    {
                        Bitmap newBitmap = FormPublicMethod.OnConvertPicture(tempStrName, new Size(64, selectBroderUnit.border_w), 0);
                        newBitmap.Save(newBitmapFileName.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                        newBitmap.Dispose();
                        newBitmap = null;
                    }
                    int tempFffects = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(borderEffectsCmb.SelectedItem.ToString(), 3);
                    // AddBolderObj registers a new border with the preview for this program and
                    // this window. It receives the combo effect number before the 62 to 64 mapping
                    // and a speed of index + 9, so the default speed index 4 is sent as 13.
                    LedScreen.AddBolderObj(this.screenInfo.DisplayKey, pin.Obj.unique_identifier, pictureNode.Obj.unique_identifier, newBitmapFileName, "",
                    tempFffects, borderSpeedCmb.SelectedIndex + 1 + 8, 4, pictureNode.Obj.broder_enable);
                }
                // updating is cleared before the final push, because OnControllerChanged returns
                // early while it is set.
                updating = false;
                OnControllerChanged(null, null);
            }
            #endregion

            catch (Exception ex)
            {
                // Clearing updating here keeps a failed load from leaving every handler muted.
                logger.ErrorFormat("Config >> ERROR>{0:s}", ex.Message);
                updating = false;
            }
        }

        //* 刷新位置与尺寸
        /// <summary>
        /// 刷新作用域
        /// </summary>
        public void RefreshValue()
        {
            // Copies the model rectangle back into the spinners, with events muted, after the
            // window was moved somewhere else. The program is marked unsaved.
            GobalData.MainForm.programSaved = false;
            // Without muting, each spinner change would run OnLocationSizeChanged and MoveObj
            // again. A model value above a spinner's Maximum, which Config set to the screen size,
            // throws, and nothing in this method catches it.
            updating = true;
            this.numUpDownX.Value = pictureType.x;
            this.numUpDownY.Value = pictureType.y;
            this.numUpDownW.Value = pictureType.w;
            this.numUpDownH.Value = pictureType.h;
            updating = false;
        }

        #region

        /// <summary>
        /// 控制面板里面的控告控制工具发生改变后赋值
        /// </summary>
        private void OnControllerChanged(object sender, EventArgs e)
        {
            // OnControllerChanged is the shared handler. It reads the location and style combos
            // into the model, updates which controls are enabled, and sends the whole weather
            // struct to the preview.
            try
            {
                // It runs only when this panel is the selected property view, so calls made while
                // the panel is hidden or being loaded do nothing.
                if (updating || !(treePanelView.SelectedPropView is WeatherView) || GobalData.IsChangeLanguage)
                    return;
                // updating is held for the rest of this method, so setting areaTextBox.Text below
                // does not run OnAreaAliasNameChange. Both the normal path and the catch clear it.
                updating = true;
                // data_source stores the country combo's display text, while OnInitCountry matches
                // a saved value against either a country key or an English name.
                pictureType.data_source = this.cmbDataSource.Text;
                if (pNode != null)
                {
                    pNode.Obj.data_source = pictureType.data_source;
                }

                CountryModel model = (CountryModel)this.cmbDataSource.SelectedItem;//* 国家
                // If areaCmd has no selection, areaModel is null and the reads below throw; the
                // catch logs the error and clears updating.
                AreaModel areaModel = (AreaModel)areaCmd.SelectedItem;//* 地区
                // If the stored area differs from the newly selected area, the alias box is reset
                // to the new area name. If the area is unchanged, any alias the user typed is
                // kept.
                bool isDefaultAlias = true;
                // Chinese areas are keyed by Abbreviation and other areas by CityEnName. The same
                // rule decides what the area field stores.
                if (model.CodeStr.Equals("CN"))
                {
                    if (pictureType.area.Equals(areaModel.Abbreviation))
                    {
                        isDefaultAlias = false;
                    }
                    pictureType.area = areaModel.Abbreviation;
                }
                else
                {
                    if (pictureType.area.Equals(areaModel.CityEnName))
                    {
                        isDefaultAlias = false;
                    }
                    pictureType.area = areaModel.CityEnName;
                }

                pictureType.temperature_unit = tempUnitSkinComboBox.SelectedIndex;
                pictureType.area_id = areaModel.CityID;
                // county and city store the display text of the district and city combos, which
                // Config later matches against the lists.
                pictureType.county = districtCmd.Text;
                pictureType.city = cityCmd.Text;
                this.areaTextBox.Text = isDefaultAlias ? pictureType.area : areaTextBox.Text;
                pictureType.city_alias = areaTextBox.Text;
                bool otherCountry = false;
                // Here "other country" also depends on the UI language. A Chinese country with a
                // non-Chinese UI language is still handled as another country.
                if ((GobalData.languageTypeEnum == LanguageTypeEnum.SimplifiedChinese || GobalData.languageTypeEnum == LanguageTypeEnum.TraditionalChinese)
                    && (this.cmbDataSource.SelectedItem.ToString().Equals("China") || this.cmbDataSource.SelectedItem.ToString().Equals("中国")))
                {
                    otherCountry = false;
                }
                else
                {
                    otherCountry = true;
                }
              // In the other-country case, indexes 1, 2 and 3 are stored as "3", "4" and "5".
              // Otherwise only index 3 is remapped, to "5", and indexes 1 and 2 are stored as they
              // are.
              pictureType.display_style = otherCountry ? this.cmbDisplayStyle.SelectedIndex == 1 ? "3" : this.cmbDisplayStyle.SelectedIndex == 2 ? "4" : this.cmbDisplayStyle.SelectedIndex == 3 ? "5" : this.cmbDisplayStyle.SelectedIndex.ToString() : this.cmbDisplayStyle.SelectedIndex == 3 ? "5" : Convert.ToString(this.cmbDisplayStyle.SelectedIndex);
                // display_mode stores the mode index as text, "0" for single line and "1" for
                // multi-line, which Config turns back into an index.
                pictureType.display_mode = Convert.ToString(this.cmbDisplayMode.SelectedIndex);
                // The enabled-state rules for each display style are the same ones Config applies
                // when it loads a window.
                if (cmbDisplayStyle.SelectedIndex > 0 && cmbDisplayStyle.SelectedIndex <= 2)
                {
                    checkBoxCity.Enabled = true;
                    areaTextBox.Enabled = checkBoxCity.Checked;
                    this.checkBoxPM25.Enabled = !otherCountry;
                    this.checkBoxAirQuality.Enabled = false;
                    checkBoxIcon.Enabled = false;
                    cmbIconSize.Enabled = false;
                    checkBoxTemperature.Enabled = false;
                    checkBoxWind.Enabled = false;
                    numFontSize.Enabled = true;
                    cmbDisplayMode.Enabled = false;
                }
                else if (cmbDisplayStyle.SelectedIndex > 2)
                {
                    checkBoxCity.Enabled = false;
                    areaTextBox.Enabled = false;
                    checkBoxAirQuality.Enabled = false;
                    checkBoxPM25.Enabled = false;
                    checkBoxIcon.Enabled = false;
                    cmbIconSize.Enabled = false;
                    checkBoxTemperature.Enabled = false;
                    checkBoxWind.Enabled = false;
                    numFontSize.Enabled = false;
                    cmbDisplayMode.Enabled = false;
                }
                else if (cmbDisplayStyle.SelectedIndex == 0)
                {
                    groupBox_weather_display_info.Enabled = true;
                    checkBoxCity.Enabled = true;
                    areaTextBox.Enabled = checkBoxCity.Checked;
                    this.checkBoxPM25.Enabled = !otherCountry;
                    this.checkBoxAirQuality.Enabled = !otherCountry;
                    checkBoxIcon.Enabled = true;
                    cmbIconSize.Enabled = true;
                    checkBoxTemperature.Enabled = true;
                    checkBoxWind.Enabled = true;
                    numFontSize.Enabled = true;
                    cmbDisplayMode.Enabled = true;

                }

                // A picture node gets the same location, unit and style fields, so both models
                // stay in step.
                if (pNode != null)
                {
                    //* 更新一个属性
                    pNode.Obj.city = pictureType.city;
                    pNode.Obj.area = pictureType.area;
                    pNode.Obj.temperature_unit = pictureType.temperature_unit;
                    pNode.Obj.area_id = pictureType.area_id;
                    pNode.Obj.county = pictureType.county;
                    pNode.Obj.city_alias = pictureType.city_alias;
                    pNode.Obj.display_mode = pictureType.display_mode;
                    pNode.Obj.display_style = pictureType.display_style;
                }
                // The struct is built from pictureNode.Obj, so every field must already be written
                // before this line. It is marshalled into unmanaged memory only for the length of
                // the native call.
                weatherArea = UtiltsHelper.OnCreateWeaterStruct(pictureNode.Obj, otherCountry);
                // StructureToPtr is given false because the buffer is newly allocated and holds no
                // earlier structure to release.
                int strLen = Marshal.SizeOf(typeof(WeathterAreaData));
                IntPtr str = Marshal.AllocHGlobal(strLen);
                Marshal.StructureToPtr(weatherArea, str, false);
                LedScreen.ChangeWeatherObj(screenInfo.DisplayKey, str);
                // The buffer is freed right after the call, so the native side must copy the data
                // before returning. If ChangeWeatherObj throws, the buffer is never freed.
                Marshal.FreeHGlobal(str);
                updating = false; 
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                updating = false; 
                logger.ErrorFormat("OnControllerChanged >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Saves the area alias text and sends the updated weather struct to the preview. It does
        /// not set updating itself.
        /// </summary>
        private void OnAreaAliasNameChange(object sender, EventArgs e)
        {
            try
            {
                // Uses the same three guards as OnControllerChanged, including the check that this
                // panel is the selected property view.
                if (updating || !(treePanelView.SelectedPropView is WeatherView) || GobalData.IsChangeLanguage)
                    return;
                // otherCountry is decided the same way as in OnControllerChanged, because the
                // struct builder takes it as an argument.
                bool otherCountry = false;
                if ((GobalData.languageTypeEnum == LanguageTypeEnum.SimplifiedChinese || GobalData.languageTypeEnum == LanguageTypeEnum.TraditionalChinese)
                    && (this.cmbDataSource.SelectedItem.ToString().Equals("China") || this.cmbDataSource.SelectedItem.ToString().Equals("中国")))
                {
                    otherCountry = false;
                }
                else
                {
                    otherCountry = true;
                }
                pictureType.city_alias = areaTextBox.Text;
                if (pNode != null)
                {
                    pNode.Obj.city_alias = pictureType.city_alias;
                }
                weatherArea = UtiltsHelper.OnCreateWeaterStruct(pictureNode.Obj, otherCountry);
                int strLen = Marshal.SizeOf(typeof(WeathterAreaData));
                IntPtr str = Marshal.AllocHGlobal(strLen);
                Marshal.StructureToPtr(weatherArea, str, false);
                LedScreen.ChangeWeatherObj(screenInfo.DisplayKey, str);
                Marshal.FreeHGlobal(str);
                updating = false;
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                updating = false;
                logger.ErrorFormat("OnAreaAliasNameChange >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        ///数据来源发生改变
        /// </summary>
        private void OnDatasoruceChanged(object sender, EventArgs e)
        {
            try
            {
                // Changing the country rebuilds the city, district and area lists, starting from
                // the first entry at each level. The updating flag mutes the cascading
                // SelectedIndexChanged events.
                if (updating || GobalData.IsChangeLanguage)
                    return;
                // This handler does not check which property view is selected; only updating and
                // the language flag stop it.
                if (this.cmbDataSource.SelectedItem.ToString().Equals("China") || this.cmbDataSource.SelectedItem.ToString().Equals("中国"))
                {
                    this.checkBoxWind.Enabled = true;
                    this.checkBoxAirQuality.Enabled = true;
                    this.checkBoxPM25.Enabled = true;
                }
                else
                {
                    this.checkBoxWind.Enabled = true;
                    this.checkBoxAirQuality.Enabled = false;
                    // Air quality and PM2.5 are cleared as well as disabled outside China, so
                    // hidden options are not left switched on.
                    this.checkBoxAirQuality.Checked = false;
                    this.checkBoxPM25.Enabled = false;
                    this.checkBoxPM25.Checked = false;

                }
                // Until this line updating is false, so clearing the two check boxes above runs
                // OnCheckBoxCheckedChanged, which saves the flags and sends the struct with the
                // old area. If one of them was the only item shown, that handler checks it again.
                updating = true;
                CountryModel cl = (CountryModel)this.cmbDataSource.SelectedItem;
                // The country must have at least one administrative belonging with one district
                // and one area. An empty list throws here, and the error is only logged.
                OnInitCity(cl, cl.AdministrativeBelongings[0].AdministrativeBelonging);
                // At each level, index 0 is used when the list filler left nothing selected.
                if (this.cityCmd.SelectedIndex < 0)
                {
                    this.cityCmd.SelectedIndex = 0;
                }

                if (cityCmd.SelectedItem is AdministrativeBelongingModel)
                {
                    // Each level is preselected with the first entry of the country's first
                    // belonging. For other countries the district list holds areas matched on
                    // Abbreviation, so a district name matches only when an area's Abbreviation
                    // equals it; otherwise index 0 is used.
                    OnInitAdministrativeBelonging((AdministrativeBelongingModel)cityCmd.SelectedItem, cl.AdministrativeBelongings[0].Dirests[0].AdministrativeBelonging);
                }
                else if (cityCmd.SelectedItem is DistrictModel) 
                {
                    OnInitAdministrativeBelonging((DistrictModel)cityCmd.SelectedItem, cl.AdministrativeBelongings[0].Dirests[0].AdministrativeBelonging);
                }
                if (districtCmd.SelectedIndex < 0)
                {
                    districtCmd.SelectedIndex = 0;
                }
                if (districtCmd.SelectedItem is DistrictModel)
                {
                    OnInitAbbreviation((DistrictModel)districtCmd.SelectedItem, cl.AdministrativeBelongings[0].Dirests[0].Areas[0].Abbreviation);
                }
                else if(districtCmd.SelectedItem is AreaModel)
                {
                    OnInitAbbreviation((AreaModel)districtCmd.SelectedItem, cl.AdministrativeBelongings[0].Dirests[0].Areas[0].Abbreviation);
                }
                if (this.areaCmd.SelectedIndex < 0)
                {
                    this.areaCmd.SelectedIndex = 0;
                }
                updating = false;
                // After the lists are rebuilt with events muted, one call writes the new selection
                // into the model.
                OnControllerChanged(null, null);//* 控制器改变了
            }
            catch (Exception ex)
            {
                updating = false;
                logger.ErrorFormat("OnDatasoruceChanged >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 位置大小值改变
        /// </summary>
        private void OnLocationSizeChanged(object sender, EventArgs e)
        {
            // This handler has no try block and does not check the selected property view. For
            // example, on a 256-wide screen, x = 200 with w = 100 gives 300, so both horizontal
            // spinners are set back to the model values.
            if (updating || GobalData.IsChangeLanguage)
                return;
            // Each axis is checked separately. If x + w goes past the screen width, the spinners
            // are set back to the last valid model values.
            if ((int)numUpDownX.Value + (int)numUpDownW.Value <= screenInfo.Obj.w)
            {
                pictureType.x = (int)numUpDownX.Value;
                pictureType.w = (int)numUpDownW.Value;
            }
            else
            {
                // Setting Value here fires this handler again. That nested call sees valid values
                // and applies them.
                numUpDownX.Value = pictureType.x;
                numUpDownW.Value = pictureType.w;
            }
            if ((int)numUpDownY.Value + (int)numUpDownH.Value <= screenInfo.Obj.h)
            {
                pictureType.y = (int)numUpDownY.Value;
                pictureType.h = (int)numUpDownH.Value;
            }
            else
            {
                numUpDownY.Value = pictureType.y;
                numUpDownH.Value = pictureType.h;
            }

            // The picture node receives the rectangle as it stands after both axis checks.
            if (pNode != null)
            {
                pNode.Obj.x = pictureType.x;
                pNode.Obj.w = pictureType.w;
                pNode.Obj.h = pictureType.h;
                pNode.Obj.y = pictureType.y;
            }

            // The preview takes corner coordinates rather than a size. For example, x=10 and w=50
            // give a right edge of 60.
            LedScreen.MoveObj(screenInfo.DisplayKey, pictureType.x, pictureType.y, pictureType.x + pictureType.w, pictureType.y + pictureType.h);

            GobalData.MainForm.programSaved = false;
            
        }

        //* Font Style Btn Click
        /// <summary>
        /// 字体粗细按钮点击事件
        /// </summary>
        private void OnBoldClick(object sender, EventArgs e)
        {
            if (updating || GobalData.IsChangeLanguage)
                return;
            // fontBold is a local copy. It is set in Config and flipped here on every click.
            fontBold = !fontBold;
            // The toggled flag is stored in the model as an integer.
            pictureType.font_bold = FormPublicMethod.OnConvertBoolToInt32(fontBold);
            if (pNode != null)
            {
                pNode.Obj.font_bold = pictureType.font_bold;
            }
            // OnControllerChanged then re-reads the location and style combos, sends the whole
            // weather struct to the preview and marks the program unsaved.
            OnControllerChanged(null, null);
            UpdateFontBtnFlatStyle();
            GobalData.MainForm.programSaved = false;
        }
        /// <summary>
        /// 字体斜体按钮点击事件
        /// </summary>
        private void OnItalicClick(object sender, EventArgs e)
        {
            if (updating || GobalData.IsChangeLanguage)
                return;
            fontItalic = !fontItalic;
            pictureType.font_italic = FormPublicMethod.OnConvertBoolToInt32(fontItalic);
            if (pNode != null)
            {
                pNode.Obj.font_italic = pictureType.font_italic;
            }
            OnControllerChanged(null, null);
            UpdateFontBtnFlatStyle();
            GobalData.MainForm.programSaved = false;
        }
        /// <summary>
        /// 字体下划线点击方法
        /// </summary>
        private void OnUnderLineClick(object sender, EventArgs e)
        {
            if (updating || GobalData.IsChangeLanguage)
                return;
            fontUnderLine = !fontUnderLine;
            pictureType.font_underline = FormPublicMethod.OnConvertBoolToInt32(fontUnderLine);
            if (pNode != null)
            {
                pNode.Obj.font_underline = pictureType.font_underline;
            }
            OnControllerChanged(null, null);
            UpdateFontBtnFlatStyle();
            GobalData.MainForm.programSaved = false;
        }
        /// <summary>
        /// 字体左边对齐
        /// </summary>
        private void OnAlignLeftClick(object sender, EventArgs e)
        {
            if (updating || GobalData.IsChangeLanguage)
                return;
            // Alignment values are 0 for left, 1 for center and 2 for right.
            fontAlignment = 0;
            // fontAlignment is only a copy; alignment_h in the model is the value that is kept.
            pictureType.alignment_h = fontAlignment;
            if (pNode != null)
            {
                pNode.Obj.alignment_h = pictureType.alignment_h;
            }
            OnControllerChanged(null, null);
            UpdateFontBtnFlatStyle();
            // These alignment handlers clear updating at the end and leave programSaved as it is,
            // unlike the bold, italic and underline handlers.
            updating = false;
        }

        /// <summary>
        /// 字体居中对齐
        /// </summary>
        private void OnAlignCenterClick(object sender, EventArgs e)
        {
            if (updating || GobalData.IsChangeLanguage)
                return;
            fontAlignment = 1;
            pictureType.alignment_h = fontAlignment;
            if (pNode != null)
            {
                pNode.Obj.alignment_h = pictureType.alignment_h;
            }
            OnControllerChanged(null, null);
            UpdateFontBtnFlatStyle();
            updating = false;
        }

        /// <summary>
        /// 字体右边对齐
        /// </summary>
        private void OnAlignRightClick(object sender, EventArgs e)
        {
            if (updating || GobalData.IsChangeLanguage)
                return;
             fontAlignment = 2;
            pictureType.alignment_h = fontAlignment;
            if (pNode != null)
            {
                pNode.Obj.alignment_h = pictureType.alignment_h;
            }
            OnControllerChanged(null, null);
            UpdateFontBtnFlatStyle();
            updating = false;
        }

        /// <summary>
        /// 字体改变
        /// </summary>
        private void OnFontChanged(object sender, EventArgs e)
        {
            if (updating || GobalData.IsChangeLanguage)
                return;
            // The combo holds font info objects, and the model keeps their text form.
            pictureType.font = this.cmbFontName.SelectedItem.ToString();
            if (pNode != null)
            {
                pNode.Obj.font = pictureType.font;
            }
            OnControllerChanged(null, null);
            GobalData.MainForm.programSaved = false;
        }

        /// <summary>
        /// 字体大小改变
        /// </summary>
        private void OnFontSizeChanged(object sender, EventArgs e)
        {
            if (updating || GobalData.IsChangeLanguage)
                return;
            // The spinner value is a decimal and is truncated to int.
            pictureType.font_size = (int)numFontSize.Value;
            if (pNode != null)
            {
                pNode.Obj.font_size = pictureType.font_size;
            }
            OnControllerChanged(null, null);
            GobalData.MainForm.programSaved = false;
        }

        /// <summary>
        /// 字体颜色改变
        /// </summary>
        private void OnColorChanged(object sender, EventArgs e)
        {
            // This handler is wired to the color control's Click event, so it saves whatever color
            // SelectColor holds when the control is clicked.
            if (updating || GobalData.IsChangeLanguage)
                return;
            // The color is stored as a string, with "#FFFFFF" passed to the converter.
            this.pictureType.font_color = GlobalHelper.OnConvertColorToString(this.colorCmbFont.SelectColor, "#FFFFFF");
            if (pNode != null)
            {
                pNode.Obj.font_color = pictureType.font_color;
            }

            OnControllerChanged(null, null);
            GobalData.MainForm.programSaved = false;
        }

        #region 省市县选择
        /// <summary>
        /// 选择省份
        /// </summary>
        private void OnProvinceSelectedIndexChanged(object sender, EventArgs e)
        {
            // The city changed, so the district list is rebuilt with no selection kept and the
            // first district is chosen. That selection fires OnDistrictSelectedIndexChanged, which
            // rebuilds the areas.
            if (updating || GobalData.IsChangeLanguage)
                return;
            // city stores the combo's display text.
            pictureType.city = this.cityCmd.Text;
            if (pNode != null)
            {
                pNode.Obj.city = pictureType.city;
            }
            // updating is false here, so the SelectedIndex set inside
            // OnInitAdministrativeBelonging already runs OnDistrictSelectedIndexChanged.
            if (cityCmd.SelectedItem is AdministrativeBelongingModel)
            {
                OnInitAdministrativeBelonging((AdministrativeBelongingModel)cityCmd.SelectedItem, "");
            }
            else if (cityCmd.SelectedItem is DistrictModel) 
            {
                OnInitAdministrativeBelonging((DistrictModel)cityCmd.SelectedItem, "");
            }
     
            // Throws when the chosen city has no districts.
            this.districtCmd.SelectedIndex = 0;
            // This preview push follows the one already made by the district handler.
            OnControllerChanged(sender, e);

        }

        /// <summary>
        /// 选择市级地区
        /// </summary>
        private void OnDistrictSelectedIndexChanged(object sender, EventArgs e)
        {
            if (updating || GobalData.IsChangeLanguage)
                return;
            // county stores the district combo's display text.
            pictureType.county = this.districtCmd.Text;
            if (pNode != null)
            {
                pNode.Obj.county = pictureType.county;
            }
            CountryModel model = (CountryModel)this.cmbDataSource.SelectedItem;//* 国家
            if (districtCmd.SelectedItem is DistrictModel)
            {
                OnInitAbbreviation((DistrictModel)districtCmd.SelectedItem, "");
            }
            else if (districtCmd.SelectedItem is AreaModel) 
            {
                OnInitAbbreviation((AreaModel)districtCmd.SelectedItem, "");
            }
            // Throws when the chosen district has no areas.
            this.areaCmd.SelectedIndex = 0;//* 城市
            OnControllerChanged(sender, e);
        }

        #endregion
        

        #endregion

        #region Internal
        /// <summary>
        /// 透明度改变
        /// </summary>
        /// <param name="alpha"></param>
        internal void OnAlphaChange(int alpha)
        {
            try
            {
                // Called from outside this panel, it has no updating or language guard and writes
                // the value directly.
                pictureType.transparency = alpha;
                if (pNode != null)
                {
                    pNode.Obj.transparency = pictureType.transparency;
                }
                // Transparency is kept as 0–100, and the preview takes it as 0–1. For example, 80
                // becomes 0.8.
                LedScreen.ChangeAlpha(screenInfo.DisplayKey, (float)(pictureType.transparency / 100.0));

                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnAlphaChange >> ERROR>{0:s}", ex.Message);
            }
        }
        #endregion
        /// <summary>
        /// 图标尺寸改变事件
        /// </summary>
        private void OnIconSizeChanged(object sender, EventArgs e)
        {
            if (updating || GobalData.IsChangeLanguage)
                return;
            string tempSize = this.cmbIconSize.SelectedItem.ToString();
            string[] size = tempSize.Split('*');
            // Icon sizes are "W*H" strings. "32*32" sets both icon_w and icon_h to 32.
            pictureType.icon_w = int.Parse(size[0]);
            pictureType.icon_h = int.Parse(size[1]);
            if (pNode != null)
            {
                pNode.Obj.icon_w = pictureType.icon_w;
                pNode.Obj.icon_h = pictureType.icon_h;
            }

            OnControllerChanged(null, null);
            GobalData.MainForm.programSaved = false;
        }

        /// <summary>
        /// 显示显示相关
        /// </summary>
        private void OnCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            if (updating || GobalData.IsChangeLanguage)
                return;
            // At least one item must stay shown. If the last one is cleared, the box that was just
            // cleared is checked again. That fires this handler again with a valid state.
            if (!(checkBoxCity.Checked || checkBoxIcon.Checked || checkBoxTemperature.Checked || checkBoxAirQuality.Checked || checkBoxWind.Checked || checkBoxPM25.Checked))
            {
                ((CheckBox)sender).Checked = true;
            }
            // The alias box is usable only while the city item is shown.
            areaTextBox.Enabled = checkBoxCity.Checked;
            pictureType.city_enable = FormPublicMethod.OnConvertBoolToInt32(checkBoxCity.Checked);
            // The weather text is always enabled. It has no checkbox.
            pictureType.weather_enable = 1;
            pictureType.icon_enable = FormPublicMethod.OnConvertBoolToInt32(checkBoxIcon.Checked);
            pictureType.temperature_enable = FormPublicMethod.OnConvertBoolToInt32(checkBoxTemperature.Checked);
            pictureType.weather_quality_enable = FormPublicMethod.OnConvertBoolToInt32(checkBoxAirQuality.Checked);
            pictureType.wind_direction_enable = FormPublicMethod.OnConvertBoolToInt32(checkBoxWind.Checked);
            // The PM2.5 box is saved in dressing_index_enable.
            pictureType.dressing_index_enable = FormPublicMethod.OnConvertBoolToInt32(checkBoxPM25.Checked);
            // These weatherArea fields are set here, but the struct is rebuilt from the model
            // further down, so those rebuilt values are the ones sent.
            weatherArea.m_city_enable = (byte)pictureType.city_enable;
            weatherArea.m_weather_enable = (byte)pictureType.weather_enable;
            weatherArea.m_icon_enable = (byte)pictureType.icon_enable;
            weatherArea.m_temperature_enable = (byte)pictureType.temperature_enable;
            weatherArea.m_atmosphere_enable = (byte)pictureType.weather_quality_enable;
            weatherArea.m_wind_enable = (byte)pictureType.wind_direction_enable;
            // otherCountry follows the same language-and-country rule as OnControllerChanged.
            bool otherCountry = false;
            if ((GobalData.languageTypeEnum == LanguageTypeEnum.SimplifiedChinese || GobalData.languageTypeEnum == LanguageTypeEnum.TraditionalChinese)
                    && (this.cmbDataSource.SelectedItem.ToString().Equals("China") || this.cmbDataSource.SelectedItem.ToString().Equals("中国")))
            {
                otherCountry = false;
            }
            else
            {
                otherCountry = true;
            }
 
            if (pNode != null)
            {
                pNode.Obj.city_enable = pictureType.city_enable;
                pNode.Obj.weather_enable = pictureType.weather_enable;
                pNode.Obj.icon_enable = pictureType.icon_enable;
                pNode.Obj.temperature_enable = pictureType.temperature_enable;
                pNode.Obj.weather_quality_enable = pictureType.weather_quality_enable;
                pNode.Obj.wind_direction_enable = pictureType.wind_direction_enable;
                pNode.Obj.dressing_index_enable = pictureType.dressing_index_enable;
            }
            // The struct is rebuilt from the model and marshalled into a temporary unmanaged
            // buffer for one native call, as in OnControllerChanged.
            weatherArea = UtiltsHelper.OnCreateWeaterStruct(pictureNode.Obj, otherCountry);
            int strLen = Marshal.SizeOf(typeof(WeathterAreaData));
            IntPtr str = Marshal.AllocHGlobal(strLen);
            Marshal.StructureToPtr(weatherArea, str, false);
            LedScreen.ChangeWeatherObj(screenInfo.DisplayKey, str);
            Marshal.FreeHGlobal(str);
            GobalData.MainForm.programSaved = false; 
        }

        /// <summary>
        /// Runs on the same selection change as OnEffectsIndexChange. Both set
        /// numUpDownStayTime.Enabled, this one by combo index and that one by effect number.
        /// </summary>
        private void OnDisplayEffectsSelectedValueChanged(object sender, EventArgs e)
        {
            if (updating || GobalData.IsChangeLanguage)
                return;
            if (cmbDisplayEffects.Items.Count > 0)
            {
                // Effect combo indexes 2–5 have no stay time, so it is set to 0. The other indexes
                // reset it to 1. Setting Value fires OnStayTimeValueChange, which saves it.
                if (this.cmbDisplayEffects.SelectedIndex > 1 && this.cmbDisplayEffects.SelectedIndex < 6)
                {
                    this.numUpDownStayTime.Value = 0;
                    this.numUpDownStayTime.Enabled = false;
                }
                else
                {
                    this.numUpDownStayTime.Value = 1;
                    this.numUpDownStayTime.Enabled =true;
                }
            }
        }

        #region
        /// <summary>
        /// 名称文本改变
        /// </summary>
        private void OnNameTextChange(object sender, EventArgs e)
        {
            if (updating || GobalData.IsChangeLanguage)
                return;
            // An empty name is not saved, so the model keeps its last non-empty name.
            if(string.IsNullOrEmpty(txtBoxName.Text))
            {
                return;
            }
            // The selected tree node's text is set to the new name, which relies on the selected
            // node being this window.
            pictureType.name = txtBoxName.Text;
            if (pNode != null)
                pNode.Obj.name = pictureType.name;
            (GobalData.MainForm.LeftView.treePanelView.programTreeView.SelectedNode).Text = pictureType.name;
            GobalData.MainForm.programSaved = false;
        }
        #endregion

        /// <summary>
        /// 选择不同的特效
        /// </summary>
        private void OnEffectsIndexChange(object sender, EventArgs e)
        {
            try
            {
                if (updating || GobalData.IsChangeLanguage)
                    return;


                // Unlike the border lookups, no type argument is passed when the name is turned
                // back into an effect number.
                int tempDisplayEffects = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.cmbDisplayEffects.SelectedItem.ToString());

                #region 参数改变之前设置的址
                int oldowDisplayEffect = pictureType.display_effects;
                #endregion

                // The new effect is saved before the speed list is rebuilt. Rebuilding the list
                // fires OnDisplaySpeedValueChange, which reads display_effects.
                pictureType.display_effects = tempDisplayEffects;
                numUpDownStayTime.Enabled = !(tempDisplayEffects >= 44 && tempDisplayEffects <= 47);
                this.numUpDownDisplaySpeed.Enabled = tempDisplayEffects != 2;

                /*天气速度特殊处理*/
                if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    // With protocol 2, changing to an effect with 4 speeds resets the speed to 2,
                    // and changing to any other effect resets it to 16. With other protocols the
                    // speed resets to 1.
                    if ((tempDisplayEffects >= 3 && tempDisplayEffects <= 6) || (tempDisplayEffects >= 44 && tempDisplayEffects <= 47))
                    {
                        InitDisplaySpeed(4);
                        // Setting the index fires OnDisplaySpeedValueChange, which saves and sends
                        // the speed before this method sends it again below. Index 1 means speed
                        // 2.
                        numUpDownDisplaySpeed.SelectedIndex = 1;
                    }
                    else
                    {
                        InitDisplaySpeed(16);
                        // Index 15 means speed 16, the last of the 16 items.
                        numUpDownDisplaySpeed.SelectedIndex = 15;
                    }
                    pictureType.display_speed = numUpDownDisplaySpeed.SelectedIndex + 1;
                }
                else
                {
                    InitDisplaySpeed(16);
                    numUpDownDisplaySpeed.SelectedIndex = 0;
                    pictureType.display_speed =  numUpDownDisplaySpeed.SelectedIndex + 1;
                }
                
                // The preview gets the new effect number and the current stay time.
                LedScreen.ChangePicMode(screenInfo.DisplayKey, tempDisplayEffects);
                LedScreen.ChangePicStay(screenInfo.DisplayKey, pictureType.stay_time);
                #region
                if (screenInfo.Obj.potocol_version != (int)Protocol_G2.Protocol_Second)
                {
                    // With other protocols the preview speed is offset by 15, so speed 1 is sent
                    // as 16.
                    LedScreen.ChangePicSpeed(screenInfo.DisplayKey, pictureType.display_speed + 15);
                }
                else
                {
                    /*老3代 特效速度 为16速度*/
                    int tempPicSpeed = pictureType.display_speed;
                    // With protocol 2, the 4-speed effects send speeds 1–4 as 14–17. Other effects
                    // send the speed as it is.
                    if ((tempDisplayEffects >= 3 && tempDisplayEffects <= 6) || (tempDisplayEffects >= 44 && tempDisplayEffects <= 47))
                    {
                        if (pictureType.display_speed == 1)
                        {
                            tempPicSpeed = 14;
                        }
                        else if (pictureType.display_speed == 2)
                        {
                            tempPicSpeed = 15;
                        }
                        else if (pictureType.display_speed == 3)
                        {
                            tempPicSpeed = 16;
                        }
                        else if (pictureType.display_speed == 4)
                        {
                            tempPicSpeed = 17;
                        }
                    }
                    LedScreen.ChangePicSpeed(screenInfo.DisplayKey, tempPicSpeed);
                }
                #endregion

                if (pNode != null)
                {
                    // For a picture node the effect settings live in its first item, as in Config.
                    pNode.Obj.Items[0].display_effects = pictureType.display_effects;
                    pNode.Obj.Items[0].display_speed = pictureType.display_speed;
                    pNode.Obj.Items[0].stay_time = pictureType.stay_time;
                }

                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnEffectsIndexChange >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// 显示速度改变
        /// </summary>
        private void OnDisplaySpeedValueChange(object sender, EventArgs e)
        {
            // This check ignores IsChangeLanguage, unlike the other value handlers. It still runs
            // while the speed list is being rebuilt outside an update.
            if (updating)
                return;
            //* 改变内存值
            pictureType.display_speed = numUpDownDisplaySpeed.SelectedIndex + 1;
#region 发送命令
            // The speed saved just above comes from the list index; while the list is empty, the
            // index is -1 and 0 is saved.
            if (screenInfo.Obj.potocol_version != (int)Protocol_G2.Protocol_Second)
            {
                // Other protocols add 15, so speed 3 goes out as 18.
                LedScreen.ChangePicSpeed(screenInfo.DisplayKey, pictureType.display_speed + 15);
            }
            else
            {
                /*老3代 特效速度 为16速度*/
                int tempPicSpeed = pictureType.display_speed;
                // Protocol 2 uses the same 14 to 17 mapping as OnEffectsIndexChange, based on the
                // effect already stored.
                if ((pictureType.display_effects >= 3 && pictureType.display_effects <= 6) || (pictureType.display_effects >= 44 && pictureType.display_effects <= 47))
                {
                    if (pictureType.display_speed == 1)
                    {
                        tempPicSpeed = 14;
                    }
                    else if (pictureType.display_speed == 2)
                    {
                        tempPicSpeed = 15;
                    }
                    else if (pictureType.display_speed == 3)
                    {
                        tempPicSpeed = 16;
                    }
                    else if (pictureType.display_speed == 4)
                    {
                        tempPicSpeed = 17;
                    }
                }
                LedScreen.ChangePicSpeed(screenInfo.DisplayKey, tempPicSpeed);
            }
            #endregion
            if (pNode != null)
            {
                pNode.Obj.Items[0].display_effects = pictureType.display_effects;
                pNode.Obj.Items[0].display_speed = pictureType.display_speed;
                pNode.Obj.Items[0].stay_time = pictureType.stay_time;
            }
            GobalData.MainForm.programSaved = false;
        }
        /// <summary>
        /// 停留时间改变
        /// </summary>
        private void OnStayTimeValueChange(object sender, EventArgs e)
        {
            if (updating)
                return;
            //* 改变内存值
            pictureType.stay_time = (int)numUpDownStayTime.Value;
            // The stay time has just been truncated from the decimal spinner value, which the
            // designer limits to 0 to 65535. The preview and, for a picture node, the first item
            // receive it.
            LedScreen.ChangePicStay(screenInfo.DisplayKey,pictureType.stay_time);
            if (pNode != null)
            {
                pNode.Obj.Items[0].display_effects = pictureType.display_effects;
                pNode.Obj.Items[0].display_speed = pictureType.display_speed;
                pNode.Obj.Items[0].stay_time = pictureType.stay_time;
            }
            GobalData.MainForm.programSaved = false;
        }

        /// <summary>
        /// Changes the border image to the chosen style. It makes the scaled strip if it is not
        /// cached, points the preview at it and saves the source path in selectBroderUnit.
        /// </summary>
        private void OnBroderStyleChanged(object sender,EventArgs e)
        {
            try
            {
                if (updating)
                    return;
                // updating is set so that forcing styleSizeCmb to index 7 below does not also run
                // OnBroderStyleSizeChanged.
                updating = true;
                // BorderPath is the source image without the "convert" folder. It is saved as
                // file_path, and the scaled copy is sent to the preview.
                string BorderPath =AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + borderStyleCmb.Text;

                // The same fixed-width rule as in Config: styles after index 15, except the last,
                // use width 8.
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
                if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + convertedName))
                {
                    Bitmap newBitmap = FormPublicMethod.OnConvertPicture(BorderPath, new Size(64, selectBroderUnit.border_w), 0);
                    newBitmap.Save((AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + convertedName).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                    newBitmap.Dispose();
                    newBitmap = null;
                }
                LedScreen.SetBolder(screenInfo.DisplayKey, AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + convertedName, "");
               
                // file_path changes only after the preview call succeeds; if converting or saving
                // the strip fails, the catch leaves the old path.
                selectBroderUnit.file_path = BorderPath;//* 改变值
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
        /// Changes the border width. It makes the scaled strip for that width when it is not cached
        /// and points the preview at it. For example, index 2 gives border_w 3 and the file
        /// convert\M{style}_3.
        /// </summary>
        private void OnBroderStyleSizeChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                    return;
                updating = true;
                // The border width in pixels equals the combo index plus 1, so there are 8 widths
                // from 1 to 8.
                selectBroderUnit.border_w = styleSizeCmb.SelectedIndex + 1;
                // The source image path is rebuilt from the style text; file_path in the unit is
                // not changed here.
                string BorderPath =AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + borderStyleCmb.Text;
                string convertedName = borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + convertedName))
                {
                    Bitmap newBitmap = FormPublicMethod.OnConvertPicture(BorderPath, new Size(64, selectBroderUnit.border_w), 0);
                    newBitmap.Save((AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + convertedName).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                    newBitmap.Dispose();
                    newBitmap = null;
                }
                LedScreen.SetBolder(this.screenInfo.DisplayKey, AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + convertedName, "");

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
        /// Sends the chosen border effect to the preview with the current speed, then saves it in
        /// selectBroderUnit with its flicker grade and sets whether the speed combo is enabled.
        /// </summary>
        private void OnBroderEffectsChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                    return;
                updating = true;
                string tempStr = borderEffectsCmb.SelectedItem.ToString();
                int tempEffects = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(tempStr, 3);
                #region MyRegion
                // The preview is given the combo effect number before it is converted to the
                // stored 62–64 form below.
                LedScreen.ChangeBolder(screenInfo.DisplayKey, borderSpeedCmb.SelectedIndex + 1 + 8,4, tempEffects);
                #endregion
                // Effects 65, 66 and 67 are saved as 62, 63 and 64. The flicker grade is 4 for
                // every effect except 62, 63 and 64 as chosen in the combo.
                if (tempEffects == 65)
                {
                    selectBroderUnit.display_effects = 62;
                }
                else if (tempEffects == 66)
                {
                    selectBroderUnit.display_effects = 63;
                }
                else if (tempEffects == 67)
                {
                    selectBroderUnit.display_effects = 64;
                }
                else
                {
                    selectBroderUnit.display_effects = tempEffects;
                }
                if (tempEffects != 62 && tempEffects != 63
              && tempEffects != 64)
                {
                    selectBroderUnit.flicker_grade = 4;
                }
                else
                {
                    selectBroderUnit.flicker_grade = 0;
                }
                if (tempEffects == 62 || tempEffects == 65)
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
        /// Sends the new border speed to the preview with the effect re-read from its combo, then
        /// saves the speed in selectBroderUnit.
        /// </summary>
        private void OnBroderSpeedChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                    return;
                updating = true;
                string tempStr = borderEffectsCmb.SelectedItem.ToString();
                int tempEffects = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(tempStr, 3);
                // Speed is sent to the preview as index + 9, and saved as index + 1.
                LedScreen.ChangeBolder(screenInfo.DisplayKey, borderSpeedCmb.SelectedIndex + 1 + 8,4, tempEffects);
                // Speed index 0 is saved as 1 and was sent above as 9.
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
        /// 边框显示选中动画
        /// </summary>
        private void OnBorderChecked(object sender, EventArgs e)
        {
            // Turns the border on or off in both the preview and broder_enable, and enables the
            // four border combos only while the box is checked.
            try
            {
                if (updating)
                    return;
                updating =true;
                this.borderStyleCmb.Enabled = borderCheckBox.Checked;
                this.styleSizeCmb.Enabled = borderCheckBox.Checked;
                this.borderSpeedCmb.Enabled = borderCheckBox.Checked;
                this.borderEffectsCmb.Enabled = borderCheckBox.Checked;
                if (borderCheckBox.Checked)
                {
                    // The preview border and broder_enable are kept in step. The speed combo stays
                    // disabled for effects 62 and 65 even when the border is on.
                    LedScreen.EnableBolderObj(screenInfo.DisplayKey, 1);
                    // broder_enable is written on the shown node's model first and then copied to
                    // a picture node below.
                    pictureNode.Obj.broder_enable = 1;
                    int temEffects = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(borderEffectsCmb.SelectedItem.ToString(), 3);
                    if (temEffects == 62 || temEffects == 65)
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
                    pictureNode.Obj.broder_enable = 0;
                }
                
                // A picture node receives the same flag, so both models agree.
                if (pNode != null)
                    pNode.Obj.broder_enable = pictureNode.Obj.broder_enable;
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
        /// Draws each border style with its preview strip from imageList and the name to its right.
        /// imageList must have an image for every item index.
        /// </summary>
        private void OnBorderStyleDrawItem(object sender,DrawItemEventArgs e)
        {
            try
            {
                Graphics g = e.Graphics;
                Rectangle rect = e.Bounds;
                Size size = imageList.ImageSize;
                // The item text is drawn in the default font of a new FontDialog, not in the
                // combo's own font.
                FontDialog s = new FontDialog();

                Font myfont = s.Font;
                // Index -1 comes when there is no item to draw, so nothing is painted.
                if (e.Index < 0)
                {
                    return;
                }
                string text = (string)borderStyleCmb.Items[e.Index];
                StringFormat sf = new StringFormat();
                sf.Alignment = StringAlignment.Near;//* 水平
                // Both branches draw the same thing, so the item state makes no visible
                // difference.
                if (e.State == (DrawItemState.NoAccelerator | DrawItemState.NoFocusRect))
                {

                    // The strip is drawn at the item's left edge and the text starts one image
                    // width to its right; with the 64 by 8 image size, an item at x = 0 has its
                    // text at x = 64.
                    imageList.Draw(e.Graphics, rect.Left, rect.Top, e.Index);
                    e.Graphics.DrawString(
                         text,
                         myfont,
                         new SolidBrush(Color.Black),
                         rect.Left + size.Width
                               , rect.Top
                         );
                    e.DrawFocusRectangle();
                }
                else
                {
                    imageList.Draw(e.Graphics, rect.Left, rect.Top, e.Index);
                    e.Graphics.DrawString(
                       text,
                       myfont,
                       new SolidBrush(Color.Black),
                       rect.Left + size.Width
                       , rect.Top
                       );
                    e.DrawFocusRectangle();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBorderStyleDrawItem >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// 更新字体按钮状态
        /// </summary>
        #region

        private void UpdateFontBtnFlatStyle()
        {
            
        }
        #endregion
        /// <summary>
        ///绑定系统字体
        /// </summary>
        private void InitWeatherFontName()
        {
            // Fills the font list from the shared SystemFont list. If that list is empty, it is
            // loaded once and this method calls itself again. An empty result would make it
            // recurse again.
            cmbFontName.Items.Clear();
            if (GobalData.SystemFont != null &&  GobalData.SystemFont.Count > 0)
            {
                for (int i = 0; i < GobalData.SystemFont.Count; i++)
                {
                    // The items are the shared SystemFont objects themselves, so the model later
                    // stores their text form.
                    cmbFontName.Items.Add(GobalData.SystemFont[i]);
                }
            }
            else
            {
                GobalData.SystemFont = FormPublicMethod.OnGetSystemFontName();
                InitWeatherFontName();
            }
        }

        /// <summary>
        /// 显示样式
        /// </summary>
        private void InitWeatherStyle()
        {
            // The order of these four entries fixes the indexes that Config and
            // OnControllerChanged map to and from the stored styles.
            this.cmbDisplayStyle.Items.Clear();
            this.cmbDisplayStyle.Items.Add(GobalData.allcatalog.GetString("General style"));
            // The two styled entries are the translated name with 1 or 2 appended as text.
            this.cmbDisplayStyle.Items.Add(GobalData.allcatalog.GetString("Beautiful style") + 1);
            this.cmbDisplayStyle.Items.Add(GobalData.allcatalog.GetString("Beautiful style") + 2);
            this.cmbDisplayStyle.Items.Add(GobalData.allcatalog.GetString("Forecast three"));
            // Display mode index 0 is single line and index 1 is multi-line, stored as "0" and
            // "1".
            this.cmbDisplayMode.Items.Clear();
            this.cmbDisplayMode.Items.Add(GobalData.allcatalog.GetString("Single Line"));
            this.cmbDisplayMode.Items.Add(GobalData.allcatalog.GetString("Multi-line"));          
        }


        #region
        /// <summary>
        /// 初始化国家
        /// </summary>
        /// <param name="selectedText"></param>
        /// <param name="citySeletectText"></param>
        private void OnInitCountry(string selectedText, string citySeletectText)
        {
            // Errors here are swallowed without logging, leaving the country list as far as it was
            // filled.
            try
            {
                this.cmbDataSource.Items.Clear();
                int index = 0;
                int i = 0;
                // Countries with no administrative belongings are skipped. The index counts only
                // the added items, so it matches the combo index. The match is on either the key
                // or the English name.
                foreach (KeyValuePair<string, CountryModel> cl in GobalData.WeatherCountrys)
                {
                    if (cl.Value.AdministrativeBelongings.Count <= 0)
                    {
                        continue;
                    }
                    this.cmbDataSource.Items.Add(cl.Value);

                    
                    if (cl.Key.Equals(selectedText) || cl.Value.CountryEnName.Equals(selectedText))
                    {
                        index = i;
                    }
                    i++;
                }
                // With no match, index stays 0 and the first listed country is chosen. If several
                // match, the later one wins because index is overwritten. Selecting it raises
                // OnDatasoruceChanged, which returns while updating is set, as it is in Config.
                if (this.cmbDataSource.Items.Count > 0)
                {
                    this.cmbDataSource.SelectedIndex = index;
                }
            }
            catch (Exception)
            { 
            }
        }

        /// <summary>
        /// 初始化城市
        /// </summary>
        /// <param name="model"></param>
        /// <param name="selectedText"></param>
        private void OnInitCity(CountryModel model, string selectedText)
        {
            // Errors are swallowed here too; a null model leaves the list cleared and empty.
            try
            {
                this.cityCmd.Items.Clear();
                int index = 0;
                int i = 0;
                // For China the list holds provinces, as AdministrativeBelongingModel. For other
                // countries the province level is flattened and the list holds their districts
                // directly, as DistrictModel.
                if (model.CodeStr.Equals("CN"))
                {
                    //* 如果是国内只绑定省份
                    foreach (AdministrativeBelongingModel item in model.AdministrativeBelongings)
                    {
                        AdministrativeBelongingModel abm = item;
                        abm.ShowText = abm.AdministrativeBelonging;
                        this.cityCmd.Items.Add(abm);
                        if (abm.AdministrativeBelonging.Equals(selectedText))
                        {
                            index = i; 
                        }
                        i++;
                    }
                }
                else
                {
                    //* 如果是国外直接绑定级地区
                    foreach (AdministrativeBelongingModel item in model.AdministrativeBelongings)
                    {

                        AdministrativeBelongingModel abm = item;
                        abm.ShowText = abm.AdministrativeBelongingEn;
                        // For other countries, the districts of every belonging are listed in
                        // order. With two belongings holding 3 and 2 districts, the list has 5
                        // items and i runs from 0 to 4.
                        foreach (DistrictModel dis in abm.Dirests)
                        {
                            dis.ShowText = dis.AdministrativeBelongingEn;
                            this.cityCmd.Items.Add(dis);
          
                            if(dis.AdministrativeBelongingEn.Equals(selectedText))
                            {
                                index = i; 
                            }
                            i++;
                        }
                    }
                }
                // With no match, the first city is selected; selecting it raises
                // OnProvinceSelectedIndexChanged unless updating is set.
                if (this.cityCmd.Items.Count > 0)
                {
                    this.cityCmd.SelectedIndex = index;
                }
            }
            catch (Exception)
            { 
            }
        }


        /// <summary>
        /// 绑定区县
        /// </summary>
        private void OnInitAdministrativeBelonging(object model, string selectedText)
        {
            try
            {
                // Errors are swallowed; a model of any other type leaves the list empty.
                this.districtCmd.Items.Clear();
                int index = 0;
                int i = 0;
            
                // Under a province, the list holds its districts. Under a DistrictModel, the list
                // holds that district's areas.
                if (model is AdministrativeBelongingModel)
                {
                    AdministrativeBelongingModel dm = (AdministrativeBelongingModel)model;
                    foreach (DistrictModel am in dm.Dirests)
                    {
                        am.ShowText = am.AdministrativeBelonging;
                        this.districtCmd.Items.Add(am);
                        if (am.AdministrativeBelonging.Equals(selectedText))
                        {
                            index = i; 
                        }
                        i++;
                    }


                }
                else if (model is DistrictModel)
                {
                    DistrictModel dm = (DistrictModel)model;
                    // The district's own ShowText is also set to its English name.
                    dm.ShowText = dm.AdministrativeBelongingEn;
                     foreach (AreaModel am in dm.Areas)
                    {
                        am.ShowText = am.Abbreviation;
                        this.districtCmd.Items.Add(am);
                        if (am.Abbreviation.Equals(selectedText))
                        {
                            index = i;
                        }
                        i++;
                    }
                }
                // Selecting an item here raises OnDistrictSelectedIndexChanged unless updating is
                // set.
                if (this.districtCmd.Items.Count > 0)
                {
                    this.districtCmd.SelectedIndex = index;
                }

            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 获取别名
        /// </summary>
        private void OnInitAbbreviation(object model, string selectedText)
        {
            try
            {
                // Errors are swallowed here as well; a model of any other type leaves the area
                // list empty.
                this.areaCmd.Items.Clear();
                int index = 0;
                int i = 0;
                // The area list holds all of a district's areas. When an AreaModel is passed, it
                // holds only that one area.
                if (model is DistrictModel)
                {
                    DistrictModel dm = (DistrictModel)model;
                    foreach (AreaModel am in dm.Areas)
                    {
                        am.ShowText = am.Abbreviation;
                        this.areaCmd.Items.Add(am);
                        if (am.Abbreviation.Equals(selectedText))
                        {
                            index = i;
                        }
                        i++;
                    }
                }
                else if(model is AreaModel)
                {
                    AreaModel ams = (AreaModel)model;
                    ams.ShowText = ams.Abbreviation;
                    this.areaCmd.Items.Add(ams);
                }
                // For a single area, index stays 0, so that area is selected.
                if (this.areaCmd.Items.Count > 0)
                    this.areaCmd.SelectedIndex = index;
            }
            catch (Exception)
            { 
            }
        }

        /// <summary>
        /// 初始化显示效果
        /// </summary>

        private void InitDisplayEffects()
        {
            try
            {
                cmbDisplayEffects.Items.Clear();
                string DisEffects = "";//*特效
                int key = 0;
                foreach (KeyValuePair<int, string> keyt in GobalData.DisplayEffects)
                {
                    key = keyt.Key;
                    // Only effect keys 0, 2–6 and 44–47 are listed. Item positions follow that
                    // filtered order, which OnDisplayEffectsSelectedValueChanged depends on.
                    if (key != 0 && (key < 2 || key > 6) && (key < 44 || key > 47))
                    {
                        continue;
                    }
                    // Items are translated names, and OnEffectsIndexChange turns the selected name
                    // back into an effect number, so both lookups must agree.
                    DisEffects = GobalData.allcatalog.GetString(keyt.Value);
                    this.cmbDisplayEffects.Items.Add(DisEffects);//* 将文件名写入
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("InitDisplayEffects >> ERROR>{0:s}", ex.Message);
            }

        }
        /// <summary>
        /// 初始化显示速度
        /// </summary>
        public void InitDisplaySpeed(int speedLevel = 16)
        {
            // Speeds run from 1 to speedLevel. Clearing the list fires the speed handler, which
            // updating mutes only when it is set.
            this.numUpDownDisplaySpeed.Items.Clear();
            // speedLevel items are added, so InitDisplaySpeed(4) lists 1 to 4 and the default
            // lists 1 to 16.
            for (int i = 1; i <= speedLevel; i++)
            {
                this.numUpDownDisplaySpeed.Items.Add(i);
            }
        }

        /// <summary>
        /// Fills the border effect combo with the translated name of every BorderDisplayEffects
        /// entry, with no filtering. It ends with updating false even if the caller had set it.
        /// </summary>
        private void InitBroderDisplayEffects()
        {
            try
            {
                updating = true;
                this.borderEffectsCmb.Items.Clear();
                int key = 0;
                string effectName = "";
                foreach (KeyValuePair<int, string> keyt in GobalData.BorderDisplayEffects)
                {
                    key = keyt.Key;
                    effectName = GobalData.allcatalog.GetString(keyt.Value);
                    this.borderEffectsCmb.Items.Add(effectName);//* 将文件名写入
                }
                updating = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("InitBroderDisplayEffects >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Fills the border speed and border width combos; the handlers for both add 1 to the
        /// selected index.
        /// </summary>
        private void InitBroderSpeed()
        {
            this.borderSpeedCmb.Items.Clear();
            // Both the border speed and the border width offer 8 levels, from 1 to 8.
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
        /// 初始化边框样式
        /// </summary>
        private void InitBorderStyle()
        {
            try
            {
                // Style names and preview images are added in pairs so that item i draws image i.
                // If BroderImages has fewer entries than BroderStrs, the exception is logged and
                // both lists stop at that point.
                this.borderStyleCmb.Items.Clear();
                imageList.Images.Clear();
                //* 绑定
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
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The ImageList was created with this components container, so disposing the container
            // also disposes the ImageList.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WeatherView));
            this.groupBox_weather_info = new System.Windows.Forms.GroupBox();
            this.fontToolStrip = new System.Windows.Forms.ToolStrip();
            this.blodToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.italicToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.underlineToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.leftToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.cenertToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.rightToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.cmbDataSource = new CCWin.SkinControl.SkinComboBox();
            this.cmbDisplayStyle = new CCWin.SkinControl.SkinComboBox();
            this.cmbDisplayMode = new CCWin.SkinControl.SkinComboBox();
            this.districtCmd = new CCWin.SkinControl.SkinComboBox();
            this.cityCmd = new CCWin.SkinControl.SkinComboBox();
            this.cmbFontName = new CCWin.SkinControl.SkinComboBox();
            this.areaCmd = new CCWin.SkinControl.SkinComboBox();
            this.colorCmbFont = new LedshowYQ.Preview.ColorComBox.ColorCombox();
            this.numFontSize = new System.Windows.Forms.NumericUpDown();
            this.label_weather_displayStyle = new System.Windows.Forms.Label();
            this.label_weahter_dataSource = new System.Windows.Forms.Label();
            this.label_weather_city = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.areaTextBox = new System.Windows.Forms.TextBox();
            this.groupBox_weather_display_info = new System.Windows.Forms.GroupBox();
            this.checkBoxAirQuality = new System.Windows.Forms.CheckBox();
            this.tempUnitSkinComboBox = new CCWin.SkinControl.SkinComboBox();
            this.checkBoxPM25 = new System.Windows.Forms.CheckBox();
            this.cmbIconSize = new CCWin.SkinControl.SkinComboBox();
            this.checkBoxWind = new System.Windows.Forms.CheckBox();
            this.checkBoxTemperature = new System.Windows.Forms.CheckBox();
            this.checkBoxIcon = new System.Windows.Forms.CheckBox();
            this.checkBoxCity = new System.Windows.Forms.CheckBox();
            this.groupBoxDisplayEffects = new System.Windows.Forms.GroupBox();
            this.numUpDownDisplaySpeed = new CCWin.SkinControl.SkinComboBox();
            this.cmbDisplayEffects = new CCWin.SkinControl.SkinComboBox();
            this.numUpDownStayTime = new System.Windows.Forms.NumericUpDown();
            this.labelStayTime = new System.Windows.Forms.Label();
            this.labelDisplaySpeed = new System.Windows.Forms.Label();
            this.labelDisplayEffects = new System.Windows.Forms.Label();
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
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.borderStyleCmb = new System.Windows.Forms.ComboBox();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.borderGroupBox = new System.Windows.Forms.GroupBox();
            this.borderSpeedCmb = new CCWin.SkinControl.SkinComboBox();
            this.styleSizeCmb = new CCWin.SkinControl.SkinComboBox();
            this.borderEffectsCmb = new CCWin.SkinControl.SkinComboBox();
            this.borderCheckBox = new System.Windows.Forms.CheckBox();
            this.shareProgramLabel = new System.Windows.Forms.Label();
            this.groupBox_weather_info.SuspendLayout();
            this.fontToolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numFontSize)).BeginInit();
            this.groupBox_weather_display_info.SuspendLayout();
            this.groupBoxDisplayEffects.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownStayTime)).BeginInit();
            this.groupBoxLocation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownW)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownX)).BeginInit();
            this.borderGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox_weather_info
            // 
            this.groupBox_weather_info.Controls.Add(this.fontToolStrip);
            this.groupBox_weather_info.Controls.Add(this.cmbDataSource);
            this.groupBox_weather_info.Controls.Add(this.cmbDisplayStyle);
            this.groupBox_weather_info.Controls.Add(this.cmbDisplayMode);
            this.groupBox_weather_info.Controls.Add(this.districtCmd);
            this.groupBox_weather_info.Controls.Add(this.cityCmd);
            this.groupBox_weather_info.Controls.Add(this.cmbFontName);
            this.groupBox_weather_info.Controls.Add(this.areaCmd);
            this.groupBox_weather_info.Controls.Add(this.colorCmbFont);
            this.groupBox_weather_info.Controls.Add(this.numFontSize);
            this.groupBox_weather_info.Controls.Add(this.label_weather_displayStyle);
            this.groupBox_weather_info.Controls.Add(this.label_weahter_dataSource);
            this.groupBox_weather_info.Controls.Add(this.label_weather_city);
            this.groupBox_weather_info.Controls.Add(this.label9);
            this.groupBox_weather_info.Controls.Add(this.label10);
            this.groupBox_weather_info.Location = new System.Drawing.Point(125, -3);
            this.groupBox_weather_info.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox_weather_info.Name = "groupBox_weather_info";
            this.groupBox_weather_info.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox_weather_info.Size = new System.Drawing.Size(253, 168);
            this.groupBox_weather_info.TabIndex = 13;
            this.groupBox_weather_info.TabStop = false;
            // 
            // fontToolStrip
            // 
            this.fontToolStrip.AutoSize = false;
            this.fontToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.fontToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.blodToolStripButton,
            this.italicToolStripButton,
            this.underlineToolStripButton,
            this.leftToolStripButton,
            this.cenertToolStripButton,
            this.rightToolStripButton});
            this.fontToolStrip.Location = new System.Drawing.Point(171, 139);
            this.fontToolStrip.Name = "fontToolStrip";
            this.fontToolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.fontToolStrip.Size = new System.Drawing.Size(79, 25);
            this.fontToolStrip.TabIndex = 83;
            this.fontToolStrip.Text = "Font";
            // 
            // blodToolStripButton
            // 
            this.blodToolStripButton.BackColor = System.Drawing.Color.Transparent;
            this.blodToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.blodToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("blodToolStripButton.Image")));
            this.blodToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.blodToolStripButton.Name = "blodToolStripButton";
            this.blodToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.blodToolStripButton.Click += new System.EventHandler(this.OnBoldClick);
            // 
            // italicToolStripButton
            // 
            this.italicToolStripButton.BackColor = System.Drawing.Color.Transparent;
            this.italicToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.italicToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("italicToolStripButton.Image")));
            this.italicToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.italicToolStripButton.Name = "italicToolStripButton";
            this.italicToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.italicToolStripButton.Click += new System.EventHandler(this.OnItalicClick);
            // 
            // underlineToolStripButton
            // 
            this.underlineToolStripButton.BackColor = System.Drawing.Color.Transparent;
            this.underlineToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.underlineToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("underlineToolStripButton.Image")));
            this.underlineToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.underlineToolStripButton.Name = "underlineToolStripButton";
            this.underlineToolStripButton.Size = new System.Drawing.Size(23, 20);
            this.underlineToolStripButton.Click += new System.EventHandler(this.OnUnderLineClick);
            // 
            // leftToolStripButton
            // 
            this.leftToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.leftToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("leftToolStripButton.Image")));
            this.leftToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.leftToolStripButton.Name = "leftToolStripButton";
            this.leftToolStripButton.Size = new System.Drawing.Size(23, 20);
            this.leftToolStripButton.Click += new System.EventHandler(this.OnAlignLeftClick);
            // 
            // cenertToolStripButton
            // 
            this.cenertToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cenertToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("cenertToolStripButton.Image")));
            this.cenertToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cenertToolStripButton.Name = "cenertToolStripButton";
            this.cenertToolStripButton.Size = new System.Drawing.Size(23, 20);
            this.cenertToolStripButton.Click += new System.EventHandler(this.OnAlignCenterClick);
            // 
            // rightToolStripButton
            // 
            this.rightToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.rightToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("rightToolStripButton.Image")));
            this.rightToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.rightToolStripButton.Name = "rightToolStripButton";
            this.rightToolStripButton.Size = new System.Drawing.Size(23, 20);
            this.rightToolStripButton.Click += new System.EventHandler(this.OnAlignRightClick);
            // 
            // cmbDataSource
            // 
            this.cmbDataSource.BaseColor = System.Drawing.SystemColors.Control;
            this.cmbDataSource.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.cmbDataSource.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbDataSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDataSource.FormattingEnabled = true;
            this.cmbDataSource.Location = new System.Drawing.Point(6, 37);
            this.cmbDataSource.Name = "cmbDataSource";
            this.cmbDataSource.Size = new System.Drawing.Size(82, 22);
            this.cmbDataSource.TabIndex = 80;
            this.cmbDataSource.WaterText = "";
            this.cmbDataSource.SelectedIndexChanged += new System.EventHandler(this.OnDatasoruceChanged);
            // 
            // cmbDisplayStyle
            // 
            this.cmbDisplayStyle.BaseColor = System.Drawing.SystemColors.Control;
            this.cmbDisplayStyle.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.cmbDisplayStyle.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbDisplayStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDisplayStyle.FormattingEnabled = true;
            this.cmbDisplayStyle.Location = new System.Drawing.Point(94, 37);
            this.cmbDisplayStyle.Name = "cmbDisplayStyle";
            this.cmbDisplayStyle.Size = new System.Drawing.Size(78, 22);
            this.cmbDisplayStyle.TabIndex = 81;
            this.cmbDisplayStyle.WaterText = "";
            this.cmbDisplayStyle.SelectedIndexChanged += new System.EventHandler(this.OnControllerChanged);
            // 
            // cmbDisplayMode
            // 
            this.cmbDisplayMode.BaseColor = System.Drawing.SystemColors.Control;
            this.cmbDisplayMode.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.cmbDisplayMode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbDisplayMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDisplayMode.FormattingEnabled = true;
            this.cmbDisplayMode.Location = new System.Drawing.Point(177, 37);
            this.cmbDisplayMode.Name = "cmbDisplayMode";
            this.cmbDisplayMode.Size = new System.Drawing.Size(72, 22);
            this.cmbDisplayMode.TabIndex = 82;
            this.cmbDisplayMode.WaterText = "";
            this.cmbDisplayMode.SelectedIndexChanged += new System.EventHandler(this.OnControllerChanged);
            // 
            // districtCmd
            // 
            this.districtCmd.BaseColor = System.Drawing.SystemColors.Control;
            this.districtCmd.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.districtCmd.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.districtCmd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.districtCmd.FormattingEnabled = true;
            this.districtCmd.Location = new System.Drawing.Point(94, 88);
            this.districtCmd.Name = "districtCmd";
            this.districtCmd.Size = new System.Drawing.Size(77, 22);
            this.districtCmd.TabIndex = 80;
            this.districtCmd.WaterText = "";
            this.districtCmd.SelectedIndexChanged += new System.EventHandler(this.OnDistrictSelectedIndexChanged);
            // 
            // cityCmd
            // 
            this.cityCmd.BaseColor = System.Drawing.SystemColors.Control;
            this.cityCmd.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.cityCmd.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cityCmd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cityCmd.FormattingEnabled = true;
            this.cityCmd.Location = new System.Drawing.Point(6, 88);
            this.cityCmd.Name = "cityCmd";
            this.cityCmd.Size = new System.Drawing.Size(82, 22);
            this.cityCmd.TabIndex = 79;
            this.cityCmd.WaterText = "";
            this.cityCmd.SelectedIndexChanged += new System.EventHandler(this.OnProvinceSelectedIndexChanged);
            // 
            // cmbFontName
            // 
            this.cmbFontName.BaseColor = System.Drawing.SystemColors.Control;
            this.cmbFontName.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.cmbFontName.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbFontName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFontName.FormattingEnabled = true;
            this.cmbFontName.Location = new System.Drawing.Point(6, 139);
            this.cmbFontName.Name = "cmbFontName";
            this.cmbFontName.Size = new System.Drawing.Size(82, 22);
            this.cmbFontName.TabIndex = 78;
            this.cmbFontName.WaterText = "";
            this.cmbFontName.SelectedIndexChanged += new System.EventHandler(this.OnFontChanged);
            // 
            // areaCmd
            // 
            this.areaCmd.BaseColor = System.Drawing.SystemColors.Control;
            this.areaCmd.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.areaCmd.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.areaCmd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.areaCmd.FormattingEnabled = true;
            this.areaCmd.Location = new System.Drawing.Point(177, 88);
            this.areaCmd.Name = "areaCmd";
            this.areaCmd.Size = new System.Drawing.Size(72, 22);
            this.areaCmd.TabIndex = 77;
            this.areaCmd.WaterText = "";
            this.areaCmd.SelectedIndexChanged += new System.EventHandler(this.OnControllerChanged);
            // 
            // colorCmbFont
            // 
            this.colorCmbFont.BackColor = System.Drawing.Color.Black;
            this.colorCmbFont.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorCmbFont.Location = new System.Drawing.Point(142, 140);
            this.colorCmbFont.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.colorCmbFont.Name = "colorCmbFont";
            this.colorCmbFont.SelectColor = System.Drawing.Color.Black;
            this.colorCmbFont.Size = new System.Drawing.Size(25, 21);
            this.colorCmbFont.TabIndex = 54;
            this.colorCmbFont.Click += new System.EventHandler(this.OnColorChanged);
            // 
            // numFontSize
            // 
            this.numFontSize.Location = new System.Drawing.Point(94, 140);
            this.numFontSize.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.numFontSize.Minimum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numFontSize.Name = "numFontSize";
            this.numFontSize.Size = new System.Drawing.Size(42, 21);
            this.numFontSize.TabIndex = 11;
            this.numFontSize.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numFontSize.ValueChanged += new System.EventHandler(this.OnFontSizeChanged);
            // 
            // label_weather_displayStyle
            // 
            this.label_weather_displayStyle.AutoSize = true;
            this.label_weather_displayStyle.Location = new System.Drawing.Point(90, 20);
            this.label_weather_displayStyle.Name = "label_weather_displayStyle";
            this.label_weather_displayStyle.Size = new System.Drawing.Size(73, 16);
            this.label_weather_displayStyle.TabIndex = 2;
            this.label_weather_displayStyle.Text = "Display style";
            // 
            // label_weahter_dataSource
            // 
            this.label_weahter_dataSource.AutoSize = true;
            this.label_weahter_dataSource.Location = new System.Drawing.Point(3, 20);
            this.label_weahter_dataSource.Name = "label_weahter_dataSource";
            this.label_weahter_dataSource.Size = new System.Drawing.Size(50, 16);
            this.label_weahter_dataSource.TabIndex = 0;
            this.label_weahter_dataSource.Text = "Country";
            // 
            // label_weather_city
            // 
            this.label_weather_city.AutoSize = true;
            this.label_weather_city.Location = new System.Drawing.Point(3, 71);
            this.label_weather_city.Name = "label_weather_city";
            this.label_weather_city.Size = new System.Drawing.Size(28, 16);
            this.label_weather_city.TabIndex = 6;
            this.label_weather_city.Text = "City";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(91, 122);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(54, 16);
            this.label9.TabIndex = 17;
            this.label9.Text = "Font size";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(3, 122);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(64, 16);
            this.label10.TabIndex = 16;
            this.label10.Text = "Font name";
            // 
            // areaTextBox
            // 
            this.areaTextBox.Location = new System.Drawing.Point(6, 37);
            this.areaTextBox.Name = "areaTextBox";
            this.areaTextBox.Size = new System.Drawing.Size(146, 21);
            this.areaTextBox.TabIndex = 83;
            this.areaTextBox.TextChanged += new System.EventHandler(this.OnAreaAliasNameChange);
            // 
            // groupBox_weather_display_info
            // 
            this.groupBox_weather_display_info.Controls.Add(this.checkBoxAirQuality);
            this.groupBox_weather_display_info.Controls.Add(this.tempUnitSkinComboBox);
            this.groupBox_weather_display_info.Controls.Add(this.areaTextBox);
            this.groupBox_weather_display_info.Controls.Add(this.checkBoxPM25);
            this.groupBox_weather_display_info.Controls.Add(this.cmbIconSize);
            this.groupBox_weather_display_info.Controls.Add(this.checkBoxWind);
            this.groupBox_weather_display_info.Controls.Add(this.checkBoxTemperature);
            this.groupBox_weather_display_info.Controls.Add(this.checkBoxIcon);
            this.groupBox_weather_display_info.Controls.Add(this.checkBoxCity);
            this.groupBox_weather_display_info.Location = new System.Drawing.Point(381, -3);
            this.groupBox_weather_display_info.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox_weather_display_info.Name = "groupBox_weather_display_info";
            this.groupBox_weather_display_info.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox_weather_display_info.Size = new System.Drawing.Size(158, 168);
            this.groupBox_weather_display_info.TabIndex = 14;
            this.groupBox_weather_display_info.TabStop = false;
            // 
            // checkBoxAirQuality
            // 
            this.checkBoxAirQuality.AutoSize = true;
            this.checkBoxAirQuality.Location = new System.Drawing.Point(6, 127);
            this.checkBoxAirQuality.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkBoxAirQuality.Name = "checkBoxAirQuality";
            this.checkBoxAirQuality.Size = new System.Drawing.Size(74, 20);
            this.checkBoxAirQuality.TabIndex = 13;
            this.checkBoxAirQuality.Text = "Air index";
            this.checkBoxAirQuality.UseVisualStyleBackColor = true;
            this.checkBoxAirQuality.CheckedChanged += new System.EventHandler(this.OnCheckBoxCheckedChanged);
            // 
            // tempUnitSkinComboBox
            // 
            this.tempUnitSkinComboBox.BaseColor = System.Drawing.SystemColors.Control;
            this.tempUnitSkinComboBox.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.tempUnitSkinComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.tempUnitSkinComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tempUnitSkinComboBox.FormattingEnabled = true;
            this.tempUnitSkinComboBox.Items.AddRange(new object[] {
            "℃",
            "℉"});
            this.tempUnitSkinComboBox.Location = new System.Drawing.Point(69, 83);
            this.tempUnitSkinComboBox.Name = "tempUnitSkinComboBox";
            this.tempUnitSkinComboBox.Size = new System.Drawing.Size(83, 22);
            this.tempUnitSkinComboBox.TabIndex = 84;
            this.tempUnitSkinComboBox.WaterText = "";
            this.tempUnitSkinComboBox.SelectedIndexChanged += new System.EventHandler(this.OnControllerChanged);
            // 
            // checkBoxPM25
            // 
            this.checkBoxPM25.AutoSize = true;
            this.checkBoxPM25.Location = new System.Drawing.Point(6, 146);
            this.checkBoxPM25.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkBoxPM25.Name = "checkBoxPM25";
            this.checkBoxPM25.Size = new System.Drawing.Size(63, 20);
            this.checkBoxPM25.TabIndex = 77;
            this.checkBoxPM25.Text = "PM 2.5";
            this.checkBoxPM25.UseVisualStyleBackColor = true;
            this.checkBoxPM25.CheckedChanged += new System.EventHandler(this.OnCheckBoxCheckedChanged);
            // 
            // cmbIconSize
            // 
            this.cmbIconSize.BaseColor = System.Drawing.SystemColors.Control;
            this.cmbIconSize.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.cmbIconSize.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbIconSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbIconSize.FormattingEnabled = true;
            this.cmbIconSize.Items.AddRange(new object[] {
            "16*16",
            "24*24",
            "32*32",
            "48*48",
            "64*64"});
            this.cmbIconSize.Location = new System.Drawing.Point(6, 83);
            this.cmbIconSize.Name = "cmbIconSize";
            this.cmbIconSize.Size = new System.Drawing.Size(57, 22);
            this.cmbIconSize.TabIndex = 76;
            this.cmbIconSize.WaterText = "";
            this.cmbIconSize.SelectedIndexChanged += new System.EventHandler(this.OnIconSizeChanged);
            // 
            // checkBoxWind
            // 
            this.checkBoxWind.AutoSize = true;
            this.checkBoxWind.Location = new System.Drawing.Point(6, 108);
            this.checkBoxWind.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkBoxWind.Name = "checkBoxWind";
            this.checkBoxWind.Size = new System.Drawing.Size(55, 20);
            this.checkBoxWind.TabIndex = 16;
            this.checkBoxWind.Text = "Wind";
            this.checkBoxWind.UseVisualStyleBackColor = true;
            this.checkBoxWind.CheckedChanged += new System.EventHandler(this.OnCheckBoxCheckedChanged);
            // 
            // checkBoxTemperature
            // 
            this.checkBoxTemperature.AutoSize = true;
            this.checkBoxTemperature.Location = new System.Drawing.Point(69, 65);
            this.checkBoxTemperature.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkBoxTemperature.Name = "checkBoxTemperature";
            this.checkBoxTemperature.Size = new System.Drawing.Size(93, 20);
            this.checkBoxTemperature.TabIndex = 12;
            this.checkBoxTemperature.Text = "Temperature";
            this.checkBoxTemperature.UseVisualStyleBackColor = true;
            this.checkBoxTemperature.CheckedChanged += new System.EventHandler(this.OnCheckBoxCheckedChanged);
            // 
            // checkBoxIcon
            // 
            this.checkBoxIcon.AutoSize = true;
            this.checkBoxIcon.Location = new System.Drawing.Point(6, 65);
            this.checkBoxIcon.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkBoxIcon.Name = "checkBoxIcon";
            this.checkBoxIcon.Size = new System.Drawing.Size(50, 20);
            this.checkBoxIcon.TabIndex = 18;
            this.checkBoxIcon.Text = "Icon";
            this.checkBoxIcon.UseVisualStyleBackColor = true;
            this.checkBoxIcon.CheckedChanged += new System.EventHandler(this.OnCheckBoxCheckedChanged);
            // 
            // checkBoxCity
            // 
            this.checkBoxCity.AutoSize = true;
            this.checkBoxCity.Location = new System.Drawing.Point(6, 19);
            this.checkBoxCity.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkBoxCity.Name = "checkBoxCity";
            this.checkBoxCity.Size = new System.Drawing.Size(47, 20);
            this.checkBoxCity.TabIndex = 10;
            this.checkBoxCity.Text = "City";
            this.checkBoxCity.UseVisualStyleBackColor = true;
            this.checkBoxCity.CheckedChanged += new System.EventHandler(this.OnCheckBoxCheckedChanged);
            // 
            // groupBoxDisplayEffects
            // 
            this.groupBoxDisplayEffects.Controls.Add(this.numUpDownDisplaySpeed);
            this.groupBoxDisplayEffects.Controls.Add(this.cmbDisplayEffects);
            this.groupBoxDisplayEffects.Controls.Add(this.numUpDownStayTime);
            this.groupBoxDisplayEffects.Controls.Add(this.labelStayTime);
            this.groupBoxDisplayEffects.Controls.Add(this.labelDisplaySpeed);
            this.groupBoxDisplayEffects.Controls.Add(this.labelDisplayEffects);
            this.groupBoxDisplayEffects.Location = new System.Drawing.Point(542, -3);
            this.groupBoxDisplayEffects.Margin = new System.Windows.Forms.Padding(0);
            this.groupBoxDisplayEffects.Name = "groupBoxDisplayEffects";
            this.groupBoxDisplayEffects.Padding = new System.Windows.Forms.Padding(0);
            this.groupBoxDisplayEffects.Size = new System.Drawing.Size(129, 168);
            this.groupBoxDisplayEffects.TabIndex = 15;
            this.groupBoxDisplayEffects.TabStop = false;
            // 
            // numUpDownDisplaySpeed
            // 
            this.numUpDownDisplaySpeed.BaseColor = System.Drawing.SystemColors.Control;
            this.numUpDownDisplaySpeed.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.numUpDownDisplaySpeed.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.numUpDownDisplaySpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.numUpDownDisplaySpeed.FormattingEnabled = true;
            this.numUpDownDisplaySpeed.Location = new System.Drawing.Point(6, 88);
            this.numUpDownDisplaySpeed.Name = "numUpDownDisplaySpeed";
            this.numUpDownDisplaySpeed.Size = new System.Drawing.Size(118, 22);
            this.numUpDownDisplaySpeed.TabIndex = 76;
            this.numUpDownDisplaySpeed.WaterText = "";
            this.numUpDownDisplaySpeed.SelectedIndexChanged += new System.EventHandler(this.OnDisplaySpeedValueChange);
            // 
            // cmbDisplayEffects
            // 
            this.cmbDisplayEffects.BaseColor = System.Drawing.SystemColors.Control;
            this.cmbDisplayEffects.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.cmbDisplayEffects.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbDisplayEffects.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDisplayEffects.FormattingEnabled = true;
            this.cmbDisplayEffects.Location = new System.Drawing.Point(6, 37);
            this.cmbDisplayEffects.Name = "cmbDisplayEffects";
            this.cmbDisplayEffects.Size = new System.Drawing.Size(118, 22);
            this.cmbDisplayEffects.TabIndex = 75;
            this.cmbDisplayEffects.WaterText = "";
            this.cmbDisplayEffects.SelectedIndexChanged += new System.EventHandler(this.OnEffectsIndexChange);
            this.cmbDisplayEffects.SelectedValueChanged += new System.EventHandler(this.OnDisplayEffectsSelectedValueChanged);
            // 
            // numUpDownStayTime
            // 
            this.numUpDownStayTime.Location = new System.Drawing.Point(7, 140);
            this.numUpDownStayTime.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.numUpDownStayTime.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numUpDownStayTime.Name = "numUpDownStayTime";
            this.numUpDownStayTime.Size = new System.Drawing.Size(119, 21);
            this.numUpDownStayTime.TabIndex = 2;
            this.numUpDownStayTime.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numUpDownStayTime.ValueChanged += new System.EventHandler(this.OnStayTimeValueChange);
            // 
            // labelStayTime
            // 
            this.labelStayTime.AutoSize = true;
            this.labelStayTime.Location = new System.Drawing.Point(4, 122);
            this.labelStayTime.Name = "labelStayTime";
            this.labelStayTime.Size = new System.Drawing.Size(69, 16);
            this.labelStayTime.TabIndex = 0;
            this.labelStayTime.Text = "Stay time(s)";
            // 
            // labelDisplaySpeed
            // 
            this.labelDisplaySpeed.AutoSize = true;
            this.labelDisplaySpeed.Location = new System.Drawing.Point(3, 71);
            this.labelDisplaySpeed.Name = "labelDisplaySpeed";
            this.labelDisplaySpeed.Size = new System.Drawing.Size(80, 16);
            this.labelDisplaySpeed.TabIndex = 0;
            this.labelDisplaySpeed.Text = "Display speed";
            // 
            // labelDisplayEffects
            // 
            this.labelDisplayEffects.AutoSize = true;
            this.labelDisplayEffects.Location = new System.Drawing.Point(3, 20);
            this.labelDisplayEffects.Name = "labelDisplayEffects";
            this.labelDisplayEffects.Size = new System.Drawing.Size(84, 16);
            this.labelDisplayEffects.TabIndex = 0;
            this.labelDisplayEffects.Text = "Display effects";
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
            this.groupBoxLocation.TabIndex = 30;
            this.groupBoxLocation.TabStop = false;
            // 
            // numUpDownH
            // 
            this.numUpDownH.Location = new System.Drawing.Point(63, 140);
            this.numUpDownH.Name = "numUpDownH";
            this.numUpDownH.Size = new System.Drawing.Size(56, 21);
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
            this.numUpDownY.Size = new System.Drawing.Size(56, 21);
            this.numUpDownY.TabIndex = 2;
            this.numUpDownY.ValueChanged += new System.EventHandler(this.OnLocationSizeChanged);
            // 
            // numUpDownW
            // 
            this.numUpDownW.Location = new System.Drawing.Point(3, 140);
            this.numUpDownW.Name = "numUpDownW";
            this.numUpDownW.Size = new System.Drawing.Size(56, 21);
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
            this.numUpDownX.Size = new System.Drawing.Size(56, 21);
            this.numUpDownX.TabIndex = 2;
            this.numUpDownX.ValueChanged += new System.EventHandler(this.OnLocationSizeChanged);
            // 
            // labelH
            // 
            this.labelH.AutoSize = true;
            this.labelH.Location = new System.Drawing.Point(61, 122);
            this.labelH.Name = "labelH";
            this.labelH.Size = new System.Drawing.Size(44, 16);
            this.labelH.TabIndex = 0;
            this.labelH.Text = "Height";
            // 
            // txtBoxName
            // 
            this.txtBoxName.Location = new System.Drawing.Point(3, 37);
            this.txtBoxName.Name = "txtBoxName";
            this.txtBoxName.Size = new System.Drawing.Size(116, 21);
            this.txtBoxName.TabIndex = 1;
            this.txtBoxName.TextChanged += new System.EventHandler(this.OnNameTextChange);
            // 
            // labelW
            // 
            this.labelW.AutoSize = true;
            this.labelW.Location = new System.Drawing.Point(3, 122);
            this.labelW.Name = "labelW";
            this.labelW.Size = new System.Drawing.Size(40, 16);
            this.labelW.TabIndex = 0;
            this.labelW.Text = "Width";
            // 
            // labelY
            // 
            this.labelY.AutoSize = true;
            this.labelY.Location = new System.Drawing.Point(61, 71);
            this.labelY.Name = "labelY";
            this.labelY.Size = new System.Drawing.Size(15, 16);
            this.labelY.TabIndex = 0;
            this.labelY.Text = "Y";
            // 
            // labelX
            // 
            this.labelX.AutoSize = true;
            this.labelX.Location = new System.Drawing.Point(3, 71);
            this.labelX.Name = "labelX";
            this.labelX.Size = new System.Drawing.Size(15, 16);
            this.labelX.TabIndex = 0;
            this.labelX.Text = "X";
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(3, 20);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(39, 16);
            this.labelName.TabIndex = 0;
            this.labelName.Text = "Name";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 122);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 16);
            this.label3.TabIndex = 24;
            this.label3.Text = "Border speed";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 71);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(81, 16);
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
            this.borderStyleCmb.Size = new System.Drawing.Size(99, 22);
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
            this.borderGroupBox.Controls.Add(this.borderStyleCmb);
            this.borderGroupBox.Controls.Add(this.label3);
            this.borderGroupBox.Controls.Add(this.borderCheckBox);
            this.borderGroupBox.Controls.Add(this.label2);
            this.borderGroupBox.Location = new System.Drawing.Point(673, -3);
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
            this.borderSpeedCmb.Size = new System.Drawing.Size(139, 22);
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
            this.styleSizeCmb.Size = new System.Drawing.Size(36, 22);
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
            this.borderEffectsCmb.Size = new System.Drawing.Size(139, 22);
            this.borderEffectsCmb.TabIndex = 72;
            this.borderEffectsCmb.WaterText = "";
            this.borderEffectsCmb.SelectedIndexChanged += new System.EventHandler(this.OnBroderEffectsChanged);
            // 
            // borderCheckBox
            // 
            this.borderCheckBox.AutoSize = true;
            this.borderCheckBox.Location = new System.Drawing.Point(6, 19);
            this.borderCheckBox.Name = "borderCheckBox";
            this.borderCheckBox.Size = new System.Drawing.Size(107, 20);
            this.borderCheckBox.TabIndex = 1;
            this.borderCheckBox.Text = "Colorful border";
            this.borderCheckBox.UseVisualStyleBackColor = true;
            this.borderCheckBox.CheckedChanged += new System.EventHandler(this.OnBorderChecked);
            // 
            // shareProgramLabel
            // 
            this.shareProgramLabel.AutoSize = true;
            this.shareProgramLabel.Location = new System.Drawing.Point(0, -3);
            this.shareProgramLabel.Name = "shareProgramLabel";
            this.shareProgramLabel.Size = new System.Drawing.Size(0, 16);
            this.shareProgramLabel.TabIndex = 34;
            // 
            // WeatherView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.shareProgramLabel);
            this.Controls.Add(this.borderGroupBox);
            this.Controls.Add(this.groupBoxLocation);
            this.Controls.Add(this.groupBoxDisplayEffects);
            this.Controls.Add(this.groupBox_weather_display_info);
            this.Controls.Add(this.groupBox_weather_info);
            this.Font = new System.Drawing.Font("微软雅黑", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "WeatherView";
            this.Size = new System.Drawing.Size(838, 165);
            this.groupBox_weather_info.ResumeLayout(false);
            this.groupBox_weather_info.PerformLayout();
            this.fontToolStrip.ResumeLayout(false);
            this.fontToolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numFontSize)).EndInit();
            this.groupBox_weather_display_info.ResumeLayout(false);
            this.groupBox_weather_display_info.PerformLayout();
            this.groupBoxDisplayEffects.ResumeLayout(false);
            this.groupBoxDisplayEffects.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownStayTime)).EndInit();
            this.groupBoxLocation.ResumeLayout(false);
            this.groupBoxLocation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownW)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownX)).EndInit();
            this.borderGroupBox.ResumeLayout(false);
            this.borderGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// One static logger is shared by every WeatherView instance.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(typeof(WeatherView));
    }
}
