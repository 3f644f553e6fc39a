/*
 * Edits the controller's own Wi-Fi hotspot settings. Config fills the fields from the screen
 * node's stored SSID, password and address, so it should run before the dialog is used. Settings
 * checks the input, writes it back to the screen node and sends it through RunCommand. Check asks
 * the controller for the hotspot's state, and OnNotice turns the reply into the Open box.
 */
using System;
using System.Windows.Forms;
using LedshowYQ.CommView;
using LedshowYQ.Model;

namespace LedshowYQ.WIFIView
{
    /// <summary>
    /// 无线AP配置: the controller's own Wi-Fi hotspot (on or off, SSID, password, address), with
    /// the same checks as the hotspot page of WIFIForm, and its current state read back.
    /// </summary>
    public class WIFIAPForm : ScreenCommandForm
    {
        private CheckBox openCheckBox;
        private TextBox ssidTextBox;
        private TextBox passwordTextBox;
        private CheckBox dhcpCheckBox;
        private TextBox ipTextBox;

        public WIFIAPForm()
        {
            this.Text = GobalData.allcatalog.GetString("WIFI AP configuration");
            this.ClientSize = new System.Drawing.Size(460, 250);
            openCheckBox = AddField("AP status", new CheckBox { Text = GobalData.allcatalog.GetString("Open"), Checked = true });
            ssidTextBox = AddField("Ssid", new TextBox());
            passwordTextBox = AddField("Password", new TextBox { UseSystemPasswordChar = true });
            ipTextBox = AddField("IP Address", new TextBox());
            dhcpCheckBox = AddField(null, new CheckBox { Text = GobalData.allcatalog.GetString("Enable DHCP"), Checked = true });
            // Unticking Open greys out the SSID, password, address and DHCP fields. OnSetAP still
            // reads the address and DHCP fields when the box is off.
            openCheckBox.CheckedChanged += delegate
            {
                ssidTextBox.Enabled = passwordTextBox.Enabled = ipTextBox.Enabled = dhcpCheckBox.Enabled = openCheckBox.Checked;
            };
            AddCloseButton();
            AddButton("Settings", OnSetAP);
            AddButton("Check", OnCheckAP);
        }

        /// <summary>
        /// The tree, network mode and matchId are taken as WIFIForm takes them; the hotspot only
        /// needs the screen.
        /// </summary>
        public void Config(ScreenNode sn, TreeView treeView, int networkMode, bool matchId)
        {
            Config(sn);
            ssidTextBox.Text = sn.Obj.ap_ssid;
            passwordTextBox.Text = sn.Obj.ap_psk;
            ipTextBox.Text = string.IsNullOrEmpty(sn.Obj.ap_wifi_ip) ? "192.168.42.123" : sn.Obj.ap_wifi_ip;
        }

        private void OnSetAP(object sender, EventArgs e)
        {
            if (!openCheckBox.Checked)
            {
                // A hotspot switched off is sent with its address but no SSID and password.
                screen.Obj.ap_ssid = "";
                screen.Obj.ap_psk = "";
            }
            else
            {
                if (string.IsNullOrEmpty(ssidTextBox.Text))
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("Ssid") + GobalData.allcatalog.GetString(" can't be null!"));
                    return;
                }
                // This check runs only when the hotspot is on. Fewer than 8 characters is
                // rejected, which includes an empty password.
                if (passwordTextBox.Text.Length < 8)
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("Password") + GobalData.allcatalog.GetString("Error") + "!");
                    return;
                }
                string[] apIP = ipTextBox.Text.Split('.');
                string[] ip = (screen.Obj.ip ?? "").Split('.');
                if (apIP.Length == 4 && ip.Length == 4 && apIP[2] == ip[2])
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("Conflict hotspots and Ethernet network segment!"));
                    return;
                }
                screen.Obj.ap_ssid = ssidTextBox.Text;
                screen.Obj.ap_psk = passwordTextBox.Text;
            }
            // The trimmed address is stored on the screen node before the command runs. It stays
            // stored whatever the controller replies.
            screen.Obj.ap_wifi_ip = ipTextBox.Text.Trim();
            // The DHCP choice and the address are copied into locals, so the command lambda uses
            // the values from the moment of the click.
            bool isDHCP = dhcpCheckBox.Checked;
            string apWifiIP = screen.Obj.ap_wifi_ip;
            var sendInfo = SendInfo(LedCommThreadType.SetAPProperty);
            RunCommand(() => setupUtils.OnSetAPProperty(ref sendInfo, isDHCP, apWifiIP));
        }

        private void OnCheckAP(object sender, EventArgs e)
        {
            var sendInfo = SendInfo(LedCommThreadType.GetAPWiFiStauts);
            RunCommand(() => setupUtils.OnGetAPWiFiStatus(ref sendInfo));
        }

        /// <summary>
        /// Only a progress value of 100 with a string reply updates the box. Other progress values
        /// and reply types leave it unchanged.
        /// </summary>
        protected override void OnNotice(int processVal, object returnInfo)
        {
            // As in WIFIForm: a status that reads as true means the hotspot is off.
            if (processVal == 100 && returnInfo is string)
            {
                openCheckBox.Checked = !FormPublicMethod.OnConvertStringToBool((string)returnInfo);
            }
        }
    }
}
