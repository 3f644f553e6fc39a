/*
 * Edits the single scrolling-text bulletin of one screen, along with its voice read-out settings,
 * through a WinForms user control. Config loads a BulletinType and its ScreenNode into the
 * controls while firstConfig is raised. It keeps the same BulletinType object in bt, and every
 * handler edits that shared object directly. Some handlers change only the preview, or change one
 * field of bt and mark the program unsaved. OnEnterBtnClick is shared by many controls: it checks
 * the name and content, copies every control into bt, and writes the screen's bulletin list to an
 * XML file. Config has to run before the handlers, because bt and screenInfo stay null until it
 * does.
 */
#region using

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Ledshow.Controller;

using GNU.Gettext.WinForms;
using Alrerel.Utils.Helper;
using Alrerel.Xml;
using LedshowYQ.Model;
using LedshowYQ.Utils;
using LedshowYQ.UtilsView;
using log4net;

using ComboBox = System.Windows.Forms.ComboBox;
using DateTimePicker = System.Windows.Forms.DateTimePicker;
using HSLTrackBarStyle = CCWin.SkinControl.HSLTrackBarStyle;
using SkinComboBox = CCWin.SkinControl.SkinComboBox;
using SkinPictureBox = CCWin.SkinControl.SkinPictureBox;
using SkinTrackBar = CCWin.SkinControl.SkinTrackBar;
using NumericUpDown = System.Windows.Forms.NumericUpDown;
using ResResourceManager = System.Resources.ResourceManager;
using TextBox = System.Windows.Forms.TextBox;
using LedshowYQ.Preview.ColorComBox;

#endregion

namespace LedshowYQ.PopView
{
    #region

    /// <summary>
    /// 滚动字幕设置
    /// </summary>

    #endregion

    public class BulletinView : UserControl
    {
        /// <summary>
        /// Each handler catches its own exceptions and only logs the message here, so a failure
        /// partway through a method leaves the earlier assignments in place and the rest undone.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(typeof(BulletinView));

        #region Variable

        /// <summary>
        /// Holds the tool tip created in InitializeComponent; Dispose releases it.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// Records the texts the controls had before localization, so Localizer.Revert can restore
        /// them before another catalog is applied; the constructor and Config use the same store.
        /// </summary>
        private ObjectPropertiesStore store = new ObjectPropertiesStore(); //保存语言文件

        /// <summary>
        /// 当前的顺序节目
        /// </summary>
        private ScreenNode screenInfo = null;
        /// <summary>
        /// 滚动字幕属性
        /// </summary>
        private BulletinType bt = null;
        /// <summary>
        /// OnEffectsSelectedIndexChange also reads this flag, to choose between keeping the saved
        /// speed and applying a default speed level.
        /// </summary>
        private bool firstConfig = false;
        #endregion

        #region Controls

        private ToolTip toolTip1;
        private CheckGroupBox bulletinCheckGroupBox;
        private GroupBox groupBox_PlayPeriod;
        private DateTimePicker dtPik_program_PlayPeriod_End;
        private DateTimePicker dtPik_program_PlayPeriod_Start;
        private CheckBox chkBox_program_PlayPeriod;
        /// <summary>
        /// A drop-down list whose items are the integers added by InitDisplaySpeed; its selected
        /// index plus one is the value stored as display_speed.
        /// </summary>
        private ComboBox numUpDownDisplaySpeed;
        private GroupBox groupBox_PlayAging;
        private DateTimePicker dtPik_program_PlayAging_End;
        private DateTimePicker dtPik_program_PlayAging_Start;
        private CheckBox chkBox_program_PlayAging;
        private Label labelName;
        private NumericUpDown numUpDownStayTime;
        private Label labelStayTime;
        private ComboBox cmbLayoutMode;
        private NumericUpDown numUpDownH;
        private TextBox textBoxName;
        private NumericUpDown numUpDownY;
        private Label labelDisplayEffects;
        private NumericUpDown numUpDownW;
        private Label label1;
        private NumericUpDown numUpDownX;
        private ComboBox cmbDisplayEffects;
        private Label labelH;
        private Label labelDisplaySpeed;
        private Label labelW;
        private Label labelX;
        private Label labelY;
        private CheckGroupBox ttsCheckGroupBox;
        /// <summary>
        /// Filled by InitTTSOne; changing the selection runs OnEnterBtnClick.
        /// </summary>
        private SkinComboBox oneSkinComboBox;
        private Label label8;
        private NumericUpDown ttsTimesNumericUpDown;
        private NumericUpDown ttsIntervalNumericUpDown;
        private Label label5;
        private SkinPictureBox skinPictureBox1;
        private SkinTrackBar ttsVolumeTrackBar;
        private Label label4;
        private SkinComboBox ttsTypeSkinComboBox;
        private Label label3;
        private Label ttsVolumeLabel;
        private RichTextBox richTextBox;
        private Panel panel1;
        /// <summary>
        /// The picked colour is read from SelectColor in the Click handler, not from BackColor.
        /// </summary>
        private ColorCombox colorComboBoxBG;
        private ColorCombox colorComboBoxFont;
        private NumericUpDown numUpDownFontSize;
        private ComboBox cmbFontName;
        private CheckBox checkBoxBackground;

        #endregion

        #region Construct
        /// <summary>
        /// The designer text is English. The constant culture "en" is set before the catalog is
        /// applied. Config later switches to the current language.
        /// </summary>
        public BulletinView()
        {
            // The controls must exist before the culture and catalog steps, because Localizer
            // walks them and records their texts in store.
            InitializeComponent();
            // This sets the UI culture of the whole calling thread, not just this control, and
            // Config later replaces it.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
            // Reverting first means Localize always starts from the stored texts, so translating
            // twice does not translate an already translated text.
            Localizer.Revert(this, store);
            Localizer.Localize(this, GobalData.allcatalog, store);
            // The two group box titles are read straight from the catalog after Localize, so they
            // end up showing these catalog strings whatever Localize left on them.
            ttsCheckGroupBox.Text = GobalData.allcatalog.GetString("Voice broadcast");
            bulletinCheckGroupBox.Text = GobalData.allcatalog.GetString("Text display");
        }
        #endregion

        #region Method

        #region Dispose

        /// <summary>
        /// The container holds the tool tip, and base.Dispose then releases the child controls
        /// added in InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region InitializeComponent

