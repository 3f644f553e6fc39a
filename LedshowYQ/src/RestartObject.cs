/*
 * Carries what a restart needs from Startup.Restart to its worker thread as one object, since a
 * ParameterizedThreadStart passes a single argument. Startup.run starts StartFile and then ends
 * the process whose ID equals ProcessID.
 */
namespace LedshowYQ
{
    public class RestartObject
    {
        /// <summary>
        /// 进程ID
        /// </summary>
        private int _Process_ID;

        /// <summary>
        /// Restart fills this from Process.GetCurrentProcess().Id, so it names the process being
        /// replaced, not the newly started copy.
        /// </summary>
        public int ProcessID
        {
            get { return _Process_ID; }
            set { _Process_ID = value; }
        }

        /// <summary>
        /// 将要启动的文件
        /// </summary>
        private string _Start_File;

        public string StartFile
        {
            get { return _Start_File; }
            set { _Start_File = value; }
        }

        /// <summary>
        /// 启动间隔时间
        /// </summary>
        private int _Start_Interval;
        public int StartInterval
        {
            get { return _Start_Interval; }
            set { _Start_Interval = value; }
        }

        /// <summary>
        /// 进程名
        /// </summary>
        private string _Process_Name;
        public string ProcessName
        {
            get { return _Process_Name; }
            set { _Process_Name = value; }
        }
    }
}
