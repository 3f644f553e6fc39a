/*
 * Updates the main form after background communication work: it resets controller icons in the
 * tree, moves the progress bar and status text, and restores the form once a worker finishes. The
 * completion handler branches on the shared threadType field. After a play operation it removes
 * any play list built by the upload helper, re-enables timers, resends if the transfer failed, and
 * replays the tree selection in the preview. After an import it reloads the startup XML, adds
 * every program back to the preview screen and reselects the current screen node. Every path then
 * re-enables editing, turns the server timer back on, and clears both upload helpers, so they are
 * only valid until completion.
 */
using System;

using System.Text;
using System.Data;

using System.Windows.Forms;
using System.Management;

using System.ComponentModel;
using LedshowYQ.Model;
using log4net.Config;
using Alrerel.Utils;
using Alrerel.DBUtils;
using Alrerel.Xml;
using GNU.Gettext.WinForms;
using YBObjectPreview;
using Alrerel.DynamicallyPre;
using Alrerel.TextEdit;
using Ledshow.CRC;
using LeshowSecondCommand;
using System.Linq;

using System.ServiceModel;
using log4net;

namespace LedshowYQ
{
    public partial class LedshowYQMain : Form, IMessageFilter
    {
        /// <summary>
        /// Shared by the partial class; in this part it only logs errors from replaying the preview
        /// after play.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(typeof(LedshowYQMain));

        #region 控制器节点图片
        /// <summary>
        /// Finds the level-1 tree node whose ScreenNode has seq_id equal to pk and sets its icon
        /// index to 39 when cross_flag is 1, otherwise to 1.
        /// </summary>
        private void OnResetControllerImage(string pk)
        {
            ScreenNode snode;
            foreach (TreeNode tn in LeftView.treePanelView.programTreeView.Nodes)
            {
                foreach (TreeNode tn2 in tn.Nodes)
                {
                    if (tn2.Level == 1)
                    {
                        // Level-1 nodes are expected to carry a ScreenNode in Tag; the cast throws
                        // if they do not.
                        snode = (ScreenNode)tn2.Tag;
                        if (snode.Obj.seq_id == pk)
                        {
                            tn2.ImageIndex = snode.Obj.cross_flag == 1 ? 39 : 1;
                            tn2.SelectedImageIndex = snode.Obj.cross_flag == 1 ? 39 : 1;
                            // Leaves only the inner loop, so the remaining groups are still
                            // scanned.
                            break;
                        }
                    }
                }
            }
        }
        #endregion

        #region 进度条和状态栏
        private void OnSetTotalProgress(int val)
        {
            // The value must lie within the progress bar's Minimum..Maximum range, or WinForms
            // throws ArgumentOutOfRangeException.
            statusTotalProgress.Value = val;
        }

        private void OnShowProgressChanged(ProgressChangedEventArgs e)
        {
            statusTotalProgress.Value = e.ProgressPercentage;
            // A non-null UserState is treated as a message key and translated through the catalog;
            // a null state clears the label.
            statusInfoLabel.Text = e.UserState != null ? GobalData.allcatalog.GetString(e.UserState.ToString()) : "";
        }
        #endregion

