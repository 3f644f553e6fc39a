/*
 * Lists the controllers found by a network broadcast in a table and, when opened to edit a
 * binding, writes the chosen row's address, IDs, size and network settings into the selected
 * screen's ScreenType. Config stores the screen tree and the selected screen, then
 * OnLoadScreenTable turns each BroadCast or BroadCast2 reply into one row of sixteen cells in the
 * same order as the column model. OnCellClick records the clicked row index, and OnEnter, after a
 * confirmation, calls Binding, which reads that row back by cell index. Binding can also release
 * another screen in the tree holding the same controller, once the user agrees.
 */
using Alrerel.Xml;
using LedshowYQ.Model;
using LedshowYQ.Utils;
using LedshowYQ.BrireLix;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using XPTable.Models;

namespace LedshowYQ.GlobalView
{
    /// <summary>
    /// 绑定界面
    /// </summary>
    public partial class BindingForm : Form
    {
        /// <summary>
        /// Index of the row last clicked; it starts at 0, so pressing Enter without clicking a row
        /// binds the first row.
        /// </summary>
        int selectRow;
        XmlHelper xmlHelper;
        /// <summary>
        /// Screen tree passed in by the caller; Binding walks the children of its first element as
        /// groups of screens and also hands it by ref to OnCheckDeviceType.
        /// </summary>
        ObservableCollection<AbstractTreeNode> screenNodes;
        /// <summary>
        /// Screen that Binding writes into when OnEnter runs in edit mode; if it is null, Binding
        /// returns false and the dialog stays open.
        /// </summary>
        ScreenNode selectedSN;
        //是否修改屏幕绑定（替换）
        bool isEditBinding = false;
        ConcurrentDictionary<string, object> bcs;
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(typeof(BindingForm));

        //添加GNU多语言
        GNU.Gettext.WinForms.ObjectPropertiesStore store = new GNU.Gettext.WinForms.ObjectPropertiesStore();

        /// <summary>
        /// The form is localized twice with the same store: first with the UI culture set to
        /// English, then with the configured language, calling Revert before each Localize pass.
        /// The thread's UI culture is left at the configured language afterwards.
        /// </summary>
        public BindingForm()
        {
            this.InitializeComponent();
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
            GNU.Gettext.WinForms.Localizer.Revert(this, store);
            GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);
            // The stored language name uses an underscore, which is turned into a hyphen to form a
            // culture name, e.g. "zh_CN" becomes "zh-CN".
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
            GNU.Gettext.WinForms.Localizer.Revert(this, store);
            GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);

