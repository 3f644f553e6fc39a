/*
 * Collects the four values into a dictionary keyed ppp_apn, ppp_number, ppp_username and
 * ppp_password, and sends it with the SetAPNProperty command. The fields start empty rather than
 * being loaded from the screen.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LedshowYQ.Model;

namespace LedshowYQ.CommView
{
    /// <summary>
    /// 设置VPDN: the mobile network access (APN, dial number, user and password) the controller's
    /// modem dials into.
    /// </summary>
    public class SetVPDNForm : ScreenCommandForm
    {
        private TextBox apnTextBox;
        private TextBox numberTextBox;
        private TextBox userTextBox;
        private TextBox passwordTextBox;

        public SetVPDNForm()
        {
            this.Text = GobalData.allcatalog.GetString("Set APN");
            this.ClientSize = new System.Drawing.Size(420, 210);
            apnTextBox = AddField("APN", new TextBox());
            numberTextBox = AddField("Dial number", new TextBox());
            userTextBox = AddField("User name", new TextBox());
            passwordTextBox = AddField("Password", new TextBox { UseSystemPasswordChar = true });
            AddCloseButton();
            AddButton("Settings", OnSetAPN);
        }

        private void OnSetAPN(object sender, EventArgs e)
        {
            IDictionary<string, string> apnProperty = new Dictionary<string, string>();
            apnProperty["ppp_apn"] = apnTextBox.Text.Trim();
            apnProperty["ppp_number"] = numberTextBox.Text.Trim();
            apnProperty["ppp_username"] = userTextBox.Text.Trim();
            // The password is taken as typed, without Trim, so leading or trailing spaces are
            // kept, unlike the other three fields.
            apnProperty["ppp_password"] = passwordTextBox.Text;
            var sendInfo = SendInfo(LedCommThreadType.SetAPNProperty);
            // sendInfo is passed by reference from inside the lambda, so the command can replace
            // the captured local.
            RunCommand(() => setupUtils.OnSetAPNProperty(ref sendInfo, apnProperty));
        }
    }
}
