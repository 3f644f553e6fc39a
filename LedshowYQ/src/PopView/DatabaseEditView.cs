/*
 * Edits one database table display unit. Config copies a saved DatabaseUnitType into the controls,
 * opens or reuses a database helper, and fills the table list with every table found plus a fixed
 * number of custom SQL slots. Picking an entry in that list rebuilds the column list and pairs
 * each column with a DbSpecifyRowType entry in the unit's Items; the DbSpecifyCellType entry there
 * holds the header style. Checked columns, aliases and counts feed OnSearchData, which writes a
 * SELECT into cmd_data and a tab-separated preview into display_data, while OnCultSize splits the
 * area's pixel width or height among the displayed columns. All handlers share the isConfig flag
 * and skip their model writes while it is set, so Config must run before user input reaches them.
 */
namespace LedshowYQ.PopView
{
    using Alrerel.DBUtils;
    using Alrerel.DynamicallyPre;
    using Alrerel.Utils.Helper;
    using Alrerel.Xml;
    using LedshowYQ;
    using LedshowYQ.UtilsView;
    using log4net;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// Holds the edited unit, its area, the connection settings and the style toggle states as
    /// fields shared by every event handler below; the handlers read and write these fields rather
    /// than passing values to each other.
    /// </summary>
    public class DatabaseEditView : UserControl
    {
        private IContainer components;
        /// <summary>
        /// The display area of the unit. Its w and h are the pixel sizes that every column-width
        /// and row-height split in this class divides up.
        /// </summary>
        private DatabaseType dbType;
        /// <summary>
        /// The unit under edit. Its Items list mixes one header entry (DbSpecifyCellType) with one
        /// DbSpecifyRowType per column, so every loop over Items tests each entry's type before
        /// casting it.
        /// </summary>
        private Alrerel.Xml.DatabaseUnitType dbUnitType;
        /// <summary>
        /// The header entry inside dbUnitType.Items. It stays null until Config finds one or
        /// OnHeaderDisplay creates one, and most header style handlers check it for null before
        /// writing.
        /// </summary>
        private DbSpecifyCellType specifyCellType;
        /// <summary>
        /// Connection settings handed to the helper. DBName and SQL are rewritten before each
        /// listing or query, so at any moment they hold the values of the last call made, not a
        /// fixed setting.
        /// </summary>
        private DBUtilsObj obj;
        /// <summary>
        /// Database helper used for every listing and query. When Config receives null,
        /// OnSearchTables creates one that matches database_type and opens it with obj.
        /// </summary>
        private AbstractUtils aUtils;
        private IList<string> customSQL;
        /// <summary>
        /// Database names from the last listing in OnSearchTables, kept so OnShowAllDatabase can
        /// add the filtered databases back without asking the server for the database list again.
        /// </summary>
        private IList<string> databases;
        /// <summary>
        /// Keeps each control's original properties so Localizer.Revert can restore them before a
        /// new Localize pass translates them again.
        /// </summary>
        private GNU.Gettext.WinForms.ObjectPropertiesStore store = new GNU.Gettext.WinForms.ObjectPropertiesStore();
        /// <summary>
        /// One-shot flag set just before the table list is put back after a cancelled SQL edit;
        /// OnSqlSelectChange clears it and returns on the selection event that follows.
        /// </summary>
        private bool isReturn = false;
        private LedAreaInfo.DatabaseAreaData dbArea;
        private bool firstEdit;
        /// <summary>
        /// Shared gate for the change handlers: while it is true they return without touching the
        /// model. It starts true in the constructor, Config clears it at its end, and methods that
        /// change controls in code raise it around those writes.
        /// </summary>
        private bool isConfig;
        /// <summary>
        /// Set while the SQL editor dialog is shown or its query is run; the branch clears it on
        /// each exit it takes, including cancel and a failed query.
        /// </summary>
        private bool isEdit;
        /// <summary>
        /// The four body style fields mirror the unit's font flags and alignment, and
        /// UpdateFontBtnFlatStyle reads them to draw the buttons. Alignment codes are 0 for left, 1
        /// for center and 2 for right.
        /// </summary>
        private bool fontBold;
        private bool fontItalic;
        private bool fontUnderLine;
        private int fontAlignment;
        /// <summary>
        /// The same four style values as the body fields, for the header entry, drawn on the header
        /// buttons.
        /// </summary>
        private bool headerFontBold;
        private bool headerFontItalic;
        private bool headerFontUnderLine;
        private int headerFontAlignment;
        /// <summary>
        /// Mode number passed to Config. The value 2 enables the font lists and locks the query
        /// count and paging controls; every other value does the reverse.
        /// </summary>
        private int potocol;
        /// <summary>
        /// Index of the last completed pick in the table list, used to restore the selection when
        /// the SQL editor is cancelled.
        /// </summary>
        private int oldSelectedSqlIndex;

        public DatabaseEditView()
        {
            // Creates all controls and wires their handlers; it runs before localization so that
            // the Localize passes find the controls they translate.
            this.InitializeComponent();

            // The catalog is loaded for English first and then for the current language, so
            // strings missing from that language fall back to English.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
            GNU.Gettext.WinForms.Localizer.Revert(this, this.store);
            GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, this.store);

            // Language codes are stored with '_' and converted to culture names with '-'.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
            GNU.Gettext.WinForms.Localizer.Revert(this, this.store);
            GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, this.store);

