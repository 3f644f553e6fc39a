/*
 * Edits one illumination sensor item of an LED program and mirrors edits to the screen preview
 * through LedScreen. Config must run before any edit: it binds the view to a SensorNode, its
 * parent program and its screen, and copies stored values into the controls while the shared
 * updating flag is true. Most change handlers do nothing while updating is set and otherwise call
 * SaveToSensorType, which copies the controls into sensorType and sends a rebuilt SensorAreaData
 * struct to the preview. Position and border edits call the preview directly, and border settings
 * live in the first unit of the border node linked to this sensor.
 */
namespace LedshowYQ.PopView
{
    using CCWin.SkinControl;
    using GNU.Gettext.WinForms;
    using Alrerel.DynamicallyPre;
using Ledshow.Controller;
    using static Alrerel.DynamicallyPre.LedAreaInfo;
    using Alrerel.Utils.Helper;
    using Alrerel.Xml;
    using LedshowYQ.Model;
    using LedshowYQ.Preview.ColorComBox;
    using LedshowYQ.Utils;
    using LedshowYQ.UtilsView;
    using log4net;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Resources;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// A UserControl with three group boxes: position and name, sensor display settings, and border
    /// settings. The border group and the help picture are shown only for Protocol_Second screens,
    /// and Config decides this again each time it loads a node.
    /// </summary>
    public class IlluminationSensorView : UserControl
    {
        private GroupBox groupBoxLocation;
        private NumericUpDown numUpDownY;
        private NumericUpDown numUpDownX;
        private Label labelH;
        private TextBox txtBoxName;
        private Label labelW;
        private Label labelY;
        private Label labelX;
        private Label labelName;
        private NumericUpDown numUpDownLimitValue;
        private Label labAlarm;
        private Label labNormal;
        private Button btnUnderline;
        private Button btnItalic;
        private Button btnBold;
        private CheckBox chkBoxCustomText;
        private Label label_temperature_font;
        private GroupBox gbox_temperature_sensor;
        private NumericUpDown numUpDownDecimalPlaces;
        private NumericUpDown numUpDownCorrection;
        private Label labCorrection;
        private Label labMode;
        private Label labTemperatureUnit;
        private Label labSensorAddr;
        private Label labSensorType;
        internal NumericUpDown numUpDownH;
        internal NumericUpDown numUpDownW;
        internal TextBox tbSensorCustomText;
        internal NumericUpDown numUpDownFontSize;
        private Label label3;
        private Label label2;
        private ComboBox borderStyleCmb;
        private ImageList imageList;
        private ColorCombox colorComboBoxNormal;
        private ColorCombox colorComboBoxThreshold;
        private IContainer components = null;
        private GroupBox borderGroupBox;
        private CheckBox borderCheckBox;
        private SkinComboBox styleSizeCmb;
        private SkinComboBox borderEffectsCmb;
        private SkinComboBox borderSpeedCmb;
        /// <summary>
        /// Passed to every Localizer.Revert and Localize call on this control, so each Revert works
        /// from the same store as the Localize before it.
        /// </summary>
        private ObjectPropertiesStore store = new ObjectPropertiesStore();
        private static readonly ILog logger = LogManager.GetLogger(typeof(IlluminationSensorView));
        private ImageList imageList1;
        private SkinComboBox comboBoxFont;
        private SkinComboBox comboBoxSensorUnit;
        private SkinComboBox comboBoxSensorAddr;
        private SkinComboBox comboBoxSensorType;
        private ComboBox comboBoxCondition;
        private PictureBox helperPicBox;
        private Label shareProgramLabel;
        /// <summary>
        /// SaveToSensorType checks its SelectedPropView and saves only while an
        /// IlluminationSensorView is the selected property view.
        /// </summary>
        public TreePanelView treePanelView;
        /// <summary>
        /// The node being edited; Config sets it, and SaveToSensorType assigns sensorType back to
        /// its Obj.
        /// </summary>
        private SensorNode sensorNode;
        /// <summary>
        /// Taken from node.Obj in Config and the object the handlers edit; SaveToSensorType assigns
        /// it back to sensorNode.Obj.
        /// </summary>
        private SensorType sensorType;
        /// <summary>
        /// Supplies the screen width and height that bound position and size, the protocol version
        /// and device type that choose the layout and lists, and the DisplayKey passed to every
        /// LedScreen call.
        /// </summary>
        private ScreenNode screenInfo;
        /// <summary>
        /// The parent program node: its program_share flag locks the view, and its Children are
        /// searched for the border node.
        /// </summary>
        private ProgramInfoNode pin;
        /// <summary>
        /// The border node whose association_panel equals this sensor's unique_identifier, or null
        /// when the program has none.
        /// </summary>
        private BroderNode broderNode;
        /// <summary>
        /// The border unit the border handlers edit in place: the border node's first unit, or a
        /// default built by Config when there is none.
        /// </summary>
        private BroderUnitType selectBroderUnit;
        /// <summary>
        /// Guard against feedback: while true, most change handlers return at once, so values
        /// written by code are not saved back or sent to the preview. The constructor leaves it
        /// true; Config clears it at its end or in its catch, RefreshValue clears it after its
        /// writes, and the border handlers set it around their own control updates.
        /// </summary>
        private bool updating;

        /// <summary>
        /// Current bold, italic and underline state. Each button click flips one flag and saves it
        /// as an integer; UpdateFontBtnFlatStyle shows a set flag as a Standard button and a clear
        /// one as Flat.
        /// </summary>
        private bool fontBold;
        private bool fontItalic;
        private bool fontUnderLine;
        /// <summary>
        /// Struct built from the node by UtiltsHelper.OnCreateSensorStruct; SaveToSensorType
        /// rebuilds it after each save and copies it to unmanaged memory for the preview.
        /// </summary>
        private SensorAreaData sensorArea;
        /// <summary>
        /// The last helper window opened by OnHelperClick; it is closed before a new one is opened.
        /// </summary>
        private SensorForm sensorForm;

