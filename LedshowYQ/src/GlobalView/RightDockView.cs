/*
 * Shows a table of screens with a progress bar and a result message for each, toolbar commands
 * that send to them, and a Log tab that filters the application log by date. Config stores the
 * screen list and the command type, rebuilds the table and starts a 500 ms timer whose tick calls
 * OnSend. OnSend checks the rows, disables the buttons and starts a worker thread running
 * OnGroupSend. OnGroupSend builds one GroupSetupUtils per checked screen, and their notices come
 * back through OnCommShowNoticeMessage, which finds the row by GUID. Table row i, screenList[i]
 * and ScreenTreeNodes[i] are matched by index, and worker threads change the UI only through
 * BeginInvoke or Invoke.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using System.Xml.Serialization;
using GNU.Gettext.WinForms;
using LedshowYQ.Model;
using LedshowYQ.BrireLix;
using log4net;
using Alrerel.Utils;
using Alrerel.Xml;
using LedshowYQ.CommView;
using LedshowYQ.GroupManageView;
using LedshowYQ.Utils;
using XPTable.Events;
using XPTable.Models;
using UIA.Utils;

namespace LedshowYQ.GlobalView
{
    public partial class RightDockView : UserControl
    {
        #region 全局定义

        /// <summary>
        /// log4net logger used by every catch block in this class; each catch logs the exception
        /// message and returns without rethrowing.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(typeof(RightDockView));

        #endregion

        #region 成员变量
        /// <summary>
        /// Container disposed by the Dispose override in the designer part, which skips it while it
        /// is null.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// Holds the original property values so each Localizer.Revert call can restore them before
        /// the next Localize pass.
        /// </summary>
        private ObjectPropertiesStore store = new ObjectPropertiesStore();

        #endregion

        /// <summary>
        /// Localizes the control in two passes, first under the "en" UI culture and then under the
        /// application language. Each pass reverts to the values kept in store and then applies
        /// GobalData.allcatalog.
        /// </summary>
        public RightDockView()
        {
            InitializeComponent();
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
            Localizer.Revert(this, store);
            Localizer.Localize(this, GobalData.allcatalog, store);
            // Replacing '_' with '-' turns a name such as "en_US" into the culture name "en-US";
            // the thread keeps this UI culture after the constructor returns.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
            Localizer.Revert(this, store);
            Localizer.Localize(this, GobalData.allcatalog, store);
        }
        #region 成员方法
        /// <summary>
        /// The whole toolbar stays disabled until Config finds at least one screen. The log search
        /// start date is set to one month before today.
        /// </summary>
        private void OnLoad(object sender, EventArgs e)
        {
            try
            {
                toolStrip1.Enabled = false;
                
                //开始日志默认为一个月的时间
                DateTime dateTime = DateTime.Now;
                int year = dateTime.Year;
                // January has no previous month in the same year, so it wraps to month 12 of the
                // year before.
                int month = dateTime.Month-1;
                if (month<1)
                {
                    year = dateTime.Year-1;
                    month = 12;
                }
                // Clamps the day to the length of the target month; for example, day 31 following
                // a 30-day month becomes 30, which keeps the DateTime constructor from throwing.
                int day = Math.Min(dateTime.Day, DateTime.DaysInMonth(year, month));
                // Setting Value raises OnStartTimeValueChanged, which changes it only if it is
                // later than today.
                startDtPik.Value = new DateTime(year, month, day);
            }
            catch (Exception err)
            {
                logger.ErrorFormat(string.Format("OnLoad >> ERROR>{0:s}", err.Message));
            }
        }

        /// <summary>
        /// Public entry point, also called by every toolbar command with its own type. It stores
        /// the screen list and type for OnSend, OnGroupSend and OnAgainSend, then schedules a send
        /// if there are rows.
        /// </summary>
        public void Config(IList<ScreenNode> screenList, LedCommThreadType threadType)
        {
            try
            {
                this.screenList = screenList;
                this.threadType = threadType;
                
                // Rebuilds the table from scratch, so progress and results from an earlier send
                // are cleared; rows follow screenList order.
                OnLoadTable();

                // With no rows, both the table and the send buttons are disabled and no timer is
                // started.
                if (groupProgramTable.TableModel == null || groupProgramTable.TableModel.Rows.Count <= 0)
                {
                    groupProgramTable.Enabled = false;
                    OnResetCommButtonEnable(false);
                }else
                {
                    groupProgramTable.Enabled = true;
                    OnResetCommButtonEnable(true);
                    // A fresh timer is created on every Config call. The previous one is
                    // stopped and disposed first.
                    if (timer != null)
                    {
                        timer.Stop();
                        timer.Dispose();
                    }
                    // System.Timers.Timer raises Elapsed on a thread-pool thread, so OnSend runs
                    // off the UI thread. OnSend stops the timer first, so each Config call leads
                    // to one send about 500 ms later.
                    timer = new System.Timers.Timer();
                    timer.Interval = 500;
                    timer.AutoReset = true;
                    timer.Enabled = true;
                    timer.Elapsed += OnBroadTimerElapsed;
                }
            }
            catch (Exception err)
            {
                logger.ErrorFormat(string.Format("Config >> ERROR>{0:s}", err.Message));
            }
        }

        /// <summary>
        /// Timer callback; it passes null for sender and args, and OnSend uses neither.
        /// </summary>
        private void OnBroadTimerElapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                OnSend(null, null);
            }
            catch (Exception err)
            {
                logger.ErrorFormat(string.Format("OnBroadTimerElapsed >> ERROR>{0:s}", err.Message));
            }
        }

        /// <summary>
        /// Columns by index: 0 checkbox, 1 name, 2 IP, 3 progress, 4 result, 5 GUID. Other methods
        /// read cells by these fixed indexes.
        /// </summary>
        private void OnLoadTable()
        {
            try
            {
                groupProgramTable.BeginUpdate();
                //表结构
                var checkBoxColumn = new CheckBoxColumn("", 16);
                var nameColumn = new TextColumn(LedshowYQ.Class.UpdateLanguage.UpdateLanguageValue(GobalData.allcatalog.GetString("ScreenName")), 88) { Editable = false };
                var ipColumn = new TextColumn(LedshowYQ.Class.UpdateLanguage.UpdateLanguageValue(GobalData.allcatalog.GetString("IP")), 1) { Editable = false };
                var progressColumn = new ProgressBarColumn(LedshowYQ.Class.UpdateLanguage.UpdateLanguageValue(GobalData.allcatalog.GetString("Progress")), 50) { Editable = false };
                var resultColumn = new TextColumn(LedshowYQ.Class.UpdateLanguage.UpdateLanguageValue(GobalData.allcatalog.GetString("Result")), 120) { Editable = false };
                var guidColumn = new TextColumn(LedshowYQ.Class.UpdateLanguage.UpdateLanguageValue(GobalData.allcatalog.GetString("Guid")), 1) {Editable = false };
                groupProgramTable.ColumnModel = new ColumnModel(new Column[] { checkBoxColumn, nameColumn, ipColumn, progressColumn, resultColumn, guidColumn });
                // The IP and GUID columns are hidden. The GUID in column 5 is the key that
                // OnCellCheckChanged, OnUpdateProcess and OnAgainSend use to map a row back to its
                // screen.
                groupProgramTable.ColumnModel.Columns[2].Visible = false;
                groupProgramTable.ColumnModel.Columns[5].Visible = false;
                //默认数据
                int count = screenList.Count;
                var rows = new Row[count];
                for (int i = 0; i < count; i++)
                {
                    ScreenNode screenNode = screenList[i];
                    rows[i] = new Row();
                    // Cell order must match the column order. The checkbox starts from the
                    // screen's IsSend, progress starts at 0 and the result starts empty; the name
                    // cell shows "root_name/name".
                    var cells = new Cell[]
                        {
                            new Cell("", screenNode.IsSend),
                            new Cell(String.Format("{0:s}/{1:s}", screenNode.Obj.root_name, screenNode.Obj.name.Trim())),
                            new Cell(screenNode.Obj.ip),
                            new Cell(0),
                            new Cell(""),
                            new Cell(screenNode.Obj.unique_identifier),
                        };
                    rows[i].Cells.AddRange(cells);
                }
                var tableModel = new TableModel(rows);
                tableModel.RowHeight = 21;
                groupProgramTable.TableModel = tableModel;
                groupProgramTable.EndUpdate();
                // The handler is attached after EndUpdate, so setting the initial checkbox values
                // does not raise it.
                groupProgramTable.CellCheckChanged += OnCellCheckChanged;
            }
            catch (Exception err)
            {
                logger.ErrorFormat(string.Format("OnLoadTable >> ERROR>{0:s}", err.Message));
            }
        }

        /// <summary>
        /// Keeps each screen's IsSend in step with its checkbox by matching the row's column-5 GUID
        /// against unique_identifier. Only the first matching screen is changed, and OnGroupSend
        /// skips screens whose IsSend is false.
        /// </summary>
        private void OnCellCheckChanged(object sender, CellCheckBoxEventArgs e)
        {
            try
            {
                var row = e.Cell.Row.Index;
                string guid = groupProgramTable.TableModel.Rows[row].Cells[5].Text.Trim();
                foreach (ScreenNode screenNode in screenList)
                {
                    if (screenNode.Obj.unique_identifier.Equals(guid))
                    {
                        screenNode.IsSend = e.Cell.Checked;
                        break;
                    }

                }
            }
            catch (Exception err)
            {
                logger.ErrorFormat(string.Format("OnCellCheckChanged >> ERROR>{0:s}", err.Message));
            }
        }

        /// <summary>
        /// Posts the change to the UI thread with BeginInvoke, so any thread may call it, and the
        /// call returns before the row changes. Column 4 is overwritten only when result is
        /// non-empty, so passing "" resets the bar to 0 but keeps the last message. index must be a
        /// valid row.
        /// </summary>
        private void OnResetTable(int index, int precess, string result)
        {
            try
            {

                MethodInvoker methodInvoker = delegate
                {
                    groupProgramTable.BeginUpdate();
                    groupProgramTable.TableModel.Rows[index].Cells[3].Data = precess;
                    if (!string.IsNullOrEmpty(result))
                    {
                        groupProgramTable.TableModel.Rows[index].Cells[4].Text = result;
                    }
                    groupProgramTable.EndUpdate();
                };
                BeginInvoke(methodInvoker);
            }
            catch (Exception err)
            {
                logger.ErrorFormat(string.Format("OnResetTable >> ERROR>{0:s}", err.Message));
            }
        }

        /// <summary>
        /// Searches the rows on the UI thread for the column-5 GUID that equals csguid, then hands
        /// off to OnResetTable, which posts once more. If no row matches, the update is dropped.
        /// </summary>
        private void OnUpdateProcess(string csguid, string ip, int processval, string result)
        {
            try
            {
                MethodInvoker methodInvoker = delegate
                {
                    string guid = "";
                    var rowCount = groupProgramTable.TableModel.Rows.Count;
                    for (int i = 0; i < rowCount; i++)
                    {
                        guid = groupProgramTable.TableModel.Rows[i].Cells[5].Text.Trim();
                        if (guid == csguid)
                        {
                            OnResetTable(i, processval, result);
                            break;
                        }
                    }
                };
                BeginInvoke(methodInvoker);
            }
            catch (Exception err)
            {
                logger.ErrorFormat(string.Format("OnUpdateProcess >> ERROR>{0:s}", err.Message));
            }
        }

        /// <summary>
        /// Handler for each GroupSetupUtils notice. It writes "IP &gt;address&gt;&gt; message" to
        /// the application log read by OnSearch and to log4net. It then passes processVal and the
        /// same message to the screen's row.
        /// </summary>
        private void OnCommShowNoticeMessage(string csguid, string ip, string message, int processVal, object returnInfo)
        {
            string msg = "";
            try
            {
                msg = string.Format("IP >{0:s}>> {1:s}", ip, message);
                //记录日志
                GobalData.AddLog(msg);
                logger.InfoFormat(msg);
                OnUpdateProcess(csguid, ip, processVal, message);
            }
            catch (Exception err)
            {
                logger.ErrorFormat(string.Format("OnCommShowNoticeMessage >> ERROR>{0:s}", err.Message));
            }
        }


        /// <summary>
        /// 群组发送
        /// </summary>
        /// <param name="screenLists"></param>
        private void OnGroupSend(IList<ScreenNode> screenLists)
        {
            // Runs on a worker thread started by OnSend or OnAgainSend. ssinfo is declared outside
            // the loop, so after the loop it holds the last screen queued; that screen's protocol
            // version is used when the buttons are enabled again.
            var ssinfo = new ScreenSendInfo();
            try
            {
                var taskFactory = new TaskFactory();
                
       
                foreach (ScreenNode node in screenLists)
                {
                    // Unchecked screens are skipped here even when OnSend or OnAgainSend passed
                    // them in.
                    if (!node.IsSend) continue;

                    //根据不同类型进行操作
                    var groupSetupUtils = new GroupSetupUtils();
                    // Each screen gets its own GroupSetupUtils, whose notices update the matching
                    // row through OnCommShowNoticeMessage.
                    groupSetupUtils.CommShowNoticeMessage += OnCommShowNoticeMessage;
                    ssinfo = new ScreenSendInfo();
                    ssinfo.ScreenInfo = node;
                    ssinfo.ThreadType = threadType;
                    // ThreadTypeMode and ThreadTypeData are attached to every send type, not only
                    // brightness. They keep the values the last brightness dialog stored.
                    ssinfo.OtherInfoLen = ThreadTypeMode;
                    ssinfo.OtherInfo = ThreadTypeData;
                    groupSetupUtils.ScreenSendInfo = ssinfo;
                    taskFactory.Tasks.Add(groupSetupUtils);
                }

                // Both branches enable the buttons again. When no ScreenInfo is available,
                // protocol version 2 is used, the same value OnSend uses.
                if (taskFactory.Tasks.Count > 0)
                {
                    OnResetButtonEnable(true, ssinfo.ScreenInfo.Obj.potocol_version);
                }
                else
                {
                    OnResetButtonEnable(true, ssinfo.ScreenInfo != null ? ssinfo.ScreenInfo.Obj.potocol_version : 2);
                }
            }
            catch (Exception err)
            {
                logger.ErrorFormat(string.Format("OnGroupSend >> ERROR>{0:s}", err.Message));
                OnResetButtonEnable(true, ssinfo.ScreenInfo != null ? ssinfo.ScreenInfo.Obj.potocol_version : 2);
            }
        }

        /// <summary>
        /// 发送
        /// </summary>
        private void OnSend(object sender, EventArgs e)
        {
            // Runs on the timer thread. It stops the timer, checks the rows, disables the send
            // buttons and starts OnGroupSend on a new thread with the screens to send.
            try
            {
                if (timer != null)
                {
                    timer.Stop();
                }
                if (groupProgramTable == null || groupProgramTable.TableModel == null ||
                    groupProgramTable.TableModel.Rows == null)
                {
                    return;
                }
                var count = groupProgramTable.TableModel.Rows.Count;
                if (count <= 0) return;
                // For program sends, the FTP work folder under the project path is created or
                // emptied of temp files, and the main form saves its config settings XML, before
                // any screen is checked.
                if (threadType == LedCommThreadType.PlayProgram)
                {
                    //生成配置文件
                    if (!Directory.Exists(GobalData.ProjectPath + GobalData.projectFtpPath))
                    {
                        Directory.CreateDirectory(GobalData.ProjectPath + GobalData.projectFtpPath);
                    }
                    else//先删除目录下临时文件
                    {
                        UtiltsHelper.OnDeleteTmpFiles(GobalData.ProjectPath + GobalData.projectFtpPath);
                    }
                    GobalData.MainForm.OnSaveConfigSettingsXmlDoc();
                }
                //根据类型进行发送
                OnResetButtonEnable(false,2); 
                IList<ScreenNode> sns = new List<ScreenNode>();
                // Program sends check each row's tree node with CheckProgramsValid.
                // ScreenTreeNodes must have at least as many entries as there are rows, in the
                // same order. A failed check writes its message with 0 progress and leaves that
                // screen out; rows that pass keep their earlier text until notices arrive.
                if(threadType == LedCommThreadType.PlayProgram)
                {
                    for (int i = 0; i < count; i++)
                    {
                        GobalData.ProgramsStatus programsValid = GobalData.MainForm.CheckProgramsValid(ScreenTreeNodes[i], false);
                        if (programsValid == GobalData.ProgramsStatus.Programs_InValidScreen)
                        {
                            OnResetTable(i, 0, GobalData.allcatalog.GetString("Please Select a Screen Node!"));
                            continue;
                        }
                        if (programsValid == GobalData.ProgramsStatus.Programs_NoSelectProgram)
                        {
                            OnResetTable(i, 0, GobalData.allcatalog.GetString("There is no selected program under this screen, please send again after selected program!"));
                            continue;
                        }
                        if (programsValid == GobalData.ProgramsStatus.Programs_NoValid)//无效
                        {
                            OnResetTable(i, 0, GobalData.allcatalog.GetString("No zone or there's no playing files in the zone!"));
                            continue;
                        }
                        if (programsValid == GobalData.ProgramsStatus.VideosOverLap)
                        {
                            OnResetTable(i, 0, GobalData.allcatalog.GetString("Video don't allow overlap!"));
                            continue;
                        }
                        sns.Add(screenList[i]);
                    }
                }else
                {
                    // Other types reset every bar to 0, keeping the message because "" is passed,
                    // and send the whole list; OnGroupSend still filters it by IsSend.
                    for (int i = 0; i < count; i++)
                    {
                        OnResetTable(i, 0, "");
                    }
                    sns = screenList;
                }
                
                // A dedicated thread lets this method return at once. The buttons disabled above
                // stay disabled until OnGroupSend enables them.
                var task = new Thread(delegate()  { OnGroupSend(sns); });
                task.Start();
            }
            catch (Exception err)
            {
                logger.ErrorFormat(string.Format("OnSend >> ERROR>{0:s}", err.Message));
                // A failure before the thread starts enables the buttons again so the toolbar is
                // not left locked.
                OnResetButtonEnable(true, 2);
            }
        }

        /// <summary>
        /// 音量调节
        /// </summary>
        private void OnSetVolume(object sender, EventArgs e)
        {
            // A screen must be selected in the main form's left tree, but that screen only
            // supplies the starting value; the chosen volume is applied to every screen in
            // screenList.
            try
            {
                if (screenList == null)
                {
                    return;
                }
                TreeNode selectNode = GobalData.MainForm.LeftView.treePanelView.programTreeView.SelectedNode;
                TreeNode tn = GobalData.GetScreenNode(selectNode);
                if (tn == null)
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("Please Select a Screen Node!"));
                    return;
                }

                var screenNode = (ScreenNode)tn.Tag;
                ScreenType sn = screenNode.Obj;
                var form = new GroupSetVolumeForm();
                form.Icon = GobalData.MainForm.Icon;
                // Falls back to the application's VideoVolume when the selected screen has no Obj.
                form.Volume = sn != null ? sn.volume : GobalData.AppSoftConfigInfo.VideoVolume;
                if (form.ShowDialog() == DialogResult.OK)
                {
                    var volume = form.Volume;
                    // On OK, the volume goes to the application config, to each screen's Obj and
                    // to every video unit of each VideoNode directly under a ProgramInfoNode.
                    // Program nodes without children are skipped.
                    GobalData.AppSoftConfigInfo.VideoVolume = volume;
                    //同时设置普通节目、视频中，配置文件内容
                    foreach (var screenNode1 in screenList)
                    {
                        //普通节目中的视频
                        screenNode1.Obj.volume = volume;
                        foreach (var o in screenNode1.Children)
                        {
                            if (o is ProgramInfoNode)
                            {
                                
                                var node = (ProgramInfoNode)o;
                                if (node.Children == null || node.Children.Count <= 0)
                                {
                                    continue;
                                }
                            
                                foreach (var o1 in node.Children)
                                {
                                    
                                    if (o1 is VideoNode)
                                    {
                                        var row = (VideoNode)o1;
                                        foreach (VideoUnitType vd in row.Obj.video_unit)
                                        {
                                            vd.volume = volume;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Rebuilds the table and schedules a SetVolume send through the timer.
                    Config(screenList, LedCommThreadType.SetVolume);
                }
            }
            catch (Exception err)
            {
                logger.ErrorFormat(string.Format("OnSetVolume >> ERROR>{0:s}", err.Message));
            }
        }

        /// <summary>
        /// 亮度调节
        /// </summary>
        private void OnSetBrightness(object sender, EventArgs e)
        {
            // Opens the brightness dialog for the screen selected in the left tree, with the
            // global screen nodes available to it.
            try
            {
                if (screenList == null)
                {
                    return;
                }
                TreeNode selectNode = GobalData.MainForm.LeftView.treePanelView.programTreeView.SelectedNode;
                TreeNode tn = GobalData.GetScreenNode(selectNode);
                if (tn == null)
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("Please Select a Screen Node!"));
                    return;
                }

                var screenNode = (ScreenNode)tn.Tag;
                string titleMsg = GobalData.allcatalog.GetString("Group adjust brightness");
                var brightnessForm = new BrightnessForm(screenNode, true);
                brightnessForm.Icon = GobalData.MainForm.Icon;
                brightnessForm.Text = titleMsg;
                brightnessForm.ScreenNodes = GobalData.ScreenNodes;
                if (brightnessForm.ShowDialog() == DialogResult.OK)
                {
                    // Config only schedules the send. The mode and value stored right after it are
                    // read when the timer fires and OnGroupSend copies them into each
                    // ScreenSendInfo.
                    Config(screenList, LedCommThreadType.Brightness);
                    //群组默认所有亮度数据只发一份
                    ThreadTypeMode = brightnessForm.mode;
                    ThreadTypeData = brightnessForm.lightVal;
                }
            }
            catch (Exception err)
            {
                logger.ErrorFormat(string.Format("OnSetBrightness >> ERROR>{0:s}", err.Message));
            }
        }

        /// <summary>
        /// 校正时间
        /// </summary>
        private void OnCorrectionTime(object sender, EventArgs e)
        {
            // Schedules a CorrectSysTime send to the current screen list; no dialog is shown.
            try
            {
                if (screenList == null)
                {
                    return;
                }
                Config(screenList, LedCommThreadType.CorrectSysTime);
            }
            catch (Exception err)
            {
                logger.ErrorFormat(string.Format("OnCorrectionTime >> ERROR>{0:s}", err.Message));
            }
        }

        /// <summary>
        /// 播放节目
        /// </summary>
        private void OnSendProgram(object sender, EventArgs e)
        {
            // Schedules a PlayProgram send, the only type for which OnSend prepares the FTP folder
            // and checks each screen's programs.
            try
            {
                if (screenList == null)
                {
                    return;
                }
                Config(screenList, LedCommThreadType.PlayProgram);
            }
            catch (Exception err)
            {
                logger.ErrorFormat(string.Format("OnSendProgram >> ERROR>{0:s}", err.Message));
            }
        }

        /// <summary>
        /// 再次发送
        /// </summary>
        private void OnAgainSend(object sender, EventArgs e)
        {
            // Resends without calling Config, so threadType, ThreadTypeMode and ThreadTypeData
            // from the previous send are reused and no timer is involved.
            try
            {
                if (groupProgramTable == null || groupProgramTable.TableModel == null || groupProgramTable.TableModel.Rows == null)
                {
                    return;
                }
                var rs = groupProgramTable.TableModel.Rows.Count;
                if (rs <= 0) return;

                var sns = new List<ScreenNode>();
                for (int i = 0; i < rs; i++)
                {

                    // A row is resent when a send left it short of 100 % with a status message (a
                    // failure, in any language). Each such row's screen is found by GUID, and the
                    // row is reset to "Connection card..." before the resend starts.
                    string result = groupProgramTable.TableModel.Rows[i].Cells[4].Text;
                    string guid = groupProgramTable.TableModel.Rows[i].Cells[5].Text.Trim();
                    // Column 3 must hold an int, as OnLoadTable and OnResetTable store it. For
                    // example, a row at 40 with any message is picked, while a row at 100 or a row
                    // with empty text is not.
                    if ((int)groupProgramTable.TableModel.Rows[i].Cells[3].Data < 100 && !string.IsNullOrEmpty(result))
                    {
                        // Only the first screen with that GUID is taken; the row's text is reset
                        // even when no screen matches.
                        IEnumerable<ScreenNode> filterNodes = screenList.Where(T => T.Obj.unique_identifier == guid);
                        if (filterNodes != null && filterNodes.Count() > 0)
                        {
                            sns.Add(filterNodes.ToList()[0]);
                        }
                        OnResetTable(i, 0, GobalData.allcatalog.GetString("Connection card") + "...");
                    }
                }
                // If no row qualifies, OnGroupSend gets an empty list, queues nothing and still
                // enables the buttons.
                var task = new Thread(delegate() { OnGroupSend(sns); });
                task.Start();
            }
            catch (Exception err)
            {
                logger.ErrorFormat(string.Format("OnAgainSend >ERROR > {0:s}", err.Message));
            }
        }

        /// <summary>
        /// 查询日志
        /// </summary>
        private void OnSearch(object sender, EventArgs e)
        {
            // Rebuilds the Log tab from the application log, keeping entries whose leading date
            // lies between the two picker dates, both days included.
            try
            {

                logRichTextBox.Text = "";
                DateTime sTime = new DateTime(startDtPik.Value.Year, startDtPik.Value.Month, startDtPik.Value.Day);
                DateTime eTime = new DateTime(endDtPik.Value.Year, endDtPik.Value.Month, endDtPik.Value.Day);
                string[] logs = GobalData.Logs();
                // Only the newest LogDisplayCount entries are scanned. For example, with a limit
                // of 500 and 1200 entries, skipCount is 700 and i runs from 1199 down to 700, so
                // the output lists the last entries first.
                int skipCount = logs.Count() > GobalData.LogDisplayCount ? logs.Count() - GobalData.LogDisplayCount : 0;
                int startIndex = skipCount;
                int endIndex = (logs.Count() - 1);
                for (int i = endIndex; i >= startIndex; --i)
                {
                    string log = logs[i];
                    // Entries shorter than 15 characters are skipped without being parsed.
                    if (log.Length < 15)
                    {
                        continue;
                    }
                    string logTimeStr = log.Substring(0, 10);
                    // The first ten characters are parsed with DateTime.Parse under the current
                    // culture. Text it cannot parse throws, and the catch ends the search with the
                    // lines added so far.
                    var logTime = DateTime.Parse(logTimeStr);
                    int startResult = logTime.CompareTo(sTime);
                    int endResult = eTime.CompareTo(logTime);
                    // Both times are whole days, so the range includes its endpoints; a start date
                    // after the end date shows nothing.
                    if (startResult < 0) continue;
                    if (endResult < 0) continue;
                    logRichTextBox.Text += log + "\n";
                }
            }
            catch (Exception err)
            {
                logger.ErrorFormat(string.Format("OnSearch >ERROR > {0:s}", err.Message));
            }
        }

        /// <summary>
        /// Keeps the start date from being later than today. Setting Value raises this handler
        /// again, but the second pass sees today and stops.
        /// </summary>
        private void OnStartTimeValueChanged(object sender, EventArgs e)
        {
            DateTime sTime = new DateTime(startDtPik.Value.Year, startDtPik.Value.Month, startDtPik.Value.Day, 0, 0, 0);
            DateTime eTime = new DateTime(endDtPik.Value.Year, endDtPik.Value.Month, endDtPik.Value.Day, 0, 0, 0);
            DateTime now = DateTime.Now;
            var curDt = new DateTime(now.Year, now.Month, now.Day, 0, 0, 0);

            if (sTime.CompareTo(curDt) > 0)
            {
                startDtPik.Value = curDt;
            }
        }

        /// <summary>
        /// Keeps the end date from being later than today in the same way; only future dates are
        /// clamped.
        /// </summary>
        private void OnEndTimeValueChanged(object sender, EventArgs e)
        {
            DateTime sTime = new DateTime(startDtPik.Value.Year, startDtPik.Value.Month, startDtPik.Value.Day, 0, 0, 0);
            DateTime eTime = new DateTime(endDtPik.Value.Year, endDtPik.Value.Month, endDtPik.Value.Day, 0, 0, 0);
            DateTime now = DateTime.Now;
            var curDt = new DateTime(now.Year, now.Month, now.Day, 0, 0, 0);

            if (eTime.CompareTo(curDt) > 0)
            {
                endDtPik.Value = curDt;
            }
        }

        /// <summary>
        /// 重置通讯按钮使能
        /// </summary>
        private void OnResetCommButtonEnable(bool enable)
        {
            // Invoke runs the change on the UI thread and waits for it. Enables or disables the
            // five send buttons and the strip together. On an exception it calls itself with true
            // before logging.
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new Action<bool>(OnResetCommButtonEnable), new object[] { enable });
                    return;
                }
                againSendToolStripBtn.Enabled = enable;
                volumeToolStripBtn.Enabled = enable;
                brightnessToolStripBtn.Enabled = enable;
                correctionTimeToolStripBtn.Enabled = enable;
                sendProgramToolStripBtn.Enabled = enable;
                toolStrip1.Enabled = enable;
            }
            catch (Exception err)
            {
                OnResetCommButtonEnable(true);
                logger.ErrorFormat(string.Format("OnResetCommButtonEnable >> ERROR>{0:s}", err.Message));
            }
        }

        /// <summary>
        /// Sets this control's buttons and then the main form's send and edit-program buttons,
        /// passing the protocol version on. Invoke lets the worker thread in OnGroupSend call it.
        /// </summary>
        private void OnResetButtonEnable(bool enable, int potocol)
        {
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new Action<bool, int>(OnResetButtonEnable), new object[] { enable, potocol });
                    return;
                }
                OnResetCommButtonEnable(enable);
                GobalData.MainForm.OnResetButtonEnable(enable, potocol, false);
                GobalData.MainForm.OnResetEditProgramButtonEnable(enable, potocol);
            }
            catch (Exception err)
            {
                OnResetButtonEnable(true, potocol);
                logger.ErrorFormat(string.Format("OnResetButtonEnable >> ERROR>{0:s}", err.Message));
            }
        }

        #region 成员变量
        #region 发送区域
        /// <summary>
        /// Set by Config. Its order defines the table rows, and the same list instance is read by
        /// the sends, so IsSend and volume changes are visible to them.
        /// </summary>
        private IList<ScreenNode> screenList;
        /// <summary>
        /// Command type of the last Config call; OnSend and OnGroupSend read it, and OnAgainSend
        /// reuses it.
        /// </summary>
        private LedCommThreadType threadType;
        /// <summary>
        /// Created by Config and stopped by OnSend; each Config call disposes the previous timer
        /// before replacing it.
        /// </summary>
        private System.Timers.Timer timer;
        #endregion

        #region 全局变量
        /// <summary>
        /// Copied into ScreenSendInfo.OtherInfoLen for every screen sent; set from the brightness
        /// dialog's mode.
        /// </summary>
        public int ThreadTypeMode { get; set; }



        /// <summary>
        /// Copied into ScreenSendInfo.OtherInfo for every screen sent; set from the brightness
        /// dialog's value.
        /// </summary>
        public byte[] ThreadTypeData { get; set; }



        /// <summary>
        /// Set from outside this control; OnSend reads it by row index for program sends.
        /// </summary>
        public IList<TreeNode> ScreenTreeNodes { get; set; }


        #endregion
        #endregion
        #endregion
        /// <summary>
        /// On a left click while focus is outside this control, the panel selects the next tab-stop
        /// control after this one, searching nested controls without wrapping.
        /// </summary>
        private void kryptonPanel_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (!ContainsFocus) kryptonPanel.SelectNextControl(this, true, true, true, false);
            }
        }
    }
}
