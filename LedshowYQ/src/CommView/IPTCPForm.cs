/*
 * Sends a DHCP or static address setting to the controller of the configured screen. Config fills
 * the fields from the screen's stored ip_mode, ip, subnetmask and gateway. OnSetIP validates
 * static input, raises IsSetIP, and passes the new address to OnForceSetIPAddress along with the
 * screen's other network settings. On success the virtual OnIPSet runs; here it only marks the
 * project unsaved, and derived forms can extend it.
 */
using System;
using System.Net;
using System.Windows.Forms;
using LedshowYQ.Model;

namespace LedshowYQ.CommView
{
    /// <summary>
    /// 控制卡IP配置 (TCP): sets the IP mode, address, mask and gateway of the given screen's
    /// controller over its own connection. IsSetIP tells the caller a setting was sent.
    /// </summary>
    public class IPTCPForm : ScreenCommandForm
    {
        private RadioButton dhcpRadioButton;
        private RadioButton staticRadioButton;
        private TextBox ipTextBox;
        private TextBox maskTextBox;
        private TextBox gatewayTextBox;
        protected string pcIP;

        public string ScreenKey { get; set; }

        public int DebugForm { get; set; }

        /// <summary>
        /// Becomes true as soon as a setting is sent, before the result is known, and is never
        /// reset here.
        /// </summary>
        public bool IsSetIP { get; set; }

        public IPTCPForm()
        {
            this.Text = GobalData.allcatalog.GetString("IP configuration");
            this.ClientSize = new System.Drawing.Size(460, 250);
            dhcpRadioButton = AddField(null, new RadioButton { Text = GobalData.allcatalog.GetString("Automatically obtain IP address") });
            staticRadioButton = AddField(null, new RadioButton { Text = GobalData.allcatalog.GetString("Static IP"), Checked = true });
            ipTextBox = AddField("IP Address", new TextBox());
            maskTextBox = AddField("Subnet Mask", new TextBox { Text = "255.255.255.0" });
            gatewayTextBox = AddField("Gateway", new TextBox());
            // The address boxes are editable only in static mode; selecting DHCP greys them out.
            staticRadioButton.CheckedChanged += delegate
            {
                ipTextBox.Enabled = maskTextBox.Enabled = gatewayTextBox.Enabled = staticRadioButton.Checked;
            };
            AddCloseButton();
            AddButton("Settings", OnSetIP);
        }

        /// <summary>
        /// pcIP is this computer's address; onlyReload is taken as the other IP forms take it.
        /// </summary>
        public void Config(ScreenNode sn, string pcIP, bool onlyReload)
        {
            this.pcIP = pcIP;
            Config(sn);
        }

        public override void Config(ScreenNode sn)
        {
            base.Config(sn);
            if (sn == null)
            {
                return;
            }
            // Any ip_mode other than STATIC shows as automatic.
            staticRadioButton.Checked = sn.Obj.ip_mode == (int)IPModel.IPModelType.STATIC;
            dhcpRadioButton.Checked = !staticRadioButton.Checked;
            ipTextBox.Text = sn.Obj.ip;
            if (!string.IsNullOrEmpty(sn.Obj.subnetmask))
            {
                maskTextBox.Text = sn.Obj.subnetmask;
            }
            gatewayTextBox.Text = sn.Obj.gateway;
        }

        private static bool IsAddress(string text)
        {
            IPAddress address;
            return text.Split('.').Length == 4 && IPAddress.TryParse(text, out address);
        }

        private void OnSetIP(object sender, EventArgs e)
        {
            if (screen == null)
            {
                MessageBox.Show(GobalData.allcatalog.GetString("Please select a device!"));
                return;
            }
            int ipMode = staticRadioButton.Checked ? (int)IPModel.IPModelType.STATIC : (int)IPModel.IPModelType.AUTO;
            string ip = ipTextBox.Text.Trim();
            string mask = maskTextBox.Text.Trim();
            string gateway = gatewayTextBox.Text.Trim();
            if (ipMode == (int)IPModel.IPModelType.STATIC)
            {
                // The fields are checked in the order IP, mask, gateway, and only the first bad
                // one is reported. In DHCP mode nothing is checked, and the boxes' text is still
                // sent.
                string error = !IsAddress(ip) ? "The IP address information is invalid, please re-enter!"
                    : !IsAddress(mask) ? "The Subnet mask is invalid, please re-enter!"
                    : !IsAddress(gateway) ? "The Gateway is invalid, please re-enter!" : null;
                if (error != null)
                {
                    MessageBox.Show(GobalData.allcatalog.GetString(error));
                    return;
                }
            }
            // The screen is held in a local so that both the command and the result callback use
            // this same screen.
            ScreenNode target = screen;
            var sendInfo = SendInfo(LedCommThreadType.Set_IP_INFO);
            this.IsSetIP = true;
            RunCommand(() =>
            {
                DateTime maxtimeTick;
                // Network mode, web flag, server, FTP and web user come unchanged from the screen;
                // the returned time limit is discarded.
                return setupUtils.OnForceSetIPAddress(ref sendInfo, ipMode, ip, mask, gateway, target.Obj.network_mode, target.Obj.web_flag,
                    target.Obj.server_ip, target.Obj.server_port, target.Obj.ftp_ip, target.Obj.ftp_port, target.Obj.web_user, "", "", "", out maxtimeTick);
            }, result =>
            {
                if (result)
                {
                    OnIPSet(target, ip);
                }
            });
        }

        /// <summary>
        /// After the controller took the new address.
        /// </summary>
        protected virtual void OnIPSet(ScreenNode target, string ip)
        {
            if (GobalData.MainForm != null)
            {
                GobalData.MainForm.programSaved = false;
            }
        }
    }
}
