/*
 * Edits one sensor display area of a program, showing a particulate reading in ug/m³. Config loads
 * a SensorNode's model into the controls for a given screen. The control events write the controls
 * back through SaveToSensorType, which rebuilds the marshalled area struct and pushes it to the
 * LedScreen preview. The updating flag is the shared guard: it is set while the code itself fills
 * or changes controls, so their change handlers return early, and it is cleared when Config
 * finishes. Config must run before any handler does real work, because the handlers use
 * sensorType, screenInfo and selectBroderUnit, which only Config sets. Border settings live in a
 * separate BroderNode, found among the program's children by the area identifier; the border
 * handlers edit its first unit directly and keep resized border bitmaps cached under the
 * application directory.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Resources;
using Ledshow.Controller;

using Alrerel.Utils.Helper;
using Alrerel.Xml;
using Alrerel.DynamicallyPre;
using static Alrerel.DynamicallyPre.LedAreaInfo;

using log4net;

using LedshowYQ.Model;
using LedshowYQ.UtilsView;
using LedshowYQ.Utils;
using GNU.Gettext.WinForms;

namespace LedshowYQ.PopView
{
	/// <summary>
	/// Holds one sensor area at a time. Config rebinds every node, model and screen field to the
	/// node it is given, so the same instance can be pointed at different areas in turn.
	/// </summary>
	public class PM10SensorView : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// Every catch block in this control logs through this logger and does not rethrow, so
        /// failures show only in the log and the view carries on.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(typeof(PM10SensorView));

        /// <summary>
        /// SaveToSensorType reads this to check that this view is still the selected property view
        /// before it writes anything.
        /// </summary>
        public TreePanelView treePanelView;

        /// <summary>
        /// Guard flag: while it is true, the change handlers return without saving or moving the
        /// preview. The constructor sets it to true, and only the end of Config, or a failure
        /// inside Config, sets it back to false.
        /// </summary>
        private bool updating;
        /// <summary>
        /// Bold, italic and underline are held here between Config and SaveToSensorType, because
        /// the buttons toggle these flags rather than keep a checked state of their own;
        /// UpdateFontBtnFlatStyle shows them on the buttons.
        /// </summary>
        private bool fontBold;
        private bool fontItalic;
        private bool fontUnderLine;

        /// <summary>
        /// Disposes the designer container, which owns both image lists created with it, and then
        /// the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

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
        private System.Windows.Forms.NumericUpDown numUpDownLimitValue;
        private System.Windows.Forms.Label labAlarm;
        private System.Windows.Forms.Label labNormal;
        private System.Windows.Forms.Button btnUnderline;
        private System.Windows.Forms.Button btnItalic;
        private System.Windows.Forms.Button btnBold;
        private System.Windows.Forms.CheckBox chkBoxCustomText;
        private System.Windows.Forms.Label label_temperature_font;
        private System.Windows.Forms.GroupBox gbox_temperature_sensor;
        private System.Windows.Forms.NumericUpDown numUpDownDecimalPlaces;
        private System.Windows.Forms.NumericUpDown numUpDownCorrection;
        private System.Windows.Forms.Label labCorrection;
        private System.Windows.Forms.Label labMode;
        private System.Windows.Forms.Label labTemperatureUnit;
        private System.Windows.Forms.Label labSensorAddr;
        private System.Windows.Forms.Label labSensorType;
        internal System.Windows.Forms.NumericUpDown numUpDownH;
        internal System.Windows.Forms.NumericUpDown numUpDownW;
        internal System.Windows.Forms.TextBox tbSensorCustomText;
        internal System.Windows.Forms.NumericUpDown numUpDownFontSize;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox borderStyleCmb;
        private System.Windows.Forms.ImageList imageList;
        private LedshowYQ.Preview.ColorComBox.ColorCombox colorComboBoxNormal;
        private LedshowYQ.Preview.ColorComBox.ColorCombox colorComboBoxThreshold;
        private System.Windows.Forms.GroupBox borderGroupBox;
        private System.Windows.Forms.CheckBox borderCheckBox;
        private CCWin.SkinControl.SkinComboBox borderSpeedCmb;
        private CCWin.SkinControl.SkinComboBox borderEffectsCmb;
        private CCWin.SkinControl.SkinComboBox styleSizeCmb;
        private System.Windows.Forms.ComboBox comboBoxConditions;
        private CCWin.SkinControl.SkinComboBox comboBoxSensorType;
        private CCWin.SkinControl.SkinComboBox comboBoxSensorAddr;
        private CCWin.SkinControl.SkinComboBox comboBoxSensorUnit;
        private CCWin.SkinControl.SkinComboBox comboBoxFont;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.PictureBox helperPicBox;
        private System.Windows.Forms.Label shareProgramLabel;

        /// <summary>
        /// Designer layout: the name and location group on the left, the sensor settings in the
        /// middle and the border group on the right. X, Y, width and height go to
        /// OnLocationSizeChanged, the name to OnNameTextChange, each border box to its own handler,
        /// and most other value controls to OnControllerChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PM10SensorView));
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
            this.styleSizeCmb = new CCWin.SkinControl.SkinComboBox();
            this.borderSpeedCmb = new CCWin.SkinControl.SkinComboBox();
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
            this.colorComboBoxNormal.Location = new System.Drawing.Point(5, 140);
            this.colorComboBoxNormal.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.colorComboBoxNormal.Name = "colorComboBoxNormal";
            this.colorComboBoxNormal.SelectColor = System.Drawing.Color.Black;
            this.colorComboBoxNormal.Size = new System.Drawing.Size(36, 20);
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
            this.colorComboBoxThreshold.Size = new System.Drawing.Size(36, 20);
            this.colorComboBoxThreshold.TabIndex = 53;
            this.colorComboBoxThreshold.Click += new System.EventHandler(this.colorComboBoxCustomerText_ColorChanged);
            // 
            // numUpDownLimitValue
            // 
            this.numUpDownLimitValue.Location = new System.Drawing.Point(104, 140);
            this.numUpDownLimitValue.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.numUpDownLimitValue.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numUpDownLimitValue.Minimum = new decimal(new int[] { 65535, 0, 0, int.MinValue });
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
            this.numUpDownFontSize.Location = new System.Drawing.Point(366, 89);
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
            this.gbox_temperature_sensor.Controls.Add(this.comboBoxConditions);
            this.gbox_temperature_sensor.Controls.Add(this.comboBoxSensorType);
            this.gbox_temperature_sensor.Controls.Add(this.comboBoxSensorAddr);
            this.gbox_temperature_sensor.Controls.Add(this.comboBoxSensorUnit);
            this.gbox_temperature_sensor.Controls.Add(this.comboBoxFont);
            this.gbox_temperature_sensor.Controls.Add(this.colorComboBoxThreshold);
            this.gbox_temperature_sensor.Controls.Add(this.colorComboBoxNormal);
            this.gbox_temperature_sensor.Controls.Add(this.numUpDownLimitValue);
            this.gbox_temperature_sensor.Controls.Add(this.btnUnderline);
            this.gbox_temperature_sensor.Controls.Add(this.labAlarm);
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
            this.helperPicBox.Location = new System.Drawing.Point(223, 131);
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
            this.comboBoxFont.Size = new System.Drawing.Size(135, 26);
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
            this.numUpDownCorrection.Minimum = new decimal(new int[] { 5, 0, 0, int.MinValue });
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
            this.borderGroupBox.Controls.Add(this.styleSizeCmb);
            this.borderGroupBox.Controls.Add(this.borderSpeedCmb);
            this.borderGroupBox.Controls.Add(this.borderStyleCmb);
            this.borderGroupBox.Controls.Add(this.borderEffectsCmb);
            this.borderGroupBox.Controls.Add(this.borderCheckBox);
            this.borderGroupBox.Controls.Add(this.label2);
            this.borderGroupBox.Controls.Add(this.label3);
            this.borderGroupBox.Location = new System.Drawing.Point(660, -3);
            this.borderGroupBox.Name = "borderGroupBox";
            this.borderGroupBox.Size = new System.Drawing.Size(151, 165);
            this.borderGroupBox.TabIndex = 33;
            this.borderGroupBox.TabStop = false;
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
            this.borderCheckBox.Location = new System.Drawing.Point(6, 20);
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
            // PM10SensorView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.shareProgramLabel);
            this.Controls.Add(this.borderGroupBox);
            this.Controls.Add(this.gbox_temperature_sensor);
            this.Controls.Add(this.groupBoxLocation);
            this.Font = new System.Drawing.Font("微软雅黑", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "PM10SensorView";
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

        //翻译
        GNU.Gettext.WinForms.ObjectPropertiesStore store = new GNU.Gettext.WinForms.ObjectPropertiesStore();

        /// <summary>
        /// 初始化.
        /// </summary>
        public PM10SensorView(TreePanelView treePanelView)
        {
            // A failure anywhere in construction is logged, and the guard is left on, so the
            // handlers stay inert until Config runs.
            try
            {

                InitializeComponent();
                //翻译
                Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
                // The control is localized twice with the same store, once under the English UI
                // culture and once under the configured language, and Revert runs before each
                // Localize pass.
                Localizer.Revert(this, store);
                Localizer.Localize(this, GobalData.allcatalog, store);

                // The stored language tag uses an underscore, which is turned into a hyphen for
                // CultureInfo, so "zh_CN" becomes "zh-CN".
                Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                Localizer.Revert(this, store);
                Localizer.Localize(this, GobalData.allcatalog, store);
                // Kept for SaveToSensorType, which uses it later to check which property view is
                // selected.
                this.treePanelView = treePanelView;
                // The guard is set before the border lists are filled, so any selection change the
                // filling causes is ignored.
                updating = true;
                //边框样式
                InitBorderStyle();
                InitBroderSpeed();
                // The guard is set again before the condition list is built, keeping it on through
                // the rest of construction.
                updating = true;

                // Adds the two threshold conditions; comboBoxConditions shows them as the images
                // at positions 0 and 1 of imageList1.
                YB_Init_GeneralSensor_Threshold();
            }
            catch (Exception ex)
            {
                // The guard stays on after a failure, so no handler saves into a view that was
                // only partly built.
                updating = true;
                logger.ErrorFormat("PM10SensorView >> ERROR>{0:s}", ex.Message);
            }
        }

        #region 配置树节点

        /// <summary>
        /// The tree node being edited. SaveToSensorType assigns the model back to its Obj, and
        /// OnChangeRefresh and OnBorderChecked write the preview's adjusted size into it.
        /// </summary>
        private SensorNode sensorNode;
        /// <summary>
        /// Taken from sensorNode.Obj in Config. Every handler reads and writes this model, and
        /// SaveToSensorType assigns it back to the node after updating its fields.
        /// </summary>
        private Alrerel.Xml.SensorType sensorType;

        /// <summary>
        /// Supplies the screen width and height that bound the area, the protocol version, the
        /// device type and name, and the DisplayKey passed to every LedScreen call.
        /// </summary>
        private ScreenNode screenInfo;
        /// <summary>
        /// The parent program node: its children are searched for the border node, its share flag
        /// locks the view, and its identifier is passed to the preview when a border is added.
        /// </summary>
        private ProgramInfoNode pin;
        /// <summary>
        /// The border node whose association_panel equals this area's unique_identifier, or null
        /// when the program has none for this area.
        /// </summary>
        private BroderNode broderNode;
        /// <summary>
        /// The border unit that the border handlers edit: either the first unit of broderNode or a
        /// new default unit built in Config.
        /// </summary>
        private BroderUnitType selectBroderUnit;

        /// <summary>
        /// 初始化组件.
        /// </summary>
        public void Config(SensorNode node, ScreenNode screenInfo)
        {

            // Config loads in a fixed order: language, node references, visibility by protocol,
            // list refills, and only then the stored values. Each list must be refilled before its
            // SelectedIndex is set from the model, or the index would point into the previous
            // area's items.
            try
            {
                // updating stays true throughout Config so the control changes made here do not
                // call SaveToSensorType and write half-loaded values.
                updating = true;
                try
                {
                    // Language is reapplied on every Config, so texts follow a language change
                    // made after construction; a failure here is logged and loading still
                    // continues.
                    Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                    Localizer.Revert(this, store);
                    Localizer.Localize(this, GobalData.allcatalog, store);
                }
                catch (Exception ex)
                {
                    logger.ErrorFormat("Config >> ERROR>{0:s}", ex.Message);
                }


                sensorNode = node;
                sensorType = node.Obj;
                this.screenInfo = screenInfo;
                // The cast requires the sensor node's parent to be a program node; otherwise it
                // throws and the outer catch logs it, so loading stops here.
                pin = (ProgramInfoNode)node.Parent;


                // The border settings and the help icon are shown only for protocol version 2.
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

                // Tells the middle view to hide the video preview and to show the picture preview,
                // passing this control along.
                GobalData.MainForm.MiddleView.OnIsShowVideo(false, null);
                GobalData.MainForm.MiddleView.OnIsShowPictrue(true, this);

                updating = true;
                // The effect and font lists are filled only on first use or after a language
                // change. Type, address and unit lists depend on the device and protocol, so they
                // are refilled every time.
                if (GobalData.IsFirstInitPM10 || GobalData.IsChangeLanguage)
                {
                    InitBroderDisplayEffects();
                    InitSensorFontName();
                }
                // Cleared after the first load, so later calls skip refilling the effects and
                // fonts unless the language changes.
                GobalData.IsFirstInitPM10 = false;
                // The type list depends on the device: two entries, or three for the three
                // on-board device codes.
                YB_Init_GeneralSensor_SensorType(screenInfo.Obj.device_type);
                YB_Init_GeneralSensor_SensorAddress(screenInfo.Obj.device_type);
                // The unit list is filled here and again after the sensor type is selected below;
                // both fills depend only on the protocol.
                YB_Init_GeneralSensor_GeneralUnit(screenInfo.Obj.potocol_version);
                // For a shared program, the lock message goes into the hidden label and the status
                // bar, and the whole control is disabled. Otherwise both texts are set to empty
                // and the control is enabled.
                shareProgramLabel.Text = pin.Obj.program_share ? GobalData.allcatalog.GetString("The program sharing has been locked, for editing,Please right click to cancel sharing") : "";
                GobalData.MainForm.statusInfoLabel.Text = shareProgramLabel.Text;
                this.Enabled = !pin.Obj.program_share;
                updating = true;
                // The maximums come from the screen size, so X alone can reach the full width; the
                // x + w limit is enforced only by the later edge checks.
                numUpDownX.Maximum = screenInfo.Obj.w;
                numUpDownY.Maximum = screenInfo.Obj.h;
                numUpDownW.Maximum = screenInfo.Obj.w;
                numUpDownH.Maximum = screenInfo.Obj.h;

                // An area that runs past the screen edge is reset to span the full width from 0,
                // so the Value assignments below stay within the Maximum set just above.
                if (sensorType.x + sensorType.w > screenInfo.Obj.w)
                {
                    sensorType.x = 0;
                    sensorType.w = screenInfo.Obj.w;
                }
                // The same reset as for width, applied to the height.
                if (sensorType.y + sensorType.h > this.screenInfo.Obj.h)
                {
                    sensorType.y = 0;
                    sensorType.h = this.screenInfo.Obj.h;
                }

                // The name box handler does not check updating, so this also sets the selected
                // tree node's label to the stored name, unless that name is empty.
                txtBoxName.Text = sensorType.name;
                numUpDownX.Value = sensorType.x;
                numUpDownY.Value = sensorType.y;
                numUpDownW.Value = sensorType.w;
                numUpDownH.Value = sensorType.h;

                //固定文本
                chkBoxCustomText.Checked = FormPublicMethod.OnConvertStringToBool(Convert.ToString(sensorType.dispaly_fixed_text));
                tbSensorCustomText.Text = sensorType.fixed_text;
                // The stored colour string is turned into a Color for the normal picker;
                // SaveToSensorType writes it back with white as the fallback.
                colorComboBoxNormal.SelectColor = GlobalHelper.OnConvertStringToColor(sensorType.normal_color);
                //字体名
                SystemFontsInfo fi = FormPublicMethod.OnGetSystemPathForFontName(sensorType.font);
                // If the stored font is not installed, the first font is used and written back so
                // the model names a font that exists.
                comboBoxFont.SelectedItem = fi;
                if (comboBoxFont.SelectedIndex == -1)
                {
                    comboBoxFont.SelectedIndex = 0;
                }
                sensorType.font = comboBoxFont.SelectedItem.ToString();
                // font_size must lie between 4 and 100, the control's set Minimum and default
                // Maximum, or this assignment throws and the outer catch ends the load.
                numUpDownFontSize.Value = sensorType.font_size;
                // The integer style flags become booleans here; UpdateFontBtnFlatStyle shows them
                // on the buttons further down.
                fontBold = FormPublicMethod.OnConvertInt32ToBool(sensorType.font_bold);
                fontItalic = FormPublicMethod.OnConvertInt32ToBool(sensorType.font_italic);
                fontUnderLine = FormPublicMethod.OnConvertInt32ToBool(sensorType.font_underline);

                // This assumes the stored sensor_type is a valid position in the type list, which
                // is refilled for the current device on every call.
                comboBoxSensorType.SelectedIndex = sensorType.sensor_type;
                // Refilled once more after the type is chosen; the items are the same ones as
                // before, because they depend only on the protocol version.
                YB_Init_GeneralSensor_GeneralUnit(screenInfo.Obj.potocol_version);
                // An unknown stored interface falls back by its text: either spelling of the lower
                // USB-RS485 port picks position 0, anything else picks position 1, when listed.
                comboBoxSensorAddr.SelectedItem = sensorType.sensorAddrType;
                if (comboBoxSensorAddr.SelectedIndex == -1)
                {
                    comboBoxSensorAddr.SelectedIndex = (sensorType.sensorAddrType.Equals("USB转485（下）") || sensorType.sensorAddrType.Equals("USB-RS485(Down/1)")) ? 0 : (comboBoxSensorAddr.Items.Count > 1 ? 1 : 0);
                }
                // The maximum is set back to 4 before the stored precision is applied, because the
                // protocol 2 branch below narrows it to 1 on any earlier Config.
                numUpDownDecimalPlaces.Maximum = 4;
                numUpDownDecimalPlaces.Value = sensorType.significantDigits;
                // The model keeps the correction as a float and the control as a decimal; the
                // range in force here is whatever the previous Config or the designer left.
                numUpDownCorrection.Value = Convert.ToDecimal(sensorType.correction);
                //极值
                comboBoxConditions.SelectedIndex = sensorType.thresh_mode;
                colorComboBoxThreshold.SelectColor = GlobalHelper.OnConvertStringToColor(sensorType.threshold_color);
                // The stored threshold must lie within -65535 to 65535, the designer limits of
                // this control, or the assignment throws.
                numUpDownLimitValue.Value = sensorType.thresh;

                // Hands the stored transparency to the middle view; OnAlphaChange is the path that
                // writes a new value back into the model.
                GobalData.MainForm.MiddleView.AlphaValue = sensorType.transparency;
                UpdateFontBtnFlatStyle();

                // Protocol 2 shows two unit items, where position 0 means showUnit 1. Other
                // protocols show three items and restore the stored unit position.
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
                    // Protocol 2 uses an integer correction in -100..100 with one step and no
                    // precision choice. Other protocols use a factor in -5..5 with precision 0 to
                    // 4.
                    numUpDownCorrection.DecimalPlaces = 0;
                    // Math.Pow(10, 0) is 1, so the interval is 1 / 1 = 1 and the correction moves
                    // in whole steps.
                    double interval = 1 / Math.Pow(10, 0);
                    numUpDownCorrection.Increment = Convert.ToDecimal(interval);
                    numUpDownDecimalPlaces.Enabled = false;
                    numUpDownDecimalPlaces.Maximum = 1;
                    numUpDownCorrection.Maximum = 100;
                    numUpDownCorrection.Minimum = -100;

                    // The sensor type list is enabled only under protocol 2; the other protocols
                    // disable both the list and its label.
                    labSensorType.Enabled = true;
                    comboBoxSensorType.Enabled = true;
                }
                else
                {
                    if (sensorType.showUnit == 0)
                    {
                        // With showUnit 0, the stored unitType picks the item when it is 1 or 2,
                        // and otherwise the last item. For example, unitType 0 with three items
                        // selects position 2.
                        comboBoxSensorUnit.SelectedIndex = (sensorType.unitType > 0 && sensorType.unitType < comboBoxSensorUnit.Items.Count) ? sensorType.unitType : comboBoxSensorUnit.Items.Count - 1;
                    }
                    else
                    {
                        // Any showUnit other than 0 selects position 0.
                        comboBoxSensorUnit.SelectedIndex = 0;
                    }
                    labCorrection.Text = GobalData.allcatalog.GetString("correction factor");
                    numUpDownCorrection.DecimalPlaces = 0;
                    numUpDownCorrection.Increment = 1;
                    numUpDownDecimalPlaces.Enabled = true;
                    numUpDownDecimalPlaces.Maximum = 4;
                    numUpDownCorrection.Maximum = 5;
                    numUpDownCorrection.Minimum = -5;

                    labSensorType.Enabled = false;
                    comboBoxSensorType.Enabled = false;
                }

                // Precision and correction are read back from the controls after their limits
                // change, so a stored value outside the new range is clamped before it is saved.
                sensorType.significantDigits = (int)numUpDownDecimalPlaces.Value;
                sensorType.correction = (float)numUpDownCorrection.Value;

                updating = true;
                //边框
                borderCheckBox.Checked = FormPublicMethod.OnConvertStringToBool(sensorType.broder_enable.ToString());
                // The four border boxes follow the enable flag; further down, the speed box may be
                // disabled again for effects 62 and 65.
                borderStyleCmb.Enabled = borderCheckBox.Checked;
                styleSizeCmb.Enabled = borderCheckBox.Checked;
                borderSpeedCmb.Enabled = borderCheckBox.Checked;
                borderEffectsCmb.Enabled = borderCheckBox.Checked;

                BroderNode tempNode;
                // Reset before the search, so a border node found for an earlier area is not
                // reused for this one.
                broderNode = null;
                // Linear search over the program's children for the border node tied to this area;
                // the first match ends the loop.
                for (int i = 0; i < pin.Children.Count; i++)
                {
                    if (pin.Children[i] is BroderNode)
                    {
                        tempNode = (BroderNode)pin.Children[i];
                        if (tempNode.Obj.association_panel.Equals(sensorType.unique_identifier))
                        {
                            broderNode = tempNode;
                            break;
                        }
                    }
                }
                // An existing node with at least one unit is loaded from its first unit. Otherwise
                // a default unit is built, and it is added to the node's list only when a node was
                // found.
                if (broderNode != null && broderNode.Obj.broder_unit != null && broderNode.Obj.broder_unit.Count > 0)
                {
                    selectBroderUnit = broderNode.Obj.broder_unit[0];
                    // The style name is the file name without its extension and with the M
                    // removed; for example, a path ending in M3 selects the item "3".
                    string borderStyleName = System.IO.Path.GetFileNameWithoutExtension(selectBroderUnit.file_path);
                    borderStyleCmb.SelectedItem = borderStyleName.Replace("M", "");

                    string effectName;
                    effectName = "";
                    // Stored effects 62, 63 and 64 with a nonzero flicker grade are shown as the
                    // effect names for 65, 66 and 67; this reverses the mapping applied when
                    // saving an effect.
                    if (selectBroderUnit.flicker_grade != 0)
                    {
                        // Only stored effects 62, 63 and 64 are remapped; any other stored effect
                        // is shown under its own index, even when its flicker grade is nonzero.
                        if (selectBroderUnit.display_effects == 62)
                        {
                            effectName = LedshowYQ.Utils.UtiltsHelper.OnDisplayEffectIndexGetEffectName(65, 3);
                        }
                        else if (selectBroderUnit.display_effects == 63)
                        {
                            effectName = LedshowYQ.Utils.UtiltsHelper.OnDisplayEffectIndexGetEffectName(66, 3);
                        }
                        else if (selectBroderUnit.display_effects == 64)
                        {
                            effectName = LedshowYQ.Utils.UtiltsHelper.OnDisplayEffectIndexGetEffectName(67, 3);
                        }
                        else
                        {
                            effectName = LedshowYQ.Utils.UtiltsHelper.OnDisplayEffectIndexGetEffectName(selectBroderUnit.display_effects, 3);
                        }
                    }
                    else
                    {
                        effectName = LedshowYQ.Utils.UtiltsHelper.OnDisplayEffectIndexGetEffectName(selectBroderUnit.display_effects, 3);
                    }
                    // The name is translated before matching, because InitBroderDisplayEffects
                    // fills the effect list with translated names.
                    borderEffectsCmb.SelectedItem = GobalData.allcatalog.GetString(effectName);
                    // display_speed and border_w are stored 1-based while list positions are
                    // 0-based, so level 5 selects position 4.
                    borderSpeedCmb.SelectedIndex = selectBroderUnit.display_speed - 1;
                    styleSizeCmb.SelectedIndex = selectBroderUnit.border_w - 1;
                    // A texture width of zero or less is treated as unset and replaced with 64,
                    // the same width the border bitmaps are scaled to.
                    selectBroderUnit.texture_w = selectBroderUnit.texture_w <= 0 ? 64 : selectBroderUnit.texture_w;

                    // The source bitmap path is built from the style text now shown, so it depends
                    // on the style match made above.
                    string filePathStr = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + borderStyleCmb.Text;
                    // Styles after index 15, except the last item, are fixed at 8 dots: the size
                    // box is locked and border_w is forced to 8 so the converted file name
                    // matches.
                    if (borderStyleCmb.SelectedIndex > 15 && borderStyleCmb.SelectedIndex != borderStyleCmb.Items.Count - 1)
                    {
                        // Position 7 holds the value 8 in the 1 to 8 size list.
                        styleSizeCmb.Enabled = false;
                        styleSizeCmb.SelectedIndex = 7;
                        selectBroderUnit.border_w = 8;
                    }
                    else
                    {
                        styleSizeCmb.Enabled = true;
                    }
                    // Stored effect 62 covers both 62 and 65 under the mapping above, and the
                    // speed box is disabled for both while the border is on.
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
                    // Converted border bitmaps are cached per style and width, for example style
                    // "3" at width 4 gives "M3_4"; the file is built only when missing and reused
                    // afterwards.
                    string convertFileName = borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                    if (!System.IO.File.Exists(AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + convertFileName))
                    {
                        // The style image is scaled to 64 wide by border_w high, the size the
                        // cached file name encodes.
                        Bitmap map = FormPublicMethod.OnConvertPicture(filePathStr, new Size(64, selectBroderUnit.border_w), 0);
                        // Backslashes are replaced with the platform separator only for the save
                        // call; the existence check uses the original string.
                        map.Save((AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + convertFileName).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                        // The bitmap is disposed right after saving, so only the file stays as the
                        // cache.
                        map.Dispose();
                        map = null;
                    }
                    // Switches the preview border to the cached file for the current style and
                    // width.
                    LedScreen.SetBolder(this.screenInfo.DisplayKey, AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + convertFileName, "");

                }
                else
                {
                    // A new unit is built from the defaults selected just below; its fields follow
                    // the same storage rules as the effect and speed handlers.
                    BroderUnitType tempUnitType = new BroderUnitType();
                    // Defaults for a new border unit: first style, third effect, speed level 5,
                    // width 4 dots.
                    borderStyleCmb.SelectedIndex = 0;
                    // Effect position 2 is whatever the third entry of the effect dictionary is,
                    // so this default follows that dictionary's order.
                    borderEffectsCmb.SelectedIndex = 2;
                    borderSpeedCmb.SelectedIndex = 4;//5级
                    styleSizeCmb.SelectedIndex = 3;//4 点

                    string filePathStr = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + borderStyleCmb.Text;

                    // The effect index is looked up from the selected name, with 3 as the second
                    // argument, as in every effect lookup in this control.
                    int effectIndex = LedshowYQ.Utils.UtiltsHelper.OnDisplayEffectNameGetEffectIndex(borderEffectsCmb.SelectedItem.ToString(), 3);
                    // Size position 3 gives border_w 4.
                    tempUnitType.border_w = styleSizeCmb.SelectedIndex + 1;
                    // Each new unit gets a fresh identifier.
                    tempUnitType.unique_identifier = GlobalHelper.OnCreateGuid();

                    // Effect indexes 65, 66 and 67 are stored as 62, 63 and 64, and the flicker
                    // grade tells the two sets apart; loading in Config depends on this pairing.
                    if (effectIndex == 65)
                    {
                        tempUnitType.display_effects = 62;
                    }
                    else if (effectIndex == 66)
                    {
                        tempUnitType.display_effects = 63;
                    }
                    else if (effectIndex == 67)
                    {
                        tempUnitType.display_effects = 64;
                    }
                    else
                    {
                        tempUnitType.display_effects = effectIndex;
                    }
                    // Speed position 4 gives display_speed 5; duration 5 and texture width 64
                    // below are fixed defaults.
                    tempUnitType.display_speed = borderSpeedCmb.SelectedIndex + 1;
                    tempUnitType.duration = 5;
                    tempUnitType.file_path = filePathStr;
                    tempUnitType.flickerfile_path = "";
                    tempUnitType.texture_w = 64;
                    // Plain effects 62 to 64 get flicker grade 0, everything else 4; Config reads
                    // a nonzero grade as the 65 to 67 variant.
                    if (effectIndex == 62 || effectIndex == 63 || effectIndex == 64)
                    {
                        tempUnitType.flicker_grade = 0;
                    }
                    else
                    {
                        tempUnitType.flicker_grade = 4;
                    }
                    if (borderCheckBox.Checked)
                    {
                        if (effectIndex == 62 || effectIndex == 65)
                        {
                            borderSpeedCmb.Enabled = false;
                        }
                        else
                        {
                            borderSpeedCmb.Enabled = true;
                        }
                    }
                    if (broderNode != null)
                    {
                        broderNode.Obj.broder_unit.Add(tempUnitType);
                    }
                    selectBroderUnit = tempUnitType;

                    //边框图片
                    string filePathTempStr = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + borderStyleCmb.Text;
                    string convertFileName = borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                    filePathTempStr = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + convertFileName;
                    if (!System.IO.File.Exists(filePathTempStr))
                    {
                        Bitmap map = FormPublicMethod.OnConvertPicture(filePathStr, new Size(64, selectBroderUnit.border_w), 0);
                        map.Save(filePathTempStr.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                        map.Dispose();
                        map = null;
                    }

                    // The preview speed is the speed position plus 1 plus 8, so the default
                    // position 4 is sent as 13.
                    int borderEffects = LedshowYQ.Utils.UtiltsHelper.OnDisplayEffectNameGetEffectIndex(borderEffectsCmb.SelectedItem.ToString(), 3);
                    // The new border is registered with the preview under the program and area
                    // identifiers, with the enabled flag taken from the sensor.
                    LedScreen.AddBolderObj(this.screenInfo.DisplayKey, pin.Obj.unique_identifier, sensorType.unique_identifier, filePathTempStr, "", borderEffects, (borderSpeedCmb.SelectedIndex + 1 + 8), 4, sensorNode.Obj.broder_enable);
                }

                // The marshalled area struct is rebuilt only after all fields are final, so the
                // preview gets the reconciled values.
                sensorArea = UtiltsHelper.OnCreateSensorStruct(sensorNode, screenInfo.Obj.potocol_version);

                // The guard is lifted only here, after a successful load; from now on control
                // changes are saved.
                updating = false;
            }
            catch (Exception ex)
            {
                // A failure also lifts the guard, so the view stays editable even when loading
                // stopped partway.
                updating = false;
                logger.ErrorFormat("Config >>error>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 保存至节点.
        /// </summary>
        private void SaveToSensorType()
        {
            // Copies every editable control into the model in one pass, then rebuilds the area
            // struct and sends it to the preview. Each guarded change handler calls this method,
            // so a single edit rewrites all the fields.
            try
            {
                // Skip saving while another view owns the selection or the language is being
                // switched, because the controls may then hold values that do not belong to this
                // area.
                if (!(treePanelView.SelectedPropView is PM10SensorView) || GobalData.IsChangeLanguage)
                {
                    return;
                }
                // The name is copied before the edge checks, so it is saved even when the new
                // position is refused.
                sensorType.name = txtBoxName.Text;
                // A position and size that would push the area past the screen edge is rejected
                // and the controls are reset to the last accepted values. Example: x 100 with
                // width 60 on a 128-wide screen is refused.
                if ((int)numUpDownX.Value + (int)numUpDownW.Value <= screenInfo.Obj.w)
                {
                    sensorType.x = (int)numUpDownX.Value;
                    sensorType.w = (int)numUpDownW.Value;
                }
                else
                {
                    // Writing the previous values back may raise OnLocationSizeChanged, because
                    // updating is false at this point.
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
                // Under protocol 2, position 0, the unit itself, means the unit is shown. Under
                // other protocols, position 0 (Realtime) sets showUnit to 1, and positions 1 and 2
                // set it to 0.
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
                // unitType keeps the raw position on every save, so Config can restore Average at
                // position 1 under the other protocols.
                sensorType.unitType = comboBoxSensorUnit.SelectedIndex;
                // The interface is stored by its text, not its position; Config matches it back by
                // text and falls back by text when it is not listed.
                sensorType.sensorAddrType = (string)comboBoxSensorAddr.SelectedItem;
                sensorType.sensor_type = comboBoxSensorType.SelectedIndex;
                sensorType.significantDigits = (int)numUpDownDecimalPlaces.Value;
                sensorType.correction = (float)numUpDownCorrection.Value;
                // unitCoefficient is set to 1 on every save.
                sensorType.unitCoefficient = 1;
                //固定文本
                sensorType.dispaly_fixed_text = chkBoxCustomText.Checked ? 1 : 0;
                // The fixed text is updated only while it is switched on, so turning the option
                // off keeps the last text.
                if (sensorType.dispaly_fixed_text == 1)
                {
                    sensorType.fixed_text = tbSensorCustomText.Text.Trim();
                }
                // The fixed text colour is taken from the normal colour picker; there is no
                // separate picker for it.
                sensorType.fixed_text_color = GlobalHelper.OnConvertColorToString(colorComboBoxNormal.SelectColor, "#FFFFFF");
                sensorType.normal_color = GlobalHelper.OnConvertColorToString(colorComboBoxNormal.SelectColor, "#FFFFFF");

                sensorType.thresh_mode = comboBoxConditions.SelectedIndex;
                // The threshold control has no decimal places, so the cast to int drops nothing.
                sensorType.thresh = (int)numUpDownLimitValue.Value;
                sensorType.threshold_color = GlobalHelper.OnConvertColorToString(colorComboBoxThreshold.SelectColor, "#FFFFFF");
                // Needs a selected font; Config makes sure one is selected.
                sensorType.font = comboBoxFont.SelectedItem.ToString();
                sensorType.font_size = (int)numUpDownFontSize.Value;
                sensorType.font_bold = FormPublicMethod.OnConvertBoolToInt32(fontBold);
                sensorType.font_italic = FormPublicMethod.OnConvertBoolToInt32(fontItalic);
                sensorType.font_underline = FormPublicMethod.OnConvertBoolToInt32(fontUnderLine);

                // Refreshes the style buttons and enables the custom text box only while custom
                // text is checked.
                UpdateFontBtnFlatStyle();
                // Marks the whole program as unsaved.
                GobalData.MainForm.programSaved = false;

                sensorNode.Obj = sensorType;
                // Rebuilt from the updated node with the screen's protocol version, then
                // marshalled for the preview below.
                sensorArea = UtiltsHelper.OnCreateSensorStruct(sensorNode, screenInfo.Obj.potocol_version);
                // The area struct is copied into unmanaged memory for the preview call and freed
                // once the call returns.
                int byteSize = Marshal.SizeOf(typeof(SensorAreaData));
                IntPtr pt = Marshal.AllocHGlobal(byteSize);
                Marshal.StructureToPtr(sensorArea, pt, false);
                OnChangeRefresh(pt);
                Marshal.FreeHGlobal(pt);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("SaveToSensorType >>error>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// After the preview takes the new area, it may change the size; the adjusted size is
        /// written back to both the model and the controls.
        /// </summary>
        private void OnChangeRefresh(IntPtr ptr)
        {
            // The preview receives the new area before the size is read back, so the size it
            // returns reflects that area.
            LedScreen.ChangeSensorObj(screenInfo.DisplayKey, ptr);
            int w = sensorNode.Obj.w;
            int h = sensorNode.Obj.h;
            // w and h start as the model's values, and GetAdjustSize may overwrite them through
            // ref.
            LedScreen.GetAdjustSize(screenInfo.DisplayKey, sensorNode.Obj.unique_identifier, ref w, ref h);
            sensorNode.Obj.w = w;
            sensorNode.Obj.h = h;
            // These assignments run while updating is false when called from SaveToSensorType, so
            // they can raise OnLocationSizeChanged again.
            numUpDownW.Value = w;
            numUpDownH.Value = h;
        }

        /// <summary>
        /// 响应Session同步.
        /// </summary>
        public void RefreshValue()
        {
            // Copies the model position and size into the controls under the guard, so no save or
            // preview move is triggered, and marks the program unsaved.
            GobalData.MainForm.programSaved = false;
            updating = true;
            numUpDownX.Value = sensorType.x;
            numUpDownY.Value = sensorType.y;
            numUpDownW.Value = (decimal)sensorType.w;
            numUpDownH.Value = (decimal)sensorType.h;
            updating = false;
        }

        #endregion

        #region 事件/按钮点击

        /// <summary>
        /// Toggles the flag and saves; SaveToSensorType then updates the button look. These three
        /// buttons do not check updating themselves, but SaveToSensorType still checks the selected
        /// view.
        /// </summary>
        private void btnBold_Click(object sender, EventArgs e)
        {
            fontBold = !fontBold;
            SaveToSensorType();
        }

        private void btnItalic_Click(object sender, EventArgs e)
        {
            // The same toggle and save as bold, for italic.
            fontItalic = !fontItalic;
            SaveToSensorType();
        }

        private void btnUnderline_Click(object sender, EventArgs e)
        {
            // The same toggle and save as bold, for underline.
            fontUnderLine = !fontUnderLine;
            SaveToSensorType();
        }

        #endregion

        /// <summary>
        /// Fills the font list from the system fonts cached in GobalData, in the cached order.
        /// </summary>
        private void InitSensorFontName()
        {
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
                GobalData.SystemFont = FormPublicMethod.OnGetSystemFontName();
                // If the cached font list is empty it is loaded and the method calls itself once
                // to fill the box. An empty system list would make this recurse without end.
                InitSensorFontName();
            }
        }

        /// <summary>
        /// Builds the interface list from the device type; the on-board case also selects its
        /// single item at once.
        /// </summary>
        private void YB_Init_GeneralSensor_SensorAddress(int deviceType)
        {
            comboBoxSensorAddr.Items.Clear();
            string port = GobalData.allcatalog.GetString("Port");

            // Only device codes in this range get named interfaces; three codes have an on-board
            // sensor, four use RS485, and the rest offer lower and upper USB-RS485 ports.
            if (deviceType >= 0x2058 && deviceType <= 0xA710)
            {
                // With no model loaded yet, a single generic port item is listed instead.
                if (sensorType != null)
                {
                    if (deviceType == 0x2d58 || deviceType == 0x2858 || deviceType == 0x2c58)
                    {
                        comboBoxSensorAddr.Items.Add(GobalData.allcatalog.GetString("On board"));

                        comboBoxSensorAddr.SelectedIndex = 0;
                    }
                    else if (deviceType == 0x2158 || deviceType == 0x2058 || deviceType == 0x2558 || deviceType == 0x2758)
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
                    comboBoxSensorAddr.Items.Add(port + " 1");
                }
            }
            else
            {
                // Device codes outside the range get one generic item, made from the translated
                // word Port followed by 1.
                comboBoxSensorAddr.Items.Add(port + " 1");
            }
        }

        /// <summary>
        /// Each type name is the translated prefix plus a translated suffix. The order matters,
        /// because the model stores the position in sensor_type.
        /// </summary>
        private void YB_Init_GeneralSensor_SensorType(int deviceType)
        {
            comboBoxSensorType.Items.Clear();
            string strPM = GobalData.allcatalog.GetString(GobalData.LoadPCPrefix) + GobalData.allcatalog.GetString("-PM");
            comboBoxSensorType.Items.Add(strPM);
            comboBoxSensorType.Items.Add(GobalData.allcatalog.GetString(GobalData.LoadPCPrefix) + GobalData.allcatalog.GetString("-QX"));
            // The third sensor type is listed only for the three on-board device codes.
            if (deviceType == 0x2d58 || deviceType == 0x2858 || deviceType == 0x2c58)
            {
                comboBoxSensorType.Items.Add(GobalData.allcatalog.GetString(GobalData.LoadPCPrefix) + GobalData.allcatalog.GetString("-CSQX"));
            }
        }

        /// <summary>
        /// The item count differs by protocol, two or three, and Config and SaveToSensorType read
        /// these items by position.
        /// </summary>
        private void YB_Init_GeneralSensor_GeneralUnit(int potocol_version)
        {
            comboBoxSensorUnit.Items.Clear();
            if (potocol_version == (int)Protocol_G2.Protocol_Second)
            {
                comboBoxSensorUnit.Items.Add("ug/m³");
                comboBoxSensorUnit.Items.Add(GobalData.allcatalog.GetString("None"));
            }
            else
            {
                comboBoxSensorUnit.Items.Add(GobalData.allcatalog.GetString("Realtime") + "(ug/m³)");
                comboBoxSensorUnit.Items.Add(GobalData.allcatalog.GetString("Average") + "(ug/m³)");
                comboBoxSensorUnit.Items.Add(GobalData.allcatalog.GetString(GobalData.allcatalog.GetString("None")));
            }
        }

        private void YB_Init_GeneralSensor_Threshold()
        {
            comboBoxConditions.Items.Clear();
            // The two conditions have blank text; OnTimeFlagDrawItem shows them through the images
            // in imageList1.
            comboBoxConditions.Items.Add("");
            comboBoxConditions.Items.Add("");
        }

        private void UpdateFontBtnFlatStyle()
        {
            // A set flag shows its button as Standard and an unset one as Flat, so the raised look
            // tracks each flag.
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
        /// The same guarded save as OnControllerChanged.
        /// </summary>
        private void OnSensorTypeSelectedChange(object sender, EventArgs e)
        {
            if (updating)
            {
                return;
            }
            SaveToSensorType();
        }

        /// <summary>
        /// Handles X, Y, width and height: the model is updated and the preview rectangle is moved
        /// directly, without a full save.
        /// </summary>
        private void OnLocationSizeChanged(object sender, EventArgs e)
        {
            if (updating || GobalData.IsChangeLanguage)
            {
                return;
            }
            // Same edge check as in SaveToSensorType, but this path only moves the preview object
            // and does not rebuild the area struct.
            if ((int)numUpDownX.Value + (int)numUpDownW.Value <= screenInfo.Obj.w)
            {
                sensorType.x = (int)numUpDownX.Value;
                sensorType.w = (int)numUpDownW.Value;
            }
            else
            {
                // Resetting the controls here can raise this handler again, with the previous
                // values.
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
            // MoveObj takes the corners (left, top, right, bottom), so x + w and y + h are passed.
            LedScreen.MoveObj(screenInfo.DisplayKey, sensorType.x, sensorType.y, sensorType.x + sensorType.w, sensorType.y + sensorType.h);
            // The program is marked unsaved even when the change was refused and the old rectangle
            // was sent again.
            GobalData.MainForm.programSaved = false;
        }

        /// <summary>
        /// Shared handler for most value controls; each change reruns the whole save.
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
        /// The same guarded save, with its own log message.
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
        /// Wired to the Click event of both colour pickers, so a click on either one triggers the
        /// save.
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
        /// Shows the current precision and correction in a message box with the resulting value.
        /// </summary>
        private void helperPicBox_Click(object sender, EventArgs e)
        {
            // The correction shown is 0.1 raised to the precision, times the factor. For example,
            // precision 2 and factor 3 give 0.01 * 3 = 0.03.
            MessageBox.Show("修正值 = 0.1 ^ 小数点位数 * 修正系数 = 0.1 ^ "
                + numUpDownDecimalPlaces.Value + " * " + numUpDownCorrection.Value
                + " = " + Math.Pow(0.1, double.Parse(numUpDownDecimalPlaces.Value.ToString())) * double.Parse(numUpDownCorrection.Value.ToString()));
        }

        /// <summary>
        /// Stores the transparency percentage and forwards it to the preview, whatever the state of
        /// updating.
        /// </summary>
        internal void OnAlphaChange(int alpha)
        {
            try
            {
                sensorType.transparency = alpha;
                // Transparency is kept as a percentage and passed to the preview as a fraction, so
                // 80 becomes 0.8.
                LedScreen.ChangeAlpha(screenInfo.DisplayKey, (float)(sensorType.transparency / 100.0));
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnAlphaChange >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 名称改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnNameTextChange(object sender, EventArgs e)
        {
            // An empty name is ignored, so neither the model nor the tree node is ever blank.
            if (string.IsNullOrEmpty(txtBoxName.Text))
            {
                return;
            }
            sensorType.name = txtBoxName.Text;

            // Relabels whichever node is selected in the program tree, as the name is typed.
            GobalData.MainForm.LeftView.treePanelView.programTreeView.SelectedNode.Text = sensorType.name;
        }

        /// <summary>
        /// 边框启用事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBorderChecked(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                // updating is set so that the size controls written below do not raise a save.
                updating = true;
                int effectIndex;
                borderStyleCmb.Enabled = borderCheckBox.Checked;
                styleSizeCmb.Enabled = borderCheckBox.Checked;
                borderSpeedCmb.Enabled = borderCheckBox.Checked;
                borderEffectsCmb.Enabled = borderCheckBox.Checked;
                if (borderCheckBox.Checked)
                {
                    // The preview border is enabled and the flag stored as 1; unchecking stores 0
                    // and disables the preview border.
                    LedScreen.EnableBolderObj(screenInfo.DisplayKey, 1);
                    sensorType.broder_enable = 1;
                    // As in Config, the speed box is disabled again for effects 62 and 65.
                    effectIndex = LedshowYQ.Utils.UtiltsHelper.OnDisplayEffectNameGetEffectIndex(borderEffectsCmb.SelectedItem.ToString(), 3);
                    if (effectIndex == 62 || effectIndex == 65)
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
                int w = sensorNode.Obj.w;
                int h = sensorNode.Obj.h;
                // Turning the border on or off may change the area size in the preview, so the
                // adjusted size is read back.
                LedScreen.GetAdjustSize(screenInfo.DisplayKey, sensorNode.Obj.unique_identifier, ref w, ref h);
                sensorNode.Obj.w = w;
                sensorNode.Obj.h = h;
                numUpDownW.Value = w;
                numUpDownH.Value = h;
                // The guard is lifted only after the size controls are written, so they do not
                // trigger a move or a save.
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
        /// 边框样式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBorderStyleDrawItem(object sender, DrawItemEventArgs e)
        {
            try
            {
                Graphics g = e.Graphics;
                Rectangle rect = e.Bounds;
                Size size = imageList.ImageSize;
                // The text font is the default Font of a new FontDialog.
                FontDialog fontDlg = new FontDialog();
                Font font = fontDlg.Font;

                // A negative index draws nothing.
                if (e.Index >= 0)
                {
                    string strItemString = (string)borderStyleCmb.Items[e.Index];
                    StringFormat sFormat = new StringFormat();
                    sFormat.Alignment = StringAlignment.Near;

                    // Both branches draw the same way: the style image, then the label to its
                    // right at the image width.
                    if (e.State == (DrawItemState.NoAccelerator | DrawItemState.NoFocusRect))
                    {
                        imageList.Draw(e.Graphics, rect.Left, rect.Top, e.Index);
                        // The label starts after the image, 64 pixels from the left edge, the
                        // width of imageList; image i is drawn for item i, the pairing
                        // InitBorderStyle keeps.
                        e.Graphics.DrawString(strItemString, font,
                            new SolidBrush(System.Drawing.Color.Black), rect.Left + size.Width, rect.Top);
                        e.DrawFocusRectangle();
                    }
                    else
                    {
                        imageList.Draw(e.Graphics, rect.Left, rect.Top, e.Index);
                        e.Graphics.DrawString(strItemString, font,
                                              new SolidBrush(Color.Black), rect.Left + size.Width, rect.Top);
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
        /// Draws the threshold condition items the same way as the border styles, using the two
        /// images in imageList1 for the two blank items.
        /// </summary>
        private void OnTimeFlagDrawItem(object sender, DrawItemEventArgs e)
        {
            try
            {
                Graphics g = e.Graphics;
                Rectangle rect = e.Bounds;
                Size size = imageList1.ImageSize;

                FontDialog fontDlg = new FontDialog();
                Font font = fontDlg.Font;

                if (e.Index >= 0)
                {
                    string strItemString = (string)comboBoxConditions.Items[e.Index];
                    StringFormat sFormat = new StringFormat();
                    sFormat.Alignment = StringAlignment.Near;

                    if (e.State == (DrawItemState.NoAccelerator | DrawItemState.NoFocusRect))
                    {
                        imageList1.Draw(e.Graphics, rect.Left, rect.Top, e.Index);
                        e.Graphics.DrawString(strItemString, font,
                            new SolidBrush(System.Drawing.Color.Black), rect.Left + size.Width, rect.Top);
                        e.DrawFocusRectangle();
                    }
                    else
                    {
                        imageList1.Draw(e.Graphics, rect.Left, rect.Top, e.Index);
                        e.Graphics.DrawString(strItemString, font,
                                              new SolidBrush(Color.Black), rect.Left + size.Width, rect.Top);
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
            try
            {
                if (updating)
                {
                    return;
                }
                // The guard keeps the size selection forced below from running
                // OnBroderStyleSizeChanged.
                updating = true;
                string filePathStr = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + borderStyleCmb.Text;

                // Same style size rule as in Config: styles after 15, except the last, are locked
                // to width 8.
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

                // The width is read after any forced 8, so a locked style uses the cache file
                // ending in _8.
                string convertFileName = borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                if (!System.IO.File.Exists(AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + convertFileName))
                {
                    Bitmap map = FormPublicMethod.OnConvertPicture(filePathStr, new Size(64, selectBroderUnit.border_w), 0);
                    map.Save((AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + convertFileName).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                    map.Dispose();
                    map = null;
                }

                LedScreen.SetBolder(screenInfo.DisplayKey, AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + convertFileName, "");
                // The unit keeps the source path, not the converted one; Config derives the style
                // name from it.
                selectBroderUnit.file_path = filePathStr;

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
            try
            {
                if (updating)
                {
                    return;
                }
                // The guard keeps the preview and file updates below from re-entering the other
                // border handlers.
                updating = true;
                // The width is the list position plus 1, in dots, from 1 to 8.
                selectBroderUnit.border_w = styleSizeCmb.SelectedIndex + 1;
                string filePathStr = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + borderStyleCmb.Text;
                // Each width has its own cache file, so width 2 of style 3 uses M3_2.
                string convertFileName = borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                if (!System.IO.File.Exists(AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + convertFileName))
                {
                    Bitmap map = FormPublicMethod.OnConvertPicture(filePathStr, new Size(64, selectBroderUnit.border_w), 0);
                    map.Save((AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + convertFileName).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                    map.Dispose();
                    map = null;
                }
                // Moves the preview to the cached file of the new width; the style path in the
                // unit stays as it was.
                LedScreen.SetBolder(screenInfo.DisplayKey, AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + convertFileName, "");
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
        /// 边框样式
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
                // The preview gets the raw effect index before 65 to 67 are folded to 62 to 64 for
                // storage.
                string brodeEffectsStr = borderEffectsCmb.SelectedItem.ToString();
                int effectIndex = LedshowYQ.Utils.UtiltsHelper.OnDisplayEffectNameGetEffectIndex(brodeEffectsStr, 3);
                // The preview speed is the list position plus 9, so speed level 1 is sent as 9 and
                // level 8 as 16; the stored display_speed keeps the 1 to 8 level.
                LedScreen.ChangeBolder(screenInfo.DisplayKey, (borderSpeedCmb.SelectedIndex + 1 + 8), 4, effectIndex);
                // The effect maps 65, 66, 67 to stored 62, 63, 64, the same rule as in Config; the
                // two must be changed together.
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
                if (effectIndex == 62 || effectIndex == 63 || effectIndex == 64)
                {
                    selectBroderUnit.flicker_grade = 0;
                }
                else
                {
                    selectBroderUnit.flicker_grade = 4;
                }
                // Effects 62 and 65 ignore speed, so the speed box is disabled for them.
                if (effectIndex == 62 || effectIndex == 65)
                {
                    borderSpeedCmb.Enabled = false;
                }
                else
                {
                    borderSpeedCmb.Enabled = true;
                }
                // The guard is lifted after the speed box state is settled.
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
        /// 边框样式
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
                // The current effect is sent again with the new speed, because ChangeBolder takes
                // both.
                string brodeEffectStr = borderEffectsCmb.SelectedItem.ToString();
                int effectIndex = LedshowYQ.Utils.UtiltsHelper.OnDisplayEffectNameGetEffectIndex(brodeEffectStr, 3);
                LedScreen.ChangeBolder(screenInfo.DisplayKey, borderSpeedCmb.SelectedIndex + 1 + 8, 4, effectIndex);
                // Stored as the 1 to 8 level, while the preview received the level plus 8.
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
        /// The help window shown last, closed before the next one opens.
        /// </summary>
        SensorForm sensorForm;
        /// <summary>
        /// The area struct built last by Config or SaveToSensorType; SaveToSensorType copies it
        /// into unmanaged memory for the preview.
        /// </summary>
        private LedAreaInfo.SensorAreaData sensorArea;

        void OnHelperClick(object sender, EventArgs e)
        {
            try
            {
                // The window is placed 330 pixels right of this control and 100 pixels above the
                // middle view.
                int x = 330 + Location.X;
                int y = GobalData.MainForm.MiddleView.Location.Y - 100;
                // Only one help window is kept open; an earlier one is closed before a new one is
                // shown.
                if (sensorForm != null)
                {
                    sensorForm.Close();
                }
                SensorForm form = new SensorForm();
                form.Icon = GobalData.MainForm.Icon;
                form.Location = new Point(x, y);

                Image image = null;
                // The help image name is the device name, with "(down)" or "(up)" added when two
                // interfaces exist. For example, position 0 of two gives "<device>(down).jpg".
                string filePath = GobalData.appPath + "\\image\\sensor\\pm\\" + screenInfo.Obj.device_name + (comboBoxSensorAddr.Items.Count > 1 ? (comboBoxSensorAddr.SelectedIndex == 0 ? "(down)" : "(up)") : "") + ".jpg";
                // The image is copied into a new Bitmap inside the using blocks, so the file and
                // the stream are released before the form gets the image.
                using (FileStream fs = File.OpenRead(filePath))
                {
                    using (Image source = Image.FromStream(fs))
                    {
                        image = new Bitmap(source);
                    }
                    fs.Close();
                }
                form.Config(image);
                form.Show();
                sensorForm = form;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnHelperClick >> ERROR>{0:s}", ex.Message);
            }
        }

        private void InitBroderDisplayEffects()
        {
            try
            {
                // The previous guard value is restored afterwards, so a call from Config leaves
                // the guard on.
                bool wasUpdating = updating;
                updating = true;

                borderEffectsCmb.Items.Clear();
                int cmdValue = 0;
                string effectName = "";
                // Items follow the dictionary's enumeration order and hold translated names; the
                // effect index is later recovered from the name by lookup.
                foreach (KeyValuePair<int, string> dic in GobalData.BorderDisplayEffects)
                {
                    cmdValue = dic.Key;
                    effectName = GobalData.allcatalog.GetString(dic.Value);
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
        /// Both the speed and size lists hold the numbers 1 to 8, so a position plus 1 gives the
        /// value.
        /// </summary>
        private void InitBroderSpeed()
        {
            borderSpeedCmb.Items.Clear();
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

        private void InitBorderStyle()
        {
            try
            {
                // Both lists are cleared together, so image i stays paired with style i.
                borderStyleCmb.Items.Clear();
                imageList.Images.Clear();
                int count = GobalData.MainForm.LeftView.treePanelView.BroderStrs.Count;
                // Style names and preview images are paired by index, so BroderImages must have at
                // least as many entries as BroderStrs.
                for (int i = 0; i < count; i++)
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
    }
}
