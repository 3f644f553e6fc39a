/*
 * Declares user32 message functions for direct calls. SendMessage waits until the target window
 * has handled the message. The three PostMessage overloads share one entry point, only queue the
 * message and return, and differ only in passing wParam and lParam as uint or IntPtr.
 * IsDialogMessage, TranslateMessage and DispatchMessage take a WinForms Message by reference, as
 * the steps of a Win32 message loop.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace LedshowYQ2018
{
    public class Win32API
    {
		[DllImport("User32.dll", EntryPoint = "SendMessage")]
		public static extern int SendMessage(System.IntPtr hWnd, uint Msg, uint wParam, System.IntPtr lParam);  

		[DllImport("User32.dll", EntryPoint = "PostMessage")]  
		public static extern int PostMessage(
			System.IntPtr hWnd,     // 信息发往的窗口的句柄
			uint Msg,        // 消息ID
			uint wParam,     // 参数1
			uint lParam      // 参数2
			);

		[DllImport("User32.dll", EntryPoint = "PostMessage")]  
		public static extern int PostMessage(
			System.IntPtr hWnd,     // 信息发往的窗口的句柄
			uint Msg,        // 消息ID
			uint wParam,     // 双字类型的参数
			System.IntPtr lParam      // 参数2
			);    

		[DllImport("User32.dll", EntryPoint = "PostMessage")]  
		public static extern int PostMessage(
			System.IntPtr hWnd,     // 信息发往的窗口的句柄
			uint Msg,        // 消息ID
			System.IntPtr wParam,     // 双字类型的参数
			System.IntPtr lParam      // 参数2
			);    

		[DllImport("User32.dll", ExactSpelling = true, CharSet=CharSet.Auto)]
		public static extern bool IsDialogMessage(System.IntPtr hWndDlg, ref Message msg);
    
		[DllImport("User32.dll", CharSet=CharSet.Auto)]
		public static extern bool TranslateMessage(ref Message msg);

		[DllImport("User32.dll", CharSet=CharSet.Auto)]
		public static extern bool DispatchMessage(ref Message msg);
    }
}
