/*
 * Lists the controller cards found by a network broadcast scan, suggests an IP address for each,
 * and sends screen parameters for the chosen card on a background worker. Config stores the scan
 * dictionary, the node selected in the main form and the PC address, then builds the table that
 * backs the multi-column combo box, only once per form. The refresh button merges in cards that
 * have since appeared in the main form's broadcast list and drops rows whose card has gone. Each
 * selection change decodes the card's broadcast record into tempScreenNode, a clone of the main
 * form's node, which the Settings button hands to GroupSetupUtils through screensendinfo. Progress
 * text comes back through the CommShowNoticeMessage event, ReportProgress and the status label, so
 * a card must be selected before Settings has anything to send.
 */
using LedshowYQ.GlobalView;
using LedshowYQ.Model;
using LedshowYQ.Utils;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Alrerel.Xml;
using System.Xml;
using System.Text;
using LedshowYQ.BrireLix;
using Ledshow.Controller;

namespace LedshowYQ.CommView
{
    public partial class MultiScreenParamtersForm : Form
    {
        /// <summary>
        /// Performs the actual send. Its CommShowNoticeMessage event is wired in the constructor,
        /// and OnSettingClick recreates it if it is ever null, which leaves the new instance
        /// without that subscription.
        /// </summary>
        private GroupSetupUtils setupUtils;
        public IDictionary<string, string> SetIPLists { get; set; }

        /// <summary>
        /// 发送多屏设置的命令
        /// </summary>
        private LedshowYQ.BrireLix.ScreenSendInfo screensendinfo;
        /// <summary>
        /// Runs OnDoWorkAnimate. Progress reporting is on and cancellation is off. IsBusy also
        /// decides whether OnCommShowNoticeMessage routes text through ReportProgress or writes the
        /// label directly.
        /// </summary>
        private BackgroundWorker bgWorker;
        /// <summary>
        /// Keyed by sequence ID. Each value is either a BroadCast or a BroadCast2 record, and the
        /// code branches on that type wherever it reads one. OnRefreshClick replaces it with the
        /// main form's live list.
        /// </summary>
        private ConcurrentDictionary<string, object> broadCasts;
        /// <summary>
        /// Data source of the combo box. Column 0 holds the status image, column 1 the ScreenLists
        /// entry (read back everywhere as drv[1]) and column 2 the reported IP text. Rows are
        /// appended and removed, and the table itself is never recreated.
        /// </summary>
        private DataTable dataTable;
        /// <summary>
        /// Stays true until OnInitalScreenList finishes without an exception. After that, Config
        /// calls leave the list untouched and only OnRefreshClick changes it.
        /// </summary>
        private bool firstIntial;
        /// <summary>
        /// The node selected in the main form. It takes part in preselecting a row and is cloned as
        /// the template for tempScreenNode on every selection change.
        /// </summary>
        private LedshowYQ.Model.ScreenNode mainFormSelectSN;
        /// <summary>
        /// The entry chosen last. On a rebuild its row is preferred over the main form's node when
        /// picking the initial selection.
        /// </summary>
        private ScreenLists selectScreen;
        private object selectBC;

        /// <summary>
        /// 多屏设置的临时节点
        /// </summary>
        private LedshowYQ.Model.ScreenNode tempScreenNode;

        /// <summary>
        /// 来自PC设置的多屏的IP地址
        /// </summary>
        private string pcIP;

        /// <summary>
        /// onlineImg marks rows whose card matches no configured screen node, and bindingImg marks
        /// rows that do. offlineImg is loaded here but not placed in any row by this code.
        /// </summary>
        public Image onlineImg;
        public Image offlineImg;

        /// <summary>
        /// 已绑定屏的Image
        /// </summary>
        public Image bindingImg;

        /// <summary>
        /// Sequence ID whose row is preselected, overriding both other matches. OnInitalScreenList
        /// calls Equals on it, so it has to be set before Config. A null value makes the build
        /// throw; the error is logged and the list stays unbuilt.
        /// </summary>
        public string ScreenKey { get; set; }

        public MultiScreenParamtersForm()
        {
            InitializeComponent();
            // The form is localized twice: first with the English culture, then with the
            // configured language, whose name has '_' turned into '-' so CultureInfo accepts it.
            // Each Localize is preceded by Revert with the same store, so the texts are taken
            // again from the saved originals rather than from the previous pass.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
            GNU.Gettext.WinForms.Localizer.Revert(this, store);
            GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);
            //2.设置当前语言
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
            GNU.Gettext.WinForms.Localizer.Revert(this, store);
            //3.刷新当前界面
            GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);


            // Reused for every send. Only its Hwnd, ThreadType and ScreenInfo are set, by
            // OnSettingClick.
            this.screensendinfo = new ScreenSendInfo();
            this.setupUtils = new GroupSetupUtils();

            this.SetIPLists = new Dictionary<string, string>();

            // Status messages from the setup utility arrive through this handler, possibly on the
            // worker thread.
            this.setupUtils.CommShowNoticeMessage += new GroupSetupUtils.CommShowNoticeMessageHandler(OnCommShowNoticeMessage);
            this.firstIntial = true;

