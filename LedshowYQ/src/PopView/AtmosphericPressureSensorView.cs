/*
 * Edits one pressure sensor area of a program on an LED screen and keeps its live preview in step.
 * Config copies a SensorNode's SensorType and the screen's settings into the controls, then finds
 * or creates the border unit linked to that sensor; while it runs, the shared updating flag keeps
 * the change handlers from acting. Afterwards most control events go through OnControllerChanged
 * to SaveToSensorType, which writes the controls back into the model, rebuilds the sensor area
 * struct and hands it to LedScreen by pointer. Position, border and transparency edits call
 * LedScreen directly instead. Config must run before any handler, because the handlers read
 * sensorType, screenInfo and selectBroderUnit.
 */
using CCWin;
using GNU.Gettext.WinForms;
using Alrerel.Utils;
using Alrerel.Utils.Helper;
using Alrerel.Xml;
using LedshowYQ.Utils;
using YBUIDesignControl_v2.YBColorComBox;
using log4net;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Alrerel.DynamicallyPre;
using LedshowYQ.Model;
using LedshowYQ.UtilsView;
using LedshowYQ.Preview;
using LedshowYQ.Preview.ColorComBox;
using Ledshow.Controller;
namespace LedshowYQ.PopView
{
    /// <summary>
    /// 气压传感器
    /// </summary>
    public class AtmosphericPressureSensorView : UserControl
    {
        /// <summary>
        /// 日志对象
        /// </summary>
        static readonly ILog logger = LogManager.GetLogger(typeof(AtmosphericPressureSensorView));
        #region 设计器生成的代码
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
        private System.Windows.Forms.TextBox tbUnitCofficient;
        private System.Windows.Forms.Label labUnitCoefficient;
        /// <summary>
        /// These four controls are internal rather than private, so other code in the same assembly
        /// can read or set them directly; a value set that way still raises the control's change
        /// handler.
        /// </summary>
        internal System.Windows.Forms.NumericUpDown numUpDownH;
        internal System.Windows.Forms.NumericUpDown numUpDownW;
        internal System.Windows.Forms.TextBox tbSensorCustomText;
        internal System.Windows.Forms.NumericUpDown numUpDownFontSize;
        private LedshowYQ.Preview.ColorComBox.ColorCombox colorComboBoxNormal;
        private LedshowYQ.Preview.ColorComBox.ColorCombox colorComboBoxThreshold;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox borderStyleCmb;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.GroupBox borderGroupBox;
        private System.Windows.Forms.CheckBox borderCheckBox;
        private CCWin.SkinControl.SkinComboBox comboBoxFont;
        private CCWin.SkinControl.SkinComboBox comboBoxSensorUnit;
        private CCWin.SkinControl.SkinComboBox comboBoxSensorAddr;
        private CCWin.SkinControl.SkinComboBox comboBoxSensorType;
        private CCWin.SkinControl.SkinComboBox styleSizeCmb;
        private CCWin.SkinControl.SkinComboBox borderEffectsCmb;
        private CCWin.SkinControl.SkinComboBox borderSpeedCmb;
        private System.Windows.Forms.ComboBox comboBoxCondition;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.PictureBox helperPicBox;
        private System.Windows.Forms.Label shareProgramLabel;

        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Only the container's own components are released here, which are the two image lists
            // created with it in InitializeComponent; the child controls are disposed by the base
            // call through the Controls collection.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AtmosphericPressureSensorView));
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
            this.comboBoxCondition = new System.Windows.Forms.ComboBox();
            this.comboBoxSensorType = new CCWin.SkinControl.SkinComboBox();
            this.comboBoxSensorAddr = new CCWin.SkinControl.SkinComboBox();
            this.comboBoxSensorUnit = new CCWin.SkinControl.SkinComboBox();
            this.comboBoxFont = new CCWin.SkinControl.SkinComboBox();
            this.colorComboBoxNormal = new LedshowYQ.Preview.ColorComBox.ColorCombox();
            this.colorComboBoxThreshold = new LedshowYQ.Preview.ColorComBox.ColorCombox();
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
            this.numUpDownH.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.numUpDownH.Name = "numUpDownH";
            this.numUpDownH.Size = new System.Drawing.Size(56, 25);
            this.numUpDownH.TabIndex = 2;
            this.numUpDownH.ValueChanged += OnLocationSizeChanged;
            // 
            // numUpDownY
            // 
            this.numUpDownY.Location = new System.Drawing.Point(63, 89);
            this.numUpDownY.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.numUpDownY.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.numUpDownY.Name = "numUpDownY";
            this.numUpDownY.Size = new System.Drawing.Size(56, 25);
            this.numUpDownY.TabIndex = 2;
            this.numUpDownY.ValueChanged += OnLocationSizeChanged;
            // 
            // numUpDownW
            // 
            this.numUpDownW.Location = new System.Drawing.Point(3, 140);
            this.numUpDownW.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.numUpDownW.Name = "numUpDownW";
            this.numUpDownW.Size = new System.Drawing.Size(56, 25);
            this.numUpDownW.TabIndex = 2;
            this.numUpDownW.ValueChanged += OnLocationSizeChanged;
            // 
            // numUpDownX
            // 
            this.numUpDownX.Location = new System.Drawing.Point(3, 89);
            this.numUpDownX.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.numUpDownX.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.numUpDownX.Name = "numUpDownX";
            this.numUpDownX.Size = new System.Drawing.Size(56, 25);
            this.numUpDownX.TabIndex = 2;
            this.numUpDownX.ValueChanged += OnLocationSizeChanged;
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
            this.txtBoxName.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtBoxName.Name = "txtBoxName";
            this.txtBoxName.Size = new System.Drawing.Size(116, 25);
            this.txtBoxName.TabIndex = 1;
            this.txtBoxName.TextChanged += OnNameTextChange;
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
            // numUpDownLimitValue
            // 
            this.numUpDownLimitValue.Location = new System.Drawing.Point(103, 140);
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
            this.numUpDownLimitValue.ValueChanged += OnControllerChanged;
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
            this.btnUnderline.Click += btnUnderline_Click;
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
            this.btnItalic.Click += btnItalic_Click;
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
            this.btnBold.Click += btnBold_Click;
            // 
            // tbSensorCustomText
            // 
            this.tbSensorCustomText.Location = new System.Drawing.Point(6, 89);
            this.tbSensorCustomText.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tbSensorCustomText.Name = "tbSensorCustomText";
            this.tbSensorCustomText.Size = new System.Drawing.Size(214, 25);
            this.tbSensorCustomText.TabIndex = 5;
            this.tbSensorCustomText.TextChanged += OnControllerChanged;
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
            this.chkBoxCustomText.CheckedChanged += OnControllerChanged;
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
            this.numUpDownFontSize.ValueChanged += OnControllerChanged;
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
            this.gbox_temperature_sensor.Controls.Add(this.comboBoxSensorUnit);
            this.gbox_temperature_sensor.Controls.Add(this.comboBoxFont);
            this.gbox_temperature_sensor.Controls.Add(this.colorComboBoxNormal);
            this.gbox_temperature_sensor.Controls.Add(this.btnUnderline);
            this.gbox_temperature_sensor.Controls.Add(this.colorComboBoxThreshold);
            this.gbox_temperature_sensor.Controls.Add(this.tbUnitCofficient);
            this.gbox_temperature_sensor.Controls.Add(this.numUpDownLimitValue);
            this.gbox_temperature_sensor.Controls.Add(this.btnItalic);
            this.gbox_temperature_sensor.Controls.Add(this.labAlarm);
            this.gbox_temperature_sensor.Controls.Add(this.labUnitCoefficient);
            this.gbox_temperature_sensor.Controls.Add(this.btnBold);
            this.gbox_temperature_sensor.Controls.Add(this.numUpDownDecimalPlaces);
            this.gbox_temperature_sensor.Controls.Add(this.labNormal);
            this.gbox_temperature_sensor.Controls.Add(this.numUpDownFontSize);
            this.gbox_temperature_sensor.Controls.Add(this.tbSensorCustomText);
            this.gbox_temperature_sensor.Controls.Add(this.numUpDownCorrection);
            this.gbox_temperature_sensor.Controls.Add(this.label_temperature_font);
            this.gbox_temperature_sensor.Controls.Add(this.labCorrection);
            this.gbox_temperature_sensor.Controls.Add(this.labTemperatureUnit);
            this.gbox_temperature_sensor.Controls.Add(this.labSensorAddr);
            this.gbox_temperature_sensor.Controls.Add(this.labSensorType);
            this.gbox_temperature_sensor.Controls.Add(this.labMode);
            this.gbox_temperature_sensor.Controls.Add(this.chkBoxCustomText);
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
            this.helperPicBox.TabIndex = 71;
            this.helperPicBox.TabStop = false;
            this.helperPicBox.Click += OnHelperClick;
            // 
            // comboBoxCondition
            // 
            this.comboBoxCondition.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboBoxCondition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCondition.FormattingEnabled = true;
            this.comboBoxCondition.Location = new System.Drawing.Point(47, 139);
            this.comboBoxCondition.Name = "comboBoxCondition";
            this.comboBoxCondition.Size = new System.Drawing.Size(51, 26);
            this.comboBoxCondition.TabIndex = 70;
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
            this.comboBoxSensorType.TabIndex = 69;
            this.comboBoxSensorType.WaterText = "";
            this.comboBoxSensorType.SelectedIndexChanged += new System.EventHandler(this.OnSensorTypeSelectedChange);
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
            this.comboBoxSensorAddr.TabIndex = 68;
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
            this.comboBoxSensorUnit.TabIndex = 67;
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
            this.comboBoxFont.Location = new System.Drawing.Point(225, 89);
            this.comboBoxFont.Name = "comboBoxFont";
            this.comboBoxFont.Size = new System.Drawing.Size(134, 26);
            this.comboBoxFont.TabIndex = 66;
            this.comboBoxFont.WaterText = "";
            this.comboBoxFont.SelectedIndexChanged += new System.EventHandler(this.OnControllerChanged);
            // 
            // colorComboBoxNormal
            // 
            this.colorComboBoxNormal.BackColor = System.Drawing.Color.Black;
            this.colorComboBoxNormal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorComboBoxNormal.Location = new System.Drawing.Point(6, 140);
            this.colorComboBoxNormal.Margin = new System.Windows.Forms.Padding(3, 10, 3, 10);
            this.colorComboBoxNormal.Name = "colorComboBoxNormal";
            this.colorComboBoxNormal.SelectColor = System.Drawing.Color.Black;
            this.colorComboBoxNormal.Size = new System.Drawing.Size(36, 21);
            this.colorComboBoxNormal.TabIndex = 64;
            this.colorComboBoxNormal.Click += this.OnColorChange;
            // 
            // colorComboBoxThreshold
            // 
            this.colorComboBoxThreshold.BackColor = System.Drawing.Color.Black;
            this.colorComboBoxThreshold.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorComboBoxThreshold.Location = new System.Drawing.Point(157, 140);
            this.colorComboBoxThreshold.Margin = new System.Windows.Forms.Padding(3, 10, 3, 10);
            this.colorComboBoxThreshold.Name = "colorComboBoxThreshold";
            this.colorComboBoxThreshold.SelectColor = System.Drawing.Color.Black;
            this.colorComboBoxThreshold.Size = new System.Drawing.Size(36, 21);
            this.colorComboBoxThreshold.TabIndex = 65;
            this.colorComboBoxThreshold.Click += this.OnColorChange;
            // 
            // tbUnitCofficient
            // 
            this.tbUnitCofficient.Location = new System.Drawing.Point(440, 37);
            this.tbUnitCofficient.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tbUnitCofficient.MaxLength = 32;
            this.tbUnitCofficient.Name = "tbUnitCofficient";
            this.tbUnitCofficient.Size = new System.Drawing.Size(85, 25);
            this.tbUnitCofficient.TabIndex = 12;
            this.tbUnitCofficient.TextChanged += OnControllerChanged;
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
            this.numUpDownDecimalPlaces.ValueChanged += OnDecimalPlacesChanged;
            // 
            // numUpDownCorrection
            // 
            this.numUpDownCorrection.Location = new System.Drawing.Point(365, 38);
            this.numUpDownCorrection.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.numUpDownCorrection.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.numUpDownCorrection.Minimum = new decimal(new int[] {
            99999,
            0,
            0,
            -2147483648});
            this.numUpDownCorrection.Name = "numUpDownCorrection";
            this.numUpDownCorrection.Size = new System.Drawing.Size(69, 25);
            this.numUpDownCorrection.TabIndex = 2;
            this.numUpDownCorrection.ValueChanged += OnControllerChanged;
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
            this.borderGroupBox.Controls.Add(this.borderEffectsCmb);
            this.borderGroupBox.Controls.Add(this.borderStyleCmb);
            this.borderGroupBox.Controls.Add(this.label3);
            this.borderGroupBox.Controls.Add(this.borderCheckBox);
            this.borderGroupBox.Controls.Add(this.label2);
            this.borderGroupBox.Location = new System.Drawing.Point(660, -3);
            this.borderGroupBox.Name = "borderGroupBox";
            this.borderGroupBox.Size = new System.Drawing.Size(151, 168);
            this.borderGroupBox.TabIndex = 45;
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
            this.styleSizeCmb.TabIndex = 70;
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
            this.borderSpeedCmb.TabIndex = 71;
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
            this.borderEffectsCmb.Location = new System.Drawing.Point(6, 89);
            this.borderEffectsCmb.Name = "borderEffectsCmb";
            this.borderEffectsCmb.Size = new System.Drawing.Size(139, 26);
            this.borderEffectsCmb.TabIndex = 70;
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
            this.shareProgramLabel.TabIndex = 46;
            this.shareProgramLabel.Visible = false;
            // 
            // AtmosphericPressureSensorView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.shareProgramLabel);
            this.Controls.Add(this.borderGroupBox);
            this.Controls.Add(this.gbox_temperature_sensor);
            this.Controls.Add(this.groupBoxLocation);
            this.Font = new System.Drawing.Font("微软雅黑", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "AtmosphericPressureSensorView";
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
        #region 变量
        /// <summary>
        /// Shared by every Revert and Localize call in this class: Localize records control
        /// properties in it, and Revert uses those records to put the text back before another
        /// catalog is applied.
        /// </summary>
        private ObjectPropertiesStore store = new ObjectPropertiesStore();
        /// <summary>
        /// 树操作视图
        /// </summary>
        public TreePanelView treePanelView = null;
        /// <summary>
        /// 传感节点
        /// </summary>
        private SensorNode sensorNode = null;
        /// <summary>
        /// 传感器类型
        /// </summary>
        private SensorType sensorType = null;
        /// <summary>
        /// 屏幕信息
        /// </summary>
        private ScreenNode screenInfo = null;
        /// <summary>
        /// 程序信息
        /// </summary>
        private ProgramInfoNode pin = null;
        /// <summary>
        /// 边框节点
        /// </summary>
        private BroderNode broderNode = null;
        /// <summary>
        /// 选择的边框
        /// </summary>
        private BroderUnitType selectBroderUnit = null;
        /// <summary>
        /// 更新中
        /// </summary>
        private bool updating = false;
        /// <summary>
        /// 字体加粗
        /// </summary>
        private bool fontBold = false;
        /// <summary>
        /// 字体倾斜
        /// </summary>
        private bool fontItalic = false;
        /// <summary>
        /// 字体下划线
        /// </summary>
        private bool fontUnderLine = false;
        /// <summary>
        /// 传感器局部结构体
        /// </summary>
        private LedAreaInfo.SensorAreaData sensorArea;
        /// <summary>
        /// 传感器帮助窗口
        /// </summary>
        private SensorForm sensorForm = null;
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public AtmosphericPressureSensorView(TreePanelView treePanelView)
        {
            try
            {
                // The controls are built first, because the Localizer calls below walk this
                // control tree and need it in place.
                InitializeComponent();
                // The controls are first localised with the English culture and then with the
                // current language, so that Revert restores English text before the target catalog
                // is applied.
                Thread.CurrentThread.CurrentUICulture =
                new System.Globalization.CultureInfo("en");
                Localizer.Revert(this, store);
                Localizer.Localize(this, GobalData.allcatalog, store);
                Thread.CurrentThread.CurrentUICulture =
                     new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                Localizer.Revert(this, store);
                Localizer.Localize(this, GobalData.allcatalog, store);
                // Kept for SaveToSensorType, which compares its SelectedPropView with this panel
                // before saving anything.
                this.treePanelView = treePanelView;
                // Left set at the end of construction: the handlers stay silent until Config has
                // loaded a sensor and cleared the flag.
                updating = true;
                // The border style list is filled from the main form's tree view and
                // GobalData.BroderImages, so the main form has to exist before this panel is
                // built.
                InitBorderStyle();
                InitBroderSpeed();
                // The threshold condition list is filled only here; Config never rebuilds it, so
                // its two entries stay fixed for the panel's lifetime.
                YB_Init_GeneralSensor_Threshold();
                updating = true;
            }
            catch (Exception ex)
            {
                // Set on failure too, so a half-built panel stays silent until Config clears the
                // flag.
                updating = true;
                logger.ErrorFormat("AtmosphericPressureSensorView >> ERROR>{0:s}", ex.Message);
            }
        }
        #endregion

        #region 加载传感器属性
        /// <summary>
        /// 将传感器属性加载到界面
        /// </summary>
        public void Config(SensorNode node, ScreenNode screenInfo)
        {
            try
            {
                // Every control assignment below raises its change handler, so this flag must stay
                // set until the model has been fully loaded into the controls, or the handlers
                // would write half-loaded values back into it.
                updating = true;
                try
                {
                    // Re-applying the current language on every load lets the panel pick up a
                    // language change made after it was built; the thread's UI culture stays set
                    // to that language afterwards.
                    Thread.CurrentThread.CurrentUICulture =
                         new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                    Localizer.Revert(this, store);
                    Localizer.Localize(this, GobalData.allcatalog, store);
                }
                catch (Exception ex)
                {
                    // A localisation failure is only logged, so the model still loads with
                    // whatever text the controls already hold.
                    logger.ErrorFormat("Config >> ERROR>{0:s}", ex.Message);
                }
                // A fresh node is used for each sensor loaded; the search further
                // down replaces it when the program already has one linked to this sensor.
                broderNode = null;
                if (broderNode == null)
                {
                    broderNode = new BroderNode();
                }
                this.sensorNode = node;
                // SensorType is a reference type here, so writes through sensorType change the
                // node's object directly; SaveToSensorType also assigns it back to the node
                // explicitly.
                this.sensorType = node.Obj;
                this.screenInfo = screenInfo;
                // The sensor node's parent is assumed to be a program node; another parent type
                // makes this cast throw, and the outer catch then leaves the panel part-filled.
                this.pin = (ProgramInfoNode)sensorNode.Parent;
                // Only protocol 2 screens show the border group and the help picture.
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
                updating = true;
                // The lists are rebuilt before any SelectedIndex is assigned below; clearing them
                // drops the previous sensor's selection, so each index set afterwards picks from
                // the new items.
                this.YB_Init_GeneralSensor_SensorType(screenInfo.Obj.device_type);
                YB_Init_GeneralSensor_GeneralUnit();
                InitBroderDisplayEffects();
                InitSensorFontName();
                // This runs after sensorType is assigned, because the address list only gets its
                // device-specific entries when sensorType is set.
                YB_Init_GeneralSensor_SensorAddress(screenInfo.Obj.device_type);
                // The spinner limits follow the screen size, so assigning the stored position or
                // size afterwards cannot go past the screen.
                numUpDownX.Maximum = screenInfo.Obj.w;
                numUpDownY.Maximum = screenInfo.Obj.h;
                numUpDownW.Maximum = screenInfo.Obj.w;
                numUpDownH.Maximum = screenInfo.Obj.h;
                // A stored area that would extend past the screen edge is reset to span the full
                // screen width or height along that axis before the spinners are filled.
                if (sensorType.x + sensorType.w > screenInfo.Obj.w)
                {
                    // For example, on a screen 128 wide a stored x of 100 with w 40 ends at 140,
                    // so x becomes 0 and w becomes 128; the height check below works the same way.
                    sensorType.x = 0;
                    sensorType.w = screenInfo.Obj.w;
                }
                if (sensorType.y + sensorType.h > screenInfo.Obj.h)
                {
                    sensorType.y = 0;
                    sensorType.h = screenInfo.Obj.h;
                }
                // The middle view is told to hide video and to show picture content, with this
                // panel passed along for the latter.
                GobalData.MainForm.MiddleView.OnIsShowVideo(false, null);
                GobalData.MainForm.MiddleView.OnIsShowPictrue(true, this);
                // An unshared program gets an empty string, which also clears any lock message a
                // previously loaded sensor left in the status bar.
                shareProgramLabel.Text = pin.Obj.program_share ? GobalData.allcatalog.GetString("The program sharing has been locked, for editing,Please right click to cancel sharing") : "";
                GobalData.MainForm.statusInfoLabel.Text = shareProgramLabel.Text;
                // A shared program is locked, so the whole panel is disabled and the lock message
                // is shown in the status bar.
                this.Enabled = !pin.Obj.program_share;
                updating = true;
                // Most assignments below raise change handlers that return at once while updating
                // is set; the name box's handler has no such check and relabels the selected tree
                // node.
                txtBoxName.Text = sensorType.name;
                numUpDownX.Value = sensorType.x;
                numUpDownY.Value = sensorType.y;
                numUpDownW.Value = sensorType.w;
                numUpDownH.Value = sensorType.h;
                // dispaly_fixed_text is stored as a number and goes through its string form to
                // become the checkbox state.
                chkBoxCustomText.Checked = FormPublicMethod.OnConvertStringToBool(Convert.ToString(sensorType.dispaly_fixed_text));
                tbSensorCustomText.Text = sensorType.fixed_text;
                // Colours are stored as strings and converted here; SaveToSensorType turns them
                // back into strings with GlobalHelper.OnConvertColorToString.
                colorComboBoxNormal.SelectColor = GlobalHelper.OnConvertStringToColor(sensorType.normal_color);
                SystemFontsInfo font = FormPublicMethod.OnGetSystemPathForFontName(sensorType.font);//根据字体名获取路径
                comboBoxFont.SelectedItem = font;
                // The font list was just rebuilt, so when the stored font is not among its items
                // nothing is selected and the first font is used instead.
                if (comboBoxFont.SelectedIndex < 0)
                    comboBoxFont.SelectedIndex = 0;
                numUpDownFontSize.Value = sensorType.font_size;
                // Bold, italic and underline live in fields rather than in the buttons, which only
                // show them through their FlatStyle; UpdateFontBtnFlatStyle applies that look
                // further down.
                fontBold = FormPublicMethod.OnConvertInt32ToBool(sensorType.font_bold);
                fontItalic = FormPublicMethod.OnConvertInt32ToBool(sensorType.font_italic);
                fontUnderLine = FormPublicMethod.OnConvertInt32ToBool(sensorType.font_underline);
                // The type list has one entry, or two for the three device types handled in
                // YB_Init_GeneralSensor_SensorType, so a stored type of 1 only has an item to
                // select on those devices.
                comboBoxSensorType.SelectedIndex = sensorType.sensor_type;
                // The port is stored as its displayed text rather than as an index, so this only
                // matches when the rebuilt list holds the same text.
                comboBoxSensorAddr.SelectedItem = sensorType.sensorAddrType;
                if (comboBoxSensorAddr.SelectedIndex < 0)
                {
                    // Used when the stored port name is not in the list, for example after a
                    // language change; the two known "down" names pick index 0 and any other name
                    // picks index 1 when the list has a second entry.
                    comboBoxSensorAddr.SelectedIndex = sensorType.sensorAddrType.Equals("USB转485（下）") || sensorType.sensorAddrType.Equals("USB-RS485(Down/1)") ? 0 : (comboBoxSensorAddr.Items.Count > 1 ? 1 : 0);
                }
                // The panel is reused across sensors and protocol 2 lowers this limit to 1 further
                // down, so it is raised back to 4 before the stored precision is assigned.
                this.numUpDownDecimalPlaces.Maximum = new decimal(4);
                numUpDownDecimalPlaces.Value = sensorType.significantDigits;
                // The correction spinner's decimals and step are set further down per protocol;
                // only its value is assigned here.
                numUpDownCorrection.Value = (decimal)sensorType.correction;
                // The coefficient is edited as free text of up to 32 characters; SaveToSensorType
                // parses it back into a float.
                this.tbUnitCofficient.Text = Convert.ToString(sensorType.unitCoefficient);
                // thresh_mode is a list index: 0 selects ">" and 1 selects "<", the order in which
                // YB_Init_GeneralSensor_Threshold adds them.
                comboBoxCondition.SelectedIndex = sensorType.thresh_mode;
                colorComboBoxThreshold.SelectColor = GlobalHelper.OnConvertStringToColor(sensorType.threshold_color);
                numUpDownLimitValue.Value = sensorType.thresh;
                // The stored transparency is handed to the middle view here; OnAlphaChange is the
                // path that writes a new value back into the model.
                GobalData.MainForm.MiddleView.AlphaValue = sensorType.transparency;

                // Besides setting the look of the three format buttons, this enables or disables
                // the custom text box to match the checkbox just loaded.
                UpdateFontBtnFlatStyle();
                double increment;
                if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    // Under protocol 2 list index 0 ("kpa") means showUnit 1 and index 1 ("None")
                    // means showUnit 0; SaveToSensorType applies the reverse mapping.
                    if (sensorType.showUnit == 1)
                        comboBoxSensorUnit.SelectedIndex = 0;
                    else
                        comboBoxSensorUnit.SelectedIndex = 1;
                    labCorrection.Text = GobalData.allcatalog.GetString("Correction");
                    this.numUpDownCorrection.DecimalPlaces = (int)this.numUpDownDecimalPlaces.Value;
                    // The correction spinner steps by one unit of the last shown decimal, for
                    // example precision 1 gives 1 / 10^1 = 0.1 per click and precision 0 gives 1.
                    increment = 1.0 / Math.Pow(10.0, (double)this.numUpDownDecimalPlaces.Value);
                    this.numUpDownCorrection.Increment = (decimal)increment;
                    // The unit coefficient only applies outside protocol 2, so its box and label
                    // are hidden here and shown again in the other branch.
                    tbUnitCofficient.Visible = false;
                    labUnitCoefficient.Visible = false;
                    // Protocol 2 allows precision 0 or 1 only. This Maximum is set after the
                    // precision Value was assigned above, so it clamps any larger stored value
                    // before it is read back.
                    this.numUpDownDecimalPlaces.Maximum = new decimal(1);
                }
                else
                {
                    // Under other protocols a stored showUnit of 0 selects index 1, and any other
                    // value falls back to index 0.
                    if (sensorType.showUnit == 0)
                        comboBoxSensorUnit.SelectedIndex = 1;
                    else
                        comboBoxSensorUnit.SelectedIndex = 0;
                    // Outside protocol 2 the same spinner is labelled as a correction factor and
                    // is edited in whole steps of 1.
                    labCorrection.Text = GobalData.allcatalog.GetString("correction factor");
                    this.numUpDownCorrection.DecimalPlaces = 0;
                    this.numUpDownCorrection.Increment = new decimal(1);
                    tbUnitCofficient.Visible = true;
                    labUnitCoefficient.Visible = true;
                    this.numUpDownDecimalPlaces.Maximum = new decimal(4);
                }
                // Read back from the controls rather than copied from the model: assigning a Value
                // is clamped to the control's Minimum and Maximum, so under protocol 2 a stored
                // precision above 1 is saved as 1.
                sensorType.significantDigits = (int)numUpDownDecimalPlaces.Value;
                sensorType.correction = (float)numUpDownCorrection.Value;
                // Like the custom text flag, the border flag goes through its string form to
                // become the checkbox state.
                borderCheckBox.Checked = FormPublicMethod.OnConvertStringToBool(sensorType.broder_enable.ToString());
                // All four border lists follow the checkbox; the speed list may be disabled again
                // below for effects that ignore speed.
                borderStyleCmb.Enabled = borderCheckBox.Checked;
                styleSizeCmb.Enabled = borderCheckBox.Checked;
                borderSpeedCmb.Enabled = borderCheckBox.Checked;
                borderEffectsCmb.Enabled = borderCheckBox.Checked;
                // The first BroderNode among the program's children whose association_panel equals
                // the sensor's unique_identifier becomes the border node; with no match, the fresh
                // node created at the top of Config is kept.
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
                // broderNode cannot be null at this point, so the choice rests on whether it
                // already holds a border unit.
                if ((broderNode != null) && (broderNode.Obj.broder_unit != null) && (broderNode.Obj.broder_unit.Count > 0))
                {
                    // Only the first unit of the border node is edited by this panel; any further
                    // units are left untouched.
                    selectBroderUnit = (BroderUnitType)broderNode.Obj.broder_unit[0];
                    // The style name comes from the stored image path: for example a file named
                    // M3.jpg gives M3, and with the M removed it selects style "3".
                    string borderStyleName = Path.GetFileNameWithoutExtension(selectBroderUnit.file_path);
                    borderStyleCmb.SelectedItem = borderStyleName.Replace("M", "");
                    string effectName = "";
                    if (selectBroderUnit.flicker_grade != 0)
                    {
                        // When flicker is on, stored effects 0x3e, 0x3f and 0x40 are shown under
                        // the effect names of 0x41, 0x42 and 0x43; the change handler and the
                        // default-unit branch map the other way when storing.
                        if (selectBroderUnit.display_effects == 0x3e)
                        {
                            effectName = UtiltsHelper.OnDisplayEffectIndexGetEffectName(0x41, 3);
                        }
                        else if (selectBroderUnit.display_effects == 0x3f)
                        {
                            effectName = UtiltsHelper.OnDisplayEffectIndexGetEffectName(0x42, 3);
                        }
                        else if (selectBroderUnit.display_effects == 0x40)
                        {
                            effectName = UtiltsHelper.OnDisplayEffectIndexGetEffectName(0x43, 3);
                        }
                        else
                        {
                            effectName = UtiltsHelper.OnDisplayEffectIndexGetEffectName(selectBroderUnit.display_effects, 3);
                        }
                    }
                    else
                    {
                        effectName = UtiltsHelper.OnDisplayEffectIndexGetEffectName(selectBroderUnit.display_effects, 3);
                    }
                    // Effect names are translated before the lookup, so the selected item matches
                    // the list built by InitBroderDisplayEffects, which also holds translated
                    // names.
                    this.borderEffectsCmb.SelectedItem = GobalData.allcatalog.GetString(effectName);
                    // Speed and width are stored from 1 while list indexes start at 0, so a stored
                    // speed of 5 selects index 4.
                    this.borderSpeedCmb.SelectedIndex = selectBroderUnit.display_speed - 1;
                    this.styleSizeCmb.SelectedIndex = selectBroderUnit.border_w - 1;
                    // A texture width of zero or less is replaced by 0x40, the same width the
                    // border bitmap is scaled to.
                    selectBroderUnit.texture_w = (selectBroderUnit.texture_w <= 0) ? 0x40 : selectBroderUnit.texture_w;
                    // This points at the unscaled style image; the scaled copy that the preview
                    // uses lives under the convert folder.
                    string borderFilePath = AppDomain.CurrentDomain.BaseDirectory + @"image\border\M" + this.borderStyleCmb.Text;
                    // Styles after index 15, except the last item, only come in width 8, so the
                    // width list is locked to index 7 and the unit's width is forced to 8 to
                    // match.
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
                    if (this.borderCheckBox.Checked)
                    {
                        // Effects 0x3e and 0x41 ignore speed, so the speed list stays disabled for
                        // them while the border is on.
                        if ((selectBroderUnit.display_effects == 0x3e) || selectBroderUnit.display_effects == 0x41)
                        {
                            this.borderSpeedCmb.Enabled = false;
                        }
                        else
                        {
                            this.borderSpeedCmb.Enabled = true;
                        }
                    }
                    // The scaled border bitmap is cached on disk under a style-and-width key, for
                    // example style "3" at width 4 becomes "M3_4", and is only generated when that
                    // file is missing.
                    string key = this.borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                    if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\M" + key))
                    {
                        // The stored style image is scaled to 64 pixels wide and border_w pixels
                        // high before the preview uses it.
                        Bitmap bmp = FormPublicMethod.OnConvertPicture(borderFilePath, new Size(0x40, selectBroderUnit.border_w), 0);
                        // The backslashes in the built path are turned into the platform's
                        // separator before saving.
                        bmp.Save((AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\M" + key).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                        // The bitmap is only needed to write the file, so it is disposed right
                        // after saving.
                        bmp.Dispose();
                        bmp = null;
                    }
                    // The preview is pointed at the cached scaled file for this style and width.
                    LedScreen.SetBolder(this.screenInfo.DisplayKey, AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\M" + key, "");
                }
                else
                {
                    // No border unit is associated with this sensor yet, so a default one is
                    // created from fixed list positions, attached to the border node and
                    // registered with the preview.
                    BroderUnitType tempBroderUnit = new BroderUnitType();
                    // The defaults are style index 0, effect index 2, speed index 4 and width
                    // index 3, which give a stored speed of 5 and a border width of 4 below.
                    this.borderStyleCmb.SelectedIndex = 0;
                    this.borderEffectsCmb.SelectedIndex = 2;
                    this.borderSpeedCmb.SelectedIndex = 4;
                    this.styleSizeCmb.SelectedIndex = 3;
                    string borderFilePath = AppDomain.CurrentDomain.BaseDirectory + @"image\border\M" + this.borderStyleCmb.Text;
                    // The effect index is looked up from the translated effect name; every effect
                    // lookup in this class passes the same table argument 3.
                    int effectIndex = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.borderEffectsCmb.SelectedItem.ToString(), 3);
                    tempBroderUnit.border_w = this.styleSizeCmb.SelectedIndex + 1;
                    // Each new border unit gets its own GUID as its identifier.
                    tempBroderUnit.unique_identifier = GlobalHelper.OnCreateGuid();
                    // Effects 0x41 to 0x43 are stored as 0x3e to 0x40; the flicker grade set below
                    // is what lets Config tell the two groups apart when it maps them back.
                    if (effectIndex == 0x41)
                    {
                        tempBroderUnit.display_effects = 0x3e;
                    }
                    else if (effectIndex == 0x42)
                    {
                        tempBroderUnit.display_effects = 0x3f;
                    }
                    else if (effectIndex == 0x43)
                    {
                        tempBroderUnit.display_effects = 0x40;
                    }
                    else
                    {
                        tempBroderUnit.display_effects = effectIndex;
                    }
                    tempBroderUnit.display_speed = this.borderSpeedCmb.SelectedIndex + 1;
                    tempBroderUnit.duration = 5;
                    tempBroderUnit.file_path = borderFilePath;
                    tempBroderUnit.flickerfile_path = "";
                    tempBroderUnit.texture_w = 0x40;
                    // The flicker grade is 0 for effects 0x3e to 0x40 and 4 for all others, the
                    // same rule used when the effect is changed.
                    if (((effectIndex == 0x3e) || (effectIndex == 0x3f)) || (effectIndex == 0x40))
                    {
                        tempBroderUnit.flicker_grade = 0;
                    }
                    else
                    {
                        tempBroderUnit.flicker_grade = 4;
                    }
                    // The same speed rule as in the loading branch: effects 0x3e and 0x41 leave
                    // the speed list disabled while the border is on.
                    if (this.borderCheckBox.Checked)
                    {
                        if ((effectIndex == 0x3e) || effectIndex == 0x41)
                        {
                            this.borderSpeedCmb.Enabled = false;
                        }
                        else
                        {
                            this.borderSpeedCmb.Enabled = true;
                        }
                    }
                    // The unit is added to the border node chosen above and, from the next line
                    // on, is the unit every border handler edits.
                    broderNode.Obj.broder_unit.Add(tempBroderUnit);
                    selectBroderUnit = tempBroderUnit;
                    string convertedFilePath = AppDomain.CurrentDomain.BaseDirectory + @"image\border\M" + this.borderStyleCmb.Text;
                    // The cache key pairs the style text with the width, just as in the loading
                    // branch, so both branches share the same scaled files.
                    string key = this.borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                    convertedFilePath = AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\M" + key;
                    if (!File.Exists(convertedFilePath))
                    {
                        Bitmap bmp = FormPublicMethod.OnConvertPicture(borderFilePath, new Size(0x40, selectBroderUnit.border_w), 0);
                        bmp.Save(convertedFilePath.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                        bmp.Dispose();
                        bmp = null;
                    }
                    // The preview is registered with the raw effect index from the list, not the
                    // remapped stored value, the same as OnBroderEffectsChanged does.
                    int effectId = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.borderEffectsCmb.SelectedItem.ToString(), 3);
                    // The preview speed argument is the list position plus 9, so list indexes 0 to
                    // 7 map to 9 to 16.
                    LedScreen.AddBolderObj(this.screenInfo.DisplayKey, this.pin.Obj.unique_identifier, this.sensorType.unique_identifier, convertedFilePath, "", effectId, (this.borderSpeedCmb.SelectedIndex + 1) + 8, 4, this.sensorNode.Obj.broder_enable);
                }
                // Handlers are live from here on, so any edit after Config returns is saved.
                updating = false;
                // Rebuilt after updating is cleared so the cached struct reflects any values
                // Config normalised above, such as the clamped rectangle and the correction read
                // back from its control.
                this.sensorArea = UtiltsHelper.OnCreateSensorStruct(this.sensorNode, this.screenInfo.Obj.potocol_version);
                // Only these three device types offer a second sensor type, so the type selector
                // is enabled for them alone; the same list drives YB_Init_GeneralSensor_SensorType
                // and the "On board" port choice.
                if (((this.screenInfo.Obj.device_type == 0x2c58) || (this.screenInfo.Obj.device_type == 0x2d58)) || (this.screenInfo.Obj.device_type == 0x2878))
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
            catch (Exception ex)
            {
                // Cleared on failure as well, so the panel still reacts to edits even when loading
                // stopped partway.
                updating = false;
                logger.ErrorFormat("Config >> ERROR>{0:s}", ex.Message);
            }
        }
        #endregion

        #region 保存数据到绘图中的Sensor
        /// <summary>
        /// 保存数据
        /// </summary>
        private void SaveToSensorType()
        {
            // Writes every control back into sensorType and pushes the rebuilt area to the
            // preview; it is reached from OnControllerChanged, OnDecimalPlacesChanged,
            // OnColorChange and the three format buttons.
            try
            {
                // Saving is skipped while another property view is selected or the language is
                // being switched, so controls refreshed during those times do not overwrite the
                // model.
                if (!(treePanelView.SelectedPropView is AtmosphericPressureSensorView) || GobalData.IsChangeLanguage)
                    return;
                // The name is saved here as well as in OnNameTextChange; unlike that handler, this
                // also stores an empty name.
                sensorType.name = txtBoxName.Text;
                // A new position and size is only accepted when the area still fits on the screen;
                // otherwise the spinners are put back to the last accepted values.
                if ((int)numUpDownX.Value + (int)numUpDownW.Value <= screenInfo.Obj.w)
                {
                    sensorType.x = (int)numUpDownX.Value;
                    sensorType.w = (int)numUpDownW.Value;
                }
                else
                {
                    // These assignments raise OnLocationSizeChanged, because updating is clear
                    // while saving.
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
                    // Outside protocol 2, any index of 1 or more stores showUnit 0, while index 0
                    // or no selection at all (-1) stores 1.
                    if (comboBoxSensorUnit.SelectedIndex >= 1)
                    {
                        sensorType.showUnit = 0;
                    }
                    else
                    {
                        sensorType.showUnit = 1;
                    }
                }
                // The raw list index is stored as well, next to the showUnit value derived from
                // it.
                sensorType.unitType = comboBoxSensorUnit.SelectedIndex;
                // The port text itself is stored, which is what Config matches against when the
                // panel is loaded again.
                sensorType.sensorAddrType = (string)comboBoxSensorAddr.SelectedItem;
                sensorType.sensor_type = comboBoxSensorType.SelectedIndex;
                sensorType.significantDigits = (int)numUpDownDecimalPlaces.Value;
                sensorType.correction = (float)numUpDownCorrection.Value;
                float f;
                // Text that does not parse leaves f at 0, so an empty or invalid coefficient is
                // stored as 0.
                float.TryParse(tbUnitCofficient.Text, out f);
                sensorType.unitCoefficient = f;
                // The checkbox is stored as 1 or 0, the form that Config reads back through its
                // string conversion.
                sensorType.dispaly_fixed_text = chkBoxCustomText.Checked == true ? 1 : 0;
                // The custom text is kept only while the checkbox is on; turning it off leaves the
                // last saved text in the model.
                if (sensorType.dispaly_fixed_text == 1)
                {
                    // Trimmed before storing, so leading and trailing spaces typed into the box
                    // are dropped.
                    sensorType.fixed_text = this.tbSensorCustomText.Text.Trim();
                }
                sensorType.fixed_text_color = GlobalHelper.OnConvertColorToString(colorComboBoxNormal.SelectColor, "#FFFFFF");
                sensorType.normal_color = GlobalHelper.OnConvertColorToString(colorComboBoxNormal.SelectColor, "#FFFFFF");
                // The condition index and the limit come straight from the controls; the limit
                // spinner allows values from -65535 to 65535.
                sensorType.thresh_mode = comboBoxCondition.SelectedIndex;
                sensorType.thresh = (int)numUpDownLimitValue.Value;
                sensorType.threshold_color = GlobalHelper.OnConvertColorToString(colorComboBoxThreshold.SelectColor, "#FFFFFF");
                // The font's string form is stored, and Config later looks the system font up
                // again by that name.
                sensorType.font = comboBoxFont.SelectedItem.ToString();
                sensorType.font_size = (int)numUpDownFontSize.Value;
                // The font style fields become ints here, the reverse of the conversions Config
                // applies when loading.
                sensorType.font_bold = FormPublicMethod.OnConvertBoolToInt32(fontBold);
                sensorType.font_italic = FormPublicMethod.OnConvertBoolToInt32(fontItalic);
                sensorType.font_underline = FormPublicMethod.OnConvertBoolToInt32(fontUnderLine);

                // Refreshes the button look after one of the format buttons has toggled its field.
                UpdateFontBtnFlatStyle();
                // Marks the program as changed so the main form knows it has unsaved edits.
                GobalData.MainForm.programSaved = false;
                sensorNode.Obj = sensorType;
                // The struct is rebuilt from the node only after the model is updated, and the
                // screen's protocol version is passed along to build it.
                sensorArea = UtiltsHelper.OnCreateSensorStruct(sensorNode, screenInfo.Obj.potocol_version);
                // The area struct is copied into unmanaged memory so the preview can read it by
                // pointer; the block is freed right after the refresh call returns.
                int size = System.Runtime.InteropServices.Marshal.SizeOf(typeof(LedAreaInfo.SensorAreaData));
                IntPtr pStruct = System.Runtime.InteropServices.Marshal.AllocHGlobal(size);
                // fDeleteOld is false because the block was just allocated and holds no earlier
                // structure to free.
                System.Runtime.InteropServices.Marshal.StructureToPtr(sensorArea, pStruct, false);
                OnChangeRefresh(pStruct);
                System.Runtime.InteropServices.Marshal.FreeHGlobal(pStruct);
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("SaveToSensorType >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// 刷新数据
        /// </summary>
        /// <param name="ptr"></param>
        private void OnChangeRefresh(IntPtr ptr)
        {
            // The preview may adjust the area size, for example to fit the font, so the adjusted
            // width and height are written back to both the model and the spinners.
            LedScreen.ChangeSensorObj(screenInfo.DisplayKey, ptr);
            // Width and height start from the model, and the preview adjusts them in place through
            // the ref arguments.
            int width = sensorNode.Obj.w;
            int height = sensorNode.Obj.h;
            LedScreen.GetAdjustSize(screenInfo.DisplayKey, sensorNode.Obj.unique_identifier, ref width, ref height);
            // The model takes the adjusted size before the spinners do, so the handler raised by
            // the spinner assignments sees matching values.
            sensorNode.Obj.w = width;
            sensorNode.Obj.h = height;
            // Unless updating is set, these assignments raise OnLocationSizeChanged, which checks
            // the adjusted size against the screen and moves the preview.
            numUpDownW.Value = width;
            numUpDownH.Value = height;
        }
        #endregion

        #region 刷新属性栏
        /// <summary>
        /// 刷新属性栏
        /// </summary>
        public void RefreshValue()
        {
            // Marks the program unsaved before the spinners are refreshed from the model.
            GobalData.MainForm.programSaved = false;
            // Set while the spinners are refreshed, so OnLocationSizeChanged does not echo the
            // values back to the preview.
            updating = true;
            numUpDownX.Value = sensorType.x;
            numUpDownY.Value = sensorType.y;
            numUpDownW.Value = sensorType.w;
            numUpDownH.Value = sensorType.h;
            // The flag is cleared whatever it was before, so calling this in the middle of Config
            // would let Config's remaining assignments reach the handlers.
            updating = false;
        }
        #endregion

        #region 格式按键事件 
        /// <summary>
        /// 字体格式－加粗
        /// </summary>
        private void btnBold_Click(object sender, EventArgs e)
        {
            // The click handler does not check updating, so a click always flips the field; the
            // model only takes the new value if the view check in SaveToSensorType passes.
            this.fontBold = !fontBold;
            this.SaveToSensorType();
        }
        /// <summary>
        /// 字体格式－倾斜
        /// </summary>
        private void btnItalic_Click(object sender, EventArgs e)
        {
            // Same toggle-and-save pattern as bold; the button look is refreshed inside
            // SaveToSensorType.
            this.fontItalic = !fontItalic;
            this.SaveToSensorType();
        }
        /// <summary>
        /// 字体格式－下划线
        /// </summary>
        private void btnUnderline_Click(object sender, EventArgs e)
        {
            this.fontUnderLine = !fontUnderLine;
            this.SaveToSensorType();
        }
        #endregion

        #region 帮助窗口
        /// <summary>
        /// 帮助
        /// </summary>
        private void OnHelperClick(object sender, EventArgs e)
        {
            try
            {
                // The help window is placed relative to this panel and the middle view; any
                // earlier help window is closed first, so only one stays open.
                int left = 330 + this.Location.X;
                // The window top sits 100 pixels above the middle view, for example 500 - 100 =
                // 400 when the view's Y is 500.
                int top = GobalData.MainForm.MiddleView.Location.Y - 100;
                if (sensorForm != null)
                {
                    // Because the old window is closed before the new one is built, only one help
                    // window stays open, even if building the new one then fails.
                    sensorForm.Close();
                }
                SensorForm sensor = new SensorForm();
                sensor.Icon = GobalData.MainForm.Icon;
                sensor.Location = new Point(left, top);
                Image image = null;
                // The help image file name is the device name, followed by "(down)" or "(up)" when
                // more than one port is listed, then ".jpg".
                string path = GobalData.appPath + "\\image\\sensor\\atmo\\" + screenInfo.Obj.device_name
                    + (this.comboBoxSensorAddr.Items.Count > 1 ? (this.comboBoxSensorAddr.SelectedIndex == 0 ? "(down)" : "(up)") : "") + ".jpg";

                // The image is copied out of a stream that is closed right away, so the file is not
                // kept locked while the window is open.
                using (Stream stream = File.OpenRead(path))
                {
                    using (Image source = Image.FromStream(stream))
                    {
                        // new Bitmap copies the pixels, so the copy stays valid after the source
                        // image and the stream are disposed.
                        image = new Bitmap(source);
                    }
                    stream.Close();
                }
                // The copied image is handed to the window before it is shown; when the file is
                // missing, OpenRead has already thrown and the error is only logged.
                sensor.Config(image);
                sensor.Show();
                // Remembered so that the next click can close this window first.
                this.sensorForm = sensor;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnHelperClick >> ERROR>{0:s}", ex.Message);
            }

        }
        #endregion

        #region 获取系统字体
        /// <summary>
        /// 初始化显示字体
        /// </summary>
        private void InitSensorFontName()
        {
            // Cleared first so Config can call this for every sensor without duplicating fonts;
            // clearing also drops the previous selection.
            comboBoxFont.Items.Clear();
            if (GobalData.SystemFont != null && GobalData.SystemFont.Count > 0)
            {
                for (int i = 0; i < GobalData.SystemFont.Count; i++)
                {
                    // The font objects themselves are the items, which is what Config matches
                    // through SelectedItem.
                    comboBoxFont.Items.Add(GobalData.SystemFont[i]);
                }
            }
            else
            {
                // When the cached font list is empty it is filled once and the method calls itself
                // again; if the refill also comes back empty this recursion does not end.
                GobalData.SystemFont = FormPublicMethod.OnGetSystemFontName();
                InitSensorFontName();
            }
        }
        #endregion

        #region 根据传感器类型初始化
        /// <summary>
        /// 地址
        /// </summary>
        /// <param name="deviceType"></param>
        private void YB_Init_GeneralSensor_SensorAddress(int deviceType)
        {
            // Clearing drops the previous selection, so callers set SelectedIndex again after
            // this.
            this.comboBoxSensorAddr.Items.Clear();
            // The translated word for port is used only by the generic "Port 1" fallback entries.
            string port = GobalData.allcatalog.GetString("Port");
            // Device types outside this range, or with no sensor loaded, get only a generic "Port
            // 1" entry.
            if ((deviceType >= 0x2058) && (deviceType <= 0xa710))
            {
                if (this.sensorType != null)
                {
                    // These three device types, the same ones that get a second sensor type, offer
                    // only an on-board entry.
                    if (((deviceType == 0x2d58) || (deviceType == 0x2878)) || (deviceType == 0x2c58))
                    {
                        this.comboBoxSensorAddr.Items.Add(GobalData.allcatalog.GetString("On board"));
                    }
                    else if ((deviceType != 0x2158) && (deviceType != 0x2058) && (deviceType != 0x2558) && (deviceType != 0x2758))
                    {
                        // Any other type in the range, except the four listed above, gets two
                        // USB-RS485 entries, so index 0 and index 1 are the down and up ports that
                        // the help image names refer to.
                        this.comboBoxSensorAddr.Items.Add(GobalData.allcatalog.GetString("USB-RS485(Down/1)"));
                        this.comboBoxSensorAddr.Items.Add(GobalData.allcatalog.GetString("USB-RS485(Up/2)"));
                    }
                    else
                    {
                        // The four excluded types get a single RS485 entry, which is not
                        // translated.
                        this.comboBoxSensorAddr.Items.Add("RS485");
                    }
                }
                else
                {
                    this.comboBoxSensorAddr.Items.Add(port + " 1");
                }
            }
            else
            {
                this.comboBoxSensorAddr.Items.Add(port + " 1");
            }
        }
        /// <summary>
        /// 传感器类型
        /// </summary>
        /// <param name="deviceType"></param>
        private void YB_Init_GeneralSensor_SensorType(int deviceType)
        {
            this.comboBoxSensorType.Items.Clear();
            // The first entry is built from the translated PC prefix and the translated "-QX"
            // suffix, and it is added for every device type.
            String cpuStr = GobalData.allcatalog.GetString(GobalData.LoadPCPrefix) + GobalData.allcatalog.GetString("-QX");
            this.comboBoxSensorType.Items.Add(cpuStr);
            if (((deviceType == 0x2c58) || (deviceType == 0x2d58)) || (deviceType == 0x2878))
            {
                // The second entry uses the "-CSQX" suffix and exists only for these three device
                // types, so index 1 is valid only on them.
                cpuStr = GobalData.allcatalog.GetString(GobalData.LoadPCPrefix) + GobalData.allcatalog.GetString("-CSQX");
                this.comboBoxSensorType.Items.Add(cpuStr);
            }
        }
        /// <summary>
        /// 通用单位
        /// </summary>
        private void YB_Init_GeneralSensor_GeneralUnit()
        {
            this.comboBoxSensorUnit.Items.Clear();
            // "kpa" is added untranslated at index 0 and the translated "None" at index 1; Config
            // and SaveToSensorType map these indexes to showUnit.
            this.comboBoxSensorUnit.Items.Add("kpa");
            this.comboBoxSensorUnit.Items.Add(GobalData.allcatalog.GetString("None"));
        }

        /// <summary>
        /// 阀值
        /// </summary>
        private void YB_Init_GeneralSensor_Threshold()
        {
            this.comboBoxCondition.Items.Clear();
            // ">" sits at index 0 and "<" at index 1; OnTimeFlagDrawItem draws each one with the
            // image at the same index in imageList1.
            this.comboBoxCondition.Items.Add(">");
            this.comboBoxCondition.Items.Add("<");
        }
        #endregion

        #region 刷新字体格式按钮

        /// <summary>
        /// 刷新字体格式按钮
        /// </summary>
        private void UpdateFontBtnFlatStyle()
        {
            // A set style shows its button as Standard and a cleared one as Flat, so the button
            // face serves as the on/off indicator.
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
            // The custom text box can be edited only while the checkbox is on; this runs on every
            // save, so ticking the box enables it right away.
            this.tbSensorCustomText.Enabled = chkBoxCustomText.Checked;
        }
        #endregion

        #region 控件事件
        /// <summary>
        /// 当类型改变的时候所造成的改变
        /// </summary>
        private void OnSensorTypeSelectedChange(object sender, EventArgs e)
        {
            // This handler only resets the dependent lists when the user changes the type; the
            // resets themselves raise OnControllerChanged, which saves the model.
            if (updating) return;
            // Written before the lists are reset, so the saves that follow already include it.
            sensorType.physicalType = 9;
            // Rebuilding both lists clears their selection, so the indexes set below are the only
            // selections they hold.
            YB_Init_GeneralSensor_GeneralUnit();
            YB_Init_GeneralSensor_SensorAddress(screenInfo.Obj.device_type);
            // Both lists were just rebuilt and have no selection, so their first entries are
            // selected.
            comboBoxSensorAddr.SelectedIndex = 0;
            comboBoxSensorUnit.SelectedIndex = 0;
        }
        /// <summary>
        /// 位置大小被修改的事件
        /// </summary>
        private void OnLocationSizeChanged(object sender, EventArgs e)
        {
            // Skipped while loading, before Config has supplied a screen, and while the language
            // is being switched.
            if (updating || screenInfo == null || GobalData.IsChangeLanguage)
                return;
            // The same fit rule as in SaveToSensorType: for example x 100 plus w 40 on a screen
            // 128 wide is refused, and both spinners revert.
            if ((int)numUpDownX.Value + (int)numUpDownW.Value <= screenInfo.Obj.w)
            {
                sensorType.x = (int)numUpDownX.Value;
                sensorType.w = (int)numUpDownW.Value;
            }
            else
            {
                // Reverting raises this handler again for each spinner whose value actually
                // changes.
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
            // The preview takes the area as left, top, right and bottom, for example x 10 and w 50
            // give a right edge of 60.
            LedScreen.MoveObj(screenInfo.DisplayKey, sensorType.x, sensorType.y, sensorType.x + sensorType.w, sensorType.y + sensorType.h);
            // Marks the program unsaved after the preview has moved.
            GobalData.MainForm.programSaved = false;
        }

        /// <summary>
        /// 改变
        /// </summary>
        private void OnControllerChanged(object sender, EventArgs e)
        {
            // Shared by the text boxes, checkbox, spinners and lists of the sensor group; it only
            // forwards to SaveToSensorType once updating is clear.
            if (updating)
                return;
            this.SaveToSensorType();
        }
        /// <summary>
        /// 有效数位改变时修改修正数值的参数
        /// </summary>
        private void OnDecimalPlacesChanged(object sender, EventArgs e)
        {
            try
            {
                // This spinner has its own handler so that the correction's display precision
                // changes before the model is saved.
                if (updating) return;
                if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    // Under protocol 2 the correction is shown with as many decimals as the chosen
                    // precision; under other protocols it stays a whole number.
                    numUpDownCorrection.DecimalPlaces = (int)numUpDownDecimalPlaces.Value;
                    double increment = 1.0 / Math.Pow(10.0, (double)numUpDownDecimalPlaces.Value);
                    numUpDownCorrection.Increment = (decimal)increment;
                }
                else
                {
                    // Outside protocol 2 the correction stays a whole number stepped by 1,
                    // whatever precision is chosen.
                    numUpDownCorrection.DecimalPlaces = 0;
                    numUpDownCorrection.Increment = 1;
                }
                this.SaveToSensorType();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnDecimalPlacesChanged >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// 颜色控件改变
        /// </summary>
        private void OnColorChange(object sender, EventArgs e)
        {
            // Wired to the Click event of both colour boxes; the save reads whatever SelectColor
            // holds when the event is raised.
            if (updating)
                return;
            this.SaveToSensorType();
        }
        private void colorComboBoxCustomerText_ColorChanged(object sender, ColorChangeArgs e)
        {
            if (updating) return;
            this.SaveToSensorType();
        }

        private void helperPicBox_Click(object sender, EventArgs e)
        {

        }
        #endregion

        #region OnAlphaChange
        /// <summary>
        /// 刷新透明度
        /// </summary>
        internal void OnAlphaChange(int alpha)
        {
            try
            {
                // Stored in the model first, so the new percentage is kept even if the preview
                // call then throws.
                sensorType.transparency = alpha;
                // Transparency is kept as a percentage and passed to the preview as a fraction,
                // for example 80 becomes 0.8.
                LedScreen.ChangeAlpha(screenInfo.DisplayKey, (float)(sensorType.transparency / 100.0));
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnAlphaChange >> ERROR>{0:s}", ex.Message);
            }
        }
        #endregion

        #region OnNameTextChange
        /// <summary>
        /// OnNameTextChange
        /// </summary>
        private void OnNameTextChange(object sender, EventArgs e)
        {
            // An empty name is not saved, so the tree node keeps its last non-empty label.
            if (string.IsNullOrEmpty(txtBoxName.Text)) return;
            // The label written is the tree view's selected node, which is taken to be this
            // sensor's node while its panel is shown.
            sensorType.name = txtBoxName.Text;
            GobalData.MainForm.LeftView.treePanelView.programTreeView.SelectedNode.Text = sensorType.name;
        }
        #endregion OnNameTextChange


        #region 边框控件改变事件
        /// <summary>
        /// 是否彩边
        /// </summary>
        private void OnBorderChecked(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                    return;
                // Set while the spinners are refreshed below, so the size handlers do not fire in
                // between.
                updating = true;
                // All four lists follow the checkbox, and the speed list is then narrowed again
                // below.
                borderStyleCmb.Enabled = borderCheckBox.Checked;
                styleSizeCmb.Enabled = borderCheckBox.Checked;
                borderSpeedCmb.Enabled = borderCheckBox.Checked;
                borderEffectsCmb.Enabled = borderCheckBox.Checked;
                if (borderCheckBox.Checked)
                {
                    // The preview border is switched with 1 or 0, and the same value is stored in
                    // broder_enable.
                    LedScreen.EnableBolderObj(screenInfo.DisplayKey, 1);
                    sensorType.broder_enable = 1;
                    int effectID = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(borderEffectsCmb.SelectedItem.ToString(), 3);
                    // Looked up from the translated name, so speed is disabled for 0x3e and 0x41
                    // just as Config and OnBroderEffectsChanged do.
                    if (effectID == 0x3e || effectID == 0x41)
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
                // Turning the border on or off can change the area size the preview allows, so the
                // adjusted size is read back.
                int width = sensorNode.Obj.w;
                int height = sensorNode.Obj.h;
                LedScreen.GetAdjustSize(screenInfo.DisplayKey, sensorNode.Obj.unique_identifier, ref width, ref height);
                sensorNode.Obj.w = width;
                sensorNode.Obj.h = height;
                // With updating set, these assignments do not reach OnLocationSizeChanged, so the
                // preview is not moved here.
                numUpDownW.Value = width;
                numUpDownH.Value = height;
                updating = false;
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                // Cleared on failure as well, or every later change on this panel would be
                // ignored.
                updating = false;
                logger.ErrorFormat("OnBorderChecked >> ERROR>{0:s}", ex.Message);
            }
        }

        private void OnBorderStyleDrawItem(object sender, DrawItemEventArgs e)
        {
            try
            {
                Graphics g = e.Graphics;
                Rectangle rect = e.Bounds;
                // imageList holds 64 by 8 images, so the style name is drawn 64 pixels to the
                // right of the item's left edge.
                Size imageSize = this.imageList.ImageSize;
                FontDialog dialog = new FontDialog();
                Font font = dialog.Font;
                // Index -1 is raised for the empty edit area and draws nothing.
                if (e.Index >= 0)
                {
                    string text = (string)this.borderStyleCmb.Items[e.Index];
                    StringFormat format = new StringFormat();
                    format.Alignment = StringAlignment.Near;
                    // Both branches draw the same thing: the style image at the left and its name
                    // after the image width.
                    if (e.State == (DrawItemState.NoAccelerator | DrawItemState.NoFocusRect))
                    {
                        // The item's image is drawn by the same index as its name, which
                        // InitBorderStyle keeps in step.
                        this.imageList.Draw(e.Graphics, rect.Left, rect.Top, e.Index);
                        e.Graphics.DrawString(text, font, new SolidBrush(Color.Black), (float)(rect.Left + imageSize.Width), (float)rect.Top);
                        e.DrawFocusRectangle();
                    }
                    else
                    {
                        this.imageList.Draw(e.Graphics, rect.Left, rect.Top, e.Index);
                        e.Graphics.DrawString(text, font, new SolidBrush(Color.Black), (float)(rect.Left + imageSize.Width), (float)rect.Top);
                        e.DrawFocusRectangle();
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBorderStyleDrawItem >> ERROR>{0:s}", ex.Message);
            }
        }

        private void OnTimeFlagDrawItem(object sender, DrawItemEventArgs e)
        {
            try
            {
                Graphics g = e.Graphics;
                Rectangle rect = e.Bounds;
                // imageList1's size comes from its resource stream, and the condition text is
                // drawn just after that width.
                Size imageSize = this.imageList1.ImageSize;
                FontDialog dialog = new FontDialog();
                Font font = dialog.Font;
                if (e.Index >= 0)
                {
                    // The items are the ">" and "<" strings, so the cast to string holds for both.
                    string text = (string)this.comboBoxCondition.Items[e.Index];
                    StringFormat format = new StringFormat();
                    format.Alignment = StringAlignment.Near;
                    if (e.State == (DrawItemState.NoAccelerator | DrawItemState.NoFocusRect))
                    {
                        this.imageList1.Draw(e.Graphics, rect.Left, rect.Top, e.Index);
                        e.Graphics.DrawString(text, font, new SolidBrush(Color.Black), (float)(rect.Left + imageSize.Width), (float)rect.Top);
                        e.DrawFocusRectangle();
                    }
                    else
                    {
                        this.imageList1.Draw(e.Graphics, rect.Left, rect.Top, e.Index);
                        e.Graphics.DrawString(text, font, new SolidBrush(Color.Black), (float)(rect.Left + imageSize.Width), (float)rect.Top);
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
        /// 边框的样式改变 
        /// </summary>
        private void OnBroderStyleChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.updating)
                {
                    return;
                }
                // Set so that the width reset below does not run OnBroderStyleSizeChanged in
                // between; it is cleared again both on success and on failure.
                this.updating = true;
                string borderFilePath = AppDomain.CurrentDomain.BaseDirectory + @"image\border\M" + this.borderStyleCmb.Text;
                // Large styles are locked to width 8, the same rule Config applies when loading.
                if ((this.borderStyleCmb.SelectedIndex > 15) && (this.borderStyleCmb.SelectedIndex != (this.borderStyleCmb.Items.Count - 1)))
                {
                    this.styleSizeCmb.Enabled = false;
                    this.styleSizeCmb.SelectedIndex = 7;
                    // Width index 7 is width 8, which keeps the list and the unit in step.
                    this.selectBroderUnit.border_w = 8;
                }
                else
                {
                    this.styleSizeCmb.Enabled = true;
                }
                // The key uses the unit's width, which the branch above may just have forced to 8.
                string key = this.borderStyleCmb.Text + "_" + this.selectBroderUnit.border_w;
                // Generated only when missing, so each style and width pair is scaled once and
                // then reused from disk.
                if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\M" + key))
                {
                    Bitmap bitmap = FormPublicMethod.OnConvertPicture(borderFilePath, new Size(0x40, this.selectBroderUnit.border_w), 0);
                    bitmap.Save((AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\M" + key).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                    bitmap.Dispose();
                    bitmap = null;
                }
                // The preview switches to the scaled file at once; the model keeps the unscaled
                // path set below.
                LedScreen.SetBolder(this.screenInfo.DisplayKey, AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\M" + key, "");
                // The stored path points at the unscaled style image; the scaled copy is only used
                // for the preview.
                this.selectBroderUnit.file_path = borderFilePath;
                this.updating = false;
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBroderStyleChanged >> ERROR>{0:s}", ex.Message);
                this.updating = false;
            }
        }

        private void OnBroderStyleSizeChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.updating)
                {
                    return;
                }
                this.updating = true;
                // List index 2, for example, stores width 3, and the cache key then ends in "_3".
                selectBroderUnit.border_w = styleSizeCmb.SelectedIndex + 1;
                string borderFilePath = AppDomain.CurrentDomain.BaseDirectory + @"image\border\M" + this.borderStyleCmb.Text;
                string key = this.borderStyleCmb.Text + "_" + this.selectBroderUnit.border_w;
                // The same cache check as in the style handler, so a width change only scales a
                // new bitmap for a pair not yet on disk.
                if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\M" + key))
                {
                    Bitmap bitmap = FormPublicMethod.OnConvertPicture(borderFilePath, new Size(0x40, this.selectBroderUnit.border_w), 0);
                    bitmap.Save((AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\M" + key).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                    bitmap.Dispose();
                    bitmap = null;
                }
                // The preview picks up the new width through the file for this style and width.
                LedScreen.SetBolder(this.screenInfo.DisplayKey, AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\M" + key, "");
                this.updating = false;
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBroderStyleSizeChanged >> ERROR>{0:s}", ex.Message);
                this.updating = false;
            }
        }

        private void OnBroderEffectsChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.updating)
                {
                    return;
                }
                this.updating = true;
                // The translated name is turned back into an effect index before anything is sent
                // or stored.
                string item = this.borderEffectsCmb.SelectedItem.ToString();
                int effectIndex = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(item, 3);
                // The preview gets the raw effect index from the list, while the stored unit keeps
                // the remapped value set below.
                LedScreen.ChangeBolder(this.screenInfo.DisplayKey, (this.borderSpeedCmb.SelectedIndex + 1) + 8, 4, effectIndex);
                // For example, picking 0x41 stores 0x3e with flicker grade 4, while picking 0x3e
                // stores 0x3e with grade 0; the grade is what lets Config show the right name
                // again.
                if (effectIndex == 0x41)
                {
                    this.selectBroderUnit.display_effects = 0x3e;
                }
                else if (effectIndex == 0x42)
                {
                    this.selectBroderUnit.display_effects = 0x3f;
                }
                else if (effectIndex == 0x43)
                {
                    this.selectBroderUnit.display_effects = 0x40;
                }
                else
                {
                    this.selectBroderUnit.display_effects = effectIndex;
                }
                if (((effectIndex == 0x3e) || (effectIndex == 0x3f)) || (effectIndex == 0x40))
                {
                    this.selectBroderUnit.flicker_grade = 0;
                }
                else
                {
                    this.selectBroderUnit.flicker_grade = 4;
                }
                if ((effectIndex == 0x3e) || effectIndex == 0x41)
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
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBroderEffectsChanged >> ERROR>{0:s}", ex.Message);
                this.updating = false;
            }
        }

        private void OnBroderSpeedChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.updating)
                {
                    return;
                }
                this.updating = true;
                // The current effect is sent again with the new speed, because the preview call
                // takes both together.
                string item = this.borderEffectsCmb.SelectedItem.ToString();
                int effectIndex = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(item, 3);
                // For example, list index 4 sends 13 to the preview and stores speed 5.
                LedScreen.ChangeBolder(this.screenInfo.DisplayKey, (this.borderSpeedCmb.SelectedIndex + 1) + 8, 4, effectIndex);
                this.selectBroderUnit.display_speed = this.borderSpeedCmb.SelectedIndex + 1;
                this.updating = false;
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBroderSpeedChanged >> ERROR>{0:s}", ex.Message);
                this.updating = false;
            }
        }

        private void InitBroderDisplayEffects()
        {
            try
            {
                // The previous flag is restored rather than cleared, because Config calls this
                // while updating is set and needs it to stay set.
                bool wasUpdating = this.updating;
                this.updating = true;
                this.borderEffectsCmb.Items.Clear(); ;
                int key = 0;
                string effectName = "";
                // Entries are added in the collection's enumeration order, so Config's default of
                // index 2 is its third entry.
                foreach (KeyValuePair<int, string> pair in GobalData.BorderDisplayEffects)
                {
                    key = pair.Key;
                    // Names are translated before they are added, and the effect handlers look up
                    // these translated names again.
                    effectName = GobalData.allcatalog.GetString(pair.Value);
                    this.borderEffectsCmb.Items.Add(effectName);
                }
                this.updating = wasUpdating;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("InitBroderDisplayEffects >> ERROR>{0:s}", ex.Message);
            }
        }
        private void InitBroderSpeed()
        {
            // Called only from the constructor; Config selects from these two lists but never
            // rebuilds them.
            borderSpeedCmb.Items.Clear();
            // Both lists hold the values 1 to 8, so a selected index plus 1 gives the stored speed
            // or width.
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
                // Both the names and the images are cleared together, so their indexes restart at
                // 0 in step.
                this.borderStyleCmb.Items.Clear();
                this.imageList.Images.Clear();
                // The style names and images are added in step, so image i must match name i; the
                // draw handler depends on this when it draws by item index.
                for (int i = 0; i < GobalData.MainForm.LeftView.treePanelView.BroderStrs.Count; i++)
                {
                    this.borderStyleCmb.Items.Add(GobalData.MainForm.LeftView.treePanelView.BroderStrs[i]);
                    // GobalData.BroderImages must hold at least as many images as there are style
                    // names, or the indexing throws and the catch leaves both lists partly filled.
                    this.imageList.Images.Add(GobalData.BroderImages[i]);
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
