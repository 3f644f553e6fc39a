using System;
using System.Reflection;
using System.Windows.Forms;

namespace LedshowYQ
{
    /// <summary>
    /// 窗口消息：把消息交给句柄所属控件的 WndProc（自定义消息最终到 DefWndProc）。
    /// PostMessage 经控件的消息循环异步投递，SendMessage 同步处理；句柄不属于本程序的控件时不处理，返回 0。
    /// </summary>
    public class Win32API
    {
        /// <summary>
        /// 一代卡搜索结果（卡数量，GobalData.UDPSearchData）
        /// </summary>
        public const int REFRESH_UDP_LIST_MESSAGE = LedNetServerLibCallbackMessage.NEW_CARD_CONNECT_RESULT;

        /// <summary>
        /// 设置IP时的一代卡搜索结果
        /// </summary>
        public const int REFRESH_SETUDP_LIST_MESSAGE = LedNetServerLibCallbackMessage.SERVER_NETCARD_CONNECT;

        /// <summary>
        /// 二代卡搜索结果（卡数量，GobalData.UDPSearchSecondData）
        /// </summary>
        public const int REFRESH_SET_UDP_LIST_MESSAGE = LedNetServerLibCallbackMessage.SERVER_SECONDCARD_RESULT;

        /// <summary>
        /// 屏参数随广播改变后刷新统计
        /// </summary>
        public const int PUBLIC_REFRESH_STATISTICS = 0x400 + 0x1F0;

        private static readonly MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);

        public static int SendMessage(IntPtr hWnd, uint Msg, uint wParam, IntPtr lParam)
        {
            return OnDispatch(hWnd, Msg, new IntPtr((long)wParam), lParam, false);
        }

        public static int PostMessage(IntPtr hWnd, uint Msg, uint wParam, uint lParam)
        {
            return PostMessage(hWnd, Msg, new IntPtr((long)wParam), new IntPtr((long)lParam));
        }

        public static int PostMessage(IntPtr hWnd, uint Msg, uint wParam, IntPtr lParam)
        {
            return PostMessage(hWnd, Msg, new IntPtr((long)wParam), lParam);
        }

        public static int PostMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam)
        {
            return OnDispatch(hWnd, Msg, wParam, lParam, true);
        }

        private static int OnDispatch(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam, bool post)
        {
            Control control = Control.FromHandle(hWnd);
            if (control == null || control.IsDisposed)
            {
                return 0;
            }
            Func<IntPtr> deliver = delegate
            {
                object[] args = { Message.Create(hWnd, (int)msg, wParam, lParam) };
                wndProc.Invoke(control, args);
                return ((Message)args[0]).Result;
            };
            if (post)
            {
                control.BeginInvoke(deliver);
                return 1;
            }
            return (control.InvokeRequired ? (IntPtr)control.Invoke(deliver) : deliver()).ToInt32();
        }
    }
}
