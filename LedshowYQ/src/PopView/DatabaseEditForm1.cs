/*
 * Edits one database display unit in a dialog. Config hands the area, the unit and the database
 * helpers to the embedded DatabaseEditView. The Enter handler turns the checked columns into a
 * SELECT statement and records the column list. It then recomputes the unit's row and column
 * counts, its cell sizes and the area's width or height. If the new size exceeds the bounds of
 * sn.Obj, the size is clamped, a message is shown and the form stays open. Otherwise the counts
 * and display data are exposed through properties and DialogResult becomes OK. DBUtils and
 * AbstUtils must be set before Config, and Config must run before Enter.
 */
using System;
using System.Windows.Forms;
using Alrerel.DBUtils;
using Alrerel.DynamicallyPre;
using Alrerel.Xml;
using Model = LedshowYQ.Model;
using System.Linq;

namespace LedshowYQ.PopView
{
	/// <summary>
	/// Description of DatabaseEditForm.
	/// </summary>
	public class DatabaseEditForm1 : Form
	{
		/// <summary>
		/// Area settings whose w or h OnEnter overwrites with the recomputed size.
		/// </summary>
		Alrerel.Xml.DatabaseType dbType;

		/// <summary>
		/// Unit settings that OnEnter rewrites: SQL text, column list, counts and cell sizes.
		/// </summary>
		Alrerel.Xml.DatabaseUnitType dbUnitType;
		
		
		/// <summary>
		/// When false, the Cancel button leaves DialogResult unset. It is set false only after a
		/// failed size check, and a later successful Enter sets it true.
		/// </summary>
		bool canClose;
		private DatabaseEditView databaseEditView;
		private Button closeBtn;
		private Button enterBtn;
		private Model.ScreenNode screenNode;
		/// <summary>
		/// 当前节点 业务节点 传入两个相同值
		/// </summary>
		public Model.ScreenNode sn { get => screenNode; set => screenNode = value; }
		private DBUtilsObj dbUtils;
		/// <summary>
		/// 数据库工具类
		/// </summary>
		public DBUtilsObj DBUtils { get => dbUtils; set => dbUtils = value; }
		private AbstractUtils abstUtils;
		public AbstractUtils AbstUtils { get => abstUtils; set => abstUtils = value; }
		private string previewPic;
		/// <summary>
		/// 预览图片
		/// </summary>
		public string PreviewPic { get => previewPic; set => previewPic = value; }
		private int lineCountValue;
		/// <summary>
		/// 返回计算后的总行数
		/// </summary>
		public int lineCount { get => lineCountValue; private set => lineCountValue = value; }
		private int columnCountValue;
		/// <summary>
		/// 返回计算后的总列数
		/// </summary>
		public int columnCount { get => columnCountValue; private set => columnCountValue = value; }
		private string data;
		public string Data { get => data; private set => data = value; }

		/// <summary>
		/// Keeps the controls' original property values so Localizer.Revert can restore them before
		/// each Localize pass.
		/// </summary>
		private GNU.Gettext.WinForms.ObjectPropertiesStore store = new GNU.Gettext.WinForms.ObjectPropertiesStore();
		public DatabaseEditForm1()
		{
			InitializeComponent();

			// Localizes once under English, then again under the configured language. The '_' to
			// '-' replace turns a name such as "zh_CN" into the "zh-CN" form that CultureInfo
			// accepts.
			System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
			GNU.Gettext.WinForms.Localizer.Revert(this, store);
			GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);