            // Raised here so that control events fired before Config, while dbUnitType is still
            // unset, skip their model writes.
            this.isConfig = true;
            // Set from the catalog after the Localize passes, so these captions are the values
            // that stay on screen.
            this.headerDisplayCheckGroupBox.Text = GobalData.allcatalog.GetString("The table header display");
            // The caption is joined from two catalog entries, which a per-control translation
            // cannot produce on its own.
            this.columnWidthLabel.Text = GobalData.allcatalog.GetString("Custom") + GobalData.allcatalog.GetString("Column width");
        }

        /// <summary>
        /// Fills the controls from the saved unit. isConfig stays set during loading so the change
        /// handlers do not write back, and it is cleared at the end.
        /// </summary>
        public void Config(DatabaseType dt, Alrerel.Xml.DatabaseUnitType dut, DBUtilsObj obj, AbstractUtils aUtils, LedAreaInfo.DatabaseAreaData dbArea, bool firstEdit, int potocol)
        {
            try
            {
                this.customSQL = new List<string>();
                this.isConfig = true;
                // Fills both font lists before any saved font is selected, because SelectedItem
                // can only match items already present in a list.
                this.InitFontName();
                this.headerDisplayCheckGroupBox.Text = GobalData.allcatalog.GetString("The table header display");
                this.dbType = dt;
                this.dbUnitType = dut;
                this.obj = obj;
                this.aUtils = aUtils;
                this.potocol = potocol;
                this.dbArea = dbArea;
                this.firstEdit = firstEdit;
                // A count of zero or less is replaced by 2.
                dbUnitType.row_count = dut.row_count <= 0 ? 2 : dut.row_count;
                dbUnitType.column_count = dut.column_count <= 0 ? 2 : dut.column_count;
                // numUpDownLineW accepts 1 to 5; a stored width outside that range makes this
                // assignment throw, and the outer catch then skips the rest of the loading.
                this.numUpDownLineW.Value = (decimal)dut.line_width;

                // A unit with no stored header flag gets "false" written into it, so the header
                // starts hidden and later reads of the flag find a value.
                if (string.IsNullOrEmpty(dbUnitType.display_fieldname))
                {
                    dbUnitType.display_fieldname = "false";
                    this.headerDisplayCheckGroupBox.Checked = FormPublicMethod.OnConvertStringToBool(dbUnitType.display_fieldname);
                }
                else
                {
                    this.headerDisplayCheckGroupBox.Checked = FormPublicMethod.OnConvertStringToBool(dbUnitType.display_fieldname);
                }
                // Each color box is set from its stored color string through GlobalHelper; the odd
                // and even boxes hold separate colors for alternating lines of background and
                // text.
                this.colorBoxLineColor.SelectColor = GlobalHelper.OnConvertStringToColor(dbUnitType.line_color);
                this.colorBoxBGOddLinesColor.SelectColor = GlobalHelper.OnConvertStringToColor(dbUnitType.bg_oddLines_color);
                this.colorBoxBGOddLinesColor.SelectColor = GlobalHelper.OnConvertStringToColor(dbUnitType.bg_oddLines_color);
                this.colorBoxBGEvenLinesColor.SelectColor = GlobalHelper.OnConvertStringToColor(dbUnitType.bg_evenLines_color);
                this.colorBoxBGEvenLinesColor.SelectColor = GlobalHelper.OnConvertStringToColor(dbUnitType.bg_evenLines_color);

                this.colorBoxTextOddLinesColor.SelectColor = GlobalHelper.OnConvertStringToColor(dbUnitType.text_oddLines_color);
                this.colorBoxTextOddLinesColor.SelectColor = GlobalHelper.OnConvertStringToColor(dbUnitType.text_oddLines_color);
                this.colorBoxTextEvenLinesColor.SelectColor = GlobalHelper.OnConvertStringToColor(dbUnitType.text_evenLines_color);
                this.colorBoxTextEvenLinesColor.SelectColor = GlobalHelper.OnConvertStringToColor(dbUnitType.text_evenLines_color);
                // The swap flag decides which stored count the spin box shows: column_count when
                // rows and columns are exchanged, row_count otherwise. The captions change with
                // it, so the same controls edit heights instead of widths.
                this.rowToColumnChangeCheckBox.Checked = FormPublicMethod.OnConvertStringToBool(dbUnitType.row_to_column);
                if (this.rowToColumnChangeCheckBox.Checked)
                {
                    this.columnPropertyGroupBox.Text = GobalData.allcatalog.GetString("Row properties");
                    this.columnWidthLabel.Text = GobalData.allcatalog.GetString("Custom") + GobalData.allcatalog.GetString("Row height");
                    this.displayColumnsLabel.Text = GobalData.allcatalog.GetString("Display columns");
                    this.displayColumnNumericUpDown.Value = (decimal)dbUnitType.column_count;
                    this.headerSizeLabel.Text = GobalData.allcatalog.GetString("Width");
                    // Enabled still holds the value from the designer or an earlier Config here,
                    // because it is synced with the header check only further down. Example:
                    // column_count 5 shows 4 while it is enabled; column_count 1 stays 1.
                    if (this.headerWHNumericUpDown.Enabled)
                    {
                        // With the header shown, one of the stored rows or columns is the header,
                        // so the spin box shows one fewer.
                        this.displayColumnNumericUpDown.Value = (decimal)(dbUnitType.column_count <= 1 ? dbUnitType.column_count : dbUnitType.column_count - 1);
                    }
                }
                else
                {
                    this.columnPropertyGroupBox.Text = GobalData.allcatalog.GetString("Column properties");
                    this.columnWidthLabel.Text = GobalData.allcatalog.GetString("Custom") + GobalData.allcatalog.GetString("Column width");
                    this.displayColumnsLabel.Text = GobalData.allcatalog.GetString("Display lines");
                    this.displayColumnNumericUpDown.Value = (decimal)dbUnitType.row_count;
                    this.headerSizeLabel.Text = GobalData.allcatalog.GetString("Height");
                    if (this.headerWHNumericUpDown.Enabled)
                    {
                        // Example: row_count 3 with the box enabled shows 2 data lines, and a
                        // row_count of 1 is shown unchanged.
                        this.displayColumnNumericUpDown.Value = (decimal)(dbUnitType.row_count <= 1 ? dbUnitType.row_count : dbUnitType.row_count - 1);
                    }
                }
                // custom_display_lines is stored as a number and passes through its string form so
                // the shared string converter can read it.
                this.displayLinesCheckBox.Checked = FormPublicMethod.OnConvertStringToBool(dut.custom_display_lines.ToString());
                this.checkBoxLineAuto.Checked = FormPublicMethod.OnConvertStringToBool(dut.auto_lf);
                this.pageVCheckBox.Checked = FormPublicMethod.OnConvertStringToBool(dbUnitType.turn_page_vertical);
                this.pageHCheckBox.Checked = FormPublicMethod.OnConvertStringToBool(dbUnitType.turn_page_horizontal);
                // Any turn_page_order other than "horizontal_first", including null, leaves the
                // order box unchecked.
                this.pageOCheckBox.Checked = dbUnitType.turn_page_order == "horizontal_first" ? true : false;
                // The count spin box is enabled only when the stored flag is on; otherwise it
                // keeps its designer value of 50.
                if (this.displayLinesCheckBox.Checked)
                {
                    this.displayLinesNumericUpDown.Enabled = true;
                    // A stored line count of zero or less shows as 50.
                    this.displayLinesNumericUpDown.Value = (decimal)(dut.display_lines <= 0 ? 50 : dut.display_lines);
                }
                else
                {
                    this.displayLinesNumericUpDown.Enabled = false;
                }
                // Walks every entry so the header entry is found wherever it sits; if several
                // header entries exist the last one wins, since each match overwrites
                // specifyCellType.
                for (int p = 0; p < dbUnitType.Items.Count; p++)
                {
                    if (dbUnitType.Items[p] is Alrerel.Xml.DbSpecifyCellType)
                    {
                        this.specifyCellType = (Alrerel.Xml.DbSpecifyCellType)dbUnitType.Items[p];
                        // Font lookup falls back in three steps: the saved name first, then the
                        // catalog's default font name, then the first item in the list.
                        SystemFontsInfo info = FormPublicMethod.OnGetSystemPathForFontName(this.specifyCellType.font_name);
                        this.comboBoxHeaderFontName.SelectedItem = info;
                        if (this.comboBoxHeaderFontName.SelectedIndex < 0)
                        {
                            this.comboBoxHeaderFontName.SelectedItem = FormPublicMethod.OnGetSystemPathForFontName(GobalData.allcatalog.GetString("宋体"));
                            if (this.comboBoxHeaderFontName.SelectedIndex < 0)
                            {
                                this.comboBoxHeaderFontName.SelectedIndex = 0;
                            }
                        }
                        this.headerAutoLineCheckBox.Checked = FormPublicMethod.OnConvertStringToBool(this.specifyCellType.auto_lf);
                        // The header spin boxes have a minimum of 8; a smaller stored size throws
                        // here and the outer catch ends the loading.
                        this.numUpDownHeaderFontSize.Value = (decimal)this.specifyCellType.font_size;
                        // The font flags are stored as integers and turned into the toggle states
                        // that the header buttons show.
                        this.headerFontBold = FormPublicMethod.OnConvertInt32ToBool(this.specifyCellType.font_bold);
                        this.headerFontItalic = FormPublicMethod.OnConvertInt32ToBool(this.specifyCellType.font_italic);
                        this.headerFontUnderLine = FormPublicMethod.OnConvertInt32ToBool(this.specifyCellType.font_underline);
                        this.headerFontAlignment = this.specifyCellType.align_horizontal;
                        this.headerWHNumericUpDown.Value = (decimal)this.specifyCellType.header_size;
                        this.headerAutoLineCheckBox.Checked = FormPublicMethod.OnConvertStringToBool(this.specifyCellType.auto_lf);
                        this.headerBGColorComboBox.SelectColor = GlobalHelper.OnConvertStringToColor(this.specifyCellType.bg_color);
                        this.headerFontColorComboBox.SelectColor = GlobalHelper.OnConvertStringToColor(this.specifyCellType.text_color);
                    }
                }
                // If no header entry was saved, OnHeaderDisplay runs with isConfig cleared so it
                // can add one when the header box is checked.
                if (this.specifyCellType == null)
                {
                    this.isConfig = false;
                    this.OnHeaderDisplay(null, null);
                    this.isConfig = true;
                }
                // Same three-step fallback as the header font, applied to the body font list.
                SystemFontsInfo rf = FormPublicMethod.OnGetSystemPathForFontName(dbUnitType.font_name);
                this.comboBoxFontName.SelectedItem = rf;
                this.comboBoxFontName.SelectedItem = rf;
                if (this.comboBoxFontName.SelectedIndex < 0)
                {
                    this.comboBoxFontName.SelectedItem = FormPublicMethod.OnGetSystemPathForFontName(GobalData.allcatalog.GetString("宋体"));
                    this.comboBoxFontName.SelectedItem = FormPublicMethod.OnGetSystemPathForFontName(GobalData.allcatalog.GetString("宋体"));
                }
                if (this.comboBoxHeaderFontName.SelectedIndex < 0)
                {
                    this.comboBoxHeaderFontName.SelectedItem = FormPublicMethod.OnGetSystemPathForFontName(GobalData.allcatalog.GetString("宋体"));
                }
                if (this.comboBoxFontName.SelectedIndex < 0)
                {
                    this.comboBoxFontName.SelectedIndex = 0;
                }
                if (this.comboBoxFontName.SelectedIndex < 0)
                {
                    this.comboBoxFontName.SelectedIndex = 0;
                }
                if (this.comboBoxHeaderFontName.SelectedIndex < 0)
                {
                    this.comboBoxHeaderFontName.SelectedIndex = 0;
                }
                // numUpDownFontSize accepts values from 4 up to the control's maximum; a smaller
                // stored size throws and ends the loading.
                this.numUpDownFontSize.Value = (decimal)dbUnitType.font_size;
                this.fontBold = FormPublicMethod.OnConvertInt32ToBool(dbUnitType.font_bold);
                this.fontItalic = FormPublicMethod.OnConvertInt32ToBool(dbUnitType.font_italic);
                this.fontUnderLine = FormPublicMethod.OnConvertInt32ToBool(dbUnitType.font_underline);
                this.numUpDownFontSize.Value = (decimal)dbUnitType.font_size;
                this.fontAlignment = dbUnitType.align_horizontal;
                // Runs after both the body and the header style fields are loaded, so all toggle
                // buttons are drawn from the stored flags in one pass.
                this.UpdateFontBtnFlatStyle();

                // From here the header size box is enabled exactly when the header is shown, which
                // later checks of its Enabled state rely on.
                this.headerWHNumericUpDown.Enabled = this.headerDisplayCheckGroupBox.Checked;
                // Mode 2 turns off the line count and paging controls and enables the font lists.
                // Every other mode does the reverse.
                if (this.potocol == 2)
                {
                    this.displayLinesCheckBox.Enabled = false;
                    this.displayLinesNumericUpDown.Enabled = false;
                    this.pageStyleGroupBox.Enabled = false;
                    this.comboBoxFontName.Enabled = true;
                    this.comboBoxHeaderFontName.Enabled = this.headerDisplayCheckGroupBox.Checked || this.headerDisplayCheckGroupBox.Checked;
                }
                else
                {
                    this.pageStyleGroupBox.Enabled = true;
                    this.comboBoxFontName.Enabled = false;
                    this.comboBoxHeaderFontName.Enabled = false;
                }
                // With the header off, the header background box is set to a fixed color; isConfig
                // is still set, so the header entry itself is not changed.
                if (!this.headerWHNumericUpDown.Enabled)
                {
                    this.headerBGColorComboBox.SelectColor = GlobalHelper.OnConvertStringToColor("0xFFC0C0C0");
                }
                // Cleared before the refill so that calling Config again does not list every table
                // twice.
                this.sqlComboBox.Items.Clear();
                IList<string> sl = this.OnSearchTables();
                // OnSearchTables clears and sets isConfig on its own path and may raise other
                // handlers, so the flag is raised again before the size pass.
                this.isConfig = true;
                // Sizes are recomputed only when tables were found.
                if (sl != null && sl.Count > 0)
                {
                    this.OnCultSize(this.rowToColumnChangeCheckBox.Checked, null);
                }
                // From here on, user changes to the controls reach the model.
                this.isConfig = false;
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so the caller gets no sign that loading
                // stopped early.
                logger.ErrorFormat("Config >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Opens a connection if none was passed in, lists the tables of every database, adds the
        /// configured custom-SQL slots, then selects the stored table. It returns the table list on
        /// success and null on any error.
        /// </summary>
        private IList<string> OnSearchTables()
        {
            try
            {
                IList<string> source = null;
                // A helper passed to Config is reused as it is, along with its current connection.
                if (this.aUtils == null)
                {
                    // The type strings are compared exactly, with case: "mysql", "sqlserver" and
                    // "Oracle". Any other value leaves aUtils null, so OnOpen throws and the
                    // method returns null.
                    if (this.dbUnitType.database_type.Equals("mysql"))
                    {
                        this.aUtils = new MySqlUtils();
                    }
                    else if (this.dbUnitType.database_type.Equals("sqlserver"))
                    {
                        this.aUtils = new SqlServerUtils();
                    }
                    else if (this.dbUnitType.database_type.Equals("Oracle"))
                    {
                        this.aUtils = new OracleUtils();
                    }
                    // Every type other than mysql connects without a database name, so tables from
                    // all databases can be listed.
                    if (!this.dbUnitType.database_type.Equals("mysql"))
                    {
                        this.obj.DBName = "";
                    }
                    // This method calls OnOpen only here; the loop below changes obj.DBName
                    // between listings without calling it again.
                    this.aUtils.OnOpen(obj);
                }
                // The names are kept in the databases field so OnShowAllDatabase can use them
                // later.
                this.databases = this.aUtils.OnSearchDatabase();
                List<string> tableNames = new List<string>();
                foreach (string databaseName in this.databases)
                {
                    // Databases in the display filter are skipped unless "show all" is checked.
                    // OnShowAllDatabase adds or removes the same set later.
                    if (GobalData.DisplayDBTableFilter.Contains(databaseName) && !this.showAllCheckBox.Checked)
                    {
                        continue;
                    }
                    // obj.DBName is pointed at each database before its tables are listed, so
                    // after the loop it names the last database read.
                    this.obj.DBName = databaseName;
                    try
                    {
                        // An error on one database is logged and the rest of the databases are
                        // still read.
                        tableNames.AddRange(this.aUtils.OnSearchTables(databaseName));
                    }
                    catch (Exception exception)
                    {
                        logger.ErrorFormat("OnSearchTables >>  mysqlResult.AddRange >> ERROR>{0:s}", exception.Message);
                    }
                    // Order restarts at 0 for every database, so it is the table's position within
                    // its own database. Example: two databases with 3 and 2 tables give orders 0,
                    // 1, 2 and then 0, 1.
                    int order = 0;
                    foreach (string name in tableNames)
                    {
                        DatabaseColumnInfo info = new DatabaseColumnInfo();
                        info.IsCustom = false;
                        info.Order = order;
                        info.Name = name;
                        info.AliaseName = name;
                        info.DBName = databaseName;
                        // Each table becomes one DatabaseColumnInfo entry that carries its
                        // database name; later picks use that name to set db_name and obj.DBName.
                        this.sqlComboBox.Items.Add(info);
                        order++;
                    }
                    // tableNames is cleared after each database, so source ends up empty and callers
                    // get a non-null but empty list.
                    tableNames.Clear();
                }
                source = tableNames;
                // Saved custom queries are ';'-separated, so a query that holds ';' splits into
                // more than one slot.
                string[] savedQueries = string.IsNullOrEmpty(this.dbUnitType.custom_display_sql) ? new string[0] : this.dbUnitType.custom_display_sql.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                // There are always CustomSqlCount custom slots, on the unit's database (the one the
                // connection names). Slots with no saved query get the name "Custom" plus a number
                // starting at 1.
                for (int i = 1; i < (GobalData.CustomSqlCount + 1); i++)
                {
                    DatabaseColumnInfo item = new DatabaseColumnInfo();
                    item.IsCustom = true;
                    item.Order = i - 1;
                    item.DBName = this.dbUnitType.db_name;
                    // Example: custom_display_sql "select a;select b;" with CustomSqlCount 3 gives
                    // the slots "select a" and "select b", and a third named from the catalog's
                    // "Custom" plus 3.
                    if (savedQueries.Length >= i)
                    {
                        item.Name = savedQueries[i - 1];
                        item.AliaseName = item.Name;
                    }
                    else
                    {
                        item.Name = GobalData.allcatalog.GetString("Custom") + i;
                        item.AliaseName = GobalData.allcatalog.GetString("Custom") + i;
                    }
                    this.sqlComboBox.Items.Add(item);
                }
                // Tables come first in the list and custom slots after them, so the first match
                // found is also the earliest matching entry.
                for (int j = 0; j < this.sqlComboBox.Items.Count; j++)
                {
                    DatabaseColumnInfo sqlItem = (DatabaseColumnInfo)this.sqlComboBox.Items[j];
                    // Once any custom SQL is saved, only custom entries are matched. A saved table
                    // selection is then ignored and the first item is used instead.
                    if (!string.IsNullOrEmpty(this.dbUnitType.custom_display_sql))
                    {
                        if (sqlItem.IsCustom && sqlItem.Name.Equals(this.dbUnitType.table_name))
                        {
                            this.sqlComboBox.SelectedIndex = j;
                            break;
                        }
                        continue;
                    }

                    // A table name is matched together with its database when db_name is set,
                    // because the same table name can exist in several databases.
                    if (!string.IsNullOrEmpty(this.dbUnitType.db_name))
                    {
                        if (this.dbUnitType.db_name.Equals(sqlItem.DBName) && sqlItem.Name.Equals(this.dbUnitType.table_name))
                        {
                            this.sqlComboBox.SelectedIndex = j;
                            break;
                        }
                        continue;
                    }
                    if (sqlItem.Name.Equals(this.dbUnitType.table_name))
                    {
                        this.sqlComboBox.SelectedIndex = j;
                        break;
                    }
                }
                // Setting SelectedIndex raises OnSqlSelectChange, which rebuilds the column list
                // during Config.
                if ((this.sqlComboBox.SelectedIndex < 0) && (this.sqlComboBox.Items.Count > 0))
                {
                    this.sqlComboBox.SelectedIndex = 0;
                }
                // With no stored query the preview is built for the current pick; with one, the
                // first column is selected with isConfig cleared so its size and font load into
                // the controls.
                if (string.IsNullOrEmpty(this.dbUnitType.cmd_data))
                {
                    DatabaseColumnInfo utils = (DatabaseColumnInfo)this.sqlComboBox.SelectedItem;
                    this.OnSearchData(utils);
                }
                else
                {
                    this.isConfig = false;
                    // This throws when the column list is empty; the outer catch logs it and
                    // returns null.
                    this.columnCheckedListBox.SelectedIndex = 0;
                    this.OnColumnSelectChange(null, null);
                    this.isConfig = true;
                }
                // index follows the list position, so GetItemChecked reads the check box of the
                // same item the loop is looking at.
                int index = 0;
                foreach (object i in this.columnCheckedListBox.Items)
                {
                    DatabaseColumnInfo checkedItem =(DatabaseColumnInfo)i;
                    if (checkedItem.Tag != null && checkedItem.Tag is Alrerel.Xml.DbSpecifyRowType)
                    {
                        Alrerel.Xml.DbSpecifyRowType tag = (Alrerel.Xml.DbSpecifyRowType)checkedItem.Tag;
                        // The checkbox state is copied back into each row entry's display flag, so
                        // the saved model matches the list.
                        tag.display = FormPublicMethod.OnConvertBoolToString(this.columnCheckedListBox.GetItemChecked(index), false);
                    }
                    index++;
                }
                return source;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnSearchTables >> ERROR>{0:s}", ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Builds the SELECT for the checked columns, runs it, and fills display_data with
        /// tab-separated cells, header aliases included. It does nothing when no column is checked,
        /// and display_data then becomes empty.
        /// </summary>
        internal void OnSearchData(object utils)
        {
            try
            {
                // Any other argument, including null, leaves the unit unchanged.
                if (utils is DatabaseColumnInfo)
                {
                    DatabaseColumnInfo info = (DatabaseColumnInfo)utils;
                    // For mysql the entry's database becomes db_name and the table name stays as
                    // stored; for the other types only table_name follows the entry.
                    if (this.dbUnitType.database_type.Equals("mysql"))
                    {
                        this.obj.DBName = info.DBName;
                        this.dbUnitType.db_name = info.DBName;
                    }
                    else
                    {
                        this.dbUnitType.table_name = info.Name;
                    }
                    string disPlayData = "";
                    IList<IList<object>> rows = null;
                    string forCmdData = "";
                    // column_name is rebuilt from the checked items, so unchecked columns drop out
                    // of it.
                    this.dbUnitType.column_name = "";
                    IList<DatabaseColumnInfo> checkedColumns = new List<DatabaseColumnInfo>();
                    // CheckedItems lists items in list order, so the SELECT columns follow the
                    // order set with the up and down buttons.
                    using (IEnumerator<DatabaseColumnInfo> checkedEnumerator = this.columnCheckedListBox.CheckedItems.Cast<DatabaseColumnInfo>().GetEnumerator())
                    {
                        while (checkedEnumerator.MoveNext())
                        {
                            DatabaseColumnInfo column = checkedEnumerator.Current;
                            checkedColumns.Add(column);
                            // Types other than mysql and sqlserver add nothing to forCmdData, so
                            // the query part below is skipped and display_data ends up empty.
                            if (this.dbUnitType.database_type.Equals("mysql"))
                            {
                                // MySQL identifiers are quoted with backticks that are doubled
                                // inside. Aliases are put in single quotes with backslash and
                                // quote escaped.
                                forCmdData = forCmdData + "`" + column.Name.Replace("`", "``") + "` AS '" + column.AliaseName.Replace("\\", "\\\\").Replace("'", "''") + "',";
                            }
                            else if (this.dbUnitType.database_type.Equals("sqlserver"))
                            {
                                // SQL Server identifiers go in brackets with ] doubled. Only the
                                // quote is doubled in aliases.
                                forCmdData = forCmdData + "[" + column.Name.Replace("]", "]]") + "] AS '" + column.AliaseName.Replace("'", "''") + "',";
                            }
                            // column_name keeps the "name(alias)," form that OnSqlSelectChange
                            // splits on '(' and ','. An alias that contains '(' or ')' will not
                            // parse back.
                            this.dbUnitType.column_name = this.dbUnitType.column_name + column.Name + "(" + column.AliaseName + "),";
                        }
                    }
                    // An empty forCmdData means no column was checked or the type has no quoting
                    // rule here; only column_name and display_data are updated then.
                    if (forCmdData.Length > 0)
                    {
                        IList<string> columnNames;
                        int count;
                        // Drops the trailing comma left by the loop above.
                        forCmdData = forCmdData.Substring(0, forCmdData.Length - 1);
                        if (info.IsCustom)
                        {
                            // A custom query is run as the user typed it, and the column list is
                            // not used.
                            this.obj.SQL = info.Name;
                            this.dbUnitType.cmd_data = obj.SQL;
                        }
                        else
                        {
                            if (this.dbUnitType.database_type.Equals("mysql"))
                            {
                                // The preview query is always limited to the spin box count. The
                                // stored cmd_data is limited only when the count box is checked.
                                this.obj.SQL = "select " + forCmdData + " from " + info.Name + " limit 0," + this.displayLinesNumericUpDown.Value + ";";
                                if (this.displayLinesCheckBox.Checked)
                                {
                                    this.dbUnitType.cmd_data = "select " + forCmdData + " from " + info.Name + " limit 0," + this.displayLinesNumericUpDown.Value + ";";
                                }
                                else
                                {
                                    this.dbUnitType.cmd_data = "select " + forCmdData + " from " + info.Name;
                                }
                            }
                            else
                            {
                                // Example with a count of 50: select TOP 50 [id] AS 'ID' from
                                // users
                                this.obj.SQL = "select TOP " + this.displayLinesNumericUpDown.Value + " " + forCmdData + " from " + info.Name;
                                if (this.displayLinesCheckBox.Checked)
                                {
                                    this.dbUnitType.cmd_data = "select TOP " + this.displayLinesNumericUpDown.Value + " " + forCmdData + " from " + info.Name;
                                }
                                else
                                {
                                    this.dbUnitType.cmd_data = "select " + forCmdData + " from " + info.Name;
                                }
                            }
                        }
                        // columnNames is filled by Search but not read here; the cells come from
                        // the returned rows and the aliases of the checked columns.
                        rows = this.aUtils.Search(out columnNames);
                        // In swapped mode each checked column becomes a display row: its alias,
                        // then that field from every result row. column_count is the result rows
                        // plus one for the alias cell.
                        if (this.rowToColumnChangeCheckBox.Checked)
                        {
                            // Example: 3 checked columns and 10 result rows give row_count 3 and
                            // column_count 11.
                            this.dbUnitType.row_count = checkedColumns.Count();
                            this.dbUnitType.column_count = rows.Count() + 1;
                            for (int j = 0; j < checkedColumns.Count(); j++)
                            {
                                // fields[j] pairs the j-th checked column with the j-th field,
                                // which matches because the generated SELECT lists its fields in
                                // checked order.
                                disPlayData = disPlayData + checkedColumns[j].AliaseName + "\t";
                                foreach (IList<object> row in rows)
                                {
                                    // This cast assumes Search returns each row as an object[].
                                    object[] fields = (object[])row;
                                    disPlayData = disPlayData + fields[j] + "\t";
                                }
                            }
                        }
                        else
                        {
                            // Only in normal mode, the header alias row is written again every
                            // row_count-1 data rows, so each page starts with its own header. A
                            // row_count below 1 is raised to 1.
                            this.dbUnitType.row_count = (int)this.displayColumnNumericUpDown.Value;
                            if (this.dbUnitType.row_count <= 0)
                            {
                                this.dbUnitType.row_count = 1;
                            }
                            bool isFirstHeader = true;
                            // Trace with row_count 4: header, three data rows, header, three more;
                            // count runs 1, 2, 3 and is then reset to 0 for the next header.
                            count = 0;
                            foreach (IList<object> row in rows)
                            {
                                object[] fields = (object[])row;
                                // column_count is overwritten on each row, so it ends as the field
                                // count of the last row and is left unchanged when the query
                                // returns no rows.
                                this.dbUnitType.column_count = fields.Count();
                                // With row_count 1 the limit is 0, so count resets on every row
                                // and the header comes before each data row.
                                if (count >= (this.dbUnitType.row_count - 1))
                                {
                                    count = 0;
                                }
                                if (count == 0)
                                {
                                    if (isFirstHeader)
                                    {
                                    }
                                    isFirstHeader = false;
                                    for (int j = 0; j < checkedColumns.Count(); j++)
                                    {
                                        disPlayData = disPlayData + checkedColumns[j].AliaseName + "\t";
                                    }
                                }
                                count++;
                                for (int j = 0; j < fields.Count(); j++)
                                {
                                    disPlayData = disPlayData + fields[j] + "\t";
                                    // This test only fires when row_count is 1: count is 1 after
                                    // the increment and is reset here. For larger counts the reset
                                    // above has already kept count below row_count.
                                    if ((count <= 0) || (count >= this.dbUnitType.row_count))
                                    {
                                        count = 0;
                                    }
                                }
                            }
                            // In normal mode the width shown in the spin box becomes the unit's
                            // shared column width.
                            this.dbUnitType.column_width = (int)this.columnWNumericUpDown.Value;
                        }
                    }
                    // Written even when nothing was checked, so an empty selection clears the
                    // preview rather than leaving the old one.
                    this.dbUnitType.display_data = disPlayData;
                }
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("OnSearchData >> ERROR>{0:s}", exception.Message);
            }
        }

        /// <summary>
        /// Loads the alias, the size and the font of the column that was picked. isConfig guards
        /// against re-entry, and custom columns cannot be given an alias.
        /// </summary>
        private void OnColumnSelectChange(object sender, EventArgs e)
        {
            try
            {
                if (this.isConfig)
                {
                    return;
                }
                this.isConfig = true;
                if (this.columnCheckedListBox.SelectedItem == null)
                {
                    return;
                }
                DatabaseColumnInfo selectedItem = (DatabaseColumnInfo)this.columnCheckedListBox.SelectedItem;
                // Custom query columns get their names from the query, so the alias controls are
                // locked for them.
                if (selectedItem.IsCustom)
                {
                    this.aliasLabel.Enabled = false;
                    this.aliasNameTextBox.Enabled = false;
                }
                else
                {
                    this.aliasLabel.Enabled = true;
                    this.aliasNameTextBox.Enabled = true;
                }
                // Setting the text here does not write back; OnAilasNameChange runs only when the
                // alias box loses focus.
                this.aliasNameTextBox.Text = selectedItem.AliaseName;

                // The buttons follow the position: the first item cannot move up and the last
                // cannot move down. With a single item only Down is enabled, since index 0 matches
                // the first test.
                if (this.columnCheckedListBox.SelectedIndex <= 0)
                {
                    this.btnUp.Enabled = false;
                    this.btnDown.Enabled = true;
                }
                else if (this.columnCheckedListBox.SelectedIndex >= (this.columnCheckedListBox.Items.Count - 1))
                {
                    this.btnUp.Enabled = true;
                    this.btnDown.Enabled = false;
                }
                else
                {
                    this.btnUp.Enabled = true;
                    this.btnDown.Enabled = true;
                }
                if (selectedItem.Tag != null && selectedItem.Tag is Alrerel.Xml.DbSpecifyRowType)
                {
                    Alrerel.Xml.DbSpecifyRowType tag = (Alrerel.Xml.DbSpecifyRowType)selectedItem.Tag;
                    // Columns without a fixed size show the shared size of the unit, not their own
                    // value.
                    if (tag.edit_size == 0)
                    {
                        this.columnWNumericUpDown.Enabled = false;
                        this.columnWEditCheckBox.Checked = false;
                        // Row height is shown in swapped mode and column width otherwise, matching
                        // what the spin box edits in each mode.
                        this.columnWNumericUpDown.Value = this.rowToColumnChangeCheckBox.Checked ? (decimal)this.dbUnitType.row_height : (decimal)this.dbUnitType.column_width;
                    }
                    else
                    {
                        this.columnWNumericUpDown.Enabled = true;
                        this.columnWEditCheckBox.Checked = true;
                        this.columnWNumericUpDown.Value = this.rowToColumnChangeCheckBox.Checked ? (decimal)tag.row_height : (decimal)tag.column_width;
                    }
                    if (string.IsNullOrEmpty(tag.font_name))
                    {
                        // A column with no font of its own takes the unit's font, and that name is
                        // written into its entry.
                        tag.font_name = this.dbUnitType.font_name;
                    }
                    SystemFontsInfo info = FormPublicMethod.OnGetSystemPathForFontName(tag.font_name);
                    this.comboBoxFontName.SelectedItem = info;
                    if (this.comboBoxFontName.SelectedIndex < 0)
                    {
                        this.comboBoxFontName.SelectedItem = FormPublicMethod.OnGetSystemPathForFontName(GobalData.allcatalog.GetString("宋体"));
                        if (this.comboBoxFontName.SelectedIndex < 0)
                        {
                            this.comboBoxFontName.SelectedIndex = 0;
                        }
                    }
                    // The column's own style flags replace the body ones, so the body buttons now
                    // show the selected column's style.
                    this.fontBold = FormPublicMethod.OnConvertInt32ToBool(tag.font_bold);
                    this.fontItalic = FormPublicMethod.OnConvertInt32ToBool(tag.font_italic);
                    this.fontUnderLine = FormPublicMethod.OnConvertInt32ToBool(tag.font_underline);
                    this.fontAlignment = tag.align_horizontal;
                    this.numUpDownFontSize.Value = (decimal)tag.font_size;
                }
                // Cleared so that later user edits reach the model.
                this.isConfig = false;
            }
            catch (Exception ex)
            {
                // Cleared on error as well, so a failure here does not leave every handler muted.
                this.isConfig = false;
                logger.ErrorFormat("OnColumnSelectChange >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Handles a pick in the table/SQL list. A custom slot opens the SQL editor, and Cancel
        /// reverts to the previous pick. A table loads its column names. The column list is rebuilt
        /// from the row entries saved under Items, matched by column_id.
        /// </summary>
        private void OnSqlSelectChange(object sender, EventArgs e)
        {
            // isReturn skips the one event raised by putting the old selection back after a
            // cancel.
            if (this.isReturn)
                {
                    this.isReturn = false;
                    return;
                }
            try
            {
                // Captured before any dialog so the pick can be saved as oldSelectedSqlIndex at
                // the end, or undone on cancel.
                int selectedSqlIndex = this.sqlComboBox.SelectedIndex;
                DatabaseColumnInfo item = (DatabaseColumnInfo)this.sqlComboBox.SelectedItem;
                IList<string> columnNames = null;
                IList<IList<object>> rows = null;
                // A custom query is run as written, so the count controls that would add LIMIT or
                // TOP are turned off.
                if (item.IsCustom)
                {
                    this.displayLinesCheckBox.Enabled = false;
                    this.displayLinesNumericUpDown.Enabled = false;
                    // isEdit blocks a second editor from opening while the first is still open.
                    if (this.isEdit)
                    {
                        return;
                    }
                    this.isEdit = true;
                    // While Config is running, the saved query is run with no dialog.
                    if (!this.isConfig)
                    {
                        using (EditSQLForm form = new EditSQLForm())
                        {
                            // The dialog takes the main window's icon and a title joined from two
                            // catalog strings.
                            form.Icon = GobalData.MainForm.Icon;
                            form.Text = GobalData.allcatalog.GetString("Edit") + GobalData.allcatalog.GetString("SQL");
                            form.SQL = item.Name;
                            // The dialog receives the helper and the connection settings along
                            // with the slot's current text.
                            form.Config(this.aUtils, this.obj);
                            if (form.ShowDialog() == DialogResult.OK)
                            {
                                string[] savedQueries = !string.IsNullOrEmpty(this.dbUnitType.custom_display_sql) ? this.dbUnitType.custom_display_sql.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries) : new string[0];
                                bool isNewQuery = true;
                                string disPlayData = "";
                                // The slot's old text is compared with each saved query; an exact
                                // match means the edit replaces that query instead of adding one.
                                foreach (string savedQuery in savedQueries)
                                {
                                    if (item.Name.Equals(savedQuery))
                                    {
                                        isNewQuery = false;
                                    }
                                }
                                // A query not found among the saved ones is appended. Otherwise it
                                // replaces the matching entry and keeps the order of the list.
                                if (isNewQuery)
                                {
                                    // Example: custom_display_sql "select a;" plus a new "select
                                    // b" becomes "select a;select b;".
                                    this.dbUnitType.custom_display_sql = this.dbUnitType.custom_display_sql + form.SQL + ";";
                                }
                                else
                                {
                                    foreach (string savedQuery in savedQueries)
                                    {
                                        if (item.Name.Equals(savedQuery))
                                        {
                                            // Example: saved "select a;select b;" with slot
                                            // "select b" edited to "select c" becomes "select
                                            // a;select c;".
                                            disPlayData = disPlayData + form.SQL + ";";
                                        }
                                        else
                                        {
                                            disPlayData = disPlayData + savedQuery + ";";
                                        }
                                    }
                                    this.dbUnitType.custom_display_sql = disPlayData;
                                }
                                // The slot entry takes the new text as both its name and its
                                // alias.
                                item.IsCustom = true;
                                item.Name = form.SQL;
                                item.AliaseName = form.SQL;
                                // Assigning the item again makes the combo box show the new SQL
                                // text.
                                this.sqlComboBox.Items[selectedSqlIndex] = item;
                                try
                                {
                                    // obj.SQL, table_name and cmd_data all take the query text
                                    // before it is run.
                                    this.obj.SQL = item.Name;
                                    this.dbUnitType.table_name = item.Name;
                                    this.dbUnitType.cmd_data = item.Name;
                                    rows = this.aUtils.Search(out columnNames);
                                    if (((columnNames == null) || (columnNames.Count <= 0)))
                                    {

                                        this.columnCheckedListBox.Items.Clear();
                                    }
                                    // Splits the area width evenly across the result columns, less
                                    // one line width. Example: w=192, 3 columns, line 1 gives 63.
                                    this.dbUnitType.column_width = (this.dbType.w / columnNames.Count) - ((int)this.numUpDownLineW.Value);
                                    this.isEdit = false;
                                }
                                catch (Exception exception)
                                {
                                    this.isEdit = false;
                                    logger.ErrorFormat("OnSqlSelectChange >> EditSQLForm renameForm >> ERROR>{0:s}", exception.Message);
                                }
                            }
                            else
                            {
                                // Cancel leaves the unit untouched; isReturn is set before the
                                // selection is put back so the event that raises is ignored.
                                this.isEdit = false;
                                this.isReturn = true;
                                this.sqlComboBox.SelectedIndex = this.oldSelectedSqlIndex;
                                return;
                            }
                        }
                    }
                    else
                    {
                        // During Config the slot's text is run straight away, with no dialog.
                        this.obj.SQL = item.Name;
                        this.dbUnitType.table_name = item.Name;
                        this.dbUnitType.cmd_data = item.Name;
                        rows = this.aUtils.Search(out columnNames);
                        if (((columnNames == null) || (columnNames.Count <= 0)))
                        {

                            this.columnCheckedListBox.Items.Clear();
                        }
                        this.dbUnitType.column_width = (this.dbType.w / columnNames.Count) - ((int)this.numUpDownLineW.Value);
                        this.isEdit = false;
                    }
                }
                else
                {
                    // For table entries, mode 2 keeps the count controls off; other modes enable
                    // them, with the spin box following the stored custom_display_lines flag.
                    if (this.potocol == 2)
                    {
                        this.displayLinesCheckBox.Enabled = false;
                        this.displayLinesNumericUpDown.Enabled = false;
                    }
                    else
                    {
                        this.displayLinesCheckBox.Enabled = true;
                        this.displayLinesNumericUpDown.Enabled = FormPublicMethod.OnConvertInt32ToBool(this.dbUnitType.custom_display_lines);
                    }
                    // The connection and the unit both point at the entry's database before its
                    // columns are listed.
                    this.obj.DBName = item.DBName;
                    this.dbUnitType.db_name = item.DBName;
                    this.dbUnitType.table_name = item.Name;
                    // MySQL needs the name with its database, as `db`.`table`, because the
                    // connection may point to another database.
                    columnNames = this.aUtils.OnSearchColumns(this.dbUnitType.database_type.Equals("mysql") ? ("`" + item.DBName + "`.`" + item.Name + "`") : item.Name);
                }
                // The model rows and the list are cleared only on a user pick. During Config the
                // saved row entries are kept, so they can be matched again below.
                if (!this.isConfig && (columnNames != null))
                {
                    this.dbUnitType.Items.Clear();
                    this.columnCheckedListBox.Items.Clear();
                    this.dbUnitType.column_name = "";
                }
                // Runs the header step for the new pick; during Config it returns at once because
                // isConfig is set.
                this.OnHeaderDisplay(null, null);
                int index = 0;
                foreach (string columnName in columnNames)
                {
                    DatabaseColumnInfo columnInfo = new DatabaseColumnInfo();
                    columnInfo.IsCustom = item.IsCustom;
                    columnInfo.Order = index;
                    columnInfo.Name = columnName;
                    columnInfo.AliaseName = columnName;
                    // A saved entry is matched by column_id against the column's position, so a
                    // column whose position changed in the table picks up the entry stored at that
                    // position.
                    Alrerel.Xml.DbSpecifyRowType tag = null;
                    for (int i = 0; i < this.dbUnitType.Items.Count; i++)
                    {
                        if (this.dbUnitType.Items[i] is Alrerel.Xml.DbSpecifyRowType)
                        {
                            Alrerel.Xml.DbSpecifyRowType savedRow = (Alrerel.Xml.DbSpecifyRowType)this.dbUnitType.Items[i];
                            if (savedRow.column_id == index)
                            {
                                tag = savedRow;
                                // Setting isConfig here keeps OnColumnCheck from running while
                                // saved columns are added back.
                                this.isConfig = true;
                                break;
                            }
                        }
                    }
                    if (tag == null)
                    {
                        // A column with no saved entry gets a new entry with a fresh GUID and its
                        // position as column_id, and that entry is added to Items.
                        tag = new Alrerel.Xml.DbSpecifyRowType();
                        tag.unique_identifier = GlobalHelper.OnCreateGuid();
                        tag.column_id = index;
                        if (item.IsCustom)
                        {
                            tag.display = FormPublicMethod.OnConvertBoolToString(true, false);
                            // Example: w=192, 3 query columns and line width 1 give (192/3)-1 = 63
                            // per column.
                            tag.column_width = (this.dbType.w / columnNames.Count) - ((int)this.numUpDownLineW.Value);
                        }
                        else
                        {
                            tag.display = FormPublicMethod.OnConvertBoolToString(false, false);
                            // New plain-table columns start unchecked, 23 wide and 23 high.
                            tag.column_width = 23;
                        }
                        tag.edit_size = 0;
                        tag.row_height = 0x17;
                        this.dbUnitType.Items.Add(tag);
                    }
                    // The cases are tested in order: custom query first, then a single-column
                    // table, then the second column of a table; all others start unchecked.
                    if (item.IsCustom)
                    {
                        this.isConfig = true;
                        this.columnCheckedListBox.Items.Add(columnInfo, true);
                        // Custom-query columns are shown indeterminate, so OnColumnCheck refuses
                        // to let the user change them.
                        this.columnCheckedListBox.SetItemCheckState(index, CheckState.Indeterminate);
                        this.isConfig = false;
                    }
                    else if (columnNames.Count == 1)
                    {
                        tag.display = FormPublicMethod.OnConvertBoolToString(true, false);
                        this.columnCheckedListBox.Items.Add(columnInfo, true);
                    }
                    else if (index == 1)
                    {
                        tag.display = FormPublicMethod.OnConvertBoolToString(true, false);
                        this.columnCheckedListBox.Items.Add(columnInfo, true);
                    }
                    else
                    {
                        this.columnCheckedListBox.Items.Add(columnInfo);
                    }
                    // The Tag links the list item to its model entry; the check, select, size and
                    // font handlers all read it from there.
                    columnInfo.Tag = tag;
                    index++;
                }
                // For a custom query column_name becomes a plain comma list with no aliases, for
                // example "id,name,".
                if (item.IsCustom)
                {
                    this.dbUnitType.column_name = "";
                    foreach (string columnName in columnNames)
                    {
                        this.dbUnitType.column_name = this.dbUnitType.column_name + columnName + ",";
                    }
                }
                // Aliases and checks come from the saved "name(alias)," list. Blank entries after
                // the last comma match no column.
                if (!string.IsNullOrEmpty(this.dbUnitType.column_name))
                {
                    // Example: "id(ID),name(Full Name)," splits into "id(ID)", "name(Full Name)"
                    // and a blank last part.
                    string[] savedColumns = this.dbUnitType.column_name.Split(new char[] { ',' });
                    foreach (string savedColumn in savedColumns)
                    {
                        string columnName = savedColumn;
                        string aliasName = savedColumn;
                        if (savedColumn.Contains<char>('('))
                        {
                            string[] nameAndAlias = savedColumn.Split(new char[] { '(' });
                            columnName = nameAndAlias[0];
                            // Example: "name(Full Name)" gives the column name "name" and the
                            // alias "Full Name".
                            aliasName = nameAndAlias[1].Replace(")", "");
                        }
                        for (int i = 0; i < this.columnCheckedListBox.Items.Count; i++)
                        {
                            DatabaseColumnInfo columnInfo = (DatabaseColumnInfo)this.columnCheckedListBox.Items[i];
                            if (item.IsCustom)
                            {
                                // Custom columns are forced back to indeterminate, since
                                // SetItemChecked elsewhere may have cleared that state.
                                this.columnCheckedListBox.SetItemCheckState(i, CheckState.Indeterminate);
                            }
                            else if (columnInfo.Name.Equals(columnName))
                            {
                                columnInfo.AliaseName = aliasName;
                                this.columnCheckedListBox.SetItemChecked(i, true);
                            }
                        }
                    }
                }
                else
                {
                    // With nothing saved, column_name is built from the items checked above, in
                    // the same "name(alias)," form.
                    foreach (DatabaseColumnInfo rs in this.columnCheckedListBox.CheckedItems.Cast<DatabaseColumnInfo>())
                    {
                        this.dbUnitType.column_name = this.dbUnitType.column_name + rs.Name + "(" + rs.AliaseName + "),";
                    }
                }
                if ((this.columnCheckedListBox.Items != null) && (this.columnCheckedListBox.Items.Count > 0))
                {
                    // Selecting the first item raises OnColumnSelectChange, which loads that
                    // item's alias, size and font.
                    this.columnCheckedListBox.SelectedIndex = 0;
                }
                // A stored query is kept; the preview is rebuilt only when cmd_data is empty.
                if (string.IsNullOrEmpty(this.dbUnitType.cmd_data))
                {
                    this.OnSearchData(item);
                }
                // Column sizes are recomputed for the new set of columns.
                this.OnCultSize(this.rowToColumnChangeCheckBox.Checked, null);
                // Kept so a cancelled SQL edit can put this selection back.
                this.oldSelectedSqlIndex = selectedSqlIndex;
            }
            catch (Exception ex)
            {
                // isEdit is cleared so that a failure here does not block later openings of the
                // editor.
                this.isEdit = false;
                logger.ErrorFormat("OnSqlSelectChange >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// An empty alias is ignored and the old one kept. The preview is then built again.
        /// </summary>
        private void OnAilasNameChange(object sender, EventArgs e)
        {
            try
            {
                // This handler is wired to the alias box's Leave event, so it runs once when focus
                // moves away, not on every keystroke.
                DatabaseColumnInfo selectedItem = (DatabaseColumnInfo)this.columnCheckedListBox.SelectedItem;
                if (!string.IsNullOrEmpty(this.aliasNameTextBox.Text))
                {
                    selectedItem.AliaseName = this.aliasNameTextBox.Text;
                }
                // Rebuilds the query and the preview, so the new alias appears in the AS clause
                // and in the header cells.
                this.OnSearchDB(null, null);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnAilasNameChange >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Rebuilds the query and the preview for the entry currently picked in the table list.
        /// </summary>
        private void OnSearchDB(object sender, EventArgs e)
        {
            DatabaseColumnInfo utils = (DatabaseColumnInfo)this.sqlComboBox.SelectedItem;
            this.OnSearchData(utils);
        }

        /// <summary>
        /// Chosen images larger than 8000 px on a side are scaled down and saved in the project's
        /// picture folder. A time stamp goes into the name so older copies are not overwritten.
        /// </summary>
        private void OnSelectBGFile(object sender, EventArgs e)
        {
            string fileName = "";
            try
            {
                string[] strArray = new string[0];
                OpenFileDialog dialog = new OpenFileDialog();
                // The dialog accepts .png and .bmp files.
                dialog.Filter = "图像文件(*.png;*.bmp)|*.png;*.bmp";
                // With Multiselect off, FileNames holds one name and the loop runs once.
                dialog.Multiselect = false;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    strArray = dialog.FileNames;
                    for (int j = 0; j < strArray.Length; j++)
                    {
                        fileName = dialog.FileNames[j];
                        string extension = System.IO.Path.GetExtension(fileName);
                        // The source path is stored first; it is replaced below only when the
                        // image has to be scaled down.
                        this.dbUnitType.bg_file_image = fileName;
                        // The device path is built from the unit id and the source extension, so a
                        // new image replaces the earlier one on the device.
                        this.dbUnitType.bg_image = "/share/" + this.dbUnitType.unique_identifier + extension;
                        this.bgFileTextBox.Text = fileName;
                        // The image is opened from disk to read its size and is disposed at the
                        // end of the loop.
                        System.Drawing.Image image = System.Drawing.Image.FromFile(this.dbUnitType.bg_file_image);
                        if ((image.Width > 8000) || (image.Height > 8000))
                        {
                            // A fully transparent white is passed to ZoomPicture as its color
                            // argument.
                            Color backAlphaClolor = Color.FromArgb(0, 0xff, 0xff, 0xff);
                            // The target size comes from the MaxPicWidth and MaxPicHeight settings
                            // of the application.
                            Image img = GobalData.ImgUtils.ZoomPicture(image, GobalData.AppSoftConfigInfo.MaxPicWidth, GobalData.AppSoftConfigInfo.MaxPicHeight, backAlphaClolor);
                            // Scaled copies go into a folder named after the area's id inside the
                            // project's picture resources; the folder is created when it does not
                            // exist.
                            string pictureFolder = GobalData.ProjectPath + GobalData.projectResourcePicPath + this.dbType.unique_identifier + @"\";
                            if (!System.IO.Directory.Exists(pictureFolder))
                            {
                                System.IO.Directory.CreateDirectory(pictureFolder);
                            }
                            // Example: "logo.png" becomes "logo_" followed by the current tick
                            // count and ".png" in that folder.
                            this.dbUnitType.bg_file_image = pictureFolder + System.IO.Path.GetFileNameWithoutExtension(this.dbUnitType.bg_file_image) +("_" + DateTime.Now.Ticks + 
                                                            System.IO.Path.GetExtension(this.dbUnitType.bg_file_image));
                            logger.DebugFormat("OnOpenFile >> Convert To FilePath>{0:s}", this.dbUnitType.bg_file_image);
                            if (img != null)
                            {
                                // Backslashes are swapped for the platform's separator before the
                                // scaled image is saved.
                                img.Save(this.dbUnitType.bg_file_image.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                                img.Dispose();
                                img = null;
                            }
                        }
                        if (image != null)
                        {
                            image.Dispose();
                            image = null;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnSelectBGFile >> ERROR>{0:s}", ex.Message);
                // The message appears only when a file had been chosen, so an error before that
                // point is only logged.
                if (!string.IsNullOrEmpty(fileName))
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("Picture is too big! Please convert! Path: ") + fileName);
                }
            }
        }

        /// <summary>
        /// Keeps the row entries in Items in line with checks made by the user. An indeterminate
        /// (custom) item cannot be changed.
        /// </summary>
        private void OnColumnCheck(object sender, ItemCheckEventArgs e)
        {
            try
            {
                // Checks made in code while isConfig is set pass through without touching Items.
                if (!this.isConfig)
                {
                    if (CheckState.Indeterminate == this.columnCheckedListBox.GetItemCheckState(e.Index))
                    {
                        // Replacing NewValue keeps the item indeterminate, so a click on a custom
                        // column has no effect.
                        e.NewValue = CheckState.Indeterminate;
                        return;
                    }
                    DatabaseColumnInfo info = (DatabaseColumnInfo)this.columnCheckedListBox.Items[e.Index];
                    if (e.NewValue == CheckState.Checked)
                    {
                        int num = 0;

                        Alrerel.Xml.DbSpecifyRowType item = null;
                        if (info.Tag != null && info.Tag is Alrerel.Xml.DbSpecifyRowType)
                        {
                            item = (Alrerel.Xml.DbSpecifyRowType)info.Tag;
                        }
                        else
                        {
                            item = new Alrerel.Xml.DbSpecifyRowType();
                            item.unique_identifier = GlobalHelper.OnCreateGuid();
                        }
                        // When the selection is past the end of Items the entry is appended.
                        // Otherwise it is inserted at row_id.
                        if (this.columnCheckedListBox.SelectedIndex > this.dbUnitType.Items.Count)
                        {
                            num = 0;
                        }
                        else
                        {
                            num = 1;
                        }
                        // Only a fresh entry gets its position and sizes. An existing entry keeps
                        // them and is only marked displayed.
                        if (info.Tag == null)
                        {
                            // Example: a fresh entry checked while item 2 is selected gets row_id
                            // 2 and is inserted at position 2 of Items.
                            item.row_id = this.columnCheckedListBox.SelectedIndex;
                            // In swapped mode the spin box gives the height and the unit gives the
                            // width; in normal mode it is the other way round.
                            item.row_height = this.rowToColumnChangeCheckBox.Checked ? ((int)this.columnWNumericUpDown.Value) : this.dbUnitType.row_height;
                            item.column_width = this.rowToColumnChangeCheckBox.Checked ? this.dbUnitType.column_width : ((int)this.columnWNumericUpDown.Value);
                            // specify_type is set to 1 and edit_size to 0, so the new entry takes
                            // a shared size in OnCultSize.
                            item.specify_type = 1;
                            item.edit_size = 0;
                        }
                        // An existing entry keeps its sizes and position; only its display flag
                        // turns on.
                        item.display = FormPublicMethod.OnConvertBoolToString(true, false);
                        info.Tag = item;
                        bool isNewEntry = true;
                        // The unique id is checked first so an entry already in Items is not added
                        // twice.
                        for (int i = 0; i < this.dbUnitType.Items.Count; i++)
                        {
                            object entry = this.dbUnitType.Items[i];
                            if (entry is Alrerel.Xml.DbSpecifyRowType)
                            {
                                Alrerel.Xml.DbSpecifyRowType row = (Alrerel.Xml.DbSpecifyRowType)entry;
                                if (row.unique_identifier.Equals(item.unique_identifier))
                                {
                                    isNewEntry = false;
                                }
                            }
                        }
                        if (isNewEntry)
                        {
                            if (num == 0)
                            {
                                this.dbUnitType.Items.Add(item);
                            }
                            else
                            {
                                this.dbUnitType.Items.Insert(item.row_id, item);
                            }
                        }
                    }
                    else if (e.NewValue == CheckState.Unchecked && info.Tag != null && info.Tag is Alrerel.Xml.DbSpecifyRowType)
                    {
                        Alrerel.Xml.DbSpecifyRowType row = (Alrerel.Xml.DbSpecifyRowType)info.Tag;
                        row.display = FormPublicMethod.OnConvertBoolToString(false, false);
                    }
                    // Passes e so OnCultSize counts the check that has not happened yet.
                    this.OnCultSize(this.rowToColumnChangeCheckBox.Checked, e);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnColumnCheck >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Each style handler below only writes to the model when the change comes from the user,
        /// then marks the program unsaved.
        /// </summary>
        private void OnLineAutoCheckChange(object sender, EventArgs e)
        {
            if (this.isConfig)
            {
            }
            else
            {
                // auto_lf is stored as a string flag through the shared converter.
                this.dbUnitType.auto_lf = FormPublicMethod.OnConvertBoolToString(this.checkBoxLineAuto.Checked, false);
                GobalData.MainForm.programSaved = false;
            }
        }

        private void OnHeaderLineAutoCheckChange(object sender, EventArgs e)
        {
            if (this.isConfig)
            {
            }
            else
            {
                // Writes the wrap flag of the header entry.
                this.specifyCellType.auto_lf = FormPublicMethod.OnConvertBoolToString(this.headerAutoLineCheckBox.Checked, false);
                GobalData.MainForm.programSaved = false;
            }
        }

        private void OnLineColorChange(object sender, EventArgs e)
        {
            if (this.isConfig)
            {
            }
            else
            {
                this.dbUnitType.line_color = GlobalHelper.OnConvertColorToString(this.colorBoxLineColor.SelectColor, "#FFFFFF");
                GobalData.MainForm.programSaved = false;
            }
        }

        private void OnLineWidthChange(object sender, EventArgs e)
        {
            if (this.isConfig)
            {
            }
            else
            {
                // The new width is stored first because OnCultSize subtracts line_width from the
                // space it shares out.
                this.dbUnitType.line_width = (int)this.numUpDownLineW.Value;
                this.isConfig = true;
                this.OnCultSize(this.rowToColumnChangeCheckBox.Checked, null);
                this.isConfig = false;
                GobalData.MainForm.programSaved = false;
            }
        }

        /// <summary>
        /// The spin box holds data rows. A visible header adds one more row (or column when
        /// swapped) to the stored count.
        /// </summary>
        private void OnRowCountChange(object sender, EventArgs e)
        {
            try
            {
                if (!this.isConfig)
                {
                    int innerHeight;
                    if (!this.rowToColumnChangeCheckBox.Checked)
                    {
                        // Example: 4 data lines with the header shown store row_count 5; without
                        // the header they store 4.
                        this.dbUnitType.row_count = this.headerDisplayCheckGroupBox.Checked ? (((int)this.displayColumnNumericUpDown.Value) + 1) : ((int)this.displayColumnNumericUpDown.Value);
                        // Example for the row height: h=96, 3 lines, line width 1 and header 24
                        // give innerHeight=96-3=93, then (93-24)/3=23.
                        innerHeight = this.dbType.h - ((int)(this.displayColumnNumericUpDown.Value * this.numUpDownLineW.Value));
                        if (this.headerDisplayCheckGroupBox.Checked)
                        {
                            this.dbUnitType.row_height = (int)(((decimal)innerHeight - this.headerWHNumericUpDown.Value) / this.displayColumnNumericUpDown.Value);
                        }
                        else
                        {
                            this.dbUnitType.row_height = (int)(((decimal)innerHeight) / this.displayColumnNumericUpDown.Value);
                        }
                    }
                    else
                    {
                        // Swapped mode stores the count as column_count and the resulting size as
                        // column_width, using the same height-based split.
                        this.dbUnitType.column_count = this.headerDisplayCheckGroupBox.Checked ? (((int)this.displayColumnNumericUpDown.Value) + 1) : ((int)this.displayColumnNumericUpDown.Value);
                        innerHeight = this.dbType.h - ((int)(this.displayColumnNumericUpDown.Value * this.numUpDownLineW.Value));
                        if (this.headerDisplayCheckGroupBox.Checked)
                        {
                            this.dbUnitType.column_width = (int)(((decimal)innerHeight - this.headerWHNumericUpDown.Value) / this.displayColumnNumericUpDown.Value);
                        }
                        else
                        {
                            this.dbUnitType.column_width = (int)(((decimal)innerHeight) / this.displayColumnNumericUpDown.Value);
                        }
                    }
                    GobalData.MainForm.programSaved = false;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnRowCountChange >> ERROR>{0:s}", ex.Message);
            }
        }

        private void OnColumnWidthChange(object sender, EventArgs e)
        {
            try
            {
                if (this.isConfig)
                {
                }
                else
                {
                    // With no selection SelectedIndex is -1 and this lookup throws; the catch logs
                    // it and nothing changes.
                    DatabaseColumnInfo info = (DatabaseColumnInfo)this.columnCheckedListBox.Items[this.columnCheckedListBox.SelectedIndex];
                    // Only a checked column takes a hand-set size; changes for an unchecked one
                    // are dropped.
                    if (this.columnCheckedListBox.GetItemChecked(this.columnCheckedListBox.SelectedIndex))
                    {
                        if (info.Tag != null && info.Tag is Alrerel.Xml.DbSpecifyRowType)
                        {
                            Alrerel.Xml.DbSpecifyRowType tag = (Alrerel.Xml.DbSpecifyRowType)info.Tag;
                            if (this.rowToColumnChangeCheckBox.Checked)
                            {
                                tag.row_height = (int)this.columnWNumericUpDown.Value;
                            }
                            else
                            {
                                tag.column_width = (int)this.columnWNumericUpDown.Value;
                            }
                            // edit_size 1 marks the column as fixed, so OnCultSize subtracts its
                            // size instead of sharing space with it.
                            tag.edit_size = 1;
                        }
                        this.OnCultSize(this.rowToColumnChangeCheckBox.Checked, null);
                        GobalData.MainForm.programSaved = false;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnColumnWidthChange >> ERROR>{0:s}", ex.Message);
            }
        }

        private void OnCellSizeChange(object sender, EventArgs e)
        {
            try
            {
                if (this.isConfig)
                {
                }
                else
                {
                    if (this.specifyCellType != null)
                    {
                        // header_size follows the spin box only once a header entry exists.
                        this.specifyCellType.header_size = (int)this.headerWHNumericUpDown.Value;
                    }
                    GobalData.MainForm.programSaved = false;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnCellSizeChange >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// The body style is copied to the selected column's entry as well.
        /// </summary>
        private void OnBold(object sender, EventArgs e)
        {
            try
            {
                if (!this.isConfig)
                {
                    // Each click flips the stored state, and the unit gets it as an integer flag.
                    this.fontBold = !this.fontBold;
                    this.dbUnitType.font_bold = FormPublicMethod.OnConvertBoolToInt32(this.fontBold);
                    DatabaseColumnInfo selectedItem = (DatabaseColumnInfo)this.columnCheckedListBox.SelectedItem;
                    if (selectedItem.Tag != null && selectedItem.Tag is Alrerel.Xml.DbSpecifyRowType)
                    {
                        Alrerel.Xml.DbSpecifyRowType tag = (Alrerel.Xml.DbSpecifyRowType)selectedItem.Tag;
                        // The selected column's entry takes the same bold flag as the unit.
                        tag.font_bold = this.dbUnitType.font_bold;
                    }
                    this.UpdateFontBtnFlatStyle();
                    GobalData.MainForm.programSaved = false;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBold >> ERROR>{0:s}", ex.Message);
            }
        }

        private void OnHeaderBold(object sender, EventArgs e)
        {
            try
            {
                if (!this.isConfig)
                {
                    // The header flag flips even when no header entry exists, so the button still
                    // shows the click.
                    this.headerFontBold = !this.headerFontBold;
                    if (this.specifyCellType != null)
                    {
                        this.specifyCellType.font_bold = FormPublicMethod.OnConvertBoolToInt32(this.headerFontBold);
                    }
                    this.UpdateFontBtnFlatStyle();
                    GobalData.MainForm.programSaved = false;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnHeaderBold >> ERROR>{0:s}", ex.Message);
            }
        }

        private void OnItalic(object sender, EventArgs e)
        {
            if (this.isConfig)
            {
            }
            else
            {
                // Italic is written to the unit only; the selected column's entry keeps its own
                // flag.
                this.fontItalic = !this.fontItalic;
                this.dbUnitType.font_italic = FormPublicMethod.OnConvertBoolToInt32(this.fontItalic);
                this.UpdateFontBtnFlatStyle();
                GobalData.MainForm.programSaved = false;
            }
        }

        private void OnHeaderItalic(object sender, EventArgs e)
        {
            if (this.isConfig)
            {
            }
            else
            {
                this.headerFontItalic = !this.headerFontItalic;
                if (this.specifyCellType != null)
                {
                    this.specifyCellType.font_italic = FormPublicMethod.OnConvertBoolToInt32(this.headerFontItalic);
                }
                this.UpdateFontBtnFlatStyle();
                GobalData.MainForm.programSaved = false;
            }
        }

        private void OnUnderline(object sender, EventArgs e)
        {
            if (this.isConfig)
            {
            }
            else
            {
                // Underline is written to the unit only, as with italic.
                this.fontUnderLine = !this.fontUnderLine;
                this.dbUnitType.font_underline = FormPublicMethod.OnConvertBoolToInt32(this.fontUnderLine);
                this.UpdateFontBtnFlatStyle();
                GobalData.MainForm.programSaved = false;
            }
        }

        private void OnHeaderUnderline(object sender, EventArgs e)
        {
            if (this.isConfig)
            {
            }
            else
            {
                this.headerFontUnderLine = !this.headerFontUnderLine;
                if (this.specifyCellType != null)
                {
                    this.specifyCellType.font_underline = FormPublicMethod.OnConvertBoolToInt32(this.headerFontUnderLine);
                }
                this.UpdateFontBtnFlatStyle();
                GobalData.MainForm.programSaved = false;
            }
        }

        private void OnAlignLeft(object sender, EventArgs e)
        {
            if (this.isConfig)
            {
            }
            else
            {
                // Left alignment is stored as 0 and written to the unit only, not to the selected
                // column's entry.
                this.fontAlignment = 0;
                this.dbUnitType.align_horizontal = this.fontAlignment;
                this.UpdateFontBtnFlatStyle();
                GobalData.MainForm.programSaved = false;
            }
        }

        private void OnHeaderAlignLeft(object sender, EventArgs e)
        {
            if (this.isConfig)
            {
            }
            else
            {
                // Header left alignment is stored as 0 once a header entry exists; the toggle
                // state changes either way.
                this.headerFontAlignment = 0;
                if (this.specifyCellType != null)
                {
                    this.specifyCellType.align_horizontal = this.headerFontAlignment;
                }
                this.UpdateFontBtnFlatStyle();
                GobalData.MainForm.programSaved = false;
            }
        }

        private void OnAlignCenter(object sender, EventArgs e)
        {
            if (this.isConfig)
            {
            }
            else
            {
                // Center alignment is stored as 1 on the unit.
                this.fontAlignment = 1;
                this.dbUnitType.align_horizontal = this.fontAlignment;
                this.UpdateFontBtnFlatStyle();
                GobalData.MainForm.programSaved = false;
            }
        }

        private void OnHeaderAlignCenter(object sender, EventArgs e)
        {
            if (this.isConfig)
            {
            }
            else
            {
                this.headerFontAlignment = 1;
                if (this.specifyCellType != null)
                {
                    this.specifyCellType.align_horizontal = this.headerFontAlignment;
                }
                this.UpdateFontBtnFlatStyle();
                GobalData.MainForm.programSaved = false;
            }
        }

        private void OnAlignRight(object sender, EventArgs e)
        {
            if (this.isConfig)
            {
            }
            else
            {
                // Right alignment is stored as 2 on the unit.
                this.fontAlignment = 2;
                this.dbUnitType.align_horizontal = this.fontAlignment;
                this.UpdateFontBtnFlatStyle();
                GobalData.MainForm.programSaved = false;
            }
        }

        private void OnHeaderAlignRight(object sender, EventArgs e)
        {
            if (this.isConfig)
            {
            }
            else
            {
                this.headerFontAlignment = 2;
                if (this.specifyCellType != null)
                {
                    this.specifyCellType.align_horizontal = this.headerFontAlignment;
                }
                this.UpdateFontBtnFlatStyle();
                GobalData.MainForm.programSaved = false;
            }
        }

        /// <summary>
        /// The body and header font lists share this handler, so each change writes both names.
        /// </summary>
        private void OnFontSelectChange(object sender, EventArgs e)
        {
            if (this.isConfig)
            {
            }
            else
            {
                // The unit's font name is taken from the selected item's text form.
                this.dbUnitType.font_name = this.comboBoxFontName.SelectedItem.ToString();
                DatabaseColumnInfo selectedItem = (DatabaseColumnInfo)this.columnCheckedListBox.SelectedItem;
                if (selectedItem != null && selectedItem.Tag != null && selectedItem.Tag is Alrerel.Xml.DbSpecifyRowType)
                {
                    Alrerel.Xml.DbSpecifyRowType tag = (Alrerel.Xml.DbSpecifyRowType)selectedItem.Tag;
                    // The selected column's entry takes the same font name as the unit.
                    tag.font_name = this.dbUnitType.font_name;
                }
                if (this.specifyCellType != null)
                {
                    // The header list is read on every change, whichever of the two lists raised
                    // the event.
                    this.specifyCellType.font_name = this.comboBoxHeaderFontName.SelectedItem.ToString();
                }
                this.UpdateFontBtnFlatStyle();
                GobalData.MainForm.programSaved = false;
            }
        }

        private void OnFontSizeChange(object sender, EventArgs e)
        {
            if (this.isConfig)
            {
            }
            else
            {
                if (this.specifyCellType != null)
                {
                    // Both sizes are written on every change, whichever spin box raised it, since
                    // both boxes share this handler.
                    this.specifyCellType.font_size = (int)this.numUpDownHeaderFontSize.Value;
                }
                this.dbUnitType.font_size = (int)this.numUpDownFontSize.Value;
                DatabaseColumnInfo selectedItem = (DatabaseColumnInfo)this.columnCheckedListBox.SelectedItem;
                if (((selectedItem != null) && (selectedItem.Tag != null)) && (selectedItem.Tag is Alrerel.Xml.DbSpecifyRowType))
                {
                    Alrerel.Xml.DbSpecifyRowType tag = (Alrerel.Xml.DbSpecifyRowType)selectedItem.Tag;
                    // The selected column's entry takes the body font size.
                    tag.font_size = this.dbUnitType.font_size;
                }
                // Caps the line count at what fits at font size plus 4 pixels. Example: h=96,
                // header 24, size 12 gives 72/16=4.5. The cap is at least 1.
                if (this.headerDisplayCheckGroupBox.Checked)
                {
                    this.displayColumnNumericUpDown.Maximum = ((decimal)this.dbType.h - this.headerWHNumericUpDown.Value) / (this.numUpDownFontSize.Value + 4M);
                }
                else
                {
                    this.displayColumnNumericUpDown.Maximum = ((decimal)this.dbType.h) / (this.numUpDownFontSize.Value + 4M);
                }
                if (this.displayColumnNumericUpDown.Maximum <= 0M)
                {
                    this.displayColumnNumericUpDown.Maximum = 1M;
                }
                GobalData.MainForm.programSaved = false;
            }
        }

        /// <summary>
        /// Shares the display width (or height when rows and columns are swapped) among checked
        /// columns whose size was not set by hand. Example: w=200, one fixed column of 50, 3
        /// checked, line width 1 gives (200-50-4)/(3-1)=73 each. A result of zero or less falls
        /// back to 23.
        /// </summary>
        private void OnCultSize(bool isRowToColumn, ItemCheckEventArgs e = null)
        {
            int fixedTotal;
            int fixedCount;
            int itemIndex;
            int sharedSize;
            try
            {
                this.isConfig = true;
                int selectedIndex = this.columnCheckedListBox.SelectedIndex;
                DatabaseColumnInfo selectedItem = (DatabaseColumnInfo)this.columnCheckedListBox.SelectedItem;
                // Sets isConfig while running so the spin box writes below do not re-enter
                // OnColumnWidthChange.
                int count = this.columnCheckedListBox.CheckedItems.Count;
                // The selected column counts as shared-size until the loop finds it marked fixed.
                bool selectedIsAutoSized = true;
                if (e != null)
                {
                    // ItemCheck fires before the list updates CheckedItems, so the pending change
                    // is counted here by hand.
                    count = (e.NewValue == CheckState.Checked) ? (count + 1) : (count - 1);
                }
                if (isRowToColumn)
                {
                    // The spin box value is stored first and replaced below when a shared size is
                    // computed.
                    this.dbUnitType.row_height = (int)this.columnWNumericUpDown.Value;
                    fixedTotal = 0;
                    fixedCount = 0;
                    // Sums the fixed sizes of displayed entries only; hidden entries and
                    // shared-size entries are left out.
                    for (itemIndex = 0; itemIndex < this.dbUnitType.Items.Count; itemIndex++)
                    {
                        object entry = this.dbUnitType.Items[itemIndex];
                        if (entry is Alrerel.Xml.DbSpecifyRowType)
                        {
                            Alrerel.Xml.DbSpecifyRowType row = (Alrerel.Xml.DbSpecifyRowType)entry;
                            if ((row.edit_size == 1) && FormPublicMethod.OnConvertStringToBool(row.display))
                            {
                                fixedTotal += row.row_height;
                                fixedCount++;
                                // The list index and the Items index are compared directly, so
                                // this only matches when Items holds row entries in the same order
                                // as the list.
                                if (itemIndex == selectedIndex)
                                {
                                    selectedIsAutoSized = false;
                                }
                            }
                        }
                    }
                    // Nothing is recomputed when every checked column already has a fixed size,
                    // which also keeps the divisor above zero.
                    if (count > fixedCount)
                    {
                        // Swapped example: h=96, nothing fixed, 3 checked and line width 1 give
                        // (96-0-4)/3 = 30.
                        sharedSize = ((this.dbType.h - fixedTotal) - ((count + 1) * this.dbUnitType.line_width)) / (count - fixedCount);
                        // A share of zero or less, from an area too small for the columns, is
                        // stored as 23.
                        this.dbUnitType.row_height = (sharedSize <= 0) ? 0x17 : sharedSize;
                        // The spin box is overwritten only when the selected column has no fixed
                        // size, so a hand-set value stays visible.
                        this.columnWNumericUpDown.Value = selectedIsAutoSized ? ((decimal)((sharedSize <= 0) ? 0x17 : sharedSize)) : this.columnWNumericUpDown.Value;
                    }
                }
                else
                {
                    // In normal mode the spin value stays as column_width when every checked
                    // column is fixed.
                    this.dbUnitType.column_width = (int)this.columnWNumericUpDown.Value;
                    fixedTotal = 0;
                    fixedCount = 0;
                    for (itemIndex = 0; itemIndex < this.dbUnitType.Items.Count; itemIndex++)
                    {
                        object entry = this.dbUnitType.Items[itemIndex];
                        if (entry is Alrerel.Xml.DbSpecifyRowType)
                        {
                            Alrerel.Xml.DbSpecifyRowType row = (Alrerel.Xml.DbSpecifyRowType)entry;
                            if ((row.edit_size == 1) && FormPublicMethod.OnConvertStringToBool(row.display))
                            {
                                fixedTotal += row.column_width;
                                fixedCount++;
                                if (itemIndex == selectedIndex)
                                {
                                    selectedIsAutoSized = false;
                                }
                            }
                        }
                    }
                    if (count > fixedCount)
                    {
                        // Example with a small area: w=40, 5 checked, none fixed, line width 2
                        // give (40-12)/5 = 5; w=10 gives (10-12)/5 = 0, which is stored as 23.
                        sharedSize = ((this.dbType.w - fixedTotal) - ((count + 1) * this.dbUnitType.line_width)) / (count - fixedCount);
                        this.dbUnitType.column_width = (sharedSize <= 0) ? 0x17 : sharedSize;
                        this.columnWNumericUpDown.Value = selectedIsAutoSized ? ((decimal)((sharedSize <= 0) ? 0x17 : sharedSize)) : this.columnWNumericUpDown.Value;
                    }
                }

                // Cleared on both paths so a thrown error cannot leave every handler muted.
                this.isConfig = false;
            }
            catch (Exception ex)
            {
                this.isConfig = false;
                logger.ErrorFormat("OnCultSize >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Each toggle button is drawn Standard when its style is on and Flat when off; for
        /// alignment the matching button is Standard and the other two Flat.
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
            if (this.headerFontBold)
            {
                this.btnHeaderBold.FlatStyle = FlatStyle.Standard;
            }
            else
            {
                this.btnHeaderBold.FlatStyle = FlatStyle.Flat;
            }
            if (this.fontItalic)
            {
                this.btnItalic.FlatStyle = FlatStyle.Standard;
            }
            else
            {
                this.btnItalic.FlatStyle = FlatStyle.Flat;
            }
            if (this.headerFontItalic)
            {
                this.btnHeaderItalic.FlatStyle = FlatStyle.Standard;
            }
            else
            {
                this.btnHeaderItalic.FlatStyle = FlatStyle.Flat;
            }
            if (this.fontUnderLine)
            {
                this.btnUnderLine.FlatStyle = FlatStyle.Standard;
            }
            else
            {
                this.btnUnderLine.FlatStyle = FlatStyle.Flat;
            }
            if (this.headerFontUnderLine)
            {
                this.btnHeaderUnderLine.FlatStyle = FlatStyle.Standard;
            }
            else
            {
                this.btnHeaderUnderLine.FlatStyle = FlatStyle.Flat;
            }
            if (this.fontAlignment == 1)
            {
                this.btnAlignLeft.FlatStyle = FlatStyle.Flat;
                this.btnAlignCenter.FlatStyle = FlatStyle.Standard;
                this.btnAlignRight.FlatStyle = FlatStyle.Flat;
            }
            else if (this.fontAlignment == 2)
            {
                this.btnAlignLeft.FlatStyle = FlatStyle.Flat;
                this.btnAlignCenter.FlatStyle = FlatStyle.Flat;
                this.btnAlignRight.FlatStyle = FlatStyle.Standard;
            }
            else
            {
                this.btnAlignLeft.FlatStyle = FlatStyle.Standard;
                this.btnAlignCenter.FlatStyle = FlatStyle.Flat;
                this.btnAlignRight.FlatStyle = FlatStyle.Flat;
            }
            if (this.headerFontAlignment == 1)
            {
                this.btnHeaderAlignLeft.FlatStyle = FlatStyle.Flat;
                this.btnHeaderAlignCenter.FlatStyle = FlatStyle.Standard;
                this.btnHeaderAlignRight.FlatStyle = FlatStyle.Flat;
            }
            else if (this.headerFontAlignment == 2)
            {
                this.btnHeaderAlignLeft.FlatStyle = FlatStyle.Flat;
                this.btnHeaderAlignCenter.FlatStyle = FlatStyle.Flat;
                this.btnHeaderAlignRight.FlatStyle = FlatStyle.Standard;
            }
            else
            {
                this.btnHeaderAlignLeft.FlatStyle = FlatStyle.Standard;
                this.btnHeaderAlignCenter.FlatStyle = FlatStyle.Flat;
                this.btnHeaderAlignRight.FlatStyle = FlatStyle.Flat;
            }
        }

        /// <summary>
        /// Fills both font lists from the cached system fonts and loads the cache once if it is
        /// empty. If no fonts are found at all, the recursion has no end.
        /// </summary>
        private void InitFontName()
        {
            this.comboBoxFontName.Items.Clear();
            this.comboBoxFontName.Items.Clear();
            // Uses the list cached in GobalData, so the system fonts are read only when the cache
            // is empty.
            if ((GobalData.SystemFont != null) && (GobalData.SystemFont.Count > 0))
            {
                for (int i = 0; i < GobalData.SystemFont.Count; i++)
                {
                    this.comboBoxFontName.Items.Add(GobalData.SystemFont[i]);
                    this.comboBoxFontName.Items.Add(GobalData.SystemFont[i]);
                    this.comboBoxHeaderFontName.Items.Add(GobalData.SystemFont[i]);
                }
            }
            else
            {
                // Fills the cache and then calls itself to fill the lists from it.
                GobalData.SystemFont = FormPublicMethod.OnGetSystemFontName();
                this.InitFontName();
            }
        }

        /// <summary>
        /// Moves the selected column up one place. The check state is put back under isConfig,
        /// because Remove and Insert lose it. Custom items go back to indeterminate.
        /// </summary>
        private void OnUp(object sender, EventArgs e)
        {
            try
            {
                // A SelectedIndex of -1, meaning no selection, does nothing.
                if (this.columnCheckedListBox.SelectedIndex >= 0)
                {
                    DatabaseColumnInfo selectedItem = (DatabaseColumnInfo)this.columnCheckedListBox.SelectedItem;
                    bool itemChecked = this.columnCheckedListBox.GetItemChecked(this.columnCheckedListBox.SelectedIndex);
                    int selectedIndex = this.columnCheckedListBox.SelectedIndex;
                    int count = this.columnCheckedListBox.Items.Count;
                    // The first item cannot move up.
                    if ((count > 0) && (selectedIndex != 0))
                    {
                        // The item is removed by reference and reinserted one place higher; only
                        // the list order changes, and the entries in Items stay where they were.
                        this.columnCheckedListBox.Items.Remove(selectedItem);
                        if (selectedItem.IsCustom)
                        {
                            // isConfig keeps OnColumnCheck from treating the restored check as a
                            // user click.
                            this.isConfig = true;
                            this.columnCheckedListBox.Items.Insert(selectedIndex - 1, selectedItem);
                            this.columnCheckedListBox.SetItemChecked(selectedIndex - 1, true);
                            this.columnCheckedListBox.SetItemCheckState(selectedIndex - 1, CheckState.Indeterminate);
                            this.isConfig = false;
                        }
                        else
                        {
                            this.isConfig = true;
                            this.columnCheckedListBox.Items.Insert(selectedIndex - 1, selectedItem);
                            this.columnCheckedListBox.SetItemChecked(selectedIndex - 1, itemChecked);
                            this.isConfig = false;
                        }
                        // Moving the selection raises OnColumnSelectChange, which refreshes the up
                        // and down buttons for the new position.
                        this.columnCheckedListBox.SelectedIndex = selectedIndex - 1;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnUp >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// This mirrors OnUp and moves the item one place down.
        /// </summary>
        private void OnDown(object sender, EventArgs e)
        {
            try
            {
                if (this.columnCheckedListBox.SelectedIndex >= 0)
                {
                    DatabaseColumnInfo selectedItem = (DatabaseColumnInfo)this.columnCheckedListBox.SelectedItem;
                    bool itemChecked = this.columnCheckedListBox.GetItemChecked(this.columnCheckedListBox.SelectedIndex);
                    int selectedIndex = this.columnCheckedListBox.SelectedIndex;
                    int count = this.columnCheckedListBox.Items.Count;
                    // The last item cannot move down.
                    if ((selectedIndex < (count - 1)) && (count > 0))
                    {
                        // The same remove and reinsert as in OnUp, one place lower.
                        this.columnCheckedListBox.Items.Remove(selectedItem);
                        if (selectedItem.IsCustom)
                        {
                            this.isConfig = true;
                            this.columnCheckedListBox.Items.Insert(selectedIndex + 1, selectedItem);
                            this.columnCheckedListBox.SetItemChecked(selectedIndex + 1, true);
                            this.columnCheckedListBox.SetItemCheckState(selectedIndex + 1, CheckState.Indeterminate);
                            this.isConfig = false;
                        }
                        else
                        {
                            this.isConfig = true;
                            this.columnCheckedListBox.Items.Insert(selectedIndex + 1, selectedItem);
                            this.columnCheckedListBox.SetItemChecked(selectedIndex + 1, itemChecked);
                            this.isConfig = false;
                        }
                        // The selection follows the moved item to its new place.
                        this.columnCheckedListBox.SelectedIndex = selectedIndex + 1;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnDown >> ERROR>{0:s}", ex.Message);
            }
        }

        private void OnBGConditions(object sender, EventArgs e)
        {
            using (ConditionsForm form = new ConditionsForm())
            {
                form.Icon = GobalData.MainForm.Icon;
                if (form.ShowDialog() == DialogResult.OK)
                {
                }
            }
        }

        private void OnTextConditions(object sender, EventArgs e)
        {
            using (ConditionsForm form = new ConditionsForm())
            {
                form.Icon = GobalData.MainForm.Icon;
                if (form.ShowDialog() == DialogResult.OK)
                {
                }
            }
        }

        private void OnHeaderBGColorChange(object sender, EventArgs e)
        {
            if (this.isConfig)
            {
            }
            else if (this.specifyCellType != null)
            {
                // The header background is written only once a header entry exists.
                this.specifyCellType.bg_color = GlobalHelper.OnConvertColorToString(this.headerBGColorComboBox.SelectColor, "#FFFFFF");
            }
        }

        private void OnHeaderFontColorChange(object sender, EventArgs e)
        {
            if (this.isConfig)
            {
            }
            else if (this.specifyCellType != null)
            {
                // The header text color is written only once a header entry exists.
                this.specifyCellType.text_color = GlobalHelper.OnConvertColorToString(this.headerFontColorComboBox.SelectColor, "#FFFFFF");
            }
        }

        private void OnBGLinesColorChange(object sender, EventArgs e)
        {
            if (this.isConfig)
            {
            }
            else
            {
                // A click on either box writes both line colors.
                this.dbUnitType.bg_oddLines_color = GlobalHelper.OnConvertColorToString(this.colorBoxBGOddLinesColor.SelectColor, "#FFFFFF");
                this.dbUnitType.bg_evenLines_color = GlobalHelper.OnConvertColorToString(this.colorBoxBGEvenLinesColor.SelectColor, "#FFFFFF");
            }
        }

        private void OnTextLinesColorChange(object sender, EventArgs e)
        {
            if (this.isConfig)
            {
            }
            else
            {
                // A click on either box writes both text colors.
                this.dbUnitType.text_oddLines_color = GlobalHelper.OnConvertColorToString(this.colorBoxTextOddLinesColor.SelectColor, "#FFFFFF");
                this.dbUnitType.text_evenLines_color = GlobalHelper.OnConvertColorToString(this.colorBoxTextEvenLinesColor.SelectColor, "#FFFFFF");
            }
        }

        /// <summary>
        /// Only the flag and the spin box state change here. The query is rebuilt when the count
        /// changes or a table is picked.
        /// </summary>
        private void OnDisplayLinesCheckChange(object sender, EventArgs e)
        {
            try
            {
                if (!this.isConfig)
                {
                    if (this.displayLinesCheckBox.Checked)
                    {
                        // The flag is stored as 1 or 0, and the spin box is enabled to match.
                        this.dbUnitType.custom_display_lines = 1;
                        this.displayLinesNumericUpDown.Enabled = true;
                    }
                    else
                    {
                        this.dbUnitType.custom_display_lines = 0;
                        this.displayLinesNumericUpDown.Enabled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnDisplayLinesCheckChange >> ERROR>{0:s}", ex.Message);
            }
        }

        private void OnDisplayLinesChange(object sender, EventArgs e)
        {
            try
            {
                if (!this.isConfig)
                {
                    // The stored count is updated and the preview rebuilt; OnSearchData reads the
                    // spin box directly for the LIMIT or TOP value.
                    this.dbUnitType.display_lines = (int)this.displayLinesNumericUpDown.Value;
                    DatabaseColumnInfo utils = (DatabaseColumnInfo)this.sqlComboBox.SelectedItem;
                    this.OnSearchData(utils);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnDisplayLinesChange >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// This sets isConfig again so that OnColumnSelectChange runs afterwards and loads the row
        /// or column size of the first item.
        /// </summary>
        private void OnColumnToRowCheckChange(object sender, EventArgs e)
        {
            try
            {
                if (!this.isConfig)
                {
                    if (this.rowToColumnChangeCheckBox.Checked)
                    {
                        // The captions switch so the same controls edit row height in swapped
                        // mode.
                        this.columnPropertyGroupBox.Text = GobalData.allcatalog.GetString("Row properties");
                        this.columnWidthLabel.Text = GobalData.allcatalog.GetString("Custom") + GobalData.allcatalog.GetString("Row height");
                        this.displayColumnsLabel.Text = GobalData.allcatalog.GetString("Display columns");
                        this.headerSizeLabel.Text = GobalData.allcatalog.GetString("Width");
                        this.isConfig = false;
                        // Selecting the first item with isConfig cleared lets OnColumnSelectChange
                        // run when raised; the direct call below runs it again after the sizes are
                        // recomputed.
                        this.columnCheckedListBox.SelectedIndex = 0;
                        this.OnCultSize(this.rowToColumnChangeCheckBox.Checked, null);
                        this.OnColumnSelectChange(null, null);
                    }
                    else
                    {
                        this.columnPropertyGroupBox.Text = GobalData.allcatalog.GetString("Column properties");
                        this.columnWidthLabel.Text = GobalData.allcatalog.GetString("Custom") + GobalData.allcatalog.GetString("Column width");
                        this.displayColumnsLabel.Text = GobalData.allcatalog.GetString("Display lines");
                        this.headerSizeLabel.Text = GobalData.allcatalog.GetString("Height");
                        this.isConfig = false;
                        this.columnCheckedListBox.SelectedIndex = 0;
                        this.OnCultSize(this.rowToColumnChangeCheckBox.Checked, null);
                        this.OnColumnSelectChange(null, null);
                    }
                    // The swap flag is stored last, after the sizes were recomputed for the new
                    // mode.
                    this.dbUnitType.row_to_column = FormPublicMethod.OnConvertBoolToString(this.rowToColumnChangeCheckBox.Checked, false);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnColumnToRowCheckChange >> ERROR>{0:s}", ex.Message);
            }
        }

        private void OnPageStyleChange(object sender, EventArgs e)
        {
            try
            {
                if (!this.isConfig)
                {
                    // A change in any of the three boxes writes all three settings.
                    this.dbUnitType.turn_page_order = this.pageOCheckBox.Checked ? "horizontal_first" : "vertical_first";
                    this.dbUnitType.turn_page_horizontal = FormPublicMethod.OnConvertBoolToString(this.pageHCheckBox.Checked, false);
                    this.dbUnitType.turn_page_vertical = FormPublicMethod.OnConvertBoolToString(this.pageVCheckBox.Checked, false);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnPageStyleChange >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Adds or refreshes the header cell entry and sets the row count and height to fit it.
        /// OnCultSize then runs again for the column sizes.
        /// </summary>
        private void OnHeaderDisplay(object sender, EventArgs e)
        {
            try
            {
                if (!this.isConfig)
                {
                    // The header flag is stored as a string, and the header size box is enabled to
                    // match it.
                    this.dbUnitType.display_fieldname = FormPublicMethod.OnConvertBoolToString(this.headerDisplayCheckGroupBox.Checked, false);
                    this.headerWHNumericUpDown.Enabled = this.headerDisplayCheckGroupBox.Checked;
                    if (this.headerDisplayCheckGroupBox.Checked)
                    {
                        // A fresh header entry is built from the current controls each time and
                        // takes the place of any earlier one.
                        Alrerel.Xml.DbSpecifyCellType cellType = new DbSpecifyCellType();
                        cellType.column_id = 0;
                        cellType.row_id = 0;
                        cellType.content = "";
                        cellType.bg_color = GlobalHelper.OnConvertColorToString(this.headerBGColorComboBox.SelectColor, "#FFFFFF");
                        cellType.text_color = GlobalHelper.OnConvertColorToString(this.headerFontColorComboBox.SelectColor, "#FFFFFF");
                        cellType.font_size = (int)this.numUpDownHeaderFontSize.Value;
                        cellType.header_size = (int)this.headerWHNumericUpDown.Value;
                        cellType.lines_sizes = (int)this.numUpDownLineW.Value;
                        cellType.font_underline = FormPublicMethod.OnConvertBoolToInt32(this.headerFontUnderLine);
                        cellType.font_strikeout = 0;
                        cellType.font_size = (int)this.numUpDownHeaderFontSize.Value;
                        cellType.font_noAntialias = 0;
                        // Starts with a fixed default font name, which is replaced below by the
                        // header list's current font when an earlier header entry existed.
                        cellType.font_name = "宋体";
                        cellType.font_italic = FormPublicMethod.OnConvertBoolToInt32(this.headerFontItalic);
                        cellType.font_bold = FormPublicMethod.OnConvertBoolToInt32(this.headerFontBold);
                        cellType.align_horizontal = this.headerFontAlignment;
                        cellType.align_vertical = 1;
                        cellType.auto_lf = FormPublicMethod.OnConvertBoolToString(this.headerAutoLineCheckBox.Checked, false);
                        // One extra row is counted for the header.
                        this.dbUnitType.row_count = ((int)this.displayColumnNumericUpDown.Value) + 1;
                        if (this.specifyCellType == null)
                        {
                            this.dbUnitType.Items.Add(cellType);
                        }
                        else
                        {
                            cellType.font_name = this.comboBoxHeaderFontName.SelectedItem.ToString();
                            // The new entry takes the old one's place in Items, so the header
                            // keeps its position; if the old one is no longer there, the new one
                            // is appended.
                            int headerIndex = this.dbUnitType.Items.IndexOf(this.specifyCellType);
                            if (headerIndex >= 0)
                            {
                                this.dbUnitType.Items[headerIndex] = cellType;
                            }
                            else
                            {
                                this.dbUnitType.Items.Add(cellType);
                            }
                        }
                        // From here the header style handlers write into this new entry.
                        this.specifyCellType = cellType;
                        // Example: h=64, 2 lines, line width 2 and header 20 give innerHeight =
                        // 64-4 = 60, then (60-20)/2 = 20.
                        int innerHeight = this.dbType.h - ((int)(this.displayColumnNumericUpDown.Value * this.numUpDownLineW.Value));
                        this.dbUnitType.row_height = (int)(((decimal)innerHeight - this.headerWHNumericUpDown.Value) / this.displayColumnNumericUpDown.Value);
                        if (this.potocol == 2)
                        {
                            this.comboBoxHeaderFontName.Enabled = true;
                        }
                        else
                        {
                            this.comboBoxHeaderFontName.Enabled = false;
                        }
                    }
                    else
                    {
                        // Without a header the row count is at least 1, and the spin box is set
                        // back to match.
                        this.dbUnitType.row_count = (this.displayColumnNumericUpDown.Value <= 0M) ? 1 : ((int)this.displayColumnNumericUpDown.Value);
                        this.displayColumnNumericUpDown.Value = this.dbUnitType.row_count;
                        int innerHeight = this.dbType.h - ((int)(this.displayColumnNumericUpDown.Value * this.numUpDownLineW.Value));
                        // Example: h=64, 2 lines and line width 1 give (64-2)/2 = 31.
                        this.dbUnitType.row_height = (int)(((decimal)innerHeight) / this.displayColumnNumericUpDown.Value);
                        this.comboBoxHeaderFontName.Enabled = false;
                    }
                    // Column sizes are recomputed after the row sizes change.
                    this.OnCultSize(this.rowToColumnChangeCheckBox.Checked, null);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnHeaderDisplay >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Sets every item to the same state; each SetItemChecked raises ItemCheck, so
        /// OnColumnCheck updates Items unless isConfig is set.
        /// </summary>
        private void OnCheckChange(bool isCheck)
        {
            try
            {
                for (int i = 0; i < this.columnCheckedListBox.Items.Count; i++)
                {
                    this.columnCheckedListBox.SetItemChecked(i, isCheck);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnCheckChange >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Changes the selected column between fixed and shared size. Every displayed column that
        /// is not fixed then gets an equal share of the width that is left.
        /// </summary>
        private void OnColumnWCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            try
            {
                int index;
                if (this.isConfig)
                    return;
                // Kept set when returning early with no selection, which mutes the other handlers
                // until something clears it.
                this.isConfig = true;
                if (this.columnCheckedListBox.SelectedItem == null)
                    return;
                // The size box is editable only while the column is fixed.
                this.columnWNumericUpDown.Enabled = this.columnWEditCheckBox.Checked;
                DatabaseColumnInfo item = (DatabaseColumnInfo)this.columnCheckedListBox.SelectedItem;

                if (item.Tag != null && item.Tag is Alrerel.Xml.DbSpecifyRowType)
                {
                    Alrerel.Xml.DbSpecifyRowType tag = (Alrerel.Xml.DbSpecifyRowType)item.Tag;
                    if (this.columnWEditCheckBox.Checked)
                    {
                        // Fixing a column copies the spin box value into the entry's size for the
                        // current mode.
                        tag.edit_size = 1;
                        if (this.rowToColumnChangeCheckBox.Checked)
                        {
                            tag.row_height = (int)this.columnWNumericUpDown.Value;
                        }
                        else
                        {
                            tag.column_width = (int)this.columnWNumericUpDown.Value;
                        }
                    }
                    else
                    {
                        tag.edit_size = 0;
                    }

                    // value starts with the selected entry's column width and adds the fixed sizes
                    // of displayed entries; index counts the displayed shared-size entries.
                    int value = tag.column_width;
                    index = 0;
                    foreach (object entry in this.dbUnitType.Items)
                    {
                        if (entry is Alrerel.Xml.DbSpecifyRowType)
                        {
                            Alrerel.Xml.DbSpecifyRowType row = (Alrerel.Xml.DbSpecifyRowType)entry;
                            if (!FormPublicMethod.OnConvertStringToBool(row.display))
                            {
                                continue;
                            }
                            if (row.edit_size == 1)
                            {
                                value += (this.rowToColumnChangeCheckBox.Checked) ? row.row_height : row.column_width;
                            }
                            else
                            {
                                index++;
                            }
                        }
                    }
                    // Example: w=200, selected width 40 now shared, one other entry fixed at 60
                    // and two more shared give value 100 and index 3, so each share is 100/3 = 33.
                    // No line width is subtracted here.
                    int freeSpace = this.dbType.w - value;
                    // Throws when every displayed column is fixed. The catch then clears isConfig
                    // and logs the error.
                    int sharedSize = freeSpace / index;
                    foreach (object entry in this.dbUnitType.Items)
                    {
                        if (entry is Alrerel.Xml.DbSpecifyRowType)
                        {
                            Alrerel.Xml.DbSpecifyRowType row = (Alrerel.Xml.DbSpecifyRowType)entry;
                            if (!FormPublicMethod.OnConvertStringToBool(row.display))
                            {
                                continue;
                            }
                            // Only displayed shared-size entries are resized; fixed entries keep
                            // their sizes.
                            if (row.edit_size == 0)
                            {
                                if (this.rowToColumnChangeCheckBox.Checked)
                                {
                                    row.row_height = sharedSize;
                                }
                                else
                                {
                                    row.column_width = sharedSize;
                                }
                            }
                        }
                    }
                }
                this.isConfig = false;
            }
            catch (Exception ex)
            {
                this.isConfig = false;
                logger.ErrorFormat("OnColumnWCheckBoxCheckedChanged >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Adds or removes tables from the filtered databases as "show all" changes. On each check,
        /// the tables are read from the database again.
        /// </summary>
        private void OnShowAllDatabase(object sender, EventArgs e)
        {
            try
            {
                List<string> tableNames;
                int index;
                // When checked, the tables of filtered databases are listed and appended at the
                // end of the list, after the custom slots.
                if (this.showAllCheckBox.Checked)
                {
                    foreach (string databaseName in this.databases)
                    {
                        if (GobalData.DisplayDBTableFilter.Contains(databaseName))
                        {
                            tableNames = new List<string>();
                            this.obj.DBName = databaseName;
                            // obj.DBName is pointed at each filtered database before its tables
                            // are listed.
                            tableNames.AddRange(this.aUtils.OnSearchTables(databaseName));
                            index = 0;
                            foreach (string tableName in tableNames)
                            {
                                DatabaseColumnInfo info = new DatabaseColumnInfo();
                                info.IsCustom = false;
                                info.Order = index;
                                info.Name = tableName;
                                info.AliaseName = tableName;
                                info.DBName = databaseName;
                                this.sqlComboBox.Items.Add(info);
                                index++;
                            }
                        }
                    }
                }
                else
                {
                    IList<DatabaseColumnInfo> filteredItems = new List<DatabaseColumnInfo>();
                    // When unchecked, every entry whose database is in the filter is removed.
                    foreach (string filteredDatabase in GobalData.DisplayDBTableFilter)
                    {
                        for (int i = 0; i < this.sqlComboBox.Items.Count; i++)
                        {
                            DatabaseColumnInfo item = (DatabaseColumnInfo)this.sqlComboBox.Items[i];
                            if (filteredDatabase.Equals(item.DBName))
                            {
                                filteredItems.Add(item);
                            }
                        }
                    }
                    // Entries are collected first and removed afterwards, so removals do not shift
                    // the indexes of the scan above.
                    for (index = 0; index < filteredItems.Count; index++)
                    {
                        this.sqlComboBox.Items.Remove(filteredItems[index]);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnShowAllDatabase >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// One logger for the class; the handlers log their errors here instead of rethrowing them.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(typeof(DatabaseEditView));
        private TextBox bgFileTextBox;
        private Button btnDown;
        private Button btnUp;
        private Label label1;
        private TextBox aliasNameTextBox;
        private GroupBox columnPropertyGroupBox;
        private Button bgFileBtn;
        private GroupBox gridGroupBox;
        private ToolTip toolTip1;
        /// <summary>
        /// Controls marked internal can be reached from other code in the same assembly.
        /// </summary>
        internal NumericUpDown displayLinesNumericUpDown;
        private CheckBox checkBoxLineAuto;
        private GroupBox sqlGroupBox;
        private GroupBox backgroundGroupBox;
        private Label label2;
        private CheckBox rowToColumnChangeCheckBox;
        private GroupBox pageStyleGroupBox;
        private CheckBox pageVCheckBox;
        private CheckBox pageHCheckBox;
        private CheckBox pageOCheckBox;
        private NumericUpDown columnWNumericUpDown;
        private Label columnWidthLabel;
        private Label label5;
        private Label label7;
        private GroupBox groupBox8;
        private Label label8;
        private Label label9;
        private GroupBox groupBox9;
        private ComboBox comboBoxFontName;
        private Button btnItalic;
        private Button btnUnderLine;
        private Button btnBold;
        private Button btnAlignLeft;
        private Button btnAlignCenter;
        internal NumericUpDown numUpDownFontSize;
        private Button btnAlignRight;
        private Label headerSizeLabel;
        private Label label18;
        private ComboBox comboBoxHeaderFontName;
        private Button btnHeaderItalic;
        private Button btnHeaderUnderLine;
        private Button btnHeaderBold;
        private Button btnHeaderAlignLeft;
        private Button btnHeaderAlignCenter;
        internal NumericUpDown numUpDownHeaderFontSize;
        private Button btnHeaderAlignRight;
        private CheckBox headerAutoLineCheckBox;
        private Label aliasLabel;
        private Label displayColumnsLabel;
		/// <summary>
		/// Range 1 to 5 with 1 as the start value; it is the grid line width used in every size
		/// split.
		/// </summary>
		internal System.Windows.Forms.NumericUpDown numUpDownLineW;
        /// <summary>
        /// A group box with its own check box; its CheckedChanged raises OnHeaderDisplay, and its
        /// Checked state says whether a header row is shown.
        /// </summary>
        internal CheckGroupBox headerDisplayCheckGroupBox;
        /// <summary>
        /// Holds DatabaseColumnInfo entries: the tables of each database first, then the custom SQL
        /// slots.
        /// </summary>
        internal ComboBox sqlComboBox;
        internal NumericUpDown headerWHNumericUpDown;
        private Label label3;
        private Label label4;
        private LedshowYQ.Preview.ColorComBox.ColorCombox colorBoxLineColor;
        private LedshowYQ.Preview.ColorComBox.ColorCombox headerBGColorComboBox;
        private LedshowYQ.Preview.ColorComBox.ColorCombox headerFontColorComboBox;
        /// <summary>
        /// Each item is a DatabaseColumnInfo whose Tag holds its DbSpecifyRowType entry; custom
        /// query columns are kept indeterminate.
        /// </summary>
        internal CheckedListBox columnCheckedListBox;
        private CheckBox columnWEditCheckBox;
        private LedshowYQ.Preview.ColorComBox.ColorCombox colorBoxBGEvenLinesColor;
        private LedshowYQ.Preview.ColorComBox.ColorCombox colorBoxBGOddLinesColor;
        private LedshowYQ.Preview.ColorComBox.ColorCombox colorBoxTextOddLinesColor;
        private LedshowYQ.Preview.ColorComBox.ColorCombox colorBoxTextEvenLinesColor;
        /// <summary>
        /// Range 1 to 999999 at the start; OnFontSizeChange lowers the maximum to the number of
        /// lines that fit in the area.
        /// </summary>
        internal NumericUpDown displayColumnNumericUpDown;
        private CheckBox showAllCheckBox;
        internal CheckBox displayLinesCheckBox;

        /// <summary>
        /// Designer-built layout: creates every control, sets ranges and start values, and wires
        /// each event to its handler above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DatabaseEditView));
            this.displayColumnsLabel = new System.Windows.Forms.Label();
            this.headerDisplayCheckGroupBox = new LedshowYQ.UtilsView.CheckGroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.headerFontColorComboBox = new LedshowYQ.Preview.ColorComBox.ColorCombox();
            this.headerBGColorComboBox = new LedshowYQ.Preview.ColorComBox.ColorCombox();
            this.headerWHNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.headerSizeLabel = new System.Windows.Forms.Label();
            this.comboBoxHeaderFontName = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.numUpDownHeaderFontSize = new System.Windows.Forms.NumericUpDown();
            this.btnHeaderAlignCenter = new System.Windows.Forms.Button();
            this.btnHeaderAlignRight = new System.Windows.Forms.Button();
            this.btnHeaderAlignLeft = new System.Windows.Forms.Button();
            this.btnHeaderItalic = new System.Windows.Forms.Button();
            this.btnHeaderBold = new System.Windows.Forms.Button();
            this.btnHeaderUnderLine = new System.Windows.Forms.Button();
            this.headerAutoLineCheckBox = new System.Windows.Forms.CheckBox();
            this.displayColumnNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.colorBoxBGOddLinesColor = new LedshowYQ.Preview.ColorComBox.ColorCombox();
            this.colorBoxBGEvenLinesColor = new LedshowYQ.Preview.ColorComBox.ColorCombox();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.colorBoxTextEvenLinesColor = new LedshowYQ.Preview.ColorComBox.ColorCombox();
            this.comboBoxFontName = new System.Windows.Forms.ComboBox();
            this.checkBoxLineAuto = new System.Windows.Forms.CheckBox();
            this.colorBoxTextOddLinesColor = new LedshowYQ.Preview.ColorComBox.ColorCombox();
            this.label5 = new System.Windows.Forms.Label();
            this.btnItalic = new System.Windows.Forms.Button();
            this.btnUnderLine = new System.Windows.Forms.Button();
            this.numUpDownFontSize = new System.Windows.Forms.NumericUpDown();
            this.btnAlignRight = new System.Windows.Forms.Button();
            this.btnAlignCenter = new System.Windows.Forms.Button();
            this.btnAlignLeft = new System.Windows.Forms.Button();
            this.btnBold = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.pageStyleGroupBox = new System.Windows.Forms.GroupBox();
            this.pageOCheckBox = new System.Windows.Forms.CheckBox();
            this.pageVCheckBox = new System.Windows.Forms.CheckBox();
            this.pageHCheckBox = new System.Windows.Forms.CheckBox();
            this.sqlGroupBox = new System.Windows.Forms.GroupBox();
            this.showAllCheckBox = new System.Windows.Forms.CheckBox();
            this.sqlComboBox = new System.Windows.Forms.ComboBox();
            this.backgroundGroupBox = new System.Windows.Forms.GroupBox();
            this.bgFileTextBox = new System.Windows.Forms.TextBox();
            this.bgFileBtn = new System.Windows.Forms.Button();
            this.gridGroupBox = new System.Windows.Forms.GroupBox();
            this.colorBoxLineColor = new LedshowYQ.Preview.ColorComBox.ColorCombox();
            this.rowToColumnChangeCheckBox = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.displayLinesCheckBox = new System.Windows.Forms.CheckBox();
            this.displayLinesNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.numUpDownLineW = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.columnWNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.columnWidthLabel = new System.Windows.Forms.Label();
            this.aliasNameTextBox = new System.Windows.Forms.TextBox();
            this.columnCheckedListBox = new System.Windows.Forms.CheckedListBox();
            this.columnPropertyGroupBox = new System.Windows.Forms.GroupBox();
            this.columnWEditCheckBox = new System.Windows.Forms.CheckBox();
            this.aliasLabel = new System.Windows.Forms.Label();
            this.btnDown = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.headerDisplayCheckGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.headerWHNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownHeaderFontSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.displayColumnNumericUpDown)).BeginInit();
            this.groupBox8.SuspendLayout();
            this.groupBox9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownFontSize)).BeginInit();
            this.pageStyleGroupBox.SuspendLayout();
            this.sqlGroupBox.SuspendLayout();
            this.backgroundGroupBox.SuspendLayout();
            this.gridGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.displayLinesNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownLineW)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnWNumericUpDown)).BeginInit();
            this.columnPropertyGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // displayColumnsLabel
            // 
            this.displayColumnsLabel.AutoSize = true;
            this.displayColumnsLabel.Location = new System.Drawing.Point(450, 75);
            this.displayColumnsLabel.Name = "displayColumnsLabel";
            this.displayColumnsLabel.Size = new System.Drawing.Size(94, 16);
            this.displayColumnsLabel.TabIndex = 48;
            this.displayColumnsLabel.Text = "Display columns";
            // 
            // headerDisplayCheckGroupBox
            // 
            this.headerDisplayCheckGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.headerDisplayCheckGroupBox.Checked = false;
            this.headerDisplayCheckGroupBox.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.headerDisplayCheckGroupBox.Controls.Add(this.label3);
            this.headerDisplayCheckGroupBox.Controls.Add(this.label4);
            this.headerDisplayCheckGroupBox.Controls.Add(this.headerFontColorComboBox);
            this.headerDisplayCheckGroupBox.Controls.Add(this.headerBGColorComboBox);
            this.headerDisplayCheckGroupBox.Controls.Add(this.headerWHNumericUpDown);
            this.headerDisplayCheckGroupBox.Controls.Add(this.headerSizeLabel);
            this.headerDisplayCheckGroupBox.Controls.Add(this.comboBoxHeaderFontName);
            this.headerDisplayCheckGroupBox.Controls.Add(this.label18);
            this.headerDisplayCheckGroupBox.Controls.Add(this.numUpDownHeaderFontSize);
            this.headerDisplayCheckGroupBox.Controls.Add(this.btnHeaderAlignCenter);
            this.headerDisplayCheckGroupBox.Controls.Add(this.btnHeaderAlignRight);
            this.headerDisplayCheckGroupBox.Controls.Add(this.btnHeaderAlignLeft);
            this.headerDisplayCheckGroupBox.Controls.Add(this.btnHeaderItalic);
            this.headerDisplayCheckGroupBox.Controls.Add(this.btnHeaderBold);
            this.headerDisplayCheckGroupBox.Controls.Add(this.btnHeaderUnderLine);
            this.headerDisplayCheckGroupBox.Controls.Add(this.headerAutoLineCheckBox);
            this.headerDisplayCheckGroupBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.headerDisplayCheckGroupBox.Location = new System.Drawing.Point(320, 288);
            this.headerDisplayCheckGroupBox.Name = "headerDisplayCheckGroupBox";
            this.headerDisplayCheckGroupBox.Size = new System.Drawing.Size(384, 117);
            this.headerDisplayCheckGroupBox.TabIndex = 42;
            this.headerDisplayCheckGroupBox.TabStop = false;
            this.headerDisplayCheckGroupBox.Text = "The table header display";
            this.headerDisplayCheckGroupBox.CheckedChanged += new System.EventHandler(this.OnHeaderDisplay);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(2, 68);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 17);
            this.label3.TabIndex = 68;
            this.label3.Text = "bgColor";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(84, 68);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 17);
            this.label4.TabIndex = 69;
            this.label4.Text = "FontColor";
            // 
            // headerFontColorComboBox
            // 
            this.headerFontColorComboBox.BackColor = System.Drawing.Color.Red;
            this.headerFontColorComboBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.headerFontColorComboBox.Location = new System.Drawing.Point(88, 88);
            this.headerFontColorComboBox.Margin = new System.Windows.Forms.Padding(3, 23, 3, 23);
            this.headerFontColorComboBox.Name = "headerFontColorComboBox";
            this.headerFontColorComboBox.SelectColor = System.Drawing.Color.Red;
            this.headerFontColorComboBox.Size = new System.Drawing.Size(58, 23);
            this.headerFontColorComboBox.TabIndex = 67;
            this.toolTip1.SetToolTip(this.headerFontColorComboBox, "FontColor");
            this.headerFontColorComboBox.Click += new System.EventHandler(this.OnHeaderFontColorChange);
            // 
            // headerBGColorComboBox
            // 
            this.headerBGColorComboBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(138)))), ((int)(((byte)(138)))), ((int)(((byte)(138)))));
            this.headerBGColorComboBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.headerBGColorComboBox.Location = new System.Drawing.Point(6, 88);
            this.headerBGColorComboBox.Margin = new System.Windows.Forms.Padding(3, 17, 3, 17);
            this.headerBGColorComboBox.Name = "headerBGColorComboBox";
            this.headerBGColorComboBox.SelectColor = System.Drawing.Color.FromArgb(((int)(((byte)(138)))), ((int)(((byte)(138)))), ((int)(((byte)(138)))));
            this.headerBGColorComboBox.Size = new System.Drawing.Size(58, 23);
            this.headerBGColorComboBox.TabIndex = 66;
            this.toolTip1.SetToolTip(this.headerBGColorComboBox, "bgColor");
            this.headerBGColorComboBox.Click += new System.EventHandler(this.OnHeaderBGColorChange);
            // 
            // headerWHNumericUpDown
            // 
            this.headerWHNumericUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.headerWHNumericUpDown.Location = new System.Drawing.Point(298, 41);
            this.headerWHNumericUpDown.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.headerWHNumericUpDown.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.headerWHNumericUpDown.Minimum = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.headerWHNumericUpDown.Name = "headerWHNumericUpDown";
            this.headerWHNumericUpDown.Size = new System.Drawing.Size(80, 23);
            this.headerWHNumericUpDown.TabIndex = 45;
            this.headerWHNumericUpDown.Value = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.headerWHNumericUpDown.ValueChanged += new System.EventHandler(this.OnCellSizeChange);
            // 
            // headerSizeLabel
            // 
            this.headerSizeLabel.AutoSize = true;
            this.headerSizeLabel.Location = new System.Drawing.Point(295, 21);
            this.headerSizeLabel.Name = "headerSizeLabel";
            this.headerSizeLabel.Size = new System.Drawing.Size(46, 17);
            this.headerSizeLabel.TabIndex = 7;
            this.headerSizeLabel.Text = "Height";
            // 
            // comboBoxHeaderFontName
            // 
            this.comboBoxHeaderFontName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxHeaderFontName.Enabled = false;
            this.comboBoxHeaderFontName.FormattingEnabled = true;
            this.comboBoxHeaderFontName.Location = new System.Drawing.Point(6, 40);
            this.comboBoxHeaderFontName.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.comboBoxHeaderFontName.Name = "comboBoxHeaderFontName";
            this.comboBoxHeaderFontName.Size = new System.Drawing.Size(79, 25);
            this.comboBoxHeaderFontName.TabIndex = 46;
            this.comboBoxHeaderFontName.SelectedIndexChanged += new System.EventHandler(this.OnFontSelectChange);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(2, 21);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(33, 17);
            this.label18.TabIndex = 54;
            this.label18.Text = "Font";
            // 
            // numUpDownHeaderFontSize
            // 
            this.numUpDownHeaderFontSize.Location = new System.Drawing.Point(88, 41);
            this.numUpDownHeaderFontSize.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.numUpDownHeaderFontSize.Minimum = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.numUpDownHeaderFontSize.Name = "numUpDownHeaderFontSize";
            this.numUpDownHeaderFontSize.Size = new System.Drawing.Size(48, 23);
            this.numUpDownHeaderFontSize.TabIndex = 47;
            this.numUpDownHeaderFontSize.Value = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.numUpDownHeaderFontSize.ValueChanged += new System.EventHandler(this.OnFontSizeChange);
            // 
            // btnHeaderAlignCenter
            // 
            this.btnHeaderAlignCenter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHeaderAlignCenter.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnHeaderAlignCenter.ForeColor = System.Drawing.SystemColors.Control;
            this.btnHeaderAlignCenter.Image = ((System.Drawing.Image)(resources.GetObject("btnHeaderAlignCenter.Image")));
            this.btnHeaderAlignCenter.Location = new System.Drawing.Point(246, 41);
            this.btnHeaderAlignCenter.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.btnHeaderAlignCenter.Name = "btnHeaderAlignCenter";
            this.btnHeaderAlignCenter.Size = new System.Drawing.Size(20, 25);
            this.btnHeaderAlignCenter.TabIndex = 52;
            this.btnHeaderAlignCenter.UseVisualStyleBackColor = true;
            this.btnHeaderAlignCenter.Click += new System.EventHandler(this.OnHeaderAlignCenter);
            // 
            // btnHeaderAlignRight
            // 
            this.btnHeaderAlignRight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHeaderAlignRight.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnHeaderAlignRight.ForeColor = System.Drawing.SystemColors.Control;
            this.btnHeaderAlignRight.Image = ((System.Drawing.Image)(resources.GetObject("btnHeaderAlignRight.Image")));
            this.btnHeaderAlignRight.Location = new System.Drawing.Point(272, 41);
            this.btnHeaderAlignRight.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.btnHeaderAlignRight.Name = "btnHeaderAlignRight";
            this.btnHeaderAlignRight.Size = new System.Drawing.Size(20, 25);
            this.btnHeaderAlignRight.TabIndex = 53;
            this.btnHeaderAlignRight.UseVisualStyleBackColor = true;
            this.btnHeaderAlignRight.Click += new System.EventHandler(this.OnHeaderAlignRight);
            // 
            // btnHeaderAlignLeft
            // 
            this.btnHeaderAlignLeft.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHeaderAlignLeft.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnHeaderAlignLeft.ForeColor = System.Drawing.SystemColors.Control;
            this.btnHeaderAlignLeft.Image = ((System.Drawing.Image)(resources.GetObject("btnHeaderAlignLeft.Image")));
            this.btnHeaderAlignLeft.Location = new System.Drawing.Point(220, 41);
            this.btnHeaderAlignLeft.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.btnHeaderAlignLeft.Name = "btnHeaderAlignLeft";
            this.btnHeaderAlignLeft.Size = new System.Drawing.Size(20, 25);
            this.btnHeaderAlignLeft.TabIndex = 51;
            this.btnHeaderAlignLeft.UseVisualStyleBackColor = true;
            this.btnHeaderAlignLeft.Click += new System.EventHandler(this.OnHeaderAlignLeft);
            // 
            // btnHeaderItalic
            // 
            this.btnHeaderItalic.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHeaderItalic.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnHeaderItalic.ForeColor = System.Drawing.SystemColors.Control;
            this.btnHeaderItalic.Image = ((System.Drawing.Image)(resources.GetObject("btnHeaderItalic.Image")));
            this.btnHeaderItalic.Location = new System.Drawing.Point(168, 41);
            this.btnHeaderItalic.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.btnHeaderItalic.Name = "btnHeaderItalic";
            this.btnHeaderItalic.Size = new System.Drawing.Size(20, 25);
            this.btnHeaderItalic.TabIndex = 49;
            this.btnHeaderItalic.UseVisualStyleBackColor = true;
            this.btnHeaderItalic.Click += new System.EventHandler(this.OnHeaderItalic);
            // 
            // btnHeaderBold
            // 
            this.btnHeaderBold.BackColor = System.Drawing.SystemColors.Control;
            this.btnHeaderBold.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btnHeaderBold.FlatAppearance.BorderSize = 0;
            this.btnHeaderBold.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHeaderBold.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnHeaderBold.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnHeaderBold.Image = ((System.Drawing.Image)(resources.GetObject("btnHeaderBold.Image")));
            this.btnHeaderBold.Location = new System.Drawing.Point(145, 41);
            this.btnHeaderBold.Margin = new System.Windows.Forms.Padding(0);
            this.btnHeaderBold.Name = "btnHeaderBold";
            this.btnHeaderBold.Size = new System.Drawing.Size(20, 25);
            this.btnHeaderBold.TabIndex = 48;
            this.btnHeaderBold.UseVisualStyleBackColor = true;
            this.btnHeaderBold.Click += new System.EventHandler(this.OnHeaderBold);
            // 
            // btnHeaderUnderLine
            // 
            this.btnHeaderUnderLine.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHeaderUnderLine.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnHeaderUnderLine.ForeColor = System.Drawing.SystemColors.Control;
            this.btnHeaderUnderLine.Image = ((System.Drawing.Image)(resources.GetObject("btnHeaderUnderLine.Image")));
            this.btnHeaderUnderLine.Location = new System.Drawing.Point(194, 41);
            this.btnHeaderUnderLine.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.btnHeaderUnderLine.Name = "btnHeaderUnderLine";
            this.btnHeaderUnderLine.Size = new System.Drawing.Size(20, 25);
            this.btnHeaderUnderLine.TabIndex = 50;
            this.btnHeaderUnderLine.UseVisualStyleBackColor = true;
            this.btnHeaderUnderLine.Click += new System.EventHandler(this.OnHeaderUnderline);
            // 
            // headerAutoLineCheckBox
            // 
            this.headerAutoLineCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.headerAutoLineCheckBox.Location = new System.Drawing.Point(172, 84);
            this.headerAutoLineCheckBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.headerAutoLineCheckBox.Name = "headerAutoLineCheckBox";
            this.headerAutoLineCheckBox.Size = new System.Drawing.Size(206, 29);
            this.headerAutoLineCheckBox.TabIndex = 57;
            this.headerAutoLineCheckBox.Text = "Wrap Line automatically";
            this.headerAutoLineCheckBox.UseVisualStyleBackColor = true;
            this.headerAutoLineCheckBox.CheckedChanged += new System.EventHandler(this.OnHeaderLineAutoCheckChange);
            // 
            // displayColumnNumericUpDown
            // 
            this.displayColumnNumericUpDown.Location = new System.Drawing.Point(450, 100);
            this.displayColumnNumericUpDown.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.displayColumnNumericUpDown.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.displayColumnNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.displayColumnNumericUpDown.Name = "displayColumnNumericUpDown";
            this.displayColumnNumericUpDown.Size = new System.Drawing.Size(58, 21);
            this.displayColumnNumericUpDown.TabIndex = 47;
            this.displayColumnNumericUpDown.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.displayColumnNumericUpDown.ValueChanged += new System.EventHandler(this.OnRowCountChange);
            // 
            // groupBox8
            // 
            this.groupBox8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox8.Controls.Add(this.colorBoxBGOddLinesColor);
            this.groupBox8.Controls.Add(this.colorBoxBGEvenLinesColor);
            this.groupBox8.Controls.Add(this.label8);
            this.groupBox8.Controls.Add(this.label9);
            this.groupBox8.Location = new System.Drawing.Point(320, 412);
            this.groupBox8.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox8.Size = new System.Drawing.Size(384, 67);
            this.groupBox8.TabIndex = 34;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Background";
            // 
            // colorBoxBGOddLinesColor
            // 
            this.colorBoxBGOddLinesColor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(138)))), ((int)(((byte)(138)))), ((int)(((byte)(138)))));
            this.colorBoxBGOddLinesColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorBoxBGOddLinesColor.Location = new System.Drawing.Point(6, 38);
            this.colorBoxBGOddLinesColor.Margin = new System.Windows.Forms.Padding(3, 28, 3, 28);
            this.colorBoxBGOddLinesColor.Name = "colorBoxBGOddLinesColor";
            this.colorBoxBGOddLinesColor.SelectColor = System.Drawing.Color.FromArgb(((int)(((byte)(138)))), ((int)(((byte)(138)))), ((int)(((byte)(138)))));
            this.colorBoxBGOddLinesColor.Size = new System.Drawing.Size(58, 24);
            this.colorBoxBGOddLinesColor.TabIndex = 70;
            this.colorBoxBGOddLinesColor.Click += new System.EventHandler(this.OnBGLinesColorChange);
            // 
            // colorBoxBGEvenLinesColor
            // 
            this.colorBoxBGEvenLinesColor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(120)))), ((int)(((byte)(123)))));
            this.colorBoxBGEvenLinesColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorBoxBGEvenLinesColor.Location = new System.Drawing.Point(88, 38);
            this.colorBoxBGEvenLinesColor.Margin = new System.Windows.Forms.Padding(3, 28, 3, 28);
            this.colorBoxBGEvenLinesColor.Name = "colorBoxBGEvenLinesColor";
            this.colorBoxBGEvenLinesColor.SelectColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(120)))), ((int)(((byte)(123)))));
            this.colorBoxBGEvenLinesColor.Size = new System.Drawing.Size(58, 24);
            this.colorBoxBGEvenLinesColor.TabIndex = 69;
            this.colorBoxBGEvenLinesColor.Click += new System.EventHandler(this.OnBGLinesColorChange);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(2, 18);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(58, 16);
            this.label8.TabIndex = 35;
            this.label8.Text = "Odd lines";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(84, 18);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(60, 16);
            this.label9.TabIndex = 37;
            this.label9.Text = "Even lines";
            // 
            // groupBox9
            // 
            this.groupBox9.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox9.Controls.Add(this.colorBoxTextEvenLinesColor);
            this.groupBox9.Controls.Add(this.comboBoxFontName);
            this.groupBox9.Controls.Add(this.checkBoxLineAuto);
            this.groupBox9.Controls.Add(this.colorBoxTextOddLinesColor);
            this.groupBox9.Controls.Add(this.label5);
            this.groupBox9.Controls.Add(this.btnItalic);
            this.groupBox9.Controls.Add(this.btnUnderLine);
            this.groupBox9.Controls.Add(this.numUpDownFontSize);
            this.groupBox9.Controls.Add(this.btnAlignRight);
            this.groupBox9.Controls.Add(this.btnAlignCenter);
            this.groupBox9.Controls.Add(this.btnAlignLeft);
            this.groupBox9.Controls.Add(this.btnBold);
            this.groupBox9.Controls.Add(this.label7);
            this.groupBox9.Location = new System.Drawing.Point(320, 186);
            this.groupBox9.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox9.Size = new System.Drawing.Size(384, 95);
            this.groupBox9.TabIndex = 24;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Font";
            // 
            // colorBoxTextEvenLinesColor
            // 
            this.colorBoxTextEvenLinesColor.BackColor = System.Drawing.Color.Lime;
            this.colorBoxTextEvenLinesColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorBoxTextEvenLinesColor.Location = new System.Drawing.Point(88, 65);
            this.colorBoxTextEvenLinesColor.Margin = new System.Windows.Forms.Padding(3, 28, 3, 28);
            this.colorBoxTextEvenLinesColor.Name = "colorBoxTextEvenLinesColor";
            this.colorBoxTextEvenLinesColor.SelectColor = System.Drawing.Color.Lime;
            this.colorBoxTextEvenLinesColor.Size = new System.Drawing.Size(58, 24);
            this.colorBoxTextEvenLinesColor.TabIndex = 69;
            this.colorBoxTextEvenLinesColor.Click += new System.EventHandler(this.OnTextLinesColorChange);
            // 
            // comboBoxFontName
            // 
            this.comboBoxFontName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFontName.FormattingEnabled = true;
            this.comboBoxFontName.Location = new System.Drawing.Point(6, 19);
            this.comboBoxFontName.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.comboBoxFontName.Name = "comboBoxFontName";
            this.comboBoxFontName.Size = new System.Drawing.Size(79, 24);
            this.comboBoxFontName.TabIndex = 25;
            this.comboBoxFontName.SelectedIndexChanged += new System.EventHandler(this.OnFontSelectChange);
            // 
            // checkBoxLineAuto
            // 
            this.checkBoxLineAuto.Location = new System.Drawing.Point(172, 59);
            this.checkBoxLineAuto.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkBoxLineAuto.Name = "checkBoxLineAuto";
            this.checkBoxLineAuto.Size = new System.Drawing.Size(144, 34);
            this.checkBoxLineAuto.TabIndex = 23;
            this.checkBoxLineAuto.Text = "Wrap Line automatically";
            this.checkBoxLineAuto.UseVisualStyleBackColor = true;
            this.checkBoxLineAuto.CheckedChanged += new System.EventHandler(this.OnLineAutoCheckChange);
            // 
            // colorBoxTextOddLinesColor
            // 
            this.colorBoxTextOddLinesColor.BackColor = System.Drawing.Color.Red;
            this.colorBoxTextOddLinesColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorBoxTextOddLinesColor.Location = new System.Drawing.Point(6, 65);
            this.colorBoxTextOddLinesColor.Margin = new System.Windows.Forms.Padding(3, 28, 3, 28);
            this.colorBoxTextOddLinesColor.Name = "colorBoxTextOddLinesColor";
            this.colorBoxTextOddLinesColor.SelectColor = System.Drawing.Color.Red;
            this.colorBoxTextOddLinesColor.Size = new System.Drawing.Size(58, 24);
            this.colorBoxTextOddLinesColor.TabIndex = 68;
            this.colorBoxTextOddLinesColor.Click += new System.EventHandler(this.OnTextLinesColorChange);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 45);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(58, 16);
            this.label5.TabIndex = 41;
            this.label5.Text = "Odd lines";
            // 
            // btnItalic
            // 
            this.btnItalic.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnItalic.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnItalic.ForeColor = System.Drawing.SystemColors.Control;
            this.btnItalic.Image = ((System.Drawing.Image)(resources.GetObject("btnItalic.Image")));
            this.btnItalic.Location = new System.Drawing.Point(168, 18);
            this.btnItalic.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.btnItalic.Name = "btnItalic";
            this.btnItalic.Size = new System.Drawing.Size(20, 27);
            this.btnItalic.TabIndex = 28;
            this.btnItalic.UseVisualStyleBackColor = true;
            this.btnItalic.Click += new System.EventHandler(this.OnItalic);
            // 
            // btnUnderLine
            // 
            this.btnUnderLine.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUnderLine.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnUnderLine.ForeColor = System.Drawing.SystemColors.Control;
            this.btnUnderLine.Image = ((System.Drawing.Image)(resources.GetObject("btnUnderLine.Image")));
            this.btnUnderLine.Location = new System.Drawing.Point(194, 18);
            this.btnUnderLine.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.btnUnderLine.Name = "btnUnderLine";
            this.btnUnderLine.Size = new System.Drawing.Size(20, 27);
            this.btnUnderLine.TabIndex = 29;
            this.btnUnderLine.UseVisualStyleBackColor = true;
            this.btnUnderLine.Click += new System.EventHandler(this.OnUnderline);
            // 
            // numUpDownFontSize
            // 
            this.numUpDownFontSize.Location = new System.Drawing.Point(88, 21);
            this.numUpDownFontSize.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.numUpDownFontSize.Minimum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numUpDownFontSize.Name = "numUpDownFontSize";
            this.numUpDownFontSize.Size = new System.Drawing.Size(48, 21);
            this.numUpDownFontSize.TabIndex = 26;
            this.numUpDownFontSize.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numUpDownFontSize.ValueChanged += new System.EventHandler(this.OnFontSizeChange);
            // 
            // btnAlignRight
            // 
            this.btnAlignRight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAlignRight.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAlignRight.ForeColor = System.Drawing.SystemColors.Control;
            this.btnAlignRight.Image = ((System.Drawing.Image)(resources.GetObject("btnAlignRight.Image")));
            this.btnAlignRight.Location = new System.Drawing.Point(272, 18);
            this.btnAlignRight.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.btnAlignRight.Name = "btnAlignRight";
            this.btnAlignRight.Size = new System.Drawing.Size(20, 27);
            this.btnAlignRight.TabIndex = 32;
            this.btnAlignRight.UseVisualStyleBackColor = true;
            this.btnAlignRight.Click += new System.EventHandler(this.OnAlignRight);
            // 
            // btnAlignCenter
            // 
            this.btnAlignCenter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAlignCenter.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAlignCenter.ForeColor = System.Drawing.SystemColors.Control;
            this.btnAlignCenter.Image = ((System.Drawing.Image)(resources.GetObject("btnAlignCenter.Image")));
            this.btnAlignCenter.Location = new System.Drawing.Point(246, 18);
            this.btnAlignCenter.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.btnAlignCenter.Name = "btnAlignCenter";
            this.btnAlignCenter.Size = new System.Drawing.Size(20, 27);
            this.btnAlignCenter.TabIndex = 31;
            this.btnAlignCenter.UseVisualStyleBackColor = true;
            this.btnAlignCenter.Click += new System.EventHandler(this.OnAlignCenter);
            // 
            // btnAlignLeft
            // 
            this.btnAlignLeft.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAlignLeft.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAlignLeft.ForeColor = System.Drawing.SystemColors.Control;
            this.btnAlignLeft.Image = ((System.Drawing.Image)(resources.GetObject("btnAlignLeft.Image")));
            this.btnAlignLeft.Location = new System.Drawing.Point(220, 18);
            this.btnAlignLeft.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.btnAlignLeft.Name = "btnAlignLeft";
            this.btnAlignLeft.Size = new System.Drawing.Size(20, 27);
            this.btnAlignLeft.TabIndex = 30;
            this.btnAlignLeft.UseVisualStyleBackColor = true;
            this.btnAlignLeft.Click += new System.EventHandler(this.OnAlignLeft);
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
            this.btnBold.Location = new System.Drawing.Point(145, 18);
            this.btnBold.Margin = new System.Windows.Forms.Padding(0);
            this.btnBold.Name = "btnBold";
            this.btnBold.Size = new System.Drawing.Size(20, 27);
            this.btnBold.TabIndex = 27;
            this.btnBold.UseVisualStyleBackColor = true;
            this.btnBold.Click += new System.EventHandler(this.OnBold);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(84, 45);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(60, 16);
            this.label7.TabIndex = 43;
            this.label7.Text = "Even lines";
            // 
            // pageStyleGroupBox
            // 
            this.pageStyleGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pageStyleGroupBox.Controls.Add(this.pageOCheckBox);
            this.pageStyleGroupBox.Controls.Add(this.pageVCheckBox);
            this.pageStyleGroupBox.Controls.Add(this.pageHCheckBox);
            this.pageStyleGroupBox.Location = new System.Drawing.Point(3, 132);
            this.pageStyleGroupBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pageStyleGroupBox.Name = "pageStyleGroupBox";
            this.pageStyleGroupBox.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pageStyleGroupBox.Size = new System.Drawing.Size(701, 49);
            this.pageStyleGroupBox.TabIndex = 14;
            this.pageStyleGroupBox.TabStop = false;
            this.pageStyleGroupBox.Text = "Page style";
            // 
            // pageOCheckBox
            // 
            this.pageOCheckBox.AutoSize = true;
            this.pageOCheckBox.Location = new System.Drawing.Point(270, 22);
            this.pageOCheckBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pageOCheckBox.Name = "pageOCheckBox";
            this.pageOCheckBox.Size = new System.Drawing.Size(262, 20);
            this.pageOCheckBox.TabIndex = 46;
            this.pageOCheckBox.Text = "Page order (first horizontal and then vertical)";
            this.pageOCheckBox.UseVisualStyleBackColor = true;
            this.pageOCheckBox.CheckedChanged += new System.EventHandler(this.OnPageStyleChange);
            // 
            // pageVCheckBox
            // 
            this.pageVCheckBox.AutoSize = true;
            this.pageVCheckBox.Location = new System.Drawing.Point(150, 22);
            this.pageVCheckBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pageVCheckBox.Name = "pageVCheckBox";
            this.pageVCheckBox.Size = new System.Drawing.Size(94, 20);
            this.pageVCheckBox.TabIndex = 45;
            this.pageVCheckBox.Text = "Page vertical";
            this.pageVCheckBox.UseVisualStyleBackColor = true;
            this.pageVCheckBox.CheckedChanged += new System.EventHandler(this.OnPageStyleChange);
            // 
            // pageHCheckBox
            // 
            this.pageHCheckBox.AutoSize = true;
            this.pageHCheckBox.Location = new System.Drawing.Point(6, 22);
            this.pageHCheckBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pageHCheckBox.Name = "pageHCheckBox";
            this.pageHCheckBox.Size = new System.Drawing.Size(109, 20);
            this.pageHCheckBox.TabIndex = 44;
            this.pageHCheckBox.Text = "Page horizontal";
            this.pageHCheckBox.UseVisualStyleBackColor = true;
            this.pageHCheckBox.CheckedChanged += new System.EventHandler(this.OnPageStyleChange);
            // 
            // sqlGroupBox
            // 
            this.sqlGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.sqlGroupBox.Controls.Add(this.showAllCheckBox);
            this.sqlGroupBox.Controls.Add(this.sqlComboBox);
            this.sqlGroupBox.Location = new System.Drawing.Point(3, 4);
            this.sqlGroupBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.sqlGroupBox.Name = "sqlGroupBox";
            this.sqlGroupBox.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.sqlGroupBox.Size = new System.Drawing.Size(701, 52);
            this.sqlGroupBox.TabIndex = 1;
            this.sqlGroupBox.TabStop = false;
            this.sqlGroupBox.Text = "SQL";
            // 
            // showAllCheckBox
            // 
            this.showAllCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.showAllCheckBox.AutoSize = true;
            this.showAllCheckBox.Location = new System.Drawing.Point(680, 25);
            this.showAllCheckBox.Name = "showAllCheckBox";
            this.showAllCheckBox.Size = new System.Drawing.Size(15, 14);
            this.showAllCheckBox.TabIndex = 46;
            this.toolTip1.SetToolTip(this.showAllCheckBox, "Show all databases");
            this.showAllCheckBox.UseVisualStyleBackColor = true;
            this.showAllCheckBox.CheckedChanged += new System.EventHandler(this.OnShowAllDatabase);
            // 
            // sqlComboBox
            // 
            this.sqlComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sqlComboBox.FormattingEnabled = true;
            this.sqlComboBox.Location = new System.Drawing.Point(6, 21);
            this.sqlComboBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.sqlComboBox.Name = "sqlComboBox";
            this.sqlComboBox.Size = new System.Drawing.Size(665, 24);
            this.sqlComboBox.TabIndex = 2;
            this.sqlComboBox.SelectedIndexChanged += new System.EventHandler(this.OnSqlSelectChange);
            // 
            // backgroundGroupBox
            // 
            this.backgroundGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.backgroundGroupBox.Controls.Add(this.bgFileTextBox);
            this.backgroundGroupBox.Controls.Add(this.bgFileBtn);
            this.backgroundGroupBox.Location = new System.Drawing.Point(328, 132);
            this.backgroundGroupBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.backgroundGroupBox.Name = "backgroundGroupBox";
            this.backgroundGroupBox.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.backgroundGroupBox.Size = new System.Drawing.Size(345, 49);
            this.backgroundGroupBox.TabIndex = 13;
            this.backgroundGroupBox.TabStop = false;
            this.backgroundGroupBox.Text = "Background";
            this.backgroundGroupBox.Visible = false;
            // 
            // bgFileTextBox
            // 
            this.bgFileTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.bgFileTextBox.Location = new System.Drawing.Point(6, 24);
            this.bgFileTextBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.bgFileTextBox.Name = "bgFileTextBox";
            this.bgFileTextBox.Size = new System.Drawing.Size(302, 21);
            this.bgFileTextBox.TabIndex = 15;
            // 
            // bgFileBtn
            // 
            this.bgFileBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bgFileBtn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bgFileBtn.Location = new System.Drawing.Point(314, 15);
            this.bgFileBtn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.bgFileBtn.Name = "bgFileBtn";
            this.bgFileBtn.Size = new System.Drawing.Size(48, 33);
            this.bgFileBtn.TabIndex = 16;
            this.bgFileBtn.Text = "...";
            this.toolTip1.SetToolTip(this.bgFileBtn, "Open");
            this.bgFileBtn.UseVisualStyleBackColor = true;
            this.bgFileBtn.Click += new System.EventHandler(this.OnSelectBGFile);
            // 
            // gridGroupBox
            // 
            this.gridGroupBox.Controls.Add(this.colorBoxLineColor);
            this.gridGroupBox.Controls.Add(this.rowToColumnChangeCheckBox);
            this.gridGroupBox.Controls.Add(this.label2);
            this.gridGroupBox.Controls.Add(this.displayLinesCheckBox);
            this.gridGroupBox.Controls.Add(this.displayLinesNumericUpDown);
            this.gridGroupBox.Controls.Add(this.numUpDownLineW);
            this.gridGroupBox.Controls.Add(this.label1);
            this.gridGroupBox.Location = new System.Drawing.Point(3, 60);
            this.gridGroupBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gridGroupBox.Name = "gridGroupBox";
            this.gridGroupBox.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gridGroupBox.Size = new System.Drawing.Size(441, 70);
            this.gridGroupBox.TabIndex = 4;
            this.gridGroupBox.TabStop = false;
            this.gridGroupBox.Text = "Grid";
            // 
            // colorBoxLineColor
            // 
            this.colorBoxLineColor.BackColor = System.Drawing.Color.Yellow;
            this.colorBoxLineColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorBoxLineColor.Location = new System.Drawing.Point(6, 39);
            this.colorBoxLineColor.Margin = new System.Windows.Forms.Padding(3, 13, 3, 13);
            this.colorBoxLineColor.Name = "colorBoxLineColor";
            this.colorBoxLineColor.SelectColor = System.Drawing.Color.Yellow;
            this.colorBoxLineColor.Size = new System.Drawing.Size(58, 24);
            this.colorBoxLineColor.TabIndex = 65;
            this.colorBoxLineColor.Click += new System.EventHandler(this.OnLineColorChange);
            // 
            // rowToColumnChangeCheckBox
            // 
            this.rowToColumnChangeCheckBox.Location = new System.Drawing.Point(321, 15);
            this.rowToColumnChangeCheckBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.rowToColumnChangeCheckBox.Name = "rowToColumnChangeCheckBox";
            this.rowToColumnChangeCheckBox.Size = new System.Drawing.Size(117, 49);
            this.rowToColumnChangeCheckBox.TabIndex = 41;
            this.rowToColumnChangeCheckBox.Text = "Row column exchange";
            this.rowToColumnChangeCheckBox.UseVisualStyleBackColor = true;
            this.rowToColumnChangeCheckBox.CheckedChanged += new System.EventHandler(this.OnColumnToRowCheckChange);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(36, 16);
            this.label2.TabIndex = 5;
            this.label2.Text = "Color";
            // 
            // displayLinesCheckBox
            // 
            this.displayLinesCheckBox.AutoSize = true;
            this.displayLinesCheckBox.Location = new System.Drawing.Point(197, 15);
            this.displayLinesCheckBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.displayLinesCheckBox.Name = "displayLinesCheckBox";
            this.displayLinesCheckBox.Size = new System.Drawing.Size(93, 20);
            this.displayLinesCheckBox.TabIndex = 11;
            this.displayLinesCheckBox.Text = "Query count";
            this.displayLinesCheckBox.UseVisualStyleBackColor = true;
            this.displayLinesCheckBox.CheckedChanged += new System.EventHandler(this.OnDisplayLinesCheckChange);
            // 
            // displayLinesNumericUpDown
            // 
            this.displayLinesNumericUpDown.Location = new System.Drawing.Point(216, 39);
            this.displayLinesNumericUpDown.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.displayLinesNumericUpDown.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.displayLinesNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.displayLinesNumericUpDown.Name = "displayLinesNumericUpDown";
            this.displayLinesNumericUpDown.Size = new System.Drawing.Size(68, 21);
            this.displayLinesNumericUpDown.TabIndex = 12;
            this.displayLinesNumericUpDown.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.displayLinesNumericUpDown.ValueChanged += new System.EventHandler(this.OnDisplayLinesChange);
            // 
            // numUpDownLineW
            // 
            this.numUpDownLineW.Location = new System.Drawing.Point(91, 39);
            this.numUpDownLineW.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.numUpDownLineW.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numUpDownLineW.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numUpDownLineW.Name = "numUpDownLineW";
            this.numUpDownLineW.Size = new System.Drawing.Size(58, 21);
            this.numUpDownLineW.TabIndex = 10;
            this.numUpDownLineW.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numUpDownLineW.ValueChanged += new System.EventHandler(this.OnLineWidthChange);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(87, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 16);
            this.label1.TabIndex = 9;
            this.label1.Text = "Line width";
            // 
            // columnWNumericUpDown
            // 
            this.columnWNumericUpDown.Location = new System.Drawing.Point(183, 84);
            this.columnWNumericUpDown.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.columnWNumericUpDown.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.columnWNumericUpDown.Minimum = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.columnWNumericUpDown.Name = "columnWNumericUpDown";
            this.columnWNumericUpDown.Size = new System.Drawing.Size(97, 21);
            this.columnWNumericUpDown.TabIndex = 43;
            this.columnWNumericUpDown.Value = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.columnWNumericUpDown.ValueChanged += new System.EventHandler(this.OnColumnWidthChange);
            // 
            // columnWidthLabel
            // 
            this.columnWidthLabel.AutoSize = true;
            this.columnWidthLabel.Location = new System.Drawing.Point(180, 62);
            this.columnWidthLabel.Name = "columnWidthLabel";
            this.columnWidthLabel.Size = new System.Drawing.Size(82, 16);
            this.columnWidthLabel.TabIndex = 42;
            this.columnWidthLabel.Text = "Column width";
            // 
            // aliasNameTextBox
            // 
            this.aliasNameTextBox.Location = new System.Drawing.Point(183, 33);
            this.aliasNameTextBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.aliasNameTextBox.Name = "aliasNameTextBox";
            this.aliasNameTextBox.Size = new System.Drawing.Size(120, 21);
            this.aliasNameTextBox.TabIndex = 22;
            this.aliasNameTextBox.Leave += new System.EventHandler(this.OnAilasNameChange);
            // 
            // columnCheckedListBox
            // 
            this.columnCheckedListBox.FormattingEnabled = true;
            this.columnCheckedListBox.HorizontalScrollbar = true;
            this.columnCheckedListBox.Location = new System.Drawing.Point(6, 19);
            this.columnCheckedListBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.columnCheckedListBox.Name = "columnCheckedListBox";
            this.columnCheckedListBox.Size = new System.Drawing.Size(172, 244);
            this.columnCheckedListBox.TabIndex = 18;
            this.columnCheckedListBox.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.OnColumnCheck);
            this.columnCheckedListBox.SelectedIndexChanged += new System.EventHandler(this.OnColumnSelectChange);
            // 
            // columnPropertyGroupBox
            // 
            this.columnPropertyGroupBox.Controls.Add(this.columnWEditCheckBox);
            this.columnPropertyGroupBox.Controls.Add(this.aliasLabel);
            this.columnPropertyGroupBox.Controls.Add(this.aliasNameTextBox);
            this.columnPropertyGroupBox.Controls.Add(this.columnWNumericUpDown);
            this.columnPropertyGroupBox.Controls.Add(this.columnWidthLabel);
            this.columnPropertyGroupBox.Controls.Add(this.btnDown);
            this.columnPropertyGroupBox.Controls.Add(this.btnUp);
            this.columnPropertyGroupBox.Controls.Add(this.columnCheckedListBox);
            this.columnPropertyGroupBox.Location = new System.Drawing.Point(3, 186);
            this.columnPropertyGroupBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.columnPropertyGroupBox.Name = "columnPropertyGroupBox";
            this.columnPropertyGroupBox.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.columnPropertyGroupBox.Size = new System.Drawing.Size(311, 293);
            this.columnPropertyGroupBox.TabIndex = 17;
            this.columnPropertyGroupBox.TabStop = false;
            this.columnPropertyGroupBox.Text = "Column properties";
            // 
            // columnWEditCheckBox
            // 
            this.columnWEditCheckBox.AutoSize = true;
            this.columnWEditCheckBox.Location = new System.Drawing.Point(285, 88);
            this.columnWEditCheckBox.Name = "columnWEditCheckBox";
            this.columnWEditCheckBox.Size = new System.Drawing.Size(15, 14);
            this.columnWEditCheckBox.TabIndex = 45;
            this.columnWEditCheckBox.UseVisualStyleBackColor = true;
            this.columnWEditCheckBox.CheckedChanged += new System.EventHandler(this.OnColumnWCheckBoxCheckedChanged);
            // 
            // aliasLabel
            // 
            this.aliasLabel.AutoSize = true;
            this.aliasLabel.Location = new System.Drawing.Point(180, 12);
            this.aliasLabel.Name = "aliasLabel";
            this.aliasLabel.Size = new System.Drawing.Size(33, 16);
            this.aliasLabel.TabIndex = 44;
            this.aliasLabel.Text = "Alias";
            // 
            // btnDown
            // 
            this.btnDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDown.Image = ((System.Drawing.Image)(resources.GetObject("btnDown.Image")));
            this.btnDown.Location = new System.Drawing.Point(144, 264);
            this.btnDown.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(32, 24);
            this.btnDown.TabIndex = 20;
            this.toolTip1.SetToolTip(this.btnDown, "Move down");
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.OnDown);
            // 
            // btnUp
            // 
            this.btnUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUp.Image = ((System.Drawing.Image)(resources.GetObject("btnUp.Image")));
            this.btnUp.Location = new System.Drawing.Point(106, 264);
            this.btnUp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(32, 24);
            this.btnUp.TabIndex = 19;
            this.toolTip1.SetToolTip(this.btnUp, "Move up");
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.OnUp);
            // 
            // DatabaseEditView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.sqlGroupBox);
            this.Controls.Add(this.displayColumnsLabel);
            this.Controls.Add(this.displayColumnNumericUpDown);
            this.Controls.Add(this.columnPropertyGroupBox);
            this.Controls.Add(this.headerDisplayCheckGroupBox);
            this.Controls.Add(this.pageStyleGroupBox);
            this.Controls.Add(this.gridGroupBox);
            this.Controls.Add(this.backgroundGroupBox);
            this.Controls.Add(this.groupBox8);
            this.Controls.Add(this.groupBox9);
            this.Font = new System.Drawing.Font("微软雅黑", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "DatabaseEditView";
            this.Size = new System.Drawing.Size(707, 483);
            this.headerDisplayCheckGroupBox.ResumeLayout(false);
            this.headerDisplayCheckGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.headerWHNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownHeaderFontSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.displayColumnNumericUpDown)).EndInit();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownFontSize)).EndInit();
            this.pageStyleGroupBox.ResumeLayout(false);
            this.pageStyleGroupBox.PerformLayout();
            this.sqlGroupBox.ResumeLayout(false);
            this.sqlGroupBox.PerformLayout();
            this.backgroundGroupBox.ResumeLayout(false);
            this.backgroundGroupBox.PerformLayout();
            this.gridGroupBox.ResumeLayout(false);
            this.gridGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.displayLinesNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownLineW)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnWNumericUpDown)).EndInit();
            this.columnPropertyGroupBox.ResumeLayout(false);
            this.columnPropertyGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
