/*
 * Edits one JSON-sourced text element of an LED program: its name and area, font styling, data
 * source and parameters, URL, field and update interval, and its display effect, speed and stay
 * time. Config copies a JsonNode and its screen into the controls, and the change handlers write
 * edits back into the element and push them to the preview through LedScreen calls. The Enter
 * button fetches JSON from the URL, reads the chosen field, keeps that value on the node and
 * renders it through OnDisplay, which marshals a text struct into unmanaged memory for the
 * preview. A shared updating flag must be held whenever code changes controls, so the handlers
 * ignore those changes. Config must run before any handler uses jsonNode, jsonType or screenInfo.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Alrerel.DynamicallyPre;
using LedshowYQ.Model;
using LedshowYQ.Utils;
using Alrerel.Utils.Helper;
using Alrerel.Xml;
using Alrerel.Utils;
using LedshowYQ;
using LedshowYQ.UtilsView;
using Alrerel.DBUtils;
using System.Drawing;
using Ledshow.Controller;

namespace LedshowYQ.PopView
{
    /// <summary>
    /// One instance is built with the tree panel and can be loaded many times. Each Config call
    /// replaces the node, element, screen and program references and refills the controls.
    /// </summary>
    public class JsonView : UserControl
    {
        /// <summary>
        /// Methods that use a try block only log the exception message through this logger and
        /// carry on, so a failure part-way leaves the element partly updated.
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(typeof(JsonView));

        /// <summary>
        /// Holds the original property values of the controls so that Localizer.Revert can restore
        /// them before Localize translates again. Both the constructor and Config rely on this pair
        /// of calls.
        /// </summary>
        private GNU.Gettext.WinForms.ObjectPropertiesStore store = new GNU.Gettext.WinForms.ObjectPropertiesStore();
        #region 对象及变量
        /// <summary>
        /// Set by the constructor. OnSaveToJsonType reads its SelectedPropView and saves nothing
        /// unless this panel is the selected property view.
        /// </summary>
        public TreePanelView treePanelView;

        /// <summary>
        /// The tree node being edited. Its Obj is the element, and its GetData holds the last value
        /// fetched by the Enter button, which Config and OnSaveToJsonType pass to the preview.
        /// </summary>
        private JsonNode jsonNode;
        /// <summary>
        /// The element taken from the node in Config. Handlers change its fields directly, and
        /// OnSaveToJsonType assigns it back to the node.
        /// </summary>
        private JsonType jsonType;
        /// <summary>
        /// Supplies the screen width and height that bound the area, the DisplayKey passed to every
        /// LedScreen call, the protocol version that picks the speed mapping, and the device type
        /// that picks the effect list.
        /// </summary>
        private ScreenNode screenInfo;
        /// <summary>
        /// The parent program node. When its program_share flag is set, Config disables the whole
        /// panel and shows the sharing message.
        /// </summary>
        private ProgramInfoNode pin;
        private BroderNode broderNode;
        private BroderUnitType selectBroderUnit;

        /// <summary>
        /// Guard flag: handlers that test it return at once while it is true, so values set by code
        /// are not saved or sent to the preview. The style and alignment click handlers and
        /// OnNameTextChange do not test it.
        /// </summary>
        private bool updating = false;

        // 字体加粗
        private bool fontBold;
        // 字体倾斜
        private bool fontItalic;
        // 字体下划线
        private bool fontUnderLine;
        // 字体水平对齐方式 0-左 1-右 2-中
        private int fontAlignment;
        //显示效果
        private DynamicUnitType dyUnitType;
        #endregion

        /// <summary>
        /// 释放所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components owns the ImageList created in InitializeComponent, so disposing it
            // releases that list along with the control.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JsonView));
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.formatTextBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.dataSourceSkinComboBox = new CCWin.SkinControl.SkinComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.settingBtn = new System.Windows.Forms.Button();
            this.fontToolStrip = new System.Windows.Forms.ToolStrip();
            this.blodToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.italicToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.underlineToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.leftToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.cenertToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.rightToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.enterBtn = new System.Windows.Forms.Button();
            this.volumnLabel = new System.Windows.Forms.Label();
            this.urlTextBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.fieldTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.numericUpDownUpdateTime = new System.Windows.Forms.NumericUpDown();
            this.comboBoxFontName = new CCWin.SkinControl.SkinComboBox();
            this.txtBoxCustomText = new System.Windows.Forms.TextBox();
            this.numUpDownFontSize = new System.Windows.Forms.NumericUpDown();
            this.labFontName = new System.Windows.Forms.Label();
            this.chkBoxCustomText = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.usehelperLinkLabel = new System.Windows.Forms.LinkLabel();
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
            this.groupBoxDisplayEffects = new System.Windows.Forms.GroupBox();
            this.cmbDisplayEffects = new CCWin.SkinControl.SkinComboBox();
            this.cmbDisplaySpeed = new CCWin.SkinControl.SkinComboBox();
            this.numUpDownStayTime = new System.Windows.Forms.NumericUpDown();
            this.labelStayTime = new System.Windows.Forms.Label();
            this.labelDisplaySpeed = new System.Windows.Forms.Label();
            this.labelDisplayEffects = new System.Windows.Forms.Label();
            this.colorBoxJson = new LedshowYQ.Preview.ColorComBox.ColorCombox();
            this.colorBoxCustomText = new LedshowYQ.Preview.ColorComBox.ColorCombox();
            this.groupBox3.SuspendLayout();
            this.fontToolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownUpdateTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownFontSize)).BeginInit();
            this.groupBoxLocation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownW)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownX)).BeginInit();
            this.groupBoxDisplayEffects.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownStayTime)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.formatTextBox);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.dataSourceSkinComboBox);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.settingBtn);
            this.groupBox3.Controls.Add(this.colorBoxJson);
            this.groupBox3.Controls.Add(this.fontToolStrip);
            this.groupBox3.Controls.Add(this.colorBoxCustomText);
            this.groupBox3.Controls.Add(this.enterBtn);
            this.groupBox3.Controls.Add(this.volumnLabel);
            this.groupBox3.Controls.Add(this.urlTextBox);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.fieldTextBox);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.numericUpDownUpdateTime);
            this.groupBox3.Controls.Add(this.comboBoxFontName);
            this.groupBox3.Controls.Add(this.txtBoxCustomText);
            this.groupBox3.Controls.Add(this.numUpDownFontSize);
            this.groupBox3.Controls.Add(this.labFontName);
            this.groupBox3.Controls.Add(this.chkBoxCustomText);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.usehelperLinkLabel);
            this.groupBox3.Location = new System.Drawing.Point(125, -3);
            this.groupBox3.Margin = new System.Windows.Forms.Padding(0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Padding = new System.Windows.Forms.Padding(0);
            this.groupBox3.Size = new System.Drawing.Size(565, 168);
            this.groupBox3.TabIndex = 14;
            this.groupBox3.TabStop = false;
            // 
            // formatTextBox
            // 
            this.formatTextBox.Location = new System.Drawing.Point(7, 87);
            this.formatTextBox.Name = "formatTextBox";
            this.formatTextBox.Size = new System.Drawing.Size(196, 25);
            this.formatTextBox.TabIndex = 97;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(4, 69);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 20);
            this.label3.TabIndex = 96;
            this.label3.Text = "Format";
            // 
            // dataSourceSkinComboBox
            // 
            this.dataSourceSkinComboBox.BaseColor = System.Drawing.SystemColors.Control;
            this.dataSourceSkinComboBox.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.dataSourceSkinComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.dataSourceSkinComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dataSourceSkinComboBox.FormattingEnabled = true;
            this.dataSourceSkinComboBox.Location = new System.Drawing.Point(6, 37);
            this.dataSourceSkinComboBox.Name = "dataSourceSkinComboBox";
            this.dataSourceSkinComboBox.Size = new System.Drawing.Size(197, 26);
            this.dataSourceSkinComboBox.TabIndex = 95;
            this.dataSourceSkinComboBox.WaterText = "";
            this.dataSourceSkinComboBox.SelectedIndexChanged += new System.EventHandler(this.OnDataSoruceSelectedChange);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 20);
            this.label2.TabIndex = 94;
            this.label2.Text = "Data source";
            // 
            // settingBtn
            // 
            this.settingBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.settingBtn.Location = new System.Drawing.Point(41, 122);
            this.settingBtn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.settingBtn.Name = "settingBtn";
            this.settingBtn.Size = new System.Drawing.Size(111, 41);
            this.settingBtn.TabIndex = 93;
            this.settingBtn.Text = "Param config";
            this.settingBtn.UseVisualStyleBackColor = true;
            this.settingBtn.Click += new System.EventHandler(this.OnParamConfigBtnClick);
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
            this.fontToolStrip.Location = new System.Drawing.Point(529, 95);
            this.fontToolStrip.Name = "fontToolStrip";
            this.fontToolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.fontToolStrip.Size = new System.Drawing.Size(24, 19);
            this.fontToolStrip.TabIndex = 92;
            this.fontToolStrip.Text = "Font";
            // 
            // blodToolStripButton
            // 
            this.blodToolStripButton.AutoSize = false;
            this.blodToolStripButton.BackColor = System.Drawing.Color.Transparent;
            this.blodToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.blodToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("blodToolStripButton.Image")));
            this.blodToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.blodToolStripButton.Name = "blodToolStripButton";
            this.blodToolStripButton.Size = new System.Drawing.Size(23, 20);
            this.blodToolStripButton.Click += new System.EventHandler(this.OnBoldClick);
            // 
            // italicToolStripButton
            // 
            this.italicToolStripButton.BackColor = System.Drawing.Color.Transparent;
            this.italicToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.italicToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("italicToolStripButton.Image")));
            this.italicToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.italicToolStripButton.Name = "italicToolStripButton";
            this.italicToolStripButton.Size = new System.Drawing.Size(23, 20);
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
            // enterBtn
            // 
            this.enterBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.enterBtn.Location = new System.Drawing.Point(158, 122);
            this.enterBtn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.enterBtn.Name = "enterBtn";
            this.enterBtn.Size = new System.Drawing.Size(111, 41);
            this.enterBtn.TabIndex = 86;
            this.enterBtn.Text = "Enter";
            this.enterBtn.UseVisualStyleBackColor = true;
            this.enterBtn.Click += new System.EventHandler(this.OnEnter);
            // 
            // volumnLabel
            // 
            this.volumnLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.volumnLabel.Location = new System.Drawing.Point(376, 18);
            this.volumnLabel.Name = "volumnLabel";
            this.volumnLabel.Size = new System.Drawing.Size(2, 145);
            this.volumnLabel.TabIndex = 80;
            // 
            // urlTextBox
            // 
            this.urlTextBox.Location = new System.Drawing.Point(209, 37);
            this.urlTextBox.Name = "urlTextBox";
            this.urlTextBox.Size = new System.Drawing.Size(161, 25);
            this.urlTextBox.TabIndex = 77;
            this.urlTextBox.TextChanged += new System.EventHandler(this.OnUrlTextChange);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(209, 19);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(35, 20);
            this.label4.TabIndex = 76;
            this.label4.Text = "URL";
            // 
            // fieldTextBox
            // 
            this.fieldTextBox.Location = new System.Drawing.Point(209, 87);
            this.fieldTextBox.Name = "fieldTextBox";
            this.fieldTextBox.Size = new System.Drawing.Size(161, 25);
            this.fieldTextBox.TabIndex = 79;
            this.fieldTextBox.TextChanged += new System.EventHandler(this.OnFieldTextChange);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(209, 69);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 20);
            this.label1.TabIndex = 78;
            this.label1.Text = "Field";
            // 
            // numericUpDownUpdateTime
            // 
            this.numericUpDownUpdateTime.DecimalPlaces = 1;
            this.numericUpDownUpdateTime.Location = new System.Drawing.Point(384, 38);
            this.numericUpDownUpdateTime.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.numericUpDownUpdateTime.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.numericUpDownUpdateTime.Name = "numericUpDownUpdateTime";
            this.numericUpDownUpdateTime.Size = new System.Drawing.Size(114, 25);
            this.numericUpDownUpdateTime.TabIndex = 74;
            this.numericUpDownUpdateTime.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownUpdateTime.ValueChanged += new System.EventHandler(this.OnUpdateJsonChange);
            // 
            // comboBoxFontName
            // 
            this.comboBoxFontName.BaseColor = System.Drawing.SystemColors.Control;
            this.comboBoxFontName.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.comboBoxFontName.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxFontName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFontName.FormattingEnabled = true;
            this.comboBoxFontName.Location = new System.Drawing.Point(383, 91);
            this.comboBoxFontName.Name = "comboBoxFontName";
            this.comboBoxFontName.Size = new System.Drawing.Size(87, 26);
            this.comboBoxFontName.TabIndex = 73;
            this.comboBoxFontName.WaterText = "";
            this.comboBoxFontName.SelectedIndexChanged += new System.EventHandler(this.OnControllerChanged);
            // 
            // txtBoxCustomText
            // 
            this.txtBoxCustomText.Location = new System.Drawing.Point(383, 139);
            this.txtBoxCustomText.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtBoxCustomText.Name = "txtBoxCustomText";
            this.txtBoxCustomText.Size = new System.Drawing.Size(134, 25);
            this.txtBoxCustomText.TabIndex = 25;
            this.txtBoxCustomText.Visible = false;
            this.txtBoxCustomText.TextChanged += new System.EventHandler(this.OnSingleCheckedChanged);
            // 
            // numUpDownFontSize
            // 
            this.numUpDownFontSize.Location = new System.Drawing.Point(473, 92);
            this.numUpDownFontSize.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.numUpDownFontSize.Minimum = new decimal(new int[] {
            7,
            0,
            0,
            0});
            this.numUpDownFontSize.Name = "numUpDownFontSize";
            this.numUpDownFontSize.Size = new System.Drawing.Size(33, 25);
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
            this.labFontName.Location = new System.Drawing.Point(383, 73);
            this.labFontName.Name = "labFontName";
            this.labFontName.Size = new System.Drawing.Size(39, 20);
            this.labFontName.TabIndex = 15;
            this.labFontName.Text = "Font";
            // 
            // chkBoxCustomText
            // 
            this.chkBoxCustomText.AutoSize = true;
            this.chkBoxCustomText.Location = new System.Drawing.Point(383, 120);
            this.chkBoxCustomText.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkBoxCustomText.Name = "chkBoxCustomText";
            this.chkBoxCustomText.Size = new System.Drawing.Size(111, 24);
            this.chkBoxCustomText.TabIndex = 24;
            this.chkBoxCustomText.Text = "Custom text";
            this.chkBoxCustomText.UseVisualStyleBackColor = true;
            this.chkBoxCustomText.Visible = false;
            this.chkBoxCustomText.CheckedChanged += new System.EventHandler(this.OnSingleCheckedChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(384, 20);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(128, 20);
            this.label5.TabIndex = 87;
            this.label5.Text = "Update interval(s)";
            // 
            // usehelperLinkLabel
            // 
            this.usehelperLinkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.usehelperLinkLabel.Location = new System.Drawing.Point(272, 139);
            this.usehelperLinkLabel.Name = "usehelperLinkLabel";
            this.usehelperLinkLabel.Size = new System.Drawing.Size(98, 20);
            this.usehelperLinkLabel.TabIndex = 91;
            this.usehelperLinkLabel.TabStop = true;
            this.usehelperLinkLabel.Text = "? Instructions for use";
            this.usehelperLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnUseHelp);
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
            this.groupBoxLocation.TabIndex = 0;
            this.groupBoxLocation.TabStop = false;
            // 
            // numUpDownH
            // 
            this.numUpDownH.Location = new System.Drawing.Point(63, 140);
            this.numUpDownH.Name = "numUpDownH";
            this.numUpDownH.Size = new System.Drawing.Size(56, 25);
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
            this.numUpDownY.Size = new System.Drawing.Size(56, 25);
            this.numUpDownY.TabIndex = 6;
            this.numUpDownY.ValueChanged += new System.EventHandler(this.OnLocationSizeChanged);
            // 
            // numUpDownW
            // 
            this.numUpDownW.Location = new System.Drawing.Point(3, 140);
            this.numUpDownW.Name = "numUpDownW";
            this.numUpDownW.Size = new System.Drawing.Size(56, 25);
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
            this.numUpDownX.Size = new System.Drawing.Size(56, 25);
            this.numUpDownX.TabIndex = 4;
            this.numUpDownX.ValueChanged += new System.EventHandler(this.OnLocationSizeChanged);
            // 
            // labelH
            // 
            this.labelH.AutoSize = true;
            this.labelH.Location = new System.Drawing.Point(61, 122);
            this.labelH.Name = "labelH";
            this.labelH.Size = new System.Drawing.Size(55, 20);
            this.labelH.TabIndex = 9;
            this.labelH.Text = "Height";
            // 
            // txtBoxName
            // 
            this.txtBoxName.Location = new System.Drawing.Point(3, 37);
            this.txtBoxName.Name = "txtBoxName";
            this.txtBoxName.Size = new System.Drawing.Size(116, 25);
            this.txtBoxName.TabIndex = 2;
            this.txtBoxName.TextChanged += new System.EventHandler(this.OnNameTextChange);
            // 
            // labelW
            // 
            this.labelW.AutoSize = true;
            this.labelW.Location = new System.Drawing.Point(3, 122);
            this.labelW.Name = "labelW";
            this.labelW.Size = new System.Drawing.Size(50, 20);
            this.labelW.TabIndex = 7;
            this.labelW.Text = "Width";
            // 
            // labelY
            // 
            this.labelY.AutoSize = true;
            this.labelY.Location = new System.Drawing.Point(61, 71);
            this.labelY.Name = "labelY";
            this.labelY.Size = new System.Drawing.Size(17, 20);
            this.labelY.TabIndex = 5;
            this.labelY.Text = "Y";
            // 
            // labelX
            // 
            this.labelX.AutoSize = true;
            this.labelX.Location = new System.Drawing.Point(3, 71);
            this.labelX.Name = "labelX";
            this.labelX.Size = new System.Drawing.Size(18, 20);
            this.labelX.TabIndex = 3;
            this.labelX.Text = "X";
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(3, 20);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(49, 20);
            this.labelName.TabIndex = 1;
            this.labelName.Text = "Name";
            // 
            // shareProgramLabel
            // 
            this.shareProgramLabel.AutoSize = true;
            this.shareProgramLabel.Location = new System.Drawing.Point(0, -3);
            this.shareProgramLabel.Name = "shareProgramLabel";
            this.shareProgramLabel.Size = new System.Drawing.Size(0, 20);
            this.shareProgramLabel.TabIndex = 47;
            this.shareProgramLabel.Visible = false;
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList.ImageSize = new System.Drawing.Size(64, 8);
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // groupBoxDisplayEffects
            // 
            this.groupBoxDisplayEffects.Controls.Add(this.cmbDisplayEffects);
            this.groupBoxDisplayEffects.Controls.Add(this.cmbDisplaySpeed);
            this.groupBoxDisplayEffects.Controls.Add(this.numUpDownStayTime);
            this.groupBoxDisplayEffects.Controls.Add(this.labelStayTime);
            this.groupBoxDisplayEffects.Controls.Add(this.labelDisplaySpeed);
            this.groupBoxDisplayEffects.Controls.Add(this.labelDisplayEffects);
            this.groupBoxDisplayEffects.Location = new System.Drawing.Point(690, -3);
            this.groupBoxDisplayEffects.Margin = new System.Windows.Forms.Padding(0);
            this.groupBoxDisplayEffects.Name = "groupBoxDisplayEffects";
            this.groupBoxDisplayEffects.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.groupBoxDisplayEffects.Size = new System.Drawing.Size(136, 168);
            this.groupBoxDisplayEffects.TabIndex = 48;
            this.groupBoxDisplayEffects.TabStop = false;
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
            this.cmbDisplayEffects.Size = new System.Drawing.Size(123, 26);
            this.cmbDisplayEffects.TabIndex = 79;
            this.cmbDisplayEffects.WaterText = "";
            this.cmbDisplayEffects.SelectedIndexChanged += new System.EventHandler(this.OnEffectsSelectedChange);
            // 
            // cmbDisplaySpeed
            // 
            this.cmbDisplaySpeed.BaseColor = System.Drawing.SystemColors.Control;
            this.cmbDisplaySpeed.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.cmbDisplaySpeed.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbDisplaySpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDisplaySpeed.FormattingEnabled = true;
            this.cmbDisplaySpeed.Location = new System.Drawing.Point(8, 89);
            this.cmbDisplaySpeed.Name = "cmbDisplaySpeed";
            this.cmbDisplaySpeed.Size = new System.Drawing.Size(123, 26);
            this.cmbDisplaySpeed.TabIndex = 78;
            this.cmbDisplaySpeed.WaterText = "";
            this.cmbDisplaySpeed.SelectedIndexChanged += new System.EventHandler(this.OnSpeedChanged);
            // 
            // numUpDownStayTime
            // 
            this.numUpDownStayTime.Location = new System.Drawing.Point(6, 140);
            this.numUpDownStayTime.Maximum = new decimal(new int[] {
            128,
            0,
            0,
            0});
            this.numUpDownStayTime.Name = "numUpDownStayTime";
            this.numUpDownStayTime.Size = new System.Drawing.Size(123, 25);
            this.numUpDownStayTime.TabIndex = 2;
            this.numUpDownStayTime.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numUpDownStayTime.ValueChanged += new System.EventHandler(this.OnStayTimeChange);
            // 
            // labelStayTime
            // 
            this.labelStayTime.AutoSize = true;
            this.labelStayTime.Location = new System.Drawing.Point(3, 122);
            this.labelStayTime.Name = "labelStayTime";
            this.labelStayTime.Size = new System.Drawing.Size(87, 20);
            this.labelStayTime.TabIndex = 0;
            this.labelStayTime.Text = "Stay time(s)";
            // 
            // labelDisplaySpeed
            // 
            this.labelDisplaySpeed.AutoSize = true;
            this.labelDisplaySpeed.Location = new System.Drawing.Point(3, 71);
            this.labelDisplaySpeed.Name = "labelDisplaySpeed";
            this.labelDisplaySpeed.Size = new System.Drawing.Size(102, 20);
            this.labelDisplaySpeed.TabIndex = 0;
            this.labelDisplaySpeed.Text = "Display speed";
            // 
            // labelDisplayEffects
            // 
            this.labelDisplayEffects.AutoSize = true;
            this.labelDisplayEffects.Location = new System.Drawing.Point(3, 20);
            this.labelDisplayEffects.Name = "labelDisplayEffects";
            this.labelDisplayEffects.Size = new System.Drawing.Size(106, 20);
            this.labelDisplayEffects.TabIndex = 0;
            this.labelDisplayEffects.Text = "Display effects";
            // 
            // colorBoxJson
            // 
            this.colorBoxJson.BackColor = System.Drawing.Color.Lime;
            this.colorBoxJson.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorBoxJson.Location = new System.Drawing.Point(512, 94);
            this.colorBoxJson.Margin = new System.Windows.Forms.Padding(3, 8, 3, 8);
            this.colorBoxJson.Name = "colorBoxJson";
            this.colorBoxJson.SelectColor = System.Drawing.Color.Lime;
            this.colorBoxJson.Size = new System.Drawing.Size(22, 18);
            this.colorBoxJson.TabIndex = 90;
            this.colorBoxJson.Click += new System.EventHandler(this.colorBoxCustomText_ColorChanged);
            // 
            // colorBoxCustomText
            // 
            this.colorBoxCustomText.BackColor = System.Drawing.Color.Black;
            this.colorBoxCustomText.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorBoxCustomText.Location = new System.Drawing.Point(523, 141);
            this.colorBoxCustomText.Margin = new System.Windows.Forms.Padding(3, 8, 3, 8);
            this.colorBoxCustomText.Name = "colorBoxCustomText";
            this.colorBoxCustomText.SelectColor = System.Drawing.Color.Black;
            this.colorBoxCustomText.Size = new System.Drawing.Size(34, 20);
            this.colorBoxCustomText.TabIndex = 88;
            this.colorBoxCustomText.Visible = false;
            this.colorBoxCustomText.Click += new System.EventHandler(this.colorBoxCustomText_ColorChanged);
            // 
            // JsonViewNew
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxDisplayEffects);
            this.Controls.Add(this.shareProgramLabel);
            this.Controls.Add(this.groupBoxLocation);
            this.Controls.Add(this.groupBox3);
            this.Font = new System.Drawing.Font("微软雅黑", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "JsonViewNew";
            this.Size = new System.Drawing.Size(838, 165);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.fontToolStrip.ResumeLayout(false);
            this.fontToolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownUpdateTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownFontSize)).EndInit();
            this.groupBoxLocation.ResumeLayout(false);
            this.groupBoxLocation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownW)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownX)).EndInit();
            this.groupBoxDisplayEffects.ResumeLayout(false);
            this.groupBoxDisplayEffects.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownStayTime)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Container passed to the ImageList constructor; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox txtBoxCustomText;
        private System.Windows.Forms.CheckBox chkBoxCustomText;
        private System.Windows.Forms.Label labFontName;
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
        /// These three boxes are internal, so other classes in the same assembly can reach them
        /// directly.
        /// </summary>
        internal System.Windows.Forms.NumericUpDown numUpDownFontSize;
        internal System.Windows.Forms.NumericUpDown numUpDownH;
        internal System.Windows.Forms.NumericUpDown numUpDownW;
        private System.Windows.Forms.ImageList imageList;
        private CCWin.SkinControl.SkinComboBox comboBoxFontName;
        private System.Windows.Forms.Label shareProgramLabel;
        /// <summary>
        /// Has one decimal place, but OnUpdateJsonChange casts its value to int, so 10.7 is stored
        /// as 10.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericUpDownUpdateTime;
        private System.Windows.Forms.TextBox urlTextBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox fieldTextBox;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// A 2-pixel-wide sunken label that serves as a vertical divider between the source column
        /// and the font column.
        /// </summary>
        private System.Windows.Forms.Label volumnLabel;
        private System.Windows.Forms.Button enterBtn;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// Hidden in the designer and enabled only while chkBoxCustomText is checked. Its colour is
        /// saved as fixed_text_color.
        /// </summary>
        private LedshowYQ.Preview.ColorComBox.ColorCombox colorBoxCustomText;
        /// <summary>
        /// Its selected colour becomes font_color. Its Click event, not a colour-change event,
        /// triggers the save.
        /// </summary>
        private LedshowYQ.Preview.ColorComBox.ColorCombox colorBoxJson;
        private System.Windows.Forms.LinkLabel usehelperLinkLabel;
        private System.Windows.Forms.ToolStrip fontToolStrip;
        private System.Windows.Forms.ToolStripButton blodToolStripButton;
        private System.Windows.Forms.ToolStripButton italicToolStripButton;
        private System.Windows.Forms.ToolStripButton underlineToolStripButton;
        private System.Windows.Forms.ToolStripButton leftToolStripButton;
        private System.Windows.Forms.ToolStripButton cenertToolStripButton;
        private System.Windows.Forms.ToolStripButton rightToolStripButton;
        private System.Windows.Forms.GroupBox groupBoxDisplayEffects;
        private CCWin.SkinControl.SkinComboBox cmbDisplayEffects;
        private CCWin.SkinControl.SkinComboBox cmbDisplaySpeed;
        /// <summary>
        /// The designer sets a range of 0 to 128 seconds, and effects 44 to 47 force it to 0.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numUpDownStayTime;
        private System.Windows.Forms.Label labelStayTime;
        private System.Windows.Forms.Label labelDisplaySpeed;
        private System.Windows.Forms.Label labelDisplayEffects;
        /// <summary>
        /// Holds the two entries added by OnInitDatasource. Index 0 maps to an empty field_key and
        /// index 1 to a non-empty one.
        /// </summary>
        private CCWin.SkinControl.SkinComboBox dataSourceSkinComboBox;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Enabled only while the second data source is selected. It opens the parameter dialog
        /// that edits field_key.
        /// </summary>
        private System.Windows.Forms.Button settingBtn;
        /// <summary>
        /// Its text is copied into fixed_text and into the custom text box when Enter is pressed.
        /// </summary>
        private System.Windows.Forms.TextBox formatTextBox;
        private System.Windows.Forms.Label label3;

        #endregion
        #region   初始化

        /// <summary>
        /// Builds the controls and localises them, then leaves the panel inert until Config loads
        /// an element.
        /// </summary>
        public JsonView(TreePanelView panelView)
        {
            try
            {
                // Must come first, because localisation walks the control tree that this call
                // creates.
                InitializeComponent();
                // The UI culture is first forced to English so the controls can be localized from
                // a known state. Config later switches it to the current language.
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
                GNU.Gettext.WinForms.Localizer.Revert(this, store);
                GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);
                treePanelView = panelView;
                // Left true after construction so that designer values and the initial list fill
                // do not reach the handlers. Config clears it once loading has finished.
                updating = true;
                // The instructions link is shown only when the loaded prefix is exactly "BX".
                if (GobalData.LoadPCPrefix.Equals("BX"))
                {
                    usehelperLinkLabel.Visible = true;
                }
                else
                {
                    usehelperLinkLabel.Visible = false;
                }
                // Starts with the default sixteen speed steps. Config may rebuild the list with
                // four.
                InitDisplaySpeed();
            }
            catch (Exception ex)
            {
                // On failure the flag stays true, so the handlers remain inert until a successful
                // Config.
                updating = true;
                logger.ErrorFormat("JsonView >> ERROR>{0:s}", ex.Message);
            }
        }
        #endregion

        #region   控件数据赋值
        /// <summary>
        /// 控件数据赋值
        /// </summary>
        /// <param name="node"></param>
        public void Config(JsonNode node, ScreenNode screenInfo)
        {
            try
            {
                // While updating is true, the change handlers return early. This stops the
                // programmatic filling of the controls from being saved back or sent to the
                // preview. The flag is cleared only after every control has been set.
                updating = true;
                // A failure while switching language is logged, and loading carries on with the
                // controls as they are.
                try
                {
                    // The stored language code uses an underscore, which is turned into the hyphen
                    // form a culture name expects, so "en_US" becomes "en-US".
                    System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                    GNU.Gettext.WinForms.Localizer.Revert(this, store);
                    GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);
                }
                catch (Exception ignored)
                {
                    logger.ErrorFormat("Config >> ERROR>{0:s}", ignored.Message);
                }
                this.jsonNode = node;
                jsonType = node.Obj;
                this.screenInfo = screenInfo;
                // The node's parent must be a program node. Any other parent makes this cast
                // throw, and the outer catch logs it and clears updating.
                pin = (ProgramInfoNode)node.Parent;
                // Switches the middle view out of video mode and into picture mode, passing this
                // panel.
                GobalData.MainForm.MiddleView.OnIsShowVideo(false, null);
                GobalData.MainForm.MiddleView.OnIsShowPictrue(true, this);
                // The data-source list is rebuilt in the current language on every load, before
                // the selection further down is applied.
                OnInitDatasource();
                shareProgramLabel.Text = pin.Obj.program_share ? GobalData.allcatalog.GetString("The program sharing has been locked, for editing,Please right click to cancel sharing") : "";
                GobalData.MainForm.statusInfoLabel.Text = shareProgramLabel.Text;
                // Disabling the panel disables all its child controls, so a shared program cannot
                // be edited here.
                Enabled = !pin.Obj.program_share;

                updating = true;

                // The font list is filled only on the first load or after a language change. Later
                // loads keep the existing items.
                if (GobalData.IsFirstInitLunar || GobalData.IsChangeLanguage)
                {
                    InitFontName();
                }
                GobalData.IsFirstInitLunar = false;
                // The maximums are set before any value, because assigning a value above a box's
                // maximum throws.
                numUpDownX.Maximum = screenInfo.Obj.w;
                numUpDownY.Maximum = screenInfo.Obj.h;
                numUpDownW.Maximum = screenInfo.Obj.w;
                numUpDownH.Maximum = screenInfo.Obj.h;
                // An area that overflows the screen is reset to span the whole axis at zero before
                // the boxes are filled. Otherwise assigning a value above the maximum set just
                // above would throw.
                if (jsonType.x + jsonType.w > screenInfo.Obj.w)
                {
                    // For example, on a screen 128 wide, x 100 with w 64 reaches 164, which
                    // exceeds 128, so x becomes 0 and w becomes 128.
                    jsonType.x = 0;
                    jsonType.w = screenInfo.Obj.w;
                }
                if (jsonType.y + jsonType.h > this.screenInfo.Obj.h)
                {
                    jsonType.y = 0;
                    jsonType.h = this.screenInfo.Obj.h;
                }
                updating = true;
                // OnNameTextChange does not test updating, so this assignment also renames the
                // selected tree node.
                txtBoxName.Text = jsonType.name;
                updating = true;
                // Negative positions are shown as 0, and widths or heights below 8 are shown as 8.
                // Only the displayed values are clamped; the stored element keeps its values until
                // the next save.
                numUpDownX.Value = jsonType.x < 0 ? 0 : jsonType.x;
                numUpDownY.Value = jsonType.y < 0 ? 0 : jsonType.y;
                updating = true;
                numUpDownW.Value = jsonType.w < 8 ? 8 : jsonType.w;
                numUpDownH.Value = jsonType.h < 8 ? 8 : jsonType.h;
                // Maps the stored font name to the matching list entry. If no entry matches, the
                // selection stays below zero and the fallback below applies.
                var systemFontsInfo = FormPublicMethod.OnGetSystemPathForFontName(jsonType.font);
                comboBoxFontName.SelectedItem = systemFontsInfo;
                // When the stored font is not in the list, the first font is used, and that font
                // is written back to the element.
                if (comboBoxFontName.SelectedIndex < 0)
                {
                    comboBoxFontName.SelectedIndex = 0;
                }
                jsonType.font = comboBoxFontName.SelectedItem.ToString();
                // Font sizes below 5 display as 12. The box minimum is 7, so stored sizes of 5 or 6
                // are shown at that minimum.
                numUpDownFontSize.Value = jsonType.font_size < 5 ? 12 : Math.Max(numUpDownFontSize.Minimum, jsonType.font_size);
                // The stored integers are turned into the boolean flags that the style buttons
                // toggle. OnSaveToJsonType converts them back.
                fontBold = FormPublicMethod.OnConvertInt32ToBool(jsonType.font_bold);
                fontItalic = FormPublicMethod.OnConvertInt32ToBool(jsonType.font_italic);
                fontUnderLine = FormPublicMethod.OnConvertInt32ToBool(jsonType.font_underline);
                fontAlignment = jsonType.font_align;
                // An empty font colour defaults to red, and the colour is normalised back into the
                // element.
                colorBoxJson.SelectColor = String.IsNullOrEmpty(jsonType.font_color) ? Color.Red : GlobalHelper.OnConvertStringToColor(jsonType.font_color);
                jsonType.font_color = GlobalHelper.OnConvertColorToString(colorBoxJson.SelectColor);
                // An empty field_key means the common data source, index 0. Any other value
                // selects the second source and enables the parameter button.
                if (string.IsNullOrEmpty(jsonNode.Obj.field_key))
                {
                    // updating is still true here, so OnDataSoruceSelectedChange does not rewrite
                    // field_key while the source is being selected.
                    dataSourceSkinComboBox.SelectedIndex = 0;
                    settingBtn.Enabled = false;
                }
                else
                {
                    dataSourceSkinComboBox.SelectedIndex = 1;
                    settingBtn.Enabled = true;
                    // Only the second source fills the format box. With the common source, the box
                    // keeps whatever text it already holds.
                    formatTextBox.Text = jsonType.fixed_text;
                }
                // The stored integer is turned into a string and then into a boolean for the
                // checkbox.
                chkBoxCustomText.Checked = FormPublicMethod.OnConvertStringToBool(Convert.ToString(jsonType.dispaly_fixed_text));
                txtBoxCustomText.Text = jsonType.fixed_text;
                fieldTextBox.Text = jsonType.data;
                colorBoxCustomText.SelectColor = GlobalHelper.OnConvertStringToColor(jsonType.fixed_text_color);
                urlTextBox.Text = jsonType.url;
                // update_time is shown as a whole number of seconds in a box that allows one
                // decimal place.
                numericUpDownUpdateTime.Value = jsonType.update_time;
                // Transparency is applied to the middle view rather than to a control on this
                // panel.
                GobalData.MainForm.MiddleView.AlphaValue = jsonType.transparency;
                UpdateFontBtnFlatStyle();
                // Enables the custom text box and its colour box to match the checkbox just
                // loaded.
                UpdateControlEnable();
                updating = true;
                // On protocol version 2, effects 3–6 and 44–47 use a four-step speed list; every
                // other case uses the default sixteen steps. The list must be rebuilt before the
                // saved speed is selected below, because the selection index is bounded by the
                // item count.
                if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second && (jsonType.display_effects >= 3 && jsonType.display_effects <= 6 || jsonType.display_effects >= 44 && jsonType.display_effects <= 47))
                {
                    InitDisplaySpeed(4);
                    cmbDisplayEffects.Enabled = true;
                    numUpDownStayTime.Enabled = true;
                }
                else
                {
                    InitDisplaySpeed();
                    cmbDisplayEffects.Enabled = true;
                    numUpDownStayTime.Enabled = true;
                }
                // Passing false asks for the restricted effect list for this device type. This
                // call clears updating when it returns.
                InitDisplayEffects(false, this.screenInfo.Obj.device_type);

                // Set again because InitDisplayEffects has just cleared it, and the selections
                // below must not reach the handlers.
                updating = true;
                //解决各种效果名称多语言问题
                var key = UtiltsHelper.OnDisplayEffectIndexGetEffectName(jsonType.display_effects);
                // The stored effect number is turned into its name key and then translated,
                // matching the translated names that InitDisplayEffects put in the list.
                cmbDisplayEffects.SelectedItem = GobalData.allcatalog.GetString(key);
                // The stored speed is one-based while the list index is zero-based, so speed 4
                // selects index 3. A speed of zero, a negative speed, or one not below the item
                // count falls back to the last entry, which is the slowest step.
                cmbDisplaySpeed.SelectedIndex = jsonType.display_speed > 0 && jsonType.display_speed < cmbDisplaySpeed.Items.Count ? jsonType.display_speed - 1 : cmbDisplaySpeed.Items.Count - 1;
                numUpDownStayTime.Value = jsonType.stay_time;
                // The stay-time box is disabled for effects 44 to 47, and the speed list is
                // disabled for effects 0 and 2, the same rules the effect handler applies.
                numUpDownStayTime.Enabled = jsonType.display_effects < 44 || jsonType.display_effects > 47;
                cmbDisplaySpeed.Enabled = jsonType.display_effects != 2 && jsonType.display_effects != 0;
                // The flag is cleared before the preview is drawn, so the preview reflects the
                // element as it was just loaded.
                updating = false;
                // Renders the preview with the value last fetched for this node, so no network
                // call is made on load.
                OnDisplay(jsonNode.GetData);

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("Config >> ERROR>{0:s}", ex.Message);
                // Clearing the flag after a failure keeps the panel responsive to later edits.
                updating = false;
            }
        }

        #endregion

        //保存参数到JsonType中
        private void OnSaveToJsonType()
        {
            // Called by most control handlers and by each style button. It copies every control
            // into the element, then re-renders the preview.
            try
            {
                // This panel is also created while the property view is being built or the
                // language is switching. In those states the control values are not yet the user's
                // edits, so saving is skipped.
                if (!(treePanelView.SelectedPropView is JsonView) || GobalData.IsChangeLanguage) return;//加载右边属性框时组件会调用此方,false时return
                jsonType.name = txtBoxName.Text;
                //x,w
                if (numUpDownX.Value + numUpDownW.Value <= screenInfo.Obj.w)
                {
                    // The area is accepted only when it fits. On a screen 128 wide, x 64 with w 64
                    // reaches 128 and is stored, while x 64 with w 80 reaches 144 and is rejected.
                    jsonType.x = (int)numUpDownX.Value;
                    jsonType.w = (int)numUpDownW.Value;
                }
                else
                {
                    // Rejected values are replaced by the stored ones. updating is false here, so
                    // each assignment raises OnLocationSizeChanged, which re-checks the stored
                    // area and moves the preview to it.
                    numUpDownX.Value = jsonType.x;
                    numUpDownW.Value = jsonType.w;
                }
                //y,h
                if (numUpDownY.Value + numUpDownH.Value <= screenInfo.Obj.h)
                {
                    jsonType.y = (int)numUpDownY.Value;
                    jsonType.h = (int)numUpDownH.Value;
                }
                else
                {
                    numUpDownY.Value = jsonType.y;
                    numUpDownH.Value = jsonType.h;
                }

                // The font list must have a selected item. If it has none, this line throws and
                // the catch logs it, leaving the element partly saved.
                jsonType.font = comboBoxFontName.SelectedItem.ToString();
                jsonType.font_size = (int)numUpDownFontSize.Value;
                jsonType.font_bold = FormPublicMethod.OnConvertBoolToInt32(fontBold);
                jsonType.font_italic = FormPublicMethod.OnConvertBoolToInt32(fontItalic);
                jsonType.font_underline = FormPublicMethod.OnConvertBoolToInt32(fontUnderLine);
                jsonType.font_color = GlobalHelper.OnConvertColorToString(colorBoxJson.SelectColor);
                jsonType.font_align = fontAlignment;

                jsonType.dispaly_fixed_text = FormPublicMethod.OnConvertBoolToInt32(chkBoxCustomText.Checked);
                // Surrounding spaces are trimmed from the custom text before it is stored.
                jsonType.fixed_text = txtBoxCustomText.Text.Trim();
                jsonType.fixed_text_color = GlobalHelper.OnConvertColorToString(colorBoxCustomText.SelectColor);
                UpdateFontBtnFlatStyle();
                UpdateControlEnable();
                // Marks the program as having unsaved changes.
                GobalData.MainForm.programSaved = false;//节目被改动(修改)
                // Reassigns the element to the node so that the node holds the edited values.
                jsonNode.Obj = jsonType;
                // Re-renders with the last fetched value, so style changes show without fetching
                // again.
                OnDisplay(jsonNode.GetData);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnSaveToJsonType >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 图文区域改变之后，刷新整个控件
        /// </summary>
        /// <param name="ptr"></param>
        private void OnChangeRefresh(IntPtr ptr)
        {
            try
            {
                //改变数据
                LedScreen.ChangeLunarObj(screenInfo.DisplayKey, ptr);
                // The current size is passed by reference, so the native side can replace it with
                // an adjusted width and height.
                int x = jsonNode.Obj.w;
                int y = jsonNode.Obj.h;
                // The native side may adjust the size, and the adjusted width and height are
                // written back both to the element and to the boxes.
                LedScreen.GetAdjustSize(screenInfo.DisplayKey, jsonNode.Obj.unique_identifier, ref x, ref y);
                jsonNode.Obj.w = x;
                jsonNode.Obj.h = y;
                // Setting these boxes raises OnLocationSizeChanged unless updating is true. That
                // handler re-checks the area against the screen and moves the preview.
                numUpDownW.Value = x;
                numUpDownH.Value = y;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnChangeRefresh >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 当播放切换时，刷新控件
        /// </summary>
        public void RefreshValue()
        {
            // Marks the program changed, then copies the stored area into the boxes with updating
            // held, so no handler saves or moves it again.
            GobalData.MainForm.programSaved = false;
            updating = true;
            numUpDownX.Value = jsonType.x;
            numUpDownY.Value = jsonType.y;
            numUpDownW.Value = jsonType.w;
            numUpDownH.Value = jsonType.h;
            updating = false;

        }

        private void UpdateFontBtnFlatStyle()
        {
        }

        private void UpdateControlEnable()
        {
            txtBoxCustomText.Enabled = chkBoxCustomText.Checked;  //chkBoxCustomText是否选中显示按钮的状态
            // The colour box follows the same checkbox as the text box.
            colorBoxCustomText.Enabled = chkBoxCustomText.Checked;
        }

        private void InitFontName()
        {
            // When the shared font cache is empty, it is filled from the system and the method
            // runs again. If the system returns no fonts, this recursion never ends.
            comboBoxFontName.Items.Clear();
            // Copies the cached system font names into the list in cache order.
            if (GobalData.SystemFont != null && GobalData.SystemFont.Count > 0)
            {
                for (int i = 0; i < GobalData.SystemFont.Count; i++)
                {
                    comboBoxFontName.Items.Add(GobalData.SystemFont[i]);
                }
            }
            else
            {
                // The names are cached in GobalData.SystemFont, so later calls reuse them without
                // asking the system again.
                GobalData.SystemFont = FormPublicMethod.OnGetSystemFontName();
                InitFontName();
            }
        }

        /// <summary>
        /// 显示效果改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnEffectsSelectedChange(Object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                // Held for the rest of the method, so the stay-time value and speed-list changes
                // below do not trigger their own handlers.
                updating = true;
                int oldEffect;
                int effect;
                if (jsonType != null)
                {
                    oldEffect = jsonType.display_effects;
                    // Turns the translated name in the list back into the effect number.
                    effect = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(cmbDisplayEffects.SelectedItem.ToString());
                    jsonType.display_effects = effect;
                    numUpDownStayTime.Enabled = effect < 44 || effect > 47;
                    cmbDisplaySpeed.Enabled = effect != 2 && effect != 0;
                    // Effects 44–47 force the stay time to zero and disable its box. Switching
                    // from one of those effects to any other effect restores a stay time of 5.
                    // Otherwise the previously stored stay time is kept.
                    if (effect >= 44 && effect <= 47)
                    {
                        numUpDownStayTime.Value = 0;
                    }
                    else
                    {
                        if (oldEffect >= 44 && oldEffect <= 47)
                        {
                            // For example, switching from effect 45 to effect 3 sets the stay time
                            // to 5, while switching from 3 to 4 keeps the stored stay time.
                            numUpDownStayTime.Value = 5;
                        }
                        else
                        {
                            numUpDownStayTime.Value = jsonType.stay_time;
                        }
                    }
                    if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                    {
                        if ((effect >= 3 && effect <= 6) || (effect >= 44 && effect <= 47))
                        {
                            InitDisplaySpeed(4);
                            // After the list is rebuilt, index 1 is the second of four steps and
                            // index 15 is the last of sixteen steps. Both values assume the list
                            // sizes built just above.
                            cmbDisplaySpeed.SelectedIndex = 1;
                        }
                        else
                        {
                            InitDisplaySpeed();
                            // With the default list, index 15 stores speed 16.
                            cmbDisplaySpeed.SelectedIndex = 15;
                        }
                        // The selected index is converted back to the one-based speed before it is
                        // stored.
                        jsonType.display_speed = cmbDisplaySpeed.SelectedIndex + 1;
                    }
                    else
                    {
                        InitDisplaySpeed();
                        // Off protocol version 2, any new effect resets the speed to the first
                        // entry, so the stored speed becomes 1 and the device receives 16.
                        cmbDisplaySpeed.SelectedIndex = 0;
                        jsonType.display_speed = cmbDisplaySpeed.SelectedIndex + 1;
                    }
                    // The box value is stored, so effects 44 to 47 store a stay time of 0.
                    jsonType.stay_time = (int)numUpDownStayTime.Value;
                    //效果改变时自动切换速度
                    LedScreen.ChangePicMode(screenInfo.DisplayKey, effect);
                    LedScreen.ChangePicStay(screenInfo.DisplayKey, jsonType.stay_time);
                    if (screenInfo.Obj.potocol_version != (int)Protocol_G2.Protocol_Second)
                    {
                        // Off protocol version 2, the device speed is the one-based list value
                        // plus 15. For example, list entry 1 sends 16 and entry 16 sends 31.
                        LedScreen.ChangePicSpeed(screenInfo.DisplayKey, jsonType.display_speed + 15);
                    }
                    else
                    {
                        // On protocol version 2 with effects 3–6 or 44–47, list values 1–4 map to
                        // device speeds 14–17. Any other list value is sent unchanged.
                        var display_speed = jsonType.display_speed;
                        //2.1板卡快速移动速度变成1倍  快速移动、显示和静止均是4、3、2、1分
                        if ((effect >= 3 && effect <= 6) || (effect >= 44 && effect <= 47))
                        {
                            if (jsonType.display_speed == 1)//快
                            {
                                display_speed = 14;
                            }
                            else if (jsonType.display_speed == 2)//中
                            {
                                display_speed = 15;
                            }
                            else if (jsonType.display_speed == 3)//慢速
                            {
                                display_speed = 16;
                            }
                            else if (jsonType.display_speed == 4)//更慢
                            {
                                display_speed = 17;
                            }
                        }
                        // Effect 0 forces the stored speed to 17, but the value already computed
                        // for the device is still sent. The stored speed and the device speed can
                        // therefore differ.
                        if (effect == 0)
                        {
                            // For example, choosing effect 0 on protocol version 2 selects index
                            // 15, so speed 16 is sent to the device while 17 is stored.
                            jsonType.display_speed = 17;
                        }

                        LedScreen.ChangePicSpeed(screenInfo.DisplayKey, display_speed);
                    }
                }
                else
                {
                    // With no element loaded, this branch only adjusts the stay-time box. Nothing
                    // is stored, and nothing is sent to the preview.
                    var content = cmbDisplayEffects.SelectedItem.ToString();
                    // Turns the name back into its effect number only to decide the state of the
                    // stay-time box.
                    effect = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(content);
                    if (effect >= 44 && effect <= 47)
                    {
                        numUpDownStayTime.Value = 0;
                        numUpDownStayTime.Enabled = false;
                    }
                    else if (effect >= 3 && effect <= 6)
                    {
                        numUpDownStayTime.Value = 5;
                        numUpDownStayTime.Enabled = true;
                    }
                }

                // Marks the program changed even when no element is loaded.
                GobalData.MainForm.programSaved = false;//节目被改动(修改)
                updating = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnEffectsSelectedChange >> ERROR>{0:s}", ex.Message);
                updating = false;
            }
        }

        /// <summary>
        /// Stores the stay time and sends it to the preview at once. The program is marked changed
        /// even when no element is loaded.
        /// </summary>
        private void OnStayTimeChange(object sender, EventArgs e)
        {
            if (updating)
            {
                return;
            }
            updating = true;
            if (jsonType != null)
            {
                jsonType.stay_time = (int)numUpDownStayTime.Value;
                LedScreen.ChangePicStay(screenInfo.DisplayKey, jsonType.stay_time);
            }
            updating = false;
            GobalData.MainForm.programSaved = false;//节目被改动(修改)
        }

        /// <summary>
        /// 移动速度改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSpeedChanged(Object sender, EventArgs e)
        {
            if (updating)
            {
                return;
            }
            updating = true;
            if (jsonType != null)  //改变文本属性中display_speed速度
            {
                // The list index is zero-based and the stored speed one-based, so index 2 stores
                // 3.
                jsonType.display_speed = cmbDisplaySpeed.SelectedIndex + 1;
                if (screenInfo.Obj.potocol_version != (int)Protocol_G2.Protocol_Second)
                {
                    // Off protocol version 2, a stored speed of 3 is sent as 18.
                    LedScreen.ChangePicSpeed(screenInfo.DisplayKey, jsonType.display_speed + 15);
                }
                else
                {
                    // Applies the same mapping as OnEffectsSelectedChange, but here it uses the
                    // stored effect rather than a newly chosen one.
                    var display_speed = jsonType.display_speed;
                    //2.1板卡快速移动速度变成1倍  快速移动、显示和静止均是4、3、2、1分
                    if ((jsonType.display_effects >= 3 && jsonType.display_effects <= 6) || (jsonType.display_effects >= 44 && jsonType.display_effects <= 47))
                    {
                        if (jsonType.display_speed == 1)//快
                        {
                            display_speed = 14;
                        }
                        else if (jsonType.display_speed == 2)//中
                        {
                            display_speed = 15;
                        }
                        else if (jsonType.display_speed == 3)//慢速
                        {
                            display_speed = 16;
                        }
                        else if (jsonType.display_speed == 4)//更慢
                        {
                            display_speed = 17;
                        }
                    }
                    if (jsonType.display_effects == 0)
                    {
                        // With effect 0, 17 is stored while the mapped value computed above is
                        // still what the device receives.
                        jsonType.display_speed = 17;
                    }
                    LedScreen.ChangePicSpeed(screenInfo.DisplayKey, display_speed);
                }
            }
            updating = false;
            GobalData.MainForm.programSaved = false;//节目被改动(修改)
        }

        /// <summary>
        /// 当位置大小更改时调用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLocationSizeChanged(object sender, EventArgs e)
        {
            // Also ignores changes while the language is switching, because the boxes are then
            // being refilled.
            if (updating || GobalData.IsChangeLanguage)
            {
                return;
            }
            //x,w
            if (numUpDownX.Value + numUpDownW.Value <= screenInfo.Obj.w)
            {
                jsonType.x = (int)numUpDownX.Value;
                jsonType.w = (int)numUpDownW.Value;
            }
            else
            {
                // Restoring the stored values raises this handler again. The stored area fits, so
                // the nested call stores it and moves the preview.
                numUpDownX.Value = jsonType.x;
                numUpDownW.Value = jsonType.w;
            }
            //y,h
            if (numUpDownY.Value + numUpDownH.Value <= screenInfo.Obj.h)
            {
                // Same rule for the vertical axis: on a screen 64 high, y 16 with h 48 reaches 64
                // and is accepted, while h 56 reaches 72 and is rejected.
                jsonType.y = (int)numUpDownY.Value;
                jsonType.h = (int)numUpDownH.Value;
            }
            else
            {
                numUpDownY.Value = jsonType.y;
                numUpDownH.Value = jsonType.h;
            }
            // The preview takes corner coordinates rather than a size, so x 10 with w 50 is sent
            // as left 10 and right 60.
            LedScreen.MoveObj(screenInfo.DisplayKey, jsonType.x, jsonType.y, jsonType.x + jsonType.w, jsonType.y + jsonType.h);
            GobalData.MainForm.programSaved = false;//节目被改动(修改) 
        }

        /// <summary>
        /// 字体，字体颜色等选择改变时，调用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnControllerChanged(Object sender, EventArgs e)
        {
            // Font name changes go through the full save path.
            if (updating) return;
            OnSaveToJsonType();
        }

        private void OnFontSizeChanged(object sender, EventArgs e)
        {
            // Font size changes go through the same full save path.
            if (updating) return;
            OnSaveToJsonType();
        }

        #region   按钮事件

        /// <summary>
        /// 设置字体加粗
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBoldClick(object sender, EventArgs e)
        {
            // Each style button toggles its flag. The alignment buttons set 0 for left, 2 for
            // centre and 1 for right, and the flag is then saved through OnSaveToJsonType.
            fontBold = !fontBold;
            OnSaveToJsonType();
        }

        /// <summary>
        /// 设置字体倾斜
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnItalicClick(object sender, EventArgs e)
        {
            // The flag is toggled even when OnSaveToJsonType then skips saving, so the flag and
            // the element can differ until the next save that runs.
            fontItalic = !fontItalic;
            OnSaveToJsonType();
        }

        /// <summary>
        /// 设置字体下划线
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnUnderLineClick(object sender, EventArgs e)
        {
            fontUnderLine = !fontUnderLine;
            OnSaveToJsonType();
        }

        /// <summary>
        /// 设置段落居左
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnAlignLeftClick(object sender, EventArgs e)
        {
            // The alignment code is stored in font_align and later passed to the preview as text,
            // so left is sent as "0".
            fontAlignment = 0;
            OnSaveToJsonType();
        }

        /// <summary>
        /// 设置段落居中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnAlignCenterClick(object sender, EventArgs e)
        {
            fontAlignment = 2;
            OnSaveToJsonType();
        }

        /// <summary>
        /// 设置段落居右
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnAlignRightClick(object sender, EventArgs e)
        {
            fontAlignment = 1;
            OnSaveToJsonType();
        }
        #endregion

        /// <summary>
        /// 当颜色改变时调用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void colorBoxCustomText_ColorChanged(Object sender, EventArgs e)
        {
            // Handles clicks on both colour boxes, and any click runs the full save.
            if (updating) return;
            OnSaveToJsonType();
        }

        /// <summary>
        /// 透明度改变
        /// </summary>
        internal void OnAlphaChange(int alpha)  //透明度不是元素特有属性
        {
            try
            {
                // Stored as the element's transparency and sent to the preview straight away,
                // without running the full save.
                jsonType.transparency = alpha;
                // Transparency is kept as a percentage from 0 to 100 and sent to the preview as a
                // fraction, so 75 becomes 0.75.
                LedScreen.ChangeAlpha(screenInfo.DisplayKey, (float)(jsonType.transparency / 100d));
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnAlphaChange >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 当显示按钮改变时调用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSingleCheckedChanged(object sender, EventArgs e)
        {
            // Shared by the custom-text checkbox and its text box. The save also updates which
            // custom-text controls are enabled.
            if (updating) return;
            OnSaveToJsonType();
        }

        /// <summary>
        /// URL改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnUrlTextChange(Object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                // Clearing the box does not clear the stored URL; an empty text is ignored. The
                // same rule applies to the field box.
                if (String.IsNullOrEmpty(urlTextBox.Text))
                {
                    return;
                }
                // Stored on every keystroke without any check. The URL is requested only when
                // Enter is pressed.
                jsonType.url = urlTextBox.Text;
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnUrlTextChange >> ERROR>{0:s}", ex.Message);
            }
        }

        private void OnFieldTextChange(Object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                if (String.IsNullOrEmpty(fieldTextBox.Text))
                {
                    return;
                }
                // Stored like the URL. The field is also stored again after a successful fetch.
                jsonType.data = fieldTextBox.Text;
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnFieldTextChange >> ERROR>{0:s}", ex.Message);
            }
        }

        private void OnEnter(Object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                // Both the URL and the field must be filled. Otherwise a message is shown and
                // nothing is changed.
                if (String.IsNullOrEmpty(fieldTextBox.Text) || String.IsNullOrEmpty(urlTextBox.Text))
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("URL address/field value is empty, please re-enter!"));
                    return;
                }
                // The format text is written before the fetch, so it is kept even when the fetch
                // fails.
                jsonNode.Obj.fixed_text = formatTextBox.Text;
                // Held while the custom text box is filled, so its TextChanged handler does not
                // run a full save.
                updating = true;
                txtBoxCustomText.Text = formatTextBox.Text;
                updating = false;
                // A null result counts as a failed request.
                object result = GobalData.RestfulUtils.GetJson(urlTextBox.Text);
                if (result == null)
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("Get network data") + GobalData.allcatalog.GetString(" failed!"));
                    return;
                }
                string err = "";
                // Reads the named field from the response text. err receives any lookup error.
                String value = GobalData.RestfulUtils.ReadJsonForField(result.ToString(), fieldTextBox.Text, out err).ToString();
                // An empty value or any error text from the field lookup counts as a failure.
                // Nothing is applied in that case.
                if (String.IsNullOrEmpty(value) || !String.IsNullOrEmpty(err))
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("Get network data") + GobalData.allcatalog.GetString(" failed!"));
                    return;
                }
                MessageBox.Show(GobalData.allcatalog.GetString("Get network data") + GobalData.allcatalog.GetString(" successed!"));
                // fixed_text is set again from the format box once the fetch has succeeded.
                jsonNode.Obj.fixed_text = formatTextBox.Text;
                jsonNode.Obj.font_color = GlobalHelper.OnConvertColorToString(colorBoxJson.SelectColor);
                // The background colour is set to a fixed value on every successful fetch,
                // replacing whatever the element held.
                jsonNode.Obj.bg_color = "0x00000000";
                jsonNode.Obj.font = comboBoxFontName.SelectedItem.ToString();
                // The fetched value is kept on the node, so later re-renders use the same value
                // without fetching again.
                jsonNode.GetData = value;
                OnDisplay(value);
                string resultNew = GobalData.RestfulUtils.FormatJsonString(result.ToString());
                // The field name is stored again, matching the value just shown.
                jsonType.data = fieldTextBox.Text;
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnFieldTextChange >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 预览方法
        /// </summary>
        private void OnDisplay(string jsonField)
        {
            try
            {
                // The preview always uses a fixed effect 2, speed 16, stay time 5 and volume 50,
                // whatever effect is stored on the element. Only the text styling comes from the
                // element.
                dyUnitType = new DynamicUnitType();
                // The alignment code is converted to text for the preview, so centre is sent as
                // "2".
                dyUnitType.alignment_h = jsonNode.Obj.font_align.ToString();//水平对齐
                dyUnitType.font_size = jsonNode.Obj.font_size;//字体大小
                dyUnitType.font_bold = jsonNode.Obj.font_bold; //字体加粗
                dyUnitType.font_italic = jsonNode.Obj.font_italic;//字体倾斜
                dyUnitType.font_underline = jsonNode.Obj.font_underline; //字体下划线
                dyUnitType.bg_transparency = 1;
                dyUnitType.font_color = jsonNode.Obj.font_color;//字体颜色
                dyUnitType.bg_color = jsonNode.Obj.bg_color;//背景颜色
                dyUnitType.font = jsonNode.Obj.font;
                dyUnitType.gif_flag = "0";
                dyUnitType.rotation_mode = 0;    //显示顺序
                dyUnitType.scale_mode = 1;

                dyUnitType.unit_type = "0";
                dyUnitType.volume = 50;
                dyUnitType.display_speed = 16;
                dyUnitType.stay_time = 5;
                dyUnitType.display_effects = 2;

                dyUnitType.content = jsonField;
                dyUnitType.unique_identifier = jsonNode.Obj.unique_identifier;
                dyUnitType.file = "";
                dyUnitType.file_path = "";
                dyUnitType.file_type = 0;

                // Builds the native text struct from the unit description filled above.
                LedAreaInfo.PlainTxtData st = UtiltsHelper.OnCreateDynamicTextStruct(dyUnitType); //创建一个动态文字
                // The struct is copied to unmanaged memory only for the two calls below, and the
                // memory is freed right after them. An exception thrown inside those calls skips
                // the free.
                int size = Marshal.SizeOf(typeof(LedAreaInfo.PlainTxtData));
                IntPtr data_Ptr = Marshal.AllocHGlobal(size);
                Marshal.StructureToPtr(st, data_Ptr, false);
                // The struct is sent first and the raw text second.
                LedScreen.ChangePlainTx(screenInfo.DisplayKey, data_Ptr);
                LedScreen.ChangeStringItem(screenInfo.DisplayKey, jsonField);
                Marshal.FreeHGlobal(data_Ptr);
            }
            catch (Exception e)
            {
                logger.ErrorFormat("OnDisplay >> ERROR>{0:s}", e.Message);
            }
        }

        /// <summary>
        /// 设置更新间隔时间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnUpdateJsonChange(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                // The decimal box value is truncated to whole seconds, so 12.9 is stored as 12.
                jsonType.update_time = (int)numericUpDownUpdateTime.Value;
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnUpdateJsonChange >> ERROR>{0:s}", ex.Message);
            }
        }

        private void OnNameTextChange(object sender, EventArgs e)
        {
            try
            {
                // An empty name is ignored, so the tree node never shows a blank label.
                if (String.IsNullOrEmpty(txtBoxName.Text))
                {
                    return;
                }
                jsonType.name = txtBoxName.Text;
                // Renames the selected node of the program tree. If no node is selected, this
                // throws and is logged.
                GobalData.MainForm.LeftView.treePanelView.programTreeView.SelectedNode.Text = jsonType.name;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnNameTextChange >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 移动和大小
        /// </summary>
        private void OnGetPanelSize()
        {
            try
            {   //宽度调整
                int width = jsonNode.Obj.w;
                int height = jsonNode.Obj.h;
                // Uses the same by-reference size exchange as OnChangeRefresh. The adjusted size
                // goes to the element and then to the boxes, which raises OnLocationSizeChanged
                // unless updating is true.
                LedScreen.GetAdjustSize(screenInfo.DisplayKey, jsonNode.Obj.unique_identifier, ref width, ref height);
                jsonNode.Obj.w = width;
                jsonNode.Obj.h = height;
                numUpDownW.Value = width;
                numUpDownH.Value = height;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnGetPanelSize >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 打开助手
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnUseHelp(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // A browser control is created without a parent and pointed at the instructions
                // PDF under the settings path.
                System.Windows.Forms.WebBrowser browser = new System.Windows.Forms.WebBrowser();
                browser.Navigate(GobalData.gdata_yb_appsoft_settings_path + "\\YQ_JSON.pdf");
                browser.Show();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnUseHelp >> ERROR>{0:s}", ex.Message);
            }
        }


        /// <summary>
        /// 初始化显示效果字体
        /// </summary>
        /// <param name="isAll"></param>
        /// <param name="deviceType"></param>
        private void InitDisplayEffects(bool isAll, int deviceType)
        {
            try
            {
                // Clearing and refilling the list would otherwise fire OnEffectsSelectedChange.
                // This method leaves updating false when it finishes, so callers that need the
                // guard set it again afterwards.
                updating = true;
                cmbDisplayEffects.Items.Clear();
                string content = "";
                int effect = 0;

                // Device types 8280–42768 get a list that depends on isAll and the screen width.
                // For screens wider than 4096 the list is restricted to the basic effects. Without
                // isAll, that range also offers effect 10000.
                if (deviceType >= 8280 && deviceType <= 42768)
                {
                    if (isAll)
                    {
                        // When isAll is set, device types 8280 and 8536 get every effect.
                        if (deviceType == 8280 || deviceType == 8536)
                        {
                            foreach (var item in GobalData.DisplayEffects)
                            {
                                effect = item.Key;
                                content = GobalData.allcatalog.GetString(item.Value);
                                cmbDisplayEffects.Items.Add(content);
                            }
                        }
                        else if (screenInfo.Obj.w > 2048 && screenInfo.Obj.w <= 4096)
                        {
                            foreach (var item in GobalData.DisplayEffects)
                            {
                                effect = item.Key;
                                if (!(effect == 1 || effect == 35 || effect == 41 || effect == 129 || effect == 130 || effect == 131 || effect == 151))
                                {
                                    content = GobalData.allcatalog.GetString(item.Value);
                                    cmbDisplayEffects.Items.Add(content);
                                }
                            }
                        }
                        else if (screenInfo.Obj.w > 4096)
                        {
                            foreach (var item in GobalData.DisplayEffects)
                            {
                                effect = item.Key;
                                if (effect == 0 || effect >= 2 && effect <= 6 || effect >= 44 && effect <= 47 || effect == 10001 || effect == 10002)
                                {
                                    content = GobalData.allcatalog.GetString(item.Value);
                                    cmbDisplayEffects.Items.Add(content);
                                }
                            }
                        }
                        else
                        {
                            foreach (var item in GobalData.DisplayEffects)
                            {
                                effect = item.Key;
                                content = GobalData.allcatalog.GetString(item.Value);
                                cmbDisplayEffects.Items.Add(content);
                            }
                        }
                    }
                    else
                    {
                        // Without isAll, this range offers effect 0, effects 2 to 6 and 44 to 47,
                        // and effects 10000, 10001 and 10002.
                        foreach (var item in GobalData.DisplayEffects)
                        {
                            effect = item.Key;
                            if (effect == 0 || effect == 10000 || effect >= 2 && effect <= 6 || effect >= 44 && effect <= 47 || effect == 10001 || effect == 10002)
                            {
                                content = GobalData.allcatalog.GetString(item.Value);
                                cmbDisplayEffects.Items.Add(content);
                            }
                        }
                    }
                }
                else
                {
                    // Other device types get every effect when isAll is set. Otherwise they get
                    // the same basic set, without 10000.
                    foreach (var item in GobalData.DisplayEffects)
                    {
                        effect = item.Key;
                        if (isAll)
                        {
                            content = GobalData.allcatalog.GetString(item.Value);
                            cmbDisplayEffects.Items.Add(content);
                        }
                        else if (effect == 0 || effect >= 2 && effect <= 6 || effect >= 44 && effect <= 47 || effect == 10001 || effect == 10002)
                        {
                            content = GobalData.allcatalog.GetString(item.Value);
                            cmbDisplayEffects.Items.Add(content);
                        }
                    }
                }
                // Selecting the first item resets the enabled state of the stay-time and speed
                // controls to match that effect. Config then overrides the selection with the
                // stored effect.
                if (cmbDisplayEffects.Items.Count > 0)
                {
                    // Entries appear in the enumeration order of GobalData.DisplayEffects, so
                    // index 0 is the first effect that passed the filter. The selection is made
                    // while updating is still true.
                    cmbDisplayEffects.SelectedIndex = 0;
                    // Turns the name back into an effect number to set the enabled states.
                    var display_effects = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(cmbDisplayEffects.SelectedItem.ToString());
                    numUpDownStayTime.Enabled = display_effects < 44 || display_effects > 47;
                    cmbDisplaySpeed.Enabled = display_effects != 2 && display_effects != 0;
                }
                updating = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("InitDisplayEffects >> ERROR>{0:s}", ex.Message);
                updating = false;
            }
        }

        /// <summary>
        /// Fills the speed list with the one-based values 1 through speedLevel. With the default of
        /// 16, index 15 holds 16.
        /// </summary>
        private void InitDisplaySpeed(int speedLevel = 16)
        {
            // Every caller sets updating first, so OnSpeedChanged ignores any selection change
            // caused by clearing the list.
            cmbDisplaySpeed.Items.Clear();
            for (int i = 1; i <= speedLevel; i++)
            {
                cmbDisplaySpeed.Items.Add(i);
            }
        }

        /// <summary>
        /// 数据源
        /// </summary>
        private void OnInitDatasource()
        {
            try
            {
                // Two entries are added, and their order decides field_key: index 0 is the common
                // source and index 1 is the second.
                dataSourceSkinComboBox.Items.Clear();
                dataSourceSkinComboBox.Items.Add(GobalData.allcatalog.GetString("Common type"));
                dataSourceSkinComboBox.Items.Add(GobalData.allcatalog.GetString("Haikang 8630 parking cloud platform"));
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnInitDatasource >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// 数据源选项改变
        /// </summary>
        private void OnDataSoruceSelectedChange(object sender, EventArgs e)
        {
            if (updating)
            {
                return;
            }
            try
            {
                // Index 0 clears field_key, and index 1 sets it to "data". Config reads field_key
                // back this way to decide which source to select.
                if (dataSourceSkinComboBox.SelectedIndex == 0)//普通云平台
                {
                    settingBtn.Enabled = false;
                    jsonNode.Obj.field_key = "";
                }
                else if (dataSourceSkinComboBox.SelectedIndex == 1)//海康8630云平台
                {
                    // Selecting the second source replaces any field_key already configured with
                    // "data".
                    settingBtn.Enabled = true;
                    jsonNode.Obj.field_key = "data";
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnDataSoruceSelectedChange >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 参数配置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnParamConfigBtnClick(object sender, EventArgs e)
        {
            try
            {
                // The dialog is seeded with the current field_key.
                JsonPropertyForm form = new JsonPropertyForm();
                form.Icon = GobalData.MainForm.Icon;
                form.Config(jsonNode.Obj.field_key);
                // field_key is replaced only when the dialog is confirmed.
                if (form.ShowDialog() == DialogResult.OK)
                {
                    jsonNode.Obj.field_key = form.ConfigParam;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnParamConfigBtnClick >> ERROR>{0:s}", ex.Message);
            }

        }
    }
}
