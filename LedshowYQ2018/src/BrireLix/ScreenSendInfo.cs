/*
 * Serializable holder for one send request: the target screen node, the kind of work the sending
 * thread does, a window handle, a message string, and an optional thread and byte payload.
 * MainForm fills ScreenInfo and ThreadType and passes it to GroupSetupUtils.OnPlayProgram.
 */
using log4net;
using System;
using System.Windows.Forms;
using Alrerel.Utils;
using Alrerel.Xml;
using LedshowYQ2018.BrireLix;
using LedshowYQ2018.Model;

namespace LedshowYQ2018.BrireLix
{
    #region --- 屏发送信息类 ---
    [Serializable]
    public class ScreenSendInfo
    {
        private ScreenNode screenInfo;      //LED屏相关信息

        public ScreenNode ScreenInfo
        {
            get { return this.screenInfo; }
            set { this.screenInfo = value; }
        }
        private LedCommThreadType threadType;   //线程类型

        public LedCommThreadType ThreadType
        {
            get { return this.threadType; }
            set { this.threadType = value; }
        }
        private IntPtr hwnd;                //主窗口句柄

        public IntPtr Hwnd
        {
            get { return this.hwnd; }
            set { this.hwnd = value; }
        }
        private string sendMessage;         //发送消息串

        public string SendMessage
        {
            get { return this.sendMessage; }
            set { this.sendMessage = value; }
        }

        public System.Threading.Thread SendThread = null;
        /// <summary>
        /// Starts as an empty array with OtherInfoLen 0, so readers see no payload instead of null.
        /// </summary>
        public Byte[] OtherInfo = new Byte[0];
        public int OtherInfoLen = 0;
    }
    #endregion
}
