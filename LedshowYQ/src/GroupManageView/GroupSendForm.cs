/*
 * Runs one LED communication job, chosen by LedCommThreadType, against a list of screens and shows
 * each screen's progress in a table row. Config stores the screens and job type and builds the
 * rows. OnSend checks the rows and hands the chosen screens to OnGroupSend1 on a worker thread,
 * which wraps each in a GroupSetupUtils task, batches them by GobalData.GroupCount and runs them
 * through a TaskFactory. Tasks report through OnCommShowNoticeMessage, and each update reaches the
 * UI thread and finds its row by the hidden guid cell. A row button resends one screen, and
 * OnAgainSend retries unfinished rows, tracking completions in finishCount against totalCount.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using log4net;
using XPTable.Models;
using LedshowYQ.Model;
using LedshowYQ.Utils;
using System.Threading;
using UIA.Utils;
using XPTable.Events;
using LedshowYQ.BrireLix;
using System.Globalization;
using System.IO;

namespace LedshowYQ.GroupManageView
{
    public class GroupSendForm : Form
    {
        #region 成员变量

        private static readonly ILog logger = LogManager.GetLogger(typeof(GroupSendForm));
        /// <summary>
        /// Passed with the form to every Localizer.Revert and Localize call in the constructor, so
        /// each Revert can restore the values the previous Localize pass replaced.
        /// </summary>
        GNU.Gettext.WinForms.ObjectPropertiesStore store = new GNU.Gettext.WinForms.ObjectPropertiesStore();
        /// <summary>
        /// Its column order fixes the cell indexes read elsewhere: 2 IP, 4 progress, 5 status text,
        /// 6 row button, 7 guid, 8 version text, 9 device type.
        /// </summary>
        private Table groupProgramTable;
        /// <summary>
        /// Screens in row order. OnLoadTable builds row i from screenList[i], and OnSend indexes
        /// rows, screenList and ScreenTreeNodes with the same i.
        /// </summary>
        private IList<ScreenNode> screenList;
        /// <summary>
        /// Job run by every task built here. It also picks the button caption, the PlayProgram and
        /// Brightness branches in OnSend and the version text in OnResetTable.
        /// </summary>
        LedCommThreadType threadType;
        string buttonStr;
        /// <summary>
        /// finishCount counts completed OnSendTask runs and is compared with totalCount in
        /// OnResetEnable. OnSend and OnAgainSend both reset it and set totalCount.
        /// </summary>
        int finishCount = 0;
        int totalCount = 0;

        #endregion

        #region 其他成员变量

        /// <summary>
        /// Extra job input copied unchanged into every ScreenSendInfo: ThreadTypeMode as
        /// OtherInfoLen and ThreadTypeData as OtherInfo, with VMF and UAI copied under the same
        /// names.
        /// </summary>
        private int threadTypeMode;
        private byte[] threadTypeData;
        /// <summary>
        /// For Brightness jobs, OnSend writes this value into every screen's light_manual before
        /// the tasks are built from those screens.
        /// </summary>
        private int sendValue;
        /// <summary>
        /// Read by row index in OnSend and IsLeftOutBySend, so it must hold one node per entry of
        /// screenList, in the same order.
        /// </summary>
        private IList<TreeNode> screenTreeNodes;
        private XSer.XSer_YQ.srt_MfcBrightness vmf;
        private UpdateAppInfo uai;
        /// <summary>
        /// When set, the per-row program check is skipped and this node goes to every task as
        /// ShareSendProgramScreenNode.
        /// </summary>
        private ScreenNode shareSendScreenNode;

        public int ThreadTypeMode
        {
            get { return threadTypeMode; }
            set { threadTypeMode = value; }
        }

        public byte[] ThreadTypeData
        {
            get { return threadTypeData; }
            set { threadTypeData = value; }
        }

        public int SendValue
        {
            get { return sendValue; }
            set { sendValue = value; }
        }

        public IList<TreeNode> ScreenTreeNodes
        {
            get { return screenTreeNodes; }
            set { screenTreeNodes = value; }
        }

        internal XSer.XSer_YQ.srt_MfcBrightness VMF
        {
            get { return vmf; }
            set { vmf = value; }
        }

        internal UpdateAppInfo UAI
        {
            get { return uai; }
            set { uai = value; }
        }

        internal ScreenNode ShareSendScreenNode
        {
            // Other classes can only set it; only this form reads it.
            private get { return shareSendScreenNode; }
            set { shareSendScreenNode = value; }
        }

        #endregion

        #region 初始化界面构件

        public GroupSendForm()
        {
            InitializeComponent();
            // The form is localized once under the English culture, then reverted and localized
            // again under the configured language, which stays as the thread's UI culture. '_'
            // becomes '-', so zh_CN gives the culture name zh-CN.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
            GNU.Gettext.WinForms.Localizer.Revert(this, store);
            GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
            GNU.Gettext.WinForms.Localizer.Revert(this, store);
            GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);

            // StartPosition is Manual in InitializeComponent, so the Left and Top set here decide
            // where the form opens.
            InitFormLocationPoint();

            // Send again starts disabled. OnSend and OnResetButtonEnable(true) turn it on later.
            againSendToolStripBtn.Enabled = false;
        }

        #endregion

        /// <summary>
        /// Must run before the form is used. It stores the screen list, the job type and the
        /// optional shared node, sets the caption used by the toolbar button and every row button,
        /// then rebuilds the table. An exception is logged and leaves the form as far as it got.
        /// </summary>
        public void Config(IList<ScreenNode> screenList, LedCommThreadType threadType, ScreenNode shareSendSN = null)
        {
            try
            {
                this.screenList = screenList;
                this.threadType = threadType;
                this.ShareSendScreenNode = shareSendSN;

                // A firmware check gets the caption "Check"; every other job gets "Send".
                if (this.threadType == LedCommThreadType.QueryCurFirmwareInfo)
                {
                    buttonStr = GobalData.allcatalog.GetString("Check");
                }
                else
                {
                    buttonStr = GobalData.allcatalog.GetString("Send");
                }

                sendToolStripBtn.Text = buttonStr;

                // buttonStr has to be set first, because OnLoadTable uses it for the button column
                // header and each row's button cell.
                OnLoadTable();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("Config >> ERROR>{0:s}", ex.Message);
            }
        }


        #region  绑定发送事件
        private void InitFormLocationPoint()
        {
            try
            {

                int screenWidth = Screen.PrimaryScreen.Bounds.Width;
                int screenHeight = Screen.PrimaryScreen.Bounds.Height;
                // Centres the form horizontally and puts its bottom edge 50 pixels above the
                // screen's bottom. For a 1920x1080 screen and a 1032x497 form, Left =
                // (1920-1032)/2 = 444 and Top = 1080-497-50 = 533.
                int locationX = (screenWidth - this.Width) / 2;
                int locationY = screenHeight - this.Height;
                this.Left = locationX;
                this.Top = locationY - 50;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("InitFormLocationPoint >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 发送
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSend(object sender, EventArgs e)
        {
            try
            {
                // Nothing is sent while Config has not built the table or the table has no rows.
                if (groupProgramTable == null
                    || groupProgramTable.TableModel == null
                    || groupProgramTable.TableModel.Rows == null)
                {
                    return;
                }
                // rowCount equals screenList.Count, because OnLoadTable builds one row per screen.
                int rowCount = groupProgramTable.TableModel.Rows.Count;
                if (rowCount <= 0)
                {
                    return;
                }
                againSendToolStripBtn.Enabled = true;
                finishCount = 0;
                // This form's buttons and the main form's stay locked until the job ends.
                // OnGroupSend1 unlocks them after its factory returns.
                OnResetButtonEnable(false);
                GobalData.MainForm.OnResetButtonEnable(false, GobalData.MainForm.ScreenNode.Obj.potocol_version);

                IList<ScreenNode> sns = new List<ScreenNode>();
                //发送节目
                if (threadType == LedCommThreadType.PlayProgram)
                {
                    // Program sends start from a prepared FTP folder under the project path: it is
                    // created when missing and otherwise cleared by UtiltsHelper.OnDeleteTmpFiles.
                    if (!Directory.Exists(GobalData.ProjectPath + GobalData.projectFtpPath))
                    {
                        Directory.CreateDirectory(GobalData.ProjectPath + GobalData.projectFtpPath);
                    }
                    else
                    {
                        UtiltsHelper.OnDeleteTmpFiles(GobalData.ProjectPath + GobalData.projectFtpPath);
                    }
                    //保存设置了节目的屏
                    GobalData.MainForm.OnSaveConfigSettingsXmlDoc();
                    for (int i = 0; i < rowCount; i++)
                    {
                        // With a shared node the program check is skipped and every row's screen
                        // is sent.
                        if (this.ShareSendScreenNode == null)
                        {
                            // A row that fails the check shows the reason at progress 0 and is
                            // left out of sns. IsLeftOutBySend repeats this check, so the row
                            // button and Send again skip these rows too.
                            GobalData.ProgramsStatus checkStatus = GobalData.MainForm.CheckProgramsValid(ScreenTreeNodes[i]);
                            if (checkStatus == GobalData.ProgramsStatus.Programs_InValidScreen)
                            {
                                OnResetTable(i, 0, GobalData.allcatalog.GetString("Please Select a Screen Node!"));
                                continue;
                            }
                            if (checkStatus == GobalData.ProgramsStatus.Programs_NoSelectProgram)
                            {
                                OnResetTable(i, 0, GobalData.allcatalog.GetString("There is no selected program under this screen, please send again after selected program!"));
                                continue;
                            }
                            if (checkStatus == GobalData.ProgramsStatus.Programs_NoValid)
                            {
                                OnResetTable(i, 0, GobalData.allcatalog.GetString("No zone or there's no playing files in the zone!"));
                                continue;
                            }
                            if (checkStatus == GobalData.ProgramsStatus.VideosOverLap)
                            {
                                OnResetTable(i, 0, GobalData.allcatalog.GetString("Video don't allow overlap!"));
                                continue;
                            }
                        }

                        // screenList[i] is the screen behind row i.
                        sns.Add(screenList[i]);

                    }
                }
                else if (threadType == LedCommThreadType.Brightness)  
                {
                    for (int i = 0; i < rowCount; i++)
                    {
                        // Clears each row's progress and status before the new run. An empty
                        // status keeps the row out of a later Send again until a task reports on
                        // it.
                        OnResetTable(i, 0, "");
                    }
                    foreach (var item in screenList)
                    {
                        // SendValue is stored on every screen object before the tasks are built
                        // from those objects.
                        item.Obj.light_manual = SendValue;
                    }
                    // sns refers to screenList itself, not a copy.
                    sns = screenList;
                }
                else
                {
                    for (int i = 0; i < rowCount; i++)
                    {
                        OnResetTable(i, 0, "");
                    }
                    sns = screenList;
                }

                // For PlayProgram this count excludes rows that failed the check; for the other
                // jobs it is every screen.
                totalCount = sns.Count;

                //群发
                // 发送节目
                Thread t = new Thread(() => OnGroupSend1(sns));
                // Sending runs off the UI thread. Progress comes back through
                // OnCommShowNoticeMessage.
                t.Start();

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnSend >> ERROR>{0:s}", ex.Message);
            }
        }
        #endregion

        #region 初始化表格

        /// <summary>
        /// Builds the column model and one row per screen in screenList order. Each row's cells
        /// must follow the column order, because other methods read cells by index. The image
        /// column (3), the guid column (7) and the device type column (9) are hidden; the last two
        /// exist for lookups.
        /// </summary>
        private void OnLoadTable()
        {
            try
            {
                groupProgramTable.BeginUpdate();
                TextColumn column0 = new TextColumn(GobalData.allcatalog.GetString("GroupName"), 68);
                column0.Editable = false;
                TextColumn column1 = new TextColumn(GobalData.allcatalog.GetString("ScreenName"), 68);
                column1.Editable = false;
                TextColumn column2 = new TextColumn(GobalData.allcatalog.GetString("IP"), 95);
                column2.Editable = false;
                ImageColumn imageColumn = new ImageColumn(GobalData.allcatalog.GetString("Status"), 300);
                imageColumn.Editable = false;
                ProgressBarColumn progressBarColumn = new ProgressBarColumn(GobalData.allcatalog.GetString("Progress"), 65);
                progressBarColumn.Editable = false;
                TextColumn column3 = new TextColumn(GobalData.allcatalog.GetString("Status"), 280);
                ButtonColumn buttonColumn = new ButtonColumn(buttonStr, 60);
                TextColumn column5 = new TextColumn(GobalData.allcatalog.GetString("Guid"), 1);
                column5.Editable = false;
                //固件版本
                TextColumn column6 = new TextColumn(GobalData.allcatalog.GetString(""), 500);
                column6.Editable = false;
                TextColumn column7 = new TextColumn(GobalData.allcatalog.GetString(""), 1);
                column7.Editable = false;


                imageColumn.Visible = false;

                column7.Visible = false;

                groupProgramTable.ColumnModel = new ColumnModel(new Column[] { column0, column1, column2, imageColumn, progressBarColumn, column3, buttonColumn, column5, column6, column7 });
                // Index 7 is column5, the Guid column.
                groupProgramTable.ColumnModel.Columns[7].Visible = false;
                int count = screenList.Count;

                Row[] rows = new Row[count];
                for (int i = 0; i < count; i++)
                {
                    ScreenNode item = screenList[i];
                    rows[i] = new Row();
                    // Progress starts at 0 and the status text empty. OnAgainSend treats a row
                    // with an empty status as not yet tried.
                    Cell[] cells = new Cell[] {
                                            new Cell(item.Obj.root_name),
                                            new Cell(item.Obj.name),
                                            new Cell(item.Obj.ip),
                                            new Cell(GobalData.allcatalog.GetString("Waiting for sending ...")),
                                            new Cell(0),
                                            new Cell(""),
                                            new Cell(buttonStr),
                                            new Cell(item.Obj.unique_identifier),
                                            new Cell(""),
                                            new Cell(item.Obj.device_type+""),
                                        };
                    rows[i].Cells.AddRange(cells);
                }
                TableModel tm = new TableModel(rows);
                tm.RowHeight = 21;
                groupProgramTable.TableModel = tm;
                groupProgramTable.EndUpdate();
                // Removing the handler before adding it keeps a single handler when Config runs
                // again on the same, reused form.
                this.groupProgramTable.CellButtonClicked -= new XPTable.Events.CellButtonEventHandler(OnCellButtonClicked);
                this.groupProgramTable.CellButtonClicked += new XPTable.Events.CellButtonEventHandler(OnCellButtonClicked);

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnLoadTable >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 表格检测单元被点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCellButtonClicked(object sender, CellButtonEventArgs e)
        {
            try
            {
                // Rows that OnSend would leave out of a program send are ignored, so their error
                // text stays in place.
                int rowIndex = e.Cell.Row.Index;
                if (IsLeftOutBySend(rowIndex))
                {
                    return;
                }

                string ip = groupProgramTable.TableModel.Rows[rowIndex].Cells[2].Text.Trim();
                string csguid = groupProgramTable.TableModel.Rows[rowIndex].Cells[7].Text.Trim();

                // Locks the buttons like OnSend does. OnSingleSend unlocks them once its task has
                // run.
                OnResetButtonEnable(false);
                GobalData.MainForm.OnResetButtonEnable(false, GobalData.MainForm.ScreenNode.Obj.potocol_version);
                OnResetTable(rowIndex, 0, GobalData.allcatalog.GetString("Connection card") + "...");
                // The screen is looked up by the hidden guid cell. The first match gets its own
                // worker thread running OnSingleSend.
                for (int i = 0; i < screenList.Count; i++)
                {
                    ScreenNode item = screenList[i];
                    if (item.Obj.unique_identifier == csguid)
                    {
                        Thread t = new Thread(() => OnSingleSend(item));
                        t.Start();
                        break;
                    }
                }

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnCellButtonClicked >> ERROR>{0:s}", ex.Message);
            }
        }
        #endregion

        #region  显示相关
        /// <summary>
        /// Writes progress and status into row index and decides whether its button is usable. The
        /// button turns on at 100 %, when the translated result contains the failure text or the
        /// "Please setting screen!" text, or while the Send toolbar button is enabled; otherwise it
        /// stays off. At 100 % on a firmware check, cell 8 gets a version line from a
        /// LedCardAppInfo.
        /// </summary>
        private void OnResetTable(int index, int progress, string result, object resultInfo = null)
        {
            try
            {
                groupProgramTable.BeginUpdate();
                // Cell 3 belongs to the hidden image column, so this text is not shown.
                groupProgramTable.TableModel.Rows[index].Cells[3].Text = GobalData.allcatalog.GetString("Waiting for sending ...");
                groupProgramTable.TableModel.Rows[index].Cells[4].Data = progress;
                groupProgramTable.TableModel.Rows[index].Cells[5].Text = GobalData.allcatalog.GetString(result).ToString();
                groupProgramTable.TableModel.Rows[index].Cells[6].Enabled = false;
                string screenType = groupProgramTable.TableModel.Rows[index].Cells[9].Text;
                // Cell 9 holds device_type as text from OnLoadTable, and its value picks the third
                // version field shown.
                int iScreenType = int.Parse(screenType);
                if (progress == 100)
                {

                    groupProgramTable.TableModel.Rows[index].Cells[6].Enabled = true;

                    if (threadType == LedCommThreadType.QueryCurFirmwareInfo)
                    {
                        if (resultInfo != null && resultInfo is LedCardAppInfo)
                        {
                            LedCardAppInfo info = (LedCardAppInfo)resultInfo;

                            string strxser = GobalData.allcatalog.GetString("XSer version");
                            // device_type 8280 or 8536 adds no third field. Any other value from
                            // 8280 to 42768 shows the FPGA version, and a value outside that
                            // range, such as 100, shows the XSer version.
                            if (iScreenType >= 8280 && iScreenType <= 42768)
                            {
                                if (iScreenType == 8280 || iScreenType == 8536)
                                {
                                    strxser = "";
                                }
                                else 
                                {
                                    strxser = GobalData.allcatalog.GetString("FPGA version") + " " + info.FPGAVersion;
                                }

                            }
                            else
                            {
                                strxser = GobalData.allcatalog.GetString("XSer version") + " " + info.XSerVersion;
                            }
                            groupProgramTable.TableModel.Rows[index].Cells[8].Text = GobalData.allcatalog.GetString("Version") + " " + info.Version + "  " + GobalData.allcatalog.GetString("App version") + " " + info.AppVersion + "  " + strxser;
                        }
                    }
                }
                else
                {
                    // Failure is detected by looking for the Chinese text in the translated
                    // message, so this depends on how the catalog translates these messages.
                    if (GobalData.allcatalog.GetString(result).Contains("失败"))
                    {
                        groupProgramTable.TableModel.Rows[index].Cells[6].Enabled = true;
                    }
                    else if (GobalData.allcatalog.GetString(result).Contains(GobalData.allcatalog.GetString("Please setting screen!")))
                    {
                        groupProgramTable.TableModel.Rows[index].Cells[6].Enabled = true;
                    }
                    else if(sendToolStripBtn.Enabled)
                    {
                        groupProgramTable.TableModel.Rows[index].Cells[6].Enabled = true;
                    }
                }
                groupProgramTable.EndUpdate();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnResetTable >ERROR > {0:s}", ex.Message);
            }

        }

        /// <summary>
        /// Called once per finished task by OnGroupSend workers. When the count reaches totalCount,
        /// the buttons are re-enabled. It runs on several worker threads at once, so finishCount is
        /// incremented atomically (a lost increment left the buttons locked).
        /// </summary>
        private void OnResetEnable()
        {
            Interlocked.Increment(ref finishCount);
            // Reached only through OnSendTask, which only OnGroupSend starts. OnGroupSend1 and
            // OnSingleSend unlock the buttons themselves.
            if (finishCount >= totalCount)
            {
                OnResetButtonEnable(true);
                GobalData.MainForm.OnResetButtonEnable(true, GobalData.MainForm.ScreenNode.Obj.potocol_version);
            }
            logger.Info(finishCount + " >> OnResetEnable");
        }
        /// <summary>
        /// Called from worker threads, so it re-queues itself on the UI thread with BeginInvoke,
        /// which returns at once. The queued call updates the first row whose guid cell equals
        /// csguid; an unknown guid changes nothing.
        /// </summary>
        private void OnUpdateProcess(string csguid, string ip, int processval, string result, object resultInfo)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new MethodInvoker(() => OnUpdateProcess(csguid, ip, processval, result, resultInfo)));
                    return;
                }
                #region  更新屏的发送进度
                try
                {
                    string screenName = "";
                    int count = groupProgramTable.TableModel.Rows.Count;
                    for (int i = 0; i < count; i++)
                    {
                        screenName = groupProgramTable.TableModel.Rows[i].Cells[7].Text.Trim();
                        if (screenName.Equals(csguid))
                        {
                            OnResetTable(i, processval, result, resultInfo);
                            break;
                        }
                    }
                    logger.Info(count + ">>  " + screenName);
                }
                catch (Exception ex)
                {
                    logger.ErrorFormat("OnUpdateProcess >ERROR > {0:s}", ex.Message);
                }

                #endregion
            }
            catch (Exception ex)
            {

                logger.ErrorFormat("OnUpdateProcess >ERROR > {0:s}", ex.Message);
            }

        }
        #endregion

        #region 群发
        /// <summary>
        /// Body of each thread that OnGroupSend starts. The worker's UI culture is set to the
        /// configured language before Execute, as the constructor does on the UI thread. The task
        /// is counted in finishCount after Execute returns, whatever result it gives.
        /// </summary>
        private void OnSendTask(LedshowYQ.Utils.GroupSetupUtils task)
        {
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
            bool result = task.Execute();
            logger.Info(result);
            OnResetEnable();
        }

        /// <summary>
        /// Used by OnAgainSend. It starts one OnSendTask thread per screen, without the IsSend
        /// filter that OnGroupSend1 applies, and returns without waiting. Completion is tracked
        /// only through OnResetEnable.
        /// </summary>
        private void OnGroupSend(IList<ScreenNode> screenLists)
        {
            try
            {
                int i = 0;
                foreach (ScreenNode screenNode in screenLists)
                {
                    //针对可能的线程通讯修改问题进行调整
                    LedshowYQ.Utils.GroupSetupUtils utils = new LedshowYQ.Utils.GroupSetupUtils();
                    // Each task gets its own GroupSetupUtils and ScreenSendInfo carrying this
                    // form's job settings; only the screen differs.
                    utils.CommShowNoticeMessage += new LedshowYQ.Utils.GroupSetupUtils.CommShowNoticeMessageHandler(OnCommShowNoticeMessage);
                    LedshowYQ.BrireLix.ScreenSendInfo showInfo = new LedshowYQ.BrireLix.ScreenSendInfo();
                    showInfo.ScreenInfo = screenNode;
                    showInfo.ThreadType = threadType;
                    showInfo.OtherInfoLen = ThreadTypeMode;
                    showInfo.OtherInfo = ThreadTypeData;
                    showInfo.VMF = VMF;
                    showInfo.UAI = UAI;
                    showInfo.ShareSendProgramScreenNode = ShareSendScreenNode;
                    utils.ScreenSendInfo = showInfo;


                    Thread t = new Thread(() => OnSendTask(utils));
                    t.Start();
                    i++;
                    // i is incremented before the check. With GroupCount 5 the 300 ms pause
                    // follows the 4th, 9th and 14th thread; with GroupCount 1 a pause follows
                    // every thread.
                    if (i % GobalData.GroupCount == GobalData.GroupCount - 1)
                    {
                        Thread.Sleep(300);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnGroupSend >ERROR > {0:s}", ex.Message);
            }

        }

        /// <summary>
        /// 新群发更好的逻辑分组  
        /// </summary>
        /// <param name="screenLists"></param>
        private void OnGroupSend1(IList<ScreenNode> screenLists)
        {
            try
            {
                //按组进行群发
                TaskFactory factory = new TaskFactory();

                // The branch depends on screenList.Count, the count of all configured screens.
                // Below GroupCount, each screen in screenLists that is marked IsSend becomes its
                // own factory task.
                if (screenList.Count < GobalData.GroupCount)
                {
                    foreach (ScreenNode node in screenLists)
                    {
                        // Screens with IsSend false are skipped in both branches and are not
                        // counted in i.
                        if (!node.IsSend)
                        {
                            continue;
                        }
                        //针对可能的线程通讯修改问题进行调整
                        LedshowYQ.Utils.GroupSetupUtils utils = new LedshowYQ.Utils.GroupSetupUtils();
                        utils.CommShowNoticeMessage += new LedshowYQ.Utils.GroupSetupUtils.CommShowNoticeMessageHandler(OnCommShowNoticeMessage);
                        LedshowYQ.BrireLix.ScreenSendInfo showInfo = new LedshowYQ.BrireLix.ScreenSendInfo();
                        showInfo.ScreenInfo = node;
                        showInfo.ThreadType = threadType;
                        showInfo.OtherInfoLen = ThreadTypeMode;
                        showInfo.OtherInfo = ThreadTypeData;
                        showInfo.VMF = VMF;
                        showInfo.UAI = UAI;
                        showInfo.ShareSendProgramScreenNode = ShareSendScreenNode;
                        utils.ScreenSendInfo = showInfo;
                        factory.Tasks.Add(utils);

                    }
                }
                else
                {
                    // At GroupCount screens or more, the screens marked IsSend are packed into
                    // TaskGroups of GroupCount tasks each, and each group becomes one factory
                    // task.
                    List<TaskGroup> taskGroups = new List<TaskGroup>();
                    TaskGroup taskGroup = new TaskGroup();
                    int i = 0;
                    foreach (ScreenNode node in screenLists)
                    {
                        if (!node.IsSend)
                        {
                            continue;
                        }
                        LedshowYQ.Utils.GroupSetupUtils utils = new LedshowYQ.Utils.GroupSetupUtils();
                        utils.CommShowNoticeMessage += new LedshowYQ.Utils.GroupSetupUtils.CommShowNoticeMessageHandler(OnCommShowNoticeMessage);
                        LedshowYQ.BrireLix.ScreenSendInfo showInfo = new LedshowYQ.BrireLix.ScreenSendInfo();
                        showInfo.ScreenInfo = node;
                        showInfo.ThreadType = threadType;
                        showInfo.OtherInfoLen = ThreadTypeMode;
                        showInfo.OtherInfo = ThreadTypeData;
                        showInfo.VMF = VMF;
                        showInfo.UAI = UAI;
                        showInfo.ShareSendProgramScreenNode = ShareSendScreenNode;
                        utils.ScreenSendInfo = showInfo;
                        taskGroup.Tasks.Add(utils);
                        i++;
                        // With GroupCount 4 and 10 screens to send, groups close after the 4th and
                        // 8th screen, and the last 2 form a third group below.
                        if (i % GobalData.GroupCount == 0)
                        {
                            taskGroups.Add(taskGroup);
                            taskGroup = new TaskGroup();
                        }
                    }
                    // When no screen is marked, i stays 0 and no empty group is added.
                    if (i % GobalData.GroupCount != 0)
                    {
                        taskGroups.Add(taskGroup);
                    }

                    //根据屏多少划分成组 然后多线程执行多组
                    foreach (TaskGroup r in taskGroups)
                    {
                        factory.Tasks.Add(r);
                    }
                }
                // The buttons are unlocked as soon as Execute returns. This path does not use
                // finishCount.
                factory.Execute();
                OnResetButtonEnable(true); 
                GobalData.MainForm.OnResetButtonEnable(true, GobalData.MainForm.ScreenNode.Obj.potocol_version);

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnGroupSend >ERROR > {0:s}", ex.Message);
            }

        }

        /// <summary>
        /// True for a row whose screen Send's program check leaves out of a program send (no screen,
        /// no ticked program, no valid program, overlapping videos).
        /// </summary>
        private bool IsLeftOutBySend(int index)
        {
            // The check runs only for program sends without a shared node, the same condition
            // under which OnSend checks rows.
            if (threadType != LedCommThreadType.PlayProgram || this.ShareSendScreenNode != null)
            {
                return false;
            }
            GobalData.ProgramsStatus checkStatus = GobalData.MainForm.CheckProgramsValid(ScreenTreeNodes[index]);
            // Any status whose enum value lies from Programs_InValidScreen to VideosOverLap
            // inclusive counts as left out. The four statuses OnSend rejects must therefore stay
            // inside that range.
            return checkStatus >= GobalData.ProgramsStatus.Programs_InValidScreen && checkStatus <= GobalData.ProgramsStatus.VideosOverLap;
        }

        /// <summary>
        /// 单个发
        /// </summary>
        /// <param name="screen"></param>
        private void OnSingleSend(ScreenNode screen)
        {
            try
            {
                if (screen != null)
                {
                    finishCount = 0;
                    TaskFactory factory = new TaskFactory();
                    LedshowYQ.Utils.GroupSetupUtils utils = new LedshowYQ.Utils.GroupSetupUtils();
                    utils.CommShowNoticeMessage += new LedshowYQ.Utils.GroupSetupUtils.CommShowNoticeMessageHandler(OnCommShowNoticeMessage);
                    LedshowYQ.BrireLix.ScreenSendInfo showInfo = new LedshowYQ.BrireLix.ScreenSendInfo();
                    showInfo.ScreenInfo = screen;
                    showInfo.ThreadType = threadType;
                    showInfo.OtherInfoLen = ThreadTypeMode;
                    showInfo.OtherInfo = ThreadTypeData;
                    showInfo.VMF = VMF;
                    showInfo.UAI = UAI;
                    showInfo.ShareSendProgramScreenNode = ShareSendScreenNode;
                    utils.ScreenSendInfo = showInfo;
                    factory.Tasks.Add(utils);
                    // Unlocks this form and the main form after Execute returns, passing this
                    // screen's potocol_version rather than that of the main form's current node.
                    factory.Execute();
                    OnResetButtonEnable(true);
                    GobalData.MainForm.OnResetButtonEnable(true, screen.Obj.potocol_version);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnSingleSend >ERROR > {0:s}", ex.Message);
            }

        }
        /// <summary>
        /// 获取发送处理
        /// </summary>
        /// <param name="csguid"></param>
        /// <param name="ip"></param>
        /// <param name="message"></param>
        /// <param name="processVal"></param>
        private void OnCommShowNoticeMessage(string csguid, string ip, string message, int processVal, object returnInfo)
        {
            try
            {
                logger.DebugFormat("IP >{0:s}>> {1:s}", ip, message);
                // Handles every task's progress reports. Each report gets a new thread that calls
                // OnUpdateProcess, which posts the change to the UI thread, so the reporting task
                // does not wait on the table.
                ThreadStart ts = () =>
                {
                    OnUpdateProcess(csguid, ip, processVal, message, returnInfo);
                };
                new Thread(ts).Start();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnCommShowNoticeMessage >ERROR > {0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Resends only rows that a send left short of 100 % with a status message (a failure, in
        /// any language), leaving out the screens that Send's program check leaves out; those rows
        /// are reset to "Connection card...". finishCount starts at the
        /// number of screens not being retried, so the buttons return once the retried ones finish.
        /// </summary>
        private void OnAgainSend(object sender, EventArgs e)
        {
            try
            {
                finishCount = 0;
                OnResetButtonEnable(false);
                GobalData.MainForm.OnResetButtonEnable(false, GobalData.MainForm.ScreenNode.Obj.potocol_version);
                int count = groupProgramTable.TableModel.Rows.Count;
                string result = "";
                List<ScreenNode> sns = new List<ScreenNode>();
                for (int i = 0; i < count; i++)
                {
                    result = groupProgramTable.TableModel.Rows[i].Cells[5].Text;
                    string csguid = groupProgramTable.TableModel.Rows[i].Cells[7].Text.Trim();
                    // A row is retried when its progress is under 100, its status text is not
                    // empty and IsLeftOutBySend does not exclude it. Cells[4].Data holds the int
                    // set by OnResetTable, or the 0 from OnLoadTable.
                    if ((int)groupProgramTable.TableModel.Rows[i].Cells[4].Data < 100 && !string.IsNullOrEmpty(result) && !IsLeftOutBySend(i))
                    {
                        // Only the first screen with this guid is queued. The row is reset to
                        // "Connection card..." whether or not a match was found.
                        var matches = screenList.Where(sn => sn.Obj.unique_identifier == csguid);
                        if (matches != null && matches.Count() > 0)
                        {
                            sns.Add(matches.ToList()[0]);
                        }
                        OnResetTable(i, 0, GobalData.allcatalog.GetString("Connection card") + "...");
                    }
                }
                // For example, 12 screens with 3 failures give finishCount 9 and totalCount 12.
                // The buttons unlock after 3 more completions. With no failures, nothing is
                // dispatched and the buttons come back at once.
                finishCount = screenList.Count - sns.Count;
                totalCount = screenList.Count;
                if (sns.Count <= 0)
                {
                    OnResetButtonEnable(true);
                    GobalData.MainForm.OnResetButtonEnable(true, GobalData.MainForm.ScreenNode.Obj.potocol_version);
                    return;
                }
                //群发
                // 发送节目
                Thread t = new Thread(() => OnGroupSend(sns));
                t.Start();
            }
            catch (Exception ex)
            {
                // On any error the buttons of both forms are unlocked again.
                OnResetButtonEnable(true);
                GobalData.MainForm.OnResetButtonEnable(true, GobalData.MainForm.ScreenNode.Obj.potocol_version);
                logger.ErrorFormat("OnAgainSend >ERROR > {0:s}", ex.Message);

            }

        }
        #endregion

        /// <summary>
        /// 设置按钮
        /// </summary>
        /// <param name="enable"></param>
        private void OnResetButtonEnable(bool enable)
        {
            try
            {

                // Invoke waits for the UI thread, so a worker calling this method goes on only
                // after the buttons are set.
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action<bool>(OnResetButtonEnable), new object[] { enable });

                    return; 

                }
                sendToolStripBtn.Enabled = enable;
                againSendToolStripBtn.Enabled = enable;
                // Enabling also turns on every row button. Disabling leaves row buttons as they
                // are; OnResetTable turns a row's button off when it updates that row.
                if (enable)
                {
                    int count = groupProgramTable.TableModel.Rows.Count;
                    for (int i = 0; i < count; i++)
                    {
                        groupProgramTable.TableModel.Rows[i].Cells[6].Enabled = true;
                    }
                }

            }
            catch (Exception ex)
            {
                // The catch calls this method again with true, so the buttons come back after an
                // error.
                OnResetButtonEnable(true);
                GobalData.MainForm.OnResetButtonEnable(true, GobalData.MainForm.ScreenNode.Obj.potocol_version);
                logger.ErrorFormat("OnResetButtonEnable >ERROR > {0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 处理窗口关闭事件
        /// 不是销毁，此处只做隐藏，可减少资源重复生成运用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // The main form keeps this instance as GroupForm on both the normal and the error
                // path.
                GobalData.MainForm.GroupForm = this;
                // closing a modal window only hides it; Mono enables its owner again only when it closes
                if (this.Modal)
                {
                    return;
                }
                this.Hide();
                e.Cancel = true;

            }
            catch (Exception ex)
            {
                GobalData.MainForm.GroupForm = this;
                this.Hide();
                e.Cancel = true;
                logger.ErrorFormat("OnFormClosing >ERROR > {0:s}", ex.Message);
            }
        }

        #region 窗体设计器生成的代码

        private System.ComponentModel.IContainer components = null;
        private ToolStrip toolStrip1;
        private ToolStripButton sendToolStripBtn;
        private ToolStripButton stopToolStripBtn;
        private ToolStripButton againSendToolStripBtn;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the table to fill the client area below a 40-pixel toolbar. Send is wired to
        /// OnSend, Send again to OnAgainSend, and form closing to OnFormClosing.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GroupSendForm));
            this.groupProgramTable = new XPTable.Models.Table();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.sendToolStripBtn = new System.Windows.Forms.ToolStripButton();
            this.stopToolStripBtn = new System.Windows.Forms.ToolStripButton();
            this.againSendToolStripBtn = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.groupProgramTable)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupProgramTable
            // 
            this.groupProgramTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupProgramTable.HeaderFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.groupProgramTable.Location = new System.Drawing.Point(0, 40);
            this.groupProgramTable.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupProgramTable.Name = "groupProgramTable";
            this.groupProgramTable.Size = new System.Drawing.Size(1016, 418);
            this.groupProgramTable.TabIndex = 0;
            this.groupProgramTable.Text = "table1";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sendToolStripBtn,
            this.stopToolStripBtn,
            this.againSendToolStripBtn});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1016, 40);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // sendToolStripBtn
            // 
            this.sendToolStripBtn.Image = ((System.Drawing.Image)(resources.GetObject("sendToolStripBtn.Image")));
            this.sendToolStripBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sendToolStripBtn.Name = "sendToolStripBtn";
            this.sendToolStripBtn.Size = new System.Drawing.Size(41, 37);
            this.sendToolStripBtn.Text = "Send";
            this.sendToolStripBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.sendToolStripBtn.Click += new System.EventHandler(this.OnSend);
            // 
            // stopToolStripBtn
            // 
            this.stopToolStripBtn.Image = ((System.Drawing.Image)(resources.GetObject("stopToolStripBtn.Image")));
            this.stopToolStripBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.stopToolStripBtn.Name = "stopToolStripBtn";
            this.stopToolStripBtn.Size = new System.Drawing.Size(39, 37);
            this.stopToolStripBtn.Text = "Stop";
            this.stopToolStripBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.stopToolStripBtn.Visible = false;
            // 
            // againSendToolStripBtn
            // 
            this.againSendToolStripBtn.Image = ((System.Drawing.Image)(resources.GetObject("againSendToolStripBtn.Image")));
            this.againSendToolStripBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.againSendToolStripBtn.Name = "againSendToolStripBtn";
            this.againSendToolStripBtn.Size = new System.Drawing.Size(77, 37);
            this.againSendToolStripBtn.Text = "Send again";
            this.againSendToolStripBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.againSendToolStripBtn.Click += new System.EventHandler(this.OnAgainSend);
            // 
            // GroupSendForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 458);
            this.Controls.Add(this.groupProgramTable);
            this.Controls.Add(this.toolStrip1);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.Name = "GroupSendForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "GroupSendForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.groupProgramTable)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}