			System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
			GNU.Gettext.WinForms.Localizer.Revert(this, store);
			GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);

		}
		/// <summary>
		/// Stores the area and unit for OnEnter and passes them, with DBUtils and AbstUtils as they
		/// are at this moment, to the view.
		/// </summary>
		public void Config(DatabaseType dt, DatabaseUnitType dbUnitNode, Alrerel.DynamicallyPre.LedAreaInfo.DatabaseAreaData dbArea, bool firstEdit, int potocol){
			dbUnitType = dbUnitNode;
			dbType = dt;

			
			databaseEditView.Config(dbType, dbUnitNode, DBUtils, AbstUtils, dbArea, firstEdit, potocol);
			canClose = true;

		}
		/// <summary>
		/// Doubles backticks so the name can sit inside a backtick-quoted MySQL identifier; null
		/// becomes empty.
		/// </summary>
		static string MySqlName(string name)
		{
			return (name ?? "").Replace("`", "``");
		}
		/// <summary>
		/// Doubles backslashes and single quotes for use inside a single-quoted MySQL string.
		/// </summary>
		static string MySqlLiteral(string value)
		{
			return (value ?? "").Replace("\\", "\\\\").Replace("'", "''");
		}
		/// <summary>
		/// Doubles ']' so the name can sit inside a bracket-quoted SQL Server identifier.
		/// </summary>
		static string SqlServerName(string name)
		{
			return (name ?? "").Replace("]", "]]");
		}
		static string SqlServerLiteral(string value)
		{
			return (value ?? "").Replace("'", "''");
		}
		void OnEnter(object sender, EventArgs e)
		{
			var width = 0;
			var height= 0;
			string selectedColunmString = "";
			// Rebuilt from scratch as "Name(Alias)," entries, one per checked column. For example,
			// columns id and name with aliases ID and Name give "id(ID),name(Name),".
			dbUnitType.column_name = "";
			foreach (var check_item in databaseEditView.columnCheckedListBox.CheckedItems)
			{
				var item = (DatabaseColumnInfo)check_item;
				// Only "mysql" and "sqlserver" add to the select list. For any other type the list
				// stays empty, so no SQL is built, but column_name is still filled.
				if (dbUnitType.database_type.Equals("mysql"))
				{
					selectedColunmString += "`" + MySqlName(item.Name) + "` AS '" + MySqlLiteral(item.AliaseName) + "',";
				}
				else if (dbUnitType.database_type.Equals("sqlserver"))
				{
					selectedColunmString += "[" + SqlServerName(item.Name) + "] AS '" + SqlServerLiteral(item.AliaseName) + "',";
				}
				dbUnitType.column_name += item.Name+"("+item.AliaseName+"),";
			}
			if (selectedColunmString.Length>0)
			{
				var table = (DatabaseColumnInfo)databaseEditView.sqlComboBox.SelectedItem;
				// The rows of the checked columns (or of the custom query) become the unit's display data.
				databaseEditView.OnSearchData(table);
				// Drops the trailing comma. For example, "`id` AS 'ID',`name` AS 'Name'," becomes
				// "`id` AS 'ID',`name` AS 'Name'".
				selectedColunmString = selectedColunmString.Substring(0, selectedColunmString.Length-1);
				// For a custom entry, Name holds the query text itself, which is used unchanged.
				if (table.IsCustom)
				{
					DBUtils.SQL = table.Name;
					dbUnitType.cmd_data = DBUtils.SQL;
				}
				else
				{
					if (dbUnitType.database_type.Equals("mysql"))
					{
						DBUtils.SQL = "select " + selectedColunmString + " from " + table.Name + " limit 0," + databaseEditView.displayLinesNumericUpDown.Value + ";";
						// The stored command limits rows only when the display-lines box is
						// checked. DBUtils.SQL always gets the limit.
						if (databaseEditView.displayLinesCheckBox.Checked)
						{
							dbUnitType.cmd_data = "select " + selectedColunmString + " from `" + MySqlName(table.Name) + "` limit 0," + databaseEditView.displayLinesNumericUpDown.Value + ";";

						}
						else
						{
							dbUnitType.cmd_data = "select " + selectedColunmString + " from `" + MySqlName(table.Name) + "`";
						}
					}
					else
					{
						// Uses "[db]..[table]", the default schema of the named database, with TOP
						// for the row limit.
						DBUtils.SQL = "select TOP " + databaseEditView.displayLinesNumericUpDown.Value + " " + selectedColunmString + " from [" + SqlServerName(table.DBName) + "]..[" + SqlServerName(table.Name) + "]";
						if (databaseEditView.displayLinesCheckBox.Checked)
						{
							dbUnitType.cmd_data = "select TOP " + databaseEditView.displayLinesNumericUpDown.Value + " " + selectedColunmString + " from [" + SqlServerName(table.DBName) + "]..[" + SqlServerName(table.Name) + "]";
						}
						else
						{
							dbUnitType.cmd_data = "select " + selectedColunmString + " from [" + SqlServerName(table.DBName) + "]..[" + SqlServerName(table.Name) + "]";
						}
					}

				}

				
			}
			string[] columnArray = new string[] { };
			if (!string.IsNullOrEmpty(dbUnitType.column_name))
			{
				// Splitting on ',' means a comma inside a column name or alias yields extra
				// entries and raises the counts below.
				columnArray = dbUnitType.column_name.Split(new char[]{','},StringSplitOptions.RemoveEmptyEntries);
				var m="";
				if(columnArray.Count()<databaseEditView.columnCheckedListBox.CheckedItems.Count){
					foreach (var check_item in databaseEditView.columnCheckedListBox.CheckedItems)
				{
					var item = (DatabaseColumnInfo)check_item;

					m+=item.Name+"("+item.AliaseName+"),";

				}
					columnArray = m.Split(new char[]{','},StringSplitOptions.RemoveEmptyEntries);
					dbUnitType.column_name=m;
				}
			}
			else
			{
				foreach (var check_item in databaseEditView.columnCheckedListBox.CheckedItems)
				{
					var item = (DatabaseColumnInfo)check_item;
					dbUnitType.column_name += item.Name+"("+item.AliaseName+"),";
					
				}
				if (!string.IsNullOrEmpty(dbUnitType.column_name)) {
					
				columnArray = dbUnitType.column_name.Split(new char[]{','},StringSplitOptions.RemoveEmptyEntries);
				}
			}
			//检查高
			if (FormPublicMethod.OnConvertStringToBool(dbUnitType.row_to_column))
			{

				//此部分计算高度
				dbUnitType.column_count = databaseEditView.headerDisplayCheckGroupBox.Checked ? (int) databaseEditView.displayColumnNumericUpDown.Value + 1 : (int)databaseEditView.displayColumnNumericUpDown.Value;
				width = dbType.w-(int)((dbUnitType.column_count+1)*databaseEditView.numUpDownLineW.Value);
				if (databaseEditView.headerDisplayCheckGroupBox.Checked)
				{
					dbUnitType.column_width = (int) ((width-databaseEditView.headerWHNumericUpDown.Value) / databaseEditView.displayColumnNumericUpDown.Value);
					
				}
				else
				{
					dbUnitType.column_width = (int) (width / databaseEditView.displayColumnNumericUpDown.Value);
				}
				if (columnArray.Count()>0) {
					dbUnitType.row_count = columnArray.Count();
				}else{
					//根据数据库高度确定行数
					dbUnitType.row_count = dbType.h/dbUnitType.row_height;
				}
				// Sums the heights of displayed row overrides: edit_size 1 uses the row's own
				// height, anything else uses the unit's row height. Cell overrides add nothing.
				foreach (var op in dbUnitType.Items)
				{
					var item = (object)op;
					if (item is Alrerel.Xml.DbSpecifyCellType)
					{
						var obj = (Alrerel.Xml.DbSpecifyCellType)item;
						
					}
					else if (item is Alrerel.Xml.DbSpecifyRowType)
					{
						var obj = (Alrerel.Xml.DbSpecifyRowType)item;
						if (!FormPublicMethod.OnConvertStringToBool(obj.display))
						{
							continue;
						}
						if (obj.edit_size == 1)
						{
							height +=obj.row_height;
							
						}
						else
						{
							height +=dbUnitType.row_height;
						}
					}
				}
				// Adds one grid line above, below and between rows. For example, three displayed
				// rows of 20, row_count 3 and line width 1 give 60 + 4 = 64.
				dbType.h = height+(dbUnitType.row_count+1)*dbUnitType.line_width;
				// Values changed above stay changed. Returning without setting DialogResult keeps
				// the form open, and canClose false makes Cancel inert.
				if (dbType.h>sn.Obj.h) {
					dbType.h = sn.Obj.h;
					MessageBox.Show("H error");
					this.canClose = false;
					return;
					
				}
				
			}
			else
			{
				// Without column entries, one column is assumed.
				if (columnArray.Count()>0) {
					dbUnitType.column_count = columnArray.Count();
				}else{
					dbUnitType.column_count = 1;
				}
				dbUnitType.row_count = databaseEditView.headerDisplayCheckGroupBox.Checked ? (int) databaseEditView.displayColumnNumericUpDown.Value + 1 : (int)databaseEditView.displayColumnNumericUpDown.Value;
				// Mirrors the other branch with rows: the header adds a row, and the height left
				// after row_count+1 grid lines is split over the display count.
				height = dbType.h-(int)((dbUnitType.row_count+1)*databaseEditView.numUpDownLineW.Value);
				if (databaseEditView.headerDisplayCheckGroupBox.Checked)
				{
					dbUnitType.row_height = (int) ((height-databaseEditView.headerWHNumericUpDown.Value) / databaseEditView.displayColumnNumericUpDown.Value);
				}
				else
				{
					dbUnitType.row_height = (int) (height / databaseEditView.displayColumnNumericUpDown.Value);
				}

				// width starts at 0 here and sums the widths of displayed row overrides only.
				foreach (var op in dbUnitType.Items)
				{
					var item = (object)op;
					if (item is Alrerel.Xml.DbSpecifyCellType)
					{
						var obj = (Alrerel.Xml.DbSpecifyCellType)item;
						
					}

					else if (item is Alrerel.Xml.DbSpecifyRowType)
					{
						var obj = (Alrerel.Xml.DbSpecifyRowType)item;
						if (!FormPublicMethod.OnConvertStringToBool(obj.display))
						{
							continue;
						}
						if (obj.edit_size == 1)
						{
							width +=obj.column_width;
						}
						else
						{
							width +=dbUnitType.column_width;
						}
						
					}
				}
				// One grid line per column edge, so column_count+1 lines are added.
				dbType.w = width+(dbUnitType.column_count+1)*dbUnitType.line_width;
				if (dbType.w>sn.Obj.w) {
					MessageBox.Show("W error");
					dbType.w = sn.Obj.w;
					this.canClose = false;
					return;
					
				}
				
			}
			this.canClose = true;
			
			// A zero or negative size, e.g. when the space left after grid lines is too small,
			// falls back to 23.
			dbUnitType.column_width = dbUnitType.column_width<=0?23:dbUnitType.column_width;
			dbUnitType.row_height = dbUnitType.row_height<=0?23:dbUnitType.row_height;
			this.lineCount = dbUnitType.row_count;
			this.columnCount = dbUnitType.column_count;
			this.Data = dbUnitType.display_data;
			// Marks the open program as having unsaved changes.
			GobalData.MainForm.programSaved = false;
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			
		}
		/// <summary>
		/// Closes with Cancel only while canClose is true.
		/// </summary>
		void OnClose(object sender, EventArgs e)
		{
			if (this.canClose)
			{
				this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			}

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Wires the Enter button to OnEnter and the Cancel button to OnClose. The view fills the
		/// form above the two buttons.
		/// </summary>
		void InitializeComponent()
		{
			this.closeBtn = new System.Windows.Forms.Button();
			this.enterBtn = new System.Windows.Forms.Button();
			this.databaseEditView = new LedshowYQ.PopView.DatabaseEditView();
			this.SuspendLayout();
			// 
			// closeBtn
			// 
			this.closeBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.closeBtn.Location = new System.Drawing.Point(703, 513);
			this.closeBtn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.closeBtn.Name = "closeBtn";
			this.closeBtn.Size = new System.Drawing.Size(84, 40);
			this.closeBtn.TabIndex = 86;
			this.closeBtn.Text = "Cancel";
			this.closeBtn.UseVisualStyleBackColor = true;
			this.closeBtn.Click += new System.EventHandler(this.OnClose);
			// 
			// enterBtn
			// 
			this.enterBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.enterBtn.Location = new System.Drawing.Point(613, 513);
			this.enterBtn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.enterBtn.Name = "enterBtn";
			this.enterBtn.Size = new System.Drawing.Size(84, 40);
			this.enterBtn.TabIndex = 85;
			this.enterBtn.Text = "Enter";
			this.enterBtn.UseVisualStyleBackColor = true;
			this.enterBtn.Click += new System.EventHandler(this.OnEnter);
			// 
			// databaseEditView
			// 
			this.databaseEditView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.databaseEditView.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.databaseEditView.Location = new System.Drawing.Point(5, 1);
			this.databaseEditView.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
			this.databaseEditView.Name = "databaseEditView";
			this.databaseEditView.Size = new System.Drawing.Size(791, 513);
			this.databaseEditView.TabIndex = 0;
			// 
			// DatabaseEditForm1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(799, 566);
			this.Controls.Add(this.closeBtn);
			this.Controls.Add(this.enterBtn);
			this.Controls.Add(this.databaseEditView);
			this.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DatabaseEditForm1";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "DatabaseEditForm";
			this.ResumeLayout(false);

		}
	}
}
