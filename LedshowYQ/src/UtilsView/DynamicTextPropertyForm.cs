/*
 * Edits the font name, size, bold, italic, underline, horizontal alignment and text and background
 * colours of one DynamicUnitType, writing each change into that unit and sending it to the screen
 * preview. The constructor localises the form and fills the font list. Config must then be called
 * with a node, screen and unit to load the controls and clear the updating flag. Every handler
 * checks that flag, so events raised while loading are ignored. Each handler writes one unit field
 * and calls OnUpdateDynamicDisplay, which marshals the unit into a PlainTxtData block and passes
 * it to LedScreen.ChangePlainTx under the screen's DisplayKey.
 */
using Alrerel.DynamicallyPre;
using Alrerel.Utils.Helper;
using Alrerel.Xml;
using LedshowYQ.Model;
using LedshowYQ.Preview.ColorComBox;
using LedshowYQ.Utils;
using log4net;
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using CCWin.SkinControl;
using System.IO;
using System.Threading;
using GNU.Gettext.WinForms;

namespace LedshowYQ.UtilsView
{
	/// <summary>
	/// Small dialog that edits the font and colours of one text unit of a dynamic area and pushes
	/// each change straight to the live preview.
	/// </summary>
	public class DynamicTextPropertyForm : Form
	{
		private static readonly ILog logger = LogManager.GetLogger(typeof(DynamicTextPropertyForm));
        /// <summary>
        /// Holds each control's original properties so Revert can put them back before each
        /// Localize pass in the constructor.
        /// </summary>
        GNU.Gettext.WinForms.ObjectPropertiesStore store = new GNU.Gettext.WinForms.ObjectPropertiesStore();
        public TreePanelView treePanelView;

		private DynamicNode dynamicNode;

		private DynamicType dynamicType;

		private DynamicUnitType selectedUnitType;

        private ScreenNode screenInfo;

		private ProgramInfoNode programInfoNode;

		/// <summary>
		/// Guard shared by Config and all handlers: while it is true, handlers make no write to the
		/// unit and no preview update.
		/// </summary>
		private bool updating;

		private bool fontBold;

		private bool fontItalic;

		private bool fontUnderLine;

		/// <summary>
		/// Holds alignment_h as an integer; Config parses it and the align handlers write it back
		/// as text.
		/// </summary>
		private int fontAlignment;

		/// <summary>
		/// Holds the last struct built for the preview; it is rebuilt from the current unit on each
		/// refresh.
		/// </summary>
		private Alrerel.DynamicallyPre.LedAreaInfo.PlainTxtData dynamicArea;

        private System.ComponentModel.IContainer components = null;

        private CCWin.SkinControl.SkinComboBox comboBoxFontName;

        private ColorCombox bgColorComboBox;

        private System.Windows.Forms.Button btnUnderLine;

        private System.Windows.Forms.Button btnAlignRight;

        private ColorCombox colorBoxCustomText;

        private System.Windows.Forms.Button btnAlignCenter;

        private System.Windows.Forms.Button btnAlignLeft;

        internal System.Windows.Forms.NumericUpDown numUpDownFontSize;

        private System.Windows.Forms.Button btnItalic;

        private System.Windows.Forms.Button btnBold;

        private System.Windows.Forms.Label label_temperature_font;

		public DynamicTextPropertyForm(TreePanelView treePanelView)
		{
			this.InitializeComponent();
            // Localisation runs twice: once under English, then under the user's language. Revert
            // restores the stored properties before each Localize. Underscores become hyphens
            // because CultureInfo takes names like "zh-CN".
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
            GNU.Gettext.WinForms.Localizer.Revert(this, store);
            GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
            GNU.Gettext.WinForms.Localizer.Revert(this, store);
            GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);
            this.treePanelView = treePanelView;
			// The flag stays set after construction, so control events are ignored until Config
			// has filled the controls and cleared it.
			this.updating = true;
            // The list is filled after localisation and before Config, so Config can select the
            // unit's font from a populated list.
            this.InitFontName();
			this.updating = true;
		}