            bcs = new ConcurrentDictionary<string, object>();
        }

        /// <summary>
        /// Binding and the table depend on the fields set here, so Config has to run before the
        /// form is shown. Only the reference to the caller's collection is kept, so changes Binding
        /// makes to nodes in the tree show up in the caller's nodes.
        /// </summary>
        public void Config(ref ObservableCollection<AbstractTreeNode> screenNodes, IList<object> broadCasts, ScreenNode selectedSN, bool isEditBinding)
        {
            this.screenNodes = screenNodes;
            this.selectedSN = selectedSN;
            this.isEditBinding = isEditBinding;
            xmlHelper = new XmlHelper();
            // The load result is not used; a null, empty or failed list still leaves a table with
            // all columns and no rows.
            if (OnLoadScreenTable(broadCasts))
            {

            }
        }

        /// <summary>
        /// 选择行事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCellClick(object sender, XPTable.Events.CellMouseEventArgs e)
        {
            try
            {
                // If reading the clicked cell throws, the error is logged and selectRow keeps its
                // previous value.
                selectRow = e.Cell.Row.Index;
            }
            catch (Exception err)
            {
                logger.ErrorFormat("OnCellButtonClicked >> ERROR>{0:s}", err.Message);
            }
        }

        /// <summary>
        /// 加载屏幕
        /// </summary>
        private bool OnLoadScreenTable(IList<object> ris)
        {
            // BeginUpdate is matched by an EndUpdate on each return path below, including the
            // empty-list case and the catch block.
            this.tableBoard.BeginUpdate();
            // Each column takes a caption looked up in the translation catalog and a width as its
            // second argument; every column is read-only.
            TextColumn ip = new TextColumn(GobalData.allcatalog.GetString("IP"), 130);
            ip.Editable = false;
            TextColumn barcodeID = new TextColumn(GobalData.allcatalog.GetString("Barcode"), 140);
            barcodeID.Editable = false;
            TextColumn pid = new TextColumn(GobalData.allcatalog.GetString("Controller ID"), 200);
            pid.Editable = false;
            TextColumn clientMode = new TextColumn(GobalData.allcatalog.GetString("Net Connect Mode"), 90);
            clientMode.Editable = false;
            TextColumn networkFlag = new TextColumn(GobalData.allcatalog.GetString("Is Relational"), 20);
            networkFlag.Editable = false;
            TextColumn ipMode = new TextColumn(GobalData.allcatalog.GetString("IP setting mode"), 70);
            ipMode.Editable = false;
            TextColumn screenName = new TextColumn(GobalData.allcatalog.GetString("Screen Name"), 100);
            screenName.Editable = false;
            TextColumn controllerType = new TextColumn(GobalData.allcatalog.GetString("Type"), 90);
            controllerType.Editable = false;
            TextColumn relationalStatus = new TextColumn(GobalData.allcatalog.GetString("Relational Status"), 130);
            relationalStatus.Editable = false;
            TextColumn width = new TextColumn(GobalData.allcatalog.GetString("Width"), 50);
            width.Editable = false;
            TextColumn height = new TextColumn(GobalData.allcatalog.GetString("Height"), 50);
            height.Editable = false;
            TextColumn place = new TextColumn(GobalData.allcatalog.GetString("Install Address"), 180);
            place.Editable = false;
            TextColumn subnetmask = new TextColumn(GobalData.allcatalog.GetString("Subnet Mask"), 50);
            subnetmask.Editable = false;
            TextColumn gateway = new TextColumn(GobalData.allcatalog.GetString("Gateway"), 50);
            gateway.Editable = false;
            TextColumn mac = new TextColumn(GobalData.allcatalog.GetString("MAC"), 50);
            mac.Editable = false;
            TextColumn deviceType = new TextColumn(GobalData.allcatalog.GetString("Controller Type Int"), 10);
            deviceType.Editable = false;

            //不需要显示
            pid.Visible = false;
            screenName.Visible = false;
            subnetmask.Visible = false;
            gateway.Visible = false;
            mac.Visible = false;
            deviceType.Visible = false;
            networkFlag.Visible = false;
            // Hidden columns still hold their cells, so Binding can read the PID, subnet mask,
            // gateway, MAC and numeric type by index. The status and IP-mode columns are shown
            // only in edit mode.
            if (!isEditBinding)
            {
                relationalStatus.Visible = false;
                ipMode.Visible = false;
            }
            Row[] tableRow;
            try
            {
                //加载列
                this.tableBoard.ColumnModel = new ColumnModel(new Column[] { relationalStatus, barcodeID, pid, ip, networkFlag, controllerType, screenName, width, height, place, subnetmask, gateway, mac, deviceType, clientMode, ipMode });
                // A null or empty list gives zero rows, sets the count label to "0" and returns
                // false.
                if (ris == null || ris.Count <= 0)
                {
                    this.countLabel.Text = "" + 0;
                    tableRow = new Row[0];
                    TableModel emptyModel = new TableModel(tableRow) { RowHeight = 21, };
                    this.tableBoard.TableModel = emptyModel;
                    this.tableBoard.EndUpdate();
                    return false;
                }
                int allRows = ris.Count;
                //初始化row
                tableRow = new Row[allRows];
                for (int i = 0; i < tableRow.Count(); ++i)
                {
                    if (i < ris.Count)
                    {
                        // These defaults stay in place when an item is neither a BroadCast nor a
                        // BroadCast2, so such an item still gets a row with empty texts and zero
                        // width, height and type.
                        string bcIDStr = "";
                        string bcClientMode = "";
                        string bcIPMode = "";
                        string bcIP = "";
                        string bcGate = "";
                        string bcSubNetMask = "";
                        string bcMac = "";
                        string bcPIDStr = "";
                        string bcNetWork = "";
                        string bcNetworkIP = "";
                        string bcControllerName = "";
                        int bcWidth = 0;
                        int bcHeight = 0;
                        int bcNetworkFlag = 0;
                        int bcControllerType = 0;
                        string bcApWifiIP = "";
                        //广播ID获取
                        if (ris[i] is BroadCast)
                        {
                            BroadCast ri = (BroadCast)ris[i];
                            // The barcode bytes are decoded with the system default code page, and
                            // both NUL padding and the literal "&#x0;" text are removed.
                            bcIDStr = System.Text.Encoding.Default.GetString(ri.BarcodeID);
                            bcIDStr = bcIDStr.Replace("\0", "");
                            bcIDStr = bcIDStr.Replace("&#x0;", "");
                            // Binding turns this text back into a number with
                            // ClientModeStringToInt, so the two conversions must stay in step.
                            bcClientMode = Alrerel.Xml.ClientModeInfo.ClientModeIntToString(ri.ClientMode);
                            // IPMode 0 shows as DHCP and any other value as Static IP; Binding
                            // maps the DHCP text back to 0 and everything else to 1.
                            bcIPMode = ri.IPMode == 0 ? GobalData.allcatalog.GetString("DHCP") : GobalData.allcatalog.GetString("Static IP");
                            // The four address bytes are printed in decimal and joined by dots;
                            // gateway and subnet mask are built the same way.
                            bcIP = ri.IP[0] + "." + ri.IP[1] + "." + ri.IP[2] + "." + ri.IP[3];
                            bcGate = ri.Gate[0] + "." + ri.Gate[1] + "." + ri.Gate[2] + "." + ri.Gate[3];
                            bcSubNetMask = ri.SubNetMask[0] + "." + ri.SubNetMask[1] + "." + ri.SubNetMask[2] + "." + ri.SubNetMask[3];
                            // Each of the six MAC bytes is printed in decimal rather than hex and
                            // the bytes are joined with colons.
                            bcMac = ri.Mac[0] + ":" + ri.Mac[1] + ":" + ri.Mac[2] + ":" + ri.Mac[3] + ":" + ri.Mac[4] + ":" + ri.Mac[5];
                            // The PID bytes become hex text, which Binding later turns back into
                            // bytes with ToBytes.
                            bcPIDStr = UtiltsHelper.ToHexString(ri.PID);
                            bcNetWork = System.Text.Encoding.Default.GetString(ri.NetWork);
                            bcNetWork = bcNetWork.Replace("\0", "");
                            bcNetWork = bcNetWork.Replace("&#x0;", "");
                            bcNetworkIP = System.Text.Encoding.Default.GetString(ri.NetWorkIP);
                            // The controller name is decoded as UTF-8, unlike the other text
                            // fields, and ends up in the Install Address column (index 9), which
                            // Binding copies into place.
                            bcControllerName = System.Text.Encoding.UTF8.GetString(ri.ControllerName);
                            bcControllerName = bcControllerName.Replace("\0", "");
                            bcControllerName = bcControllerName.Replace("&#x0;", "");
                            bcWidth = ri.ScreenWidth;
                            bcHeight = ri.ScreenHeight;
                            bcNetworkFlag = ri.NetDeviceFlag;
                            bcControllerType = ri.ControllerType;
                            // A zero first byte means the reply carries no hotspot address, and
                            // the result is then an empty string.
                            bcApWifiIP = ri.ApIPAddress[0] == 0 ? "" : (ri.ApIPAddress[0] + "." + ri.ApIPAddress[1] + "." + ri.ApIPAddress[2] + "." + ri.ApIPAddress[3]);
                            if (bcNetworkFlag == 5 && string.IsNullOrEmpty(bcApWifiIP))
                            {
                                //旧固件 5模式不存在热点ip，返回默认192.168.22.1锁定
                                bcApWifiIP = "192.168.22.1";
                            }

                        }
                        else if (ris[i] is BroadCast2)
                        {
                            BroadCast2 ri = (BroadCast2)ris[i];
                            bcIPMode = ri.is_dhcp == 0 ? GobalData.allcatalog.GetString("DHCP") : GobalData.allcatalog.GetString("Static IP");
                            // BroadCast2 text fields are UTF-16 byte arrays; Split('\0')[0] keeps
                            // the text up to the first NUL, and the listed filler strings are then
                            // removed.
                            bcIP = Encoding.Unicode.GetString(ri.ip).Split('\0')[0];
                            bcIP = bcIP.Replace("&#x0;", "");
                            bcIP = bcIP.Replace("쳌", "");
                            bcGate = Encoding.Unicode.GetString(ri.gateway).Split('\0')[0];
                            bcGate = bcGate.Replace("&#x0;", "");
                            bcGate = bcGate.Replace("쳌", "");
                            bcSubNetMask = Encoding.Unicode.GetString(ri.sub_mark).Split('\0')[0];
                            bcSubNetMask = bcSubNetMask.Replace("&#x0;", "");
                            bcSubNetMask = bcSubNetMask.Replace("쳌", "");
                            bcMac = Encoding.Unicode.GetString(ri.mac).Split('\0')[0];
                            bcMac = bcMac.Replace("&#x0;", "");
                            bcMac = bcMac.Replace("쳌", "");
                            bcPIDStr = Encoding.Unicode.GetString(ri.pid).Split('\0')[0].Replace("&#x0;", "").Replace("쳌", "");
                            bcIDStr = Encoding.Unicode.GetString(ri.barcode).Split('\0')[0].Replace("&#x0;", "").Replace("쳌", "");
                            // The controller name is UTF-8 here as well, and the Unicode
                            // replacement character left by bytes that fail to decode is also
                            // stripped.
                            bcControllerName = Encoding.UTF8.GetString(ri.controller_name).Split('\0')[0].Replace("&#x0;", "").Replace("쳌", "").Replace("�", "");
                            //过滤反复别名
                            if (bcIDStr.Length <= 15)
                            {
                                bcIDStr = "";
                            }
                            bcNetWork = Encoding.Unicode.GetString(ri.local_net).Split('\0')[0];
                            bcNetWork = bcNetWork.Replace("&#x0;", "");
                            bcNetworkIP = Encoding.Unicode.GetString(ri.local_ip).Split('\0')[0];
                            bcNetworkIP = bcNetworkIP.Replace("&#x0;", "");
                            bcNetworkIP = bcNetworkIP.Replace("쳌", "");
                            bcNetworkIP = bcNetworkIP.TrimStart();
                            bcNetworkIP = bcNetworkIP.Trim();
                            bcWidth = ri.screen_w;
                            bcHeight = ri.screen_h;
                            bcControllerType = ri.screen_type;
                            bcApWifiIP = Encoding.Unicode.GetString(ri.ap_wifi_ip).Split('\0')[0];
                            bcApWifiIP = bcApWifiIP.Replace("&#x0;", "");
                            bcApWifiIP = bcApWifiIP.Replace("쳌", "");
                        }
                        bool bIsPutColor = false;
                        // The barcode needs more than 12 characters and a "Y" among characters 4
                        // to 8. For example "1234Y6789012345" has Substring(4, 5) = "Y6789", so
                        // the type name gets "-YY" appended.
                        if (!string.IsNullOrEmpty(bcIDStr) && bcIDStr.Length > 12 && bcIDStr.Substring(4, 5).Contains("Y"))
                        {
                            bIsPutColor = true;
                        }

                        // The display name comes from the numeric controller type; the number
                        // itself is also kept in hidden column 13 for Binding.
                        string deviceTypeName = DeviceListXmlTools.OnGetDeviceNameByDeviceType(bcControllerType);
                        deviceTypeName = bIsPutColor ? deviceTypeName + "-YY" : deviceTypeName;
                        //广播ID设置
                        tableRow[i] = new Row();
                        // The cell order must match the column model, because Binding reads by
                        // index: 0 status, 1 barcode, 2 PID, 3 IP, 4 relational flag, 7 width, 8
                        // height, 9 name/place, 10 mask, 11 gateway, 12 MAC, 13 type number, 14
                        // client mode, 15 IP mode. Cell 4 starts as "0", and Binding sets it to
                        // "1".
                        Cell[] cells ={
                             new Cell(GobalData.allcatalog.GetString("Unassociated")),
                             new Cell(bcIDStr),
                             new Cell(bcPIDStr),
                             new Cell(bcIP),
                             new Cell("0"),
                             new Cell(deviceTypeName),
                             new Cell(""),
                             new Cell(""+bcWidth),
                             new Cell(""+bcHeight),
                             new Cell(bcControllerName),
                             new Cell(bcSubNetMask),
                             new Cell(bcGate),
                             new Cell(bcMac),
                             new Cell(""+bcControllerType),
                             new Cell(bcClientMode),
                             new Cell(bcIPMode)
                        };
                        tableRow[i].Cells.AddRange(cells);
                    }
                }
                TableModel model = new TableModel(tableRow)
                {
                    RowHeight = 21,
                };
                this.tableBoard.TableModel = model;
                this.tableBoard.EndUpdate();
                return true;
            }
            catch (Exception err)
            {
                //加载列
                this.tableBoard.ColumnModel = new ColumnModel(new Column[] { relationalStatus, barcodeID, pid, ip, networkFlag, controllerType, screenName, width, height, place, subnetmask, gateway, mac, deviceType, clientMode, ipMode });
                // On any exception the table is reset to the full column set with no rows, so a
                // partly filled row array never reaches the table; the error is logged and false
                // returned.
                tableRow = new Row[0];
                TableModel model = new TableModel(tableRow)
                {
                    RowHeight = 21,
                };
                this.tableBoard.TableModel = model;
                this.tableBoard.EndUpdate();
                logger.ErrorFormat("OnLoadScreenTable >> ERROR>{0:s}", err.Message);
                return false;
            }
        }

        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnEnter(object sender, EventArgs e)
        {
            try
            {
                // Only edit mode runs Binding; otherwise OK closes the dialog without touching the
                // screen tree.
                if (isEditBinding)
                {
                    string caption = GobalData.allcatalog.GetString("Prompt");
                    string message = GobalData.allcatalog.GetString("确定要绑定选择的这个屏幕吗？如果绑定则会替换原来的屏幕所有信息，包括删除节目信息！");
                    //确定要绑定吗？
                    if (MessageBox.Show(message, caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                    {
                        // If the user cancels or Binding returns false, DialogResult stays unset
                        // and the dialog remains open.
                        if (Binding(selectedSN))
                        {
                            // Setting DialogResult on a modally shown form closes it with that
                            // result.
                            DialogResult = DialogResult.OK;
                        }
                    }
                }
                else
                {
                    DialogResult = DialogResult.OK;
                }

            }
            catch (Exception err)
            {
                logger.ErrorFormat("OnEnter >> ERROR>{0:s}", err.Message);
            }
        }

        /// <summary>
        /// 绑定
        /// </summary>
        private bool Binding(ScreenNode sn)
        {
            try
            {
                // All row values are read before sn is checked for null; an out-of-range selectRow
                // throws here, is caught, and Binding returns false.
                string ip = tableBoard.TableModel.Rows[selectRow].Cells[3].Text;
                string barcode = tableBoard.TableModel.Rows[selectRow].Cells[1].Text;
                string controllerId = tableBoard.TableModel.Rows[selectRow].Cells[2].Text;
                byte[] pidBytes = UtiltsHelper.ToBytes(controllerId);
                string controllerIdSimple = UtiltsHelper.OnSimplifiedPID(pidBytes);
                // The client-mode cell text goes through the catalog once more before it is parsed
                // back into a number.
                int clientMode = Alrerel.Xml.ClientModeInfo.ClientModeStringToInt(GobalData.allcatalog.GetString(tableBoard.TableModel.Rows[selectRow].Cells[14].Text));
                // Example: a cell showing the translated "DHCP" gives 0, while "Static IP" gives
                // 1.
                int ipMode = (GobalData.allcatalog.GetString(tableBoard.TableModel.Rows[selectRow].Cells[15].Text) == GobalData.allcatalog.GetString("DHCP") ? 0 : 1);
                // Convert.ToInt32 throws on text that is not a number, which the catch turns into
                // a false return.
                int deviceType = Convert.ToInt32(tableBoard.TableModel.Rows[selectRow].Cells[13].Text);
                //选择确认
                if (sn == null)
                {
                    return false;
                }
                //非空
                Alrerel.Xml.ScreenType prestr = sn.Obj == null ? new Alrerel.Xml.ScreenType() : sn.Obj;
                // A new ScreenType is attached when the node has none, so writes through prestr
                // and through sn.Obj reach the same object.
                sn.Obj = prestr;
                // If the types differ and the user declines, Binding returns false; a ScreenType
                // created just above stays attached to sn.
                if (prestr.device_type != deviceType)
                {
                    string strMessage = GobalData.allcatalog.GetString("Controller type do not match, do you want to force relational?");
                    if (MessageBox.Show(strMessage, "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                    {
                        return false;
                    }
                }

                // Cell 4 is "0" when the table is loaded and becomes "1" only after Binding
                // succeeds on this row, so this scan for other screens holding the same controller
                // runs only when a row is bound again during the same dialog.
                if (tableBoard.TableModel.Rows[selectRow].Cells[4].Text == "1")
                {
                    string cbarcode = tableBoard.TableModel.Rows[selectRow].Cells[1].Text;
                    string cid = tableBoard.TableModel.Rows[selectRow].Cells[2].Text;
                    ScreenNode screen = null;
                    // Each child of the first root node is cast to GroupNode, so a child of any
                    // other type throws and Binding returns false; only ScreenNode children of
                    // each group are checked.
                    for (int i = 0; i < screenNodes[0].Children.Count; i++)
                    {
                        var gn = (GroupNode)screenNodes[0].Children[i];
                        foreach (var n in gn.Children)
                        {
                            if (n is ScreenNode)
                            {
                                screen = (ScreenNode)n;
                                // With an empty barcode a screen matches on controller ID alone;
                                // otherwise it needs a non-empty ID and both ID and barcode must
                                // be equal.
                                if (string.IsNullOrEmpty(barcode))
                                {
                                    //条形码为空
                                    if (screen.Obj.seq_id == cid)
                                    {
                                        //屏幕已被关联
                                        if (screen.Obj.is_binding == 1)
                                        {
                                            // Declining leaves the other screen bound and stops
                                            // the whole binding with false.
                                            if (MessageBox.Show(string.Format(GobalData.allcatalog.GetString("Controller is already relational by {0}, if you want to relational to the current screen?"), screen.Obj.name), "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                                            {
                                                screen.Obj.is_binding = 1;
                                                return false;
                                            }
                                            //关联另外一个屏
                                            screen.Obj.seq_id = "";
                                            // Accepting clears the other screen's ID, barcode and
                                            // place, resets its IP to the configured default and
                                            // marks it unbound, so only the new screen keeps this
                                            // controller.
                                            screen.Obj.barcode= "";
                                            screen.Obj.ip = GobalData.AppSoftConfigInfo.DefIP;
                                            screen.Obj.place = "";
                                            screen.Obj.is_binding = 0;
                                        }
                                    }
                                }
                                else
                                {
                                    if (!string.IsNullOrEmpty(cid))
                                    {
                                        //相等
                                        if (screen.Obj.seq_id == cid && screen.Obj.barcode == cbarcode)
                                        {
                                            //屏幕已被关联
                                            if (screen.Obj.is_binding == 1)
                                            {
                                                if (MessageBox.Show(string.Format(GobalData.allcatalog.GetString("Controller is already relational by {0}, if you want to relational to the current screen?"), screen.Obj.name), "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                                                {
                                                    screen.Obj.is_binding = 1;
                                                    return false;
                                                }
                                                //关联另外一个屏
                                                screen.Obj.seq_id = "";
                                                screen.Obj.barcode = "";
                                                screen.Obj.ip = GobalData.AppSoftConfigInfo.DefIP;
                                                screen.Obj.place = "";
                                                screen.Obj.is_binding = 0;
                                            }
                                        }

                                    }
                                }

                            }
                        }
                    }
                }
                // The row is marked as bound and its status cell shows the target screen's name.
                this.tableBoard.BeginUpdate();
                tableBoard.TableModel.Rows[selectRow].Cells[4].Text = "1";
                tableBoard.TableModel.Rows[selectRow].Cells[0].Text = sn.Obj.name;
                this.tableBoard.EndUpdate();
                // prestr is the same object as sn.Obj, so these writes update the selected screen
                // directly.
                prestr.ip = ip;
                prestr.seq_id = controllerId;
                prestr.strip_seq_id = controllerIdSimple;
                prestr.barcode = barcode;
                prestr.network_mode = clientMode;
                prestr.ip_mode = ipMode;
                // With DHCP (ipMode 0) and a client mode other than 1, the FTP address always
                // follows the IP just written and the port is set to 21. Otherwise an existing FTP
                // address is kept, and only an empty one is filled the same way.
                if (ipMode == 0 && clientMode != 1)
                {
                    //自动获取
                    sn.Obj.ftp_ip = sn.Obj.ip;
                    sn.Obj.ftp_port = 21;
                }
                else
                {
                    if (string.IsNullOrEmpty(sn.Obj.ftp_ip))
                    {
                        sn.Obj.ftp_ip = sn.Obj.ip;
                        sn.Obj.ftp_port = 21;
                    }
                }
                //IP信息
                prestr.mac = tableBoard.TableModel.Rows[selectRow].Cells[12].Text;
                prestr.gateway = tableBoard.TableModel.Rows[selectRow].Cells[11].Text;
                prestr.subnetmask = tableBoard.TableModel.Rows[selectRow].Cells[10].Text;
                // Width and height are parsed from the table cells; the ushort casts below wrap
                // values above 65535.
                prestr.w = Convert.ToInt32(tableBoard.TableModel.Rows[selectRow].Cells[7].Text);
                prestr.h = Convert.ToInt32(tableBoard.TableModel.Rows[selectRow].Cells[8].Text);
                BroadCast ri;
                // The BroadCast passed to OnCheckDeviceType carries only the type, width and
                // height; its other fields keep their defaults.
                ri = new BroadCast();
                ri.ControllerType = (ushort)deviceType;
                ri.ScreenWidth = (ushort)prestr.w;
                ri.ScreenHeight = (ushort)prestr.h;
                //关联
                GobalData.xmlHelper.OnCheckDeviceType(ref sn, ref screenNodes, ri);
                // device_type and is_binding are written after OnCheckDeviceType, so that call
                // still sees the screen's previous device_type.
                prestr.device_type = deviceType;
                prestr.is_binding = 1;
                prestr.place = tableBoard.TableModel.Rows[selectRow].Cells[9].Text;
                // The row's Tag links it to the screen it is now bound to.
                tableBoard.TableModel.Rows[selectRow].Tag = sn;
                return true;
            }
            catch (Exception err)
            {
                // The catch always ends the table update, even when the failure came before
                // BeginUpdate.
                this.tableBoard.EndUpdate();
                logger.ErrorFormat("Binding >> ERROR>{0:s}", err.Message);
                return false;
            }
        }


    }
}
