/*
 * Shows the controller cards handed in by the caller in an XPTable grid, lets the user edit
 * per-card network and server settings, and writes them to every checked card on a background
 * thread. The caller first invokes OnConfig, which fills the grid through OnLoadScreenTable and
 * seeds the edit boxes from the PC's own IP. The grid is the only shared state: button handlers
 * rewrite cell text by fixed column index, and OnDoWorkAnimate later reads those same indices and
 * calls GroupSetupUtils.OnGroupForceSetIPAddress once per checked row. Progress messages from
 * GroupSetupUtils flow through the BackgroundWorker back to the status strip, and the form stays
 * disabled until the worker completes.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GNU.Gettext;
using log4net;
using LedshowYQ.LedshowFilesDao;
using LedshowYQ.Language;
using LedshowYQ.LedshowFilesModel;
using LedshowYQ.Model;
using LedshowYQ.SendReceive;
using LedshowYQ.Utils;
using LedshowYQ.UtilsView;
using LedshowYQ.BrireLix;
using XPTable.Models;
using XPTable.Events;
using System.Globalization;
using System.Text;
using System.Threading;


namespace LedshowYQ.GroupManageView
{
    public partial class GroupSetIPConfigFormold : Form
    {
        /// <summary>
        /// Shared by all instances; every handler logs caught exceptions here instead of rethrowing
        /// them.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(typeof(GroupSetIPConfigFormold));

        #region 变量定义
        /// <summary>
        /// Performs the per-card IP write in OnDoWorkAnimate and raises CommShowNoticeMessage,
        /// which the constructor subscribes to. OnSettingClick recreates it if it is null, but the
        /// new instance has no handler attached.
        /// </summary>
        private Utils.GroupSetupUtils setupUtils;
        /// <summary>
        /// Carries the window handle and the thread type that OnSettingClick sets; OnDoWorkAnimate
        /// only works when the type is Set_IP_INFO.
        /// </summary>
        private ScreenSendInfo screensendinfo = null;
        /// <summary>
        /// The card dictionary last passed to OnConfig, keyed by string, with BroadCast or
        /// BroadCast2 values.
        /// </summary>
        private ConcurrentDictionary<string, object> dicCards = null;
        /// <summary>
        /// Index of the grid row the user last clicked, set in OnCellClick.
        /// </summary>
        private int selectRow = 0;//当前选择报表的行
        /// <summary>
        /// One worker is reused for every Settings click; its IsBusy flag is the guard against
        /// starting a second run.
        /// </summary>
        private BackgroundWorker bgWorker = null;//搜索显示，批量设置参数线程

        /// <summary>
        /// Holds the control property values that the Gettext localizer uses when it reverts and
        /// re-localizes the form.
        /// </summary>
        GNU.Gettext.WinForms.ObjectPropertiesStore store = new GNU.Gettext.WinForms.ObjectPropertiesStore();

        #endregion
        /// <summary>
        /// 构造函数
        /// </summary>
        public GroupSetIPConfigFormold()
        {
            // Must run first so every designer control exists before localization and event wiring
            // touch them.
            InitializeComponent();

            // The form is localized twice. The first pass uses the English UI culture, and the
            // second uses the user's language, so text that the catalog does not translate keeps
            // its English form.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
            //响应语言改变事件
            GNU.Gettext.WinForms.Localizer.Revert(this, store);
            GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);

            // CurrentLanguage uses an underscore separator, so it is turned into a culture name
            // with a hyphen; for example "zh_CN" becomes "zh-CN". A name that CultureInfo does not
            // accept throws here, out of the constructor.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
            GNU.Gettext.WinForms.Localizer.Revert(this, store);
            GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);

            // Both helpers exist before any handler can run. The notice subscription lets the
            // setup utility report status text, which OnCommShowNoticeMessage sends to the status
            // strip.
            screensendinfo = new ScreenSendInfo();
            setupUtils = new GroupSetupUtils();
            setupUtils.CommShowNoticeMessage += new GroupSetupUtils.CommShowNoticeMessageHandler(OnCommShowNoticeMessage);
            // Progress reporting is needed because OnCommShowNoticeMessage forwards messages
            // through ReportProgress while the worker is busy. With no cancellation, a run always
            // ends on its own.
            bgWorker = new System.ComponentModel.BackgroundWorker();
            bgWorker.WorkerReportsProgress = true;//线程可以反馈进度
            bgWorker.WorkerSupportsCancellation = false;//设置线程不支持取消操作
            //绑定线程里显示各种状态的函数
            bgWorker.DoWork -= new DoWorkEventHandler(OnDoWorkAnimate);//绑定线程执行的函数
            // Each handler is removed before it is added, so construction leaves exactly one
            // subscription even if it were repeated.
            bgWorker.DoWork += new DoWorkEventHandler(OnDoWorkAnimate);//绑定线程执行的函数
            bgWorker.ProgressChanged -= OnUpdatePropress;//绑定通知报表显示的函数
            bgWorker.ProgressChanged += OnUpdatePropress;//绑定通知报表显示的函数
            bgWorker.RunWorkerCompleted -= OnRunwWorkerCompleted;//绑定线程完成是显示的函数
            bgWorker.RunWorkerCompleted += OnRunwWorkerCompleted;//绑定线程完成是显示的函数

            // Set after localization so that these two captions always come from the catalog
            // strings shown, whatever the designer text was.
            serverConfigCheckGroupBox.Text = GobalData.allcatalog.GetString("Server mode");
            customCheckGroupBox.Text = GobalData.allcatalog.GetString("Custom");
        }

        /// <summary>
        /// 加载设置界面
        /// </summary>
        /// <param name="cards"></param>
        public void OnConfig(ConcurrentDictionary<string, object> cards, ScreenNode selectSN)
        {
            // Any exception in setup is logged, and the controls keep whatever values were set
            // before the failure.
            try
            {
                // Kept for the form's lifetime; the grid is built from the same dictionary right
                // after.
                dicCards = cards;
                //加载报表
                OnLoadScreenTable(cards);

                // Syncs the start-IP box and its OK button with the checkbox, because the checkbox
                // event only fires on a change.
                firstIPAddressTextBox.Enabled = applyIPCheckBox.Checked;
                applyIPBtn.Enabled = applyIPCheckBox.Checked;
                //设置默认服务器IP
                serverIPAddressTextBox.Text = GobalData.AppSoftConfigInfo.ServerSecondIP;
                // When no preferred local IP has been chosen yet, the first local address is
                // stored back into the global UseIP. This affects other code that reads it.
                if (String.IsNullOrEmpty(GobalData.UseIP))
                {
                    if (GobalData.LocalIP != null && GobalData.LocalIP.Count > 0)//如果GobalData.UseIP没有找到，从GobalData.LocalIP里面找一个IP进行处理
                    {
                        GobalData.UseIP = GobalData.LocalIP[0];
                    }
                }

                // The install-address box is cleared; OnCellClick refills it from the clicked row.
                screenNameTxt.Text = "";

                // The mask defaults to a /24 network, and the other defaults below also assume
                // that size.
                subnetMaskAddressTextBox.Text = "255.255.255.0";
                if (!string.IsNullOrEmpty(GobalData.UseIP))
                {
                    string[] str = GobalData.UseIP.Split('.');
                    firstIPAddressTextBox.Text = str[0] + "." + str[1] + "." + str[2] + "." + (int.Parse(str[3]) + 1);
                    gatewayAddressTextBox.Text = str[0] + "." + str[1] + "." + str[2] + ".1";
                    dnsAddressTextBox.Text = str[0] + "." + str[1] + "." + str[2] + ".1";
                }
                else
                {
                    // Fallback values used when the PC has no known IP at all.
                    firstIPAddressTextBox.Text = "192.168.0.200";
                    gatewayAddressTextBox.Text = "192.168.0.1";
                    dnsAddressTextBox.Text = "192.168.0.1";
                }
                // The static-IP box starts equal to the suggested first address, whichever branch
                // produced it.
                staticIPAddressTextBox.Text = firstIPAddressTextBox.Text;
            }
            catch (Exception ex)
            {
                // "{0:s}" formats a string argument as-is, so only the exception message is
                // logged, without a stack trace.
                logger.ErrorFormat("OnConfig >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 加载表格内容
        /// </summary>
        /// <param name="screenInfoDic"></param>
        private bool OnLoadScreenTable(ConcurrentDictionary<string, object> ris)
        {

            //开始写入数据
            tableBoard.BeginUpdate();
            //表格显示网卡信息
            CheckBoxColumn cbColumn = new CheckBoxColumn("", 15);
            // Only the checkbox column is editable; every other cell changes only through code,
            // such as OnApplyIPBtnClick and OnApplyAllCardsServerInfo.
            cbColumn.Editable = true;
            // Column headers are translated through the catalog. The numbers are initial widths in
            // pixels.
            TextColumn ip = new TextColumn(GobalData.allcatalog.GetString("IP"), 130);
            ip.Editable = false;
            TextColumn barcodeID = new TextColumn(GobalData.allcatalog.GetString("Barcode"), 140);
            barcodeID.Editable = false;
            TextColumn pID = new TextColumn(GobalData.allcatalog.GetString("Controller ID"), 200);
            pID.Editable = false;
            TextColumn clientMode = new TextColumn(GobalData.allcatalog.GetString("Net Connect Mode"), 90);
            clientMode.Editable = false;
            TextColumn isRelationalAP = new TextColumn(GobalData.allcatalog.GetString("Is Relational"), 20);
            isRelationalAP.Editable = false;
            TextColumn ipMode = new TextColumn(GobalData.allcatalog.GetString("IP setting mode"), 70);
            ipMode.Editable = false;
            TextColumn name = new TextColumn(GobalData.allcatalog.GetString("Screen Name"), 100);
            name.Editable = false;
            TextColumn type = new TextColumn(GobalData.allcatalog.GetString("Type"), 90);
            type.Editable = false;
            TextColumn relationalStatus = new TextColumn(GobalData.allcatalog.GetString("Relational Status"), 130);
            relationalStatus.Editable = false;
            TextColumn width = new TextColumn(GobalData.allcatalog.GetString("Width"), 50);
            width.Editable = false;
            TextColumn height = new TextColumn(GobalData.allcatalog.GetString("Height"), 50);
            height.Editable = false;
            TextColumn address = new TextColumn(GobalData.allcatalog.GetString("Install Address"), 180);
            address.Editable = false;
            TextColumn sbm = new TextColumn(GobalData.allcatalog.GetString("Subnet Mask"), 50);//子网掩码
            sbm.Editable = false;
            TextColumn gateway = new TextColumn(GobalData.allcatalog.GetString("Gateway"), 50);//网关
            gateway.Editable = false;
            TextColumn mac = new TextColumn(GobalData.allcatalog.GetString("MAC"), 50);//MAC地址
            mac.Editable = false;

            TextColumn controllerTypeInt = new TextColumn(GobalData.allcatalog.GetString("Controller Type Int"), 10);//控制卡类型
            controllerTypeInt.Editable = false;

            TextColumn webFlag = new TextColumn(GobalData.allcatalog.GetString("Web Flag"), 50);
            webFlag.Editable = false;
            TextColumn webUserID = new TextColumn(GobalData.allcatalog.GetString("Web User Id"), 50);
            webUserID.Editable = false;
            TextColumn serverIP = new TextColumn(GobalData.allcatalog.GetString("Server IP"), 50);//设置的服务器IP
            serverIP.Editable = false;
            TextColumn serverPort = new TextColumn(GobalData.allcatalog.GetString("Server Port"), 50);//设置的服务器端口号
            serverPort.Editable = false;

            // Hidden columns still hold data. OnCellClick, OnApplyAllCardsServerInfo and
            // OnDoWorkAnimate read and write them by index, so hiding a column here never removes
            // its value.
            sbm.Visible = false;
            gateway.Visible = false;
            mac.Visible = false;

            controllerTypeInt.Visible = false;
            webFlag.Visible = false;
            pID.Visible = false;
            width.Visible = false;
            height.Visible = false;
            type.Visible = false;
            name.Visible = false;

            webUserID.Visible = false;
            serverIP.Visible = false;
            serverPort.Visible = false;
            isRelationalAP.Visible = false;
            relationalStatus.Visible = false;
            try
            {
                // The argument order fixes the cell indices used everywhere in this form: 0 check,
                // 1 relation status, 2 barcode, 3 controller ID, 4 IP, 5 relation flag, 6 type, 7
                // screen name, 8 width, 9 height, 10 install address, 11 subnet mask, 12 gateway,
                // 13 MAC, 14 controller type, 15 client mode, 16 IP mode, 17 web flag, 18 web user
                // ID, 19 server IP, 20 server port. Reordering it breaks every handler.
                tableBoard.ColumnModel = new ColumnModel(cbColumn, relationalStatus, barcodeID, pID, ip, isRelationalAP, type, name, width, height,
                    address, sbm, gateway, mac, controllerTypeInt, clientMode, ipMode, webFlag, webUserID, serverIP, serverPort);

                // With no cards, an empty model is still installed so the grid clears its old
                // rows. EndUpdate is called on this path too, and the false result tells the
                // caller nothing was loaded.
                if (ris == null || ris.Count <= 0)
                {
                    countLabel.Text = "" + 0;
                    Row[] addRows = new Row[0];
                    TableModel tm = new TableModel(addRows);
                    tm.RowHeight = 21;//设置表格行高
                    tableBoard.TableModel = tm;
                    tableBoard.EndUpdate();
                    return false;
                }

                // The row array is sized from this snapshot of the count.
                int count = ris.Count;
                countLabel.Text = "" + count;
                //表格添加行数据
                Row[] addRowst = new Row[count];
                int i = 0;
                // The dictionary can change between sizing the array and enumerating it. The index
                // guard below stops any extra entries from writing past the end of addRowst.
                foreach (KeyValuePair<string, object> kv in ris)
                {
                    // Values of neither BroadCast nor BroadCast2 still get a row, with every text
                    // field empty and the type and size as 0.
                    if (i < ris.Count)
                    {
                        string barCode = "";//控制卡ID
                        string clientmode = ""; //客户端网络连接方式
                        string ipmode = ""; //IP地址设置方式
                        string Ip = ""; //IP地址
                        string sbmIp = ""; //子网掩码
                        string gatewayIp = "";  //网关
                        string macAddr = ""; //MAC地址
                        string pID1 = "";  //主机（PC）标识
                        string name1 = "";  //组屏中显示的控制卡名称
                        string name2 = ""; ; //组屏中显示的控制卡名称
                        string currentname = ""; //当前名称
                        int width1 = 0;  //控制卡控制的屏宽
                        int height1 = 0;  //控制卡控制的屏高
                        int netdeviceflag = 0; //网络设备标志：无线路由(0),交换机(1),AP分享器(2),三代AP(3),无线分享器(4),二代AP(5),三代AP2.4G(6),三代AP5.8G(7)
                        int controllertype = 0; //控制卡类型：(0 + NDFLAG) = 对应的控制卡全型号，如通用卡(0-5); U3,2012年第6期(6); Q5(7); U3 2012年10期及以后(8)......
                        string proapaddr = ""; //无线路由器IP地址
                        // BroadCast holds fixed-size byte fields. Addresses are raw byte arrays,
                        // and text fields are byte buffers decoded below.
                        if (kv.Value is BroadCast)
                        {

                            BroadCast bc = (BroadCast)kv.Value;
                            // BroadCast fields are fixed-size byte buffers. NUL padding and its
                            // "&#x0;" entity form are stripped so that only the text is left.
                            barCode = Encoding.Default.GetString(bc.BarcodeID);
                            // NUL padding and its "&#x0;" entity form are removed from the
                            // barcode, controller name and network name. Inner NULs are dropped as
                            // well, not just trailing ones.
                            barCode = barCode.Replace("\0", "");
                            barCode = barCode.Replace("&#x0;", "");

                            clientmode = ClientModeInfo.ClientModeIntToString(bc.ClientMode);
                            ipmode = (bc.IPMode == 0 ? GobalData.allcatalog.GetString("DHCP") : GobalData.allcatalog.GetString("Static IP"));
                            Ip = bc.IP[0] + "." + bc.IP[1] + "." + bc.IP[2] + "." + bc.IP[3];
                            gatewayIp = bc.Gate[0] + "." + bc.Gate[1] + "." + bc.Gate[2] + "." + bc.Gate[3];
                            sbmIp = bc.SubNetMask[0] + "." + bc.SubNetMask[1] + "." + bc.SubNetMask[2] + "." + bc.SubNetMask[3];
                            // MAC bytes are printed in decimal, not hex, joined with colons; for
                            // example byte 0x1A appears as "26".
                            macAddr = bc.Mac[0] + ":" + bc.Mac[1] + ":" + bc.Mac[2] + ":" + bc.Mac[3] + ":" + bc.Mac[4] + ":" + bc.Mac[5];
                            pID1 = UtiltsHelper.ToHexString(bc.PID);
                            name1 = Encoding.Default.GetString(bc.NetWork);
                            name1 = name1.Replace("\0", "");
                            name1 = name1.Replace("&#x0;", "");
                            name2 = Encoding.Default.GetString(bc.NetWorkIP);
                            currentname = Encoding.UTF8.GetString(bc.ControllerName);
                            currentname = currentname.Replace("\0", "");
                            currentname = currentname.Replace("&#x0;", "");
                            width1 = bc.ScreenWidth;
                            height1 = bc.ScreenHeight;
                            netdeviceflag = bc.NetDeviceFlag;
                            controllertype = bc.ControllerType;
                            // A zero first byte is taken to mean no AP address was reported.
                            proapaddr = (bc.ApIPAddress[0] == 0) ? "" : (bc.ApIPAddress[0] + "." + bc.ApIPAddress[1] + "." + bc.ApIPAddress[2] + "." + bc.ApIPAddress[3]);
                            // Only device flag 5 gets a fixed AP address when the card reported
                            // none.
                            if (netdeviceflag == 5 && string.IsNullOrEmpty(proapaddr))
                            {
                                proapaddr = "192.168.22.1";
                            }
                        }
                        else if (kv.Value is BroadCast2)
                        {
                            // BroadCast2 holds its text as UTF-16 byte buffers. Each field is cut
                            // at the first NUL, then the "&#x0;" entity and one specific padding
                            // character are removed.
                            BroadCast2 bc = (BroadCast2)kv.Value;
                            string networkmode = Encoding.Unicode.GetString(bc.network_mode);
                            //客户端网络连接方式
                            clientmode = ClientModeInfo.ClientModeStrToStringSecond(networkmode.Split('\0')[0].Replace("&#x0;", "").Replace("쳌", ""));
                            //IP地址设置方式(PC端TCP/IP属性设置)
                            ipmode = bc.is_dhcp == 0 ? GobalData.allcatalog.GetString("DHCP") : GobalData.allcatalog.GetString("Static IP");
                            // The IP arrives already as dotted text, unlike BroadCast, where it is
                            // built from bytes.
                            Ip = Encoding.Unicode.GetString(bc.ip);
                            Ip = Ip.Split('\0')[0];
                            Ip = Ip.Replace("&#x0;", "");
                            Ip = Ip.Replace("쳌", "");

                            gatewayIp = Encoding.Unicode.GetString(bc.gateway);
                            gatewayIp = gatewayIp.Split('\0')[0];
                            gatewayIp = gatewayIp.Replace("&#x0;", "");
                            gatewayIp = gatewayIp.Replace("쳌", "");

                            sbmIp = Encoding.Unicode.GetString(bc.sub_mark);
                            sbmIp = sbmIp.Split('\0')[0];
                            sbmIp = sbmIp.Replace("&#x0;", "");
                            sbmIp = sbmIp.Replace("쳌", "");

                            macAddr = macAddr = Encoding.Unicode.GetString(bc.mac);
                            macAddr = macAddr.Split('\0')[0];
                            macAddr = macAddr.Replace("&#x0;", "");
                            macAddr = macAddr.Replace("쳌", "");

                            // pid and barcode go through the same decode, NUL cut and strip chain
                            // as the fields above.
                            pID1 = Encoding.Unicode.GetString(bc.pid).Split('\0')[0].Replace("&#x0;", "").Replace("쳌", "");
                            barCode = Encoding.Unicode.GetString(bc.barcode).Split('\0')[0].Replace("&#x0;", "").Replace("쳌", "");
                            // The controller name is UTF-8, not UTF-16, so decoding bad bytes
                            // yields U+FFFD replacement characters. These are removed as well.
                            currentname = Encoding.UTF8.GetString(bc.controller_name).Split('\0')[0].Replace("&#x0;", "").Replace("쳌", "").Replace("�", "");

                            // Barcodes of 15 characters or fewer are shown as blank; only longer
                            // ones are kept.
                            if (barCode.Length <= 15)
                            {
                                barCode = "";
                            }

                            name1 = Encoding.Unicode.GetString(bc.local_net);
                            name1 = name1.Split('\0')[0];
                            name1 = name1.Replace("&#x0;", "");

                            name2 = Encoding.Unicode.GetString(bc.local_ip);
                            name2 = name2.Split('\0')[0];
                            name2 = name2.Replace("&#x0;", "");
                            name2 = name2.Replace("쳌", "");
                            name2 = name2.TrimStart();
                            name2 = name2.Trim();
                            width1 = bc.screen_w;
                            height1 = bc.screen_h;
                            controllertype = bc.screen_type;
                            proapaddr = Encoding.Unicode.GetString(bc.ap_wifi_ip);
                            proapaddr = proapaddr.Split('\0')[0];
                            proapaddr = proapaddr.Replace("&#x0;", "");
                            proapaddr = proapaddr.Replace("쳌", "");
                        }
                        // The device name shown in the hidden type column is looked up from the
                        // numeric controller type.
                        string devicename = DeviceListXmlTools.OnGetDeviceNameByDeviceType(controllertype);
                        addRowst[i] = new Row();
                        // Cell order must match the column model above. The checkbox starts
                        // unchecked, relation status is "Unassociated", the relation flag is "0",
                        // and the screen name is left empty. The controller name goes under
                        // Install Address. Web flag, user ID, server IP and port stay empty until
                        // OnApplyAllCardsServerInfo fills them.
                        Cell[] insertCell = new Cell[] { new Cell("", false), new Cell(GobalData.allcatalog.GetString("Unassociated")), new Cell(barCode), new Cell(pID1), new Cell(Ip),
                                    new Cell("0"), new Cell(devicename), new Cell(""),
                                     new Cell(""+width1), new Cell(""+height1), new Cell(currentname),new Cell(sbmIp), new Cell(gatewayIp),
                                    new Cell(macAddr),new Cell(""+controllertype), new Cell(clientmode), new Cell(ipmode), new Cell(""), new Cell(""), new Cell(""), new Cell("")};
                        addRowst[i].Cells.AddRange(insertCell);
                    }
                    i++;
                }

                // Row height is set on every path so an empty grid and a filled grid look the
                // same.
                TableModel tms = new TableModel(addRowst);
                tms.RowHeight = 21;//设置表格行高
                tableBoard.TableModel = tms;
                tableBoard.EndUpdate();
                return true;
            }
            catch (Exception eex)
            {
                // After any parse or lookup error the grid is reset to the full column set with no
                // rows. One bad card therefore hides all cards, and the method returns false.
                tableBoard.ColumnModel = new ColumnModel(cbColumn, relationalStatus, barcodeID, pID, ip, isRelationalAP, type, name, width, height,
                    address, sbm, gateway, mac, controllerTypeInt, clientMode, ipMode, webFlag, webUserID, serverIP, serverPort);
                Row[] addRows = new Row[0];
                TableModel tm = new TableModel(addRows);
                tm.RowHeight = 21;//设置表格行高
                tableBoard.TableModel = tm;
                tableBoard.EndUpdate();
                logger.ErrorFormat("OnLoadScreenTable >> ERROR>{0:s}", eex.Message);
                return false;
            }
        }

        /// <summary>
        /// Copies the clicked row's hidden and visible values into the edit boxes so the user can
        /// see and change one card's current settings.
        /// </summary>
        private void OnCellClick(object sender, CellMouseEventArgs e)
        {
            try
            {
                // Any click, including a click on the checkbox cell, selects the row and reloads
                // the edit boxes.
                selectRow = e.Cell.Row.Index;
                // Each cell is reached through the first cell's owning row, so Cells[4] here is
                // the row's IP cell. The local names do not match the columns: name holds the IP,
                // type the subnet mask, address the gateway, and pSbmIp the screen name.
                string name = tableBoard.TableModel.Rows[selectRow].Cells[0].Row.Cells[4].Text;
                // Client mode text from column 15 is turned back into its number.
                // OnApplyAllCardsServerInfo writes 0, 1 or 3 there, and the checks below rely on
                // those values.
                int height = ClientModeInfo.ClientModeStringToInt(GobalData.allcatalog.GetString(tableBoard.TableModel.Rows[selectRow].Cells[0].Row.Cells[15].Text));
                // 0 means the IP-mode column says DHCP and 1 means any other text. This is the
                // same mapping OnDoWorkAnimate uses.
                int width = (GobalData.allcatalog.GetString(tableBoard.TableModel.Rows[selectRow].Cells[0].Row.Cells[16].Text) == GobalData.allcatalog.GetString("DHCP") ? 0 : 1);
                string type = tableBoard.TableModel.Rows[selectRow].Cells[0].Row.Cells[11].Text;
                string address = tableBoard.TableModel.Rows[selectRow].Cells[0].Row.Cells[12].Text;
                // Column 7 is the screen name, which OnLoadScreenTable always leaves empty, so the
                // install-address box is cleared unless that cell was set elsewhere.
                string pSbmIp = tableBoard.TableModel.Rows[selectRow].Cells[0].Row.Cells[7].Text;
                staticIPAddressTextBox.Text = name;
                // An empty mask cell falls back to 255.255.255.0.
                subnetMaskAddressTextBox.Text = (String.IsNullOrEmpty(type) ? "255.255.255.0" : type);
                gatewayAddressTextBox.Text = address;
                screenNameTxt.Text = pSbmIp;

                // Only one radio becomes checked, because width is always 0 or 1.
                staticIPRadioBtn.Checked = width == 1;
                dhcpRadioBtn.Checked = width == 0;
                // Any client mode above 0 counts as using a server. Changing Checked here can
                // raise OnServerCheckedChanged, which reloads the server IP and port boxes.
                serverConfigCheckGroupBox.Checked = height > 0;

                if (serverConfigCheckGroupBox.Checked)
                {
                    // Mode 1 selects the local server and mode 3 selects the cloud server. Any
                    // other positive value unchecks both radios.
                    localServerRadioBtn.Checked = height == 1;
                    webServerRadioBtn.Checked = height == 3;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnCellButtonClicked >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// Sets or clears the checkbox cell of every row to match Select All. Only checked rows are
        /// written by OnDoWorkAnimate.
        /// </summary>
        private void OnCheckAll(object sender, EventArgs e)
        {
            try
            {
                if (isCheckAllCheckBox.Checked)
                {
                    for (int i = 0; i < tableBoard.TableModel.Rows.Count; i++)
                    {
                        tableBoard.TableModel.Rows[i].Cells[0].Row.Cells[0].Checked = true;
                    }
                }
                else
                {
                    for (int i = 0; i < tableBoard.TableModel.Rows.Count; i++)
                    {
                        tableBoard.TableModel.Rows[i].Cells[0].Row.Cells[0].Checked = false;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnCheckAll >> ERROR>{0:s}", ex.Message);
            }
        }

        #region 设置服务器上传方式

        /// <summary>
        /// Runs when the server group's checkbox changes. It acts only when the box becomes
        /// checked; unchecking leaves the controls and values as they were.
        /// </summary>
        private void OnServerCheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Both settings start disabled and are re-enabled only in the cloud branch.
                if (serverConfigCheckGroupBox.Checked)
                {
                    userIDTxt.Enabled = false;
                    webServerGroupBox.Enabled = false;
                    // Local server: the custom IP and port are editable and start from
                    // ServerSecondIP and ServerSecondPort. Setting NumericUpDown.Value outside 1
                    // to 65535 throws, and the error lands in the catch with the IP already
                    // changed.
                    if (localServerRadioBtn.Checked)//本地服务器
                    {
                        userIDTxt.Enabled = false;
                        customCheckGroupBox.Checked = true;
                        webServerGroupBox.Enabled = false;
                        serverIPAddressTextBox.Enabled = true;
                        serverPortNumeric.Enabled = true;
                        serverIPAddressTextBox.Text = GobalData.AppSoftConfigInfo.ServerSecondIP;
                        // If neither radio is checked, only the two disables above take effect.
                        serverPortNumeric.Value = GobalData.AppSoftConfigInfo.ServerSecondPort;
                    }
                    else if (webServerRadioBtn.Checked)
                    {
                        userIDTxt.Enabled = true;
                        customCheckGroupBox.Checked = false;
                        webServerGroupBox.Enabled = true;
                        serverIPAddressTextBox.Enabled = false;
                        serverPortNumeric.Enabled = false;
                        //解决勾选网络模式时ip和端口不能自动加载
                        serverIPAddressTextBox.Text = GobalData.AppSoftConfigInfo.WebServerIP;
                        serverPortNumeric.Value = GobalData.AppSoftConfigInfo.WebServerPort;
                        // The region radio follows the UI language. Simplified or Traditional
                        // Chinese selects China and the WebServer address; any other language
                        // selects International and InternationalWebServerIP with
                        // WebSecondServerPort. Checking a region radio can also raise
                        // OnWebServerStyleChange, which loads the same values again.
                        if (GobalData.languageTypeEnum == LanguageTypeEnum.SimplifiedChinese || GobalData.languageTypeEnum == LanguageTypeEnum.TraditionalChinese)
                        {
                            chinaRadioButton.Checked = true;
                            serverIPAddressTextBox.Text = GobalData.AppSoftConfigInfo.WebServerIP;
                            serverPortNumeric.Value = GobalData.AppSoftConfigInfo.WebServerPort;
                        }
                        else
                        {
                            // Checking International unchecks China, and China's CheckedChanged
                            // handler then runs its international branch.
                            internationalRadioButton.Checked = true;
                            serverIPAddressTextBox.Text = GobalData.AppSoftConfigInfo.InternationalWebServerIP;
                            serverPortNumeric.Value = GobalData.AppSoftConfigInfo.WebSecondServerPort;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnServerCheckedChanged >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 设置服务器上传方式(本地服务器,云端方式以及本地和云端同时上传)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnServerStyleChange(object sender, EventArgs e)
        {
            // Wired only to the local radio's CheckedChanged, which fires both when local is
            // checked and when it is unchecked because the cloud radio was picked.
            try
            {
                //云端默认转本地方式
                if (localServerRadioBtn.Checked)
                {
                    // Same local-server setup as in OnServerCheckedChanged: the custom group is
                    // on, the IP and port are editable, and the values come from the second server
                    // settings.
                    userIDTxt.Enabled = false;
                    customCheckGroupBox.Checked = true;
                    webServerGroupBox.Enabled = false;
                    serverIPAddressTextBox.Enabled = true;
                    serverPortNumeric.Enabled = true;
                    serverIPAddressTextBox.Text = GobalData.AppSoftConfigInfo.ServerSecondIP;
                    serverPortNumeric.Value = GobalData.AppSoftConfigInfo.ServerSecondPort;
                }
                else if (webServerRadioBtn.Checked)
                {
                    userIDTxt.Enabled = true;
                    customCheckGroupBox.Checked = false;
                    webServerGroupBox.Enabled = true;
                    serverIPAddressTextBox.Enabled = false;
                    serverPortNumeric.Enabled = false;
                    // This branch always loads the China web address and port, whatever region
                    // radio is currently selected.
                    serverIPAddressTextBox.Text = GobalData.AppSoftConfigInfo.WebServerIP;
                    serverPortNumeric.Value = GobalData.AppSoftConfigInfo.WebServerPort;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnServerStyleChange >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Wired only to the China radio. Because the two region radios share a group box, picking
        /// either one fires it, and the branch follows whichever is checked now.
        /// </summary>
        private void OnWebServerStyleChange(object sender, EventArgs e)
        {
            try
            {
                // China uses WebServerIP and WebServerPort, and International uses
                // InternationalWebServerIP and WebSecondServerPort. OnApplyAllCardsServerInfo
                // saves this choice as web flag 0 or 1.
                if (chinaRadioButton.Checked)
                {
                    serverIPAddressTextBox.Text = GobalData.AppSoftConfigInfo.WebServerIP;
                    serverPortNumeric.Value = GobalData.AppSoftConfigInfo.WebServerPort;
                }
                else if (internationalRadioButton.Checked)
                {
                    serverIPAddressTextBox.Text = GobalData.AppSoftConfigInfo.InternationalWebServerIP;
                    serverPortNumeric.Value = GobalData.AppSoftConfigInfo.WebSecondServerPort;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnWebServerStyleChange >> ERROR>{0:s}", ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// The start-IP box and its OK button are usable only while the checkbox is ticked.
        /// </summary>
        private void OnApplyInputIPCheckedChanged(object sender, EventArgs e)
        {
            try
            {
                firstIPAddressTextBox.Enabled = applyIPCheckBox.Checked;
                applyIPBtn.Enabled = applyIPCheckBox.Checked;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnApplyInputIPCheckedChanged >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Gives each row an address counting up from the start IP, in display order. Every row is
        /// renumbered, whether it is checked or not.
        /// </summary>
        private void OnApplyIPBtnClick(object sender, EventArgs e)
        {
            try
            {
                string firstIPStr = firstIPAddressTextBox.Text;
                string[] sArray = firstIPStr.Split('.');
                // TryParse sets the out value to 0 on failure, so a non-numeric third or fourth
                // octet becomes 0 rather than keeping 2. Fewer than four dot-separated parts
                // throws, is logged, and changes no row.
                int ip3 = 2;
                int.TryParse(sArray[2], out ip3);

                int ip4 = 2;
                int.TryParse(sArray[3], out ip4);
                // Only the IP cell (column 4) changes. The IP-mode, mask and gateway cells keep
                // their loaded values.
                for (int i = 0; i < tableBoard.TableModel.Rows.Count; i++)
                {
                    // The first row gets the start IP exactly as typed. Every later row adds 1 to
                    // the last octet.
                    if (i == 0)
                    {
                        tableBoard.TableModel.Rows[i].Cells[0].Row.Cells[4].Text = firstIPStr;
                    }
                    else
                    {
                        if (ip4 + 1 > 254)
                        {
                            ip3++;
                            ip4 = 2;
                        }
                        else
                        {
                            ip4 = ip4 + 1;
                        }
                        tableBoard.TableModel.Rows[i].Cells[0].Row.Cells[4].Text = sArray[0] + "." + sArray[1] + "." + ip3 + "." + ip4;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnApplyIPBtnClick >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// 应用到全部卡
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnApplyAllCardsServerInfo(object sender, EventArgs e)
        {
            // Copies the IP-mode and server choices into every row, checked or not; the worker
            // later reads them back. The mask, gateway and install-address boxes are not copied,
            // so each card keeps its loaded values for those.
            try
            {
                // With the server group ticked, client mode is 3 for cloud and 1 for local.
                // Unticked, it is 0. These numbers match what OnCellClick and OnDoWorkAnimate
                // decode from column 15.
                if (serverConfigCheckGroupBox.Checked)
                {
                    for (int i = 0; i < tableBoard.TableModel.Rows.Count; i++)
                    {
                        tableBoard.TableModel.Rows[i].Cells[0].Row.Cells[16].Text = dhcpRadioBtn.Checked ? GobalData.allcatalog.GetString("DHCP") : GobalData.allcatalog.GetString("Static IP");
                        // A non-empty domain name takes priority over the IP box as the server
                        // address stored in column 19.
                        tableBoard.TableModel.Rows[i].Cells[0].Row.Cells[19].Text = String.IsNullOrEmpty(domainServerTextBox.Text) ? serverIPAddressTextBox.Text : domainServerTextBox.Text;
                        tableBoard.TableModel.Rows[i].Cells[0].Row.Cells[20].Text = serverPortNumeric.Value.ToString();
                        if (webServerRadioBtn.Checked)
                        {
                            tableBoard.TableModel.Rows[i].Cells[0].Row.Cells[15].Text = ClientModeInfo.ClientModeIntToString(3);
                            // The web flag column 17 stores 0 for China and 1 for International,
                            // and OnDoWorkAnimate parses it as an int.
                            if (chinaRadioButton.Checked)
                            {
                                tableBoard.TableModel.Rows[i].Cells[0].Row.Cells[17].Text = 0.ToString();
                            }
                            else
                            {
                                tableBoard.TableModel.Rows[i].Cells[0].Row.Cells[17].Text = 1.ToString();
                            }
                            tableBoard.TableModel.Rows[i].Cells[0].Row.Cells[18].Text = userIDTxt.Text;
                        }
                        else
                        {
                            // The local-server branch leaves columns 17 and 18 with whatever they
                            // held before.
                            tableBoard.TableModel.Rows[i].Cells[0].Row.Cells[15].Text = ClientModeInfo.ClientModeIntToString(1);
                        }
                    }
                }
                else
                {
                    // Without server mode, only the IP mode and client mode 0 are written. Server
                    // address, port, flag and user ID cells stay as they were.
                    for (int i = 0; i < tableBoard.TableModel.Rows.Count; i++)
                    {
                        tableBoard.TableModel.Rows[i].Cells[0].Row.Cells[16].Text = dhcpRadioBtn.Checked ? GobalData.allcatalog.GetString("DHCP") : GobalData.allcatalog.GetString("Static IP");
                        tableBoard.TableModel.Rows[i].Cells[0].Row.Cells[15].Text = ClientModeInfo.ClientModeIntToString(0);
                    }
                }
            }

            catch (Exception ex)
            {
                logger.ErrorFormat("OnApplyAllCardsServerInfo >> ERROR>{0:s}", ex.Message);
            }
        }

        #region 通用的设置按钮事件、状态显示事件、线程结束事件
        /// <summary>
        /// 设置按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSettingClick(object sender, EventArgs e)
        {
            // Starts the batch IP write. The worker must not already be running, and the form is
            // disabled until OnRunwWorkerCompleted re-enables it.
            try
            {
                ClearARP.ArpDelete();
                if (setupUtils == null)
                {
                    setupUtils = new GroupSetupUtils();
                }
                // The program is marked unsaved before the busy check, so a click ignored while
                // busy still sets the flag.
                GobalData.MainForm.programSaved = false;
                // The thread type must be set before RunWorkerAsync, since OnDoWorkAnimate does
                // nothing for any other type.
                screensendinfo.Hwnd = this.Handle;
                screensendinfo.ThreadType = LedCommThreadType.Set_IP_INFO;//通信线程类型
                // A second click while a run is in progress returns without queuing anything.
                if (bgWorker.IsBusy)//如果线程正在进行 > 退出（不等待）
                {
                    return;
                }
                ClearARP.ArpDelete();
                // The form is disabled before the worker starts, so grid edits cannot change rows
                // while the worker reads them.
                OnResetButtonEnable(false);
                bgWorker.RunWorkerAsync();//启动线程
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnSettingClick >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Runs on the worker thread. It reads grid cells directly and writes each checked row to
        /// its card in table order, one call at a time.
        /// </summary>
        private void OnDoWorkAnimate(object sender, System.ComponentModel.DoWorkEventArgs e)
        {

            #region 组设置IP
            try
            {
                // Sets the worker thread's UI culture so catalog lookups made on this thread use
                // the user's language.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                if (screensendinfo.ThreadType == LedCommThreadType.Set_IP_INFO)
                {
                    int checkcount = tableBoard.TableModel.Rows.Count;
                    foreach (Row row in tableBoard.TableModel.Rows)
                    {
                        if (!row.Cells[0].Row.Cells[0].Checked)
                        {
                            checkcount--;
                            continue;
                        }
                    }
                    // Unchecked rows are skipped. An exception in any row ends the whole loop, so
                    // later checked rows are not sent, and the buttons are re-enabled in the
                    // catch.
                    foreach (Row row in tableBoard.TableModel.Rows)
                    {
                        if (!row.Cells[0].Row.Cells[0].Checked)
                        {
                            continue;
                        }
                        //IP
                        string ipStrI = row.Cells[0].Row.Cells[4].Text;//IP
                        string barCode = row.Cells[0].Row.Cells[2].Text;//序列号
                        string pIDStr = row.Cells[0].Row.Cells[3].Text;//控制卡ID
                        // Client mode text (column 15) is translated and turned back into its
                        // number, 0, 1 or 3 as written by OnApplyAllCardsServerInfo, and passed as
                        // methodIP.
                        int methodIP = ClientModeInfo.ClientModeStringToInt(GobalData.allcatalog.GetString(row.Cells[0].Row.Cells[15].Text));
                        // Column 16 decides the mode. DHCP text gives 0, and any other text gives
                        // 1, which is static.
                        int mode = (GobalData.allcatalog.GetString(row.Cells[0].Row.Cells[16].Text) == GobalData.allcatalog.GetString("DHCP") ? 0 : 1);//mode=0表示自动获取IP
                        // Column 14 holds the controller type number set at load. Empty or
                        // non-numeric text throws here and stops the loop.
                        int size_ip = Convert.ToInt32(row.Cells[0].Row.Cells[14].Text);
                        string sbmIp = row.Cells[0].Row.Cells[11].Text;
                        string gatewayIp = row.Cells[0].Row.Cells[12].Text;
                        string screenName = row.Cells[0].Row.Cells[7].Text;
                        // Column 18 is the cloud user ID set by OnApplyAllCardsServerInfo, passed
                        // as the currentname argument.
                        string currentname = row.Cells[0].Row.Cells[18].Text;
                        // An empty web flag means 0, as does a row never given server settings.
                        int webFlagInt = string.IsNullOrEmpty(row.Cells[0].Row.Cells[17].Text) ? 0 : int.Parse(row.Cells[0].Row.Cells[17].Text);
                        string serverIP = row.Cells[0].Row.Cells[19].Text;
                        // An empty port cell falls back to 10000; otherwise int.Parse must succeed
                        // or the loop stops.
                        int serverPort = string.IsNullOrEmpty(row.Cells[0].Row.Cells[20].Text) ? 10000 : int.Parse(row.Cells[0].Row.Cells[20].Text);
                        DateTime pDt;
                        // Arguments are passed in this fixed order to the setup utility. Its
                        // progress text comes back through OnCommShowNoticeMessage while the call
                        // runs.
                        bool ret = setupUtils.OnGroupForceSetIPAddress(barCode, pIDStr, size_ip, 2, mode, ipStrI, sbmIp, gatewayIp, screenName, methodIP, webFlagInt, serverIP, serverPort, "", currentname, out pDt);
                    }
                }
            }
            catch (Exception ex)
            {
                OnResetButtonEnable(true);
                logger.ErrorFormat("OnDoWorkAnimate >> ERROR>{0:s}", ex.Message);
            }
            #endregion

        }
        /// <summary>
        /// Puts progress text on the status strip. A message matching the translated
        /// multiple-controllers warning turns red, and any other message turns black.
        /// </summary>
        private void OnUpdatePropress(Object sender, ProgressChangedEventArgs e)
        {
            // The update is built as a delegate so it can be posted to the UI thread with
            // BeginInvoke instead of running inside the event call.
            MethodInvoker di = delegate ()
            {
                if (e.UserState != null)
                {
                    if (e.UserState.Equals(GobalData.allcatalog.GetString("There are multiple controllers in the LAN, please ensure that there is only one controller in the LAN!")))
                    {
                        toolStripStatusLabel.ForeColor = Color.Red;
                    }
                    else
                    {
                        toolStripStatusLabel.ForeColor = Color.Black;
                    }
                }
                toolStripStatusLabel.Text = (e.UserState == null ? toolStripStatusLabel.Text : e.UserState.ToString());
            };
            try
            {
                // If the delegate's target is a GroupSetIPConfigForm whose DialogResult is Cancel,
                // the update is dropped.
                if (di.Target is GroupSetIPConfigForm)
                {
                    GroupSetIPConfigForm from = (GroupSetIPConfigForm)(di.Target);
                    {
                        if (from.DialogResult == DialogResult.Cancel)
                        {
                            return;
                        }
                    }
                    BeginInvoke(di);//返回UI线程->主线程
                }
                else
                {
                    // In every other case the update is posted without checking DialogResult.
                    BeginInvoke(di);//返回UI线程->主线程
                    return;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnUpdatePropress >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// Re-enables the form and buttons when the worker finishes, posted to the UI thread the
        /// same way as progress updates and with the same Cancel check.
        /// </summary>
        private void OnRunwWorkerCompleted(Object sender, RunWorkerCompletedEventArgs e)
        {
            MethodInvoker di = delegate ()
            {
                OnResetButtonEnable(true);
            };
            try
            {
                // When the target check fails, the else branch posts the reset once and returns.
                if (di.Target is GroupSetIPConfigForm)
                {
                    GroupSetIPConfigForm from = (GroupSetIPConfigForm)(di.Target);
                    {
                        if (from.DialogResult == DialogResult.Cancel)
                        {
                            return;
                        }
                    }
                    BeginInvoke(di);//返回UI线程->主线程
                }
                else
                {
                    BeginInvoke(di);//返回UI线程->主线程
                    return;
                }
                BeginInvoke(di);//返回UI线程->主线程
            }
            catch (Exception ex)
            {
                OnResetButtonEnable(true);
                logger.ErrorFormat("OnRunwWorkerCompleted >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// Receives status messages from GroupSetupUtils. During a run they go through
        /// ReportProgress so OnUpdatePropress handles them; otherwise they are written straight to
        /// the label.
        /// </summary>
        private void OnCommShowNoticeMessage(String csguid, String ip, string message, int processVal, object returnInfo)
        {
            try
            {
                // ReportProgress is only valid while the worker runs, so the busy check chooses
                // the route. processVal is passed as the percentage.
                if (bgWorker.IsBusy)
                {
                    bgWorker.ReportProgress(processVal, message);
                }
                else
                {
                    // Outside a run the label is set on whatever thread raised the message.
                    this.toolStripStatusLabel.Text = message;
                }
            }
            catch (Exception ex)
            {
                OnResetButtonEnable(true);
                logger.ErrorFormat("OnCommShowNoticeMessage >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// 重置按钮状态
        /// </summary>
        /// <param name="enable"></param>
        private void OnResetButtonEnable(bool enable)
        {
            // Callers include the worker thread and completion handlers, so off-thread calls are
            // marshalled synchronously with Invoke before touching controls.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<bool>(OnResetButtonEnable), new object[] { enable });
            }
            else
            {
                // Disabling the form disables every child control as well. The two button flags
                // also remain set on their own after the form is enabled again.
                this.Enabled = enable;//无法编辑窗体以及其内所有控件
                settingBtn.Enabled = enable;
                refreshBtn.Enabled = enable;
            }
        }
        #endregion


    }


}
