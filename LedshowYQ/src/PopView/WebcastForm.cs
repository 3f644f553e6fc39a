/*
 * Builds its rows in code above the Enter and Cancel buttons: each AddTextRow call places the row
 * at the buttons' current top, then moves the buttons down and grows the form, so subclasses add
 * rows in their constructors after the base rows. The form stays open on bad input because only
 * OnEnter sets the OK result.
 */
namespace LedshowYQ.PopView
{
	using System;
	using System.Drawing;
	using System.Linq;
	using System.Windows.Forms;

	/// <summary>
	/// Asks for the name and address of a network stream. Enter refuses an empty name, and an
	/// address that starts with none of the schemes the program supports (Support.Webcast.Url).
	/// </summary>
	public class WebcastForm : Form
	{
		private TextBox nameTextBox;
		private TextBox urlTextBox;
		private Button enterBtn;
		private Button cancelBtn;

		public WebcastForm()
		{
			this.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = GobalData.allcatalog.GetString("Webcast");
			this.ClientSize = new Size(420, 60);
			// Enter has no DialogResult of its own; OnEnter sets it only when both checks pass.
			this.enterBtn = new Button { Location = new Point(236, 14), Size = new Size(84, 33), Text = GobalData.allcatalog.GetString("Enter") };
			this.enterBtn.Click += this.OnEnter;
			this.cancelBtn = new Button { DialogResult = DialogResult.Cancel, Location = new Point(326, 14), Size = new Size(84, 33), Text = GobalData.allcatalog.GetString("Cancel") };
			this.Controls.AddRange(new Control[] { this.enterBtn, this.cancelBtn });
			this.CancelButton = this.cancelBtn;
			this.nameTextBox = this.AddTextRow("Name");
			this.urlTextBox = this.AddTextRow("Webcast address");
		}

		public string WebcastName
		{
			// Both values are trimmed, so the checks and the caller see the text without
			// surrounding spaces.
			get { return this.nameTextBox.Text.Trim(); }
		}

		public string WebcastUrl
		{
			get { return this.urlTextBox.Text.Trim(); }
		}

		/// <summary>
		/// Puts a captioned text box above the buttons and makes the form one row taller.
		/// </summary>
		protected TextBox AddTextRow(string caption)
		{
			// The buttons start at 14, so Name sits at 14 and the address at 50, leaving the
			// buttons at 86 and the client height at 60 + 72 = 132.
			int top = this.enterBtn.Top;
			Label label = new Label { AutoSize = true, Location = new Point(10, top + 4), Text = GobalData.allcatalog.GetString(caption) };
			TextBox box = new TextBox { Location = new Point(130, top), Size = new Size(280, 27) };
			this.Controls.AddRange(new Control[] { label, box });
			this.enterBtn.Top += 36;
			this.cancelBtn.Top += 36;
			this.ClientSize = new Size(this.ClientSize.Width, this.ClientSize.Height + 36);
			return box;
		}

		private void OnEnter(object sender, EventArgs e)
		{
			if (string.IsNullOrEmpty(this.WebcastName))
			{
				FormPublicMethod.OnMessageShow(GobalData.allcatalog.GetString("Name can not be empty!"), MessageBoxIcon.Asterisk);
				return;
			}

			// A scheme matches case-insensitively at the start of the trimmed address; empty
			// schemes are skipped because StartsWith with an empty string would accept any
			// address.
			if (!GobalData.SupportWebcastUrls.Any(scheme => scheme.Length > 0 && this.WebcastUrl.StartsWith(scheme, StringComparison.OrdinalIgnoreCase)))
			{
				FormPublicMethod.OnMessageShow(GobalData.allcatalog.GetString("Error webcast address!"), MessageBoxIcon.Asterisk);
				return;
			}

			this.DialogResult = DialogResult.OK;
		}
	}
}
