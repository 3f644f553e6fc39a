/*
 * Provides the property panel for a lunar-calendar display area. Config loads a TimeNode's
 * TimeType, and the border unit that belongs to it, into the controls. The event handlers write
 * edits back to the model and push them to the preview through LedScreen calls keyed by the
 * screen's DisplayKey. The shared updating flag keeps handlers quiet while the code sets control
 * values itself, and each border handler raises it on entry and clears it on exit or in its catch.
 * Text, font and calendar edits go through SaveToTimeType, which rebuilds the whole area struct,
 * while moves and border edits call narrower preview functions. Config must run before any
 * handler, because timeType, screenInfo, pin and selectBroderUnit are set only there.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Alrerel.Xml;
using LedshowYQ.Model;
using LedshowYQ.UtilsView;
using Ledshow.Controller;

namespace LedshowYQ.PopView
{
    /// <summary>
    /// 创建原始显示区域
    /// </summary>
    public class LunarView : UserControl
    {
        /// <summary>
        /// Every catch block in this class writes only the exception message through this logger,
        /// and none of them rethrows, so a failing step simply stops the current method.
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(typeof(LunarView));
        /// <summary>
        /// JSON Objects属性 <see cref="TreePanelView"/>左侧属性
        /// </summary>
        public TreePanelView treePanelView;

        // 时间类
        #region 变量字段声明
        /// <summary>
        /// 原始显示区域 节点
        /// </summary>
        private TimeNode timeNode;
        /// <summary>
        /// 原始显示区域 Json
        /// </summary>
        private TimeType timeType;
        /// <summary>
        /// 节目属性
        /// </summary>
        private ScreenNode screenInfo;

        /// <summary>
        /// 节目属性节点
        /// </summary>
        private ProgramInfoNode pin;

        /// <summary>
        /// 边框属性节点
        /// </summary>
        private BroderNode broderNode;

        /// <summary>
        /// 边框Json
        /// </summary>
        private BroderUnitType selectBroderUnit;

        /// <summary>
        /// 更新属性时使用的防重入标记
        /// </summary>
        private bool updating;
        /// <summary>
        /// 字体是否加粗
        /// </summary>
        private bool fontBold;
        /// <summary>
        /// 字体是否斜体
        /// </summary>
        private bool fontItalic;
        /// <summary>
        /// 字体是否下划线
        /// </summary>
        private bool fontUnderLine;
        /// <summary>
        /// 字体 0-left 1-center 2-right -1:adjustment
        /// </summary>
        private int fontAlignment;

        /// <summary>
        /// 农历对应的动态库静态结构体对象
        /// </summary>
        private Alrerel.DynamicallyPre.LedAreaInfo.LunarAreaData timeArea;
        #endregion
        // 组件释放
        #region  组件释放及初始化
        /// <summary>
        /// 释放所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components owns the ImageList created with it in InitializeComponent, so disposing
            // it releases that list; the child controls themselves are released by base.Dispose
            // through the Controls collection.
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
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LunarView));
            this.rdoBtnMultiline = new System.Windows.Forms.RadioButton();
            this.rdoButnSingle = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.comboBoxFontName = new CCWin.SkinControl.SkinComboBox();
            this.volumnLabel = new System.Windows.Forms.Label();
            this.colorBoxSolar = new LedshowYQ.Preview.ColorComBox.ColorCombox();
            this.colorBoxLunarCalendar = new LedshowYQ.Preview.ColorComBox.ColorCombox();
            this.colorBoxCustomText = new LedshowYQ.Preview.ColorComBox.ColorCombox();
            this.colorBoxHeavenly = new LedshowYQ.Preview.ColorComBox.ColorCombox();
            this.chkBoxHeavenly = new System.Windows.Forms.CheckBox();
            this.chkBoxLunarCalendar = new System.Windows.Forms.CheckBox();
            this.btnAlignRight = new System.Windows.Forms.Button();
            this.chkBoxSolar = new System.Windows.Forms.CheckBox();
            this.btnUnderLine = new System.Windows.Forms.Button();
            this.btnAlignCenter = new System.Windows.Forms.Button();
            this.btnItalic = new System.Windows.Forms.Button();
            this.btnAlignLeft = new System.Windows.Forms.Button();
            this.btnBold = new System.Windows.Forms.Button();
            this.txtBoxCustomText = new System.Windows.Forms.TextBox();
            this.numUpDownFontSize = new System.Windows.Forms.NumericUpDown();
            this.labFontName = new System.Windows.Forms.Label();
            this.chkBoxCustomText = new System.Windows.Forms.CheckBox();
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
            this.shareProgramLabel = new System.Windows.Forms.Label();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.borderStyleCmb = new System.Windows.Forms.ComboBox();
            this.borderGroupBox = new System.Windows.Forms.GroupBox();
            this.borderSpeedCmb = new CCWin.SkinControl.SkinComboBox();
            this.borderEffectsCmb = new CCWin.SkinControl.SkinComboBox();
            this.styleSizeCmb = new CCWin.SkinControl.SkinComboBox();
            this.borderCheckBox = new System.Windows.Forms.CheckBox();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownFontSize)).BeginInit();
            this.groupBoxLocation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownW)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownX)).BeginInit();
            this.borderGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // rdoBtnMultiline
            // 
            this.rdoBtnMultiline.AutoSize = true;
            this.rdoBtnMultiline.Location = new System.Drawing.Point(123, 18);
            this.rdoBtnMultiline.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.rdoBtnMultiline.Name = "rdoBtnMultiline";
            this.rdoBtnMultiline.Size = new System.Drawing.Size(78, 20);
            this.rdoBtnMultiline.TabIndex = 13;
            this.rdoBtnMultiline.TabStop = true;
            this.rdoBtnMultiline.Text = "Multi-line";
            this.rdoBtnMultiline.UseVisualStyleBackColor = true;
            this.rdoBtnMultiline.CheckedChanged += new System.EventHandler(this.OnSingleCheckedChanged);
            // 
            // rdoButnSingle
            // 
            this.rdoButnSingle.AutoSize = true;
            this.rdoButnSingle.Location = new System.Drawing.Point(3, 18);
            this.rdoButnSingle.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.rdoButnSingle.Name = "rdoButnSingle";
            this.rdoButnSingle.Size = new System.Drawing.Size(58, 20);
            this.rdoButnSingle.TabIndex = 12;
            this.rdoButnSingle.TabStop = true;
            this.rdoButnSingle.Text = "Single";
            this.rdoButnSingle.UseVisualStyleBackColor = true;
            this.rdoButnSingle.CheckedChanged += new System.EventHandler(this.OnSingleCheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.comboBoxFontName);
            this.groupBox3.Controls.Add(this.volumnLabel);
            this.groupBox3.Controls.Add(this.colorBoxSolar);
            this.groupBox3.Controls.Add(this.rdoButnSingle);
            this.groupBox3.Controls.Add(this.colorBoxLunarCalendar);
            this.groupBox3.Controls.Add(this.colorBoxCustomText);
            this.groupBox3.Controls.Add(this.colorBoxHeavenly);
            this.groupBox3.Controls.Add(this.rdoBtnMultiline);
            this.groupBox3.Controls.Add(this.chkBoxHeavenly);
            this.groupBox3.Controls.Add(this.chkBoxLunarCalendar);
            this.groupBox3.Controls.Add(this.btnAlignRight);
            this.groupBox3.Controls.Add(this.chkBoxSolar);
            this.groupBox3.Controls.Add(this.btnUnderLine);
            this.groupBox3.Controls.Add(this.btnAlignCenter);
            this.groupBox3.Controls.Add(this.btnItalic);
            this.groupBox3.Controls.Add(this.btnAlignLeft);
            this.groupBox3.Controls.Add(this.btnBold);
            this.groupBox3.Controls.Add(this.txtBoxCustomText);
            this.groupBox3.Controls.Add(this.numUpDownFontSize);
            this.groupBox3.Controls.Add(this.labFontName);
            this.groupBox3.Controls.Add(this.chkBoxCustomText);
            this.groupBox3.Location = new System.Drawing.Point(125, -3);
            this.groupBox3.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Padding = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.groupBox3.Size = new System.Drawing.Size(545, 168);
            this.groupBox3.TabIndex = 14;
            this.groupBox3.TabStop = false;
            // 
            // comboBoxFontName
            // 
            this.comboBoxFontName.BaseColor = System.Drawing.SystemColors.Control;
            this.comboBoxFontName.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.comboBoxFontName.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxFontName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFontName.FormattingEnabled = true;
            this.comboBoxFontName.Location = new System.Drawing.Point(3, 140);
            this.comboBoxFontName.Name = "comboBoxFontName";
            this.comboBoxFontName.Size = new System.Drawing.Size(114, 22);
            this.comboBoxFontName.TabIndex = 73;
            this.comboBoxFontName.WaterText = "";
            this.comboBoxFontName.SelectedIndexChanged += new System.EventHandler(OnControllerChanged);
            // 
            // volumnLabel
            // 
            this.volumnLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.volumnLabel.Location = new System.Drawing.Point(339, 12);
            this.volumnLabel.Name = "volumnLabel";
            this.volumnLabel.Size = new System.Drawing.Size(2, 141);
            this.volumnLabel.TabIndex = 56;
            // 
            // colorBoxSolar
            // 
            this.colorBoxSolar.BackColor = System.Drawing.Color.Lime;
            this.colorBoxSolar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorBoxSolar.Location = new System.Drawing.Point(498, 101);
            this.colorBoxSolar.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.colorBoxSolar.Name = "colorBoxSolar";
            this.colorBoxSolar.SelectColor = System.Drawing.Color.Lime;
            this.colorBoxSolar.Size = new System.Drawing.Size(36, 20);
            this.colorBoxSolar.TabIndex = 55;
            this.colorBoxSolar.Click += new System.EventHandler(this.colorBoxCustomText_ColorChanged);
            // 
            // colorBoxLunarCalendar
            // 
            this.colorBoxLunarCalendar.BackColor = System.Drawing.Color.Yellow;
            this.colorBoxLunarCalendar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorBoxLunarCalendar.Location = new System.Drawing.Point(498, 69);
            this.colorBoxLunarCalendar.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.colorBoxLunarCalendar.Name = "colorBoxLunarCalendar";
            this.colorBoxLunarCalendar.SelectColor = System.Drawing.Color.Yellow;
            this.colorBoxLunarCalendar.Size = new System.Drawing.Size(36, 20);
            this.colorBoxLunarCalendar.TabIndex = 53;
            this.colorBoxLunarCalendar.Click += new System.EventHandler(this.colorBoxCustomText_ColorChanged);
            // 
            // colorBoxCustomText
            // 
            this.colorBoxCustomText.BackColor = System.Drawing.Color.Yellow;
            this.colorBoxCustomText.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorBoxCustomText.Location = new System.Drawing.Point(123, 90);
            this.colorBoxCustomText.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.colorBoxCustomText.Name = "colorBoxCustomText";
            this.colorBoxCustomText.SelectColor = System.Drawing.Color.Yellow;
            this.colorBoxCustomText.Size = new System.Drawing.Size(42, 20);
            this.colorBoxCustomText.TabIndex = 52;
            this.colorBoxCustomText.Click += new System.EventHandler(this.colorBoxCustomText_ColorChanged);
            // 
            // colorBoxHeavenly
            // 
            this.colorBoxHeavenly.BackColor = System.Drawing.Color.Magenta;
            this.colorBoxHeavenly.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorBoxHeavenly.Location = new System.Drawing.Point(498, 37);
            this.colorBoxHeavenly.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.colorBoxHeavenly.Name = "colorBoxHeavenly";
            this.colorBoxHeavenly.SelectColor = System.Drawing.Color.Magenta;
            this.colorBoxHeavenly.Size = new System.Drawing.Size(36, 20);
            this.colorBoxHeavenly.TabIndex = 54;
            this.colorBoxHeavenly.Click += new System.EventHandler(this.colorBoxCustomText_ColorChanged);
            // 
            // chkBoxHeavenly
            // 
            this.chkBoxHeavenly.AutoSize = true;
            this.chkBoxHeavenly.Location = new System.Drawing.Point(355, 38);
            this.chkBoxHeavenly.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkBoxHeavenly.Name = "chkBoxHeavenly";
            this.chkBoxHeavenly.Size = new System.Drawing.Size(110, 20);
            this.chkBoxHeavenly.TabIndex = 28;
            this.chkBoxHeavenly.Text = "Heavenly Stems";
            this.chkBoxHeavenly.UseVisualStyleBackColor = true;
            this.chkBoxHeavenly.CheckedChanged += new System.EventHandler(this.OnHeavenlyCheckedChanged);
            // 
            // chkBoxLunarCalendar
            // 
            this.chkBoxLunarCalendar.AutoSize = true;
            this.chkBoxLunarCalendar.Location = new System.Drawing.Point(355, 70);
            this.chkBoxLunarCalendar.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkBoxLunarCalendar.Name = "chkBoxLunarCalendar";
            this.chkBoxLunarCalendar.Size = new System.Drawing.Size(106, 20);
            this.chkBoxLunarCalendar.TabIndex = 30;
            this.chkBoxLunarCalendar.Text = "Lunar Calendar";
            this.chkBoxLunarCalendar.UseVisualStyleBackColor = true;
            this.chkBoxLunarCalendar.CheckedChanged += new System.EventHandler(this.OnHeavenlyCheckedChanged);
            // 
            // btnAlignRight
            // 
            this.btnAlignRight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAlignRight.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAlignRight.ForeColor = System.Drawing.SystemColors.Control;
            this.btnAlignRight.Image = ((System.Drawing.Image)(resources.GetObject("btnAlignRight.Image")));
            this.btnAlignRight.Location = new System.Drawing.Point(300, 137);
            this.btnAlignRight.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnAlignRight.Name = "btnAlignRight";
            this.btnAlignRight.Size = new System.Drawing.Size(21, 28);
            this.btnAlignRight.TabIndex = 23;
            this.btnAlignRight.UseVisualStyleBackColor = true;
            this.btnAlignRight.Click += new System.EventHandler(this.OnAlignRightClick);
            // 
            // chkBoxSolar
            // 
            this.chkBoxSolar.AutoSize = true;
            this.chkBoxSolar.Location = new System.Drawing.Point(355, 102);
            this.chkBoxSolar.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkBoxSolar.Name = "chkBoxSolar";
            this.chkBoxSolar.Size = new System.Drawing.Size(87, 20);
            this.chkBoxSolar.TabIndex = 32;
            this.chkBoxSolar.Text = "Solar Terms";
            this.chkBoxSolar.UseVisualStyleBackColor = true;
            this.chkBoxSolar.CheckedChanged += new System.EventHandler(this.OnHeavenlyCheckedChanged);
            // 
            // btnUnderLine
            // 
            this.btnUnderLine.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUnderLine.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnUnderLine.ForeColor = System.Drawing.SystemColors.Control;
            this.btnUnderLine.Image = ((System.Drawing.Image)(resources.GetObject("btnUnderLine.Image")));
            this.btnUnderLine.Location = new System.Drawing.Point(219, 137);
            this.btnUnderLine.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnUnderLine.Name = "btnUnderLine";
            this.btnUnderLine.Size = new System.Drawing.Size(21, 28);
            this.btnUnderLine.TabIndex = 20;
            this.btnUnderLine.UseVisualStyleBackColor = true;
            this.btnUnderLine.Click += new System.EventHandler(this.OnUnderLineClick);
            // 
            // btnAlignCenter
            // 
            this.btnAlignCenter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAlignCenter.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAlignCenter.ForeColor = System.Drawing.SystemColors.Control;
            this.btnAlignCenter.Image = ((System.Drawing.Image)(resources.GetObject("btnAlignCenter.Image")));
            this.btnAlignCenter.Location = new System.Drawing.Point(273, 137);
            this.btnAlignCenter.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnAlignCenter.Name = "btnAlignCenter";
            this.btnAlignCenter.Size = new System.Drawing.Size(21, 28);
            this.btnAlignCenter.TabIndex = 22;
            this.btnAlignCenter.UseVisualStyleBackColor = true;
            this.btnAlignCenter.Click += new System.EventHandler(this.OnAlignCenterClick);
            // 
            // btnItalic
            // 
            this.btnItalic.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnItalic.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnItalic.ForeColor = System.Drawing.SystemColors.Control;
            this.btnItalic.Image = ((System.Drawing.Image)(resources.GetObject("btnItalic.Image")));
            this.btnItalic.Location = new System.Drawing.Point(192, 137);
            this.btnItalic.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnItalic.Name = "btnItalic";
            this.btnItalic.Size = new System.Drawing.Size(21, 28);
            this.btnItalic.TabIndex = 19;
            this.btnItalic.UseVisualStyleBackColor = true;
            this.btnItalic.Click += new System.EventHandler(this.OnItalicClick);
            // 
            // btnAlignLeft
            // 
            this.btnAlignLeft.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAlignLeft.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAlignLeft.ForeColor = System.Drawing.SystemColors.Control;
            this.btnAlignLeft.Image = ((System.Drawing.Image)(resources.GetObject("btnAlignLeft.Image")));
            this.btnAlignLeft.Location = new System.Drawing.Point(246, 137);
            this.btnAlignLeft.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnAlignLeft.Name = "btnAlignLeft";
            this.btnAlignLeft.Size = new System.Drawing.Size(21, 28);
            this.btnAlignLeft.TabIndex = 21;
            this.btnAlignLeft.UseVisualStyleBackColor = true;
            this.btnAlignLeft.Click += new System.EventHandler(this.OnAlignLeftClick);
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
            this.btnBold.Location = new System.Drawing.Point(168, 137);
            this.btnBold.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.btnBold.Name = "btnBold";
            this.btnBold.Size = new System.Drawing.Size(21, 28);
            this.btnBold.TabIndex = 18;
            this.btnBold.UseVisualStyleBackColor = true;
            this.btnBold.Click += new System.EventHandler(this.OnBoldClick);
            // 
            // txtBoxCustomText
            // 
            this.txtBoxCustomText.Location = new System.Drawing.Point(3, 89);
            this.txtBoxCustomText.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtBoxCustomText.Name = "txtBoxCustomText";
            this.txtBoxCustomText.Size = new System.Drawing.Size(114, 21);
            this.txtBoxCustomText.TabIndex = 25;
            this.txtBoxCustomText.TextChanged += new System.EventHandler(this.OnSingleCheckedChanged);
            // 
            // numUpDownFontSize
            // 
            this.numUpDownFontSize.Location = new System.Drawing.Point(123, 140);
            this.numUpDownFontSize.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.numUpDownFontSize.Minimum = new decimal(new int[] {
            7,
            0,
            0,
            0});
            this.numUpDownFontSize.Name = "numUpDownFontSize";
            this.numUpDownFontSize.Size = new System.Drawing.Size(42, 21);
            this.numUpDownFontSize.TabIndex = 17;
            this.numUpDownFontSize.Value = new decimal(new int[] {
            7,
            0,
            0,
            0});
            this.numUpDownFontSize.ValueChanged += new System.EventHandler(this.OnFontSizeChanged);
            // 
            // labFontName
            // 
            this.labFontName.AutoSize = true;
            this.labFontName.Location = new System.Drawing.Point(3, 122);
            this.labFontName.Name = "labFontName";
            this.labFontName.Size = new System.Drawing.Size(32, 16);
            this.labFontName.TabIndex = 15;
            this.labFontName.Text = "Font";
            // 
            // chkBoxCustomText
            // 
            this.chkBoxCustomText.AutoSize = true;
            this.chkBoxCustomText.Location = new System.Drawing.Point(3, 71);
            this.chkBoxCustomText.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkBoxCustomText.Name = "chkBoxCustomText";
            this.chkBoxCustomText.Size = new System.Drawing.Size(90, 20);
            this.chkBoxCustomText.TabIndex = 24;
            this.chkBoxCustomText.Text = "Custom text";
            this.chkBoxCustomText.UseVisualStyleBackColor = true;
            this.chkBoxCustomText.CheckedChanged += new System.EventHandler(this.OnSingleCheckedChanged);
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
            this.groupBoxLocation.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.groupBoxLocation.Name = "groupBoxLocation";
            this.groupBoxLocation.Padding = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.groupBoxLocation.Size = new System.Drawing.Size(123, 168);
            this.groupBoxLocation.TabIndex = 0;
            this.groupBoxLocation.TabStop = false;
            // 
            // numUpDownH
            // 
            this.numUpDownH.Location = new System.Drawing.Point(63, 140);
            this.numUpDownH.Name = "numUpDownH";
            this.numUpDownH.Size = new System.Drawing.Size(56, 21);
            this.numUpDownH.TabIndex = 10;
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
            this.numUpDownY.TabIndex = 6;
            this.numUpDownY.ValueChanged += new System.EventHandler(this.OnLocationSizeChanged);
            // 
            // numUpDownW
            // 
            this.numUpDownW.Location = new System.Drawing.Point(3, 140);
            this.numUpDownW.Name = "numUpDownW";
            this.numUpDownW.Size = new System.Drawing.Size(56, 21);
            this.numUpDownW.TabIndex = 8;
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
            this.numUpDownX.TabIndex = 4;
            this.numUpDownX.ValueChanged += new System.EventHandler(this.OnLocationSizeChanged);
            // 
            // labelH
            // 
            this.labelH.AutoSize = true;
            this.labelH.Location = new System.Drawing.Point(61, 122);
            this.labelH.Name = "labelH";
            this.labelH.Size = new System.Drawing.Size(44, 16);
            this.labelH.TabIndex = 9;
            this.labelH.Text = "Height";
            // 
            // txtBoxName
            // 
            this.txtBoxName.Location = new System.Drawing.Point(3, 37);
            this.txtBoxName.Name = "txtBoxName";
            this.txtBoxName.Size = new System.Drawing.Size(116, 21);
            this.txtBoxName.TabIndex = 2;
            this.txtBoxName.TextChanged += new System.EventHandler(this.OnNameTextChange);
            // 
            // labelW
            // 
            this.labelW.AutoSize = true;
            this.labelW.Location = new System.Drawing.Point(3, 122);
            this.labelW.Name = "labelW";
            this.labelW.Size = new System.Drawing.Size(40, 16);
            this.labelW.TabIndex = 7;
            this.labelW.Text = "Width";
            // 
            // labelY
            // 
            this.labelY.AutoSize = true;
            this.labelY.Location = new System.Drawing.Point(61, 71);
            this.labelY.Name = "labelY";
            this.labelY.Size = new System.Drawing.Size(15, 16);
            this.labelY.TabIndex = 5;
            this.labelY.Text = "Y";
            // 
            // labelX
            // 
            this.labelX.AutoSize = true;
            this.labelX.Location = new System.Drawing.Point(3, 71);
            this.labelX.Name = "labelX";
            this.labelX.Size = new System.Drawing.Size(15, 16);
            this.labelX.TabIndex = 3;
            this.labelX.Text = "X";
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(3, 20);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(39, 16);
            this.labelName.TabIndex = 1;
            this.labelName.Text = "Name";
            // 
            // shareProgramLabel
            // 
            this.shareProgramLabel.AutoSize = true;
            this.shareProgramLabel.Location = new System.Drawing.Point(0, -3);
            this.shareProgramLabel.Name = "shareProgramLabel";
            this.shareProgramLabel.Size = new System.Drawing.Size(0, 16);
            this.shareProgramLabel.TabIndex = 47;
            this.shareProgramLabel.Visible = false;
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList.ImageSize = new System.Drawing.Size(64, 8);
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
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
            // borderGroupBox
            // 
            this.borderGroupBox.Controls.Add(this.borderSpeedCmb);
            this.borderGroupBox.Controls.Add(this.borderEffectsCmb);
            this.borderGroupBox.Controls.Add(this.styleSizeCmb);
            this.borderGroupBox.Controls.Add(this.label3);
            this.borderGroupBox.Controls.Add(this.borderStyleCmb);
            this.borderGroupBox.Controls.Add(this.label2);
            this.borderGroupBox.Controls.Add(this.borderCheckBox);
            this.borderGroupBox.Location = new System.Drawing.Point(673, -3);
            this.borderGroupBox.Name = "borderGroupBox";
            this.borderGroupBox.Size = new System.Drawing.Size(151, 168);
            this.borderGroupBox.TabIndex = 46;
            this.borderGroupBox.TabStop = false;
            // 
            // borderSpeedCmb
            // 
            this.borderSpeedCmb.BaseColor = System.Drawing.SystemColors.Control;
            this.borderSpeedCmb.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.borderSpeedCmb.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.borderSpeedCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.borderSpeedCmb.FormattingEnabled = true;
            this.borderSpeedCmb.Location = new System.Drawing.Point(6, 140);
            this.borderSpeedCmb.Name = "borderSpeedCmb";
            this.borderSpeedCmb.Size = new System.Drawing.Size(139, 22);
            this.borderSpeedCmb.TabIndex = 72;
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
            this.borderEffectsCmb.Size = new System.Drawing.Size(139, 22);
            this.borderEffectsCmb.TabIndex = 71;
            this.borderEffectsCmb.WaterText = "";
            this.borderEffectsCmb.SelectedIndexChanged += new System.EventHandler(this.OnBroderEffectsChanged);
            // 
            // styleSizeCmb
            // 
            this.styleSizeCmb.BaseColor = System.Drawing.SystemColors.Control;
            this.styleSizeCmb.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.styleSizeCmb.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.styleSizeCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.styleSizeCmb.FormattingEnabled = true;
            this.styleSizeCmb.Location = new System.Drawing.Point(109, 36);
            this.styleSizeCmb.Name = "styleSizeCmb";
            this.styleSizeCmb.Size = new System.Drawing.Size(36, 22);
            this.styleSizeCmb.TabIndex = 71;
            this.styleSizeCmb.WaterText = "";
            this.styleSizeCmb.SelectedIndexChanged += new System.EventHandler(this.OnBroderStyleSizeChanged);
            // 
            // borderCheckBox
            // 
            this.borderCheckBox.AutoSize = true;
            this.borderCheckBox.Location = new System.Drawing.Point(6, 20);
            this.borderCheckBox.Name = "borderCheckBox";
            this.borderCheckBox.Size = new System.Drawing.Size(107, 20);
            this.borderCheckBox.TabIndex = 1;
            this.borderCheckBox.Text = "Colorful border";
            this.borderCheckBox.UseVisualStyleBackColor = true;
            this.borderCheckBox.CheckedChanged += new System.EventHandler(this.OnBorderChecked);
            // 
            // LunarView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.shareProgramLabel);
            this.Controls.Add(this.borderGroupBox);
            this.Controls.Add(this.groupBoxLocation);
            this.Controls.Add(this.groupBox3);
            this.Font = new System.Drawing.Font("微软雅黑", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "LunarView";
            this.Size = new System.Drawing.Size(838, 165);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownFontSize)).EndInit();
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
        /// <summary>
        /// 必需的设计器变量
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Both radio buttons route CheckedChanged to OnSingleCheckedChanged, so switching between
        /// Single and Multi-line raises two saves, one for the button that clears and one for the
        /// button that sets.
        /// </summary>
        private System.Windows.Forms.RadioButton rdoBtnMultiline;
        private System.Windows.Forms.GroupBox groupBox3;
        /// <summary>
        /// TextChanged of this box also goes to OnSingleCheckedChanged, so each keystroke saves the
        /// whole area and rebuilds its preview struct.
        /// </summary>
        private System.Windows.Forms.TextBox txtBoxCustomText;
        private System.Windows.Forms.CheckBox chkBoxCustomText;
        private System.Windows.Forms.Label labFontName;
        private System.Windows.Forms.RadioButton rdoButnSingle;
        /// <summary>
        /// The three calendar check boxes share OnHeavenlyCheckedChanged, which keeps at least one
        /// of them checked.
        /// </summary>
        private System.Windows.Forms.CheckBox chkBoxSolar;
        private System.Windows.Forms.CheckBox chkBoxLunarCalendar;
        private System.Windows.Forms.CheckBox chkBoxHeavenly;
        /// <summary>
        /// The style and alignment buttons toggle or set the font fields directly on Click;
        /// UpdateFontBtnFlatStyle marks the active ones with FlatStyle.Standard and the inactive
        /// ones with Flat.
        /// </summary>
        private System.Windows.Forms.Button btnAlignRight;
        private System.Windows.Forms.Button btnUnderLine;
        private System.Windows.Forms.Button btnAlignCenter;
        private System.Windows.Forms.Button btnItalic;
        private System.Windows.Forms.Button btnAlignLeft;
        private System.Windows.Forms.Button btnBold;
        private System.Windows.Forms.GroupBox groupBoxLocation;
        /// <summary>
        /// The designer gives X and Y a maximum of 99999999, and W and H the default of 100; Config
        /// replaces all four with the screen width or height.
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
        /// The font-size spinner starts at its minimum of 7 with the default maximum of 100; it is
        /// internal, so other classes in the assembly can reach it.
        /// </summary>
        internal System.Windows.Forms.NumericUpDown numUpDownFontSize;
        internal System.Windows.Forms.NumericUpDown numUpDownH;
        internal System.Windows.Forms.NumericUpDown numUpDownW;
        /// <summary>
        /// The image list holds one 64 by 8 preview strip per border style, at the same index as
        /// the style name in borderStyleCmb, and is drawn by OnBorderStyleDrawItem.
        /// </summary>
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Drawn by the owner through OnBorderStyleDrawItem; its item texts are the style names
        /// that, with an M prefix, form the border image file names.
        /// </summary>
        private System.Windows.Forms.ComboBox borderStyleCmb;
        /// <summary>
        /// These colour boxes raise Click into colorBoxCustomText_ColorChanged, so a colour is
        /// saved when the box is clicked.
        /// </summary>
        private LedshowYQ.Preview.ColorComBox.ColorCombox colorBoxCustomText;
        private LedshowYQ.Preview.ColorComBox.ColorCombox colorBoxSolar;
        private LedshowYQ.Preview.ColorComBox.ColorCombox colorBoxLunarCalendar;
        private LedshowYQ.Preview.ColorComBox.ColorCombox colorBoxHeavenly;
        private System.Windows.Forms.GroupBox borderGroupBox;
        private System.Windows.Forms.CheckBox borderCheckBox;
        /// <summary>
        /// A 2-pixel-wide label with a 3D border, which serves as the vertical divider between the
        /// text settings and the calendar options.
        /// </summary>
        private System.Windows.Forms.Label volumnLabel;
        private CCWin.SkinControl.SkinComboBox styleSizeCmb;
        private CCWin.SkinControl.SkinComboBox borderEffectsCmb;
        private CCWin.SkinControl.SkinComboBox borderSpeedCmb;
        /// <summary>
        /// Changing the selected font goes through OnControllerChanged into SaveToTimeType.
        /// </summary>
        private CCWin.SkinControl.SkinComboBox comboBoxFontName;
        /// <summary>
        /// Hidden label whose text is only copied to the main form's status bar by Config.
        /// </summary>
        private System.Windows.Forms.Label shareProgramLabel;

        #endregion
        /// <summary>
        /// GNU.Gettext多语言利器，国际化组件 GNU.Gettext(自动转换)
        /// </summary>
        private GNU.Gettext.WinForms.ObjectPropertiesStore store = new GNU.Gettext.WinForms.ObjectPropertiesStore();
        /// <summary>
        /// 实例化窗体初始化属性
        /// </summary>
        /// <param name="panelView"><see cref="TreePanelView"/>左侧属性区域</param>
        public LunarView(TreePanelView panelView)
        {
            try
            {
                // The UI culture is set to English before the first localisation, so the panel
                // starts from the English catalogue; Config later switches to the configured
                // language.
                this.InitializeComponent();
                //国际化 begin
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
                // Revert and Localize are paired with the same store here and again in Config, so
                // each localisation is applied to the panel with the properties held in store
                // restored first.
                GNU.Gettext.WinForms.Localizer.Revert(this, store);
                GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);
                //国际化 end
                treePanelView = panelView;

                // The guard is raised before the border lists are filled, so any selection events
                // raised while items are added do not reach the handlers.
                updating = true;

                this.InitBorderStyle();
                this.InitBroderSpeed();

                // The guard stays set when the constructor finishes; only the end of Config, its
                // catch, or RefreshValue clear it, so no edit is saved before the panel is
                // configured.
                updating = true;


            }
            catch (Exception ex)
            {
                // On failure the guard is left set as well, so the handlers stay inactive until
                // Config runs.
                updating = true;
                logger.Error("LunarView >> ERROR>" + ex.Message);

            }
        }
        /// <summary>
        /// 配置属性
        /// </summary>
        /// <param name="node">原始显示区域节点</param>
        /// <param name="screenInfo">节目属性节点</param>
        public void Config(TimeNode node, ScreenNode screenInfo)
        {
            try
            {
                // Raised first so that the assignments below, which fire the controls' change
                // events, are ignored by the guarded handlers.
                updating = true;
                try
                {
                    // Stored language codes use an underscore, which is turned into a hyphen for
                    // the culture name, so "zh_CN" becomes "zh-CN".
                    System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));

                    GNU.Gettext.WinForms.Localizer.Revert(this, store);
                    GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);
                }
                catch (Exception ex)
                {
                    logger.Error("Config >> ERROR>" + ex.Message);
                }


                // These four fields are what every later handler works on; the cast to
                // ProgramInfoNode requires the area's parent to be a program node, otherwise it
                // throws into the outer catch.
                timeNode = node;
                timeType = node.Obj;
                this.screenInfo = screenInfo;
                this.pin = (ProgramInfoNode)node.Parent;
                // Only the second protocol shows the border group; the border data further down is
                // loaded for every protocol.
                if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    this.borderGroupBox.Visible = true;
                }
                else
                {
                    this.borderGroupBox.Visible = false;
                }


                //全屏窗口显示

                GobalData.MainForm.MiddleView.OnIsShowVideo(false, null);

                // The middle view is switched from video mode to picture mode, and this panel is
                // passed to it.
                GobalData.MainForm.MiddleView.OnIsShowPictrue(true, this);

                // A shared program is shown locked: the message goes to the status bar and the
                // whole panel is disabled.
                shareProgramLabel.Text = pin.Obj.program_share ? GobalData.allcatalog.GetString("The program sharing has been locked, for editing,Please right click to cancel sharing") : "";
                GobalData.MainForm.statusInfoLabel.Text = shareProgramLabel.Text;

                // Disabling the user control disables all of its child controls, so a shared
                // program cannot be edited from here.
                Enabled = !pin.Obj.program_share;
                updating = true;
                #region 加载数据
                // Font and border-effect lists are shared process-wide flags, so they are filled
                // only on the first lunar panel or after a language change; the effect names are
                // localised and must be rebuilt when the language changes.
                if (GobalData.IsFirstInitLunar || GobalData.IsChangeLanguage == true)
                {
                    this.InitFontName();
                    this.InitBroderDisplayEffects();
                }
                // IsFirstInitLunar is cleared here, while IsChangeLanguage is left for other code
                // to reset.
                GobalData.IsFirstInitLunar = false;
                // Spinner limits follow the screen, so x and w can each reach the screen width but
                // their sum is checked separately.
                this.numUpDownX.Maximum = this.screenInfo.Obj.w;
                // The maxima are set before the values are loaded below; NumericUpDown rejects a
                // Value above Maximum, and a Maximum set below the current Value pulls the Value
                // down to it.
                this.numUpDownY.Maximum = this.screenInfo.Obj.h;
                this.numUpDownW.Maximum = this.screenInfo.Obj.w;
                this.numUpDownH.Maximum = this.screenInfo.Obj.h;

                // 判断宽高位置的参数是否超过屏幕的范围
                // 如果超过、则都赋值为左上角点开始
                if (timeType.x + timeType.w > screenInfo.Obj.w)
                {
                    // Example: on a screen 128 wide, x 100 with w 40 needs 140, so the area is
                    // moved to x 0 with width 128.
                    timeType.x = 0;
                    timeType.w = screenInfo.Obj.w;
                }
                if (timeType.y + timeType.h > this.screenInfo.Obj.h)
                {
                    timeType.y = 0;
                    timeType.h = this.screenInfo.Obj.h;
                }
                // Areas with window type 0 get only the screen-wide setup above; none of their
                // properties are loaded into the controls.
                if (node.Obj.window_type == 0)
                {
                    // Returning here skips the final clearing of the guard, so the panel stays
                    // inactive for such areas.
                    return;
                }
                updating = true;
                // OnNameTextChange does not check the guard, so this assignment also writes the
                // name back and renames the selected tree node.
                this.txtBoxName.Text = timeType.name;
                updating = true;
                {
                    // Negative positions are shown as 0; the model keeps its value until the next
                    // save.
                    this.numUpDownX.Value = (decimal)(timeType.x < 0 ? 0 : timeType.x);
                    this.numUpDownY.Value = (decimal)(timeType.y < 0 ? 0 : timeType.y);
                    //经历了各种短暂的参数判断后，保证尺寸是大于0的
                    updating = true;
                    // Width and height are shown as at least 8 even if the stored value is
                    // smaller; the model keeps its own value until the next save.
                    this.numUpDownW.Value = (decimal)(timeType.w < 8 ? 8 : timeType.w);
                    // Example: a stored width of 5 is shown as 8.
                    this.numUpDownH.Value = (decimal)(timeType.h < 8 ? 8 : timeType.h);
                }


                // Each calendar part has an enable flag stored as an int and a colour stored as a
                // string; both are converted to the control's form here.
                this.chkBoxHeavenly.Checked = FormPublicMethod.OnConvertInt32ToBool(timeType.tian_gan_enable);
                this.colorBoxHeavenly.SelectColor = Alrerel.Utils.Helper.GlobalHelper.OnConvertStringToColor(timeType.tian_gan_color);
                this.chkBoxLunarCalendar.Checked = FormPublicMethod.OnConvertInt32ToBool(timeType.lunar_calendar_enable);
                this.colorBoxLunarCalendar.SelectColor = Alrerel.Utils.Helper.GlobalHelper.OnConvertStringToColor(timeType.lunar_calendar_color);
                this.chkBoxSolar.Checked = FormPublicMethod.OnConvertInt32ToBool(timeType.solar_term_enable);
                this.colorBoxSolar.SelectColor = Alrerel.Utils.Helper.GlobalHelper.OnConvertStringToColor(timeType.solar_term_color);

                // display_style 1 means multi-line and 0 single-line; the two buttons are set to
                // opposite states.
                this.rdoButnSingle.Checked = !FormPublicMethod.OnConvertInt32ToBool(timeType.display_style);
                this.rdoBtnMultiline.Checked = FormPublicMethod.OnConvertInt32ToBool(timeType.display_style);

                // The stored font name is resolved to a SystemFontsInfo, and the assignment
                // selects it only if an equal item is in the list.
                SystemFontsInfo fontnam = FormPublicMethod.OnGetSystemPathForFontName(timeType.font);
                this.comboBoxFontName.SelectedItem = fontnam;
                // When the stored font is not among the installed fonts, the first listed font is
                // selected and written back, so the model always names a font the list contains.
                if (this.comboBoxFontName.SelectedIndex < 0)
                {
                    this.comboBoxFontName.SelectedIndex = 0;
                }
                // The font is written back from the selection, so an unknown font is replaced by
                // the first listed one.
                timeType.font = this.comboBoxFontName.SelectedItem.ToString();
                // A size outside 7..100 makes the spinner throw, and the outer catch then skips
                // the rest of the load, including the border part.
                this.numUpDownFontSize.Value = (decimal)timeType.font_size;
                this.fontBold = FormPublicMethod.OnConvertInt32ToBool(timeType.font_bold);
                this.fontItalic = FormPublicMethod.OnConvertInt32ToBool(timeType.font_italic);
                this.fontUnderLine = FormPublicMethod.OnConvertInt32ToBool(timeType.font_underline);
                // Alignment 1 is centre and 2 is right; any other value is shown as left by
                // UpdateFontBtnFlatStyle.
                this.fontAlignment = timeType.font_alignment;
                // The fixed-text flag is an int that is turned into a string before the bool
                // conversion.
                this.chkBoxCustomText.Checked = FormPublicMethod.OnConvertStringToBool(Convert.ToString(timeType.dispaly_fixed_text));
                this.txtBoxCustomText.Text = timeType.fixed_text;
                this.colorBoxCustomText.SelectColor = Alrerel.Utils.Helper.GlobalHelper.OnConvertStringToColor(timeType.fixed_text_color);

                // Transparency is applied to the main form's middle view, not to a control on this
                // panel.
                GobalData.MainForm.MiddleView.AlphaValue = timeType.transparency;

                //更新按钮状态
                this.UpdateFontBtnFlatStyle();
                // The enable states are refreshed from the check boxes just loaded.
                this.UpdateControlEnable();

                updating = true;

                // Broder Area
                this.borderCheckBox.Checked = FormPublicMethod.OnConvertStringToBool(this.timeNode.Obj.broder_enable.ToString());
                // All four border pickers follow the border check box; the speed picker may be
                // disabled again below, depending on the effect.
                this.borderStyleCmb.Enabled = this.borderCheckBox.Checked;
                this.styleSizeCmb.Enabled = this.borderCheckBox.Checked;
                this.borderSpeedCmb.Enabled = this.borderCheckBox.Checked;
                this.borderEffectsCmb.Enabled = this.borderCheckBox.Checked;

                // The border belonging to this area is the BroderNode under the same program whose
                // association_panel equals the area's unique identifier; the first match wins.
                broderNode = null;
                // A linear scan over the program's children: only BroderNode entries are compared,
                // and the scan stops at the first match.
                for (int i = 0; i < pin.Children.Count; ++i)
                {
                    if (pin.Children[i] is BroderNode)
                    {
                        BroderNode p_BroderNode = (BroderNode)pin.Children[i];
                        if (p_BroderNode.Obj.association_panel.Equals(timeNode.Obj.unique_identifier))
                        {
                            broderNode = p_BroderNode;
                            break;
                        }
                    }
                }

                // A border node with a null or empty unit list is treated like a missing one and
                // gets a default unit.
                if (broderNode != null && broderNode.Obj.broder_unit != null && broderNode.Obj.broder_unit.Count > 0)
                {
                    // Only the first border unit is loaded and edited by this panel.
                    selectBroderUnit = broderNode.Obj.broder_unit[0];
                    // Every capital M is removed from the file name, so an image named M12 selects
                    // the style item 12.
                    string borderStyleName = System.IO.Path.GetFileNameWithoutExtension(selectBroderUnit.file_path);
                    this.borderStyleCmb.SelectedItem = borderStyleName.Replace("M", "");
                    string effects = "";
                    // A border unit stores flicker effects as 62, 63 and 64, while the effect list
                    // names them by 65, 66 and 67; with a non-zero flicker grade these stored values
                    // are mapped back before the name lookup, and any other value is used as is.
                    if (selectBroderUnit.flicker_grade != 0)
                    {
                        if (selectBroderUnit.display_effects == 62)
                        {
                            effects = LedshowYQ.Utils.UtiltsHelper.OnDisplayEffectIndexGetEffectName(65, 3);
                        }
                        else if (selectBroderUnit.display_effects == 63)
                        {
                            effects = LedshowYQ.Utils.UtiltsHelper.OnDisplayEffectIndexGetEffectName(66, 3);
                        }
                        else if (selectBroderUnit.display_effects == 64)
                        {
                            effects = LedshowYQ.Utils.UtiltsHelper.OnDisplayEffectIndexGetEffectName(67, 3);
                        }
                        else
                        {
                            effects = LedshowYQ.Utils.UtiltsHelper.OnDisplayEffectIndexGetEffectName(selectBroderUnit.display_effects, 3);
                        }
                    }
                    else
                    {
                        effects = LedshowYQ.Utils.UtiltsHelper.OnDisplayEffectIndexGetEffectName(selectBroderUnit.display_effects, 3);
                    }
                    // The effect name is translated before the lookup, matching the translated
                    // names that InitBroderDisplayEffects put in the list.
                    this.borderEffectsCmb.SelectedItem = GobalData.allcatalog.GetString(effects);

                    // Combo indexes are one less than the stored speed and width (values 1..8). A
                    // missing or zero value falls back to index 4 (speed 5) and index 3 (width 4).
                    this.borderSpeedCmb.SelectedIndex = selectBroderUnit.display_speed < 1 ? 4 : selectBroderUnit.display_speed - 1;
                    this.styleSizeCmb.SelectedIndex = selectBroderUnit.border_w < 1 ? 3 : selectBroderUnit.border_w - 1;

                    // A missing texture width defaults to 64, the width of the converted strips.
                    selectBroderUnit.texture_w = selectBroderUnit.texture_w <= 0 ? 64 : selectBroderUnit.texture_w;

                    // The source image path is built from the style name with its M prefix, under
                    // image\border next to the executable.
                    string sourcePath = System.AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + this.borderStyleCmb.Text;

                    // Styles after the sixteenth, except the last one in the list, are drawn at a
                    // fixed width of 8, so the size picker is locked to index 7 and the unit's
                    // width forced to 8.
                    if (borderStyleCmb.SelectedIndex > 15 && borderStyleCmb.SelectedIndex != borderStyleCmb.Items.Count - 1)
                    {
                        // The picker index change runs while the guard is set, so
                        // OnBroderStyleSizeChanged does not react to it.
                        this.styleSizeCmb.Enabled = false;
                        this.styleSizeCmb.SelectedIndex = 7;
                        selectBroderUnit.border_w = 8;
                    }
                    else
                    {
                        this.styleSizeCmb.Enabled = true;
                    }

                    // The speed picker state is adjusted only when the border is on; when it is
                    // off, all pickers stay disabled from above.
                    if (this.borderCheckBox.Checked)
                    {
                        // With effect 62 or 65 the speed picker is disabled; the checks cover both
                        // the stored and the listed number of that effect.
                        if (selectBroderUnit.display_effects == 62 || selectBroderUnit.display_effects == 65)
                        {
                            this.borderSpeedCmb.Enabled = false;
                        }
                        else
                        {
                            this.borderSpeedCmb.Enabled = true;
                        }
                    }

                    // Converted border strips are cached on disk as 64 pixels by border width,
                    // keyed by style name and width, and are generated only when the file for that
                    // pair does not yet exist.
                    string key = this.borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                    if (!System.IO.File.Exists((System.AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + key)))
                    {
                        // The style image is scaled to 64 by border width; for width 4 the cached
                        // strip is 64 by 4 and is named after the style and the width, such as
                        // M12_4.
                        Bitmap newImage = FormPublicMethod.OnConvertPicture(sourcePath, new Size(64, selectBroderUnit.border_w), 0);
                        newImage.Save(((System.AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + key)).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                        newImage.Dispose();
                        newImage = null;
                    }

                    // The preview is pointed at the converted strip, not at the source style
                    // image.
                    Alrerel.DynamicallyPre.LedScreen.SetBolder(this.screenInfo.DisplayKey, System.AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + key, "");

                }
                else
                {
                    // No border unit exists yet, so a default one is built from fixed picker
                    // indexes: first style, effect index 2, speed 5, width 4.
                    BroderUnitType broderUnit = new BroderUnitType();

                    // These index changes happen under the guard, so none of the border handlers
                    // runs for them.
                    this.borderStyleCmb.SelectedIndex = 0;
                    this.borderEffectsCmb.SelectedIndex = 2;
                    this.borderSpeedCmb.SelectedIndex = 4;
                    this.styleSizeCmb.SelectedIndex = 3;

                    string sourcePath = System.AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + this.borderStyleCmb.Text;
                    // The effect number is found from the selected name in list 3, the border
                    // effect list used throughout this panel.
                    int effect = LedshowYQ.Utils.UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.borderEffectsCmb.SelectedItem.ToString(), 3);

                    // Index 3 gives a width of 4.
                    broderUnit.border_w = this.styleSizeCmb.SelectedIndex + 1;
                    // Each new unit gets a fresh GUID as its identifier.
                    broderUnit.unique_identifier = Alrerel.Utils.Helper.GlobalHelper.OnCreateGuid();
                    // The listed flicker effects 65, 66 and 67 are stored as 62, 63 and 64; any
                    // other number is stored unchanged.
                    if (effect == 65)
                    {
                        broderUnit.display_effects = 62;
                    }
                    else if (effect == 66)
                    {
                        broderUnit.display_effects = 63;
                    }
                    else if (effect == 67)
                    {
                        broderUnit.display_effects = 64;
                    }
                    else
                    {
                        broderUnit.display_effects = effect;
                    }
                    broderUnit.display_speed = this.borderSpeedCmb.SelectedIndex + 1;
                    // New units get a duration of 5; no control on this panel edits it.
                    broderUnit.duration = 5;
                    // Like OnBroderStyleChanged, the unit stores the source style path, not the
                    // converted strip.
                    broderUnit.file_path = sourcePath;
                    broderUnit.flickerfile_path = "";
                    broderUnit.texture_w = 64;
                    // Stored effects 62, 63 and 64 get flicker grade 0, all others grade 4; Config
                    // uses a non-zero grade to tell which numbering the stored effect uses.
                    if (effect == 62 || effect == 63 || effect == 64)
                    {
                        broderUnit.flicker_grade = 0;
                    }
                    else
                    {
                        broderUnit.flicker_grade = 4;
                    }

                    if (this.borderCheckBox.Checked)
                    {
                        if (effect == 62 || effect == 65)
                        {
                            this.borderSpeedCmb.Enabled = false;
                        }
                        else
                        {
                            this.borderSpeedCmb.Enabled = true;
                        }
                    }

                    // When no border node matches, the new unit is kept only in selectBroderUnit
                    // and is not added to any node.
                    if (broderNode != null)
                    {
                        broderNode.Obj.broder_unit.Add(broderUnit);
                    }
                    selectBroderUnit = broderUnit;

                    // cPath first names the source image and is then replaced by the converted
                    // strip path, which is what AddBolderObj receives.
                    string cPath = System.AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + this.borderStyleCmb.Text;
                    string key = this.borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                    cPath = System.AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + key;
                    if (!System.IO.File.Exists(cPath))
                    {
                        Bitmap newImage = FormPublicMethod.OnConvertPicture(sourcePath, new Size(64, selectBroderUnit.border_w), 0);
                        newImage.Save(cPath.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                        newImage.Dispose();
                        newImage = null;
                    }

                    // The effect is looked up again in the list numbering, so AddBolderObj
                    // receives 65..67 rather than the stored 62..64.
                    effect = LedshowYQ.Utils.UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.borderEffectsCmb.SelectedItem.ToString(), 3);
                    // The preview library receives the speed shifted by 8 and a fixed 4, the same
                    // convention ChangeBolder uses in the effect and speed handlers.
                    Alrerel.DynamicallyPre.LedScreen.AddBolderObj(this.screenInfo.DisplayKey, pin.Obj.unique_identifier, timeNode.Obj.unique_identifier, cPath, "", effect, this.borderSpeedCmb.SelectedIndex + 1 + 8, 4, timeNode.Obj.broder_enable);
                }

                // Only a load that runs to the end, or the catch below, clears the guard; the
                // early return for window type 0 leaves it set.
                updating = false;
                #endregion

            }
            catch (Exception ex)
            {
                // Clearing the guard after a failure lets later edits be saved even though the
                // load was incomplete.
                logger.Error("Config >> ERROR>" + ex.Message);
                updating = false;
            }
        }

        /// <summary>
        /// 刷新属性
        /// </summary>
        private void SaveToTimeType()
        {
            // Each edit writes every field from the controls, not only the one that changed, so
            // the model always matches the whole panel.
            try
            {
                // Only the panel currently shown may write back, and never while the language is
                // being switched, because relocalising controls raises their change events and
                // would otherwise push half-loaded values into the area.
                if(treePanelView.SelectedPropView is LunarView==false||GobalData.IsChangeLanguage)return;
                // Unlike OnNameTextChange, this writes the name even when the box is empty.
                timeType.name = this.txtBoxName.Text;

                // Position and size are accepted only as a pair; if x + w would run past the
                // screen width, both spinners are reset to the last stored values. Example: screen
                // width 128, x 100, w 40 gives 140, so the change is undone.
                if (!((int)this.numUpDownX.Value + (int)this.numUpDownW.Value > screenInfo.Obj.w)) // 面板尺寸限制
                {
                    timeType.x = (int)this.numUpDownX.Value;
                    timeType.w = (int)this.numUpDownW.Value;
                }
                else
                {
                    // Resetting the spinner raises ValueChanged again; with the stored values the
                    // pair is within range, so the second pass accepts them instead of looping.
                    this.numUpDownX.Value = (decimal)timeType.x;
                    this.numUpDownW.Value = (decimal)timeType.w;
                }


                // Example: on a screen 32 high, y 20 with h 16 needs 36, so both spinners go back
                // to the stored values.
                if (!((int)this.numUpDownY.Value + (int)this.numUpDownH.Value > screenInfo.Obj.h)) // 面板尺寸限制
                {
                    timeType.y = (int)this.numUpDownY.Value;
                    timeType.h = (int)this.numUpDownH.Value;
                }
                else
                {
                    this.numUpDownY.Value = (decimal)timeType.y;
                    this.numUpDownH.Value = (decimal)timeType.h;
                }



                // Multi-line checked stores 1, otherwise 0.
                timeType.display_style = FormPublicMethod.OnConvertBoolToInt32(this.rdoBtnMultiline.Checked);

                // The font name comes from the selected item's ToString; with no selection this
                // throws into the catch and nothing further is saved.
                timeType.font = this.comboBoxFontName.SelectedItem.ToString();
                timeType.font_size = (int)this.numUpDownFontSize.Value;
                timeType.font_bold = FormPublicMethod.OnConvertBoolToInt32(this.fontBold);
                timeType.font_italic = FormPublicMethod.OnConvertBoolToInt32(this.fontItalic);
                timeType.font_underline = FormPublicMethod.OnConvertBoolToInt32(this.fontUnderLine);
                timeType.font_alignment = this.fontAlignment;

                timeType.dispaly_fixed_text = FormPublicMethod.OnConvertBoolToInt32(this.chkBoxCustomText.Checked);
                // The custom text is stored trimmed, while the box keeps what was typed.
                timeType.fixed_text = this.txtBoxCustomText.Text.Trim();
                // Each colour is stored as a string, with "#FFFFFF" passed as the fallback value
                // to the converter.
                timeType.fixed_text_color = Alrerel.Utils.Helper.GlobalHelper.OnConvertColorToString(this.colorBoxCustomText.SelectColor, "#FFFFFF");
                timeType.tian_gan_enable = FormPublicMethod.OnConvertBoolToInt32(this.chkBoxHeavenly.Checked);
                timeType.tian_gan_color = Alrerel.Utils.Helper.GlobalHelper.OnConvertColorToString(this.colorBoxHeavenly.SelectColor, "#FFFFFF");
                timeType.lunar_calendar_enable = FormPublicMethod.OnConvertBoolToInt32(this.chkBoxLunarCalendar.Checked);
                timeType.lunar_calendar_color = Alrerel.Utils.Helper.GlobalHelper.OnConvertColorToString(this.colorBoxLunarCalendar.SelectColor, "#FFFFFF");
                timeType.solar_term_enable = FormPublicMethod.OnConvertBoolToInt32(this.chkBoxSolar.Checked);
                timeType.solar_term_color = Alrerel.Utils.Helper.GlobalHelper.OnConvertColorToString(this.colorBoxSolar.SelectColor, "#FFFFFF");

                //更新按钮状态
                this.UpdateFontBtnFlatStyle();
                this.UpdateControlEnable();

                // Every save marks the program as unsaved.
                GobalData.MainForm.programSaved = false;
                // The TimeType is assigned back to the node before the preview struct is built
                // from that node.
                timeNode.Obj = timeType;

                // The struct is kept in the timeArea field, but it is passed to the preview only
                // through the copy in unmanaged memory below.
                timeArea = LedshowYQ.Utils.UtiltsHelper.OnCreateLunarStruct(timeNode);

                // The lunar area struct is marshalled into unmanaged memory for the preview
                // library; the buffer lives only for the duration of the refresh call and is freed
                // right after it, so the library must not keep the pointer.
                int iSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(Alrerel.DynamicallyPre.LedAreaInfo.LunarAreaData));
                // AllocHGlobal reserves exactly the marshalled size of LunarAreaData, and
                // StructureToPtr is called with false because the block is fresh.
                IntPtr ptr = System.Runtime.InteropServices.Marshal.AllocHGlobal(iSize);
                System.Runtime.InteropServices.Marshal.StructureToPtr(timeArea, ptr, false);
                // OnChangeRefresh catches its own exceptions, so the free below is reached even
                // when the preview call fails.
                this.OnChangeRefresh(ptr);
                System.Runtime.InteropServices.Marshal.FreeHGlobal(ptr);
            }
            catch (Exception ex)
            {
                logger.Error("SaveToTimeType >> ERROR>" + ex.Message);
            }

        }
        /// <summary>
        /// 刷新动态库中原始显示区域
        /// </summary>
        /// <param name="ptr"></param>
        private void OnChangeRefresh(IntPtr ptr)
        {
            try
            {
                // The preview replaces its lunar area from the marshalled struct before the size
                // is read back.
                Alrerel.DynamicallyPre.LedScreen.ChangeLunarObj(this.screenInfo.DisplayKey, ptr);

                // The preview library may adjust the requested size (for example to fit the text
                // or the border), so the adjusted width and height are read back and written both
                // to the model and to the spinners.
                int ww = timeNode.Obj.w, hh = timeNode.Obj.h;
                Alrerel.DynamicallyPre.LedScreen.GetAdjustSize(this.screenInfo.DisplayKey, this.timeNode.Obj.unique_identifier, ref ww, ref hh);
                this.timeNode.Obj.w = ww;
                this.timeNode.Obj.h = hh;
                // The guard is not raised here, so these assignments can raise ValueChanged and
                // run OnLocationSizeChanged, which moves the preview area to the adjusted size.
                this.numUpDownW.Value = ww;
                this.numUpDownH.Value = hh;
            }
            catch (Exception ex)
            {
                logger.Error("OnChangeRefresh >> ERROR>" + ex.Message);
            }

        }
        /// <summary>
        /// 属性刷新
        /// </summary>
        public void RefreshValue()
        {
            // Pushes the model's position and size into the spinners without raising saves, and
            // marks the program as changed.
            GobalData.MainForm.programSaved = false;
            // The guard is raised for the assignments and cleared afterwards, even when it was
            // already set before the call.
            updating = true;
            this.numUpDownX.Value = timeType.x;
            this.numUpDownY.Value = timeType.y;
            this.numUpDownW.Value = timeType.w;
            this.numUpDownH.Value = timeType.h;
            updating = false;
        }
        /// <summary>
        /// 更新按钮状态
        /// </summary>
        private void UpdateFontBtnFlatStyle()
        {
            #region 加载数据
            // FlatStyle.Standard marks an active style and Flat an inactive one; the same rule is
            // used for the alignment buttons below.
            if (fontBold)
            {
                this.btnBold.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            }
            else
            {
                this.btnBold.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            }

            if (fontItalic)
            {
                this.btnItalic.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            }
            else
            {
                this.btnItalic.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            }

            if (fontUnderLine)
            {
                this.btnUnderLine.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            }
            else
            {
                this.btnUnderLine.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            }
            if (this.fontAlignment == 1)
            {
                this.btnAlignLeft.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                this.btnAlignCenter.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
                this.btnAlignRight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            }
            else if (this.fontAlignment == 2)
            {
                this.btnAlignLeft.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                this.btnAlignCenter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                this.btnAlignRight.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            }
            else
            {
                // Left is highlighted for alignment 0 and for every other value besides 1 and 2,
                // including -1.
                this.btnAlignLeft.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
                this.btnAlignCenter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                this.btnAlignRight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            }
            #endregion
        }


        /// <summary>
        /// 更新控件可用状态
        /// </summary>
        private void UpdateControlEnable()
        {
            // Each colour box, and the custom text box, is enabled only while its check box is
            // checked.
            this.txtBoxCustomText.Enabled = this.chkBoxCustomText.Checked;
            this.colorBoxCustomText.Enabled = this.chkBoxCustomText.Checked;
            this.colorBoxHeavenly.Enabled = this.chkBoxHeavenly.Checked;
            this.colorBoxLunarCalendar.Enabled = this.chkBoxLunarCalendar.Checked;
            this.colorBoxSolar.Enabled = this.chkBoxSolar.Checked;
        }


        /// <summary>
        /// 初始化字体列表
        /// </summary>
        private void InitFontName()
        {
            // The list is rebuilt from the process-wide font cache; when that cache is null or
            // empty, it is loaded from the system and the method calls itself again to copy it.
            this.comboBoxFontName.Items.Clear();
            if (GobalData.SystemFont != null && GobalData.SystemFont.Count > 0)
            {
                for (int i = 0; i < GobalData.SystemFont.Count; ++i)
                {
                    this.comboBoxFontName.Items.Add(GobalData.SystemFont[i]);
                }
            }
            else
            {
                GobalData.SystemFont = FormPublicMethod.OnGetSystemFontName();
                this.InitFontName();
            }
        }

        #region 事件处理
        /// <summary>
        /// Live move/resize handler: it only moves the area in the preview and does not rebuild the
        /// lunar struct, so the size adjustment from the preview library is not applied here.
        /// </summary>
        private void OnLocationSizeChanged(object sender, EventArgs e)
        {
            // Unlike SaveToTimeType, this handler also returns while the language is being
            // switched, and it rebuilds no struct.
            if (updating || GobalData.IsChangeLanguage)
                return;

            // 判断合法性
            if (!((int)this.numUpDownX.Value + (int)this.numUpDownW.Value > screenInfo.Obj.w)) // 面板尺寸限制
            {
                this.timeType.x = (int)this.numUpDownX.Value;
                this.timeType.w = (int)this.numUpDownW.Value;

            }
            else
            {
                // Resetting the spinners raises ValueChanged again; with the stored pair the
                // nested call takes the accepting branch and moves the area.
                this.numUpDownX.Value = timeType.x;
                this.numUpDownW.Value = timeType.w;
            }

            if (!((int)this.numUpDownY.Value + (int)this.numUpDownH.Value > screenInfo.Obj.h)) // 面板尺寸限制
            {
                this.timeType.y = (int)this.numUpDownY.Value;
                this.timeType.h = (int)this.numUpDownH.Value;
            }
            else
            {
                this.numUpDownY.Value = timeType.y;
                this.numUpDownH.Value = timeType.h;
            }

            // MoveObj takes the corners as left, top, right, bottom. Example: x 10, y 4, w 64, h
            // 16 sends 10, 4, 74, 20.
            Alrerel.DynamicallyPre.LedScreen.MoveObj(this.screenInfo.DisplayKey, this.timeType.x, this.timeType.y, this.timeType.x + this.timeType.w, this.timeType.y + this.timeType.h);

            // Only the move and the unsaved flag are applied here; other fields reach the model on
            // the next SaveToTimeType.
            GobalData.MainForm.programSaved = false;
        }


        /// <summary>
        /// Raised by the font list; ignored while the guard is set, otherwise the whole area is
        /// saved.
        /// </summary>
        private void OnControllerChanged(object sender, EventArgs e)
        {
            if (updating)
                return;
            SaveToTimeType();
        }



        /// <summary>
        /// Raised by the font-size spinner; Config sets its value under the guard, so loading does
        /// not save.
        /// </summary>
        private void OnFontSizeChanged(object sender, EventArgs e)
        {
            if (updating)
                return;
            SaveToTimeType();
        }



        /// <summary>
        /// The style buttons do not check the guard; the toggle always happens, and SaveToTimeType
        /// decides on its own checks whether to write it.
        /// </summary>
        private void OnBoldClick(object sender, EventArgs e)
        {
            this.fontBold = !this.fontBold;
            SaveToTimeType();
        }


        private void OnItalicClick(object sender, EventArgs e)
        {
            this.fontItalic = !this.fontItalic;
            SaveToTimeType();
        }

        private void OnUnderLineClick(object sender, EventArgs e)
        {
            this.fontUnderLine = !this.fontUnderLine;
            SaveToTimeType();
        }

        /// <summary>
        /// Alignment values are 0 left, 1 centre and 2 right, as read by UpdateFontBtnFlatStyle.
        /// </summary>
        private void OnAlignLeftClick(object sender, EventArgs e)
        {
            this.fontAlignment = 0;
            SaveToTimeType();
        }

        private void OnAlignCenterClick(object sender, EventArgs e)
        {
            this.fontAlignment = 1;
            SaveToTimeType();
        }

        private void OnAlignRightClick(object sender, EventArgs e)
        {
            this.fontAlignment = 2;
            SaveToTimeType();
        }

        /// <summary>
        /// Shared by all four colour boxes through their Click events; whatever colour each box
        /// holds is saved with the rest of the panel.
        /// </summary>
        private void colorBoxCustomText_ColorChanged(object sender, EventArgs e)
        {
            if (updating)
                return;
            SaveToTimeType();
        }

        /// <summary>
        /// 透明度调节
        /// </summary>
        /// <param name="alpha"></param>
        internal void OnAlphaChange(int alpha)
        {
            // Not guarded by updating: the value is stored and sent to the preview whenever this
            // is called from outside the panel.
            try
            {
                this.timeType.transparency = alpha;

                // Transparency is kept as 0..100 and sent to the preview as a fraction, so 75
                // becomes 0.75.
                Alrerel.DynamicallyPre.LedScreen.ChangeAlpha(this.screenInfo.DisplayKey, (float)(this.timeType.transparency / 100.0));

                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.Error("OnAlphaChange >> ERROR>" + ex.Message);
            }
        }

        /// <summary>
        /// 选择改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnHeavenlyCheckedChanged(object sender, EventArgs e)
        {
            // 都不选中时, 这里会禁止，只能选中一个
            if (!this.chkBoxHeavenly.Checked && !this.chkBoxLunarCalendar.Checked && !this.chkBoxSolar.Checked)
            {
                ((CheckBox)sender).Checked = true;
            }

            // When the box was forced back on, that assignment already raised this handler again
            // and saved once, so this call saves a second time with the same values.
            OnSingleCheckedChanged(sender, e);
        }


        /// <summary>
        /// Shared by the two radio buttons, the custom-text check box and the custom-text box.
        /// </summary>
        private void OnSingleCheckedChanged(object sender, EventArgs e)
        {
            if (updating)
                return;

            SaveToTimeType();
        }

        /// <summary>
        /// An empty name is never written to the model or the tree, so clearing the box leaves the
        /// previous name in place until new text is typed.
        /// </summary>
        private void OnNameTextChange(object sender, EventArgs e)
        {
            //当文本框内容为空时，直接返回
            if (string.IsNullOrEmpty(txtBoxName.Text))
                return;
            // Only the model and the tree label change; the preview gets the name on the next
            // save.
            this.timeType.name = txtBoxName.Text;
            // The selected tree node is assumed to be this area's node, since its text is
            // overwritten directly.
            GobalData.MainForm.LeftView.treePanelView.programTreeView.SelectedNode.Text = this.timeType.name;
        }




        private void OnBorderChecked(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                    return;
                // The guard is raised before the pickers change, so any events from enabling or
                // reselecting do not reach the border handlers.
                updating = true;

                this.borderStyleCmb.Enabled = this.borderCheckBox.Checked;
                this.styleSizeCmb.Enabled = this.borderCheckBox.Checked;
                this.borderSpeedCmb.Enabled = this.borderCheckBox.Checked;
                this.borderEffectsCmb.Enabled = this.borderCheckBox.Checked;
                if (this.borderCheckBox.Checked)
                {
                    // The preview border is switched on first, then the node's flag is set to 1.
                    Alrerel.DynamicallyPre.LedScreen.EnableBolderObj(this.screenInfo.DisplayKey, 1);
                    timeNode.Obj.broder_enable = 1;

                    // The speed picker is re-evaluated against the current effect, because
                    // enabling all pickers above would otherwise turn it back on for effects 62
                    // and 65.
                    int effect = LedshowYQ.Utils.UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.borderEffectsCmb.SelectedItem.ToString(), 3);
                    if (effect == 62 || effect == 65)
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
                    Alrerel.DynamicallyPre.LedScreen.EnableBolderObj(this.screenInfo.DisplayKey, 0);
                    timeNode.Obj.broder_enable = 0;
                }
                // Turning the border on or off can change the area's usable size, so the size is
                // read back; the spinner changes happen under the guard and do not move the area.
                OnGetPanelSize();
                // Cleared only on the normal path here; the catch clears it as well.
                updating = false;
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                updating = false;
                logger.Error("OnBorderChecked >> ERROR>" + ex.Message);
            }
        }

        private void OnBroderStyleChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                    return;
                // Raised so that forcing the size picker below does not run
                // OnBroderStyleSizeChanged.
                updating = true;
                string sourcePath = System.AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + this.borderStyleCmb.Text;
                // Same fixed-width rule as in Config: styles past the sixteenth, except the last,
                // are drawn only at width 8.
                if (borderStyleCmb.SelectedIndex > 15 && borderStyleCmb.SelectedIndex != borderStyleCmb.Items.Count - 1)
                {
                    this.styleSizeCmb.Enabled = false;
                    this.styleSizeCmb.SelectedIndex = 7;
                    // Only the unit's width is forced to 8; the preview gets the new width through
                    // the SetBolder call below.
                    selectBroderUnit.border_w = 8;
                }
                else
                {
                    this.styleSizeCmb.Enabled = true;
                }

                string key = this.borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                if (!System.IO.File.Exists((System.AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + key)))
                {
                    Bitmap newImage = FormPublicMethod.OnConvertPicture(sourcePath, new Size(64, selectBroderUnit.border_w), 0);
                    newImage.Save(((System.AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + key)).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                    newImage.Dispose();
                    newImage = null;
                }

                // The preview switches to the converted strip for the new style at the unit's
                // current width.
                Alrerel.DynamicallyPre.LedScreen.SetBolder(this.screenInfo.DisplayKey, System.AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + key, "");
                // The unit keeps the path of the source style image, not of the converted strip;
                // the strip is rebuilt from it and the width.
                selectBroderUnit.file_path = sourcePath;
                updating = false;
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.Error("OnBroderStyleChanged >> ERROR>" + ex.Message);
                updating = false;
            }
        }

        /// <summary>
        /// Reads the preview's adjusted size into the node and spinners; it has no try block, so
        /// exceptions go to the caller's catch, and its spinner changes are ignored when the caller
        /// holds the guard.
        /// </summary>
        private void OnGetPanelSize()
        {
            int ww = timeNode.Obj.w, hh = timeNode.Obj.h;
            Alrerel.DynamicallyPre.LedScreen.GetAdjustSize(this.screenInfo.DisplayKey, this.timeNode.Obj.unique_identifier, ref ww, ref hh);
            this.timeNode.Obj.w = ww;
            this.timeNode.Obj.h = hh;
            this.numUpDownW.Value = ww;
            this.numUpDownH.Value = hh;
        }

        private void OnBroderStyleSizeChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                    return;
                updating = true;

                // Picker index i stores width i + 1, so index 7 gives 8.
                selectBroderUnit.border_w = this.styleSizeCmb.SelectedIndex + 1;

                string sourcePath = System.AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + this.borderStyleCmb.Text;
                string key = this.borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                if (!System.IO.File.Exists((System.AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + key)))
                {
                    Bitmap newImage = FormPublicMethod.OnConvertPicture(sourcePath, new Size(64, selectBroderUnit.border_w), 0);
                    newImage.Save(((System.AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + key)).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                    newImage.Dispose();
                    newImage = null;
                }
                // A new width changes the cache key, so a strip for that width is converted and
                // then handed to the preview.
                Alrerel.DynamicallyPre.LedScreen.SetBolder(this.screenInfo.DisplayKey, System.AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + key, "");

                // Changing the border width can change how much room the preview library reserves,
                // so the area size is read back.
                OnGetPanelSize();

                updating = false;
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.Error("OnBroderStyleSizeChanged >> ERROR>" + ex.Message);
                updating = false;
            }
        }

        private void OnBroderEffectsChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                    return;
                updating = true;
                // With no selected item this throws, and the catch clears the guard.
                string effect = this.borderEffectsCmb.SelectedItem.ToString();

                // List 3 is the border effect list used throughout this panel.
                int effectIndex = LedshowYQ.Utils.UtiltsHelper.OnDisplayEffectNameGetEffectIndex(effect, 3);
                // The preview takes the effect in the list numbering, while the unit stores the
                // flicker effects 65..67 as 62..64.
                Alrerel.DynamicallyPre.LedScreen.ChangeBolder(this.screenInfo.DisplayKey, this.borderSpeedCmb.SelectedIndex + 1 + 8, 4, effectIndex);
                // Example: selecting the effect listed as 65 stores 62 in the unit and gives
                // flicker grade 4, so Config maps it back to 65.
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
                // The flicker grade is decided on the list numbering: 62..64 get grade 0,
                // everything else, including 65..67, gets grade 4.
                if (effectIndex == 62 || effectIndex == 63 || effectIndex == 64)
                {
                    selectBroderUnit.flicker_grade = 0;
                }
                else
                {
                    selectBroderUnit.flicker_grade = 4;
                }
                // Effects 62 and 65 disable speed selection here whether or not the border check
                // box is on.
                if (effectIndex == 62 || effectIndex == 65)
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
            catch (Exception ex)
            {
                logger.Error("OnBroderEffectsChanged >> ERROR>" + ex.Message);
                updating = false;
            }
        }

        /// <summary>
        /// Example: picker index 4 sends 13 to the preview and stores a speed of 5.
        /// </summary>
        private void OnBroderSpeedChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                    return;
                updating = true;
                string effect = this.borderEffectsCmb.SelectedItem.ToString();

                int effectIndex = LedshowYQ.Utils.UtiltsHelper.OnDisplayEffectNameGetEffectIndex(effect, 3);
                // Speed is sent together with the current effect because ChangeBolder sets both at
                // once.
                Alrerel.DynamicallyPre.LedScreen.ChangeBolder(this.screenInfo.DisplayKey, this.borderSpeedCmb.SelectedIndex + 1 + 8, 4, effectIndex);
                // Only the speed is stored; the effect sent with it is not written back here.
                selectBroderUnit.display_speed = this.borderSpeedCmb.SelectedIndex + 1;
                updating = false;
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.Error("OnBroderSpeedChanged >> ERROR>" + ex.Message);
                updating = false;
            }
        }

        /// <summary>
        /// Each entry shows the style's preview strip from imageList at the same index, with its
        /// name drawn to the right of the strip's width.
        /// </summary>
        private void OnBorderStyleDrawItem(object sender, DrawItemEventArgs e)
        {
            try
            {
                // Each item is drawn from its bounds: the strip at the left edge and the text
                // offset by the image list's width of 64.
                Graphics g = e.Graphics;
                Rectangle r = e.Bounds;
                Size size = imageList.ImageSize;
                // A new FontDialog is created for every drawn item, only to take its default Font
                // for the text.
                FontDialog fontDialog = new FontDialog();
                Font f = fontDialog.Font;

                // Index -1 is used for drawing with no item, so nothing is drawn then.
                if (e.Index >= 0)
                {
                    string text = (string)borderStyleCmb.Items[e.Index];
                    StringFormat sf = new StringFormat();
                    sf.Alignment = StringAlignment.Near;
                    // Both branches draw the same strip, text and focus rectangle.
                    if (e.State == (DrawItemState.NoAccelerator | DrawItemState.NoFocusRect))
                    {
                        //当鼠标划过时绘制  
                        imageList.Draw(e.Graphics, r.Left, r.Top, e.Index);
                        e.Graphics.DrawString(text, f, new SolidBrush(Color.Black), r.Left + size.Width, r.Top);
                        e.DrawFocusRectangle();
                    }
                    else
                    {
                        //正常绘制  

                        imageList.Draw(e.Graphics, r.Left, r.Top, e.Index);
                        e.Graphics.DrawString(text, f, new SolidBrush(Color.Black), r.Left + size.Width, r.Top);
                        e.DrawFocusRectangle();
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("OnBorderStyleDrawItem >> ERROR>" + ex.Message);
            }
        }

        private void InitBroderDisplayEffects()
        {
            try
            {
                // The flag is cleared again at the end, so Config, which calls this while loading,
                // raises it again before filling the controls.
                updating = true;
                this.borderEffectsCmb.Items.Clear();
                int key = 0;
                string effectName = "";
                // Items are added in the dictionary's enumeration order, and each name is
                // translated before being added.
                foreach (KeyValuePair<int, string> kvp in GobalData.BorderDisplayEffects)
                {
                    key = kvp.Key;
                    effectName = GobalData.allcatalog.GetString(kvp.Value);
                    this.borderEffectsCmb.Items.Add(effectName);
                }
                updating = false;
            }
            catch (Exception ex)
            {
                logger.Error("InitBroderDisplayEffects >> ERROR>" + ex.Message);
            }
        }

        /// <summary>
        /// Both speed and border width run 1..8, so a picker index is always the value minus one.
        /// </summary>
        private void InitBroderSpeed()
        {
            // Both lists get the values 1 to 8 as ints.
            this.borderSpeedCmb.Items.Clear();
            for (int i = 1; i <= 8; ++i)
            {
                this.borderSpeedCmb.Items.Add(i);
            }

            this.styleSizeCmb.Items.Clear();
            for (int i = 1; i <= 8; ++i)
            {
                this.styleSizeCmb.Items.Add(i);
            }

        }
        /// <summary>
        /// Style names and images come from two parallel lists that must have the same order and
        /// length; index i names the image at index i.
        /// </summary>
        private void InitBorderStyle()
        {
            // GobalData.BroderImages is indexed with the same i as BroderStrs; if it is shorter,
            // the indexer throws and the catch leaves both lists filled only up to that point.
            try
            {

                this.borderStyleCmb.Items.Clear();
                imageList.Images.Clear();

                // The combo's item order is what gives meaning to the index thresholds used
                // elsewhere, such as the fixed-width rule for styles after the sixteenth.
                for (int i = 0; i < GobalData.MainForm.LeftView.treePanelView.BroderStrs.Count; ++i)
                {
                    this.borderStyleCmb.Items.Add(GobalData.MainForm.LeftView.treePanelView.BroderStrs[i]);
                    imageList.Images.Add((Image)GobalData.BroderImages[i]);
                }
            }
            catch (Exception ex)
            {
                logger.Error("InitBorderStyle >> ERROR>" + ex.Message);
            }
        }

        #endregion


    }
}
