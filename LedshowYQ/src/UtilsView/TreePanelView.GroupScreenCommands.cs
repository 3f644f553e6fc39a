/*
 * Builds and drives the program tree panel, in which group, screen, program and area nodes sit at
 * levels 0 to 3 and each node's Tag holds its model object. Mouse-down picks the node under the
 * cursor and builds a new context menu for that node's level; menu items send their clicks to this
 * class or to handlers on GobalData.MainForm. Deleting a group or a screen asks for confirmation
 * and a password, then removes playlists, side files, the model entry and the tree node in that
 * order, picks a new selection and keeps at least one screen in the project.
 * LoadAllPreviewOfProgram sends each area of a program to a preview job chosen by the area's
 * runtime type name. Every change marks the project as unsaved through MainForm.programSaved.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LedshowYQ.Language;
using LedshowYQ.Model;
using Alrerel.DynamicallyPre;
using Alrerel.Xml;
using Alrerel.Utils;
using LedshowYQ.GlobalView;
using Ledshow.Controller;

namespace LedshowYQ.UtilsView
{
    public partial class TreePanelView : UserControl
    {
        #region Read Node Information
        /// <summary>
        /// Loads previews for every area of one program. obj must be a TreeNode whose Tag is a
        /// ProgramInfoNode and whose parent node's Tag is a ScreenNode. Any exception is logged
        /// with its message only and is not rethrown.
        /// </summary>
        public void LoadAllPreviewOfProgram(object obj)
        {
            try
            {
                logger.Info("LoadAllPreviewOfProgram begin");
                // Returns early only when both conditions hold. If MainForm is set and obj is not
                // a TreeNode, the cast below throws and the catch block logs the error.
                if (GobalData.MainForm == null && !(obj is System.Windows.Forms.TreeNode))
                {
                    return;
                }
                // The dispatch table is rebuilt on every call, so each call starts from a fresh
                // set of handlers keyed by class name.
                this.runners = new Dictionary<string, LoadArea>();
                System.Windows.Forms.TreeNode programTreeNode = (System.Windows.Forms.TreeNode)obj;
                AbstractTreeNode model = (AbstractTreeNode)programTreeNode.Tag;
                // A program with no areas has nothing to preview.
                if (model.Children.Count <= 0)
                {
                    return;
                }
                ScreenNode screenNode = (ScreenNode)programTreeNode.Parent.Tag;
                // A DisplayKey of 0 means the screen has no display handle. Elsewhere in this
                // class, playlists are deleted only for non-zero keys, so nothing is loaded here.
                if (screenNode.DisplayKey == 0)
                {
                    return;
                }
                ProgramInfoNode programInfoNode = (ProgramInfoNode)programTreeNode.Tag;
                this.runners["PictureNode"] = new LoadArea(JobPic);
                this.runners["WeatherNode"] = new LoadArea(JobWeather);
                this.runners["ClockNode"] = new LoadArea(JobClock);
                this.runners["CountDownNode"] = new LoadArea(JobDown);
                this.runners["VideoNode"] = new LoadArea(JobVideo);
                this.runners["TimeNode"] = new LoadArea(JobTime);
                this.runners["SensorNode"] = new LoadArea(JobSensor);
                this.runners["DatabaseNode"] = new LoadArea(JobDB);
                this.runners["AnimationNode"] = new LoadArea(JobAnimation);
                this.runners["ColorTextNode"] = new LoadArea(JobColorText);
                this.runners["DynamicNode"] = new LoadArea(JobDynamic);
                this.runners["JsonNode"] = new LoadArea(JobJson);
                this.runners["TTSNode"] = new LoadArea(JobTTS);
                this.runners["NvrNode"] = new LoadArea(JobNvr);
                // Areas are handled in list order. A child whose class name is not in the table,
                // for example a plain text area type that has no entry, is skipped without error.
                for (int i = 0; i < model.Children.Count; i++)
                {
                    if (this.runners.ContainsKey(model.Children[i].GetType().Name))
                    {
                        this.runners[model.Children[i].GetType().Name](model.Children[i], programInfoNode, screenNode);
                    }
                }
                logger.Info("LoadAllPreviewOfProgram end");
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("LoadAllPreviewOfProgram >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// Adds a view node for a model node under parent and returns it, or returns null if adding
        /// fails. The same image index is set for both the normal and the selected state, so the
        /// icon does not change on selection. Tag keeps the model so that handlers can cast back to
        /// it.
        /// </summary>
        private static TreeNode Print(AbstractTreeNode node, TreeNode parent, int imageIndex)
        {
            try
            {
                TreeNode item = new TreeNode(node.Name);
                item.ImageIndex = imageIndex;
                item.SelectedImageIndex = imageIndex;
                item.Tag = node;
                parent.Nodes.Add(item);
                return item;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("Print >> ERROR>{0:s}", ex.Message);
                return null;
            }
        }

        #endregion

        #region TreeView Event        
        /// <summary>
        /// Sets the context menu for the node under the cursor on every mouse-down. Any button also
        /// selects that node. Only a single right click builds a menu, and its content depends on
        /// the node's depth: 0 is a group, 1 a screen, 2 a program or bulletin, 3 an area.
        /// </summary>
        private void OnTreeViewMouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Any menu from an earlier click is cleared first. Without this, a click on empty
                // space or with the left button would still show the last node's menu.
                if (this.programTreeView.ContextMenuStrip != null)
                {
                    this.programTreeView.ContextMenuStrip = null;
                }
                TreeViewHitTestInfo hitTest = this.programTreeView.HitTest(e.Location);
                if (hitTest != null)
                {
                    // A hit test always returns an object, so the null node from GetNodeAt is what
                    // shows whether a node was clicked.
                    TreeNode treeNode = programTreeView.GetNodeAt(e.X, e.Y);
                    if (treeNode == null)
                    {
                        return;
                    }
                    programTreeView.SelectedNode = treeNode;
                    if (MouseButtons.Right == e.Button && e.Clicks == 1)
                    {
                        int count = programTreeView.Nodes.Count;
                        if (count == 0)
                        {
                            return;
                        }
                        if (treeNode == null)
                        {
                            return;
                        }
                        if (treeNode.Level == 0)
                        {
                            OnTreeViewGroupRightMenu();
                        }
                        else if (treeNode.Level == 1)//选中节点是屏幕节点,弹出屏幕右键菜单
                        {
                            OnTreeViewSetScreenRightMenu(treeNode);
                        }
                        else if (treeNode.Level == 2)
                        {
                            // Level-2 nodes hold either a BulletinType or a ProgramInfoNode. Any
                            // other Tag type fails the cast and ends up in the catch block.
                            if (treeNode.Tag is BulletinType)
                            {
                                OnTreeViewSetBulletinRightMenu();
                            }
                            else
                            {
                                ProgramInfoNode itemProgram = (ProgramInfoNode)treeNode.Tag;
                                // Shared programs get the Ver3 menu. All others get the Ver2 menu
                                // built below.
                                if (itemProgram.Obj.program_share)
                                {
                                    OnTreeViewSetProgramRightMenuVer3();
                                }
                                else
                                {
                                    OnTreeViewSetProgramRightMenuVer2();
                                }
                            }

                        }
                        else if (treeNode.Level == 3)
                        {
                            Object obj = treeNode.Tag;
                            OnTreeViewSetSelectedPanelRightMenu(obj);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnTreeViewMouseDown >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Handles clicks on a node's checkbox image only. The state image switches between indices
        /// 3 and 4. The image is changed first, and the new index is then passed to
        /// OnSetProgramChecked. Any other index leaves the node unchanged.
        /// </summary>
        void OnMouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                TreeViewHitTestInfo hti = this.programTreeView.HitTest(e.Location);
                if (hti != null)
                {
                    if (hti.Location == TreeViewHitTestLocations.StateImage)// 点击到节点的 checkbox
                    {
                        TreeNode treeNode = programTreeView.GetNodeAt(e.X, e.Y);
                        if (treeNode == null)
                        {
                            return;
                        }
                        programTreeView.SelectedNode = treeNode;
                        if (treeNode.StateImageIndex == 4)
                        {
                            OnChangeChildNodeStateImageIndex(treeNode, 3);
                            OnSetProgramChecked(treeNode, 3);
                        }
                        else if (treeNode.StateImageIndex == 3)
                        {
                            OnChangeChildNodeStateImageIndex(treeNode, 4);
                            OnSetProgramChecked(treeNode, 4);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnMouseClick >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// Keyboard shortcuts for the tree. Ctrl+F opens a modal search dialog bound to the tree
        /// view. Ctrl+C and Ctrl+V call the main form's copy and paste handlers with null sender
        /// and arguments, just as the menu items do.
        /// </summary>
        void OnFormKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.F)
            {
                SearchForm search = new SearchForm();
                search.Config(this.programTreeView);
                search.ShowDialog();
            }
            else if (e.Control && e.KeyCode == Keys.C)
            {
                GobalData.MainForm.OnCopyProgramClick(null, null);
            }
            else if (e.Control && e.KeyCode == Keys.V)
            {
                GobalData.MainForm.OnPasterProgramClick(null, null);
            }
        }
        #endregion

        #region Right Menu Event
        /// <summary>
        /// Adds a group when a group or screen node is selected. If the tree then has at most one
        /// group and no nodes under the counted groups, it also creates a default screen so the
        /// project is not left without a screen.
        /// </summary>
        private void OnAddGroupBtnClick(object sender, EventArgs e)
        {
            try
            {
                // The main form's current screen is read before the tree changes, because it is
                // passed by ref to the screen helper below.
                ScreenNode screenNodeSelected = GobalData.MainForm.ScreenNode;

                TreeNode treeNode = programTreeView.SelectedNode;
                if (treeNode.Level == 0)
                {
                    // Passed by ref, so the XML helper may replace the tree view reference and the
                    // ScreenNodes root list.
                    GobalData.xmlHelper.OnAddGroupNode(ref programTreeView, ref GobalData.ScreenNodes, "", false);
                }
                else if (treeNode.Level == 1)
                {
                    // When a screen is selected, the selection moves to its group first, because
                    // the helper adds the new group relative to the selected node.
                    programTreeView.SelectedNode = treeNode.Parent;
                    GobalData.xmlHelper.OnAddGroupNode(ref programTreeView, ref GobalData.ScreenNodes, "", false);
                }
                // The counts are taken after the add, so groupCount already includes the new
                // group. GetNodeCount(true) counts every descendant, so screenCount covers screens
                // together with their programs and areas.
                int screenCount = 0;
                int groupCount = programTreeView.Nodes.Count;
                if (treeNode.Level == 0)
                {
                    // At group level the group that was selected before the add is left out of the
                    // sum. At screen level every group is counted.
                    for (int gNode = 0; gNode < groupCount; gNode++)
                    {
                        if (programTreeView.Nodes[gNode] != treeNode)
                        {
                            screenCount += programTreeView.Nodes[gNode].GetNodeCount(true);
                        }
                    }
                }
                else if (treeNode.Level == 1)
                {
                    for (int gNode = 0; gNode < groupCount; gNode++)
                    {
                        screenCount += programTreeView.Nodes[gNode].GetNodeCount(true);
                    }
                }
                //截至目前不包括新建立的group节点只有一个group group 和screen count为0，第二次新建group screen count为0, 所以增加一个screen屏幕
                if (groupCount <= 1 && screenCount <= 0)
                {
                    // Creates the default screen with is_binding set to 3. It is added through
                    // by-ref arguments, so the helper may update the tree, the selectedTreeItem
                    // field and screenNodeSelected.
                    ScreenType screenTemp = GobalData.xmlHelper.OnCreateScreen(null, 0, 0, 344, "", programTreeView, true, 1, "", 0);
                    screenTemp.is_binding = 3;
                    GobalData.xmlHelper.OnAddScreenNode(ref programTreeView, ref selectedTreeItem, ref screenNodeSelected, screenTemp, false, false);
                }
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnAddGroupBtnClick >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// Deletes the selected group (level 0) or screen (level 1) after a warning box and a
        /// password dialog. It refuses when the deletion would remove the last screen, then moves
        /// the selection to a nearby screen. Levels 2 and 3 only mark the project unsaved.
        /// </summary>
        private void OnDeleteGroupScreenClick(object sender, EventArgs e)
        {
            try
            {
                TreeNode treeNode = programTreeView.SelectedNode;
                if (treeNode != null)
                {
                    int screenCount = 0;
                    int groupCount = programTreeView.Nodes.Count;
                    // Holds a reference to each top-level group while the counts are summed.
                    TreeNode[] nodeSelected = new TreeNode[groupCount];
                    if (treeNode.Level == 0)
                    {
                        for (int gNode = 0; gNode < groupCount; gNode++)
                        {
                            nodeSelected[gNode] = programTreeView.Nodes[gNode];
                            if (nodeSelected[gNode] != treeNode)
                            {
                                // Only the other groups are counted. With a single group the loop
                                // finds no other group, so screenCount stays 0 and deleting the
                                // only group is refused.
                                screenCount += nodeSelected[gNode].GetNodeCount(true);
                            }
                        }
                        if (groupCount <= 1 && screenCount <= 0)//还有一个,二次判断确定分组是不是最后一个
                        {
                            MessageBox.Show(GobalData.allcatalog.GetString("This group contains the last display screen, you can not delete the group!"));
                            return;
                        }
                    }
                    else if (treeNode.Level == 1)
                    {
                        for (int gNode = 0; gNode < groupCount; gNode++)
                        {
                            nodeSelected[gNode] = programTreeView.Nodes[gNode];
                            // GetNodeCount(false) counts only direct children, so this sums the
                            // screens across all groups. For example, two groups with 1 and 0
                            // screens give 1, and the delete is refused.
                            screenCount += nodeSelected[gNode].GetNodeCount(false);
                        }
                        if (screenCount <= 1)
                        {
                            MessageBox.Show(GobalData.allcatalog.GetString("Don’t delete the default reserved screen!"));
                            return;
                        }
                    }
                    if (treeNode.Level == 0)
                    {
                        GroupNode ybGroupNode = (GroupNode)treeNode.Tag;
                        string strUI = ybGroupNode.Obj.unique_identifier;
                        #region 删除分组
                        string caption = GobalData.allcatalog.GetString("Prompt");
                        string message = GobalData.allcatalog.GetString("Continue to delete the group and all the screens in this group?");
                        if (MessageBox.Show(message, caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)
                        {
                            PasswordForm pasw = new PasswordForm();
                            pasw.Icon = GobalData.MainForm.Icon;
                            pasw.Config("");
                            // The delete goes ahead only when the password form reports a modal
                            // close through m_bModalClose. Cancelling it returns before anything
                            // is removed.
                            pasw.ShowDialog();
                            if (!pasw.m_bModalClose)
                            {
                                return;
                            }

                            // First removes the scan and receive-card files of each screen in the
                            // group. The loop below deletes the same paths again, but its
                            // File.Exists checks skip files that are already gone.
                            DeletecurGroupScreens(treeNode);

                            GroupType groupObj = ybGroupNode.Obj;
                            // Goes through the selectedTreeItem field's children, taken to be the
                            // group's screens. A child that is not a ScreenNode makes the cast
                            // throw and ends the delete in the catch block.
                            foreach (AbstractTreeNode model in selectedTreeItem.Children)
                            {
                                ScreenNode screenNode = (ScreenNode)model;
                                if (screenNode.DisplayKey != 0)
                                {
                                    // Deletes the stored playlist only for screens that have a
                                    // display key.
                                    LedScreen.DeletePlaylist(screenNode.DisplayKey);
                                }
                                // 删除附属文件
                                if (System.IO.File.Exists(GobalData.ProjectPath + screenNode.Obj.receivecard_path))
                                {
                                    System.IO.File.Delete(GobalData.ProjectPath + screenNode.Obj.receivecard_path);
                                }
                                if (System.IO.File.Exists(GobalData.ProjectPath + screenNode.Obj.scan_path))
                                {
                                    System.IO.File.Delete(GobalData.ProjectPath + screenNode.Obj.scan_path);
                                }
                                if (System.IO.File.Exists(GobalData.ProjectPath + screenNode.Obj.bulletin_path))
                                {
                                    System.IO.File.Delete(GobalData.ProjectPath + screenNode.Obj.bulletin_path);
                                }

                                if (screenNode.Children.Count > 0)
                                {
                                    // Only ProgramInfoNode children own a program file. Other
                                    // child types are passed over.
                                    foreach (AbstractTreeNode tempProgramTreeNode in screenNode.Children)
                                    {
                                        if (tempProgramTreeNode is ProgramInfoNode)
                                        {
                                            ProgramInfoNode programInfoNode = (ProgramInfoNode)tempProgramTreeNode;
                                            // 删除附属文件
                                            if (System.IO.File.Exists(GobalData.ProjectPath + programInfoNode.Obj.path))
                                            {
                                                System.IO.File.Delete(GobalData.ProjectPath + programInfoNode.Obj.path);
                                            }
                                        }
                                    }
                                }
                            }
                            // The index is read before removal, because the node no longer has a
                            // position afterwards.
                            int iIndex = treeNode.Index;
                            // The group is removed from the model first, under the root at
                            // ScreenNodes[0], and then from the view. The file loop above needs
                            // the model's children, so it has to run before this.
                            GobalData.ScreenNodes[0].Children.Remove(selectedTreeItem);
                            this.programTreeView.Nodes.Remove(treeNode);
                            int remainingGroupCount = programTreeView.Nodes.Count;
                            // Picks a new selection relative to the removed index. The loops do
                            // not break, so the last matching group wins. Example: groups A, B, C,
                            // D with A at index 0 removed leaves B, C, D at 0 to 2. The loop
                            // selects D's first screen, then the check below replaces it with
                            // Nodes[1] (C) if C has screens.
                            if (iIndex == 0)
                            {
                                for (int gNode = 0; gNode < remainingGroupCount; gNode++)
                                {
                                    if (programTreeView.Nodes[gNode].Nodes.Count > 0)
                                    {
                                        programTreeView.SelectedNode = programTreeView.Nodes[gNode].Nodes[0];
                                    }
                                }
                            }
                            else if (iIndex - 1 == 0)
                            {
                                for (int gNode = 0; gNode < remainingGroupCount; gNode++)
                                {
                                    if (programTreeView.Nodes[gNode].Nodes.Count > 0)
                                    {
                                        programTreeView.SelectedNode = programTreeView.Nodes[gNode].Nodes[0];
                                    }
                                }
                            }
                            else if (iIndex + 1 == remainingGroupCount)
                            {
                                // Runs downward but stops before index 0, so the final choice is
                                // the lowest group above 0 that has screens.
                                for (int gNode = remainingGroupCount - 1; gNode > 0; gNode--)
                                {
                                    if (programTreeView.Nodes[gNode].Nodes.Count > 0)
                                    {
                                        programTreeView.SelectedNode = programTreeView.Nodes[gNode].Nodes[0];
                                    }
                                }
                            }
                            else
                            {
                                int index = iIndex + 1;
                            }
                            // Moves the selection again to the first screen of the group just
                            // before or just after the old index, if that group has screens. The
                            // previous group is used only when its index is above 0.
                            if (iIndex - 1 > 0 && iIndex - 1 < remainingGroupCount)
                            {
                                if (programTreeView.Nodes[iIndex - 1].Nodes.Count > 0)
                                {
                                    programTreeView.SelectedNode = programTreeView.Nodes[iIndex - 1].Nodes[0];
                                }
                            }
                            else if (iIndex + 1 < remainingGroupCount)
                            {
                                if (programTreeView.Nodes[iIndex + 1].Nodes.Count > 0)
                                {
                                    programTreeView.SelectedNode = programTreeView.Nodes[iIndex + 1].Nodes[0];
                                }
                            }

                            // screenCount still holds the count taken before the delete, so if the
                            // other groups had no nodes, a default screen is added to the project.
                            if (screenCount <= 0)
                            {
                                GobalData.MainForm.OnAddScreen(null, null, null, IntPtr.Zero, true, false);
                            }
                        }
                        #endregion
                    }
                    else if (treeNode.Level == 1)
                    {
                        ScreenNode screenNode = (ScreenNode)treeNode.Tag;
                        string strSN = screenNode.Obj.unique_identifier;
                        #region 删除分组中及分组下的screen
                        string caption = GobalData.allcatalog.GetString("Prompt");
                        string message = GobalData.allcatalog.GetString("Continue to delete the screen?");
                        if (MessageBox.Show(message, caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)
                        {
                            PasswordForm pasw = new PasswordForm();
                            pasw.Icon = GobalData.MainForm.Icon;
                            pasw.Config("");
                            pasw.ShowDialog();
                            if (!pasw.m_bModalClose)
                            {
                                return;
                            }
                            // Removes the screen's playlist from the display if it has a key, then
                            // removes its scan and receive-card files.
                            if (screenNode.DisplayKey != 0)
                            {
                                LedScreen.DeletePlaylist(screenNode.DisplayKey);
                            }
                            //是否删除中节点所属子节点截图信息
                            ScreenType ybscreen = screenNode.Obj;
                            DeleteScreenProgramInfo(ybscreen, true, true);
                            // The side files and program files are taken from the selectedTreeItem
                            // field, not from treeNode.Tag. They are deleted only when that field
                            // holds a ScreenNode.
                            if (selectedTreeItem is ScreenNode)
                            {
                                ScreenNode ybScreen = (ScreenNode)selectedTreeItem;
                                // 删除附属文件
                                if (System.IO.File.Exists(GobalData.ProjectPath + ybScreen.Obj.receivecard_path))
                                {
                                    System.IO.File.Delete(GobalData.ProjectPath + ybScreen.Obj.receivecard_path);
                                }
                                if (System.IO.File.Exists(GobalData.ProjectPath + ybScreen.Obj.scan_path))
                                {
                                    System.IO.File.Delete(GobalData.ProjectPath + ybScreen.Obj.scan_path);
                                }
                                if (System.IO.File.Exists(GobalData.ProjectPath + ybScreen.Obj.bulletin_path))
                                {
                                    System.IO.File.Delete(GobalData.ProjectPath + ybScreen.Obj.bulletin_path);
                                }

                                if (ybScreen.Children.Count > 0)
                                {
                                    foreach (AbstractTreeNode tempProgramTreeNode in ybScreen.Children)
                                    {
                                        if (tempProgramTreeNode is ProgramInfoNode)
                                        {
                                            ProgramInfoNode programInfoNode = (ProgramInfoNode)tempProgramTreeNode;
                                            // 删除附属文件
                                            if (System.IO.File.Exists(GobalData.ProjectPath + programInfoNode.Obj.path))
                                            {
                                                System.IO.File.Delete(GobalData.ProjectPath + programInfoNode.Obj.path);
                                            }
                                        }
                                    }
                                }
                            }
                            // The model node is detached from its parent before the view node is
                            // removed, so the model and the tree stay in step.
                            if (selectedTreeItem.Parent != null)
                            {
                                selectedTreeItem.Parent.RemoveChildNode(selectedTreeItem);
                            }
                            // Stores the group's index so that, after the screen is removed, its
                            // siblings can be found. The group itself stays in the tree.
                            int iIndex = treeNode.Parent.Index;
                            treeNode.Remove();
                            int remainingGroupCount = programTreeView.Nodes.Count;
                            // Prefers the first screen left in the same group, then the first
                            // screen of the next group, then the previous group when its index is
                            // above 0. If none of these has screens, the selection is left
                            // unchanged.
                            if (programTreeView.Nodes[iIndex].Nodes.Count > 0)
                            {
                                programTreeView.SelectedNode = programTreeView.Nodes[iIndex].Nodes[0];
                            }
                            else
                                if (iIndex + 1 < remainingGroupCount)
                                {
                                    if (programTreeView.Nodes[iIndex + 1].Nodes.Count > 0)
                                    {
                                        programTreeView.SelectedNode = programTreeView.Nodes[iIndex + 1].Nodes[0];
                                    }
                                }
                                else
                                    if (iIndex - 1 > 0 && iIndex - 1 < remainingGroupCount)
                                {
                                    if (programTreeView.Nodes[iIndex - 1].Nodes.Count > 0)
                                    {
                                        programTreeView.SelectedNode = programTreeView.Nodes[iIndex - 1].Nodes[0];
                                    }
                                }
                            //保证添加一个默认屏
                            if (screenCount <= 1)
                            {
                                GobalData.MainForm.OnAddScreen(null, null, null, IntPtr.Zero, true, false);
                            }
                        }
                        #endregion
                    }
                    GobalData.MainForm.programSaved = false;
                }
                else
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("Please select the node to be deleted!"));
                }

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnDeleteGroupScreenClick >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// Runs DeleteScreenProgramInfo for each screen under a group view node and stops at the
        /// first one that returns false. A group with no screens returns true at once. The index
        /// runs from 1 and reads Nodes[i - 1], so every direct child is visited once.
        /// </summary>
        private bool DeletecurGroupScreens(TreeNode group_node)
        {
            bool deleted = true;
            ScreenNode subScreen = null;
            int screenCount = group_node.GetNodeCount(false);
            if (screenCount == 0)
            {
                return true;
            }
            for (int i = 1; i <= screenCount; i++)
            {
                // Every direct child of a group must carry a ScreenNode Tag, or the cast throws.
                // This method has no catch block, so the exception goes to the caller.
                subScreen = (ScreenNode)group_node.Nodes[i - 1].Tag;
                deleted = this.DeleteScreenProgramInfo(subScreen.Obj, true, true);
                if (!deleted)
                {
                    break;
                }
            }
            GobalData.MainForm.programSaved = false;
            return deleted;
        }
        /// <summary>
        /// Deletes a screen's scan file and receive-card file when the matching flag is set and the
        /// path is not empty. Paths are relative and are joined to GobalData.ProjectPath as
        /// strings. A missing file is skipped. In this code the result is true whenever the method
        /// returns, and a failed delete throws instead.
        /// </summary>
        private bool DeleteScreenProgramInfo(ScreenType ybscreen, bool bDeleteScanFile, bool bDeleteReceiveCardFile)
        {
            bool deleted = true;
            if (bDeleteScanFile)
            {
                // 删除附属文件
                if (!String.IsNullOrEmpty(ybscreen.scan_path))
                {
                    System.IO.FileInfo delFile = new System.IO.FileInfo(GobalData.ProjectPath + ybscreen.scan_path);
                    if (delFile.Exists)
                    {
                        delFile.Delete();
                    }
                }
            }
            if (bDeleteReceiveCardFile)
            {
                // 删除附属文件
                if (!String.IsNullOrEmpty(ybscreen.receivecard_path))
                {
                    System.IO.FileInfo delFileRCard = new System.IO.FileInfo(GobalData.ProjectPath + ybscreen.receivecard_path);
                    if (delFileRCard.Exists)
                    {
                        delFileRCard.Delete();
                    }
                }
            }
            GobalData.MainForm.programSaved = false;
            return deleted;
        }

        /// <summary>
        /// Sets the state image on the given node only. Its children are not visited.
        /// </summary>
        private void OnChangeChildNodeStateImageIndex(TreeNode node, int statImageKey)
        {
            try
            {
                node.StateImageIndex = statImageKey;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnChangeChildNodeStateImageIndex >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Passes a state image up the tree. A node at level 2 does nothing. A node with no parent
        /// takes the image itself. A parent with exactly one child takes the child's image, and the
        /// step repeats one level higher. Parents with more than one child keep their image at that
        /// step.
        /// </summary>
        private void SetParentChecked(TreeNode childNode, int statImageKey)
        {
            try
            {
                if (childNode.Level == 2)
                {
                    return;
                }
                TreeNode tn = childNode.Parent;
                if (tn == null)
                {
                    childNode.StateImageIndex = statImageKey;
                }
                else if (tn.Nodes.Count == 1)
                {
                    tn.StateImageIndex = statImageKey;

                    if (tn.Parent != null)
                    {
                        // With one child the grandparent is updated through recursion. Otherwise
                        // its children are scanned in order. Each child before the first one
                        // showing image 4 triggers the recursive call again, and the scan stops at
                        // that first image-4 child.
                        if (tn.Parent.Nodes.Count == 1)
                        {
                            SetParentChecked(tn.Parent, statImageKey);
                        }
                        else
                        {
                            foreach (TreeNode tmpTn in tn.Parent.Nodes)
                            {
                                if (tmpTn.StateImageIndex == 4)
                                {
                                    break;
                                }
                                else
                                {
                                    SetParentChecked(tn.Parent, statImageKey);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("SetParentChecked >> ERROR>{0:s}", ex.Message);
            }
        }
        #endregion

        #region Treeview RightMenu
        /// <summary>
        /// Builds the two-item menu for group nodes: Add group and Delete group, both handled in
        /// this class.
        /// </summary>
        private void OnTreeViewGroupRightMenu()
        {
            try
            {
                int width = 80;
                // Buttons are 80 pixels wide for Simplified Chinese and 140 for any other
                // language.
                if (GobalData.languageTypeEnum == LanguageTypeEnum.SimplifiedChinese)
                {
                    width = 80;
                }
                else
                {
                    width = 140;
                }
                ToolStripItem[] items = new ToolStripItem[2];
                items[0] = new ToolStripButton();
                items[0].Width = width;
                items[0].Text = GobalData.allcatalog.GetString("Add group");
                items[0].Click += new EventHandler(OnAddGroupBtnClick);

                items[1] = new ToolStripButton();
                items[1].Width = width;
                items[1].Text = GobalData.allcatalog.GetString("Delete group");
                items[1].Click += new EventHandler(OnDeleteGroupScreenClick);


                ContextMenuStrip strip = new ContextMenuStrip();
                strip.Items.AddRange(items);
                this.programTreeView.ContextMenuStrip = strip;
            }
            catch (Exception ex)
            {
                // The logged name is the screen-menu method's, not this one's.
                logger.ErrorFormat("OnTreeViewSetScreenRightMenu >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// Builds the screen node menu in 16 fixed slots. Slots 0 to 2 (add screen, delete screen
        /// and their separator) are always hidden. Slots 10 to 12 for insert programs are shown
        /// only for screens on the second protocol version. Most other handlers live on the main
        /// form.
        /// </summary>
        private void OnTreeViewSetScreenRightMenu(TreeNode tn)
        {
            try
            {
                int width = 80;
                if (GobalData.languageTypeEnum == LanguageTypeEnum.SimplifiedChinese)
                {
                    width = 80;
                }
                else
                {
                    width = 140;
                }
                ToolStripItem[] items = new ToolStripItem[16];
                items[0] = new ToolStripButton();
                items[0].Width = width;
                items[0].Text = GobalData.allcatalog.GetString("Add screen");
                // The handler is bound to the MainForm instance that exists when the menu is
                // built, so each right click binds again to the current form.
                items[0].Click += new EventHandler(GobalData.MainForm.OnAddScreenBtn);

                items[1] = new ToolStripButton();
                items[1].Width = width;
                items[1].Text = GobalData.allcatalog.GetString("Delete screen");
                items[1].Click += new EventHandler(OnDeleteGroupScreenClick);

                items[2] = new ToolStripSeparator();

                items[3] = new ToolStripButton();
                items[3].Width = width;
                items[3].Text = GobalData.allcatalog.GetString("Add Program");
                items[3].Click += new EventHandler(GobalData.MainForm.OnAddProgramClick);

                items[4] = new ToolStripSeparator();

                items[5] = new ToolStripButton();
                items[5].Width = width;
                items[5].Text = GobalData.allcatalog.GetString("Delete All Programs");
                items[5].Click += new EventHandler(GobalData.MainForm.OnDeleteAllProgramClick);

                items[6] = new ToolStripButton();
                items[6].Width = width;
                items[6].Text = GobalData.allcatalog.GetString("Delete Checked Programs");
                items[6].Click += new EventHandler(GobalData.MainForm.OnDeleteCheckedProgramClick);

                items[7] = new ToolStripSeparator();

                items[8] = new ToolStripButton();
                items[8].Text = GobalData.allcatalog.GetString("Paste");
                items[8].Click += new EventHandler(GobalData.MainForm.OnPasterProgramClick);
                // Paste is enabled only when the clipboard reader returns a program. Unlike the
                // program menu, a pending CopyType does not count here.
                if (GobalData.MainForm.OnGetProgramFromClipboard() == null)
                {
                    items[8].Enabled = false;
                }
                else
                {
                    items[8].Enabled = true;
                }

                items[9] = new ToolStripButton();
                items[9].Text = GobalData.allcatalog.GetString("Send");
                items[9].Click += new EventHandler(GobalData.MainForm.OnUploadDoubleClick);

                items[10] = new ToolStripSeparator();

                items[11] = new ToolStripButton();
                items[11].Text = GobalData.allcatalog.GetString("Insert Program");
                items[11].Click += new EventHandler(GobalData.MainForm.OnSendInsertProgram);

                items[12] = new ToolStripButton();
                items[12].Text = GobalData.allcatalog.GetString("Cancel Insert Program");
                items[12].Click += new EventHandler(GobalData.MainForm.OnCancelPlayInsertProgram);

                // The visibility defaults are set after slots 0 to 12 exist and before the
                // protocol check below, which may turn slots 10 to 12 back on.
                items[10].Visible = false;
                items[11].Visible = false;
                items[12].Visible = false;
                items[0].Visible = false;
                items[1].Visible = false;
                items[2].Visible = false;

                items[13] = new ToolStripSeparator();

                items[14] = new ToolStripButton();
                items[14].Text = GobalData.allcatalog.GetString("Play");
                items[14].Click += new EventHandler(GobalData.MainForm.OnResumePlay);

                items[15] = new ToolStripButton();
                items[15].Text = GobalData.allcatalog.GetString("Stop");
                items[15].Click += new EventHandler(GobalData.MainForm.OnStopPreview);

                // The Tag is checked with is rather than cast, so a screen-level node holding
                // another type still gets the menu, without the insert items.
                if (tn.Tag is ScreenNode)
                {
                    ScreenNode ybScreen = (ScreenNode)tn.Tag;
                    if (ybScreen.Obj.potocol_version== (int)Protocol_G2.Protocol_Second)
                    {//插播节目功能
                        items[10].Visible = true;
                        items[11].Visible = true;
                        items[12].Visible = true;
                    }
                }

                ContextMenuStrip strip = new ContextMenuStrip();
                strip.Items.AddRange(items);
                this.programTreeView.ContextMenuStrip = strip;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnTreeViewSetScreenRightMenu >> ERROR>{0:s}", ex.Message);
            }
        }        
        /// <summary>
        /// Builds the menu for programs that are not shared, in 14 slots: lock, unlock, share,
        /// delete, copy to, rename, copy, paste and send. Slot 12 first gets a separator and is
        /// then given the Paste button, so Copy and Paste appear next to each other.
        /// </summary>
        private void OnTreeViewSetProgramRightMenuVer2()
        {
            try
            {
                int width = 80;
                if (GobalData.languageTypeEnum == LanguageTypeEnum.SimplifiedChinese)
                {
                    width = 80;
                }
                else
                {
                    width = 140;
                }
                ToolStripItem[] items = new ToolStripItem[14];
                items[0] = new ToolStripButton();
                items[0].Width = width;
                items[0].Text = GobalData.allcatalog.GetString("Lock the current program");
                items[0].Click += new EventHandler(GobalData.MainForm.OnLockProgram);

                items[1] = new ToolStripButton();
                items[1].Width = width;
                items[1].Text = GobalData.allcatalog.GetString("Unlock the current program");
                items[1].Click += new EventHandler(GobalData.MainForm.OnUnLockProgram);

                items[2] = new ToolStripSeparator();

                items[3] = new ToolStripButton();
                items[3].Width = width;
                items[3].Text = GobalData.allcatalog.GetString("Share Program");
                items[3].Click += new EventHandler(GobalData.MainForm.OnShareProgramClick);

                items[4] = new ToolStripSeparator();

                items[5] = new ToolStripButton();
                items[5].Width = width;
                items[5].Text = GobalData.allcatalog.GetString("Delete Program");
                items[5].Click += new EventHandler(GobalData.MainForm.OnDeleteProgramtoolStripButtonClick);

                items[6] = new ToolStripSeparator();

                items[7] = new ToolStripButton();
                items[7].Width = width;
                items[7].Text = GobalData.allcatalog.GetString("Copy program to ...");
                items[7].Click += new EventHandler(GobalData.MainForm.OnCopyProgramPasteToNClick);

                items[8] = new ToolStripSeparator();

                items[9] = new ToolStripButton();
                items[9].Width = width;
                items[9].Text = GobalData.allcatalog.GetString("ReName");
                items[9].Click += new EventHandler(GobalData.MainForm.OnRenameProgramClick);
                items[10] = new ToolStripSeparator();

                items[11] = new ToolStripButton();
                items[11].Width = width;
                items[11].Text = GobalData.allcatalog.GetString("Copy");
                items[11].Click += new EventHandler(GobalData.MainForm.OnCopyProgramClick);

                items[12] = new ToolStripSeparator();

                items[12] = new ToolStripButton();
                items[12].Width = width;
                items[12].Text = GobalData.allcatalog.GetString("Paste");
                items[12].Click += new EventHandler(GobalData.MainForm.OnPasterProgramClick);
                // Paste stays disabled only when the clipboard gives no program and the main form
                // has no CopyType. Either one is enough to enable it.
                if (GobalData.MainForm.OnGetProgramFromClipboard() == null && GobalData.MainForm.CopyType == null)
                {
                    items[12].Enabled = false;
                }
                else
                {
                    items[12].Enabled = true;
                }

                items[13] = new ToolStripButton();
                items[13].Text = GobalData.allcatalog.GetString("Send");
                items[13].Click += new EventHandler(GobalData.MainForm.OnUploadDoubleClick);

                // A new strip is created and assigned on each right click. The next mouse-down
                // clears it again.
                ContextMenuStrip strip = new ContextMenuStrip();
                strip.Items.AddRange(items);
                this.programTreeView.ContextMenuStrip = strip;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnTreeViewSetProgramRightMenuVer2 >> ERROR>{0:s}", ex.Message);
            }
        }
       
        #endregion
    }
}
