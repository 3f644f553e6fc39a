/*
 * Holds, as one serializable object, the settings for a send to a screen: the target screen node,
 * a thread type, a window handle, a VMF brightness structure, update-app info, a message string
 * and a second screen node for shared program sending, plus a thread and an extra byte buffer.
 * Every property is a plain get/set over its backing field with no checks, so reads return
 * whatever was last assigned, or the default (null, zero or IntPtr.Zero) if nothing was.
 */
using System;
using System.Threading;
using Alrerel.Xml;
namespace LedshowYQ.BrireLix
{
    [Serializable]
    public class ScreenSendInfo
    {
        private LedshowYQ.Model.ScreenNode screenInfo;
        private LedCommThreadType threadType;
        private IntPtr hwnd;
        private XSer.XSer_YQ.srt_MfcBrightness vmf;
        private UpdateAppInfo uai;
        private string sendMessage;
        private LedshowYQ.Model.ScreenNode shareSendProgramScreenNode;
        public LedshowYQ.Model.ScreenNode ScreenInfo {
            get {
                return screenInfo;
            }
            set {
                screenInfo = value;
            }
        }
        public LedCommThreadType ThreadType {
            get {
                return threadType;
            }
            set {
                threadType = value;
            }
        }
        public IntPtr Hwnd {
            get {
                return hwnd;
            }
            set {
                hwnd = value;
            }
        }
        public XSer.XSer_YQ.srt_MfcBrightness VMF {
            get {
                return vmf;
            }
            set {
                vmf = value;
            }
        }
        public UpdateAppInfo UAI {
            get {
                return uai;
            }
            set {
                uai = value;
            }
        }
        public string SendMessage {
            get {
                return sendMessage;
            }
            set {
                sendMessage = value;
            }
        }
        public LedshowYQ.Model.ScreenNode ShareSendProgramScreenNode {
            get {
                return shareSendProgramScreenNode;
            }
            set {
                shareSendProgramScreenNode = value;
            }
        }


        public ScreenSendInfo() { 
        }

        /// <summary>
        /// SendThread starts null, and OtherInfo starts as an empty array with OtherInfoLen 0; the
        /// length is a separate field, so nothing here keeps it equal to OtherInfo.Length when
        /// either one is reassigned.
        /// </summary>
        public Thread SendThread = null;
        public byte[] OtherInfo = new byte[]{};
        public Int32 OtherInfoLen = 0;
    }
}
