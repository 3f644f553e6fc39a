/*
 * Edits the custom-text, date and weekday parts of a clock area and keeps an LED screen preview in
 * step with them. The owner builds the form and then calls Config with a clock node and its screen
 * node. Config fills the controls under the updating guard. After that, control events go to
 * SaveToClockType, which copies the controls into the shared ClockType, marshals a clock structure
 * to LedScreen.ChangeClockObj and reads the computed positions back through OnGetMovePoint. The
 * font name, size, colour and style controls are shared by the three parts, so switching the unit
 * reloads them from that part's fields before anything is saved. The move and centre buttons
 * change one part's coordinates directly, tell LedScreen by the same delta, then read all
 * positions back.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using CCWin.SkinControl;
using GNU.Gettext.WinForms;
using Alrerel.DynamicallyPre;
using Alrerel.Utils.Helper;
using Alrerel.Xml;
using LedshowYQ.Model;
using LedshowYQ.PopView;
using LedshowYQ.Preview.ColorComBox;
using LedshowYQ.Utils;
using log4net;
using Ledshow.Controller;

namespace LedshowYQ.UtilsView
{
	/// <summary>
	/// Property panel for the text parts of a clock: custom text (unit 0), date (unit 1) and
	/// weekday (unit 2). Each part keeps its own font, size, colour and style in ClockType, and the
	/// font controls edit whichever part is selected in comboBoxUnitType.
	/// </summary>
	public class DialTextPropertyForm : Form
	{
		private IContainer components = null;

		/// <summary>
		/// The same instance is handed to every Revert and Localize call in the constructor, so
		/// each Revert can undo what the previous Localize recorded in it.
		/// </summary>
		private ObjectPropertiesStore store = new ObjectPropertiesStore();

		private CheckBox chkBoxYMD;

		private CheckBox chkBoxWeek;

		private TextBox txtBoxCustomText;

		private CheckBox chkBoxCustomText;

		private NumericUpDown numUpDownFontSize;

		private ColorCombox colorComboBoxFontColor;

		private Button btnUnderLine;

		private Button btnItalic;

		private Button btnBold;

		private Button btnCenter;

		private Button btnRight;

		private Button btnLeft;

		private Button btnDown;

		private Button btnUp;

		private Label labelFontName;

		private Label labelFontSize;

		private Label labelUnitType;

		private SkinComboBox comboBoxFontName;

		private SkinComboBox comboBoxWeek;

		private SkinComboBox comboBoxYMD;

		private SkinComboBox comboBoxUnitType;

		public TreePanelView treePanelView;

		/// <summary>
		/// The node being edited; clockType is taken from its Obj. The move handlers read its
		/// *_enable flags, and OnGetMovePoint reads its unique_identifier.
		/// </summary>
		private ClockNode clockNode;

		/// <summary>
		/// Settings read and written by every handler. It is null until Config runs. The change
		/// handlers are shielded by updating, but the style and move buttons have no guard and
		/// depend on Config having run.
		/// </summary>
		private ClockType clockType;

		/// <summary>
		/// Supplies the DisplayKey passed to every LedScreen call and the protocol version used by
		/// Config and SaveToClockType.
		/// </summary>
		private ScreenNode screenInfo;

		/// <summary>
		/// Its unique_identifier, together with the clock's, identifies this clock to the LedScreen
		/// position getters.
		/// </summary>
		private ProgramInfoNode programInfoNode;

		/// <summary>
		/// Guards the change handlers: while true, control events raised by code filling the panel
		/// are ignored, so loading values does not write them back into clockType or redraw the
		/// preview.
		/// </summary>
		private bool updating;

		/// <summary>
		/// The bold, italic and underline flags belong to whichever unit is selected. Config and a
		/// unit switch load them from that unit's fields, the buttons toggle them, and
		/// SaveToClockType writes them back into the selected unit's fields.
		/// </summary>
		private bool fontBold;

		private bool fontItalic;

		private bool fontUnderLine;

		/// <summary>
		/// Holds the structure most recently built for the preview by SaveToClockType.
		/// </summary>
		private Alrerel.DynamicallyPre.LedAreaInfo.ClockAreaData timeArea;

		private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the controls and wires their events. The checkboxes go to their CheckedChanged
		/// handlers; the text box, font size, font name, date and weekday lists go to
		/// OnControllerChanged; the colour box Click goes to OnColorChange; the unit list goes to
		/// OnComboBoxUnitTypeChanged. Each initial value, such as the text and the size minimum of
		/// 7, is assigned before its handler is attached, so no handler fires here while clockType
		/// is still null.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialTextPropertyForm));
            this.chkBoxYMD = new System.Windows.Forms.CheckBox();
            this.chkBoxWeek = new System.Windows.Forms.CheckBox();
            this.txtBoxCustomText = new System.Windows.Forms.TextBox();
            this.chkBoxCustomText = new System.Windows.Forms.CheckBox();
            this.numUpDownFontSize = new System.Windows.Forms.NumericUpDown();
            this.colorComboBoxFontColor = new LedshowYQ.Preview.ColorComBox.ColorCombox();
            this.btnUnderLine = new System.Windows.Forms.Button();
            this.btnItalic = new System.Windows.Forms.Button();
            this.btnBold = new System.Windows.Forms.Button();
            this.btnCenter = new System.Windows.Forms.Button();
            this.btnRight = new System.Windows.Forms.Button();
            this.btnLeft = new System.Windows.Forms.Button();
            this.btnDown = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.labelFontName = new System.Windows.Forms.Label();
            this.labelFontSize = new System.Windows.Forms.Label();
            this.labelUnitType = new System.Windows.Forms.Label();
            this.comboBoxFontName = new CCWin.SkinControl.SkinComboBox();
            this.comboBoxWeek = new CCWin.SkinControl.SkinComboBox();
            this.comboBoxYMD = new CCWin.SkinControl.SkinComboBox();
            this.comboBoxUnitType = new CCWin.SkinControl.SkinComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownFontSize)).BeginInit();
            this.SuspendLayout();
            // 
            // chkBoxYMD
            // 
            this.chkBoxYMD.AutoSize = true;
            this.chkBoxYMD.Location = new System.Drawing.Point(144, 4);
            this.chkBoxYMD.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.chkBoxYMD.Name = "chkBoxYMD";
            this.chkBoxYMD.Size = new System.Drawing.Size(107, 21);
            this.chkBoxYMD.TabIndex = 2;
            this.chkBoxYMD.Text = "YYYY/MM/DD";
            this.chkBoxYMD.UseVisualStyleBackColor = true;
            this.chkBoxYMD.CheckedChanged += new System.EventHandler(this.OnYearMDCheckedChange);
            // 
            // chkBoxWeek
            // 
            this.chkBoxWeek.AutoSize = true;
            this.chkBoxWeek.Location = new System.Drawing.Point(264, 4);
            this.chkBoxWeek.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.chkBoxWeek.Name = "chkBoxWeek";
            this.chkBoxWeek.Size = new System.Drawing.Size(60, 21);
            this.chkBoxWeek.TabIndex = 4;
            this.chkBoxWeek.Text = "Week";
            this.chkBoxWeek.UseVisualStyleBackColor = true;
            this.chkBoxWeek.CheckedChanged += new System.EventHandler(this.OnWeekCheckedChange);
            // 
            // txtBoxCustomText
            // 
            this.txtBoxCustomText.Location = new System.Drawing.Point(5, 24);
            this.txtBoxCustomText.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.txtBoxCustomText.Name = "txtBoxCustomText";
            this.txtBoxCustomText.Size = new System.Drawing.Size(132, 23);
            this.txtBoxCustomText.TabIndex = 1;
            this.txtBoxCustomText.Text = "北京";
            this.txtBoxCustomText.TextChanged += new System.EventHandler(this.OnControllerChanged);
            // 
            // chkBoxCustomText
            // 
            this.chkBoxCustomText.AutoSize = true;
            this.chkBoxCustomText.Location = new System.Drawing.Point(5, 4);
            this.chkBoxCustomText.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.chkBoxCustomText.Name = "chkBoxCustomText";
            this.chkBoxCustomText.Size = new System.Drawing.Size(96, 21);
            this.chkBoxCustomText.TabIndex = 0;
            this.chkBoxCustomText.Text = "Custom text";
            this.chkBoxCustomText.UseVisualStyleBackColor = true;
            this.chkBoxCustomText.CheckedChanged += new System.EventHandler(this.OnCustomTextCheckedChange);
            // 
            // numUpDownFontSize
            // 
            this.numUpDownFontSize.Location = new System.Drawing.Point(264, 70);
            this.numUpDownFontSize.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.numUpDownFontSize.Minimum = new decimal(new int[] {
            7,
            0,
            0,
            0});
            this.numUpDownFontSize.Name = "numUpDownFontSize";
            this.numUpDownFontSize.Size = new System.Drawing.Size(82, 23);
            this.numUpDownFontSize.TabIndex = 11;
            this.numUpDownFontSize.Value = new decimal(new int[] {
            7,
            0,
            0,
            0});
            this.numUpDownFontSize.ValueChanged += new System.EventHandler(this.OnControllerChanged);
            // 
            // colorComboBoxFontColor
            // 
            this.colorComboBoxFontColor.BackColor = System.Drawing.Color.Black;
            this.colorComboBoxFontColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorComboBoxFontColor.Location = new System.Drawing.Point(350, 70);
            this.colorComboBoxFontColor.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.colorComboBoxFontColor.Name = "colorComboBoxFontColor";
            this.colorComboBoxFontColor.SelectColor = System.Drawing.Color.Black;
            this.colorComboBoxFontColor.Size = new System.Drawing.Size(32, 21);
            this.colorComboBoxFontColor.TabIndex = 12;
            this.colorComboBoxFontColor.Click += new System.EventHandler(this.OnColorChange);
            // 
            // btnUnderLine
            // 
            this.btnUnderLine.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUnderLine.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnUnderLine.ForeColor = System.Drawing.SystemColors.Control;
            this.btnUnderLine.Image = ((System.Drawing.Image)(resources.GetObject("btnUnderLine.Image")));
            this.btnUnderLine.Location = new System.Drawing.Point(438, 68);
            this.btnUnderLine.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnUnderLine.Name = "btnUnderLine";
            this.btnUnderLine.Size = new System.Drawing.Size(21, 23);
            this.btnUnderLine.TabIndex = 15;
            this.btnUnderLine.UseVisualStyleBackColor = true;
            this.btnUnderLine.Click += new System.EventHandler(this.btnUnderLine_Click);
            // 
            // btnItalic
            // 
            this.btnItalic.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnItalic.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnItalic.ForeColor = System.Drawing.SystemColors.Control;
            this.btnItalic.Image = ((System.Drawing.Image)(resources.GetObject("btnItalic.Image")));
            this.btnItalic.Location = new System.Drawing.Point(411, 68);
            this.btnItalic.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnItalic.Name = "btnItalic";
            this.btnItalic.Size = new System.Drawing.Size(21, 23);
            this.btnItalic.TabIndex = 14;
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
            this.btnBold.Location = new System.Drawing.Point(387, 68);
            this.btnBold.Margin = new System.Windows.Forms.Padding(0);
            this.btnBold.Name = "btnBold";
            this.btnBold.Size = new System.Drawing.Size(21, 23);
            this.btnBold.TabIndex = 13;
            this.btnBold.UseVisualStyleBackColor = true;
            this.btnBold.Click += new System.EventHandler(this.btnBold_Click);
            // 
            // btnCenter
            // 
            this.btnCenter.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCenter.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCenter.Image = ((System.Drawing.Image)(resources.GetObject("btnCenter.Image")));
            this.btnCenter.Location = new System.Drawing.Point(571, 68);
            this.btnCenter.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnCenter.Name = "btnCenter";
            this.btnCenter.Size = new System.Drawing.Size(21, 23);
            this.btnCenter.TabIndex = 20;
            this.btnCenter.UseVisualStyleBackColor = true;
            this.btnCenter.Click += new System.EventHandler(this.OnCenterClick);
            // 
            // btnRight
            // 
            this.btnRight.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnRight.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnRight.Image = ((System.Drawing.Image)(resources.GetObject("btnRight.Image")));
            this.btnRight.Location = new System.Drawing.Point(544, 68);
            this.btnRight.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnRight.Name = "btnRight";
            this.btnRight.Size = new System.Drawing.Size(21, 23);
            this.btnRight.TabIndex = 19;
            this.btnRight.UseVisualStyleBackColor = true;
            this.btnRight.Click += new System.EventHandler(this.OnRightClick);
            // 
            // btnLeft
            // 
            this.btnLeft.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnLeft.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnLeft.Image = ((System.Drawing.Image)(resources.GetObject("btnLeft.Image")));
            this.btnLeft.Location = new System.Drawing.Point(517, 68);
            this.btnLeft.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnLeft.Name = "btnLeft";
            this.btnLeft.Size = new System.Drawing.Size(21, 23);
            this.btnLeft.TabIndex = 18;
            this.btnLeft.UseVisualStyleBackColor = true;
            this.btnLeft.Click += new System.EventHandler(this.OnLeftClick);
            // 
            // btnDown
            // 
            this.btnDown.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnDown.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDown.Image = ((System.Drawing.Image)(resources.GetObject("btnDown.Image")));
            this.btnDown.Location = new System.Drawing.Point(490, 68);
            this.btnDown.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(21, 23);
            this.btnDown.TabIndex = 17;
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.OnDownClick);
            // 
            // btnUp
            // 
            this.btnUp.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnUp.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnUp.Image = ((System.Drawing.Image)(resources.GetObject("btnUp.Image")));
            this.btnUp.Location = new System.Drawing.Point(463, 68);
            this.btnUp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(21, 23);
            this.btnUp.TabIndex = 16;
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.OnUpClick);
            // 
            // labelFontName
            // 
            this.labelFontName.AutoSize = true;
            this.labelFontName.Location = new System.Drawing.Point(141, 52);
            this.labelFontName.Name = "labelFontName";
            this.labelFontName.Size = new System.Drawing.Size(69, 17);
            this.labelFontName.TabIndex = 8;
            this.labelFontName.Text = "Font name";
            // 
            // labelFontSize
            // 
            this.labelFontSize.AutoSize = true;
            this.labelFontSize.Location = new System.Drawing.Point(261, 52);
            this.labelFontSize.Name = "labelFontSize";
            this.labelFontSize.Size = new System.Drawing.Size(59, 17);
            this.labelFontSize.TabIndex = 10;
            this.labelFontSize.Text = "Font size";
            // 
            // labelUnitType
            // 
            this.labelUnitType.AutoSize = true;
            this.labelUnitType.Location = new System.Drawing.Point(2, 52);
            this.labelUnitType.Name = "labelUnitType";
            this.labelUnitType.Size = new System.Drawing.Size(60, 17);
            this.labelUnitType.TabIndex = 6;
            this.labelUnitType.Text = "Unit type";
            // 
            // comboBoxFontName
            // 
            this.comboBoxFontName.BaseColor = System.Drawing.SystemColors.Control;
            this.comboBoxFontName.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.comboBoxFontName.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxFontName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFontName.FormattingEnabled = true;
            this.comboBoxFontName.Location = new System.Drawing.Point(144, 69);
            this.comboBoxFontName.Name = "comboBoxFontName";
            this.comboBoxFontName.Size = new System.Drawing.Size(114, 24);
            this.comboBoxFontName.TabIndex = 9;
            this.comboBoxFontName.WaterText = "";
            this.comboBoxFontName.SelectedIndexChanged += new System.EventHandler(this.OnControllerChanged);
            // 
            // comboBoxWeek
            // 
            this.comboBoxWeek.BaseColor = System.Drawing.SystemColors.Control;
            this.comboBoxWeek.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.comboBoxWeek.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxWeek.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxWeek.FormattingEnabled = true;
            this.comboBoxWeek.Location = new System.Drawing.Point(264, 24);
            this.comboBoxWeek.Name = "comboBoxWeek";
            this.comboBoxWeek.Size = new System.Drawing.Size(118, 24);
            this.comboBoxWeek.TabIndex = 5;
            this.comboBoxWeek.WaterText = "";
            this.comboBoxWeek.SelectedIndexChanged += new System.EventHandler(this.OnControllerChanged);
            // 
            // comboBoxYMD
            // 
            this.comboBoxYMD.BaseColor = System.Drawing.SystemColors.Control;
            this.comboBoxYMD.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.comboBoxYMD.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxYMD.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxYMD.FormattingEnabled = true;
            this.comboBoxYMD.Location = new System.Drawing.Point(144, 24);
            this.comboBoxYMD.Name = "comboBoxYMD";
            this.comboBoxYMD.Size = new System.Drawing.Size(114, 24);
            this.comboBoxYMD.TabIndex = 3;
            this.comboBoxYMD.WaterText = "";
            this.comboBoxYMD.SelectedIndexChanged += new System.EventHandler(this.OnControllerChanged);
            // 
            // comboBoxUnitType
            // 
            this.comboBoxUnitType.BaseColor = System.Drawing.SystemColors.Control;
            this.comboBoxUnitType.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.comboBoxUnitType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxUnitType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUnitType.FormattingEnabled = true;
            this.comboBoxUnitType.Location = new System.Drawing.Point(5, 69);
            this.comboBoxUnitType.Name = "comboBoxUnitType";
            this.comboBoxUnitType.Size = new System.Drawing.Size(132, 24);
            this.comboBoxUnitType.TabIndex = 7;
            this.comboBoxUnitType.WaterText = "";
            this.comboBoxUnitType.SelectedIndexChanged += new System.EventHandler(this.OnComboBoxUnitTypeChanged);
            // 
            // DialTextPropertyForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(612, 132);
            this.Controls.Add(this.comboBoxUnitType);
            this.Controls.Add(this.comboBoxYMD);
            this.Controls.Add(this.comboBoxWeek);
            this.Controls.Add(this.comboBoxFontName);
            this.Controls.Add(this.labelUnitType);
            this.Controls.Add(this.numUpDownFontSize);
            this.Controls.Add(this.colorComboBoxFontColor);
            this.Controls.Add(this.btnUnderLine);
            this.Controls.Add(this.btnItalic);
            this.Controls.Add(this.btnBold);
            this.Controls.Add(this.btnCenter);
            this.Controls.Add(this.btnRight);
            this.Controls.Add(this.btnLeft);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.labelFontName);
            this.Controls.Add(this.labelFontSize);
            this.Controls.Add(this.txtBoxCustomText);
            this.Controls.Add(this.chkBoxCustomText);
            this.Controls.Add(this.chkBoxYMD);
            this.Controls.Add(this.chkBoxWeek);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialTextPropertyForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Text properties";
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownFontSize)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		/// <summary>
		/// Only builds and localizes the form. Config must be called with a clock before the panel
		/// can edit anything.
		/// </summary>
		public DialTextPropertyForm(TreePanelView treePanelView)
		{
			InitializeComponent();
			// Localizes against the English catalog first and only then against the current
			// language, reverting in between, so the stored original texts are English whatever
			// language was active before.
			Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
			GNU.Gettext.WinForms.Localizer.Revert(this, store);
			GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);
			// Language codes are kept with underscores, while CultureInfo expects hyphens, e.g.
			// "zh_CN" becomes "zh-CN".
			Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
			GNU.Gettext.WinForms.Localizer.Revert(this, store);
			GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);
			this.treePanelView = treePanelView;
			// Stays true until Config finishes, so no handler writes into clockType before one is
			// assigned.
			updating = true;
		}

		/// <summary>
		/// Loads one clock's settings into the controls. It must run before any handler that
		/// touches clockType, screenInfo or programInfoNode. Any exception is logged and leaves the
		/// panel partly filled.
		/// </summary>
		public void Config(ClockNode clockNode, ScreenNode screenInfo)
		{
			try
			{
				// Set again because a previous Config leaves updating false; without this, a
				// second Config would save half-loaded values as each control is filled.
				updating = true;
				this.clockNode = clockNode;
				clockType = clockNode.Obj;
				this.screenInfo = screenInfo;
				// The date and weekday lists are filled before their SelectedIndex is set, because
				// setting an index on an empty list throws.
				InitYMDWeek();
				// The clock node's parent must be a ProgramInfoNode, or the cast throws.
				programInfoNode = (ProgramInfoNode)clockNode.Parent;
				updating = true;
				// Clears and refills the font list, so the SelectedItem assignments below have
				// entries to match.
				InitFontName();
				// These checkbox assignments raise CheckedChanged, but the handlers return at once
				// because updating is true, so the unit list is built only once, below.
				chkBoxCustomText.Checked = FormPublicMethod.OnConvertInt32ToBool(clockType.fixed_enable);
				txtBoxCustomText.Text = clockType.fixed_text;
				chkBoxYMD.Checked = FormPublicMethod.OnConvertInt32ToBool(clockType.ymd_enable);
				// A negative stored index falls back to the first entry. A non-numeric string
				// makes Convert throw, which the catch below logs.
				comboBoxYMD.SelectedIndex = ((Convert.ToInt32(clockType.ymd_text) < 0) ? 0 : Convert.ToInt32(clockType.ymd_text));
				chkBoxWeek.Checked = FormPublicMethod.OnConvertInt32ToBool(clockType.week_enable);
				comboBoxWeek.SelectedIndex = ((Convert.ToInt32(clockType.week_text) < 0) ? 0 : Convert.ToInt32(clockType.week_text));
				// The colour is loaded from the custom-text colour first. The date and weekday
				// branches below replace it; branch 0 relies on this value.
				colorComboBoxFontColor.SelectColor = GlobalHelper.OnConvertStringToColor(clockType.font_color);
				// The unit list holds only the parts whose checkboxes are ticked, so its item
				// positions differ from the Index values. With only the date ticked, Index 1 sits
				// at position 0.
				InitUnitType(chkBoxCustomText.Checked, chkBoxYMD.Checked, chkBoxWeek.Checked);
				if (comboBoxUnitType.Items.Count > 0)
				{
					UnitTypeInfo unitTypeInfo = null;
					for (int i = 0; i < comboBoxUnitType.Items.Count; i++)
					{
						unitTypeInfo = (UnitTypeInfo)comboBoxUnitType.Items[i];
						if (unitTypeInfo.Index == clockType.clock_unit_style)
						{
							// Setting SelectedIndex raises OnComboBoxUnitTypeChanged, which
							// returns at once under updating. The branches below load the controls
							// instead.
							comboBoxUnitType.SelectedIndex = i;
							break;
						}
					}
					// The stored unit is not among the ticked parts, so the first listed part is
					// chosen and written back as the clock's unit style.
					if (comboBoxUnitType.SelectedIndex < 0)
					{
						comboBoxUnitType.SelectedIndex = 0;
						unitTypeInfo = (UnitTypeInfo)comboBoxUnitType.SelectedItem;
						// Written back so that later saves and the move buttons act on the same
						// part the list shows.
						clockType.clock_unit_style = unitTypeInfo.Index;
					}
					// When the list held items and the stored style matched none, unitTypeInfo is
					// set by the fallback above. When it matched, unitTypeInfo holds the matched
					// item.
					if (unitTypeInfo.Index == 0)
					{
						// If the looked-up item matches no entry in the font list, no item is
						// selected and the check below falls back to the first font.
						SystemFontsInfo selectedItem = FormPublicMethod.OnGetSystemPathForFontName(clockType.font);
						comboBoxFontName.SelectedItem = selectedItem;
						if (comboBoxFontName.SelectedIndex < 0)
						{
							comboBoxFontName.SelectedIndex = 0;
						}
						// Assigning a NumericUpDown value below its minimum of 7 throws, so a
						// stored size under 7 aborts Config through the catch.
						numUpDownFontSize.Value = clockType.font_size;
						// Only the flags are set here; UpdateFontBtnFlatStyle repaints the buttons
						// from them after the branches.
						fontBold = FormPublicMethod.OnConvertInt32ToBool(clockType.font_bold);
						fontItalic = FormPublicMethod.OnConvertInt32ToBool(clockType.font_italic);
						fontUnderLine = FormPublicMethod.OnConvertInt32ToBool(clockType.font_underline);
					}
					else if (unitTypeInfo.Index == 1)
					{
						SystemFontsInfo selectedItem = FormPublicMethod.OnGetSystemPathForFontName(clockType.ymd_font);
						comboBoxFontName.SelectedItem = selectedItem;
						if (comboBoxFontName.SelectedIndex < 0)
						{
							comboBoxFontName.SelectedIndex = 0;
						}
						numUpDownFontSize.Value = clockType.ymd_font_size;
						colorComboBoxFontColor.SelectColor = GlobalHelper.OnConvertStringToColor(clockType.ymd_font_color);
						fontBold = FormPublicMethod.OnConvertInt32ToBool(clockType.ymd_font_bold);
						fontItalic = FormPublicMethod.OnConvertInt32ToBool(clockType.ymd_font_italic);
						fontUnderLine = FormPublicMethod.OnConvertInt32ToBool(clockType.ymd_font_underline);
					}
					else if (unitTypeInfo.Index == 2)
					{
						SystemFontsInfo selectedItem = FormPublicMethod.OnGetSystemPathForFontName(clockType.week_font);
						comboBoxFontName.SelectedItem = selectedItem;
						if (comboBoxFontName.SelectedIndex < 0)
						{
							comboBoxFontName.SelectedIndex = 0;
						}
						numUpDownFontSize.Value = clockType.week_font_size;
						colorComboBoxFontColor.SelectColor = GlobalHelper.OnConvertStringToColor(clockType.week_font_color);
						fontBold = FormPublicMethod.OnConvertInt32ToBool(clockType.week_font_bold);
						fontItalic = FormPublicMethod.OnConvertInt32ToBool(clockType.week_font_italic);
						fontUnderLine = FormPublicMethod.OnConvertInt32ToBool(clockType.week_font_underline);
					}
					else
					{
						// Any other unit value loads the custom-text settings, as unit 0 does.
						SystemFontsInfo selectedItem = FormPublicMethod.OnGetSystemPathForFontName(clockType.font);
						comboBoxFontName.SelectedItem = selectedItem;
						if (comboBoxFontName.SelectedIndex < 0)
						{
							comboBoxFontName.SelectedIndex = 0;
						}
						numUpDownFontSize.Value = clockType.font_size;
						colorComboBoxFontColor.SelectColor = GlobalHelper.OnConvertStringToColor(clockType.font_color);
						fontBold = FormPublicMethod.OnConvertInt32ToBool(clockType.font_bold);
						fontItalic = FormPublicMethod.OnConvertInt32ToBool(clockType.font_italic);
						fontUnderLine = FormPublicMethod.OnConvertInt32ToBool(clockType.font_underline);
					}
					// Writes the shown font name into the custom-text font field except when the
					// date or weekday unit is active.
					if (unitTypeInfo.Index != 1 && unitTypeInfo.Index != 2)
					{
						clockType.font = comboBoxFontName.SelectedItem.ToString();
					}
				}
				// Runs only when no unit exists, so with every part unticked the font box
				// still shows the custom-text font.
				if (comboBoxUnitType.Items.Count == 0)
				{
					SystemFontsInfo selectedItem2 = FormPublicMethod.OnGetSystemPathForFontName(clockType.font);
					comboBoxFontName.SelectedItem = selectedItem2;
					if (comboBoxFontName.SelectedIndex < 0)
					{
						comboBoxFontName.SelectedIndex = 0;
						// The first font is written back only in this fallback, so a stored name
						// that matches the list is left unchanged.
						clockType.font = comboBoxFontName.SelectedItem.ToString();
					}
				}
				GobalData.MainForm.MiddleView.AlphaValue = clockType.transparency;
				// Both calls run after the branches because they read the loaded style flags and
				// the final unit selection.
				UpdateFontBtnFlatStyle();
				UpdateControlEnable();
				// With protocol version 2 the date and weekday parts cannot be switched on or off.
				if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
				{
					chkBoxYMD.Enabled = false;
					chkBoxWeek.Enabled = false;
				}
				else
				{
					chkBoxYMD.Enabled = true;
					chkBoxWeek.Enabled = true;
				}
				// Cleared only once every control holds the loaded values; from here on, user
				// edits are saved.
				updating = false;
			}
			catch (Exception ex)
			{
				// Reset here as well, so a failed load does not leave every change handler
				// switched off.
				updating = false;
				logger.ErrorFormat("Config >> ERROR>{0:s}", ex.Message);
			}
		}

		/// <summary>
		/// Switching the unit reloads the controls from that part's stored settings under the
		/// updating guard, then saves so the preview matches.
		/// </summary>
		private void OnComboBoxUnitTypeChanged(object sender, EventArgs e)
		{
			try
			{
				if (!updating)
				{
					// Also reached while a checkbox handler reselects a unit with updating false.
					// The newly selected part's settings are then loaded into the controls and
					// saved before that handler saves again.
					UnitTypeInfo unitTypeInfo = (UnitTypeInfo)comboBoxUnitType.SelectedItem;
					// Without the guard, each assignment below would fire OnControllerChanged. For
					// example, the new size would then be saved into the new part's fields while
					// the font name still showed the previous part's font.
					updating = true;
					if (unitTypeInfo.Index == 0)
					{
						// For the custom-text unit the font is looked up from clockType.font,
						// as for the other units.
						comboBoxFontName.SelectedItem = FormPublicMethod.OnGetSystemPathForFontName(clockType.font);
						if (comboBoxFontName.SelectedIndex < 0)
						{
							comboBoxFontName.SelectedIndex = 0;
						}
						numUpDownFontSize.Value = clockType.font_size;
						colorComboBoxFontColor.SelectColor = GlobalHelper.OnConvertStringToColor(clockType.font_color);
						fontBold = FormPublicMethod.OnConvertInt32ToBool(clockType.font_bold);
						fontItalic = FormPublicMethod.OnConvertInt32ToBool(clockType.font_italic);
						fontUnderLine = FormPublicMethod.OnConvertInt32ToBool(clockType.font_underline);
					}
					else if (unitTypeInfo.Index == 1)
					{
						comboBoxFontName.SelectedItem = FormPublicMethod.OnGetSystemPathForFontName(clockType.ymd_font);
						if (comboBoxFontName.SelectedIndex < 0)
						{
							comboBoxFontName.SelectedIndex = 0;
						}
						numUpDownFontSize.Value = clockType.ymd_font_size;
						colorComboBoxFontColor.SelectColor = GlobalHelper.OnConvertStringToColor(clockType.ymd_font_color);
						fontBold = FormPublicMethod.OnConvertInt32ToBool(clockType.ymd_font_bold);
						fontItalic = FormPublicMethod.OnConvertInt32ToBool(clockType.ymd_font_italic);
						fontUnderLine = FormPublicMethod.OnConvertInt32ToBool(clockType.ymd_font_underline);
					}
					else if (unitTypeInfo.Index == 2)
					{
						comboBoxFontName.SelectedItem = FormPublicMethod.OnGetSystemPathForFontName(clockType.week_font);
						if (comboBoxFontName.SelectedIndex < 0)
						{
							comboBoxFontName.SelectedIndex = 0;
						}
						numUpDownFontSize.Value = clockType.week_font_size;
						colorComboBoxFontColor.SelectColor = GlobalHelper.OnConvertStringToColor(clockType.week_font_color);
						fontBold = FormPublicMethod.OnConvertInt32ToBool(clockType.week_font_bold);
						fontItalic = FormPublicMethod.OnConvertInt32ToBool(clockType.week_font_italic);
						fontUnderLine = FormPublicMethod.OnConvertInt32ToBool(clockType.week_font_underline);
					}
					UpdateFontBtnFlatStyle();
					// SaveToClockType does not check updating, so it still runs here and writes
					// the reloaded values together with the new clock_unit_style.
					SaveToClockType();
					updating = false;
				}
			}
			catch (Exception ex)
			{
				updating = false;
				logger.ErrorFormat("OnComboBoxUnitTypeChanged >> ERROR>{0:s}", ex.Message);
			}
		}

		/// <summary>
		/// Rebuilds the unit list from the three checkboxes, keeps the stored unit when it is still
		/// listed and otherwise picks the first, then saves. This handler and the date and weekday
		/// handlers below do the same thing.
		/// </summary>
		private void OnCustomTextCheckedChange(object sender, EventArgs e)
		{
			try
			{
				if (!updating)
				{
					// Clearing the list drops the selection. Selecting an item again below fires
					// OnComboBoxUnitTypeChanged, which reloads and saves the chosen part before
					// this handler saves.
					InitUnitType(chkBoxCustomText.Checked, chkBoxYMD.Checked, chkBoxWeek.Checked);
					if (comboBoxUnitType.Items.Count > 0)
					{
						// An empty unit list still saves, so unticking every part reaches the
						// screen; UpdateControlEnable then disables the font and move controls.
						comboBoxUnitType.Enabled = true;
						// The loop does not break, but InitUnitType adds each Index at most once,
						// so at most one position matches.
						for (int i = 0; i < comboBoxUnitType.Items.Count; i++)
						{
							UnitTypeInfo unitTypeInfo = (UnitTypeInfo)comboBoxUnitType.Items[i];
							if (unitTypeInfo.Index == clockType.clock_unit_style)
							{
								comboBoxUnitType.SelectedIndex = i;
							}
						}
						// Example: the stored unit is 0 and custom text is now unticked with date
						// and weekday ticked. The list is then [1, 2], nothing matches, and
						// position 0, the date, is chosen. The unit handler then stores 1 as
						// clock_unit_style.
						if (comboBoxUnitType.SelectedIndex < 0)
						{
							comboBoxUnitType.SelectedIndex = 0;
						}
						SaveToClockType();
					}
					else
					{
						// With the list empty, SaveToClockType skips every per-part font field and
						// saves only the enable flags and formats.
						SaveToClockType();
					}
				}
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("OnCustomTextCheckedChange >> ERROR>{0:s}", ex.Message);
			}
		}

		private void OnYearMDCheckedChange(object sender, EventArgs e)
		{
			try
			{
				if (!updating)
				{
					InitUnitType(chkBoxCustomText.Checked, chkBoxYMD.Checked, chkBoxWeek.Checked);
					if (comboBoxUnitType.Items.Count > 0)
					{
						comboBoxUnitType.Enabled = true;
						for (int i = 0; i < comboBoxUnitType.Items.Count; i++)
						{
							UnitTypeInfo unitTypeInfo = (UnitTypeInfo)comboBoxUnitType.Items[i];
							if (unitTypeInfo.Index == clockType.clock_unit_style)
							{
								comboBoxUnitType.SelectedIndex = i;
							}
						}
						if (comboBoxUnitType.SelectedIndex < 0)
						{
							comboBoxUnitType.SelectedIndex = 0;
						}
						SaveToClockType();
					}
					else
					{
						SaveToClockType();
					}
				}
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("OnYearMDCheckedChange >> ERROR>{0:s}", ex.Message);
			}
		}

		private void OnWeekCheckedChange(object sender, EventArgs e)
		{
			try
			{
				if (!updating)
				{
					InitUnitType(chkBoxCustomText.Checked, chkBoxYMD.Checked, chkBoxWeek.Checked);
					if (comboBoxUnitType.Items.Count > 0)
					{
						comboBoxUnitType.Enabled = true;
						for (int i = 0; i < comboBoxUnitType.Items.Count; i++)
						{
							UnitTypeInfo unitTypeInfo = (UnitTypeInfo)comboBoxUnitType.Items[i];
							if (unitTypeInfo.Index == clockType.clock_unit_style)
							{
								comboBoxUnitType.SelectedIndex = i;
							}
						}
						if (comboBoxUnitType.SelectedIndex < 0)
						{
							comboBoxUnitType.SelectedIndex = 0;
						}
						SaveToClockType();
					}
					else
					{
						SaveToClockType();
					}
				}
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("OnWeekCheckedChange >> ERROR>{0:s}", ex.Message);
			}
		}

		/// <summary>
		/// One handler serves the text box, font size, font name, date and weekday lists, because
		/// SaveToClockType rewrites every field anyway.
		/// </summary>
		private void OnControllerChanged(object sender, EventArgs e)
		{
			if (!updating)
			{
				SaveToClockType();
			}
		}

		/// <summary>
		/// Wired to the colour box's Click event, so it saves whatever SelectColor holds when Click
		/// is raised.
		/// </summary>
		private void OnColorChange(object sender, EventArgs e)
		{
			if (!updating)
			{
				SaveToClockType();
			}
		}

		/// <summary>
		/// The style toggles have no updating guard; they only fire on a user click.
		/// </summary>
		private void btnBold_Click(object sender, EventArgs e)
		{
			// The flag is flipped before saving, so SaveToClockType writes the new value into the
			// selected part's style field and repaints the button.
			fontBold = !fontBold;
			SaveToClockType();
		}

		private void btnItalic_Click(object sender, EventArgs e)
		{
			fontItalic = !fontItalic;
			SaveToClockType();
		}

		private void btnUnderLine_Click(object sender, EventArgs e)
		{
			fontUnderLine = !fontUnderLine;
			SaveToClockType();
		}

		/// <summary>
		/// Moves the selected part up one pixel. The move is only allowed while y is above zero and
		/// inside the clock height. Afterwards the positions are read back from the screen engine,
		/// and auto-centring is cleared for all three parts because a manual move replaces it.
		/// </summary>
		private void OnUpClick(object sender, EventArgs e)
		{
			// Only runs while a unit is selected, because UpdateControlEnable disables the move
			// buttons when none is.
			UnitTypeInfo unitTypeInfo = (UnitTypeInfo)comboBoxUnitType.SelectedItem;
			if (unitTypeInfo.Index == 0)
			{
				// Example: y 1 with clock height 24 becomes 0. At 0 the condition fails, so the
				// part stops at the top edge.
				if (clockType.fixed_text_y > 0 && clockType.fixed_text_y < clockType.h)
				{
					clockType.fixed_text_y--;
					// The field and the engine are changed by the same delta, so they agree before
					// OnGetMovePoint reads the positions back.
					LedScreen.MoveClockTextPos(screenInfo.DisplayKey, 0, -1);
				}
			}
			else if (unitTypeInfo.Index == 1)
			{
				if (clockType.ymd_y > 0 && clockType.ymd_y < clockType.h)
				{
					clockType.ymd_y--;
					LedScreen.MoveClockDayPos(screenInfo.DisplayKey, 0, -1);
				}
			}
			else if (unitTypeInfo.Index == 2 && clockType.week_y > 0 && clockType.week_y < clockType.h)
			{
				clockType.week_y--;
				LedScreen.MoveClockWeekPos(screenInfo.DisplayKey, 0, -1);
			}
			// The arguments are in the order fixed, week, ymd, the order OnGetMovePoint takes
			// them.
			OnGetMovePoint(clockNode.Obj.fixed_enable == 1, clockNode.Obj.week_enable == 1, clockNode.Obj.ymd_enable == 1);
			// These flags reach the screen only with the next SaveToClockType, which builds the
			// structure from clockType.
			clockType.fixed_text_adaptive = 0;
			clockType.ymd_adaptive = 0;
			clockType.week_adaptive = 0;
		}

		/// <summary>
		/// Moves the selected part down one pixel while its bottom edge stays inside the clock
		/// height. With y 10, height 12 and clock height 24, 22 &lt; 24, so y becomes 11.
		/// </summary>
		private void OnDownClick(object sender, EventArgs e)
		{
			UnitTypeInfo unitTypeInfo = (UnitTypeInfo)comboBoxUnitType.SelectedItem;
			if (unitTypeInfo.Index == 0)
			{
				if (clockType.fixed_text_y >= 0 && clockType.fixed_text_y + clockType.fixed_text_h < clockType.h)
				{
					clockType.fixed_text_y++;
					LedScreen.MoveClockTextPos(screenInfo.DisplayKey, 0, 1);
				}
			}
			else if (unitTypeInfo.Index == 1)
			{
				if (clockType.ymd_y >= 0 && clockType.ymd_y + clockType.ymd_h < clockType.h)
				{
					clockType.ymd_y++;
					LedScreen.MoveClockDayPos(screenInfo.DisplayKey, 0, 1);
				}
			}
			else if (unitTypeInfo.Index == 2 && clockType.week_y >= 0 && clockType.week_y + clockType.week_h < clockType.h)
			{
				clockType.week_y++;
				LedScreen.MoveClockWeekPos(screenInfo.DisplayKey, 0, 1);
			}
			OnGetMovePoint(clockNode.Obj.fixed_enable == 1, clockNode.Obj.week_enable == 1, clockNode.Obj.ymd_enable == 1);
			clockType.fixed_text_adaptive = 0;
			clockType.ymd_adaptive = 0;
			clockType.week_adaptive = 0;
		}

		/// <summary>
		/// Moves the selected part left one pixel while x stays above zero.
		/// </summary>
		private void OnLeftClick(object sender, EventArgs e)
		{
			UnitTypeInfo unitTypeInfo = (UnitTypeInfo)comboBoxUnitType.SelectedItem;
			if (unitTypeInfo.Index == 0)
			{
				// Example: x 1 becomes 0. At 0 the condition fails, so the part cannot pass the
				// left edge.
				if (clockType.fixed_text_x > 0 && clockType.fixed_text_x < clockType.w)
				{
					clockType.fixed_text_x--;
					LedScreen.MoveClockTextPos(screenInfo.DisplayKey, -1, 0);
				}
			}
			else if (unitTypeInfo.Index == 1)
			{
				if (clockType.ymd_x > 0 && clockType.ymd_x < clockType.w)
				{
					clockType.ymd_x--;
					LedScreen.MoveClockDayPos(screenInfo.DisplayKey, -1, 0);
				}
			}
			else if (unitTypeInfo.Index == 2 && clockType.week_x > 0 && clockType.week_x < clockType.w)
			{
				clockType.week_x--;
				LedScreen.MoveClockWeekPos(screenInfo.DisplayKey, -1, 0);
			}
			OnGetMovePoint(clockNode.Obj.fixed_enable == 1, clockNode.Obj.week_enable == 1, clockNode.Obj.ymd_enable == 1);
			clockType.fixed_text_adaptive = 0;
			clockType.ymd_adaptive = 0;
			clockType.week_adaptive = 0;
		}

		/// <summary>
		/// Moves the selected part right one pixel while its right edge stays inside the clock
		/// width. With x 30, w 20 and clock w 52, 50 &lt; 52, so x becomes 31.
		/// </summary>
		private void OnRightClick(object sender, EventArgs e)
		{
			UnitTypeInfo unitTypeInfo = (UnitTypeInfo)comboBoxUnitType.SelectedItem;
			if (unitTypeInfo.Index == 0)
			{
				// Unlike the down move, there is no lower bound on x here; only the right edge is
				// checked.
				if (clockType.fixed_text_x + clockType.fixed_text_w < clockType.w)
				{
					clockType.fixed_text_x++;
					LedScreen.MoveClockTextPos(screenInfo.DisplayKey, 1, 0);
				}
			}
			else if (unitTypeInfo.Index == 1)
			{
				if (clockType.ymd_x + clockType.ymd_w < clockType.w)
				{
					clockType.ymd_x++;
					LedScreen.MoveClockDayPos(screenInfo.DisplayKey, 1, 0);
				}
			}
			else if (unitTypeInfo.Index == 2 && clockType.week_x + clockType.week_w < clockType.w)
			{
				clockType.week_x++;
				LedScreen.MoveClockWeekPos(screenInfo.DisplayKey, 1, 0);
			}
			OnGetMovePoint(clockNode.Obj.fixed_enable == 1, clockNode.Obj.week_enable == 1, clockNode.Obj.ymd_enable == 1);
			clockType.fixed_text_adaptive = 0;
			clockType.ymd_adaptive = 0;
			clockType.week_adaptive = 0;
		}

		/// <summary>
		/// Marks the selected part as auto-centred and sends a zero move so the screen engine lays
		/// it out again. The part is only marked when it fits inside the clock width.
		/// </summary>
		private void OnCenterClick(object sender, EventArgs e)
		{
			UnitTypeInfo unitTypeInfo = (UnitTypeInfo)comboBoxUnitType.SelectedItem;
			if (unitTypeInfo.Index == 0)
			{
				if (clockType.fixed_text_x + clockType.fixed_text_w < clockType.w)
				{
					clockType.fixed_text_adaptive = 1;
					LedScreen.MoveClockTextPos(screenInfo.DisplayKey, 0, 0);
				}
			}
			else if (unitTypeInfo.Index == 1)
			{
				if (clockType.ymd_x + clockType.ymd_w < clockType.w)
				{
					clockType.ymd_adaptive = 1;
					LedScreen.MoveClockDayPos(screenInfo.DisplayKey, 0, 0);
				}
			}
			else if (unitTypeInfo.Index == 2 && clockType.week_x + clockType.week_w < clockType.w)
			{
				clockType.week_adaptive = 1;
				LedScreen.MoveClockWeekPos(screenInfo.DisplayKey, 0, 0);
			}
			// Reads the positions back after the zero move, so clockType holds the coordinates the
			// engine chose for the centred part.
			OnGetMovePoint(clockNode.Obj.fixed_enable == 1, clockNode.Obj.week_enable == 1, clockNode.Obj.ymd_enable == 1);
		}

		/// <summary>
		/// Writes every control value into clockType, resets centring on all parts, marks the
		/// programme unsaved and pushes the whole clock to the preview.
		/// </summary>
		private void SaveToClockType()
		{
			// Skipped while the language is changing, because the controls then hold relabelled
			// lists that are not user edits.
			if (GobalData.IsChangeLanguage)
			{
				return;
			}
			clockType.fixed_enable = FormPublicMethod.OnConvertBoolToInt32(chkBoxCustomText.Checked);
			// Surrounding spaces are dropped, so " Open " is stored as "Open".
			if (clockType.fixed_text != txtBoxCustomText.Text.Trim())
			{
				clockType.fixed_text = txtBoxCustomText.Text.Trim();
			}
			clockType.ymd_enable = FormPublicMethod.OnConvertBoolToInt32(chkBoxYMD.Checked);
			// The date and weekday formats are stored as list positions written as strings; -1 is
			// stored when nothing is selected.
			clockType.ymd_text = Convert.ToString(comboBoxYMD.SelectedIndex);
			clockType.week_enable = FormPublicMethod.OnConvertBoolToInt32(chkBoxWeek.Checked);
			clockType.week_text = Convert.ToString(comboBoxWeek.SelectedIndex);
			// When no unit is selected, which happens with every part unticked, the per-part font
			// fields keep their previous values.
			if (comboBoxUnitType.SelectedIndex >= 0)
			{
				UnitTypeInfo unitTypeInfo = (UnitTypeInfo)comboBoxUnitType.SelectedItem;
				clockType.clock_unit_style = unitTypeInfo.Index;
				if (clockType.clock_unit_style == 0)
				{
					// ToString of the selected font entry becomes the stored name. Config and the
					// unit handler make sure a font is selected whenever a unit is.
					clockType.font = comboBoxFontName.SelectedItem.ToString();
					// "#FFFFFF" is the fallback string handed to the colour conversion.
					clockType.font_color = GlobalHelper.OnConvertColorToString(colorComboBoxFontColor.SelectColor, "#FFFFFF");
					// The decimal value is cast to an int, which drops any fraction.
					clockType.font_size = (int)numUpDownFontSize.Value;
					clockType.font_bold = FormPublicMethod.OnConvertBoolToInt32(fontBold);
					clockType.font_italic = FormPublicMethod.OnConvertBoolToInt32(fontItalic);
					clockType.font_underline = FormPublicMethod.OnConvertBoolToInt32(fontUnderLine);
				}
				else if (clockType.clock_unit_style == 1)
				{
					clockType.ymd_font = comboBoxFontName.SelectedItem.ToString();
					clockType.ymd_font_color = GlobalHelper.OnConvertColorToString(colorComboBoxFontColor.SelectColor, "#FFFFFF");
					clockType.ymd_font_size = (int)numUpDownFontSize.Value;
					clockType.ymd_font_bold = FormPublicMethod.OnConvertBoolToInt32(fontBold);
					clockType.ymd_font_italic = FormPublicMethod.OnConvertBoolToInt32(fontItalic);
					clockType.ymd_font_underline = FormPublicMethod.OnConvertBoolToInt32(fontUnderLine);
				}
				else if (clockType.clock_unit_style == 2)
				{
					clockType.week_font = comboBoxFontName.SelectedItem.ToString();
					clockType.week_font_color = GlobalHelper.OnConvertColorToString(colorComboBoxFontColor.SelectColor, "#FFFFFF");
					clockType.week_font_size = (int)numUpDownFontSize.Value;
					clockType.week_font_bold = FormPublicMethod.OnConvertBoolToInt32(fontBold);
					clockType.week_font_italic = FormPublicMethod.OnConvertBoolToInt32(fontItalic);
					clockType.week_font_underline = FormPublicMethod.OnConvertBoolToInt32(fontUnderLine);
				}
			}
			// Any edit clears auto-centring, so a centred part keeps its last position after its
			// font or text changes.
			clockType.fixed_text_adaptive = 0;
			clockType.ymd_adaptive = 0;
			clockType.week_adaptive = 0;
			UpdateFontBtnFlatStyle();
			UpdateControlEnable();
			// Marks the programme as changed so the main form treats it as unsaved.
			GobalData.MainForm.programSaved = false;
			// Assigned back so the node holds the current object before the native structure is
			// built from it.
			clockNode.Obj = clockType;
			// The structure depends on the screen's protocol version as well as on the clock node.
			timeArea = UtiltsHelper.OnCreateClockStruct(clockNode, screenInfo.Obj.potocol_version);
			// The structure is marshalled into unmanaged memory for the native call and freed
			// right after. The callee must not keep the pointer.
			int structSize = Marshal.SizeOf(typeof(Alrerel.DynamicallyPre.LedAreaInfo.ClockAreaData));
			IntPtr intPtr = Marshal.AllocHGlobal(structSize);
			// fDeleteOld is false because the block has just been allocated and holds no earlier
			// structure to release.
			Marshal.StructureToPtr(timeArea, intPtr, false);
			LedScreen.ChangeClockObj(screenInfo.DisplayKey, intPtr);
			Marshal.FreeHGlobal(intPtr);
			// Reads the positions the engine computed for the new fonts back into clockType, only
			// for parts that are ticked.
			OnGetMovePoint(chkBoxCustomText.Checked, chkBoxWeek.Checked, chkBoxYMD.Checked);
		}

		/// <summary>
		/// Updates the position and size of each requested part from the screen engine. The stored
		/// values are passed in first, and the engine may overwrite them through ref.
		/// </summary>
		public void OnGetMovePoint(bool isGetFixed, bool isGetWeek, bool isGetYMD)
		{
			// The locals are refilled from clockType before each engine call, so each part starts
			// from its own stored values.
			int x = 0;
			int y = 0;
			int w = 0;
			int h = 0;
			if (isGetFixed)
			{
				x = clockType.fixed_text_x;
				y = clockType.fixed_text_y;
				w = clockType.fixed_text_w;
				h = clockType.fixed_text_h;
				// The clock is identified to the engine by the screen key, the programme's
				// identifier and the clock's identifier.
				LedScreen.GetClockTextPos(screenInfo.DisplayKey, programInfoNode.Obj.unique_identifier, clockNode.Obj.unique_identifier, ref x, ref y, ref w, ref h);
				clockType.fixed_text_x = x;
				clockType.fixed_text_y = y;
				clockType.fixed_text_w = w;
				clockType.fixed_text_h = h;
			}
			if (isGetWeek)
			{
				x = clockType.week_x;
				y = clockType.week_y;
				w = clockType.week_w;
				h = clockType.week_h;
				LedScreen.GetClockWeekPos(screenInfo.DisplayKey, programInfoNode.Obj.unique_identifier, clockNode.Obj.unique_identifier, ref x, ref y, ref w, ref h);
				clockType.week_x = x;
				clockType.week_y = y;
				clockType.week_w = w;
				clockType.week_h = h;
			}
			if (isGetYMD)
			{
				x = clockType.ymd_x;
				y = clockType.ymd_y;
				w = clockType.ymd_w;
				h = clockType.ymd_h;
				LedScreen.GetClockDayPos(screenInfo.DisplayKey, programInfoNode.Obj.unique_identifier, clockNode.Obj.unique_identifier, ref x, ref y, ref w, ref h);
				clockType.ymd_x = x;
				clockType.ymd_y = y;
				clockType.ymd_w = w;
				clockType.ymd_h = h;
			}
		}

		/// <summary>
		/// Standard style marks a style as on; Flat marks it as off.
		/// </summary>
		private void UpdateFontBtnFlatStyle()
		{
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
				btnUnderLine.FlatStyle = FlatStyle.Standard;
			}
			else
			{
				btnUnderLine.FlatStyle = FlatStyle.Flat;
			}
		}

		/// <summary>
		/// With no unit selected, which happens when every part is unticked, all font and move
		/// controls are disabled. Unit index 3 also disables them, though InitUnitType never adds
		/// it.
		/// </summary>
		private void UpdateControlEnable()
		{
			try
			{
				// The editors for each part follow their own checkboxes, whichever unit is
				// selected.
				txtBoxCustomText.Enabled = chkBoxCustomText.Checked;
				comboBoxYMD.Enabled = chkBoxYMD.Checked;
				comboBoxWeek.Enabled = chkBoxWeek.Checked;
				if (comboBoxUnitType.SelectedIndex < 0)
				{
					labelUnitType.Enabled = false;
					comboBoxUnitType.Enabled = false;
					comboBoxFontName.Enabled = false;
					numUpDownFontSize.Enabled = false;
					colorComboBoxFontColor.Enabled = false;
					btnBold.Enabled = false;
					btnItalic.Enabled = false;
					btnUnderLine.Enabled = false;
					btnLeft.Enabled = false;
					btnRight.Enabled = false;
					btnCenter.Enabled = false;
					btnDown.Enabled = false;
					btnUp.Enabled = false;
				}
				else
				{
					labelUnitType.Enabled = true;
					comboBoxUnitType.Enabled = true;
					UnitTypeInfo unitTypeInfo = (UnitTypeInfo)comboBoxUnitType.SelectedItem;
					// The unit list holds only indexes 0 to 2, so these lines enable every font
					// and move control.
					comboBoxFontName.Enabled = !(unitTypeInfo.Index == 3);
					numUpDownFontSize.Enabled = !(unitTypeInfo.Index == 3);
					colorComboBoxFontColor.Enabled = !(unitTypeInfo.Index == 3);
					btnBold.Enabled = !(unitTypeInfo.Index == 3);
					btnItalic.Enabled = !(unitTypeInfo.Index == 3);
					btnUnderLine.Enabled = !(unitTypeInfo.Index == 3);
					btnLeft.Enabled = !(unitTypeInfo.Index == 3);
					btnRight.Enabled = !(unitTypeInfo.Index == 3);
					btnCenter.Enabled = !(unitTypeInfo.Index == 3);
					btnDown.Enabled = !(unitTypeInfo.Index == 3);
					btnUp.Enabled = !(unitTypeInfo.Index == 3);
				}
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("UpdateControlEnable >> ERROR>{0:s}", ex.Message);
			}
		}

		/// <summary>
		/// When the font cache is null or empty it is filled and the method runs again. If
		/// OnGetSystemFontName returns no fonts, the method keeps calling itself without end.
		/// </summary>
		private void InitFontName()
		{
			// Cleared first, so a repeated Config does not add the fonts twice.
			comboBoxFontName.Items.Clear();
			if (GobalData.SystemFont != null && GobalData.SystemFont.Count > 0)
			{
				for (int i = 0; i < GobalData.SystemFont.Count; i++)
				{
					// The cached entries themselves are added, and Config selects fonts by handing
					// such an entry to SelectedItem.
					comboBoxFontName.Items.Add(GobalData.SystemFont[i]);
				}
			}
			else
			{
				GobalData.SystemFont = FormPublicMethod.OnGetSystemFontName();
				InitFontName();
			}
		}

		private void InitYMDWeek()
		{
			// A null array leaves its list empty. Config's SelectedIndex assignment then throws,
			// and the error is logged.
			string[] yMDInfos = GobalData.YMDInfos;
			string[] weekInfos = GobalData.WeekInfos;
			comboBoxYMD.Items.Clear();
			comboBoxWeek.Items.Clear();
			if (yMDInfos != null)
			{
				for (int i = 0; i < yMDInfos.Length; i++)
				{
					// Only the texts are translated and the order is kept, so a stored position
					// stays valid across languages.
					comboBoxYMD.Items.Add(GobalData.allcatalog.GetString(yMDInfos[i]));
				}
			}
			if (weekInfos != null)
			{
				for (int j = 0; j < weekInfos.Length; j++)
				{
					comboBoxWeek.Items.Add(GobalData.allcatalog.GetString(weekInfos[j]));
				}
			}
		}

		/// <summary>
		/// Rebuilds the unit list from the ticked parts, in the fixed order custom text, date,
		/// weekday. Clearing the list drops the selection, so callers must pick an item again.
		/// </summary>
		private void InitUnitType(bool staticText, bool yearMD, bool week)
		{
			comboBoxUnitType.Items.Clear();
			if (staticText)
			{
				UnitTypeInfo unitTypeInfo = new UnitTypeInfo();
				// The shown name is translated, but Index is fixed; every caller matches units by
				// Index and never by Name.
				unitTypeInfo.Name = GobalData.allcatalog.GetString("Custom text");
				unitTypeInfo.Index = 0;
				comboBoxUnitType.Items.Add(unitTypeInfo);
			}
			if (yearMD)
			{
				UnitTypeInfo unitTypeInfo = new UnitTypeInfo();
				unitTypeInfo.Name = GobalData.allcatalog.GetString("YYYY/MM/DD");
				unitTypeInfo.Index = 1;
				comboBoxUnitType.Items.Add(unitTypeInfo);
			}
			if (week)
			{
				UnitTypeInfo unitTypeInfo = new UnitTypeInfo();
				unitTypeInfo.Name = GobalData.allcatalog.GetString("Week");
				unitTypeInfo.Index = 2;
				comboBoxUnitType.Items.Add(unitTypeInfo);
			}
		}
	}
}
