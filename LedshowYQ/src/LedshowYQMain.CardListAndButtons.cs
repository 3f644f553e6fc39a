/*
 * Part of the main form that keeps the list of controllers heard on the network, ties them to
 * configured screens, and switches toolbar and menu items. OnRefreshNewCardList prunes
 * BroadCastList by the PIDs in the latest reply, using oneCount, secondeCount, _allPIDs and
 * _previousPIDS as state kept between calls. OnRefreshNewCardCount walks the surviving entries and
 * copies their network details onto every screen whose filter matches. Both methods lock
 * BroadCastList. The remaining methods set Enabled and Visible from flags, the selected tree level
 * and the protocol, where 2 unlocks the extra area types.
 */
using LedshowYQ.Utils;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace LedshowYQ
{
    public partial class LedshowYQMain : Form, IMessageFilter
    {
        /// <summary>
        /// Prunes controllers that stopped answering broadcasts. potocol 1 or 2 says which
        /// protocol's reply list pids came from; other values count nothing. Exceptions are logged
        /// and swallowed, so a failed pass leaves the list as it was.
        /// </summary>
        internal void OnRefreshNewCardList(IList<string> pids, int potocol)
        {
            // Nothing is returned; every outcome is a change to BroadCastList or to the counters
            // and PID lists that persist on the form between calls.
            try
            {
                // BroadCastList is the lock object here and in OnRefreshNewCardCount, so pruning
                // and binding never interleave on it.
                lock (BroadCastList)
                {
                    // Trace with only second-protocol replies. The first call sets secondeCount to
                    // 1, builds the snapshot and, since no pruning branch applies, stores its pids
                    // in _previousPIDS. The second call reaches 2 and again only stores pids. The
                    // third reaches 3 and prunes against the third reply plus the second, then
                    // zeroes both counters.
                    if (potocol == 1)
                    {
                        oneCount++;
                    }
                    else if (potocol == 2)
                    {
                        // Mixed trace: a first-protocol reply sets oneCount to 1, builds the
                        // snapshot and keeps its pids. A following second-protocol reply sets
                        // secondeCount to 1, so the snapshot is rebuilt. With both counters
                        // positive, the pass prunes at once and keeps any key seen in either
                        // protocol's latest reply.
                        secondeCount++;
                    }
                    // The PID snapshot is rebuilt only on the first reply of either protocol in a
                    // round. Later replies in the same round compare against that snapshot, not
                    // against the live list.
                    if (oneCount == 1 || secondeCount == 1)
                    {
                        // A new list replaces the old snapshot with one key per dictionary entry.
                        // An entry of neither packet type adds an empty string, which only an
                        // empty pid can match.
                        _allPIDs = new List<string>();
                        foreach (KeyValuePair<string, object> item in BroadCastList)
                        {
                            var child = item;

                            string tid = "";
                            if (child.Value is BroadCast)
                            {
                                var bro = (BroadCast)(child.Value);
                                // First-protocol PIDs are raw bytes turned into hex text. The
                                // match against pids ignores case, so hex case does not matter.
                                tid = UtiltsHelper.ToHexString(bro.PID);
                            }
                            else if (child.Value is BroadCast2)
                            {
                                var bro = (BroadCast2)(child.Value);
                                // Second-protocol PIDs are UTF-16 byte arrays. Text after the
                                // first NUL is dropped, then the "&#x0;" text and the other marker
                                // character are removed, so the key matches the dictionary key.
                                tid = Encoding.Unicode.GetString(bro.pid);
                                // Split always returns at least one element, so index 0 is the
                                // text before the first NUL, or all of it when there is none.
                                tid = tid.Split('\0')[0];
                                tid = tid.Replace("&#x0;", "");
                                tid = tid.Replace("쳌", "");
                            }

                            _allPIDs.Add(tid);
                        }
                    }
                    // Pruning happens once both protocols have replied since the last reset. Both
                    // counters go back to zero here, so the next reply from either protocol starts
                    // a new round and a new snapshot.
                    if (secondeCount > 0 && oneCount > 0)
                    {
                        //当两个接收包同时存在的时候
                        secondeCount = 0;
                        oneCount = 0;
                        // Keys compare as text ignoring case under the current culture, so pids
                        // must carry keys in the same hex or decoded form as the snapshot; both
                        // protocols' keys may share one list.
                        IList<string> removePID = new List<string>();
                        foreach (string item in _allPIDs)
                        {
                            var child = item;
                            bool isadd = false;
                            foreach (string pid in pids)
                            {
                                var ckid = pid;
                                if (ckid.Equals(child, StringComparison.CurrentCultureIgnoreCase))
                                {
                                    isadd = true;
                                    break;
                                }
                            }
                            // A controller survives if it is in the current reply or in the list
                            // kept from the last round that did not prune. One missed reply
                            // therefore does not drop it.
                            foreach (string pid in _previousPIDS)
                            {
                                var ckid = pid;
                                if (ckid.Equals(child, StringComparison.CurrentCultureIgnoreCase))
                                {
                                    isadd = true;
                                    break;
                                }
                            }
                            if (!isadd)
                            {
                                // Only snapshot keys can be removed, so a PID that appears in pids
                                // but not in the dictionary is ignored.
                                removePID.Add(child);
                            }
                        }
                        // Removal happens after the scan, so the dictionary is not changed while
                        // _allPIDs is being walked. TryRemove on a key that is already gone just
                        // returns false.
                        foreach (string rkid in removePID)
                        {
                            object tempObject;
                            BroadCastList.TryRemove(rkid, out tempObject);
                        }
                    }
                    else if (secondeCount >= 3 && oneCount <= 0)
                    {//此时只存在二代协议包超过三次不响应时
                        // Reached after three or more second-protocol replies with no
                        // first-protocol reply since the last reset. The counters are zeroed
                        // before the scan, so the next reply starts from 1.
                        secondeCount = 0;
                        oneCount = 0;
                        IList<string> removePID = new List<string>();
                        foreach (string item in _allPIDs)
                        {
                            var child = item;
                            bool isadd = false;
                            foreach (string pid in pids)
                            {
                                var ckid = pid;
                                if (ckid.Equals(child, StringComparison.CurrentCultureIgnoreCase))
                                {
                                    isadd = true;
                                    break;
                                }
                            }
                            foreach (string pid in _previousPIDS)
                            {
                                var ckid = pid;
                                if (ckid.Equals(child, StringComparison.CurrentCultureIgnoreCase))
                                {
                                    isadd = true;
                                    break;
                                }
                            }
                            // First-protocol keys are rebuilt here in the same hex form used for
                            // the snapshot, so they match the dictionary keys that TryRemove looks
                            // up.
                            foreach (KeyValuePair<string, object> ite2 in BroadCastList)
                            {
                                // This walk sits inside the loop over the snapshot and queues
                                // every first-protocol key on each pass. So whenever the snapshot
                                // has at least one key, all first-protocol controllers are dropped
                                // here whatever pids holds, and repeated keys only make later
                                // TryRemove calls return false. An empty snapshot skips the walk
                                // and leaves those entries in place.
                                var child2 = ite2;
                                if (child2.Value is BroadCast)
                                {
                                    string tid = "";
                                    var bro = (BroadCast)(child2.Value);
                                    tid = UtiltsHelper.ToHexString(bro.PID);
                                    removePID.Add(tid);
                                }
                            }
                            if (!isadd)
                            {
                                removePID.Add(child);
                            }
                        }
                        foreach (string rkid in removePID)
                        {
                            object tempObject;
                            BroadCastList.TryRemove(rkid, out tempObject);
                        }
                    }
                    else if (secondeCount <= 0 && oneCount >= 3)
                    {//此时只存在一代协议包超过三次不响应时
                        // Mirrors the branch above with the protocols swapped. Three or more
                        // first-protocol replies without a second-protocol one drop every
                        // second-protocol entry, plus the snapshot keys missing from both reply
                        // lists.
                        secondeCount = 0;
                        oneCount = 0;
                        IList<string> removePID = new List<string>();
                        foreach (string item in _allPIDs)
                        {
                            var child = item;
                            bool isadd = false;
                            foreach (string pid in pids)
                            {
                                var ckid = pid;
                                if (ckid.Equals(child, StringComparison.CurrentCultureIgnoreCase))
                                {
                                    isadd = true;
                                    break;
                                }
                            }
                            foreach (string pid in _previousPIDS)
                            {
                                var ckid = pid;
                                if (ckid.Equals(child, StringComparison.CurrentCultureIgnoreCase))
                                {
                                    isadd = true;
                                    break;
                                }
                            }
                            foreach (KeyValuePair<string, object> ite2 in BroadCastList)
                            {
                                var child2 = ite2;
                                if (child2.Value is BroadCast2)
                                {
                                    string tid = "";
                                    var bro = (BroadCast2)(child2.Value);
                                    // Decoded exactly as when the snapshot was built, so the
                                    // queued key equals the dictionary key.
                                    tid = Encoding.Unicode.GetString(bro.pid);
                                    tid = tid.Split('\0')[0];
                                    tid = tid.Replace("&#x0;", "");
                                    tid = tid.Replace("쳌", "");
                                    removePID.Add(tid);
                                }
                            }
                            if (!isadd)
                            {
                                removePID.Add(child);
                            }
                        }
                        foreach (string rkid in removePID)
                        {
                            object tempObject;
                            BroadCastList.TryRemove(rkid, out tempObject);
                        }
                        // If the snapshot was empty, nothing could match above, so the whole list
                        // is cleared outright.
                        if (_allPIDs.Count <= 0)
                        {
                            // Only this branch clears on an empty snapshot; the
                            // second-protocol-only branch has no such step.
                            BroadCastList.Clear();
                        }


                    }
                    else
                    {
                        // Calls that do not prune remember the reply, so the next pruning pass
                        // also spares controllers seen here. The field refers to the same list
                        // object that was passed in.
                        _previousPIDS = pids;
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged. A failure inside a pruning branch happens after the
                // counters were zeroed, so that round is not repeated.
                logger.ErrorFormat("OnRefreshNewCardList >> ERROR>{0:s}", ex.Message);

            }
        }

        /// <summary>
        /// 刷新控制器数量 及信息绑定
        /// </summary>
        internal void OnRefreshNewCardCount()
        {
            // Any exception ends the whole pass after logging, so screens after the failing point
            // keep their old binding until the next call.
            try
            {
                // The lock spans decoding and every screen update, so OnRefreshNewCardList, which
                // takes the same lock, cannot prune entries while they are being bound.
                lock (BroadCastList)
                {
                    // Counts screen matches, not controllers: one controller that matches two
                    // screens adds 2.
                    int cardcount = 0;
                    // The entry count and local time are logged at info level on every pass,
                    // before any binding.
                    logger.InfoFormat("OnRefreshNewCardCount BroadCastList count >>{0} >> {1} >>  ", BroadCastList.Count, DateTime.Now);
                    foreach (KeyValuePair<string, object> child in BroadCastList)
                    {
                        // Every value is reset for each entry, so nothing carries over from the
                        // previous controller. An entry of neither packet type reaches the screen
                        // filter with cobj null and all values still empty or 0.
                        var cobj = (object)null;
                        var pcid = "";//只性的ID

                        var scid = "";//段ID
                        var ip = "";
                        var controllerName = "";
                        var mac = "";
                        var gateway = "";
                        var subnetMask = "";

                        var apwifip = "";

                        var wifisub = "";
                        var wifiGateway = "";

                        var wifiip = "";
                        var controllerType = 0;

                        var screenWidth = 0;
                        var screenHeight = 0;
                        var ipMode = 0;
                        var clientMode = 0;
                        var autoTiming = 0;
                        var net_type = 0;
                        var potocolVersion = 0;
                        var wifiMode = 0;
                        var screenRotation = 0;
                        var port = 0;

                        var udpPort = 0;
                        var centerIp = "";
                        var sourceIp = "";

                        var barcode = "";
                        var local_net = "";
                        var local_ip = "";
                        // BroadCast2 is checked first. Each byte field is decoded, cut at the
                        // first NUL, and stripped of the same markers used for the PID, so the PID
                        // here has the same form as the pruning keys.
                        if (child.Value is BroadCast2)
                        {
                            var bro = (BroadCast2)(child.Value);
                            // cobj keeps the packet itself, and that is what
                            // OnCompileScreenFilters receives.
                            cobj = bro;

                            pcid = System.Text.Encoding.Unicode.GetString(bro.pid);
                            pcid = pcid.Split('\0')[0];

                            pcid = pcid.Replace("&#x0;", "");
                            // The same NUL cut and marker removal is repeated for every UTF-16
                            // field below; without it, text after the first NUL would stay inside
                            // values such as the IP.
                            pcid = pcid.Replace("쳌", "");

                            barcode = System.Text.Encoding.Unicode.GetString(bro.barcode);
                            barcode = barcode.Split('\0')[0];

                            barcode = barcode.Replace("&#x0;", "");
                            barcode = barcode.Replace("쳌", "");
                            logger.InfoFormat("OnRefreshNewCardCount BroadCast2 >>{0} >> {1} >>  ", barcode, pcid);

                            // In this protocol the address arrives as UTF-16 text, while the first
                            // protocol sends four raw bytes that are joined further down.
                            ip = System.Text.Encoding.Unicode.GetString(bro.ip);
                            ip = ip.Split('\0')[0];

                            ip = ip.Replace("&#x0;", "");
                            ip = ip.Replace("쳌", "");

                            // The controller name is decoded as UTF-8, while the other
                            // second-protocol text fields are decoded as UTF-16.
                            controllerName = System.Text.Encoding.UTF8.GetString(bro.controller_name);
                            controllerName = controllerName.Split('\0')[0];


                            controllerName = controllerName.Replace("&#x0;", "").Replace("쳌", "");

                            mac = System.Text.Encoding.Unicode.GetString(bro.mac);
                            mac = mac.Split('\0')[0];

                            mac = mac.Replace("&#x0;", "");
                            mac = mac.Replace("쳌", "");

                            subnetMask = System.Text.Encoding.Unicode.GetString(bro.sub_mark);
                            subnetMask = subnetMask.Split('\0')[0];

                            subnetMask = subnetMask.Replace("&#x0;", "");
                            subnetMask = subnetMask.Replace("쳌", "");

                            gateway = System.Text.Encoding.Unicode.GetString(bro.gateway);
                            gateway = gateway.Split('\0')[0];

                            gateway = gateway.Replace("&#x0;", "");
                            gateway = gateway.Replace("쳌", "");

                            // The AP address and the wifi mask, gateway and address are decoded
                            // like the others. A field holding only NULs becomes an empty string
                            // and is written to the screen that way.
                            apwifip = System.Text.Encoding.Unicode.GetString(bro.ap_wifi_ip);
                            apwifip = apwifip.Split('\0')[0];

                            apwifip = apwifip.Replace("&#x0;", "");
                            apwifip = apwifip.Replace("쳌", "");

                            wifisub = System.Text.Encoding.Unicode.GetString(bro.wifi_sub_mark);
                            wifisub = wifisub.Split('\0')[0];

                            wifisub = wifisub.Replace("&#x0;", "");
                            wifisub = wifisub.Replace("쳌", "");

                            wifiGateway = System.Text.Encoding.Unicode.GetString(bro.wifi_gateway);
                            wifiGateway = wifiGateway.Split('\0')[0];

                            wifiGateway = wifiGateway.Replace("&#x0;", "");
                            wifiGateway = wifiGateway.Replace("쳌", "");

                            wifiip = System.Text.Encoding.Unicode.GetString(bro.wifi_ip);
                            wifiip = wifiip.Split('\0')[0];

                            wifiip = wifiip.Replace("&#x0;", "");
                            wifiip = wifiip.Replace("쳌", "");

                            // net_type ends up in wifi_connection. wifi_sta with a wifi address
                            // gives 1. wifi_sta without one, or eth0, gives 0. wifi_ap gives 2
                            // only when no AP address was reported, so wifi_ap with an address
                            // keeps 0, and any other device name also keeps 0. Names compare
                            // ignoring case.
                            string net_device = System.Text.Encoding.Unicode.GetString(bro.network_device);
                            net_device = net_device.Split('\0')[0];
                            net_device = net_device.Replace("&#x0;", "");
                            net_device = net_device.Replace("쳌", "");

                            // In AP mode with no AP address reported, a default AP address is
                            // filled in and the connection type becomes 2.
                            if (net_device.Equals("wifi_ap", StringComparison.CurrentCultureIgnoreCase) && string.IsNullOrEmpty(apwifip))
                            {
                                apwifip = "192.168.22.1";
                                net_type = 2;
                            }
                            else if (net_device.Equals("wifi_sta", StringComparison.CurrentCultureIgnoreCase))
                            {
                                net_type = 1;
                                if (string.IsNullOrEmpty(wifiip))
                                {
                                    net_type = 0;
                                }
                            }
                            else if (net_device.Equals("eth0", StringComparison.CurrentCultureIgnoreCase))
                            {
                                net_type = 0;
                            }

                            // local_net and local_ip are decoded here but are not copied onto the
                            // screen below.
                            local_net = System.Text.Encoding.Unicode.GetString(bro.local_net);
                            local_net = local_net.Split('\0')[0];
                            local_net = local_net.Replace("&#x0;", "");

                            local_ip = System.Text.Encoding.Unicode.GetString(bro.local_ip);
                            local_ip = local_ip.Split('\0')[0];

                            local_ip = local_ip.Replace("&#x0;", "");
                            local_ip = local_ip.Replace("쳌", "");

                            // Trim already removes leading whitespace, so TrimStart adds nothing
                            // to it.
                            local_ip = local_ip.TrimStart();
                            local_ip = local_ip.Trim();

                            sourceIp = System.Text.Encoding.Unicode.GetString(bro.source_ip);
                            sourceIp = sourceIp.Split('\0')[0];

                            sourceIp = sourceIp.Replace("&#x0;", "");
                            sourceIp = sourceIp.Replace("쳌", "");

                            // Only second-protocol packets supply wifi DHCP mode and rotation. For
                            // first-protocol controllers both stay 0, and that 0 overwrites the
                            // screen's values when it binds.
                            wifiMode = bro.wifi_is_dhcp;
                            screenRotation = bro.screen_rotation;

                            controllerType = bro.screen_type;
                            screenWidth = bro.screen_w;
                            screenHeight = bro.screen_h;
                            ipMode = bro.is_dhcp;
                            port = bro.port;
                            // The protocol fixes the UDP port: 10000 for the second protocol, 5008
                            // for the first. The TCP port comes from the packet here, but is fixed
                            // at 5005 for the first protocol.
                            udpPort = 10000;
                            // potocolVersion records which branch produced the values and is
                            // written to potocol_version on binding.
                            potocolVersion = 2;
                        }
                        else if (child.Value is BroadCast)
                        {
                            var bro = (BroadCast)(child.Value);
                            cobj = bro;

                            // First-protocol PIDs are hex text, so the split on NUL leaves them
                            // unchanged. scid is a shortened PID and is not written to the screen.
                            pcid = UtiltsHelper.ToHexString(bro.PID);
                            pcid = pcid.Split('\0')[0];

                            scid = UtiltsHelper.OnSimplifiedPID(bro.PID);
                            // Encoding.Default uses the machine's ANSI code page, so non-ASCII
                            // barcodes may decode differently on other machines.
                            barcode = Encoding.Default.GetString(bro.BarcodeID);
                            barcode = barcode.Split('\0')[0];
                            barcode = barcode.Replace("&#x0;", "");

                            logger.InfoFormat("OnRefreshNewCardCount BroadCast >>{0} >> {1} >>  ", barcode, pcid);
                            // Names are read as UTF-8 in both protocols, so unlike the barcode
                            // they do not depend on the machine's code page.
                            controllerName = System.Text.Encoding.UTF8.GetString(bro.ControllerName);
                            controllerName = controllerName.Split('\0')[0];

                            controllerName = controllerName.Replace("&#x0;", "");

                            // The field named Timezone is decoded into centerIp, which is not used
                            // further here.
                            centerIp = System.Text.Encoding.Default.GetString(bro.Timezone);

                            centerIp = centerIp.Split('\0')[0];
                            centerIp = centerIp.Replace("&#x0;", "");

                            // A zero first byte means no AP address; otherwise the four bytes are
                            // joined with dots in order.
                            apwifip = bro.ApIPAddress[0].Equals(0) ? "" : bro.ApIPAddress[0] + "." + bro.ApIPAddress[1] + "." + bro.ApIPAddress[2] + "." + bro.ApIPAddress[3];
                            // Flag 5 marks AP mode here and gets the same default AP address as
                            // the second protocol.
                            if (bro.NetDeviceFlag == 5 && string.IsNullOrEmpty(apwifip))
                            {
                                apwifip = "192.168.22.1";
                            }
                            // The controller address is always built from all four bytes and has
                            // no empty case, unlike the AP address.
                            ip = bro.IP[0] + "." + bro.IP[1] + "." + bro.IP[2] + "." + bro.IP[3];
                            controllerType = bro.ControllerType;
                            screenWidth = bro.ScreenWidth;
                            screenHeight = bro.ScreenHeight;
                            ipMode = bro.IPMode;
                            clientMode = bro.ClientMode;
                            autoTiming = bro.AutoTiming;
                            port = 5005;
                            udpPort = 5008;
                            potocolVersion = 1;
                        }

                        // Assumes ScreenNodes[0] exists and that every child is a GroupNode.
                        // Otherwise the cast throws, and the error is logged and swallowed.
                        for (int i = 0; i < GobalData.ScreenNodes[0].Children.Count; i++)
                        {
                            var gNode = (LedshowYQ.Model.GroupNode)GobalData.ScreenNodes[0].Children[i];

                            foreach (var zone in gNode.Children)
                            {
                                // Children that are not ScreenNode are skipped without error,
                                // unlike the group level, where every child is cast.
                                if (zone is Model.ScreenNode)
                                {
                                    var screen2 = (Model.ScreenNode)zone;
                                    // Each screen is tested against the raw packet, and the filter
                                    // result alone decides whether this controller binds to it.
                                    var filter = UtiltsHelper.OnCompileScreenFilters(screen2, cobj);
                                    // Filter results 0 and 1 both bind the screen. Any other value
                                    // leaves it untouched.
                                    if (filter == 0 || filter == 1)
                                    {
                                        // Every screen in every group is tested, so one controller
                                        // can bind several screens. A screen matched by several
                                        // entries keeps the values of the last entry walked.
                                        cardcount = cardcount + 1;
                                        screen2.Obj.potocol_version = potocolVersion;
                                        // 1 is the IS_BINDING_TRUE value.
                                        screen2.Obj.is_binding = 1;
                                        screen2.Obj.barcode = barcode;
                                        // Binding always clears strip_seq_id and sets seq_id to
                                        // the full PID. For the first protocol, mac, gateway,
                                        // subnetmask and the wifi fields are copied as empty
                                        // strings or 0.
                                        screen2.Obj.strip_seq_id = "";
                                        screen2.Obj.seq_id = pcid;
                                        screen2.Obj.ip = ip;
                                        screen2.Obj.mac = mac;
                                        screen2.Obj.gateway = gateway;
                                        screen2.Obj.subnetmask = subnetMask == null ? "" : subnetMask;

                                        screen2.Obj.ap_wifi_ip = apwifip;
                                        // udp_port is fixed by protocol, 10000 or 5008, and
                                        // replaces whatever the screen held.
                                        screen2.Obj.udp_port = udpPort;

                                        // Copied as decoded, so a first-protocol controller writes
                                        // an empty wifi address and wifi mode 0.
                                        screen2.Obj.wifi_ip = wifiip;
                                        screen2.Obj.wifi_mode = wifiMode;

                                        screen2.Obj.screen_rotation = screenRotation;
                                        // net_type is only set in the second-protocol branch, so
                                        // first-protocol controllers always store wifi_connection
                                        // 0.
                                        screen2.Obj.wifi_connection = net_type;
                                        // Unless network_mode is 1, FTP goes to the controller's
                                        // own IP on port 21. This runs after ip is set above, so
                                        // the order matters.
                                        if (screen2.Obj.network_mode != 1)
                                        {
                                            screen2.Obj.ftp_ip = screen2.Obj.ip;
                                            screen2.Obj.ftp_port = 21;
                                        }
                                    }
                                }
                            }
                        }







                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnRefreshNewCardCount >> ERROR>{0:s}", ex.Message);

            }
        }

        #region FormStyle

        /// <summary>
        /// 节点点击后 刷新工具栏按钮的可用性
        /// </summary>
        /// <param name="enable"></param>
        public void OnToolButtonStatusAfterNodesClick(bool enable, int potocol, bool programEnable)
        {
            // programEnable drives add-program, bulletin and delete and their menu items. enable
            // drives the area buttons and menus, the program toolbar box and copy. potocol 2 lets
            // enable also reach the colorful subtitle, animated background, dynamic, NVR, voice
            // and JSON buttons, which any other protocol forces off.
            try
            {
                this.addProgramToolStripBtn.Enabled = programEnable;
                this.bulletinToolStripButton.Enabled = programEnable;
                this.addPictureToolStripBtn.Enabled = enable;
                this.addSubtitleToolStripBtn.Enabled = enable;
                this.addVideoToolStripBtn.Enabled = enable;
                this.calendarToolStripDropDownButton.Enabled = enable;
                this.timeToolStripMenuItem.Enabled = enable;
                this.dialToolStripMenuItem.Enabled = enable;
                this.lunarToolStripMenuItem.Enabled = enable;
                this.timerToolStripMenuItem.Enabled = enable;
                this.temperatureToolStripMenuItem.Enabled = enable;
                this.humidityToolStripMenuItem.Enabled = enable;
                this.noiseToolStripMenuItem.Enabled = enable;
                this.waterToolStripMenuItem.Enabled = enable;
                this.liquidToolStripMenuItem.Enabled = enable;
                this.rainfallToolStripMenuItem.Enabled = enable;
                this.addWeatherToolStripBtn.Enabled = enable;
                this.sensorToolStripDropDownButton.Enabled = enable;
                this.addDBToolStripBtn.Enabled = enable;
                this.addDatabaseZoneToolStripMenuItem.Enabled = enable;
                // Example: enable true with potocol 1 turns on picture, subtitle and video but
                // leaves those six buttons off; enable false turns the whole group off whatever
                // the protocol.
                if (potocol == 2)
                {
                    this.addColorfulSubToolStripButton.Enabled = enable;
                    this.animationBGToolStripButton.Enabled = enable;
                    this.dynamicToolStripButton.Enabled = enable;
                    this.nvrToolStripButton.Enabled = enable;
                    this.voiceToolStripButton.Enabled = enable;
                    this.jsonToolStripButton.Enabled = enable;
                }
                else
                {
                    this.addColorfulSubToolStripButton.Enabled = false;
                    this.animationBGToolStripButton.Enabled = false;
                    this.dynamicToolStripButton.Enabled = false;
                    this.nvrToolStripButton.Enabled = false;
                    this.voiceToolStripButton.Enabled = false;
                    this.jsonToolStripButton.Enabled = false;
                }

                // Delete follows programEnable like add-program, so a program can be deleted while
                // area commands are off.
                this.deleteToolStripBtn.Enabled = programEnable;
                // The program toolbar box is switched as a whole, which covers every control
                // inside it.
                this.programToolbarGroupBox.Enabled = enable;
                // Paste is re-evaluated only when enabling. When disabling, it keeps its previous
                // state.
                if (enable)
                {
                    // Paste is allowed if the clipboard holds a program or a copy type is pending.
                    if (GobalData.MainForm.OnGetProgramFromClipboard() == null && GobalData.MainForm.CopyType == null)
                    {
                        this.pasteProgramToolStripButton.Enabled = false;
                    }
                    else
                    {
                        this.pasteProgramToolStripButton.Enabled = true;
                    }
                }
                // Copy follows enable alone, without looking at the clipboard.
                this.copyToolStripMenuItem.Enabled = enable;
 
                // The menu versions of delete and add-program follow programEnable, matching their
                // toolbar buttons.
                this.deleteToolStripMenuItem.Enabled = programEnable;
                this.addProgramToolStripMenuItem.Enabled = programEnable;
 
                this.addTextAreaToolStripMenuItem.Enabled = enable;
                this.addMarqueeAreaToolStripMenuItem.Enabled = enable;
                this.addVideoAreaToolStripMenuItem.Enabled = enable;
                this.addDialAreaToolStripMenuItem.Enabled = enable;
                this.addTimeAreaToolStripMenuItem.Enabled = enable;
                this.addTimerToolStripMenuItem.Enabled = enable;
                this.addLunarToolStripMenuItem.Enabled = enable;
                this.addTemperatureZoneToolStripMenuItem.Enabled = enable;
                this.addHumidityZoneToolStripMenuItem.Enabled = enable;
                this.addWeatherAreaToolStripMenuItem.Enabled = enable;

                // The menu entries mirror the toolbar entries set earlier, so both stay in step
                // for every area type.
                this.addWaterSensortoolStripMenuItem.Enabled = enable;
                this.addLiquidSensortoolStripMenuItem.Enabled = enable;
                this.AddNoisetoolStripMenuItem.Enabled = enable;

                this.addDatabaseZoneToolStripMenuItem.Enabled = enable;
                this.addDBToolStripBtn.Enabled = enable;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnToolButtonStatusAfterNodesClick >> ERROR>{0:s}", ex.Message);

            }
        }

        /// <summary>
        ///  重载按钮的可用性
        /// </summary>
        /// <param name="enable"></param>
        public void OnResetButtonStatus(bool enable)
        {
            // Sets the main menus and the file and controller buttons from one flag, with no
            // protocol or selection checks and no thread marshalling, so it must run on the UI
            // thread.
            try
            {
                this.fileFToolStripMenuItem.Enabled = enable;
                this.editEToolStripMenuItem.Enabled = enable;
                this.advancedConfigurationToolStripMenuItem.Enabled = enable;
                this.groupComToolStripMenuItem.Enabled = enable;
                this.languageToolStripMenuItem.Enabled = enable;
                this.toolToolStripMenuItem.Enabled = enable;
                this.setupSToolStripMenuItem.Enabled = enable;

                this.createToolStripBtn.Enabled = enable;
                this.openToolStripBtn.Enabled = enable;
                this.saveAsToolStripBtn.Enabled = enable;

                this.volumeToolStripBtn.Enabled = enable;
                this.brightnessToolStripBtn.Enabled = enable;
                this.correctTimeToolStripBtn.Enabled = enable;
                this.sendToUSBToolStripBtn.Enabled = enable;
                this.sendProgramToolStripBtn.Enabled = enable;
                // Send's visibility also follows enable, and stop is shown exactly when send is
                // hidden, so one of the two is always visible.
                this.sendProgramToolStripBtn.Visible = enable;
                // Read after send was set above, so stop is always disabled here.
                this.stopProgramToolStripBtn.Enabled = !sendProgramToolStripBtn.Enabled ? enable : false;
                this.stopProgramToolStripBtn.Visible = sendProgramToolStripBtn.Visible ? false : true;
                this.setScreenParamToolStripButton.Enabled = enable;


            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnResetButtonStatus >> ERROR>{0:s}", ex.Message);

            }
        }
        /// <summary>
        ///  重载按钮的可用性
        /// </summary>
        /// <param name="enable"></param>
        public void OnResetButtonEnable(bool enable, int potocol, bool isSendProgram = false)
        {
            // enable false locks almost the whole form and pauses the timers, and enable true
            // restores them. Afterwards, stop and the area buttons are derived from the right
            // toolbar's earlier state, the selected tree level and potocol. isSendProgram
            // additionally lets this call change the visibility of send and stop.
            try
            {
                if (this.InvokeRequired)
                {
                    // Re-enters on the UI thread with the same arguments. The return keeps the
                    // worker thread from touching controls.
                    this.Invoke(new Action<bool, int, bool>(OnResetButtonEnable), new object[] { enable, potocol, isSendProgram });
                    return;
                }
                // BroadTimer and BroadTimerSecondRecv are expected to exist; PCNetworkTimer may
                // still be null and is then skipped.
                BroadTimer.Enabled = enable;
                BroadTimerSecondRecv.Enabled = enable;
                if (PCNetworkTimer != null)
                {
                    PCNetworkTimer.Enabled = enable;
                }
                // Disabling these container views also makes every control inside them unusable,
                // so their children need no separate calls.
                this.TopView.Enabled = enable;
                this.MiddleView.Enabled = enable;

                this.groupComToolStripMenuItem.Enabled = enable;
                this.setupSToolStripMenuItem.Enabled = enable;
                this.correctTimeToolStripBtn.Enabled = enable;
                this.volumeToolStripBtn.Enabled = enable;
                this.sendProgramToolStripBtn.Enabled = enable;
                this.statusStrip1.Enabled = enable;
                // Without isSendProgram, only send's Enabled state changes and its visibility
                // stays as it was.
                if (isSendProgram)
                {
                    this.sendProgramToolStripBtn.Visible = enable;
                }
                this.brightnessToolStripBtn.Enabled = enable;
                this.sendToUSBToolStripBtn.Enabled = enable;
                this.languageToolStripMenuItem.Enabled = enable;
                this.toolToolStripMenuItem.Enabled = enable;
                this.plusAScreenToolStripBtn.Enabled = enable;
                this.editToolStrip.Enabled = enable;
                this.advancedConfigurationToolStripMenuItem.Enabled = enable;
                this.fileFToolStripMenuItem.Enabled = enable;
                this.createToolStripBtn.Enabled = enable;
                this.openToolStripBtn.Enabled = enable;
                this.saveAsToolStripBtn.Enabled = enable;
                // Disabling the tree freezes the selection, which the code below still reads to
                // choose the area buttons.
                this.LeftView.treePanelView.Enabled = enable;
                this.editEToolStripMenuItem.Enabled = enable;
                this.BottomView.Enabled = enable;
                // The right toolbar's state is read before line 679 overwrites it. A disabled
                // toolbar means no operation was running, so stop stays off; otherwise stop is the
                // inverse of enable.
                if (!RightView.toolStrip1.Enabled)
                {
                    this.stopProgramToolStripBtn.Enabled = false;
                    if (isSendProgram)
                    {
                        this.stopProgramToolStripBtn.Visible = false;
                    }

                }
                else
                {
                    // Example: a disable call while the right toolbar is enabled turns stop on
                    // and, for a send, also shows it. The matching enable call then finds the
                    // toolbar disabled, turns stop off and, for a send, hides it again.
                    this.stopProgramToolStripBtn.Enabled = !enable;
                    if (isSendProgram)
                    {
                        this.stopProgramToolStripBtn.Visible = !enable;
                    }
                }
                // Written after the check, so each call leaves its own enable value for the next
                // call to read.
                this.RightView.toolStrip1.Enabled = enable;
                // While stop is active, every add and delete command is off, whatever is selected.
                if (stopProgramToolStripBtn.Enabled)
                {
                    this.addProgramToolStripBtn.Enabled = false;
                    this.bulletinToolStripButton.Enabled = false;
                    this.addPictureToolStripBtn.Enabled = false;
                    this.addSubtitleToolStripBtn.Enabled = false;
                    this.calendarToolStripDropDownButton.Enabled = false;
                    this.sensorToolStripDropDownButton.Enabled = false;
                    this.addWeatherToolStripBtn.Enabled = false;
                    this.addDBToolStripBtn.Enabled = false;
                    this.addDatabaseZoneToolStripMenuItem.Enabled = false;
                    this.addColorfulSubToolStripButton.Enabled = false;
                    this.addVideoToolStripBtn.Enabled = false;
                    this.animationBGToolStripButton.Enabled = false;
                    this.addColorfulSubToolStripButton.Enabled = false;
                    this.deleteToolStripBtn.Enabled = false;
                    this.dynamicToolStripButton.Enabled = false;
                    this.nvrToolStripButton.Enabled = false;
                    this.voiceToolStripButton.Enabled = false;
                    this.jsonToolStripButton.Enabled = false;
                }
                else
                {
                    // Level 2 or deeper means an area or item in a program is selected, so area
                    // commands are on. Level 1 allows only program-level commands.
                    if (LeftView.treePanelView.programTreeView.SelectedNode != null && LeftView.treePanelView.programTreeView.SelectedNode.Level >= 2)
                    {
                        // With an area-level node selected, the common add and delete buttons go
                        // on whatever enable is. Only the database buttons follow enable, and the
                        // six second-protocol buttons follow it only when potocol is 2.
                        this.addProgramToolStripBtn.Enabled = true;
                        this.bulletinToolStripButton.Enabled = true;
                        this.addPictureToolStripBtn.Enabled = true;
                        this.addSubtitleToolStripBtn.Enabled = true;
                        this.calendarToolStripDropDownButton.Enabled = true;
                        this.sensorToolStripDropDownButton.Enabled = true;
                        this.addWeatherToolStripBtn.Enabled = true;
                        this.addDBToolStripBtn.Enabled = true;
                        this.addDatabaseZoneToolStripMenuItem.Enabled = true;
                        this.addColorfulSubToolStripButton.Enabled = true;
                        this.addVideoToolStripBtn.Enabled = true;
                        this.animationBGToolStripButton.Enabled = true;
                        this.deleteToolStripBtn.Enabled = true;
                        if (potocol == 2)
                        {
                            this.addDBToolStripBtn.Enabled = enable;
                            this.addDatabaseZoneToolStripMenuItem.Enabled = enable;
                            this.addColorfulSubToolStripButton.Enabled = enable;
                            this.animationBGToolStripButton.Enabled = enable;
                            // 动态区
                            this.dynamicToolStripButton.Enabled = enable;
                            // NVR
                            this.nvrToolStripButton.Enabled = enable;
                            // 语音
                            this.voiceToolStripButton.Enabled = enable;
                            // JSON
                            this.jsonToolStripButton.Enabled = enable;
                        }
                        else
                        {
                            this.addDBToolStripBtn.Enabled = enable;
                            this.addDatabaseZoneToolStripMenuItem.Enabled = enable;
                            this.addColorfulSubToolStripButton.Enabled = false;
                            this.animationBGToolStripButton.Enabled = false;
                            // 动态区
                            this.dynamicToolStripButton.Enabled = false;
                            // NVR
                            this.nvrToolStripButton.Enabled = false;
                            // 语音
                            this.voiceToolStripButton.Enabled = false;
                            // JSON
                            this.jsonToolStripButton.Enabled = false;
                        }
                    }
                    else
                    {
                        // Level 1 keeps program-level add, bulletin and delete on, while no
                        // selection or level 0 turns them off. Every area button is off on both
                        // paths.
                        if (LeftView.treePanelView.programTreeView.SelectedNode != null && LeftView.treePanelView.programTreeView.SelectedNode.Level == 1)
                        {
                            this.addProgramToolStripBtn.Enabled = true;
                            this.bulletinToolStripButton.Enabled = true;
                            this.deleteToolStripBtn.Enabled = true;

                        }
                        else
                        {
                            this.addProgramToolStripBtn.Enabled = false;
                            this.bulletinToolStripButton.Enabled = false;
                            this.deleteToolStripBtn.Enabled = false;
                        }
                        this.addPictureToolStripBtn.Enabled = false;
                        this.addSubtitleToolStripBtn.Enabled = false;
                        this.calendarToolStripDropDownButton.Enabled = false;
                        this.sensorToolStripDropDownButton.Enabled = false;
                        this.addWeatherToolStripBtn.Enabled = false;
                        // 动态区
                        this.dynamicToolStripButton.Enabled = false;
                        // NVR
                        this.nvrToolStripButton.Enabled = false;
                        // 语音
                        this.voiceToolStripButton.Enabled = false;
                        this.addDBToolStripBtn.Enabled = false;
                        this.addDatabaseZoneToolStripMenuItem.Enabled = false;
                        this.addColorfulSubToolStripButton.Enabled = false;
                        this.addVideoToolStripBtn.Enabled = false;
                        this.animationBGToolStripButton.Enabled = false;
                        // JSON
                        this.jsonToolStripButton.Enabled = false;
                    }
                }

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnResetButtonEnable >> ERROR>{0:s}", ex.Message);

            }
        }
        /// <summary>
        ///   编辑节目 属于节目编辑的
        /// </summary>
        /// <param name="enable"></param>
        public void OnResetEditProgramButtonEnable(bool enable, int potocol)
        {
            // Changes only editing controls, and only when level 0 or an area level is selected.
            try
            {
                if (this.InvokeRequired)
                {
                    // Marshals to the UI thread with the same arguments before any control is
                    // touched.
                    this.Invoke(new Action<bool, int>(OnResetEditProgramButtonEnable), new object[] { enable, potocol });
                    return;
                }



                // With nothing selected, or a level-1 node selected, nothing changes, so
                // program-level buttons keep their state.
                if (LeftView.treePanelView.programTreeView.SelectedNode == null || LeftView.treePanelView.programTreeView.SelectedNode.Level == 1)
                {
                    return;
                }
                // Everything below follows enable, including the tree panel and the File and Edit
                // menus, so a disable call also stops the user from changing the selection until
                // it is enabled again.
                this.addProgramToolStripBtn.Enabled = enable;
                this.addPictureToolStripBtn.Enabled = enable;
                this.addSubtitleToolStripBtn.Enabled = enable;
                this.addVideoToolStripBtn.Enabled = enable;
                this.calendarToolStripDropDownButton.Enabled = enable;
                this.addWeatherToolStripBtn.Enabled = enable;
                this.addDBToolStripBtn.Enabled = enable;
                this.addDatabaseZoneToolStripMenuItem.Enabled = enable;
                this.addColorfulSubToolStripButton.Enabled = enable;
                this.sensorToolStripDropDownButton.Enabled = enable;
                this.animationBGToolStripButton.Enabled = enable;
                this.deleteToolStripBtn.Enabled = enable;
                this.LeftView.treePanelView.Enabled = enable;

                this.editEToolStripMenuItem.Enabled = enable;
                this.fileFToolStripMenuItem.Enabled = enable;

                // Colorful subtitle and animated background were just set to enable; for any
                // potocol other than 2 they are forced back off here along with the other
                // second-protocol buttons.
                if (potocol == 2)
                {
                    this.addColorfulSubToolStripButton.Enabled = enable;
                    this.animationBGToolStripButton.Enabled = enable;
                    // 动态区
                    this.dynamicToolStripButton.Enabled = enable;
                    // NVR
                    this.nvrToolStripButton.Enabled = enable;
                    // 语音
                    this.voiceToolStripButton.Enabled = enable;
                    // JSON
                    this.jsonToolStripButton.Enabled = enable;
                }
                else
                {
                    this.addColorfulSubToolStripButton.Enabled = false;
                    this.animationBGToolStripButton.Enabled = false;
                    // 动态区
                    this.dynamicToolStripButton.Enabled = false;
                    // NVR
                    this.nvrToolStripButton.Enabled = false;
                    // 语音
                    this.voiceToolStripButton.Enabled = false;
                    // JSON
                    this.jsonToolStripButton.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnResetEditProgramButtonEnable >> ERROR>{0:s}", ex.Message);

            }
        }
        /// <summary>
        ///  控制器参数配置 与设置按钮
        /// </summary>
        /// <param name="enable"></param>
        public void OnResetComButtonEnable(bool enable, int potocol)
        {
            // Sets the controller configuration menus and the brightness, time, send, volume and
            // power entries from one flag. Unlike the other methods here, exceptions are rethrown
            // to the caller instead of logged, and there is no marshalling, so it must run on the
            // UI thread.
            try
            {
                this.advancedConfigurationToolStripMenuItem.Enabled = enable;
                this.groupComToolStripMenuItem.Enabled = enable;



                #region  设置参数
                this.brightnessToolStripBtn.Enabled = enable;
                this.correctTimeToolStripBtn.Enabled = enable;
                this.sendProgramToolStripBtn.Enabled = enable;
                #endregion
                this.setScreenParamtersToolStripMenuItem.Enabled = enable;
                this.resetScreenParametersToolStripMenuItem.Enabled = enable;
                this.mACAddressConfigurationToolStripMenuItem.Enabled = enable;
                this.firmwareManageToolStripMenuItem.Enabled = enable;
            
                this.sensorConfigToolStripMenuItem.Enabled = enable;
                this.wifiConfigToolStripMenuItem.Enabled = enable;
                this.serverConfigToolStripMenuItem.Enabled = enable;

                this.timingToolStripMenuItem1.Enabled = enable;

                this.adjustBrightnessToolStripMenuItem.Enabled = enable;
                this.volumeToolStripMenuItem.Enabled = enable;
                this.turnOnToolStripMenuItem.Enabled = enable;
                this.turnOffToolStripMenuItem.Enabled = enable;
                this.timeForSwitchToolStripMenuItem.Enabled = enable;
            }
            catch (Exception)
            { throw; }
        }

        #endregion
    }
}
