/*
 * Startup, card discovery and language handling for the main form. The constructor localizes the
 * controls through the GNU Gettext Localizer with the shared store, then runs the language,
 * tool-button, title and parameter setup in that order. OnFormLoad later starts three repeating
 * timers whose handlers only queue thread-pool tasks that search for cards or query the server
 * list. Discovery replies reach AddBroadCastsCard, which keys them by upper-case PID in
 * BroadCastList and records a chosen IP per card in MainIPList. A language menu click resolves the
 * new language, relocalizes, saves it to the XML and compressed settings files, and can reload the
 * program tree.
 */
using GNU.Gettext;
using GNU.Gettext.WinForms;
using Alrerel.Xml;
using LeshowSecondCommand;
using LedshowYQ.CommView;
using LedshowYQ.GlobalView;
using LedshowYQ.Language;
using LedshowYQ.Model;
using LedshowYQ.Settings;
using LedshowYQ.Utils;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;

namespace LedshowYQ
{
    public partial class LedshowYQMain : Form, IMessageFilter
    {
        public byte[] OnlineCards = new byte[10000];
        private List<string> deleteProgramFilePath = new List<string>();
        private IList<string> _allPIDs = new List<string>();
        private IList<string> _previousPIDS = new List<string>();
        /// <summary>
        /// Passed to every Localizer.Revert and Localize call in this form: Localize records here
        /// the control properties it changes, and Revert puts them back, so a new pass translates
        /// from the designer values rather than from an earlier translation.
        /// </summary>
        ObjectPropertiesStore store = new ObjectPropertiesStore();
        LogoForm logoForm = null;
        object setIPForm = null;
        ToolTip toolTip = new ToolTip();
        /// <summary>
        /// Discovered cards keyed by the upper-case PID string built in AddBroadCastsCard. A value
        /// is the latest BroadCast, BroadCast2 or key string seen for that card, or null after
        /// RemoveBroadCastsSencodeCard blanks second-generation entries; the concurrent dictionary
        /// lets those methods update and enumerate it without a lock.
        /// </summary>
        public ConcurrentDictionary<string, object> BroadCastList = new ConcurrentDictionary<string, object>();
        /// <summary>
        /// For each card key, the IP picked by AddBroadCastsCard when a second-generation reply
        /// arrives for a card already in BroadCastList; a card seen only once has no entry here.
        /// </summary>
        public ConcurrentDictionary<string, string> MainIPList = new ConcurrentDictionary<string, string>();
        private string[,] curScreenSwitchVal = new string[4, 3];
        int usbUploadFileCount = 0;
        int usbUploadFileTotal = 0;
        public RightDockView RightView = new RightDockView();
        public bool LoadAreaFinish = false;
        public bool programSaved = true;
        public PCNetWorkAdapterForm PCNetworkForm = null;
        /// <summary>
        /// Filled in the constructor by reading Handle, which makes Windows Forms create the window
        /// handle at once; the language handler posts a message to GobalData.MainForm.formhand
        /// after reloading the tree.
        /// </summary>
        public IntPtr formhand = IntPtr.Zero;
        private int oneCount = 0;
        private int secondeCount = 0;
        public int copyAreaType = -1;
        private bool doubleClick = false;
        private VolumeForm curSetVolume = null;
        private bool usbPlay = true;
        private string appsoftProjectPreviewPicPath = "";
        private string usbPath = "";
        private System.ComponentModel.IContainer components = null;
         
