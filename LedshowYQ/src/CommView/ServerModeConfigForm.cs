/*
 * Starts and stops a native network server on a chosen port and keeps the shared GobalData fields
 * in step, so that a reopened form shows the right button state. OnLoad reads the stored port and
 * running status from GobalData. OnStartServer starts a plain server and, when encryption is
 * wanted and a certificate path is set, replaces it with an SSL server built from exported
 * certificate and key files. On success it records the handle, status and port. OnStopServer stops
 * whatever handle GobalData holds.
 */
using System;
using System.Windows.Forms;
using LedshowYQ.Model;
using log4net;
using LedshowYQ.Utils;
using System.Threading;
using System.Globalization;
using GNU.Gettext.WinForms;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;
using System.IO;
namespace LedshowYQ.CommView
{
    public partial class ServerModeConfigForm : Form
    {
        private static readonly ILog logger = LogManager.GetLogger(typeof(ServerModeConfigForm));
        private ObservableCollection<AbstractTreeNode> m_treeview;
        private XmlHelper helper;
        /// <summary>
        /// Holds the control property values that Localizer.Revert and Localizer.Localize take in
        /// the constructor's two localization passes.
        /// </summary>
        private ObjectPropertiesStore store = new ObjectPropertiesStore();
        public ServerModeConfigForm(ObservableCollection<AbstractTreeNode> screenNodes)
        {
            InitializeComponent();
            //勿删，用于初始化窗体
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
            Localizer.Revert(this, store);
            Localizer.Localize(this, GobalData.allcatalog, store);

            // Culture names use hyphens, so a stored language such as "zh_CN" becomes "zh-CN"
            // before the second pass applies it.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
            Localizer.Revert(this, store);
            Localizer.Localize(this, GobalData.allcatalog, store);
            
            m_treeview = screenNodes;
            helper = new XmlHelper();
        }
        void OnLoad(object sender, EventArgs e)
        {
            try
            {
                // A stored port of zero or less falls back to 8001, the designer default. A value
                // above 65535 would make the Value setter throw, and the catch would then skip the
                // button setup.
                cardPortNumericUpDown.Value = GobalData.AppSoftConfigInfo.ServerSecondPort <= 0 ? 8001 : GobalData.AppSoftConfigInfo.ServerSecondPort;
                // The checkbox is only ever set here, never cleared, so its designer default of
                // checked stays when this PC is not the server.
                if (GobalData.SecondServerStatus)
                {
                    if (GobalData.ThisPCIsServer)
                    {
                        localServerCheckBox.Checked = true;
                    }
                    startServerBtn.Enabled = false;
                    stopServerBtn.Enabled = true;
                }
                else
                {
                    startServerBtn.Enabled = true;
                    stopServerBtn.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }            
        }
        void OnStartServer(object sender, EventArgs e)
        {
            try
            {
                GobalData.MainForm.ServerTimer.Enabled = true;
                // The control's range of 1 to 65535 makes this cast fit a ushort.
                ushort port = (ushort)cardPortNumericUpDown.Value;
                IntPtr serverHandle = LeshowSecondCommand.NetCommSecondGeneration.Start_Native_Server(port);
                // Encryption is requested either by the hidden checkbox or by the stored
                // CommunicationCeritificate setting.
                if (tlsCheckBox.Checked || GobalData.AppSoftConfigInfo.CommunicationCeritificate)
                {
                    //从授权文件（*.lscert）中导出公共证书（cert.pem）
                    string lscertFile = string.Concat(GobalData.ProjectPath, GobalData.projectResourcePicPath, "\\", "cert.pem");
                    // Any old cert.pem is removed before the export below writes it again.
                    if (File.Exists(lscertFile))
                    {
                        File.Delete(lscertFile);
                        Thread.Sleep(200);
                    }
                    // Without a certificate path, the plain server started above stays running
                    // even though encryption was requested.
                    if (!string.IsNullOrEmpty(GobalData.AppSoftConfigInfo.CommunicationCeritificatePath))
                    {
                        // The plain server is stopped first, and its handle is cleared so a failed
                        // SSL start leaves a zero handle.
                        if (serverHandle != IntPtr.Zero)
                        {
                            LeshowSecondCommand.NetCommSecondGeneration.Stop_Server(serverHandle);
                            serverHandle = IntPtr.Zero;
                        }
                        //导出证书文件
                        //从授权文件（*.lscert）中导出公共证书（cert.pem）
                        DateTime StartDate = default(DateTime);
                        DateTime EndDate = default(DateTime);
                        GobalData.TLSUtils.ExportToCerFile(GobalData.AppSoftConfigInfo.CommunicationCeritificatePath, lscertFile, GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd, ref StartDate, ref EndDate);
                        //导出私钥文件
                        string pkeyPath = GobalData.ProjectPath + GobalData.projectPath + "cert.key";
                        GobalData.TLSUtils.ExportPrivateKey(GobalData.AppSoftConfigInfo.CommunicationCeritificatePath, pkeyPath, GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd);
                        serverHandle = LeshowSecondCommand.NetCommSecondGeneration.Start_Ssl_Server(port, lscertFile, pkeyPath);
                    }
                }
                if (localServerCheckBox.Checked)
                {
                    GobalData.ThisPCIsServer = true;
                }
                else
                {
                    GobalData.ThisPCIsServer = false;
                }
                // A zero handle means the start failed. That path returns before the port is
                // saved, so only a port that started successfully is stored.
                if (serverHandle != IntPtr.Zero)
                {
                    GobalData.ServerSecondDwhand = serverHandle;
                    GobalData.SecondServerStatus = true;
                    startServerBtn.Enabled = false;
                    stopServerBtn.Enabled = true;
                }
                else
                {
                    GobalData.SecondServerStatus = false;
                    startServerBtn.Enabled = true;
                    stopServerBtn.Enabled = false;
                    return;
                }
                GobalData.AppSoftConfigInfo.ServerSecondPort = (int)cardPortNumericUpDown.Value;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnStartServer >> ERROR>{0:s}", ex.Message);
            }
        }
        void OnStopServer(object sender, EventArgs e)
        {
            GobalData.MainForm.ServerTimer.Enabled = false;
            // Uses the handle stored in GobalData rather than a local one, so a server started in
            // an earlier opening of this form can still be stopped.
            LeshowSecondCommand.NetCommSecondGeneration.Stop_Server(GobalData.ServerSecondDwhand);
            GobalData.SecondServerStatus = false;
            startServerBtn.Enabled = true;
            stopServerBtn.Enabled = false;
        }
        void OnNetServerConfigFormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close, whether through the Close button or the window's own close box.
            GobalData.MainForm.programSaved = false;
        }
        void OnClose(object sender, EventArgs e)
        {
            // Only the Close button stores the port. Closing through the title bar skips this
            // step.
            GobalData.AppSoftConfigInfo.ServerSecondPort = (int)cardPortNumericUpDown.Value;
            Close();
        }
    }
}
