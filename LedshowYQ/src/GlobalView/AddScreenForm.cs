/*
 * Lets the user turn LED controller cards found by a network search into screen nodes in the
 * project tree, or add a screen by hand from a chosen series, model, size and IP. The owner calls
 * Config with the tree, a handle and a map of search results. OnInitalScreenList turns that map
 * into a DataTable shown in the multi-column combo, and OnRefreshClick later merges new results
 * into it and removes cards that stopped answering. Picking a row fills and locks the fields,
 * while the manual row unlocks them. OnAddClick resolves placeholders and IP clashes, builds a
 * ScreenType and inserts it through the global XML helper, calling itself again in add-all mode. A
 * BackgroundWorker runs a parameter read-back for a typed IP, and a lot of state is shared through
 * GobalData, including ScreenNodes, the main form's broadcast list and UseIP, which this form both
 * reads and changes.
 */
using Alrerel.DynamicallyPre;
using Alrerel.Utils.Helper;
using Alrerel.Xml;
using LedshowYQ.CommView;
using LedshowYQ.Model;
using LedshowYQ.Utils;
using LedshowYQ.UtilsView;
using LedshowYQ.BrireLix;
using log4net;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Resources;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Ledshow.Controller;
using Timer = System.Timers.Timer;

namespace LedshowYQ.GlobalView
{
    /// <summary>
    ///   服务器视窗中的添加屏服务控制及客户端的设备配置功能
    /// </summary>
    public class AddScreenForm : Form
    {
        /// <summary>
        /// One logger for the class. Most handlers catch every exception, write only its message
        /// here and carry on, so a failure usually shows up as a log line and a half-updated form
        /// rather than an error dialog.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(typeof(AddScreenForm));

        private IContainer components = null;
        /// <summary>
        /// Stores the designer property values of the controls. The constructor calls
        /// Localizer.Revert with it before each Localize pass, so every pass starts from those
        /// stored values rather than from an earlier translation.
        /// </summary>
        private GNU.Gettext.WinForms.ObjectPropertiesStore store = new GNU.Gettext.WinForms.ObjectPropertiesStore();

        private Label label1;
        private Label label2;
        private NumericUpDown manualScreenHNumUpDown;
        private Label label3;
        private NumericUpDown manualScreenWNumUpDown;
        /// <summary>
        /// Holds the device IP. Config and the manual-row branch fill it with a suggested free
        /// address, a card row fills it with the card's address, and the read-back and manual add
        /// read it back as text.
        /// </summary>
        private IPAddressTextBox customerInputStaticIPAddressTextBox;
        private Label label5;
        private TextBox manualScreenPlaceTxt;
        private Label label8;
        /// <summary>
        /// Model names for the current series. The list is rebuilt on every series change, and the
        /// position of each entry matters: deviceIndex from the device XML and the three extra
        /// entries at the end are used directly as indices into it.
        /// </summary>
        private ComboBox deviceTypeComboBox;
        private OpenFileDialog openFileDialog;
        private Label label7;
        /// <summary>
        /// One entry per element of the protocol list. Index 0 loads the first device list, index 1
        /// the second list plus the optional extra models, and index 2 the second list again with
        /// -YY added to each name.
        /// </summary>
        private ComboBox controllerSeriesCmb;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel toolStripStatusLabel_Status;
        private ToolStripProgressBar toolStripProgressBar;
        private PictureBox controllerPictureBox;
        private Button finishBtn;
        private GroupBox groupBox2;
        private Button cancelBtn;
        /// <summary>
        /// Bound to dataTable. Each item is a DataRowView, and every reader takes the ScreenLists
        /// from cell 1 and the IP text from cell 2.
        /// </summary>
        private MultiColumnComboBoxDemo.MultiColumnComboBox multiColumnComboBox;
        private Button refreshButton;
        private Label label6;
        private TextBox screenNameTextBox;
        private GroupBox projectPicGroupBox;
        private GroupBox addStyleGroupBox;
        private GroupBox screenInfoGroupBox;
        private Button setIPBtn;
        /// <summary>
        /// When checked, Add picks the next unbound card itself and repeats, and the name box is
        /// ignored so each new screen gets a name from OnCreateScreen.
        /// </summary>
        private CheckBox addAllCheckBox;
        private Label label4;

        /// <summary>
        /// Runs only the parameter read-back. Cancellation is off, so a running read-back always
        /// goes on until OnParametersReadback on setupUtils returns.
        /// </summary>
        private BackgroundWorker bgWorker;
        /// <summary>
        /// Read-back request shared between the UI thread and the worker. It is rebuilt on each
        /// request, and its ScreenInfo points at the tempScreenNode created for that request.
        /// </summary>
        private ScreenSendInfo ssi;
        /// <summary>
        /// Performs the read-back. Status messages it raises while talking to the card come back
        /// through OnCommShowNoticeMessage.
        /// </summary>
        private GroupSetupUtils setupUtils;
        /// <summary>
        /// Node for the selected card, or for the last read-back. It is null after the manual row
        /// is selected until a read-back sets it again, and OnAddClick takes seq_id and size from
        /// it when it is set.
        /// </summary>
        private ScreenNode tempScreenNode;
        /// <summary>
        /// Search object of the most recently selected row, replaced on every selection change.
        /// </summary>
        private object selectBC;
        /// <summary>
        /// Map from card key to search object, where each value is a BroadCast, a BroadCast2 or
        /// something else that is treated as having no IP. Config replaces it, and OnRefreshClick
        /// points it at the main form's list.
        /// </summary>
        private ConcurrentDictionary<string, object> broadCasts;
        /// <summary>
        /// Row images: onlineImg marks an unbound card and bindingImg marks a card that is already
        /// bound to a screen in the tree.
        /// </summary>
        public Image onlineImg;
        public Image offlineImg;
        public Image bindingImg;
        private bool firstAdd;
        /// <summary>
        /// Gate for OnInitalScreenList. The table is built only while this is true, and the flag is
        /// cleared after a successful build.
        /// </summary>
        private bool firstIntial;
        /// <summary>
        /// ScreenLists of the last selected row. Its SeqID lets a rebuild select the same card
        /// again.
        /// </summary>
        private ScreenLists selectScreen;
        /// <summary>
        /// Backing table for the card combo, with the columns Images, Barcode and IP created in the
        /// constructor.
        /// </summary>
        private DataTable dataTable;
        /// <summary>
        /// Project tree passed to Config. New screens go into it, and its selection decides the
        /// parent group.
        /// </summary>
        private TreeView selectedTreeView;
        /// <summary>
        /// Handle passed to Config and handed back unchanged when OnAddClick reloads the list.
        /// </summary>
        private IntPtr configHandle;
        /// <summary>
        /// Last broadcast map that had at least one entry, used as a fallback when a later map is
        /// empty or null.
        /// </summary>
        private ConcurrentDictionary<string, object> oldBroadCasts;

        #region Script Properties

        public IList<object> CheckBroadCast { get; set; }

        public GroupNode SelectGroupNode { get; set; }

        /// <summary>
        /// When set by the caller, OnAddClick adds new screens under this node, overriding both the
        /// tree selection and the main tree panel's last selection.
        /// </summary>
        public AbstractTreeNode SelectedGroupNodeTreeItem { get; set; }

        #endregion

        #region Events

        /// <summary>
        /// Number of unbound rows counted by the add-all check box handler. Each toggle adds the
        /// current count to it, and OnAddClick stops recursing once addCount reaches it.
        /// </summary>
        private int needAddCount = 0;
        /// <summary>
        /// Number of combo rows seen at the last add-all toggle.
        /// </summary>
        private int listCount = 0;
        /// <summary>
        /// Number of nested OnAddClick calls made in add-all mode. It is compared with needAddCount
        /// before each recursion.
        /// </summary>
        private int addCount = 0;

        /// <summary>
        /// seq_ids of the screens added while this dialog is open. In add-all mode a row whose
        /// SeqID is listed here is treated like a bound card and skipped.
        /// </summary>
        private IList<string> pidLists = new List<string>();

        /// <summary>
        /// isFirstAdd decides whether the dialog can be closed without adding. Everything after
        /// localization sits in one try block, so an early failure skips all later setup steps.
        /// </summary>
        public AddScreenForm(bool isFirstAdd)
        {
            InitializeComponent();
            //设置英语!!!!!!!!!!!!!!
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
            // Revert restores the stored designer values before Localize runs with the English
            // culture. The same pair is repeated below with the user's culture, and the text the
            // user finally sees comes from that second pass.
            GNU.Gettext.WinForms.Localizer.Revert(this, store);
            GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);
            // CurrentLanguage separates its parts with underscores, so a value such as zh_CN
            // becomes the culture name zh-CN. The culture stays set on the UI thread after the
            // constructor returns.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
            GNU.Gettext.WinForms.Localizer.Revert(this, store);
            GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);
            firstAdd = isFirstAdd;
            // Starts true so that the first Config call builds the card table.
            firstIntial = true;
            // On a first add the Close button is disabled and the title-bar control box is hidden,
            // so the dialog offers no built-in way to close without Add.
            if (isFirstAdd)
            {
                cancelBtn.Enabled = false;
                ControlBox = false;
            }