        /// <summary>
        /// Loads one unit into the controls. The unit is edited in place, so later handler writes
        /// go straight into the caller's DynamicUnitType. node.Obj supplies the Items list the
        /// handlers check, and node.Parent must be a ProgramInfoNode or the cast throws into the
        /// catch.
        /// </summary>
        public void Config(DynamicNode node, ScreenNode screenInfo, DynamicUnitType unitType)
		{
			try
			{
				// Setting SelectedItem and Value below raises the change events; this flag keeps
				// those handlers from writing back half-loaded state.
				this.updating = true;
                this.dynamicNode = node;
                this.dynamicType = node.Obj;
				this.screenInfo = screenInfo;
				this.selectedUnitType = unitType;
                this.programInfoNode = (ProgramInfoNode)this.dynamicNode.Parent;
                SystemFontsInfo systemFontsInfo = FormPublicMethod.OnGetSystemPathForFontName(unitType.font);
				this.comboBoxFontName.SelectedItem = systemFontsInfo;
				// A font missing from the list leaves no selection, so the first entry is used
				// instead.
				if (this.comboBoxFontName.SelectedIndex < 0)
				{
					this.comboBoxFontName.SelectedIndex = 0;
				}
				// Value must lie between the control's Minimum of 7 and its Maximum, or the setter
				// throws and Config ends in the catch.
				this.numUpDownFontSize.Value = (decimal)unitType.font_size;
				this.fontBold = FormPublicMethod.OnConvertInt32ToBool(unitType.font_bold);
				this.fontItalic = FormPublicMethod.OnConvertInt32ToBool(unitType.font_italic);
				this.fontUnderLine = FormPublicMethod.OnConvertInt32ToBool(unitType.font_underline);
				// A non-numeric alignment_h throws here; the catch then clears the flag, leaving
				// fields set so far applied and the rest unchanged.
				this.fontAlignment = int.Parse(unitType.alignment_h);
                // An empty colour falls back to red, and the normalised string is written back so
                // the stored value matches what the box shows.
                this.colorBoxCustomText.SelectColor = string.IsNullOrEmpty(unitType.font_color) ? Color.Red : GlobalHelper.OnConvertStringToColor(unitType.font_color);
                unitType.font_color = GlobalHelper.OnConvertColorToString(colorBoxCustomText.SelectColor, "#FFFFFF");
                this.bgColorComboBox.SelectColor = string.IsNullOrEmpty(unitType.bg_color) ? Color.Transparent : GlobalHelper.OnConvertStringToColor(unitType.bg_color);
                unitType.bg_color = GlobalHelper.OnConvertColorToString(bgColorComboBox.SelectColor, "#FFFFFF");
                // The background colour can only be picked when bg_transparency is 0.
                this.bgColorComboBox.Enabled = unitType.bg_transparency == 0;
				// This runs after the flags are loaded so the buttons match the unit; for example,
				// alignment_h "2" leaves only the centre button Standard.
				this.UpdateFontBtnFlatStyle();
				this.updating = false;
			}
			catch (Exception ex)
			{
				this.updating = false;
				DynamicTextPropertyForm.logger.ErrorFormat("Config >> ERROR>{0:s}", ex.Message);
			}
		}

        /// <summary>
        /// Fills the combo box from the static GobalData.SystemFont list, so later dialog instances
        /// reuse one scan of the installed fonts.
        /// </summary>
        private void InitFontName()
        {
            this.comboBoxFontName.Items.Clear();
            if (GobalData.SystemFont != null && GobalData.SystemFont.Count > 0)
            {
                for (int i = 0; i < GobalData.SystemFont.Count; i++)
                {

                    this.comboBoxFontName.Items.Add(GobalData.SystemFont[i]);
                }
            }
            else
            {
                // On first use the shared font cache is filled, and the method calls itself to
                // load the list from it.
                GobalData.SystemFont = FormPublicMethod.OnGetSystemFontName();
                InitFontName();
            }
        }

		/// <summary>
		/// The decimal Value is cast to int; with the default of no decimal places the box only
		/// holds whole numbers, so the cast drops nothing.
		/// </summary>
		private void OnFontSizeChanged(object sender, EventArgs e)
		{
			if (this.updating)
			{
				return;
			}
            // Changes are written only while the dynamic type holds at least one item; with an
            // empty Items list the unit is left untouched.
            if (this.dynamicType.Items.Count > 0 && !this.updating)
            {
                this.updating = true;
                this.selectedUnitType.font_size = (int)this.numUpDownFontSize.Value;
                this.OnUpdateDynamicDisplay();
                this.updating = false;
            }
		}

