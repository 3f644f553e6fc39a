/*
 * Entry point of a Windows Forms application. Main configures log4net and visual styles, then
 * passes the command line to a Startup instance. Its Start method applies optional settings from
 * the first argument, calls GobalData's setup methods in a fixed order, and runs MainForm on the
 * calling thread. Start ends the process with Environment.Exit whether the form closes normally or
 * startup throws. CurrentDomain_UnhandledException appends crash details, with the inner-exception
 * chain, to an error log.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using log4net;

namespace LedshowYQ2018
{
    public class Startup
    {
        private static readonly ILog logger = LogManager.GetLogger(typeof(Startup));
        private string[] _args;

        public Startup(string[] args)
        {
            _args = args;
        }

        /// <summary>
        /// Order matters: settings parse the device list, folders are made and the list copied,
        /// then the layout is loaded, then the form runs. finally always exits the process, even on
        /// success.
        /// </summary>
        public void Start()
        {
            try
            {
                logger.Info("Start begin");
                string do_command_when_exit = "";
                // Without arguments, or when the first argument has no semicolon, the GobalData
                // defaults stay and the exit id stays empty.
                if (_args != null && _args.Length > 0)
                {
                    // Argument format "timeout;folder;id", e.g. "5;demo;A1" gives timeout 5 s,
                    // project folder "\Dynamic\demo\" and exit id "A1". Fewer than three parts or
                    // a bad number throws and ends startup.
                    if (_args[0].Contains(";"))
                    {
                        string[] confparas = _args[0].Split(new[] {';'});
                        GobalData.DEFULT_UDP_BROADCAST_TIMEOUT_SEC = int.Parse(confparas[0]);
                        // The folder is appended to the existing projectPath, so calling Start
                        // twice would nest it.
                        GobalData.projectPath += (confparas[1] + "\\");
                        do_command_when_exit = confparas[2];
                    }
                }

                logger.Info("Start get parameter");


                logger.Info("Start YB_FmMain_Set_Settings_Folder_Path begin");
                GobalData.YB_FmMain_Set_Settings_Folder_Path();
                logger.Info("Start YB_FmMain_Set_Settings_Folder_Path end");

                logger.Info("Start InitProjectFolderPath begin");
                GobalData.InitProjectFolderPath();
                logger.Info("Start InitProjectFolderPath end");

                logger.Info("Start OnInitXml begin");
                GobalData.OnInitXml(do_command_when_exit);
                logger.Info("Start OnInitXml end");
                // Raised before Application.Run, so the UI message loop runs at AboveNormal
                // priority.
                Thread.CurrentThread.Priority = ThreadPriority.AboveNormal;
                //主窗体创建
                logger.Info("Start Run begin");
                Application.Run(new MainForm());
                logger.Info("Start Run end");
            }
            catch (Exception ex)
            {
                // The message box is shown before logging, and the finally block then exits the
                // process once it is closed.
                MessageBox.Show("ERROR：" + ex.Message);
                Process.GetCurrentProcess().CloseMainWindow();
                logger.ErrorFormat("Start >> ERROR>{0:s}", ex.Message);
            }
            finally
            {
                // The exit code comes from Environment.ExitCode, not from Main's return value.
                Environment.Exit(Environment.ExitCode);
            }
        }


        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            try
            {
                // The rooted path resolves against the current drive's root, not the app folder.
                string logPath = Path.GetFullPath(@"\log\error.log");
                using (StreamWriter sw = new StreamWriter(logPath, true))
                {
                    sw.WriteLine("Crash log for " + Application.ProductName);
                    sw.WriteLine("Time of crash: " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    sw.WriteLine();
                    Exception ex = (Exception) e.ExceptionObject;
                    // Walks the InnerException chain, putting "Inner " before every entry after
                    // the first.
                    for (bool first = true; ex != null; first = false)
                    {
                        if (!first)
                        {
                            sw.WriteLine();
                            sw.Write("Inner ");
                        }

                        sw.WriteLine("Exception details:");
                        sw.WriteLine(ex.ToString());
                        ex = ex.InnerException;
                    }

                    sw.WriteLine("-----------------------------------------------------------");
                }

                // A non-fatal unhandled exception still ends the process at once.
                if (!e.IsTerminating)
                {
                    // This stays inside the try, so if writing the log fails, for example because
                    // the folder is missing, the process is not killed here.
                    Process.GetCurrentProcess().Kill();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                logger.ErrorFormat("CurrentDomain_UnhandledException >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread.
        /// </summary>
        [STAThread]
        public static int Main(string[] args)
        {
            try
            {
                // Reads the log4net configuration from the application config before anything is
                // logged.
                log4net.Config.XmlConfigurator.Configure();
                Application.EnableVisualStyles();
                // This has to run before any window is created, so it comes before Start builds
                // MainForm.
                Application.SetCompatibleTextRenderingDefault(false);

                logger.Info("Main Start begin");

                Startup start = new Startup(args);
                start.Start();
                logger.Info("Main Start end");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                logger.ErrorFormat("Main >> ERROR>{0:s}", ex.Message);
                return -1;
            }

            return 0;
        }
    }
}
