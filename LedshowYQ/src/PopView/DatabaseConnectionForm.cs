/*
 * Config must run before the form is shown. It may fill a new unit with table defaults, copies the
 * unit's fields into the controls, and stores the unit and the first-edit flag that the type
 * handler reads. The type handler disables the database name for sqlserver and, on a first edit,
 * puts in that type's default port. OnEnter copies every control back into the stored unit, marks
 * the program unsaved and closes with OK. Cancel closes without copying, but any defaults set in
 * Config stay on the unit.
 */
namespace LedshowYQ.PopView
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	using Alrerel.DBUtils;
	using Alrerel.Utils.Helper;
	using Alrerel.Xml;

	using log4net;

	using static Alrerel.DynamicallyPre.LedAreaInfo;

	/// <summary>
	/// Connection settings of one database unit: type, address, port, database, user, password and
	/// update interval. Connect and Save both write them into the unit; only Connect leaves
	/// IsConnect set, so the database view opens the connection afterwards.
	/// </summary>
	public class DatabaseConnectionForm : Form
	{
		private static readonly ILog logger = LogManager.GetLogger(typeof(DatabaseConnectionForm));

		private Label label1;
		private Label label2;
		private Label label3;
		private Label label4;
		private Label label5;
		private Label label7;
		private ComboBox dbTypeCmb;
		private TextBox dbIPTextBox;
		private TextBox userNameTextBox;
		private TextBox userPwdTextBox;
		private TextBox dbNameTextBox;
		private NumericUpDown numUpDownDBPort;
		private NumericUpDown numericUpDownUpdateTime;
		private CheckBox seePwdCheckBox;
		private CheckBox checkBoxUpdateTime;
		private Button btnEnter;
		private Button btnSave;
		private Button cancelBtn;

		private DatabaseUnitType dbUnitType;
		/// <summary>
		/// Only when this is true does choosing a database type overwrite the port with that type's
		/// default.
		/// </summary>
		private bool firstEdit;

		public DatabaseConnectionForm()
		{
			this.InitializeComponent();
			foreach (string item in GobalData.SupportDBTypes)
			{
				this.dbTypeCmb.Items.Add(item);
			}
		}

		public bool IsConnect { get; set; }

		/// <summary>
		/// Shows the unit's settings. A unit being added (not isEdit) gets the table defaults the
		/// panel gives a new unit; a first edit takes the default port of the type picked; an
		/// edited unit keeps its database type.
		/// </summary>
		public void Config(ref DatabaseUnitType dut, DBUtilsObj obj, AbstractUtils aUtils, DatabaseAreaData dbArea, bool firstEdit, bool isEdit)
		{
			// Any exception is logged and leaves the controls partly filled.
			try
			{
				if (!isEdit)
				{
					OnDefaultUnit(dut);
				}

				this.dbUnitType = dut;
				// Assigned before the combo box is touched below, because changing its selection
				// runs OnDbTypeSelectChange, which reads this flag.
				this.firstEdit = firstEdit;
				this.dbNameTextBox.Text = dut.db_name;
				this.dbIPTextBox.Text = dut.db_ip;
				// The spinner's minimum is 1, so an unset port of 0 shows as 1; a port above 65535
				// throws and is logged by the catch.
				this.numUpDownDBPort.Value = Math.Max(dut.db_port, 1);
				this.userNameTextBox.Text = dut.user_name;
				this.userPwdTextBox.Text = dut.user_pwd;
				if (string.IsNullOrEmpty(dut.database_type))
				{
					// With no type stored, this picks the second entry when there are at least
					// two, otherwise the last: three entries give index 1, one entry gives 0, none
					// gives -1. On a first edit, this selection change then replaces the port
					// loaded above with 1433 or 3306.
					this.dbTypeCmb.SelectedIndex = this.dbTypeCmb.Items.Count > 1 ? 1 : this.dbTypeCmb.Items.Count - 1;
				}
				else
				{
					this.dbTypeCmb.SelectedItem = dut.database_type;
				}

				this.dbTypeCmb.Enabled = !isEdit;
				// A time of 0 or less leaves the box unchecked and the spinner at its last value;
				// a positive time below 5 is outside the spinner's range and throws into the
				// catch.
				this.checkBoxUpdateTime.Checked = dut.update_time > 0;
				this.numericUpDownUpdateTime.Enabled = dut.update_time > 0;
				if (dut.update_time > 0)
				{
					this.numericUpDownUpdateTime.Value = dut.update_time;
				}
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("Config >> ERROR>{0:s}", ex.Message);
			}
		}

		/// <summary>
		/// The table defaults DatabaseView gives a unit it makes (font, colours, grid, header),
		/// for the fields its add button leaves unset.
		/// </summary>
		private static void OnDefaultUnit(DatabaseUnitType dut)
		{
			dut.row_to_column = "";
			dut.font_name = "宋体";
			dut.font_bold = 0;
			dut.font_italic = 0;
			dut.font_size = 12;
			dut.font_underline = 0;
			dut.lines_sizes = 1;
			dut.font_code = 1;
			dut.font_strikeout = 0;
			dut.font_noAntialias = 0;
			dut.bg_evenLines_color = "0xFF808080";
			dut.bg_oddLines_color = "0xFFC0C0C0";
			dut.text_oddLines_color = "0xFFFF0000";
			dut.text_evenLines_color = "0xFF00FF00";
			dut.align_horizontal = 0;
			dut.align_vertical = 1;
			dut.bg_file_image = "";
			// Each call gives the unit a fresh identifier from GlobalHelper.OnCreateGuid.
			dut.unique_identifier = GlobalHelper.OnCreateGuid();
			dut.clear_effects = 0;
			dut.clear_speed = 1;
			dut.head_type = "freeze_first_row";
			dut.cmd_data = "";
			dut.cmd_fieldname = "";
			dut.paint_table = 1;
			dut.line_width = 1;
			dut.linear = 0;
			dut.line_color = "0xFFFFD700";
			dut.auto_lf = "true";
			dut.row_count = 1;
			dut.column_count = 1;
			dut.display_data = "";
		}

		private void OnDbTypeSelectChange(object sender, EventArgs e)
		{
			// True only when the selected item equals the exact string sqlserver.
			bool sqlserver = "sqlserver".Equals(this.dbTypeCmb.SelectedItem);
			this.dbNameTextBox.Enabled = !sqlserver;
			if (this.firstEdit)
			{
				this.numUpDownDBPort.Value = sqlserver ? 1433 : 3306;
			}
		}

		private void OnEnter(object sender, EventArgs e)
		{
			this.dbUnitType.user_name = this.userNameTextBox.Text;
			this.dbUnitType.db_name = this.dbNameTextBox.Text;
			this.dbUnitType.user_pwd = this.userPwdTextBox.Text;
			this.dbUnitType.database_type = this.dbTypeCmb.SelectedItem.ToString();
			this.dbUnitType.db_port = (int)this.numUpDownDBPort.Value;
			this.dbUnitType.db_ip = this.dbIPTextBox.Text;
			// An unchecked box stores 0, which Config reads back as no timed update.
			this.dbUnitType.update_time = this.checkBoxUpdateTime.Checked ? (int)this.numericUpDownUpdateTime.Value : 0;
			// The Connect button, and the Enter key through AcceptButton, set this to true; only
			// Save sets it to false.
			this.IsConnect = sender != this.btnSave;
			GobalData.MainForm.programSaved = false;
			this.DialogResult = DialogResult.OK;
		}

		private void OnPwdCheckedChange(object sender, EventArgs e)
		{
			// Convert.ToChar(0) is the null character, which turns masking off and shows the
			// password.
			this.userPwdTextBox.PasswordChar = this.seePwdCheckBox.Checked ? Convert.ToChar(0) : '*';
		}

		private void OnUpdateTimeCheck(object sender, EventArgs e)
		{
			this.numericUpDownUpdateTime.Enabled = this.checkBoxUpdateTime.Checked;
		}

		private void InitializeComponent()
		{
			this.label7 = new Label { AutoSize = true, Location = new Point(12, 9), Name = "label7", Text = GobalData.allcatalog.GetString("Database type") };
			this.dbTypeCmb = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(12, 33), Name = "dbTypeCmb", Size = new Size(401, 28) };
			this.dbTypeCmb.SelectedIndexChanged += this.OnDbTypeSelectChange;
			this.label4 = new Label { AutoSize = true, Location = new Point(12, 65), Name = "label4", Text = GobalData.allcatalog.GetString("Database IP") };
			this.dbIPTextBox = new TextBox { Location = new Point(12, 89), Name = "dbIPTextBox", Size = new Size(401, 27) };
			this.label1 = new Label { AutoSize = true, Location = new Point(12, 120), Name = "label1", Text = GobalData.allcatalog.GetString("User name") };
			this.userNameTextBox = new TextBox { Location = new Point(12, 144), Name = "userNameTextBox", Size = new Size(162, 27) };
			this.label2 = new Label { AutoSize = true, Location = new Point(176, 120), Name = "label2", Text = GobalData.allcatalog.GetString("Password") };
			this.userPwdTextBox = new TextBox { Location = new Point(180, 144), Name = "userPwdTextBox", PasswordChar = '*', Size = new Size(210, 27) };
			this.seePwdCheckBox = new CheckBox { AutoSize = true, Location = new Point(395, 150), Name = "seePwdCheckBox", Size = new Size(18, 17) };
			this.seePwdCheckBox.CheckedChanged += this.OnPwdCheckedChange;
			this.label3 = new Label { AutoSize = true, Location = new Point(12, 175), Name = "label3", Text = GobalData.allcatalog.GetString("Database name") };
			this.dbNameTextBox = new TextBox { Location = new Point(12, 199), Name = "dbNameTextBox", Size = new Size(162, 27) };
			this.label5 = new Label { AutoSize = true, Location = new Point(176, 175), Name = "label5", Text = GobalData.allcatalog.GetString("Database port") };
			this.numUpDownDBPort = new NumericUpDown { Location = new Point(180, 200), Maximum = 65535, Minimum = 1, Name = "numUpDownDBPort", Size = new Size(78, 27), Value = 1433 };
			this.checkBoxUpdateTime = new CheckBox { AutoSize = true, Location = new Point(288, 174), Name = "checkBoxUpdateTime", Text = GobalData.allcatalog.GetString("Update interval(s)") };
			this.checkBoxUpdateTime.CheckedChanged += this.OnUpdateTimeCheck;
			this.numericUpDownUpdateTime = new NumericUpDown { Location = new Point(309, 200), Maximum = 9999, Minimum = 5, Name = "numericUpDownUpdateTime", Size = new Size(81, 27), Value = 5 };
			this.btnEnter = new Button { Location = new Point(145, 245), Name = "btnEnter", Size = new Size(84, 33), Text = GobalData.allcatalog.GetString("Connect") };
			this.btnEnter.Click += this.OnEnter;
			this.btnSave = new Button { Location = new Point(235, 245), Name = "btnSave", Size = new Size(84, 33), Text = GobalData.allcatalog.GetString("Save") };
			this.btnSave.Click += this.OnEnter;
			this.cancelBtn = new Button { DialogResult = DialogResult.Cancel, Location = new Point(325, 245), Name = "cancelBtn", Size = new Size(84, 33), Text = GobalData.allcatalog.GetString("Cancel") };
			this.SuspendLayout();
			this.Controls.AddRange(new Control[] { this.label7, this.dbTypeCmb, this.label4, this.dbIPTextBox, this.label1, this.userNameTextBox, this.label2, this.userPwdTextBox, this.seePwdCheckBox,
				this.label3, this.dbNameTextBox, this.label5, this.numUpDownDBPort, this.checkBoxUpdateTime, this.numericUpDownUpdateTime, this.btnEnter, this.btnSave, this.cancelBtn });
			this.AcceptButton = this.btnEnter;
			this.CancelButton = this.cancelBtn;
			this.ClientSize = new Size(421, 290);
			this.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DatabaseConnectionForm";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = GobalData.allcatalog.GetString("Database");
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
