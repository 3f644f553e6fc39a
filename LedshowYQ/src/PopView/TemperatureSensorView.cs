/*
 * Edits one temperature or humiture sensor area of an LED program and keeps the screen preview in
 * step with it. Config copies a SensorNode's model into the controls, correcting position, font,
 * port and range values, and links or builds the border unit found among the parent program's
 * children. SaveToSensorType copies the controls back into the model, rebuilds the area struct and
 * passes it to LedScreen. Every handler shares the updating flag, and Config must run before any
 * handler fires because they read sensorType, screenInfo and selectBroderUnit.
 */
namespace LedshowYQ.PopView
{
    using GNU.Gettext.WinForms;
    using Alrerel.DynamicallyPre;
    using Alrerel.Utils.Helper;
    using Alrerel.Xml;
    using LedshowYQ;
    using LedshowYQ.Model;
    using LedshowYQ.Preview.ColorComBox;
    using LedshowYQ.UtilsView;
    using LedshowYQ.Utils;
    using log4net;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Windows.Forms;
using Ledshow.Controller;

    public class TemperatureSensorView : UserControl
    {
        #region Controls
        private IContainer components = null;
        private GroupBox gbox_temperature_sensor;
        private NumericUpDown numUpDownDecimalPlaces;
        private NumericUpDown numUpDownCorrection;
        private Label labCorrection;
        private Label labMode;
        private Label labTemperatureUnit;
        private Label labSensorAddr;
        private Label labSensorType;
        private CheckBox chkBoxCustomText;
        private Label label_temperature_font;
        private NumericUpDown numUpDownThreshold;
        private Label labAlarm;
        private Label labNormal;
        private Button btnUnderLine;
        private Button btnItalic;
        private Button btnBold;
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
        internal TextBox customText;
        internal NumericUpDown numUpDownFontSize;
        private Label label3;
        private Label label2;
        private ComboBox borderStyleCmb;
        private ImageList imageList;
        private ImageList imageList1;
        private ColorCombox colorComboBoxNormal;
        private ColorCombox colorComboBoxAlarm;
        private GroupBox borderGroupBox;
        private CheckBox borderCheckBox;
        private CCWin.SkinControl.SkinComboBox comboBoxFont;
        private CCWin.SkinControl.SkinComboBox comboBoxSensorType;
        private CCWin.SkinControl.SkinComboBox comboBoxAddr;
        private CCWin.SkinControl.SkinComboBox comboBoxTemperatureUnit;
        private CCWin.SkinControl.SkinComboBox styleSizeCmb;
        private CCWin.SkinControl.SkinComboBox borderEffectsCmb;
        private CCWin.SkinControl.SkinComboBox borderSpeedCmb;
        private ComboBox comboBoxCondition;
        private PictureBox helperPicBox;
        private Label shareProgramLabel;
        #endregion

        #region Variable
        /// <summary>
        /// Keeps the controls' original property values so Localizer.Revert can put them back
        /// before each new translation pass. Both the constructor and every Config call use it.
        /// </summary>
        private GNU.Gettext.WinForms.ObjectPropertiesStore store = new GNU.Gettext.WinForms.ObjectPropertiesStore();
        private static readonly log4net.ILog logger = LogManager.GetLogger(typeof(TemperatureSensorView));
        /// <summary>
        /// SaveToSensorType checks this view's SelectedPropView and saves only while a panel of
        /// this kind is the one selected.
        /// </summary>
        public TreePanelView treePanelView;
        /// <summary>
        /// The tree node being edited. OnChangeRefresh and OnBorderChecked write the screen-checked
        /// width and height back into its Obj.
        /// </summary>
        private SensorNode sensorNode;
        /// <summary>
        /// The node's model object. Config fills the controls from it and corrects it, and every
        /// saving handler writes into it. SaveToSensorType then assigns it back to sensorNode.Obj.
        /// </summary>
        private SensorType sensorType;
        /// <summary>
        /// Supplies the width and height bounds, protocol version, device type, barcode and device
        /// name used by this panel. It also supplies the DisplayKey passed to every LedScreen call.
        /// </summary>
        private ScreenNode screenInfo;
        /// <summary>
        /// The parent program node. Its program_share flag locks the panel, and its children are
        /// searched for this area's border node.
        /// </summary>
        private ProgramInfoNode pin;
        /// <summary>
        /// The border node of the parent program whose association_panel equals this sensor's
        /// unique_identifier. It is null when Config finds none.
        /// </summary>
        private BroderNode broderNode;
        /// <summary>
        /// The border unit that the style, size, effect and speed handlers change. It is either the
        /// first unit of broderNode or a unit newly built by Config, so Config must run before any
        /// border handler.
        /// </summary>
        private BroderUnitType selectBroderUnit;
        /// <summary>
        /// While true, change handlers return without saving. Code that assigns control values
        /// itself raises it first and clears it afterwards, as Config, RefreshValue and the border
        /// handlers do.
        /// </summary>
        private bool updating;
        /// <summary>
        /// Font style flags toggled by the B/I/U buttons. UpdateFontBtnFlatStyle shows them, and
        /// SaveToSensorType stores them as integers.
        /// </summary>
        private bool fontBold;
        private bool fontItalic;
        private bool fontUnderLine;
        /// <summary>
        /// The area struct built from sensorNode by UtiltsHelper.OnCreateSensorStruct.
        /// SaveToSensorType marshals it into unmanaged memory for LedScreen.ChangeSensorObj.
        /// </summary>
        private Alrerel.DynamicallyPre.LedAreaInfo.SensorAreaData sensorArea;
        /// <summary>
        /// The help window that is open, if any. OnHelperClick closes it before opening another.
        /// </summary>
        private SensorForm sensorForm = null;
        #endregion

