/*
 * Handles the application's own window messages sent to the main form and turns each one into
 * changes to the screen tree, the preview renderer, the subtitle pad or the status bar. DefWndProc
 * switches on the message id. Network callbacks unmarshal card records from LParam, match them by
 * id or barcode against the ScreenNode held in each level-1 tree node, swap that node's icon, and
 * merge cards into BroadCastList through AddBroadCastsCard before OnRefreshNewCardList runs.
 * Subtitle and conversion messages are forwarded to LedPadLib, LedScreen or GobalData.Poem, and
 * MSG_Init_View rebuilds each screen's renderer content from GobalData.ScreenNodes. Shared state
 * touched here includes OnlineCards, BroadCastList, GobalData.UseIP, LoadAreaFinish and
 * PCNetworkTimer, which two of the connect handlers switch off while they work and back on
 * afterwards. Any exception is caught at the end and logged, so the rest of that message's work is
 * skipped.
 */
using GNU.Gettext.WinForms;
using LedshowCommand;
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Alrerel.DynamicallyPre;
using Alrerel.TextEdit;
using Alrerel.Utils;
using Alrerel.Xml;
using LedshowYQ.Model;
using LedshowYQ.PopView;
using LedshowYQ.Utils;
using DateTime = System.DateTime;
using Newtonsoft.Json;


namespace LedshowYQ
{
    /// <summary>
    /// 主界面类
    /// </summary>
    public partial class LedshowYQMain : Form, IMessageFilter
    {
        /// <summary>
        /// 界面初始化消息
        /// </summary>
        private const int MSG_Init_View = 1241;

        /// <summary>
        /// 新建/打开字幕编辑界面（发送者：SubtitleView 的 WM_EDITORFORM / WM_OPENEDITORFORM）、
        /// Excel 表格更新（PictureView1 发送 1328）
        /// </summary>
        private const int MSG_NewSubTitle = 1271;
        /// <summary>
        /// Carries an EditFormInfo in LParam and is handled by LedPadLib.OpenPad. MSG_NewSubTitle
        /// reads the same structure but calls NewPad with the extra NewLayout value and also sets
        /// the focus item.
        /// </summary>
        private const int MSG_OpenSubTitleEdit = 1273;
        /// <summary>
        /// Handled by replaying the current screen's display key through LedScreen.PlayObj with
        /// empty string arguments.
        /// </summary>
        private const int MSG_Location_Sheet_Updata = 1328;

        /// <summary>
        /// 字幕编辑器、字幕转换与联网库回送主界面的消息
        /// </summary>
        private const int MSG_ONLINE_CARDLIST = 1242;
        /// <summary>
        /// These three conversion ids are spaced 0x14 apart. Each carries its value in WParam,
        /// which goes to GobalData.Poem as an int: percent to OnUpdateProcess, step to
        /// OnConvertState and time to OnConvertTime.
        /// </summary>
        private const int MSG_SUB_FILE_PERCENT = 0x596;
        private const int MSG_SUB_FILE_STEP = 0x5AA;
        private const int MSG_SUB_CONVERT_TIME = 0x5BE;
        private const int MSG_SUB_CONVERT_STATE = 1246;
        /// <summary>
        /// Its WParam, turned into text, goes through FormPublicMethod.OnConvertStringToBool to
        /// decide whether the whole project is reloaded from GobalData.StartUpXmlPath before the
        /// screen property view is refreshed.
        /// </summary>
        private const int ChangeTextByController = 1247;
        /// <summary>
        /// LParam carries the area key, cast to uint, and WParam the third argument given to
        /// LedScreen.ChangeRtxt for the current screen's display key.
        /// </summary>
        private const int ChangeRtxtContent = 1274;
        /// <summary>
        /// WParam is the string key and LParam the area key. LedScreen.ChangeTxtContent takes them
        /// in the opposite order, area first.
        /// </summary>
        private const int ChangeTextContent = 1275;
        /// <summary>
        /// Triggers LedScreen.RefreshItem for the current screen's display key.
        /// </summary>
        private const int TM_EVENT_REFRESH = 1276;

