/*
 * Starts the application. Main clears leftover WatchdogForm processes and ffmpeg processes whose
 * path contains "lib", refuses to run a second copy, and then hands over to Start. Start installs
 * the crash handlers, loads settings and language, may ask for a login, and imports the packed
 * weather table. It then builds the main form and its property panels and runs the message loop. A
 * failure during startup rebuilds the main form, writes the executable path to
 * DogForm\appPath.txt, launches the watchdog with that path and kills this process. UI-thread
 * exceptions are logged to ErrLog and restart the program through Restart and run, while other
 * unhandled exceptions are written to a crash log.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using log4net;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using GNU.Gettext.WinForms;
using LedshowYQ.Utils;
using Alrerel.Utils;
using LedshowYQ.Language;
using LedshowYQ.Settings;
using LedshowYQ.UserView;
using System.Globalization;
using System.Diagnostics;
using System.Text;
using LedshowYQ.PopView;
using Microsoft.Win32;
using System.Management;
using System.Runtime.InteropServices;
using System.Web;
using Newtonsoft.Json;
using System.Diagnostics.Eventing.Reader;
namespace LedshowYQ
{
    public class Startup
    {
        private static readonly ILog logger = LogManager.GetLogger(typeof(Startup));

        public static class OneInstance
        {
            /// <summary>
            /// Counts the running processes that share this process's name, with ".vshost" removed
            /// so that a run under the debugger host looks for the plain name. One match is this
            /// process itself, so with two copies open GetProcessesByName returns two entries and
            /// the method returns false.
            /// </summary>
            public static bool IsFirst(string appId)
            {
                Process current = Process.GetCurrentProcess();
                Process[] processesByName = Process.GetProcessesByName(current.ProcessName.Replace(".vshost", string.Empty));
                //判断是否已经运行 
                if (processesByName.Length > 1)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        private string[] _args;
        private ObjectPropertiesStore store = new ObjectPropertiesStore();

        public Startup(string[] args)
        {
            _args = args;
        }

        /// <summary>
        /// Runs the whole startup on the calling STA thread and blocks in Application.Run until the
        /// main form closes. The finally block then ends the process through Environment.Exit, so
        /// threads that are still running can't keep it alive.
        /// </summary>
        public void Start()
        {
            // In order to display an exception dialog, you MUST put all of your code inside a try / catch.
            try
            {
                // This call runs before the handlers below are installed, so an exception here
                // reaches only this method's catch and not ThreadException.
                // SetUnhandledExceptionMode must come before any control is created, because it
                // throws once one exists.
                SysProc.IsRunProc();
                // Add handler for UI thread exceptions.
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
                // Force all Windows Forms errors to go through our handler.
                Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
                // Add handler for any other exceptions.
                AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);


                //设置当前文化信息
                Application.CurrentCulture = new CultureInfo("en-US", true);


                // The settings folder path is set first and the configuration file is read next.
                // The language block below reads AppSoftConfigInfo.LanguageType, so it depends on
                // that load having run.
                GobalData.YB_FmMain_Set_Settings_Folder_Path();

                //读取配置文件
                GobalData.OnInitConfigSettingsXmlDoc();

                //初始化界面语言显示
                GobalData.languageTypeEnum = GobalData.AppSoftConfigInfo.LanguageType;
                // The configured language is mapped to its description string. "auto" is replaced
                // by the system language from MUI before the UI culture is built, and both the
                // string and the resolved enum are stored in GobalData.
                LanguageTypeEnum langenum = GobalData.languageTypeEnum;
                string CurrentLanguageDecription = testread.GetDescription(langenum);
                if (CurrentLanguageDecription == "auto")
                {
                    langenum = MUI.YB_Get_Language_Type();
                    CurrentLanguageDecription = testread.GetDescription(langenum);
                }
                GobalData.CurrentLanguage = CurrentLanguageDecription;
                GobalData.languageTypeEnum = langenum;
                // Descriptions use an underscore where culture names use a hyphen, so a
                // description such as zh_CN becomes zh-CN. A name that CultureInfo doesn't know
                // throws into the outer catch.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(CurrentLanguageDecription.Replace('_', '-'));

                // Cancelling the login kills the process on the spot, so neither the finally block
                // nor any later step runs.
                if (GobalData.AppSoftConfigInfo.CertificationUser)
                {
                    LoginForm formLogin = new LoginForm(GobalData.gdata_yb_appsoft_userinfo_file_path);
                    if (formLogin.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                    {
                        System.Diagnostics.Process.GetCurrentProcess().Kill();
                    }
                }
                //解压天气数据文件
                try
                {
                    // A leftover weather.xls from an earlier run is removed first, so the import
                    // below reads only the freshly unpacked file.
                    if (File.Exists(GobalData.ProjectPath + "//weather.xls"))
                    {
                        File.Delete(GobalData.ProjectPath + "//weather.xls");
                        Thread.Sleep(200);
                    }
                    // Unpacks weather.renrira from the settings folder into a temporary
                    // weather.xls, which ImportNPOI reads and which is then deleted. Any failure
                    // in this block is only logged, and startup carries on without the weather
                    // import.
                    UtiltsHelper.DecompressFile(GobalData.gdata_yb_appsoft_settings_path + "//weather.renrira", GobalData.ProjectPath + "//weather.xls");
                    if (File.Exists(GobalData.ProjectPath + "//weather.xls"))
                    {
                        UtiltsHelper.ImportNPOI(GobalData.ProjectPath + "//weather.xls");
                        Thread.Sleep(200);
                        File.Delete(GobalData.ProjectPath + "//weather.xls");
                    }
                }
                catch (Exception ex)
                {
                    logger.ErrorFormat("ERROR DecompressFile weahter：{0}", ex.Message);
                }
                GobalData.OnInitalAppConfig();
                GobalData.InitProjectFolderPath();
                //加载转换视频文件
                GobalData.OnLoadConvertVideoXml();

                // The main form must exist before OnInitPropteryView, because every panel job
                // reads GobalData.MainForm.LeftView.treePanelView.
                GobalData.MainForm = new LedshowYQMain();
                ///获取PC上的所有网卡数据，并为未设置IP地址的网卡自动启动DHCP模式
                GobalData.OnGetPCAdapterInfo();


                // Blocks until all six panel jobs finish. An exception in any job surfaces from
                // Task.WaitAll as an AggregateException and lands in the catch below.
                OnInitPropteryView();

                ///判断是否要更新两个配置xml文件
                GobalData.OnInitXml();


                // rkey is null when the key can't be opened, which leaves productName empty. A key
                // without a ProductName value makes GetValue return null, and ToString then throws
                // into the outer catch. A name containing "XP" sets IsXPSystem.
                RegistryKey rkey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion");
                string productName = rkey == null ? "" : rkey.GetValue("ProductName").ToString();
                if (productName.Contains("XP"))
                {
                    GobalData.IsXPSystem = true;
                }
                rkey?.Close();
                //初始化远程服务
                SysProc.InitProc();

                // This raises the priority of this UI thread only, which goes on to run the
                // message loop.
                Thread.CurrentThread.Priority = ThreadPriority.AboveNormal;

                GobalData.MainForm.TopView.IsFirstRun = true;
                // Blocks until the main form closes.
                Application.Run(GobalData.MainForm);
            }
            catch (Exception ex)
            {
                // Reached when any step above throws. The message is logged and shown before the
                // watchdog handover below.
                logger.ErrorFormat("ERROR：{0}", ex.Message);
                MessageBox.Show("ERROR：" + ex.Message);
                // The failed form is disposed and a new one is created, so OnInitScreenHandle runs
                // on a fresh instance before the handover.
                if (GobalData.MainForm != null)
                    GobalData.MainForm.Dispose();
                GobalData.MainForm = null;
                GobalData.MainForm = new LedshowYQMain();
                GobalData.MainForm.TopView.OnInitScreenHandle();
                string executablePath = Application.ExecutablePath;
                string appPathFile = Application.StartupPath + "\\DogForm\\appPath.txt";
                // This clears FirstRun in memory only, and nothing further in this block writes
                // the settings out.
                if (GobalData.AppSoftConfigInfo.FirstRun)
                {
                    GobalData.AppSoftConfigInfo.FirstRun = false;
                }
                // StreamWriter without append overwrites appPath.txt, so the file holds just the
                // executable path. Writing the empty string first adds nothing to it.
                using (StreamWriter streamWriter = new StreamWriter(appPathFile))
                {
                    streamWriter.Write("");
                    streamWriter.Write(executablePath);
                }
                // Starts appPathFile itself, a text file, and waits for that process to end before
                // the watchdog is launched.
                Process process = new Process();
                process.StartInfo.FileName = appPathFile;
                process.Start();
                process.WaitForExit();
                // The watchdog receives the executable path as its argument. This process is then
                // killed, so the finally block never runs on this path.
                Process.Start(GobalData.appPath + "\\DogForm\\WatchdogForm.exe", executablePath);
                Process.GetCurrentProcess().Kill();
            }
            finally
            {
                //释放完所有与程序相关联的资源
                //里面的资源文件会从内存中释放掉 如果有资源文件还被import或者其他引用无法释放
                Environment.Exit(Environment.ExitCode);
            }
        }

        /// <summary>
        /// On Windows, builds all property panels on six thread-pool tasks at once. Each job adds its pages
        /// through GobalData.AddPanelPage, so that method is called from several threads at the
        /// same time.
        /// </summary>
        private static void OnInitPropteryView()
        {
            // Six jobs, each constructing a set of views and registering each one under a fixed
            // page name through GobalData.AddPanelPage.
            Run[] runs = new[] {
            new Run(Job1),
            new Run(JobTime),
            new Run(JobPic),
            new Run(JobSensor),
            new Run(JobSensor1),
            new Run(JobVideo),
            };
            var tasks = new Task[runs.Length];
            for (var i = 0; i < runs.Length; i++)
            {
                // Copies i so that each lambda keeps its own index. Capturing i itself would let a
                // task that runs later read a later value, up to runs.Length, which is out of
                // range for runs.
                var x = i;
                tasks[i] = new Task(() => runs[x]());
                // Win32NT covers the Windows NT family, and every other platform takes the
                // synchronous branch.
                if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                {
                    tasks[i].Start();
                }
                else
                {
                    // libgdiplus measures text through pango, which breaks when several threads
                    // use it at once: off Windows the jobs run one after another on this thread.
                    tasks[i].RunSynchronously();
                }
            }
            // On the synchronous branch the tasks are already finished, so WaitAll only rethrows
            // any failures as an AggregateException.
            Task.WaitAll(tasks);
        }

        /// <summary>
        /// The Group, Screen and Program views are built without the tree panel. Every other view
        /// here receives MainForm.LeftView.treePanelView and gets GobalData.AreaMinW and AreaMinH
        /// as the minimums of its width and height spinners.
        /// </summary>
        private static void Job1()
        {
            GroupView wk01 = new GroupView();
            GobalData.AddPanelPage(wk01, "Group");
            ScreenView wk02 = new ScreenView();
            GobalData.AddPanelPage(wk02, "Screen");
            ProgramView wk03 = new ProgramView();
            GobalData.AddPanelPage(wk03, "Program");
            GobalData.AddPanelPage(new AnimationView(GobalData.MainForm.LeftView.treePanelView)
            {
                numUpDownW = {Minimum = GobalData.AreaMinW},
                numUpDownH = {Minimum = GobalData.AreaMinH}
            }, "Animation BG");
            GobalData.AddPanelPage(new DynamicView(GobalData.MainForm.LeftView.treePanelView)
            {
                numUpDownW = {Minimum = GobalData.AreaMinW},
                numUpDownH = {Minimum = GobalData.AreaMinH}
            }, "Dynamic");
            GobalData.AddPanelPage(new TTSView(GobalData.MainForm.LeftView.treePanelView)
            {
                numUpDownW = {Minimum = GobalData.AreaMinW},
                numUpDownH = {Minimum = GobalData.AreaMinH}
            }, "TTS");
            GobalData.AddPanelPage(new NvrView(GobalData.MainForm.LeftView.treePanelView)
            {
                numUpDownW = {Minimum = GobalData.AreaMinW},
                numUpDownH = {Minimum = GobalData.AreaMinH}
            }, "NVR");
        }

        /// <summary>
        /// Follows the same pattern as Job1 for the time, countdown, dial, pressure, generic sensor
        /// and network-data pages: each view is tied to the tree panel, gets the minimum area size
        /// and is registered under its page name.
        /// </summary>
        private static void JobTime()
        {
            GobalData.AddPanelPage(new TimeView(GobalData.MainForm.LeftView.treePanelView)
            {
                numUpDownW = {Minimum = GobalData.AreaMinW},
                numUpDownH = {Minimum = GobalData.AreaMinH}
            }, "Time");
            GobalData.AddPanelPage(new CountDownView(GobalData.MainForm.LeftView.treePanelView)
            {
                numUpDownW = {Minimum = GobalData.AreaMinW},
                numUpDownH = {Minimum = GobalData.AreaMinH}
            }, "Timer");
            GobalData.AddPanelPage(new DialView(GobalData.MainForm.LeftView.treePanelView)
            {
                numUpDownW = {Minimum = GobalData.AreaMinW},
                numUpDownH = {Minimum = GobalData.AreaMinH}
            }, "Dial");
            GobalData.AddPanelPage(new AtmosphericPressureSensorView(GobalData.MainForm.LeftView.treePanelView)
            {
                numUpDownW = {Minimum = GobalData.AreaMinW},
                numUpDownH = {Minimum = GobalData.AreaMinH}
            }, "Atmospheric pressure");
            GobalData.AddPanelPage(new SensorView(GobalData.MainForm.LeftView.treePanelView)
            {
                numUpDownW = {Minimum = GobalData.AreaMinW},
                numUpDownH = {Minimum = GobalData.AreaMinH}
            }, "Sensor");
            GobalData.AddPanelPage(new JsonView(GobalData.MainForm.LeftView.treePanelView)
            {
                numUpDownW = {Minimum = GobalData.AreaMinW},
                numUpDownH = {Minimum = GobalData.AreaMinH}
            }, "Network data");
        }
        /// <summary>
        /// Builds the picture, subtitle, colorful-text, weather and database pages the same way,
        /// each one with the minimum area size applied to its spinners.
        /// </summary>
        private static void JobPic()
        {
            GobalData.AddPanelPage(new PictureView1(GobalData.MainForm.LeftView.treePanelView)
            {
                numUpDownW = {Minimum = GobalData.AreaMinW},
                numUpDownH = {Minimum = GobalData.AreaMinH}
            }, "Picture");
            GobalData.AddPanelPage(new SubtitleView(GobalData.MainForm.LeftView.treePanelView)
            {
                numUpDownW = {Minimum = GobalData.AreaMinW},
                numUpDownH = {Minimum = GobalData.AreaMinH}
            }, "Subtitle");
            GobalData.AddPanelPage(new ColorfulSubtitleView(GobalData.MainForm.LeftView.treePanelView)
            {
                numUpDownW = {Minimum = GobalData.AreaMinW},
                numUpDownH = {Minimum = GobalData.AreaMinH}
            }, "Colorful words");
            GobalData.AddPanelPage(new WeatherView(GobalData.MainForm.LeftView.treePanelView)
            {
                numUpDownW = {Minimum = GobalData.AreaMinW},
                numUpDownH = {Minimum = GobalData.AreaMinH}
            }, "Weather");
            GobalData.AddPanelPage(new DatabaseView(GobalData.MainForm.LeftView.treePanelView)
            {
                numUpDownW = {Minimum = GobalData.AreaMinW},
                numUpDownH = {Minimum = GobalData.AreaMinH}
            }, "Database");
        }

        /// <summary>
        /// Builds six sensor and calendar pages with the same tree panel and the same minimum area
        /// size.
        /// </summary>
        private static void JobSensor()
        {
            GobalData.AddPanelPage(new HumiditySensorView(GobalData.MainForm.LeftView.treePanelView)
            {
                numUpDownW = {Minimum = GobalData.AreaMinW},
                numUpDownH = {Minimum = GobalData.AreaMinH}
            }, "Humidity");
            GobalData.AddPanelPage(new LiquidSensorView(GobalData.MainForm.LeftView.treePanelView)
            {
                numUpDownW = {Minimum = GobalData.AreaMinW},
                numUpDownH = {Minimum = GobalData.AreaMinH}
            }, "Liquid");
            GobalData.AddPanelPage(new RainfallSensorView(GobalData.MainForm.LeftView.treePanelView)
            {
                numUpDownW = {Minimum = GobalData.AreaMinW},
                numUpDownH = {Minimum = GobalData.AreaMinH}
            }, "Rainfall");
            GobalData.AddPanelPage(new LunarView(GobalData.MainForm.LeftView.treePanelView)
            {
                numUpDownW = {Minimum = GobalData.AreaMinW},
                numUpDownH = {Minimum = GobalData.AreaMinH}
            }, "Lunar");
            GobalData.AddPanelPage(new NoiseSensorView(GobalData.MainForm.LeftView.treePanelView)
            {
                numUpDownW = {Minimum = GobalData.AreaMinW},
                numUpDownH = {Minimum = GobalData.AreaMinH}
            }, "Noise");
            GobalData.AddPanelPage(new TemperatureSensorView(GobalData.MainForm.LeftView.treePanelView)
            {
                numUpDownW = {Minimum = GobalData.AreaMinW},
                numUpDownH = {Minimum = GobalData.AreaMinH}
            }, "Temperature");
        }

        /// <summary>
        /// Builds the water, particulate and wind pages in the same way as the other sensor jobs.
        /// </summary>
        private static void JobSensor1()
        {
            GobalData.AddPanelPage(new WaterSensorView(GobalData.MainForm.LeftView.treePanelView)
            {
                numUpDownW = {Minimum = GobalData.AreaMinW},
                numUpDownH = {Minimum = GobalData.AreaMinH}
            }, "Water");
            GobalData.AddPanelPage(new PM25SensorView(GobalData.MainForm.LeftView.treePanelView)
            {
                numUpDownW = {Minimum = GobalData.AreaMinW},
                numUpDownH = {Minimum = GobalData.AreaMinH}
            }, "PM 2.5");
            GobalData.AddPanelPage(new PM10SensorView(GobalData.MainForm.LeftView.treePanelView)
            {
                numUpDownW = {Minimum = GobalData.AreaMinW},
                numUpDownH = {Minimum = GobalData.AreaMinH}
            }, "PM 10");
            GobalData.AddPanelPage(new WindSpeedSensorView(GobalData.MainForm.LeftView.treePanelView)
            {
                numUpDownW = {Minimum = GobalData.AreaMinW},
                numUpDownH = {Minimum = GobalData.AreaMinH}
            }, "Wind speed");
            GobalData.AddPanelPage(new WindDirectionSensorView(GobalData.MainForm.LeftView.treePanelView)
            {
                numUpDownW = {Minimum = GobalData.AreaMinW},
                numUpDownH = {Minimum = GobalData.AreaMinH}
            }, "Wind direction");
            GobalData.AddPanelPage(new WindPowerSensorView(GobalData.MainForm.LeftView.treePanelView)
            {
                numUpDownW = {Minimum = GobalData.AreaMinW},
                numUpDownH = {Minimum = GobalData.AreaMinH}
            }, "Wind power");
        }

        private static void JobVideo()
        {
            GobalData.AddPanelPage(new IlluminationSensorView(GobalData.MainForm.LeftView.treePanelView)
            {
                numUpDownW = {Minimum = GobalData.AreaMinW},
                numUpDownH = {Minimum = GobalData.AreaMinH}
            }, "Illumination");
            GobalData.AddPanelPage(new VideoView1(GobalData.MainForm.LeftView.treePanelView)
            {
                numUpDownW = {Minimum = GobalData.AreaMinW},
                numUpDownH = {Minimum = GobalData.AreaMinH}}, "Video");
            GobalData.AddPanelPage(new InputVideoView(GobalData.MainForm.LeftView.treePanelView)
            {
                numUpDownW = {Minimum = GobalData.AreaMinW},
                numUpDownH = {Minimum = GobalData.AreaMinH}}, "InputVideo");

            // Like the Group, Screen and Program views, BulletinView1 is built with no tree panel
            // and no spinner minimums.
            BulletinView1 bulletinView = new BulletinView1();
            GobalData.AddPanelPage(bulletinView, "Bulletin");

            GobalData.AddPanelPage(new NegativeOxygenIonsSensorView(GobalData.MainForm.LeftView.treePanelView)
            {
                numUpDownW = {Minimum = GobalData.AreaMinW},
                numUpDownH = {Minimum = GobalData.AreaMinH}
            }, "Negative ions");
            GobalData.AddPanelPage(new TSPSensorView(GobalData.MainForm.LeftView.treePanelView)
            {
                numUpDownW = {Minimum = GobalData.AreaMinW},
                numUpDownH = {Minimum = GobalData.AreaMinH}
            }, "TSP");
            GobalData.AddPanelPage(new CarbonDioxideSensorView(GobalData.MainForm.LeftView.treePanelView)
            {
                numUpDownW = {Minimum = GobalData.AreaMinW},
                numUpDownH = {Minimum = GobalData.AreaMinH}
            }, "Carbon dioxide");
        }

        /// <summary>
        /// Receives exceptions from any thread of the AppDomain that nothing else handled.
        /// </summary>
        void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // Any failure while showing the box or writing the log, such as a log folder that
            // doesn't exist, is swallowed by the empty catch, and the handler then returns without
            // exiting.
            try
            {
                MessageBox.Show("System error！", "System error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // The leading backslash makes the path rooted, so GetFullPath resolves it to
                // log\error.log at the root of the current drive, not under the program folder.
                string filename = Path.GetFullPath("\\log" + "\\error.log");

                // The stacktrace will show the original throw location, if the exception was 
                // re-thrown by a remoting call; if the exception was re-thrown anywhere else
                // in the program, it will be useless - in that case, do not wrap the re-thrown
                // exception in another exception; let the original propagate up.


                using (StreamWriter writer = new StreamWriter(filename, true))
                {
                    writer.WriteLine("Crash log for " + Application.ProductName);
                    writer.WriteLine("Time of crash: " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    writer.WriteLine();
                    // Writes the outermost exception first and then each InnerException in turn,
                    // with "Inner " before every later block. An exception that wraps one inner
                    // exception therefore gives two detail blocks, and the loop stops when
                    // InnerException is null.
                    Exception exc = (Exception)e.ExceptionObject;
                    bool isRootException = true;
                    while (exc != null)
                    {
                        if (isRootException == false)
                        {
                            writer.WriteLine();
                            writer.Write("Inner ");
                        }
                        writer.WriteLine("Exception details:");
                        writer.WriteLine(exc.ToString());
                        exc = exc.InnerException;
                        isRootException = false;
                    }
                    writer.WriteLine("-----------------------------------------------------------");
                }

                // When the runtime is not already terminating, Kill ends the process at once.
                // Otherwise Environment.Exit(0) runs.
                if (!e.IsTerminating)
                {
                    System.Diagnostics.Process.GetCurrentProcess().Kill();
                }
                Environment.Exit(0);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Receives UI-thread exceptions, which CatchException mode routes here. It appends a
        /// report to ErrLog, shows a box, ends this thread's message loop and restarts the program.
        /// </summary>
        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            string errorMsg;
            string str = "System error：" + System.DateTime.Now + "\r\n";
            Exception error = e.Exception;
            // With no exception object, the report formats the event args instead and drops the
            // timestamp header.
            if (error != null)
            {
                errorMsg = string.Format(str + "Exception：{0}\r\nException Message：{1}\r\nException Message：{2}\r\n", error.GetType().Name, error.Message, error.StackTrace);
            }
            else
            {
                errorMsg = string.Format("System Thread error:{0}", e);
            }
            WriteLog(errorMsg);
            MessageBox.Show("System error！", "System error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            // ExitThread closes this thread's forms and ends its message loop before Restart
            // starts the new copy.
            Application.ExitThread();
            Restart();
        }

        /// <summary>
        /// Waits 2 s, then runs run on a new thread and joins it. Because run ends this same
        /// process, the caller does not get control back once Kill has been reached.
        /// </summary>
        private static void Restart()
        {
            Thread t = new Thread(new ParameterizedThreadStart(run));
            RestartObject restart = new RestartObject();
            Process p = Process.GetCurrentProcess();
            restart.ProcessID = p.Id;
            restart.StartFile = Application.ExecutablePath;
            restart.StartInterval = GobalData.DEFULT_UDP_BROADCAST_TIMEOUT_SEC;
            restart.ProcessName = p.ProcessName;
            Thread.Sleep(2000);
            t.Start(restart);
            t.Join();
        }

        private static void run(object obj)
        {
            Process p = new Process();
            // Starts StartFile as a new process, then searches the processes that share the new
            // process's name for the saved ID, which is the process that called Restart.
            RestartObject restart = (RestartObject)obj;
            p.StartInfo.FileName = restart.StartFile;
            p.Start();
            Process[] pn = Process.GetProcessesByName(p.ProcessName);
            foreach (Process PP in pn)
            {
                if (PP.Id == restart.ProcessID)
                {
                    // CloseMainWindow returns false when the process has no main window or the
                    // close message can't be posted. After ExitThread the old window may already
                    // be gone, and Kill then ends the process.
                    if (!PP.CloseMainWindow())
                    {
                        PP.Kill();
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Both paths are relative and resolve against the current working directory, which need
        /// not be the program folder. Each report is appended, followed by a separator line.
        /// </summary>
        private static void WriteLog(string str)
        {
            //创建文件夹
            if (!Directory.Exists("ErrLog"))
                Directory.CreateDirectory("ErrLog");

            using (StreamWriter UpDataLogSW = new StreamWriter("ErrLog\\ErrLog.txt", true))
            {
                UpDataLogSW.WriteLine(str);
                UpDataLogSW.WriteLine("---------------------------------------------------------");
                UpDataLogSW.Close();
            }

        }

        /// <summary>
        /// The parameterless signature of the panel jobs used in OnInitPropteryView.
        /// </summary>
        public delegate void Run();


        /// <summary>
        /// STAThread places the UI thread in a single-threaded apartment, which Windows Forms
        /// requires for dialogs, the clipboard and drag-and-drop.
        /// </summary>
        [STAThread]
        public static int Main(string[] args)
        {
            try
            {
                List<string> stringFilelist = new List<string>();
                string dirName = GobalData.ProjectPath + "\\log_user\\";
            }
            catch (IOException e)
            {
                Console.WriteLine(e.ToString());
            }

            // With no arguments, log4net takes its configuration from the application's config
            // file.
            log4net.Config.XmlConfigurator.Configure();
            //删除所有WatchdogForm进程重新开始
            Process[] pp = Process.GetProcessesByName("WatchdogForm");
            if (pp != null && pp.Length > 0)
            {
                foreach (Process pi in pp)
                {
                    pi.Kill();
                }
            }
            //删除所有ffmpeg进程重新开始
            Process[] ppm = Process.GetProcessesByName("ffmpeg");
            // Only ffmpeg processes whose executable path contains "lib" are killed, and any other
            // ffmpeg process is left running.
            if (ppm != null && ppm.Length > 0)
            {
                foreach (Process pi in ppm)
                {
                    try
                    {
                        // Reading MainModule throws Win32Exception when access is denied or the
                        // bitness differs, and InvalidOperationException when the process has
                        // already exited. Both are ignored, and the loop moves on to the next
                        // process.
                        String filePath = pi.MainModule.FileName;
                        if (filePath.Contains("lib"))
                            pi.Kill();
                    }
                    catch (System.ComponentModel.Win32Exception)
                    {
                    }
                    catch (InvalidOperationException)
                    {
                    }
                }
            }
            // Both calls must precede the first window, because SetCompatibleTextRenderingDefault
            // throws once a control exists.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // A second copy shows the translated notice and exits with code 1 before any startup
            // work runs.
            if (!OneInstance.IsFirst(Application.ProductName))
            {
                MessageBox.Show(GobalData.allcatalog.GetString("It has a software running."), "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Environment.Exit(1);
            }

            // Every path through Start ends the process itself, through Environment.Exit or Kill.
            new Startup(args).Start();
            return 0;
        }
    }
}
