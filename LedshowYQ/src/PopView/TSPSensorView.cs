/*
 * Edits one sensor display area of an LED screen program. Config copies a SensorNode's settings
 * and its paired border unit into the form controls, and the change handlers copy edits back into
 * the node and push them to the screen through LedScreen. Most value controls share
 * OnControllerChanged, which leads to SaveToSensorType: it rebuilds a SensorAreaData struct,
 * marshals it into unmanaged memory and lets OnChangeRefresh read back the size the screen
 * adjusted. Position, transparency and the border settings take shorter paths straight to
 * LedScreen calls. The updating flag, checked by most handlers, separates loading from editing,
 * and Config must run before any edit because the handlers read sensorType, screenInfo, pin and
 * selectBroderUnit, which only Config sets.
 */
using CCWin.SkinControl;
using GNU.Gettext.WinForms;
using Alrerel.DynamicallyPre;
using Ledshow.Controller;
using static Alrerel.DynamicallyPre.LedAreaInfo;
using Alrerel.Utils.Helper;
using Alrerel.Xml;
using LedshowYQ.Model;
using LedshowYQ.Utils;
using LedshowYQ.UtilsView;
using log4net;
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Resources;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace LedshowYQ.PopView
{
    /// <summary>
    /// TSP传感器视图
    /// </summary>
    public class TSPSensorView : UserControl
    {
        #region 变量定义
        /// <summary>
        /// 日志工具
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(typeof(TSPSensorView));
        /// <summary>
        /// 国际化
        /// </summary>
        private GNU.Gettext.WinForms.ObjectPropertiesStore store = new
            GNU.Gettext.WinForms.ObjectPropertiesStore();
        #region 控件变量
        /// <summary>
        /// Owns the two image lists created with it, and Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBoxLocation;
        /// <summary>
        /// X and Y start with a designer maximum of 99999999, which Config replaces with the screen
        /// width and height.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numUpDownY;
        private System.Windows.Forms.NumericUpDown numUpDownX;
        private System.Windows.Forms.Label labelH;
        private System.Windows.Forms.TextBox txtBoxName;
        private System.Windows.Forms.Label labelW;
        private System.Windows.Forms.Label labelY;
        private System.Windows.Forms.Label labelX;
        private System.Windows.Forms.Label labelName;
        /// <summary>
        /// Threshold value stored as thresh. The designer sets its minimum to -100 and leaves the
        /// NumericUpDown default maximum of 100, and SaveToSensorType stores it as an int.
        /// </summary>
        private NumericUpDown numUpDownLimitValue;
        private Label labAlarm;
        private Label labNormal;
        /// <summary>
        /// The three style buttons only switch flags. Their FlatStyle shows which styles are on.
        /// </summary>
        private Button btnUnderline;
        private Button btnItalic;
        private Button btnBold;
        /// <summary>
        /// The ticked state is stored as dispaly_fixed_text, 1 or 0. It also enables
        /// tbSensorCustomText through UpdateFontBtnFlatStyle.
        /// </summary>
        private CheckBox chkBoxCustomText;
        private Label label_temperature_font;
        private GroupBox gbox_temperature_sensor;
        /// <summary>
        /// Precision box with a designer maximum of 4. Under protocol 2, Config lowers the maximum
        /// to 1 and disables the box.
        /// </summary>
        private NumericUpDown numUpDownDecimalPlaces;
        /// <summary>
        /// Correction box whose range Config sets by protocol: -100 to 100 for protocol 2, and -5
        /// to 5 otherwise.
        /// </summary>
        private NumericUpDown numUpDownCorrection;
        private Label labCorrection;
        private Label labMode;
        /// <summary>
        /// Width and height are also written from the screen's adjusted size in OnChangeRefresh and
        /// OnBorderChecked.
        /// </summary>
        internal NumericUpDown numUpDownH;
        internal NumericUpDown numUpDownW;
        internal TextBox tbSensorCustomText;
        private Label labTemperatureUnit;
        private Label labSensorAddr;
        private Label labSensorType;
        /// <summary>
        /// Font size with a minimum of 4, a designer start value of 24 and the NumericUpDown
        /// default maximum of 100.
        /// </summary>
        internal NumericUpDown numUpDownFontSize;
        private Label label3;
        private Label label2;
        /// <summary>
        /// Owner-drawn list of border styles whose items pair by index with the images in
        /// imageList. Its text is also the style part of the border file names.
        /// </summary>
        private ComboBox borderStyleCmb;
        /// <summary>
        /// Holds one 64×8 preview per border style, filled in InitBorderStyle.
        /// </summary>
        private ImageList imageList;
        private Preview.ColorComBox.ColorCombox colorComboBoxNormal;
        private Preview.ColorComBox.ColorCombox colorComboBoxThreshold;
        private GroupBox borderGroupBox;
        private CheckBox borderCheckBox;
        /// <summary>
        /// Holds the images drawn for the two threshold condition entries, loaded from the resource
        /// stream.
        /// </summary>
        private ImageList imageList1;
        /// <summary>
        /// Border width from 1 to 8; the index plus one is stored as border_w.
        /// </summary>
        private SkinComboBox styleSizeCmb;
        /// <summary>
        /// Border speed from 1 to 8; the index plus one is stored as display_speed.
        /// </summary>
        private SkinComboBox borderSpeedCmb;
        private SkinComboBox borderEffectsCmb;
        /// <summary>
        /// Owner-drawn threshold condition list whose index is stored as thresh_mode.
        /// </summary>
        private ComboBox comboBoxConditions;
        /// <summary>
        /// Sensor type list whose index is stored as sensor_type. Config enables it only under
        /// protocol 2.
        /// </summary>
        private SkinComboBox comboBoxSensorType;
        /// <summary>
        /// Address list whose selected string is stored as sensorAddrType.
        /// </summary>
        private SkinComboBox comboBoxSensorAddr;
        /// <summary>
        /// Unit list whose index is stored as unitType and turned into showUnit.
        /// </summary>
        private SkinComboBox comboBoxSensorUnit;
        private SkinComboBox comboBoxFont;
        /// <summary>
        /// Help image that opens SensorForm. Config shows it only under protocol 2.
        /// </summary>
        PictureBox helperPicBox;
        /// <summary>
        /// Hidden label that holds the sharing-lock message, which Config copies to the status bar.
        /// </summary>
        Label shareProgramLabel;
        #endregion
        /// <summary>
        /// 节点树控件
        /// </summary>
        public TreePanelView treePanelView;
        /// <summary>
        /// 传感器节点
        /// </summary>
        private SensorNode sensorNode;
        /// <summary>
        /// 传感器类型
        /// </summary>
        private SensorType sensorType;
        /// <summary>
        /// 屏信息
        /// </summary>
        private ScreenNode screenInfo;
        /// <summary>
        /// 当前节目信息
        /// </summary>
        private ProgramInfoNode pin;
        /// <summary>
        /// 边框节点
        /// </summary>
        private BroderNode broderNode;
        /// <summary>
        /// 选中边框单元
        /// </summary>
        private BroderUnitType selectBroderUnit;
        /// <summary>
        /// 已经赋值，正在修改
        /// </summary>
        private bool updating;
        /// <summary>
        /// 粗体
        /// </summary>
        private bool fontBold;
        /// <summary>
        /// 斜体
        /// </summary>
        private bool fontItalic;
        /// <summary>
        /// 下划线
        /// </summary>
        private bool fontUnderLine;
        #endregion

        /// <summary>
        /// 传感器区域
        /// </summary>
        private SensorAreaData sensorArea;

        /// <summary>
        /// Last help window opened by OnHelperClick, kept so the next click can close it.
        /// </summary>
        private SensorForm sensorForm;

        /// <summary>
        /// Releases the designer container, which holds the image lists. Child controls are
        /// released by the base class Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码
        /// <summary>
        /// Designer layout code. It creates the three group boxes and wires each control's change
        /// event to its handler, so any later assignment to these controls can reach
        /// SaveToSensorType or a LedScreen call unless updating is raised. Images come from the
        /// resources of the type passed to ComponentResourceManager.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PM25SensorView));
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
            this.numUpDownH.Size = new System.Drawing.Size(56, 21);
            this.numUpDownH.TabIndex = 9;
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
            this.numUpDownY.TabIndex = 5;
            this.numUpDownY.ValueChanged += new System.EventHandler(this.OnLocationSizeChanged);
            // 
            // numUpDownW
            // 
            this.numUpDownW.Location = new System.Drawing.Point(3, 140);
            this.numUpDownW.Name = "numUpDownW";
            this.numUpDownW.Size = new System.Drawing.Size(56, 21);
            this.numUpDownW.TabIndex = 7;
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
            this.numUpDownX.TabIndex = 3;
            this.numUpDownX.ValueChanged += new System.EventHandler(this.OnLocationSizeChanged);
            // 
            // labelH
            // 
            this.labelH.AutoSize = true;
            this.labelH.Location = new System.Drawing.Point(61, 122);
            this.labelH.Name = "labelH";
            this.labelH.Size = new System.Drawing.Size(44, 16);
            this.labelH.TabIndex = 8;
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
            this.labelW.TabIndex = 6;
            this.labelW.Text = "Width";
            // 
            // labelY
            // 
            this.labelY.AutoSize = true;
            this.labelY.Location = new System.Drawing.Point(61, 71);
            this.labelY.Name = "labelY";
            this.labelY.Size = new System.Drawing.Size(15, 16);
            this.labelY.TabIndex = 4;
            this.labelY.Text = "Y";
            // 
            // labelX
            // 
            this.labelX.AutoSize = true;
            this.labelX.Location = new System.Drawing.Point(3, 71);
            this.labelX.Name = "labelX";
            this.labelX.Size = new System.Drawing.Size(15, 16);
            this.labelX.TabIndex = 2;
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
            // colorComboBoxNormal
            // 
            this.colorComboBoxNormal.BackColor = System.Drawing.Color.Black;
            this.colorComboBoxNormal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorComboBoxNormal.Location = new System.Drawing.Point(5, 140);
            this.colorComboBoxNormal.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.colorComboBoxNormal.Name = "colorComboBoxNormal";
            this.colorComboBoxNormal.SelectColor = System.Drawing.Color.Black;
            this.colorComboBoxNormal.Size = new System.Drawing.Size(36, 21);
            this.colorComboBoxNormal.TabIndex = 29;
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
            this.colorComboBoxThreshold.TabIndex = 33;
            this.colorComboBoxThreshold.Click += new System.EventHandler(this.colorComboBoxCustomerText_ColorChanged);
            // 
            // numUpDownLimitValue
            // 
            this.numUpDownLimitValue.Location = new System.Drawing.Point(104, 140);
            this.numUpDownLimitValue.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.numUpDownLimitValue.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.numUpDownLimitValue.Name = "numUpDownLimitValue";
            this.numUpDownLimitValue.Size = new System.Drawing.Size(48, 21);
            this.numUpDownLimitValue.TabIndex = 31;
            this.numUpDownLimitValue.ValueChanged += new System.EventHandler(this.OnControllerChanged);
            // 
            // labAlarm
            // 
            this.labAlarm.AutoSize = true;
            this.labAlarm.Location = new System.Drawing.Point(155, 122);
            this.labAlarm.Name = "labAlarm";
            this.labAlarm.Size = new System.Drawing.Size(60, 16);
            this.labAlarm.TabIndex = 32;
            this.labAlarm.Text = "Threshold";
            // 
            // labNormal
            // 
            this.labNormal.AutoSize = true;
            this.labNormal.Location = new System.Drawing.Point(3, 122);
            this.labNormal.Name = "labNormal";
            this.labNormal.Size = new System.Drawing.Size(47, 16);
            this.labNormal.TabIndex = 28;
            this.labNormal.Text = "Normal";
            // 
            // btnUnderline
            // 
            this.btnUnderline.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUnderline.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnUnderline.ForeColor = System.Drawing.SystemColors.Control;
            this.btnUnderline.Image = ((System.Drawing.Image)(resources.GetObject("btnUnderline.Image")));
            this.btnUnderline.Location = new System.Drawing.Point(487, 87);
            this.btnUnderline.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnUnderline.Name = "btnUnderline";
            this.btnUnderline.Size = new System.Drawing.Size(21, 28);
            this.btnUnderline.TabIndex = 27;
            this.btnUnderline.UseVisualStyleBackColor = true;
            this.btnUnderline.Click += new System.EventHandler(this.btnUnderline_Click);
            // 
            // btnItalic
            // 
            this.btnItalic.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnItalic.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnItalic.ForeColor = System.Drawing.SystemColors.Control;
            this.btnItalic.Image = ((System.Drawing.Image)(resources.GetObject("btnItalic.Image")));
            this.btnItalic.Location = new System.Drawing.Point(460, 87);
            this.btnItalic.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnItalic.Name = "btnItalic";
            this.btnItalic.Size = new System.Drawing.Size(21, 28);
            this.btnItalic.TabIndex = 26;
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
            this.btnBold.Location = new System.Drawing.Point(436, 87);
            this.btnBold.Margin = new System.Windows.Forms.Padding(0);
            this.btnBold.Name = "btnBold";
            this.btnBold.Size = new System.Drawing.Size(21, 28);
            this.btnBold.TabIndex = 25;
            this.btnBold.UseVisualStyleBackColor = true;
            this.btnBold.Click += new System.EventHandler(this.btnBold_Click);
            // 
            // tbSensorCustomText
            // 
            this.tbSensorCustomText.Location = new System.Drawing.Point(5, 88);
            this.tbSensorCustomText.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tbSensorCustomText.Name = "tbSensorCustomText";
            this.tbSensorCustomText.Size = new System.Drawing.Size(214, 21);
            this.tbSensorCustomText.TabIndex = 21;
            this.tbSensorCustomText.TextChanged += new System.EventHandler(this.OnControllerChanged);
            // 
            // chkBoxCustomText
            // 
            this.chkBoxCustomText.Location = new System.Drawing.Point(5, 71);
            this.chkBoxCustomText.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkBoxCustomText.Name = "chkBoxCustomText";
            this.chkBoxCustomText.Size = new System.Drawing.Size(93, 22);
            this.chkBoxCustomText.TabIndex = 20;
            this.chkBoxCustomText.Text = "Custom text";
            this.chkBoxCustomText.UseVisualStyleBackColor = true;
            this.chkBoxCustomText.CheckedChanged += new System.EventHandler(this.OnControllerChanged);
            // 
            // numUpDownFontSize
            // 
            this.numUpDownFontSize.Location = new System.Drawing.Point(364, 89);
            this.numUpDownFontSize.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.numUpDownFontSize.Minimum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numUpDownFontSize.Name = "numUpDownFontSize";
            this.numUpDownFontSize.Size = new System.Drawing.Size(69, 21);
            this.numUpDownFontSize.TabIndex = 2;
            this.numUpDownFontSize.Value = new decimal(new int[] {
            24,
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
            this.label_temperature_font.Size = new System.Drawing.Size(32, 16);
            this.label_temperature_font.TabIndex = 22;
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
            this.helperPicBox.Location = new System.Drawing.Point(225, 131);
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
            this.comboBoxConditions.Location = new System.Drawing.Point(48, 139);
            this.comboBoxConditions.Name = "comboBoxConditions";
            this.comboBoxConditions.Size = new System.Drawing.Size(50, 22);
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
            this.comboBoxSensorType.Location = new System.Drawing.Point(5, 37);
            this.comboBoxSensorType.Name = "comboBoxSensorType";
            this.comboBoxSensorType.Size = new System.Drawing.Size(92, 22);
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
            this.comboBoxSensorAddr.Size = new System.Drawing.Size(115, 22);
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
            this.comboBoxSensorUnit.Size = new System.Drawing.Size(64, 22);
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
            this.comboBoxFont.Location = new System.Drawing.Point(224, 88);
            this.comboBoxFont.Name = "comboBoxFont";
            this.comboBoxFont.Size = new System.Drawing.Size(134, 22);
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
            this.numUpDownDecimalPlaces.Size = new System.Drawing.Size(64, 21);
            this.numUpDownDecimalPlaces.TabIndex = 17;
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
            this.numUpDownCorrection.Size = new System.Drawing.Size(69, 21);
            this.numUpDownCorrection.TabIndex = 19;
            this.numUpDownCorrection.ValueChanged += new System.EventHandler(this.OnControllerChanged);
            // 
            // labCorrection
            // 
            this.labCorrection.AutoSize = true;
            this.labCorrection.Location = new System.Drawing.Point(361, 20);
            this.labCorrection.Name = "labCorrection";
            this.labCorrection.Size = new System.Drawing.Size(63, 16);
            this.labCorrection.TabIndex = 18;
            this.labCorrection.Text = "Correction";
            // 
            // labTemperatureUnit
            // 
            this.labTemperatureUnit.AutoSize = true;
            this.labTemperatureUnit.Location = new System.Drawing.Point(221, 20);
            this.labTemperatureUnit.Name = "labTemperatureUnit";
            this.labTemperatureUnit.Size = new System.Drawing.Size(30, 16);
            this.labTemperatureUnit.TabIndex = 14;
            this.labTemperatureUnit.Text = "Unit";
            // 
            // labSensorAddr
            // 
            this.labSensorAddr.AutoSize = true;
            this.labSensorAddr.Location = new System.Drawing.Point(101, 20);
            this.labSensorAddr.Name = "labSensorAddr";
            this.labSensorAddr.Size = new System.Drawing.Size(92, 16);
            this.labSensorAddr.TabIndex = 10;
            this.labSensorAddr.Text = "Sensor interface";
            // 
            // labSensorType
            // 
            this.labSensorType.AutoSize = true;
            this.labSensorType.Location = new System.Drawing.Point(3, 20);
            this.labSensorType.Name = "labSensorType";
            this.labSensorType.Size = new System.Drawing.Size(69, 16);
            this.labSensorType.TabIndex = 10;
            this.labSensorType.Text = "Sensor type";
            // 
            // labMode
            // 
            this.labMode.AutoSize = true;
            this.labMode.Location = new System.Drawing.Point(291, 20);
            this.labMode.Name = "labMode";
            this.labMode.Size = new System.Drawing.Size(56, 16);
            this.labMode.TabIndex = 16;
            this.labMode.Text = "Precision";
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
            this.borderStyleCmb.TabIndex = 35;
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
            this.borderEffectsCmb.Location = new System.Drawing.Point(3, 88);
            this.borderEffectsCmb.Name = "borderEffectsCmb";
            this.borderEffectsCmb.Size = new System.Drawing.Size(139, 22);
            this.borderEffectsCmb.TabIndex = 72;
            this.borderEffectsCmb.WaterText = "";
            this.borderEffectsCmb.SelectedIndexChanged += new System.EventHandler(this.OnBroderEffectsChanged);
            // 
            // borderCheckBox
            // 
            this.borderCheckBox.AutoSize = true;
            this.borderCheckBox.Location = new System.Drawing.Point(6, 16);
            this.borderCheckBox.Name = "borderCheckBox";
            this.borderCheckBox.Size = new System.Drawing.Size(107, 20);
            this.borderCheckBox.TabIndex = 34;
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
            this.shareProgramLabel.Size = new System.Drawing.Size(0, 16);
            this.shareProgramLabel.TabIndex = 34;
            this.shareProgramLabel.Visible = false;
            // 
            // TSPSensorView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.shareProgramLabel);
            this.Controls.Add(this.borderGroupBox);
            this.Controls.Add(this.gbox_temperature_sensor);
            this.Controls.Add(this.groupBoxLocation);
            this.Font = new System.Drawing.Font("微软雅黑", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "PM25SensorView";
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
        #endregion

        /// <summary>
        /// Builds and localizes the controls, then fills the lists that do not depend on a node:
        /// border styles, border speed and width, and threshold conditions. The view holds no node
        /// until Config is called.
        /// </summary>
        public TSPSensorView(TreePanelView treePanelView)
        {
            try
            {
                InitializeComponent();

                //国际化
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
                // Localization runs twice, first in English and then in the current language.
                // Revert before each Localize puts back the texts kept in store, so each pass
                // starts from those texts rather than from an earlier translation.
                Localizer.Revert(this, store);
                Localizer.Localize(this, GobalData.allcatalog, store);

                // The stored language name uses an underscore and CultureInfo takes a hyphen, so a
                // name such as zh_CN becomes zh-CN.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                Localizer.Revert(this, store);
                Localizer.Localize(this, GobalData.allcatalog, store);

                // Kept for SaveToSensorType, which writes only while this view is the tree's
                // selected property view.
                this.treePanelView = treePanelView;
                // The guard is raised before the combo boxes are filled so their change events
                // return early; the finally block leaves it raised, and only Config lowers it once
                // a node has been loaded.
                updating = true;
                // InitBorderStyle reads BroderStrs from the main form's tree view and BroderImages
                // from GobalData.
                InitBorderStyle();
                InitBroderSpeed();
                YB_Init_GeneralSensor_Threshold();
            }
            catch (Exception e)
            {
                // A failure is only logged, so the view can exist with partly filled lists.
                logger.ErrorFormat("PM25SensorView >> ERROR>{0:s}", e.Message);
            }
            finally
            {
                updating = true;
            }
        }

        /// <summary>
        /// Loads a node into the controls for the given screen and syncs its border with the
        /// screen. NumericUpDown.Value throws for a value outside Minimum to Maximum, and
        /// ComboBox.SelectedIndex throws for an index out of range. So a stored value out of range
        /// ends loading in the outer catch block, leaving the later controls unset. The node's
        /// Parent is cast to ProgramInfoNode; any other parent type also ends there.
        /// </summary>
        public void Config(SensorNode node, ScreenNode screenInfo)
        {
            try
            {
                // Every handler checks this flag, so from here until the end of Config the control
                // setup does not write back into the node being loaded.
                updating = true;
                // A localization failure is logged, and loading goes on with the texts already
                // shown.
                try
                {
                    //国际化
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                    Localizer.Revert(this, store);
                    Localizer.Localize(this, GobalData.allcatalog, store);
                }
                catch (Exception ex)
                {
                    logger.ErrorFormat("Config >> ERROR>{0:s}", ex.Message);
                }

                // The node's settings, the screen and the owning program are kept in fields
                // because every handler reads them.
                sensorNode = node;

                sensorType = node.Obj;
                this.screenInfo = screenInfo;

                pin = (ProgramInfoNode)node.Parent;

                // Only protocol 2 screens show the border group and the help image. With other
                // protocols the border settings are still loaded below, but their controls cannot
                // be reached.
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

                // The middle view switches from video to picture display and is given this view.
                GobalData.MainForm.MiddleView.OnIsShowVideo(false, null);
                GobalData.MainForm.MiddleView.OnIsShowPictrue(true, this);

                // The message is non-empty only when the program is shared. The whole control is
                // then disabled, so no user input can reach a handler.
                shareProgramLabel.Text = (pin.Obj.program_share == true ? (GobalData.allcatalog.GetString("The program sharing has been locked, for editing,Please right click to cancel sharing")) : "");
                GobalData.MainForm.statusInfoLabel.Text = shareProgramLabel.Text;
                this.Enabled = pin.Obj.program_share != true;

                updating = true;
                // The sensor type, border effect and font lists are rebuilt only on first use or
                // after a language change, because their text comes from the translation catalog;
                // the address and unit lists are rebuilt on every call.
                if (GobalData.IsFirstInitTSP || GobalData.IsChangeLanguage)
                {
                    YB_Init_GeneralSensor_SensorType();
                    InitBroderDisplayEffects();
                    InitSensorFontName();
                }
                // The flag is shared global state, so other views of this kind also skip the
                // rebuild once it is cleared.
                GobalData.IsFirstInitTSP = false;
                // The address list is cleared and refilled on every call.
                YB_Init_GeneralSensor_SensorAddress(screenInfo.Obj.device_type);
                YB_Init_GeneralSensor_GeneralUnit(screenInfo.Obj.potocol_version);

                updating = true;
                // The spin box limits follow the screen size. If an area no longer fits, that axis
                // is reset to start at 0 and span the whole screen; for example x=100, w=64 on a
                // 128-wide screen becomes x=0, w=128.
                numUpDownX.Maximum = screenInfo.Obj.w;
                numUpDownY.Maximum = screenInfo.Obj.h;
                numUpDownW.Maximum = screenInfo.Obj.w;
                numUpDownH.Maximum = screenInfo.Obj.h;
                if ((sensorType.x + sensorType.w) > screenInfo.Obj.w)
                {
                    sensorType.x = 0;
                    sensorType.w = screenInfo.Obj.w;
                }
                if ((sensorType.y + sensorType.h) > this.screenInfo.Obj.h)
                {
                    sensorType.y = 0;
                    sensorType.h = this.screenInfo.Obj.h;
                }
                txtBoxName.Text = sensorType.name;
                numUpDownX.Value = sensorType.x;
                numUpDownY.Value = sensorType.y;
                numUpDownW.Value = sensorType.w;
                numUpDownH.Value = sensorType.h;
                // The stored integer is turned into text and then into a bool by the shared
                // helper.
                chkBoxCustomText.Checked = FormPublicMethod.OnConvertStringToBool(Convert.ToString(sensorType.dispaly_fixed_text));
                tbSensorCustomText.Text = sensorType.fixed_text;

                // The normal text color is stored as a string and turned into a Color for the
                // picker.
                colorComboBoxNormal.SelectColor = GlobalHelper.OnConvertStringToColor(sensorType.normal_color);

                // The stored font string is looked up as a SystemFontsInfo so it can match an item
                // of the font list through SelectedItem.
                SystemFontsInfo fontName = FormPublicMethod.OnGetSystemPathForFontName(sensorType.font);
                comboBoxFont.SelectedItem = fontName;
                // If the stored font is not in the list, the first font is used and written back,
                // so sensorType.font always names an item that is present.
                if (comboBoxFont.SelectedIndex < 0) comboBoxFont.SelectedIndex = 0;
                sensorType.font = comboBoxFont.SelectedItem.ToString();
                // The font size must lie between 4 and 100, or this assignment throws.
                numUpDownFontSize.Value = sensorType.font_size;
                // Bold, italic and underline are stored as integers. They are kept as bools until
                // SaveToSensorType converts them back.
                fontBold = FormPublicMethod.OnConvertInt32ToBool(sensorType.font_bold);
                fontItalic = FormPublicMethod.OnConvertInt32ToBool(sensorType.font_italic);
                fontUnderLine = FormPublicMethod.OnConvertInt32ToBool(sensorType.font_underline);
                // The unit list is refilled after the type is chosen, which clears its selection;
                // the protocol branch below sets it again.
                comboBoxSensorType.SelectedIndex = sensorType.sensor_type;
                YB_Init_GeneralSensor_GeneralUnit(screenInfo.Obj.potocol_version);
                // SelectedItem matches by equality. An address that is not listed leaves the index
                // at -1, which the next line handles.
                comboBoxSensorAddr.SelectedItem = sensorType.sensorAddrType;
                // An address that is not listed falls back to index 0 for the "down" USB-RS485
                // names and to index 1 otherwise, capped by the list length. With the single RS485
                // entry this always comes to 0.
                if (comboBoxSensorAddr.SelectedIndex < 0) comboBoxSensorAddr.SelectedIndex = (sensorType.sensorAddrType.Equals("USB转485（下）") || sensorType.sensorAddrType.Equals("USB-RS485(Down/1)")) ? 0 : Math.Min(1, comboBoxSensorAddr.Items.Count - 1);

                numUpDownDecimalPlaces.Maximum = 4;
                // The maximum is set to 4 first, so any stored precision from 0 to 4 is accepted,
                // whatever range an earlier protocol 2 load left.
                numUpDownDecimalPlaces.Value = sensorType.significantDigits;
                // The correction is assigned before the protocol branch sets its range. It is
                // checked against whatever range the previous load or the designer left.
                numUpDownCorrection.Value = (decimal)sensorType.correction;
                // Only 0 and 1 are listed. -1 clears the selection, and any other value throws.
                comboBoxConditions.SelectedIndex = sensorType.thresh_mode;
                colorComboBoxThreshold.SelectColor = GlobalHelper.OnConvertStringToColor(sensorType.threshold_color);
                // The threshold must lie between -100 and 100.
                numUpDownLimitValue.Value = sensorType.thresh;
                // Transparency goes to the middle view's alpha setting here. OnAlphaChange is what
                // sends it to the screen.
                GobalData.MainForm.MiddleView.AlphaValue = sensorType.transparency;

                // The button styles and the custom text box state are set from the flags just
                // loaded.
                UpdateFontBtnFlatStyle();

                // With protocol 2, unit index 0 means showUnit=1 and index 1 means none.
                // Correction runs from -100 to 100 in steps of 1 and precision is locked; 1/10^0 =
                // 1.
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
                    labCorrection.Text = GobalData.allcatalog.GetString("Correction");
                    numUpDownCorrection.DecimalPlaces = 0;
                    double outValue = 1 / Math.Pow(10, 0);
                    numUpDownCorrection.Increment = (decimal)outValue;
                    numUpDownDecimalPlaces.Enabled = false;
                    // Lowering the maximum to 1 clamps a stored precision above 1. For example, 3
                    // becomes 1 and is copied back to the model after this branch.
                    numUpDownDecimalPlaces.Maximum = 1;
                    numUpDownCorrection.Maximum = 100;
                    numUpDownCorrection.Minimum = -100;

                    // The type list can be used only under protocol 2.
                    labSensorType.Enabled = true;
                    comboBoxSensorType.Enabled = true;
                }
                else
                {
                    // Other protocols take the stored no-unit entry when showUnit is 0 and index 0
                    // otherwise. Correction is limited to -5..5 and precision to 0..4.
                    if (sensorType.showUnit == 0)
                    {
                        // With the two entries listed, unitType 1 selects index 1. unitType 0 or 5
                        // falls back to index Count-1, which is also 1.
                        comboBoxSensorUnit.SelectedIndex = (sensorType.unitType > 0 && sensorType.unitType < comboBoxSensorUnit.Items.Count) ? sensorType.unitType : comboBoxSensorUnit.Items.Count - 1;
                    }
                    else
                    {
                        comboBoxSensorUnit.SelectedIndex = 0;
                    }
                    // The correction label text depends on the protocol and is taken from the
                    // translation catalog.
                    labCorrection.Text = GobalData.allcatalog.GetString("correction factor");
                    numUpDownCorrection.DecimalPlaces = 0;
                    numUpDownCorrection.Increment = 1;
                    numUpDownDecimalPlaces.Maximum = 4;
                    numUpDownCorrection.Maximum = 5;
                    numUpDownCorrection.Minimum = -5;
                    labSensorType.Enabled = false;
                    comboBoxSensorType.Enabled = false;
                }

                // Setting the new Maximum and Minimum can clamp the spin boxes, so the clamped
                // values are copied back and the model agrees with what is shown.
                sensorType.significantDigits = (int)numUpDownDecimalPlaces.Value;
                sensorType.correction = (float)numUpDownCorrection.Value;
                updating = true;
                // The border check box is set while the guard is up, so OnBorderChecked sends
                // nothing to the screen here.
                borderCheckBox.Checked = FormPublicMethod.OnConvertStringToBool(sensorType.broder_enable.ToString());
                // The border node for this area is the child of the program whose
                // association_panel equals the sensor's unique_identifier.
                broderNode = null;
                for (int i = 0; i < pin.Children.Count; i++)
                {
                    if (pin.Children[i] is BroderNode)
                    {
                        BroderNode broderTemp = (BroderNode)pin.Children[i];
                        if (broderTemp.Obj.association_panel.Equals(sensorType.unique_identifier))
                        {
                            broderNode = broderTemp;
                            break;
                        }
                    }
                }
                // A matching border node with at least one unit means the border already exists.
                // Otherwise the else branch builds a default unit.
                if (broderNode != null
                    && broderNode.Obj.broder_unit != null
                    && broderNode.Obj.broder_unit.Count > 0)
                {
                    // Only the first unit of the node is edited here.
                    selectBroderUnit = broderNode.Obj.broder_unit[0];
                    // For example, a file named M3 with any extension gives M3, which selects
                    // style 3.
                    string borderName = Path.GetFileNameWithoutExtension(selectBroderUnit.file_path);
                    // Files are stored as "M"+style name; the combo holds the name without the
                    // "M". Replace removes every "M", not only the first one.
                    borderStyleCmb.SelectedItem = borderName.Replace("M", "");

                    string displayEffects = "";
                    // Stored effects 62, 63 and 64 are shown as list entries 65, 66 and 67 when
                    // flicker_grade is not zero. This is the reverse of the 65→62 mapping used
                    // when an effect is picked.
                    if (selectBroderUnit.flicker_grade != 0)
                    {
                        if (selectBroderUnit.display_effects == 62)
                        {
                            displayEffects = UtiltsHelper.OnDisplayEffectIndexGetEffectName(65, 3);
                        }
                        else if (selectBroderUnit.display_effects == 63)
                        {
                            displayEffects = UtiltsHelper.OnDisplayEffectIndexGetEffectName(66, 3);
                        }
                        else if (selectBroderUnit.display_effects == 64)
                        {
                            displayEffects = UtiltsHelper.OnDisplayEffectIndexGetEffectName(67, 3);
                        }
                        else
                        {
                            // Other stored effects select the list entry with the same number.
                            displayEffects = UtiltsHelper.OnDisplayEffectIndexGetEffectName(selectBroderUnit.display_effects, 3);
                        }
                    }
                    else
                    {
                        displayEffects = UtiltsHelper.OnDisplayEffectIndexGetEffectName(selectBroderUnit.display_effects, 3);
                    }

                    // The looked-up name is translated before selection because
                    // InitBroderDisplayEffects filled the list with translated names.
                    borderEffectsCmb.SelectedItem = GobalData.allcatalog.GetString(displayEffects);
                    // Speed and size are stored 1-based and the combo indices are 0-based, so
                    // stored speed 5 selects index 4.
                    borderSpeedCmb.SelectedIndex = selectBroderUnit.display_speed - 1;

                    // Stored width 4 selects index 3. A width outside 1 to 8 gives an invalid
                    // index and throws.
                    styleSizeCmb.SelectedIndex = selectBroderUnit.border_w - 1;
                    // A texture width of zero or less is taken as 64, the same width the border
                    // bitmaps are scaled to.
                    selectBroderUnit.texture_w = (selectBroderUnit.texture_w <= 0 ? 64 : selectBroderUnit.texture_w);
                    // Source image path built from the selected style's text, for example
                    // image\border\M3 for style 3.
                    string path = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + borderStyleCmb.Text;
                    // Styles after index 15, except the last entry, have a fixed width of 8 pixels
                    // (index 7), and their size box is disabled.
                    if (borderStyleCmb.SelectedIndex > 15 && borderStyleCmb.SelectedIndex != borderStyleCmb.Items.Count - 1)
                    {
                        styleSizeCmb.Enabled = false;
                        styleSizeCmb.SelectedIndex = 7;
                        // Width 8 matches index 7 of the size list.
                        selectBroderUnit.border_w = 8;
                    }
                    else
                    {
                        styleSizeCmb.Enabled = true;
                    }
                    if (borderCheckBox.Checked)
                    {
                        // Effect 62 or 65 turns the speed box off, but only while the border is
                        // enabled; the Enabled lines after this block override it for every case.
                        if (selectBroderUnit.display_effects == 62 || selectBroderUnit.display_effects == 65)
                        {
                            borderSpeedCmb.Enabled = false;
                        }
                        else
                        {
                            borderSpeedCmb.Enabled = true;
                        }
                    }
                    // Converted bitmaps are cached as convert\M<style>_<width>; for example style
                    // "3" at width 4 gives "M3_4". One is built only if it is missing.
                    string fileName = borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                    if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + fileName))
                    {
                        // The source image is scaled to 64 pixels wide and border_w pixels high
                        // before saving.
                        Bitmap bmp = FormPublicMethod.OnConvertPicture(path, new Size(64, selectBroderUnit.border_w), 0);
                        // Backslashes are turned into the platform's separator before saving.
                        bmp.Save((AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + fileName).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                        bmp.Dispose();
                        bmp = null;
                    }
                    // The screen is pointed at the cached file, not the source image.
                    LedScreen.SetBolder(this.screenInfo.DisplayKey, AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + fileName, "");
                }
                else
                {
                    // With no border unit, a default is created: style 0, effect index 2, speed 5,
                    // width 4, duration 5 and texture 64. It is then registered on the screen.
                    BroderUnitType item = new BroderUnitType();
                    // Each default is set by index, so it depends on the order of the lists filled
                    // in InitBorderStyle, InitBroderDisplayEffects and InitBroderSpeed.
                    borderStyleCmb.SelectedIndex = 0;
                    borderEffectsCmb.SelectedIndex = 2;
                    borderSpeedCmb.SelectedIndex = 4;
                    styleSizeCmb.SelectedIndex = 3;
                    string path = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + borderStyleCmb.Text;
                    // The effect number is looked up from the translated name at entry 2.
                    int displayEffect = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(borderEffectsCmb.SelectedItem.ToString(), 3);
                    // Index 3 gives width 4.
                    item.border_w = styleSizeCmb.SelectedIndex + 1;
                    // The new unit gets a fresh identifier.
                    item.unique_identifier = GlobalHelper.OnCreateGuid();
                    if (displayEffect == 65)
                    {
                        item.display_effects = 62;
                    }
                    else if (displayEffect == 66)
                    {
                        item.display_effects = 63;
                    }
                    else if (displayEffect == 67)
                    {
                        item.display_effects = 64;
                    }
                    else
                    {
                        item.display_effects = displayEffect;
                    }
                    // Index 4 gives speed 5.
                    item.display_speed = borderSpeedCmb.SelectedIndex + 1;
                    item.duration = 5;
                    item.file_path = path;
                    item.flickerfile_path = "";
                    item.texture_w = 64;
                    // The switch tests the list index, not the stored effect, so a picked 65–67
                    // gets flicker_grade 4 while its stored effect becomes 62–64.
                    switch (displayEffect)
                    {
                        case 62:
                        case 63:
                        case 64:
                            item.flicker_grade = 0;
                            break;
                        default:
                            item.flicker_grade = 4;
                            break;
                    }
                    if (borderCheckBox.Checked)
                    {
                        if (displayEffect == 62 || displayEffect == 65)
                        {
                            borderSpeedCmb.Enabled = false;
                        }
                        else
                        {
                            borderSpeedCmb.Enabled = true;
                        }
                    }
                    // Without a matching border node, the new unit is not added to any node. It is
                    // still used as selectBroderUnit by the border handlers.
                    if (broderNode != null)
                    {
                        broderNode.Obj.broder_unit.Add(item);
                    }
                    selectBroderUnit = item;
                    string convertedFilePath = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + borderStyleCmb.Text;
                    string fileName = borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                    convertedFilePath = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + fileName;
                    if (!File.Exists(convertedFilePath))
                    {
                        Bitmap bmp = FormPublicMethod.OnConvertPicture(path, new Size(64, selectBroderUnit.border_w), 0);
                        bmp.Save(convertedFilePath.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                        bmp.Dispose();
                        bmp = null;
                    }
                    int broderEffects = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(borderEffectsCmb.SelectedItem.ToString(), 3);
                    // The screen takes speed as the 1-based value plus 8; for example combo index
                    // 4 gives 13.
                    LedScreen.AddBolderObj(this.screenInfo.DisplayKey, pin.Obj.unique_identifier, sensorType.unique_identifier, convertedFilePath, "", broderEffects, borderSpeedCmb.SelectedIndex + 1 + 8, 4, sensorNode.Obj.broder_enable);
                }
                borderStyleCmb.Enabled = borderCheckBox.Checked;
                styleSizeCmb.Enabled = borderCheckBox.Checked;
                borderSpeedCmb.Enabled = borderCheckBox.Checked;
                borderEffectsCmb.Enabled = borderCheckBox.Checked;

                // The guard drops only after every control is filled, so the many assignments
                // above do not fire change handlers that would write half-loaded values back into
                // sensorType or push them to the screen.
                updating = false;
                // The marshalled area is rebuilt from the node only after loading is finished,
                // using the protocol version.
                sensorArea = UtiltsHelper.OnCreateSensorStruct(sensorNode, this.screenInfo.Obj.potocol_version);
            }
            catch (Exception ex)
            {
                // The guard is released on failure as well, or every later edit would be ignored.
                updating = false;
                logger.ErrorFormat("Config >>error>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 保存到传感器类型
        /// </summary>
        private void SaveToSensorType()
        {
            // Copies every value control into sensorType and pushes the result to the screen. It
            // does not check updating itself; its callers do, except the font style buttons, which
            // call it directly. It reads screenInfo and sensorNode, so Config must have run.
            try
            {
                // Writes are ignored while another view owns the property panel or while the
                // language is changing, because controls raise change events during a rebuild.
                if (!(treePanelView.SelectedPropView is TSPSensorView) || GobalData.IsChangeLanguage)
                {
                    return;
                }
                // The name is taken as typed, even when empty, unlike in OnNameTextChange.
                sensorType.name = txtBoxName.Text;
                // If the new position and size would go past the screen edge, the spin boxes are
                // put back to the stored values instead of clamped. Those assignments raise events
                // again, and the re-entered call then sees values that fit.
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
                // The unit index turns into showUnit the opposite way round from the selection:
                // index 0 gives 1 and index 1 gives 0.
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
                
                // The raw index is also stored as unitType. So under protocol 2, index 0 gives
                // unitType 0 with showUnit 1.
                sensorType.unitType = comboBoxSensorUnit.SelectedIndex;
                // With nothing selected, this stores null.
                sensorType.sensorAddrType = (string)comboBoxSensorAddr.SelectedItem;
                sensorType.sensor_type = comboBoxSensorType.SelectedIndex;
                sensorType.significantDigits = (int)numUpDownDecimalPlaces.Value;
                sensorType.correction = (float)numUpDownCorrection.Value;
                // The coefficient is set to 1 on every save.
                sensorType.unitCoefficient = 1;
                sensorType.dispaly_fixed_text = (chkBoxCustomText.Checked ? 1 : 0);
                // The custom text is stored only while the box is ticked, so unticking keeps the
                // last text.
                if (sensorType.dispaly_fixed_text == 1)
                {
                    sensorType.fixed_text = tbSensorCustomText.Text.Trim();
                }
                // Both the custom text color and the normal color come from the normal color
                // picker, with white as the fallback text.
                sensorType.fixed_text_color = GlobalHelper.OnConvertColorToString(colorComboBoxNormal.SelectColor, "#FFFFFF");
                sensorType.normal_color = GlobalHelper.OnConvertColorToString(colorComboBoxNormal.SelectColor, "#FFFFFF");

                // -1 is stored if no condition is selected.
                sensorType.thresh_mode = comboBoxConditions.SelectedIndex;
                sensorType.thresh = (int)numUpDownLimitValue.Value;
                sensorType.threshold_color = GlobalHelper.OnConvertColorToString(colorComboBoxThreshold.SelectColor, "#FFFFFF");
                // With no font selected, SelectedItem is null and the call throws into the catch
                // block.
                sensorType.font = comboBoxFont.SelectedItem.ToString();
                sensorType.font_size = (int)numUpDownFontSize.Value;
                sensorType.font_bold = FormPublicMethod.OnConvertBoolToInt32(fontBold);
                sensorType.font_italic = FormPublicMethod.OnConvertBoolToInt32(fontItalic);
                sensorType.font_underline = FormPublicMethod.OnConvertBoolToInt32(fontUnderLine);
                // Refreshes the button styles and enables the custom text box to match its check
                // box.
                UpdateFontBtnFlatStyle();

                GobalData.MainForm.programSaved = false;
                // The node, the marshalled struct and the screen are updated in this order because
                // the screen reads the struct built from the node.
                sensorNode.Obj = sensorType;//更新树节点
                sensorArea = UtiltsHelper.OnCreateSensorStruct(sensorNode, screenInfo.Obj.potocol_version);

                //更新屏信息
                int dataLength = Marshal.SizeOf(typeof(SensorAreaData));
                // The struct is copied into unmanaged memory only for the length of the call, and
                // is freed straight after it.
                IntPtr ptr = Marshal.AllocHGlobal(dataLength);
                Marshal.StructureToPtr(sensorArea, ptr, false);
                // OnChangeRefresh sends the buffer and reads back the adjusted size before the
                // buffer is freed.
                OnChangeRefresh(ptr);
                Marshal.FreeHGlobal(ptr);
            }
            catch (Exception e)
            {
                // Lowering the guard here means later edits are not ignored after a failed save.
                updating = false;
                logger.ErrorFormat("SaveToSensorType >>error>{0:s}", e.Message);
            }
        }

        /// <summary>
        /// 更新创建好lednodes后，获取该传感器的调整后大小，刷新属性值
        /// </summary>
        private void OnChangeRefresh(IntPtr ptr)
        {
            // The screen may change the area's size to fit its content; the adjusted width and
            // height are written back to the node and the spin boxes.
            LedScreen.ChangeSensorObj(screenInfo.DisplayKey, ptr);
            // The current size is passed in, and GetAdjustSize replaces it by reference.
            int w = sensorNode.Obj.w;
            int h = sensorNode.Obj.h;
            LedScreen.GetAdjustSize(screenInfo.DisplayKey, sensorNode.Obj.unique_identifier, ref w, ref h);
            sensorNode.Obj.w = w;
            sensorNode.Obj.h = h;
            // These assignments raise ValueChanged. With updating down, OnLocationSizeChanged runs
            // and sends MoveObj with the adjusted size.
            numUpDownW.Value = w;
            numUpDownH.Value = h;
        }

        /// <summary>
        /// 刷新的
        /// </summary>
        public void RefreshValue()
        {
            // Copies the stored position and size back into the spin boxes and marks the program
            // unsaved.
            GobalData.MainForm.programSaved = false;
            // The guard keeps these assignments from running OnLocationSizeChanged, which would
            // move the object on the screen again.
            this.updating = true;
            numUpDownX.Value = sensorType.x;
            numUpDownY.Value = sensorType.y;
            numUpDownW.Value = sensorType.w;
            numUpDownH.Value = sensorType.h;
            // The guard is lowered afterwards, whatever its earlier state was.
            this.updating = false;
        }

        private void btnBold_Click(object sender, EventArgs e)
        {
            // Each style button switches its flag and saves at once; UpdateFontBtnFlatStyle then
            // shows an active style as a raised button.
            fontBold = !fontBold;
            // If SaveToSensorType returns early because another view is selected, the flag stays
            // switched but is not stored.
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
        #region 初始化控件方法

        /// <summary>
        /// 初始化传感器字体
        /// </summary>
        private void InitSensorFontName()
        {
            // The list is rebuilt from the shared GobalData.SystemFont cache, which other views
            // can also fill.
            comboBoxFont.Items.Clear();
            if (GobalData.SystemFont != null
                && GobalData.SystemFont.Count > 0)
            {
                for (int i = 0; i < GobalData.SystemFont.Count; i++)
                {
                    comboBoxFont.Items.Add(GobalData.SystemFont[i]);
                }
            }
            else
            {
                GobalData.SystemFont = FormPublicMethod.OnGetSystemFontName();
                // When no font list is cached, the system fonts are loaded into the shared cache
                // and the method runs once more to fill the combo.
                InitSensorFontName();
            }
        }

        /// <summary>
        /// 初始化传感器连接方式
        /// </summary>
        /// <param name="deviceType"></param>
        private void YB_Init_GeneralSensor_SensorAddress(int deviceType)
        {
            // Whatever the device type, the list holds only the single entry RS485, so index 0 is
            // the only valid address.
            comboBoxSensorAddr.Items.Clear();
            comboBoxSensorAddr.Items.Add("RS485");
        }

        /// <summary>
        /// 初始化传感器类型的方法
        /// </summary>
        private void YB_Init_GeneralSensor_SensorType()
        {
            // There are two entries, each made of the translated load prefix plus a translated
            // suffix: -PM at index 0 and -QX at index 1. The index is stored as sensor_type.
            comboBoxSensorType.Items.Clear();
            string comboBoxSensorTypePM = GobalData.allcatalog.GetString(GobalData.LoadPCPrefix) + GobalData.allcatalog.GetString("-PM");
            comboBoxSensorType.Items.Add(comboBoxSensorTypePM);//PM2.5
            comboBoxSensorType.Items.Add(GobalData.allcatalog.GetString(GobalData.LoadPCPrefix) + GobalData.allcatalog.GetString("-QX"));
        }

        /// <summary>
        /// 初始化传感器单位
        /// </summary>
        private void YB_Init_GeneralSensor_GeneralUnit(int potocol_version)
        {
            // Index 0 is the unit text and index 1 the translated None, for every protocol
            // version. SaveToSensorType turns the index into showUnit.
            comboBoxSensorUnit.Items.Clear();
            comboBoxSensorUnit.Items.Add("ug/m³");
            comboBoxSensorUnit.Items.Add(GobalData.allcatalog.GetString("None"));
        }

        /// <summary>
        /// 初始化传感器阈值条件
        /// </summary>
        private void YB_Init_GeneralSensor_Threshold()
        {
            this.comboBoxConditions.Items.Clear();
            // The two threshold conditions have empty text; OnTimeFlagDrawItem draws their images
            // from imageList1 by index.
            this.comboBoxConditions.Items.Add("");
            this.comboBoxConditions.Items.Add("");
        }
        #endregion
        #region 窗体方法
        /// <summary>
        /// 字体样式改变
        /// </summary>
        private void UpdateFontBtnFlatStyle()
        {
            // A Standard, raised style marks an active font style, and Flat marks an inactive one.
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
        /// 传感器类型
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSensorTypeSelectedChange(object sender, EventArgs e)
        {
            // Writes the type index and then saves. SaveToSensorType reads the same index again.
            try
            {
                if (updating)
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
        /// Moves the area on the screen straight from the four spin boxes, without going through
        /// SaveToSensorType.
        /// </summary>
        private void OnLocationSizeChanged(object sender, EventArgs e)
        {
            // Skipped during loading and during a language change.
            if (updating || GobalData.IsChangeLanguage)
            {
                return;
            }
            // The bounds are checked on each axis on its own: a move that does not fit is undone
            // and the stored value shown again, while the other axis is still accepted.
            if (((int)numUpDownX.Value + (int)numUpDownW.Value) > screenInfo.Obj.w)
            {
                // Putting back the stored values raises this handler again. That run finds values
                // that fit and stores them unchanged.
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
            // MoveObj takes the corners, left, top, right and bottom; for example x=10, w=64 gives
            // a right edge of 74.
            LedScreen.MoveObj(screenInfo.DisplayKey, sensorType.x, sensorType.y, sensorType.x + sensorType.w, sensorType.y + sensorType.h);
            // Any accepted or undone move marks the program unsaved.
            GobalData.MainForm.programSaved = false;
        }

        /// <summary>
        /// Shared handler for most value controls. It saves only once loading has finished.
        /// </summary>
        private void OnControllerChanged(object sender, EventArgs e)
        {
            if (updating != true)
            {
                SaveToSensorType();
            }
        }

        /// <summary>
        /// Precision changes take the same save path as the other controls.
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
        /// Runs on the Click of both color pickers, so a save follows each click once loading is
        /// over.
        /// </summary>
        private void colorComboBoxCustomerText_ColorChanged(object sender, EventArgs e)
        {
            if (updating != true)
            {
                SaveToSensorType();
            }
        }
        /// <summary>
        /// 显示修正值计算说明
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void helperPicBox_Click(object sender, EventArgs e)
        {
            // The help text computes 0.1^precision × correction; for example precision 2 and
            // correction 3 give 0.01 × 3 = 0.03.
            MessageBox.Show("修正值 = 0.1 ^ 小数点位数 * 修正系数 = 0.1 ^ " + numUpDownDecimalPlaces.Value + " * "
                             + numUpDownCorrection.Value + " = "
                             + Math.Pow(0.1, Double.Parse(numUpDownDecimalPlaces.Value.ToString()))
                             * Double.Parse(numUpDownCorrection.Value.ToString()));
        }

        /// <summary>
        /// Stores a new transparency and sends it to the screen. It does not check updating.
        /// </summary>
        internal void OnAlphaChange(int alpha)
        {
            try
            {
                sensorType.transparency = alpha;
                // Transparency is a percentage and the screen takes a fraction; for example 80
                // gives 0.8.
                LedScreen.ChangeAlpha(screenInfo.DisplayKey, (float)(sensorType.transparency / 100.0));
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnAlphaChange >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Updates only the name and the label of the selected tree node; the screen is not told.
        /// No updating check is made, so the name assignment in Config runs it too.
        /// </summary>
        private void OnNameTextChange(object sender, EventArgs e)
        {
            // An empty name is never stored, so the tree node keeps its last non-empty label.
            if (String.IsNullOrEmpty(txtBoxName.Text))
            {
                return;
            }
            sensorType.name = txtBoxName.Text;
            //实时显示修改树节点名称

            GobalData.MainForm.LeftView.treePanelView.programTreeView.SelectedNode.Text = sensorType.name;
        }
        #endregion

        #region 边框事件
        /// <summary>
        /// 边框选中框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBorderChecked(object sender, EventArgs e)
        {
            // Turns the border on or off on the screen and in the model, then reads back the area
            // size the screen adjusted.
            try
            {
                if (updating)
                {
                    return;
                }
                // The guard stays raised while W and H are set from the adjusted size, so this
                // does not run a move or save.
                updating = true;
                borderStyleCmb.Enabled = borderCheckBox.Checked;
                styleSizeCmb.Enabled = borderCheckBox.Checked;
                borderSpeedCmb.Enabled = borderCheckBox.Checked;
                borderEffectsCmb.Enabled = borderCheckBox.Checked;
                if (borderCheckBox.Checked)
                {
                    // The screen's border is enabled before the model flag is set.
                    LedScreen.EnableBolderObj(screenInfo.DisplayKey, 1);
                    sensorType.broder_enable = 1;
                    // If no effect is selected, this call throws and the catch block lowers the
                    // guard.
                    int displayEffect = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(borderEffectsCmb.SelectedItem.ToString(), 3);
                    // Effects 62 and 65 do not use speed, so the speed box stays off for them
                    // while the border is on.
                    if (displayEffect == 62 || displayEffect == 65)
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
                //更新显示区域
                int w = sensorNode.Obj.w;
                int h = sensorNode.Obj.h;
                LedScreen.GetAdjustSize(screenInfo.DisplayKey, sensorNode.Obj.unique_identifier, ref w, ref h);
                sensorNode.Obj.w = w;
                sensorNode.Obj.h = h;
                numUpDownW.Value = w;
                numUpDownH.Value = h;
                updating = false;
                // Either state change marks the program unsaved.
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                updating = false;
                logger.ErrorFormat("OnBorderChecked >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 边框图片选项绘制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBorderStyleDrawItem(object sender, DrawItemEventArgs e)
        {
            // Draws each border style entry: its preview from imageList at the item's left edge
            // and the name after the image width. For example, with 64-pixel images and a left
            // edge of 0, the text starts at x 64.
            try
            {
                Graphics g = e.Graphics;
                Rectangle bounds = e.Bounds;
                Size size = this.imageList.ImageSize;
                // A new FontDialog is made on each draw only to read its default Font for the item
                // text.
                FontDialog dialog = new FontDialog();
                Font f = dialog.Font;
                //设置ComboBox的项绘制时要自行绘制，画出Image与Text
                if (e.Index >= 0)
                {
                    // Items are strings, so the cast holds for every entry added in
                    // InitBorderStyle.
                    string n = (string)this.borderStyleCmb.Items[e.Index];
                    StringFormat strF = new StringFormat();
                    strF.Alignment = StringAlignment.Near;

                    // Both branches draw the same thing: the border image at the left, then the
                    // name to the right of the image width.
                    if (e.State == (DrawItemState.NoAccelerator | DrawItemState.NoFocusRect))
                    {
                        // The image is chosen by item index, which relies on InitBorderStyle
                        // keeping names and images paired.
                        imageList.Draw(e.Graphics, bounds.Left, bounds.Top, e.Index);
                        e.Graphics.DrawString(n, f, new SolidBrush(Color.Black), bounds.Left + size.Width, bounds.Top);
                        e.DrawFocusRectangle();
                    }
                    else
                    {
                        imageList.Draw(e.Graphics, bounds.Left, bounds.Top, e.Index);
                        e.Graphics.DrawString(n, f, new SolidBrush(Color.Black), bounds.Left + size.Width, bounds.Top);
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
        /// Draws the threshold condition entries in the same way, with images from imageList1. The
        /// item text is empty, so only the image is visible.
        /// </summary>
        private void OnTimeFlagDrawItem(object sender, DrawItemEventArgs e)//下拉选框DropDownList图片效果
        {
            try
            {
                Graphics g = e.Graphics;
                Rectangle bounds = e.Bounds;
                Size size = this.imageList1.ImageSize;
                FontDialog dialog = new FontDialog();
                Font f = dialog.Font;
                //设置ComboBox的项绘制时要自行绘制，画出Image与Text
                if (e.Index >= 0)
                {
                    string n = (string)this.comboBoxConditions.Items[e.Index];
                    StringFormat strF = new StringFormat();
                    strF.Alignment = StringAlignment.Near;

                    if (e.State == (DrawItemState.NoAccelerator | DrawItemState.NoFocusRect))
                    {
                        imageList1.Draw(e.Graphics, bounds.Left, bounds.Top, e.Index);
                        e.Graphics.DrawString(n, f, new SolidBrush(Color.Black), bounds.Left + size.Width, bounds.Top);
                        e.DrawFocusRectangle();
                    }
                    else
                    {
                        imageList1.Draw(e.Graphics, bounds.Left, bounds.Top, e.Index);
                        e.Graphics.DrawString(n, f, new SolidBrush(Color.Black), bounds.Left + size.Width, bounds.Top);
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
        /// 边框样式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBroderStyleChanged(object sender, EventArgs e)
        {
            // Applies a new border style. It fixes the width for some styles, makes sure the
            // converted bitmap exists, then points the screen at it and stores the source path.
            try
            {
                if (updating)
                {
                    return;
                }
                // Raising the guard stops the styleSizeCmb assignment below from running
                // OnBroderStyleSizeChanged, which would convert and send the border a second time.
                updating = true;
                string path = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + borderStyleCmb.Text;
                // Same rule as in Config: styles after index 15, except the last entry, are fixed
                // at width 8.
                if (borderStyleCmb.SelectedIndex > 15 && borderStyleCmb.SelectedIndex != borderStyleCmb.Items.Count - 1)
                {
                    styleSizeCmb.Enabled = false;
                    styleSizeCmb.SelectedIndex = 7;
                    // Width 8 is stored in the unit, matching index 7 of the size list.
                    selectBroderUnit.border_w = 8;
                }
                else
                {
                    styleSizeCmb.Enabled = true;
                }
                // For example, style 3 with width 8 gives M3_8 in the convert folder.
                string fileName = borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + fileName))
                {
                    Bitmap bmp = FormPublicMethod.OnConvertPicture(path, new Size(64, selectBroderUnit.border_w), 0);
                    bmp.Save((AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + fileName).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                    bmp.Dispose();
                    bmp = null;
                }
                // The screen always gets the converted file for the current style and width.
                LedScreen.SetBolder(screenInfo.DisplayKey, AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + fileName, "");
                // The unit keeps the source image path, not the converted cache file that the
                // screen uses.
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
        /// <summary>
        /// 边框样式大小
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBroderStyleSizeChanged(object sender, EventArgs e)
        {
            // Applies a new border width from the size list, reusing a cached bitmap when one
            // exists.
            try
            {
                if (updating)
                {
                    return;
                }
                updating = true;
                // Index 0 gives width 1, and index 7 gives 8.
                selectBroderUnit.border_w = styleSizeCmb.SelectedIndex + 1;
                String path = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + borderStyleCmb.Text;
                string fileName = borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + fileName))
                {
                    Bitmap bmp = FormPublicMethod.OnConvertPicture(path, new Size(64, selectBroderUnit.border_w), 0);
                    bmp.Save((AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + fileName).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                    bmp.Dispose();
                    bmp = null;
                }
                // The screen gets the cached bitmap, and the unit keeps its source file_path.
                LedScreen.SetBolder(screenInfo.DisplayKey, AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + fileName, "");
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
        /// 边框特效
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBroderEffectsChanged(object sender, EventArgs e)
        {
            // Applies a new border effect on the screen and in the unit, and sets whether a speed
            // can be chosen.
            try
            {
                if (updating)
                {
                    return;
                }
                updating = true;
                // With no effect selected, SelectedItem is null and the handler ends in the catch
                // block.
                string stateDisplayEffectsItem = borderEffectsCmb.SelectedItem.ToString();
                int broderEffects = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(stateDisplayEffectsItem, 3);
                // The new effect goes to the screen first, then into the model, where list entries
                // 65–67 are stored as 62–64.
                LedScreen.ChangeBolder(screenInfo.DisplayKey, borderSpeedCmb.SelectedIndex + 1 + 8, 4, broderEffects);
                if (broderEffects == 65)
                {
                    selectBroderUnit.display_effects = 62;
                }
                else if (broderEffects == 66)
                {
                    selectBroderUnit.display_effects = 63;
                }
                else if (broderEffects == 67)
                {
                    selectBroderUnit.display_effects = 64;
                }
                else
                {
                    selectBroderUnit.display_effects = broderEffects;
                }
                // flicker_grade follows the list number, not the stored one. For example, list
                // entry 66 stores effect 63 with flicker_grade 4.
                switch (broderEffects)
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
                if (broderEffects == 62 || broderEffects == 65)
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
        /// 边框速度
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBroderSpeedChanged(object sender, EventArgs e)
        {
            // Sends a new speed to the screen together with the current effect, and stores it in
            // the unit.
            try
            {
                if (updating)
                {
                    return;
                }
                updating = true;
                string stateDisplayEffectsItem = borderEffectsCmb.SelectedItem.ToString();
                int broderEffects = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(stateDisplayEffectsItem, 3);
                // The speed change goes to the screen with the current effect index; the speed is
                // given as the 1-based value plus 8.
                LedScreen.ChangeBolder(screenInfo.DisplayKey, borderSpeedCmb.SelectedIndex + 1 + 8, 4, broderEffects);
                // For example, index 2 stores speed 3, and the screen was sent 11.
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
        /// 传感器帮助按键区
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnHelperClick(object sender, EventArgs e)
        {
            // Opens the help window with an image chosen for this screen's device.
            try
            {
                // The window is placed 330 pixels right of this view's left edge and 100 pixels
                // above the middle view.
                int x = 330 + this.Location.X;
                int y = (GobalData.MainForm.MiddleView.Location.Y) - 100;
                if (this.sensorForm != null)
                {
                    // Any open help window is closed first, so only one is shown at a time.
                    this.sensorForm.Close();
                }
                // A new window is created on each click.
                SensorForm sensorForm = new SensorForm();
                sensorForm.Icon = GobalData.MainForm.Icon;
                sensorForm.Location = new Point(x, y);
                Image img = null;
                // The help image path is built from the device name, with "(down)" or "(up)" added
                // only when more than one address is listed.
                string path = GobalData.appPath + "\\image\\sensor\\pm\\" + screenInfo.Obj.device_name + (comboBoxSensorAddr.Items.Count > 1 ? (comboBoxSensorAddr.SelectedIndex == 0 ? "(down)" : "(up)") : "") + ".jpg";

                // The image is copied into a new Bitmap so the file stream can be closed. An image
                // made by Image.FromStream needs its stream open for as long as it is used.
                using (Stream sm = System.IO.File.OpenRead(path))
                {
                    using (Image source = Image.FromStream(sm))
                    {
                        img = new Bitmap(source);
                    }
                    sm.Close();
                }
                sensorForm.Config(img);
                // Show is non-modal, so editing can go on while the window is open.
                sensorForm.Show();
                // Kept so the next click closes this window first.
                this.sensorForm = sensorForm;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnHelperClick >> ERROR>{0:s}", ex.Message);
            }
        }
        #endregion

        #region 边框数据初始化
        /// <summary>
        /// 初始化边框展示效果
        /// </summary>
        private void InitBroderDisplayEffects()
        {
            // Fills the border effect list with translated names from
            // GobalData.BorderDisplayEffects.
            try
            {
                // The earlier guard state is saved and restored, so a call from Config, which has
                // the guard up, leaves it up.
                bool wasUpdating = updating;
                updating = true;
                borderEffectsCmb.Items.Clear();
                int k = 0;
                string effectName = "";
                foreach (var item in GobalData.BorderDisplayEffects)
                {
                    k = item.Key;
                    effectName = GobalData.allcatalog.GetString(item.Value);
                    // Entries follow the enumeration order of BorderDisplayEffects, and the
                    // default effect index 2 in Config depends on that order.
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
        /// 初始化边框速度
        /// </summary>
        private void InitBroderSpeed()
        {
            // Fills the speed and width lists with the same values, 1 to 8.
            borderSpeedCmb.Items.Clear();
            // Speed and width both offer 1–8, so an index is the stored value minus one.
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
        /// 初始化边框样式
        /// </summary>
        private void InitBorderStyle()
        {
            try
            {
                // Both the names and the images are cleared first, so they stay paired by index
                // after a refill.
                borderStyleCmb.Items.Clear();
                imageList.Images.Clear();
                // Names and images are paired by index, so each image in BroderImages must be in
                // the same position as its name in BroderStrs.
                for (int i = 0; i < GobalData.MainForm.LeftView.treePanelView.BroderStrs.Count; i++)
                {
                    borderStyleCmb.Items.Add(GobalData.MainForm.LeftView.treePanelView.BroderStrs[i]);
                    imageList.Images.Add((System.Drawing.Image)GobalData.BroderImages[i]);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("InitBorderStyle >> ERROR>{0:s}", ex.Message);
            }
        }
        #endregion
    }
}