        /// <summary>
        /// Creates every child control, suspends layout and calls BeginInit on the numeric boxes,
        /// sets the properties, wires the handlers, and then resumes layout. BeginInit lets
        /// Minimum, Maximum and Value be set in any order without range errors until EndInit. The
        /// name box, content box, speed list, voice list, digit-reading list, times box and
        /// interval box all call OnEnterBtnClick, so typing a single character writes the bulletin
        /// file.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(BulletinView));
            toolTip1 = new ToolTip(components);
            cmbLayoutMode = new ComboBox();
            textBoxName = new TextBox();
            cmbDisplayEffects = new ComboBox();
            cmbFontName = new ComboBox();
            bulletinCheckGroupBox = new CheckGroupBox();
            groupBox_PlayPeriod = new GroupBox();
            dtPik_program_PlayPeriod_End = new DateTimePicker();
            dtPik_program_PlayPeriod_Start = new DateTimePicker();
            chkBox_program_PlayPeriod = new CheckBox();
            numUpDownDisplaySpeed = new ComboBox();
            groupBox_PlayAging = new GroupBox();
            dtPik_program_PlayAging_End = new DateTimePicker();
            dtPik_program_PlayAging_Start = new DateTimePicker();
            chkBox_program_PlayAging = new CheckBox();
            labelName = new Label();
            numUpDownStayTime = new NumericUpDown();
            labelStayTime = new Label();
            numUpDownH = new NumericUpDown();
            numUpDownY = new NumericUpDown();
            labelDisplayEffects = new Label();
            numUpDownW = new NumericUpDown();
            label1 = new Label();
            numUpDownX = new NumericUpDown();
            labelH = new Label();
            labelDisplaySpeed = new Label();
            labelW = new Label();
            labelX = new Label();
            labelY = new Label();
            ttsCheckGroupBox = new CheckGroupBox();
            label3 = new Label();
            ttsVolumeLabel = new Label();
            oneSkinComboBox = new SkinComboBox();
            label8 = new Label();
            ttsTimesNumericUpDown = new NumericUpDown();
            ttsIntervalNumericUpDown = new NumericUpDown();
            label5 = new Label();
            skinPictureBox1 = new SkinPictureBox();
            ttsVolumeTrackBar = new SkinTrackBar();
            label4 = new Label();
            ttsTypeSkinComboBox = new SkinComboBox();
            richTextBox = new RichTextBox();
            panel1 = new Panel();
            checkBoxBackground = new CheckBox();
            colorComboBoxBG = new ColorCombox();
            colorComboBoxFont = new ColorCombox();
            numUpDownFontSize = new NumericUpDown();
            bulletinCheckGroupBox.SuspendLayout();
            groupBox_PlayPeriod.SuspendLayout();
            groupBox_PlayAging.SuspendLayout();
            ((ISupportInitialize)numUpDownStayTime).BeginInit();
            ((ISupportInitialize)numUpDownH).BeginInit();
            ((ISupportInitialize)numUpDownY).BeginInit();
            ((ISupportInitialize)numUpDownW).BeginInit();
            ((ISupportInitialize)numUpDownX).BeginInit();
            ttsCheckGroupBox.SuspendLayout();
            ((ISupportInitialize)ttsTimesNumericUpDown).BeginInit();
            ((ISupportInitialize)ttsIntervalNumericUpDown).BeginInit();
            ((ISupportInitialize)skinPictureBox1).BeginInit();
            ((ISupportInitialize)ttsVolumeTrackBar).BeginInit();
            panel1.SuspendLayout();
            ((ISupportInitialize)numUpDownFontSize).BeginInit();
            SuspendLayout();
            //
            // cmbLayoutMode
            //
            cmbLayoutMode.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbLayoutMode.FormattingEnabled = true;
            cmbLayoutMode.Location = new Point(7, 84);
            cmbLayoutMode.Margin = new Padding(4, 5, 4, 5);
            cmbLayoutMode.Name = "cmbLayoutMode";
            cmbLayoutMode.Size = new Size(63, 25);
            cmbLayoutMode.TabIndex = 5;
            toolTip1.SetToolTip(cmbLayoutMode, "align");
            cmbLayoutMode.SelectedIndexChanged += OnLayoutModeSelctedIndxChange;
            //
            // textBoxName
            //
            textBoxName.Location = new Point(7, 37);
            textBoxName.Margin = new Padding(4, 5, 4, 5);
            textBoxName.Name = "textBoxName";
            textBoxName.Size = new Size(107, 23);
            textBoxName.TabIndex = 1;
            toolTip1.SetToolTip(textBoxName, "Name");
            textBoxName.TextChanged += OnEnterBtnClick;
            //
            // cmbDisplayEffects
            //
            cmbDisplayEffects.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbDisplayEffects.FormattingEnabled = true;
            cmbDisplayEffects.Location = new Point(119, 37);
            cmbDisplayEffects.Margin = new Padding(4, 5, 4, 5);
            cmbDisplayEffects.Name = "cmbDisplayEffects";
            cmbDisplayEffects.Size = new Size(97, 25);
            cmbDisplayEffects.TabIndex = 3;
            toolTip1.SetToolTip(cmbDisplayEffects, "Display effects");
            cmbDisplayEffects.SelectedIndexChanged += OnEffectsSelectedIndexChange;
            //
            // cmbFontName
            //
            cmbFontName.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbFontName.FormattingEnabled = true;
            cmbFontName.Location = new Point(4, 5);
            cmbFontName.Margin = new Padding(4, 5, 4, 5);
            cmbFontName.Name = "cmbFontName";
            cmbFontName.Size = new Size(77, 24);
            cmbFontName.TabIndex = 1;
            toolTip1.SetToolTip(cmbFontName, "FontName");
            cmbFontName.SelectedIndexChanged += OnFontSelectedChange;
            //
            // bulletinCheckGroupBox
            //
            bulletinCheckGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            bulletinCheckGroupBox.Controls.Add(groupBox_PlayPeriod);
            bulletinCheckGroupBox.Controls.Add(numUpDownDisplaySpeed);
            bulletinCheckGroupBox.Controls.Add(groupBox_PlayAging);
            bulletinCheckGroupBox.Controls.Add(labelName);
            bulletinCheckGroupBox.Controls.Add(numUpDownStayTime);
            bulletinCheckGroupBox.Controls.Add(labelStayTime);
            bulletinCheckGroupBox.Controls.Add(cmbLayoutMode);
            bulletinCheckGroupBox.Controls.Add(numUpDownH);
            bulletinCheckGroupBox.Controls.Add(textBoxName);
            bulletinCheckGroupBox.Controls.Add(numUpDownY);
            bulletinCheckGroupBox.Controls.Add(labelDisplayEffects);
            bulletinCheckGroupBox.Controls.Add(numUpDownW);
            bulletinCheckGroupBox.Controls.Add(label1);
            bulletinCheckGroupBox.Controls.Add(numUpDownX);
            bulletinCheckGroupBox.Controls.Add(cmbDisplayEffects);
            bulletinCheckGroupBox.Controls.Add(labelH);
            bulletinCheckGroupBox.Controls.Add(labelDisplaySpeed);
            bulletinCheckGroupBox.Controls.Add(labelW);
            bulletinCheckGroupBox.Controls.Add(labelX);
            bulletinCheckGroupBox.Controls.Add(labelY);
            bulletinCheckGroupBox.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            bulletinCheckGroupBox.Location = new Point(3, -3);
            bulletinCheckGroupBox.Name = "bulletinCheckGroupBox";
            bulletinCheckGroupBox.Size = new Size(330, 168);
            bulletinCheckGroupBox.TabIndex = 26;
            bulletinCheckGroupBox.TabStop = false;
            bulletinCheckGroupBox.Text = "Text display";
            //
            // groupBox_PlayPeriod
            //
            groupBox_PlayPeriod.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBox_PlayPeriod.Controls.Add(dtPik_program_PlayPeriod_End);
            groupBox_PlayPeriod.Controls.Add(dtPik_program_PlayPeriod_Start);
            groupBox_PlayPeriod.Controls.Add(chkBox_program_PlayPeriod);
            groupBox_PlayPeriod.Location = new Point(220, 81);
            groupBox_PlayPeriod.Margin = new Padding(0);
            groupBox_PlayPeriod.Name = "groupBox_PlayPeriod";
            groupBox_PlayPeriod.Padding = new Padding(4, 5, 4, 5);
            groupBox_PlayPeriod.Size = new Size(107, 72);
            groupBox_PlayPeriod.TabIndex = 22;
            groupBox_PlayPeriod.TabStop = false;
            groupBox_PlayPeriod.Text = "Play Aging";
            //
            // dtPik_program_PlayPeriod_End
            //
            dtPik_program_PlayPeriod_End.Format = DateTimePickerFormat.Time;
            dtPik_program_PlayPeriod_End.Location = new Point(8, 43);
            dtPik_program_PlayPeriod_End.Margin = new Padding(4, 5, 4, 5);
            dtPik_program_PlayPeriod_End.Name = "dtPik_program_PlayPeriod_End";
            dtPik_program_PlayPeriod_End.ShowUpDown = true;
            dtPik_program_PlayPeriod_End.Size = new Size(94, 23);
            dtPik_program_PlayPeriod_End.TabIndex = 7;
            dtPik_program_PlayPeriod_End.Value = new DateTime(2014, 3, 27, 0, 0, 0, 0);
            dtPik_program_PlayPeriod_End.ValueChanged += OnPlayPeriodEndValueChanged;
            //
            // dtPik_program_PlayPeriod_Start
            //
            dtPik_program_PlayPeriod_Start.Format = DateTimePickerFormat.Time;
            dtPik_program_PlayPeriod_Start.Location = new Point(8, 18);
            dtPik_program_PlayPeriod_Start.Margin = new Padding(4, 5, 4, 5);
            dtPik_program_PlayPeriod_Start.Name = "dtPik_program_PlayPeriod_Start";
            dtPik_program_PlayPeriod_Start.ShowUpDown = true;
            dtPik_program_PlayPeriod_Start.Size = new Size(94, 23);
            dtPik_program_PlayPeriod_Start.TabIndex = 7;
            dtPik_program_PlayPeriod_Start.Value = new DateTime(2014, 3, 27, 0, 0, 0, 0);
            dtPik_program_PlayPeriod_Start.ValueChanged += OnPlayPeriodStartValueChanged;
            //
            // chkBox_program_PlayPeriod
            //
            chkBox_program_PlayPeriod.AutoSize = true;
            chkBox_program_PlayPeriod.Location = new Point(9, -3);
            chkBox_program_PlayPeriod.Margin = new Padding(4, 5, 4, 5);
            chkBox_program_PlayPeriod.Name = "chkBox_program_PlayPeriod";
            chkBox_program_PlayPeriod.Size = new Size(92, 21);
            chkBox_program_PlayPeriod.TabIndex = 6;
            chkBox_program_PlayPeriod.Text = "Play Period";
            chkBox_program_PlayPeriod.UseVisualStyleBackColor = true;
            chkBox_program_PlayPeriod.CheckedChanged += OnChkBoxPlayPeriodCheckedChanged;
            //
            // numUpDownDisplaySpeed
            //
            numUpDownDisplaySpeed.DropDownStyle = ComboBoxStyle.DropDownList;
            numUpDownDisplaySpeed.FormattingEnabled = true;
            numUpDownDisplaySpeed.Location = new Point(119, 84);
            numUpDownDisplaySpeed.Name = "numUpDownDisplaySpeed";
            numUpDownDisplaySpeed.Size = new Size(97, 25);
            numUpDownDisplaySpeed.TabIndex = 24;
            numUpDownDisplaySpeed.SelectedIndexChanged += OnEnterBtnClick;
            //
            // groupBox_PlayAging
            //
            groupBox_PlayAging.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBox_PlayAging.Controls.Add(dtPik_program_PlayAging_End);
            groupBox_PlayAging.Controls.Add(dtPik_program_PlayAging_Start);
            groupBox_PlayAging.Controls.Add(chkBox_program_PlayAging);
            groupBox_PlayAging.Location = new Point(220, 9);
            groupBox_PlayAging.Margin = new Padding(0);
            groupBox_PlayAging.Name = "groupBox_PlayAging";
            groupBox_PlayAging.Padding = new Padding(4, 5, 4, 5);
            groupBox_PlayAging.Size = new Size(107, 73);
            groupBox_PlayAging.TabIndex = 23;
            groupBox_PlayAging.TabStop = false;
            groupBox_PlayAging.Text = "Play Aging";
            //
            // dtPik_program_PlayAging_End
            //
            dtPik_program_PlayAging_End.Format = DateTimePickerFormat.Short;
            dtPik_program_PlayAging_End.Location = new Point(9, 45);
            dtPik_program_PlayAging_End.Margin = new Padding(4, 5, 4, 5);
            dtPik_program_PlayAging_End.Name = "dtPik_program_PlayAging_End";
            dtPik_program_PlayAging_End.ShowUpDown = true;
            dtPik_program_PlayAging_End.Size = new Size(93, 23);
            dtPik_program_PlayAging_End.TabIndex = 7;
            dtPik_program_PlayAging_End.ValueChanged += OnPlayAgingEndValueChanged;
            //
            // dtPik_program_PlayAging_Start
            //
            dtPik_program_PlayAging_Start.Format = DateTimePickerFormat.Short;
            dtPik_program_PlayAging_Start.Location = new Point(9, 19);
            dtPik_program_PlayAging_Start.Margin = new Padding(4, 5, 4, 5);
            dtPik_program_PlayAging_Start.Name = "dtPik_program_PlayAging_Start";
            dtPik_program_PlayAging_Start.ShowUpDown = true;
            dtPik_program_PlayAging_Start.Size = new Size(93, 23);
            dtPik_program_PlayAging_Start.TabIndex = 7;
            dtPik_program_PlayAging_Start.ValueChanged += OnPlayAgingStartValueChanged;
            //
            // chkBox_program_PlayAging
            //
            chkBox_program_PlayAging.AutoSize = true;
            chkBox_program_PlayAging.Location = new Point(9, 0);
            chkBox_program_PlayAging.Margin = new Padding(4, 5, 4, 5);
            chkBox_program_PlayAging.Name = "chkBox_program_PlayAging";
            chkBox_program_PlayAging.Size = new Size(88, 21);
            chkBox_program_PlayAging.TabIndex = 6;
            chkBox_program_PlayAging.Text = "Play Aging";
            chkBox_program_PlayAging.UseVisualStyleBackColor = true;
            chkBox_program_PlayAging.CheckedChanged += OnChkBoxPlayAgingCheckedChanged;
            //
            // labelName
            //
            labelName.AutoSize = true;
            labelName.Location = new Point(7, 19);
            labelName.Margin = new Padding(4, 0, 4, 0);
            labelName.Name = "labelName";
            labelName.Size = new Size(43, 17);
            labelName.TabIndex = 0;
            labelName.Text = "Name";
            //
            // numUpDownStayTime
            //
            numUpDownStayTime.Location = new Point(144, 125);
            numUpDownStayTime.Margin = new Padding(4, 5, 4, 5);
            numUpDownStayTime.Maximum = new decimal(new int[] { 128, 0, 0, 0 });
            numUpDownStayTime.Name = "numUpDownStayTime";
            numUpDownStayTime.Size = new Size(72, 23);
            numUpDownStayTime.TabIndex = 2;
            numUpDownStayTime.Value = new decimal(new int[] { 1, 0, 0, 0 });
            numUpDownStayTime.ValueChanged += OnStayTimeChange;
            //
            // labelStayTime
            //
            labelStayTime.AutoSize = true;
            labelStayTime.Location = new Point(141, 109);
            labelStayTime.Margin = new Padding(4, 0, 4, 0);
            labelStayTime.Name = "labelStayTime";
            labelStayTime.Size = new Size(75, 17);
            labelStayTime.TabIndex = 0;
            labelStayTime.Text = "Stay time(s)";
            //
            // numUpDownH
            //
            numUpDownH.Location = new Point(95, 125);
            numUpDownH.Margin = new Padding(4, 5, 4, 5);
            numUpDownH.Name = "numUpDownH";
            numUpDownH.Size = new Size(46, 23);
            numUpDownH.TabIndex = 2;
            numUpDownH.ValueChanged += OnCustomSizeValueChanged;
            //
            // numUpDownY
            //
            numUpDownY.Location = new Point(7, 125);
            numUpDownY.Margin = new Padding(4, 5, 4, 5);
            numUpDownY.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            numUpDownY.Name = "numUpDownY";
            numUpDownY.Size = new Size(38, 23);
            numUpDownY.TabIndex = 2;
            numUpDownY.ValueChanged += OnCustomSizeValueChanged;
            //
            // labelDisplayEffects
            //
            labelDisplayEffects.AutoSize = true;
            labelDisplayEffects.Location = new Point(116, 19);
            labelDisplayEffects.Margin = new Padding(4, 0, 4, 0);
            labelDisplayEffects.Name = "labelDisplayEffects";
            labelDisplayEffects.Size = new Size(92, 17);
            labelDisplayEffects.TabIndex = 0;
            labelDisplayEffects.Text = "Display effects";
            //
            // numUpDownW
            //
            numUpDownW.Location = new Point(48, 125);
            numUpDownW.Margin = new Padding(4, 5, 4, 5);
            numUpDownW.Name = "numUpDownW";
            numUpDownW.Size = new Size(46, 23);
            numUpDownW.TabIndex = 2;
            numUpDownW.ValueChanged += OnCustomSizeValueChanged;
            //
            // label1
            //
            label1.AutoSize = true;
            label1.Location = new Point(7, 65);
            label1.Margin = new Padding(4, 0, 4, 0);
            label1.Name = "label1";
            label1.Size = new Size(36, 17);
            label1.TabIndex = 4;
            label1.Text = "align";
            //
            // numUpDownX
            //
            numUpDownX.Location = new Point(77, 85);
            numUpDownX.Margin = new Padding(4, 5, 4, 5);
            numUpDownX.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            numUpDownX.Name = "numUpDownX";
            numUpDownX.Size = new Size(38, 23);
            numUpDownX.TabIndex = 2;
            numUpDownX.ValueChanged += OnCustomSizeValueChanged;
            //
            // labelH
            //
            labelH.AutoSize = true;
            labelH.Location = new Point(92, 109);
            labelH.Margin = new Padding(4, 0, 4, 0);
            labelH.Name = "labelH";
            labelH.Size = new Size(46, 17);
            labelH.TabIndex = 0;
            labelH.Text = "Height";
            //
            // labelDisplaySpeed
            //
            labelDisplaySpeed.AutoSize = true;
            labelDisplaySpeed.Location = new Point(116, 65);
            labelDisplaySpeed.Margin = new Padding(4, 0, 4, 0);
            labelDisplaySpeed.Name = "labelDisplaySpeed";
            labelDisplaySpeed.Size = new Size(90, 17);
            labelDisplaySpeed.TabIndex = 0;
            labelDisplaySpeed.Text = "Display speed";
            //
            // labelW
            //
            labelW.AutoSize = true;
            labelW.Location = new Point(45, 109);
            labelW.Margin = new Padding(4, 0, 4, 0);
            labelW.Name = "labelW";
            labelW.Size = new Size(42, 17);
            labelW.TabIndex = 0;
            labelW.Text = "Width";
            //
            // labelX
            //
            labelX.AutoSize = true;
            labelX.Location = new Point(75, 65);
            labelX.Margin = new Padding(4, 0, 4, 0);
            labelX.Name = "labelX";
            labelX.Size = new Size(16, 17);
            labelX.TabIndex = 0;
            labelX.Text = "X";
            //
            // labelY
            //
            labelY.AutoSize = true;
            labelY.Location = new Point(7, 109);
            labelY.Margin = new Padding(4, 0, 4, 0);
            labelY.Name = "labelY";
            labelY.Size = new Size(15, 17);
            labelY.TabIndex = 0;
            labelY.Text = "Y";
            //
            // ttsCheckGroupBox
            //
            ttsCheckGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ttsCheckGroupBox.Controls.Add(label3);
            ttsCheckGroupBox.Controls.Add(ttsVolumeLabel);
            ttsCheckGroupBox.Controls.Add(oneSkinComboBox);
            ttsCheckGroupBox.Controls.Add(label8);
            ttsCheckGroupBox.Controls.Add(ttsTimesNumericUpDown);
            ttsCheckGroupBox.Controls.Add(ttsIntervalNumericUpDown);
            ttsCheckGroupBox.Controls.Add(label5);
            ttsCheckGroupBox.Controls.Add(skinPictureBox1);
            ttsCheckGroupBox.Controls.Add(ttsVolumeTrackBar);
            ttsCheckGroupBox.Controls.Add(label4);
            ttsCheckGroupBox.Controls.Add(ttsTypeSkinComboBox);
            ttsCheckGroupBox.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            ttsCheckGroupBox.Location = new Point(635, 0);
            ttsCheckGroupBox.Name = "ttsCheckGroupBox";
            ttsCheckGroupBox.Size = new Size(200, 164);
            ttsCheckGroupBox.TabIndex = 27;
            ttsCheckGroupBox.TabStop = false;
            ttsCheckGroupBox.Text = "Voice broadcast";
            //
            // label3
            //
            label3.AutoSize = true;
            label3.Location = new Point(4, 16);
            label3.Name = "label3";
            label3.Size = new Size(40, 17);
            label3.TabIndex = 76;
            label3.Text = "Voice";
            //
            // ttsVolumeLabel
            //
            ttsVolumeLabel.AutoSize = true;
            ttsVolumeLabel.Location = new Point(169, 124);
            ttsVolumeLabel.Name = "ttsVolumeLabel";
            ttsVolumeLabel.Size = new Size(29, 17);
            ttsVolumeLabel.TabIndex = 94;
            ttsVolumeLabel.Text = "100";
            //
            // oneSkinComboBox
            //
            oneSkinComboBox.BaseColor = SystemColors.Control;
            oneSkinComboBox.BorderColor = SystemColors.ButtonShadow;
            oneSkinComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            oneSkinComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            oneSkinComboBox.FormattingEnabled = true;
            oneSkinComboBox.Location = new Point(6, 78);
            oneSkinComboBox.Name = "oneSkinComboBox";
            oneSkinComboBox.Size = new Size(188, 24);
            oneSkinComboBox.TabIndex = 93;
            oneSkinComboBox.WaterText = "";
            oneSkinComboBox.SelectedIndexChanged += OnEnterBtnClick;
            //
            // label8
            //
            label8.AutoSize = true;
            label8.Location = new Point(3, 62);
            label8.Name = "label8";
            label8.Size = new Size(94, 17);
            label8.TabIndex = 92;
            label8.Text = "Digital reading";
            //
            // ttsTimesNumericUpDown
            //
            ttsTimesNumericUpDown.Location = new Point(6, 119);
            ttsTimesNumericUpDown.Margin = new Padding(4, 5, 4, 5);
            ttsTimesNumericUpDown.Name = "ttsTimesNumericUpDown";
            ttsTimesNumericUpDown.Size = new Size(39, 23);
            ttsTimesNumericUpDown.TabIndex = 89;
            ttsTimesNumericUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
            ttsTimesNumericUpDown.ValueChanged += OnEnterBtnClick;
            //
            // ttsIntervalNumericUpDown
            //
            ttsIntervalNumericUpDown.Location = new Point(49, 119);
            ttsIntervalNumericUpDown.Margin = new Padding(4, 5, 4, 5);
            ttsIntervalNumericUpDown.Name = "ttsIntervalNumericUpDown";
            ttsIntervalNumericUpDown.Size = new Size(51, 23);
            ttsIntervalNumericUpDown.TabIndex = 85;
            ttsIntervalNumericUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
            ttsIntervalNumericUpDown.ValueChanged += OnEnterBtnClick;
            //
            // label5
            //
            label5.AutoSize = true;
            label5.Location = new Point(46, 103);
            label5.Margin = new Padding(4, 0, 4, 0);
            label5.Name = "label5";
            label5.Size = new Size(65, 17);
            label5.TabIndex = 84;
            label5.Text = "Interval(s)";
            //
            // skinPictureBox1
            //
            skinPictureBox1.BackColor = Color.Transparent;
            skinPictureBox1.Image = (Image)resources.GetObject("skinPictureBox1.Image");
            skinPictureBox1.Location = new Point(100, 122);
            skinPictureBox1.Name = "skinPictureBox1";
            skinPictureBox1.Size = new Size(20, 17);
            skinPictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            skinPictureBox1.TabIndex = 83;
            skinPictureBox1.TabStop = false;
            //
            // ttsVolumeTrackBar
            //
            ttsVolumeTrackBar.AutoSize = false;
            ttsVolumeTrackBar.BackColor = Color.Transparent;
            ttsVolumeTrackBar.Bar = (Image)resources.GetObject("ttsVolumeTrackBar.Bar");
            ttsVolumeTrackBar.BarStyle = HSLTrackBarStyle.Img;
            ttsVolumeTrackBar.Location = new Point(124, 121);
            ttsVolumeTrackBar.Name = "ttsVolumeTrackBar";
            ttsVolumeTrackBar.Size = new Size(46, 23);
            ttsVolumeTrackBar.TabIndex = 81;
            ttsVolumeTrackBar.Track = (Image)resources.GetObject("ttsVolumeTrackBar.Track");
            ttsVolumeTrackBar.Value = 50;
            ttsVolumeTrackBar.Scroll += OnTTSVolumeChanged;
            //
            // label4
            //
            label4.AutoSize = true;
            label4.Location = new Point(4, 103);
            label4.Name = "label4";
            label4.Size = new Size(39, 17);
            label4.TabIndex = 79;
            label4.Text = "times";
            //
            // ttsTypeSkinComboBox
            //
            ttsTypeSkinComboBox.BaseColor = SystemColors.Control;
            ttsTypeSkinComboBox.BorderColor = SystemColors.ButtonShadow;
            ttsTypeSkinComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            ttsTypeSkinComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            ttsTypeSkinComboBox.FormattingEnabled = true;
            ttsTypeSkinComboBox.Location = new Point(6, 34);
            ttsTypeSkinComboBox.Name = "ttsTypeSkinComboBox";
            ttsTypeSkinComboBox.Size = new Size(188, 24);
            ttsTypeSkinComboBox.TabIndex = 78;
            ttsTypeSkinComboBox.WaterText = "";
            ttsTypeSkinComboBox.SelectedIndexChanged += OnEnterBtnClick;
            //
            // richTextBox
            //
            richTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            richTextBox.Location = new Point(337, 42);
            richTextBox.Margin = new Padding(4, 5, 4, 5);
            richTextBox.MaxLength = 1000;
            richTextBox.Name = "richTextBox";
            richTextBox.Size = new Size(298, 111);
            richTextBox.TabIndex = 28;
            richTextBox.Text = "";
            richTextBox.TextChanged += OnEnterBtnClick;
            //
            // panel1
            //
            panel1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            panel1.Controls.Add(checkBoxBackground);
            panel1.Controls.Add(colorComboBoxBG);
            panel1.Controls.Add(colorComboBoxFont);
            panel1.Controls.Add(numUpDownFontSize);
            panel1.Controls.Add(cmbFontName);
            panel1.Location = new Point(337, 6);
            panel1.Margin = new Padding(4, 5, 4, 5);
            panel1.Name = "panel1";
            panel1.Size = new Size(298, 33);
            panel1.TabIndex = 29;
            //
            // checkBoxBackground
            //
            checkBoxBackground.AutoSize = true;
            checkBoxBackground.Location = new Point(185, 7);
            checkBoxBackground.Margin = new Padding(4, 5, 4, 5);
            checkBoxBackground.Name = "checkBoxBackground";
            checkBoxBackground.Size = new Size(156, 20);
            checkBoxBackground.TabIndex = 67;
            checkBoxBackground.Text = "Transparent background";
            checkBoxBackground.UseVisualStyleBackColor = true;
            checkBoxBackground.CheckedChanged += OnBackgroundTranspCheckedChange;
            //
            // colorComboBoxBG
            //
            colorComboBoxBG.BackColor = Color.Black;
            colorComboBoxBG.BorderStyle = BorderStyle.FixedSingle;
            colorComboBoxBG.Location = new Point(158, 7);
            colorComboBoxBG.Margin = new Padding(3, 17, 3, 17);
            colorComboBoxBG.Name = "colorComboBoxBG";
            colorComboBoxBG.SelectColor = Color.Black;
            colorComboBoxBG.Size = new Size(20, 19);
            colorComboBoxBG.TabIndex = 66;
            colorComboBoxBG.Click += OnBgColorChange;
            //
            // colorComboBoxFont
            //
            colorComboBoxFont.BackColor = Color.White;
            colorComboBoxFont.BorderStyle = BorderStyle.FixedSingle;
            colorComboBoxFont.Location = new Point(132, 7);
            colorComboBoxFont.Margin = new Padding(3, 13, 3, 13);
            colorComboBoxFont.Name = "colorComboBoxFont";
            colorComboBoxFont.SelectColor = Color.White;
            colorComboBoxFont.Size = new Size(20, 19);
            colorComboBoxFont.TabIndex = 65;
            colorComboBoxFont.Click += OnFontColorChange;
            //
            // numUpDownFontSize
            //
            numUpDownFontSize.Location = new Point(83, 6);
            numUpDownFontSize.Margin = new Padding(4, 5, 4, 5);
            numUpDownFontSize.Maximum = new decimal(new int[] { 200, 0, 0, 0 });
            numUpDownFontSize.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
            numUpDownFontSize.Name = "numUpDownFontSize";
            numUpDownFontSize.Size = new Size(42, 21);
            numUpDownFontSize.TabIndex = 3;
            numUpDownFontSize.Value = new decimal(new int[] { 12, 0, 0, 0 });
            numUpDownFontSize.ValueChanged += OnFontSizeValueChange;
            //
            // BulletinView
            //
            AutoScaleDimensions = new SizeF(6F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(panel1);
            Controls.Add(richTextBox);
            Controls.Add(ttsCheckGroupBox);
            Controls.Add(bulletinCheckGroupBox);
            Font = new Font("微软雅黑", 7.8F, FontStyle.Regular, GraphicsUnit.Point, 134);
            Margin = new Padding(3, 4, 3, 4);
            Name = "BulletinView";
            Size = new Size(838, 165);
            bulletinCheckGroupBox.ResumeLayout(false);
            bulletinCheckGroupBox.PerformLayout();
            groupBox_PlayPeriod.ResumeLayout(false);
            groupBox_PlayPeriod.PerformLayout();
            groupBox_PlayAging.ResumeLayout(false);
            groupBox_PlayAging.PerformLayout();
            ((ISupportInitialize)numUpDownStayTime).EndInit();
            ((ISupportInitialize)numUpDownH).EndInit();
            ((ISupportInitialize)numUpDownY).EndInit();
            ((ISupportInitialize)numUpDownW).EndInit();
            ((ISupportInitialize)numUpDownX).EndInit();
            ttsCheckGroupBox.ResumeLayout(false);
            ttsCheckGroupBox.PerformLayout();
            ((ISupportInitialize)ttsTimesNumericUpDown).EndInit();
            ((ISupportInitialize)ttsIntervalNumericUpDown).EndInit();
            ((ISupportInitialize)skinPictureBox1).EndInit();
            ((ISupportInitialize)ttsVolumeTrackBar).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((ISupportInitialize)numUpDownFontSize).EndInit();
            ResumeLayout(false);
        }