        #region 后台线程执行完成
        private void OnShowWorkerCompleted(RunWorkerCompletedEventArgs e)
        {
            // Cancellation only sets the message; the rest of the method still runs, so buttons
            // and timers are restored either way.
            if (e.Cancelled)
            {
                statusInfoLabel.Text = GobalData.allcatalog.GetString("User cancel operation");
            }

            if (threadType == LedCommThreadType.PlayProgram || threadType == LedCommThreadType.PlayInsertProgram)
            {
                // Only the second-generation helper's play list is removed, and only when it
                // reports that one exists.
                if (uploadProgramUtils2 != null && uploadProgramUtils2.ExistPlayList)
                {
                    NetCommSecondGeneration.delete_playlist(uploadProgramUtils2.PlayList);
                }
                // The third argument is true here and false in the other branch; the protocol
                // version comes from the current screen node.
                OnResetButtonEnable(true, ScreenNode.Obj.potocol_version, true);
                // Each timer is re-enabled only if it exists; null timers are skipped.
                if (PCNetworkTimer != null)
                {
                    PCNetworkTimer.Enabled = true;
                }
                if (BroadTimer != null)
                {
                    BroadTimer.Enabled = true;
                }
                if (BroadTimerSecondRecv != null)
                {
                    BroadTimerSecondRecv.Enabled = true;
                }
                // Resends only when communication failed and the user did not cancel; a cancelled
                // run is not retried.
                if (!commResult && !e.Cancelled)
                {
                    OnSendProgramAgain();
                }
                // Preview errors are logged rather than rethrown, so the cleanup at the end of the
                // method still runs.
                try
                {
                    OnPlaySelectedTreeObject();
                }
                catch (Exception ex)
                {
                    logger.ErrorFormat("OnRunwWorkerCompleted PlayObj>> ERROR>{0:s}", ex.Message);
                }
            }
            else
            {
                OnResetButtonEnable(true, ScreenNode.Obj.potocol_version, false);
            }

            if (threadType == LedCommThreadType.ImportParameters || threadType == LedCommThreadType.ImportProject)
            {
                LoadAreaFinish = false;
                // The XML must be reloaded before programs are restored, so that the node model
                // used below holds the imported data.
                GobalData.LoadXml(GobalData.StartUpXmlPath, true, true, true, "");
                OnRestoreImportedPrograms();

                // The screen node is found again by unique_identifier; if no node matches, the
                // Level check below throws.
                TreeNode screenTreeNode = GobalData.MainForm.LeftView.treePanelView.OnGetTreeNodeByCsguid(ScreenNode.Obj.unique_identifier, "");
                LeftView.treePanelView.programTreeView.SelectedNode = screenTreeNode;
                if (screenTreeNode.Level == 1)
                {
                    // Only a project import rebuilds previews, for each level-2 program under each
                    // level-1 controller in every group.
                    if (threadType == LedCommThreadType.ImportProject)
                    {
                        foreach (TreeNode groupTreeNode in GobalData.MainForm.LeftView.treePanelView.programTreeView.Nodes)
                        {
                            foreach (TreeNode controllerTreeNode in groupTreeNode.Nodes)
                            {
                                if (controllerTreeNode.Level != 1)
                                {
                                    continue;
                                }
                                foreach (TreeNode programTreeNode in controllerTreeNode.Nodes)
                                {
                                    if (programTreeNode.Level == 2)
                                    {
                                        GobalData.MainForm.LeftView.treePanelView.LoadAllPreviewOfProgram(programTreeNode);
                                    }
                                }
                            }
                        }
                    }
                    // Empty program and object ids are passed, so the whole screen is played.
                    LedScreen.PlayObj(GobalData.ScreenHandle, ScreenNode.DisplayKey, "", "");
                }
                LoadAreaFinish = true;
            }
            else if (threadType == LedCommThreadType.QueryControllerStatus)
            {
                // The dialog is modal, so the cleanup below runs only after it closes.
                QueryStatusForm.ShowDialog();
            }

            // These steps run for every thread type, whether the work succeeded, failed or was
            // cancelled.
            OnResetEditProgramButtonEnable(true, ScreenNode.Obj.potocol_version);
            OnOpenCloseServerTimer(true);
            uploadProgramUtils = null;
            uploadProgramUtils2 = null;
        }

