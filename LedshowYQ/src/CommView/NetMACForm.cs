/*
 * Reads and writes the controller's MAC address. Check sends a query whose final progress message
 * carries the address as text, which OnNotice shows. Auto get builds a candidate in the new box.
 * Settings parses that candidate, asks for confirmation and sends it, copying the text to the
 * screen and the current box only when the command succeeds.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using LedshowYQ.Model;

namespace LedshowYQ.CommView
{
    /// <summary>
    /// MAC地址维护: reads the controller's MAC address and sets a new one (typed, or made from the
    /// current one with new last three bytes). The screen is the one chosen in the main tree.
    /// </summary>
    public class NetMACForm : ScreenCommandForm
    {
        private TextBox currentTextBox;
        private TextBox newTextBox;

        public NetMACForm()
        {
            this.Text = GobalData.allcatalog.GetString("MAC Address Maintenance");
            this.ClientSize = new System.Drawing.Size(460, 190);
            currentTextBox = AddField("MAC Address", new TextBox { ReadOnly = true });
            newTextBox = AddField("MAC address configuration", new TextBox());
            AddField(null, new Label { Text = GobalData.allcatalog.GetString("Click button, the program automatically generates a new MAC address"), AutoSize = true });
            AddCloseButton();
            AddButton("Settings", OnSetMAC);
            AddButton("Auto get", OnNewMAC);
            AddButton("Check", OnCheckMAC);
        }

        public override void Config(ScreenNode sn)
        {
            base.Config(sn);
            // Shows the address last stored on the screen until Check returns the live one.
            currentTextBox.Text = sn.Obj.mac;
        }

        private void OnCheckMAC(object sender, EventArgs e)
        {
            var sendInfo = SendInfo(LedCommThreadType.CheckMAC);
            RunCommand(() => setupUtils.OnCheckScreenMACInfo(sendInfo));
        }

        protected override void OnNotice(int processVal, object returnInfo)
        {
            if (processVal == 100 && returnInfo is string)
            {
                currentTextBox.Text = (string)returnInfo;
            }
        }

        private void OnNewMAC(object sender, EventArgs e)
        {
            // An unreadable current address falls back to six zero bytes, so only the random tail
            // gets filled in.
            byte[] mac = ParseMAC(currentTextBox.Text) ?? new byte[6];
            byte[] tail = new byte[3];
            new Random().NextBytes(tail);
            // Bytes 3 to 5 are replaced: 00:1A:2B:3C:4D:5E with random tail 9F 01 C2 gives
            // 00-1A-2B-9F-01-C2 from BitConverter, and replacing '-' with ':' gives
            // 00:1A:2B:9F:01:C2.
            Array.Copy(tail, 0, mac, 3, 3);
            newTextBox.Text = BitConverter.ToString(mac).Replace('-', ':');
        }

        /// <summary>
        /// Six hex bytes separated by ':' or '-', else null.
        /// </summary>
        internal static byte[] ParseMAC(string text)
        {
            // Separators may be mixed, so 00:1A-2B:3C-4D:5E passes; surrounding spaces are
            // ignored, but any other length or character returns null.
            if (text == null || !Regex.IsMatch(text.Trim(), "^[0-9A-Fa-f]{2}([:-][0-9A-Fa-f]{2}){5}$"))
            {
                return null;
            }
            // The pattern guarantees exactly six two-digit hex parts here, so byte.Parse cannot
            // fail.
            string[] parts = text.Trim().Split(':', '-');
            byte[] mac = new byte[6];
            for (int i = 0; i < 6; i++)
            {
                mac[i] = byte.Parse(parts[i], NumberStyles.HexNumber);
            }
            return mac;
        }

        private void OnSetMAC(object sender, EventArgs e)
        {
            byte[] mac = ParseMAC(newTextBox.Text);
            if (mac == null)
            {
                MessageBox.Show(GobalData.allcatalog.GetString("Enter the MAC address information is invalid, please re-enter!"));
                newTextBox.Focus();
                return;
            }
            if (MessageBox.Show(GobalData.allcatalog.GetString("Make sure only one controller is in the LAN when use this function!otherwise ,it will set all the LAN controller as the current MAC address."),
                GobalData.allcatalog.GetString("Prompt"), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
            {
                return;
            }
            // The trimmed text, not a re-formatted version of the bytes, is what gets stored, so
            // the separator the user typed is kept.
            string macText = newTextBox.Text.Trim();
            var sendInfo = SendInfo(LedCommThreadType.SetMAC);
            RunCommand(() => setupUtils.OnSetScreenMAC(sendInfo, mac, macText), result =>
            {
                if (result)
                {
                    screen.Obj.mac = macText;
                    currentTextBox.Text = macText;
                }
            });
        }
    }
}
