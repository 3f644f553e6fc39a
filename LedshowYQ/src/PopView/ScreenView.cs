/*
 * A user control that shows a summary of one screen's settings. The constructor localizes its
 * labels. Config hides the picture and video previews in the main form's middle view, then fills
 * the title, size, storage, network and timing lines from a ScreenType. Config also writes the
 * protocol version and TCP/UDP ports back into that ScreenType based on device_type, and the
 * network text built afterwards uses those written values. Only the network text is copied into
 * the read-only text box; the controller type, storage and timing labels are hidden by their
 * designer settings.
 */
using System;
using System.ComponentModel.Design;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Alrerel.Xml;
using LedshowYQ.Model;
using LedshowYQ.BrireLix;
using System.Xml;
using Alrerel.Utils.Helper;
using Ledshow.Controller;

namespace LedshowYQ.PopView
{
    public partial class ScreenView : UserControl
    {
        private GNU.Gettext.WinForms.ObjectPropertiesStore store = new GNU.Gettext.WinForms.ObjectPropertiesStore();

        public ScreenView()
        {
            InitializeComponent();
            // Localizes in two passes, first under the "en" culture and then under
            // GobalData.CurrentLanguage with '_' turned into '-' (so "pt_BR" becomes "pt-BR").
            // Stored properties are reverted before each pass, and the second culture stays set on
            // the calling thread afterwards.
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
            GNU.Gettext.WinForms.Localizer.Revert(this, store);
            GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
            GNU.Gettext.WinForms.Localizer.Revert(this, store);
            GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);
        }

        public void Config(ScreenType st)
        {
            // Cleared first because Config ends by appending to textBox1 and may be called again
            // for another screen.
            textBox1.Text = "";
            autoTimingLabel.Text = "";

            label_Screen_Title.Text = st.name;

            int device_index = 0;
            int device_name_index = 0;

            GobalData.MainForm.MiddleView.OnIsShowPictrue(false, null);
            GobalData.MainForm.MiddleView.OnIsShowVideo(false, null);

            // Looks up the device entry for st.device_type; when none is found, the controller
            // type label keeps its previous text.
            XmlElement device_name_element_xml = DeviceListXmlTools.Get_device_list_device_from_device_type(GobalData.DeviceListXml, st.device_type, ref device_index, ref device_name_index);
            if (device_name_element_xml != null)
            {
                lab_screen_ControllerType.Text = GobalData.allcatalog.GetString("Controller Type:") + " " + device_name_element_xml.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_device_name).InnerText;
            }
            // Writes into st. For example, device_type 9000 lies in 8280–42768 and gets
            // Protocol_Second with TCP 80 and UDP 10001, while 1880 gets protocol 1 with TCP 5005
            // and UDP 5007. These ports appear in the network text below.
            if (st.device_type >= 8280 && st.device_type <= 42768)
            {
                st.potocol_version = (int)Protocol_G2.Protocol_Second;
                st.tcp_port = 80;
                st.udp_port = 10001;
            }
            else
            {
                st.potocol_version = 1;
                st.tcp_port = 5005;
                st.udp_port = 5007;
            }

            int scr_w_val = st.w;
            int scr_h_val = st.h;

            // The rotation part appears only when screen_rotation is non-zero, and the certificate
            // text only when tls_file_verify is 1. For example, a 128*64 screen rotated 90 shows
            // "Screen Specifications: 128*64(Rotation angle:90)".
            label1.Text = GobalData.allcatalog.GetString("Screen Specifications:") + " " + scr_w_val + "*" + scr_h_val + (st.screen_rotation != 0 ? "(" + GobalData.allcatalog.GetString("Rotation angle") + ":" + st.screen_rotation + ")" : "") + "   " + (st.tls_file_verify == 1 ? GobalData.allcatalog.GetString("Open material certificate") : " ");
            // Types above 9048 show 8GB and all others 4GB, so 9000 yields 4GB; type 1880 is
            // overridden to 8GB further down.
            lab_screen_storage_space.Text = GobalData.allcatalog.GetString("Storage Space:") + " " + GobalData.allcatalog.GetString("Standard configuration") + (st.device_type > 9048 ? "8GB" : "4GB");