        /// <summary>
        /// 导入后把所有节目重新加入预览屏
        /// </summary>
        private void OnRestoreImportedPrograms()
        {
            // Walks the children of ScreenNodes[0] as groups; each child is cast to GroupNode, and
            // a child of another type throws.
            for (int x = 0; x < GobalData.ScreenNodes[0].Children.Count(); x++)
            {
                GroupNode groupNode = (GroupNode)GobalData.ScreenNodes[0].Children[x];
                foreach (object child in groupNode.Children)
                {
                    if (!(child is ScreenNode))
                    {
                        continue;
                    }
                    ScreenNode screenNode = (ScreenNode)child;
                    // The screen's design form is set up before its programs are added to the
                    // preview.
                    GobalData.MainForm.TopView.OnInitDesignForm(screenNode);
                    foreach (object item in screenNode.Children)
                    {
                        if (item is ProgramInfoNode)
                        {
                            ProgramInfoNode programNode = (ProgramInfoNode)item;
                            // Each program is added first and then given its play mode, play time
                            // and play seconds, in that order.
                            LedScreen.AddProgram(screenNode.DisplayKey, programNode.Obj.unique_identifier);
                            LedScreen.SetProgramPlayMode(screenNode.DisplayKey, programNode.Obj.unique_identifier, programNode.Obj.play_mode, programNode.Obj.play_time, programNode.Obj.play_second);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 按树上选中的节点播放预览
        /// </summary>
        private void OnPlaySelectedTreeObject()
        {
            // Both ids stay empty when nothing is selected or the selection is at level 0 or 1;
            // for example, a level-2 selection sets only programId and leaves objectId empty.
            string programId = "";
            string objectId = "";
            TreeNode selected = LeftView.treePanelView.programTreeView.SelectedNode;
            if (selected != null)
            {
                if (selected.Level == 2)
                {
                    programId = ((ProgramInfoNode)selected.Tag).Obj.unique_identifier;
                }
                else if (selected.Level == 3)
                {
                    // For a level-3 node, the Tag's Parent is cast to ProgramInfoNode to get the
                    // program id; a Tag of any type not listed here leaves both ids empty.
                    if (selected.Tag is PictureNode)
                    {
                        PictureNode picture = (PictureNode)selected.Tag;
                        programId = ((ProgramInfoNode)picture.Parent).Obj.unique_identifier;
                        objectId = picture.Obj.unique_identifier;
                    }
                    else if (selected.Tag is VideoNode)
                    {
                        VideoNode video = (VideoNode)selected.Tag;
                        programId = ((ProgramInfoNode)video.Parent).Obj.unique_identifier;
                        objectId = video.Obj.unique_identifier;
                    }
                    else if (selected.Tag is CountDownNode)
                    {
                        CountDownNode countDown = (CountDownNode)selected.Tag;
                        programId = ((ProgramInfoNode)countDown.Parent).Obj.unique_identifier;
                        objectId = countDown.Obj.unique_identifier;
                    }
                    else if (selected.Tag is TimeNode)
                    {
                        TimeNode time = (TimeNode)selected.Tag;
                        programId = ((ProgramInfoNode)time.Parent).Obj.unique_identifier;
                        objectId = time.Obj.unique_identifier;
                    }
                    else if (selected.Tag is ClockNode)
                    {
                        ClockNode clock = (ClockNode)selected.Tag;
                        programId = ((ProgramInfoNode)clock.Parent).Obj.unique_identifier;
                        objectId = clock.Obj.unique_identifier;
                    }
                    else if (selected.Tag is SensorNode)
                    {
                        SensorNode sensor = (SensorNode)selected.Tag;
                        programId = ((ProgramInfoNode)sensor.Parent).Obj.unique_identifier;
                        objectId = sensor.Obj.unique_identifier;
                    }
                    else if (selected.Tag is DatabaseNode)
                    {
                        DatabaseNode database = (DatabaseNode)selected.Tag;
                        programId = ((ProgramInfoNode)database.Parent).Obj.unique_identifier;
                        objectId = database.Obj.unique_identifier;
                    }
                    else if (selected.Tag is AnimationNode)
                    {
                        AnimationNode animation = (AnimationNode)selected.Tag;
                        programId = ((ProgramInfoNode)animation.Parent).Obj.unique_identifier;
                        objectId = animation.Obj.unique_identifier;
                    }
                    else if (selected.Tag is ColorTextNode)
                    {
                        ColorTextNode colorText = (ColorTextNode)selected.Tag;
                        programId = ((ProgramInfoNode)colorText.Parent).Obj.unique_identifier;
                        objectId = colorText.Obj.unique_identifier;
                    }
                    else if (selected.Tag is DynamicNode)
                    {
                        DynamicNode dynamic = (DynamicNode)selected.Tag;
                        programId = ((ProgramInfoNode)dynamic.Parent).Obj.unique_identifier;
                        objectId = dynamic.Obj.unique_identifier;
                    }
                    else if (selected.Tag is JsonNode)
                    {
                        JsonNode json = (JsonNode)selected.Tag;
                        programId = ((ProgramInfoNode)json.Parent).Obj.unique_identifier;
                        objectId = json.Obj.unique_identifier;
                    }
                }
            }
            // Plays in the preview using the main form's current screen display key, with whatever
            // ids were found above.
            LedScreen.PlayObj(GobalData.ScreenHandle, GobalData.MainForm.ScreenNode.DisplayKey, programId, objectId);
        }
        #endregion
    }
}
