/*
 * Edits one noise-sensor area of an LED program and keeps the on-screen preview in step with it.
 * The constructor builds and localizes the controls and fills the border-style, speed, width and
 * threshold lists. Config must then be called with the selected SensorNode and its ScreenNode:
 * under the updating guard it loads the model into the controls, finds or builds the area's border
 * unit, pushes that border to the preview, and finally clears the guard. After that, the
 * value-control handlers route through SaveToSensorType, which copies every control into
 * sensorType, marshals a native SensorAreaData to LedScreen.ChangeSensorObj and reads back the
 * adjusted size. The position, border, name and alpha handlers instead update sensorType,
 * selectBroderUnit and LedScreen directly, and all handlers share these fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;

using LedshowYQ.Model;
using LedshowYQ.UtilsView;
using LedshowYQ.Utils;
using Alrerel.DynamicallyPre;
using Alrerel.Xml;
using log4net;
using System.Runtime.InteropServices;
using Alrerel.Utils.Helper;
using System.IO;
using GNU.Gettext.WinForms;

namespace LedshowYQ.PopView
{
    /// <summary>
    /// Property editor for one noise-sensor area. It edits the area through sensorType and mirrors
    /// every change into the live preview through LedScreen calls keyed by screenInfo.DisplayKey.
    /// </summary>
    public class NoiseSensorView : UserControl
    {
        /// <summary>
        /// 系统日志
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(typeof(NoiseSensorView));

        /// <summary>
        /// Holds the original control strings, so Localizer.Revert can restore them before the
        /// panel is localized into another language.
        /// </summary>
        ObjectPropertiesStore store = new ObjectPropertiesStore();

        /// <summary>
        /// Owning tree panel. SaveToSensorType returns without saving unless this panel's
        /// SelectedPropView is a NoiseSensorView.
        /// </summary>
        public TreePanelView treePanelView;
        /// <summary>
        /// Tree node being edited, set by Config. SaveToSensorType assigns sensorType back to its
        /// Obj before it builds the native struct from the node.
        /// </summary>
        private SensorNode sensorNode;
        /// <summary>
        /// The node's model object, taken from node.Obj in Config. Every handler edits it in place,
        /// so it must be set before any handler runs with the guard cleared.
        /// </summary>
        private SensorType sensorType;
        /// <summary>
        /// Screen that holds the area. Its Obj supplies the width, height, protocol version, device
        /// type and device name, and its DisplayKey addresses every LedScreen call made by this
        /// panel.
        /// </summary>
        private ScreenNode screenInfo;
        /// <summary>
        /// Program node that parents the sensor. Its program_share flag disables the whole panel,
        /// and Config searches its children for the area's border node.
        /// </summary>
        private ProgramInfoNode pin;
        /// <summary>
        /// Border node whose association_panel equals the area's unique_identifier, or null when no
        /// such child exists under the program.
        /// </summary>
        private BroderNode broderNode;
        /// <summary>
        /// The border unit that all the border handlers edit. It is either the first unit of
        /// broderNode or a default unit built in Config, and it must be set before any border
        /// handler runs unguarded.
        /// </summary>
        private BroderUnitType selectBroderUnit;
        /// <summary>
        /// Re-entrancy guard. While it is true, the ValueChanged and SelectedIndexChanged handlers
        /// return at once, so filling controls from the model does not write back into the model or
        /// the preview.
        /// </summary>
        private bool updating;
        /// <summary>
        /// Bold, italic and underline toggles are held here, outside the model. The three buttons
        /// flip them, UpdateFontBtnFlatStyle shows them, and SaveToSensorType converts them into
        /// the int fields of sensorType.
        /// </summary>
        private bool fontBold;
        private bool fontItalic;
        private bool fontUnderLine;
        /// <summary>
        /// Native copy of the area, rebuilt by UtiltsHelper.OnCreateSensorStruct at the end of
        /// Config and on every save. SaveToSensorType marshals it into unmanaged memory for the
        /// preview.
        /// </summary>
        private LedAreaInfo.SensorAreaData sensorArea;
        /// <summary>
        /// The last installation-help window that was opened. OnHelperClick closes it before it
        /// opens a new one.
        /// </summary>
        private SensorForm sensorForm;

        #region 窗体设计器生成的代码

        /// <summary>
        /// Designer container that owns the two image lists. Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBoxLocation;
        private System.Windows.Forms.NumericUpDown numUpDownY;
        private System.Windows.Forms.NumericUpDown numUpDownX;
        private System.Windows.Forms.Label labelH;
        private System.Windows.Forms.TextBox txtBoxName;
        private System.Windows.Forms.Label labelW;
        private System.Windows.Forms.Label labelY;
        private System.Windows.Forms.Label labelX;
        private System.Windows.Forms.Label labelName;
        /// <summary>
        /// Threshold control. The designer limits it to -65535..65535, and SaveToSensorType stores
        /// it as an int.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numUpDownThreshold;
        private System.Windows.Forms.Label labAlarm;
        private System.Windows.Forms.Label labNormal;
        private System.Windows.Forms.Button btnUnderLine;
        private System.Windows.Forms.Button btnItalic;
        private System.Windows.Forms.Button btnBold;
        private System.Windows.Forms.CheckBox chkBoxCustomText;
        private System.Windows.Forms.Label label_temperature_font;
        private System.Windows.Forms.GroupBox gbox_temperature_sensor;
        /// <summary>
        /// Precision control. The designer maximum of 4 is lowered to 1 in Config for protocol
        /// V2.0.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numUpDownDecimalPlaces;
        /// <summary>
        /// Correction control, designer range -5..5. Config decides its step and number of decimals
        /// from the protocol version.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numUpDownCorrection;
        private System.Windows.Forms.Label labCorrection;
        private System.Windows.Forms.Label labMode;
        private System.Windows.Forms.Label labTemperatureUnit;
        private System.Windows.Forms.Label labSensorAddr;
        private System.Windows.Forms.Label labSensorType;
        /// <summary>
        /// These four controls are internal, so other classes in the same assembly can read or set
        /// them directly.
        /// </summary>
        internal System.Windows.Forms.NumericUpDown numUpDownH;
        internal System.Windows.Forms.NumericUpDown numUpDownW;
        internal System.Windows.Forms.TextBox tabCustomText;
        internal System.Windows.Forms.NumericUpDown numUpDownFontSize;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Owner-drawn list of border style names. Its Text, appended to the "M" prefix, forms the
        /// source image path under image\border and the cache name under image\border\convert.
        /// </summary>
        private System.Windows.Forms.ComboBox borderStyleCmb;
        /// <summary>
        /// Style preview images at 64 by 8 pixels. They are filled in step with borderStyleCmb, so
        /// image i belongs to item i.
        /// </summary>
        private System.Windows.Forms.ImageList imageList;
        /// <summary>
        /// The alarm colour is saved as threshold_color. The normal colour below is saved as both
        /// normal_color and fixed_text_color.
        /// </summary>
        private LedshowYQ.Preview.ColorComBox.ColorCombox colorComboBoxAlarm;
        private LedshowYQ.Preview.ColorComBox.ColorCombox colorComboBoxNormal;
        private System.Windows.Forms.GroupBox borderGroupBox;
        private System.Windows.Forms.CheckBox borderCheckBox;
        /// <summary>
        /// Border width list with values 1..N. The selected index plus one is the width in pixels
        /// that is stored in border_w and used as the texture height.
        /// </summary>
        private CCWin.SkinControl.SkinComboBox styleSizeCmb;
        /// <summary>
        /// Translated effect names. The handlers map the selected name back to an effect index with
        /// UtiltsHelper, using category 3.
        /// </summary>
        private CCWin.SkinControl.SkinComboBox borderEffectsCmb;
        /// <summary>
        /// Speed list with values 1..N. The model stores index + 1, and the preview receives index
        /// + 9.
        /// </summary>
        private CCWin.SkinControl.SkinComboBox borderSpeedCmb;
        /// <summary>
        /// Threshold condition. Its index is stored as thresh_mode, and its two items are painted
        /// from imageList1.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxCondition;
        /// <summary>
        /// Sensor type list. The selected index is stored as sensor_type, so the item order set in
        /// YB_Init_GeneralSensor_SensorType defines the stored meaning.
        /// </summary>
        private CCWin.SkinControl.SkinComboBox comboBoxSensorType;
        /// <summary>
        /// Sensor interface list. The selected item text, not the index, is stored in
        /// sensorAddrType.
        /// </summary>
        private CCWin.SkinControl.SkinComboBox comboBoxSensorAddr;
        private CCWin.SkinControl.SkinComboBox comboBoxNoiseUnit;
        private CCWin.SkinControl.SkinComboBox comboBoxFont;
        /// <summary>
        /// Holds the two condition images, keyed "1.jpg" and "2.jpg", which OnTimeFlagDrawItem
        /// draws by item index.
        /// </summary>
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.PictureBox helperPicBox;
        /// <summary>
        /// Hidden label that carries the share-lock message. Config copies its text to the main
        /// status bar.
        /// </summary>
        private System.Windows.Forms.Label shareProgramLabel;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, and base disposal runs
            // either way.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the location group sits at the left, the sensor group in the middle and
        /// the border group at the right. The position and size controls raise
        /// OnLocationSizeChanged, most sensor controls raise OnControllerChanged, precision raises
        /// OnDecimalPlacesChanged, both colour boxes raise colorComboBoxNormal_ColorChanged on
        /// Click, and each border control has its own handler. Width and height keep the default
        /// NumericUpDown maximum of 100 until Config raises them to the screen size.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NoiseSensorView));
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
            this.colorComboBoxAlarm = new LedshowYQ.Preview.ColorComBox.ColorCombox();
            this.colorComboBoxNormal = new LedshowYQ.Preview.ColorComBox.ColorCombox();
            this.numUpDownThreshold = new System.Windows.Forms.NumericUpDown();
            this.labAlarm = new System.Windows.Forms.Label();
            this.labNormal = new System.Windows.Forms.Label();
            this.btnUnderLine = new System.Windows.Forms.Button();
            this.btnItalic = new System.Windows.Forms.Button();
            this.btnBold = new System.Windows.Forms.Button();
            this.tabCustomText = new System.Windows.Forms.TextBox();
            this.chkBoxCustomText = new System.Windows.Forms.CheckBox();
            this.numUpDownFontSize = new System.Windows.Forms.NumericUpDown();
            this.label_temperature_font = new System.Windows.Forms.Label();
            this.gbox_temperature_sensor = new System.Windows.Forms.GroupBox();
            this.helperPicBox = new System.Windows.Forms.PictureBox();
            this.comboBoxCondition = new System.Windows.Forms.ComboBox();
            this.comboBoxSensorType = new CCWin.SkinControl.SkinComboBox();
            this.comboBoxSensorAddr = new CCWin.SkinControl.SkinComboBox();
            this.comboBoxNoiseUnit = new CCWin.SkinControl.SkinComboBox();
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
            this.borderEffectsCmb = new CCWin.SkinControl.SkinComboBox();
            this.borderSpeedCmb = new CCWin.SkinControl.SkinComboBox();
            this.styleSizeCmb = new CCWin.SkinControl.SkinComboBox();
            this.borderCheckBox = new System.Windows.Forms.CheckBox();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.shareProgramLabel = new System.Windows.Forms.Label();
            this.groupBoxLocation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownW)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownThreshold)).BeginInit();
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
            this.numUpDownY.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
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
            this.numUpDownX.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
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
            this.labelName.Location = new System.Drawing.Point(3, 18);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(49, 20);
            this.labelName.TabIndex = 0;
            this.labelName.Text = "Name";
            // 
            // colorComboBoxAlarm
            // 
            this.colorComboBoxAlarm.BackColor = System.Drawing.Color.Black;
            this.colorComboBoxAlarm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorComboBoxAlarm.Location = new System.Drawing.Point(157, 140);
            this.colorComboBoxAlarm.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.colorComboBoxAlarm.Name = "colorComboBoxAlarm";
            this.colorComboBoxAlarm.SelectColor = System.Drawing.Color.Black;
            this.colorComboBoxAlarm.Size = new System.Drawing.Size(36, 20);
            this.colorComboBoxAlarm.TabIndex = 53;
            this.colorComboBoxAlarm.Click += new System.EventHandler(this.colorComboBoxNormal_ColorChanged);
            // 
            // colorComboBoxNormal
            // 
            this.colorComboBoxNormal.BackColor = System.Drawing.Color.Black;
            this.colorComboBoxNormal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorComboBoxNormal.Location = new System.Drawing.Point(6, 140);
            this.colorComboBoxNormal.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.colorComboBoxNormal.Name = "colorComboBoxNormal";
            this.colorComboBoxNormal.SelectColor = System.Drawing.Color.Black;
            this.colorComboBoxNormal.Size = new System.Drawing.Size(36, 20);
            this.colorComboBoxNormal.TabIndex = 52;
            this.colorComboBoxNormal.Click += new System.EventHandler(this.colorComboBoxNormal_ColorChanged);
            // 
            // numUpDownThreshold
            // 
            this.numUpDownThreshold.Location = new System.Drawing.Point(105, 140);
            this.numUpDownThreshold.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.numUpDownThreshold.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numUpDownThreshold.Minimum = new decimal(new int[] { 65535, 0, 0, -2147483648 });
            this.numUpDownThreshold.Name = "numUpDownThreshold";
            this.numUpDownThreshold.Size = new System.Drawing.Size(48, 25);
            this.numUpDownThreshold.TabIndex = 2;
            this.numUpDownThreshold.ValueChanged += new System.EventHandler(this.OnControllerChanged);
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
            // btnUnderLine
            // 
            this.btnUnderLine.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUnderLine.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnUnderLine.ForeColor = System.Drawing.SystemColors.Control;
            this.btnUnderLine.Image = ((System.Drawing.Image)(resources.GetObject("btnUnderLine.Image")));
            this.btnUnderLine.Location = new System.Drawing.Point(487, 86);
            this.btnUnderLine.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnUnderLine.Name = "btnUnderLine";
            this.btnUnderLine.Size = new System.Drawing.Size(21, 28);
            this.btnUnderLine.TabIndex = 11;
            this.btnUnderLine.UseVisualStyleBackColor = true;
            this.btnUnderLine.Click += new System.EventHandler(this.btnUnderLine_Click);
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
            // tabCustomText
            // 
            this.tabCustomText.Location = new System.Drawing.Point(6, 88);
            this.tabCustomText.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tabCustomText.Name = "tabCustomText";
            this.tabCustomText.Size = new System.Drawing.Size(214, 25);
            this.tabCustomText.TabIndex = 5;
            this.tabCustomText.TextChanged += new System.EventHandler(this.OnControllerChanged);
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
            this.numUpDownFontSize.Location = new System.Drawing.Point(365, 89);
            this.numUpDownFontSize.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.numUpDownFontSize.Minimum = new decimal(new int[] { 4, 0, 0, 0 });
            this.numUpDownFontSize.Name = "numUpDownFontSize";
            this.numUpDownFontSize.Size = new System.Drawing.Size(69, 25);
            this.numUpDownFontSize.TabIndex = 2;
            this.numUpDownFontSize.Value = new decimal(new int[] { 12, 0, 0, 0 });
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
            // gbox_temperature_sensor
            // 
            this.gbox_temperature_sensor.Controls.Add(this.helperPicBox);
            this.gbox_temperature_sensor.Controls.Add(this.comboBoxCondition);
            this.gbox_temperature_sensor.Controls.Add(this.comboBoxSensorType);
            this.gbox_temperature_sensor.Controls.Add(this.comboBoxSensorAddr);
            this.gbox_temperature_sensor.Controls.Add(this.comboBoxNoiseUnit);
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
            this.gbox_temperature_sensor.TabIndex = 26;
            this.gbox_temperature_sensor.TabStop = false;
            // 
            // helperPicBox
            // 
            this.helperPicBox.Image = ((System.Drawing.Image)(resources.GetObject("helperPicBox.Image")));
            this.helperPicBox.InitialImage = ((System.Drawing.Image)(resources.GetObject("helperPicBox.InitialImage")));
            this.helperPicBox.Location = new System.Drawing.Point(224, 131);
            this.helperPicBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.helperPicBox.Name = "helperPicBox";
            this.helperPicBox.Size = new System.Drawing.Size(28, 30);
            this.helperPicBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.helperPicBox.TabIndex = 72;
            this.helperPicBox.TabStop = false;
            this.helperPicBox.Click += new System.EventHandler(this.OnHelperClick);
            // 
            // comboBoxCondition
            // 
            this.comboBoxCondition.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboBoxCondition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCondition.FormattingEnabled = true;
            this.comboBoxCondition.Location = new System.Drawing.Point(48, 139);
            this.comboBoxCondition.Name = "comboBoxCondition";
            this.comboBoxCondition.Size = new System.Drawing.Size(51, 26);
            this.comboBoxCondition.TabIndex = 75;
            this.comboBoxCondition.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.OnTimeFlagDrawItem);
            this.comboBoxCondition.SelectedIndexChanged += new System.EventHandler(this.OnControllerChanged);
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
            // comboBoxNoiseUnit
            // 
            this.comboBoxNoiseUnit.BaseColor = System.Drawing.SystemColors.Control;
            this.comboBoxNoiseUnit.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.comboBoxNoiseUnit.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxNoiseUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxNoiseUnit.FormattingEnabled = true;
            this.comboBoxNoiseUnit.Location = new System.Drawing.Point(225, 37);
            this.comboBoxNoiseUnit.Name = "comboBoxNoiseUnit";
            this.comboBoxNoiseUnit.Size = new System.Drawing.Size(64, 26);
            this.comboBoxNoiseUnit.TabIndex = 72;
            this.comboBoxNoiseUnit.WaterText = "";
            this.comboBoxNoiseUnit.SelectedIndexChanged += new System.EventHandler(this.OnControllerChanged);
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
            // numUpDownDecimalPlaces
            // 
            this.numUpDownDecimalPlaces.Location = new System.Drawing.Point(295, 38);
            this.numUpDownDecimalPlaces.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.numUpDownDecimalPlaces.Maximum = new decimal(new int[] { 4, 0, 0, 0 });
            this.numUpDownDecimalPlaces.Name = "numUpDownDecimalPlaces";
            this.numUpDownDecimalPlaces.Size = new System.Drawing.Size(64, 25);
            this.numUpDownDecimalPlaces.TabIndex = 10;
            this.numUpDownDecimalPlaces.ValueChanged += new System.EventHandler(this.OnDecimalPlacesChanged);
            // 
            // numUpDownCorrection
            // 
            this.numUpDownCorrection.Location = new System.Drawing.Point(365, 38);
            this.numUpDownCorrection.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.numUpDownCorrection.Maximum = new decimal(new int[] { 5, 0, 0, 0 });
            this.numUpDownCorrection.Minimum = new decimal(new int[] { 5, 0, 0, -2147483648 });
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
            this.borderGroupBox.Controls.Add(this.borderEffectsCmb);
            this.borderGroupBox.Controls.Add(this.borderSpeedCmb);
            this.borderGroupBox.Controls.Add(this.styleSizeCmb);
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
            this.borderSpeedCmb.TabIndex = 73;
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
            this.styleSizeCmb.TabIndex = 71;
            this.styleSizeCmb.WaterText = "";
            this.styleSizeCmb.SelectedIndexChanged += new System.EventHandler(this.OnBroderStyleSizeChanged);
            // 
            // borderCheckBox
            // 
            this.borderCheckBox.AutoSize = true;
            this.borderCheckBox.Location = new System.Drawing.Point(6, 16);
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
            this.shareProgramLabel.TabIndex = 34;
            this.shareProgramLabel.Visible = false;
            // 
            // NoiseSensorView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.shareProgramLabel);
            this.Controls.Add(this.borderGroupBox);
            this.Controls.Add(this.gbox_temperature_sensor);
            this.Controls.Add(this.groupBoxLocation);
            this.Font = new System.Drawing.Font("微软雅黑", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "NoiseSensorView";
            this.Size = new System.Drawing.Size(838, 165);
            this.groupBoxLocation.ResumeLayout(false);
            this.groupBoxLocation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownW)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownThreshold)).EndInit();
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

        #region 窗体初始化

        /// <summary>
        /// 构造函数
        /// </summary>
        public NoiseSensorView(TreePanelView treePanelView)
        {
            // A failure while building or localizing is logged, not thrown, so the panel object is
            // still returned to the caller.
            try
            {
                // The controls must exist before Localizer walks them to record and replace their
                // strings.
                InitializeComponent();

                // The UI culture is set to English before Revert and Localize. The store then
                // records the English designer strings as the base that later localizations are
                // applied to.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");

                Localizer.Revert(this, store);
                Localizer.Localize(this, GobalData.allcatalog, store);
                
                // Stored for SaveToSensorType's view check. InitBorderStyle reads the style names
                // through the main form's tree panel, not through this field.
                this.treePanelView = treePanelView;
                // This is set before the border lists are filled, so adding items cannot fire the
                // border handlers while selectBroderUnit is still null.
                updating = true;
                // Fills the style names from the tree panel's BroderStrs and the images from
                // GobalData.BroderImages.
                InitBorderStyle();
                // Fills the speed and width lists with their 1-based values.
                InitBroderSpeed();
                // The guard is still true when the constructor ends. Config's final step is what
                // clears it for user edits.
                updating = true;

                // The threshold-condition combo gets two empty-text items. OnTimeFlagDrawItem
                // paints them from imageList1 by index.
                YB_Init_GeneralSensor_Threshold();
            }
            catch (Exception ex)
            {
                // If construction fails, the guard is left set, so the handlers stay silent until
                // Config clears it.
                updating = true;
                // Only the message is logged, and the partly built panel is kept.
                logger.ErrorFormat("NoiseSensorView >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 配置选中的噪声传感器
        /// </summary>
        /// <param name="node"> 选中的动态区域,通过选中的动态区域赋值相应的属性值</param>
        public void Config(SensorNode node, ScreenNode screenInfo)
        {
            Exception exception;
            try
            {
                // The guard is set before anything else, so every control write below stays out of
                // the change handlers and the preview.
                updating = true;

                //选择简体中文文化,用资源文件替换控件的静态字符串
                try
                {
                    // Culture names use '-', while the stored language uses '_'. For example,
                    // "zh_CN" becomes "zh-CN". A failure here is only logged, and loading
                    // continues with the current strings.
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                    Localizer.Revert(this, store);
                    Localizer.Localize(this, GobalData.allcatalog, store);
                }
                catch (Exception ex)
                {
                    // A culture name that CultureInfo rejects lands here, and the load goes on.
                    logger.ErrorFormat("Config >> ERROR>{0:s}", ex.Message);
                }

                //选中的噪声传感器
                this.sensorNode = node;

                //选中的噪声传感器的属性信息
                this.sensorType = node.Obj;

                // Every LedScreen call made from this panel uses this screen's DisplayKey.
                this.screenInfo = screenInfo;
                // The sensor's parent node is assumed to be a ProgramInfoNode. Its border children
                // are searched further down.
                this.pin = (ProgramInfoNode)node.Parent;

                // The border group and the installation-help icon are offered only for protocol
                // V2.0 screens.
                if (screenInfo.Obj.potocol_version == (int)GobalData.Protocol_version_enum.Version_V2_0)
                {
                    borderGroupBox.Visible = true;
                    helperPicBox.Visible = true;
                }
                else
                {
                    borderGroupBox.Visible = false;
                    helperPicBox.Visible = false;
                }

                // Hides the video view in the middle area and shows the picture view, passing this
                // panel to it.
                GobalData.MainForm.MiddleView.OnIsShowVideo(false, null);
                GobalData.MainForm.MiddleView.OnIsShowPictrue(true, this);

                //节目共享时锁定编辑
                shareProgramLabel.Text = pin.Obj.program_share ? GobalData.allcatalog.GetString("The program sharing has been locked, for editing,Please right click to cancel sharing") : "";
                GobalData.MainForm.statusInfoLabel.Text = shareProgramLabel.Text;
                // A shared program locks the whole panel. The lock message is mirrored into the
                // main status bar.
                this.Enabled = !pin.Obj.program_share;
                // The guard is set again before the lists are rebuilt.
                updating = true;

                //如果是新生成的文件并且程序是第1次生成噪声传感器则需要初始化颜色组合框
                if (GobalData.IsFirstInitNoise || GobalData.IsChangeLanguage)
                {
                    // These three lists hold translated text and stay filled between loads. They
                    // are rebuilt only on the first noise load or after a language change.
                    YB_Init_GeneralSensor_GeneralUnit();

                    InitBroderDisplayEffects();

                    InitSensorFontName();
                }
                // The flag is cleared, so later Config calls reuse the lists that are already
                // filled.
                GobalData.IsFirstInitNoise = false;

                // The sensor-type and interface lists depend on the screen's protocol and device,
                // so they are rebuilt on every Config.
                YB_Init_GeneralSensor_SensorType(screenInfo.Obj.potocol_version, screenInfo.Obj.device_type);
                // sensorType is already set at this point, so the interface list takes its
                // board-specific form for devices in the supported range.
                YB_Init_GeneralSensor_SensorAddress(screenInfo.Obj.device_type);
                
                
                updating = true;

                #region 初始化坐标、尺寸、名称

                // Position and size controls are capped by the screen's dimensions. The model is
                // then clamped too. An area that overflows the screen on one axis is reset to
                // start at 0 and span the full screen on that axis. For example, on a 128-wide
                // screen, x=100 and w=64 become x=0 and w=128.
                numUpDownX.Maximum = screenInfo.Obj.w;
                numUpDownY.Maximum = screenInfo.Obj.h;

                numUpDownW.Maximum = screenInfo.Obj.w;
                numUpDownH.Maximum = screenInfo.Obj.h;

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

                // OnNameTextChange does not check the guard, so this write also renames the
                // selected tree node to the loaded name whenever that name is not empty.
                this.txtBoxName.Text = sensorType.name;
                // A model value outside a control's range makes the Value setter throw. The outer
                // catch then logs the error, clears the guard and ends the load early.
                this.numUpDownX.Value = sensorType.x;
                this.numUpDownY.Value = sensorType.y;
                this.numUpDownW.Value = sensorType.w;
                this.numUpDownH.Value = sensorType.h;
                #endregion

                #region 初始化固定文本

                // The stored flag is turned into text and then parsed as a bool.
                this.chkBoxCustomText.Checked = FormPublicMethod.OnConvertStringToBool(Convert.ToString(sensorType.dispaly_fixed_text));
                this.tabCustomText.Text = sensorType.fixed_text;

                #endregion

                #region 初始化文字颜色

                this.colorComboBoxNormal.SelectColor = GlobalHelper.OnConvertStringToColor(sensorType.normal_color);
                #endregion

                #region 初始化字体
                
                // The saved font name is looked up among the system fonts. If it is not found,
                // SelectedIndex stays -1.
                SystemFontsInfo index = FormPublicMethod.OnGetSystemPathForFontName(sensorType.font);
                this.comboBoxFont.SelectedItem = index;
                //如果读取的字央文件中没有字体信息则用默认字体
                if (comboBoxFont.SelectedIndex < 0)
                {
                    // For Chinese UI languages no fallback font is chosen. For other languages,
                    // the first listed font is used.
                    if (GobalData.languageTypeEnum == LedshowYQ.Language.LanguageTypeEnum.SimplifiedChinese ||
                        GobalData.languageTypeEnum == LedshowYQ.Language.LanguageTypeEnum.TraditionalChinese)
                    {
                    }
                    else
                    {
                        comboBoxFont.SelectedIndex = 0;
                    }
                }
                // The model is rewritten with the displayed font name, so it matches the combo
                // box.
                if (comboBoxFont.SelectedItem != null)
                    sensorType.font = comboBoxFont.SelectedItem.ToString();
                // Font size must lie between the designer minimum of 4 and the default maximum of
                // 100, or the setter throws.
                this.numUpDownFontSize.Value = sensorType.font_size;
                // The three stored ints are converted to the toggles that UpdateFontBtnFlatStyle
                // shows below.
                this.fontBold = FormPublicMethod.OnConvertInt32ToBool(sensorType.font_bold);
                this.fontItalic = FormPublicMethod.OnConvertInt32ToBool(sensorType.font_italic);
                this.fontUnderLine = FormPublicMethod.OnConvertInt32ToBool(sensorType.font_underline);
                #endregion

                #region 初始化参数设置
                //传感器接口
                comboBoxSensorAddr.SelectedItem = sensorType.sensorAddrType;
                // If the saved interface text is not among the current items, the two "down"
                // spellings map to the first entry and anything else maps to the second, when
                // listed.
                if (comboBoxSensorAddr.SelectedIndex < 0)
                {
                    // For example, with "USB-RS485(Down/1)" and "USB-RS485(Up/2)" listed and a
                    // saved value of "RS485", index 1 is chosen. With a single listed item, index
                    // 0 is chosen.
                    comboBoxSensorAddr.SelectedIndex = ((sensorType.sensorAddrType.Equals("USB转485（下）") ||
                                                       sensorType.sensorAddrType.Equals("USB-RS485(Down/1)"))?0:(comboBoxSensorAddr.Items.Count > 1 ? 1 : 0));
                }
                //传感器类型
                comboBoxSensorType.SelectedIndex = sensorType.sensor_type;

                //噪声单位
                comboBoxNoiseUnit.SelectedIndex = sensorType.unitType;
                //精度(小数点位数)
                this.numUpDownDecimalPlaces.Maximum = 4;
                // The maximum is reset to 4 first, so any saved precision from 0 to 4 fits here
                // before the protocol block lowers the limit.
                this.numUpDownDecimalPlaces.Value = sensorType.significantDigits;
                //修正系数
                this.numUpDownCorrection.Value = (decimal)sensorType.correction;
                #endregion

                #region 初始化条件设置

                //阀值条件(大于、小于)
                this.comboBoxCondition.SelectedIndex = sensorType.thresh_mode;
                //报警背景色
                this.colorComboBoxAlarm.SelectColor = GlobalHelper.OnConvertStringToColor(sensorType.threshold_color);
                //阀值
                this.numUpDownThreshold.Value = sensorType.thresh;
                #endregion

                // The area's transparency is pushed to the middle view's alpha slider.
                GobalData.MainForm.MiddleView.AlphaValue = sensorType.transparency;
                // The button styles and the custom-text box are brought in line with the loaded
                // values before the protocol-specific settings are applied.
                UpdateFontBtnFlatStyle();
                UpdateControlEnable();

                double val;
                // Protocol V2.0 uses a correction with one decimal place, stepping by 0.1 (1 /
                // 10^1) in -5..5, and at most 1 decimal place of precision. Other protocols use an
                // integer correction, up to 4 decimal places, and a fixed sensor type.
                if (screenInfo.Obj.potocol_version == (int)GobalData.Protocol_version_enum.Version_V2_0)
                {
                    //advance_2.0
                    this.labCorrection.Text = GobalData.allcatalog.GetString("Correction");
                    this.numUpDownCorrection.DecimalPlaces = 1;
                    val = 1 / Math.Pow(10, 1);
                    this.numUpDownCorrection.Increment = (decimal)val;
                    this.numUpDownDecimalPlaces.Maximum = 1;
                    this.numUpDownCorrection.Maximum = 5;
                    this.numUpDownCorrection.Minimum = -5;
                    this.labSensorType.Enabled = true;
                    this.comboBoxSensorType.Enabled = true;
                }
                else
                {
                    //advance_3.0
                    this.labCorrection.Text = GobalData.allcatalog.GetString("correction factor");
                    this.numUpDownCorrection.DecimalPlaces = 0;
                    this.numUpDownCorrection.Increment = 1;
                    this.numUpDownDecimalPlaces.Maximum = 4;
                    // On non-V2.0 screens the loaded sensor type is still shown, but the user
                    // cannot change it.
                    this.labSensorType.Enabled = false;
                    this.comboBoxSensorType.Enabled = false;
                }
                // Lowering Maximum or DecimalPlaces can clamp or round the control values. Writing
                // them back keeps the model equal to what is shown. For example, a saved precision
                // of 3 on a V2.0 screen becomes 1.
                sensorType.significantDigits = (int)this.numUpDownDecimalPlaces.Value;
                sensorType.correction = (float)this.numUpDownCorrection.Value;
                // The border settings below are written while the guard is still set.
                updating = true;
                //初始化画边颜色选择按钮
                borderCheckBox.Checked = FormPublicMethod.OnConvertStringToBool(sensorType.broder_enable.ToString());
                // The border sub-controls are enabled only while the coloured border is switched
                // on.
                borderStyleCmb.Enabled = borderCheckBox.Checked;
                styleSizeCmb.Enabled = borderCheckBox.Checked;
                borderSpeedCmb.Enabled = borderCheckBox.Checked;
                borderEffectsCmb.Enabled = borderCheckBox.Checked;

                #region 查找选中动态区域的边框节点
                // The border node that belongs to this area is the first BroderNode under the
                // program whose association_panel equals the sensor's unique_identifier.
                this.broderNode = null;
                // Only BroderNode children are checked. Other children of the program, such as
                // other areas, are skipped.
                for (int k = 0; k < pin.Children.Count; k++)
                {
                    if (pin.Children[k] is BroderNode)
                    {
                        BroderNode broderNode = (BroderNode)pin.Children[k];

                        if (broderNode.Obj.association_panel.Equals(sensorType.unique_identifier))
                        {
                            this.broderNode = broderNode;
                            // The first matching node wins.
                            break;
                        }
                    }
                }
                #endregion

                //边框显示特效
                if (broderNode != null && broderNode.Obj.broder_unit != null && broderNode.Obj.broder_unit.Count > 0)
                {
                    // This panel edits only the first unit of the border node.
                    this.selectBroderUnit = broderNode.Obj.broder_unit[0];

                    //初始化画边风格
                    string broderStyleName = Path.GetFileNameWithoutExtension(selectBroderUnit.file_path);
                    // Border files are named with an "M" prefix, for example "M3.xxx". The combo
                    // box lists the names without it, so the prefix is removed before selecting.
                    this.borderStyleCmb.SelectedItem = broderStyleName.Replace("M", "");

                    //初始化边框特效
                    string effectString = "";
                    // A stored non-zero flicker_grade together with a grade-2/3/4 effect is shown
                    // as the matching fixed effect entry, 65, 66 or 67. Otherwise the stored
                    // effect index is shown as is.
                    if (selectBroderUnit.flicker_grade != 0)
                    {
                        if (selectBroderUnit.display_effects == (int)BroderDisplayEffectsEnum.Flicker_grade_2)
                        {
                            effectString = UtiltsHelper.OnDisplayEffectIndexGetEffectName(65, 3);
                        }
                        else if (selectBroderUnit.display_effects == (int)BroderDisplayEffectsEnum.Flicker_grade_3)
                        {
                            effectString = UtiltsHelper.OnDisplayEffectIndexGetEffectName(66, 3);
                        }
                        else if (selectBroderUnit.display_effects == (int)BroderDisplayEffectsEnum.Flicker_grade_4)
                        {
                            effectString = UtiltsHelper.OnDisplayEffectIndexGetEffectName(67, 3);
                        }
                        else
                        {
                            effectString = UtiltsHelper.OnDisplayEffectIndexGetEffectName(selectBroderUnit.display_effects, 3);
                        }
                    }
                    else
                    {
                        effectString = UtiltsHelper.OnDisplayEffectIndexGetEffectName(selectBroderUnit.display_effects, 3);
                    }

                    // The name is translated before it is selected, because
                    // InitBroderDisplayEffects fills the list with translated names.
                    this.borderEffectsCmb.SelectedItem = GobalData.allcatalog.GetString(effectString);

                    //初始化边框速度
                    this.borderSpeedCmb.SelectedIndex = selectBroderUnit.display_speed - 1;

                    //初始化边框风格 set default selected broder style
                    this.styleSizeCmb.SelectedIndex = selectBroderUnit.border_w - 1;

                    // A missing texture width defaults to 64 pixels, the width that border
                    // textures are converted to.
                    if (selectBroderUnit.texture_w <= 0)
                    {
                        selectBroderUnit.texture_w = 64;
                    }
                    // Source image path for the chosen style. For example, style text "3" gives
                    // image\border\M3 under the application folder.
                    string file_path = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + this.borderStyleCmb.Text;
                    //如果选择“粗手指”,“粗手指2”系列则边框风格粗度不可改变，边框宽度锁定为8
                    if (this.borderStyleCmb.SelectedIndex > 15 && this.borderStyleCmb.SelectedIndex != this.borderStyleCmb.Items.Count - 1)
                    {
                        // Style indices above 15, except the last style, lock the width to index
                        // 7, which is 8 pixels, and the unit's width is overwritten to match. For
                        // example, with 20 styles, indices 16 to 18 lock the width, while 0 to 15
                        // and 19 do not.
                        this.styleSizeCmb.Enabled = false;
                        this.styleSizeCmb.SelectedIndex = 7;
                        selectBroderUnit.border_w = 8;
                    }
                    else
                    {
                        this.styleSizeCmb.Enabled = true;
                    }
                    // Speed is enabled or disabled by effect only while the border is on.
                    // Otherwise it stays disabled from the checkbox rule above.
                    if (borderCheckBox.Checked)
                    {
                        if (selectBroderUnit.display_effects == (int)BroderDisplayEffectsEnum.Flicker_grade_2 ||
                            selectBroderUnit.display_effects == (int)BroderDisplayEffectsEnum.Flicker_off_Flicker_grade_2)
                        {
                            //主动画跟随系统闪烁时不支持边框，所以边框速度不可改
                            this.borderSpeedCmb.Enabled = false;
                        }
                        else
                        {
                            this.borderSpeedCmb.Enabled = true;
                        }
                    }
                    // Converted textures are cached per style and width under
                    // convert\M<style>_<width>. For example, style "3" with width 4 gives "M3_4".
                    // A file is generated only when it is absent.
                    string filename = this.borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                    if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + filename))
                    {
                        // The source image is scaled to 64 pixels wide and border_w pixels high.
                        Bitmap convertImage = FormPublicMethod.OnConvertPicture(file_path, new Size(64, selectBroderUnit.border_w), 0);
                        // Backslashes are changed to the platform separator before the file is
                        // saved.
                        convertImage.Save((AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + filename).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                        convertImage.Dispose();
                        convertImage = null;
                    }

                    // The preview border is switched to the cached texture for this style and
                    // width. No second path is given.
                    LedScreen.SetBolder(this.screenInfo.DisplayKey, AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + filename, "");
                }
                else
                {
                    // When no border unit exists yet, a default is built: first style, effect
                    // index 2, speed 5, width 4.
                    BroderUnitType unitType = new BroderUnitType();

                    this.borderStyleCmb.SelectedIndex = 0;

                    // Index 2 of the effect list depends on the order in which
                    // GobalData.BorderDisplayEffects enumerates.
                    this.borderEffectsCmb.SelectedIndex = 2;

                    this.borderSpeedCmb.SelectedIndex = 4;

                    this.styleSizeCmb.SelectedIndex = 3;
                    string file_path = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + this.borderStyleCmb.Text;
                    // The default effect's index is read back from its displayed name with
                    // category 3.
                    int select_display_effects = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(borderEffectsCmb.SelectedItem.ToString(), 3);

                    unitType.border_w = this.styleSizeCmb.SelectedIndex + 1;
                    // A new GUID identifies the new unit.
                    unitType.unique_identifier = GlobalHelper.OnCreateGuid();

                    // The "off" and variant effects are stored as their base flicker grade.
                    // flicker_grade is 0 for the three plain grades and 4 for everything else.
                    if (select_display_effects == (int)BroderDisplayEffectsEnum.Flicker_off_Flicker_grade_2)
                    {
                        unitType.display_effects = (int)BroderDisplayEffectsEnum.Flicker_grade_2;
                    }
                    else if (select_display_effects == (int)BroderDisplayEffectsEnum.Slimness_Flicker_grade_3)
                    {
                        unitType.display_effects = (int)BroderDisplayEffectsEnum.Flicker_grade_3;
                    }
                    else if (select_display_effects == (int)BroderDisplayEffectsEnum.Blink_Flicker_grade_4)
                    {
                        unitType.display_effects = (int)BroderDisplayEffectsEnum.Flicker_grade_4;
                    }
                    else
                    {
                        unitType.display_effects = select_display_effects;
                    }

                    unitType.display_speed = this.borderSpeedCmb.SelectedIndex + 1;
                    unitType.duration = 5;
                    unitType.file_path = file_path;
                    unitType.flickerfile_path = "";

                    unitType.texture_w = 64;

                    if (select_display_effects == (int)BroderDisplayEffectsEnum.Flicker_grade_2 ||
                        select_display_effects == (int)BroderDisplayEffectsEnum.Flicker_grade_3 ||
                        select_display_effects == (int)BroderDisplayEffectsEnum.Flicker_grade_4)
                    {
                        unitType.flicker_grade = 0;
                    }
                    else
                    {
                        unitType.flicker_grade = 4;
                    }

                    if (borderCheckBox.Checked)
                    {
                        if (select_display_effects == (int)BroderDisplayEffectsEnum.Flicker_grade_2 ||
                            select_display_effects == (int)BroderDisplayEffectsEnum.Flicker_off_Flicker_grade_2)
                        {
                            //主动画跟随系统闪烁时不支持边框，所以边框速度不可改
                            this.borderSpeedCmb.Enabled = false;
                        }
                        else
                        {
                            this.borderSpeedCmb.Enabled = true;
                        }
                    }
                    // When no border node matches, the new unit lives only in selectBroderUnit and
                    // is not added to any node.
                    if (broderNode != null)
                    {
                        broderNode.Obj.broder_unit.Add(unitType);
                    }

                    this.selectBroderUnit = unitType;

                    string filename = this.borderStyleCmb.Text + "_" + this.selectBroderUnit.border_w;

                    string convert_path = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + filename;

                    // As in the other branch, the converted texture is generated only when the
                    // cache file is absent.
                    if (!File.Exists(convert_path))
                    {
                        Bitmap convertImage = FormPublicMethod.OnConvertPicture(file_path, new Size(64, this.selectBroderUnit.border_w), 0);
                        convertImage.Save(convert_path.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                        convertImage.Dispose();
                        convertImage = null;
                    }

                    // The preview receives the raw selected effect index, while unitType stores
                    // the base grade for the variant effects. The new border is linked to the
                    // program and to this area by their unique identifiers.
                    int broder_effects = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(borderEffectsCmb.SelectedItem.ToString(), 3);
                    // The preview speed is the 1-based speed plus 8. For example, index 4 gives
                    // speed 5 in the model and 13 in the preview.
                    LedScreen.AddBolderObj(this.screenInfo.DisplayKey, this.pin.Obj.unique_identifier, sensorType.unique_identifier,
                        convert_path, "", broder_effects,
                        this.borderSpeedCmb.SelectedIndex + 1 + 8, 4, sensorNode.Obj.broder_enable);

                }
                // Loading is finished. From here on, user edits go through the handlers.
                updating = false;

                // A native snapshot of the area is built for the chosen protocol. SaveToSensorType
                // rebuilds it after every edit.
                this.sensorArea = UtiltsHelper.OnCreateSensorStruct(sensorNode, screenInfo.Obj.potocol_version);
            }
            catch (Exception ex)
            {
                // On a failed load the guard is cleared so the panel stays editable, and
                // sensorArea is not rebuilt on this path.
                exception = ex;
                updating = false;
                logger.ErrorFormat("Config >>error>{0:s}", exception.Message);
            }
        }
        //给sensortype赋值
        void SaveToSensorType()
        {
            try
            {
                // Nothing is saved while the tree panel shows another kind of view or while
                // GobalData.IsChangeLanguage is set, and the model is left as it was.
                if (!(treePanelView.SelectedPropView is NoiseSensorView) || GobalData.IsChangeLanguage)
                {
                    return;
                }

                // The name is copied here without the empty-name check that OnNameTextChange
                // applies.
                sensorType.name = this.txtBoxName.Text;

                // An edit that would push the area past the screen's right or bottom edge is
                // undone by restoring the last model values. Otherwise the new values are
                // accepted. For example, on a 64-wide screen, x=40 and w=32 are rejected.
                if (numUpDownX.Value + numUpDownW.Value > screenInfo.Obj.w)
                {
                    // Each restoring write that changes a value raises OnLocationSizeChanged,
                    // which then checks the bounds and moves the preview itself.
                    numUpDownX.Value = sensorType.x;
                    numUpDownW.Value = sensorType.w;
                }
                else
                {
                    sensorType.x = (int)numUpDownX.Value;
                    sensorType.w = (int)numUpDownW.Value;
                }

                if (numUpDownY.Value + numUpDownH.Value > screenInfo.Obj.h)
                {
                    numUpDownY.Value = sensorType.y;
                    numUpDownH.Value = sensorType.h;
                }
                else
                {
                    sensorType.y = (int)numUpDownY.Value;
                    sensorType.h = (int)numUpDownH.Value;
                }

                //传感器接口
                sensorType.sensorAddrType = (string)comboBoxSensorAddr.SelectedItem;

                //传感器类型
                sensorType.sensor_type = comboBoxSensorType.SelectedIndex;

                //取得文本是否显示单位的标记值
                if (this.comboBoxNoiseUnit.SelectedIndex == 0)
                {
                    //是否显示单位(0:显示  1:不显示)
                    sensorType.showUnit = (int)IsShowUnitEnum.show;
                }
                else
                {
                    // Index 1 ("None") and no selection (-1) both end here.
                    sensorType.showUnit = (int)IsShowUnitEnum.no;
                }

                //单位ComboBox.SelectedIndex值即为单位值
                sensorType.unitType = comboBoxNoiseUnit.SelectedIndex;

                //精度（小数点位数）
                sensorType.significantDigits = (int)this.numUpDownDecimalPlaces.Value;

                //修正系数
                sensorType.correction = (float)this.numUpDownCorrection.Value;

                #region 固定文本
                // The custom-text checkbox is stored as an int flag.
                sensorType.dispaly_fixed_text = FormPublicMethod.OnConvertBoolToInt32(this.chkBoxCustomText.Checked);

                // The fixed text is stored trimmed, and it uses the normal text colour.
                sensorType.fixed_text = this.tabCustomText.Text.Trim();
                sensorType.fixed_text_color = GlobalHelper.OnConvertColorToString(this.colorComboBoxNormal.SelectColor, "#FFFFFF");
                #endregion

                //正常文字的颜色
                sensorType.normal_color = GlobalHelper.OnConvertColorToString(this.colorComboBoxNormal.SelectColor, "#FFFFFF");
                // An unselected condition would be stored as -1.
                sensorType.thresh_mode = comboBoxCondition.SelectedIndex;
                sensorType.thresh = (int)this.numUpDownThreshold.Value;
                sensorType.threshold_color = GlobalHelper.OnConvertColorToString(this.colorComboBoxAlarm.SelectColor, "#FFFFFF");

                #region 设置字体大小、名称及样式
                // With no font selected, SelectedItem is null and this line throws. The catch then
                // logs the error, and the remaining steps, including the preview update, do not
                // run.
                sensorType.font = comboBoxFont.SelectedItem.ToString();
                sensorType.font_size = (int)this.numUpDownFontSize.Value;
                sensorType.font_bold = FormPublicMethod.OnConvertBoolToInt32(this.fontBold);
                sensorType.font_italic = FormPublicMethod.OnConvertBoolToInt32(this.fontItalic);
                sensorType.font_underline = FormPublicMethod.OnConvertBoolToInt32(this.fontUnderLine);
                #endregion

                // Button styles and the custom-text box are refreshed after every save, because
                // the toggles and the checkbox may have just changed.
                UpdateFontBtnFlatStyle();
                UpdateControlEnable();

                // Each completed pass through the model marks the program as unsaved.
                GobalData.MainForm.programSaved = false;

                // The edited object is reassigned to the node before the native struct is built
                // from that node.
                this.sensorNode.Obj = this.sensorType;

                // The struct is built for the screen's protocol version, so V2.0 and other
                // protocols can differ in layout.
                this.sensorArea = UtiltsHelper.OnCreateSensorStruct(this.sensorNode, this.screenInfo.Obj.potocol_version);
                //需要给驱动dll的ptr
                int dataArray = Marshal.SizeOf(typeof(LedAreaInfo.SensorAreaData));
                // The unmanaged buffer is sized for exactly one SensorAreaData.
                IntPtr ptr = Marshal.AllocHGlobal(dataArray);

                // false means no earlier structure is released from the buffer, which is new.
                Marshal.StructureToPtr(this.sensorArea, ptr, false);
                OnChangeRefresh(ptr);

                Marshal.FreeHGlobal(ptr);
            }
            catch (Exception ex)
            {
                // The guard is cleared after a failure, so later edits are still handled.
                updating = false;
                logger.ErrorFormat("SaveToSensorType >>error>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// Sends the area to the preview. It then reads back the width and height that the preview
        /// adjusted, and stores them in the node and the size controls. Because updating is false
        /// at this point, those control writes also run OnLocationSizeChanged.
        /// </summary>
        void OnChangeRefresh(IntPtr ptr)
        {
            // The preview reads the whole area description from the unmanaged buffer.
            LedScreen.ChangeSensorObj(this.screenInfo.DisplayKey, ptr);
            //刷新区域动态宽度和高度
            int w = this.sensorNode.Obj.w;
            int h = this.sensorNode.Obj.h;
            // The current size goes in, and the size adjusted by the preview comes back through
            // the ref arguments.
            LedScreen.GetAdjustSize(this.screenInfo.DisplayKey, this.sensorNode.Obj.unique_identifier, ref w, ref h);

            this.sensorNode.Obj.w = w;
            this.sensorNode.Obj.h = h;
            this.numUpDownW.Value = w;
            this.numUpDownH.Value = h;
        }

        /// <summary>
        /// 刷新区域动态区域
        /// </summary>
        public void RefreshValue()
        {
            // The program is marked unsaved because this call follows a change to the area's
            // position or size made outside these controls.
            GobalData.MainForm.programSaved = false;
            // The guard stops the four writes from reaching OnLocationSizeChanged, so the preview
            // is not moved a second time.
            updating = true;
            this.numUpDownX.Value = this.sensorType.x;
            this.numUpDownY.Value = this.sensorType.y;
            this.numUpDownW.Value = this.sensorType.w;
            this.numUpDownH.Value = this.sensorType.h;
            updating = false;
        }
        #endregion

        #region 参数设置
        /// <summary>
        /// 获取传感器的字体
        /// </summary>
        void InitSensorFontName()
        {
            comboBoxFont.Items.Clear();
            // The cached GobalData.SystemFont list is used when it has entries. An empty or
            // missing cache is loaded once, and the method calls itself again to fill the list.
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
                InitSensorFontName();
            }
        }
        /// <summary>
        /// Rebuilds the sensor-type list for the screen, and the list index is what sensor_type
        /// stores. For example, a V2.0 YX_32_80_V2 screen lists three types, so saved values 0 to 2
        /// are valid, other V2.0 devices list two, and other protocols list four. A saved index
        /// beyond the list makes Config's SelectedIndex write throw.
        /// </summary>
        private void YB_Init_GeneralSensor_SensorType(int potocol_version, int deviceType)
        {
            comboBoxSensorType.Items.Clear();

            // V2.0 sensor types are the load prefix with a suffix. The third type exists only on
            // the three listed YX V2 devices.
            if (potocol_version == (int)GobalData.Protocol_version_enum.Version_V2_0)
            {
                comboBoxSensorType.Items.Add(GobalData.allcatalog.GetString(GobalData.LoadPCPrefix) + GobalData.allcatalog.GetString("-ZS"));
                comboBoxSensorType.Items.Add(GobalData.allcatalog.GetString(GobalData.LoadPCPrefix) + GobalData.allcatalog.GetString("-QX"));
                if (deviceType == (int)LedshowDeviceTypeEnum.YX_32_80_V2 ||
                   deviceType == (int)LedshowDeviceTypeEnum.YX_48_128_V2 ||
                   deviceType == (int)LedshowDeviceTypeEnum.YX_48_128_LS_V2)
                {
                    comboBoxSensorType.Items.Add(GobalData.allcatalog.GetString(GobalData.LoadPCPrefix) + GobalData.allcatalog.GetString("-CSQX"));
                }
            }
            else
            {
                // The translated base word gets a numeral prefix, and that combined text is then
                // translated again as a key.
                string noiseString = GobalData.allcatalog.GetString("Sound Level Met");
                comboBoxSensorType.Items.Add(GobalData.allcatalog.GetString("I-" + noiseString));
                comboBoxSensorType.Items.Add(GobalData.allcatalog.GetString("II-" + noiseString));
                comboBoxSensorType.Items.Add(GobalData.allcatalog.GetString("III-" + noiseString));
                comboBoxSensorType.Items.Add(GobalData.allcatalog.GetString("IV-" + noiseString));
            }

        }

        /// <summary>
        /// Rebuilds the interface list for the device. Config selects by the saved text and falls
        /// back by index when that text is not listed.
        /// </summary>
        void YB_Init_GeneralSensor_SensorAddress(int deviceType)
        {
            comboBoxSensorAddr.Items.Clear();

            string serialPortString = GobalData.allcatalog.GetString("Noise Port");

            // Devices in the MX_32_64..YX_64_128_S_V5 range get board-specific interfaces. Devices
            // outside that range, and calls before a sensor is loaded, get a single numbered noise
            // port.
            if (deviceType >= (int)LedshowDeviceTypeEnum.MX_32_64 && deviceType <= (int)LedshowDeviceTypeEnum.YX_64_128_S_V5)
            {
                if (this.sensorType != null)
                {
                    if (deviceType == (int)LedshowDeviceTypeEnum.YX_32_80_V2 ||
                        deviceType == (int)LedshowDeviceTypeEnum.YX_48_128_V2 ||
                        deviceType == (int)LedshowDeviceTypeEnum.YX_48_128_LS_V2)
                    {
                        comboBoxSensorAddr.Items.Add(GobalData.allcatalog.GetString("On board"));
                    }
                    else
                    {

                        if (deviceType == (int)LedshowDeviceTypeEnum.MX_32_64 ||
                            deviceType == (int)LedshowDeviceTypeEnum.MX_32X_64 ||
                            deviceType == (int)LedshowDeviceTypeEnum.MX_32_64_LC ||
                            deviceType == (int)LedshowDeviceTypeEnum.MX_64_128_V2)
                        {
                            // These four MX devices get a single RS485 entry. The other devices in
                            // the range get the two USB-RS485 entries that Config's fallback maps
                            // by name.
                            comboBoxSensorAddr.Items.Add("RS485");
                        }
                        else
                        {
                            comboBoxSensorAddr.Items.Add(GobalData.allcatalog.GetString("USB-RS485(Down/1)"));
                            comboBoxSensorAddr.Items.Add(GobalData.allcatalog.GetString("USB-RS485(Up/2)"));
                        }
                    }
                }
                else
                {
                    // A single numbered noise port is listed when no sensor has been loaded yet.
                    comboBoxSensorAddr.Items.Add(serialPortString + " 1");
                }
            }
            else
            {
                comboBoxSensorAddr.Items.Add(serialPortString + " 1");
            }
        }

        private void YB_Init_GeneralSensor_GeneralUnit()
        {
            // Index 0 is "dB" and index 1 is "None". unitType and showUnit rely on this order.
            comboBoxNoiseUnit.Items.Clear();
            comboBoxNoiseUnit.Items.Add(GobalData.allcatalog.GetString("dB"));
            comboBoxNoiseUnit.Items.Add(GobalData.allcatalog.GetString("None"));
        }

        /// <summary>
        /// Two placeholder items let thresh_mode 0 and 1 be selected. A stored value outside 0..1
        /// makes Config's SelectedIndex write throw.
        /// </summary>
        void YB_Init_GeneralSensor_Threshold()
        {
            comboBoxCondition.Items.Clear();
            comboBoxCondition.Items.Add("");
            comboBoxCondition.Items.Add("");
        }
        /// <summary>
        /// 配置按下时的字体按钮样式
        /// </summary>
        void UpdateFontBtnFlatStyle()
        {
            // An active toggle is shown with FlatStyle.Standard and an inactive one with
            // FlatStyle.Flat, so the set styles stand out from the flat buttons.
            if (this.fontBold)
            {
                btnBold.FlatStyle = FlatStyle.Standard;
            }
            else
            {
                btnBold.FlatStyle = FlatStyle.Flat;
            }
            if (this.fontItalic)
            {
                btnItalic.FlatStyle = FlatStyle.Standard;
            }
            else
            {
                btnItalic.FlatStyle = FlatStyle.Flat;
            }
            if (this.fontUnderLine)
            {
                btnUnderLine.FlatStyle = FlatStyle.Standard;
            }
            else
            {
                btnUnderLine.FlatStyle = FlatStyle.Flat;
            }
        }
        /// <summary>
        /// 根据传感器类型动态设置控件显示
        /// </summary>
        void UpdateControlEnable()
        {
            //是否开启固定文本
            this.tabCustomText.Enabled = this.chkBoxCustomText.Checked;
        }
        #endregion

        #region 窗体事件
        /// <summary>
        /// 地区动态尺寸坐标发生改变时的事件
        /// </summary>
        void OnLocationSizeChanged(Object sender, EventArgs e)
        {
            // Unlike OnControllerChanged, this handler also stops while a language change is
            // flagged.
            if (updating || GobalData.IsChangeLanguage)
            {
                return;
            }

            // Same bounds rule as in SaveToSensorType. For example, on a 64-wide screen with a
            // stored x of 10 and w of 32, raising w to 60 gives 70 > 64, so w returns to 32. The
            // nested event then accepts 10 and 32 and moves the area to 10..42.
            if (numUpDownX.Value + numUpDownW.Value > screenInfo.Obj.w)
            {
                numUpDownX.Value = sensorType.x;
                numUpDownW.Value = sensorType.w;
            }
            else
            {
                sensorType.x = (int)numUpDownX.Value;
                sensorType.w = (int)numUpDownW.Value;
            }

            if (numUpDownY.Value + numUpDownH.Value > screenInfo.Obj.h)
            {
                numUpDownY.Value = sensorType.y;
                numUpDownH.Value = sensorType.h;
            }
            else
            {
                sensorType.y = (int)numUpDownY.Value;
                sensorType.h = (int)numUpDownH.Value;
            }

            // MoveObj takes the left, top, right and bottom edges. For example, x=10 and w=32 give
            // a right edge of 42.
            LedScreen.MoveObj(screenInfo.DisplayKey, sensorType.x, sensorType.y,
              sensorType.x + sensorType.w, sensorType.y + sensorType.h);

            // Moving the area in the preview counts as an unsaved change.
            GobalData.MainForm.programSaved = false;
        }
        /// <summary>
        /// 当动态区域发生改变时的事件
        /// </summary>
        void OnControllerChanged(Object sender, EventArgs e)
        {
            // The threshold, custom text, checkbox, font size, correction, font and all three
            // sensor combo boxes route through here.
            if (updating)
            {
                return;
            }
            SaveToSensorType();
        }

        /// <summary>
        /// Same path as OnControllerChanged, with its own catch that logs under this handler's
        /// name.
        /// </summary>
        void OnDecimalPlacesChanged(Object sender, EventArgs e)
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
        /// 当动态区域拆换颜色时的事件
        /// </summary>
        void colorComboBoxNormal_ColorChanged(Object sender, EventArgs e)
        {
            // Serves both colour boxes through their Click event. The save reads both colours, so
            // one handler covers both.
            if (updating)
            {
                return;
            }
            SaveToSensorType();
        }

        /// <summary>
        /// 当点击动态区域加粗按钮时的事件
        /// </summary>
        void btnBold_Click(Object sender, EventArgs e)
        {
            // The toggle flips even when the save returns early, and the next completed save
            // writes the current flag.
            fontBold = !fontBold;
            SaveToSensorType();
        }
        /// <summary>
        /// 点击倾斜按钮时的事件
        /// </summary>
        void btnItalic_Click(Object sender, EventArgs e)
        {
            // Same pattern as the bold button, for italic.
            fontItalic = !fontItalic;
            SaveToSensorType();
        }

        /// <summary>
        /// 点击下划线按钮时的事件
        /// </summary>
        void btnUnderLine_Click(Object sender, EventArgs e)
        {
            // Same pattern as the bold button, for underline.
            fontUnderLine = !fontUnderLine;
            SaveToSensorType();
        }
        /// <summary>
        /// Shows the correction formula with the current precision and correction values and
        /// computes the product as a double.
        /// </summary>
        void noisePicBox_Click(object sender, EventArgs e)
        {

            // Worked example of the formula shown in the message: with 1 decimal place and a
            // correction of 3, 0.1^1 * 3 = 0.3.
            MessageBox.Show("修正值 = 0.1 ^ 小数点位数 * 修正系数 = 0.1 ^ " + this.numUpDownDecimalPlaces.Value + " * " + this.numUpDownCorrection.Value
                + " = " + Math.Pow(0.1, double.Parse(this.numUpDownDecimalPlaces.Value.ToString())) * double.Parse(this.numUpDownCorrection.Value.ToString()));
        }

        /// <summary>
        /// Updates the model's transparency and the preview's alpha directly, without going through
        /// the updating guard or SaveToSensorType.
        /// </summary>
        internal void OnAlphaChange(int alpha)
        {
            try
            {
                sensorType.transparency = alpha;

                // Transparency is stored as a percentage and the preview takes a fraction. For
                // example, 50 becomes 0.5.
                LedScreen.ChangeAlpha(screenInfo.DisplayKey, (float)(sensorType.transparency / 100.0));

                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnAlphaChange >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Runs without the guard, so it also fires while Config fills the name box. It writes the
        /// name and the tree node text directly, not through SaveToSensorType.
        /// </summary>
        void OnNameTextChange(object sender, EventArgs e)
        {
            // An empty name is neither stored nor shown in the tree, so the node keeps its last
            // non-empty name.
            if (string.IsNullOrEmpty(txtBoxName.Text))
            {
                return;
            }
            this.sensorType.name = txtBoxName.Text;
            // Whichever node is selected in the program tree is renamed.
            GobalData.MainForm.LeftView.treePanelView.programTreeView.SelectedNode.Text = sensorType.name;
        }

        /// <summary>
        /// Switches the preview border on or off, stores 1 or 0 in broder_enable, enables the four
        /// border controls to match, and then reads back the preview's adjusted size into the node
        /// and the size controls.
        /// </summary>
        private void OnBorderChecked(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }

                // The guard stays set while the size controls are rewritten below, so
                // OnLocationSizeChanged does not move the area again.
                updating = true;

                borderStyleCmb.Enabled = borderCheckBox.Checked;
                styleSizeCmb.Enabled = borderCheckBox.Checked;
                borderSpeedCmb.Enabled = borderCheckBox.Checked;
                borderEffectsCmb.Enabled = borderCheckBox.Checked;

                if (borderCheckBox.Checked)
                {
                    // The preview border is enabled before the speed rule is applied.
                    LedScreen.EnableBolderObj(screenInfo.DisplayKey, 1);
                    sensorType.broder_enable = 1;

                    int select_display_effects = LedshowYQ.Utils.UtiltsHelper.OnDisplayEffectNameGetEffectIndex(borderEffectsCmb.SelectedItem.ToString(), 3);

                    if (select_display_effects == (int)BroderDisplayEffectsEnum.Flicker_grade_2 ||
                                            select_display_effects == (int)BroderDisplayEffectsEnum.Flicker_off_Flicker_grade_2)
                    {
                        //主动画跟随系统闪烁时不支持边框，所以边框速度不可改
                        this.borderSpeedCmb.Enabled = false;
                    }
                    else
                    {
                        this.borderSpeedCmb.Enabled = true;
                    }
                }
                else
                {
                    LedScreen.EnableBolderObj(screenInfo.DisplayKey, 0);
                    sensorType.broder_enable = 0;
                }

                //刷新区域动态宽度和高度
                int w = sensorNode.Obj.w;
                int h = sensorNode.Obj.h;
                // The size is read back after the toggle, in the same way as OnChangeRefresh.
                LedScreen.GetAdjustSize(screenInfo.DisplayKey, sensorNode.Obj.unique_identifier, ref w, ref h);

                sensorNode.Obj.w = w;
                sensorNode.Obj.h = h;
                this.numUpDownW.Value = w;
                this.numUpDownH.Value = h;

                // The guard is cleared only after the size controls are written.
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
        /// 边框风格ComboBox的OwnerDrawFixed事件
        /// </summary>
        void OnBorderStyleDrawItem(object sender, DrawItemEventArgs e)
        {
            try
            {
                Graphics g = e.Graphics;
                Rectangle rect = e.Bounds;
                Size imageSize = imageList.ImageSize;

                // The item text uses the default Font of a new FontDialog, not the combo box's own
                // font.
                FontDialog dialog = new FontDialog();
                Font fon = dialog.Font;

                // Index -1 is drawn for the empty edit area, and nothing is painted then.
                if (e.Index >= 0)
                {
                    string n = (string)borderStyleCmb.Items[e.Index];
                    StringFormat strFmt = new StringFormat();
                    strFmt.Alignment = StringAlignment.Near;

                    // Both branches draw the same thing: the style image at the left, then the
                    // name offset by the image width of 64 pixels. Image and item share an index.
                    if (e.State == (DrawItemState.NoAccelerator | DrawItemState.NoFocusRect))
                    {
                        imageList.Draw(e.Graphics, rect.Left, rect.Top, e.Index);

                        e.Graphics.DrawString(n, fon,
                            new SolidBrush(Color.Black), rect.Left + imageSize.Width, rect.Top);

                        e.DrawFocusRectangle();
                    }
                    else
                    {
                        imageList.Draw(e.Graphics, rect.Left, rect.Top, e.Index);
                        e.Graphics.DrawString(n, fon,
                            new SolidBrush(Color.Black), rect.Left + imageSize.Width, rect.Top);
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
        /// Same drawing as OnBorderStyleDrawItem, but with imageList1 for the condition combo box.
        /// The text offset is imageList1's image width.
        /// </summary>
        void OnTimeFlagDrawItem(object sender, DrawItemEventArgs e)
        {
            try
            {
                Graphics g = e.Graphics;
                Rectangle rect = e.Bounds;
                Size imageSize = imageList1.ImageSize;

                FontDialog dialog = new FontDialog();
                Font fon = dialog.Font;

                if (e.Index >= 0)
                {
                    string n = (string)comboBoxCondition.Items[e.Index];
                    StringFormat strFmt = new StringFormat();
                    strFmt.Alignment = StringAlignment.Near;

                    // The condition items have no text, so only the image at the same index from
                    // imageList1 is visible.
                    if (e.State == (DrawItemState.NoAccelerator | DrawItemState.NoFocusRect))
                    {
                        imageList1.Draw(e.Graphics, rect.Left, rect.Top, e.Index);

                        e.Graphics.DrawString(n, fon,
                            new SolidBrush(Color.Black), rect.Left + imageSize.Width, rect.Top);

                        e.DrawFocusRectangle();
                    }
                    else
                    {
                        imageList1.Draw(e.Graphics, rect.Left, rect.Top, e.Index);
                        e.Graphics.DrawString(n, fon,
                            new SolidBrush(Color.Black), rect.Left + imageSize.Width, rect.Top);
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
        /// 边框风格ComboBox的SelectedIndexChanged事件
        /// </summary>
        private void OnBroderStyleChanged(object sender, EventArgs e)
        {
            try
            {
                // Ignores index changes caused by Config or by the other border handlers while
                // they hold the guard.
                if (updating)
                {
                    return;
                }

                // The guard is set so that setting styleSizeCmb's index below does not run
                // OnBroderStyleSizeChanged.
                updating = true;

                // For example, style text "3" gives image\border\M3 under the application folder.
                string filePath = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + borderStyleCmb.Text;
                //如果选择“粗手指”,“粗手指2”系列则边框风格粗度不可改变，边框宽度锁定为8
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
                // The width comes from selectBroderUnit, which the lock above may have just set to
                // 8.
                string filename = this.borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + filename))
                {
                    Bitmap convertImage = FormPublicMethod.OnConvertPicture(filePath, new Size(64, selectBroderUnit.border_w), 0);
                    convertImage.Save((AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + filename).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                    convertImage.Dispose();
                    convertImage = null;
                }

                // The preview takes the cached texture for this style and width. Effect and speed
                // are left as they were.
                LedScreen.SetBolder(this.screenInfo.DisplayKey, AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + filename, "");

                // The model keeps the unconverted source path. The preview gets the converted
                // texture.
                this.selectBroderUnit.file_path = filePath;
                updating = false;
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                // The guard is cleared after logging, so later border edits are still handled.
                logger.ErrorFormat("OnBroderStyleChanged >> ERROR>{0:s}", ex.Message);
                updating = false;
            }
        }
        /// <summary>
        /// 边框大小ComboBox的SelectedIndexChanged事件
        /// </summary>
        private void OnBroderStyleSizeChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }

                // The guard keeps other border handlers quiet while the texture is rebuilt.
                updating = true;
                // The width is the 1-based size index. For example, index 3 gives 4 pixels, and
                // the texture is converted to 64 by 4.
                selectBroderUnit.border_w = this.styleSizeCmb.SelectedIndex + 1;
                // The source path and the cache name follow the same pattern as in
                // OnBroderStyleChanged.
                string filePath = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + borderStyleCmb.Text;
                string filename = this.borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + filename))
                {
                    Bitmap convertImage = FormPublicMethod.OnConvertPicture(filePath, new Size(64, selectBroderUnit.border_w), 0);
                    convertImage.Save((AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + filename).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                    convertImage.Dispose();
                    convertImage = null;
                }

                // Only the texture changes in the preview. The unit's file_path keeps the source
                // image.
                LedScreen.SetBolder(this.screenInfo.DisplayKey, AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + filename, "");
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
        /// 边框动画ComboBox的SelectedIndexChanged事件
        /// </summary>
        private void OnBroderEffectsChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }

                // The guard is held while the speed control's Enabled state is changed below.
                updating = true;
                // The name is mapped back to its effect index with category 3, the same lookup
                // Config uses.
                string broder_effects = this.borderEffectsCmb.SelectedItem.ToString();
                int select_broder_effects = LedshowYQ.Utils.UtiltsHelper.OnDisplayEffectNameGetEffectIndex(broder_effects, 3);
                // The preview receives the raw selected effect. The model below stores the base
                // grade for the variant effects.
                LedScreen.ChangeBolder(this.screenInfo.DisplayKey, this.borderSpeedCmb.SelectedIndex + 1 + 8, 4, select_broder_effects);

                // For example, choosing the Slimness variant sends that index to the preview but
                // stores Flicker_grade_3 with flicker_grade 4. On reload, Config sees the non-zero
                // grade with Flicker_grade_3 and shows entry 66.
                if (select_broder_effects == (int)BroderDisplayEffectsEnum.Flicker_off_Flicker_grade_2)
                {
                    selectBroderUnit.display_effects = (int)BroderDisplayEffectsEnum.Flicker_grade_2;
                }
                else if (select_broder_effects == (int)BroderDisplayEffectsEnum.Slimness_Flicker_grade_3)
                {
                    selectBroderUnit.display_effects = (int)BroderDisplayEffectsEnum.Flicker_grade_3;
                }
                else if (select_broder_effects == (int)BroderDisplayEffectsEnum.Blink_Flicker_grade_4)
                {
                    selectBroderUnit.display_effects = (int)BroderDisplayEffectsEnum.Flicker_grade_4;
                }
                else
                {
                    selectBroderUnit.display_effects = select_broder_effects;
                }

                // The three plain grades store flicker_grade 0, and every other effect stores 4.
                if (select_broder_effects == (int)BroderDisplayEffectsEnum.Flicker_grade_2 ||
                    select_broder_effects == (int)BroderDisplayEffectsEnum.Flicker_grade_3 ||
                    select_broder_effects == (int)BroderDisplayEffectsEnum.Flicker_grade_4)
                {
                    selectBroderUnit.flicker_grade = 0;
                }
                else
                {
                    selectBroderUnit.flicker_grade = 4;
                }
                // This rule does not check borderCheckBox. The effects box that raises this event
                // is itself disabled while the border is off.
                if (select_broder_effects == (int)BroderDisplayEffectsEnum.Flicker_grade_2 ||
                    select_broder_effects == (int)BroderDisplayEffectsEnum.Flicker_off_Flicker_grade_2)
                {
                    //主动画跟随系统闪烁时不支持边框，所以边框速度不可改
                    this.borderSpeedCmb.Enabled = false;
                }
                else
                {
                    this.borderSpeedCmb.Enabled = true;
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
        /// 边框速度ComboBox的SelectedIndexChanged事件
        /// </summary>
        private void OnBroderSpeedChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }

                // The guard is held while the preview and the model are updated.
                updating = true;

                // The current effect is sent again with the new speed, because ChangeBolder takes
                // both.
                string broder_effects = this.borderEffectsCmb.SelectedItem.ToString();
                int select_broder_effects = LedshowYQ.Utils.UtiltsHelper.OnDisplayEffectNameGetEffectIndex(broder_effects, 3);
                LedScreen.ChangeBolder(this.screenInfo.DisplayKey, this.borderSpeedCmb.SelectedIndex + 1 + 8, 4, select_broder_effects);
                // The preview gets the speed plus 8 and the model keeps the 1-based speed. For
                // example, index 2 gives 11 and 3.
                selectBroderUnit.display_speed = this.borderSpeedCmb.SelectedIndex + 1;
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
        /// 显示噪声传感器安装提示图窗体
        /// </summary>
        void OnHelperClick(object sender, EventArgs e)
        {
            try
            {
                // The help window opens near this panel, 100 pixels above the middle view. Any
                // earlier help window is closed first.
                int x= 330 + this.Location.X;
                // The window's top edge is 100 pixels above the middle view's top edge.
                int y = GobalData.MainForm.MiddleView.Location.Y - 100 ;
                // Close is called on the stored window whenever the field is set.
                if (sensorForm!=null)
                {
                    sensorForm.Close();
                }
                // The new window is created before the picture is loaded, so it exists even if the
                // file cannot be read.
                SensorForm sensor_Form = new SensorForm();
                sensor_Form.Icon = GobalData.MainForm.Icon;
                sensor_Form.Location = new Point(x, y);
                Image image = null;
                // The install picture is named after the device. A "(down)" or "(up)" suffix is
                // added only when there is more than one interface. For example, with two
                // interfaces and index 0, the name is "<device>(down).jpg".
                string installImagePath = GobalData.appPath +"\\image\\sensor\\noise\\"+this.screenInfo.Obj.device_name + (comboBoxSensorAddr.Items.Count > 1 ? (comboBoxSensorAddr.SelectedIndex == 0 ? "(down)" : "(up)") : "") + ".jpg";
                // The image is copied out of the stream, which is closed right afterwards.
                Stream s = System.IO.File.OpenRead(installImagePath);
                // If the picture file is missing, OpenRead throws before this point, the outer
                // catch logs the error, and no new window is shown, although any earlier window is
                // already closed.
                try
                {
                    // The Bitmap copy is made inside the using block, so the source image can be
                    // disposed while the copy stays valid after the stream is closed.
                    using (Image source = Image.FromStream(s))
                    {
                        image = new Bitmap(source);
                    }
                    s.Close();
                }
                finally
                {
                    // This Dispose also runs when FromStream throws, so the file is released on
                    // every path.
                    if (s != null)
                        ((IDisposable)s).Dispose();
                }
                // The copied image is handed to the window before it is shown.
                sensor_Form.Config(image);
                sensor_Form.Show();
                sensorForm = sensor_Form;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnHelperClick >> ERROR>{0:s}", ex.Message);
            }

        }
        #endregion

        #region 边框设置
        /// <summary>
        /// Fills the effect list with translated names from GobalData.BorderDisplayEffects. The
        /// keys are not kept in the combo box, so Config and the handlers map names back to
        /// indices.
        /// </summary>
        void InitBroderDisplayEffects()
        {
            try
            {
                // The caller's guard value is saved and restored, so filling the list never clears
                // a guard that Config is holding.
                bool wasUpdating = updating;
                updating = true;
                int index = 0;
                string effectName = "";
                borderEffectsCmb.Items.Clear();
                // Items are added in the dictionary's enumeration order. UtiltsHelper then maps
                // the displayed names back to effect indices.
                foreach (KeyValuePair<int, string> pair in GobalData.BorderDisplayEffects)
                {
                    index = pair.Key;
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
        /// Fills speed and width as 1-based values. For example, display_speed 5 is shown at index
        /// 4, and a border_w of 4 at index 3.
        /// </summary>
        void InitBroderSpeed()
        {
            borderSpeedCmb.Items.Clear();
            // Speeds and widths are listed as 1..N up to the enum limits. Stored values are index
            // + 1.
            for (int i = 1; i <= (int)BroderSpeedEnum.M_1024_BROADER_SPEED; i++)
            {
                borderSpeedCmb.Items.Add(i);
            }
            styleSizeCmb.Items.Clear();
            for (int i = 1; i <= (int)BroderLineWidthEnum.M_1024_BORDER_LINE_WIDTH; i++)
            {
                styleSizeCmb.Items.Add(i);
            }
        }

        /// <summary>
        /// 初始化边框风格
        /// </summary>
        void InitBorderStyle()
        {
            // Any failure is logged, and the lists are left as far as they were filled.
            try
            {
                borderStyleCmb.Items.Clear();
                imageList.Images.Clear();
                // Style names and images are added in parallel, so image i belongs to item i in
                // OnBorderStyleDrawItem.
                for (int i = 0; i < GobalData.MainForm.LeftView.treePanelView.BroderStrs.Count; i++)
                {
                    borderStyleCmb.Items.Add(GobalData.MainForm.LeftView.treePanelView.BroderStrs[i]);
                    // GobalData.BroderImages must hold at least as many images as there are style
                    // names. Otherwise indexing throws and the catch stops the fill with both
                    // lists partly built.
                    imageList.Images.Add(GobalData.BroderImages[i]);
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