            // The three status images are read from the image folder under the application path. A
            // missing file makes FromFile throw, and the constructor fails.
            this.onlineImg = Image.FromFile(GobalData.appPath + "/image/online.png");
            this.offlineImg = Image.FromFile(GobalData.appPath + "/image/offline.png");
            this.bindingImg = Image.FromFile(GobalData.appPath + "/image/binding.png");
            // The table name is also what OnInitalScreenList assigns as the combo box's
            // DisplayMember.
            this.dataTable = new DataTable("Add Screen");
            this.dataTable.Columns.Add("Images", typeof(Image));
            // The entry is stored whole, so handlers can reach its SeqID, SearchObject and
            // LikePCIP from the selected DataRowView.
            this.dataTable.Columns.Add("Barcode", typeof(ScreenLists));
            this.dataTable.Columns.Add("IP", typeof(string));

            this.bgWorker = new BackgroundWorker();
            this.bgWorker.WorkerReportsProgress = true;
            this.bgWorker.WorkerSupportsCancellation = false;

            // Removing each handler before adding it keeps exactly one subscription per event. On
            // a freshly created worker the removal has no effect.
            this.bgWorker.DoWork -= new DoWorkEventHandler(OnDoWorkAnimate);
            this.bgWorker.DoWork += new DoWorkEventHandler(OnDoWorkAnimate);

            this.bgWorker.ProgressChanged -= new ProgressChangedEventHandler(OnUpdatePropress);
            this.bgWorker.ProgressChanged += new ProgressChangedEventHandler(OnUpdatePropress);