		/// <summary>
		/// The bold, italic and underline handlers share one pattern: flip the flag, store it as an
		/// int through OnConvertBoolToInt32, restyle the buttons, then refresh the preview with the
		/// guard set.
		/// </summary>
		private void OnBoldClick(object sender, EventArgs e)
		{
			// The toggle happens before the guard, so the local flag changes even when nothing is
			// written to the unit.
			this.fontBold = !this.fontBold;
			if (this.dynamicType.Items.Count > 0 && !this.updating)
			{
				this.updating = true;
				this.selectedUnitType.font_bold = FormPublicMethod.OnConvertBoolToInt32(this.fontBold);
				this.UpdateFontBtnFlatStyle();
				this.OnUpdateDynamicDisplay();
				this.updating = false;
			}
		}

		private void OnItalicClick(object sender, EventArgs e)
		{
			this.fontItalic = !this.fontItalic;
			if (this.dynamicType.Items.Count > 0 && !this.updating)
			{
				this.updating = true;
				this.selectedUnitType.font_italic = FormPublicMethod.OnConvertBoolToInt32(this.fontItalic);
				this.UpdateFontBtnFlatStyle();
				this.OnUpdateDynamicDisplay();
				this.updating = false;
			}
		}

		private void OnUnderLineClick(object sender, EventArgs e)
		{
			this.fontUnderLine = !this.fontUnderLine;
			if (this.dynamicType.Items.Count > 0 && !this.updating)
			{
				this.updating = true;
				this.selectedUnitType.font_underline = FormPublicMethod.OnConvertBoolToInt32(this.fontUnderLine);
				this.UpdateFontBtnFlatStyle();
				this.OnUpdateDynamicDisplay();
				this.updating = false;
			}
		}

		private void OnAlignLeftClick(object sender, EventArgs e)
		{
			// Alignment codes: 0 left, 2 centre, 1 right. UpdateFontBtnFlatStyle treats any value
			// other than 1 or 2 as left.
			this.fontAlignment = 0;
			if (this.dynamicType.Items.Count > 0 && !this.updating)
			{
				this.updating = true;
				this.selectedUnitType.alignment_h = this.fontAlignment.ToString();
				this.UpdateFontBtnFlatStyle();
				this.OnUpdateDynamicDisplay();
				this.updating = false;
			}
		}

		private void OnAlignCenterClick(object sender, EventArgs e)
		{
			this.fontAlignment = 2;
			if (this.dynamicType.Items.Count > 0 && !this.updating)
			{
				this.updating = true;
				this.selectedUnitType.alignment_h = this.fontAlignment.ToString();
				this.UpdateFontBtnFlatStyle();
				this.OnUpdateDynamicDisplay();
				this.updating = false;
			}
		}

		private void OnAlignRightClick(object sender, EventArgs e)
		{
			this.fontAlignment = 1;
			if (this.dynamicType.Items.Count > 0 && !this.updating)
			{
				this.updating = true;
				this.selectedUnitType.alignment_h = this.fontAlignment.ToString();
				this.UpdateFontBtnFlatStyle();
				this.OnUpdateDynamicDisplay();
				this.updating = false;
			}
		}

		/// <summary>
		/// Stores the chosen entry's ToString text as the unit's font; Config maps that stored name
		/// back to a list entry through OnGetSystemPathForFontName.
		/// </summary>
		private void OnFontSelectedChange(object sender, EventArgs e)
		{
			try
			{
				if (this.updating)
				{
					return;
				}
                if (this.dynamicType.Items.Count > 0 && !this.updating)
                {
                    this.updating = true;
                    this.selectedUnitType.font = this.comboBoxFontName.SelectedItem.ToString();
                    this.UpdateFontBtnFlatStyle();
                    this.OnUpdateDynamicDisplay();
                    this.updating = false;
                }
			}
			catch (Exception ex)
			{
				DynamicTextPropertyForm.logger.ErrorFormat("OnFontSelectedChange >> ERROR>{0:s}", ex.Message);
			}
		}

		/// <summary>
		/// This handler is wired to the box's Click event rather than a change event, so it reads
		/// whatever SelectColor holds when the click reaches it.
		/// </summary>
		private void OnColorBoxCustomTextColorChanged(object sender, EventArgs e)
		{
			try
			{
				if (this.updating)
				{
					return;
				}
                if (this.dynamicType.Items.Count > 0 && !this.updating)
                {
                    this.updating = true;
                    this.selectedUnitType.font_color = GlobalHelper.OnConvertColorToString(colorBoxCustomText.SelectColor, "#FFFFFF");
                    this.OnUpdateDynamicDisplay();
                    this.updating = false;
                }
			}
			catch (Exception ex)
			{
				DynamicTextPropertyForm.logger.ErrorFormat("OnColorBoxCustomTextColorChanged >> ERROR>{0:s}", ex.Message);
			}
		}

