/*
 * Handles the program tree's rename, share, copy and paste commands for the main form. Each
 * handler reads LeftView's selected TreeNode and casts its Tag to the model node it expects. It
 * then changes that node's Obj, keeps the tree text, each screen's Children list and its Obj.Items
 * list in step, and sets programSaved to false. Sharing and copying clone a program into other
 * screens picked in a ScreenForm, while cancelling or deleting a share removes same-identifier
 * programs from screens and the LED display and then reloads the whole tree from the startup XML.
 * Copy and paste share copiedClipboardBytes and CopyType, so a copy must run before a paste can
 * succeed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.Serialization;
using log4net;
using Alrerel.DynamicallyPre;
using Alrerel.Utils.Helper;
using Alrerel.Xml;
using LedshowYQ.GlobalView;
using LedshowYQ.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Alrerel.Utils;




namespace LedshowYQ
{
    public partial class LedshowYQMain : Form, IMessageFilter
    {
        #region 复制分享删除
        
        #region 重命名
        //倒计时 重命名
        public void OnRenameCountDownClick(object sender, EventArgs e)
        {
            // Any failure here is thrown inside this try and only logged, and the model and tree
            // stay as they were; this includes having no selected node or a Tag that is not a
            // CountDownNode.
            try
            {
                TreeNode selectedNode = LeftView.treePanelView.programTreeView.SelectedNode;
                // The cast throws InvalidCastException for any other Tag type, and the catch below
                // logs it, so this handler only acts on countdown nodes.
                CountDownNode countDownNode = (CountDownNode)selectedNode.Tag;

                // The dialog opens with the current name, and after OK its YB_Name property holds
                // the edited text.
                RenameForm ProgramNameDlg = new RenameForm(countDownNode.Obj.name);
                ProgramNameDlg.Owner = this;
                if (ProgramNameDlg.ShowDialog() == DialogResult.OK)
                {
                    // The model is updated first and the tree text is then read back from it, so
                    // the tree shows exactly what was stored.
                    countDownNode.Obj.name = ProgramNameDlg.YB_Name;
                    selectedNode.Text = countDownNode.Obj.name;
                    // Clearing programSaved marks the project as changed; a cancelled dialog
                    // leaves both the name and this flag untouched.
                    programSaved = false;
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged and the stack trace is dropped.
                logger.ErrorFormat("OnRenameCountDownClick >> ERROR>{0:s}", ex.Message);
            }
        }

        //传感器 重命名
        public void OnRenameSensorClick(object sender, EventArgs e)
        {
            // Same flow as the countdown rename, but for SensorNode tags; a wrong tag type or no
            // selection ends in the catch.
            try
            {
                TreeNode selectedNode = LeftView.treePanelView.programTreeView.SelectedNode;
                // Casting fails for anything but a SensorNode.
                SensorNode sensorNode = (SensorNode)selectedNode.Tag;

                RenameForm ProgramNameDlg = new RenameForm(sensorNode.Obj.name);
                ProgramNameDlg.Owner = this;
                if (ProgramNameDlg.ShowDialog() == DialogResult.OK)
                {
                    sensorNode.Obj.name = ProgramNameDlg.YB_Name;
                    selectedNode.Text = sensorNode.Obj.name;
                    programSaved = false;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnRenameSensorClick >> ERROR>{0:s}", ex.Message);
            }
        }

        //数据库 重命名
        public void OnRenameDatabaseClick(object sender, EventArgs e)
        {
            // Same flow as the countdown rename, but for DatabaseNode tags.
            try
            {
                TreeNode selectedNode = LeftView.treePanelView.programTreeView.SelectedNode;
                DatabaseNode databaseNode = (DatabaseNode)selectedNode.Tag;

                RenameForm ProgramNameDlg = new RenameForm(databaseNode.Obj.name);
                ProgramNameDlg.Owner = this;
                if (ProgramNameDlg.ShowDialog() == DialogResult.OK)
                {
                    databaseNode.Obj.name = ProgramNameDlg.YB_Name;
                    selectedNode.Text = databaseNode.Obj.name;
                    programSaved = false;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnRenameDatabaseClick >> ERROR>{0:s}", ex.Message);
            }
        }

        //计时器 重命名
        public void OnRenameAnimationClick(object sender, EventArgs e)
        {
            // Same flow as the countdown rename, but for AnimationNode tags.
            try
            {
                TreeNode selectedNode = LeftView.treePanelView.programTreeView.SelectedNode;
                AnimationNode animationNode = (AnimationNode)selectedNode.Tag;

                RenameForm ProgramNameDlg = new RenameForm(animationNode.Obj.name);
                ProgramNameDlg.Owner = this;
                if (ProgramNameDlg.ShowDialog() == DialogResult.OK)
                {
                    animationNode.Obj.name = ProgramNameDlg.YB_Name;
                    selectedNode.Text = animationNode.Obj.name;
                    programSaved = false;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnRenameAnimationClick >> ERROR>{0:s}", ex.Message);
            }
        }

        //彩色字幕 重命名
        public void OnRenameColorfulSubtitleClick(object sender, EventArgs e)
        {
            // Same flow as the countdown rename, but for ColorTextNode tags.
            try
            {
                TreeNode selectedNode = LeftView.treePanelView.programTreeView.SelectedNode;
                ColorTextNode colortextNode = (ColorTextNode)selectedNode.Tag;

                RenameForm ProgramNameDlg = new RenameForm(colortextNode.Obj.name);
                ProgramNameDlg.Owner = this;
                if (ProgramNameDlg.ShowDialog() == DialogResult.OK)
                {
                    colortextNode.Obj.name = ProgramNameDlg.YB_Name;
                    selectedNode.Text = colortextNode.Obj.name;
                    programSaved = false;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnRenameColorfulSubtitleClick >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 重命名选中节点：旧名称由 getName 取得，确认后经 setName 写回，树节点文字随之更新
        /// </summary>
        private void OnRenameSelectedNode(Func<string> getName, Action<string> setName)
        {
            // The node is read before the dialog opens, so the rename applies to this node even
            // though the selection is reset further down.
            TreeNode selectedNode = LeftView.treePanelView.programTreeView.SelectedNode;
            // getName is called twice, once for the dialog's starting text and again after
            // setName, so the tree shows whatever the setter actually stored.
            RenameForm ProgramNameDlg = new RenameForm(getName());
            ProgramNameDlg.Owner = this;
            if (ProgramNameDlg.ShowDialog() == DialogResult.OK)
            {
                setName(ProgramNameDlg.YB_Name);
                selectedNode.Text = getName();
                // selected again, so the property panel's Name box shows the new name (an area's
                // panel writes that box back with its next change)
                LeftView.treePanelView.programTreeView.SelectedNode = null;
                // Setting null first makes this reassignment a real change of selection, which the
                // plain reassignment of the same node would not be.
                LeftView.treePanelView.programTreeView.SelectedNode = selectedNode;
                // This is reached only on OK, so a cancelled rename changes nothing.
                programSaved = false;
            }
        }

        //节目 重命名
        public void OnRenameProgramClick(object sender, EventArgs e)
        {
            try
            {
                // The node is captured here so the lambdas below keep referring to this program
                // after the helper clears and restores the selection.
                ProgramInfoNode node = (ProgramInfoNode)LeftView.treePanelView.programTreeView.SelectedNode.Tag;
                // as the program panel's rename: the file name follows the name (screen id + "-" + name)
                OnRenameSelectedNode(() => node.Obj.name, name =>
                {
                    node.Obj.name = name;
                    // Example: list path P, ScreenNode identifier "S1" and new name "Intro" give P
                    // + "S1-Intro.xml". Only the stored path changes here; this code does not move
                    // any file on disk.
                    node.Obj.path = GobalData.projectProgramListPath + ScreenNode.Obj.unique_identifier + "-" + name + ".xml";
                });
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnRenameProgramClick >> ERROR>{0:s}", ex.Message);
            }
        }

        //图片 重命名
        public void OnRenamePictureClick(object sender, EventArgs e)
        {
            try
            {
                PictureNode node = (PictureNode)LeftView.treePanelView.programTreeView.SelectedNode.Tag;
                // The remaining renames pass a plain getter and setter to the shared helper, so
                // they also get the reselect step that the older handlers above lack.
                OnRenameSelectedNode(() => node.Obj.name, name => node.Obj.name = name);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnRenamePictureClick >> ERROR>{0:s}", ex.Message);
            }
        }

        //视频 重命名
        public void OnRenameVideoClick(object sender, EventArgs e)
        {
            try
            {
                VideoNode node = (VideoNode)LeftView.treePanelView.programTreeView.SelectedNode.Tag;
                // Same helper call, for VideoNode tags.
                OnRenameSelectedNode(() => node.Obj.name, name => node.Obj.name = name);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnRenameVideoClick >> ERROR>{0:s}", ex.Message);
            }
        }

        //时间 重命名
        public void OnRenameTimeClick(object sender, EventArgs e)
        {
            try
            {
                TimeNode node = (TimeNode)LeftView.treePanelView.programTreeView.SelectedNode.Tag;
                // Same helper call, for TimeNode tags.
                OnRenameSelectedNode(() => node.Obj.name, name => node.Obj.name = name);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnRenameTimeClick >> ERROR>{0:s}", ex.Message);
            }
        }

        //表盘 重命名
        public void OnRenameClockClick(object sender, EventArgs e)
        {
            try
            {
                ClockNode node = (ClockNode)LeftView.treePanelView.programTreeView.SelectedNode.Tag;
                // Same helper call, for ClockNode tags.
                OnRenameSelectedNode(() => node.Obj.name, name => node.Obj.name = name);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnRenameClockClick >> ERROR>{0:s}", ex.Message);
            }
        }
        #endregion

        #region 节目分享

        //-----------------------------节目分享-------------------------------------
        public void OnShareProgramClick(object sender, EventArgs e)
        {
            try
            {
                TreeNode selectedNode = LeftView.treePanelView.programTreeView.SelectedNode;

                // Only program nodes can be shared; any other selection does nothing.
                if (selectedNode.Tag is ProgramInfoNode)
                {
                    // The program's tree parent must carry its ScreenNode, and that screen is
                    // passed to the dialog as the source.
                    ScreenNode screenNode = (ScreenNode)selectedNode.Parent.Tag;
                    ProgramInfoNode programNode = (ProgramInfoNode)selectedNode.Tag;
                    // Example: order 0 gives the localized "Share Program" text plus "-1", because
                    // the shown number is order plus one.
                    string sharedName = GobalData.allcatalog.GetString("Share Program") + "-" + (programNode.Obj.order + 1);
                    string dialogTitle = GobalData.allcatalog.GetString("Share Program") + "-" + GobalData.allcatalog.GetString("Select Screen");
                    ScreenForm ProgramNameDlg = new ScreenForm(GobalData.ScreenNodes, screenNode, 1);
                    ProgramNameDlg.Icon = this.Icon;
                    ProgramNameDlg.Text = dialogTitle;
                    // Everything below runs only on OK. The source is changed before any clone is
                    // made, so every copy carries the shared flag and the shared name.
                    if (ProgramNameDlg.ShowDialog() == DialogResult.OK)
                    {
                        programSaved = false;
                        // Index 24 is the icon these handlers give a shared program; the cancel
                        // and delete handlers set it back to ImageType.Program.
                        selectedNode.ImageIndex = 24;
                        selectedNode.SelectedImageIndex = 24;
                        programNode.Obj.program_share = true;
                        selectedNode.Text = sharedName;
                        programNode.Obj.name = sharedName;
                        selectedNode.Tag = programNode;
                        foreach (ScreenNode item in ProgramNameDlg.Screens)
                        {
                            // The source screen is skipped by identifier, so it never receives a
                            // second copy of its own program.
                            if (item.Obj.unique_identifier.Equals(screenNode.Obj.unique_identifier))
                            {
                                continue;
                            }
                            // The clone keeps the source's unique_identifier. That common
                            // identifier is what the cancel and delete handlers use to find every
                            // copy across screens.
                            ProgramInfoNode yb_programCopy = (ProgramInfoNode)programNode.Clone();
                            yb_programCopy.Parent = item;
                            // The path uses the target screen's identifier, so same-named copies
                            // on different screens get distinct files; for example, P + "S2-" +
                            // name + ".xml".
                            yb_programCopy.Obj.path = GobalData.projectProgramListPath + item.Obj.unique_identifier + "-" + yb_programCopy.Obj.name + ".xml";
                            // DeviceType is taken from the target screen, not from the source
                            // program.
                            yb_programCopy.Obj.DeviceType = item.Obj.device_type.ToString();
                            item.Children.Add(yb_programCopy);
                            ScreenProgramType programType = GobalData.xmlHelper.OnCreateProgramTypeForProgramInfo(yb_programCopy);
                            // Children and Obj.Items are both extended, so the in-memory node list
                            // and the XML item list stay in step.
                            item.Obj.Items.Add(programType);
                            // The target screen's tree node is found by identifier, and the copy
                            // is added beneath it without rebuilding the tree.
                            TreeNode node = GobalData.MainForm.LeftView.treePanelView.OnGetTreeNodeByCsguid(item.Obj.unique_identifier, "");
                            LeftView.treePanelView.OnLoadPatserProgramTreeNode(node, yb_programCopy, false, false);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnShareProgramClick >> ERROR>{0:s}", ex.Message);
            }
        }
        //-----------------------------------取消节目分享------------------------------------------
        public void OnCancelShareProgramClick(object sender, EventArgs e)
        {
            try
            {
                TreeNode selectedNode = LeftView.treePanelView.programTreeView.SelectedNode;

                // Only program nodes are handled; any other selection does nothing.
                if (selectedNode.Tag is ProgramInfoNode)
                {
                    programSaved = false;
                    ScreenNode screenNode = (ScreenNode)selectedNode.Parent.Tag;
                    // The plain program icon replaces the shared icon set by sharing.
                    selectedNode.ImageIndex = (int)ImageType.Program;
                    selectedNode.SelectedImageIndex = (int)ImageType.Program;
                    ProgramInfoNode programNode = (ProgramInfoNode)selectedNode.Tag;

                    programNode.Obj.program_share = false;

                    int nameIndex, programOrder;

                    // OnGetTreeNodeName fills nameIndex, which gives the unshared program a plain
                    // localized "Program-n" name in place of its shared name.
                    programOrder = OnGetTreeNodeName(selectedNode, 2, "Program", out nameIndex);
                    string name = GobalData.allcatalog.GetString("Program") + "-" + nameIndex;

                    programNode.Obj.name = name;
                    selectedNode.Text = name;

                    //删除其他的节目.
                    string csguidstr = "";

                    // This walks every screen of every group under ScreenNodes[0]. Each child
                    // there is cast to GroupNode, so a child of any other type throws and ends the
                    // handler in the catch.
                    for (int groupindex = 0; groupindex < GobalData.ScreenNodes[0].Children.Count; groupindex++)
                    {
                        GroupNode groupNode = (GroupNode)GobalData.ScreenNodes[0].Children[groupindex];
                        foreach (object item in groupNode.Children)
                        {
                            if (item is ScreenNode)
                            {
                                ScreenNode tscreenNode = (ScreenNode)item;

                                // The selected screen keeps its program; only the copies on other
                                // screens are removed.
                                if (screenNode.Obj.unique_identifier.Equals(tscreenNode.Obj.unique_identifier))
                                {
                                    continue;
                                }

                                for (int programindex = 0; programindex < tscreenNode.Children.Count; programindex++)
                                {
                                    if (tscreenNode.Children[programindex] is ProgramInfoNode)
                                    {
                                        ProgramInfoNode yb_program = (ProgramInfoNode)tscreenNode.Children[programindex];
                                        // Copies are matched by the identifier they share with the
                                        // source, as set up by the share handler.
                                        if (programNode.Obj.unique_identifier.Equals(yb_program.Obj.unique_identifier))
                                        {
                                            // csguidstr collects each affected screen's identifier
                                            // followed by ";" (for example "S2;S3;") for the
                                            // reload and for the posted message.
                                            csguidstr += tscreenNode.Obj.unique_identifier + ";";
                                            // The program is removed from the LED display under
                                            // that screen's DisplayKey, as well as from the model.
                                            LedScreen.DeleteProgram(tscreenNode.DisplayKey, yb_program.Obj.unique_identifier);
                                            tscreenNode.Children.Remove(yb_program);
                                            // The matching ScreenProgramType entry is also dropped
                                            // from Obj.Items, so the saved XML no longer lists the
                                            // copy.
                                            for (int i = 0; i < tscreenNode.Obj.Items.Count; i++)
                                            {
                                                if (tscreenNode.Obj.Items[i].unique_identifier.Equals(yb_program.Obj.unique_identifier))
                                                {
                                                    tscreenNode.Obj.Items.RemoveAt(i);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    //刷新LeftView.
                    LeftView.treePanelView.programTreeView.Nodes.Clear();
                    // The tree was just cleared. LoadAreaFinish stays false while LoadXml rebuilds
                    // it from the startup XML with the affected screen identifiers, and is set
                    // back to true afterwards.
                    LoadAreaFinish = false;
                    GobalData.LoadXml(GobalData.StartUpXmlPath, false, true, false, csguidstr);
                    LoadAreaFinish = true;
                    // The identifiers are copied into unmanaged memory because PostMessage returns
                    // at once and the message is handled later; nothing in this method frees the
                    // block.
                    IntPtr ptr = Marshal.StringToHGlobalUni(csguidstr);
                    Win32API.PostMessage(GobalData.MainForm.formhand,
                    (uint)Win32MSGOwn.WM_INPUTDATA,
                    (uint)HandlerType.SCREENINFO_TYPE,
                    ptr);
                    // The reload replaced the old TreeNode objects, so the source screen is found
                    // again by identifier and then selected.
                    TreeNode SelTreeNode = GobalData.MainForm.LeftView.treePanelView.OnGetTreeNodeByCsguid(screenNode.Obj.unique_identifier, "");
                    LeftView.treePanelView.programTreeView.SelectedNode = SelTreeNode;
                    // Playback depends on the depth of the selected node. Level 1 calls PlayObj
                    // with an empty program identifier and level 2 passes that program's
                    // identifier; both require a non-zero ScreenNode.DisplayKey, and level 3 does
                    // nothing.
                    if (SelTreeNode.Level == 1 && ScreenNode.DisplayKey != 0)
                    {
                        LedScreen.PlayObj(GobalData.ScreenHandle, ScreenNode.DisplayKey, "", ""); logger.Info("PlayObj2: " + ScreenNode.DisplayKey + " " + ScreenNode.Obj.name);
                    }
                    else if (SelTreeNode.Level == 2 && ScreenNode.DisplayKey != 0)
                    {
                        ProgramInfoNode programNode1 = (ProgramInfoNode)SelTreeNode.Tag;
                        LedScreen.PlayObj(GobalData.ScreenHandle, ScreenNode.DisplayKey, programNode1.Obj.unique_identifier, ""); logger.Info("PlayObj3: " + ScreenNode.DisplayKey + " " + ScreenNode.Obj.name);
                    }
                    else if (SelTreeNode.Level == 3) { }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnCancelShareProgramClick >> ERROR>{0:s}", ex.Message);
            }
        }
        //-----------------------------------删除分享节目------------------------------------------
        public void OnDeleteShareProgramClick(object sender, EventArgs e)
        {
            try
            {
                TreeNode selectedNode = LeftView.treePanelView.programTreeView.SelectedNode;

                // Only program nodes are handled; any other selection does nothing.
                if (selectedNode.Tag is ProgramInfoNode)
                {
                    programSaved = false;
                    ScreenNode screenNode = (ScreenNode)selectedNode.Parent.Tag;
                    selectedNode.ImageIndex = (int)ImageType.Program;
                    selectedNode.SelectedImageIndex = (int)ImageType.Program;
                    // The selected program is unshared and renamed just as in the cancel handler
                    // before the removal loop runs.
                    ProgramInfoNode programNode = (ProgramInfoNode)selectedNode.Tag;

                    programNode.Obj.program_share = false;

                    int nameIndex, programOrder;

                    programOrder = OnGetTreeNodeName(selectedNode, 2, "Program", out nameIndex);
                    string name = GobalData.allcatalog.GetString("Program") + "-" + nameIndex;

                    programNode.Obj.name = name;
                    selectedNode.Text = name;

                    //删除其他的节目.
                    string csguidstr = "";

                    // Unlike the cancel handler, no screen is skipped here. Every program carrying
                    // the source identifier is removed from the model and the display, the
                    // selected one included.
                    for (int groupindex = 0; groupindex < GobalData.ScreenNodes[0].Children.Count; groupindex++)
                    {
                        GroupNode groupNode = (GroupNode)GobalData.ScreenNodes[0].Children[groupindex];
                        foreach (object item in groupNode.Children)
                        {
                            if (item is ScreenNode)
                            {
                                ScreenNode tscreenNode = (ScreenNode)item;
                                for (int programindex = 0; programindex < tscreenNode.Children.Count; programindex++)
                                {
                                    if (tscreenNode.Children[programindex] is ProgramInfoNode)
                                    {
                                        ProgramInfoNode yb_program = (ProgramInfoNode)tscreenNode.Children[programindex];
                                        if (programNode.Obj.unique_identifier.Equals(yb_program.Obj.unique_identifier))
                                        {
                                            // The affected screen identifiers are gathered with
                                            // ";" after each one, as in the cancel handler.
                                            csguidstr += tscreenNode.Obj.unique_identifier + ";";
                                            LedScreen.DeleteProgram(tscreenNode.DisplayKey, yb_program.Obj.unique_identifier);
                                            // The entry removed by index is the same object as
                                            // yb_program.
                                            tscreenNode.Children.Remove(tscreenNode.Children[programindex]);
                                            for (int i = 0; i < tscreenNode.Obj.Items.Count; i++)
                                            {
                                                if (tscreenNode.Obj.Items[i].unique_identifier.Equals(yb_program.Obj.unique_identifier))
                                                {
                                                    // The XML item with the same identifier is removed
                                                    // too, keeping Obj.Items in step with Children.
                                                    tscreenNode.Obj.Items.Remove(tscreenNode.Obj.Items[i]);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    //刷新LeftView.
                    LeftView.treePanelView.programTreeView.Nodes.Clear();
                    LoadAreaFinish = false;
                    // The cleared tree is rebuilt from the startup XML with the collected
                    // identifiers, as in the cancel handler.
                    GobalData.LoadXml(GobalData.StartUpXmlPath, false, true, false, csguidstr);
                    LoadAreaFinish = true;
                    // As before, the unmanaged copy of the identifiers outlives this call, because
                    // PostMessage does not wait for the message to be handled.
                    IntPtr ptr = Marshal.StringToHGlobalUni(csguidstr);
                    Win32API.PostMessage(GobalData.MainForm.formhand,
                    (uint)Win32MSGOwn.WM_INPUTDATA,
                    (uint)HandlerType.SCREENINFO_TYPE,
                    ptr);
                    // The screen is found again by identifier after the reload, selected, and
                    // played according to the depth of the selected node.
                    TreeNode SelTreeNode = GobalData.MainForm.LeftView.treePanelView.OnGetTreeNodeByCsguid(screenNode.Obj.unique_identifier, "");
                    LeftView.treePanelView.programTreeView.SelectedNode = SelTreeNode;
                    if (SelTreeNode.Level == 1 && ScreenNode.DisplayKey != 0)
                    {
                        LedScreen.PlayObj(GobalData.ScreenHandle, ScreenNode.DisplayKey, "", ""); logger.Info("PlayObj2: " + ScreenNode.DisplayKey + " " + ScreenNode.Obj.name);
                    }
                    else if (SelTreeNode.Level == 2 && ScreenNode.DisplayKey != 0)
                    {
                        ProgramInfoNode programNode1 = (ProgramInfoNode)SelTreeNode.Tag;
                        LedScreen.PlayObj(GobalData.ScreenHandle, ScreenNode.DisplayKey, programNode1.Obj.unique_identifier, ""); logger.Info("PlayObj3: " + ScreenNode.DisplayKey + " " + ScreenNode.Obj.name);
                    }
                    else if (SelTreeNode.Level == 3) { }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnDeleteShareProgramClick >> ERROR>{0:s}", ex.Message);
            }

        }
        #endregion

        #region 节目复制
        /// <summary>
        /// Copies the selected program to each screen picked in a ScreenForm, using a typed name
        /// and a fresh identifier, so unlike shared copies these are independent of the source.
        /// </summary>
        public void OnCopyProgramPasteToNClick(object sender, EventArgs e)
        {
            try
            {
                TreeNode selectedNode = LeftView.treePanelView.programTreeView.SelectedNode;

                if (selectedNode.Tag is ProgramInfoNode)
                {
                    ScreenNode screenNode = (ScreenNode)selectedNode.Parent.Tag;
                    ProgramInfoNode programNode = (ProgramInfoNode)selectedNode.Tag;

                    int nameIndex, programOrder;

                    // The suggested name is the next "Program-n" for the selected node, and the
                    // user can edit it in the RenameForm.
                    programOrder = OnGetTreeNodeName(selectedNode, 2, "Program", out nameIndex);
                    string name = GobalData.allcatalog.GetString("Program") + "-" + nameIndex;


                    RenameForm ProgramNameDlg = new RenameForm(name);
                    ProgramNameDlg.Text = GobalData.allcatalog.GetString("Copy program to ...");
                    ProgramNameDlg.Icon = this.Icon;

                    // Two dialogs must both return OK, first the name and then the target screens;
                    // cancelling either one changes nothing.
                    if (ProgramNameDlg.ShowDialog() == DialogResult.OK)
                    {
                        name = ProgramNameDlg.YB_Name;
                        string dialogTitle = GobalData.allcatalog.GetString("Copy program to ...") + "-" + GobalData.allcatalog.GetString("Select Screen");
                        ScreenForm SelectDlg = new ScreenForm(GobalData.ScreenNodes, screenNode, 1);
                        SelectDlg.Icon = this.Icon;

                        SelectDlg.Text = dialogTitle;
                        if (SelectDlg.ShowDialog() == DialogResult.OK)
                        {
                            programSaved = false;
                            // The source is unshared and given the plain icon before cloning, so
                            // no copy inherits the shared flag.
                            selectedNode.ImageIndex = (int)ImageType.Program;
                            selectedNode.SelectedImageIndex = (int)ImageType.Program;
                            programNode.Obj.program_share = false;
                            selectedNode.Tag = programNode;
                            // the typed name is the copy's; the source keeps its own, and the source screen may be chosen too
                            foreach (ScreenNode item in SelectDlg.Screens)
                            {
                                // A separate clone is made for every chosen screen, so no two
                                // screens hold the same object.
                                ProgramInfoNode yb_programCopy = (ProgramInfoNode)programNode.Clone();
                                yb_programCopy.Obj.name = name;
                                // A fresh GUID for each copy breaks the identifier link that
                                // sharing relies on, so cancelling or deleting a share never
                                // touches these copies.
                                yb_programCopy.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                                yb_programCopy.Parent = item;
                                // Example: a copy named "Program-3" on screen "S2" gets the path P
                                // + "S2-Program-3.xml".
                                yb_programCopy.Obj.path = GobalData.projectProgramListPath + item.Obj.unique_identifier + "-" + yb_programCopy.Obj.name + ".xml";
                                yb_programCopy.Obj.DeviceType = item.Obj.device_type.ToString();
                                item.Children.Add(yb_programCopy);
                                ScreenProgramType programType = GobalData.xmlHelper.OnCreateProgramTypeForProgramInfo(yb_programCopy);
                                item.Obj.Items.Add(programType);

                                TreeNode node = GobalData.MainForm.LeftView.treePanelView.OnGetTreeNodeByCsguid(item.Obj.unique_identifier, "");
                                // The copy is added under the target screen's tree node, which is
                                // found by identifier as in the share handler.
                                LeftView.treePanelView.OnLoadPatserProgramTreeNode(node, yb_programCopy, false, true);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnCopyProgramPasteToNClick >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// Dispatches on the runtime type of the selected Tag to the matching clipboard helper.
        /// Program nodes are serialized in this file; the other kinds go to their own helpers.
        /// </summary>
        public void OnCopyProgramClick(object sender, EventArgs e)
        {
            try
            {
                TreeNode selectedNode = LeftView.treePanelView.programTreeView.SelectedNode;
                if (selectedNode.Tag is ProgramInfoNode)
                {
                    ProgramInfoNode yb_program = (ProgramInfoNode)selectedNode.Tag;
                    OnCopyProgramToClipboard(yb_program);
                }
                else if (selectedNode.Tag is PictureNode)
                {
                    PictureNode yb_program = (PictureNode)selectedNode.Tag;
                    OnCopyPictureToClipboard(yb_program);
                }
                else if (selectedNode.Tag is VideoNode)
                {
                    VideoNode yb_program = (VideoNode)selectedNode.Tag;
                    OnCopyVideoToClipboard(yb_program);
                }
                else if (selectedNode.Tag is ClockNode)
                {
                    ClockNode yb_program = (ClockNode)selectedNode.Tag;
                    OnCopyClockPanelToClipboard(yb_program);
                }
                else if (selectedNode.Tag is TimeNode)
                {
                    TimeNode yb_program = (TimeNode)selectedNode.Tag;
                    OnCopyTimePanelToClipboard(yb_program);
                }
                else if (selectedNode.Tag is CountDownNode)
                {
                    CountDownNode yb_program = (CountDownNode)selectedNode.Tag;
                    OnCopyCountDownPanelToClipboard(yb_program);
                }
                else if (selectedNode.Tag is SensorNode)
                {
                    SensorNode yb_program = (SensorNode)selectedNode.Tag;
                    OnCopySensorPanelToClipboard(yb_program);
                }
                else if (selectedNode.Tag is DatabaseNode)
                {
                    DatabaseNode yb_program = (DatabaseNode)selectedNode.Tag;
                    OnCopyDatabaseToClipboard(yb_program);
                }
                else if (selectedNode.Tag is AnimationNode)
                {
                    AnimationNode yb_program = (AnimationNode)selectedNode.Tag;
                    CopyAnimationToClipboard(yb_program);
                }
                else if (selectedNode.Tag is ColorTextNode)
                {
                    ColorTextNode yb_program = (ColorTextNode)selectedNode.Tag;
                    CopyColorfulSubtitleToClipboard(yb_program);
                }
                else if (selectedNode.Tag is DynamicNode)
                {
                    DynamicNode yb_program = (DynamicNode)selectedNode.Tag;
                    CopyDynamicToClipboard(yb_program);
                }
                // The paste button is enabled once the dispatch returns without an exception. If
                // SelectedNode is null, the Tag access throws first and the button stays as it
                // was.
                pasteProgramToolStripButton.Enabled = true;//在拷贝并成功后激活粘贴按钮
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnCopyProgramClick >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Stores a serialized copy of the program on the form and on the clipboard, so that paste
        /// can later confirm the clipboard still holds it.
        /// </summary>
        private void OnCopyProgramToClipboard(ProgramInfoNode yb_program)
        {
            try
            {
                MemoryStream ms = new MemoryStream();
                // BinaryFormatter serializes the whole object graph under the node, so every type
                // in it must be marked serializable. Otherwise Serialize throws, the catch logs
                // it, and the earlier copiedClipboardBytes and CopyType are kept.
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                bf.Serialize(ms, yb_program);
                // This byte copy kept on the form is the reference that paste compares the
                // clipboard against.
                copiedClipboardBytes = ms.ToArray();

                Clipboard.Clear();
                Clipboard.SetData(DataFormats.Serializable, ms);
                // The same stream is placed on the clipboard as audio data, and
                // OnGetProgramFromClipboard reads it back through GetAudioStream.
                Clipboard.SetAudio(ms);
                // CopyType records which kind of node was copied, and the paste handler branches
                // on it.
                CopyType = yb_program;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnCopyProgramToClipboard >> ERROR>{0:s}", ex.Message);
            }
        }

        //从剪切板中得到节目
        public ProgramInfoNode OnGetProgramFromClipboard()
        {
            try
            {
                ProgramInfoNode yb_programInfo = null;
                MemoryStream ms = Clipboard.GetAudioStream() as MemoryStream;
                // Paste proceeds only when the clipboard's audio stream holds exactly the bytes
                // this form last copied. If anything else has replaced the clipboard since, the
                // result is null.
                if (ms != null && copiedClipboardBytes != null && System.Linq.Enumerable.SequenceEqual(ms.ToArray(), copiedClipboardBytes))
                {
                    System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf =
                        new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                    // Deserializing from the kept bytes builds a new object graph on every call,
                    // so repeated pastes share no objects with each other or with the source.
                    ms = new MemoryStream(copiedClipboardBytes);
                    yb_programInfo = bf.Deserialize(ms) as ProgramInfoNode;
                }
                return yb_programInfo;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnGetProgramFromClipboard >> ERROR>{0:s}", ex.Message);
                // A deserialization or clipboard error also yields null.
                return null;
            }
        }

        /// <summary>
        /// Pastes a copied program under the selected screen or beside the selected program; every
        /// other copied kind is handed to its own paste handler.
        /// </summary>
        public void OnPasterProgramClick(object sender, EventArgs e)
        {
            try
            {
                // The project is marked unsaved before anything else, even when nothing ends up
                // being pasted.
                programSaved = false;
                string programName = "";
                TreeNode selectedNode = LeftView.treePanelView.programTreeView.SelectedNode;
                if (CopyType is ProgramInfoNode)
                {
                    // If the clipboard no longer holds this form's copy, the result is null, the
                    // next line throws, and the catch logs it, so nothing is pasted.
                    ProgramInfoNode programNode = OnGetProgramFromClipboard();
                    // A new identifier keeps the pasted program apart from its source and from any
                    // share group.
                    programNode.Obj.unique_identifier = GlobalHelper.OnCreateGuid();

                    int nameIndex, programOrder;
                    string pastedName;
                    if (selectedNode.Tag is ScreenNode)
                    { //点击屏幕，粘贴节目
                        ScreenNode screenselect = (ScreenNode)selectedNode.Tag;
                        // With a screen selected, OnGetTreeNodeName gives both the new program's
                        // order and its name number; for example, nameIndex 4 yields "Program-4".
                        programOrder = OnGetTreeNodeName(selectedNode, 2, "Program", out nameIndex);
                        pastedName = GobalData.allcatalog.GetString("Program") + "-" + nameIndex;

                        programNode.Obj.order = programOrder;
                        programName = pastedName;
                        programNode.Obj.name = programName;
                        programNode.Parent = (ScreenNode)selectedNode.Tag;
                        programNode.Obj.DeviceType = screenselect.Obj.device_type.ToString();
                        // As with the other paths, the file is named from the screen identifier
                        // plus "-" plus the new name plus ".xml".
                        programNode.Obj.path = GobalData.projectProgramListPath + ((ScreenNode)selectedNode.Tag).Obj.unique_identifier
                            + "-" + programNode.Obj.name + ".xml";
                    }
                    else if (selectedNode.Tag is ProgramInfoNode)
                    {
                        ProgramInfoNode thisprogram = (ProgramInfoNode)selectedNode.Tag;
                        // With a program selected, the paste goes to that program's parent screen
                        // and is numbered from the selected program's node.
                        programOrder = OnGetTreeNodeName(selectedNode, 2, "Program", out nameIndex);
                        pastedName = GobalData.allcatalog.GetString("Program") + "-" + nameIndex;

                        programNode.Obj.order = programOrder;
                        programName = pastedName;
                        programNode.Obj.name = programName;
                        programNode.Parent = (ScreenNode)selectedNode.Parent.Tag;
                        // This DeviceType is overwritten below by the parent screen's device_type.
                        programNode.Obj.DeviceType = thisprogram.Obj.DeviceType;
                        programNode.Obj.path = GobalData.projectProgramListPath + ((ScreenNode)selectedNode.Parent.Tag).Obj.unique_identifier
                            + "-" + programNode.Obj.name + ".xml";
                    }
                    // With any other selection, programNode keeps its clipboard name and parent,
                    // and neither branch below adds it anywhere.
                    if (programNode != null)
                    {
                        TreeNode node = new TreeNode();
                        node.Text = programNode.Obj.name;
                        node.ImageIndex = (int)ImageType.Program;
                        node.SelectedImageIndex = (int)ImageType.Program;
                        node.StateImageIndex = 4;//状态试图
                        node.Tag = programNode;

                        if (selectedNode.Tag is ScreenNode)
                        {
                            ScreenNode screenselect = (ScreenNode)selectedNode.Tag;
                            programNode.Obj.DeviceType = screenselect.Obj.device_type.ToString();
                            // The program is added to the screen's Children and its XML item to
                            // Obj.Items, keeping both lists in step as in sharing and copying.
                            screenselect.Children.Add(programNode);
                            ScreenProgramType programType = GobalData.xmlHelper.OnCreateProgramTypeForProgramInfo(programNode);
                            screenselect.Obj.Items.Add(programType);
                            // In the screen case the tree node is loaded under the selected node
                            // itself; in the program case below it goes under the selected node's
                            // parent.
                            LeftView.treePanelView.OnLoadPatserProgramTreeNode(selectedNode, programNode, false, true);
                        }
                        else if (selectedNode.Tag is ProgramInfoNode)
                        {
                            ScreenNode screenselect = (ScreenNode)selectedNode.Parent.Tag;
                            programNode.Obj.DeviceType = screenselect.Obj.device_type.ToString();
                            screenselect.Children.Add(programNode);
                            ScreenProgramType programType = GobalData.xmlHelper.OnCreateProgramTypeForProgramInfo(programNode);
                            screenselect.Obj.Items.Add(programType);
                            LeftView.treePanelView.OnLoadPatserProgramTreeNode(selectedNode.Parent, programNode, false, true);
                        }
                        // The new program is then selected through its new identifier.
                        LeftView.treePanelView.programTreeView.SelectedNode = LeftView.treePanelView.OnGetTreeNodeByCsguid(programNode.Obj.unique_identifier, "");
                    }
                }
                else
                {
                    #region
                    // Other copied kinds are pasted by their own handlers, called with a null
                    // sender and null arguments. CopyType is tested in this order, and only one
                    // handler runs.
                    if (CopyType is PictureNode)//粘贴图片
                    {
                        OnPasterPictureClick(null, null);
                    }
                    else if (CopyType is VideoNode)//粘贴视频
                    {
                        OnPasterVideoClick(null, null);
                    }
                    else if (CopyType is ClockNode)//粘贴时钟
                    {
                        OnPasterClockClick(null, null);
                    }
                    else if (CopyType is TimeNode)//粘贴时间
                    {
                        OnPasterTimeClick(null, null);
                    }
                    else if (CopyType is CountDownNode)//粘贴倒计时
                    {
                        OnPasterCountDownClick(null, null);
                    }
                    else if (CopyType is SensorNode)//粘贴传感器
                    {
                        OnPasterSensorClick(null, null);
                    }
                    else if (CopyType is DatabaseNode)//粘贴数据库
                    {
                        OnPasterDatabaseClick(null, null);
                    }
                    else if (CopyType is AnimationNode)//粘贴和字幕计时器
                    {
                        OnPasterAnimationClick(null, null);
                    }
                    else if (CopyType is ColorTextNode)//彩色字幕
                    {
                        OnPasterColorfulSubtitleClick(null, null);
                    }
                    else if (CopyType is DynamicNode)//粘贴动态区
                    {
                        OnPasterDynamicClick(null, null);
                    }
                    else if (CopyType is JsonNode)//粘贴JSON
                    {
                        OnPasterJsonClick(null, null);
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnPasterProgramClick >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 获取拷贝后的文件名称
        /// 用于如果重名时的处理
        /// </summary>
        /// <param name="fullname"></param>
        /// <returns></returns>
        private string OnGetCopyTxsTxfFullName(string fullname)
        {
            string filename = "";
            string returnvalue = "";
            // An empty name is returned unchanged.
            if (fullname == "")
            {
                return fullname;
            }

            // Only the file name and folder are used; the file itself need not exist.
            FileInfo finfo = new FileInfo(fullname);

            filename = finfo.Name;

            string extension = finfo.Extension;

            // For .txs, .txf, .grd and .rtxt, "_1" is inserted before the extension. For example,
            // "a.txs" becomes "a_1.txs", and if that file exists the method calls itself again to
            // get "a_1_1.txs", and so on until a free name is found.
            if (extension == ".txs")
            {
                // Replace changes every occurrence of ".txs" in the name, not only the final one.
                filename = filename.Replace(".txs", "_1.txs");
                returnvalue = Path.Combine(finfo.DirectoryName, filename);
                if (File.Exists(returnvalue))
                {
                    returnvalue = OnGetCopyTxsTxfFullName(returnvalue);
                }
            }
            else if (extension == ".txf")
            {
                filename = filename.Replace(".txf", "_1.txf");
                returnvalue = Path.Combine(finfo.DirectoryName, filename);
                if (File.Exists(returnvalue))
                {
                    returnvalue = OnGetCopyTxsTxfFullName(returnvalue);
                }
            }
            else if (extension == ".grd")
            {
                filename = filename.Replace(".grd", "_1.grd");
                returnvalue = Path.Combine(finfo.DirectoryName, filename);
                if (File.Exists(returnvalue))
                {
                    returnvalue = OnGetCopyTxsTxfFullName(returnvalue);
                }
            }
            else if (extension == ".rtxt")
            {
                filename = filename.Replace(".rtxt", "_1.rtxt");
                returnvalue = Path.Combine(finfo.DirectoryName, filename);
                if (File.Exists(returnvalue))
                {
                    returnvalue = OnGetCopyTxsTxfFullName(returnvalue);
                }
            }
            // Any other extension, including an upper-case form such as ".TXS", yields an empty
            // string instead of the input name.
            return returnvalue;
        }
        
        #endregion 

        #region 助手方法
        //复制图片
        public void OnCopyPictureClick(object sender, EventArgs e)
        {
            // Copies a picture directly, without going through the type dispatch in
            // OnCopyProgramClick.
            try
            {
                TreeNode nodeSelected = LeftView.treePanelView.programTreeView.SelectedNode;
                // This throws InvalidCastException when the selected node is not a picture; the
                // catch logs it and the clipboard is left alone.
                PictureNode yb_pictureNodeCopy = (PictureNode)nodeSelected.Tag;
                OnCopyPictureToClipboard(yb_pictureNodeCopy);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnCopyPictureClick >> ERROR>{0:s}", ex.Message);
            }
        }
        #endregion
        #endregion
    }
}
