/*
 * Edits one dynamic area of an LED program in a WinForms panel. Config loads a DynamicNode and its
 * screen, clamps the area to the screen, builds a preview tile for each item and fills the effect,
 * speed and stay-time controls from the first item. The shared updating flag makes the
 * value-changed handlers return at once, so code that fills controls raises it first and clears it
 * afterwards. Handlers write edits to the DynamicUnitType at selectedIndex and push the same
 * change to LedScreen through screenInfo.DisplayKey. Tiles report clicks with a posted WM_NOTICE
 * message, which DefWndProc routes into OnSelectedChange. Start and Stop write a copy of the
 * screen tree to a Dynamic folder and launch or end an external DynamicService process.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GNU.Gettext;
using GNU.Gettext.WinForms;
using LedshowYQ.GlobalView;
using LedshowYQ.Model;
using LedshowYQ.Utils;
using LedshowYQ.UtilsView;
using Alrerel.DynamicallyPre;
using System.Runtime.InteropServices;
using Alrerel.Xml;
using System.Drawing;
using log4net;
using Alrerel.Utils.Helper;
using System.Diagnostics;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Resources;
using Ledshow.Controller;

namespace LedshowYQ.PopView
{
    public partial class DynamicView : UserControl
    {
        /// <summary>
        /// One logger shared by all instances. The catch blocks in this control log only ex.Message
        /// through ErrorFormat, so stack traces are not written.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(typeof(DynamicView));

        private const int USER_INFO = 0x400;
        /// <summary>
        /// Message number that OnAddDisplayControl gives each tile as SendMeg. DefWndProc matches
        /// on it to learn which tile was clicked.
        /// </summary>
        private const int WM_NOTICE = 1938;

        /// <summary>
        /// Container that Dispose releases. The InitializeComponent shown here does not assign it,
        /// so Dispose skips it while it is null.
        /// </summary>
        private IContainer components = null;

        private GroupBox groupBoxAttri;
        private GroupBox groupBoxDisplayEffects;
        private GroupBox groupBoxLocation;
        private Label labelStayTime;
        private Label labelDisplaySpeed;
        private Label labelDisplayEffects;
        private Label labelH;
        private Label labelW;
        private Label labelY;
        private Label labelX;
        private Label labelName;
        private CheckBox checkBoxBackground;

        private ToolStrip toolStripToolbar;
        private ToolStripButton toolStpBtnOpenFile;
        private ToolStripSeparator toolStripSeparator;
        private ToolStripButton toolStpBtnUp;
        private ToolStripButton toolStpBtnDown;
        private ToolStripButton toolStpBtnDelete;
        private ToolStripButton toolStpBtnSettings;
        /// <summary>
        /// Width and height are internal rather than private, so other classes in the same assembly
        /// can reach these two controls directly.
        /// </summary>
        internal NumericUpDown numUpDownW;
        internal NumericUpDown numUpDownH;
        private NumericUpDown numUpDownX;
        private TextBox txtBoxName;
        private NumericUpDown numUpDownStayTime;
        private NumericUpDown numUpDownY;
        /// <summary>
        /// Interval for the external service. It shows one decimal place and is limited to 5..9999,
        /// and its Value becomes the first semicolon-separated argument in OnStartUpdateDynamic.
        /// </summary>
        private NumericUpDown numericUpDownUpdateTime;
        private Label label4;
        /// <summary>
        /// Hidden check box wired to OnRelativeProgram. Unlike the other value handlers, that
        /// handler does not check updating.
        /// </summary>
        private CheckBox checkBox1;
        private ToolStripSeparator toolStripSeparator1;
        private Button textPropertyBtn;
        private CCWin.SkinControl.SkinComboBox cmbDisplaySpeed;
        private CCWin.SkinControl.SkinComboBox cmbDisplayEffects;
        /// <summary>
        /// Start and Stop are placed one pixel apart at nearly the same spot. Config and the
        /// start/stop handlers keep exactly one of them visible.
        /// </summary>
        private Button startDynamicBtn;
        private Button stopButton;
        /// <summary>
        /// Holds the share-lock hint that Config copies to the main status bar. The label itself is
        /// created invisible.
        /// </summary>
        private Label shareProgramLabel;
        private TabControl tabControl1;
        private TabPage tabPage2;
        /// <summary>
        /// Container for the preview tiles. A tile's index in Controls matches the index of its
        /// item in dynamicType.Items and of its node in dynamicNode.Children.
        /// </summary>
        private Panel pictruePanel;
        /// <summary>
        /// Localizer.Revert and Localize share this store. Revert puts back the texts it recorded,
        /// so each Localize pass starts from the original strings and not from a previous
        /// translation.
        /// </summary>
        private GNU.Gettext.WinForms.ObjectPropertiesStore store = new GNU.Gettext.WinForms.ObjectPropertiesStore();

        /// <summary>
        /// Passed on to DynamicTextPropertyForm when the text properties dialog is opened.
        /// </summary>
        public TreePanelView treePanelView;
        /// <summary>
        /// Tree node of the area. Its Children are added, removed and swapped at the same indices
        /// as dynamicType.Items.
        /// </summary>
        private DynamicNode dynamicNode;
        /// <summary>
        /// The model being edited, taken from dynamicNode.Obj. Position, name, transparency and the
        /// item list are all read from and written to this object.
        /// </summary>
        private DynamicType dynamicType;
        /// <summary>
        /// Screen of the area. Supplies DisplayKey for every LedScreen call, as well as protocol
        /// version, rotation, size, device type and the running-service state.
        /// </summary>
        private ScreenNode screenInfo;
        /// <summary>
        /// Program node that owns the area, taken from node.Parent in Config. Its share flag locks
        /// the panel, and its unique_identifier is sent when items are added.
        /// </summary>
        private ProgramInfoNode pin;
        private bool updating;
        /// <summary>
        /// Null until Config selects the first item, a tile is clicked or a file is added. New
        /// items copy their font settings from it when it is set.
        /// </summary>
        private DynamicUnitType selectedUnitType = null;
        /// <summary>
        /// Index into Items, Children and the tiles. It starts at 0 even when the list is empty, so
        /// handlers that index Items with it throw on an empty area and land in their catch blocks.
        /// </summary>
        private int selectedIndex = 0;
        /// <summary>
        /// Text struct built for the most recent .txt item sent to LedScreen. It is only marshalled
        /// into unmanaged memory for each call.
        /// </summary>
        private LedAreaInfo.PlainTxtData dynamicArea;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // With disposing false, only the base cleanup runs and managed components are left
            // alone.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码
        /// <summary>
        /// Builds the layout from left to right: location box (name, X, Y, width, height),
        /// attribute box (toolbar, transparency check box, tile panel), effects box (effect, speed,
        /// stay time), then the interval box, the text properties button and the overlapping Start
        /// and Stop buttons. The stay time runs 0..128, X and Y go up to 99999999, and the Up and
        /// Down toolbar buttons are created hidden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DynamicView));
            this.groupBoxAttri = new System.Windows.Forms.GroupBox();
            this.checkBoxBackground = new System.Windows.Forms.CheckBox();
            this.toolStripToolbar = new System.Windows.Forms.ToolStrip();
            this.toolStpBtnOpenFile = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.toolStpBtnUp = new System.Windows.Forms.ToolStripButton();
            this.toolStpBtnDown = new System.Windows.Forms.ToolStripButton();
            this.toolStpBtnDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStpBtnSettings = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.pictruePanel = new System.Windows.Forms.Panel();
            this.groupBoxDisplayEffects = new System.Windows.Forms.GroupBox();
            this.cmbDisplayEffects = new CCWin.SkinControl.SkinComboBox();
            this.cmbDisplaySpeed = new CCWin.SkinControl.SkinComboBox();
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
            this.numericUpDownUpdateTime = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.textPropertyBtn = new System.Windows.Forms.Button();
            this.stopButton = new System.Windows.Forms.Button();
            this.startDynamicBtn = new System.Windows.Forms.Button();
            this.shareProgramLabel = new System.Windows.Forms.Label();
            this.groupBoxAttri.SuspendLayout();
            this.toolStripToolbar.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBoxDisplayEffects.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownStayTime)).BeginInit();
            this.groupBoxLocation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownW)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownUpdateTime)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxAttri
            // 
            this.groupBoxAttri.Controls.Add(this.checkBoxBackground);
            this.groupBoxAttri.Controls.Add(this.toolStripToolbar);
            this.groupBoxAttri.Controls.Add(this.tabControl1);
            this.groupBoxAttri.Location = new System.Drawing.Point(125, -3);
            this.groupBoxAttri.Margin = new System.Windows.Forms.Padding(0);
            this.groupBoxAttri.Name = "groupBoxAttri";
            this.groupBoxAttri.Padding = new System.Windows.Forms.Padding(6, 0, 6, 6);
            this.groupBoxAttri.Size = new System.Drawing.Size(392, 168);
            this.groupBoxAttri.TabIndex = 10;
            this.groupBoxAttri.TabStop = false;
            // 
            // checkBoxBackground
            // 
            this.checkBoxBackground.Location = new System.Drawing.Point(154, 11);
            this.checkBoxBackground.Name = "checkBoxBackground";
            this.checkBoxBackground.Size = new System.Drawing.Size(163, 23);
            this.checkBoxBackground.TabIndex = 5;
            this.checkBoxBackground.Text = "Transparent background";
            this.checkBoxBackground.UseVisualStyleBackColor = true;
            this.checkBoxBackground.CheckedChanged += new System.EventHandler(this.OnBackgroundTransparentCheckedChange);
            // 
            // toolStripToolbar
            // 
            this.toolStripToolbar.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripToolbar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripToolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStpBtnOpenFile,
            this.toolStripSeparator,
            this.toolStpBtnUp,
            this.toolStpBtnDown,
            this.toolStpBtnDelete,
            this.toolStpBtnSettings,
            this.toolStripSeparator1});
            this.toolStripToolbar.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.toolStripToolbar.Location = new System.Drawing.Point(4, 12);
            this.toolStripToolbar.Name = "toolStripToolbar";
            this.toolStripToolbar.Padding = new System.Windows.Forms.Padding(0);
            this.toolStripToolbar.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStripToolbar.Size = new System.Drawing.Size(81, 23);
            this.toolStripToolbar.TabIndex = 8;
            this.toolStripToolbar.Text = "toolStrip1";
            // 
            // toolStpBtnOpenFile
            // 
            this.toolStpBtnOpenFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStpBtnOpenFile.Image = ((System.Drawing.Image)(resources.GetObject("toolStpBtnOpenFile.Image")));
            this.toolStpBtnOpenFile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStpBtnOpenFile.Name = "toolStpBtnOpenFile";
            this.toolStpBtnOpenFile.Size = new System.Drawing.Size(23, 20);
            this.toolStpBtnOpenFile.Text = "Open";
            this.toolStpBtnOpenFile.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStpBtnOpenFile.Click += new System.EventHandler(this.OnOpenFile);
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            this.toolStripSeparator.Size = new System.Drawing.Size(6, 23);
            // 
            // toolStpBtnUp
            // 
            this.toolStpBtnUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStpBtnUp.Image = ((System.Drawing.Image)(resources.GetObject("toolStpBtnUp.Image")));
            this.toolStpBtnUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStpBtnUp.Name = "toolStpBtnUp";
            this.toolStpBtnUp.Size = new System.Drawing.Size(23, 20);
            this.toolStpBtnUp.Text = "Move up";
            this.toolStpBtnUp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStpBtnUp.Visible = false;
            this.toolStpBtnUp.Click += new System.EventHandler(this.OnBtnUpClick);
            // 
            // toolStpBtnDown
            // 
            this.toolStpBtnDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStpBtnDown.Image = ((System.Drawing.Image)(resources.GetObject("toolStpBtnDown.Image")));
            this.toolStpBtnDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStpBtnDown.Name = "toolStpBtnDown";
            this.toolStpBtnDown.Size = new System.Drawing.Size(23, 20);
            this.toolStpBtnDown.Text = "Move down";
            this.toolStpBtnDown.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStpBtnDown.Visible = false;
            this.toolStpBtnDown.Click += new System.EventHandler(this.OnBtnDown);
            // 
            // toolStpBtnDelete
            // 
            this.toolStpBtnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStpBtnDelete.Image = ((System.Drawing.Image)(resources.GetObject("toolStpBtnDelete.Image")));
            this.toolStpBtnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStpBtnDelete.Name = "toolStpBtnDelete";
            this.toolStpBtnDelete.Size = new System.Drawing.Size(23, 20);
            this.toolStpBtnDelete.Text = "Delete";
            this.toolStpBtnDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStpBtnDelete.Click += new System.EventHandler(this.OnDeleteClick);
            // 
            // toolStpBtnSettings
            // 
            this.toolStpBtnSettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStpBtnSettings.Image = ((System.Drawing.Image)(resources.GetObject("toolStpBtnSettings.Image")));
            this.toolStpBtnSettings.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStpBtnSettings.Name = "toolStpBtnSettings";
            this.toolStpBtnSettings.Size = new System.Drawing.Size(23, 20);
            this.toolStpBtnSettings.Text = "Settings";
            this.toolStpBtnSettings.Click += new System.EventHandler(this.OnSetting);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 23);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(7, 11);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(385, 154);
            this.tabControl1.TabIndex = 29;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.pictruePanel);
            this.tabPage2.Location = new System.Drawing.Point(4, 28);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(377, 122);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // pictruePanel
            // 
            this.pictruePanel.Location = new System.Drawing.Point(0, -2);
            this.pictruePanel.Name = "pictruePanel";
            this.pictruePanel.Size = new System.Drawing.Size(377, 124);
            this.pictruePanel.TabIndex = 0;
            // 
            // groupBoxDisplayEffects
            // 
            this.groupBoxDisplayEffects.Controls.Add(this.cmbDisplayEffects);
            this.groupBoxDisplayEffects.Controls.Add(this.cmbDisplaySpeed);
            this.groupBoxDisplayEffects.Controls.Add(this.numUpDownStayTime);
            this.groupBoxDisplayEffects.Controls.Add(this.labelStayTime);
            this.groupBoxDisplayEffects.Controls.Add(this.labelDisplaySpeed);
            this.groupBoxDisplayEffects.Controls.Add(this.labelDisplayEffects);
            this.groupBoxDisplayEffects.Location = new System.Drawing.Point(522, -3);
            this.groupBoxDisplayEffects.Margin = new System.Windows.Forms.Padding(0);
            this.groupBoxDisplayEffects.Name = "groupBoxDisplayEffects";
            this.groupBoxDisplayEffects.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.groupBoxDisplayEffects.Size = new System.Drawing.Size(136, 168);
            this.groupBoxDisplayEffects.TabIndex = 11;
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
            this.groupBoxLocation.TabIndex = 17;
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
            this.numUpDownY.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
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
            this.numUpDownX.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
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
            // numericUpDownUpdateTime
            // 
            this.numericUpDownUpdateTime.DecimalPlaces = 1;
            this.numericUpDownUpdateTime.Location = new System.Drawing.Point(664, 140);
            this.numericUpDownUpdateTime.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.numericUpDownUpdateTime.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericUpDownUpdateTime.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numericUpDownUpdateTime.Name = "numericUpDownUpdateTime";
            this.numericUpDownUpdateTime.Size = new System.Drawing.Size(92, 25);
            this.numericUpDownUpdateTime.TabIndex = 30;
            this.numericUpDownUpdateTime.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(661, 122);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(128, 20);
            this.label4.TabIndex = 36;
            this.label4.Text = "Update interval(s)";
            // 
            // checkBox1
            // 
            this.checkBox1.Location = new System.Drawing.Point(823, 11);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(79, 47);
            this.checkBox1.TabIndex = 37;
            this.checkBox1.Text = "association program";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.Visible = false;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.OnRelativeProgram);
            // 
            // textPropertyBtn
            // 
            this.textPropertyBtn.Location = new System.Drawing.Point(661, 29);
            this.textPropertyBtn.Name = "textPropertyBtn";
            this.textPropertyBtn.Size = new System.Drawing.Size(95, 32);
            this.textPropertyBtn.TabIndex = 68;
            this.textPropertyBtn.Text = "Text properties";
            this.textPropertyBtn.UseVisualStyleBackColor = true;
            this.textPropertyBtn.Click += new System.EventHandler(this.OnTextPropertyCheckedChange);
            // 
            // stopButton
            // 
            this.stopButton.Location = new System.Drawing.Point(661, 77);
            this.stopButton.Name = "stopButton";
            this.stopButton.Size = new System.Drawing.Size(95, 32);
            this.stopButton.TabIndex = 69;
            this.stopButton.Text = "Stop";
            this.stopButton.UseVisualStyleBackColor = true;
            this.stopButton.Click += new System.EventHandler(this.OnStopUpdateDynamic);
            // 
            // startDynamicBtn
            // 
            this.startDynamicBtn.Location = new System.Drawing.Point(661, 78);
            this.startDynamicBtn.Name = "startDynamicBtn";
            this.startDynamicBtn.Size = new System.Drawing.Size(95, 32);
            this.startDynamicBtn.TabIndex = 70;
            this.startDynamicBtn.Text = "Start";
            this.startDynamicBtn.UseVisualStyleBackColor = true;
            this.startDynamicBtn.Click += new System.EventHandler(this.OnStartUpdateDynamic);
            // 
            // shareProgramLabel
            // 
            this.shareProgramLabel.AutoSize = true;
            this.shareProgramLabel.Location = new System.Drawing.Point(0, -3);
            this.shareProgramLabel.Name = "shareProgramLabel";
            this.shareProgramLabel.Size = new System.Drawing.Size(0, 20);
            this.shareProgramLabel.TabIndex = 71;
            this.shareProgramLabel.Visible = false;
            // 
            // DynamicView
            // 
            this.Controls.Add(this.shareProgramLabel);
            this.Controls.Add(this.startDynamicBtn);
            this.Controls.Add(this.stopButton);
            this.Controls.Add(this.textPropertyBtn);
            this.Controls.Add(this.numericUpDownUpdateTime);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.groupBoxLocation);
            this.Controls.Add(this.groupBoxDisplayEffects);
            this.Controls.Add(this.groupBoxAttri);
            this.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.Font = new System.Drawing.Font("微软雅黑", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "DynamicView";
            this.Size = new System.Drawing.Size(905, 165);
            this.groupBoxAttri.ResumeLayout(false);
            this.groupBoxAttri.PerformLayout();
            this.toolStripToolbar.ResumeLayout(false);
            this.toolStripToolbar.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.groupBoxDisplayEffects.ResumeLayout(false);
            this.groupBoxDisplayEffects.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownStayTime)).EndInit();
            this.groupBoxLocation.ResumeLayout(false);
            this.groupBoxLocation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownW)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownUpdateTime)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Builds the panel, localizes it and fills the speed list. The control is left with
        /// updating set to true, so no handler writes back to the model until Config has loaded an
        /// area and cleared the flag. That is also the state after a failure.
        /// </summary>
        public DynamicView(TreePanelView treePanelView)
        {
            try
            {
                // The culture is first set to "en" and the control localized, then reverted and
                // localized again in the current language. Each Revert restores the texts recorded
                // in the store before the next pass.
                InitializeComponent();
                //重置多语言
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
                Localizer.Revert(this, store);
                Localizer.Localize(this, GobalData.allcatalog, store);

                //重置多语言
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                // CurrentLanguage uses an underscore, which CultureInfo does not accept, so
                // Replace turns a value such as "zh_CN" into "zh-CN".
                Localizer.Revert(this, store);
                Localizer.Localize(this, GobalData.allcatalog, store);

                // Kept so the text properties dialog can be given the same tree panel.
                this.treePanelView = treePanelView;
                // updating is a re-entrancy guard. Every value-changed handler returns at once
                // while it is true, so filling controls from code never writes back to the model
                // or to LedScreen.
                updating = true;

                // Fills the speed list with the default 16 levels, 1 to 16. Config rebuilds it
                // later once the effect of the first item is known.
                InitDisplaySpeed();
            }
            catch (Exception ex)
            {
                // After a failure updating is still true, so the handlers stay inert until Config
                // runs and clears it.
                logger.ErrorFormat("DynamicView >> ERROR>{0:s}", ex.Message);
                updating = true;
            }
        }

        /// <summary>
        /// 配置动画属性
        /// </summary>
        /// <param name="node"></param>
        /// <param name="screenInfo"></param>
        public void Config(DynamicNode node, ScreenNode screenInfo)
        {
            try
            {
                // Raised before localizing, because Localize rewrites control texts, and that can
                // raise change events that would otherwise reach the handlers.
                updating = true;
                try
                {
                    //重置多语言
                    System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                    Localizer.Revert(this, store);
                    Localizer.Localize(this, GobalData.allcatalog, store);
                }
                catch (Exception ex)
                {
                    // A localization failure is logged, and loading the area continues with
                    // whatever texts the controls hold.
                    logger.ErrorFormat("Config >> ERROR>{0:s}", ex.Message);
                }

                // Every later handler works on these fields, so Config must run before the user
                // can edit anything.
                dynamicNode = node;
                dynamicType = node.Obj;
                // The parent of a dynamic node is expected to be its program node. The cast throws
                // otherwise, and the catch block only logs the error.
                pin = (ProgramInfoNode)node.Parent;
                // Later handlers use this reference for DisplayKey, protocol and size, and Start
                // and Stop use it to record the service state.
                this.screenInfo = screenInfo;
                updating = true;

                //横屏：y,h互换
                if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second && (screenInfo.Obj.screen_rotation == 90 || screenInfo.Obj.screen_rotation == 270))
                {
                    // On a rotated protocol-2 screen the area is measured against the turned
                    // screen: X and width are limited by the screen's h, and Y and height by its
                    // w.
                    numUpDownX.Maximum = screenInfo.Obj.h;
                    numUpDownY.Maximum = screenInfo.Obj.w;
                    numUpDownW.Maximum = screenInfo.Obj.h;
                    numUpDownH.Maximum = screenInfo.Obj.w;

                    // An area that runs past the screen edge is reset to span the whole axis
                    // instead of being shrunk. For example, on a 128-wide screen, x = 100 and w =
                    // 64 gives 164 > 128, so x becomes 0 and w becomes 128.
                    if (dynamicType.x + dynamicType.w > screenInfo.Obj.h)
                    {
                        dynamicType.x = 0;
                        dynamicType.w = screenInfo.Obj.h;
                    }

                    // Same check for the vertical axis. this.screenInfo and the parameter are the
                    // same object here, because the field was just assigned.
                    if (dynamicType.y + dynamicType.h > this.screenInfo.Obj.w)
                    {
                        dynamicType.y = 0;
                        dynamicType.h = this.screenInfo.Obj.w;
                    }
                }
                else
                {
                    // Unrotated screens, and rotated screens on other protocols, use the screen
                    // size as it is stored.
                    numUpDownX.Maximum = screenInfo.Obj.w;
                    numUpDownY.Maximum = screenInfo.Obj.h;
                    numUpDownW.Maximum = screenInfo.Obj.w;
                    numUpDownH.Maximum = screenInfo.Obj.h;
                    if (dynamicType.x + dynamicType.w > screenInfo.Obj.w)
                    {
                        dynamicType.x = 0;
                        dynamicType.w = screenInfo.Obj.w;
                    }

                    if (dynamicType.y + dynamicType.h > this.screenInfo.Obj.h)
                    {
                        dynamicType.y = 0;
                        dynamicType.h = this.screenInfo.Obj.h;
                    }
                }

                // On an unrotated screen these limits are assigned again after the branch above;
                // the branch values are the ones the up-down controls keep for the Value
                // assignments below.
                if (!(screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second && (screenInfo.Obj.screen_rotation == 90 || screenInfo.Obj.screen_rotation == 270)))
                {
                    numUpDownX.Maximum = screenInfo.Obj.w;
                    numUpDownY.Maximum = screenInfo.Obj.h;
                    numUpDownW.Maximum = screenInfo.Obj.w;
                    numUpDownH.Maximum = screenInfo.Obj.h;
                }

                // Switches the middle view to picture mode and hands it this panel, which lets
                // that view reach this control.
                GobalData.MainForm.MiddleView.OnIsShowVideo(false);
                GobalData.MainForm.MiddleView.OnIsShowPictrue(true, this);
                // A shared program is locked. The whole panel is disabled, and the hint is shown
                // both in the hidden label and in the main status bar.
                this.shareProgramLabel.Text = pin.Obj.program_share ? GobalData.allcatalog.GetString("The program sharing has been locked, for editing,Please right click to cancel sharing") : "";
                // An unshared program writes an empty string here, which clears any hint left by
                // another area.
                GobalData.MainForm.statusInfoLabel.Text = this.shareProgramLabel.Text;
                // Disabling the whole UserControl also disables every child control, so no handler
                // can fire from user input while the lock is on.
                this.Enabled = pin.Obj.program_share ? false : true;

                // Setting Text raises TextChanged, and OnNameTextChange returns because updating
                // is true.
                txtBoxName.Text = dynamicType.name;
                // NumericUpDown.Value throws if the value is outside Minimum..Maximum. The clamp
                // above keeps x+w and y+h inside the screen before these assignments.
                numUpDownX.Value = dynamicType.x;
                numUpDownY.Value = dynamicType.y;
                numUpDownW.Value = dynamicType.w;
                numUpDownH.Value = dynamicType.h;
                // Transparency is stored as a percentage. OnAlphaChange divides it by 100 before
                // sending it to the device.
                GobalData.MainForm.MiddleView.AlphaValue = dynamicType.transparency;

                // Raised again before the tiles are rebuilt and the effect controls are refilled
                // below.
                updating = true;

                //清空资源列表
                foreach (PreviewTableUserControl ptuc in pictruePanel.Controls.Cast<Control>().ToList())
                {
                    // Each child is cast to PreviewTableUserControl, so the panel must hold only
                    // tiles. The list is copied first because disposing a child removes it from
                    // the collection being walked.
                    ptuc.Dispose();
                }
                // Empties the collection, so the first new tile gets TableOrder 0 and the layout
                // restarts at the top left.
                pictruePanel.Controls.Clear();

                // Thumbnails collected by the parallel loop. Each entry pairs an item's
                // unique_identifier with its decoded image.
                var imgs = new List<ConvertImg>();
                // Thumbnails are built in parallel. ForAll runs the body on several threads, so
                // every Add to imgs is done under a lock on the list.
                dynamicType.Items.ToList().AsParallel().ForAll(put =>
                {
                    var extension = Path.GetExtension(put.file_path);
                    // Cache path of the thumbnail: project resource folder, then the item GUID,
                    // then the original extension. For example, an item with id A and extension
                    // .png is cached as "A.png".
                    string savePath = GobalData.ProjectPath + GobalData.projectResourcePicPath + put.unique_identifier + extension;
                    // Source path as resolved by UtiltsHelper.OnCheckFileExist. It is read only
                    // when the thumbnail has to be built.
                    string srcPath = UtiltsHelper.OnCheckFileExist(put.file_path);
                    // Only .txt items clear this flag. They skip both read branches below, add
                    // nothing to imgs, and their tile later receives a null image.
                    var needConvert = true;
                    // Text items get no thumbnail conversion. Their preview is looked up as
                    // "<id>_0.png" in the resource folder.
                    if (extension.Equals(".txt"))
                    {
                        needConvert = false;
                        savePath = GobalData.ProjectPath + GobalData.projectResourcePicPath + put.unique_identifier + "_0.png";
                    }

                    // When no cached thumbnail exists, the source is read fully into a byte array
                    // and the stream is closed. Image.FromStream then works on memory and does not
                    // keep the file locked.
                    if (!File.Exists(savePath) && needConvert)
                    {
                        // Reads the whole source file into memory. An exception here propagates
                        // out of ForAll, and the outer catch logs it and clears updating.
                        var fs = new FileStream(srcPath, FileMode.Open, FileAccess.Read);
                        var byteLen = (int)fs.Length;
                        var bs = new byte[byteLen];
                        fs.Read(bs, 0, byteLen);
                        fs.Close();
                        var img = Image.FromStream(new MemoryStream(bs));
                        if (img != null)
                        {
                            // Fully transparent white is passed to ZoomPicture1 together with the
                            // 120 x 80 target size.
                            Color transparent = Color.FromArgb(0, 255, 255, 255);
                            // The cached thumbnail is scaled to 120 x 80, which matches the size
                            // of the preview tiles, and saved as JPEG at quality 90.
                            Image dstImage = GobalData.ImgUtils.ZoomPicture1(img, 120, 80, transparent);
                            // Finds the JPEG encoder; the quality parameter built below is the
                            // only encoder parameter.
                            var imageCodecInfo = UtiltsHelper.GetEncoderInfo("image/jpeg");
                            var encoder = System.Drawing.Imaging.Encoder.Quality;
                            var encoderParameters = new System.Drawing.Imaging.EncoderParameters(1);
                            var encoderParameter = new System.Drawing.Imaging.EncoderParameter(encoder, 90L);
                            encoderParameters.Param[0] = encoderParameter;
                            if (dstImage != null)
                            {
                                // On Windows this Replace leaves the path unchanged; on a platform
                                // with '/' as separator it converts the backslashes in the built
                                // path.
                                dstImage.Save(savePath.Replace('\\', System.IO.Path.DirectorySeparatorChar), imageCodecInfo, encoderParameters);
                                dstImage.Dispose();
                                dstImage = null;
                            }
                            if (img != null)
                            {
                                img.Dispose();
                                img = null;
                            }
                        }
                        // On this cache-miss path the tile receives the full source image, decoded
                        // again from bs, not the scaled thumbnail that was just saved.
                        var convertImg = new ConvertImg
                        {
                            pid = put.unique_identifier,
                            img = Image.FromStream(new MemoryStream(bs))
                        };
                        // The same lock guards the Add in both branches, because List<T> is not
                        // safe for concurrent writes.
                        lock (imgs)
                        {
                            imgs.Add(convertImg);
                        }
                    }
                    else if (needConvert)
                    {
                        // Cache hit: the saved 120 x 80 JPEG is read into memory in the same way
                        // and decoded for the tile.
                        var fs = new FileStream(savePath, FileMode.Open, FileAccess.Read);
                        var byteLen = (int)fs.Length;
                        var bs = new byte[byteLen];
                        fs.Read(bs, 0, byteLen);
                        fs.Close();

                        var convertImg = new ConvertImg
                        {
                            pid = put.unique_identifier,
                            img = Image.FromStream(new MemoryStream(bs))
                        };
                        lock (imgs)
                        {
                            imgs.Add(convertImg);
                        }
                    }
                    if (!File.Exists(savePath))
                    {
                        savePath = srcPath;
                    }
                });

                // Tiles are added in item order, so each tile's TableOrder equals its index in
                // dynamicType.Items. ForAll does not keep that order, which is why the images are
                // matched back by unique_identifier.
                foreach (var put in dynamicType.Items)
                {
                    // For each item the images list is searched by GUID. An item with no entry,
                    // such as a .txt item, gets a null image.
                    Image img = null;
                    foreach (var convertImg in imgs)
                    {
                        if (put.unique_identifier.Equals(convertImg.pid))
                        {
                            img = convertImg.img;
                        }
                    }
                    // Passes isAddRestScroll as false, so rebuilding the tiles does not scroll the
                    // panel back to the top.
                    OnAddDisplayControl(put, false, img);
                }

                updating = true;
                // An area with items shows the first one. An empty area takes the else branch and
                // disables the service controls.
                if (dynamicType.Items.Count > 0)
                {
                    // The first item drives the effect, speed and stay-time controls; no other
                    // item is read here.
                    var put = dynamicType.Items[0];
                    var savePath = put.file_path;

                    var extension = Path.GetExtension(savePath);
                    // These effect ranges get a four-level speed list; every other effect gets the
                    // default 16 levels. The same ranges control the speed mapping in the handlers
                    // below.
                    if ((screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second && put.display_effects >= 3 && put.display_effects <= 6) || (put.display_effects >= 44 && put.display_effects <= 47))
                    {
                        // Four levels give the list items 1 to 4, so only SelectedIndex 0 to 3 is
                        // valid until the list is rebuilt.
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

                    // Setting Checked raises CheckedChanged, and
                    // OnBackgroundTransparentCheckedChange returns because updating is true.
                    checkBoxBackground.Checked = put.bg_transparency == 1 ? true : false;
                    InitDisplayEffects(checkBoxBackground.Checked ? false : true, screenInfo.Obj.device_type);
                    // InitDisplayEffects always ends by setting updating to false, so the flag is
                    // raised again here. Without this, the assignments below would run the effect,
                    // speed and stay handlers and write back to the item.
                    updating = true;
                    // The stored effect number is turned into its name, and then into the
                    // localized item text that the combo box holds.
                    var newIndex = UtiltsHelper.OnDisplayEffectIndexGetEffectName(put.display_effects);
                    cmbDisplayEffects.SelectedItem = GobalData.allcatalog.GetString(newIndex);
                    // display_speed is 1-based, while the combo index is 0-based.
                    cmbDisplaySpeed.SelectedIndex = put.display_speed - 1;
                    // Value throws if stay_time lies outside the control's range; the catch then
                    // logs the error and clears updating.
                    numUpDownStayTime.Value = put.stay_time;
                    // Effects 44 to 47 disable the stay time, and effects 0 and 2 disable the
                    // speed.
                    numUpDownStayTime.Enabled = (put.display_effects < 44 || put.display_effects > 47);
                    cmbDisplaySpeed.Enabled = (put.display_effects != 0 && put.display_effects != 2);
                    selectedUnitType = put;

                    // Only text items can have a transparent background or text properties, so
                    // both controls depend on the extension of the first item.
                    if (extension == ".txt")
                    {
                        checkBoxBackground.Enabled = true;
                        cmbDisplayEffects.Enabled = true;
                        numUpDownStayTime.Enabled = true;
                        textPropertyBtn.Enabled = true;
                    }
                    else
                    {
                        checkBoxBackground.Enabled = false;
                        cmbDisplayEffects.Enabled = true;
                        numUpDownStayTime.Enabled = true;
                        textPropertyBtn.Enabled = false;
                    }
                    // Start/Stop and the interval are enabled as soon as the area has at least one
                    // item.
                    startDynamicBtn.Enabled = true;
                    stopButton.Enabled = true;
                    label4.Enabled = true;
                    numericUpDownUpdateTime.Enabled = true;
                    // Matches the first tile marked below, so the handlers edit Items[0] until
                    // another tile is clicked or a file is added.
                    selectedIndex = 0;
                    // The first tile is marked as checked, to match selectedIndex = 0.
                    var t = (PreviewTableUserControl)pictruePanel.Controls[0];
                    t.OnDisableCheckState(true);
                }
                else
                {
                    // With no items, the start/stop and interval controls are disabled. The speed
                    // list is still prepared, so that the first file added uses the current combo
                    // values.
                    if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                    {
                        InitDisplaySpeed(4);
                        // Index 1 is level 2 of the four-level list, the same default the effect
                        // handler uses for four-level effects.
                        this.cmbDisplaySpeed.SelectedIndex = 1;
                        InitDisplayEffects(checkBoxBackground.Checked ? false : true, screenInfo.Obj.device_type);
                    }
                    else
                    {
                        InitDisplaySpeed();
                        // Index 0 is level 1; on these protocols level 1 is sent to the device as
                        // 16.
                        this.cmbDisplaySpeed.SelectedIndex = 0;
                        InitDisplayEffects(checkBoxBackground.Checked ? false : true, screenInfo.Obj.device_type);
                    }
                    // These stay disabled until OnOpenFile adds the first item.
                    startDynamicBtn.Enabled = false;
                    stopButton.Enabled = false;
                    label4.Enabled = false;
                    numericUpDownUpdateTime.Enabled = false;
                    textPropertyBtn.Enabled = false;
                }

                // Start and Stop sit on top of each other, and only one is visible. The screen
                // node stores whether the external service is running.
                startDynamicBtn.Visible = !screenInfo.IsStartDynamic;
                stopButton.Visible = screenInfo.IsStartDynamic;
                // From here on, user edits reach the handlers.
                updating = false;
            }
            catch (Exception ex)
            {
                // A failure still clears updating, so the panel responds, though some controls may
                // hold values from an earlier area.
                logger.ErrorFormat("Config >> ERROR>{0:s}", ex.Message);
                updating = false;
            }
        }

        /// <summary>
        /// 刷新
        /// </summary>
        public void RefreshValue()
        {
            // Marks the program unsaved, on the basis that the area's position was changed outside
            // this panel.
            GobalData.MainForm.programSaved = false;
            updating = true;
            // With updating raised, these assignments do not run OnLocationSizeChanged or call
            // MoveObj. Each Value must lie within the limits Config set.
            numUpDownX.Value = dynamicType.x;
            numUpDownY.Value = dynamicType.y;
            numUpDownW.Value = dynamicType.w;
            numUpDownH.Value = dynamicType.h;
            updating = false;
        }

        private void OnTextPropertyCheckedChange(object sender, EventArgs e)
        {
            try
            {
                // The text property dialog opens at a fixed offset from the middle view.
                int frmX = 280 + GobalData.MainForm.MiddleView.Location.X;
                int frmY = GobalData.MainForm.MiddleView.Location.Y - 10;
                // The dialog gets the same tree panel, area node, screen and currently selected
                // item, so its edits apply to that item.
                DynamicTextPropertyForm dynamicTextForm = new DynamicTextPropertyForm(this.treePanelView);
                dynamicTextForm.Icon = GobalData.MainForm.Icon;
                dynamicTextForm.Location = new System.Drawing.Point(frmX, frmY);
                dynamicTextForm.Config(dynamicNode, screenInfo, selectedUnitType);
                // ShowDialog blocks until the dialog closes; nothing in this panel is refreshed
                // afterwards.
                dynamicTextForm.ShowDialog();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnTextPropertyCheckedChange >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 改变播放效果
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnEffectsSelectedChange(object sender, EventArgs e)
        {
            try
            {
                // Rebuilding or reselecting the effect list from code comes back here while
                // updating is true, so only a user change is processed.
                if (updating)
                {
                    return;
                }
                // Raised so that the stay-time and speed changes made below do not re-enter their
                // own handlers.
                updating = true;
                // selectedIndex is never set below 0 in the shown code, so this branch is the one
                // taken; on an empty Items list the indexer throws and the catch clears updating.
                if (selectedIndex >= 0)
                {
                    // The item at selectedIndex is changed in place, so the tree and the saved
                    // program see the new values through the same object.
                    DynamicUnitType put = dynamicType.Items[selectedIndex];
                    int srcDisplayEffects = put.display_effects;
                    // The combo box holds localized names, and the helper turns the selected name
                    // back into the effect number stored on the item.
                    int newDisplayEffects = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(cmbDisplayEffects.SelectedItem.ToString());
                    put.display_effects = newDisplayEffects;
                    numUpDownStayTime.Enabled = (newDisplayEffects < 44 || newDisplayEffects > 47);
                    cmbDisplaySpeed.Enabled = (newDisplayEffects != 0 && newDisplayEffects != 2);
                    // Effects 44 to 47 force the stay time to 0. Leaving that range resets it to 5
                    // instead of keeping the 0.
                    if (newDisplayEffects >= 44 && newDisplayEffects <= 47)
                    {
                        // Example: switching from effect 10 to effect 45 sets the stay time to 0,
                        // and the stay-time control is disabled by the line above.
                        numUpDownStayTime.Value = 0;
                    }
                    else
                    {
                        if (srcDisplayEffects >= 44 && srcDisplayEffects <= 47)
                        {
                            // Example: switching from effect 45 to effect 10 sets the stay time to
                            // 5, because the stored 0 came from the forced range.
                            numUpDownStayTime.Value = 5;
                        }
                        else
                        {
                            numUpDownStayTime.Value = put.stay_time;
                        }
                    }

                    // Changing the effect resets the speed. On protocol 2, the 4-level list starts
                    // at level 2 and the 16-level list at level 16; on other protocols speed 1 is
                    // used.
                    if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                    {
                        if ((newDisplayEffects >= 3 && newDisplayEffects <= 6) || (newDisplayEffects >= 44 && newDisplayEffects <= 47))
                        {
                            // Rebuilding clears the list, so the index is chosen again right
                            // after.
                            InitDisplaySpeed(4);
                            this.cmbDisplaySpeed.SelectedIndex = 1;
                        }
                        else
                        {
                            InitDisplaySpeed();
                            this.cmbDisplaySpeed.SelectedIndex = 15;
                        }
                        // Stored 1-based: index 1 becomes speed 2 and index 15 becomes speed 16.
                        put.display_speed = this.cmbDisplaySpeed.SelectedIndex + 1;
                    }
                    else
                    {
                        // Other protocols always restart at level 1 of the 16-level list.
                        InitDisplaySpeed();
                        this.cmbDisplaySpeed.SelectedIndex = 0;
                        put.display_speed = this.cmbDisplaySpeed.SelectedIndex + 1;
                    }
                    // Read after the control was set above, so the stored stay time is the value
                    // actually shown, such as 0 or 5.
                    put.stay_time = (int)numUpDownStayTime.Value;

                    // Effect and stay time are sent first, then the speed in the protocol-specific
                    // form below.
                    LedScreen.ChangePicMode(screenInfo.DisplayKey, newDisplayEffects);
                    LedScreen.ChangePicStay(screenInfo.DisplayKey, put.stay_time);

                    if (screenInfo.Obj.potocol_version != (int)Protocol_G2.Protocol_Second)
                    {
                        // Protocols other than 2 take the speed with an offset of 15, so combo
                        // level 1 is sent as 16.
                        LedScreen.ChangePicSpeed(screenInfo.DisplayKey, put.display_speed + 15);
                    }
                    else
                    {
                        // Starts from the 1-based level; only the four-level effects are shifted
                        // to 14 to 17.
                        int curSpeed = put.display_speed;
                        // On protocol 2, the four-level effects map speeds 1 to 4 onto 14 to 17,
                        // so level 2 is sent as 15. Any other value is sent as it is.
                        if ((newDisplayEffects >= 3 && newDisplayEffects <= 6) || (newDisplayEffects >= 44 && newDisplayEffects <= 47))
                        {
                            if (put.display_speed == 1)
                            {
                                curSpeed = 14;
                            }
                            else if (put.display_speed == 2)
                            {
                                curSpeed = 15;
                            }
                            else if (put.display_speed == 3)
                            {
                                curSpeed = 16;
                            }
                            else if (put.display_speed == 4)
                            {
                                curSpeed = 17;
                            }
                        }
                        // For a 16-level effect the level itself is sent, so level 16 is sent as
                        // 16.
                        LedScreen.ChangePicSpeed(screenInfo.DisplayKey, curSpeed);
                    }
                }
                else
                {
                    // Fallback used when there is no selection: only the stay-time control is
                    // adjusted, and neither the model nor the device is touched.
                    string newIndex = cmbDisplayEffects.SelectedItem.ToString();
                    int tempEffectIndex = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(newIndex);
                    if (tempEffectIndex >= 44 && tempEffectIndex <= 47)
                    {
                        numUpDownStayTime.Value = 0;
                        numUpDownStayTime.Enabled = false;
                    }
                    else if (tempEffectIndex >= 3 && tempEffectIndex <= 6)
                    {
                        numUpDownStayTime.Value = 5;
                        numUpDownStayTime.Enabled = true;
                    }

                }
                // Reached on both branches, so any processed effect change marks the program
                // unsaved.
                GobalData.MainForm.programSaved = false;
                updating = false;
            }
            catch (Exception ex)
            {
                // Clearing the flag here keeps the handlers working after an exception, for
                // example an Items index on an empty area.
                logger.ErrorFormat("OnEffectsSelectedChange >> ERROR>{0:s}", ex.Message);
                updating = false;
            }
        }

        /// <summary>
        /// 停留时间发生改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnStayTimeChange(object sender, EventArgs e)
        {
            // Assigning Value from code, as the effect and selection handlers do, comes back here
            // while updating is true and is ignored.
            if (updating)
            {
                return;
            }
            updating = true;
            if (selectedIndex >= 0)
            {
                DynamicUnitType put = dynamicType.Items[selectedIndex];
                // The control has no decimal places, so the cast keeps the value exactly, for
                // example 7 stays 7.
                put.stay_time = (int)numUpDownStayTime.Value;
                // Only the stay time is sent; effect and speed on the device are left as they
                // were.
                LedScreen.ChangePicStay(screenInfo.DisplayKey, put.stay_time);
            }
            // The flag is cleared before the unsaved mark, and only after the device call has
            // returned.
            updating = false;
            GobalData.MainForm.programSaved = false;
        }

        /// <summary>
        /// 速度发生改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSpeedChanged(object sender, EventArgs e)
        {
            if (updating)
            {
                return;
            }
            updating = true;
            if (selectedIndex >= 0)
            {
                DynamicUnitType put = dynamicType.Items[selectedIndex];
                // Combo index 0 becomes speed 1, so the stored value always matches the numbered
                // item shown.
                put.display_speed = this.cmbDisplaySpeed.SelectedIndex + 1;
                var extension = Path.GetExtension(put.file_path);
                if (screenInfo.Obj.potocol_version != (int)Protocol_G2.Protocol_Second)
                {
                    // Example: level 3 is sent as 18, and level 16 as 31.
                    LedScreen.ChangePicSpeed(screenInfo.DisplayKey, put.display_speed + 15);
                }
                else
                {
                    // The mapping depends on the item's stored effect and not on the effect combo,
                    // which Config and OnSelectedChange keep in step with the item.
                    int curSpeed = put.display_speed;
                    if ((put.display_effects >= 3 && put.display_effects <= 6) || (put.display_effects >= 44 && put.display_effects <= 47))
                    {
                        if (put.display_speed == 1)
                        {
                            curSpeed = 14;
                        }
                        else if (put.display_speed == 2)
                        {
                            curSpeed = 15;
                        }
                        else if (put.display_speed == 3)
                        {
                            curSpeed = 16;
                        }
                        else if (put.display_speed == 4)
                        {
                            curSpeed = 17;
                        }
                    }
                    LedScreen.ChangePicSpeed(screenInfo.DisplayKey, curSpeed);
                }
            }
            updating = false;
            GobalData.MainForm.programSaved = false;
        }

        /// <summary>
        /// 透明度发生改变
        /// </summary>
        /// <param name="alpha"></param>
        internal void OnAlphaChange(int alpha)
        {
            try
            {
                // The percentage is stored on the area as it is given.
                dynamicType.transparency = alpha;
                // Dividing by 100.0 keeps this a floating-point division: 75 is sent as 0.75,
                // while integer division would give 0.
                LedScreen.ChangeAlpha(screenInfo.DisplayKey, (float)(dynamicType.transparency / 100.0));
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnAlphaChange >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 位置和大小发生改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLocationSizeChanged(object sender, EventArgs e)
        {
            // Also ignored while the application is switching languages, as well as during fills
            // from code.
            if (updating || GobalData.IsChangeLanguage)
            {
                return;
            }
            // Each axis is checked on its own. For example, on a 128-wide screen, x = 100 and w =
            // 40 gives 140 > 128, so both controls are restored.
            if ((int)(numUpDownX.Value + numUpDownW.Value) > screenInfo.Obj.w)
            {
                // Restoring the values raises ValueChanged again. That nested call sees values
                // that fit and writes them back unchanged.
                numUpDownX.Value = dynamicType.x;
                numUpDownW.Value = dynamicType.w;
            }
            else
            {
                // The casts drop nothing because the up-down controls have no decimal places.
                dynamicType.x = (int)numUpDownX.Value;
                dynamicType.w = (int)numUpDownW.Value;
            }
            // The vertical check is independent of the horizontal one, so a valid X change is kept
            // even when the Y change is undone.
            if ((int)(numUpDownY.Value + numUpDownH.Value) > screenInfo.Obj.h)
            {
                numUpDownY.Value = dynamicType.y;
                numUpDownH.Value = dynamicType.h;
            }
            else
            {
                // After both checks dynamicType holds a rectangle that fits the screen, and that
                // rectangle is what MoveObj receives.
                dynamicType.y = (int)numUpDownY.Value;
                dynamicType.h = (int)numUpDownH.Value;
            }
            // MoveObj takes the corner coordinates left, top, right and bottom, not a width and a
            // height.
            LedScreen.MoveObj(screenInfo.DisplayKey, dynamicType.x, dynamicType.y, dynamicType.x + dynamicType.w, dynamicType.y + dynamicType.h);
            GobalData.MainForm.programSaved = false;
        }

        /// <summary>
        /// 加入资源
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnOpenFile(object sender, EventArgs e)
        {
            // Updated for each file processed, so the error message names the file being handled
            // when the exception occurred.
            string fileName = "";
            try
            {
                //插入多媒体判断最大限制
                if (dynamicNode.Obj.Items.Count >= 10)
                {
                    // The limit number is appended after the translated text, with no separator.
                    MessageBox.Show(GobalData.allcatalog.GetString("Maximum number of support") + 10);
                    return;
                }
                // Shown each time the button is pressed, before the file dialog opens.
                MessageBox.Show(this, GobalData.allcatalog.GetString("Text files only support UTF-8 encoding!"), GobalData.allcatalog.GetString("Prompt"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                string[] sFileNames = new string[] { };
                OpenFileDialog openFileDialog = new OpenFileDialog();
                // Offers JPEG, PNG, BMP and text files in one filter. Several files can be picked
                // at once.
                openFileDialog.Filter = "图像文件(*.jpg;*.jpeg;*.png;*.bmp;*.txt)|*.jpg;*.jpeg;*.png;*.bmp;*.txt";
                openFileDialog.Multiselect = true;
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // Every picked file is processed in dialog order, and each becomes one new
                    // item.
                    sFileNames = openFileDialog.FileNames;
                    // A pick of 10 or more files is refused, and so is a pick that would take the
                    // area past 10 items. For example, 7 items plus 4 files makes 11, so nothing
                    // is added.
                    if (sFileNames.Length >= 10 || dynamicNode.Obj.Items.Count + sFileNames.Length > 10)
                    {
                        MessageBox.Show(GobalData.allcatalog.GetString("Maximum number of support") + 10);
                        return;
                    }

                    // Set once the user accepts a large picture, so later large files in the same
                    // pick are added without another question.
                    bool is_large = false;
                    for (int j = 0; j < sFileNames.Length; j++)
                    {
                        // Raised for each file, because the speed list and the combo index are
                        // reset below.
                        updating = true;
                        DynamicUnitType put = new DynamicUnitType();
                        // The GUID is the item's identity everywhere: the device file name, the
                        // thumbnail cache name and tile matching in OnSelectedChange.
                        put.unique_identifier = GlobalHelper.OnCreateGuid();
                        var extension = Path.GetExtension(openFileDialog.FileNames[j]);
                        // The file name on the device is built from the GUID, so two files with
                        // the same name never collide.
                        put.file = "/share/" + put.unique_identifier + extension;
                        put.file_path = openFileDialog.FileNames[j];
                        put.link = 1;
                        // Order is 1-based and equals the position the item will have after the
                        // Add below. For example, the third item gets order 3.
                        put.order = dynamicType.Items.Count() + 1;
                        // Stay time and effect come from the controls as they stand, so a new item
                        // inherits the settings currently shown.
                        put.stay_time = (int)numUpDownStayTime.Value;
                        put.display_effects = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(cmbDisplayEffects.SelectedItem.ToString());
                        put.alignment_h = "0";
                        put.alignment_v = "0";
                        put.content = "";
                        // When nothing is selected, the defaults are the literal font name,
                        // regular style, size 12, red text and a black background.
                        put.font = selectedUnitType != null ? selectedUnitType.font : "宋体";
                        put.font_bold = selectedUnitType != null ? selectedUnitType.font_bold : 0;
                        put.font_color = selectedUnitType != null ? selectedUnitType.font_color : GlobalHelper.OnConvertColorToString(Color.Red);
                        // A transparent background is stored as the all-zero colour string.
                        // Otherwise the colour of the current item is used, or black.
                        put.bg_color = checkBoxBackground.Checked ? "0x00000000" : (selectedUnitType != null ? selectedUnitType.bg_color : GlobalHelper.OnConvertColorToString(Color.Black));
                        put.font_italic = selectedUnitType != null ? selectedUnitType.font_italic : 0;
                        put.font_size = selectedUnitType != null ? selectedUnitType.font_size : 12;
                        put.font_underline = selectedUnitType != null ? selectedUnitType.font_underline : 0;
                        put.gif_flag = "0";
                        put.rotation_mode = 0;
                        put.scale_mode = 1;
                        put.unit_type = "0";
                        put.volume = 50;
                        fileName = put.file_path;
                        // Converts the check box state to the 0/1 flag stored on the item.
                        put.bg_transparency = FormPublicMethod.OnConvertBoolToInt32(checkBoxBackground.Checked);
                        put.display_speed = this.cmbDisplaySpeed.SelectedIndex + 1;
                        // Adding a file resets the speed list to match the effect in the same way
                        // as the effect handler. put.display_speed is stored again after this
                        // reset.
                        if ((screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second && put.display_effects >= 3 && put.display_effects <= 6) || (put.display_effects >= 44 && put.display_effects <= 47))
                        {
                            InitDisplaySpeed(4);
                            this.cmbDisplaySpeed.SelectedIndex = 1;
                            cmbDisplayEffects.Enabled = true;
                            numUpDownStayTime.Enabled = true;
                        }
                        else
                        {
                            InitDisplaySpeed();
                            this.cmbDisplaySpeed.SelectedIndex = 15;
                            cmbDisplayEffects.Enabled = true;
                            numUpDownStayTime.Enabled = true;
                        }
                        put.display_speed = this.cmbDisplaySpeed.SelectedIndex + 1;
                        // Receives the value returned by the native add call.
                        int speedNum = 0;
                        // Value sent to the device: the 1-based level, or 14 to 17 for levels 1 to
                        // 4 of effects 3 to 6 and 44 to 47. With a 16-level list at index 15 the
                        // level is 16 and is sent unchanged.
                        int tempDisplaySpeed = this.cmbDisplaySpeed.SelectedIndex + 1;
                        if ((put.display_effects >= 3 && put.display_effects <= 6) || (put.display_effects >= 44 && put.display_effects <= 47))
                        {
                            if (put.display_speed == 1)
                            {
                                tempDisplaySpeed = 14;
                            }
                            else if (put.display_speed == 2)
                            {
                                tempDisplaySpeed = 15;
                            }
                            else if (put.display_speed == 3)
                            {
                                tempDisplaySpeed = 16;
                            }
                            else if (put.display_speed == 4)
                            {
                                tempDisplaySpeed = 17;
                            }
                        }
                        // Text items go through the native text path with a marshalled struct; all
                        // other files go through the picture path.
                        if (extension.Equals(".txt"))
                        {
                            textPropertyBtn.Enabled = true;
                            checkBoxBackground.Enabled = true;
                            // Built from the new item's font, colour and alignment settings and
                            // kept in dynamicArea.
                            dynamicArea = UtiltsHelper.OnCreateDynamicTextStruct(put);
                            // The text struct is copied into unmanaged memory for the native call,
                            // and that memory is freed right after the call returns.
                            int dynamicSize = Marshal.SizeOf(typeof(LedAreaInfo.PlainTxtData));
                            IntPtr dynamicData = Marshal.AllocHGlobal(dynamicSize);
                            Marshal.StructureToPtr(dynamicArea, dynamicData, false);
                            // The text item is added under the program and area identifiers, with
                            // the mapped speed and the background flag.
                            speedNum = LedScreen.AddDynamicTextItem(screenInfo.DisplayKey, pin.Obj.unique_identifier, dynamicNode.Obj.unique_identifier, put.file_path, dynamicData, put.display_effects, tempDisplaySpeed, put.stay_time, put.bg_transparency);
                            Marshal.FreeHGlobal(dynamicData);
                        }
                        else
                        {
                            textPropertyBtn.Enabled = false;
                            checkBoxBackground.Enabled = false;
                            // Loaded only to read the picture's dimensions for the size check
                            // below.
                            Image imgTest = Image.FromFile(put.file_path);
                            // 8294400 pixels is exactly 3840 x 2160, so a 4K image passes without
                            // a prompt. is_large makes the question come up once per batch.
                            // Declining skips only that file.
                            if (imgTest.Width * imgTest.Height > 8294400 && !is_large)
                            {
                                if (MessageBox.Show(this, string.Format(GobalData.allcatalog.GetString("Current picture resolution {0}*{1}, after loading the program may appear carton, continue?"), imgTest.Width, imgTest.Height), GobalData.allcatalog.GetString("Prompt"), MessageBoxButtons.OKCancel) == DialogResult.OK)
                                {
                                    is_large = true;
                                }
                                else
                                {
                                    // The user declined, so the flag is cleared before moving on,
                                    // and no item, tile or device entry is created for this file.
                                    updating = false;
                                    continue;
                                }
                            }
                            if (imgTest != null)
                            {
                                imgTest.Dispose();
                                imgTest = null;
                            }

                            // Pictures are added with the same identifiers and mapped speed,
                            // without a background flag.
                            speedNum = LedScreen.AddPicItem(screenInfo.DisplayKey, pin.Obj.unique_identifier, dynamicNode.Obj.unique_identifier, put.file_path, put.display_effects, tempDisplaySpeed, put.stay_time);
                        }
                        // The tree node wraps the same DynamicUnitType object, so edits made
                        // through either one are seen by both.
                        DynamicUnitNode dynamicUnitNode = new DynamicUnitNode(put);
                        dynamicUnitNode.Parent = this.dynamicNode;
                        // The tree children and Items are appended together, so both lists stay
                        // index-aligned with the tiles.
                        this.dynamicNode.Children.Add(dynamicUnitNode);
                        // The new item becomes the font source for the next file in the same pick.
                        this.selectedUnitType = put;
                        dynamicType.Items.Add(put);
                        // True resets the panel's vertical scroll to 0 before the tile is placed.
                        OnAddDisplayControl(put, true);
                        // The new item becomes the selection both here and on the device.
                        selectedIndex = dynamicType.Items.Count - 1;

                        LedScreen.SetFocusItem(screenInfo.DisplayKey, selectedIndex);
                        updating = false;
                        GobalData.MainForm.programSaved = false;
                        // Enabled here because the area now has at least one item.
                        startDynamicBtn.Enabled = true;
                        stopButton.Enabled = true;
                        label4.Enabled = true;
                        numericUpDownUpdateTime.Enabled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnOpenFile >> ERROR>{0:s}", ex.Message);
                updating = false;
                // Any exception after a file was picked is reported as an oversized picture,
                // naming the last file that was read.
                if (!string.IsNullOrEmpty(fileName))
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("Picture is too big! Please convert! Path: ") + fileName);
                }
            }
        }

        /// <summary>
        /// Removes the selected item from the tree, the model and LedScreen at the same index, then
        /// rebuilds the tiles so their TableOrder values follow the new positions.
        /// </summary>
        private void OnDeleteClick(object sender, EventArgs e)
        {
            try
            {
                // The guard is only reached with a negative index; an empty list still passes it,
                // and RemoveAt then throws into the catch.
                if (selectedIndex < 0)
                {
                    return;
                }
                // Held while the tiles are rebuilt so that no handler writes back during the
                // rebuild.
                updating = true;

                // The tree child and the model item are removed at the same index, which keeps
                // both lists aligned.
                dynamicNode.Children.RemoveAt(selectedIndex);
                dynamicType.Items.RemoveAt(selectedIndex);
                // Takes no index: the device removes its current focus item, which SetFocusItem
                // set when this item was selected or added.
                LedScreen.RemoveActiveItem(screenInfo.DisplayKey);
                // The selection moves to the previous item and stops at 0.
                selectedIndex--;
                if (selectedIndex < 0)
                {
                    selectedIndex = 0;
                }
                // Renumbers order to 1..n, which OnAddDisplayControl uses to place each tile. For
                // example, deleting the second of three items turns orders 1, 3 into 1, 2.
                OnRefreshOrder();

                //清空资源列表
                foreach (PreviewTableUserControl ptuc in pictruePanel.Controls.Cast<Control>().ToList())
                {
                    // The tiles are rebuilt from scratch so that each TableOrder equals its item's
                    // new index.
                    ptuc.Dispose();
                }
                pictruePanel.Controls.Clear();

                // Rebuilt tiles get no cached image and all start unchecked.
                foreach (DynamicUnitType put in dynamicType.Items)
                {
                    OnAddDisplayControl(put);
                }
                // The flag is cleared before the empty-area check, and each path clears it again
                // before leaving.
                updating = false;
                GobalData.MainForm.programSaved = false;

                // When the area is empty, the service controls are disabled and no focus item is
                // sent.
                if (dynamicType.Items.Count == 0)
                {
                    startDynamicBtn.Enabled = false;
                    stopButton.Enabled = false;
                    label4.Enabled = false;
                    numericUpDownUpdateTime.Enabled = false;
                    // With the area empty, the name is sent to the device instead of a focus
                    // index.
                    LedScreen.SetObjName(screenInfo.DisplayKey, dynamicType.name);
                    updating = false;
                    return;
                }
                LedScreen.SetFocusItem(screenInfo.DisplayKey, selectedIndex);
                updating = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnDeleteClick >> ERROR>{0:s}", ex.Message);
                updating = false;
            }
        }

        /// <summary>
        /// Swaps the selected item with the next one and rebuilds the tiles.
        /// </summary>
        private void OnBtnDown(object sender, EventArgs e)
        {
            // The Up and Down buttons are created with Visible false, so these handlers run only
            // after the buttons are made visible.
            updating = true;
            if (selectedIndex > 0)
            {
                // Swaps the model items so that the selected item moves one place toward the end.
                DynamicUnitType item = dynamicType.Items[selectedIndex];
                dynamicType.Items[selectedIndex] = dynamicType.Items[selectedIndex + 1];
                dynamicType.Items[selectedIndex + 1] = item;
                // The tree children are swapped in the same way, so they stay index-aligned with
                // Items.
                var itemNode = dynamicNode.Children[selectedIndex];
                dynamicNode.Children[selectedIndex] = dynamicNode.Children[selectedIndex + 1];
                dynamicNode.Children[selectedIndex + 1] = itemNode;
                GobalData.MainForm.programSaved = false;

                // The device moves its focus item; no index is passed.
                LedScreen.PushItemDown(screenInfo.DisplayKey);
            }
            // Orders are renumbered after the swap so the rebuilt tiles follow the new sequence.
            OnRefreshOrder();

            //清空资源列表
            foreach (PreviewTableUserControl ptuc in pictruePanel.Controls.Cast<Control>().ToList())
            {
                ptuc.Dispose();
            }
            pictruePanel.Controls.Clear();
            foreach (DynamicUnitType put in dynamicType.Items)
            {
                OnAddDisplayControl(put);
            }
            updating = false;
        }

        /// <summary>
        /// Swaps the selected item with the previous one and rebuilds the tiles. Index 0 is left
        /// unchanged.
        /// </summary>
        private void OnBtnUpClick(object sender, EventArgs e)
        {
            // Raised while the lists are swapped and the tiles rebuilt; cleared at the end.
            updating = true;
            if (selectedIndex > 0)
            {
                // Example: with selectedIndex 2, items 2 and 1 trade places. selectedIndex itself
                // is not changed, so it now points at the item that moved down.
                DynamicUnitType item = dynamicType.Items[selectedIndex];
                dynamicType.Items[selectedIndex] = dynamicType.Items[selectedIndex - 1];
                dynamicType.Items[selectedIndex - 1] = item;
                var itemNode = dynamicNode.Children[selectedIndex];
                dynamicNode.Children[selectedIndex] = dynamicNode.Children[selectedIndex - 1];
                dynamicNode.Children[selectedIndex - 1] = itemNode;
                GobalData.MainForm.programSaved = false;

                LedScreen.PushItemDown(screenInfo.DisplayKey);
            }
            // Renumbering and rebuilding run even when nothing was swapped, so pressing Up on the
            // first item still rebuilds the tiles.
            OnRefreshOrder();

            //清空资源列表
            foreach (PreviewTableUserControl ptuc in pictruePanel.Controls.Cast<Control>().ToList())
            {
                ptuc.Dispose();
            }
            pictruePanel.Controls.Clear();
            foreach (DynamicUnitType put in dynamicType.Items)
            {
                OnAddDisplayControl(put);
            }
            updating = false;
        }

        /// <summary>
        /// Copies the effect, speed, pixel speed and stay time of the selected item onto every item
        /// after it, then applies them on the device. Items after it that are .gif files keep their
        /// own settings.
        /// </summary>
        private void OnSetting(object sender, EventArgs e)
        {
            // With no items, nothing happens and no question is asked.
            if (dynamicType.Items.Count > 0)
            {
                // The user must confirm with Yes; any other answer leaves all items unchanged.
                if (MessageBox.Show(GobalData.allcatalog.GetString("Confirm to set the following file as current state!"), GobalData.allcatalog.GetString("Prompt"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    try
                    {
                        // Uses the current selection as the template for all later items.
                        var index = selectedIndex;
                        // When the last item is selected there is nothing after it, so the method
                        // returns.
                        if (index + 1 == dynamicType.Items.Count)
                        {
                            return;
                        }
                        // The template item keeps its own values; only items with a higher index
                        // change.
                        var tempSelectedItem = dynamicType.Items[index];
                        // Example: with five items and index 1, items 2, 3 and 4 receive the
                        // values of item 1.
                        for (int i = index + 1; i < dynamicType.Items.Count; i++)
                        {
                            var item = dynamicType.Items[i];
                            var tmpExtension = Path.GetExtension(item.file_path);
                            // The extension comparison is case-sensitive, so only lower-case
                            // ".gif" files are skipped.
                            if (tmpExtension.Equals(".gif"))
                            {
                                continue;
                            }
                            // Effect, speed, pixel speed and stay time are copied. Font, colours
                            // and transparency are left as they are.
                            item.display_effects = tempSelectedItem.display_effects;
                            item.display_speed = tempSelectedItem.display_speed;
                            // pixel_speed is copied in the model, but it is not part of the
                            // ChangeAllEffect call below.
                            item.pixel_speed = tempSelectedItem.pixel_speed;
                            item.stay_time = tempSelectedItem.stay_time;
                        }

                        if (screenInfo.Obj.potocol_version != (int)Protocol_G2.Protocol_Second)
                        {
                            // As in the other handlers, protocols other than 2 take the speed with
                            // an offset of 15.
                            LedScreen.ChangeAllEffect(screenInfo.DisplayKey, tempSelectedItem.display_effects, 15 + tempSelectedItem.display_speed, tempSelectedItem.stay_time);
                        }
                        else
                        {
                            int curSpeed = tempSelectedItem.display_speed;
                            if ((tempSelectedItem.display_effects >= 3 && tempSelectedItem.display_effects <= 6) || (tempSelectedItem.display_effects >= 44 && tempSelectedItem.display_effects <= 47))
                            {
                                // Same mapping as the other handlers written as an offset: level 2
                                // plus 13 is 15, level 4 is 17.
                                if (curSpeed >= 1 && curSpeed <= 4)
                                {
                                    curSpeed = curSpeed + 13;
                                }
                            }
                            // One call sends the template's effect, speed and stay time for the
                            // device to apply in bulk.
                            LedScreen.ChangeAllEffect(screenInfo.DisplayKey, tempSelectedItem.display_effects, curSpeed, tempSelectedItem.stay_time);
                        }
                    }
                    catch (Exception ex)
                    {
                        logger.ErrorFormat("OnSetting >> ERROR>{0:s}", ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// 是否背景透明
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBackgroundTransparentCheckedChange(object sender, EventArgs e)
        {
            try
            {
                // Raised by Config and OnSelectedChange while they set Checked from an item, so
                // only user clicks get past here.
                if (updating)
                {
                    return;
                }
                // Starts true and stays true unless the stored flag already matches the check box.
                bool needChange = true;
                if (dynamicType.Items.Count > 0 && !updating)
                {
                    updating = true;
                    // Reads the selected item; its old effect is kept so that leaving the 44 to 47
                    // range can restore a stay time of 5.
                    DynamicUnitType put = dynamicType.Items[selectedIndex];
                    var srcDisplayEffects = put.display_effects;
                    // needChange is false when the check box already matches the model. The
                    // transparency is still pushed to the device, but the effects are left alone.
                    if (put.bg_transparency == 1 && checkBoxBackground.Checked)
                    {
                        needChange = false;
                    }
                    else if (put.bg_transparency == 0 && !checkBoxBackground.Checked)
                    {
                        needChange = false;
                    }
                    // The item's stored flag always follows the check box, even when needChange is
                    // false.
                    if (checkBoxBackground.Checked)
                    {
                        put.bg_transparency = 1;
                    }
                    else
                    {
                        // Unchecking stores 0 and guarantees a background colour for the text.
                        put.bg_transparency = 0;
                        // Turning transparency off needs a background colour, so black is used
                        // when none is stored.
                        put.bg_color = string.IsNullOrEmpty(put.bg_color) ? GlobalHelper.OnConvertColorToString(Color.Black) : put.bg_color;
                    }

                    // The effect list is rebuilt for the new transparency, and that resets the
                    // selection to its first entry.
                    InitDisplayEffects(checkBoxBackground.Checked ? false : true, screenInfo.Obj.device_type);
                    // Sends the new flag to the device on both paths, whether or not the effects
                    // change.
                    LedScreen.ChangeTxtTransparent(screenInfo.DisplayKey, put.bg_transparency);
                    if (needChange)
                    {
                        // After the rebuild the combo holds its first entry, so this is the effect
                        // applied below.
                        var displayEffect = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(cmbDisplayEffects.SelectedItem.ToString());
                        if (displayEffect >= 44 && displayEffect <= 47)
                        {
                            numUpDownStayTime.Value = 0;
                        }
                        else
                        {
                            if (srcDisplayEffects >= 44 && srcDisplayEffects <= 47)
                            {
                                numUpDownStayTime.Value = 5;
                            }
                            else
                            {
                                numUpDownStayTime.Value = put.stay_time;
                            }
                        }

                        // The speed is reset in the same way as in OnEffectsSelectedChange: level
                        // 2 or level 16 on protocol 2, and level 1 elsewhere.
                        if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                        {
                            if ((displayEffect >= 3 && displayEffect <= 6) || (displayEffect >= 44 && displayEffect <= 47))
                            {
                                InitDisplaySpeed(4);
                                this.cmbDisplaySpeed.SelectedIndex = 1;
                            }
                            else
                            {
                                InitDisplaySpeed();
                                this.cmbDisplaySpeed.SelectedIndex = 15;
                            }

                        }
                        else
                        {
                            InitDisplaySpeed();
                            this.cmbDisplaySpeed.SelectedIndex = 0;
                        }


                        // All items are changed here, not only the selected one.
                        foreach (DynamicUnitType unit in dynamicNode.Obj.Items)
                        {
                            // Every item in the area gets the first effect of the new list,
                            // together with the stay time and speed now shown in the controls.
                            unit.display_effects = displayEffect;
                            unit.stay_time = (int)numUpDownStayTime.Value;
                            unit.display_speed = this.cmbDisplaySpeed.SelectedIndex + 1;
                        }
                        LedScreen.ChangePicMode(screenInfo.DisplayKey, displayEffect);
                    }
                }
                updating = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBackgroundTransparentCheckedChange >> ERROR>{0:s}", ex.Message);
                updating = false;
            }
        }

        /// <summary>
        /// 名称发生改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnNameTextChange(object sender, EventArgs e)
        {
            if (updating)
            {
                return;
            }
            // An empty box leaves the previous name in the model, the tree and on the device.
            if (string.IsNullOrEmpty(txtBoxName.Text))
            {
                return;
            }
            // The model, the program tree and the device receive the same name, in this order.
            dynamicType.name = txtBoxName.Text;
            // Renames whichever node is currently selected in the program tree.
            GobalData.MainForm.LeftView.treePanelView.programTreeView.SelectedNode.Text = dynamicType.name;
            // The device gets the name immediately. The unsaved flag is not set in this handler.
            LedScreen.SetObjName(screenInfo.DisplayKey, dynamicType.name);
        }

        /// <summary>
        /// Adds one 120 x 80 preview tile for an item. The tile is placed by its 1-based order,
        /// with a 6 px gap. Its Tag holds the item and its TableOrder holds the index it will have
        /// in the panel.
        /// </summary>
        private void OnAddDisplayControl(DynamicUnitType vut, bool isAddRestScroll = false, Image img = null)
        {
            try
            {
                // Each tile is created at 120 x 80, and the layout math below uses its Width and
                // Height.
                PreviewTableUserControl otuc = new PreviewTableUserControl(120, 80);
                //根据父级面板的宽度,和索引,求横向和纵向坐标
                int tempLeft = vut.order == 1 ? 0 : (vut.order - 1) * otuc.Width + 6 * (vut.order - 1);
                int tempTop = 0;
                // When a tile would overflow, the row count comes from the panel width divided by
                // the tile width; with a 377 px panel that is 3 tiles per row. The tile goes to
                // row Count / 3 with 6 px gaps.
                if (tempLeft + otuc.Width > pictruePanel.Width)
                {
                    // Example with the 377 px panel: order 4 would start at 378, and 378 + 120 >
                    // 377, so maxH is 377 / 120 = 3.
                    int maxH = pictruePanel.Width / otuc.Width;
                    int hv = pictruePanel.Controls.Count / maxH;
                    // Continuing the example: three tiles already exist, so hv is 1, order 4 gives
                    // 4 - 1 - 3 = 0 and the tile goes to left 0. Order 5 gives 1 and goes to left
                    // 126.
                    tempLeft = (vut.order - 1 - maxH * hv) <= 0 ? 0 : (vut.order - 1 - maxH * hv) * otuc.Width + 6 * (vut.order - 1 - maxH * hv);
                    // Row hv starts at hv * 86: the second row at 86 and the third at 172.
                    tempTop = hv * otuc.Height + 6 * hv;
                }
                // Used when a single new file is added, so the panel scrolls back to the top
                // before the tile is placed.
                if (isAddRestScroll)
                {
                    pictruePanel.VerticalScroll.Value = 0;
                }
                otuc.Location = new System.Drawing.Point(tempLeft, tempTop);
                // The Tag is the item object itself, which OnSelectedChange reads to compare
                // GUIDs.
                otuc.Tag = vut;
                // The tile posts WM_NOTICE to this control's handle when it is clicked. DefWndProc
                // turns that message into OnSelectedChange.
                otuc.SendMegHandle = Handle;
                otuc.SendMeg = WM_NOTICE;
                // Taken before the Add below, so the first tile gets 0, the second 1, and so on.
                otuc.TableOrder = pictruePanel.Controls.Count;
                // The tile receives the item's file path and the image from Config; other callers
                // pass null.
                otuc.OnDisplayDynamic(vut.file_path, img);
                // New tiles start unchecked; Config marks the first tile checked afterwards.
                otuc.OnDisableCheckState(false);
                pictruePanel.Controls.Add(otuc);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnAddDisplayControl >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Sends the rebuilt text struct of the selected item to LedScreen. Items that are not .txt
        /// are ignored.
        /// </summary>
        private void OnUpdateDynamicDisplay()
        {
            try
            {
                // Uses selectedIndex, so it must point at an existing item; otherwise the indexer
                // throws and the catch logs the error.
                var dynamicUnitType = dynamicType.Items[selectedIndex];
                var extension = Path.GetExtension(dynamicUnitType.file_path);
                // Only text items are rebuilt and sent. For picture items the method does nothing.
                if (extension == ".txt")
                {
                    dynamicArea = UtiltsHelper.OnCreateDynamicTextStruct(dynamicUnitType);
                    // The unmanaged block is sized for one struct, filled by StructureToPtr, and
                    // freed after the call below.
                    int dynamicSize = Marshal.SizeOf(typeof(LedAreaInfo.PlainTxtData));
                    IntPtr dynamicData = Marshal.AllocHGlobal(dynamicSize);
                    Marshal.StructureToPtr(dynamicArea, dynamicData, false);
                    // Sends the text settings of the selected item to the device.
                    LedScreen.ChangePlainTx(screenInfo.DisplayKey, dynamicData);
                    Marshal.FreeHGlobal(dynamicData);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnUpdateDynamicDisplay >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 启动更新动态显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnStartUpdateDynamic(object sender, EventArgs e)
        {
            try
            {
                // Each step of the start sequence is logged so that a failed start can be traced.
                logger.Info("OnStartUpdateDynamic begin");
                // Password handling: "guest" is the default. For devices in this range that use a
                // password, a remembered password is taken for the seq_id, or the user is asked
                // for one. Closing the dialog aborts the start.
                GobalData.communicationPwd = "guest";
                if (screenInfo.Obj.van_user.Equals("pwd") && screenInfo.Obj.device_type >= 8280 && screenInfo.Obj.device_type <= 42768)//8280、8536都要输入密码下载节目
                {
                    // Receives a remembered password when seq_id is found in the dictionary.
                    string pwd = "";
                    // A remembered password is used without asking, keyed by the screen's seq_id.
                    if (GobalData.RememberCommunicationPwds.TryGetValue(screenInfo.Obj.seq_id, out pwd))
                    {
                        GobalData.communicationPwd = pwd;
                    }
                    else
                    {
                        // Configured with the screen's seq_id. The dialog is modal, so the method
                        // waits for it to close.
                        PasswordCommunicationForm passwordForm = new PasswordCommunicationForm();
                        passwordForm.Icon = GobalData.MainForm.Icon;
                        passwordForm.Config(screenInfo.Obj.seq_id, true);
                        passwordForm.ShowDialog();
                        // A false value means the dialog closed without being confirmed; the start
                        // is then dropped and nothing is written.
                        if (!passwordForm.m_bModalClose)
                        {
                            return;
                        }
                    }
                }

                // Writes the main settings file before the copy for the service is built.
                GobalData.MainForm.OnSaveConfigSettingsXmlDoc();
                // Collection handed to WriteToFile; it holds the single cloned root built below.
                ObservableCollection<AbstractTreeNode> ots = new ObservableCollection<AbstractTreeNode>();
                // A clone of the root is used, so clearing its children and adding the screen
                // below never touches the live tree.
                RootGroupNode rootGroup = (RootGroupNode)GobalData.ScreenNodes[0].Clone();
                rootGroup.Children.Clear();
                rootGroup.Obj.Items.Clear();
                // If the Dynamic folder is missing, the whole tree is created: the Dynamic folder,
                // the screen folder and its program-list and resource subfolders.
                if (!Directory.Exists(GobalData.ProjectPath + GobalData.DynamicProjectPath))
                {
                    Directory.CreateDirectory(GobalData.ProjectPath + GobalData.DynamicProjectPath);
                    Directory.CreateDirectory(GobalData.ProjectPath + GobalData.DynamicProjectPath + screenInfo.Obj.unique_identifier);
                    Directory.CreateDirectory(GobalData.ProjectPath + GobalData.DynamicProjectPath + screenInfo.Obj.unique_identifier + "\\" + GobalData.DynamicProgramListPath);
                    Directory.CreateDirectory(GobalData.ProjectPath + GobalData.DynamicProjectPath + screenInfo.Obj.unique_identifier + "\\" + GobalData.DynamicResourcePath);
                }
                else if (!Directory.Exists(GobalData.ProjectPath + GobalData.DynamicProjectPath + screenInfo.Obj.unique_identifier))
                {
                    // If the Dynamic folder exists but this screen's folder does not, only the
                    // screen folder and its two subfolders are created. When both exist nothing is
                    // created.
                    Directory.CreateDirectory(GobalData.ProjectPath + GobalData.DynamicProjectPath + screenInfo.Obj.unique_identifier);
                    Directory.CreateDirectory(GobalData.ProjectPath + GobalData.DynamicProjectPath + screenInfo.Obj.unique_identifier + "\\" + GobalData.DynamicProgramListPath);
                    Directory.CreateDirectory(GobalData.ProjectPath + GobalData.DynamicProjectPath + screenInfo.Obj.unique_identifier + "\\" + GobalData.DynamicResourcePath);
                }

                // The screen and its parent group are cloned, so the path rewrites below change
                // only the copies written for the service.
                ScreenNode sci = (ScreenNode)screenInfo.Clone();
                // The cloned group is emptied so it ends up holding only this screen.
                GroupNode gi = (GroupNode)screenInfo.Parent.Clone();
                gi.Children.Clear();
                gi.Obj.Items.Clear();
                // Paths are pointed from the loaded project name to "Dynamic", and resource paths
                // are reduced to file names. The service then resolves them inside the copied
                // folder.
                sci.Obj.scan_path = sci.Obj.scan_path.Replace(GobalData.LoadProjectName, "Dynamic");
                sci.Obj.receivecard_path = sci.Obj.receivecard_path.Replace(GobalData.LoadProjectName, "Dynamic");

                // Screen items keep only their file names, so the service looks them up inside its
                // own folder.
                foreach (var item in sci.Obj.Items)
                {
                    item.path = Path.GetFileName(item.path);
                }

                //写到节目csg中
                foreach (object obj in sci.Children)
                {
                    if (obj is ProgramInfoNode)
                    {
                        // This local pin is a program under the cloned screen, not the field of
                        // the same name.
                        ProgramInfoNode pin = (ProgramInfoNode)obj;
                        logger.Info("dynamicXml copy file");
                        //find dynac config
                        string srcFile = pin.Obj.path;
                        if (!File.Exists(srcFile))
                        {
                            srcFile = GobalData.appPath + pin.Obj.path;
                            if (!File.Exists(srcFile))
                            {
                                srcFile = GobalData.appPath + GobalData.projectPath + pin.Obj.path;
                                if (!File.Exists(srcFile))
                                {
                                    srcFile = GobalData.appPath + GobalData.projectProgramListPath + pin.Obj.path;
                                }
                            }
                        }
                        // Reached only when the appPath candidates all failed; the ProjectPath
                        // forms are checked next.
                        if (!File.Exists(srcFile))
                        {
                            srcFile = GobalData.ProjectPath + pin.Obj.path;
                            if (!File.Exists(srcFile))
                            {
                                srcFile = GobalData.ProjectPath + GobalData.projectPath + pin.Obj.path;
                            }
                            if (!File.Exists(srcFile))
                            {
                                srcFile = GobalData.ProjectPath + GobalData.projectProgramListPath + pin.Obj.path;
                            }
                        }

                        // The copy overwrites an older file, so restarting the service picks up
                        // the latest program.
                        File.Copy(srcFile, GobalData.ProjectPath + GobalData.DynamicProjectPath + screenInfo.Obj.unique_identifier + "\\" + GobalData.DynamicProgramListPath + Path.GetFileName(pin.Obj.path), true);
                        // The cloned program then refers to its copy by file name only.
                        pin.Obj.path = Path.GetFileName(pin.Obj.path);
                        foreach (object cobj in pin.Children)
                        {
                            if (cobj is DynamicNode)
                            {
                                DynamicNode cdn = (DynamicNode)cobj;
                                // Dynamic areas under the program have their paths pointed at the
                                // Dynamic project in the same way as the screen paths.
                                cdn.Obj.path = cdn.Obj.path.Replace(GobalData.LoadProjectName, "Dynamic");
                            }
                        }
                        logger.Info("dynamicXml copy file end");
                    }
                }
                // The written tree is root, then group, then this screen only, with the screen's
                // programs below it.
                gi.Children.Add(sci);
                rootGroup.Children.Add(gi);

                logger.Info("dynamicXml clone");
                ots.Add(rootGroup);

                // Saved as screen.xml in the screen's folder under the Dynamic project path.
                GobalData.NodeHelpers.WriteToFile(GobalData.ProjectPath + GobalData.DynamicProjectPath + screenInfo.Obj.unique_identifier + "\\screen.xml", ots, Application.StartupPath, false, true);
                logger.Info("dynamicXml WriteToFile ok");

                // The buttons switch before the process is started.
                startDynamicBtn.Visible = false;
                stopButton.Visible = true;
                logger.Info("dynamicXml Process");
                // A new process object is created for each start; only its Id is kept once it has
                // started.
                Process dynamicProcess = new Process();
                // The service executable is taken from the Dynamic folder under the application
                // path.
                dynamicProcess.StartInfo.FileName = GobalData.appPath + "\\Dynamic\\DynamicService.exe";
                // The arguments are separated by semicolons, in this order: interval;screen id;seq
                // id;password. The interval is a decimal with one place, for example "5.0".
                dynamicProcess.StartInfo.Arguments = numericUpDownUpdateTime.Value + ";" + screenInfo.Obj.unique_identifier + ";" + screenInfo.Obj.seq_id + ";" + GobalData.communicationPwd;

                // Start throws if the executable cannot be launched, and the catch then logs the
                // error.
                dynamicProcess.Start();
                // The running flag and process id are stored on the screen node, so Config and
                // Stop see them even after the panel is configured for another area.
                screenInfo.IsStartDynamic = true;
                screenInfo.StartDynmaicProcessID = dynamicProcess.Id;
                logger.Info("dynamicXml Process Start ok");
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnStartUpdateDynamic >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 关闭更新动态显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnStopUpdateDynamic(object sender, EventArgs e)
        {
            try
            {
                // Processes are found by name and then matched on the id stored at start, so
                // services started for other screens are left running.
                Process[] processes = Process.GetProcessesByName("DynamicService");
                for (int i = 0; i < processes.Length; i++)
                {
                    Process plist = processes[i];
                    // Only the process started for this screen is closed.
                    if (plist.Id == screenInfo.StartDynmaicProcessID)
                    {
                        // CloseMainWindow returns false when the process has no main window or the
                        // close message cannot be sent; Kill then ends it.
                        if (!plist.CloseMainWindow())
                        {
                            plist.Kill();
                        }
                    }
                }
                // The buttons and the flag are reset even when no matching process was found.
                startDynamicBtn.Visible = true;
                stopButton.Visible = false;
                screenInfo.IsStartDynamic = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnStopUpdateDynamic >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 是否关联节目
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRelativeProgram(object sender, EventArgs e)
        {
            try
            {
                // Checking ties the area to a program by its z_order and sets run_mode "3";
                // unchecking clears the link and sets run_mode "0".
                if (checkBox1.Checked)
                {
                    // z_order is converted to a string, for example 2 becomes "2".
                    dynamicType.relative_program = dynamicType.z_order.ToString();
                    dynamicType.run_mode = "3";
                }
                else
                {
                    // The relative program is cleared with an empty string, and run_mode goes back
                    // to "0".
                    dynamicType.relative_program = "";
                    dynamicType.run_mode = "0";
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnStopUpdateDynamic >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Selects the item whose GUID a tile sent. The controls are filled with updating set, then
        /// the item's focus, effect and speed are pushed to LedScreen using the same speed mapping
        /// as the other handlers.
        /// </summary>
        private void OnSelectedChange(String csguid)
        {
            try
            {
                // The early exit and the unchecking pass apply only when something is selected and
                // more than one tile exists.
                if (selectedUnitType != null && pictruePanel.Controls.Count > 1)
                {
                    // Clicking the tile that is already selected does nothing.
                    if (selectedUnitType.unique_identifier.Equals(csguid))
                    {
                        return;
                    }
                    // Every tile is marked unchecked before the clicked tile is looked up.
                    foreach (PreviewTableUserControl ptuc in pictruePanel.Controls)
                    {
                        if (!selectedUnitType.unique_identifier.Equals(csguid))
                        {
                            ptuc.OnDisableCheckState(false);
                        }
                    }
                }

                // The tile whose Tag has the sent GUID becomes the selection; every other tile is
                // unchecked in the else branch.
                foreach (PreviewTableUserControl ptuc in pictruePanel.Controls)
                {
                    DynamicUnitType put = (DynamicUnitType)ptuc.Tag;
                    if (put.unique_identifier.Equals(csguid))
                    {
                        // Raised before the check box and the combo boxes are set from the item.
                        updating = true;
                        selectedUnitType = put;
                        // TableOrder is the tile's index in the panel, and it is used as the index
                        // into Items.
                        selectedIndex = ptuc.TableOrder;
                        // Setting Checked raises CheckedChanged, which returns because updating is
                        // true.
                        checkBoxBackground.Checked = selectedUnitType.bg_transparency == 1 ? true : false;
                        InitDisplayEffects(checkBoxBackground.Checked ? false : true, screenInfo.Obj.device_type);

                        // Raised again because InitDisplayEffects cleared the flag on its way out.
                        updating = true;
                        updating = true;
                        // The item is read back through Items at selectedIndex, which is the same
                        // object as the Tag when tiles and Items are aligned.
                        DynamicUnitType tempSelectedItem = dynamicType.Items[selectedIndex];
                        // The effect number is turned into its name and then into the localized
                        // text the combo holds.
                        cmbDisplayEffects.SelectedItem = GobalData.allcatalog.GetString(UtiltsHelper.OnDisplayEffectIndexGetEffectName(tempSelectedItem.display_effects));
                        var tmpExtension = Path.GetExtension(tempSelectedItem.file_path);

                        // Only protocol 2 rebuilds the speed list for the effect. Other protocols
                        // keep the current list, which is the 16-level one built for them
                        // elsewhere.
                        if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                        {
                            textPropertyBtn.Enabled = true;
                            if ((tempSelectedItem.display_effects >= 3 && tempSelectedItem.display_effects <= 6) || (tempSelectedItem.display_effects >= 44 && tempSelectedItem.display_effects <= 47))
                            {
                                InitDisplaySpeed(4);
                            }
                            else
                            {
                                InitDisplaySpeed();
                            }
                            cmbDisplayEffects.Enabled = true;
                            numUpDownStayTime.Enabled = true;
                        }

                        // Only text items can change background transparency or open the text
                        // properties dialog.
                        if (tmpExtension == ".txt")
                        {
                            checkBoxBackground.Enabled = true;
                            textPropertyBtn.Enabled = true;
                        }
                        else
                        {
                            checkBoxBackground.Enabled = false;
                            textPropertyBtn.Enabled = false;
                        }
                        // The speed index is set after the list was rebuilt for the effect,
                        // because a 4-level list only accepts indices 0 to 3.
                        cmbDisplaySpeed.SelectedIndex = tempSelectedItem.display_speed - 1;
                        // Value throws if stay_time is outside 0..128, which sends the method to
                        // its catch.
                        numUpDownStayTime.Value = tempSelectedItem.stay_time;
                        numUpDownStayTime.Enabled = (tempSelectedItem.display_effects < 44 || tempSelectedItem.display_effects > 47);
                        cmbDisplaySpeed.Enabled = (tempSelectedItem.display_effects != 0 && tempSelectedItem.display_effects != 2);
                        // Cleared before the device calls, because those calls do not touch any
                        // control.
                        updating = false;
                        // The device focus follows the selection, so later per-item device calls
                        // act on this item.
                        LedScreen.SetFocusItem(screenInfo.DisplayKey, selectedIndex);
                        LedScreen.ChangePicMode(screenInfo.DisplayKey, tempSelectedItem.display_effects);

                        // Effect and speed of the selected item are sent again, with the same
                        // offset and mapping used in the other handlers.
                        if (screenInfo.Obj.potocol_version != (int)Protocol_G2.Protocol_Second)
                        {
                            LedScreen.ChangePicSpeed(screenInfo.DisplayKey, tempSelectedItem.display_speed + 15);
                        }
                        else
                        {
                            // For example, effect 45 at level 1 is sent as 14; effect 10 at level
                            // 7 is sent as 7.
                            int curSpeed = tempSelectedItem.display_speed;
                            if ((tempSelectedItem.display_effects >= 3 && tempSelectedItem.display_effects <= 6) || (tempSelectedItem.display_effects >= 44 && tempSelectedItem.display_effects <= 47))
                            {
                                if (tempSelectedItem.display_speed == 1)
                                {
                                    curSpeed = 14;
                                }
                                else if (tempSelectedItem.display_speed == 2)
                                {
                                    curSpeed = 15;
                                }
                                else if (tempSelectedItem.display_speed == 3)
                                {
                                    curSpeed = 16;
                                }
                                else if (tempSelectedItem.display_speed == 4)
                                {
                                    curSpeed = 17;
                                }
                            }
                            LedScreen.ChangePicSpeed(screenInfo.DisplayKey, curSpeed);
                        }
                        updating = false;
                    }
                    else
                    {
                        // Tiles that do not match are unchecked, so at most the clicked tile keeps
                        // its check.
                        ptuc.OnDisableCheckState(false);
                    }
                }
            }
            catch (Exception ex)
            {
                updating = false;
                logger.ErrorFormat("OnSelectedChange >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Handles the tile notification. LParam points to an ANSI string that holds the item's
        /// unique_identifier. Other messages go to the default handling.
        /// </summary>
        protected override void DefWndProc(ref Message m)
        {
            // Control.WndProc passes messages it does not handle to DefWndProc, so the posted tile
            // notice arrives here.
            switch (m.Msg)
            {
                case WM_NOTICE:
                    // Read as an ANSI string from the pointer in LParam. A zero pointer gives
                    // null, which matches no tile and leaves every tile unchecked.
                    String csguid = Marshal.PtrToStringAnsi(m.LParam);
                    OnSelectedChange(csguid);
                    // Returns without calling the base, so the custom message does not reach
                    // default processing.
                    return;
            }
            // Every other message goes to the default handling unchanged.
            base.DefWndProc(ref m);
        }

        /// <summary>
        /// 重置索引
        /// </summary>
        private void OnRefreshOrder()
        {
            try
            {
                // Only the order fields change; the tiles are rebuilt by the caller afterwards.
                for (int i = 0; i < dynamicType.Items.Count; i++)
                {
                    DynamicUnitType put = dynamicType.Items[i];
                    // Example: after a swap of the first two items, the items at indices 0 and 1
                    // get orders 1 and 2 again.
                    put.order = i + 1;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnRefreshOrder >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 初始化支持的特效
        /// </summary>
        public void InitDisplayEffects(bool isAll, int deviceType)
        {
            try
            {
                // Raised while the list is rebuilt, and cleared unconditionally at the end, so
                // callers that need it afterwards must raise it again.
                updating = true;
                // Clearing also drops the current selection; the first entry is selected at the
                // end.
                cmbDisplayEffects.Items.Clear();
                string text = "";
                // Holds the key of the current entry, which the width-based filters test.
                int tmpEffectidx = 0;
                // In this device range, device types 8280 and 8536 get every effect. Other devices
                // drop some effects on screens wider than 2048 px and keep only a small set above
                // 4096 px.
                if (deviceType >= 8280 && deviceType <= 42768)
                {
                    // isAll is true when the background is not transparent; callers pass the
                    // negated check box state.
                    if (isAll)
                    {
                        //工控机和8536对于2.4M的卡支持所有特效。
                        if (deviceType == 8280 || deviceType == 8536)
                        {
                            // Adds every entry of GobalData.DisplayEffects in the dictionary's own
                            // order.
                            foreach (var tmpDisplayEffects in GobalData.DisplayEffects)
                            {
                                var item = tmpDisplayEffects;
                                tmpEffectidx = item.Key;
                                text = GobalData.allcatalog.GetString(item.Value);
                                cmbDisplayEffects.Items.Add(text);
                            }
                        }
                        else if (screenInfo.Obj.w > 2048 && screenInfo.Obj.w <= 4096)
                        {
                            // The width tests read screenInfo, so Config must have set it before
                            // this method is called for these devices.
                            foreach (var tmpDisplayEffects in GobalData.DisplayEffects)
                            {
                                var item = tmpDisplayEffects;
                                tmpEffectidx = item.Key;
                                // Seven effects are skipped here; every other entry is added.
                                if (tmpEffectidx == 1 || tmpEffectidx == 35 || tmpEffectidx == 41 || tmpEffectidx == 129
                                    || tmpEffectidx == 130 || tmpEffectidx == 131 || tmpEffectidx == 151)
                                {
                                    continue;
                                }
                                text = GobalData.allcatalog.GetString(item.Value);
                                cmbDisplayEffects.Items.Add(text);
                            }
                        }
                        else if (screenInfo.Obj.w > 4096)
                        {
                            // Above 4096 px only effects 0, 2 to 6, 44 to 47, 10001 and 10002 are
                            // offered.
                            foreach (var tmpDisplayEffects in GobalData.DisplayEffects)
                            {
                                var item = tmpDisplayEffects;
                                tmpEffectidx = item.Key;
                                // The same set is used for transparent backgrounds outside this
                                // device range.
                                if (tmpEffectidx == 0 || (tmpEffectidx >= 2 && tmpEffectidx <= 6) || (tmpEffectidx >= 44 && tmpEffectidx <= 47)
                                    || tmpEffectidx == 10001 || tmpEffectidx == 10002)
                                {
                                    text = GobalData.allcatalog.GetString(item.Value);
                                    cmbDisplayEffects.Items.Add(text);
                                }
                            }
                        }
                        else
                        {
                            // Screens up to 2048 px wide keep every effect.
                            foreach (var tmpDisplayEffects in GobalData.DisplayEffects)
                            {
                                var item = tmpDisplayEffects;
                                tmpEffectidx = item.Key;
                                text = GobalData.allcatalog.GetString(item.Value);
                                cmbDisplayEffects.Items.Add(text);

                            }
                        }
                    }
                    else
                    {
                        // With transparency on, only this subset is offered. In this device range
                        // the subset also includes 10000.
                        foreach (var tmpDisplayEffects in GobalData.DisplayEffects)
                        {
                            var item = tmpDisplayEffects;
                            tmpEffectidx = item.Key;
                            // The transparent subset in this device range is the same as the
                            // wide-screen set plus 10000.
                            if (tmpEffectidx == 0 || tmpEffectidx == 10000 || (tmpEffectidx >= 2 && tmpEffectidx <= 6) || (tmpEffectidx >= 44 && tmpEffectidx <= 47) || tmpEffectidx == 10001 || tmpEffectidx == 10002)
                            {
                                text = GobalData.allcatalog.GetString(item.Value);
                                cmbDisplayEffects.Items.Add(text);
                            }
                        }
                    }
                }
                else
                {
                    // Outside the device range, screen width plays no part in the filtering.
                    foreach (var tmpDisplayEffects in GobalData.DisplayEffects)
                    {
                        var item = tmpDisplayEffects;
                        tmpEffectidx = item.Key;
                        // isAll adds every entry; otherwise only the transparent subset below is
                        // added.
                        if (isAll)
                        {
                            text = GobalData.allcatalog.GetString(item.Value);
                            cmbDisplayEffects.Items.Add(text);
                        }
                        else if (tmpEffectidx == 0 || (tmpEffectidx >= 2 && tmpEffectidx <= 6) || (tmpEffectidx >= 44 && tmpEffectidx <= 47) || tmpEffectidx == 10001 || tmpEffectidx == 10002)
                        {
                            text = GobalData.allcatalog.GetString(item.Value);
                            cmbDisplayEffects.Items.Add(text);
                        }
                    }
                }
                // An empty list leaves nothing selected, and the stay and speed controls keep
                // their enabled state.
                if (cmbDisplayEffects.Items.Count > 0)
                {
                    // Selecting the first entry raises SelectedIndexChanged, which returns because
                    // updating is true.
                    cmbDisplayEffects.SelectedIndex = 0;
                    // The enabled state of the stay-time and speed controls follows the selected
                    // first effect, using the same ranges as the handlers.
                    int curEffectIndex = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(cmbDisplayEffects.SelectedItem.ToString());
                    numUpDownStayTime.Enabled = (curEffectIndex < 44 || curEffectIndex > 47);
                    cmbDisplaySpeed.Enabled = (curEffectIndex != 0 && curEffectIndex != 2);
                }
                // Cleared whatever the caller's state was.
                updating = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("InitDisplayEffects >> ERROR>{0:s}", ex.Message);
                updating = false;
            }
        }

        /// <summary>
        /// 初始化速度
        /// </summary>
        public void InitDisplaySpeed(int speedLevel = 16)
        {
            // Does not change updating, so the speed handler stays silent only if the caller has
            // already raised the flag.
            this.cmbDisplaySpeed.Items.Clear();
            // Items are the integers 1..speedLevel, so SelectedIndex i always means speed i + 1.
            for (var i = 1; i <= speedLevel; i++)
            {
                this.cmbDisplaySpeed.Items.Add(i);
            }
        }
    }
}
