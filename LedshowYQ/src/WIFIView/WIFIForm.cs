/*
 * Lets the user pick a controller found by network discovery, then send it WiFi station, hotspot
 * or server settings, scan for networks, or query its hotspot state. Config takes the discovery
 * dictionary, builds the controller rows and loads the last scan result. Choosing a row in
 * OnScreenListsSelectChange decodes its broadcast into tempScreenNode, the node every command acts
 * on. Button handlers check their input where needed, write settings onto tempScreenNode.Obj,
 * store a command type in the shared screensendinfo and start the single bgWorker, whose DoWork
 * passes the command to GroupSetupUtils according to that type. Progress notices travel from
 * GroupSetupUtils through OnCommShowNoticeMessage and ReportProgress to the status strip, and the
 * completion handler re-enables the buttons and applies scan or hotspot results; ScreenKey must be
 * set before Config, and a row selected before the connect, disconnect and hotspot handlers run.
 */
using LedshowYQ.GlobalView;
using LedshowYQ.Utils;
using LedshowYQ.Model;
using System;
using System.Collections.Concurrent;
using System.Text;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Alrerel.Utils;
using System.Data;
using System.Threading;
using System.Globalization;
using System.Linq;
using System.Net.NetworkInformation;
using System.Collections.Generic;
using Ledshow.CRC;
using LedshowYQ.BrireLix;
using Alrerel.Xml;
using Newtonsoft.Json;
using System.Reflection;
using LeshowSecondCommand;
using Ledshow.Controller;

namespace LedshowYQ.WIFIView
{
    /// <summary>
    /// 设置WIFI
    /// </summary>
    public partial class WIFIForm : Form
    {
        /// <summary>
        /// Every handler's catch block writes only the exception message here and does not rethrow,
        /// so this log is the only trace of a failed step.
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Holds the controls' original property values, so that each Localizer.Revert call in the
        /// constructor can restore the base texts before Localize runs again.
        /// </summary>
        GNU.Gettext.WinForms.ObjectPropertiesStore store = new GNU.Gettext.WinForms.ObjectPropertiesStore();

        /// <summary>
        /// Runs the controller commands on the worker thread; its CommShowNoticeMessage event is
        /// the source of the progress and result notices handled in OnCommShowNoticeMessage.
        /// </summary>
        GroupSetupUtils setupUtils;
        /// <summary>
        /// One worker serves every command, so only one command can run at a time;
        /// screensendinfo.ThreadType decides which command DoWork performs.
        /// </summary>
        BackgroundWorker bgWorker;
        /// <summary>
        /// Shared by the UI handlers and the worker: a handler sets ScreenInfo and ThreadType
        /// before RunWorkerAsync, OnDoWorkAnimate reads them, and the completion handler checks
        /// ThreadType again. It is passed by ref to GroupSetupUtils, so those calls may replace it.
        /// </summary>
        ScreenSendInfo screensendinfo;
        /// <summary>
        /// Keyed by controller sequence id; each value is a BroadCast or a BroadCast2 object.
        /// OnRefreshClick points this field at the main form's live list.
        /// </summary>
        private ConcurrentDictionary<string, object> broadCasts;
        private int selectRow;
        private int clientMode;
        private bool matchId;
        /// <summary>
        /// Read only by OnFormClosing: when true, closing the form warns once for each local
        /// adapter on a different third octet than the controller.
        /// </summary>
        private bool isSetting;
        /// <summary>
        /// Rows of (status icon, ScreenLists, IP text). The handlers read the ScreenLists back by
        /// position with drv[1], so the column order must stay as it is.
        /// </summary>
        DataTable dataTable;
        /// <summary>
        /// Rows of (signal icon, SSID). OnWifiSelectedChange reads the SSID by position with
        /// drv[1].
        /// </summary>
        DataTable wifiDataTable;
        /// <summary>
        /// True until OnInitalScreenList has filled dataTable once without error; after that,
        /// changes are merged only through OnRefreshClick.
        /// </summary>
        private bool firstIntial;
        /// <summary>
        /// ScreenLists of the row selected last. Its SeqID is used to restore the selection and as
        /// the key of ipAddressTextBox.
        /// </summary>
        ScreenLists selectScreen;
        /// <summary>
        /// Raw BroadCast or BroadCast2 object of the selected row, captured on every selection
        /// change.
        /// </summary>
        object selectBC;

        /// <summary>
        /// Sequence id of the controller whose row should be preselected, compared with the
        /// dictionary keys without regard to case. Backed by the key field.
        /// </summary>
        public string ScreenKey
        {
            get
            {
                return key;
            }
            set
            {
                key = value;
            }
        }

        /// <summary>
        /// Creates the two list tables, loads the status and signal icons from the application's
        /// image folder and wires the worker. Both lists stay empty until Config runs.
        /// </summary>
        public WIFIForm()
        {
            // Must run first so the controls exist before localization and before the fields below
            // are set.
            InitializeComponent();

            // Localizing first under English and then under the current language resets the
            // control texts to their base strings before the real translation is applied.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
            GNU.Gettext.WinForms.Localizer.Revert(this,store);
            GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);

            // The language code is turned into a culture name by swapping the underscore for a
            // hyphen, e.g. "zh_CN" becomes "zh-CN".
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
            GNU.Gettext.WinForms.Localizer.Revert(this,store);
            GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);

            // Default send info reused by the connect, disconnect and hotspot handlers; OnRefresh
            // replaces it with a new instance for every scan.
            screensendinfo = new ScreenSendInfo();

            setupUtils = new GroupSetupUtils();
            // Notices from the communication layer reach this form only through this subscription.
            setupUtils.CommShowNoticeMessage += new GroupSetupUtils.CommShowNoticeMessageHandler(OnCommShowNoticeMessage);

            firstIntial = true;
            // Image.FromFile throws when a file is missing, and the constructor has no catch, so a
            // missing icon stops the form from being created.
            onlineImg = Image.FromFile(GobalData.appPath + "/image/online.png");
            offlineImg = Image.FromFile(GobalData.appPath + "/image/offline.png");
            bindingImg = Image.FromFile(GobalData.appPath + "/image/binding.png");

            // The table name is also passed as DisplayMember in OnInitalScreenList.
            dataTable = new DataTable("Add Screen");
            dataTable.Columns.Add("Images", typeof(Image));
            // Stores the ScreenLists object itself, so each row keeps the broadcast captured when
            // the row was added.
            dataTable.Columns.Add("Barcode", typeof(ScreenLists));
            dataTable.Columns.Add("IP", typeof(string));

            // Which of these three icons a network gets is decided by its signal level in
            // OnLoadScreenTable.
            lowWifiImg = Image.FromFile(GobalData.appPath + "/image/wifi/wifi_high.png");
            mediumWifiImg = Image.FromFile(GobalData.appPath + "/image/wifi/wifi_medium.png");
            highWifiImg = Image.FromFile(GobalData.appPath + "/image/wifi/wifi_low.png");

            // The table name is also passed as DisplayMember in OnLoadScreenTable.
            wifiDataTable = new DataTable("WiFi List");
            wifiDataTable.Columns.Add("WIFI", typeof(Image));
            wifiDataTable.Columns.Add("Name", typeof(string));

            // Set after Localize, so these catalog strings override whatever the localizer put on
            // the two group boxes.
            serverConfigCheckGroupBox.Text = GobalData.allcatalog.GetString("Server mode");
            oneServerCheckGroupBox.Text = GobalData.allcatalog.GetString("iLEDCloud");
            #region BackgroundWorker事件
            bgWorker = new BackgroundWorker();
            // ReportProgress throws unless this is true, and both OnDoWorkAnimate and
            // OnCommShowNoticeMessage call it.
            bgWorker.WorkerReportsProgress = true;
            // A running command cannot be stopped from the form; the buttons stay disabled until
            // the completion handler runs.
            bgWorker.WorkerSupportsCancellation = false;