		/// <summary>
		/// Works like the text colour handler but for bg_color. Config disables the box when
		/// bg_transparency is non-zero, and a disabled control raises no Click, so this handler
		/// does not run then.
		/// </summary>
		private void OnBgColorBoxCustomTextColorChanged(object sender, EventArgs e)
		{
			try
			{
				if (this.updating)
				{
					return;
				}
                if (this.dynamicType.Items.Count > 0 && !this.updating)
                {
                    this.updating = true;
                    this.selectedUnitType.bg_color = GlobalHelper.OnConvertColorToString(bgColorComboBox.SelectColor, "#FFFFFF");
                    this.OnUpdateDynamicDisplay();
                    this.updating = false;
                }
			}
			catch (Exception ex)
			{
				DynamicTextPropertyForm.logger.ErrorFormat("OnBgColorBoxCustomTextColorChanged >> ERROR>{0:s}", ex.Message);
			}
		}
        
		/// <summary>
		/// Pushes the current unit to the preview. Any failure is logged and swallowed, so the
		/// calling handler goes on to clear its guard.
		/// </summary>
		private void OnUpdateDynamicDisplay()
		{
			try
			{
				// Only units backed by a ".txt" file refresh the preview. The comparison is
				// case-sensitive.
				string extension = Path.GetExtension(this.selectedUnitType.file_path);
				if (extension == ".txt")
				{
					this.dynamicArea = UtiltsHelper.OnCreateDynamicTextStruct(this.selectedUnitType);
					// The struct is copied into a fresh unmanaged block of its marshalled size.
					// The block is freed right after the call, so ChangePlainTx must not keep the
					// pointer.
					int structSize = Marshal.SizeOf(typeof(Alrerel.DynamicallyPre.LedAreaInfo.PlainTxtData));
					// If AllocHGlobal fails it throws, and the exception lands in the catch before
					// any native call.
					IntPtr intPtr = Marshal.AllocHGlobal(structSize);
					// fDeleteOld is false because the block is new and holds no earlier structure
					// to release.
					Marshal.StructureToPtr(this.dynamicArea, intPtr, false);
					LedScreen.ChangePlainTx(this.screenInfo.DisplayKey, intPtr);
					Marshal.FreeHGlobal(intPtr);
				}
			}
			catch (Exception ex)
			{
				DynamicTextPropertyForm.logger.ErrorFormat("OnUpdateDynamicDisplay >> ERROR>{0:s}", ex.Message);
			}
		}

