/*
 * Edits one JSON-driven data area of a program and previews it on a simulated screen through
 * LedScreen calls. Config loads a JsonNode's object, jsonType, into the controls. Change handlers
 * then write user edits back, either field by field or all at once through OnSaveToJsonType, and
 * most of them mark the main form's program unsaved. OnEnter fetches JSON from a URL, extracts one
 * field, caches it on the node and hands it to OnDisplay, which marshals a plain-text struct to
 * the screen. The shared updating flag makes handlers ignore values that code sets, so Config has
 * to run before user edits can reach a loaded jsonType.
 */
namespace LedshowYQ.PopView
{
    using CCWin.SkinControl;
    using GNU.Gettext.WinForms;
    using Alrerel.DynamicallyPre;
    using Alrerel.Utils.Helper;
    using Alrerel.Xml;
    using LedshowYQ;
    using LedshowYQ.Model;
    using LedshowYQ.Preview.ColorComBox;
    using LedshowYQ.Utils;
    using LedshowYQ.UtilsView;
    using log4net;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Globalization;
    using System.Resources;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// Serves one node at a time. Handlers that check neither updating nor a null jsonType assume
    /// Config has already loaded a node.
    /// </summary>
    public class JsonViewOLD : UserControl
    {
        /// <summary>
        /// Each catch block in this class logs only exception.Message under a method label, not the
        /// stack trace, and then continues.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(typeof(JsonViewOLD));
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The same store is passed to every Revert/Localize pair, in the constructor and in
        /// Config, so the control properties it records carry across later language switches.
        /// </summary>
        private ObjectPropertiesStore store = new ObjectPropertiesStore();
        /// <summary>
        /// OnSaveToJsonType reads its SelectedPropView to decide whether this panel is the active
        /// property view before saving anything.
        /// </summary>
        public TreePanelView treePanelView;
        /// <summary>
        /// The tree node being edited. OnDisplay reads its Obj for font settings, and its GetData
        /// holds the last successfully fetched field value.
        /// </summary>
        private JsonNode jsonNode;
        /// <summary>
        /// Set from node.Obj in Config and null until then. Most handlers write straight into it.
        /// OnSaveToJsonType assigns it back to jsonNode.Obj before redrawing.
        /// </summary>
        private JsonType jsonType;
        /// <summary>
        /// Rebuilt on every OnDisplay call and read only there.
        /// </summary>
        private DynamicUnitType dyUnitType;
        /// <summary>
        /// Supplies the DisplayKey for every LedScreen call, the width and height bounds for the
        /// area, the protocol version for speed mapping and the device type for the effect list.
        /// </summary>
        private ScreenNode screenInfo;
        /// <summary>
        /// The area's parent program node. Its program_share flag decides whether Config disables
        /// the whole panel.
        /// </summary>
        private ProgramInfoNode pin;
        private BroderNode broderNode;
        private BroderUnitType selectBroderUnit;
        /// <summary>
        /// True while code, not the user, is setting control values. Handlers that check it return
        /// early. The constructor, Config, RefreshValue, InitDisplayEffects and the effect, speed
        /// and stay-time handlers set and clear it.
        /// </summary>
        private bool updating;
        private ToolStripButton blodToolStripButton;
        private ToolStripButton cenertToolStripButton;
        private GroupBox groupBox3;
        private TextBox txtBoxCustomText;
        private CheckBox chkBoxCustomText;
        private Label labFontName;
        private GroupBox groupBoxLocation;
        private NumericUpDown numUpDownY;
        private NumericUpDown numUpDownX;
        private Label labelH;
        private TextBox txtBoxName;
        private Label labelW;
        private Label labelY;
        private Label labelX;
        private Label labelName;
        internal NumericUpDown numUpDownFontSize;
        /// <summary>
        /// These spinners are internal, so other code in the assembly can reach them. Any value set
        /// from there still runs OnLocationSizeChanged or OnFontSizeChanged unless updating is
        /// true.
        /// </summary>
        internal NumericUpDown numUpDownH;
        internal NumericUpDown numUpDownW;
        /// <summary>
        /// The style flags are toggled by the tool strip buttons. Config loads them from jsonType's
        /// int flags, and OnSaveToJsonType converts them back.
        /// </summary>
        private bool fontBold;
        private bool fontItalic;
        private bool fontUnderLine;
        /// <summary>
        /// Set only by the three alignment buttons. Config does not read font_align into it, and
        /// each OnSaveToJsonType writes it to font_align.
        /// </summary>
        private int fontAlignment;
        private ImageList imageList;
        private SkinComboBox comboBoxFontName;
        private Label shareProgramLabel;
        private NumericUpDown numericUpDownUpdateTime;
        private TextBox urlTextBox;
        private Label label4;
        private TextBox fieldTextBox;
        private Label label1;
        private Label volumnLabel;
        private Button enterBtn;
        private Label label5;
        private ColorCombox colorBoxCustomText;
        private ColorCombox colorBoxJson;
        private LinkLabel usehelperLinkLabel;
        private ToolStripButton italicToolStripButton;
        private ToolStripButton underlineToolStripButton;
        private ToolStripButton leftToolStripButton;
        private ToolStripButton rightToolStripButton;
        private ToolStrip fontToolStrip;
        private GroupBox groupBoxDisplayEffects;
        private SkinComboBox cmbDisplayEffects;
        private SkinComboBox cmbDisplaySpeed;
        private NumericUpDown numUpDownStayTime;
        private Label labelStayTime;
        private Label labelDisplaySpeed;
        private Label labelDisplayEffects;