        /// <summary>
        /// Disposes the components container, which owns both image lists, only when called through
        /// Dispose rather than from a finalizer, then lets the base class release the control tree.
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
        /// Creates the child controls, sets their layout and ranges and wires their events, with
        /// layout suspended and each NumericUpDown inside BeginInit/EndInit until all properties
        /// are set. Ranges set here that later code relies on: X and Y accept up to 99,999,999
        /// (decimal bits {0x5f5e0ff,0,0,0}) until Config narrows them to the screen; the limit
        /// value spans -65,535 to 65,535 and correction -5 to 5, the sign coming from the high bit
        /// of the fourth element; font size runs from 4 to the default 100, starting at 12;
        /// precision runs from 0 to 4.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager manager = new ComponentResourceManager(typeof(IlluminationSensorView));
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
            this.colorComboBoxNormal = new ColorCombox();
            this.colorComboBoxThreshold = new ColorCombox();
            this.numUpDownLimitValue = new NumericUpDown();
            this.labAlarm = new Label();
            this.labNormal = new Label();
            this.btnUnderline = new Button();
            this.btnItalic = new Button();
            this.btnBold = new Button();
            this.tbSensorCustomText = new TextBox();
            this.chkBoxCustomText = new CheckBox();
            this.numUpDownFontSize = new NumericUpDown();
            this.label_temperature_font = new Label();
            this.gbox_temperature_sensor = new GroupBox();
            this.helperPicBox = new PictureBox();
            this.comboBoxCondition = new ComboBox();
            this.comboBoxSensorType = new SkinComboBox();
            this.comboBoxSensorAddr = new SkinComboBox();
            this.comboBoxSensorUnit = new SkinComboBox();
            this.comboBoxFont = new SkinComboBox();
            this.numUpDownDecimalPlaces = new NumericUpDown();
            this.numUpDownCorrection = new NumericUpDown();
            this.labCorrection = new Label();
            this.labTemperatureUnit = new Label();
            this.labSensorAddr = new Label();
            this.labSensorType = new Label();
            this.labMode = new Label();
            this.label3 = new Label();
            this.label2 = new Label();
            this.borderStyleCmb = new ComboBox();
            this.imageList = new ImageList(this.components);
            this.borderGroupBox = new GroupBox();
            this.borderSpeedCmb = new SkinComboBox();
            this.borderEffectsCmb = new SkinComboBox();
            this.styleSizeCmb = new SkinComboBox();
            this.borderCheckBox = new CheckBox();
            this.imageList1 = new ImageList(this.components);
            this.shareProgramLabel = new Label();
            this.groupBoxLocation.SuspendLayout();
            this.numUpDownH.BeginInit();
            this.numUpDownY.BeginInit();
            this.numUpDownW.BeginInit();
            this.numUpDownX.BeginInit();
            this.numUpDownLimitValue.BeginInit();
            this.numUpDownFontSize.BeginInit();
            this.gbox_temperature_sensor.SuspendLayout();
            ((ISupportInitialize)this.helperPicBox).BeginInit();
            this.numUpDownDecimalPlaces.BeginInit();
            this.numUpDownCorrection.BeginInit();
            this.borderGroupBox.SuspendLayout();
            base.SuspendLayout();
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
            this.groupBoxLocation.Size = new Size(0x7b, 0xa8);
            this.groupBoxLocation.TabIndex = 0x19;
            this.groupBoxLocation.TabStop = false;
            this.numUpDownH.Location = new Point(0x3f, 140);
            this.numUpDownH.Name = "numUpDownH";
            this.numUpDownH.Size = new Size(0x38, 0x19);
            this.numUpDownH.TabIndex = 2;
            this.numUpDownH.ValueChanged += new EventHandler(this.OnLocationSizeChanged);
            this.numUpDownY.Location = new Point(0x3f, 0x59);
            int[] bits = new int[] { 0x5f5e0ff, 0, 0, 0 };
            this.numUpDownY.Maximum = new decimal(bits);
            this.numUpDownY.Name = "numUpDownY";
            this.numUpDownY.Size = new Size(0x38, 0x19);
            this.numUpDownY.TabIndex = 2;
            this.numUpDownY.ValueChanged += new EventHandler(this.OnLocationSizeChanged);
            this.numUpDownW.Location = new Point(3, 140);
            this.numUpDownW.Name = "numUpDownW";
            this.numUpDownW.Size = new Size(0x38, 0x19);
            this.numUpDownW.TabIndex = 2;
            this.numUpDownW.ValueChanged += new EventHandler(this.OnLocationSizeChanged);
            this.numUpDownX.Location = new Point(3, 0x59);
            bits = new int[] { 0x5f5e0ff, 0, 0, 0 };
            this.numUpDownX.Maximum = new decimal(bits);
            this.numUpDownX.Name = "numUpDownX";
            this.numUpDownX.Size = new Size(0x38, 0x19);
            this.numUpDownX.TabIndex = 2;
            this.numUpDownX.ValueChanged += new EventHandler(this.OnLocationSizeChanged);
            this.labelH.AutoSize = true;
            this.labelH.Location = new Point(0x3d, 0x7a);
            this.labelH.Name = "labelH";
            this.labelH.Size = new Size(0x37, 20);
            this.labelH.TabIndex = 0;
            this.labelH.Text = "Height";
            this.txtBoxName.Location = new Point(3, 0x25);
            this.txtBoxName.Name = "txtBoxName";
            this.txtBoxName.Size = new Size(0x74, 0x19);
            this.txtBoxName.TabIndex = 1;
            this.txtBoxName.TextChanged += new EventHandler(this.OnNameTextChange);
            this.labelW.AutoSize = true;
            this.labelW.Location = new Point(3, 0x7a);
            this.labelW.Name = "labelW";
            this.labelW.Size = new Size(50, 20);
            this.labelW.TabIndex = 0;
            this.labelW.Text = "Width";
            this.labelY.AutoSize = true;
            this.labelY.Location = new Point(0x3d, 0x47);
            this.labelY.Name = "labelY";
            this.labelY.Size = new Size(0x11, 20);
            this.labelY.TabIndex = 0;
            this.labelY.Text = "Y";
            this.labelX.AutoSize = true;
            this.labelX.Location = new Point(3, 0x47);
            this.labelX.Name = "labelX";
            this.labelX.Size = new Size(0x12, 20);
            this.labelX.TabIndex = 0;
            this.labelX.Text = "X";
            this.labelName.AutoSize = true;
            this.labelName.Location = new Point(3, 20);
            this.labelName.Name = "labelName";
            this.labelName.Size = new Size(0x31, 20);
            this.labelName.TabIndex = 0;
            this.labelName.Text = "Name";
            this.colorComboBoxNormal.BackColor = Color.Black;
            this.colorComboBoxNormal.BorderStyle = BorderStyle.FixedSingle;
            this.colorComboBoxNormal.Location = new Point(6, 140);
            this.colorComboBoxNormal.Margin = new Padding(3, 5, 3, 5);
            this.colorComboBoxNormal.Name = "colorComboBoxNormal";
            this.colorComboBoxNormal.SelectColor = Color.Black;
            this.colorComboBoxNormal.Size = new Size(0x24, 20);
            this.colorComboBoxNormal.TabIndex = 0x34;
            this.colorComboBoxNormal.Click += new EventHandler(this.colorComboBoxCustomerText_ColorChanged);
            this.colorComboBoxThreshold.BackColor = Color.Black;
            this.colorComboBoxThreshold.BorderStyle = BorderStyle.FixedSingle;
            this.colorComboBoxThreshold.Location = new Point(0x9e, 140);
            this.colorComboBoxThreshold.Margin = new Padding(3, 5, 3, 5);
            this.colorComboBoxThreshold.Name = "colorComboBoxThreshold";
            this.colorComboBoxThreshold.SelectColor = Color.Black;
            this.colorComboBoxThreshold.Size = new Size(0x24, 0x15);
            this.colorComboBoxThreshold.TabIndex = 0x35;
            this.colorComboBoxThreshold.Click += new EventHandler(this.colorComboBoxCustomerText_ColorChanged);
            this.numUpDownLimitValue.Location = new Point(0x68, 140);
            this.numUpDownLimitValue.Margin = new Padding(3, 4, 3, 4);
            int[] numArray2 = new int[] { 0xffff, 0, 0, 0 };
            this.numUpDownLimitValue.Maximum = new decimal(numArray2);
            numArray2 = new int[] { 0xffff, 0, 0, -2147483648 };
            this.numUpDownLimitValue.Minimum = new decimal(numArray2);
            this.numUpDownLimitValue.Name = "numUpDownLimitValue";
            this.numUpDownLimitValue.Size = new Size(0x30, 0x19);
            this.numUpDownLimitValue.TabIndex = 2;
            this.numUpDownLimitValue.ValueChanged += new EventHandler(this.OnControllerChanged);
            this.labAlarm.AutoSize = true;
            this.labAlarm.Location = new Point(0x9b, 0x7a);
            this.labAlarm.Name = "labAlarm";
            this.labAlarm.Size = new Size(0x4c, 20);
            this.labAlarm.TabIndex = 0;
            this.labAlarm.Text = "Threshold";
            this.labNormal.AutoSize = true;
            this.labNormal.Location = new Point(6, 0x7a);
            this.labNormal.Name = "labNormal";
            this.labNormal.Size = new Size(0x3b, 20);
            this.labNormal.TabIndex = 0;
            this.labNormal.Text = "Normal";
            this.btnUnderline.FlatStyle = FlatStyle.Flat;
            this.btnUnderline.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.btnUnderline.ForeColor = SystemColors.Control;
            this.btnUnderline.Image = (Image) manager.GetObject("btnUnderline.Image");
            this.btnUnderline.Location = new Point(0x1e7, 0x56);
            this.btnUnderline.Margin = new Padding(3, 4, 3, 4);
            this.btnUnderline.Name = "btnUnderline";
            this.btnUnderline.Size = new Size(0x15, 0x1c);
            this.btnUnderline.TabIndex = 11;
            this.btnUnderline.UseVisualStyleBackColor = true;
            this.btnUnderline.Click += new EventHandler(this.btnUnderline_Click);
            this.btnItalic.FlatStyle = FlatStyle.Flat;
            this.btnItalic.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.btnItalic.ForeColor = SystemColors.Control;
            this.btnItalic.Image = (Image) manager.GetObject("btnItalic.Image");
            this.btnItalic.Location = new Point(460, 0x56);
            this.btnItalic.Margin = new Padding(3, 4, 3, 4);
            this.btnItalic.Name = "btnItalic";
            this.btnItalic.Size = new Size(0x15, 0x1c);
            this.btnItalic.TabIndex = 10;
            this.btnItalic.UseVisualStyleBackColor = true;
            this.btnItalic.Click += new EventHandler(this.btnItalic_Click);
            this.btnBold.BackColor = SystemColors.Control;
            this.btnBold.FlatAppearance.BorderColor = SystemColors.Control;
            this.btnBold.FlatAppearance.BorderSize = 0;
            this.btnBold.FlatStyle = FlatStyle.Flat;
            this.btnBold.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.btnBold.ForeColor = SystemColors.ControlText;
            this.btnBold.Image = (Image) manager.GetObject("btnBold.Image");
            this.btnBold.Location = new Point(0x1b4, 0x56);
            this.btnBold.Margin = new Padding(0);
            this.btnBold.Name = "btnBold";
            this.btnBold.Size = new Size(0x15, 0x1c);
            this.btnBold.TabIndex = 9;
            this.btnBold.UseVisualStyleBackColor = true;
            this.btnBold.Click += new EventHandler(this.btnBold_Click);
            this.tbSensorCustomText.Location = new Point(6, 0x59);
            this.tbSensorCustomText.Margin = new Padding(3, 4, 3, 4);
            this.tbSensorCustomText.Name = "tbSensorCustomText";
            this.tbSensorCustomText.Size = new Size(0xd5, 0x19);
            this.tbSensorCustomText.TabIndex = 5;
            this.tbSensorCustomText.TextChanged += new EventHandler(this.OnControllerChanged);
            this.chkBoxCustomText.Location = new Point(5, 0x47);
            this.chkBoxCustomText.Margin = new Padding(3, 4, 3, 4);
            this.chkBoxCustomText.Name = "chkBoxCustomText";
            this.chkBoxCustomText.Size = new Size(0x5d, 0x16);
            this.chkBoxCustomText.TabIndex = 4;
            this.chkBoxCustomText.Text = "Custom text";
            this.chkBoxCustomText.UseVisualStyleBackColor = true;
            this.chkBoxCustomText.CheckedChanged += new EventHandler(this.OnControllerChanged);
            this.numUpDownFontSize.Location = new Point(0x16d, 0x59);
            this.numUpDownFontSize.Margin = new Padding(3, 4, 3, 4);
            numArray2 = new int[] { 4, 0, 0, 0 };
            this.numUpDownFontSize.Minimum = new decimal(numArray2);
            this.numUpDownFontSize.Name = "numUpDownFontSize";
            this.numUpDownFontSize.Size = new Size(0x45, 0x19);
            this.numUpDownFontSize.TabIndex = 2;
            numArray2 = new int[] { 12, 0, 0, 0 };
            this.numUpDownFontSize.Value = new decimal(numArray2);
            this.numUpDownFontSize.ValueChanged += new EventHandler(this.OnControllerChanged);
            this.label_temperature_font.AutoSize = true;
            this.label_temperature_font.Location = new Point(0xde, 0x47);
            this.label_temperature_font.Name = "label_temperature_font";
            this.label_temperature_font.Size = new Size(0x27, 20);
            this.label_temperature_font.TabIndex = 0;
            this.label_temperature_font.Text = "Font";
            this.gbox_temperature_sensor.Controls.Add(this.helperPicBox);
            this.gbox_temperature_sensor.Controls.Add(this.comboBoxCondition);
            this.gbox_temperature_sensor.Controls.Add(this.comboBoxSensorType);
            this.gbox_temperature_sensor.Controls.Add(this.comboBoxSensorAddr);
            this.gbox_temperature_sensor.Controls.Add(this.comboBoxSensorUnit);
            this.gbox_temperature_sensor.Controls.Add(this.comboBoxFont);
            this.gbox_temperature_sensor.Controls.Add(this.colorComboBoxNormal);
            this.gbox_temperature_sensor.Controls.Add(this.btnUnderline);
            this.gbox_temperature_sensor.Controls.Add(this.colorComboBoxThreshold);
            this.gbox_temperature_sensor.Controls.Add(this.numUpDownDecimalPlaces);
            this.gbox_temperature_sensor.Controls.Add(this.numUpDownLimitValue);
            this.gbox_temperature_sensor.Controls.Add(this.btnItalic);
            this.gbox_temperature_sensor.Controls.Add(this.labAlarm);
            this.gbox_temperature_sensor.Controls.Add(this.numUpDownCorrection);
            this.gbox_temperature_sensor.Controls.Add(this.btnBold);
            this.gbox_temperature_sensor.Controls.Add(this.labNormal);
            this.gbox_temperature_sensor.Controls.Add(this.numUpDownFontSize);
            this.gbox_temperature_sensor.Controls.Add(this.tbSensorCustomText);
            this.gbox_temperature_sensor.Controls.Add(this.chkBoxCustomText);
            this.gbox_temperature_sensor.Controls.Add(this.labCorrection);
            this.gbox_temperature_sensor.Controls.Add(this.label_temperature_font);
            this.gbox_temperature_sensor.Controls.Add(this.labTemperatureUnit);
            this.gbox_temperature_sensor.Controls.Add(this.labSensorAddr);
            this.gbox_temperature_sensor.Controls.Add(this.labSensorType);
            this.gbox_temperature_sensor.Controls.Add(this.labMode);
            this.gbox_temperature_sensor.Location = new Point(0x7d, -3);
            this.gbox_temperature_sensor.Margin = new Padding(3, 4, 3, 4);
            this.gbox_temperature_sensor.Name = "gbox_temperature_sensor";
            this.gbox_temperature_sensor.Padding = new Padding(3, 4, 3, 4);
            this.gbox_temperature_sensor.Size = new Size(0x214, 0xa8);
            this.gbox_temperature_sensor.TabIndex = 0x1a;
            this.gbox_temperature_sensor.TabStop = false;
            this.helperPicBox.Image = (Image) manager.GetObject("helperPicBox.Image");
            this.helperPicBox.InitialImage = (Image) manager.GetObject("helperPicBox.InitialImage");
            this.helperPicBox.Location = new Point(0xe1, 0x83);
            this.helperPicBox.Margin = new Padding(3, 4, 3, 4);
            this.helperPicBox.Name = "helperPicBox";
            this.helperPicBox.Size = new Size(0x1c, 30);
            this.helperPicBox.SizeMode = PictureBoxSizeMode.StretchImage;
            this.helperPicBox.TabIndex = 80;
            this.helperPicBox.TabStop = false;
            this.helperPicBox.Click += new EventHandler(this.OnHelperClick);
            this.comboBoxCondition.DrawMode = DrawMode.OwnerDrawVariable;
            this.comboBoxCondition.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxCondition.FormattingEnabled = true;
            this.comboBoxCondition.Location = new Point(0x2f, 0x8b);
            this.comboBoxCondition.Name = "comboBoxCondition";
            this.comboBoxCondition.Size = new Size(0x33, 0x1a);
            this.comboBoxCondition.TabIndex = 0x47;
            this.comboBoxCondition.DrawItem += new DrawItemEventHandler(this.OnTimeFlagDrawItem);
            this.comboBoxCondition.SelectedIndexChanged += new EventHandler(this.OnControllerChanged);
            this.comboBoxSensorType.BaseColor = SystemColors.Control;
            this.comboBoxSensorType.BorderColor = SystemColors.ButtonShadow;
            this.comboBoxSensorType.DrawMode = DrawMode.OwnerDrawFixed;
            this.comboBoxSensorType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxSensorType.FormattingEnabled = true;
            this.comboBoxSensorType.Location = new Point(6, 0x25);
            this.comboBoxSensorType.Name = "comboBoxSensorType";
            this.comboBoxSensorType.Size = new Size(0x5c, 0x1a);
            this.comboBoxSensorType.TabIndex = 70;
            this.comboBoxSensorType.WaterText = "";
            this.comboBoxSensorType.SelectedIndexChanged += new EventHandler(this.OnSensorTypeSelectedChange);
            this.comboBoxSensorAddr.BaseColor = SystemColors.Control;
            this.comboBoxSensorAddr.BorderColor = SystemColors.ButtonShadow;
            this.comboBoxSensorAddr.DrawMode = DrawMode.OwnerDrawFixed;
            this.comboBoxSensorAddr.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxSensorAddr.FormattingEnabled = true;
            this.comboBoxSensorAddr.Location = new Point(0x68, 0x25);
            this.comboBoxSensorAddr.Name = "comboBoxSensorAddr";
            this.comboBoxSensorAddr.Size = new Size(0x72, 0x1a);
            this.comboBoxSensorAddr.TabIndex = 0x45;
            this.comboBoxSensorAddr.WaterText = "";
            this.comboBoxSensorAddr.SelectedIndexChanged += new EventHandler(this.OnControllerChanged);
            this.comboBoxSensorUnit.BaseColor = SystemColors.Control;
            this.comboBoxSensorUnit.BorderColor = SystemColors.ButtonShadow;
            this.comboBoxSensorUnit.DrawMode = DrawMode.OwnerDrawFixed;
            this.comboBoxSensorUnit.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxSensorUnit.FormattingEnabled = true;
            this.comboBoxSensorUnit.Location = new Point(0xe1, 0x25);
            this.comboBoxSensorUnit.Name = "comboBoxSensorUnit";
            this.comboBoxSensorUnit.Size = new Size(0x40, 0x1a);
            this.comboBoxSensorUnit.TabIndex = 0x44;
            this.comboBoxSensorUnit.WaterText = "";
            this.comboBoxSensorUnit.SelectedIndexChanged += new EventHandler(this.OnControllerChanged);
            this.comboBoxFont.BaseColor = SystemColors.Control;
            this.comboBoxFont.BorderColor = SystemColors.ButtonShadow;
            this.comboBoxFont.DrawMode = DrawMode.OwnerDrawFixed;
            this.comboBoxFont.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxFont.FormattingEnabled = true;
            this.comboBoxFont.Location = new Point(0xe0, 0x58);
            this.comboBoxFont.Name = "comboBoxFont";
            this.comboBoxFont.Size = new Size(0x86, 0x1a);
            this.comboBoxFont.TabIndex = 0x43;
            this.comboBoxFont.WaterText = "";
            this.comboBoxFont.SelectedIndexChanged += new EventHandler(this.OnControllerChanged);
            this.numUpDownDecimalPlaces.Location = new Point(0x127, 0x26);
            this.numUpDownDecimalPlaces.Margin = new Padding(3, 4, 3, 4);
            numArray2 = new int[] { 4, 0, 0, 0 };
            this.numUpDownDecimalPlaces.Maximum = new decimal(numArray2);
            this.numUpDownDecimalPlaces.Name = "numUpDownDecimalPlaces";
            this.numUpDownDecimalPlaces.Size = new Size(0x40, 0x19);
            this.numUpDownDecimalPlaces.TabIndex = 10;
            this.numUpDownDecimalPlaces.ValueChanged += new EventHandler(this.OnDecimalPlacesChanged);
            this.numUpDownCorrection.Location = new Point(0x16d, 0x26);
            this.numUpDownCorrection.Margin = new Padding(3, 4, 3, 4);
            numArray2 = new int[] { 5, 0, 0, 0 };
            this.numUpDownCorrection.Maximum = new decimal(numArray2);
            numArray2 = new int[] { 5, 0, 0, -2147483648 };
            this.numUpDownCorrection.Minimum = new decimal(numArray2);
            this.numUpDownCorrection.Name = "numUpDownCorrection";
            this.numUpDownCorrection.Size = new Size(0x45, 0x19);
            this.numUpDownCorrection.TabIndex = 2;
            this.numUpDownCorrection.ValueChanged += new EventHandler(this.OnControllerChanged);
            this.labCorrection.AutoSize = true;
            this.labCorrection.Enabled = false;
            this.labCorrection.Location = new Point(0x169, 20);
            this.labCorrection.Name = "labCorrection";
            this.labCorrection.Size = new Size(0x4f, 20);
            this.labCorrection.TabIndex = 0;
            this.labCorrection.Text = "Correction";
            this.labTemperatureUnit.AutoSize = true;
            this.labTemperatureUnit.Location = new Point(0xdd, 20);
            this.labTemperatureUnit.Name = "labTemperatureUnit";
            this.labTemperatureUnit.Size = new Size(0x25, 20);
            this.labTemperatureUnit.TabIndex = 0;
            this.labTemperatureUnit.Text = "Unit";
            this.labSensorAddr.AutoSize = true;
            this.labSensorAddr.Location = new Point(0x65, 20);
            this.labSensorAddr.Name = "labSensorAddr";
            this.labSensorAddr.Size = new Size(0x75, 20);
            this.labSensorAddr.TabIndex = 0;
            this.labSensorAddr.Text = "Sensor interface";
            this.labSensorType.AutoSize = true;
            this.labSensorType.Location = new Point(3, 20);
            this.labSensorType.Name = "labSensorType";
            this.labSensorType.Size = new Size(0x57, 20);
            this.labSensorType.TabIndex = 0;
            this.labSensorType.Text = "Sensor type";
            this.labMode.AutoSize = true;
            this.labMode.Enabled = false;
            this.labMode.Location = new Point(0x123, 20);
            this.labMode.Name = "labMode";
            this.labMode.Size = new Size(0x46, 20);
            this.labMode.TabIndex = 0;
            this.labMode.Text = "Precision";
            this.label3.AutoSize = true;
            this.label3.Location = new Point(3, 0x7a);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x62, 20);
            this.label3.TabIndex = 0x18;
            this.label3.Text = "Border speed";
            this.label2.AutoSize = true;
            this.label2.Location = new Point(3, 0x47);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x66, 20);
            this.label2.TabIndex = 0x12;
            this.label2.Text = "Border effects";
            this.borderStyleCmb.DrawMode = DrawMode.OwnerDrawVariable;
            this.borderStyleCmb.DropDownStyle = ComboBoxStyle.DropDownList;
            this.borderStyleCmb.FormattingEnabled = true;
            this.borderStyleCmb.Location = new Point(6, 0x25);
            this.borderStyleCmb.Name = "borderStyleCmb";
            this.borderStyleCmb.Size = new Size(0x63, 0x1a);
            this.borderStyleCmb.TabIndex = 0x10;
            this.borderStyleCmb.DrawItem += new DrawItemEventHandler(this.OnBorderStyleDrawItem);
            this.borderStyleCmb.SelectedIndexChanged += new EventHandler(this.OnBroderStyleChanged);
            this.imageList.ColorDepth = ColorDepth.Depth8Bit;
            this.imageList.ImageSize = new Size(0x40, 8);
            this.imageList.TransparentColor = Color.Transparent;
            this.borderGroupBox.Controls.Add(this.borderSpeedCmb);
            this.borderGroupBox.Controls.Add(this.borderEffectsCmb);
            this.borderGroupBox.Controls.Add(this.styleSizeCmb);
            this.borderGroupBox.Controls.Add(this.borderStyleCmb);
            this.borderGroupBox.Controls.Add(this.label3);
            this.borderGroupBox.Controls.Add(this.borderCheckBox);
            this.borderGroupBox.Controls.Add(this.label2);
            this.borderGroupBox.Location = new Point(660, -3);
            this.borderGroupBox.Name = "borderGroupBox";
            this.borderGroupBox.Size = new Size(0x97, 0xa8);
            this.borderGroupBox.TabIndex = 0x21;
            this.borderGroupBox.TabStop = false;
            this.borderSpeedCmb.BaseColor = SystemColors.Control;
            this.borderSpeedCmb.BorderColor = SystemColors.ButtonShadow;
            this.borderSpeedCmb.DrawMode = DrawMode.OwnerDrawFixed;
            this.borderSpeedCmb.DropDownStyle = ComboBoxStyle.DropDownList;
            this.borderSpeedCmb.FormattingEnabled = true;
            this.borderSpeedCmb.Location = new Point(6, 0x8b);
            this.borderSpeedCmb.Name = "borderSpeedCmb";
            this.borderSpeedCmb.Size = new Size(0x8b, 0x1a);
            this.borderSpeedCmb.TabIndex = 0x48;
            this.borderSpeedCmb.WaterText = "";
            this.borderSpeedCmb.SelectedIndexChanged += new EventHandler(this.OnBroderSpeedChanged);
            this.borderEffectsCmb.BaseColor = SystemColors.Control;
            this.borderEffectsCmb.BorderColor = SystemColors.ButtonShadow;
            this.borderEffectsCmb.DrawMode = DrawMode.OwnerDrawFixed;
            this.borderEffectsCmb.DropDownStyle = ComboBoxStyle.DropDownList;
            this.borderEffectsCmb.FormattingEnabled = true;
            this.borderEffectsCmb.Location = new Point(6, 0x58);
            this.borderEffectsCmb.Name = "borderEffectsCmb";
            this.borderEffectsCmb.Size = new Size(0x8b, 0x1a);
            this.borderEffectsCmb.TabIndex = 0x47;
            this.borderEffectsCmb.WaterText = "";
            this.borderEffectsCmb.SelectedIndexChanged += new EventHandler(this.OnBroderEffectsChanged);
            this.styleSizeCmb.BaseColor = SystemColors.Control;
            this.styleSizeCmb.BorderColor = SystemColors.ButtonShadow;
            this.styleSizeCmb.DrawMode = DrawMode.OwnerDrawFixed;
            this.styleSizeCmb.DropDownStyle = ComboBoxStyle.DropDownList;
            this.styleSizeCmb.FormattingEnabled = true;
            this.styleSizeCmb.Location = new Point(0x6d, 0x25);
            this.styleSizeCmb.Name = "styleSizeCmb";
            this.styleSizeCmb.Size = new Size(0x24, 0x1a);
            this.styleSizeCmb.TabIndex = 0x47;
            this.styleSizeCmb.WaterText = "";
            this.styleSizeCmb.SelectedIndexChanged += new EventHandler(this.OnBroderStyleSizeChanged);
            this.borderCheckBox.AutoSize = true;
            this.borderCheckBox.Location = new Point(6, 20);
            this.borderCheckBox.Name = "borderCheckBox";
            this.borderCheckBox.Size = new Size(0x86, 0x18);
            this.borderCheckBox.TabIndex = 1;
            this.borderCheckBox.Text = "Colorful border";
            this.borderCheckBox.UseVisualStyleBackColor = true;
            this.borderCheckBox.CheckedChanged += new EventHandler(this.OnBorderChecked);
            this.imageList1.ImageStream = (ImageListStreamer) manager.GetObject("imageList1.ImageStream");
            this.imageList1.TransparentColor = Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "1.jpg");
            this.imageList1.Images.SetKeyName(1, "2.jpg");
            this.shareProgramLabel.AutoSize = true;
            this.shareProgramLabel.Location = new Point(0, -3);
            this.shareProgramLabel.Name = "shareProgramLabel";
            this.shareProgramLabel.Size = new Size(0, 20);
            this.shareProgramLabel.TabIndex = 0x22;
            this.shareProgramLabel.Visible = false;
            base.AutoScaleDimensions = new SizeF(8f, 19f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.shareProgramLabel);
            base.Controls.Add(this.borderGroupBox);
            base.Controls.Add(this.gbox_temperature_sensor);
            base.Controls.Add(this.groupBoxLocation);
            this.Font = new Font("微软雅黑", 7.8f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            base.Margin = new Padding(3, 4, 3, 4);
            base.Name = "IlluminationSensorView";
            base.Size = new Size(0x346, 0xa5);
            this.groupBoxLocation.ResumeLayout(false);
            this.groupBoxLocation.PerformLayout();
            this.numUpDownH.EndInit();
            this.numUpDownY.EndInit();
            this.numUpDownW.EndInit();
            this.numUpDownX.EndInit();
            this.numUpDownLimitValue.EndInit();
            this.numUpDownFontSize.EndInit();
            this.gbox_temperature_sensor.ResumeLayout(false);
            this.gbox_temperature_sensor.PerformLayout();
            ((ISupportInitialize)this.helperPicBox).EndInit();
            this.numUpDownDecimalPlaces.EndInit();
            this.numUpDownCorrection.EndInit();
            this.borderGroupBox.ResumeLayout(false);
            this.borderGroupBox.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Localizes the control, fills the lists that do not depend on a screen (border styles
        /// with their images, speeds and widths 1 to 8, the two threshold conditions) and leaves
        /// updating true, so no handler saves until Config has loaded a node. An exception is
        /// logged and swallowed, leaving the lists partly filled.
        /// </summary>
        public IlluminationSensorView(TreePanelView treePanelView)
        {
            try
            {
                this.InitializeComponent();
                // The control is first localized under the English culture and then under the
                // current language, with a Revert before each Localize so that control texts are
                // restored from the store and not translated a second time.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
                Localizer.Revert(this, this.store);
                Localizer.Localize(this, GobalData.allcatalog, this.store);
                // The culture name is formed from the language code by replacing each underscore
                // with a hyphen, for example xx_YY becomes xx-YY.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                Localizer.Revert(this, this.store);
                Localizer.Localize(this, GobalData.allcatalog, this.store);
                this.treePanelView = treePanelView;
                // updating is raised before the lists are filled and stays raised after the
                // constructor returns; only Config or RefreshValue clears it.
                this.updating = true;
                this.InitBorderStyle();
                this.InitBroderSpeed();
                this.updating = true;
                // The condition list must hold its two entries before Config selects thresh_mode
                // by index.
                this.YB_Init_GeneralSensor_Threshold();
            }
            catch (Exception exception)
            {
                // On failure updating stays true, so the guarded handlers stay inert until a
                // Config call succeeds.
                this.updating = true;
                logger.ErrorFormat("IlluminationSensorView >> ERROR>{0:s}", exception.Message);
            }
        }

        /// <summary>
        /// Loads a node into the view. Lists that depend on the device are refilled first, because
        /// the stored values are then selected by index or by item and need the items present. The
        /// whole body runs under one try: an index or value out of range throws, the remaining
        /// controls keep whatever they held before, and the catch clears updating so edits still
        /// save.
        /// </summary>
        public void Config(SensorNode node, ScreenNode screenInfo)
        {
            try
            {
                this.updating = true;
                try
                {
                    // Each Config call relocalizes in the current language; a failure here is
                    // logged and loading goes on.
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                    Localizer.Revert(this, this.store);
                    Localizer.Localize(this, GobalData.allcatalog, this.store);
                }
                catch (Exception exception)
                {
                    logger.ErrorFormat("Config >> ERROR>{0:s}", exception.Message);
                }
                this.sensorNode = node;
                this.sensorType = node.Obj;
                this.screenInfo = screenInfo;
                // The node's parent must be a ProgramInfoNode; any other parent throws here and
                // the catch ends the load.
                this.pin = (ProgramInfoNode) node.Parent;
                if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    this.borderGroupBox.Visible = true;
                    this.helperPicBox.Visible = true;
                }
                else
                {
                    this.borderGroupBox.Visible = false;
                    this.helperPicBox.Visible = false;
                }
                GobalData.MainForm.MiddleView.OnIsShowVideo(false, null);
                GobalData.MainForm.MiddleView.OnIsShowPictrue(true, this);
                // A shared program is locked: the lock message goes to the hidden label and the
                // status bar, and the whole control is disabled. An unshared program clears both
                // texts.
                this.shareProgramLabel.Text = this.pin.Obj.program_share ? GobalData.allcatalog.GetString("The program sharing has been locked, for editing,Please right click to cancel sharing") : "";
                GobalData.MainForm.statusInfoLabel.Text = this.shareProgramLabel.Text;
                base.Enabled = !this.pin.Obj.program_share;
                this.updating = true;
                // The lists are filled while updating is true, so any selection change caused by
                // clearing and refilling them is ignored.
                this.YB_Init_GeneralSensor_GeneralUnit();
                this.YB_Init_GeneralSensor_SensorType(screenInfo.Obj.device_type);
                this.InitBroderDisplayEffects();
                this.InitSensorFontName();
                // The interface list depends on sensorType, which is set above, so the
                // model-specific entries are used rather than the single port entry.
                this.YB_Init_GeneralSensor_SensorAddress(screenInfo.Obj.device_type);
                this.updating = true;
                // The maxima are narrowed to the screen before the stored values are assigned; a
                // NumericUpDown throws when Value falls outside its range, which is why an
                // oversized area is corrected just below first.
                this.numUpDownX.Maximum = screenInfo.Obj.w;
                this.numUpDownY.Maximum = screenInfo.Obj.h;
                this.numUpDownW.Maximum = screenInfo.Obj.w;
                this.numUpDownH.Maximum = screenInfo.Obj.h;
                // A stored area that runs past the current screen size is reset to span the full
                // width or height, starting at 0.
                if ((this.sensorType.x + this.sensorType.w) > screenInfo.Obj.w)
                {
                    this.sensorType.x = 0;
                    this.sensorType.w = screenInfo.Obj.w;
                }
                // Example for the vertical rule: on a screen 32 high, y 20 with h 16 ends at 36,
                // so y becomes 0 and h becomes 32.
                if ((this.sensorType.y + this.sensorType.h) > this.screenInfo.Obj.h)
                {
                    this.sensorType.y = 0;
                    this.sensorType.h = this.screenInfo.Obj.h;
                }
                // Setting the name raises OnNameTextChange, which does not check updating, so a
                // non-empty name is written back and also renames the selected tree node.
                this.txtBoxName.Text = this.sensorType.name;
                this.updating = true;
                // OnLocationSizeChanged returns at once for these assignments because updating is
                // true, so the preview is not moved during loading.
                this.numUpDownX.Value = this.sensorType.x;
                this.numUpDownY.Value = this.sensorType.y;
                this.updating = true;
                this.numUpDownW.Value = this.sensorType.w;
                this.numUpDownH.Value = this.sensorType.h;
                this.chkBoxCustomText.Checked = FormPublicMethod.OnConvertStringToBool(Convert.ToString(this.sensorType.dispaly_fixed_text));
                this.tbSensorCustomText.Text = this.sensorType.fixed_text;
                this.colorComboBoxNormal.SelectColor = GlobalHelper.OnConvertStringToColor(this.sensorType.normal_color);
                // The stored font name is looked up among the system fonts; if no list entry
                // matches, the first font is selected and its name overwrites the node's font, so
                // a missing font is replaced on load.
                SystemFontsInfo font = FormPublicMethod.OnGetSystemPathForFontName(this.sensorType.font);
                this.comboBoxFont.SelectedItem = font;
                if (this.comboBoxFont.SelectedIndex < 0)
                {
                    this.comboBoxFont.SelectedIndex = 0;
                }
                this.sensorType.font = this.comboBoxFont.SelectedItem.ToString();
                // font_size must lie within 4 to 100, the box's range; otherwise the assignment
                // throws and the load stops here.
                this.numUpDownFontSize.Value = this.sensorType.font_size;

                // The flags are restored from the stored integers and shown on the buttons by
                // UpdateFontBtnFlatStyle further down.
                this.fontBold = FormPublicMethod.OnConvertInt32ToBool(this.sensorType.font_bold);
                this.fontItalic = FormPublicMethod.OnConvertInt32ToBool(this.sensorType.font_italic);
                this.fontUnderLine = FormPublicMethod.OnConvertInt32ToBool(this.sensorType.font_underline);

                // sensor_type is an index into the type list, which has one entry, or two for
                // three device types.
                this.comboBoxSensorType.SelectedIndex = this.sensorType.sensor_type;
                // The unit list is cleared and refilled here after the type is chosen; the unit
                // index is picked later from showUnit.
                this.YB_Init_GeneralSensor_GeneralUnit();
                this.comboBoxSensorAddr.SelectedItem = this.sensorType.sensorAddrType;
                if (this.comboBoxSensorAddr.SelectedIndex < 0)
                {
                    // If the saved interface name is not in the list, for example because it was
                    // saved in another language, it is matched against the Chinese and English
                    // "down" names to choose entry 0, and any other name chooses entry 1, when
                    // listed.
                    this.comboBoxSensorAddr.SelectedIndex = ((this.sensorType.sensorAddrType.Equals("USB转485（下）") || this.sensorType.sensorAddrType.Equals("USB-RS485(Down/1)")) ? 0 : (this.comboBoxSensorAddr.Items.Count > 1 ? 1 : 0));
                }
                // Precision is allowed up to 4 before the stored value is assigned; protocol 2
                // narrows it to 1 afterwards.
                this.numUpDownDecimalPlaces.Maximum = 4M;
                this.numUpDownDecimalPlaces.Value = this.sensorType.significantDigits;
                // The float correction is converted to decimal and must lie within -5 to 5.
                this.numUpDownCorrection.Value = (decimal) this.sensorType.correction;

                // thresh_mode indexes the two condition entries, and thresh must lie within
                // -65,535 to 65,535.
                this.comboBoxCondition.SelectedIndex = this.sensorType.thresh_mode;
                this.colorComboBoxThreshold.SelectColor = GlobalHelper.OnConvertStringToColor(this.sensorType.threshold_color);
                this.numUpDownLimitValue.Value = this.sensorType.thresh;
                GobalData.MainForm.MiddleView.AlphaValue = this.sensorType.transparency;
                this.UpdateFontBtnFlatStyle();
                if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    // Under protocol 2 a showUnit of 1 selects "Lux" (index 0); any other value
                    // selects "None". The otherwise branch maps showUnit 0 to index 0 and every
                    // other value to index 0 as well.
                    if (this.sensorType.showUnit == 1)
                    {
                        this.comboBoxSensorUnit.SelectedIndex = 0;
                    }
                    else
                    {
                        this.comboBoxSensorUnit.SelectedIndex = 1;
                    }
                    this.labCorrection.Text = GobalData.allcatalog.GetString("Correction");
                    // The correction step follows the precision setting. For example, 2 decimal
                    // places give DecimalPlaces 2 and an increment of 1 / 10^2 = 0.01.
                    this.numUpDownCorrection.DecimalPlaces = (int) this.numUpDownDecimalPlaces.Value;
                    double increment = 1.0 / Math.Pow(10.0, (double) this.numUpDownDecimalPlaces.Value);
                    this.numUpDownCorrection.Increment = (decimal) increment;
                    this.numUpDownDecimalPlaces.Maximum = 1M;
                }
                else
                {
                    if (this.sensorType.showUnit == 0)
                    {
                        // With the two unit entries, a unitType of 1 selects index 1, and any
                        // other value, including 0, selects the last entry, which is also index 1.
                        this.comboBoxSensorUnit.SelectedIndex = (this.sensorType.unitType > 0 && this.sensorType.unitType < this.comboBoxSensorUnit.Items.Count) ? this.sensorType.unitType : this.comboBoxSensorUnit.Items.Count - 1;
                    }
                    else
                    {
                        this.comboBoxSensorUnit.SelectedIndex = 0;
                    }
                    // Other protocols treat correction as a whole-number factor stepping by 1,
                    // with precision allowed up to 4.
                    this.labCorrection.Text = GobalData.allcatalog.GetString("correction factor");
                    this.numUpDownCorrection.DecimalPlaces = 0;
                    this.numUpDownCorrection.Increment = 1M;
                    this.numUpDownDecimalPlaces.Maximum = 4M;
                }
                // The node takes back what the two boxes hold after the ranges above are applied,
                // so node and boxes agree before any edit.
                this.sensorType.significantDigits = (int) this.numUpDownDecimalPlaces.Value;
                this.sensorType.correction = (float) this.numUpDownCorrection.Value;

                this.updating = true;
                //边框&特效
                this.borderCheckBox.Checked = FormPublicMethod.OnConvertStringToBool(this.sensorType.broder_enable.ToString());
                // The four border boxes are usable only while the border check box is on; later
                // steps may disable the size or speed box again.
                this.borderStyleCmb.Enabled = this.borderCheckBox.Checked;
                this.styleSizeCmb.Enabled = this.borderCheckBox.Checked;
                this.borderSpeedCmb.Enabled = this.borderCheckBox.Checked;
                this.borderEffectsCmb.Enabled = this.borderCheckBox.Checked;
                this.broderNode = null;
                this.selectBroderUnit = null;
                // Finds the first border node among the program's children that is linked to this
                // sensor by unique_identifier; broderNode stays null when none matches.
                int index = 0;
                while (index < this.pin.Children.Count)
                {
                    BroderNode broder;
                    if (this.pin.Children[index] is BroderNode) 
                    {
                        broder = (BroderNode) this.pin.Children[index];
                        if (broder.Obj.association_panel.Equals(this.sensorType.unique_identifier))
                        {
                            this.broderNode = broder;
                            break;
                        }
                    }
                    index++;
                }

                if (this.broderNode != null && this.broderNode.Obj.broder_unit != null &&this.broderNode.Obj.broder_unit.Count > 0)
                {
                    this.selectBroderUnit = this.broderNode.Obj.broder_unit[0];
                    // The style name comes from the stored source path: for a file_path ending in
                    // M3 the name without extension is M3, and removing M gives 3. Replace removes
                    // every M, not only a leading one.
                    string borderStyleName = Path.GetFileNameWithoutExtension(this.selectBroderUnit.file_path);
                    this.borderStyleCmb.SelectedItem = borderStyleName.Replace("M", "");
                    string effects = "";
                    if (this.selectBroderUnit.flicker_grade != 0)
                    {
                        // Stored display_effects 0x3e, 0x3f and 0x40 with a nonzero flicker_grade
                        // stand for the list entries 0x41, 0x42 and 0x43. This reverses the
                        // mapping applied when an effect is chosen, so both places must change
                        // together.
                        if (this.selectBroderUnit.display_effects == 0x3e)
                        {
                            effects = UtiltsHelper.OnDisplayEffectIndexGetEffectName(0x41, 3);
                        }
                        else if (this.selectBroderUnit.display_effects == 0x3f)
                        {
                            effects = UtiltsHelper.OnDisplayEffectIndexGetEffectName(0x42, 3);
                        }
                        else if (this.selectBroderUnit.display_effects == 0x40)
                        {
                            effects = UtiltsHelper.OnDisplayEffectIndexGetEffectName(0x43, 3);
                        }
                        else
                        {
                            effects = UtiltsHelper.OnDisplayEffectIndexGetEffectName(this.selectBroderUnit.display_effects, 3);
                        }
                    }
                    else
                    {
                        effects = UtiltsHelper.OnDisplayEffectIndexGetEffectName(this.selectBroderUnit.display_effects, 3);
                    }
                    // The effect name is translated the same way InitBroderDisplayEffects
                    // translated the entries, so SelectedItem matches by text.
                    this.borderEffectsCmb.SelectedItem = GobalData.allcatalog.GetString(effects);
                    // Speed and border width are stored 1-based and the combo boxes are 0-based.
                    // For example, display_speed 5 selects index 4.
                    this.borderSpeedCmb.SelectedIndex = this.selectBroderUnit.display_speed - 1;
                    this.styleSizeCmb.SelectedIndex = this.selectBroderUnit.border_w - 1;
                    // A texture width of zero or less is replaced with 64, the width used for
                    // every converted border bitmap.
                    this.selectBroderUnit.texture_w = (this.selectBroderUnit.texture_w <= 0) ? 0x40 : this.selectBroderUnit.texture_w;
                    // Source picture of the selected style, named by M followed by the style text.
                    string withStr = AppDomain.CurrentDomain.BaseDirectory + @"image\border\M" + this.borderStyleCmb.Text;
                    // Styles with an index above 15, except the last entry, use a fixed width: the
                    // size box is locked to its eighth entry and border_w is set to 8. The same
                    // rule is applied in OnBroderStyleChanged.
                    if ((this.borderStyleCmb.SelectedIndex > 15) && (this.borderStyleCmb.SelectedIndex != (this.borderStyleCmb.Items.Count - 1)))
                    {
                        this.styleSizeCmb.Enabled = false;
                        this.styleSizeCmb.SelectedIndex = 7;
                        this.selectBroderUnit.border_w = 8;
                    }
                    else
                    {
                        this.styleSizeCmb.Enabled = true;
                    }
                    if (this.borderCheckBox.Checked)
                    {
                        // Here the stored display_effects is tested, while the handlers test the
                        // list index; a stored 0x3e or 0x41 disables the speed box.
                        if ((this.selectBroderUnit.display_effects == 0x3e) || (this.selectBroderUnit.display_effects == 0x41))
                        {
                            this.borderSpeedCmb.Enabled = false;
                        }
                        else
                        {
                            this.borderSpeedCmb.Enabled = true;
                        }
                    }
                    string picName = this.borderStyleCmb.Text + "_" + this.selectBroderUnit.border_w;
                    // Converted border bitmaps are cached on disk by style name and width, for
                    // example style "3" with width 4 becomes "M3_4". An existing file is reused as
                    // it stands and never regenerated.
                    if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\M" + picName))
                    {
                        Bitmap map = FormPublicMethod.OnConvertPicture(withStr, new Size(0x40, this.selectBroderUnit.border_w), 0);
                        // Backslashes are turned into the platform separator before the converted
                        // bitmap is written.
                        map.Save((AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\M" + picName).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                        map.Dispose();
                        map = null;
                    }
                    // The preview gets the converted bitmap, not the source picture.
                    LedScreen.SetBolder(this.screenInfo.DisplayKey, AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\M" + picName, "");
                }
                else
                {
                    // When no border unit exists yet, a default one is built from the default
                    // selections (style 0, effect entry 2, speed 5, width 4) and added to the
                    // border node, and the preview is then given a new border object.
                    BroderUnitType type = new BroderUnitType();
                    this.borderStyleCmb.SelectedIndex = 0;
                    this.borderEffectsCmb.SelectedIndex = 2;
                    this.borderSpeedCmb.SelectedIndex = 4;
                    this.styleSizeCmb.SelectedIndex = 3;
                    string borderFilePath = AppDomain.CurrentDomain.BaseDirectory + @"image\border\M" + this.borderStyleCmb.Text;
                    // effectIndex is the list index of the selected effect and is mapped to the
                    // stored value as OnBroderEffectsChanged does; for example list entry 0x42 is
                    // stored as 0x3f.
                    int effectIndex = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.borderEffectsCmb.SelectedItem.ToString(), 3);
                    type.border_w = this.styleSizeCmb.SelectedIndex + 1;
                    type.unique_identifier = GlobalHelper.OnCreateGuid();
                    if (effectIndex == 0x41)
                    {
                        type.display_effects = 0x3e;
                    }
                    else if (effectIndex == 0x42)
                    {
                        type.display_effects = 0x3f;
                    }
                    else if (effectIndex == 0x43)
                    {
                        type.display_effects = 0x40;
                    }
                    else
                    {
                        type.display_effects = effectIndex;
                    }
                    // The default speed index 4 is stored as 5, just as the width index 3 was
                    // stored as border_w 4.
                    type.display_speed = this.borderSpeedCmb.SelectedIndex + 1;
                    type.duration = 5;
                    type.file_path = borderFilePath;
                    type.flickerfile_path = "";
                    type.texture_w = 0x40;
                    // flicker_grade follows the same rule as OnBroderEffectsChanged: 0 only for
                    // the list indices 0x3e to 0x40.
                    if (((effectIndex == 0x3e) || (effectIndex == 0x3f)) || (effectIndex == 0x40))
                    {
                        type.flicker_grade = 0;
                    }
                    else
                    {
                        type.flicker_grade = 4;
                    }
                    if (this.borderCheckBox.Checked)
                    {
                        if ((effectIndex == 0x3e) || (effectIndex == 0x41))
                        {
                            this.borderSpeedCmb.Enabled = false;
                        }
                        else
                        {
                            this.borderSpeedCmb.Enabled = true;
                        }
                    }
                    // Without a linked border node the default unit is not added anywhere, yet it
                    // still becomes selectBroderUnit for the border handlers.
                    if (this.broderNode != null)
                    {
                        this.broderNode.Obj.broder_unit.Add(type);
                    }
                    this.selectBroderUnit = type;
                    string convertedFilePath = AppDomain.CurrentDomain.BaseDirectory + @"image\border\M" + this.borderStyleCmb.Text;
                    string picName = this.borderStyleCmb.Text + "_" + this.selectBroderUnit.border_w;
                    convertedFilePath = AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\M" + picName;
                    if (!File.Exists(convertedFilePath))
                    {
                        Bitmap bitmap = FormPublicMethod.OnConvertPicture(borderFilePath, new Size(0x40, this.selectBroderUnit.border_w), 0);
                        bitmap.Save(convertedFilePath.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                        bitmap.Dispose();
                        bitmap = null;
                    }
                    int effectId = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.borderEffectsCmb.SelectedItem.ToString(), 3);
                    // The preview takes the speed offset by 8. For example, speed entry 5 (index
                    // 4) is sent as 13. ChangeBolder uses the same offset.
                    LedScreen.AddBolderObj(this.screenInfo.DisplayKey, this.pin.Obj.unique_identifier, this.sensorType.unique_identifier, convertedFilePath, "", effectId, this.borderSpeedCmb.SelectedIndex + 1 + 8, 4, this.sensorNode.Obj.broder_enable);
                }
                // updating is cleared only at this point, so the value assignments above do not
                // trigger saves back into the node.
                this.updating = false;
                // The struct reflects the node as loaded; SaveToSensorType rebuilds it after each
                // saved change.
                this.sensorArea = UtiltsHelper.OnCreateSensorStruct(this.sensorNode, this.screenInfo.Obj.potocol_version);

                // In hexadecimal these are 0x2c58, 0x2d58 and 0x2858, the device types that also
                // get the second sensor type entry and the on-board interface, so the type box is
                // usable only where it lists two types.
                if(this.screenInfo.Obj.device_type == 11352 || this.screenInfo.Obj.device_type == 11608 || this.screenInfo.Obj.device_type == 10328)
                {
                    this.labSensorType.Enabled = true;
                    this.comboBoxSensorType.Enabled = true;
                }
                else
                {
                    this.labSensorType.Enabled = false;
                    this.comboBoxSensorType.Enabled = false;
                }

                // Precision and correction are left disabled after every load that gets this far,
                // for both protocols, so the user cannot change them here.
                this.numUpDownDecimalPlaces.Enabled = false;
                this.numUpDownCorrection.Enabled = false;
            }
            catch (Exception ex)
            {
                // updating is cleared even on failure, so the controls loaded so far can still be
                // edited and saved.
                this.updating = false;
                logger.ErrorFormat("Config >>error>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Copies the name, area, sensor, text, colour and font settings from the controls into
        /// sensorType, marks the program unsaved, assigns sensorType back to the node and sends a
        /// rebuilt sensor struct to the preview, which may adjust the size. Border settings and
        /// transparency are handled elsewhere. Any exception is logged and ends the save where it
        /// happened.
        /// </summary>
        private void SaveToSensorType()
        {
            try
            {
                // Saving is skipped while another property view is shown or while the language is
                // being changed, because localization rewrites control texts and would otherwise
                // fire change events that save the wrong values.
                if (!(this.treePanelView.SelectedPropView is IlluminationSensorView) || GobalData.IsChangeLanguage)
                {
                    return;
                }
                this.sensorType.name = this.txtBoxName.Text;
                // A position and size that would run past the screen edge is rejected, and the
                // boxes are reset to the last accepted values. For example, on a screen 64 wide, x
                // 40 with w 30 gives 70, which is greater than 64, so the change is undone.
                if (((int) (this.numUpDownX.Value + this.numUpDownW.Value)) <= this.screenInfo.Obj.w)
                {
                    this.sensorType.x = (int) this.numUpDownX.Value;
                    this.sensorType.w = (int) this.numUpDownW.Value;
                }
                else
                {
                    // Writing the old values back raises OnLocationSizeChanged, which finds them
                    // inside the screen and moves the preview to them.
                    this.numUpDownX.Value = this.sensorType.x;
                    this.numUpDownW.Value = this.sensorType.w;
                }
                if (((int) (this.numUpDownY.Value + this.numUpDownH.Value)) <= this.screenInfo.Obj.h)
                {
                    this.sensorType.y = (int) this.numUpDownY.Value;
                    this.sensorType.h = (int) this.numUpDownH.Value;
                }
                else
                {
                    this.numUpDownY.Value = this.sensorType.y;
                    this.numUpDownH.Value = this.sensorType.h;
                }
                // Both protocols store showUnit 1 for index 0 and 0 for index 1; they differ only
                // when nothing is selected (index -1), which stores 0 under protocol 2 and 1
                // otherwise.
                if (this.screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    if (this.comboBoxSensorUnit.SelectedIndex == 0)
                    {
                        this.sensorType.showUnit = 1;
                    }
                    else
                    {
                        this.sensorType.showUnit = 0;
                    }
                }
                else
                {
                    if (this.comboBoxSensorUnit.SelectedIndex < 1)
                    {
                        this.sensorType.showUnit = 1;
                    }
                    else
                    {
                        this.sensorType.showUnit = 0;
                    }
                }
                // unitType keeps the raw index, which Config reads back on screens that are not
                // protocol 2.
                this.sensorType.unitType = this.comboBoxSensorUnit.SelectedIndex;
                // The interface is saved by its displayed text, which Config later looks up by
                // item and, failing that, by the two down-interface names.
                this.sensorType.sensorAddrType = (string) this.comboBoxSensorAddr.SelectedItem;
                this.sensorType.sensor_type = this.comboBoxSensorType.SelectedIndex;
                this.sensorType.significantDigits = (int)this.numUpDownDecimalPlaces.Value;
                this.sensorType.correction = (float)this.numUpDownCorrection.Value;
               
                // The unit coefficient is always saved as 1.
                this.sensorType.unitCoefficient = 1.0f;

                this.sensorType.dispaly_fixed_text = this.chkBoxCustomText.Checked ? 1 : 0;
                // fixed_text is written only while custom text is on, so turning the option off
                // keeps the last text rather than clearing it.
                if (this.sensorType.dispaly_fixed_text == 1)
                {
                    this.sensorType.fixed_text = this.tbSensorCustomText.Text.Trim();
                }
                // The fixed text colour and the normal colour are both taken from the normal
                // colour picker.
                this.sensorType.fixed_text_color = GlobalHelper.OnConvertColorToString(this.colorComboBoxNormal.SelectColor, "#FFFFFF");
                this.sensorType.normal_color = GlobalHelper.OnConvertColorToString(this.colorComboBoxNormal.SelectColor, "#FFFFFF");
                this.sensorType.thresh_mode = this.comboBoxCondition.SelectedIndex;
                this.sensorType.thresh = (int) this.numUpDownLimitValue.Value;
                this.sensorType.threshold_color = GlobalHelper.OnConvertColorToString(this.colorComboBoxThreshold.SelectColor, "#FFFFFF");
                // With no font selected, SelectedItem is null, this line throws, and the catch
                // skips the rest of the save.
                this.sensorType.font = this.comboBoxFont.SelectedItem.ToString();
                this.sensorType.font_size = (int) this.numUpDownFontSize.Value;
                this.sensorType.font_bold = FormPublicMethod.OnConvertBoolToInt32(this.fontBold);
                this.sensorType.font_italic = FormPublicMethod.OnConvertBoolToInt32(this.fontItalic);
                this.sensorType.font_underline = FormPublicMethod.OnConvertBoolToInt32(this.fontUnderLine);
                // Refreshing the buttons here is what shows a bold, italic or underline toggle,
                // since the click handlers only flip the flag and save.
                this.UpdateFontBtnFlatStyle();
                GobalData.MainForm.programSaved = false;
                this.sensorNode.Obj = this.sensorType;
                this.sensorArea = UtiltsHelper.OnCreateSensorStruct(this.sensorNode, this.screenInfo.Obj.potocol_version);
                // The struct is copied into unmanaged memory just for the ChangeSensorObj call and
                // freed directly afterwards, so the pointer must not be kept past OnChangeRefresh.
                // An exception inside OnChangeRefresh skips FreeHGlobal.
                int cb = Marshal.SizeOf(typeof(SensorAreaData));
                IntPtr ptr = Marshal.AllocHGlobal(cb);
                Marshal.StructureToPtr(this.sensorArea, ptr, false);
                this.OnChangeRefresh(ptr);
                Marshal.FreeHGlobal(ptr);
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("SaveToSensorType >>error>{0:s}", exception.Message);
            }
        }

        /// <summary>
        /// The preview may resize the object to fit its content, so the adjusted width and height
        /// are read back and written into both the node and the size boxes.
        /// </summary>
        private void OnChangeRefresh(IntPtr ptr)
        {
            LedScreen.ChangeSensorObj(this.screenInfo.DisplayKey, ptr);
            int w = this.sensorNode.Obj.w;
            int h = this.sensorNode.Obj.h;
            LedScreen.GetAdjustSize(this.screenInfo.DisplayKey, this.sensorNode.Obj.unique_identifier, ref w, ref h);
            this.sensorNode.Obj.w = w;
            this.sensorNode.Obj.h = h;
            // These assignments raise OnLocationSizeChanged when updating is false, which checks
            // the adjusted size against the screen and moves the preview object.
            this.numUpDownW.Value = w;
            this.numUpDownH.Value = h;
        }

        /// <summary>
        /// Copies the position and size held in sensorType back into the four boxes and marks the
        /// program unsaved; updating is held true so OnLocationSizeChanged does not send them to
        /// the preview again.
        /// </summary>
        public void RefreshValue()
        {
            GobalData.MainForm.programSaved = false;
            this.updating = true;
            this.numUpDownX.Value = this.sensorType.x;
            this.numUpDownY.Value = this.sensorType.y;
            this.numUpDownW.Value = this.sensorType.w;
            this.numUpDownH.Value = this.sensorType.h;
            this.updating = false;
        }

        /// <summary>
        /// Flips bold and saves. The flip happens even when SaveToSensorType returns early because
        /// another view is selected, so the flag can differ from the node until the next save.
        /// </summary>
        private void btnBold_Click(object sender, EventArgs e)
        {
            this.fontBold = !this.fontBold;
            this.SaveToSensorType();
        }

        /// <summary>
        /// Same pattern as btnBold_Click, for italic.
        /// </summary>
        private void btnItalic_Click(object sender, EventArgs e)
        {
            this.fontItalic = !this.fontItalic;
            this.SaveToSensorType();
        }

        /// <summary>
        /// Same pattern as btnBold_Click, for underline.
        /// </summary>
        private void btnUnderline_Click(object sender, EventArgs e)
        {
            this.fontUnderLine = !this.fontUnderLine;
            this.SaveToSensorType();
        }

        /// <summary>
        /// Fills the font list with the SystemFontsInfo objects in GobalData.SystemFont, in list
        /// order, loading that list first when it is null or empty.
        /// </summary>
        private void InitSensorFontName()
        {
            this.comboBoxFont.Items.Clear();
            if ((GobalData.SystemFont != null) && (GobalData.SystemFont.Count > 0))
            {
                for (int i = 0; i < GobalData.SystemFont.Count; i++)
                {
                    this.comboBoxFont.Items.Add(GobalData.SystemFont[i]);
                }
            }
            else
            {
                // If the font list is empty, it is loaded once and the method runs again. If
                // loading returns no fonts, the recursion does not end.
                GobalData.SystemFont = FormPublicMethod.OnGetSystemFontName();
                this.InitSensorFontName();
            }
        }

        private void YB_Init_GeneralSensor_SensorAddress(int deviceType)
        {
            this.comboBoxSensorAddr.Items.Clear();
            string portStr = GobalData.allcatalog.GetString("Port");
            // Device types from 0x2058 to 0xa710 get interfaces chosen by model. Any other type
            // has only "Port 1".
            if ((deviceType >= 0x2058) && (deviceType <= 0xa710))
            {
                // Without a loaded sensor only the generic port entry is offered, as for device
                // types outside the range.
                if (this.sensorType == null)
                {
                    this.comboBoxSensorAddr.Items.Add(portStr + " 1");
                    return;
                }
                // Three models get a single on-board interface, four get a single RS485 entry, and
                // every other model in the range gets two USB-RS485 entries. Only the two-entry
                // case gives Config's fallback and OnHelperClick's down/up suffix a real choice.
                if (((deviceType == 0x2d58) || (deviceType == 0x2858)) || (deviceType == 0x2c58))
                {
                    this.comboBoxSensorAddr.Items.Add(GobalData.allcatalog.GetString("On board"));
                }
                else if ((deviceType == 0x2158) || (deviceType == 0x2058) || (deviceType == 0x2558) || (deviceType == 0x2758))
                {
                    this.comboBoxSensorAddr.Items.Add("RS485");
                }
                else
                {
                    this.comboBoxSensorAddr.Items.Add(GobalData.allcatalog.GetString("USB-RS485(Down/1)"));
                    this.comboBoxSensorAddr.Items.Add(GobalData.allcatalog.GetString("USB-RS485(Up/2)"));
                }
            }
            else
            {
                this.comboBoxSensorAddr.Items.Add(portStr + " 1");
            }
        }

        /// <summary>
        /// Builds the type names from the translated LoadPCPrefix and a translated suffix; the
        /// first entry always exists, and the three models listed also get a second.
        /// </summary>
        private void YB_Init_GeneralSensor_SensorType(int deviceType)
        {
            this.comboBoxSensorType.Items.Clear();
            string item = GobalData.allcatalog.GetString(GobalData.LoadPCPrefix) + GobalData.allcatalog.GetString("-QX");

            this.comboBoxSensorType.Items.Add(item);
            if ((deviceType == 0x2d58) || (deviceType == 0x2858) || (deviceType == 0x2c58))
            {
                this.comboBoxSensorType.Items.Add(GobalData.allcatalog.GetString(GobalData.LoadPCPrefix) + GobalData.allcatalog.GetString("-CSQX"));
            }
        }

        private void YB_Init_GeneralSensor_GeneralUnit()
        {
            this.comboBoxSensorUnit.Items.Clear();
            // The Lux entry is added untranslated and None is translated, so the unit list always
            // holds exactly these two entries in this order.
            this.comboBoxSensorUnit.Items.Add("Lux");
            this.comboBoxSensorUnit.Items.Add(GobalData.allcatalog.GetString("None"));
        }

        private void YB_Init_GeneralSensor_Threshold()
        {
            this.comboBoxCondition.Items.Clear();
            // The two condition entries have empty text, and each is drawn only by its picture in
            // imageList1.
            this.comboBoxCondition.Items.Add("");
            this.comboBoxCondition.Items.Add("");
        }

        /// <summary>
        /// A set flag shows its button as Standard and a clear flag as Flat, so the raised look
        /// marks an active style.
        /// </summary>
        private void UpdateFontBtnFlatStyle()
        {
            if (this.fontBold)
            {
                this.btnBold.FlatStyle = FlatStyle.Standard;
            }
            else
            {
                this.btnBold.FlatStyle = FlatStyle.Flat;
            }
            if (this.fontItalic)
            {
                this.btnItalic.FlatStyle = FlatStyle.Standard;
            }
            else
            {
                this.btnItalic.FlatStyle = FlatStyle.Flat;
            }
            if (this.fontUnderLine)
            {
                this.btnUnderline.FlatStyle = FlatStyle.Standard;
            }
            else
            {
                this.btnUnderline.FlatStyle = FlatStyle.Flat;
            }
            // The custom text box is enabled only while the custom text option is checked.
            this.tbSensorCustomText.Enabled = this.chkBoxCustomText.Checked;
        }

        /// <summary>
        /// Saves on a sensor type change unless the change came from code while updating is set.
        /// </summary>
        private void OnSensorTypeSelectedChange(object sender, EventArgs e)
        {
            if (!this.updating)
            {
                this.SaveToSensorType();
            }
        }

        /// <summary>
        /// Position and size edits skip SaveToSensorType: after the same screen-edge check, the
        /// node's area is updated, the preview object is moved directly and the program is marked
        /// unsaved. Nothing happens during a language change or while updating is set.
        /// </summary>
        private void OnLocationSizeChanged(object sender, EventArgs e)
        {
            if (!this.updating && !GobalData.IsChangeLanguage)
            {
                if (((int)(this.numUpDownX.Value + this.numUpDownW.Value)) <= this.screenInfo.Obj.w)
                {
                    this.sensorType.x = (int) this.numUpDownX.Value;
                    this.sensorType.w = (int) this.numUpDownW.Value;
                }
                else
                {
                    // These writes re-enter this handler, whose inner pass accepts the old values
                    // because they fit the screen.
                    this.numUpDownX.Value = this.sensorType.x;
                    this.numUpDownW.Value = this.sensorType.w;
                }
                if (((int) (this.numUpDownY.Value + this.numUpDownH.Value)) <= this.screenInfo.Obj.h)
                {
                    this.sensorType.y = (int) this.numUpDownY.Value;
                    this.sensorType.h = (int) this.numUpDownH.Value;
                }
                else
                {
                    this.numUpDownY.Value = this.sensorType.y;
                    this.numUpDownH.Value = this.sensorType.h;
                }
                // The preview is given the corner coordinates (x, y, x+w, y+h), not the width and
                // height.
                LedScreen.MoveObj(this.screenInfo.DisplayKey, this.sensorType.x, this.sensorType.y, (this.sensorType.x + this.sensorType.w), (this.sensorType.y + this.sensorType.h));
                GobalData.MainForm.programSaved = false;
            }
        }

        /// <summary>
        /// Shared by most value and selection changes in the sensor group; saves unless updating is
        /// set.
        /// </summary>
        private void OnControllerChanged(object sender, EventArgs e)
        {
            if (!this.updating)
            {
                this.SaveToSensorType();
            }
        }

        /// <summary>
        /// A precision change resets the correction step before saving. On protocol 2, 1 decimal
        /// place gives DecimalPlaces 1 and a step of 1 / 10^1 = 0.1; other protocols keep whole
        /// steps of 1.
        /// </summary>
        private void OnDecimalPlacesChanged(object sender, EventArgs e)
        {
            try
            {
                if (!this.updating)
                {
                    if (this.screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                    {
                        this.numUpDownCorrection.DecimalPlaces = (int) this.numUpDownDecimalPlaces.Value;
                        double increment = 1.0 / Math.Pow(10.0, (double) this.numUpDownDecimalPlaces.Value);
                        this.numUpDownCorrection.Increment = (decimal) increment;
                    }
                    else
                    {
                        this.numUpDownCorrection.DecimalPlaces = 0;
                        this.numUpDownCorrection.Increment = 1M;
                    }
                    this.SaveToSensorType();
                }
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("OnDecimalPlacesChanged >> ERROR>{0:s}", exception.Message);
            }
        }

        /// <summary>
        /// Wired to the Click event of both colour pickers; saves whatever colours they hold at
        /// that moment, unless updating is set.
        /// </summary>
        private void colorComboBoxCustomerText_ColorChanged(object sender, EventArgs e)
        {
            if (!this.updating)
            {
                this.SaveToSensorType();
            }
        }

        private void helperPicBox_Click(object sender, EventArgs e)
        {
            MessageBox.Show("修正值 = 0.1 ^ 小数点位数 * 修正系数 = 0.1 ^ " + this.numUpDownDecimalPlaces.Value + " * " + this.numUpDownCorrection.Value + " = " + (Math.Pow(0.1, double.Parse(this.numUpDownDecimalPlaces.Value.ToString())) * double.Parse(this.numUpDownCorrection.Value.ToString())));
        }

        /// <summary>
        /// Stores the transparency as given and passes it to the preview as a fraction: alpha 75
        /// becomes 75 / 100.0 = 0.75. It does not check updating and does not go through
        /// SaveToSensorType.
        /// </summary>
        internal void OnAlphaChange(int alpha)
        {
            try
            {
                this.sensorType.transparency = alpha;
                LedScreen.ChangeAlpha(this.screenInfo.DisplayKey, (float) (this.sensorType.transparency / 100.0));
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("OnAlphaChange >> ERROR>{0:s}", exception.Message);
            }
        }

        /// <summary>
        /// An empty name is ignored, so the node and the tree keep the last non-empty name; any
        /// other text renames both at once, with no updating check.
        /// </summary>
        private void OnNameTextChange(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.txtBoxName.Text))
            {
                this.sensorType.name = this.txtBoxName.Text;
                GobalData.MainForm.LeftView.treePanelView.programTreeView.SelectedNode.Text = this.sensorType.name;
            }
        }

        /// <summary>
        /// Turns the preview's border on or off, stores broder_enable and enables the border boxes
        /// to match. Then, as in OnChangeRefresh, the preview's adjusted width and height are read
        /// back into the node and the size boxes.
        /// </summary>
        private void OnBorderChecked(object sender, EventArgs e)
        {
            try
            {
                if (!this.updating)
                {
                    // updating is set here so that the size boxes written below do not start
                    // another move or save.
                    this.updating = true;
                    this.borderStyleCmb.Enabled = this.borderCheckBox.Checked;
                    this.styleSizeCmb.Enabled = this.borderCheckBox.Checked;
                    this.borderSpeedCmb.Enabled = this.borderCheckBox.Checked;
                    this.borderEffectsCmb.Enabled = this.borderCheckBox.Checked;
                    if (this.borderCheckBox.Checked)
                    {
                        LedScreen.EnableBolderObj(this.screenInfo.DisplayKey, 1);
                        this.sensorType.broder_enable = 1;
                        // Speed is enabled or disabled by the current effect only when the border
                        // is turned on; turning it off has already disabled all four boxes above.
                        int effectIndex = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.borderEffectsCmb.SelectedItem.ToString(), 3);
                        // Effect 0x3e or 0x41 has no speed setting, so the speed box is disabled
                        // whenever one of them is selected.
                        if ((effectIndex == 0x3e) || (effectIndex == 0x41))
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
                        this.sensorType.broder_enable = 0;
                    }
                    int w = this.sensorNode.Obj.w;
                    int h = this.sensorNode.Obj.h;
                    LedScreen.GetAdjustSize(this.screenInfo.DisplayKey, this.sensorNode.Obj.unique_identifier, ref w, ref h);
                    this.sensorNode.Obj.w = w;
                    this.sensorNode.Obj.h = h;
                    this.numUpDownW.Value = w;
                    this.numUpDownH.Value = h;
                    this.updating = false;
                    GobalData.MainForm.programSaved = false;
                }
            }
            catch (Exception exception)
            {
                this.updating = false;
                logger.ErrorFormat("OnBorderChecked >> ERROR>{0:s}", exception.Message);
            }
        }

        /// <summary>
        /// Owner-draw for the border style list: each entry shows the imageList picture with the
        /// same index at the item's left edge, then its name to the right of the picture. With the
        /// 64 by 8 image size set in InitializeComponent, an item whose bounds start at x 0 has its
        /// text drawn from x 64.
        /// </summary>
        private void OnBorderStyleDrawItem(object sender, DrawItemEventArgs e)
        {
            try
            {
                Graphics graphics = e.Graphics;
                Rectangle bounds = e.Bounds;
                Size imageSize = this.imageList.ImageSize;
                FontDialog dialog = new FontDialog();
                Font font = dialog.Font;
                if (e.Index >= 0)
                {
                    string text = (string) this.borderStyleCmb.Items[e.Index];
                    StringFormat format = new StringFormat();
                    format.Alignment = StringAlignment.Near;
                    if (e.State == (DrawItemState.NoAccelerator | DrawItemState.NoFocusRect))
                    {
                        this.imageList.Draw(e.Graphics, bounds.Left, bounds.Top, e.Index);
                        e.Graphics.DrawString(text, font, new SolidBrush(Color.Black), (float) (bounds.Left + imageSize.Width), (float) bounds.Top);
                        e.DrawFocusRectangle();
                    }
                    else
                    {
                        this.imageList.Draw(e.Graphics, bounds.Left, bounds.Top, e.Index);
                        e.Graphics.DrawString(text, font, new SolidBrush(Color.Black), (float) (bounds.Left + imageSize.Width), (float) bounds.Top);
                        e.DrawFocusRectangle();
                    }
                }
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("OnBorderStyleDrawItem >> ERROR>{0:s}", exception.Message);
            }
        }

        /// <summary>
        /// Draws the threshold condition list the same way as the border style list, taking entries
        /// 0 and 1 from imageList1, the images keyed 1.jpg and 2.jpg in InitializeComponent.
        /// </summary>
        private void OnTimeFlagDrawItem(object sender, DrawItemEventArgs e)
        {
            try
            {
                Graphics graphics = e.Graphics;
                Rectangle bounds = e.Bounds;
                Size imageSize = this.imageList1.ImageSize;
                FontDialog dialog = new FontDialog();
                Font font = dialog.Font;
                if (e.Index >= 0)
                {
                    string text = (string)this.comboBoxCondition.Items[e.Index];
                    StringFormat format = new StringFormat();
                    format.Alignment = StringAlignment.Near;
                    if (e.State == (DrawItemState.NoAccelerator | DrawItemState.NoFocusRect))
                    {
                        this.imageList1.Draw(e.Graphics, bounds.Left, bounds.Top, e.Index);
                        e.Graphics.DrawString(text, font, new SolidBrush(Color.Black), (float)(bounds.Left + imageSize.Width), (float)bounds.Top);
                        e.DrawFocusRectangle();
                    }
                    else
                    {
                        this.imageList1.Draw(e.Graphics, bounds.Left, bounds.Top, e.Index);
                        e.Graphics.DrawString(text, font, new SolidBrush(Color.Black), (float)(bounds.Left + imageSize.Width), (float)bounds.Top);
                        e.DrawFocusRectangle();
                    }
                }
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("OnBorderStyleDrawItem >> ERROR>{0:s}", exception.Message);
            }
        }

        /// <summary>
        /// Applies a newly selected border style. updating is raised first so that locking the size
        /// box to its eighth entry does not run OnBroderStyleSizeChanged; border_w is set to 8
        /// directly instead. The converted bitmap for the style and current width is reused or
        /// created, sent to the preview, and the source path is stored.
        /// </summary>
        private void OnBroderStyleChanged(object sender, EventArgs e)
        {
            try
            {
                if (!this.updating)
                {
                    this.updating = true;
                    string withStr = AppDomain.CurrentDomain.BaseDirectory + @"image\border\M" + this.borderStyleCmb.Text;
                    if ((this.borderStyleCmb.SelectedIndex > 15) && (this.borderStyleCmb.SelectedIndex != (this.borderStyleCmb.Items.Count - 1)))
                    {
                        this.styleSizeCmb.Enabled = false;
                        this.styleSizeCmb.SelectedIndex = 7;
                        this.selectBroderUnit.border_w = 8;
                    }
                    else
                    {
                        this.styleSizeCmb.Enabled = true;
                    }
                    // The cache name uses the width now in selectBroderUnit; for example a style
                    // named 20 locked to width 8 gives 20_8.
                    string picName = this.borderStyleCmb.Text + "_" + this.selectBroderUnit.border_w;
                    if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\M" + picName))
                    {
                        Bitmap map = FormPublicMethod.OnConvertPicture(withStr, new Size(0x40, this.selectBroderUnit.border_w), 0);
                        map.Save((AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\M" + picName).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                        map.Dispose();
                        map = null;
                    }
                    LedScreen.SetBolder(this.screenInfo.DisplayKey, AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\M" + picName, "");
                    // file_path keeps the source picture path, not the converted one; Config
                    // derives the style name from this path.
                    this.selectBroderUnit.file_path = withStr;
                    this.updating = false;
                    GobalData.MainForm.programSaved = false;
                }
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("OnBroderStyleChanged >> ERROR>{0:s}", exception.Message);
                // updating is cleared in the catch as well, so a failed change does not leave the
                // view inert.
                this.updating = false;
            }
        }

        /// <summary>
        /// Stores the selected width, entries 1 to 8 at indices 0 to 7, and points the preview at
        /// the bitmap converted for that width. For example, index 2 with style 5 gives border_w 3
        /// and the cached file M5_3, created from M5 if it is missing.
        /// </summary>
        private void OnBroderStyleSizeChanged(object sender, EventArgs e)
        {
            try
            {
                if (!this.updating)
                {
                    this.updating = true;
                    this.selectBroderUnit.border_w = this.styleSizeCmb.SelectedIndex + 1;
                    string withStr = AppDomain.CurrentDomain.BaseDirectory + @"image\border\M" + this.borderStyleCmb.Text;
                    string picName = this.borderStyleCmb.Text + "_" + this.selectBroderUnit.border_w;
                    if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\M" + picName))
                    {
                        Bitmap map = FormPublicMethod.OnConvertPicture(withStr, new Size(0x40, this.selectBroderUnit.border_w), 0);
                        map.Save((AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\M" + picName).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                        map.Dispose();
                        map = null;
                    }
                    LedScreen.SetBolder(this.screenInfo.DisplayKey, AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\M" + picName, "");
                    this.updating = false;
                    GobalData.MainForm.programSaved = false;
                }
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("OnBroderStyleSizeChanged >> ERROR>{0:s}", exception.Message);
                this.updating = false;
            }
        }

        /// <summary>
        /// Applies a newly selected border effect to the preview, then records it in
        /// selectBroderUnit with the stored mapping and flicker grade, and enables the speed box
        /// unless the effect has no speed.
        /// </summary>
        private void OnBroderEffectsChanged(object sender, EventArgs e)
        {
            try
            {
                if (!this.updating)
                {
                    this.updating = true;
                    string effectName = this.borderEffectsCmb.SelectedItem.ToString();
                    int effectIndex = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(effectName, 3);
                    // The preview receives the raw list index and the speed as index + 1 + 8, the
                    // offset Config uses; speed index 0 is sent as 9.
                    LedScreen.ChangeBolder(this.screenInfo.DisplayKey, ((this.borderSpeedCmb.SelectedIndex + 1) + 8), 4, effectIndex);
                    // List entries 0x41 to 0x43 are stored as 0x3e to 0x40. Config reverses this
                    // when flicker_grade is nonzero.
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
                    // flicker_grade is 0 only for the raw indices 0x3e to 0x40. Every other
                    // effect, including 0x41 to 0x43, gets 4.
                    if (((effectIndex == 0x3e) || (effectIndex == 0x3f)) || (effectIndex == 0x40))
                    {
                        this.selectBroderUnit.flicker_grade = 0;
                    }
                    else
                    {
                        this.selectBroderUnit.flicker_grade = 4;
                    }
                    if ((effectIndex == 0x3e) || (effectIndex == 0x41))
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
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("OnBroderEffectsChanged >> ERROR>{0:s}", exception.Message);
                this.updating = false;
            }
        }

        /// <summary>
        /// Sends the new speed to the preview with the current effect and stores it 1-based: index
        /// 2 is stored as display_speed 3 and sent as 2 + 1 + 8 = 11.
        /// </summary>
        private void OnBroderSpeedChanged(object sender, EventArgs e)
        {
            try
            {
                if (!this.updating)
                {
                    this.updating = true;
                    string effectName = this.borderEffectsCmb.SelectedItem.ToString();
                    int index = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(effectName, 3);
                    LedScreen.ChangeBolder(this.screenInfo.DisplayKey, ((this.borderSpeedCmb.SelectedIndex + 1) + 8), 4, index);
                    this.selectBroderUnit.display_speed = this.borderSpeedCmb.SelectedIndex + 1;
                    this.updating = false;
                    GobalData.MainForm.programSaved = false;
                }
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("OnBroderSpeedChanged >> ERROR>{0:s}", exception.Message);
                this.updating = false;
            }
        }

        /// <summary>
        /// Opens a window showing the wiring picture for the screen's device and the selected
        /// interface, placed 330 pixels right of this control's X and 100 pixels above the middle
        /// view's Y. A missing picture throws after the old window was closed, so no window remains
        /// open, and the error is logged.
        /// </summary>
        private void OnHelperClick(object sender, EventArgs e)
        {
            try
            {
                int x = 330 + this.Location.X;
                int y = GobalData.MainForm.MiddleView.Location.Y - 100;
                // An open helper window is closed before a new one is shown, so at most one is
                // open at a time.
                SensorForm sensorForm = this.sensorForm;
                if (sensorForm != null)
                {
                    sensorForm.Close();
                }
                SensorForm form2 = new SensorForm
                {
                    Icon = GobalData.MainForm.Icon,
                    Location = new Point(x, y)
                };
                Image image = null;
                // The wiring picture is chosen by device name, with "(down)" or "(up)" added only
                // when two interfaces are listed. For example, a device named D on interface 0
                // loads "D(down).jpg".
                string path = GobalData.appPath + @"\image\sensor\atmo\" + this.screenInfo.Obj.device_name + ((this.comboBoxSensorAddr.Items.Count > 1) ? ((this.comboBoxSensorAddr.SelectedIndex == 0) ? "(down)" : "(up)") : "") + ".jpg";
                // The picture is copied into a new Bitmap while the stream is open; an Image made
                // by FromStream needs its stream for its whole lifetime, so the copy is what lets
                // the file be closed.
                using (FileStream stream = File.OpenRead(path))
                {
                    using (Image source = Image.FromStream(stream))
                    {
                        image = new Bitmap(source);
                    }
                    stream.Close();
                }
                form2.Config(image);
                form2.Show();
                this.sensorForm = form2;
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("OnHelperClick >> ERROR>{0:s}", exception.Message);
            }
        }

        /// <summary>
        /// Fills the effect list with the translated names of GobalData.BorderDisplayEffects in
        /// enumeration order. The previous updating value is restored rather than cleared, because
        /// Config calls this while updating must stay true.
        /// </summary>
        private void InitBroderDisplayEffects()
        {
            try
            {
                bool wasUpdating = this.updating;
                this.updating = true;
                this.borderEffectsCmb.Items.Clear();
                int key = 0;
                string effectName = "";
                foreach (KeyValuePair<int, string> pair in GobalData.BorderDisplayEffects)
                {
                    key = pair.Key;
                    effectName = GobalData.allcatalog.GetString(pair.Value);
                    this.borderEffectsCmb.Items.Add(effectName);
                }
                this.updating = wasUpdating;
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("InitBroderDisplayEffects >> ERROR>{0:s}", exception.Message);
            }
        }

        /// <summary>
        /// Both lists hold the integers 1 to 8, so an index is always the value minus 1, the
        /// conversion Config and the border handlers rely on.
        /// </summary>
        private void InitBroderSpeed()
        {
            this.borderSpeedCmb.Items.Clear();
            for (int i = 1; i <= 8; i++)
            {
                this.borderSpeedCmb.Items.Add(i);
            }
            this.styleSizeCmb.Items.Clear();
            for (int j = 1; j <= 8; j++)
            {
                this.styleSizeCmb.Items.Add(j);
            }
        }

        /// <summary>
        /// Fills the style names from the tree panel's BroderStrs and the matching preview images
        /// from GobalData.BroderImages, pairing them by index. If BroderImages is shorter, the
        /// indexing throws and the catch logs it, leaving both lists filled only up to that point.
        /// </summary>
        private void InitBorderStyle()
        {
            try
            {
                this.borderStyleCmb.Items.Clear();
                this.imageList.Images.Clear();
                for (int i = 0; i < GobalData.MainForm.LeftView.treePanelView.BroderStrs.Count; i++)
                {
                    this.borderStyleCmb.Items.Add(GobalData.MainForm.LeftView.treePanelView.BroderStrs[i]);
                    // Border images are added at the same index as their style names, because
                    // OnBorderStyleDrawItem draws each image by its item index.
                    this.imageList.Images.Add(GobalData.BroderImages[i]);
                }
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("InitBorderStyle >> ERROR>{0:s}", exception.Message);
            }
        }
    }
}