            this.bgWorker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(OnRunwWorkerCompleted);
            this.bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnRunwWorkerCompleted);
        }

        /// <summary>
        /// 为Form设置参数
        /// </summary>
        /// <param name="broadCasts">扫描到的广播包信息</param>
        /// <param name="pcIP">PC的IP地址信息</param>
        public void Config(ConcurrentDictionary<string, object> broadCasts, LedshowYQ.Model.ScreenNode selectSN, string pcIP, bool onlyReload = false)
        {
            // Any exception is logged and swallowed. OnInitalScreenList's result does not change
            // what Config does.
            try
            {
                this.broadCasts = broadCasts;
                this.mainFormSelectSN = selectSN;
                this.pcIP = pcIP;
                // Builds the list only on the first successful call, because firstIntial is
                // cleared at the end of a successful build.
                if (OnInitalScreenList())
                {

                }
            }
            catch (Exception err)
            {
                logger.ErrorFormat("Config >> ERROR>{0:s}", err.Message);
            }
        }

        /// <summary>
        /// 加载扫描到的列表名例表
        /// </summary>
        private bool OnInitalScreenList()
        {
            try
            {
                // Once built, the table is kept. Later selections and additions come only from
                // user actions and OnRefreshClick.
                if (!firstIntial)
                {
                    return true;
                }
                // rowIndex counts rows added so far, and selectIndex remembers the row to
                // preselect. Both are positions in the table.
                int selectIndex = 0;
                int rowIndex = 0;
                // Host number for the first suggested address. It moves on after every row, so
                // with three off-subnet cards and no conflicts the suggestions are .2, .3 and .4.
                int offsetVal = 2;//下一个IP地址偏移量
                foreach (KeyValuePair<string, object> info in broadCasts)
                {
                    var key = info.Key;
                    var value = info.Value;
                    ScreenLists sl = new ScreenLists();
                    sl.SearchObject = value;
                    sl.SeqID = key;
                    // Searches the direct children of every group under the root node
                    // ScreenNodes[0] for a screen with the same sequence ID, ignoring case. If
                    // several match, the last one found is bound to the entry.
                    for (int j = 0; j < GobalData.ScreenNodes[0].Children.Count; j++)
                    {
                        var grp = (GroupNode)GobalData.ScreenNodes[0].Children[j];
                        foreach (var child in grp.Children)
                        {
                            if (child is ScreenNode)
                            {
                                ScreenNode sn = (ScreenNode)child;
                                if (sn.Obj.seq_id.Equals(key, StringComparison.CurrentCultureIgnoreCase))
                                {
                                    sl.ScreenObj = sn;
                                }
                            }
                        }
                    }
                    string getIPValue = "";
                    switch (value)
                    {
                        case BroadCast screenInfo:
                            getIPValue = (screenInfo.IP[0] + "." + screenInfo.IP[1] + "." + screenInfo.IP[2] + "." + screenInfo.IP[3]);
                            break;
                        case BroadCast2 screenInfo:
                            getIPValue = System.Text.Encoding.Unicode.GetString(screenInfo.ip);
                            getIPValue = getIPValue.Split('\0')[0];
                            getIPValue = getIPValue.Replace("&#x0;", "");
                            getIPValue = getIPValue.Replace("쳌", "");
                            break;
                        default:
                            break;
                    }
                    // A row matching the previously selected entry wins, or otherwise the main
                    // form's node. Since every later match overwrites selectIndex, the last
                    // matching row in enumeration order is the one that counts.
                    if (selectScreen != null && !string.IsNullOrEmpty(selectScreen.SeqID) && selectScreen.SeqID.Equals(key, StringComparison.CurrentCultureIgnoreCase))
                    {
                        selectIndex = rowIndex;
                    }
                    else if (mainFormSelectSN != null && !string.IsNullOrEmpty(mainFormSelectSN.Obj.seq_id) && mainFormSelectSN.Obj.seq_id.Equals(key, StringComparison.CurrentCultureIgnoreCase))
                    {
                        selectIndex = rowIndex;
                    }
                    // The ScreenKey check runs separately, so a match here overrides the two
                    // checks above for that row.
                    if (ScreenKey.Equals(key, StringComparison.CurrentCultureIgnoreCase))
                    {
                        selectIndex = rowIndex;
                    }
                    // The first three octets of the PC and the card are compared. If they differ,
                    // or the card reports no such address, the card is treated as being on another
                    // subnet and is offered an address in the PC's a.b.c range. If they match, the
                    // card keeps its own IP as the suggestion.
                    string[] ipValue = string.IsNullOrEmpty(pcIP) ? GobalData.UseIP.Split('.') : pcIP.Split('.');
                    // An empty or non-dotted card address gives fewer than three parts. The test
                    // below then takes the suggestion branch without reading the missing parts.
                    string[] ipValue2 = getIPValue.Split('.');
                    // When Config gave no PC address, GobalData.UseIP provides the subnet. If the
                    // PC IP has fewer than three dots, this index throws.
                    // The build is then abandoned and logged, and firstIntial stays true, so the
                    // next Config call tries again.
                    if (ipValue2.Length < 3 || ipValue[0] != ipValue2[0] || ipValue[1] != ipValue2[1] || ipValue[2] != ipValue2[2])
                    {
                        string ipAddress = ipValue[0] + "." + ipValue[1] + "." + ipValue[2] + "." + offsetVal;
                        if (ipAddress == pcIP)
                        {
                            offsetVal++;
                            ipAddress = ipValue[0] + "." + ipValue[1] + "." + ipValue[2] + "." + offsetVal;
                        }
                        while (!GobalData.OnDetermineIPInfoNoConflict("", ipAddress, GobalData.ScreenNodes, null, out ScreenNode obobj, ""))
                        {
                            offsetVal++;
                            ipAddress = ipValue[0] + "." + ipValue[1] + "." + ipValue[2] + "." + offsetVal;
                        }
                        // Built from the final offsetVal, so it equals the last candidate that
                        // passed the conflict check.
                        sl.LikePCIP = ipValue[0] + "." + ipValue[1] + "." + ipValue[2] + "." + offsetVal;
                    }
                    else
                    {
                        sl.LikePCIP = getIPValue;
                    }
                    // The row's image shows whether the card was matched to a configured node. The
                    // third column keeps the card's own reported address, not the suggestion.
                    dataTable.Rows.Add(sl.ScreenObj != null ? bindingImg : onlineImg, sl, getIPValue);
                    rowIndex++;
                    // Advanced even for rows that kept their own address. Host numbers used for
                    // one row are therefore not offered to the next.
                    offsetVal++;
                }
                // ValueMember points at the ScreenLists column, so SelectedValue is the entry
                // object itself.
                multiColumnComboBox.DataSource = dataTable;
                multiColumnComboBox.DisplayMember = "Add Screen";
                multiColumnComboBox.ValueMember = "Barcode";
                // Settings stays disabled while the list is empty, since OnSettingClick needs a
                // selected row.
                if (dataTable.Rows.Count > 0)
                {
                    settingBtn.Enabled = true;
                    //刚开始并不会触发SelectItem
                    if (selectScreen != null)
                    {
                        // Assigning SelectedIndex raises SelectedIndexChanged, so
                        // OnScreenListsSelectChange fills tempScreenNode for that row. When
                        // neither a previous entry nor a main form node exists, no row is
                        // selected, and Settings has no node until the user picks one.
                        multiColumnComboBox.SelectedIndex = selectIndex;
                    }
                    else if (mainFormSelectSN != null)
                    {
                        this.multiColumnComboBox.SelectedIndex = selectIndex;
                    }
                }
                else
                {
                    settingBtn.Enabled = false;
                }
                // Cleared only after binding succeeds. A failure anywhere above leaves it true, so
                // the next Config call rebuilds.
                firstIntial = false;
                return true;
            }
            catch (Exception err)
            {
                // Rows added before the exception stay in the table. A later rebuild therefore
                // appends to them.
                logger.ErrorFormat("OnInitalScreenList >> ERROR>{0:s}", err.Message);
                return false;
            }
        }
        /// <summary>
        /// 刷新在线控制卡列表
        /// </summary>
        private void OnRefreshClick(object sender, EventArgs e)
        {
            try
            {
                DataRowView drv = (DataRowView)multiColumnComboBox.SelectedItem;
                // The index is saved before clearing. Clearing it raises SelectedIndexChanged with
                // no item, which OnScreenListsSelectChange ignores, so the combo box does not
                // point at rows while they are added and removed.
                var selectScreenIndex = multiColumnComboBox.SelectedIndex;
                this.multiColumnComboBox.SelectedIndex = -1;
                // Locks the main form's list object, so the scan and removal below do not
                // interleave with other code that locks the same object.
                lock (GobalData.MainForm.BroadCastList)
                {
                    // From here on the form shares the main form's dictionary instead of the one
                    // passed to Config.
                    broadCasts = GobalData.MainForm.BroadCastList;
                    // Restarts at 2 on each refresh. It applies only to cards added in this call.
                    int offsetVal = 2;//下一个计算IP地址偏移量
                    foreach (KeyValuePair<string, object> info in broadCasts)
                    {
                        var key = info.Key;
                        var value = info.Value;
                        bool hasExist = false;
                        var sl = new ScreenLists();
                        sl.SearchObject = info.Value;
                        string barcodeValue = "";
                        string getIPValue = "";
                        switch (value)
                        {
                            case BroadCast screenInfo:
                                // BroadCast barcodes are decoded with the system default code
                                // page, and BroadCast2 barcodes as UTF-16 cut at the first NUL.
                                // Both are stripped of padding markers so they can be compared
                                // with row sequence IDs.
                                barcodeValue = System.Text.Encoding.Default.GetString(screenInfo.BarcodeID).Replace("\0", "").Replace("&#x0;", "");
                                getIPValue = (screenInfo.IP[0] + "." + screenInfo.IP[1] + "." + screenInfo.IP[2] + "." + screenInfo.IP[3]);
                                break;
                            case BroadCast2 screenInfo:
                                barcodeValue = System.Text.Encoding.Unicode.GetString(screenInfo.barcode).Split('\0')[0].Replace("&#x0;", "").Replace("쳌", "");
                                getIPValue = System.Text.Encoding.Unicode.GetString(screenInfo.ip);
                                getIPValue = getIPValue.Split('\0')[0];
                                getIPValue = getIPValue.Replace("&#x0;", "");
                                getIPValue = getIPValue.Replace("쳌", "");
                                break;
                            default:
                                break;
                        }
                        sl.SeqID = info.Key;
                        // A card counts as already listed if an existing row's sequence ID equals
                        // the card's key or its non-empty barcode. Such cards are skipped, so
                        // existing rows keep their earlier suggestion and selection state.
                        for (int j = 0; j < multiColumnComboBox.Items.Count; j++)
                        {
                            DataRowView drvs = (DataRowView)multiColumnComboBox.Items[j];
                            ScreenLists slsd = (ScreenLists)drvs[1];
                            if (slsd.SeqID.Equals(info.Key, StringComparison.CurrentCultureIgnoreCase) || (!string.IsNullOrEmpty(barcodeValue) && slsd.SeqID.Equals(barcodeValue, StringComparison.CurrentCultureIgnoreCase)))
                            {
                                hasExist = true;
                                break;
                            }
                        }
                        if (hasExist)
                        {
                            continue;
                        }
                        // Same node binding as the initial build: the last configured screen whose
                        // seq_id matches the key is attached.
                        for (int j = 0; j < GobalData.ScreenNodes[0].Children.Count; j++)
                        {
                            var grp = (GroupNode)GobalData.ScreenNodes[0].Children[j];
                            foreach (var child in grp.Children)
                            {
                                if (child is ScreenNode)
                                {
                                    ScreenNode sn = (ScreenNode)child;
                                    if (sn.Obj.seq_id.Equals(info.Key, StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        sl.ScreenObj = sn;
                                    }
                                }
                            }
                        }

                        // With no PC address from Config, the application-wide UseIP supplies the
                        // subnet, as in the initial build.
                        string[] ipValue;
                        if (!string.IsNullOrEmpty(pcIP))
                        {
                            ipValue = pcIP.Split('.');
                        }
                        else
                        {
                            ipValue = GobalData.UseIP.Split('.');
                        }
                        string[] ipValue2 = getIPValue.Split('.');
                        if (ipValue2.Length < 3 || ipValue[0] != ipValue2[0] || ipValue[1] != ipValue2[1] || ipValue[2] != ipValue2[2])
                        {
                            string ipAddress = ipValue[0] + "." + ipValue[1] + "." + ipValue[2] + "." + offsetVal;
                            if (ipAddress == pcIP)
                            {
                                offsetVal++;
                                ipAddress = ipValue[0] + "." + ipValue[1] + "." + ipValue[2] + "." + offsetVal;
                            }
                            while (!GobalData.OnDetermineIPInfoNoConflict("", ipAddress, GobalData.ScreenNodes, null, out ScreenNode obobj, ""))
                            {
                                offsetVal++;
                                ipAddress = ipValue[0] + "." + ipValue[1] + "." + ipValue[2] + "." + offsetVal;
                            }
                            sl.LikePCIP = ipValue[0] + "." + ipValue[1] + "." + ipValue[2] + "." + offsetVal;
                        }
                        else
                        {
                            sl.LikePCIP = getIPValue;
                        }
                        dataTable.Rows.Add(sl.ScreenObj != null ? bindingImg : onlineImg, sl, getIPValue);
                    }

                    // Second pass: collects the positions of rows whose card is no longer in the
                    // broadcast list, so they can be removed afterwards.
                    IList<int> saveRowIndexs = new List<int>();
                    for (int i = 0; i < multiColumnComboBox.Items.Count; i++)
                    {
                        bool isGoing = true;
                        DataRowView drv1 = (DataRowView)multiColumnComboBox.Items[i];
                        var sl = (ScreenLists)drv1[1];
                        string itemBarcodeValue = "";
                        // The row's barcode is decoded from its stored record the same way as
                        // above. Rows with an unknown record type get an empty barcode and can
                        // only match by sequence ID.
                        switch (sl.SearchObject)
                        {
                            case BroadCast screenInfo:
                                itemBarcodeValue = System.Text.Encoding.Default.GetString(screenInfo.BarcodeID).Replace("\0", "").Replace("&#x0;", "");
                                break;
                            case BroadCast2 screenInfo:
                                itemBarcodeValue = System.Text.Encoding.Unicode.GetString(screenInfo.barcode).Split('\0')[0].Replace("&#x0;", "").Replace("쳌", "");
                                break;
                            default:
                                itemBarcodeValue = "";
                                break;
                        }
                        foreach (KeyValuePair<string, object> info in broadCasts)
                        {
                            var key = info.Key;
                            var value = info.Value;
                            string barcodeValue = "";
                            switch (value)
                            {
                                case BroadCast screenInfo:
                                    barcodeValue = System.Text.Encoding.Default.GetString(screenInfo.BarcodeID).Replace("\0", "").Replace("&#x0;", "");
                                    break;
                                case BroadCast2 screenInfo:
                                    barcodeValue = System.Text.Encoding.Unicode.GetString(screenInfo.barcode).Split('\0')[0].Replace("&#x0;", "").Replace("쳌", "");
                                    break;
                                default:
                                    barcodeValue = "";
                                    break;
                            }
                            // && binds tighter than ||, so a row is kept if its sequence ID equals
                            // the key, or if a non-empty broadcast barcode equals the row's
                            // barcode.
                            if (sl.SeqID.Equals(key, StringComparison.CurrentCultureIgnoreCase) || !string.IsNullOrEmpty(barcodeValue) && itemBarcodeValue.Equals(barcodeValue, StringComparison.CurrentCultureIgnoreCase))
                            {
                                isGoing = false;
                                break;
                            }
                        }
                        if (isGoing)
                        {
                            saveRowIndexs.Add(i);
                        }
                    }
                    // Removes from the highest position down, so deleting one row does not shift
                    // the positions still waiting to be deleted. The guard skips positions past
                    // the end of the table. The combo items follow the table's row order here, so
                    // item positions and row positions agree.
                    for (int i = saveRowIndexs.Count - 1; i >= 0; i--)
                    {
                        if (dataTable.Rows.Count > saveRowIndexs[i])
                        {
                            dataTable.Rows.RemoveAt(saveRowIndexs[i]);
                            // Every removed row that sat before the saved selection moves it up by
                            // one. Example: the selection at 3 with rows 0 and 1 removed becomes
                            // 1. If the selected row itself goes, the index stays and lands on the
                            // row that followed it.
                            if (saveRowIndexs[i] < selectScreenIndex)
                            {
                                selectScreenIndex--;
                            }
                        }
                    }
                    // Keeps the index within the remaining rows. With an empty table it becomes
                    // -1, which leaves nothing selected.
                    if (selectScreenIndex >= dataTable.Rows.Count)
                    {
                        selectScreenIndex = dataTable.Rows.Count - 1;
                    }
                    if (dataTable.Rows.Count > 0)
                    {
                        settingBtn.Enabled = true;
                    }
                    else
                    {
                        settingBtn.Enabled = false;
                    }
                    // Reassigning the source and index makes the combo box pick up the changed
                    // rows. The index assignment fires OnScreenListsSelectChange, which refreshes
                    // tempScreenNode and the title.
                    multiColumnComboBox.DataSource = dataTable;
                    // The previous index is restored, shifted for rows removed before it and kept
                    // within the remaining rows.
                    multiColumnComboBox.SelectedIndex = selectScreenIndex;
                }
                // With no cards left, the title drops the card details that
                // OnScreenListsSelectChange appended.
                if (dataTable.Rows.Count <= 0)
                {
                    this.Text = GobalData.allcatalog.GetString("Quick tuning screen");
                }
            }
            catch (Exception err)
            {
                logger.ErrorFormat("OnRefreshClick >> ERROR>{0:s}", err.Message);
            }
        }
        /// <summary>
        /// 选中列表改变
        /// </summary>
        private void OnScreenListsSelectChange(object sender, EventArgs e)
        {
            try
            {
                // Null when the index is -1, for example while OnRefreshClick clears the selection
                // or after all rows are removed.
                if (multiColumnComboBox.SelectedItem == null)
                {
                    return;
                }
                DataRowView drv = (DataRowView)multiColumnComboBox.SelectedItem;
                var sl = (ScreenLists)drv[1];
                // Stored so that a later rebuild can reselect this entry by sequence ID.
                selectScreen = sl;
                ScreenType screenType = new ScreenType();
                selectBC = sl.SearchObject;
                // Default entries change nothing here, so tempScreenNode and the title keep the
                // values from the previous selection.
                if (!sl.IsDefualt)
                {
                    string barcodeValue = "";
                    string clientMode = "";
                    string ipMode = "";
                    string ipValue = "";
                    string gatewayValue = "";
                    string subNetMask = "";
                    string macValue = "";
                    string pidValue = "";
                    string neworkValue = "";
                    string newIPValue = "";
                    string controllerNameValue = "";
                    int viewWidth = 0;
                    int viewHeight = 0;
                    int netDeviceFlag = 0;
                    int controllerType = 0;
                    string apIpAddress = "";
                    switch (sl.SearchObject)
                    {
                        //BroadCast/BroadCast2 B源结构体 打开2018/7/12
                        case BroadCast screenInfo:
                            // BroadCast fields are fixed byte arrays. Text fields use the default
                            // code page and have NUL padding removed. Addresses and the mask are
                            // joined as dotted decimal numbers.
                            barcodeValue = System.Text.Encoding.Default.GetString(screenInfo.BarcodeID);
                            barcodeValue = barcodeValue.Replace("\0", "");
                            barcodeValue = barcodeValue.Replace("&#x0;", "");
                            clientMode = ClientModeInfo.ClientModeIntToString(screenInfo.ClientMode);
                            ipMode = screenInfo.IPMode == 0 ? GobalData.allcatalog.GetString("DHCP") : GobalData.allcatalog.GetString("Static IP");
                            ipValue = screenInfo.IP[0] + "." + screenInfo.IP[1] + "." + screenInfo.IP[2] + "." + screenInfo.IP[3];
                            gatewayValue = screenInfo.Gate[0] + "." + screenInfo.Gate[1] + "." + screenInfo.Gate[2] + "." + screenInfo.Gate[3];
                            subNetMask = screenInfo.SubNetMask[0] + "." + screenInfo.SubNetMask[1] + "." + screenInfo.SubNetMask[2] + "." + screenInfo.SubNetMask[3];
                            // MAC bytes are joined with colons in decimal, not hexadecimal: bytes
                            // 0 and 17 appear as "0:17".
                            macValue = screenInfo.Mac[0] + ":" + screenInfo.Mac[1] + ":" + screenInfo.Mac[2] + ":" + screenInfo.Mac[3] + ":" + screenInfo.Mac[4] + ":" + screenInfo.Mac[5];
                            // The PID becomes the hex text that serves as the node's seq_id below.
                            pidValue = LedshowYQ.Utils.UtiltsHelper.ToHexString(screenInfo.PID);
                            neworkValue = System.Text.Encoding.Default.GetString(screenInfo.NetWork);
                            neworkValue = neworkValue.Replace("\0", "");
                            neworkValue = neworkValue.Replace("&#x0;", "");
                            newIPValue = System.Text.Encoding.Default.GetString(screenInfo.NetWorkIP);
                            // Unlike the other BroadCast text fields, the controller name is
                            // decoded as UTF-8.
                            controllerNameValue = System.Text.Encoding.UTF8.GetString(screenInfo.ControllerName);
                            controllerNameValue = controllerNameValue.Replace("\0", "");
                            controllerNameValue = controllerNameValue.Replace("&#x0;", "");
                            viewWidth = screenInfo.ScreenWidth;
                            viewHeight = screenInfo.ScreenHeight;
                            netDeviceFlag = screenInfo.NetDeviceFlag;
                            controllerType = screenInfo.ControllerType;
                            // A first octet of 0 means no AP address. When netDeviceFlag is 5 and
                            // none was reported, a fixed address is used instead.
                            apIpAddress = screenInfo.ApIPAddress[0] == 0 ? "" : (screenInfo.ApIPAddress[0] + "." + screenInfo.ApIPAddress[1] + "." + screenInfo.ApIPAddress[2] + "." + screenInfo.ApIPAddress[3]);
                             if (netDeviceFlag==5&&string.IsNullOrEmpty(apIpAddress))
                            {
                                apIpAddress = "192.168.22.1";
                            }
                            // Any non-zero client mode is shown as AP. Zero keeps the value
                            // converted above.
                            if (screenInfo.ClientMode!=0)
                            {
                                clientMode = ClientModeInfo.ClientModeIntToString((int)ClientMode.AP);
                            }
                            else
                            {
                                //不变
                            }
                            screenType.potocol_version = 1;
                            break;
                        //BroadCast/BroadCast2 A源结构体 打开2018/7/12
                        case BroadCast2 screenInfo:
                            // Every BroadCast2 text field is UTF-16, cut at the first NUL and
                            // stripped of leftover marker characters. An is_dhcp of 0 maps to the
                            // DHCP label, any other value to Static IP.
                            ipMode = screenInfo.is_dhcp == 0 ? GobalData.allcatalog.GetString("DHCP") : GobalData.allcatalog.GetString("Static IP");
                            ipValue = System.Text.Encoding.Unicode.GetString(screenInfo.ip).Split('\0')[0];
                            ipValue = ipValue.Replace("&#x0;", "");
                            ipValue = ipValue.Replace("쳌", "");
                            gatewayValue = System.Text.Encoding.Unicode.GetString(screenInfo.gateway).Split('\0')[0];
                            gatewayValue = gatewayValue.Replace("&#x0;", "");
                            gatewayValue = gatewayValue.Replace("쳌", "");
                            subNetMask = System.Text.Encoding.Unicode.GetString(screenInfo.sub_mark).Split('\0')[0];
                            subNetMask = subNetMask.Replace("&#x0;", "");
                            subNetMask = subNetMask.Replace("쳌", "");
                            macValue = System.Text.Encoding.Unicode.GetString(screenInfo.mac).Split('\0')[0];
                            macValue = macValue.Replace("&#x0;", "");
                            macValue = macValue.Replace("쳌", "");
                            pidValue = System.Text.Encoding.Unicode.GetString(screenInfo.pid).Split('\0')[0].Replace("&#x0;", "").Replace("쳌", "");
                            barcodeValue = System.Text.Encoding.Unicode.GetString(screenInfo.barcode).Split('\0')[0].Replace("&#x0;", "").Replace("쳌", "");
                            controllerNameValue = System.Text.Encoding.Unicode.GetString(screenInfo.controller_name).Split('\0')[0].Replace("&#x0;", "").Replace("쳌", "").Replace("�", "");
                            // Barcodes of 15 characters or fewer are cleared. The title then shows
                            // the PID, and the device lookup below uses the reported device type.
                            if (barcodeValue.Length <= 15)
                            {
                                barcodeValue = "";
                            }
                            neworkValue = System.Text.Encoding.Unicode.GetString(screenInfo.local_net).Split('\0')[0];
                            neworkValue = neworkValue.Replace("&#x0;", "");
                            // local_ip is cut at the first NUL and at a further separator
                            // character, then trimmed.
                            newIPValue = System.Text.Encoding.Unicode.GetString(screenInfo.local_ip).Split('\0')[0].Split('भ')[0];
                            newIPValue = newIPValue.Replace("&#x0;", "");
                            newIPValue = newIPValue.Replace("쳌", "");
                            newIPValue = newIPValue.TrimStart();
                            newIPValue = newIPValue.Trim();
                            // A non-zero result for this PID, or a local_ip that reads literally
                            // "local_ip", makes the mode AP. Otherwise clientMode stays empty for
                            // BroadCast2.
                            int isSecondC = LeshowSecondCommand.NetCommSecondGeneration.Get_Port_Pid(pidValue);
                            if (isSecondC != 0)
                            {
                                clientMode = ClientModeInfo.ClientModeIntToString((int)ClientMode.AP);
                            }
                            else if (newIPValue.Equals("local_ip", StringComparison.CurrentCultureIgnoreCase))
                            {
                                clientMode = ClientModeInfo.ClientModeIntToString((int)ClientMode.AP);
                            }
                            else
                            {
                            }
                            viewWidth = screenInfo.screen_w;
                            viewHeight = screenInfo.screen_h;
                            controllerType = screenInfo.screen_type;
                            apIpAddress = System.Text.Encoding.Unicode.GetString(screenInfo.ap_wifi_ip).Split('\0')[0].Replace("&#x0;", "").Replace("쳌", "");
                            screenType.potocol_version = (int)Protocol_G2.Protocol_Second;
                            break;
                        default:
                            break;
                    }
                    screenType.device_type = controllerType;
                    screenType.barcode = barcodeValue;
                    screenType.seq_id = pidValue;
                    screenType.ip = ipValue;
                    screenType.gateway = gatewayValue;
                    screenType.subnetmask = subNetMask;
                    screenType.ddns = gatewayValue;
                    screenType.place = controllerNameValue;
                    // The main form's node is used as a template, and the card-specific fields are
                    // overwritten on the clone. The result becomes tempScreenNode, the node that
                    // OnSettingClick sends. The main form's node itself is not modified here.
                    var cns = (ScreenNode)mainFormSelectSN.Clone();
                    cns.Obj.ip = ipValue;
                    cns.Obj.seq_id = pidValue;
                    cns.Obj.barcode = barcodeValue;
                    cns.Obj.device_type = controllerType;
                    tempScreenNode = cns;
                    int device_list_temp_index = -1;
                    int ver_count_temp = -1;
                    XmlElement device_index_temp = null;
                    // A barcode longer than 12 characters with a 'B' anywhere in characters 4 to 8
                    // (Substring(4, 5)) is looked up in the device list under the fixed type
                    // 11352. Every other card is looked up under its reported device type.
                    if (!string.IsNullOrEmpty(cns.Obj.barcode) && cns.Obj.barcode.Length > 12 && cns.Obj.barcode.Substring(4, 5).Contains("B"))
                    {
                        device_index_temp = DeviceListXmlTools.Get_device_list_device_from_device_type(GobalData.DeviceListXml, 11352, ref device_list_temp_index, ref ver_count_temp);
                    }
                    else
                    {
                        device_index_temp = DeviceListXmlTools.Get_device_list_device_from_device_type(GobalData.DeviceListXml, cns.Obj.device_type, ref device_list_temp_index, ref ver_count_temp);
                    }
                    // Both nodes must exist in the found device entry. A missing entry or node
                    // throws here; the error is logged, and the title keeps its previous text even
                    // though tempScreenNode has already been replaced.
                    string par_device_list_device_name = device_index_temp.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_device_name).InnerText;
                    string device_list_device_barcode_device_type = device_index_temp.SelectSingleNode(ProgramInfoXmlString.BarcodeDeviceType).InnerText;
                    // The title shows the barcode, or the PID when the barcode is empty, followed
                    // by the controller name.
                    this.Text = GobalData.allcatalog.GetString("Quick tuning screen") + @"   " + @"(" + (string.IsNullOrEmpty(barcodeValue) ? pidValue : barcodeValue) + @" / " + controllerNameValue + @")";
                }

            }
            catch (Exception err)
            {
                logger.ErrorFormat("OnScreenListsSelectChange >> ERROR>{0:s}", err.Message);
            }
        }
        /// <summary>
        /// 启动参数设置
        /// </summary>
        private void OnSettingClick(object sender, EventArgs e)
        {
            try
            {
                // With no selected row there is no node to send, so the click does nothing.
                if (multiColumnComboBox.SelectedItem == null)
                {
                    return;
                }
                if (setupUtils == null)
                {
                    setupUtils = new GroupSetupUtils();
                }
                //设备设置
                toolStripStatusLabel.Text = "";
                GobalData.MainForm.programSaved = false;
                // The send description carries this window's handle, the parameters job type and
                // the node built at the last selection change.
                screensendinfo.Hwnd = this.Handle;
                screensendinfo.ThreadType = LedCommThreadType.ScreenParameters;
                screensendinfo.ScreenInfo = tempScreenNode;
                this.toolStripStatusLabel.ForeColor = Color.Black;
                toolStripStatusLabel.Text = GobalData.allcatalog.GetString("Set screen IP address command") + @"..." + GobalData.allcatalog.GetString("Please Wait......");

                // A click while a send is running only rewrites the status text. No second send is
                // queued.
                if (bgWorker.IsBusy == true)
                {
                    return;
                }
                // The form is disabled before the worker starts and re-enabled by
                // OnRunwWorkerCompleted, or by the catch blocks on failure.
                OnResetButtonEnable(false);
                bgWorker.RunWorkerAsync();
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception err)
            {
                logger.ErrorFormat("OnSingleSettingClick >> ERROR>{0:s}", err.Message);
                OnResetButtonEnable(true);
            }
        }

        /// <summary>
        /// 后台发送参数
        /// </summary>
        private void OnDoWorkAnimate(object sender, DoWorkEventArgs e)
        {
            try
            {
                //与窗体的线程处理在一起
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                BackgroundWorker worker = sender as BackgroundWorker;
                // The job type was set by OnSettingClick, so this branch is the only work the
                // worker does. The send runs synchronously on this thread, and its notices arrive
                // through OnCommShowNoticeMessage while IsBusy is true.
                if (screensendinfo.ThreadType == LedCommThreadType.ScreenParameters)
                {
                    setupUtils.OnSendMutilScreenXserParameters(screensendinfo);
                }
            }
            catch (Exception err)
            {
                // OnResetButtonEnable marshals to the UI thread itself, so it can be called from
                // the worker.
                OnResetButtonEnable(true);
                logger.ErrorFormat("OnDoWorkAnimate >> ERROR>{0:s}", err.Message);
            }
        }

        /// <summary>
        /// 更新进度提示
        /// </summary>
        private void OnUpdatePropress(object sender, ProgressChangedEventArgs e)
        {
            // Shows the reported text on the status label. The message about several controllers
            // on the network turns the label red; any other message turns it black. A null state
            // leaves both text and colour unchanged.
            System.Windows.Forms.MethodInvoker formUpdate = () =>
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
                toolStripStatusLabel.Text = e.UserState != null ? e.UserState.ToString() : toolStripStatusLabel.Text;
            };
            try
            {
                // If the delegate's target is this form and the dialog was cancelled, the update
                // is dropped. Otherwise it is queued with BeginInvoke, which does not wait for the
                // UI thread.
                if (formUpdate.Target is MultiScreenParamtersForm)
                {
                    MultiScreenParamtersForm form = (MultiScreenParamtersForm)formUpdate.Target;
                    if (form.DialogResult == DialogResult.Cancel)
                    {
                        return;
                    }
                    this.BeginInvoke(formUpdate);
                }
                else
                {
                    this.BeginInvoke(formUpdate);
                    return;
                }
            }
            catch (Exception err)
            {
                logger.ErrorFormat("OnUpdatePropress >> ERROR>{0:s}", err.Message);
            }
        }

        /// <summary>
        /// 异步线程完成
        /// </summary>
        private void OnRunwWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The completion update only re-enables the buttons and the form.
            System.Windows.Forms.MethodInvoker formUpdate = () =>
            {
                OnResetButtonEnable(true);
            };
            try
            {
                if (formUpdate.Target is MultiScreenParamtersForm)
                {
                    MultiScreenParamtersForm form = (MultiScreenParamtersForm)formUpdate.Target;
                    if (form.DialogResult == DialogResult.Cancel)
                    {
                        return;
                    }
                    this.BeginInvoke(formUpdate);
                }
                else
                {
                    this.BeginInvoke(formUpdate);
                    return;
                }
                this.BeginInvoke(formUpdate);
            }
            catch (Exception err)
            {
                OnResetButtonEnable(true);
                logger.ErrorFormat("OnRunwWorkerCompleted >> ERROR>{0:s}", err.Message);
            }
        }

        /// <summary>
        /// 逻辑提示信息
        /// </summary>
        /// <param name="message"></param>
        private void OnCommShowNoticeMessage(string csguid, string ip, string message, int processVal, object returnInfo)
        {
            try
            {
                // While the worker runs, messages go through ReportProgress so the UI changes in
                // OnUpdatePropress. Otherwise the label is set directly, which relies on the
                // caller being on the UI thread. Only message and processVal are used.
                if (bgWorker.IsBusy == true)
                {
                    bgWorker.ReportProgress(processVal, message);
                }
                else
                {
                    toolStripStatusLabel.Text = message;
                }
            }
            catch (Exception err)
            {
                OnResetButtonEnable(true);
                logger.ErrorFormat("OnCommShowNoticeMessage >> ERROR>{0:s}", err.Message);
            }
        }

        /// <summary>
        /// 重置按钮
        /// </summary>
        /// <param name="enable">false禁用</param>
        private void OnResetButtonEnable(bool enable)
        {
            // Marshals synchronously with Invoke, so the caller waits until the change is made on
            // the UI thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<bool>(OnResetButtonEnable), new object[] { enable });
            }
            else
            {
                // Disabling the form also disables its child controls, including the combo box and
                // the refresh button, until the send completes.
                this.Enabled = enable;
                settingBtn.Enabled = enable;
                closeBtn.Enabled = enable;
            }
        }
        /// <summary>
        /// 重置设置按钮
        /// </summary>
        /// <param name="enable">false禁用</param>
        private void OnResetControllerEnable(bool enable)
        {
            // Same marshalling as OnResetButtonEnable, but it changes only the Settings button.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<bool>(OnResetControllerEnable), new object[] { enable });
            }
            else
                settingBtn.Enabled = enable;
        }

        /// <summary>
        /// 窗口关闭
        /// </summary>
        private void OnClose(object sender, EventArgs e)
        {
            // Closing the form runs the normal WinForms close path, which ends in Dispose and
            // releases the designer components.
            Close();
        }
    }
}
