/*
 * Lets the user choose the TCP port for the native LED network server, start or stop that server,
 * and save the port and the FTP checkbox into GobalData.AppSoftConfigInfo. Whether the server runs
 * is read from LedNetServerLibAPI.ServerIsAlive() and mirrored in the shared flag
 * GobalData.g_bServerStatus, and the Start and Stop buttons are enabled from these two.
 * YQ_StartServer starts the server from the saved port without showing the dialog. The two static
 * callbacks run when a device connects or disconnects: each builds a YBSocketInfo from two 16-byte
 * buffers, updates GobalData.Commsock, copies the entry into GobalData.OneServerOnlineInfo and
 * sends a window message to the main form.
 */
using log4net;
using LedshowCommand;
using LedshowYQ.Model;
using LedshowYQ.Utils;
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Net;
using System.Threading;
using System.Globalization;
using GNU.Gettext.WinForms;
using System.Runtime.InteropServices;

namespace LedshowYQ.CommView
{
    public partial class NetServerConfigForm : Form
    {
        /// <summary>
        /// Static fields keep these delegate instances reachable for as long as the type is loaded,
        /// and the same two instances are passed to every StartServer call in this class.
        /// </summary>
        static LedNetServerLibAPI.CallBackLedConnect m_SvrConnect_Callback = new LedNetServerLibAPI.CallBackLedConnect(YQ_LedNet_Svr_Connect);
        static LedNetServerLibAPI.CallBackLedClose m_SvrClose_Callback = new LedNetServerLibAPI.CallBackLedClose(YQ_LedNet_Svr_Close);      

        private static readonly ILog logger = LogManager.GetLogger(typeof(NetServerConfigForm));

        GNU.Gettext.WinForms.ObjectPropertiesStore store = new GNU.Gettext.WinForms.ObjectPropertiesStore();

        private ObservableCollection<AbstractTreeNode> m_treeview;
        private XmlHelper helper ;

        public NetServerConfigForm(ObservableCollection<AbstractTreeNode> screenNodes)
        {
            InitializeComponent();

            // The form is localized once under English, then reverted and localized again under
            // the configured language; CurrentUICulture is set for the whole calling thread, not
            // only for this form.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
            Localizer.Revert(this, this.store);
            Localizer.Localize(this, GobalData.allcatalog, this.store);

            // CurrentLanguage is turned into culture-name form by swapping underscores for
            // hyphens, for example "zh_CN" becomes "zh-CN".
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
            Localizer.Revert(this, this.store);
            Localizer.Localize(this, GobalData.allcatalog, this.store);

            m_treeview = screenNodes;
            helper = new XmlHelper();
            localPCISFtpServerCheckBox.Checked = GobalData.AppSoftConfigInfo.LocalPCISFTPServer;
        }


        /// <summary>
        /// Returns every address that DNS resolves for this machine's host name, in the order the
        /// lookup gives them.
        /// </summary>
        public static IPAddress[] GetLocalIP()
        {
            String hostname = Dns.GetHostName();
            IPHostEntry iPHostEntry = Dns.GetHostByName(hostname);
            return iPHostEntry.AddressList;
        }
       
        public static void YQ_StartServer()
        {
            try
            {
                // The server is started only when ServerIsAlive returns 0; if it is already
                // running, nothing changes. Exceptions are logged and not rethrown.
                int islive = LedNetServerLibAPI.ServerIsAlive();
                if (islive == 0)
                {                   
                    bool ret = LedNetServerLibAPI.StartServer((uint)GobalData.AppSoftConfigInfo.Server_Port, m_SvrConnect_Callback, m_SvrClose_Callback);
                    if (ret)
                    {
                        GobalData.g_bServerStatus = true;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("YQ_StartServer >> ERROR>{0:s}", ex.Message);
            }
        }

        //关闭
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Port and checkbox are saved only through this button; closing from the title bar
            // runs FormClosing, which does not save them.
            GobalData.AppSoftConfigInfo.LocalPCISFTPServer = this.localPCISFtpServerCheckBox.Checked;
            GobalData.AppSoftConfigInfo.Server_Port = (int)this.num_ServerPort.Value;
            this.Close();
        }

        private void Fm_NetServerConfig_Load(object sender, EventArgs e)
        {
            // The tree must hold a ScreenNode at [0].Children[0].Children[0], otherwise this
            // indexing or cast throws during Load.
            ScreenNode screenNode = (ScreenNode)(m_treeview[0].Children[0].Children[0]);
            // The saved port must lie within the control's range of 100 to 65535, or setting Value
            // throws; the designer default is 8001.
            this.num_ServerPort.Value = GobalData.AppSoftConfigInfo.Server_Port;
            int islive = LedNetServerLibAPI.ServerIsAlive();
            if (islive == 1)
            {
                // When the server is alive but g_bServerStatus is false, both buttons keep their
                // designer default of enabled.
                if (GobalData.g_bServerStatus == true)
                {
                    this.btn_StartServer.Enabled = false;
                    this.btn_StopServer.Enabled = true;
                }
            }
            else
            {
                this.btn_StartServer.Enabled = true;
                this.btn_StopServer.Enabled = false;
            }
            this.localPCISFtpServerCheckBox.Checked = GobalData.AppSoftConfigInfo.LocalPCISFTPServer;
        }


        //启动Tcp服务
        private void btn_StartServer_Click(object sender, EventArgs e)
        {
            try
            {
                GobalData.AppSoftConfigInfo.LocalPCISFTPServer =this.localPCISFtpServerCheckBox.Checked;
                // The control's range of 100 to 65535 keeps this decimal-to-uint cast in range.
                uint iPort = (uint)num_ServerPort.Value;
                GobalData.AppSoftConfigInfo.Server_Port = (int)num_ServerPort.Value;
                bool b = false;

                // If the server is already alive, the handler returns without a message and
                // without changing the buttons.
                int islive = LedNetServerLibAPI.ServerIsAlive();
                if (islive == 0)
                {
                    b = LedNetServerLibAPI.StartServer(iPort, m_SvrConnect_Callback, m_SvrClose_Callback);
                    if(b)
                    {
                        GobalData.g_bServerStatus = true;
                    }
                }
                else
                {
                    return;
                }
                if (!b)
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("Start server failed!"));
                    return;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("btn_StartServer_Click >> ERROR>{0:s}", ex.Message);
            }
            // Reached on success and also after a logged exception, since the catch block does not
            // return.
            GobalData.g_bServerStatus = true;
            btn_StartServer.Enabled = false;
            btn_StopServer.Enabled = true;
        }

