namespace LedshowYQ.PopView
{
	using System.Windows.Forms;

	/// <summary>
	/// The stream dialog of a camera area: the webcast name and address, and the camera's sign-in.
	/// </summary>
	public class NvrWebcastForm : WebcastForm
	{
		private TextBox userNameTextBox;
		private TextBox userPwdTextBox;

		public NvrWebcastForm()
		{
			this.userNameTextBox = this.AddTextRow("User name");
			this.userPwdTextBox = this.AddTextRow("Password");
			this.userPwdTextBox.PasswordChar = '*';
		}

		public string WebcastUserName
		{
			get { return this.userNameTextBox.Text; }
		}

		public string WebcastUserPwd
		{
			get { return this.userPwdTextBox.Text; }
		}
	}
}