            // The DHCP branch is taken whenever ip_mode is 0 and network_mode is not 1, even for
            // modes 2, 3 or 4; network_mode decides the text only when this test fails. Both
            // address branches add WiFi and AP WiFi lines.
            if (st.ip_mode == 0 && st.network_mode != 1)
            {

                lab_screen_network_communication.Text = GobalData.allcatalog.GetString("Network Communication:") + " " + GobalData.allcatalog.GetString("DHCP mode");
                lab_screen_network_communication.Text += "    " + GobalData.allcatalog.GetString("IP Address:") + " " + st.ip + "    " + GobalData.allcatalog.GetString("TCP Port:") + " " + st.tcp_port + "    " + GobalData.allcatalog.GetString("UDP Port:") + " " + st.udp_port + "\r\n";
                lab_screen_network_communication.Text += "                   " + (st.wifi_mode == 0 ? GobalData.allcatalog.GetString("DHCP mode") : GobalData.allcatalog.GetString("Fixed IP mode")) + "    " + GobalData.allcatalog.GetString("IP Address:") + st.wifi_ip + " (WiFi)\r\n";
                lab_screen_network_communication.Text += "                   " + GobalData.allcatalog.GetString("Fixed IP mode") + "    " + GobalData.allcatalog.GetString("IP Address:") + st.ap_wifi_ip + " (AP WiFi)";

            }else
               if (st.network_mode == 0)
                {
                    lab_screen_network_communication.Text = GobalData.allcatalog.GetString("Network Communication:") + " " + GobalData.allcatalog.GetString("Fixed IP mode");
                    lab_screen_network_communication.Text += "    " + GobalData.allcatalog.GetString("IP Address:") + " " + st.ip + "    " + GobalData.allcatalog.GetString("TCP Port:") + " " + st.tcp_port + "    " + GobalData.allcatalog.GetString("UDP Port:") + " " + st.udp_port + "\r\n";
                    lab_screen_network_communication.Text += "                " + (st.wifi_mode == 0 ? GobalData.allcatalog.GetString("DHCP mode") : GobalData.allcatalog.GetString("Fixed IP mode")) + "    " + GobalData.allcatalog.GetString("IP Address:") + " " + st.wifi_ip + " (WiFi)\r\n";
                    lab_screen_network_communication.Text += "                " + GobalData.allcatalog.GetString("Fixed IP mode") + "    " + GobalData.allcatalog.GetString("IP Address:") + " " + st.ap_wifi_ip + " (AP WiFi)";

                }
                else if (st.network_mode == 1)
                {
                    // Shows the application's configured server port when st.server_ip is empty,
                    // otherwise st.server_port. The FTP address and port are added only when the
                    // protocol set above is not Protocol_Second.
                    lab_screen_network_communication.Text = GobalData.allcatalog.GetString("Network Communication:") + " " + GobalData.allcatalog.GetString("Server mode") + (st.tls_communication == 1 ? " TLS" : "");
                    lab_screen_network_communication.Text += "    " + GobalData.allcatalog.GetString("Server Port") + ": " + (string.IsNullOrEmpty(st.server_ip) ? GobalData.AppSoftConfigInfo.Server_Port : st.server_port) + "    " + (st.potocol_version != (int)Protocol_G2.Protocol_Second ? GobalData.allcatalog.GetString("FTP server IP address") + ": " + st.ftp_ip + "    " + GobalData.allcatalog.GetString("FTP Port:") + " " + st.ftp_port : "");
                }
                else if (st.network_mode == 4)
                {
                    lab_screen_network_communication.Text = GobalData.allcatalog.GetString("Network Communication:") + " " + GobalData.allcatalog.GetString("Server mode") + (st.tls_communication == 1 ? " TLS" : "");
                    lab_screen_network_communication.Text += "    " + GobalData.allcatalog.GetString("IP Address:") + " " + st.ip + "    " + GobalData.allcatalog.GetString("Server Port") + ": " + st.server_port;
                }
                else if (st.network_mode == 2)
                {
                    lab_screen_network_communication.Text = GobalData.allcatalog.GetString("Network Communication:") + " " + GobalData.allcatalog.GetString("DNS mode");
                    lab_screen_network_communication.Text += "    " + GobalData.allcatalog.GetString("DNS") + ": " + st.ddns + "    " + GobalData.allcatalog.GetString("TCP Port:") + " " + st.tcp_port + "    " + GobalData.allcatalog.GetString("UDP Port:") + " " + st.udp_port;
                }
                else if (st.network_mode == 3)
                {
                    lab_screen_network_communication.Text = GobalData.allcatalog.GetString("Network Communication:") + " " + GobalData.allcatalog.GetString("RENRIRA cloud") + (st.tls_communication == 1 ? " TLS" : "");
                    lab_screen_network_communication.Text += "    " + GobalData.allcatalog.GetString("Alias") + ": " + st.alias;
                }
                else
                {
                    // Any network_mode not handled above falls back to a server mode line with the
                    // IP and server port.
                    lab_screen_network_communication.Text = GobalData.allcatalog.GetString("Network Communication:") + " " + GobalData.allcatalog.GetString("Server mode") + (st.tls_communication == 1 ? "TLS " : "");
                    lab_screen_network_communication.Text += "    " + GobalData.allcatalog.GetString("IP Address:") + " " + st.ip + "    " + GobalData.allcatalog.GetString("Server Port") + ": " + st.server_port;

            }

            string str_auto_timing = "";
            if (st.auto_timing == 4444)
            {
                str_auto_timing = GobalData.allcatalog.GetString("Unknown");
            }
            else
            {
                str_auto_timing = st.auto_timing == 0 ? GobalData.allcatalog.GetString("Close") : GobalData.allcatalog.GetString("Open");
            }

            // A timezone that is null, empty or equal to the literal compared here is shown as the
            // localized Unknown.
            String str_timezone = String.IsNullOrEmpty(st.timezone) || st.timezone.Equals("未知") ? GobalData.allcatalog.GetString("Unknown") : st.timezone;
            autoTimingLabel.Text = GobalData.allcatalog.GetString("Automatic timing") + ":  " + str_auto_timing + "    " + GobalData.allcatalog.GetString("Timezone") + ":  " + str_timezone;

            if (st.device_type == 1880)
            {
                lab_screen_storage_space.Text = GobalData.allcatalog.GetString("Storage Space:") + " " + GobalData.allcatalog.GetString("Standard configuration") + "8GB";
            }

            // Appends rather than assigns, relying on the clear at the start of Config.
            textBox1.Text += lab_screen_network_communication.Text;
        }


    }
}
