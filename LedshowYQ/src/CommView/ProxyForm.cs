using System;
using System.Windows.Forms;
using LedshowYQ.Model;

namespace LedshowYQ.CommView
{
    /// <summary>
    /// 终端代理: sends the proxy the controller goes out through (its address as typed, e.g.
    /// http://host:port); an unticked proxy sends an empty setting, which turns it off.
    /// </summary>
    public class ProxyForm : ScreenCommandForm
    {
        private CheckBox enableCheckBox;
        private TextBox proxyTextBox;

        public ProxyForm()
        {
            this.Text = GobalData.allcatalog.GetString("Proxy configuration");
            this.ClientSize = new System.Drawing.Size(460, 150);
            enableCheckBox = AddField(null, new CheckBox { Text = GobalData.allcatalog.GetString("Proxy"), Checked = true });
            proxyTextBox = AddField("Address", new TextBox());
            enableCheckBox.CheckedChanged += delegate { proxyTextBox.Enabled = enableCheckBox.Checked; };
            AddCloseButton();
            AddButton("Settings", OnSetProxy);
        }

        private void OnSetProxy(object sender, EventArgs e)
        {
            string proxy = enableCheckBox.Checked ? proxyTextBox.Text.Trim() : "";
            var sendInfo = SendInfo(LedCommThreadType.SetProxy);
            RunCommand(() => setupUtils.OnSetProxy(sendInfo, proxy));
        }
    }
}