        /// <summary>
        /// Disposes the designer container, which owns imageList. base.Dispose then disposes the
        /// child controls held in the Controls collection.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out three group boxes side by side: location and size on the left, URL, field,
        /// interval and font settings in the middle, display effects on the right. It also wires
        /// each control's event to its handler. Some handlers are shared: both colour boxes use
        /// colorBoxCustomText_ColorChanged through Click, and the custom-text checkbox and text box
        /// both use OnSingleCheckedChanged. The custom-text controls start hidden. Font size starts
        /// at its minimum of 7, the update interval at 10, and stay time at 1 within 0..128.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager manager = new System.ComponentModel.ComponentResourceManager(typeof(JsonViewOLD));
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.colorBoxJson = new ColorCombox();
            this.fontToolStrip = new System.Windows.Forms.ToolStrip();
            this.blodToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.italicToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.underlineToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.leftToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.cenertToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.rightToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.colorBoxCustomText = new ColorCombox();
            this.enterBtn = new System.Windows.Forms.Button();
            this.volumnLabel = new System.Windows.Forms.Label();
            this.urlTextBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.fieldTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.numericUpDownUpdateTime = new System.Windows.Forms.NumericUpDown();
            this.comboBoxFontName = new SkinComboBox();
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
            this.cmbDisplayEffects = new SkinComboBox();
            this.cmbDisplaySpeed = new SkinComboBox();
            this.numUpDownStayTime = new System.Windows.Forms.NumericUpDown();
            this.labelStayTime = new System.Windows.Forms.Label();
            this.labelDisplaySpeed = new System.Windows.Forms.Label();
            this.labelDisplayEffects = new System.Windows.Forms.Label();
            this.groupBox3.SuspendLayout();
            this.fontToolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.numericUpDownUpdateTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.numUpDownFontSize)).BeginInit();
            this.groupBoxLocation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.numUpDownH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.numUpDownY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.numUpDownW)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.numUpDownX)).BeginInit();
            this.groupBoxDisplayEffects.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.numUpDownStayTime)).BeginInit();
            base.SuspendLayout();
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
            this.groupBox3.Location = new System.Drawing.Point(0x7d, -3);
            this.groupBox3.Margin = new System.Windows.Forms.Padding(0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Padding = new System.Windows.Forms.Padding(0);
            this.groupBox3.Size = new System.Drawing.Size(0x18b, 0xa8);
            this.groupBox3.TabIndex = 14;
            this.groupBox3.TabStop = false;
            this.colorBoxJson.BackColor = Color.Lime;
            this.colorBoxJson.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorBoxJson.Location = new Point(0x159, 0x5e);
            this.colorBoxJson.Margin = new System.Windows.Forms.Padding(3, 8, 3, 8);
            this.colorBoxJson.Name = "colorBoxJson";
            this.colorBoxJson.SelectColor = Color.Lime;
            this.colorBoxJson.Size = new Size(0x16, 0x12);
            this.colorBoxJson.TabIndex = 90;
            this.colorBoxJson.Click += new EventHandler(this.colorBoxCustomText_ColorChanged);
            this.fontToolStrip.AutoSize = false;
            this.fontToolStrip.Dock = DockStyle.None;
            this.fontToolStrip.Items.AddRange(new ToolStripItem[] { this.blodToolStripButton, this.italicToolStripButton, this.underlineToolStripButton, this.leftToolStripButton, this.cenertToolStripButton, this.rightToolStripButton });
            this.fontToolStrip.Location = new Point(0x16a, 0x5f);
            this.fontToolStrip.Name = "fontToolStrip";
            this.fontToolStrip.RenderMode = ToolStripRenderMode.System;
            this.fontToolStrip.Size = new Size(0x18, 0x19);
            this.fontToolStrip.TabIndex = 0x5c;
            this.fontToolStrip.Text = "Font";
            this.blodToolStripButton.BackColor = Color.Transparent;
            this.blodToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.blodToolStripButton.Image = (Image) manager.GetObject("blodToolStripButton.Image");
            this.blodToolStripButton.ImageTransparentColor = Color.Magenta;
            this.blodToolStripButton.Name = "blodToolStripButton";
            this.blodToolStripButton.Size = new Size(0x17, 0x14);
            this.blodToolStripButton.Click += new EventHandler(this.OnBoldClick);
            this.italicToolStripButton.BackColor = Color.Transparent;
            this.italicToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.italicToolStripButton.Image = (Image) manager.GetObject("italicToolStripButton.Image");
            this.italicToolStripButton.ImageTransparentColor = Color.Magenta;
            this.italicToolStripButton.Name = "italicToolStripButton";
            this.italicToolStripButton.Size = new Size(0x17, 0x14);
            this.italicToolStripButton.Click += new EventHandler(this.OnItalicClick);
            this.underlineToolStripButton.BackColor = Color.Transparent;
            this.underlineToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.underlineToolStripButton.Image = (Image) manager.GetObject("underlineToolStripButton.Image");
            this.underlineToolStripButton.ImageTransparentColor = Color.Magenta;
            this.underlineToolStripButton.Name = "underlineToolStripButton";
            this.underlineToolStripButton.Size = new Size(0x17, 0x14);
            this.underlineToolStripButton.Click += new EventHandler(this.OnUnderLineClick);
            this.leftToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.leftToolStripButton.Image = (Image) manager.GetObject("leftToolStripButton.Image");
            this.leftToolStripButton.ImageTransparentColor = Color.Magenta;
            this.leftToolStripButton.Name = "leftToolStripButton";
            this.leftToolStripButton.Size = new Size(0x17, 0x14);
            this.leftToolStripButton.Click += new EventHandler(this.OnAlignLeftClick);
            this.cenertToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.cenertToolStripButton.Image = (Image) manager.GetObject("cenertToolStripButton.Image");
            this.cenertToolStripButton.ImageTransparentColor = Color.Magenta;
            this.cenertToolStripButton.Name = "cenertToolStripButton";
            this.cenertToolStripButton.Size = new Size(0x17, 0x14);
            this.cenertToolStripButton.Click += new EventHandler(this.OnAlignCenterClick);
            this.rightToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.rightToolStripButton.Image = (Image) manager.GetObject("rightToolStripButton.Image");
            this.rightToolStripButton.ImageTransparentColor = Color.Magenta;
            this.rightToolStripButton.Name = "rightToolStripButton";
            this.rightToolStripButton.Size = new Size(0x17, 0x14);
            this.rightToolStripButton.Click += new EventHandler(this.OnAlignRightClick);
            this.colorBoxCustomText.BackColor = Color.Black;
            this.colorBoxCustomText.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorBoxCustomText.Location = new Point(0x164, 0x8d);
            this.colorBoxCustomText.Margin = new System.Windows.Forms.Padding(3, 8, 3, 8);
            this.colorBoxCustomText.Name = "colorBoxCustomText";
            this.colorBoxCustomText.SelectColor = Color.Black;
            this.colorBoxCustomText.Size = new Size(0x22, 20);
            this.colorBoxCustomText.TabIndex = 0x58;
            this.colorBoxCustomText.Visible = false;
            this.colorBoxCustomText.Click += new EventHandler(this.colorBoxCustomText_ColorChanged);
            this.enterBtn.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.enterBtn.Location = new Point(0x37, 0x87);
            this.enterBtn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.enterBtn.Name = "enterBtn";
            this.enterBtn.Size = new Size(0x42, 0x1a);
            this.enterBtn.TabIndex = 0x56;
            this.enterBtn.Text = "Enter";
            this.enterBtn.UseVisualStyleBackColor = true;
            this.enterBtn.Click += new EventHandler(this.OnEnter);
            this.volumnLabel.BorderStyle = BorderStyle.Fixed3D;
            this.volumnLabel.Location = new Point(0xd1, 0x12);
            this.volumnLabel.Name = "volumnLabel";
            this.volumnLabel.Size = new Size(2, 0x91);
            this.volumnLabel.TabIndex = 80;
            this.urlTextBox.Location = new Point(6, 0x25);
            this.urlTextBox.Name = "urlTextBox";
            this.urlTextBox.Size = new Size(0xc5, 0x19);
            this.urlTextBox.TabIndex = 0x4d;
            this.urlTextBox.TextChanged += new EventHandler(this.OnUrlTextChange);
            this.label4.AutoSize = true;
            this.label4.Location = new Point(3, 20);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x23, 20);
            this.label4.TabIndex = 0x4c;
            this.label4.Text = "URL";
            this.fieldTextBox.Location = new Point(6, 0x59);
            this.fieldTextBox.Name = "fieldTextBox";
            this.fieldTextBox.Size = new Size(0xc5, 0x19);
            this.fieldTextBox.TabIndex = 0x4f;
            this.fieldTextBox.TextChanged += new EventHandler(this.OnFieldTextChange);
            this.label1.AutoSize = true;
            this.label1.Location = new Point(3, 0x47);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x29, 20);
            this.label1.TabIndex = 0x4e;
            this.label1.Text = "Field";
            this.numericUpDownUpdateTime.DecimalPlaces = 1;
            this.numericUpDownUpdateTime.Location = new Point(0xd9, 0x26);
            this.numericUpDownUpdateTime.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.numericUpDownUpdateTime.Maximum = new decimal(new int[] { 0xf423f, 0, 0, 0 });
            this.numericUpDownUpdateTime.Name = "numericUpDownUpdateTime";
            this.numericUpDownUpdateTime.Size = new Size(0x72, 0x19);
            this.numericUpDownUpdateTime.TabIndex = 0x4a;
            this.numericUpDownUpdateTime.Value = new decimal(new int[] { 10, 0, 0, 0 });
            this.numericUpDownUpdateTime.ValueChanged += new EventHandler(this.OnUpdateJsonChange);
            this.comboBoxFontName.BaseColor = SystemColors.Control;
            this.comboBoxFontName.BorderColor = SystemColors.ButtonShadow;
            this.comboBoxFontName.DrawMode = DrawMode.OwnerDrawFixed;
            this.comboBoxFontName.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxFontName.FormattingEnabled = true;
            this.comboBoxFontName.Location = new Point(0xd8, 0x5b);
            this.comboBoxFontName.Name = "comboBoxFontName";
            this.comboBoxFontName.Size = new Size(0x57, 0x1a);
            this.comboBoxFontName.TabIndex = 0x49;
            this.comboBoxFontName.WaterText = "";
            this.comboBoxFontName.SelectedIndexChanged += new EventHandler(this.OnControllerChanged);
            this.txtBoxCustomText.Location = new Point(0xd8, 0x8b);
            this.txtBoxCustomText.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtBoxCustomText.Name = "txtBoxCustomText";
            this.txtBoxCustomText.Size = new Size(0x86, 0x19);
            this.txtBoxCustomText.TabIndex = 0x19;
            this.txtBoxCustomText.Visible = false;
            this.txtBoxCustomText.TextChanged += new EventHandler(this.OnSingleCheckedChanged);
            this.numUpDownFontSize.Location = new Point(0x132, 0x5c);
            this.numUpDownFontSize.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.numUpDownFontSize.Minimum = new decimal(new int[] { 7, 0, 0, 0 });
            this.numUpDownFontSize.Name = "numUpDownFontSize";
            this.numUpDownFontSize.Size = new Size(0x21, 0x19);
            this.numUpDownFontSize.TabIndex = 0x11;
            this.numUpDownFontSize.Value = new decimal(new int[] { 7, 0, 0, 0 });
            this.numUpDownFontSize.ValueChanged += new EventHandler(this.OnFontSizeChanged);
            this.labFontName.AutoSize = true;
            this.labFontName.Location = new Point(0xd8, 0x49);
            this.labFontName.Name = "labFontName";
            this.labFontName.Size = new Size(0x27, 20);
            this.labFontName.TabIndex = 15;
            this.labFontName.Text = "Font";
            this.chkBoxCustomText.AutoSize = true;
            this.chkBoxCustomText.Location = new Point(0xd8, 0x79);
            this.chkBoxCustomText.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkBoxCustomText.Name = "chkBoxCustomText";
            this.chkBoxCustomText.Size = new Size(0x6f, 0x18);
            this.chkBoxCustomText.TabIndex = 0x18;
            this.chkBoxCustomText.Text = "Custom text";
            this.chkBoxCustomText.UseVisualStyleBackColor = true;
            this.chkBoxCustomText.Visible = false;
            this.chkBoxCustomText.CheckedChanged += new EventHandler(this.OnSingleCheckedChanged);
            this.label5.AutoSize = true;
            this.label5.Location = new Point(0xd9, 20);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0x80, 20);
            this.label5.TabIndex = 0x57;
            this.label5.Text = "Update interval(s)";
            this.usehelperLinkLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.usehelperLinkLabel.Location = new Point(0x3b, 0x73);
            this.usehelperLinkLabel.Name = "usehelperLinkLabel";
            this.usehelperLinkLabel.Size = new Size(0x62, 20);
            this.usehelperLinkLabel.TabIndex = 0x5b;
            this.usehelperLinkLabel.TabStop = true;
            this.usehelperLinkLabel.Text = "? Instructions for use";
            this.usehelperLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.OnUseHelp);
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
            this.groupBoxLocation.Margin = new System.Windows.Forms.Padding(0);
            this.groupBoxLocation.Name = "groupBoxLocation";
            this.groupBoxLocation.Padding = new System.Windows.Forms.Padding(0);
            this.groupBoxLocation.Size = new Size(0x7b, 0xa8);
            this.groupBoxLocation.TabIndex = 0;
            this.groupBoxLocation.TabStop = false;
            this.numUpDownH.Location = new Point(0x3f, 0x8c);
            this.numUpDownH.Name = "numUpDownH";
            this.numUpDownH.Size = new Size(0x38, 0x19);
            this.numUpDownH.TabIndex = 10;
            this.numUpDownH.ValueChanged += new EventHandler(this.OnLocationSizeChanged);
            this.numUpDownY.Location = new Point(0x3f, 0x59);
            this.numUpDownY.Maximum = new decimal(new int[] { 0x5f5e0ff, 0, 0, 0 });
            this.numUpDownY.Name = "numUpDownY";
            this.numUpDownY.Size = new Size(0x38, 0x19);
            this.numUpDownY.TabIndex = 6;
            this.numUpDownY.ValueChanged += new EventHandler(this.OnLocationSizeChanged);
            this.numUpDownW.Location = new Point(3, 0x8c);
            this.numUpDownW.Name = "numUpDownW";
            this.numUpDownW.Size = new Size(0x38, 0x19);
            this.numUpDownW.TabIndex = 8;
            this.numUpDownW.ValueChanged += new EventHandler(this.OnLocationSizeChanged);
            this.numUpDownX.Location = new Point(3, 0x59);
            this.numUpDownX.Maximum = new decimal(new int[] { 0x5f5e0ff, 0, 0, 0 });
            this.numUpDownX.Name = "numUpDownX";
            this.numUpDownX.Size = new Size(0x38, 0x19);
            this.numUpDownX.TabIndex = 4;
            this.numUpDownX.ValueChanged += new EventHandler(this.OnLocationSizeChanged);
            this.labelH.AutoSize = true;
            this.labelH.Location = new Point(0x3d, 0x7a);
            this.labelH.Name = "labelH";
            this.labelH.Size = new Size(0x37, 20);
            this.labelH.TabIndex = 9;
            this.labelH.Text = "Height";
            this.txtBoxName.Location = new Point(3, 0x25);
            this.txtBoxName.Name = "txtBoxName";
            this.txtBoxName.Size = new Size(0x74, 0x19);
            this.txtBoxName.TabIndex = 2;
            this.txtBoxName.TextChanged += new EventHandler(this.OnNameTextChange);
            this.labelW.AutoSize = true;
            this.labelW.Location = new Point(3, 0x7a);
            this.labelW.Name = "labelW";
            this.labelW.Size = new Size(50, 20);
            this.labelW.TabIndex = 7;
            this.labelW.Text = "Width";
            this.labelY.AutoSize = true;
            this.labelY.Location = new Point(0x3d, 0x47);
            this.labelY.Name = "labelY";
            this.labelY.Size = new Size(0x11, 20);
            this.labelY.TabIndex = 5;
            this.labelY.Text = "Y";
            this.labelX.AutoSize = true;
            this.labelX.Location = new Point(3, 0x47);
            this.labelX.Name = "labelX";
            this.labelX.Size = new Size(0x12, 20);
            this.labelX.TabIndex = 3;
            this.labelX.Text = "X";
            this.labelName.AutoSize = true;
            this.labelName.Location = new Point(3, 20);
            this.labelName.Name = "labelName";
            this.labelName.Size = new Size(0x31, 20);
            this.labelName.TabIndex = 1;
            this.labelName.Text = "Name";
            this.shareProgramLabel.AutoSize = true;
            this.shareProgramLabel.Location = new Point(0, -3);
            this.shareProgramLabel.Name = "shareProgramLabel";
            this.shareProgramLabel.Size = new Size(0, 20);
            this.shareProgramLabel.TabIndex = 0x2f;
            this.shareProgramLabel.Visible = false;
            this.imageList.ColorDepth = ColorDepth.Depth8Bit;
            this.imageList.ImageSize = new Size(0x40, 8);
            this.imageList.TransparentColor = Color.Transparent;
            this.groupBoxDisplayEffects.Controls.Add(this.cmbDisplayEffects);
            this.groupBoxDisplayEffects.Controls.Add(this.cmbDisplaySpeed);
            this.groupBoxDisplayEffects.Controls.Add(this.numUpDownStayTime);
            this.groupBoxDisplayEffects.Controls.Add(this.labelStayTime);
            this.groupBoxDisplayEffects.Controls.Add(this.labelDisplaySpeed);
            this.groupBoxDisplayEffects.Controls.Add(this.labelDisplayEffects);
            this.groupBoxDisplayEffects.Location = new Point(0x20a, -3);
            this.groupBoxDisplayEffects.Margin = new System.Windows.Forms.Padding(0);
            this.groupBoxDisplayEffects.Name = "groupBoxDisplayEffects";
            this.groupBoxDisplayEffects.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.groupBoxDisplayEffects.Size = new Size(0x88, 0xa8);
            this.groupBoxDisplayEffects.TabIndex = 0x30;
            this.groupBoxDisplayEffects.TabStop = false;
            this.cmbDisplayEffects.BaseColor = SystemColors.Control;
            this.cmbDisplayEffects.BorderColor = SystemColors.ButtonShadow;
            this.cmbDisplayEffects.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmbDisplayEffects.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbDisplayEffects.FormattingEnabled = true;
            this.cmbDisplayEffects.Location = new Point(6, 0x25);
            this.cmbDisplayEffects.Name = "cmbDisplayEffects";
            this.cmbDisplayEffects.Size = new Size(0x7b, 0x1a);
            this.cmbDisplayEffects.TabIndex = 0x4f;
            this.cmbDisplayEffects.WaterText = "";
            this.cmbDisplayEffects.SelectedIndexChanged += new EventHandler(this.OnEffectsSelectedChange);
            this.cmbDisplaySpeed.BaseColor = SystemColors.Control;
            this.cmbDisplaySpeed.BorderColor = SystemColors.ButtonShadow;
            this.cmbDisplaySpeed.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmbDisplaySpeed.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbDisplaySpeed.FormattingEnabled = true;
            this.cmbDisplaySpeed.Location = new Point(8, 0x59);
            this.cmbDisplaySpeed.Name = "cmbDisplaySpeed";
            this.cmbDisplaySpeed.Size = new Size(0x7b, 0x1a);
            this.cmbDisplaySpeed.TabIndex = 0x4e;
            this.cmbDisplaySpeed.WaterText = "";
            this.cmbDisplaySpeed.SelectedIndexChanged += new EventHandler(this.OnSpeedChanged);
            this.numUpDownStayTime.Location = new Point(6, 140);
            this.numUpDownStayTime.Maximum = new decimal(new int[] { 0x80, 0, 0, 0 });
            this.numUpDownStayTime.Name = "numUpDownStayTime";
            this.numUpDownStayTime.Size = new Size(0x7b, 0x19);
            this.numUpDownStayTime.TabIndex = 2;
            this.numUpDownStayTime.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numUpDownStayTime.ValueChanged += new EventHandler(this.OnStayTimeChange);
            this.labelStayTime.AutoSize = true;
            this.labelStayTime.Location = new Point(3, 0x7a);
            this.labelStayTime.Name = "labelStayTime";
            this.labelStayTime.Size = new Size(0x57, 20);
            this.labelStayTime.TabIndex = 0;
            this.labelStayTime.Text = "Stay time(s)";
            this.labelDisplaySpeed.AutoSize = true;
            this.labelDisplaySpeed.Location = new Point(3, 0x47);
            this.labelDisplaySpeed.Name = "labelDisplaySpeed";
            this.labelDisplaySpeed.Size = new Size(102, 20);
            this.labelDisplaySpeed.TabIndex = 0;
            this.labelDisplaySpeed.Text = "Display speed";
            this.labelDisplayEffects.AutoSize = true;
            this.labelDisplayEffects.Location = new Point(3, 20);
            this.labelDisplayEffects.Name = "labelDisplayEffects";
            this.labelDisplayEffects.Size = new Size(0x6a, 20);
            this.labelDisplayEffects.TabIndex = 0;
            this.labelDisplayEffects.Text = "Display effects";
            base.AutoScaleDimensions = new SizeF(8f, 19f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.groupBoxDisplayEffects);
            base.Controls.Add(this.shareProgramLabel);
            base.Controls.Add(this.groupBoxLocation);
            base.Controls.Add(this.groupBox3);
            this.Font = new Font("微软雅黑", 7.8f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            base.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            base.Name = "JsonView";
            base.Size = new Size(0x346, 0xa5);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.fontToolStrip.ResumeLayout(false);
            this.fontToolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) (this.numericUpDownUpdateTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.numUpDownFontSize)).EndInit();
            this.groupBoxLocation.ResumeLayout(false);
            this.groupBoxLocation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) (this.numUpDownH)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.numUpDownY)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.numUpDownW)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.numUpDownX)).EndInit();
            this.groupBoxDisplayEffects.ResumeLayout(false);
            this.groupBoxDisplayEffects.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) (this.numUpDownStayTime)).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        public JsonViewOLD(TreePanelView panelView)
        {
            // A failure anywhere in construction is logged rather than thrown, so the caller can
            // receive a partly initialised control.
            try
            {
                this.InitializeComponent();
                // The UI culture is set to English first so that Revert and Localize start from
                // the English texts; Config later switches it to the user's language.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
                Localizer.Revert(this, this.store);
                Localizer.Localize(this, GobalData.allcatalog, this.store);
                this.treePanelView = panelView;
                // Leaves the panel in updating mode so that events raised before Config has loaded
                // a node don't write into a null jsonType.
                this.updating = true;
                // The help link is shown only when the loaded PC prefix equals "BX"; any other
                // prefix hides it.
                if (GobalData.LoadPCPrefix.Equals("BX"))
                {
                    this.usehelperLinkLabel.Visible = true;
                }
                else
                {
                    this.usehelperLinkLabel.Visible = false;
                }
                // Fills the speed list with the full 16 levels (1..16) until Config picks the
                // level count that fits the node's effect.
                this.InitDisplaySpeed(0x10);
            }
            catch (Exception exception)
            {
                // Even on failure the panel stays in updating mode, so change handlers stay inert
                // until Config runs.
                this.updating = true;
                logger.ErrorFormat("JsonView >> ERROR>{0:s}", exception.Message);
            }
        }

        /// <summary>
        /// Loads a JSON area node into the controls and previews it on the simulated screen. The
        /// updating flag is held true for the whole load so that each control assignment below
        /// doesn't fire a handler that writes half-loaded values back into jsonType; it is cleared
        /// only just before the final OnDisplay.
        /// </summary>
        public void Config(JsonNode node, ScreenNode screenInfo)
        {
            try
            {
                this.updating = true;
                // A failed culture or localisation step is logged, and loading continues with
                // whatever texts the controls already hold.
                try
                {
                    // Language codes are stored with an underscore, while CultureInfo needs a
                    // hyphen, so "zh_CN" becomes "zh-CN".
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                    Localizer.Revert(this, this.store);
                    Localizer.Localize(this, GobalData.allcatalog, this.store);
                }
                catch (Exception exception)
                {
                    logger.ErrorFormat("Config >> ERROR>{0:s}", exception.Message);
                }
                // These three fields are read by every later step and handler, so they are set
                // before any control value is assigned.
                this.jsonNode = node;
                this.jsonType = node.Obj;
                this.screenInfo = screenInfo;
                // A JsonNode's parent is taken to be its program node; the cast throws if it is
                // not, and the outer catch logs it.
                this.pin = (ProgramInfoNode) node.Parent;
                // Hides the video preview and shows the picture preview, with this panel passed to
                // it.
                GobalData.MainForm.MiddleView.OnIsShowVideo(false, null);
                GobalData.MainForm.MiddleView.OnIsShowPictrue(true, this);
                // For a shared program the lock message is translated through the shared catalog.
                // An unshared program gets an empty label, which also clears the status bar text.
                this.shareProgramLabel.Text = this.pin.Obj.program_share ? GobalData.allcatalog.GetString("The program sharing has been locked, for editing,Please right click to cancel sharing") : "";
                GobalData.MainForm.statusInfoLabel.Text = this.shareProgramLabel.Text;
                // A shared program is locked: the whole panel is disabled and the status bar shows
                // the reason.
                this.Enabled = !this.pin.Obj.program_share;
                this.updating = true;
                // The font list is rebuilt only the first time or after a language change, because
                // filling it is costly and items stay valid otherwise.
                if (GobalData.IsFirstInitLunar || GobalData.IsChangeLanguage)
                {
                    this.InitFontName();
                }
                // Cleared after the first load, so later Config calls reuse the filled font list
                // unless a language change is flagged.
                GobalData.IsFirstInitLunar = false;
                // The spinner maxima track the screen size, so assigning a stored value larger
                // than the screen would throw; the clamps below guard against that.
                this.numUpDownX.Maximum = screenInfo.Obj.w;
                this.numUpDownY.Maximum = screenInfo.Obj.h;
                this.numUpDownW.Maximum = screenInfo.Obj.w;
                this.numUpDownH.Maximum = screenInfo.Obj.h;
                // An area that runs past the right edge is reset to span the full width from x =
                // 0. For example, on a 128-wide screen, x = 100 and w = 64 becomes x = 0 and w =
                // 128.
                if (this.jsonType.x + this.jsonType.w > screenInfo.Obj.w)
                {
                    this.jsonType.x = 0;
                    this.jsonType.w = screenInfo.Obj.w;
                }
                if (this.jsonType.y + this.jsonType.h > this.screenInfo.Obj.h)
                {
                    this.jsonType.y = 0;
                    this.jsonType.h = this.screenInfo.Obj.h;
                }
                this.updating = true;
                // Assigning the name runs OnNameTextChange, which has no updating check, so the
                // selected tree node is relabelled with the same name during the load.
                this.txtBoxName.Text = this.jsonType.name;
                this.updating = true;
                // Negative positions are shown as 0, because the spinner minimum is 0.
                this.numUpDownX.Value = (this.jsonType.x < 0) ? ((decimal) 0) : this.jsonType.x;
                this.numUpDownY.Value = (this.jsonType.y < 0) ? ((decimal) 0) : this.jsonType.y;
                this.updating = true;
                // Width and height are shown as at least 8; smaller stored sizes are raised only
                // on screen, not in jsonType.
                this.numUpDownW.Value = (this.jsonType.w < 8) ? ((decimal) 8) : this.jsonType.w;
                this.numUpDownH.Value = (this.jsonType.h < 8) ? ((decimal) 8) : this.jsonType.h;
                // The combo keeps the selection only if the looked-up font object equals an item
                // in the list; the check below handles a miss.
                SystemFontsInfo info = FormPublicMethod.OnGetSystemPathForFontName(this.jsonType.font);
                this.comboBoxFontName.SelectedItem = info;
                // If the stored font isn't installed, the first font in the list is used and
                // written back to jsonType.
                if (this.comboBoxFontName.SelectedIndex < 0)
                {
                    this.comboBoxFontName.SelectedIndex = 0;
                }
                // The stored font string is taken from the selected item's text, so after Config
                // it names an entry in the font list.
                this.jsonType.font = this.comboBoxFontName.SelectedItem.ToString();
                // A stored size below 5 is treated as unset and shown as 12. The spinner minimum
                // is 7, so stored sizes of 5 or 6 are shown at that minimum.
                this.numUpDownFontSize.Value = (this.jsonType.font_size < 5) ? ((decimal) 12) : Math.Max(this.numUpDownFontSize.Minimum, this.jsonType.font_size);
                // Nonzero stored ints become true here; the exact conversion lives in
                // FormPublicMethod.
                this.fontBold = FormPublicMethod.OnConvertInt32ToBool(this.jsonType.font_bold);
                this.fontItalic = FormPublicMethod.OnConvertInt32ToBool(this.jsonType.font_italic);
                this.fontUnderLine = FormPublicMethod.OnConvertInt32ToBool(this.jsonType.font_underline);
                // An empty colour means "not set yet" and defaults to red; the normalised string
                // is then stored back.
                this.colorBoxJson.SelectColor = string.IsNullOrEmpty(this.jsonType.font_color) ? Color.Red : GlobalHelper.OnConvertStringToColor(this.jsonType.font_color);
                this.jsonType.font_color = GlobalHelper.OnConvertColorToString(this.colorBoxJson.SelectColor, "#FFFFFF");
                // The stored value is turned into text first, so the single string-to-bool helper
                // decides how it reads as ticked or not.
                this.chkBoxCustomText.Checked = FormPublicMethod.OnConvertStringToBool(Convert.ToString(this.jsonType.dispaly_fixed_text));
                this.txtBoxCustomText.Text = this.jsonType.fixed_text;
                this.colorBoxCustomText.SelectColor = GlobalHelper.OnConvertStringToColor(this.jsonType.fixed_text_color);
                this.urlTextBox.Text = this.jsonType.url;
                this.fieldTextBox.Text = this.jsonType.data;
                // NumericUpDown throws if the stored interval lies outside 0 to the spinner
                // maximum. The outer catch logs it, and the steps after this line are skipped for
                // this load.
                this.numericUpDownUpdateTime.Value = this.jsonType.update_time;
                // Hands the node's transparency percentage to the middle view's alpha setting.
                GobalData.MainForm.MiddleView.AlphaValue = this.jsonType.transparency;
                this.UpdateFontBtnFlatStyle();
                // Makes the custom-text box and colour follow the checkbox value just loaded.
                this.UpdateControlEnable();
                this.updating = true;
                // On protocol 2, effects 3..6 and 44..47 use only four speed levels, so the speed
                // list is rebuilt with 4 entries. Effects 44..47 get 4 entries on any protocol.
                if ((((screenInfo.Obj.potocol_version == 2) && (this.jsonType.display_effects >= 3)) && (this.jsonType.display_effects <= 6)) || ((this.jsonType.display_effects >= 0x2c) && (this.jsonType.display_effects <= 0x2f)))
                {
                    this.InitDisplaySpeed(4);
                    this.cmbDisplayEffects.Enabled = true;
                    this.numUpDownStayTime.Enabled = true;
                }
                else
                {
                    this.InitDisplaySpeed(0x10);
                    this.cmbDisplayEffects.Enabled = true;
                    this.numUpDownStayTime.Enabled = true;
                }
                // Passing false lists only the effects the preview supports. InitDisplayEffects
                // clears updating on its way out.
                this.InitDisplayEffects(false, this.screenInfo.Obj.device_type);
                // Set again because InitDisplayEffects just cleared it. Without this, selecting
                // the stored effect would run OnEffectsSelectedChange and reset speed and stay
                // time.
                this.updating = true;
                // The combo items are translated names, so the stored effect number is mapped to
                // its catalog key and then translated before it is selected.
                string key = UtiltsHelper.OnDisplayEffectIndexGetEffectName(this.jsonType.display_effects, 0);
                this.cmbDisplayEffects.SelectedItem = GobalData.allcatalog.GetString(key);
                // display_speed is 1-based. A value from 1 to Count-1 maps to index speed-1;
                // anything else falls back to the last (slowest-listed) entry. With 16 items,
                // speed 5 gives index 4, and speed 0 or 16 gives index 15.
                this.cmbDisplaySpeed.SelectedIndex = ((this.jsonType.display_speed > 0) && (this.jsonType.display_speed < this.cmbDisplaySpeed.Items.Count)) ? (this.jsonType.display_speed - 1) : (this.cmbDisplaySpeed.Items.Count - 1);
                // Stay time must lie within the spinner range 0..128. A larger stored value
                // throws, and the outer catch logs it.
                this.numUpDownStayTime.Value = this.jsonType.stay_time;
                // Effects 44..47 have no stay time, and effects 0 and 2 have no speed; the
                // matching controls are disabled for them.
                this.numUpDownStayTime.Enabled = (this.jsonType.display_effects < 0x2c) || (this.jsonType.display_effects > 0x2f);
                this.cmbDisplaySpeed.Enabled = (this.jsonType.display_effects != 2) && (this.jsonType.display_effects != 0);
                this.updating = false;
                // Redraws the preview from the data last fetched for this node.
                this.OnDisplay(this.jsonNode.GetData);
            }
            catch (Exception exception2)
            {
                // A failed load still clears the flag, so the panel does not go on ignoring user
                // edits after an error.
                logger.ErrorFormat("Config >> ERROR>{0:s}", exception2.Message);
                this.updating = false;
            }
        }

        /// <summary>
        /// Copies every control value back into jsonType, marks the program unsaved, and redraws
        /// the preview. It does nothing unless the tree's selected property view is a JsonViewOLD, and
        /// it does nothing during a language switch, when controls are being relabelled.
        /// </summary>
        private void OnSaveToJsonType()
        {
            try
            {
                if (!(this.treePanelView.SelectedPropView is JsonViewOLD) || GobalData.IsChangeLanguage)
                {
                    return;
                }
                // The name is saved even when it is empty, unlike in OnNameTextChange, which skips
                // empty text.
                this.jsonType.name = this.txtBoxName.Text;
                // The position and size pair is accepted only if the area still fits the screen.
                // Otherwise the spinners are reset to the last accepted values. For example, on a
                // 128-wide screen, x = 100 and w = 40 is rejected.
                if (((int) (this.numUpDownX.Value + this.numUpDownW.Value)) <= this.screenInfo.Obj.w)
                {
                    this.jsonType.x = (int) this.numUpDownX.Value;
                    this.jsonType.w = (int) this.numUpDownW.Value;
                }
                else
                {
                    // These assignments run OnLocationSizeChanged, because updating is false here.
                    // That handler repeats the same bounds check on the restored values and moves
                    // the area on the screen.
                    this.numUpDownX.Value = this.jsonType.x;
                    this.numUpDownW.Value = this.jsonType.w;
                }
                if (((int) (this.numUpDownY.Value + this.numUpDownH.Value)) <= this.screenInfo.Obj.h)
                {
                    this.jsonType.y = (int) this.numUpDownY.Value;
                    this.jsonType.h = (int) this.numUpDownH.Value;
                }
                else
                {
                    this.numUpDownY.Value = this.jsonType.y;
                    this.numUpDownH.Value = this.jsonType.h;
                }
                // SelectedItem is null if the font list is empty; the resulting exception is
                // caught and logged, and nothing after this line is saved.
                this.jsonType.font = this.comboBoxFontName.SelectedItem.ToString();
                // The int casts truncate the decimal spinner values.
                this.jsonType.font_size = (int) this.numUpDownFontSize.Value;
                this.jsonType.font_bold = FormPublicMethod.OnConvertBoolToInt32(this.fontBold);
                this.jsonType.font_italic = FormPublicMethod.OnConvertBoolToInt32(this.fontItalic);
                this.jsonType.font_underline = FormPublicMethod.OnConvertBoolToInt32(this.fontUnderLine);
                this.jsonType.font_color = GlobalHelper.OnConvertColorToString(this.colorBoxJson.SelectColor, "#FFFFFF");
                this.jsonType.font_align = this.fontAlignment;
                // Checked is already a bool, so Convert.ToBoolean returns it unchanged before it
                // becomes the stored int.
                this.jsonType.dispaly_fixed_text = FormPublicMethod.OnConvertBoolToInt32(Convert.ToBoolean(this.chkBoxCustomText.Checked));
                // Leading and trailing spaces are trimmed in the stored text but stay in the text
                // box.
                this.jsonType.fixed_text = this.txtBoxCustomText.Text.Trim();
                this.jsonType.fixed_text_color = GlobalHelper.OnConvertColorToString(this.colorBoxCustomText.SelectColor, "#FFFFFF");
                // Re-applied after each save so the custom-text controls keep matching the
                // checkbox.
                this.UpdateFontBtnFlatStyle();
                this.UpdateControlEnable();
                GobalData.MainForm.programSaved = false;
                // Reassigns the edited object so the node holds the values just written before the
                // preview reads them.
                this.jsonNode.Obj = this.jsonType;
                this.OnDisplay(this.jsonNode.GetData);
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("OnSaveToJsonType >> ERROR>{0:s}", exception.Message);
            }
        }

        /// <summary>
        /// Pushes a new object to the screen, then reads back the size the screen adjusted it to
        /// and shows that size.
        /// </summary>
        private void OnChangeRefresh(IntPtr ptr)
        {
            try
            {
                // ptr is owned by the caller; this method passes it on and does not free it.
                LedScreen.ChangeLunarObj(this.screenInfo.DisplayKey, ptr);
                int w = this.jsonNode.Obj.w;
                int h = this.jsonNode.Obj.h;
                // The stored width and height seed the ref arguments, and the screen returns its
                // adjusted size through them for this area's identifier.
                LedScreen.GetAdjustSize(this.screenInfo.DisplayKey, this.jsonNode.Obj.unique_identifier, ref w, ref h);
                this.jsonNode.Obj.w = w;
                this.jsonNode.Obj.h = h;
                // Because updating is not set here, these assignments run OnLocationSizeChanged,
                // which bounds-checks the adjusted size and moves the area again.
                this.numUpDownW.Value = w;
                this.numUpDownH.Value = h;
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("OnChangeRefresh >> ERROR>{0:s}", exception.Message);
            }
        }

        /// <summary>
        /// Reloads position and size from jsonType without triggering OnLocationSizeChanged, for
        /// when the area was moved elsewhere, such as by dragging on the screen.
        /// </summary>
        public void RefreshValue()
        {
            // Any move made outside the panel counts as an unsaved change.
            GobalData.MainForm.programSaved = false;
            this.updating = true;
            // The stored values must lie within the spinner ranges set by Config, or the setter
            // throws. This method has no catch, so on a throw updating stays true.
            this.numUpDownX.Value = this.jsonType.x;
            this.numUpDownY.Value = this.jsonType.y;
            this.numUpDownW.Value = this.jsonType.w;
            this.numUpDownH.Value = this.jsonType.h;
            this.updating = false;
        }

        private void UpdateFontBtnFlatStyle()
        {
        }

        /// <summary>
        /// The custom text box and its colour picker are usable only while the checkbox is ticked;
        /// both are also hidden from the start.
        /// </summary>
        private void UpdateControlEnable()
        {
            this.txtBoxCustomText.Enabled = this.chkBoxCustomText.Checked;
            this.colorBoxCustomText.Enabled = this.chkBoxCustomText.Checked;
        }

        private void InitFontName()
        {
            // Cleared first, so a rebuild after a language change does not duplicate entries.
            this.comboBoxFontName.Items.Clear();
            // The shared font list is loaded on demand the first time it is found empty, then the
            // method runs again to fill the combo.
            if ((GobalData.SystemFont != null) && (GobalData.SystemFont.Count > 0))
            {
                for (int i = 0; i < GobalData.SystemFont.Count; i++)
                {
                    // The items are the shared font objects themselves, and their ToString text is
                    // what Config and OnSaveToJsonType store as jsonType.font.
                    this.comboBoxFontName.Items.Add(GobalData.SystemFont[i]);
                }
            }
            else
            {
                GobalData.SystemFont = FormPublicMethod.OnGetSystemFontName();
                this.InitFontName();
            }
        }

        /// <summary>
        /// Applies a newly chosen display effect. The flag is set on entry because the stay-time
        /// and speed assignments below would otherwise re-enter their own handlers.
        /// </summary>
        private void OnEffectsSelectedChange(object sender, EventArgs e)
        {
            try
            {
                if (this.updating)
                {
                    return;
                }
                // Held true for the rest of the method, so the stay-time and speed assignments
                // below do not run OnStayTimeChange or OnSpeedChanged.
                this.updating = true;
                if (this.jsonType != null)
                {
                    // The previous effect is kept to decide the stay-time default below.
                    int num = this.jsonType.display_effects;
                    // The combo holds translated names, so the effect number is recovered by
                    // looking up the selected name.
                    int index = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.cmbDisplayEffects.SelectedItem.ToString(), 0);
                    this.jsonType.display_effects = index;
                    // The same enable rules as in Config: effects 44..47 lock stay time, and
                    // effects 0 and 2 lock speed.
                    this.numUpDownStayTime.Enabled = (index < 0x2c) || (index > 0x2f);
                    this.cmbDisplaySpeed.Enabled = (index != 2) && (index != 0);
                    // Switching to effects 44..47 forces stay time to 0. Switching away from them
                    // restores a default of 5. Otherwise the stored stay time is kept.
                    if ((index >= 0x2c) && (index <= 0x2f))
                    {
                        // This does not store stay_time, because OnStayTimeChange is suppressed;
                        // stay_time is written explicitly further down.
                        this.numUpDownStayTime.Value = 0;
                    }
                    else
                    {
                        if ((num >= 0x2c) && (num <= 0x2f))
                        {
                            this.numUpDownStayTime.Value = 5;
                        }
                        else
                        {
                            this.numUpDownStayTime.Value = this.jsonType.stay_time;
                        }
                    }
                    // A new effect resets speed: on protocol 2 it becomes level 2 of 4 or level 16
                    // of 16; on other protocols it becomes level 1.
                    if (this.screenInfo.Obj.potocol_version == 2)
                    {
                        if (((index >= 3) && (index <= 6)) || ((index >= 0x2c) && (index <= 0x2f)))
                        {
                            this.InitDisplaySpeed(4);
                            this.cmbDisplaySpeed.SelectedIndex = 1;
                        }
                        else
                        {
                            this.InitDisplaySpeed(0x10);
                            this.cmbDisplaySpeed.SelectedIndex = 15;
                        }
                        // Speed is stored 1-based, so index 1 becomes level 2 and index 15 becomes
                        // level 16.
                        this.jsonType.display_speed = this.cmbDisplaySpeed.SelectedIndex + 1;
                    }
                    else
                    {
                        this.InitDisplaySpeed(0x10);
                        this.cmbDisplaySpeed.SelectedIndex = 0;
                        this.jsonType.display_speed = this.cmbDisplaySpeed.SelectedIndex + 1;
                    }
                    // Taken from the spinner after the branches above, so it holds 0, 5 or the
                    // previous stay time.
                    this.jsonType.stay_time = (int) this.numUpDownStayTime.Value;
                    // The effect, stay time and speed are sent to the simulated screen as well as
                    // being stored.
                    LedScreen.ChangePicMode(this.screenInfo.DisplayKey, index);
                    // The effect and stay time reach the screen before the speed, which is sent in
                    // the protocol-specific branch below.
                    LedScreen.ChangePicStay(this.screenInfo.DisplayKey, this.jsonType.stay_time);
                    if (this.screenInfo.Obj.potocol_version == 2)
                    {
                        int controllSpeed = this.jsonType.display_speed;
                        // For the four-level effects on protocol 2, stored levels 1..4 become
                        // screen speeds 14..17. Other levels pass through unchanged.
                        if (((index >= 3) && (index <= 6)) || ((index >= 0x2c) && (index <= 0x2f)))
                        {
                            if (this.jsonType.display_speed == 1)
                            {
                                controllSpeed = 14;
                            }
                            else if (this.jsonType.display_speed == 2)
                            {
                                controllSpeed = 15;
                            }
                            else if (this.jsonType.display_speed == 3)
                            {
                                controllSpeed = 0x10;
                            }
                            else if (this.jsonType.display_speed == 4)
                            {
                                controllSpeed = 0x11;
                            }
                        }
                        // Effect 0 stores speed 17, although the screen received controllSpeed
                        // above.
                        if (index == 0)
                        {
                            this.jsonType.display_speed = 0x11;
                        }
                        LedScreen.ChangePicSpeed(this.screenInfo.DisplayKey, controllSpeed);
                    }
                    else
                    {
                        // Other protocols offset the 1-based level by 15, so levels 1..16 map to
                        // 16..31.
                        LedScreen.ChangePicSpeed(this.screenInfo.DisplayKey, this.jsonType.display_speed + 15);
                    }
                }
                else
                {
                    // With no node loaded, only the stay-time control is adjusted, and nothing is
                    // stored or sent to the screen.
                    string str = this.cmbDisplayEffects.SelectedItem.ToString();
                    int num3 = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(str, 0);
                    if ((num3 >= 0x2c) && (num3 <= 0x2f))
                    {
                        this.numUpDownStayTime.Value = 0;
                        this.numUpDownStayTime.Enabled = false;
                    }
                    else if ((num3 >= 3) && (num3 <= 6))
                    {
                        this.numUpDownStayTime.Value = 5;
                        this.numUpDownStayTime.Enabled = true;
                    }
                }
                // Marks the program unsaved even when no node was loaded.
                GobalData.MainForm.programSaved = false;
                this.updating = false;
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("OnEffectsSelectedChange >> ERROR>{0:s}", exception.Message);
                // Cleared on failure too, so later user changes are not ignored.
                this.updating = false;
            }
        }

        /// <summary>
        /// Stores stay time and pushes it to the screen. The updating guard keeps programmatic
        /// changes from writing back.
        /// </summary>
        private void OnStayTimeChange(object sender, EventArgs e)
        {
            if (!this.updating)
            {
                this.updating = true;
                // With no node loaded the value is dropped, but the program is still marked
                // unsaved.
                if (this.jsonType != null)
                {
                    this.jsonType.stay_time = (int) this.numUpDownStayTime.Value;
                    // Sent to the screen right away, so the preview follows each change of the
                    // spinner.
                    LedScreen.ChangePicStay(this.screenInfo.DisplayKey, this.jsonType.stay_time);
                }
                this.updating = false;
                GobalData.MainForm.programSaved = false;
            }
        }

        /// <summary>
        /// Stores the chosen speed level (index + 1) and sends the screen speed, using the same
        /// mapping as OnEffectsSelectedChange.
        /// </summary>
        private void OnSpeedChanged(object sender, EventArgs e)
        {
            if (!this.updating)
            {
                this.updating = true;
                if (this.jsonType != null)
                {
                    // Index 0 becomes level 1. With the four-entry list the levels run from 1 to
                    // 4.
                    this.jsonType.display_speed = this.cmbDisplaySpeed.SelectedIndex + 1;
                    if (this.screenInfo.Obj.potocol_version == 2)
                    {
                        int controllSpeed = this.jsonType.display_speed;
                        // Applies the same four-level mapping as OnEffectsSelectedChange; for
                        // example, level 2 is sent as 15.
                        if (((this.jsonType.display_effects >= 3) && (this.jsonType.display_effects <= 6)) || ((this.jsonType.display_effects >= 0x2c) && (this.jsonType.display_effects <= 0x2f)))
                        {
                            if (this.jsonType.display_speed == 1)
                            {
                                controllSpeed = 14;
                            }
                            else if (this.jsonType.display_speed == 2)
                            {
                                controllSpeed = 15;
                            }
                            else if (this.jsonType.display_speed == 3)
                            {
                                controllSpeed = 0x10;
                            }
                            else if (this.jsonType.display_speed == 4)
                            {
                                controllSpeed = 0x11;
                            }
                        }
                        if (this.jsonType.display_effects == 0)
                        {
                            this.jsonType.display_speed = 0x11;
                        }
                        LedScreen.ChangePicSpeed(this.screenInfo.DisplayKey, controllSpeed);
                    }
                    else
                    {
                        // For example, level 5 is sent as 20.
                        LedScreen.ChangePicSpeed(this.screenInfo.DisplayKey, this.jsonType.display_speed + 15);
                    }
                }
                this.updating = false;
                GobalData.MainForm.programSaved = false;
            }
        }

        /// <summary>
        /// Called for any of X, Y, W or H. An edit that would push the area past the screen edge is
        /// undone by restoring the last stored values; those assignments re-enter this handler and
        /// are accepted.
        /// </summary>
        private void OnLocationSizeChanged(object sender, EventArgs e)
        {
            // Ignored during a language switch, as in OnSaveToJsonType. There is no null check, so
            // jsonType must be loaded once updating is clear.
            if (!this.updating && !GobalData.IsChangeLanguage)
            {
                // Each axis is checked on the sum of its spinners and accepted or rejected on its
                // own, so a rejected width does not block a valid height change.
                if (((int) (this.numUpDownX.Value + this.numUpDownW.Value)) <= this.screenInfo.Obj.w)
                {
                    this.jsonType.x = (int) this.numUpDownX.Value;
                    this.jsonType.w = (int) this.numUpDownW.Value;
                }
                else
                {
                    this.numUpDownX.Value = this.jsonType.x;
                    this.numUpDownW.Value = this.jsonType.w;
                }
                if (((int) (this.numUpDownY.Value + this.numUpDownH.Value)) <= this.screenInfo.Obj.h)
                {
                    this.jsonType.y = (int) this.numUpDownY.Value;
                    this.jsonType.h = (int) this.numUpDownH.Value;
                }
                else
                {
                    this.numUpDownY.Value = this.jsonType.y;
                    this.numUpDownH.Value = this.jsonType.h;
                }
                // MoveObj takes the left, top, right and bottom edges, not the width and height.
                // For example, x = 10 and w = 50 give a right edge of 60.
                LedScreen.MoveObj(this.screenInfo.DisplayKey, this.jsonType.x, this.jsonType.y, this.jsonType.x + this.jsonType.w, this.jsonType.y + this.jsonType.h);
                GobalData.MainForm.programSaved = false;
            }
        }

        /// <summary>
        /// Runs for the font combo. During Config's font assignment, updating keeps it from saving
        /// a half-loaded object.
        /// </summary>
        private void OnControllerChanged(object sender, EventArgs e)
        {
            if (!this.updating)
            {
                this.OnSaveToJsonType();
            }
        }

        /// <summary>
        /// Each accepted size change runs a full save and a redraw of the preview.
        /// </summary>
        private void OnFontSizeChanged(object sender, EventArgs e)
        {
            if (!this.updating)
            {
                this.OnSaveToJsonType();
            }
        }

        /// <summary>
        /// The style toggles and alignment buttons save even while updating is set, since clicks
        /// come only from the user.
        /// </summary>
        private void OnBoldClick(object sender, EventArgs e)
        {
            // Each click flips the flag, so two clicks restore the previous style.
            this.fontBold = !this.fontBold;
            this.OnSaveToJsonType();
        }

        private void OnItalicClick(object sender, EventArgs e)
        {
            this.fontItalic = !this.fontItalic;
            this.OnSaveToJsonType();
        }

        private void OnUnderLineClick(object sender, EventArgs e)
        {
            this.fontUnderLine = !this.fontUnderLine;
            this.OnSaveToJsonType();
        }

        private void OnAlignLeftClick(object sender, EventArgs e)
        {
            // Alignment codes: 0 = left, 1 = centre, 2 = right; they are passed to the preview as
            // text.
            this.fontAlignment = 0;
            this.OnSaveToJsonType();
        }

        private void OnAlignCenterClick(object sender, EventArgs e)
        {
            this.fontAlignment = 1;
            this.OnSaveToJsonType();
        }

        private void OnAlignRightClick(object sender, EventArgs e)
        {
            this.fontAlignment = 2;
            this.OnSaveToJsonType();
        }

        /// <summary>
        /// Wired to the Click event of both colour boxes, not to a colour event. Each click saves,
        /// and the colours are read from SelectColor at save time.
        /// </summary>
        private void colorBoxCustomText_ColorChanged(object sender, EventArgs e)
        {
            if (!this.updating)
            {
                this.OnSaveToJsonType();
            }
        }

        /// <summary>
        /// There is no updating check, so each call stores and sends the value. Before Config,
        /// jsonType is null, and the resulting exception is logged.
        /// </summary>
        internal void OnAlphaChange(int alpha)
        {
            try
            {
                this.jsonType.transparency = alpha;
                // Transparency is kept as a percentage and the screen takes a fraction, so 50
                // becomes 0.5.
                LedScreen.ChangeAlpha(this.screenInfo.DisplayKey, (float) (((double) this.jsonType.transparency) / 100.0));
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("OnAlphaChange >> ERROR>{0:s}", exception.Message);
            }
        }

        /// <summary>
        /// Wired to both the custom-text checkbox and its text box, so each keystroke in the text
        /// runs a full save and a redraw of the preview.
        /// </summary>
        private void OnSingleCheckedChanged(object sender, EventArgs e)
        {
            if (!this.updating)
            {
                this.OnSaveToJsonType();
            }
        }

        private void OnUrlTextChange(object sender, EventArgs e)
        {
            try
            {
                // Empty text is not stored, so clearing the box keeps the previous URL in the
                // node.
                if (!this.updating && !string.IsNullOrEmpty(this.urlTextBox.Text))
                {
                    this.jsonType.url = this.urlTextBox.Text;
                    GobalData.MainForm.programSaved = false;
                }
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("OnUrlTextChange >> ERROR>{0:s}", exception.Message);
            }
        }

        private void OnFieldTextChange(object sender, EventArgs e)
        {
            try
            {
                // The same rule as the URL box: empty text is not stored, so the previous field
                // name stays on the node.
                if (!this.updating && !string.IsNullOrEmpty(this.fieldTextBox.Text))
                {
                    this.jsonType.data = this.fieldTextBox.Text;
                    GobalData.MainForm.programSaved = false;
                }
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("OnFieldTextChange >> ERROR>{0:s}", exception.Message);
            }
        }

        /// <summary>
        /// Fetches the JSON from the URL, extracts the named field, and on success previews the
        /// field's value with the current colour and font on a transparent background. A null fetch
        /// result, an empty value, or a reported error counts as failure, and nothing is stored
        /// then.
        /// </summary>
        private void OnEnter(object sender, EventArgs e)
        {
            try
            {
                // The fetch is skipped entirely while updating is set.
                if (!this.updating)
                {
                    if (string.IsNullOrEmpty(this.fieldTextBox.Text) || string.IsNullOrEmpty(this.urlTextBox.Text))
                    {
                        MessageBox.Show(GobalData.allcatalog.GetString("URL address/field value is empty, please re-enter!"));
                    }
                    else
                    {
                        // The fetched object's ToString text is used as the JSON source for
                        // extraction.
                        object obj1 = GobalData.RestfulUtils.GetJson(this.urlTextBox.Text);
                        if (obj1 == null)
                        {
                            MessageBox.Show(GobalData.allcatalog.GetString("Get network data") + GobalData.allcatalog.GetString(" failed!"));
                        }
                        else
                        {
                            string error = "";
                            // ReadJsonForField reports problems through error rather than by
                            // throwing; a non-empty error rejects the value even when one is
                            // returned.
                            string jsonData = GobalData.RestfulUtils.ReadJsonForField(obj1.ToString(), this.fieldTextBox.Text, ref error).ToString();
                            if (string.IsNullOrEmpty(jsonData) || !string.IsNullOrEmpty(error))
                            {
                                MessageBox.Show(GobalData.allcatalog.GetString("Get network data") + GobalData.allcatalog.GetString(" failed!"));
                            }
                            else
                            {
                                MessageBox.Show(GobalData.allcatalog.GetString("Get network data") + GobalData.allcatalog.GetString(" successed!"));
                                // Font colour, background and font are written to jsonNode.Obj
                                // first, because OnDisplay reads its settings from there.
                                this.jsonNode.Obj.font_color = GlobalHelper.OnConvertColorToString(this.colorBoxJson.SelectColor, "#FFFFFF");
                                this.jsonNode.Obj.bg_color = "0x00000000";
                                this.jsonNode.Obj.font = this.comboBoxFontName.SelectedItem.ToString();
                                // The fetched value is cached on the node so that Config can
                                // redraw it later without fetching again.
                                this.jsonNode.GetData = jsonData;
                                this.OnDisplay(jsonData);
                                GobalData.RestfulUtils.FormatJsonString(obj1.ToString());
                                // The field name is stored again on success, on top of whatever
                                // OnFieldTextChange already stored.
                                this.jsonType.data = this.fieldTextBox.Text;
                                GobalData.MainForm.programSaved = false;
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("OnFieldTextChange >> ERROR>{0:s}", exception.Message);
            }
        }

        /// <summary>
        /// Builds a plain-text unit from the node's font settings and sends it with the given text
        /// to the simulated screen. The effect, speed and stay time are fixed here because the
        /// preview shows the text statically.
        /// </summary>
        private void OnDisplay(string jsonField)
        {
            try
            {
                // A fresh unit is built on each call, so no settings carry over from an earlier
                // preview.
                this.dyUnitType = new Alrerel.Xml.DynamicUnitType();
                // The alignment number is sent as its decimal text; for example, 1 becomes "1".
                this.dyUnitType.alignment_h = this.jsonNode.Obj.font_align.ToString();
                this.dyUnitType.font_size = this.jsonNode.Obj.font_size;
                this.dyUnitType.font_bold = this.jsonNode.Obj.font_bold;
                this.dyUnitType.font_italic = this.jsonNode.Obj.font_italic;
                this.dyUnitType.font_underline = this.jsonNode.Obj.font_underline;
                this.dyUnitType.bg_transparency = 1;
                this.dyUnitType.font_color = this.jsonNode.Obj.font_color;
                this.dyUnitType.bg_color = this.jsonNode.Obj.bg_color;
                this.dyUnitType.font = this.jsonNode.Obj.font;
                this.dyUnitType.gif_flag = "0";
                this.dyUnitType.rotation_mode = 0;
                this.dyUnitType.scale_mode = 1;
                this.dyUnitType.unit_type = "0";
                this.dyUnitType.volume = 50;
                this.dyUnitType.display_speed = 0x10;
                this.dyUnitType.stay_time = 5;
                this.dyUnitType.display_effects = 2;
                this.dyUnitType.content = jsonField;
                // The area's identifier is copied so the screen applies the text to this area, the
                // same identifier GetAdjustSize uses.
                this.dyUnitType.unique_identifier = this.jsonNode.Obj.unique_identifier;
                this.dyUnitType.file = "";
                this.dyUnitType.file_path = "";
                this.dyUnitType.file_type = 0;
                LedAreaInfo.PlainTxtData structure = UtiltsHelper.OnCreateDynamicTextStruct(this.dyUnitType);
                // SizeOf gives the unmanaged size of the struct, which is the number of bytes the
                // buffer needs.
                int count = Marshal.SizeOf(typeof(LedAreaInfo.PlainTxtData));
                // The unmanaged buffer holds the marshalled struct only for the duration of the
                // screen calls and is freed right after them. An exception between allocation and
                // free would skip the free.
                IntPtr ptr = Marshal.AllocHGlobal(count);
                // fDeleteOld is false because the newly allocated buffer holds no earlier struct
                // to release.
                Marshal.StructureToPtr(structure, ptr, false);
                LedScreen.ChangePlainTx(this.screenInfo.DisplayKey, ptr);
                // The text itself is sent separately from the struct, after the layout settings.
                LedScreen.ChangeStringItem(this.screenInfo.DisplayKey, jsonField);
                Marshal.FreeHGlobal(ptr);
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("OnDisplay >> ERROR>{0:s}", exception.Message);
            }
        }

        private void OnUpdateJsonChange(object sender, EventArgs e)
        {
            try
            {
                if (!this.updating)
                {
                    // The spinner shows one decimal place, but the int cast drops it, so 10.5 is
                    // stored as 10.
                    this.jsonType.update_time = (int) this.numericUpDownUpdateTime.Value;
                    GobalData.MainForm.programSaved = false;
                }
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("OnUpdateJsonChange >> ERROR>{0:s}", exception.Message);
            }
        }

        private void OnNameTextChange(object sender, EventArgs e)
        {
            try
            {
                // An empty name is ignored, so the tree node never shows a blank label.
                if (!string.IsNullOrEmpty(this.txtBoxName.Text))
                {
                    this.jsonType.name = this.txtBoxName.Text;
                    // Assumes the selected tree node is this area's node; a null selection throws,
                    // and the exception is logged.
                    GobalData.MainForm.LeftView.treePanelView.programTreeView.SelectedNode.Text = this.jsonType.name;
                }
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("OnNameTextChange >> ERROR>{0:s}", exception.Message);
            }
        }

        /// <summary>
        /// Reads back the size the screen adjusted the area to and shows it in the spinners.
        /// </summary>
        private void OnGetPanelSize()
        {
            try
            {
                // The stored size seeds the ref arguments, and GetAdjustSize overwrites them with
                // the size the screen settled on.
                int w = this.jsonNode.Obj.w;
                int h = this.jsonNode.Obj.h;
                LedScreen.GetAdjustSize(this.screenInfo.DisplayKey, this.jsonNode.Obj.unique_identifier, ref w, ref h);
                this.jsonNode.Obj.w = w;
                this.jsonNode.Obj.h = h;
                // These assignments run OnLocationSizeChanged unless updating is set.
                this.numUpDownW.Value = w;
                this.numUpDownH.Value = h;
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("OnGetPanelSize >> ERROR>{0:s}", exception.Message);
            }
        }

        private void OnUseHelp(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // A new WebBrowser is created on each click and navigated to the help PDF in the
                // settings folder. This method adds it to no container.
                WebBrowser browser = new WebBrowser();
                browser.Navigate(GobalData.gdata_yb_appsoft_settings_path + @"\YQ_JSON.pdf");
                browser.Show();
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("OnUseHelp >> ERROR>{0:s}", exception.Message);
            }
        }

        /// <summary>
        /// Fills the effect list for a device type. Device types 0x2058..0xA710 are restricted by
        /// model and screen width. When isAll is false, only the effects the preview supports are
        /// listed: 0, 2..6, 44..47, 10001, 10002, plus 10000 for that device range.
        /// </summary>
        private void InitDisplayEffects(bool isAll, int deviceType)
        {
            try
            {
                // Set so that clearing and refilling the list does not run
                // OnEffectsSelectedChange.
                this.updating = true;
                this.cmbDisplayEffects.Items.Clear();
                string str = "";
                int key = 0;
                // Within this range the full list is offered only for models 0x2058 and 0x2158 or
                // for screens up to 2048 wide. Widths from 2049 to 4096 drop several effects, and
                // wider screens keep only the reduced set.
                if ((deviceType >= 0x2058) && (deviceType <= 0xa710))
                {
                    if (isAll)
                    {
                        if ((deviceType == 0x2058) || (deviceType == 0x2158))
                        {
                            foreach (KeyValuePair<int, string> pair in GobalData.DisplayEffects)
                            {
                                key = pair.Key;
                                str = GobalData.allcatalog.GetString(pair.Value);
                                this.cmbDisplayEffects.Items.Add(str);
                            }
                        }
                        else if ((this.screenInfo.Obj.w > 0x800) && (this.screenInfo.Obj.w <= 0x1000))
                        {
                            foreach (KeyValuePair<int, string> pair2 in GobalData.DisplayEffects)
                            {
                                key = pair2.Key;
                                // Widths from 2049 to 4096 keep every effect except the seven keys
                                // listed here.
                                if (((((key != 1) && (key != 0x23)) && (key != 0x29)) && ((key != 0x81) && (key != 130))) && ((key != 0x83) && (key != 0x97)))
                                {
                                    str = GobalData.allcatalog.GetString(pair2.Value);
                                    this.cmbDisplayEffects.Items.Add(str);
                                }
                            }
                        }
                        else if (this.screenInfo.Obj.w > 0x1000)
                        {
                            foreach (KeyValuePair<int, string> pair3 in GobalData.DisplayEffects)
                            {
                                key = pair3.Key;
                                if ((((key == 0) || ((key >= 2) && (key <= 6))) || (((key >= 0x2c) && (key <= 0x2f)) || (key == 0x2711))) || (key == 0x2712))
                                {
                                    str = GobalData.allcatalog.GetString(pair3.Value);
                                    this.cmbDisplayEffects.Items.Add(str);
                                }
                            }
                        }
                        else
                        {
                            foreach (KeyValuePair<int, string> pair5 in GobalData.DisplayEffects)
                            {
                                key = pair5.Key;
                                str = GobalData.allcatalog.GetString(pair5.Value);
                                this.cmbDisplayEffects.Items.Add(str);
                            }
                        }
                    }
                    else
                    {
                        // Outside isAll, this device range adds effect 10000 to the reduced set.
                        foreach (KeyValuePair<int, string> pair6 in GobalData.DisplayEffects)
                        {
                            key = pair6.Key;
                            if ((((key == 0) || (key == 0x2710) || ((key >= 2) && (key <= 6))) || (((key >= 0x2c) && (key <= 0x2f)) || (key == 0x2711))) || (key == 0x2712))
                            {
                                str = GobalData.allcatalog.GetString(pair6.Value);
                                this.cmbDisplayEffects.Items.Add(str);
                            }
                        }
                    }
                }
                else
                {
                    // Outside that device range, isAll alone picks between every effect and the
                    // reduced set; screen width is not checked.
                    foreach (KeyValuePair<int, string> pair7 in GobalData.DisplayEffects)
                    {
                        key = pair7.Key;
                        if (isAll)
                        {
                            str = GobalData.allcatalog.GetString(pair7.Value);
                            this.cmbDisplayEffects.Items.Add(str);
                        }
                        else if ((((key == 0) || ((key >= 2) && (key <= 6))) || (((key >= 0x2c) && (key <= 0x2f)) || (key == 0x2711))) || (key == 0x2712))
                        {
                            str = GobalData.allcatalog.GetString(pair7.Value);
                            this.cmbDisplayEffects.Items.Add(str);
                        }
                    }
                }
                // Selecting item 0 is done under the updating flag, so it doesn't fire
                // OnEffectsSelectedChange; the caller then selects the stored effect itself.
                if (this.cmbDisplayEffects.Items.Count > 0)
                {
                    this.cmbDisplayEffects.SelectedIndex = 0;
                    int num2 = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.cmbDisplayEffects.SelectedItem.ToString(), 0);
                    this.numUpDownStayTime.Enabled = (num2 < 0x2c) || (num2 > 0x2f);
                    this.cmbDisplaySpeed.Enabled = (num2 != 2) && (num2 != 0);
                }
                // Clears the flag that Config set; Config sets it again right after this call.
                this.updating = false;
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("InitDisplayEffects >> ERROR>{0:s}", exception.Message);
                this.updating = false;
            }
        }

        /// <summary>
        /// Fills the speed list with the levels 1..speedLevel, so index i means level i + 1.
        /// </summary>
        private void InitDisplaySpeed(int speedLevel = 0x10)
        {
            // Callers hold updating true, so clearing and refilling does not reach OnSpeedChanged.
            // The items are ints, and callers work with SelectedIndex to get the level.
            this.cmbDisplaySpeed.Items.Clear();
            for (int i = 1; i <= speedLevel; i++)
            {
                this.cmbDisplaySpeed.Items.Add(i);
            }
        }
    }
}
