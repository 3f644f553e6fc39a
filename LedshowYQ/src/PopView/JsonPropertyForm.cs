/*
 * Turns a comma-separated key list into one text-box line per key and back: Config fills the box,
 * the Enter and Cancel buttons close the form through their DialogResult, and the caller then
 * reads ConfigParam.
 */
namespace LedshowYQ.PopView
{
	using System;
	using System.Drawing;
	using System.Linq;
	using System.Windows.Forms;

	/// <summary>
	/// Edits the field keys of a network data area, one key a line. ConfigParam gives them back
	/// comma-separated, as field_key stores them; blank lines are dropped.
	/// </summary>
	public class JsonPropertyForm : Form
	{
		private TextBox fieldsTextBox;

		public JsonPropertyForm()
		{
			this.fieldsTextBox = new TextBox { Location = new Point(12, 12), Multiline = true, ScrollBars = ScrollBars.Vertical, Size = new Size(300, 160) };
			Button enterBtn = new Button { DialogResult = DialogResult.OK, Location = new Point(138, 182), Size = new Size(84, 33), Text = GobalData.allcatalog.GetString("Enter") };
			Button cancelBtn = new Button { DialogResult = DialogResult.Cancel, Location = new Point(228, 182), Size = new Size(84, 33), Text = GobalData.allcatalog.GetString("Cancel") };
			this.Controls.AddRange(new Control[] { this.fieldsTextBox, enterBtn, cancelBtn });
			// Escape closes the dialog with Cancel.
			this.CancelButton = cancelBtn;
			this.ClientSize = new Size(324, 227);
			this.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = GobalData.allcatalog.GetString("Param config");
		}

		public string ConfigParam
		{
			get
			{
				// Each line is trimmed and empty lines are dropped before joining, so the lines
				// "a", "" and " b " give "a,b"; an empty box gives an empty string.
				return string.Join(",", this.fieldsTextBox.Lines.Select(line => line.Trim()).Where(line => line.Length > 0));
			}
		}

		public void Config(string fieldKey)
		{
			// Null becomes an empty list, and RemoveEmptyEntries drops the empty piece in "a,,b";
			// spaces around keys stay until ConfigParam trims them.
			this.fieldsTextBox.Lines = (fieldKey ?? "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
		}
	}
}