            // Removing each handler before adding it keeps a single subscription even if this
            // block runs again.
            bgWorker.DoWork -= new DoWorkEventHandler(OnDoWorkAnimate);
            bgWorker.DoWork += new DoWorkEventHandler(OnDoWorkAnimate);
            bgWorker.ProgressChanged -= new ProgressChangedEventHandler(OnUpdatePropress);
            bgWorker.ProgressChanged += new ProgressChangedEventHandler(OnUpdatePropress);
            bgWorker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(OnRunwWorkerCompleted);
            bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnRunwWorkerCompleted);
            #endregion
        }

        /// <summary>
        /// 配置基础参数
        /// </summary>
        /// <param name="broadCasts"></param>
        /// <param name="clientMode"></param>
        public void Config(ConcurrentDictionary<string, object> broadCasts, int clientMode, bool matchId)
        {
            // Assigned first, because OnInitalScreenList enumerates this dictionary to build the
            // rows.
            this.broadCasts = broadCasts;
            // When the controller list cannot be built, every WiFi action is disabled so no
            // command targets a missing screen.
            if (OnInitalScreenList())
            {
            }
            else
            {
                wifiMultiColumnComboBox.Enabled = false;
                groupBox1.Enabled = false;
                connectBtn.Enabled = false;
                disConnectBtn.Enabled = false;
                refreshBtn.Enabled = false;
            }
            // clientMode and matchId are only stored here.
            this.clientMode = clientMode;
            this.matchId = matchId;
            // Checking the DHCP button raises OnIPModeCheckedChange, which disables the static
            // address group.
            dhcpRadioBtn.Checked = true;
            // Runs after the list is built, so an empty or failed scan disables the SSID,
            // password, connect and disconnect controls even when controllers were found.
            OnLoadScreenTable(GobalData.WifiHosts);

            // Hotspot setup is disabled for these three device types.
            if (GobalData.MainForm.ScreenNode.Obj.device_type == 1112 ||
                GobalData.MainForm.ScreenNode.Obj.device_type == 1368 || GobalData.MainForm.ScreenNode.Obj.device_type == 1624)
            {
                // This decision runs after OnLoadScreenTable and so overrides the setAPBtn state
                // that method's OnResetControllerEnable call left.
                setAPBtn.Enabled = false;
            }
            else
            {
                setAPBtn.Enabled = true;
            }

            // Both hotspot address boxes are keyed to the controller selected in the main form's
            // tree, not to the row selected in this form.
            apIPAddressTextBox.SelectScreenNodeKey = GobalData.MainForm.ScreenNode.Obj.seq_id;
            apSubnetMaskTextBox.SelectScreenNodeKey = GobalData.MainForm.ScreenNode.Obj.seq_id;

            // The main form controller's IP is split into octets; an empty IP leaves null and the
            // fixed default below is used.
            string[] ipvalues = string.IsNullOrEmpty(GobalData.MainForm.ScreenNode.Obj.ip) ? null : GobalData.MainForm.ScreenNode.Obj.ip.Split('.');
            if (ipvalues != null)
            {
                int thirdipvalue = int.Parse(ipvalues[2]);
                ipAddressTextBox.Text = ipvalues[0] + "." + ipvalues[1] + "." + (thirdipvalue + 1) + "." + ipvalues[3];
            }
            else
            {
                // Fallback used when the main form's controller has no IP.
                ipAddressTextBox.Text = "192.168.4.68";
            }
            // The hotspot address and mask fall back to fixed values when the controller has none
            // stored.
            apIPAddressTextBox.Text = string.IsNullOrEmpty(GobalData.MainForm.ScreenNode.Obj.ap_wifi_ip) ? "192.168.42.123" : GobalData.MainForm.ScreenNode.Obj.ap_wifi_ip;
            apSubnetMaskTextBox.Text = string.IsNullOrEmpty(GobalData.MainForm.ScreenNode.Obj.ap_wifi_mask) ? "255.255.255.0" : GobalData.MainForm.ScreenNode.Obj.ap_wifi_mask;
            // DHCP for the hotspot is ticked by default, and OnSetAPWiFi passes this state to the
            // worker.
            apEnableDHCPCheckBox.Checked = true;
            // Same enabling logic as OnAPStatusChange. The designer leaves the switch unchecked,
            // so unless it was toggled before Config this takes the disabled branch.
            if (switchButtonBox.Checked)
            {
                appSsidText.Enabled = true;
                apSsidPwdText.Enabled = true;
                apPwdCheckBox.Enabled = true;
                apIPAddressTextBox.Enabled = true;
                apSubnetMaskTextBox.Enabled = true;
                apEnableDHCPCheckBox.Enabled = true;
                apStatusLabel.Text = GobalData.allcatalog.GetString("Open");
            }
            else
            {
                appSsidText.Enabled = false;
                apSsidPwdText.Enabled = false;
                apPwdCheckBox.Enabled = false;
                apIPAddressTextBox.Enabled = false;
                apSubnetMaskTextBox.Enabled = false;
                apEnableDHCPCheckBox.Enabled = false;
                apStatusLabel.Text = GobalData.allcatalog.GetString("Close");
            }
        }

        #region 启动搜索网卡
        /// <summary>
        /// 界面启动开始搜索
        /// </summary>
        /// <returns></returns>
        private bool OnInitalScreenList()
        {
            // Builds one row per broadcast: links it to the project ScreenNode with the same
            // seq_id, derives its IP text and picks the binding or online icon, then binds the
            // combo and enables the action controls only when rows exist. An exception logs and
            // returns false, and Config then disables the controls.
            try
            {
                // The list is built only once per form instance; later calls return true without
                // touching the rows, and OnRefreshClick is used to merge changes.
                if (!firstIntial)
                {
                    return true;
                }
                // index counts rows in the order they are added; selectIndex stays 0 when no row
                // matches.
                int selectIndex = 0;
                int index = 0;
                
                foreach (KeyValuePair<string, object> bc in broadCasts)
                {
                    ScreenLists screenList = new ScreenLists();
                    screenList.SearchObject = bc.Value;
                    screenList.SeqID = bc.Key;

                    // Only the children of the first top-level node are searched, each cast to
                    // GroupNode; a child of another type throws and the catch returns false.
                    for (int i = 0; i < GobalData.ScreenNodes[0].Children.Count; i++)
                    {
                        GroupNode groupNode = (GroupNode)GobalData.ScreenNodes[0].Children[i];
                        foreach (var item in groupNode.Children)
                        {
                            if (item is ScreenNode)
                            {
                                ScreenNode screenNode = (ScreenNode)item;          
                                // There is no break, so if several project nodes share this seq_id
                                // the last one found is the one linked.
                                if (screenNode.Obj.seq_id.Equals(bc.Key, StringComparison.CurrentCultureIgnoreCase))
                                {
                                    screenList.ScreenObj = screenNode;
                                }
                            }
                        }
                    }
                    string ip = "";
                    if (bc.Value is BroadCast)
                    {
                        BroadCast broadCast1 = (BroadCast)bc.Value;
                        ip = broadCast1.IP[0] + "." + broadCast1.IP[1] + "." + broadCast1.IP[2] + "." + broadCast1.IP[3];
                    }
                    else if (bc.Value is BroadCast2)
                    {
                        BroadCast2 broadCast2 = (BroadCast2)bc.Value;
                        // BroadCast2 carries its fields as UTF-16 byte buffers; the text before
                        // the first NUL is kept and the leftover filler sequences are stripped.
                        ip = System.Text.Encoding.Unicode.GetString(broadCast2.ip);
                        ip = ip.Split('\0')[0];
                        ip = ip.Replace("&#x0;", "");
                        ip = ip.Replace("쳌", "");
                    }

                    // Both this check and the ScreenKey check below can set selectIndex; within
                    // one pass the last matching row wins.
                    if (selectScreen != null && !string.IsNullOrEmpty(selectScreen.SeqID) && selectScreen.SeqID.Equals(bc.Key, StringComparison.CurrentCultureIgnoreCase))
                    {
                        selectIndex = index;
                    }
                    // ScreenKey must be set before Config is called, because Equals is invoked on
                    // it for every broadcast entry.
                    if (ScreenKey.Equals(bc.Key, StringComparison.CurrentCultureIgnoreCase))
                    {
                        selectIndex = index;
                    }
                    // A row linked to a project node shows the binding icon, an unlinked one the
                    // online icon.
                    dataTable.Rows.Add(screenList.ScreenObj != null ? bindingImg : onlineImg, screenList, ip);
                    index++;
                }
                multiColumnComboBox.DataSource = dataTable;
                multiColumnComboBox.DisplayMember = "Add Screen";
                // The ScreenLists column is the value member, but the handlers read that object
                // through drv[1] rather than through SelectedValue.
                multiColumnComboBox.ValueMember = "Barcode";
                if (dataTable.Rows.Count > 0)
                {
                    wifiMultiColumnComboBox.Enabled = true;
                    groupBox1.Enabled = true;
                    connectBtn.Enabled = true;
                    disConnectBtn.Enabled = true;
                    refreshBtn.Enabled = true;
                }
                else
                {
                    wifiMultiColumnComboBox.Enabled = false;
                    groupBox1.Enabled = false;
                    connectBtn.Enabled = false;
                    disConnectBtn.Enabled = false;
                    refreshBtn.Enabled = false;
                }
                // The selection index is applied only when a screen was already chosen; on the
                // very first load selectScreen is null, so the combo keeps its default selection.
                if (selectScreen != null)
                {
                    multiColumnComboBox.SelectedIndex = selectIndex;
                }

                // Cleared only on success, so a build that threw is attempted again on the next
                // call.
                firstIntial = false;
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnInitalScreenList >> ERROR>{0:s}", ex.Message);
                return false;
            }
        }
        #endregion

        #region 刷新网卡
        /// <summary>
        /// 刷新网卡
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRefreshClick(object sender, EventArgs e)
        {
            // Merges the main form's current broadcast list into dataTable without rebuilding it:
            // a first pass appends rows for controllers not yet listed, a second pass removes rows
            // whose controller is gone. Rows that stay keep their original ScreenLists, so their
            // broadcast data is not refreshed.
            try
            {
                // The shared broadcast list is locked for the whole merge so the discovery side
                // cannot change it while rows are added and removed.
                lock (GobalData.MainForm.BroadCastList)
                {
                    // From here on the broadcasts field refers to the shared dictionary itself,
                    // not to a copy.
                    broadCasts = GobalData.MainForm.BroadCastList;
                    foreach (KeyValuePair<string, object> bc in broadCasts)
                    {
                        bool isMatch = false;
                        ScreenLists screenList = new ScreenLists();
                        screenList.SearchObject = bc.Value;

                        string curId = "";
                        string ip = "";
                        if (bc.Value is BroadCast)
                        {
                            BroadCast broadCast1 = (BroadCast)bc.Value;
                            // First-generation barcodes are decoded with the system default code
                            // page and have their NULs removed; second-generation ones are decoded
                            // as UTF-16 and cut at the first NUL.
                            curId = System.Text.Encoding.Default.GetString(broadCast1.BarcodeID);
                            curId = curId.Replace("\0", "").Replace("&#x0;","");
                            ip = broadCast1.IP[0] + "." + broadCast1.IP[1] + "." + broadCast1.IP[2] + "." + broadCast1.IP[3];
                        }
                        else if (bc.Value is BroadCast2)
                        {
                            BroadCast2 broadCast2 = (BroadCast2)bc.Value;
                            curId = System.Text.Encoding.Unicode.GetString(broadCast2.barcode);
                            curId = curId.Split('\0')[0].Replace("\0", "").Replace("&#x0;", "").Replace("쳌", "");
                            ip = System.Text.Encoding.Unicode.GetString(broadCast2.ip);
                            ip = ip.Split('\0')[0];
                            ip = ip.Replace("&#x0;", "");
                            ip = ip.Replace("쳌", "");
                        }
                        // SeqID is the dictionary key, which may differ from the decoded barcode
                        // in curId.
                        screenList.SeqID = bc.Key;
                        // Combo items are DataRowViews over dataTable rows, so their order is the
                        // table's row order.
                        for (int i = 0; i < multiColumnComboBox.Items.Count; i++)
                        {
                            DataRowView drv = (DataRowView)(multiColumnComboBox.Items[i]);
                            ScreenLists listedScreen = (ScreenLists)drv[1];
                            string idd = listedScreen.SeqID;
                            // A broadcast counts as already listed when either its dictionary key
                            // or its decoded barcode matches the row's SeqID, so a controller seen
                            // under a new key is not added twice.
                            if (idd.Equals(bc.Key, StringComparison.CurrentCultureIgnoreCase) ||
                                (!String.IsNullOrEmpty(curId) && idd.Equals(curId, StringComparison.CurrentCultureIgnoreCase)))
                            {
                                isMatch = true;
                                break;
                            }
                        }
                        if (isMatch)
                        {
                            continue;
                        }

                        for (int i = 0; i < GobalData.ScreenNodes[0].Children.Count; i++)
                        {
                            GroupNode groupNode = (GroupNode)GobalData.ScreenNodes[0].Children[i];
                            foreach (var item in groupNode.Children)
                            {
                                if (item is ScreenNode)
                                {
                                    ScreenNode screenNode = (ScreenNode)item;
                                    if (screenNode.Obj.seq_id.Equals(bc.Key, StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        screenList.ScreenObj = screenNode;
                                    }
                                }
                            }
                        }
                        dataTable.Rows.Add(screenList.ScreenObj != null ? bindingImg : onlineImg, screenList, ip);
                        // Re-enabled each time a row is added, so any new controller makes
                        // refreshing possible again.
                        refreshBtn.Enabled = true;
                    }
                    // With no controllers left the action buttons are disabled; refreshBtn is
                    // re-enabled per added row in the loop above.
                    if (broadCasts == null || broadCasts.Count <= 0)
                    {
                        refreshBtn.Enabled = false;
                        connectBtn.Enabled = false;
                        disConnectBtn.Enabled = false;
                    }
                    // Second pass: rows whose controller no longer appears in the broadcast list
                    // are collected for removal.
                    List<int> removeIdx = new List<int>();
                    // Second pass over the rows as they stand after the additions above, newly
                    // added rows included.
                    for (int i = 0; i < multiColumnComboBox.Items.Count; i++)
                    {
                        bool isExist = true;
                        DataRowView drv = (DataRowView)(multiColumnComboBox.Items[i]);
                        ScreenLists listedScreen = (ScreenLists)drv[1];
                        // The barcode is taken from the broadcast stored on the row, so a
                        // controller that reappears under a new key but with the same barcode
                        // keeps its row.
                        string barcode = "";
                        if (listedScreen.SearchObject is BroadCast)
                        {
                            BroadCast broadCast1 = (BroadCast)listedScreen.SearchObject;
                            barcode = System.Text.Encoding.Default.GetString(broadCast1.BarcodeID);
                            barcode = barcode.Replace("\0", "").Replace("&#x0;", "");
                        }
                        else if (listedScreen.SearchObject is BroadCast2)
                        {
                            BroadCast2 broadCast2 = (BroadCast2)listedScreen.SearchObject;
                            barcode = System.Text.Encoding.Unicode.GetString(broadCast2.barcode);
                            barcode = barcode.Split('\0')[0].Replace("\0", "").Replace("&#x0;", "").Replace("쳌", "");
                        }
                        foreach (KeyValuePair<string, object> bc in broadCasts)
                        {
                            string curId = "";
                            if (bc.Value is BroadCast)
                            {
                                BroadCast broadCast1 = (BroadCast)bc.Value;
                                curId = System.Text.Encoding.Default.GetString(broadCast1.BarcodeID);
                                curId = curId.Replace("\0", "").Replace("&#x0;", "");
                            }
                            else if (bc.Value is BroadCast2)
                            {
                                BroadCast2 broadCast2 = (BroadCast2)bc.Value;
                                curId = System.Text.Encoding.Unicode.GetString(broadCast2.barcode);
                                curId = curId.Split('\0')[0].Replace("\0", "").Replace("&#x0;", "").Replace("쳌", "");
                            }
                            // A row survives if its SeqID matches a key or its barcode matches a
                            // current barcode; isExist is inverted here, meaning "should be
                            // removed" when it stays true.
                            if (listedScreen.SeqID.Equals(bc.Key, StringComparison.CurrentCultureIgnoreCase) ||
               (!String.IsNullOrEmpty(curId) && barcode.Equals(curId, StringComparison.CurrentCultureIgnoreCase)))
                            {
                                isExist = false;
                                break;
                            }
                        }
                        if (isExist)
                        {
                            removeIdx.Add(i);
                        }
                    }
                    // Indexes are removed from highest to lowest so earlier removals do not shift
                    // the positions still to be removed; combo items and table rows are assumed to
                    // share the same order.
                    for (int i = removeIdx.Count - 1; i >= 0; i--)
                    {
                        // Indexes beyond the current row count are skipped.
                        if (dataTable.Rows.Count > removeIdx[i])
                        {
                            dataTable.Rows.RemoveAt(removeIdx[i]);
                        }
                    }
                    // Rebinding after the removals makes the combo show the updated table.
                    multiColumnComboBox.DataSource = dataTable;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnRefreshClick >> ERROR>{0:s}", ex.Message);
            }
        }
        #endregion

        #region 屏列表下拉选择
        /// <summary>
        /// 屏列表下拉选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnScreenListsSelectChange(object sender, EventArgs e)
        {
            // Decodes the selected row's broadcast into a ScreenType, wraps it in tempScreenNode
            // or reuses the linked project node, and fills the address fields and window title.
            // OnRefresh calls this with null arguments to build tempScreenNode; with no selected
            // item drv is null, indexing it throws and the error is only logged.
            try
            {
                DataRowView drv = (DataRowView)multiColumnComboBox.SelectedItem;

                ScreenLists screenList = (ScreenLists)drv[1];
                // The selection is recorded before the IsDefualt check, so default rows become
                // selectScreen too even though the fields are left alone.
                selectScreen = screenList;
                // If the broadcast is of neither known type, temp keeps its default values apart
                // from the fields copied below.
                ScreenType temp = new ScreenType();
                selectBC = screenList.SearchObject;
                // Default entries carry no broadcast data, so the form is left unchanged for them.
                if (!screenList.IsDefualt)
                {
                    string barcode = "";
                    string id = "";
                    string clientModeStr = "";
                    string ipMode = "";
                    string ip = "";
                    string gateway = "";
                    string submark = "";
                    string mac = "";
                    string pid = "";
                    string net = "";
                    string netip = "";
                    string place = "";
                    int width = 0;
                    int height = 0;
                    int netDeviceFlag = 0;
                    int deviceType = 0;
                    string apip = "";
                    string wifip = "";
                    if (screenList.SearchObject is BroadCast)
                    {
                        BroadCast broadCast1 = (BroadCast)screenList.SearchObject;
                        barcode = System.Text.Encoding.Default.GetString(broadCast1.BarcodeID);
                        barcode = barcode.Replace("\0", "");
                        barcode = barcode.Replace("&#x0;", "");
                        clientModeStr = ClientModeInfo.ClientModeIntToString(broadCast1.ClientMode);
                        // IPMode 0 maps to the DHCP label; any other value to Static IP.
                        ipMode = broadCast1.IPMode == 0 ? GobalData.allcatalog.GetString("DHCP") : GobalData.allcatalog.GetString("Static IP");
                        ip = broadCast1.IP[0] + "." + broadCast1.IP[1] + "." + broadCast1.IP[2] + "." + broadCast1.IP[3];
                        gateway = broadCast1.EthGateway[0] + "." + broadCast1.EthGateway[1] + "." + broadCast1.EthGateway[2] + "." + broadCast1.EthGateway[3];
                        submark = broadCast1.EthSubNetmask[0] + "." + broadCast1.EthSubNetmask[1] + "." + broadCast1.EthSubNetmask[2] + "." + broadCast1.EthSubNetmask[3];
                        // MAC bytes are joined in decimal, not hex: bytes 0, 26, 43, 60, 77, 94
                        // give "0:26:43:60:77:94".
                        mac = broadCast1.Mac[0] + ":" + broadCast1.Mac[1] + ":" + broadCast1.Mac[2] + ":" + broadCast1.Mac[3] + ":" + broadCast1.Mac[4] + ":" + broadCast1.Mac[5];
                        // The PID bytes become a hex string, which is later stored as seq_id.
                        pid = UtiltsHelper.ToHexString(broadCast1.PID);

                        net = System.Text.Encoding.Default.GetString(broadCast1.NetWork);
                        net = net.Replace("\0", "");
                        net = net.Replace("&#x0;", "");
                        netip = System.Text.Encoding.Default.GetString(broadCast1.NetWorkIP);
                        // The controller name is decoded as UTF-8, while the barcode and network
                        // name use the system default code page.
                        place = System.Text.Encoding.UTF8.GetString(broadCast1.ControllerName);
                        place = place.Replace("\0", "");
                        place = place.Replace("&#x0;", "");
                        width = broadCast1.ScreenWidth;
                        height = broadCast1.ScreenHeight;
                        netDeviceFlag = broadCast1.NetDeviceFlag;
                        deviceType = broadCast1.ControllerType;
                        // A first byte of 0 counts as no hotspot address, so 0.x.x.x becomes an
                        // empty string.
                        apip = broadCast1.ApIPAddress[0] == 0 ? "" : broadCast1.ApIPAddress[0] + "." + broadCast1.ApIPAddress[1] + "." + broadCast1.ApIPAddress[2] + "." + broadCast1.ApIPAddress[3];
                        // A device flagged 5 that reports no hotspot address is shown with a fixed
                        // fallback hotspot address.
                        if (netDeviceFlag == 5 && string.IsNullOrEmpty(apip))
                        {
                            apip = "192.168.22.1";
                        }
                        // Same rule for the controller's WiFi address: a first byte of 0 leaves
                        // wifip empty.
                        wifip = broadCast1.EthIPAddress[0] == 0 ? "" : broadCast1.EthIPAddress[0] + "." + broadCast1.EthIPAddress[1] + "." + broadCast1.EthIPAddress[2] + "." + broadCast1.EthIPAddress[3];
                        // First-generation broadcasts map to protocol version 1 and show the
                        // iLEDCloud group; second-generation ones use version 2 and show the
                        // server-mode group.
                        temp = new ScreenType()
                        {
                            potocol_version = 1
                        };
                        serverConfigCheckGroupBox.Visible = false;
                        oneServerCheckGroupBox.Visible = true;
                    }
                    else if (screenList.SearchObject is BroadCast2)
                    {
                        BroadCast2 broadCast2 = (BroadCast2)screenList.SearchObject;

                        // For second-generation broadcasts, is_dhcp 0 maps to the DHCP label.
                        ipMode = broadCast2.is_dhcp == 0 ? GobalData.allcatalog.GetString("DHCP") : GobalData.allcatalog.GetString("Static IP");
                        ip = System.Text.Encoding.Unicode.GetString(broadCast2.ip);
                        ip = ip.Split('\0')[0];
                        ip = ip.Replace("&#x0;", "");
                        ip = ip.Replace("쳌", "");
                        gateway = System.Text.Encoding.Unicode.GetString(broadCast2.wifi_gateway);
                        gateway = gateway.Split('\0')[0];
                        gateway = gateway.Replace("&#x0;", "");
                        gateway = gateway.Replace("쳌", "");
                        submark = System.Text.Encoding.Unicode.GetString(broadCast2.wifi_sub_mark);
                        submark = submark.Split('\0')[0];
                        submark = submark.Replace("&#x0;", "");
                        submark = submark.Replace("쳌", "");
                        mac = System.Text.Encoding.Unicode.GetString(broadCast2.mac);
                        mac = mac.Split('\0')[0];
                        mac = mac.Replace("&#x0;", "");
                        mac = mac.Replace("쳌", "");
                        pid = System.Text.Encoding.Unicode.GetString(broadCast2.pid);
                        pid = pid.Split('\0')[0].Replace("\0","").Replace("&#x0;","").Replace("쳌","");
                        barcode = System.Text.Encoding.Unicode.GetString(broadCast2.barcode);
                        barcode = barcode.Split('\0')[0].Replace("\0", "").Replace("&#x0;", "").Replace("쳌", "");
                        place = System.Text.Encoding.Unicode.GetString(broadCast2.controller_name);
                        // The controller name additionally loses any Unicode replacement
                        // characters left by the UTF-16 decoding.
                        place = place.Split('\0')[0].Replace("\0", "").Replace("&#x0;", "").Replace("쳌", "").Replace("�", "");
                        // A barcode of 15 characters or fewer is treated as absent, and the title
                        // then shows the pid instead.
                        if (!(barcode.Length > 15))
                        {
                            // Example: a 15-character barcode becomes empty here and the title
                            // shows the pid; a 16-character one is kept.
                            barcode = "";
                        }
                        net = System.Text.Encoding.Unicode.GetString(broadCast2.local_net);
                        net = net.Split('\0')[0].Replace("\0", "");
                        net = net.Replace("&#x0;", "");
                        netip = System.Text.Encoding.Unicode.GetString(broadCast2.local_ip);
                        netip = netip.Split('\0')[0];
                        // The local IP buffer can carry extra text after a separator character;
                        // only the part before it is kept.
                        netip = netip.Split('\0')[0].Split('भ')[0];
                        netip = netip.Replace("&#x0;", "");
                        netip = netip.Replace("쳌", "");
                        netip = netip.TrimStart();
                        netip = netip.Trim();
                        width = broadCast2.screen_w;
                        height = broadCast2.screen_h;
                        deviceType = broadCast2.screen_type;
                        apip = System.Text.Encoding.Unicode.GetString(broadCast2.ap_wifi_ip);
                        apip = apip.Split('\0')[0];
                        apip = apip.Replace("&#x0;", "");
                        apip = apip.Replace("쳌", "");
                        wifip = System.Text.Encoding.Unicode.GetString(broadCast2.wifi_ip);
                        wifip = wifip.Split('\0')[0];
                        wifip = wifip.Replace("&#x0;", "");
                        wifip = wifip.Replace("쳌", "");
                        temp = new ScreenType()
                        {
                            potocol_version = (int)Protocol_G2.Protocol_Second
                        };
                        serverConfigCheckGroupBox.Visible = true;
                        oneServerCheckGroupBox.Visible = false;
                    }

                    // The reported device type is also the key of the device-list lookup below.
                    temp.device_type = deviceType;
                    // the login of a controller found by the search, as UtiltsHelper.CmdScreenNode gives it
                    temp.user = GobalData.LoginUser;
                    temp.pwd = GobalData.LoginPwd;
                    temp.barcode = barcode;
                    // seq_id holds the pid text; OnOpenWifi passes it to the IP conflict check and
                    // OnEnableServer passes it to enable_screen_server.
                    temp.seq_id = pid;
                    temp.ip = ip;
                    temp.ap_wifi_ip = apip;
                    temp.wifi_ip = wifip;
                    temp.wifi_gateway = gateway;
                    temp.wifi_submark = submark;
                    temp.place = place;
                    temp.mac = mac;
                    ScreenNode tempScreen = new ScreenNode();
                    // This temporary node lives only in the form; nothing here adds it to the
                    // project tree.
                    tempScreen.Obj = temp;
                    // A screen already bound in the project tree is reused so edits land on it;
                    // otherwise a temporary node built from the broadcast is used.
                    tempScreenNode = (screenList.ScreenObj == null) ? tempScreen : screenList.ScreenObj;

                    int protocolIndex = -1;
                    int deviceIndex = -1;
                    // The device entry for the reported type is looked up in the device list; a
                    // type not found there makes the SelectSingleNode call throw and the handler
                    // only logs it.
                    System.Xml.XmlElement xmlE = DeviceListXmlTools.Get_device_list_device_from_device_type(GobalData.DeviceListXml, deviceType, ref protocolIndex, ref deviceIndex);
                    string deviceName = xmlE.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_device_name).InnerText;
                    string barcodeDeviceType = xmlE.SelectSingleNode(ProgramInfoXmlString.BarcodeDeviceType).InnerText;
                    
                    #region 更新界面
                    // Shows the controller's current WiFi address, which is empty when the
                    // broadcast reported none.
                    ipAddressTextBox.Text = wifip;
                    // Keys the address box to the selected row's sequence id rather than to the
                    // main form's controller.
                    ipAddressTextBox.SelectScreenNodeKey = selectScreen.SeqID;
                    // DHCP is detected by comparing against the translated label built above, so
                    // both must use the same catalog string.
                    if (ipMode == GobalData.allcatalog.GetString("DHCP"))
                    {
                        dhcpRadioBtn.Checked = true;
                    }
                    else
                    {
                        staticIPRadioBtn.Checked = true;
                    }

                    gatewayAddressTextBox.Text = gateway;
                    subMaskAddressTextBox.Text = submark;
                    // The title shows the barcode when present and the pid otherwise, e.g. "WIFI
                    // configuration   (<pid> / <name>)" for a barcode of 15 characters or fewer.
                    this.Text = GobalData.allcatalog.GetString("WIFI configuration") +  "   (" + (String.IsNullOrEmpty(barcode) ? pid : barcode) + " / " + place + ")";
                    #endregion
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnScreenListsSelectChange >> ERROR>{0:s}", ex.Message);
            }
        }
        #endregion

        #region 同步WiFi
        /// <summary>
        /// 同步WiFi列表
        /// </summary>
        /// <param name="ris"></param>
        private bool OnLoadScreenTable(IList<WifiHost> ris)
        {
            // Rebuilds the WiFi list from a scan result and returns true when at least one network
            // was listed. On empty input or any error the connect controls are disabled and false
            // is returned.
            try
            {
                // Old scan results are cleared first so an empty or failed scan leaves no stale
                // networks listed.
                if (wifiDataTable.Rows != null && wifiDataTable.Rows.Count > 0)
                {
                    wifiDataTable.Rows.Clear();
                }

                // No networks means the connect controls are disabled and false is returned.
                if (ris == null || ris.Count <= 0)
                {
                    OnResetControllerEnable(false);
                    return false;
                }

                int scanCount = ris.Count;

                for (int i = 0; i < scanCount; i++)
                {
                    WifiHost wifiHost = ris[i];
                    // SSID bytes are decoded as UTF-8 and their NUL padding removed.
                    string ssid = System.Text.Encoding.UTF8.GetString(wifiHost.Ssid);
                    ssid = ssid.Replace("\0", "");
                    ssid = ssid.Replace("&#x0;", "");
                    // Signal level is read as a 32-bit integer and its magnitude used: up to 60
                    // shows the strong icon, above 80 the weak one, anything between the medium
                    // icon. The field names of the three images are swapped relative to their
                    // files, so the result matches the files.
                    int value = BitConverter.ToInt32(wifiHost.SignalLevel, 0);
                    // Worked values: a level of -55 gives 55 and the strong icon, -70 gives 70 and
                    // the medium icon, -85 gives 85 and the weak icon.
                    value = Math.Abs(value);
                    wifiDataTable.Rows.Add(value <= 60 ? highWifiImg : value > 80 ? lowWifiImg : mediumWifiImg, ssid);
                }
                // The combo is rebound only after every row has been added.
                wifiMultiColumnComboBox.DataSource = wifiDataTable;
                wifiMultiColumnComboBox.DisplayMember = "WiFi List";
                wifiMultiColumnComboBox.ValueMember = "Name";

                // The connect controls are enabled only when networks were listed.
                OnResetControllerEnable(true);
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnLoadScreenTable >> ERROR>{0:s}", ex.Message);
                OnResetControllerEnable(false);
                return false;
            }
        }
        #endregion

        #region 选择WIFI
        private void OnWifiSelectedChange(object sender, EventArgs e)
        {
            // Copies the chosen network's SSID into the SSID box and clears the password, so a
            // password typed for another network is not sent with this one.
            try
            {
                DataRowView drv = (DataRowView)wifiMultiColumnComboBox.SelectedItem;
                ssidText.Text =  drv[1].ToString();
                pwdText.Text = "";
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnWifiSelectedChange >> ERROR>{0:s}", ex.Message);
            }
        }
        #endregion

        #region 服务器配置界面值状态改变
        private void OnServerCheckChange(object sender, EventArgs e)
        {
            // Acts only when server mode is switched on: everything is disabled first, then
            // enabled again according to the local or cloud choice. Switching server mode off
            // changes no control here.
            try
            {
                if (serverConfigCheckGroupBox.Checked)
                {
                    userIDTxt.Enabled = false;
                    serverDomainTextBox.Enabled = false;
                    webServerGroupBox.Enabled = false;
                    checkBoxCustom.Enabled = false;
                    if (localServerRadioBtn.Checked)
                    {
                        userIDTxt.Enabled = false;
                        serverDomainTextBox.Enabled = true;
                        checkBoxCustom.Enabled = false;
                        webServerGroupBox.Enabled = false;
                        serverIPAddressTextBox.Enabled = true;
                        serverPortNumeric.Enabled = true;
                    }
                    else if (webServerRadioBtn.Checked)
                    {
                        userIDTxt.Enabled = true;
                        serverDomainTextBox.Enabled = false;
                        checkBoxCustom.Enabled = true;
                        webServerGroupBox.Enabled = true;
                        serverIPAddressTextBox.Enabled = false;
                        serverPortNumeric.Enabled = false;
                        // The preset cloud region follows the interface language: Chinese selects
                        // China, every other language International.
                        if (GobalData.languageTypeEnum == Language.LanguageTypeEnum.SimplifiedChinese ||
                            GobalData.languageTypeEnum == Language.LanguageTypeEnum.TraditionalChinese)
                        {
                            chinaRadioButton.Checked = true;
                            serverDomainTextBox.Enabled = false;
                        }
                        else
                        {
                            internationalRadioButton.Checked = true;
                            serverDomainTextBox.Enabled = false;
                        }
                        // With Custom ticked, the server address and port stay editable even in
                        // cloud mode.
                        if (checkBoxCustom.Checked)
                        {
                            serverIPAddressTextBox.Enabled = true;
                            serverPortNumeric.Enabled = true;
                        }
                        serverDomainTextBox.Enabled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnServerCheckChange >> ERROR>{0:s}", ex.Message);
            }
        }
        #endregion
        #region 服务器配置界面风格
        private void OnServerStyleChange(object sender, EventArgs e)
        {
            // Wired only to localServerRadioBtn. Because the two radios share a container,
            // unchecking it also raises this event, which is how choosing iLEDCloud reaches the
            // web branch.
            try
            {
                if (localServerRadioBtn.Checked)
                {
                    userIDTxt.Enabled = false;
                    checkBoxCustom.Enabled = false;
                    webServerGroupBox.Enabled = false;
                    serverIPAddressTextBox.Enabled = true;
                    serverPortNumeric.Enabled = true;

                    // Setting the port raises OnServerPortChange, which records it as the custom
                    // port only while Custom and server mode are both checked. A configured port
                    // outside 1–65535 makes Value throw and the error is only logged.
                    serverIPAddressTextBox.Text = GobalData.AppSoftConfigInfo.Server_IP;
                    serverPortNumeric.Value = GobalData.AppSoftConfigInfo.Server_Port;
                }
                else if (webServerRadioBtn.Checked)
                {
                    userIDTxt.Enabled = true;
                    checkBoxCustom.Enabled = true;
                    webServerGroupBox.Enabled = true;
                    serverIPAddressTextBox.Enabled = false;
                    serverPortNumeric.Enabled = false;
                    serverIPAddressTextBox.Text = GobalData.AppSoftConfigInfo.WebServerIP;
                    serverPortNumeric.Value = GobalData.AppSoftConfigInfo.WebSecondServerPort;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnServerStyleChange >> ERROR>{0:s}", ex.Message);
            }
        }
        #endregion
        #region 选中国内国外服务器
        private void OnWebServerStyleChange(object sender, EventArgs e)
        {
            // Wired to both region radios, so each switch runs it twice, once for the button being
            // cleared and once for the one being set; the checked button's values remain.
            try
            {
                if (chinaRadioButton.Checked)
                {
                    serverIPAddressTextBox.Text = GobalData.AppSoftConfigInfo.WebServerIP;
                    serverPortNumeric.Value = GobalData.AppSoftConfigInfo.WebSecondServerPort;
                }
                else if (internationalRadioButton.Checked)
                {
                    serverIPAddressTextBox.Text = GobalData.AppSoftConfigInfo.InternationalWebServerIP;
                    // Both regions use the same port; only the address differs.
                    serverPortNumeric.Value = GobalData.AppSoftConfigInfo.WebSecondServerPort;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnWebServerStyleChange >> ERROR>{0:s}", ex.Message);
            }
        }
        #endregion
        #region 自定义选中国内国外服务器
        private void OnWebCustomCheckChange(object sender, EventArgs e)
        {
            try
            {
                // Trace: with customServerPort 9000 and a stored CustomWebServerPort of -1, the
                // box first shows 9000 and keeps it; with a stored port of 8500 it ends at 8500.
                // Each Value change raises OnServerPortChange, which then records the current
                // address and port.
                if (checkBoxCustom.Checked)
                {
                    serverIPAddressTextBox.Enabled = true;
                    serverPortNumeric.Enabled = true;
                    serverIPAddressTextBox.Text = customServerIP;
                    // Before the port box was edited with Custom ticked, no port is remembered (0,
                    // below the box's minimum) and the box keeps the port it shows.
                    serverPortNumeric.Value = customServerPort > 0 ? customServerPort : serverPortNumeric.Value;
                    // The region radios are locked while a custom server is used, so a region
                    // change cannot overwrite the custom address.
                    internationalRadioButton.Enabled = false;
                    chinaRadioButton.Enabled = false;
                    serverIPAddressTextBox.Text = string.IsNullOrEmpty(GobalData.AppSoftConfigInfo.CustomWebServerIP) ? customServerIP : GobalData.AppSoftConfigInfo.CustomWebServerIP;
                    // A stored custom port below zero means none was saved, so the port box keeps
                    // the port set above.
                    serverPortNumeric.Value = GobalData.AppSoftConfigInfo.CustomWebServerPort < 0 ? serverPortNumeric.Value : GobalData.AppSoftConfigInfo.CustomWebServerPort;
                }
                else
                {
                    serverIPAddressTextBox.Enabled = false;
                    serverPortNumeric.Enabled = false;
                    internationalRadioButton.Enabled = true;
                    chinaRadioButton.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnWebCustomCheckChange >> ERROR>{0:s}", ex.Message);
            }
        }
        #endregion
        #region 云服务器风格
        private void OnYQWebServerStyleChange(object sender, EventArgs e)
        {
            // Fills the cloud group's server and FTP fields from the application config for the
            // chosen region; both regions share the same server port.
            try
            {
                if (webChinaRadioButton.Checked)
                {
                    webServerIPAddressTextBox.Text = GobalData.AppSoftConfigInfo.WebServerIP;
                    webFTPIPAddressTextBox.Text = GobalData.AppSoftConfigInfo.WebServerFtpIP;
                    webServerPortNumericUpDown.Value = GobalData.AppSoftConfigInfo.WebServerPort;
                    webFTPPortNumericUpDown.Value = GobalData.AppSoftConfigInfo.WebServerFtpPort;
                }
                else if (webInternationRadioButton.Checked)
                {
                    webServerIPAddressTextBox.Text = GobalData.AppSoftConfigInfo.InternationalWebServerIP;
                    webFTPIPAddressTextBox.Text = GobalData.AppSoftConfigInfo.InternationalWebServerFtpIP;
                    webServerPortNumericUpDown.Value = GobalData.AppSoftConfigInfo.WebServerPort;
                    webFTPPortNumericUpDown.Value = GobalData.AppSoftConfigInfo.InternationalWebServerFtpPort;
                }
                // The Custom box lives in the server-mode group, yet it also controls whether that
                // group's address and port are editable after a region change here.
                if (checkBoxCustom.Checked)
                {
                    serverIPAddressTextBox.Enabled = true;
                    serverPortNumeric.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnYQWebServerStyleChange >> ERROR>{0:s}", ex.Message);
            }
        }
        #endregion
        #region 服务器端口改变
        private void OnServerPortChange(object sender, EventArgs e)
        {
            // Wired only to the port's ValueChanged event, so an edit to the address text alone is
            // not recorded until the port value changes.
            try
            {
                // The custom address and port are only remembered while both server mode and
                // Custom are checked, so switching presets does not overwrite them.
                if (serverConfigCheckGroupBox.Checked && checkBoxCustom.Checked)
                {
                    customServerPort = (int)serverPortNumeric.Value;
                    customServerIP = serverIPAddressTextBox.Text;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnServerPortChange >> ERROR>{0:s}", ex.Message);
            }
        }
        #endregion

        #region 刷新WIFI
        /// <summary>
        /// 刷新WIFI
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRefresh(object sender, EventArgs e)
        {
            // Starts a WiFi scan on the worker; when it completes, the completion handler reloads
            // the list from GobalData.WifiHosts.
            try
            {
                // A new send info is made for every scan, unlike the other commands, which reuse
                // the existing one.
                screensendinfo = new ScreenSendInfo();
                screensendinfo.ThreadType = LedCommThreadType.GetScanWifis;
                // When nothing has been selected yet the selection handler is run to build
                // tempScreenNode from the current combo row.
                if (tempScreenNode == null)
                {
                    OnScreenListsSelectChange(null, null);
                }
                screensendinfo.ScreenInfo = tempScreenNode;
                // A scan already in progress is not restarted; the send info has still been
                // replaced above.
                if (bgWorker.IsBusy)
                {
                    return;
                }
                // Buttons and form are disabled before the worker starts, and the completion
                // handler enables them again.
                OnResetButtonEnable(false);
                this.bgWorker.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnRefresh >> ERROR>{0:s}", ex.Message);
            }
        }
        #endregion

        #region 打开WIFI
        /// <summary>
        /// Node that every command acts on; it is set only by OnScreenListsSelectChange and is
        /// either the linked project node, so that edits land on it, or a temporary node built from
        /// the broadcast.
        /// </summary>
        ScreenNode tempScreenNode;
        /// <summary>
        /// 打开WIFI
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnOpenWifi(object sender, EventArgs e)
        {
            // Checks for an IP conflict, an empty SSID and an empty password, then copies the
            // WiFi, addressing, server and FTP settings onto tempScreenNode.Obj and starts the
            // connect command. With no row selected tempScreenNode is null, the first access
            // throws and the error is only logged.
            try
            {
                // The conflicting node returned here is not used by this method.
                ScreenNode localScreenNode;
                // The static address must not already be used by another controller in the
                // project; this check runs even when DHCP is chosen.
                bool isIPSegnment = GobalData.OnDetermineIPInfoNoConflict(tempScreenNode.Obj.seq_id, ipAddressTextBox.Text, GobalData.ScreenNodes, null, out localScreenNode, "");
                if (isIPSegnment)
                {
                }
                else
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("A controller has been set for the IP address, please re-set!"));
                    return;
                }

                if (String.IsNullOrEmpty(ssidText.Text))
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("Ssid") + GobalData.allcatalog.GetString(" can't be null!"));
                    return;
                }

                // An empty WiFi password is rejected, so open networks cannot be joined from here.
                if (String.IsNullOrEmpty(pwdText.Text))
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("Password") + GobalData.allcatalog.GetString(" can't be null!"));
                    return;
                }
                OnResetButtonEnable(false);
                // SSID and password are written onto the node itself, so for a linked project node
                // they stay on that node after the form closes.
                tempScreenNode.Obj.ssid = ssidText.Text;
                tempScreenNode.Obj.psk = pwdText.Text;
                if (dhcpRadioBtn.Checked)
                {
                    // wifi_mode 0 means DHCP and 1 static; only the static branch copies the
                    // address fields, so under DHCP the node keeps whatever address values it
                    // already had.
                    tempScreenNode.Obj.wifi_mode = 0;
                }
                else
                {
                    tempScreenNode.Obj.wifi_mode = 1;
                    tempScreenNode.Obj.wifi_ip = ipAddressTextBox.Text;
                    tempScreenNode.Obj.wifi_submark = subMaskAddressTextBox.Text;
                    tempScreenNode.Obj.wifi_gateway = gatewayAddressTextBox.Text;
                }
                // The designer disables portNumeric and sets it to 5005, so this value comes from
                // the designer default unless the box is enabled and changed.
                tempScreenNode.Obj.tcp_port = (int)portNumeric.Value;
                // Server mode sets network_mode 1; the user is told the server must be started
                // with the separate button after reconnecting.
                if (serverConfigCheckGroupBox.Checked)
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("Configure server mode under AP WiFi, reconnect WiFi, and then click the \"Start Server\" button to set it up successfully!"));

                    tempScreenNode.Obj.network_mode = 1;

                    tempScreenNode.Obj.server_ip = serverIPAddressTextBox.Text;
                    tempScreenNode.Obj.server_port = (int)serverPortNumeric.Value;
                    if (webServerRadioBtn.Checked)
                    {
                        // In server-mode configuration, web_flag 1 means the iLEDCloud server and
                        // 0 the local server.
                        tempScreenNode.Obj.web_flag = 1;
                        // A custom cloud address is remembered in the application config, with -1
                        // as the port meaning no custom server.
                        GobalData.AppSoftConfigInfo.CustomWebServerIP = checkBoxCustom.Checked ? serverIPAddressTextBox.Text : "";
                        GobalData.AppSoftConfigInfo.CustomWebServerPort = checkBoxCustom.Checked ? (int)serverPortNumeric.Value : -1;
                    }
                    else
                    {
                        tempScreenNode.Obj.web_flag = 0;
                    }
                    tempScreenNode.Obj.web_user = userIDTxt.Text.Trim();
                }
                else if (oneServerCheckGroupBox.Checked)
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("Configure server mode under AP WiFi, reconnect WiFi, and then click the \"Start Server\" button to set it up successfully!"));

                    tempScreenNode.Obj.network_mode = 1;

                    tempScreenNode.Obj.server_ip = serverIPAddressTextBox.Text;
                    tempScreenNode.Obj.server_port = (int)serverPortNumeric.Value;
                    tempScreenNode.Obj.ftp_ip = webFTPIPAddressTextBox.Text;
                    tempScreenNode.Obj.ftp_port = (int)webFTPPortNumericUpDown.Value;
                    // In the cloud group the flag is set the other way round: a ticked Custom box
                    // sends web_flag 0, an unticked one sends 1 and saves the custom values from
                    // checkBoxCustom's state.
                    if (webServerCustomCheckBox.Checked)
                    {
                        tempScreenNode.Obj.web_flag = 0;
                    }
                    else
                    {
                        tempScreenNode.Obj.web_flag = 1;
                        GobalData.AppSoftConfigInfo.CustomWebServerIP = checkBoxCustom.Checked ? serverIPAddressTextBox.Text : "";
                        GobalData.AppSoftConfigInfo.CustomWebServerPort = checkBoxCustom.Checked ? (int)serverPortNumeric.Value : -1;
                    }
                    tempScreenNode.Obj.web_user = webUserNameTextBox.Text.Trim();
                }
                else
                {
                    // Plain WiFi: no server mode, FTP to the controller's own address on port 21,
                    // empty server address and server port 250.
                    tempScreenNode.Obj.network_mode = 0;
                    tempScreenNode.Obj.ftp_ip = tempScreenNode.Obj.ip;
                    tempScreenNode.Obj.ftp_port = 21;
                    tempScreenNode.Obj.server_ip = "";
                    tempScreenNode.Obj.server_port = 250;
                }
                // The FTP target is chosen last and overrides what the branches above set: the
                // controller's own address on port 21 unless server mode is on, in which case the
                // cloud FTP fields are used.
                if (tempScreenNode.Obj.wifi_mode == 0 && tempScreenNode.Obj.network_mode != 1)
                {
                    tempScreenNode.Obj.ftp_ip = tempScreenNode.Obj.ip;
                    tempScreenNode.Obj.ftp_port = 21;
                }
                else if (tempScreenNode.Obj.network_mode == 0)
                {
                    tempScreenNode.Obj.ftp_ip = tempScreenNode.Obj.ip;
                    tempScreenNode.Obj.ftp_port = 21;
                }
                else
                {
                    // This method sets network_mode only to 0 or 1, so this branch runs exactly
                    // when a server group is ticked, and it uses the cloud FTP fields even in
                    // local-server mode.
                    tempScreenNode.Obj.ftp_ip = webFTPIPAddressTextBox.Text;
                    tempScreenNode.Obj.ftp_port = (int)webFTPPortNumericUpDown.Value;
                }
                // The node, now holding all the settings, becomes the command target; DoWork reads
                // the same fields from tempScreenNode again.
                screensendinfo.ScreenInfo = tempScreenNode;

                screensendinfo.ThreadType = LedCommThreadType.ConnectWifiFlag;
                // RunWorkerAsync is not guarded by IsBusy here; starting while busy throws, and
                // the catch re-enables the buttons.
                this.bgWorker.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                OnResetButtonEnable(true);
                logger.ErrorFormat("OnOpenWifi >> ERROR>{0:s}", ex.Message);
            }
        }
        #endregion
        #region 启动服务器
        /// <summary>
        /// 启动服务器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnEnableServer(object sender, EventArgs e)
        {
            // Sends the start-server command straight from the UI thread, not through the worker,
            // using the mode and flag that the last Connect stored on tempScreenNode. Example:
            // after connecting with server mode on and the local server chosen, the mode is 1 and
            // the flag 0, so code 1 is sent.
            try
            {
                if (tempScreenNode == null)
                {
                    return;
                }
                // The command code passed to enable_screen_server depends on mode and flag: mode 5
                // sends 5 for web and 4 otherwise, mode 1 sends 2 for web and 1 otherwise; any
                // other mode sends nothing.
                if (tempScreenNode.Obj.network_mode == 5)
                {
                    if (tempScreenNode.Obj.web_flag == 1)
                    {
                        NetCommSecondGeneration.enable_screen_server(tempScreenNode.Obj.barcode, tempScreenNode.Obj.seq_id,5);
                    }
                    else
                    {
                        NetCommSecondGeneration.enable_screen_server(tempScreenNode.Obj.barcode, tempScreenNode.Obj.seq_id, 4);
                    }
                }
                else if(tempScreenNode.Obj.network_mode == 1)
                { 
                    if (tempScreenNode.Obj.web_flag == 1)
                    {
                        NetCommSecondGeneration.enable_screen_server(tempScreenNode.Obj.barcode, tempScreenNode.Obj.seq_id, 2);
                    }
                    else
                    {
                        NetCommSecondGeneration.enable_screen_server(tempScreenNode.Obj.barcode, tempScreenNode.Obj.seq_id,1);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnEnableServer >> ERROR>{0:s}", ex.Message);
            }
        }
        #endregion
      

        #region 关闭WIFI
        /// <summary>
        /// 关闭WIFI
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCloseWifi(object sender, EventArgs e)
        {
            // Sends a disconnect for the SSID currently in the box, empty or not. With no row
            // selected tempScreenNode is null, the access throws after the buttons were disabled,
            // and the catch enables them again.
            try
            {
                OnResetButtonEnable(false);
                tempScreenNode.Obj.ssid = ssidText.Text;
                screensendinfo.ScreenInfo = tempScreenNode;
                // The disconnect target is the same node the connect used, so any settings written
                // by a connect are still on it.
                screensendinfo.ThreadType = LedCommThreadType.DisconnectWifiFlag;
                this.bgWorker.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                OnResetButtonEnable(true);
                logger.ErrorFormat("OnCloseWifi >> ERROR>{0:s}", ex.Message);
            }
        }
        #endregion

        #region AP WIFI基础设置
        /// <summary>
        /// AP WIFI基础设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSetAPWiFi(object sender, EventArgs e)
        {
            // Checks the hotspot fields when the switch is on, copies them onto tempScreenNode.Obj
            // and starts the set-hotspot command; with the switch off, only address and mask are
            // taken and SSID and password are sent empty.
            try
            {
                // With the hotspot switched off, the address and mask are still sent but SSID and
                // password are cleared.
                if (!switchButtonBox.Checked)
                {
                    tempScreenNode.Obj.ap_wifi_ip = apIPAddressTextBox.Text;
                    tempScreenNode.Obj.ap_wifi_mask = apSubnetMaskTextBox.Text;
                    tempScreenNode.Obj.ap_ssid = "";
                    tempScreenNode.Obj.ap_psk = "";
                }
                else
                {
                    if (String.IsNullOrEmpty(appSsidText.Text))
                    {
                        MessageBox.Show(GobalData.allcatalog.GetString("Ssid") + GobalData.allcatalog.GetString(" can't be null!"));
                        return;
                    }

                    if (String.IsNullOrEmpty(apSsidPwdText.Text))
                    {
                        MessageBox.Show(GobalData.allcatalog.GetString("Password") + GobalData.allcatalog.GetString(" can't be null!"));
                        return;
                    }

                    // Hotspot passwords shorter than 8 characters are rejected, matching the 8 to
                    // 32 hint on the form.
                    if (apSsidPwdText.Text.Length < 8)
                    {
                        MessageBox.Show(GobalData.allcatalog.GetString("Password") + GobalData.allcatalog.GetString("Error") + "!");
                        return;
                    }
                    // The hotspot address is split into octets for the segment check below; an
                    // empty box skips the check.
                    string[] ipvalues = string.IsNullOrEmpty(apIPAddressTextBox.Text) ? null : apIPAddressTextBox.Text.Split('.');
                    // Only the third octet is compared, so 192.168.1.x for the hotspot against
                    // 10.0.1.y for Ethernet is still reported as a conflict.
                    if (tempScreenNode != null && ipvalues != null && ipvalues[2] == tempScreenNode.Obj.ip.Split('.')[2])
                    {
                        MessageBox.Show(GobalData.allcatalog.GetString("Conflict hotspots and Ethernet network segment!"));
                        return;
                    }
                    tempScreenNode.Obj.ap_wifi_ip = apIPAddressTextBox.Text;
                    tempScreenNode.Obj.ap_wifi_mask = apSubnetMaskTextBox.Text;
                    tempScreenNode.Obj.ap_ssid = appSsidText.Text;
                    tempScreenNode.Obj.ap_psk = apSsidPwdText.Text;
                }
                
                // The buttons are disabled only after every check has passed, so a rejected input
                // leaves the form usable.
                OnResetButtonEnable(false);
                screensendinfo.ScreenInfo = tempScreenNode;
                screensendinfo.ThreadType = LedCommThreadType.SetAPProperty;
                // RunWorkerAsync throws while another command is running; the catch then enables
                // the buttons and logs the error.
                this.bgWorker.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                OnResetButtonEnable(true);
                logger.ErrorFormat("OnSetAPWiFi >> ERROR>{0:s}", ex.Message);
            }
        }
        #endregion

        #region 检测AP状态
        private void OnCheckAPWiFiStatus(object sender, EventArgs e)
        {
            // Queries the hotspot state. The completion handler sets switchButtonBox from the
            // reply, and that change in turn runs OnAPStatusChange to enable or disable the
            // hotspot fields.
            try
            {
                OnResetButtonEnable(false);
                screensendinfo.ScreenInfo = tempScreenNode;
                screensendinfo.ThreadType = LedCommThreadType.GetAPWiFiStauts;
                this.bgWorker.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                OnResetButtonEnable(true);
                logger.ErrorFormat("OnCheckAPWiFiStatus >> ERROR>{0:s}", ex.Message);
            }
        }
        private void OnAPStatusChange(object sender, EventArgs e)
        {
            // Only enables or disables the hotspot fields and updates the label; nothing is sent
            // until Settings is pressed.
            try
            {
                if (switchButtonBox.Checked)
                {
                    appSsidText.Enabled = true;
                    apSsidPwdText.Enabled = true;
                    apPwdCheckBox.Enabled = true;
                    apIPAddressTextBox.Enabled = true;
                    apSubnetMaskTextBox.Enabled = true;
                    apEnableDHCPCheckBox.Enabled = true;
                    apStatusLabel.Text = GobalData.allcatalog.GetString("Open");
                }
                else
                {
                    appSsidText.Enabled = false;
                    apSsidPwdText.Enabled = false;
                    apPwdCheckBox.Enabled = false;
                    apIPAddressTextBox.Enabled = false;
                    apSubnetMaskTextBox.Enabled = false;
                    apEnableDHCPCheckBox.Enabled = false;
                    apStatusLabel.Text = GobalData.allcatalog.GetString("Close");
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnAPStatusChange >> ERROR>{0:s}", ex.Message);
            }
        }
        #endregion

        #region 界面动作委托
        /// <summary>
        /// 界面动作委托，后台执行程序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDoWorkAnimate(object sender, DoWorkEventArgs e)
        {
            // Runs on a pool thread: reports 1% progress, then runs the command named by
            // ThreadType. An unknown type only reports progress. Exceptions are caught here, so
            // the completion handler always runs and never receives an error.
            try
            {
                // The worker thread gets the UI culture of the current language so the progress
                // texts it requests are translated.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                // The sender is bgWorker, the only worker this handler is attached to.
                BackgroundWorker worker = sender as BackgroundWorker;
                worker.ReportProgress(1, GobalData.allcatalog.GetString("Connection card") + "...");

                if (screensendinfo.ThreadType == LedCommThreadType.GetScanWifis)
                {
                    // The scan result is expected in GobalData.WifiHosts, which the completion
                    // handler reads.
                    setupUtils.OnGetScanResult(ref screensendinfo);
                }
                else if (screensendinfo.ThreadType == LedCommThreadType.ConnectWifiFlag)
                {
                    // Connection parameters are read from the node prepared in OnOpenWifi; the
                    // static address fields are read from the text boxes on this worker thread.
                    setupUtils.OnConnectWifi(ref screensendinfo, tempScreenNode.Obj.wifi_mode, ipAddressTextBox.Text, subMaskAddressTextBox.Text, gatewayAddressTextBox.Text, tempScreenNode.Obj.network_mode, tempScreenNode.Obj.web_flag,
                        tempScreenNode.Obj.server_ip,tempScreenNode.Obj.server_port, tempScreenNode.Obj.ftp_ip, tempScreenNode.Obj.ftp_port, tempScreenNode.Obj.web_user);
                }
                else if (screensendinfo.ThreadType == LedCommThreadType.DisconnectWifiFlag)
                {
                    setupUtils.OnDisconnectWifi(ref screensendinfo);
                }
                else if (screensendinfo.ThreadType == LedCommThreadType.SetAPProperty)
                {
                    // The hotspot DHCP flag and address are read from the controls on this worker
                    // thread, not from the node.
                    setupUtils.OnSetAPProperty(ref screensendinfo, apEnableDHCPCheckBox.Checked, apIPAddressTextBox.Text);
                }
                else if (screensendinfo.ThreadType == LedCommThreadType.GetAPWiFiStauts)
                {
                    setupUtils.OnGetAPWiFiStatus(ref screensendinfo);
                }

            }
            catch (Exception ex)
            {
                OnResetButtonEnable(true);
                logger.ErrorFormat("OnDoWorkAnimate >> ERROR>{0:s}", ex.Message);
            }
        }
        #endregion

        #region 更新进度
        /// <summary>
        /// 更新进度
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnUpdatePropress(object sender, ProgressChangedEventArgs e)
        {
            // Progress updates are queued with BeginInvoke, so they run on the form's thread and
            // the notifying thread does not wait for them.
            MethodInvoker method = null;
            try
            {
                method = delegate
                {
                    // The percentage goes to the progress bar and the text to the status label; a
                    // null state clears the label.
                    this.toolStripStatusLabel.Value = e.ProgressPercentage;
                    this.toolStripStatusLabel_Status.Text = e.UserState != null ? e.UserState.ToString() : "";
                };
                // The delegate target is this form; once the dialog is cancelled no further UI
                // updates are posted.
                if (method.Target is WIFIForm)
                {
                    WIFIForm form = (WIFIForm)method.Target;
                    if (form.DialogResult == DialogResult.Cancel)
                    {
                        return;
                    }
                }
                // BeginInvoke posts the update to the UI thread without blocking the worker.
                this.BeginInvoke(method);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnUpdatePropress >> ERROR>{0:s}", ex.Message);
            }
        }
        #endregion

        #region 后台程序执行完成
        /// <summary>
        /// 后台程序执行完成
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRunwWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs once the command has finished. It queues a delegate on the form's thread that
            // enables the buttons again and applies the scan list or hotspot state, depending on
            // which command ran.
            MethodInvoker method = null;
            try
            {
                method = delegate
                {
                    // Buttons are always re-enabled after any operation, before the result is
                    // applied.
                    this.OnResetButtonEnable(true);
                    if (screensendinfo.ThreadType == LedCommThreadType.GetScanWifis)
                    {
                        // The WiFi list is reloaded from the global scan result only after a scan;
                        // other commands leave it as it is.
                        OnLoadScreenTable(GobalData.WifiHosts);
                    }
                    else if (screensendinfo.ThreadType == LedCommThreadType.GetAPWiFiStauts)
                    {
                        // The status query reports the hotspot as off when the returned string
                        // converts to true, so the switch is set to the inverse; resultOutput is
                        // written by OnCommShowNoticeMessage while the worker is still busy.
                        switchButtonBox.Checked = !FormPublicMethod.OnConvertStringToBool(resultOutput);
                    }
                };
                if (method.Target is WIFIForm)
                {
                    WIFIForm form = (WIFIForm)method.Target;
                    if (form.DialogResult == DialogResult.Cancel)
                    {
                        return;
                    }
                }
                this.BeginInvoke(method);
            }
            catch (Exception ex)
            {
                OnResetButtonEnable(true);
                logger.ErrorFormat("OnRunwWorkerCompleted >> ERROR>{0:s}", ex.Message);
            }
        }
        #endregion

        #region 执行结果回馈
        /// <summary>
        /// Last string result reported while a command was running; a notice whose result is not a
        /// string sets it to "".
        /// </summary>
        string resultOutput;
        /// <summary>
        /// 执行结果回馈
        /// </summary>
        /// <param name="message"></param>
        private void OnCommShowNoticeMessage(string csguid, string ip, string message, int processVal, object returnInfo)
        {
            // Notices come from the communication layer; while the worker runs they are routed
            // through ReportProgress so the UI update is marshalled, otherwise the label is
            // written directly on the calling thread.
            if (bgWorker.IsBusy)
            {
                // The notice's progress value and text go through ReportProgress, which raises
                // ProgressChanged and so reaches OnUpdatePropress.
                bgWorker.ReportProgress(processVal, message);
                // resultOutput is only captured while the worker is busy, so a status reply that
                // arrives after the worker finishes leaves the previous value in place.
                resultOutput = returnInfo is string ? (string)returnInfo : "";
            }
            else
            {
                // Outside a command only the status text changes; the progress bar and
                // resultOutput keep their values.
                toolStripStatusLabel_Status.Text = message;
            }
        }
        #endregion

        #region 按钮可用状态
        /// <summary>
        /// 控制器界面按钮状态
        /// </summary>
        /// <param name="enable"></param>
        private void OnResetControllerEnable(bool enable)
        {
            // Both enable helpers re-dispatch to the UI thread when called from the worker,
            // because controls may only be changed on their owning thread.
            if (this.InvokeRequired)
            {
                // Invoke waits until the form's thread has run the update, so the caller continues
                // only after the controls have changed.
                this.Invoke(new Action<bool>(OnResetControllerEnable), new object[] { enable });
            }
            else
            {
                ssidText.Enabled = enable;
                pwdCheckbox.Enabled = enable;
                groupBox1.Enabled = enable;
                pwdText.Enabled = enable;
                connectBtn.Enabled = enable;
                disConnectBtn.Enabled = enable;
                // Config sets setAPBtn again after this runs, so for the three excluded device
                // types the hotspot button ends up disabled.
                setAPBtn.Enabled = enable;
            }

        }
        /// <summary>
        /// 执行程序时按钮状态
        /// </summary>
        /// <param name="enable"></param>
        private void OnResetButtonEnable(bool enable)
        {
            if (this.InvokeRequired)
            {
                // Same marshalling as OnResetControllerEnable; OnDoWorkAnimate's catch calls this
                // from the worker thread.
                this.Invoke(new Action<bool>(OnResetButtonEnable), new object[] { enable });
            }
            else
            {
                // Disabling the whole form blocks all input while a command runs.
                this.Enabled = enable;
                // The child controls' own flags are set too, so they are enabled when the form is
                // enabled again.
                ssidText.Enabled = enable;
                pwdText.Enabled = enable;
                disConnectBtn.Enabled = enable;
                connectBtn.Enabled = enable;
                refreshBtn.Enabled = enable;
            }
        }
        #endregion

        private void OnAPSsidKeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Only ASCII letters, digits and backspace are accepted for the hotspot SSID.
                if ((e.KeyChar >= 97 && e.KeyChar <= 122) || (e.KeyChar >= 65 && e.KeyChar <= 90) || (e.KeyChar >= AsciiChars.Zero && e.KeyChar <= AsciiChars.Nine) || e.KeyChar == AsciiChars.Backspace)
                {
                    // Examples: 'a' (97) through 'z' (122) and 'A' (65) through 'Z' (90) pass; '-'
                    // (45) or a space (32) is swallowed.
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnAPSsidKeyPress >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 密码输入显示关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPwdCheckedChange(object sender, EventArgs e)
        {
            if (pwdCheckbox.Checked)
            {
                // A PasswordChar of zero shows the text in clear.
                pwdText.PasswordChar = Convert.ToChar(0);
            }
            else
            {
                // Masks the WiFi password again when the show box is cleared.
                pwdText.PasswordChar = '*';
            }
        }
        private void OnAPPwdCheckedChange(object sender, EventArgs e)
        {
            if (apPwdCheckBox.Checked)
            {
                // Same show and hide toggle for the hotspot password.
                apSsidPwdText.PasswordChar = Convert.ToChar(0);
            }
            else
            {
                apSsidPwdText.PasswordChar = '*';
            }
        }

        private void OnIPModeCheckedChange(object sender, EventArgs e)
        {
            // Wired to both address radios, so each switch runs it twice; the button that is
            // checked decides the state.
            if (dhcpRadioBtn.Checked)
            {
                staticIPGroupBox.Enabled = false;
                // staticIPRadioBtn stays enabled so the user can switch back to static addressing.
                staticIPRadioBtn.Enabled = true;
            }
            else if (staticIPRadioBtn.Checked)
            {
                staticIPGroupBox.Enabled = true;
            }
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // Only when isSetting is true is anything checked before closing.
            if (isSetting)
            {
                foreach (string ip in GobalData.LocalIP)
                {
                    string[] ipvalues = string.IsNullOrEmpty(ip) ? null : ip.Split('.');
                    // The unplug warning appears once for each local address whose third octet
                    // differs from the controller's, so several adapters give several messages.
                    if (ipvalues == null || ipvalues[2] != tempScreenNode.Obj.ip.Split('.')[2])
                    {
                        MessageBox.Show(GobalData.allcatalog.GetString("Please unplug the card, otherwise they will be automatically set to the current computer IP the same segment!"));
                    }
                }
            }

            // The dialog always closes with OK, whatever happened above.
            DialogResult = DialogResult.OK;
        }
        #region public
        /// <summary>
        /// Status icons for the controller list: online for unlinked controllers, binding for
        /// controllers linked to the project.
        /// </summary>
        public Image onlineImg;
        public Image offlineImg;
        public Image bindingImg;

        /// <summary>
        /// Loaded from the signal images in the constructor; OnLoadScreenTable decides which one a
        /// network gets.
        /// </summary>
        public Image lowWifiImg;
        public Image mediumWifiImg;
        public Image highWifiImg;

        /// <summary>
        /// Backing field of ScreenKey.
        /// </summary>
        private string key;
        /// <summary>
        /// Custom server address and port recorded by OnServerPortChange and restored by
        /// OnWebCustomCheckChange; the port starts at 0, which means none has been recorded.
        /// </summary>
        private string customServerIP;
        private int customServerPort;
        #endregion

        #region 变量
        /// <summary>
        /// Designer container; disposing it also disposes toolTip1, which was created with it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region 自动生成代码
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is created by InitializeComponent, so it is null only if the constructor
            // failed before that call.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WIFIForm));
            this.connectBtn = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel_Status = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel = new System.Windows.Forms.ToolStripProgressBar();
            this.refreshBtn = new System.Windows.Forms.Button();
            this.pwdText = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.disConnectBtn = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.apSsidPwdText = new System.Windows.Forms.TextBox();
            this.pwdCheckbox = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.staticIPGroupBox = new System.Windows.Forms.GroupBox();
            this.portNumeric = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.staticIPRadioBtn = new System.Windows.Forms.RadioButton();
            this.dhcpRadioBtn = new System.Windows.Forms.RadioButton();
            this.ssidText = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.refreshButton = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.wifiTabPage = new System.Windows.Forms.TabPage();
            this.apTabPage = new System.Windows.Forms.TabPage();
            this.apStatusCheckBtn = new System.Windows.Forms.Button();
            this.label23 = new System.Windows.Forms.Label();
            this.setAPBtn = new System.Windows.Forms.Button();
            this.label15 = new System.Windows.Forms.Label();
            this.apEnableDHCPCheckBox = new System.Windows.Forms.CheckBox();
            this.label16 = new System.Windows.Forms.Label();
            this.appSsidText = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.apPwdCheckBox = new System.Windows.Forms.CheckBox();
            this.label19 = new System.Windows.Forms.Label();
            this.apStatusLabel = new System.Windows.Forms.Label();
            this.wifiMultiColumnComboBox = new MultiColumnComboBoxDemo.MultiColumnComboBox();
            this.gatewayAddressTextBox = new LedshowYQ.UtilsView.IPAddressTextBox();
            this.subMaskAddressTextBox = new LedshowYQ.UtilsView.IPAddressTextBox();
            this.ipAddressTextBox = new LedshowYQ.UtilsView.IPAddressTextBox();
            this.serverConfigCheckGroupBox = new LedshowYQ.UtilsView.CheckGroupBox();
            this.enableServerBtn = new System.Windows.Forms.Button();
            this.oneServerCheckGroupBox = new LedshowYQ.UtilsView.CheckGroupBox();
            this.webInternationRadioButton = new System.Windows.Forms.RadioButton();
            this.webChinaRadioButton = new System.Windows.Forms.RadioButton();
            this.webFTPIPAddressTextBox = new LedshowYQ.UtilsView.IPAddressTextBox();
            this.webFTPPortNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.webServerCustomCheckBox = new System.Windows.Forms.CheckBox();
            this.webUserNameTextBox = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.webServerIPAddressTextBox = new LedshowYQ.UtilsView.IPAddressTextBox();
            this.webServerPortNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.serverDomainTextBox = new System.Windows.Forms.TextBox();
            this.webServerGroupBox = new System.Windows.Forms.GroupBox();
            this.internationalRadioButton = new System.Windows.Forms.RadioButton();
            this.chinaRadioButton = new System.Windows.Forms.RadioButton();
            this.checkBoxCustom = new System.Windows.Forms.CheckBox();
            this.webServerRadioBtn = new System.Windows.Forms.RadioButton();
            this.localServerRadioBtn = new System.Windows.Forms.RadioButton();
            this.userIDTxt = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.serverIPAddressTextBox = new LedshowYQ.UtilsView.IPAddressTextBox();
            this.serverPortNumeric = new System.Windows.Forms.NumericUpDown();
            this.label21 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.multiColumnComboBox = new MultiColumnComboBoxDemo.MultiColumnComboBox();
            this.switchButtonBox = new LedshowYQ.UtilsView.SwitchButtonBox();
            this.apSubnetMaskTextBox = new LedshowYQ.UtilsView.IPAddressTextBox();
            this.apIPAddressTextBox = new LedshowYQ.UtilsView.IPAddressTextBox();
            this.statusStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.staticIPGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.portNumeric)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.wifiTabPage.SuspendLayout();
            this.apTabPage.SuspendLayout();
            this.serverConfigCheckGroupBox.SuspendLayout();
            this.oneServerCheckGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.webFTPPortNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.webServerPortNumericUpDown)).BeginInit();
            this.webServerGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.serverPortNumeric)).BeginInit();
            this.SuspendLayout();
            // 
            // connectBtn
            // 
            this.connectBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.connectBtn.Location = new System.Drawing.Point(161, 533);
            this.connectBtn.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.connectBtn.Name = "connectBtn";
            this.connectBtn.Size = new System.Drawing.Size(112, 30);
            this.connectBtn.TabIndex = 33;
            this.connectBtn.Text = "Connection";
            this.toolTip1.SetToolTip(this.connectBtn, "Connection");
            this.connectBtn.UseVisualStyleBackColor = true;
            this.connectBtn.Click += new System.EventHandler(this.OnOpenWifi);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel_Status,
            this.toolStripStatusLabel});
            this.statusStrip1.Location = new System.Drawing.Point(0, 639);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new System.Windows.Forms.Padding(1, 0, 21, 0);
            this.statusStrip1.Size = new System.Drawing.Size(432, 33);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 21;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel_Status
            // 
            this.toolStripStatusLabel_Status.Name = "toolStripStatusLabel_Status";
            this.toolStripStatusLabel_Status.Size = new System.Drawing.Size(0, 28);
            // 
            // toolStripStatusLabel
            // 
            this.toolStripStatusLabel.Name = "toolStripStatusLabel";
            this.toolStripStatusLabel.Size = new System.Drawing.Size(188, 27);
            // 
            // refreshBtn
            // 
            this.refreshBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.refreshBtn.Location = new System.Drawing.Point(7, 533);
            this.refreshBtn.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.refreshBtn.Name = "refreshBtn";
            this.refreshBtn.Size = new System.Drawing.Size(112, 30);
            this.refreshBtn.TabIndex = 7;
            this.refreshBtn.Text = "Refresh";
            this.toolTip1.SetToolTip(this.refreshBtn, "Refresh");
            this.refreshBtn.UseVisualStyleBackColor = true;
            this.refreshBtn.Click += new System.EventHandler(this.OnRefresh);
            // 
            // pwdText
            // 
            this.pwdText.Location = new System.Drawing.Point(168, 128);
            this.pwdText.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.pwdText.MaxLength = 64;
            this.pwdText.Name = "pwdText";
            this.pwdText.PasswordChar = '*';
            this.pwdText.Size = new System.Drawing.Size(199, 27);
            this.pwdText.TabIndex = 5;
            this.toolTip1.SetToolTip(this.pwdText, "Input Password");
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(164, 107);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(78, 20);
            this.label2.TabIndex = 4;
            this.label2.Text = "Password";
            // 
            // disConnectBtn
            // 
            this.disConnectBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.disConnectBtn.Location = new System.Drawing.Point(281, 533);
            this.disConnectBtn.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.disConnectBtn.Name = "disConnectBtn";
            this.disConnectBtn.Size = new System.Drawing.Size(112, 30);
            this.disConnectBtn.TabIndex = 34;
            this.disConnectBtn.Text = "Disconnect";
            this.toolTip1.SetToolTip(this.disConnectBtn, "Disconnect");
            this.disConnectBtn.UseVisualStyleBackColor = true;
            this.disConnectBtn.Click += new System.EventHandler(this.OnCloseWifi);
            // 
            // apSsidPwdText
            // 
            this.apSsidPwdText.Location = new System.Drawing.Point(7, 138);
            this.apSsidPwdText.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.apSsidPwdText.MaxLength = 32;
            this.apSsidPwdText.Name = "apSsidPwdText";
            this.apSsidPwdText.PasswordChar = '*';
            this.apSsidPwdText.Size = new System.Drawing.Size(361, 27);
            this.apSsidPwdText.TabIndex = 16;
            this.toolTip1.SetToolTip(this.apSsidPwdText, "Input Password");
            // 
            // pwdCheckbox
            // 
            this.pwdCheckbox.AutoSize = true;
            this.pwdCheckbox.Location = new System.Drawing.Point(374, 133);
            this.pwdCheckbox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pwdCheckbox.Name = "pwdCheckbox";
            this.pwdCheckbox.Size = new System.Drawing.Size(18, 17);
            this.pwdCheckbox.TabIndex = 6;
            this.pwdCheckbox.UseVisualStyleBackColor = true;
            this.pwdCheckbox.CheckedChanged += new System.EventHandler(this.OnPwdCheckedChange);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.staticIPGroupBox);
            this.groupBox1.Controls.Add(this.serverConfigCheckGroupBox);
            this.groupBox1.Controls.Add(this.staticIPRadioBtn);
            this.groupBox1.Controls.Add(this.dhcpRadioBtn);
            this.groupBox1.Location = new System.Drawing.Point(6, 156);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox1.Size = new System.Drawing.Size(388, 368);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            // 
            // staticIPGroupBox
            // 
            this.staticIPGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.staticIPGroupBox.BackColor = System.Drawing.Color.Transparent;
            this.staticIPGroupBox.Controls.Add(this.portNumeric);
            this.staticIPGroupBox.Controls.Add(this.gatewayAddressTextBox);
            this.staticIPGroupBox.Controls.Add(this.subMaskAddressTextBox);
            this.staticIPGroupBox.Controls.Add(this.ipAddressTextBox);
            this.staticIPGroupBox.Controls.Add(this.label1);
            this.staticIPGroupBox.Controls.Add(this.label3);
            this.staticIPGroupBox.Controls.Add(this.label4);
            this.staticIPGroupBox.Controls.Add(this.label5);
            this.staticIPGroupBox.Location = new System.Drawing.Point(6, 59);
            this.staticIPGroupBox.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.staticIPGroupBox.Name = "staticIPGroupBox";
            this.staticIPGroupBox.Padding = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.staticIPGroupBox.Size = new System.Drawing.Size(376, 118);
            this.staticIPGroupBox.TabIndex = 11;
            this.staticIPGroupBox.TabStop = false;
            // 
            // portNumeric
            // 
            this.portNumeric.Enabled = false;
            this.portNumeric.Location = new System.Drawing.Point(200, 83);
            this.portNumeric.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.portNumeric.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.portNumeric.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.portNumeric.Name = "portNumeric";
            this.portNumeric.Size = new System.Drawing.Size(150, 27);
            this.portNumeric.TabIndex = 15;
            this.portNumeric.Value = new decimal(new int[] {
            5005,
            0,
            0,
            0});
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(200, 64);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 20);
            this.label1.TabIndex = 14;
            this.label1.Text = "Port";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(200, 14);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(71, 20);
            this.label3.TabIndex = 18;
            this.label3.Text = "Gateway";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 64);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(103, 20);
            this.label4.TabIndex = 16;
            this.label4.Text = "Subnet Mask";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 14);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(86, 20);
            this.label5.TabIndex = 12;
            this.label5.Text = "IP Address";
            // 
            // staticIPRadioBtn
            // 
            this.staticIPRadioBtn.AutoSize = true;
            this.staticIPRadioBtn.BackColor = System.Drawing.Color.Transparent;
            this.staticIPRadioBtn.Location = new System.Drawing.Point(6, 37);
            this.staticIPRadioBtn.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.staticIPRadioBtn.Name = "staticIPRadioBtn";
            this.staticIPRadioBtn.Size = new System.Drawing.Size(267, 24);
            this.staticIPRadioBtn.TabIndex = 10;
            this.staticIPRadioBtn.TabStop = true;
            this.staticIPRadioBtn.Text = "Use the following IP address :      ";
            this.staticIPRadioBtn.UseVisualStyleBackColor = false;
            this.staticIPRadioBtn.CheckedChanged += new System.EventHandler(this.OnIPModeCheckedChange);
            // 
            // dhcpRadioBtn
            // 
            this.dhcpRadioBtn.AutoSize = true;
            this.dhcpRadioBtn.Location = new System.Drawing.Point(6, 12);
            this.dhcpRadioBtn.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.dhcpRadioBtn.Name = "dhcpRadioBtn";
            this.dhcpRadioBtn.Size = new System.Drawing.Size(259, 24);
            this.dhcpRadioBtn.TabIndex = 9;
            this.dhcpRadioBtn.TabStop = true;
            this.dhcpRadioBtn.Text = "Automatically obtain IP address";
            this.dhcpRadioBtn.UseVisualStyleBackColor = true;
            this.dhcpRadioBtn.CheckedChanged += new System.EventHandler(this.OnIPModeCheckedChange);
            // 
            // ssidText
            // 
            this.ssidText.Location = new System.Drawing.Point(6, 128);
            this.ssidText.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.ssidText.MaxLength = 15;
            this.ssidText.Name = "ssidText";
            this.ssidText.Size = new System.Drawing.Size(149, 27);
            this.ssidText.TabIndex = 2;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(6, 107);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(39, 20);
            this.label12.TabIndex = 1;
            this.label12.Text = "Ssid";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(7, 3);
            this.label13.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(117, 20);
            this.label13.TabIndex = 99;
            this.label13.Text = "Online card list";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(7, 53);
            this.label14.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(40, 20);
            this.label14.TabIndex = 101;
            this.label14.Text = "WiFi";
            // 
            // refreshButton
            // 
            this.refreshButton.BackColor = System.Drawing.Color.Transparent;
            this.refreshButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("refreshButton.BackgroundImage")));
            this.refreshButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.refreshButton.Location = new System.Drawing.Point(368, 25);
            this.refreshButton.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.Size = new System.Drawing.Size(24, 21);
            this.refreshButton.TabIndex = 103;
            this.refreshButton.UseVisualStyleBackColor = false;
            this.refreshButton.Click += new System.EventHandler(this.OnRefreshClick);
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.wifiTabPage);
            this.tabControl1.Controls.Add(this.apTabPage);
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(408, 624);
            this.tabControl1.TabIndex = 104;
            // 
            // wifiTabPage
            // 
            this.wifiTabPage.Controls.Add(this.refreshBtn);
            this.wifiTabPage.Controls.Add(this.refreshButton);
            this.wifiTabPage.Controls.Add(this.connectBtn);
            this.wifiTabPage.Controls.Add(this.wifiMultiColumnComboBox);
            this.wifiTabPage.Controls.Add(this.disConnectBtn);
            this.wifiTabPage.Controls.Add(this.label14);
            this.wifiTabPage.Controls.Add(this.groupBox1);
            this.wifiTabPage.Controls.Add(this.multiColumnComboBox);
            this.wifiTabPage.Controls.Add(this.label13);
            this.wifiTabPage.Controls.Add(this.label12);
            this.wifiTabPage.Controls.Add(this.pwdText);
            this.wifiTabPage.Controls.Add(this.pwdCheckbox);
            this.wifiTabPage.Controls.Add(this.label2);
            this.wifiTabPage.Controls.Add(this.ssidText);
            this.wifiTabPage.Location = new System.Drawing.Point(4, 29);
            this.wifiTabPage.Name = "wifiTabPage";
            this.wifiTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.wifiTabPage.Size = new System.Drawing.Size(400, 591);
            this.wifiTabPage.TabIndex = 0;
            this.wifiTabPage.Text = "WiFi";
            this.wifiTabPage.UseVisualStyleBackColor = true;
            // 
            // apTabPage
            // 
            this.apTabPage.Controls.Add(this.apStatusLabel);
            this.apTabPage.Controls.Add(this.switchButtonBox);
            this.apTabPage.Controls.Add(this.apStatusCheckBtn);
            this.apTabPage.Controls.Add(this.label23);
            this.apTabPage.Controls.Add(this.setAPBtn);
            this.apTabPage.Controls.Add(this.label15);
            this.apTabPage.Controls.Add(this.apEnableDHCPCheckBox);
            this.apTabPage.Controls.Add(this.label16);
            this.apTabPage.Controls.Add(this.appSsidText);
            this.apTabPage.Controls.Add(this.label17);
            this.apTabPage.Controls.Add(this.label18);
            this.apTabPage.Controls.Add(this.apPwdCheckBox);
            this.apTabPage.Controls.Add(this.apSsidPwdText);
            this.apTabPage.Controls.Add(this.label19);
            this.apTabPage.Controls.Add(this.apSubnetMaskTextBox);
            this.apTabPage.Controls.Add(this.apIPAddressTextBox);
            this.apTabPage.Location = new System.Drawing.Point(4, 29);
            this.apTabPage.Name = "apTabPage";
            this.apTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.apTabPage.Size = new System.Drawing.Size(400, 591);
            this.apTabPage.TabIndex = 1;
            this.apTabPage.Text = "AP WiFi";
            this.apTabPage.UseVisualStyleBackColor = true;
            // 
            // apStatusCheckBtn
            // 
            this.apStatusCheckBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.apStatusCheckBtn.Location = new System.Drawing.Point(175, 550);
            this.apStatusCheckBtn.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.apStatusCheckBtn.Name = "apStatusCheckBtn";
            this.apStatusCheckBtn.Size = new System.Drawing.Size(98, 39);
            this.apStatusCheckBtn.TabIndex = 26;
            this.apStatusCheckBtn.Text = "Check";
            this.apStatusCheckBtn.UseVisualStyleBackColor = true;
            this.apStatusCheckBtn.Click += new System.EventHandler(this.OnCheckAPWiFiStatus);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(7, 3);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(76, 20);
            this.label23.TabIndex = 25;
            this.label23.Text = "AP status";
            // 
            // setAPBtn
            // 
            this.setAPBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.setAPBtn.Location = new System.Drawing.Point(281, 550);
            this.setAPBtn.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.setAPBtn.Name = "setAPBtn";
            this.setAPBtn.Size = new System.Drawing.Size(112, 39);
            this.setAPBtn.TabIndex = 23;
            this.setAPBtn.Text = "Settings";
            this.setAPBtn.UseVisualStyleBackColor = true;
            this.setAPBtn.Click += new System.EventHandler(this.OnSetAPWiFi);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.ForeColor = System.Drawing.Color.Blue;
            this.label15.Location = new System.Drawing.Point(92, 113);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(66, 20);
            this.label15.TabIndex = 15;
            this.label15.Text = "(8 -- 32)";
            // 
            // apEnableDHCPCheckBox
            // 
            this.apEnableDHCPCheckBox.AutoSize = true;
            this.apEnableDHCPCheckBox.Location = new System.Drawing.Point(7, 174);
            this.apEnableDHCPCheckBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.apEnableDHCPCheckBox.Name = "apEnableDHCPCheckBox";
            this.apEnableDHCPCheckBox.Size = new System.Drawing.Size(125, 24);
            this.apEnableDHCPCheckBox.TabIndex = 18;
            this.apEnableDHCPCheckBox.Text = "Enable DHCP";
            this.apEnableDHCPCheckBox.UseVisualStyleBackColor = true;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(6, 258);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(103, 20);
            this.label16.TabIndex = 21;
            this.label16.Text = "Subnet Mask";
            // 
            // appSsidText
            // 
            this.appSsidText.Location = new System.Drawing.Point(6, 81);
            this.appSsidText.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.appSsidText.MaxLength = 32;
            this.appSsidText.Name = "appSsidText";
            this.appSsidText.Size = new System.Drawing.Size(361, 27);
            this.appSsidText.TabIndex = 13;
            this.appSsidText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnAPSsidKeyPress);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(6, 202);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(86, 20);
            this.label17.TabIndex = 19;
            this.label17.Text = "IP Address";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(6, 56);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(39, 20);
            this.label18.TabIndex = 12;
            this.label18.Text = "Ssid";
            // 
            // apPwdCheckBox
            // 
            this.apPwdCheckBox.AutoSize = true;
            this.apPwdCheckBox.Location = new System.Drawing.Point(375, 144);
            this.apPwdCheckBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.apPwdCheckBox.Name = "apPwdCheckBox";
            this.apPwdCheckBox.Size = new System.Drawing.Size(18, 17);
            this.apPwdCheckBox.TabIndex = 17;
            this.apPwdCheckBox.UseVisualStyleBackColor = true;
            this.apPwdCheckBox.CheckedChanged += new System.EventHandler(this.OnAPPwdCheckedChange);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(7, 113);
            this.label19.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(78, 20);
            this.label19.TabIndex = 14;
            this.label19.Text = "Password";
            // 
            // apStatusLabel
            // 
            this.apStatusLabel.AutoSize = true;
            this.apStatusLabel.Location = new System.Drawing.Point(95, 29);
            this.apStatusLabel.Name = "apStatusLabel";
            this.apStatusLabel.Size = new System.Drawing.Size(49, 20);
            this.apStatusLabel.TabIndex = 28;
            this.apStatusLabel.Text = "Close";
            // 
            // wifiMultiColumnComboBox
            // 
            this.wifiMultiColumnComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.wifiMultiColumnComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.wifiMultiColumnComboBox.FormattingEnabled = true;
            this.wifiMultiColumnComboBox.Location = new System.Drawing.Point(6, 76);
            this.wifiMultiColumnComboBox.Name = "wifiMultiColumnComboBox";
            this.wifiMultiColumnComboBox.Size = new System.Drawing.Size(386, 28);
            this.wifiMultiColumnComboBox.TabIndex = 102;
            this.wifiMultiColumnComboBox.SelectedIndexChanged += new System.EventHandler(this.OnWifiSelectedChange);
            // 
            // gatewayAddressTextBox
            // 
            this.gatewayAddressTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.gatewayAddressTextBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gatewayAddressTextBox.IsCheckIP = null;
            this.gatewayAddressTextBox.Location = new System.Drawing.Point(200, 37);
            this.gatewayAddressTextBox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gatewayAddressTextBox.Name = "gatewayAddressTextBox";
            this.gatewayAddressTextBox.SelectScreenNodeKey = null;
            this.gatewayAddressTextBox.Size = new System.Drawing.Size(150, 23);
            this.gatewayAddressTextBox.TabIndex = 19;
            // 
            // subMaskAddressTextBox
            // 
            this.subMaskAddressTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.subMaskAddressTextBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.subMaskAddressTextBox.IsCheckIP = null;
            this.subMaskAddressTextBox.Location = new System.Drawing.Point(6, 87);
            this.subMaskAddressTextBox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.subMaskAddressTextBox.Name = "subMaskAddressTextBox";
            this.subMaskAddressTextBox.SelectScreenNodeKey = null;
            this.subMaskAddressTextBox.Size = new System.Drawing.Size(150, 23);
            this.subMaskAddressTextBox.TabIndex = 17;
            // 
            // ipAddressTextBox
            // 
            this.ipAddressTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ipAddressTextBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ipAddressTextBox.IsCheckIP = null;
            this.ipAddressTextBox.Location = new System.Drawing.Point(6, 37);
            this.ipAddressTextBox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.ipAddressTextBox.Name = "ipAddressTextBox";
            this.ipAddressTextBox.SelectScreenNodeKey = null;
            this.ipAddressTextBox.Size = new System.Drawing.Size(150, 23);
            this.ipAddressTextBox.TabIndex = 13;
            // 
            // serverConfigCheckGroupBox
            // 
            this.serverConfigCheckGroupBox.Checked = false;
            this.serverConfigCheckGroupBox.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.serverConfigCheckGroupBox.Controls.Add(this.enableServerBtn);
            this.serverConfigCheckGroupBox.Controls.Add(this.oneServerCheckGroupBox);
            this.serverConfigCheckGroupBox.Controls.Add(this.serverDomainTextBox);
            this.serverConfigCheckGroupBox.Controls.Add(this.webServerGroupBox);
            this.serverConfigCheckGroupBox.Controls.Add(this.checkBoxCustom);
            this.serverConfigCheckGroupBox.Controls.Add(this.webServerRadioBtn);
            this.serverConfigCheckGroupBox.Controls.Add(this.localServerRadioBtn);
            this.serverConfigCheckGroupBox.Controls.Add(this.userIDTxt);
            this.serverConfigCheckGroupBox.Controls.Add(this.label20);
            this.serverConfigCheckGroupBox.Controls.Add(this.serverIPAddressTextBox);
            this.serverConfigCheckGroupBox.Controls.Add(this.serverPortNumeric);
            this.serverConfigCheckGroupBox.Controls.Add(this.label21);
            this.serverConfigCheckGroupBox.Controls.Add(this.label22);
            this.serverConfigCheckGroupBox.Controls.Add(this.label7);
            this.serverConfigCheckGroupBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.serverConfigCheckGroupBox.Location = new System.Drawing.Point(6, 177);
            this.serverConfigCheckGroupBox.Name = "serverConfigCheckGroupBox";
            this.serverConfigCheckGroupBox.Size = new System.Drawing.Size(376, 200);
            this.serverConfigCheckGroupBox.TabIndex = 103;
            this.serverConfigCheckGroupBox.TabStop = false;
            this.serverConfigCheckGroupBox.Text = "iLEDCloud";
            this.serverConfigCheckGroupBox.CheckedChanged += new System.EventHandler(this.OnServerCheckChange);
            // 
            // enableServerBtn
            // 
            this.enableServerBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.enableServerBtn.Location = new System.Drawing.Point(205, 168);
            this.enableServerBtn.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.enableServerBtn.Name = "enableServerBtn";
            this.enableServerBtn.Size = new System.Drawing.Size(118, 28);
            this.enableServerBtn.TabIndex = 45;
            this.enableServerBtn.Text = "Start server";
            this.enableServerBtn.UseVisualStyleBackColor = true;
            this.enableServerBtn.Click += new System.EventHandler(this.OnEnableServer);
            // 
            // oneServerCheckGroupBox
            // 
            this.oneServerCheckGroupBox.Checked = false;
            this.oneServerCheckGroupBox.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.oneServerCheckGroupBox.Controls.Add(this.webInternationRadioButton);
            this.oneServerCheckGroupBox.Controls.Add(this.webChinaRadioButton);
            this.oneServerCheckGroupBox.Controls.Add(this.webFTPIPAddressTextBox);
            this.oneServerCheckGroupBox.Controls.Add(this.webFTPPortNumericUpDown);
            this.oneServerCheckGroupBox.Controls.Add(this.label10);
            this.oneServerCheckGroupBox.Controls.Add(this.label11);
            this.oneServerCheckGroupBox.Controls.Add(this.webServerCustomCheckBox);
            this.oneServerCheckGroupBox.Controls.Add(this.webUserNameTextBox);
            this.oneServerCheckGroupBox.Controls.Add(this.label6);
            this.oneServerCheckGroupBox.Controls.Add(this.webServerIPAddressTextBox);
            this.oneServerCheckGroupBox.Controls.Add(this.webServerPortNumericUpDown);
            this.oneServerCheckGroupBox.Controls.Add(this.label8);
            this.oneServerCheckGroupBox.Controls.Add(this.label9);
            this.oneServerCheckGroupBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.oneServerCheckGroupBox.Location = new System.Drawing.Point(0, 0);
            this.oneServerCheckGroupBox.Name = "oneServerCheckGroupBox";
            this.oneServerCheckGroupBox.Size = new System.Drawing.Size(376, 196);
            this.oneServerCheckGroupBox.TabIndex = 104;
            this.oneServerCheckGroupBox.TabStop = false;
            this.oneServerCheckGroupBox.Text = "iLEDCloud";
            // 
            // webInternationRadioButton
            // 
            this.webInternationRadioButton.AutoSize = true;
            this.webInternationRadioButton.Location = new System.Drawing.Point(215, 26);
            this.webInternationRadioButton.Name = "webInternationRadioButton";
            this.webInternationRadioButton.Size = new System.Drawing.Size(122, 24);
            this.webInternationRadioButton.TabIndex = 43;
            this.webInternationRadioButton.TabStop = true;
            this.webInternationRadioButton.Text = "International";
            this.webInternationRadioButton.UseVisualStyleBackColor = true;
            this.webInternationRadioButton.CheckedChanged += new System.EventHandler(this.OnYQWebServerStyleChange);
            // 
            // webChinaRadioButton
            // 
            this.webChinaRadioButton.AutoSize = true;
            this.webChinaRadioButton.Checked = true;
            this.webChinaRadioButton.Location = new System.Drawing.Point(21, 26);
            this.webChinaRadioButton.Name = "webChinaRadioButton";
            this.webChinaRadioButton.Size = new System.Drawing.Size(70, 24);
            this.webChinaRadioButton.TabIndex = 42;
            this.webChinaRadioButton.TabStop = true;
            this.webChinaRadioButton.Text = "China";
            this.webChinaRadioButton.UseVisualStyleBackColor = true;
            this.webChinaRadioButton.CheckedChanged += new System.EventHandler(this.OnYQWebServerStyleChange);
            // 
            // webFTPIPAddressTextBox
            // 
            this.webFTPIPAddressTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.webFTPIPAddressTextBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.webFTPIPAddressTextBox.IsCheckIP = null;
            this.webFTPIPAddressTextBox.Location = new System.Drawing.Point(8, 115);
            this.webFTPIPAddressTextBox.Margin = new System.Windows.Forms.Padding(4, 7, 4, 7);
            this.webFTPIPAddressTextBox.Name = "webFTPIPAddressTextBox";
            this.webFTPIPAddressTextBox.SelectScreenNodeKey = null;
            this.webFTPIPAddressTextBox.Size = new System.Drawing.Size(152, 26);
            this.webFTPIPAddressTextBox.TabIndex = 41;
            // 
            // webFTPPortNumericUpDown
            // 
            this.webFTPPortNumericUpDown.Enabled = false;
            this.webFTPPortNumericUpDown.Location = new System.Drawing.Point(204, 115);
            this.webFTPPortNumericUpDown.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.webFTPPortNumericUpDown.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.webFTPPortNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.webFTPPortNumericUpDown.Name = "webFTPPortNumericUpDown";
            this.webFTPPortNumericUpDown.Size = new System.Drawing.Size(153, 27);
            this.webFTPPortNumericUpDown.TabIndex = 40;
            this.webFTPPortNumericUpDown.Value = new decimal(new int[] {
            8009,
            0,
            0,
            0});
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(204, 98);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(120, 20);
            this.label10.TabIndex = 39;
            this.label10.Text = "FTP server port";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 98);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(162, 20);
            this.label11.TabIndex = 38;
            this.label11.Text = "FTP server IP address";
            // 
            // webServerCustomCheckBox
            // 
            this.webServerCustomCheckBox.AutoSize = true;
            this.webServerCustomCheckBox.Location = new System.Drawing.Point(4, 170);
            this.webServerCustomCheckBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.webServerCustomCheckBox.Name = "webServerCustomCheckBox";
            this.webServerCustomCheckBox.Size = new System.Drawing.Size(87, 24);
            this.webServerCustomCheckBox.TabIndex = 37;
            this.webServerCustomCheckBox.Text = "Custom";
            this.webServerCustomCheckBox.UseVisualStyleBackColor = true;
            // 
            // webUserNameTextBox
            // 
            this.webUserNameTextBox.Location = new System.Drawing.Point(5, 170);
            this.webUserNameTextBox.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.webUserNameTextBox.MaxLength = 12;
            this.webUserNameTextBox.Name = "webUserNameTextBox";
            this.webUserNameTextBox.Size = new System.Drawing.Size(153, 27);
            this.webUserNameTextBox.TabIndex = 36;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(5, 149);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(86, 20);
            this.label6.TabIndex = 35;
            this.label6.Text = "User name";
            // 
            // webServerIPAddressTextBox
            // 
            this.webServerIPAddressTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.webServerIPAddressTextBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.webServerIPAddressTextBox.IsCheckIP = null;
            this.webServerIPAddressTextBox.Location = new System.Drawing.Point(8, 71);
            this.webServerIPAddressTextBox.Margin = new System.Windows.Forms.Padding(4, 7, 4, 7);
            this.webServerIPAddressTextBox.Name = "webServerIPAddressTextBox";
            this.webServerIPAddressTextBox.SelectScreenNodeKey = null;
            this.webServerIPAddressTextBox.Size = new System.Drawing.Size(152, 26);
            this.webServerIPAddressTextBox.TabIndex = 34;
            // 
            // webServerPortNumericUpDown
            // 
            this.webServerPortNumericUpDown.Enabled = false;
            this.webServerPortNumericUpDown.Location = new System.Drawing.Point(204, 70);
            this.webServerPortNumericUpDown.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.webServerPortNumericUpDown.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.webServerPortNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.webServerPortNumericUpDown.Name = "webServerPortNumericUpDown";
            this.webServerPortNumericUpDown.Size = new System.Drawing.Size(153, 27);
            this.webServerPortNumericUpDown.TabIndex = 30;
            this.webServerPortNumericUpDown.Value = new decimal(new int[] {
            8009,
            0,
            0,
            0});
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(204, 52);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(91, 20);
            this.label8.TabIndex = 29;
            this.label8.Text = "Server Port";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 53);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(137, 20);
            this.label9.TabIndex = 28;
            this.label9.Text = "Server IP Address";
            // 
            // serverDomainTextBox
            // 
            this.serverDomainTextBox.Location = new System.Drawing.Point(204, 145);
            this.serverDomainTextBox.Name = "serverDomainTextBox";
            this.serverDomainTextBox.Size = new System.Drawing.Size(153, 27);
            this.serverDomainTextBox.TabIndex = 44;
            // 
            // webServerGroupBox
            // 
            this.webServerGroupBox.Controls.Add(this.internationalRadioButton);
            this.webServerGroupBox.Controls.Add(this.chinaRadioButton);
            this.webServerGroupBox.Location = new System.Drawing.Point(5, 37);
            this.webServerGroupBox.Name = "webServerGroupBox";
            this.webServerGroupBox.Size = new System.Drawing.Size(355, 44);
            this.webServerGroupBox.TabIndex = 40;
            this.webServerGroupBox.TabStop = false;
            // 
            // internationalRadioButton
            // 
            this.internationalRadioButton.AutoSize = true;
            this.internationalRadioButton.Location = new System.Drawing.Point(200, 18);
            this.internationalRadioButton.Name = "internationalRadioButton";
            this.internationalRadioButton.Size = new System.Drawing.Size(122, 24);
            this.internationalRadioButton.TabIndex = 41;
            this.internationalRadioButton.TabStop = true;
            this.internationalRadioButton.Text = "International";
            this.internationalRadioButton.UseVisualStyleBackColor = true;
            this.internationalRadioButton.CheckedChanged += new System.EventHandler(this.OnWebServerStyleChange);
            // 
            // chinaRadioButton
            // 
            this.chinaRadioButton.AutoSize = true;
            this.chinaRadioButton.Checked = true;
            this.chinaRadioButton.Location = new System.Drawing.Point(6, 18);
            this.chinaRadioButton.Name = "chinaRadioButton";
            this.chinaRadioButton.Size = new System.Drawing.Size(70, 24);
            this.chinaRadioButton.TabIndex = 40;
            this.chinaRadioButton.TabStop = true;
            this.chinaRadioButton.Text = "China";
            this.chinaRadioButton.UseVisualStyleBackColor = true;
            this.chinaRadioButton.CheckedChanged += new System.EventHandler(this.OnWebServerStyleChange);
            // 
            // checkBoxCustom
            // 
            this.checkBoxCustom.AutoSize = true;
            this.checkBoxCustom.Location = new System.Drawing.Point(6, 169);
            this.checkBoxCustom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkBoxCustom.Name = "checkBoxCustom";
            this.checkBoxCustom.Size = new System.Drawing.Size(87, 24);
            this.checkBoxCustom.TabIndex = 37;
            this.checkBoxCustom.Text = "Custom";
            this.checkBoxCustom.UseVisualStyleBackColor = true;
            this.checkBoxCustom.CheckedChanged += new System.EventHandler(this.OnWebCustomCheckChange);
            // 
            // webServerRadioBtn
            // 
            this.webServerRadioBtn.AutoSize = true;
            this.webServerRadioBtn.Location = new System.Drawing.Point(207, 17);
            this.webServerRadioBtn.Name = "webServerRadioBtn";
            this.webServerRadioBtn.Size = new System.Drawing.Size(104, 24);
            this.webServerRadioBtn.TabIndex = 39;
            this.webServerRadioBtn.TabStop = true;
            this.webServerRadioBtn.Text = "iLEDCloud";
            this.webServerRadioBtn.UseVisualStyleBackColor = true;
            // 
            // localServerRadioBtn
            // 
            this.localServerRadioBtn.AutoSize = true;
            this.localServerRadioBtn.Checked = true;
            this.localServerRadioBtn.Location = new System.Drawing.Point(10, 17);
            this.localServerRadioBtn.Name = "localServerRadioBtn";
            this.localServerRadioBtn.Size = new System.Drawing.Size(119, 24);
            this.localServerRadioBtn.TabIndex = 38;
            this.localServerRadioBtn.TabStop = true;
            this.localServerRadioBtn.Text = "Local Server";
            this.localServerRadioBtn.UseVisualStyleBackColor = true;
            this.localServerRadioBtn.CheckedChanged += new System.EventHandler(this.OnServerStyleChange);
            // 
            // userIDTxt
            // 
            this.userIDTxt.Location = new System.Drawing.Point(6, 145);
            this.userIDTxt.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.userIDTxt.MaxLength = 128;
            this.userIDTxt.Name = "userIDTxt";
            this.userIDTxt.Size = new System.Drawing.Size(152, 27);
            this.userIDTxt.TabIndex = 36;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(5, 126);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(86, 20);
            this.label20.TabIndex = 35;
            this.label20.Text = "User name";
            // 
            // serverIPAddressTextBox
            // 
            this.serverIPAddressTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.serverIPAddressTextBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.serverIPAddressTextBox.IsCheckIP = null;
            this.serverIPAddressTextBox.Location = new System.Drawing.Point(6, 98);
            this.serverIPAddressTextBox.Margin = new System.Windows.Forms.Padding(4, 7, 4, 7);
            this.serverIPAddressTextBox.Name = "serverIPAddressTextBox";
            this.serverIPAddressTextBox.SelectScreenNodeKey = null;
            this.serverIPAddressTextBox.Size = new System.Drawing.Size(152, 26);
            this.serverIPAddressTextBox.TabIndex = 34;
            // 
            // serverPortNumeric
            // 
            this.serverPortNumeric.Enabled = false;
            this.serverPortNumeric.Location = new System.Drawing.Point(205, 97);
            this.serverPortNumeric.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.serverPortNumeric.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.serverPortNumeric.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.serverPortNumeric.Name = "serverPortNumeric";
            this.serverPortNumeric.Size = new System.Drawing.Size(153, 27);
            this.serverPortNumeric.TabIndex = 30;
            this.serverPortNumeric.Value = new decimal(new int[] {
            8009,
            0,
            0,
            0});
            this.serverPortNumeric.ValueChanged += new System.EventHandler(this.OnServerPortChange);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(201, 81);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(91, 20);
            this.label21.TabIndex = 29;
            this.label21.Text = "Server Port";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(2, 81);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(137, 20);
            this.label22.TabIndex = 28;
            this.label22.Text = "Server IP Address";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(201, 126);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(159, 20);
            this.label7.TabIndex = 44;
            this.label7.Text = "Server domain name";
            // 
            // multiColumnComboBox
            // 
            this.multiColumnComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.multiColumnComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.multiColumnComboBox.FormattingEnabled = true;
            this.multiColumnComboBox.Location = new System.Drawing.Point(6, 22);
            this.multiColumnComboBox.Name = "multiColumnComboBox";
            this.multiColumnComboBox.Size = new System.Drawing.Size(350, 28);
            this.multiColumnComboBox.TabIndex = 100;
            this.multiColumnComboBox.SelectedIndexChanged += new System.EventHandler(this.OnScreenListsSelectChange);
            // 
            // switchButtonBox
            // 
            this.switchButtonBox.BackColor = System.Drawing.Color.Transparent;
            this.switchButtonBox.Checked = false;
            this.switchButtonBox.FalseColor = System.Drawing.Color.FromArgb(189, 189, 189);
            this.switchButtonBox.FalseTextColr = System.Drawing.Color.White;
            this.switchButtonBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.switchButtonBox.Location = new System.Drawing.Point(6, 22);
            this.switchButtonBox.Name = "switchButtonBox";
            this.switchButtonBox.Size = new System.Drawing.Size(83, 31);
            this.switchButtonBox.SwitchType = LedshowYQ.UtilsView.SwitchType.Ellipse;
            this.switchButtonBox.TabIndex = 27;
            this.switchButtonBox.Texts = null;
            this.switchButtonBox.TrueColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(77)))), ((int)(((byte)(59)))));
            this.switchButtonBox.TrueTextColr = System.Drawing.Color.White;
            this.switchButtonBox.CheckedChanged += new System.EventHandler(this.OnAPStatusChange);
            // 
            // apSubnetMaskTextBox
            // 
            this.apSubnetMaskTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.apSubnetMaskTextBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.apSubnetMaskTextBox.IsCheckIP = null;
            this.apSubnetMaskTextBox.Location = new System.Drawing.Point(11, 283);
            this.apSubnetMaskTextBox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.apSubnetMaskTextBox.Name = "apSubnetMaskTextBox";
            this.apSubnetMaskTextBox.SelectScreenNodeKey = null;
            this.apSubnetMaskTextBox.Size = new System.Drawing.Size(150, 26);
            this.apSubnetMaskTextBox.TabIndex = 22;
            // 
            // apIPAddressTextBox
            // 
            this.apIPAddressTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.apIPAddressTextBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.apIPAddressTextBox.IsCheckIP = null;
            this.apIPAddressTextBox.Location = new System.Drawing.Point(11, 227);
            this.apIPAddressTextBox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.apIPAddressTextBox.Name = "apIPAddressTextBox";
            this.apIPAddressTextBox.SelectScreenNodeKey = null;
            this.apIPAddressTextBox.Size = new System.Drawing.Size(150, 26);
            this.apIPAddressTextBox.TabIndex = 20;
            // 
            // WIFIForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(432, 672);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.statusStrip1);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WIFIForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "WIFI configuration";
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.staticIPGroupBox.ResumeLayout(false);
            this.staticIPGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.portNumeric)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.wifiTabPage.ResumeLayout(false);
            this.wifiTabPage.PerformLayout();
            this.apTabPage.ResumeLayout(false);
            this.apTabPage.PerformLayout();
            this.serverConfigCheckGroupBox.ResumeLayout(false);
            this.serverConfigCheckGroupBox.PerformLayout();
            this.oneServerCheckGroupBox.ResumeLayout(false);
            this.oneServerCheckGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.webFTPPortNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.webServerPortNumericUpDown)).EndInit();
            this.webServerGroupBox.ResumeLayout(false);
            this.webServerGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.serverPortNumeric)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button connectBtn;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel_Status;
        private System.Windows.Forms.Button refreshBtn;
        /// <summary>
        /// MaxLength 64 limits the WiFi password typed here.
        /// </summary>
        private System.Windows.Forms.TextBox pwdText;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button disConnectBtn;
        /// <summary>
        /// Despite its name this is the progress bar, whose value OnUpdatePropress sets from the
        /// progress percentage.
        /// </summary>
        private System.Windows.Forms.ToolStripProgressBar toolStripStatusLabel;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.CheckBox pwdCheckbox;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox staticIPGroupBox;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Range 10–65535, designer default 5005; OnOpenWifi sends its value as tcp_port.
        /// </summary>
        private System.Windows.Forms.NumericUpDown portNumeric;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.RadioButton staticIPRadioBtn;
        private System.Windows.Forms.RadioButton dhcpRadioBtn;
        /// <summary>
        /// MaxLength 15 limits typing only; OnWifiSelectedChange can place a longer scanned SSID
        /// here.
        /// </summary>
        private System.Windows.Forms.TextBox ssidText;
        private System.Windows.Forms.Label label12;
        private UtilsView.IPAddressTextBox gatewayAddressTextBox;
        private UtilsView.IPAddressTextBox subMaskAddressTextBox;
        private UtilsView.IPAddressTextBox ipAddressTextBox;
        /// <summary>
        /// Controller list bound to dataTable; changing its selection runs
        /// OnScreenListsSelectChange.
        /// </summary>
        private MultiColumnComboBoxDemo.MultiColumnComboBox multiColumnComboBox;
        private System.Windows.Forms.Label label13;
        /// <summary>
        /// Network list bound to wifiDataTable; changing its selection copies the SSID into
        /// ssidText.
        /// </summary>
        private MultiColumnComboBoxDemo.MultiColumnComboBox wifiMultiColumnComboBox;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Button refreshButton;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage wifiTabPage;
        private System.Windows.Forms.TabPage apTabPage;
        private UtilsView.IPAddressTextBox apSubnetMaskTextBox;
        private UtilsView.IPAddressTextBox apIPAddressTextBox;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.CheckBox apEnableDHCPCheckBox;
        private System.Windows.Forms.Label label16;
        /// <summary>
        /// MaxLength 32, with OnAPSsidKeyPress allowing only ASCII letters, digits and backspace.
        /// </summary>
        private System.Windows.Forms.TextBox appSsidText;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.CheckBox apPwdCheckBox;
        /// <summary>
        /// MaxLength 32 here together with the 8-character minimum in OnSetAPWiFi gives the 8 to 32
        /// range shown on the form.
        /// </summary>
        private System.Windows.Forms.TextBox apSsidPwdText;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Button setAPBtn;
        /// <summary>
        /// Cloud server group, placed inside serverConfigCheckGroupBox; OnScreenListsSelectChange
        /// shows it for first-generation controllers and hides it for second-generation ones.
        /// </summary>
        private UtilsView.CheckGroupBox oneServerCheckGroupBox;
        private System.Windows.Forms.RadioButton webInternationRadioButton;
        private System.Windows.Forms.RadioButton webChinaRadioButton;
        private UtilsView.IPAddressTextBox webFTPIPAddressTextBox;
        private System.Windows.Forms.NumericUpDown webFTPPortNumericUpDown;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.CheckBox webServerCustomCheckBox;
        private System.Windows.Forms.TextBox webUserNameTextBox;
        private System.Windows.Forms.Label label6;
        private UtilsView.IPAddressTextBox webServerIPAddressTextBox;
        private System.Windows.Forms.NumericUpDown webServerPortNumericUpDown;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        /// <summary>
        /// Server-mode group; its CheckedChanged runs OnServerCheckChange, and OnOpenWifi reads its
        /// Checked state to choose network_mode.
        /// </summary>
        private UtilsView.CheckGroupBox serverConfigCheckGroupBox;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox serverDomainTextBox;
        private System.Windows.Forms.CheckBox checkBoxCustom;
        private System.Windows.Forms.GroupBox webServerGroupBox;
        private System.Windows.Forms.RadioButton internationalRadioButton;
        private System.Windows.Forms.RadioButton chinaRadioButton;
        private System.Windows.Forms.RadioButton webServerRadioBtn;
        private System.Windows.Forms.RadioButton localServerRadioBtn;
        private System.Windows.Forms.TextBox userIDTxt;
        private System.Windows.Forms.Label label20;
        private UtilsView.IPAddressTextBox serverIPAddressTextBox;
        /// <summary>
        /// Range 1–65535, designer default 8009; configured values outside this range make the
        /// Value assignments throw, and those handlers only log the error.
        /// </summary>
        private System.Windows.Forms.NumericUpDown serverPortNumeric;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Button enableServerBtn;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Button apStatusCheckBtn;
        /// <summary>
        /// Hotspot on/off switch; its CheckedChanged runs OnAPStatusChange, and the status query
        /// sets it from the controller's reply.
        /// </summary>
        private UtilsView.SwitchButtonBox switchButtonBox;
        private System.Windows.Forms.Label apStatusLabel;
        #endregion
    }
}