		/// <summary>
		/// Standard style marks an active option and Flat an inactive one. Exactly one alignment
		/// button is shown as active.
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
				this.btnUnderLine.FlatStyle = FlatStyle.Standard;
			}
			else
			{
				this.btnUnderLine.FlatStyle = FlatStyle.Flat;
			}
			// For example, fontAlignment 1 gives Flat, Flat and Standard for the left, centre and
			// right buttons, and 5 falls through to the last branch.
			if (this.fontAlignment == 1)
			{
				this.btnAlignLeft.FlatStyle = FlatStyle.Flat;
				this.btnAlignCenter.FlatStyle = FlatStyle.Flat;
				this.btnAlignRight.FlatStyle = FlatStyle.Standard;
			}
			else if (this.fontAlignment == 2)
			{
				this.btnAlignLeft.FlatStyle = FlatStyle.Flat;
				this.btnAlignCenter.FlatStyle = FlatStyle.Standard;
				this.btnAlignRight.FlatStyle = FlatStyle.Flat;
			}
			else
			{
				this.btnAlignLeft.FlatStyle = FlatStyle.Standard;
				this.btnAlignCenter.FlatStyle = FlatStyle.Flat;
				this.btnAlignRight.FlatStyle = FlatStyle.Flat;
			}
		}

        /// <summary>
        /// Releases the designer container when disposing is true, then lets Form release the
        /// controls and the window handle.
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
        /// Builds the layout and wires each control to its handler. Because these events also fire
        /// when Config sets SelectedItem and Value, the handlers rely on the updating guard.
        /// BeginInit and EndInit on the numeric box let Minimum 7 and Value 12 be applied together,
        /// and the button images are read from the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DynamicTextPropertyForm));
            this.comboBoxFontName = new CCWin.SkinControl.SkinComboBox();
            this.bgColorComboBox = new LedshowYQ.Preview.ColorComBox.ColorCombox();
            this.btnUnderLine = new System.Windows.Forms.Button();
            this.btnAlignRight = new System.Windows.Forms.Button();
            this.colorBoxCustomText = new LedshowYQ.Preview.ColorComBox.ColorCombox();
            this.btnAlignCenter = new System.Windows.Forms.Button();
            this.btnAlignLeft = new System.Windows.Forms.Button();
            this.numUpDownFontSize = new System.Windows.Forms.NumericUpDown();
            this.btnItalic = new System.Windows.Forms.Button();
            this.btnBold = new System.Windows.Forms.Button();
            this.label_temperature_font = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownFontSize)).BeginInit();
            this.SuspendLayout();
            // 
            // comboBoxFontName
            // 
            this.comboBoxFontName.BaseColor = System.Drawing.SystemColors.Control;
            this.comboBoxFontName.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.comboBoxFontName.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxFontName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFontName.FormattingEnabled = true;
            this.comboBoxFontName.Location = new System.Drawing.Point(12, 29);
            this.comboBoxFontName.Name = "comboBoxFontName";
            this.comboBoxFontName.Size = new System.Drawing.Size(119, 24);
            this.comboBoxFontName.TabIndex = 77;
            this.comboBoxFontName.WaterText = "";
            this.comboBoxFontName.SelectedIndexChanged += new System.EventHandler(this.OnFontSelectedChange);
            // 
            // bgColorComboBox
            // 
            this.bgColorComboBox.BackColor = System.Drawing.Color.Black;
            this.bgColorComboBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.bgColorComboBox.Location = new System.Drawing.Point(368, 30);
            this.bgColorComboBox.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.bgColorComboBox.Name = "bgColorComboBox";
            this.bgColorComboBox.SelectColor = System.Drawing.Color.Black;
            this.bgColorComboBox.Size = new System.Drawing.Size(21, 21);
            this.bgColorComboBox.TabIndex = 76;
            this.bgColorComboBox.Click += new System.EventHandler(this.OnBgColorBoxCustomTextColorChanged);
            // 
            // btnUnderLine
            // 
            this.btnUnderLine.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUnderLine.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnUnderLine.ForeColor = System.Drawing.SystemColors.Control;
            this.btnUnderLine.Image = ((System.Drawing.Image)(resources.GetObject("btnUnderLine.Image")));
            this.btnUnderLine.Location = new System.Drawing.Point(233, 27);
            this.btnUnderLine.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnUnderLine.Name = "btnUnderLine";
            this.btnUnderLine.Size = new System.Drawing.Size(21, 28);
            this.btnUnderLine.TabIndex = 71;
            this.btnUnderLine.UseVisualStyleBackColor = true;
            this.btnUnderLine.Click += new System.EventHandler(this.OnUnderLineClick);
            // 
            // btnAlignRight
            // 
            this.btnAlignRight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAlignRight.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAlignRight.ForeColor = System.Drawing.SystemColors.Control;
            this.btnAlignRight.Image = ((System.Drawing.Image)(resources.GetObject("btnAlignRight.Image")));
            this.btnAlignRight.Location = new System.Drawing.Point(314, 27);
            this.btnAlignRight.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnAlignRight.Name = "btnAlignRight";
            this.btnAlignRight.Size = new System.Drawing.Size(21, 28);
            this.btnAlignRight.TabIndex = 74;
            this.btnAlignRight.UseVisualStyleBackColor = true;
            this.btnAlignRight.Click += new System.EventHandler(this.OnAlignRightClick);
            // 
            // colorBoxCustomText
            // 
            this.colorBoxCustomText.BackColor = System.Drawing.Color.Red;
            this.colorBoxCustomText.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorBoxCustomText.Location = new System.Drawing.Point(341, 30);
            this.colorBoxCustomText.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.colorBoxCustomText.Name = "colorBoxCustomText";
            this.colorBoxCustomText.SelectColor = System.Drawing.Color.Red;
            this.colorBoxCustomText.Size = new System.Drawing.Size(21, 21);
            this.colorBoxCustomText.TabIndex = 75;
            this.colorBoxCustomText.Click += new System.EventHandler(this.OnColorBoxCustomTextColorChanged);
            // 
            // btnAlignCenter
            // 
            this.btnAlignCenter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAlignCenter.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAlignCenter.ForeColor = System.Drawing.SystemColors.Control;
            this.btnAlignCenter.Image = ((System.Drawing.Image)(resources.GetObject("btnAlignCenter.Image")));
            this.btnAlignCenter.Location = new System.Drawing.Point(287, 27);
            this.btnAlignCenter.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnAlignCenter.Name = "btnAlignCenter";
            this.btnAlignCenter.Size = new System.Drawing.Size(21, 28);
            this.btnAlignCenter.TabIndex = 73;
            this.btnAlignCenter.UseVisualStyleBackColor = true;
            this.btnAlignCenter.Click += new System.EventHandler(this.OnAlignCenterClick);
            // 
            // btnAlignLeft
            // 
            this.btnAlignLeft.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAlignLeft.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAlignLeft.ForeColor = System.Drawing.SystemColors.Control;
            this.btnAlignLeft.Image = ((System.Drawing.Image)(resources.GetObject("btnAlignLeft.Image")));
            this.btnAlignLeft.Location = new System.Drawing.Point(260, 27);
            this.btnAlignLeft.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnAlignLeft.Name = "btnAlignLeft";
            this.btnAlignLeft.Size = new System.Drawing.Size(21, 28);
            this.btnAlignLeft.TabIndex = 72;
            this.btnAlignLeft.UseVisualStyleBackColor = true;
            this.btnAlignLeft.Click += new System.EventHandler(this.OnAlignLeftClick);
            // 
            // numUpDownFontSize
            // 
            this.numUpDownFontSize.Location = new System.Drawing.Point(137, 30);
            this.numUpDownFontSize.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.numUpDownFontSize.Minimum = new decimal(new int[] {
            7,
            0,
            0,
            0});
            this.numUpDownFontSize.Name = "numUpDownFontSize";
            this.numUpDownFontSize.Size = new System.Drawing.Size(40, 23);
            this.numUpDownFontSize.TabIndex = 68;
            this.numUpDownFontSize.Value = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.numUpDownFontSize.ValueChanged += new System.EventHandler(this.OnFontSizeChanged);
            // 
            // btnItalic
            // 
            this.btnItalic.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnItalic.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnItalic.ForeColor = System.Drawing.SystemColors.Control;
            this.btnItalic.Image = ((System.Drawing.Image)(resources.GetObject("btnItalic.Image")));
            this.btnItalic.Location = new System.Drawing.Point(206, 27);
            this.btnItalic.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnItalic.Name = "btnItalic";
            this.btnItalic.Size = new System.Drawing.Size(21, 28);
            this.btnItalic.TabIndex = 70;
            this.btnItalic.UseVisualStyleBackColor = true;
            this.btnItalic.Click += new System.EventHandler(this.OnItalicClick);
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
            this.btnBold.Location = new System.Drawing.Point(182, 27);
            this.btnBold.Margin = new System.Windows.Forms.Padding(0);
            this.btnBold.Name = "btnBold";
            this.btnBold.Size = new System.Drawing.Size(21, 28);
            this.btnBold.TabIndex = 69;
            this.btnBold.UseVisualStyleBackColor = true;
            this.btnBold.Click += new System.EventHandler(this.OnBoldClick);
            // 
            // label_temperature_font
            // 
            this.label_temperature_font.AutoSize = true;
            this.label_temperature_font.Location = new System.Drawing.Point(12, 9);
            this.label_temperature_font.Name = "label_temperature_font";
            this.label_temperature_font.Size = new System.Drawing.Size(33, 17);
            this.label_temperature_font.TabIndex = 78;
            this.label_temperature_font.Text = "Font";
            // 
            // DynamicTextPropertyForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(458, 81);
            this.Controls.Add(this.label_temperature_font);
            this.Controls.Add(this.comboBoxFontName);
            this.Controls.Add(this.bgColorComboBox);
            this.Controls.Add(this.btnUnderLine);
            this.Controls.Add(this.btnAlignRight);
            this.Controls.Add(this.colorBoxCustomText);
            this.Controls.Add(this.btnAlignCenter);
            this.Controls.Add(this.btnAlignLeft);
            this.Controls.Add(this.numUpDownFontSize);
            this.Controls.Add(this.btnItalic);
            this.Controls.Add(this.btnBold);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DynamicTextPropertyForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Text properties";
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownFontSize)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
