/*
 * Static helpers for the LED controller program. They match broadcast replies from controllers on
 * the network against the screen tree in GobalData.ScreenNodes, pick free IP addresses, and check
 * barcodes and PIDs with XOR and CRC tests. They also choose a default font and provide byte, hex,
 * colour, time-window and file-size utilities. Two broadcast record kinds are handled throughout:
 * BroadCast, whose PID is raw bytes shown as uppercase hex and whose IP is four bytes, and
 * BroadCast2, whose pid, barcode and ip are UTF-16 text cut at the first NUL. Screens are found by
 * walking ScreenNodes[0], whose children are GroupNode items that hold ScreenNode items. Several
 * methods catch exceptions and return a fallback such as null, "", false or -1 instead of
 * throwing.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Linq; 
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Ledshow.CRC;
using LedshowYQ.Model;
using LedshowYQ.BrireLix;
using Microsoft.Win32;
using Dratarex.Utils;

namespace LedshowYQ.Utils
{
    public partial class UtiltsHelper
    {
        /// <summary>
        /// Counts every ScreenNode under all groups of ScreenNodes[0] and returns the count, so a
        /// caller can test for exactly one screen. oneSN is set to the first screen met, then
        /// replaced by any screen whose seq_id equals a non-empty pid; with several matches the
        /// last one wins. With no screens it returns 0 and oneSN stays null. Every group child is
        /// cast to GroupNode and every screen child to ScreenNode, so a node of another type throws
        /// InvalidCastException.
        /// </summary>
        public static int OnCheckScreenOnlyOne(ObservableCollection<AbstractTreeNode> ScreenNodes, out ScreenNode oneSN,string pid)
        {
            int result = 0;
            oneSN = null;
            // ScreenNodes[0] must exist; an empty collection throws ArgumentOutOfRangeException
            // here.
            for (int i = 0; i < ScreenNodes[0].Children.Count; i++)
            {
                GroupNode train = (GroupNode)ScreenNodes[0].Children[i];
                if (train.Children != null && train.Children.Count > 0)
                {
                    for (int screnIndex = 0; screnIndex < train.Children.Count; screnIndex++)
                    {
                        ScreenNode sn = (ScreenNode)train.Children[screnIndex];
                        if (oneSN == null)
                            oneSN = sn;
                        if (!string.IsNullOrEmpty(pid)&& sn.Obj.seq_id.Equals(pid))
                        {
                            oneSN = sn;
                        }
                        result++;
                    }
                } 
            }

            return result;
        }

        /// <summary>
        /// Rates how well one broadcast reply matches screen sn, and a lower number means a
        /// stronger match: 0 when the barcode matches, 1 when the PID matches seq_id, 2 when only
        /// the IP matches and 10 when nothing does. Comparisons ignore case under the current
        /// culture. An obj of neither broadcast kind leaves every field empty, so only the IP test
        /// can succeed, and only when sn.Obj.ip is itself empty.
        /// </summary>
        public static int OnCompileScreenFilters(ScreenNode sn,Object obj)
        {
            string pid = "";
            string simpePid = "";
            string barCode = "";
            string deviceName = "";
            string ipStr = "";
            if (obj is BroadCast)
            {
                BroadCast bc = (BroadCast)obj;
                // For BroadCast the PID is the raw bytes as uppercase hex, e.g. bytes 0x0A,0xBC
                // give "0ABC", the same form that is compared against seq_id below.
                pid = ToHexString(bc.PID);
                simpePid = OnSimplifiedPID(bc.PID);
                // Fixed-size byte fields are decoded with the system default code page, and their
                // NUL padding is removed along with the literal text "&#x0;", the XML character
                // reference for NUL.
                barCode = System.Text.Encoding.Default.GetString(bc.BarcodeID);
                barCode = barCode.Replace("\0", "");
                barCode = barCode.Replace("&#x0;", "");
                deviceName = System.Text.Encoding.Default.GetString(bc.ControllerName);
                deviceName = deviceName.Replace("\0", "");
                deviceName = deviceName.Replace("&#x0;", "");
                ipStr = bc.IP[0] + "." + bc.IP[1] + "." + bc.IP[2] + "." + bc.IP[3];
            }
            else if (obj is BroadCast2)
            {
                BroadCast2 bc = (BroadCast2)obj;
                // BroadCast2 carries UTF-16 text; everything after the first NUL is dropped, then
                // "&#x0;" and one further fixed character are stripped from what remains.
                pid = System.Text.Encoding.Unicode.GetString(bc.pid);
                pid = pid.Split('\0')[0];
                pid = pid.Replace("&#x0;", "");
                pid = pid.Replace("쳌", "");
                barCode =System.Text.Encoding.Unicode.GetString(bc.barcode);
                barCode = barCode.Split('\0')[0];
                barCode = barCode.Replace("&#x0;", "");
                barCode = barCode.Replace("쳌", "");
                ipStr = System.Text.Encoding.Unicode.GetString(bc.ip);
                ipStr = ipStr.Split('\0')[0];
                ipStr = ipStr.Replace("&#x0;", "");
                ipStr = ipStr.Replace("쳌", "");
            }

            // The order of these tests sets the priority: a barcode match is reported even when
            // the PID and IP also match, and an empty barcode or PID never counts as a match.
            if (!string.IsNullOrEmpty(barCode) && sn.Obj.barcode.Equals(barCode, StringComparison.CurrentCultureIgnoreCase))
            {
                return 0;
            }
            else if (!string.IsNullOrEmpty(pid) && sn.Obj.seq_id.Equals(pid, StringComparison.CurrentCultureIgnoreCase))
            {
                return 1;
            }
            else if (sn.Obj.ip.Equals(ipStr, StringComparison.CurrentCultureIgnoreCase))
            {
                return 2;
            }
            else
            {
                return 10;
            }

        }

        /// <summary>
        /// Returns the devices from broadCasts that no ScreenNode in GobalData.ScreenNodes is bound
        /// to. It returns null when broadCasts is null or when anything throws, and the error is
        /// logged. A device counts as bound when a screen's seq_id equals its PID and, if the
        /// device reports a barcode, the screen's barcode also equals it. Devices with neither PID
        /// nor barcode, or with a non-positive screen width or height, are never returned.
        /// </summary>
        public static IList<Object> OnCheckBindingScreen(ConcurrentDictionary<string, object> broadCasts)
        {
            try
            {
                IList<Object> result = new List<Object>();
                if (broadCasts == null)
                {
                    return null;
                }
                // sentDevice starts as an empty list apart from result; once the first add or
                // match happens it is pointed at result itself, so from then on both names share
                // one list.
                IList<Object> sentDevice = new List<Object>();
                foreach (KeyValuePair<string, Object> objs in broadCasts)
                {
                    string barCode = "";
                    string ipStr = "";
                    string pid = "";
                    int screenWidth = 0;
                    int screenHeight = 0;
                    if (objs.Value is BroadCast)
                    {
                        BroadCast bc = (BroadCast)objs.Value;

                        barCode = System.Text.Encoding.Default.GetString(bc.BarcodeID);
                        barCode = barCode.Replace("\0", "");
                        barCode = barCode.Replace("&#x0;", "");
                        ipStr = bc.IP[0] + "." + bc.IP[1] + "." + bc.IP[2] + "." + bc.IP[3];


                        pid = ToHexString(bc.PID);
                        screenWidth = bc.ScreenWidth;
                        screenHeight = bc.ScreenHeight;
                    }
                    else if (objs.Value is BroadCast2)
                    {
                        BroadCast2 bc = (BroadCast2)objs.Value;
                        ipStr = System.Text.Encoding.Unicode.GetString(bc.ip);
                        ipStr = ipStr.Split('\0')[0];
                        ipStr = ipStr.Replace("&#x0;", "");
                        ipStr = ipStr.Replace("쳌", "");
                        pid = System.Text.Encoding.Unicode.GetString(bc.pid);
                        pid = pid.Split('\0')[0];
                        pid = pid.Replace("\0", "");
                        pid = pid.Replace("&#x0;", "");
                        pid = pid.Replace("쳌", "");
                        barCode = System.Text.Encoding.Unicode.GetString(bc.barcode);
                        barCode = barCode.Split('\0')[0];
                        barCode = barCode.Replace("\0", "");
                        barCode = barCode.Replace("&#x0;", "");
                        barCode = barCode.Replace("쳌", "");
                        screenWidth = bc.screen_w;
                        screenHeight = bc.screen_h;
                    }


                    bool isFind = false;
                    // Records with neither identifier are skipped before any screen is examined,
                    // and so are records of an unknown type, which leave both strings empty; so
                    // are zero or negative screen dimensions.
                    if (string.IsNullOrEmpty(pid) && string.IsNullOrEmpty(barCode))
                        continue;
                    if (screenWidth <= 0 || screenHeight <= 0)
                        continue;
                    // With no groups, or an empty first group, the device is added at once;
                    // screens in any later groups are still compared below.
                    if (GobalData.ScreenNodes[0].Children.Count <= 0 || GobalData.ScreenNodes[0].Children[0].Children.Count <= 0)
                    {
                        result.Add(objs.Value);
                    }

                    for (int i = 0; i < GobalData.ScreenNodes[0].Children.Count; i++)
                    {
                        // isFind stops the group walk once a screen bound to this device has been
                        // found.
                        if (isFind)
                        {
                            break;
                        }
                        GroupNode train = (GroupNode)GobalData.ScreenNodes[0].Children[i];
                        foreach (Object obj in train.Children)
                        {
                            if (obj is ScreenNode)
                            {
                                ScreenNode sn = (ScreenNode)obj;


                                // Without a barcode a device is bound by PID alone, compared
                                // ordinally and case-sensitively.
                                if (string.IsNullOrEmpty(barCode))
                                {

                                    // On a match, the entry added earlier for this device, while
                                    // an earlier screen did not match, is taken back out. Worked
                                    // case: screen S1 is bound to A and S2 to B; for device B, S1
                                    // fails so B is added, then S2 matches and B is removed,
                                    // leaving it out of the result.
                                    if (sn.Obj.seq_id == pid)
                                    {
                                        foreach (Object device in sentDevice)
                                        {
                                            if (device is BroadCast)
                                            {
                                                BroadCast bc = (BroadCast)device;
                                                string pidTmp = ToHexString(bc.PID);
                                                if (pidTmp == pid)
                                                {
                                                    result.Remove(device);
                                                    // Leaving the loop right after Remove is required:
                                                    // sentDevice is normally the same list as result,
                                                    // and enumerating it further after a removal would
                                                    // throw InvalidOperationException.
                                                    break;
                                                }
                                            }
                                            else if (device is BroadCast2)
                                            {
                                                BroadCast2 bc = (BroadCast2)device;
                                                string pidTmp = System.Text.Encoding.Unicode.GetString(bc.pid);
                                                pidTmp = pidTmp.Split('\0')[0];
                                                pidTmp = pidTmp.Replace("\0", "");
                                                pidTmp = pidTmp.Replace("&#x0;", "");
                                                pidTmp = pidTmp.Replace("쳌", "");
                                                if (pidTmp == pid)
                                                {
                                                    result.Remove(device);
                                                    break;
                                                }
                                            }
                                        }
                                        // Keeps sentDevice pointed at result so that a later match
                                        // can remove any entry added so far.
                                        sentDevice = result;
                                        isFind = true;
                                        break;
                                    }
                                    else
                                    {
                                        // For a screen not bound to this device, the device is
                                        // added unless an entry with the same PID is already in
                                        // result, so several mismatching screens do not add the
                                        // same PID again.
                                        IList<Object> searchTemp = new List<Object>();
                                        foreach (Object device in result)
                                        {
                                            if (device is BroadCast)
                                            {
                                                BroadCast bc = (BroadCast)device;
                                                string pidTmp = ToHexString(bc.PID);
                                                // Equals here is ordinal and case-sensitive, unlike
                                                // the case-insensitive tests in
                                                // OnCompileScreenFilters.
                                                if (pidTmp.Equals(pid))
                                                {
                                                    searchTemp.Add(bc);
                                                    continue;
                                                }
                                            }
                                            else if (device is BroadCast2)
                                            {
                                                BroadCast2 bc = (BroadCast2)device;
                                                string pidTmp = System.Text.Encoding.Unicode.GetString(bc.pid);
                                                pidTmp = pidTmp.Split('\0')[0];
                                                pidTmp = pidTmp.Replace("\0", "");
                                                pidTmp = pidTmp.Replace("&#x0;", "");
                                                pidTmp = pidTmp.Replace("쳌", "");
                                                if (pidTmp.Equals(pid))
                                                {
                                                    searchTemp.Add(bc);
                                                    continue;
                                                }
                                            }
                                        }
                                        // searchTemp is used only for its count; a non-zero count
                                        // means the PID is already listed.
                                        if (searchTemp != null && searchTemp.Count() > 0)
                                        {
                                            continue;
                                        }
                                        else
                                        {
                                            result.Add(objs.Value);
                                            sentDevice = result;
                                        }
                                    }
                                }
                                else
                                {
                                    // With a barcode, both seq_id and barcode must equal the
                                    // device's values exactly, so a screen with the right PID but
                                    // a different barcode is treated as a mismatch.
                                    if (sn.Obj.seq_id == pid && sn.Obj.barcode == barCode)
                                    {
                                        // Same removal as in the PID-only branch; the entry to
                                        // remove is still found by PID only, not by barcode.
                                        foreach (Object device in sentDevice)
                                        {
                                            if (device is BroadCast)
                                            {
                                                BroadCast bc = (BroadCast)device;
                                                string pidTmp = ToHexString(bc.PID);
                                                if (pidTmp == pid)
                                                {
                                                    result.Remove(device);
                                                    break;
                                                }
                                            }
                                            else if (device is BroadCast2)
                                            {
                                                BroadCast2 bc = (BroadCast2)device;
                                                string pidTmp = System.Text.Encoding.Unicode.GetString(bc.pid);
                                                pidTmp = pidTmp.Split('\0')[0];
                                                pidTmp = pidTmp.Replace("\0", "");
                                                pidTmp = pidTmp.Replace("&#x0;", "");
                                                pidTmp = pidTmp.Replace("쳌", "");
                                                if (pidTmp == pid)
                                                {
                                                    result.Remove(device);
                                                    break;
                                                }
                                            }
                                        }
                                        sentDevice = result;
                                        isFind = true;
                                        break;
                                    }
                                    else
                                    {
                                        // Same PID de-duplication as in the PID-only branch.
                                        IList<Object> searchTemp = new List<Object>();
                                        foreach (Object device in result)
                                        {
                                            if (device is BroadCast)
                                            {
                                                BroadCast bc = (BroadCast)device;
                                                string pidTmp = ToHexString(bc.PID);
                                                if (pidTmp.Equals(pid))
                                                {
                                                    searchTemp.Add(bc);
                                                    continue;
                                                }
                                            }
                                            else if (device is BroadCast2)
                                            {
                                                BroadCast2 bc = (BroadCast2)device;
                                                string pidTmp = System.Text.Encoding.Unicode.GetString(bc.pid);
                                                pidTmp = pidTmp.Split('\0')[0];
                                                pidTmp = pidTmp.Replace("\0", "");
                                                pidTmp = pidTmp.Replace("&#x0;", "");
                                                pidTmp = pidTmp.Replace("쳌", "");
                                                if (pidTmp.Equals(pid))
                                                {
                                                    searchTemp.Add(bc);
                                                    continue;
                                                }
                                            }
                                        }
                                        if (searchTemp != null && searchTemp.Count() > 0)
                                        {
                                            continue;
                                        }
                                        else
                                        {
                                            result.Add(objs.Value);
                                            sentDevice = result;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // On success the list may be empty but is not null.
                return result;
            }
            catch (Exception ex)
            {
                // Any exception, such as an empty GobalData.ScreenNodes or a group node of another
                // type, yields null rather than a partial list.
                logger.ErrorFormat("OnShowList >> ERROR>{0:s}", ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Returns false when a device with a different PID already reports the given ip; a device
        /// with the same PID may share it. Returns true when no such device exists, including for
        /// an empty dictionary. Comparisons are ordinal and case-sensitive, and a null dictionary
        /// throws.
        /// </summary>
        public static bool OnCheckIPByPID(string pid,string ip, ConcurrentDictionary<string, object> broadCasts)
        {
            foreach (KeyValuePair<string, object> objs in broadCasts)
            {
                if (objs.Value is BroadCast)
                {
                    BroadCast bc = (BroadCast)objs.Value; 
                    // Decoded the same way as in OnCompileScreenFilters, so pid must be in that
                    // form (uppercase hex for BroadCast) to compare equal.
                    string ipTemp = bc.IP[0] + "." + bc.IP[1] + "." + bc.IP[2] + "." + bc.IP[3]; 

                    string pidTemp = UtiltsHelper.ToHexString(bc.PID); 

                    if (!pidTemp.Equals(pid))
                    {
                        if (ipTemp.Equals(ip))
                        {
                            return false;
                        }
                    }
                }
                else if (objs.Value is BroadCast2)
                {
                    BroadCast2 bc = (BroadCast2)objs.Value;
                    string ipTemp = System.Text.Encoding.Unicode.GetString(bc.ip);
                    ipTemp = ipTemp.Split('\0')[0];
                    ipTemp = ipTemp.Replace("&#x0;", "");
                    ipTemp = ipTemp.Replace("쳌", "");

                    string pidTemp = System.Text.Encoding.Unicode.GetString(bc.pid);
                    pidTemp = pidTemp.Split('\0')[0];
                    pidTemp = pidTemp.Replace("\0", "");
                    pidTemp = pidTemp.Replace("&#x0;", "");
                    pidTemp = pidTemp.Replace("쳌", "");


                    if (!pidTemp.Equals(pid))
                    {
                        if (ipTemp.Equals(ip))
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Returns tmp_ip, or the first address after it that GobalData.OnDetermineIPInfoNoConflict
        /// accepts for uniqueidentifier, stepping the last octet up by one each time. On any
        /// exception it logs and returns "", for example when tmp_ip lacks four numeric
        /// dot-separated parts.
        /// </summary>
        public static string OnCheckIP(string uniqueidentifier, string tmp_ip)
        {
            try
            {
                ScreenNode other;
                bool noConflict = GobalData.OnDetermineIPInfoNoConflict(uniqueidentifier, tmp_ip, GobalData.ScreenNodes,null, out other, "");
                while (!noConflict)
                {
                    // Only the third and fourth octets of the current address are kept; each
                    // candidate is rebuilt with "192.168." as its first two octets.
                    string[] arrIp = tmp_ip.Split(new char[] { '.' });

                    int ip4 = int.Parse(arrIp[3]);
                    string ip3 = arrIp[2];
                    ip4++;
                    if (ip4 > 255)
                    {
                        ip3 = (int.Parse(ip3) + 1).ToString();
                        ip4 = 2;
                    }
                    tmp_ip = "192.168." + ip3.ToString() + "." + ip4.ToString();
                    noConflict = GobalData.OnDetermineIPInfoNoConflict(uniqueidentifier, tmp_ip, GobalData.ScreenNodes,  null, out other, "");



                }
                return tmp_ip;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnCheckIP >> ERROR>{0:s}", ex.Message);
                return "";
            }
        }

        /// <summary>
        /// Scans last octets 2 to 254 on the first three octets of addrIP and returns the first one
        /// whose address neither answers a ping nor finishes a TCP connect to port within 3
        /// seconds. The ip4 argument is overwritten on the first pass, and if no octet qualifies
        /// the result is 254, the last one tried. Each probe can block for about 3.5 seconds, so a
        /// full scan can take many minutes.
        /// </summary>
        public static int OnCheckIPExist(int ip4,string addrIP,int port)
        {
            for (int i = 2; i < 255; i++)
            {
                if (i != 0)
                {
                    ip4 = i;
                }
                string[] arrIp = addrIP.Split(new char[] { '.' });
                string str = arrIp[0] + "." + arrIp[1] + "." + arrIp[2] + "." + ip4.ToString();
                Ping pingSender = new Ping();
                PingOptions pingOptions = new PingOptions();
                pingOptions.DontFragment = true;
                string data = "a";
                byte[] buffer = System.Text.Encoding.ASCII.GetBytes(data);
                int timeout = 500;
                PingReply pingReply = pingSender.Send(str, timeout);
                // A ping reply means the address is taken, so the next octet is tried.
                if (pingReply.Status == IPStatus.Success)
                {
                    continue;
                }
                else
                {
                    TcpClient tcpClient = new TcpClient();
                    IAsyncResult result = tcpClient.BeginConnect(str, port, null, null);
                    System.Threading.WaitHandle waitHandle = result.AsyncWaitHandle;

                    try
                    {
                        // Only a connect that neither succeeds nor fails within 3 seconds marks
                        // the address as free. A completed connect falls through to the next
                        // octet: a successful one leaves the try normally, and a refused one
                        // throws from EndConnect into the catch.
                        if (!result.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(3), false))
                        {
                            return ip4;
                        }
                        else
                        {
                            tcpClient.EndConnect(result);
                        }
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                    finally
                    {
                        // Closing in finally releases the client and the wait handle on every
                        // path, including the early return.
                        tcpClient.Close();
                        waitHandle.Close();
                    }
                }
            }
            return ip4;
        }

        /// <summary>
        /// Returns the font selected in cmbFont, or a default from GobalData.SystemFont when there
        /// is no combo or nothing is selected. The list is walked in its own order and the first
        /// font that matches any rule for the language wins, so list order, not rule order, decides
        /// between two installed candidates. Returns null when no font matches.
        /// </summary>
        public static SystemFontsInfo FontName(System.Windows.Forms.ComboBox cmbFont, int languageIndex, string selectFont = "Microsoft YaHei")
        {
            SystemFontsInfo fonts = null;
            if (cmbFont == null || cmbFont.SelectedIndex < 0)
            {
                foreach (SystemFontsInfo sf in GobalData.SystemFont)
                {
                    // For language index 2 or 3 the rules are selectFont (exact name in either
                    // family field), Microsoft YaHei UI, Microsoft YaHei under its English or
                    // Chinese name, then the Song families.
                    if (languageIndex == 2 || languageIndex == 3)//简体
                    {
                        //选中的字体  
                        if (sf.SysFont.FamilyChinesName == selectFont || sf.SysFont.FamilyName == selectFont)
                        {
                            fonts = sf;
                            break;
                        }
                        if (sf.SysFont.FamilyChinesName.Equals("microsoft yahei ui", StringComparison.CurrentCultureIgnoreCase) || sf.SysFont.FamilyName.Equals("microsoft yahei ui", StringComparison.CurrentCultureIgnoreCase))
                        {
                            fonts = sf;
                            break;
                        }
                        //微软雅黑  
                        if (sf.SysFont.FamilyChinesName == "微软雅黑" || sf.SysFont.FamilyName == "微软雅黑" || sf.SysFont.FamilyName.Equals("microsoft yahei", StringComparison.CurrentCultureIgnoreCase) || sf.SysFont.FamilyChinesName.Equals("microsoft yahei", StringComparison.CurrentCultureIgnoreCase))
                        {
                            fonts = sf;
                            break;
                        }
                        if (sf.SysFont.FamilyChinesName == "宋体"||sf.SysFont.FamilyName.Equals("simsun",StringComparison.CurrentCultureIgnoreCase)|| sf.SysFont.FamilyChinesName.Equals("simsun", StringComparison.CurrentCultureIgnoreCase) || sf.SysFont.FamilyChinesName.Equals("华文宋体") || sf.SysFont.FamilyName.Equals("华文宋体"))
                        {
                            fonts = sf;
                            break;
                        }
                        // A KaiTi match does not break: it is kept only if no later font in the
                        // list matches a rule, and a later KaiTi replaces it.
                        if (sf.SysFont.FamilyChinesName.Equals("KaiTi", StringComparison.CurrentCultureIgnoreCase) || sf.SysFont.FamilyName.Equals("KaiTi", StringComparison.CurrentCultureIgnoreCase))
                        {
                            fonts = sf;
                        }
                    }
                    else
                    {
                        // For every other language index, the first font named KaiTi, Arial,
                        // Microsoft YaHei or Tahoma (ignoring case) is returned, and selectFont is
                        // not consulted.
                        if (sf.SysFont.FamilyChinesName.Equals("KaiTi", StringComparison.CurrentCultureIgnoreCase) || sf.SysFont.FamilyName.Equals("KaiTi", StringComparison.CurrentCultureIgnoreCase))
                        {
                            fonts = sf;
                            break;
                        }
                        if (sf.SysFont.FamilyChinesName.Equals("arial", StringComparison.CurrentCultureIgnoreCase) || sf.SysFont.FamilyName.Equals("arial", StringComparison.CurrentCultureIgnoreCase))
                        {
                            fonts = sf;
                            break;
                        }
                        if (sf.SysFont.FamilyChinesName.Equals("microsoft yahei", StringComparison.CurrentCultureIgnoreCase) || sf.SysFont.FamilyName.Equals("microsoft yahei", StringComparison.CurrentCultureIgnoreCase))
                        {
                            fonts = sf;
                            break;
                        }
                        if (sf.SysFont.FamilyChinesName.Equals("tahoma", StringComparison.CurrentCultureIgnoreCase) || sf.SysFont.FamilyName.Equals("tahoma", StringComparison.CurrentCultureIgnoreCase))
                        {
                            fonts = sf;
                            break;
                        }
                    }
                }
            }
            else
            {
                // The selected item is cast directly, so the combo must be filled with
                // SystemFontsInfo objects.
                return (SystemFontsInfo)cmbFont.SelectedItem;
            }
                
            return fonts;

        }


        /// <summary>
        /// Blocks the calling thread for count times sleepTime seconds in count separate sleeps,
        /// e.g. count 3 and sleepTime 2 wait 6 seconds; a zero or negative count returns at once.
        /// </summary>
        public static void OnSleep(int count, int sleepTime)
        {
            for (int i = 0; i < count; i++)
            {
                System.Threading.Thread.Sleep(sleepTime * 1000);
            }
        }

        public static bool IsLegalTime(DateTime dt, string time_intervals)
        {
            // The time of day is packed as HHMMSS into one number, e.g. 09:30:15 becomes 93015;
            // the date part of dt is ignored.
            int current = dt.Hour * 10000 + dt.Minute * 100 + dt.Second;
            var portions = time_intervals.Split(';');
            // Each ';'-separated window "HHMMSS-HHMMSS" is tested with both bounds included.
            // Example: with "080000-120000;130000-180000", 09:30:15 falls in the first window and
            // gives true, while 12:30:00 gives false. Blank or malformed portions are ignored. A
            // window whose start is later than its end matches nothing, so a span over midnight
            // has to be given as two windows.
            foreach (string portion in portions)
            {
                if (string.IsNullOrWhiteSpace(portion))
                    continue;
                // The pattern fixes the lengths and allows only ASCII digits, so both substrings
                // exist and the parses below succeed for any portion that gets past it.
                if (!System.Text.RegularExpressions.Regex.IsMatch(portion, @"^[0-9]{6}-[0-9]{6}$"))
                    continue;
                string start = portion.Substring(0, 6);
                string end = portion.Substring(7, 6);
                int startInt;
                int endInt;
                if (!Int32.TryParse(start, out startInt))
                    continue;
                if (!Int32.TryParse(end, out endInt))
                    continue;
                if (startInt <= current && current <= endInt)
                    return true;
            }
            return false;
        }

       

        /// <summary>
        /// Tells whether barcode barcodeDT fits device type devcieType, using the BarcodeDeviceType
        /// text (baroce) of that type's entry in GobalData.DeviceListXml. Both strings need at
        /// least five characters; shorter input, or a null result from the lookup, throws inside
        /// the try and gives false after logging. An exact match of the two strings is accepted at
        /// the end, whatever the earlier branches decided.
        /// </summary>
        public static bool OnCheckBarcode(int devcieType,string barcodeDT)
        {
            bool flag = false;
            try
            {
                int index_type = -1;
                int index_device = -1;
                XmlElement ptreeVersion = DeviceListXmlTools.Get_device_list_device_from_device_type(GobalData.DeviceListXml, devcieType, ref index_type, ref index_device);
                 string baroce = ptreeVersion.SelectSingleNode(ProgramInfoXmlString.BarcodeDeviceType).InnerText;
                 string barTpye = barcodeDT.Substring(0, 4);
                 string barDt = barcodeDT.Substring(4, 1);
                 string barHead = barcodeDT.Substring(0, 3);
                 string barNumber = barcodeDT.Substring(0, 2);
                 // preDt is the characters at positions 3 and 4 of baroce, e.g. "ABC12" gives
                 // "12".
                 string preDt = baroce.Substring(3, 1) + baroce.Substring(4, 1);
                 
                 // For barcodes starting "0YQ1", the fifth barcode character must appear anywhere
                 // in baroce.
                 if (barTpye.Equals("0YQ1"))
                 {
                     if (baroce.Contains(barDt))
                     {
                         flag = true;
                     }
                 }
                 else if (barNumber.Equals("0Y"))
                 {
                     if (barTpye.Equals("0Y1SW") || barcodeDT.Equals("0Y1SW"))
                     {
                         flag = true;
                     }
                     else if (barTpye.Equals("0Y1M") || barcodeDT.Equals("0Y1M"))
                     {
                         flag = true;
                     }
                     else if(barTpye.Equals("PY5E"))
                     { 
                         flag = true;
                     }
                     else if (baroce.Contains("("))
                     {
                         string[] arrbaroce = baroce.Split(new char[] { '(' });
                         string tailDt = arrbaroce[arrbaroce.Length - 1];
                         tailDt = tailDt.Replace(")", "");
                         if(barcodeDT.Contains(arrbaroce[0]))
                         {
                             flag = true;
                         }
                         else if (tailDt.Contains("/"))
                         {
                             string[] arrTailDt = tailDt.Split(new char[] { '/' });
                             foreach (string temp in arrTailDt)
                             {
                                 if (barcodeDT.Contains(baroce.Substring(3, 1) + temp))
                                 {
                                     flag = true;
                                     break;
                                 }

                             }
                         }
                         else if (barcodeDT.Contains(baroce.Substring(3, 1) + tailDt))
                         {
                             flag = true;
                         }
                     }
                     else if (barcodeDT.Contains(preDt))
                     {
                         flag = true;
                     }
                 }
                 else if (barTpye.Equals("PY5E"))
                 {
                     flag = true;
                 }

                 if (barcodeDT == baroce)
                 {
                     flag = true;
                 }

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnCheckBarcode >> ERROR>{0:s}", ex.Message);
            }
            return flag;

        }
       
        /// <summary>
        /// Checks a PID given as hex text. It must decode to at least 16 bytes with first byte 80,
        /// byte 14 must equal the XOR of bytes 1 to 13, and byte 15 must equal the two's-complement
        /// negation of byte 14. The XOR is tried first with start value 0 and then with byte 0 as
        /// the start value. Example: if bytes 1 to 13 XOR to 0x12, byte 14 must be 0x12 and byte 15
        /// 0xEE. Shorter input throws from Array.Copy or indexing, and invalid hex throws from
        /// ToBytes.
        /// </summary>
        public static bool OnCheckPID(string pid)
        {
            byte[] arrPID = ToBytes(pid);
            if (arrPID[0] == 80)
            {
                byte[] tempPID = new byte[14];

                // Only the first 14 bytes enter the checksum, and ExclusiveOR itself then skips
                // byte 0.
                Array.Copy(arrPID, tempPID, 14);

                //如果CRC值最低BYTE==PID最后１BYTE，则CRC计算时计数参数初始值为0
                byte crc = ExclusiveOR(tempPID, tempPID.Length, 0);
                if (crc == arrPID[14])
                {
                    // ~crc is computed as an int, so the cast keeps only the low byte: crc 0x12
                    // gives 0xEE.
                    byte crcTmp = (byte)(~crc + 1);//取反并加1
                    if (crcTmp != arrPID[15])
                    {
                        logger.Info("OnCheckPID >> fail");
                        return false;
                    }
                }
                else
                {
                    //如果CRC值最低BYTE==PID最后１BYTE，则CRC计算时计数参数初始值为PID[0]
                    crc = ExclusiveOR(tempPID, tempPID.Length, tempPID[0]);
                    if (crc == arrPID[14])
                    {
                        byte crcTmp = (byte)(~crc + 1);//取反并加1
                        if (crcTmp != arrPID[15])
                        {
                            logger.Info("OnCheckPID >> fail");
                            return false;
                        }
                    }
                    else
                    {
                        logger.Info("OnCheckPID >> fail");
                        return false;
                    }
                }
                return true;
            }
            else
                return false;

        }

        /// <summary>
        /// XORs data[1] through data[length-1] into the start value result. data[0] is never
        /// included, so a caller that wants it must pass it as the start value, as OnCheckPID does.
        /// length must not exceed data.Length. Example: {0x50,0x01,0x02} with length 3 and start 0
        /// gives 0x03.
        /// </summary>
        public static byte ExclusiveOR(byte[] data, int length, byte result = 0)
        {
            for (int i = 1; i < length; i++)
            {
                result ^= data[i];
            }
            return result;
        }

        /// <summary>
        /// 根据过滤后将CRC 转换为MAC值
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        public static string OnSimplifiedPID(byte[] pid)
        {
            // The result is the hex of the CRC32 bytes followed by the hex of a CRC16 taken over
            // those CRC32 bytes, both computed with argument 44; OnCheckSimplifiedPID depends on
            // that trailing CRC16.
            byte[] bytes = Ledshow.CRC.CRC.crc32(pid, 44);
            byte[] bytes1 = Ledshow.CRC.CRC.crc16(bytes, 44);
            string strnewPID = ToHexString(bytes);
            string nPID = ToHexString(bytes1);
            string newPID = strnewPID + nPID;
            return newPID;
        }

        /// <summary>
        /// 根据过滤后将MAC 转换为CRC值来判断
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        public static bool OnCheckSimplifiedPID(string pid)
        {
            try
            {
                // Decodes the hex and runs crc16 with the same argument 44 over all of it,
                // including the trailing CRC16 that OnSimplifiedPID appended. The string passes
                // only when ByteUtils.ToInt reads that CRC as zero. Invalid hex throws to the
                // caller, because the catch rethrows.
                byte[] bytes1 = ToBytes(pid);
                byte[] bytes2 = Ledshow.CRC.CRC.crc16(bytes1, 44);
                int result = ByteUtils.ToInt(bytes2, true);
                return result == 0;
            }
            catch (Exception )
            {
                throw;
            }
            
        }

        /// <summary>
        /// Each byte becomes two uppercase hex digits, so the result has twice as many characters
        /// as there are bytes; null gives "", and ToBytes reverses the conversion.
        /// </summary>
        public static string ToHexString(byte[] bytes) // 0xae00cf => "AE00CF"
        {
            string hexString = string.Empty;
            if (bytes != null)
            {
                StringBuilder strB = new StringBuilder();

                for (int i = 0; i < bytes.Length; i++)
                {
                    strB.Append(bytes[i].ToString("X2"));
                }
                hexString = strB.ToString();
            }
            return hexString;
        }

        public static byte[] ToBytes(string hex)
        {
            // An odd-length string gets a leading "0", so "ABC" becomes "0ABC" and decodes to
            // {0x0A, 0xBC}. Null input throws, and so does a non-hex pair (FormatException from
            // Convert.ToByte).
            string str2 = (hex.Length % 2 == 1) ? ("0" + hex) : hex;
            byte[] buffer = new byte[str2.Length / 2];
            for (int i = 0; i < buffer.Length; i++)
            {
                int startIndex = 2 * i;
                string s = str2.Substring(startIndex, 2); 
                buffer[i] = Convert.ToByte(s, 0x10);  
            }
            return buffer;
        }

        public static byte[] IntToBytes(int value)
        {
            // Little-endian, lowest byte first: 0x01020304 gives {04, 03, 02, 01}.
            byte[] src = new byte[4];
            src[3] = (byte)((value >> 24) & 0xFF);
            src[2] = (byte)((value >> 16) & 0xFF);
            src[1] = (byte)((value >> 8) & 0xFF);
            src[0] = (byte)(value & 0xFF);
            return src;
        }

        public static byte[] IntToBytes2(int value)
        {
            // Big-endian counterpart of IntToBytes: 0x01020304 gives {01, 02, 03, 04}.
            return new byte[] { (byte)(value >> 24 & 0xFF),(byte)(value >> 16 & 0xFF), 
                (byte)(value >> 8 & 0xFF), (byte)(value & 0xFF)
         };
        }

        public static uint ToRGB(Color color)
        {
            // Packs red into the lowest byte, then green, then blue, and drops alpha: R 0x11, G
            // 0x22, B 0x33 give 0x00332211, the layout of a Win32 COLORREF.
            return (uint)color.R | (uint)color.G << 8 | (uint)color.B << 16;
        }



        /// <summary> 
        /// 判断XML文件是否被打开 
        /// </summary> 
        /// <param name="fileName">文件所在路径名</param> 
        /// <returns>TRUE or FALSE</returns> 
        public static bool IsFileInUse(string fileName)
        {
            // inUse starts true, so any failure to open, not only a sharing violation, reports the
            // file as in use; a missing file reports false.
            bool inUse = true;
            if (File.Exists(fileName))
            {
                FileStream fs = null;
                try
                {
                    // Opening for read while letting others only read fails when another handle
                    // holds write access or denies sharing.
                    fs = new FileStream(fileName, FileMode.Open,
                    FileAccess.Read, FileShare.Read);
                    inUse = false;
                }
                catch (Exception ex)
                {
                    System.Console.WriteLine(ex.Message.ToString());
                }
                finally
                {
                    if (fs != null) fs.Close();
                }
                return inUse;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 检测是否有中文字符 
        /// </summary>
        /// <param name="cString"></param>
        /// <returns></returns>
        public static bool IsChinese(string cString)
        {
            try
            {
                // Checks one character at a time against the CJK range U+4E00 to U+9FA5 and
                // returns true at the first hit; characters outside that range, such as CJK
                // punctuation, do not count. A null string throws inside the try and is logged,
                // giving false.
                for (int i = 0; i < cString.Length; i++)
                {
                    string str = cString.Substring(i, 1);
                    if (System.Text.RegularExpressions.Regex.IsMatch(str, @"^[\u4e00-\u9fa5]$"))
                    {
                        return true;
                    }
                }
                return false;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("IsChinese >> ERROR>{0:s}", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 获取节目大小
        /// </summary>
        /// <param name="screenNode"></param>
        /// <returns></returns>
        public static long GetProgramSize(ScreenNode screenNode)
        {
            // Sums the byte sizes of the picture, video and audio files used by the checked
            // programs (is_checked not 0) of screenNode; other child node types add nothing. Files
            // not found under any candidate path are skipped without error. Any exception makes
            // the whole result -1, which callers must tell apart from a real size.
            try
            {
                long programSize = 0;
                foreach (object programInfo in screenNode.Children)
                {
                    if (programInfo is ProgramInfoNode)
                    {
                        ProgramInfoNode pin = (ProgramInfoNode)programInfo;
                        if (pin.Obj.is_checked == 0)
                            continue;
                        foreach (object unitCtrl in pin.Children)
                        {
                            if (unitCtrl is PictureNode)
                            {
                                PictureNode pn = (PictureNode)unitCtrl;
                                foreach (Alrerel.Xml.PictureUnitType item in pn.Obj.Items)
                                {
                                    string strFileName = item.file_path;
                                    // A path that does not exist as given is tried under the
                                    // project root first. The other folders are then tried in
                                    // turn until one of them holds the file.
                                    if (!File.Exists(item.file_path))
                                    {
                                        strFileName = GobalData.ProjectPath + item.file_path;
                                        if (!File.Exists(strFileName))
                                            strFileName = GobalData.ProjectPath + GobalData.projectPath + item.file_path;
                                        if (!File.Exists(strFileName))
                                            strFileName = GobalData.ProjectPath + GobalData.projectResourcePath + item.file_path;
                                        if (!File.Exists(strFileName))
                                            strFileName = GobalData.ProjectPath + GobalData.projectResourcePicPath + item.file_path;
                                    }
                                    // Each fallback test checks the path assigned last, so the
                                    // first candidate that exists is kept; if none exists the item
                                    // adds nothing.
                                    if (!File.Exists(strFileName))
                                        continue;
                                    // The file is opened only to read its Length and is closed by
                                    // using at once; if another process holds it for writing, the
                                    // open throws and the catch turns the total into -1.
                                    using (FileStream fs = new FileStream(strFileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                                    {
                                        programSize += fs.Length;
                                    }
                                }
                            }
                            else if (unitCtrl is VideoNode)
                            {
                                VideoNode pn = (VideoNode)unitCtrl;
                                foreach (Alrerel.Xml.VideoUnitType item in pn.Obj.video_unit)
                                {
                                    // Videos try src_file_path through the same chain of folders
                                    // first, and fall back to file_path only when no candidate for
                                    // src_file_path exists.
                                    string strFileName = item.src_file_path;
                                    if (!File.Exists(strFileName))
                                    {
                                        strFileName = GobalData.ProjectPath + item.src_file_path;
                                        if (!File.Exists(strFileName))
                                            strFileName = GobalData.ProjectPath + GobalData.projectPath + item.src_file_path;
                                        if (!File.Exists(strFileName))
                                            strFileName = GobalData.ProjectPath + GobalData.projectResourcePath + item.src_file_path;
                                        if (!File.Exists(strFileName))
                                            strFileName = GobalData.ProjectPath + GobalData.projectResourcePicPath + item.src_file_path;
                                    }
                                    if (!File.Exists(strFileName))
                                    {
                                        strFileName = item.file_path;
                                        if (!File.Exists(strFileName))
                                            strFileName = GobalData.ProjectPath + item.file_path;

                                        if (!File.Exists(strFileName))
                                            strFileName = GobalData.ProjectPath + GobalData.projectPath + item.file_path;
                                        if (!File.Exists(strFileName))
                                            strFileName = GobalData.ProjectPath + GobalData.projectResourcePath + item.file_path;
                                        if (!File.Exists(strFileName))
                                            strFileName = GobalData.ProjectPath + GobalData.projectResourcePicPath + item.file_path;
                                    }
                                    if (!File.Exists(strFileName))
                                        continue;
                                    using (FileStream fs = new FileStream(strFileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                                    {
                                        programSize += fs.Length;
                                    }
                                }
                            }
                            else if (unitCtrl is AudioNode)
                            {
                                AudioNode an = (AudioNode)unitCtrl;
                                foreach (Alrerel.Xml.AudioUnitType item in an.Obj.audio_unit)
                                {
                                    // Audio items use the same fallback chain on file_path.
                                    string strFileName = item.file_path;
                                    if (!File.Exists(item.file_path))
                                    {
                                        strFileName = GobalData.ProjectPath + item.file_path;
                                        if (!File.Exists(strFileName))
                                            strFileName = GobalData.ProjectPath + GobalData.projectPath + item.file_path;
                                        if (!File.Exists(strFileName))
                                            strFileName = GobalData.ProjectPath + GobalData.projectResourcePath + item.file_path;
                                        if (!File.Exists(strFileName))
                                            strFileName = GobalData.ProjectPath + GobalData.projectResourcePicPath + item.file_path;
                                    }
                                    if (!File.Exists(strFileName))
                                        continue;
                                    using (FileStream fs = new FileStream(strFileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                                    {
                                        programSize += fs.Length;
                                    }

                                }
                            }
                        }

                    }

                }
                return programSize;
            }
            catch (Exception)
            {
                return -1;
            }
        }


    }
}
