/*
 * Edits the bulletin list of one screen and sends or deletes it on the LED card. Config stores the
 * screen node and fills the grid through OnLoadTable, which rebuilds the grid from
 * sn.Bulletins.Items after every edit, so list position and grid row stay the same. selectRowIdx
 * is the shared cursor: cell clicks and the move buttons set it, and delete, edit, move and
 * settings act on it. Send and Delete fill the shared m_screensendinfo and start bgWorker, whose
 * progress and completion handlers update the status strip and buttons. Config must run before any
 * handler, since they all read sn.
 */
using Alrerel.Utils.Helper;
using log4net;
using log4net.Config;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;
using Alrerel.Xml;
using System.Collections.ObjectModel;
using LedshowYQ.Model;
using LedshowYQ.GlobalView;
using System.Threading;
using System.ComponentModel;
using LedshowYQ.GroupManageView;
using LedshowYQ.Utils;
using System.Resources;
using GNU.Gettext.WinForms;
using Ledshow.Controller;

namespace LedshowYQ.BulletinViews
{
    public partial class BulletinForm : Form
    {
        private static readonly ILog logger = LogManager.GetLogger(typeof(BulletinForm));
        /// <summary>
        /// Tree of all screens; it is only handed to ScreenForm so the user can pick targets for a
        /// group send.
        /// </summary>
        private ObservableCollection<AbstractTreeNode> screenNodes;
        /// <summary>
        /// The screen being edited; its Bulletins.Items is the real data, and dtos is only a
        /// display copy built from it.
        /// </summary>
        private ScreenNode sn;
        private BackgroundWorker bgWorker;
        private GroupSetupUtils setupUtils;
        /// <summary>
        /// Rows bound to the grid, replaced with a new list on every OnLoadTable call.
        /// </summary>
        private IList<BulletinInfo> dtos;
        /// <summary>
        /// Index into both sn.Bulletins.Items and the grid rows; OnLoadTable only raises a negative
        /// value to 0, or moves it to the last row when isAdd is true.
        /// </summary>
        private int selectRowIdx;

        public BulletinForm()
        {
            // Must run first, because the localizer below walks the controls it creates.
            InitializeComponent();

            #region 多国语言设置
            //临时更换当前UI线程的语言CultureInfo
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
            //语言加载顺序 英文-->恢复窗口默认语言文本
            Localizer.Revert(this, store);
            //加载语言文件
            Localizer.Localize(this, GobalData.allcatalog, store);

            // Second pass in the configured language; the stored name uses '_' (for example
            // "zh_CN"), which becomes "zh-CN" because CultureInfo wants a hyphen.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
            Localizer.Revert(this, store);
            Localizer.Localize(this, GobalData.allcatalog, store);
            #endregion

            setupUtils = new GroupSetupUtils();
            bgWorker = new BackgroundWorker();
            // Needed because ReportProgress throws InvalidOperationException on a worker that does
            // not report progress.
            bgWorker.WorkerReportsProgress = true;
            bgWorker.WorkerSupportsCancellation = false;
            // Each removal before an add keeps a handler from being attached twice; on this
            // freshly created worker the removals find nothing.
            bgWorker.DoWork -= OnDoWorkAnimate;
            bgWorker.DoWork += new DoWorkEventHandler(OnDoWorkAnimate);
            bgWorker.ProgressChanged -= OnUpdatePropress;
            bgWorker.ProgressChanged += new ProgressChangedEventHandler(OnUpdatePropress);
            bgWorker.RunWorkerCompleted -= OnRunwWorkerCompleted;
            bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnRunwWorkerCompleted);
            // GroupSetupUtils raises these notices while it talks to the card; the handler sends
            // them to the status strip.
            setupUtils.CommShowNoticeMessage += new GroupSetupUtils.CommShowNoticeMessageHandler(OnCommShowNoticeMessage);
            dtos = new List<BulletinInfo>();
        }


