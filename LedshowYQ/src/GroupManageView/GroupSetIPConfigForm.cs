/*
 * Lists LED controller cards found by network broadcast and sends each checked card new IP, DHCP
 * and server settings. OnConfig fills the form defaults and calls OnLoadScreenTable, which turns
 * each BroadCast2 entry of the main form's broadcast list into a table row. Every later handler
 * reads and writes those rows only by fixed cell index, so the table itself carries the pending
 * settings. The apply handlers copy form values into row cells, and OnSettingClick then starts a
 * thread running OnGroupSend1, which turns each checked row into a semicolon-separated message and
 * runs it through a task factory. Results come back through OnCommShowNoticeMessage, which counts
 * finished cards in finishCount against totalCount, while OnResetButtonEnable re-enables the form
 * and reloads the table.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using GNU.Gettext.WinForms;
using Alrerel.Xml;
using XPTable.Events;
using XPTable.Models;

namespace LedshowYQ.GroupManageView
{
    public partial class GroupSetIPConfigForm : Form
    {
        /// <summary>
        /// 日志实例对象
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(typeof(GroupSetIPConfigForm));

        /// <summary>
        /// 设置IP工具类
        /// </summary>
        private LedshowYQ.Utils.GroupSetupUtils setupUtils;

        /// <summary>
        /// Only its ThreadType is read, by OnDoWorkAnimate and OnRunwWorkerCompleted. No code in
        /// this class assigns it after construction, so whether those Set_IP_INFO branches run
        /// depends on the value the ScreenSendInfo constructor leaves.
        /// </summary>
        private LedshowYQ.BrireLix.ScreenSendInfo screensendinfo;

        /// <summary>
        /// Keeps the controls' original property values so that each Localizer.Revert call in the
        /// constructor can restore them before the next Localize pass.
        /// </summary>
        private GNU.Gettext.WinForms.ObjectPropertiesStore store = new GNU.Gettext.WinForms.ObjectPropertiesStore();

        /// <summary>
        /// 选择卡集合
        /// </summary>
        private ConcurrentDictionary<string, object> dicCards;

        /// <summary>
        /// 选择行号
        /// </summary>
        private int selectRow;

        /// <summary>
        /// 后台线程
        /// </summary>
        private BackgroundWorker bgWorker;

        /// <summary>
        /// 生成多个IP或是单个IP
        /// </summary>
        private bool isBatch= false;

        /// <summary>
        /// 需要发送的卡数量
        /// </summary>
        private int totalCount = 0;

        /// <summary>
        /// 已完成的卡数量
        /// </summary>
        private int finishCount = 0;

        /// <summary>
        /// Builds and localizes the form, creates the shared setup helper and wires the
        /// BackgroundWorker. The helper's notice event and the worker's progress event both end up
        /// writing the status label, through different routes chosen in OnCommShowNoticeMessage.
        /// </summary>
        public GroupSetIPConfigForm()
        {
            // The designer controls must exist before the localizer walks them and before the
            // group box captions are assigned below.
            this.InitializeComponent();
            // Localization runs twice: first reverting to English, then applying the configured
            // language. Underscores become hyphens for the culture name, so zh_CN becomes zh-CN.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
            Localizer.Revert(this, store);
            Localizer.Localize(this, GobalData.allcatalog, store);
            // The stored language code must become a valid culture name after the replacement; an
            // unknown name makes the CultureInfo constructor throw, and the form is then never
            // built.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
            Localizer.Revert(this, store);
            Localizer.Localize(this, GobalData.allcatalog, store);
            // Created once per form and never re-created, so every run of the background worker
            // sees the same instance and its ThreadType.
            screensendinfo = new LedshowYQ.BrireLix.ScreenSendInfo();
            this.setupUtils = new LedshowYQ.Utils.GroupSetupUtils();
            // The helper may raise its notice event on a worker thread. The handler checks whether
            // the BackgroundWorker is busy to decide whether to go through ReportProgress or write
            // the label itself.
            this.setupUtils.CommShowNoticeMessage += new Utils.GroupSetupUtils.CommShowNoticeMessageHandler(this.OnCommShowNoticeMessage);
            this.bgWorker = new BackgroundWorker();
            this.bgWorker.WorkerReportsProgress = true; // 获取或设置一个值，该值指示 System.ComponentModel.BackgroundWorker 能否报告进度更新。
            this.bgWorker.WorkerSupportsCancellation = false; //// 获取或设置一个值，该值指示 System.ComponentModel.BackgroundWorker 是否支持异步取消操作。
            // Each handler is removed before it is added, so running this wiring again still
            // leaves exactly one subscription and one call per event.
            this.bgWorker.DoWork -= this.OnDoWorkAnimate; // 当您调用 System.ComponentModel.BackgroundWorker.RunWorkerAsync() 时发生。
            this.bgWorker.DoWork += this.OnDoWorkAnimate;
            this.bgWorker.ProgressChanged -= this.OnUpdatePropress;  //当您调用 System.ComponentModel.BackgroundWorker.ReportProgress(System.Int32) 时发生。
            this.bgWorker.ProgressChanged += this.OnUpdatePropress; 
            this.bgWorker.RunWorkerCompleted -= this.OnRunwWorkerCompleted; //当后台操作已完成、被取消或引发异常时发生。
            this.bgWorker.RunWorkerCompleted += this.OnRunwWorkerCompleted; //当后台操作已完成、被取消或引发异常时发生。    
            // The group box captions are set after both localization passes, so they take the
            // catalog text for the current language and are not reverted by the localizer.
            serverConfigCheckGroupBox.Text = GobalData.allcatalog.GetString("Server mode");//服务器模式
            customCheckGroupBox.Text = GobalData.allcatalog.GetString("Custom");//自定义
        }

        /// <summary>
        /// 显示初始化
        /// </summary>
        /// <param name="cards">flag</param>
        /// <param name="selectSN">屏ID</param>
        public void OnConfig(ConcurrentDictionary<string, object> cards, LedshowYQ.Model.ScreenNode selectSN)
        {
            // The cards argument is only stored in dicCards. The table itself is always built from
            // the main form's broadcast list.
            try
            {
                //加载卡信息
                this.dicCards = cards;
                // Builds the rows before any defaults are set. If loading fails, the loader
                // empties the table and returns false, and the return value is ignored here.
                this.OnLoadScreenTable(GobalData.MainForm.BroadCastList);

                //配置基本数据 本地服务器IP
                this.serverIPAddressTextBox.Text = GobalData.AppSoftConfigInfo.ServerSecondIP;
                //当前网络IP
                if (string.IsNullOrEmpty(GobalData.UseIP))
                {
                    if (GobalData.LocalIP != null && GobalData.LocalIP.Count > 0)
                    {
                        // Falls back to the first local address when no address has been chosen.
                        GobalData.UseIP = GobalData.LocalIP[0];
                    }
                }
                // 默认子网掩码
                this.subnetMaskAddressTextBox.Text = "255.255.255.0";
                // 设置默认IP值
                if (!string.IsNullOrEmpty(GobalData.UseIP))
                {
                    // The chosen address must be a dotted four-part IPv4 string. Fewer parts, or a
                    // last part that is not a number, throws, and the catch below only logs it, so
                    // the later fields keep their designer values.
                    string[] ipSegments = GobalData.UseIP.Split('.');
                    this.staticIPAddressTextBox.Text = ipSegments[0] + "." + ipSegments[1] + "." + ipSegments[2] + "." + (int.Parse(ipSegments[3]) + 1);
                    // Gateway and DNS default to .1 on the PC's /24 network.
                    this.gatewayAddressTextBox.Text = ipSegments[0] + "." + ipSegments[1] + "." + ipSegments[2] + ".1";
                    this.dnsAddressTextBox.Text = ipSegments[0] + "." + ipSegments[1] + "." + ipSegments[2] + ".1";
                }
                else
                {
                    // With no local address known at all, fixed 192.168.0.x defaults are shown
                    // instead of values derived from the PC.
                    this.staticIPAddressTextBox.Text = "192.168.0.200";
                    this.gatewayAddressTextBox.Text = "192.168.0.1";
                    this.dnsAddressTextBox.Text = "192.168.0.1";
                }
                // 服务器IP
                this.serverIPAddressTextBox.Text = string.IsNullOrEmpty(GobalData.AppSoftConfigInfo.ServerSecondIP) ? GobalData.UseIP : GobalData.AppSoftConfigInfo.ServerSecondIP;

                // Applies the initial DHCP state to the static-address group. OnDHCPChange repeats
                // this rule when the user toggles the radios later.
                if(this.dhcpRadioBtn.Checked)
                {
                    this.staticIPGroupBox.Enabled = false;
                }
                else
                {
                    this.staticIPGroupBox.Enabled = true;
                }
            }
            catch(Exception ex)
            {

                // Only the message is logged. The dialog still opens, with whatever fields were
                // set before the failure.
                logger.ErrorFormat("OnConfig >> ERROR>{0:s}", ex.Message);
            }
        }

        #region =========================控制表格控制数据加载===========================

        /// <summary>
        /// 加载卡信息
        /// </summary>
        /// <param name="ris"></param>
        /// <returns></returns>
        private bool OnLoadScreenTable(ConcurrentDictionary<string, object> ris, ConcurrentDictionary<string, object> oldDics = null)
        {
            //开始更新
            this.tableBoard.BeginUpdate();

            // All 22 columns are created again on every load. Any change to their order must be
            // mirrored in the row's cell array and in every hard-coded cell index used by the
            // click, apply and send handlers.
            CheckBoxColumn check = new CheckBoxColumn("", 15) { Editable = true };            //是否选择
            TextColumn serialColumn = new TextColumn(GobalData.allcatalog.GetString("Serial number"), 40) { Editable = false }; //序列号
            TextColumn addressColumn = new TextColumn(GobalData.allcatalog.GetString("IP"), 100) { Editable = false };            //IP地址
            NumberColumn portColumn = new NumberColumn(GobalData.allcatalog.GetString("Port"), 40) { Editable = false };          //端口号                                                    
            TextColumn boardColumn = new TextColumn(GobalData.allcatalog.GetString("Barcode"), 130) { Editable = false };          //条码
            TextColumn pidColumn = new TextColumn(GobalData.allcatalog.GetString("Controller ID"), 200) { Editable = false };         //控制卡唯一码
            TextColumn netModeColumn = new TextColumn(GobalData.allcatalog.GetString("Net Connect Mode"), 90) { Editable = false };          //是否连接路由或是AP
            TextColumn isdhcpColumn = new TextColumn(GobalData.allcatalog.GetString("IP setting mode"), 70) { Editable = false };          //是否是自动获取IP
            TextColumn localcolumn = new TextColumn(GobalData.allcatalog.GetString("Type"), 60) { Editable = false };          //控制卡类型

            // Column 13 is narrow and hidden, but the send paths convert its text with
            // Convert.ToInt32 as the device type. It must therefore keep holding a number.
            TextColumn localInfolumn = new TextColumn(GobalData.allcatalog.GetString("Controller Type Int"), 10) { Editable = false };          //控制卡类型

            NumberColumn widthColumn = new NumberColumn(GobalData.allcatalog.GetString("Width"), 50) { Editable = false };         //宽
            NumberColumn heightlomn = new NumberColumn(GobalData.allcatalog.GetString("Height"), 50) { Editable = false };        //高                        
            TextColumn controlColumn = new TextColumn(GobalData.allcatalog.GetString("Install Address"), 180) { Editable = false };         //安装位置
            TextColumn maskColumn = new TextColumn(GobalData.allcatalog.GetString("Subnet Mask"), 100) { Editable = false };          //子网掩码
            TextColumn gatewayColumn = new TextColumn(GobalData.allcatalog.GetString("Gateway"), 90) { Editable = false };          //网关
            TextColumn macColumn = new TextColumn(GobalData.allcatalog.GetString("MAC"), 110) { Editable = false };          //MAC
            TextColumn ServerFlag = new TextColumn(GobalData.allcatalog.GetString("Web Flag"), 50) { Editable = false };          //Web标志
            TextColumn ServerUserId = new TextColumn(GobalData.allcatalog.GetString("Web User Id"), 50) { Editable = false };          //Web登录用户标志
            TextColumn ServerIP = new TextColumn(GobalData.allcatalog.GetString("Server IP"), 50) { Editable = false };          //Web服务器IP
            TextColumn ServerPort = new TextColumn(GobalData.allcatalog.GetString("Server Port"), 50) { Editable = false };          //Web服务器端口
            // This second check box column is hidden and always filled with false. No handler here
            // reads it; selection uses column 0 only.
            CheckBoxColumn isflagColumn = new CheckBoxColumn(GobalData.allcatalog.GetString("Is send"), 15) { Editable = true };            //是否选择
            TextColumn statusColumn = new TextColumn(GobalData.allcatalog.GetString("Status"), 50) { Editable = false };          //状态

            // Hidden columns still carry data. The send paths read the controller ID, name, type
            // value, mode, DHCP flag and server fields from them, so hiding a column never drops
            // its value.
            pidColumn.Visible = false;
            controlColumn.Visible = false;
            widthColumn.Visible = false;
            heightlomn.Visible = false;
            localInfolumn.Visible = false;
            netModeColumn.Visible = false;
            isdhcpColumn.Visible = false;
            ServerFlag.Visible = false;
            ServerUserId.Visible = false;
            ServerIP.Visible = false;
            ServerPort.Visible = false;
            isflagColumn.Visible = false;                                      

            try
            {
                // The column model is replaced, not edited. With the new TableModel below, no
                // check state or cell edit from an earlier load survives.
                this.tableBoard.ColumnModel = new ColumnModel(new Column[] {
                                                             check,
                                                             serialColumn, localcolumn,
                                                             addressColumn,
                                                             portColumn,
                                                             maskColumn,
                                                             gatewayColumn,
                                                             boardColumn,
                                                             pidColumn,controlColumn,
                                                             widthColumn,heightlomn,
                                                             macColumn,localInfolumn,
                                                             netModeColumn,isdhcpColumn,
                                                             ServerFlag, ServerUserId,
                                                             ServerIP, ServerPort,
                                                             isflagColumn,
                                                             statusColumn });

                // With no cards, the table is left empty and the method returns false.
                if ((ris == null) || (ris.Count <= 0))
                {
                    this.countLabel.Text = 0.ToString();
                    this.tableBoard.TableModel = new TableModel(new Row[] { }) { RowHeight = 21 };
                    // EndUpdate is called on every exit, including this early return and the
                    // catch, to balance the BeginUpdate above.
                    this.tableBoard.EndUpdate();
                    return false;
                }

                //获取唯一码
                IList<string> listPid = new List<string>();

                // This local hides the totalCount field. The field that the send and finish logic
                // compares against is not changed by a reload.
                int totalCount = ris.Count;
                // Shows the raw entry count first. After the loop it is replaced by the number of
                // rows actually shown, which excludes skipped types and duplicate IDs.
                this.countLabel.Text = totalCount.ToString();

                IList<Row> rows = new List<Row>();
                // Numbers only rows that are really added, so skipped and duplicate entries leave
                // no gaps in the serial column.
                int count = 0;
                foreach (KeyValuePair<string, object> item in ris)
                {
                    // Every field starts empty or zero, which is what a row shows if the broadcast
                    // lacks that value.
                    string ipAddress = "";                //IP地址
                    string netModeValue = "";             //工作模式
                    string isDhcpValue = "";              //是否DHCP
                    string maskValue = "";                //本地子网掩码
                    string netWorkValue = "";             //本地网络IP
                    string gateWayValue = "";             //本地网关
                    string mac = "";                       //mac地址
                    string cardPid = "";                  //pid码
                    string barcode = "";                  //条码
                    string controllerName = "";        //控制卡名称
                    string netIpAddress = "";             //网络IP地址
                    int w = 0;
                    int h = 0;
                    int screenType = 0;
                    string apip = "";

                    // Only BroadCast2 values are decoded. The dictionary key is not used in
                    // building the row.
                    if (item.Value is BroadCast2)
                    {
                        BroadCast2 bc = (BroadCast2)item.Value;
                        //网络工作模式
                        netModeValue = ClientModeInfo.ClientModeStrToStringSecond(System.Text.Encoding.Unicode.GetString(bc.network_mode).Split('\0')[0].Replace("&#x0;", "").Replace("쳌", ""));
                        //是否DHCP
                        isDhcpValue = bc.is_dhcp == 0 ? GobalData.allcatalog.GetString("DHCP") : GobalData.allcatalog.GetString("Static IP");
                        //IP地址
                        ipAddress = System.Text.Encoding.Unicode.GetString(bc.ip).Split('\0')[0];
                        ipAddress = ipAddress.Replace("&#x0;", "");
                        ipAddress = ipAddress.Replace("쳌", "");
                        //网关
                        gateWayValue = System.Text.Encoding.Unicode.GetString(bc.gateway).Split('\0')[0];
                        gateWayValue = gateWayValue.Replace("&#x0;", "");
                        gateWayValue = gateWayValue.Replace("쳌", "");
                        //子网掩码
                        maskValue = System.Text.Encoding.Unicode.GetString(bc.sub_mark).Split('\0')[0];
                        maskValue = maskValue.Replace("&#x0;", "");
                        maskValue = maskValue.Replace("쳌", "");
                        //mac地址
                        mac = System.Text.Encoding.Unicode.GetString(bc.mac).Split('\0')[0];
                        mac = mac.Replace("&#x0;", "");
                        mac = mac.Replace("쳌", "");
                        //pid
                        cardPid = System.Text.Encoding.Unicode.GetString(bc.pid).Split('\0')[0].Replace("&#x0;", "").Replace("쳌", "");
                        //条码
                        barcode = System.Text.Encoding.Unicode.GetString(bc.barcode).Split('\0')[0].Replace("&#x0;", "").Replace("쳌", "");
                        // Controller name is UTF-8, while the other fields are UTF-16. Replacement
                        // characters left by invalid bytes are removed.
                        controllerName = System.Text.Encoding.UTF8.GetString(bc.controller_name).Replace("\0", "").Replace("&#x0;", "").Replace("쳌", "").Replace("�", "");
                        // Barcodes of 15 characters or fewer are blanked.
                        if (!(barcode.Length > 15))
                        {
                            // Example: a 12-character barcode is shown and sent as empty, while a
                            // 16-character one is kept.
                            barcode = "";
                        }
                        //本地网络IP
                        netWorkValue = System.Text.Encoding.Unicode.GetString(bc.local_net).Split('\0')[0];
                        netWorkValue = netWorkValue.Replace("&#x0;", "");

                        //本地IP地址
                        netIpAddress = System.Text.Encoding.Unicode.GetString(bc.local_ip).Split('\0')[0];
                        netIpAddress = netIpAddress.Replace("&#x0;", "");
                        netIpAddress = netIpAddress.Replace("쳌", "");
                        netIpAddress = netIpAddress.TrimStart();
                        netIpAddress = netIpAddress.Trim();
                        // Width, height and type are copied as numbers from the broadcast without
                        // validation. The type value is looked up below to get the displayed type
                        // name.
                        w = bc.screen_w;
                        h = bc.screen_h;
                        screenType = bc.screen_type;
                        apip = System.Text.Encoding.Unicode.GetString(bc.ap_wifi_ip).Split('\0')[0];
                        apip = apip.Replace("&#x0;", "");
                        apip = apip.Replace("쳌", "");
                       
                    }
                    else
                    {
                        // Entries that are not BroadCast2 are skipped.
                        continue;
                    }

                    bool isNewCard = true;

                    // Stays empty unless the scan below finds another ID with the same address.
                    // Whether it is empty then decides black or red for both the IP and the status
                    // cells.
                    string ipStatus = "";

                    // Rows are de-duplicated by controller ID; only the first broadcast seen for
                    // each ID is shown.
                    foreach (string _pid in listPid)
                    {
                        // The comparison is exact and case-sensitive, so IDs that differ only in
                        // letter case become separate rows.
                        if (cardPid.Equals(_pid))
                        {
                            isNewCard = false;
                            break;
                        }
                    }

                    if (!isNewCard)
                    {
                        continue;
                    }
                    else
                    {

                        // An address is flagged as a conflict when another card with a different
                        // controller ID reports the same IP. Both rows are then shown in red.
                        foreach (KeyValuePair<string, object> items in ris)
                        {
                            if (items.Value is BroadCast2)
                            {
                                BroadCast2 bc = (BroadCast2)items.Value;
                                // The other card's ID is decoded exactly as the current one was,
                                // so the same ID from both sides compares equal.
                                string itemsPid = System.Text.Encoding.Unicode.GetString(bc.pid).Split('\0')[0].Replace("&#x0;", "").Replace("쳌", "");
                                if (cardPid.Equals(itemsPid))
                                {
                                    // Broadcasts that carry the current card's ID, including the
                                    // entry itself, are never counted as conflicts.
                                    continue;
                                }
                                else
                                {
                                    string netIp = System.Text.Encoding.Unicode.GetString(bc.ip).Split('\0')[0];
                                    netIp = netIp.Replace("&#x0;", "");
                                    netIp = netIp.Replace("쳌", "");
                                    // Empty addresses also compare equal here, so two cards that
                                    // both report no IP are marked as conflicting as well.
                                    if (ipAddress.Equals(netIp))
                                    {
                                        ipStatus = GobalData.allcatalog.GetString("IP conflict");//IP冲突
                                    }
                                }
                            }
                        }

                        //所在控制卡类型
                        string localInfo = LedshowYQ.BrireLix.DeviceListXmlTools.OnGetDeviceNameByDeviceType(screenType);
                        // 序列号
                        string serialNumber = (count + 1).ToString().PadLeft(3, '0');

                        // The serial above is zero-padded to three digits. Example: the third row
                        // added has count 2 and shows 003; above 999 the text just gets longer.
                        Row row = new Row();

                        // Cell order must match the column model above. Every other method reads
                        // cells by these indexes: 3 IP, 5 mask, 6 gateway, 7 barcode, 8 controller
                        // ID, 13 type value, 14 mode, 15 DHCP, 16 server flag, 17 user ID, 18
                        // server IP, 19 server port.
                        Cell[] cs = new Cell[]{ new Cell("", this.isCheckAllCheckBox.Checked),       //是否选            
                                                   new Cell(serialNumber), //序列号
                                                   new Cell(localInfo),    //控制卡类型
                                                   new Cell(ipAddress,new CellStyle(){ForeColor= (string.IsNullOrEmpty(ipStatus)?Color.Black:Color.Red)}),   //ip地址
                                                   new Cell(80),                //端口号
                                                   new Cell(maskValue),      //子网掩码
                                                   new Cell(gateWayValue),    //网关
                                                   new Cell(barcode),        //条码
                                                   new Cell(cardPid),        //控制卡唯一码
                                                   new Cell(controllerName),   //控制卡名称
                                                   new Cell(w),              //控制卡宽
                                                   new Cell(h),              //控制卡高
                                                   new Cell(mac),             //mac地址
                                                   new Cell(screenType),        //控制卡类型值
                                                   new Cell(netModeValue),    //工作模式
                                                   new Cell(isDhcpValue),     //是否DHCP
                                                   new Cell(""),        //Web标志
                                                   new Cell(""),        //Web登录用户标志
                                                   new Cell(""),        //服务器IP
                                                   new Cell(""),        //服务器端口
                                                   new Cell("",false),                 // 选择
                                                   new Cell(ipStatus,new CellStyle(){ForeColor=(string.IsNullOrEmpty(ipStatus)?Color.Black:Color.Red)})                 // 状态
                                               };
                        // Cells are matched to columns only by position, so the array must keep
                        // exactly 22 entries in column order. New rows start checked only when the
                        // check-all box is checked.
                        row.Cells.AddRange(cs);
                        // The raw BroadCast2 is kept on the check cell so that refresh can rebuild
                        // keys from it.
                        row.Cells[0].Data = item.Value;
                        rows.Add(row);
                        // The ID is recorded only after the row is built. Later broadcasts with
                        // the same ID are then skipped by the scan above.
                        listPid.Add(cardPid);
                        count++;
                    }
                }

                // The whole model is swapped in at once. Row indexes saved earlier, such as
                // selectRow, may afterwards point to a different card or past the end.
                this.tableBoard.TableModel = new TableModel(rows.ToArray()) { RowHeight = 21 };
                this.countLabel.Text = rows.Count.ToString();

                this.tableBoard.EndUpdate();
                // Returns true even when every entry was skipped and the table has no rows.
                return true;
            }
            catch (Exception ex)
            {
                // On failure the columns are reset and the table is emptied, so indexed cell reads
                // elsewhere find no rows.
                this.tableBoard.ColumnModel = new ColumnModel(new Column[] {
                                                             check,
                                                             serialColumn, localcolumn,
                                                             addressColumn,
                                                             portColumn,
                                                             maskColumn,
                                                             gatewayColumn,
                                                             boardColumn,
                                                             pidColumn,controlColumn,
                                                             widthColumn,heightlomn,
                                                             macColumn,localInfolumn,
                                                             netModeColumn,isdhcpColumn,
                                                             ServerFlag, ServerUserId,
                                                             ServerIP, ServerPort,
                                                             isflagColumn,
                                                             statusColumn });
                // The catch path leaves the same empty state as the no-card path, so the rest of
                // the form behaves as if no cards were found.
                this.tableBoard.TableModel = new TableModel(new Row[] { }) { RowHeight = 21 };
                this.tableBoard.EndUpdate();
                this.countLabel.Text = 0.ToString();
                logger.ErrorFormat("OnLoadScreenTable >> ERROR>{0:s}", ex.Message);
                return false;
            }
        }

        #endregion

        #region =========================表格按钮事件===========================

        /// <summary>
        /// 刷新
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">set</param>
        private void OnRefreshClick(object sender, EventArgs e)
        {
            // Used both by the button and by the send and enable paths. Those paths reach it
            // through Invoke, BeginInvoke or from the UI thread, so the table is always rebuilt on
            // the UI thread.
            try
            {
                // Collects the current rows keyed by controller ID. TryAdd keeps the first row for
                // any repeated ID and ignores later ones.
                ConcurrentDictionary<string, object> oldDics = new ConcurrentDictionary<string, object>();
                for (int i = 0; i < this.tableBoard.TableModel.Rows.Count; i++)
                {
                    // Cells[0].Row is the row itself, so this reads column 8, the controller ID,
                    // as the key.
                    string key = this.tableBoard.TableModel.Rows[i].Cells[0].Row.Cells[8].Text;
                    // This is the BroadCast2 object that the loader attached to cell 0 of each
                    // row.
                    object value = this.tableBoard.TableModel.Rows[i].Cells[0].Row.Cells[0].Data;
                    oldDics.TryAdd(key, value);
                }

                // Monitor.Enter sets this to true only once the lock is actually held, so the
                // finally block releases it only in that case.
                bool LockTaken = false;
                try
                {
                    // Holds the shared broadcast list lock while rebuilding the table, so the list
                    // cannot change during enumeration.
                    System.Threading.Monitor.Enter(GobalData.MainForm.BroadCastList, ref LockTaken);

                    // oldDics is passed but not used by the loader. Refresh rebuilds every row,
                    // dropping checks and edits.
                    this.OnLoadScreenTable(GobalData.MainForm.BroadCastList, oldDics);
                }
                finally
                {
                    // The lock is released even if the loader throws, so other users of the
                    // broadcast list are not blocked.
                    if (LockTaken) System.Threading.Monitor.Exit(GobalData.MainForm.BroadCastList);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnRefreshClick >> ERROR>{0:s}", ex.Message);
            }

        }

        #endregion

        #region =========================表格点击事件===========================

        /// <summary>
        /// 单击cell行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCellClick(object sender, CellMouseEventArgs e)
        {

            try
            {
                // Saves the clicked row index. Any cell click, including one on the check box,
                // moves it and reloads the form fields from that row.
                this.selectRow = e.Cell.Row.Index;
                // Column 14 holds the displayed mode text. It is passed through the catalog again
                // and mapped back to a number with ClientModeStringToInt.
                string netModeValueStr = this.tableBoard.TableModel.Rows[this.selectRow].Cells[0].Row.Cells[14].Text;
                int netModeValue = ClientModeInfo.ClientModeStringToInt(GobalData.allcatalog.GetString(netModeValueStr));
                // A row counts as DHCP only when its column-15 text matches the localized "DHCP"
                // string; anything else is treated as static.
                int isDhcp = GobalData.allcatalog.GetString(this.tableBoard.TableModel.Rows[this.selectRow].Cells[0].Row.Cells[15].Text) == GobalData.allcatalog.GetString("DHCP") ? 0 : 1;

                string maskAdd = this.tableBoard.TableModel.Rows[this.selectRow].Cells[0].Row.Cells[5].Text;  // 子网掩码
                string gateway = this.tableBoard.TableModel.Rows[this.selectRow].Cells[0].Row.Cells[6].Text;   // 网关
                string ipAdd = this.tableBoard.TableModel.Rows[this.selectRow].Cells[0].Row.Cells[3].Text; // 启动前静态Ip

                this.staticIPAddressTextBox.Text = ipAdd;
                this.subnetMaskAddressTextBox.Text = string.IsNullOrEmpty(maskAdd) ? "255.255.255.0" : maskAdd;
                this.gatewayAddressTextBox.Text = gateway;
                // Exactly one of the two radios is set to true, because isDhcp is always 0 or 1.
                this.staticIPRadioBtn.Checked = isDhcp == 1;
                this.dhcpRadioBtn.Checked = isDhcp == 0;

                // Any non-zero mode turns server config on. The local and cloud radios are then
                // set only for modes 1 and 3.
                this.serverConfigCheckGroupBox.Checked = netModeValue > 0;
                if (this.serverConfigCheckGroupBox.Checked)
                {
                    this.localServerRadioBtn.Checked = netModeValue == 1;
                    this.webServerRadioBtn.Checked = netModeValue == 3;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnCellButtonClicked >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 单元格选中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCheckChange(object sender, XPTable.Events.CellCheckBoxEventArgs e)
        {
            try
            {
                // Recounts all rows on every change, so the result does not depend on which cell
                // raised the event or on its new value.
                int checkedCount = 0;
                for (int i = 0; i < this.tableBoard.TableModel.Rows.Count; i++)
                {
                    if (this.tableBoard.TableModel.Rows[i].Cells[0].Row.Cells[0].Checked)
                    {
                        checkedCount++;
                    }
                }

                // More than one checked row switches the form into batch mode, where the typed
                // address becomes the start of a range.
                if (checkedCount > 1) { this.label5.Text = GobalData.allcatalog.GetString("Start IP address"); isBatch = true; }//开始IP地址
                else { this.label5.Text = GobalData.allcatalog.GetString("IP Address"); isBatch = false; }//IP地址                
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnCheckChange >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 全选或全不选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCheckAll(object sender, EventArgs e)
        {
            try
            {
                // Sets every row to match the header box. Changes to a single row are handled by
                // OnCheckChange instead.
                if (this.isCheckAllCheckBox.Checked)
                {
                    for (int i = 0; i < this.tableBoard.TableModel.Rows.Count; i++)
                    {
                        this.tableBoard.TableModel.Rows[i].Cells[0].Row.Cells[0].Checked = true;
                    }
                    // With a single row, check-all still stays in single-address mode.
                    if (this.tableBoard.TableModel.Rows.Count > 1) { this.label5.Text = GobalData.allcatalog.GetString("Start IP address"); isBatch = true; }//开始IP地址
                    else { this.label5.Text = GobalData.allcatalog.GetString("IP Address"); isBatch = false; }//IP地址
                }
                else
                {
                    for (int i = 0; i < this.tableBoard.TableModel.Rows.Count; i++)
                    {
                        this.tableBoard.TableModel.Rows[i].Cells[0].Row.Cells[0].Checked = false;
                    }
                    // Unchecking everything always returns to single-address mode, whatever the
                    // row count.
                    this.label5.Text = GobalData.allcatalog.GetString("IP Address"); isBatch = false;//IP地址
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnCheckAll >> ERROR>{0:s}", ex.Message);
            }

        }

        #endregion

        #region =========================输入框改变事件===========================

        /// <summary>
        /// IP改变时自动赋值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnInputIPChange(object sender, EventArgs e)
        {
            try
            {
                if (this.selectRow < 0 || this.tableBoard.TableModel == null || this.tableBoard.TableModel.Rows.Count <= 0)
                {
                    return;
                }
               
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnCheckAll >> ERROR>{0:s}", ex.Message);
            }
        }

        #endregion

        #region =========================服务器单选和复选框选择事件===========================
        /// <summary>
        /// 选择复选框时，单选框框做一次同样响应
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnServerCheckedChanged(object sender, EventArgs e)
        {
            // The local and cloud branches repeat the logic of OnServerStyleChange. Changing only
            // one of the two handlers makes the box toggle and the radio toggle fill in different
            // values.
            try
            {
                // Nothing changes when the box is unchecked, so the server fields keep their last
                // values and their last enabled state.
                if (this.serverConfigCheckGroupBox.Checked)
                {
                    // Both controls are disabled first. Only the cloud branch below turns them
                    // back on.
                    this.userIDTxt.Enabled = false;
                    this.webServerGroupBox.Enabled = false;

                    if (this.localServerRadioBtn.Checked)
                    {
                        this.userIDTxt.Enabled = false;
                        // Choosing the local server checks the custom box, and the cloud branch
                        // unchecks it, so the two boxes always show opposite states after a
                        // choice.
                        this.customCheckGroupBox.Checked = true;
                        this.webServerGroupBox.Enabled = false;
                        this.serverIPAddressTextBox.Enabled = true;
                        this.serverPortNumeric.Enabled = true;
                   
                        // Uses the same fallback as OnConfig: the configured secondary server IP,
                        // or the PC's address when that is empty.
                        this.serverIPAddressTextBox.Text = string.IsNullOrEmpty(GobalData.AppSoftConfigInfo.ServerSecondIP) ? GobalData.UseIP : GobalData.AppSoftConfigInfo.ServerSecondIP;
                        // NumericUpDown throws if the configured port is outside 1–65535. The
                        // exception is only logged, leaving the remaining fields unset.
                        this.serverPortNumeric.Value = GobalData.AppSoftConfigInfo.ServerSecondPort;

                      
                    }
                    else if (this.webServerRadioBtn.Checked)
                    {
                        // The cloud choice unlocks the user ID and the region selection but locks
                        // the address and port, which come from configuration.
                        this.userIDTxt.Enabled = true;
                        this.customCheckGroupBox.Checked = false;
                        this.webServerGroupBox.Enabled = true;
                        this.serverIPAddressTextBox.Enabled = false;
                        this.serverPortNumeric.Enabled = false;

                        //iLEDCloud ip,port
                        this.serverIPAddressTextBox.Text = GobalData.AppSoftConfigInfo.WebServerIP;
                        this.serverPortNumeric.Value = GobalData.AppSoftConfigInfo.WebServerPort;
                        // Chinese UI languages default to the China cloud; all others default to
                        // the international one.
                        if (GobalData.languageTypeEnum == LedshowYQ.Language.LanguageTypeEnum.SimplifiedChinese || GobalData.languageTypeEnum == LedshowYQ.Language.LanguageTypeEnum.TraditionalChinese)
                        {
                            this.chinaRadioButton.Checked = true;
                            //iLEDCloud ip,port
                            this.serverIPAddressTextBox.Text = GobalData.AppSoftConfigInfo.WebServerIP;
                            this.serverPortNumeric.Value = GobalData.AppSoftConfigInfo.WebServerPort;
                        }
                        //国外版iLEDCloud
                        else 
                        {
                            this.internationalRadioButton.Checked = true;
                            // The international choice uses its own IP together with the secondary
                            // web port, not the port used for the China choice.
                            this.serverIPAddressTextBox.Text = GobalData.AppSoftConfigInfo.InternationalWebServerIP;
                            this.serverPortNumeric.Value = GobalData.AppSoftConfigInfo.WebSecondServerPort;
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
        /// 服务器选项改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnServerStyleChange(object sender, EventArgs e)
        {
            try
            {
                // Unlike OnServerCheckedChanged, this runs whether or not the server box is
                // checked. It always fills in the China cloud address and leaves the region radios
                // as they are.
                if (this.localServerRadioBtn.Checked)
                {
                    this.userIDTxt.Enabled = false;
                    this.customCheckGroupBox.Checked = true;
                    this.webServerGroupBox.Enabled = false;
                    this.serverIPAddressTextBox.Enabled = true;
                    this.serverPortNumeric.Enabled = true;

                    this.serverIPAddressTextBox.Text = string.IsNullOrEmpty(GobalData.AppSoftConfigInfo.ServerSecondIP) ? GobalData.UseIP : GobalData.AppSoftConfigInfo.ServerSecondIP;
                    this.serverPortNumeric.Value = GobalData.AppSoftConfigInfo.ServerSecondPort;
                }
                else if (this.webServerRadioBtn.Checked)
                {
                    this.userIDTxt.Enabled = true;
                    this.customCheckGroupBox.Checked = false;
                    this.webServerGroupBox.Enabled = true;
                    this.serverIPAddressTextBox.Enabled = false;
                    this.serverPortNumeric.Enabled = false;

                    //iLEDCloud ip,port
                    this.serverIPAddressTextBox.Text = GobalData.AppSoftConfigInfo.WebServerIP;
                    this.serverPortNumeric.Value = GobalData.AppSoftConfigInfo.WebServerPort;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnServerStyleChange >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// iledcloud服务切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnWebServerStyleChange(object sender, EventArgs e)
        {
            try
            {
                // If neither region radio is checked, the address and port fields stay unchanged.
                if (this.chinaRadioButton.Checked)
                {
                    //iLEDCloud ip,port
                    this.serverIPAddressTextBox.Text = GobalData.AppSoftConfigInfo.WebServerIP;
                    this.serverPortNumeric.Value = GobalData.AppSoftConfigInfo.WebServerPort;
                }
                else if (this.internationalRadioButton.Checked)
                {
                    // Uses the same international IP and port pair as the language-based default
                    // in OnServerCheckedChanged.
                    this.serverIPAddressTextBox.Text = GobalData.AppSoftConfigInfo.InternationalWebServerIP;
                    this.serverPortNumeric.Value = GobalData.AppSoftConfigInfo.WebSecondServerPort;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnWebServerStyleChange >> ERROR>{0:s}", ex.Message);
            }
        }
        #endregion

        #region =========================给卡批量的赋值===========================
        /// <summary>
        /// 生成IP事件-根据多个IP生成
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnApplyIPBtnClick(object sender, EventArgs e)
        {
            try
            {
                // Acts only in batch mode. In single mode OnSettingClick calls
                // OnApplyThisCheckCardsServerInfo instead.
                if(!isBatch)
                {
                    return;
                }

                // The first two parts of the typed address are reused as text. Only the third and
                // fourth parts are parsed and counted.
                string startIpValue = this.staticIPAddressTextBox.Text;
                string[] ips = startIpValue.Split('.');
                // If a segment fails to parse, TryParse leaves 0, not the preset 2. A start
                // address with fewer than four segments throws here and is only logged.
                int cIp = 2; int.TryParse(ips[2], out cIp);
                int dIp = 2; int.TryParse(ips[3], out dIp);

                // Every row gets an address, checked or not, in table order. Unchecked rows still
                // use up an address in the sequence.
                for (int i = 0; i < this.tableBoard.TableModel.Rows.Count; i++)
                {
                    // Batch addressing marks every row static. OnSettingClick then runs
                    // OnApplyAllCardsServerInfo, which rewrites this column from the DHCP radio.
                    this.tableBoard.TableModel.Rows[i].Cells[0].Row.Cells[15].Text = GobalData.allcatalog.GetString("Static IP");
                    this.tableBoard.TableModel.Rows[i].Cells[0].Row.Cells[6].Text = this.gatewayAddressTextBox.Text;
                    this.tableBoard.TableModel.Rows[i].Cells[0].Row.Cells[5].Text = this.subnetMaskAddressTextBox.Text;
                    
                    if (i == 0)
                    {
                        // The first row takes the typed address unchanged. Each later row counts
                        // up from the parsed third and fourth parts.
                        this.tableBoard.TableModel.Rows[i].Cells[0].Row.Cells[3].Text = startIpValue;
                    }
                    else
                    {
                        if (dIp + 1 > 254) { cIp++; dIp = 2; }
                        else { dIp++; }

                        string ip = ips[0] + "." + ips[1] + "." + cIp + "." + dIp;

                        // A generated address equal to this PC's own IP is skipped by one. The
                        // bumped value is not checked again against 254 or against the PC.
                        if (ip.Equals(GobalData.UseIP))
                        {
                            dIp++;

                            ip = ips[0] + "." + ips[1] + "." + cIp + "." + dIp;
                        }

                        // Only the address cell changes per row. The gateway and mask were already
                        // set to the same typed values for every row above.
                        this.tableBoard.TableModel.Rows[i].Cells[0].Row.Cells[3].Text = ip;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnApplyIPBtnClick >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Keeps the static-address fields editable only while static IP is selected, the same rule
        /// OnConfig applies when the form opens.
        /// </summary>
        private void OnDHCPChange(object sender, EventArgs e)
        {
            try
            {
                if (this.dhcpRadioBtn.Checked)
                {
                    this.staticIPGroupBox.Enabled = false;
                }
                else
                {
                    this.staticIPGroupBox.Enabled = true;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 应用全部卡服务信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnApplyAllCardsServerInfo(object sender, EventArgs e)
        {
            try
            {
                // Writes to every row, checked or not. Only checked rows are sent later, so
                // unchecked rows just show the new values.
                if (this.serverConfigCheckGroupBox.Checked)
                {
                    for (int i = 0; i < this.tableBoard.TableModel.Rows.Count; i++)
                    {
                        // The DHCP column always follows the radio here. In batch mode this
                        // overrides the static marking written just before by OnApplyIPBtnClick.
                        this.tableBoard.TableModel.Rows[i].Cells[0].Row.Cells[15].Text = this.dhcpRadioBtn.Checked ? GobalData.allcatalog.GetString("DHCP") : GobalData.allcatalog.GetString("Static IP");
                        // A non-empty domain name takes precedence over the server IP box.
                        this.tableBoard.TableModel.Rows[i].Cells[0].Row.Cells[18].Text = !string.IsNullOrEmpty(domainServerTextBox.Text) ? domainServerTextBox.Text : this.serverIPAddressTextBox.Text;
                        // The port is stored as text, and the send paths read it back with
                        // int.Parse, so it must stay a whole number.
                        this.tableBoard.TableModel.Rows[i].Cells[0].Row.Cells[19].Text = this.serverPortNumeric.Value.ToString();
                        if (this.webServerRadioBtn.Checked)
                        {
                            // Mode 3 is used for the cloud server, 1 for the local server, and 0
                            // when server config is off. OnCellClick reads the same codes back.
                            this.tableBoard.TableModel.Rows[i].Cells[0].Row.Cells[14].Text = ClientModeInfo.ClientModeIntToString(3);
                            if(this.chinaRadioButton.Checked)
                            {
                                // Column 16 stores 0 for the China cloud and 1 for the
                                // international one.
                                this.tableBoard.TableModel.Rows[i].Cells[0].Row.Cells[16].Text = 0.ToString();
                            }
                            else
                            {
                                this.tableBoard.TableModel.Rows[i].Cells[0].Row.Cells[16].Text = 1.ToString();
                            }
                            // The user ID and region flag are written only for the cloud choice.
                            // Local mode leaves columns 16 and 17 with whatever they held before.
                            this.tableBoard.TableModel.Rows[i].Cells[0].Row.Cells[17].Text = this.userIDTxt.Text;
                        }
                        else
                        {
                            this.tableBoard.TableModel.Rows[i].Cells[0].Row.Cells[14].Text = ClientModeInfo.ClientModeIntToString(1);
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < this.tableBoard.TableModel.Rows.Count; i++)
                    {
                        this.tableBoard.TableModel.Rows[i].Cells[0].Row.Cells[15].Text = this.dhcpRadioBtn.Checked ? GobalData.allcatalog.GetString("DHCP") : GobalData.allcatalog.GetString("Static IP");
                        // With server config off, only the mode and DHCP columns change. The
                        // server IP, port, flag and user ID columns keep their earlier values.
                        this.tableBoard.TableModel.Rows[i].Cells[0].Row.Cells[14].Text = ClientModeInfo.ClientModeIntToString(0);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnApplyAllCardsServerInfo >> ERROR>{0:s}", ex.Message);
            }

        }

        /// <summary>
        /// 应用选中卡服务信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnApplyThisCheckCardsServerInfo(object sender, EventArgs e)
        {
            try
            {

                // Single-card apply is ignored when several rows are checked; the batch path
                // handles that case.
                if (isBatch)
                {
                    return;
                }
                // Rows are scanned in table order, so the topmost checked row receives the form
                // values and any other checked rows are left alone.
                foreach (XPTable.Models.Row row in this.tableBoard.TableModel.Rows)
                {
                    if (row.Cells[0].Row.Cells[0].Checked)
                    {
                      
                        // Address, gateway and mask are copied even when DHCP is selected. The
                        // DHCP flag is stored alongside them, and both are sent.
                        row.Cells[0].Row.Cells[3].Text = this.staticIPAddressTextBox.Text;  // ip地址
                        row.Cells[0].Row.Cells[6].Text = this.gatewayAddressTextBox.Text;   // 网关
                        row.Cells[0].Row.Cells[5].Text= this.subnetMaskAddressTextBox.Text; // 子网掩码

                        // The mode and server columns follow the same rules as
                        // OnApplyAllCardsServerInfo. OnSettingClick runs that method right after
                        // this one, and it rewrites these columns on every row.
                        if (this.serverConfigCheckGroupBox.Checked)
                        {
                            row.Cells[0].Row.Cells[15].Text = this.dhcpRadioBtn.Checked ?  GobalData.allcatalog.GetString("DHCP") : GobalData.allcatalog.GetString("Static IP");
                            row.Cells[0].Row.Cells[18].Text = !string.IsNullOrEmpty(domainServerTextBox.Text) ? domainServerTextBox.Text : serverIPAddressTextBox.Text;
                            row.Cells[0].Row.Cells[19].Text = this.serverPortNumeric.Value.ToString();
                            if (this.webServerRadioBtn.Checked)
                            {
                                row.Cells[0].Row.Cells[14].Text = ClientModeInfo.ClientModeIntToString(3);
                                if (this.chinaRadioButton.Checked)
                                {
                                    row.Cells[0].Row.Cells[16].Text = 0.ToString();
                                }
                                else
                                {
                                    row.Cells[0].Row.Cells[16].Text = 1.ToString();
                                }
                                row.Cells[0].Row.Cells[17].Text = this.userIDTxt.Text;
                            }
                            else
                            {
                                row.Cells[0].Row.Cells[14].Text = ClientModeInfo.ClientModeIntToString(1);
                            }
                        }
                        else
                        {
                            row.Cells[0].Row.Cells[15].Text = this.dhcpRadioBtn.Checked ? GobalData.allcatalog.GetString("DHCP") : GobalData.allcatalog.GetString("Static IP");
                            row.Cells[0].Row.Cells[14].Text = ClientModeInfo.ClientModeIntToString(0);
                        }

                        // Only the first checked row is updated.
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnApplyThisSelectCardsServerInfo >> ERROR>{0:s}", ex.Message);
            }

        }

        /// <summary>
        /// 设置IP按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSettingClick(object sender, EventArgs e)
        {
            try
            {
                // Counts checked rows: the total row count minus the unchecked rows.
                totalCount = this.tableBoard.TableModel.Rows.Count;

                foreach (XPTable.Models.Row row in this.tableBoard.TableModel.Rows)
                {
                    if(!row.Cells[0].Row.Cells[0].Checked)
                    {
                        this.totalCount--;
                    }
                }
                
                // Stops before any row is changed when nothing is checked.
                if (!(totalCount > 0))
                {
                    System.Windows.Forms.MessageBox.Show(GobalData.allcatalog.GetString("Please select an item!"));return;
                }

                if(isBatch)
                {
                    // The conflict check uses the first row's controller ID column (8), whether or
                    // not that row is checked.
                    string controllerId = this.tableBoard.TableModel.Rows[0].Cells[0].Row.Cells[8].Text;
                    LedshowYQ.Model.ScreenNode conflictSN;
                    // The typed address, which is the start address in batch mode, is checked
                    // against the known screen nodes. A conflict stops the send before any row is
                    // changed.
                    bool isNoConflict = GobalData.OnDetermineIPInfoNoConflict(controllerId, this.staticIPAddressTextBox.Text, GobalData.ScreenNodes, null, out conflictSN);
                    if(!isNoConflict)
                    {
                        System.Windows.Forms.MessageBox.Show(GobalData.allcatalog.GetString("A controller has been set for the IP address, please re-set!")); return;
                    }
                }
                 
                if (this.isBatch)
                {
                    // Batch mode writes generated addresses into every row, while single mode
                    // writes the form's values only into the first checked row.
                    // OnApplyAllCardsServerInfo then overwrites mode and server columns on all
                    // rows.
                    this.OnApplyIPBtnClick(sender, e);
                }
                else
                {
                    this.OnApplyThisCheckCardsServerInfo(sender, e);
                }
                this.OnApplyAllCardsServerInfo(sender, e);

                // Clears the ARP cache before sending.
                LedshowYQ.Utils.ClearARP.ArpDelete();

                // Disables the form before the send thread starts, so no settings can change
                // during the send. OnGroupSend1 enables it again when it finishes.
                this.OnResetButtonEnable(false);
                // 使用多线程
                Thread tst = new Thread(() => this.OnGroupSend1(this.tableBoard.TableModel));
                tst.Start();
                // Marks the main program as unsaved after a send is started.
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnSettingClick >> ERROR>{0:s}", ex.Message);
            }

        }

        /// <summary>
        /// 批量发送数据-------------------------单线程发送
        /// </summary>
        /// <param name="screenLists">tableModel</param>
        private void OnGroupSend(TableModel screenLists)
        {
            // Starts one thread per checked row, without the task factory, and pauses briefly
            // every few cards while starting them.
            try
            {
                // Counts checked cards from 1. The message's last field becomes true once this
                // count reaches totalCount, which marks the final card.
                int i = 1;
                foreach (Row row in screenLists.Rows)
                {
                    if(!row.Cells[0].Row.Cells[0].Checked)
                    {
                        continue;
                    }
                    string ip = row.Cells[0].Row.Cells[3].Text;
                    string barcode = row.Cells[0].Row.Cells[7].Text;
                    string controllerId = row.Cells[0].Row.Cells[8].Text;
                    // Mode text goes through ClientModeStringToIntSecond here, a different mapping
                    // from the ClientModeStringToInt used by OnCellClick.
                    int netModeValue = ClientModeInfo.ClientModeStringToIntSecond(GobalData.allcatalog.GetString(row.Cells[0].Row.Cells[14].Text));
                    int isDhcp = GobalData.allcatalog.GetString(row.Cells[0].Row.Cells[15].Text) == GobalData.allcatalog.GetString("DHCP") ? 0 : 1;
                    // Column 13 holds the hidden controller type value (screenType), not the port
                    // column at index 4.
                    int deviceType = Convert.ToInt32(row.Cells[0].Row.Cells[13].Text);
                    string maskAdd = row.Cells[0].Row.Cells[5].Text;  // 子网掩码
                    string gateway = row.Cells[0].Row.Cells[6].Text;   // 网关
                    string controllerName = row.Cells[0].Row.Cells[9].Text;  // 控制卡名称                               
                    string userId = row.Cells[0].Row.Cells[17].Text;  //用户ID  
                    
                    // Column 16 is parsed as a number. It is empty unless a cloud apply wrote 0 or
                    // 1, and empty is read as 0.
                    int ledServerFlag = string.IsNullOrEmpty(row.Cells[0].Row.Cells[16].Text) ? 0 : int.Parse(row.Cells[0].Row.Cells[16].Text);  // 控制系统标志
                    string ledServerIp = row.Cells[0].Row.Cells[18].Text;
                    // A missing server port defaults to 10000.
                    int ledServerPort = string.IsNullOrEmpty(row.Cells[0].Row.Cells[19].Text) ? 10000 : int.Parse(row.Cells[0].Row.Cells[19].Text);


                    // Each card gets its own helper and message object, so the threads share no
                    // send state. Only the notice callback, finishCount and the status label are
                    // shared.
                    LedshowYQ.Utils.GroupSetupUtils utils = new LedshowYQ.Utils.GroupSetupUtils();
                    utils.CommShowNoticeMessage += new Utils.GroupSetupUtils.CommShowNoticeMessageHandler(this.OnCommShowNoticeMessage);
                    LedshowYQ.BrireLix.ScreenSendInfo ysi = new LedshowYQ.BrireLix.ScreenSendInfo();
                    ysi.ThreadType = LedCommThreadType.GroupSetIP;
                    // Send message is a semicolon-separated record:
                    // barcode;controllerId;deviceType;2;isDhcp;ip;mask;gateway;name;netMode;serverFlag;serverIp;serverPort;
                    // ;userId;isLast. Field order is positional, so reordering or inserting a
                    // field shifts every later one.
                    ysi.SendMessage = barcode + ";" + controllerId + ";" + deviceType + ";2;" + isDhcp + ";" + ip + ";" + maskAdd + ";" + gateway + ";" + controllerName + ";" + netModeValue + ";" + ledServerFlag + ";" + ledServerIp + ";" + ledServerPort + "; ;" + userId + ";" + (i >= totalCount);
                    utils.ScreenSendInfo = ysi;
                    // The lambda captures this pass's utils, which is a new variable on each pass,
                    // so each thread sends its own card.
                    Thread tst = new Thread(() => this.OnSendTask(utils));
                    tst.Start();
                    i++;
                    // Example: i starts at 1 and goes up after each card, so i % 5 == 4 holds
                    // after the 3rd, 8th and 13th cards, and the 300 ms pause follows those.
                    if (i % 5 == 4)
                    {
                        Thread.Sleep(300);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnGroupSend >ERROR > {0:s}",ex.Message);
            }

        }

        /// <summary>
        /// 批量发送数据--------------多线程
        /// </summary>
        /// <param name="screenLists">tableModel</param>
        private void OnGroupSend1(TableModel screenLists)
        {
            try
            {
                // All per-card helpers, single or grouped, go into one factory, which is run by a
                // single Execute call. The wait and refresh follow that call.
                UIA.Utils.TaskFactory factory = new UIA.Utils.TaskFactory();
                // Counts checked cards from 1 across both branches, so only the last checked
                // card's message ends with True.
                int i = 1;
                // Below 5 cards, each card becomes its own task; otherwise cards are batched into
                // TaskGroups.
                if (totalCount < 5)
                {
                    foreach (Row row in screenLists.Rows)
                    {
                        if (!row.Cells[0].Row.Cells[0].Checked)
                        {
                            continue;
                        }

                        string ip = row.Cells[0].Row.Cells[3].Text;
                        string barcode = row.Cells[0].Row.Cells[7].Text;
                        string controllerId = row.Cells[0].Row.Cells[8].Text;
                        int netModeValue = ClientModeInfo.ClientModeStringToIntSecond(GobalData.allcatalog.GetString(row.Cells[0].Row.Cells[14].Text));
                        int isDhcp = GobalData.allcatalog.GetString(row.Cells[0].Row.Cells[15].Text) == GobalData.allcatalog.GetString("DHCP") ? 0 : 1;
                        int deviceType = Convert.ToInt32(row.Cells[0].Row.Cells[13].Text);
                        string maskAdd = row.Cells[0].Row.Cells[5].Text;  // 子网掩码
                        string gateway = row.Cells[0].Row.Cells[6].Text;   // 网关
                        string controllerName = row.Cells[0].Row.Cells[9].Text;  // 控制卡名称   
                        string userId = row.Cells[0].Row.Cells[17].Text;  //用户ID                        
                        int ledServerFlag = (netModeValue == 3 || netModeValue == 4) ? 1 : 0;  // 控制系统标志
                        string ledServerIp = row.Cells[0].Row.Cells[18].Text;
                        int ledServerPort = string.IsNullOrEmpty(row.Cells[0].Row.Cells[19].Text) ? 10000 : int.Parse(row.Cells[0].Row.Cells[19].Text);

                        LedshowYQ.Utils.GroupSetupUtils utils = new LedshowYQ.Utils.GroupSetupUtils();
                        utils.CommShowNoticeMessage += new Utils.GroupSetupUtils.CommShowNoticeMessageHandler(this.OnCommShowNoticeMessage);
                        LedshowYQ.BrireLix.ScreenSendInfo ysi = new LedshowYQ.BrireLix.ScreenSendInfo();
                        ysi.ThreadType = LedCommThreadType.GroupSetIP;
                        // Same positional record as the other send paths. The server flag here is
                        // derived from the mode (3 or 4 gives 1), not read from column 16.
                        ysi.SendMessage = barcode + ";" + controllerId + ";" + deviceType + ";2;" + isDhcp + ";" + ip + ";" + maskAdd + ";" + gateway + ";" + controllerName + ";" + netModeValue + ";" + ledServerFlag + ";" + ledServerIp + ";" + ledServerPort + "; ;" + userId + ";" + (i >= totalCount);
                        utils.ScreenSendInfo = ysi;

                        // In this branch each card's helper is added to the factory directly, with
                        // no grouping.
                        factory.Tasks.Add(utils);
                        i++;
                    }
                }
                else
                {
                    List<UIA.Utils.TaskGroup> factoryTask = new List<UIA.Utils.TaskGroup>();
                    UIA.Utils.TaskGroup task = new UIA.Utils.TaskGroup();
                    int checkedCount = 0;
                    // groupSize is the total row count divided by 5, including unchecked
                    // rows. A group is closed every groupSize checked rows, so the number of groups varies
                    // with how many rows are checked. This branch is reached only with 5 or more
                    // checked rows, which implies 5 or more rows, so groupSize is at least 1.
                    int groupSize = screenLists.Rows.Count / 5;
                    foreach (Row row in screenLists.Rows)
                    {
                        if (!row.Cells[0].Row.Cells[0].Checked)
                        {
                            continue;
                        }

                        string ip = row.Cells[0].Row.Cells[3].Text;
                        string barcode = row.Cells[0].Row.Cells[7].Text;
                        string controllerId = row.Cells[0].Row.Cells[8].Text;
                        int netModeValue = ClientModeInfo.ClientModeStringToIntSecond(GobalData.allcatalog.GetString(row.Cells[0].Row.Cells[14].Text));
                        int isDhcp = GobalData.allcatalog.GetString(row.Cells[0].Row.Cells[15].Text) == GobalData.allcatalog.GetString("DHCP") ? 0 : 1;
                        int deviceType = Convert.ToInt32(row.Cells[0].Row.Cells[13].Text);
                        string maskAdd = row.Cells[0].Row.Cells[5].Text;  // 子网掩码
                        string gateway = row.Cells[0].Row.Cells[6].Text;   // 网关
                        string controllerName = row.Cells[0].Row.Cells[9].Text;  // 控制卡名称          
                        string userId = row.Cells[0].Row.Cells[17].Text;  //用户ID         
                        int ledServerFlag = (netModeValue == 3 || netModeValue == 4) ? 1 : 0;  // 控制系统标志
                        string ledServerIp = row.Cells[0].Row.Cells[18].Text;
                        int ledServerPort = string.IsNullOrEmpty(row.Cells[0].Row.Cells[19].Text) ? 10000 : int.Parse(row.Cells[0].Row.Cells[19].Text);

                        LedshowYQ.Utils.GroupSetupUtils utils = new LedshowYQ.Utils.GroupSetupUtils();
                        utils.CommShowNoticeMessage += new Utils.GroupSetupUtils.CommShowNoticeMessageHandler(this.OnCommShowNoticeMessage);
                        LedshowYQ.BrireLix.ScreenSendInfo ysi = new LedshowYQ.BrireLix.ScreenSendInfo();
                        ysi.ThreadType = LedCommThreadType.GroupSetIP;
                        ysi.SendMessage = barcode + ";" + controllerId + ";" + deviceType + ";2;" + isDhcp + ";" + ip + ";" + maskAdd + ";" + gateway + ";" + controllerName + ";" + netModeValue + ";" + ledServerFlag + ";" + ledServerIp + ";" + ledServerPort + "; ;" + userId + ";" + (i >= totalCount);
                        utils.ScreenSendInfo = ysi;

                        task.Tasks.Add(utils);
                        checkedCount++;
                        // Example: 12 rows all checked give a groupSize of 2 and six groups of
                        // two. With 12 rows and 7 checked, the groups are 2, 2, 2 and a final
                        // group of 1.
                        if (checkedCount % groupSize == 0)
                        {
                            factoryTask.Add(task);
                            task = new UIA.Utils.TaskGroup();
                        }
                        i++;
                    }
                    // Flush a trailing partial group so the last checked rows are still sent.
                    if (checkedCount % groupSize != 0)
                    {
                        factoryTask.Add(task);
                    }

                    foreach (var item in factoryTask)
                    {
                        // Groups are added to the factory in the order they were built, which
                        // follows the table's row order.
                        factory.Tasks.Add(item);
                    }
                }

                factory.Execute();
                // Waits before re-reading the broadcast list so that cards have time to come back
                // on their new addresses.
                Thread.Sleep(3000);
                // Invoke blocks this send thread until the table has been reloaded on the UI
                // thread.
                this.Invoke((MethodInvoker)(() => this.OnRefreshClick(null, null)));
                // Enabling reloads the table once more inside OnResetButtonEnable, so a finished
                // send reloads it twice in total.
                this.OnResetButtonEnable(true);
                //更新主程序按钮状态
                GobalData.MainForm.OnResetButtonEnable(true, GobalData.MainForm.ScreenNode.Obj.potocol_version);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnGroupSend >ERROR > {0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 发送
        /// </summary>
        /// <param name="task"></param>
        private void OnSendTask(LedshowYQ.Utils.GroupSetupUtils task)
        {
            // New threads do not take the form thread's UI culture, so the language is set again
            // before the helper builds its messages.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
            bool result = task.Execute();
            // The Execute result is only logged. Completion is judged from the notice messages
            // that update finishCount.
            logger.Info(result);

            // finishCount is incremented in OnCommShowNoticeMessage. The buttons re-enable only
            // once every expected card has reported success or failure.
            this.OnResetButtonEnable(finishCount >= totalCount);
        }

        /// <summary>
        /// 后台设置选中卡的IP
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDoWorkAnimate(object sender, DoWorkEventArgs e)
        {
            try
            {               
                // Sets the language again on the worker thread, as OnSendTask does, so messages
                // from the helper are localized.
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                // Sends only when screensendinfo is marked Set_IP_INFO. Otherwise the worker
                // finishes at once and the completion handler just re-enables the form.
                if (screensendinfo.ThreadType == LedCommThreadType.Set_IP_INFO)
                {
                    int i = 1;  // 计数器
                    // 发送数据
                    foreach (Row row in this.tableBoard.TableModel.Rows)
                    {
                        // Unchecked rows are skipped, so the values written into them by the apply
                        // handlers are never sent.
                        if(!row.Cells[0].Row.Cells[0].Checked)
                        {
                            continue;
                        }
                        string ip = row.Cells[0].Row.Cells[3].Text;
                        string barcode = row.Cells[0].Row.Cells[7].Text;
                        string controllerId = row.Cells[0].Row.Cells[8].Text;
                        int netModeValue = ClientModeInfo.ClientModeStringToIntSecond(GobalData.allcatalog.GetString(row.Cells[0].Row.Cells[14].Text));
                        int isDhcp = GobalData.allcatalog.GetString(row.Cells[0].Row.Cells[15].Text) == GobalData.allcatalog.GetString("DHCP") ? 0 : 1;
                        int deviceType = Convert.ToInt32(row.Cells[0].Row.Cells[13].Text);
                        string maskAdd = row.Cells[0].Row.Cells[5].Text;  // 子网掩码
                        string gateway = row.Cells[0].Row.Cells[6].Text;   // 网关
                        string controllerName = row.Cells[0].Row.Cells[9].Text;  // 控制卡名称
                        string userId = row.Cells[0].Row.Cells[17].Text;  //用户ID      
                        int ledServerFlag = string.IsNullOrEmpty(row.Cells[0].Row.Cells[16].Text) ? 0 : int.Parse(row.Cells[0].Row.Cells[16].Text);  // 控制系统标志
                        string ledServerIp = row.Cells[0].Row.Cells[18].Text;
                        int ledServerPort = string.IsNullOrEmpty(row.Cells[0].Row.Cells[19].Text) ? 10000 : int.Parse(row.Cells[0].Row.Cells[19].Text);

                        // Calls the shared setupUtils directly, one card after another on the
                        // worker thread. Because the worker is busy, its notices go through
                        // ReportProgress.
                        this.setupUtils.OnGroupForceSetIPAddress(barcode, controllerId, deviceType, 2, isDhcp, ip, maskAdd, gateway, controllerName, netModeValue, ledServerFlag, ledServerIp, ledServerPort, "", userId, out DateTime DatetimeNowTime);
                        i++;
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure enables the form again at once. This also reloads the table and sleeps
                // 3 s, through OnResetButtonEnable.
                this.OnResetButtonEnable(true);
                logger.ErrorFormat("OnDoWorkAnimate >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 更新状态栏提示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnUpdatePropress(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                // Wrapped in a delegate so the label is changed only on the UI thread, through
                // BeginInvoke below.
                MethodInvoker method = () =>
                {
                    // 判断状态颜色，用为当IP冲突时提示颜色状态
                    if (e.UserState != null)
                    {
                        // The multiple-controllers notice turns the label red, and any other
                        // message turns it black. A null state leaves both colour and text as they
                        // were.
                        if (e.UserState.Equals(GobalData.allcatalog.GetString("There are multiple controllers in the LAN, please ensure that there is only one controller in the LAN!")))
                        {
                            this.toolStripStatusLabel.ForeColor = System.Drawing.Color.Red;
                        }
                        else
                        {
                            this.toolStripStatusLabel.ForeColor = System.Drawing.Color.Black;
                        }
                    }
                    this.toolStripStatusLabel.Text = (e.UserState != null) ? e.UserState.ToString() : this.toolStripStatusLabel.Text;
                };
                // Skips UI updates once the dialog has been cancelled.
                if (method.Target is GroupSetIPConfigForm && ((GroupSetIPConfigForm)method.Target).DialogResult == DialogResult.Cancel)
                {
                    return;
                }
                this.BeginInvoke(method);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnUpdatePropress >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 后台任务完成
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRunwWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Sleeps, reloads and enables on the UI thread. Each run freezes the form for the
                // 3 s here plus the 3 s inside OnResetButtonEnable.
                MethodInvoker method = () =>
                {
                    // Sleeps on the UI thread, since the delegate runs through BeginInvoke.
                    System.Threading.Thread.Sleep(3000);

                    // This reload happens only for the Set_IP_INFO worker. The enable call below
                    // reloads the table again in every case.
                    if (this.screensendinfo.ThreadType == LedCommThreadType.Set_IP_INFO)
                    {
                        this.OnRefreshClick(null, null);
                    }
                    this.OnResetButtonEnable(true);       // 设置按钮状态
                };
                if (method.Target is GroupSetIPConfigForm && ((GroupSetIPConfigForm)method.Target).DialogResult == DialogResult.Cancel)
                {
                    return;
                }
                this.BeginInvoke(method);
                // The queued callback runs twice, so the refresh and the 3 s wait happen two
                // times.
                this.BeginInvoke(method);
            }
            catch (Exception ex)
            {
                // A failure while queuing enables the form right away, so it is not left disabled.
                this.OnResetButtonEnable(true);
                logger.ErrorFormat("OnRunwWorkerCompleted >> ERROR>{0:s}", ex.Message);
            }
        }

        ///<summary>
        /// 接收 通讯线程任务的回调
        /// </summary>
        private void OnCommShowNoticeMessage(string csguid, string ip, string message, int processVal, object returnInfo)
        {
            try
            {
                // While the BackgroundWorker runs, messages are routed through ReportProgress so
                // that status updates reach the UI thread. Otherwise the label is written directly
                // from the calling thread.
                if (this.bgWorker.IsBusy)
                {
                    // processVal becomes the progress percentage, and the message becomes the
                    // UserState that OnUpdatePropress writes to the label.
                    this.bgWorker.ReportProgress(processVal, message);
                }
                else
                {
                    // Success and failure are recognised by matching localized message text. A
                    // change to those catalog strings stops finishCount from advancing.
                    if(message.Contains(GobalData.allcatalog.GetString(" successed!")))
                    {
                        // The 300 ms pause holds up the thread that raised the notice, not the UI
                        // thread, before the card is counted as finished.
                        Thread.Sleep(300);
                        this.finishCount++;
                    }
                    else if(message.Contains(GobalData.allcatalog.GetString(" failed!")))
                    {
                        Thread.Sleep(300);
                        this.finishCount++;
                    }
                    // csguid is logged as the card's identifier together with the message text,
                    // for both counted and uncounted notices.
                    logger.InfoFormat("OnCommShowNoticeMessage >> pid>{0:s} > resutl > {1:s}", csguid, message);
                    this.toolStripStatusLabel.Text = message;

                }
            }
            catch (Exception ex)
            {
                // Any error here enables the form again. That runs the 3 s sleep and the table
                // reload on the UI thread.
                this.OnResetButtonEnable(true);
                logger.ErrorFormat("OnCommShowNoticeMessage >> ERROR>{0:s}", ex.Message);
            }

        }
        #endregion

        #region =========================设置配置按钮状态===========================

        /// <summary>
        /// 设置软件按钮状态
        /// </summary>
        private void OnResetButtonEnable(bool enable)
        {
            // Safe to call from the send threads as well as from the UI. Worker callers are
            // redirected to the UI thread first.
            if (this.InvokeRequired)
            {
                // Marshals to the UI thread. Invoke blocks the worker until the update finishes.
                this.Invoke(new Action<bool>(OnResetButtonEnable), enable);
            }
            else
            {
                if (enable)
                {
                    // Enabling sleeps 3 s on the UI thread and refreshes the table before the
                    // buttons become usable again. Every enable call therefore freezes the form
                    // briefly.
                    System.Threading.Thread.Sleep(3000);
                    this.OnRefreshClick(null, null);
                }
                // Disabling the whole form also locks the table and every input, not just the two
                // buttons below.
                this.Enabled = enable;
                // The setting and refresh buttons follow the same state as the form, so both are
                // usable again only after the reload above has finished.
                this.settingBtn.Enabled = enable;
                this.refreshBtn.Enabled = enable;
            }
        }
        #endregion

    }


}
