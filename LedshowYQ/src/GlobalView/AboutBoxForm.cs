/*
 * Builds the About dialog entirely in code: a one-column table of labels, a read-only multiline
 * box for the description, and an OK button. Every text comes from GobalData, and the window
 * title, the version prefix and the button text pass through the gettext catalog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LedshowYQ.CommView;

namespace LedshowYQ.GlobalView
{
    /// <summary>
    /// 关于: the program's title, version, product, copyright, company and description, read from
    /// the assembly's attributes (GobalData.Assembly*).
    /// </summary>
    public class AboutBoxForm : Form
    {
        public AboutBoxForm()
        {
            this.Text = GobalData.allcatalog.GetString("About") + " " + GobalData.AssemblyTitle;
            ScreenCommandForm.SetDialogStyle(this, 420, 250);
            TableLayoutPanel panel = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1, Padding = new Padding(12) };
            string[] lines =
            {
                GobalData.AssemblyProduct,
                GobalData.allcatalog.GetString("Version") + " " + GobalData.AssemblyVersion,
                GobalData.AssemblyCopyright,
                GobalData.AssemblyCompany,
            };
            foreach (string line in lines)
            {
                panel.Controls.Add(new Label { Text = line, AutoSize = true, Margin = new Padding(3, 6, 3, 0) });
            }
            panel.Controls.Add(new TextBox { Text = GobalData.AssemblyDescription, Multiline = true, ReadOnly = true, Dock = DockStyle.Fill, Height = 70 });
            Button okButton = new Button { Text = GobalData.allcatalog.GetString("OK"), DialogResult = DialogResult.OK, Anchor = AnchorStyles.Right };
            panel.Controls.Add(okButton);
            this.Controls.Add(panel);
            this.AcceptButton = okButton;
            // OK is both the accept and the cancel button, so when shown modally, Enter and Escape
            // both close the dialog with DialogResult.OK.
            this.CancelButton = okButton;
        }
    }
}