            try
            {
                // If any of the three images fails to load, the catch skips the rest of this
                // block. That leaves dataTable, the series and type lists, bgWorker and setupUtils
                // unset, and later handlers that use them throw and log.
                onlineImg = Image.FromFile(GobalData.appPath + "/image/online.png");
                offlineImg = Image.FromFile(GobalData.appPath + "/image/offline.png");
                bindingImg = Image.FromFile(GobalData.appPath + "/image/binding.png");

                // The IP column is column 2. OnRefreshClick writes the current address for a card
                // into it, and column 0 holds the status image drawn by the combo.
                dataTable = new DataTable("Add Screen");
                dataTable.Columns.Add("Images", typeof(Image));
                dataTable.Columns.Add("Barcode", typeof(ScreenLists));
                dataTable.Columns.Add("IP", typeof(string));

                // Each series name is read from an attribute of a protocol element and passed
                // through the catalog, so it appears translated. Nodes that are not elements, such
                // as comments, are skipped.
                controllerSeriesCmb.Items.Clear();
                foreach (var protocol in GobalData.ProtocolVersionListNode)
                {
                    var node = (XmlNode)protocol;
                    var nodeElem = node as XmlElement;
                    if (nodeElem == null) continue;
                    var devicename = nodeElem.Attributes[ProgramInfoXmlString.YB_Soft_device_list_protocol_name].Value;
                    controllerSeriesCmb.Items.Add(GobalData.allcatalog.GetString(devicename));
                }

                // Setting index 0 raises OnControllerSeriesSelectedIndexChanged, which fills the
                // type list and selects its first entry. The list is then cleared here and
                // refilled without a selection. If there are no protocol entries, this assignment
                // throws and the remaining setup is skipped.
                controllerSeriesCmb.SelectedIndex = 0;

                deviceTypeComboBox.Items.Clear();

                // SelectedIndex was just set to 0, so only the first-series list is loaded here;
                // the second-series branch never runs at this point.
                if (controllerSeriesCmb.SelectedIndex == 1)
                {
                    foreach (var device in GobalData.DeviceListsSecond)
                    {
                        var node = (XmlNode)device;
                        var nodeElem = node as XmlElement;
                        if (nodeElem == null) continue;
                        var devicename = nodeElem.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_device_name).InnerText;
                        deviceTypeComboBox.Items.Add(devicename);
                    }

                    if (GobalData.LoadPCPrefix.ToUpper().Equals("BX"))
                    {
                        deviceTypeComboBox.Items.Add("OVP-Y5E");
                        deviceTypeComboBox.Items.Add("BX-Y1SW");
                        deviceTypeComboBox.Items.Add("BX-Y1M");
                    }
                }
                else if (controllerSeriesCmb.SelectedIndex == 0)
                {
                    foreach (var device in GobalData.DeviceLists)
                    {
                        var node = (XmlNode)device;
                        var nodeElem = node as XmlElement;
                        if (nodeElem == null) continue;
                        var devicename = nodeElem.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_device_name).InnerText;
                        deviceTypeComboBox.Items.Add(devicename);
                    }
                }

                // Handlers are removed before being added so each is attached only once.
                bgWorker = new BackgroundWorker();
                // Progress reporting is switched on because both the read-back result and the
                // status messages from setupUtils reach the UI through ReportProgress.
                bgWorker.WorkerReportsProgress = true;
                bgWorker.WorkerSupportsCancellation = false;
                bgWorker.DoWork -= OnDoWorkAnimate;
                bgWorker.DoWork += OnDoWorkAnimate;
                bgWorker.ProgressChanged -= OnUpdatePropress;
                bgWorker.ProgressChanged += OnUpdatePropress;
                bgWorker.RunWorkerCompleted -= OnRunwWorkerCompleted;
                bgWorker.RunWorkerCompleted += OnRunwWorkerCompleted;

                // setupUtils reports its progress through this event while a read-back runs. The
                // handler forwards the messages to the worker or to the status strip.
                setupUtils = new GroupSetupUtils();
                setupUtils.CommShowNoticeMessage += OnCommShowNoticeMessage;

                // Takes the main form's icon, so GobalData.MainForm must already exist when this
                // dialog is created.
                Icon = GobalData.MainForm.Icon;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("AddScreenForm >> ERROR>{0:s}", ex.Message);
            }
        }

        private void OnLoad(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnLoad >> ERROR>{0:s}", ex.Message);
            }
        }

        #endregion

        #region Script Methods

        /// <summary>
        /// Called by the owner after construction, and again by OnAddClick with onlyReload true. A
        /// reload rebuilds the card list but leaves the IP box and the add-all check box as the
        /// user left them.
        /// </summary>
        public void Config(TreeView addTreeView, IntPtr configHandle, ConcurrentDictionary<string, object> broadCasts, bool onlyReload = false)
        {
            try
            {
                selectedTreeView = addTreeView;
                this.configHandle = configHandle;

                if (!onlyReload)
                {
                    if (!string.IsNullOrEmpty(GobalData.UseIP))
                    {
                        // UseIP is split on dots and its first three parts are reused, so it must
                        // be a dotted four-part address, and fewer parts throw and are logged. The
                        // host part starts at 2, moves past the PC's own host number, and then
                        // rises until OnDetermineIPInfoNoConflict accepts the candidate address.
                        int hostNumber = 2;

                        var ips = GobalData.UseIP.Split('.');
                        var candidateIp = ips[0] + "." + ips[1] + "." + ips[2] + "." + hostNumber + "";
                        if (candidateIp == GobalData.UseIP)
                        {
                            hostNumber += 1;
                        }
                        while (
                            !GobalData.OnDetermineIPInfoNoConflict("", candidateIp, GobalData.ScreenNodes, null,
                                out LedshowYQ.Model.ScreenNode conFlictScreenNode, ""))
                        {
                            hostNumber += 1;
                            candidateIp = ips[0] + "." + ips[1] + "." + ips[2] + "." + hostNumber + "";
                        }
                        customerInputStaticIPAddressTextBox.Text = ips[0] + "." + ips[1] + "." + ips[2] + "." + hostNumber + "";
                    }
                    else
                    {
                        // With no working IP known, the fixed default address is offered.
                        customerInputStaticIPAddressTextBox.Text = "192.168.1.199";
                    }
                }

                this.broadCasts = broadCasts;
                // The first unbound card is selected only when the list built or kept here has
                // rows but no current selection.
                if (OnInitalScreenList())
                {
                    if (multiColumnComboBox.SelectedIndex < 0)
                    {
                        if (multiColumnComboBox.Items.Count > 0)
                        {
                            multiColumnComboBox.SelectedIndex = OnSelectObject();
                        }
                    }
                }
                // A fresh open turns add-all on. When this changes the check state, it raises the
                // toggle handler, which adds the number of unbound rows to needAddCount.
                if (!onlyReload)
                {
                    addAllCheckBox.Checked = true;
                }
                // With no cards listed, only the default type is selected and the screen fields
                // are disabled; otherwise Add is enabled only when the selected card is not yet
                // bound.
                if (!(multiColumnComboBox.Items.Count > 0))
                {
                    finishBtn.Enabled = false;
                    deviceTypeComboBox.SelectedIndex = 0;
                    screenInfoGroupBox.Enabled = false;
                }
                else
                {
                    screenInfoGroupBox.Enabled = true;

                    // Rows exist here, so the selected row's ScreenLists is read from cell 1. The
                    // Add button is enabled only when that card has no bound screen.
                    var dataRow = (DataRowView)multiColumnComboBox.SelectedItem;
                    var screenLists = (ScreenLists)dataRow[1];
                    if (screenLists.ScreenObj == null)
                    {
                        finishBtn.Enabled = true;
                    }
                    else
                    {
                        finishBtn.Enabled = false;
                    }


                    // The size of a found card comes from the card itself, so both size boxes stay
                    // locked whenever at least one card is listed.
                    manualScreenWNumUpDown.Enabled = false;
                    manualScreenHNumUpDown.Enabled = false;
                }

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("Config >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Builds dataTable from broadCasts once per firstIntial cycle. For each entry it records
        /// the bound screen, if any, and works out the IP to show, then restores the previous
        /// selection or picks one. Returns true when the build is skipped or finishes, and false
        /// after any exception.
        /// </summary>
        private bool OnInitalScreenList()
        {
            try
            {
                // Later calls keep the existing table. OnAddClick forces a rebuild by clearing the
                // table and setting the flag before it calls Config.
                if (!firstIntial)
                {
                    return true;
                }
                // selectedIndex stays 0 unless the previously selected card is found during the
                // scan.
                int selectedIndex = 0;
                var scanCount = 0;
                bool bNew = false;
                // An empty or null broadcast map falls back to the last non-empty one, so a search
                // that returned nothing does not wipe the list. If both are null the foreach
                // throws and the method logs and returns false.
                if (broadCasts != null && broadCasts.Count > 0)
                {
                    oldBroadCasts = broadCasts;
                }
                if ((broadCasts == null || broadCasts.Count <= 0) && (oldBroadCasts != null && oldBroadCasts.Count > 0))
                {
                    broadCasts = oldBroadCasts;
                }
                foreach (var broad in broadCasts)
                {
                    scanCount++;
                    var screenLists = new ScreenLists();
                    screenLists.SearchObject = broad.Value;
                    screenLists.SeqID = broad.Key;
                    // A card counts as already bound when any screen in any group of the first
                    // root node has the same seq_id, compared case-insensitively. The bound screen
                    // is stored so the row shows the binding image and Add is disabled for it.
                    for (int i = 0; i < GobalData.ScreenNodes[0].Children.Count; i++)
                    {
                        var ndoe = (GroupNode)GobalData.ScreenNodes[0].Children[i];
                        foreach (var subNode in ndoe.Children)
                        {
                            if (!(subNode is ScreenNode))
                            {
                                continue;
                            }
                            var sn = (ScreenNode)subNode;
                            // The scan does not stop at the first match, so when several screens
                            // share the key the last one found is kept. Equals is called on the
                            // screen's seq_id, so a screen with a null seq_id throws here and
                            // aborts the whole build.
                            if (sn.Obj.seq_id.Equals(broad.Key, StringComparison.CurrentCultureIgnoreCase))
                            {
                                screenLists.ScreenObj = sn;
                            }
                        }
                    }
                    // The IP of a first-protocol card is its four IP bytes printed as decimal
                    // numbers and joined with dots.
                    var ip = "";
                    if (broad.Value is BroadCast)
                    {
                        var bc = (BroadCast)broad.Value;
                        ip = bc.IP[0] + "." + bc.IP[1] + "." + bc.IP[2] + "." + bc.IP[3];
                    }
                    else if (broad.Value is BroadCast2)
                    {
                        var bc = (BroadCast2)broad.Value;
                        // Second-protocol broadcasts carry text as UTF-16 byte arrays; only the
                        // part before the first NUL is kept, then stray marker text is stripped.
                        ip = Encoding.Unicode.GetString(bc.ip).Split('\0')[0];
                        ip = ip.Replace("&#x0;", "");
                        ip = ip.Replace("쳌", "");
                        String wifiIp = Encoding.Unicode.GetString(bc.wifi_ip).Split('\0')[0];
                        wifiIp = wifiIp.Replace("&#x0;", "");
                        wifiIp = wifiIp.Replace("쳌", "");
                        String apIp = Encoding.Unicode.GetString(bc.ap_wifi_ip).Split('\0')[0];
                        apIp = apIp.Replace("&#x0;", "");
                        apIp = apIp.Replace("쳌", "");
                        var deviceNetwork = Encoding.Unicode.GetString(bc.network_device).Split('\0')[0].Replace("&#x0;", "").Replace("쳌", "");
                        // Card network modes are compared without regard to case. In access-point
                        // mode with no AP address reported, a fixed default AP address is shown;
                        // in access-point mode with an AP address, the wired address stays. In
                        // station mode the Wi-Fi address replaces the wired one only when it is
                        // not empty.
                        if (deviceNetwork.Equals("wifi_ap", StringComparison.CurrentCultureIgnoreCase) && string.IsNullOrEmpty(apIp))
                        {
                            ip = "192.168.22.1";
                        }
                        else if (deviceNetwork.Equals("wifi_sta", StringComparison.CurrentCultureIgnoreCase))
                        {
                            if (!string.IsNullOrEmpty(wifiIp))
                            {
                                ip = wifiIp;
                            }
                        }
                    }
                    else
                    {
                        ip = "";
                    }

                    // Remembers the row of the screen that was selected before the rebuild;
                    // scanCount counts from 1, so the index is one past that row's position. bNew
                    // only reflects the last broadcast seen.
                    if (selectScreen != null && !string.IsNullOrEmpty(selectScreen.SeqID) &&
                        selectScreen.SeqID.Equals(broad.Key, StringComparison.CurrentCultureIgnoreCase))
                    {
                        bNew = false;
                        selectedIndex = scanCount;
                    }
                    else
                    {
                        bNew = true;
                    }
                    // The image reflects the binding state found above, and cell 1 keeps the whole
                    // ScreenLists so later handlers can reach its search object.
                    var row = dataTable.NewRow();
                    row["Images"] = screenLists.ScreenObj != null ? bindingImg : onlineImg;
                    row["Barcode"] = screenLists;
                    row["IP"] = ip;
                    // The first row is added; each later row goes in just before the current last
                    // row, so the first broadcast always ends up last.
                    if (dataTable.Rows.Count <= 0)
                    {
                        dataTable.Rows.Add(row);
                    }
                    else
                    {
                        dataTable.Rows.InsertAt(row, dataTable.Rows.Count - 1);
                    }
                }
                multiColumnComboBox.DataSource = dataTable;
                // ValueMember is the ScreenLists column, and every other method reads the
                // ScreenLists from column index 1 of the row view, so the column order set in the
                // constructor must stay Images, Barcode, IP.
                multiColumnComboBox.DisplayMember = "Add Screen";
                multiColumnComboBox.ValueMember = "Barcode";
                // With no previous selection, or when the previous selection was not the last
                // broadcast, the first unbound row is chosen instead.
                if (selectScreen != null)
                {
                    if (bNew)
                    {
                        selectedIndex = OnSelectObject();
                    }
                    multiColumnComboBox.SelectedIndex = selectedIndex;
                }
                else
                {
                    if (multiColumnComboBox.Items.Count > 0)
                    {
                        multiColumnComboBox.SelectedIndex = OnSelectObject();
                    }
                }
                // Cleared only after a successful build. After an exception the flag stays true,
                // so the next Config call tries the build again.
                firstIntial = false;
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnInitalScreenList >> ERROR>{0:s}", ex.Message);
            }
            return false;
        }

        /// <summary>
        ///   导入复制的内容
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnImportCopyContent(object sender, EventArgs e)
        {
        }

        /// <summary>
        ///   导入文件
        /// </summary>
        private void OnImportOpenFile()
        {
            openFileDialog.RestoreDirectory = true;
            openFileDialog.Filter = "excel files (*.xls)|*.xls|xlsx files(*.xlsx)|*.xlsx";
            openFileDialog.FilterIndex = 2;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
            }
        }

        /// <summary>
        ///   刷新接收到的
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRefreshClick(object sender, EventArgs e)
        {
            try
            {
                // Merges the latest search results into the list under the main form's broadcast
                // lock, then marks rows whose card no longer answers and removes them. A new
                // search is started at the end so the next refresh has fresh data.
                lock (GobalData.MainForm.BroadCastList)
                {
                    // Count is never negative, so this branch runs only when the list is null;
                    // lock on a null list throws first, so in practice it does not run.
                    if (GobalData.MainForm.BroadCastList == null || GobalData.MainForm.BroadCastList.Count < 0)
                    {
                        logger.InfoFormat("OnRefreshClick >> GobalData.MainForm.BroadCastList.Count>{0}", 0);
                        var th2 = new Thread(() => GobalData.cmdUtils.OnSearchClientModeAndBoardListSecond(false));
                        th2.Start();
                        var th2t = new Thread(() => GobalData.cmdUtils.OnSearchClientModeAndBoardList(false));
                        th2t.Start();
                        return;
                    }
                    logger.InfoFormat("OnRefreshClick >> GobalData.MainForm.BroadCastList.Count>{0}", GobalData.MainForm.BroadCastList.Count);
                    // From here on, this form and any later Config reload use the main form's
                    // broadcast list as their source.
                    broadCasts = GobalData.MainForm.BroadCastList;
                    logger.InfoFormat("OnRefreshClick >> broadCasts.Count>{0}", broadCasts.Count);
                    //根据搜索数据更新UI
                    foreach (var broadCast in broadCasts)
                    {
                        bool isContains = false;
                        var screenLists = new ScreenLists();
                        screenLists.SearchObject = broadCast.Value;
                        // First-protocol barcodes are decoded with the system default code page
                        // and have all NUL characters removed. Second-protocol barcodes keep only
                        // the text before the first NUL.
                        var barcode = "";
                        var ip = "";
                        if (broadCast.Value is BroadCast)
                        {
                            var bc = (BroadCast)broadCast.Value;
                            barcode = Encoding.Default.GetString(bc.BarcodeID).Replace("\0", "").Replace("&#x0;", "");
                            ip = bc.IP[0] + "." + bc.IP[1] + "." + bc.IP[2] + "." + bc.IP[3];
                        }
                        else if (broadCast.Value is BroadCast2)
                        {
                            var bc = (BroadCast2)broadCast.Value;
                            barcode = Encoding.Unicode.GetString(bc.barcode).Split('\0')[0].Replace("&#x0;", "").Replace("쳌", "");
                            ip = Encoding.Unicode.GetString(bc.ip).Split('\0')[0];
                            ip = ip.Replace("&#x0;", "");
                            ip = ip.Replace("쳌", "");
                        }
                        screenLists.SeqID = broadCast.Key;
                        // A broadcast is already listed when a row's SeqID matches its key, or
                        // matches its barcode when the barcode is non-empty. An exact key match
                        // also refreshes that row's IP cell.
                        for (int i = 0; i < multiColumnComboBox.Items.Count; i++)
                        {
                            var dataRow = (DataRowView)multiColumnComboBox.Items[i];
                            // Rows whose ScreenLists cell is empty or DBNull are skipped instead
                            // of being cast.
                            if (dataRow[1] == null || dataRow[1] is DBNull)
                            {
                                continue;
                            }
                            var localScreenLists = (ScreenLists)dataRow[1];
                            // This test is case-sensitive and only refreshes the IP cell. The
                            // membership test below ignores case, so a key that differs only in
                            // case counts as listed but keeps its old IP.
                            if (localScreenLists.SeqID.Equals(broadCast.Key))
                            {
                                dataRow[2] = ip;
                            }
                            if (localScreenLists.SeqID.Equals(broadCast.Key, StringComparison.CurrentCultureIgnoreCase) ||
                                (!string.IsNullOrEmpty(barcode) &&
                                 localScreenLists.SeqID.Equals(barcode, StringComparison.CurrentCultureIgnoreCase)))
                            {
                                isContains = true;
                                break;
                            }
                        }
                        if (isContains)
                        {
                            continue;
                        }
                        // This is the same binding test as in OnInitalScreenList: any screen in
                        // any group of the first root with the same seq_id, ignoring case, and the
                        // last match found wins.
                        for (int i = 0; i < GobalData.ScreenNodes[0].Children.Count; i++)
                        {
                            var ndoe = (GroupNode)GobalData.ScreenNodes[0].Children[i];
                            foreach (var subNode in ndoe.Children)
                            {
                                if (subNode is ScreenNode)
                                {
                                    var sn = (ScreenNode)subNode;
                                    if (sn.Obj.seq_id.Equals(broadCast.Key, StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        screenLists.ScreenObj = sn;
                                    }
                                }
                            }
                        }

                        var row = dataTable.NewRow();
                        row["Images"] = screenLists.ScreenObj != null ? bindingImg : onlineImg;
                        row["Barcode"] = screenLists;
                        row["IP"] = ip;
                        // New cards go in at the top of the table.
                        dataTable.Rows.InsertAt(row, 0);
                    }
                    //判断离线
                    IList<int> offlineRows = new List<int>();
                    for (int i = 0; i < multiColumnComboBox.Items.Count; i++)
                    {
                        var isOffline = true;
                        var dataRow = (DataRowView)multiColumnComboBox.Items[i];
                        if (dataRow[1] == null || dataRow[1] is DBNull)
                        {
                            continue;
                        }
                        var localScreenLists = (ScreenLists)dataRow[1];
                        // Rows flagged IsDefualt are never treated as offline and stay in the
                        // list.
                        if (localScreenLists.IsDefualt)
                        {
                            continue;
                        }
                        //判断是否在线 存在搜索链表 ?
                        var localBarcode = "";
                        // The row's own barcode is decoded from the search object stored when the
                        // row was created, not from the current broadcast.
                        if (localScreenLists.SearchObject is BroadCast)
                        {
                            var bc = (BroadCast)localScreenLists.SearchObject;
                            localBarcode = Encoding.Default.GetString(bc.BarcodeID).Replace("\0", "").Replace("&#x0;", "");
                        }
                        else if (localScreenLists.SearchObject is BroadCast2)
                        {
                            var bc = (BroadCast2)localScreenLists.SearchObject;
                            localBarcode = Encoding.Unicode.GetString(bc.barcode).Split('\0')[0].Replace("&#x0;", "").Replace("쳌", "");
                        }
                        foreach (var broadCast in broadCasts)
                        {
                            var barcode = "";
                            if (broadCast.Value is BroadCast)
                            {
                                var bc = (BroadCast)broadCast.Value;
                                barcode = Encoding.Default.GetString(bc.BarcodeID).Replace("\0", "").Replace("&#x0;", "");
                            }
                            else if (broadCast.Value is BroadCast2)
                            {
                                var bc = (BroadCast2)broadCast.Value;
                                barcode = Encoding.Unicode.GetString(bc.barcode).Split('\0')[0].Replace("&#x0;", "").Replace("쳌", "");
                            }
                            // A row stays online when its SeqID matches a broadcast key or its own
                            // barcode matches a broadcast barcode; otherwise its index is queued
                            // for removal.
                            if (localScreenLists.SeqID.Equals(broadCast.Key, StringComparison.CurrentCultureIgnoreCase) ||
                                (!string.IsNullOrEmpty(barcode) &&
                                 localBarcode.Equals(barcode, StringComparison.CurrentCultureIgnoreCase)))
                            {
                                isOffline = false;
                                break;
                            }
                        }
                        if (isOffline)
                        {
                            offlineRows.Add(i);
                        }
                    }
                    // Indices are removed from last to first so earlier removals do not shift the
                    // ones still pending. Each index is checked against the table size before
                    // removal.
                    for (var j = offlineRows.Count - 1; j >= 0; j--)
                    {
                        logger.Info("remove >>>>>>>>>>>!!!!!!!!!!!!!!!!!!!!> " + j);
                        logger.Info("udp search >>>>>>>>>>>!!!!!!!!!!!!!!!!!!!!> " + GobalData.MainForm.BroadCastList.Count);
                        logger.Info("local count >>>>>>>>>>>>>>!!!!!!!!!!!!!!!!!!!!>" + broadCasts.Count);
                        if (dataTable.Rows.Count > offlineRows[j])
                        {
                            dataTable.Rows.RemoveAt(offlineRows[j]);
                        }
                    }

                    // Assigning the table again refreshes the combo's binding after rows were
                    // inserted and removed.
                    multiColumnComboBox.DataSource = dataTable;
                    if (multiColumnComboBox.SelectedIndex < 0)
                    {
                        if (multiColumnComboBox.Items.Count > 0)
                        {
                            multiColumnComboBox.SelectedIndex = OnSelectObject();
                        }
                    }
                    // With no earlier selection, the first unbound row is chosen even when the
                    // step above has already selected a row.
                    if (selectScreen == null && multiColumnComboBox.Items.Count > 0)
                    {
                        multiColumnComboBox.SelectedIndex = OnSelectObject();
                    }
                }
                //更改按钮状态
                if (!(multiColumnComboBox.Items.Count > 0))
                {
                    finishBtn.Enabled = false;
                }
                else
                {
                    // If rows exist but none is selected, this cast throws into the catch, and the
                    // new searches below are not started.
                    var dataRow = (DataRowView)multiColumnComboBox.SelectedItem;
                    var screenLists = (ScreenLists)dataRow[1];
                    if (screenLists.ScreenObj == null)
                    {
                        finishBtn.Enabled = true;
                    }
                    else
                    {
                        finishBtn.Enabled = false;
                    }
                }
                // One thread is started per protocol, each called with false. Neither is joined,
                // so the handler returns while they are still running.
                var th1 = new Thread(() => GobalData.cmdUtils.OnSearchClientModeAndBoardListSecond(false));
                th1.Start();
                var th2t2 = new Thread(() => GobalData.cmdUtils.OnSearchClientModeAndBoardList(false));
                th2t2.Start();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnRefreshClick >> ERROR>{0:s}", ex.Message);
            }
        }

        private void OnSetIPClick(object sender, EventArgs e)
        {
            try
            {
                // Hands IP setup to the main form for its current ScreenNode, with 0 as the second
                // argument. The designer leaves setIPBtn hidden.
                GobalData.MainForm.OnConfigIP(GobalData.MainForm.ScreenNode, 0);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnSetIPClick >> ERROR>{0:s}", ex.Message);
            }
        }

        //默认选中
        private int OnSelectObject()
        {
            // Returns the index of the first row whose card is not yet bound to a screen, or 0
            // when every row is bound. Returns -1 only if reading the rows throws.
            try
            {
                var selectedIndex = 0;
                for (int i = 0; i < multiColumnComboBox.Items.Count; i++)
                {
                    var dataRow = (DataRowView)multiColumnComboBox.Items[i];
                    // A DBNull cell throws on this cast and makes the method return -1. Assigning
                    // -1 to SelectedIndex clears the combo selection.
                    var screenLists = (ScreenLists)dataRow[1];
                    if (screenLists.ScreenObj == null)
                    {
                        selectedIndex = i;
                        break;
                    }
                }
                return selectedIndex;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnSelectObject >> ERROR>{0:s}", ex.Message);
            }
            return -1;
        }


        /// <summary>
        /// Runs on every change of the card combo, whether the user or code set the index. For a
        /// found card it decodes the broadcast into a ScreenType, looks up the model in the device
        /// XML, sets limits, fields and picture, and locks the fields. For the manual row it
        /// unlocks them and suggests a free IP.
        /// </summary>
        private void OnScreenListsSelectChange(object sender, EventArgs e)
        {
            try
            {
                if (!(multiColumnComboBox.Items.Count > 0) || multiColumnComboBox.SelectedIndex < 0)
                {
                    return;
                }
                var dataRow = (DataRowView)multiColumnComboBox.SelectedItem;
                var screenLists = (ScreenLists)dataRow[1];
                // Saved so that a later rebuild of the list can select this card again.
                selectScreen = screenLists;
                selectBC = screenLists.SearchObject;
                var screenType = new ScreenType();
                if (!screenLists.IsDefualt)
                {
                    var barcode = "";
                    var clientModeKey = "";
                    var ip = "";
                    var gateway = "";
                    var subNetMask = "";
                    var mac = "";
                    var seqNo = "";
                    var deviceName = "";
                    var netModekey = "";
                    var netWorkIp = "";
                    var netName = "";
                    var w = 0;
                    var h = 0;
                    var netModeInt = 0;
                    var deviceTypeInt = 0;
                    var apIp = "";
                    if (screenLists.SearchObject is BroadCast)
                    {
                        var bc = (BroadCast)screenLists.SearchObject;
                        // This decoding matches the one in OnAddClick, so the values shown for a
                        // card are the same ones later saved when it is added.
                        barcode = Encoding.Default.GetString(bc.BarcodeID);
                        barcode = barcode.Replace("\0", "");
                        barcode = barcode.Replace("&#x0;", "");
                        clientModeKey = ClientModeInfo.ClientModeIntToString(bc.ClientMode);
                        netModekey = bc.IPMode == 0
                            ? GobalData.allcatalog.GetString("DHCP")
                            : GobalData.allcatalog.GetString("Static IP");
                        ip = bc.IP[0] + "." + bc.IP[1] + "." + bc.IP[2] + "." + bc.IP[3];
                        gateway = bc.Gate[0] + "." + bc.Gate[1] + "." + bc.Gate[2] + "." + bc.Gate[3];
                        subNetMask = bc.SubNetMask[0] + "." + bc.SubNetMask[1] + "." + bc.SubNetMask[2] + "." +
                                     bc.SubNetMask[3];
                        mac = bc.Mac[0] + ":" + bc.Mac[1] + ":" + bc.Mac[2] + ":" + bc.Mac[3] + ":" + bc.Mac[4] + ":" +
                              bc.Mac[5];
                        // The first-protocol seq_id is the PID bytes written as a hex string by
                        // UtiltsHelper.ToHexString.
                        seqNo = UtiltsHelper.ToHexString(bc.PID);
                        netName = Encoding.Default.GetString(bc.NetWork);
                        netName = netName.Replace("\0", "");
                        netName = netName.Replace("&#x0;", "");
                        netWorkIp = Encoding.Default.GetString(bc.NetWorkIP);
                        // The controller name is decoded as UTF-8, while the other first-protocol
                        // text fields use the system default code page.
                        deviceName = Encoding.UTF8.GetString(bc.ControllerName);
                        deviceName = deviceName.Replace("\0", "");
                        deviceName = deviceName.Replace("&#x0;", "");
                        w = bc.ScreenWidth;
                        h = bc.ScreenHeight;
                        netModeInt = bc.NetDeviceFlag;
                        deviceTypeInt = bc.ControllerType;
                        // A first AP byte of 0 is treated as no AP address. A card with network
                        // flag 5 and no AP address then gets the fixed default AP address.
                        apIp = bc.ApIPAddress[0] == 0 ? "" : bc.ApIPAddress[0] + "." + bc.ApIPAddress[1] + "." + bc.ApIPAddress[2] + "." + bc.ApIPAddress[3];
                        if (netModeInt == 5 && string.IsNullOrEmpty(apIp))
                        {
                            apIp = "192.168.22.1";
                        }
                        screenType.potocol_version = 1;
                    }
                    else if (screenLists.SearchObject is BroadCast2)
                    {
                        var bc = (BroadCast2)screenLists.SearchObject;
                        netModekey = bc.is_dhcp == 0
                            ? GobalData.allcatalog.GetString("DHCP")
                            : GobalData.allcatalog.GetString("Static IP");
                        ip = Encoding.Unicode.GetString(bc.ip).Split('\0')[0];
                        ip = ip.Replace("&#x0;", "");
                        ip = ip.Replace("쳌", "");
                        gateway = Encoding.Unicode.GetString(bc.gateway).Split('\0')[0];
                        gateway = gateway.Replace("&#x0;", "");
                        gateway = gateway.Replace("쳌", "");
                        subNetMask = Encoding.Unicode.GetString(bc.sub_mark).Split('\0')[0];
                        subNetMask = subNetMask.Replace("&#x0;", "");
                        subNetMask = subNetMask.Replace("쳌", "");
                        mac = Encoding.Unicode.GetString(bc.mac).Split('\0')[0];
                        mac = mac.Replace("&#x0;", "");
                        mac = mac.Replace("쳌", "");
                        seqNo = Encoding.Unicode.GetString(bc.pid).Split('\0')[0].Replace("&#x0;", "").Replace("쳌", "");
                        barcode = Encoding.Unicode.GetString(bc.barcode).Split('\0')[0].Replace("&#x0;", "").Replace("쳌", "");
                        // The controller name also has Unicode replacement characters removed, in
                        // addition to the NULs and marker text stripped from the other fields.
                        deviceName = Encoding.Unicode.GetString(bc.controller_name).Split('\0')[0].Replace("&#x0;", "").Replace("쳌", "").Replace("�", "");
                        // Barcodes of 15 characters or fewer are cleared, so the model checks
                        // below that read barcode characters 1 to 5 run only on longer barcodes.
                        if (!(barcode.Length > 15))
                        {
                            barcode = "";
                        }
                        netName = Encoding.Unicode.GetString(bc.local_net).Split('\0')[0];
                        netName = netName.Replace("&#x0;", "");
                        netWorkIp = Encoding.Unicode.GetString(bc.local_ip).Split('\0')[0];
                        // The local address is cut at the first occurrence of a separator
                        // character before cleanup. TrimStart with an empty array removes leading
                        // white space, and Trim then removes white space at both ends.
                        netWorkIp = netWorkIp.Split('भ')[0];
                        netWorkIp = netWorkIp.Replace("&#x0;", "");
                        netWorkIp = netWorkIp.Replace("쳌", "");
                        netWorkIp = netWorkIp.TrimStart(new char[] { });//去除左空格
                        netWorkIp = netWorkIp.Trim();//去除首尾空格      
                        w = bc.screen_w;
                        h = bc.screen_h;
                        deviceTypeInt = bc.screen_type;
                        apIp = Encoding.Unicode.GetString(bc.ap_wifi_ip).Split('\0')[0];
                        apIp = apIp.Replace("&#x0;", "");
                        apIp = apIp.Replace("쳌", "");
                        screenType.potocol_version = (int)Protocol_G2.Protocol_Second;
                    }
                    screenType.device_type = deviceTypeInt;
                    screenType.barcode = barcode;
                    screenType.seq_id = seqNo;
                    screenType.ip = ip;
                    screenType.gateway = gateway;
                    screenType.subnetmask = subNetMask;
                    screenType.ddns = gateway;
                    screenType.place = deviceName;
                    var screenNode = new ScreenNode();
                    screenNode.Obj = screenType;
                    // Keeps the already bound screen when there is one, so its alias is shown;
                    // otherwise a temporary node built from the broadcast is used.
                    tempScreenNode = screenLists.ScreenObj != null ? screenLists.ScreenObj : screenNode;
                    var seriesIndex = -1;
                    var deviceIndex = -1;
                    // seriesIndex and deviceIndex are filled by reference. For ordinary models,
                    // deviceIndex is later used directly as the index into the type combo.
                    var deviceTypeElem = DeviceListXmlTools.Get_device_list_device_from_device_type(GobalData.DeviceListXml,
                        deviceTypeInt, ref seriesIndex, ref deviceIndex);
                    SetDeviceMaxSize(deviceTypeElem, true, w, h, true);
                    customerInputStaticIPAddressTextBox.SelectScreenNodeKey = selectScreen.SeqID;
                    controllerSeriesCmb.Enabled = false;
                    deviceTypeComboBox.Enabled = false;
                    manualScreenWNumUpDown.Enabled = false;
                    manualScreenHNumUpDown.Enabled = false;
                    customerInputStaticIPAddressTextBox.Enabled = false;
                    manualScreenPlaceTxt.Enabled = false;
                    // The install address box shows the name the controller reports and stays
                    // read-only for found cards.
                    manualScreenPlaceTxt.Text = deviceName;
                    customerInputStaticIPAddressTextBox.Text = ip;
                    // For an unbound card this alias is overwritten further down by a name
                    // suggested from the tree, so only a bound card keeps the alias shown here.
                    screenNameTextBox.Text = tempScreenNode.Obj.alias;
                    // Device types from 8280 to 42768 belong to the second series; the same range
                    // sets protocol version 2 in OnParametersReadback. Changing the series here
                    // reloads the type list through its change handler.
                    if (deviceTypeInt >= 8280 && deviceTypeInt <= 42768)
                    {
                        // The series handler detaches OnControlTypeSelectChange while it refills
                        // the type list, so the card's reported size is not replaced by the
                        // model's default size. If the index is already the target value, no event
                        // fires and the list stays as it is.
                        controllerSeriesCmb.SelectedIndex = 1;
                    }
                    else
                    {
                        controllerSeriesCmb.SelectedIndex = 0;
                    }
                    var devicename = deviceTypeElem.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_device_name).InnerText;
                    // Some models share a device type and are told apart only by barcode
                    // characters 1 to 5. They map to the three extra entries added at the end of
                    // the second-series list, so the order of those entries must match the
                    // Count-3, Count-2 and Count-1 offsets below.
                    if (screenType.device_type == 0x2928 &&
                        !string.IsNullOrEmpty(screenType.barcode) &&
                        screenType.barcode.Substring(1, 5).Equals("PY5E0"))
                    {
                        devicename = "OVP-Y5E";
                        screenType.device_name = "OVP-Y5E";
                    }
                    else if (screenType.device_type == 0x2D58 &&
                        !string.IsNullOrEmpty(screenType.barcode) &&
                        screenType.barcode.Substring(1, 5).Equals("0Y1SW"))
                    {
                        devicename = "BX-Y1SW";
                        screenType.device_name = "BX-Y1SW";
                    }
                    else if (screenType.device_type == 0x2D58 &&
                        !string.IsNullOrEmpty(screenType.barcode) &&
                        screenType.barcode.Substring(1, 4).Equals("0Y1M"))
                    {
                        devicename = "BX-Y1M";
                        screenType.device_name = "BX-Y1M";
                    }
                    else
                    {
                        screenType.device_name = devicename;
                    }
                    var placeholder =
                        deviceTypeElem.SelectSingleNode(ProgramInfoXmlString.BarcodeDeviceType).InnerText;
                    // The nested conditional picks Count-3 for the first shared-type model,
                    // Count-2 for the second and Count-1 for the third, and deviceIndex for any
                    // other model. The device_name tests also send a name already set to one of
                    // those models to the same slot. Example: with 20 items in the list, a card
                    // matching the second model selects index 18.
                    deviceTypeComboBox.SelectedIndex = screenType.device_type == 0x2928
                        && !string.IsNullOrEmpty(screenType.barcode)
                        && screenType.barcode.Substring(1, 5).Equals("PY5E0")
                        ? deviceTypeComboBox.Items.Count - 3
                        : string.IsNullOrEmpty(screenType.device_name) || !screenType.device_name.Equals("OVP-Y5E")
                        ? screenType.device_type == 0x2D58
                        && !string.IsNullOrEmpty(screenType.barcode)
                        && screenType.barcode.Substring(1, 5).Equals("0Y1SW")
                        ? deviceTypeComboBox.Items.Count - 2
                        : string.IsNullOrEmpty(screenType.device_name) || !screenType.device_name.Equals("BX-Y1SW")
                        ? (screenType.device_type == 0x2D58
                        && !string.IsNullOrEmpty(screenType.barcode)
                        && screenType.barcode.Substring(1, 5).Equals("0Y1M")) || (!string.IsNullOrEmpty(screenType.device_name) && screenType.device_name.Equals("BX-Y1M")) 
                        ? deviceTypeComboBox.Items.Count - 1 : deviceIndex : deviceTypeComboBox.Items.Count - 2 : deviceTypeComboBox.Items.Count - 3
                        ;


                    // Width and height are set after SetDeviceMaxSize so the card's size is
                    // checked against that model's limits. A size outside the limits makes
                    // NumericUpDown throw, which is logged and leaves the old value.
                    try
                    {
                        manualScreenHNumUpDown.Value = h;
                        manualScreenWNumUpDown.Value = w;
                    }
                    catch (Exception ex)
                    {
                        logger.ErrorFormat("OnScreenListsSelectChange >> set screen w/h ERROR>{0:s}", ex.Message);
                    }
                    // The old picture is cleared first, so a failed load leaves the box empty
                    // instead of still showing the previous model.
                    if (controllerPictureBox.BackgroundImage != null)
                    {
                        controllerPictureBox.BackgroundImage = null;
                    }
                    if (screenLists.ScreenObj != null)
                    {
                        finishBtn.Enabled = false;
                        screenNameTextBox.Enabled = false;
                        manualScreenPlaceTxt.Enabled = false;
                    }
                    else
                    {
                        finishBtn.Enabled = true;
                        screenNameTextBox.Enabled = true;
                        manualScreenPlaceTxt.Enabled = false;
                        // An unbound card gets a suggested name from the tree; a bound card keeps
                        // its alias and its name cannot be edited.
                        var name = GobalData.xmlHelper.OnGetScreenName(selectedTreeView, false);
                        screenNameTextBox.Text = name;
                    }
                    try
                    {
                        // The picture loader receives the device type, the language, a -YY flag
                        // taken from the name, and a variant number that is 1, 2 or 3 for the
                        // three extra models and 0 for all others.
                        controllerPictureBox.BackgroundImage = UtiltsHelper.OnGetProjectPic(deviceTypeInt,
                            (int)GobalData.languageTypeEnum, true, screenType.device_name.Contains("-YY"),
                            screenType.device_name.Equals("OVP-Y5E") ? 1 : screenType.device_name.Equals("BX-Y1SW") ? 2 : screenType.device_name.Equals("BX-Y1M") ? 3 :0);
                    }
                    catch (Exception ex)
                    {
                        logger.ErrorFormat("OnScreenListsSelectChange >> ERROR>{0:s} >> Project pic error!", ex.Message);
                    }
                }
                else
                {
                    // The manual row has no card, so tempScreenNode is cleared and every field
                    // except the install address is unlocked. When setting the type index to 0
                    // changes the selection, it raises OnControlTypeSelectChange, which loads that
                    // model's limits, default size and picture.
                    tempScreenNode = null;
                    controllerSeriesCmb.Enabled = true;
                    deviceTypeComboBox.Enabled = true;
                    screenNameTextBox.Enabled = true;
                    manualScreenWNumUpDown.Enabled = true;
                    manualScreenHNumUpDown.Enabled = true;
                    customerInputStaticIPAddressTextBox.Enabled = true;
                    manualScreenPlaceTxt.Enabled = false;
                    deviceTypeComboBox.SelectedIndex = 0;

                    if (!string.IsNullOrEmpty(GobalData.UseIP))
                    {
                        // Uses the same free-address search as Config, starting again from host
                        // number 2 each time the manual row is selected.
                        var hsV = 2;
                        var ips = GobalData.UseIP.Split('.');
                        var config = ips[0] + "." + ips[1] + "." + ips[2] + "." + hsV + "";
                        if (config == GobalData.UseIP)
                        {
                            hsV += 1;
                        }
                        while (
                            !GobalData.OnDetermineIPInfoNoConflict("", config, GobalData.ScreenNodes, null,
                                out LedshowYQ.Model.ScreenNode conFlictScreenNode, ""))
                        {
                            hsV += 1;
                            config = ips[0] + "." + ips[1] + "." + ips[2] + "." + hsV + "";
                        }
                        customerInputStaticIPAddressTextBox.Text = ips[0] + "." + ips[1] + "." + ips[2] + "." + hsV + "";
                    }
                    else
                    {
                        customerInputStaticIPAddressTextBox.Text = "192.168.1.199";
                    }
                    var placeholder = deviceTypeComboBox.SelectedItem.ToString();
                    manualScreenPlaceTxt.Text = "";
                    screenNameTextBox.Text = "";
                    finishBtn.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnScreenListsSelectChange >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Refills the type list for the chosen series with OnControlTypeSelectChange detached.
        /// Selecting the first entry therefore does not reset size limits or size, but this handler
        /// still reloads the picture and clears the install address itself, then reattaches the
        /// type handler.
        /// </summary>
        private void OnControllerSeriesSelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                deviceTypeComboBox.SelectedIndexChanged -= OnControlTypeSelectChange;
                deviceTypeComboBox.Items.Clear();

                // Any series index other than 0, 1 or 2 leaves the list empty. With an empty list
                // the SelectedIndex = 0 assignment throws and the exception is logged.
                if (controllerSeriesCmb.SelectedIndex == 1)
                {
                    foreach (var device in GobalData.DeviceListsSecond)
                    {
                        var node = (XmlNode)device;
                        var nodeElem = node as XmlElement;
                        if (nodeElem == null) continue;
                        var devicename = nodeElem.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_device_name).InnerText;
                        deviceTypeComboBox.Items.Add(devicename);
                    }

                    // ToUpper makes the prefix test ignore case. The three names are appended last
                    // and in this order, and the Count-3, Count-2 and Count-1 offsets in
                    // OnScreenListsSelectChange depend on that.
                    if (GobalData.LoadPCPrefix.ToUpper().Equals("BX"))
                    {
                        deviceTypeComboBox.Items.Add("OVP-Y5E");
                        deviceTypeComboBox.Items.Add("BX-Y1SW");
                        deviceTypeComboBox.Items.Add("BX-Y1M");
                    }
                    deviceTypeComboBox.SelectedIndex = 0;
                }
                else if (controllerSeriesCmb.SelectedIndex == 2)
                {
                    foreach (var device in GobalData.DeviceListsSecond)
                    {
                        var node = (XmlNode)device;
                        var nodeElem = node as XmlElement;
                        if (nodeElem == null) continue;
                        var devicename = nodeElem.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_device_name).InnerText;
                        // The -YY suffix on each name is also what makes the picture call below
                        // pass true for its -YY flag.
                        deviceTypeComboBox.Items.Add(devicename + "-YY");
                    }
                    deviceTypeComboBox.SelectedIndex = 0;
                }
                else if (controllerSeriesCmb.SelectedIndex == 0)
                {
                    foreach (var device in GobalData.DeviceLists)
                    {
                        var node = (XmlNode)device;
                        var nodeElem = node as XmlElement;
                        if (nodeElem == null) continue;
                        var devicename = nodeElem.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_device_name).InnerText;
                        deviceTypeComboBox.Items.Add(devicename);
                    }
                    deviceTypeComboBox.SelectedIndex = 0;
                }

                // The numeric type is looked up from the name shown, and here it is used only to
                // choose the picture.
                var devicename1 = deviceTypeComboBox.SelectedItem.ToString();

                var deviceType = DeviceListXmlTools.OnGetDeviceTypeByDeviceName(devicename1);

                if (controllerPictureBox.BackgroundImage != null)
                {
                    controllerPictureBox.BackgroundImage = null;
                }
                try
                {
                    controllerPictureBox.BackgroundImage = UtiltsHelper.OnGetProjectPic(deviceType,
                        (int)GobalData.languageTypeEnum, true, devicename1.Contains("-YY"), devicename1.Equals("OVP-Y5E") ? 1 : devicename1.Equals("BX-Y1SW") ? 2 : devicename1.Equals("BX-Y1M") ? 3 : 0);
                }
                catch (Exception ex)
                {
                    logger.ErrorFormat("OnControllerSeriesSelectedIndexChanged >> ERROR>{0:s} >> Project pic error!", ex.Message);
                }
                // The install address is cleared because it described the previously selected
                // model or card.
                manualScreenPlaceTxt.Text = "";
                deviceTypeComboBox.SelectedIndexChanged += OnControlTypeSelectChange;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnControllerSeriesSelectedIndexChanged >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        ///   手动型号改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnControlTypeSelectChange(object sender, EventArgs e)
        {
            // Runs when the model changes while the handler is attached. It loads the plain
            // picture, applies the model's size limits and default size, and shows the model name
            // as the install address.
            try
            {
                if (deviceTypeComboBox.SelectedIndex < 0)
                {
                    return;
                }
                var devicename = deviceTypeComboBox.SelectedItem.ToString();

                var deviceType = DeviceListXmlTools.OnGetDeviceTypeByDeviceName(devicename);

                if (controllerPictureBox.BackgroundImage != null)
                {
                    controllerPictureBox.BackgroundImage = null;
                }
                try
                {
                    // Unlike the series handler, the -YY flag is always false and the variant
                    // always 0 here, so any model picked here shows the plain picture for its
                    // numeric type.
                    controllerPictureBox.BackgroundImage = UtiltsHelper.OnGetProjectPic(deviceType,
                        (int)GobalData.languageTypeEnum, true, false, 0);
                }
                catch (Exception ex)
                {
                    logger.ErrorFormat("OnControlTypeSelectChange >> ERROR>{0:s} >> Project pic error!", ex.Message);
                }
                var seriesIndex = -1;
                var deviceIndex = -1;
                var deviceTypeElem = DeviceListXmlTools.Get_device_list_device_from_device_type(GobalData.DeviceListXml,
                    deviceType, ref seriesIndex, ref deviceIndex);
                // The limits are set before the default size, so the default stays inside the new
                // model's range.
                var defW = Convert.ToInt32(deviceTypeElem.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_def_width).InnerText);
                var defH = Convert.ToInt32(deviceTypeElem.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_def_height).InnerText);
                SetDeviceMaxSize(deviceTypeElem, true, (int)manualScreenWNumUpDown.Value, (int)manualScreenHNumUpDown.Value,
                    true);
                // The defaults replace whatever size was shown. Example: if the XML gives a
                // default width of 256 and height of 128, the boxes show 256 and 128 even when the
                // previous model allowed a larger size.
                manualScreenWNumUpDown.Value = defW;
                manualScreenHNumUpDown.Value = defH;
                manualScreenPlaceTxt.Text = devicename;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnControlTypeSelectChange >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Sets the width and height limits from the model's device XML. When the model supports
        /// folding, the maximum width is foldCount times the single-panel width. Example: maxWidth
        /// 512 and foldCount 4 give a width limit of 2048. The size and flag parameters are not
        /// used.
        /// </summary>
        private void SetDeviceMaxSize(XmlElement cur_device_element, bool bLimit, int defW, int defH,
            bool isAutoAdd)
        {
            try
            {
                // Every child read below must exist and hold an integer. All reads happen before
                // any limit is set, so a missing or bad node throws here and leaves every limit
                // unchanged.
                var minWidth = Convert.ToInt32(cur_device_element.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_min_width).InnerText);
                var minHeight = Convert.ToInt32(cur_device_element.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_min_height).InnerText);
                var maxWidth = Convert.ToInt32(cur_device_element.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_max_width).InnerText);
                var maxHeight = Convert.ToInt32(cur_device_element.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_max_height).InnerText);
                var defWidth = Convert.ToInt32(cur_device_element.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_def_width).InnerText);
                var defHeight = Convert.ToInt32(cur_device_element.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_def_height).InnerText);
                var maxArea = Convert.ToInt32(cur_device_element.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_max_area).InnerText);
                var suportFold = Convert.ToInt32(cur_device_element.SelectSingleNode(ProgramInfoXmlString.SO_SuportFold).InnerText);
                var foldCount = Convert.ToInt32(cur_device_element.SelectSingleNode(ProgramInfoXmlString.SO_FoldCount).InnerText);
                // Only the exact value 1 enables folding. Any other value uses the plain width and
                // height limits.
                if (suportFold == 1)
                {
                    // NumericUpDown pulls its current Value into a new Minimum to Maximum range,
                    // so narrowing the range can change the size that is shown.
                    manualScreenHNumUpDown.Minimum = minHeight;
                    manualScreenWNumUpDown.Minimum = minWidth;
                    manualScreenWNumUpDown.Maximum = foldCount * maxWidth;
                    manualScreenHNumUpDown.Maximum = maxHeight;
                }
                else
                {
                    manualScreenHNumUpDown.Minimum = minHeight;
                    manualScreenHNumUpDown.Maximum = maxHeight;

                    manualScreenWNumUpDown.Minimum = minWidth;
                    manualScreenWNumUpDown.Maximum = maxWidth;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("SetDeviceMaxSize >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        ///   改变宽度
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnWidthLeave(object sender, EventArgs e)
        {
            // An empty width or height text is refused with a warning, and focus returns to that
            // box. Otherwise the size limits are applied again for the selected model.
            try
            {
                // Text is checked instead of Value because the user can clear the box while Value
                // still holds the last number.
                var widthStr = manualScreenWNumUpDown.Text.Trim();
                var heightStr = manualScreenHNumUpDown.Text.Trim();
                if (string.IsNullOrEmpty(widthStr))
                {
                    var msg = GobalData.allcatalog.GetString("Screen width is not allowed to empty!");
                    var title = GobalData.allcatalog.GetString("Prompt");
                    MessageBox.Show(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    manualScreenWNumUpDown.Focus();
                    return;
                }
                if (string.IsNullOrEmpty(heightStr))
                {
                    var msg = GobalData.allcatalog.GetString("Screen height is not allowed to empty!");
                    var title = GobalData.allcatalog.GetString("Prompt");
                    MessageBox.Show(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    manualScreenHNumUpDown.Focus();
                    return;
                }
                // A model must be selected; with none, the ToString call throws and the exception
                // is logged.
                var devicename = deviceTypeComboBox.SelectedItem.ToString();
                var deviceType = DeviceListXmlTools.OnGetDeviceTypeByDeviceName(devicename);

                var seriesIndex = -1;
                var deviceIndex = -1;
                var deviceTypeElem = DeviceListXmlTools.Get_device_list_device_from_device_type(GobalData.DeviceListXml,
                    deviceType, ref seriesIndex, ref deviceIndex);
                SetDeviceMaxSize(deviceTypeElem, true, (int)manualScreenWNumUpDown.Value, (int)manualScreenHNumUpDown.Value,
    true);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnWidthLeave >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        ///   改变离开时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnHeightLeave(object sender, EventArgs e)
        {
            // Performs the same checks and limit update as OnWidthLeave. The designer attaches it
            // to the height box's Leave event.
            try
            {
                var widthStr = manualScreenWNumUpDown.Text.Trim();
                var heightStr = manualScreenHNumUpDown.Text.Trim();
                if (string.IsNullOrEmpty(widthStr))
                {
                    var msg = GobalData.allcatalog.GetString("Screen width is not allowed to empty!");
                    var title = GobalData.allcatalog.GetString("Prompt");
                    MessageBox.Show(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    manualScreenWNumUpDown.Focus();
                    return;
                }
                if (string.IsNullOrEmpty(heightStr))
                {
                    var msg = GobalData.allcatalog.GetString("Screen height is not allowed to empty!");
                    var title = GobalData.allcatalog.GetString("Prompt");
                    MessageBox.Show(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    manualScreenHNumUpDown.Focus();
                    return;
                }
                var devicename = deviceTypeComboBox.SelectedItem.ToString();
                var deviceType = DeviceListXmlTools.OnGetDeviceTypeByDeviceName(devicename);
                var seriesIndex = -1;
                var deviceIndex = -1;
                var deviceTypeElem = DeviceListXmlTools.Get_device_list_device_from_device_type(GobalData.DeviceListXml,
                    deviceType, ref seriesIndex, ref deviceIndex);
                SetDeviceMaxSize(deviceTypeElem, true, (int)manualScreenWNumUpDown.Value, (int)manualScreenHNumUpDown.Value,
    true);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnHeightLeave >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        ///   验证静态ip是否合法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnStaticIPTxtboxLeave(object sender, EventArgs e)
        {
            try
            {
                var ensureIPStr = "";
                // The cast requires the sender to be an IPAddressTextBox. The value checked is
                // still read from customerInputStaticIPAddressTextBox.
                var textbox = (IPAddressTextBox)sender;
                ensureIPStr = customerInputStaticIPAddressTextBox.Text.Trim();
                // Each local address is turned into text and compared with the trimmed entry, so
                // only an exact text match is rejected.
                var ips = NetServerConfigForm.GetLocalIP();
                // Rejects a device IP equal to any local adapter address; a match shows a warning
                // and keeps focus on the box.
                for (int i = 0; i < ips.Length; i++)
                {
                    string ip = ips[i].ToString();
                    if (ensureIPStr == ip)
                    {
                        var msg = GobalData.allcatalog.GetString("Device IP does not allow the same as native IP!");
                        var title = GobalData.allcatalog.GetString("Prompt");
                        MessageBox.Show(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        customerInputStaticIPAddressTextBox.Focus();
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnStaticIPTxtboxLeave >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        ///   参数回读
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnParametersReadback(object sender, EventArgs e)
        {
            //初始一个类
            try
            {
                // Reads the size back from a controller at the typed IP on a background worker. If
                // the worker is already busy the request is dropped; otherwise the form is
                // disabled until progress reaches 100.
                ssi = new ScreenSendInfo();
                ssi.ThreadType = LedCommThreadType.ParametersReadback;
                // A new node replaces tempScreenNode. When the worker finishes, the completion
                // handler copies this node's w and h into the size boxes.
                tempScreenNode = new ScreenNode();
                var obj = new ScreenType();
                var devicename = deviceTypeComboBox.SelectedItem.ToString();
                var deviceType = DeviceListXmlTools.OnGetDeviceTypeByDeviceName(devicename);
                // Example: a device type of 9000 lies in the second-series range and gets the
                // second protocol, while a type of 100 gets protocol version 1.
                if (deviceType >= 8280 && deviceType <= 42768)
                {
                    obj.potocol_version = (int)Protocol_G2.Protocol_Second;
                }
                else
                {
                    obj.potocol_version = 1;
                }
                obj.device_name = devicename;
                obj.device_type = deviceType;
                obj.w = (int)manualScreenWNumUpDown.Value;
                obj.h = (int)manualScreenHNumUpDown.Value;
                obj.name = screenNameTextBox.Text;
                obj.ip = customerInputStaticIPAddressTextBox.Text;
                obj.seq_id = "";
                // Each read-back request gets a new unique identifier from GlobalHelper.
                obj.unique_identifier = GlobalHelper.OnCreateGuid();
                tempScreenNode.Obj = obj;
                ssi.ScreenInfo = tempScreenNode;
                ssi.OtherInfoLen = 22;
                if (bgWorker.IsBusy)
                {
                    return;
                }
                // The form is disabled before the worker starts. If starting throws, the catch
                // below enables it again.
                OnResetButtonEnable(false);
                bgWorker.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnParametersReadback >> ERROR>{0:s}", ex.Message);
                OnResetButtonEnable(true);
            }

        }

        /// <summary>
        ///   勾选自动添加在线屏幕
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnAddAllOnlineScreenCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            // Runs when the box is checked and when it is unchecked. Example: with 5 rows of which
            // 2 are bound, one toggle adds 3 to needAddCount and sets listCount to 5.
            try
            {
                for (int i = 0; i < multiColumnComboBox.Items.Count; i++)
                {
                    var dataRow = (DataRowView)multiColumnComboBox.Items[i];
                    // A DBNull cell throws on this cast, which stops the count partway; the rows
                    // counted up to that point stay added.
                    var screenLists = (ScreenLists)dataRow[1];
                    if (screenLists.ScreenObj == null)
                    {
                        needAddCount++;
                    }
                    else
                    {
                        continue;
                    }
                }
                listCount = multiColumnComboBox.Items.Count;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnAddAllOnlineScreenCheckBoxCheckedChanged >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Adds one screen per call: the selected row, or in add-all mode the next unbound card not
        /// yet added here. In add-all mode it then calls itself again. The main form's ServerTimer
        /// is stopped before the tree changes, and the return paths below switch it back on
        /// themselves.
        /// </summary>
        private void OnAddClick(object sender, EventArgs e)
        {
            try
            {
                // Three checks come first: the IP box must not be empty, a model must be selected
                // and a card row must be selected. Each failure shows a message and returns before
                // the timer is touched.
                if (string.IsNullOrEmpty(customerInputStaticIPAddressTextBox.Text.Trim()))
                {
                    System.Windows.Forms.MessageBox.Show(GobalData.allcatalog.GetString("IP can't be null!"));
                    return;
                }
                if (!string.IsNullOrEmpty(customerInputStaticIPAddressTextBox.Text.Trim()) &&
                    (deviceTypeComboBox.SelectedIndex < 0))
                {
                    System.Windows.Forms.MessageBox.Show(GobalData.allcatalog.GetString(
                        "Please choose the controller type!"));
                    return;
                }
                // No selected row shows the same model message as a missing model.
                if (multiColumnComboBox.SelectedIndex < 0)
                {
                    System.Windows.Forms.MessageBox.Show(GobalData.allcatalog.GetString(
                        "Please choose the controller type!"));
                    return;
                }

                GobalData.MainForm.ServerTimer.Enabled = false;
                logger.Info("GobalData.MainForm.ServerTimer.Enabled  false");
                // ip starts as the typed address. The card paths below replace it with the card's
                // own address.
                var ip = customerInputStaticIPAddressTextBox.Text.Trim();
                var apIp = "";
                var wifiIp = "";
                var localIp = "";
                var sourceIP = "";
                var type = 0;
                // The default is a manual entry, replaced by the row chosen below. type starts at
                // 0, so the IP clash check runs unless a card path sets another value.
                var screenListsT = new ScreenLists();
                screenListsT.IsDefualt = true;
                bool isOnline = false;
                if (!(multiColumnComboBox.SelectedIndex < 0))
                {
                    if (addAllCheckBox.Checked)
                    {
                        var items = multiColumnComboBox.Items;
                        // With more than 20 rows the list is read in blocks of 20, the last block
                        // holding the remainder. Only the first unbound card not yet added in this
                        // dialog is taken, then the loop stops.
                        if (items.Count > 20)
                        {
                            try
                            {
                                // y is the number of blocks of 20, rounded up. Example: 45 rows
                                // give y = 3, with blocks of 20, 20 and 5 rows; the inner bound
                                // stops the last block at row 44.
                                var y = (items.Count + 19) / 20;
                                var yx = items.Count % 20;
                                var picked = false;
                                for (int j = 0; j < y && !picked; j++)
                                {
                                    for (int jj = 0; jj < 20 && j * 20 + jj < items.Count; jj++)
                                    {
                                        var jv = j * 20 + jj;
                                        var dataRow = (DataRowView)multiColumnComboBox.Items[jv];
                                        screenListsT = (ScreenLists)dataRow[1];
                                        // Each bound card sets isOnline, and the scan moves on. If
                                        // every row is bound or already added, isOnline is still
                                        // true after the loops and nothing is added.
                                        if (screenListsT.ScreenObj != null)
                                        {
                                            isOnline = true;
                                        }
                                        else
                                        {
                                            var isExits = false;
                                            // pidLists holds the seq_ids already added in this
                                            // dialog, so a repeated add-all pass skips them.
                                            foreach (var pid in pidLists)
                                            {
                                                if (screenListsT.SeqID.Equals(pid))
                                                {
                                                    isOnline = true;
                                                    isExits = true;
                                                    break;
                                                }
                                            }
                                            if (isExits)
                                            {
                                                continue;
                                            }
                                            isOnline = false;
                                            if (screenListsT.SearchObject is BroadCast)
                                            {
                                                var bc = (BroadCast)screenListsT.SearchObject;
                                                ip = bc.IP[0] + "." + bc.IP[1] + "." + bc.IP[2] + "." + bc.IP[3];
                                                // For first-protocol cards the AP address is always
                                                // formatted, even when its bytes are zero. Wi-Fi,
                                                // source and local addresses stay empty, so type
                                                // keeps its starting value 0.
                                                apIp = bc.ApIPAddress[0] + "." + bc.ApIPAddress[1] + "." + bc.ApIPAddress[2] + "." + bc.ApIPAddress[3];
                                            }
                                            else if (screenListsT.SearchObject is BroadCast2)
                                            {
                                                var bc = (BroadCast2)screenListsT.SearchObject;
                                                ip = Encoding.Unicode.GetString(bc.ip).Split('\0')[0];
                                                ip = ip.Replace("&#x0;", "");
                                                ip = ip.Replace("쳌", "");
                                                apIp = Encoding.Unicode.GetString(bc.ap_wifi_ip).Split('\0')[0];
                                                apIp = apIp.Replace("&#x0;", "");
                                                apIp = apIp.Replace("쳌", "");
                                                wifiIp = Encoding.Unicode.GetString(bc.wifi_ip).Split('\0')[0];
                                                wifiIp = wifiIp.Replace("&#x0;", "");
                                                wifiIp = wifiIp.Replace("쳌", "");
                                                sourceIP = Encoding.Unicode.GetString(bc.source_ip).Split('\0')[0];
                                                sourceIP = sourceIP.Replace("&#x0;", "");
                                                sourceIP = sourceIP.Replace("쳌", "");
                                                localIp = Encoding.Unicode.GetString(bc.local_ip).Split('\0')[0];
                                                localIp = localIp.Replace("&#x0;", "");
                                                localIp = localIp.Replace("쳌", "");
                                                // Empty addresses become empty arrays, so the Length
                                                // tests below fail instead of throwing on a split of
                                                // an empty string.
                                                var ipSplits = !string.IsNullOrEmpty(ip) ? ip.Split('.') : new string[] { };
                                                var apIpSplits = !string.IsNullOrEmpty(apIp) ? apIp.Split('.') : new string[] { };
                                                var wifiIpSplits = !string.IsNullOrEmpty(wifiIp) ? wifiIp.Split('.') : new string[] { };
                                                var sourceIpSplits = !string.IsNullOrEmpty(sourceIP) ? sourceIP.Split('.') : new string[] { };
                                                var localIpSplits = !string.IsNullOrEmpty(localIp) ? localIp.Split('.') : new string[] { };
                                                // type says which address of the card is on the same
                                                // subnet as the PC, judged by the third octet shared
                                                // with both the source and local addresses: 0 wired,
                                                // 1 Wi-Fi, 2 access point, 3 no source address. Only
                                                // types 0 and 1 get the IP conflict check below.
                                                if (sourceIpSplits.Count() < 3)
                                                {
                                                    type = 3;
                                                }
                                                else if (ipSplits.Length >= 3 && ipSplits[2].Equals(sourceIpSplits[2])
                                                    && sourceIpSplits[2].Equals(localIpSplits[2]))
                                                {
                                                    type = 0;
                                                }
                                                else if (wifiIpSplits.Length >= 3 && wifiIpSplits[2].Equals(sourceIpSplits[2])
                                                    && sourceIpSplits[2].Equals(localIpSplits[2]))
                                                {
                                                    type = 1;
                                                }
                                                else if (apIpSplits.Length >= 3 && apIpSplits[2].Equals(sourceIpSplits[2])
                                                    && sourceIpSplits[2].Equals(localIpSplits[2]))
                                                {
                                                    type = 2;
                                                }

                                            }
                                            // picked also ends the outer block loop, so each call
                                            // takes at most one card.
                                            picked = true;
                                            break;
                                        }
                                    }
                                }

                            }
                            catch (Exception ex)
                            {
                                logger.ErrorFormat("OnAddClick  more than 20>> ERROR>{0:s}", ex.Message);
                            }

                        }
                        else
                        {
                            // Lists of up to 20 rows get the same scan in one loop. The break
                            // after the first row that is neither bound nor already added ends it.
                            for (int i = 0; i < items.Count; i++)
                            {
                                var dataRow = (DataRowView)multiColumnComboBox.Items[i];
                                screenListsT = (ScreenLists)dataRow[1];
                                if (screenListsT.ScreenObj != null)
                                {
                                    isOnline = true;
                                }
                                else
                                {
                                    var isExits = false;
                                    foreach (var pid in pidLists)
                                    {
                                        if (screenListsT.SeqID.Equals(pid))
                                        {
                                            isOnline = true;
                                            isExits = true;
                                            break;
                                        }
                                    }
                                    if (isExits)
                                    {
                                        continue;
                                    }
                                    isOnline = false;
                                    if (screenListsT.SearchObject is BroadCast)
                                    {
                                        var bc = (BroadCast)screenListsT.SearchObject;
                                        ip = bc.IP[0] + "." + bc.IP[1] + "." + bc.IP[2] + "." + bc.IP[3];
                                        apIp = bc.ApIPAddress[0] + "." + bc.ApIPAddress[1] + "." + bc.ApIPAddress[2] + "." + bc.ApIPAddress[3];
                                    }
                                    else if (screenListsT.SearchObject is BroadCast2)
                                    {
                                        var bc = (BroadCast2)screenListsT.SearchObject;
                                        ip = Encoding.Unicode.GetString(bc.ip).Split('\0')[0];
                                        ip = ip.Replace("&#x0;", "");
                                        ip = ip.Replace("쳌", "");
                                        apIp = Encoding.Unicode.GetString(bc.ap_wifi_ip).Split('\0')[0];
                                        apIp = apIp.Replace("&#x0;", "");
                                        apIp = apIp.Replace("쳌", "");
                                        wifiIp = Encoding.Unicode.GetString(bc.wifi_ip).Split('\0')[0];
                                        wifiIp = wifiIp.Replace("&#x0;", "");
                                        wifiIp = wifiIp.Replace("쳌", "");
                                        sourceIP = Encoding.Unicode.GetString(bc.source_ip).Split('\0')[0];
                                        sourceIP = sourceIP.Replace("&#x0;", "");
                                        sourceIP = sourceIP.Replace("쳌", "");
                                        localIp = Encoding.Unicode.GetString(bc.local_ip).Split('\0')[0];
                                        localIp = localIp.Replace("&#x0;", "");
                                        localIp = localIp.Replace("쳌", "");
                                        var ipSplits = !string.IsNullOrEmpty(ip) ? ip.Split('.') : new string[] { };
                                        var apIpSplits = !string.IsNullOrEmpty(apIp) ? apIp.Split('.') : new string[] { };
                                        var wifiIpSplits = !string.IsNullOrEmpty(wifiIp) ? wifiIp.Split('.') : new string[] { };
                                        var sourceIpSplits = !string.IsNullOrEmpty(sourceIP) ? sourceIP.Split('.') : new string[] { };
                                        var localIpSplits = !string.IsNullOrEmpty(localIp) ? localIp.Split('.') : new string[] { };
                                        if (sourceIpSplits.Count() < 3)
                                        {
                                            type = 3;
                                        }
                                        else if (ipSplits.Length >= 3 && ipSplits[2].Equals(sourceIpSplits[2])
                                            && sourceIpSplits[2].Equals(localIpSplits[2]))
                                        {
                                            type = 0;
                                        }
                                        else if (wifiIpSplits.Length >= 3 && wifiIpSplits[2].Equals(sourceIpSplits[2])
                                            && sourceIpSplits[2].Equals(localIpSplits[2]))
                                        {
                                            type = 1;
                                        }
                                        else if (apIpSplits.Length >= 3 && apIpSplits[2].Equals(sourceIpSplits[2])
                                            && sourceIpSplits[2].Equals(localIpSplits[2]))
                                        {
                                            type = 2;
                                        }
                                    }
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Without add-all, the selected row is used as it is: a found card or the
                        // manual row. The selection handlers keep Add disabled for bound cards.
                        var dataRow = (DataRowView)multiColumnComboBox.SelectedItem;
                        screenListsT = (ScreenLists)dataRow[1];
                    }
                }
                // isOnline is true when the last row looked at is bound or already added, so
                // nothing is added. The list is rebuilt from the stored broadcasts and the dialog
                // stays open.
                if (isOnline)
                {
                    Thread.Sleep(200);
                    dataTable.Clear();
                    // firstIntial is raised so that Config's call to OnInitalScreenList rebuilds
                    // the cleared table, and it is lowered again once the reload is done.
                    firstIntial = true;
                    Config(selectedTreeView, configHandle, broadCasts, true);
                    firstIntial = false;
                    GobalData.MainForm.ServerTimer.Enabled = true;
                    return;
                }
                //判断是否存在空壳
                var scrips = false;
                // Screens with an empty seq_id are placeholders; when any exist the user must
                // choose one to replace or cancel the add.
                for (int i = 0; i < GobalData.ScreenNodes[0].Children.Count; i++)
                {
                    var ndoe = (GroupNode)GobalData.ScreenNodes[0].Children[i];
                    foreach (var subNode in ndoe.Children)
                    {
                        if (subNode is ScreenNode)
                        {
                            var sn = (ScreenNode)subNode;
                            // scrips becomes true as soon as any screen in any group of the first
                            // root has an empty or null seq_id.
                            if (!string.IsNullOrEmpty(sn.Obj.seq_id))
                            {
                                continue;
                            }
                            var treeNode = new TreeNode(sn.Name);
                            treeNode.Tag = sn;
                            scrips = true;
                        }
                    }
                }

                LedshowYQ.Model.ScreenNode conFlictScreenNode = null;
                if (scrips)
                {
                    // When the user confirms, the chosen placeholder becomes conFlictScreenNode.
                    // Cancelling resumes the timer and leaves the dialog open with nothing added.
                    var screenListsForm = new ScreenListForm();
                    screenListsForm.Text = GobalData.allcatalog.GetString("Replace empty screen");
                    screenListsForm.Icon = GobalData.MainForm.Icon;
                    screenListsForm.Config(GobalData.ScreenNodes);
                    if (screenListsForm.ShowDialog() == DialogResult.OK)
                    {
                        conFlictScreenNode = screenListsForm.SelectedScreenNode;
                    }
                    else
                    {
                        GobalData.MainForm.ServerTimer.Enabled = true;
                        return;
                    }
                }

                finishBtn.Enabled = true;

                // The tree selection is changed only when the first group already has at least one
                // child. curSN is set again from the tree selection further down in either case.
                AbstractTreeNode curSN = null;
                // The tree selection is moved up to the level-0 node above it so the new screen
                // goes into a group, not under another screen.
                if (GobalData.ScreenNodes[0].Children.Count > 0 && GobalData.ScreenNodes[0].Children[0].Children.Count > 0)
                {
                    var selectNode = selectedTreeView.SelectedNode;
                    if (selectNode == null)
                    {
                        // With nothing selected, the first child of the first root is used.
                        // Example: a selected node at level 3 moves the selection up three parents
                        // to its level-0 ancestor.
                        selectNode = selectedTreeView.Nodes[0].FirstNode;
                    }
                    if (selectNode.Level == 1)
                    {
                        selectedTreeView.SelectedNode = selectNode.Parent;
                    }
                    else if (selectNode.Level == 2)
                    {
                        selectedTreeView.SelectedNode = selectNode.Parent.Parent;
                    }
                    else if (selectNode.Level == 3)
                    {
                        selectedTreeView.SelectedNode = selectNode.Parent.Parent.Parent;
                    }
                    curSN = (AbstractTreeNode)selectedTreeView.SelectedNode.Tag;
                }

                // A chosen placeholder is cloned as the base for the new screen, then its playlist
                // is deleted and it is removed from every group before the new screen is added.
                var screenNode = conFlictScreenNode != null ? (ScreenNode)conFlictScreenNode.Clone() : new ScreenNode();
                var fromConflist = conFlictScreenNode != null ? conFlictScreenNode : null;
                if (fromConflist != null)
                {
                    // A DisplayKey of 0 means there is no playlist to delete.
                    if (fromConflist.DisplayKey != 0)
                    {
                        LedScreen.DeletePlaylist((UInt32)fromConflist.DisplayKey);
                    }
                    for (int i = 0; i < GobalData.ScreenNodes[0].Children.Count; i++)
                    {
                        var ndoe = (GroupNode)GobalData.ScreenNodes[0].Children[i];
                        // RemoveChildNode is called on every group of the first root, not only on
                        // the group that holds the placeholder.
                        ndoe.RemoveChildNode(fromConflist);
                    }
                }
                if (type == 0 || type == 1)
                {
                    // As in the Config loop, true means the address is accepted, and false leads
                    // to the clash handling below.
                    var rst = GobalData.OnDetermineIPInfoNoConflict("", ip, GobalData.ScreenNodes, null,
                    out LedshowYQ.Model.ScreenNode conFlictScreenNode1, "");
                    if (rst)
                    {

                    }
                    else
                    {
                        var title = GobalData.allcatalog.GetString("Prompt");
                        if (!screenListsT.IsDefualt)
                        {
                            // For a card row, an IP clash lets the user change the card's IP. The
                            // new IP is read from the refreshed broadcast, or else from the IP
                            // form. The add stops if the clash remains.
                            if (
                                MessageBox.Show(
                                    GobalData.allcatalog.GetString(
                                        "A controller has been set for the IP address, please re-set!"), title,
                                    MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                            {
                                var ipForm = new IPForm();
                                ipForm.Text = GobalData.allcatalog.GetString("IP configuration") + "   (" + (tempScreenNode != null ? tempScreenNode.Obj.name : "") + ")";
                                ipForm.Icon = Icon;
                                ipForm.ScreenKey = screenListsT.SeqID;
                                // An empty UseIP is first set from the first LocalIP entry, when
                                // one exists, before it is passed to the IP form.
                                if (string.IsNullOrEmpty(GobalData.UseIP))
                                {
                                    if (GobalData.LocalIP != null && GobalData.LocalIP.Count > 0)
                                    {
                                        GobalData.UseIP = GobalData.LocalIP[0];
                                    }
                                }
                                ipForm.Config(broadCasts, null, GobalData.UseIP, false);
                                ipForm.ShowDialog();
                                object obj = null;
                                GobalData.MainForm.BroadCastList.TryGetValue(screenListsT.SeqID, out obj);
                                if (obj != null)
                                {
                                    if (obj is BroadCast)
                                    {
                                        var bc = (BroadCast)obj;
                                        ip = bc.IP[0] + "." + bc.IP[1] + "." + bc.IP[2] + "." + bc.IP[3];

                                    }
                                    else if (obj is BroadCast2)
                                    {
                                        var bc = (BroadCast2)obj;
                                        ip = Encoding.Unicode.GetString(bc.ip).Split('\0')[0];
                                        ip = ip.Replace("&#x0;", "");
                                        ip = ip.Replace("쳌", "");
                                    }
                                }
                                else
                                {
                                    string setIp;
                                    if (ipForm.SetIPLists.TryGetValue(screenListsT.SeqID, out setIp))
                                    {
                                        ip = setIp;
                                    }
                                }
                            }

                            //判断IP是否冲突
                            rst = GobalData.OnDetermineIPInfoNoConflict("", ip, GobalData.ScreenNodes, null,
                            out conFlictScreenNode1, "");
                            // This check is also reached when the user cancels the warning. In
                            // that case ip is unchanged, the clash remains and the add stops here.
                            if (!rst)
                            {
                                GobalData.MainForm.ServerTimer.Enabled = true;
                                return;
                            }
                        }
                        else
                        {
                            // For the manual row the user can only correct the typed address.
                            // Either answer ends the add, and the dialog stays open.
                            if (
                                MessageBox.Show(
                                    GobalData.allcatalog.GetString(
                                        "A controller has been set for the IP address, please re-set!"), title,
                                    MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                            {
                                customerInputStaticIPAddressTextBox.Focus();
                            }
                            GobalData.MainForm.ServerTimer.Enabled = true;
                            return;
                        }

                    }
                }

                // With no groups at all, a new group is created through the XML helper and
                // selected, so the new screen has a parent.
                if (!(GobalData.ScreenNodes[0].Children.Count > 0))
                {
                    //添加组节点
                    var treeNode = GobalData.xmlHelper.OnAddGroupNode(ref selectedTreeView, ref GobalData.ScreenNodes, "", false);
                    selectedTreeView.SelectedNode = treeNode;
                }
                // curSN comes from the tree selection, or from the main tree panel's last selected
                // screen node when nothing is selected. SelectedGroupNodeTreeItem overrides both
                // when it is set.
                if (selectedTreeView.SelectedNode == null)
                {
                    curSN = GobalData.MainForm.LeftView.treePanelView.OldSelectedScreenNode;
                }
                else
                {
                    curSN = (AbstractTreeNode)selectedTreeView.SelectedNode.Tag;
                }

                if (SelectedGroupNodeTreeItem != null)
                {
                    curSN = SelectedGroupNodeTreeItem;
                }
                // Card path: the stored broadcast is decoded again to collect the values that are
                // saved into the new ScreenType.
                if (!screenListsT.IsDefualt)
                {
                    var Barcode = "";
                    var ClientMode = "";
                    var IPMode = 0;
                    var IPModeStr = "";
                    var IPMode2 = 0;
                    var Gate = "";
                    var SubNetMask = "";
                    var Mac = "";
                    var seqNo = "";
                    var netName = "";
                    var netWorkIp = "";
                    var deviceName = "";
                    var w = 0;
                    var h = 0;
                    var netModeInt = 0;
                    var deviceTypeInt = 0;
                    var d1 = 0;
                    var d2 = 0;
                    apIp = "";
                    var screenRotation = 0;
                    var tlsFileVerify = 0;
                    if (screenListsT.SearchObject is BroadCast)
                    {
                        var bc = (BroadCast)screenListsT.SearchObject;
                        screenNode.Obj.potocol_version = 1;
                        Barcode = Encoding.Default.GetString(bc.BarcodeID);
                        Barcode = Barcode.Replace("\0", "");
                        Barcode = Barcode.Replace("&#x0;", "");
                        ClientMode = ClientModeInfo.ClientModeIntToString(bc.ClientMode);
                        // First-protocol cards store their raw client-mode value. Second-protocol
                        // cards map their mode string through ClientModeInfo below.
                        IPMode2 = bc.ClientMode;
                        IPModeStr = bc.IPMode == 0
                            ? GobalData.allcatalog.GetString("DHCP")
                            : GobalData.allcatalog.GetString("Static IP");
                        IPMode = bc.IPMode;
                        ip = bc.IP[0] + "." + bc.IP[1] + "." + bc.IP[2] + "." + bc.IP[3];
                        Gate = bc.Gate[0] + "." + bc.Gate[1] + "." + bc.Gate[2] + "." + bc.Gate[3];
                        SubNetMask = bc.SubNetMask[0] + "." + bc.SubNetMask[1] + "." + bc.SubNetMask[2] + "." +
                                     bc.SubNetMask[3];
                        Mac = bc.Mac[0] + ":" + bc.Mac[1] + ":" + bc.Mac[2] + ":" + bc.Mac[3] + ":" + bc.Mac[4] + ":" +
                              bc.Mac[5];
                        seqNo = UtiltsHelper.ToHexString(bc.PID);
                        netName = Encoding.Default.GetString(bc.NetWork);
                        netName = netName.Replace("\0", "");
                        netName = netName.Replace("&#x0;", "");
                        netWorkIp = Encoding.Default.GetString(bc.NetWorkIP);
                        deviceName = Encoding.UTF8.GetString(bc.ControllerName);
                        deviceName = deviceName.Replace("\0", "");
                        deviceName = deviceName.Replace("&#x0;", "");
                        w = bc.ScreenWidth;
                        h = bc.ScreenHeight;
                        netModeInt = bc.NetDeviceFlag;
                        deviceTypeInt = bc.ControllerType;
                        // First-protocol cards use fixed TCP and UDP ports 5005 and 5008.
                        // Second-protocol cards report their TCP port, and UDP is fixed at 10001.
                        d1 = 5005;
                        d2 = 5008;
                        // Uses the same AP rule as the selection handler: a first byte of 0 means
                        // no AP address, and flag 5 with no AP address gets the fixed default.
                        apIp = bc.ApIPAddress[0] == 0 ? "" : bc.ApIPAddress[0] + "." + bc.ApIPAddress[1] + "." + bc.ApIPAddress[2] + "." + bc.ApIPAddress[3];
                        if (netModeInt == 5 && string.IsNullOrEmpty(apIp))
                        {
                            apIp = "192.168.22.1";
                        }

                    }
                    else if (screenListsT.SearchObject is BroadCast2)
                    {
                        var bc = (BroadCast2)screenListsT.SearchObject;
                        screenNode.Obj.potocol_version = (int)Protocol_G2.Protocol_Second;
                        var netModeL = Encoding.Unicode.GetString(bc.network_mode).Split('\0')[0].Replace("&#x0;", "").Replace("쳌", "");
                        // The network mode text is first normalised by ClientModeStrToStringSecond
                        // and then turned into a number by ClientModeStringToIntSecond.
                        var netModeL2 = ClientModeInfo.ClientModeStrToStringSecond(netModeL);
                        IPMode2 = ClientModeInfo.ClientModeStringToIntSecond(netModeL2);
                        // Only network modes 2 and 4 are kept from the card; anything else is
                        // stored as 0.
                        if (IPMode2 != 2 && IPMode2 != 4)
                        {
                            IPMode2 = 0;
                        }
                        IPModeStr = bc.is_dhcp == 0
                            ? GobalData.allcatalog.GetString("DHCP")
                            : GobalData.allcatalog.GetString("Static IP");
                        IPMode = bc.is_dhcp;
                        ip = Encoding.Unicode.GetString(bc.ip).Split('\0')[0];
                        ip = ip.Replace("&#x0;", "");
                        ip = ip.Replace("쳌", "");
                        Gate = Encoding.Unicode.GetString(bc.gateway).Split('\0')[0];
                        Gate = Gate.Replace("&#x0;", "");
                        Gate = Gate.Replace("쳌", "");
                        SubNetMask = Encoding.Unicode.GetString(bc.sub_mark).Split('\0')[0];
                        SubNetMask = SubNetMask.Replace("&#x0;", "");
                        SubNetMask = SubNetMask.Replace("쳌", "");
                        Mac = Encoding.Unicode.GetString(bc.mac).Split('\0')[0];
                        Mac = Mac.Replace("&#x0;", "");
                        Mac = Mac.Replace("쳌", "");
                        seqNo = Encoding.Unicode.GetString(bc.pid).Split('\0')[0].Replace("&#x0;", "").Replace("쳌", "");
                        Barcode = Encoding.Unicode.GetString(bc.barcode).Split('\0')[0].Replace("&#x0;", "").Replace("쳌", "");
                        deviceName = Encoding.Unicode.GetString(bc.controller_name).Split('\0')[0].Replace("&#x0;", "").Replace("쳌", "");
                        netName = Encoding.Unicode.GetString(bc.local_net).Split('\0')[0];
                        netName = netName.Replace("&#x0;", "");
                        netWorkIp = Encoding.Unicode.GetString(bc.local_ip).Split('\0')[0];
                        netWorkIp = netWorkIp.Replace("&#x0;", "");
                        netWorkIp = netWorkIp.Replace("쳌", "");
                        netWorkIp = netWorkIp.TrimStart(new char[] { });//去除左空格
                        netWorkIp = netWorkIp.Trim();//去除首尾空格
                        w = bc.screen_w;
                        h = bc.screen_h;
                        deviceTypeInt = bc.screen_type;
                        d1 = bc.port;
                        d2 = 10001;
                        apIp = Encoding.Unicode.GetString(bc.ap_wifi_ip).Split('\0')[0];
                        apIp = apIp.Replace("&#x0;", "");
                        apIp = apIp.Replace("쳌", "");
                        screenRotation = bc.screen_rotation;
                        tlsFileVerify = bc.screen_file_verify_switch;
                    }
                    // Refreshes PCAdapters so that the adapter matching below uses the PC's
                    // current adapters.
                    GobalData.OnGetPCAdapterInfo();

                    PCNetworkAdapterInfo tempAdapter = new PCNetworkAdapterInfo();
                    if (GobalData.PCAdapters != null)
                    {
                        foreach (var ap in GobalData.PCAdapters)
                        {
                            // The adapter is found by matching its network Id to the adapter name
                            // the card reported. With no match, tempAdapter remains the freshly
                            // constructed object.
                            if (ap.NetworkInfo.Id.Equals(netName))
                            {
                                tempAdapter = ap;
                                break;
                            }
                        }
                    }
                    // Picks the PC address used to reach the card. The reported local address is
                    // kept only if the reporting adapter has it and it shares the card's third
                    // octet; otherwise that adapter's first address is used. The choice is stored
                    // in UseIP and affects later IP suggestions.
                    if (string.IsNullOrEmpty(netWorkIp))
                    {
                        netWorkIp = GobalData.UseIP;
                    }
                    else
                    {
                        if (tempAdapter.IPs != null)
                        {
                            //是否包含
                            bool isContain = false;
                            foreach (var localadapterip in tempAdapter.IPs)
                            {
                                // Example: if the reported local address is on the adapter and
                                // shares its third part with the card's address, it is kept; if
                                // the card's third part differs, the adapter's first address is
                                // used instead.
                                if (localadapterip.Equals(netWorkIp) && ip.Split('.')[2].Equals(localadapterip.Split('.')[2]))
                                {
                                    isContain = true;
                                    break;
                                }
                            }

                            if (!isContain)
                            {
                                netWorkIp = tempAdapter.IPs[0];
                                GobalData.UseIP = netWorkIp;
                            }
                            else
                            {
                                GobalData.UseIP = netWorkIp;
                            }
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(GobalData.UseIP))
                            {
                                GobalData.UseIP = netWorkIp;
                            }
                        }

                    }

                    var isWifi = true;
                    if (!string.IsNullOrEmpty(apIp) && apIp.Split('.')[2] == ip.Split('.')[2])
                    {
                        isWifi = true;
                    }
                    if (GobalData.LocalIP == null || GobalData.LocalIP.Count <= 0)
                    {
                        var splits = !string.IsNullOrEmpty(GobalData.UseIP) ? GobalData.UseIP.Split('.') : null;
                        if (splits == null || !(splits.Length >= 4) || !(splits[2] == ip.Split('.')[2]))
                        {
                            isWifi = true;
                        }
                        else
                        {
                            isWifi = false;
                        }
                    }
                    var cur = "";
                    foreach (var localip in GobalData.LocalIP)
                    {
                        var splits = !string.IsNullOrEmpty(localip) ? localip.Split('.') : null;
                        if (splits == null || !(splits[2] == ip.Split('.')[2]))
                        {
                            isWifi = true;
                            cur = localip;
                        }
                        else
                        {
                            isWifi = false;
                            break;
                        }

                    }
                    var isDevice10010 = false;
                    // Example: a 16-character barcode with a Y at index 6 falls inside characters
                    // 4 to 8 and sets the flag.
                    if (!string.IsNullOrEmpty(Barcode))
                    {
                        // A barcode longer than 12 characters with a Y in characters 4 to 8 marks
                        // a -YY model; the suffix is added to the device name once.
                        if (Barcode.Length > 12 && Barcode.Substring(4, 5).Contains("Y"))
                        {
                            isDevice10010 = true;
                        }
                    }
                    var deviceTypeName = DeviceListXmlTools.OnGetDeviceNameByDeviceType(deviceTypeInt);
                    // A cloned placeholder supplies its own name. Otherwise the name box is used,
                    // unless add-all is on.
                    var placeName = (screenNode.Obj == null) ? "" : screenNode.Obj.name;
                    if (string.IsNullOrEmpty(placeName))
                    {
                        // In add-all mode the name is left empty so OnCreateScreen chooses one for
                        // each screen.
                        placeName = addAllCheckBox.Checked ? "" : screenNameTextBox.Text;
                    }
                    // OnCreateScreen builds the ScreenType and can return null. In that case
                    // nothing is added, the timer is resumed and the dialog stays open.
                    var tempScreenType = GobalData.xmlHelper.OnCreateScreen(null, IPMode, IPMode2, deviceTypeInt,
                        placeName, selectedTreeView, true, 1, ip, 0);
                    if (tempScreenType == null)
                    {
                        GobalData.MainForm.ServerTimer.Enabled = true;
                        return;
                    }
                    tempScreenType.ip = ip;
                    tempScreenType.strip_seq_id = "";
                    tempScreenType.seq_id = seqNo;
                    tempScreenType.barcode = Barcode;
                    tempScreenType.ip_mode = IPMode;
                    tempScreenType.network_mode = IPMode2;
                    tempScreenType.device_type = deviceTypeInt;
                    tempScreenType.w = w;
                    tempScreenType.h = h;
                    tempScreenType.device_name = deviceTypeName;
                    tempScreenType.place = deviceName;
                    // is_binding is 1 for screens bound to a found card and 2 for manually entered
                    // screens.
                    tempScreenType.is_binding = 1;
                    tempScreenType.ftp_ip = tempScreenType.ip;
                    tempScreenType.ap_wifi_ip = apIp;
                    
                    tempScreenType.potocol_version = screenNode.Obj.potocol_version;
                    tempScreenType.tcp_port = d1;
                    tempScreenType.udp_port = d2;
                    tempScreenType.screen_rotation = screenRotation;
                    tempScreenType.wifi_ip = wifiIp;
                    tempScreenType.ap_wifi_ip = apIp;
                    // -YY is added only when the name does not already contain it, so a name that
                    // carries it is not doubled.
                    tempScreenType.device_name = isDevice10010 && !tempScreenType.device_name.Contains("-YY") ? tempScreenType.device_name + "-YY" : tempScreenType.device_name;
                    tempScreenType.tls_file_verify = tlsFileVerify;
                    screenNode.Obj = tempScreenType;
                    // The node is inserted under curSN in selectedTreeView. curSN and screenNode
                    // are passed by reference to the helper.
                    GobalData.xmlHelper.OnAddScreenNode(ref selectedTreeView, ref curSN, ref screenNode,
                        tempScreenType, true, false);
                }
                else
                {
                    // Manual path: the typed address is used, and the model comes from the type
                    // combo rather than from a card.
                    ip = customerInputStaticIPAddressTextBox.Text;
                    var tempAdapter = new PCNetworkAdapterInfo();
                    if (GobalData.PCAdapters != null)
                    {
                        // Only the first PC adapter, if any, is used.
                        foreach (var ap in GobalData.PCAdapters)
                        {
                            tempAdapter = ap;
                            break;
                        }
                    }
                    if (tempAdapter.IPs != null)
                    {
                        //是否包含
                        bool isContain = false;
                        foreach (var localadapterip in tempAdapter.IPs)
                        {
                            // If no address of that adapter shares the typed address's third part,
                            // UseIP is switched to the adapter's first address, which changes
                            // later IP suggestions.
                            if (ip.Split('.')[2].ToString().Equals(localadapterip.Split('.')[2]))
                            {
                                isContain = true;
                                break;
                            }
                        }

                        if (!isContain)
                        {
                            GobalData.UseIP = tempAdapter.IPs[0];
                        }
                    }
                    var isWifi = true;
                    if (GobalData.LocalIP == null || GobalData.LocalIP.Count <= 0)
                    {
                        var splits = !string.IsNullOrEmpty(GobalData.UseIP) ? GobalData.UseIP.Split('.') : null;
                        if (splits == null || !(splits[2] == ip.Split('.')[2]))
                        {
                            isWifi = true;
                        }
                        else
                        {
                            isWifi = false;
                        }
                    }
                    var cur = "";
                    foreach (var localip in GobalData.LocalIP)
                    {
                        var splits = !string.IsNullOrEmpty(localip) ? localip.Split('.') : null;
                        if (splits == null || !(splits[2] == ip.Split('.')[2]))
                        {
                            isWifi = true;
                            cur = localip;
                        }
                        else
                        {
                            isWifi = false;
                            break;
                        }

                    }
                    var tempdeviceType =
                        deviceTypeComboBox.SelectedItem.ToString();
                    var deviceTypeInt = DeviceListXmlTools.OnGetDeviceTypeByDeviceName(tempdeviceType);
                    // With a type of 0 no screen is created here, and execution continues to the
                    // common code after this branch.
                    if (deviceTypeInt != 0x00)
                    {
                        var tempScreenType = GobalData.xmlHelper.OnCreateScreen(null, 1, 0, deviceTypeInt,
                            addAllCheckBox.Checked ? "" : screenNameTextBox.Text, selectedTreeView, true, 1, "", 0);
                        if (tempScreenType == null)
                        {
                            return;
                        }
                        tempScreenType.ip = ip;
                        tempScreenType.strip_seq_id = "";
                        // After the manual row is selected tempScreenNode is null, but a later
                        // read-back sets it. In that case its seq_id is used, and its size wins
                        // over the boxes when it is positive.
                        tempScreenType.seq_id = tempScreenNode != null ? tempScreenNode.Obj.seq_id : "";
                        tempScreenType.ip_mode = 1;
                        tempScreenType.network_mode = 0x00;
                        tempScreenType.device_type = deviceTypeInt;
                        tempScreenType.w = tempScreenNode != null && tempScreenNode.Obj.w > 0 ? tempScreenNode.Obj.w : (int)manualScreenWNumUpDown.Value;
                        tempScreenType.h = tempScreenNode != null && tempScreenNode.Obj.h > 0 ? tempScreenNode.Obj.h : (int)manualScreenHNumUpDown.Value;
                        tempScreenType.device_name =
                            tempdeviceType;
                        tempScreenType.place = "";
                        tempScreenType.is_binding = 2;
                        tempScreenType.ftp_ip = tempScreenType.ip;
                        tempScreenType.screen_rotation = 0;
                        tempScreenType.wifi_ip = wifiIp;
                        tempScreenType.ap_wifi_ip = apIp;
                        screenNode.Obj = tempScreenType;
                        GobalData.xmlHelper.OnAddScreenNode(ref selectedTreeView, ref curSN, ref screenNode,
                            tempScreenType, true, false);
                    }


                }
                // Marks the project as changed, so the main form treats it as not saved.
                GobalData.MainForm.programSaved = false;
                // Only screens with a seq_id are remembered. A manual screen has an empty one
                // unless a read-back supplied it.
                if (screenNode != null && screenNode.Obj != null && !string.IsNullOrEmpty(screenNode.Obj.seq_id))
                {
                    pidLists.Add(screenNode.Obj.seq_id);
                }
                // Recursion continues while addCount is below needAddCount. Each nested call adds
                // the next unbound card, because added seq_ids are already in pidLists.
                Thread.Sleep(50);
                if (addAllCheckBox.Checked)
                {
                    if (addCount >= needAddCount)
                    {
                        return;
                    }
                    addCount++;
                    // Example: with 3 unbound cards and needAddCount 3, calls 1 to 3 each add one
                    // card; call 4 finds none left, takes the isOnline path and returns. Each
                    // outer call then resumes the timer and sets DialogResult to OK.
                    OnAddClick(sender, e);
                }
                GobalData.MainForm.ServerTimer.Enabled = true;
                // Setting DialogResult on a form shown with ShowDialog closes it.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // Any failure resumes the timer and re-enables the type combo. The dialog stays
                // open and nothing further is undone.
                GobalData.MainForm.ServerTimer.Enabled = true;
                deviceTypeComboBox.Enabled = true;
                logger.ErrorFormat("OnManualAddClick >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 动画处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDoWorkAnimate(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread with setupUtils and the shared ssi. Its only outputs are
            // two progress reports of 100, and the UI work happens in the progress and completion
            // handlers.
            try
            {
                // The worker thread does not take the UI thread's culture, so it is set here for
                // the catalog lookups below.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                BackgroundWorker bk = sender as BackgroundWorker;
                string info = GobalData.allcatalog.GetString("Parameters read-back");
                // OtherInfoLen is reset to 0 here although OnParametersReadback sets it to 22; the
                // value used for the read is the one set here.
                ssi.OtherInfoLen = 0;
                // ssi is passed by reference with 1 as the second argument. Success and failure
                // both report 100, and that value is what re-enables the form.
                if (setupUtils.OnParametersReadback(ref ssi, 1))
                {                
                   bk.ReportProgress(100, info + GobalData.allcatalog.GetString(" successed!"));
                }
                else
                {
                    bk.ReportProgress(100, info + GobalData.allcatalog.GetString(" failed!"));
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnDoWorkAnimate >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 刷新进度消息实现
        /// </summary>
        private void OnUpdatePropress(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                MethodInvoker mi = delegate
                {
                    toolStripProgressBar.Visible = true;
                    toolStripProgressBar.Value = e.ProgressPercentage;
                    // A null UserState keeps the previous status text, so a report without a
                    // message only moves the bar.
                    toolStripStatusLabel_Status.Text = e.UserState != null
                        ? e.UserState.ToString()
                        : toolStripStatusLabel_Status.Text;
                    // A value of 100 ends a read-back: the form is enabled again and the bar is
                    // hidden.
                    if (e.ProgressPercentage == 100)
                    {
                        OnResetButtonEnable(true);
                        toolStripProgressBar.Visible = false;
                    }
                };
                // The delegate's target is always this form, so updates are skipped once the
                // dialog has been cancelled. BeginInvoke queues the update on the UI thread.
                if (mi.Target is AddScreenForm)
                {
                    var form = (AddScreenForm)mi.Target;
                    if (form.DialogResult == DialogResult.Cancel)
                    {
                        return;
                    }
                    BeginInvoke(mi);
                }
                else
                {
                    BeginInvoke(mi);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnUpdatePropress >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 完成处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRunwWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                MethodInvoker mi = delegate
                {
                    // After a read-back, the width and height returned by the controller are
                    // copied into the form. A value outside the current limits makes NumericUpDown
                    // throw on the UI thread.
                    if (ssi.ThreadType == LedCommThreadType.ParametersReadback)
                    {
                        manualScreenWNumUpDown.Value = tempScreenNode.Obj.w;
                        manualScreenHNumUpDown.Value = tempScreenNode.Obj.h;
                    }
                };
                // Uses the same test as the progress handler: once the dialog has been cancelled,
                // the read-back size is not copied into the boxes.
                if (mi.Target is AddScreenForm)
                {
                    var form = (AddScreenForm)mi.Target;
                    if (form.DialogResult == DialogResult.Cancel)
                    {
                        return;
                    }
                    BeginInvoke(mi);
                }
                else
                {
                    BeginInvoke(mi);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnRunwWorkerCompleted >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        ///   消息处理
        /// </summary>
        /// <param name="csguid"></param>
        /// <param name="ip"></param>
        /// <param name="message"></param>
        /// <param name="processVal"></param>
        /// <param name="returnInfo"></param>
        private void OnCommShowNoticeMessage(string csguid, string ip, string message,
            int processVal, object returnInfo)
        {
            // While the worker runs, messages go through ReportProgress so the UI updates on its
            // own thread; otherwise the status strip is set directly.
            if (bgWorker.IsBusy)
            {
                bgWorker.ReportProgress(processVal, message);
            }
            else
            {
                // This branch runs on the caller's thread and has no catch. ToolStripProgressBar
                // throws for a value outside its range, which is 0 to 100 by default.
                toolStripProgressBar.Value = processVal;
                toolStripStatusLabel_Status.Text = message;
            }
        }

        /// <summary>
        /// 重置确定按键状态
        /// </summary>
        /// <param name="enable">是否可用</param>
        private void OnResetButtonEnable(bool enable)
        {
            // The whole form is disabled during a read-back; calls from other threads are
            // marshalled to the UI thread.
            if (InvokeRequired)
            {
                Invoke(new Action<bool>(OnResetButtonEnable), enable);
            }
            else
                Enabled = enable;
        }
        #endregion

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It attaches the handlers for series, type and card changes, refresh,
        /// add, set IP, height leave, IP box leave, the add-all toggle and form load. Both size
        /// boxes start with a range of 8 to 99999 and values 256 and 128 until SetDeviceMaxSize
        /// narrows them. cancelBtn carries DialogResult.Cancel, which the progress and completion
        /// handlers check before touching the UI.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AddScreenForm));
            label7 = new Label();
            controllerSeriesCmb = new ComboBox();
            deviceTypeComboBox = new ComboBox();
            manualScreenWNumUpDown = new NumericUpDown();
            manualScreenPlaceTxt = new TextBox();
            label8 = new Label();
            label3 = new Label();
            manualScreenHNumUpDown = new NumericUpDown();
            label2 = new Label();
            label5 = new Label();
            label1 = new Label();
            openFileDialog = new OpenFileDialog();
            statusStrip = new StatusStrip();
            toolStripStatusLabel_Status = new ToolStripStatusLabel();
            toolStripProgressBar = new ToolStripProgressBar();
            controllerPictureBox = new PictureBox();
            finishBtn = new Button();
            groupBox2 = new GroupBox();
            addStyleGroupBox = new GroupBox();
            label4 = new Label();
            multiColumnComboBox = new MultiColumnComboBoxDemo.MultiColumnComboBox();
            refreshButton = new Button();
            screenInfoGroupBox = new GroupBox();
            setIPBtn = new Button();
            label6 = new Label();
            screenNameTextBox = new TextBox();
            customerInputStaticIPAddressTextBox = new IPAddressTextBox();
            projectPicGroupBox = new GroupBox();
            cancelBtn = new Button();
            addAllCheckBox = new CheckBox();
            ((ISupportInitialize)manualScreenWNumUpDown).BeginInit();
            ((ISupportInitialize)manualScreenHNumUpDown).BeginInit();
            statusStrip.SuspendLayout();
            ((ISupportInitialize)controllerPictureBox).BeginInit();
            groupBox2.SuspendLayout();
            addStyleGroupBox.SuspendLayout();
            screenInfoGroupBox.SuspendLayout();
            projectPicGroupBox.SuspendLayout();
            SuspendLayout();
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new Point(4, 13);
            label7.Margin = new Padding(4, 0, 4, 0);
            label7.Name = "label7";
            label7.Size = new Size(48, 20);
            label7.TabIndex = 87;
            label7.Text = "Series";
            // 
            // controllerSeriesCmb
            // 
            controllerSeriesCmb.DropDownStyle = ComboBoxStyle.DropDownList;
            controllerSeriesCmb.FormattingEnabled = true;
            controllerSeriesCmb.Location = new Point(5, 34);
            controllerSeriesCmb.Margin = new Padding(4, 5, 4, 5);
            controllerSeriesCmb.Name = "controllerSeriesCmb";
            controllerSeriesCmb.Size = new Size(79, 27);
            controllerSeriesCmb.TabIndex = 88;
            controllerSeriesCmb.SelectedIndexChanged += OnControllerSeriesSelectedIndexChanged;
            // 
            // deviceTypeComboBox
            // 
            deviceTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            deviceTypeComboBox.FormattingEnabled = true;
            deviceTypeComboBox.Location = new Point(91, 34);
            deviceTypeComboBox.Name = "deviceTypeComboBox";
            deviceTypeComboBox.Size = new Size(100, 27);
            deviceTypeComboBox.TabIndex = 73;
            deviceTypeComboBox.SelectedIndexChanged += OnControlTypeSelectChange;
            // 
            // manualScreenWNumUpDown
            // 
            manualScreenWNumUpDown.Location = new Point(5, 84);
            manualScreenWNumUpDown.Margin = new Padding(4, 5, 4, 5);
            manualScreenWNumUpDown.Maximum = new decimal(new int[] { 99999, 0, 0, 0 });
            manualScreenWNumUpDown.Minimum = new decimal(new int[] { 8, 0, 0, 0 });
            manualScreenWNumUpDown.Name = "manualScreenWNumUpDown";
            manualScreenWNumUpDown.Size = new Size(79, 25);
            manualScreenWNumUpDown.TabIndex = 54;
            manualScreenWNumUpDown.Value = new decimal(new int[] { 256, 0, 0, 0 });
            // 
            // manualScreenPlaceTxt
            // 
            manualScreenPlaceTxt.Location = new Point(4, 230);
            manualScreenPlaceTxt.Margin = new Padding(3, 5, 3, 5);
            manualScreenPlaceTxt.MaxLength = 64;
            manualScreenPlaceTxt.Name = "manualScreenPlaceTxt";
            manualScreenPlaceTxt.Size = new Size(187, 25);
            manualScreenPlaceTxt.TabIndex = 68;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new Point(5, 208);
            label8.Name = "label8";
            label8.Size = new Size(106, 20);
            label8.TabIndex = 67;
            label8.Text = "Install Address";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(4, 63);
            label3.Margin = new Padding(4, 0, 4, 0);
            label3.Name = "label3";
            label3.Size = new Size(50, 20);
            label3.TabIndex = 53;
            label3.Text = "Width";
            // 
            // manualScreenHNumUpDown
            // 
            manualScreenHNumUpDown.Location = new Point(91, 84);
            manualScreenHNumUpDown.Margin = new Padding(4, 5, 4, 5);
            manualScreenHNumUpDown.Maximum = new decimal(new int[] { 99999, 0, 0, 0 });
            manualScreenHNumUpDown.Minimum = new decimal(new int[] { 8, 0, 0, 0 });
            manualScreenHNumUpDown.Name = "manualScreenHNumUpDown";
            manualScreenHNumUpDown.Size = new Size(82, 25);
            manualScreenHNumUpDown.TabIndex = 56;
            manualScreenHNumUpDown.Value = new decimal(new int[] { 128, 0, 0, 0 });
            manualScreenHNumUpDown.Leave += OnHeightLeave;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(87, 64);
            label2.Margin = new Padding(4, 0, 4, 0);
            label2.Name = "label2";
            label2.Size = new Size(55, 20);
            label2.TabIndex = 55;
            label2.Text = "Height";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(5, 112);
            label5.Name = "label5";
            label5.Size = new Size(79, 20);
            label5.TabIndex = 58;
            label5.Text = "IP Address";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(87, 13);
            label1.Margin = new Padding(4, 0, 4, 0);
            label1.Name = "label1";
            label1.Size = new Size(41, 20);
            label1.TabIndex = 51;
            label1.Text = "Type";
            // 
            // openFileDialog
            // 
            openFileDialog.FileName = "openFileDialog";
            // 
            // statusStrip
            // 
            statusStrip.Items.AddRange(new ToolStripItem[] { toolStripStatusLabel_Status, toolStripProgressBar });
            statusStrip.Location = new Point(0, 424);
            statusStrip.Name = "statusStrip";
            statusStrip.Padding = new Padding(1, 0, 16, 0);
            statusStrip.Size = new Size(414, 31);
            statusStrip.SizingGrip = false;
            statusStrip.TabIndex = 91;
            statusStrip.Text = "statusStrip2";
            // 
            // toolStripStatusLabel_Status
            // 
            toolStripStatusLabel_Status.BackColor = Color.Transparent;
            toolStripStatusLabel_Status.Name = "toolStripStatusLabel_Status";
            toolStripStatusLabel_Status.Size = new Size(0, 26);
            toolStripStatusLabel_Status.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // toolStripProgressBar
            // 
            toolStripProgressBar.Name = "toolStripProgressBar";
            toolStripProgressBar.Size = new Size(200, 25);
            // 
            // controllerPictureBox
            // 
            controllerPictureBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            controllerPictureBox.BackColor = Color.Transparent;
            controllerPictureBox.BackgroundImageLayout = ImageLayout.Zoom;
            controllerPictureBox.Location = new Point(7, 14);
            controllerPictureBox.Margin = new Padding(4, 5, 4, 5);
            controllerPictureBox.Name = "controllerPictureBox";
            controllerPictureBox.Size = new Size(158, 338);
            controllerPictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
            controllerPictureBox.TabIndex = 92;
            controllerPictureBox.TabStop = false;
            // 
            // finishBtn
            // 
            finishBtn.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            finishBtn.Location = new Point(183, 390);
            finishBtn.Margin = new Padding(3, 5, 3, 5);
            finishBtn.Name = "finishBtn";
            finishBtn.Size = new Size(106, 29);
            finishBtn.TabIndex = 93;
            finishBtn.Text = "Add";
            finishBtn.UseVisualStyleBackColor = true;
            finishBtn.Click += OnAddClick;
            // 
            // groupBox2
            // 
            groupBox2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            groupBox2.Controls.Add(addStyleGroupBox);
            groupBox2.Controls.Add(screenInfoGroupBox);
            groupBox2.Controls.Add(projectPicGroupBox);
            groupBox2.Location = new Point(12, 5);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new Size(390, 377);
            groupBox2.TabIndex = 96;
            groupBox2.TabStop = false;
            // 
            // addStyleGroupBox
            // 
            addStyleGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            addStyleGroupBox.Controls.Add(label4);
            addStyleGroupBox.Controls.Add(multiColumnComboBox);
            addStyleGroupBox.Controls.Add(refreshButton);
            addStyleGroupBox.Location = new Point(6, 10);
            addStyleGroupBox.Name = "addStyleGroupBox";
            addStyleGroupBox.Size = new Size(201, 74);
            addStyleGroupBox.TabIndex = 104;
            addStyleGroupBox.TabStop = false;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(6, 11);
            label4.Name = "label4";
            label4.Size = new Size(110, 20);
            label4.TabIndex = 100;
            label4.Text = "Online card list";
            // 
            // multiColumnComboBox
            // 
            multiColumnComboBox.DrawMode = DrawMode.OwnerDrawVariable;
            multiColumnComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            multiColumnComboBox.FormattingEnabled = true;
            multiColumnComboBox.Location = new Point(6, 38);
            multiColumnComboBox.Name = "multiColumnComboBox";
            multiColumnComboBox.Size = new Size(165, 26);
            multiColumnComboBox.TabIndex = 96;
            multiColumnComboBox.SelectedIndexChanged += OnScreenListsSelectChange;
            // 
            // refreshButton
            // 
            refreshButton.BackColor = Color.Transparent;
            refreshButton.BackgroundImage = (Image)resources.GetObject("refreshButton.BackgroundImage");
            refreshButton.BackgroundImageLayout = ImageLayout.Center;
            refreshButton.Location = new Point(174, 38);
            refreshButton.Margin = new Padding(3, 5, 3, 5);
            refreshButton.Name = "refreshButton";
            refreshButton.Size = new Size(24, 21);
            refreshButton.TabIndex = 99;
            refreshButton.UseVisualStyleBackColor = false;
            refreshButton.Click += OnRefreshClick;
            // 
            // screenInfoGroupBox
            // 
            screenInfoGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            screenInfoGroupBox.Controls.Add(setIPBtn);
            screenInfoGroupBox.Controls.Add(controllerSeriesCmb);
            screenInfoGroupBox.Controls.Add(manualScreenPlaceTxt);
            screenInfoGroupBox.Controls.Add(label6);
            screenInfoGroupBox.Controls.Add(manualScreenWNumUpDown);
            screenInfoGroupBox.Controls.Add(screenNameTextBox);
            screenInfoGroupBox.Controls.Add(label7);
            screenInfoGroupBox.Controls.Add(label8);
            screenInfoGroupBox.Controls.Add(customerInputStaticIPAddressTextBox);
            screenInfoGroupBox.Controls.Add(deviceTypeComboBox);
            screenInfoGroupBox.Controls.Add(label5);
            screenInfoGroupBox.Controls.Add(label1);
            screenInfoGroupBox.Controls.Add(label3);
            screenInfoGroupBox.Controls.Add(manualScreenHNumUpDown);
            screenInfoGroupBox.Controls.Add(label2);
            screenInfoGroupBox.Location = new Point(7, 90);
            screenInfoGroupBox.Name = "screenInfoGroupBox";
            screenInfoGroupBox.Size = new Size(200, 280);
            screenInfoGroupBox.TabIndex = 103;
            screenInfoGroupBox.TabStop = false;
            // 
            // setIPBtn
            // 
            setIPBtn.BackColor = Color.Transparent;
            setIPBtn.BackgroundImageLayout = ImageLayout.Center;
            setIPBtn.Image = (Image)resources.GetObject("setIPBtn.Image");
            setIPBtn.Location = new Point(167, 133);
            setIPBtn.Margin = new Padding(3, 5, 3, 5);
            setIPBtn.Name = "setIPBtn";
            setIPBtn.Size = new Size(24, 25);
            setIPBtn.TabIndex = 102;
            setIPBtn.UseVisualStyleBackColor = false;
            setIPBtn.Visible = false;
            setIPBtn.Click += OnSetIPClick;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new Point(5, 159);
            label6.Name = "label6";
            label6.Size = new Size(98, 20);
            label6.TabIndex = 100;
            label6.Text = "Screen Name";
            // 
            // screenNameTextBox
            // 
            screenNameTextBox.Location = new Point(4, 180);
            screenNameTextBox.Margin = new Padding(3, 5, 3, 5);
            screenNameTextBox.MaxLength = 64;
            screenNameTextBox.Name = "screenNameTextBox";
            screenNameTextBox.Size = new Size(187, 25);
            screenNameTextBox.TabIndex = 101;
            // 
            // customerInputStaticIPAddressTextBox
            // 
            customerInputStaticIPAddressTextBox.BorderStyle = BorderStyle.FixedSingle;
            customerInputStaticIPAddressTextBox.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            customerInputStaticIPAddressTextBox.IsCheckIP = null;
            customerInputStaticIPAddressTextBox.Location = new Point(5, 133);
            customerInputStaticIPAddressTextBox.Margin = new Padding(4, 9, 4, 9);
            customerInputStaticIPAddressTextBox.Name = "customerInputStaticIPAddressTextBox";
            customerInputStaticIPAddressTextBox.SelectScreenNodeKey = null;
            customerInputStaticIPAddressTextBox.Size = new Size(186, 23);
            customerInputStaticIPAddressTextBox.TabIndex = 59;
            customerInputStaticIPAddressTextBox.Leave += OnStaticIPTxtboxLeave;
            // 
            // projectPicGroupBox
            // 
            projectPicGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            projectPicGroupBox.Controls.Add(controllerPictureBox);
            projectPicGroupBox.Location = new Point(213, 10);
            projectPicGroupBox.Name = "projectPicGroupBox";
            projectPicGroupBox.Size = new Size(172, 360);
            projectPicGroupBox.TabIndex = 102;
            projectPicGroupBox.TabStop = false;
            // 
            // cancelBtn
            // 
            cancelBtn.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cancelBtn.DialogResult = DialogResult.Cancel;
            cancelBtn.Location = new Point(296, 390);
            cancelBtn.Margin = new Padding(4, 5, 4, 5);
            cancelBtn.Name = "cancelBtn";
            cancelBtn.Size = new Size(106, 29);
            cancelBtn.TabIndex = 97;
            cancelBtn.Text = "Close";
            cancelBtn.UseVisualStyleBackColor = true;
            // 
            // addAllCheckBox
            // 
            addAllCheckBox.AutoSize = true;
            addAllCheckBox.Location = new Point(11, 395);
            addAllCheckBox.Name = "addAllCheckBox";
            addAllCheckBox.Size = new Size(126, 24);
            addAllCheckBox.TabIndex = 99;
            addAllCheckBox.Text = "Add all screen";
            addAllCheckBox.UseVisualStyleBackColor = true;
            addAllCheckBox.CheckedChanged += OnAddAllOnlineScreenCheckBoxCheckedChanged;
            // 
            // AddScreenForm
            // 
            AutoScaleDimensions = new SizeF(8F, 19F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(414, 455);
            Controls.Add(addAllCheckBox);
            Controls.Add(cancelBtn);
            Controls.Add(groupBox2);
            Controls.Add(finishBtn);
            Controls.Add(statusStrip);
            Font = new Font("微软雅黑", 7.8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Margin = new Padding(3, 4, 3, 4);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AddScreenForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "ServerScreenForm";
            Load += OnLoad;
            ((ISupportInitialize)manualScreenWNumUpDown).EndInit();
            ((ISupportInitialize)manualScreenHNumUpDown).EndInit();
            statusStrip.ResumeLayout(false);
            statusStrip.PerformLayout();
            ((ISupportInitialize)controllerPictureBox).EndInit();
            groupBox2.ResumeLayout(false);
            addStyleGroupBox.ResumeLayout(false);
            addStyleGroupBox.PerformLayout();
            screenInfoGroupBox.ResumeLayout(false);
            screenInfoGroupBox.PerformLayout();
            projectPicGroupBox.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