        /// <summary>
        /// Receives messages left for default processing and dispatches the application's own ids.
        /// Each handled case ends with break or return, which keeps the message from
        /// base.DefWndProc. Only the default branch calls it.
        /// </summary>
        protected override void DefWndProc(ref Message m)
        {
            try
            {
                // Only the SC_DOUBLE_MAXMIZE command is intercepted. Any other WM_SYSCOMMAND
                // continues into the switch and, matching no case here, reaches base.DefWndProc
                // through the default branch.
                if (m.Msg == WM_SYSCOMMAND)
                {
                    if (m.WParam.ToInt32() == SC_DOUBLE_MAXMIZE) //屏蔽双击最大化
                    {
                        // Returning before the switch means this command is never passed to
                        // base.DefWndProc. WParam is cleared on the way out.
                        m.WParam = IntPtr.Zero;
                        return;
                    }

                }
                switch (m.Msg)
                {

                    case MSG_ONLINE_CARDLIST:
                        {
                            // WParam is the number of records and LParam points to them laid out
                            // back to back, 40 bytes each. For 3 cards the buffer is 120 bytes,
                            // with records at offsets 0, 40 and 80.
                            int onlineCount = (int)m.WParam; //为返回的在线卡数量
                            IntPtr ptrRecv = m.LParam;
                            byte[] bRecv = new byte[onlineCount * 40];
                            // With zero records the loop body never runs, so the empty array is
                            // assigned here to make sure OnlineCards is still replaced.
                            if (onlineCount == 0)
                            {
                                OnlineCards = bRecv;
                            }
                            for (int iSr = 0; iSr < onlineCount; iSr++)
                            {
                                // Each pass copies record iSr from LParam into the same offset
                                // of the buffer; both the source pointer and the destination
                                // offset move by 40 bytes with iSr.
                                Marshal.Copy(IntPtr.Add(ptrRecv, iSr * 40), bRecv, iSr * 40, 40); //套接字地址结构的长度为40 
                                OnlineCards = bRecv;
                            }
                            break;
                        }
                    case MSG_SUB_FILE_PERCENT:
                        {
                            // On a 64-bit process the IntPtr-to-Int32 cast throws
                            // OverflowException if WParam does not fit in 32 bits, and the outer
                            // catch logs it. The unsigned round trip leaves the int value
                            // unchanged, so -1 arrives as -1.
                            UInt32 uPos = (UInt32)((Int32)m.WParam);

                            GobalData.Poem.OnUpdateProcess((int)uPos);

                            break;
                        }

                    case MSG_SUB_FILE_STEP:
                        {
                            // Same cast round trip as the percent message, so the step value
                            // reaches OnConvertState unchanged.
                            UInt32 uStep = (UInt32)((Int32)m.WParam);

                            GobalData.Poem.OnConvertState((int)uStep);

                            break;
                        }
                    case MSG_SUB_CONVERT_TIME:
                        {
                            // Same cast round trip again, so the time value reaches OnConvertTime
                            // unchanged.
                            UInt32 uTime = (UInt32)((Int32)m.WParam);

                            GobalData.Poem.OnConvertTime((int)uTime);


                            break;
                        }
                    // LParam points to a YBSocketInfo. For each screen, a match on seq_id against
                    // PID or on strip_seq_id against StripPID is tried first. Only when that fails
                    // is a non-empty Barcode compared. A matched screen gets device parameters and
                    // its heartbeat interval sent through the card's connection handle, then the
                    // connected icon.
                    case LedNetServerLibCallbackMessage.SERVER_BEADCAST_CONNECT://收到发送联网卡广播
                        {
                            //先修改屏状态显示为连接
                            YBSocketInfo info = (YBSocketInfo)Marshal.PtrToStructure(m.LParam, typeof(YBSocketInfo));
                            // Only root nodes and their direct children are visited, and the Level
                            // == 1 test keeps the screen nodes. Their Tag must be a ScreenNode;
                            // otherwise screen.Obj throws and the outer catch ends this handler.
                            foreach (TreeNode nodeV in LeftView.treePanelView.programTreeView.Nodes)
                            {
                                foreach (TreeNode node in nodeV.Nodes)
                                {
                                    if (node.Level == 1)
                                    {
                                        ScreenNode screen = node.Tag as ScreenNode;
                                        // The loop does not stop at the first hit, so when several
                                        // screens share the same id every one of them is
                                        // configured.
                                        if (screen.Obj.seq_id == info.PID || screen.Obj.strip_seq_id.Equals(info.StripPID))//有网卡id编号相同的情况
                                        {
                                            byte[] sendParam = new byte[6];
                                            // sendParam is a zeroed six-byte buffer, and the card
                                            // is addressed by the dwhand handle taken from the
                                            // broadcast. The device parameters are sent before the
                                            // heartbeat interval is set.
                                            LedNetServerLibAPI.SetDevParam(info.dwhand, 0, 0, 5, 2, (short)screen.Obj.device_type, 150, sendParam);
                                            LedNetServerLibAPI.SetLedAliveTick(info.dwhand, screen.Obj.heartbeat_interval); //设置定时器回传状态时间
                        
                                            // A cross_flag of 1 selects image 39 instead of 1 for
                                            // both the normal and the selected icon. The
                                            // disconnect handlers use 40 and 2 in the same way.
                                            node.ImageIndex = screen.Obj.cross_flag == 1?39:1;
                                            node.SelectedImageIndex = screen.Obj.cross_flag == 1 ? 39 : 1;
                                        }
                                        else if (!string.IsNullOrEmpty(info.Barcode))//有网卡序列号相同的情况
                                        {
                                            // Barcode matching is reached only for screens whose
                                            // ids did not match, so a screen is configured at most
                                            // once per message.
                                            if (screen.Obj.barcode.Equals(info.Barcode))
                                            {
                                                byte[] sendParam = new byte[6];
                                                LedNetServerLibAPI.SetDevParam(info.dwhand, 0, 0, 5, 2, (short)screen.Obj.device_type, 150, sendParam);
                                                LedNetServerLibAPI.SetLedAliveTick(info.dwhand, screen.Obj.heartbeat_interval); //设置定时器回传状态时间
                                                node.ImageIndex = screen.Obj.cross_flag == 1 ? 39 : 1;
                                                node.SelectedImageIndex = screen.Obj.cross_flag == 1 ? 39 : 1;
                                            }
                                        }
                                    }
                                }
                            }
                            break;
                        }

                    case LedNetServerLibCallbackMessage.SERVER_SECONDCARD_CONNECT://收到发送联网卡广播
                        {
                            //先修改屏状态显示为断开

                            if (GobalData.MainForm.PCNetworkTimer != null)
                            {
                                // The timer stays off while the card list is rebuilt and is
                                // switched back on after OnRefreshNewCardList.
                                GobalData.MainForm.PCNetworkTimer.Enabled = false;
                            }
                            logger.Info("post message main ui recive SERVER_SECONDCARD_CONNECT");
                            // WParam is the number of BroadCast2 records in LParam. A count of
                            // zero or less takes the branch that marks screens with the
                            // disconnected icon.
                            int count = (int)m.WParam;
                            List<string> barcodes = new List<string>();
                            if (count <= 0)
                            {
                                foreach (TreeNode nodeV in LeftView.treePanelView.programTreeView.Nodes)
                                {
                                    foreach (TreeNode node in nodeV.Nodes)
                                    {
                                        if (node.Level == 1)
                                        {
                                            ScreenNode screen = node.Tag as ScreenNode;

                                            //仅为存在网方式为宽带连接的情况
                                            if (screen.Obj.network_mode != 0)
                                            {
                                                // Each screen with a nonzero network_mode gets the
                                                // disconnected icons, and screens with network_mode
                                                // 0 keep theirs. The else branch sets network_mode
                                                // to 1 for screens whose seq_id a record reports,
                                                // which puts them in this set the next time no card
                                                // is reported.
                                                node.ImageIndex = screen.Obj.cross_flag == 1 ? 40 : 2;
                                                node.SelectedImageIndex = screen.Obj.cross_flag == 1 ? 40 : 2;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // A fixed block of 127*304 bytes is copied from LParam whatever
                                // the count. The sender must provide that many readable bytes, and
                                // count times Marshal.SizeOf(BroadCast2) must fit inside the
                                // block, or the per-record Marshal.Copy throws.
                                byte[] toByte = new byte[127 * 304];
                                Marshal.Copy(m.LParam, toByte, 0, toByte.Length);

                                for (int j = 0; j < count; j++)
                                {

                                    // Each record is copied from the managed block into a
                                    // temporary unmanaged buffer of exactly one structure,
                                    // unmarshalled and freed straight away. Record j starts at j
                                    // times the structure size, so with a 100-byte structure
                                    // record 2 would start at byte 200.
                                    IntPtr ptrBrocat = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(BroadCast2)));//不用时需要释放

                                    Marshal.Copy(toByte, Marshal.SizeOf(typeof(BroadCast2)) * j, ptrBrocat, Marshal.SizeOf(typeof(BroadCast2)));

                                    BroadCast2 info = (BroadCast2)Marshal.PtrToStructure(ptrBrocat, typeof(BroadCast2));

                                    Marshal.FreeHGlobal(ptrBrocat); //释放

                                    // The UTF-16 id and barcode are cut at the first NUL, then the
                                    // literal text &#x0; and one fixed character are removed.
                                    string pid = Encoding.Unicode.GetString(info.pid).Split('\0')[0].Replace("&#x0;", "").Replace("쳌", "");
                                    string barcode = Encoding.Unicode.GetString(info.barcode).Split('\0')[0].Replace("&#x0;", "").Replace("쳌", "");


                                    // A record is kept only if its pid is exactly 32 characters
                                    // and port and screen_type lie in 0 to 65535. A 31-character
                                    // pid or a port of 70000 skips the record without touching the
                                    // tree, the screen data or BroadCastList.
                                    if (string.IsNullOrEmpty(pid) || info.port < 0 || info.port > 65535 || info.screen_type < 0 || info.screen_type > 65535 ||
                                        pid.Length != 32)
                                    {
                                        continue;
                                    }

                                    foreach (TreeNode nodeV in LeftView.treePanelView.programTreeView.Nodes)
                                    {
                                        foreach (TreeNode node in nodeV.Nodes)
                                        {
                                            if (node.Level == 1)
                                            {
                                                ScreenNode screen = node.Tag as ScreenNode;

                                                // In this path screens are matched by seq_id only,
                                                // with no barcode fallback, and a match gets the
                                                // connected icons.
                                                if (screen.Obj.seq_id == pid)
                                                {
                                                    node.ImageIndex = screen.Obj.cross_flag == 1 ? 39 : 1;
                                                    node.SelectedImageIndex = screen.Obj.cross_flag == 1 ? 39 : 1;
                                                }
                                            }
                                        }
                                    }

                                    //设置网络方式为宽带连接
                                    for (int iSr = 0; iSr < GobalData.ScreenNodes[0].Children.Count(); iSr++)
                                    {
                                        // Walks the groups under GobalData.ScreenNodes[0] and sets
                                        // network_mode to 1 on each screen with this pid. The cast
                                        // expects every child there to be a GroupNode, and empty
                                        // groups are skipped.
                                        var groupNode = (GroupNode)GobalData.ScreenNodes[0].Children[iSr];
                                        if (groupNode.Children.Count <= 0)
                                        {
                                            continue;
                                        }
                                        else
                                        {
                                            foreach (object tagObject in groupNode.Children)
                                            {
                                                if (tagObject is ScreenNode)
                                                {
                                                    var screen = (ScreenNode)tagObject;
                                                    if (screen.Obj.seq_id == pid)
                                                    {
                                                        screen.Obj.network_mode = 1;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                  

                                    // Gathers the BroadCastList entries that are BroadCast2
                                    // records with the same pid. A non-empty result makes the card
                                    // count as already known, so only its addresses are merged;
                                    // otherwise it is handled as a new card.
                                    List<BroadCast2> bcList = new List<BroadCast2>();
                                    foreach (object b in BroadCastList)
                                    {
                                        if (b is BroadCast2)
                                        {
                                            BroadCast2 bInfo = (BroadCast2)b;
                                            string bpid = Encoding.Unicode.GetString(bInfo.pid).Split('\0')[0].Replace("&#x0;", "").Replace("쳌", "");
                                            if (bpid.Equals(pid))
                                            {
                                                bcList.Add(bInfo);
                                            }
                                        }
                                    }
                                    if (bcList != null && bcList.Count() > 0)
                                    {
                                        // The address fields are NUL-padded UTF-16 text. Every
                                        // NUL, the literal &#x0; and the fixed character are
                                        // stripped from local_ip and ip, and local_ip is also
                                        // trimmed.
                                        string local_net = Encoding.Unicode.GetString(info.local_net);
                                        local_net = local_net.Replace("\0", "");
                                        local_net = local_net.Replace("&#x0;", "");

                                        string local_ip = Encoding.Unicode.GetString(info.local_ip);
                                        local_ip = local_ip.Replace("\0", "");
                                        local_ip = local_ip.Replace("&#x0;", "");
                                        local_ip = local_ip.Replace("쳌", "");
                                        local_ip = local_ip.TrimStart().Trim();

                                        string ip = Encoding.Unicode.GetString(info.ip);
                                        ip = ip.Replace("\0", "");
                                        ip = ip.Replace("&#x0;", "");
                                        ip = ip.Replace("쳌", "");
                                        // A record with neither a local address nor a card address
                                        // is skipped and leaves UseIP unchanged.
                                        if (string.IsNullOrEmpty(local_ip) && string.IsNullOrEmpty(ip))
                                        {
                                            continue;
                                        }
                                        bool state = false;
                                        foreach (string ids in GobalData.LocalIP)
                                        {
                                            // The Length > 2 check keeps ip.Split('.')[2] from
                                            // throwing when the card's ip has fewer than three
                                            // dotted parts.
                                            if (ids.Equals(local_ip) && ip.Split('.').Length > 2 && ip.Split('.')[2].Equals(ids.Split('.')[2]))
                                            {
                                                state = true;
                                                break;
                                            }
                                        }
                                        if (!state)
                                        {
                                            continue;
                                        }
                                        // The new record's local_net, local_ip and ip are assigned
                                        // to each matched entry as it is enumerated from bcList.
                                        foreach (object oa in bcList)
                                        {
                                            if (oa is BroadCast2)
                                            {
                                                BroadCast2 broadC = (BroadCast2)oa;
                                                broadC.local_net = info.local_net;
                                                broadC.local_ip = info.local_ip;
                                                broadC.ip = info.ip;

                                            }
                                        }
                                 
                                        // UseIP ends as the local address of the last record in
                                        // this message that passed the subnet test.
                                        GobalData.UseIP = local_ip;

                                    }
                                    else
                                    {
                                        // Only pids with no match in BroadCastList are collected
                                        // into barcodes and added through AddBroadCastsCard, so
                                        // OnRefreshNewCardList receives just the new cards. No
                                        // subnet check is applied to them.
                                        barcodes.Add(pid);
                                        AddBroadCastsCard(info);
                                    }
                                }
                            }


                            // Runs for both branches, including the no-card branch with an empty
                            // list. The second argument is 2 in this handler and 1 in the handlers
                            // for BroadCast records.
                            OnRefreshNewCardList(barcodes, 2); //更新列表并且控制中状态

                            if (PCNetworkTimer != null)
                            {
                                GobalData.MainForm.PCNetworkTimer.Enabled = true;
                            }
                            break;
                        }



                    // Only the first child of the first root node is updated from this reply. An
                    // empty tree returns at once. A first root with no children makes Nodes[0]
                    // throw ArgumentOutOfRangeException, which the outer catch logs.
                    case LedNetServerLibCallbackMessage.SERVER_BEADCASTREPLY://收到多网卡返回回复1
                        {
                            if ((LeftView.treePanelView.programTreeView == null) || (LeftView.treePanelView.programTreeView.Nodes.Count <= 0))
                            { return; }
                            // Sixty bytes are read from LParam and the structure is unmarshalled
                            // from them, which needs Marshal.SizeOf(ControllerBroadcast) to be no
                            // more than 60 for the Marshal.Copy into the temporary buffer to
                            // succeed.
                            byte[] toByte = new byte[60];
                            Marshal.Copy(m.LParam, toByte, 0, 60);
                            IntPtr ptrBrocat = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(ControllerBroadcast)));//不用时需要释放
                            Marshal.Copy(toByte, 0, ptrBrocat, Marshal.SizeOf(typeof(ControllerBroadcast)));
                            ControllerBroadcast info = (ControllerBroadcast)Marshal.PtrToStructure(ptrBrocat, typeof(ControllerBroadcast));
                            Marshal.FreeHGlobal(ptrBrocat); //释放
                            ////当前树第一个节点信息
                            TreeNode node = LeftView.treePanelView.programTreeView.Nodes[0];
                            TreeNode node1 = node.Nodes[0];
                            if (node1.Level == 1)
                            {
                                ScreenNode screen = node1.Tag as ScreenNode;
                                // IP, Gate and SubNetMask are four-element arrays joined as dotted
                                // text, so {192,168,1,20} becomes 192.168.1.20. The FTP address
                                // copies the IP and the FTP port is fixed at 21.
                                screen.Obj.ip = info.IP[0] + "." + info.IP[1] + "." + info.IP[2] + "." + info.IP[3];
                                screen.Obj.ftp_ip = screen.Obj.ip;
                                screen.Obj.ftp_port = 21;
                                screen.Obj.gateway = info.Gate[0] + "." + info.Gate[1] + "." + info.Gate[2] + "." + info.Gate[3];
                                screen.Obj.subnetmask = info.SubNetMask[0] + "." + info.SubNetMask[1] + "." + info.SubNetMask[2] + "." + info.SubNetMask[3];
                                // BarcodeID is decoded with the system default code page. Any NUL
                                // in it, including padding after a shorter barcode, clears the
                                // barcode instead of keeping the text.
                                string id = System.Text.Encoding.Default.GetString(info.BarcodeID);
                                if (id.Contains("\0"))
                                {
                                    screen.Obj.barcode = "";
                                }
                                else
                                {
                                    screen.Obj.barcode = id;
                                }
                                // seq_id gets the hex text of PID and strip_seq_id the text from
                                // OnSimplifiedPID. These are the two keys the connect handler
                                // compares against PID and StripPID.
                                screen.Obj.seq_id = UtiltsHelper.ToHexString(info.PID);
                                screen.Obj.strip_seq_id = UtiltsHelper.OnSimplifiedPID(info.PID);
                                node1.ImageIndex = screen.Obj.cross_flag == 1 ? 39 : 1;
                                node1.SelectedImageIndex = screen.Obj.cross_flag == 1 ? 39 : 1;
                            }
                            break;
                        }

                    // Counterpart of the BroadCast2 connect handler for BroadCast records. Records
                    // are keyed by the hex text of PID, the address fields are default-code-page
                    // text and a four-element IP array, and the list refresh uses mode 1. Its own
                    // catch rethrows, so failures still reach the outer catch and are logged
                    // there.
                    case LedNetServerLibCallbackMessage.SERVER_NETCARD_CONNECT://网络广播结果
                        {
                            try
                            {
                                if (PCNetworkTimer != null)
                                {
                                    GobalData.MainForm.PCNetworkTimer.Enabled = false;
                                }
                                logger.Info("post message main ui recive NEW_CARD_CONNECT");
                                int count = (int)m.WParam;

                                List<string> barcodes = new List<string>();
                                // With no records the card list is refreshed with an empty barcode
                                // list. This handler changes no tree icon.
                                if (count <= 0)
                                {
                                    OnRefreshNewCardList(barcodes, 1);
                                }
                                else
                                {
                                    // Same fixed-size block copy as the BroadCast2 handler. count
                                    // times Marshal.SizeOf(BroadCast) must fit in it.
                                    byte[] toByte = new byte[127 * 304];
                                    Marshal.Copy(m.LParam, toByte, 0, toByte.Length);

                                    for (int j = 0; j < count; j++)
                                    {

                                        IntPtr ptrBrocat = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(BroadCast)));//不用时需要释放

                                        Marshal.Copy(toByte, Marshal.SizeOf(typeof(BroadCast)) * j, ptrBrocat, Marshal.SizeOf(typeof(BroadCast)));

                                        BroadCast info = (BroadCast)Marshal.PtrToStructure(ptrBrocat, typeof(BroadCast));

                                        Marshal.FreeHGlobal(ptrBrocat); //释

                                        // Records whose PID gives empty hex text are skipped.
                                        string pid = UtiltsHelper.ToHexString(info.PID);
                                        if (string.IsNullOrEmpty(pid))
                                        {
                                            continue;
                                        }
                                        List<BroadCast> bcList = new List<BroadCast>();
                                        foreach (object b in BroadCastList)
                                        {
                                            if (b is BroadCast)
                                            {
                                                BroadCast bInfo = (BroadCast)b;
                                                string bpid = UtiltsHelper.ToHexString(bInfo.PID);
                                                if (bpid.Equals(pid))
                                                {
                                                    bcList.Add(bInfo);
                                                }
                                            }
                                        }
                                        if (bcList != null && bcList.Count() > 0)
                                        {
                                            string local_net = Encoding.Default.GetString(info.NetWork);
                                            local_net = local_net.Replace("\0", "");
                                            local_net = local_net.Replace("&#x0;", "");

                                            // NetWorkIP is cut at its first NUL, so any bytes
                                            // after the terminator are dropped before &#x0; is
                                            // removed and the text is trimmed.
                                            string local_ip = Encoding.Default.GetString(info.NetWorkIP).Split('\0')[0];
                                            local_ip = local_ip.Replace("&#x0;", "");
                                            local_ip = local_ip.TrimStart().Trim();

                                            // The card address is built from its four IP elements.
                                            // The subnet test compares IP[2] as decimal text with
                                            // the third part of the local address, so 1 matches
                                            // 192.168.1.5.
                                            string ip = info.IP[0] + "." + info.IP[1] + "." + info.IP[2] + "." + info.IP[3];
                                            if (string.IsNullOrEmpty(local_ip) && string.IsNullOrEmpty(ip))
                                            {
                                                continue;
                                            }
                                            bool state = false;
                                            foreach (string ids in GobalData.LocalIP)
                                            {
                                                if (ids.Equals(local_ip) && info.IP[2].ToString().Equals(ids.Split('.')[2]))
                                                {
                                                    state = true;
                                                    break;
                                                }
                                            }
                                            if (!state)
                                            {
                                                continue;
                                            }

                                            foreach (object oa in bcList)
                                            {
                                                if (oa is BroadCast)
                                                {
                                                    BroadCast broadC = (BroadCast)oa;
                                                    broadC.NetWork = info.NetWork;
                                                    broadC.NetWorkIP = info.NetWorkIP;
                                                    broadC.IP = info.IP;

                                                }
                                            }
                                            // UseIP takes the local address of the last record
                                            // that passes the subnet test.
                                            GobalData.UseIP = local_ip;

                                        }
                                        else
                                        {
                                            // New pids are collected for the list refresh and
                                            // registered through AddBroadCastsCard, as in the
                                            // BroadCast2 handler.
                                            barcodes.Add(pid);
                                            AddBroadCastsCard(info);
                                        }
                                    }
                                }


                                OnRefreshNewCardList(barcodes, 1); //更新列表并且控制中状态

                                if (PCNetworkTimer != null)
                                {
                                    PCNetworkTimer.Enabled = true;
                                }

                            }
                            catch (Exception)
                            {

                                throw;
                            }
                            break;
                        }
                    // Consumed without action, which keeps it from base.DefWndProc.
                    case LedNetServerLibCallbackMessage.NEW_CARD_CONNECT_NONE://网络无广播建立
                        {

                            break;
                        }

                    // When count is above zero, RemoveBroadCastsSencodeCard runs before any record
                    // is parsed, so the BroadCastList lookups below see the list as left by that
                    // call. Unlike the connect handlers, this one collects no barcodes, calls no
                    // list refresh and changes no tree icon.
                    case LedNetServerLibCallbackMessage.SERVER_SECONDCARD_RESULT://推送二代卡网络搜索结果
                        {
                            int count = (int)m.WParam;
                            if (count > 0)
                            {
                                RemoveBroadCastsSencodeCard();

                                byte[] toByte = new byte[127 * 304];
                                Marshal.Copy(m.LParam, toByte, 0, toByte.Length);

                                for (int j = 0; j < count; j++)
                                {

                                    IntPtr ptrBrocat = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(BroadCast2)));//不用时需要释放

                                    Marshal.Copy(toByte, Marshal.SizeOf(typeof(BroadCast2)) * j, ptrBrocat, Marshal.SizeOf(typeof(BroadCast2)));

                                    BroadCast2 info = (BroadCast2)Marshal.PtrToStructure(ptrBrocat, typeof(BroadCast2));

                                    Marshal.FreeHGlobal(ptrBrocat); //释放
                                    string pid = Encoding.Unicode.GetString(info.pid).Split('\0')[0].Replace("&#x0;", "").Replace("쳌", "");
                                    string barcode = Encoding.Unicode.GetString(info.barcode).Split('\0')[0].Replace("&#x0;", "").Replace("쳌", "");
                                    // Same validity filter as the connect handler: a 32-character
                                    // pid and port and screen_type within 0 to 65535.
                                    if (string.IsNullOrEmpty(pid) || info.port < 0 || info.port > 65535 || info.screen_type < 0 || info.screen_type > 65535 ||
                                        pid.Length != 32)
                                    {
                                        continue;
                                    }
                                    List<BroadCast2> bcList = new List<BroadCast2>();
                                    // This lookup enumerates BroadCastList as key/value pairs and
                                    // tests each value for a BroadCast2 with the same pid.
                                    foreach (KeyValuePair<string, object> kv in BroadCastList)
                                    {
                                        if (kv.Value is BroadCast2)
                                        {
                                            BroadCast2 bInfo = (BroadCast2)kv.Value;
                                            string bpid = Encoding.Unicode.GetString(bInfo.pid).Split('\0')[0].Replace("&#x0;", "").Replace("쳌", "");
                                            if (bpid.Equals(pid))
                                            {
                                                bcList.Add(bInfo);
                                            }
                                        }
                                    }
                                    if (bcList != null && bcList.Count() > 0)
                                    {
                                        // The addresses tested here come from the first cached
                                        // match, not from the new record. The new record's
                                        // local_net, local_ip, source_ip and ip are assigned to
                                        // the matched entries only after the cached local address
                                        // passes the subnet test.
                                        BroadCast2 old = bcList[0];
                                        string local_net = Encoding.Unicode.GetString(old.local_net);
                                        local_net = local_net.Split('\0')[0];
                                        local_net = local_net.Replace("&#x0;", "");

                                        string local_ip = Encoding.Unicode.GetString(old.local_ip);
                                        local_ip = local_ip.Split('\0')[0];
                                        local_ip = local_ip.Replace("&#x0;", "");
                                        local_ip = local_ip.Replace("쳌", "");
                                        local_ip = local_ip.TrimStart().Trim();

                                        string ip = Encoding.Unicode.GetString(old.ip);
                                        ip = ip.Split('\0')[0];
                                        ip = ip.Replace("&#x0;", "");
                                        ip = ip.Replace("쳌", "");

                                        string sorip = Encoding.Unicode.GetString(old.source_ip);
                                        sorip = sorip.Split('\0')[0];
                                        sorip = sorip.Replace("&#x0;", "");
                                        sorip = sorip.Replace("쳌", "");

                                        if (string.IsNullOrEmpty(local_ip) && string.IsNullOrEmpty(ip))
                                        {
                                            continue;
                                        }
                                        bool state = false;
                                        foreach (string ids in GobalData.LocalIP)
                                        {
                                            if (ids.Equals(local_ip) && ip.Split('.')[2].Equals(ids.Split('.')[2]))
                                            {
                                                state = true;
                                                break;
                                            }
                                        }
                                        if (!state)
                                        {
                                            continue;
                                        }

                                        foreach (object oa in bcList)
                                        {
                                            if (oa is BroadCast2)
                                            {
                                                BroadCast2 broadC = (BroadCast2)oa;
                                                broadC.local_net = info.local_net;
                                                broadC.local_ip = info.local_ip;
                                                broadC.source_ip = info.source_ip;
                                                broadC.ip = info.ip;

                                            }
                                        }

                                        // UseIP follows the last record that passes, taken here
                                        // from the cached entry's local address.
                                        GobalData.UseIP = local_ip;
                                    }
                                    else
                                    {
                                        // Cards with no cached match are registered through
                                        // AddBroadCastsCard without a subnet check.
                                        AddBroadCastsCard(info);
                                    }
                                }
                            }
                            break;
                        }

                    // Same parsing and merging as the BroadCast connect handler, but without
                    // switching PCNetworkTimer. OnRefreshNewCardList runs even when count is zero,
                    // then with an empty list.
                    case LedNetServerLibCallbackMessage.NEW_CARD_CONNECT_RESULT://推送网卡网络搜索结果
                        {
                            int count = (int)m.WParam;
                            List<string> barcodes = new List<string>();
                            if (count > 0)
                            {
                                byte[] toByte = new byte[127 * 304];
                                Marshal.Copy(m.LParam, toByte, 0, toByte.Length);

                                for (int j = 0; j < count; j++)
                                {

                                    IntPtr ptrBrocat = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(BroadCast)));//不用时需要释放

                                    Marshal.Copy(toByte, Marshal.SizeOf(typeof(BroadCast)) * j, ptrBrocat, Marshal.SizeOf(typeof(BroadCast)));

                                    BroadCast info = (BroadCast)Marshal.PtrToStructure(ptrBrocat, typeof(BroadCast));

                                    Marshal.FreeHGlobal(ptrBrocat); //释放

                                    string pid = UtiltsHelper.ToHexString(info.PID);
                                    if (string.IsNullOrEmpty(pid))
                                    {
                                        continue;
                                    }
                                    List<BroadCast> bcList = new List<BroadCast>();
                                    foreach (object b in BroadCastList)
                                    {
                                        if (b is BroadCast)
                                        {
                                            BroadCast bInfo = (BroadCast)b;
                                            string bpid = UtiltsHelper.ToHexString(bInfo.PID);
                                            if (bpid.Equals(pid))
                                            {
                                                bcList.Add(bInfo);
                                            }
                                        }
                                    }
                                    if (bcList != null && bcList.Count() > 0)
                                    {
                                        string local_net = Encoding.Default.GetString(info.NetWork);
                                        local_net = local_net.Replace("\0", "");
                                        local_net = local_net.Replace("&#x0;", "");

                                        // Here every NUL is removed from NetWorkIP instead of
                                        // cutting it at the first one.
                                        string local_ip = Encoding.Default.GetString(info.NetWorkIP);
                                        local_ip = local_ip.Replace("\0", "");
                                        local_ip = local_ip.Replace("&#x0;", "");
                                        local_ip = local_ip.TrimStart().Trim();

                                        string ip = info.IP[0] + "." + info.IP[1] + "." + info.IP[2] + "." + info.IP[3];
                                        if (string.IsNullOrEmpty(local_ip) && string.IsNullOrEmpty(ip))
                                        {
                                            continue;
                                        }
                                        bool state = false;
                                        foreach (string ids in GobalData.LocalIP)
                                        {
                                            if (ids.Equals(local_ip) && info.IP[2].ToString().Equals(ids.Split('.')[2]))
                                            {
                                                state = true;
                                                break;
                                            }
                                        }
                                        if (!state)
                                        {
                                            continue;
                                        }

                                        foreach (object oa in bcList)
                                        {
                                            if (oa is BroadCast)
                                            {
                                                BroadCast broadC = (BroadCast)oa;
                                                broadC.NetWork = info.NetWork;
                                                broadC.NetWorkIP = info.NetWorkIP;
                                                broadC.IP = info.IP;

                                            }
                                        }

                                        GobalData.UseIP = local_ip;
                                    }
                                    else
                                    {
                                        // Only cards missing from BroadCastList reach the
                                        // refreshed list and AddBroadCastsCard.
                                        barcodes.Add(pid);
                                        AddBroadCastsCard(info);
                                    }
                                }

                            }
                            OnRefreshNewCardList(barcodes, 1); //更新列表并且控制中状态
                            break;
                        }
                    case ChangeTextByController:
                        {
                            // The int in WParam is turned into text before OnConvertStringToBool
                            // decides whether to reload.
                            int podIndex = (int)m.WParam;
                            ScreenNode screenNode = GobalData.MainForm.ScreenNode;
                            if (FormPublicMethod.OnConvertStringToBool(podIndex.ToString()))
                            {
                                // Reload order: the renderer is played with display key 0 and
                                // empty strings, the saved screen's children and the whole tree
                                // are cleared, LoadAreaFinish is dropped, and the startup XML is
                                // loaded again before the screen is reselected.
                                LedScreen.PlayObj(GobalData.ScreenHandle, 0, "", "");
                                screenNode.Children.Clear();
                                GobalData.MainForm.LeftView.treePanelView.programTreeView.Nodes.Clear();
                                LoadAreaFinish = false;
                                GobalData.LoadXml(GobalData.StartUpXmlPath, false, true, false, "");
                                // ScreenNode is set to null and then back to the instance saved at
                                // the start of this case, so that object is current after the
                                // reload. Its unique_identifier is used to find and select the
                                // matching tree node.
                                GobalData.MainForm.ScreenNode = null;
                                GobalData.MainForm.ScreenNode = screenNode;
                                var node = GobalData.MainForm.LeftView.treePanelView.OnGetTreeNodeByCsguid(screenNode.Obj.unique_identifier, "");
                                LeftView.treePanelView.programTreeView.SelectedNode = node;
                            }
                            // The property view is reconfigured only when it is a ScreenView and
                            // the current screen's seq_id equals the saved one. This runs whether
                            // or not the reload happened.
                            if (GobalData.MainForm.LeftView.treePanelView.SelectedPropView is ScreenView && GobalData.MainForm.ScreenNode.Obj.seq_id.Equals(screenNode.Obj.seq_id))
                            { 
                                 var filters = (ScreenView)GobalData.MainForm.LeftView.treePanelView.SelectedPropView;
                                filters.Config(screenNode.Obj);
                            }
                       
                            break;
                        }

                    case LedNetServerLibCallbackMessage.SERVER_NETCARD_RESULT://广播状态发送失败结果
                        {
                            // LParam points to a YBSocketInfo. Every level-1 screen whose seq_id
                            // equals PID or whose barcode equals Barcode gets the disconnected
                            // icons.
                            YBSocketInfo info = (YBSocketInfo)Marshal.PtrToStructure(m.LParam, typeof(YBSocketInfo));
                            foreach (TreeNode nodeV in LeftView.treePanelView.programTreeView.Nodes)
                            {
                                foreach (TreeNode node in nodeV.Nodes)
                                {
                                    if (node.Level == 1)
                                    {
                                        ScreenNode screen = node.Tag as ScreenNode;
                                        // If either PID or Barcode is empty, the inner loop breaks
                                        // at the first screen of each group, so no icon changes in
                                        // any group.
                                        if (string.IsNullOrEmpty(info.PID) || string.IsNullOrEmpty(info.Barcode))
                                            break;
                                        if (screen.Obj.seq_id == info.PID || screen.Obj.barcode == info.Barcode)
                                        {
                                            node.ImageIndex = screen.Obj.cross_flag == 1 ? 40 : 2;
                                            node.SelectedImageIndex = screen.Obj.cross_flag == 1 ? 40 : 2;
                                        }

                                    }
                                }
                            }
                            break;
                        }

                    case ChangeRtxtContent://修改滚动字幕
                        LedScreen.ChangeRtxt(ScreenNode.DisplayKey, (uint)(int)m.LParam, (int)m.WParam);
                        break;

                    case MSG_OpenSubTitleEdit://打开字幕编辑界面
                        {
                            // The pad opens at the saved editor position with the area size, file
                            // path and Muti value. A ColorSize of 0 is sent as 4, and the language
                            // enum is passed minus one, so an enum value of 1 becomes 0. The
                            // form's handle is the last argument.
                            EditFormInfo pEditInfo = (EditFormInfo)Marshal.PtrToStructure(m.LParam, typeof(EditFormInfo));
                            int form = (int)m.WParam;
                            LedPadLib.OpenPad(GobalData.AppSoftConfigInfo.SubtitleShowEditFormX, GobalData.AppSoftConfigInfo.SubtitleShowEditFormY
                                              , pEditInfo.AreaW, pEditInfo.AreaH, (int)GobalData.languageTypeEnum - 1, pEditInfo.FilePath
                                              , pEditInfo.Muti, pEditInfo.ColorSize == 0 ? 4 : pEditInfo.ColorSize, this.Handle);
                            // After the pad call the current screen's item is refreshed.
                            LedScreen.RefreshItem(ScreenNode.DisplayKey);
                            break;
                        }

                    case MSG_NewSubTitle:
                        {
                            // Uses the same arguments as opening, plus NewLayout. After the pad
                            // call, the item at pEditInfo.ItemIndex becomes the focus item before
                            // the refresh.
                            EditFormInfo pEditInfo = (EditFormInfo)Marshal.PtrToStructure(m.LParam, typeof(EditFormInfo));
                            int form = (int)m.WParam;
                            LedPadLib.NewPad(GobalData.AppSoftConfigInfo.SubtitleShowEditFormX, GobalData.AppSoftConfigInfo.SubtitleShowEditFormY
                                             , pEditInfo.AreaW, pEditInfo.AreaH, (int)GobalData.languageTypeEnum - 1
                                             , pEditInfo.FilePath, pEditInfo.Muti, pEditInfo.ColorSize == 0 ? 4 : pEditInfo.ColorSize, pEditInfo.NewLayout, GobalData.MainForm.Handle);
                            LedScreen.SetFocusItem(ScreenNode.DisplayKey, pEditInfo.ItemIndex);
                            LedScreen.RefreshItem(ScreenNode.DisplayKey);
                            break;
                        }

                    #region 界面初始化
                    case MSG_Init_View:

                        {
                            // WParam selects the kind of initialisation, and LParam is read up to
                            // its first NUL as UTF-16 text. That text is used only for kind 5, as
                            // a semicolon-separated list of screen identifiers. Kind 0 first
                            // creates the screen handle through TopView.OnInitScreenHandle.
                            int uMsgType = (int)m.WParam;
                            string updateProgramIds = Marshal.PtrToStringUni(m.LParam);
                            if (uMsgType == 0)
                            {
                                logger.Info("OnInitScreenHandle begin");
                                TopView.OnInitScreenHandle();
                                logger.Info("OnInitScreenHandle end");
                            }

                            try
                            {
                                // Walks every group under GobalData.ScreenNodes[0]. Children that
                                // are not ScreenNode are skipped.
                                for (int i = 0; i < GobalData.ScreenNodes[0].Children.Count(); i++)
                                {
                                    var groupNode = GobalData.ScreenNodes[0].Children[i] as GroupNode;
                                    foreach (object nodeObj in groupNode.Children)
                                    {
                                        if (nodeObj is ScreenNode)
                                        {
                                            ScreenNode screenF = (nodeObj as ScreenNode);
                                            // Kinds 0 and 2 rebuild every screen, and any other
                                            // kind rebuilds only screens whose DisplayKey is still
                                            // 0. With kind 5 and DisplayKey 3 the screen counts as
                                            // initialised and skips this block.
                                            bool initialized = !(uMsgType == 0 || uMsgType == 2) && screenF.DisplayKey != 0;
                                            if (!initialized)
                                            {
                                                ////初始化一些界面上的属性，并添加显示窗口
                                                GobalData.MainForm.TopView.OnInitDesignForm(screenF);

                                                //添加区域
                                                if (screenF.Bulletins != null && screenF.Bulletins.Items.Count > 0)
                                                {
                                                    // Only the first bulletin item is placed, as a
                                                    // picture object over the rectangle from (x, y) to
                                                    // (x + w, y + h). So x 10 and w 64 give a right edge
                                                    // of 74, and a transparency of 80 becomes 0.8.
                                                    var bulletinType = screenF.Bulletins.Items[0];
                                                    LedScreen.AddPicObj(screenF.DisplayKey, "", bulletinType.unique_identifier, bulletinType.x, bulletinType.y, bulletinType.x + bulletinType.w, bulletinType.y + bulletinType.h, (float)(bulletinType.transparency / 100.0), bulletinType.order, bulletinType.name);
                                                    int displayspeed = bulletinType.display_speed;
                                                    // && binds tighter than ||, so effects 3 to 6 and 44
                                                    // to 47 both qualify. For them speeds 1 to 4 are
                                                    // sent as 14 to 17, so effect 45 at speed 2 is sent
                                                    // as 15. Any other speed or effect is sent
                                                    // unchanged.
                                                    if (bulletinType.display_effects >= 3 && bulletinType.display_effects <= 6 ||
                                                         bulletinType.display_effects >= 44 && bulletinType.display_effects <= 47)
                                                    {
                                                        //跳动切换转换速度参数,以便支持跳动切换
                                                        if (bulletinType.display_speed == 1)
                                                            displayspeed = 14;
                                                        else if (bulletinType.display_speed == 2)
                                                            displayspeed = 15;
                                                        else if (bulletinType.display_speed == 3)
                                                            displayspeed = 16;
                                                        else if (bulletinType.display_speed == 4)
                                                            displayspeed = 17;
                                                    }
                                                    // The text settings are built as a PlainTxtData
                                                    // structure and copied into unmanaged memory of its
                                                    // marshalled size. LedScreen.AddStringItem receives
                                                    // that pointer with the content, effect, adjusted
                                                    // speed, stay time and background transparency.
                                                    LedAreaInfo.PlainTxtData bltData = UtiltsHelper.OnCreateBulletinTextStruct(bulletinType);
                                                    int lensteplbuf = System.Runtime.InteropServices.Marshal.SizeOf(typeof(LedAreaInfo.PlainTxtData));
                                                    IntPtr Steptr = System.Runtime.InteropServices.Marshal.AllocHGlobal(lensteplbuf);
                                                    System.Runtime.InteropServices.Marshal.StructureToPtr(bltData, Steptr, false);
                                                    LedScreen.AddStringItem(screenF.DisplayKey, "", bulletinType.unique_identifier, bulletinType.content, Steptr, bulletinType.display_effects, displayspeed, bulletinType.stay_time, bulletinType.bg_transparency);
                                                }
                                                // Each ProgramInfoNode child is registered with the
                                                // renderer in child order and given its play mode,
                                                // time and seconds. Its previews are then loaded
                                                // through the tree node found by its identifier,
                                                // with an empty second lookup argument.
                                                foreach (object obj in screenF.Children)
                                                {
                                                    if (obj is ProgramInfoNode)
                                                    {
                                                        ProgramInfoNode programInfo = (obj as ProgramInfoNode);
                                                        LedScreen.AddProgram(screenF.DisplayKey, programInfo.Obj.unique_identifier);
                                                        LedScreen.SetProgramPlayMode(screenF.DisplayKey, programInfo.Obj.unique_identifier, programInfo.Obj.play_mode, programInfo.Obj.play_time, programInfo.Obj.play_second);

                                                        var treeNodeP = LeftView.treePanelView.OnGetTreeNodeByCsguid(programInfo.Obj.unique_identifier, "");
                                                        GobalData.MainForm.LeftView.treePanelView.LoadAllPreviewOfProgram(treeNodeP);
                                                    }

                                                }

                                                // Clearing ChangeSize stops the resize branch below
                                                // from rebuilding a screen that was just built.
                                                screenF.ChangeSize = false;
                                            }

                                            // For a screen flagged ChangeSize, all programs are
                                            // cleared and added again in child order, with the
                                            // screen's own identifier as the second lookup
                                            // argument, and the flag is reset.
                                            if (screenF.ChangeSize)
                                            {
                                                LedScreen.ClearProgram(screenF.DisplayKey);

                                                foreach (object obj in screenF.Children)
                                                {
                                                    if (obj is ProgramInfoNode)
                                                    {
                                                        ProgramInfoNode programInfo = (obj as ProgramInfoNode);
                                                        LedScreen.AddProgram(screenF.DisplayKey, programInfo.Obj.unique_identifier);
                                                        LedScreen.SetProgramPlayMode(screenF.DisplayKey, programInfo.Obj.unique_identifier, programInfo.Obj.play_mode, programInfo.Obj.play_time, programInfo.Obj.play_second);

                                                        var treeNodeP = LeftView.treePanelView.OnGetTreeNodeByCsguid(programInfo.Obj.unique_identifier, screenF.Obj.unique_identifier);
                                                        GobalData.MainForm.LeftView.treePanelView.LoadAllPreviewOfProgram(treeNodeP);
                                                    }

                                                }

                                                screenF.ChangeSize = false;
                                            }

                                            // Kind 5 rebuilds a screen's programs only if its
                                            // unique_identifier equals one of the
                                            // semicolon-separated entries. With "A;B", screens A
                                            // and B are cleared and rebuilt and the others are
                                            // left as they are.
                                            if (uMsgType == 5)
                                            {
                                                bool update = false;
                                                if (uMsgType == 5)
                                                {
                                                    string[] guids = updateProgramIds.Split(';');
                                                    foreach (string temp in guids)
                                                    {
                                                        if (temp.Equals(screenF.Obj.unique_identifier))
                                                        {
                                                            update = true;
                                                        }
                                                    }
                                                }
                                                if (update)
                                                {
                                                    LedScreen.ClearProgram(screenF.DisplayKey);

                                                    foreach (object obj in screenF.Children)
                                                    {
                                                        if (obj is ProgramInfoNode)
                                                        {
                                                            ProgramInfoNode programInfo = (obj as ProgramInfoNode);
                                                            LedScreen.AddProgram(screenF.DisplayKey, programInfo.Obj.unique_identifier);
                                                            LedScreen.SetProgramPlayMode(screenF.DisplayKey, programInfo.Obj.unique_identifier, programInfo.Obj.play_mode, programInfo.Obj.play_time, programInfo.Obj.play_second);

                                                            var treeNodeP = LeftView.treePanelView.OnGetTreeNodeByCsguid(programInfo.Obj.unique_identifier, "");
                                                            GobalData.MainForm.LeftView.treePanelView.LoadAllPreviewOfProgram(treeNodeP);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                // Set only after every screen has been processed. If anything
                                // inside the loop throws, the catch logs it, the remaining screens
                                // are not visited, LoadAreaFinish keeps its earlier value and the
                                // screen is not redisplayed.
                                LoadAreaFinish = true;
                                ////更新显示界面状态
                                ScreenNode.AgainPlay = true;
                                // AgainPlay is set on the current screen before
                                // TopView.OnIsShowScreen shows it.
                                TopView.OnIsShowScreen(ScreenNode);

                            }
                            catch (Exception ex)
                            {
                                // Only the exception message is logged, and the message is not
                                // passed on.
                                logger.ErrorFormat("GobalData.MainForm.TopView.OnInitDesignForm >> ERROR>{0:s}", ex.Message);
                            }

                            break;
                        }

                    case MSG_Location_Sheet_Updata:
                        {
                            int nPage = (int)m.WParam;
                            LedScreen.PlayObj(GobalData.ScreenHandle, ScreenNode.DisplayKey, "", "");
                            break;
                        }

                    case MSG_SUB_CONVERT_STATE://界面显示转换过程中状态
                        {
                            UInt32 uCurState = (UInt32)((Int32)m.WParam);
                            break;
                        }

                    case ChangeTextContent://修改单行字幕内容
                        {
                            int stringkey = (Int32)m.WParam;
                            int areaKey = (Int32)m.LParam;
                            // The current screen's display key is passed first, then the area key
                            // from LParam and the string key from WParam.
                            LedScreen.ChangeTxtContent(ScreenNode.DisplayKey, areaKey, stringkey);
                            break;
                        }
                    case TM_EVENT_REFRESH://区域刷新
                        {
                            UInt32 ids = (UInt32)((Int32)m.WParam);
                            LedScreen.RefreshItem(ScreenNode.DisplayKey);
                            break;
                        }
                    #endregion
                    case LedNetServerLibCallbackMessage.SERVER_SENDTHREADSTATE://状态发送事件
                        {
                            // LParam points straight at an srt_SendStatus. The WM_COPYDATA case
                            // below reads the same structure through COPYDATASTRUCT.lpData and
                            // updates the status bar the same way.
                            var strucA = new XSer.XSer_YQ.srt_SendStatus();
                            strucA = (XSer.XSer_YQ.srt_SendStatus)Marshal.PtrToStructure(m.LParam, typeof(XSer.XSer_YQ.srt_SendStatus));
                            // pCsGuid is read as NUL-terminated ANSI text and written only to the
                            // console.
                            string MessageStr = Marshal.PtrToStringAnsi(strucA.pCsGuid);
                            Console.WriteLine(MessageStr);
                            // The progress bar shows nPercentValue only when bShowProgress is 1
                            // and is reset to 0 otherwise. A value outside the bar's Minimum to
                            // Maximum range makes the setter throw, which the outer catch logs.
                            if (strucA.bShowProgress == 1)
                                statusTotalProgress.Value = strucA.nPercentValue; //显示进度条
                            else
                                statusTotalProgress.Value = 0;

                            // pMessagestr is read as NUL-terminated UTF-16 and cut to
                            // nMessagestrLen characters when that is shorter. With the text
                            // "Sending 50%" (11 characters) and a length of 7, the label shows
                            // "Sending".
                            string strMessageStr1 = Marshal.PtrToStringUni(strucA.pMessagestr);
                            string strMessageStr2 = "";
                            if (strucA.nMessagestrLen < strMessageStr1.Length)
                                strMessageStr2 = strMessageStr1.Substring(0, strucA.nMessagestrLen);
                            else
                                strMessageStr2 = strMessageStr1;
                            statusInfoLabel.Text = strMessageStr2;
                            break;
                        }
                    case GobalData.WM_COPYDATA://状态发送事件2
                        {

                            // m.GetLParam unmarshals the COPYDATASTRUCT from LParam, and its
                            // lpData must point to an srt_SendStatus.
                            GobalData.COPYDATASTRUCT cds = (GobalData.COPYDATASTRUCT)m.GetLParam(typeof(GobalData.COPYDATASTRUCT));

                            var strucA = new XSer.XSer_YQ.srt_SendStatus();
                            strucA = (XSer.XSer_YQ.srt_SendStatus)Marshal.PtrToStructure(cds.lpData, typeof(XSer.XSer_YQ.srt_SendStatus));
                            string MessageStr = Marshal.PtrToStringAnsi(strucA.pCsGuid);
                            Console.WriteLine(MessageStr);
                            if (strucA.bShowProgress == 1)
                                statusTotalProgress.Value = strucA.nPercentValue; //显示进度条
                            else
                                statusTotalProgress.Value = 0;

                            string strMessageStr1 = Marshal.PtrToStringUni(strucA.pMessagestr);
                            string strMessageStr2 = "";
                            // Same truncation rule as the direct status message: the label text is
                            // cut to nMessagestrLen characters when that is shorter than the
                            // decoded string.
                            if (strucA.nMessagestrLen < strMessageStr1.Length)
                                strMessageStr2 = strMessageStr1.Substring(0, strucA.nMessagestrLen);
                            else
                                strMessageStr2 = strMessageStr1;
                            statusInfoLabel.Text = strMessageStr2;
                            break;
                        }
                    default:
                        {
                            // Everything not matched above, including ordinary system messages,
                            // gets Windows default processing here.
                            base.DefWndProc(ref m);
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                // The exception is not rethrown, so a failing handler logs only its message. Any
                // updates it made before failing stay in place.
                logger.ErrorFormat("DefWndProc >> ERROR>{0:s}", ex.Message);
            }

        }
    }
}
