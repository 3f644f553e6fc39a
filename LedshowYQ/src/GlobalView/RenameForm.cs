/*
 * Dialog that edits a name. The constructor stores the given name, the Load handler puts it in the
 * text box, OK copies the text back and refuses an empty one, and YB_Name returns the result.
 */
using System;
using System.Windows.Forms;
using GNU.Gettext.WinForms; 

namespace LedshowYQ.GlobalView
{
    public partial class RenameForm : Form
    {
        private String _panel_name;
        private ObjectPropertiesStore store = new ObjectPropertiesStore();

        public RenameForm(String yb_name)
        {
            this.InitializeComponent();

            // Localizes once in English, then reverts with the same store and localizes again in
            // the current language, so the second pass starts from the original properties.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
            Localizer.Revert(this, store);
            Localizer.Localize(this, GobalData.allcatalog, store);
           // Replace turns a language name like zh_CN into the zh-CN form that a CultureInfo name
           // uses.
           System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
           Localizer.Revert(this, store);
           Localizer.Localize(this, GobalData.allcatalog, store);

            this._panel_name = yb_name;
        }

        private void FmRename_Load(object sender, EventArgs e)
        {
            this.txtBox_panel_name.Text = this._panel_name;
        }

        private void btn_enter_Click(object sender, EventArgs e)
        {
            this._panel_name = this.txtBox_panel_name.Text;
            if (this._panel_name == "")
            {
                // The OK button's DialogResult would close the form; setting None keeps the dialog
                // open after the warning.
                this.DialogResult = DialogResult.None;

                FormPublicMethod.OnMessageShow(GobalData.allcatalog.GetString("Name can not be empty!"), MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Closing on Cancel comes from the button's DialogResult, and this handler leaves the
        /// stored name untouched.
        /// </summary>
        private void btn_cancel_Click(object sender, EventArgs e)
        {

        }

        public String YB_Name
        {
            set{this._panel_name=value;}
            get{return this._panel_name;}
        }
    }
}