        #endregion

        #region Config

        /// <summary>
        /// 初始化数据
        /// </summary>
        /// <param name="bt">滚动字幕</param>
        public void Config(ref BulletinType bt,ScreenNode screenInfo)
        {
            // Config takes bt by ref but only keeps the same object in this.bt, so the handlers
            // and the area clamping below change the caller's object directly.
            try
            {
                // While firstConfig is true, OnEnterBtnClick, OnCustomSizeValueChanged and the
                // play-window handlers return at once. So filling the controls from bt below
                // neither saves the file nor runs the range checks.
                firstConfig = true;
                #region 初始化语言
                // A bad language code only gets logged here, and Config carries on to fill the
                // controls.
                try
                {
                    // Turns an underscore-separated code into the hyphen form that CultureInfo
                    // accepts, for example en_US into en-US.
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                    Localizer.Revert(this, store);
                    Localizer.Localize(this, GobalData.allcatalog, store);
                }
                catch (Exception ex)
                {
                    logger.ErrorFormat("Config >> ERROR>{0:s}", ex.Message);
                }
                #endregion
                // When the language is being switched, only the relabelling above runs. The
                // controls keep their current values and bt and screenInfo are not replaced.
                if (GobalData.IsChangeLanguage )
                {
                    firstConfig = false;
                    return;
                }
                    // 初始化Localizer.
                    ttsCheckGroupBox.Text = GobalData.allcatalog.GetString("Voice broadcast");
                bulletinCheckGroupBox.Text = GobalData.allcatalog.GetString("Text display");  

                firstConfig = true;
                // These calls on the main form's middle view run before bt and screenInfo are
                // stored, so they do not depend on the new bulletin.
                GobalData.MainForm.MiddleView.OnIsShowVideo(false, null);
                GobalData.MainForm.MiddleView.OnIsShowPictrue(true, this);
                this.bt = bt;
                this.screenInfo = screenInfo;
                // The main view gets the stored alpha, and OnAlphaChange later writes a changed
                // alpha back into bt.transparency.
                GobalData.MainForm.MiddleView.AlphaValue = this.bt.transparency;
            
                firstConfig = true;
                // Each Init method clears and refills its list, so the lists must be filled before
                // any SelectedIndex below. An index outside a list throws, the outer catch logs
                // it, and the remaining controls stay as they were.
                InitFontName();                 //字体名称
                InitLayoutMode();               //布局设置
                // With false, only the effects whose keys are 0, 2 to 6 or 44 to 47 are listed, so
                // a list index is not an effect key. If the keys come in ascending order, list
                // index 1 is key 2.
                InitDisplayEffects(false);      //显示效果
                InitDisplaySpeed();             //显示速度
                InitTTSType();                 //语音类型
                InitTTSOne();                  //数字处理



                // The maxima must be set before the Value assignments below, because a value above
                // Maximum makes NumericUpDown throw.
                numUpDownX.Maximum = screenInfo.Obj.w;
                // X and W are bounded by the screen width, and Y and H by its height.
                numUpDownY.Maximum = screenInfo.Obj.h;
                numUpDownW.Maximum = screenInfo.Obj.w;
                numUpDownH.Maximum = screenInfo.Obj.h;

                // Setting these texts raises TextChanged, so OnEnterBtnClick runs and returns at
                // once because firstConfig is true.
                richTextBox.Text = bt.content;
                textBoxName.Text = bt.name;
                // display_speed is stored 1-based and the list is 0-based. A stored speed of 16
                // therefore selects index 15, the last of the 16 default entries.
                numUpDownDisplaySpeed.SelectedIndex = this.bt.display_speed - 1;
                // If the value differs, this runs OnStayTimeChange, which does not look at
                // firstConfig: it writes the same value back to bt and sets programSaved to false.
                // A stored value above 128 throws here.
                numUpDownStayTime.Value = this.bt.stay_time;
                // The stored colours are text and are converted back to Color for the pickers.
                colorComboBoxFont.SelectColor = GlobalHelper.OnConvertStringToColor(bt.font_color);  
                colorComboBoxBG.SelectColor = GlobalHelper.OnConvertStringToColor(bt.bg_color);
                // Selecting a layout runs OnLayoutModeSelctedIndxChange, which has no firstConfig
                // check. For Custom it raises the W and H minimum to 8 and fills both with the
                // full screen size; the values from bt are put back further down, and a stored w
                // or h below 8 then throws.
                cmbLayoutMode.SelectedIndex = bt.layout_mode;
                // This runs OnEffectsSelectedIndexChange, which rebuilds the speed list and can
                // write display_speed and stay_time into bt while firstConfig is true.
                cmbDisplayEffects.SelectedIndex = bt.display_effects;
                // This reads bt.stay_time after the effect handler may have set it to 0, 1 or 5,
                // so the box ends up matching bt.
                numUpDownStayTime.Value = bt.stay_time;

                // The font is matched by object. If the lookup result is not among the listed
                // items, SelectedIndex stays at -1, and the code falls back to the first font.
                SystemFontsInfo sf = FormPublicMethod.OnGetSystemPathForFontName(bt.font);
                cmbFontName.SelectedItem = sf;
                if (cmbFontName.SelectedIndex < 0)
                {
                    cmbFontName.SelectedIndex = 0;
                }

                // The font size box has a minimum of 10. Smaller stored sizes are raised to 10
                // here so that setting Value does not throw.
                numUpDownFontSize.Value = bt.font_size < 10 ? 10 : bt.font_size;

                //开始日期
                dtPik_program_PlayAging_Start.Value = string.IsNullOrEmpty(bt.start_date) ? new DateTime(1990, 1, 15) : System.DateTime.Parse(bt.start_date);

                //结束日期
                dtPik_program_PlayAging_End.Value = string.IsNullOrEmpty(bt.stop_date) ? new DateTime(1990, 1, 15) : System.DateTime.Parse(bt.stop_date);

                // An empty play_aging string means off; any other text goes through
                // OnConvertStringToBool.
                chkBox_program_PlayAging.Checked = string.IsNullOrEmpty(bt.play_aging) ? false : FormPublicMethod.OnConvertStringToBool(bt.play_aging);

                //开始播放时间
                dtPik_program_PlayPeriod_Start.Value = string.IsNullOrEmpty(bt.ontime) ? Convert.ToDateTime("00:00:00") : Convert.ToDateTime(bt.ontime);

                //结束播放时间
                dtPik_program_PlayPeriod_End.Value = string.IsNullOrEmpty(bt.offtime) ? Convert.ToDateTime("23:59:59") : Convert.ToDateTime(bt.offtime);

                chkBox_program_PlayPeriod.Checked = string.IsNullOrEmpty(bt.play_peroid) ? false : FormPublicMethod.OnConvertStringToBool(bt.play_peroid);

                // The CheckedChanged handlers return during Config, so the pickers are enabled or
                // disabled here directly from the loaded check states.
                OnSetPlayAgingEnable(chkBox_program_PlayAging.Checked);
                OnSetPlayPeriodEnable(chkBox_program_PlayPeriod.Checked);

                richTextBox.ForeColor = colorComboBoxFont.SelectColor;
                // The preview font is built from the selected font item's text and the size box,
                // the same two values OnEnterBtnClick stores.
                richTextBox.Font = new Font(cmbFontName.SelectedItem.ToString(), (float)numUpDownFontSize.Value);
                // With bg_transparency set, the preview background is drawn black, and the stored
                // bg_color is not shown.
                richTextBox.BackColor = this.bt.bg_transparency == 0 ? colorComboBoxBG.SelectColor : Color.Black;

                // An area that runs past the screen edge is reset to start at 0 and span the full
                // screen width. This also keeps the values within the Maximum just set on the X
                // and W boxes. For example, x=100 and w=200 on a 256-wide screen become x=0 and
                // w=256.
                if (this.bt.x + this.bt.w > screenInfo.Obj.w)
                {
                    this.bt.x = 0;
                    this.bt.w = screenInfo.Obj.w;
                }
                if (this.bt.y + this.bt.h > this.screenInfo.Obj.h)
                {
                    this.bt.y = 0;
                    this.bt.h = this.screenInfo.Obj.h;
                }

                // Each assignment raises OnCustomSizeValueChanged, which returns during Config.
                // The clamping above keeps x plus w within the width and y plus h within the
                // height.
                numUpDownX.Value = this.bt.x;
                numUpDownY.Value = this.bt.y;
                numUpDownW.Value = this.bt.w;
                numUpDownH.Value = this.bt.h;
                // Only is_checked 1 ticks the box; any other stored value leaves it unticked.
                bulletinCheckGroupBox.Checked = this.bt.is_checked == 1;

                ttsCheckGroupBox.Checked = this.bt.tts_enable == 1;
                // tts_gender is used directly as the voice list index, so it has to be 0 to 5; any
                // other value throws and ends Config in the catch.
                ttsTypeSkinComboBox.SelectedIndex = this.bt.tts_gender;
                ttsIntervalNumericUpDown.Value = this.bt.tts_silent;
                ttsTimesNumericUpDown.Value = this.bt.tts_loop;
                // The label shows the number itself, so it reads the same as the slider value.
                ttsVolumeTrackBar.Value = this.bt.tts_volume;
                ttsVolumeLabel.Text = "" + this.bt.tts_volume;
                // tts_number picks the digit-reading entry by position: 0, 1 or 2.
                oneSkinComboBox.SelectedIndex = this.bt.tts_number;  
                // The protocol is compared with the integer value of Protocol_G2.Protocol_Second.
                if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    // Voice read-out is enabled only for these three device_type values under
                    // protocol version 2.
                    if (screenInfo.Obj.device_type == 11608
                        || screenInfo.Obj.device_type == 10328 || screenInfo.Obj.device_type == 8536)
                    {
                        ttsCheckGroupBox.Enabled = true;
                    }
                    else
                    {
                        ttsCheckGroupBox.Enabled = false;
                    }

                    // For protocol version 2 the speed index is set again from display_speed,
                    // after the effect selection above may have rebuilt the speed list.
                    numUpDownDisplaySpeed.SelectedIndex = this.bt.display_speed - 1;
                }
                else
                {
                    // Any protocol version other than 2 forces the first speed entry and turns
                    // voice read-out off.
                    numUpDownDisplaySpeed.SelectedIndex = 0;
                    ttsCheckGroupBox.Enabled = false;
                }

                firstConfig = true;
                // Config ends with the flag cleared so that later user edits go through the
                // handlers. Any exception inside Config clears it as well, in the catch block.
                firstConfig = false;
            }
            catch (Exception ex)
            {
                firstConfig = false;
                logger.ErrorFormat("Config >> ERROR>{0:s}", ex.Message);
            }
        }