        public LedshowYQMain()
        {
            InitializeComponent(); 
            formhand = this.Handle;
            try
            {
                // The steps in this block run in order, and a throw at any of them, for example
                // when sys.ico is missing from the image folder, skips every later step and is
                // only logged.
                Icon = new Icon(Path.Combine(GobalData.ProjectPath + @"\image\", "sys.ico"));
                // The first localize pass runs under the English UI culture;
                // OnInitLanguageSettings then switches the culture to GobalData.CurrentLanguage
                // and localizes again.
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
                //系统国际化=====================
                Localizer.Revert(this, store);
                Localizer.Localize(this, GobalData.allcatalog, store); 
                XSer.XSer_YQ.RefreshLanguage((int)GobalData.languageTypeEnum);
                // OnInitLanguageSettings reads GobalData.CurrentLanguage, which
                // OnInitParamSettings only sets three calls later, so this call uses whatever
                // value GobalData held when the form was created; if that is null, its Replace
                // throws and its own catch logs it.
                OnInitLanguageSettings();
                OnInitSettings();
                OnLanguageUISettings();
                // Sets GobalData.CurrentLanguage from languageTypeEnum; the language menu handler
                // later compares the chosen language against this string.
                OnInitParamSettings();
                finishConvertQueue = new Queue<object[]>();
                statusStrip1.ImageList = imageListSmall;
                // Two separate catalog lookups joined by " / ", so each half is translated on its
                // own.
                groupSendStatusLabel.Text = GobalData.allcatalog.GetString("Group(&G)") + " / " + GobalData.allcatalog.GetString("Log");
                // Joined with no separator: untranslated, "Audio" and "Management" give
                // "AudioManagement".
                audioToolStripMenuItem.Text = GobalData.allcatalog.GetString("Audio") + GobalData.allcatalog.GetString("Management");
                testToolStripMenuItem.Visible = GobalData.IsShowTestButton;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("LedshowYQMain >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread; this handler only queues the
        /// search task and returns, so the begin and end log lines bracket the queueing, not the
        /// search, and with AutoReset a slow search can still be running when the next tick queues
        /// another.
        /// </summary>
        private void OnBroadTimerElapsed(Object sender, ElapsedEventArgs e)
        {
            logger.Info("Thread OnBroadTimerElapsed begin");
            Task.Factory.StartNew(() =>
            {
                GobalData.cmdUtils.OnSearchClientModeAndBoardList(false);
                System.Windows.Forms.Application.DoEvents();
            });
            logger.Info("Thread OnBroadTimerElapsed end");
        }

        private void OnBroadTimerSecondRecvElapsed(Object sender, ElapsedEventArgs e)
        {
            // The try covers only the queueing of the task; an exception thrown inside the task is
            // not caught here and never reaches this log line.
            try
            {
                logger.Info("Thread OnBroadTimerSecondRecvElapsed begin");
                Task.Factory.StartNew(() =>
                {
                    GobalData.cmdUtils.OnSearchClientModeAndBoardListSecond(false);
                    System.Windows.Forms.Application.DoEvents();
                });
                logger.Info("Thread OnBroadTimerSecondRecvElapsed end");
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBroadTimerSecondRecvElapsed >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// The half-second wait runs on the queued task, not on the timer thread, before GobalData
        /// refreshes its PC adapter list.
        /// </summary>
        private void OnCheckPCNetwork(Object sender, ElapsedEventArgs e)
        {
            logger.Info("Thread OnCheckPCNetwork begin");
            Task.Factory.StartNew(() =>
            {
                Thread.Sleep(500);
                GobalData.OnGetPCAdapterInfo();
                System.Windows.Forms.Application.DoEvents();
            });
            logger.Info("Thread OnCheckPCNetwork end");
        }

        /// <summary>
        /// Raised by ServerTimer from OnFormLoad every GobalData.ServerTime milliseconds; the 500
        /// ms delay and the query both run on a separate task, as in the broadcast handlers.
        /// </summary>
        private void OnQueryServerOnlineList(Object sender, ElapsedEventArgs e)
        {
            try
            {
                logger.Info("Thread OnQueryServerOnlineList begin");
                Task.Factory.StartNew(() =>
                {
                    Thread.Sleep(500);
                    GobalData.cmdUtils.OnQueryServerOnlineListSecond(false);
                    System.Windows.Forms.Application.DoEvents();
                });
                logger.Info("Thread OnQueryServerOnlineList end");
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnQueryServerOnlineList >> ERROR>{0:s}", ex.Message);
            }
        }

        private void OnInitParamSettings()
        {
            logger.Info("Thread OnInitParamSettings begin");
            // Maps the enum to its description string; OnInitLanguageSettings and the language
            // handler turn that string into a culture name by replacing '_' with '-'.
            GobalData.CurrentLanguage = Language.testread.GetDescription(GobalData.languageTypeEnum);
            logger.Info("Thread OnInitParamSettings end");
        }

        private void OnInitSettings()
        {
            logger.Info("Thread OnInitSettings begin");
            OnUnableToolButton();
            logger.Info("Thread OnInitSettings end");
        }

        /// <summary>
        /// Accepts a BroadCast, a BroadCast2 or a plain key string, turns it into an upper-case
        /// key, and stores the object in BroadCastList under that key, replacing any earlier entry.
        /// MainIPList is updated only when the key is already present and the new object is a
        /// BroadCast2 with a non-empty source IP; the IP is then chosen by comparing source_ip with
        /// the card's other addresses. Errors are logged, and a key shorter than 30 characters
        /// fails before either dictionary changes.
        /// </summary>
        internal void AddBroadCastsCard(object ob)
        {
            try
            {
                if (ob != null)
                {
                    string address = "";
                    string ownerIP = "";
                    string wifiIP = "";
                    string tempHost = "";
                    string localIP = "";
                    string key = "";
                    // Fresh defaults keep bc and bc2 non-null on every path; only the branch
                    // matching the object's type reads from them.
                    BroadCast bc = new BroadCast();
                    BroadCast2 bc2 = new BroadCast2();
                    if (ob is BroadCast)
                    {
                        bc = (BroadCast)ob;
                        key = UtiltsHelper.ToHexString(bc.PID);
                        // First-generation replies decode NetWorkIP with the system default code
                        // page; the steps below cut it at the first NUL, strip the literal text
                        // "&#x0;" and trim whitespace.
                        localIP = Encoding.Default.GetString(bc.NetWorkIP);
                        localIP = localIP.Split('\0')[0];
                        localIP = localIP.Replace("&#x0;", "");
                        localIP = localIP.TrimStart();
                        localIP = localIP.Trim();
                    }
                    else if (ob is BroadCast2)
                    {
                        bc2 = (BroadCast2)ob;
                        // Second-generation fields are UTF-16; each one is cut at the first NUL
                        // and has the same fixed strings removed, so padding after the text never
                        // reaches the comparisons below.
                        key = Encoding.Unicode.GetString(bc2.pid).Split('\0')[0].Replace("&#x0;", "").Replace("쳌", "");
                        address = Encoding.Unicode.GetString(bc2.ip);
                        address = address.Split('\0')[0];
                        address = address.Replace("&#x0;", "");
                        address = address.Replace("쳌", "");
                        localIP = Encoding.Unicode.GetString(bc2.local_ip);
                        localIP = localIP.Split('\0')[0];
                        localIP = localIP.Replace("&#x0;", "");
                        localIP = localIP.Replace("쳌", "");
                        localIP = localIP.TrimStart();
                        localIP = localIP.Trim();
                        ownerIP = Encoding.Unicode.GetString(bc2.source_ip);
                        ownerIP = ownerIP.Split('\0')[0];
                        ownerIP = ownerIP.Replace("&#x0;", "");
                        ownerIP = ownerIP.Replace("쳌", "");
                        wifiIP = Encoding.Unicode.GetString(bc2.wifi_ip);
                        wifiIP = wifiIP.Split('\0')[0];
                        wifiIP = wifiIP.Replace("&#x0;", "");
                        wifiIP = wifiIP.Replace("쳌", "");
                    }
                    else
                    {
                        // Any other object must be a string; a non-string throws
                        // InvalidCastException here, which the catch logs.
                        key = (string)ob;
                    }
                    // Set on every call, so GobalData.UseIP ends up holding the local IP of the
                    // most recent reply, or an empty string after a plain key string.
                    GobalData.UseIP = localIP;
                    key = key.ToUpper();
                    // Characters 26 to 29 of the key must exist. The first two bytes converted
                    // from them become the last two octets in decimal, so bytes 0x0A and 0x1B give
                    // tempHost 169.254.10.27.
                    string value = key.Substring(26, 4);
                    byte[] valueBytes = UtiltsHelper.ToBytes(value);
                    tempHost = "169.254." + valueBytes[0] + "." + valueBytes[1];
                    // Only a card already in BroadCastList can change MainIPList, because the
                    // fallback checks compare the new reply with the stored one.
                    if (BroadCastList.ContainsKey(key))
                    {
                        // ownerIP is filled only from a BroadCast2, so first-generation replies
                        // and plain keys go straight to replacing the stored entry.
                        if (!string.IsNullOrEmpty(ownerIP))
                        {
                            object bc22;
                            BroadCastList.TryGetValue(key, out bc22);
                            // A stored BroadCast, or a null left by RemoveBroadCastsSencodeCard,
                            // skips the IP choice; the new object still replaces it below.
                            if (bc22 != null && bc22 is BroadCast2)
                            {
                                BroadCast2 temp = (BroadCast2)bc22;
                                string tempIp = Encoding.Unicode.GetString(temp.source_ip).Split('\0')[0].Replace("&#x0;", ""); 
                                // The card's ip equals its source_ip: the adapter list is
                                // refreshed and searched for any address containing "169.254".
                                if (address == ownerIP)
                                {
                                    GobalData.OnGetPCAdapterInfo();
                                    #region 检查接续设置的UseIP是否有效
                                    bool ownerIPExists = false;
                                    foreach (var item in GobalData.PCAdapters)
                                    {
                                        if (item.IPs == null || item.IPs.Length <= 0)
                                            continue;
                                        foreach (string itemIP in item.IPs)
                                        {
                                            if (itemIP.Contains("169.254"))
                                            {
                                                ownerIPExists = true;
                                                if (MainIPList.ContainsKey(key))
                                                {
                                                    // TryRemove followed by the indexer leaves exactly
                                                    // one entry mapping the key to ownerIP, whether or
                                                    // not one existed before.
                                                    string removedIp;
                                                    MainIPList.TryRemove(key, out removedIp);
                                                    MainIPList[key] = ownerIP;
                                                }
                                                else
                                                {
                                                    MainIPList.TryAdd(key, ownerIP);
                                                }
                                                // The break leaves only the inner loop, so every
                                                // later adapter that also has such an address writes
                                                // the same value again.
                                                break;
                                            }
                                        }
                                    }
                                    // No adapter holds a 169.254 address, so the card's own ip is
                                    // stored instead.
                                    if (!ownerIPExists)
                                    {
                                        if (MainIPList.ContainsKey(key))
                                        {
                                            string removedIp;
                                            MainIPList.TryRemove(key, out removedIp);
                                            MainIPList[key] = address;
                                        }
                                        else
                                        {
                                            MainIPList.TryAdd(key, address);
                                        }
                                    }
                                    #endregion
                                }
                                else if (wifiIP == ownerIP)
                                {
                                    if (MainIPList.ContainsKey(key))
                                    {
                                        string removedIp;
                                        MainIPList.TryRemove(key, out removedIp);
                                        MainIPList[key] = ownerIP;
                                    }
                                    else
                                    {
                                        MainIPList.TryAdd(key, ownerIP);
                                    }
                                }
                                else if (tempHost == ownerIP)
                                {
                                    if (MainIPList.ContainsKey(key))
                                    {
                                        string removedIp;
                                        MainIPList.TryRemove(key, out removedIp);
                                        MainIPList[key] = ownerIP;
                                    }
                                    else
                                    {
                                        MainIPList.TryAdd(key, ownerIP);
                                    }
                                }
                                else
                                {
                                    // Nothing in the new reply matched, so source_ip is compared
                                    // with the ip and wifi_ip of the reply stored earlier; if
                                    // neither matches, MainIPList is left as it was.
                                    string ip = Encoding.Unicode.GetString(temp.ip).Split('\0')[0];
                                    ip = ip.Replace("&#x0;", "");
                                    ip = ip.Replace("쳌", "");
                                    string host = Encoding.Unicode.GetString(temp.wifi_ip).Split('\0')[0];
                                    host = host.Replace("&#x0;", "");
                                    host = host.Replace("쳌", "");
                                    if (ownerIP.Equals(ip))
                                    {
                                        if (MainIPList.ContainsKey(key))
                                        {
                                            string removedIp;
                                            MainIPList.TryRemove(key, out removedIp);
                                            MainIPList[key] = ownerIP;
                                        }
                                        else
                                        {
                                            MainIPList.TryAdd(key, ownerIP);
                                        }
                                    }
                                    else if (ownerIP.Equals(host))
                                    {
                                        if (MainIPList.ContainsKey(key))
                                        {
                                            string removedIp;
                                            MainIPList.TryRemove(key, out removedIp);
                                            MainIPList[key] = ownerIP;
                                        }
                                        else
                                        {
                                            MainIPList.TryAdd(key, ownerIP);
                                        }
                                    }
                                }
                            }
                        }

                        // Remove then set: the newest object replaces the stored one even when
                        // MainIPList was not updated.
                        RemoveBroadCastsCard(key);
                        BroadCastList[key] = ob;
                    }
                    else
                    {
                        // First sighting of this key: the object is stored, with no MainIPList
                        // entry yet.
                        BroadCastList.TryAdd(key, ob);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged; GobalData.UseIP may already hold the new local IP when a
                // later step fails.
                logger.ErrorFormat("AddBroadCastsCard >> ERROR>{0:s}", ex.Message);
            }
        }

        private void RemoveBroadCastsCard(string key)
        {
            try
            {
                object value;
                // A missing key is not an error; TryRemove just returns false.
                BroadCastList.TryRemove(key, out value);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("RemoveBroadCastsCard >> ERROR>{0:s}", ex.Message);
            }
        }

        private void RemoveBroadCastsSencodeCard()
        {
            try
            {
                // ConcurrentDictionary allows writes during enumeration, so values can be changed
                // inside this loop. They become null rather than being removed, so the keys still
                // count as present in AddBroadCastsCard, and the next reply for each card replaces
                // the null.
                foreach (KeyValuePair<string, object> item in BroadCastList)
                {
                    if (item.Value is BroadCast2)
                    {
                        BroadCastList[item.Key] = null;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("RemoveBroadCastsSencodeCard >> ERROR>{0:s}", ex.Message);
            }
        }

        private void OnUnableToolButton()
        {
            // Starting state: adding noise is allowed, the noise item itself is disabled and the
            // stop-program button is hidden.
            AddNoisetoolStripMenuItem.Enabled = true;
            noiseToolStripMenuItem.Enabled = false;
            stopProgramToolStripBtn.Visible = false;
        }

        private void OnCheckScreenNetworkMode()
        {
            try
            {
                // Returns quietly until the left tree panel exists.
                if (LeftView.treePanelView == null) return;
                // Reads the groups under the first screen node; an empty or null ScreenNodes makes
                // this throw, and the catch logs it.
                int groupCount = GobalData.ScreenNodes[0].Children.Count;
                if (groupCount > 0)
                {
                    GroupType[] groupTypes = new GroupType[groupCount];
                    for (int i = 0; i < groupCount; i++)
                    {
                        // Each child's DataType is cast to GroupType, and the array keeps the
                        // child order for OnCheckExistsNetworkModeServer.
                        groupTypes[i] = (GroupType)GobalData.ScreenNodes[0].Children[i].DataType; 
                    }
                    bool isNetwork = FormPublicMethod.OnCheckExistsNetworkModeServer(groupTypes);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnCheckScreenNetworkMode >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Runs after the constructor and localizes again with the same store. It then creates the
        /// three repeating timers, the BackgroundWorker, the tooltip timing and the message filter,
        /// and copies the video-transcoding setting into the menus. A failure at any step skips the
        /// rest and is only logged, so later timers or menu states may stay unset.
        /// </summary>
        private void OnFormLoad(object sender, EventArgs e)
        {
            try
            {
                Localizer.Localize(this, GobalData.allcatalog, store);
                setupUtils = new GroupSetupUtils();
                setupUtils.CommShowNoticeMessage += new GroupSetupUtils.CommShowNoticeMessageHandler(OnCommShowNoticeMessage);
                BroadTimer = new System.Timers.Timer();
                // Interval is in milliseconds; a GobalData.UDPTime of zero or less makes the
                // setter throw ArgumentException, which skips everything after it.
                BroadTimer.Interval = GobalData.UDPTime;
                BroadTimer.AutoReset = true;
                BroadTimer.Enabled = true;
                BroadTimer.Elapsed += new ElapsedEventHandler(this.OnBroadTimerElapsed);
                ServerTimer = new System.Timers.Timer();
                ServerTimer.Interval = GobalData.ServerTime;
                ServerTimer.AutoReset = true;
                ServerTimer.Enabled = true;
                ServerTimer.Elapsed += new ElapsedEventHandler(this.OnQueryServerOnlineList);
                //二代卡
                SecondSearchHandle = NetCommSecondGeneration.create_radio();
                BroadTimerSecondRecv = new System.Timers.Timer();
                // Uses the same UDPTime interval as BroadTimer, so first- and second-generation
                // searches are queued at the same rate, each from its own timer.
                BroadTimerSecondRecv.Interval = GobalData.UDPTime;
                BroadTimerSecondRecv.AutoReset = true;
                BroadTimerSecondRecv.Enabled = true;
                BroadTimerSecondRecv.Elapsed += new ElapsedEventHandler(this.OnBroadTimerSecondRecvElapsed);
                bgWorker = new BackgroundWorker();
                bgWorker.WorkerReportsProgress = true;
                bgWorker.WorkerSupportsCancellation = true;
                // Each -= before += keeps a handler from being attached twice; on this new worker
                // the -= finds nothing to remove.
                bgWorker.DoWork -= OnDoWorkAnimate;
                bgWorker.DoWork += OnDoWorkAnimate;
                bgWorker.ProgressChanged -= OnUpdatePropress;
                bgWorker.ProgressChanged += OnUpdatePropress;
                bgWorker.RunWorkerCompleted -= OnRunwWorkerCompleted;
                bgWorker.RunWorkerCompleted += OnRunwWorkerCompleted;
                // Tooltips stay up for 5 seconds and appear after half a second; with ShowAlways
                // false they show only while the form is active.
                toolTip.AutoPopDelay = 5000;
                toolTip.InitialDelay = 500;
                toolTip.ShowAlways = false;
                // Registers this form as an IMessageFilter, so its PreFilterMessage sees the
                // messages of the application's message loop before they are dispatched.
                Application.AddMessageFilter(this);
                forceVideoTranscodingToolStripMenuItem.Checked = GobalData.AppSoftConfigInfo.ForceVideoTranscoding;
                //低配机器方案1
                toolStripMenuItem1.Visible = GobalData.SupportLowPC == 1;
                optionsSoolStripMenuItem.Visible = GobalData.SupportLowPC == 1;
                // Checked and CheckState are both set from the same flag so the two agree.
                convertVideoToolStripMenuItem.Checked = GobalData.AppSoftConfigInfo.ForceVideoTranscoding;
                convertVideoToolStripMenuItem.CheckState = GobalData.AppSoftConfigInfo.ForceVideoTranscoding ? CheckState.Checked : CheckState.Unchecked;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnFormLoad >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Saves in a fixed order: the video conversion list, then the program tree, then
        /// GobalData's own config. A throw stops the later saves and is only logged.
        /// </summary>
        public void OnSaveConfigSettingsXmlDoc()
        {
            try
            {
                GobalData.ConvertInfos.SaveToFile(GobalData.ConvertVideoXmlPath);
                LeftView.treePanelView.OnSave(false);
                GobalData.OnSaveConfigSettingsXmlDoc();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnSaveConfigSettingsXmlDoc >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Shared by the constructor and the language handler: checks the menu item for
        /// languageTypeEnum, sets the UI culture from CurrentLanguage, then relocalizes the form.
        /// </summary>
        private void OnInitLanguageSettings()
        {
            try
            {
                OnSetLanguageCheckState(GobalData.languageTypeEnum);
                // The description uses '_' where culture names use '-', so a value such as "zh_CN"
                // becomes "zh-CN". An unknown name makes CultureInfo throw, and the localize steps
                // below are skipped.
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                //系统国际化=====================
                Localizer.Revert(this, store);
                Localizer.Localize(this, GobalData.allcatalog, store);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnInitLanguageSettings >> ERROR>{0:s}", ex.Message);
            }
        }

        private void OnLanguageUISettings()
        {
            OnSetUIFmMainTitleLanguage(); //加载主界面语言
        }

        private void OnSetUIFmMainTitleLanguage()
        {
            // The title is the translated LoadPCTitle, then "(V ", the version, ")" and the test
            // text: a translated title "Main", version "2.1" and empty test text give "Main(V
            // 2.1)".
            this.Text = string.Concat(GobalData.allcatalog.GetString(GobalData.LoadPCTitle), "(V ", GobalData.AssemblyVersion, ")", GobalData.TestVersionText);
            // The test banner loads only when the test text is non-empty and the file exists;
            // otherwise testPictureBox keeps its current background.
            if (!string.IsNullOrEmpty(GobalData.TestVersionText))
            {
                string imagePath = GobalData.ProjectPath + @"\image\";
                string path = Path.Combine(imagePath, "test_main_128px.png");
                if (File.Exists(path))
                {
                    testPictureBox.BackgroundImage = Bitmap.FromFile(path);
                    testPictureBox.BackgroundImageLayout = ImageLayout.Stretch;
                }
            }
        }
        /// <summary>
        /// 设置语言菜单是否选中
        /// </summary>
        private void OnSetLanguageCheckState(LanguageTypeEnum yb_language_type_enum)
        {
            // Every item is cleared first so that only the matching one ends up checked; a value
            // with no case leaves all of them unchecked.
            autoDetectToolStripMenuItem.Checked = false;
            englishToolStripMenuItem.Checked = false;
            simplifiedChineseToolStripMenuItem.Checked = false;
            traditionalChineseToolStripMenuItem.Checked = false;
            koreanToolStripMenuItem.Checked = false;
            japaneseToolStripMenuItem.Checked = false;
            frenchToolStripMenuItem.Checked = false;
            russianToolStripMenuItem.Checked = false;
            thaiToolStripMenuItem.Checked = false;
            arabicToolStripMenuItem.Checked = false;
            germanToolStripMenuItem.Checked = false;
            spanishToolStripMenuItem.Checked = false;
            portugueseToolStripMenuItem.Checked = false;
            vietnameseToolStripMenuItem.Checked = false;
            kazakhToolStripMenuItem.Checked = false;
            croatianToolStripMenuItem.Checked = false;
            turkishToolStripMenuItem.Checked = false;
            tradottoToolStripMenuItem.Checked = false;
            switch (yb_language_type_enum)
            {
                case LanguageTypeEnum.Auto:
                    autoDetectToolStripMenuItem.Checked = true;
                    break;
                case LanguageTypeEnum.English:
                    englishToolStripMenuItem.Checked = true;
                    break;
                case LanguageTypeEnum.SimplifiedChinese:
                    simplifiedChineseToolStripMenuItem.Checked = true;
                    break;
                case LanguageTypeEnum.TraditionalChinese:
                    traditionalChineseToolStripMenuItem.Checked = true;
                    break;
                case LanguageTypeEnum.Korean:
                    koreanToolStripMenuItem.Checked = true;
                    break;
                case LanguageTypeEnum.Japanese:
                    japaneseToolStripMenuItem.Checked = true;
                    break;
                case LanguageTypeEnum.French:
                    frenchToolStripMenuItem.Checked = true;
                    break;
                case LanguageTypeEnum.Russian:
                    russianToolStripMenuItem.Checked = true;
                    break;
                case LanguageTypeEnum.Thai:
                    thaiToolStripMenuItem.Checked = true;
                    break;
                case LanguageTypeEnum.Arabic:
                    arabicToolStripMenuItem.Checked = true;
                    break;
                case LanguageTypeEnum.German:
                    germanToolStripMenuItem.Checked = true;
                    break;
                case LanguageTypeEnum.Spanish:
                    spanishToolStripMenuItem.Checked = true;
                    break;
                case LanguageTypeEnum.Portuguese:
                    portugueseToolStripMenuItem.Checked = true;
                    break;
                case LanguageTypeEnum.Vietnamese:
                    vietnameseToolStripMenuItem.Checked = true;
                    break;
                case LanguageTypeEnum.Kazakh:
                    kazakhToolStripMenuItem.Checked = true;
                    break;
                case LanguageTypeEnum.Croatian:
                    croatianToolStripMenuItem.Checked = true;
                    break;
                case LanguageTypeEnum.Turkish:
                    turkishToolStripMenuItem.Checked = true;
                    break;
                case LanguageTypeEnum.Tradotto:
                    tradottoToolStripMenuItem.Checked = true;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 语言菜单点击事件
        /// </summary>
        private void OnCheckItemLanguageItemClick(object sender, EventArgs e)
        {
            // Handles a click on any language menu item. It sets every IsFirstInit flag back to
            // true and resolves the chosen language. Only if the chosen language's description
            // differs from CurrentLanguage does it switch cultures, relocalize and save the
            // choice; it also reloads the start-up XML when a program node is selected.
            // IsChangeLanguage stays true until the end of the method.
            GobalData.IsChangeLanguage = true;
            GobalData.IsFirstInitAnimation = true;
            GobalData.IsFirstInitDatabase = true;
            GobalData.IsFirstInitDynamic = true;
            GobalData.IsFirstInitCountdown = true;
            GobalData.IsFirstInitLunar = true;
            GobalData.IsFirstInitTime = true;
            GobalData.IsFirstInitAtmospheirc = true;
            GobalData.IsFirstInitHumidity = true;
            GobalData.IsFirstInitIllumination = true;
            GobalData.IsFirstInitLiquid = true;
            GobalData.IsFirstInitNoise = true;
            GobalData.IsFirstInitPM25 = true;
            GobalData.IsFirstInitPM10 = true;
            GobalData.IsFirstInitTemp = true;
            GobalData.IsFirstInitWater = true;
            GobalData.IsFirstInitWindDirection = true;
            GobalData.IsFirstInitWindSpeed = true;
            GobalData.IsFirstInitNegativeIons = true;
            GobalData.IsFirstInitTSP = true;
            GobalData.IsFirstInitWindPower = true;
            GobalData.IsFirstInitCO2 = true;
            GobalData.IsFirstInitPic = true;
            GobalData.IsFirstInitSub = true;
            GobalData.IsFirstInitWeather = true;
            GobalData.IsFirstInitVideo = true;
            TreeNode treeNode = null;
            // The selected node and current ScreenNode are captured before anything changes;
            // ScreenNode is put back after the tree is reloaded.
            ScreenNode screenNode = ScreenNode;
            if (LeftView.treePanelView.programTreeView != null)
            {
                treeNode = LeftView.treePanelView.programTreeView.SelectedNode;
            }
            string yb_original_language_type = GobalData.CurrentLanguage;
            LanguageTypeEnum yb_app_soft_language_type_enum_2 = GobalData.languageTypeEnum;
            int yb_app_soft_language_type_enum_1 = (int)GobalData.languageTypeEnum;
            // The clicked item's Tag must be the name of a LanguageTypeEnum member; Enum.Parse
            // throws on anything else, and this method has no catch.
            string language_type_enum = (string)((ToolStripMenuItem)sender).Tag;
            int yb_selected_language_type_enum_int = (int)Enum.Parse(typeof(LanguageTypeEnum), language_type_enum);
            string yb_selected_language_type = "";
            // Value 0 is resolved through Language.MUI.YB_Get_Language_Type(); any other value is
            // used as it is.
            if (yb_selected_language_type_enum_int == 0)
            {
                GobalData.languageTypeEnum = Language.MUI.YB_Get_Language_Type();
                yb_selected_language_type = Language.testread.GetDescription(GobalData.languageTypeEnum);
            }
            else
            {
                yb_selected_language_type = Language.testread.GetDescription((LanguageTypeEnum)yb_selected_language_type_enum_int);
                GobalData.languageTypeEnum = (LanguageTypeEnum)yb_selected_language_type_enum_int;
            }
            // Compared as description strings: if auto-detection resolves to the language already
            // in use, nothing below runs, although languageTypeEnum already holds the resolved
            // value and is not saved.
            if (yb_original_language_type != yb_selected_language_type)
            {
                // CurrentCulture is set here, and OnInitLanguageSettings sets CurrentUICulture
                // from CurrentLanguage, so CurrentLanguage must be assigned before that call.
                var culture = new System.Globalization.CultureInfo(yb_selected_language_type.Replace('_', '-'), true);
                Thread.CurrentThread.CurrentCulture = culture;
                GobalData.CurrentLanguage = yb_selected_language_type;
                OnInitLanguageSettings();
                OnLanguageUISettings();
                OnSaveDefaultLanguageType(GobalData.languageTypeEnum);
                // MiddleView and XSer refresh their own language after the form has been
                // relocalized.
                MiddleView.Config();
                XSer.XSer_YQ.RefreshLanguage((int)GobalData.languageTypeEnum);
                logoForm = null;
                GroupForm = null;
                // The tree is reloaded only when a program node was selected. The PC network timer
                // is stopped first, and LoadAreaFinish is cleared before GobalData.LoadXml refills
                // the tree from the start-up XML.
                if (treeNode != null)
                {
                    if (PCNetworkTimer != null)
                    {
                        PCNetworkTimer.Enabled = false;
                    }
                    LeftView.treePanelView.programTreeView.Nodes.Clear();
                    LoadAreaFinish = false;
                    GobalData.LoadXml(GobalData.StartUpXmlPath, false, true, false, "");
                    ScreenNode = screenNode;
                    // PostMessage queues the message and returns, so its handler runs on the UI
                    // thread after this method has finished and IsChangeLanguage is false again.
                    Win32API.PostMessage(GobalData.MainForm.formhand, 1241, 1, 0);
                }
            }
            GobalData.IsChangeLanguage = false;
        }

        /// <summary>
        /// Writes the configuration XML, then replaces the compressed settings file: an existing
        /// file is moved to a backup, the XML is compressed into its place, and the backup is
        /// deleted only when both files exist. If compression throws, the backup stays and the
        /// error is logged, and that leftover backup makes File.Move throw on the next save.
        /// </summary>
        private void OnSaveDefaultLanguageType(LanguageTypeEnum yb_language_type)
        {
            // The data layer is created on first use and kept in GobalData.
            if (GobalData.gdata_YB_AppSoft_Xml_DataLayer == null)
            {
                GobalData.gdata_YB_AppSoft_Xml_DataLayer = new YBAppSoftXmlDateLayer();
            }
            try
            {
                // The enum is stored in AppSoftConfigInfo first, so the XML written next carries
                // the new language.
                GobalData.AppSoftConfigInfo.LanguageType = yb_language_type;
                GobalData.gdata_YB_AppSoft_Xml_DataLayer.YB_AppSoft_Writer_Xml_Doc(GobalData.AppSoftConfigInfo, GobalData.ProjectPath + "//ConfigSettings.xml");
                string settingsFile = GobalData.gdata_yb_appsoft_settings_path + "//ConfigSettings.renrira";
                string backupFile = GobalData.gdata_yb_appsoft_settings_path + "//ConfigSettings1.renrira";
                if (File.Exists(settingsFile))
                {
                    File.Move(settingsFile, backupFile);
                }
                UtiltsHelper.CompressFile(GobalData.ProjectPath + "//ConfigSettings.xml", settingsFile);
                if (File.Exists(settingsFile) && File.Exists(backupFile))
                {
                    File.Delete(backupFile);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnSaveDefaultLanguageType >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Recursively copies srcPath into aimPath, overwriting files, and returns true only when
        /// every file and subfolder is copied. A folder whose path contains "program_list" is
        /// checked for files directly inside it: ImportParameters requires none, and any other type
        /// requires at least one. A failed check reports a translated message through bw and
        /// returns false. Any exception, such as from an empty aimPath or a locked file, also
        /// returns false, silently. Files already copied stay in place on failure.
        /// </summary>
        private bool OnImportCopyDirSourceFile(string srcPath, string aimPath, LedCommThreadType type, BackgroundWorker bw)
        {
            try
            {
                // 检查目标目录是否以目录分割字符结束如果不是则添加之 
                if (aimPath[aimPath.Length - 1] != Path.DirectorySeparatorChar)
                    aimPath += Path.DirectorySeparatorChar;
                // 判断目标目录是否存在如果不存在则新建之 
                if (!Directory.Exists(aimPath))
                    Directory.CreateDirectory(aimPath);
                // 得到源目录的文件列表，该里面是包含文件以及目录路径的一个数组 
                string[] fileList = Directory.GetFileSystemEntries(srcPath);
                //遍历所有的文件和目录 
                foreach (string file in fileList)
                {
                    //先当作目录处理如果存在这个目录就递归Copy该目录下面的文件 
                    if (Directory.Exists(file))
                    {
                        // Contains tests the whole path, so folders nested inside program_list are
                        // checked as well, and only files directly inside the folder are counted.
                        if (file.Contains("program_list"))
                        {
                            DirectoryInfo dir2 = new DirectoryInfo(file);
                            FileInfo[] files = dir2.GetFiles();
                            if (type == LedCommThreadType.ImportParameters)
                            {
                                if (files.Length > 0)
                                {
                                    // The message goes to ProgressChanged at 100 percent; with a
                                    // null bw this call throws, and the catch still returns false,
                                    // without the message.
                                    bw.ReportProgress(100, GobalData.allcatalog.GetString("Screen parameter file is invalid!"));
                                    return false;
                                }
                            }
                            else
                            {
                                if (files.Length <= 0)
                                {
                                    bw.ReportProgress(100, GobalData.allcatalog.GetString("Import project is not complete!"));
                                    return false;
                                }
                            }
                        }
                        // A failure inside a subfolder, including a failed program_list check
                        // deeper down, stops the import and is returned to the caller.
                        if (!OnImportCopyDirSourceFile(file, aimPath + Path.GetFileName(file), type, bw))
                            return false;
                    }
                    //否则直接Copy文件 
                    else
                    {
                        // aimPath already ends with a separator, so the file name is simply
                        // appended.
                        string name = aimPath + Path.GetFileName(file);
                        // An existing target is deleted, and the thread waits 300 ms before
                        // copying over it.
                        if (File.Exists(name))
                        {
                            File.Delete(name);
                            Thread.Sleep(300);
                        }
                        File.Copy(file, name, true);
                    }
                }
                return true;
            }
            catch
            {
                // Any exception ends this level with false, which the recursive caller above
                // passes on in turn.
                return false;
            }
        }
    }
}
