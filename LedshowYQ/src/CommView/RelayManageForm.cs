/*
 * Sets relay rules for one screen and sends them to its controller, or queries the controller's
 * sensor list, using one BackgroundWorker. Config keeps one of the two tabs, resets the lists
 * through OnInitial and enables the groups that match the records in ControllerSensors. A Settings
 * click turns ticked relay boxes into bit masks with the OnGet...Switch helpers and adds rules for
 * the enabled groups through add_manage_sensor. It then passes the sensor handle, a
 * ScreenOnOffRelay record and two flags to the worker in an object array whose index order both
 * sides share. The worker picks its branch from screensendinfo.ThreadType, which each click
 * handler sets before starting it, and a query leaves a raw buffer and a count that the completion
 * handler unpacks into ControllerSensors before calling Config again. While the worker is busy,
 * notices from GroupSetupUtils reach the status bar through ReportProgress, and
 * OnResetButtonEnable disables the whole form from start to completion.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using LedshowCommand;
using LedshowYQ.Model;
using LedshowYQ.Utils;
using log4net;

namespace LedshowYQ.CommView
{
    /// <summary>
    /// Dialog that turns sensor readings into relay rules and sends them to the controller on a
    /// BackgroundWorker. Only one of its two tabs is kept, chosen in Config. All UI updates from
    /// the worker are marshalled back with BeginInvoke or Invoke.
    /// </summary>
    public class RelayManageForm : Form
    {
        /// <summary>
        /// The screen being configured. Config stores it, each click attaches it to a fresh send
        /// info, and the completion handler passes it back into Config after a query.
        /// </summary>
        private ScreenNode sn;
        /// <summary>
        /// Does the controller communication for both worker branches and raises notices that
        /// OnCommShowNoticeMessage routes to the status bar. Its handler is attached once, in the
        /// constructor.
        /// </summary>
        private readonly GroupSetupUtils setupUtils;
        /// <summary>
        /// Replaced by each click handler before the worker starts. OnDoWorkAnimate and the
        /// completion handler read its ThreadType to choose between sending rules and unpacking a
        /// query, so both sides see the value set by the click that started the worker.
        /// </summary>
        private BrireLix.ScreenSendInfo screensendinfo;
        /// <summary>
        /// One worker serves both sending and querying, so IsBusy is what keeps a second operation
        /// from starting while one is running.
        /// </summary>
        private readonly BackgroundWorker bgWorker;
        /// <summary>
        /// Raw query result holding count fixed-size ControllerSensor records packed back to back.
        /// It is written on the worker thread and read by the completion handler.
        /// </summary>
        private byte[] sensors;
        /// <summary>
        /// Number of records in sensors. The completion handler loops exactly this many times.
        /// </summary>
        private int count;
        /// <summary>
        /// Relay bit masks. Each is zeroed and rebuilt by its OnGet...Switch helper right before
        /// use, so values from an earlier click do not carry into a new send.
        /// </summary>
        private int loadTempSwitch;
        private int cardTempSwitch;
        private int loadHumiditySwitch;
        private int cardHumiditySwitch;
        private int cardSmokeSwitch;
        /// <summary>
        /// Switch masks. The onboard one goes into Relay.RelaySwitch, and the card one goes into
        /// Relay.RelaySwitch and also into the smoke rule.
        /// </summary>
        private int loadOnOffSwitch;
        private int cardOnOffSwitch;
        /// <summary>
        /// 0 means the onboard tab and any other value means the VMF tab. Config sets it, and
        /// OnSettingClick reads it to pick a branch, the completion handler to call Config again
        /// and OnOpenDiagram to configure the diagram.
        /// </summary>
        private int setVMFOrPlateLoad;
        /// <summary>
        /// Shared by every instance. Each catch block logs only the exception message.
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(typeof(RelayManageForm));
        /// <summary>
        /// Single-bit flags from 0x01 to 0x80, one per bit of a byte.
        /// </summary>
        public readonly byte One = 0x01;
        public readonly byte Tue = 0x02;
        public readonly byte Wed = 0x04;
        public readonly byte Thur = 0x08;
        public readonly byte Fri = 0x10;
        public readonly byte Sat = 0x20;
        public readonly byte Sun = 0x40;
        public readonly byte Eight = 0x80;
        /// <summary>
        /// Bus names returned by the query through a ref list. It is written on the worker thread
        /// after OnQuerySensor returns.
        /// </summary>
        private IList<string> sensorBusList;
        /// <summary>
        /// Decoded sensor records. While it is null, Config leaves the groups as the designer set
        /// them. Each completed query replaces the list.
        /// </summary>
        private IList<ControllerSensor> ControllerSensors;

        /// <summary>
        /// Property store used by the localizer. The constructor's two Revert and Localize passes
        /// share this one instance.
        /// </summary>
        private GNU.Gettext.WinForms.ObjectPropertiesStore store = new GNU.Gettext.WinForms.ObjectPropertiesStore();
        /// <summary>
        /// Designer container, released in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Its designer DialogResult is Cancel, so pressing it closes the dialog with Cancel. The
        /// progress and completion handlers check for that result before queuing UI work.
        /// </summary>
        private Button closeBtn;
        /// <summary>
        /// Runs OnSettingClick. Config enables it when at least one sensor record is present, and
        /// OnResetButtonEnable toggles it around each operation.
        /// </summary>
        private Button settingBtn;
        /// <summary>
        /// Hidden in the designer. Like button1, its Click starts a query through OnRefreshClick.
        /// </summary>
        private Button searchBtn;
        private Label label14;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel_Status;
        private Label label1;
        /// <summary>
        /// The designer range is -100 to 10000 with a start value of 45. The first OnInitial raises
        /// the °C radio events, and those set this value to 60 before the dialog is used.
        /// </summary>
        private NumericUpDown loadTemperatureThreshNumeric;
        /// <summary>
        /// A DropDownList, so only the items OnInitial adds can be chosen. The selected index, not
        /// the text, decides the condition code that is sent.
        /// </summary>
        private ComboBox loadTemperatureConditionsCmb;
        private Label labThreshold;
        private Label labConditions;
        private GroupBox loadTemperatureGroupBox;
        private GroupBox loadHumidityGroupBox;
        private NumericUpDown loadHumidityThreshNumeric;
        private Label label7;
        private ComboBox loadHumidityConditionsCmb;
        private Label label10;
        /// <summary>
        /// Its SelectedIndexChanged runs OnLoadTempSelect, which enables or disables the whole
        /// onboard humidity group.
        /// </summary>
        private ComboBox loadTemperatureTypeComboBox;
        private ComboBox loadHumidityTypeComboBox;
        /// <summary>
        /// Holds both pages at design time. Config removes one, so the form shows a single tab.
        /// </summary>
        private TabControl tabControl1;
        private TabPage plateLoadTabPage;
        private TabPage vmfTabPage;
        private GroupBox cardTemperatureGroupBox;
        /// <summary>
        /// OnGetTempSwitch finds the J boxes by scanning this group's Controls for the names
        /// j1CardTempCheckBox to j8CardTempCheckBox.
        /// </summary>
        private GroupBox cardTempReplayGroup;
        private CheckBox j5CardTempCheckBox;
        private CheckBox j8CardTempCheckBox;
        private CheckBox j2CardTempCheckBox;
        private CheckBox j1CardTempCheckBox;
        private CheckBox j7CardTempCheckBox;
        private CheckBox j3CardTempCheckBox;
        private CheckBox j4CardTempCheckBox;
        private CheckBox j6CardTempCheckBox;
        private ComboBox cardTemperatureTypeComboBox;
        private NumericUpDown cardTemperatureThreshNumeric;
        private Label label5;
        private Label label6;
        private ComboBox cardTemperatureConditionsCmb;
        private Label label16;
        private GroupBox cardHumidityGroupBox;
        private GroupBox cardHumidityReplayGroup;
        private CheckBox j5CardHumidityCheckBox;
        private CheckBox j8CardHumidityCheckBox;
        private CheckBox j2CardHumidityCheckBox;
        private CheckBox j1CardHumidityCheckBox;
        private CheckBox j7CardHumidityCheckBox;
        private CheckBox j3CardHumidityCheckBox;
        private CheckBox j4CardHumidityCheckBox;
        private CheckBox j6CardHumidityCheckBox;
        private ComboBox cardHumidityTypeComboBox;
        private Label label20;
        private NumericUpDown cardHumidityThreshNumeric;
        private Label label21;
        private ComboBox cardHumidityConditionsCmb;
        private Label label23;
        private GroupBox loadHumidityReplayGroup;
        private CheckBox c2LoadHumidityCheckBox;
        private CheckBox c1LoadHumidityCheckBox;
        private GroupBox loadTempReplayGroup;
        private CheckBox c2LoadTempCheckBox;
        private CheckBox c1LoadTempCheckBox;
        private GroupBox loadSwitchGroupBox;
        private CheckBox c2LoadSwitchCheckBox;
        private CheckBox c1LoadSwitchCheckBox;
        /// <summary>
        /// Config enables it when it sees sequence 6 at address "0x8000". When it is ticked and the
        /// switch group is enabled, OnSettingClick adds a smoke rule.
        /// </summary>
        private CheckBox cardAlarmTurnOnOffCheckBox;

        /// <summary>
        /// Holds the J1 to J8 switch boxes and the smoke box. Its Enabled state, set by Config,
        /// decides whether the VMF branch fills in the relay record.
        /// </summary>
        private GroupBox cardSwitchGroupBox;
        private CheckBox j5CardSwitchCheckBox;
        private CheckBox j8CardSwitchCheckBox;
        private CheckBox j2CardSwitchCheckBox;
        private CheckBox j1CardSwitchCheckBox;
        private CheckBox j7CardSwitchCheckBox;
        private CheckBox j3CardSwitchCheckBox;
        private CheckBox j4CardSwitchCheckBox;
        private CheckBox j6CardSwitchCheckBox;
        /// <summary>
        /// Unit radios for the onboard and card temperature groups. A CheckedChanged on any of the
        /// four runs OnCFUnitChange.
        /// </summary>
        private RadioButton loadCRadioButton;
        private RadioButton loadFRadioButton;
        private RadioButton cardFRadioButton;
        private RadioButton cardCRadioButton;
        /// <summary>
        /// Sits at the same spot as searchBtn. The constructor sets its visibility from the prefix.
        /// </summary>
        private Button diagramBtn;
        /// <summary>
        /// Hidden in the designer and wired to OnRefreshClick, the same handler as searchBtn.
        /// </summary>
        private Button button1;

        /// <summary>
        /// Builds and localizes the controls and wires the worker. Config has to be called
        /// afterwards to pick the tab and enable the sensor groups, because the constructor does
        /// not touch sensor state.
        /// </summary>
        public RelayManageForm()
        {
            // This must run first, because every later statement uses controls that it creates.
            InitializeComponent();

            //记录原语言
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
            // Under the "en" culture, Revert and then Localize run against the shared store before
            // the user's language is applied below.
            GNU.Gettext.WinForms.Localizer.Revert(this, store);
            GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);
            // Catalog names use an underscore but CultureInfo needs a hyphen, for example "zh_CN"
            // becomes "zh-CN".
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
            // Second pass with the user's culture. It is the same Revert and Localize pair and
            // uses the same store.
            GNU.Gettext.WinForms.Localizer.Revert(this, store);
            GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);

            // Gives the field a value before any click. Each click replaces it.
            screensendinfo = new BrireLix.ScreenSendInfo();
            setupUtils = new GroupSetupUtils();
            // Notices raised during sends and queries arrive in OnCommShowNoticeMessage.
            setupUtils.CommShowNoticeMessage += OnCommShowNoticeMessage;
            bgWorker = new BackgroundWorker();
            // ReportProgress throws InvalidOperationException when this is false, so the notice
            // path in OnCommShowNoticeMessage depends on this setting.
            bgWorker.WorkerReportsProgress = true;
            // With cancellation off, a started send or query runs until DoWork returns.
            bgWorker.WorkerSupportsCancellation = false;
            // Removing each handler before adding it keeps one subscription per event if this
            // wiring is ever run twice.
            bgWorker.DoWork -= OnDoWorkAnimate;
            bgWorker.DoWork += OnDoWorkAnimate;
            bgWorker.ProgressChanged -= OnUpdatePropress;
            bgWorker.ProgressChanged += OnUpdatePropress;
            bgWorker.RunWorkerCompleted -= OnRunwWorkerCompleted;
            bgWorker.RunWorkerCompleted += OnRunwWorkerCompleted;
            // The VMF tab title is the localized prefix plus "-VMF".
            vmfTabPage.Text = GobalData.allcatalog.GetString(GobalData.LoadPCPrefix) + "-VMF";
            // The diagram button is shown only when the prefix is exactly "BX".
            if (GobalData.LoadPCPrefix.Equals("BX")) diagramBtn.Visible = true;
            else diagramBtn.Visible = false;
        }

        /// <summary>
        /// Configures the dialog for one screen. vmfORPload 0 keeps the onboard tab and any other
        /// value keeps the VMF tab. It then enables the groups that match the sensors reported by
        /// the controller. Errors are logged and do not propagate.
        /// </summary>
        public void Config(ScreenNode sn, int vmfORPload)
        {
            // Any exception is logged and swallowed. Steps already done before it, such as
            // removing a tab, stay in effect.
            try
            {
                // Kept for later clicks and for the Config call that the completion handler makes
                // after a query.
                this.sn = sn;
                // Only one tab stays in the control. Later code relies on setVMFOrPlateLoad to
                // know which one that is.
                if (vmfORPload == 0) tabControl1.Controls.RemoveByKey(this.vmfTabPage.Name);
                else tabControl1.Controls.RemoveByKey(this.plateLoadTabPage.Name);
                // Example: Config(sn, 0) removes the VMF page and stores 0, so a later Settings
                // click takes the onboard branch. A repeat call with the same value finds that
                // page already gone, and RemoveByKey removes nothing.
                setVMFOrPlateLoad = vmfORPload;
                // OnInitial gives the onboard humidity type list a single entry, so the list is
                // shown but cannot be changed.
                loadHumidityTypeComboBox.Enabled = false;

                // OnInitial fills every list and selects an entry first. The loop below can then
                // clear the two card type lists and replace their entries with "#n" labels.
                OnInitial();
                // With no queried sensors, the groups stay as the designer left them and the
                // sensors string is not touched.
                if (ControllerSensors != null && ControllerSensors.Count > 0)
                {
                    // The sensors string is cleared here and rebuilt, so repeated Config calls do
                    // not accumulate entries.
                    sn.Obj.sensors = "";
                    settingBtn.Enabled = true;
                    // Clearing drops the localized names that OnInitial added, so only sensors
                    // reported by the controller appear. With no matching records a list stays
                    // empty, and its selection is set to -1 below.
                    cardTemperatureTypeComboBox.Items.Clear();
                    cardHumidityTypeComboBox.Items.Clear();
                    // Each record carries three fixed-width UTF-16 fields (address, sequence and
                    // state), and each is decoded the same way.
                    for (var i = 0; i < ControllerSensors.Count; i++)
                    {
                        // Encoding.Unicode is UTF-16 little-endian, two bytes per character.
                        var _addr = Encoding.Unicode.GetString(ControllerSensors[i].SensorAddress);
                        // The fields are fixed-width UTF-16 padded with NULs. Only the text before
                        // the first NUL is kept, and the listed filler sequences are then removed
                        // before comparing.
                        var SensorAddress = _addr.Split('\0')[0].Replace("&#x0;", "").Replace("쳌", "");

                        // The sequence is decoded the same way as the address.
                        var _sequ = Encoding.Unicode.GetString(ControllerSensors[i].SensorSequence);
                        var SensorSequence = _sequ.Split('\0')[0].Replace("&#x0;", "").Replace("쳌", "");

                        var _state = Encoding.Unicode.GetString(ControllerSensors[i].SensorState);
                        var SensorState = _state.Split('\0')[0].Replace("&#x0;", "").Replace("쳌", "");
                        // The controller may report the same sequence as "0x02", "0x2" or "2", so
                        // every spelling is accepted.
                        if (SensorAddress.Equals("0x8000"))
                        {
                            // Example: address "0x8000" with sequence "0x2" adds "#1" to the
                            // temperature type list, enables that group and appends this sensor's
                            // value to sn.Obj.sensors. Sequence "3" adds "#2" instead and appends
                            // nothing.
                            if (SensorSequence.Equals("0x02") || SensorSequence.Equals("0x2") || SensorSequence.Equals("2"))
                            {
                                cardTemperatureTypeComboBox.Items.Add("#1");
                                cardTemperatureGroupBox.Enabled = true;
                             
                                // Each reported sensor on this branch appends one "=value;" entry.
                                this.sn.Obj.sensors = this.sn.Obj.sensors + "=" + ControllerSensors[i].SensorValue + ";";
                            }
                            else if (SensorSequence.Equals("0x03") || SensorSequence.Equals("0x3") || SensorSequence.Equals("3"))
                            {
                                cardTemperatureTypeComboBox.Items.Add("#2");
                                cardTemperatureGroupBox.Enabled = true;
                            }
                            else if (SensorSequence.Equals("0x04") || SensorSequence.Equals("0x4") || SensorSequence.Equals("4"))
                            {
                                // Sequences 4 and 5 add "#1" and "#2" to the humidity list in the
                                // order the records arrive. If 5 comes before 4, "#2" is item 0
                                // and becomes the default selection.
                                cardHumidityTypeComboBox.Items.Add("#1");
                                cardHumidityGroupBox.Enabled = true;
                            }
                            else if (SensorSequence.Equals("0x05") || SensorSequence.Equals("0x5") || SensorSequence.Equals("5"))
                            {
                                cardHumidityTypeComboBox.Items.Add("#2");
                                cardHumidityGroupBox.Enabled = true;
                            }
                            else if (SensorSequence.Equals("0x06") || SensorSequence.Equals("0x6") || SensorSequence.Equals("6"))
                            {
                                // Sequence 6 only enables the smoke box and adds nothing to either
                                // type list.
                                cardAlarmTurnOnOffCheckBox.Enabled = true;
                            }
                        }
                        else if (SensorAddress.Equals("0x0800") || SensorAddress.Equals("0x800"))
                        {
                            // The onboard address is accepted as "0x0800" or as the short "0x800".
                            // Sequences 2 and 3 share the temperature group, 4 enables humidity,
                            // and any other sequence changes nothing.
                            if (SensorSequence.Equals("0x02") || SensorSequence.Equals("0x2") || SensorSequence.Equals("2") ||
                                    SensorSequence.Equals("0x03") || SensorSequence.Equals("0x3") || SensorSequence.Equals("3"))
                            {
                                loadTemperatureGroupBox.Enabled = true;
                            }
                            else if (SensorSequence.Equals("0x04") || SensorSequence.Equals("0x4") || SensorSequence.Equals("4"))
                            {
                                loadHumidityGroupBox.Enabled = true;
                            }
                        }
                    }

                    // The first entry is selected when there is one. Otherwise the selection is
                    // cleared, because index 0 is not valid on an empty list.
                    cardTemperatureTypeComboBox.SelectedIndex = (cardTemperatureTypeComboBox.Items.Count > 0 ? 0 : -1);
                    cardHumidityTypeComboBox.SelectedIndex = (cardHumidityTypeComboBox.Items.Count > 0 ? 0 : -1);
                    // Switch relays are offered whenever any sensor was reported, whatever its
                    // type.
                    cardSwitchGroupBox.Enabled = true;
                }

                // These defaults are applied after OnInitial and override its "Greater than"
                // choice with index 0, which is "Less than".
                cardCRadioButton.Checked=true;
                // Once OnInitial has run to completion, both °C radios are already checked. These
                // assignments then raise no CheckedChanged, and the thresholds are not reset a
                // second time.
                loadCRadioButton.Checked=true;
                loadTemperatureConditionsCmb.SelectedIndex = 0;
                loadHumidityConditionsCmb.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                // Only the message text reaches the log.
                logger.ErrorFormat("Config >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Builds the list of rules from the visible tab and starts the send on the worker. The
        /// buttons are disabled until the completion handler runs.
        /// </summary>
        private void OnSettingClick(object sender, EventArgs e)
        {
            // An exception raised before RunWorkerAsync lands in the catch below, which re-enables
            // the buttons. Nothing is sent in that case.
            try
            {
                // This device type has no onboard relay management, so any onboard relay choice is
                // refused before anything is sent.
                if (sn.Obj.device_type == 0x2958 && (c1LoadHumidityCheckBox.Checked|| c1LoadTempCheckBox.Checked|| c2LoadHumidityCheckBox.Checked|| c2LoadTempCheckBox.Checked)) //10584
                {
                    // The text is looked up in the catalog so that it appears in the current
                    // language.
                    MessageBox.Show(GobalData.allcatalog.GetString("No support for onboard management relays!"));
                    return;
                }
                screensendinfo = new BrireLix.ScreenSendInfo();
                // SensorConfig sends OnDoWorkAnimate down the rule-sending branch and makes the
                // completion handler skip the query unpacking.
                screensendinfo.ThreadType = LedCommThreadType.SensorConfig;
                screensendinfo.ScreenInfo = sn;
                // A second click while a send is running is ignored.
                if (bgWorker.IsBusy) return;
                // Handle that each add_manage_sensor call below appends a rule to. It travels at
                // index 2 and the worker unboxes it as IntPtr.
                var activeSensors = LeshowSecondCommand.NetCommSecondGeneration.create_manage_sensor();
                // Both flags travel unchanged to OnSensorManage. isVMFSensorType is set true on
                // the onboard branch and false on the VMF branch.
                var isAspectSort = false;
                var isVMFSensorType = false;
                // Passed to the worker even when no branch fills it, and in that case it keeps its
                // default field values.
                ScreenOnOffRelay Relay = new ScreenOnOffRelay();
                if (setVMFOrPlateLoad == 0) {//板载
                    isVMFSensorType = true;
                    // Fills loadOnOffSwitch before it is copied into Relay.RelaySwitch below. With
                    // neither switch box ticked, the mask is 0.
                    OnGetOnOffSwitch(true);
                    string addr = "";
                    // With SensorType set to "板载单总线", the chain below resolves addr to "0x0100".
                    // That address is used for the relay record and for both onboard rules.
                    var SensorType = "板载单总线";
                    if (SensorType .Equals("板载I2C"))
                    {
                        addr = "0x0800";
                    }
                    else if (SensorType.Equals("板载RS232"))
                    {
                        addr = "0x1000";
                    }
                    else if (SensorType.Equals("板载RS485"))
                    {
                        addr = "0x1800";
                    }
                    else if (SensorType.Equals("板载单总线"))
                    {
                        addr = "0x0100";
                    }
                    // isAspectSort is true only on paths that fill in the Relay record.
                    isAspectSort = true;
                    Relay.RelayAddr = addr;
                    // RelayType is 0 on both branches that fill the record.
                    Relay.RelayType = 0;
                    Relay.RelaySwitch = loadOnOffSwitch;

                    // temp and humidity decide only whether a rule is added. The masks are built
                    // separately by the helpers.
                    var temp = false;
                    var humidity = false;
                    // temp becomes true if either C1 or C2 is ticked. The mask itself is built by
                    // OnGetTempSwitch.
                    for (int i = 0; i < 2; i++)
                    {
                        var cName = "c" + (i+1) + "LoadTempCheckBox";
                        foreach (Control ctl in loadTempReplayGroup.Controls)
                        {
                            if (ctl.Name.Equals(cName))
                            {
                                var checkBox = (CheckBox)ctl;
                                if (checkBox.Checked) temp = true;
                                break;
                            }
                        }
                    }
                    for (int i = 0; i < 2; i++)
                    {
                        var cName = "c" + (i+1) + "LoadHumidityCheckBox";
                        foreach (Control ctl in loadHumidityReplayGroup.Controls)
                        {
                            if (ctl.Name.Equals(cName))
                            {
                                var checkBox = (CheckBox)ctl;
                                if (checkBox.Checked) humidity = true;
                                break;
                            }
                        }
                    }
                    // Example: C1 ticked, "Less than" chosen, 30 entered and °C checked give
                    // add_manage_sensor(handle, 0, 0, 1f, 1f, "0x00", 30, "0x0100", "0x02", 0,
                    // 0x100).
                    if (temp)
                    {
                        OnGetTempSwitch(true);
                        // The unit argument is 0 for °C and 1 for °F. Condition index 0 ("Less
                        // than") is sent as "0x00" and index 1 ("Greater than") as "0x01", which
                        // follows the item order set in OnInitial. The decimal threshold is cast
                        // to int, within the designer range of -100 to 10000.
                        LeshowSecondCommand.NetCommSecondGeneration.add_manage_sensor(activeSensors, loadCRadioButton.Checked ? 0 : 1, 0, 1f, 1f,
                            loadTemperatureConditionsCmb.SelectedIndex == 0 ? "0x00" : "0x01", (int)loadTemperatureThreshNumeric.Value, addr, "0x02", 0, loadTempSwitch);
                    }
                    // Humidity uses type "0x04" and its own mask from OnGetHumiditySwitch.
                    // Example: C2 ticked alone gives mask 0x200.
                    if (humidity)
                    {
                        OnGetHumiditySwitch(true);
                        // Humidity rules always send unit 0.
                        LeshowSecondCommand.NetCommSecondGeneration.add_manage_sensor(activeSensors, 0, 0, 1f, 1f, loadHumidityConditionsCmb.SelectedIndex == 0 ? "0x00" : "0x01",
                            (int)loadHumidityThreshNumeric.Value, addr, "0x04", 0, loadHumiditySwitch);
                    }
                }
                else
                {
                    // On this branch each enabled group adds its own rule. With all three groups
                    // enabled and smoke ticked, the handle receives three rules: temperature,
                    // humidity and smoke.
                    isVMFSensorType = false;
                    // Only group boxes enabled by Config produce rules. A disabled group is
                    // skipped even if its boxes are ticked.
                    if (cardTemperatureGroupBox.Enabled)
                    {
                        // cardTempSwitch is rebuilt here even when no J box is ticked, and the
                        // rule then goes out with mask 0.
                        OnGetTempSwitch(false);
                        string addr = "";
                        string type = "";
                        // SensorType is set to the "#1(OUT1)" name, so the chain below resolves
                        // addr to "0x8000".
                        var SensorType = GobalData.allcatalog.GetString(GobalData.LoadPCPrefix) + "-VMF#1(OUT1)";
                        // SelectedItem is null when the list is empty, which throws here and is
                        // handled by the catch below.
                        var cardType = cardTemperatureTypeComboBox.SelectedItem.ToString();
                        // These rebuild the localized names that OnInitial put in the type list. A
                        // selection left over from OnInitial therefore still maps to a code when
                        // the query supplied no "#n" labels.
                        var tsuitem =GobalData.allcatalog.GetString("Humiture");
                        var tempSuitem = GobalData.allcatalog.GetString("Temperature");
                        var tSuitem = GobalData.allcatalog.GetString(tempSuitem);
                        var fHSuitem = GobalData.allcatalog.GetString("II-"+tsuitem);
                        var hSuitem = GobalData.allcatalog.GetString(tsuitem);
                        if (SensorType .Equals( GobalData.allcatalog.GetString(GobalData.LoadPCPrefix) + "-VMF#1(OUT1)"))
                        {
                            addr = "0x8000";
                        }
                        else if (SensorType.Equals(GobalData.allcatalog.GetString(GobalData.LoadPCPrefix) + "-VMF#2(OUT1)"))
                        {
                            addr = "0x8001";
                        }
                        else if (SensorType.Equals( GobalData.allcatalog.GetString(GobalData.LoadPCPrefix) + "-VMF#1(OUT2)"))
                        {
                            addr = "0x8100";
                        }
                        else if (SensorType.Equals( GobalData.allcatalog.GetString(GobalData.LoadPCPrefix) + "-VMF#2(OUT2)"))
                        {
                            addr = "0x8101";
                        }
                        // The type code matches either the "#n" label set from the query or the
                        // localized name set in OnInitial.
                        if (cardType.Equals("#1") || cardType.Equals(fHSuitem)) type = "0x02";
                        else if (cardType.Equals("#2") || cardType.Equals(tSuitem)) type = "0x03";
                        // Example: "#2" selected, "Greater than", 60, °F checked, and J1 and J3
                        // ticked give unit 1, "0x01", 60, "0x8000", "0x03" and mask 0x05. A
                        // selection that matches neither case leaves type as an empty string.
                        LeshowSecondCommand.NetCommSecondGeneration.add_manage_sensor(activeSensors, cardCRadioButton.Checked ? 0 : 1, 0, 1f, 1f,
                            cardTemperatureConditionsCmb.SelectedIndex == 0 ? "0x00" : "0x01", (int)cardTemperatureThreshNumeric.Value, addr, type, 0, cardTempSwitch);
                    }
                    if (cardHumidityGroupBox.Enabled)
                    {
                        // cardHumiditySwitch is zeroed and rebuilt from the J boxes in the
                        // humidity relay group.
                        OnGetHumiditySwitch(false);
                        string addr = "";
                        string type = "0x02";
                        var SensorType = GobalData.allcatalog.GetString(GobalData.LoadPCPrefix) + "-VMF#1(OUT1)";
                        // As in the temperature branch, an empty list leaves SelectedItem null,
                        // and this call throws into the catch.
                        var cardType = cardHumidityTypeComboBox.SelectedItem.ToString();

                        var tsuitem = GobalData.allcatalog.GetString("Humiture");
                        var tempSuitem = GobalData.allcatalog.GetString("Temperature");
                        var tSuitem = GobalData.allcatalog.GetString(tempSuitem);
                        var fHSuitem = GobalData.allcatalog.GetString("II-" + tsuitem);
                        var hSuitem = GobalData.allcatalog.GetString(tsuitem);
                        if (SensorType.Equals( GobalData.allcatalog.GetString(GobalData.LoadPCPrefix) + "-VMF#1(OUT1)"))
                        {
                            addr = "0x8000";
                        }
                        else if (SensorType.Equals(GobalData.allcatalog.GetString(GobalData.LoadPCPrefix) + "-VMF#2(OUT1)"))
                        {
                            addr = "0x8001";
                        }
                        else if (SensorType.Equals( GobalData.allcatalog.GetString(GobalData.LoadPCPrefix) + "-VMF#1(OUT2)"))
                        {
                            addr = "0x8100";
                        }
                        else if (SensorType.Equals( GobalData.allcatalog.GetString(GobalData.LoadPCPrefix) + "-VMF#2(OUT2)"))
                        {
                            addr = "0x8101";
                        }

                        // The code starts as "0x02" and changes only if the selected text matches
                        // one of the two cases.
                        if (cardType.Equals("#1") || cardType.Equals(fHSuitem)) type = "0x04";
                        else if (cardType.Equals("#2") || cardType.Equals(hSuitem)) type = "0x05";
                        // Example: "#2" selected gives type "0x05", while "#1" or the selected II-
                        // name gives "0x04".
                        LeshowSecondCommand.NetCommSecondGeneration.add_manage_sensor(activeSensors, 0, 0, 1f, 1.0f, cardHumidityConditionsCmb.SelectedIndex == 0 ? "0x00" : "0x01",
                            (int)cardHumidityThreshNumeric.Value, addr, type, 0, cardHumiditySwitch);
                    }
                    // Config enables this group whenever at least one record was reported, so on
                    // that path the relay record is filled.
                    if (cardSwitchGroupBox.Enabled)
                    {
                        string addr = "";
                        // The fixed "BX-VMF#1(OUT1)" text does not depend on the prefix, so addr
                        // resolves to "0x8000" here as well.
                        var SensorType = "BX-VMF#1(OUT1)";
                        if (SensorType.Equals( "BX-VMF#1(OUT1)"))
                        {
                            addr = "0x8000";
                        }
                        else if (SensorType.Equals("BX-VMF#2(OUT1)"))
                        {
                            addr = "0x8001";
                        }
                        else if (SensorType.Equals("BX-VMF#1(OUT2)"))
                        {
                            addr = "0x8100";
                        }
                        else if (SensorType.Equals("BX-VMF#2(OUT2)"))
                        {
                            addr = "0x8101";
                        }
                        // The switch mask is computed here and placed in the Relay record. The
                        // smoke rule below also reuses it.
                        isAspectSort = true;
                        // Fills cardOnOffSwitch, which goes into both the relay record and the
                        // smoke rule.
                        OnGetOnOffSwitch(false);
                        Relay.RelayAddr = addr;
                        Relay.RelayType = 0;
                        Relay.RelaySwitch = cardOnOffSwitch;
                        if (cardAlarmTurnOnOffCheckBox.Checked)
                        {//smoke
                            string type = "0x06";
                            // The smoke rule's address is set to "0x8000" again after the relay
                            // record has already copied addr.
                            addr = "0x8000";
                            // The smoke rule uses a fixed "0x01" condition with a limit of 2 and
                            // the same switch mask as the switch relays.
                            LeshowSecondCommand.NetCommSecondGeneration.add_manage_sensor(activeSensors, 0, 0, 1f, 1.0f, "0x01",
                         2, addr, type, 0, cardOnOffSwitch);
                        }
                    }
                }
                // The index order here is the contract with OnDoWorkAnimate: 2 is the sensor
                // handle, 3 the relay, 4 isAspectSort and 5 isVMFSensorType. Both places must
                // change together.
                object[] objs = new object[] { screensendinfo.ThreadType, screensendinfo, activeSensors, Relay, isAspectSort, isVMFSensorType };
                // RunWorkerAsync returns at once. DoWork receives objs as e.Argument and reads it
                // by index.
                bgWorker.RunWorkerAsync(objs);
                // The form is disabled only after a successful start. The completion handler
                // re-enables it through OnResetButtonEnable(true).
                OnResetButtonEnable(false);
            }
            catch (Exception ex)
            {
                // Buttons are re-enabled on failure, because the completion handler never runs
                // when the worker was not started.
                OnResetButtonEnable(true);
                // Only the message is logged. The user sees no dialog for this failure.
                logger.ErrorFormat("OnSettingClick >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Starts a sensor query on the worker. The results are applied in OnRunwWorkerCompleted.
        /// </summary>
        private void OnRefreshClick(object sender, EventArgs e)
        {
            // As with the settings click, a failure before RunWorkerAsync re-enables the buttons
            // in the catch.
            try
            {
                screensendinfo = new BrireLix.ScreenSendInfo();
                // QuerySensorConfig makes the worker call OnQuerySensor and makes the completion
                // handler decode the result and run Config again.
                screensendinfo.ThreadType = LedCommThreadType.QuerySensorConfig;
                screensendinfo.ScreenInfo = sn;
                // A click while the worker is busy is ignored.
                if (bgWorker.IsBusy) return;
                // No argument is passed, because the query branch reads nothing from e.Argument.
                bgWorker.RunWorkerAsync();
                OnResetButtonEnable(false);
            }
            catch (Exception ex)
            {
                OnResetButtonEnable(true);
                logger.ErrorFormat("OnRefreshClick >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread. The branch comes from the screensendinfo field, so the
        /// click handler must assign that field before calling RunWorkerAsync.
        /// </summary>
        private void OnDoWorkAnimate(object sender, DoWorkEventArgs e)
        {
            try
            {
                // The worker thread gets the same UI culture as the form, so catalog lookups made
                // during the send return the same language.
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                var worker = sender as BackgroundWorker;
                // The branch depends on the ThreadType that the click handler stored in
                // screensendinfo before starting the worker.
                if (screensendinfo.ThreadType == LedCommThreadType.SensorConfig)
                {
                    // The value at index 2 is unboxed as IntPtr, so it must hold the IntPtr-typed
                    // handle from create_manage_sensor.
                    var sensorsPtr = (IntPtr)((object[])e.Argument)[2];
                    // The casts match the types that OnSettingClick stores. A mismatch throws
                    // InvalidCastException, which the catch logs.
                    var isAspectSort = (bool)((object[])e.Argument)[4];
                    var isVMFSensorType = (bool)((object[])e.Argument)[5];
                    var Relay = (ScreenOnOffRelay)((object[])e.Argument)[3];
                    // While this runs, IsBusy is true, so notices from setupUtils are forwarded
                    // through ReportProgress.
                    setupUtils.OnSensorManage(screensendinfo, sensorsPtr, isAspectSort, Relay, isVMFSensorType);
                }
                else if (screensendinfo.ThreadType == LedCommThreadType.QuerySensorConfig)
                {
                    // OnQuerySensor fills this buffer, sets cnt to the number of records in it and
                    // adds bus names to tempBusList.
                    var sensor = new byte[1024];
                    var cnt = 0;
                    IList<string> tempBusList = new List<string>();
                    setupUtils.OnQuerySensor(screensendinfo, ref sensor, ref cnt, ref tempBusList);
                    // These fields are written on the worker thread and read only in the
                    // completion handler, after the work has finished.
                    sensors = sensor;
                    // count and sensors are read together by the completion handler, which uses
                    // count to walk the buffer.
                    count = cnt;
                    sensorBusList = tempBusList;
                }
            }
            catch (Exception ex)
            {
                // The catch prevents worker exceptions from reaching RunWorkerCompleted as
                // e.Error, so the failure is only logged here.
                OnResetButtonEnable(true);
                logger.ErrorFormat("OnDoWorkAnimate >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Shows progress text in the status bar from the UI thread.
        /// </summary>
        private void OnUpdatePropress(object sender, ProgressChangedEventArgs e)
        {
            // In a Windows Forms context this event already runs on the thread that started the
            // worker. The label update is still queued with BeginInvoke.
            try
            {
                // The delegate captures e, so the queued update reads the same UserState when it
                // runs later.
                MethodInvoker makelabel = () =>
                {
                    // UserState is typed as object, but Equals dispatches to string equality, so
                    // the check compares text against the catalog string for the current language.
                    if (e.UserState != null)
                    {
                        // Only this exact localized message turns the status red. Any other
                        // message resets it to black.
                        if (e.UserState.Equals(GobalData.allcatalog.GetString("There are multiple controllers in the LAN, please ensure that there is only one controller in the LAN!")))
                        {
                            toolStripStatusLabel_Status.ForeColor = Color.Red;
                        }
                        else
                        {
                            toolStripStatusLabel_Status.ForeColor = Color.Black;
                        }
                    }
                    // A null UserState keeps the previous text.
                    toolStripStatusLabel_Status.Text = e.UserState != null ? e.UserState.ToString() : toolStripStatusLabel_Status.Text;
                };
                if (makelabel.Target is RelayManageForm)
                {
                    var form = (RelayManageForm)makelabel.Target;
                    // Updates stop once the dialog result is Cancel, which the Close button sets.
                    if (form.DialogResult == DialogResult.Cancel) return;
                    // BeginInvoke queues the delegate on the form's thread and returns without
                    // waiting for it.
                    BeginInvoke(makelabel);
                }
                else
                {
                    BeginInvoke(makelabel);
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged. The status label keeps its previous text.
                logger.ErrorFormat("OnUpdatePropress >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// For a query, this unpacks the raw records into ControllerSensors and reconfigures the
        /// form. In every case it re-enables the buttons.
        /// </summary>
        private void OnRunwWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs after DoWork returns, for both sends and queries.
            try
            {
                MethodInvoker makelabel = () =>
                {
                    // Only a query result is decoded. A send goes straight to re-enabling the
                    // buttons.
                    if (screensendinfo.ThreadType == LedCommThreadType.QuerySensorConfig)
                    {
                        // The list is replaced rather than appended to, so stale sensors from an
                        // earlier query disappear.
                        ControllerSensors = new List<ControllerSensor>();
                        for (var i = 0; i < count; i++)
                        {
                            // One unmanaged block the size of the struct is allocated for each
                            // record and freed within the same iteration.
                            var ptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(ControllerSensor)));
                            // Record i starts at SizeOf(ControllerSensor) * i in the flat buffer.
                            // With a 200-byte record, i = 2 starts at byte 400. count times the
                            // record size must fit in the 1024-byte buffer filled by the query.
                            Marshal.Copy(sensors, Marshal.SizeOf(typeof(ControllerSensor)) * i, ptr, Marshal.SizeOf(typeof(ControllerSensor)));
                            // PtrToStructure builds a managed ControllerSensor from the bytes just
                            // copied into the block.
                            var ser = (ControllerSensor)Marshal.PtrToStructure(ptr, typeof(ControllerSensor));
                            // PtrToStructure has already copied the data into a managed struct, so
                            // the unmanaged block can be freed before the struct is stored.
                            Marshal.FreeHGlobal(ptr);
                            ControllerSensors.Add(ser);
                        }
                        // Config runs again so the type lists and enabled group boxes are rebuilt
                        // from the freshly queried sensors.
                        Config(this.sn, setVMFOrPlateLoad);
                    }
                    // Runs for both kinds of operation and undoes the disable done when the worker
                    // started.
                    OnResetButtonEnable(true);
                };
                if (makelabel.Target is RelayManageForm)
                {
                    var form = (RelayManageForm)makelabel.Target;
                    if (form.DialogResult == DialogResult.Cancel) return;
                    BeginInvoke(makelabel);
                }
                else
                {
                    BeginInvoke(makelabel);
                    return;
                }
                BeginInvoke(makelabel);
            }
            catch (Exception ex)
            {
                // Re-enables the buttons so the dialog stays usable if queuing the update fails.
                OnResetButtonEnable(true);
                logger.ErrorFormat("OnRunwWorkerCompleted >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Receives notices from GroupSetupUtils. While the worker runs, the text goes through
        /// ReportProgress so the label is updated on the UI thread. Otherwise the label is set
        /// directly.
        /// </summary>
        private void OnCommShowNoticeMessage(string csguid, string ip, string message, int processVal, object returnInfo)
        {
            // setupUtils calls this from whatever thread is doing the work.
            try
            {
                // IsBusy stays true from RunWorkerAsync until the completion event is raised, so
                // every notice during a send or query takes the ReportProgress path.
                if (bgWorker.IsBusy)
                {
                    // processVal becomes ProgressPercentage and message becomes UserState, which
                    // OnUpdatePropress shows.
                    bgWorker.ReportProgress(processVal, message);
                }
                else
                {
                    // This path is taken when no worker is active.
                    toolStripStatusLabel_Status.Text = message;
                }
            }
            catch (Exception ex)
            {
                // Logged after the buttons are re-enabled.
                OnResetButtonEnable(true);
                logger.ErrorFormat("OnCommShowNoticeMessage >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Resets the condition and type lists to their default items and selections. It must run
        /// before any SelectedIndex on these combos is set, because setting an index on an empty
        /// list throws.
        /// </summary>
        private void OnInitial()
        {
            // Called at the start of each Config. If something throws, the exception is logged and
            // the lists keep whatever items were added before it.
            try
            {
                // Clearing first means each call rebuilds exactly two condition items per list
                // instead of adding more.
                loadTemperatureConditionsCmb.Items.Clear();
                cardTemperatureConditionsCmb.Items.Clear();
                cardHumidityConditionsCmb.Items.Clear();
                loadHumidityConditionsCmb.Items.Clear();
                // Item 0 must stay "Less than" and item 1 "Greater than", because OnSettingClick
                // turns the index into "0x00" or "0x01".
                loadTemperatureConditionsCmb.Items.Add(GobalData.allcatalog.GetString("Less than"));
                loadTemperatureConditionsCmb.Items.Add(GobalData.allcatalog.GetString("Greater than"));
                cardTemperatureConditionsCmb.Items.Add(GobalData.allcatalog.GetString("Less than"));
                cardTemperatureConditionsCmb.Items.Add(GobalData.allcatalog.GetString("Greater than"));
                cardHumidityConditionsCmb.Items.Add(GobalData.allcatalog.GetString("Less than"));
                cardHumidityConditionsCmb.Items.Add(GobalData.allcatalog.GetString("Greater than"));
                loadHumidityConditionsCmb.Items.Add(GobalData.allcatalog.GetString("Less than"));
                loadHumidityConditionsCmb.Items.Add(GobalData.allcatalog.GetString("Greater than"));
                loadTemperatureTypeComboBox.Items.Clear();
                loadHumidityTypeComboBox.Items.Clear();
                cardHumidityTypeComboBox.Items.Clear();
                cardTemperatureTypeComboBox.Items.Clear();
                var tsuitem = GobalData.allcatalog.GetString("Humiture");
                var tempSuitem = GobalData.allcatalog.GetString("Temperature");
                // In the temperature list, index 0 is the "Temperature" name and index 1 the II-
                // name. OnSettingClick sends index 0 as type "0x03" and index 1 as "0x02".
                cardTemperatureTypeComboBox.Items.Add(GobalData.allcatalog.GetString(tempSuitem));
                cardTemperatureTypeComboBox.Items.Add(GobalData.allcatalog.GetString("II-" + tsuitem));
                loadTemperatureTypeComboBox.Items.Add(GobalData.allcatalog.GetString(tempSuitem));
                loadTemperatureTypeComboBox.Items.Add(GobalData.allcatalog.GetString("II-" + tsuitem));
                // The humidity lists get one item each, so index 0 is their only valid choice.
                cardHumidityTypeComboBox.Items.Add(GobalData.allcatalog.GetString("II-" + tsuitem));
                loadHumidityTypeComboBox.Items.Add(GobalData.allcatalog.GetString("II-" + tsuitem));
                // Defaults to "Greater than". Config later sets the onboard condition lists back
                // to index 0, while the card condition lists keep index 1.
                loadTemperatureConditionsCmb.SelectedIndex = 1;
                loadHumidityConditionsCmb.SelectedIndex = 1;
                loadHumidityTypeComboBox.SelectedIndex = 0;
                // Selecting index 1 here fires OnLoadTempSelect, which enables the onboard
                // humidity group.
                loadTemperatureTypeComboBox.SelectedIndex = 1;
                cardTemperatureConditionsCmb.SelectedIndex = 1;
                cardHumidityConditionsCmb.SelectedIndex = 1;
                // Selects the II- name, which OnSettingClick sends as type "0x02" when the query
                // has not replaced it with "#n" labels.
                cardTemperatureTypeComboBox.SelectedIndex = 1;
                cardHumidityTypeComboBox.SelectedIndex = 0;
                // On the first call both °C radios start unchecked, so these lines raise
                // CheckedChanged. The first sets the card threshold to 60, and the second sets
                // both thresholds to 60.
                cardCRadioButton.Checked = true;
                loadCRadioButton.Checked = true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnInitial >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Can be called from any thread and marshals to the UI thread when needed. Disabling the
        /// form as a whole blocks all input while a send is running.
        /// </summary>
        private void OnResetButtonEnable(bool enable)
        {
            // Called on the UI thread by the click handlers and on the worker thread by
            // OnDoWorkAnimate's catch.
            if (InvokeRequired)
            {
                // Invoke waits until the UI thread has run the call before returning.
                Invoke(new Action<bool>(OnResetButtonEnable), enable);
            }
            else
            {
                Enabled = enable;
                // closeBtn is disabled as well, so the dialog cannot be dismissed with it while an
                // operation runs.
                settingBtn.Enabled = enable;
                closeBtn.Enabled = enable;
            }
        }

        /// <summary>
        /// Each onboard relay can serve only one function. Ticking C1 for temperature, humidity or
        /// switch disables the other two C1 boxes, and clearing all three enables them again.
        /// </summary>
        private void OnLoadJ1CheckedChanged(object sender, EventArgs e)
        {
            // Wired to all three C1 boxes. The checks run in the order temperature, humidity,
            // switch, so the first ticked box in that order is the one whose siblings stay
            // disabled.
            try
            {
                // Example: ticking C1 under Temperature disables C1 under Humidity and Switch.
                // Clearing it again falls through to the last branch and enables all three.
                if (c1LoadTempCheckBox.Checked)
                {
                    c1LoadHumidityCheckBox.Enabled = false;
                    c1LoadSwitchCheckBox.Enabled = false;
                }
                else if (c1LoadHumidityCheckBox.Checked)
                {
                    c1LoadTempCheckBox.Enabled = false;
                    c1LoadSwitchCheckBox.Enabled = false;
                }
                else if (c1LoadSwitchCheckBox.Checked)
                {
                    c1LoadTempCheckBox.Enabled = false;
                    c1LoadHumidityCheckBox.Enabled = false;
                }
                else
                {
                    c1LoadTempCheckBox.Enabled = true;
                    c1LoadHumidityCheckBox.Enabled = true;
                    c1LoadSwitchCheckBox.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnLoadTempJ1CheckedChanged >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Same one-function rule for card relay J1 across the temperature, humidity and switch
        /// groups. The J2 to J8 handlers below repeat it per relay.
        /// </summary>
        private void OnCardJ1CheckedChanged(object sender, EventArgs e)
        {
            // Wired to J1 in the temperature, humidity and switch groups. The check order is the
            // same as for C1.
            try
            {
                if (j1CardTempCheckBox.Checked)
                {
                    j1CardHumidityCheckBox.Enabled = false;
                    j1CardSwitchCheckBox.Enabled = false;
                }
                else if (j1CardHumidityCheckBox.Checked)
                {
                    j1CardTempCheckBox.Enabled = false;
                    j1CardSwitchCheckBox.Enabled = false;
                }
                else if (j1CardSwitchCheckBox.Checked)
                {
                    j1CardTempCheckBox.Enabled = false;
                    j1CardHumidityCheckBox.Enabled = false;
                }
                else
                {
                    j1CardTempCheckBox.Enabled = true;
                    j1CardHumidityCheckBox.Enabled = true;
                    j1CardTempCheckBox.Enabled = true;
                    j1CardSwitchCheckBox.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnCardJ1CheckedChanged >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Same one-function rule for onboard relay C2.
        /// </summary>
        private void OnLoadJ2CheckedChanged(object sender, EventArgs e)
        {
            // Wired to the three C2 boxes. C2 is handled separately from C1, so C1 for temperature
            // and C2 for humidity can be used together.
            try
            {
                if (c2LoadTempCheckBox.Checked)
                {
                    c2LoadHumidityCheckBox.Enabled = false;
                    c2LoadSwitchCheckBox.Enabled = false;
                }
                else if (c2LoadHumidityCheckBox.Checked)
                {
                    c2LoadTempCheckBox.Enabled = false;
                    c2LoadSwitchCheckBox.Enabled = false;
                }
                else if (c2LoadSwitchCheckBox.Checked)
                {
                    c2LoadTempCheckBox.Enabled = false;
                    c2LoadHumidityCheckBox.Enabled = false;
                }
                else
                {
                    c2LoadTempCheckBox.Enabled = true;
                    c2LoadHumidityCheckBox.Enabled = true;
                    c2LoadSwitchCheckBox.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnLoadJ2CheckedChanged >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Example: ticking J2 under Switch disables J2 in the temperature and humidity groups.
        /// </summary>
        private void OnCardJ2CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (j2CardTempCheckBox.Checked)
                {
                    j2CardHumidityCheckBox.Enabled = false;
                    j2CardSwitchCheckBox.Enabled = false;
                }
                else if (j2CardHumidityCheckBox.Checked)
                {
                    j2CardTempCheckBox.Enabled = false;
                    j2CardSwitchCheckBox.Enabled = false;
                }
                else if (j2CardSwitchCheckBox.Checked)
                {
                    j2CardTempCheckBox.Enabled = false;
                    j2CardHumidityCheckBox.Enabled = false;
                }
                else
                {
                    j2CardTempCheckBox.Enabled = true;
                    j2CardHumidityCheckBox.Enabled = true;
                    j2CardTempCheckBox.Enabled = true;
                    j2CardSwitchCheckBox.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnCardJ2CheckedChanged >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Ticking J3 under Humidity disables J3 under Temperature and Switch.
        /// </summary>
        private void OnCardJ3CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (j3CardTempCheckBox.Checked)
                {
                    j3CardHumidityCheckBox.Enabled = false;
                    j3CardSwitchCheckBox.Enabled = false;
                }
                else if (j3CardHumidityCheckBox.Checked)
                {
                    j3CardTempCheckBox.Enabled = false;
                    j3CardSwitchCheckBox.Enabled = false;
                }
                else if (j3CardSwitchCheckBox.Checked)
                {
                    j3CardTempCheckBox.Enabled = false;
                    j3CardHumidityCheckBox.Enabled = false;
                }
                else
                {
                    j3CardTempCheckBox.Enabled = true;
                    j3CardHumidityCheckBox.Enabled = true;
                    j3CardTempCheckBox.Enabled = true;
                    j3CardSwitchCheckBox.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnCardJ3CheckedChanged >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// J4 follows the same order of checks, starting with the temperature box.
        /// </summary>
        private void OnCardJ4CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (j4CardTempCheckBox.Checked)
                {
                    j4CardHumidityCheckBox.Enabled = false;
                    j4CardSwitchCheckBox.Enabled = false;
                }
                else if (j4CardHumidityCheckBox.Checked)
                {
                    j4CardTempCheckBox.Enabled = false;
                    j4CardSwitchCheckBox.Enabled = false;
                }
                else if (j4CardSwitchCheckBox.Checked)
                {
                    j4CardTempCheckBox.Enabled = false;
                    j4CardHumidityCheckBox.Enabled = false;
                }
                else
                {
                    j4CardTempCheckBox.Enabled = true;
                    j4CardHumidityCheckBox.Enabled = true;
                    j4CardTempCheckBox.Enabled = true;
                    j4CardSwitchCheckBox.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnCardJ4CheckedChanged >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Reads and changes only the three J5 boxes.
        /// </summary>
        private void OnCardJ5CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (j5CardTempCheckBox.Checked)
                {
                    j5CardHumidityCheckBox.Enabled = false;
                    j5CardSwitchCheckBox.Enabled = false;
                }
                else if (j5CardHumidityCheckBox.Checked)
                {
                    j5CardTempCheckBox.Enabled = false;
                    j5CardSwitchCheckBox.Enabled = false;
                }
                else if (j5CardSwitchCheckBox.Checked)
                {
                    j5CardTempCheckBox.Enabled = false;
                    j5CardHumidityCheckBox.Enabled = false;
                }
                else
                {
                    j5CardTempCheckBox.Enabled = true;
                    j5CardHumidityCheckBox.Enabled = true;
                    j5CardTempCheckBox.Enabled = true;
                    j5CardSwitchCheckBox.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnCardJ5CheckedChanged >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Reads and changes only the three J6 boxes.
        /// </summary>
        private void OnCardJ6CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (j6CardTempCheckBox.Checked)
                {
                    j6CardHumidityCheckBox.Enabled = false;
                    j6CardSwitchCheckBox.Enabled = false;
                }
                else if (j6CardHumidityCheckBox.Checked)
                {
                    j6CardTempCheckBox.Enabled = false;
                    j6CardSwitchCheckBox.Enabled = false;
                }
                else if (j6CardSwitchCheckBox.Checked)
                {
                    j6CardTempCheckBox.Enabled = false;
                    j6CardHumidityCheckBox.Enabled = false;
                }
                else
                {
                    j6CardTempCheckBox.Enabled = true;
                    j6CardHumidityCheckBox.Enabled = true;
                    j6CardTempCheckBox.Enabled = true;
                    j6CardSwitchCheckBox.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnCardJ6CheckedChanged >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Reads and changes only the three J7 boxes.
        /// </summary>
        private void OnCardJ7CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (j7CardTempCheckBox.Checked)
                {
                    j7CardHumidityCheckBox.Enabled = false;
                    j7CardSwitchCheckBox.Enabled = false;
                }
                else if (j7CardHumidityCheckBox.Checked)
                {
                    j7CardTempCheckBox.Enabled = false;
                    j7CardSwitchCheckBox.Enabled = false;
                }
                else if (j7CardSwitchCheckBox.Checked)
                {
                    j7CardTempCheckBox.Enabled = false;
                    j7CardHumidityCheckBox.Enabled = false;
                }
                else
                {
                    j7CardTempCheckBox.Enabled = true;
                    j7CardHumidityCheckBox.Enabled = true;
                    j7CardTempCheckBox.Enabled = true;
                    j7CardSwitchCheckBox.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnCardJ7CheckedChanged >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// J8 is bit 7 (0x80) in the card masks, and this handler keeps it to one function.
        /// </summary>
        private void OnCardJ8CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (j8CardTempCheckBox.Checked)
                {
                    j8CardHumidityCheckBox.Enabled = false;
                    j8CardSwitchCheckBox.Enabled = false;
                }
                else if (j8CardHumidityCheckBox.Checked)
                {
                    j8CardTempCheckBox.Enabled = false;
                    j8CardSwitchCheckBox.Enabled = false;
                }
                else if (j8CardSwitchCheckBox.Checked)
                {
                    j8CardTempCheckBox.Enabled = false;
                    j8CardHumidityCheckBox.Enabled = false;
                }
                else
                {
                    j8CardTempCheckBox.Enabled = true;
                    j8CardHumidityCheckBox.Enabled = true;
                    j8CardTempCheckBox.Enabled = true;
                    j8CardSwitchCheckBox.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnCardJ8CheckedChanged >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Changing the unit resets the threshold to the same default: 60 °C, or 140 °F because 60
        /// × 9/5 + 32 = 140. Any value the user entered is lost.
        /// </summary>
        private void OnCFUnitChange(object sender, EventArgs e)
        {
            // Each call rewrites both thresholds from whichever radios are checked at that moment,
            // so a change of the card unit also resets the onboard value. Example: with 35 entered
            // in the onboard group and its °C checked, switching the card radio to °F sets the
            // card value to 140 and the onboard value back to 60.
            try
            {
                // When neither radio of a pair is checked, that threshold is left unchanged.
                if (cardCRadioButton.Checked)
                {
                    // 60 and 140 both lie within the designer range of -100 to 10000, so these
                    // assignments do not throw.
                    cardTemperatureThreshNumeric.Value = 60;
                }
                else if (cardFRadioButton.Checked)
                {
                    cardTemperatureThreshNumeric.Value = 140;
                }

                if (loadCRadioButton.Checked)
                {
                    loadTemperatureThreshNumeric.Value = 60;
                }
                else if (loadFRadioButton.Checked)
                {
                    loadTemperatureThreshNumeric.Value = 140;
                }
            }
            catch(Exception ex)
            {
                logger.ErrorFormat("OnCFUnitChange >> ERROR>{0:s}", ex.Message);

            }
        }

        /// <summary>
        /// Opens the wiring diagram modally for the current tab type. The diagram image is disposed
        /// after the dialog closes.
        /// </summary>
        private void OnOpenDiagram(object sender, EventArgs e)
        {
            try
            {
                // A new diagram form is created on each click.
                var relayDiagramForm = new RelayDiagramForm();
                relayDiagramForm.Icon = GobalData.MainForm.Icon;
                // Receives the same 0-or-other selector that decided which tab this dialog kept.
                relayDiagramForm.Config(setVMFOrPlateLoad);
                // ShowDialog blocks until the diagram is closed.
                relayDiagramForm.ShowDialog();
                // The image is disposed here by the caller once the dialog has closed.
                relayDiagramForm.diagramImg.Dispose();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnOpenDiagram >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// The onboard humidity group is enabled only when a type after the first entry is
        /// selected.
        /// </summary>
        private void OnLoadTempSelect(object sender, EventArgs e)
        {
            // Example: OnInitial selects index 1, which enables the humidity group. Choosing index
            // 0 disables it, and so does -1 from an empty list. A later change of selection
            // overrides whatever Config set for that group.
            try
            {
                if (loadTemperatureTypeComboBox.SelectedIndex > 0) loadHumidityGroupBox.Enabled = true;
                else loadHumidityGroupBox.Enabled = false;
            }
            catch(Exception ex)
            {
                logger.ErrorFormat("OnLoadTempSelect >> ERROR>{0:s}", ex.Message);
            }
        }
        
        /// <summary>
        /// Builds the temperature relay mask for either the onboard C1/C2 boxes or the card J1 to
        /// J8 boxes. The target field is zeroed first, so an empty selection yields 0.
        /// </summary>
        private void OnGetTempSwitch(bool isLoad)
        {
            // When isLoad is true, C1 and C2 are read into loadTempSwitch. When it is false, J1 to
            // J8 are read into cardTempSwitch.
            if (isLoad)
            {
                loadTempSwitch = 0;
                for (int i = 0; i < 2; i++)
                {
                    // The names built here are c1LoadTempCheckBox and c2LoadTempCheckBox.
                    var cName = "c" + (i+1) + "LoadTempCheckBox";
                    // Boxes are found by their designer Name, so renaming a checkbox silently
                    // drops its bit from the mask.
                    foreach (Control ctl in loadTempReplayGroup.Controls)
                    {
                        if (ctl.Name.Equals(cName))
                        {
                            var checkBox = (CheckBox)ctl;
                            // C1 sets bit 8 and C2 sets bit 9, so onboard masks sit above the card
                            // relays' low byte. C1 alone gives 0x100, and C1 plus C2 gives 0x300.
                            if (checkBox.Checked) loadTempSwitch |= (1 << (i + 8));
                            break;
                        }
                    }
                }
            }
            else
            {
                cardTempSwitch = 0;
                // Eight names, j1CardTempCheckBox to j8CardTempCheckBox, are looked up in
                // cardTempReplayGroup.
                for (int i = 0; i < 8; i++)
                {
                    var cName = "j" + (i+1) + "CardTempCheckBox";
                    foreach (Control ctl in cardTempReplayGroup.Controls)
                    {
                        if (ctl.Name.Equals(cName))
                        {
                            var checkBox = (CheckBox)ctl;
                            // J1 to J8 map to bits 0 to 7, so J1 plus J3 gives 0x05 and all eight
                            // give 0xFF.
                            if (checkBox.Checked) cardTempSwitch |= 1 << i;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the humidity relay mask with the same bit layout as the temperature mask.
        /// </summary>
        private void OnGetHumiditySwitch(bool isLoad)
        {
            // Same shape as OnGetTempSwitch, but it reads the humidity relay groups.
            if (isLoad)
            {
                loadHumiditySwitch = 0;
                for (int i = 0; i < 2; i++)
                {
                    var cName = "c" + (i+1) + "LoadHumidityCheckBox";
                    foreach (Control ctl in loadHumidityReplayGroup.Controls)
                    {
                        if (ctl.Name.Equals(cName))
                        {
                            var checkBox = (CheckBox)ctl;
                            // C1 gives 0x100, C2 gives 0x200, and both together give 0x300.
                            if (checkBox.Checked) loadHumiditySwitch |= (1 << (i + 8));
                            break;
                        }
                    }
                }
            }
            else
            {
                cardHumiditySwitch = 0;
                for (int i = 0; i < 8; i++)
                {
                    var cName = "j" + (i+1) + "CardHumidityCheckBox";
                    foreach (Control ctl in cardHumidityReplayGroup.Controls)
                    {
                        if (ctl.Name.Equals(cName))
                        {
                            var checkBox = (CheckBox)ctl;
                            // Example: J2 and J8 ticked give 0x02 | 0x80 = 0x82.
                            if (checkBox.Checked) cardHumiditySwitch |= 1 << i;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The load branch leaves cardSmokeSwitch as it is. The card branch zeroes it and sets bit
        /// i for each box in cardTempReplayGroup whose Name is "j", then i+1, then
        /// "cardAlarmTurnOnOffCheckBox".
        /// </summary>
        private void OnGetSmokeSwitch(bool isLoad)
        {
            if (isLoad)
            {

            }
            else
            {
                cardSmokeSwitch = 0;
                for (int i = 0; i < 8; i++)
                {
                    var cName = "j" + (i+1) + "cardAlarmTurnOnOffCheckBox";
                    foreach (Control ctl in cardTempReplayGroup.Controls)
                    {
                        if (ctl.Name.Equals(cName))
                        {
                            var checkBox = (CheckBox)ctl;
                            if (checkBox.Checked) cardSmokeSwitch |= 1 << i;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the switch relay mask. The field is zeroed first, so nothing ticked gives 0.
        /// </summary>
        private void OnGetOnOffSwitch(bool isLoad)
        {
            // Uses the same bit layout as the other mask builders: onboard C1 and C2 at bits 8 and
            // 9, and card J1 to J8 at bits 0 to 7.
            if (isLoad)
            {
                loadOnOffSwitch = 0;
                for (int i = 0; i < 2; i++)
                {
                    // The names c1LoadSwitchCheckBox and c2LoadSwitchCheckBox are looked up in
                    // loadSwitchGroupBox.
                    var cName = "c" + (i + 1) + "LoadSwitchCheckBox";
                    foreach (Control ctl in loadSwitchGroupBox.Controls)
                    {
                        if (ctl.Name.Equals(cName))
                        {
                            var checkBox = (CheckBox)ctl;
                            // Same layout as the onboard temperature mask, with C1 at 0x100 and C2
                            // at 0x200.
                            if (checkBox.Checked) loadOnOffSwitch |= (1 << (i + 8));
                            break;
                        }
                    }
                }
            }
            else
            {
                cardOnOffSwitch = 0;
                for (int i = 0; i < 8; i++)
                {
                    // The smoke box shares this group, but its Name does not follow the jN
                    // pattern, so it adds no bit to the mask.
                    var cName = "j" + (i+1) + "CardSwitchCheckBox";
                    foreach (Control ctl in cardSwitchGroupBox.Controls)
                    {
                        if (ctl.Name.Equals(cName))
                        {
                            var checkBox = (CheckBox)ctl;
                            // Same layout as the card temperature mask, with Jn at bit n-1.
                            if (checkBox.Checked) cardOnOffSwitch |= 1 << i;
                            break;
                        }
                    }
                }
            }
        }
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container when managed resources are being disposed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base Form disposal then disposes the child controls.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label14 = new System.Windows.Forms.Label();
            this.closeBtn = new System.Windows.Forms.Button();
            this.settingBtn = new System.Windows.Forms.Button();
            this.searchBtn = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel_Status = new System.Windows.Forms.ToolStripStatusLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.loadTemperatureThreshNumeric = new System.Windows.Forms.NumericUpDown();
            this.loadTemperatureConditionsCmb = new System.Windows.Forms.ComboBox();
            this.labThreshold = new System.Windows.Forms.Label();
            this.labConditions = new System.Windows.Forms.Label();
            this.loadTemperatureGroupBox = new System.Windows.Forms.GroupBox();
            this.loadFRadioButton = new System.Windows.Forms.RadioButton();
            this.loadCRadioButton = new System.Windows.Forms.RadioButton();
            this.loadTempReplayGroup = new System.Windows.Forms.GroupBox();
            this.c2LoadTempCheckBox = new System.Windows.Forms.CheckBox();
            this.c1LoadTempCheckBox = new System.Windows.Forms.CheckBox();
            this.loadTemperatureTypeComboBox = new System.Windows.Forms.ComboBox();
            this.loadHumidityGroupBox = new System.Windows.Forms.GroupBox();
            this.loadHumidityReplayGroup = new System.Windows.Forms.GroupBox();
            this.c2LoadHumidityCheckBox = new System.Windows.Forms.CheckBox();
            this.c1LoadHumidityCheckBox = new System.Windows.Forms.CheckBox();
            this.loadHumidityTypeComboBox = new System.Windows.Forms.ComboBox();
            this.loadHumidityThreshNumeric = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.loadHumidityConditionsCmb = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.plateLoadTabPage = new System.Windows.Forms.TabPage();
            this.loadSwitchGroupBox = new System.Windows.Forms.GroupBox();
            this.c2LoadSwitchCheckBox = new System.Windows.Forms.CheckBox();
            this.c1LoadSwitchCheckBox = new System.Windows.Forms.CheckBox();
            this.vmfTabPage = new System.Windows.Forms.TabPage();
            this.cardSwitchGroupBox = new System.Windows.Forms.GroupBox();
            this.j5CardSwitchCheckBox = new System.Windows.Forms.CheckBox();
            this.cardAlarmTurnOnOffCheckBox = new System.Windows.Forms.CheckBox();
            this.j8CardSwitchCheckBox = new System.Windows.Forms.CheckBox();
            this.j2CardSwitchCheckBox = new System.Windows.Forms.CheckBox();
            this.j4CardSwitchCheckBox = new System.Windows.Forms.CheckBox();
            this.j1CardSwitchCheckBox = new System.Windows.Forms.CheckBox();
            this.j6CardSwitchCheckBox = new System.Windows.Forms.CheckBox();
            this.j7CardSwitchCheckBox = new System.Windows.Forms.CheckBox();
            this.j3CardSwitchCheckBox = new System.Windows.Forms.CheckBox();
            this.cardTemperatureGroupBox = new System.Windows.Forms.GroupBox();
            this.cardFRadioButton = new System.Windows.Forms.RadioButton();
            this.cardCRadioButton = new System.Windows.Forms.RadioButton();
            this.cardTempReplayGroup = new System.Windows.Forms.GroupBox();
            this.j5CardTempCheckBox = new System.Windows.Forms.CheckBox();
            this.j8CardTempCheckBox = new System.Windows.Forms.CheckBox();
            this.j2CardTempCheckBox = new System.Windows.Forms.CheckBox();
            this.j1CardTempCheckBox = new System.Windows.Forms.CheckBox();
            this.j7CardTempCheckBox = new System.Windows.Forms.CheckBox();
            this.j3CardTempCheckBox = new System.Windows.Forms.CheckBox();
            this.j4CardTempCheckBox = new System.Windows.Forms.CheckBox();
            this.j6CardTempCheckBox = new System.Windows.Forms.CheckBox();
            this.cardTemperatureTypeComboBox = new System.Windows.Forms.ComboBox();
            this.cardTemperatureThreshNumeric = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.cardTemperatureConditionsCmb = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.cardHumidityGroupBox = new System.Windows.Forms.GroupBox();
            this.cardHumidityReplayGroup = new System.Windows.Forms.GroupBox();
            this.j5CardHumidityCheckBox = new System.Windows.Forms.CheckBox();
            this.j8CardHumidityCheckBox = new System.Windows.Forms.CheckBox();
            this.j2CardHumidityCheckBox = new System.Windows.Forms.CheckBox();
            this.j1CardHumidityCheckBox = new System.Windows.Forms.CheckBox();
            this.j7CardHumidityCheckBox = new System.Windows.Forms.CheckBox();
            this.j3CardHumidityCheckBox = new System.Windows.Forms.CheckBox();
            this.j4CardHumidityCheckBox = new System.Windows.Forms.CheckBox();
            this.j6CardHumidityCheckBox = new System.Windows.Forms.CheckBox();
            this.cardHumidityTypeComboBox = new System.Windows.Forms.ComboBox();
            this.label20 = new System.Windows.Forms.Label();
            this.cardHumidityThreshNumeric = new System.Windows.Forms.NumericUpDown();
            this.label21 = new System.Windows.Forms.Label();
            this.cardHumidityConditionsCmb = new System.Windows.Forms.ComboBox();
            this.label23 = new System.Windows.Forms.Label();
            this.diagramBtn = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.loadTemperatureThreshNumeric)).BeginInit();
            this.loadTemperatureGroupBox.SuspendLayout();
            this.loadTempReplayGroup.SuspendLayout();
            this.loadHumidityGroupBox.SuspendLayout();
            this.loadHumidityReplayGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.loadHumidityThreshNumeric)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.plateLoadTabPage.SuspendLayout();
            this.loadSwitchGroupBox.SuspendLayout();
            this.vmfTabPage.SuspendLayout();
            this.cardSwitchGroupBox.SuspendLayout();
            this.cardTemperatureGroupBox.SuspendLayout();
            this.cardTempReplayGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cardTemperatureThreshNumeric)).BeginInit();
            this.cardHumidityGroupBox.SuspendLayout();
            this.cardHumidityReplayGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cardHumidityThreshNumeric)).BeginInit();
            this.SuspendLayout();
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(6, 24);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(96, 20);
            this.label14.TabIndex = 20;
            this.label14.Text = "Sensor type";
            // 
            // closeBtn
            // 
            this.closeBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.closeBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeBtn.Location = new System.Drawing.Point(412, 356);
            this.closeBtn.Margin = new System.Windows.Forms.Padding(4, 6, 4, 6);
            this.closeBtn.Name = "closeBtn";
            this.closeBtn.Size = new System.Drawing.Size(120, 36);
            this.closeBtn.TabIndex = 5;
            this.closeBtn.Text = "Close";
            this.closeBtn.UseVisualStyleBackColor = true;
            // 
            // settingBtn
            // 
            this.settingBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.settingBtn.Location = new System.Drawing.Point(284, 356);
            this.settingBtn.Margin = new System.Windows.Forms.Padding(4, 6, 4, 6);
            this.settingBtn.Name = "settingBtn";
            this.settingBtn.Size = new System.Drawing.Size(120, 36);
            this.settingBtn.TabIndex = 4;
            this.settingBtn.Text = "Settings";
            this.settingBtn.UseVisualStyleBackColor = true;
            this.settingBtn.Click += new System.EventHandler(this.OnSettingClick);
            // 
            // searchBtn
            // 
            this.searchBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.searchBtn.Location = new System.Drawing.Point(156, 356);
            this.searchBtn.Margin = new System.Windows.Forms.Padding(4, 6, 4, 6);
            this.searchBtn.Name = "searchBtn";
            this.searchBtn.Size = new System.Drawing.Size(120, 36);
            this.searchBtn.TabIndex = 6;
            this.searchBtn.Text = "Check";
            this.searchBtn.UseVisualStyleBackColor = true;
            this.searchBtn.Visible = false;
            this.searchBtn.Click += new System.EventHandler(this.OnRefreshClick);
            // 
            // statusStrip1
            // 
            this.statusStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel_Status});
            this.statusStrip1.Location = new System.Drawing.Point(0, 400);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new System.Windows.Forms.Padding(1, 0, 24, 0);
            this.statusStrip1.Size = new System.Drawing.Size(545, 22);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 13;
            this.statusStrip1.Text = "statusStrip_SendStatus";
            // 
            // toolStripStatusLabel_Status
            // 
            this.toolStripStatusLabel_Status.AutoSize = false;
            this.toolStripStatusLabel_Status.Name = "toolStripStatusLabel_Status";
            this.toolStripStatusLabel_Status.Overflow = System.Windows.Forms.ToolStripItemOverflow.Always;
            this.toolStripStatusLabel_Status.Size = new System.Drawing.Size(343, 17);
            this.toolStripStatusLabel_Status.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(96, 20);
            this.label1.TabIndex = 22;
            this.label1.Text = "Sensor type";
            // 
            // loadTemperatureThreshNumeric
            // 
            this.loadTemperatureThreshNumeric.Location = new System.Drawing.Point(100, 105);
            this.loadTemperatureThreshNumeric.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.loadTemperatureThreshNumeric.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.loadTemperatureThreshNumeric.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.loadTemperatureThreshNumeric.Name = "loadTemperatureThreshNumeric";
            this.loadTemperatureThreshNumeric.Size = new System.Drawing.Size(45, 27);
            this.loadTemperatureThreshNumeric.TabIndex = 41;
            this.loadTemperatureThreshNumeric.Value = new decimal(new int[] {
            45,
            0,
            0,
            0});
            // 
            // loadTemperatureConditionsCmb
            // 
            this.loadTemperatureConditionsCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.loadTemperatureConditionsCmb.FormattingEnabled = true;
            this.loadTemperatureConditionsCmb.Location = new System.Drawing.Point(6, 104);
            this.loadTemperatureConditionsCmb.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.loadTemperatureConditionsCmb.Name = "loadTemperatureConditionsCmb";
            this.loadTemperatureConditionsCmb.Size = new System.Drawing.Size(88, 28);
            this.loadTemperatureConditionsCmb.TabIndex = 39;
            // 
            // labThreshold
            // 
            this.labThreshold.AutoSize = true;
            this.labThreshold.Location = new System.Drawing.Point(96, 80);
            this.labThreshold.Name = "labThreshold";
            this.labThreshold.Size = new System.Drawing.Size(87, 20);
            this.labThreshold.TabIndex = 40;
            this.labThreshold.Text = "Limit value";
            // 
            // labConditions
            // 
            this.labConditions.AutoSize = true;
            this.labConditions.Location = new System.Drawing.Point(6, 80);
            this.labConditions.Name = "labConditions";
            this.labConditions.Size = new System.Drawing.Size(88, 20);
            this.labConditions.TabIndex = 38;
            this.labConditions.Text = "Conditions";
            // 
            // loadTemperatureGroupBox
            // 
            this.loadTemperatureGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.loadTemperatureGroupBox.Controls.Add(this.loadFRadioButton);
            this.loadTemperatureGroupBox.Controls.Add(this.loadCRadioButton);
            this.loadTemperatureGroupBox.Controls.Add(this.loadTempReplayGroup);
            this.loadTemperatureGroupBox.Controls.Add(this.loadTemperatureTypeComboBox);
            this.loadTemperatureGroupBox.Controls.Add(this.loadTemperatureThreshNumeric);
            this.loadTemperatureGroupBox.Controls.Add(this.labThreshold);
            this.loadTemperatureGroupBox.Controls.Add(this.label14);
            this.loadTemperatureGroupBox.Controls.Add(this.loadTemperatureConditionsCmb);
            this.loadTemperatureGroupBox.Controls.Add(this.labConditions);
            this.loadTemperatureGroupBox.Location = new System.Drawing.Point(7, 7);
            this.loadTemperatureGroupBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.loadTemperatureGroupBox.Name = "loadTemperatureGroupBox";
            this.loadTemperatureGroupBox.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.loadTemperatureGroupBox.Size = new System.Drawing.Size(245, 197);
            this.loadTemperatureGroupBox.TabIndex = 43;
            this.loadTemperatureGroupBox.TabStop = false;
            this.loadTemperatureGroupBox.Text = "Temperature";
            // 
            // loadFRadioButton
            // 
            this.loadFRadioButton.Location = new System.Drawing.Point(202, 107);
            this.loadFRadioButton.Name = "loadFRadioButton";
            this.loadFRadioButton.Size = new System.Drawing.Size(45, 24);
            this.loadFRadioButton.TabIndex = 67;
            this.loadFRadioButton.TabStop = true;
            this.loadFRadioButton.Text = "℉";
            this.loadFRadioButton.UseVisualStyleBackColor = true;
            this.loadFRadioButton.CheckedChanged += new System.EventHandler(this.OnCFUnitChange);
            // 
            // loadCRadioButton
            // 
            this.loadCRadioButton.Location = new System.Drawing.Point(151, 107);
            this.loadCRadioButton.Name = "loadCRadioButton";
            this.loadCRadioButton.Size = new System.Drawing.Size(45, 20);
            this.loadCRadioButton.TabIndex = 66;
            this.loadCRadioButton.TabStop = true;
            this.loadCRadioButton.Text = "℃";
            this.loadCRadioButton.UseVisualStyleBackColor = true;
            this.loadCRadioButton.CheckedChanged += new System.EventHandler(this.OnCFUnitChange);
            // 
            // loadTempReplayGroup
            // 
            this.loadTempReplayGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.loadTempReplayGroup.Controls.Add(this.c2LoadTempCheckBox);
            this.loadTempReplayGroup.Controls.Add(this.c1LoadTempCheckBox);
            this.loadTempReplayGroup.Location = new System.Drawing.Point(6, 139);
            this.loadTempReplayGroup.Name = "loadTempReplayGroup";
            this.loadTempReplayGroup.Size = new System.Drawing.Size(233, 49);
            this.loadTempReplayGroup.TabIndex = 65;
            this.loadTempReplayGroup.TabStop = false;
            this.loadTempReplayGroup.Text = "Electric Relay";
            // 
            // c2LoadTempCheckBox
            // 
            this.c2LoadTempCheckBox.AutoSize = true;
            this.c2LoadTempCheckBox.Location = new System.Drawing.Point(64, 25);
            this.c2LoadTempCheckBox.Name = "c2LoadTempCheckBox";
            this.c2LoadTempCheckBox.Size = new System.Drawing.Size(50, 24);
            this.c2LoadTempCheckBox.TabIndex = 56;
            this.c2LoadTempCheckBox.Text = "C2";
            this.c2LoadTempCheckBox.UseVisualStyleBackColor = true;
            this.c2LoadTempCheckBox.CheckedChanged += new System.EventHandler(this.OnLoadJ2CheckedChanged);
            // 
            // c1LoadTempCheckBox
            // 
            this.c1LoadTempCheckBox.AutoSize = true;
            this.c1LoadTempCheckBox.Location = new System.Drawing.Point(7, 25);
            this.c1LoadTempCheckBox.Name = "c1LoadTempCheckBox";
            this.c1LoadTempCheckBox.Size = new System.Drawing.Size(50, 24);
            this.c1LoadTempCheckBox.TabIndex = 55;
            this.c1LoadTempCheckBox.Text = "C1";
            this.c1LoadTempCheckBox.UseVisualStyleBackColor = true;
            this.c1LoadTempCheckBox.CheckedChanged += new System.EventHandler(this.OnLoadJ1CheckedChanged);
            // 
            // loadTemperatureTypeComboBox
            // 
            this.loadTemperatureTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.loadTemperatureTypeComboBox.FormattingEnabled = true;
            this.loadTemperatureTypeComboBox.Location = new System.Drawing.Point(6, 48);
            this.loadTemperatureTypeComboBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.loadTemperatureTypeComboBox.Name = "loadTemperatureTypeComboBox";
            this.loadTemperatureTypeComboBox.Size = new System.Drawing.Size(233, 28);
            this.loadTemperatureTypeComboBox.TabIndex = 49;
            this.loadTemperatureTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.OnLoadTempSelect);
            // 
            // loadHumidityGroupBox
            // 
            this.loadHumidityGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.loadHumidityGroupBox.Controls.Add(this.loadHumidityReplayGroup);
            this.loadHumidityGroupBox.Controls.Add(this.loadHumidityTypeComboBox);
            this.loadHumidityGroupBox.Controls.Add(this.label1);
            this.loadHumidityGroupBox.Controls.Add(this.loadHumidityThreshNumeric);
            this.loadHumidityGroupBox.Controls.Add(this.label7);
            this.loadHumidityGroupBox.Controls.Add(this.loadHumidityConditionsCmb);
            this.loadHumidityGroupBox.Controls.Add(this.label10);
            this.loadHumidityGroupBox.Location = new System.Drawing.Point(260, 7);
            this.loadHumidityGroupBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.loadHumidityGroupBox.Name = "loadHumidityGroupBox";
            this.loadHumidityGroupBox.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.loadHumidityGroupBox.Size = new System.Drawing.Size(245, 197);
            this.loadHumidityGroupBox.TabIndex = 44;
            this.loadHumidityGroupBox.TabStop = false;
            this.loadHumidityGroupBox.Text = "Humidity";
            // 
            // loadHumidityReplayGroup
            // 
            this.loadHumidityReplayGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.loadHumidityReplayGroup.Controls.Add(this.c2LoadHumidityCheckBox);
            this.loadHumidityReplayGroup.Controls.Add(this.c1LoadHumidityCheckBox);
            this.loadHumidityReplayGroup.Location = new System.Drawing.Point(6, 139);
            this.loadHumidityReplayGroup.Name = "loadHumidityReplayGroup";
            this.loadHumidityReplayGroup.Size = new System.Drawing.Size(233, 49);
            this.loadHumidityReplayGroup.TabIndex = 64;
            this.loadHumidityReplayGroup.TabStop = false;
            this.loadHumidityReplayGroup.Text = "Electric Relay";
            // 
            // c2LoadHumidityCheckBox
            // 
            this.c2LoadHumidityCheckBox.AutoSize = true;
            this.c2LoadHumidityCheckBox.Location = new System.Drawing.Point(64, 25);
            this.c2LoadHumidityCheckBox.Name = "c2LoadHumidityCheckBox";
            this.c2LoadHumidityCheckBox.Size = new System.Drawing.Size(50, 24);
            this.c2LoadHumidityCheckBox.TabIndex = 56;
            this.c2LoadHumidityCheckBox.Text = "C2";
            this.c2LoadHumidityCheckBox.UseVisualStyleBackColor = true;
            this.c2LoadHumidityCheckBox.CheckedChanged += new System.EventHandler(this.OnLoadJ2CheckedChanged);
            // 
            // c1LoadHumidityCheckBox
            // 
            this.c1LoadHumidityCheckBox.AutoSize = true;
            this.c1LoadHumidityCheckBox.Location = new System.Drawing.Point(7, 25);
            this.c1LoadHumidityCheckBox.Name = "c1LoadHumidityCheckBox";
            this.c1LoadHumidityCheckBox.Size = new System.Drawing.Size(50, 24);
            this.c1LoadHumidityCheckBox.TabIndex = 55;
            this.c1LoadHumidityCheckBox.Text = "C1";
            this.c1LoadHumidityCheckBox.UseVisualStyleBackColor = true;
            this.c1LoadHumidityCheckBox.CheckedChanged += new System.EventHandler(this.OnLoadJ1CheckedChanged);
            // 
            // loadHumidityTypeComboBox
            // 
            this.loadHumidityTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.loadHumidityTypeComboBox.FormattingEnabled = true;
            this.loadHumidityTypeComboBox.Location = new System.Drawing.Point(6, 48);
            this.loadHumidityTypeComboBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.loadHumidityTypeComboBox.Name = "loadHumidityTypeComboBox";
            this.loadHumidityTypeComboBox.Size = new System.Drawing.Size(233, 28);
            this.loadHumidityTypeComboBox.TabIndex = 50;
            // 
            // loadHumidityThreshNumeric
            // 
            this.loadHumidityThreshNumeric.Location = new System.Drawing.Point(127, 105);
            this.loadHumidityThreshNumeric.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.loadHumidityThreshNumeric.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.loadHumidityThreshNumeric.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.loadHumidityThreshNumeric.Name = "loadHumidityThreshNumeric";
            this.loadHumidityThreshNumeric.Size = new System.Drawing.Size(112, 27);
            this.loadHumidityThreshNumeric.TabIndex = 41;
            this.loadHumidityThreshNumeric.Value = new decimal(new int[] {
            90,
            0,
            0,
            0});
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(123, 80);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(87, 20);
            this.label7.TabIndex = 40;
            this.label7.Text = "Limit value";
            // 
            // loadHumidityConditionsCmb
            // 
            this.loadHumidityConditionsCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.loadHumidityConditionsCmb.FormattingEnabled = true;
            this.loadHumidityConditionsCmb.Location = new System.Drawing.Point(6, 104);
            this.loadHumidityConditionsCmb.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.loadHumidityConditionsCmb.Name = "loadHumidityConditionsCmb";
            this.loadHumidityConditionsCmb.Size = new System.Drawing.Size(113, 28);
            this.loadHumidityConditionsCmb.TabIndex = 39;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 80);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(88, 20);
            this.label10.TabIndex = 38;
            this.label10.Text = "Conditions";
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.plateLoadTabPage);
            this.tabControl1.Controls.Add(this.vmfTabPage);
            this.tabControl1.Location = new System.Drawing.Point(12, 13);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(523, 334);
            this.tabControl1.TabIndex = 45;
            // 
            // plateLoadTabPage
            // 
            this.plateLoadTabPage.Controls.Add(this.loadSwitchGroupBox);
            this.plateLoadTabPage.Controls.Add(this.loadTemperatureGroupBox);
            this.plateLoadTabPage.Controls.Add(this.loadHumidityGroupBox);
            this.plateLoadTabPage.Location = new System.Drawing.Point(4, 29);
            this.plateLoadTabPage.Name = "plateLoadTabPage";
            this.plateLoadTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.plateLoadTabPage.Size = new System.Drawing.Size(515, 301);
            this.plateLoadTabPage.TabIndex = 0;
            this.plateLoadTabPage.Text = "On board";
            this.plateLoadTabPage.UseVisualStyleBackColor = true;
            // 
            // loadSwitchGroupBox
            // 
            this.loadSwitchGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.loadSwitchGroupBox.Controls.Add(this.c2LoadSwitchCheckBox);
            this.loadSwitchGroupBox.Controls.Add(this.c1LoadSwitchCheckBox);
            this.loadSwitchGroupBox.Location = new System.Drawing.Point(6, 212);
            this.loadSwitchGroupBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.loadSwitchGroupBox.Name = "loadSwitchGroupBox";
            this.loadSwitchGroupBox.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.loadSwitchGroupBox.Size = new System.Drawing.Size(499, 82);
            this.loadSwitchGroupBox.TabIndex = 45;
            this.loadSwitchGroupBox.TabStop = false;
            this.loadSwitchGroupBox.Text = "Switch relay configuration";
            // 
            // c2LoadSwitchCheckBox
            // 
            this.c2LoadSwitchCheckBox.AutoSize = true;
            this.c2LoadSwitchCheckBox.Location = new System.Drawing.Point(6, 51);
            this.c2LoadSwitchCheckBox.Name = "c2LoadSwitchCheckBox";
            this.c2LoadSwitchCheckBox.Size = new System.Drawing.Size(50, 24);
            this.c2LoadSwitchCheckBox.TabIndex = 56;
            this.c2LoadSwitchCheckBox.Text = "C2";
            this.c2LoadSwitchCheckBox.UseVisualStyleBackColor = true;
            this.c2LoadSwitchCheckBox.CheckedChanged += new System.EventHandler(this.OnLoadJ2CheckedChanged);
            // 
            // c1LoadSwitchCheckBox
            // 
            this.c1LoadSwitchCheckBox.AutoSize = true;
            this.c1LoadSwitchCheckBox.Location = new System.Drawing.Point(6, 27);
            this.c1LoadSwitchCheckBox.Name = "c1LoadSwitchCheckBox";
            this.c1LoadSwitchCheckBox.Size = new System.Drawing.Size(50, 24);
            this.c1LoadSwitchCheckBox.TabIndex = 55;
            this.c1LoadSwitchCheckBox.Text = "C1";
            this.c1LoadSwitchCheckBox.UseVisualStyleBackColor = true;
            this.c1LoadSwitchCheckBox.CheckedChanged += new System.EventHandler(this.OnLoadJ1CheckedChanged);
            // 
            // vmfTabPage
            // 
            this.vmfTabPage.Controls.Add(this.cardSwitchGroupBox);
            this.vmfTabPage.Controls.Add(this.cardTemperatureGroupBox);
            this.vmfTabPage.Controls.Add(this.cardHumidityGroupBox);
            this.vmfTabPage.Location = new System.Drawing.Point(4, 29);
            this.vmfTabPage.Name = "vmfTabPage";
            this.vmfTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.vmfTabPage.Size = new System.Drawing.Size(515, 301);
            this.vmfTabPage.TabIndex = 1;
            this.vmfTabPage.Text = "BX-VMF";
            this.vmfTabPage.UseVisualStyleBackColor = true;
            // 
            // cardSwitchGroupBox
            // 
            this.cardSwitchGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.cardSwitchGroupBox.Controls.Add(this.j5CardSwitchCheckBox);
            this.cardSwitchGroupBox.Controls.Add(this.cardAlarmTurnOnOffCheckBox);
            this.cardSwitchGroupBox.Controls.Add(this.j8CardSwitchCheckBox);
            this.cardSwitchGroupBox.Controls.Add(this.j2CardSwitchCheckBox);
            this.cardSwitchGroupBox.Controls.Add(this.j4CardSwitchCheckBox);
            this.cardSwitchGroupBox.Controls.Add(this.j1CardSwitchCheckBox);
            this.cardSwitchGroupBox.Controls.Add(this.j6CardSwitchCheckBox);
            this.cardSwitchGroupBox.Controls.Add(this.j7CardSwitchCheckBox);
            this.cardSwitchGroupBox.Controls.Add(this.j3CardSwitchCheckBox);
            this.cardSwitchGroupBox.Location = new System.Drawing.Point(7, 238);
            this.cardSwitchGroupBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cardSwitchGroupBox.Name = "cardSwitchGroupBox";
            this.cardSwitchGroupBox.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cardSwitchGroupBox.Size = new System.Drawing.Size(498, 59);
            this.cardSwitchGroupBox.TabIndex = 48;
            this.cardSwitchGroupBox.TabStop = false;
            this.cardSwitchGroupBox.Text = "Switch relay configuration";
            // 
            // j5CardSwitchCheckBox
            // 
            this.j5CardSwitchCheckBox.AutoSize = true;
            this.j5CardSwitchCheckBox.Location = new System.Drawing.Point(292, 27);
            this.j5CardSwitchCheckBox.Name = "j5CardSwitchCheckBox";
            this.j5CardSwitchCheckBox.Size = new System.Drawing.Size(46, 24);
            this.j5CardSwitchCheckBox.TabIndex = 59;
            this.j5CardSwitchCheckBox.Text = "J5";
            this.j5CardSwitchCheckBox.UseVisualStyleBackColor = true;
            this.j5CardSwitchCheckBox.CheckedChanged += new System.EventHandler(this.OnCardJ5CheckedChanged);
            // 
            // cardAlarmTurnOnOffCheckBox
            // 
            this.cardAlarmTurnOnOffCheckBox.AutoSize = true;
            this.cardAlarmTurnOnOffCheckBox.Location = new System.Drawing.Point(6, 27);
            this.cardAlarmTurnOnOffCheckBox.Name = "cardAlarmTurnOnOffCheckBox";
            this.cardAlarmTurnOnOffCheckBox.Size = new System.Drawing.Size(81, 24);
            this.cardAlarmTurnOnOffCheckBox.TabIndex = 64;
            this.cardAlarmTurnOnOffCheckBox.Text = "Smoke";
            this.cardAlarmTurnOnOffCheckBox.UseVisualStyleBackColor = true;
            // 
            // j8CardSwitchCheckBox
            // 
            this.j8CardSwitchCheckBox.AutoSize = true;
            this.j8CardSwitchCheckBox.Location = new System.Drawing.Point(448, 27);
            this.j8CardSwitchCheckBox.Name = "j8CardSwitchCheckBox";
            this.j8CardSwitchCheckBox.Size = new System.Drawing.Size(46, 24);
            this.j8CardSwitchCheckBox.TabIndex = 62;
            this.j8CardSwitchCheckBox.Text = "J8";
            this.j8CardSwitchCheckBox.UseVisualStyleBackColor = true;
            this.j8CardSwitchCheckBox.CheckedChanged += new System.EventHandler(this.OnCardJ8CheckedChanged);
            // 
            // j2CardSwitchCheckBox
            // 
            this.j2CardSwitchCheckBox.AutoSize = true;
            this.j2CardSwitchCheckBox.Location = new System.Drawing.Point(143, 27);
            this.j2CardSwitchCheckBox.Name = "j2CardSwitchCheckBox";
            this.j2CardSwitchCheckBox.Size = new System.Drawing.Size(46, 24);
            this.j2CardSwitchCheckBox.TabIndex = 56;
            this.j2CardSwitchCheckBox.Text = "J2";
            this.j2CardSwitchCheckBox.UseVisualStyleBackColor = true;
            this.j2CardSwitchCheckBox.CheckedChanged += new System.EventHandler(this.OnCardJ2CheckedChanged);
            // 
            // j4CardSwitchCheckBox
            // 
            this.j4CardSwitchCheckBox.AutoSize = true;
            this.j4CardSwitchCheckBox.Location = new System.Drawing.Point(247, 27);
            this.j4CardSwitchCheckBox.Name = "j4CardSwitchCheckBox";
            this.j4CardSwitchCheckBox.Size = new System.Drawing.Size(46, 24);
            this.j4CardSwitchCheckBox.TabIndex = 58;
            this.j4CardSwitchCheckBox.Text = "J4";
            this.j4CardSwitchCheckBox.UseVisualStyleBackColor = true;
            this.j4CardSwitchCheckBox.CheckedChanged += new System.EventHandler(this.OnCardJ4CheckedChanged);
            // 
            // j1CardSwitchCheckBox
            // 
            this.j1CardSwitchCheckBox.AutoSize = true;
            this.j1CardSwitchCheckBox.Location = new System.Drawing.Point(91, 27);
            this.j1CardSwitchCheckBox.Name = "j1CardSwitchCheckBox";
            this.j1CardSwitchCheckBox.Size = new System.Drawing.Size(46, 24);
            this.j1CardSwitchCheckBox.TabIndex = 55;
            this.j1CardSwitchCheckBox.Text = "J1";
            this.j1CardSwitchCheckBox.UseVisualStyleBackColor = true;
            this.j1CardSwitchCheckBox.CheckedChanged += new System.EventHandler(this.OnCardJ1CheckedChanged);
            // 
            // j6CardSwitchCheckBox
            // 
            this.j6CardSwitchCheckBox.AutoSize = true;
            this.j6CardSwitchCheckBox.Location = new System.Drawing.Point(344, 27);
            this.j6CardSwitchCheckBox.Name = "j6CardSwitchCheckBox";
            this.j6CardSwitchCheckBox.Size = new System.Drawing.Size(46, 24);
            this.j6CardSwitchCheckBox.TabIndex = 60;
            this.j6CardSwitchCheckBox.Text = "J6";
            this.j6CardSwitchCheckBox.UseVisualStyleBackColor = true;
            this.j6CardSwitchCheckBox.CheckedChanged += new System.EventHandler(this.OnCardJ6CheckedChanged);
            // 
            // j7CardSwitchCheckBox
            // 
            this.j7CardSwitchCheckBox.AutoSize = true;
            this.j7CardSwitchCheckBox.Location = new System.Drawing.Point(396, 27);
            this.j7CardSwitchCheckBox.Name = "j7CardSwitchCheckBox";
            this.j7CardSwitchCheckBox.Size = new System.Drawing.Size(46, 24);
            this.j7CardSwitchCheckBox.TabIndex = 61;
            this.j7CardSwitchCheckBox.Text = "J7";
            this.j7CardSwitchCheckBox.UseVisualStyleBackColor = true;
            this.j7CardSwitchCheckBox.CheckedChanged += new System.EventHandler(this.OnCardJ7CheckedChanged);
            // 
            // j3CardSwitchCheckBox
            // 
            this.j3CardSwitchCheckBox.AutoSize = true;
            this.j3CardSwitchCheckBox.Location = new System.Drawing.Point(195, 27);
            this.j3CardSwitchCheckBox.Name = "j3CardSwitchCheckBox";
            this.j3CardSwitchCheckBox.Size = new System.Drawing.Size(46, 24);
            this.j3CardSwitchCheckBox.TabIndex = 57;
            this.j3CardSwitchCheckBox.Text = "J3";
            this.j3CardSwitchCheckBox.UseVisualStyleBackColor = true;
            this.j3CardSwitchCheckBox.CheckedChanged += new System.EventHandler(this.OnCardJ3CheckedChanged);
            // 
            // cardTemperatureGroupBox
            // 
            this.cardTemperatureGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.cardTemperatureGroupBox.Controls.Add(this.cardFRadioButton);
            this.cardTemperatureGroupBox.Controls.Add(this.cardCRadioButton);
            this.cardTemperatureGroupBox.Controls.Add(this.cardTempReplayGroup);
            this.cardTemperatureGroupBox.Controls.Add(this.cardTemperatureTypeComboBox);
            this.cardTemperatureGroupBox.Controls.Add(this.cardTemperatureThreshNumeric);
            this.cardTemperatureGroupBox.Controls.Add(this.label5);
            this.cardTemperatureGroupBox.Controls.Add(this.label6);
            this.cardTemperatureGroupBox.Controls.Add(this.cardTemperatureConditionsCmb);
            this.cardTemperatureGroupBox.Controls.Add(this.label16);
            this.cardTemperatureGroupBox.Location = new System.Drawing.Point(7, 7);
            this.cardTemperatureGroupBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cardTemperatureGroupBox.Name = "cardTemperatureGroupBox";
            this.cardTemperatureGroupBox.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cardTemperatureGroupBox.Size = new System.Drawing.Size(245, 229);
            this.cardTemperatureGroupBox.TabIndex = 46;
            this.cardTemperatureGroupBox.TabStop = false;
            this.cardTemperatureGroupBox.Text = "Temperature";
            // 
            // cardFRadioButton
            // 
            this.cardFRadioButton.Location = new System.Drawing.Point(202, 107);
            this.cardFRadioButton.Name = "cardFRadioButton";
            this.cardFRadioButton.Size = new System.Drawing.Size(45, 24);
            this.cardFRadioButton.TabIndex = 69;
            this.cardFRadioButton.TabStop = true;
            this.cardFRadioButton.Text = "℉";
            this.cardFRadioButton.UseVisualStyleBackColor = true;
            this.cardFRadioButton.CheckedChanged += new System.EventHandler(this.OnCFUnitChange);
            // 
            // cardCRadioButton
            // 
            this.cardCRadioButton.Location = new System.Drawing.Point(151, 107);
            this.cardCRadioButton.Name = "cardCRadioButton";
            this.cardCRadioButton.Size = new System.Drawing.Size(45, 20);
            this.cardCRadioButton.TabIndex = 68;
            this.cardCRadioButton.TabStop = true;
            this.cardCRadioButton.Text = "℃";
            this.cardCRadioButton.UseVisualStyleBackColor = true;
            this.cardCRadioButton.CheckedChanged += new System.EventHandler(this.OnCFUnitChange);
            // 
            // cardTempReplayGroup
            // 
            this.cardTempReplayGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cardTempReplayGroup.Controls.Add(this.j5CardTempCheckBox);
            this.cardTempReplayGroup.Controls.Add(this.j8CardTempCheckBox);
            this.cardTempReplayGroup.Controls.Add(this.j2CardTempCheckBox);
            this.cardTempReplayGroup.Controls.Add(this.j1CardTempCheckBox);
            this.cardTempReplayGroup.Controls.Add(this.j7CardTempCheckBox);
            this.cardTempReplayGroup.Controls.Add(this.j3CardTempCheckBox);
            this.cardTempReplayGroup.Controls.Add(this.j4CardTempCheckBox);
            this.cardTempReplayGroup.Controls.Add(this.j6CardTempCheckBox);
            this.cardTempReplayGroup.Location = new System.Drawing.Point(6, 139);
            this.cardTempReplayGroup.Name = "cardTempReplayGroup";
            this.cardTempReplayGroup.Size = new System.Drawing.Size(232, 85);
            this.cardTempReplayGroup.TabIndex = 65;
            this.cardTempReplayGroup.TabStop = false;
            this.cardTempReplayGroup.Text = "Electric Relay";
            // 
            // j5CardTempCheckBox
            // 
            this.j5CardTempCheckBox.AutoSize = true;
            this.j5CardTempCheckBox.Location = new System.Drawing.Point(7, 57);
            this.j5CardTempCheckBox.Name = "j5CardTempCheckBox";
            this.j5CardTempCheckBox.Size = new System.Drawing.Size(46, 24);
            this.j5CardTempCheckBox.TabIndex = 59;
            this.j5CardTempCheckBox.Text = "J5";
            this.j5CardTempCheckBox.UseVisualStyleBackColor = true;
            this.j5CardTempCheckBox.CheckedChanged += new System.EventHandler(this.OnCardJ5CheckedChanged);
            // 
            // j8CardTempCheckBox
            // 
            this.j8CardTempCheckBox.AutoSize = true;
            this.j8CardTempCheckBox.Location = new System.Drawing.Point(163, 57);
            this.j8CardTempCheckBox.Name = "j8CardTempCheckBox";
            this.j8CardTempCheckBox.Size = new System.Drawing.Size(46, 24);
            this.j8CardTempCheckBox.TabIndex = 62;
            this.j8CardTempCheckBox.Text = "J8";
            this.j8CardTempCheckBox.UseVisualStyleBackColor = true;
            this.j8CardTempCheckBox.CheckedChanged += new System.EventHandler(this.OnCardJ8CheckedChanged);
            // 
            // j2CardTempCheckBox
            // 
            this.j2CardTempCheckBox.AutoSize = true;
            this.j2CardTempCheckBox.Location = new System.Drawing.Point(59, 25);
            this.j2CardTempCheckBox.Name = "j2CardTempCheckBox";
            this.j2CardTempCheckBox.Size = new System.Drawing.Size(46, 24);
            this.j2CardTempCheckBox.TabIndex = 56;
            this.j2CardTempCheckBox.Text = "J2";
            this.j2CardTempCheckBox.UseVisualStyleBackColor = true;
            this.j2CardTempCheckBox.CheckedChanged += new System.EventHandler(this.OnCardJ2CheckedChanged);
            // 
            // j1CardTempCheckBox
            // 
            this.j1CardTempCheckBox.AutoSize = true;
            this.j1CardTempCheckBox.Location = new System.Drawing.Point(7, 25);
            this.j1CardTempCheckBox.Name = "j1CardTempCheckBox";
            this.j1CardTempCheckBox.Size = new System.Drawing.Size(46, 24);
            this.j1CardTempCheckBox.TabIndex = 55;
            this.j1CardTempCheckBox.Text = "J1";
            this.j1CardTempCheckBox.UseVisualStyleBackColor = true;
            this.j1CardTempCheckBox.CheckedChanged += new System.EventHandler(this.OnCardJ1CheckedChanged);
            // 
            // j7CardTempCheckBox
            // 
            this.j7CardTempCheckBox.AutoSize = true;
            this.j7CardTempCheckBox.Location = new System.Drawing.Point(111, 57);
            this.j7CardTempCheckBox.Name = "j7CardTempCheckBox";
            this.j7CardTempCheckBox.Size = new System.Drawing.Size(46, 24);
            this.j7CardTempCheckBox.TabIndex = 61;
            this.j7CardTempCheckBox.Text = "J7";
            this.j7CardTempCheckBox.UseVisualStyleBackColor = true;
            this.j7CardTempCheckBox.CheckedChanged += new System.EventHandler(this.OnCardJ7CheckedChanged);
            // 
            // j3CardTempCheckBox
            // 
            this.j3CardTempCheckBox.AutoSize = true;
            this.j3CardTempCheckBox.Location = new System.Drawing.Point(111, 25);
            this.j3CardTempCheckBox.Name = "j3CardTempCheckBox";
            this.j3CardTempCheckBox.Size = new System.Drawing.Size(46, 24);
            this.j3CardTempCheckBox.TabIndex = 57;
            this.j3CardTempCheckBox.Text = "J3";
            this.j3CardTempCheckBox.UseVisualStyleBackColor = true;
            this.j3CardTempCheckBox.CheckedChanged += new System.EventHandler(this.OnCardJ3CheckedChanged);
            // 
            // j4CardTempCheckBox
            // 
            this.j4CardTempCheckBox.AutoSize = true;
            this.j4CardTempCheckBox.Location = new System.Drawing.Point(163, 25);
            this.j4CardTempCheckBox.Name = "j4CardTempCheckBox";
            this.j4CardTempCheckBox.Size = new System.Drawing.Size(46, 24);
            this.j4CardTempCheckBox.TabIndex = 58;
            this.j4CardTempCheckBox.Text = "J4";
            this.j4CardTempCheckBox.UseVisualStyleBackColor = true;
            this.j4CardTempCheckBox.CheckedChanged += new System.EventHandler(this.OnCardJ4CheckedChanged);
            // 
            // j6CardTempCheckBox
            // 
            this.j6CardTempCheckBox.AutoSize = true;
            this.j6CardTempCheckBox.Location = new System.Drawing.Point(59, 57);
            this.j6CardTempCheckBox.Name = "j6CardTempCheckBox";
            this.j6CardTempCheckBox.Size = new System.Drawing.Size(46, 24);
            this.j6CardTempCheckBox.TabIndex = 60;
            this.j6CardTempCheckBox.Text = "J6";
            this.j6CardTempCheckBox.UseVisualStyleBackColor = true;
            this.j6CardTempCheckBox.CheckedChanged += new System.EventHandler(this.OnCardJ6CheckedChanged);
            // 
            // cardTemperatureTypeComboBox
            // 
            this.cardTemperatureTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cardTemperatureTypeComboBox.FormattingEnabled = true;
            this.cardTemperatureTypeComboBox.Location = new System.Drawing.Point(6, 48);
            this.cardTemperatureTypeComboBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cardTemperatureTypeComboBox.Name = "cardTemperatureTypeComboBox";
            this.cardTemperatureTypeComboBox.Size = new System.Drawing.Size(232, 28);
            this.cardTemperatureTypeComboBox.TabIndex = 49;
            // 
            // cardTemperatureThreshNumeric
            // 
            this.cardTemperatureThreshNumeric.Location = new System.Drawing.Point(100, 105);
            this.cardTemperatureThreshNumeric.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cardTemperatureThreshNumeric.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.cardTemperatureThreshNumeric.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.cardTemperatureThreshNumeric.Name = "cardTemperatureThreshNumeric";
            this.cardTemperatureThreshNumeric.Size = new System.Drawing.Size(45, 27);
            this.cardTemperatureThreshNumeric.TabIndex = 41;
            this.cardTemperatureThreshNumeric.Value = new decimal(new int[] {
            45,
            0,
            0,
            0});
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(96, 80);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(87, 20);
            this.label5.TabIndex = 40;
            this.label5.Text = "Limit value";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 24);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(96, 20);
            this.label6.TabIndex = 20;
            this.label6.Text = "Sensor type";
            // 
            // cardTemperatureConditionsCmb
            // 
            this.cardTemperatureConditionsCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cardTemperatureConditionsCmb.FormattingEnabled = true;
            this.cardTemperatureConditionsCmb.Location = new System.Drawing.Point(6, 104);
            this.cardTemperatureConditionsCmb.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cardTemperatureConditionsCmb.Name = "cardTemperatureConditionsCmb";
            this.cardTemperatureConditionsCmb.Size = new System.Drawing.Size(88, 28);
            this.cardTemperatureConditionsCmb.TabIndex = 39;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(6, 80);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(88, 20);
            this.label16.TabIndex = 38;
            this.label16.Text = "Conditions";
            // 
            // cardHumidityGroupBox
            // 
            this.cardHumidityGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.cardHumidityGroupBox.Controls.Add(this.cardHumidityReplayGroup);
            this.cardHumidityGroupBox.Controls.Add(this.cardHumidityTypeComboBox);
            this.cardHumidityGroupBox.Controls.Add(this.label20);
            this.cardHumidityGroupBox.Controls.Add(this.cardHumidityThreshNumeric);
            this.cardHumidityGroupBox.Controls.Add(this.label21);
            this.cardHumidityGroupBox.Controls.Add(this.cardHumidityConditionsCmb);
            this.cardHumidityGroupBox.Controls.Add(this.label23);
            this.cardHumidityGroupBox.Location = new System.Drawing.Point(260, 7);
            this.cardHumidityGroupBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cardHumidityGroupBox.Name = "cardHumidityGroupBox";
            this.cardHumidityGroupBox.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cardHumidityGroupBox.Size = new System.Drawing.Size(245, 229);
            this.cardHumidityGroupBox.TabIndex = 47;
            this.cardHumidityGroupBox.TabStop = false;
            this.cardHumidityGroupBox.Text = "Humidity";
            // 
            // cardHumidityReplayGroup
            // 
            this.cardHumidityReplayGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cardHumidityReplayGroup.Controls.Add(this.j5CardHumidityCheckBox);
            this.cardHumidityReplayGroup.Controls.Add(this.j8CardHumidityCheckBox);
            this.cardHumidityReplayGroup.Controls.Add(this.j2CardHumidityCheckBox);
            this.cardHumidityReplayGroup.Controls.Add(this.j1CardHumidityCheckBox);
            this.cardHumidityReplayGroup.Controls.Add(this.j7CardHumidityCheckBox);
            this.cardHumidityReplayGroup.Controls.Add(this.j3CardHumidityCheckBox);
            this.cardHumidityReplayGroup.Controls.Add(this.j4CardHumidityCheckBox);
            this.cardHumidityReplayGroup.Controls.Add(this.j6CardHumidityCheckBox);
            this.cardHumidityReplayGroup.Location = new System.Drawing.Point(6, 139);
            this.cardHumidityReplayGroup.Name = "cardHumidityReplayGroup";
            this.cardHumidityReplayGroup.Size = new System.Drawing.Size(233, 85);
            this.cardHumidityReplayGroup.TabIndex = 64;
            this.cardHumidityReplayGroup.TabStop = false;
            this.cardHumidityReplayGroup.Text = "Electric Relay";
            // 
            // j5CardHumidityCheckBox
            // 
            this.j5CardHumidityCheckBox.AutoSize = true;
            this.j5CardHumidityCheckBox.Location = new System.Drawing.Point(7, 57);
            this.j5CardHumidityCheckBox.Name = "j5CardHumidityCheckBox";
            this.j5CardHumidityCheckBox.Size = new System.Drawing.Size(46, 24);
            this.j5CardHumidityCheckBox.TabIndex = 59;
            this.j5CardHumidityCheckBox.Text = "J5";
            this.j5CardHumidityCheckBox.UseVisualStyleBackColor = true;
            this.j5CardHumidityCheckBox.CheckedChanged += new System.EventHandler(this.OnCardJ5CheckedChanged);
            // 
            // j8CardHumidityCheckBox
            // 
            this.j8CardHumidityCheckBox.AutoSize = true;
            this.j8CardHumidityCheckBox.Location = new System.Drawing.Point(163, 57);
            this.j8CardHumidityCheckBox.Name = "j8CardHumidityCheckBox";
            this.j8CardHumidityCheckBox.Size = new System.Drawing.Size(46, 24);
            this.j8CardHumidityCheckBox.TabIndex = 62;
            this.j8CardHumidityCheckBox.Text = "J8";
            this.j8CardHumidityCheckBox.UseVisualStyleBackColor = true;
            this.j8CardHumidityCheckBox.CheckedChanged += new System.EventHandler(this.OnCardJ8CheckedChanged);
            // 
            // j2CardHumidityCheckBox
            // 
            this.j2CardHumidityCheckBox.AutoSize = true;
            this.j2CardHumidityCheckBox.Location = new System.Drawing.Point(59, 25);
            this.j2CardHumidityCheckBox.Name = "j2CardHumidityCheckBox";
            this.j2CardHumidityCheckBox.Size = new System.Drawing.Size(46, 24);
            this.j2CardHumidityCheckBox.TabIndex = 56;
            this.j2CardHumidityCheckBox.Text = "J2";
            this.j2CardHumidityCheckBox.UseVisualStyleBackColor = true;
            this.j2CardHumidityCheckBox.CheckedChanged += new System.EventHandler(this.OnCardJ2CheckedChanged);
            // 
            // j1CardHumidityCheckBox
            // 
            this.j1CardHumidityCheckBox.AutoSize = true;
            this.j1CardHumidityCheckBox.Location = new System.Drawing.Point(7, 25);
            this.j1CardHumidityCheckBox.Name = "j1CardHumidityCheckBox";
            this.j1CardHumidityCheckBox.Size = new System.Drawing.Size(46, 24);
            this.j1CardHumidityCheckBox.TabIndex = 55;
            this.j1CardHumidityCheckBox.Text = "J1";
            this.j1CardHumidityCheckBox.UseVisualStyleBackColor = true;
            this.j1CardHumidityCheckBox.CheckedChanged += new System.EventHandler(this.OnCardJ1CheckedChanged);
            // 
            // j7CardHumidityCheckBox
            // 
            this.j7CardHumidityCheckBox.AutoSize = true;
            this.j7CardHumidityCheckBox.Location = new System.Drawing.Point(111, 57);
            this.j7CardHumidityCheckBox.Name = "j7CardHumidityCheckBox";
            this.j7CardHumidityCheckBox.Size = new System.Drawing.Size(46, 24);
            this.j7CardHumidityCheckBox.TabIndex = 61;
            this.j7CardHumidityCheckBox.Text = "J7";
            this.j7CardHumidityCheckBox.UseVisualStyleBackColor = true;
            this.j7CardHumidityCheckBox.CheckedChanged += new System.EventHandler(this.OnCardJ7CheckedChanged);
            // 
            // j3CardHumidityCheckBox
            // 
            this.j3CardHumidityCheckBox.AutoSize = true;
            this.j3CardHumidityCheckBox.Location = new System.Drawing.Point(111, 25);
            this.j3CardHumidityCheckBox.Name = "j3CardHumidityCheckBox";
            this.j3CardHumidityCheckBox.Size = new System.Drawing.Size(46, 24);
            this.j3CardHumidityCheckBox.TabIndex = 57;
            this.j3CardHumidityCheckBox.Text = "J3";
            this.j3CardHumidityCheckBox.UseVisualStyleBackColor = true;
            this.j3CardHumidityCheckBox.CheckedChanged += new System.EventHandler(this.OnCardJ3CheckedChanged);
            // 
            // j4CardHumidityCheckBox
            // 
            this.j4CardHumidityCheckBox.AutoSize = true;
            this.j4CardHumidityCheckBox.Location = new System.Drawing.Point(163, 25);
            this.j4CardHumidityCheckBox.Name = "j4CardHumidityCheckBox";
            this.j4CardHumidityCheckBox.Size = new System.Drawing.Size(46, 24);
            this.j4CardHumidityCheckBox.TabIndex = 58;
            this.j4CardHumidityCheckBox.Text = "J4";
            this.j4CardHumidityCheckBox.UseVisualStyleBackColor = true;
            this.j4CardHumidityCheckBox.CheckedChanged += new System.EventHandler(this.OnCardJ4CheckedChanged);
            // 
            // j6CardHumidityCheckBox
            // 
            this.j6CardHumidityCheckBox.AutoSize = true;
            this.j6CardHumidityCheckBox.Location = new System.Drawing.Point(59, 57);
            this.j6CardHumidityCheckBox.Name = "j6CardHumidityCheckBox";
            this.j6CardHumidityCheckBox.Size = new System.Drawing.Size(46, 24);
            this.j6CardHumidityCheckBox.TabIndex = 60;
            this.j6CardHumidityCheckBox.Text = "J6";
            this.j6CardHumidityCheckBox.UseVisualStyleBackColor = true;
            this.j6CardHumidityCheckBox.CheckedChanged += new System.EventHandler(this.OnCardJ6CheckedChanged);
            // 
            // cardHumidityTypeComboBox
            // 
            this.cardHumidityTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cardHumidityTypeComboBox.FormattingEnabled = true;
            this.cardHumidityTypeComboBox.Location = new System.Drawing.Point(6, 48);
            this.cardHumidityTypeComboBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cardHumidityTypeComboBox.Name = "cardHumidityTypeComboBox";
            this.cardHumidityTypeComboBox.Size = new System.Drawing.Size(233, 28);
            this.cardHumidityTypeComboBox.TabIndex = 50;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(6, 24);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(96, 20);
            this.label20.TabIndex = 22;
            this.label20.Text = "Sensor type";
            // 
            // cardHumidityThreshNumeric
            // 
            this.cardHumidityThreshNumeric.Location = new System.Drawing.Point(127, 105);
            this.cardHumidityThreshNumeric.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cardHumidityThreshNumeric.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.cardHumidityThreshNumeric.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.cardHumidityThreshNumeric.Name = "cardHumidityThreshNumeric";
            this.cardHumidityThreshNumeric.Size = new System.Drawing.Size(112, 27);
            this.cardHumidityThreshNumeric.TabIndex = 41;
            this.cardHumidityThreshNumeric.Value = new decimal(new int[] {
            90,
            0,
            0,
            0});
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(123, 80);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(87, 20);
            this.label21.TabIndex = 40;
            this.label21.Text = "Limit value";
            // 
            // cardHumidityConditionsCmb
            // 
            this.cardHumidityConditionsCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cardHumidityConditionsCmb.FormattingEnabled = true;
            this.cardHumidityConditionsCmb.Location = new System.Drawing.Point(6, 104);
            this.cardHumidityConditionsCmb.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cardHumidityConditionsCmb.Name = "cardHumidityConditionsCmb";
            this.cardHumidityConditionsCmb.Size = new System.Drawing.Size(113, 28);
            this.cardHumidityConditionsCmb.TabIndex = 39;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(6, 80);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(88, 20);
            this.label23.TabIndex = 38;
            this.label23.Text = "Conditions";
            // 
            // diagramBtn
            // 
            this.diagramBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.diagramBtn.Location = new System.Drawing.Point(156, 356);
            this.diagramBtn.Margin = new System.Windows.Forms.Padding(4, 6, 4, 6);
            this.diagramBtn.Name = "diagramBtn";
            this.diagramBtn.Size = new System.Drawing.Size(120, 36);
            this.diagramBtn.TabIndex = 46;
            this.diagramBtn.Text = "Diagram";
            this.diagramBtn.UseVisualStyleBackColor = true;
            this.diagramBtn.Click += new System.EventHandler(this.OnOpenDiagram);
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Location = new System.Drawing.Point(11, 357);
            this.button1.Margin = new System.Windows.Forms.Padding(4, 6, 4, 6);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(112, 34);
            this.button1.TabIndex = 47;
            this.button1.Text = "Refresh";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.OnRefreshClick);
            // 
            // RelayManageForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(545, 422);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.diagramBtn);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.searchBtn);
            this.Controls.Add(this.closeBtn);
            this.Controls.Add(this.settingBtn);
            this.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RelayManageForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Electric Relay configuration";
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.loadTemperatureThreshNumeric)).EndInit();
            this.loadTemperatureGroupBox.ResumeLayout(false);
            this.loadTemperatureGroupBox.PerformLayout();
            this.loadTempReplayGroup.ResumeLayout(false);
            this.loadTempReplayGroup.PerformLayout();
            this.loadHumidityGroupBox.ResumeLayout(false);
            this.loadHumidityGroupBox.PerformLayout();
            this.loadHumidityReplayGroup.ResumeLayout(false);
            this.loadHumidityReplayGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.loadHumidityThreshNumeric)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.plateLoadTabPage.ResumeLayout(false);
            this.loadSwitchGroupBox.ResumeLayout(false);
            this.loadSwitchGroupBox.PerformLayout();
            this.vmfTabPage.ResumeLayout(false);
            this.cardSwitchGroupBox.ResumeLayout(false);
            this.cardSwitchGroupBox.PerformLayout();
            this.cardTemperatureGroupBox.ResumeLayout(false);
            this.cardTemperatureGroupBox.PerformLayout();
            this.cardTempReplayGroup.ResumeLayout(false);
            this.cardTempReplayGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cardTemperatureThreshNumeric)).EndInit();
            this.cardHumidityGroupBox.ResumeLayout(false);
            this.cardHumidityGroupBox.PerformLayout();
            this.cardHumidityReplayGroup.ResumeLayout(false);
            this.cardHumidityReplayGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cardHumidityThreshNumeric)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