        #endregion

        #region OnAlphaChange

        /// <summary>
        /// 改变文字播放区域的alpha值
        /// </summary>
        /// <param name="alpha">alpha</param>
        internal void OnAlphaChange(int alpha)
        {
            // bt is null until Config has run; a call before then throws inside the try and is
            // only logged.
            try
            {
                // Only the value and the unsaved flag change here. The bulletin file is written
                // later, by OnEnterBtnClick.
                bt.transparency = alpha;
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnAlphaChange >> ERROR>{0:s}", ex.Message);
            }
        }

        #endregion

        #region OnEnterBtnClick

        /// <summary>
        /// This handler is shared by many controls and saves on every change. It does nothing
        /// during Config, and it stops with a message box if the name or content is empty.
        /// </summary>
        private void OnEnterBtnClick(object sender, EventArgs e)
        {
            // Runs on every change of the wired controls, and its effect reaches disk at once
            // through SaveToFile at the end.
            try
            {
                if (firstConfig)
                {
                    return;
                }

                // Because this is the name box's TextChanged handler, deleting the last character
                // of the name brings up this message straight away.
                if (string.IsNullOrEmpty(textBoxName.Text))
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("Bulletin name is NULL!"));
                    textBoxName.Focus();
                    textBoxName.SelectAll();
                    return;
                }