        #region Clearup
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components is the container both ImageLists were created with, so disposing it
            // releases them as well.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 组件设计器生成的代码
        /// <summary>
        /// Lays out the three group boxes: name and location at the left, sensor settings in the
        /// middle and colourful border settings at the right. Most sensor controls share
        /// OnControllerChanged. Unit, precision, sensor type, name, the four location boxes and
        /// each border combo have their own handlers, and both colour pickers raise
        /// OnNormalColorComboBoxChanged on Click. Initial ranges are threshold −100..100, precision
        /// 0..4, correction −5..5 and font size 4..100; Config changes some of these per protocol.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TemperatureSensorView));
            this.gbox_temperature_sensor = new GroupBox();
            this.helperPicBox = new PictureBox();
            this.comboBoxCondition = new ComboBox();
            this.comboBoxTemperatureUnit = new CCWin.SkinControl.SkinComboBox();
            this.comboBoxAddr = new CCWin.SkinControl.SkinComboBox();
            this.comboBoxSensorType = new CCWin.SkinControl.SkinComboBox();
            this.comboBoxFont = new CCWin.SkinControl.SkinComboBox();
            this.colorComboBoxAlarm = new ColorCombox();
            this.colorComboBoxNormal = new ColorCombox();
            this.labAlarm = new Label();
            this.numUpDownThreshold = new NumericUpDown();
            this.btnUnderLine = new Button();
            this.numUpDownDecimalPlaces = new NumericUpDown();
            this.btnItalic = new Button();
            this.numUpDownCorrection = new NumericUpDown();
            this.btnBold = new Button();
            this.numUpDownFontSize = new NumericUpDown();
            this.labNormal = new Label();
            this.customText = new TextBox();
            this.chkBoxCustomText = new CheckBox();
            this.labCorrection = new Label();
            this.labTemperatureUnit = new Label();
            this.labSensorAddr = new Label();
            this.labSensorType = new Label();
            this.labMode = new Label();
            this.label_temperature_font = new Label();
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
            this.imageList = new ImageList(this.components);
            this.label3 = new Label();
            this.label2 = new Label();
            this.borderStyleCmb = new ComboBox();
            this.borderGroupBox = new GroupBox();
            this.borderSpeedCmb = new CCWin.SkinControl.SkinComboBox();
            this.borderEffectsCmb = new CCWin.SkinControl.SkinComboBox();
            this.styleSizeCmb = new CCWin.SkinControl.SkinComboBox();
            this.borderCheckBox = new CheckBox();
            this.imageList1 = new ImageList(this.components);
            this.shareProgramLabel = new Label();
            this.gbox_temperature_sensor.SuspendLayout();
            ((ISupportInitialize)(this.helperPicBox)).BeginInit();
            ((ISupportInitialize)(this.numUpDownThreshold)).BeginInit();
            ((ISupportInitialize)(this.numUpDownDecimalPlaces)).BeginInit();
            ((ISupportInitialize)(this.numUpDownCorrection)).BeginInit();
            ((ISupportInitialize)(this.numUpDownFontSize)).BeginInit();
            this.groupBoxLocation.SuspendLayout();
            ((ISupportInitialize)(this.numUpDownH)).BeginInit();
            ((ISupportInitialize)(this.numUpDownY)).BeginInit();
            ((ISupportInitialize)(this.numUpDownW)).BeginInit();
            ((ISupportInitialize)(this.numUpDownX)).BeginInit();
            this.borderGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbox_temperature_sensor
            // 
            this.gbox_temperature_sensor.Controls.Add(this.helperPicBox);
            this.gbox_temperature_sensor.Controls.Add(this.comboBoxCondition);
            this.gbox_temperature_sensor.Controls.Add(this.comboBoxTemperatureUnit);
            this.gbox_temperature_sensor.Controls.Add(this.comboBoxAddr);
            this.gbox_temperature_sensor.Controls.Add(this.comboBoxSensorType);
            this.gbox_temperature_sensor.Controls.Add(this.comboBoxFont);
            this.gbox_temperature_sensor.Controls.Add(this.colorComboBoxAlarm);
            this.gbox_temperature_sensor.Controls.Add(this.colorComboBoxNormal);
            this.gbox_temperature_sensor.Controls.Add(this.labAlarm);
            this.gbox_temperature_sensor.Controls.Add(this.numUpDownThreshold);
            this.gbox_temperature_sensor.Controls.Add(this.btnUnderLine);
            this.gbox_temperature_sensor.Controls.Add(this.numUpDownDecimalPlaces);
            this.gbox_temperature_sensor.Controls.Add(this.btnItalic);
            this.gbox_temperature_sensor.Controls.Add(this.numUpDownCorrection);
            this.gbox_temperature_sensor.Controls.Add(this.btnBold);
            this.gbox_temperature_sensor.Controls.Add(this.numUpDownFontSize);
            this.gbox_temperature_sensor.Controls.Add(this.labNormal);
            this.gbox_temperature_sensor.Controls.Add(this.customText);
            this.gbox_temperature_sensor.Controls.Add(this.chkBoxCustomText);
            this.gbox_temperature_sensor.Controls.Add(this.labCorrection);
            this.gbox_temperature_sensor.Controls.Add(this.labTemperatureUnit);
            this.gbox_temperature_sensor.Controls.Add(this.labSensorAddr);
            this.gbox_temperature_sensor.Controls.Add(this.labSensorType);
            this.gbox_temperature_sensor.Controls.Add(this.labMode);
            this.gbox_temperature_sensor.Controls.Add(this.label_temperature_font);
            this.gbox_temperature_sensor.Location = new Point(125, -3);
            this.gbox_temperature_sensor.Margin = new Padding(3, 4, 3, 4);
            this.gbox_temperature_sensor.Name = "gbox_temperature_sensor";
            this.gbox_temperature_sensor.Padding = new Padding(3, 4, 3, 4);
            this.gbox_temperature_sensor.Size = new Size(532, 168);
            this.gbox_temperature_sensor.TabIndex = 11;
            this.gbox_temperature_sensor.TabStop = false;
            // 
            // helperPicBox
            // 
            this.helperPicBox.Image = ((Image)(resources.GetObject("helperPicBox.Image")));
            this.helperPicBox.InitialImage = ((Image)(resources.GetObject("helperPicBox.InitialImage")));
            this.helperPicBox.Location = new Point(221, 131);
            this.helperPicBox.Margin = new Padding(3, 4, 3, 4);
            this.helperPicBox.Name = "helperPicBox";
            this.helperPicBox.Size = new Size(28, 30);
            this.helperPicBox.SizeMode = PictureBoxSizeMode.StretchImage;
            this.helperPicBox.TabIndex = 72;
            this.helperPicBox.TabStop = false;
            this.helperPicBox.Click += new EventHandler(this.OnHelperClick);
            // 
            // comboBoxCondition
            // 
            this.comboBoxCondition.DrawMode = DrawMode.OwnerDrawVariable;
            this.comboBoxCondition.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxCondition.FormattingEnabled = true;
            this.comboBoxCondition.Location = new Point(48, 139);
            this.comboBoxCondition.Name = "comboBoxCondition";
            this.comboBoxCondition.Size = new Size(53, 22);
            this.comboBoxCondition.TabIndex = 59;
            this.comboBoxCondition.DrawItem += new DrawItemEventHandler(this.OnTimeFlagDrawItem);
            this.comboBoxCondition.SelectedIndexChanged += new EventHandler(this.OnControllerChanged);
            // 
            // comboBoxTemperatureUnit
            // 
            this.comboBoxTemperatureUnit.BaseColor = SystemColors.Control;
            this.comboBoxTemperatureUnit.BorderColor = SystemColors.ButtonShadow;
            this.comboBoxTemperatureUnit.DrawMode = DrawMode.OwnerDrawFixed;
            this.comboBoxTemperatureUnit.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxTemperatureUnit.FormattingEnabled = true;
            this.comboBoxTemperatureUnit.Location = new Point(225, 37);
            this.comboBoxTemperatureUnit.Name = "comboBoxTemperatureUnit";
            this.comboBoxTemperatureUnit.Size = new Size(64, 22);
            this.comboBoxTemperatureUnit.TabIndex = 58;
            this.comboBoxTemperatureUnit.WaterText = "";
            this.comboBoxTemperatureUnit.SelectedIndexChanged += new EventHandler(this.OnUnitTypeChanged);
            // 
            // comboBoxAddr
            // 
            this.comboBoxAddr.BaseColor = SystemColors.Control;
            this.comboBoxAddr.BorderColor = SystemColors.ButtonShadow;
            this.comboBoxAddr.DrawMode = DrawMode.OwnerDrawFixed;
            this.comboBoxAddr.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxAddr.FormattingEnabled = true;
            this.comboBoxAddr.Location = new Point(104, 37);
            this.comboBoxAddr.Name = "comboBoxAddr";
            this.comboBoxAddr.Size = new Size(115, 22);
            this.comboBoxAddr.TabIndex = 57;
            this.comboBoxAddr.WaterText = "";
            this.comboBoxAddr.SelectedIndexChanged += new EventHandler(this.OnControllerChanged);
            // 
            // comboBoxSensorType
            // 
            this.comboBoxSensorType.BaseColor = SystemColors.Control;
            this.comboBoxSensorType.BorderColor = SystemColors.ButtonShadow;
            this.comboBoxSensorType.DrawMode = DrawMode.OwnerDrawFixed;
            this.comboBoxSensorType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxSensorType.FormattingEnabled = true;
            this.comboBoxSensorType.Location = new Point(5, 37);
            this.comboBoxSensorType.Name = "comboBoxSensorType";
            this.comboBoxSensorType.Size = new Size(94, 22);
            this.comboBoxSensorType.TabIndex = 56;
            this.comboBoxSensorType.WaterText = "";
            this.comboBoxSensorType.SelectedIndexChanged += new EventHandler(this.OnSensorTypeSelectedValueChange);
            // 
            // comboBoxFont
            // 
            this.comboBoxFont.BaseColor = SystemColors.Control;
            this.comboBoxFont.BorderColor = SystemColors.ButtonShadow;
            this.comboBoxFont.DrawMode = DrawMode.OwnerDrawFixed;
            this.comboBoxFont.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxFont.FormattingEnabled = true;
            this.comboBoxFont.Location = new Point(225, 89);
            this.comboBoxFont.Name = "comboBoxFont";
            this.comboBoxFont.Size = new Size(134, 22);
            this.comboBoxFont.TabIndex = 54;
            this.comboBoxFont.WaterText = "";
            this.comboBoxFont.SelectedIndexChanged += new EventHandler(this.OnControllerChanged);
            // 
            // colorComboBoxAlarm
            // 
            this.colorComboBoxAlarm.BackColor = Color.Black;
            this.colorComboBoxAlarm.BorderStyle = BorderStyle.FixedSingle;
            this.colorComboBoxAlarm.Location = new Point(158, 140);
            this.colorComboBoxAlarm.Margin = new Padding(3, 5, 3, 5);
            this.colorComboBoxAlarm.Name = "colorComboBoxAlarm";
            this.colorComboBoxAlarm.SelectColor = Color.Black;
            this.colorComboBoxAlarm.Size = new Size(36, 21);
            this.colorComboBoxAlarm.TabIndex = 53;
            this.colorComboBoxAlarm.Click += new EventHandler(this.OnNormalColorComboBoxChanged);
            // 
            // colorComboBoxNormal
            // 
            this.colorComboBoxNormal.BackColor = Color.Black;
            this.colorComboBoxNormal.BorderStyle = BorderStyle.FixedSingle;
            this.colorComboBoxNormal.Location = new Point(6, 140);
            this.colorComboBoxNormal.Margin = new Padding(3, 5, 3, 5);
            this.colorComboBoxNormal.Name = "colorComboBoxNormal";
            this.colorComboBoxNormal.SelectColor = Color.Black;
            this.colorComboBoxNormal.Size = new Size(36, 21);
            this.colorComboBoxNormal.TabIndex = 52;
            this.colorComboBoxNormal.Click += new EventHandler(this.OnNormalColorComboBoxChanged);
            // 
            // labAlarm
            // 
            this.labAlarm.AutoSize = true;
            this.labAlarm.Location = new Point(155, 122);
            this.labAlarm.Name = "labAlarm";
            this.labAlarm.Size = new Size(60, 16);
            this.labAlarm.TabIndex = 40;
            this.labAlarm.Text = "Threshold";
            // 
            // numUpDownThreshold
            // 
            this.numUpDownThreshold.Location = new Point(104, 140);
            this.numUpDownThreshold.Margin = new Padding(3, 4, 3, 4);
            this.numUpDownThreshold.Minimum = new decimal(new int[] { 100, 0, 0, -2147483648 });
            this.numUpDownThreshold.Name = "numUpDownThreshold";
            this.numUpDownThreshold.Size = new Size(48, 21);
            this.numUpDownThreshold.TabIndex = 39;
            this.numUpDownThreshold.ValueChanged += new EventHandler(this.OnControllerChanged);
            // 
            // btnUnderLine
            // 
            this.btnUnderLine.FlatStyle = FlatStyle.Flat;
            this.btnUnderLine.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnUnderLine.ForeColor = SystemColors.Control;
            this.btnUnderLine.Image = ((Image)(resources.GetObject("btnUnderLine.Image")));
            this.btnUnderLine.Location = new Point(487, 87);
            this.btnUnderLine.Margin = new Padding(3, 4, 3, 4);
            this.btnUnderLine.Name = "btnUnderLine";
            this.btnUnderLine.Size = new Size(21, 28);
            this.btnUnderLine.TabIndex = 32;
            this.btnUnderLine.UseVisualStyleBackColor = true;
            this.btnUnderLine.Click += new EventHandler(this.OnUnderline);
            // 
            // numUpDownDecimalPlaces
            // 
            this.numUpDownDecimalPlaces.Location = new Point(295, 38);
            this.numUpDownDecimalPlaces.Margin = new Padding(3, 4, 3, 4);
            this.numUpDownDecimalPlaces.Maximum = new decimal(new int[] { 4, 0, 0, 0 });
            this.numUpDownDecimalPlaces.Name = "numUpDownDecimalPlaces";
            this.numUpDownDecimalPlaces.Size = new Size(64, 21);
            this.numUpDownDecimalPlaces.TabIndex = 19;
            this.numUpDownDecimalPlaces.ValueChanged += new EventHandler(this.OnDecimalPlacesChanged);
            // 
            // btnItalic
            // 
            this.btnItalic.FlatStyle = FlatStyle.Flat;
            this.btnItalic.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnItalic.ForeColor = SystemColors.Control;
            this.btnItalic.Image = ((Image)(resources.GetObject("btnItalic.Image")));
            this.btnItalic.Location = new Point(460, 87);
            this.btnItalic.Margin = new Padding(3, 4, 3, 4);
            this.btnItalic.Name = "btnItalic";
            this.btnItalic.Size = new Size(21, 28);
            this.btnItalic.TabIndex = 31;
            this.btnItalic.UseVisualStyleBackColor = true;
            this.btnItalic.Click += new EventHandler(this.OnItalicClick);
            // 
            // numUpDownCorrection
            // 
            this.numUpDownCorrection.Location = new Point(365, 38);
            this.numUpDownCorrection.Margin = new Padding(3, 4, 3, 4);
            this.numUpDownCorrection.Maximum = new decimal(new int[] { 5, 0, 0, 0 });
            this.numUpDownCorrection.Minimum = new decimal(new int[] { 5, 0, 0, -2147483648 });
            this.numUpDownCorrection.Name = "numUpDownCorrection";
            this.numUpDownCorrection.Size = new Size(69, 21);
            this.numUpDownCorrection.TabIndex = 21;
            this.numUpDownCorrection.ValueChanged += new EventHandler(this.OnControllerChanged);
            // 
            // btnBold
            // 
            this.btnBold.BackColor = SystemColors.Control;
            this.btnBold.FlatAppearance.BorderColor = SystemColors.Control;
            this.btnBold.FlatAppearance.BorderSize = 0;
            this.btnBold.FlatStyle = FlatStyle.Flat;
            this.btnBold.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnBold.ForeColor = SystemColors.ControlText;
            this.btnBold.Image = ((Image)(resources.GetObject("btnBold.Image")));
            this.btnBold.Location = new Point(436, 87);
            this.btnBold.Margin = new Padding(0);
            this.btnBold.Name = "btnBold";
            this.btnBold.Size = new Size(21, 28);
            this.btnBold.TabIndex = 30;
            this.btnBold.UseVisualStyleBackColor = true;
            this.btnBold.Click += new EventHandler(this.OnBoldClick);
            // 
            // numUpDownFontSize
            // 
            this.numUpDownFontSize.Location = new Point(365, 89);
            this.numUpDownFontSize.Margin = new Padding(3, 4, 3, 4);
            this.numUpDownFontSize.Minimum = new decimal(new int[] { 4, 0, 0, 0 });
            this.numUpDownFontSize.Name = "numUpDownFontSize";
            this.numUpDownFontSize.Size = new Size(69, 21);
            this.numUpDownFontSize.TabIndex = 29;
            this.numUpDownFontSize.Value = new decimal(new int[] { 12, 0, 0, 0 });
            this.numUpDownFontSize.ValueChanged += new EventHandler(this.OnControllerChanged);
            // 
            // labNormal
            // 
            this.labNormal.AutoSize = true;
            this.labNormal.Location = new Point(3, 122);
            this.labNormal.Name = "labNormal";
            this.labNormal.Size = new Size(47, 16);
            this.labNormal.TabIndex = 34;
            this.labNormal.Text = "Normal";
            // 
            // customText
            // 
            this.customText.Location = new Point(5, 89);
            this.customText.Margin = new Padding(3, 4, 3, 4);
            this.customText.Name = "customText";
            this.customText.Size = new Size(214, 21);
            this.customText.TabIndex = 26;
            this.customText.TextChanged += new EventHandler(this.OnControllerChanged);
            // 
            // chkBoxCustomText
            // 
            this.chkBoxCustomText.Location = new Point(5, 71);
            this.chkBoxCustomText.Margin = new Padding(3, 4, 3, 4);
            this.chkBoxCustomText.Name = "chkBoxCustomText";
            this.chkBoxCustomText.Size = new Size(93, 22);
            this.chkBoxCustomText.TabIndex = 25;
            this.chkBoxCustomText.Text = "Custom text";
            this.chkBoxCustomText.UseVisualStyleBackColor = true;
            this.chkBoxCustomText.CheckedChanged += new EventHandler(this.OnControllerChanged);
            // 
            // labCorrection
            // 
            this.labCorrection.AutoSize = true;
            this.labCorrection.Location = new Point(361, 20);
            this.labCorrection.Name = "labCorrection";
            this.labCorrection.Size = new Size(63, 16);
            this.labCorrection.TabIndex = 20;
            this.labCorrection.Text = "Correction";
            // 
            // labTemperatureUnit
            // 
            this.labTemperatureUnit.AutoSize = true;
            this.labTemperatureUnit.Location = new Point(221, 20);
            this.labTemperatureUnit.Name = "labTemperatureUnit";
            this.labTemperatureUnit.Size = new Size(30, 16);
            this.labTemperatureUnit.TabIndex = 16;
            this.labTemperatureUnit.Text = "Unit";
            // 
            // labSensorAddr
            // 
            this.labSensorAddr.AutoSize = true;
            this.labSensorAddr.Location = new Point(101, 20);
            this.labSensorAddr.Name = "labSensorAddr";
            this.labSensorAddr.Size = new Size(92, 16);
            this.labSensorAddr.TabIndex = 14;
            this.labSensorAddr.Text = "Sensor interface";
            // 
            // labSensorType
            // 
            this.labSensorType.AutoSize = true;
            this.labSensorType.Location = new Point(3, 20);
            this.labSensorType.Name = "labSensorType";
            this.labSensorType.Size = new Size(69, 16);
            this.labSensorType.TabIndex = 12;
            this.labSensorType.Text = "Sensor type";
            // 
            // labMode
            // 
            this.labMode.AutoSize = true;
            this.labMode.Location = new Point(291, 20);
            this.labMode.Name = "labMode";
            this.labMode.Size = new Size(56, 16);
            this.labMode.TabIndex = 18;
            this.labMode.Text = "Precision";
            // 
            // label_temperature_font
            // 
            this.label_temperature_font.AutoSize = true;
            this.label_temperature_font.Location = new Point(221, 71);
            this.label_temperature_font.Name = "label_temperature_font";
            this.label_temperature_font.Size = new Size(32, 16);
            this.label_temperature_font.TabIndex = 27;
            this.label_temperature_font.Text = "Font";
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
            this.groupBoxLocation.Location = new Point(0, -3);
            this.groupBoxLocation.Margin = new Padding(0);
            this.groupBoxLocation.Name = "groupBoxLocation";
            this.groupBoxLocation.Padding = new Padding(0);
            this.groupBoxLocation.Size = new Size(123, 168);
            this.groupBoxLocation.TabIndex = 0;
            this.groupBoxLocation.TabStop = false;
            // 
            // numUpDownH
            // 
            this.numUpDownH.Location = new Point(63, 140);
            this.numUpDownH.Name = "numUpDownH";
            this.numUpDownH.Size = new Size(56, 21);
            this.numUpDownH.TabIndex = 10;
            this.numUpDownH.ValueChanged += new EventHandler(this.OnLocationSizeChanged);
            // 
            // numUpDownY
            // 
            this.numUpDownY.Location = new Point(63, 89);
            this.numUpDownY.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            this.numUpDownY.Name = "numUpDownY";
            this.numUpDownY.Size = new Size(56, 21);
            this.numUpDownY.TabIndex = 6;
            this.numUpDownY.ValueChanged += new EventHandler(this.OnLocationSizeChanged);
            // 
            // numUpDownW
            // 
            this.numUpDownW.Location = new Point(3, 140);
            this.numUpDownW.Name = "numUpDownW";
            this.numUpDownW.Size = new Size(56, 21);
            this.numUpDownW.TabIndex = 8;
            this.numUpDownW.ValueChanged += new EventHandler(this.OnLocationSizeChanged);
            // 
            // numUpDownX
            // 
            this.numUpDownX.Location = new Point(3, 89);
            this.numUpDownX.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            this.numUpDownX.Name = "numUpDownX";
            this.numUpDownX.Size = new Size(56, 21);
            this.numUpDownX.TabIndex = 4;
            this.numUpDownX.ValueChanged += new EventHandler(this.OnLocationSizeChanged);
            // 
            // labelH
            // 
            this.labelH.AutoSize = true;
            this.labelH.Location = new Point(61, 122);
            this.labelH.Name = "labelH";
            this.labelH.Size = new Size(44, 16);
            this.labelH.TabIndex = 9;
            this.labelH.Text = "Height";
            // 
            // txtBoxName
            // 
            this.txtBoxName.Location = new Point(3, 37);
            this.txtBoxName.Name = "txtBoxName";
            this.txtBoxName.Size = new Size(116, 21);
            this.txtBoxName.TabIndex = 2;
            this.txtBoxName.TextChanged += new EventHandler(this.OnNameTextChange);
            // 
            // labelW
            // 
            this.labelW.AutoSize = true;
            this.labelW.Location = new Point(3, 122);
            this.labelW.Name = "labelW";
            this.labelW.Size = new Size(40, 16);
            this.labelW.TabIndex = 7;
            this.labelW.Text = "Width";
            // 
            // labelY
            // 
            this.labelY.AutoSize = true;
            this.labelY.Location = new Point(61, 71);
            this.labelY.Name = "labelY";
            this.labelY.Size = new Size(15, 16);
            this.labelY.TabIndex = 5;
            this.labelY.Text = "Y";
            // 
            // labelX
            // 
            this.labelX.AutoSize = true;
            this.labelX.Location = new Point(3, 71);
            this.labelX.Name = "labelX";
            this.labelX.Size = new Size(15, 16);
            this.labelX.TabIndex = 3;
            this.labelX.Text = "X";
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new Point(3, 20);
            this.labelName.Name = "labelName";
            this.labelName.Size = new Size(39, 16);
            this.labelName.TabIndex = 1;
            this.labelName.Text = "Name";
            // 
            // imageList
            // 
            this.imageList.ColorDepth = ColorDepth.Depth8Bit;
            this.imageList.ImageSize = new Size(64, 8);
            this.imageList.TransparentColor = Color.Transparent;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(3, 122);
            this.label3.Name = "label3";
            this.label3.Size = new Size(77, 16);
            this.label3.TabIndex = 24;
            this.label3.Text = "Border speed";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(3, 71);
            this.label2.Name = "label2";
            this.label2.Size = new Size(81, 16);
            this.label2.TabIndex = 18;
            this.label2.Text = "Border effects";
            // 
            // borderStyleCmb
            // 
            this.borderStyleCmb.DrawMode = DrawMode.OwnerDrawVariable;
            this.borderStyleCmb.DropDownStyle = ComboBoxStyle.DropDownList;
            this.borderStyleCmb.FormattingEnabled = true;
            this.borderStyleCmb.Location = new Point(6, 37);
            this.borderStyleCmb.Name = "borderStyleCmb";
            this.borderStyleCmb.Size = new Size(99, 22);
            this.borderStyleCmb.TabIndex = 16;
            this.borderStyleCmb.DrawItem += new DrawItemEventHandler(this.OnBorderStyleDrawItem);
            this.borderStyleCmb.SelectedIndexChanged += new EventHandler(this.OnBroderStyleChanged);
            // 
            // borderGroupBox
            // 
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
            this.borderGroupBox.TabIndex = 44;
            this.borderGroupBox.TabStop = false;
            // 
            // borderSpeedCmb
            // 
            this.borderSpeedCmb.BaseColor = SystemColors.Control;
            this.borderSpeedCmb.BorderColor = SystemColors.ButtonShadow;
            this.borderSpeedCmb.DrawMode = DrawMode.OwnerDrawFixed;
            this.borderSpeedCmb.DropDownStyle = ComboBoxStyle.DropDownList;
            this.borderSpeedCmb.FormattingEnabled = true;
            this.borderSpeedCmb.Location = new Point(6, 139);
            this.borderSpeedCmb.Name = "borderSpeedCmb";
            this.borderSpeedCmb.Size = new Size(139, 22);
            this.borderSpeedCmb.TabIndex = 60;
            this.borderSpeedCmb.WaterText = "";
            this.borderSpeedCmb.SelectedIndexChanged += new EventHandler(this.OnBroderSpeedChanged);
            // 
            // borderEffectsCmb
            // 
            this.borderEffectsCmb.BaseColor = SystemColors.Control;
            this.borderEffectsCmb.BorderColor = SystemColors.ButtonShadow;
            this.borderEffectsCmb.DrawMode = DrawMode.OwnerDrawFixed;
            this.borderEffectsCmb.DropDownStyle = ComboBoxStyle.DropDownList;
            this.borderEffectsCmb.FormattingEnabled = true;
            this.borderEffectsCmb.Location = new Point(6, 89);
            this.borderEffectsCmb.Name = "borderEffectsCmb";
            this.borderEffectsCmb.Size = new Size(139, 22);
            this.borderEffectsCmb.TabIndex = 59;
            this.borderEffectsCmb.WaterText = "";
            this.borderEffectsCmb.SelectedIndexChanged += new EventHandler(this.OnBroderEffectsChanged);
            // 
            // styleSizeCmb
            // 
            this.styleSizeCmb.BaseColor = SystemColors.Control;
            this.styleSizeCmb.BorderColor = SystemColors.ButtonShadow;
            this.styleSizeCmb.DrawMode = DrawMode.OwnerDrawFixed;
            this.styleSizeCmb.DropDownStyle = ComboBoxStyle.DropDownList;
            this.styleSizeCmb.FormattingEnabled = true;
            this.styleSizeCmb.Location = new Point(109, 37);
            this.styleSizeCmb.Name = "styleSizeCmb";
            this.styleSizeCmb.Size = new Size(36, 22);
            this.styleSizeCmb.TabIndex = 59;
            this.styleSizeCmb.WaterText = "";
            this.styleSizeCmb.SelectedIndexChanged += new EventHandler(this.OnBroderStyleSizeChanged);
            // 
            // borderCheckBox
            // 
            this.borderCheckBox.AutoSize = true;
            this.borderCheckBox.Location = new Point(6, 20);
            this.borderCheckBox.Name = "borderCheckBox";
            this.borderCheckBox.Size = new Size(107, 20);
            this.borderCheckBox.TabIndex = 1;
            this.borderCheckBox.Text = "Colorful border";
            this.borderCheckBox.UseVisualStyleBackColor = true;
            this.borderCheckBox.CheckedChanged += new EventHandler(this.OnBorderChecked);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "1.jpg");
            this.imageList1.Images.SetKeyName(1, "2.jpg");
            // 
            // shareProgramLabel
            // 
            this.shareProgramLabel.AutoSize = true;
            this.shareProgramLabel.Location = new Point(0, -3);
            this.shareProgramLabel.Name = "shareProgramLabel";
            this.shareProgramLabel.Size = new Size(0, 16);
            this.shareProgramLabel.TabIndex = 45;
            this.shareProgramLabel.Visible = false;
            // 
            // TemperatureSensorView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.shareProgramLabel);
            this.Controls.Add(this.borderGroupBox);
            this.Controls.Add(this.groupBoxLocation);
            this.Controls.Add(this.gbox_temperature_sensor);
            this.Font = new Font("微软雅黑", 7.8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new Padding(3, 4, 3, 4);
            this.Name = "TemperatureSensorView";
            this.Size = new Size(838, 165);
            this.gbox_temperature_sensor.ResumeLayout(false);
            this.gbox_temperature_sensor.PerformLayout();
            ((ISupportInitialize)(this.helperPicBox)).EndInit();
            ((ISupportInitialize)(this.numUpDownThreshold)).EndInit();
            ((ISupportInitialize)(this.numUpDownDecimalPlaces)).EndInit();
            ((ISupportInitialize)(this.numUpDownCorrection)).EndInit();
            ((ISupportInitialize)(this.numUpDownFontSize)).EndInit();
            this.groupBoxLocation.ResumeLayout(false);
            this.groupBoxLocation.PerformLayout();
            ((ISupportInitialize)(this.numUpDownH)).EndInit();
            ((ISupportInitialize)(this.numUpDownY)).EndInit();
            ((ISupportInitialize)(this.numUpDownW)).EndInit();
            ((ISupportInitialize)(this.numUpDownX)).EndInit();
            this.borderGroupBox.ResumeLayout(false);
            this.borderGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// Builds and localises the controls, then fills the lists that do not depend on any
        /// sensor: border styles, speed and width values, and installed fonts. Any exception is
        /// logged rather than thrown, so construction itself does not fail.
        /// </summary>
        public TemperatureSensorView(TreePanelView treePanelView)
        {
            try
            {
                // The controls must exist before the localiser walks them, so InitializeComponent
                // comes first.
                InitializeComponent();
                //设置本地化
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
                // Revert puts back the texts kept in store before Localize translates them, so
                // each pass starts from the stored values rather than the previous pass's result.
                Localizer.Revert(this, store);
                Localizer.Localize(this, GobalData.allcatalog, store);
                // Replace turns a language code with an underscore into a culture name, for
                // example zh_CN into zh-CN.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                Localizer.Revert(this, store);
                Localizer.Localize(this, GobalData.allcatalog, store);

                // Kept for the SelectedPropView check in SaveToSensorType.
                this.treePanelView = treePanelView;
                // updating is left true after construction, so no handler saves until Config has
                // loaded a sensor.
                updating = true;
                // InitBorderStyle reads the style names from the main form's tree panel, so
                // GobalData.MainForm and its LeftView must already exist when this panel is built.
                InitBorderStyle();
                InitBroderSpeed();
                // Fills the font combo from the global font list, loading that list first if it is
                // empty.
                InitSensorFontName();
                updating = true;
            }
            catch (Exception ex)
            {
                // The panel stays usable after a failure here, but its lists may be partly filled.
                logger.ErrorFormat("TemperatureSensorView >> ERROR>{0:s}", ex.Message);
                updating = true;
            }
        }
        #endregion

        /// <summary>
        /// 设置窗体对对象,刷新窗体
        /// </summary>
        public void Config(SensorNode node, ScreenNode screenInfo)
        {
            // Config is the only method that sets sensorNode, sensorType, screenInfo, pin and
            // selectBroderUnit. Any failure is logged by the outer catch, which also clears
            // updating.
            try
            {
                // updating stays true through the whole fill so that the change events raised by
                // each assignment do not save half-loaded state. It is cleared only at the end or
                // on error.
                updating = true;
                try
                {
                    // Relocalising on every Config picks up a language change since construction.
                    // A failure here is logged and loading continues.
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                    Localizer.Revert(this, store);
                    Localizer.Localize(this, GobalData.allcatalog, store);
                }
                catch (Exception e3)
                {
                    logger.ErrorFormat("Config >> ERROR>{0:s}", e3.Message);
                }

                // The node's parent is cast to ProgramInfoNode. Any other parent throws, and the
                // outer catch logs it and ends loading.
                sensorNode = node;
                // sensorType is taken from the node once here and edited in place by the
                // corrections below.
                sensorType = node.Obj;
                this.screenInfo = screenInfo;
                pin = (ProgramInfoNode)node.Parent;

                // Only protocol 2 screens get the border group and the help picture.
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
                // The middle view is switched away from video and into picture mode, with this
                // panel as its owner.
                GobalData.MainForm.MiddleView.OnIsShowVideo(false, null);
                GobalData.MainForm.MiddleView.OnIsShowPictrue(true, this);
                // For a shared program the lock message is set on the hidden label and copied to
                // the status bar. Otherwise both texts are cleared.
                shareProgramLabel.Text = pin.Obj.program_share ? GobalData.allcatalog.GetString("The program sharing has been locked, for editing,Please right click to cancel sharing") : "";
                GobalData.MainForm.statusInfoLabel.Text = shareProgramLabel.Text;
                // A shared program is locked: the whole panel is disabled and the reason is shown
                // in the status bar.
                Enabled = !pin.Obj.program_share;

                updating = true;
                // These lists are rebuilt only on the first load or after a language change. The
                // flags are global, so the lists are not reset again for each area.
                if (GobalData.IsFirstInitTemp || GobalData.IsChangeLanguage)
                {
                    InitBroderDisplayEffects();
                    // The unit and threshold indices stored in the model are used directly as
                    // combo indices later in Config, so these lists must already hold their four
                    // and two entries.
                    YB_Init_GeneralSensor_GeneralUnit();
                    YB_Init_GeneralSensor_Threshold();
                }
                // The sensor list depends on the device, so it is rebuilt on every Config, unlike
                // the unit and threshold lists.
                YB_Init_GeneralSensor_SensorType(screenInfo.Obj.potocol_version, screenInfo.Obj.device_type, screenInfo.Obj.barcode);
                // The flag is cleared so that later Config calls skip the rebuild above unless the
                // language changes.
                GobalData.IsFirstInitTemp = false;

                // Maximum must be set before Value. NumericUpDown throws
                // ArgumentOutOfRangeException when Value falls outside Minimum..Maximum.
                numUpDownX.Maximum = screenInfo.Obj.w;
                numUpDownY.Maximum = screenInfo.Obj.h;

                // W and H may each be as large as the screen. The sums X+W and Y+H are checked
                // separately just below.
                numUpDownW.Maximum = screenInfo.Obj.w;
                numUpDownH.Maximum = screenInfo.Obj.h;

                //修正位置超过了屏幕大小
                if (sensorType.x + sensorType.w > screenInfo.Obj.w)
                {
                    // For example, on a screen 128 wide an area at x 100 with w 64 gives 164 >
                    // 128, so it becomes x 0 and w 128.
                    sensorType.x = 0;
                    sensorType.w = screenInfo.Obj.w;
                }
                // Same as for width: an area taller than the screen is reset to the full height
                // from y = 0.
                if (sensorType.y + sensorType.h > this.screenInfo.Obj.h)
                {
                    sensorType.y = 0;
                    sensorType.h = this.screenInfo.Obj.h;
                }
                updating = true;
                // OnNameTextChange has no updating guard, so this assignment also renames the
                // selected tree node.
                txtBoxName.Text = sensorType.name;
                // The corrections above keep x+w and y+h within the screen, so each value fits
                // under the Maximum just set.
                numUpDownX.Value = Convert.ToDecimal(sensorType.x);
                numUpDownY.Value = Convert.ToDecimal(sensorType.y);
                numUpDownW.Value = Convert.ToDecimal(sensorType.w);
                numUpDownH.Value = Convert.ToDecimal(sensorType.h);
                updating = true;
                // Device type 10840 gets a one-item sensor list, so index 0 is the only valid
                // choice. The stored sensor_type for that device is not used as an index here;
                // SaveToSensorType writes 2 for it instead.
                comboBoxSensorType.SelectedIndex = (10840 == screenInfo.Obj.device_type) ? 0 : sensorType.sensor_type;
                // USB ports are offered only when the stored sensor_type is 2 or more, that is,
                // neither of the first two list entries.
                YB_Init_GeneralSensor_SensorAddress(screenInfo.Obj.device_type, !(sensorType.sensor_type == 0 || sensorType.sensor_type == 1), this.screenInfo.Obj.barcode);
                // dispaly_fixed_text is passed through its string form to the bool conversion.
                chkBoxCustomText.Checked = FormPublicMethod.OnConvertStringToBool(Convert.ToString(sensorType.dispaly_fixed_text));
                if (chkBoxCustomText.Checked)
                {
                    customText.Enabled = true;
                    // The stored fixed text is loaded only when custom text is on. Otherwise the
                    // box keeps whatever text it already held.
                    customText.Text = sensorType.fixed_text;
                }
                else
                {
                    customText.Enabled = false;
                }
                // The normal colour is stored as a string and converted back to a Color for the
                // picker.
                colorComboBoxNormal.SelectColor = GlobalHelper.OnConvertStringToColor(sensorType.normal_color);
                // The stored font name is looked up among the installed fonts. The result is
                // matched against the combo's items just below.
                SystemFontsInfo SysFoInfo = FormPublicMethod.OnGetSystemPathForFontName(sensorType.font);
                // If the stored font is not installed, the font falls back to the first entry. The
                // model is then overwritten with that font name.
                comboBoxFont.SelectedItem = SysFoInfo;
                //修正字体
                if (comboBoxFont.SelectedIndex < 0)
                {
                    comboBoxFont.SelectedIndex = 0;
                }
                sensorType.font = comboBoxFont.SelectedItem.ToString();
                // font_size must lie within the box's 4..100 range. A value outside it throws, and
                // the outer catch ends loading with updating cleared.
                numUpDownFontSize.Value = Convert.ToDecimal(sensorType.font_size);
                // The stored 0/1 style values become the three flags that UpdateFontBtnFlatStyle
                // shows below.
                fontBold = FormPublicMethod.OnConvertInt32ToBool(sensorType.font_bold);
                fontItalic = FormPublicMethod.OnConvertInt32ToBool(sensorType.font_italic);
                fontUnderLine = FormPublicMethod.OnConvertInt32ToBool(sensorType.font_underline);
                // A humiture entry uses its own port list, which replaces the general one filled
                // just above.
                if (comboBoxSensorType.SelectedItem.ToString().Contains(GobalData.allcatalog.GetString("Humiture")))
                {
                    YB_Init_Humiture_SensorAddress(screenInfo.Obj.device_type, !(sensorType.sensor_type == 0 || sensorType.sensor_type == 1), this.screenInfo.Obj.barcode);
                }
                // SelectedItem is matched by value, so a stored port text that is not in the
                // rebuilt list leaves SelectedIndex at −1.
                comboBoxAddr.SelectedItem = sensorType.sensorAddrType;
                //修正端口
                if (comboBoxAddr.SelectedIndex < 0)
                {
                    // If the stored port is not in the new list, the index is chosen by text. The
                    // "down" USB port maps to 0, and anything else maps to 1, when listed.
                    comboBoxAddr.SelectedIndex = sensorType.sensorAddrType.Equals("USB转485（下）") || sensorType.sensorAddrType.Equals("USB-RS485(Down/1)") ? 0 : (comboBoxAddr.Items.Count > 1 ? 1 : 0);
                }
                // unitType is the index 0..3 in the list built by
                // YB_Init_GeneralSensor_GeneralUnit.
                comboBoxTemperatureUnit.SelectedIndex = sensorType.unitType;
                // Maximum is raised to 4 before Value is set, so a stored precision up to 4 is
                // accepted. The protocol branch below may lower it again.
                numUpDownDecimalPlaces.Maximum = 4;
                numUpDownDecimalPlaces.Value = Convert.ToDecimal(sensorType.significantDigits);
                // The correction is set while the range is still the one left by the designer or
                // the previous Config. The branch below then sets this protocol's range, which may
                // clamp it.
                numUpDownCorrection.Value = Convert.ToDecimal(sensorType.correction);
                // thresh_mode is an index into the two arrow items: 0 is ↓ and 1 is ↑.
                comboBoxCondition.SelectedIndex = sensorType.thresh_mode;
                colorComboBoxAlarm.SelectColor = GlobalHelper.OnConvertStringToColor(sensorType.threshold_color);
                // thresh must lie within the box's −100..100 range, or the assignment throws into
                // the outer catch.
                numUpDownThreshold.Value = Convert.ToDecimal(sensorType.thresh);

                // The middle view's transparency control is loaded with this area's stored value.
                // OnAlphaChange writes later changes back.
                GobalData.MainForm.MiddleView.AlphaValue = sensorType.transparency;
                // The B/I/U buttons and the custom-text box are brought in line with the values
                // just loaded.
                UpdateFontBtnFlatStyle();
                UpdateControlEnable();
                // The area struct is rebuilt from the node, which now holds the corrected values.
                sensorArea = UtiltsHelper.OnCreateSensorStruct(sensorNode, this.screenInfo.Obj.potocol_version);
                if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    labCorrection.Text = GobalData.allcatalog.GetString("Correction");
                    numUpDownCorrection.DecimalPlaces = 1;
                    // Protocol 2 edits the correction in steps of 0.1 (10^-1), with one decimal
                    // place and precision capped at 1.
                    double increment = 1.0 / System.Math.Pow(10, 1);
                    // The double 0.1 is cast to decimal to become the step.
                    numUpDownCorrection.Increment = (decimal)increment;
                    numUpDownDecimalPlaces.Maximum = 1;
                    // Unit indices 1 and 3 are the Fahrenheit entries. They allow a correction of
                    // ±10, while Celsius allows ±5.
                    if (sensorType.unitType == 1 || sensorType.unitType == 3)//华氏度
                    {
                        numUpDownCorrection.Maximum = 10;
                        numUpDownCorrection.Minimum = -10;
                    }
                    else//摄氏度
                    {
                        numUpDownCorrection.Maximum = 5;
                        numUpDownCorrection.Minimum = -5;
                    }
                }
                else
                {
                    // Other protocols treat correction as an integer factor and allow precision up
                    // to 4.
                    labCorrection.Text = GobalData.allcatalog.GetString("correction factor");
                    // With no decimal places and a step of 1, the correction keeps the designer's
                    // −5..5 range or the range left by an earlier Config.
                    numUpDownCorrection.DecimalPlaces = 0;
                    numUpDownCorrection.Increment = 1;
                    numUpDownDecimalPlaces.Maximum = 4;
                }
                // Reading back after the ranges change keeps the model in step with NumericUpDown
                // clamping. Lowering Maximum clamps Value, so a stored precision of 3 becomes 1
                // under protocol 2, and that 1 is what gets stored.
                sensorType.significantDigits = (int)numUpDownDecimalPlaces.Value;
                sensorType.correction = (float)numUpDownCorrection.Value;

                updating = true;
                // broder_enable goes through its string form to the bool conversion.
                borderCheckBox.Checked = FormPublicMethod.OnConvertStringToBool(sensorType.broder_enable.ToString());
                // The four border combos follow the checkbox here. OnBorderChecked keeps them in
                // step after that.
                borderStyleCmb.Enabled = borderCheckBox.Checked;
                styleSizeCmb.Enabled = borderCheckBox.Checked;
                borderSpeedCmb.Enabled = borderCheckBox.Checked;
                borderEffectsCmb.Enabled = borderCheckBox.Checked;

                // The field is reset so that a border node found for a previously shown sensor is
                // never reused.
                broderNode = null;
                // Only children that are BroderNode instances are examined. Other node kinds in
                // the program are skipped.
                for (int i = 0; i < pin.Children.Count; i++)
                {
                    if (pin.Children[i] is BroderNode)
                    {
                        BroderNode bordern = (BroderNode)pin.Children[i];
                        // The border node that belongs to this area is the one whose
                        // association_panel equals this sensor's unique_identifier. The first
                        // match wins.
                        if (bordern.Obj.association_panel.Equals(sensorType.unique_identifier))
                        {
                            broderNode = bordern;
                            break;
                        }
                    }
                }
                // An existing border is shown only when the node has at least one unit. Otherwise
                // the else branch builds a default unit.
                if (broderNode != null && broderNode.Obj.broder_unit != null && broderNode.Obj.broder_unit.Count > 0)
                {
                    // Only the first unit is shown and edited. Any further units are left as they
                    // are.
                    selectBroderUnit = broderNode.Obj.broder_unit[0];
                    //边框适配
                    string borderStyleName = Path.GetFileNameWithoutExtension(selectBroderUnit.file_path);
                    // The saved path's file name is "M" plus the list text. Every "M" in the name
                    // is removed to find the matching item.
                    borderStyleCmb.SelectedItem = borderStyleName.Replace("M", "");
                    //显示效果
                    string effectStr = "";
                    // A non-zero flicker_grade means the stored effect 62/63/64 is shown under the
                    // name of effect 65/66/67. Creation and OnBroderEffectsChanged do the reverse:
                    // 65→62, 66→63, 67→64.
                    if (selectBroderUnit.flicker_grade != 0)//有频闪
                    {
                        // For example, a stored effect 63 with a non-zero flicker_grade is shown
                        // under the name of effect 66.
                        if (selectBroderUnit.display_effects == 62)
                        {
                            effectStr = UtiltsHelper.OnDisplayEffectIndexGetEffectName(65, 3);
                        }
                        else if (selectBroderUnit.display_effects == 63)
                        {
                            effectStr = UtiltsHelper.OnDisplayEffectIndexGetEffectName(66, 3);
                        }
                        else if (selectBroderUnit.display_effects == 64)
                        {
                            effectStr = UtiltsHelper.OnDisplayEffectIndexGetEffectName(67, 3);
                        }
                        else
                        {
                            // Effects other than 62–64 are named by their own code, even when
                            // flicker_grade is set.
                            effectStr = UtiltsHelper.OnDisplayEffectIndexGetEffectName(selectBroderUnit.display_effects, 3);
                        }
                    }
                    else
                    {
                        effectStr = UtiltsHelper.OnDisplayEffectIndexGetEffectName(selectBroderUnit.display_effects, 3);
                    }
                    // The effect name is translated before matching. If no item matches, the first
                    // effect is selected.
                    borderEffectsCmb.SelectedItem = GobalData.allcatalog.GetString(effectStr);
                    if (borderEffectsCmb.SelectedIndex < 0)
                    {
                        borderEffectsCmb.SelectedIndex = 0;
                    }
                    // Speed and width are stored 1-based, while the combos are 0-based and hold
                    // the values 1..8. A stored value outside 1..8 gives an invalid index.
                    borderSpeedCmb.SelectedIndex = selectBroderUnit.display_speed - 1;
                    // For example, a stored border_w of 3 selects index 2.
                    styleSizeCmb.SelectedIndex = selectBroderUnit.border_w - 1;
                    // A texture width of zero or less is replaced by 64, the same width used for
                    // the converted border images.
                    if (selectBroderUnit.texture_w <= 0)
                    {
                        selectBroderUnit.texture_w = 64;
                    }

                    //进行图片边框适配
                    string borderpicpath = System.AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + borderStyleCmb.Text;
                    // Styles after index 15, except the last list entry, only come at width 8.
                    // Index 7 in the size combo is width 8.
                    if (borderStyleCmb.SelectedIndex > 15 && borderStyleCmb.SelectedIndex != borderStyleCmb.Items.Count - 1)
                    {
                        // The locked width is also written to the unit, so the cache file name
                        // below ends in _8.
                        styleSizeCmb.Enabled = false;
                        styleSizeCmb.SelectedIndex = 7;
                        selectBroderUnit.border_w = 8;
                    }
                    else
                    {
                        // Other styles leave the width combo enabled whenever the border is on.
                        styleSizeCmb.Enabled = borderCheckBox.Checked;
                    }
                    if (borderCheckBox.Checked)
                    {
                        // Effects 62 and 65 are the strobe kinds whose scroll speed cannot be
                        // adjusted, so the speed combo stays disabled for them.
                        if (selectBroderUnit.display_effects == 62 || selectBroderUnit.display_effects == 65)
                        {
                            borderSpeedCmb.Enabled = false;
                        }
                        else
                        {
                            borderSpeedCmb.Enabled = true;
                        }
                    }
                    // Converted borders are cached as "M<style>_<width>" under
                    // image\border\convert, for example "M3_4". A file is generated (64 wide,
                    // border_w tall) only when it does not exist yet, so a stale cached file is
                    // reused.
                    string suffix = borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                    if (!File.Exists(System.AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + suffix))//如果不存在
                    {
                        // OnConvertPicture scales the style image to 64 × border_w. The bitmap is
                        // disposed once it has been saved.
                        System.Drawing.Bitmap temp = FormPublicMethod.OnConvertPicture(borderpicpath, new System.Drawing.Size(64, selectBroderUnit.border_w), 0);
                        // Backslashes in the built path are swapped for the platform separator
                        // before saving.
                        temp.Save((System.AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + suffix).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                        temp.Dispose();
                        temp = null;
                    }
                    // The converted file is sent to the screen as this area's border image. The
                    // second path argument is empty.
                    LedScreen.SetBolder(this.screenInfo.DisplayKey, System.AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + suffix, "");
                }
                else
                {
                    //添加一个边框结点
                    BroderUnitType broderInfo = new BroderUnitType();
                    // No border unit is linked to this area, so a default is built: first style,
                    // effect index 2, speed 5, width 4.
                    borderStyleCmb.SelectedIndex = 0;
                    // Effect index 2 is a position in the effect list, not an effect code. The
                    // code is looked up from the item's name below.
                    borderEffectsCmb.SelectedIndex = 2;
                    borderSpeedCmb.SelectedIndex = 4;
                    // Width index 3 means border_w 4, and speed index 4 above means speed 5.
                    styleSizeCmb.SelectedIndex = 3;
                    string borderpicpath = System.AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + borderStyleCmb.Text;
                    //边框效果值
                    int borderFX = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(borderEffectsCmb.SelectedItem.ToString(), 3);
                    broderInfo.border_w = styleSizeCmb.SelectedIndex + 1;
                    // The unit gets its own GUID, separate from the sensor's unique_identifier.
                    broderInfo.unique_identifier = GlobalHelper.OnCreateGuid();
                    // The name-list index is folded back to the stored code. 65/66/67 become
                    // 62/63/64, and flicker_grade below tells them apart.
                    if (borderFX == 65)
                    {
                        broderInfo.display_effects = 62;
                    }
                    else if (borderFX == 66)
                    {
                        broderInfo.display_effects = 63;
                    }
                    else if (borderFX == 67)
                    {
                        broderInfo.display_effects = 64;
                    }
                    else
                    {
                        broderInfo.display_effects = borderFX;
                    }
                    broderInfo.display_speed = borderSpeedCmb.SelectedIndex + 1;
                    // The remaining fields are fixed defaults for a newly created unit: duration 5
                    // and texture width 64.
                    broderInfo.duration = 5;
                    // file_path holds the unconverted style image. The width-specific cache file
                    // is derived from it when needed.
                    broderInfo.file_path = borderpicpath;
                    broderInfo.flickerfile_path = "";
                    broderInfo.texture_w = 64;
                    // flicker_grade 0 marks a plain 62–64 effect; every other effect, including
                    // the folded 65–67, gets 4. Config reads this flag to rebuild the displayed
                    // name.
                    if (borderFX == 62 || borderFX == 63 || borderFX == 64)
                    {
                        broderInfo.flicker_grade = 0;
                    }
                    else
                    {
                        broderInfo.flicker_grade = 4;
                    }
                    if (borderCheckBox.Checked)
                    {
                        if (borderFX == 62 || borderFX == 65)
                        {
                            borderSpeedCmb.Enabled = false;
                        }
                        else
                        {
                            borderSpeedCmb.Enabled = true;
                        }
                    }
                    // When a border node exists but has no units, the new unit is added to it.
                    // When no node was found, the unit is kept only in selectBroderUnit.
                    if (broderNode != null)
                    {
                        broderNode.Obj.broder_unit.Add(broderInfo);
                    }
                    selectBroderUnit = broderInfo;
                    // configpath is reassigned to the converted cache file, so that file is both
                    // checked here and sent to the screen.
                    string configpath = System.AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + borderStyleCmb.Text;
                    string suffix = borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                    configpath = System.AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + suffix;
                    if (!File.Exists(configpath))//如果不存在
                    {
                        System.Drawing.Bitmap temp = FormPublicMethod.OnConvertPicture(borderpicpath, new System.Drawing.Size(64, selectBroderUnit.border_w), 0);
                        temp.Save(configpath.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                        temp.Dispose();
                        temp = null;
                    }
                    // The effect code is looked up from the name again and passed unfolded, so
                    // 65–67 reach the screen as they are.
                    int borderfx = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(borderEffectsCmb.SelectedItem.ToString(), 3);
                    // The screen takes speed as the 1-based speed plus 8. Index 4 means speed 5
                    // and is sent as 13. The value 4 matches the flicker_grade used for non-plain
                    // effects.
                    LedScreen.AddBolderObj(this.screenInfo.DisplayKey, pin.Obj.unique_identifier, sensorType.unique_identifier, configpath, "", borderfx, borderSpeedCmb.SelectedIndex + 1 + 8, 4, sensorNode.Obj.broder_enable);
                }
                // Loading is complete, so user edits are saved from here on.
                updating = false;
            }
            catch(Exception e)
            {
                // Clearing updating on failure keeps the panel responding to later edits.
                updating = false;
                logger.ErrorFormat("Config >>error>{0:s}", e.Message);
            }
        }

        /// <summary>
        /// Copies every sensor control into sensorType, refreshes the B/I/U buttons and the
        /// custom-text state, marks the program unsaved and sends the rebuilt area struct to the
        /// screen. Callers check updating first. This method checks only the selected view and the
        /// language flag. Border settings are not saved here; their own handlers store them.
        /// </summary>
        private void SaveToSensorType()
        {
            try
            {
                // Saving happens only while this panel is the selected property view and no
                // language switch is in progress. This keeps events raised during relocalisation
                // out of the model.
                if (!(treePanelView.SelectedPropView is TemperatureSensorView) || GobalData.IsChangeLanguage)
                {
                    logger.Info("no is TemperatureSensorView");
                    return;
                }
                // The name is taken as typed, even when empty. OnNameTextChange skips empty names
                // for the tree node.
                sensorType.name = txtBoxName.Text;
                // If X + W would run past the screen width, the whole edit is rejected and both
                // boxes go back to the stored values. For example, with a screen 128 wide, x = 100
                // and w = 64 is refused.
                if ((int)(this.numUpDownX.Value) + (int)(this.numUpDownW.Value) > this.screenInfo.Obj.w)
                {
                    // Writing the stored values back raises ValueChanged. With updating false,
                    // OnLocationSizeChanged runs, finds the restored values within bounds and
                    // moves the object to them.
                    numUpDownX.Value = sensorType.x;
                    numUpDownW.Value = sensorType.w;
                }
                else
                {
                    sensorType.x = (int)numUpDownX.Value;
                    sensorType.w = (int)numUpDownW.Value;
                }
                // Same rule vertically: if Y + H exceeds the screen height, both boxes revert to
                // the stored values.
                if ((int)(this.numUpDownY.Value) + (int)(this.numUpDownH.Value) > this.screenInfo.Obj.h)
                {
                    numUpDownY.Value = sensorType.y;
                    numUpDownH.Value = sensorType.h;
                }
                else
                {
                    sensorType.y = (int)numUpDownY.Value;
                    sensorType.h = (int)numUpDownH.Value;
                }
                // For device type 10840 the combo holds a single entry, so the index would always
                // be 0. The stored type is pinned to 2 instead; Config reverses this by selecting
                // index 0.
                sensorType.sensor_type = 10840 == screenInfo.Obj.device_type ? 2 : comboBoxSensorType.SelectedIndex;
                // With no port selected, a default of "Humiture Port 1" is stored.
                sensorType.sensorAddrType = comboBoxAddr.SelectedIndex == -1 ? GobalData.allcatalog.GetString("Humiture Port") + " 1" : (string)comboBoxAddr.SelectedItem;
                // Unit indices 2 and 3 are the "None" variants, which hide the unit symbol.
                // Indices 0 and 1 (℃, ℉) show it.
                if (comboBoxTemperatureUnit.SelectedIndex > 1)
                {
                    // With showUnit 0 the symbol is hidden. The temperature scale is still carried
                    // by unitType below.
                    sensorType.showUnit = 0;
                }
                else
                {
                    sensorType.showUnit = 1;
                }
                // The checkbox state is stored as 1 or 0, and that value decides whether the text
                // below is taken.
                sensorType.dispaly_fixed_text = this.chkBoxCustomText.Checked ? 1 : 0;
                // The fixed text is captured only while custom text is on. Otherwise the previous
                // text is kept in the model.
                if (sensorType.dispaly_fixed_text == 1)
                {
                    sensorType.fixed_text = customText.Text.Trim();
                }
                // The unit index is stored as it is. OnUnitTypeChanged normally writes it before
                // calling here.
                sensorType.unitType = comboBoxTemperatureUnit.SelectedIndex;
                // Precision and correction are read within the limits Config set for the protocol,
                // so no further range check is needed.
                sensorType.significantDigits = (int)numUpDownDecimalPlaces.Value;
                sensorType.correction = (float)numUpDownCorrection.Value;
                // The fixed-text colour is written from the normal colour, so the two always
                // match.
                sensorType.fixed_text_color = GlobalHelper.OnConvertColorToString(colorComboBoxNormal.SelectColor, "#FFFFFF");
                sensorType.normal_color = GlobalHelper.OnConvertColorToString(colorComboBoxNormal.SelectColor, "#FFFFFF");
                // The condition index is stored as it is: 0 for ↓, 1 for ↑.
                sensorType.thresh_mode = comboBoxCondition.SelectedIndex;
                // The threshold is stored as an integer, so the box value is truncated.
                sensorType.thresh = (int)numUpDownThreshold.Value;
                sensorType.threshold_color = GlobalHelper.OnConvertColorToString(colorComboBoxAlarm.SelectColor, "#FFFFFF");
                // The font is stored as the text of the selected entry. A null selection throws
                // and is logged by the catch.
                sensorType.font = comboBoxFont.SelectedItem.ToString();
                sensorType.font_size = (int)numUpDownFontSize.Value;
                sensorType.font_bold = FormPublicMethod.OnConvertBoolToInt32(fontBold);
                sensorType.font_italic = FormPublicMethod.OnConvertBoolToInt32(fontItalic);
                sensorType.font_underline = FormPublicMethod.OnConvertBoolToInt32(fontUnderLine);
                UpdateFontBtnFlatStyle();
                UpdateControlEnable();
                // Any completed save marks the program as changed.
                GobalData.MainForm.programSaved = false;

                // sensorType is written back into the node before the struct is built from the
                // node.
                sensorNode.Obj = sensorType;
                sensorArea = UtiltsHelper.OnCreateSensorStruct(sensorNode, this.screenInfo.Obj.potocol_version);
                // The area struct is marshalled into unmanaged memory for the screen call. The
                // memory is freed right after OnChangeRefresh returns, so the pointer is valid
                // only during that call.
                int size = Marshal.SizeOf(typeof(Alrerel.DynamicallyPre.LedAreaInfo.SensorAreaData));
                // The block is sized from the managed struct's marshalled layout.
                IntPtr ptr = Marshal.AllocHGlobal(size);
                // fDeleteOld is false because the block is freshly allocated and holds nothing to
                // release.
                Marshal.StructureToPtr(sensorArea, ptr, false);
                OnChangeRefresh(ptr);
                //释放指针空间
                Marshal.FreeHGlobal(ptr);
            }
            catch (Exception e)
            {
                logger.ErrorFormat("SaveToSensorType >>error>{0:s}", e.Message);
            }
        }

        /// <summary>
        /// Sends the marshalled area to the screen, then asks the screen which size it accepts for
        /// this area and writes that size to the node and to the W/H boxes.
        /// </summary>
        private void OnChangeRefresh(IntPtr ptr)
        {
            LedScreen.ChangeSensorObj(this.screenInfo.DisplayKey, ptr);
            int w = sensorNode.Obj.w;
            int h = sensorNode.Obj.h;
            //可以调整大小的获得核对后的大小
            LedScreen.GetAdjustSize(this.screenInfo.DisplayKey, sensorNode.Obj.unique_identifier, ref w, ref h);
            sensorNode.Obj.w = w;
            sensorNode.Obj.h = h;
            // These assignments raise ValueChanged when the size changes. With updating false,
            // OnLocationSizeChanged then applies the bounds rule and calls MoveObj.
            numUpDownW.Value = w;
            numUpDownH.Value = h;
        }

        /// <summary>
        /// Reloads X, Y, W and H from the model after outside code has moved or resized the area,
        /// and marks the program unsaved. Each value must fit the Maximum that Config set.
        /// </summary>
        public void RefreshValue()
        {
            GobalData.MainForm.programSaved = false;
            updating = true;
            numUpDownX.Value = sensorType.x;
            // updating suppresses OnLocationSizeChanged while the boxes are reloaded from the
            // model after an outside move.
            numUpDownY.Value = sensorType.y;
            numUpDownW.Value = sensorType.w;
            numUpDownH.Value = sensorType.h;
            // updating is cleared only after all four boxes hold the model's values.
            updating = false;
        }

        /// <summary>
        /// 初始化字体名
        /// </summary>
        private void InitSensorFontName()
        {
            // If the global font list is empty, it is loaded once and this method runs again to
            // fill the combo.
            comboBoxFont.Items.Clear();
            // The global list is shared by every panel, and its order becomes the combo order.
            if (GobalData.SystemFont != null && GobalData.SystemFont.Count > 0)
            {
                for (int i = 0; i < GobalData.SystemFont.Count; i++)
                {
                    comboBoxFont.Items.Add(GobalData.SystemFont[i]);
                }
            }
            else
            {
                // The installed fonts are read once into the global list. Later panels reuse that
                // list.
                GobalData.SystemFont = FormPublicMethod.OnGetSystemFontName();
                this.InitSensorFontName();
            }
        }

        /// <summary>
        /// 初始温湿度类型
        /// </summary>
        private void YB_Init_GeneralSensor_SensorType(int potocol, int deviceType, string barcode)
        {
            // Fills the sensor type list for a device. The stored sensor_type is the index into
            // this list, so the order of adds matters. For example, device type 9000 gets
            // Temperature, II-Humiture and the -QX entry at indices 0, 1 and 2. Only index 2
            // counts as USB-capable in the port lists.
            try
            {
                comboBoxSensorType.Items.Clear();
                // Both words are translated once here. Config and OnSensorTypeSelectedValueChange
                // test item text for the translated "Humiture" to pick the port list.
                string wsd = GobalData.allcatalog.GetString("Humiture");
                string wd = GobalData.allcatalog.GetString("Temperature");
                //增加温度和温湿度
                if (deviceType == 8280 || deviceType == 8536)
                {
                    // For 8280/8536 the temperature entry is offered only when the barcode is
                    // longer than 12 characters and characters 5–9 contain "B". The length check
                    // keeps Substring(4, 5) in range.
                    if (!string.IsNullOrEmpty(barcode) && barcode.Length > 12 && barcode.Substring(4, 5).Contains("B"))
                    {
                        // When the barcode rule fails, the list starts at II-Humiture, so every
                        // later entry sits one index lower.
                        comboBoxSensorType.Items.Add(GobalData.allcatalog.GetString(wd));
                    }
                    // The combined name goes through GetString again, which returns it unchanged
                    // when the catalog has no entry for it.
                    comboBoxSensorType.Items.Add(GobalData.allcatalog.GetString("II-" + wsd));
                    comboBoxSensorType.Items.Add(GobalData.allcatalog.GetString(GobalData.LoadPCPrefix) + GobalData.allcatalog.GetString("-QX"));
                }
                else if (deviceType > 8536 && deviceType <= 42768)
                {
                    comboBoxSensorType.Items.Add(GobalData.allcatalog.GetString(wd));
                    comboBoxSensorType.Items.Add(GobalData.allcatalog.GetString("II-" + wsd));
                    comboBoxSensorType.Items.Add(GobalData.allcatalog.GetString(GobalData.LoadPCPrefix) + GobalData.allcatalog.GetString("-QX"));
                }
                else
                {
                    comboBoxSensorType.Items.Add(GobalData.allcatalog.GetString(wd));
                    comboBoxSensorType.Items.Add(GobalData.allcatalog.GetString("II-" + wsd));
                }
                //增加城市气象
                if (deviceType == 11608 || deviceType == 10328 || deviceType == 11352)
                {
                    // The weather entry is appended last, after the entries for the device range.
                    comboBoxSensorType.Items.Add(GobalData.allcatalog.GetString(GobalData.LoadPCPrefix) + GobalData.allcatalog.GetString("-CSQX"));
                }
                // 10840 discards everything above and offers only the -QX entry.
                if (deviceType == 10840)
                {
                    comboBoxSensorType.Items.Clear();
                    comboBoxSensorType.Items.Add(GobalData.allcatalog.GetString(GobalData.LoadPCPrefix) + GobalData.allcatalog.GetString("-QX"));
                    // This selection raises OnSensorTypeSelectedValueChange, which returns early
                    // while Config holds updating true.
                    comboBoxSensorType.SelectedIndex = 0;
                }
                // 11864 discards everything above and offers only the humiture entry.
                if (deviceType == 11864)
                {
                    comboBoxSensorType.Items.Clear();
                    // With a single entry, the stored index must be 0 for Config's selection to be
                    // valid.
                    comboBoxSensorType.Items.Add(GobalData.allcatalog.GetString("II-" + wsd));
                }
            }
            catch (Exception ex)
            {
                // On failure the list may be left empty or partly filled.
                logger.ErrorFormat("YB_Init_GeneralSensor_SensorType >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 初始化所有接口号
        /// </summary>
        private void YB_Init_GeneralSensor_SensorAddress(int deviceType, bool suportUSB, string barcode)
        {
            // Fills the port list for a non-humiture sensor and sets whether it can be edited.
            // suportUSB comes from the sensor type index, and barcode drives the 8280/8536 rule.
            // Most branches also write the chosen port back to sensorType.sensorAddrType.
            // Selecting an index raises OnControllerChanged, which saves only when updating is
            // false.
            comboBoxAddr.Items.Clear();
            if (deviceType == 11608 || deviceType == 10328)
            {
                // With suportUSB true, this device offers only the on-board port, so the combo is
                // locked.
                if (suportUSB)
                {
                    comboBoxAddr.Items.Add(GobalData.allcatalog.GetString("On board"));
                    labSensorAddr.Enabled = false;
                    comboBoxAddr.Enabled = false;
                    // The single fixed entry is selected and the combo is disabled, so the user
                    // cannot change it.
                    comboBoxAddr.SelectedIndex = 0;
                }
                else
                {
                    comboBoxAddr.Items.Add(GobalData.allcatalog.GetString("On board"));
                    // The second entry is built from the PC prefix plus "-VMF", and only that
                    // suffix is added untranslated.
                    comboBoxAddr.Items.Add(GobalData.allcatalog.GetString(GobalData.LoadPCPrefix) + "-VMF");
                    labSensorAddr.Enabled = true;
                    comboBoxAddr.Enabled = true;
                    comboBoxAddr.SelectedIndex = 0;
                }
            }
            else if (deviceType == 11352 || deviceType == 11864)
            {
                comboBoxAddr.Items.Add(GobalData.allcatalog.GetString("On board"));
                labSensorAddr.Enabled = false;
                comboBoxAddr.Enabled = false;
                comboBoxAddr.SelectedIndex = 0;
            }
            else if (deviceType == 8280 || deviceType == 8536)
            {
                // For 8280/8536 the port depends on the sensor index and the barcode rule. Every
                // case offers a single fixed entry, so the combo is disabled.
                if (comboBoxSensorType.SelectedIndex == 1)
                {
                    // Same barcode rule as in the sensor type list. Under it index 1 gets the
                    // on-board port; without it, index 1 gets RS485.
                    if (!string.IsNullOrEmpty(barcode) && barcode.Length > 12 && barcode.Substring(4, 5).Contains("B"))
                    {
                        comboBoxAddr.Items.Add(GobalData.allcatalog.GetString("On board"));
                        // The stored port is kept when it is in the list. Otherwise the single
                        // entry is chosen.
                        comboBoxAddr.SelectedItem = sensorType.sensorAddrType;
                        if (comboBoxAddr.SelectedIndex < 0)
                        {
                            comboBoxAddr.SelectedIndex = 0;
                        }
                        labSensorAddr.Enabled = false;
                        comboBoxAddr.Enabled = false;
                        sensorType.sensorAddrType = (string)comboBoxAddr.SelectedItem;
                    }
                    else
                    {
                        // "RS485" is added untranslated, so a stored port must match this exact
                        // text.
                        comboBoxAddr.Items.Add("RS485");
                        comboBoxAddr.SelectedItem = sensorType.sensorAddrType;
                        if (comboBoxAddr.SelectedIndex < 0)
                        {
                            comboBoxAddr.SelectedIndex = 0;
                        }
                        labSensorAddr.Enabled = false;
                        comboBoxAddr.Enabled = false;
                        sensorType.sensorAddrType = (string)comboBoxAddr.SelectedItem;
                    }
                }
                else
                {
                    comboBoxAddr.Items.Add(GobalData.allcatalog.GetString("On board"));
                    comboBoxAddr.SelectedItem = sensorType.sensorAddrType;
                    if (comboBoxAddr.SelectedIndex < 0)
                    {
                        comboBoxAddr.SelectedIndex = 0;
                    }
                    labSensorAddr.Enabled = false;
                    comboBoxAddr.Enabled = false;
                    sensorType.sensorAddrType = (string)comboBoxAddr.SelectedItem;
                }
            }
            else if (deviceType == 10584)
            {
                // Device 10584 gets the two USB ports when suportUSB is true, and otherwise only
                // the fixed VMF entry.
                if (suportUSB)
                {
                    comboBoxAddr.Items.Add(GobalData.allcatalog.GetString("USB-RS485(Down/1)"));
                    comboBoxAddr.Items.Add(GobalData.allcatalog.GetString("USB-RS485(Up/2)"));
                    labSensorAddr.Enabled = true;
                    comboBoxAddr.Enabled = true;
                    comboBoxAddr.SelectedItem = sensorType.sensorAddrType;
                    if (comboBoxAddr.SelectedIndex < 0)
                    {
                        comboBoxAddr.SelectedIndex = 0;
                    }
                }
                else
                {
                    comboBoxAddr.Items.Add(GobalData.allcatalog.GetString(GobalData.LoadPCPrefix) + "-VMF");
                    comboBoxAddr.SelectedIndex = 0;
                    labSensorAddr.Enabled = false;
                    comboBoxAddr.Enabled = false;
                }
                // The port is written back for both sub-branches, including the locked VMF case.
                sensorType.sensorAddrType = (string)comboBoxAddr.SelectedItem;
            }
            else if (deviceType == 10840)
            {
                // Device 10840 always gets the two USB ports, whatever suportUSB says. This branch
                // does not write the port back.
                comboBoxAddr.Items.Add(GobalData.allcatalog.GetString("USB-RS485(Down/1)"));
                comboBoxAddr.Items.Add(GobalData.allcatalog.GetString("USB-RS485(Up/2)"));
                labSensorAddr.Enabled = true;
                comboBoxAddr.Enabled = true;
                comboBoxAddr.SelectedItem = sensorType.sensorAddrType;
                if (comboBoxAddr.SelectedIndex < 0)
                {
                    comboBoxAddr.SelectedIndex = 0;
                }
            }
            else if (deviceType > 8536 && deviceType <= 42768)
            {
                // The remaining range gets the USB pair when suportUSB is true, and otherwise VMF
                // plus on board.
                if (suportUSB)
                {
                    comboBoxAddr.Items.Add(GobalData.allcatalog.GetString("USB-RS485(Down/1)"));
                    comboBoxAddr.Items.Add(GobalData.allcatalog.GetString("USB-RS485(Up/2)"));
                    labSensorAddr.Enabled = true;
                    comboBoxAddr.Enabled = true;
                    comboBoxAddr.SelectedItem = sensorType.sensorAddrType;
                    if (comboBoxAddr.SelectedIndex < 0)
                    {
                        comboBoxAddr.SelectedIndex = 0;
                    }
                }
                else
                {
                    // "On board" is second in this list, so the fallback index is 1 rather than 0.
                    comboBoxAddr.Items.Add(GobalData.allcatalog.GetString(GobalData.LoadPCPrefix) + "-VMF");
                    // Both entries stay editable here, unlike the single-entry branches above.
                    comboBoxAddr.Items.Add(GobalData.allcatalog.GetString("On board"));
                    comboBoxAddr.SelectedItem = sensorType.sensorAddrType;
                    if (comboBoxAddr.SelectedIndex < 0)
                    {
                        comboBoxAddr.SelectedIndex = 1;
                    }
                    labSensorAddr.Enabled = true;
                    comboBoxAddr.Enabled = true;
                }
                sensorType.sensorAddrType = (string)comboBoxAddr.SelectedItem;
            }
            else
            {
                // Devices not listed above get two numbered temperature ports.
                string portName = GobalData.allcatalog.GetString("Temperature Port");
                comboBoxAddr.Items.Add(portName + " 1");
                comboBoxAddr.Items.Add(portName + " 2");
                labSensorAddr.Enabled = true;
                comboBoxAddr.Enabled = true;
                comboBoxAddr.SelectedItem = sensorType.sensorAddrType;
                if (comboBoxAddr.SelectedIndex < 0)
                {
                    comboBoxAddr.SelectedIndex = 0;
                }
                sensorType.sensorAddrType = (string)comboBoxAddr.SelectedItem;
            }
        }

        /// <summary>
        /// 初始化温湿度所有接口号
        /// </summary>
        private void YB_Init_Humiture_SensorAddress(int deviceType, bool suportUSB, string barcode)
        {
            // Uses the same device branches as YB_Init_GeneralSensor_SensorAddress. The default
            // list uses humiture port names instead, and the selection is written back once at the
            // end after every branch.
            comboBoxAddr.Items.Clear();
            if (deviceType == 11608 || deviceType == 10328)
            {
                if (suportUSB)
                {
                    comboBoxAddr.Items.Add(GobalData.allcatalog.GetString("On board"));
                    labSensorAddr.Enabled = false;
                    comboBoxAddr.Enabled = false;
                    comboBoxAddr.SelectedIndex = 0;
                }
                else
                {
                    comboBoxAddr.Items.Add(GobalData.allcatalog.GetString("On board"));
                    comboBoxAddr.Items.Add(GobalData.allcatalog.GetString(GobalData.LoadPCPrefix) + "-VMF");
                    labSensorAddr.Enabled = true;
                    comboBoxAddr.Enabled = true;
                    comboBoxAddr.SelectedIndex = 0;
                }
            }
            else if (deviceType == 11352 || deviceType == 11864)
            {
                comboBoxAddr.Items.Add(GobalData.allcatalog.GetString("On board"));
                labSensorAddr.Enabled = false;
                comboBoxAddr.Enabled = false;
                comboBoxAddr.SelectedIndex = 0;
            }
            else if (deviceType == 8280 || deviceType == 8536)
            {
                if (comboBoxSensorType.SelectedIndex == 1)
                {
                    if (!string.IsNullOrEmpty(barcode) && barcode.Length > 12 && barcode.Substring(4, 5).Contains("B"))
                    {
                        comboBoxAddr.Items.Add(GobalData.allcatalog.GetString("On board"));
                        comboBoxAddr.SelectedItem = sensorType.sensorAddrType;
                        if (comboBoxAddr.SelectedIndex < 0)
                        {
                            comboBoxAddr.SelectedIndex = 0;
                        }
                        labSensorAddr.Enabled = false;
                        comboBoxAddr.Enabled = false;
                        sensorType.sensorAddrType = (string)comboBoxAddr.SelectedItem;
                    }
                    else
                    {
                        comboBoxAddr.Items.Add("RS485");
                        comboBoxAddr.SelectedItem = sensorType.sensorAddrType;
                        if (comboBoxAddr.SelectedIndex < 0)
                        {
                            comboBoxAddr.SelectedIndex = 0;
                        }
                        labSensorAddr.Enabled = false;
                        comboBoxAddr.Enabled = false;
                        sensorType.sensorAddrType = (string)comboBoxAddr.SelectedItem;
                    }
                }
                else
                {
                    comboBoxAddr.Items.Add(GobalData.allcatalog.GetString("On board"));
                    comboBoxAddr.SelectedItem = sensorType.sensorAddrType;
                    if (comboBoxAddr.SelectedIndex < 0)
                    {
                        comboBoxAddr.SelectedIndex = 0;
                    }
                    labSensorAddr.Enabled = false;
                    comboBoxAddr.Enabled = false;
                    sensorType.sensorAddrType = (string)comboBoxAddr.SelectedItem;
                }
            }
            else if (deviceType == 10584)
            {
                if (suportUSB)
                {
                    comboBoxAddr.Items.Add(GobalData.allcatalog.GetString("USB-RS485(Down/1)"));
                    comboBoxAddr.Items.Add(GobalData.allcatalog.GetString("USB-RS485(Up/2)"));
                    labSensorAddr.Enabled = true;
                    comboBoxAddr.Enabled = true;
                    comboBoxAddr.SelectedItem = sensorType.sensorAddrType;
                    if (comboBoxAddr.SelectedIndex < 0)
                    {
                        comboBoxAddr.SelectedIndex = 0;
                    }
                }
                else
                {
                    comboBoxAddr.Items.Add(GobalData.allcatalog.GetString(GobalData.LoadPCPrefix) + "-VMF");
                    comboBoxAddr.SelectedIndex = 0;
                    labSensorAddr.Enabled = false;
                    comboBoxAddr.Enabled = false;
                }
            }
            else if (deviceType == 10840)
            {
                comboBoxAddr.Items.Add(GobalData.allcatalog.GetString("USB-RS485(Down/1)"));
                comboBoxAddr.Items.Add(GobalData.allcatalog.GetString("USB-RS485(Up/2)"));
                labSensorAddr.Enabled = true;
                comboBoxAddr.Enabled = true;
                comboBoxAddr.SelectedItem = sensorType.sensorAddrType;
                if (comboBoxAddr.SelectedIndex < 0)
                {
                    comboBoxAddr.SelectedIndex = 0;
                }
            }
            else if (deviceType > 8536 && deviceType <= 42768)
            {
                if (suportUSB)
                {
                    comboBoxAddr.Items.Add(GobalData.allcatalog.GetString("USB-RS485(Down/1)"));
                    comboBoxAddr.Items.Add(GobalData.allcatalog.GetString("USB-RS485(Up/2)"));
                    labSensorAddr.Enabled = true;
                    comboBoxAddr.Enabled = true;
                    comboBoxAddr.SelectedItem = sensorType.sensorAddrType;
                    if (comboBoxAddr.SelectedIndex < 0)
                    {
                        comboBoxAddr.SelectedIndex = 0;
                    }
                }
                else
                {
                    comboBoxAddr.Items.Add(GobalData.allcatalog.GetString(GobalData.LoadPCPrefix) + "-VMF");
                    comboBoxAddr.Items.Add(GobalData.allcatalog.GetString("On board"));
                    labSensorAddr.Enabled = true;
                    comboBoxAddr.Enabled = true;
                    comboBoxAddr.SelectedItem = sensorType.sensorAddrType;
                    if (comboBoxAddr.SelectedIndex < 0)
                    {
                        comboBoxAddr.SelectedIndex = 1;
                    }
                }
            }
            else
            {
                // The names are built the same way as SaveToSensorType's default "Humiture Port
                // 1", so that default matches the first entry here.
                string portName = GobalData.allcatalog.GetString("Humiture Port");
                comboBoxAddr.Items.Add(portName + " 1");
                comboBoxAddr.Items.Add(portName + " 2");
                labSensorAddr.Enabled = true;
                comboBoxAddr.Enabled = true;
                comboBoxAddr.SelectedItem = sensorType.sensorAddrType;
                if (comboBoxAddr.SelectedIndex < 0)
                {
                    comboBoxAddr.SelectedIndex = 0;
                }
            }
            // The selection made by whichever branch ran is stored as the port. It is null when
            // the list is empty.
            sensorType.sensorAddrType = (string)comboBoxAddr.SelectedItem;
        }

        /// <summary>
        /// 初始化温度单位类型
        /// </summary>
        private void YB_Init_GeneralSensor_GeneralUnit()
        {
            // This order is relied on by Config, OnUnitTypeChanged and SaveToSensorType. Indices 1
            // and 3 are Fahrenheit, and indices above 1 hide the symbol.
            comboBoxTemperatureUnit.Items.Clear();
            comboBoxTemperatureUnit.Items.Add(GobalData.allcatalog.GetString("℃"));
            comboBoxTemperatureUnit.Items.Add(GobalData.allcatalog.GetString("℉"));
            comboBoxTemperatureUnit.Items.Add("℃" + GobalData.allcatalog.GetString("None"));
            comboBoxTemperatureUnit.Items.Add("℉" + GobalData.allcatalog.GetString("None"));
        }

        /// <summary>
        /// 初始化阀值条件
        /// </summary>
        private void YB_Init_GeneralSensor_Threshold()
        {
            // The two arrows are drawn with the two images of imageList1 by OnTimeFlagDrawItem,
            // one image per index.
            comboBoxCondition.Items.Clear();
            comboBoxCondition.Items.Add("↓");
            comboBoxCondition.Items.Add("↑");
        }

        /// <summary>
        /// 更新按钮样式
        /// </summary>
        private void UpdateFontBtnFlatStyle()
        {
            // A pressed (Standard) button shows that a style is on, and a Flat button shows that
            // it is off.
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

        /// <summary>
        /// 更新控件是否可用控制
        /// </summary>
        private void UpdateControlEnable()
        {
            // The custom-text box is editable only while its checkbox is ticked.
            customText.Enabled = chkBoxCustomText.Checked;
        }

        #region 事件
        /// <summary>
        /// Handles an edit in any of X, Y, W or H. It applies the bounds rule, stores the accepted
        /// values and moves the area on the screen. Unlike SaveToSensorType, it does not rebuild or
        /// send the area struct.
        /// </summary>
        private void OnLocationSizeChanged(object sender, EventArgs e)
        {
            // Edits are also ignored while the language is being changed.
            if (updating || GobalData.IsChangeLanguage)
                return;
            // Same bounds rule as SaveToSensorType. A rejected edit restores the stored x/w, and
            // this does not re-enter because the restored values pass the check.
            if ((int)(this.numUpDownX.Value) + (int)(this.numUpDownW.Value) > this.screenInfo.Obj.w)
            {
                // The restored values raise ValueChanged again. That nested call passes the check
                // and moves the object to them.
                numUpDownX.Value = sensorType.x;
                numUpDownW.Value = sensorType.w;
            }
            else
            {
                sensorType.x = (int)numUpDownX.Value;
                sensorType.w = (int)numUpDownW.Value;
            }
            if ((int)(this.numUpDownY.Value) + (int)(this.numUpDownH.Value) > this.screenInfo.Obj.h)
            {
                numUpDownY.Value = sensorType.y;
                numUpDownH.Value = sensorType.h;
            }
            else
            {
                sensorType.y = (int)numUpDownY.Value;
                sensorType.h = (int)numUpDownH.Value;
            }
            // MoveObj takes right/bottom edges, not a size. For example, x 10 and w 64 are sent as
            // right edge 74.
            LedScreen.MoveObj(this.screenInfo.DisplayKey, sensorType.x, sensorType.y, sensorType.x + sensorType.w, sensorType.y + sensorType.h);
            // The move counts as an unsaved change to the program.
            GobalData.MainForm.programSaved = false;
        }

        /// <summary>
        /// The shared handler for most sensor controls. Each change saves the whole panel through
        /// SaveToSensorType.
        /// </summary>
        private void OnControllerChanged(object sender, EventArgs e)
        {
            if (updating)
                return;
            // One edit rewrites every sensor field from the controls, not only the one that
            // changed.
            this.SaveToSensorType();
        }

        /// <summary>
        /// 选择单位时的改变
        /// 改变数值限制
        /// </summary>
        private void OnUnitTypeChanged(object sender, EventArgs e)
        {
            // Adjusts the correction range and the threshold to the newly chosen scale, then
            // saves.
            try
            {
                if (updating)
                    return;
                // The old unit is read before being overwritten, so a change of scale can be
                // detected.
                int oldUnitType = sensorType.unitType;
                // The model gets the new index before the threshold changes below. A changed
                // threshold saves by itself through OnControllerChanged.
                sensorType.unitType = comboBoxTemperatureUnit.SelectedIndex;
                // The unit order comes from YB_Init_GeneralSensor_GeneralUnit: 0 ℃, 1 ℉, 2 ℃
                // without symbol, 3 ℉ without symbol.
                if (sensorType.unitType == 1 || sensorType.unitType == 3)//华氏度
                {
                    // Widening the range to ±10 keeps the current correction as it is.
                    numUpDownCorrection.Maximum = 10;
                    numUpDownCorrection.Minimum = -10;
                    if (oldUnitType == 1 || oldUnitType == 3)//再从华氏度切换到华氏度 原始值不改变
                    {
                    }
                    else//摄氏度切到华氏度
                    {
                        // Crossing from Celsius to Fahrenheit resets the threshold to 95. Staying
                        // on the same scale keeps the threshold.
                        numUpDownThreshold.Value = 95;
                    }
                }
                else//摄氏度
                {
                    // Narrowing the range to ±5 clamps the current value, so 8 becomes 5 and −8
                    // becomes −5.
                    numUpDownCorrection.Maximum = 5;
                    numUpDownCorrection.Minimum = -5;
                    this.numUpDownCorrection.Value = numUpDownCorrection.Value > 5 || numUpDownCorrection.Value < -5 ? 5 : numUpDownCorrection.Value;
                    if (oldUnitType == 1 || oldUnitType == 3)//再从华氏度切换到摄氏度
                    {
                        // Crossing from Fahrenheit to Celsius resets the threshold to 35.
                        numUpDownThreshold.Value = 35;
                    }
                    else//摄氏度再到摄氏度
                    {
                    }
                }
                // Saving again stores the final correction and unit together with everything else.
                SaveToSensorType();
            }
            catch(Exception ex)
            {
                logger.ErrorFormat("OnUnitTypeChanged >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Saves a precision change. The box's Maximum, 1 or 4 depending on the protocol set in
        /// Config, has already limited the value.
        /// </summary>
        private void OnDecimalPlacesChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                    return;
                SaveToSensorType();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnDecimalPlacesChanged >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Raised by Click on either colour picker. SaveToSensorType reads both colours, so one
        /// handler serves both.
        /// </summary>
        private void OnNormalColorComboBoxChanged(object sender, EventArgs e)
        {
            if (updating)
                return;
            this.SaveToSensorType();
            // The program is marked unsaved even when SaveToSensorType returned early.
            GobalData.MainForm.programSaved = false;
        }

        private void OnBoldClick(object sender, EventArgs e)
        {
            // The style toggles run without the updating guard and save at once.
            fontBold = !fontBold;
            // The button style is refreshed here and again inside SaveToSensorType.
            this.UpdateFontBtnFlatStyle();
            SaveToSensorType();
            GobalData.MainForm.programSaved = false;
        }

        /// <summary>
        /// Toggles italic the same way OnBoldClick toggles bold.
        /// </summary>
        private void OnItalicClick(object sender, EventArgs e)
        {
            fontItalic = !fontItalic;
            this.UpdateFontBtnFlatStyle();
            SaveToSensorType();
            GobalData.MainForm.programSaved = false;
        }

        /// <summary>
        /// Toggles underline the same way OnBoldClick toggles bold.
        /// </summary>
        private void OnUnderline(object sender, EventArgs e)
        {
            fontUnderLine = !fontUnderLine;
            this.UpdateFontBtnFlatStyle();
            SaveToSensorType();
            GobalData.MainForm.programSaved = false;
        }

        /// <summary>
        /// Shows the correction formula filled in with the current values: 0.1 raised to the
        /// precision, times the correction. For example, precision 2 and correction 3 give 0.01 × 3
        /// = 0.03.
        /// </summary>
        private void OnPicBoxClick(object sender, EventArgs e)
        {
            MessageBox.Show("修正值 = 0.1 ^ 小数点位数 * 修正系数 = 0.1 ^ " 
                + numUpDownDecimalPlaces.Value + " * " + numUpDownCorrection.Value + " = " 
                + (System.Math.Pow(0.1, double.Parse(numUpDownDecimalPlaces.Value.ToString()))) * double.Parse(numUpDownCorrection.Value.ToString()));
        }

        /// <summary>
        /// 改变透明度
        /// </summary>
        /// <param name="alpha"></param>
        internal void OnAlphaChange(int alpha)
        {
            // Stores a transparency percentage in the model and passes it to the screen.
            try
            {
                sensorType.transparency = alpha;
                // Transparency is kept as a percentage and passed as a fraction. For example, 80
                // is sent as 0.8.
                LedScreen.ChangeAlpha(this.screenInfo.DisplayKey, (float)(sensorType.transparency / 100.0));
                // Unlike the sensor fields, this does not go through SaveToSensorType.
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("OnAlphaChange >> ERROR>{0:s}", e.Message);
            }
        }

        /// <summary>
        /// Stores the new sensor type index and rebuilds the port list for it. Each SelectedIndex
        /// change on the port combo raises OnControllerChanged, which saves the whole panel.
        /// </summary>
        private void OnSensorTypeSelectedValueChange(object sender, EventArgs e)
        {
            if (updating)
                return;
            // Changing the type rebuilds the port list, because the choice between the humiture
            // and general list and the USB flag both depend on the type.
            sensorType.sensor_type = comboBoxSensorType.SelectedIndex;
            // The choice rests on the displayed text, so every humiture entry must contain the
            // translated word.
            if (comboBoxSensorType.SelectedItem.ToString().Contains(GobalData.allcatalog.GetString("Humiture")))
            {
                YB_Init_Humiture_SensorAddress(screenInfo.Obj.device_type, !(sensorType.sensor_type == 0 || sensorType.sensor_type == 1), screenInfo.Obj.barcode);
                // When "On board" is offered, these devices default to index 0 and the others to
                // index 1. Otherwise the first port is used.
                if (comboBoxAddr.Items.Contains(GobalData.allcatalog.GetString("On board")))
                {
                    if (screenInfo.Obj.device_type == 8280 || screenInfo.Obj.device_type == 8536 || screenInfo.Obj.device_type == 9560
                        || screenInfo.Obj.device_type == 10072 || screenInfo.Obj.device_type == 11608
                        || screenInfo.Obj.device_type == 10328 || screenInfo.Obj.device_type == 11352
                        || screenInfo.Obj.device_type == 11864)
                    {
                        comboBoxAddr.SelectedIndex = 0;
                    }
                    else
                    {
                        comboBoxAddr.SelectedIndex = 1;
                    }
                }
                else
                {
                    comboBoxAddr.SelectedIndex = 0;
                }
            }
            else
            {
                // A non-humiture entry uses the general list with temperature port names.
                YB_Init_GeneralSensor_SensorAddress(screenInfo.Obj.device_type, !(sensorType.sensor_type == 0 || sensorType.sensor_type == 1), screenInfo.Obj.barcode);
                if (comboBoxAddr.Items.Contains(GobalData.allcatalog.GetString("On board")))
                {
                    if (screenInfo.Obj.device_type == 8280 || screenInfo.Obj.device_type == 8536 || screenInfo.Obj.device_type == 9560
                        || screenInfo.Obj.device_type == 10072 || screenInfo.Obj.device_type == 11608
                        || screenInfo.Obj.device_type == 10328 || screenInfo.Obj.device_type == 11352
                        || screenInfo.Obj.device_type == 11864)
                    {
                        comboBoxAddr.SelectedIndex = 0;
                    }
                    else
                    {
                        comboBoxAddr.SelectedIndex = 1;
                    }
                }
                else
                {
                    comboBoxAddr.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Runs without the updating guard, so Config's name assignment also renames the selected
        /// tree node.
        /// </summary>
        private void OnNameTextChange(object sender, EventArgs e)
        {
            // An empty name is ignored, so the tree node never shows a blank label.
            if (string.IsNullOrEmpty(txtBoxName.Text))
                return;
            // The model's name is updated at once, ahead of the full save done by other handlers.
            sensorType.name = txtBoxName.Text;
            // The selected tree node is assumed to be this area's node, and it is renamed in step.
            GobalData.MainForm.LeftView.treePanelView.programTreeView.SelectedNode.Text = sensorType.name;
        }

        /// <summary>
        /// 边框使能设置
        /// </summary>
        private void OnBorderChecked(object sender, EventArgs e)
        {
            // Turns the border on or off on the screen and in the model, refreshes which border
            // combos can be used, and reloads W and H from the screen's adjusted size.
            try
            {
                if (updating)
                    return;
                // updating is raised so that writing the adjusted W/H below does not run
                // OnLocationSizeChanged.
                updating = true;
                borderStyleCmb.Enabled = borderCheckBox.Checked;
                styleSizeCmb.Enabled = borderCheckBox.Checked;
                borderSpeedCmb.Enabled = borderCheckBox.Checked;
                borderEffectsCmb.Enabled = borderCheckBox.Checked;
                if (borderCheckBox.Checked)
                {
                    // 1 turns the border on for this screen, and the model flag follows with the
                    // same value.
                    LedScreen.EnableBolderObj(this.screenInfo.DisplayKey, 1);
                    sensorType.broder_enable = 1;
                    //频闪效果滚动速度不可调
                    int borderFx = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(borderEffectsCmb.SelectedItem.ToString(),3);
                    if (borderFx == 62 || borderFx == 65)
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
                    // 0 turns the border off. The unit's settings are kept for when it is turned
                    // on again.
                    LedScreen.EnableBolderObj(this.screenInfo.DisplayKey, 0);
                    sensorType.broder_enable = 0;
                }
                // Turning the border on or off can change the usable size. The size checked by the
                // screen is written back to the model and the boxes.
                int w = sensorNode.Obj.w;
                int h = sensorNode.Obj.h;
                //可以调整大小的获得核对后的大小
                LedScreen.GetAdjustSize(this.screenInfo.DisplayKey, sensorNode.Obj.unique_identifier, ref w, ref h);
                sensorNode.Obj.w = w;
                sensorNode.Obj.h = h;
                numUpDownW.Value = w;
                numUpDownH.Value = h;
                updating = false;

                // The program is marked unsaved once the new size is shown.
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                updating = false;
                logger.ErrorFormat("OnBorderChecked >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Owner-draws each border style item: preview image i from imageList, then the name in
        /// black.
        /// </summary>
        private void OnBorderStyleDrawItem(object sender, DrawItemEventArgs e)
        {
            try
            {
                Graphics g = e.Graphics;
                Rectangle rec = e.Bounds;
                Size size = imageList.ImageSize;
                // The text font is the default font of a newly created FontDialog.
                FontDialog fd = new FontDialog();
                Font font = fd.Font;
                // Index is −1 when the combo draws without an item, so nothing is drawn in that
                // case.
                if (e.Index >= 0)
                {
                    string text = (string)borderStyleCmb.Items[e.Index];
                    StringFormat strFormat = new StringFormat();
                    strFormat.Alignment = StringAlignment.Near;
                    // Both branches draw the same way and call DrawFocusRectangle.
                    if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                    {
                        // The preview image (64×8) is drawn at the left, and the text starts right
                        // after it at an offset of the image width.
                        imageList.Draw(e.Graphics, rec.Left, rec.Top, e.Index);
                        e.Graphics.DrawString(text, font, new SolidBrush(Color.Black), rec.Left + size.Width, rec.Top);
                        e.DrawFocusRectangle();
                    }
                    else
                    {
                        imageList.Draw(e.Graphics, rec.Left, rec.Top, e.Index);
                        e.Graphics.DrawString(text, font, new SolidBrush(Color.Black), rec.Left + size.Width, rec.Top);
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
        /// Owner-draws the threshold condition combo, with image i of imageList1 beside arrow text
        /// i.
        /// </summary>
        private void OnTimeFlagDrawItem(object sender, DrawItemEventArgs e)
        {
            try
            {
                Graphics g = e.Graphics;
                Rectangle rec = e.Bounds;
                // imageList1 holds two images loaded from resources, one for each arrow item.
                Size size = imageList1.ImageSize;
                FontDialog fd = new FontDialog();
                Font font = fd.Font;
                if (e.Index >= 0)
                {
                    string text = (string)comboBoxCondition.Items[e.Index];
                    StringFormat strFormat = new StringFormat();
                    strFormat.Alignment = StringAlignment.Near;
                    if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                    {
                        // The arrow item at index i is drawn with image i of imageList1, and the
                        // text is placed after the image.
                        imageList1.Draw(e.Graphics, rec.Left, rec.Top, e.Index);
                        e.Graphics.DrawString(text, font, new SolidBrush(Color.Black), rec.Left + size.Width, rec.Top);
                        e.DrawFocusRectangle();
                    }
                    else
                    {
                        imageList1.Draw(e.Graphics, rec.Left, rec.Top, e.Index);
                        e.Graphics.DrawString(text, font, new SolidBrush(Color.Black), rec.Left + size.Width, rec.Top);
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
        /// Applies a new border style. It forces width 8 for styles that allow only 8, creates the
        /// converted image if it is missing, sends it to the screen and stores the style path.
        /// </summary>
        private void OnBroderStyleChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                    return;
                // updating guards the forced width selection below against running
                // OnBroderStyleSizeChanged.
                updating = true;
                //进行图片边框适配
                string borderpicpath = System.AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + borderStyleCmb.Text;
                // Same rule as in Config: styles past index 15, other than the last one, are
                // locked to width 8, which is index 7.
                if (borderStyleCmb.SelectedIndex > 15 && borderStyleCmb.SelectedIndex != borderStyleCmb.Items.Count - 1)
                {
                    styleSizeCmb.Enabled = false;
                    styleSizeCmb.SelectedIndex = 7;
                    selectBroderUnit.border_w = 8;
                }
                else
                {
                    // Other styles enable the width combo.
                    styleSizeCmb.Enabled = true;
                }
                // The cache key uses the current border_w. That is why the forced width of 8 above
                // is set before this line.
                string suffix = borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                // Conversion runs only when the file for this style and width is missing.
                if (!File.Exists(System.AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + suffix))//如果不存在
                {
                    System.Drawing.Bitmap temp = FormPublicMethod.OnConvertPicture(borderpicpath, new System.Drawing.Size(64, selectBroderUnit.border_w), 0);
                    temp.Save((System.AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + suffix).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                    temp.Dispose();
                    temp = null;
                }
                // The screen gets the converted file, not the original style image.
                LedScreen.SetBolder(this.screenInfo.DisplayKey, System.AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + suffix, "");
                // The model keeps the unconverted style path. The width-specific cached file is
                // derived from it when needed.
                selectBroderUnit.file_path = borderpicpath;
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
        /// Stores the new border width, creates its converted image if it is missing and sends it
        /// to the screen.
        /// </summary>
        private void OnBroderStyleSizeChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                    return;
                updating = true;
                // The size combo holds 1..8, so the width is the index plus 1.
                selectBroderUnit.border_w = styleSizeCmb.SelectedIndex + 1;
                // The current style's original image is the source for the new width.
                string borderpicpath = System.AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + borderStyleCmb.Text;
                string suffix = borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                if (!File.Exists(System.AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + suffix))//如果不存在
                {
                    System.Drawing.Bitmap temp = FormPublicMethod.OnConvertPicture(borderpicpath, new System.Drawing.Size(64, selectBroderUnit.border_w), 0);
                    temp.Save((System.AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + suffix).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                    temp.Dispose();
                    temp = null;
                }
                // The screen gets the file for the new width, for example M3_5 after choosing
                // width 5 for style 3.
                LedScreen.SetBolder(this.screenInfo.DisplayKey, System.AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + suffix, "");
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
        /// Sends the new effect to the screen with the current speed, then stores the folded effect
        /// code and flicker flag in the unit.
        /// </summary>
        private void OnBroderEffectsChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                    return;
                updating = true;
                string borderEffect = borderEffectsCmb.SelectedItem.ToString();
                // The effect code is looked up from the displayed name, because the combo holds
                // translated names only.
                int borderfx = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(borderEffect,3);

                // Speed is sent as the 1-based speed plus 8, the same as in Config. For example,
                // index 0 is sent as 9.
                LedScreen.ChangeBolder(this.screenInfo.DisplayKey, borderSpeedCmb.SelectedIndex + 1 + 8, 4, borderfx);
                // Same folding as when a border unit is created: 65→62, 66→63, 67→64, and
                // flicker_grade records which family was chosen.
                if (borderfx == 65)
                {
                    selectBroderUnit.display_effects = 62;
                }
                else if (borderfx == 66)
                {
                    selectBroderUnit.display_effects = 63;
                }
                else if (borderfx == 67)
                {
                    selectBroderUnit.display_effects = 64;
                }
                else
                {
                    selectBroderUnit.display_effects = borderfx;
                }
                if (borderfx == 62 || borderfx == 63 || borderfx == 64)
                {
                    selectBroderUnit.flicker_grade = 0;
                }
                else
                {
                    selectBroderUnit.flicker_grade = 4;
                }
                // Effects 62 and 65 lock the speed combo, the same as in Config.
                if (borderfx == 62 || borderfx == 65)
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
        /// Sends the new speed to the screen together with the current effect, then stores it in
        /// the unit.
        /// </summary>
        private void OnBroderSpeedChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                    return;
                updating = true;
                string borderEffect = borderEffectsCmb.SelectedItem.ToString();
                // The current effect is looked up again so the screen receives the effect and the
                // speed together.
                int borderfx = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(borderEffect,3);

                // For example, speed index 4 means speed 5 and goes out as 13. The 4 is the same
                // fixed value passed in every ChangeBolder call.
                LedScreen.ChangeBolder(this.screenInfo.DisplayKey, borderSpeedCmb.SelectedIndex + 1 + 8, 4, borderfx);
                // Speed is stored 1-based. The screen value sent above adds a further 8.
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
        /// 初始边框特技方式
        /// </summary>
        private void InitBroderDisplayEffects()
        {
            // Saves the caller's updating state and puts it back at the end instead of clearing
            // it, because Config calls this method while loading.
            try
            {
                bool wasUpdating = updating;
                updating = true;
                // Effect names are shown translated, in the order of
                // GobalData.BorderDisplayEffects. Lookups later go back from the name through
                // OnDisplayEffectNameGetEffectIndex.
                borderEffectsCmb.Items.Clear();
                int key = 0;
                string effectName = "";
                // The enumeration order of the global table sets the list order. Config's default
                // index 2 refers to this order.
                foreach (KeyValuePair<int, string> kvp in GobalData.BorderDisplayEffects)
                {
                    key = kvp.Key;
                    effectName = GobalData.allcatalog.GetString(kvp.Value);
                    borderEffectsCmb.Items.Add(effectName);
                }
                updating = wasUpdating;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("InitBroderDisplayEffects >> ERROR>{0:s}", e.Message);
            }
        }

        /// <summary>
        /// Opens the help picture for the screen's device in a SensorForm placed near this panel.
        /// </summary>
        private void OnHelperClick(object sender, EventArgs e)
        {
            try
            {
                // The window is placed 330 px right of this panel and 100 px above the middle
                // view.
                int x = 330 + this.Location.X;
                int y = GobalData.MainForm.MiddleView.Location.Y - 100;
                // Only one help window is kept. Any earlier one is closed before a new one opens.
                if (sensorForm != null)
                {
                    // The earlier window is closed before the new one is built.
                    sensorForm.Close();
                }
                SensorForm form = new SensorForm();
                form.Icon = GobalData.MainForm.Icon;
                form.Location = new System.Drawing.Point(x, y);
                Image img = null;
                // The help picture is chosen by device name. A missing file ends in the catch, and
                // no window is shown.
                string file = GobalData.appPath + "\\image\\sensor\\temper\\" + screenInfo.Obj.device_name + ".jpg";
                // The image is copied into a new Bitmap so the file stream can be closed. An image
                // from Image.FromStream needs its stream kept open.
                using (Stream stream = System.IO.File.OpenRead(file))
                {
                    using (Image source = Image.FromStream(stream))
                    {
                        img = new Bitmap(source);
                    }
                    stream.Close();
                }
                // The form receives the copied bitmap, not the image tied to the stream.
                form.Config(img);
                form.Show();
                // Remembered so the next click can close it.
                sensorForm = form;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnHelperClick >> ERROR>{0:s}", ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// Both speed and border width offer the values 1..8. Index = value − 1 is relied on
        /// wherever these combos are read or set.
        /// </summary>
        private void InitBroderSpeed()
        {
            // The items are the ints 1..8, so SelectedItem is an int, not a string.
            borderSpeedCmb.Items.Clear();
            for (int i = 1; i <= 8; i++)
            {
                borderSpeedCmb.Items.Add(i);
            }
            // Width uses the same 1..8 values as speed, so index 7 is width 8.
            styleSizeCmb.Items.Clear();
            for (int i = 1; i <= 8; i++)
            {
                styleSizeCmb.Items.Add(i);
            }
        }

        /// <summary>
        /// 初始化边框类型选择
        /// </summary>
        private void InitBorderStyle()
        {
            // Style names and preview images come from two parallel global lists, and combo item i
            // is drawn with image i.
            try
            {
                borderStyleCmb.Items.Clear();
                imageList.Images.Clear();
                // The loop runs over the name list, so BroderImages needs at least as many
                // entries. A shorter image list throws, and the catch logs it with the lists only
                // partly filled.
                for (int i = 0; i < GobalData.MainForm.LeftView.treePanelView.BroderStrs.Count; i++)
                {
                    this.borderStyleCmb.Items.Add(GobalData.MainForm.LeftView.treePanelView.BroderStrs[i]);
                    imageList.Images.Add(GobalData.BroderImages[i]);
                }
            }
            catch(Exception ex)
            {
                logger.ErrorFormat("InitBorderStyle >> ERROR>{0:s}", ex.Message);
            }
        }
    }
}
