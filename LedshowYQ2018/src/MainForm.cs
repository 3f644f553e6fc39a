/*
 * Hidden, minimized form whose load handler starts a repeating timer; each tick builds a send
 * request for the screen in GobalData.SendSN and passes it to GroupSetupUtils.OnPlayProgram. When
 * GobalData.ErrorCount exceeds 5, or a tick throws, the program restarts: a new copy of the
 * executable is launched with the interval and screen identifiers as arguments, and then the
 * current process is closed. RestartObject carries what the restart thread needs.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using log4net;
using System.Diagnostics;
using LedshowYQ2018.BrireLix;
using System.Timers;
using LedshowYQ2018.Utils;
using LedshowYQ2018.Model;
using System.Threading;

namespace LedshowYQ2018
{
    /// <summary>
    /// Hidden form that periodically sends the current program to the screen.
    /// </summary>
    public class MainForm : System.Windows.Forms.Form
    {
        #region ---日志记录---
        private static readonly ILog logger = LogManager.GetLogger(typeof(MainForm));
        #endregion

        private System.Timers.Timer BroadTimerSecondRecv = null;
        private System.ComponentModel.IContainer components = null;

        public MainForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }
        private void OnFormLoad(object sender, EventArgs e)
        {
            try
            {
                BroadTimerSecondRecv = new System.Timers.Timer();

                // The setting is in seconds and Interval takes milliseconds, so 5 becomes 5000.
                BroadTimerSecondRecv.Interval = GobalData.DEFULT_UDP_BROADCAST_TIMEOUT_SEC * 1000;

                BroadTimerSecondRecv.AutoReset = true;

                BroadTimerSecondRecv.Enabled = true;

                BroadTimerSecondRecv.Elapsed += new ElapsedEventHandler(OnBroadTimerSecondRecvElapsed);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnFormLoad >> ERROR>{0:s}", ex.Message);
            }

        }
        /// <summary>
        /// With no SynchronizingObject set, this runs on a thread-pool thread rather than the UI
        /// thread, and ticks can overlap if a send outlasts the interval.
        /// </summary>
        private void OnBroadTimerSecondRecvElapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                if (GobalData.ErrorCount > 5)
                {
                    GobalData.ErrorCount = 0;
                    Application.ExitThread();
                    // The timer is stopped and the send below is skipped once a restart has been requested.
                    BroadTimerSecondRecv.Stop();
                    Restart();
                    return;
                }

                GroupSetupUtils groupSetup = new GroupSetupUtils();

                ScreenSendInfo info = new ScreenSendInfo();

                info.ScreenInfo = GobalData.SendSN;

                info.ThreadType = LedCommThreadType.PlayProgram;

                groupSetup.ScreenSendInfo = info;

                groupSetup.OnPlayProgram(info);
            }
            catch (Exception ex)
            {
                // Any exception from a tick restarts the program at once, whatever ErrorCount is;
                // the error is logged only after Restart returns, which includes its 2-second
                // sleep.
                GobalData.ErrorCount = 0;
                Application.ExitThread();
                Restart();
                logger.ErrorFormat("OnBroadTimerSecondRecvElapsed >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Packs the process id, executable path, interval and target screen into a RestartObject,
        /// sleeps 2 seconds on the calling thread, then starts a new thread running run with that
        /// object.
        /// </summary>
        private void Restart()
        {
            Thread process = new Thread(new ParameterizedThreadStart(run));
            RestartObject restart = new RestartObject();
            Process CurrProcess = Process.GetCurrentProcess();//获取当前应用程序的进程
            restart.ProcessID = CurrProcess.Id;

            restart.StartFile = Application.ExecutablePath;

            restart.StartInterval = GobalData.DEFULT_UDP_BROADCAST_TIMEOUT_SEC;

            restart.StartSN = GobalData.SendSN;

            Thread.Sleep(2000);

            process.Start(restart);
        }

        /// <summary>
        /// Starts the new instance first and only then closes this one, so both run briefly at the
        /// same time.
        /// </summary>
        private void run(Object obj)
        {
            Process Proc = new Process();

            RestartObject restart = (RestartObject)obj;

            Proc.StartInfo.FileName = restart.StartFile;

            // Arguments are joined with semicolons, e.g. interval 5, identifier X and sequence id
            // 3 give "5;X;3"; StartSN and its Obj must not be null here.
            Proc.StartInfo.Arguments = restart.StartInterval + ";" + restart.StartSN.Obj.unique_identifier + ";" + restart.StartSN.Obj.seq_id;

            Proc.Start();

            //关闭进程
            Process[] ps = Process.GetProcessesByName("DynamicService");
            for (int i = 0; i < ps.Length; i++)
            {
                Process p = ps[i];
                // Only the DynamicService process whose id equals the saved id is closed.
                if (p.Id == restart.ProcessID) //应用程序的ID
                {
                    // CloseMainWindow returns false when the close request could not be sent to a
                    // main window; only then is the process killed.
                    if (!p.CloseMainWindow())
                        p.Kill();//没有关闭窗口就杀死该进程
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(244, 0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainForm";
            this.ShowIcon = false;
            this.Text = "Updating dynamic zones";
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.ResumeLayout(false);
        }
        #endregion
    }

    /// <summary>
    /// Carries the process id, executable path, timer interval in seconds and target screen from
    /// Restart to the restart thread.
    /// </summary>
    public class RestartObject
    {
        private int processID;
        private string startFile;
        private int startInterval;
        private ScreenNode startSN;

        public int ProcessID
        {
            get { return this.processID; }
            set { this.processID = value; }
        }
        public string StartFile
        {
            get { return this.startFile; }
            set { this.startFile = value; }
        }
        public int StartInterval
        {
            get { return this.startInterval; }
            set { this.startInterval = value; }
        }
        public ScreenNode StartSN
        {
            get { return this.startSN; }
            set { this.startSN = value; }
        }
    }
}