        /// <summary>
        /// 配置当前屏幕参数
        /// </summary>
        /// <param name="screenNodes"></param>
        /// <param name="sn"></param>
        public void Config(ObservableCollection<AbstractTreeNode> screenNodes, ref ScreenNode sn)
        {
            try
            {
                // Only the reference is kept, so later changes to sn.Bulletins act on the same
                // ScreenNode object the caller holds.
                this.screenNodes = screenNodes;
                this.sn = sn;
                // false keeps the current selection instead of jumping to the last row.
                OnLoadTable(false);

            }
            catch (Exception ex)
            {
                // Errors are only logged; the form stays open with whatever the grid already
                // showed.
                logger.ErrorFormat("Config >> ERROR>{0:s}", ex.Message);
            }

        }

        /// <summary>
        /// 加载表格
        /// </summary>
        private void OnLoadTable(bool isAdd)
        {
            try
            {
                // A new list is needed each time so that setting DataSource below makes the grid
                // rebuild its rows.
                dtos = new List<BulletinInfo>();
                BulletinType bt = null;
                if (sn.Bulletins == null)
                {
                    // An empty RootBulletin lets every later handler read Items without a null
                    // check on Bulletins.
                    sn.Bulletins = new RootBulletin();
                }
                if (sn != null && sn.Bulletins != null && sn.Bulletins.Items.Count() > 0)
                {
                    for (int i = 0; i < sn.Bulletins.Items.Count(); i++)
                    {
                        bt = sn.Bulletins.Items[i];
                        BulletinInfo bi = new BulletinInfo();
                        // is_checked is stored as an int: 1 means checked and any other value
                        // unchecked.
                        bi.Checked = bt.is_checked == 1 ? true : false;
                        bi.Name = bt.name;
                        bi.Content = bt.content;
                        // An empty date is shown as the localized "None" instead of a blank cell.
                        bi.StartTime = string.IsNullOrEmpty(bt.start_date) ? GobalData.allcatalog.GetString("None") : bt.start_date;
                        bi.EndTime = string.IsNullOrEmpty(bt.stop_date) ? GobalData.allcatalog.GetString("None") : bt.stop_date;
                        // The grid has no column bound to IsTTS; it is only carried on the DTO.
                        bi.IsTTS = bt.tts_enable == 1 ? true : false;

                        #region 判断是否有效
                        // When play_aging converts to false the bulletin has no expiry and is
                        // shown as valid.
                        bool isplay = FormPublicMethod.OnConvertStringToBool(bt.play_aging);
                        if (isplay)
                        {
                            //If the deadline is greater than the current time, it is considered effective, otherwise it is invalid
                            DateTime dtExp = string.IsNullOrEmpty(bt.stop_date) ? new DateTime(1990, 1, 15) : DateTime.Parse(bt.stop_date);
                            // Compare > 0 means the stop date is strictly after now. With aging on
                            // and no stop date, the fixed past date makes the row invalid. A
                            // stop_date that DateTime.Parse cannot read throws, and the catch
                            // leaves the grid as it was.
                            if (DateTime.Compare(dtExp, DateTime.Now) > 0)
                            {
                                bi.Valid = GobalData.allcatalog.GetString("validity");
                            }
                            else
                            {
                                bi.Valid = GobalData.allcatalog.GetString("invalidity");
                            }
                        }
                        else
                        {
                            bi.Valid = GobalData.allcatalog.GetString("validity");
                        }
                        #endregion

                        // Every item gets a row so that row indices match item indices.
                        dtos.Add(bi);
                    }
                }
                // This replaces the designer's binding source. AutoGenerateColumns is false, so
                // only the designer columns appear, matched by DataPropertyName.
                dataGridView.DataSource = dtos;
                dataGridView.Refresh();
                if (dtos.Count > 0)
                {
                    // The buttons are enabled whenever any row exists.
                    OnResetButtonEnable(true);

                    if (selectRowIdx < 0)
                        selectRowIdx = 0;
                    //增加滚动效果
                    if (isAdd)
                        selectRowIdx = dtos.Count - 1;
                    dataGridView.Rows[selectRowIdx].Selected = true;
                }else{
                    // With no rows, every button is turned off, then add and delete-all are turned
                    // back on so the user can still create bulletins or clear the card.
                    OnResetButtonEnable(false);
                    toolStpBtnTxf.Enabled = true;
                    deleteAllBtn.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnLoadTable >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 通信进度条提示
        /// </summary>
        private void OnCommShowNoticeMessage(string csguid, string ip, string message, int processVal, object returnInfo)
        {
            try
            {
                logger.DebugFormat("IP >{0:s}>> {1:s}", ip, message);
                // While the worker runs, a notice can come from its thread, so it goes through
                // ReportProgress to reach the UI. Otherwise the controls are set directly, so the
                // call must come from the UI thread.
                if (bgWorker.IsBusy)
                {
                    bgWorker.ReportProgress(processVal, message);
                }
                else
                {
                    // ProgressBar.Value throws ArgumentOutOfRangeException outside its range of 0
                    // to 100 by default, so processVal must stay within it.
                    toolStripProgressBar.Value = processVal;
                    statusToolStripStatusLabel.Text = message;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnCommShowNoticeMessage >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 字幕新增
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnAddClick(object sender, EventArgs e)
        {
            try
            {
                // The limit is checked before the dialog opens; Count equal to BulletinMax already
                // blocks a new bulletin.
                if (sn.Bulletins.Items.Count >= GobalData.BulletinMax)
                {
                    MessageBox.Show(string.Format(GobalData.allcatalog.GetString("Maximum {0} announcements"), GobalData.BulletinMax), GobalData.allcatalog.GetString("Prompt"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The new BulletinType gets defaults here, and the dialog then edits it; the list
                // only receives it if the dialog returns OK.
                AddBulletinFormold form = new AddBulletinFormold();
                form.Icon = this.Icon;
                BulletinType bt = new BulletinType();
                //变量赋值
                bt.root_unique_identifier = sn.Obj.unique_identifier;
                // Each bulletin gets a fresh GUID; root_unique_identifier ties it to the owning
                // screen.
                bt.unique_identifier = GlobalHelper.OnCreateGuid();
                bt.is_checked = 1;
                bt.transparency = 100;
                bt.bg_transparency = 0;
                bt.layout_mode = 0;
                bt.font_code = 1;
                //字体特效名称
                bt.display_effects_name = "";
                //播放效果
                bt.display_effects = 4;
                //停留方式
                bt.clear_effects = 0;
                //停留时间
                bt.clear_speed = 1;
                //移动速度
                bt.pixel_speed = 1;
                bt.display_speed = 1;
                // Screens on Protocol_Second start with display_speed 16 instead of 1.
                if (sn.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)//hd
                    bt.display_speed = 16;
                // order equals the current count, so the new item goes last: with 3 items its
                // order is 3, matching its index after Add.
                bt.order = sn.Bulletins != null && sn.Bulletins.Items.Count > 0 ? sn.Bulletins.Items.Count : 0;
                bt.cover_flag = 0;
                bt.save_flag = 1;
                bt.play_aging = "0";
                bt.start_date = "";
                bt.stop_date = "";
                bt.play_peroid = "0";
                bt.ontime = "";
                bt.offtime = "";

                //字体
                bt.font = "Microsoft YaHei";
                //字号
                bt.font_size = 12;
                //字体颜色
                bt.font_color = GlobalHelper.OnConvertColorToString(Color.White, "#FFFFFF");
                //背景颜色
                bt.bg_color = GlobalHelper.OnConvertColorToString(Color.Black, "#FFFFFF");

                bt.tts_gender = 1;
                bt.tts_speed = 50;
                bt.tts_tone = 50;
                bt.tts_effect = 0;
                bt.tts_volume = 50;
                bt.tts_loop = 1;
                // The mode is 1 here and 2 in OnDoubleClick, where an existing item is passed
                // instead of a new one.
                form.Config(1, ref bt,sn);
                if (form.ShowDialog() == DialogResult.OK)
                {
                    // The item is added only after OK, so Cancel leaves the list and the file
                    // untouched.
                    sn.Bulletins.Items.Add(bt);
                    OnLoadTable(true);
                    // The path is kept relative and made absolute with ProjectPath only for
                    // saving; OnFormClosing saves to the same file.
                    sn.Obj.bulletin_path = GobalData.bulletinPath + sn.Obj.unique_identifier + "_bulletin.xml";
                    sn.Bulletins.SaveToFile(GobalData.ProjectPath + sn.Obj.bulletin_path);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnAddClick >> ERROR>{0:s}", ex.Message);
            }
        }

        void OnDeleteClick(object sender, EventArgs e)
        {
            try
            {
                // A click on the column header gives row -1 through OnCellClick, and this guard
                // stops it.
                if (selectRowIdx < 0)
                {
                    return;
                }
                // Only the local list changes; nothing is sent to the screen, and the main form is
                // marked unsaved instead of the file being written.
                sn.Bulletins.Items.RemoveAt(selectRowIdx);
                // true moves the selection to the last remaining row.
                OnLoadTable(true);
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnDeleteClick >> ERROR>{0:s}", ex.Message);
            }
        }

        void OnCellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (sn.Bulletins.Items.Count <= 0)
                {
                    return;
                }
                // Column 0 is the Checked checkbox column.
                if (e.ColumnIndex == 0)
                {
                    DataGridViewCell dgvCell = dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    // FormattedValue still holds the committed value while EditedFormattedValue
                    // already reflects the click, so comparing them detects a toggle before the
                    // cell commits.
                    bool oldValue = Convert.ToBoolean(dgvCell.FormattedValue);
                    bool newValue = Convert.ToBoolean(dgvCell.EditedFormattedValue);
                    if (oldValue != newValue)
                    {
                        // The row index maps straight to the item index, so the model is updated
                        // at once; OnSend, OnDelete and OnGroupSend read is_checked from it.
                        BulletinType bt = sn.Bulletins.Items[e.RowIndex];
                        bt.is_checked = newValue ? 1 : 0;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnCellContentClick >> ERROR>{0:s}", ex.Message);
            }
        }

        void OnCellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (sn.Bulletins.Items.Count <= 0)
                {
                    return;
                }
                // The cursor that the move, delete, edit and settings handlers use.
                selectRowIdx = e.RowIndex;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnCellClick >> ERROR>{0:s}", ex.Message);
            }
        }

        void OnDoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (sn.Bulletins.Items.Count <= 0)
                {
                    return;
                }
                AddBulletinFormold form = new AddBulletinFormold();
                form.Icon = this.Icon;
                form.TopMost = true;
                // It edits the item at the last clicked row (selectRowIdx), not necessarily the
                // row under the double click.
                BulletinType bt = sn.Bulletins.Items[selectRowIdx];
                form.Config(2, ref bt,sn);
                if (form.ShowDialog() == DialogResult.OK)
                {
                    // false keeps the edited row selected; the file is saved afterward, as in
                    // OnAddClick.
                    OnLoadTable(false);
                    sn.Obj.bulletin_path = GobalData.bulletinPath + sn.Obj.unique_identifier + "_bulletin.xml";
                    sn.Bulletins.SaveToFile(GobalData.ProjectPath + sn.Obj.bulletin_path);
                }

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnDoubleClick >> ERROR>{0:s}", ex.Message);
            }
        }


        void OnSetting(object sender, EventArgs e)
        {
            try
            {
                if (sn == null || sn.Bulletins == null || sn.Bulletins.Items == null)
                {
                    return;
                }
                if (sn.Bulletins.Items.Count > 0)
                {
                    // After confirmation, the effect and timing settings of the selected item are
                    // copied to every item below it.
                    if (MessageBox.Show(GobalData.allcatalog.GetString("Confirm to set the following file as current state!"), GobalData.allcatalog.GetString("Prompt"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                    {
                        // If the selected item is last, nothing lies below it; with 5 items and
                        // selectRowIdx 1, items 2 to 4 are updated.
                        if (selectRowIdx + 1 == sn.Bulletins.Items.Count)
                        {
                            return;
                        }
                        BulletinType bt = sn.Bulletins.Items[selectRowIdx];
                        for (int i = selectRowIdx + 1; i < sn.Bulletins.Items.Count; i++)
                        {
                            // Only these seven fields are copied; text, font, colors and dates of
                            // the other items stay as they were.
                            sn.Bulletins.Items[i].clear_effects = bt.clear_effects;
                            sn.Bulletins.Items[i].clear_speed = bt.clear_speed;
                            sn.Bulletins.Items[i].display_effects = bt.display_effects;
                            sn.Bulletins.Items[i].display_effects_name = bt.display_effects_name;
                            sn.Bulletins.Items[i].display_speed = bt.display_speed;
                            sn.Bulletins.Items[i].pixel_speed = bt.pixel_speed;
                            sn.Bulletins.Items[i].stay_time = bt.stay_time;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnSetting >> ERROR>{0:s}", ex.Message);
            }
        }

        void OnBtnDownClick(object sender, EventArgs e)
        {
            try
            {
                if (sn == null || sn.Bulletins == null || sn.Bulletins.Items == null)
                {
                    return;
                }
                // A row must exist below the selection: with Count 4 and selectRowIdx 2, items 2
                // and 3 swap and the cursor becomes 3.
                if (sn.Bulletins.Items.Count > 0 && selectRowIdx >= 0 && selectRowIdx < sn.Bulletins.Items.Count - 1)
                {
                    int index = selectRowIdx + 1;
                    BulletinType bt1 = sn.Bulletins.Items[selectRowIdx];
                    // The order fields are swapped along with the positions, so each item's order
                    // keeps matching its index.
                    bt1.order = index;
                    BulletinType bt2 = sn.Bulletins.Items[index];
                    bt2.order = selectRowIdx;
                    sn.Bulletins.Items[selectRowIdx] = bt2;
                    sn.Bulletins.Items[index] = bt1;
                    // The cursor follows the moved item so repeated clicks keep moving it.
                    selectRowIdx = index;
                    OnLoadTable(false);
                    GobalData.MainForm.programSaved = false;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBtnDownClick >> ERROR>{0:s}", ex.Message);
            }
        }

        void OnBtnUpClick(object sender, EventArgs e)
        {
            try
            {
                if (sn == null || sn.Bulletins == null || sn.Bulletins.Items == null)
                {
                    return;
                }
                // Row 0 cannot move up; otherwise it mirrors OnBtnDownClick, with order values
                // swapped to the new positions.
                if (sn.Bulletins.Items.Count > 0 && selectRowIdx > 0)
                {
                    int index = selectRowIdx - 1;
                    BulletinType bt1 = sn.Bulletins.Items[selectRowIdx];
                    bt1.order = index;
                    BulletinType bt2 = sn.Bulletins.Items[index];
                    bt2.order = selectRowIdx;
                    sn.Bulletins.Items[selectRowIdx] = bt2;
                    sn.Bulletins.Items[selectRowIdx - 1] = bt1;
                    selectRowIdx--;
                    OnLoadTable(false);
                    GobalData.MainForm.programSaved = false;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBtnUpClick >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Other chosen screens are given their own copy of the Items list. The copy shares the same
        /// item objects.
        /// </summary>
        void OnGroupSend(object sender, EventArgs e)
        {
            if (sn == null || sn.Bulletins == null || sn.Bulletins.Items == null)
            {
                return;
            }
            if (sn.Bulletins.Items.Count <= 0)
            {
                return;
            }
            // At least one checked item is required, the same rule as OnSend and OnDelete.
            bool isCheck = false;
            foreach (var bt in sn.Bulletins.Items)
            {
                if (bt.is_checked == 1)
                {
                    isCheck = true;
                    break;
                }
            }
            if (!isCheck)
            {
                MessageBox.Show(GobalData.allcatalog.GetString("Please check bulletin"), GobalData.allcatalog.GetString("Prompt"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // ScreenForm lets the user choose target screens; its Screens list is used below and
            // then handed to the send form.
            ScreenForm screenForm = new ScreenForm(screenNodes, sn, 0);
            screenForm.Text = "";
            screenForm.Icon = this.Icon;
            screenForm.TopMost = true;

            if (screenForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                foreach (ScreenNode screen in screenForm.Screens)
                {
                    // The current screen is skipped because its list is the source.
                    if (screen.Obj.unique_identifier == sn.Obj.unique_identifier)
                    {
                        continue;
                    }
                    if (screen.Bulletins == null)
                        screen.Bulletins = new RootBulletin();
                    // Any bulletins the target screen had are replaced.
                    screen.Bulletins.Items = new List<BulletinType>(sn.Bulletins.Items);
                }
                // The main form's GroupForm is reused when it exists; otherwise a temporary
                // GroupSendForm is shown. Either way the send runs there, not on bgWorker.
                if (GobalData.MainForm.GroupForm == null)
                {
                    GroupSendForm form = new GroupSendForm();
                    form.Config(screenForm.Screens, LedCommThreadType.PlayBulletin, null);
                    form.Icon = this.Icon;
                    form.TopMost = true;
                    form.ShowDialog();
                }
                else
                {
                    GobalData.MainForm.GroupForm.Config(screenForm.Screens, LedCommThreadType.PlayBulletin, null);
                    GobalData.MainForm.GroupForm.Icon = this.Icon;
                    GobalData.MainForm.GroupForm.TopMost = true;
                    GobalData.MainForm.GroupForm.ShowDialog();
                }
            }
        }

        void OnSend(object sender, EventArgs e)
        {
            if (sn == null || sn.Bulletins == null || sn.Bulletins.Items == null)
            {
                return;
            }
            if (sn.Bulletins.Items.Count <= 0)
            {
                return;
            }
            bool isCheck = false;
            foreach (var bt in sn.Bulletins.Items)
            {
                if (bt.is_checked == 1)
                {
                    isCheck = true;
                    break;
                }
            }
            if (!isCheck)
            {
                MessageBox.Show(GobalData.allcatalog.GetString("Please check bulletin"), GobalData.allcatalog.GetString("Prompt"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The buttons stay disabled until progress reaches 100 or the worker completes.
            OnResetButtonEnable(false);
            object[] args = new object[2];
            args[0] = LedCommThreadType.PlayBulletin;
            args[1] = sn;
            // If a job is already running nothing new starts, and the buttons come back when that
            // job ends.
            if (!bgWorker.IsBusy)
            {
                toolStripProgressBar.Visible = true;
                // The worker reads its payload from this shared field, so it must be filled before
                // RunWorkerAsync.
                m_screensendinfo.ScreenInfo = sn;
                m_screensendinfo.Hwnd = this.Handle;
                m_screensendinfo.ThreadType = LedCommThreadType.PlayBulletin;
                bgWorker.RunWorkerAsync(args);
            }
        }

        void OnDelete(object sender, EventArgs e)
        {
            try
            {
                if (sn == null || sn.Bulletins == null || sn.Bulletins.Items == null)
                {
                    return;
                }
                if (sn.Bulletins.Items.Count <= 0)
                {
                    return;
                }
                bool isCheck = false;
                foreach (var bt in sn.Bulletins.Items)
                {
                    if (bt.is_checked == 1)
                    {
                        isCheck = true;
                        break;
                    }
                }
                if (!isCheck)
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("Please check bulletin"), GobalData.allcatalog.GetString("Prompt"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Unlike OnSend, the busy check comes after the array is built, but the effect is
                // the same: no second job while one runs.
                OnResetButtonEnable(false);
                object[] args = new object[2];
                args[0] = LedCommThreadType.DeleteBulletin;
                if (bgWorker.IsBusy)
                {
                    return;
                }
                toolStripProgressBar.Visible = true;
                m_screensendinfo.ScreenInfo = sn;
                m_screensendinfo.Hwnd = this.Handle;
                // OnDelete and OnDeleteAll build the same request except for this field, which is
                // 0 here and 1 there.
                m_screensendinfo.OtherInfoLen = 0;
                m_screensendinfo.ThreadType = LedCommThreadType.DeleteBulletin;
                bgWorker.RunWorkerAsync(args);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnDelete >> ERROR>{0:s}", ex.Message);
            }
        }

        void OnDeleteAll(object sender, EventArgs e)
        {
            try
            {
                // No checked item or confirmation is required here, unlike OnDelete.
                OnResetButtonEnable(false);
                object[] args = new object[1];
                args[0] = LedCommThreadType.DeleteBulletin;
                if (bgWorker.IsBusy)
                {
                    return;
                }
                toolStripProgressBar.Visible = true;
                m_screensendinfo.ScreenInfo = sn;
                m_screensendinfo.Hwnd = this.Handle;
                m_screensendinfo.OtherInfoLen = 1;
                m_screensendinfo.ThreadType = LedCommThreadType.DeleteBulletin;
                bgWorker.RunWorkerAsync(args);
                // The local list is emptied as soon as the worker starts, whatever the card
                // replies; on completion the prune finds no checked items.
                sn.Bulletins = new RootBulletin();
                OnLoadTable(true);
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnDeleteAll >> ERROR>{0:s}", ex.Message);
            }
        }


        /// <summary>
        /// Runs on a pool thread, so the UI culture must be set again for the localized progress
        /// text. Argument slot 0 always holds the LedCommThreadType; OnDelete and OnDeleteAll leave
        /// slot 1 unset, and m_screensendinfo carries the real payload. Exceptions are logged and
        /// rethrown, so a failed run reaches RunWorkerCompleted with e.Error set; a delete's
        /// result is passed on in e.Result.
        /// </summary>
        private void OnDoWorkAnimate(object sender, DoWorkEventArgs e)
        {
            try
            {
                //指定语言
                System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                // The sender is bgWorker, so progress goes through the same ProgressChanged
                // handler as OnCommShowNoticeMessage.
                BackgroundWorker backGroundWorker = sender as BackgroundWorker;
                // The first step shows 5%; OnUpdatePropress looks up the text in the catalog
                // again.
                backGroundWorker.ReportProgress(5, GobalData.allcatalog.GetString("Connection card") + "...");
                // The cast needs slot 0 to be a LedCommThreadType, which every caller sets.
                LedCommThreadType threadType = (LedCommThreadType)((object[])e.Argument)[0];
                if (threadType == LedCommThreadType.PlayBulletin)
                {
                    // The send has no result, so e.Result stays null and the completion handler
                    // leaves the list alone.
                    setupUtils.OnSendBulletin(m_screensendinfo);
                }
                else if (threadType == LedCommThreadType.DeleteBulletin)
                {
                    // The completion handler prunes local items only if this is the boxed value
                    // true.
                    e.Result = setupUtils.OnDeleteBulletin(m_screensendinfo);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnDoWorkAnimate >> ERROR>{0:s}", ex.Message);
                throw;
            }
        }

        private void OnUpdatePropress(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                // BeginInvoke queues the update on the UI thread, so the worker thread never
                // touches the controls.
                this.BeginInvoke((MethodInvoker)delegate
                {
                    // Clicking Close sets DialogResult to Cancel through closeBtn's designer
                    // setting; later updates are then dropped.
                    if (this.DialogResult == System.Windows.Forms.DialogResult.Cancel)
                    {
                        return;
                    }
                    this.toolStripProgressBar.Visible = true;
                    this.statusToolStripStatusLabel.Text = e.UserState == null ? "" : GobalData.allcatalog.GetString(e.UserState.ToString());
                    this.toolStripProgressBar.Value = e.ProgressPercentage;
                    // At 100 the buttons come back and the bar hides even before
                    // RunWorkerCompleted fires.
                    if (e.ProgressPercentage == 100)
                    {
                        this.OnResetButtonEnable(true);
                        this.toolStripProgressBar.Visible = false;
                    }
                });
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnUpdatePropress >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// The early return on a Cancel DialogResult is checked before marshalling. Only a
        /// DeleteBulletin run prunes the local list, and it removes every checked item, not just
        /// those the screen acknowledged. The prune and reload are skipped when the worker failed
        /// (e.Error is set) or the screen did not confirm the delete.
        /// </summary>
        private void OnRunwWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Checked before the UI work is queued, so a closed dialog gets no updates.
                if (this.DialogResult == System.Windows.Forms.DialogResult.Cancel)
                {
                    return;
                }
                this.BeginInvoke((MethodInvoker)delegate
                {
                    // Runs for every job type, and also after a failure.
                    this.OnResetButtonEnable(true);
                    this.toolStripProgressBar.Visible = false;
                    // e.Error is tested first because reading e.Result on a failed run throws;
                    // true.Equals matches only a boxed true, so a null or false result skips the
                    // prune.
                    if (m_screensendinfo.ThreadType == LedCommThreadType.DeleteBulletin && e.Error == null && true.Equals(e.Result))
                    {
                        // A copy is pruned because removing items from the list being walked would
                        // throw.
                        List<BulletinType> itemList = new List<BulletinType>();
                        foreach (BulletinType item in sn.Bulletins.Items)
                        {
                            itemList.Add(item);
                        }
                        foreach (BulletinType item in sn.Bulletins.Items)
                        {
                            if (item.is_checked == 1)
                            {
                                itemList.Remove(item);
                            }
                        }
                        sn.Bulletins.Items.Clear();
                        // Reassigning Items after Clear means the cleared list is not the one
                        // kept; no other screen holds it, as group send gives each screen a copy.
                        sn.Bulletins.Items = itemList;
                        // true selects the last remaining row.
                        OnLoadTable(true);
                        GobalData.MainForm.programSaved = false;
                    }
                });
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnRunwWorkerCompleted >> ERROR>{0:s}", ex.Message);
            }
        }

        void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            //自动保存
            if (sn.Bulletins != null && !string.IsNullOrEmpty(sn.Obj.bulletin_path))
            {
                // Writes only when the screen already has a bulletin path; in this form that path
                // is set by add and edit.
                sn.Bulletins.SaveToFile(GobalData.ProjectPath + sn.Obj.bulletin_path);
            }
        }


        #region 程序工具方法

        /// <summary>
        /// 重置控件可用性
        /// </summary>
        /// <param name="enable"></param>
        void OnResetButtonEnable(bool enable)
        {
            // When called from another thread, it waits while the UI thread applies the change.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<bool>(OnResetButtonEnable), enable);
            }
            else
            {
                sendBtn.Enabled = enable;
                deleteAllBtn.Enabled = enable;
                deleteBtn.Enabled = enable;
                toolStpBtnTxf.Enabled = enable;
                groupSendBtn.Enabled = enable;
                toolStpBtnUp.Enabled = enable;
                toolStpBtnDown.Enabled = enable;
                toolStpBtnSettings.Enabled = enable;
                toolStpBtnDelete.Enabled = enable;
                // All four tested buttons were just set to enable, so this is true only when
                // enable is true; in both cases the form itself ends up enabled.
                if (sendBtn.Enabled || deleteAllBtn.Enabled || groupSendBtn.Enabled || deleteBtn.Enabled)
                    this.Enabled = enable;
                else
                    this.Enabled = true;
            }
        }

        #endregion
    }
}
