/*
 * Edits one stream group (an NvrNode) on an LED screen program: Config loads the node, fills the
 * name and X/Y/W/H spinners, and builds one preview tile per stream unit in videoPanel. User edits
 * are written straight into nvrType and pushed to the screen through LedScreen calls keyed by
 * screenInfo.DisplayKey. Tiles report clicks by sending WM_NOTICE or WM_NOTICE_DOUBLE with the
 * stream's id to this panel's handle, and DefWndProc routes them to the selection methods.
 * selectRowIdx is one index shared by nvrNode.Children, nvr_unit and videoPanel.Controls, so adds
 * and deletes must change all three together. The updating flag makes the edit handlers ignore
 * values the code sets itself, so it must be true before controls are filled.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using Alrerel.Utils.Helper;
using WMPLib;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using System.Linq;
using System.IO;
using LedshowYQ.Model;
using Alrerel.DynamicallyPre;
using Alrerel.Xml;
using LedshowYQ.UtilsView;
using Alrerel.Utils;
using LedshowYQ.Utils;
using log4net;
using CCWin.SkinControl;
using Ledshow.Controller;

namespace LedshowYQ.PopView
{
    public class NvrView : UserControl
    {
        /// <summary>
        /// One logger for every instance. Errors caught in the handlers are logged here and are not
        /// rethrown.
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(typeof(NvrView));


        /// <summary>
        /// 0x400 is the Windows WM_USER base, where private window message numbers start.
        /// </summary>
        public const int USER_INFO = 0x400;

        /// <summary>
        /// Each tile is given this id to send when one of its streams is selected. DefWndProc
        /// passes it to OnSelectedChange.
        /// </summary>
        public const int WM_NOTICE = USER_INFO + 0x66;

        /// <summary>
        /// The tiles' second notice. DefWndProc passes it to OnListBoxDoubleClick, which also opens
        /// the info window.
        /// </summary>
        private const int WM_NOTICE_DOUBLE = USER_INFO + 0x67;


        /// <summary>
        /// Owns the tooltip and image list created in InitializeComponent, and is released with
        /// them in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Releases the owned components only on an explicit dispose, then lets the base class
        /// dispose the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Keeps the control texts saved by Localizer so Revert can restore them before each
        /// Localize pass. The constructor and Config both use it.
        /// </summary>
        GNU.Gettext.WinForms.ObjectPropertiesStore store = new GNU.Gettext.WinForms.ObjectPropertiesStore();
        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NvrView));
            this.groupBox_video_attr = new System.Windows.Forms.GroupBox();
            this.videoPanel = new System.Windows.Forms.Panel();
            this.groupBox_Video_DisplayEffects = new System.Windows.Forms.GroupBox();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.skinPictureBox1 = new CCWin.SkinControl.SkinPictureBox();
            this.volumeLabel = new System.Windows.Forms.Label();
            this.volumeTrackBar = new CCWin.SkinControl.SkinTrackBar();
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
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.progressDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.csguidDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fileNameDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.shareProgramLabel = new System.Windows.Forms.Label();
            this.dataGridViewProgressColumn1 = new System.Windows.Forms.DataGridViewProgressColumn();
            this.dataGridViewProgressColumn2 = new System.Windows.Forms.DataGridViewProgressColumn();
            this.dataGridViewProgressColumn3 = new System.Windows.Forms.DataGridViewProgressColumn();
            this.groupBox_video_attr.SuspendLayout();
            this.groupBox_Video_DisplayEffects.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.skinPictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.volumeTrackBar)).BeginInit();
            this.groupBoxLocation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownW)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownX)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox_video_attr
            // 
            this.groupBox_video_attr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox_video_attr.Controls.Add(this.videoPanel);
            this.groupBox_video_attr.Font = new System.Drawing.Font("微软雅黑", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.groupBox_video_attr.Location = new System.Drawing.Point(125, -3);
            this.groupBox_video_attr.Margin = new System.Windows.Forms.Padding(0);
            this.groupBox_video_attr.Name = "groupBox_video_attr";
            this.groupBox_video_attr.Padding = new System.Windows.Forms.Padding(5, 0, 5, 7);
            this.groupBox_video_attr.Size = new System.Drawing.Size(410, 168);
            this.groupBox_video_attr.TabIndex = 10;
            this.groupBox_video_attr.TabStop = false;
            // 
            // videoPanel
            // 
            this.videoPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.videoPanel.AutoScroll = true;
            this.videoPanel.Location = new System.Drawing.Point(1, 6);
            this.videoPanel.Name = "videoPanel";
            this.videoPanel.Size = new System.Drawing.Size(409, 158);
            this.videoPanel.TabIndex = 10;
            // 
            // groupBox_Video_DisplayEffects
            // 
            this.groupBox_Video_DisplayEffects.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox_Video_DisplayEffects.Controls.Add(this.button2);
            this.groupBox_Video_DisplayEffects.Controls.Add(this.button1);
            this.groupBox_Video_DisplayEffects.Controls.Add(this.skinPictureBox1);
            this.groupBox_Video_DisplayEffects.Controls.Add(this.volumeLabel);
            this.groupBox_Video_DisplayEffects.Controls.Add(this.volumeTrackBar);
            this.groupBox_Video_DisplayEffects.Font = new System.Drawing.Font("微软雅黑", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.groupBox_Video_DisplayEffects.Location = new System.Drawing.Point(540, -3);
            this.groupBox_Video_DisplayEffects.Margin = new System.Windows.Forms.Padding(0);
            this.groupBox_Video_DisplayEffects.Name = "groupBox_Video_DisplayEffects";
            this.groupBox_Video_DisplayEffects.Padding = new System.Windows.Forms.Padding(0);
            this.groupBox_Video_DisplayEffects.Size = new System.Drawing.Size(133, 168);
            this.groupBox_Video_DisplayEffects.TabIndex = 11;
            this.groupBox_Video_DisplayEffects.TabStop = false;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(7, 68);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(122, 42);
            this.button2.TabIndex = 18;
            this.button2.Text = "Delete";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.OnDeleteClick);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(7, 20);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(122, 42);
            this.button1.TabIndex = 17;
            this.button1.Text = "Add";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.OnAddWebcast);
            // 
            // skinPictureBox1
            // 
            this.skinPictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.skinPictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("skinPictureBox1.Image")));
            this.skinPictureBox1.Location = new System.Drawing.Point(7, 134);
            this.skinPictureBox1.Name = "skinPictureBox1";
            this.skinPictureBox1.Size = new System.Drawing.Size(20, 17);
            this.skinPictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.skinPictureBox1.TabIndex = 16;
            this.skinPictureBox1.TabStop = false;
            // 
            // volumeLabel
            // 
            this.volumeLabel.AutoSize = true;
            this.volumeLabel.Location = new System.Drawing.Point(97, 135);
            this.volumeLabel.Name = "volumeLabel";
            this.volumeLabel.Size = new System.Drawing.Size(33, 20);
            this.volumeLabel.TabIndex = 15;
            this.volumeLabel.Text = "100";
            // 
            // volumeTrackBar
            // 
            this.volumeTrackBar.AutoSize = false;
            this.volumeTrackBar.BackColor = System.Drawing.Color.Transparent;
            this.volumeTrackBar.Bar = ((System.Drawing.Image)(resources.GetObject("volumeTrackBar.Bar")));
            this.volumeTrackBar.BarStyle = CCWin.SkinControl.HSLTrackBarStyle.Style2;
            this.volumeTrackBar.Location = new System.Drawing.Point(28, 130);
            this.volumeTrackBar.Name = "volumeTrackBar";
            this.volumeTrackBar.Size = new System.Drawing.Size(67, 26);
            this.volumeTrackBar.TabIndex = 14;
            this.volumeTrackBar.Track = ((System.Drawing.Image)(resources.GetObject("volumeTrackBar.Track")));
            this.volumeTrackBar.Scroll += new System.EventHandler(this.OnVolumeChanged);
            // 
            // groupBoxLocation
            // 
            this.groupBoxLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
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
            this.groupBoxLocation.Font = new System.Drawing.Font("微软雅黑", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.groupBoxLocation.Location = new System.Drawing.Point(0, -3);
            this.groupBoxLocation.Margin = new System.Windows.Forms.Padding(0);
            this.groupBoxLocation.Name = "groupBoxLocation";
            this.groupBoxLocation.Padding = new System.Windows.Forms.Padding(0);
            this.groupBoxLocation.Size = new System.Drawing.Size(123, 168);
            this.groupBoxLocation.TabIndex = 18;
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
            this.labelW.Font = new System.Drawing.Font("微软雅黑", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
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
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList.ImageSize = new System.Drawing.Size(64, 8);
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // progressDataGridViewTextBoxColumn1
            // 
            this.progressDataGridViewTextBoxColumn1.DataPropertyName = "Progress";
            this.progressDataGridViewTextBoxColumn1.HeaderText = "Progress";
            this.progressDataGridViewTextBoxColumn1.Name = "progressDataGridViewTextBoxColumn1";
            this.progressDataGridViewTextBoxColumn1.Width = 91;
            // 
            // csguidDataGridViewTextBoxColumn1
            // 
            this.csguidDataGridViewTextBoxColumn1.DataPropertyName = "csguid";
            this.csguidDataGridViewTextBoxColumn1.HeaderText = "csguid";
            this.csguidDataGridViewTextBoxColumn1.Name = "csguidDataGridViewTextBoxColumn1";
            this.csguidDataGridViewTextBoxColumn1.Width = 78;
            // 
            // fileNameDataGridViewTextBoxColumn1
            // 
            this.fileNameDataGridViewTextBoxColumn1.DataPropertyName = "FileName";
            this.fileNameDataGridViewTextBoxColumn1.HeaderText = "FileName";
            this.fileNameDataGridViewTextBoxColumn1.Name = "fileNameDataGridViewTextBoxColumn1";
            this.fileNameDataGridViewTextBoxColumn1.Width = 97;
            // 
            // shareProgramLabel
            // 
            this.shareProgramLabel.AutoSize = true;
            this.shareProgramLabel.Location = new System.Drawing.Point(0, -3);
            this.shareProgramLabel.Name = "shareProgramLabel";
            this.shareProgramLabel.Size = new System.Drawing.Size(0, 20);
            this.shareProgramLabel.TabIndex = 27;
            this.shareProgramLabel.Visible = false;
            // 
            // dataGridViewProgressColumn1
            // 
            this.dataGridViewProgressColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewProgressColumn1.HeaderText = "Progress";
            this.dataGridViewProgressColumn1.Name = "dataGridViewProgressColumn1";
            this.dataGridViewProgressColumn1.ProgressColor = System.Drawing.Color.Green;
            this.dataGridViewProgressColumn1.ReadOnly = true;
            // 
            // dataGridViewProgressColumn2
            // 
            this.dataGridViewProgressColumn2.HeaderText = "progress";
            this.dataGridViewProgressColumn2.Name = "dataGridViewProgressColumn2";
            this.dataGridViewProgressColumn2.ProgressColor = System.Drawing.Color.LightBlue;
            this.dataGridViewProgressColumn2.ReadOnly = true;
            this.dataGridViewProgressColumn2.Width = 10;
            // 
            // dataGridViewProgressColumn3
            // 
            this.dataGridViewProgressColumn3.HeaderText = "progress";
            this.dataGridViewProgressColumn3.Name = "dataGridViewProgressColumn3";
            this.dataGridViewProgressColumn3.ProgressColor = System.Drawing.Color.LightBlue;
            this.dataGridViewProgressColumn3.ReadOnly = true;
            this.dataGridViewProgressColumn3.Width = 10;
            // 
            // NvrView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.shareProgramLabel);
            this.Controls.Add(this.groupBoxLocation);
            this.Controls.Add(this.groupBox_Video_DisplayEffects);
            this.Controls.Add(this.groupBox_video_attr);
            this.Font = new System.Drawing.Font("Microsoft YaHei UI", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "NvrView";
            this.Size = new System.Drawing.Size(838, 165);
            this.Load += new System.EventHandler(this.OnLoad);
            this.groupBox_video_attr.ResumeLayout(false);
            this.groupBox_Video_DisplayEffects.ResumeLayout(false);
            this.groupBox_Video_DisplayEffects.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.skinPictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.volumeTrackBar)).EndInit();
            this.groupBoxLocation.ResumeLayout(false);
            this.groupBoxLocation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownW)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownX)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        /// <summary>
        /// Holds videoPanel, where the preview tiles are laid out.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox_video_attr;
        /// <summary>
        /// Holds the Add and Delete buttons and the volume control.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox_Video_DisplayEffects;
        private System.Windows.Forms.DataGridViewProgressColumn dataGridViewProgressColumn2;
        private System.Windows.Forms.DataGridViewProgressColumn dataGridViewProgressColumn3;
        #endregion
        /// <summary>
        /// Holds the name box and the four position and size spinners.
        /// </summary>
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
        /// Internal rather than private, like numUpDownW, so it can be reached from elsewhere in
        /// the assembly.
        /// </summary>
        internal NumericUpDown numUpDownH;
        internal System.Windows.Forms.NumericUpDown numUpDownW;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.DataGridViewTextBoxColumn progressDataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn csguidDataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn fileNameDataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewProgressColumn dataGridViewProgressColumn1;
        /// <summary>
        /// Static, so it holds the handle of the most recently loaded instance and is set in
        /// OnLoad.
        /// </summary>
        public static IntPtr g_FormHand;

        /// <summary>
        /// Stored from the constructor argument. Nothing else in this class reads it.
        /// </summary>
        public TreePanelView treePanelView;
        /// <summary>
        /// The screen that owns the node. Its w and h bound the spinners, and its DisplayKey picks
        /// the screen in every LedScreen call.
        /// </summary>
        private ScreenNode screenInfo;
        /// <summary>
        /// Parent of nvrNode. Its program_share flag locks the panel, and its unique_identifier is
        /// passed when a stream is registered.
        /// </summary>
        private ProgramInfoNode programNode;
        /// <summary>
        /// Tree node whose Children list runs in parallel with nvr_unit and the tiles in
        /// videoPanel.
        /// </summary>
        private NvrNode nvrNode;
        /// <summary>
        /// The node's data object (node.Obj). All edits are written to it directly, so the tree
        /// sees them without any copy step.
        /// </summary>
        private NvrType nvrType;
        private Panel videoPanel;        

        /// <summary>
        /// True while the code is setting control values. It starts true in the constructor and
        /// first becomes false at the end of a successful Config.
        /// </summary>
        private bool updating;
        /// <summary>
        /// Set during Config and during selection changes, and cleared on both the success path and
        /// the error path.
        /// </summary>
        private bool isConfig;

        private BroderNode broderNode;
        private BroderUnitType selectBroderUnit;
        
        /// <summary>
        /// Index of the selected stream in the three parallel lists. Config sets it to 0, and -1
        /// means nothing is selected.
        /// </summary>
        public int selectRowIdx = -1;
        private bool isSetfocus = false;
        private System.Windows.Forms.Label volumeLabel;
        private SkinTrackBar volumeTrackBar;
        private SkinPictureBox skinPictureBox1;
        private System.Windows.Forms.Label shareProgramLabel;
        private Button button2;
        private Button button1;
        /// <summary>
        /// The tile named by the last selection notice. It stays null until a tile reports a
        /// selection.
        /// </summary>
        private PreviewNvrTableUserControl selectedTableUser;
        /// <summary>
        /// The last info window opened by a double notice, kept so the next one can close it first.
        /// </summary>
        private PreviewMoreInfoForm infoForm;

        /// <summary>
        /// Builds the controls and localizes them twice. It leaves updating true so that no edit
        /// handler acts before Config has loaded a node.
        /// </summary>
        public NvrView(TreePanelView treePanelView)
        {
            // Must run first, because Localizer walks the controls that are created here.
            InitializeComponent();
            // Localizing first under "en" and then under the current language resets the stored
            // control texts to a known base before they are translated.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
            GNU.Gettext.WinForms.Localizer.Revert(this, store);
            GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);
            // The language code is stored with an underscore and is converted to the culture-name
            // form with a hyphen.
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
            // Second pass under the user's language. Revert restores the texts saved in store, so
            // translation starts from the English base.
            GNU.Gettext.WinForms.Localizer.Revert(this, store);
            GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);
            this.treePanelView = treePanelView;
            updating = true;
        }

       
        /// <summary>
        /// Loads one stream group into the panel. It relocalizes the controls, enables the rotate
        /// button only for protocol version 2, locks editing while the program is shared, and
        /// builds one preview tile per stream. updating is held true until the end so that control
        /// events fired during setup are ignored.
        /// </summary>
        public void Config(NvrNode node, ScreenNode screenInfo)
        {
            // The outer catch resets updating and isConfig, so an error partway through does not
            // leave the handlers switched off.
            try
            {
                updating = true;
                logger.Info("config: " + GobalData.CurrentLanguage);
                // A localization failure is only logged, and loading the node continues.
                try
                {
                    System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                    GNU.Gettext.WinForms.Localizer.Revert(this, store);
                    GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);
                }
                catch (Exception e1)
                {
                    logger.ErrorFormat("Config >> ERROR>{0:s}", e1.Message);
                }
                logger.Info("config 1: " + GobalData.CurrentLanguage);
                isConfig = true;
                nvrNode = node;
                nvrType = node.Obj;
                this.screenInfo = screenInfo;
                // The parent must be a ProgramInfoNode. Otherwise the cast throws and the outer
                // catch ends the load.
                programNode = (ProgramInfoNode)node.Parent;

                if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    GobalData.MainForm.MiddleView.videoWRatioBtn.Enabled = false;
                    GobalData.MainForm.MiddleView.videoORatioBtn.Enabled = false;
                    GobalData.MainForm.MiddleView.videoRotatingBtn.Enabled = true;
                }
                else
                {
                    GobalData.MainForm.MiddleView.videoWRatioBtn.Enabled = false;
                    GobalData.MainForm.MiddleView.videoORatioBtn.Enabled = false;
                    GobalData.MainForm.MiddleView.videoRotatingBtn.Enabled = false;
                }
                GobalData.MainForm.MiddleView.OnIsShowPictrue(false, null);
                GobalData.MainForm.MiddleView.OnIsShowVideo(true, this);

                // For a shared program the notice is shown and the whole control is disabled, so
                // no child control or handler can be used until sharing is cancelled.
                shareProgramLabel.Text = programNode.Obj.program_share ? GobalData.allcatalog.GetString("The program sharing has been locked, for editing,Please right click to cancel sharing") : "";
                this.Enabled = !programNode.Obj.program_share;
                // Each load selects the first stream.
                selectRowIdx = 0;
                updating = true;
                // The spinner maxima follow the current screen size. They must be set before the
                // Values below, or an out-of-range assignment throws.
                numUpDownX.Maximum = (decimal)this.screenInfo.Obj.w;
                numUpDownY.Maximum = (decimal)this.screenInfo.Obj.h;
                numUpDownW.Maximum = (decimal)this.screenInfo.Obj.w;
                numUpDownH.Maximum = (decimal)this.screenInfo.Obj.h;
                // Setting Text raises OnNameTextChange, which does not check updating. It writes
                // the same name back to nvrType, to the tree's selected node and to the screen
                // item.
                txtBoxName.Text = nvrType.name;
                // A stored rectangle that no longer fits the screen is reset to span the full
                // width (or height) from 0. This keeps x + w and y + h within the NumericUpDown
                // maxima set just above, so assigning Value does not throw.
                if (nvrType.x + nvrType.w > screenInfo.Obj.w)
                {
                    nvrType.x = 0;
                    nvrType.w = screenInfo.Obj.w;
                }
                if (nvrType.y + nvrType.h > this.screenInfo.Obj.h)
                {
                    nvrType.y = 0;
                    nvrType.h = this.screenInfo.Obj.h;
                }
                // updating stays true while the spinners are filled, so OnLocationSizeChanged
                // ignores these programmatic changes.
                updating = true;
                numUpDownX.Value = nvrType.x;
                numUpDownY.Value = nvrType.y;
                updating = true;
                numUpDownW.Value = nvrType.w;
                numUpDownH.Value = nvrType.h;

                // The old tiles are removed before rebuilding, so new TableOrder values start
                // again from 0.
                this.videoPanel.Controls.Clear();

                // The mute and unmute buttons are shown only when volume_mode is 1.
                GobalData.MainForm.MiddleView.videoMuteBtn.Visible = nvrType.volume_mode == 1;
                GobalData.MainForm.MiddleView.videoUnMuteBtn.Visible = nvrType.volume_mode == 1;

                // Orders are renumbered from 1 in list order on every Config, so gaps left by
                // deletions close up.
                if (nvrNode.Obj.nvr_unit.Count > 0)
                {
                    // nvrType and nvrNode.Obj are the same object, so the count check and the loop
                    // read one list. Each tile is added with progress 100, and the scroll position
                    // is reset.
                    for (int i = 0; i < nvrType.nvr_unit.Count(); i++)
                    {
                        var vut = nvrType.nvr_unit[i];
                        vut.order = i + 1;
                        OnAddDisplayControl(vut, i + 1, 100, true);
                    }
                    GobalData.MainForm.MiddleView.videoProgressTrackBar.Enabled = false;
                    // The first tile is marked selected to match selectRowIdx = 0.
                    PreviewVideoTableUserControl wtu = (PreviewVideoTableUserControl)videoPanel.Controls[selectRowIdx];
                    wtu.OnDisableCheckState(true);
                }
                else
                {
                    // With no streams, the volume control shows a default of 50.
                    volumeTrackBar.Value = 50;
                    volumeLabel.Text = "50";
                }

                // From here on the spinner, name and volume handlers act on user input.
                updating = false;
                isConfig = false;
            }
            catch (Exception e)
            {
                updating = false;
                isConfig = false;
                logger.ErrorFormat("Config >> ERROR>{0:s}", e.Message);
            }
        }

        /// <summary>
        /// Pushes the model rectangle back into the spinners without triggering
        /// OnLocationSizeChanged, and marks the program as unsaved.
        /// </summary>
        public void RefreshValue()
        {
            GobalData.MainForm.programSaved = false;
            updating = true;
            numUpDownX.Value = nvrType.x;
            numUpDownY.Value = nvrType.y;            
            numUpDownW.Value = nvrType.w;
            numUpDownH.Value = nvrType.h;
            updating = false;
        }
        /// <summary>
        /// Shared ValueChanged handler for all four spinners. For example, with a 128-wide screen
        /// and a stored x = 0, w = 128, setting X to 10 gives 138 &gt; 128, so X is set back to 0.
        /// Lowering W to 100 first and then setting X to 10 gives 110, which is accepted.
        /// </summary>
        private void OnLocationSizeChanged(object sender, EventArgs e)
        {
            // Also skipped while the language is being switched, when control values can change
            // without user input.
            if (updating || GobalData.IsChangeLanguage)
                return;

            // If the edit would push the item past the screen's right or bottom edge, the spinners
            // are reverted to the last accepted values. Otherwise the new values are stored.
            // Horizontal and vertical are checked separately, so one axis can be accepted while
            // the other is reverted.
            if (((int)numUpDownX.Value + (int)numUpDownW.Value) > screenInfo.Obj.w)
            {
                numUpDownX.Value = nvrType.x;
                numUpDownW.Value = nvrType.w;
            }
            else
            {
                nvrType.x = (int)numUpDownX.Value;
                nvrType.w = (int)numUpDownW.Value;
            }
            if (((int)numUpDownY.Value + (int)numUpDownH.Value) > screenInfo.Obj.h)
            {
                numUpDownY.Value = nvrType.y;
                numUpDownH.Value = nvrType.h;

            }
            else
            {
                nvrType.y = (int)numUpDownY.Value;
                nvrType.h = (int)numUpDownH.Value;
            }

            // The screen item is moved using corner coordinates (x, y) to (x + w, y + h), not
            // position plus size.
            LedScreen.MoveObj(screenInfo.DisplayKey, nvrType.x, nvrType.y, nvrType.x + nvrType.w, nvrType.y + nvrType.h);
            // Any accepted move counts as an unsaved change. A reverted one does too, because the
            // move call still runs.
            GobalData.MainForm.programSaved = false;
        }

        /// <summary>
        /// A cancelled dialog changes nothing. On OK the new unit is added to nvr_unit and
        /// nvrNode.Children together, registered with the screen and given a tile, which keeps the
        /// three lists aligned.
        /// </summary>
        private void OnAddWebcast(object sender, EventArgs e)
        {
            try
            {
                var nvrWebcastForm = new NvrWebcastForm();
                nvrWebcastForm.Icon = GobalData.MainForm.Icon;
                if (nvrWebcastForm.ShowDialog() == DialogResult.OK)
                {
                    NvrUnitType nvrUnit = new NvrUnitType();
                    // nvrid is given the same new GUID as unique_identifier.
                    nvrUnit.unique_identifier = GlobalHelper.OnCreateGuid();
                    nvrUnit.addr = nvrWebcastForm.WebcastUrl;
                    nvrUnit.name = nvrWebcastForm.WebcastName;
                    nvrUnit.nvrid = nvrUnit.unique_identifier;
                    // A new stream starts at the screen's volume.
                    nvrUnit.volume = screenInfo.Obj.volume;
                    nvrUnit.username = nvrWebcastForm.WebcastUserName;
                    nvrUnit.pwd = nvrWebcastForm.WebcastUserPwd;
                    // Added before the tile is built, because the tile's order is read from this
                    // list's Count.
                    nvrType.nvr_unit.Add(nvrUnit);

                    NvrUnitNode unit = new NvrUnitNode(nvrUnit);
                    unit.IsBeingConverted = false;
                    unit.IsConvertFinish = 10;
                    unit.Progress = 0;
                    unit.Parent = nvrNode;
                    unit.Obj = nvrUnit;
                    nvrNode.Children.Add(unit);

                    // The stream address is combined with the login details on port 80 before it
                    // is registered with the screen and kept on the node.
                    string url = UtiltsHelper.OnGetUri(nvrUnit.username, nvrUnit.pwd, nvrUnit.addr, 80);
                    unit.Uri = url;
                    int Result = LedScreen.AddVideoItem(screenInfo.DisplayKey, programNode.Obj.unique_identifier, nvrNode.Obj.unique_identifier, url, unit.Obj.unique_identifier, 0);

                    // The new tile's order is the list count after the add, which is its 1-based
                    // position.
                    OnAddDisplayControl(nvrUnit, nvrType.nvr_unit.Count, 100, true);
                    // Focus goes to the current selectRowIdx, not to the new stream, so the
                    // selection does not move to the added tile.
                    LedScreen.SetFocusItem(screenInfo.DisplayKey, selectRowIdx);
                    GobalData.MainForm.programSaved = false;
                }
            }
            catch (Exception e1)
            {
                logger.ErrorFormat("OnAddWebcast >> ERROR>{0:s}", e1.Message);
            }
        }

        /// <summary>
        /// Scroll handler of the volume track bar. The label follows the bar even when there is no
        /// stream to change.
        /// </summary>
        private void OnVolumeChanged(object sender, EventArgs e)
        {
            if (updating)
                return;
            volumeLabel.Text = volumeTrackBar.Value + "";
            // Volume applies only to the selected stream, and only when at least one stream
            // exists.
            if (selectRowIdx >= 0 && nvrType.nvr_unit.Count > 0)
            {
                // selectRowIdx indexes nvr_unit here, the same position as the selected tile and
                // tree child.
                var vut = nvrType.nvr_unit[selectRowIdx];
                vut.volume = volumeTrackBar.Value;
                if (selectedTableUser != null)
                    selectedTableUser.OnChangeVolume(vut.volume);

                LedScreen.ChangeVideoVolume(screenInfo.DisplayKey, vut.volume);
            }
            GobalData.MainForm.programSaved = false;
        }

        /// <summary>
        /// Stores the group's volume_mode, shows 0 on the selected tile and sends the mode to the
        /// screen. Any failure is logged, not rethrown.
        /// </summary>
        internal void OnMute(int volumeMode)
        {
            if (updating)
                return;
            try
            {
                nvrType.volume_mode = volumeMode;
                selectedTableUser.OnChangeVolume(0);
                LedScreen.ChangeVideoStaticVolume(screenInfo.DisplayKey, nvrType.volume_mode);
            }
            catch (Exception e)
            {
                logger.ErrorFormat("OnMuteCheckChange >> ERROR>{0:s}", e.Message);
            }
        }
        /// <summary>
        /// Changes only the stored angle. This method sends nothing to the screen, and updating
        /// blocks it while Config runs.
        /// </summary>
        internal void OnRotationAngle()
        {
            if (updating)
                return;
            try
            {               
                    // Rotation steps by 90 degrees: 0, 90, 180, 270, then back to 0. Any value of
                    // 270 or more wraps to 0.
                    nvrType.rotation_mode = nvrType.rotation_mode >= 270 ? 0 : nvrType.rotation_mode + 90;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("OnRotationAngleSelectedChange >> ERROR>{0:s}", e.Message);
            }
        }        
        /// <summary>
        /// Removes the selected stream from the model, the tree, the panel and the screen, then
        /// selects a neighbour. Nothing happens when there is no stream or no selection.
        /// </summary>
        private void OnDeleteClick(object sender, EventArgs e)
        {
            try
            {
                if (nvrType.nvr_unit.Count <= 0 || selectRowIdx < 0)
                    return;
                // The same selectRowIdx indexes nvrNode.Children, nvr_unit and
                // videoPanel.Controls. All three are removed at that index together so they stay
                // aligned.
                NvrUnitNode unitNode = (NvrUnitNode)this.nvrNode.Children[this.selectRowIdx];

                // The stream's cached .gif preview in the project picture folder is deleted if it
                // exists.
                var existingImagePath = GobalData.ProjectPath + GobalData.projectResourcePicPath + unitNode.Obj.unique_identifier + ".gif";
                if (File.Exists(existingImagePath))
                {
                    File.Delete(existingImagePath);
                }
                nvrType.nvr_unit.RemoveAt(this.selectRowIdx);
                this.nvrNode.Children.RemoveAt(this.selectRowIdx);
                this.videoPanel.Controls.RemoveAt(this.selectRowIdx);
                // TableOrder is renumbered so each remaining tile's value matches its new index.
                // For example, deleting index 1 of three moves the last tile from 2 to 1.
                for (int i = 0; i < this.videoPanel.Controls.Count; i++)
                    ((PreviewNvrTableUserControl)this.videoPanel.Controls[i]).TableOrder = i;
                // After the delete, the selection moves to the previous entry. It is clamped to 0
                // when entries remain, and stays at -1 only when the list is now empty.
                this.selectRowIdx--;
                GobalData.MainForm.programSaved = false;

                // For example, deleting index 0 of two entries makes the index -1, which is then
                // clamped to 0, the entry that moved up.
                if (this.nvrNode.Children.Count > 0)
                {
                    if (selectRowIdx < 0)
                        selectRowIdx = 0;
                    NvrUnitNode pieceItem = (NvrUnitNode)this.nvrNode.Children[selectRowIdx];
                    this.volumeTrackBar.Value = pieceItem.Obj.volume;
                    this.volumeLabel.Text = pieceItem.Obj.volume + "";
                    pieceItem.Progress = 100;
                    GobalData.MainForm.MiddleView.videoProgressTrackBar.Enabled = false;
                }                
                LedScreen.RemoveActiveItem(screenInfo.DisplayKey);
                // With no streams left, there is nothing to focus. The screen item just keeps the
                // node's own name.
                if (selectRowIdx < 0)
                {
                    LedScreen.SetObjName(screenInfo.DisplayKey, nvrNode.Obj.name);
                    return;
                }
                LedScreen.SetFocusItem(screenInfo.DisplayKey, selectRowIdx);
                PreviewVideoTableUserControl wtu = (PreviewVideoTableUserControl)this.videoPanel.Controls[selectRowIdx];
                wtu.OnDisableCheckState(true);
            }
            catch (Exception e1)
            {
                logger.ErrorFormat("OnDeleteClick >> ERROR>{0:s}", e1.Message);
            }
        }

        /// <summary>
        /// Writes the name to the model, then to the tree's currently selected node, then to the
        /// screen item.
        /// </summary>
        private void OnNameTextChange(object sender, EventArgs e)
        {
            // An empty name is not stored, so the item always keeps its last non-empty name.
            if (string.IsNullOrEmpty(txtBoxName.Text))
                return;
            nvrType.name = txtBoxName.Text;
            GobalData.MainForm.LeftView.treePanelView.programTreeView.SelectedNode.Text = nvrType.name;
            LedScreen.SetObjName(screenInfo.DisplayKey, nvrType.name);
        }

        #region 工具 
        private void OnLoad(object sender, EventArgs e)
        {
            // Turns off cross-thread checks for all controls in the process. The handle is
            // published so other code can post messages to this panel.
            Control.CheckForIllegalCrossThreadCalls = false;
            // Tiles are given this.Handle directly. The static copy is for code outside this
            // instance.
            g_FormHand = Handle;

        }
        /// <summary>
        /// Returns true if the list has an entry whose screen id matches csguid, or whose video
        /// file path matches filePath. With an empty csguid, only the path is compared. Entries are
        /// read as object arrays, with the video unit at index 6 and the screen node at index 7.
        /// </summary>
        private bool OnCheckWaitConvertList(string csguid, string filePath)
        {
            // For example, with a non-empty csguid whose screen id matches, the method returns
            // true without comparing the path.
            bool isFind = false;
            // Each value must be an array with a VideoUnitNode at 6 and a ScreenNode at 7. Other
            // content throws, and nothing here catches it.
            foreach (KeyValuePair<string, object[]> item in GobalData.Poem.FileInfos)
            {
                ScreenNode screenInfo = (ScreenNode)item.Value[7];
                VideoUnitNode _video_unit = (VideoUnitNode)item.Value[6];
                if (string.IsNullOrEmpty(csguid))
                {
                    if (_video_unit.Obj.file_path == filePath)
                    {
                        isFind = true;
                        break;
                    }
                }
                else
                {
                    if (screenInfo.Obj.unique_identifier == csguid)
                    {
                        isFind = true;
                        break;
                    }
                    if (_video_unit.Obj.file_path == filePath)
                    {
                        isFind = true;
                        break;
                    }
                }
            }
            return isFind;
        }
        /// <summary>
        /// Creates the tile for vut at 1-based position disOrder, makes it post selection notices
        /// to this panel, makes sure a preview file exists, starts the tile and adds it last. On
        /// any error the failure is logged and no tile is added.
        /// </summary>
        private void OnAddDisplayControl(NvrUnitType vut, int disOrder, int progress, bool isAddRestScroll = false, int addType = 2)
        {
            try
            {
                PreviewNvrTableUserControl tile = new PreviewNvrTableUserControl();
                // Tiles sit side by side with a 6-pixel gap. For example, with a tile width of 120
                // and disOrder 3, x = 2 * 120 + 6 * 2 = 252. The first tile always starts at x =
                // 0.
                int x = disOrder == 1 ? 0 : (disOrder - 1) * (tile.Width) + 3 * 2 * (disOrder - 1);
                int y = 3;
                // When the tile would overflow the panel width, it wraps to a new row. The row
                // count comes from how many tiles are already in the panel, not from disOrder. For
                // example, with a panel width of 409, a tile width of 120 and 3 tiles present: per
                // = 3, line = 1, and the fourth tile lands at x = 0, y = tileHeight + 9.
                if (x + tile.Width > videoPanel.Width)
                {
                    int per = videoPanel.Width / tile.Width; //每行可放的个数
                    int line = videoPanel.Controls.Count / per; //当前到第几行
                    x = (disOrder - 1 - per * line) <= 0 ? 0 : (disOrder - 1 - per * line) * tile.Width + 3 * 2 * (disOrder - 1 - per * line);
                    y = line * tile.Height + 3 * 2 * line + 3;
                }
                // In an AutoScroll panel, Location is measured from the scrolled view, so the
                // scroll is reset to the top before the position is set.
                if (isAddRestScroll)
                {
                    this.videoPanel.VerticalScroll.Value = 0;
                }
                tile.Location = new System.Drawing.Point(x, y + 0);
                tile.Tag = vut;
                // Reading Handle creates the window handle if it does not exist yet, so the tile
                // always gets a handle it can post to.
                tile.SendMegHandle = this.Handle;
                tile.SendMeg = WM_NOTICE;
                tile.SendMegDouble = WM_NOTICE_DOUBLE;
                // TableOrder is the tile's index in videoPanel.Controls. OnSelectedChange uses it
                // as the index into nvrNode.Children and nvr_unit, so those three lists must stay
                // in the same order.
                tile.TableOrder = videoPanel.Controls.Count;
                // The preview file is keyed by the stream's unique_identifier. It is only
                // generated through ffmpeg when it does not already exist.
                var existingImagePath = GobalData.ProjectPath + GobalData.projectResourcePicPath + vut.unique_identifier + ".mp4";
                if (!File.Exists(existingImagePath))
                {
                    var url = UtiltsHelper.OnGetUri(vut.username, vut.pwd, vut.addr, 80);
                    // Runs ffmpeg.exe from the project folder against the stream URL, built with
                    // the login on port 80, to write the preview file at existingImagePath.
                    UtiltsHelper.OnVideoGetGif(GobalData.ProjectPath + "\\ffmpeg.exe", url, existingImagePath, false, true);
                }
                // The tile is started before it is added to the panel.
                tile.OnStartVideo();
                this.videoPanel.Controls.Add(tile);
            }
            catch (Exception e)
            {
                logger.ErrorFormat("OnAddDisplayControl >> ERROR>{0:s}", e.Message);
            }
        }

        /// <summary>
        /// Selects the tile whose stream id matches csguid and loads its volume into the control.
        /// isConfig is set while this happens. A missing unique_identifier is filled with a new
        /// GUID before the screen focus is moved.
        /// </summary>
        private void OnSelectedChange(string csguid)
        {
            try
            {
                // The loop does not stop at a match. If two units shared an id, the last one would
                // end up selected.
                foreach (PreviewNvrTableUserControl item in this.videoPanel.Controls)
                {
                    var nvrUnit = (NvrUnitType)item.Tag;
                    if (nvrUnit.unique_identifier.Equals(csguid))
                    {
                        isConfig = true;
                        selectRowIdx = item.TableOrder;
                        selectedTableUser = item;
                        // This relies on TableOrder matching the tile's index in nvrNode.Children,
                        // which OnDeleteClick keeps up to date.
                        var pieceItem = (NvrUnitNode)nvrNode.Children[selectRowIdx];
                        volumeTrackBar.Value = pieceItem.Obj.volume;
                        volumeLabel.Text = pieceItem.Obj.volume + "";
                        pieceItem.Progress = 100;
                        GobalData.MainForm.MiddleView.videoProgressTrackBar.Enabled = false;
                        if (string.IsNullOrEmpty(pieceItem.Obj.unique_identifier))
                        {
                            pieceItem.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                        }
                        LedScreen.SetFocusItem(screenInfo.DisplayKey, selectRowIdx);
                    }
                }
                isConfig = false;
            }
            catch (Exception e)
            {
                isConfig = false;
                logger.ErrorFormat("OnSelectedChange >> ERROR>{0:s}", e.Message);
            }
        }
        /// <summary>
        /// Selects the matching stream like OnSelectedChange does, and also opens an info window
        /// next to this panel. Any window already open is closed first, so only one stays open.
        /// </summary>
        private void OnListBoxDoubleClick(string csguid)
        {
            try
            {
                // The window is placed 280 pixels right of this panel's left edge, at this panel's
                // Y plus the middle view's Y.
                int imageNodeX = 280 + this.Location.X;
                int imageNodeY = this.Location.Y + GobalData.MainForm.MiddleView.Location.Y;
                PreviewMoreInfoForm fmore = new PreviewMoreInfoForm();
                // The previous window is closed before a new one is shown, so at most one stays
                // open.
                if (infoForm != null)
                    CloseAlphaForm();
                foreach (PreviewNvrTableUserControl item in this.videoPanel.Controls)
                {
                    var nvrUnit = (NvrUnitType)item.Tag;
                    if (nvrUnit.unique_identifier.Equals(csguid))
                    {
                        isConfig = true;
                        selectRowIdx = item.TableOrder;
                        selectedTableUser = item;
                        var pieceItem = (NvrUnitNode)nvrNode.Children[selectRowIdx];
                        volumeTrackBar.Value = pieceItem.Obj.volume;
                        volumeLabel.Text = pieceItem.Obj.volume + "";
                        pieceItem.Progress = 100;
                        GobalData.MainForm.MiddleView.videoProgressTrackBar.Enabled = false;
                        fmore.Icon = GobalData.MainForm.Icon;
                        fmore.Location = new Point(imageNodeX, imageNodeY);
                        fmore.Config("   ", "");
                        fmore.Show();
                        infoForm = fmore;
                        if (string.IsNullOrEmpty(pieceItem.Obj.unique_identifier))
                        {
                            pieceItem.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                        }
                        LedScreen.SetFocusItem(screenInfo.DisplayKey, selectRowIdx);
                    }
                }
                isConfig = false;
            }
            catch (Exception e)
            {
                isConfig = false;
                logger.ErrorFormat("OnListBoxDoubleClick >> ERROR>{0:s}", e.Message);
            }
        }
        /// <summary>
        /// Must only be called while infoForm is set.
        /// </summary>
        public void CloseAlphaForm()
        {
            // Closes the window currently held in infoForm.
            this.infoForm.Close();
        }
        #endregion
        /// <summary>
        /// Routes the two private notices sent by preview tiles. The lParam is read as an ANSI
        /// string holding the stream's unique_identifier. Any other message falls through to the
        /// base handler, so new message ids must not collide with USER_INFO + 0x66 or + 0x67.
        /// </summary>
        protected override void DefWndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case WM_NOTICE:
                    //接收数据
                    string csguid = Marshal.PtrToStringAnsi(m.LParam);
                    OnSelectedChange(csguid);
                    break;
                case WM_NOTICE_DOUBLE:
                    //接收数据
                    string csguid1 = Marshal.PtrToStringAnsi(m.LParam);
                    OnListBoxDoubleClick(csguid1);
                    break;
                // Control.WndProc hands any message it does not handle to DefWndProc, which is why
                // the tile notices can be caught here.
                default:
                    base.DefWndProc(ref m);
                    break;
            }
        }          
    }
}
