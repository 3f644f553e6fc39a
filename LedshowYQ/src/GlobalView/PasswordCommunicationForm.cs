/*
 * Prompts for a password in one of two modes and reports the outcome through the public fields
 * m_bModalClose and m_nCloseResult, which the caller reads after the form closes. Config must run
 * before the form is shown. It stores the screen key, picks which panel is visible, and shows the
 * remember check box only in communication-password mode. That check box's visibility is what
 * OnLoad and btn_OK_Click later test to tell the modes apart. In communication mode an accepted
 * password is written to GobalData.communicationPwd and added to or removed from
 * GobalData.RememberCommunicationPwds for the screen key; in the other mode the entry is compared
 * with two fixed strings.
 */
using GNU.Gettext.WinForms;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace LedshowYQ.GlobalView
{
    public partial class PasswordCommunicationForm : Form
    {
        static readonly log4net.ILog logger = log4net.LogManager.GetLogger(typeof(PasswordCommunicationForm));
        /// <summary>
        /// Key under which a remembered communication password is stored or removed; it is set by
        /// Config from seqId and is empty when Config gets no seqId.
        /// </summary>
        private string screenKey;

        /// <summary>
        /// True only when OK accepted the entry; Cancel sets it false, which separates Cancel from
        /// the OK path that also leaves m_nCloseResult at 0.
        /// </summary>
        public bool m_bModalClose = false;
        /// <summary>
        /// Set to 3 after an accepted communication password, to 0 or 1 after the first or second
        /// accepted fixed password, and to 0 after Cancel.
        /// </summary>
        public int m_nCloseResult = 0;

        public PasswordCommunicationForm()
        {
            InitializeComponent();

            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");

            // Revert Controls text on the default language (me-MZ - it's form language).
            Localizer.Revert(this, store);
            // and Localize: Controls text on the user language from the .po file.
            Localizer.Localize(this, GobalData.allcatalog, store);
            // The stored language name uses an underscore, which is swapped for a hyphen before
            // building the culture, so for example zh_CN becomes zh-CN.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
            // Revert Controls text on the default language (me-MZ - it's form language).
            Localizer.Revert(this, store);
            // and Localize: Controls text on the user language from the .po file.
            Localizer.Localize(this, GobalData.allcatalog, store);
        }

        /// <summary>
        /// Both parameters are optional, so a bare Config() selects the fixed-password panel with
        /// an empty screen key.
        /// </summary>
        public void Config(string seqId="",bool isInputCommunicationPwd=false)
        {
            try
            {
                this.screenKey = seqId;
                if (isInputCommunicationPwd)
                {
                    this.commuPanel.Visible = true;
                    this.normalPanel.Visible = false;
                    this.communicationPwdTextBox.Text = "";
                    // OnLoad sets focus again when the form loads, choosing the box from the check
                    // box visibility set below.
                    this.communicationPwdTextBox.Focus();
                }
                else
                {
                    this.commuPanel.Visible = false;
                    this.normalPanel.Visible = true;

                    this.txtbox_Password.Focus();
                }
                // This visibility is the mode flag read by OnLoad and btn_OK_Click, so it must
                // stay in step with isInputCommunicationPwd.
                this.remeberCheckBox.Visible = isInputCommunicationPwd;


                // The title and label4 are looked up through the catalog at call time, replacing
                // the designer texts localized in the constructor.
                this.Text = isInputCommunicationPwd ? GobalData.allcatalog.GetString("Please enter your communication password") :
                     GobalData.allcatalog.GetString("Password...");
                this.label4.Text = isInputCommunicationPwd ? GobalData.allcatalog.GetString("Please enter your communication password") :
                    GobalData.allcatalog.GetString("Please Enter the Password");
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("Config >> ERROR>{0:s}", ex.Message);
            }
        }

        private void OnLoad(object sender, EventArgs e)
        {
            try 
	        {
                if(this.remeberCheckBox.Visible)
                {
                    this.communicationPwdTextBox.Focus();
                }
                else
                {
                    this.txtbox_Password.Focus();
                }
	        }
	        catch (Exception ex)
	        {
                logger.ErrorFormat("OnLoad >> ERROR>{0:s}", ex.Message);
	        }
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.remeberCheckBox.Visible)
                {
                    // Only an empty box is rejected here; whitespace-only input passes and is
                    // trimmed to an empty string when stored.
                    if (string.IsNullOrEmpty(this.communicationPwdTextBox .Text))
                    {
                        MessageBox.Show(GobalData.allcatalog.GetString("Please enter your communication password") + " !");
                        this.communicationPwdTextBox.Focus();
                        return;
                    }
                    m_bModalClose = true;
                    m_nCloseResult = 3;
                    this.Close();
                    // The trimmed text is saved globally whether or not Remember is checked; the
                    // check box decides only the per-screen entry below.
                    GobalData.communicationPwd = this.communicationPwdTextBox.Text.Trim();
                    if (this.remeberCheckBox .Checked)
                    {
                        // Indexer assignment: a later entry for the same screenKey replaces the
                        // earlier one.
                        GobalData.RememberCommunicationPwds[this.screenKey] = this.communicationPwdTextBox.Text.Trim();
                    }
                    else
                    {
                        // Unchecking Remember drops any password stored earlier for this screen
                        // key.
                        GobalData.RememberCommunicationPwds.Remove(this.screenKey);
                    }
                }
                else
                {
                    // Any other text, including an empty one, shows a warning and selects the
                    // entry for retyping, leaving the form open.
                    if (this.txtbox_Password.Text == "168")
                    {
                        m_bModalClose = true;
                        m_nCloseResult = 0;

                        this.Close();
                    }
                    else if (this.txtbox_Password.Text == "888")
                    {
                        m_bModalClose = true;
                        m_nCloseResult = 1;

                        this.Close();
                    }
                    else
                    {
                        string caption = GobalData.allcatalog.GetString("Prompt");
                        string message = GobalData.allcatalog.GetString("The password error, please re-enter!");
                        MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.txtbox_Password.SelectAll();
                        this.txtbox_Password.Focus();
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("btn_OK_Click >> ERROR>{0:s}", ex.Message);
            }
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            // Cancel leaves the global password and the remembered entries unchanged.
            m_bModalClose = false;
            m_nCloseResult = 0;

            this.Close();
        }

        private void txtbox_Password_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void OnRememberPwd(object sender, EventArgs e) {
            try
            {

            }
            catch (Exception ex)
            {

                Console.WriteLine(ex.Message);

            }
        
        }
    }
}