        //关闭Tcp服务
        private void btn_StopServer_Click(object sender, EventArgs e)
        {
            // CloseServer is called without first checking ServerIsAlive, and the buttons always
            // switch to the stopped state.
            LedNetServerLibAPI.CloseServer();                 
            GobalData.g_bServerStatus = false;     
            btn_StartServer.Enabled = true;
            btn_StopServer.Enabled = false;
        }

       

        private void Fm_NetServerConfig_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Marks the main program as unsaved however the dialog is closed.
            GobalData.MainForm.programSaved = false;
        }

        /// <summary>
        /// pid and netid must each point to at least 16 readable bytes. The Barcode is decoded with
        /// the system default code page, so zero padding in the buffer stays in the string as '\0'
        /// characters.
        /// </summary>
        private static void YQ_LedNet_Svr_Connect(uint dwhand, IntPtr netid, IntPtr pid)
        {
            YBSocketInfo tLedSocketInfo = new YBSocketInfo();
            byte[] bytePid = new byte[16];
            Marshal.Copy(pid, bytePid, 0, 16);
            String strVaumSerialNumber = UtiltsHelper.ToHexString(bytePid);
            string strStripPID = UtiltsHelper.OnSimplifiedPID(bytePid);

            byte[] byteNetId = new byte[16];
            Marshal.Copy(netid, byteNetId, 0, 16);
            tLedSocketInfo.Barcode = Encoding.Default.GetString(byteNetId);
            tLedSocketInfo.dwhand = dwhand;
            tLedSocketInfo.StripPID = strStripPID;
            tLedSocketInfo.PID = strVaumSerialNumber;
            GobalData.Commsock.Add(tLedSocketInfo);
            // The entry is written into the single shared buffer OneServerOnlineInfo and then
            // sent; SendMessage waits until the main window has handled it, so the buffer is not
            // reused before it is read.
            Marshal.StructureToPtr(tLedSocketInfo, GobalData.OneServerOnlineInfo, false);

            //通知主界面
            Win32API.SendMessage(GobalData.MainForm.formhand, 1126u, dwhand, GobalData.OneServerOnlineInfo);
        }

        /// <summary>
        /// Builds the entry the same way as the connect callback, removes it from Commsock and
        /// notifies the main window with message 1125 instead of 1126, so the main window can tell
        /// connect from close; err is not read.
        /// </summary>
        private static void YQ_LedNet_Svr_Close(uint dwhand, IntPtr netid, IntPtr pid, int err)
        {
            YBSocketInfo tLedSocketInfo = new YBSocketInfo();
            byte[] bytePid = new byte[16];
            Marshal.Copy(pid, bytePid, 0, 16);
            String strVaumSerialNumber = UtiltsHelper.ToHexString(bytePid);
            string strStripPID = UtiltsHelper.OnSimplifiedPID(bytePid);

            byte[] byteNetId = new byte[16];
            Marshal.Copy(netid, byteNetId, 0, 16);
            tLedSocketInfo.Barcode = Encoding.Default.GetString(byteNetId);
            tLedSocketInfo.dwhand = dwhand;
            tLedSocketInfo.StripPID = strStripPID;
            tLedSocketInfo.PID = strVaumSerialNumber;
            GobalData.Commsock.Delete(tLedSocketInfo);
            Marshal.StructureToPtr(tLedSocketInfo, GobalData.OneServerOnlineInfo, false);

            //通知主界面
            Win32API.SendMessage(GobalData.MainForm.formhand, 1125u, dwhand, GobalData.OneServerOnlineInfo);      
        }
    }
}
