namespace LedshowYQ.PopView
{
	using System.Windows.Forms;

	/// <summary>
	/// Dialog of the conditional colours of a database table. Its two openers in DatabaseEditView
	/// (OnBGConditions, OnTextConditions) are wired to no control and use no result, so it holds
	/// nothing of its own.
	/// </summary>
	public class ConditionsForm : Form
	{
	}
}
