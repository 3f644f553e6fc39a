/*
 * Lets the user build an ordered list of .mp3 files for one screen node and send it to the device
 * as an upload, a play command or a stop command. Config loads sNode.Audios.Items into the grid,
 * and the add, move and delete handlers keep grid rows and Items at the same indexes. Each device
 * action fills the shared screensendinfo, builds an object array and starts the one
 * BackgroundWorker, whose DoWork hands the job to GroupSetupUtils. Play and upload first build a
 * native audio list in datas with create_manage_audio and add_manage_audio. While a job runs the
 * form is disabled and device messages are held in resultInfo; the completion handler frees datas,
 * re-enables the form and shows the held message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Drawing.Imaging;
using System.IO;

using LedshowYQ.Model;
using LedshowYQ.BrireLix;
using LedshowYQ.Utils;
using Alrerel.Xml;
using Alrerel.Utils.Helper;
using GNU.Gettext.WinForms;
using LedshowYQ.CommView;
using CCWin;
using LeshowSecondCommand;

namespace LedshowYQ.CommView
{
    /// <summary>
    /// 音频管理
    /// </summary>
    public class AudioManageForm : Form
    {
        /// <summary>
        /// The handlers' catch blocks log only ex.Message here and do not rethrow, so a step that
        /// fails partway leaves the grid and playlist as they were at that moment.
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private ToolStrip bgMusicToolStrip;
        private ToolStripButton toolStpBtnOpen;
        private ToolStripSeparator toolStripSeparator27;
        private ToolStripButton toolStpBtnUp;
        private ToolStripButton toolStpBtnDown;
        private ToolStripButton toolStpBtnDelete;
        private ToolStripSeparator toolStripButton1;
        /// <summary>
        /// The screen whose playlist is edited. Config sets it, and the other handlers read
        /// sNode.Audios and sNode.Obj, so Config has to run before any toolbar or grid action.
        /// </summary>
        private ScreenNode sNode;
        private GroupSetupUtils groupSetupUtils;
        /// <summary>
        /// Holds the texts the Localizer replaced, so that Revert can put them back before the next
        /// Localize pass.
        /// </summary>
        private ObjectPropertiesStore store = new ObjectPropertiesStore();
        /// <summary>
        /// One worker runs every device job. Each handler returns without starting a job when
        /// IsBusy is true, so two jobs never run at once.
        /// </summary>
        private BackgroundWorker bgWorker;
        /// <summary>
        /// One instance reused by every job. Handlers set ScreenInfo and ThreadType on it, and
        /// DoWork reads ThreadType from this field and passes this same object to GroupSetupUtils.
        /// </summary>
        private ScreenSendInfo screensendinfo = new ScreenSendInfo();
        /// <summary>
        /// The newest device message received while the worker was busy. It is translated and shown
        /// when the job completes.
        /// </summary>
        private string resultInfo;
        /// <summary>
        /// The returnInfo of that same message when it is a string, otherwise an empty string.
        /// </summary>
        private string resultOutput;
        private Button uploadBtn;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel toolStripStatusLabel;
        private IntPtr handle;
        private DataGridView audioDataGridView;
        private DataGridViewTextBoxColumn pathColumn;
        private DataGridViewImageColumn playBtnColumn;
        private Button cancelBtn;
        /// <summary>
        /// Native list handle returned by create_manage_audio for the current play or upload job.
        /// IntPtr.Zero means no list is held.
        /// </summary>
        private IntPtr datas;
        /// <summary>
        /// playImg and stopPlayImg are the two icons used in column 1. Every row's cell points to
        /// the same two Image objects, which OnClosed disposes.
        /// </summary>
        private System.Drawing.Image playImg = null;
        private System.Drawing.Image stopPlayImg = null;
        private ToolStrip toolStrip1;
        private ToolStripButton playBtn;
        private ToolStripButton stopBtn;
        private ToolStripDropDownButton playModeToolStripButton;
        private ToolStripMenuItem playInOrderToolStripMenuItem;
        private ToolStripMenuItem singleCycleToolStripMenuItem;
        private ToolStripMenuItem loopToolStripMenuItem;
        private DataGridViewImageColumn dataGridViewImageColumn1;
        private DataGridViewImageColumn dataGridViewImageColumn2;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Sets up the controls, localizes them, creates the window handle, hooks the device notice
        /// event and the worker events, and loads the two row icons. The constructor has no try
        /// block, so if either icon file is missing, Image.FromFile throws out of the constructor.
        /// </summary>
        public AudioManageForm()
        {
            InitializeComponent();
            // Each culture pass first reverts the texts remembered in store, then localizes again,
            // so the passes replace each other's translations instead of stacking. The English
            // pass runs before the user's language.
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
            GNU.Gettext.WinForms.Localizer.Revert(this, store);
            GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);

            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
            GNU.Gettext.WinForms.Localizer.Revert(this, store);
            GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);
            // Reading Handle creates the window handle now. Invoke and BeginInvoke from the worker
            // callbacks need it, even before the form is shown.
            handle = this.Handle;

            // GroupSetupUtils reports device messages through this event. OnCommShowNoticeMessage
            // then decides whether to hold a message for later or show it at once.
            groupSetupUtils = new GroupSetupUtils();
            groupSetupUtils.CommShowNoticeMessage += new GroupSetupUtils.CommShowNoticeMessageHandler(OnCommShowNoticeMessage);
            bgWorker = new BackgroundWorker();
            // DoWork calls ReportProgress, and BackgroundWorker throws InvalidOperationException
            // from that call unless WorkerReportsProgress is true. Cancellation is off, so a
            // started job always runs to its end.
            bgWorker.WorkerReportsProgress = true;
            bgWorker.WorkerSupportsCancellation = false;
            // Each handler is removed before it is added, so a repeated setup still leaves exactly
            // one subscription per event.
            bgWorker.DoWork -= new DoWorkEventHandler(OnDoWorkAnimate);
            bgWorker.DoWork += new DoWorkEventHandler(OnDoWorkAnimate);
            bgWorker.ProgressChanged -= new ProgressChangedEventHandler(OnUpdatePropress);
            bgWorker.ProgressChanged += new ProgressChangedEventHandler(OnUpdatePropress);
            bgWorker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(OnRunwWorkerCompleted);
            bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnRunwWorkerCompleted);

            // This runs after the Localizer passes, so the title comes from these two catalog
            // lookups and not from the designer text.
            this.Text = GobalData.allcatalog.GetString("Audio") + GobalData.allcatalog.GetString("Management");
            // Image.FromFile keeps the file open until the image is disposed, which OnClosed does.
            playImg = System.Drawing.Image.FromFile(GobalData.appPath + "/image/play.png");
            stopPlayImg = System.Drawing.Image.FromFile(GobalData.appPath + "/image/stopPlay.png");

        }

        /// <summary>
        /// Fills the grid from the node's playlist. Afterwards grid rows and sNode.Audios.Items
        /// line up index for index.
        /// </summary>
        public void Config(ScreenNode node)
        {
            try
            {
                sNode = node;
                // A null or empty playlist is replaced by a fresh empty list, so later Add and
                // RemoveAt calls always have a list to work on.
                if (sNode.Audios == null || sNode.Audios.Items == null || sNode.Audios.Items.Count <= 0)
                {
                    sNode.Audios = new RootAudio();
                    sNode.Audios.Items = new List<AudioManageType>();
                }
                else
                {
                    // Rows are appended to whatever the grid already holds. A second Config call
                    // on the same form would therefore list the playlist twice.
                    foreach (AudioManageType audio in sNode.Audios.Items)
                    {
                        audioDataGridView.Rows.Add();
                        audioDataGridView.Rows[this.audioDataGridView.Rows.Count - 1].Cells[0].Value = audio.file_path;
                    }
                    audioDataGridView.ClearSelection();
                    // The else branch only runs with at least one item, so row 0 exists here.
                    audioDataGridView.Rows[0].Selected = true;
                }
                // Play mode is idle when the window opens, so only the play button shows.
                stopBtn.Visible = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("Config >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 后台线程实现动画处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDoWorkAnimate(object sender, DoWorkEventArgs e)
        {
            try
            {
                // The worker thread has its own UI culture. It is set here so the status strings
                // it fetches come out in the chosen language.
                Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                BackgroundWorker worker = sender as BackgroundWorker;
                // The value 5 is not shown anywhere. OnUpdatePropress reads only UserState, so the
                // user sees "Connection card..." in the status bar before the device call starts.
                worker.ReportProgress(5, GobalData.allcatalog.GetString("Connection card") + @"...");
                // Dispatch reads the ThreadType field rather than element 0 of the argument. The
                // argument array is laid out as [0] thread type, [1] send info, [2] native audio
                // list, [3] play mode.
                if (screensendinfo.ThreadType == LedCommThreadType.PlayAudio)
                {
                    // Element 1 of the array is the same object as the screensendinfo field,
                    // because every handler puts the field itself into the array.
                    ScreenSendInfo screensend = (ScreenSendInfo)((object[])e.Argument)[1];
                    IntPtr ptr = (IntPtr)((object[])e.Argument)[2];
                    // Element 3 is unboxed only on the play path. The upload path puts null there
                    // and never reads it.
                    int mode = (int)((object[])e.Argument)[3];
                    groupSetupUtils.OnPlayAudio(screensendinfo, ptr, mode);
                }
                else if (screensendinfo.ThreadType == LedCommThreadType.StopPlayAudio)
                {
                    ScreenSendInfo screensend = (ScreenSendInfo)((object[])e.Argument)[1];
                    // Stop jobs build an array of only two elements, so this branch must not read
                    // elements 2 or 3.
                    groupSetupUtils.OnStopPlayAudio(screensendinfo);
                }
                else if (screensendinfo.ThreadType == LedCommThreadType.UploadAudioFile)
                {
                    ScreenSendInfo screensend = (ScreenSendInfo)((object[])e.Argument)[1];
                    IntPtr ptr = (IntPtr)((object[])e.Argument)[2];
                    // Upload passes no play mode. The list in ptr is the whole grid, built in
                    // OnPlay.
                    groupSetupUtils.OnUploadAudioFile(screensendinfo, ptr);
                }
            }
            catch (Exception ex)
            {
                // A caught exception ends DoWork normally. RunWorkerCompleted still fires, so the
                // form is re-enabled and datas is freed as after a successful job.
                logger.ErrorFormat("OnDoWorkAnimate >> ERROR>{0:s}", ex.Message);
            }

        }
        /// <summary>
        /// Runs on the UI thread for each ReportProgress call and shows the progress text in the
        /// status bar.
        /// </summary>
        private void OnUpdatePropress(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                // The label change is posted with BeginInvoke, so it runs after this handler
                // returns rather than inside it.
                MethodInvoker invoker = delegate
                {
                    // A null UserState leaves the current status text in place.
                    toolStripStatusLabel.Text = e.UserState != null ? e.UserState.ToString() : toolStripStatusLabel.Text;
                };
                if (invoker.Target is AudioManageForm)
                {
                    AudioManageForm frm = (AudioManageForm)invoker.Target;
                    // The cancel button sets DialogResult to Cancel. Once the dialog is being
                    // dismissed, no more status updates are posted to it.
                    if (frm.DialogResult == DialogResult.Cancel)
                    {
                        return;
                    }
                    else
                        this.BeginInvoke(invoker);
                }
                else return;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnUpdatePropress >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// Runs after any worker job: it frees the native list, unlocks the form and shows the last
        /// device message.
        /// </summary>
        private void OnRunwWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                MethodInvoker invoker = delegate
                {
                    // The native list from create_manage_audio is released once per job. Setting
                    // datas to zero keeps the next completion from releasing it again.
                    if(datas != IntPtr.Zero)
                    {
                        // Stop jobs create no list, so after a stop datas is usually already zero
                        // and this step is skipped.
                        NetCommSecondGeneration.delete_create_audio(datas);
                        datas = IntPtr.Zero;
                    }

                    // Re-enabling happens after the list is freed and in the same UI-thread
                    // delegate, so no new job can replace datas before the old list is released.
                    this.OnResetButtonEnable(true);
                    // resultInfo holds the last message stored by OnCommShowNoticeMessage while
                    // the worker was busy. It is translated only here, at the end.
                    this.toolStripStatusLabel.Text = GobalData.allcatalog.GetString(resultInfo);
                };
                if (invoker.Target is AudioManageForm)
                {
                    AudioManageForm frm = (AudioManageForm)invoker.Target;
                    if (frm.DialogResult == DialogResult.Cancel)
                    {
                        return;
                    }
                }
                this.BeginInvoke(invoker);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnRunwWorkerCompleted >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// Device messages arriving during a job are held back until completion. Messages arriving
        /// when no job runs go straight to the status bar.
        /// </summary>
        private void OnCommShowNoticeMessage(string csguid, string ip, string message, int processVal, object returnInfo)
        {
            try
            {
                if (bgWorker.IsBusy)
                {
                    // Only the newest message is kept. If a job reports "A" and then "B", the
                    // completion handler shows the translation of "B".
                    resultInfo = message;
                    // Any return value that is not a string is stored as an empty string.
                    resultOutput = returnInfo is string ? (string)returnInfo : "";
                }
                else
                {
                    // Outside a job the message is shown as received. The completion path passes
                    // it through GetString instead.
                    toolStripStatusLabel.Text = message;
                }
            }
            catch (Exception ex)
            {
                // A failure here also re-enables the form, so a bad message cannot leave the
                // dialog locked.
                OnResetButtonEnable(true);
                logger.ErrorFormat("OnCommShowNoticeMessage >> ERROR>{0:s}", ex.Message);
            }
        }
        //打开本地音频
        private void OnOpenClick(object sender, EventArgs e)
        {
            try
            {
                // Only .mp3 files can be picked. Several files can be added at once, and each gets
                // a grid row plus a matching AudioManageType.
                OpenFileDialog open = new OpenFileDialog();
                // If the catalog returns the key unchanged, the filter becomes "audio
                // file(*.mp3)|*.mp3", i.e. one label and one *.mp3 pattern.
                open.Filter = GobalData.allcatalog.GetString("audio file") + "(*.mp3)|*.mp3";
                open.Multiselect = true;
                
                // Cancelling the dialog returns before anything is added, and the project's saved
                // state is left as it was.
                if (open.ShowDialog() != DialogResult.OK)
                    return;

                for (int i = 0; i < open.FileNames.Length; i++)
                {
                    audioDataGridView.Rows.Add();
                    audioDataGridView.Rows[this.audioDataGridView.Rows.Count - 1].Cells[0].Value = open.FileNames[i];

                    AudioManageType audio = new AudioManageType();
                    // DeviceType and root_unique_identifier copy values from the screen object,
                    // which ties each new item to sNode.Obj.
                    audio.DeviceType = sNode.Obj.device_type.ToString();
                    audio.file_path = open.FileNames[i];
                    // name and order count from 0 within this one selection, not across the whole
                    // list. Adding two files twice gives audio0, audio1, audio0, audio1.
                    audio.name = "audio" + i;
                    audio.order = i;
                    audio.root_unique_identifier = sNode.Obj.unique_identifier;
                    // Every added item gets a new unique identifier, even when the same file is
                    // picked again.
                    audio.unique_identifier = GlobalHelper.OnCreateGuid();
                    // Every item added here gets version "2".
                    audio.version = "2";

                    sNode.Audios.Items.Add(audio);
                }

                // Marks the project as changed so the main window treats it as unsaved.
                GobalData.MainForm.programSaved = false;

                audioDataGridView.ClearSelection();
                // Selects the last row. This relies on the grid and Items having the same count.
                audioDataGridView.Rows[sNode.Audios.Items.Count - 1].Selected = true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnOpenClick >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 发送音频文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPlay(object sender, EventArgs e)
        {
            try
            {
                // With an empty grid nothing is uploaded and the playlist file is not written.
                if (audioDataGridView.Rows.Count <= 0)
                    return;

                screensendinfo.ScreenInfo = sNode;
                // The Send button (uploadBtn) runs this handler. It queues an upload job, not a
                // play job.
                screensendinfo.ThreadType = LedCommThreadType.UploadAudioFile;

                if (groupSetupUtils == null)
                {
                    groupSetupUtils = new GroupSetupUtils();
                }
                 // A new native list is made for every send. It is released in
                 // OnRunwWorkerCompleted.
                 datas = NetCommSecondGeneration.create_manage_audio();

                for (int i=0; i< audioDataGridView.Rows.Count; i++)
                {
                    // Names and paths are taken from the grid in its current order, so moves made
                    // with Up and Down decide the order sent.
                    NetCommSecondGeneration.add_manage_audio(datas, "audio" + i, audioDataGridView.Rows[i].Cells[0].Value.ToString());
                }

                // The playlist XML path is built from the screen's unique identifier. The file is
                // written before the send job starts.
                sNode.Obj.audios_path = GobalData.audioPath + sNode.Obj.unique_identifier + "_audio.xml";
                // SaveToFile writes sNode.Audios, whose Items follow the grid order because moves
                // swap both. For an identifier abc, audios_path becomes audioPath +
                // "abc_audio.xml", and the file is written under ProjectPath plus that relative
                // path.
                sNode.Audios.SaveToFile(GobalData.ProjectPath + sNode.Obj.audios_path);
                // Element 3 is null because upload takes no play mode, and DoWork only unboxes it
                // on the play path.
                object[] objs = new object[] { screensendinfo.ThreadType, screensendinfo, datas, null };
                if (bgWorker.IsBusy)
                    return;
                // The form is disabled before the job starts, so no second click can start a job
                // while this one runs. OnRunwWorkerCompleted enables it again.
                this.OnResetButtonEnable(false);
                bgWorker.RunWorkerAsync(objs);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnPlay >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 停止
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnStopPlay(object sender, EventArgs e)
        {
            try
            {
                if (audioDataGridView.Rows.Count <= 0)
                    return;
                // After stopping, the toolbar shows only the play button again, the same as when
                // the window opens.
                stopBtn.Visible = false;
                playBtn.Visible = true;
                // Split(' ')[0] keeps only the text before the first space. This also removes the
                // "    √" mark that shows the active mode.
                singleCycleToolStripMenuItem.Text = singleCycleToolStripMenuItem.Text.Split(' ')[0];
                loopToolStripMenuItem.Text = loopToolStripMenuItem.Text.Split(' ')[0];
                playInOrderToolStripMenuItem.Text = playInOrderToolStripMenuItem.Text.Split(' ')[0];
                playModeToolStripButton.Text = playInOrderToolStripMenuItem.Text;
                // Stopping marks "in order" as the current mode again.
                playInOrderToolStripMenuItem.Text = playInOrderToolStripMenuItem.Text + "    √";
                
                // Stop acts on the whole screen. No audio list is built, so datas is left alone.
                screensendinfo.ScreenInfo = sNode;

                // Every row goes back to the play icon. The "play" tag tells OnCellContentClick
                // that the row is not playing.
                for (int i = 0; i < audioDataGridView.Rows.Count; i++)
                {
                    audioDataGridView.Rows[i].Cells[1].Value = playImg;
                    audioDataGridView.Rows[i].Cells[1].Tag = "play";
                }

                screensendinfo.ThreadType = LedCommThreadType.StopPlayAudio;

                if (groupSetupUtils == null)
                {
                    groupSetupUtils = new GroupSetupUtils();
                }

                // The stop array has only two elements. This is the layout the StopPlayAudio
                // branch of DoWork expects.
                object[] objs = new object[] { screensendinfo.ThreadType, screensendinfo };
                if (bgWorker.IsBusy)
                    return;
                this.OnResetButtonEnable(false);
                bgWorker.RunWorkerAsync(objs);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnStopPlay >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// 点击行内播放按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                int index = e.RowIndex;
                // Header clicks arrive with RowIndex -1 and are ignored.
                if (index < 0)
                    return;
                //点击播放按钮
                if (audioDataGridView.Columns[e.ColumnIndex].Name.Equals("playBtnColumn") && e.RowIndex >= 0)
                {
                    screensendinfo.ScreenInfo = sNode;
                    // A null Tag counts as not playing, so rows that were never clicked start
                    // playback.
                    if (audioDataGridView.Rows[e.RowIndex].Cells[1].Tag != null && audioDataGridView.Rows[e.RowIndex].Cells[1].Tag.Equals("stop"))
                    {
                        //停止该行
                        audioDataGridView.Rows[e.RowIndex].Cells[1].Value = playImg;
                        // The icon and Tag change before the IsBusy check below, so they show the
                        // requested state even before the job runs.
                        audioDataGridView.Rows[e.RowIndex].Cells[1].Tag = "play";
                        // Stopping one row sends the same whole-screen stop command as the Stop
                        // button.
                        screensendinfo.ThreadType = LedCommThreadType.StopPlayAudio;

                        if (groupSetupUtils == null)
                        {
                            groupSetupUtils = new GroupSetupUtils();
                        }

                        object[] objs = new object[] { screensendinfo.ThreadType, screensendinfo };
                        if (bgWorker.IsBusy)
                            return;
                        this.OnResetButtonEnable(false);
                        bgWorker.RunWorkerAsync(objs);
                    }
                    else
                    {
                        //播放该行
                        audioDataGridView.Rows[e.RowIndex].Cells[1].Value = stopPlayImg;
                        audioDataGridView.Rows[e.RowIndex].Cells[1].Tag = "stop";
                        screensendinfo.ThreadType = LedCommThreadType.PlayAudio;

                        if (groupSetupUtils == null)
                        {
                            groupSetupUtils = new GroupSetupUtils();
                        }
                         // The single-row list is named after its grid index, e.g. "audio3" for
                         // the fourth row.
                         datas = NetCommSecondGeneration.create_manage_audio();
                        string path = audioDataGridView.Rows[index].Cells[0].Value.ToString();
                        // Play runs with a fresh list holding only this row. Other rows are not
                        // sent.
                        NetCommSecondGeneration.add_manage_audio(datas, "audio"+index, path);

                        // Mode 1 is passed for single-row play and "in order". Single cycle and
                        // loop pass 0.
                        object[] objs = new object[] { screensendinfo.ThreadType, screensendinfo,datas,1 };
                        if (bgWorker.IsBusy)
                            return;
                        this.OnResetButtonEnable(false);
                        // The row icons are reset after this, whichever branch ran.
                        bgWorker.RunWorkerAsync(objs);
                    }
             
                    // All other rows are reset to the play icon, so at most one row shows the stop
                    // icon.
                    for(int i=0;i<audioDataGridView.Rows.Count;i++)
                    {
                        if (index == i)
                            continue;
                        audioDataGridView.Rows[i].Cells[1].Value = playImg;
                        audioDataGridView.Rows[i].Cells[1].Tag = "play";
                    }
                }
                else return;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnCellContentClick >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Move up is disabled on the first row and Move down on the last, matching the bounds
        /// checked in the move handlers.
        /// </summary>
        private void OnCellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                int index = e.RowIndex;
                if (index < 0)
                    return;

                if (index == 0)
                {
                    toolStpBtnUp.Enabled = false;
                }
                else
                {
                    toolStpBtnUp.Enabled = true;
                }

                // With three rows, clicking row 2 gives 2 >= 2, so Move down is disabled. With a
                // single row, row 0 disables both buttons.
                if (index >= audioDataGridView.Rows.Count - 1)
                {
                    toolStpBtnDown.Enabled = false;
                }
                else
                {
                    toolStpBtnDown.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnCellClick >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Runs for both the Play toolbar button and the "Play in order" menu item, so both send
        /// the whole grid with mode 1.
        /// </summary>
        private void OnPlayInOrder(object sender, EventArgs e)
        {
            //顺序执行
            try
            {
                // Each play-mode handler refuses an empty grid, switches the visible play/stop
                // button, checks its own menu item, copies the label onto the mode button, and
                // sends the list.
                if (audioDataGridView.Rows.Count <= 0)
                    return;
                stopBtn.Visible = true;
                playBtn.Visible = false;
                singleCycleToolStripMenuItem.Text = singleCycleToolStripMenuItem.Text.Split(' ')[0];
                loopToolStripMenuItem.Text = loopToolStripMenuItem.Text.Split(' ')[0];
                playInOrderToolStripMenuItem.Text = playInOrderToolStripMenuItem.Text.Split(' ')[0];
                playModeToolStripButton.Text  = playInOrderToolStripMenuItem.Text;
                playInOrderToolStripMenuItem.Text = playInOrderToolStripMenuItem.Text+ "    √";
                screensendinfo.ScreenInfo = sNode;
                screensendinfo.ThreadType = LedCommThreadType.PlayAudio;

                if (groupSetupUtils == null)
                {
                    groupSetupUtils = new GroupSetupUtils();
                }

                // The list holds every grid row as audio0, audio1 and so on, matching display
                // order.
                datas = NetCommSecondGeneration.create_manage_audio();
                // The whole grid is queued in display order, and every row icon is reset to play.
                for (int i=0; i< audioDataGridView.Rows.Count; i++)
                {
                    NetCommSecondGeneration.add_manage_audio(datas, "audio" + i, audioDataGridView.Rows[i].Cells[0].Value.ToString());
                    audioDataGridView.Rows[i].Cells[1].Value = playImg;
                    audioDataGridView.Rows[i].Cells[1].Tag = "play";
                }

                // Mode 1 is in element 3, which DoWork unboxes as int on the play path.
                object[] objs = new object[] { screensendinfo.ThreadType, screensendinfo,datas,1 };
                if (bgWorker.IsBusy)
                    return;
                this.OnResetButtonEnable(false);
                bgWorker.RunWorkerAsync(objs);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnPlayInOrder >> ERROR>{0:s}", ex.Message);
            }
        }

        //单曲循环
        private void OnSingleCycle(object sender, EventArgs e)
        {
            try
            {
                if (audioDataGridView.Rows.Count <= 0)
                    return;
                stopBtn.Visible = true;
                playBtn.Visible = false;
                loopToolStripMenuItem.Text = loopToolStripMenuItem.Text.Split(' ')[0];
                playInOrderToolStripMenuItem.Text = playInOrderToolStripMenuItem.Text.Split(' ')[0];
                singleCycleToolStripMenuItem.Text = singleCycleToolStripMenuItem.Text.Split(' ')[0];
                playModeToolStripButton.Text = singleCycleToolStripMenuItem.Text;
                singleCycleToolStripMenuItem.Text = singleCycleToolStripMenuItem.Text+ "    √";
                screensendinfo.ScreenInfo = sNode;
                screensendinfo.ThreadType = LedCommThreadType.PlayAudio;

                if (groupSetupUtils == null)
                {
                    groupSetupUtils = new GroupSetupUtils();
                }

                // The rows are reset to the play icon here as well, so no row shows stop while a
                // whole-list mode runs.
                datas = NetCommSecondGeneration.create_manage_audio();
                for (int i = 0; i < audioDataGridView.Rows.Count; i++)
                {
                    audioDataGridView.Rows[i].Cells[1].Value = playImg;
                    audioDataGridView.Rows[i].Cells[1].Tag = "play";
                }

                // Single cycle sends only the current row. CurrentRow is assumed to be set, which
                // the non-empty check above makes likely but does not prove.
                int index = this.audioDataGridView.CurrentRow.Index;
                // If the current row is 2, the list holds only "audio2" with that row's path.
                NetCommSecondGeneration.add_manage_audio(datas, "audio" + index, audioDataGridView.Rows[index].Cells[0].Value.ToString());

                // Mode 0 with a one-entry list is what distinguishes single cycle from loop, which
                // sends the whole list with mode 0.
                object[] objs = new object[] { screensendinfo.ThreadType, screensendinfo,datas,0 };
                if (bgWorker.IsBusy)
                    return;
                this.OnResetButtonEnable(false);
                bgWorker.RunWorkerAsync(objs);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnSingleCycle >> ERROR>{0:s}", ex.Message);
            }
        }

        //循环播放
        private void OnLoop(object sender, EventArgs e)
        {
            try
            {
                if (audioDataGridView.Rows.Count <= 0)
                    return;
                stopBtn.Visible = true;
                playBtn.Visible = false;
                singleCycleToolStripMenuItem.Text = singleCycleToolStripMenuItem.Text.Split(' ')[0];
                playInOrderToolStripMenuItem.Text = playInOrderToolStripMenuItem.Text.Split(' ')[0];
                loopToolStripMenuItem.Text = loopToolStripMenuItem.Text.Split(' ')[0];
                playModeToolStripButton.Text = loopToolStripMenuItem.Text;
                loopToolStripMenuItem.Text = loopToolStripMenuItem.Text+ "    √";
                screensendinfo.ScreenInfo = sNode;
                screensendinfo.ThreadType = LedCommThreadType.PlayAudio;

                if (groupSetupUtils == null)
                {
                    groupSetupUtils = new GroupSetupUtils();
                }

                // Loop sends the whole grid like "in order" but with mode 0.
                datas = NetCommSecondGeneration.create_manage_audio();
                for (int i = 0; i < audioDataGridView.Rows.Count; i++)
                {
                    NetCommSecondGeneration.add_manage_audio(datas, "audio" + i, audioDataGridView.Rows[i].Cells[0].Value.ToString());
                    audioDataGridView.Rows[i].Cells[1].Value = playImg;
                    audioDataGridView.Rows[i].Cells[1].Tag = "play";
                }

                // This array is the same as in OnPlayInOrder except for the mode value.
                object[] objs = new object[] { screensendinfo.ThreadType, screensendinfo,datas,0 };
                if (bgWorker.IsBusy)
                    return;
                this.OnResetButtonEnable(false);
                bgWorker.RunWorkerAsync(objs);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnLoop >> ERROR>{0:s}", ex.Message);
            }
        }


        private void OnBtnDown(object sender, EventArgs e)
        {
            //音频下移
            try
            {
                // Moving swaps the path text of the two grid cells and the matching entries in
                // sNode.Audios.Items, and the grid order is what OnPlay sends.
                int index = this.audioDataGridView.CurrentRow.Index;
                if (index < audioDataGridView.Rows.Count - 1)
                {
                    // With rows A, B, C and row 1 current, the grid becomes A, C, B and Items is
                    // swapped the same way. Row 1, which now shows C, stays selected.
                    string file = this.audioDataGridView.Rows[index].Cells[0].Value.ToString();
                    string file2 = this.audioDataGridView.Rows[index + 1].Cells[0].Value.ToString();

                    this.audioDataGridView.Rows[index].Cells[0].Value = file2;
                    this.audioDataGridView.Rows[index + 1].Cells[0].Value = file;
                    AudioManageType audio = sNode.Audios.Items[index];
                    sNode.Audios.Items[index] = sNode.Audios.Items[index + 1];
                    sNode.Audios.Items[index + 1] = audio;
                    this.audioDataGridView.ClearSelection();
                    // Selection stays on the original index, so it does not follow the moved file.
                    this.audioDataGridView.Rows[index].Selected = true;
                }

                // The project is marked unsaved even when the last row was current and nothing
                // moved.
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBtnDown >> ERROR>{0:s}", ex.Message);
            }
        }

        private void OnBtnUpClick(object sender, EventArgs e)
        {
            //音频上移
            try
            {
                int index = this.audioDataGridView.CurrentRow.Index;
                // Row 0 cannot move up; nothing is swapped in that case, but the project is still
                // marked unsaved.
                if (index > 0)
                {
                    // With rows A, B, C and row 2 current, the grid becomes A, C, B and row 2, now
                    // showing B, stays selected.
                    string file = this.audioDataGridView.Rows[index].Cells[0].Value.ToString();
                    string file2 = this.audioDataGridView.Rows[index -1].Cells[0].Value.ToString();

                    this.audioDataGridView.Rows[index].Cells[0].Value = file2;
                    this.audioDataGridView.Rows[index - 1].Cells[0].Value = file;
                    AudioManageType audio = sNode.Audios.Items[index];
                    sNode.Audios.Items[index] = sNode.Audios.Items[index - 1];
                    sNode.Audios.Items[index - 1] = audio;
                    this.audioDataGridView.ClearSelection();
                    this.audioDataGridView.Rows[index].Selected = true;
                }

                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBtnUpClick >> ERROR>{0:s}", ex.Message);
            }
        }

        private void OnBtnDeleteClick(object sender, EventArgs e)
        {
            //删除音频
            try
            {

                // Delete acts on CurrentRow, the row holding the current cell, which is not always
                // the highlighted row after the ClearSelection calls in other handlers.
                int index = audioDataGridView.CurrentRow.Index;
                if (index < 0)
                    return;
                // The grid row is removed first. The matching Items entry is removed only if the
                // index is still inside that list.
                audioDataGridView.Rows.RemoveAt(index);
                if (sNode != null && sNode.Audios != null && sNode.Audios.Items != null && index < sNode.Audios.Items.Count)
                    sNode.Audios.Items.RemoveAt(index);
                audioDataGridView.ClearSelection();
                // Selection jumps back to the first row after a delete.
                if (audioDataGridView.Rows.Count > 0)
                    audioDataGridView.Rows[0].Selected = true;
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBtnUpClick >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 设置按钮不可用
        /// </summary>
        /// <param name="enable"></param>
        private void OnResetButtonEnable(bool enable)
        {
            try
            {
                // Calls from the worker thread are re-run on the UI thread, because controls may
                // only be changed there.
                if (this.InvokeRequired)
                {
                    // Invoke waits until the UI thread has applied the change, so the caller
                    // carries on only after the controls are updated.
                    this.Invoke(new Action<bool>(OnResetButtonEnable), new object[] { enable });
                    return;
                }
                this.Enabled = enable;
                uploadBtn.Enabled = enable;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnResetButtonEnable >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Releases the two row icons loaded from disk, which also releases their file locks.
        /// </summary>
        private void OnClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                playImg.Dispose();
                stopPlayImg.Dispose();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnClosed >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Disposes the designer container. The two row icons are not in it; OnClosed disposes
        /// them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer layout. The grid has pathColumn at index 0 and playBtnColumn at
        /// index 1, which the handlers reach through Cells[0] and Cells[1]. The image column's Name
        /// "playBtnColumn" is what OnCellContentClick checks. AllowUserToAddRows is false, so
        /// Rows.Count counts only real entries and stays equal to Items.Count. cancelBtn carries
        /// DialogResult.Cancel, the value the worker callbacks check. Send runs OnPlay, and both
        /// Play and "Play in order" run OnPlayInOrder. The captions set here are later replaced by
        /// the localization in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AudioManageForm));
            this.bgMusicToolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStpBtnOpen = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator27 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStpBtnUp = new System.Windows.Forms.ToolStripButton();
            this.toolStpBtnDown = new System.Windows.Forms.ToolStripButton();
            this.toolStpBtnDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripSeparator();
            this.uploadBtn = new System.Windows.Forms.Button();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.audioDataGridView = new System.Windows.Forms.DataGridView();
            this.pathColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.playBtnColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.playBtn = new System.Windows.Forms.ToolStripButton();
            this.stopBtn = new System.Windows.Forms.ToolStripButton();
            this.playModeToolStripButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.playInOrderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.singleCycleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn2 = new System.Windows.Forms.DataGridViewImageColumn();
            this.bgMusicToolStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.audioDataGridView)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // bgMusicToolStrip
            // 
            this.bgMusicToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.bgMusicToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.bgMusicToolStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.bgMusicToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStpBtnOpen,
            this.toolStripSeparator27,
            this.toolStpBtnUp,
            this.toolStpBtnDown,
            this.toolStpBtnDelete,
            this.toolStripButton1});
            this.bgMusicToolStrip.Location = new System.Drawing.Point(1, 1);
            this.bgMusicToolStrip.Name = "bgMusicToolStrip";
            this.bgMusicToolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.bgMusicToolStrip.Size = new System.Drawing.Size(111, 27);
            this.bgMusicToolStrip.TabIndex = 0;
            this.bgMusicToolStrip.Text = "toolStrip1";
            // 
            // toolStpBtnOpen
            // 
            this.toolStpBtnOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStpBtnOpen.Image = ((System.Drawing.Image)(resources.GetObject("toolStpBtnOpen.Image")));
            this.toolStpBtnOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStpBtnOpen.Name = "toolStpBtnOpen";
            this.toolStpBtnOpen.Size = new System.Drawing.Size(24, 24);
            this.toolStpBtnOpen.Text = "Add";
            this.toolStpBtnOpen.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStpBtnOpen.Click += new System.EventHandler(this.OnOpenClick);
            // 
            // toolStripSeparator27
            // 
            this.toolStripSeparator27.Name = "toolStripSeparator27";
            this.toolStripSeparator27.Size = new System.Drawing.Size(6, 27);
            // 
            // toolStpBtnUp
            // 
            this.toolStpBtnUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStpBtnUp.Image = ((System.Drawing.Image)(resources.GetObject("toolStpBtnUp.Image")));
            this.toolStpBtnUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStpBtnUp.Name = "toolStpBtnUp";
            this.toolStpBtnUp.Size = new System.Drawing.Size(24, 24);
            this.toolStpBtnUp.Text = "Move up";
            this.toolStpBtnUp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStpBtnUp.Click += new System.EventHandler(this.OnBtnUpClick);
            // 
            // toolStpBtnDown
            // 
            this.toolStpBtnDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStpBtnDown.Image = ((System.Drawing.Image)(resources.GetObject("toolStpBtnDown.Image")));
            this.toolStpBtnDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStpBtnDown.Name = "toolStpBtnDown";
            this.toolStpBtnDown.Size = new System.Drawing.Size(24, 24);
            this.toolStpBtnDown.Text = "Move down";
            this.toolStpBtnDown.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStpBtnDown.Click += new System.EventHandler(this.OnBtnDown);
            // 
            // toolStpBtnDelete
            // 
            this.toolStpBtnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStpBtnDelete.Image = ((System.Drawing.Image)(resources.GetObject("toolStpBtnDelete.Image")));
            this.toolStpBtnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStpBtnDelete.Name = "toolStpBtnDelete";
            this.toolStpBtnDelete.Size = new System.Drawing.Size(24, 24);
            this.toolStpBtnDelete.Text = "Delete";
            this.toolStpBtnDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStpBtnDelete.Click += new System.EventHandler(this.OnBtnDeleteClick);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(6, 27);
            // 
            // uploadBtn
            // 
            this.uploadBtn.Location = new System.Drawing.Point(332, 502);
            this.uploadBtn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.uploadBtn.Name = "uploadBtn";
            this.uploadBtn.Size = new System.Drawing.Size(70, 31);
            this.uploadBtn.TabIndex = 4;
            this.uploadBtn.Text = "Send";
            this.uploadBtn.UseVisualStyleBackColor = true;
            this.uploadBtn.Click += new System.EventHandler(this.OnPlay);
            // 
            // statusStrip
            // 
            this.statusStrip.AutoSize = false;
            this.statusStrip.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel});
            this.statusStrip.Location = new System.Drawing.Point(0, 537);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Padding = new System.Windows.Forms.Padding(1, 0, 24, 0);
            this.statusStrip.Size = new System.Drawing.Size(602, 22);
            this.statusStrip.SizingGrip = false;
            this.statusStrip.TabIndex = 5;
            // 
            // toolStripStatusLabel
            // 
            this.toolStripStatusLabel.Name = "toolStripStatusLabel";
            this.toolStripStatusLabel.Size = new System.Drawing.Size(0, 17);
            // 
            // audioDataGridView
            // 
            this.audioDataGridView.AllowUserToAddRows = false;
            this.audioDataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.audioDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.audioDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.pathColumn,
            this.playBtnColumn});
            this.audioDataGridView.Location = new System.Drawing.Point(-2, 29);
            this.audioDataGridView.Name = "audioDataGridView";
            this.audioDataGridView.RowHeadersVisible = false;
            this.audioDataGridView.RowTemplate.Height = 27;
            this.audioDataGridView.Size = new System.Drawing.Size(605, 466);
            this.audioDataGridView.TabIndex = 2;
            this.audioDataGridView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnCellClick);
            this.audioDataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnCellContentClick);
            // 
            // pathColumn
            // 
            this.pathColumn.FillWeight = 163.1206F;
            this.pathColumn.HeaderText = "File";
            this.pathColumn.Name = "pathColumn";
            this.pathColumn.ReadOnly = true;
            this.pathColumn.Width = 500;
            // 
            // playBtnColumn
            // 
            this.playBtnColumn.FillWeight = 36.87942F;
            this.playBtnColumn.HeaderText = "Play";
            this.playBtnColumn.Image = ((System.Drawing.Image)(resources.GetObject("playBtnColumn.Image")));
            this.playBtnColumn.Name = "playBtnColumn";
            this.playBtnColumn.ReadOnly = true;
            this.playBtnColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.playBtnColumn.Width = 104;
            // 
            // cancelBtn
            // 
            this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBtn.Location = new System.Drawing.Point(201, 504);
            this.cancelBtn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(70, 31);
            this.cancelBtn.TabIndex = 3;
            this.cancelBtn.Text = "Cancel";
            this.cancelBtn.UseVisualStyleBackColor = true;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.playBtn,
            this.stopBtn,
            this.playModeToolStripButton});
            this.toolStrip1.Location = new System.Drawing.Point(403, 2);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip1.Size = new System.Drawing.Size(195, 27);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // playBtn
            // 
            this.playBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.playBtn.Image = ((System.Drawing.Image)(resources.GetObject("playBtn.Image")));
            this.playBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.playBtn.Name = "playBtn";
            this.playBtn.Size = new System.Drawing.Size(23, 24);
            this.playBtn.Text = "Play";
            this.playBtn.Click += new System.EventHandler(this.OnPlayInOrder);
            // 
            // stopBtn
            // 
            this.stopBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.stopBtn.Image = ((System.Drawing.Image)(resources.GetObject("stopBtn.Image")));
            this.stopBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.stopBtn.Name = "stopBtn";
            this.stopBtn.Size = new System.Drawing.Size(23, 24);
            this.stopBtn.Text = "Stop";
            this.stopBtn.Click += new System.EventHandler(this.OnStopPlay);
            // 
            // playModeToolStripButton
            // 
            this.playModeToolStripButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.playInOrderToolStripMenuItem,
            this.singleCycleToolStripMenuItem,
            this.loopToolStripMenuItem});
            this.playModeToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("playModeToolStripButton.Image")));
            this.playModeToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.playModeToolStripButton.Name = "playModeToolStripButton";
            this.playModeToolStripButton.Size = new System.Drawing.Size(115, 24);
            this.playModeToolStripButton.Text = "Play Mode";
            // 
            // playInOrderToolStripMenuItem
            // 
            this.playInOrderToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("playInOrderToolStripMenuItem.Image")));
            this.playInOrderToolStripMenuItem.Name = "playInOrderToolStripMenuItem";
            this.playInOrderToolStripMenuItem.Size = new System.Drawing.Size(169, 24);
            this.playInOrderToolStripMenuItem.Text = "Play in order";
            this.playInOrderToolStripMenuItem.Click += new System.EventHandler(this.OnPlayInOrder);
            // 
            // singleCycleToolStripMenuItem
            // 
            this.singleCycleToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("singleCycleToolStripMenuItem.Image")));
            this.singleCycleToolStripMenuItem.Name = "singleCycleToolStripMenuItem";
            this.singleCycleToolStripMenuItem.Size = new System.Drawing.Size(169, 24);
            this.singleCycleToolStripMenuItem.Text = "Single cycle";
            this.singleCycleToolStripMenuItem.Click += new System.EventHandler(this.OnSingleCycle);
            // 
            // loopToolStripMenuItem
            // 
            this.loopToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("loopToolStripMenuItem.Image")));
            this.loopToolStripMenuItem.Name = "loopToolStripMenuItem";
            this.loopToolStripMenuItem.Size = new System.Drawing.Size(169, 24);
            this.loopToolStripMenuItem.Text = "Loop";
            this.loopToolStripMenuItem.Click += new System.EventHandler(this.OnLoop);
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.FillWeight = 36.87942F;
            this.dataGridViewImageColumn1.HeaderText = "Play";
            this.dataGridViewImageColumn1.Image = ((System.Drawing.Image)(resources.GetObject("dataGridViewImageColumn1.Image")));
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.ReadOnly = true;
            this.dataGridViewImageColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewImageColumn1.Width = 104;
            // 
            // dataGridViewImageColumn2
            // 
            this.dataGridViewImageColumn2.FillWeight = 36.87942F;
            this.dataGridViewImageColumn2.HeaderText = "Play";
            this.dataGridViewImageColumn2.Image = ((System.Drawing.Image)(resources.GetObject("dataGridViewImageColumn2.Image")));
            this.dataGridViewImageColumn2.Name = "dataGridViewImageColumn2";
            this.dataGridViewImageColumn2.ReadOnly = true;
            this.dataGridViewImageColumn2.Width = 104;
            // 
            // AudioManageForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(602, 559);
            this.Controls.Add(this.cancelBtn);
            this.Controls.Add(this.uploadBtn);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.audioDataGridView);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.bgMusicToolStrip);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AudioManageForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "AudioManageForm";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnClosed);
            this.bgMusicToolStrip.ResumeLayout(false);
            this.bgMusicToolStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.audioDataGridView)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
