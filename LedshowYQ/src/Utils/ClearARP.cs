using System.Diagnostics;

namespace LedshowYQ.Utils
{
	/// <summary>
	/// 清空arp静态IP地址
	/// </summary>
	public class ClearARP
	{
		public static void ArpDelete()
		{
			// arp -d goes through cmd.exe, which only Windows has
			if (System.Environment.OSVersion.Platform != System.PlatformID.Win32NT) return;
			Process psi=new Process();
			psi.StartInfo.FileName="cmd.exe";
			psi.StartInfo.Arguments="/c arp -d";
			psi.StartInfo.CreateNoWindow=true;
			psi.StartInfo.WindowStyle=ProcessWindowStyle.Hidden;
			// Start does not wait for arp to finish. Close only releases the handle.
			psi.Start();
			psi.Close();
		}
	}
}