                // The same happens when the content box is emptied before new text is typed, since
                // its TextChanged also comes here.
                if (string.IsNullOrEmpty(richTextBox.Text))
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("Bulletin content is NULL!"));
                    richTextBox.Focus();
                    richTextBox.SelectAll();
                    return;
                }

                bt.name = textBoxName.Text;
                // layout_mode is the list position from InitLayoutMode, where 2 is the Custom
                // entry.
                bt.layout_mode = cmbLayoutMode.SelectedIndex;  
                // X, Y, W and H are copied into bt only in the Custom layout. Other layouts leave
                // bt's area unchanged. The check compares against the translated text, so it
                // depends on the current catalog.
                if (cmbLayoutMode.SelectedItem.ToString() == GobalData.allcatalog.GetString("Custom"))//自定义
                {
                    bt.x = (int)numUpDownX.Value;
                    bt.y = (int)numUpDownY.Value;
                    bt.w = (int)numUpDownW.Value;
                    bt.h = (int)numUpDownH.Value;

                    if (bt.x + bt.w > screenInfo.Obj.w)
                    {
                        bt.x = 0;
                        bt.w = screenInfo.Obj.w;
                    }
                    if (bt.y + bt.h > screenInfo.Obj.h)
                    {
                        bt.y = 0;
                        bt.h = screenInfo.Obj.h;
                    }
                }

                // The stored effect name is the translated list text, and
                // OnEffectsSelectedIndexChange maps that name back to an effect number.
                bt.display_effects_name = cmbDisplayEffects.SelectedItem.ToString() ;
                bt.display_effects = cmbDisplayEffects.SelectedIndex ;
                // The list holds 1 to n in order, so index 0 becomes speed 1.
                bt.display_speed = numUpDownDisplaySpeed.SelectedIndex + 1;
                bt.stay_time = (int)numUpDownStayTime.Value;
                // The check states are stored as strings, and Config reads them back with
                // OnConvertStringToBool.
                bt.play_aging = FormPublicMethod.OnConvertBoolToString(chkBox_program_PlayAging.Checked);
                bt.play_peroid = FormPublicMethod.OnConvertBoolToString(chkBox_program_PlayPeriod.Checked);
                // Colours are converted to strings here, and Config turns them back with
                // OnConvertStringToColor.
                bt.font_color = GlobalHelper.OnConvertColorToString(colorComboBoxFont.SelectColor);
                bt.bg_color = GlobalHelper.OnConvertColorToString(colorComboBoxBG.SelectColor);
                // The font is stored by its list item's text, and Config maps it back to a font
                // entry with OnGetSystemPathForFontName.
                bt.font = cmbFontName.SelectedItem.ToString();
                bt.font_size = (int)numUpDownFontSize.Value;
                bt.content = richTextBox.Text;
                // Both group box states are stored as 1 or 0 and read back in Config by comparing
                // with 1.
                bt.is_checked = bulletinCheckGroupBox.Checked ? 1 : 0;
                bt.tts_enable = ttsCheckGroupBox.Checked ? 1 : 0;

                // With voice read-out unticked, every tts field except tts_enable keeps its
                // previous value in bt.
                if (ttsCheckGroupBox.Checked)
                {
                    // Each voice choice maps to fixed gender, effect, tone and speed values.
                    // Indices 6 and 7 have cases here, but InitTTSType adds only six entries (0 to
                    // 5), so those two cases are never reached from the list.
                    switch (ttsTypeSkinComboBox.SelectedIndex)
                    {
                        case 2:
                            {
                                // Indices 2 and 3 use tone 65 and 70 with speed 25, while 0 and 1
                                // use tone 50 with speed 30.
                                bt.tts_gender = 0; bt.tts_one = 0; bt.tts_effect = 0; bt.tts_tone = 65; bt.tts_speed = 25;
                                break;
                            }
                        case 3:
                            {
                                bt.tts_gender = 1; bt.tts_one = 0; bt.tts_effect = 0; bt.tts_tone = 70; bt.tts_speed = 25;
                                break;
                            }
                        case 0:
                            {
                                bt.tts_gender = 0; bt.tts_one = 0; bt.tts_effect = 0; bt.tts_tone = 50; bt.tts_speed = 30;
                                break;
                            }
                        case 1:
                            {
                                bt.tts_gender = 1; bt.tts_one = 0; bt.tts_effect = 0; bt.tts_tone = 50; bt.tts_speed = 30;
                                break;
                            }
                        case 6:
                            {
                                // These cases set effect 2 with the tones and speed of cases 2 and
                                // 3.
                                bt.tts_gender = 0; bt.tts_one = 0; bt.tts_effect = 2; bt.tts_tone = 65; bt.tts_speed = 25;
                                break;
                            }
                        case 7:
                            {
                                bt.tts_gender = 1; bt.tts_one = 0; bt.tts_effect = 2; bt.tts_tone = 70; bt.tts_speed = 25;
                                break;
                            }
                        case 4:
                            {
                                // Indices 4 and 5 differ from 0 and 1 only in tts_effect, which is
                                // 2 here.
                                bt.tts_gender = 0; bt.tts_one = 0; bt.tts_effect = 2; bt.tts_tone = 50; bt.tts_speed = 30;
                                break;
                            }
                        case 5:
                            {
                                bt.tts_gender = 1; bt.tts_one = 0; bt.tts_effect = 2; bt.tts_tone = 50; bt.tts_speed = 30;
                                break;
                            }
                    }
                    // The interval box value in seconds, as its label shows, is stored as
                    // tts_silent.
                    bt.tts_silent = (int)ttsIntervalNumericUpDown.Value;
                    bt.tts_number = oneSkinComboBox.SelectedIndex;
                    // This overwrites the tts_gender set in the switch above with the raw list
                    // index. After this line, tts_gender holds 0 to 5, not just 0 or 1, and Config
                    // reads it back as that same index.
                    bt.tts_gender = ttsTypeSkinComboBox.SelectedIndex;
                    bt.tts_volume = ttsVolumeTrackBar.Value;
                    // The times box value is stored as tts_loop, which Config puts back into the
                    // same box.
                    bt.tts_loop = (int)ttsTimesNumericUpDown.Value;
                }

                // The screen keeps exactly one bulletin, so the list is cleared and bt is added
                // again before every save.
                screenInfo.Bulletins.Items.Clear();
                // The same bt object is added, not a copy, so later edits to bt are in the list
                // before the next save.
                screenInfo.Bulletins.Items.Add(bt);
                // The file name is built from the screen's unique_identifier. It is stored
                // relative to the project path and saved under ProjectPath.
                screenInfo.Obj.bulletin_path = GobalData.bulletinPath + screenInfo.Obj.unique_identifier + "_bulletin.xml";
                // For a unique_identifier of 7 the stored path is bulletinPath followed by
                // 7_bulletin.xml. A failed save is only logged, and the stored path has already
                // changed by then.
                screenInfo.Bulletins.SaveToFile(GobalData.ProjectPath + screenInfo.Obj.bulletin_path);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnEnterBtnClick >> ERROR>{0:s}", ex.Message);
            }
        }

        #endregion

        #region 字体选中更改事件
        /// <summary>
        /// Only the preview changes here; bt.font is written when OnEnterBtnClick next runs.
        /// </summary>
        private void OnFontSelectedChange(object sender, EventArgs e)
        {
            richTextBox.Font = new Font(cmbFontName.SelectedItem.ToString(), (float)numUpDownFontSize.Value);
        }
        #endregion

        #region 字体大小更改事件
        /// <summary>
        /// As with the font name, bt.font_size is written only by OnEnterBtnClick.
        /// </summary>
        private void OnFontSizeValueChange(object sender, EventArgs e)
        {
            richTextBox.Font = new Font(cmbFontName.SelectedItem.ToString(), (float)numUpDownFontSize.Value);
        }
        #endregion

        #region OnBackgroundTranspCheckedChange

        /// <summary>
        /// This handler does not check firstConfig or save the file; the new flag is written to
        /// disk on the next OnEnterBtnClick.
        /// </summary>
        private void OnBackgroundTranspCheckedChange(object sender, EventArgs e)
        {
            try
            {
                if (checkBoxBackground.Checked)
                {
                    richTextBox.BackColor = Color.Black;
                    colorComboBoxBG.Enabled = false;
                    // OnFontColorChange and Config read this flag to choose the preview
                    // background.
                    bt.bg_transparency = 1;
                }
                else
                {
                    // Turning transparency off resets the background colour to black.
                    colorComboBoxBG.SelectColor = Color.Black;
                    richTextBox.BackColor = colorComboBoxBG.SelectColor;
                    colorComboBoxBG.Enabled = true;
                    bt.bg_transparency = 0;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBackgroundTranspCheckedChange >> ERROR>{0:s}", ex.Message);
            }
        }

        #endregion

        #region OnLayoutModeSelctedIndxChange

        /// <summary>
        /// There is no firstConfig check, so this also runs while Config selects the stored layout.
        /// </summary>
        private void OnLayoutModeSelctedIndxChange(object sender, EventArgs e)
        {
            try
            {
                // Custom layout turns on the X, Y, W and H boxes with a minimum size of 8, and
                // resets W and H to the full screen size. The other layouts drop the minimum to 0
                // so that the disabled boxes can still hold any value.
                if (cmbLayoutMode.SelectedItem.ToString() == GobalData.allcatalog.GetString("Custom"))
                {
                    labelX.Enabled = true;
                    labelY.Enabled = true;
                    labelW.Enabled = true;
                    labelH.Enabled = true;

                    numUpDownX.Enabled = true;
                    numUpDownY.Enabled = true;
                    numUpDownW.Enabled = true;
                    numUpDownH.Enabled = true;
                    // Raising Minimum lifts a smaller current Value up to 8, which raises
                    // OnCustomSizeValueChanged.
                    numUpDownW.Minimum = 8;
                    numUpDownH.Minimum = 8;

                    // Filling W with the screen width pushes X plus W past the edge when X is
                    // above 0. For example, with X at 10 on a 256-wide screen, W becomes 256, 266
                    // is over 256, and OnCustomSizeValueChanged resets X to 0.
                    numUpDownW.Value = screenInfo.Obj.w;
                    numUpDownH.Value = screenInfo.Obj.h;  
                }
                else
                {
                    labelX.Enabled = false;
                    labelY.Enabled = false;
                    labelW.Enabled = false;
                    labelH.Enabled = false;

                    numUpDownX.Enabled = false;
                    numUpDownY.Enabled = false;
                    // The minimum is lowered before the boxes are disabled, so an area loaded with
                    // w or h below 8 can still be shown.
                    numUpDownW.Minimum = 0;
                    numUpDownH.Minimum = 0;  
                    numUpDownW.Enabled = false;
                    numUpDownH.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnLayoutModeSelctedIndxChange >> ERROR>{0:s}", ex.Message);
            }
        }

        #endregion

        #region  OnCustomSizeValueChanged

        /// <summary>
        /// Only the boxes are corrected here; bt's area is copied from them in OnEnterBtnClick.
        /// </summary>
        private void OnCustomSizeValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (firstConfig)
                {
                    return;
                }
                // Editing any of X, Y, W or H in Custom mode that pushes the area past the screen
                // snaps that axis back to 0 and the full screen extent. Setting these values fires
                // this handler again, but the second call then finds the area within bounds.
                if (cmbLayoutMode.SelectedItem.ToString() ==GobalData.allcatalog.GetString("Custom") &&
                    numUpDownX.Value + numUpDownW.Value > screenInfo.Obj.w)
                {
                    // For example, X 200 and W 100 on a 256-wide screen give 300, which is over
                    // 256, so X becomes 0 and W becomes 256.
                    numUpDownX.Value = 0;
                    numUpDownW.Value =screenInfo.Obj.w;
                }

                if (cmbLayoutMode.SelectedItem.ToString() == GobalData.allcatalog.GetString("Custom") &&
                    numUpDownY.Value + numUpDownH.Value > screenInfo.Obj.h)
                {
                    numUpDownY.Value = 0;
                    numUpDownH.Value =screenInfo.Obj.h;
                }   
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnCustomSizeValueChanged >> ERROR>{0:s}", ex.Message);
            }
        }

        #endregion

        #region OnFontColorChange

        /// <summary>
        /// Runs on the picker's Click, and stores the colour in bt at once without writing the
        /// file.
        /// </summary>
        private void OnFontColorChange(object sender, EventArgs e)
        {
            try
            {
                bt.font_color = GlobalHelper.OnConvertColorToString(colorComboBoxFont.SelectColor);

                // With a transparent background the preview is black, so black text would be
                // unreadable. The preview background switches to white for black text.
                if (colorComboBoxFont.SelectColor == Color.Black && bt.bg_transparency == 1)
                {
                    richTextBox.BackColor = Color.White;
                }
                else if (bt.bg_transparency == 1)
                {
                    richTextBox.BackColor = Color.Black;
                }
                else
                {
                    richTextBox.BackColor = colorComboBoxBG.SelectColor;
                }
                // The text colour is applied last, after the background has been chosen for the
                // current flag.
                richTextBox.ForeColor = colorComboBoxFont.SelectColor;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnFontColorChange >> ERROR>{0:s}", ex.Message);
            }
        }

        #endregion

        #region OnBgColorChange
        /// <summary>
        /// OnBackgroundTranspCheckedChange disables this picker while transparency is on, so in the
        /// running program this runs only while it is off.
        /// </summary>
        private void OnBgColorChange(object sender, EventArgs e)
        {
            try
            {
                bt.bg_color = GlobalHelper.OnConvertColorToString(colorComboBoxBG.SelectColor);
                richTextBox.BackColor = colorComboBoxBG.SelectColor;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBgColorChange >> ERROR>{0:s}", ex.Message);
            }
        }
        #endregion

        #region OnEffectsSelectedIndexChange

        private void OnEffectsSelectedIndexChange(object sender, EventArgs e)
        {
            try
            {
                // This handler also runs when Config selects the stored effect, so bt is already
                // set then; before Config it returns here.
                if (bt == null)
                {
                    return;
                }

                bt.display_effects = cmbDisplayEffects.SelectedIndex;
                bt.display_effects_name = cmbDisplayEffects.SelectedItem.ToString();

                int effectIndex = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(bt.display_effects_name, 0);

                // keyValue is computed, but the next line immediately overwrites the result. The
                // stay time box ends up disabled only for list indices 2 to 5.
                int keyValue = bt.bg_transparency == 1 ? 6 : 7;

                numUpDownStayTime.Enabled = !(cmbDisplayEffects.SelectedIndex >= 2 && cmbDisplayEffects.SelectedIndex < keyValue);
                numUpDownStayTime.Enabled = !(cmbDisplayEffects.SelectedIndex > 1 && cmbDisplayEffects.SelectedIndex < 6);
                // These ranges are on the effect index that UtiltsHelper returns for the selected
                // name, not on the list position.
                if (effectIndex >= 44 && effectIndex <= 47)
                {
                    // If the box stays enabled, this 0 reaches bt.stay_time through
                    // OnStayTimeChange, and the branch at the end turns it into 1. The 5 below is
                    // kept there, because a positive value is left as it is.
                    numUpDownStayTime.Value = 0;
                }
                else if (effectIndex > 2 && effectIndex <= 6)
                {
                    numUpDownStayTime.Value = 5;
                }
                // The speed is read before the list is rebuilt below, so during Config it still
                // holds the loaded display_speed.
                bt.display_speed = numUpDownDisplaySpeed.SelectedIndex + 1;
                /***特殊处理文字设置***/
                if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    // Under protocol version 2, effects 3 to 6 and 44 to 47 offer only 4 speed
                    // levels and select level 2. All other effects offer 16 levels and select
                    // level 16. While Config loads the bulletin, its saved speed is kept where
                    // the levels hold it.
                    if ((effectIndex > 2 && effectIndex <= 6)
                        || (effectIndex >= 44 && effectIndex <= 47))
                    {
                        InitDisplaySpeed(4);
                        // For example, during Config a saved speed of 3 selects index 2. A saved 9
                        // selects index 1, and so does a user change, giving speed 2.
                        numUpDownDisplaySpeed.SelectedIndex = firstConfig && bt.display_speed <= 4 ? bt.display_speed - 1 : 1;
                    }
                    else
                    {
                        InitDisplaySpeed();
                        // A saved speed of 0 gives index -1, which leaves nothing selected and
                        // stores 0.
                        numUpDownDisplaySpeed.SelectedIndex = firstConfig ? bt.display_speed - 1 : 15;
                    }
                    bt.display_speed = numUpDownDisplaySpeed.SelectedIndex + 1;
                }
                else
                {
                    // Other protocols get the 16 levels with level 1 selected, which matches what
                    // Config forces for them.
                    InitDisplaySpeed();
                    numUpDownDisplaySpeed.SelectedIndex = 0;
                    bt.display_speed = numUpDownDisplaySpeed.SelectedIndex + 1;
                }
                //静止、连闪、单闪、举起+图片混排+透明文字，不支持停留时间，
                if (numUpDownStayTime.Enabled==false)
                {
                    // Disabled effects always store a stay time of 0. Enabled effects keep a
                    // positive stored value or fall back to 1 second.
                    numUpDownStayTime.Value = 0;
                    bt.stay_time = 0;
                }
                else
                {
                    if (bt.stay_time>0)
                    {
                        numUpDownStayTime.Value = bt.stay_time;
                    }
                    else
                    {
                        numUpDownStayTime.Value = 1;
                        bt.stay_time = 1;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnEffectsSelectedIndexChange >> ERROR>{0:s}", ex.Message);
            }
        }

        #endregion

        #region OnStayTimeChange

        /// <summary>
        /// There is no firstConfig check, so loading a stay time in Config also comes through here
        /// and marks the program unsaved.
        /// </summary>
        private void OnStayTimeChange(object sender, EventArgs e)
        {
            try
            {
                if (bt == null)
                {
                    return;
                }

                bt.stay_time = (int)numUpDownStayTime.Value;
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnStayTimeChange >> ERROR>{0:s}", ex.Message);
            }
        }

        #endregion

        #region OnPlayPeriodEndValueChanged

        /// <summary>
        /// The pickers show only the time, but the stored text below comes from DateTime.ToString
        /// and so includes the picker's date.
        /// </summary>
        private void OnPlayPeriodEndValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Picker changes are stored only while play_peroid is on. Turning it on copies
                // both pickers into bt at that moment.
                if (bt == null || !FormPublicMethod.OnConvertStringToBool(bt.play_peroid))
                {
                    return;
                }

                if (firstConfig)
                {
                    return;
                }

                // Only the time of day is compared. Both values are placed on the same fixed date
                // so that the pickers' date parts do not affect the result. Equal start and end
                // times are accepted.
                DateTime programStartTime = new DateTime(2100, 1, 1, dtPik_program_PlayPeriod_Start.Value.Hour,
                    dtPik_program_PlayPeriod_Start.Value.Minute, dtPik_program_PlayPeriod_Start.Value.Second);
                DateTime programEndTime = new DateTime(2100, 1, 1, dtPik_program_PlayPeriod_End.Value.Hour,
                    dtPik_program_PlayPeriod_End.Value.Minute, dtPik_program_PlayPeriod_End.Value.Second);

                if (programStartTime > programEndTime)
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("The program starting time for playing can not be larger than the end time!"));
                    // A start later than the end is undone by copying the other picker. This fires
                    // the other handler, which then finds the times equal and stores its value.
                    dtPik_program_PlayPeriod_End.Value = dtPik_program_PlayPeriod_Start.Value;
                    return;
                }

                // Config reads this text back with Convert.ToDateTime, so both steps depend on the
                // thread's current culture.
                bt.offtime = dtPik_program_PlayPeriod_End.Value.ToString();
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnPlayPeriodEndValueChanged >> ERROR>{0:s}", ex.Message);
            }
        }

        #endregion

        #region OnPlayPeriodStartValueChanged

        /// <summary>
        /// Works like the end handler; when the start is later than the end, the start is set back
        /// to the end time.
        /// </summary>
        private void OnPlayPeriodStartValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (bt == null || !FormPublicMethod.OnConvertStringToBool(bt.play_peroid))
                {
                    return;
                }

                if (firstConfig)
                {
                    return;
                }

                DateTime programStartTime = new DateTime(2100, 1, 1, dtPik_program_PlayPeriod_Start.Value.Hour,
                    dtPik_program_PlayPeriod_Start.Value.Minute, dtPik_program_PlayPeriod_Start.Value.Second);
                DateTime programEndTime = new DateTime(2100, 1, 1, dtPik_program_PlayPeriod_End.Value.Hour,
                    dtPik_program_PlayPeriod_End.Value.Minute, dtPik_program_PlayPeriod_End.Value.Second);

                if (programStartTime > programEndTime)
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("The program starting time for playing can not be larger than the end time!"));
                    dtPik_program_PlayPeriod_Start.Value = dtPik_program_PlayPeriod_End.Value;
                    return;
                }

                // The same DateTime.ToString text that OnChkBoxPlayPeriodCheckedChanged writes.
                bt.ontime = dtPik_program_PlayPeriod_Start.Value.ToString();
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnPlayPeriodStartValueChanged >> ERROR>{0:s}", ex.Message);
            }
        }

        #endregion

        #region OnChkBoxPlayPeriodCheckedChanged

        /// <summary>
        /// The check state is written to bt only here, as "1" or "0", and the picker handlers above
        /// read it back to decide whether to store their values.
        /// </summary>
        private void OnChkBoxPlayPeriodCheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (bt == null)
                {
                    return;
                }

                if (firstConfig)
                {
                    return;
                }

                bool enable = chkBox_program_PlayPeriod.Checked;

                // The pickers are enabled or disabled before bt changes, so they follow the box
                // even if a later step fails.
                OnSetPlayPeriodEnable(enable);

                if (enable)
                {
                    bt.play_peroid = "1";
                    // Turning the window on copies both pickers into bt at once, even if neither
                    // picker has changed.
                    bt.ontime = dtPik_program_PlayPeriod_Start.Value.ToString();
                    bt.offtime = dtPik_program_PlayPeriod_End.Value.ToString();
                }
                else
                {
                    // Turning the window off clears the stored times. Config then shows the
                    // defaults of 00:00:00 to 23:59:59.
                    bt.play_peroid = "0";
                    bt.ontime = "";
                    bt.offtime = "";
                }

                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnChkBoxPlayPeriodCheckedChanged >> ERROR>{0:s}", ex.Message);
            }
        }

        #endregion

        #region OnPlayAgingEndValueChanged

        /// <summary>
        /// The picker uses the short date format, and the full DateTime text is what gets stored.
        /// </summary>
        private void OnPlayAgingEndValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (bt == null || !FormPublicMethod.OnConvertStringToBool(bt.play_aging))
                {
                    return;
                }

                if (firstConfig)
                {
                    return;
                }

                // Only the date part is compared, so the time of day does not matter. The same
                // start and end date is allowed.
                DateTime programStartDate = new DateTime(dtPik_program_PlayAging_Start.Value.Year,
                    dtPik_program_PlayAging_Start.Value.Month, dtPik_program_PlayAging_Start.Value.Day, 0, 0, 0);
                DateTime programEndDate = new DateTime(dtPik_program_PlayAging_End.Value.Year,
                    dtPik_program_PlayAging_End.Value.Month, dtPik_program_PlayAging_End.Value.Day, 0, 0, 0);

                // CompareTo above 0 means the start date comes after the end date, the same test
                // as the start handler's greater-than.
                if (programStartDate.CompareTo(programEndDate) > 0)
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("The program starting date for playing can not be larger than the end date!"));
                    dtPik_program_PlayAging_End.Value = dtPik_program_PlayAging_Start.Value;
                    return;
                }

                // Config parses this text with DateTime.Parse when it loads the bulletin.
                bt.stop_date = dtPik_program_PlayAging_End.Value.ToString();
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnPlayAgingEndValueChanged >> ERROR>{0:s}", ex.Message);
            }
        }

        #endregion

        #region OnPlayAgingStartValueChanged

        /// <summary>
        /// Works like the end handler; when the start date is later, the start is set back to the
        /// end date.
        /// </summary>
        private void OnPlayAgingStartValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (bt == null || !FormPublicMethod.OnConvertStringToBool(bt.play_aging))
                {
                    return;
                }

                if (firstConfig)
                {
                    return;
                }

                DateTime programStartDate = new DateTime(dtPik_program_PlayAging_Start.Value.Year,
                    dtPik_program_PlayAging_Start.Value.Month, dtPik_program_PlayAging_Start.Value.Day, 0, 0, 0);
                DateTime programEndDate = new DateTime(dtPik_program_PlayAging_End.Value.Year,
                    dtPik_program_PlayAging_End.Value.Month, dtPik_program_PlayAging_End.Value.Day, 0, 0, 0);

                if (programStartDate > programEndDate)
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("The program starting date for playing can not be larger than the end date!"));
                    // Setting the value raises this handler again, which then finds the dates
                    // equal and stores start_date.
                    dtPik_program_PlayAging_Start.Value = dtPik_program_PlayAging_End.Value;
                    return;
                }

                bt.start_date = dtPik_program_PlayAging_Start.Value.ToString();
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnPlayAgingStartValueChanged >> ERROR>{0:s}", ex.Message);
            }
        }

        #endregion

        #region OnChkBoxPlayAgingCheckedChanged

        /// <summary>
        /// Follows the same pattern as the play-period check box, for the play_aging flag and its
        /// two dates.
        /// </summary>
        private void OnChkBoxPlayAgingCheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (bt == null)
                {
                    return;
                }

                if (firstConfig)
                {
                    return;
                }

                bool enable = chkBox_program_PlayAging.Checked;

                OnSetPlayAgingEnable(enable);

                if (enable)
                {
                    bt.play_aging = "1";
                    // Both pickers are copied when the check box is turned on, so bt holds a
                    // complete date range from then on.
                    bt.start_date = dtPik_program_PlayAging_Start.Value.ToString();
                    bt.stop_date = dtPik_program_PlayAging_End.Value.ToString();
                }
                else
                {
                    // Turning it off clears the stored dates. Config then shows the fixed default
                    // date.
                    bt.play_aging = "0";
                    bt.start_date = "";
                    bt.stop_date = "";
                }

                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnChkBoxPlayAgingCheckedChanged >> ERROR>{0:s}", ex.Message);
            }
        }

        #endregion


        #region OnTTSVolumeChanged
        /// <summary>
        /// There is no null check on bt; a scroll before Config throws inside the try, after the
        /// label has already been updated.
        /// </summary>
        private void OnTTSVolumeChanged(object sender, EventArgs e)
        {
            try
            {
                ttsVolumeLabel.Text = "" + ttsVolumeTrackBar.Value;
                // The preview label and the stored volume are updated together so that they stay
                // in step. Config fills both from tts_volume.
                bt.tts_volume = ttsVolumeTrackBar.Value;
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnTTSVolumeChanged >> ERROR>{0:s}", ex.Message);
            }
        }
        #endregion

        #region UI Enable

        /// <summary>
        /// Only the pickers are switched; the check box inside the same group stays usable.
        /// </summary>
        private void OnSetPlayAgingEnable(bool enable)
        {
            dtPik_program_PlayAging_Start.Enabled = enable;
            dtPik_program_PlayAging_End.Enabled = enable;
        }

        /// <summary>
        /// 播放时间段
        /// </summary>
        /// <param name="enable"></param>
        private void OnSetPlayPeriodEnable(bool enable)
        {
            dtPik_program_PlayPeriod_Start.Enabled = enable;
            dtPik_program_PlayPeriod_End.Enabled = enable;
        }
        #endregion

        /// <summary>
        /// The items are font entry objects, and their ToString text is what the preview Font and
        /// bt.font use.
        /// </summary>
        private void InitFontName()
        {
            cmbFontName.Items.Clear();
            // The cached GobalData.SystemFont list is shared, so a later call reuses it without
            // loading the fonts again.
            if (GobalData.SystemFont != null && GobalData.SystemFont.Count > 0)
            {
                for (int i = 0; i < GobalData.SystemFont.Count; i++)
                {
                    cmbFontName.Items.Add(GobalData.SystemFont[i]);
                }
            }
            else
            {
                // With no cached font list, the list is loaded once and the method calls itself.
                // If the loader returns an empty list, this recursion does not end.
                GobalData.SystemFont = FormPublicMethod.OnGetSystemFontName();
                InitFontName();
            }
        }

        /// <summary>
        /// With isAll false, which is how Config calls it, only the listed key ranges are shown;
        /// the text comes from the catalog for each entry.
        /// </summary>
        private void InitDisplayEffects(bool isAll)
        {
            try
            {
                cmbDisplayEffects.Items.Clear();
                string value = "";
                int key;
                // List order follows the order in which GobalData.DisplayEffects enumerates its
                // entries, and that order sets the indices stored as display_effects.
                foreach (KeyValuePair<int, string> item in GobalData.DisplayEffects)
                {
                    key = item.Key;
                    if (isAll)
                    {
                        value = GobalData.allcatalog.GetString(item.Value);
                        cmbDisplayEffects.Items.Add(value);
                    }
                    else
                    {
                        //图片混排不支持17-43字体文件      
                        if (key == 0 || key >= 2 && key <= 6 || key >= 44 && key <= 47)
                        {
                            value = GobalData.allcatalog.GetString(item.Value);
                            cmbDisplayEffects.Items.Add(value);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("InitDisplayEffects >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// The handlers find Custom by comparing translated text, and Config and OnEnterBtnClick
        /// use the index, so both depend on this order.
        /// </summary>
        private void InitLayoutMode()
        {
            cmbLayoutMode.Items.Clear();
            cmbLayoutMode.Items.Add(GobalData.allcatalog.GetString("be ahead of"));
            cmbLayoutMode.Items.Add(GobalData.allcatalog.GetString("be content to follow"));
            cmbLayoutMode.Items.Add(GobalData.allcatalog.GetString("Custom"));
        }
      /// <summary>
      /// Entries hold the numbers 1 to speedLevel, so an entry's list index plus 1 is its speed
      /// value.
      /// </summary>
      public  void InitDisplaySpeed(int speedLevel =16)
        {
            // Clearing drops the current selection, so callers set SelectedIndex again after every
            // rebuild.
            numUpDownDisplaySpeed.Items.Clear();
            for (int i = 1; i <= speedLevel; i++)
            {
                // The boxed integers are shown as their numbers, so entry i sits at index i minus
                // 1.
                numUpDownDisplaySpeed.Items.Add(i);
            }
        }
        #region TTS 语音播报
      /// <summary>
      /// The order of these entries fixes the indices that OnEnterBtnClick maps to voice
      /// parameters: even indices are female and odd indices are male.
      /// </summary>
      private void InitTTSType()
      {
          // Clearing first means repeated Config calls do not add duplicate entries.
          ttsTypeSkinComboBox.Items.Clear ();
          ttsTypeSkinComboBox.Items.Add(GobalData.allcatalog.GetString("female") + " " + GobalData.allcatalog.GetString("standard"));
          ttsTypeSkinComboBox.Items.Add(GobalData.allcatalog.GetString("male") + " " + GobalData.allcatalog.GetString("standard"));
          ttsTypeSkinComboBox.Items.Add(GobalData.allcatalog.GetString("female") + " " + GobalData.allcatalog.GetString("treble"));
          ttsTypeSkinComboBox.Items.Add(GobalData.allcatalog.GetString("male") + " " + GobalData.allcatalog.GetString("treble"));
          ttsTypeSkinComboBox.Items.Add(GobalData.allcatalog.GetString("female") + " " + GobalData.allcatalog.GetString("broadcasting"));
          ttsTypeSkinComboBox.Items.Add(GobalData.allcatalog.GetString("male") + " " + GobalData.allcatalog.GetString("broadcasting")); 
      }
      /// <summary>
      /// The index of this list is stored as tts_number.
      /// </summary>
      private void InitTTSOne()
      {
          // Entries are Auto, Digital and Number in this order, at indices 0 to 2.
          oneSkinComboBox.Items.Clear();
          oneSkinComboBox.Items.Add(GobalData.allcatalog.GetString("Auto"));
          oneSkinComboBox.Items.Add(GobalData.allcatalog.GetString("Digital"));
          oneSkinComboBox.Items.Add(GobalData.allcatalog.GetString("Number"));
      }
        #endregion
        #endregion
      
    }
}
